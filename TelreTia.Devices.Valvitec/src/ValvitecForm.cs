/*
 * Edits and monitors one Valvitec device, passed to the constructor and held for the life of the
 * form. The constructor subscribes to five device events, and their handlers may run on another
 * thread, so each one re-enters itself on the UI thread through Invoke before it touches the
 * display labels or the status bar. Load fills the communication-type combo, copies the device
 * settings into the controls, and then sets the start/stop state, size, language and display, in
 * that order. Start/Stop validates the name, saves the settings only while the device is stopped,
 * and then toggles the device. Closing the form removes the event subscriptions.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using TelreTia.Devices.Properties;

using TelreTia.Common.UIControls;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using TelreTia.Devices.Common;
using System.Diagnostics;

namespace TelreTia.Devices
{
    public partial class ValvitecForm : Content, IDeviceEditor, IUICustomize
    {
        NumberFormatInfo nfi = Thread.CurrentThread.CurrentCulture.NumberFormat;

        /// <summary>
        /// The device being edited; set once in the constructor and read or written by nearly every
        /// method below.
        /// </summary>
        private Valvitec m_Valvitec;

        public ValvitecForm(Valvitec valvitec)
        {
            // InitializeComponent runs before the subscriptions, so an event raised by the device
            // always finds the labels already created.
            InitializeComponent();

            m_Valvitec = valvitec;
            m_Valvitec.DeviceEvent += new DeviceEventHandler(Valvitec_DeviceEvent);
            m_Valvitec.ShowMessage += new ValvitecEventHandler(Valvitec_ShowMessage);
            m_Valvitec.DataReceived  +=new ValvitecEventHandler(Valvitec_DataReceived);
            m_Valvitec.DataSent += new ValvitecEventHandler(Valvitec_DataSent); ;
            m_Valvitec.ProgramConpleted +=new ValvitecEventHandler(Valvitec_ProgramConpleted);
        }

        //destructor
        ~ValvitecForm()
        {
            // Removes the same five handlers that OnFormClosed removes, through the shared helper.
            DetachDeviceEvents();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            DetachDeviceEvents();
        }

        /// <summary>
        /// A new delegate built from the same instance method compares equal to the one added in
        /// the constructor, so each -= removes that earlier subscription.
        /// </summary>
        private void DetachDeviceEvents()
        {
            m_Valvitec.DeviceEvent -= new DeviceEventHandler(Valvitec_DeviceEvent);
            m_Valvitec.ShowMessage -= new ValvitecEventHandler(Valvitec_ShowMessage);
            m_Valvitec.DataReceived -= new ValvitecEventHandler(Valvitec_DataReceived);
            m_Valvitec.DataSent -= new ValvitecEventHandler(Valvitec_DataSent); ;
            m_Valvitec.ProgramConpleted -= new ValvitecEventHandler(Valvitec_ProgramConpleted);
        }

        
        /// <summary>
        /// Parameterless delegate used to marshal both RefreshUI and SetStartStop onto the UI
        /// thread.
        /// </summary>
        private delegate void RefreshUICallback();

       
        /// <summary>
        /// Off the UI thread it re-invokes itself synchronously through Invoke, and any exception
        /// thrown by Invoke or by the marshalled call is discarded. On the UI thread it syncs the
        /// display, the two buttons and the status bar from the device.
        /// </summary>
        private void RefreshUI()
        {
            if (lblValvitecDisplay.InvokeRequired)
            {
                try
                {
                    RefreshUICallback d = new RefreshUICallback(RefreshUI);
                    this.Invoke(d);
                }
                catch
                { }
            }
            else
            {
                // Example: a stopped device shows Resources.Disconnected, and a started device
                // whose Message is "open" shows "OPEN".
                if (m_Valvitec.IsStarted == false)
                    this.lblValvitecDisplay.Text = Resources.Disconnected;
                else
                    this.lblValvitecDisplay.Text = m_Valvitec.Message.ToUpper();
                tsbStartStop.Checked = m_Valvitec.IsStarted;
                // Save is enabled only while the device is stopped, which matches
                // tsbStartStop_Click saving only before a start.
                tsbSave.Enabled = !m_Valvitec.IsStarted;

                UpdateStatusBar();

            }

        }


        /// <summary>
        /// The ternary binds looser than the addition, so the Vista offset applies only to the
        /// collapsed height. Details checked gives 465x362, and unchecked gives 465x152 on Vista or
        /// 465x142 elsewhere. Without a ContentWindow, neither the size nor the tab visibility
        /// changes.
        /// </summary>
        public void SetSize()
        {           
            if (ContentWindow != null)
            {
                ContentWindow.FloatWindow.EnableFixedSize = true;

                ContentWindow.FloatWindow.FixedWindowSize =
                new Size(465, tsbDetails.Checked ? 362 : 142 + (EDLibrary.IsVistaOS ? 10 : 0));
                tabDetails.Visible = tsbDetails.Checked;
            }
            else
            {
            }

        }

        /// <summary>
        /// The argument is the device's running state. The modem fields also require the device's
        /// stored UseModem, so they stay disabled when UseModem is false, even for a stopped
        /// device. User name and password depend only on the running state.
        /// </summary>
        private void DisableControls(bool disabled)
        {          
            chkAutoStart.Enabled = chkShowDevice.Enabled = !disabled;
            nupRetries.Enabled = !disabled;
            txtPassword.Enabled =  !disabled;
            txtUserName.Enabled = !disabled;

            chkUseModem.Enabled = !disabled;

            tcpipCommunicationControl.Enabled = !disabled;
            serialCommunicationControl.Enabled = !disabled;
            cmbReadModes.Enabled = !disabled;

            txtValvitecDescription.Enabled = !disabled;
            txtValvitecName.Enabled = !disabled;

            txtPhoneNumber.Enabled = !disabled && m_Valvitec.UseModem;
            txtInitializeString.Enabled = !disabled && m_Valvitec.UseModem;
            txtDial.Enabled =
            txtHangUp.Enabled = !disabled && m_Valvitec.UseModem;
        }

        /// <summary>
        /// Copies every device setting into the controls; SaveValvitec writes them back in the same
        /// grouping.
        /// </summary>
        private void LoadValvitec()
        {
            txtValvitecName.Text = m_Valvitec.Name;
            txtValvitecDescription.Text = m_Valvitec.Description;

            chkAutoStart.Checked = m_Valvitec.AutoStart;
            chkShowDevice.Checked = m_Valvitec.ShowDevice;

            // A device with no communicator is given a new serial one here, so the device object
            // changes before any save. This also guarantees that the later calls to
            // UpdateStatusBar and SaveValvitec find a communicator.
            if (m_Valvitec.HardwareCommunicator == null)
                m_Valvitec.HardwareCommunicator = new ValvitecHardwareSerialCommunicator();

            // Setting SelectedValue raises cmbReadModes_SelectedValueChanged, which shows the
            // communication control that matches the type.
            cmbReadModes.SelectedValue = (int)m_Valvitec.HardwareCommunicator.CommunicationType;

            if (m_Valvitec.HardwareCommunicator.CommunicationType == CommunicationType.Serial)
            {
                // This cast requires that a communicator reporting Serial is a
                // ValvitecHardwareSerialCommunicator; any other class throws InvalidCastException.
                ValvitecHardwareSerialCommunicator serial = (ValvitecHardwareSerialCommunicator)
                    m_Valvitec.HardwareCommunicator;
                this.serialCommunicationControl.PortName = serial.PortName;
                this.serialCommunicationControl.BaudRates = serial.BaudRates;
                this.serialCommunicationControl.DataBits = serial.DataBits;
                this.serialCommunicationControl.Parity = serial.Parity;
                this.serialCommunicationControl.StopBits = serial.StopBits;
                this.serialCommunicationControl.Handshake = serial.Handshake;
                this.serialCommunicationControl.ReadTimeout = serial.ReadTimeout;
                this.serialCommunicationControl.WriteTimeout = serial.WriteTimeout;
                this.serialCommunicationControl.DTREnabled = serial.DTREnabled;
                this.serialCommunicationControl.RTSEnabled = serial.RTSEnabled;
            }
            else if (m_Valvitec.HardwareCommunicator.CommunicationType == CommunicationType.TCPIP)
            {
            }

            chkUseModem.Checked = m_Valvitec.UseModem;
            txtPhoneNumber.Text = m_Valvitec.PhoneNumber;
            txtInitializeString.Text = m_Valvitec.ModemInitCommand;
            txtDial.Text = m_Valvitec.ModemDialCommand ;
            txtHangUp.Text = m_Valvitec.ModemHangupCommand;

            txtUserName.Text = m_Valvitec.UserName;
            txtPassword.Text = m_Valvitec.Password;
            

            // NumericUpDown throws ArgumentOutOfRangeException when Value lies outside the
            // designer range of 1 to 10, so a stored Retries of 0 or 11 fails here.
            nupRetries.Value = m_Valvitec.Retries;
           
        }

        /// <summary>
        /// Writes the controls back into the device and then persists it with Save. The caption is
        /// updated from the new name first, so it changes even if Save throws.
        /// </summary>
        private void SaveValvitec()
        {
            m_Valvitec.Name = txtValvitecName.Text;
            this.Text = this.TabText = "Valvitec: " + m_Valvitec.Name;

            m_Valvitec.Description = txtValvitecDescription.Text;

            m_Valvitec.AutoStart = chkAutoStart.Checked;
            m_Valvitec.ShowDevice = chkShowDevice.Checked;

            // The branch follows the communicator's own type, not the value currently selected in
            // the combo.
            if (m_Valvitec.HardwareCommunicator.CommunicationType == CommunicationType.Serial)
            {
                ValvitecHardwareSerialCommunicator serial = (ValvitecHardwareSerialCommunicator)
                    m_Valvitec.HardwareCommunicator;
                serial.PortName  = this.serialCommunicationControl.PortName;
                serial.BaudRates = this.serialCommunicationControl.BaudRates;
                serial.DataBits = this.serialCommunicationControl.DataBits;
                serial.Parity = this.serialCommunicationControl.Parity;
                serial.StopBits = this.serialCommunicationControl.StopBits;
                serial.Handshake = this.serialCommunicationControl.Handshake;
                serial.ReadTimeout = this.serialCommunicationControl.ReadTimeout;
                serial.WriteTimeout = this.serialCommunicationControl.WriteTimeout;
                serial.DTREnabled = this.serialCommunicationControl.DTREnabled;
                serial.RTSEnabled = this.serialCommunicationControl.RTSEnabled ;
            }
            else if (m_Valvitec.HardwareCommunicator.CommunicationType == CommunicationType.TCPIP)
            {
            }

            m_Valvitec.UseModem = chkUseModem.Checked  ;
            m_Valvitec.PhoneNumber =  txtPhoneNumber.Text;
            m_Valvitec.ModemInitCommand  =  txtInitializeString.Text;
            m_Valvitec.ModemDialCommand  = txtDial.Text;
            m_Valvitec.ModemHangupCommand  = txtHangUp.Text;

            m_Valvitec.UserName  = txtUserName.Text;
            m_Valvitec.Password  = txtPassword.Text;

            // The control's range of 1 to 10 keeps this decimal-to-int cast exact.
            m_Valvitec.Retries = (int)nupRetries.Value;

            m_Valvitec.Save();

        }

        /// <summary>
        /// Only the name field is checked. On failure the General tab is brought forward so the
        /// invalid field is in view.
        /// </summary>
        private bool ValidateValvitec()
        {
            if (!txtValvitecName.HasValidInput)
            {
                tabDetails.SelectedTab = tpGeneral;
                return false;
            }
         

            return true;
        }

        /// <summary>
        /// Each resource lookup uses an enum member name as its key. If no resource has that key,
        /// GetString returns null and the label shows only the prefix and a space. The Valvitec
        /// status shows "-" whenever the device is stopped.
        /// </summary>
        private void UpdateStatusBar()
        {
            sslCommunicationType.Text = Resources.CommunicationType +
                " " + m_Valvitec.HardwareCommunicator.CommunicationType.ToString();
            sslDeviceStatus.Text = Resources.DeviceStatus + " " +
                Resources.ResourceManager.GetString( m_Valvitec.HardwareCommunicator.Status.ToString());

            sslValvitecStatus.Text = Resources.ValvitecStatus + " " +
                ( m_Valvitec.IsStarted ? Resources.ResourceManager.GetString(m_Valvitec.ValvitecStatus.ToString()) : "-");
           

        }

        /// <summary>
        /// The event arguments are ignored; any device event re-derives the whole start/stop state
        /// on the UI thread.
        /// </summary>
        private void Valvitec_DeviceEvent(Device sender, DeviceEventArgs e)
        {
            if (lblValvitecDisplay.InvokeRequired)
            {
                try
                {
                    this.Invoke(new RefreshUICallback(SetStartStop));
                }
                catch
                { }
            }
            else
                SetStartStop();
        }

        private void Valvitec_ShowMessage(Valvitec sender, ValvitecEventArgs e)
        {
            DisplayMessage(e.Message);             
        }

        private void Valvitec_DataReceived(Valvitec sender, ValvitecEventArgs e)
        {
            DisplayReceived(e.Message);
        }

        private void Valvitec_DataSent(Valvitec sender, ValvitecEventArgs e)
        {
            DisplaySent(e.Message);
        }

        /// <summary>
        /// Completion of a program triggers a full RefreshUI, which replaces the main display with
        /// the device's current Message.
        /// </summary>
        private void Valvitec_ProgramConpleted(Valvitec sender, ValvitecEventArgs e)
        {
            RefreshUI();
        }

 
        /// <summary>
        /// One-string delegate shared by DisplayReceived, DisplaySent and DisplayMessage for
        /// marshalling.
        /// </summary>
        private  delegate void DisplayMessageCallback(string message);

        private void DisplayReceived(string message)
        {
            // All three display labels belong to this form's thread, so checking lblValvitecDisplay
            // is enough for the Send and Receive labels too.
            if (lblValvitecDisplay.InvokeRequired)
            {
                try
                {
                    DisplayMessageCallback d = new DisplayMessageCallback(DisplayReceived);
                    this.Invoke(d, new object[] { message });
                }
                catch
                { }
            }
            else
               this.lblValvitecDisplayReceive.Text = Resources.Receive  + ": "  + message;
        }

        private void DisplaySent(string message)
        {
            if (lblValvitecDisplay.InvokeRequired)
            {
                try
                {
                    DisplayMessageCallback d = new DisplayMessageCallback(DisplaySent);
                    this.Invoke(d, new object[] { message });
                }
                catch
                { }
            }
            else
                this.lblValvitecDisplaySend.Text = Resources.Send + ": " + message;
        }

        /// <summary>
        /// On the UI thread it sets the main display, repaints the form at once with Refresh rather
        /// than waiting for the next paint, and updates the status bar.
        /// </summary>
        private  void DisplayMessage(string message)
        {
            if (lblValvitecDisplay.InvokeRequired)
            {
                try
                {
                    DisplayMessageCallback d = new DisplayMessageCallback(DisplayMessage);
                    this.Invoke(d, new object[] { message });
                }
                catch
                { }
            }
            else
            {
                lblValvitecDisplay.Text = message;
                this.Refresh();
                UpdateStatusBar();
            }
        }


        private void tsbClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tsbDetails_Click(object sender, EventArgs e)
        {
            
            // tsbDetails has CheckOnClick set, so Checked is already toggled when Click runs, and
            // SetSize reads the new state.
            SetSize();
        }

        private void ValvitecForm_Load(object sender, EventArgs e)
        {
            // An all-default Guid marks a device that has not been saved yet. Such a device also
            // opens with the details panel expanded.
            this.Text = m_Valvitec.Guid == new Guid() ? 
                Resources.NewValvitec :
                "Valvitec: " + m_Valvitec.Name;

            this.tsbDetails.Checked = m_Valvitec.Guid == new Guid();

            //Load combobox align
            DevicesLibrary.LoadComboFromEnum(ref cmbReadModes,
            typeof(CommunicationType), new object[] {CommunicationType.Simulator,
            CommunicationType.TCPIP,CommunicationType.USB});
            
            // The combo must be filled before LoadValvitec sets SelectedValue. LoadValvitec must
            // also run before SetStartStop, because SetStartStop reaches UpdateStatusBar through
            // RefreshUI and that needs HardwareCommunicator.
            LoadValvitec();
            // Setting chkUseModem in LoadValvitec enables the modem fields from the checkbox alone.
            // DisableControls then applies the running state on top of that.
            SetStartStop();

            // Runs after tsbDetails.Checked is set above, so a new device opens at the expanded
            // height.
            SetSize();

            // UpdateLanguage sets Text and TabText again from the device name, so the caption
            // chosen at the top of this method is replaced.
            UpdateLanguage();
            RefreshUI();
            
        }

        private void tsbStartStop_Click(object sender, EventArgs e)
        {
            try
            {
                //Validate first
                if (ValidateValvitec() == false)
                {
                    // CheckOnClick has already flipped the button, so a failed validation flips it
                    // back and the device stays in its current state.
                    tsbStartStop.Checked = !tsbStartStop.Checked;
                    return;
                }

                // Saving happens only on the way to a start, so the running device uses the
                // settings shown in the form.
                if (m_Valvitec.IsStarted == false)
                    SaveValvitec();
                // The confirmation appears only when stopping, and only when no debugger is
                // attached. Under a debugger the device stops without a prompt.
                if (m_Valvitec.IsStarted && !Debugger.IsAttached)
                    if (MessageBox.Show(Resources.DoYouWantToStopDevice, Resources.Warning,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        return;

                if (m_Valvitec.IsStarted)
                    m_Valvitec.Stop();
                else
                    m_Valvitec.Start();

                SetStartStop();


            }
            catch(System.Exception  ex)
            {
                // Exceptions from saving, starting or stopping are shown in a message box, and
                // SetStartStop is then skipped.
                System.Windows.Forms.MessageBox.Show(ex.Message,
                    Resources.Valvitec, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Derives the button text and image, the Reset availability, the display text and the
        /// enabled state of the controls from IsStarted.
        /// </summary>
        private void SetStartStop()
        {

            tsbStartStop.Text = m_Valvitec.IsStarted ?
                Resources.Stop1 : Resources.Start1;
            tsbStartStop.Image = m_Valvitec.IsStarted ? Resources.Stop : Resources.Start;

            // Reset is usable only while the device runs, because tsbReset_Click stops it first.
            tsbReset.Enabled = m_Valvitec.IsStarted;

            lblValvitecDisplay.Text = m_Valvitec.IsStarted ? string.Empty : Resources.Disconnected.ToUpper();

            DisableControls(m_Valvitec.IsStarted);

            // RefreshUI writes lblValvitecDisplay again, so its text is what remains on screen.
            RefreshUI();
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            // Because Save is disabled while the device runs, this path saves only a stopped
            // device.
            if (ValidateValvitec())
                SaveValvitec();

        }


        public Device Device
        {
            get { return m_Valvitec; }
        }

        public event MessageEventHandler ShowMessage;

        private void ControlMouseEnter(object sender, EventArgs e)
        {
            // The designer wires this handler to tsMenu.MouseEnter, so hovering over the toolbar
            // activates the floating window that hosts this form.
            if (ContentWindow != null)
                ContentWindow.FloatWindow.Activate();
        }

        /// <summary>
        /// Restarts the device, blocking the UI thread for 100 ms between Stop and Start, and then
        /// records a success-audit entry in the database log.
        /// </summary>
        private void tsbReset_Click(object sender, EventArgs e)
        {
            m_Valvitec.Stop();
            Thread.Sleep(100);
            m_Valvitec.Start();
            RefreshUI();
            ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit,
                this.Name, "Valvitec reseted", string.Empty, null, null, string.Empty);

        }

        private void tsMenu_MouseEnter(object sender, EventArgs e)
        {
            if (ContentWindow != null)
                ContentWindow.FloatWindow.Activate();
        }

        #region IUICustomize Members

       

        /// <summary>
        /// Reapplies every localized caption. The Send and Receive labels go back to their bare
        /// prefixes, which clears the last data shown. UpdateStatusBar needs HardwareCommunicator,
        /// so in Load this runs after LoadValvitec.
        /// </summary>
        public void UpdateLanguage()
        {
            this.Text = this.TabText = "Valvitec: " + m_Valvitec.Name;

            tpGeneral.Text = Resources.General;

            tsbReset.Text = Resources.Reset1;
            tsbDetails.Text = Resources.Details;
            tsbSave.Text = Resources.Save1;
            tsbClose.Text = Resources.Close1;

            label2.Text = Resources.Name;
            label3.Text = Resources.Description;
            tpGeneral.Text = Resources.General;
            tpRead.Text = Resources.HardwareSetup;
            tpDetails.Text = Resources.Details;
            tpLog.Text = Resources.DeviceLog;
            
            label4.Text = Resources.CommType;

            chkUseModem.Text = Resources.ConnectUsingAModem;

            lblPhoneNumber.Text = Resources.PhoneNumber;
            lblInitializeString.Text = Resources.InitializeModem;
            lblDial.Text = Resources.DialNumber;
            lblHangUp.Text = Resources.HangUp;

            lblUserName.Text = Resources.UserName;
            lblPassword.Text = Resources.Password;
            lblRetries.Text = Resources.Retries;

            lblValvitecDisplaySend.Text = Resources.Send + ": ";
            lblValvitecDisplayReceive.Text = Resources.Receive + ": ";

            this.chkAutoStart.Text = Resources.AutoStart;
            this.chkShowDevice.Text = Resources.ShowDevice ;

            UpdateStatusBar();

            //devices custom controls
            serialCommunicationControl.UpdateLanguage();
            tcpipCommunicationControl.UpdateLanguage();
        }

        /// <summary>
        /// UpdateMU, UpdatePrices and UpdateSecurity complete IUICustomize and do nothing for this
        /// form.
        /// </summary>
        public void UpdateMU()
        {
           
        }

        public void UpdatePrices()
        {
            
        }

        public void UpdateSecurity()
        {
           
        }
         #endregion

        /// <summary>
        /// Both communication controls share one location, so at most one of them is visible.
        /// Serial shows the serial control, TCPIP shows the TCP/IP control, and any other type
        /// hides both.
        /// </summary>
        private void cmbReadModes_SelectedValueChanged(object sender, EventArgs e)
        {
            serialCommunicationControl.Visible =
                (CommunicationType)cmbReadModes.SelectedValue == CommunicationType.Serial;

            tcpipCommunicationControl.Visible = (CommunicationType)cmbReadModes.SelectedValue == CommunicationType.TCPIP;
        }

        private void chkUseModem_CheckedChanged(object sender, EventArgs e)
        {
            // Required is toggled only for the phone number. DisableControls disables this
            // checkbox while the device runs, so a user can change it only while the device is
            // stopped.
            txtPhoneNumber.Enabled =
            txtPhoneNumber.Required =
            txtInitializeString.Enabled =
            txtDial.Enabled = txtHangUp.Enabled = chkUseModem.Checked;
        }

        private void ValvitecForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            
            // Brings the main form to the front on close, and any exception is discarded so that
            // closing is never blocked here.
            try
            {
                Form mainForm = DevicesLibrary.MainDockManager.FindForm();

                mainForm.BringToFront();
            }
            catch
            { }
                

        }

        
    }
}
