using System;
using System.IO;
using System.Linq;
using Reporter.CustomReports;
using Xunit;

namespace Tests
{
	public class CompareWorkDialogTests
	{
		/// <summary>
		/// The dialog runs every row, none with no rows, touching its controls only from its own
		/// thread (the check .NET makes under a debugger), then closes.
		/// </summary>
		[Theory]
		[InlineData(3)]
		[InlineData(0)]
		public void EveryRowReachesTheLibraryInOrderWithItsFlags(int count)
		{
			string folder = AppDomain.CurrentDomain.BaseDirectory;
			string log = Path.Combine(folder, "compareOp.calls");
			File.Delete(log);
			Environment.SetEnvironmentVariable("mainPluginLNSS9Id_PluginFolder", Path.Combine(folder, "plugin"));
			Environment.SetEnvironmentVariable("COMPAREOP_LOG", log);

			CompareWorkDialog dialog = new CompareWorkDialog();
			dialog.CompareArgs = new int[,] { { 1, 2, 10 }, { 3, 4, 11 }, { 5, 6, 12 } };
			dialog.CompareCount = count;
			WizardDriver.CheckingThreads(delegate { dialog.ShowDialog(); });

			string[] calls = File.Exists(log) ? File.ReadAllLines(log) : new string[0];
			Assert.Equal(new string[] { "CompareScans 1 2 10 1 1 1 1 0", "CompareScans 3 4 11 1 1 1 1 0", "CompareScans 5 6 12 1 1 1 1 0" }.Take(count), calls);
		}
	}
}
