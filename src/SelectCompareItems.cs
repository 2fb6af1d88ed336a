/*
 * Provides the wizard page where the user picks which sections a comparison report contains and,
 * optionally, a standard host scan to compare against. The constructor fills the checked list with
 * a fixed set of section keys, all checked. `InitializePage` reads saved settings from a filter in
 * `_Data.FilterFramework`, so `Data`, `FilterProfile` and `FilterScanTarget` must be set before it
 * runs. It restores the `compareSections` checks and, when the filter holds a `standard`, loads
 * matching scans from the database and reselects the saved one. `ValidateData` and `SaveData`
 * check the choices and write them back to the filter's `tabCompare` tab.
 */
using System;
using System.Windows.Forms;
using reporterCRMI;
using ADODB;
using LandetroLogging;
using System.Collections;
using System.Globalization;

namespace Reporter.CustomReports
{
	/// <summary>
	/// Implements `IWizardPage`: the wizard calls `InitializePage` on entry, `ValidateData` before
	/// leaving, and `SaveData` to store the result.
	/// </summary>
	public class SelectCompareItems : System.Windows.Forms.UserControl, IWizardPage
	{
		/// <summary>
		/// Switches the standard-host label, the standard-host list and the `chooseStandard` flag
		/// together, so the enabled controls match what `ValidateData` and `SaveData` will demand.
		/// </summary>
		public void SetHasStandard(bool hasStandard)
		{
			lblStandard.Enabled = hasStandard;
			lvStandard.Enabled = hasStandard;
			chooseStandard = hasStandard;
		}
		/// <summary>
		/// Set through `Strings`. `ValidateData` reads its message-box texts from it, so it must be
		/// assigned before validation can fail.
		/// </summary>
		ResStrings _Strings;
		
		WizardData _Data;
		/// <summary>
		/// Becomes true after the first successful `InitializePage`. Later visits then keep the
		/// user's current checks instead of reloading them from the filter.
		/// </summary>
		private bool _IsInitialized = false;

		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Label lblCheckDescription;
		private System.Windows.Forms.Label lblCheckTitle;
		private System.Windows.Forms.PictureBox pictureTop;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckedListBox chklbCompareItems;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblCompareItems;
		private System.Windows.Forms.ColumnHeader colHost;
		private System.Windows.Forms.ColumnHeader colDateScanned;
		private System.Windows.Forms.Label lblStandard;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mnuItmChkAll;
		private System.Windows.Forms.MenuItem mnuItmUnChkAll;
		private System.Windows.Forms.ListView lvStandard;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private ArrayList chkbCompareArray = new ArrayList();
		/// <summary>
		/// Compared for equality with `Scans.Profile` in `FillHostsListView`. With the empty
		/// default, only scans with an empty profile match.
		/// </summary>
		private string filterProfile = "";
		/// <summary>
		/// Compared with `Scans.ScanTarget` the same way `filterProfile` is compared with the
		/// profile.
		/// </summary>
		private string filterScanTarget = "";
		/// <summary>
		/// Copied onto the section list and its label on every `InitializePage`, so a change made
		/// between visits takes effect.
		/// </summary>
		private bool enableSections = true;
		/// <summary>
		/// When true, `ValidateData` requires a selected host and `SaveData` writes the three
		/// standard properties.
		/// </summary>
		private bool chooseStandard = false;

		public SelectCompareItems()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Replaces the designer's fixed English texts with localized ones from `ResxManager`.
			lblCheckTitle.Text = ResxManager.GetInstance.GetString("SelectCompareItems_Title");
			lblCheckDescription.Text = ResxManager.GetInstance.GetString("SelectCompareItems_TitleDesc");
			lblCompareItems.Text = ResxManager.GetInstance.GetString("SelectCompareItems_LblCompareItems");
			lblStandard.Text = ResxManager.GetInstance.GetString("SelectCompareItems_LblStandard");
			lvStandard.Columns[0].Text = ResxManager.GetInstance.GetString("SelectCompareItems_ColHost");
			lvStandard.Columns[1].Text = ResxManager.GetInstance.GetString("SelectCompareItems_DateScanned");
			
