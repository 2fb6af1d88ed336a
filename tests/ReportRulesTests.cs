/*
 * Checks the wizard's rules one at a time. It tests which pages each layout and scan choice shows,
 * and that each refused input shows its message and keeps the wizard on its page. It also tests
 * how condition values are validated, how typed values and saved filters with a missing attribute
 * are handled, how a failed write is reported, and how the past-scans list sorts. Every test
 * drives a wizard through WizardDriver and reads the page on show through ReportDriver.Page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Example;
using Reporter.CustomReports;
using Xunit;

namespace Tests
{
	public class ReportRulesTests
	{
		/// <summary>
		/// A null choice keeps the one the scan page starts on: past scans where the latest scan
		/// cannot be picked (comparisons and profiles), none where there is no scan page.
		/// </summary>
		[Theory]
		[InlineData("repPlugIn.StdCompare", null, "ScanPropsPage,SelectCompareItems,SelectScanPage,PastScanSelectPage")]
		[InlineData("repPlugIn.StdCompare", "rbTimeRange", "ScanPropsPage,SelectCompareItems,SelectScanPage,DateTimeSelectPage")]
		[InlineData("repPlugIn.Profile", null, "ScanPropsPage,SelectScanPage,PastScanSelectPage")]
		[InlineData("repPlugIn.Profile", "rbTimeRange", "ScanPropsPage,SelectScanPage,DateTimeSelectPage")]
		[InlineData("repPlugIn.Sort", "rbLatestScan", "SortPage,SelectScanPage")]
		[InlineData("repPlugIn.Sort", "rbPastScan", "SortPage,SelectScanPage,PastScanSelectPage")]
		[InlineData("repPlugIn.Sort", "rbTimeRange", "SortPage,SelectScanPage,DateTimeSelectPage")]
		[InlineData("repPlugIn.TopCount", "rbLatestScan", "TopCountPage,SelectScanPage")]
		[InlineData("repPlugIn.TopCount", "rbPastScan", "TopCountPage,SelectScanPage,PastScanSelectPage")]
		[InlineData("repPlugIn.TopCount", "rbTimeRange", "TopCountPage,SelectScanPage,DateTimeSelectPage")]
		[InlineData("repPlugIn.Plain", "rbLatestScan", "SelectScanPage")]
		[InlineData("repPlugIn.Plain", "rbPastScan", "SelectScanPage,PastScanSelectPage")]
		[InlineData("repPlugIn.Plain", "rbTimeRange", "SelectScanPage,DateTimeSelectPage")]
		[InlineData("repPlugIn.Deployments", null, "SortPage,DateTimeSelectPage")]
		public void ScanChoiceGivesTheLayoutItsPages(string tool, string choice, string pages)
		{
			CustomReportsWizard wizard = WizardDriver.Open("NewReport", tool);
			List<string> shown = new List<string>();
			// The loop stops at FinishPage and gives up after 12 pages, so a layout that cycles or
			// never ends fails on the page list instead of hanging.
			for (string page = ReportDriver.Page(wizard); page != "FinishPage" && shown.Count < 12; page = ReportDriver.Page(wizard))
			{
				shown.Add(page);
				if (page == "ScanPropsPage")
				{
					// Whenever one of these pages shows, it gets the minimum input it needs to be
					// left: a profile and a target, a standard host, a scan choice, or two past
					// scans.
					WizardDriver.Find<ComboBox>(wizard, "cmbProfiles").SelectedIndex = 0;
					WizardDriver.Find<CheckedListBox>(wizard, "chklbTargets").SetItemChecked(0, true);
				}
				if (page == "SelectCompareItems")
					WizardDriver.Find<ListView>(wizard, "lvStandard").Items[0].Selected = true;
				if (page == "SelectScanPage" && choice != null)
					WizardDriver.Find<RadioButton>(wizard, choice).Checked = true;
				if (page == "PastScanSelectPage")
				{
					// Two scans are picked because a comparison refuses a single one, as the
					// one-scan-to-compare case below shows.
					WizardDriver.Find<ListView>(wizard, "lvScans").Items[0].Selected = true;
					WizardDriver.Find<ListView>(wizard, "lvScans").Items[1].Selected = true;
				}
				WizardDriver.Next(wizard);
			}

			// Every layout starts at the welcome page and ends with the conditions and name pages;
			// only the pages between them differ.
			Assert.Equal("WelcomePage," + pages + ",FilterConditionsPage,NamePage", string.Join(",", shown));
			// No handle to scans.db may be left open once the pages that read scans have been
			// passed.
			Assert.Equal(0, WizardDriver.OpenHandles("scans.db"));
		}

		[Theory]
		[InlineData("no profile", "IDS_SELECT_PROFILE")]
		[InlineData("no target", "IDS_SELECT_TARGETS")]
		[InlineData("no standard host", "IDS_SELECT_STANDARD")]
		[InlineData("no section", "IDS_SELECT_COMPARESECTIONS")]
		[InlineData("one scan to compare", "IDS_SELECT_MULTIPLE_SCANS")]
		[InlineData("no scan", "IDS_SELECT_SCAN")]
		[InlineData("year 1999", "IDS_ERROR_INVALID_ERROR")]
		[InlineData("year x", "IDS_ERROR_INVALID_ERROR")]
		[InlineData("start after end", "IDS_ERROR_START_DATE")]
		[InlineData("no name", "IDS_ERROR_REPORT_NAME")]
		[InlineData("name used", "IDS_ERROR_REPORT_NAME_EXIST")]
		public void MistakeShowsItsMessageAndStaysOnThePage(string mistake, string key)
		{
			CustomReportsWizard wizard;
			// Each case drives the wizard to the page where its mistake can be made and leaves it
			// there for the single Next below.
			if (mistake == "one scan to compare")
			{
				wizard = WizardDriver.Open("NewReport", "repPlugIn.Compare");
				WizardDriver.Next(wizard);
				WizardDriver.Find<ComboBox>(wizard, "cmbProfiles").SelectedIndex = 0;
				WizardDriver.Find<CheckedListBox>(wizard, "chklbTargets").SetItemChecked(0, true);
				for (int i = 0; i < 3; i++)
					WizardDriver.Next(wizard);
				// Only one scan is selected, which a comparison refuses.
				WizardDriver.Find<ListView>(wizard, "lvScans").Items[0].Selected = true;
			}
			else if (mistake == "no scan")
			{
				wizard = WizardDriver.Open("NewReport", "repPlugIn.Plain");
				WizardDriver.Next(wizard);
				// Past scans is chosen but no scan is selected on the next page.
				WizardDriver.Find<RadioButton>(wizard, "rbPastScan").Checked = true;
				WizardDriver.Next(wizard);
			}
			else if (mistake == "no name" || mistake == "name used")
			{
				wizard = WizardDriver.Open("NewReport", "repPlugIn.Sort");
				// Four Next calls lead from the welcome page to the name page.
				for (int i = 0; i < 4; i++)
					WizardDriver.Next(wizard);
				// A single space counts as no name, and the other name is one the data file
				// already holds.
				WizardDriver.Find<TextBox>(wizard, "edReportName").Text = mistake == "no name" ? " " : "Open ports of November";
			}
			else if (mistake.StartsWith("year ") || mistake == "start after end")
			{
				wizard = WizardDriver.Open("CustomDateSpecify", "filterPlugIn.SortSaved");
				// The month choice reads the year box, so the year cases make that box invalid;
				// the date-range case gets an end date before its start date.
				WizardDriver.Find<RadioButton>(wizard, mistake == "start after end" ? "rbDateRange" : "rbMonth").Checked = true;
				if (mistake.StartsWith("year "))
					WizardDriver.Find<TextBox>(wizard, "edYear").Text = mistake.Substring(5);
				// The pickers are set the wrong way round in every date case, yet the year cases
				// still expect only the year message.
				WizardDriver.Find<DateTimePicker>(wizard, "dtFromDate").Value = new DateTime(2026, 12, 2);
				WizardDriver.Find<DateTimePicker>(wizard, "dtToDate").Value = new DateTime(2026, 12, 1);
			}
			else
			{
				// The standard-host and section cases need the compare specify job, whose first
				// Next moves past the profile and target page. The other cases stay on that page.
				bool compare = mistake == "no standard host" || mistake == "no section";
				wizard = WizardDriver.Open(compare ? "CustomCompareSpecify" : "CustomProfileTargetSpecify", "filterPlugIn.StdSaved");
				if (mistake != "no profile")
					WizardDriver.Find<ComboBox>(wizard, "cmbProfiles").SelectedIndex = 0;
				if (compare)
				{
					WizardDriver.Find<CheckedListBox>(wizard, "chklbTargets").SetItemChecked(0, true);
					WizardDriver.Next(wizard);
				}
				if (mistake == "no section")
				{
					WizardDriver.Find<ListView>(wizard, "lvStandard").Items[0].Selected = true;
					CheckedListBox sections = WizardDriver.Find<CheckedListBox>(wizard, "chklbCompareItems");
					// A host is picked and every section is unchecked, so the empty section list
					// is the only fault left.
					for (int i = 0; i < sections.Items.Count; i++)
						sections.SetItemChecked(i, false);
				}
			}
			string page = ReportDriver.Page(wizard);

			// Next must show exactly one message, the text for the expected key. The same page
			// must stay on show and the wizard must stay open.
			Assert.Equal(new[] {WizardDriver.Text(key)}, WizardDriver.Next(wizard));
			Assert.Equal(page, ReportDriver.Page(wizard));
			Assert.True(wizard.Visible);
		}

		/// <summary>
		/// The Add dialog and EditFilterDialog each check the value by the condition's
		/// ValidationMethod: a refused value shows its message and leaves the list as it was.
		/// </summary>
		[Theory]
		[InlineData("Host name", 0, "web.01", "IDS_ERROR_INVALID_CHARS", ".")]
		[InlineData("Host name", 0, " ", "IDS_ERROR_VALUE", "")]
		[InlineData("Alert count", 0, "0", "IDS_ERROR_INVALID_NUMBER", "")]
		[InlineData("Alert count", 0, "x", "IDS_ERROR_INVALID_NUMBER", "")]
		[InlineData("Open port", 0, "65536", "IDS_INVALIDPORTNUMBER", "")]
		[InlineData("Open port", 0, "x", "IDS_INVALIDPORTNUMBER", "")]
		[InlineData("Operating system", 0, "", "IDS_ERROR_VALUE", "")]
		[InlineData("Host name", 1, "", null, null)]
		[InlineData("Has alerts", 0, "", null, null)]
		public void ConditionValueIsCheckedByItsValidationMethod(string property, int condition, string value, string key, string character)
		{
			CustomReportsWizard wizard = WizardDriver.Open("NewReport", "repPlugIn.Plain");
			WizardDriver.Next(wizard);
			WizardDriver.Next(wizard);
			ListView conditions = WizardDriver.Find<ListView>(wizard, "lvConditions");
			// The invalid-characters message has the offending character appended to it. A null
			// key means the value is accepted and no message shows.
			string[] expected = key == null ? new string[0] : new[] {WizardDriver.Text(key) + character};

			Assert.Equal(expected, ReportDriver.Condition(wizard, "btnAdd", property, condition, value));
			// A refused add leaves the list empty, and an accepted add gives the single item.
			Assert.Equal(key == null ? 1 : 0, conditions.Items.Count);
			if (key != null)
				ReportDriver.Condition(wizard, "btnAdd", "Has alerts", 0, "");
			string before = conditions.Items[0].SubItems[0].Text;
			conditions.Items[0].Selected = true;
			Assert.Equal(expected, ReportDriver.Condition(wizard, "btnEdit", property, condition, value));
			// The first column must not change, whether the edit is refused or accepted with the
			// same property.
			Assert.Equal(before, conditions.Items[0].SubItems[0].Text);
		}

		/// <summary>
		/// A field whose query gives no standard values takes its value typed, when added and when
		/// edited.
		/// </summary>
		[Fact]
		public void FieldWithoutStandardValuesTakesItsValueTyped()
		{
			WizardDriver.Open("NewReport", "repPlugIn.Plain");
			// After a first Open, the stdValues attribute is removed from the Open port query, and
			// a fresh wizard reads the changed file.
			WizardDriver.Remove("queries.xml", "//query[@name='Open port']/@stdValues");
			CustomReportsWizard wizard = WizardDriver.Reopen("NewReport", "repPlugIn.Plain");
			WizardDriver.Next(wizard);
			WizardDriver.Next(wizard);
			ReportDriver.Condition(wizard, "btnAdd", "Open port", 0, "443");
			ListView conditions = WizardDriver.Find<ListView>(wizard, "lvConditions");
			conditions.Items[0].Selected = true;
			ReportDriver.Condition(wizard, "btnEdit", "Open port", 0, "8443");

			// The third column shows the value typed in the edit.
			Assert.Equal("8443", conditions.Items[0].SubItems[2].Text);
		}

		/// <summary>
		/// A saved filter that lacks a value the page reads still shows its page with the rest.
		/// </summary>
		[Theory]
		[InlineData("tabGeneral/@innerSortFields", "SortPage", "cbSortField", "IP address")]
		[InlineData("@showCoverPage", "NamePage", "edReportTitle", "Open ports in November")]
		public void EditOfAFilterWithoutAValueShowsTheRest(string missing, string page, string control, string text)
		{
			WizardDriver.Open("EditReport", "repPlugIn.Sort", "filterPlugIn.SortSaved");
			// One attribute is deleted from the saved filter before a fresh wizard reads it.
			WizardDriver.Remove("reports.xml", "//filter[@id='filterPlugIn.SortSaved']/" + missing);
			CustomReportsWizard wizard = WizardDriver.Reopen("EditReport", "repPlugIn.Sort", "filterPlugIn.SortSaved");
			// Next is pressed until the page is reached, at most six times and only while the
			// wizard is open, so a wizard that closes early fails the check instead of looping.
			for (int i = 0; i < 6 && wizard.Visible && ReportDriver.Page(wizard) != page; i++)
				WizardDriver.Next(wizard);

			Assert.Equal(text, WizardDriver.Find<Control>(wizard, control).Text);
		}

		/// <summary>
		/// A specify wizard whose data file cannot be written says so: Retry, with the error.
		/// </summary>
		[Fact]
		public void SpecifyThatCannotWriteTheDataFileReportsRetryWithTheError()
		{
			CustomReportsWizard wizard = WizardDriver.Open("CustomDateSpecify", "filterPlugIn.SortSaved");
			// Deleting Program.Folder with everything in it means reports.xml cannot be written
			// when the job finishes.
			Directory.Delete(Program.Folder, true);
			WizardDriver.Next(wizard);

			Assert.Equal(DialogResult.Retry, wizard.DialogResult);
			// GetError gives the failure's message, which must name the file.
			Assert.Contains("reports.xml", wizard.GetError());
		}

		/// <summary>
		/// The past scans start newest first; a click on a column sorts by it, and a second click
		/// on it reverses the order.
		/// </summary>
		[Fact]
		public void PastScansColumnClickSortsByItAndAgainReverses()
		{
			CustomReportsWizard wizard = WizardDriver.Open("NewReport", "repPlugIn.Plain");
			WizardDriver.Next(wizard);
			WizardDriver.Find<RadioButton>(wizard, "rbPastScan").Checked = true;
			WizardDriver.Next(wizard);
			ListView scans = WizardDriver.Find<ListView>(wizard, "lvScans");
			// OnColumnClick is protected, so it is called through reflection to raise ColumnClick
			// the way a header click would.
			MethodInfo click = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance);
			Func<int, string[]> column = delegate(int index) { return scans.Items.Cast<ListViewItem>().Select(item => item.SubItems[index].Text).ToArray(); };

			// Column 2 holds dates and is compared as dates, not as text.
			click.Invoke(scans, new object[] {new ColumnClickEventArgs(2)});
			string[] dates = column(2);
			Assert.Equal(dates.OrderBy(DateTime.Parse), dates);
			// A second click on the same column reverses the order.
			click.Invoke(scans, new object[] {new ColumnClickEventArgs(2)});
			Assert.Equal(dates.Reverse(), column(2));
			// A click on the first column sorts it ascending by the current culture's string
			// order.
			click.Invoke(scans, new object[] {new ColumnClickEventArgs(0)});
			Assert.Equal(column(0).OrderBy(target => target, StringComparer.CurrentCulture), column(0));
		}
	}
}
