/*
 * Lets the user override, for one scheduled report, the folder a report is saved in and its file
 * format. The constructor keeps the given options and resource strings and sets translated
 * captions. On Load, LoadData copies the options into the controls and UpdateDialog enables the
 * folder and format fields only while the override box is checked. OK runs ValidateData and, if it
 * passes, SaveData writes the controls back into _FolderOptions, which the FolderOptions property
 * returns. Cancel closes without calling SaveData.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Reporter.CustomReports
{
	/// <summary>
	/// Folder counterpart of EmailOptionsDialog: where a scheduled report is saved, and in which
	/// format, when the defaults are overridden.
	/// </summary>
	internal class FolderOptionsDialog : System.Windows.Forms.Form
	{
		#region Class Members

		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageFolder;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.CheckBox chkOverride;
		private System.Windows.Forms.Label lblFolder;
		private System.Windows.Forms.TextBox edFolder;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblReportFormat;
		private System.Windows.Forms.ComboBox cbReportFormat;
		/// <summary>
		/// Read by LoadData and written by SaveData; nothing else in the dialog touches it.
		/// </summary>
		private Reporter.CustomReports.AdvancedPage.FolderOptions _FolderOptions;
		/// <summary>
		/// Used only for the message box text in ValidateData; captions come from ResxManager
		/// instead.
		/// </summary>
		private reporterCRMI.ResStrings _Strings;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion
		#region Constructor & Destructor

		public FolderOptionsDialog(reporterCRMI.ResStrings strings, Reporter.CustomReports.AdvancedPage.FolderOptions folderOptions)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_FolderOptions = folderOptions;
			_Strings = strings;

			// These run after InitializeComponent, so they replace the English texts the designer
			// code sets.
			this.Text = ResxManager.GetInstance.GetString("FolderOptionsDialog_Title");
			tabPageFolder.Text = ResxManager.GetInstance.GetString("FolderOptionsDialog_TabFolder");
			lblDesc.Text = ResxManager.GetInstance.GetString("FolderOptionsDialog_Desc");
			chkOverride.Text = ResxManager.GetInstance.GetString("FolderOptionsDialog_ChkOverride");
			lblFolder.Text = ResxManager.GetInstance.GetString("FolderOptionsDialog_LblFolder");
			btnBrowse.Text = ResxManager.GetInstance.GetString("FolderOptionsDialog_BtnBrowse");
			lblReportFormat.Text = ResxManager.GetInstance.GetString("FolderOptionsDialog_LblReportFormat");
			buttonOk.Text = ResxManager.GetInstance.GetString("FolderOptionsDialog_BtnOk");
			buttonCancel.Text = ResxManager.GetInstance.GetString("FolderOptionsDialog_BtnCancel");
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
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FolderOptionsDialog));
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageFolder = new System.Windows.Forms.TabPage();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lblDesc = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.chkOverride = new System.Windows.Forms.CheckBox();
			this.lblFolder = new System.Windows.Forms.Label();
			this.edFolder = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.lblReportFormat = new System.Windows.Forms.Label();
			this.cbReportFormat = new System.Windows.Forms.ComboBox();
			this.tabControl1.SuspendLayout();
			this.tabPageFolder.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOk.Location = new System.Drawing.Point(222, 249);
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
			this.buttonCancel.Location = new System.Drawing.Point(303, 249);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.tabPageFolder});
			this.tabControl1.Location = new System.Drawing.Point(6, 7);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(372, 236);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPageFolder
			// 
			this.tabPageFolder.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.pictureBox2,
																						this.lblDesc,
																						this.label10,
																						this.chkOverride,
																						this.lblFolder,
																						this.edFolder,
																						this.btnBrowse,
																						this.label1,
																						this.lblReportFormat,
																						this.cbReportFormat});
			this.tabPageFolder.Location = new System.Drawing.Point(4, 22);
			this.tabPageFolder.Name = "tabPageFolder";
			this.tabPageFolder.Size = new System.Drawing.Size(364, 210);
			this.tabPageFolder.TabIndex = 1;
			this.tabPageFolder.Text = "Folder Options";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(13, 13);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(32, 32);
			this.pictureBox2.TabIndex = 10;
			this.pictureBox2.TabStop = false;
			// 
			// lblDesc
			// 
			this.lblDesc.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			this.lblDesc.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDesc.Location = new System.Drawing.Point(55, 14);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(298, 30);
			this.lblDesc.TabIndex = 0;
			this.lblDesc.Text = "You can override the default folder options for this scheduled report";
			this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label10
			// 
			this.label10.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label10.Location = new System.Drawing.Point(13, 58);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(338, 2);
			this.label10.TabIndex = 1;
			// 
			// chkOverride
			// 
			this.chkOverride.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkOverride.Location = new System.Drawing.Point(13, 68);
			this.chkOverride.Name = "chkOverride";
			this.chkOverride.Size = new System.Drawing.Size(312, 17);
			this.chkOverride.TabIndex = 2;
			this.chkOverride.Text = "&Override the default folder options for this report:";
			this.chkOverride.CheckedChanged += new System.EventHandler(this.chkOverride_CheckedChanged);
			// 
			// lblFolder
			// 
			this.lblFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblFolder.Location = new System.Drawing.Point(13, 97);
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.Size = new System.Drawing.Size(338, 14);
			this.lblFolder.TabIndex = 3;
			this.lblFolder.Text = "&Folder:";
			this.lblFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// edFolder
			// 
			this.edFolder.Location = new System.Drawing.Point(13, 114);
			this.edFolder.MaxLength = 255;
			this.edFolder.Name = "edFolder";
			this.edFolder.Size = new System.Drawing.Size(257, 20);
			this.edFolder.TabIndex = 4;
			this.edFolder.Text = "";
			// 
			// btnBrowse
			// 
			this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnBrowse.Location = new System.Drawing.Point(276, 113);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.TabIndex = 5;
			this.btnBrowse.Text = "&Browse...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// label1
			// 
			this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Location = new System.Drawing.Point(13, 148);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(338, 2);
			this.label1.TabIndex = 6;
			// 
			// lblReportFormat
			// 
			this.lblReportFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblReportFormat.Location = new System.Drawing.Point(13, 158);
			this.lblReportFormat.Name = "lblReportFormat";
			this.lblReportFormat.Size = new System.Drawing.Size(338, 14);
			this.lblReportFormat.TabIndex = 7;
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
			this.cbReportFormat.Location = new System.Drawing.Point(13, 174);
			this.cbReportFormat.Name = "cbReportFormat";
			this.cbReportFormat.Size = new System.Drawing.Size(338, 21);
			this.cbReportFormat.TabIndex = 8;
			// 
			// FolderOptionsDialog
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(384, 279);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonOk,
																		  this.buttonCancel,
																		  this.tabControl1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FolderOptionsDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Report Storage Options";
			this.Load += new System.EventHandler(this.FolderOptionsDialog_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPageFolder.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Dialog stuff
		private void UpdateDialog()
		{
			lblFolder.Enabled = chkOverride.Checked;
			edFolder.Enabled = chkOverride.Checked;
			btnBrowse.Enabled = chkOverride.Checked;
			lblReportFormat.Enabled = chkOverride.Checked;
			cbReportFormat.Enabled = chkOverride.Checked;
			// Whenever nothing is selected, the first format (pdf) is picked, so SaveData does not
			// store -1 after a stored ReportFormat of -1 cleared the selection. This runs on every
			// toggle, whether or not override is on.
			if (cbReportFormat.SelectedIndex == -1 && cbReportFormat.Items.Count > 0)
			{
				cbReportFormat.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// The options passed in, changed only when the dialog returns OK.
		/// </summary>
		public Reporter.CustomReports.AdvancedPage.FolderOptions FolderOptions
		{
			get
			{
				return _FolderOptions;
			}
		}
		#endregion

		private void chkOverride_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateDialog();
		}

		/// <summary>
		/// The explicit UpdateDialog call is needed because setting Checked in LoadData raises
		/// CheckedChanged only when the value changes, so an unchecked override would otherwise
		/// leave the fields enabled.
		/// </summary>
		private void FolderOptionsDialog_Load(object sender, System.EventArgs e)
		{
			LoadData();
			UpdateDialog();
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			// The browser starts at the typed path; if it is cancelled, the text box keeps what
			// was there.
			dlg.SelectedPath = edFolder.Text;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				edFolder.Text = dlg.SelectedPath;
			}
		}

		/// <summary>
		/// An invalid field keeps the dialog open, because DialogResult is set only on success.
		/// </summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			if (ValidateData())
			{
				SaveData();
				// buttonOk has no DialogResult of its own, unlike buttonCancel, so the form closes
				// only through this assignment.
				this.DialogResult = DialogResult.OK;
			}
		}

		#region Class Functions
		private void LoadData()
		{
			chkOverride.Checked = _FolderOptions.OverrideFolderOptions;
			// A value outside 0 to 3 other than -1 makes the SelectedIndex setter below throw
			// ArgumentOutOfRangeException.
			edFolder.Text = _FolderOptions.Folder;
			// ReportFormat is an index into the combo items (0 pdf, 1 xls, 2 doc, 3 rtf), as in
			// EmailOptionsDialog.
			cbReportFormat.SelectedIndex = _FolderOptions.ReportFormat;
		}

		private void SaveData()
		{
			// Folder and format are stored even when override is off, so values typed before
			// unchecking the box are kept.
			_FolderOptions.OverrideFolderOptions = chkOverride.Checked;
			_FolderOptions.Folder = edFolder.Text;
			_FolderOptions.ReportFormat = cbReportFormat.SelectedIndex;
		}

		/// <summary>
		/// Nothing is checked when override is off; otherwise a folder must be given.
		/// </summary>
		private bool ValidateData()
		{
			// A folder of only spaces counts as empty, but a valid one is saved as typed, without
			// trimming.
			if (chkOverride.Checked && edFolder.Text.Trim().Length == 0)
			{
				System.Windows.Forms.MessageBox.Show(this, _Strings.GetString("IDS_ERROR_FOLDER_EMPTY"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				// Focus returns to the folder box so the user can type a path at once.
				edFolder.Focus();
				return false;
			}
			return true;
		}
		#endregion
	}
}