			// Each item's display text is looked up under the same key in the `CompareUI` module
			// of the plugin's strings file. The key itself is what gets saved, so the list order
			// here is also the order of keys in the saved string.
			chklbCompareItems.Items.Clear();
			PluginConfig pluginConfig = new PluginConfig("mainPluginLNSS9Id");
			ResStrings m_LanguageStrings = new ResStrings(pluginConfig.ModuleStringsFile);
			m_LanguageStrings.SetModule("CompareUI");  
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctUsers"), "ctUsers"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctGroups"), "ctGroups"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctTCPPorts"), "ctTCPPorts"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctUDPPorts"), "ctUDPPorts"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctServices"), "ctServices"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctNames"), "ctNames"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctTransports"), "ctTransports"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctShares"), "ctShares"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctMailAlerts"), "ctMailAlerts"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctInfoAlerts"), "ctInfoAlerts"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctHotfixes"), "ctHotfixes"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctFTPAlerts"), "ctFTPAlerts"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctDNSAlerts"), "ctDNSAlerts"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctCGIAbuses"), "ctCGIAbuses"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctBackdoors"), "ctBackdoors"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctRegistry"), "ctRegistry"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctServiceAlerts"), "ctServiceAlerts"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctMissingHotfixes"), "ctMissingHotfixes"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctSecurityAudit"), "ctSecurityAudit"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctRPCServices"), "ctRPCServices"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctRPCAlerts"), "ctRPCAlerts"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctRegistryAlerts"), "ctRegistryAlerts"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctNetBIOSAlerts"), "ctNetBIOSAlerts"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctMiscAlerts"), "ctMiscAlerts"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctPasswordPolicy"), "ctPasswordPolicy"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctApplications"), "ctApplications"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctUSBDevices"), "ctUSBDevices"), CheckState.Checked);

			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctDrives"), "ctDrives"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctProcessors"), "ctProcessors"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctMotherboards"), "ctMotherboards"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctStorageDevices"), "ctStorageDevices"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctDisplayAdapters"), "ctDisplayAdapters"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctMemory"), "ctMemory"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctOtherHardwareDevices"), "ctOtherHardwareDevices"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctVulnerabilityLevel"), "ctVulnerabilityLevel"), CheckState.Checked);
			
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctAutomaticRemediation"), "ctAutomaticRemediation"), CheckState.Checked);
			chklbCompareItems.Items.Add(new CompareItemCheckBox(m_LanguageStrings.GetString("ctGeneralScans"), "ctGeneralScans"), CheckState.Checked);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed explicitly. The child controls are released
			// by `base.Dispose`.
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
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectCompareItems));
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblCheckDescription = new System.Windows.Forms.Label();
			this.lblCheckTitle = new System.Windows.Forms.Label();
			this.pictureTop = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.chklbCompareItems = new System.Windows.Forms.CheckedListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lblCompareItems = new System.Windows.Forms.Label();
			this.lblStandard = new System.Windows.Forms.Label();
			this.lvStandard = new System.Windows.Forms.ListView();
			this.colHost = new System.Windows.Forms.ColumnHeader();
			this.colDateScanned = new System.Windows.Forms.ColumnHeader();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mnuItmChkAll = new System.Windows.Forms.MenuItem("Check All");
			this.mnuItmUnChkAll = new System.Windows.Forms.MenuItem("Uncheck All");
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
			this.lblCheckDescription.TabIndex = 6;
			this.lblCheckDescription.Text = "Specify the settings by wich the comparison will be made";
			// 
			// lblCheckTitle
			// 
			this.lblCheckTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCheckTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Bold);
			this.lblCheckTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblCheckTitle.Location = new System.Drawing.Point(16, 10);
			this.lblCheckTitle.Name = "lblCheckTitle";
			this.lblCheckTitle.Size = new System.Drawing.Size(408, 17);
			this.lblCheckTitle.TabIndex = 5;
			this.lblCheckTitle.Text = "Compare settings";
			// 
			// pictureTop
			// 
			this.pictureTop.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.pictureTop.Image = ((System.Drawing.Image)(resources.GetObject("pictureTop.Image")));
			this.pictureTop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pictureTop.Location = new System.Drawing.Point(438, 8);
			this.pictureTop.Name = "pictureTop";
			this.pictureTop.Size = new System.Drawing.Size(48, 48);
			this.pictureTop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureTop.TabIndex = 4;
			this.pictureTop.TabStop = false;
			// 
			// label1
			// 
			this.label1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(0, 62);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(495, 2);
			this.label1.TabIndex = 3;
			// 
			// chklbCompareItems
			// 
			this.chklbCompareItems.ContextMenu = this.contextMenu1;
			this.chklbCompareItems.Location = new System.Drawing.Point(8, 120);
			this.chklbCompareItems.Name = "chklbCompareItems";
			this.chklbCompareItems.Size = new System.Drawing.Size(200, 184);
			this.chklbCompareItems.TabIndex = 2;
			this.chklbCompareItems.CheckOnClick = true;
			// 
			// label3
			// 
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(224, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(3, 232);
			this.label3.TabIndex = 15;
			// 
			// lblCompareItems
			// 
			this.lblCompareItems.Location = new System.Drawing.Point(8, 80);
			this.lblCompareItems.Name = "lblCompareItems";
			this.lblCompareItems.Size = new System.Drawing.Size(192, 32);
			this.lblCompareItems.TabIndex = 18;
			this.lblCompareItems.Text = "Specify the sections that will appear in the comparison report :";
			// 
			// lblStandard
			// 
			this.lblStandard.Enabled = false;
			this.lblStandard.Location = new System.Drawing.Point(240, 80);
			this.lblStandard.Name = "lblStandard";
			this.lblStandard.Size = new System.Drawing.Size(240, 32);
			this.lblStandard.TabIndex = 19;
			this.lblStandard.Text = "Choose the standard host for Security Settings Comparison :";
			// 
			// lvStandard
			// 
			this.lvStandard.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.colHost,
																						 this.colDateScanned});
			this.lvStandard.Enabled = false;
			this.lvStandard.FullRowSelect = true;
			this.lvStandard.HideSelection = false;
			this.lvStandard.Location = new System.Drawing.Point(240, 120);
			this.lvStandard.MultiSelect = false;
			this.lvStandard.Name = "lvStandard";
			this.lvStandard.Size = new System.Drawing.Size(240, 184);
			this.lvStandard.TabIndex = 20;
			this.lvStandard.View = System.Windows.Forms.View.Details;
			// 
			// colHost
			// 
			this.colHost.Text = "Host";
			this.colHost.Width = 107;
			// 
			// colDateScanned
			// 
			this.colDateScanned.Text = "Date Scanned";
			this.colDateScanned.Width = 137;
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.Add(this.mnuItmChkAll);
			this.contextMenu1.MenuItems.Add(this.mnuItmUnChkAll);
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// mnuItmChkAll
			// 
			this.mnuItmChkAll.Click += new System.EventHandler(this.mnuItmChkAll_Click);
			// 
			// mnuItmUnChkAll
			// 
			this.mnuItmUnChkAll.Click += new System.EventHandler(this.mnuItmUnChkAll_Click);
			// 
			// SelectCompareItems
			// 
			this.Controls.Add(this.lvStandard);
			this.Controls.Add(this.lblStandard);
			this.Controls.Add(this.lblCompareItems);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.chklbCompareItems);
			this.Controls.Add(this.panelTop);
			this.Name = "SelectCompareItems";
			this.Size = new System.Drawing.Size(495, 313);
			this.panelTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		
		/// <summary>
		/// Picks the filter by wizard type. New reports, custom compare and new scheduled general
		/// reports use the default filter. `EditReport` looks up `FilterId`, and any other type
		/// looks up `ScheduleId`.
		/// </summary>
		private void LoadData()
		{
			Filter filter = new Filter(null, null);

			if ((_Data.Type == WizardType.NewReport)||(_Data.Type == WizardType.CustomCompareSpecify)||(_Data.Type == WizardType.NewScheduleGeneralReport)) 
				filter = _Data.FilterFramework.GetDefaultFilter();
			else if (_Data.Type == WizardType.EditReport)
			{
				filter = _Data.FilterFramework.FindFilter(_Data.FilterId);	
			}
			else filter = _Data.FilterFramework.FindFilter(_Data.ScheduleId);
			// A missing filter leaves the constructor's state: every section checked and no
			// standard selected.
			if (filter != null)
			{
				filter.SelectTab("tabCompare");
				string sections = filter.GetProperty("compareSections", true);
				// A null property keeps all defaults. Any other value, even an empty one, first
				// unchecks everything and then checks only the listed keys.
				if (sections != null)
				{
					for (int j = 0; j < chklbCompareItems.Items.Count; j++)
						chklbCompareItems.SetItemChecked(j, false);

					string[] tokens = sections.Split(';');
					// For example, `"ctUsers;ctShares"` leaves exactly those two checked. Unknown
					// tokens match nothing and are ignored, and the `break` stops at the first
					// matching item.
					for (int k = 0; k < tokens.Length; k++)
						for (int j = 0; j < chklbCompareItems.Items.Count; j++)
						{
							if (tokens[k] == (chklbCompareItems.Items[j] as CompareItemCheckBox).CompareTypeField)
							{
								chklbCompareItems.SetItemChecked(j, true);
								break;
							}
						}
				}
				if (FilterHasStandard(filter))
				{
					// The host list is loaded first because the saved standard is matched against
					// the rows this query returns.
					FillHostsListView();
					
					filter.SelectTab("tabCompare");
					string standard = filter.GetProperty("standard", true);
					// The value has the form `host;date` as written by `SaveData`. It is compared
					// with the first two sub-items, the host name and the `CreatedOn` text.
					string[] parts = standard.Split(';');
					for (int k = 0; k < lvStandard.Items.Count; k++)
					{
						if (lvStandard.Items[k].SubItems[0].Text == parts[0] && lvStandard.Items[k].SubItems[1].Text == parts[1])
						{
							lvStandard.Items[k].Selected = true;
							lvStandard.Items[k].Focused = true;
							lvStandard.Items[k].EnsureVisible();
							break;
						}
					}
				}
				
			}
		}

		/// <summary>
		/// Returns true only for a non-null, non-empty `standard` property. As a side effect it
		/// leaves the filter's `tabCompare` tab selected.
		/// </summary>
		public bool FilterHasStandard(Filter filter)
		{
			filter.SelectTab("tabCompare");
			string standard = filter.GetProperty("standard", true);
			return !(standard == null || standard.Length == 0);
		}

		public string FilterProfile
		{
			get
			{
				return filterProfile;
			}
			set
			{
				filterProfile = value;
			}
		}

		public string FilterScanTarget
		{
			get
			{
				return filterScanTarget;
			}
			set
			{
				filterScanTarget = value;
			}
		}

		public bool EnableSections
		{
			get
			{
				return enableSections;
			}
			set
			{
				enableSections = value;
			}
		}
		
		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal; `O'Neil`
		/// becomes `O''Neil`. Null is returned unchanged.
		/// </summary>
		private string Format4Sql(string s)
		{
			if (s == null)
				return s;
			// replace ' by ''
			s = s.Replace("'", "''");
			return s;
		}

		/// <summary>
		/// Rebuilds the list from scans whose profile and target match the filter fields, newest
		/// `CreatedOn` first. Each row becomes an item with four sub-items: host, date text,
		/// numeric date and scan id. Only the first two have column headers; `SaveData` reads all
		/// four by index.
		/// </summary>
		private void FillHostsListView()
		{
			lvStandard.Items.Clear();
			// A fixed `en-US` culture with a "." separator makes the numeric date text the same on
			// every machine, for example `12345.5`.
			CultureInfo culture = new CultureInfo("en-US",false);				
			ADODB.Connection adoDbConn = new ADODB.ConnectionClass();
			adoDbConn.Open(Data.DatabaseConnectionString,"","",0);
			ADODB.Recordset adoRs = new ADODB.Recordset();
			string ssql = "";
			// The two queries differ only in how `CreatedOn` is turned into a number: `CDbl` when
			// the provider is not `SQLOLEDB`, `cast ... as float` when it is.
			if (!IsOnSqlServer())
			{
				string filteredFilterProfileName = Format4Sql(filterProfile);
				ssql = "SELECT DISTINCT [Scan].[HostName], [Scans].[CreatedOn], CDbl([Scans].[CreatedOn]) AS [DblDate], [Scan].[ScanId]" + 
					"FROM [Scans] INNER JOIN [Scan] ON [Scans].[ScansID]=[Scan].[ScansID] WHERE [Scans].[Profile]='" + filteredFilterProfileName + "'" +
					" AND [Scans].[ScanTarget]='" + Format4Sql(filterScanTarget) + "'" +
					" ORDER BY [Scans].[CreatedOn] DESC";
			}
			else
			{
				string filteredFilterProfileName = Format4Sql(filterProfile);
				ssql = "SELECT DISTINCT [Scan].[HostName], [Scans].[CreatedOn], cast([Scans].[CreatedOn] as float) AS [DblDate], [Scan].[ScanId]" + 
					"FROM [Scans] INNER JOIN [Scan] ON [Scans].[ScansID]=[Scan].[ScansID] WHERE [Scans].[Profile]='" + filteredFilterProfileName + "'" +
					" AND [Scans].[ScanTarget]='" + Format4Sql(filterScanTarget) + "'" +
					" ORDER BY [Scans].[CreatedOn] DESC";
			}
			adoRs.Open(ssql, adoDbConn, CursorTypeEnum.adOpenDynamic, LockTypeEnum.adLockOptimistic, 1);
			if (!adoRs.EOF)
			{
				adoRs.MoveFirst();
			}
			string host = "";
			string date = "";
			string dateDbl = "";
			string scanId = "";
			while (!adoRs.EOF)
			{
				host = adoRs.Fields["HostName"].Value.ToString();
				date = adoRs.Fields["CreatedOn"].Value.ToString();
				scanId = adoRs.Fields["ScanId"].Value.ToString();
				culture.NumberFormat.NumberDecimalSeparator = ".";
				// The stored numeric value is computed here by parsing the date text and calling
				// `ToOADate` (whole days plus a fraction of a day), not taken from the `DblDate`
				// column.
				dateDbl = DateTime.Parse(date).ToOADate().ToString(culture);
				// Rows with an empty host or date are skipped, so they can never be chosen as the
				// standard.
				if (host != null && host.Length != 0 && date != null && date.Length != 0)
				{
					string[] s = {host, date, dateDbl, scanId};
					ListViewItem item = new ListViewItem(s);
					lvStandard.Items.Add(item);
				}
				adoRs.MoveNext();
			}
			adoRs.Close();
			adoDbConn.Close();
		}

		private void LoadScheduleData()
		{
		}

		/// <summary>
		/// Returns true when `SQLOLEDB` appears after the first character of the connection string.
		/// This decides which SQL dialect `FillHostsListView` uses.
		/// </summary>
		private bool IsOnSqlServer()
		{
			return (_Data.DatabaseConnectionString.IndexOf("SQLOLEDB") > 0);			
		}
		
		#region IWizardPage Members

		/// <summary>
		/// Returns 1 on success, or -1 after logging the exception. Only the first successful call
		/// loads saved settings. Later calls refresh the host list, and only when the default
		/// filter holds a standard.
		/// </summary>
		public int InitializePage()
		{
			chklbCompareItems.Enabled = enableSections;
			lblCompareItems.Enabled = enableSections;
			if (_IsInitialized)
			{
				if (FilterHasStandard(_Data.FilterFramework.GetDefaultFilter()))
				{
					FillHostsListView();
				}
				return 1;
			}
			try
			{
				// Cleared before loading so rows from an earlier attempt do not remain next to
				// newly loaded ones.
				lvStandard.Items.Clear();
				if (((_Data.Type == WizardType.EditReport) || (_Data.Type == WizardType.NewReport) || (_Data.Type == WizardType.CustomCompareSpecify) || (_Data.Type == WizardType.NewScheduleGeneralReport)))
				{
					LoadData();
				}
				else if (_Data.Type == WizardType.EditScheduleReport) {
					LoadScheduleData();
				}
			}
			catch(Exception Ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.LOG_ERROR,Ex.Message);
				return -1;
			}
			// Set only after a load without exceptions, so a failed load is tried again on the
			// next visit.
			_IsInitialized = true;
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
		/// Blocks leaving the page when no section is checked, or when a standard is required but
		/// none is selected.
		/// </summary>
		public bool ValidateData()
		{
             if (chklbCompareItems.CheckedIndices.Count == 0)
			 {
                MessageBox.Show(this, _Strings.GetString("IDS_SELECT_COMPARESECTIONS"),
				   _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			 }
			if (chooseStandard && lvStandard.SelectedIndices.Count == 0)
			{
				// An empty list means no scans matched the profile and target, so a different
				// message is shown than when rows exist but none is selected.
				if (lvStandard.Items.Count == 0)
					MessageBox.Show(this, _Strings.GetString("IDS_SELECT_SCAN_WITH_STANDARD"),
						_Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else MessageBox.Show(this, _Strings.GetString("IDS_SELECT_STANDARD"),
						 _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
		/// Writes the checked keys in list order, joined by ';'. With only Users and Groups checked
		/// this gives `ctUsers;ctGroups`, and with none checked it gives an empty string.
		/// </summary>
		public void SaveData(Filter filter, WizardData wizData)
		{
			filter.SelectTab("tabCompare");
			string sections = "";
			for (int j = 0; j < chklbCompareItems.Items.Count; j++)
				if (chklbCompareItems.GetItemChecked(j))
				{
					sections += (chklbCompareItems.Items[j] as CompareItemCheckBox).CompareTypeField + ';';
				}
			// Removes the trailing separator left by the loop.
			if (sections != "")
				sections = sections.Remove(sections.Length - 1, 1);
			filter.SetProperty("compareSections", true, sections);
			if (chooseStandard)
			{
				// Uses the first selected row; `ValidateData` requires a selection whenever
				// `chooseStandard` is set.
				ListViewItem selItem = lvStandard.SelectedItems[0];
				string host = selItem.SubItems[0].Text;
				string scanDate = selItem.SubItems[1].Text;
				string scanDateDbl = selItem.SubItems[2].Text;
				string scanId = selItem.SubItems[3].Text;
				// Stored as `host;date`, the form `LoadData` splits to find the row again.
				filter.SetProperty("standard", true, host + ';' + scanDate);
				filter.SetProperty("stdDateValue", true, scanDateDbl);
				filter.SetProperty("stdScanId", true, scanId);
			}
		}

		public void SaveScheduleData(WizardData wizData)
		{
		}
		#endregion

		/// <summary>
		/// Shows only the menu entries that would change something. With none checked only "Check
		/// All" appears, with all checked only "Uncheck All", and otherwise both.
		/// </summary>
		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			if (chklbCompareItems.CheckedItems.Count == 0)
			{
				mnuItmChkAll.Visible = true;
				mnuItmUnChkAll.Visible = false;
			}
			else if (chklbCompareItems.CheckedItems.Count == chklbCompareItems.Items.Count)
				{
					mnuItmChkAll.Visible = false;
					mnuItmUnChkAll.Visible = true;
				}
				else 
				{
					mnuItmChkAll.Visible = true;
					mnuItmUnChkAll.Visible = true;
				}
		}

		/// <summary>
		/// Unlike `SetHasStandard`, setting this changes only the flag and leaves the enabled state
		/// of the standard controls unchanged.
		/// </summary>
		public bool ChooseStandard
		{
			get
			{
				return chooseStandard;
			}
			set
			{
				chooseStandard = value;
			}
		}

		/// <summary>
		/// Checks every item in the section list.
		/// </summary>
		private void mnuItmChkAll_Click(object sender, System.EventArgs e)
		{
			for (int j = 0; j < chklbCompareItems.Items.Count; j++)
				chklbCompareItems.SetItemChecked(j, true);
		}

		/// <summary>
		/// Unchecks every item in the section list.
		/// </summary>
		private void mnuItmUnChkAll_Click(object sender, System.EventArgs e)
		{
			for (int j = 0; j < chklbCompareItems.Items.Count; j++)
				chklbCompareItems.SetItemChecked(j, false);
		}

	}

	/// <summary>
	/// `CheckedListBox` displays `ToString`, the localized name, while `CompareTypeField` holds the
	/// key saved in the filter.
	/// </summary>
	internal class CompareItemCheckBox 
	{
		private readonly string compareTypeField = "";
		private readonly string compareTypeName = "";
		
		public CompareItemCheckBox(string compareTypeName, string compareTypeField)
		{
			this.compareTypeName = compareTypeName;
			this.compareTypeField = compareTypeField;
		}

		public string CompareTypeField
		{
			get
			{
				return compareTypeField;
			}
		}

		public override string ToString()
		{
			return compareTypeName;
		}
	}
}
