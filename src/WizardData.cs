/*
 * Holds the values that wizard pages share while building or scheduling a report: filter, report,
 * schedule and application settings. The WizardType chosen at construction decides how some
 * properties behave. For NewReport and EditReport they are plain storage. For the other types,
 * setting DataFileName loads a filter framework from that XML file, and reading FilterFramework
 * positions it on the current report. For EditScheduleReport, set ScheduleFileName and ScheduleId
 * before reading FilterFramework, because an empty ReportId is then looked up from the schedule
 * entry.
 */
using System;
using System.Drawing;

namespace Reporter.CustomReports
{
	/// <summary>
	/// Summary description for WizardData.
	/// </summary>
	public class WizardData
	{
		/// <summary>
		/// The FilterFramework getter and the DataFileName setter read _Type on every access, so
		/// changing Type later switches their behaviour.
		/// </summary>
		private WizardType _Type;
		
		// Filter
		private string _FilterId="";
		private reporterCRMI.FilterFramework _FilterFramework=null;
		private reporterCRMI.FilterQuery _FilterQuery=null;

		// Report
		private string _ReportId="";
		private string _ReportName="";
		private string _ReportTitle="";
		private string _ReportDescription="";
		private Image _ReportIcon=null;
		private string _ReportIconIndex=null;
		private string _DataFileName="";
		private string _DatabaseConnectionString = "";
		private string _ReportParentId="";
		private string _ReportFile="";
		private string _ReportFileSQL="";
		private reporterCRMI.Filter _UseFilter = null;
		private string _QueryId = null;
		private string _ReportLabels = "";

		// Schedule
		private reporterCRMI.ScheduleSettings _ScheduleSettings = null;
		private string _ScheduleId="";
		private string _ScheduleFileName="";
		
		// Application
		private string _ApplicationName="";
		private string _ApplicationId="";

		public WizardData(WizardType type)
		{
			_Type = type;
		}

		/// <summary>
		/// Fields not passed here keep their initializers: empty strings, or null for the filter,
		/// icon, icon index, query and schedule objects.
		/// </summary>
		public WizardData(WizardType type, string filterId)
		{
			_Type = type;
			_FilterId = filterId;
		}

		/// <summary>
		/// Moves the schedule settings onto the ScheduleId entry and copies its reportid property
		/// into _ReportId. When the entry is missing, it logs an error and returns false, leaving
		/// _ReportId unchanged.
		/// </summary>
		private bool GetReportId() 
		{
					if (ScheduleSettings.MoveToReport(ScheduleId))
						_ReportId = ScheduleSettings.GetProperty("reportid");
					else 
					{
							LandetroLogging.LANDETROLog.LogEntry(LandetroLogging.LANDETROLogType.Error,"The scheduled report has not been found in the xml file. Canceling wizard.");
							return false;
					}
					return true;
		}

		#region Public Properties
		
		public WizardType Type
		{
			get
			{
				return _Type;
			}
			set 
			{
				_Type = value;
			}
		}

		public string FilterId
		{
			get
			{
				return _FilterId;
			}
			set
			{
				_FilterId = value;
			}
		}

		public reporterCRMI.FilterFramework FilterFramework
		{
			get
			{
				// Report types return the stored framework as it is, with no positioning.
				if ( _Type == WizardType.EditReport || _Type == WizardType.NewReport) 
				{
						return _FilterFramework;
				}
				else 
				{
					// The lookup runs only for EditScheduleReport, and only when ReportId is empty
					// and schedule settings are loaded. A failed lookup makes the getter return
					// null.
					if (_ReportId.Length == 0  && ScheduleSettings != null)
					{
						if (_Type == WizardType.EditScheduleReport)
						{
							if (!GetReportId()) return null;
						}
					}
					// Every read repeats MoveToTool with the current ReportId, which stays empty
					// if nothing set it. _FilterFramework must already be loaded, for example
					// through DataFileName.
					_FilterFramework.MoveToTool(_ReportId);
					
					return _FilterFramework;
				}
			}

			set 
			{
				_FilterFramework = value;
			}
		}

		
		public reporterCRMI.FilterQuery FilterQuery
		{
			get
			{
				return _FilterQuery;
			}
			set 
			{
				_FilterQuery = value;
			}
		}

		public string ReportId
		{
			get
			{
				return _ReportId;
			}
			set
			{
				_ReportId = value;
			}
		}

		public string ReportName
		{
			get
			{
				return _ReportName;
			}
			set
			{
				_ReportName = value;
			}
		}

