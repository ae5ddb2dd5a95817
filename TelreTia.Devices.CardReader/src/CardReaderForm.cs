/*
 * Edits one card reader device in a floating, dockable window and mirrors its live activity. On
 * load the form fills its lists of digital IO units and output ports, copies the reader's stored
 * settings into the controls, and subscribes to the reader's events. Save and Start both write the
 * controls back into the reader and persist it, and starting or stopping locks or unlocks every
 * editor. Reader events may be raised off the UI thread, so the methods that touch controls
 * marshal themselves back through Invoke or BeginInvoke. The access log tab is rebuilt from a
 * monthly XML log file on disk.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using TelreTia.Devices.Common;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors;

namespace TelreTia.Devices
{
    public partial class CardReaderForm : Content, IDeviceEditor, IUICustomize
    {
        /// <summary>
        /// Callback types used to re-enter RefreshUI, RefreshLog and DisplayMessage on the UI
        /// thread.
        /// </summary>
        private delegate void RefreshUICallback();
        private delegate void DisplayMessageCallback(string message);
        /// <summary>
        /// The device being edited; every load, save, start and stop goes through this one
        /// instance.
        /// </summary>
        private CardReader m_CardReader;

        public CardReaderForm(CardReader cardReader)
        {
            // Controls must exist before any method reads or writes them, so this runs before the
            // reader is stored.
            InitializeComponent();
            
            m_CardReader = cardReader;
        }

        public Device Device { get { return m_CardReader; } }

        public event MessageEventHandler ShowMessage;

        public void UpdateLanguage()
        {
            tsbReset.Text = Properties.Resources.Reset1;
            tsbDetails.Text = Properties.Resources.Details;
            tsbSave.Text = Properties.Resources.Save1;
            tsbClose.Text = Properties.Resources.Close1;

            // Tab pages are addressed by position (General, Hardware setup, Details), so
            // reordering the tabs in the designer would put these captions on the wrong pages.
            tabDetails.TabPages[0].Text = Properties.Resources.General;
            label2.Text = Properties.Resources.Name;
            label3.Text = Properties.Resources.Description;

            tabDetails.TabPages[1].Text = Properties.Resources.HardwareSetup;
            label4.Text = Properties.Resources.CommType;

            tabDetails.TabPages[2].Text = Properties.Resources.Details;

            chkShowDevice.Text = Properties.Resources.ShowDevice;
            chkAutoStart.Text = Properties.Resources.AutoStart;

            // The title is rebuilt from the reader's current name, so it also refreshes after a
            // rename.
            this.Text = TabText = String.Concat(Properties.Resources.CardReader, ": ", m_CardReader.Name);

            serialCommunicationControl.UpdateLanguage();
            tcpipCommunicationControl.UpdateLanguage();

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
			if (ContentWindow != null)
			{
                ContentWindow.FloatWindow.EnableFixedSize = true;
				// The conditional binds before the addition, so the Vista extra applies only to
				// the collapsed size: checked Details gives 362, unchecked gives 142, or 152 on
				// Vista.
				ContentWindow.FloatWindow.FixedWindowSize = new System.Drawing.Size(465, tsbDetails.Checked ? 362 : 142 + (EDLibrary.IsVistaOS ? 10 : 0));
			}
        }

        private void LoadCardReader()
        {
            txtCardReaderName.Text = m_CardReader.Name;
            txtCardReaderDescription.Text = m_CardReader.Description;

            chkAutoStart.Checked = m_CardReader.AutoStart;
            chkShowDevice.Checked = m_CardReader.ShowDevice;

            // A reader with no communicator gets a serial one, so the code below and RefreshUI can
            // read CommunicationType and Status.
            if (m_CardReader.HardwareCommunicator == null)
                m_CardReader.HardwareCommunicator = new CardReaderHardwareSerialCommunicator();

			// The enum is cast to int so it can match the values stored in the read-mode list;
			// this selection also fires cmbReadModes_SelectedValueChanged and shows the matching
			// panel.
			cmbReadModes.SelectedValue = (int)m_CardReader.HardwareCommunicator.CommunicationType;

            if (m_CardReader.HardwareCommunicator.CommunicationType == CommunicationType.Serial)
            {
                CardReaderHardwareSerialCommunicator communicator = (CardReaderHardwareSerialCommunicator)m_CardReader.HardwareCommunicator;

                serialCommunicationControl.PortName = communicator.PortName;
                serialCommunicationControl.BaudRates = communicator.BaudRates;
                serialCommunicationControl.DataBits = communicator.DataBits;
                serialCommunicationControl.Parity = communicator.Parity;
                serialCommunicationControl.StopBits = communicator.StopBits;
                serialCommunicationControl.Handshake = communicator.Handshake;
                serialCommunicationControl.ReadTimeout = communicator.ReadTimeout;
                serialCommunicationControl.WriteTimeout = communicator.WriteTimeout;
                serialCommunicationControl.DTREnabled = communicator.DTREnabled;
                serialCommunicationControl.RTSEnabled = communicator.RTSEnabled;
            }

            // Selecting the matching unit by Guid fires cmbDigitalIO_SelectedValueChanged, which
            // reloads the port lists and clears their selections; the output indexes must
            // therefore be assigned after this loop, not before.
            foreach (var item in cmbDigitalIO.Items)
                if (m_CardReader.DigitalIO != null && (item as DigitalIO).Guid == m_CardReader.DigitalIO.Guid)
                    cmbDigitalIO.SelectedItem = item;

            // Stored port numbers are list indexes; a value outside the loaded ports, or times
            // outside 5 to 10000, make these assignments throw.
            cmbOutput1Success.SelectedIndex = m_CardReader.Output1Success;
            nupOutput1SuccessTime.Value = m_CardReader.Output1SuccessTime;
            cmbOutput2Success.SelectedIndex = m_CardReader.Output2Success;
            nupOutput2SuccessTime.Value = m_CardReader.Output2SuccessTime;

            cmbOutput1Failure.SelectedIndex = m_CardReader.Output1Failure;
            nupOutput1FailureTime.Value = m_CardReader.Output1FailureTime;
            cmbOutput2Failure.SelectedIndex = m_CardReader.Output2Failure;
            nupOutput2FailureTime.Value = m_CardReader.Output2FailureTime;

            chkHEXReader.Checked = m_CardReader.HEXReader;
        }

        private void SaveCardReader()
        {
            m_CardReader.Name = txtCardReaderName.Text;
            // The window title is refreshed here so a rename shows immediately after saving.
            this.Text = TabText = String.Concat(Properties.Resources.CardReader, ": ", m_CardReader.Name);
            m_CardReader.Description = txtCardReaderDescription.Text;
            m_CardReader.AutoStart = chkAutoStart.Checked;
            m_CardReader.ShowDevice = chkShowDevice.Checked;

            // For the serial mode a fresh communicator replaces the current one, and the settings
            // below are then copied into it from the serial panel.
            if ((CommunicationType)cmbReadModes.SelectedValue == CommunicationType.Serial)
                m_CardReader.HardwareCommunicator = new CardReaderHardwareSerialCommunicator();

            if (m_CardReader.HardwareCommunicator.CommunicationType == CommunicationType.Serial)
            {
                CardReaderHardwareSerialCommunicator communicator = (CardReaderHardwareSerialCommunicator)m_CardReader.HardwareCommunicator;

                communicator.PortName = serialCommunicationControl.PortName;
                communicator.BaudRates = serialCommunicationControl.BaudRates;
                communicator.DataBits = serialCommunicationControl.DataBits;
                communicator.Parity = serialCommunicationControl.Parity;
                communicator.StopBits = serialCommunicationControl.StopBits;
                communicator.Handshake =serialCommunicationControl.Handshake;
                communicator.ReadTimeout = serialCommunicationControl.ReadTimeout;
                communicator.WriteTimeout = serialCommunicationControl.WriteTimeout;
                communicator.DTREnabled = serialCommunicationControl.DTREnabled;
                communicator.RTSEnabled = serialCommunicationControl.RTSEnabled;
            }
            m_CardReader.DigitalIO = cmbDigitalIO.SelectedValue as DigitalIO;

            m_CardReader.Output1Success = cmbOutput1Success.SelectedIndex;
            // NumericUpDown holds a decimal; the range 5 to 10000 with no decimal places gives
            // whole milliseconds that fit an int.
            m_CardReader.Output1SuccessTime = Convert.ToInt32(nupOutput1SuccessTime.Value);
            m_CardReader.Output2Success = cmbOutput2Success.SelectedIndex;
            m_CardReader.Output2SuccessTime = Convert.ToInt32(nupOutput2SuccessTime.Value);

            m_CardReader.Output1Failure = cmbOutput1Failure.SelectedIndex;
            m_CardReader.Output1FailureTime = Convert.ToInt32(nupOutput1FailureTime.Value);
            m_CardReader.Output2Failure = cmbOutput2Failure.SelectedIndex;
            m_CardReader.Output2FailureTime = Convert.ToInt32(nupOutput2FailureTime.Value);

            m_CardReader.HEXReader = chkHEXReader.Checked;

            // All fields are assigned first so Save persists one consistent set.
            m_CardReader.Save();
        }

        private void CardReaderForm_Load(object sender, EventArgs e)
        {
            // An empty Guid marks a reader that has never been saved; such a reader opens with the
            // Details panel expanded. UpdateLanguage, called later in this handler, sets Text
            // again from the name.
            this.Text = m_CardReader.Guid == Guid.Empty ? Properties.Resources.NewCardReader : Properties.Resources.CardReader + ": " + m_CardReader.Name;
            tsbDetails.Checked = m_CardReader.Guid == Guid.Empty;

            SetStartStop();

            // These handlers may run on the reader's own thread, which is why the display methods
            // they call marshal to the UI thread.
            m_CardReader.CardAquired += new CardReaderEventHandler(m_CardReader_CardAquired);
            m_CardReader.AccessGranted += new CardReaderEventHandler(m_CardReader_AccessGranted);
            m_CardReader.AccessDenied += new CardReaderEventHandler(m_CardReader_AccessDenied);
            m_CardReader.AccessCompleted += new CardReaderEventHandler(m_CardReader_AccessCompleted);
            m_CardReader.ShowLog  += new CardReaderEventHandler(m_CardReader_ShowLog);
            m_CardReader.ShowError += new CardReaderEventHandler(m_CardReader_ShowError);
            
            // The read-mode list has to be filled before LoadCardReader selects a value in it.
            DevicesLibrary.LoadComboFromEnum(ref cmbReadModes, typeof(CommunicationType), new object[] {CommunicationType.Hardware, CommunicationType.TCPIP, CommunicationType.Network});

            // Digital IO units and their ports are loaded before LoadCardReader so its Guid match
            // and index assignments find items to select.
            LoadDigitalIO();
            LoadPorts();
            LoadCardReader();

            SetSize();
            UpdateLanguage();
            RefreshUI();
            RefreshLog();
            // Runs last so that, for a new reader only, the serial defaults overwrite whatever
            // LoadCardReader copied into the panel.
            SetDefaultParameters();
        }

        private void SetStartStop()
        {
            // The button caption, image, Reset availability and the lock on all editors all follow
            // IsStarted, so they stay in step after each start or stop.
            tsbStartStop.Text = m_CardReader.IsStarted ? Properties.Resources.Stop1 : Properties.Resources.Start1;
            tsbStartStop.Image = m_CardReader.IsStarted ? Properties.Resources.Stop : Properties.Resources.Start;
            tsbReset.Enabled = m_CardReader.IsStarted;

            DisableControls(m_CardReader.IsStarted);
            RefreshUI();
        }

        private void cmbReadModes_SelectedValueChanged(object sender, EventArgs e)
        {
            // Both panels sit at the same spot on the Hardware setup tab; any mode other than
            // serial or TCP/IP hides both.
            serialCommunicationControl.Visible = (CommunicationType)cmbReadModes.SelectedValue == CommunicationType.Serial;
            tcpipCommunicationControl.Visible = (CommunicationType)cmbReadModes.SelectedValue == CommunicationType.TCPIP;
        }

        private void cmbDigitalIO_SelectedValueChanged(object sender, EventArgs e)
        {
            // A null value occurs while the list is being rebound or cleared; it is ignored so the
            // reader keeps its current unit.
            if (cmbDigitalIO.SelectedValue != null)
            {
                // Choosing a unit updates the reader at once, before any save, because LoadPorts
                // reads the port count from the reader.
                m_CardReader.DigitalIO = cmbDigitalIO.SelectedValue as DigitalIO;
                LoadPorts();
            }
        }

        private void DisableControls(bool disabled)
        {
            // Chained assignment gives every editor the same state: all disabled while the device
            // runs, all enabled while stopped.
            txtCardReaderName.Enabled =
            txtCardReaderDescription.Enabled =
            cmbReadModes.Enabled =
            serialCommunicationControl.Enabled =
            tcpipCommunicationControl.Enabled =
            chkAutoStart.Enabled =
            chkShowDevice.Enabled =
            serialCommunicationControl.Enabled =
            nupOutput1FailureTime.Enabled =
            nupOutput1SuccessTime.Enabled  =
            nupOutput2FailureTime.Enabled =
            nupOutput2SuccessTime.Enabled =
            cmbDigitalIO.Enabled =
            cmbOutput1Failure.Enabled =
            cmbOutput1Success.Enabled =
            cmbOutput2Failure.Enabled =
            cmbOutput2Success.Enabled =
            chkHEXReader.Enabled =
            !disabled;
        }

        private bool ValidateCardReader()
        {
            // Checks run in order and stop at the first failure, switching to the tab that holds
            // the bad input so the user sees it.
            if (!txtCardReaderName.HasValidInput)
            {
                tabDetails.SelectedTab = tpGeneral;
                return false;
            }
            else
            if (!cmbDigitalIO.HasValidSelection)
            {
                tabDetails.SelectedTab = tpDetails;
                return false;
            }

            return true;
        }

        private void RefreshUI()
        {
            if (lblCardReader.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the update; exceptions, for example
                // when the window is already closing, are swallowed.
                try
                {
                    RefreshUICallback d = new RefreshUICallback(RefreshUI);
                    Invoke(d);
                }
                catch
                {
                }
            }
            else
            {
                // The large label shows only two states, upper-cased: Disconnected when the
                // communicator reports it, otherwise Ready.
                lblCardReader.Text = m_CardReader.HardwareCommunicator.Status == DeviceStatus.Disconnected ? Properties.Resources.Disconnected.ToUpper() : Properties.Resources.Ready.ToUpper();
                UpdateStatusBar();
            }
        }

	    private void DisplayMessage(string message)
	    {
		    if (lblCardReader.InvokeRequired)
		    {
                try
                {
   			        DisplayMessageCallback d = new DisplayMessageCallback(DisplayMessage);
                    Invoke(d, new object[] {message});
                }
                catch
                {
                }
		    }
		    else
		    {
			    // Card, access and error events all end up here, so the large label always shows
			    // the latest event in upper case.
			    lblCardReader.Text = message.ToUpper();
		    }
	    }

        private void UpdateStatusBar()
        {
            // The status bar reports whether the device is started (Idle) or not (Disconnected),
            // not the communicator's own status.
            sslCommunicationType.Text = Properties.Resources.CommunicationType + " " + Properties.Resources.Hardware;
            sslDeviceStatus.Text = Properties.Resources.DeviceStatus + " " + (m_CardReader.IsStarted ? Properties.Resources.Idle : Properties.Resources.Disconnected);
        }

        private void tsbReset_Click(object sender, EventArgs e)
        {
        }

        private void tsbStartStop_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidateCardReader())
                {
                    // CheckOnClick has already flipped the button before Click runs, so on invalid
                    // input it is flipped back to match the unchanged device.
                    tsbStartStop.Checked = !tsbStartStop.Checked;
                    return;
                }

                // Settings are saved only when starting, so the device starts with what the
                // editors show; stopping leaves them untouched.
                if (!m_CardReader.IsStarted)
                    SaveCardReader();

                // With a debugger attached the stop confirmation is skipped; otherwise No is the
                // default button and answering No leaves the device running.
                if (m_CardReader.IsStarted && !System.Diagnostics.Debugger.IsAttached)
                    if (MessageBox.Show(Properties.Resources.DoYouWantToStopDevice, Properties.Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        return;

                if (m_CardReader.IsStarted)
                    m_CardReader.Stop();
                else
                    m_CardReader.Start();

                SetStartStop();
            }
            catch (Exception ex)
            {
                // Errors from validation, saving, starting or stopping are reported in a message
                // box rather than leaving the handler.
                MessageBox.Show(ex.Message, Properties.Resources.CardReader, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tsbDetails_Click(object sender, EventArgs e)
        {
            SetSize();
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            if (ValidateCardReader())
                SaveCardReader();
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ControlMouseEnter(object sender, EventArgs e)
        {
            // Hovering over the toolbar brings the floating window forward when the form is hosted
            // in one.
            if (ContentWindow != null)
                ContentWindow.FloatWindow.Activate();
        }

        private void CardReaderForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Errors are ignored so a failure here cannot stop the form from closing.
                DevicesLibrary.MainDockManager.FindForm().BringToFront();
            }
            catch { }
        }

        private  void LoadDigitalIO()
        {
            // The handler is detached while binding, so filling the list and clearing its
            // selection neither overwrite the reader's unit nor reload ports.
            cmbDigitalIO.SelectedValueChanged -= new EventHandler(cmbDigitalIO_SelectedValueChanged);

            ArrayList companies = new ArrayList();

            // The dictionary values are copied into a list because the combo's DataSource needs an
            // IList.
            foreach (DigitalIO company in CardReaderLibrary.DigitalIOs.Values)
            {
                companies.Add(company);
            }

            cmbDigitalIO.DisplayMember = "Name";
            cmbDigitalIO.DataSource = companies;
            // Starting with no selection lets LoadCardReader choose the stored unit by Guid.
            cmbDigitalIO.SelectedIndex = -1;

            cmbDigitalIO.SelectedValueChanged += new EventHandler(cmbDigitalIO_SelectedValueChanged);
        }

        private void LoadPorts()
        {
            if (m_CardReader.DigitalIO == null)
                return;

            ArrayList array = new ArrayList();
            // One item per contact, with the value equal to the index: four contacts give Port 0
            // to Port 3.
            for (int i = 0; i < m_CardReader.DigitalIO.ContactsCount; i++)
                array.Add(new ACComboBoxItem(i, "Port " + i));

            // Each combo gets its own list copy; combos bound to one shared list would share a
            // selection through the form's binding context.
            cmbOutput1Success.DataSource = array.Clone();
            cmbOutput2Success.DataSource = array.Clone();
            cmbOutput1Failure.DataSource = array.Clone();
            cmbOutput2Failure.DataSource = array.Clone();

            // Selections are cleared because old indexes may not exist on the new unit;
            // LoadCardReader sets them again afterwards.
            cmbOutput1Failure.SelectedIndex = cmbOutput2Failure.SelectedIndex = cmbOutput1Success.SelectedIndex = cmbOutput2Success.SelectedIndex = -1;
        }

	    private void RefreshLog()
	    {
		    if (txtLog.InvokeRequired)
		    {
                try
                {
			        RefreshUICallback d = new RefreshUICallback(RefreshLog);
                    // BeginInvoke queues the reload without blocking the reader's thread; errors
                    // while queuing are ignored.
                    BeginInvoke(d);
                }
                catch
                {
                }
		    }
		    else
		    {
                try
                {
                    // This wait runs on the UI thread and pauses the window for half a second
                    // before the file is read.
                    Thread.Sleep(500);

			        txtLog.Text = String.Empty;

			        string logDir = AppDomain.CurrentDomain.BaseDirectory + @"\Logs\";   
			        // There is one log file per reader name and month under the Logs folder of the
			        // application directory, so renaming a reader or a change of month opens a
			        // different file.
			        string logFile = logDir + m_CardReader.Name + " " + DateTime.Now.ToString("yyyy.MM") + ".Log";

			        DirectoryInfo dirInfo = new DirectoryInfo(logDir);

			        if (!dirInfo.Exists)
			        {
				        // The folder is created so later log writes have a place to go; no file is
				        // created here.
				        dirInfo.Create();
			        }

			        CardReaderLog log = new CardReaderLog();

			        if (File.Exists(logFile))
			        {
				        // The schema is read from the file itself so EventDate keeps its type for
				        // sorting.
				        log.ReadXml(logFile, XmlReadMode.ReadSchema);

				        DataView dv = log.Tables[0].DefaultView;
				        // Newest entries are listed first.
				        dv.Sort = "EventDate DESC";

				        foreach (DataRowView dr in dv)
				        {
					        // Each line reads day/month/year hour:minute, a dash and the message;
					        // any read or parse error is swallowed and leaves the text as far as
					        // it got.
					        txtLog.Text += Convert.ToDateTime(dr["EventDate"]).ToString("dd/MM/yyyy HH:mm") + " - " + Convert.ToString(dr["Message"]) + "\r\n";
				        }
			        }
                }
                catch
                {
                }
		    }
        }

	    void m_CardReader_AccessDenied(CardReader sender, CardReaderEventArgs e)
	    {
		    DisplayMessage(Properties.Resources.AccessDenied);
	    }

        void m_CardReader_AccessGranted(CardReader sender, CardReaderEventArgs e)
        {
            DisplayMessage(Properties.Resources.AccessGranted);
        }

        void m_CardReader_CardAquired(CardReader sender, CardReaderEventArgs e)
        {
            // The event message is shown with a wait prompt until the grant or denial replaces it.
            DisplayMessage(e.Message + " " + Properties.Resources.PleaseWait + "...");
        }

        void m_CardReader_AccessCompleted(CardReader sender, CardReaderEventArgs e)
        {
            // When an access ends, the large label goes back from the last message to Ready or
            // Disconnected.
            RefreshUI();
        }

        void m_CardReader_ShowLog(CardReader sender, CardReaderEventArgs e)
        {
            RefreshLog();
        }

        void m_CardReader_ShowError(CardReader sender, CardReaderEventArgs e)
        {
            DisplayMessage(e.Message);
        }

        private void SetDefaultParameters()
        {
            // Only an unsaved reader, marked by an empty Guid, gets defaults; saved readers keep
            // their loaded settings.
            if (m_CardReader.Guid != Guid.Empty)
                return;

            serialCommunicationControl.BaudRates = BaudRates.Br9600;
            serialCommunicationControl.DataBits = DataBits.Db8;
            serialCommunicationControl.Parity = System.IO.Ports.Parity.None;
            serialCommunicationControl.StopBits = System.IO.Ports.StopBits.One;
        }
    }
}
