/*
 * A wizard page where the user picks one scan profile and the scan targets recorded under it, with
 * both lists read from the Scans table through ADODB. InitializePage fills the profile combo, and
 * for an edit-report wizard it restores the profile and targets saved in the report's filter.
 * Selecting a profile, whether by the user or by LoadData, refills the target checklist for that
 * profile. ValidateData needs a profile and at least one checked target, and copies them into
 * SelectedProfile and SelectedTargets. SaveData and SaveScheduleData write the profile and a
 * semicolon-joined target list under the general tab.
 */
using System;
using System.Windows.Forms;
using ADODB;
using reporterCRMI;
using LandetroLogging;
using System.Collections;
using System.Text;
namespace Reporter.CustomReports
{
	public class ScanPropsPage : System.Windows.Forms.UserControl, IWizardPage
	{
		private ResStrings _Strings;
		private WizardData _Data;
		# region Members
				private System.Windows.Forms.Panel panelTop;

		private System.Windows.Forms.Label lblCheckDescription;
		private System.Windows.Forms.Label lblCheckTitle;
		private System.Windows.Forms.PictureBox pictureTop;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckedListBox chklbTargets;
		private System.Windows.Forms.ComboBox cmbProfiles;
		private System.Windows.Forms.Label lblProfiles;
		private System.Windows.Forms.Label lblTargets;
		private System.Windows.Forms.Label lblInfo;

		/// <summary>
		/// Set only after a successful InitializePage, so later calls return 1 without querying
		/// again; a failure leaves it false and the next call retries.
		/// </summary>
		private bool _IsInitialized=false;
		#endregion
		
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Filled only by a successful ValidateData; selectedTargets stays null until then.
		/// </summary>
		string selectedProfile="";
		string[] selectedTargets;


		public ScanPropsPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The localized strings replace the texts set in InitializeComponent, so this must run
			// after it.
			ResxManager rManager=ResxManager.GetInstance;

			this.lblCheckTitle.Text=rManager.GetString("ScanPropsPage_Title");
			this.lblCheckDescription.Text=rManager.GetString("ScanPropsPage_TitleDesc");
			this.lblInfo.Text=rManager.GetString("ScanPropsPage_Desc");
			this.lblProfiles.Text=rManager.GetString("ScanPropsPage_LblProfile");
			this.lblTargets.Text=	rManager.GetString("ScanPropsPage_LblTarget");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

	
		private void LoadData()
		{
			// The placeholder filter is replaced in every branch: the default filter for a new
			// report, the filter found by FilterId for an edited report, and for any other type
			// the one found by ScheduleId. A null result skips the restore.
			Filter flt=new Filter(null,null);

			if (_Data.Type==WizardType.NewReport)
				flt=_Data.FilterFramework.GetDefaultFilter();
			else if (_Data.Type==WizardType.EditReport)
				flt=_Data.FilterFramework.FindFilter(_Data.FilterId);
			else 
				flt=_Data.FilterFramework.FindFilter(_Data.ScheduleId);

			if (flt!=null)
			{	
			
				flt.SelectTab("tabGeneral");
				string profile=flt.GetProperty("profile",true);
				int selectedIndex=-1;

				// Targets are restored only when a profile was saved.
				if (profile!=null && profile.Trim().Length>0)
				{
					// Items are matched by exact text; if several match, the last index wins.
					for (int i=0;i<this.cmbProfiles.Items.Count;i++)
					{
						if (this.cmbProfiles.Items[i].ToString()==profile)
							selectedIndex=i;
					}
	
					// Setting SelectedIndex raises cmbProfiles_SelectedIndexChanged, which refills
					// chklbTargets for this profile, so the targets exist before the loop below
					// checks them. If the saved profile is no longer in the combo,
					// FillProfilesCombo has left the target list empty and nothing is checked.
					if (selectedIndex!=-1)
						cmbProfiles.SelectedIndex=selectedIndex;

					string targets=flt.GetProperty("scanTarget",true);

					if (targets!=null && targets.Trim().Length>0)
					{
						// For example "A;B" gives "A" and "B", and each is checked where an item's
						// text matches it exactly; names not in the list are ignored.
						string[] targetsTab=targets.Split(';');
						foreach(string s in targetsTab)
						{
							for (int i=0;i<this.chklbTargets.Items.Count;i++)
							{
								if (chklbTargets.Items[i].ToString()==s)
									chklbTargets.SetItemChecked(i,true);
							}
						}

					}
				}
			}

		
		}

