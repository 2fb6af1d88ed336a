/*
 * Lets the user pick a report period in one of four modes: a relative choice, a single day, a
 * month of a year, or a date-and-time range. It reads and writes that choice as string properties
 * under "tabPeriod", either in a report filter or in schedule settings. The host sets Data and
 * Strings, then calls InitializePage once to fill defaults and load stored values. It calls
 * ValidateData before SaveData or SaveScheduleData. Every radio button change goes through
 * UpdateDialog, which enables only the inputs of the checked mode.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Principal;
using GfiLogging;

namespace Reporter.CustomReports
{
	/// <summary>
	/// Summary description for DateTimeSelectPage.
	/// </summary>
	internal class DateTimeSelectPage : System.Windows.Forms.UserControl, IWizardPage
	{
		/// <summary>
		/// Codes stored as "selectedType". Load and save use the same values for filters and
		/// schedule settings, and the load switch matches on them directly.
		/// </summary>
		private const string useRelative = "0";
		private const string useDay = "1";
		private const string useMonth = "2";
		private const string useRange = "3";

		private reporterCRMI.ResStrings _Strings;
		private WizardData _Data;
		/// <summary>
		/// Set only after InitializePage finishes without an exception, so later calls return 1
		/// without overwriting what the user edited; a failed call leaves it false and can be
		/// retried.
		/// </summary>
		private bool _IsInitialized = false;
		/// <summary>
		/// Read from the default filter in InitializePage and written to schedule settings in
		/// SaveScheduleData only when it is not blank.
		/// </summary>
		private string alternativeDateField = "";

		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Label lblCheckDescription;
		private System.Windows.Forms.Label lblCheckTitle;
		private System.Windows.Forms.PictureBox pictureTop;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton rbMonth;
		private System.Windows.Forms.RadioButton rbDay;
		private System.Windows.Forms.RadioButton rbRelative;
		private System.Windows.Forms.RadioButton rbDateRange;
		private System.Windows.Forms.ComboBox cbRelative;
		private System.Windows.Forms.DateTimePicker dtDay;
		private System.Windows.Forms.ComboBox cbMonth;
		private System.Windows.Forms.TextBox edYear;
		private System.Windows.Forms.DateTimePicker dtFromDate;
		private System.Windows.Forms.DateTimePicker dtFromTime;
		private System.Windows.Forms.DateTimePicker dtToTime;
		private System.Windows.Forms.DateTimePicker dtToDate;
		private System.Windows.Forms.Label lblYear;
		private System.Windows.Forms.Label lblFrom;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.Label lblDesc;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DateTimeSelectPage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Replaces the texts the designer loaded from resources with strings from ResxManager.
			lblCheckTitle.Text = ResxManager.GetInstance.GetString("DateTimeSelectPage_Title");
			lblCheckDescription.Text = ResxManager.GetInstance.GetString("DateTimeSelectPage_TitleDesc");
			lblDesc.Text = ResxManager.GetInstance.GetString("DateTimeSelectPage_Desc");
			rbDateRange.Text = ResxManager.GetInstance.GetString("DateTimeSelectPage_RadioDateRange");
			rbDay.Text = ResxManager.GetInstance.GetString("DateTimeSelectPage_RadioDay");
			rbMonth.Text = ResxManager.GetInstance.GetString("DateTimeSelectPage_RadioMonth");
			rbRelative.Text = ResxManager.GetInstance.GetString("DateTimeSelectPage_RadioRelative");
			lblYear.Text = ResxManager.GetInstance.GetString("DateTimeSelectPage_LblYear");
			lblFrom.Text = ResxManager.GetInstance.GetString("DateTimeSelectPage_LblFrom");
			lblTo.Text = ResxManager.GetInstance.GetString("DateTimeSelectPage_LblTo");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DateTimeSelectPage));
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblCheckDescription = new System.Windows.Forms.Label();
			this.lblCheckTitle = new System.Windows.Forms.Label();
			this.pictureTop = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lblDesc = new System.Windows.Forms.Label();
			this.rbMonth = new System.Windows.Forms.RadioButton();
			this.rbDay = new System.Windows.Forms.RadioButton();
			this.rbRelative = new System.Windows.Forms.RadioButton();
			this.rbDateRange = new System.Windows.Forms.RadioButton();
			this.cbRelative = new System.Windows.Forms.ComboBox();
			this.dtDay = new System.Windows.Forms.DateTimePicker();
			this.cbMonth = new System.Windows.Forms.ComboBox();
			this.lblYear = new System.Windows.Forms.Label();
			this.edYear = new System.Windows.Forms.TextBox();
			this.lblFrom = new System.Windows.Forms.Label();
			this.dtFromDate = new System.Windows.Forms.DateTimePicker();
			this.dtFromTime = new System.Windows.Forms.DateTimePicker();
			this.dtToTime = new System.Windows.Forms.DateTimePicker();
			this.dtToDate = new System.Windows.Forms.DateTimePicker();
			this.lblTo = new System.Windows.Forms.Label();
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
			// rbMonth
			// 
			this.rbMonth.AccessibleDescription = resources.GetString("rbMonth.AccessibleDescription");
			this.rbMonth.AccessibleName = resources.GetString("rbMonth.AccessibleName");
			this.rbMonth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbMonth.Anchor")));
			this.rbMonth.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbMonth.Appearance")));
			this.rbMonth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbMonth.BackgroundImage")));
			this.rbMonth.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbMonth.CheckAlign")));
			this.rbMonth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbMonth.Dock")));
			this.rbMonth.Enabled = ((bool)(resources.GetObject("rbMonth.Enabled")));
			this.rbMonth.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbMonth.FlatStyle")));
			this.rbMonth.Font = ((System.Drawing.Font)(resources.GetObject("rbMonth.Font")));
			this.rbMonth.Image = ((System.Drawing.Image)(resources.GetObject("rbMonth.Image")));
			this.rbMonth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbMonth.ImageAlign")));
			this.rbMonth.ImageIndex = ((int)(resources.GetObject("rbMonth.ImageIndex")));
			this.rbMonth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbMonth.ImeMode")));
			this.rbMonth.Location = ((System.Drawing.Point)(resources.GetObject("rbMonth.Location")));
			this.rbMonth.Name = "rbMonth";
			this.rbMonth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbMonth.RightToLeft")));
			this.rbMonth.Size = ((System.Drawing.Size)(resources.GetObject("rbMonth.Size")));
			this.rbMonth.TabIndex = ((int)(resources.GetObject("rbMonth.TabIndex")));
			this.rbMonth.Text = resources.GetString("rbMonth.Text");
			this.rbMonth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbMonth.TextAlign")));
			this.rbMonth.Visible = ((bool)(resources.GetObject("rbMonth.Visible")));
			this.rbMonth.CheckedChanged += new System.EventHandler(this.DialogChanged);
			// 
			// rbDay
			// 
			this.rbDay.AccessibleDescription = resources.GetString("rbDay.AccessibleDescription");
			this.rbDay.AccessibleName = resources.GetString("rbDay.AccessibleName");
			this.rbDay.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbDay.Anchor")));
			this.rbDay.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbDay.Appearance")));
			this.rbDay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbDay.BackgroundImage")));
			this.rbDay.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDay.CheckAlign")));
			this.rbDay.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbDay.Dock")));
			this.rbDay.Enabled = ((bool)(resources.GetObject("rbDay.Enabled")));
			this.rbDay.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbDay.FlatStyle")));
			this.rbDay.Font = ((System.Drawing.Font)(resources.GetObject("rbDay.Font")));
			this.rbDay.Image = ((System.Drawing.Image)(resources.GetObject("rbDay.Image")));
			this.rbDay.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDay.ImageAlign")));
			this.rbDay.ImageIndex = ((int)(resources.GetObject("rbDay.ImageIndex")));
			this.rbDay.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbDay.ImeMode")));
			this.rbDay.Location = ((System.Drawing.Point)(resources.GetObject("rbDay.Location")));
			this.rbDay.Name = "rbDay";
			this.rbDay.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbDay.RightToLeft")));
			this.rbDay.Size = ((System.Drawing.Size)(resources.GetObject("rbDay.Size")));
			this.rbDay.TabIndex = ((int)(resources.GetObject("rbDay.TabIndex")));
			this.rbDay.Text = resources.GetString("rbDay.Text");
			this.rbDay.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDay.TextAlign")));
			this.rbDay.Visible = ((bool)(resources.GetObject("rbDay.Visible")));
			this.rbDay.CheckedChanged += new System.EventHandler(this.DialogChanged);
			// 
			// rbRelative
			// 
			this.rbRelative.AccessibleDescription = resources.GetString("rbRelative.AccessibleDescription");
			this.rbRelative.AccessibleName = resources.GetString("rbRelative.AccessibleName");
			this.rbRelative.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbRelative.Anchor")));
			this.rbRelative.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbRelative.Appearance")));
			this.rbRelative.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbRelative.BackgroundImage")));
			this.rbRelative.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbRelative.CheckAlign")));
			this.rbRelative.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbRelative.Dock")));
			this.rbRelative.Enabled = ((bool)(resources.GetObject("rbRelative.Enabled")));
			this.rbRelative.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbRelative.FlatStyle")));
			this.rbRelative.Font = ((System.Drawing.Font)(resources.GetObject("rbRelative.Font")));
			this.rbRelative.Image = ((System.Drawing.Image)(resources.GetObject("rbRelative.Image")));
			this.rbRelative.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbRelative.ImageAlign")));
			this.rbRelative.ImageIndex = ((int)(resources.GetObject("rbRelative.ImageIndex")));
			this.rbRelative.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbRelative.ImeMode")));
			this.rbRelative.Location = ((System.Drawing.Point)(resources.GetObject("rbRelative.Location")));
			this.rbRelative.Name = "rbRelative";
			this.rbRelative.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbRelative.RightToLeft")));
			this.rbRelative.Size = ((System.Drawing.Size)(resources.GetObject("rbRelative.Size")));
			this.rbRelative.TabIndex = ((int)(resources.GetObject("rbRelative.TabIndex")));
			this.rbRelative.Text = resources.GetString("rbRelative.Text");
			this.rbRelative.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbRelative.TextAlign")));
			this.rbRelative.Visible = ((bool)(resources.GetObject("rbRelative.Visible")));
			this.rbRelative.CheckedChanged += new System.EventHandler(this.DialogChanged);
			// 
			// rbDateRange
			// 
			this.rbDateRange.AccessibleDescription = resources.GetString("rbDateRange.AccessibleDescription");
			this.rbDateRange.AccessibleName = resources.GetString("rbDateRange.AccessibleName");
			this.rbDateRange.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbDateRange.Anchor")));
			this.rbDateRange.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbDateRange.Appearance")));
			this.rbDateRange.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbDateRange.BackgroundImage")));
			this.rbDateRange.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDateRange.CheckAlign")));
			this.rbDateRange.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbDateRange.Dock")));
			this.rbDateRange.Enabled = ((bool)(resources.GetObject("rbDateRange.Enabled")));
			this.rbDateRange.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbDateRange.FlatStyle")));
			this.rbDateRange.Font = ((System.Drawing.Font)(resources.GetObject("rbDateRange.Font")));
			this.rbDateRange.Image = ((System.Drawing.Image)(resources.GetObject("rbDateRange.Image")));
			this.rbDateRange.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDateRange.ImageAlign")));
			this.rbDateRange.ImageIndex = ((int)(resources.GetObject("rbDateRange.ImageIndex")));
			this.rbDateRange.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbDateRange.ImeMode")));
			this.rbDateRange.Location = ((System.Drawing.Point)(resources.GetObject("rbDateRange.Location")));
			this.rbDateRange.Name = "rbDateRange";
			this.rbDateRange.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbDateRange.RightToLeft")));
			this.rbDateRange.Size = ((System.Drawing.Size)(resources.GetObject("rbDateRange.Size")));
			this.rbDateRange.TabIndex = ((int)(resources.GetObject("rbDateRange.TabIndex")));
			this.rbDateRange.Text = resources.GetString("rbDateRange.Text");
			this.rbDateRange.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDateRange.TextAlign")));
			this.rbDateRange.Visible = ((bool)(resources.GetObject("rbDateRange.Visible")));
			this.rbDateRange.CheckedChanged += new System.EventHandler(this.DialogChanged);
			// 
			// cbRelative
			// 
			this.cbRelative.AccessibleDescription = resources.GetString("cbRelative.AccessibleDescription");
			this.cbRelative.AccessibleName = resources.GetString("cbRelative.AccessibleName");
			this.cbRelative.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbRelative.Anchor")));
			this.cbRelative.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbRelative.BackgroundImage")));
			this.cbRelative.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbRelative.Dock")));
			this.cbRelative.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRelative.Enabled = ((bool)(resources.GetObject("cbRelative.Enabled")));
			this.cbRelative.Font = ((System.Drawing.Font)(resources.GetObject("cbRelative.Font")));
			this.cbRelative.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbRelative.ImeMode")));
			this.cbRelative.IntegralHeight = ((bool)(resources.GetObject("cbRelative.IntegralHeight")));
			this.cbRelative.ItemHeight = ((int)(resources.GetObject("cbRelative.ItemHeight")));
			this.cbRelative.Items.AddRange(new object[] {
															resources.GetString("cbRelative.Items"),
															resources.GetString("cbRelative.Items1"),
															resources.GetString("cbRelative.Items2"),
															resources.GetString("cbRelative.Items3"),
															resources.GetString("cbRelative.Items4")});
			this.cbRelative.Location = ((System.Drawing.Point)(resources.GetObject("cbRelative.Location")));
			this.cbRelative.MaxDropDownItems = ((int)(resources.GetObject("cbRelative.MaxDropDownItems")));
			this.cbRelative.MaxLength = ((int)(resources.GetObject("cbRelative.MaxLength")));
			this.cbRelative.Name = "cbRelative";
			this.cbRelative.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbRelative.RightToLeft")));
			this.cbRelative.Size = ((System.Drawing.Size)(resources.GetObject("cbRelative.Size")));
			this.cbRelative.TabIndex = ((int)(resources.GetObject("cbRelative.TabIndex")));
			this.cbRelative.Text = resources.GetString("cbRelative.Text");
			this.cbRelative.Visible = ((bool)(resources.GetObject("cbRelative.Visible")));
			// 
			// dtDay
			// 
			this.dtDay.AccessibleDescription = resources.GetString("dtDay.AccessibleDescription");
			this.dtDay.AccessibleName = resources.GetString("dtDay.AccessibleName");
			this.dtDay.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dtDay.Anchor")));
			this.dtDay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dtDay.BackgroundImage")));
			this.dtDay.CalendarFont = ((System.Drawing.Font)(resources.GetObject("dtDay.CalendarFont")));
			this.dtDay.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dtDay.Dock")));
			this.dtDay.DropDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("dtDay.DropDownAlign")));
			this.dtDay.Enabled = ((bool)(resources.GetObject("dtDay.Enabled")));
			this.dtDay.Font = ((System.Drawing.Font)(resources.GetObject("dtDay.Font")));
			this.dtDay.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dtDay.ImeMode")));
			this.dtDay.Location = ((System.Drawing.Point)(resources.GetObject("dtDay.Location")));
			this.dtDay.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.dtDay.Name = "dtDay";
			this.dtDay.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dtDay.RightToLeft")));
			this.dtDay.Size = ((System.Drawing.Size)(resources.GetObject("dtDay.Size")));
			this.dtDay.TabIndex = ((int)(resources.GetObject("dtDay.TabIndex")));
			this.dtDay.Visible = ((bool)(resources.GetObject("dtDay.Visible")));
			// 
			// cbMonth
			// 
			this.cbMonth.AccessibleDescription = resources.GetString("cbMonth.AccessibleDescription");
			this.cbMonth.AccessibleName = resources.GetString("cbMonth.AccessibleName");
			this.cbMonth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbMonth.Anchor")));
			this.cbMonth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbMonth.BackgroundImage")));
			this.cbMonth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbMonth.Dock")));
			this.cbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMonth.Enabled = ((bool)(resources.GetObject("cbMonth.Enabled")));
			this.cbMonth.Font = ((System.Drawing.Font)(resources.GetObject("cbMonth.Font")));
			this.cbMonth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbMonth.ImeMode")));
			this.cbMonth.IntegralHeight = ((bool)(resources.GetObject("cbMonth.IntegralHeight")));
			this.cbMonth.ItemHeight = ((int)(resources.GetObject("cbMonth.ItemHeight")));
			this.cbMonth.Location = ((System.Drawing.Point)(resources.GetObject("cbMonth.Location")));
			this.cbMonth.MaxDropDownItems = ((int)(resources.GetObject("cbMonth.MaxDropDownItems")));
			this.cbMonth.MaxLength = ((int)(resources.GetObject("cbMonth.MaxLength")));
			this.cbMonth.Name = "cbMonth";
			this.cbMonth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbMonth.RightToLeft")));
			this.cbMonth.Size = ((System.Drawing.Size)(resources.GetObject("cbMonth.Size")));
			this.cbMonth.TabIndex = ((int)(resources.GetObject("cbMonth.TabIndex")));
			this.cbMonth.Text = resources.GetString("cbMonth.Text");
			this.cbMonth.Visible = ((bool)(resources.GetObject("cbMonth.Visible")));
			// 
			// lblYear
			// 
			this.lblYear.AccessibleDescription = resources.GetString("lblYear.AccessibleDescription");
			this.lblYear.AccessibleName = resources.GetString("lblYear.AccessibleName");
			this.lblYear.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblYear.Anchor")));
			this.lblYear.AutoSize = ((bool)(resources.GetObject("lblYear.AutoSize")));
			this.lblYear.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblYear.Dock")));
			this.lblYear.Enabled = ((bool)(resources.GetObject("lblYear.Enabled")));
			this.lblYear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblYear.Font = ((System.Drawing.Font)(resources.GetObject("lblYear.Font")));
			this.lblYear.Image = ((System.Drawing.Image)(resources.GetObject("lblYear.Image")));
			this.lblYear.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblYear.ImageAlign")));
			this.lblYear.ImageIndex = ((int)(resources.GetObject("lblYear.ImageIndex")));
			this.lblYear.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblYear.ImeMode")));
			this.lblYear.Location = ((System.Drawing.Point)(resources.GetObject("lblYear.Location")));
			this.lblYear.Name = "lblYear";
			this.lblYear.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblYear.RightToLeft")));
			this.lblYear.Size = ((System.Drawing.Size)(resources.GetObject("lblYear.Size")));
			this.lblYear.TabIndex = ((int)(resources.GetObject("lblYear.TabIndex")));
			this.lblYear.Text = resources.GetString("lblYear.Text");
			this.lblYear.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblYear.TextAlign")));
			this.lblYear.Visible = ((bool)(resources.GetObject("lblYear.Visible")));
			// 
			// edYear
			// 
			this.edYear.AccessibleDescription = resources.GetString("edYear.AccessibleDescription");
			this.edYear.AccessibleName = resources.GetString("edYear.AccessibleName");
			this.edYear.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edYear.Anchor")));
			this.edYear.AutoSize = ((bool)(resources.GetObject("edYear.AutoSize")));
			this.edYear.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edYear.BackgroundImage")));
			this.edYear.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edYear.Dock")));
			this.edYear.Enabled = ((bool)(resources.GetObject("edYear.Enabled")));
			this.edYear.Font = ((System.Drawing.Font)(resources.GetObject("edYear.Font")));
			this.edYear.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edYear.ImeMode")));
			this.edYear.Location = ((System.Drawing.Point)(resources.GetObject("edYear.Location")));
			this.edYear.MaxLength = ((int)(resources.GetObject("edYear.MaxLength")));
			this.edYear.Multiline = ((bool)(resources.GetObject("edYear.Multiline")));
			this.edYear.Name = "edYear";
			this.edYear.PasswordChar = ((char)(resources.GetObject("edYear.PasswordChar")));
			this.edYear.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edYear.RightToLeft")));
			this.edYear.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edYear.ScrollBars")));
			this.edYear.Size = ((System.Drawing.Size)(resources.GetObject("edYear.Size")));
			this.edYear.TabIndex = ((int)(resources.GetObject("edYear.TabIndex")));
			this.edYear.Text = resources.GetString("edYear.Text");
			this.edYear.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edYear.TextAlign")));
			this.edYear.Visible = ((bool)(resources.GetObject("edYear.Visible")));
			this.edYear.WordWrap = ((bool)(resources.GetObject("edYear.WordWrap")));
			// 
			// lblFrom
			// 
			this.lblFrom.AccessibleDescription = resources.GetString("lblFrom.AccessibleDescription");
			this.lblFrom.AccessibleName = resources.GetString("lblFrom.AccessibleName");
			this.lblFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblFrom.Anchor")));
			this.lblFrom.AutoSize = ((bool)(resources.GetObject("lblFrom.AutoSize")));
			this.lblFrom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblFrom.Dock")));
			this.lblFrom.Enabled = ((bool)(resources.GetObject("lblFrom.Enabled")));
			this.lblFrom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblFrom.Font = ((System.Drawing.Font)(resources.GetObject("lblFrom.Font")));
			this.lblFrom.Image = ((System.Drawing.Image)(resources.GetObject("lblFrom.Image")));
			this.lblFrom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFrom.ImageAlign")));
			this.lblFrom.ImageIndex = ((int)(resources.GetObject("lblFrom.ImageIndex")));
			this.lblFrom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblFrom.ImeMode")));
			this.lblFrom.Location = ((System.Drawing.Point)(resources.GetObject("lblFrom.Location")));
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFrom.RightToLeft")));
			this.lblFrom.Size = ((System.Drawing.Size)(resources.GetObject("lblFrom.Size")));
			this.lblFrom.TabIndex = ((int)(resources.GetObject("lblFrom.TabIndex")));
			this.lblFrom.Text = resources.GetString("lblFrom.Text");
			this.lblFrom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFrom.TextAlign")));
			this.lblFrom.Visible = ((bool)(resources.GetObject("lblFrom.Visible")));
			// 
			// dtFromDate
			// 
			this.dtFromDate.AccessibleDescription = resources.GetString("dtFromDate.AccessibleDescription");
			this.dtFromDate.AccessibleName = resources.GetString("dtFromDate.AccessibleName");
			this.dtFromDate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dtFromDate.Anchor")));
			this.dtFromDate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dtFromDate.BackgroundImage")));
			this.dtFromDate.CalendarFont = ((System.Drawing.Font)(resources.GetObject("dtFromDate.CalendarFont")));
			this.dtFromDate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dtFromDate.Dock")));
			this.dtFromDate.DropDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("dtFromDate.DropDownAlign")));
			this.dtFromDate.Enabled = ((bool)(resources.GetObject("dtFromDate.Enabled")));
			this.dtFromDate.Font = ((System.Drawing.Font)(resources.GetObject("dtFromDate.Font")));
			this.dtFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtFromDate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dtFromDate.ImeMode")));
			this.dtFromDate.Location = ((System.Drawing.Point)(resources.GetObject("dtFromDate.Location")));
			this.dtFromDate.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
			this.dtFromDate.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.dtFromDate.Name = "dtFromDate";
			this.dtFromDate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dtFromDate.RightToLeft")));
			this.dtFromDate.Size = ((System.Drawing.Size)(resources.GetObject("dtFromDate.Size")));
			this.dtFromDate.TabIndex = ((int)(resources.GetObject("dtFromDate.TabIndex")));
			this.dtFromDate.Visible = ((bool)(resources.GetObject("dtFromDate.Visible")));
			// 
			// dtFromTime
			// 
			this.dtFromTime.AccessibleDescription = resources.GetString("dtFromTime.AccessibleDescription");
			this.dtFromTime.AccessibleName = resources.GetString("dtFromTime.AccessibleName");
			this.dtFromTime.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dtFromTime.Anchor")));
			this.dtFromTime.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dtFromTime.BackgroundImage")));
			this.dtFromTime.CalendarFont = ((System.Drawing.Font)(resources.GetObject("dtFromTime.CalendarFont")));
			this.dtFromTime.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dtFromTime.Dock")));
			this.dtFromTime.DropDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("dtFromTime.DropDownAlign")));
			this.dtFromTime.Enabled = ((bool)(resources.GetObject("dtFromTime.Enabled")));
			this.dtFromTime.Font = ((System.Drawing.Font)(resources.GetObject("dtFromTime.Font")));
			this.dtFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtFromTime.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dtFromTime.ImeMode")));
			this.dtFromTime.Location = ((System.Drawing.Point)(resources.GetObject("dtFromTime.Location")));
			this.dtFromTime.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.dtFromTime.Name = "dtFromTime";
			this.dtFromTime.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dtFromTime.RightToLeft")));
			this.dtFromTime.ShowUpDown = true;
			this.dtFromTime.Size = ((System.Drawing.Size)(resources.GetObject("dtFromTime.Size")));
			this.dtFromTime.TabIndex = ((int)(resources.GetObject("dtFromTime.TabIndex")));
			this.dtFromTime.Visible = ((bool)(resources.GetObject("dtFromTime.Visible")));
			// 
			// dtToTime
			// 
			this.dtToTime.AccessibleDescription = resources.GetString("dtToTime.AccessibleDescription");
			this.dtToTime.AccessibleName = resources.GetString("dtToTime.AccessibleName");
			this.dtToTime.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dtToTime.Anchor")));
			this.dtToTime.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dtToTime.BackgroundImage")));
			this.dtToTime.CalendarFont = ((System.Drawing.Font)(resources.GetObject("dtToTime.CalendarFont")));
			this.dtToTime.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dtToTime.Dock")));
			this.dtToTime.DropDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("dtToTime.DropDownAlign")));
			this.dtToTime.Enabled = ((bool)(resources.GetObject("dtToTime.Enabled")));
			this.dtToTime.Font = ((System.Drawing.Font)(resources.GetObject("dtToTime.Font")));
			this.dtToTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtToTime.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dtToTime.ImeMode")));
			this.dtToTime.Location = ((System.Drawing.Point)(resources.GetObject("dtToTime.Location")));
			this.dtToTime.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.dtToTime.Name = "dtToTime";
			this.dtToTime.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dtToTime.RightToLeft")));
			this.dtToTime.ShowUpDown = true;
			this.dtToTime.Size = ((System.Drawing.Size)(resources.GetObject("dtToTime.Size")));
			this.dtToTime.TabIndex = ((int)(resources.GetObject("dtToTime.TabIndex")));
			this.dtToTime.Visible = ((bool)(resources.GetObject("dtToTime.Visible")));
			// 
			// dtToDate
			// 
			this.dtToDate.AccessibleDescription = resources.GetString("dtToDate.AccessibleDescription");
			this.dtToDate.AccessibleName = resources.GetString("dtToDate.AccessibleName");
			this.dtToDate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dtToDate.Anchor")));
			this.dtToDate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dtToDate.BackgroundImage")));
			this.dtToDate.CalendarFont = ((System.Drawing.Font)(resources.GetObject("dtToDate.CalendarFont")));
			this.dtToDate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dtToDate.Dock")));
			this.dtToDate.DropDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("dtToDate.DropDownAlign")));
			this.dtToDate.Enabled = ((bool)(resources.GetObject("dtToDate.Enabled")));
			this.dtToDate.Font = ((System.Drawing.Font)(resources.GetObject("dtToDate.Font")));
			this.dtToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtToDate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dtToDate.ImeMode")));
			this.dtToDate.Location = ((System.Drawing.Point)(resources.GetObject("dtToDate.Location")));
			this.dtToDate.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
			this.dtToDate.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.dtToDate.Name = "dtToDate";
			this.dtToDate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dtToDate.RightToLeft")));
			this.dtToDate.Size = ((System.Drawing.Size)(resources.GetObject("dtToDate.Size")));
			this.dtToDate.TabIndex = ((int)(resources.GetObject("dtToDate.TabIndex")));
			this.dtToDate.Visible = ((bool)(resources.GetObject("dtToDate.Visible")));
			// 
			// lblTo
			// 
			this.lblTo.AccessibleDescription = resources.GetString("lblTo.AccessibleDescription");
			this.lblTo.AccessibleName = resources.GetString("lblTo.AccessibleName");
			this.lblTo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTo.Anchor")));
			this.lblTo.AutoSize = ((bool)(resources.GetObject("lblTo.AutoSize")));
			this.lblTo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTo.Dock")));
			this.lblTo.Enabled = ((bool)(resources.GetObject("lblTo.Enabled")));
			this.lblTo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblTo.Font = ((System.Drawing.Font)(resources.GetObject("lblTo.Font")));
			this.lblTo.Image = ((System.Drawing.Image)(resources.GetObject("lblTo.Image")));
			this.lblTo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTo.ImageAlign")));
			this.lblTo.ImageIndex = ((int)(resources.GetObject("lblTo.ImageIndex")));
			this.lblTo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTo.ImeMode")));
			this.lblTo.Location = ((System.Drawing.Point)(resources.GetObject("lblTo.Location")));
			this.lblTo.Name = "lblTo";
			this.lblTo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTo.RightToLeft")));
			this.lblTo.Size = ((System.Drawing.Size)(resources.GetObject("lblTo.Size")));
			this.lblTo.TabIndex = ((int)(resources.GetObject("lblTo.TabIndex")));
			this.lblTo.Text = resources.GetString("lblTo.Text");
			this.lblTo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTo.TextAlign")));
			this.lblTo.Visible = ((bool)(resources.GetObject("lblTo.Visible")));
			// 
			// DateTimeSelectPage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.dtToTime);
			this.Controls.Add(this.dtToDate);
			this.Controls.Add(this.lblTo);
			this.Controls.Add(this.dtFromTime);
			this.Controls.Add(this.dtFromDate);
			this.Controls.Add(this.lblFrom);
			this.Controls.Add(this.edYear);
			this.Controls.Add(this.lblYear);
			this.Controls.Add(this.cbMonth);
			this.Controls.Add(this.dtDay);
			this.Controls.Add(this.cbRelative);
			this.Controls.Add(this.rbDateRange);
			this.Controls.Add(this.rbMonth);
			this.Controls.Add(this.rbDay);
			this.Controls.Add(this.rbRelative);
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.panelTop);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "DateTimeSelectPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.DateTimeSelectPage_Load);
			this.panelTop.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region IWizardPage Members

		/// <summary>
		/// Returns 1 on success or when already initialized, and -1 when any step throws. Every
		/// input is first set to today, so modes that have no stored value still show the current
		/// date.
		/// </summary>
		public int InitializePage()
		{
			if (_IsInitialized)
				return 1;

			try
			{
#region Filling the data
				reporterCRMI.Filter filter;
				string aDateField;

				// Must run before cbMonth.SelectedIndex is set, because the month list is empty
				// until then; in March the index becomes 3 - 1 = 2.
				FillMonthsList();

				dtDay.Value = DateTime.Now;
				cbMonth.SelectedIndex = DateTime.Now.Month - 1;
				edYear.Text = DateTime.Now.Year.ToString();

				dtFromDate.Value = DateTime.Now;
				dtFromTime.Value = DateTime.Now;
				dtToDate.Value = DateTime.Now;
				dtToTime.Value = DateTime.Now;

				// retrieving current alternative date field
				filter = _Data.FilterFramework.GetDefaultFilter();
				// With no default filter the field keeps its earlier value, which is "" on first
				// use.
				if (filter != null)
				{
					aDateField = filter.GetProperty("alternativeDateField", false);
					if (aDateField != null)
						alternativeDateField = aDateField;
					else
						alternativeDateField = "";
				}

				// Only the two edit wizard types load stored values; any other type keeps the
				// defaults set above.
				if (_Data.Type == WizardType.EditReport)
				{
					LoadData();
				}
				else if (_Data.Type == WizardType.EditScheduleReport)
				{
					LoadScheduleData();
				}
#endregion
			}
			catch(Exception ex)
			{
				// The exception is only logged; because _IsInitialized stays false, the next call
				// runs the whole setup again.
				GFILog.LogEntry(GFILogType.Informational, ex.Message);
				return -1;
			}

			_IsInitialized = true;
			return 1;
		}
		
		public reporterCRMI.ResStrings Strings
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
		/// Returns false and shows a warning on the first problem found. The year is checked only
		/// while month mode is active, because UpdateDialog enables edYear only then.
		/// </summary>
		public bool ValidateData()
		{
			if (edYear.Enabled) // otherwise the year is not used and can be skipped here
			{
				int year = 0;
				try
				{
					year = Convert.ToInt32(edYear.Text);
				}
				catch
				{
					// Reached for text Convert.ToInt32 cannot parse, such as an empty box or
					// "20x4".
					MessageBox.Show(this,
									_Strings.GetString("IDS_ERROR_INVALID_ERROR"),
									_Strings.GetString("IDS_MsgBox_Title"),
									MessageBoxButtons.OK,
									MessageBoxIcon.Warning);
					// Selects the text and focuses the box so the user can type a new year at
					// once.
					edYear.SelectAll();
					edYear.Focus();
					return false;
				}
				// Bounds match the pickers' MinDate and MaxDate years: "1999" fails, "2000" and
				// "2100" pass.
				if (year < 2000 || year > 2100)
				{
					MessageBox.Show(this,
									_Strings.GetString("IDS_ERROR_INVALID_ERROR"),
									_Strings.GetString("IDS_MsgBox_Title"),
									MessageBoxButtons.OK,
									MessageBoxIcon.Warning);
					edYear.SelectAll();
					edYear.Focus();
					return false;
				}
			}

			// removing milliseconds from dates
			DateTime frDate = new DateTime(dtFromDate.Value.Year, dtFromDate.Value.Month, dtFromDate.Value.Day, dtFromTime.Value.Hour, dtFromTime.Value.Minute, dtFromTime.Value.Second, 0);
			// Each bound takes its date from the date picker and its time from the time picker,
			// with milliseconds zeroed. For example, 5 March plus 14:30:15 gives 5 March
			// 14:30:15.000.
			DateTime toDate = new DateTime(dtToDate.Value.Year, dtToDate.Value.Month, dtToDate.Value.Day, dtToTime.Value.Hour, dtToTime.Value.Minute, dtToTime.Value.Second, 0);

			// Only range mode is checked, and the comparison is strict, so equal start and end
			// pass.
			if (rbDateRange.Checked && frDate > toDate)
			{
				MessageBox.Show(this,
								_Strings.GetString("IDS_ERROR_START_DATE"),
								_Strings.GetString("IDS_MsgBox_Title"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning);
				dtFromDate.Focus();
				return false;
			}

			return true;
		}

		/// <summary>
		/// The host shows this control itself as the wizard page.
		/// </summary>
		public Control Page
		{
			get
			{
				return this;
			}	
		}
		
		public Reporter.CustomReports.WizardData Data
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
		/// Writes only the keys of the checked mode, so keys of other modes stay as they were in
		/// the filter. Dates are written as OLE Automation numbers formatted with en-US, which uses
		/// '.' as the decimal separator: noon on 1 January 2000 becomes "36526.5".
		/// </summary>
		public void SaveData(reporterCRMI.Filter filter, Reporter.CustomReports.WizardData _Data)
		{
			CultureInfo culture = new CultureInfo("en-US", false);
			filter.SelectTab("tabPeriod");

			if (rbRelative.Checked)
			{
				filter.SetProperty("selectedType", true, useRelative);
				// Stores the combo index as text; its meaning depends on the resource list order
				// of cbRelative.
				filter.SetProperty("relativeVal", true, cbRelative.SelectedIndex.ToString());
			}
			else if (rbDay.Checked)
			{
				filter.SetProperty("selectedType", true, useDay);
				filter.SetProperty("dayDate", true, dtDay.Value.ToOADate().ToString(culture));
			}
			else if (rbMonth.Checked)
			{
				filter.SetProperty("selectedType", true, useMonth);
				filter.SetProperty("monthYear", true, edYear.Text);
				// Zero-based month index: January is stored as "0", December as "11".
				filter.SetProperty("monthMonth", true, cbMonth.SelectedIndex.ToString());
			}
			else if (rbDateRange.Checked)
			{
				// it's RangeDate
				filter.SetProperty("selectedType", true, useRange);
				// Same date and time recombination as in ValidateData, so the saved range is the
				// one that was validated.
				DateTime dateFr = new DateTime(dtFromDate.Value.Year, dtFromDate.Value.Month, dtFromDate.Value.Day, dtFromTime.Value.Hour, dtFromTime.Value.Minute, dtFromTime.Value.Second, 0);
				DateTime dateTo = new DateTime(dtToDate.Value.Year, dtToDate.Value.Month, dtToDate.Value.Day, dtToTime.Value.Hour, dtToTime.Value.Minute, dtToTime.Value.Second, 0);
				filter.SetProperty("rangeFirst", true, dateFr.ToOADate().ToString(culture));
				filter.SetProperty("rangeLast", true, dateTo.ToOADate().ToString(culture));
			}
		}
		
		/// <summary>
		/// Writes nothing unless MoveToReport finds the schedule entry for ScheduleId. It uses the
		/// same keys and formats as SaveData, with no tab-specific flag.
		/// </summary>
		public void SaveScheduleData(Reporter.CustomReports.WizardData _Data)
		{
			CultureInfo culture = new CultureInfo("en-US", false);

			if (_Data.ScheduleSettings.MoveToReport(_Data.ScheduleId))
			{
				// Updating the current alternative date field: it could have been changed in the first page of the wizard
				if (alternativeDateField != null && alternativeDateField.Trim().Length > 0)
					_Data.ScheduleSettings.SetProperty("alternativeDateField", alternativeDateField);

				// Selects the "tabPeriod" node so the SetProperty calls below write under it.
				_Data.ScheduleSettings.SetScheduledWorkingNode("tabPeriod");

				if (rbRelative.Checked)
				{
					_Data.ScheduleSettings.SetProperty("selectedType", useRelative);
					_Data.ScheduleSettings.SetProperty("relativeVal", cbRelative.SelectedIndex.ToString());
				}
				else if (rbDay.Checked)
				{
					_Data.ScheduleSettings.SetProperty("selectedType", useDay);
					_Data.ScheduleSettings.SetProperty("dayDate", dtDay.Value.ToOADate().ToString(culture));
				}
				else if (rbMonth.Checked)
				{
					_Data.ScheduleSettings.SetProperty("selectedType", useMonth);
					_Data.ScheduleSettings.SetProperty("monthYear", edYear.Text);
					_Data.ScheduleSettings.SetProperty("monthMonth", cbMonth.SelectedIndex.ToString());
				}
				else if (rbDateRange.Checked)
				{
					_Data.ScheduleSettings.SetProperty("selectedType", useRange);
					DateTime dateFr = new DateTime(dtFromDate.Value.Year, dtFromDate.Value.Month, dtFromDate.Value.Day, dtFromTime.Value.Hour, dtFromTime.Value.Minute, dtFromTime.Value.Second, 0);
					DateTime dateTo = new DateTime(dtToDate.Value.Year, dtToDate.Value.Month, dtToDate.Value.Day, dtToTime.Value.Hour, dtToTime.Value.Minute, dtToTime.Value.Second, 0);
					_Data.ScheduleSettings.SetProperty("rangeFirst", dateFr.ToOADate().ToString(culture));
					_Data.ScheduleSettings.SetProperty("rangeLast", dateTo.ToOADate().ToString(culture));
				}
			}
		}

		#endregion

		#region Methods
		/// <summary>
		/// Sets the initial enabled state before any radio button has been toggled.
		/// </summary>
		private void DateTimeSelectPage_Load(object sender, System.EventArgs e)
		{
			UpdateDialog();
		}

		/// <summary>
		/// Enables only the inputs of the checked mode, and gives both combos a selection when they
		/// have none. When no mode is checked it checks rbRelative. That raises CheckedChanged,
		/// which runs this method again with relative mode active.
		/// </summary>
		private void UpdateDialog()
		{
			cbRelative.Enabled = rbRelative.Checked;
			dtDay.Enabled = rbDay.Checked;
			cbMonth.Enabled = rbMonth.Checked;
			edYear.Enabled = rbMonth.Checked;
			lblYear.Enabled = rbMonth.Checked;
			lblFrom.Enabled = rbDateRange.Checked;
			lblTo.Enabled = rbDateRange.Checked;
			dtFromDate.Enabled = rbDateRange.Checked;
			dtFromTime.Enabled = rbDateRange.Checked;
			dtToDate.Enabled = rbDateRange.Checked;
			dtToTime.Enabled = rbDateRange.Checked;

			if (cbRelative.SelectedIndex == -1)
				cbRelative.SelectedIndex = 0;
			if (cbMonth.SelectedIndex == -1)
				cbMonth.SelectedIndex = 0;

			if (!rbRelative.Checked && !rbDay.Checked && !rbMonth.Checked && !rbDateRange.Checked)
			{
				rbRelative.Checked = true;
			}

		}

		private void DialogChanged(object sender, System.EventArgs e)
		{
			UpdateDialog();
		}

		/// <summary>
		/// Clears the list first, so calling it again does not duplicate entries. Indexes 0 to 11
		/// hold January to December in the current culture's month names.
		/// </summary>
		private void FillMonthsList()
		{
			cbMonth.Items.Clear();
			for (int i = 1; i < 13; ++i)
				cbMonth.Items.Add(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(i));
		}

		/// <summary>
		/// Takes the filter from FilterId for report wizards and from ScheduleId otherwise. Each
		/// mode falls back to index 0 or the current date when a stored value will not parse. An
		/// unknown or empty "selectedType" leaves every control unchanged.
		/// </summary>
		private void LoadData()
		{
			CultureInfo culture = new CultureInfo("en-US", false);
			reporterCRMI.Filter filter = new reporterCRMI.Filter(null, null);

			if (_Data.Type == WizardType.EditReport || _Data.Type == WizardType.NewReport)
			{
				filter = _Data.FilterFramework.FindFilter(_Data.FilterId);
			}
			else
			{
				filter = _Data.FilterFramework.FindFilter(_Data.ScheduleId);
			}

			if (filter != null)
			{					
				string chosenType = "";
				
				filter.SelectTab("tabPeriod");
				chosenType = filter.GetProperty("selectedType", true);

				switch (chosenType)
				{
					case useRelative:					
						rbRelative.Checked = true;
						try
						{
							cbRelative.SelectedIndex = Convert.ToInt32(filter.GetProperty("relativeVal", true));
						}
						catch
						{
							cbRelative.SelectedIndex = 0;
						}
						break;

					case useDay:						
						rbDay.Checked = true;
						try
						{
							dtDay.Value = DateTime.FromOADate(Convert.ToDouble(filter.GetProperty("dayDate", true), culture));
						}
						catch
						{
							dtDay.Value = DateTime.Now;
						}
						break;	

					case useMonth:
						rbMonth.Checked = true;
						// The year text is copied as stored, without parsing; ValidateData rejects
						// bad values later.
						edYear.Text = filter.GetProperty("monthYear", true);
						try
						{
							cbMonth.SelectedIndex  = Convert.ToInt32(filter.GetProperty("monthMonth", true));
						}
						catch
						{
							cbMonth.SelectedIndex = 0;
						}
						break;

					case useRange:
						rbDateRange.Checked = true;
						try
						{
							culture.NumberFormat.NumberDecimalSeparator = ".";
							// Parsing expects '.' as the decimal separator, matching the en-US
							// text that SaveData writes.
							DateTime start = DateTime.FromOADate(Convert.ToDouble(filter.GetProperty("rangeFirst", true), culture));
							DateTime end = DateTime.FromOADate(Convert.ToDouble(filter.GetProperty("rangeLast", true), culture));
							// One value feeds both the date picker and the time picker, because
							// each picker shows only its own part. A value before the pickers'
							// MinDate throws, and the catch then sets all four pickers to the
							// current time.
							dtFromDate.Value = start;
							dtFromTime.Value = start;
							dtToDate.Value = end;
							dtToTime.Value = end;
						}
						catch
						{
							dtFromDate.Value = DateTime.Now;
							dtFromTime.Value = DateTime.Now;
							dtToDate.Value = DateTime.Now;
							dtToTime.Value = DateTime.Now;
						}
						break;

					default:
						break;
				}
			}			
		}
		/// <summary>
		/// Mirrors LoadData but reads from schedule settings. If MoveToReport fails, nothing is
		/// loaded and the defaults from InitializePage remain.
		/// </summary>
		private void LoadScheduleData()
		{
			CultureInfo culture = new CultureInfo("en-US", false);

			if (_Data.ScheduleSettings.MoveToReport(_Data.ScheduleId))
			{					
				string chosenType = "";
				
				_Data.ScheduleSettings.SetScheduledWorkingNode("tabPeriod");
				chosenType = _Data.ScheduleSettings.GetProperty("selectedType");

				switch (chosenType)
				{
					case useRelative:					
						rbRelative.Checked = true;
						try
						{
							cbRelative.SelectedIndex = Convert.ToInt32(_Data.ScheduleSettings.GetProperty("relativeVal"));
						}
						catch
						{
							cbRelative.SelectedIndex = 0;
						}
						break;

					case useDay:						
						rbDay.Checked = true;
						try
						{
							dtDay.Value = DateTime.FromOADate(Convert.ToDouble(_Data.ScheduleSettings.GetProperty("dayDate"), culture));
						}
						catch
						{
							dtDay.Value = DateTime.Now;
						}
						break;	

					case useMonth:
						rbMonth.Checked = true;
						// Stored as text and not checked here; ValidateData checks the year before
						// saving.
						edYear.Text = _Data.ScheduleSettings.GetProperty("monthYear");
						try
						{
							cbMonth.SelectedIndex  = Convert.ToInt32(_Data.ScheduleSettings.GetProperty("monthMonth"));
						}
						catch
						{
							cbMonth.SelectedIndex = 0;
						}
						break;

					case useRange:
						rbDateRange.Checked = true;
						try
						{
							culture.NumberFormat.NumberDecimalSeparator = ".";
							DateTime start = DateTime.FromOADate(Convert.ToDouble(_Data.ScheduleSettings.GetProperty("rangeFirst"), culture));
							DateTime end = DateTime.FromOADate(Convert.ToDouble(_Data.ScheduleSettings.GetProperty("rangeLast"), culture));
							dtFromDate.Value = start;
							dtFromTime.Value = start;
							dtToDate.Value = end;
							dtToTime.Value = end;
						}
						catch
						{
							dtFromDate.Value = DateTime.Now;
							dtFromTime.Value = DateTime.Now;
							dtToDate.Value = DateTime.Now;
							dtToTime.Value = DateTime.Now;
						}
						break;

					default:
						break;
				}
			}			
		}

		#endregion
	}
}
