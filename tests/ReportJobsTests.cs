/*
 * Runs whole wizard jobs and checks what they write into reports.xml. The jobs are a new report on
 * the sort layout, the same report reopened for editing, and three specify jobs that each change
 * one part of a saved filter. NewSortReport drives every page of the new-report job and is shared
 * by the first two tests, so the edit test starts from a filter saved in the same run.
 * ReportDriver supplies the name of the page on show and fills the condition dialogs from a timer
 * that fires while the button click opening them is still running.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Example;
using reporterCRMI;
using Reporter.CustomReports;
using Xunit;

namespace Tests
{
	public class ReportJobsTests
	{
		[Fact]
		public void NewReportSavesTheChoiceOfEveryPage()
		{
			CustomReportsWizard wizard = NewSortReport();

			Assert.Equal(DialogResult.OK, wizard.DialogResult);
			// The new filter's id comes from Program.Saved.FilterId, and its element is then read
			// back from the saved reports.xml.
			XmlElement filter = WizardDriver.Saved("reports.xml", Program.Saved.FilterId);
			Assert.StartsWith("filterPlugIn", filter.GetAttribute("id"));
			Assert.Equal("Ports by address", filter.GetAttribute("name"));
			XmlElement general = (XmlElement) filter.SelectSingleNode("tabGeneral");
			// The file keeps the sort field's key rather than the text shown in the combo, as the
			// edit test's check for the text "IP address" shows.
			Assert.Equal("IPAddress", general.GetAttribute("selectedSortField"));
			Assert.Equal("Descending", general.GetAttribute("sortDirection"));
			// The past-scan choice stores selectedType 4, while the custom-date test expects 3 for
			// a date range.
			Assert.Equal("4", ((XmlElement) filter.SelectSingleNode("tabPeriod")).GetAttribute("selectedType"));
			Assert.Equal("false", ((XmlElement) filter.SelectSingleNode("tabScanSelection")).GetAttribute("useLastScan"));
			// The two selected scans are stored as one comma-separated list of scan ids, with
			// useLastScan set to false.
			Assert.Equal("12,5", ((XmlElement) filter.SelectSingleNode("tabScanSelection")).GetAttribute("scanSession"));
			XmlElement conditions = (XmlElement) filter.SelectSingleNode("tabConditions");
			// The condition was added with 443 and then edited to 8443, so the count stays at 1
			// and the stored value is the edited one.
			Assert.Equal("1", conditions.GetAttribute("count"));
			Assert.Equal("Open port", conditions.GetAttribute("condition0Name"));
			Assert.Equal("8443", conditions.GetAttribute("condition0Value"));
		}

		[Fact]
		public void EditReportShowsTheSavedFilterAndSavesOnlyTheChanges()
		{
			NewSortReport();
			string id = Program.Saved.FilterId;
			// The filter as first saved is the expected result. The two fields changed below are
			// patched into it, so the final OuterXml comparison also proves that nothing else
			// changed.
			XmlElement expected = WizardDriver.Saved("reports.xml", id);
			// A fresh wizard on the same files, so every page here is filled only from what was
			// saved.
			CustomReportsWizard wizard = WizardDriver.Reopen("EditReport", "repPlugIn.Sort", id);
			WizardDriver.Next(wizard);
			Assert.Equal("IP address", WizardDriver.Find<ComboBox>(wizard, "cbSortField").Text);
			Assert.Equal("Descending", WizardDriver.Find<ComboBox>(wizard, "cbSortDirection").Text);
			WizardDriver.Find<ComboBox>(wizard, "cbSortDirection").SelectedIndex = 0;
			WizardDriver.Next(wizard);
			Assert.True(WizardDriver.Find<RadioButton>(wizard, "rbPastScan").Checked);
			WizardDriver.Next(wizard);
			ListView scans = WizardDriver.Find<ListView>(wizard, "lvScans");
			// The saved scans come back selected at the same list positions they were picked at.
			Assert.Equal(new[] {0, 2}, scans.SelectedIndices.Cast<int>().ToArray());
			WizardDriver.Next(wizard);
			Assert.Equal("8443", WizardDriver.Find<ListView>(wizard, "lvConditions").Items[0].SubItems[2].Text);
			WizardDriver.Next(wizard);
			Assert.Equal("Ports by address", WizardDriver.Find<TextBox>(wizard, "edReportName").Text);
			WizardDriver.Find<TextBox>(wizard, "edReportDescription").Text = "Sorted the other way.";
			WizardDriver.Next(wizard);
			WizardDriver.Next(wizard);

			Assert.Equal(DialogResult.OK, wizard.DialogResult);
			// Ascending is index 0 of the direction combo, which was set above.
			expected.SetAttribute("description", "Sorted the other way.");
			((XmlElement) expected.SelectSingleNode("tabGeneral")).SetAttribute("sortDirection", "Ascending");
			Assert.Equal(expected.OuterXml, WizardDriver.Saved("reports.xml", id).OuterXml);
		}

		[Fact]
		public void CustomDateSpecifySavesThePeriodIntoTheFilter()
		{
			// This specify job opens on a saved filter and finishes with a single Next.
			CustomReportsWizard wizard = WizardDriver.Open("CustomDateSpecify", "filterPlugIn.SortSaved");
			WizardDriver.Find<RadioButton>(wizard, "rbDateRange").Checked = true;
			WizardDriver.Find<DateTimePicker>(wizard, "dtFromDate").Value = new DateTime(2026, 11, 1);
			WizardDriver.Find<DateTimePicker>(wizard, "dtToDate").Value = new DateTime(2026, 11, 30);
			WizardDriver.Next(wizard);

			Assert.Equal(DialogResult.OK, wizard.DialogResult);
			XmlElement period = (XmlElement) WizardDriver.Saved("reports.xml", "filterPlugIn.SortSaved").SelectSingleNode("tabPeriod");
			Assert.Equal("3", period.GetAttribute("selectedType"));
			// The range bounds are stored as OLE Automation date numbers. Date turns them back
			// into dates and drops the time of day.
			Assert.Equal(new DateTime(2026, 11, 1), Date(period.GetAttribute("rangeFirst")));
			Assert.Equal(new DateTime(2026, 11, 30), Date(period.GetAttribute("rangeLast")));
		}

		[Fact]
		public void CustomProfileTargetSpecifySavesTheProfileAndTargetIntoTheFilter()
		{
			CustomReportsWizard wizard = WizardDriver.Open("CustomProfileTargetSpecify", "filterPlugIn.ProfileSaved");
			// Profile index 1 and target item 1 are stored by their names, not by their positions.
			WizardDriver.Find<ComboBox>(wizard, "cmbProfiles").SelectedIndex = 1;
			WizardDriver.Find<CheckedListBox>(wizard, "chklbTargets").SetItemChecked(1, true);
			WizardDriver.Next(wizard);

			Assert.Equal(DialogResult.OK, wizard.DialogResult);
			XmlElement general = (XmlElement) WizardDriver.Saved("reports.xml", "filterPlugIn.ProfileSaved").SelectSingleNode("tabGeneral");
			Assert.Equal("Full", general.GetAttribute("profile"));
			Assert.Equal("fileserver", general.GetAttribute("scanTarget"));
		}

		[Fact]
		public void CustomCompareSpecifySavesTheSectionsAndStandardHostIntoTheFilter()
		{
			CustomReportsWizard wizard = WizardDriver.Open("CustomCompareSpecify", "filterPlugIn.StdSaved");
			WizardDriver.Find<ComboBox>(wizard, "cmbProfiles").SelectedIndex = 0;
			WizardDriver.Find<CheckedListBox>(wizard, "chklbTargets").SetItemChecked(1, true);
			WizardDriver.Next(wizard);
			CheckedListBox sections = WizardDriver.Find<CheckedListBox>(wizard, "chklbCompareItems");
			// Only section 2 stays checked, so compareSections holds that one section's key.
			for (int i = 0; i < sections.Items.Count; i++)
				sections.SetItemChecked(i, i == 2);
			// Picking the first standard host stores its name in standard and its scan id in
			// stdScanId.
			WizardDriver.Find<ListView>(wizard, "lvStandard").Items[0].Selected = true;
			WizardDriver.Next(wizard);

			Assert.Equal(DialogResult.OK, wizard.DialogResult);
			XmlElement filter = WizardDriver.Saved("reports.xml", "filterPlugIn.StdSaved");
			Assert.Equal("192.168.1.0/24", ((XmlElement) filter.SelectSingleNode("tabGeneral")).GetAttribute("scanTarget"));
			XmlElement compare = (XmlElement) filter.SelectSingleNode("tabCompare");
			Assert.Equal("ctTCPPorts", compare.GetAttribute("compareSections"));
			// Only the host name and the semicolon that follows it are checked; the rest of the
			// value is not.
			Assert.StartsWith("desk01;", compare.GetAttribute("standard"));
			Assert.Equal("103", compare.GetAttribute("stdScanId"));
		}

		/// <summary>
		/// Job 1 on the sort layout: a sort, two past scans, a condition added then edited, a name.
		/// </summary>
		static CustomReportsWizard NewSortReport()
		{
			// The pages follow the sort layout with past scans: welcome, sort, scan choice, past
			// scans, conditions and name. The last two Next calls reach the finish page and then
			// confirm it.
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
			// The condition is added first and only then selected, so that btnEdit has an item to
			// act on.
			ReportDriver.Condition(wizard, "btnAdd", "Open port", 0, "443");
			WizardDriver.Find<ListView>(wizard, "lvConditions").Items[0].Selected = true;
			ReportDriver.Condition(wizard, "btnEdit", "Open port", 0, "8443");
			WizardDriver.Next(wizard);
			WizardDriver.Find<TextBox>(wizard, "edReportName").Text = "Ports by address";
			WizardDriver.Next(wizard);
			WizardDriver.Next(wizard);
			return wizard;
		}

		static DateTime Date(string value)
		{
			// Parsed with the invariant culture, so a culture that uses a comma as its decimal
			// separator does not misread the number.
			return DateTime.FromOADate(double.Parse(value, CultureInfo.InvariantCulture)).Date;
		}
	}

	/// <summary>
	/// What the report jobs' tests need beside WizardDriver.
	/// </summary>
	static class ReportDriver
	{
		public static string Page(CustomReportsWizard wizard)
		{
			// The page on show is the first control of panelClient. Its Name is what the tests
			// compare with names such as SortPage.
			return WizardDriver.Find<Panel>(wizard, "panelClient").Controls[0].Name;
		}

		/// <summary>
		/// Clicks btnAdd or btnEdit of the conditions page and, in the dialog it opens, gives the
		/// property, condition and value and confirms; cancels the dialog when it stays open.
		/// Returns the texts of the message boxes shown.
		/// </summary>
		public static List<string> Condition(CustomReportsWizard wizard, string button, string property, int condition, string value)
		{
			// A Windows Forms timer ticks on the UI thread, so it can run inside the dialog that
			// the click at the end opens and fill that dialog.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// A tick that finds no visible condition dialog returns and leaves the timer
				// running, so the dialog is filled as soon as it shows.
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && (f.Name == "AddConditionDialog" || f.Name == "EditFilterDialog"));
				if (form == null)
					return;
				// Stopped before any control is touched, so a later tick cannot work on the same
				// dialog again.
				timer.Stop();
				bool add = form.Name == "AddConditionDialog";
				if (add)
				{
					// The add dialog picks the property from a tree, searched at any depth. The
					// edit dialog picks it from a combo, matched by its exact text.
					TreeView tree = WizardDriver.Find<TreeView>(form, "tvFilters");
					tree.SelectedNode = Node(tree.Nodes, property);
					WizardDriver.Find<Button>(form, "btnNext").PerformClick();
				}
				else
				{
					ComboBox fields = WizardDriver.Find<ComboBox>(form, "cbFilterField");
					fields.SelectedIndex = fields.FindStringExact(property);
				}
				// Control names differ between the two dialogs, so each name is chosen by which
				// dialog is open.
				WizardDriver.Find<ComboBox>(form, add ? "cbConditions" : "cbCondition").SelectedIndex = condition;
				Control box = WizardDriver.Find<Control>(form, add ? "tbValue" : "edValue");
				(box.Visible ? box : WizardDriver.Find<Control>(form, "cbValue")).Text = value;
				WizardDriver.Find<Button>(form, add ? "btnFinish" : "btnOk").PerformClick();
				// A refused value leaves the dialog open with no result. Cancelling it ends the
				// click, so the message texts can be returned.
				if (form.DialogResult == DialogResult.None)
					form.DialogResult = DialogResult.Cancel;
			};
			timer.Start();
			// The button click runs inside WizardDriver.Answer, and Answer's result is returned as
			// the texts of the message boxes.
			return WizardDriver.Answer(DialogResult.OK, delegate { WizardDriver.Find<Button>(wizard, button).PerformClick(); });
		}

		static TreeNode Node(TreeNodeCollection nodes, string text)
		{
			foreach (TreeNode node in nodes)
			{
				// Depth first: a node's own text is checked before its children, and the first
				// match in tree order wins. Null when no node has that text.
				TreeNode found = node.Text == text ? node : Node(node.Nodes, text);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
