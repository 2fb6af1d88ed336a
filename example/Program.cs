using System;
using System.IO;
using System.Windows.Forms;
using Reporter.CustomReports;

namespace Example
{
	/// <summary>
	/// A short host: it gives the plug-in settings, then runs the job named on the command line.
	/// </summary>
	class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			string folder = AppDomain.CurrentDomain.BaseDirectory;
			Environment.SetEnvironmentVariable("mainPluginLNSS9Id_PluginFolder", Path.Combine(folder, "plugin"));
			if (args.Length > 0 && args[0] == "compare")
				return Compare(args);
			Console.WriteLine("usage: Example compare [scheduled] session1,session2,scanReferenceId ...");
			return 1;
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
