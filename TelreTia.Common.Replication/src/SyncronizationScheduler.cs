/*
 * Dialog that turns a start time, a set of weekdays and a repeat interval into one scheduled task.
 * The checked day names are parsed back into DaysOfTheWeek flags, and an empty choice is rejected
 * before anything is created. The task is then created, pointed at this assembly with the quoted
 * subscription key as its argument, given a weekly trigger and saved.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Syncronization.TaskScheduler;

namespace TelreTia.Common.Replication
{
    /// <summary>
    /// Creates the weekly scheduled task that runs this program with the selected subscription. The
    /// task is named like the subscription key with backslashes and colons turned into spaces, the
    /// name RefreshTasks of the monitor opens.
    /// </summary>
    public class SyncronizationScheduler : Form
    {
        private DateTimePicker dtpTime;
        private CheckedListBox clbDays;
        private NumericUpDown nudInterval;
        private Button btnOK;
        private Button btnCancel;

        public SyncronizationScheduler()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If this is left null, the Replace call throws and the error appears in the message box.
        /// </summary>
        public string SelectedSubscription { get; set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The list items are the names from Enum.GetNames, so Enum.Parse maps each back to its
            // flag. OR-ing the flags accumulates every checked day into one value.
            DaysOfTheWeek days = 0;
            foreach (object day in clbDays.CheckedItems)
                days |= (DaysOfTheWeek)Enum.Parse(typeof(DaysOfTheWeek), day.ToString());

            if (days == 0)
            {
                MessageBox.Show("Please select at least one day.", "Create syncronization task", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            try
            {
                ScheduledTasks st = new ScheduledTasks();
                // Example: the key "SRV\INST:Db" becomes the task name "SRV INST Db".
                Task t = st.CreateTask(SelectedSubscription.Replace("\\", " ").Replace(":", " "));
                t.ApplicationName = Assembly.GetExecutingAssembly().Location;
                // The quotes keep a key containing spaces as one command-line argument.
                t.Parameters = "\"" + SelectedSubscription + "\"";
                // Only the picker's hour and minute are used; its date part is ignored.
                WeeklyTrigger trigger = new WeeklyTrigger((short)dtpTime.Value.Hour, (short)dtpTime.Value.Minute, days);
                // The interval comes from nudInterval, whose range is 0 to 1440 minutes.
                trigger.IntervalMinutes = (int)nudInterval.Value;
                t.Triggers.Add(trigger);
                t.Save();
                // Close runs only after Save, and the dialog reports OK only if both succeed.
                t.Close();

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Create syncronization task", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.clbDays = new System.Windows.Forms.CheckedListBox();
            this.nudInterval = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            Label lblTime = new Label();
            Label lblDays = new Label();
            Label lblInterval = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).BeginInit();
            this.SuspendLayout();
            lblTime.AutoSize = true;
            lblTime.Location = new System.Drawing.Point(12, 15);
            lblTime.Text = "Start time:";
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpTime.ShowUpDown = true;
            this.dtpTime.Location = new System.Drawing.Point(130, 12);
            this.dtpTime.Size = new System.Drawing.Size(100, 20);
            lblDays.AutoSize = true;
            lblDays.Location = new System.Drawing.Point(12, 41);
            lblDays.Text = "Days:";
            this.clbDays.CheckOnClick = true;
            this.clbDays.Items.AddRange(Enum.GetNames(typeof(DaysOfTheWeek)));
            this.clbDays.Location = new System.Drawing.Point(130, 38);
            this.clbDays.Size = new System.Drawing.Size(150, 110);
            lblInterval.AutoSize = true;
            lblInterval.Location = new System.Drawing.Point(12, 159);
            lblInterval.Text = "Repeat every (minutes):";
            this.nudInterval.Location = new System.Drawing.Point(130, 156);
            this.nudInterval.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            this.nudInterval.Size = new System.Drawing.Size(70, 20);
            this.btnOK.Location = new System.Drawing.Point(124, 186);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(205, 186);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(294, 221);
            this.Controls.Add(lblTime);
            this.Controls.Add(this.dtpTime);
            this.Controls.Add(lblDays);
            this.Controls.Add(this.clbDays);
            this.Controls.Add(lblInterval);
            this.Controls.Add(this.nudInterval);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SyncronizationScheduler";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Syncronization scheduler";
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
