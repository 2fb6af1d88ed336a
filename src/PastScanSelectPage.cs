/*
 * A wizard page that lists past scans read from the Scans table and lets the user pick the ones a
 * report should use. InitializePage first reads the previously saved scan list, as a
 * comma-separated id string. It takes it from the report's filter when editing a report, or from
 * the schedule settings when editing a scheduled report, and hands it to FillScansList to
 * preselect matching rows. ValidateData checks the selection count against MultipleTargets.
 * SaveData and SaveScheduleData then write the selected ids back to the same "scanSession"
 * property. Data must be set before InitializePage, and Strings before ValidateData can show a
 * warning.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ADODB;
using reporterCRMI;
using LandetroLogging;
using ListViewItemComparer;

namespace Reporter.CustomReports
{
    /// <summary>
    /// Summary description for PastScanSelectPage.
    /// </summary>
    internal class PastScanSelectPage : System.Windows.Forms.UserControl, IWizardPage
    {
        #region Private Data Members

        /// <summary>
        /// Together with oldFilterProfile, this lets InitializePage skip the refill. The list is
        /// rebuilt only on the first call or when FilterProfile has changed, by string equality,
        /// since the last fill; FilterTargets and MultipleTargets are not compared.
        /// </summary>
        private bool _IsInitialized = false;

        /// <summary>
        /// ValidateData reads message texts from this, so it must be assigned before validation
        /// shows a warning.
        /// </summary>
        private ResStrings _Strings = null;
        /// <summary>
        /// Supplies the wizard type, filter framework, filter and schedule ids, schedule settings
        /// and connection string; InitializePage and FillScansList dereference it without a null
        /// check.
        /// </summary>
        private WizardData _Data = null;
        /// <summary>
        /// A null, empty or all-whitespace value turns off filtering entirely in FillScansList,
        /// target filtering included.
        /// </summary>
        private string filterProfile = "";
        /// <summary>
        /// Consulted only when filterProfile is non-blank; null or an empty array means scans of
        /// any target pass.
        /// </summary>
        private string[] filterTargets = null;
        /// <summary>
        /// When true, ValidateData rejects fewer than two selected rows.
        /// </summary>
        private bool multipleTargets = false;

        /// <summary>
        /// Starts at 0, so a first click on column 0 takes the toggle branch, which turns the
        /// default Sorting of None into Ascending.
        /// </summary>
        private int m_nSortColumn = 0;

        /// <summary>
        /// The profile in force at the last fill, compared against filterProfile to decide whether
        /// a refill is needed.
        /// </summary>
        private string oldFilterProfile = "";

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label lblCheckDescription;
        private System.Windows.Forms.Label lblCheckTitle;
        private System.Windows.Forms.PictureBox pictureTop;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView lvScans;
        private System.Windows.Forms.ColumnHeader columnHeaderTarget;
        private System.Windows.Forms.ColumnHeader columnHeaderProfile;
        private System.Windows.Forms.ColumnHeader columnHeaderDate;
        private System.Windows.Forms.ColumnHeader columnHeaderCompleted;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lblDesc;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// The header texts must be set after InitializeComponent, because the controls do not
        /// exist before it runs. Column indices 0 to 3 follow the AddRange order there: target,
        /// profile, date, completed.
        /// </summary>
        public PastScanSelectPage()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Set the wizard strings
            lblCheckTitle.Text          = ResxManager.GetInstance.GetString("PastScanSelectPage_Title");
            lblCheckDescription.Text    = ResxManager.GetInstance.GetString("PastScanSelectPage_TitleDesc"); 
            lblDesc.Text                = ResxManager.GetInstance.GetString("PastScanSelectPage_Desc");
            lvScans.Columns[0].Text     = ResxManager.GetInstance.GetString("PastScanSelectPage_ColTarget");
            lvScans.Columns[1].Text     = ResxManager.GetInstance.GetString("PastScanSelectPage_ColProfile");
            lvScans.Columns[2].Text     = ResxManager.GetInstance.GetString("PastScanSelectPage_ColDate");
            lvScans.Columns[3].Text     = ResxManager.GetInstance.GetString("PastScanSelectPage_ColCompleted");
        }

        /// <summary>
        /// Dispose of the resources that have been allocated.
        /// </summary>
        /// <param name="disposing">If true, free both managed and unmanaged resources.  Otherwise, free only unmanaged
        /// resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

         #region Properties

        /// <summary>
        /// creates a public property so Wizard class can pass in a Filter that has been set elsewhere
        /// </summary>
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
        public string[] FilterTargets
        {
            get
            {
                return filterTargets;
            }
            set
            {
                filterTargets = value;
            }
        }
        public bool MultipleTargets
        {
            get
            {
                return multipleTargets;
            }
            set
            {
                multipleTargets = value;
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Almost every layout value comes from the class's resource file. lvScans draws its row
        /// icons from imageList1, so the image index 0 used in FillScansList refers to that list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PastScanSelectPage));
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblCheckDescription = new System.Windows.Forms.Label();
            this.lblCheckTitle = new System.Windows.Forms.Label();
            this.pictureTop = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDesc = new System.Windows.Forms.Label();
            this.lvScans = new System.Windows.Forms.ListView();
            this.columnHeaderTarget = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderProfile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCompleted = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList = new System.Windows.Forms.ImageList(this.components);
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
            // lvScans
            // 
            this.lvScans.AccessibleDescription = resources.GetString("lvScans.AccessibleDescription");
            this.lvScans.AccessibleName = resources.GetString("lvScans.AccessibleName");
            this.lvScans.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvScans.Alignment")));
            this.lvScans.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lvScans.Anchor")));
            this.lvScans.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvScans.BackgroundImage")));
            this.lvScans.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                      this.columnHeaderTarget,
                                                                                      this.columnHeaderProfile,
                                                                                      this.columnHeaderDate,
                                                                                      this.columnHeaderCompleted});
            this.lvScans.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lvScans.Dock")));
            this.lvScans.Enabled = ((bool)(resources.GetObject("lvScans.Enabled")));
            this.lvScans.Font = ((System.Drawing.Font)(resources.GetObject("lvScans.Font")));
            this.lvScans.FullRowSelect = true;
            this.lvScans.HideSelection = false;
            this.lvScans.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lvScans.ImeMode")));
            this.lvScans.LabelWrap = ((bool)(resources.GetObject("lvScans.LabelWrap")));
            this.lvScans.Location = ((System.Drawing.Point)(resources.GetObject("lvScans.Location")));
            this.lvScans.Name = "lvScans";
            this.lvScans.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lvScans.RightToLeft")));
            this.lvScans.Size = ((System.Drawing.Size)(resources.GetObject("lvScans.Size")));
            this.lvScans.SmallImageList = this.imageList1;
            this.lvScans.TabIndex = ((int)(resources.GetObject("lvScans.TabIndex")));
            this.lvScans.Text = resources.GetString("lvScans.Text");
            this.lvScans.View = System.Windows.Forms.View.Details;
            this.lvScans.Visible = ((bool)(resources.GetObject("lvScans.Visible")));
            this.lvScans.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvScans_ColumnClick);
            // 
            // columnHeaderTarget
            // 
            this.columnHeaderTarget.Text = resources.GetString("columnHeaderTarget.Text");
            this.columnHeaderTarget.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderTarget.TextAlign")));
            this.columnHeaderTarget.Width = ((int)(resources.GetObject("columnHeaderTarget.Width")));
            // 
            // columnHeaderProfile
            // 
            this.columnHeaderProfile.Text = resources.GetString("columnHeaderProfile.Text");
            this.columnHeaderProfile.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderProfile.TextAlign")));
            this.columnHeaderProfile.Width = ((int)(resources.GetObject("columnHeaderProfile.Width")));
            // 
            // columnHeaderDate
            // 
            this.columnHeaderDate.Text = resources.GetString("columnHeaderDate.Text");
            this.columnHeaderDate.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderDate.TextAlign")));
            this.columnHeaderDate.Width = ((int)(resources.GetObject("columnHeaderDate.Width")));
            // 
            // columnHeaderCompleted
            // 
            this.columnHeaderCompleted.Text = resources.GetString("columnHeaderCompleted.Text");
            this.columnHeaderCompleted.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderCompleted.TextAlign")));
            this.columnHeaderCompleted.Width = ((int)(resources.GetObject("columnHeaderCompleted.Width")));
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageList
            // 
            this.imageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList.ImageSize")));
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // PastScanSelectPage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lvScans);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.panelTop);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "PastScanSelectPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region IWizardPage methods

        /// <summary>
        /// Returns 1 on success or when no refill is needed, and -1 after logging an exception.
        /// Skipping the refill leaves the list and its current selection untouched when the page is
        /// shown again.
        /// </summary>
        public int InitializePage()
        {         
            //don't re-initialize the page if we don't need to.
            if (( _IsInitialized ) && (filterProfile == oldFilterProfile))
                return ( 1 );

            oldFilterProfile = filterProfile;
            _IsInitialized = true;

            try
            {                                
                // Stays empty for wizard types other than the two edit types handled below.
                string selectedscan = "";

                if ( _Data.Type == WizardType.EditReport )
                {
                    // If no filter with this id is found, selectedscan stays empty and no stored
                    // selection is applied.
                    Filter filter =  _Data.FilterFramework.FindFilter( _Data.FilterId );

                    if ( filter != null )
                    {  
                        // move to the node in the filter and read the value
                        filter.SelectTab( "tabScanSelection" ); 
                        // Reads back the comma-separated id list that SaveData wrote under the
                        // same tab and property name.
                        selectedscan = filter.GetProperty( "scanSession", true );
                    }  
                }

                if ( _Data.Type == WizardType.EditScheduleReport )
                {
                    IScheduledReport ScheduledReport = _Data.ScheduleSettings;

                    // When the schedule id cannot be found, the stored selection is not read and
                    // selectedscan stays empty.
                    if ( ScheduledReport.MoveToReport( _Data.ScheduleId ) )
                    {
                        ScheduledReport.SetScheduledWorkingNode( "tabScanSelection" );

                        // read the selected scans from the scheduled report
                        selectedscan = ScheduledReport.GetProperty( "scanSession" );
                    }
                }

                //fill the scans list based on the above setting
                FillScansList(selectedscan);
            }
            catch (Exception e)
            {
                LANDETROLog.LogEntry( LANDETROLogType.ERROR, e.Message );
                return ( -1 );
            }
            return ( 1 );
        }

        public ResStrings Strings
        {
            set
            {
                _Strings = value;
            }
            get
            {
                return ( _Strings );
            }
        }
        /// <summary>
        /// With MultipleTargets true, zero or one selected row shows the multiple-scans warning and
        /// returns false. With it false, zero rows shows the select-scan warning. Two or more rows
        /// always pass. For example, MultipleTargets false with one row returns true.
        /// </summary>
        public bool ValidateData()
        {
            if ((lvScans.SelectedItems.Count == 1) || (lvScans.SelectedItems.Count == 0))
            {
                if (multipleTargets)
                {
                    MessageBox.Show(this, _Strings.GetString("IDS_SELECT_MULTIPLE_SCANS"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            if (lvScans.SelectedItems.Count == 0)
            {
                
                    MessageBox.Show(this, _Strings.GetString("IDS_SELECT_SCAN"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                
                    return ( false );
            }
            return ( true );
        }

        public Control Page
        {
            get
            {
                return ( this );
            }
        }

        public WizardData Data
        {
            set
            {
                _Data = value;
            }
            get
            {
                return ( _Data );
            }
        }
        /// <summary>
        /// The filter parameter receives the id list, and the _Data parameter shadows the field of
        /// the same name. For example, selected rows with ids "12" and "15" give "12,15", and an
        /// empty selection stores an empty string. Ids are joined in SelectedItems order.
        /// </summary>
        public void SaveData( Filter filter , WizardData _Data )
        {
             
            string scanId = "";
            string selectedScanId;
            // Keeps a comma from being placed before the first id.
            bool first = true;

            // collect the ids of the selected scans as a comma separated list
            foreach (ListViewItem lvi in lvScans.SelectedItems)
            {
                selectedScanId = ((ScanItem) lvi.Tag).ScanId;
                if (!first)
                    scanId += "," + selectedScanId;
                else            
                {
                    scanId += selectedScanId;
                    first =false;
                }
            }
            // move to the node in the filter and store the value
            filter.SelectTab( "tabScanSelection" ); 
            filter.SetProperty( "scanSession", true, scanId );   
        }

        /// <summary>
        /// Same joining as SaveData, but the result goes to the ScheduleSettings of the _Data
        /// passed in, not the field.
        /// </summary>
        public void SaveScheduleData( WizardData _Data )
        {
            string scanId = "";
            string selectedScanId;
            bool first = true;

            // collect the ids of the selected scans as a comma separated list
            foreach (ListViewItem lvi in lvScans.SelectedItems)
            {
                selectedScanId = ((ScanItem) lvi.Tag).ScanId;
                if (!first)
                    scanId += "," + selectedScanId;
                else            
                {
                    scanId += selectedScanId;
                    first =false;
                }
            }
            // move to the node in the scheduled report and store the value
            _Data.ScheduleSettings.SetScheduledWorkingNode( "tabScanSelection" ); 
            _Data.ScheduleSettings.SetProperty( "scanSession", scanId );  
        }

        #endregion

        #region Methods

        /// <summary>
        /// This rebuilds the list from the Scans table, newest first, applying the profile and
        /// target filters and preselecting the scans whose ids are listed in scanId (none when it
        /// is null, as for a selection never saved).
        /// </summary>
        public void FillScansList(string scanId) 
        {
           // Clearing first makes each call replace the rows rather than append to them.
           lvScans.Items.Clear();
            ADODB.Connection conn = new ADODB.ConnectionClass();
            ADODB.Recordset recordset = new ADODB.RecordsetClass();

            try
            {                
                conn.Open(_Data.DatabaseConnectionString, "", "", 0);
              
                // Rows come newest first by CreatedOn; any later sort comes from column clicks.
                recordset.Open("Select * From Scans ORDER By [CreatedOn] Desc", conn, ADODB.CursorTypeEnum.adOpenDynamic, ADODB.LockTypeEnum.adLockOptimistic, 1);

                recordset.MoveFirst();

                while ( !(recordset.EOF) )
                {
                    ScanItem scanItem = new ScanItem();

                    // The scan id shown to SaveData and matched against the saved list is the
                    // Session column, converted to text.
                    scanItem.ScanId = recordset.Fields[ "Session" ].Value.ToString();
                    scanItem.ScanTarget = recordset.Fields[ "ScanTarget" ].Value.ToString();
                    scanItem.Profile = recordset.Fields[ "Profile" ].Value.ToString();
                    // The date goes through its string form, so the conversion follows the current
                    // culture's date format.
                    scanItem.ScanDate = Convert.ToDateTime(recordset.Fields[ "CreatedOn" ].Value.ToString());

                    // This value must parse as an integer, and only 1 marks the scan as completed.
                    // A value that fails to parse throws, which ends the whole fill through the
                    // catch below and keeps only the rows added so far.
                    String completed = recordset.Fields["ScansEnded"].Value.ToString();

                    if (completed != null && Convert.ToInt32(completed) == 1)
                    {
                        scanItem.Completed = true;
                    }
                    else
                    {
                        scanItem.Completed = false;
                    }

                    //we must implement filtering here
                    //specifically, we filter by profile and by target. But the profile and target must be in the filter list
                    //if no targets are specified in filter list then this means that we wish filtering by profile only
                    //thanks to the two tiered filtering we now support filtering out scans on a target by target and profile by profile basis.
                    bool filterScan = false;

                    // Both comparisons below are exact and case-sensitive, and the profile is
                    // trimmed only for the blank test. For example, profile "Full" with targets
                    // {"hostA","hostB"} shows hostB/Full and hides hostB/Quick and hostC/Full.
                    // Without targets, every scan of profile "Full" is shown.
                    if ((filterProfile != null) && (filterProfile.Trim().Length != 0))
                    {
                        //filter by targets
                        if ((filterTargets != null) && (filterTargets.Length != 0))
                        {
                            for (int i=0; i<filterTargets.Length;i++)
                            {
                                //display only if target is in the specified list
                                if (scanItem.ScanTarget == filterTargets[i])
                                {
                                    filterScan = true;
                                }
                            }
                        }
                        else
                            filterScan = true;

                        //filter scans on profile
                        if (filterProfile != scanItem.Profile)
                            filterScan = false;
                    }
                    else
                        filterScan = true;

                    if (filterScan)
                    {
                        // Image index 0 picks the first icon in imageList1, and the target becomes
                        // the row's main text.
                        ListViewItem lvi = lvScans.Items.Add(scanItem.ScanTarget, 0);
                        lvi.SubItems.Add(scanItem.Profile);
                        lvi.SubItems.Add(scanItem.ScanDate.ToString());
                        lvi.SubItems.Add(scanItem.Completed.ToString()); 
                        // Keeping the ScanItem in Tag is how SaveData and SaveScheduleData recover
                        // the scan id of a selected row.
                        lvi.Tag = scanItem;

                        // A shown scan whose id is one of the items of the saved comma-separated
                        // id list is preselected. Several rows can end up selected, and the last
                        // one gets focus.
                        if (scanId != null && Array.IndexOf(scanId.Split(','), scanItem.ScanId) >= 0)
                        {
                            
                            lvi.Selected = true;
                            lvi.Focused = true;
                            lvi.EnsureVisible();
                        }
                    }

                   

                    recordset.MoveNext();
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the list keeps whatever rows were added before the
                // failure.
                LANDETROLog.LogEntry( LANDETROLogType.ERROR, ex.Message );
               
            }         
            finally
            {
                // Both are closed after every fill, whether it succeeded or failed.
                if (recordset.State != (int) ADODB.ObjectStateEnum.adStateClosed)
                    recordset.Close();
                if (conn.State != (int) ADODB.ObjectStateEnum.adStateClosed)
                    conn.Close();
            }
           
        }



        /// <summary>
        /// Clicking a new column sorts it ascending, and clicking the same column again flips the
        /// order. For example, Date, Date, Profile gives ascending, descending, then ascending on
        /// Profile.
        /// </summary>
        private void lvScans_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            if (e.Column != m_nSortColumn)
            {
                m_nSortColumn = e.Column;
                lvScans.Sorting = SortOrder.Ascending;
            }
            else
            {
                if (lvScans.Sorting == SortOrder.Ascending)
                    lvScans.Sorting = SortOrder.Descending;
                else
                    lvScans.Sorting = SortOrder.Ascending;
            }
            ListViewItemComparer.ListViewItemComparer.SortList(lvScans, e.Column, lvScans.Sorting); 
        }
        #endregion

        /// <summary>
        /// Holds one Scans row as read by FillScansList, kept in each list item's Tag.
        /// </summary>
        internal class ScanItem
        {
            /// <summary>
            /// Filled from the Session column; this is the value joined into the saved scanSession
            /// list.
            /// </summary>
            public string ScanId;
            public string ScanTarget;
            public string Profile;
            public DateTime ScanDate;
            public bool Completed;
        }
    }
}
