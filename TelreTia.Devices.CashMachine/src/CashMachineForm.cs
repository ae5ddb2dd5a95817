/*
 * Edits and runs one cash machine. On Load the window copies the machine's settings and its serial
 * communicator's settings into the controls; on Save, or before a start, it writes them back and
 * calls Save on the machine. While open it listens to the machine's CashMachineEvent to refresh
 * the start/stop button and the status line, and that event may come from another thread. The
 * settings tabs are disabled while the machine runs, so settings change only while it is stopped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TelreTia.Common.UIControls;
using TelreTia.Common.Editors;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    /// <summary>
    /// Settings window of one cash machine: general data, serial link, cash amounts, and the
    /// machine's status while it runs.
    /// </summary>
    public class CashMachineForm : Content, IDeviceEditor, IUICustomize
    {
        /// <summary>
        /// Machine passed to the constructor; the form writes its edits straight into this object,
        /// and Device returns it through IDeviceEditor.
        /// </summary>
        private CashMachine m_CashMachine;

        private ToolStrip tsMenu = new ToolStrip();
        /// <summary>
        /// CheckOnClick flips the checked state before Click runs; tsbStartStop_Click puts it back
        /// where the action is refused, and SetStartStop finally sets it from IsStarted.
        /// </summary>
        private ToolStripButton tsbStartStop = new ToolStripButton();
        /// <summary>
        /// Its checked state decides whether the settings show: SetSize picks the tall or the short
        /// window height from it.
        /// </summary>
        private ToolStripButton tsbDetails = new ToolStripButton();
        private ToolStripButton tsbSave = new ToolStripButton();
        private ToolStripButton tsbClose = new ToolStripButton();
        private Label lblStatus = new Label();
        private TabControl tabDetails = new TabControl();
        private TabPage tpGeneral = new TabPage();
        private TabPage tpHardware = new TabPage();
        private TextBox txtName = new TextBox();
        private TextBox txtDescription = new TextBox();
        private CheckBox chkAutoStart = new CheckBox();
        private CheckBox chkShowDevice = new CheckBox();
        private NumericUpDown nupTotalAmount = new NumericUpDown();
        private NumericUpDown nupTotalWarning = new NumericUpDown();
        private NumericUpDown nupThreshold = new NumericUpDown();
        private SerialCommunicationControl serialCommunicationControl = new SerialCommunicationControl();
        /// <summary>
        /// Label captions are set in UpdateLanguage, not here.
        /// </summary>
        private Label lblName = new Label(), lblDescription = new Label(), lblTotalAmount = new Label(), lblTotalWarning = new Label(), lblThreshold = new Label();

        public CashMachineForm(CashMachine cashMachine)
        {
            InitializeComponent();
            m_CashMachine = cashMachine;
        }

        public Device Device
        {
            get { return m_CashMachine; }
        }

        public event MessageEventHandler ShowMessage;

        private void InitializeComponent()
        {
            SuspendLayout();
            tsbStartStop.CheckOnClick = true;
            tsbStartStop.Click += new EventHandler(tsbStartStop_Click);
            tsbDetails.CheckOnClick = true;
            tsbDetails.Click += new EventHandler(tsbDetails_Click);
            tsbSave.Click += new EventHandler(tsbSave_Click);
            tsbClose.Click += new EventHandler(tsbClose_Click);
            tsMenu.Items.AddRange(new ToolStripItem[] { tsbStartStop, tsbDetails, tsbSave, tsbClose });
            tsMenu.Dock = DockStyle.Top;

            lblStatus.Dock = DockStyle.Top;
            lblStatus.Height = 40;
            lblStatus.Font = new Font(Font.FontFamily, 14F, FontStyle.Bold);
            lblStatus.TextAlign = ContentAlignment.MiddleCenter;

            AddRow(tpGeneral, 0, lblName, txtName);
            AddRow(tpGeneral, 1, lblDescription, txtDescription);
            AddRow(tpGeneral, 2, lblTotalAmount, nupTotalAmount);
            AddRow(tpGeneral, 3, lblTotalWarning, nupTotalWarning);
            AddRow(tpGeneral, 4, lblThreshold, nupThreshold);
            nupTotalAmount.Maximum = nupTotalWarning.Maximum = nupThreshold.Maximum = 10000000;
            chkAutoStart.Location = new Point(8, 144);
            chkShowDevice.Location = new Point(160, 144);
            tpGeneral.Controls.AddRange(new Control[] { chkAutoStart, chkShowDevice });

            serialCommunicationControl.Location = new Point(0, 8);
            tpHardware.Controls.Add(serialCommunicationControl);

            tabDetails.TabPages.AddRange(new TabPage[] { tpGeneral, tpHardware });
            tabDetails.Dock = DockStyle.Fill;

            Controls.Add(tabDetails);
            Controls.Add(lblStatus);
            Controls.Add(tsMenu);
            ClientSize = new Size(465, 362);
            Load += new EventHandler(CashMachineForm_Load);
            FormClosing += new FormClosingEventHandler(CashMachineForm_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Places a label and its editor on one row of a 26-pixel grid, with the label 3 pixels
        /// lower than the editor. Example: row 2 puts the label at (8, 63) and the editor at (160,
        /// 60), 270 wide.
        /// </summary>
        private static void AddRow(TabPage page, int row, Label label, Control editor)
        {
            label.Location = new Point(8, 11 + row * 26);
            label.AutoSize = true;
            editor.Location = new Point(160, 8 + row * 26);
            editor.Width = 270;
            page.Controls.Add(label);
            page.Controls.Add(editor);
        }

        public void UpdateLanguage()
        {
            tsbDetails.Text = Properties.Resources.Details;
            tsbSave.Text = Properties.Resources.Save1;
            tsbClose.Text = Properties.Resources.Close1;
            tpGeneral.Text = Properties.Resources.General;
            tpHardware.Text = Properties.Resources.HardwareSetup;
            lblName.Text = Properties.Resources.Name;
            lblDescription.Text = Properties.Resources.Description;
            lblTotalAmount.Text = Properties.Resources.TotalAmount;
            lblTotalWarning.Text = Properties.Resources.TotalWarning;
            lblThreshold.Text = Properties.Resources.Threshold;
            chkAutoStart.Text = Properties.Resources.AutoStart;
            chkShowDevice.Text = Properties.Resources.ShowDevice;
            // A machine whose Guid is empty has not been saved yet, so the title reads as a new
            // cash machine; otherwise it shows the machine's name.
            Text = TabText = m_CashMachine.Guid == Guid.Empty ? Properties.Resources.NewCashMachine : Properties.Resources.CashMachine + ": " + m_CashMachine.Name;

            serialCommunicationControl.UpdateLanguage();
            // Refreshes the start/stop caption and the status text, which also depend on the
            // language.
            SetStartStop();
        }

        public void UpdateMU()
        {
        }

        public void UpdatePrices()
        {
        }

        public void UpdateSecurity()
        {
        }

        /// <summary>
        /// Does nothing until the form sits in a ContentWindow; then the floating window is fixed
        /// at 282 pixels high with the tabs showing, or 112 with only the toolbar and status line.
        /// </summary>
        public void SetSize()
        {
            if (ContentWindow != null)
            {
                ContentWindow.FloatWindow.EnableFixedSize = true;
                ContentWindow.FloatWindow.FixedWindowSize = new Size(465, tsbDetails.Checked ? 282 : 112);
            }
        }

        private void CashMachineForm_Load(object sender, EventArgs e)
        {
            // An unsaved machine opens with the details showing so it can be filled in; a saved
            // one opens collapsed. This must come before SetSize, which reads the checked state.
            tsbDetails.Checked = m_CashMachine.Guid == Guid.Empty;
            LoadCashMachine();
            SetSize();
            UpdateLanguage();
            // Subscribed only after the controls hold the machine's values.
            m_CashMachine.CashMachineEvent += new CashMachineEventHandler(CashMachine_CashMachineEvent);
        }

        private void CashMachineForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removing a newly created delegate works because delegates compare equal by target
            // and method; afterwards the machine no longer calls into this closed window.
            m_CashMachine.CashMachineEvent -= new CashMachineEventHandler(CashMachine_CashMachineEvent);
            try
            {
                // Brings the main window back to the front after this one closes; any exception is
                // swallowed, so it cannot stop the close.
                DevicesLibrary.MainDockManager.FindForm().BringToFront();
            }
            catch { }
        }

        private void LoadCashMachine()
        {
            txtName.Text = m_CashMachine.Name;
            txtDescription.Text = m_CashMachine.Description;
            chkAutoStart.Checked = m_CashMachine.AutoStart;
            chkShowDevice.Checked = m_CashMachine.ShowDevice;
            // The stored amounts must lie between 0 and 10000000, the range set in
            // InitializeComponent, because NumericUpDown.Value throws outside it.
            nupTotalAmount.Value = m_CashMachine.TotalAmount;
            nupTotalWarning.Value = m_CashMachine.TotalWarning;
            nupThreshold.Value = m_CashMachine.Threshold;

            // The cast requires the machine's communicator to be a HardwareSerialCommunicator.
            // Each port setting is copied one to one, and SaveCashMachine copies the same set
            // back.
            HardwareSerialCommunicator comm = (HardwareSerialCommunicator)m_CashMachine.HardwareCommunicator;
            serialCommunicationControl.PortName = comm.PortName;
            serialCommunicationControl.BaudRates = comm.BaudRates;
            serialCommunicationControl.DataBits = comm.DataBits;
            serialCommunicationControl.Parity = comm.Parity;
            serialCommunicationControl.StopBits = comm.StopBits;
            serialCommunicationControl.Handshake = comm.Handshake;
            serialCommunicationControl.ReadTimeout = comm.ReadTimeout;
            serialCommunicationControl.WriteTimeout = comm.WriteTimeout;
            serialCommunicationControl.DTREnabled = comm.DTREnabled;
            serialCommunicationControl.RTSEnabled = comm.RTSEnabled;
        }

        private void SaveCashMachine()
        {
            m_CashMachine.Name = txtName.Text;
            m_CashMachine.Description = txtDescription.Text;
            m_CashMachine.AutoStart = chkAutoStart.Checked;
            m_CashMachine.ShowDevice = chkShowDevice.Checked;
            // The decimal values are cast to int; with the controls' default of no decimal places
            // they hold whole numbers.
            m_CashMachine.TotalAmount = (int)nupTotalAmount.Value;
            m_CashMachine.TotalWarning = (int)nupTotalWarning.Value;
            m_CashMachine.Threshold = (int)nupThreshold.Value;

            HardwareSerialCommunicator comm = (HardwareSerialCommunicator)m_CashMachine.HardwareCommunicator;
            comm.PortName = serialCommunicationControl.PortName;
            comm.BaudRates = serialCommunicationControl.BaudRates;
            comm.DataBits = serialCommunicationControl.DataBits;
            comm.Parity = serialCommunicationControl.Parity;
            comm.StopBits = serialCommunicationControl.StopBits;
            comm.Handshake = serialCommunicationControl.Handshake;
            comm.ReadTimeout = serialCommunicationControl.ReadTimeout;
            comm.WriteTimeout = serialCommunicationControl.WriteTimeout;
            comm.DTREnabled = serialCommunicationControl.DTREnabled;
            comm.RTSEnabled = serialCommunicationControl.RTSEnabled;

            // Save runs only after both the machine's fields and the port's fields are set, so it
            // stores the whole edit. The title then changes from the new-machine caption to the
            // machine's name.
            m_CashMachine.Save();
            Text = TabText = Properties.Resources.CashMachine + ": " + m_CashMachine.Name;
        }

        private bool ValidateCashMachine()
        {
            // Only the name is checked: a blank or whitespace-only name switches to the General
            // tab and puts focus in the name box.
            if (txtName.Text.Trim().Length == 0)
            {
                tabDetails.SelectedTab = tpGeneral;
                txtName.Focus();
                return false;
            }
            return true;
        }

        private void CashMachine_CashMachineEvent(CashMachine sender, CashMachineEventArgs e)
        {
            SetStartStop();
        }

        private void SetStartStop()
        {
            // Status changes can come from the device's thread; the window is updated on its own.
            if (lblStatus.InvokeRequired)
            {
                // Invoke waits while the window's thread runs this method again, where
                // InvokeRequired is false; an exception from Invoke, as when the window is already
                // gone, is dropped.
                try { Invoke(new MethodInvoker(SetStartStop)); }
                catch { }
                return;
            }
            tsbStartStop.Checked = m_CashMachine.IsStarted;
            tsbStartStop.Text = m_CashMachine.IsStarted ? Properties.Resources.Stop1 : Properties.Resources.Start1;
            // Settings cannot be edited while the machine runs.
            tabDetails.Enabled = !m_CashMachine.IsStarted;
            // Example: a running machine whose status is not Disconnected and whose total is 1500
            // shows its status name followed by ": 1500".
            lblStatus.Text = m_CashMachine.CashMachineStatus == CashMachineStatus.Disconnected ? Properties.Resources.Disconnected
                : m_CashMachine.CashMachineStatus + ": " + m_CashMachine.TotalAmount;
        }

        private void tsbStartStop_Click(object sender, EventArgs e)
        {
            try
            {
                // A blank name refuses both start and stop, and the checked state that
                // CheckOnClick just flipped is put back.
                if (!ValidateCashMachine())
                {
                    tsbStartStop.Checked = !tsbStartStop.Checked;
                    return;
                }

                // Only a stopped machine is saved first, so it starts with the settings on screen;
                // while it runs the tabs are disabled and hold nothing new.
                if (!m_CashMachine.IsStarted)
                    SaveCashMachine();

                // Stopping asks for confirmation, with No as the default button; answering No sets
                // the button back to checked and leaves the machine running.
                if (m_CashMachine.IsStarted &&
                    MessageBox.Show(string.Format(Properties.Resources.DoYouWantToStopDevice, m_CashMachine.Name), Properties.Resources.Warning,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    tsbStartStop.Checked = true;
                    return;
                }

                if (m_CashMachine.IsStarted)
                    m_CashMachine.Stop();
                else
                    m_CashMachine.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.CashMachine, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached after a start, a stop or an error (the early returns restore the button
            // themselves), so the button and status follow IsStarted rather than the click's
            // flipped state.
            SetStartStop();
        }

        private void tsbDetails_Click(object sender, EventArgs e)
        {
            // The click has already toggled Checked, so SetSize reads the new state.
            SetSize();
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            try
            {
                // An invalid name saves nothing; it only moves focus to the name box.
                if (ValidateCashMachine())
                    SaveCashMachine();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.CashMachine, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
