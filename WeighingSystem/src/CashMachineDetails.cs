/*
 * Lists every CashMachine among the controller's configured devices, showing its name, its status
 * and the text CheckLevels returns. btnRefresh_Click rebuilds the list from scratch. It is also
 * wired to Load, so the list is filled when the window first opens and again on each Refresh.
 * Devices of other types are ignored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Devices;
using TelreTia.Devices.Controller;

namespace Weighing_System
{
    /// <summary>
    /// Shows each configured cash machine with its status and the levels it reports.
    /// </summary>
    public class CashMachineDetails : Form
    {
        private ListView lvwCashMachines;
        private Button btnRefresh;
        private Button btnClose;

        public CashMachineDetails()
        {
            Text = "Cash machine details";
            ClientSize = new Size(560, 260);
            StartPosition = FormStartPosition.CenterScreen;

            lvwCashMachines = new ListView();
            lvwCashMachines.View = View.Details;
            lvwCashMachines.FullRowSelect = true;
            lvwCashMachines.Columns.Add("Name", 150);
            lvwCashMachines.Columns.Add("Status", 100);
            lvwCashMachines.Columns.Add("Levels", 280);
            lvwCashMachines.SetBounds(12, 12, 536, 200);
            // Anchored on all four sides, the list grows with the window while the two buttons
            // stay at the bottom right.
            lvwCashMachines.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            btnRefresh = new Button();
            btnRefresh.Text = "Refresh";
            btnRefresh.SetBounds(392, 225, 75, 25);
            btnRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnRefresh.Click += new EventHandler(btnRefresh_Click);

            btnClose = new Button();
            btnClose.Text = "Close";
            btnClose.SetBounds(473, 225, 75, 25);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Click += new EventHandler(btnClose_Click);

            Controls.Add(lvwCashMachines);
            Controls.Add(btnRefresh);
            Controls.Add(btnClose);

            // The Refresh handler doubles as the Load handler. It does not use its sender or event
            // arguments, so either event can call it.
            Load += new EventHandler(btnRefresh_Click);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Clearing first makes each refresh replace the rows instead of adding to them.
            lvwCashMachines.Items.Clear();
            foreach (TelreTia.Devices.Common.Device device in CTLLibrary.Devices)
            {
                // The as-cast gives null for any device that is not a cash machine, and that
                // device is skipped.
                CashMachine cashMachine = device as CashMachine;
                if (cashMachine == null)
                    continue;

                string levels;
                try
                {
                    // CheckLevels is called once per machine. If it throws, that machine's Levels
                    // column shows the exception message and the loop goes on to the next machine.
                    // One failing machine therefore does not empty the whole list.
                    levels = cashMachine.CheckLevels();
                }
                catch (Exception ex)
                {
                    levels = ex.Message;
                }
                ListViewItem item = new ListViewItem(cashMachine.Name);
                item.SubItems.Add(cashMachine.CashMachineStatus.ToString());
                item.SubItems.Add(levels);
                lvwCashMachines.Items.Add(item);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
