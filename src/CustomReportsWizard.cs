/*
 * Runs a multi-page Windows Forms wizard that creates or edits a report filter, or the settings of
 * a scheduled report. The constructor builds an ordered array of page objects from the wizard type
 * and from which properties the default filter carries: compare sections, a compare standard, a
 * profile, sort fields or a top count. Back and Next move a 1-based step through that array, and
 * ShowCurrentPage hosts the current page in the client panel. Leaving the scan-selection page
 * rebuilds the array to suit the chosen scan type. On the last page, Next starts a background save
 * that calls each page's save method, while the UI thread pumps messages until the save ends and
 * then turns the recorded error into the form's DialogResult.
 */
#region using
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using reporterCRMI;
using GfiLogging;
using ADODB;
using System.Reflection;
using System.Threading;
using ProgressDialog;
#endregion

namespace Reporter.CustomReports 
{
	/// <summary>
	/// Each page instance is created once per wizard, and all pages share one WizardData and one
	/// ResStrings object through the Data and Strings setters.
	/// </summary>
	public class CustomReportsWizard : System.Windows.Forms.Form
	{
		/// <summary>
		/// Supplies fresh WizardData on request. refreshWizardData calls it from the
		/// schedule-saving thread, and a null result means the scheduled report can no longer be
		/// found.
		/// </summary>
		public delegate WizardData PassControl (object sender);
		/// <summary>
		/// refreshWizardData invokes this without a null check, so a caller that runs a schedule
		/// save must assign it first.
		/// </summary>
		public PassControl passControl;
		
		#region private data

		/// <summary>
		/// 1-based index into _Pages; the page shown is always _Pages[_CurrentStep-1]. Load sets it
		/// to 1.
		/// </summary>
		private int _CurrentStep;
		/// <summary>
		/// The ordered page sequence. The constructor fills it, and UpdatePageSequency replaces it.
		/// The page objects are reused across rebuilds, so values already entered on a page
		/// survive.
		/// </summary>
		private IWizardPage[] _Pages;
		private System.Windows.Forms.Panel panelButtom;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Button buttonBack;
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Selects the general tab, then reads sortFields from it. A null or empty value means the
		/// report has no sort options, so "" gives false. The four helpers below follow the same
		/// pattern, each with its own tab and property.
		/// </summary>
		private bool FilterHasSortOptions (Filter filter)
		{
			if (filter == null)
			{
				throw new ArgumentNullException ("filter can not be null");
			}
			string sortFields = null;

			filter.SelectTab ("tabGeneral");
			sortFields = filter.GetProperty ("sortFields",true);
			if (sortFields == null || sortFields.Length == 0)
			{
			  return false;
			}		    							
			return true;
		} //FilterHasSortOptions


		/// <summary>
		/// Reads the profile property from the general tab. A non-empty value sends the constructor
		/// into the profile branch, but only when the filter has no compare sections.
		/// </summary>
		private bool FilterHasProfileOptions (Filter filter)
		{
			if (filter == null)
			{
				throw new ArgumentNullException ("filter can not be null.");
			}
			string profile = null;
	  
			filter.SelectTab("tabGeneral");
			profile = filter.GetProperty("profile",true);
			if (profile == null || profile.Length == 0)
			{
				return false;
			}		    							
			return true;		
		} //FilterHasProfileOptions
		

		/// <summary>
		/// Reads compareSections from the compare tab. The constructor checks this before profile
		/// and sort, so for a compare report the sort setting only decides which compare sequence
		/// is used.
		/// </summary>
		private bool FilterHasCompare (Filter filter)
		{
			if (filter == null)
			{
				throw new ArgumentNullException ("filter can not be null.");
			}			
			filter.SelectTab ("tabCompare");
			string compareSections = null;
			compareSections = filter.GetProperty("compareSections",true);
			if (compareSections == null || compareSections.Length == 0)
			{
			  return false;
			}		    							
			return true;
		} //FilterHasCompare
		

		/// <summary>
		/// Reads standard from the compare tab. It is consulted only after FilterHasCompare has
		/// returned true.
		/// </summary>
		private bool FilterHasCompareStandard (Filter filter)
		{
			if (filter == null)
			{
				throw new ArgumentNullException ("filter can not be null");
			}
			filter.SelectTab ("tabCompare");
			string standard = null;
			standard = filter.GetProperty("standard",true);
			if (standard == null || standard.Length == 0)
			{
			  return false;
			}		    							
			return true;
		} //FilterHasCompareStandard


		/// <summary>
		/// Reads topCount from the general tab. It is consulted only for plain NewReport or
		/// EditReport filters that have no compare, profile or sort settings.
		/// </summary>
		private bool FilterHasTopCount (Filter filter)
		{
			if (filter == null)
			{
				throw new ArgumentNullException ("filter can not be null");
			}
			filter.SelectTab ("tabGeneral");
			string selTopCount = null;
			selTopCount = filter.GetProperty ("topCount",true);
			if (selTopCount == null || selTopCount.Length == 0)
			{
				return false;
			}		    							
			return true;
		} //FilterHasTopCount


		private ResStrings _Strings;
		/// <summary>
		/// These page fields are listed, in varying orders, by every sequence the constructor and
		/// UpdatePageSequency build.
		/// </summary>
		private WelcomePage _WelcomePage = new WelcomePage();
		private ScanPropsPage _ScanPropsPage = new ScanPropsPage();
		private SelectCompareItems _SelectCompareItems = new SelectCompareItems();
		private SortPage _SortPage = new SortPage();
		private TopCountPage _TopCountPage = new TopCountPage();
		private SelectScanPage _SelectScanPage = new SelectScanPage();
		private PastScanSelectPage _PastScanSelectPage = new PastScanSelectPage();
		private DateTimeSelectPage _DateTimeSelectPage = new DateTimeSelectPage();
		private FilterConditionsPage _ConditionsPage = new FilterConditionsPage();
		private NamePage _NamePage = new NamePage();
		private FinishPage _FinalPage = new FinishPage();
		private ScheduledTimePage _ScheduleTimePage = new ScheduledTimePage();
		private AdvancedPage _AdvancedPage = new AdvancedPage();
		/// <summary>
		/// Created and given a handle on the UI thread before a schedule save. It is disposed
		/// together with the progress dialog once the save thread ends.
		/// </summary>
		private System.Windows.Forms.UserControl ctrl;
		#endregion

		#region PublicCode

