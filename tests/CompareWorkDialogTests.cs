using System;
using System.IO;
using Reporter.CustomReports;
using Xunit;

namespace Tests
{
	public class CompareWorkDialogTests
	{
		[Fact]
		public void EveryRowReachesTheLibraryInOrderWithItsFlags()
		{
			string folder = AppDomain.CurrentDomain.BaseDirectory;
			string log = Path.Combine(folder, "compareOp.calls");
			File.Delete(log);
			Environment.SetEnvironmentVariable("mainPluginLNSS9Id_PluginFolder", Path.Combine(folder, "plugin"));
			Environment.SetEnvironmentVariable("COMPAREOP_LOG", log);

			CompareWorkDialog dialog = new CompareWorkDialog();
			dialog.CompareArgs = new int[,] { { 1, 2, 10 }, { 3, 4, 11 }, { 5, 6, 12 } };
			dialog.CompareCount = 3;
			dialog.ShowDialog();

			Assert.Equal(new string[] { "CompareScans 1 2 10 1 1 1 1 0", "CompareScans 3 4 11 1 1 1 1 0", "CompareScans 5 6 12 1 1 1 1 0" }, File.ReadAllLines(log));
		}
	}
}
