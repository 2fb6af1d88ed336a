/*
 * Lets the user choose whether a report covers the latest scan, a past scan or a time range, and
 * stores that choice as two filter properties. InitializePage sets the radio buttons once. New
 * reports get a default, EditReport reads a saved Filter through LoadData, and other wizard types
 * read the schedule settings through LoadScheduleData. SaveData and SaveScheduleData write the
 * choice back the other way. MultipleScans must be set before InitializePage runs, because that is
 * when it disables the latest-scan option.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using LandetroLogging;
using reporterCRMI;

namespace Reporter.CustomReports
{
	/// <summary>
	/// Summary description for SelectScan.
	/// </summary>
	internal class SelectScanPage : System.Windows.Forms.UserControl, IWizardPage
	{
		#region Private Declarations...

		public enum ScanType {
			LatestScan,
			PastScan,
			TimeRange
		};

		/// <summary>
		/// Both scan-based choices write and compare against this value for selectedType; any other
		/// stored value reads back as a time range.
		/// </summary>
		private const string useScanSelection = "4";
		/// <summary>
		/// These strings are stored in useLastScan; reading compares them case-insensitively, so
		/// "TRUE" also selects the latest scan.
		/// </summary>
		private const string True = "true";
		private const string False = "false";

		private ResStrings _Strings;
		private WizardData _Data;
		/// <summary>
		/// Makes InitializePage run its body only once; later calls return 1 without reloading, so
		/// changing Data or MultipleScans afterwards leaves the radio buttons as they are.
		/// </summary>
		private bool _IsInitialized = false;

		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Label lblCheckDescription;
		private System.Windows.Forms.Label lblCheckTitle;
		private System.Windows.Forms.PictureBox pictureTop;
		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.RadioButton rbLatestScan;
		private System.Windows.Forms.RadioButton rbPastScan;
		private System.Windows.Forms.RadioButton rbTimeRange;
		private System.Windows.Forms.Label lblSelect;
		private System.Windows.Forms.Label lblLastScan;
		private System.Windows.Forms.Label lblPastScan;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.Label lblTimeRange;

		private System.ComponentModel.Container components = null;
		
		private bool multipleScans=false;

		#endregion

		#region Constructor, Dispose and controls initialization...

		/// <summary>
		/// Replaces the designer texts with localized strings; this has to come after
		/// InitializeComponent, which creates the controls being set.
		/// </summary>
		public SelectScanPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Set controls text from language file...
			this.lblCheckTitle.Text = ResxManager.GetInstance.GetString("SelectScanPage_Title");
			this.lblCheckDescription.Text = ResxManager.GetInstance.GetString("SelectScanPage_TitleDesc");
			this.lblDesc.Text = ResxManager.GetInstance.GetString("SelectScanPage_Desc");
			this.lblSelect.Text = ResxManager.GetInstance.GetString("SelectScanPage_LblSelect");
			this.lblLastScan.Text = ResxManager.GetInstance.GetString("SelectScanPage_LblLastScan");
			this.rbLatestScan.Text = ResxManager.GetInstance.GetString("SelectScanPage_RadioLatestScan");
			this.lblPastScan.Text = ResxManager.GetInstance.GetString("SelectScanPage_LblPastScan");
			this.rbPastScan.Text = ResxManager.GetInstance.GetString("SelectScanPage_RadioPastScan");
			this.lblTimeRange.Text = ResxManager.GetInstance.GetString("SelectScanPage_LblTimeRange");
			this.rbTimeRange.Text = ResxManager.GetInstance.GetString("SelectScanPage_RadioTimeRange");
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectScanPage));
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblCheckDescription = new System.Windows.Forms.Label();
			this.lblCheckTitle = new System.Windows.Forms.Label();
			this.pictureTop = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lblDesc = new System.Windows.Forms.Label();
			this.lblSelect = new System.Windows.Forms.Label();
			this.rbLatestScan = new System.Windows.Forms.RadioButton();
			this.lblLastScan = new System.Windows.Forms.Label();
			this.lblPastScan = new System.Windows.Forms.Label();
			this.rbPastScan = new System.Windows.Forms.RadioButton();
			this.lblTimeRange = new System.Windows.Forms.Label();
			this.rbTimeRange = new System.Windows.Forms.RadioButton();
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
			this.lblCheckDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			this.lblCheckTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			this.lblDesc.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			// lblSelect
			// 
			this.lblSelect.AccessibleDescription = resources.GetString("lblSelect.AccessibleDescription");
			this.lblSelect.AccessibleName = resources.GetString("lblSelect.AccessibleName");
			this.lblSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSelect.Anchor")));
			this.lblSelect.AutoSize = ((bool)(resources.GetObject("lblSelect.AutoSize")));
			this.lblSelect.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSelect.Dock")));
			this.lblSelect.Enabled = ((bool)(resources.GetObject("lblSelect.Enabled")));
			this.lblSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSelect.Font = ((System.Drawing.Font)(resources.GetObject("lblSelect.Font")));
			this.lblSelect.Image = ((System.Drawing.Image)(resources.GetObject("lblSelect.Image")));
			this.lblSelect.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSelect.ImageAlign")));
			this.lblSelect.ImageIndex = ((int)(resources.GetObject("lblSelect.ImageIndex")));
			this.lblSelect.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSelect.ImeMode")));
			this.lblSelect.Location = ((System.Drawing.Point)(resources.GetObject("lblSelect.Location")));
			this.lblSelect.Name = "lblSelect";
			this.lblSelect.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSelect.RightToLeft")));
			this.lblSelect.Size = ((System.Drawing.Size)(resources.GetObject("lblSelect.Size")));
			this.lblSelect.TabIndex = ((int)(resources.GetObject("lblSelect.TabIndex")));
			this.lblSelect.Text = resources.GetString("lblSelect.Text");
			this.lblSelect.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSelect.TextAlign")));
			this.lblSelect.Visible = ((bool)(resources.GetObject("lblSelect.Visible")));
			// 
			// rbLatestScan
			// 
			this.rbLatestScan.AccessibleDescription = resources.GetString("rbLatestScan.AccessibleDescription");
			this.rbLatestScan.AccessibleName = resources.GetString("rbLatestScan.AccessibleName");
			this.rbLatestScan.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbLatestScan.Anchor")));
			this.rbLatestScan.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbLatestScan.Appearance")));
			this.rbLatestScan.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbLatestScan.BackgroundImage")));
			this.rbLatestScan.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbLatestScan.CheckAlign")));
			this.rbLatestScan.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbLatestScan.Dock")));
			this.rbLatestScan.Enabled = ((bool)(resources.GetObject("rbLatestScan.Enabled")));
			this.rbLatestScan.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbLatestScan.FlatStyle")));
			this.rbLatestScan.Font = ((System.Drawing.Font)(resources.GetObject("rbLatestScan.Font")));
			this.rbLatestScan.Image = ((System.Drawing.Image)(resources.GetObject("rbLatestScan.Image")));
			this.rbLatestScan.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbLatestScan.ImageAlign")));
			this.rbLatestScan.ImageIndex = ((int)(resources.GetObject("rbLatestScan.ImageIndex")));
			this.rbLatestScan.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbLatestScan.ImeMode")));
			this.rbLatestScan.Location = ((System.Drawing.Point)(resources.GetObject("rbLatestScan.Location")));
			this.rbLatestScan.Name = "rbLatestScan";
			this.rbLatestScan.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbLatestScan.RightToLeft")));
			this.rbLatestScan.Size = ((System.Drawing.Size)(resources.GetObject("rbLatestScan.Size")));
			this.rbLatestScan.TabIndex = ((int)(resources.GetObject("rbLatestScan.TabIndex")));
			this.rbLatestScan.Text = resources.GetString("rbLatestScan.Text");
			this.rbLatestScan.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbLatestScan.TextAlign")));
			this.rbLatestScan.Visible = ((bool)(resources.GetObject("rbLatestScan.Visible")));
			// 
			// lblLastScan
			// 
			this.lblLastScan.AccessibleDescription = resources.GetString("lblLastScan.AccessibleDescription");
			this.lblLastScan.AccessibleName = resources.GetString("lblLastScan.AccessibleName");
			this.lblLastScan.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLastScan.Anchor")));
			this.lblLastScan.AutoSize = ((bool)(resources.GetObject("lblLastScan.AutoSize")));
			this.lblLastScan.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLastScan.Dock")));
			this.lblLastScan.Enabled = ((bool)(resources.GetObject("lblLastScan.Enabled")));
			this.lblLastScan.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblLastScan.Font = ((System.Drawing.Font)(resources.GetObject("lblLastScan.Font")));
			this.lblLastScan.Image = ((System.Drawing.Image)(resources.GetObject("lblLastScan.Image")));
			this.lblLastScan.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLastScan.ImageAlign")));
			this.lblLastScan.ImageIndex = ((int)(resources.GetObject("lblLastScan.ImageIndex")));
			this.lblLastScan.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLastScan.ImeMode")));
			this.lblLastScan.Location = ((System.Drawing.Point)(resources.GetObject("lblLastScan.Location")));
			this.lblLastScan.Name = "lblLastScan";
			this.lblLastScan.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLastScan.RightToLeft")));
			this.lblLastScan.Size = ((System.Drawing.Size)(resources.GetObject("lblLastScan.Size")));
			this.lblLastScan.TabIndex = ((int)(resources.GetObject("lblLastScan.TabIndex")));
			this.lblLastScan.Text = resources.GetString("lblLastScan.Text");
			this.lblLastScan.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLastScan.TextAlign")));
			this.lblLastScan.Visible = ((bool)(resources.GetObject("lblLastScan.Visible")));
			// 
			// lblPastScan
			// 
			this.lblPastScan.AccessibleDescription = resources.GetString("lblPastScan.AccessibleDescription");
			this.lblPastScan.AccessibleName = resources.GetString("lblPastScan.AccessibleName");
			this.lblPastScan.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPastScan.Anchor")));
			this.lblPastScan.AutoSize = ((bool)(resources.GetObject("lblPastScan.AutoSize")));
			this.lblPastScan.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPastScan.Dock")));
			this.lblPastScan.Enabled = ((bool)(resources.GetObject("lblPastScan.Enabled")));
			this.lblPastScan.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPastScan.Font = ((System.Drawing.Font)(resources.GetObject("lblPastScan.Font")));
			this.lblPastScan.Image = ((System.Drawing.Image)(resources.GetObject("lblPastScan.Image")));
			this.lblPastScan.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPastScan.ImageAlign")));
			this.lblPastScan.ImageIndex = ((int)(resources.GetObject("lblPastScan.ImageIndex")));
			this.lblPastScan.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPastScan.ImeMode")));
			this.lblPastScan.Location = ((System.Drawing.Point)(resources.GetObject("lblPastScan.Location")));
			this.lblPastScan.Name = "lblPastScan";
			this.lblPastScan.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPastScan.RightToLeft")));
			this.lblPastScan.Size = ((System.Drawing.Size)(resources.GetObject("lblPastScan.Size")));
			this.lblPastScan.TabIndex = ((int)(resources.GetObject("lblPastScan.TabIndex")));
			this.lblPastScan.Text = resources.GetString("lblPastScan.Text");
			this.lblPastScan.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPastScan.TextAlign")));
			this.lblPastScan.Visible = ((bool)(resources.GetObject("lblPastScan.Visible")));
			// 
			// rbPastScan
			// 
			this.rbPastScan.AccessibleDescription = resources.GetString("rbPastScan.AccessibleDescription");
			this.rbPastScan.AccessibleName = resources.GetString("rbPastScan.AccessibleName");
			this.rbPastScan.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbPastScan.Anchor")));
			this.rbPastScan.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbPastScan.Appearance")));
			this.rbPastScan.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbPastScan.BackgroundImage")));
			this.rbPastScan.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbPastScan.CheckAlign")));
			this.rbPastScan.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbPastScan.Dock")));
			this.rbPastScan.Enabled = ((bool)(resources.GetObject("rbPastScan.Enabled")));
			this.rbPastScan.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbPastScan.FlatStyle")));
			this.rbPastScan.Font = ((System.Drawing.Font)(resources.GetObject("rbPastScan.Font")));
			this.rbPastScan.Image = ((System.Drawing.Image)(resources.GetObject("rbPastScan.Image")));
			this.rbPastScan.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbPastScan.ImageAlign")));
			this.rbPastScan.ImageIndex = ((int)(resources.GetObject("rbPastScan.ImageIndex")));
			this.rbPastScan.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbPastScan.ImeMode")));
			this.rbPastScan.Location = ((System.Drawing.Point)(resources.GetObject("rbPastScan.Location")));
			this.rbPastScan.Name = "rbPastScan";
			this.rbPastScan.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbPastScan.RightToLeft")));
			this.rbPastScan.Size = ((System.Drawing.Size)(resources.GetObject("rbPastScan.Size")));
			this.rbPastScan.TabIndex = ((int)(resources.GetObject("rbPastScan.TabIndex")));
			this.rbPastScan.Text = resources.GetString("rbPastScan.Text");
			this.rbPastScan.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbPastScan.TextAlign")));
			this.rbPastScan.Visible = ((bool)(resources.GetObject("rbPastScan.Visible")));
			// 
			// lblTimeRange
			// 
			this.lblTimeRange.AccessibleDescription = resources.GetString("lblTimeRange.AccessibleDescription");
			this.lblTimeRange.AccessibleName = resources.GetString("lblTimeRange.AccessibleName");
			this.lblTimeRange.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTimeRange.Anchor")));
			this.lblTimeRange.AutoSize = ((bool)(resources.GetObject("lblTimeRange.AutoSize")));
			this.lblTimeRange.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTimeRange.Dock")));
			this.lblTimeRange.Enabled = ((bool)(resources.GetObject("lblTimeRange.Enabled")));
			this.lblTimeRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblTimeRange.Font = ((System.Drawing.Font)(resources.GetObject("lblTimeRange.Font")));
			this.lblTimeRange.Image = ((System.Drawing.Image)(resources.GetObject("lblTimeRange.Image")));
			this.lblTimeRange.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTimeRange.ImageAlign")));
			this.lblTimeRange.ImageIndex = ((int)(resources.GetObject("lblTimeRange.ImageIndex")));
			this.lblTimeRange.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTimeRange.ImeMode")));
			this.lblTimeRange.Location = ((System.Drawing.Point)(resources.GetObject("lblTimeRange.Location")));
			this.lblTimeRange.Name = "lblTimeRange";
			this.lblTimeRange.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTimeRange.RightToLeft")));
			this.lblTimeRange.Size = ((System.Drawing.Size)(resources.GetObject("lblTimeRange.Size")));
			this.lblTimeRange.TabIndex = ((int)(resources.GetObject("lblTimeRange.TabIndex")));
			this.lblTimeRange.Text = resources.GetString("lblTimeRange.Text");
			this.lblTimeRange.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTimeRange.TextAlign")));
			this.lblTimeRange.Visible = ((bool)(resources.GetObject("lblTimeRange.Visible")));
			// 
			// rbTimeRange
			// 
			this.rbTimeRange.AccessibleDescription = resources.GetString("rbTimeRange.AccessibleDescription");
			this.rbTimeRange.AccessibleName = resources.GetString("rbTimeRange.AccessibleName");
			this.rbTimeRange.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbTimeRange.Anchor")));
			this.rbTimeRange.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbTimeRange.Appearance")));
			this.rbTimeRange.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbTimeRange.BackgroundImage")));
			this.rbTimeRange.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbTimeRange.CheckAlign")));
			this.rbTimeRange.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbTimeRange.Dock")));
			this.rbTimeRange.Enabled = ((bool)(resources.GetObject("rbTimeRange.Enabled")));
			this.rbTimeRange.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbTimeRange.FlatStyle")));
			this.rbTimeRange.Font = ((System.Drawing.Font)(resources.GetObject("rbTimeRange.Font")));
			this.rbTimeRange.Image = ((System.Drawing.Image)(resources.GetObject("rbTimeRange.Image")));
			this.rbTimeRange.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbTimeRange.ImageAlign")));
			this.rbTimeRange.ImageIndex = ((int)(resources.GetObject("rbTimeRange.ImageIndex")));
			this.rbTimeRange.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbTimeRange.ImeMode")));
			this.rbTimeRange.Location = ((System.Drawing.Point)(resources.GetObject("rbTimeRange.Location")));
			this.rbTimeRange.Name = "rbTimeRange";
			this.rbTimeRange.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbTimeRange.RightToLeft")));
			this.rbTimeRange.Size = ((System.Drawing.Size)(resources.GetObject("rbTimeRange.Size")));
			this.rbTimeRange.TabIndex = ((int)(resources.GetObject("rbTimeRange.TabIndex")));
			this.rbTimeRange.Text = resources.GetString("rbTimeRange.Text");
			this.rbTimeRange.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbTimeRange.TextAlign")));
			this.rbTimeRange.Visible = ((bool)(resources.GetObject("rbTimeRange.Visible")));
			// 
			// SelectScanPage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lblTimeRange);
			this.Controls.Add(this.rbTimeRange);
			this.Controls.Add(this.lblPastScan);
			this.Controls.Add(this.rbPastScan);
			this.Controls.Add(this.lblLastScan);
			this.Controls.Add(this.rbLatestScan);
			this.Controls.Add(this.lblSelect);
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.panelTop);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "SelectScanPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.SelectScanPage_Load);
			this.panelTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region IWizardPage Members

		/// <summary>
		/// Returns 1 on success or on a repeat call, and -1 after logging an exception.
		/// </summary>
		public int InitializePage()
		{
			if (_IsInitialized == true)
				return 1;

			_IsInitialized = true;

			try
			{
				if (multipleScans)
				{
					this.rbLatestScan.Enabled=false;
					this.lblLastScan.Enabled=false;

					if (_Data.Type==WizardType.NewReport || _Data.Type==WizardType.NewScheduleGeneralReport)
					{
						// The block below then sets rbLatestScan.Checked to false, so past scan
						// stays checked for new reports with multiple scans.
						this.rbPastScan.Checked = true;
					}
				}

				// New reports start on LatestScan, or on PastScan when LatestScan is disabled.
				// Edited reports read the saved choice from the filter, and anything else reads it
				// from the schedule settings.
				if (_Data.Type==WizardType.NewReport || _Data.Type==WizardType.NewScheduleGeneralReport)
				{
					// When multipleScans is true this assigns false and leaves past scan from
					// above checked; when it is false, checking latest scan clears the other radio
					// buttons in the same container.
					this.rbLatestScan.Checked = !multipleScans;
				}
				else
				{
					if(_Data.Type==WizardType.EditReport)
					{
						this.LoadData();
					}
					else
					{
						// LoadScheduleData acts only for EditScheduleReport, so any other type
						// reaching this line leaves the buttons unchanged.
						LoadScheduleData();
					}
				}
			}
			catch (Exception exc)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, exc.Message);

				return -1;
			}
			return 1;
		}

		public ResStrings Strings
		{
			get
			{
				return _Strings;
			}

			set
			{
				_Strings = value;
			}
		}

		/// <summary>
		/// Every combination is accepted; the Load handler is what keeps one option checked.
		/// </summary>
		public bool ValidateData()
		{
			return true;
		}

		public Control Page
		{
			get
			{
				return this;
			}
		}

		public WizardData Data
		{
			get
			{
				return _Data;
			}

			set
			{
				_Data = value;
			}
		}

		/// <summary>
		/// The _Data parameter hides the field, so the query and report values come from the
		/// argument. An exception is logged and not rethrown, and properties written before it stay
		/// written.
		/// </summary>
		public void SaveData(Filter filter, WizardData _Data)
		{
			try
			{
                // Mapping: time range gives "0" and "false", past scan gives "4" and "false",
                // latest scan gives "4" and "true".
                string selectedType = "0";
                string cboLastScanValue = False;

                if (this.rbLatestScan.Checked)
                {
                    selectedType = useScanSelection;
                    cboLastScanValue = True;
                }
                else if (this.rbPastScan.Checked)
                {
                    selectedType = useScanSelection;
                }

                // Each SetProperty follows a SelectTab, which picks the tab it writes to, so the
                // order of these calls matters.
                filter.SelectTab("tabPeriod");
                filter.SetProperty("selectedType", true, selectedType);

                filter.SelectTab("tabScanSelection");
                filter.SetProperty("useLastScan", true, cboLastScanValue);

                // These three are written while tabScanSelection is still the selected tab.
                filter.SetProperty("queryId", false, _Data.QueryId);
                filter.SetProperty("reportFile", false, _Data.ReportFile);
                filter.SetProperty("reportFileSQL", false, _Data.ReportFileSQL);
            }
			catch (Exception exc)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, exc.Message);
			}
		}

		/// <summary>
		/// Writes the same mapping as SaveData into the schedule settings. MoveToReport first
		/// positions them on ScheduleId, and each SetScheduledWorkingNode picks the node for the
		/// SetProperty that follows it.
		/// </summary>
		public void SaveScheduleData(WizardData _Data)
		{
			try
			{
                string selectedType = "0";
                string cboLastScanValue = False;

                if (this.rbLatestScan.Checked)
                {
                    selectedType = useScanSelection;
                    cboLastScanValue = True;
                }
                else if (this.rbPastScan.Checked)
                {
                    selectedType = useScanSelection;
                }

                _Data.ScheduleSettings.MoveToReport(_Data.ScheduleId);
                _Data.ScheduleSettings.SetScheduledWorkingNode("tabPeriod");
                _Data.ScheduleSettings.SetProperty("selectedType", selectedType);
                _Data.ScheduleSettings.SetScheduledWorkingNode("tabScanSelection");
                _Data.ScheduleSettings.SetProperty("useLastScan", cboLastScanValue);
            }
			catch (Exception exc)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, exc.Message);
			}
		}

		public bool MultipleScans
		{
			get
			{
				return this.multipleScans;
			}
			set
			{
				this.multipleScans=value;
			}
		}

		/// <summary>
		/// Checks the buttons in a fixed order and falls back to LatestScan when none is checked.
		/// </summary>
		public ScanType GetScanType()
		{
			if(this.rbLatestScan.Checked)
				return ScanType.LatestScan;

			if(this.rbPastScan.Checked)
				return ScanType.PastScan;

			if(this.rbTimeRange.Checked)
				return ScanType.TimeRange;

			return ScanType.LatestScan;
		}
		#endregion

		#region Private Methods

		private void SelectScanPage_Load(object sender, System.EventArgs e)
		{
			//Need to make sure if none is selecetd that we default (else you can get yourself into a position
			//where you cannot continue 
			if (rbLatestScan.Checked == false && rbPastScan.Checked == false && rbTimeRange.Checked == false)
			{
				this.rbLatestScan.Checked=true;
			}
		
		}

		private void LoadData()
		{
			try
			{
				// The placeholder is replaced only for EditReport and NewReport. This
				// method is only called for EditReport, so the lookup result is what gets read.
				Filter filter = new Filter(null, null);

				//Locate the relevant filter
				if((_Data.Type == WizardType.EditReport) || (_Data.Type == WizardType.NewReport))
					filter = _Data.FilterFramework.FindFilter(_Data.FilterId);

				// FindFilter's result may be null; in that case no radio button is changed here.
				if(filter != null)
				{
					string selectedTypeValue = "";
					string cboLastScanValue = "";

					//Get the selected type...
					filter.SelectTab("tabPeriod");
					selectedTypeValue = filter.GetProperty("selectedType", true);

					//Get if we use last scan...
					filter.SelectTab("tabScanSelection");	
					cboLastScanValue = filter.GetProperty("useLastScan", true);

					// Example: selectedType "4" with useLastScan "True" gives latest scan; "4"
					// with "false" gives past scan; "0" or any other value gives a time range
					// whatever useLastScan holds.
					if (selectedTypeValue == useScanSelection)
					{
						if (string.Compare(cboLastScanValue, True, true) == 0)
							this.rbLatestScan.Checked=true;
						else
							this.rbPastScan.Checked=true;
					}
					else
						this.rbTimeRange.Checked=true;


				}
			}
			catch (Exception exc)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, exc.Message);
			}
		}

		/// <summary>
		/// Acts only for EditScheduleReport, and only when MoveToReport finds the schedule;
		/// otherwise the radio buttons keep their current state.
		/// </summary>
		private void LoadScheduleData()
		{
			try
			{
				//Locate the relevant filter
				if((_Data.Type == WizardType.EditScheduleReport) && (_Data.ScheduleSettings.MoveToReport(_Data.ScheduleId) == true))
				{
					string selectedTypeValue = "";
					string cboLastScanValue = "";

					//Get the selected type...
					_Data.ScheduleSettings.SetScheduledWorkingNode("tabPeriod");
					selectedTypeValue = _Data.ScheduleSettings.GetProperty("selectedType");

					//Get if we use last scan...
                    _Data.ScheduleSettings.SetScheduledWorkingNode("tabScanSelection");
					cboLastScanValue = _Data.ScheduleSettings.GetProperty("useLastScan");

					// Uses the same decoding as LoadData, so the values SaveScheduleData writes
					// read back to the same radio button.
					if (selectedTypeValue == useScanSelection)
					{
						if (string.Compare(cboLastScanValue, True,true) == 0)
							this.rbLatestScan.Checked=true;
						else
							this.rbPastScan.Checked=true;
					}
					else
						this.rbTimeRange.Checked=true;

				}
			}
			catch (Exception exc)
			{
				LANDETROLog.LogEntry(LANDETROLogType.Error, exc.Message);
			}
		}

		#endregion

	}
}
