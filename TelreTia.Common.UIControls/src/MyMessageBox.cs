using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.UIControls
{
	/// <summary>
	/// A message box with up to four buttons of given captions (an empty caption leaves the button out).
	/// ButtonClicked tells which one was pressed (1 to 4), 0 when none was, e.g. when the time ran out.
	/// </summary>
	public class MyMessageBox : Form
	{
		private readonly Timer m_Timer;
		private int m_SecondsLeft;
		private readonly string m_Title;

		public MyMessageBox(string button1, string button2, string button3, string button4, string message, string question,
			string title, bool timeout, int seconds)
		{
			m_Title = title;
			Label lblMessage = new Label();
			lblMessage.Dock = DockStyle.Fill;
			lblMessage.TextAlign = ContentAlignment.MiddleCenter;
			lblMessage.Text = string.IsNullOrEmpty(question) ? message : message + Environment.NewLine + Environment.NewLine + question;

			FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
			pnlButtons.Dock = DockStyle.Bottom;
			pnlButtons.Height = 34;
			pnlButtons.FlowDirection = FlowDirection.RightToLeft;
			string[] captions = { button1, button2, button3, button4 };
			// Right to left: the last button stands rightmost
			for (int i = captions.Length - 1; i >= 0; i--)
			{
				if (string.IsNullOrEmpty(captions[i])) continue;
				Button button = new Button();
				button.Text = captions[i];
				button.Tag = i + 1;
				button.Click += new EventHandler(button_Click);
				pnlButtons.Controls.Add(button);
			}

			Controls.Add(lblMessage);
			Controls.Add(pnlButtons);
			Text = title;
			ClientSize = new Size(360, 140);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			TopMost = true;

			if (timeout && seconds > 0)
			{
				m_SecondsLeft = seconds;
				m_Timer = new Timer();
				m_Timer.Interval = 1000;
				m_Timer.Tick += new EventHandler(m_Timer_Tick);
				UpdateTitle();
			}
		}

		/// <summary>
		/// Gets/sets the number of the button pressed (1 to 4), 0 for none
		/// </summary>
		public int ButtonClicked { get; set; }

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (m_Timer != null) m_Timer.Start();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (m_Timer != null) m_Timer.Stop();
			base.OnFormClosed(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_Timer != null) m_Timer.Dispose();
			base.Dispose(disposing);
		}

		private void button_Click(object sender, EventArgs e)
		{
			ButtonClicked = (int)((Button)sender).Tag;
			DialogResult = DialogResult.OK;
		}

		private void m_Timer_Tick(object sender, EventArgs e)
		{
			m_SecondsLeft--;
			UpdateTitle();
			if (m_SecondsLeft > 0) return;
			m_Timer.Stop();
			ButtonClicked = 0;
			DialogResult = DialogResult.Cancel;
		}

		private void UpdateTitle()
		{
			Text = m_Title + " (" + m_SecondsLeft + ")";
		}
	}
}
