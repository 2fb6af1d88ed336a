/*
 * Lets the user choose how many top entries a report shows: 20, 10, 5, or a custom count typed in
 * a numeric box. InitializePage reads the "topCount" and "topCountUseOther" properties from the
 * general tab of a filter. It finds that filter by report or by schedule, then checks the matching
 * radio button. SaveData writes the current choice back into a supplied filter under the same two
 * property names. Data must be assigned before InitializePage runs, because loading reads the
 * wizard type and ids from it.
 */
namespace Reporter.CustomReports
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using reporterCRMI;


	/// <summary>
	/// Wizard page for choosing the top count of a report.
	/// </summary>
	public class TopCountPage : System.Windows.Forms.UserControl, IWizardPage
	{
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Label lblCheckDescription;
		private System.Windows.Forms.Label lblCheckTitle;
		private System.Windows.Forms.PictureBox pictureTop;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblTopDisplay;
		private System.Windows.Forms.RadioButton rbTop5;
		private System.Windows.Forms.RadioButton rbTop10;
		private System.Windows.Forms.RadioButton rbTop20;
		private System.Windows.Forms.RadioButton rbOther;
		private System.Windows.Forms.NumericUpDown numUDOther;
		private System.Windows.Forms.Label lblOther;
		private System.Windows.Forms.Label lblLine;
		private reporterCRMI.ResStrings _Strings;
		private WizardData _Data;
		/// <summary>
		/// Set on the first InitializePage call so that later visits to the page do not reload the
		/// filter and overwrite choices the user has already made.
		/// </summary>
		private bool _IsInitialized = false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TopCountPage()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			
			// Localized texts replace the designer defaults, so this must follow
			// InitializeComponent, which creates the labels.
			lblCheckTitle.Text       = ResxManager.GetInstance.GetString("TopCountPage_Title");
			lblCheckDescription.Text = ResxManager.GetInstance.GetString("TopCountPage_TitleDesc");
			
			lblTopDisplay.Text = ResxManager.GetInstance.GetString("TopCountPage_Desc");
			rbTop10.Text       = ResxManager.GetInstance.GetString("TopCountPage_RadioTop10");
			rbTop20.Text       = ResxManager.GetInstance.GetString("TopCountPage_RadioTop20");
			rbTop5.Text        = ResxManager.GetInstance.GetString("TopCountPage_RadioTop5");
			rbOther.Text       = ResxManager.GetInstance.GetString("TopCountPage_RadioOther");
			lblOther.Text      = ResxManager.GetInstance.GetString("TopCountPage_LblOther");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TopCountPage));
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblCheckDescription = new System.Windows.Forms.Label();
			this.lblCheckTitle = new System.Windows.Forms.Label();
			this.pictureTop = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lblTopDisplay = new System.Windows.Forms.Label();
			this.rbTop5 = new System.Windows.Forms.RadioButton();
			this.rbTop10 = new System.Windows.Forms.RadioButton();
			this.rbTop20 = new System.Windows.Forms.RadioButton();
			this.rbOther = new System.Windows.Forms.RadioButton();
			this.numUDOther = new System.Windows.Forms.NumericUpDown();
			this.lblOther = new System.Windows.Forms.Label();
			this.lblLine = new System.Windows.Forms.Label();
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUDOther)).BeginInit();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.Color.White;
			this.panelTop.Controls.Add(this.lblCheckDescription);
			this.panelTop.Controls.Add(this.lblCheckTitle);
			this.panelTop.Controls.Add(this.pictureTop);
			this.panelTop.Controls.Add(this.label1);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(495, 64);
			this.panelTop.TabIndex = 2;
			// 
			// lblCheckDescription
			// 
			this.lblCheckDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCheckDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblCheckDescription.Location = new System.Drawing.Point(40, 32);
			this.lblCheckDescription.Name = "lblCheckDescription";
			this.lblCheckDescription.Size = new System.Drawing.Size(392, 14);
			this.lblCheckDescription.TabIndex = 1;
			this.lblCheckDescription.Text = "Select the top options on which to base the report";
			// 
			// lblCheckTitle
			// 
			this.lblCheckTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCheckTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Bold);
			this.lblCheckTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblCheckTitle.Location = new System.Drawing.Point(16, 10);
			this.lblCheckTitle.Name = "lblCheckTitle";
			this.lblCheckTitle.Size = new System.Drawing.Size(408, 17);
			this.lblCheckTitle.TabIndex = 0;
			this.lblCheckTitle.Text = "Top Options";
			// 
			// pictureTop
			// 
			this.pictureTop.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.pictureTop.Image = ((System.Drawing.Image)(resources.GetObject("pictureTop.Image")));
			this.pictureTop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pictureTop.Location = new System.Drawing.Point(438, 8);
			this.pictureTop.Name = "pictureTop";
			this.pictureTop.Size = new System.Drawing.Size(48, 48);
			this.pictureTop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureTop.TabIndex = 4;
			this.pictureTop.TabStop = false;
			// 
			// label1
			// 
			this.label1.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(0, 62);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(495, 2);
			this.label1.TabIndex = 2;
			// 
			// lblTopDisplay
			// 
			this.lblTopDisplay.Location = new System.Drawing.Point(24, 88);
			this.lblTopDisplay.Name = "lblTopDisplay";
			this.lblTopDisplay.Size = new System.Drawing.Size(456, 32);
			this.lblTopDisplay.TabIndex = 3;
			this.lblTopDisplay.Text = "Please choose among the following options that will be used to generate the Top f" +
				"or this report :";
			// 
			// rbTop5
			// 
			this.rbTop5.Location = new System.Drawing.Point(72, 168);
			this.rbTop5.Name = "rbTop5";
			this.rbTop5.TabIndex = 3;
			this.rbTop5.Text = "Top 5";
			// 
			// rbTop10
			// 
			this.rbTop10.Location = new System.Drawing.Point(72, 144);
			this.rbTop10.Name = "rbTop10";
			this.rbTop10.TabIndex = 2;
			this.rbTop10.Text = "Top 10";
			// 
			// rbTop20
			// 
			this.rbTop20.Location = new System.Drawing.Point(72, 120);
			this.rbTop20.Name = "rbTop20";
			this.rbTop20.TabIndex = 1;
			this.rbTop20.Text = "Top 20";
			// 
			// rbOther
			// 
			this.rbOther.Location = new System.Drawing.Point(72, 208);
			this.rbOther.Name = "rbOther";
			this.rbOther.Size = new System.Drawing.Size(64, 24);
			this.rbOther.TabIndex = 4;
			this.rbOther.Text = "Other :";
			this.rbOther.CheckedChanged += new System.EventHandler(this.rbOther_CheckedChanged);
			// 
			// numUDOther
			// 
			this.numUDOther.CausesValidation = false;
			this.numUDOther.Enabled = false;
			this.numUDOther.Location = new System.Drawing.Point(202, 209);
			this.numUDOther.Minimum = new System.Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numUDOther.Name = "numUDOther";
			this.numUDOther.ReadOnly = true;
			this.numUDOther.Size = new System.Drawing.Size(48, 20);
			this.numUDOther.TabIndex = 5;
			this.numUDOther.Value = new System.Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numUDOther.Validating += new System.ComponentModel.CancelEventHandler(this.numUDOther_Validating);
			this.numUDOther.ValueChanged += new System.EventHandler(this.numUDOther_ValueChanged);
			// 
			// lblOther
			// 
			this.lblOther.Enabled = false;
			this.lblOther.Location = new System.Drawing.Point(134, 212);
			this.lblOther.Name = "lblOther";
			this.lblOther.Size = new System.Drawing.Size(63, 14);
			this.lblOther.TabIndex = 9;
			this.lblOther.Text = "Top Count :";
			// 
			// lblLine
			// 
			this.lblLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblLine.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblLine.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblLine.Location = new System.Drawing.Point(24, 248);
			this.lblLine.Name = "lblLine";
			this.lblLine.Size = new System.Drawing.Size(432, 3);
			this.lblLine.TabIndex = 15;
			// 
			// TopCountPage
			// 
			this.Controls.Add(this.lblLine);
			this.Controls.Add(this.lblOther);
			this.Controls.Add(this.numUDOther);
			this.Controls.Add(this.rbOther);
			this.Controls.Add(this.rbTop20);
			this.Controls.Add(this.rbTop10);
			this.Controls.Add(this.rbTop5);
			this.Controls.Add(this.lblTopDisplay);
			this.Controls.Add(this.panelTop);
			this.Name = "TopCountPage";
			this.Size = new System.Drawing.Size(495, 313);
			this.panelTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numUDOther)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public int InitializePage()
		{
			// Revisits return immediately and keep the selection currently on screen.
			if (_IsInitialized)
				return (int) WizardButton.wbNext;
			_IsInitialized = true;

			//Setup initial data
			try
			{
				// Any wizard type other than NewReport or EditReport is treated as a scheduled job
				// and read by schedule id.
				if (_Data.Type == WizardType.NewReport || _Data.Type == WizardType.EditReport)
					LoadData();
				else 
					LoadScheduledData();
			}
			catch (Exception ex)
			{
				// Load failures, such as a non-numeric count, are logged and swallowed, and the
				// page still allows Next with whatever the controls hold at that point.
				GfiLogging.GFILog.LogEntry
				(
					GfiLogging.GFILogType.Error,
					"Exception occured in TopCount Page Initialization : " + ex.Message
				);
			}

			return (int) WizardButton.wbNext;
		}
	
		/// <summary>
		/// Loads the top count from the report filter
		/// </summary>
		private void LoadData()
		{
			// LoadData is only called for NewReport or EditReport, so one of the branches below
			// always replaces this placeholder.
			Filter filterFirst = new Filter(null, null);
			if (_Data.Type == WizardType.NewReport)
				filterFirst	= _Data.FilterFramework.GetDefaultFilter();
			else if (_Data.Type == WizardType.EditReport)
				filterFirst = _Data.FilterFramework.FindFilter(_Data.FilterId);
			
			if(filterFirst != null)
			{
				filterFirst.SelectTab("tabGeneral");
				string nTopCnt     = filterFirst.GetProperty("topCount", true);
				string nTopOthCnt  = filterFirst.GetProperty("topCountUseOther", true);
				
				if ((nTopCnt != null) && (nTopCnt.Trim().Length != 0))
				{
					bool isOtherCountUsed = false;
					// int.Parse throws on text such as "abc"; the exception is caught and logged
					// by InitializePage.
					int  topCount         = int.Parse(nTopCnt);

					// A missing or blank flag leaves isOtherCountUsed false, so the count is
					// matched against the preset buttons.
					if ((nTopOthCnt != null) && (nTopOthCnt.Trim().Length != 0))
					{
						// bool.Parse accepts "True" or "False" in any case, which matches the text
						// SaveData writes with bool.ToString.
						isOtherCountUsed = bool.Parse(nTopOthCnt);
					}

					if (!isOtherCountUsed)
					{
						// A stored count such as 15 without the Other flag matches no case, so no
						// radio button is checked.
						switch (topCount)
						{
							case 20:
								rbTop20.Checked = true;
								break;

							case 10:
								rbTop10.Checked = true;
								break;

							case 5:
								rbTop5.Checked = true;
								break;
						}
					}
					else
					{
						// Checking Other first fires rbOther_CheckedChanged, which enables the
						// numeric box before its value is set.
						rbOther.Checked = true;
						// The box has a Minimum of 1 and the default Maximum of 100, so a stored 0
						// or 150 throws here and is logged by InitializePage.
						numUDOther.Value = topCount;
					}
				}
			}
		}

		/// <summary>
		/// Loads the top count from the scheduled job filter
		/// </summary>
		private void LoadScheduledData()
		{
			Filter filter = null;
			// Same parsing as LoadData, but the filter is looked up by the schedule id instead of
			// the report filter id.
			filter =  _Data.FilterFramework.FindFilter(_Data.ScheduleId);
			
			if(filter != null)
			{
				filter.SelectTab("tabGeneral");
				string nTopCnt     = filter.GetProperty("topCount", true);
				string nTopOthCnt  = filter.GetProperty("topCountUseOther", true);
				
				if ((nTopCnt != null) && (nTopCnt.Trim().Length != 0))
				{
					bool isOtherCountUsed = false;
					int  topCount         = int.Parse(nTopCnt);

					if ((nTopOthCnt != null) && (nTopOthCnt.Trim().Length != 0))
					{
						isOtherCountUsed = bool.Parse(nTopOthCnt);
					}

					if (!isOtherCountUsed)
					{
						switch (topCount)
						{
							case 20:
								rbTop20.Checked = true;
								break;

							case 10:
								rbTop10.Checked = true;
								break;

							case 5:
								rbTop5.Checked = true;
								break;
						}
					}
					else
					{
						rbOther.Checked = true;
						numUDOther.Value = topCount;
					}
				}
			}
		}

		public reporterCRMI.ResStrings Strings
		{
			get {return _Strings;}
			set {_Strings = value;}
		}

		public bool ValidateData()
		{ return true; }

		public Control Page
		{
			get {return this;}
		}

		public WizardData Data
		{
			get {return _Data;}
			set {_Data = value;}
		}

		/// <summary>
		/// Saves the selected top count in the given filter
		/// </summary>		
		public void SaveData(Filter filter, WizardData wizData)
		{
            filter.SelectTab("tabGeneral");
			// The flag is stored as "True" or "False" so that bool.Parse can read it back on load.
			filter.SetProperty("topCountUseOther", true, rbOther.Checked.ToString());

			// If no radio button is checked, for example after loading 15 without the Other flag,
			// the count is saved as 0.
			int topCount          = 0;

            if (rbOther.Checked)
            {
				// The box shows no decimal places, so this cast keeps whole numbers such as 12.
				topCount = (int) numUDOther.Value;
            }
            else
            {
                if (rbTop20.Checked)         
                    topCount = 20;

                if (rbTop10.Checked)         
                    topCount = 10;

                if (rbTop5.Checked)         
                    topCount = 5;
            }

			filter.SetProperty("topCount", true, topCount.ToString());
		}


		public void SaveScheduleData(WizardData wizData)
		{
		}

		/// <summary>
		/// Enables the custom count controls when Other is checked.
		/// </summary>
		private void rbOther_CheckedChanged(object sender, System.EventArgs e)
		{
			// Also runs when another button unchecks Other, so the label and box are disabled
			// again.
			lblOther.Enabled   = rbOther.Checked;
			numUDOther.Enabled = rbOther.Checked;
		}

		private void numUDOther_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void numUDOther_ValueChanged(object sender, System.EventArgs e)
		{
		}
	}
}
