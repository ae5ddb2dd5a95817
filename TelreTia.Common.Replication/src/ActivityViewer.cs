/*
 * A log window: callers append lines with LogMessage while a run goes on, then may call Autoclose,
 * which starts a timer that closes the form once after its 5000 ms interval.
 */
using System;
using System.Windows.Forms;

namespace TelreTia.Common.Replication
{
    /// <summary>
    /// Shows the agent's status messages of a synchronization run from the command line (verbose).
    /// After Autoclose the window closes itself a few seconds after it is shown.
    /// </summary>
    public class ActivityViewer : Form
    {
        private TextBox txtLog;
        private Timer tmrClose;
        private System.ComponentModel.IContainer components = null;

        public ActivityViewer()
        {
            InitializeComponent();
        }

        public void LogMessage(string message)
        {
            txtLog.AppendText(message + "\r\n");
            // DoEvents pumps pending window messages, so each line is painted even while the
            // calling code keeps the UI thread busy.
            Application.DoEvents();
        }

        public void Autoclose()
        {
            tmrClose.Enabled = true;
        }

        private void tmrClose_Tick(object sender, EventArgs e)
        {
            // The timer is disabled before Close, so it ticks at most once.
            tmrClose.Enabled = false;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.tmrClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Multiline = true;
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Name = "txtLog";
            this.tmrClose.Interval = 5000;
            this.tmrClose.Tick += new System.EventHandler(this.tmrClose_Tick);
            this.ClientSize = new System.Drawing.Size(520, 300);
            this.Controls.Add(this.txtLog);
            this.Name = "ActivityViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Synchronization activity";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
