/*
 * Dockable editor for one RFID device. The constructor builds the controls in code, fills the
 * fields from the device, and subscribes to ShowText, SettingsChanged and DeviceEvent so that any
 * of them refreshes the status line and toolbar; FormClosed removes those subscriptions again.
 * Save validates the fields, copies them onto the device and calls its Save. Start and Stop act on
 * the device's saved settings, not on unsaved edits, and Save is disabled while the device runs.
 * Device events may arrive on other threads, so RefreshUI moves itself onto the UI thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    /// <summary>
    /// Editor window of an RFID reader: name, scale, connection (serial port and baud rate, or IP
    /// address and TCP port), card type, RF power and the weighing options; starts and stops the
    /// reader and saves its settings.
    /// </summary>
    public class RFIDForm : TelreTia.Common.UIControls.Content, IDeviceEditor
    {
        private RFID m_RFID;

        private ToolStrip tsMain;
        private ToolStripButton tsbStartStop;
        private ToolStripButton tsbSave;
        private ToolStripButton tsbClose;
        private Label lblStatus;
        private TextBox txtName;
        private ComboBox cmbScale;
        private ComboBox cmbConnType;
        private TextBox txtCommPort;
        private TextBox txtBaudRate;
        private TextBox txtIPAddress;
        private TextBox txtTCPPort;
        private ComboBox cmbCardType;
        private NumericUpDown nupPower;
        private CheckBox chkAutoWeighing;
        private CheckBox chkPrintTicket;
        private CheckBox chkAutoStart;
        private CheckBox chkShowDevice;

        public RFIDForm(RFID rfid)
        {
            // The device must be set and the controls built before the event hooks and LoadRFID
            // run, since both read them.
            m_RFID = rfid;
            InitializeComponent();

            m_RFID.ShowText += new RFIDEventHandler(RFID_Changed);
            m_RFID.SettingsChanged += new RFIDEventHandler(RFID_Changed);
            m_RFID.DeviceEvent += new DeviceEventHandler(RFID_DeviceEvent);
            FormClosed += new FormClosedEventHandler(RFIDForm_FormClosed);

            LoadRFID();
            RefreshUI();
        }

        public Device Device
        {
            get { return m_RFID; }
        }

        /// <summary>
        /// The scale list is filled once from RFIDLibrary.Scales when the form is built, so scales
        /// added later appear only in a new editor; the connection and card type combos list enum
        /// names, which SaveRFID stores as text.
        /// </summary>
        private void InitializeComponent()
        {
            tsMain = new ToolStrip();
            tsbStartStop = new ToolStripButton();
            tsbSave = new ToolStripButton();
            tsbClose = new ToolStripButton();
            tsMain.Items.AddRange(new ToolStripItem[] { tsbStartStop, tsbSave, tsbClose });
            tsbStartStop.Click += new EventHandler(tsbStartStop_Click);
            tsbSave.Text = Properties.Resources.Save1;
            tsbSave.Image = Properties.Resources.Save;
            tsbSave.Click += new EventHandler(tsbSave_Click);
            tsbClose.Text = Properties.Resources.Close1;
            tsbClose.Image = Properties.Resources.Close;
            tsbClose.Click += new EventHandler(tsbClose_Click);

            lblStatus = new Label();
            lblStatus.Dock = DockStyle.Top;
            lblStatus.Height = 40;
            lblStatus.BackColor = Color.Black;
            lblStatus.ForeColor = Color.Cyan;
            lblStatus.Font = new Font(FontFamily.GenericMonospace, 14F, FontStyle.Bold);
            lblStatus.TextAlign = ContentAlignment.MiddleCenter;

            TableLayoutPanel fields = new TableLayoutPanel();
            fields.Dock = DockStyle.Fill;
            fields.ColumnCount = 2;
            fields.AutoScroll = true;

            txtName = new TextBox();
            cmbScale = new ComboBox();
            cmbScale.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbScale.DisplayMember = "Name";
            foreach (object scale in RFIDLibrary.Scales.Values) cmbScale.Items.Add(scale);
            cmbConnType = new ComboBox();
            cmbConnType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbConnType.Items.AddRange(Enum.GetNames(typeof(ConnectionType)));
            txtCommPort = new TextBox();
            txtBaudRate = new TextBox();
            txtIPAddress = new TextBox();
            txtTCPPort = new TextBox();
            cmbCardType = new ComboBox();
            cmbCardType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCardType.Items.AddRange(Enum.GetNames(typeof(CardTypes)));
            nupPower = new NumericUpDown();
            nupPower.Minimum = 0;
            nupPower.Maximum = 255;
            chkAutoWeighing = new CheckBox();
            chkPrintTicket = new CheckBox();
            chkAutoStart = new CheckBox();
            chkShowDevice = new CheckBox();

            AddField(fields, Properties.Resources.Name, txtName);
            AddField(fields, Properties.Resources.Scale, cmbScale);
            AddField(fields, Properties.Resources.CommType, cmbConnType);
            AddField(fields, "COM port", txtCommPort);
            AddField(fields, "Baud rate", txtBaudRate);
            AddField(fields, "IP address", txtIPAddress);
            AddField(fields, "TCP port", txtTCPPort);
            AddField(fields, "Card type", cmbCardType);
            AddField(fields, "RF power", nupPower);
            chkAutoWeighing.Text = "Auto weighing";
            chkPrintTicket.Text = "Print ticket";
            chkAutoStart.Text = Properties.Resources.AutoStart;
            chkShowDevice.Text = Properties.Resources.ShowDevice;
            AddField(fields, string.Empty, chkAutoWeighing);
            AddField(fields, string.Empty, chkPrintTicket);
            AddField(fields, string.Empty, chkAutoStart);
            AddField(fields, string.Empty, chkShowDevice);

            Controls.Add(fields);
            Controls.Add(lblStatus);
            Controls.Add(tsMain);
            ClientSize = new Size(465, 362);
        }

        /// <summary>
        /// Each call fills one row of the two-column panel, with the label on the left and the
        /// control stretched across the right; check boxes pass an empty label so they sit in the
        /// right column.
        /// </summary>
        private static void AddField(TableLayoutPanel fields, string label, Control control)
        {
            Label text = new Label();
            text.Text = label;
            text.AutoSize = true;
            text.Anchor = AnchorStyles.Left;
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            if (control is CheckBox) (control as CheckBox).AutoSize = true;
            fields.Controls.Add(text);
            fields.Controls.Add(control);
        }

        /// <summary>Sets the fixed size of the floating window the editor is shown in.</summary>
        public void SetSize()
        {
            // Does nothing until the content is in a floating window; the size matches the
            // ClientSize set in InitializeComponent.
            if (ContentWindow != null && ContentWindow.FloatWindow != null)
            {
                ContentWindow.FloatWindow.EnableFixedSize = true;
                ContentWindow.FloatWindow.FixedWindowSize = new Size(465, 362);
            }
        }

        private void LoadRFID()
        {
            // A device with an empty Guid counts as new and gets the plain title without a name.
            Text = TabText = m_RFID.Guid == Guid.Empty ? Properties.Resources.RFID : Properties.Resources.RFID + ": " + m_RFID.Name;
            txtName.Text = m_RFID.Name;
            foreach (object scale in cmbScale.Items)
            {
                // Scales are matched by Guid rather than by reference, so the selection holds even
                // when the device's Scale is a different object; with no match, nothing is
                // selected.
                if (m_RFID.Scale != null && ((Scale)scale).Guid == m_RFID.Scale.Guid)
                    cmbScale.SelectedItem = scale;
            }
            // Any ConnType starting with "T" shows as TCPIP; everything else shows as SERIAL.
            cmbConnType.SelectedItem = m_RFID.ConnType.StartsWith("T") ? ConnectionType.TCPIP.ToString() : ConnectionType.SERIAL.ToString();
            txtCommPort.Text = m_RFID.CommPort;
            txtBaudRate.Text = m_RFID.BaudRate;
            txtIPAddress.Text = m_RFID.IPAddress;
            txtTCPPort.Text = m_RFID.TCPPort;
            // Spaces are removed before comparing, so "EPC GEN2" selects EPCGEN2; any other text
            // selects ISO6B.
            cmbCardType.SelectedItem = m_RFID.CardType.Replace(" ", "") == CardTypes.EPCGEN2.ToString() ? CardTypes.EPCGEN2.ToString() : CardTypes.ISO6B.ToString();
            nupPower.Value = m_RFID.Power;
            chkAutoWeighing.Checked = m_RFID.AutoWeighing;
            chkPrintTicket.Checked = m_RFID.PrintTicket;
            chkAutoStart.Checked = m_RFID.AutoStart;
            chkShowDevice.Checked = m_RFID.ShowDevice;
        }

        private void SaveRFID()
        {
            m_RFID.Name = txtName.Text;
            // With no scale selected, the device keeps its current Scale.
            if (cmbScale.SelectedItem != null) m_RFID.Scale = (Scale)cmbScale.SelectedItem;
            // The enum name (TCPIP or SERIAL) is stored, and LoadRFID and tsbStartStop_Click look
            // only at its first letter; with no selection, Convert.ToString gives an empty string.
            m_RFID.ConnType = Convert.ToString(cmbConnType.SelectedItem);
            m_RFID.CommPort = txtCommPort.Text;
            m_RFID.BaudRate = txtBaudRate.Text;
            m_RFID.IPAddress = txtIPAddress.Text;
            m_RFID.TCPPort = txtTCPPort.Text;
            m_RFID.CardType = Convert.ToString(cmbCardType.SelectedItem);
            // The cast cannot overflow, because nupPower is limited to 0-255.
            m_RFID.Power = (byte)nupPower.Value;
            m_RFID.AutoWeighing = chkAutoWeighing.Checked;
            m_RFID.PrintTicket = chkPrintTicket.Checked;
            m_RFID.AutoStart = chkAutoStart.Checked;
            m_RFID.ShowDevice = chkShowDevice.Checked;
            m_RFID.Save();
            Text = TabText = Properties.Resources.RFID + ": " + m_RFID.Name;
        }

        private bool ValidateRFID()
        {
            // Validation stops at the first bad field, focuses it and shows no message; the caller
            // then just skips saving.
            if (txtName.Text.Trim().Length == 0)
            {
                txtName.Focus();
                return false;
            }
            // Only TCP/IP needs an address and a numeric port; the serial port and baud rate are
            // not checked.
            if (Convert.ToString(cmbConnType.SelectedItem).StartsWith("T"))
            {
                int port;
                if (txtIPAddress.Text.Trim().Length == 0)
                {
                    txtIPAddress.Focus();
                    return false;
                }
                if (!int.TryParse(txtTCPPort.Text, out port))
                {
                    txtTCPPort.Focus();
                    return false;
                }
            }
            return true;
        }

        private void RefreshUI()
        {
            // Called from device events on any thread; BeginInvoke queues the call on the UI
            // thread, and the empty catch drops it when the window handle is missing or already
            // gone.
            if (InvokeRequired)
            {
                try { BeginInvoke(new MethodInvoker(RefreshUI)); }
                catch { }
                return;
            }

            string status = m_RFID.RFIDStatuses == RFIDStatuses.READY ? Properties.Resources.Ready
                : m_RFID.RFIDStatuses == RFIDStatuses.BUSY ? Properties.Resources.Busy
                : Properties.Resources.Disconnected;
            // Text from the device takes priority over the status word, which is shown in
            // capitals.
            lblStatus.Text = string.IsNullOrEmpty(m_RFID.Text) ? status.ToUpper() : m_RFID.Text;

            tsbStartStop.Text = m_RFID.IsStarted ? Properties.Resources.Stop1 : Properties.Resources.Start1;
            tsbStartStop.Image = m_RFID.IsStarted ? Properties.Resources.Stop : Properties.Resources.Start;
            // Settings cannot be saved while the reader runs.
            tsbSave.Enabled = !m_RFID.IsStarted;
        }

        private void tsbStartStop_Click(object sender, EventArgs e)
        {
            try
            {
                // Starting uses the device's stored ConnType, CommPort, TCPPort and IPAddress, so
                // field edits take effect only after Save; a ConnType not starting with "S",
                // including an empty one, starts over TCP/IP.
                if (m_RFID.IsStarted)
                {
                    // The confirmation defaults to No, so pressing Enter by accident leaves the
                    // reader running.
                    if (MessageBox.Show(Properties.Resources.DoYouWantToStopDevice, Properties.Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        return;
                    m_RFID.Stop(m_RFID.CardType);
                }
                else if (m_RFID.ConnType.StartsWith("S"))
                    m_RFID.StartSerial(m_RFID.CardType, m_RFID.CommPort);
                else
                    m_RFID.StartTCPIP(m_RFID.CardType, m_RFID.TCPPort, m_RFID.IPAddress);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.RFID, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // This runs after errors too, so the toolbar shows the state the device actually ended
            // in.
            RefreshUI();
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidateRFID())
                    SaveRFID();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.RFID, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void RFID_Changed(RFID sender, RFIDEventArgs e)
        {
            RefreshUI();
        }

        private void RFID_DeviceEvent(Device sender, DeviceEventArgs e)
        {
            RefreshUI();
        }

        private void RFIDForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing the handlers stops the device from calling RefreshUI on a closed form and
            // from keeping the form alive; a new delegate for the same method and instance removes
            // the original subscription.
            m_RFID.ShowText -= new RFIDEventHandler(RFID_Changed);
            m_RFID.SettingsChanged -= new RFIDEventHandler(RFID_Changed);
            m_RFID.DeviceEvent -= new DeviceEventHandler(RFID_DeviceEvent);
        }
    }
}
