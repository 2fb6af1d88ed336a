using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Example;
using Reporter.CustomReports;

namespace Tests
{
	/// <summary>
	/// Opens the wizard as the example host does, on a fresh copy of its data, and drives it.
	/// </summary>
	static class WizardDriver
	{
		public static CustomReportsWizard Open(params string[] args)
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(folder);
			foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data")))
			{
				if (!file.EndsWith(".db"))
					File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
			}
			Program.Folder = folder;
			return Reopen(args);
		}

		/// <summary>
		/// Opens the wizard again on the data the last one saved, as the host does for the next job.
		/// </summary>
		public static CustomReportsWizard Reopen(params string[] args)
		{
			CustomReportsWizard wizard = Program.Open(args);
			wizard.Show();
			Application.DoEvents();
			return wizard;
		}

		/// <summary>
		/// The text of a message key in the example's strings file.
		/// </summary>
		public static string Text(string key)
		{
			reporterCRMI.ResStrings strings = new reporterCRMI.ResStrings(Path.Combine(Program.Folder, "strings.xml"));
			strings.SetModule("Wizards");
			return strings.GetString(key);
		}

		public static T Find<T>(Control root, string name) where T : Control
		{
			return (T) root.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Clicks Next, answering each message box it shows with the given result; returns the
		/// texts of those boxes.
		/// </summary>
		public static List<string> Next(CustomReportsWizard wizard, DialogResult answer = DialogResult.OK)
		{
			return Answer(answer, delegate { Find<Button>(wizard, "buttonNext").PerformClick(); });
		}

		public static List<string> Answer(DialogResult answer, MethodInvoker action)
		{
			List<string> texts = new List<string>();
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
				{
					FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					if (text != null)
					{
						texts.Add((string) text.GetValue(form));
						form.DialogResult = answer;
					}
				}
			};
			timer.Start();
			action();
			Application.DoEvents();
			timer.Stop();
			return texts;
		}

		/// <summary>
		/// How many of this process's file handles are open on that file of the data folder.
		/// </summary>
		public static int OpenHandles(string file)
		{
			string path = Path.Combine(Program.Folder, file);
			byte[] target = new byte[4096];
			return Directory.GetFiles("/proc/self/fd").Count(fd => path == Encoding.UTF8.GetString(target, 0, Math.Max(0, readlink(fd, target, target.Length))));
		}

		[DllImport("libc")]
		static extern int readlink(string path, byte[] buffer, int size);

		/// <summary>
		/// Runs the action with the check .NET makes under a debugger, that a control is touched
		/// only from its own thread. The check starts once a form the action opens is shown with a
		/// caption: the schedule save's worker captions its progress dialog only after it stops
		/// pumping events (DoEvents) for it, which under Mono handles that dialog's window events
		/// on the worker.
		/// </summary>
		public static void CheckingThreads(MethodInvoker action)
		{
			List<Form> before = new List<Form>(Application.OpenForms.Cast<Form>());
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				if (Application.OpenForms.Cast<Form>().Any(form => form.Visible && form.Text.Length > 0 && !before.Contains(form)))
					Control.CheckForIllegalCrossThreadCalls = true;
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				Control.CheckForIllegalCrossThreadCalls = false;
			}
		}

		/// <summary>
		/// Removes the element or attribute of the data or schedule file at that path, as another
		/// program would.
		/// </summary>
		public static void Remove(string file, string path)
		{
			XmlDocument document = new XmlDocument();
			document.Load(Path.Combine(Program.Folder, file));
			XmlNode node = document.SelectSingleNode(path);
			XmlAttribute attribute = node as XmlAttribute;
			if (attribute != null)
				attribute.OwnerElement.RemoveAttributeNode(attribute);
			else
				node.ParentNode.RemoveChild(node);
			document.Save(Path.Combine(Program.Folder, file));
		}

		/// <summary>
		/// The element of the data or schedule file with that id, as the file now stands.
		/// </summary>
		public static XmlElement Saved(string file, string id)
		{
			return Program.SavedNode(Path.Combine(Program.Folder, file), id);
		}
	}
}
