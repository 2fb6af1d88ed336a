/*
 * Edits a set of email delivery options: recipients, sender, SMTP server and port, SMTP login and
 * report format. The constructor stores the options object and the resource strings. On Load,
 * LoadData copies the options into the controls, UpdateDialog sets which controls are enabled, and
 * Apply is disabled. Every editable control's change event ends in DialogChanged, which enables
 * Apply. Apply and OK run ValidateData, and when it passes, SaveData writes the controls back into
 * the options object that the EmailOptions property returns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace Reporter.CustomReports
{
	/// <summary>
	/// Summary description for EmailOptionsDialog.
	/// </summary>
	internal class EmailOptionsDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// LoadData puts this text in the password box when a user name exists. SaveData leaves
		/// SMTPPassword untouched while the box still holds exactly this text.
		/// </summary>
		private const string DummyPassword="DummyPassword";
		#region Class Members

		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.ComboBox cbReportFormat;
		private System.Windows.Forms.CheckBox chkOverride;
		private System.Windows.Forms.TabPage tabPageEmail;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox edCC;
		private System.Windows.Forms.Label lblCC;
		private System.Windows.Forms.TextBox edTo;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox edPassword;
		private System.Windows.Forms.TextBox edUserName;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.CheckBox chkSMTP;
		private System.Windows.Forms.TextBox edPort;
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.TextBox edServer;
		private System.Windows.Forms.Label lblServer;
		private System.Windows.Forms.TextBox edFrom;
		private System.Windows.Forms.Label lblFrom;
		private System.Windows.Forms.Label lblReportFormat;
		/// <summary>
		/// SaveData writes into this field, and the EmailOptions property returns it.
		/// </summary>
		private Reporter.CustomReports.AdvancedPage.EmailOptions _EmailOptions;
		private System.Windows.Forms.Label lblDesc;
		private reporterCRMI.ResStrings _Strings;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion
		#region Constructor & Destructor

		/// <summary>
		/// The options are not read here. LoadData reads them on Load, so emailOptions must be
		/// non-null before the dialog is shown, and strings supplies ValidateData's messages.
		/// </summary>
		public EmailOptionsDialog(reporterCRMI.ResStrings strings,Reporter.CustomReports.AdvancedPage.EmailOptions emailOptions)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_EmailOptions = emailOptions;
			_Strings = strings;
		}

		public EmailOptionsDialog()
		{
			MessageBox.Show("Email Options Dialog ");
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// The combo item order (pdf, xls, doc, rtf) is the index stored as ReportFormat.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EmailOptionsDialog));
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonApply = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageEmail = new System.Windows.Forms.TabPage();
			this.lblPassword = new System.Windows.Forms.Label();
			this.edPassword = new System.Windows.Forms.TextBox();
			this.edUserName = new System.Windows.Forms.TextBox();
			this.lblUserName = new System.Windows.Forms.Label();
			this.chkSMTP = new System.Windows.Forms.CheckBox();
			this.edPort = new System.Windows.Forms.TextBox();
			this.lblPort = new System.Windows.Forms.Label();
			this.edServer = new System.Windows.Forms.TextBox();
			this.lblServer = new System.Windows.Forms.Label();
			this.edFrom = new System.Windows.Forms.TextBox();
			this.lblFrom = new System.Windows.Forms.Label();
			this.edCC = new System.Windows.Forms.TextBox();
			this.lblCC = new System.Windows.Forms.Label();
			this.edTo = new System.Windows.Forms.TextBox();
			this.lblTo = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lblReportFormat = new System.Windows.Forms.Label();
			this.cbReportFormat = new System.Windows.Forms.ComboBox();
			this.chkOverride = new System.Windows.Forms.CheckBox();
			this.label10 = new System.Windows.Forms.Label();
			this.lblDesc = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.tabControl1.SuspendLayout();
			this.tabPageEmail.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOk.Location = new System.Drawing.Point(141, 393);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.TabIndex = 1;
			this.buttonOk.Text = "Ok";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(222, 393);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonApply
			// 
			this.buttonApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonApply.Location = new System.Drawing.Point(303, 393);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.TabIndex = 3;
			this.buttonApply.Text = "&Apply";
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.tabPageEmail});
			this.tabControl1.Location = new System.Drawing.Point(6, 7);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(372, 380);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPageEmail
			// 
			this.tabPageEmail.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.lblPassword,
																					   this.edPassword,
																					   this.edUserName,
																					   this.lblUserName,
																					   this.chkSMTP,
																					   this.edPort,
																					   this.lblPort,
																					   this.edServer,
																					   this.lblServer,
																					   this.edFrom,
																					   this.lblFrom,
																					   this.edCC,
																					   this.lblCC,
																					   this.edTo,
																					   this.lblTo,
																					   this.label1,
																					   this.lblReportFormat,
																					   this.cbReportFormat,
																					   this.chkOverride,
																					   this.label10,
																					   this.lblDesc,
																					   this.pictureBox2});
			this.tabPageEmail.Location = new System.Drawing.Point(4, 22);
			this.tabPageEmail.Name = "tabPageEmail";
			this.tabPageEmail.Size = new System.Drawing.Size(364, 354);
			this.tabPageEmail.TabIndex = 1;
			this.tabPageEmail.Text = "Email Options";
			this.tabPageEmail.Visible = false;
			// 
			// lblPassword
			// 
			this.lblPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPassword.Location = new System.Drawing.Point(29, 247);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(64, 14);
			this.lblPassword.TabIndex = 16;
			this.lblPassword.Text = "Pass&word:";
			this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// edPassword
			// 
			this.edPassword.Location = new System.Drawing.Point(101, 244);
			this.edPassword.MaxLength = 255;
			this.edPassword.Name = "edPassword";
			this.edPassword.PasswordChar = '*';
			this.edPassword.Size = new System.Drawing.Size(251, 20);
			this.edPassword.TabIndex = 17;
			this.edPassword.Text = "";
			this.edPassword.TextChanged += new System.EventHandler(this.DialogChanged);
			// 
			// edUserName
			// 
			this.edUserName.Location = new System.Drawing.Point(101, 220);
			this.edUserName.MaxLength = 255;
			this.edUserName.Name = "edUserName";
			this.edUserName.Size = new System.Drawing.Size(251, 20);
			this.edUserName.TabIndex = 15;
			this.edUserName.Text = "";
			this.edUserName.TextChanged += new System.EventHandler(this.DialogChanged);
			// 
			// lblUserName
			// 
			this.lblUserName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblUserName.Location = new System.Drawing.Point(29, 223);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(64, 14);
			this.lblUserName.TabIndex = 14;
			this.lblUserName.Text = "&User name:";
			this.lblUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkSMTP
			// 
			this.chkSMTP.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkSMTP.Location = new System.Drawing.Point(13, 196);
			this.chkSMTP.Name = "chkSMTP";
			this.chkSMTP.Size = new System.Drawing.Size(256, 17);
			this.chkSMTP.TabIndex = 13;
			this.chkSMTP.Text = "S&MTP Server requires login";
			this.chkSMTP.CheckedChanged += new System.EventHandler(this.chkSMTP_CheckedChanged);
			// 
			// edPort
			// 
			this.edPort.Location = new System.Drawing.Point(292, 166);
			this.edPort.MaxLength = 5;
			this.edPort.Name = "edPort";
			this.edPort.Size = new System.Drawing.Size(59, 20);
			this.edPort.TabIndex = 12;
			this.edPort.Text = "25";
			this.edPort.TextChanged += new System.EventHandler(this.DialogChanged);
			// 
			// lblPort
			// 
			this.lblPort.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPort.Location = new System.Drawing.Point(258, 169);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(32, 14);
			this.lblPort.TabIndex = 11;
			this.lblPort.Text = "&Port:";
			this.lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// edServer
			// 
			this.edServer.Location = new System.Drawing.Point(59, 166);
			this.edServer.MaxLength = 255;
			this.edServer.Name = "edServer";
			this.edServer.Size = new System.Drawing.Size(195, 20);
			this.edServer.TabIndex = 10;
			this.edServer.Text = "127.0.0.1";
			this.edServer.TextChanged += new System.EventHandler(this.DialogChanged);
			// 
			// lblServer
			// 
			this.lblServer.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblServer.Location = new System.Drawing.Point(13, 169);
			this.lblServer.Name = "lblServer";
			this.lblServer.Size = new System.Drawing.Size(38, 14);
			this.lblServer.TabIndex = 9;
			this.lblServer.Text = "&Server:";
			this.lblServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// edFrom
			// 
			this.edFrom.Location = new System.Drawing.Point(59, 142);
			this.edFrom.MaxLength = 255;
			this.edFrom.Name = "edFrom";
			this.edFrom.Size = new System.Drawing.Size(293, 20);
			this.edFrom.TabIndex = 8;
			this.edFrom.Text = "reporter@127.0.0.1";
			this.edFrom.TextChanged += new System.EventHandler(this.DialogChanged);
			// 
			// lblFrom
			// 
			this.lblFrom.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblFrom.Location = new System.Drawing.Point(13, 145);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(38, 14);
			this.lblFrom.TabIndex = 7;
			this.lblFrom.Text = "&From:";
			this.lblFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// edCC
			// 
			this.edCC.Location = new System.Drawing.Point(59, 118);
			this.edCC.MaxLength = 255;
			this.edCC.Name = "edCC";
			this.edCC.Size = new System.Drawing.Size(293, 20);
			this.edCC.TabIndex = 6;
			this.edCC.Text = "";
			this.edCC.TextChanged += new System.EventHandler(this.DialogChanged);
			// 
			// lblCC
			// 
			this.lblCC.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCC.Location = new System.Drawing.Point(13, 121);
			this.lblCC.Name = "lblCC";
			this.lblCC.Size = new System.Drawing.Size(38, 14);
			this.lblCC.TabIndex = 5;
			this.lblCC.Text = "&CC:";
			this.lblCC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// edTo
			// 
			this.edTo.Location = new System.Drawing.Point(59, 94);
			this.edTo.MaxLength = 255;
			this.edTo.Name = "edTo";
			this.edTo.Size = new System.Drawing.Size(293, 20);
			this.edTo.TabIndex = 4;
			this.edTo.Text = "administrator@localhost";
			this.edTo.TextChanged += new System.EventHandler(this.DialogChanged);
			// 
			// lblTo
			// 
			this.lblTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblTo.Location = new System.Drawing.Point(13, 97);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(38, 14);
			this.lblTo.TabIndex = 3;
			this.lblTo.Text = "&To:";
			this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Location = new System.Drawing.Point(13, 278);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(338, 2);
			this.label1.TabIndex = 18;
			this.label1.Text = "label1";
			// 
			// lblReportFormat
			// 
			this.lblReportFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblReportFormat.Location = new System.Drawing.Point(13, 288);
			this.lblReportFormat.Name = "lblReportFormat";
			this.lblReportFormat.Size = new System.Drawing.Size(76, 14);
			this.lblReportFormat.TabIndex = 19;
			this.lblReportFormat.Text = "&Report format:";
			this.lblReportFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbReportFormat
			// 
			this.cbReportFormat.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			this.cbReportFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbReportFormat.Items.AddRange(new object[] {
																"Adobe Acrobat (*.pdf)",
																"Microsoft Excel (*.xls)",
																"Microsoft Word (*.doc)",
																"Rich Text Format (*.rtf)"});
			this.cbReportFormat.Location = new System.Drawing.Point(13, 304);
			this.cbReportFormat.Name = "cbReportFormat";
			this.cbReportFormat.Size = new System.Drawing.Size(338, 21);
			this.cbReportFormat.TabIndex = 20;
			this.cbReportFormat.SelectedIndexChanged += new System.EventHandler(this.DialogChanged);
			// 
			// chkOverride
			// 
			this.chkOverride.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkOverride.Location = new System.Drawing.Point(13, 68);
			this.chkOverride.Name = "chkOverride";
			this.chkOverride.Size = new System.Drawing.Size(312, 17);
			this.chkOverride.TabIndex = 2;
			this.chkOverride.Text = "&Override the default email options for this report:";
			this.chkOverride.CheckedChanged += new System.EventHandler(this.chkOverride_CheckedChanged);
			// 
			// label10
			// 
			this.label10.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label10.Location = new System.Drawing.Point(13, 58);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(338, 2);
			this.label10.TabIndex = 1;
			this.label10.Text = "label10";
			// 
			// lblDesc
			// 
			this.lblDesc.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			this.lblDesc.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDesc.Location = new System.Drawing.Point(55, 14);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(298, 30);
			this.lblDesc.TabIndex = 0;
			this.lblDesc.Text = "You can override the default email options for this scheduled report";
			this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(13, 13);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(32, 32);
			this.pictureBox2.TabIndex = 23;
			this.pictureBox2.TabStop = false;
			// 
			// EmailOptionsDialog
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(384, 423);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonOk,
																		  this.buttonCancel,
																		  this.buttonApply,
																		  this.tabControl1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EmailOptionsDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Email Alerts Options";
			this.Load += new System.EventHandler(this.EmailOptionsDialog_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPageEmail.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Dialog stuff
		/// <summary>
		/// Every field depends on the override box. The login fields also need the SMTP login box,
		/// so with override on and login off, user name and password are disabled.
		/// </summary>
		private void UpdateDialog()
		{
			edFrom.Enabled=chkOverride.Checked;
			edTo.Enabled=chkOverride.Checked;
			edCC.Enabled = chkOverride.Checked;
			edServer.Enabled=chkOverride.Checked;
			edPort.Enabled=chkOverride.Checked;
			chkSMTP.Enabled=chkOverride.Checked;
			lblTo.Enabled=chkOverride.Checked;
			lblCC.Enabled = chkOverride.Checked;
			lblServer.Enabled=chkOverride.Checked;
			lblPort.Enabled=chkOverride.Checked;
			lblFrom.Enabled = chkOverride.Checked;
			
			edUserName.Enabled =chkOverride.Checked && chkSMTP.Checked;
			edPassword.Enabled=chkOverride.Checked && chkSMTP.Checked;
			lblUserName.Enabled=chkOverride.Checked && chkSMTP.Checked;
			lblPassword.Enabled=chkOverride.Checked && chkSMTP.Checked;
			
			cbReportFormat.Enabled=chkOverride.Checked;
			lblReportFormat.Enabled=chkOverride.Checked;
			// With no format chosen (for example, ReportFormat was -1), the first item is selected
			// so that SaveData never stores -1 here.
			if (cbReportFormat.SelectedIndex==-1 && cbReportFormat.Items.Count>0)
			{
				cbReportFormat.SelectedIndex=0;
			}

		}

		public Reporter.CustomReports.AdvancedPage.EmailOptions EmailOptions
		{
			get
			{
				return _EmailOptions;
			}
		}
		#endregion

		private void chkOverride_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateDialog();
			DialogChanged(sender,e);
		
		}

		private void chkSMTP_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateDialog();
			DialogChanged(sender,e);
		
		}

		private void EmailOptionsDialog_Load(object sender, System.EventArgs e)
		{
			LoadData();
			UpdateDialog();
			// LoadData's assignments raise TextChanged and CheckedChanged, which call
			// DialogChanged. Disabling Apply here means the dialog opens with no pending changes.
			buttonApply.Enabled=false;
		}
		#region Class Functions
		private void LoadData()
		{
			chkOverride.Checked=_EmailOptions.OverrideEmail;
			edTo.Text=_EmailOptions.ToEmailAdress ;
			edCC.Text=_EmailOptions.CCEmailAdress ;
			edFrom.Text=_EmailOptions.FromEmailAdress;
			edServer.Text=_EmailOptions.SMTPServer;
			edPort.Text=_EmailOptions.SMTPServerPort;
			chkSMTP.Checked=_EmailOptions.SMTPRequiresAuth;
			edUserName.Text=_EmailOptions.SMTPUser;
			// An empty user name clears the password box, so saving later writes an empty
			// SMTPPassword.
			if (edUserName.Text.Length>0)
			{
				edPassword.Text=DummyPassword;
			}
			else
			{
				edPassword.Text="";
			}
			// ComboBox throws if this value is below -1 or not less than the item count, which is
			// 4.
			cbReportFormat.SelectedIndex=_EmailOptions.ReportFormat;
		}

		private void SaveData()
		{
			_EmailOptions.OverrideEmail=chkOverride.Checked;
			_EmailOptions.ToEmailAdress=edTo.Text;
			_EmailOptions.CCEmailAdress=edCC.Text;
			_EmailOptions.FromEmailAdress=edFrom.Text;
			_EmailOptions.SMTPServer=edServer.Text;
			_EmailOptions.SMTPServerPort=edPort.Text ;
			_EmailOptions.SMTPRequiresAuth=chkSMTP.Checked;
			_EmailOptions.SMTPUser=edUserName.Text;
			// An untouched placeholder keeps the stored password. Typing anything else, including
			// clearing the box, replaces it.
			if (edPassword.Text!=DummyPassword)
			{
				_EmailOptions.SMTPPassword=edPassword.Text;
			}
			_EmailOptions.ReportFormat=cbReportFormat.SelectedIndex ;


		}
		#endregion

		private void DialogChanged(object sender, System.EventArgs e)
		{
			// Apply's enabled state serves as the unsaved-changes flag that buttonOk_Click checks.
			buttonApply.Enabled=true;
		
		}

		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			// Pressing Enter or a repeated click after a save does nothing, because Apply is
			// disabled once the data is saved.
			if (!buttonApply.Enabled) return;
			if (ValidateData())
			{
				buttonApply.Enabled=false;
				SaveData();
			}
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			// With no pending edits, OK closes without validating or saving.
			if (!buttonApply.Enabled) 
			{
				DialogResult = DialogResult.OK;
				return;
			}
			if (ValidateData())
			{
				// If validation fails, DialogResult stays unset, so the dialog remains open with
				// focus on the bad field.
				this.DialogResult = DialogResult.OK;
				SaveData();
			}

		}
		#region ValidateData
		/// <summary>
		/// Checks run in a fixed order: To, To format, optional CC, server, port, and user name
		/// when login is required. The first failure shows a message, focuses that field and
		/// returns false. With override off, nothing is checked.
		/// </summary>
		private bool ValidateData()
		{

			if (chkOverride.Checked)
			{
				
				if(edTo.Text.Trim().Length==0)
				{
					System.Windows.Forms.MessageBox.Show(this,_Strings.GetString("IDS_ERROR_TO_FIELD_EMPTY") ,_Strings.GetString("IDS_MsgBox_Title"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					edTo.Focus();
					return false;
				}

				if (!isEmail(edTo.Text))
				{
					System.Windows.Forms.MessageBox.Show(this,_Strings.GetString("IDS_INVALIDEMAILADDRESS") ,_Strings.GetString("IDS_MsgBox_Title"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					edTo.SelectAll();
					edTo.Focus();
					return false;
				
				}
				if ((edCC.Text.Trim().Length>0) && !isEmail(edCC.Text))
				{
					System.Windows.Forms.MessageBox.Show(this,_Strings.GetString("IDS_INVALIDEMAILADDRESS") ,_Strings.GetString("IDS_MsgBox_Title"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					edCC.SelectAll();
					edCC.Focus();
					return false;
				
				}
				if(edServer.Text.Trim().Length==0)
				{
					System.Windows.Forms.MessageBox.Show(this,_Strings.GetString("IDS_ERROR_SERVER") ,_Strings.GetString("IDS_MsgBox_Title"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					edServer.SelectAll();
					edServer.Focus();					
					return false;
				}
				// valid port between 1 and 65535
				try 
				{
					// An empty or non-numeric entry throws and is caught below. "0" and "70000"
					// parse but fail the range test; MaxLength 5 keeps the text within int.
					int p=Convert.ToInt32(edPort.Text);
					if (p<1 || p>65535)
					{
						System.Windows.Forms.MessageBox.Show(this,_Strings.GetString("IDS_INVALIDPORTNUMBER") ,_Strings.GetString("IDS_MsgBox_Title"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
						edPort.SelectAll();
						edPort.Focus();					
						return false;

					}
				}
				catch
				{
					System.Windows.Forms.MessageBox.Show(this,_Strings.GetString("IDS_INVALIDPORTNUMBER") ,_Strings.GetString("IDS_MsgBox_Title"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					edPort.SelectAll();
					edPort.Focus();					
					return false;
				}

				if (chkSMTP.Checked && edUserName.Text.Trim().Length==0)
				{
					System.Windows.Forms.MessageBox.Show(this,_Strings.GetString("IDS_ERROR_USER") ,_Strings.GetString("IDS_MsgBox_Title"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					edUserName.SelectAll();
					edUserName.Focus();					
					return false;
				
				}
				

			}
			return true;		
		}
		public static bool isEmail (string inputEmail)
		{
			string email=inputEmail.Trim();
			int cIndexAt=0;
			int cAtCount=0;
			foreach (char c in email)
			{
				// cIndexAt is the current character's index, so this rejects a leading or trailing
				// '@' before counting.
				if((c=='@') && ((cIndexAt==0) || (cIndexAt==(email.Length-1)))) return false;
				if (c=='@') cAtCount++;
				cIndexAt++;
			}
			if (cAtCount==1) return true;
			return false;
      
		}
		#endregion
	}
}
