using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using Mono.Data.Sqlite;
using reporterCRMI;
using Reporter.CustomReports;

namespace Example
{
	/// <summary>
	/// A short host: it gives the plug-in settings and the data files beside the program, then runs
	/// the job named on the command line.
	/// </summary>
	public class Program
	{
		public static string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
		public static WizardData Saved;

		static Program()
		{
			Environment.SetEnvironmentVariable("mainPluginLNSS9Id_PluginFolder", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "plugin"));
		}

		[STAThread]
		static int Main(string[] args)
		{
			if (args.Length > 0 && args[0] == "compare")
				return Compare(args);
			if (args.Length < 2)
			{
				Console.WriteLine("usage: Example compare [scheduled] session1,session2,scanReferenceId ...");
				Console.WriteLine("       Example <WizardType> <tool, filter or schedule id> [filter id, or a gone schedule's report id]");
				return 1;
			}
			CustomReportsWizard wizard = Open(args);
			Console.WriteLine("DialogResult: " + wizard.ShowDialog());
			Console.WriteLine("GetError: " + wizard.GetError());
			bool schedule = Saved.Type >= WizardType.NewScheduleGeneralReport && Saved.Type <= WizardType.EditScheduleReport;
			XmlElement node = SavedNode(schedule ? Saved.ScheduleFileName : Saved.DataFileName,
				schedule ? Saved.ScheduleId : Saved.Type <= WizardType.EditReport ? Saved.FilterId : Saved.ReportId);
			Console.WriteLine("Saved: " + (node == null ? "" : node.OuterXml));
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Config.RegistryConfig))
				Console.WriteLine("UpdateScheduled: " + key.GetValue("UpdateScheduled"));
			return 0;
		}

		/// <summary>
		/// Does the host's part for a wizard: the plug-in settings, the database, the registry key,
		/// the WizardData of the type and ids on the command line, and passControl.
		/// </summary>
		public static CustomReportsWizard Open(string[] args)
		{
			Environment.SetEnvironmentVariable("mainPluginLNSS9Id_ModuleStringsFile", Path.Combine(Folder, "strings.xml"));
			CreateDatabase();
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Config.RegistryConfig))
				key.SetValue("UpdateScheduled", 0);

			WizardType type = (WizardType) Enum.Parse(typeof(WizardType), args[0]);
			Saved = Load(type, args);
			CustomReportsWizard wizard = new CustomReportsWizard(new ResStrings(Path.Combine(Folder, "strings.xml")), Saved);
			// Only passControl answers null, when the schedule being edited is gone.
			wizard.passControl = delegate(object sender)
			{
				Saved = Load(type, args);
				return type == WizardType.EditScheduleReport && !Saved.ScheduleSettings.MoveToReport(Saved.ScheduleId) ? null : Saved;
			};
			return wizard;
		}

		/// <summary>
		/// Fills WizardData as a host does, from the data files; a schedule to edit that is gone
		/// gets only its id and the report id given with it, for the wizard to find it gone.
		/// </summary>
		public static WizardData Load(WizardType type, string[] args)
		{
			WizardData data = new WizardData(type);
			data.DataFileName = Path.Combine(Folder, "reports.xml");
			data.ScheduleFileName = Path.Combine(Folder, "schedules.xml");
			if (type == WizardType.EditScheduleReport)
			{
				data.ScheduleId = args[1];
				if (!data.ScheduleSettings.MoveToReport(data.ScheduleId))
				{
					// The report that a host's list still shows for a schedule just removed.
					data.ReportId = args.Length > 2 ? args[2] : "";
					return data;
				}
			}
			else
				data.ReportId = data.ReportParentId = args[1];
			if (type == WizardType.NewReport || type == WizardType.EditReport)
			{
				Framework framework = new Framework();
				framework.SetXMLFileName(data.DataFileName);
				data.FilterFramework = framework.LNSSData;
				data.FilterFramework.MoveToTool(data.ReportId);
			}
			if (args.Length > 2)
				data.FilterId = args[2];
			// A custom report is named and described by its own saved filter, a tool by its default one.
			Filter tool = type == WizardType.NewScheduleCustomReport ? data.FilterFramework.FindFilter(data.ReportId)
				: data.FilterFramework.GetDefaultFilter();
			if (tool != null)
			{
				data.ReportName = tool.GetProperty("name", false);
				data.ReportDescription = tool.GetProperty("description", false);
				data.ReportFile = tool.GetProperty("reportFile", false);
				data.ReportFileSQL = tool.GetProperty("reportFileSQL", false);
				data.QueryId = tool.GetProperty("queryId", false);
			}
			data.UseFilter = data.FilterFramework.FindFilter(data.ReportId);
			data.FilterQuery = new FilterQuery(Path.Combine(Folder, "queries.xml"));
			data.DatabaseConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(Folder, "scans.db");
			data.ApplicationId = "example";
			data.ApplicationName = "Example host";
			return data;
		}

		/// <summary>
		/// The element with that id in the data or schedule file, as the file now stands.
		/// </summary>
		public static XmlElement SavedNode(string file, string id)
		{
			XmlDocument document = new XmlDocument();
			document.Load(file);
			foreach (XmlElement node in document.SelectNodes("//*[@id]"))
			{
				if (node.GetAttribute("id") == id)
					return node;
			}
			return null;
		}

		/// <summary>
		/// Makes the scans database from scans.sql the first time.
		/// </summary>
		static void CreateDatabase()
		{
			string file = Path.Combine(Folder, "scans.db");
			if (File.Exists(file))
				return;
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
			{
				connection.Open();
				using (SqliteCommand command = connection.CreateCommand())
				{
					command.CommandText = File.ReadAllText(Path.Combine(Folder, "scans.sql"));
					command.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Runs each row session1,session2,scanReferenceId through CompareWorkDialog, in the dialog
		/// or, with "scheduled", without it.
		/// </summary>
		static int Compare(string[] args)
		{
			bool scheduled = args.Length > 1 && args[1] == "scheduled";
			int first = scheduled ? 2 : 1;
			int[,] rows = new int[args.Length - first, 3];
			for (int i = first; i < args.Length; i++)
			{
				string[] row = args[i].Split(',');
				for (int j = 0; j < 3; j++)
					rows[i - first, j] = int.Parse(row[j]);
			}
			CompareWorkDialog dialog = new CompareWorkDialog();
			dialog.CompareArgs = rows;
			dialog.CompareCount = rows.GetLength(0);
			if (scheduled)
				dialog.StartComparisonsScheduled();
			else
				dialog.ShowDialog();
			Console.WriteLine("Compared " + dialog.CompareCount + " rows");
			return 0;
		}
	}
}