		public string ReportTitle
		{
			get
			{
				return _ReportTitle;
			}
			set
			{
				_ReportTitle = value;
			}
		}

		public string ReportDescription 
		{
			get
			{
				return _ReportDescription;
			}
			set
			{
				_ReportDescription = value;
			}
		}

		public string ReportLabels
		{
			get
			{
				return _ReportLabels;
			}
			set
			{
				_ReportLabels = value;
			}
		}

		public Image ReportIcon
		{
			get
			{
				return _ReportIcon;
			}
			set
			{
				_ReportIcon = value;
			}
		}

		public string ReportIconIndex
		{
			get
			{
				return _ReportIconIndex;
			}
			set 
			{
				_ReportIconIndex=value;
			}
		}

		public string DataFileName
		{
			get 
			{
				return _DataFileName;
			}
			set 
			{
				// For report types the name is only stored. Otherwise a new Framework reads the
				// XML file, and its LNSSData replaces any earlier framework, so assigning a second
				// name discards the state loaded from the first.
				if (_Type == WizardType.EditReport || _Type == WizardType.NewReport) 
				{
					_DataFileName = value;
				}
				else 
				{
					_DataFileName = value;
					reporterCRMI.Framework framework = new reporterCRMI.Framework();
					framework.SetXMLFileName(_DataFileName);
					this._FilterFramework = framework.LNSSData;
				}
			}
		}

		public string DatabaseConnectionString
		{
			get 
			{
				return _DatabaseConnectionString;
			}
			set 
			{
				_DatabaseConnectionString = value;
			}

		}

		public string ReportParentId
		{
			get 
			{
				return _ReportParentId;
			}
			set 
			{
				_ReportParentId = value;
			}
		}

		public string ReportFile
		{
			get
			{
				return _ReportFile;
			}
			set 
			{
				_ReportFile=value;
			}
		}

		public string ReportFileSQL
		{
			get
			{
				return _ReportFileSQL;
			}
			set 
			{
				_ReportFileSQL=value;
			}
		}

		public reporterCRMI.Filter UseFilter 
		{
			get
			{
				return _UseFilter;
			}
			set
			{
				_UseFilter = value;
			}

		}

		public string QueryId 
		{
			get 
			{
				return _QueryId;
			}
			set 
			{
				_QueryId = value;
			}
		}
		
		public string ScheduleFileName 
		{
			get 
			{
				return _ScheduleFileName;
			}
			set 
			{
				try 
				{
					// The name is stored before loading. If loading throws, ScheduleFileName
					// returns the new name while ScheduleSettings keeps its previous value; the
					// error is logged and then thrown on to the caller.
					_ScheduleFileName = value;
					reporterCRMI.Framework framework = new reporterCRMI.Framework();
					framework.SetXMLFileName(_ScheduleFileName);
					this._ScheduleSettings = framework.ScheduleReports;
				}
				catch (Exception err)
				{
					LandetroLogging.LANDETROLog.LogEntry(LandetroLogging.LANDETROLogType.Error,err.Message);
					throw err;
					
				}
			}
		}
		
		public string ScheduleId 
		{
			get 
			{
				return _ScheduleId;
			}
			set 
			{
				_ScheduleId = value;
			}
		}

		public reporterCRMI.ScheduleSettings ScheduleSettings 
		{
			get 
			{
				return _ScheduleSettings;
			}
			set 
			{
				_ScheduleSettings = value;
			}
		}

		public string ApplicationName
		{
			get
			{
				return _ApplicationName;
			}
			set
			{
				_ApplicationName = value;
			}
		}

		public string ApplicationId 
		{
			get 
			{
				return _ApplicationId;
			}
			set 
			{
				_ApplicationId = value;
			}
		}
		#endregion
	}
	#region Enums

	/// <summary>
	/// Wizard type - indicates where to get data and schemas from.
	/// </summary>
	public enum WizardType
	{
		/// <summary>
		/// Values 0 and 1 are the report types that FilterFramework and DataFileName treat as plain
		/// storage. Every other value takes the framework-loading path.
		/// </summary>
		NewReport = 0,
		EditReport = 1,
		NewScheduleGeneralReport =2,
		NewScheduleCustomReport =3,
		EditScheduleReport = 4,
		CustomDateSpecify = 5,
		CustomProfileTargetSpecify = 6,
		CustomCompareSpecify = 7
	}

	/// <summary>
	/// InitializePage results: -1 and -2 close the wizard, wbNext shows the page.
	/// </summary>
	public enum WizardButton
	{
		wbNext = 1
	}
		
	#endregion
}
