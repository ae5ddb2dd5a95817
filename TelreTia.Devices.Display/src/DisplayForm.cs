/*
 * Edits a display device in a dockable WinForms content window and keeps its readout in sync with
 * the device. On load the form fills its combo, copies the Display's settings into the controls
 * (LoadDisplay), sizes the window and subscribes to the device's TextChanged event, which updates
 * the big red readout label. Save and Start both validate, then copy the controls back into the
 * same Display object (SaveDisplay) and call its Save. While the device runs, the setting controls
 * are disabled, so the values saved at Start stay in force until Stop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TelreTia.Common.UIControls;
using TelreTia.Common.Editors;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    public partial class DisplayForm : Content, IDeviceEditor, IUICustomize
    {
        #region "Variables and definitions"
        /// <summary>
        /// The device being edited; every load, save, start/stop and refresh works on this one
        /// instance, which is passed in by the constructor.
        /// </summary>
        private Display m_Display;
        #endregion // Variables and definitions

        #region "Methods"
        
        /// <summary>
        /// Display form
        /// </summary>
        /// <param name="display"></param>
        public DisplayForm(Display display)
        {
            InitializeComponent();
            m_Display = display;
        }

        /// <summary>
        /// Exposes the edited display through the IDeviceEditor contract as its base Device type.
        /// </summary>
        public Device Device
        {
            get { return m_Display; }
        }

        public event MessageEventHandler ShowMessage;

        public void UpdateLanguage()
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
            // The caption and tab text both become the localized "Display" word plus the device
            // name; SaveDisplay and DisplayForm_Load set the same pattern.
            Text = TabText = Properties.Resources.Display + ": " + m_Display.Name;

            serialCommunicationControl.UpdateLanguage();
            tcpipCommunicationControl.UpdateLanguage();

            // Re-runs the status bar text so it also picks up the newly loaded resource strings.
            UpdateStatusBar();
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

        public void SetSize()
        {
            // The form can be hosted without a content window, so resizing is skipped then.
            if (ContentWindow != null)
            {
                ContentWindow.FloatWindow.EnableFixedSize = true;
                // By operator precedence the height is 362 when Details is checked and 142 (152 on
                // Vista) when it is not; the width is always 465.
                ContentWindow.FloatWindow.FixedWindowSize = new Size(465, tsbDetails.Checked ? 362 : 142 + (EDLibrary.IsVistaOS ? 10 : 0));
            }
        }

        /// <summary>
        /// Load display into UI
        /// </summary>
        private void LoadDisplay()
        {

            txtDisplayName.Text = m_Display.Name;
            txtDisplayDescription.Text = m_Display.Description;
            chkAutoStart.Checked = m_Display.AutoStart;
            chkShowDevice.Checked = m_Display.ShowDevice;
            txtMask.Text = m_Display.Mask;
            txtResetMask.Text = m_Display.ResetMask;

            // An existing display without a communicator gets a serial one, so the reads of
            // CommunicationType below never hit null.
            if (m_Display.HardwareCommunicator == null)
                m_Display.HardwareCommunicator = new DisplayHardwareSerialCommunicator();
            // The combo must already hold its enum items (filled in DisplayForm_Load before this
            // runs) for this selection to take effect.
            cmbReadModes.SelectedValue = (int)m_Display.HardwareCommunicator.CommunicationType;

            // Runs before the serial branch, so for a new display any values copied from the
            // communicator below land on top of these defaults.
            SetDefaultParameters();

            if (m_Display.HardwareCommunicator.CommunicationType == CommunicationType.Serial)
            {
                DisplayHardwareSerialCommunicator hardwareSerialCommunicator = (DisplayHardwareSerialCommunicator)m_Display.HardwareCommunicator;
                serialCommunicationControl.PortName = hardwareSerialCommunicator.PortName;
                serialCommunicationControl.BaudRates = hardwareSerialCommunicator.BaudRates;
                serialCommunicationControl.DataBits = hardwareSerialCommunicator.DataBits;
                serialCommunicationControl.Parity = hardwareSerialCommunicator.Parity;
                serialCommunicationControl.StopBits = hardwareSerialCommunicator.StopBits;
                serialCommunicationControl.Handshake = hardwareSerialCommunicator.Handshake;
                serialCommunicationControl.ReadTimeout = hardwareSerialCommunicator.ReadTimeout;
                serialCommunicationControl.WriteTimeout = hardwareSerialCommunicator.WriteTimeout;
                serialCommunicationControl.DTREnabled = hardwareSerialCommunicator.DTREnabled;
                serialCommunicationControl.RTSEnabled = hardwareSerialCommunicator.RTSEnabled;
            }

            // NumericUpDown throws if a value lies outside 0–255 (the designer range), so stored
            // characters must fit that range.
            nupStartChar.Value = m_Display.StartChar;
            nupStopChar.Value = m_Display.StopChar;
            nupMessageStartChar.Value = m_Display.MessageStartChar;
            nupMessageEndChar.Value = m_Display.MessageEndChar;
        }

        /// <summary>
        /// Save UI into display
        /// </summary>
        private void SaveDisplay()
        {
            m_Display.Name = txtDisplayName.Text;
            // Renames the window right away so the caption follows an edited name without
            // reopening the form.
            Text = TabText = Properties.Resources.Display + ": " + m_Display.Name;

            m_Display.Description = txtDisplayDescription.Text;
            m_Display.AutoStart = chkAutoStart.Checked;
            m_Display.ShowDevice = chkShowDevice.Checked;
            m_Display.Mask = txtMask.Text;
            m_Display.ResetMask = txtResetMask.Text;


            // Choosing Serial always replaces the communicator with a fresh instance; the control
            // values copied next then become its whole configuration.
            if ((CommunicationType)cmbReadModes.SelectedValue == CommunicationType.Serial)
                m_Display.HardwareCommunicator = new DisplayHardwareSerialCommunicator();

            if (m_Display.HardwareCommunicator.CommunicationType == CommunicationType.Serial)
            {
                DisplayHardwareSerialCommunicator hardwareSerialCommunicator = (DisplayHardwareSerialCommunicator)m_Display.HardwareCommunicator;
                hardwareSerialCommunicator.PortName = serialCommunicationControl.PortName;
                hardwareSerialCommunicator.BaudRates = serialCommunicationControl.BaudRates;
                hardwareSerialCommunicator.DataBits = serialCommunicationControl.DataBits;
                hardwareSerialCommunicator.Parity = serialCommunicationControl.Parity;
                hardwareSerialCommunicator.StopBits = serialCommunicationControl.StopBits;
                hardwareSerialCommunicator.Handshake = serialCommunicationControl.Handshake;
                hardwareSerialCommunicator.ReadTimeout = serialCommunicationControl.ReadTimeout;
                hardwareSerialCommunicator.WriteTimeout = serialCommunicationControl.WriteTimeout;
                hardwareSerialCommunicator.DTREnabled = serialCommunicationControl.DTREnabled;
                hardwareSerialCommunicator.RTSEnabled = serialCommunicationControl.RTSEnabled;
            }

            m_Display.StartChar = (int)nupStartChar.Value;
            m_Display.StopChar = (int)nupStopChar.Value;
            m_Display.MessageStartChar = (int)nupMessageStartChar.Value;
            m_Display.MessageEndChar = (int)nupMessageEndChar.Value;

            // Persists the device; nothing is written before this call.
            m_Display.Save();
        }

        /// <summary>
        /// Form loaded event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DisplayForm_Load(object sender, EventArgs e)
        {
            // An empty Guid marks a display that has never been saved: it gets the "new display"
            // caption and opens with Details expanded.
            Text = m_Display.Guid == Guid.Empty ? Properties.Resources.NewDisplay : Properties.Resources.Display + ": " + m_Display.Name;
            tsbDetails.Checked = m_Display.Guid == Guid.Empty;
            SetStartStop();
            // Fills the read-mode combo from the CommunicationType enum, passing these three
            // members as the list argument; it must precede LoadDisplay, which selects a value in
            // it.
            DevicesLibrary.LoadComboFromEnum(ref cmbReadModes, typeof(CommunicationType),
                new object[] 
                {
                    CommunicationType.FingerComm, 
                    CommunicationType.TCPIP,
                    CommunicationType.TCPIPOverSerialComm
                });

            LoadDisplay();
            SetSize();
            UpdateLanguage();
            RefreshUI();

            // The device raises TextChanged whenever its shown text changes, and RefreshUI
            // repaints the readout from it.
            m_Display.TextChanged += new EventHandler(Display_TextChanged);
        }

        private void Display_TextChanged(object sender, EventArgs e)
        {
            RefreshUI();
        }

        /// <summary>
        /// Brings the toolbar and editors in line with IsStarted: Stop text and icon and an enabled
        /// Reset while running, Start and editable fields otherwise.
        /// </summary>
        private void SetStartStop()
        {
            tsbStartStop.Text = m_Display.IsStarted ? Properties.Resources.Stop1 : Properties.Resources.Start1;
            tsbStartStop.Image = m_Display.IsStarted ? Properties.Resources.Stop : Properties.Resources.Start;
            tsbReset.Enabled = m_Display.IsStarted;
            DisableControls(m_Display.IsStarted);
            RefreshUI();
        }

        private void cmbReadModes_SelectedValueChanged(object sender, EventArgs e)
        {
            // Shows the panel that matches the chosen communication type; any other type hides
            // both panels.
            serialCommunicationControl.Visible = (CommunicationType)cmbReadModes.SelectedValue == CommunicationType.Serial;
            tcpipCommunicationControl.Visible = (CommunicationType)cmbReadModes.SelectedValue == CommunicationType.TCPIP;
        }

        private void DisableControls(bool disabled)
        {
            // One chained assignment sets every editor's Enabled to the same value, so a new
            // setting control must be added to this chain to be locked while running.
            txtDisplayName.Enabled =
            txtDisplayDescription.Enabled =
            cmbReadModes.Enabled =
            serialCommunicationControl.Enabled =
            tcpipCommunicationControl.Enabled =
            chkAutoStart.Enabled =
            chkShowDevice.Enabled =
            serialCommunicationControl.Enabled =
            nupMessageEndChar.Enabled =
            nupMessageStartChar.Enabled =
            nupStartChar.Enabled =
            nupStopChar.Enabled =
            txtMask.Enabled =
            txtResetMask.Enabled = !disabled;
        }

        private bool ValidateDisplay()
        {
            // Only the required name is checked; on failure the General tab is brought forward so
            // the highlighted field is visible.
            if (!txtDisplayName.HasValidInput)
            {
                tabDetails.SelectedTab = tpGeneral;
                return false;
            }
            return true;
        }

        private delegate void RefreshUICallback();

        private void RefreshUI()
        {
            // When called off the UI thread, the call re-enters itself through Invoke on the
            // form's thread; exceptions from Invoke, such as when the form is being closed, are
            // swallowed.
            if (lblDisplayDisplay1.InvokeRequired)
            {
                try
                {
                    RefreshUICallback d = new RefreshUICallback(RefreshUI);
                    Invoke(d);
                }
                catch { }
            }
            else
            {
                // A disconnected communicator shows the localized "Disconnected"; otherwise the
                // device text is shown with non-breaking spaces (U+00A0) turned into ordinary
                // spaces.
                lblDisplayDisplay1.Text = (m_Display.HardwareCommunicator.Status == DeviceStatus.Disconnected)
                    ? Properties.Resources.Disconnected
                    : m_Display.CurrentText.Replace('\u00A0', ' ');
                UpdateStatusBar();
            }
        }

        private void UpdateStatusBar()
        {
            sslCommunicationType.Text = Properties.Resources.CommunicationType + " " + Properties.Resources.Hardware;
            // The status word comes from IsStarted (Idle or Disconnected), not from the
            // communicator's own status used by the readout.
            sslDeviceStatus.Text = Properties.Resources.DeviceStatus + " " + (m_Display.IsStarted ? Properties.Resources.Idle : Properties.Resources.Disconnected);
        }

        private void tsbReset_Click(object sender, EventArgs e)
        {
        }

        private void tsbStartStop_Click(object sender, EventArgs e)
        {
            try
            {
                // CheckOnClick has already toggled the button before Click fires, so a failed
                // validation toggles it back to match the real state.
                if (!ValidateDisplay())
                {
                    tsbStartStop.Checked = !tsbStartStop.Checked;
                    return;
                }

                // Settings are saved only when starting, so the device runs with what the form
                // shows; while running the editors are locked.
                if (!m_Display.IsStarted)
                    SaveDisplay();

                if (m_Display.IsStarted && 
                    !System.Diagnostics.Debugger.IsAttached && // ako korisnik koristi debug mode ne radimo ovaj upit..
                    MessageBox.Show(Properties.Resources.DoYouWantToStopDevice, Properties.Resources.Warning,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return;

                // Any exception from Stop or Start jumps to the message box, leaving SetStartStop
                // unrun and the toolbar unchanged.
                if (m_Display.IsStarted)
                    m_Display.Stop();
                else
                    m_Display.Start();

                SetStartStop();
            }
            catch (Exception saae)
            {
                MessageBox.Show(saae.Message, Properties.Resources.Display, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsbDetails_Click(object sender, EventArgs e)
        {
            SetSize();
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            if (ValidateDisplay())
                SaveDisplay();
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ControlMouseEnter(object sender, EventArgs e)
        {
            // Hovering over the toolbar activates the floating host window.
            if (ContentWindow != null)
                ContentWindow.FloatWindow.Activate();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // Sends the test text straight to the device, with no validation or check that it is
            // started.
            m_Display.WriteText(txtSend.Text);
        }

        private void DisplayForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Brings the main docking form to the front as this window closes; any failure to
                // find it is ignored.
                DevicesLibrary.MainDockManager.FindForm().BringToFront();
            }
            catch { }
        }

        private void SetDefaultParameters()
        {
            // Only a never-saved display (empty Guid) gets defaults; saved displays keep what
            // LoadDisplay copies in.
            if (m_Display.Guid != Guid.Empty)
                return;

            // Replaces the designer's starting values (300 baud, 5 data bits, no stop bits) with
            // 9600 baud, 8 data bits, no parity and one stop bit.
            serialCommunicationControl.BaudRates = BaudRates.Br9600;
            serialCommunicationControl.DataBits = DataBits.Db8;
            serialCommunicationControl.Parity = System.IO.Ports.Parity.None;
            serialCommunicationControl.StopBits = System.IO.Ports.StopBits.One;
        }
        #endregion // Methods

    }
}
