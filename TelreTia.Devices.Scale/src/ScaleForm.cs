/*
 * Editor window for one Scale. The controls are built in code, ScaleForm_Load fills the choice
 * lists and copies the scale's settings into them, and SaveScale writes them back and saves the
 * scale. The start/stop button saves before starting and asks before stopping, and the settings
 * tabs are disabled while the scale runs. Live weights arrive through the scale's WeightChanged
 * event, which is subscribed on load and removed on closing, and RefreshWeight moves each update
 * onto the window's thread. The details button switches a floating window between an expanded and
 * a collapsed fixed size.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

using TelreTia.Common.UIControls;
using TelreTia.Common.Editors;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    /// <summary>
    /// Settings window of one scale: general data and class, hardware link, weighing parameters,
    /// and the live weight while the scale runs.
    /// </summary>
    public class ScaleForm : Content, IDeviceEditor, IUICustomize
    {
        /// <summary>
        /// The scale being edited. Every load and save goes through it, and Device hands it out as
        /// the edited device.
        /// </summary>
        private Scale m_Scale;

        private ToolStrip tsMenu = new ToolStrip();
        private ToolStripButton tsbStartStop = new ToolStripButton();
        private ToolStripButton tsbDetails = new ToolStripButton();
        private ToolStripButton tsbSave = new ToolStripButton();
        private ToolStripButton tsbClose = new ToolStripButton();
        /// <summary>
        /// Live-weight display, whose text only RefreshWeight writes.
        /// </summary>
        private Label lblWeight = new Label();
        private TabControl tabDetails = new TabControl();
        private TabPage tpGeneral = new TabPage();
        private TabPage tpHardware = new TabPage();
        private TabPage tpScale = new TabPage();
        private TextBox txtScaleName = new TextBox();
        private TextBox txtScaleDescription = new TextBox();
        private ComboBox cmbClasses = new ComboBox();
        private CheckBox chkAutoStart = new CheckBox();
        private CheckBox chkShowDevice = new CheckBox();
        private CheckBox chkAvailableForWeighings = new CheckBox();
        private ACComboBox cmbReadModes = new ACComboBox();
        /// <summary>
        /// The serial and TCP/IP panels share the spot (0, 34) on the hardware tab, and
        /// cmbReadModes_SelectedValueChanged shows at most one of them.
        /// </summary>
        private SerialCommunicationControl serialCommunicationControl = new SerialCommunicationControl();
        private TCPIPCommunicationControl tcpipCommunicationControl = new TCPIPCommunicationControl();
        private ACComboBox cmbMeasurementUnits = new ACComboBox();
        private NumericUpDown nupStabilityCount = new NumericUpDown();
        private TextBox txtDecimalSeparator = new TextBox();
        private NumericUpDown nupDecimalsCount = new NumericUpDown();
        private NumericUpDown nupQueryInterval = new NumericUpDown();
        private NumericUpDown nupQueryTimeout = new NumericUpDown();
        private NumericUpDown nupMaxLoad = new NumericUpDown();
        private NumericUpDown nupMinLoad = new NumericUpDown();
        private NumericUpDown nupDivisions = new NumericUpDown();
        private Label lblName = new Label(), lblDescription = new Label(), lblClass = new Label(), lblCommType = new Label(),
            lblMeasurementUnit = new Label(), lblStabilityCount = new Label(), lblDecimalSeparator = new Label(), lblDecimalsCount = new Label(),
            lblQueryInterval = new Label(), lblQueryTimeout = new Label(), lblMaxLoad = new Label(), lblMinLoad = new Label(), lblDivisions = new Label();
        private StatusStrip ssStatus = new StatusStrip();
        private ToolStripStatusLabel sslCommunicationType = new ToolStripStatusLabel();
        private ToolStripStatusLabel sslDeviceStatus = new ToolStripStatusLabel();

        /// <summary>
        /// Nothing in InitializeComponent reads m_Scale, so the scale can be stored afterwards.
        /// Data is copied into the controls later, in ScaleForm_Load.
        /// </summary>
        public ScaleForm(Scale scale)
        {
            InitializeComponent();
            m_Scale = scale;
        }

        public Device Device
        {
            get { return m_Scale; }
        }

        public event MessageEventHandler ShowMessage;

        /// <summary>
        /// Builds the window in code: toolbar, weight label, three tabs and status strip. The
        /// start/stop and details buttons use CheckOnClick, so their Checked state has already
        /// flipped when their Click handlers run. tabDetails is added first so that its Fill takes
        /// only the space the later docked strips and label leave. tsMenu is added after lblWeight
        /// so that it sits above it. The maxima set here (stability 100, decimals 6, intervals
        /// 600000, loads 100000000 with 3 decimals, divisions 100000) bound what LoadScale may put
        /// into these boxes.
        /// </summary>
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

            lblWeight.Dock = DockStyle.Top;
            lblWeight.Height = 60;
            lblWeight.Font = new Font(FontFamily.GenericMonospace, 24F, FontStyle.Bold);
            lblWeight.TextAlign = ContentAlignment.MiddleRight;
            lblWeight.BackColor = Color.Black;
            lblWeight.ForeColor = Color.Lime;

            AddRow(tpGeneral, 0, lblName, txtScaleName);
            AddRow(tpGeneral, 1, lblDescription, txtScaleDescription);
            AddRow(tpGeneral, 2, lblClass, cmbClasses);
            cmbClasses.DropDownStyle = ComboBoxStyle.DropDownList;
            chkAutoStart.Location = new Point(8, 92);
            chkShowDevice.Location = new Point(160, 92);
            chkAvailableForWeighings.Location = new Point(8, 118);
            chkAvailableForWeighings.Width = 300;
            tpGeneral.Controls.AddRange(new Control[] { chkAutoStart, chkShowDevice, chkAvailableForWeighings });

            AddRow(tpHardware, 0, lblCommType, cmbReadModes);
            cmbReadModes.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbReadModes.DisplayMember = cmbMeasurementUnits.DisplayMember = "ItemText";
            cmbReadModes.ValueMember = cmbMeasurementUnits.ValueMember = "ItemValue";
            cmbReadModes.SelectedValueChanged += new EventHandler(cmbReadModes_SelectedValueChanged);
            serialCommunicationControl.Location = tcpipCommunicationControl.Location = new Point(0, 34);
            tpHardware.Controls.AddRange(new Control[] { serialCommunicationControl, tcpipCommunicationControl });

            AddRow(tpScale, 0, lblMeasurementUnit, cmbMeasurementUnits);
            cmbMeasurementUnits.DropDownStyle = ComboBoxStyle.DropDownList;
            AddRow(tpScale, 1, lblStabilityCount, nupStabilityCount);
            AddRow(tpScale, 2, lblDecimalSeparator, txtDecimalSeparator);
            txtDecimalSeparator.MaxLength = 1;
            AddRow(tpScale, 3, lblDecimalsCount, nupDecimalsCount);
            AddRow(tpScale, 4, lblQueryInterval, nupQueryInterval);
            AddRow(tpScale, 5, lblQueryTimeout, nupQueryTimeout);
            AddRow(tpScale, 6, lblMaxLoad, nupMaxLoad);
            AddRow(tpScale, 7, lblMinLoad, nupMinLoad);
            AddRow(tpScale, 8, lblDivisions, nupDivisions);
            nupStabilityCount.Maximum = 100;
            nupDecimalsCount.Maximum = 6;
            nupQueryInterval.Maximum = nupQueryTimeout.Maximum = 600000;
            nupMaxLoad.Maximum = nupMinLoad.Maximum = 100000000;
            nupMaxLoad.DecimalPlaces = nupMinLoad.DecimalPlaces = 3;
            nupDivisions.Maximum = 100000;
            tpScale.AutoScroll = true;

            tabDetails.TabPages.AddRange(new TabPage[] { tpGeneral, tpHardware, tpScale });
            tabDetails.Dock = DockStyle.Fill;

            ssStatus.Items.AddRange(new ToolStripItem[] { sslCommunicationType, sslDeviceStatus });

            Controls.Add(tabDetails);
            Controls.Add(lblWeight);
            Controls.Add(tsMenu);
            Controls.Add(ssStatus);
            ClientSize = new Size(465, 362);
            Load += new EventHandler(ScaleForm_Load);
            FormClosing += new FormClosingEventHandler(ScaleForm_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Places a label and its editor on one 26-pixel row, with the label 3 pixels lower so the
        /// texts line up. Row 2 puts the label at y 63 and the editor at y 60, and the check boxes
        /// on tpGeneral start at y 92, below that row.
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

        /// <summary>
        /// Re-applies all texts from the resources, leaving the start/stop caption and the status
        /// line to SetStartStop, which is called last. The title reads NewScale while the scale has
        /// an empty Guid, and otherwise Scale: followed by its name.
        /// </summary>
        public void UpdateLanguage()
        {
            tsbDetails.Text = Properties.Resources.Details;
            tsbSave.Text = Properties.Resources.Save1;
            tsbClose.Text = Properties.Resources.Close1;
            tpGeneral.Text = Properties.Resources.General;
            tpHardware.Text = Properties.Resources.HardwareSetup;
            tpScale.Text = Properties.Resources.Scale;
            lblName.Text = Properties.Resources.Name;
            lblDescription.Text = Properties.Resources.Description;
            lblClass.Text = Properties.Resources.Class;
            chkAutoStart.Text = Properties.Resources.AutoStart;
            chkShowDevice.Text = Properties.Resources.ShowDevice;
            chkAvailableForWeighings.Text = Properties.Resources.AvailableForWeighings;
            lblCommType.Text = Properties.Resources.CommType;
            lblMeasurementUnit.Text = Properties.Resources.MeasurementUnit;
            lblStabilityCount.Text = Properties.Resources.StabilityCount;
            lblDecimalSeparator.Text = Properties.Resources.DecimalSeparator;
            lblDecimalsCount.Text = Properties.Resources.DecimalsCount;
            lblQueryInterval.Text = Properties.Resources.QueryInterval;
            lblQueryTimeout.Text = Properties.Resources.QueryTimeout;
            lblMaxLoad.Text = Properties.Resources.MaxLoad;
            lblMinLoad.Text = Properties.Resources.MinLoad;
            lblDivisions.Text = Properties.Resources.Divisions;
            Text = TabText = m_Scale.Guid == Guid.Empty ? Properties.Resources.NewScale : Properties.Resources.Scale + ": " + m_Scale.Name;

            serialCommunicationControl.UpdateLanguage();
            tcpipCommunicationControl.UpdateLanguage();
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
        /// Only a docked ContentWindow gets a size, fixed at 465 wide and 362 high with details
        /// shown, or 142 high without them. The conditional binds looser than +, so the extra 10
        /// pixels for EDLibrary.IsVistaOS apply only to the collapsed height: 152 there, 142
        /// otherwise.
        /// </summary>
        public void SetSize()
        {
            if (ContentWindow != null)
            {
                ContentWindow.FloatWindow.EnableFixedSize = true;
                ContentWindow.FloatWindow.FixedWindowSize = new Size(465, tsbDetails.Checked ? 362 : 142 + (EDLibrary.IsVistaOS ? 10 : 0));
            }
        }

        /// <summary>
        /// The combos and the class list are filled before LoadScale because LoadScale selects
        /// values in them. Details start expanded only for a scale with an empty Guid, and SetSize
        /// must run after that Checked state is set.
        /// </summary>
        private void ScaleForm_Load(object sender, EventArgs e)
        {
            tsbDetails.Checked = m_Scale.Guid == Guid.Empty;
            DevicesLibrary.LoadComboFromEnum(ref cmbReadModes, typeof(CommunicationType),
                new object[] { CommunicationType.Hardware, CommunicationType.FingerComm, CommunicationType.TCPIPOverSerialComm, CommunicationType.Artemis });
            DevicesLibrary.LoadComboFromEnum(ref cmbMeasurementUnits, typeof(MeasurementUnits));

            // The classes are the definition files in the scale class folder.
            DirectoryInfo classes = new DirectoryInfo(DevicesLibrary.GetDeviceClassPath(DeviceType.Scale));
            // A missing class folder leaves cmbClasses empty. The items are file names without
            // extension, which is also the form SaveScale writes back to DeviceClass.FileName.
            if (classes.Exists)
                foreach (FileInfo fi in classes.GetFiles("*" + DevicesLibrary.GetDeviceClassExtension()))
                    cmbClasses.Items.Add(Path.GetFileNameWithoutExtension(fi.Name));

            LoadScale();
            SetSize();
            UpdateLanguage();
            // WeightChanged is subscribed last, once the controls hold data, and
            // ScaleForm_FormClosing removes the same handler.
            m_Scale.WeightChanged += new ScaleEventHandler(Scale_WeightChanged);
        }

        /// <summary>
        /// Removing a new delegate instance works because delegates compare by target and method,
        /// so the scale stops calling into the closing window. Bringing the main form forward is
        /// best effort, and any exception there is swallowed.
        /// </summary>
        private void ScaleForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_Scale.WeightChanged -= new ScaleEventHandler(Scale_WeightChanged);
            try
            {
                DevicesLibrary.MainDockManager.FindForm().BringToFront();
            }
            catch { }
        }

        /// <summary>
        /// Copies the scale's settings into the controls without validating them. Setting
        /// cmbReadModes.SelectedValue raises SelectedValueChanged, which shows the matching
        /// connection panel.
        /// </summary>
        private void LoadScale()
        {
            txtScaleName.Text = m_Scale.Name;
            txtScaleDescription.Text = m_Scale.Description;
            // The class name is the file name with every occurrence of the class extension
            // removed, matching the item text ScaleForm_Load put into the list.
            if (m_Scale.DeviceClass != null && m_Scale.DeviceClass.FileName != null)
                cmbClasses.SelectedItem = m_Scale.DeviceClass.FileName.Replace(DevicesLibrary.GetDeviceClassExtension(), string.Empty);
            chkAutoStart.Checked = m_Scale.AutoStart;
            chkShowDevice.Checked = m_Scale.ShowDevice;
            chkAvailableForWeighings.Checked = m_Scale.AvailableForWeighings;

            cmbReadModes.SelectedValue = (int)m_Scale.HardwareCommunicator.CommunicationType;
            // Serial settings are read from any HardwareSerialCommunicator and TCP/IP settings
            // from any HardwareTCPIPCommunicator. Any other communicator leaves both panels at
            // their defaults.
            if (m_Scale.HardwareCommunicator is HardwareSerialCommunicator)
            {
                HardwareSerialCommunicator comm = (HardwareSerialCommunicator)m_Scale.HardwareCommunicator;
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
            else if (m_Scale.HardwareCommunicator is HardwareTCPIPCommunicator)
            {
                HardwareTCPIPCommunicator comm = (HardwareTCPIPCommunicator)m_Scale.HardwareCommunicator;
                tcpipCommunicationControl.IPAddress = comm.IPAddress;
                tcpipCommunicationControl.TCPPort = comm.TCPPort;
            }

            cmbMeasurementUnits.SelectedValue = (int)m_Scale.MeasurementUnit;
            // The stability and decimals counts are clamped to the control maxima, so a stored
            // DecimalsCount of 8 shows as 6 and is saved back as 6.
            nupStabilityCount.Value = Math.Min(m_Scale.StabilityCount, (int)nupStabilityCount.Maximum);
            txtDecimalSeparator.Text = m_Scale.DecimalSeparator.ToString();
            nupDecimalsCount.Value = Math.Min(m_Scale.DecimalsCount, (int)nupDecimalsCount.Maximum);
            nupQueryInterval.Value = m_Scale.QueryInterval;
            nupQueryTimeout.Value = m_Scale.QueryTimeout;
            nupMaxLoad.Value = m_Scale.MaxLoad;
            nupMinLoad.Value = m_Scale.MinLoad;
            nupDivisions.Value = m_Scale.Divisions;
        }

        /// <summary>
        /// Writes every control back to the scale and persists it with m_Scale.Save, after callers
        /// have run ValidateScale. Afterwards the title always shows the name, even for a scale
        /// that was new.
        /// </summary>
        private void SaveScale()
        {
            m_Scale.Name = txtScaleName.Text;
            m_Scale.Description = txtScaleDescription.Text;
            // With no class selected the scale keeps its current class. Otherwise the file name is
            // replaced and the class is reloaded from it.
            if (cmbClasses.SelectedItem != null)
            {
                m_Scale.DeviceClass.FileName = cmbClasses.SelectedItem.ToString();
                m_Scale.DeviceClass.LoadDeviceClass();
            }
            m_Scale.AutoStart = chkAutoStart.Checked;
            m_Scale.ShowDevice = chkShowDevice.Checked;
            m_Scale.AvailableForWeighings = chkAvailableForWeighings.Checked;

            // The communicator is replaced only when it is not already of the chosen kind, so an
            // existing one keeps any settings this form does not show. Types other than Serial,
            // TCPIP and OPC leave the communicator unchanged.
            CommunicationType communicationType = (CommunicationType)cmbReadModes.SelectedValue;
            if (communicationType == CommunicationType.Serial)
            {
                ScaleHardwareSerialCommunicator comm = m_Scale.HardwareCommunicator as ScaleHardwareSerialCommunicator;
                if (comm == null)
                    m_Scale.HardwareCommunicator = comm = new ScaleHardwareSerialCommunicator();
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
            }
            else if (communicationType == CommunicationType.TCPIP)
            {
                ScaleHardwareTCPIPCommunication comm = m_Scale.HardwareCommunicator as ScaleHardwareTCPIPCommunication;
                if (comm == null)
                    m_Scale.HardwareCommunicator = comm = new ScaleHardwareTCPIPCommunication();
                comm.IPAddress = tcpipCommunicationControl.IPAddress;
                comm.TCPPort = tcpipCommunicationControl.TCPPort;
            }
            else if (communicationType == CommunicationType.OPC && !(m_Scale.HardwareCommunicator is ScaleHardwareOPCCommunication))
                m_Scale.HardwareCommunicator = new ScaleHardwareOPCCommunication();

            m_Scale.MeasurementUnit = (MeasurementUnits)cmbMeasurementUnits.SelectedValue;
            m_Scale.StabilityCount = (int)nupStabilityCount.Value;
            // An empty separator box keeps the previous separator, and MaxLength 1 stops longer
            // input.
            if (txtDecimalSeparator.Text.Length == 1)
                m_Scale.DecimalSeparator = txtDecimalSeparator.Text[0];
            m_Scale.DecimalsCount = (int)nupDecimalsCount.Value;
            m_Scale.QueryInterval = (int)nupQueryInterval.Value;
            m_Scale.QueryTimeout = (int)nupQueryTimeout.Value;
            m_Scale.MaxLoad = nupMaxLoad.Value;
            m_Scale.MinLoad = nupMinLoad.Value;
            m_Scale.Divisions = (int)nupDivisions.Value;

            m_Scale.Save();
            Text = TabText = Properties.Resources.Scale + ": " + m_Scale.Name;
        }

        /// <summary>
        /// Only the name is required. A blank or whitespace-only name switches to the General tab
        /// and focuses the name box.
        /// </summary>
        private bool ValidateScale()
        {
            if (txtScaleName.Text.Trim().Length == 0)
            {
                tabDetails.SelectedTab = tpGeneral;
                txtScaleName.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Syncs the toolbar, tabs and status strip with the real running state. The tabs are
        /// disabled while the scale runs, so settings cannot be edited under a live device. The
        /// status reads Idle when started and Disconnected otherwise.
        /// </summary>
        private void SetStartStop()
        {
            tsbStartStop.Checked = m_Scale.IsStarted;
            tsbStartStop.Text = m_Scale.IsStarted ? Properties.Resources.Stop1 : Properties.Resources.Start1;
            tabDetails.Enabled = !m_Scale.IsStarted;
            sslCommunicationType.Text = Properties.Resources.CommunicationType + " " + m_Scale.HardwareCommunicator.CommunicationType;
            sslDeviceStatus.Text = Properties.Resources.DeviceStatus + " " + (m_Scale.IsStarted ? Properties.Resources.Idle : Properties.Resources.Disconnected);
            RefreshWeight();
        }

        private void Scale_WeightChanged(Scale sender, ScaleEventArgs e)
        {
            RefreshWeight();
        }

        /// <summary>
        /// A stopped scale shows Disconnected. Otherwise, a Weight of 12345.6 with DecimalsCount 2
        /// formats with N2 as 12,345.60 in a culture that groups with commas, followed by the unit
        /// name and ScaleStatus.
        /// </summary>
        private void RefreshWeight()
        {
            // Weights arrive on the device's thread; the label is set on the window's thread.
            if (lblWeight.InvokeRequired)
            {
                // Exceptions from Invoke are swallowed, and that update is dropped.
                try { Invoke(new MethodInvoker(RefreshWeight)); }
                catch { }
                return;
            }
            lblWeight.Text = !m_Scale.IsStarted ? Properties.Resources.Disconnected
                : m_Scale.Weight.ToString("N" + m_Scale.DecimalsCount) + " " + m_Scale.MeasurementUnit + "  " + m_Scale.ScaleStatus;
        }

        /// <summary>
        /// SelectedValue is null while the combo has no selection, and then nothing is toggled. A
        /// type other than Serial or TCPIP hides both panels.
        /// </summary>
        private void cmbReadModes_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cmbReadModes.SelectedValue == null)
                return;
            serialCommunicationControl.Visible = (CommunicationType)cmbReadModes.SelectedValue == CommunicationType.Serial;
            tcpipCommunicationControl.Visible = (CommunicationType)cmbReadModes.SelectedValue == CommunicationType.TCPIP;
        }

        /// <summary>
        /// Settings are saved only before starting, so the device starts with what the form shows.
        /// Stopping asks first, with No as the default button. SetStartStop runs after every path,
        /// errors included, to resync the button with IsStarted.
        /// </summary>
        private void tsbStartStop_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidateScale())
                {
                    // Undoes the CheckOnClick toggle, since the click is refused while the name is
                    // missing.
                    tsbStartStop.Checked = !tsbStartStop.Checked;
                    return;
                }

                if (!m_Scale.IsStarted)
                    SaveScale();

                if (m_Scale.IsStarted &&
                    MessageBox.Show(string.Format(Properties.Resources.DoYouWantToStopDevice, m_Scale.Name), Properties.Resources.Warning,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    // The scale is kept running, so the button is checked again.
                    tsbStartStop.Checked = true;
                    return;
                }

                if (m_Scale.IsStarted)
                    m_Scale.Stop();
                else
                    m_Scale.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.Scale, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            SetStartStop();
        }

        /// <summary>
        /// CheckOnClick has already toggled Checked, which SetSize reads to choose the expanded or
        /// collapsed height.
        /// </summary>
        private void tsbDetails_Click(object sender, EventArgs e)
        {
            SetSize();
        }

        /// <summary>
        /// Saves without changing the running state. A missing name only focuses the name box, and
        /// save errors are shown in a message box.
        /// </summary>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidateScale())
                    SaveScale();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.Scale, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
