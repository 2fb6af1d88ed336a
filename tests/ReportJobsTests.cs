using System.Windows.Forms;
using System.Xml;
using Example;
using Reporter.CustomReports;
using Xunit;

namespace Tests
{
	public class ReportJobsTests
	{
		[Fact]
		public void NewReportSavesTheChoiceOfEveryPage()
		{
			CustomReportsWizard wizard = WizardDriver.Open("NewReport", "repPlugIn.Sort");
			WizardDriver.Next(wizard);
			WizardDriver.Find<ComboBox>(wizard, "cbSortField").SelectedIndex = 1;
			WizardDriver.Find<ComboBox>(wizard, "cbSortDirection").SelectedIndex = 1;
			WizardDriver.Next(wizard);
			WizardDriver.Find<RadioButton>(wizard, "rbPastScan").Checked = true;
			WizardDriver.Next(wizard);
			ListView scans = WizardDriver.Find<ListView>(wizard, "lvScans");
			scans.Items[0].Selected = true;
			scans.Items[2].Selected = true;
			WizardDriver.Next(wizard);
			WizardDriver.Next(wizard);
			WizardDriver.Find<TextBox>(wizard, "edReportName").Text = "Ports by address";
			WizardDriver.Next(wizard);
			WizardDriver.Next(wizard);

			Assert.Equal(DialogResult.OK, wizard.DialogResult);
			XmlElement filter = WizardDriver.Saved("reports.xml", Program.Saved.FilterId);
			Assert.StartsWith("filterPlugIn", filter.GetAttribute("id"));
			Assert.Equal("Ports by address", filter.GetAttribute("name"));
			XmlElement general = (XmlElement) filter.SelectSingleNode("tabGeneral");
			Assert.Equal("IPAddress", general.GetAttribute("selectedSortField"));
			Assert.Equal("Descending", general.GetAttribute("sortDirection"));
			Assert.Equal("4", ((XmlElement) filter.SelectSingleNode("tabPeriod")).GetAttribute("selectedType"));
			Assert.Equal("false", ((XmlElement) filter.SelectSingleNode("tabScanSelection")).GetAttribute("useLastScan"));
			Assert.Equal("12,5", ((XmlElement) filter.SelectSingleNode("tabScanSelection")).GetAttribute("scanSession"));
		}
	}
}