		private void LoadScheduleData()
		{

		}

		private void FillProfilesCombo()
		{
			// Each call opens its own connection; any exception goes up to InitializePage, which
			// logs it and returns -1.
			ADODB.ConnectionClass conn = new ADODB.ConnectionClass();
			 conn.Open (Data.DatabaseConnectionString, "", "", 0);
			ADODB.Recordset r=new Recordset();
			string sql="SELECT DISTINCT [Scans].[Profile] FROM [Scans]";
			r.Open(sql,conn, ADODB.CursorTypeEnum.adOpenDynamic , ADODB.LockTypeEnum.adLockOptimistic,1);

			this.cmbProfiles.Items.Clear();
			// The target list belongs to the previously chosen profile, so it is cleared along
			// with the profiles.
			this.chklbTargets.Items.Clear();
			string s="";
			// An empty Scans table has no first record, and leaves the combo empty.
			if (!r.EOF)
				r.MoveFirst();
			while (!r.EOF)
			{
				s=r.Fields["Profile"].Value.ToString();
				// Empty or blank profile names are not offered.
				if (s!=null && s.Trim().Length>0)
					cmbProfiles.Items.Add(s);
				r.MoveNext();
			}
			r.Close();
			conn.Close();
		}

		private void FillTargetsChkBoxList(string selectedProfile)
		{
			// The list is cleared first, so any checks made under the previous profile are lost.
			chklbTargets.Items.Clear();
			ADODB.ConnectionClass conn = new ADODB.ConnectionClass();
			 conn.Open (Data.DatabaseConnectionString, "", "", 0);
			ADODB.Recordset r=new Recordset();
			
			string sql="SELECT DISTINCT [Scans].[ScanTarget] FROM [Scans] WHERE [Scans].[Profile]=?";
			ADODB.Command cmd=new ADODB.CommandClass();
			cmd.ActiveConnection=conn;
			cmd.CommandText=sql;
			cmd.CommandType=ADODB.CommandTypeEnum.adCmdText;
			// The size is at least 1, so an empty profile name is given size 1; "Default" is given
			// 7.
			cmd.Parameters.Append(cmd.CreateParameter("profile", ADODB.DataTypeEnum.adVarWChar, ADODB.ParameterDirectionEnum.adParamInput, Math.Max(1, selectedProfile.Length), selectedProfile));
			r.Open(cmd,Type.Missing, ADODB.CursorTypeEnum.adOpenDynamic , ADODB.LockTypeEnum.adLockOptimistic,-1);
			r.MoveFirst();
			string s="";
			while (!r.EOF)
			{
				s=r.Fields["ScanTarget"].Value.ToString();
				if (s!=null && s.Trim().Length>0)
					chklbTargets.Items.Add(s);
				r.MoveNext();
			}
			r.Close();
			conn.Close();
		}

		#region IWizardPage Members

		public string SelectedProfile
		{
			get { return selectedProfile; }
		}

