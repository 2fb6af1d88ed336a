/*
 * The last wizard page saves nothing: ValidateData always accepts, and both save methods are
 * empty. InitializePage picks the description by wizard type, giving the report text for NewReport
 * and EditReport and the schedule text for any other type. The title and subtitle are set in the
 * constructor, while the description waits for InitializePage because Data is only assigned after
 * the page is built.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using reporterCRMI;

namespace Reporter.CustomReports
{
	/// <summary>
	/// Last page of the report and schedule wizards: says that Generate saves what was chosen.
	/// </summary>
	public class FinishPage : System.Windows.Forms.UserControl, IWizardPage
	{
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Label lblCheckDescription;
		private System.Windows.Forms.Label lblCheckTitle;
		private System.Windows.Forms.PictureBox pictureTop;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblDesc;
		private ResStrings _Strings;
		private WizardData _Data;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FinishPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			lblCheckTitle.Text = ResxManager.GetInstance.GetString("FinishPage_Title");
			lblCheckDescription.Text = ResxManager.GetInstance.GetString("FinishPage_TitleDesc");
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

		#region IWizardPage Members

		public int InitializePage()
		{
			if (_Data.Type == WizardType.NewReport || _Data.Type == WizardType.EditReport)
				lblDesc.Text = ResxManager.GetInstance.GetString("FinishPage_DescReport");
			else
				lblDesc.Text = ResxManager.GetInstance.GetString("FinishPage_DescSchedule");
			// There is nothing to load, so unlike the conditions page this never returns -1.
			return 1;
		}

		public ResStrings Strings
		{
			get { return _Strings; }
			set { _Strings = value; }
		}

		public bool ValidateData()
		{
			return true;
		}

		public Control Page
		{
			get { return this; }
		}

		public WizardData Data
		{
			get { return _Data; }
			set { _Data = value; }
		}

		/// <summary>
		/// The page holds no settings to write into the filter or the schedule.
		/// </summary>
		public void SaveData(Filter filter, WizardData wizData)
		{
		}

		public void SaveScheduleData(WizardData wizData)
		{
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FinishPage));
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblCheckDescription = new System.Windows.Forms.Label();
			this.lblCheckTitle = new System.Windows.Forms.Label();
			this.pictureTop = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lblDesc = new System.Windows.Forms.Label();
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
			this.panelTop.TabIndex = 1;
			// 
			// lblCheckDescription
			// 
			this.lblCheckDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCheckDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblCheckDescription.Location = new System.Drawing.Point(40, 32);
			this.lblCheckDescription.Name = "lblCheckDescription";
			this.lblCheckDescription.Size = new System.Drawing.Size(392, 14);
			this.lblCheckDescription.TabIndex = 1;
			this.lblCheckDescription.Text = "The wizard has all the settings it needs";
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
			this.lblCheckTitle.Text = "Completing the Wizard";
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
			// lblDesc
			// 
			this.lblDesc.Location = new System.Drawing.Point(24, 88);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(448, 96);
			this.lblDesc.TabIndex = 0;
			// 
			// FinishPage
			// 
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.panelTop);
			this.Name = "FinishPage";
			this.Size = new System.Drawing.Size(495, 313);
			this.panelTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
