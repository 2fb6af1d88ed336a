/*
 * Wizard page that collects a report's or schedule's name, description, title and cover-page flag.
 * The host sets Data and Strings, then calls InitializePage, which fills the controls once,
 * depending on WizardData.Type, from an existing filter, a tool's default filter or the schedule
 * settings. ValidateData rejects a blank or duplicate name, checking filters for report wizards
 * and schedule entries for schedule wizards. SaveData writes the fields into a Filter for report
 * wizards. SaveScheduleData writes them into ScheduleSettings, and for new general-report
 * schedules also copies sort and top-count settings from the tool's default filter.
 */
namespace Reporter.CustomReports
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using LandetroLogging;
	using reporterCRMI;

	internal class NamePage : System.Windows.Forms.UserControl, IWizardPage
	{
		public  enum ScanType
		{
			LatestScan, PastScan, TimeRange
		}
		
		private ResStrings _Strings;
		private WizardData _Data;
		/// <summary>
		/// Set by the first InitializePage call, so later calls return 1 at once and keep whatever
		/// the user has typed instead of reloading the controls.
		/// </summary>
		private bool _IsInitialized=false;

		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Label lblCheckDescription;
		private System.Windows.Forms.Label lblCheckTitle;
		private System.Windows.Forms.PictureBox pictureTop;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox edReportName;
		private System.Windows.Forms.TextBox edReportDescription;
		private System.Windows.Forms.TextBox edReportTitle;
		private System.Windows.Forms.CheckBox chkShowCoverPage;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.Label lblRepName;
		private System.Windows.Forms.Label lblRepDesc;
		private System.Windows.Forms.Label lblRepTitle;
		/// <summary>
		/// Holds the "labels" value read from the tabGeneral tab of the edited or default filter;
		/// no control edits it, and SaveData writes it back unchanged.
		/// </summary>
		private string reportLabels ="";
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public NamePage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// These localized texts replace the designer texts loaded by InitializeComponent,
			// which must run first because it creates the controls.
			this.lblCheckTitle.Text = ResxManager.GetInstance.GetString("NamePage_Title");
			this.lblCheckDescription.Text = ResxManager.GetInstance.GetString("NamePage_TitleDesc");
			this.lblDesc.Text = ResxManager.GetInstance.GetString("NamePage_Desc");
			this.lblRepDesc.Text = ResxManager.GetInstance.GetString("NamePage_LblReportDesc");
			this.lblRepName.Text = ResxManager.GetInstance.GetString("NamePage_LblReportName");
			this.lblRepTitle.Text = ResxManager.GetInstance.GetString("NamePage_LblReportTitle");
			this.chkShowCoverPage.Text = ResxManager.GetInstance.GetString("NamePage_ChkShowCoverPage");
			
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NamePage));
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblCheckDescription = new System.Windows.Forms.Label();
			this.lblCheckTitle = new System.Windows.Forms.Label();
			this.pictureTop = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lblDesc = new System.Windows.Forms.Label();
			this.edReportName = new System.Windows.Forms.TextBox();
			this.lblRepName = new System.Windows.Forms.Label();
			this.edReportDescription = new System.Windows.Forms.TextBox();
			this.lblRepDesc = new System.Windows.Forms.Label();
			this.chkShowCoverPage = new System.Windows.Forms.CheckBox();
			this.edReportTitle = new System.Windows.Forms.TextBox();
			this.lblRepTitle = new System.Windows.Forms.Label();
			this.panelTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.AccessibleDescription = resources.GetString("panelTop.AccessibleDescription");
			this.panelTop.AccessibleName = resources.GetString("panelTop.AccessibleName");
			this.panelTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelTop.Anchor")));
			this.panelTop.AutoScroll = ((bool)(resources.GetObject("panelTop.AutoScroll")));
			this.panelTop.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelTop.AutoScrollMargin")));
			this.panelTop.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelTop.AutoScrollMinSize")));
			this.panelTop.BackColor = System.Drawing.Color.White;
			this.panelTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelTop.BackgroundImage")));
			this.panelTop.Controls.Add(this.lblCheckDescription);
			this.panelTop.Controls.Add(this.lblCheckTitle);
			this.panelTop.Controls.Add(this.pictureTop);
			this.panelTop.Controls.Add(this.label1);
			this.panelTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelTop.Dock")));
			this.panelTop.Enabled = ((bool)(resources.GetObject("panelTop.Enabled")));
			this.panelTop.Font = ((System.Drawing.Font)(resources.GetObject("panelTop.Font")));
			this.panelTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelTop.ImeMode")));
			this.panelTop.Location = ((System.Drawing.Point)(resources.GetObject("panelTop.Location")));
			this.panelTop.Name = "panelTop";
			this.panelTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelTop.RightToLeft")));
			this.panelTop.Size = ((System.Drawing.Size)(resources.GetObject("panelTop.Size")));
			this.panelTop.TabIndex = ((int)(resources.GetObject("panelTop.TabIndex")));
			this.panelTop.Text = resources.GetString("panelTop.Text");
			this.panelTop.Visible = ((bool)(resources.GetObject("panelTop.Visible")));
			// 
			// lblCheckDescription
			// 
			this.lblCheckDescription.AccessibleDescription = resources.GetString("lblCheckDescription.AccessibleDescription");
			this.lblCheckDescription.AccessibleName = resources.GetString("lblCheckDescription.AccessibleName");
			this.lblCheckDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCheckDescription.Anchor")));
			this.lblCheckDescription.AutoSize = ((bool)(resources.GetObject("lblCheckDescription.AutoSize")));
			this.lblCheckDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCheckDescription.Dock")));
			this.lblCheckDescription.Enabled = ((bool)(resources.GetObject("lblCheckDescription.Enabled")));
			this.lblCheckDescription.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblCheckDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblCheckDescription.Font")));
			this.lblCheckDescription.Image = ((System.Drawing.Image)(resources.GetObject("lblCheckDescription.Image")));
			this.lblCheckDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCheckDescription.ImageAlign")));
			this.lblCheckDescription.ImageIndex = ((int)(resources.GetObject("lblCheckDescription.ImageIndex")));
			this.lblCheckDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCheckDescription.ImeMode")));
			this.lblCheckDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblCheckDescription.Location")));
			this.lblCheckDescription.Name = "lblCheckDescription";
			this.lblCheckDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCheckDescription.RightToLeft")));
			this.lblCheckDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblCheckDescription.Size")));
			this.lblCheckDescription.TabIndex = ((int)(resources.GetObject("lblCheckDescription.TabIndex")));
			this.lblCheckDescription.Text = resources.GetString("lblCheckDescription.Text");
			this.lblCheckDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCheckDescription.TextAlign")));
			this.lblCheckDescription.Visible = ((bool)(resources.GetObject("lblCheckDescription.Visible")));
			// 
			// lblCheckTitle
			// 
			this.lblCheckTitle.AccessibleDescription = resources.GetString("lblCheckTitle.AccessibleDescription");
			this.lblCheckTitle.AccessibleName = resources.GetString("lblCheckTitle.AccessibleName");
			this.lblCheckTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCheckTitle.Anchor")));
			this.lblCheckTitle.AutoSize = ((bool)(resources.GetObject("lblCheckTitle.AutoSize")));
			this.lblCheckTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCheckTitle.Dock")));
			this.lblCheckTitle.Enabled = ((bool)(resources.GetObject("lblCheckTitle.Enabled")));
			this.lblCheckTitle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblCheckTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblCheckTitle.Font")));
			this.lblCheckTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblCheckTitle.Image")));
			this.lblCheckTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCheckTitle.ImageAlign")));
			this.lblCheckTitle.ImageIndex = ((int)(resources.GetObject("lblCheckTitle.ImageIndex")));
			this.lblCheckTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCheckTitle.ImeMode")));
			this.lblCheckTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblCheckTitle.Location")));
			this.lblCheckTitle.Name = "lblCheckTitle";
			this.lblCheckTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCheckTitle.RightToLeft")));
			this.lblCheckTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblCheckTitle.Size")));
			this.lblCheckTitle.TabIndex = ((int)(resources.GetObject("lblCheckTitle.TabIndex")));
			this.lblCheckTitle.Text = resources.GetString("lblCheckTitle.Text");
			this.lblCheckTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCheckTitle.TextAlign")));
			this.lblCheckTitle.Visible = ((bool)(resources.GetObject("lblCheckTitle.Visible")));
			// 
			// pictureTop
			// 
			this.pictureTop.AccessibleDescription = resources.GetString("pictureTop.AccessibleDescription");
			this.pictureTop.AccessibleName = resources.GetString("pictureTop.AccessibleName");
			this.pictureTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureTop.Anchor")));
			this.pictureTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureTop.BackgroundImage")));
			this.pictureTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureTop.Dock")));
			this.pictureTop.Enabled = ((bool)(resources.GetObject("pictureTop.Enabled")));
			this.pictureTop.Font = ((System.Drawing.Font)(resources.GetObject("pictureTop.Font")));
			this.pictureTop.Image = ((System.Drawing.Image)(resources.GetObject("pictureTop.Image")));
			this.pictureTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureTop.ImeMode")));
			this.pictureTop.Location = ((System.Drawing.Point)(resources.GetObject("pictureTop.Location")));
			this.pictureTop.Name = "pictureTop";
			this.pictureTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureTop.RightToLeft")));
			this.pictureTop.Size = ((System.Drawing.Size)(resources.GetObject("pictureTop.Size")));
			this.pictureTop.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureTop.SizeMode")));
			this.pictureTop.TabIndex = ((int)(resources.GetObject("pictureTop.TabIndex")));
			this.pictureTop.TabStop = false;
			this.pictureTop.Text = resources.GetString("pictureTop.Text");
			this.pictureTop.Visible = ((bool)(resources.GetObject("pictureTop.Visible")));
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// lblDesc
			// 
			this.lblDesc.AccessibleDescription = resources.GetString("lblDesc.AccessibleDescription");
			this.lblDesc.AccessibleName = resources.GetString("lblDesc.AccessibleName");
			this.lblDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDesc.Anchor")));
			this.lblDesc.AutoSize = ((bool)(resources.GetObject("lblDesc.AutoSize")));
			this.lblDesc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDesc.Dock")));
			this.lblDesc.Enabled = ((bool)(resources.GetObject("lblDesc.Enabled")));
			this.lblDesc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblDesc.Font = ((System.Drawing.Font)(resources.GetObject("lblDesc.Font")));
			this.lblDesc.Image = ((System.Drawing.Image)(resources.GetObject("lblDesc.Image")));
			this.lblDesc.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDesc.ImageAlign")));
			this.lblDesc.ImageIndex = ((int)(resources.GetObject("lblDesc.ImageIndex")));
			this.lblDesc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDesc.ImeMode")));
			this.lblDesc.Location = ((System.Drawing.Point)(resources.GetObject("lblDesc.Location")));
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDesc.RightToLeft")));
			this.lblDesc.Size = ((System.Drawing.Size)(resources.GetObject("lblDesc.Size")));
			this.lblDesc.TabIndex = ((int)(resources.GetObject("lblDesc.TabIndex")));
			this.lblDesc.Text = resources.GetString("lblDesc.Text");
			this.lblDesc.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDesc.TextAlign")));
			this.lblDesc.Visible = ((bool)(resources.GetObject("lblDesc.Visible")));
			// 
			// edReportName
			// 
			this.edReportName.AccessibleDescription = resources.GetString("edReportName.AccessibleDescription");
			this.edReportName.AccessibleName = resources.GetString("edReportName.AccessibleName");
			this.edReportName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edReportName.Anchor")));
			this.edReportName.AutoSize = ((bool)(resources.GetObject("edReportName.AutoSize")));
			this.edReportName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edReportName.BackgroundImage")));
			this.edReportName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edReportName.Dock")));
			this.edReportName.Enabled = ((bool)(resources.GetObject("edReportName.Enabled")));
			this.edReportName.Font = ((System.Drawing.Font)(resources.GetObject("edReportName.Font")));
			this.edReportName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edReportName.ImeMode")));
			this.edReportName.Location = ((System.Drawing.Point)(resources.GetObject("edReportName.Location")));
			this.edReportName.MaxLength = ((int)(resources.GetObject("edReportName.MaxLength")));
			this.edReportName.Multiline = ((bool)(resources.GetObject("edReportName.Multiline")));
			this.edReportName.Name = "edReportName";
			this.edReportName.PasswordChar = ((char)(resources.GetObject("edReportName.PasswordChar")));
			this.edReportName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edReportName.RightToLeft")));
			this.edReportName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edReportName.ScrollBars")));
			this.edReportName.Size = ((System.Drawing.Size)(resources.GetObject("edReportName.Size")));
			this.edReportName.TabIndex = ((int)(resources.GetObject("edReportName.TabIndex")));
			this.edReportName.Text = resources.GetString("edReportName.Text");
			this.edReportName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edReportName.TextAlign")));
			this.edReportName.Visible = ((bool)(resources.GetObject("edReportName.Visible")));
			this.edReportName.WordWrap = ((bool)(resources.GetObject("edReportName.WordWrap")));
			// 
			// lblRepName
			// 
			this.lblRepName.AccessibleDescription = resources.GetString("lblRepName.AccessibleDescription");
			this.lblRepName.AccessibleName = resources.GetString("lblRepName.AccessibleName");
			this.lblRepName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblRepName.Anchor")));
			this.lblRepName.AutoSize = ((bool)(resources.GetObject("lblRepName.AutoSize")));
			this.lblRepName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblRepName.Dock")));
			this.lblRepName.Enabled = ((bool)(resources.GetObject("lblRepName.Enabled")));
			this.lblRepName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblRepName.Font = ((System.Drawing.Font)(resources.GetObject("lblRepName.Font")));
			this.lblRepName.Image = ((System.Drawing.Image)(resources.GetObject("lblRepName.Image")));
			this.lblRepName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRepName.ImageAlign")));
			this.lblRepName.ImageIndex = ((int)(resources.GetObject("lblRepName.ImageIndex")));
			this.lblRepName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblRepName.ImeMode")));
			this.lblRepName.Location = ((System.Drawing.Point)(resources.GetObject("lblRepName.Location")));
			this.lblRepName.Name = "lblRepName";
			this.lblRepName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblRepName.RightToLeft")));
			this.lblRepName.Size = ((System.Drawing.Size)(resources.GetObject("lblRepName.Size")));
			this.lblRepName.TabIndex = ((int)(resources.GetObject("lblRepName.TabIndex")));
			this.lblRepName.Text = resources.GetString("lblRepName.Text");
			this.lblRepName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRepName.TextAlign")));
			this.lblRepName.Visible = ((bool)(resources.GetObject("lblRepName.Visible")));
			// 
			// edReportDescription
			// 
			this.edReportDescription.AccessibleDescription = resources.GetString("edReportDescription.AccessibleDescription");
			this.edReportDescription.AccessibleName = resources.GetString("edReportDescription.AccessibleName");
			this.edReportDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edReportDescription.Anchor")));
			this.edReportDescription.AutoSize = ((bool)(resources.GetObject("edReportDescription.AutoSize")));
			this.edReportDescription.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edReportDescription.BackgroundImage")));
			this.edReportDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edReportDescription.Dock")));
			this.edReportDescription.Enabled = ((bool)(resources.GetObject("edReportDescription.Enabled")));
			this.edReportDescription.Font = ((System.Drawing.Font)(resources.GetObject("edReportDescription.Font")));
			this.edReportDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edReportDescription.ImeMode")));
			this.edReportDescription.Location = ((System.Drawing.Point)(resources.GetObject("edReportDescription.Location")));
			this.edReportDescription.MaxLength = ((int)(resources.GetObject("edReportDescription.MaxLength")));
			this.edReportDescription.Multiline = ((bool)(resources.GetObject("edReportDescription.Multiline")));
			this.edReportDescription.Name = "edReportDescription";
			this.edReportDescription.PasswordChar = ((char)(resources.GetObject("edReportDescription.PasswordChar")));
			this.edReportDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edReportDescription.RightToLeft")));
			this.edReportDescription.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edReportDescription.ScrollBars")));
			this.edReportDescription.Size = ((System.Drawing.Size)(resources.GetObject("edReportDescription.Size")));
			this.edReportDescription.TabIndex = ((int)(resources.GetObject("edReportDescription.TabIndex")));
			this.edReportDescription.Text = resources.GetString("edReportDescription.Text");
			this.edReportDescription.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edReportDescription.TextAlign")));
			this.edReportDescription.Visible = ((bool)(resources.GetObject("edReportDescription.Visible")));
			this.edReportDescription.WordWrap = ((bool)(resources.GetObject("edReportDescription.WordWrap")));
			// 
			// lblRepDesc
			// 
			this.lblRepDesc.AccessibleDescription = resources.GetString("lblRepDesc.AccessibleDescription");
			this.lblRepDesc.AccessibleName = resources.GetString("lblRepDesc.AccessibleName");
			this.lblRepDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblRepDesc.Anchor")));
			this.lblRepDesc.AutoSize = ((bool)(resources.GetObject("lblRepDesc.AutoSize")));
			this.lblRepDesc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblRepDesc.Dock")));
			this.lblRepDesc.Enabled = ((bool)(resources.GetObject("lblRepDesc.Enabled")));
			this.lblRepDesc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblRepDesc.Font = ((System.Drawing.Font)(resources.GetObject("lblRepDesc.Font")));
			this.lblRepDesc.Image = ((System.Drawing.Image)(resources.GetObject("lblRepDesc.Image")));
			this.lblRepDesc.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRepDesc.ImageAlign")));
			this.lblRepDesc.ImageIndex = ((int)(resources.GetObject("lblRepDesc.ImageIndex")));
			this.lblRepDesc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblRepDesc.ImeMode")));
			this.lblRepDesc.Location = ((System.Drawing.Point)(resources.GetObject("lblRepDesc.Location")));
			this.lblRepDesc.Name = "lblRepDesc";
			this.lblRepDesc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblRepDesc.RightToLeft")));
			this.lblRepDesc.Size = ((System.Drawing.Size)(resources.GetObject("lblRepDesc.Size")));
			this.lblRepDesc.TabIndex = ((int)(resources.GetObject("lblRepDesc.TabIndex")));
			this.lblRepDesc.Text = resources.GetString("lblRepDesc.Text");
			this.lblRepDesc.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRepDesc.TextAlign")));
			this.lblRepDesc.Visible = ((bool)(resources.GetObject("lblRepDesc.Visible")));
			// 
			// chkShowCoverPage
			// 
			this.chkShowCoverPage.AccessibleDescription = resources.GetString("chkShowCoverPage.AccessibleDescription");
			this.chkShowCoverPage.AccessibleName = resources.GetString("chkShowCoverPage.AccessibleName");
			this.chkShowCoverPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkShowCoverPage.Anchor")));
			this.chkShowCoverPage.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkShowCoverPage.Appearance")));
			this.chkShowCoverPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkShowCoverPage.BackgroundImage")));
			this.chkShowCoverPage.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkShowCoverPage.CheckAlign")));
			this.chkShowCoverPage.Checked = true;
			this.chkShowCoverPage.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowCoverPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkShowCoverPage.Dock")));
			this.chkShowCoverPage.Enabled = ((bool)(resources.GetObject("chkShowCoverPage.Enabled")));
			this.chkShowCoverPage.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkShowCoverPage.FlatStyle")));
			this.chkShowCoverPage.Font = ((System.Drawing.Font)(resources.GetObject("chkShowCoverPage.Font")));
			this.chkShowCoverPage.Image = ((System.Drawing.Image)(resources.GetObject("chkShowCoverPage.Image")));
			this.chkShowCoverPage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkShowCoverPage.ImageAlign")));
			this.chkShowCoverPage.ImageIndex = ((int)(resources.GetObject("chkShowCoverPage.ImageIndex")));
			this.chkShowCoverPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkShowCoverPage.ImeMode")));
			this.chkShowCoverPage.Location = ((System.Drawing.Point)(resources.GetObject("chkShowCoverPage.Location")));
			this.chkShowCoverPage.Name = "chkShowCoverPage";
			this.chkShowCoverPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkShowCoverPage.RightToLeft")));
			this.chkShowCoverPage.Size = ((System.Drawing.Size)(resources.GetObject("chkShowCoverPage.Size")));
			this.chkShowCoverPage.TabIndex = ((int)(resources.GetObject("chkShowCoverPage.TabIndex")));
			this.chkShowCoverPage.Text = resources.GetString("chkShowCoverPage.Text");
			this.chkShowCoverPage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkShowCoverPage.TextAlign")));
			this.chkShowCoverPage.Visible = ((bool)(resources.GetObject("chkShowCoverPage.Visible")));
			// 
			// edReportTitle
			// 
			this.edReportTitle.AccessibleDescription = resources.GetString("edReportTitle.AccessibleDescription");
			this.edReportTitle.AccessibleName = resources.GetString("edReportTitle.AccessibleName");
			this.edReportTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edReportTitle.Anchor")));
			this.edReportTitle.AutoSize = ((bool)(resources.GetObject("edReportTitle.AutoSize")));
			this.edReportTitle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edReportTitle.BackgroundImage")));
			this.edReportTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edReportTitle.Dock")));
			this.edReportTitle.Enabled = ((bool)(resources.GetObject("edReportTitle.Enabled")));
			this.edReportTitle.Font = ((System.Drawing.Font)(resources.GetObject("edReportTitle.Font")));
			this.edReportTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edReportTitle.ImeMode")));
			this.edReportTitle.Location = ((System.Drawing.Point)(resources.GetObject("edReportTitle.Location")));
			this.edReportTitle.MaxLength = ((int)(resources.GetObject("edReportTitle.MaxLength")));
			this.edReportTitle.Multiline = ((bool)(resources.GetObject("edReportTitle.Multiline")));
			this.edReportTitle.Name = "edReportTitle";
			this.edReportTitle.PasswordChar = ((char)(resources.GetObject("edReportTitle.PasswordChar")));
			this.edReportTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edReportTitle.RightToLeft")));
			this.edReportTitle.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edReportTitle.ScrollBars")));
			this.edReportTitle.Size = ((System.Drawing.Size)(resources.GetObject("edReportTitle.Size")));
			this.edReportTitle.TabIndex = ((int)(resources.GetObject("edReportTitle.TabIndex")));
			this.edReportTitle.Text = resources.GetString("edReportTitle.Text");
			this.edReportTitle.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edReportTitle.TextAlign")));
			this.edReportTitle.Visible = ((bool)(resources.GetObject("edReportTitle.Visible")));
			this.edReportTitle.WordWrap = ((bool)(resources.GetObject("edReportTitle.WordWrap")));
			// 
			// lblRepTitle
			// 
			this.lblRepTitle.AccessibleDescription = resources.GetString("lblRepTitle.AccessibleDescription");
			this.lblRepTitle.AccessibleName = resources.GetString("lblRepTitle.AccessibleName");
			this.lblRepTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblRepTitle.Anchor")));
			this.lblRepTitle.AutoSize = ((bool)(resources.GetObject("lblRepTitle.AutoSize")));
			this.lblRepTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblRepTitle.Dock")));
			this.lblRepTitle.Enabled = ((bool)(resources.GetObject("lblRepTitle.Enabled")));
			this.lblRepTitle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblRepTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblRepTitle.Font")));
			this.lblRepTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblRepTitle.Image")));
			this.lblRepTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRepTitle.ImageAlign")));
			this.lblRepTitle.ImageIndex = ((int)(resources.GetObject("lblRepTitle.ImageIndex")));
			this.lblRepTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblRepTitle.ImeMode")));
			this.lblRepTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblRepTitle.Location")));
			this.lblRepTitle.Name = "lblRepTitle";
			this.lblRepTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblRepTitle.RightToLeft")));
			this.lblRepTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblRepTitle.Size")));
			this.lblRepTitle.TabIndex = ((int)(resources.GetObject("lblRepTitle.TabIndex")));
			this.lblRepTitle.Text = resources.GetString("lblRepTitle.Text");
			this.lblRepTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRepTitle.TextAlign")));
			this.lblRepTitle.Visible = ((bool)(resources.GetObject("lblRepTitle.Visible")));
			// 
			// NamePage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.edReportTitle);
			this.Controls.Add(this.lblRepTitle);
			this.Controls.Add(this.chkShowCoverPage);
			this.Controls.Add(this.edReportDescription);
			this.Controls.Add(this.lblRepDesc);
			this.Controls.Add(this.edReportName);
			this.Controls.Add(this.lblRepName);
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.panelTop);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "NamePage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.NamePage_Load);
			this.panelTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region IWizardPage Members

		/// <summary>
		/// Returns 1 when the controls were filled or were already filled, and -1 when an exception
		/// was logged. Data and Strings must be set before the call, since every branch reads _Data
		/// and the error paths read _Strings.
		/// </summary>
		public int InitializePage()
		{
			//if page has already been initialized, no need to repeat a lot of work
			if (_IsInitialized)
				return 1;

			// Set before the try block, so after a failed first run later calls still return 1
			// without trying again.
			_IsInitialized = true;

			try
			{
				//if we are editing, we need to get the report name
				if(_Data.Type == WizardType.EditReport)
				{
					// The filter being edited is found by FilterId; name, description and cover
					// flag are read with the flag false before any tab is selected.
					Filter filter = _Data.FilterFramework.FindFilter(_Data.FilterId);
					//just copy the name 

					this.edReportName.Text = filter.GetProperty("name",false);
					this.edReportDescription.Text = filter.GetProperty("description",false); 
					// Convert.ToBoolean reads "True" or "False" (any case), as SaveData writes them
					// with bool.ToString, and gives false for a missing property.
					this.chkShowCoverPage.Checked = System.Convert.ToBoolean(filter.GetProperty("showCoverPage",false));
					
					// reportTitle and labels are read with the flag true only after tabGeneral is
					// selected, the same order SaveData uses when writing them.
					filter.SelectTab("tabGeneral");
					this.edReportTitle.Text = filter.GetProperty("reportTitle", true);
					this.reportLabels = filter.GetProperty("labels",true);
				}

				//if we are creating a new report, we need to give the report a default name
				if(_Data.Type == WizardType.NewReport)
				{
					// A new report always gets a numbered default name, for example "Patch Summary
					// (1)"; see BuildFilterName.
					this.edReportName.Text = this.BuildFilterName();
					// The description for selecting the wrapped report is passed in in the constructor
					// The description for the wrapped report needs to be passed in to get the description for the new filter.
					this.edReportDescription.Text = _Data.ReportDescription;
					
					//Create a default filter object
					Filter defaultFilter = new Filter(null,null);

					// MoveToTool must run before GetDefaultFilter. If no default filter comes
					// back, the title and labels keep their designer values.
					_Data.FilterFramework.MoveToTool(_Data.ReportId);
					defaultFilter = _Data.FilterFramework.GetDefaultFilter();
					if (defaultFilter != null) 
					{
						defaultFilter.SelectTab("tabGeneral");
						this.edReportTitle.Text = defaultFilter.GetProperty("reportTitle", true);
						this.reportLabels = defaultFilter.GetProperty("labels",true);
					}
				}


				//if we are editing a schedule, we need to get the formatting report name
				if (_Data.Type == WizardType.EditScheduleReport)
				{
					//Make sure working node hasn't changed in case we are in wrong place
					this._Data.ScheduleSettings.MoveToReport(this._Data.ScheduleId);
					//just copy the name 

					this.edReportName.Text = this._Data.ScheduleSettings.GetProperty("name");
					this.edReportDescription.Text = this._Data.ScheduleSettings.GetProperty("description");
					
					Filter parentFilter = null;
					// Report ids starting with "repPlugIn" take the tool's default filter as
					// parent; any other id is looked up as a filter.
					if(_Data.ReportId.StartsWith("repPlugIn")){
						
						_Data.FilterFramework.MoveToTool(_Data.ReportId);
						parentFilter = _Data.FilterFramework.GetDefaultFilter();
					}else{
						parentFilter = _Data.FilterFramework.FindFilter(_Data.ReportId);
					}
					
					// The cover-page flag comes from the parent filter. If no parent is found, an
					// error is logged and the box is checked.
					if(parentFilter!= null)
					{
						chkShowCoverPage.Checked = System.Convert.ToBoolean( parentFilter.GetProperty("showCoverPage",false));
					}
					else
					{
						LandetroLogging.LANDETROLog.LogEntry(LandetroLogging.LANDETROLogType.error,this._Strings.GetString("IDS_ERROR_CANNOT_FIND_PARENT"));
						chkShowCoverPage.Checked = true;
					}
					// Schedules cannot change the cover-page flag here, but SaveScheduleData still
					// writes the box's state.
					chkShowCoverPage.Enabled = false;

					//set working node
					this._Data.ScheduleSettings.SetScheduledWorkingNode("tabGeneral");

					this.edReportTitle.Text = _Data.ScheduleSettings.GetProperty("reportTitle");
				}

				//if we are creating a new schedule, we need to give the schedule a default name

				if (((_Data.Type == WizardType.NewScheduleCustomReport ))||(_Data.Type == WizardType.NewScheduleGeneralReport)) 
				{
					// The first free schedule name is found by BuildScheduleName, which walks
					// every schedule entry.
					this.edReportName.Text = this.BuildScheduleName();

					// The description for selecting the wrapped report is passed in in the constructor
					// The description for the wrapped report needs to be passed in to get the description for the new filter.
					this.edReportDescription.Text = _Data.ReportDescription;

					Filter parentFilter = null;
					if (_Data.Type == WizardType.NewScheduleCustomReport) 
					{
						parentFilter = _Data.FilterFramework.FindFilter(_Data.ReportId);
						if (parentFilter != null)
						{
							parentFilter.SelectTab("tabGeneral");
							this.edReportTitle.Text = parentFilter.GetProperty("reportTitle", true);
						}
					}

					if (_Data.Type == WizardType.NewScheduleGeneralReport) 
					{
						_Data.FilterFramework.MoveToTool(_Data.ReportId);
						parentFilter = Data.FilterFramework.GetDefaultFilter();
						parentFilter.SelectTab("tabGeneral");
						this.edReportTitle.Text = parentFilter.GetProperty("reportTitle", true);
					}

					// For a general-report schedule, parentFilter is the tool's default filter;
					// for a custom-report schedule, it is the filter found by ReportId.
					if(parentFilter!= null)
					{
						chkShowCoverPage.Checked = System.Convert.ToBoolean(parentFilter.GetProperty("showCoverPage", false));
					}
					else
					{
						LandetroLogging.LANDETROLog.LogEntry(LandetroLogging.LANDETROLogType.error,this._Strings.GetString("IDS_ERROR_CANNOT_FIND_PARENT"));
						chkShowCoverPage.Checked = true;
					}
					chkShowCoverPage.Enabled = false;
				}

				return 1;
			}
			catch(Exception e){
				LandetroLogging.LANDETROLog.LogEntry(LandetroLogging.LANDETROLogType.error,e.Message);
			}

			return -1;
		}

		public ResStrings Strings{
			get{ return _Strings;}
			set{_Strings = value;}
		}
		
		/// <summary>
		/// Returns false and focuses the name box when the trimmed name is empty or already taken.
		/// The message text depends on whether the wizard edits a report or a schedule.
		/// </summary>
		public bool ValidateData()
		{
			//if report name is empty, take user to let him put in 
			if (this.edReportName.Text.Trim().Length == 0)
			{
				if (this._Data.Type == WizardType.EditReport || this._Data.Type == WizardType.NewReport)
					MessageBox.Show(this,this._Strings.GetString("IDS_ERROR_REPORT_NAME"),this._Strings.GetString("IDS_MsgBox_Title"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
				else
					MessageBox.Show(this,this._Strings.GetString("IDS_ERROR_SCHEDULE_NAME"),this._Strings.GetString("IDS_MsgBox_Title"),MessageBoxButtons.OK,MessageBoxIcon.Warning);

				this.edReportName.Focus();
				return false;
			}


			//check if name already exists in XML (for reports)                
			// This is retrieving all the reports.xml filters with new name (not including new filter)
			try
			{
				if (this._Data.Type == WizardType.EditReport || this._Data.Type == WizardType.NewReport)
				{
					// Filters are checked with the trimmed name plus FilterId and ReportId. Report
					// wizards check only here and never consult schedule names.
					if (_Data.FilterFramework.NodeExists(this.edReportName.Text.Trim(), _Data.FilterId,_Data.ReportId))
					{
						MessageBox.Show(this,this._Strings.GetString("IDS_ERROR_REPORT_NAME_EXIST"),this._Strings.GetString("IDS_MsgBox_Title"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
						this.edReportName.SelectAll();
						this.edReportName.Focus();
						return false;
					}
				}
				else
				{ 
					// Schedule wizards compare names case-insensitively across all schedule
					// entries, skipping the one with the current ScheduleId.
					bool uniqueName = this.IsUniqueScheduleName(this.edReportName.Text.Trim());
					if (!uniqueName)
					{
						MessageBox.Show(this,this._Strings.GetString("IDS_ERROR_SCHEDULE_NAME_EXIST"),this._Strings.GetString("IDS_MsgBox_Title"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
						this.edReportName.SelectAll();
						this.edReportName.Focus();
						return false;
					}
				}
				
			}
			catch
			{
			}

			// Also reached when the uniqueness check throws: the empty catch drops the exception
			// and the name is accepted.
			return true;
		}

		public Control Page 
		{
			get {return this;}
		}

		public WizardData Data
		{
			get{ return _Data;}
			set{_Data = value;}
		}

		/// <summary>
		/// The _Data parameter hides the field of the same name, so every read and write in this
		/// method uses the WizardData passed in.
		/// </summary>
		public void SaveData(Filter filter, WizardData _Data )
		{
			try
			{
				//do the name page first, we need to do a few things here,
				if (_Data.Type == WizardType.EditReport || _Data.Type == WizardType.NewReport)
				{
					//if we are saving a new custom filter, record the data in the filter
					if( _Data.Type == WizardType.NewReport )
					{
						//record filter id
						_Data.FilterId = "filterPlugIn"+System.Guid.NewGuid().ToString();
						// Each call for a new report makes a fresh "filterPlugIn" plus GUID id and
						// stores it back on the passed WizardData before writing it to the filter.
						filter.SetProperty( "id" , false ,_Data.FilterId);
						
						//save formatting report file name 
						filter.SetProperty("reportFileSQL",false , _Data.ReportFileSQL); 
				
						filter.SetProperty( "queryId", false, _Data.QueryId);
						filter.SetProperty("imageIndex",false, _Data.ReportIconIndex);
		
					}
					
					//copy generic data
					filter.SetProperty( "name", false ,	this.edReportName.Text.Trim());
					filter.SetProperty( "description", false ,	this.edReportDescription.Text);
					filter.SetProperty( "showCoverPage", false ,	this.chkShowCoverPage.Checked.ToString());
					// Written with the flag false, like name, description and showCoverPage. The
					// two properties after SelectTab are written with the flag true.
					filter.SetProperty( "visible", false, "1");
					filter.SelectTab("tabGeneral");
					filter.SetProperty( "reportTitle", true ,	this.edReportTitle.Text);
					filter.SetProperty( "labels", true, this.reportLabels); 
				}
				
				//Store scan selection properties for deployment report filters
				if (_Data.ReportFile == "[T29]_DeploymentsByHost.dfr" || _Data.ReportFile == "[T30]_DeploymentsByDate.dfr" || _Data.ReportFile == "[T31]_DeploymentsByPatch.dfr")
				{
					// Only the three deployment report files named above get these scan-selection
					// properties. useLastScan goes on the selected tab; the other three are
					// written with the flag false.
					filter.SelectTab("tabScanSelection");
					filter.SetProperty("useLastScan", true, "false");
					filter.SetProperty("reportFile", false, _Data.ReportFile);
					filter.SetProperty("exclusiveFilters", false, "Remediation IP,Remediation Type"); 
					filter.SetProperty("alternativeDateField", false, "Deployments.DateStarted"); 
				}
				
			}
			catch(Exception e)
			{
				// A failure is only logged, so properties set before the exception stay on the
				// filter.
				LandetroLogging.LANDETROLog.LogEntry(LandetroLogging.LANDETROLogType.error,e.Message);
			}
		}
		
		
		/// <summary>
		/// Set the schedule data
		/// </summary>
		/// <param name="_Data"></param>
		public void SaveScheduleData(WizardData _Data)
		{
			//Make sure working node hasn't changed in case we are in wrong place
			_Data.ScheduleSettings.MoveToReport(_Data.ScheduleId);


			//copy generic data
			_Data.ScheduleSettings.SetProperty( "name", this.edReportName.Text.Trim());
			// reportTitle is written here on the schedule entry and again below, after the working
			// node moves to tabGeneral.
			_Data.ScheduleSettings.SetProperty( "reportTitle", this.edReportTitle.Text);
			_Data.ScheduleSettings.SetProperty( "description", this.edReportDescription.Text);
			_Data.ScheduleSettings.SetProperty( "showCoverPage", this.chkShowCoverPage.Checked.ToString());

			//save parent id if it's new
			if(_Data.Type != WizardType.EditScheduleReport)
				_Data.ScheduleSettings.SetProperty( "parentID", _Data.ReportId);

			// After this call the properties below go to the tabGeneral node, not to the schedule
			// entry itself.
			_Data.ScheduleSettings.SetScheduledWorkingNode("tabGeneral");

			_Data.ScheduleSettings.SetProperty( "reportTitle", this.edReportTitle.Text);

			// Only general-report schedules copy these settings from the tool's default filter.
			// Each one is copied only when its value is non-null and not blank.
			if (_Data.Type == WizardType.NewScheduleGeneralReport) 
			{
				// Set Tab Properties
				Filter defaultFilter = null;
				_Data.FilterFramework.MoveToTool(_Data.ReportId);
				defaultFilter = Data.FilterFramework.GetDefaultFilter();
				defaultFilter.SelectTab("tabGeneral");

				string selectedsortfield = "";
				selectedsortfield = defaultFilter.GetProperty("selectedSortField", true);
				if (selectedsortfield != null)
					if (selectedsortfield.Trim().Length >0) 
					{
						_Data.ScheduleSettings.SetProperty("selectedSortField", selectedsortfield);
					}

				string sortdirection = "";
				sortdirection = defaultFilter.GetProperty("sortDirection", true);
				if (sortdirection != null)
					if (sortdirection.Trim().Length >0) 
					{
						_Data.ScheduleSettings.SetProperty("sortDirection", sortdirection);
					}

				string innerselectedsortfield = "";
				innerselectedsortfield = defaultFilter.GetProperty("innerSelectedSortField", true);
				if (innerselectedsortfield != null)
					if (innerselectedsortfield.Trim().Length >0) 
					{
						_Data.ScheduleSettings.SetProperty("innerSelectedSortField", innerselectedsortfield);
					}

				string innersortdirection = "";
				innersortdirection = defaultFilter.GetProperty("innerSortDirection", true);
				if (innersortdirection != null)
					if (innersortdirection.Trim().Length >0) 
					{
						_Data.ScheduleSettings.SetProperty("innerSortDirection", innersortdirection);
					}

				string topcount = "";
				topcount = defaultFilter.GetProperty("topCount", true);
				if (topcount != null)
					if (topcount.Trim().Length >0) 
					{
						// The working node is set to tabGeneral again before topCount is written.
						// topCountUseOther is copied only when topCount has a value.
						_Data.ScheduleSettings.SetScheduledWorkingNode("tabGeneral");
						_Data.ScheduleSettings.SetProperty("topCount", topcount);

						string topcountuseother = "";
						topcountuseother = defaultFilter.GetProperty("topCountUseOther", true);
						if (topcountuseother != null)
							if (topcountuseother.Trim().Length >0) 
							{
								_Data.ScheduleSettings.SetProperty("topCountUseOther", topcountuseother);
							}
					}
			}
		}

		#endregion

		private void NamePage_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Gives the same trimmed text that SaveData and SaveScheduleData store as the name.
		/// </summary>
		public string ReportName{
			get{
				return this.edReportName.Text.Trim();
			}
		}
		
		/// <summary>
		/// Builds a unique name for this filter by trying to match suggested name against list of filters in current file
		/// until there's no match, always appending a "(number)" to the end of the name
		/// </summary>
		/// <returns></returns>
		private string BuildFilterName()
		{
			// Numbering starts at 1 and a suffix is always added. For ReportName "Patch Summary",
			// the loop tries "Patch Summary (1)", then "Patch Summary (2)" if that exists, and so
			// on.
			int nCount = 0;
			string strName;

			do
			{
				strName = string.Format("{0} ({1})",_Data.ReportName,++nCount);

			}while(_Data.FilterFramework.NodeExists(strName,_Data.FilterId,_Data.ReportId));
			
			return strName;
		}

		public string ScheduleName{
			get{
				return this.edReportName.Text.Trim();
			}
		}
		

		/// <summary>
		/// return a default name for this filter
		/// </summary>
		/// <returns></returns>
		public string BuildScheduleName()
		{
			// The unsuffixed name is tried first, then " (1)", " (2)" and so on. If the formatted
			// name "X schedule" is taken, the loop tries "X schedule (1)" next.
			string strName = string.Format(_Strings.GetString("IDS_SCHEDULE_NAME"),_Data.ReportName);
			string tmpStrName = strName;

			int ctr = 1;
			while ( !IsUniqueScheduleName(tmpStrName) )
				tmpStrName = strName + " (" + (ctr++) + ")";

			return tmpStrName;
		}
		
		/// <summary>
		/// Walks the schedule entries with MoveFirstReport and MoveNextReport, which moves
		/// ScheduleSettings' current report. Code that uses the current schedule afterwards calls
		/// MoveToReport(ScheduleId) first, as InitializePage and SaveScheduleData do.
		/// </summary>
		public bool IsUniqueScheduleName( string scheduleName )
		{
			bool goodfornow = _Data.ScheduleSettings.MoveFirstReport();
			while(goodfornow)
			{
				string CheckName = _Data.ScheduleSettings.GetProperty("name");
				string ScheduleID = _Data.ScheduleSettings.GetProperty("id");
				// The match ignores case, so "Weekly" clashes with "weekly". The entry whose id
				// equals ScheduleId is skipped, so an edited schedule may keep its own name.
				if (String.Compare(CheckName, scheduleName, true) == 0 && ScheduleID != _Data.ScheduleId )
					return false;

				goodfornow = _Data.ScheduleSettings.MoveNextReport();
			}
			return( true );
		}
	}
}
