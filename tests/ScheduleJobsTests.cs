/*
 * Drives the custom reports wizard through creating and editing schedules, then reads the schedule
 * file back to check what was stored. Each test opens the wizard on a fresh copy of the test data
 * through WizardDriver.Open, steps through pages with Next while setting or checking controls, and
 * finally asserts the OK result and the saved attributes through ScheduleDriver.Has.
 * ScheduleDriver.Options handles the folder and email option dialogs, which block the page
 * button's click, with a timer that fills them in while that click is still running. The edit
 * tests also keep the other schedule's element as text and compare it afterwards, so a save must
 * change only its own entry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Example;
using reporterCRMI;
using Reporter.CustomReports;
using Xunit;

namespace Tests
{
	public class ScheduleJobsTests
	{
		[Fact]
		public void NewScheduleGeneralReportSavesEveryChoice()
		{
			// The second argument names the report being scheduled, and the saved element repeats
			// it as both reportid and parentID.
			CustomReportsWizard wizard = WizardDriver.Open("NewScheduleGeneralReport", "repPlugIn.Sort");
			WizardDriver.Next(wizard);
			// Choosing a time range instead of the latest scan is what makes
			// tabScanSelection/@useLastScan false in the saved element.
			WizardDriver.Find<RadioButton>(wizard, "rbTimeRange").Checked = true;
			WizardDriver.Next(wizard);
			// The month option is saved as tabPeriod/@selectedType=2, combo index 2 as
			// monthMonth=2, and the year text as monthYear.
			WizardDriver.Find<RadioButton>(wizard, "rbMonth").Checked = true;
			WizardDriver.Find<ComboBox>(wizard, "cbMonth").SelectedIndex = 2;
			WizardDriver.Find<TextBox>(wizard, "edYear").Text = "2026";
			WizardDriver.Next(wizard);
			// Tomorrow at 09:30 lies in the future, so Next asks no start-in-the-past question
			// here.
			DateTime start = DateTime.Today.AddDays(1).AddHours(9.5);
			WizardDriver.Find<RadioButton>(wizard, "rbGenerateEvery").Checked = true;
			WizardDriver.Find<TextBox>(wizard, "edInterval").Text = "2";
			// An interval of 2 with unit index 1 is stored as cuantum=2 and unit=1.
			WizardDriver.Find<ComboBox>(wizard, "cbIntervalUnit").SelectedIndex = 1;
			WizardDriver.Find<DateTimePicker>(wizard, "dtStartDate").Value = start;
			// Both pickers get the same value; the saved date joins the date from one with the
			// time from the other and is stored as an OLE Automation day number.
			WizardDriver.Find<DateTimePicker>(wizard, "dtStartTime").Value = start;
			WizardDriver.Next(wizard);
			// An empty list means the dialog accepted every value without a message box;
			// "chkOverride=1" ticks the box and "cbReportFormat=2" selects combo index 2, which is
			// saved as folder/@format=2.
			Assert.Empty(ScheduleDriver.Options(wizard, "btnStorageSettings", "buttonOk", "chkOverride=1", "edFolder=/tmp/out", "cbReportFormat=2"));
			Assert.Empty(ScheduleDriver.Options(wizard, "btnEmailSettings", "buttonOk", "chkOverride=1", "edTo=ops@example.com", "edServer=mail.example.com",
				"edPort=587", "chkSMTP=1", "edUserName=mailer", "edPassword=s3cret", "cbReportFormat=3"));
			WizardDriver.Next(wizard);
			// Checks the name the wizard proposes for a new schedule before replacing it.
			Assert.Equal("Scheduled Open ports by host", WizardDriver.Find<TextBox>(wizard, "edReportName").Text);
			WizardDriver.Find<TextBox>(wizard, "edReportName").Text = "Ports every two hours";
			WizardDriver.Next(wizard);
			// This last Next finishes the wizard, which then reports OK.
			WizardDriver.Next(wizard);

			Assert.Equal(DialogResult.OK, wizard.DialogResult);
			// Program.Saved.ScheduleId holds the id the wizard gave the new schedule, and Saved
			// looks up the element with that id in the current data folder's schedule file.
			XmlElement node = WizardDriver.Saved("schedules.xml", Program.Saved.ScheduleId);
			// The expected date is formatted with the en-US culture so that its decimal separator
			// matches the file on any machine; onetime=0 and every=1 come from the "generate
			// every" choice.
			ScheduleDriver.Has(node, "reportid=repPlugIn.Sort", "parentID=repPlugIn.Sort", "applicationid=example", "enabled=True",
				"name=Ports every two hours", "reportTitle=Open ports by host", "onetime=0", "every=1", "cuantum=2", "unit=1",
				"date=" + start.ToOADate().ToString(new CultureInfo("en-US")), "export=1", "sendemail=1",
				"tabPeriod/@selectedType=2", "tabPeriod/@monthMonth=2", "tabPeriod/@monthYear=2026", "tabScanSelection/@useLastScan=false",
				"tabGeneral/@selectedSortField=HostName", "folder/@isUsed=1", "folder/@folder=/tmp/out", "folder/@format=2",
				"email/@isUsed=1", "email/@to=ops@example.com", "email/@server=mail.example.com", "email/@port=587", "email/@isSMTP=1",
				"email/@username=mailer", "email/@format=3");
			// The stored password attribute must differ from the typed text, and the next line
			// reads it back through the decrypting getter to show that it still round-trips.
			Assert.NotEqual("s3cret", node.SelectSingleNode("email/@password").Value);
			Assert.Equal("s3cret", ScheduleDriver.Password(Program.Saved.ScheduleId));
			// Saving a schedule sets the UpdateScheduled registry value to 1.
			Assert.Equal(1, ScheduleDriver.UpdateScheduled());
		}

		/// <summary>
		/// The new schedule takes its name, description, title and tab settings (month, sort field
		/// and direction) from the saved report, although the test never opens those pages.
		/// </summary>
		[Fact]
		public void NewScheduleCustomReportCopiesTheReportTabs()
		{
			CustomReportsWizard wizard = WizardDriver.Open("NewScheduleCustomReport", "filterPlugIn.SortSaved");
			WizardDriver.Next(wizard);
			DateTime once = DateTime.Today.AddDays(2).AddHours(8);
			// A one-time schedule two days ahead at 08:00, set on the dtData and dtTime pickers
			// used by the "once" option.
			WizardDriver.Find<DateTimePicker>(wizard, "dtData").Value = once;
			WizardDriver.Find<DateTimePicker>(wizard, "dtTime").Value = once;
			WizardDriver.Next(wizard);
			// Export is left at its default, so the folder keeps its default path with isUsed=0
			// because no override was ticked.
			WizardDriver.Find<CheckBox>(wizard, "chkMail").Checked = false;
			WizardDriver.Next(wizard);
			WizardDriver.Next(wizard);
			WizardDriver.Next(wizard);

			Assert.Equal(DialogResult.OK, wizard.DialogResult);
			ScheduleDriver.Has(WizardDriver.Saved("schedules.xml", Program.Saved.ScheduleId), "reportid=filterPlugIn.SortSaved",
				"parentID=filterPlugIn.SortSaved", "name=Scheduled Open ports of November", "description=Ports found in November.",
				"reportTitle=Open ports in November", "onetime=1", "every=0", "date=" + once.ToOADate().ToString(new CultureInfo("en-US")),
				"export=1", "sendemail=0", "tabPeriod/@selectedType=2", "tabPeriod/@monthMonth=10", "tabScanSelection/@useLastScan=false",
				"tabGeneral/@selectedSortField=IPAddress", "tabGeneral/@sortDirection=Descending", "folder/@isUsed=0", "folder/@folder=/tmp/reports");
		}

		[Fact]
		public void EditScheduleOfAToolShowsAndSavesItsValues()
		{
			CustomReportsWizard wizard = WizardDriver.Open("EditScheduleReport", "sched.General");
			// Kept as text before any step, so the final assertion can show that saving this
			// schedule leaves the other one unchanged.
			string other = WizardDriver.Saved("schedules.xml", "sched.Custom").OuterXml;
			WizardDriver.Next(wizard);
			Assert.True(WizardDriver.Find<RadioButton>(wizard, "rbLatestScan").Checked);
			WizardDriver.Next(wizard);
			Assert.True(WizardDriver.Find<RadioButton>(wizard, "rbGenerateEvery").Checked);
			Assert.Equal("7", WizardDriver.Find<TextBox>(wizard, "edInterval").Text);
			Assert.Equal(2, WizardDriver.Find<ComboBox>(wizard, "cbIntervalUnit").SelectedIndex);
			// The date and time pickers hold the date part and the time of day separately, so they
			// are joined before comparing them with the stored day number.
			Assert.Equal(DateTime.FromOADate(46391.375), WizardDriver.Find<DateTimePicker>(wizard, "dtStartDate").Value.Date
				+ WizardDriver.Find<DateTimePicker>(wizard, "dtStartTime").Value.TimeOfDay);
			WizardDriver.Find<TextBox>(wizard, "edInterval").Text = "30";
			// Stored as cuantum=30 and unit=0 in place of the loaded 7 and index 2.
			WizardDriver.Find<ComboBox>(wizard, "cbIntervalUnit").SelectedIndex = 0;
			WizardDriver.Next(wizard);
			Assert.True(WizardDriver.Find<CheckBox>(wizard, "chkExport").Checked);
			Assert.False(WizardDriver.Find<CheckBox>(wizard, "chkMail").Checked);
			// The "?" entries check what the dialog shows on opening and run before the "=" entry;
			// here the format shown is index 1 and is then changed to 3.
			Assert.Empty(ScheduleDriver.Options(wizard, "btnStorageSettings", "buttonOk", "chkOverride?1", "edFolder?/tmp/reports/weekly",
				"cbReportFormat?1", "cbReportFormat=3"));
			WizardDriver.Next(wizard);
			Assert.Equal("Weekly open ports", WizardDriver.Find<TextBox>(wizard, "edReportName").Text);
			Assert.Equal("Weekly open ports", WizardDriver.Find<TextBox>(wizard, "edReportTitle").Text);
			WizardDriver.Find<TextBox>(wizard, "edReportName").Text = "Half-hourly open ports";
			WizardDriver.Next(wizard);
			WizardDriver.Next(wizard);

			Assert.Equal(DialogResult.OK, wizard.DialogResult);
			// The start date, selectedType=4 and useLastScan=true are unchanged from the stored
			// schedule; only the edited values differ.
			ScheduleDriver.Has(WizardDriver.Saved("schedules.xml", "sched.General"), "name=Half-hourly open ports", "description=Every Monday.",
				"cuantum=30", "unit=0", "date=46391.375", "export=1", "sendemail=0", "tabPeriod/@selectedType=4",
				"tabScanSelection/@useLastScan=true", "folder/@folder=/tmp/reports/weekly", "folder/@format=3");
			Assert.Equal(other, WizardDriver.Saved("schedules.xml", "sched.Custom").OuterXml);
		}

		[Fact]
		public void EditScheduleOfACustomReportShowsAndSavesItsValues()
		{
			CustomReportsWizard wizard = WizardDriver.Open("EditScheduleReport", "sched.Custom");
			string other = WizardDriver.Saved("schedules.xml", "sched.General").OuterXml;
			WizardDriver.Next(wizard);
			Assert.True(WizardDriver.Find<RadioButton>(wizard, "rbGenerateOnce").Checked);
			Assert.Equal(DateTime.FromOADate(46391.375), WizardDriver.Find<DateTimePicker>(wizard, "dtData").Value.Date
				+ WizardDriver.Find<DateTimePicker>(wizard, "dtTime").Value.TimeOfDay);
			WizardDriver.Next(wizard);
			Assert.False(WizardDriver.Find<CheckBox>(wizard, "chkExport").Checked);
			Assert.True(WizardDriver.Find<CheckBox>(wizard, "chkMail").Checked);
			// The dialog shows the stored port 2525, and the test changes it to 2526, which the
			// saved element must reflect.
			Assert.Empty(ScheduleDriver.Options(wizard, "btnEmailSettings", "buttonOk", "chkOverride?1", "edTo?ops@example.com", "edPort?2525",
				"cbReportFormat?3", "edPort=2526"));
			WizardDriver.Next(wizard);
			Assert.Equal("November ports once", WizardDriver.Find<TextBox>(wizard, "edReportName").Text);
			Assert.Equal("Open ports in November", WizardDriver.Find<TextBox>(wizard, "edReportTitle").Text);
			// Only the description is changed; name and title keep the loaded values.
			WizardDriver.Find<TextBox>(wizard, "edReportDescription").Text = "Sent by mail.";
			WizardDriver.Next(wizard);
			WizardDriver.Next(wizard);

			Assert.Equal(DialogResult.OK, wizard.DialogResult);
			ScheduleDriver.Has(WizardDriver.Saved("schedules.xml", "sched.Custom"), "name=November ports once", "description=Sent by mail.",
				"onetime=1", "date=46391.375", "export=0", "sendemail=1", "tabPeriod/@monthMonth=10", "email/@isUsed=1",
				"email/@to=ops@example.com", "email/@port=2526", "email/@format=3");
			Assert.Equal(other, WizardDriver.Saved("schedules.xml", "sched.General").OuterXml);
		}
	}

	/// <summary>
	/// What the schedule tests do beyond WizardDriver: the options dialogs, the saved values and
	/// the registry flag.
	/// </summary>
	static class ScheduleDriver
	{
		/// <summary>
		/// Clicks the page button that opens an options dialog; in the dialog, checks each
		/// "control?value" and sets each "control=value" (text, check 1/0, or combo index), then
		/// clicks the button given, and Cancel when the dialog is still open after it. Returns the
		/// texts of the message boxes shown and the values not shown as expected.
		/// </summary>
		public static List<string> Options(CustomReportsWizard wizard, string opener, string button, params string[] values)
		{
			List<string> wrong = new List<string>();
			// A WinForms timer fires on the UI thread, so it still ticks while the dialog's modal
			// loop pumps messages.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					// && binds tighter than ||, so a form is skipped when it is neither options
					// dialog or is not yet visible.
					if (form.Name != "FolderOptionsDialog" && form.Name != "EmailOptionsDialog" || !form.Visible)
						continue;
					// Stopped before filling in, so that no later tick fills the dialog again
					// while the button click shows a message box.
					timer.Stop();
					foreach (string value in values)
					{
						// Splits at the first '?' or '=': "edFolder=/tmp/out" gives at 8, the name
						// "edFolder" and the text "/tmp/out".
						int at = value.IndexOfAny(new char[] {'?', '='});
						// Controls.Find searches nested containers too; indexing [0] throws when
						// no control has that name.
						Control control = form.Controls.Find(value.Substring(0, at), true)[0];
						CheckBox check = control as CheckBox;
						ComboBox combo = control as ComboBox;
						string text = value.Substring(at + 1);
						if (value[at] == '?')
						{
							// Check boxes read as 1 or 0 and combos as their selected index, so
							// the expected texts use the same form as the "=" entries.
							string shown = check != null ? (check.Checked ? "1" : "0") : combo != null ? combo.SelectedIndex.ToString() : control.Text;
							if (shown != text)
								wrong.Add(value.Substring(0, at) + " shows " + shown);
						}
						else if (check != null)
							check.Checked = text == "1";
						else if (combo != null)
							combo.SelectedIndex = int.Parse(text);
						else
							control.Text = text;
					}
					// When the dialog refuses the values it shows a message box, which the timer
					// started by Answer closes and records.
					WizardDriver.Find<Button>(form, button).PerformClick();
					// A refused dialog stays open, so Cancel closes it and lets the page button's
					// click return.
					if (form.Visible)
						form.DialogResult = DialogResult.Cancel;
					// Only the first matching dialog is handled.
					return;
				}
			};
			// Started before the click because PerformClick does not return until the dialog
			// closes.
			timer.Start();
			// Answer also collects the message boxes raised by the dialog's validation, so both
			// refusals and mismatches come back in one list.
			wrong.AddRange(WizardDriver.Answer(DialogResult.OK, delegate { WizardDriver.Find<Button>(wizard, opener).PerformClick(); }));
			return wrong;
		}

		/// <summary>
		/// Checks "name=value" (an attribute of the node) and "path/@name=value" (of a child).
		/// </summary>
		public static void Has(XmlElement node, params string[] values)
		{
			Assert.NotNull(node);
			foreach (string value in values)
			{
				// Splits at the first '=' only, so "date=46391.375" gives the path "date".
				int equals = value.IndexOf('=');
				string path = value.Substring(0, equals);
				// A bare name becomes "@name" on the node itself, while a path such as
				// "folder/@format" is used unchanged.
				XmlNode attribute = node.SelectSingleNode(path.IndexOf('@') >= 0 ? path : "@" + path);
				Assert.True(attribute != null, path + " is missing");
				// Comparing whole "path=value" strings puts the path into the failure message.
				Assert.Equal(value, path + "=" + attribute.Value);
			}
		}

		public static string Password(string id)
		{
			// A separate Framework instance on the same file reads what was written, apart from
			// the wizard's own settings.
			Framework framework = new Framework();
			framework.SetXMLFileName(Path.Combine(Program.Folder, "schedules.xml"));
			ScheduleSettings settings = framework.ScheduleReports;
			// The report has to be selected before its working node, and the node before reading a
			// property from it.
			settings.MoveToReport(id);
			settings.SetScheduledWorkingNode("email");
			return settings.GetEncryptProperty("password");
		}

		public static int UpdateScheduled()
		{
			// The cast expects the value to be stored as a DWORD; a missing key or value makes
			// this line throw.
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Config.RegistryConfig))
				return (int) key.GetValue("UpdateScheduled");
		}
	}
}
