/*
 * Lets the user schedule a report either once, at a date and time, or repeatedly, at an interval
 * from a start date and time, and stores that choice in the wizard's ScheduleSettings.
 * InitializePage fills the controls, either from the saved schedule record when editing or with
 * times ten minutes ahead for a new schedule, and then calls UpdateDialog to enable only the
 * controls of the chosen mode. ValidateData checks the interval against its unit and asks the user
 * to confirm a start time in the past. SaveScheduleData writes the mode, interval and start back
 * to the same record. Data must be set before InitializePage or SaveScheduleData runs, and Strings
 * must be set before ValidateData runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using reporterCRMI;
using LandetroLogging;

namespace Reporter.CustomReports
{
    /// <summary>
    /// The wizard supplies its state through the Data and Strings properties; SaveScheduleData is
    /// public but sits outside the interface region.
    /// </summary>
    internal class ScheduledTimePage : System.Windows.Forms.UserControl, Reporter.CustomReports.IWizardPage
    {
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label lblCheckDescription;
        private System.Windows.Forms.Label lblCheckTitle;
        private System.Windows.Forms.PictureBox pictureTop;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.RadioButton rbGenerateOnce;
        private System.Windows.Forms.RadioButton rbGenerateEvery;
        private System.Windows.Forms.DateTimePicker dtData;
        private System.Windows.Forms.DateTimePicker dtTime;
        private System.Windows.Forms.DateTimePicker dtStartTime;
        private System.Windows.Forms.DateTimePicker dtStartDate;
        private System.Windows.Forms.TextBox edInterval;
        private System.Windows.Forms.ComboBox cbIntervalUnit;
        private System.Windows.Forms.Label lblDateTime;
        private System.Windows.Forms.Label lblStartDateTime;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.Label lblDesc;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Makes InitializePage load the controls only once; later calls return 1 at once, so edits
        /// the user made before leaving the page are kept.
        /// </summary>
        private bool _IsInitialized = false;
        /// <summary>
        /// Supplies the message box texts in ValidateData.
        /// </summary>
        private reporterCRMI.ResStrings _Strings;
        /// <summary>
        /// Shared wizard state: Type picks new or edit mode, and ScheduleSettings and ScheduleId
        /// locate the schedule record this page reads and writes.
        /// </summary>
        private Reporter.CustomReports.WizardData _Data;

        public ScheduledTimePage()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Runs after InitializeComponent because the labels are created there, and these texts
            // replace the captions loaded from the form's resource file.
            lblCheckTitle.Text = ResxManager.GetInstance.GetString("ScheduledTimePage_Title");
            lblCheckDescription.Text = ResxManager.GetInstance.GetString("ScheduledTimePage_TitleDesc");
            lblDesc.Text = ResxManager.GetInstance.GetString("ScheduledTimePage_Desc");
            rbGenerateOnce.Text = ResxManager.GetInstance.GetString("ScheduledTimePage_RadioGenerateOnce");
            rbGenerateEvery.Text = ResxManager.GetInstance.GetString("ScheduledTimePage_RadioGenerateEvery");
            lblDateTime.Text = ResxManager.GetInstance.GetString("ScheduledTimePage_LblDateTime");
            lblInterval.Text = ResxManager.GetInstance.GetString("ScheduledTimePage_LblInterval");
            lblStartDateTime.Text = ResxManager.GetInstance.GetString("ScheduledTimePage_LblStartDate");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The imageList was created with this.components as its container, so disposing
            // components also releases the image list.
            if( disposing )
            {
                if( this.components != null )
                    this.components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScheduledTimePage));
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblCheckDescription = new System.Windows.Forms.Label();
            this.lblCheckTitle = new System.Windows.Forms.Label();
            this.pictureTop = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDesc = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.rbGenerateOnce = new System.Windows.Forms.RadioButton();
            this.lblDateTime = new System.Windows.Forms.Label();
            this.dtData = new System.Windows.Forms.DateTimePicker();
            this.dtTime = new System.Windows.Forms.DateTimePicker();
            this.dtStartTime = new System.Windows.Forms.DateTimePicker();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.lblStartDateTime = new System.Windows.Forms.Label();
            this.rbGenerateEvery = new System.Windows.Forms.RadioButton();
            this.lblInterval = new System.Windows.Forms.Label();
            this.edInterval = new System.Windows.Forms.TextBox();
            this.cbIntervalUnit = new System.Windows.Forms.ComboBox();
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
            // imageList
            // 
            this.imageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList.ImageSize")));
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // rbGenerateOnce
            // 
            this.rbGenerateOnce.AccessibleDescription = resources.GetString("rbGenerateOnce.AccessibleDescription");
            this.rbGenerateOnce.AccessibleName = resources.GetString("rbGenerateOnce.AccessibleName");
            this.rbGenerateOnce.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbGenerateOnce.Anchor")));
            this.rbGenerateOnce.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbGenerateOnce.Appearance")));
            this.rbGenerateOnce.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbGenerateOnce.BackgroundImage")));
            this.rbGenerateOnce.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbGenerateOnce.CheckAlign")));
            this.rbGenerateOnce.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbGenerateOnce.Dock")));
            this.rbGenerateOnce.Enabled = ((bool)(resources.GetObject("rbGenerateOnce.Enabled")));
            this.rbGenerateOnce.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbGenerateOnce.FlatStyle")));
            this.rbGenerateOnce.Font = ((System.Drawing.Font)(resources.GetObject("rbGenerateOnce.Font")));
            this.rbGenerateOnce.Image = ((System.Drawing.Image)(resources.GetObject("rbGenerateOnce.Image")));
            this.rbGenerateOnce.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbGenerateOnce.ImageAlign")));
            this.rbGenerateOnce.ImageIndex = ((int)(resources.GetObject("rbGenerateOnce.ImageIndex")));
            this.rbGenerateOnce.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbGenerateOnce.ImeMode")));
            this.rbGenerateOnce.Location = ((System.Drawing.Point)(resources.GetObject("rbGenerateOnce.Location")));
            this.rbGenerateOnce.Name = "rbGenerateOnce";
            this.rbGenerateOnce.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbGenerateOnce.RightToLeft")));
            this.rbGenerateOnce.Size = ((System.Drawing.Size)(resources.GetObject("rbGenerateOnce.Size")));
            this.rbGenerateOnce.TabIndex = ((int)(resources.GetObject("rbGenerateOnce.TabIndex")));
            this.rbGenerateOnce.Text = resources.GetString("rbGenerateOnce.Text");
            this.rbGenerateOnce.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbGenerateOnce.TextAlign")));
            this.rbGenerateOnce.Visible = ((bool)(resources.GetObject("rbGenerateOnce.Visible")));
            this.rbGenerateOnce.CheckedChanged += new System.EventHandler(this.rbGenerateOnce_CheckedChanged);
            // 
            // lblDateTime
            // 
            this.lblDateTime.AccessibleDescription = resources.GetString("lblDateTime.AccessibleDescription");
            this.lblDateTime.AccessibleName = resources.GetString("lblDateTime.AccessibleName");
            this.lblDateTime.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDateTime.Anchor")));
            this.lblDateTime.AutoSize = ((bool)(resources.GetObject("lblDateTime.AutoSize")));
            this.lblDateTime.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDateTime.Dock")));
            this.lblDateTime.Enabled = ((bool)(resources.GetObject("lblDateTime.Enabled")));
            this.lblDateTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDateTime.Font = ((System.Drawing.Font)(resources.GetObject("lblDateTime.Font")));
            this.lblDateTime.Image = ((System.Drawing.Image)(resources.GetObject("lblDateTime.Image")));
            this.lblDateTime.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDateTime.ImageAlign")));
            this.lblDateTime.ImageIndex = ((int)(resources.GetObject("lblDateTime.ImageIndex")));
            this.lblDateTime.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDateTime.ImeMode")));
            this.lblDateTime.Location = ((System.Drawing.Point)(resources.GetObject("lblDateTime.Location")));
            this.lblDateTime.Name = "lblDateTime";
            this.lblDateTime.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDateTime.RightToLeft")));
            this.lblDateTime.Size = ((System.Drawing.Size)(resources.GetObject("lblDateTime.Size")));
            this.lblDateTime.TabIndex = ((int)(resources.GetObject("lblDateTime.TabIndex")));
            this.lblDateTime.Text = resources.GetString("lblDateTime.Text");
            this.lblDateTime.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDateTime.TextAlign")));
            this.lblDateTime.Visible = ((bool)(resources.GetObject("lblDateTime.Visible")));
            // 
            // dtData
            // 
            this.dtData.AccessibleDescription = resources.GetString("dtData.AccessibleDescription");
            this.dtData.AccessibleName = resources.GetString("dtData.AccessibleName");
            this.dtData.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dtData.Anchor")));
            this.dtData.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dtData.BackgroundImage")));
            this.dtData.CalendarFont = ((System.Drawing.Font)(resources.GetObject("dtData.CalendarFont")));
            this.dtData.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dtData.Dock")));
            this.dtData.DropDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("dtData.DropDownAlign")));
            this.dtData.Enabled = ((bool)(resources.GetObject("dtData.Enabled")));
            this.dtData.Font = ((System.Drawing.Font)(resources.GetObject("dtData.Font")));
            this.dtData.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtData.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dtData.ImeMode")));
            this.dtData.Location = ((System.Drawing.Point)(resources.GetObject("dtData.Location")));
            this.dtData.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtData.Name = "dtData";
            this.dtData.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dtData.RightToLeft")));
            this.dtData.Size = ((System.Drawing.Size)(resources.GetObject("dtData.Size")));
            this.dtData.TabIndex = ((int)(resources.GetObject("dtData.TabIndex")));
            this.dtData.Visible = ((bool)(resources.GetObject("dtData.Visible")));
            this.dtData.Validating += new System.ComponentModel.CancelEventHandler(this.dtTime_Validating);
            // 
            // dtTime
            // 
            this.dtTime.AccessibleDescription = resources.GetString("dtTime.AccessibleDescription");
            this.dtTime.AccessibleName = resources.GetString("dtTime.AccessibleName");
            this.dtTime.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dtTime.Anchor")));
            this.dtTime.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dtTime.BackgroundImage")));
            this.dtTime.CalendarFont = ((System.Drawing.Font)(resources.GetObject("dtTime.CalendarFont")));
            this.dtTime.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dtTime.Dock")));
            this.dtTime.DropDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("dtTime.DropDownAlign")));
            this.dtTime.Enabled = ((bool)(resources.GetObject("dtTime.Enabled")));
            this.dtTime.Font = ((System.Drawing.Font)(resources.GetObject("dtTime.Font")));
            this.dtTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtTime.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dtTime.ImeMode")));
            this.dtTime.Location = ((System.Drawing.Point)(resources.GetObject("dtTime.Location")));
            this.dtTime.Name = "dtTime";
            this.dtTime.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dtTime.RightToLeft")));
            this.dtTime.ShowUpDown = true;
            this.dtTime.Size = ((System.Drawing.Size)(resources.GetObject("dtTime.Size")));
            this.dtTime.TabIndex = ((int)(resources.GetObject("dtTime.TabIndex")));
            this.dtTime.Visible = ((bool)(resources.GetObject("dtTime.Visible")));
            this.dtTime.Validating += new System.ComponentModel.CancelEventHandler(this.dtTime_Validating);
            // 
            // dtStartTime
            // 
            this.dtStartTime.AccessibleDescription = resources.GetString("dtStartTime.AccessibleDescription");
            this.dtStartTime.AccessibleName = resources.GetString("dtStartTime.AccessibleName");
            this.dtStartTime.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dtStartTime.Anchor")));
            this.dtStartTime.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dtStartTime.BackgroundImage")));
            this.dtStartTime.CalendarFont = ((System.Drawing.Font)(resources.GetObject("dtStartTime.CalendarFont")));
            this.dtStartTime.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dtStartTime.Dock")));
            this.dtStartTime.DropDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("dtStartTime.DropDownAlign")));
            this.dtStartTime.Enabled = ((bool)(resources.GetObject("dtStartTime.Enabled")));
            this.dtStartTime.Font = ((System.Drawing.Font)(resources.GetObject("dtStartTime.Font")));
            this.dtStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtStartTime.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dtStartTime.ImeMode")));
            this.dtStartTime.Location = ((System.Drawing.Point)(resources.GetObject("dtStartTime.Location")));
            this.dtStartTime.Name = "dtStartTime";
            this.dtStartTime.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dtStartTime.RightToLeft")));
            this.dtStartTime.ShowUpDown = true;
            this.dtStartTime.Size = ((System.Drawing.Size)(resources.GetObject("dtStartTime.Size")));
            this.dtStartTime.TabIndex = ((int)(resources.GetObject("dtStartTime.TabIndex")));
            this.dtStartTime.Visible = ((bool)(resources.GetObject("dtStartTime.Visible")));
            this.dtStartTime.Validating += new System.ComponentModel.CancelEventHandler(this.dtTime_Validating);
            // 
            // dtStartDate
            // 
            this.dtStartDate.AccessibleDescription = resources.GetString("dtStartDate.AccessibleDescription");
            this.dtStartDate.AccessibleName = resources.GetString("dtStartDate.AccessibleName");
            this.dtStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dtStartDate.Anchor")));
            this.dtStartDate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dtStartDate.BackgroundImage")));
            this.dtStartDate.CalendarFont = ((System.Drawing.Font)(resources.GetObject("dtStartDate.CalendarFont")));
            this.dtStartDate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dtStartDate.Dock")));
            this.dtStartDate.DropDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("dtStartDate.DropDownAlign")));
            this.dtStartDate.Enabled = ((bool)(resources.GetObject("dtStartDate.Enabled")));
            this.dtStartDate.Font = ((System.Drawing.Font)(resources.GetObject("dtStartDate.Font")));
            this.dtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtStartDate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dtStartDate.ImeMode")));
            this.dtStartDate.Location = ((System.Drawing.Point)(resources.GetObject("dtStartDate.Location")));
            this.dtStartDate.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dtStartDate.RightToLeft")));
            this.dtStartDate.Size = ((System.Drawing.Size)(resources.GetObject("dtStartDate.Size")));
            this.dtStartDate.TabIndex = ((int)(resources.GetObject("dtStartDate.TabIndex")));
            this.dtStartDate.Visible = ((bool)(resources.GetObject("dtStartDate.Visible")));
            this.dtStartDate.Validating += new System.ComponentModel.CancelEventHandler(this.dtTime_Validating);
            // 
            // lblStartDateTime
            // 
            this.lblStartDateTime.AccessibleDescription = resources.GetString("lblStartDateTime.AccessibleDescription");
            this.lblStartDateTime.AccessibleName = resources.GetString("lblStartDateTime.AccessibleName");
            this.lblStartDateTime.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblStartDateTime.Anchor")));
            this.lblStartDateTime.AutoSize = ((bool)(resources.GetObject("lblStartDateTime.AutoSize")));
            this.lblStartDateTime.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblStartDateTime.Dock")));
            this.lblStartDateTime.Enabled = ((bool)(resources.GetObject("lblStartDateTime.Enabled")));
            this.lblStartDateTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStartDateTime.Font = ((System.Drawing.Font)(resources.GetObject("lblStartDateTime.Font")));
            this.lblStartDateTime.Image = ((System.Drawing.Image)(resources.GetObject("lblStartDateTime.Image")));
            this.lblStartDateTime.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStartDateTime.ImageAlign")));
            this.lblStartDateTime.ImageIndex = ((int)(resources.GetObject("lblStartDateTime.ImageIndex")));
            this.lblStartDateTime.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblStartDateTime.ImeMode")));
            this.lblStartDateTime.Location = ((System.Drawing.Point)(resources.GetObject("lblStartDateTime.Location")));
            this.lblStartDateTime.Name = "lblStartDateTime";
            this.lblStartDateTime.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStartDateTime.RightToLeft")));
            this.lblStartDateTime.Size = ((System.Drawing.Size)(resources.GetObject("lblStartDateTime.Size")));
            this.lblStartDateTime.TabIndex = ((int)(resources.GetObject("lblStartDateTime.TabIndex")));
            this.lblStartDateTime.Text = resources.GetString("lblStartDateTime.Text");
            this.lblStartDateTime.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStartDateTime.TextAlign")));
            this.lblStartDateTime.Visible = ((bool)(resources.GetObject("lblStartDateTime.Visible")));
            // 
            // rbGenerateEvery
            // 
            this.rbGenerateEvery.AccessibleDescription = resources.GetString("rbGenerateEvery.AccessibleDescription");
            this.rbGenerateEvery.AccessibleName = resources.GetString("rbGenerateEvery.AccessibleName");
            this.rbGenerateEvery.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbGenerateEvery.Anchor")));
            this.rbGenerateEvery.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbGenerateEvery.Appearance")));
            this.rbGenerateEvery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbGenerateEvery.BackgroundImage")));
            this.rbGenerateEvery.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbGenerateEvery.CheckAlign")));
            this.rbGenerateEvery.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbGenerateEvery.Dock")));
            this.rbGenerateEvery.Enabled = ((bool)(resources.GetObject("rbGenerateEvery.Enabled")));
            this.rbGenerateEvery.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbGenerateEvery.FlatStyle")));
            this.rbGenerateEvery.Font = ((System.Drawing.Font)(resources.GetObject("rbGenerateEvery.Font")));
            this.rbGenerateEvery.Image = ((System.Drawing.Image)(resources.GetObject("rbGenerateEvery.Image")));
            this.rbGenerateEvery.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbGenerateEvery.ImageAlign")));
            this.rbGenerateEvery.ImageIndex = ((int)(resources.GetObject("rbGenerateEvery.ImageIndex")));
            this.rbGenerateEvery.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbGenerateEvery.ImeMode")));
            this.rbGenerateEvery.Location = ((System.Drawing.Point)(resources.GetObject("rbGenerateEvery.Location")));
            this.rbGenerateEvery.Name = "rbGenerateEvery";
            this.rbGenerateEvery.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbGenerateEvery.RightToLeft")));
            this.rbGenerateEvery.Size = ((System.Drawing.Size)(resources.GetObject("rbGenerateEvery.Size")));
            this.rbGenerateEvery.TabIndex = ((int)(resources.GetObject("rbGenerateEvery.TabIndex")));
            this.rbGenerateEvery.Text = resources.GetString("rbGenerateEvery.Text");
            this.rbGenerateEvery.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbGenerateEvery.TextAlign")));
            this.rbGenerateEvery.Visible = ((bool)(resources.GetObject("rbGenerateEvery.Visible")));
            this.rbGenerateEvery.CheckedChanged += new System.EventHandler(this.rbGenerateEvery_CheckedChanged);
            // 
            // lblInterval
            // 
            this.lblInterval.AccessibleDescription = resources.GetString("lblInterval.AccessibleDescription");
            this.lblInterval.AccessibleName = resources.GetString("lblInterval.AccessibleName");
            this.lblInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblInterval.Anchor")));
            this.lblInterval.AutoSize = ((bool)(resources.GetObject("lblInterval.AutoSize")));
            this.lblInterval.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblInterval.Dock")));
            this.lblInterval.Enabled = ((bool)(resources.GetObject("lblInterval.Enabled")));
            this.lblInterval.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblInterval.Font = ((System.Drawing.Font)(resources.GetObject("lblInterval.Font")));
            this.lblInterval.Image = ((System.Drawing.Image)(resources.GetObject("lblInterval.Image")));
            this.lblInterval.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInterval.ImageAlign")));
            this.lblInterval.ImageIndex = ((int)(resources.GetObject("lblInterval.ImageIndex")));
            this.lblInterval.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblInterval.ImeMode")));
            this.lblInterval.Location = ((System.Drawing.Point)(resources.GetObject("lblInterval.Location")));
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblInterval.RightToLeft")));
            this.lblInterval.Size = ((System.Drawing.Size)(resources.GetObject("lblInterval.Size")));
            this.lblInterval.TabIndex = ((int)(resources.GetObject("lblInterval.TabIndex")));
            this.lblInterval.Text = resources.GetString("lblInterval.Text");
            this.lblInterval.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInterval.TextAlign")));
            this.lblInterval.Visible = ((bool)(resources.GetObject("lblInterval.Visible")));
            // 
            // edInterval
            // 
            this.edInterval.AccessibleDescription = resources.GetString("edInterval.AccessibleDescription");
            this.edInterval.AccessibleName = resources.GetString("edInterval.AccessibleName");
            this.edInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edInterval.Anchor")));
            this.edInterval.AutoSize = ((bool)(resources.GetObject("edInterval.AutoSize")));
            this.edInterval.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edInterval.BackgroundImage")));
            this.edInterval.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edInterval.Dock")));
            this.edInterval.Enabled = ((bool)(resources.GetObject("edInterval.Enabled")));
            this.edInterval.Font = ((System.Drawing.Font)(resources.GetObject("edInterval.Font")));
            this.edInterval.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edInterval.ImeMode")));
            this.edInterval.Location = ((System.Drawing.Point)(resources.GetObject("edInterval.Location")));
            this.edInterval.MaxLength = ((int)(resources.GetObject("edInterval.MaxLength")));
            this.edInterval.Multiline = ((bool)(resources.GetObject("edInterval.Multiline")));
            this.edInterval.Name = "edInterval";
            this.edInterval.PasswordChar = ((char)(resources.GetObject("edInterval.PasswordChar")));
            this.edInterval.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edInterval.RightToLeft")));
            this.edInterval.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edInterval.ScrollBars")));
            this.edInterval.Size = ((System.Drawing.Size)(resources.GetObject("edInterval.Size")));
            this.edInterval.TabIndex = ((int)(resources.GetObject("edInterval.TabIndex")));
            this.edInterval.Text = resources.GetString("edInterval.Text");
            this.edInterval.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edInterval.TextAlign")));
            this.edInterval.Visible = ((bool)(resources.GetObject("edInterval.Visible")));
            this.edInterval.WordWrap = ((bool)(resources.GetObject("edInterval.WordWrap")));
            // 
            // cbIntervalUnit
            // 
            this.cbIntervalUnit.AccessibleDescription = resources.GetString("cbIntervalUnit.AccessibleDescription");
            this.cbIntervalUnit.AccessibleName = resources.GetString("cbIntervalUnit.AccessibleName");
            this.cbIntervalUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbIntervalUnit.Anchor")));
            this.cbIntervalUnit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbIntervalUnit.BackgroundImage")));
            this.cbIntervalUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbIntervalUnit.Dock")));
            this.cbIntervalUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIntervalUnit.Enabled = ((bool)(resources.GetObject("cbIntervalUnit.Enabled")));
            this.cbIntervalUnit.Font = ((System.Drawing.Font)(resources.GetObject("cbIntervalUnit.Font")));
            this.cbIntervalUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbIntervalUnit.ImeMode")));
            this.cbIntervalUnit.IntegralHeight = ((bool)(resources.GetObject("cbIntervalUnit.IntegralHeight")));
            this.cbIntervalUnit.ItemHeight = ((int)(resources.GetObject("cbIntervalUnit.ItemHeight")));
            this.cbIntervalUnit.Items.AddRange(new object[] {
            resources.GetString("cbIntervalUnit.Items"),
            resources.GetString("cbIntervalUnit.Items1"),
            resources.GetString("cbIntervalUnit.Items2")});
            this.cbIntervalUnit.Location = ((System.Drawing.Point)(resources.GetObject("cbIntervalUnit.Location")));
            this.cbIntervalUnit.MaxDropDownItems = ((int)(resources.GetObject("cbIntervalUnit.MaxDropDownItems")));
            this.cbIntervalUnit.MaxLength = ((int)(resources.GetObject("cbIntervalUnit.MaxLength")));
            this.cbIntervalUnit.Name = "cbIntervalUnit";
            this.cbIntervalUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbIntervalUnit.RightToLeft")));
            this.cbIntervalUnit.Size = ((System.Drawing.Size)(resources.GetObject("cbIntervalUnit.Size")));
            this.cbIntervalUnit.TabIndex = ((int)(resources.GetObject("cbIntervalUnit.TabIndex")));
            this.cbIntervalUnit.Text = resources.GetString("cbIntervalUnit.Text");
            this.cbIntervalUnit.Visible = ((bool)(resources.GetObject("cbIntervalUnit.Visible")));
            // 
            // ScheduledTimePage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.cbIntervalUnit);
            this.Controls.Add(this.edInterval);
            this.Controls.Add(this.lblInterval);
            this.Controls.Add(this.dtStartTime);
            this.Controls.Add(this.dtStartDate);
            this.Controls.Add(this.lblStartDateTime);
            this.Controls.Add(this.rbGenerateEvery);
            this.Controls.Add(this.dtTime);
            this.Controls.Add(this.dtData);
            this.Controls.Add(this.lblDateTime);
            this.Controls.Add(this.rbGenerateOnce);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.panelTop);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "ScheduledTimePage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region IWizardPage Members
        /// <summary>
        /// Returns 1 on success or on a repeat call. Returns -1 after logging if reading the saved
        /// record throws, for example when "date" is not a number or "unit" is out of range.
        /// </summary>
        public int InitializePage()
        {
            if( _IsInitialized )
                return 1;

            _IsInitialized = true;
            
            try
            {
                if( _Data.Type == WizardType.EditScheduleReport )
                {
                    // MoveToReport must run first so that the GetProperty calls below read the
                    // record for this ScheduleId.
                    _Data.ScheduleSettings.MoveToReport( _Data.ScheduleId );

                    // Each flag is read on its own; if neither is "1", UpdateDialog falls back to
                    // one-time mode.
                    rbGenerateOnce.Checked = ( _Data.ScheduleSettings.GetProperty("onetime") == "1" );
                    rbGenerateEvery.Checked = (_Data.ScheduleSettings.GetProperty("every") == "1" );
                    
                    // "date" holds an OLE Automation date written with en-US formatting, so
                    // "36526.5" means 1 Jan 2000 at 12:00. Parsing with the same culture keeps the
                    // period as the decimal separator on systems whose locale uses a comma.
                    DateTime SavedDate = DateTime.FromOADate( Convert.ToDouble( _Data.ScheduleSettings.GetProperty("date"), new CultureInfo("en-US", false) ) );

                    // The same saved value feeds both pickers of the active mode; the date picker
                    // shows its date part and the time picker shows its time part.
                    if (rbGenerateEvery.Checked)
                    {
                        edInterval.Text = _Data.ScheduleSettings.GetProperty("cuantum");
                        // "unit" is the combo index: 0 minutes, 1 hours, 2 days, the same order
                        // ValidateData checks. An index outside the list throws, and the catch
                        // below handles it.
                        cbIntervalUnit.SelectedIndex = Convert.ToInt32(_Data.ScheduleSettings.GetProperty("unit"));
                        dtStartDate.Value = SavedDate;
                        dtStartTime.Value = SavedDate;                        
                    }
                    else
                    {
                        dtData.Value = SavedDate;
                        dtTime.Value = SavedDate;
                    }                    
                }
                else
                {
                    // Only the time pickers are set, so each date picker keeps its initial value
                    // of today. For example, at 23:55 this gives 00:05 on today's date, which
                    // ValidateData treats as past.
                    dtTime.Value = DateTime.Now.AddMinutes(10);
                    dtStartTime.Value = DateTime.Now.AddMinutes(10);
                }

                // Runs after the radios are restored so the enabled controls match the loaded
                // mode.
                this.UpdateDialog();
            }
            catch (Exception e)
            {
                LANDETROLog.LogEntry(LANDETROLogType.Error,e.Message);
                return -1;
            }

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
        /// Returns false after a warning and after moving focus to the control to correct. A past
        /// start is only a warning: answering Yes accepts it.
        /// </summary>
        public bool ValidateData()
        {
            base.Focus();

            bool bOk = true;

            if (rbGenerateEvery.Checked)
            {
                // Se debe validar que el valor del intervalo sea coherente con la unidad seleccionada.
                try
                {
                    // Empty or non-numeric text throws and is caught as invalid. The allowed
                    // ranges are minutes 15–59, hours 1–23 and days 1–365, so 60 minutes is
                    // rejected and must be entered as 1 hour.
                    int iUnivalue = Convert.ToInt32(edInterval.Text);
                    switch(cbIntervalUnit.SelectedIndex)
                    {
                        case 0:	// min.
                            if( iUnivalue < 15 || iUnivalue > 59 ) bOk = false; 
                            break;
                        case 1: // h.
                            if( iUnivalue < 1 || iUnivalue > 23 ) bOk = false;
                            break;
                        case 2:	// dias.
                            if( iUnivalue < 1 || iUnivalue > 365 ) bOk = false;
                            break;
                    }
                }
                catch( Exception )
                {
                    bOk = false;
                }

                if (!bOk)
                {
                    MessageBox.Show(this, _Strings.GetString("IDS_ERROR_INTERVAL"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    edInterval.SelectAll();
                    edInterval.Focus();
                    return false;
                }

                // Se comprueba que la fecha de inicio sea anterior a la actual.
                DateTime Start = new DateTime(dtStartDate.Value.Year, dtStartDate.Value.Month,dtStartDate.Value.Day,
                    dtStartTime.Value.Hour, dtStartTime.Value.Minute, dtStartTime.Value.Second, 0);

                // Start takes the day from dtStartDate and the hour, minute and second from
                // dtStartTime, with milliseconds set to zero.
                if (Start < DateTime.Now)
                {
                    DialogResult result;
                    result = MessageBox.Show(this, _Strings.GetString("IDS_ERROR_SCHEDULETIME_INVALID"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result == DialogResult.No)
                    {
                        edInterval.SelectAll();
                        edInterval.Focus();
                        return false;
                    }
                }
            }

            // This check is separate from the block above; UpdateDialog keeps at least one radio
            // checked, so at least one block runs.
            if (rbGenerateOnce.Checked)
            {
                DateTime Start = new DateTime(dtData.Value.Year, dtData.Value.Month,dtData.Value.Day,
                    dtTime.Value.Hour, dtTime.Value.Minute, dtTime.Value.Second, 0);

                if (Start.CompareTo(DateTime.Now) < 0)
                {
                    DialogResult result;
                    result =MessageBox.Show(this, _Strings.GetString("IDS_ERROR_SCHEDULETIME_INVALID"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo,  MessageBoxIcon.Warning);
                    if (result == DialogResult.No)
                    {
                        dtData.Focus();
                        return false;
                    }
                }
            }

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
        #endregion
       
        /// <summary>
        /// Nothing is saved here; this page's settings are written by SaveScheduleData.
        /// </summary>
        public void SaveData( reporterCRMI.Filter filter, WizardData _Data )
        {
            // Nada.
        }

        /// <summary>
        /// For a schedule created together with a new report, the period, scan selection and
        /// general tabs of that report's filter are first copied into ScheduleSettings. If the
        /// filter is not found, the copy is skipped without notice and the timing is still written.
        /// </summary>
        public void SaveScheduleData( WizardData _Data )
        {
            if (_Data.Type == WizardType.NewScheduleCustomReport)
            {
                // Es el caso en que se crea una tarea programada al crear un informe.
                // El fichero FRE del wizard no contendr'a la informacion necesaria para crear la tarea programada.
                // Necesitamos guardarlo ahora.
                reporterCRMI.Filter filter = _Data.FilterFramework.FindFilter(_Data.ReportId);
                if (filter != null)
                {
                    // SelectTab must come before returnCurrentTabNode, which returns the node of
                    // the selected tab.
                    filter.SelectTab("tabPeriod");
                    _Data.ScheduleSettings.CreateTab(filter.returnCurrentTabNode());

                    filter.SelectTab("tabScanSelection");
                    _Data.ScheduleSettings.CreateTab(filter.returnCurrentTabNode());

                    filter.SelectTab("tabGeneral");
                    _Data.ScheduleSettings.CreateTab(filter.returnCurrentTabNode());
                }
            }

            try
            {
                _Data.ScheduleSettings.MoveToReport(_Data.ScheduleId);

                // Both flags are written so that InitializePage can restore either radio button.
                _Data.ScheduleSettings.SetProperty("onetime", (rbGenerateOnce.Checked ? "1" : "0"));
                _Data.ScheduleSettings.SetProperty("every", (rbGenerateEvery.Checked ? "1" : "0"));

                // en-US formatting writes the date with a period as the decimal separator, which
                // matches the parse in InitializePage.
                CultureInfo culture = new CultureInfo("en-US", false);

                if (rbGenerateEvery.Checked)
                {
                    // The interval is stored as typed; ValidateData is where its range is checked.
                    _Data.ScheduleSettings.SetProperty("cuantum", edInterval.Text);
                    _Data.ScheduleSettings.SetProperty("unit", cbIntervalUnit.SelectedIndex.ToString());

                    DateTime Date = new DateTime(dtStartDate.Value.Year, dtStartDate.Value.Month, dtStartDate.Value.Day,
                            dtStartTime.Value.Hour, dtStartTime.Value.Minute, dtStartTime.Value.Second, 0);
                    // For example, a start of 1 Jan 2000 at 12:00:00 is stored as "36526.5".
                    _Data.ScheduleSettings.SetProperty("date", Date.ToOADate().ToString(culture));
                }
                else
                {
                    DateTime Date = new DateTime(dtData.Value.Year, dtData.Value.Month,dtData.Value.Day,
                        dtTime.Value.Hour, dtTime.Value.Minute, dtTime.Value.Second, 0);
                    _Data.ScheduleSettings.SetProperty("date", Date.ToOADate().ToString(culture));
                }
            }
            catch (Exception e)
            {
                // Failures are logged and passed on, so the caller saves nothing and reports the
                // error.
                LANDETROLog.LogEntry( LANDETROLogType.Error, e.Message );
                throw;
            }
        }

		/// <summary>
		/// Forces one-time mode when neither radio is checked, enables the controls of the chosen
		/// mode and disables the others. Setting Checked here raises CheckedChanged and calls this
		/// method again, but that inner call finds a radio checked and does not recurse further.
		/// </summary>
		private void UpdateDialog()
		{
			if (!rbGenerateEvery.Checked && !rbGenerateOnce.Checked)
				rbGenerateOnce.Checked = true;

			dtData.Enabled		= rbGenerateOnce.Checked;
			dtTime.Enabled		= rbGenerateOnce.Checked;
			lblDateTime.Enabled = rbGenerateOnce.Checked;
			lblDateTime.Enabled = rbGenerateOnce.Checked;

			edInterval.Enabled		= rbGenerateEvery.Checked;
			cbIntervalUnit.Enabled	= rbGenerateEvery.Checked;
			dtStartDate.Enabled		= rbGenerateEvery.Checked;
			dtStartTime.Enabled		= rbGenerateEvery.Checked;
			lblInterval.Enabled		= rbGenerateEvery.Checked;
			lblStartDateTime.Enabled = rbGenerateEvery.Checked;

			// Se selecciona un valor por defecto.
			if( cbIntervalUnit.SelectedIndex == -1 )
				cbIntervalUnit.SelectedIndex = 1;	// inicialmente en horas.
		}

		/// <summary>
		/// Switching mode changes both radios, so UpdateDialog runs once for each of them.
		/// </summary>
		private void rbGenerateOnce_CheckedChanged(object sender, System.EventArgs e)
		{
			this.UpdateDialog();
		}

		private void rbGenerateEvery_CheckedChanged(object sender, System.EventArgs e)
		{
			this.UpdateDialog();
		}

		/// <summary>
		/// All four date and time pickers share this handler, and it does nothing, so their values
		/// are checked only in ValidateData.
		/// </summary>
		private void dtTime_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
				
		}
	}
}
