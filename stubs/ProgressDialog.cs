// Stand-in for the ProgressDialog assembly, which is not available: a small dialog with a text and
// a progress bar (0 to 100) that a worker thread reports to through IProgressCallback.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProgressDialog
{
	public interface IProgressCallback
	{
		void setWindowText(string text);
		void SetText(string text);
		void Increment(int value);
		void StepTo(int value);
		void End();
	}

	public class LoadReportDialog : Form, IProgressCallback
	{
		private Label _Label = new Label();
		private ProgressBar _ProgressBar = new ProgressBar();

		/// <summary>
		/// The flag asks for the progress bar to be shown.
		/// </summary>
		public LoadReportDialog(bool showProgress)
		{
			_Label.SetBounds(12, 12, 360, 20);
			_ProgressBar.SetBounds(12, 40, 360, 20);
			_ProgressBar.Visible = showProgress;
			Controls.Add(_Label);
			Controls.Add(_ProgressBar);
			ClientSize = new Size(384, 72);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
		}

		/// <summary>
		/// Queues the action to the dialog's thread; nothing once the dialog is gone.
		/// </summary>
		private void Run(MethodInvoker action)
		{
			if (!IsDisposed && IsHandleCreated)
				BeginInvoke(action);
		}

		public void setWindowText(string text)
		{
			Run(delegate { Text = text; });
		}

		public void SetText(string text)
		{
			Run(delegate { _Label.Text = text; });
		}

		public void Increment(int value)
		{
			Run(delegate { _ProgressBar.Increment(value); });
		}

		public void StepTo(int value)
		{
			Run(delegate { _ProgressBar.Value = value; });
		}

		public void End()
		{
			Close();
		}

		public new void Close()
		{
			Run(delegate { base.Close(); });
		}
	}
}
