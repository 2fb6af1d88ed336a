/*
 * Checks what the schedule wizard refuses and what a failed save leaves behind. Each test opens
 * the wizard, steps to one page, enters a bad or conflicting value and compares the message box
 * texts with strings looked up by key, then uses Shows to see which page is still displayed. The
 * save-failure tests compare the schedule file's text before and after, so a refused save must
 * write nothing.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Example;
using Reporter.CustomReports;
using Xunit;

namespace Tests
{
	public class ScheduleRulesTests
	{
		[Theory]
		[InlineData("lock held", DialogResult.Abort)]
		[InlineData("schedule removed", DialogResult.Ignore)]
		public void ScheduleThatCannotBeSavedSavesNothing(string cause, DialogResult expected)
		{
			CustomReportsWizard wizard = WizardDriver.Open("EditScheduleReport", "sched.Custom");
			// Four Next clicks reach the page whose Next triggers the save.
			for (int i = 0; i < 4; i++)
				WizardDriver.Next(wizard);
			string file = Path.Combine(Program.Folder, "schedules.xml");
			if (cause == "schedule removed")
				WizardDriver.Remove("schedules.xml", "//report[@id='sched.Custom']");
			// Taken after the removal, so only the wizard's own writing could change the file.
			string before = File.ReadAllText(file);
			ManualResetEvent held = new ManualResetEvent(false);
			ManualResetEvent release = new ManualResetEvent(false);
			// This thread takes the named global mutex and keeps it until release is set; while it
			// holds it, the test expects the save to end with Abort.
			Thread scheduler = new Thread(delegate()
			{
				using (Mutex mutex = new Mutex(false, @"Global\My.Mutex.Test"))
				{
					mutex.WaitOne();
					held.Set();
					release.WaitOne();
					mutex.ReleaseMutex();
				}
			});
			// A background thread cannot keep the process alive if it never finishes.
			scheduler.IsBackground = true;
			if (cause == "lock held")
			{
				scheduler.Start();
				// Waits until the mutex is surely owned before clicking Next.
				held.WaitOne();
				// Cross-thread checks switch on once the save shows its captioned progress dialog.
				WizardDriver.CheckingThreads(delegate { WizardDriver.Next(wizard); });
			}
			else
				WizardDriver.Next(wizard);
			// Set in both cases, so the thread, if started, releases the mutex and ends.
			release.Set();

			Assert.Equal(expected, wizard.DialogResult);
			Assert.Equal("", wizard.GetError());
			Assert.Equal(before, File.ReadAllText(file));
		}

		/// <summary>
		/// A schedule gone before the wizard opens: its first page says so and the wizard closes.
		/// </summary>
		[Fact]
		public void ScheduleGoneOnOpenClosesTheWizardWithItsMessage()
		{
			CustomReportsWizard wizard = null;
			// Read from the untouched data folder because Open copies it to a new folder only
			// inside the delegate below.
			string before = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "schedules.xml"));

			// Exactly one message box must appear while the wizard opens on a schedule id that the
			// file lacks.
			Assert.Single(WizardDriver.Answer(DialogResult.OK, delegate { wizard = WizardDriver.Open("EditScheduleReport", "sched.Nothing", "repPlugIn.Sort"); }));
			Assert.False(wizard.Visible);
			Assert.Equal(before, File.ReadAllText(Path.Combine(Program.Folder, "schedules.xml")));
		}

		[Theory]
		[InlineData(0, "14")]
		[InlineData(1, "24")]
		[InlineData(2, "0")]
		[InlineData(2, "x")]
		public void IntervalOutOfRangeForItsUnitIsRefused(int unit, string interval)
		{
			CustomReportsWizard wizard = WizardDriver.Open("NewScheduleCustomReport", "filterPlugIn.SortSaved");
			WizardDriver.Next(wizard);
			WizardDriver.Find<RadioButton>(wizard, "rbGenerateEvery").Checked = true;
			WizardDriver.Find<TextBox>(wizard, "edInterval").Text = interval;
			WizardDriver.Find<ComboBox>(wizard, "cbIntervalUnit").SelectedIndex = unit;

			// Next returns the texts of the boxes it answered: exactly one, the interval error.
			Assert.Equal(new[] {WizardDriver.Text("IDS_ERROR_INTERVAL")}, WizardDriver.Next(wizard));
			// The page with the interval field stays shown.
			Assert.True(Shows(wizard, "edInterval"));
		}

		[Theory]
		[InlineData(false, DialogResult.No)]
		[InlineData(false, DialogResult.Yes)]
		[InlineData(true, DialogResult.No)]
		[InlineData(true, DialogResult.Yes)]
		public void StartInThePastIsKeptOnlyWhenConfirmed(bool every, DialogResult answer)
		{
			CustomReportsWizard wizard = WizardDriver.Open("NewScheduleCustomReport", "filterPlugIn.SortSaved");
			WizardDriver.Next(wizard);
			// One hour before now, whichever option is used.
			DateTime past = DateTime.Now.AddHours(-1);
			WizardDriver.Find<RadioButton>(wizard, every ? "rbGenerateEvery" : "rbGenerateOnce").Checked = true;
			WizardDriver.Find<DateTimePicker>(wizard, every ? "dtStartDate" : "dtData").Value = past;
			WizardDriver.Find<DateTimePicker>(wizard, every ? "dtStartTime" : "dtTime").Value = past;

			// The same question is asked for both options; Yes keeps the time and moves to the
			// page with chkExport, while No stays on the schedule page.
			Assert.Equal(new[] {WizardDriver.Text("IDS_ERROR_SCHEDULETIME_INVALID")}, WizardDriver.Next(wizard, answer));
			Assert.Equal(answer == DialogResult.Yes, Shows(wizard, "chkExport"));
		}

		[Fact]
		public void NeitherExportNorEmailIsRefused()
		{
			CustomReportsWizard wizard = WizardDriver.Open("NewScheduleCustomReport", "filterPlugIn.SortSaved");
			WizardDriver.Next(wizard);
			WizardDriver.Next(wizard);
			WizardDriver.Find<CheckBox>(wizard, "chkExport").Checked = false;
			WizardDriver.Find<CheckBox>(wizard, "chkMail").Checked = false;

			// With neither action ticked, one error appears and the actions page stays shown.
			Assert.Equal(new[] {WizardDriver.Text("IDS_ERROR_NO_SCHEDULE_ACTION")}, WizardDriver.Next(wizard));
			Assert.True(Shows(wizard, "chkExport"));
		}

		[Theory]
		[InlineData(" ", "IDS_ERROR_SCHEDULE_NAME")]
		[InlineData("weekly OPEN ports ", "IDS_ERROR_SCHEDULE_NAME_EXIST")]
		public void ScheduleNameMustBeGivenAndUnique(string name, string error)
		{
			CustomReportsWizard wizard = WizardDriver.Open("NewScheduleCustomReport", "filterPlugIn.SortSaved");
			for (int i = 0; i < 3; i++)
				WizardDriver.Next(wizard);
			WizardDriver.Find<TextBox>(wizard, "edReportName").Text = name;

			Assert.Equal(new[] {WizardDriver.Text(error)}, WizardDriver.Next(wizard));
			Assert.True(Shows(wizard, "edReportName"));
		}

		[Theory]
		[InlineData("btnStorageSettings", "edFolder= ", "IDS_ERROR_FOLDER_EMPTY")]
		[InlineData("btnEmailSettings", "edTo= ", "IDS_ERROR_TO_FIELD_EMPTY")]
		[InlineData("btnEmailSettings", "edTo=ops.example.com", "IDS_INVALIDEMAILADDRESS")]
		[InlineData("btnEmailSettings", "edTo=@example.com", "IDS_INVALIDEMAILADDRESS")]
		[InlineData("btnEmailSettings", "edCC=ops@example.com@", "IDS_INVALIDEMAILADDRESS")]
		[InlineData("btnEmailSettings", "edServer=", "IDS_ERROR_SERVER")]
		[InlineData("btnEmailSettings", "edPort=65536", "IDS_INVALIDPORTNUMBER")]
		[InlineData("btnEmailSettings", "edPort=x", "IDS_INVALIDPORTNUMBER")]
		[InlineData("btnEmailSettings", "chkSMTP=1", "IDS_ERROR_USER")]
		public void OptionsDialogRefusesAWrongValue(string opener, string value, string error)
		{
			CustomReportsWizard wizard = WizardDriver.Open("NewScheduleCustomReport", "filterPlugIn.SortSaved");
			WizardDriver.Next(wizard);
			WizardDriver.Next(wizard);

			// The override is ticked before the wrong value is entered; the single text returned
			// is the dialog's refusal.
			Assert.Equal(new[] {WizardDriver.Text(error)}, ScheduleDriver.Options(wizard, opener, "buttonOk", "chkOverride=1", value));
		}

		[Theory]
		[InlineData("btnStorageSettings", "edFolder=/tmp/new", "folder/@folder=/tmp/reports")]
		[InlineData("btnEmailSettings", "edTo=new@example.com", "email/@to=admin@example.com")]
		public void OptionsDialogCancelKeepsTheDefaults(string opener, string value, string saved)
		{
			CustomReportsWizard wizard = WizardDriver.Open("NewScheduleCustomReport", "filterPlugIn.SortSaved");
			WizardDriver.Next(wizard);
			WizardDriver.Next(wizard);
			// Cancel discards the changed value, so the saved element keeps the default and
			// isUsed=0.
			Assert.Empty(ScheduleDriver.Options(wizard, opener, "buttonCancel", "chkOverride=1", value));
			for (int i = 0; i < 3; i++)
				WizardDriver.Next(wizard);

			Assert.Equal(DialogResult.OK, wizard.DialogResult);
			// saved.Split('/')[0] gives "folder" or "email", the node whose isUsed is checked.
			ScheduleDriver.Has(WizardDriver.Saved("schedules.xml", Program.Saved.ScheduleId), saved, saved.Split('/')[0] + "/@isUsed=0");
		}

		[Fact]
		public void EditSchedulePreselectsExactlyTheSavedScans()
		{
			CustomReportsWizard wizard = WizardDriver.Open("EditScheduleReport", "sched.General");
			// Changes the wizard's loaded schedule settings before the period and scan pages are
			// built from them.
			Program.Saved.ScheduleSettings.MoveToReport("sched.General");
			Program.Saved.ScheduleSettings.SetScheduledWorkingNode("tabPeriod");
			Program.Saved.ScheduleSettings.SetProperty("selectedType", "4");
			Program.Saved.ScheduleSettings.SetScheduledWorkingNode("tabScanSelection");
			Program.Saved.ScheduleSettings.SetProperty("useLastScan", "false");
			// "12,5" lists the preselected scan ids, in the order the list is expected to select
			// them.
			Program.Saved.ScheduleSettings.SetProperty("scanSession", "12,5");
			WizardDriver.Next(wizard);
			WizardDriver.Next(wizard);

			ListView scans = WizardDriver.Find<ListView>(wizard, "lvScans");
			// All seven scans are listed, and only the two saved ones are selected.
			Assert.Equal(7, scans.Items.Count);
			Assert.Equal(new[] {"12", "5"}, scans.SelectedItems.Cast<ListViewItem>().Select(Session).ToArray());
		}

		static string Session(ListViewItem item)
		{
			// Reads the ScanId field of the item's Tag object through reflection.
			return (string) item.Tag.GetType().GetField("ScanId").GetValue(item.Tag);
		}

		/// <summary>
		/// True when the wizard shows the page holding that control.
		/// </summary>
		static bool Shows(CustomReportsWizard wizard, string control)
		{
			// Controls.Find searches the whole control tree; exactly one match means the page with
			// that control is shown.
			return wizard.Controls.Find(control, true).Length == 1;
		}
	}
}
