/*
 * Lets the user choose whether a scheduled report is exported to a folder, emailed, or both, and
 * edit folder and email settings for that schedule. The wizard must set Data before InitializePage
 * runs, because loading reads _Data. When an existing schedule is edited, the page reads the
 * export and sendemail flags and the "folder" and "email" nodes from the schedule's settings. A
 * node not marked isUsed falls back to the defaults file, and a new schedule reads defaults only.
 * The settings buttons open dialogs that replace the in-memory option objects, ValidateData
 * demands at least one action, and SaveScheduleData writes flags and both option sets back.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using LandetroLogging;
using reporterCRMI;

#endregion

namespace Reporter.CustomReports
{
    internal class AdvancedPage : UserControl, IWizardPage
    {
        #region Private Data

        private Panel panelTop;
        private Label lblCheckDescription;
        private Label lblCheckTitle;
        private PictureBox pictureTop;
        private Label label1;
        private ImageList imageList;
        private Label label4;
        private PictureBox pictureBox1;
        private Button btnStorageSettings;
        private Button btnEmailSettings;
        private PictureBox pictureBox2;
        private Label label7;
        private CheckBox chkExport;
        private CheckBox chkMail;
        private Label lblDesc;
        private Label lblExport;
        private Label lblMail;
        private IContainer components;

        /// <summary>
        /// Resource strings supplied through Strings; ValidateData and both settings dialogs use
        /// them, so they must be assigned before the user can click.
        /// </summary>
        private ResStrings _Strings;
        /// <summary>
        /// Stops InitializePage from reloading on later visits, which would discard the user's
        /// edits; it is set before loading, so a failed load is not retried.
        /// </summary>
        private bool _IsInitialized = false;

        private WizardData _Data;
        /// <summary>
        /// Start with default field values (false, null, 0) until a Load method fills them; a
        /// dialog's OK replaces the whole object.
        /// </summary>
        private EmailOptions _EmailOptions = new EmailOptions();
        private FolderOptions _FolderOptions = new FolderOptions();

        #endregion

        /// <summary>
        /// Captions are set after InitializeComponent because that call creates the controls; both
        /// settings buttons share one caption key.
        /// </summary>
        public AdvancedPage()
        {
            InitializeComponent();
            lblCheckTitle.Text = ResxManager.GetInstance.GetString("AdvancedPage_Title");
            lblCheckDescription.Text = ResxManager.GetInstance.GetString("AdvancedPage_TitleDesc");
            lblDesc.Text = ResxManager.GetInstance.GetString("AdvancedPage_Desc");
            chkExport.Text = ResxManager.GetInstance.GetString("AdvancedPage_ChkExport");
            lblExport.Text = ResxManager.GetInstance.GetString("AdvancedPage_LblExport");
            btnStorageSettings.Text = ResxManager.GetInstance.GetString("AdvancedPage_BtnSettings");
            chkMail.Text = ResxManager.GetInstance.GetString("AdvancedPage_ChkEmail");
            lblMail.Text = ResxManager.GetInstance.GetString("AdvancedPage_lblEmail");
            btnEmailSettings.Text = ResxManager.GetInstance.GetString("AdvancedPage_BtnSettings");

        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Both checkboxes are checked before their CheckedChanged handlers are attached, so no
        /// handler runs for this initial state and the buttons' Enabled values come from the
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ResourceManager resources = new ResourceManager(typeof(AdvancedPage));
            this.panelTop = new Panel();
            this.lblCheckDescription = new Label();
            this.lblCheckTitle = new Label();
            this.pictureTop = new PictureBox();
            this.label1 = new Label();
            this.lblDesc = new Label();
            this.imageList = new ImageList(this.components);
            this.label4 = new Label();
            this.pictureBox1 = new PictureBox();
            this.lblExport = new Label();
            this.btnStorageSettings = new Button();
            this.btnEmailSettings = new Button();
            this.lblMail = new Label();
            this.pictureBox2 = new PictureBox();
            this.label7 = new Label();
            this.chkExport = new CheckBox();
            this.chkMail = new CheckBox();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.AccessibleDescription = resources.GetString("panelTop.AccessibleDescription");
            this.panelTop.AccessibleName = resources.GetString("panelTop.AccessibleName");
            this.panelTop.Anchor = ((AnchorStyles)(resources.GetObject("panelTop.Anchor")));
            this.panelTop.AutoScroll = ((bool)(resources.GetObject("panelTop.AutoScroll")));
            this.panelTop.AutoScrollMargin = ((Size)(resources.GetObject("panelTop.AutoScrollMargin")));
            this.panelTop.AutoScrollMinSize = ((Size)(resources.GetObject("panelTop.AutoScrollMinSize")));
            this.panelTop.BackColor = Color.White;
            this.panelTop.BackgroundImage = ((Image)(resources.GetObject("panelTop.BackgroundImage")));
            this.panelTop.Controls.Add(this.lblCheckDescription);
            this.panelTop.Controls.Add(this.lblCheckTitle);
            this.panelTop.Controls.Add(this.pictureTop);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Dock = ((DockStyle)(resources.GetObject("panelTop.Dock")));
            this.panelTop.Enabled = ((bool)(resources.GetObject("panelTop.Enabled")));
            this.panelTop.Font = ((Font)(resources.GetObject("panelTop.Font")));
            this.panelTop.ImeMode = ((ImeMode)(resources.GetObject("panelTop.ImeMode")));
            this.panelTop.Location = ((Point)(resources.GetObject("panelTop.Location")));
            this.panelTop.Name = "panelTop";
            this.panelTop.RightToLeft = ((RightToLeft)(resources.GetObject("panelTop.RightToLeft")));
            this.panelTop.Size = ((Size)(resources.GetObject("panelTop.Size")));
            this.panelTop.TabIndex = ((int)(resources.GetObject("panelTop.TabIndex")));
            this.panelTop.Text = resources.GetString("panelTop.Text");
            this.panelTop.Visible = ((bool)(resources.GetObject("panelTop.Visible")));
            // 
            // lblCheckDescription
            // 
            this.lblCheckDescription.AccessibleDescription = resources.GetString("lblCheckDescription.AccessibleDescription");
            this.lblCheckDescription.AccessibleName = resources.GetString("lblCheckDescription.AccessibleName");
            this.lblCheckDescription.Anchor = ((AnchorStyles)(resources.GetObject("lblCheckDescription.Anchor")));
            this.lblCheckDescription.AutoSize = ((bool)(resources.GetObject("lblCheckDescription.AutoSize")));
            this.lblCheckDescription.Dock = ((DockStyle)(resources.GetObject("lblCheckDescription.Dock")));
            this.lblCheckDescription.Enabled = ((bool)(resources.GetObject("lblCheckDescription.Enabled")));
            this.lblCheckDescription.FlatStyle = FlatStyle.System;
            this.lblCheckDescription.Font = ((Font)(resources.GetObject("lblCheckDescription.Font")));
            this.lblCheckDescription.Image = ((Image)(resources.GetObject("lblCheckDescription.Image")));
            this.lblCheckDescription.ImageAlign = ((ContentAlignment)(resources.GetObject("lblCheckDescription.ImageAlign")));
            this.lblCheckDescription.ImageIndex = ((int)(resources.GetObject("lblCheckDescription.ImageIndex")));
            this.lblCheckDescription.ImeMode = ((ImeMode)(resources.GetObject("lblCheckDescription.ImeMode")));
            this.lblCheckDescription.Location = ((Point)(resources.GetObject("lblCheckDescription.Location")));
            this.lblCheckDescription.Name = "lblCheckDescription";
            this.lblCheckDescription.RightToLeft = ((RightToLeft)(resources.GetObject("lblCheckDescription.RightToLeft")));
            this.lblCheckDescription.Size = ((Size)(resources.GetObject("lblCheckDescription.Size")));
            this.lblCheckDescription.TabIndex = ((int)(resources.GetObject("lblCheckDescription.TabIndex")));
            this.lblCheckDescription.Text = resources.GetString("lblCheckDescription.Text");
            this.lblCheckDescription.TextAlign = ((ContentAlignment)(resources.GetObject("lblCheckDescription.TextAlign")));
            this.lblCheckDescription.Visible = ((bool)(resources.GetObject("lblCheckDescription.Visible")));
            // 
            // lblCheckTitle
            // 
            this.lblCheckTitle.AccessibleDescription = resources.GetString("lblCheckTitle.AccessibleDescription");
            this.lblCheckTitle.AccessibleName = resources.GetString("lblCheckTitle.AccessibleName");
            this.lblCheckTitle.Anchor = ((AnchorStyles)(resources.GetObject("lblCheckTitle.Anchor")));
            this.lblCheckTitle.AutoSize = ((bool)(resources.GetObject("lblCheckTitle.AutoSize")));
            this.lblCheckTitle.Dock = ((DockStyle)(resources.GetObject("lblCheckTitle.Dock")));
            this.lblCheckTitle.Enabled = ((bool)(resources.GetObject("lblCheckTitle.Enabled")));
            this.lblCheckTitle.FlatStyle = FlatStyle.System;
            this.lblCheckTitle.Font = ((Font)(resources.GetObject("lblCheckTitle.Font")));
            this.lblCheckTitle.Image = ((Image)(resources.GetObject("lblCheckTitle.Image")));
            this.lblCheckTitle.ImageAlign = ((ContentAlignment)(resources.GetObject("lblCheckTitle.ImageAlign")));
            this.lblCheckTitle.ImageIndex = ((int)(resources.GetObject("lblCheckTitle.ImageIndex")));
            this.lblCheckTitle.ImeMode = ((ImeMode)(resources.GetObject("lblCheckTitle.ImeMode")));
            this.lblCheckTitle.Location = ((Point)(resources.GetObject("lblCheckTitle.Location")));
            this.lblCheckTitle.Name = "lblCheckTitle";
            this.lblCheckTitle.RightToLeft = ((RightToLeft)(resources.GetObject("lblCheckTitle.RightToLeft")));
            this.lblCheckTitle.Size = ((Size)(resources.GetObject("lblCheckTitle.Size")));
            this.lblCheckTitle.TabIndex = ((int)(resources.GetObject("lblCheckTitle.TabIndex")));
            this.lblCheckTitle.Text = resources.GetString("lblCheckTitle.Text");
            this.lblCheckTitle.TextAlign = ((ContentAlignment)(resources.GetObject("lblCheckTitle.TextAlign")));
            this.lblCheckTitle.Visible = ((bool)(resources.GetObject("lblCheckTitle.Visible")));
            // 
            // pictureTop
            // 
            this.pictureTop.AccessibleDescription = resources.GetString("pictureTop.AccessibleDescription");
            this.pictureTop.AccessibleName = resources.GetString("pictureTop.AccessibleName");
            this.pictureTop.Anchor = ((AnchorStyles)(resources.GetObject("pictureTop.Anchor")));
            this.pictureTop.BackgroundImage = ((Image)(resources.GetObject("pictureTop.BackgroundImage")));
            this.pictureTop.Dock = ((DockStyle)(resources.GetObject("pictureTop.Dock")));
            this.pictureTop.Enabled = ((bool)(resources.GetObject("pictureTop.Enabled")));
            this.pictureTop.Font = ((Font)(resources.GetObject("pictureTop.Font")));
            this.pictureTop.Image = ((Image)(resources.GetObject("pictureTop.Image")));
            this.pictureTop.ImeMode = ((ImeMode)(resources.GetObject("pictureTop.ImeMode")));
            this.pictureTop.Location = ((Point)(resources.GetObject("pictureTop.Location")));
            this.pictureTop.Name = "pictureTop";
            this.pictureTop.RightToLeft = ((RightToLeft)(resources.GetObject("pictureTop.RightToLeft")));
            this.pictureTop.Size = ((Size)(resources.GetObject("pictureTop.Size")));
            this.pictureTop.SizeMode = ((PictureBoxSizeMode)(resources.GetObject("pictureTop.SizeMode")));
            this.pictureTop.TabIndex = ((int)(resources.GetObject("pictureTop.TabIndex")));
            this.pictureTop.TabStop = false;
            this.pictureTop.Text = resources.GetString("pictureTop.Text");
            this.pictureTop.Visible = ((bool)(resources.GetObject("pictureTop.Visible")));
            // 
            // label1
            // 
            this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
            this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
            this.label1.Anchor = ((AnchorStyles)(resources.GetObject("label1.Anchor")));
            this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
            this.label1.BorderStyle = BorderStyle.Fixed3D;
            this.label1.Dock = ((DockStyle)(resources.GetObject("label1.Dock")));
            this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
            this.label1.Font = ((Font)(resources.GetObject("label1.Font")));
            this.label1.Image = ((Image)(resources.GetObject("label1.Image")));
            this.label1.ImageAlign = ((ContentAlignment)(resources.GetObject("label1.ImageAlign")));
            this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
            this.label1.ImeMode = ((ImeMode)(resources.GetObject("label1.ImeMode")));
            this.label1.Location = ((Point)(resources.GetObject("label1.Location")));
            this.label1.Name = "label1";
            this.label1.RightToLeft = ((RightToLeft)(resources.GetObject("label1.RightToLeft")));
            this.label1.Size = ((Size)(resources.GetObject("label1.Size")));
            this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = ((ContentAlignment)(resources.GetObject("label1.TextAlign")));
            this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
            // 
            // lblDesc
            // 
            this.lblDesc.AccessibleDescription = resources.GetString("lblDesc.AccessibleDescription");
            this.lblDesc.AccessibleName = resources.GetString("lblDesc.AccessibleName");
            this.lblDesc.Anchor = ((AnchorStyles)(resources.GetObject("lblDesc.Anchor")));
            this.lblDesc.AutoSize = ((bool)(resources.GetObject("lblDesc.AutoSize")));
            this.lblDesc.Dock = ((DockStyle)(resources.GetObject("lblDesc.Dock")));
            this.lblDesc.Enabled = ((bool)(resources.GetObject("lblDesc.Enabled")));
            this.lblDesc.FlatStyle = FlatStyle.System;
            this.lblDesc.Font = ((Font)(resources.GetObject("lblDesc.Font")));
            this.lblDesc.Image = ((Image)(resources.GetObject("lblDesc.Image")));
            this.lblDesc.ImageAlign = ((ContentAlignment)(resources.GetObject("lblDesc.ImageAlign")));
            this.lblDesc.ImageIndex = ((int)(resources.GetObject("lblDesc.ImageIndex")));
            this.lblDesc.ImeMode = ((ImeMode)(resources.GetObject("lblDesc.ImeMode")));
            this.lblDesc.Location = ((Point)(resources.GetObject("lblDesc.Location")));
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.RightToLeft = ((RightToLeft)(resources.GetObject("lblDesc.RightToLeft")));
            this.lblDesc.Size = ((Size)(resources.GetObject("lblDesc.Size")));
            this.lblDesc.TabIndex = ((int)(resources.GetObject("lblDesc.TabIndex")));
            this.lblDesc.Text = resources.GetString("lblDesc.Text");
            this.lblDesc.TextAlign = ((ContentAlignment)(resources.GetObject("lblDesc.TextAlign")));
            this.lblDesc.Visible = ((bool)(resources.GetObject("lblDesc.Visible")));
            // 
            // imageList
            // 
            this.imageList.ImageSize = ((Size)(resources.GetObject("imageList.ImageSize")));
            this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = Color.Transparent;
            // 
            // label4
            // 
            this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
            this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
            this.label4.Anchor = ((AnchorStyles)(resources.GetObject("label4.Anchor")));
            this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
            this.label4.BorderStyle = BorderStyle.Fixed3D;
            this.label4.Dock = ((DockStyle)(resources.GetObject("label4.Dock")));
            this.label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
            this.label4.FlatStyle = FlatStyle.System;
            this.label4.Font = ((Font)(resources.GetObject("label4.Font")));
            this.label4.Image = ((Image)(resources.GetObject("label4.Image")));
            this.label4.ImageAlign = ((ContentAlignment)(resources.GetObject("label4.ImageAlign")));
            this.label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
            this.label4.ImeMode = ((ImeMode)(resources.GetObject("label4.ImeMode")));
            this.label4.Location = ((Point)(resources.GetObject("label4.Location")));
            this.label4.Name = "label4";
            this.label4.RightToLeft = ((RightToLeft)(resources.GetObject("label4.RightToLeft")));
            this.label4.Size = ((Size)(resources.GetObject("label4.Size")));
            this.label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
            this.label4.Text = resources.GetString("label4.Text");
            this.label4.TextAlign = ((ContentAlignment)(resources.GetObject("label4.TextAlign")));
            this.label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = resources.GetString("pictureBox1.AccessibleDescription");
            this.pictureBox1.AccessibleName = resources.GetString("pictureBox1.AccessibleName");
            this.pictureBox1.Anchor = ((AnchorStyles)(resources.GetObject("pictureBox1.Anchor")));
            this.pictureBox1.BackgroundImage = ((Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Dock = ((DockStyle)(resources.GetObject("pictureBox1.Dock")));
            this.pictureBox1.Enabled = ((bool)(resources.GetObject("pictureBox1.Enabled")));
            this.pictureBox1.Font = ((Font)(resources.GetObject("pictureBox1.Font")));
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.ImeMode = ((ImeMode)(resources.GetObject("pictureBox1.ImeMode")));
            this.pictureBox1.Location = ((Point)(resources.GetObject("pictureBox1.Location")));
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.RightToLeft = ((RightToLeft)(resources.GetObject("pictureBox1.RightToLeft")));
            this.pictureBox1.Size = ((Size)(resources.GetObject("pictureBox1.Size")));
            this.pictureBox1.SizeMode = ((PictureBoxSizeMode)(resources.GetObject("pictureBox1.SizeMode")));
            this.pictureBox1.TabIndex = ((int)(resources.GetObject("pictureBox1.TabIndex")));
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Text = resources.GetString("pictureBox1.Text");
            this.pictureBox1.Visible = ((bool)(resources.GetObject("pictureBox1.Visible")));
            // 
            // lblExport
            // 
            this.lblExport.AccessibleDescription = resources.GetString("lblExport.AccessibleDescription");
            this.lblExport.AccessibleName = resources.GetString("lblExport.AccessibleName");
            this.lblExport.Anchor = ((AnchorStyles)(resources.GetObject("lblExport.Anchor")));
            this.lblExport.AutoSize = ((bool)(resources.GetObject("lblExport.AutoSize")));
            this.lblExport.Dock = ((DockStyle)(resources.GetObject("lblExport.Dock")));
            this.lblExport.Enabled = ((bool)(resources.GetObject("lblExport.Enabled")));
            this.lblExport.FlatStyle = FlatStyle.System;
            this.lblExport.Font = ((Font)(resources.GetObject("lblExport.Font")));
            this.lblExport.Image = ((Image)(resources.GetObject("lblExport.Image")));
            this.lblExport.ImageAlign = ((ContentAlignment)(resources.GetObject("lblExport.ImageAlign")));
            this.lblExport.ImageIndex = ((int)(resources.GetObject("lblExport.ImageIndex")));
            this.lblExport.ImeMode = ((ImeMode)(resources.GetObject("lblExport.ImeMode")));
            this.lblExport.Location = ((Point)(resources.GetObject("lblExport.Location")));
            this.lblExport.Name = "lblExport";
            this.lblExport.RightToLeft = ((RightToLeft)(resources.GetObject("lblExport.RightToLeft")));
            this.lblExport.Size = ((Size)(resources.GetObject("lblExport.Size")));
            this.lblExport.TabIndex = ((int)(resources.GetObject("lblExport.TabIndex")));
            this.lblExport.Text = resources.GetString("lblExport.Text");
            this.lblExport.TextAlign = ((ContentAlignment)(resources.GetObject("lblExport.TextAlign")));
            this.lblExport.Visible = ((bool)(resources.GetObject("lblExport.Visible")));
            // 
            // btnStorageSettings
            // 
            this.btnStorageSettings.AccessibleDescription = resources.GetString("btnStorageSettings.AccessibleDescription");
            this.btnStorageSettings.AccessibleName = resources.GetString("btnStorageSettings.AccessibleName");
            this.btnStorageSettings.Anchor = ((AnchorStyles)(resources.GetObject("btnStorageSettings.Anchor")));
            this.btnStorageSettings.BackgroundImage = ((Image)(resources.GetObject("btnStorageSettings.BackgroundImage")));
            this.btnStorageSettings.Dock = ((DockStyle)(resources.GetObject("btnStorageSettings.Dock")));
            this.btnStorageSettings.Enabled = ((bool)(resources.GetObject("btnStorageSettings.Enabled")));
            this.btnStorageSettings.FlatStyle = ((FlatStyle)(resources.GetObject("btnStorageSettings.FlatStyle")));
            this.btnStorageSettings.Font = ((Font)(resources.GetObject("btnStorageSettings.Font")));
            this.btnStorageSettings.Image = ((Image)(resources.GetObject("btnStorageSettings.Image")));
            this.btnStorageSettings.ImageAlign = ((ContentAlignment)(resources.GetObject("btnStorageSettings.ImageAlign")));
            this.btnStorageSettings.ImageIndex = ((int)(resources.GetObject("btnStorageSettings.ImageIndex")));
            this.btnStorageSettings.ImeMode = ((ImeMode)(resources.GetObject("btnStorageSettings.ImeMode")));
            this.btnStorageSettings.Location = ((Point)(resources.GetObject("btnStorageSettings.Location")));
            this.btnStorageSettings.Name = "btnStorageSettings";
            this.btnStorageSettings.RightToLeft = ((RightToLeft)(resources.GetObject("btnStorageSettings.RightToLeft")));
            this.btnStorageSettings.Size = ((Size)(resources.GetObject("btnStorageSettings.Size")));
            this.btnStorageSettings.TabIndex = ((int)(resources.GetObject("btnStorageSettings.TabIndex")));
            this.btnStorageSettings.Text = resources.GetString("btnStorageSettings.Text");
            this.btnStorageSettings.TextAlign = ((ContentAlignment)(resources.GetObject("btnStorageSettings.TextAlign")));
            this.btnStorageSettings.Visible = ((bool)(resources.GetObject("btnStorageSettings.Visible")));
            this.btnStorageSettings.Click += new EventHandler(this.btnStorageSettings_Click);
            // 
            // btnEmailSettings
            // 
            this.btnEmailSettings.AccessibleDescription = resources.GetString("btnEmailSettings.AccessibleDescription");
            this.btnEmailSettings.AccessibleName = resources.GetString("btnEmailSettings.AccessibleName");
            this.btnEmailSettings.Anchor = ((AnchorStyles)(resources.GetObject("btnEmailSettings.Anchor")));
            this.btnEmailSettings.BackgroundImage = ((Image)(resources.GetObject("btnEmailSettings.BackgroundImage")));
            this.btnEmailSettings.Dock = ((DockStyle)(resources.GetObject("btnEmailSettings.Dock")));
            this.btnEmailSettings.Enabled = ((bool)(resources.GetObject("btnEmailSettings.Enabled")));
            this.btnEmailSettings.FlatStyle = ((FlatStyle)(resources.GetObject("btnEmailSettings.FlatStyle")));
            this.btnEmailSettings.Font = ((Font)(resources.GetObject("btnEmailSettings.Font")));
            this.btnEmailSettings.Image = ((Image)(resources.GetObject("btnEmailSettings.Image")));
            this.btnEmailSettings.ImageAlign = ((ContentAlignment)(resources.GetObject("btnEmailSettings.ImageAlign")));
            this.btnEmailSettings.ImageIndex = ((int)(resources.GetObject("btnEmailSettings.ImageIndex")));
            this.btnEmailSettings.ImeMode = ((ImeMode)(resources.GetObject("btnEmailSettings.ImeMode")));
            this.btnEmailSettings.Location = ((Point)(resources.GetObject("btnEmailSettings.Location")));
            this.btnEmailSettings.Name = "btnEmailSettings";
            this.btnEmailSettings.RightToLeft = ((RightToLeft)(resources.GetObject("btnEmailSettings.RightToLeft")));
            this.btnEmailSettings.Size = ((Size)(resources.GetObject("btnEmailSettings.Size")));
            this.btnEmailSettings.TabIndex = ((int)(resources.GetObject("btnEmailSettings.TabIndex")));
            this.btnEmailSettings.Text = resources.GetString("btnEmailSettings.Text");
            this.btnEmailSettings.TextAlign = ((ContentAlignment)(resources.GetObject("btnEmailSettings.TextAlign")));
            this.btnEmailSettings.Visible = ((bool)(resources.GetObject("btnEmailSettings.Visible")));
            this.btnEmailSettings.Click += new EventHandler(this.btnEmailSettings_Click);
            // 
            // lblMail
            // 
            this.lblMail.AccessibleDescription = resources.GetString("lblMail.AccessibleDescription");
            this.lblMail.AccessibleName = resources.GetString("lblMail.AccessibleName");
            this.lblMail.Anchor = ((AnchorStyles)(resources.GetObject("lblMail.Anchor")));
            this.lblMail.AutoSize = ((bool)(resources.GetObject("lblMail.AutoSize")));
            this.lblMail.Dock = ((DockStyle)(resources.GetObject("lblMail.Dock")));
            this.lblMail.Enabled = ((bool)(resources.GetObject("lblMail.Enabled")));
            this.lblMail.FlatStyle = FlatStyle.System;
            this.lblMail.Font = ((Font)(resources.GetObject("lblMail.Font")));
            this.lblMail.Image = ((Image)(resources.GetObject("lblMail.Image")));
            this.lblMail.ImageAlign = ((ContentAlignment)(resources.GetObject("lblMail.ImageAlign")));
            this.lblMail.ImageIndex = ((int)(resources.GetObject("lblMail.ImageIndex")));
            this.lblMail.ImeMode = ((ImeMode)(resources.GetObject("lblMail.ImeMode")));
            this.lblMail.Location = ((Point)(resources.GetObject("lblMail.Location")));
            this.lblMail.Name = "lblMail";
            this.lblMail.RightToLeft = ((RightToLeft)(resources.GetObject("lblMail.RightToLeft")));
            this.lblMail.Size = ((Size)(resources.GetObject("lblMail.Size")));
            this.lblMail.TabIndex = ((int)(resources.GetObject("lblMail.TabIndex")));
            this.lblMail.Text = resources.GetString("lblMail.Text");
            this.lblMail.TextAlign = ((ContentAlignment)(resources.GetObject("lblMail.TextAlign")));
            this.lblMail.Visible = ((bool)(resources.GetObject("lblMail.Visible")));
            // 
            // pictureBox2
            // 
            this.pictureBox2.AccessibleDescription = resources.GetString("pictureBox2.AccessibleDescription");
            this.pictureBox2.AccessibleName = resources.GetString("pictureBox2.AccessibleName");
            this.pictureBox2.Anchor = ((AnchorStyles)(resources.GetObject("pictureBox2.Anchor")));
            this.pictureBox2.BackgroundImage = ((Image)(resources.GetObject("pictureBox2.BackgroundImage")));
            this.pictureBox2.Dock = ((DockStyle)(resources.GetObject("pictureBox2.Dock")));
            this.pictureBox2.Enabled = ((bool)(resources.GetObject("pictureBox2.Enabled")));
            this.pictureBox2.Font = ((Font)(resources.GetObject("pictureBox2.Font")));
            this.pictureBox2.Image = ((Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.ImeMode = ((ImeMode)(resources.GetObject("pictureBox2.ImeMode")));
            this.pictureBox2.Location = ((Point)(resources.GetObject("pictureBox2.Location")));
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.RightToLeft = ((RightToLeft)(resources.GetObject("pictureBox2.RightToLeft")));
            this.pictureBox2.Size = ((Size)(resources.GetObject("pictureBox2.Size")));
            this.pictureBox2.SizeMode = ((PictureBoxSizeMode)(resources.GetObject("pictureBox2.SizeMode")));
            this.pictureBox2.TabIndex = ((int)(resources.GetObject("pictureBox2.TabIndex")));
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Text = resources.GetString("pictureBox2.Text");
            this.pictureBox2.Visible = ((bool)(resources.GetObject("pictureBox2.Visible")));
            // 
            // label7
            // 
            this.label7.AccessibleDescription = resources.GetString("label7.AccessibleDescription");
            this.label7.AccessibleName = resources.GetString("label7.AccessibleName");
            this.label7.Anchor = ((AnchorStyles)(resources.GetObject("label7.Anchor")));
            this.label7.AutoSize = ((bool)(resources.GetObject("label7.AutoSize")));
            this.label7.BorderStyle = BorderStyle.Fixed3D;
            this.label7.Dock = ((DockStyle)(resources.GetObject("label7.Dock")));
            this.label7.Enabled = ((bool)(resources.GetObject("label7.Enabled")));
            this.label7.FlatStyle = FlatStyle.System;
            this.label7.Font = ((Font)(resources.GetObject("label7.Font")));
            this.label7.Image = ((Image)(resources.GetObject("label7.Image")));
            this.label7.ImageAlign = ((ContentAlignment)(resources.GetObject("label7.ImageAlign")));
            this.label7.ImageIndex = ((int)(resources.GetObject("label7.ImageIndex")));
            this.label7.ImeMode = ((ImeMode)(resources.GetObject("label7.ImeMode")));
            this.label7.Location = ((Point)(resources.GetObject("label7.Location")));
            this.label7.Name = "label7";
            this.label7.RightToLeft = ((RightToLeft)(resources.GetObject("label7.RightToLeft")));
            this.label7.Size = ((Size)(resources.GetObject("label7.Size")));
            this.label7.TabIndex = ((int)(resources.GetObject("label7.TabIndex")));
            this.label7.Text = resources.GetString("label7.Text");
            this.label7.TextAlign = ((ContentAlignment)(resources.GetObject("label7.TextAlign")));
            this.label7.Visible = ((bool)(resources.GetObject("label7.Visible")));
            // 
            // chkExport
            // 
            this.chkExport.AccessibleDescription = resources.GetString("chkExport.AccessibleDescription");
            this.chkExport.AccessibleName = resources.GetString("chkExport.AccessibleName");
            this.chkExport.Anchor = ((AnchorStyles)(resources.GetObject("chkExport.Anchor")));
            this.chkExport.Appearance = ((Appearance)(resources.GetObject("chkExport.Appearance")));
            this.chkExport.BackgroundImage = ((Image)(resources.GetObject("chkExport.BackgroundImage")));
            this.chkExport.CheckAlign = ((ContentAlignment)(resources.GetObject("chkExport.CheckAlign")));
            this.chkExport.Checked = true;
            this.chkExport.CheckState = CheckState.Checked;
            this.chkExport.Dock = ((DockStyle)(resources.GetObject("chkExport.Dock")));
            this.chkExport.Enabled = ((bool)(resources.GetObject("chkExport.Enabled")));
            this.chkExport.FlatStyle = ((FlatStyle)(resources.GetObject("chkExport.FlatStyle")));
            this.chkExport.Font = ((Font)(resources.GetObject("chkExport.Font")));
            this.chkExport.Image = ((Image)(resources.GetObject("chkExport.Image")));
            this.chkExport.ImageAlign = ((ContentAlignment)(resources.GetObject("chkExport.ImageAlign")));
            this.chkExport.ImageIndex = ((int)(resources.GetObject("chkExport.ImageIndex")));
            this.chkExport.ImeMode = ((ImeMode)(resources.GetObject("chkExport.ImeMode")));
            this.chkExport.Location = ((Point)(resources.GetObject("chkExport.Location")));
            this.chkExport.Name = "chkExport";
            this.chkExport.RightToLeft = ((RightToLeft)(resources.GetObject("chkExport.RightToLeft")));
            this.chkExport.Size = ((Size)(resources.GetObject("chkExport.Size")));
            this.chkExport.TabIndex = ((int)(resources.GetObject("chkExport.TabIndex")));
            this.chkExport.Text = resources.GetString("chkExport.Text");
            this.chkExport.TextAlign = ((ContentAlignment)(resources.GetObject("chkExport.TextAlign")));
            this.chkExport.Visible = ((bool)(resources.GetObject("chkExport.Visible")));
            this.chkExport.CheckedChanged += new EventHandler(this.chkExport_CheckedChanged);
            // 
            // chkMail
            // 
            this.chkMail.AccessibleDescription = resources.GetString("chkMail.AccessibleDescription");
            this.chkMail.AccessibleName = resources.GetString("chkMail.AccessibleName");
            this.chkMail.Anchor = ((AnchorStyles)(resources.GetObject("chkMail.Anchor")));
            this.chkMail.Appearance = ((Appearance)(resources.GetObject("chkMail.Appearance")));
            this.chkMail.BackgroundImage = ((Image)(resources.GetObject("chkMail.BackgroundImage")));
            this.chkMail.CheckAlign = ((ContentAlignment)(resources.GetObject("chkMail.CheckAlign")));
            this.chkMail.Checked = true;
            this.chkMail.CheckState = CheckState.Checked;
            this.chkMail.Dock = ((DockStyle)(resources.GetObject("chkMail.Dock")));
            this.chkMail.Enabled = ((bool)(resources.GetObject("chkMail.Enabled")));
            this.chkMail.FlatStyle = ((FlatStyle)(resources.GetObject("chkMail.FlatStyle")));
            this.chkMail.Font = ((Font)(resources.GetObject("chkMail.Font")));
            this.chkMail.Image = ((Image)(resources.GetObject("chkMail.Image")));
            this.chkMail.ImageAlign = ((ContentAlignment)(resources.GetObject("chkMail.ImageAlign")));
            this.chkMail.ImageIndex = ((int)(resources.GetObject("chkMail.ImageIndex")));
            this.chkMail.ImeMode = ((ImeMode)(resources.GetObject("chkMail.ImeMode")));
            this.chkMail.Location = ((Point)(resources.GetObject("chkMail.Location")));
            this.chkMail.Name = "chkMail";
            this.chkMail.RightToLeft = ((RightToLeft)(resources.GetObject("chkMail.RightToLeft")));
            this.chkMail.Size = ((Size)(resources.GetObject("chkMail.Size")));
            this.chkMail.TabIndex = ((int)(resources.GetObject("chkMail.TabIndex")));
            this.chkMail.Text = resources.GetString("chkMail.Text");
            this.chkMail.TextAlign = ((ContentAlignment)(resources.GetObject("chkMail.TextAlign")));
            this.chkMail.Visible = ((bool)(resources.GetObject("chkMail.Visible")));
            this.chkMail.CheckedChanged += new EventHandler(this.chkMail_CheckedChanged);
            // 
            // AdvancedPage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.chkMail);
            this.Controls.Add(this.chkExport);
            this.Controls.Add(this.btnEmailSettings);
            this.Controls.Add(this.lblMail);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnStorageSettings);
            this.Controls.Add(this.lblExport);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.panelTop);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((Point)(resources.GetObject("$this.Location")));
            this.Name = "AdvancedPage";
            this.RightToLeft = ((RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((Size)(resources.GetObject("$this.Size")));
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region IWizardPage Members

        /// <summary>
        /// Returns 1 on success or on a repeat call, and -1 when loading throws; the exception
        /// message is logged.
        /// </summary>
        public int InitializePage()
        {
            if (_IsInitialized)
                return 1; // Do not reinitialize the page

            _IsInitialized = true;

            try
            {
                if (_Data.Type == WizardType.EditScheduleReport)
                {
                    // Positions the settings on this schedule's entry so the following reads come
                    // from it.
                    _Data.ScheduleSettings.MoveToReport(_Data.ScheduleId);
                    // Only an exact "0" unchecks the box; any other value, including a missing
                    // one, keeps the designer's checked state. Unchecking fires CheckedChanged,
                    // which disables the matching settings button.
                    if (_Data.ScheduleSettings.GetProperty("export") == "0")
                        chkExport.Checked = false;

                    if (_Data.ScheduleSettings.GetProperty("sendemail") == "0")
                        chkMail.Checked = false;

                    LoadEmailOptions(_Data.ScheduleSettings);
                    LoadFolderOptions(_Data.ScheduleSettings);
                }
                else
                {
                    // A new schedule has no stored entry, so both option sets come from the
                    // defaults file.
                    LoadEmailOptions(null);
                    LoadFolderOptions(null);
                }

            }
            catch (Exception e)
            {
                LANDETROLog.LogEntry(LANDETROLogType.Tool, e.Message);
                return -1;
            }

            return 1;

        }

        public ResStrings Strings
        {
            get
            {
                return this._Strings;
            }
            set
            {
                this._Strings = value;
            }
        }

        public bool ValidateData()
        {
            // Example: both boxes cleared shows the warning, focuses chkExport and returns false,
            // so the wizard can keep the user on this page.
            if (!chkExport.Checked && !chkMail.Checked)
            {
                MessageBox.Show(this, _Strings.GetString("IDS_ERROR_NO_SCHEDULE_ACTION"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                chkExport.Focus();
                return false;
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
            get { return _Data; }
            set { _Data = value; }
        }

        /// <summary>
        /// Writes nothing; this page's output goes only through SaveScheduleData.
        /// </summary>
        public void SaveData(Filter filter, WizardData _Data)
        {
        }

        /// <summary>
        /// The parameter shadows the field, so all writes go to the object passed in. Exceptions
        /// are logged and swallowed, so a failure partway leaves earlier properties written and
        /// later ones not.
        /// </summary>
        public void SaveScheduleData(WizardData _Data)
        {
            try
            {
                if (chkExport.Checked)
                    _Data.ScheduleSettings.SetProperty("export", "1");
                else
                    _Data.ScheduleSettings.SetProperty("export", "0");

                if (chkMail.Checked)
                    _Data.ScheduleSettings.SetProperty("sendemail", "1");
                else
                    _Data.ScheduleSettings.SetProperty("sendemail", "0");


                // Each save selects its own working node first, so the two calls are independent
                // of each other's node position.
                SaveFolderOptions(_Data);
                SaveEmailOptions(_Data);
            }
            catch (Exception e)
            {
                LANDETROLog.LogEntry(LANDETROLogType.Tool, e.Message);
            }
        }

        #endregion

        #region custom stuff

        private void btnStorageSettings_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current options; OK replaces them with the dialog's
            // object, and Cancel keeps the old one. The dialog is disposed in both cases.
            FolderOptionsDialog dlg = new FolderOptionsDialog(this._Strings, this._FolderOptions);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this._FolderOptions = dlg.FolderOptions;
            }
            dlg.Dispose();
        }

        private void btnEmailSettings_Click(object sender, EventArgs e)
        {
            EmailOptionsDialog dlg = new EmailOptionsDialog(this._Strings, this._EmailOptions);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this._EmailOptions = dlg.EmailOptions;
            }
            dlg.Dispose();

        }

        /// <summary>
        /// Builds a new Framework on every call, loading the schedule file name with a leading
        /// backslash, and returns its ScheduleSettings as the source of default values. One load of
        /// this page calls it at least twice.
        /// </summary>
        private ScheduleSettings GetDefaultsSettingsObject()
        {
            Framework framework = new Framework();

            framework.SetXMLFileName("\\" + _Data.ScheduleFileName);
            return framework.ScheduleSettings;
        }

        /// <summary>
        /// With schedule settings, isUsed "1" on the "folder" node means the schedule overrides the
        /// defaults and its values are read. Otherwise the method recurses with null, which reads
        /// the defaults file's "folder" node, and OverrideFolderOptions stays false.
        /// </summary>
        private void LoadFolderOptions(ScheduleSettings settings)
        {
            if (settings != null)
            {
                settings.SetScheduledWorkingNode("folder");
                _FolderOptions.OverrideFolderOptions = settings.GetProperty("isUsed") == "1";
                if (!_FolderOptions.OverrideFolderOptions)
                {
                    LoadFolderOptions(null);
                    return;
                }
            }
            else
            {
                settings = GetDefaultsSettingsObject();
                settings.SetWorkingNode("folder");
            }

            _FolderOptions.Folder = settings.GetProperty("folder");
            // Convert.ToInt32 turns a null format into 0; non-numeric text throws FormatException,
            // which InitializePage catches.
            _FolderOptions.ReportFormat = Convert.ToInt32(settings.GetProperty("format"));

        }

        /// <summary>
        /// Mirrors LoadFolderOptions for the "email" node. For example, isUsed "0" gives
        /// OverrideEmail false, and every field below is filled from the defaults file.
        /// </summary>
        private void LoadEmailOptions(ScheduleSettings settings)
        {
            if (settings != null)
            {
                settings.SetScheduledWorkingNode("email");
                _EmailOptions.OverrideEmail = settings.GetProperty("isUsed") == "1";
                if (!_EmailOptions.OverrideEmail)
                {
                    LoadEmailOptions(null);
                    return;
                }
            }
            else
            {
                settings = GetDefaultsSettingsObject();
                settings.SetWorkingNode("email");
            }


            _EmailOptions.ToEmailAdress = settings.GetProperty("to");
            _EmailOptions.CCEmailAdress = settings.GetProperty("cc");
            _EmailOptions.FromEmailAdress = settings.GetProperty("from");
            _EmailOptions.SMTPServer = settings.GetProperty("server");
            _EmailOptions.SMTPServerPort = settings.GetProperty("port");
            _EmailOptions.SMTPUser = settings.GetProperty("username");
            // Read with GetEncryptProperty to match SetEncryptProperty in SaveEmailOptions.
            _EmailOptions.SMTPPassword = settings.GetEncryptProperty("password");
            _EmailOptions.SMTPRequiresAuth = settings.GetProperty("isSMTP") == "1";
            _EmailOptions.ReportFormat = Convert.ToInt32(settings.GetProperty("format"));
        }


        /// <summary>
        /// Writes every field even when the override is off, so default values loaded earlier are
        /// copied in with isUsed "0". The next load ignores them and reads the defaults again.
        /// </summary>
        private void SaveFolderOptions(WizardData _Data)
        {
            _Data.ScheduleSettings.SetScheduledWorkingNode("folder");
            _Data.ScheduleSettings.SetProperty("isUsed", _FolderOptions.OverrideFolderOptions ? "1" : "0");
            _Data.ScheduleSettings.SetProperty("folder", _FolderOptions.Folder);
            _Data.ScheduleSettings.SetProperty("format", _FolderOptions.ReportFormat.ToString());
        }

        private void SaveEmailOptions(WizardData _Data)
        {
            _Data.ScheduleSettings.SetScheduledWorkingNode("email");

            _Data.ScheduleSettings.SetProperty("isUsed", _EmailOptions.OverrideEmail ? "1" : "0");
            _Data.ScheduleSettings.SetProperty("to", _EmailOptions.ToEmailAdress);
            _Data.ScheduleSettings.SetProperty("cc", _EmailOptions.CCEmailAdress);
            _Data.ScheduleSettings.SetProperty("from", _EmailOptions.FromEmailAdress);
            _Data.ScheduleSettings.SetProperty("server", _EmailOptions.SMTPServer);
            _Data.ScheduleSettings.SetProperty("port", _EmailOptions.SMTPServerPort);
            _Data.ScheduleSettings.SetProperty("username", _EmailOptions.SMTPUser);
            _Data.ScheduleSettings.SetEncryptProperty("password", _EmailOptions.SMTPPassword);
            _Data.ScheduleSettings.SetProperty("isSMTP", _EmailOptions.SMTPRequiresAuth ? "1" : "0");
            _Data.ScheduleSettings.SetProperty("format", _EmailOptions.ReportFormat.ToString());

        }

        #endregion

        #region Checkbox Handlers

        private void chkExport_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the settings button usable only while its action is selected.
            btnStorageSettings.Enabled = chkExport.Checked;
        }

        private void chkMail_CheckedChanged(object sender, EventArgs e)
        {
            btnEmailSettings.Enabled = chkMail.Checked;
        }

        #endregion

        #region Nested Type: EmailOptions

        /// <summary>
        /// Plain holder for stored email values; the port stays a string exactly as stored.
        /// </summary>
        internal class EmailOptions
        {
            public bool OverrideEmail;
            public string ToEmailAdress;
            public string CCEmailAdress;
            public string FromEmailAdress;
            public string SMTPServer;
            public string SMTPServerPort;
            public bool SMTPRequiresAuth;
            public string SMTPUser;
            public string SMTPPassword;
            public int ReportFormat;
        }

        #endregion

        #region Nested Type: FolderOptions

        /// <summary>
        /// Folder counterpart to EmailOptions, filled by LoadFolderOptions and written by
        /// SaveFolderOptions.
        /// </summary>
        internal class FolderOptions
        {
            public bool OverrideFolderOptions;
            public string Folder;
            public int ReportFormat;
        }

        #endregion
    }
}