		/// <summary>
		/// type is stored before any page selection, because UpdatePageSequency later depends on
		/// it. An if/else chain picks a sequence from the report file and filter features. The
		/// standalone ifs after it then override that choice for the schedule-only and
		/// single-purpose types. Strings and Data are assigned last because their setters push into
		/// every page in _Pages.
		/// </summary>
		public CustomReportsWizard(ResStrings strings, WizardData data)
		{
			type = data.Type;
			InitializeComponent();

			// These three named report files get fixed sequences that never go through scan
			// selection, so UpdatePageSequency is never reached for them.
			if ( data.ReportFile == "[T29]_DeploymentsByHost.dfr" || data.ReportFile == "[T30]_DeploymentsByDate.dfr" ||
				 data.ReportFile == "[T31]_DeploymentsByPatch.dfr" )
			{
				if (type == WizardType.NewReport || type == WizardType.EditReport)
				{	
					this._Pages = new IWizardPage[] 
						{ _WelcomePage,
						  _SortPage,
						  _DateTimeSelectPage,
						  _ConditionsPage,
						  _NamePage,
						  _FinalPage 
						};

					this.Text = "Custom Report Wizard";
				}
				else if (type == WizardType.NewScheduleGeneralReport)
				{
					this._Pages = new IWizardPage[] 
						{ _WelcomePage,
						  _DateTimeSelectPage,
						  _ScheduleTimePage,
						  _AdvancedPage,
						  _NamePage,
						  _FinalPage 
						};
					
					this.Text = "Schedule Report Wizard";					
				}
			}
			else if (FilterHasCompare (data.FilterFramework.GetDefaultFilter()))
			{
				//that is, at least the current report has compare ability..
				
				bool hasstandard = false;

				// A compare standard restricts the past-scan page to a single target. For new
				// general schedules it also disables section choice on the compare page.
				if (FilterHasCompareStandard (data.FilterFramework.GetDefaultFilter()))
				{
					_SelectCompareItems.SetHasStandard (true);
					_PastScanSelectPage.MultipleTargets = false;
					hasstandard = true;
					
					if (data.Type == WizardType.NewScheduleGeneralReport)
					{
						_SelectCompareItems.EnableSections = false;
					}
				}
				else
				{
					_SelectCompareItems.SetHasStandard (false);
					_PastScanSelectPage.MultipleTargets = true;					
				}
				// Compare reports let the user select several scans.
				_SelectScanPage.MultipleScans = true;
				this.Text = "Custom Report Wizard";
				if (FilterHasSortOptions (data.FilterFramework.GetDefaultFilter()))
				{
					//insert more stuff in
					if (data.Type == WizardType.NewReport || data.Type == WizardType.EditReport)
					{
						this._Pages = new IWizardPage[] 
							{ _WelcomePage, 
								_ScanPropsPage,
								_SelectCompareItems, 
								_SortPage, 
								_SelectScanPage, 
								_PastScanSelectPage,
								_DateTimeSelectPage,								
								_ConditionsPage, 
								_NamePage, 
								_FinalPage 
							};
						this.Text = "Custom Report Wizard";
					}
					else
					{
						// This branch covers every type other than NewReport and EditReport. It
						// leaves out the compare-items and sort pages, and adds the schedule-time
						// and advanced pages.
						this._Pages  = new IWizardPage[] 
							{ _WelcomePage, 
								_ScanPropsPage,
								_SelectScanPage, 
								_PastScanSelectPage,	
								_DateTimeSelectPage,															
								_ScheduleTimePage,
								_AdvancedPage,
								_NamePage, 
								_FinalPage 
							};
						this.Text = "Schedule Report Wizard";
					}
				}
				else
				{
					if (data.Type == WizardType.NewReport || data.Type == WizardType.EditReport)
					{
						this._Pages = new IWizardPage[] 
							{ _WelcomePage, 
								_ScanPropsPage,
								_SelectCompareItems, 
								_SelectScanPage, 
								_PastScanSelectPage, 
								_DateTimeSelectPage,												
								_ConditionsPage, 
								_NamePage, 
								_FinalPage 
							};
						this.Text = "Custom Report Wizard";
					}
					else if (data.Type == WizardType.NewScheduleGeneralReport)
					{
						// For a scheduled compare report, the compare-items page is kept only when
						// the filter has a standard.
						if (hasstandard)
						{
							this._Pages = new IWizardPage[] 
								{ _WelcomePage, 
									_ScanPropsPage,
									_SelectCompareItems, 
									_SelectScanPage, 
									_PastScanSelectPage, 
									_DateTimeSelectPage,																
									_ScheduleTimePage,
									_AdvancedPage,
									_NamePage, 
									_FinalPage 
								};
						}
						else
						{							
							this._Pages = new IWizardPage[] 
								{ _WelcomePage, 
									_ScanPropsPage,
									_SelectScanPage, 
									_PastScanSelectPage, 
									_DateTimeSelectPage,									
									_ScheduleTimePage,
									_AdvancedPage,
									_NamePage, 
									_FinalPage 
								};
						}
						this.Text = "Schedule Report Wizard";
					}
				}
			}
			else if (FilterHasProfileOptions (data.FilterFramework.GetDefaultFilter()))
			{
				//profile by profile
				if (data.Type == WizardType.NewReport || data.Type == WizardType.EditReport)
				{
					// Profile reports let the user pick several scans and several targets.
					_SelectScanPage.MultipleScans = true;
					_PastScanSelectPage.MultipleTargets = true;
					this._Pages = new IWizardPage[] 
						{ 
							_WelcomePage,
							_ScanPropsPage,
							_SelectScanPage, 
							_PastScanSelectPage, 
							_DateTimeSelectPage,							
							_ConditionsPage, 
							_NamePage, 
							_FinalPage 
						};
					this.Text = "Custom Report Wizard";
				}
				else if (data.Type == WizardType.NewScheduleGeneralReport)
				{
					_SelectScanPage.MultipleScans = true;
					_PastScanSelectPage.MultipleTargets = true;
					this._Pages = new IWizardPage[] 
						{ 
							_WelcomePage,
							_ScanPropsPage,							
							_SelectScanPage, 
							_PastScanSelectPage,				
							_DateTimeSelectPage,												
							_ScheduleTimePage,
							_AdvancedPage,
							_NamePage, 
							_FinalPage 
						};
					this.Text = "Schedule Report Wizard";
				}
			}
			else if (FilterHasSortOptions(data.FilterFramework.GetDefaultFilter()))
			{
				// Sort-only reports put the sort page at index 1, and UpdatePageSequency later
				// checks that index to recognise this case.
				if (data.Type == WizardType.NewReport || data.Type == WizardType.EditReport)
				{
					this._Pages = new IWizardPage[] 
						{ _WelcomePage,
							_SortPage, 
							_SelectScanPage,
							_PastScanSelectPage,
							_DateTimeSelectPage,							
							_ConditionsPage, 
							_NamePage, 
							_FinalPage 
						};
					this.Text = "Custom Report Wizard";
				}
				else if (data.Type == WizardType.NewScheduleGeneralReport)
				{
					this._Pages = new IWizardPage[] 
						{ _WelcomePage,
							_SelectScanPage,
							_PastScanSelectPage,
							_DateTimeSelectPage,	
							_ScheduleTimePage,
							_AdvancedPage,
							_NamePage, 
							_FinalPage 
						};
					this.Text = "Schedule Report Wizard";
				}
			}
			else if (((data.Type == WizardType.NewReport) || (data.Type == WizardType.EditReport)))
			{
				//this report has no special features or options about conditions. 
				//only the date!
				if (FilterHasTopCount (data.FilterFramework.GetDefaultFilter()))
				{
					//show the top count page as well..
					this._Pages = new IWizardPage[] 
						{ _WelcomePage,
						  _TopCountPage,	
						  _SelectScanPage,
						  _PastScanSelectPage,
						  _DateTimeSelectPage,						  	
						  _ConditionsPage,
						  _NamePage, 
						  _FinalPage 
						};
				}
				else
				{
					this._Pages = new IWizardPage[]
						{ _WelcomePage,
						  _SelectScanPage,
						  _PastScanSelectPage,
						  _DateTimeSelectPage,							  
						  _ConditionsPage,
						  _NamePage, 
						  _FinalPage 
						};
				}
				// At index 1 the sequence holds either the top-count page or the scan-selection
				// page. UpdatePageSequency tells these cases apart by that slot.
				this.Text = "Custom Report Wizard";
			}
			else if (data.Type == WizardType.NewScheduleGeneralReport)
			{
				this._Pages = new IWizardPage[]
					{ _WelcomePage,
						_SelectScanPage,
						_PastScanSelectPage,
						_DateTimeSelectPage,
						_ScheduleTimePage,
						_AdvancedPage,
						_NamePage, 
						_FinalPage 
					};
				this.Text = "Schedule Report Wizard";
			}
			
			// These checks run after the chain above and replace any sequence it built. For
			// example, NewScheduleCustomReport always ends with five pages, whatever the filter
			// holds.
			if (data.Type == WizardType.NewScheduleCustomReport)
			{
				this._Pages = new IWizardPage[] 
					{ _WelcomePage,
						_ScheduleTimePage,
						_AdvancedPage,
						_NamePage, 
						_FinalPage 
					};
				this.Text = "Schedule Report Wizard";
			}			

			if (data.Type == WizardType.EditScheduleReport)
			{
				// A scheduled report whose id starts with "repPlugIn" gets the scan, past-scan and
				// date pages as well. Other scheduled reports only edit timing and naming.
				if(data.ReportId.StartsWith("repPlugIn"))
				{
					this._Pages = new IWizardPage[] 
					{ _WelcomePage,
						_SelectScanPage, 
						_PastScanSelectPage,
						_DateTimeSelectPage,
						_ScheduleTimePage,
						_AdvancedPage,
						_NamePage, 
						_FinalPage 
					};
				}
				else
				{
					this._Pages = new IWizardPage[] 
					{ _WelcomePage,
						_ScheduleTimePage,
						_AdvancedPage,
						_NamePage, 
						_FinalPage 
					};
				}
				this.Text = "Schedule Report Wizard";
			}
			
			// Single-page variants. With one page, step 1 is both the first and the last step.
			// ShowCurrentPage takes the first branch, so Back is disabled and Next keeps its
			// IDS_NEXT text, and the first Next click goes straight to saving.
			if (data.Type == WizardType.CustomDateSpecify)
			{
				this._Pages = new IWizardPage[] 
					{ _DateTimeSelectPage };
				this.Text = "Specify Custom Date";
			}
			if (data.Type == WizardType.CustomProfileTargetSpecify)
			{
				this._Pages = new IWizardPage[] 
					{ _ScanPropsPage };
				this.Text = "Specify Custom Profile and Target";
			}
			if (data.Type == WizardType.CustomCompareSpecify)
			{
				this._Pages = new IWizardPage[] 
					{ 
						_ScanPropsPage,
						_SelectCompareItems };
				this.Text = "Specify Custom Compare Settings";
			}
			
			// Strings is set first, so every page has its strings before it receives the data.
			this.Strings = strings;
			this.Data = data;
		}

