/*
 * Edits and monitors one DigitalIO device in a dockable window. LoadDigitalIO copies the device's
 * settings into the editors, SaveDigitalIO copies them back and saves, and the Start/Stop button
 * saves first, then starts or stops the device. While the device runs, rows of lamp picture boxes
 * (eight per card) show outputs and inputs: BuildContactsUI clones them from the picPort0 and
 * picPortIN0 templates, and RefreshUI paints them from the device's last port values. Clicking an
 * output lamp toggles that output, while clicking an input lamp pulses the output with the same
 * number. RefreshUI may be called from any thread because it reposts itself to the UI thread, and
 * the form attaches its device event handlers on Load and detaches them on closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Devices.Common;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors;
using TelreTia.Devices.Properties;
using System.Threading;
using System.Collections;

namespace TelreTia.Devices
{
    public partial class DigitalIOForm : Content, IDeviceEditor, IUICustomize
    {
        /// <summary>
        /// Signature used to repost RefreshUI onto the UI thread through BeginInvoke.
        /// </summary>
        private delegate void RefreshUICallback();
        
        /// <summary>
        /// Device being edited. Every load, save, start, stop and refresh reads or writes it, and
        /// the Device property hands it back.
        /// </summary>
        private DigitalIO m_DigitalIO;

        public DigitalIOForm(DigitalIO digitalIO)
        {
            InitializeComponent();
            m_DigitalIO = digitalIO;
            // Captured after InitializeComponent because BuildContactsUI resizes and moves
            // picPort0 and picPortIN0 in place. Each rebuild restarts from these values, for
            // example 32x32 at (386,16) for outputs and (676,16) for inputs.
            m_DefaultContactSize = picPort0.Size;
            m_DefaultContactLocation = picPort0.Location;
            m_DefaultContactINLocation = picPortIN0.Location;
        }
        /// <summary>
        /// Forsiraj osvezavanje komponenti forme u odnosu na trenutno stanje DigitalIO komponente.
        /// </summary>
        private void RefreshUI()
        {
            try
            {
                // PortsChanged may be raised off the UI thread. In that case the call is queued
                // with BeginInvoke and this invocation returns at once, so the refresh happens
                // later. A failure to queue is ignored.
                if (lblDigitalIODisplay1.InvokeRequired)
                {
                    try
                    {
                        RefreshUICallback refreshUICallback = new RefreshUICallback(RefreshUI);
                        this.BeginInvoke(refreshUICallback);
                    }
                    catch
                    {
                    }
                    return;
                }

                // Omoguci/onemoguci sve ports-ove u zavisnosti od toga da li je DigitalIO komponenta pustena/zaustavljena.
                if (picPort0.Parent != null)
                {
                    // Every tagged control in the lamp area is shown only while the device runs.
                    // That covers the lamps, lblCard0 and the generated card labels tagged "lbl".
                    // Untagged controls such as the display label and the tab control are left
                    // alone.
                    foreach (Control item in picPort0.Parent.Controls)
                    {
                        if (item.Tag != null)
                            item.Visible = m_DigitalIO.IsStarted;
                    }
                }

                try
                {
                    // A device address from 2 to 7 limits the visible lamps: each IN or OUT lamp
                    // whose tag ends in a digit not below the address is hidden. For address "4",
                    // OUT4 to OUT7 and IN4 to IN7 disappear while OUT0 to OUT3 stay. A non-numeric
                    // address throws in Convert, and the catch leaves the visibility set above.
                    Int32 minContact = Convert.ToInt32(m_DigitalIO.DeviceAddress);
                    if (minContact > 1 & minContact < 8)
                    {
                        foreach (Control item in picPort0.Parent.Controls)
                        {
                            if (item.Tag != null) 
                                if((item.Tag.ToString().StartsWith("IN") | item.Tag.ToString().StartsWith("OUT")) && !(Convert.ToInt32(item.Tag.ToString().Substring(item.Tag.ToString().Length - 1, 1)) < minContact))
                                    item.Visible = false;
                        }
                    }
                }
                catch (Exception)
                {
                }

                // The button's Checked state follows the device rather than the last click, and
                // Save is disabled while the device runs.
                tsbStartStop.Checked = m_DigitalIO.IsStarted;
                tsbSave.Enabled = !m_DigitalIO.IsStarted;

                // Osvezi status ports-ova u zavisnosti od DigitalIO.LastValueIn i DigitalIO.LastValueOut.
                Boolean[] portsOut = m_DigitalIO.LastValueOut == null ? m_DigitalIO.GetOutput() : m_DigitalIO.LastValueOut;
                // Cached last values are used when present. Only when the device has none yet is
                // the hardware queried through GetOutput or GetInput.
                Boolean[] portsIn = m_DigitalIO.LastValueIn == null ? m_DigitalIO.GetInput() : m_DigitalIO.LastValueIn;

                if (m_DigitalIO.IsStarted && picPort0.Parent != null)
                {
                    foreach (Control item in picPort0.Parent.Controls)
                    {
                        if (item is PictureBox && item.Tag != null)
                        {
                            // The lamp index is the number after the OUT or IN prefix, so tag
                            // "OUT12" reads portsOut[12]. Lit outputs show LightOn and lit inputs
                            // LightOnRed. An index beyond the array throws, and the outer catch
                            // ends the refresh before the status bar is updated.
                            if (item.Tag.ToString().StartsWith("OUT"))
                            {
                                (item as PictureBox).Image
                                    = portsOut[Convert.ToInt32(item.Tag.ToString().Replace("OUT", String.Empty))]
                                    ? Resources.LightOn : Resources.LightOff;
                            }
                            else
                            {
                                (item as PictureBox).Image
                                    = portsIn[Convert.ToInt32(item.Tag.ToString().Replace("IN", String.Empty))]
                                    ? Resources.LightOnRed : Resources.LightOff;
                            }
                        }
                    }
                }
                UpdateStatusBar();
            }
            catch (Exception)
            {
            }
        }
        public void SetSize()
        {
            if (ContentWindow != null)
            {
                ContentWindow.FloatWindow.EnableFixedSize = true;
                // Width is 725 when the form is wider than 600 and 465 otherwise. The Vista term
                // binds only to the collapsed height, so details shown gives 368, and hidden gives
                // 142, or 152 on Vista. Without a ContentWindow nothing changes, not even tab
                // visibility.
                ContentWindow.FloatWindow.FixedWindowSize = new Size(this.Width > 600 ? 725 : 465, tsbDetails.Checked ? 368 : 142 + (EDLibrary.IsVistaOS ? 10 : 0));
                tabDetails.Visible = tsbDetails.Checked;
            }
        }

        private void DisableControls(Boolean disabled)
        {
            // One chained assignment gives every settings editor the inverse of disabled.
            // SetStartStop passes IsStarted, so editing is locked while the device runs.
            txtDigitalIOName.Enabled = txtDigitalIODescription.Enabled = nupContacts.Enabled = cmbClasses.Enabled = cmbReadModes.Enabled = serialCommunicationControl.Enabled = tcpipCommunicationControl.Enabled = nupCardNumber.Enabled = txtAddress.Enabled = chkAutoStart.Enabled = chkShowDevice.Enabled = !disabled; 
        }
        private void LoadDigitalIO()
        {
            txtDigitalIOName.Text = m_DigitalIO.Name;
            txtDigitalIODescription.Text = m_DigitalIO.Description;
            // NumericUpDown rejects out-of-range values with ArgumentOutOfRangeException: the card
            // number must be 0 to 8 and the contact count 8 to 32.
            nupCardNumber.Value = m_DigitalIO.CardNumber;
            nupContacts.Value = m_DigitalIO.ContactsCount;
            chkAutoStart.Checked = m_DigitalIO.AutoStart;
            chkShowDevice.Checked = m_DigitalIO.ShowDevice;
            txtAddress.Text = m_DigitalIO.DeviceAddress;
            // The enum value is used directly as the combo index, so the class items must stay in
            // DIOClasses order.
            cmbClasses.SelectedIndex = Convert.ToInt32(m_DigitalIO.DIOClass);
            // Setting the read mode fires cmbReadModes_SelectedValueChanged, which shows the
            // matching connection panel. Its SetDefaultParameters call returns early for a saved
            // device, so loaded values are not overwritten by defaults.
            cmbReadModes.SelectedValue = (Int32)m_DigitalIO.HardwareCommunicator.CommunicationType;


            // Only the active communicator's settings are copied. A hardware communicator has
            // none, so both panels keep their designer defaults.
            if (m_DigitalIO.HardwareCommunicator.CommunicationType == CommunicationType.Serial)
            {
                DIOHardwareSerialCommunicator comm = (DIOHardwareSerialCommunicator)m_DigitalIO.HardwareCommunicator;
                this.serialCommunicationControl.PortName = comm.PortName;
                this.serialCommunicationControl.BaudRates = comm.BaudRates;
                this.serialCommunicationControl.DataBits = comm.DataBits;
                this.serialCommunicationControl.Parity = comm.Parity;
                this.serialCommunicationControl.StopBits = comm.StopBits;
                this.serialCommunicationControl.Handshake = comm.Handshake;
                this.serialCommunicationControl.ReadTimeout = comm.ReadTimeout;
                this.serialCommunicationControl.WriteTimeout = comm.WriteTimeout;
                this.serialCommunicationControl.DTREnabled = comm.DTREnabled;
                this.serialCommunicationControl.RTSEnabled = comm.RTSEnabled;
            }
            else if (m_DigitalIO.HardwareCommunicator.CommunicationType == CommunicationType.TCPIP)
            {
                DIOHardwareTCPIPCommunication comm = (DIOHardwareTCPIPCommunication)m_DigitalIO.HardwareCommunicator;
                tcpipCommunicationControl.IPAddress = comm.IPAddress.ToString();
                tcpipCommunicationControl.TCPPort = comm.TCPPort;
            }
        }
            
        private void SaveDigitalIO()
        {
            m_DigitalIO.Name = txtDigitalIOName.Text;
            this.Text = this.TabText = "DigitalIO: " + m_DigitalIO.Name;
            m_DigitalIO.Description = txtDigitalIODescription.Text;
            m_DigitalIO.CardNumber = Convert.ToInt16(nupCardNumber.Value);
            m_DigitalIO.ContactsCount = Convert.ToInt16(nupContacts.Value);
            m_DigitalIO.AutoStart = chkAutoStart.Checked;
            m_DigitalIO.ShowDevice = chkShowDevice.Checked;
            m_DigitalIO.DeviceAddress = txtAddress.Text;
            m_DigitalIO.DIOClass = (DIOClasses)cmbClasses.SelectedIndex;
            // A fresh communicator is created on every save, chosen by read mode: Serial and TCPIP
            // map to their classes and any other value to the hardware one. Only what the panels
            // show is carried over, nothing from the previous communicator object.
            if ((CommunicationType)cmbReadModes.SelectedValue == CommunicationType.Serial)
                m_DigitalIO.HardwareCommunicator = new DIOHardwareSerialCommunicator();
            else if ((CommunicationType)cmbReadModes.SelectedValue == CommunicationType.TCPIP)
                m_DigitalIO.HardwareCommunicator = new DIOHardwareTCPIPCommunication();
            else
                m_DigitalIO.HardwareCommunicator = new DIOHardwareHardCommunicator();

            // Tests the new communicator's own type, which matches the combo selection just used
            // to create it.
            if (m_DigitalIO.HardwareCommunicator.CommunicationType == CommunicationType.Serial)
            {
                DIOHardwareSerialCommunicator comm = (DIOHardwareSerialCommunicator)m_DigitalIO.HardwareCommunicator;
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
            else if (m_DigitalIO.HardwareCommunicator.CommunicationType == CommunicationType.TCPIP)
            {
                DIOHardwareTCPIPCommunication scaleHardware = (DIOHardwareTCPIPCommunication)m_DigitalIO.HardwareCommunicator;
                scaleHardware.IPAddress = tcpipCommunicationControl.IPAddress;
                scaleHardware.TCPPort = tcpipCommunicationControl.TCPPort;
            }

            // All properties, including the new communicator, are assigned before Save persists
            // the device.
            m_DigitalIO.Save();
        }
        /// <summary>
        /// Proveri da li postoji potreba za cuvanjem formatted text polja.
        /// </summary>
        /// <returns>Vraca true ukoliko objekat treba sacuvati, u protivnom false.</returns>
        private Boolean ValidateDigitalIO()
        {  
            // Only the required name is checked. On failure the General tab is brought forward so
            // the invalid field is in view.
            if(!txtDigitalIOName.HasValidInput)
            {
                tabDetails.SelectedTab = tpGeneral;
                return false;
            }
            return true;
        }

        private void UpdateStatusBar()
        {
            // The type label always uses the Hardware text, whatever communicator is set. The
            // status reads Idle while started and Disconnected otherwise.
            sslCommunicationType.Text = Resources.CommunicationType + " " + Resources.Hardware;
            sslDeviceStatus.Text = Resources.DeviceStatus + " " + (m_DigitalIO.IsStarted ? Resources.Idle : Resources.Disconnected);
        }

        private void BuildContactsUI(Control baseControl)
        {
            Control previous, label;
            // Walks backward so that removing a control does not shift indices still to be
            // visited. Generated lamps of both kinds are named picPort<i>, so only the output
            // pass's filter ("picPort") matches them. Calling it before the input pass, as Load
            // and Start do, clears both sets. Every label except the display and lblCard0 is
            // removed on each pass.
            for (Int32 i = baseControl.Parent.Controls.Count - 1; i >= 0; i--)
            {
                Control item = baseControl.Parent.Controls[i];
                if(item is PictureBox && item.Name != "picPort0" && item.Name != "picPortIN0" && item.Name.Contains(baseControl.Name.Replace("0", String.Empty)))
                    baseControl.Parent.Controls.Remove(item);
                if (item is Label && item.Name != "lblDigitalIODisplay1" && item.Name != "lblCard0")
                    baseControl.Parent.Controls.Remove(item);
            }
            // The template is reset to its saved geometry first, so repeated builds do not shrink
            // it step by step.
            previous = baseControl;
            previous.Size = m_DefaultContactSize;
            previous.Location = baseControl.Name == "picPort0" ? m_DefaultContactLocation : m_DefaultContactINLocation;
            label = lblCard0;
            // Larger counts shrink the lamps and lift the first row. With 16 contacts the lamps
            // are 28x28 and raised 12 px, with 24 they are 21x21 raised 16, and with 32 they are
            // 16x16 raised 16. With 8 they keep 32x32.
            switch (m_DigitalIO.ContactsCount)
            {
                case 16:
                    previous.Size = new Size(previous.Width-4, previous.Height - 4);
                    previous.Location = new System.Drawing.Point(previous.Left, previous.Top - 12);
                    break;
                case 24:
                    previous.Size = new Size(previous.Width - 11, previous.Height - 11);
                    previous.Location = new System.Drawing.Point(previous.Left, previous.Top - 16);
                    break;
                case 32:
                    previous.Size = new Size(previous.Width-16, previous.Height - 16);
                    previous.Location = new System.Drawing.Point(previous.Left, previous.Top - 16);
                    break;
            }
            // Creates lamps 1 to ContactsCount-1. Each copies the template size and sits 32 px
            // left of the previous one, so rows run right to left with the lowest number on the
            // right. With 16 contacts, lamps 1 to 7 fill the first row and lamp 8 starts the
            // second.
            for (Int32 i = 1; i < m_DigitalIO.ContactsCount; i++)
            {
                /** Dinamicko generisanje LED dioda */
                PictureBox port = new PictureBox();
                baseControl.Parent.Controls.Add(port);
                port.Image = Resources.LightOff;
                port.Size = baseControl.Size;
                // The tag encodes direction and number, and RefreshUI and PortsClicked parse it
                // back, so it must keep the form "OUT<n>" or "IN<n>".
                port.Tag = (baseControl.Name == "picPort0" ? "OUT" : "IN") + i;
                port.Location = new System.Drawing.Point(previous.Left - 32, previous.Top);
                port.Cursor = Cursors.Hand;
                port.BackColor = Color.Black;
                port.Name = "picPort" + i;
                toolTip0.SetToolTip(port, (baseControl.Name == "picPort0" ? "OUT " : "IN ") + i);
                port.BringToFront();
                port.SizeMode = PictureBoxSizeMode.StretchImage;
                port.Click += new System.EventHandler(this.PortsClicked);
                /** Poslednja dodata dioda */
                previous = port;
                
                // Every eighth lamp wraps to the template's column one lamp height lower and gets
                // a new card label. For i = 8 the text is "Card 1 [15 - 08]", highest contact
                // first. A label's vertical position is set later, when i is a multiple of 7 but
                // not of 8. At that point it is centred on that lamp's row: a 28 px lamp and a 13
                // px label give an offset of 7.
                if (i % 8 == 0)
                {
                    previous.Location = new System.Drawing.Point(baseControl.Left, previous.Top + previous.Height);
                    /** Dinamicki dodaje label */
                    label = new Label();
                    baseControl.Parent.Controls.Add(label);
                    label.Left = lblCard0.Left;
                    label.Tag = "lbl";
                    label.Size = lblCard0.Size;
                    label.AutoSize = true;
                    label.BackColor = Color.Black;
                    label.ForeColor = Color.Cyan;
                    label.BringToFront();
                    label.Text = "Card " + i / 8 + " [" + Convert.ToInt32(i + 7).ToString("#00") + " - " + i.ToString("#00") + "]";
                }
                else if (i % 7 == 0)
                    ((Label)label).Top = port.Top + (port.Height - label.Height) / 2;

            }            
        }
        /// <summary>
        /// Syncs every start-dependent control with IsStarted and ends with RefreshUI, so it runs
        /// after each Start or Stop.
        /// </summary>
        private void SetStartStop()
        {
            tsbStartStop.Text = m_DigitalIO.IsStarted ? Resources.Stop1 : Resources.Start1;
            tsbStartStop.Image = (m_DigitalIO.IsStarted) ? Resources.Stop : Resources.Start;
            tsbReset.Enabled = m_DigitalIO.IsStarted;
            btnShowInputs.Visible = m_DigitalIO.IsStarted;
            // The large display is blank while the device runs and shows the Disconnected text in
            // upper case when stopped.
            lblDigitalIODisplay1.Text = m_DigitalIO.IsStarted ? string.Empty : Resources.Disconnected.ToUpper();
            DisableControls(m_DigitalIO.IsStarted);
            RefreshUI();
        }
        #region Events
        void DigitalIO_DeviceEvent(Device sender, DeviceEventArgs e)
        {
        }

        void DigitalIO_PortsChanged(object sender, EventArgs e)
        {
            RefreshUI();
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void tsbDetails_Click(object sender, EventArgs e)
        {
            SetSize();

        }
        private void DigitalIOForm_Load(object sender, EventArgs e)
        {
            m_DigitalIO.DeviceEvent += new DeviceEventHandler(DigitalIO_DeviceEvent);
            m_DigitalIO.PortsChanged += new EventHandler(DigitalIO_PortsChanged);

            // An empty Guid marks a device never saved. The title then uses the new-device text
            // and the details panel starts open.
            this.Text = m_DigitalIO.Guid == Guid.Empty ? Resources.NewDigitalIO : "DigitalIO: " + m_DigitalIO.Name;


            tsbDetails.Checked = m_DigitalIO.Guid == Guid.Empty;
            DevicesLibrary.LoadComboFromEnum(ref cmbReadModes, typeof(CommunicationType), new Object[1] { CommunicationType.Artemis});             


            // Order matters here. The read-mode combo is filled before LoadDigitalIO selects a
            // value in it. The lamps exist before RefreshUI paints them. UpdateLanguage runs last,
            // so its title and captions are the ones that stay.
            SetStartStop();
            BuildContactsUI(picPort0);
            BuildContactsUI(picPortIN0);            
            LoadDigitalIO();
            SetSize();
            RefreshUI();
            UpdateLanguage();
        }

        private void DigitalIOForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removing a newly created delegate works because delegate equality compares target
            // and method, so the handlers added on Load are detached.
            m_DigitalIO.DeviceEvent -= new DeviceEventHandler(DigitalIO_DeviceEvent);
            m_DigitalIO.PortsChanged -= new EventHandler(DigitalIO_PortsChanged);
            try
            {
                // Returns focus to the main docking window. Any exception there, such as FindForm
                // returning null, is ignored.
                DevicesLibrary.MainDockManager.FindForm().BringToFront();
            }
            catch { }
        }

        private void tsbStartStop_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidateDigitalIO())
                {
                    // CheckOnClick has already flipped Checked before Click runs, so a failed
                    // validation flips it back.
                    tsbStartStop.Checked = !tsbStartStop.Checked;
                    return;
                }

                // Settings are saved before starting, so the device starts with what the editors
                // show.
                if (!m_DigitalIO.IsStarted)
                    SaveDigitalIO();

                // Stopping asks for confirmation, with No as the default button, except when a
                // debugger is attached.
                if ((m_DigitalIO.IsStarted) && (!System.Diagnostics.Debugger.IsAttached) && (MessageBox.Show(Resources.DoYouWantToStopDevice, Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No))
                    return;

                if (m_DigitalIO.IsStarted)
                    m_DigitalIO.Stop();
                else
                {
                    m_DigitalIO.Start();
                    // The lamps are rebuilt after Start because the save may have changed
                    // ContactsCount.
                    BuildContactsUI(picPort0);
                    BuildContactsUI(picPortIN0);
                }

                SetStartStop();
            }
            catch (Exception ex)
            {
                // A failure in save, start or stop is reported in a message box, and SetStartStop
                // is skipped.
                MessageBox.Show(ex.Message, Resources.DigitalIO, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void tsbSave_Click(object sender, EventArgs e)
        {
            // Saves without starting or stopping the device.
            if (ValidateDigitalIO())
                SaveDigitalIO();
        }
        private void ControlMouseEnter(object sender, EventArgs e)
        {
            if (ContentWindow != null)
                ContentWindow.FloatWindow.Activate();
        }
        private void tsbReset_Click(object sender, EventArgs e)
        {
            m_DigitalIO.Reset();
            // RefreshUI reads the port values only after a 50 ms pause that blocks the UI thread.
            Thread.Sleep(50);
            RefreshUI();
        }

        private void PortsClicked(object sender, System.EventArgs e)
        {
            if ((sender as Control).Tag.ToString().StartsWith("OUT"))
            {
                Int32 port = Convert.ToInt32((sender as Control).Tag.ToString().Replace("OUT", String.Empty));
                // Inverts the last known value of that output: if OUT3 is on, it is switched off.
                Boolean setState = !m_DigitalIO.LastValueOut[port];
                m_DigitalIO.SetOutput(port, setState);
            }
            else
            {
                // An input lamp click drives SetOutput for the same port number from two worker
                // threads started about 30 ms apart: on, then off. Each thread gets its own argument list.
                ArrayList args = new ArrayList();
                Int32 port = Convert.ToInt32((sender as Control).Tag.ToString().Replace("IN", String.Empty));
                Boolean setState = true;
                args.Add(port);
                args.Add(setState);
                Thread testThread = new Thread(new ParameterizedThreadStart(DIOTest));
                testThread.Start(args);
                Thread.Sleep(30);
                setState = false;
                args = new ArrayList(args);
                args[1] = setState;
                testThread = new Thread(new ParameterizedThreadStart(DIOTest));
                testThread.Start(args);
            }
        }
        /// <summary>
        /// Worker-thread body that unpacks the port number and state from the list and calls
        /// SetOutput off the UI thread. If that raises PortsChanged on this thread, RefreshUI
        /// reposts itself to the UI thread.
        /// </summary>
        private void DIOTest(Object param)
        {
            ArrayList args = (ArrayList)param;
            m_DigitalIO.SetOutput(Convert.ToInt32(args[0]), Convert.ToBoolean(args[1]));
            
        }
        #endregion

        #region IDeviceEditor implementation
        /// <summary>
        /// Exposes the edited device to callers that work through IDeviceEditor.
        /// </summary>
        public Device Device
        {
            get { return m_DigitalIO; }
        }
        #endregion
        #region IUICustomize implementation
        public event MessageEventHandler ShowMessage;
        #region Update
        /// <summary>
        /// Applies localized resource texts to the captions and the status bar, and sets the title
        /// to the device name.
        /// </summary>
        public void UpdateLanguage()
        {
            this.Text = this.TabText = "DigitalIO: " + m_DigitalIO.Name;
            tpGeneral.Text = Resources.General;
            tpDetails.Text = Resources.Details;
            tsbReset.Text = Resources.Reset1;
            tsbDetails.Text = Resources.Details;
            tsbSave.Text = Resources.Save1;
            tsbClose.Text = Resources.Close1;
            label2.Text = Resources.Name;
            label3.Text = Resources.Description;
            chkAutoStart.Text = Resources.AutoStart;
            chkShowDevice.Text = Resources.ShowDevice;
            lblCardNumber.Text = Resources.CardNumber;
            lblPortsCount.Text = Resources.PortsCount;            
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
        #endregion
        #endregion

        private void btnShowInputs_Click(object sender, EventArgs e)
        {
            // Flips between the wide and narrow window by choosing the width opposite to the one
            // SetSize would pick; the height follows the SetSize formula. The arrow then reads ">"
            // when the window ends up narrow and "<" when it is wide.
            ContentWindow.FloatWindow.FixedWindowSize = new Size(this.Width < 600 ? 725 : 465, tsbDetails.Checked ? 368 : 142 + (EDLibrary.IsVistaOS ? 10 : 0));
            btnShowInputs.Text = ContentWindow.FloatWindow.FixedWindowSize.Width < 600 ? ">" : "<"; 
        }

        private void cmbClasses_Leave(object sender, EventArgs e)
        {
            // Leaving the class combo fills an empty name with the class text, then applies that
            // class's connection defaults.
            if (txtDigitalIOName.Text.Length == 0)
                txtDigitalIOName.Text = cmbClasses.Text;
            SetDefaultParameters();
        }

        private void SetDefaultParameters()
        {
            try
            {
                // Defaults apply only to a device that has never been saved. A saved device keeps
                // its stored connection settings.
                if (m_DigitalIO.Guid != Guid.Empty)
                    return;

                // Setting cmbReadModes.SelectedValue below can re-enter this method through
                // cmbReadModes_SelectedValueChanged. An index of -1 matches no case and changes
                // nothing.
                switch ((DIOClasses)cmbClasses.SelectedIndex)
	            {
                    case DIOClasses.Artemis_Serial:
                        cmbReadModes.SelectedValue = (Int32)CommunicationType.Serial;
                        // The serial class defaults to 9600 baud, 8 data bits, no parity and one
                        // stop bit. The port name is left as it is.
                        serialCommunicationControl.BaudRates = BaudRates.Br9600;
                        serialCommunicationControl.DataBits = DataBits.Db8;
                        serialCommunicationControl.Parity = System.IO.Ports.Parity.None;
                        serialCommunicationControl.StopBits = System.IO.Ports.StopBits.One;
                        break;
                    case DIOClasses.Moxa_7250_PCI:
                    case DIOClasses.Moxa_7230_PCI:
                    case DIOClasses.Moxa_7260_PCI:
                        // The PCI classes use the hardware communicator, which hides both
                        // connection panels.
                        cmbReadModes.SelectedValue = (Int32)CommunicationType.Hardware;
                        break;
                    case DIOClasses.ICP_CON_7188EA:
                        cmbReadModes.SelectedValue = (Int32)CommunicationType.TCPIP;
                        // TCP classes get a loopback address and a default port: 10000 for this
                        // class and 502 for the three below.
                        tcpipCommunicationControl.IPAddress = "127.0.0.1";
                        tcpipCommunicationControl.TCPPort = 10000;
                        break;
                    case DIOClasses.Moxa_E1212_TCP:
                    case DIOClasses.Adam_6052:
                    case DIOClasses.Moxa_E1214_TCP:
                        cmbReadModes.SelectedValue = (Int32)CommunicationType.TCPIP;
                        tcpipCommunicationControl.IPAddress = "127.0.0.1";
                        tcpipCommunicationControl.TCPPort = 502;
                        break;
	            }
            }
            catch
            {
            }
        }

        private void cmbReadModes_SelectedValueChanged(object sender, EventArgs e)
        {
            // The selected value is cast straight to CommunicationType, so the combo's values must
            // be the enum's integers. Hardware hides both panels, and class defaults are then
            // reapplied for a new device.
            serialCommunicationControl.Visible = (CommunicationType)cmbReadModes.SelectedValue == CommunicationType.Serial;
            tcpipCommunicationControl.Visible = (CommunicationType)cmbReadModes.SelectedValue == CommunicationType.TCPIP;
            SetDefaultParameters();
        }

        private void SetTCPPort()
        {
            if (cmbClasses.SelectedIndex == (int)DIOClasses.ICP_CON_7188EA && (CommunicationType)cmbReadModes.SelectedValue == CommunicationType.TCPIP)
                tcpipCommunicationControl.TCPPort = 10000;
            else if (cmbClasses.SelectedIndex == (int)DIOClasses.Moxa_E1212_TCP | cmbClasses.SelectedIndex == (int)DIOClasses.Adam_6052 && (CommunicationType)cmbReadModes.SelectedValue == CommunicationType.TCPIP)
                tcpipCommunicationControl.TCPPort = 502;
        }

        private void tsMenu_MouseEnter(object sender, EventArgs e)
        {
            // Activates the floating window when the pointer enters the toolbar.
            if (this.ContentWindow != null)
                this.ContentWindow.FloatWindow.Activate();
        }
    }
}
