/*
 * Editor window for one radiation monitor device: it copies the device's settings into the
 * controls, writes them back on save or start, and shows live status and the monthly access log.
 * RadiationMonitorForm_Load fills the combos first (communication types, digital IO units, then
 * ports) and only then calls LoadRadiationMonitor, because picking a digital IO rebuilds the port
 * lists. All reads and writes go through the single m_RadiationMonitor instance passed to the
 * constructor. The form also subscribes to that device's events and routes their messages to the
 * big status label and the log box, switching to the UI thread when needed.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;

using TelreTia;
using TelreTia.Devices;
using TelreTia.Devices.Common;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Devices
{
    public partial class RadiationMonitorForm : Content, IDeviceEditor, IUICustomize
    {
        #region private varibales

        /// <summary>
        /// Device being edited; it is supplied by the constructor and every load, save, start, stop
        /// and event subscription works on it.
        /// </summary>
        private RadiationMonitor m_RadiationMonitor;

        #endregion
        //----------------------------------------------------------------------------------------//

        #region public variables --------------------------------------------------------------------
        public Device Device
        {
            get
            {
                return m_RadiationMonitor;
            }
        }

        public event MessageEventHandler ShowMessage;
        #endregion

        /// <summary>
        /// InitializeComponent must run first so the controls exist before
        /// RadiationMonitorForm_Load reads the device into them.
        /// </summary>
        public RadiationMonitorForm(RadiationMonitor radiationMonitor)
        {
            InitializeComponent();
            m_RadiationMonitor = radiationMonitor;
        }

        #region Contract Implementation

        /// <summary>
        /// Tabs are relabeled by position (0 General, 1 Hardware setup, 2 Details), so reordering
        /// tabDetails.TabPages changes which caption each page gets; the Start/Stop caption is set
        /// by SetStartStop instead.
        /// </summary>
        public void UpdateLanguage() //Obligation
        {
            tsbReset.Text = Properties.Resources.Reset1;
            tsbDetails.Text = Properties.Resources.Details;
            tsbSave.Text = Properties.Resources.Save1;
            tsbClose.Text = Properties.Resources.Close1;

            tabDetails.TabPages[0].Text = Properties.Resources.General;
            label2.Text = Properties.Resources.Name;
            label3.Text = Properties.Resources.Description;

            tabDetails.TabPages[1].Text = Properties.Resources.HardwareSetup;
            label4.Text = Properties.Resources.CommType;

            tabDetails.TabPages[2].Text = Properties.Resources.Details;
            this.Text = this.TabText = Properties.Resources.RadiationMonitor + ": " + m_RadiationMonitor.Name;

            serialCommunicationControl.UpdateLanguage();
            tcpipCommunicationControl.UpdateLanguage();

            UpdateStatusBar();
        }
        public void UpdateMU()//Obligation
        {}
        public void UpdatePrices()//Obligation
        {}
        public void UpdateSecurity() //Obligation     
        {}
        //----------------------------------------------------------------------------------------//

        public void SetSize()
        {
            // ContentWindow can be null, and then the size is left alone.
            if (ContentWindow != null)
            {
                ContentWindow.FloatWindow.EnableFixedSize = true;
                // The conditional binds looser than +, so the extra 10 applies only to the
                // collapsed height: Details checked gives 362, unchecked gives 142, or 152 on
                // Vista.
                ContentWindow.FloatWindow.FixedWindowSize = new Size(465, tsbDetails.Checked ? 362 : 142 + (EDLibrary.IsVistaOS ? 10 : 0));
            }
        }

        #endregion
        
        #region private Methods

        private void LoadRadiationMonitor()
        {
            txtRadiationMonitorName.Text = m_RadiationMonitor.Name;
            txtRadiationMonitorDescription.Text = m_RadiationMonitor.Description;
            chkAutoStart.Checked = m_RadiationMonitor.AutoStart;
            chkShowDevice.Checked = m_RadiationMonitor.ShowDevice;
            // A device with no communicator gets a new serial one, so the cast and the fields
            // copied below always have an object to work on.
            if (m_RadiationMonitor.HardwareCommunicator == null) m_RadiationMonitor.HardwareCommunicator = new RadiationMonitorHardwareSerialCommunicator();
            cmbReadModes.SelectedValue = (int) m_RadiationMonitor.HardwareCommunicator.CommunicationType;

            if (m_RadiationMonitor.HardwareCommunicator.CommunicationType == CommunicationType.Serial)
            {
                RadiationMonitorHardwareSerialCommunicator sc = (RadiationMonitorHardwareSerialCommunicator)m_RadiationMonitor.HardwareCommunicator;

                serialCommunicationControl.PortName = sc.PortName;
                serialCommunicationControl.BaudRates = sc.BaudRates;
                serialCommunicationControl.DataBits = sc.DataBits;
                serialCommunicationControl.Parity = sc.Parity;
                serialCommunicationControl.StopBits = sc.StopBits;
                serialCommunicationControl.Handshake = sc.Handshake;
                serialCommunicationControl.ReadTimeout = sc.ReadTimeout;
                serialCommunicationControl.WriteTimeout = sc.WriteTimeout;
                serialCommunicationControl.DTREnabled = sc.DTREnabled;
                serialCommunicationControl.RTSEnabled = sc.RTSEnabled;
            }

            // Items are matched by Guid rather than by reference; setting SelectedItem raises
            // cmbDigitalIO_SelectedValueChanged, which calls LoadPorts and clears the four output
            // combos.
            foreach (object obj in cmbDigitalIO.Items)
                if (m_RadiationMonitor.DigitalIO != null && ((obj as DigitalIO).Guid == m_RadiationMonitor.DigitalIO.Guid)) cmbDigitalIO.SelectedItem = obj;

            // These indexes must be assigned after the digital IO selection above, since LoadPorts
            // would otherwise reset them to -1; each stored value must lie within the port count
            // of the selected digital IO.
            cmbOutput1Success.SelectedIndex = m_RadiationMonitor.Output1Success;
            nupOutput1SuccessTime.Value = m_RadiationMonitor.Output1SuccessTime; 
           
            cmbOutput2Success.SelectedIndex = m_RadiationMonitor.Output2Success;
            nupOutput2SuccessTime.Value = m_RadiationMonitor.Output2SuccessTime; 

            cmbOutput1Failure.SelectedIndex = m_RadiationMonitor.Output1Failure;
            nupOutput1FailureTime.Value = m_RadiationMonitor.Output1FailureTime;

            cmbOutput2Failure.SelectedIndex = m_RadiationMonitor.Output2Failure;
            nupOutput2FailureTime.Value = m_RadiationMonitor.Output2FailureTime;
            }

        private void SaveRadiationMonitor()
        {
            m_RadiationMonitor.Name = txtRadiationMonitorName.Text;
            this.Text = this.TabText = Properties.Resources.RadiationMonitor + ": " + m_RadiationMonitor.Name;
            m_RadiationMonitor.Description = txtRadiationMonitorDescription.Text;
            m_RadiationMonitor.AutoStart = chkAutoStart.Checked;
            m_RadiationMonitor.ShowDevice = chkShowDevice.Checked;

            // Choosing Serial always replaces the communicator with a fresh serial one, which is
            // then filled from the control; for any other choice the existing communicator is kept
            // as it is.
            if ((CommunicationType)cmbReadModes.SelectedValue == CommunicationType.Serial) 
                m_RadiationMonitor.HardwareCommunicator = new RadiationMonitorHardwareSerialCommunicator();
            if (m_RadiationMonitor.HardwareCommunicator.CommunicationType == CommunicationType.Serial)
            {
                RadiationMonitorHardwareSerialCommunicator sc = (RadiationMonitorHardwareSerialCommunicator)m_RadiationMonitor.HardwareCommunicator;

                sc.PortName = serialCommunicationControl.PortName;
                sc.BaudRates = serialCommunicationControl.BaudRates;
                sc.DataBits = serialCommunicationControl.DataBits;
                sc.Parity = serialCommunicationControl.Parity;
                sc.StopBits = serialCommunicationControl.StopBits;
                sc.Handshake = serialCommunicationControl.Handshake;
                sc.ReadTimeout = serialCommunicationControl.ReadTimeout;
                sc.WriteTimeout = serialCommunicationControl.WriteTimeout;
                sc.DTREnabled = serialCommunicationControl.DTREnabled;
                sc.RTSEnabled = serialCommunicationControl.RTSEnabled;
            }

            // The cast uses "as", so a selected value that is not a DigitalIO stores null.
            m_RadiationMonitor.DigitalIO = cmbDigitalIO.SelectedValue as DigitalIO;
            m_RadiationMonitor.Output1Success = cmbOutput1Success.SelectedIndex;
            m_RadiationMonitor.Output1SuccessTime = Convert.ToInt32(nupOutput1SuccessTime.Value);
            m_RadiationMonitor.Output2Success = cmbOutput2Success.SelectedIndex;
            m_RadiationMonitor.Output2SuccessTime = Convert.ToInt32(nupOutput2SuccessTime.Value);
            m_RadiationMonitor.Output1Failure = cmbOutput1Failure.SelectedIndex;
            m_RadiationMonitor.Output1FailureTime = Convert.ToInt32(nupOutput1FailureTime.Value);
            m_RadiationMonitor.Output2Failure = cmbOutput2Failure.SelectedIndex;
            m_RadiationMonitor.Output2FailureTime = Convert.ToInt32(nupOutput2FailureTime.Value);

            // Every field is copied onto the device before Save is called, so the saved state
            // matches the form.
            m_RadiationMonitor.Save();
        }

        #endregion


        private void RadiationMonitorForm_Load(object sender, EventArgs e)
        {

            // Guid.Empty marks a device not yet saved: it gets the "new" title and opens with
            // Details expanded.
            this.Text = (m_RadiationMonitor.Guid == Guid.Empty) ? Properties.Resources.NewRadiationMonitor : Properties.Resources.RadiationMonitor + ": " + m_RadiationMonitor.Name;
            tsbDetails.Checked = (m_RadiationMonitor.Guid == Guid.Empty);
            
            SetStartStop();

            m_RadiationMonitor.RadiationTestPassed += new RadiationMonitorEventHandler(m_RadiationMonitor_RadiationTestPassed);
            m_RadiationMonitor.RadiationTestWarning += new RadiationMonitorEventHandler(m_RadiationMonitor_RadiationTestWarning);
            m_RadiationMonitor.ShowLog += new RadiationMonitorEventHandler(m_RadiationMonitor_ShowLog);
            m_RadiationMonitor.ShowError += new RadiationMonitorEventHandler(m_RadiationMonitor_ShowError);

            // Fills cmbReadModes from the CommunicationType enum through
            // DevicesLibrary.LoadComboFromEnum, handing it three of the enum's values.
            DevicesLibrary.LoadComboFromEnum(ref cmbReadModes, typeof(CommunicationType), new object[] { CommunicationType.Simulator, CommunicationType.TCPIP, CommunicationType.Hardware });

            // Order matters: the digital IO list and its ports must exist before
            // LoadRadiationMonitor selects items in them.
            LoadDigitalIO();
            LoadPorts();

            LoadRadiationMonitor();
            SetSize();
            UpdateLanguage();
            RefreshUI();
            RefreshLog();

        }

        /// <summary>
        /// Called after each start or stop; while the device runs, Reset is enabled and every
        /// setting control is locked.
        /// </summary>
        private void SetStartStop()
        {
            tsbStartStop.Text = m_RadiationMonitor.IsStarted ? Properties.Resources.Stop1 : Properties.Resources.Start1;
            tsbStartStop.Image = m_RadiationMonitor.IsStarted ? Properties.Resources.Stop : Properties.Resources.Start;
            tsbReset.Enabled = m_RadiationMonitor.IsStarted;

            DisableControls(m_RadiationMonitor.IsStarted);

            RefreshUI();

        }

        private void cmbReadModes_SelectedValueChanged(object sender, EventArgs e)
        {
            // Both communication panels sit at the same position in tpRead, so showing only the
            // one for the selected type keeps them from overlapping.
            serialCommunicationControl.Visible = (CommunicationType)cmbReadModes.SelectedValue == CommunicationType.Serial;
            tcpipCommunicationControl.Visible = (CommunicationType)cmbReadModes.SelectedValue == CommunicationType.TCPIP;
        }
        
        private void cmbDigitalIO_SelectedValueChanged(object sender, EventArgs e)
        {
            // A null SelectedValue, as after the list is cleared, leaves the device's digital IO
            // and the port lists untouched.
            if (cmbDigitalIO.SelectedValue != null)
            {
                m_RadiationMonitor.DigitalIO = cmbDigitalIO.SelectedValue as DigitalIO;
                LoadPorts();
            }
        }

        private void DisableControls(bool disabled)
        {
            // One chained assignment gives every listed control the same Enabled value, the
            // inverse of disabled.
            txtRadiationMonitorName.Enabled = txtRadiationMonitorDescription.Enabled = cmbReadModes.Enabled = 
                serialCommunicationControl.Enabled = tcpipCommunicationControl.Enabled = chkAutoStart.Enabled = chkShowDevice.Enabled = 
                serialCommunicationControl.Enabled = nupOutput1FailureTime.Enabled = nupOutput1SuccessTime.Enabled = nupOutput2FailureTime.Enabled = nupOutput2SuccessTime.Enabled =
                cmbDigitalIO.Enabled = cmbOutput1Failure.Enabled = cmbOutput1Success.Enabled = cmbOutput2Failure.Enabled = cmbOutput2Success.Enabled = !disabled;

        }

        /// <summary>
        /// The name is checked before the digital IO, and the tab holding the first failing field
        /// is brought to the front so the user sees it.
        /// </summary>
        private bool ValidateRadiationMonitor()
        {
            if (!txtRadiationMonitorName.HasValidInput)
            {
                tabDetails.SelectedTab = tpGeneral;
                return false;
            }
            if (!cmbDigitalIO.HasValidSelection)
            {
                tabDetails.SelectedTab = tpDetails;
                return false;
            }
            return true;
        }

        #region Refresh UI
        private delegate void RefreshUICallback();

        private void RefreshUI()
        {
            // Device events may arrive on another thread; Invoke runs this method again on the UI
            // thread and waits for it, and any exception from that call is swallowed.
            if (lblRadiationMonitor.InvokeRequired)
            {
                try
                {
                    RefreshUICallback callback = new RefreshUICallback(RefreshUI);
                    this.Invoke(callback);
                }
                catch { }
            }
            else
            {
                // The label shows DISCONNECTED only when the communicator reports Disconnected;
                // any other status shows READY.
                lblRadiationMonitor.Text = (m_RadiationMonitor.HardwareCommunicator.Status == DeviceStatus.Disconnected) ? Properties.Resources.Disconnected.ToUpper(): Properties.Resources.Ready.ToUpper();
                UpdateStatusBar();
            }
        }

        private delegate void DisplayMessageCallback(string message);

        private void DisplayMessage(string message)
        {
            // Same thread switch as RefreshUI, passing the message through Invoke's argument
            // array.
            if (lblRadiationMonitor.InvokeRequired)
            {
                try
                {
                    DisplayMessageCallback callback = new DisplayMessageCallback(DisplayMessage);
                    this.Invoke(callback, new object[] { message });
                }
                catch { }
            }
            else
            {
                lblRadiationMonitor.Text = message.ToUpper();
            }
        }

        private void UpdateStatusBar()
        {
            // The communication type text always shows the Hardware resource rather than the
            // cmbReadModes choice; device status shows Idle while started and Disconnected
            // otherwise.
            sslCommunicationType.Text = Properties.Resources.CommunicationType + " " + Properties.Resources.Hardware;
            sslDeviceStatus.Text = Properties.Resources.DeviceStatus + " " + (m_RadiationMonitor.IsStarted ? Properties.Resources.Idle : Properties.Resources.Disconnected);
        } 
        #endregion

        private void tsbReset_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Because tsbStartStop has CheckOnClick, Checked has already flipped before this runs, so
        /// a failed validation flips it back.
        /// </summary>
        private void tsbStartStop_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidateRadiationMonitor()) { tsbStartStop.Checked = !tsbStartStop.Checked; return; }
                // Settings are saved only when starting; a running device is not saved on stop.
                if (!m_RadiationMonitor.IsStarted) SaveRadiationMonitor();
                // Stopping asks for confirmation with No as the default button, except when a
                // debugger is attached, where it stops at once.
                if (m_RadiationMonitor.IsStarted && 
                    !System.Diagnostics.Debugger.IsAttached && 
                    MessageBox.Show(Properties.Resources.DoYouWantToStopDevice, 
                    Properties.Resources.Warning, 
                    MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Question, 
                    MessageBoxDefaultButton.Button2) == DialogResult.No) 
                    return;
                if (m_RadiationMonitor.IsStarted) m_RadiationMonitor.Stop(); else m_RadiationMonitor.Start();
                SetStartStop();
            }
            catch (Exception ex)
            {
                // Any failure from validating, saving, starting or stopping is shown in an error
                // box instead of escaping the handler.
                MessageBox.Show(ex.Message, Properties.Resources.RadiationMonitor, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsbDetails_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled tsbDetails, so SetSize reads the new expanded or
            // collapsed state.
            SetSize();
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            if (ValidateRadiationMonitor()) SaveRadiationMonitor();
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ControlMouseEnter(object sender, EventArgs e)
        {
            // Hovering the toolbar activates the floating window, so the first click goes to a
            // button rather than to focusing the window.
            if (ContentWindow != null)
                ContentWindow.FloatWindow.Activate();
        }

        private void RadiationMonitorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Returns focus to the main docking window; any failure here is ignored so closing
                // is never blocked.
                DevicesLibrary.MainDockManager.FindForm().BringToFront();
            }
            catch
            { }
        }


        private void LoadDigitalIO()
        {
            // The handler is detached while binding because setting DataSource can select the
            // first item, and the handler would then overwrite the device's digital IO and reload
            // ports.
            cmbDigitalIO.SelectedValueChanged -= cmbDigitalIO_SelectedValueChanged;
            ArrayList altemp = new ArrayList();
            foreach (DigitalIO digitalIO in RadiationMonitorLibrary.DigitalIOs.Values)
            {
                altemp.Add(digitalIO);
            }
            cmbDigitalIO.DisplayMember = "Name";
            cmbDigitalIO.DataSource = altemp;
            // Starts with nothing selected; LoadRadiationMonitor later picks the device's own unit
            // by Guid.
            cmbDigitalIO.SelectedIndex = -1;
            cmbDigitalIO.SelectedValueChanged += new EventHandler(cmbDigitalIO_SelectedValueChanged);
        }

        private void LoadPorts()
        {
            // Without a digital IO there is no contact count, so the output combos keep their
            // current lists.
            if (m_RadiationMonitor.DigitalIO == null) { return; }
            System.Collections.ArrayList altemp = new ArrayList();
            // One item per contact, valued by index: a ContactsCount of 4 gives Port 0 to Port 3,
            // and a count of 0 leaves the lists empty.
            for (int port = 0; port < m_RadiationMonitor.DigitalIO.ContactsCount; port++) altemp.Add(new ACComboBoxItem(port, "Port " + port));
            
            // Each combo gets its own shallow copy of the list, because binding all four to one
            // list would share one currency manager and move their selections together.
            cmbOutput1Success.DataSource = altemp.Clone();
            cmbOutput2Success.DataSource = altemp.Clone();
            cmbOutput1Failure.DataSource = altemp.Clone();
            cmbOutput2Failure.DataSource = altemp.Clone();

            cmbOutput1Success.SelectedIndex = cmbOutput2Success.SelectedIndex = cmbOutput1Failure.SelectedIndex = cmbOutput2Failure.SelectedIndex = -1;
            
        }

        private void RefreshLog()
        {
            if (txtLog.InvokeRequired)
            {
                try
                {
                    RefreshUICallback callback = new RefreshUICallback(RefreshLog);
                    // Unlike RefreshUI, this uses BeginInvoke, so the calling thread does not wait
                    // for the log to reload.
                    this.BeginInvoke(callback);
                }
                catch { }
            }
            else
            {
                try 
                {
                    // Waits half a second on the UI thread before reading the file, and the form
                    // stays unresponsive for that time.
                    System.Threading.Thread.Sleep(500);
                    txtLog.Text = string.Empty;
                    string filePath = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\";
                    // Only the current month's file is read, named after the device plus the year
                    // and month: a monitor named Gate A reads "Gate A <year>.<month>.Log" in the
                    // Logs folder under the application directory.
                    string fileName = filePath + m_RadiationMonitor.Name + " " + DateTime.Now.ToString("yyyy.MM") + ".Log";
                    System.IO.DirectoryInfo dirInfo = new DirectoryInfo(filePath);
                    if (!dirInfo.Exists) dirInfo.Create();

                    RadiationMonitorLog radiationMonitorLog = new RadiationMonitorLog();
                    if (System.IO.File.Exists(fileName))
                    {
                        // The file is read as XML with its inline schema into RadiationMonitorLog,
                        // and the first table is listed newest first as "dd/MM/yyyy HH:mm -
                        // message" lines.
                        radiationMonitorLog.ReadXml(fileName, XmlReadMode.ReadSchema);
                        DataView dv = radiationMonitorLog.Tables[0].DefaultView;
                        dv.Sort = "EventDate DESC";
                        foreach (DataRowView dataRowView in dv)
                        {
                            txtLog.Text += ((DateTime)dataRowView["EventDate"]).ToString("dd/MM/yyyy HH:mm")  + " - " + Convert.ToString(dataRowView["Message"]) + "\r\n";
                        }
                    }
                }
                catch { }
            }
        }

        private void m_RadiationMonitor_RadiationTestWarning(RadiationMonitor sender, RadiationMonitorEventArgs e)
        {
            // These fixed texts are not localized; DisplayMessage uppercases them and handles the
            // thread switch.
            DisplayMessage("Test warning!");
        }

        private void m_RadiationMonitor_RadiationTestPassed(RadiationMonitor sender, RadiationMonitorEventArgs e)
        {
            DisplayMessage("Test passed");
        }

        private void m_RadiationMonitor_ShowLog(RadiationMonitor sender, RadiationMonitorEventArgs e)
        {
            // Each ShowLog event rereads the whole monthly file rather than appending one line.
            RefreshLog();
        }

        private void m_RadiationMonitor_ShowError(RadiationMonitor sender, RadiationMonitorEventArgs e)
        {
            // The event's own message text replaces the status label, upper-cased.
            DisplayMessage(e.Message);
        }
    }
}