		public string[] SelectedTargets
		{
			get { return selectedTargets; }
		}
		/// <summary>
		/// Initialize page, load all necessary data
		/// </summary>
		/// <returns>
		/// 1 on success - move to next page
		/// -1 on failure -stay on the current page.
		/// </returns>
		public int InitializePage()
		{
			//check if the page is already initialized
			if (_IsInitialized==true)
				return 1;

			try 
			{
				//load data
				FillProfilesCombo();
				// Only an edited report restores earlier choices; a new report starts with nothing
				// selected.
				if (_Data.Type==WizardType.EditReport)
					this.LoadData();
				else if (_Data.Type==WizardType.EditScheduleReport)
					this.LoadScheduleData();

			}
			catch (Exception ex)
			{
				// Returning -1 keeps the wizard on this page, and _IsInitialized stays false.
				LANDETROLog.LogEntry(LANDETROLogType.Error, ex.Message);
				return -1;
			}

			_IsInitialized=true;
			return 1;
		}

		public WizardData Data
		{
			get
			{
				return _Data;
			}
			set
			{
				_Data=value;
			}
		}
		
		public System.Windows.Forms.Control Page
		{
			get { return this; }
		}

		public void SaveData(Filter filter, WizardData _Data)
		{
			// This reads the combo text directly, not the values copied by ValidateData. If the
			// profile is blank nothing is written, and scanTarget is set only when at least one
			// target is checked.
			string profile = this.cmbProfiles.Text;
			if (profile!=null && profile.Trim().Length>0)
			{
				filter.SelectTab("tabGeneral");
				filter.SetProperty("profile", true, profile);

				//profile is ok, create the target property
				string selectedTarget="";
				for (int i=0;i<this.chklbTargets.Items.Count;i++)
				{
					if (this.chklbTargets.GetItemChecked(i))
						selectedTarget=selectedTarget +	this.chklbTargets.Items[i].ToString()+ ";";
				}
				if (selectedTarget!="")
				{
					// This drops the trailing separator, for example "A;B;" becomes "A;B".
					selectedTarget=selectedTarget.Remove(selectedTarget.Length-1,1);
					filter.SetProperty("scanTarget",true,selectedTarget);
				}
			}
		}
		public void SaveScheduleData(WizardData _Data)
		{
			// This follows the same rules as SaveData, but writes to the schedule settings.
			string profile = this.cmbProfiles.Text;
			if (profile!=null && profile.Trim().Length>0)
			{
				_Data.ScheduleSettings.SetScheduledWorkingNode("tabGeneral");
				_Data.ScheduleSettings.SetProperty("profile", profile);

				//profile is ok, create the target property
				string selectedTarget="";
				for (int i=0;i<this.chklbTargets.Items.Count;i++)
				{
					if (this.chklbTargets.GetItemChecked(i))
						selectedTarget=selectedTarget +	this.chklbTargets.Items[i].ToString()+ ";";
				}
				if (selectedTarget!="")
				{
					selectedTarget=selectedTarget.Remove(selectedTarget.Length-1,1);
					_Data.ScheduleSettings.SetProperty("scanTarget",selectedTarget);
				}
			}
		}
		public ResStrings Strings
		{
			get
			{
				return _Strings;
			}
			set
			{
				_Strings=value;
			}
		}
		public bool ValidateData()
		{
			if (this.cmbProfiles.SelectedIndex == -1)
			{
				MessageBox.Show (this,_Strings.GetString("IDS_SELECT_PROFILE"),
					_Strings.GetString("IDS_MsgBox_Title"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);					
				return false;
			}
		else{	
			// This collects the text of every checked target, in list order.
			ArrayList selected=new ArrayList();
			for (int i=0;i<this.chklbTargets.Items.Count;i++)
			{
				if (this.chklbTargets.GetItemChecked(i))
					{
					selected.Add(this.chklbTargets.Items[i].ToString());
				}
			}
			if (selected.Count==0)
			{
				MessageBox.Show (this,_Strings.GetString("IDS_SELECT_TARGETS"),
					_Strings.GetString("IDS_MsgBox_Title"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);					
				return false;
			}
			else
			{
				// The arrays are refreshed only when both checks pass, so a failed validation
				// keeps the earlier values.
				this.selectedTargets=new string[selected.Count];
				selected.CopyTo(selectedTargets);
				
				this.selectedProfile=this.cmbProfiles.Text;
			}
		}
		return true;
	}
		#endregion

		#region Windows Code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScanPropsPage));
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblCheckDescription = new System.Windows.Forms.Label();
			this.lblCheckTitle = new System.Windows.Forms.Label();
			this.pictureTop = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.chklbTargets = new System.Windows.Forms.CheckedListBox();
			this.cmbProfiles = new System.Windows.Forms.ComboBox();
			this.lblProfiles = new System.Windows.Forms.Label();
			this.lblTargets = new System.Windows.Forms.Label();
			this.lblInfo = new System.Windows.Forms.Label();
			this.panelTop.SuspendLayout();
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
			this.lblCheckDescription.Text = "Select the scan(s) settings on which to base the report";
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
			this.lblCheckTitle.Text = "Scan(s) Properties";
			// 
			// pictureTop
			// 
			this.pictureTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(0, 62);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(495, 2);
			this.label1.TabIndex = 2;
			// 
			// chklbTargets
			// 
			this.chklbTargets.Location = new System.Drawing.Point(240, 144);
			this.chklbTargets.Name = "chklbTargets";
			this.chklbTargets.Size = new System.Drawing.Size(232, 154);
			this.chklbTargets.TabIndex = 3;
			this.chklbTargets.SelectedIndexChanged += new System.EventHandler(this.chklbTargets_SelectedIndexChanged);
			// 
			// cmbProfiles
			// 
			this.cmbProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProfiles.Location = new System.Drawing.Point(16, 144);
			this.cmbProfiles.Name = "cmbProfiles";
			this.cmbProfiles.Size = new System.Drawing.Size(216, 21);
			this.cmbProfiles.TabIndex = 4;
			this.cmbProfiles.SelectedIndexChanged += new System.EventHandler(this.cmbProfiles_SelectedIndexChanged);
			// 
			// lblProfiles
			// 
			this.lblProfiles.Location = new System.Drawing.Point(16, 120);
			this.lblProfiles.Name = "lblProfiles";
			this.lblProfiles.Size = new System.Drawing.Size(100, 16);
			this.lblProfiles.TabIndex = 5;
			this.lblProfiles.Text = "Scan(s) Profile :";
			// 
			// lblTargets
			// 
			this.lblTargets.Location = new System.Drawing.Point(240, 120);
			this.lblTargets.Name = "lblTargets";
			this.lblTargets.Size = new System.Drawing.Size(100, 16);
			this.lblTargets.TabIndex = 6;
			this.lblTargets.Text = "Scan(s) Targets :";
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(16, 72);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(464, 32);
			this.lblInfo.TabIndex = 7;
			this.lblInfo.Text = "This report shows relevant information about scans that where made by using the s" +
				"ame Profile. You may choose also which Scan Targets should be present in the rep" +
				"ort.";
			// 
			// ScanPropsPage
			// 
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lblTargets);
			this.Controls.Add(this.lblProfiles);
			this.Controls.Add(this.cmbProfiles);
			this.Controls.Add(this.chklbTargets);
			this.Controls.Add(this.panelTop);
			this.Name = "ScanPropsPage";
			this.Size = new System.Drawing.Size(495, 313);
			this.panelTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmbProfiles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo text is passed as the query parameter for the target lookup.
			this.FillTargetsChkBoxList(cmbProfiles.Text);
		}

		private void chklbTargets_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Each change of selection unchecks every item except the selected one; with no
			// selection (-1), all items are unchecked.
			for(int i=0;i<chklbTargets.Items.Count;i++)
			{
				if (chklbTargets.SelectedIndex!=i)
					chklbTargets.SetItemCheckState(i,CheckState.Unchecked);
			}
		}
		}


	}