		#endregion

		#region PrivateCode
		/// <summary>
		/// Disposes the designer container when disposing is true, then lets the base form dispose
		/// the rest.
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
		
		/// <summary>
		/// Layout values come from the form's resources. Next is the AcceptButton, and Cancel is
		/// the CancelButton with DialogResult.Cancel, so on a modal form pressing Cancel or Escape
		/// closes the wizard with Cancel even though its click handler is empty.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CustomReportsWizard));
			this.panelButtom = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.buttonBack = new System.Windows.Forms.Button();
			this.panelClient = new System.Windows.Forms.Panel();
			this.panelButtom.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelButtom
			// 
			this.panelButtom.AccessibleDescription = resources.GetString("panelButtom.AccessibleDescription");
			this.panelButtom.AccessibleName = resources.GetString("panelButtom.AccessibleName");
			this.panelButtom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelButtom.Anchor")));
			this.panelButtom.AutoScroll = ((bool)(resources.GetObject("panelButtom.AutoScroll")));
			this.panelButtom.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelButtom.AutoScrollMargin")));
			this.panelButtom.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelButtom.AutoScrollMinSize")));
			this.panelButtom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelButtom.BackgroundImage")));
			this.panelButtom.Controls.Add(this.label2);
			this.panelButtom.Controls.Add(this.buttonCancel);
			this.panelButtom.Controls.Add(this.buttonNext);
			this.panelButtom.Controls.Add(this.buttonBack);
			this.panelButtom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelButtom.Dock")));
			this.panelButtom.Enabled = ((bool)(resources.GetObject("panelButtom.Enabled")));
			this.panelButtom.Font = ((System.Drawing.Font)(resources.GetObject("panelButtom.Font")));
			this.panelButtom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelButtom.ImeMode")));
			this.panelButtom.Location = ((System.Drawing.Point)(resources.GetObject("panelButtom.Location")));
			this.panelButtom.Name = "panelButtom";
			this.panelButtom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelButtom.RightToLeft")));
			this.panelButtom.Size = ((System.Drawing.Size)(resources.GetObject("panelButtom.Size")));
			this.panelButtom.TabIndex = ((int)(resources.GetObject("panelButtom.TabIndex")));
			this.panelButtom.Text = resources.GetString("panelButtom.Text");
			this.panelButtom.Visible = ((bool)(resources.GetObject("panelButtom.Visible")));
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleDescription = resources.GetString("buttonCancel.AccessibleDescription");
			this.buttonCancel.AccessibleName = resources.GetString("buttonCancel.AccessibleName");
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
			this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
			this.buttonCancel.Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
			this.buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
			this.buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
			this.buttonCancel.ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
			this.buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
			this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
			this.buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
			this.buttonCancel.TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
			this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
			this.buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
			this.buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.AccessibleDescription = resources.GetString("buttonNext.AccessibleDescription");
			this.buttonNext.AccessibleName = resources.GetString("buttonNext.AccessibleName");
			this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonNext.Anchor")));
			this.buttonNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonNext.BackgroundImage")));
			this.buttonNext.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonNext.Dock")));
			this.buttonNext.Enabled = ((bool)(resources.GetObject("buttonNext.Enabled")));
			this.buttonNext.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonNext.FlatStyle")));
			this.buttonNext.Font = ((System.Drawing.Font)(resources.GetObject("buttonNext.Font")));
			this.buttonNext.Image = ((System.Drawing.Image)(resources.GetObject("buttonNext.Image")));
			this.buttonNext.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonNext.ImageAlign")));
			this.buttonNext.ImageIndex = ((int)(resources.GetObject("buttonNext.ImageIndex")));
			this.buttonNext.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonNext.ImeMode")));
			this.buttonNext.Location = ((System.Drawing.Point)(resources.GetObject("buttonNext.Location")));
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonNext.RightToLeft")));
			this.buttonNext.Size = ((System.Drawing.Size)(resources.GetObject("buttonNext.Size")));
			this.buttonNext.TabIndex = ((int)(resources.GetObject("buttonNext.TabIndex")));
			this.buttonNext.Text = resources.GetString("buttonNext.Text");
			this.buttonNext.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonNext.TextAlign")));
			this.buttonNext.Visible = ((bool)(resources.GetObject("buttonNext.Visible")));
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonBack
			// 
			this.buttonBack.AccessibleDescription = resources.GetString("buttonBack.AccessibleDescription");
			this.buttonBack.AccessibleName = resources.GetString("buttonBack.AccessibleName");
			this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonBack.Anchor")));
			this.buttonBack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonBack.BackgroundImage")));
			this.buttonBack.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonBack.Dock")));
			this.buttonBack.Enabled = ((bool)(resources.GetObject("buttonBack.Enabled")));
			this.buttonBack.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonBack.FlatStyle")));
			this.buttonBack.Font = ((System.Drawing.Font)(resources.GetObject("buttonBack.Font")));
			this.buttonBack.Image = ((System.Drawing.Image)(resources.GetObject("buttonBack.Image")));
			this.buttonBack.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonBack.ImageAlign")));
			this.buttonBack.ImageIndex = ((int)(resources.GetObject("buttonBack.ImageIndex")));
			this.buttonBack.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonBack.ImeMode")));
			this.buttonBack.Location = ((System.Drawing.Point)(resources.GetObject("buttonBack.Location")));
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonBack.RightToLeft")));
			this.buttonBack.Size = ((System.Drawing.Size)(resources.GetObject("buttonBack.Size")));
			this.buttonBack.TabIndex = ((int)(resources.GetObject("buttonBack.TabIndex")));
			this.buttonBack.Text = resources.GetString("buttonBack.Text");
			this.buttonBack.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonBack.TextAlign")));
			this.buttonBack.Visible = ((bool)(resources.GetObject("buttonBack.Visible")));
			this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
			// 
			// panelClient
			// 
			this.panelClient.AccessibleDescription = resources.GetString("panelClient.AccessibleDescription");
			this.panelClient.AccessibleName = resources.GetString("panelClient.AccessibleName");
			this.panelClient.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelClient.Anchor")));
			this.panelClient.AutoScroll = ((bool)(resources.GetObject("panelClient.AutoScroll")));
			this.panelClient.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelClient.AutoScrollMargin")));
			this.panelClient.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelClient.AutoScrollMinSize")));
			this.panelClient.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelClient.BackgroundImage")));
			this.panelClient.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelClient.Dock")));
			this.panelClient.Enabled = ((bool)(resources.GetObject("panelClient.Enabled")));
			this.panelClient.Font = ((System.Drawing.Font)(resources.GetObject("panelClient.Font")));
			this.panelClient.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelClient.ImeMode")));
			this.panelClient.Location = ((System.Drawing.Point)(resources.GetObject("panelClient.Location")));
			this.panelClient.Name = "panelClient";
			this.panelClient.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelClient.RightToLeft")));
			this.panelClient.Size = ((System.Drawing.Size)(resources.GetObject("panelClient.Size")));
			this.panelClient.TabIndex = ((int)(resources.GetObject("panelClient.TabIndex")));
			this.panelClient.Text = resources.GetString("panelClient.Text");
			this.panelClient.Visible = ((bool)(resources.GetObject("panelClient.Visible")));
			// 
			// CustomReportsWizard
			// 
			this.AcceptButton = this.buttonNext;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.buttonCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.panelButtom);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "CustomReportsWizard";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.CustomReportsWizard_Load);
			this.panelButtom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		/// <summary>
		/// Load runs before the form is first shown. It resets the step and any earlier save error,
		/// then shows the first page.
		/// </summary>
		private void CustomReportsWizard_Load(object sender, System.EventArgs e)
		{
			_CurrentStep = 1;
			_SaveReportsError = "";
		    ShowCurrentPage ();
		}
	
		/// <summary>
		/// Returns the message of the last exception caught by a save method. An empty string means
		/// no exception was caught.
		/// </summary>
		public string GetError ()
		{
		   return _SaveReportsError;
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
				// Pushes the same ResStrings object into each page in the current sequence, so
				// _Pages must already be assigned.
				foreach (IWizardPage page in this._Pages)
				{
					page.Strings = value;
				}
			}
		}

		private WizardData _Data = null;
		public WizardData Data
		{
			get
			{
				return this._Data;
			}
			set
			{
				WizardType t;
				t = value.Type;
				switch (t)
				{
					case WizardType.NewScheduleGeneralReport:
						break;
					case WizardType.NewScheduleCustomReport:
						break;
					case WizardType.EditScheduleReport:
						break;
					default:
						break;
				}
				
				// Every page receives the same WizardData reference, which is the object the save
				// methods later pass back to the pages.
				this._Data = value;
				foreach (IWizardPage page in this._Pages)
				{
					page.Data = value;
				}
			}
		}
		
		/// <summary>
		/// Swaps the current page into the client panel and resets the buttons to match the step.
		/// </summary>
		public void ShowCurrentPage ()
		{
			// While a save thread is still running, the page is not changed.
			if (_SavingThread != null)
			{
				//we are saving the stuff...
				if (_SavingThread.IsAlive)
				{
					return;
				}
			}

			//first fix up the buttons
		    panelClient.Controls.Clear();
			// Both buttons are re-enabled on every call, and the checks below then disable or
			// relabel them for the first and last steps.
			this.buttonBack.Enabled = true;
		    this.buttonNext.Enabled = true;
			// The module is selected before the button text is looked up.
			this.Strings.SetModule ("Wizards");
			this.buttonNext.Text = this.Strings.GetString ("IDS_NEXT");

			// Example: with 8 pages, step 1 disables Back, and step 8 relabels Next to
			// IDS_GENERATE.
			if (_CurrentStep == 1)
			{
				buttonBack.Enabled = false;
			}
			else if (_CurrentStep == this._Pages.Length)
			{
				buttonNext.Text = this.Strings.GetString ("IDS_GENERATE");
			}

			// The page prepares itself here. A result of -1 closes the wizard. A result of -2
			// first shows a message that the scheduled report was removed, then closes the wizard.
			int result = this._Pages[_CurrentStep-1].InitializePage ();
			if (result == -1)
			{
				this.Close ();
			}
			if (result == -2)
			{
				MessageBox.Show("Scheduled report has been removed by the scheduler from the scheduled report lists. Wizard will close now.", "Removed report ...", MessageBoxButtons.OK, MessageBoxIcon.Information); 
				this.Close ();
			}
			
		    // The page is docked to fill the panel and given focus so keyboard input goes to it.
		    panelClient.Controls.Add(this._Pages[_CurrentStep-1].Page);
			
			this._Pages[_CurrentStep-1].Page.Dock = DockStyle.Fill;
		    this._Pages[_CurrentStep-1].Page.Focus();
		} //ShowCurrentPage


		/// <summary>
		/// A save thread that is still alive blocks Back, Next and page changes.
		/// </summary>
		private Thread _SavingThread = null;
		/// <summary>
		/// Set to the exception message by a failed save. buttonNext_Click turns a non-empty value
		/// into DialogResult.Retry.
		/// </summary>
		private string _SaveReportsError = "";

		/// <summary>
		/// Created only for the schedule types. SaveSchedule waits for its window handle and closes
		/// it when it finishes.
		/// </summary>
		private LoadReportDialog m_LoadReportDialog;

		/// <summary>
		/// Either advances to the next page or, on the last page, runs the save that matches the
		/// wizard type and closes the form.
		/// </summary>
		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (_SavingThread != null)
				{
					if (_SavingThread.IsAlive)
					{
						//dont do anything..
						return;
					}
				}
				// The current page must accept its own input before anything else happens, so a
				// rejected page keeps the wizard on the same step.
				if (this._Pages [_CurrentStep-1].ValidateData ())
				{
					if (_CurrentStep < this._Pages.Length)
					{
						// The sequence is rebuilt before the step is incremented, so the step that
						// follows reads from the new array. For example, a compare report with
						// sort options where the user picks a past scan keeps the scan page at
						// index 4, so step 6 shows the past-scan page.
						if (this._Pages [_CurrentStep-1] == this._SelectScanPage)
						{
							UpdatePageSequency ();
						}

						// When a standard is chosen, the profile and the first selected target are
						// copied into the compare page, so at least one target must be selected.
						if (this._Pages [_CurrentStep-1] == this._ScanPropsPage)
						{
							if (this._SelectCompareItems.ChooseStandard)
							{
								this._SelectCompareItems.FilterProfile = this._ScanPropsPage.SelectedProfile;
								this._SelectCompareItems.FilterScanTarget = this._ScanPropsPage.SelectedTargets [0];
							}
						}
						
						this._CurrentStep++;
						this.ShowCurrentPage();
					}
					else
					{
						// The type decides which save method runs on the worker thread.
						if (this._Data.Type == WizardType.CustomCompareSpecify || 
							this._Data.Type == WizardType.CustomProfileTargetSpecify || 
							this._Data.Type == WizardType.CustomDateSpecify)
						{
							this._SavingThread = new Thread (new ThreadStart (this.SaveSpecialCustom));
						}
						if (this._Data.Type == WizardType.NewReport || this._Data.Type == WizardType.EditReport)
						{
							this._SavingThread = new Thread (new ThreadStart (this.SaveReport));
						}
						if (this._Data.Type == WizardType.EditScheduleReport ||
							this._Data.Type == WizardType.NewScheduleCustomReport ||
							this._Data.Type == WizardType.NewScheduleGeneralReport)
						{
							// The progress dialog is created on the UI thread. After the thread
							// starts, ShowDialog blocks until SaveSchedule closes the dialog in
							// its finally block.
							m_LoadReportDialog = new LoadReportDialog(true);
							ctrl = new System.Windows.Forms.UserControl(); 
							ctrl.CreateControl();

							this._SavingThread = new Thread (new ThreadStart (this.SaveSchedule));
						}

						this._SavingThread.Start ();

						if (this._Data.Type == WizardType.EditScheduleReport ||
							this._Data.Type == WizardType.NewScheduleCustomReport ||
							this._Data.Type == WizardType.NewScheduleGeneralReport)
						{
							m_LoadReportDialog.ShowDialog();
						}

						// Back and Cancel stay disabled while the save runs, so the wizard cannot
						// be left halfway through a save.
						buttonBack.Enabled = false;
						buttonCancel.Enabled = false;

						// This loop keeps the UI thread pumping messages, which lets the worker
						// thread's Invoke and BeginInvoke calls complete. Without the pumping,
						// those calls would block.
						while (this._SavingThread.IsAlive)
						{
							Thread.Sleep (1);
							Application.DoEvents ();
						}

						// The schedule save's progress dialog and control are done with.
						if (m_LoadReportDialog != null)
						{
							// A dialog exists only after a schedule save, and ctrl is created
							// together with it.
							m_LoadReportDialog.Dispose ();
							ctrl.Dispose ();
						}
						
						// Abort comes from closeWizardForced and Ignore from a failed refresh, and
						// both are kept as they are. Otherwise any recorded error gives Retry, and
						// no error gives OK.
						if (this.DialogResult != DialogResult.Abort && this.DialogResult != DialogResult.Ignore)
						{
							if (_SaveReportsError.Length > 0)
							{
								this.DialogResult = DialogResult.Retry;
							}
							else
							{
								this.DialogResult = DialogResult.OK;
								if (this._Data.Type == WizardType.EditScheduleReport ||
									this._Data.Type == WizardType.NewScheduleCustomReport ||
									this._Data.Type == WizardType.NewScheduleGeneralReport)
								{
									// Only a successful schedule save raises the registry flag.
									UpdateScheduledUI ();
								}
							}
						}
						
						this.Close ();
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions from navigation or saving are logged only, and the wizard stays open.
				GFILog.LogEntry (GFILogType.error, ex.Message);
			}
		}

		/// <summary>
		/// A copy of the type taken in the constructor. refreshWizardData replaces _Data but not
		/// this field.
		/// </summary>
		private WizardType type;
	
		/// <summary>
		/// Steps back one page unless a save is running or the wizard is already on step 1.
		/// </summary>
		private void buttonBack_Click(object sender, System.EventArgs e)
		{
			if (_SavingThread != null)
			{
				if (_SavingThread.IsAlive)
				{
					//dont do anything..
					return;
				}
			}
			
			if (this._CurrentStep > 1)
			{
				this._CurrentStep--;
				this.ShowCurrentPage();
			}
		}

		/// <summary>
		/// Rebuilds the sequence from the chosen scan type. The page at index 1, 2 or 3 shows which
		/// constructor branch built the original array. LatestScan drops both the past-scan and
		/// date pages, PastScan keeps the past-scan page and drops the date page, and TimeRange
		/// does the reverse.
		/// </summary>
		private void UpdatePageSequency ()
		{
			// A custom schedule sequence contains no scan-selection page to rebuild around.
			if (type == WizardType.NewScheduleCustomReport)
			{
				//no changing is needed since we arent creating the report...
				return;
			}
			
			SelectScanPage.ScanType scantype = _SelectScanPage.GetScanType ();
			switch (scantype)
			{
				case SelectScanPage.ScanType.LatestScan:
					//there is no need to go to those pages that talk about scans.
					//since we are looking at the latest scan..
				{
					// A sort page at index 1 marks the sort-only sequence.
					if (this._Pages [1] == this._SortPage)
					{
						this._Pages  = new IWizardPage[] 
						{ this._WelcomePage, 
						  this._SortPage,
						  this._SelectScanPage,
						  this._ConditionsPage, 
						  this._NamePage,
						  this._FinalPage 
						  };
					}
					else if (type == WizardType.NewReport || type == WizardType.EditReport)
					{
						//report goes like this..
						if (this._Pages [1] == _TopCountPage)
						{
							//the fancy way..
							this._Pages = new IWizardPage[] 
								{ this._WelcomePage, 
									this._TopCountPage,
									this._SelectScanPage, 
									this._ConditionsPage, 
									this._NamePage,
									this._FinalPage 
								};
						}
						else
						{
							//no fancy condition/compare stuff
							//since no profile select come before this! 
							this._Pages = new IWizardPage[] 
								{ this._WelcomePage, 
									this._SelectScanPage, 
									this._ConditionsPage, 
									this._NamePage,
									this._FinalPage 
								};
						}
					}
					else if (type == WizardType.NewScheduleGeneralReport)
					{
						// Scheduled sequences keep the schedule-time and advanced pages in place
						// of the conditions page.
						this._Pages = new IWizardPage[]
							{ this._WelcomePage, 
								this._SelectScanPage,					
								this._ScheduleTimePage,
								this._AdvancedPage,
								this._NamePage,
								this._FinalPage
							};
					}

					else if (type == WizardType.EditScheduleReport)
					{
						this._Pages = new IWizardPage[]
							{ this._WelcomePage, 
								this._SelectScanPage,					
								this._ScheduleTimePage,
								this._AdvancedPage,
								this._NamePage,
								this._FinalPage
							};
					}
					
				}
					break;
				case SelectScanPage.ScanType.PastScan:
				{
					// A scan-properties page at index 1 marks a compare or profile sequence. Its
					// chosen profile, and normally its targets, are passed to the past-scan page
					// so that it can list matching scans.
					if (this._Pages [1] == this._ScanPropsPage)
					{
						this._PastScanSelectPage.FilterProfile = this._ScanPropsPage.SelectedProfile;
						// For this named report file, the past-scan page gets no target filter.
						if (this._Data.ReportFile == "[T28]_NetworkComputerCompare.dfr")
						{
							_PastScanSelectPage.FilterTargets = null;
						}
						else
						{
							_PastScanSelectPage.FilterTargets = this._ScanPropsPage.SelectedTargets;
						}

						// A compare-items page at index 2 marks the compare sequence, and a sort
						// page at index 3 marks the compare-with-sort variant.
						if (this._Pages [2] == this._SelectCompareItems)
						{
							//should meet the SortPage

							if (this._Pages [3] == this._SortPage)
							{
								this._Pages  = new IWizardPage[] 
									{ this._WelcomePage,
										this._ScanPropsPage,
										this._SelectCompareItems, 
										this._SortPage,
										this._SelectScanPage,
										this._PastScanSelectPage,
										this._ConditionsPage, 
										this._NamePage,
										this._FinalPage 
									};
							}
							else if (type == WizardType.NewScheduleGeneralReport)
							{
								this._Pages  = new IWizardPage[] 
									{ this._WelcomePage,
										this._ScanPropsPage,
										this._SelectCompareItems, 
										this._SelectScanPage,
										this._PastScanSelectPage,
										this._ScheduleTimePage,
										this._AdvancedPage,
										this._NamePage,
										this._FinalPage 
									};
							}
							else
							{
								this._Pages = new IWizardPage[] 
									{ this._WelcomePage,
										this._ScanPropsPage,
										this._SelectCompareItems, 
										this._SelectScanPage,
										this._PastScanSelectPage,
										this._ConditionsPage, 
										this._NamePage,
										this._FinalPage 
									};
							} //else
						}
						else if (type == WizardType.NewScheduleGeneralReport)
						{
							//we have only the following switches..
							this._Pages = new IWizardPage[] 
								{ this._WelcomePage,
									this._ScanPropsPage,
									this._SelectScanPage,
									this._PastScanSelectPage,
									this._ScheduleTimePage,
									this._AdvancedPage,
									this._NamePage,
									this._FinalPage
								};
						}
						else 
						{
							this._Pages = new IWizardPage[] 
								{ this._WelcomePage,
									this._ScanPropsPage,
									this._SelectScanPage,
									this._PastScanSelectPage,
									this._ConditionsPage, 
									this._NamePage,
									this._FinalPage 
								};
						}
					}
					else if (this._Pages [1] == this._SortPage)
					{
						this._Pages = new IWizardPage[] 
						{ this._WelcomePage,
						  this._SortPage,
						  this._SelectScanPage,
						  this._PastScanSelectPage,
						  this._ConditionsPage,
						  this._NamePage,
						  this._FinalPage 
						};
					}
					else if (type == WizardType.NewReport || type == WizardType.EditReport)
					{
						if (this._Pages [1] == this._TopCountPage)
						{
							//the fancy way..
							this._Pages = new IWizardPage[] 
							{ this._WelcomePage,
							  this._TopCountPage,	
								this._SelectScanPage,
								this._PastScanSelectPage,
							    this._ConditionsPage, 
								this._NamePage,
								this._FinalPage 
							};
						}
						else
						{
							//no fancy condition/compare stuff
							//no need for profile stuff since the areader doesnt support
							//that 
							this._Pages = new IWizardPage[] 
							{ 
								this._WelcomePage,
								this._SelectScanPage,
								this._PastScanSelectPage,
								this._ConditionsPage, 
								this._NamePage,
								this._FinalPage 
							};
						}
					}
					else if (type == WizardType.NewScheduleGeneralReport)
					{
						this._Pages = new IWizardPage[] 
						{     this._WelcomePage,
							  this._SelectScanPage,
							  this._PastScanSelectPage,
							  this._ScheduleTimePage,
							  this._AdvancedPage,
							  this._NamePage,
							  this._FinalPage 
						};						
					}
					
					else if (type == WizardType.EditScheduleReport)
					{
						this._Pages = new IWizardPage[] 
						{     this._WelcomePage,
							  this._SelectScanPage,
							  this._PastScanSelectPage,
							  this._ScheduleTimePage,
							  this._AdvancedPage,
							  this._NamePage,
							  this._FinalPage 
						};						
					}
				}
					break;
				// A time range swaps the past-scan page for the date page and keeps the rest of
				// each sequence.
				case SelectScanPage.ScanType.TimeRange:
				{
					if (this._Pages [1] == this._ScanPropsPage) 
					{
						if (this._Pages [2] == this._SelectCompareItems)
						{
							//should meet the SortPage
							if (this._Pages [3] == this._SortPage)
							{
								this._Pages  = new IWizardPage[] 
									{ 
										this._WelcomePage,
										this._ScanPropsPage,
										this._SelectCompareItems, 
										this._SortPage,
										this._SelectScanPage,
										this._DateTimeSelectPage,
										this._ConditionsPage, 
										this._NamePage,
										this._FinalPage 
									};
							}
							else if (type == WizardType.NewScheduleGeneralReport)
							{
								this._Pages  = new IWizardPage[] 
									{ 
										this._WelcomePage,
										this._ScanPropsPage,
										this._SelectCompareItems, 
										this._SelectScanPage,
										this._DateTimeSelectPage,
										this._ScheduleTimePage,
										this._AdvancedPage,
										this._NamePage,
										this._FinalPage 
									};
							}
							else
							{
								this._Pages = new IWizardPage[] 
									{ 
										this._WelcomePage,
										this._ScanPropsPage,
										this._SelectCompareItems, 
										this._SelectScanPage,
										this._DateTimeSelectPage,
										this._ConditionsPage, 
										this._NamePage,
										this._FinalPage 
						
									};
							} //else
						}
						else if (type == WizardType.NewScheduleGeneralReport)
						{
							this._Pages = new IWizardPage[] 
								{ 
									this._WelcomePage,
									this._ScanPropsPage,
									this._SelectScanPage,
									this._DateTimeSelectPage,
									this._ScheduleTimePage,
									this._AdvancedPage,
									this._NamePage,
									this._FinalPage
								};
						}
						else if (type == WizardType.NewReport || type == WizardType.EditReport)
						{
							this._Pages = new IWizardPage[] 
								{ 
									this._WelcomePage,
									this._ScanPropsPage,
									this._SelectScanPage,
									this._DateTimeSelectPage,
									this._ConditionsPage, 
									this._NamePage,
									this._FinalPage 
								};
						}
						else
						{
							this._Pages = new IWizardPage[] 
								{ 
									this._WelcomePage,
									this._ScanPropsPage,
									this._SelectScanPage,
									this._DateTimeSelectPage,
									this._ScheduleTimePage,
									this._AdvancedPage,
									this._NamePage,
									this._FinalPage
								};
						}
					} //if 1 = scanprops page
					else if (this._Pages [1] == this._SortPage)
					{
						this._Pages = new IWizardPage[] 
							{ this._WelcomePage,
							  this._SortPage,
							  this._SelectScanPage,
							  this._DateTimeSelectPage,						  
							  this._ConditionsPage, 
							  this._NamePage,
							  this._FinalPage 
							};
					}
					else if (type == WizardType.NewReport || type == WizardType.EditReport)
					{
						if (this._Pages [1] == this._TopCountPage)
						{
							//the fancy way..
							this._Pages = new IWizardPage[] 
								{ this._WelcomePage,
								  this._TopCountPage,	
									this._SelectScanPage,
									this._DateTimeSelectPage,								  
									this._ConditionsPage, 
									this._NamePage,
									this._FinalPage 
								};
						}
						else
						{
							//no fancy condition/compare stuff
							//since no profile select come before this! 
							this._Pages = new IWizardPage[] 
								{ this._WelcomePage, 
									this._SelectScanPage,
									this._DateTimeSelectPage,								  
									this._ConditionsPage, 
									this._NamePage,
									this._FinalPage 
								};
						}
					}
					else if (type == WizardType.NewScheduleGeneralReport)
					{
						this._Pages = new IWizardPage[]
							{ this._WelcomePage, 
								this._SelectScanPage,
								this._DateTimeSelectPage,
								this._ScheduleTimePage,
								this._AdvancedPage,
								this._NamePage,
								this._FinalPage
							};
					}

					else if (type == WizardType.EditScheduleReport)
					{
						this._Pages = new IWizardPage[]
							{ this._WelcomePage, 
								this._SelectScanPage,
								this._DateTimeSelectPage,
								this._ScheduleTimePage,
								this._AdvancedPage,
								this._NamePage,
								this._FinalPage
							};
					}
				}
					break;
				// Any other scan type leaves the sequence unchanged.
				default:
					break;
			}
		}
		
		/// <summary>
		/// Runs on the save thread for NewReport and EditReport. It finds the existing filter by
		/// id, or adds one named from the name page, then lets each page write into it before the
		/// filters file is saved.
		/// </summary>
		public void SaveReport ()
		{
			GFILog.LogEntry (GFILogType.debug, ">>");
			
			try
			{
				//we are creating a new report, change the behaviour background
				//depending upon the switch
				Filter filter = null;

				if (this._Data.Type == WizardType.EditReport)
				{
					filter = this._Data.FilterFramework.FindFilter (this._Data.FilterId);
				}
				if (this._Data.Type == WizardType.NewReport)
				{
					filter = this._Data.FilterFramework.AddFilter (this._NamePage.ReportName);
				}

				//now for each page, set it up..
				GFILog.LogEntry (GFILogType.debug, "Saving the wizard pages data ...");				
				// Every page in the current sequence writes its settings into the same filter, in
				// sequence order.
				foreach (IWizardPage page in this._Pages)
				{
					GFILog.LogEntry (GFILogType.debug, "Saving page {0} ...", page.Page.Name);
					page.SaveData (filter, this._Data);
					GFILog.LogEntry (GFILogType.debug, "Done.");
				}
				//save the data...
				filter.SaveFilters (this._Data.DataFileName);
			}
			catch (Exception ex)
			{
				GFILog.LogEntry (GFILogType.error, "An exception occurred. " + ex.Message);
				// The message is kept for buttonNext_Click, which turns it into Retry.
				this._SaveReportsError = ex.Message;
			}
			GFILog.LogEntry (GFILogType.debug, "<<");
		}

		/// <summary>
		/// Runs on the save thread for schedule types. It takes the named mutex, refreshes the
		/// wizard data, creates or selects the schedule node, lets each page write its schedule
		/// settings and saves the file. Progress is shown in m_LoadReportDialog throughout.
		/// </summary>
		public void SaveSchedule ()
		{
			
			bool haveMutex = false;
			MutexClass m = new MutexClass ();			
			GFILog.LogEntry (GFILogType.debug, ">>");
			
			// ShowDialog is called on the UI thread only after this thread starts, so this loop
			// waits until the dialog has a handle before updating it.
			while (!m_LoadReportDialog.IsHandleCreated)
			{
				Application.DoEvents();
			}
			
			IProgressCallback d = m_LoadReportDialog;
			
			try
			{
				d.setWindowText("Synchronizing ...");
				d.SetText ("Synchronizing with Scheduler. Please wait ...");

				GFILog.LogEntry (GFILogType.debug, "Attempting to create mutex.");

				// A result other than 1 ends the save without taking the lock, and reports Abort as
				// when the lock is never obtained. The finally block still closes the progress dialog.
				if (m.createMutex (false, @"Global\My.Mutex.Test") != 1)
				{
					//ERROR GOING ON HERE OR WE HAVE A LOCK ON IT ALREADY..WAIT
					GFILog.LogEntry (GFILogType.debug, "Error or locked mutex");
					this.Invoke (new MethodInvoker (this.closeWizardForced));
					return;
				}

				// Twenty waits of 500 ms allow about 10 seconds, and twenty increments of 5 fill
				// the progress bar to 100.
				for (int i = 0; i < 20; i++)
				{
					//try this for 10 seconds..and bail
					d.Increment (5);
					// Breaks out as soon as the lock is obtained. The finally block releases the
					// lock only when haveMutex is true.
					if (m.waitMutex (500, false))
					{
						haveMutex = true;
						GFILog.LogEntry (GFILogType.debug, "Having mutex.");
						break;
					}
					else
					{
						// The wizard is hidden after the first timed-out wait, so only the
						// progress dialog stays visible while waiting for the scheduler. The
						// wizard's own thread hides it.
						if (i == 0)
						{
							this.BeginInvoke(new MethodInvoker(this.Hide));
						}
					}
				}

				if (!haveMutex)
				{
					//we aren't able to do anythign..so tell the waiting process and exit
					GFILog.LogEntry(GFILogType.debug, "Aborting synchronization process, wizard not saved ...");
					// The wizard's own thread sets Abort and closes it before this thread ends, so
					// buttonNext_Click keeps Abort when its wait loop ends.
					this.Invoke (new MethodInvoker (this.closeWizardForced));

					return;
				}

				// Once the lock is held, the bar is completed and the dialog is ended before the
				// settings are saved.
				d.SetText ("Finished synchronizing.");
				d.StepTo(100);
				Thread.Sleep(50);

				d.End();
				
				//we have the mutex, thus update the wizard data inside it!
				//first refresh the wizard data in there
				//incase of the scheduler in the background removed a schedule report, we need to close
				//this wizard, warning the user..
				
				if (!this.refreshWizardData())
				{
					// The refresh runs while the lock is held. A null result means the schedule
					// was removed, and Ignore makes buttonNext_Click keep that result and close
					// the wizard.
					GFILog.LogEntry (GFILogType.debug, "Scheduled report could not be found, closing wizard.");
					this.DialogResult = DialogResult.Ignore;
					return;
				}
				
				// A new schedule gets a fresh node, and its id is read back, selected and filled
				// with the general properties. An edit only moves to the existing ScheduleId.
				if (this._Data.Type == WizardType.NewScheduleGeneralReport || 
					this._Data.Type == WizardType.NewScheduleCustomReport)
				{
					GFILog.LogEntry (GFILogType.debug, "Create the new schedule report node...");
					this._Data.ScheduleSettings.CreateScheduledReportNode ();
					this._Data.ScheduleId = this._Data.ScheduleSettings.GetProperty ("id");

					this._Data.ScheduleSettings.MoveToReport (this._Data.ScheduleId);
					GFILog.LogEntry (GFILogType.debug, "Set the new schedule general properties {0}...", this._Data.ScheduleId);
					this._Data.ScheduleSettings.SetProperty ("applicationid", this._Data.ApplicationId);
					this._Data.ScheduleSettings.SetProperty ("applicationname", this._Data.ApplicationName);
					this._Data.ScheduleSettings.SetProperty ("enabled", true.ToString ());
					this._Data.ScheduleSettings.SetProperty ("reportid", this._Data.ReportParentId);
				}
				else
				{
					this._Data.ScheduleSettings.MoveToReport (this._Data.ScheduleId);
				}

				GFILog.LogEntry (GFILogType.debug, "Saving schedule settings to {0}...", this._Data.ScheduleFileName);

				// Pages receive the refreshed data as a parameter, even though their own Data
				// property still holds the object from before the refresh.
				foreach (IWizardPage page in this._Pages)
				{
					GFILog.LogEntry (GFILogType.debug, "Saving page {0}...", page.Page.Name);
					page.SaveScheduleData (this._Data);
				}
				GFILog.LogEntry (GFILogType.debug, "Done saving pages.");
				this._Data.ScheduleSettings.SaveConfigFile (this._Data.ScheduleFileName);
				GFILog.LogEntry (GFILogType.debug, "Done saving file.");
			}
			catch (Exception ex)
			{
				GFILog.LogEntry (GFILogType.error, "An exception occurred. " + ex.Message);
				this._SaveReportsError = ex.Message;
			}
			finally
			{				
				// Runs on every exit path after the handle wait, including the early returns.
				// Closing the dialog lets ShowDialog return on the UI thread.
				try 
				{
					if (haveMutex)
					{
						m.releaseMutex ();
						haveMutex = false;		
						GFILog.LogEntry (GFILogType.debug, "Released the mutex.");
					}						
					if (d != null)
					{
						d.End ();
					}
					m_LoadReportDialog.Close();

				}
				catch (Exception e)
				{
					GFILog.LogEntry (GFILogType.error, "An exception occurred. " + e.Message);
				}
			}
			GFILog.LogEntry (GFILogType.debug, "<<");
		}

		/// <summary>
		/// Asks the host through passControl for current data. It returns false on null and
		/// otherwise replaces _Data.
		/// </summary>
		private bool refreshWizardData ()
		{			
			WizardData data = passControl (this);			
			if (data == null)
			{
				return false;
			}
			
			this._Data = data;
			return true;
		}

		/// <summary>
		/// Used by the single-purpose custom types. It writes into the filter supplied in the data
		/// rather than finding or adding one.
		/// </summary>
		public void SaveSpecialCustom ()
		{
			try
			{
				Filter filter = this._Data.UseFilter;						
				
				//now for each page, set it up..
				GFILog.LogEntry (GFILogType.debug, "Saving the special wizard pages ...");
				foreach (IWizardPage page in this._Pages)
				{
					GFILog.LogEntry (GFILogType.debug, "Saving page {0} ...", page.Page.Name);
					page.SaveData (filter, this._Data);
					GFILog.LogEntry (GFILogType.debug, "Done.");
				}
				filter.SaveFilters (this._Data.DataFileName);
				GFILog.LogEntry (GFILogType.debug, "Done saving.");
			}
			catch (Exception ex)
			{
				GFILog.LogEntry (GFILogType.error, "An exception occurred. " + ex.Message);
				this._SaveReportsError = ex.Message;
			}
		}

		#endregion

		private void buttonCancel_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Closes the wizard with Cancel.
		/// </summary>
		public void closeWizard()
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Called through Invoke from the schedule-save thread. Abort is kept by buttonNext_Click
		/// when its wait loop ends.
		/// </summary>
		private void closeWizardForced()
		{
			this.DialogResult = DialogResult.Abort;
			this.Close();
		}

		/// <summary>
		/// Sets UpdateScheduled to 1 under the LocalMachine key named by Config.RegistryConfig. Any
		/// failure, including a missing key, is silently ignored.
		/// </summary>
		private void UpdateScheduledUI ()
		{
			//windows specific code
			try 
			{
				Microsoft.Win32.RegistryKey pKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey (Config.RegistryConfig, true);
				pKey.SetValue ("UpdateScheduled", 1);
				pKey.Close ();
				GFILog.LogEntry (GFILogType.debug, "UpdateScheduled=1");
			}
			catch 
			{}
		}
	}
}
