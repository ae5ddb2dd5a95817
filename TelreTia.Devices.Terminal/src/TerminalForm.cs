/*
 * Edits and monitors one Terminal device in a dockable window. On Load the form subscribes to the
 * terminal's events and fills the combo boxes from the library's scales, batch controllers,
 * batchers, class files and enums. LoadTerminal then copies the terminal's settings into the
 * controls, and SaveTerminal copies them back and calls Save once ValidateTerminal passes;
 * starting the device saves first. Terminal events and the test timer can fire off the UI thread,
 * so RefreshUI, RefreshLog and SetTestResult re-post themselves with BeginInvoke before touching
 * controls. DisableControls locks editing while the terminal runs, and FormClosing detaches the
 * handlers that Load attached.
 */
#region " Includes "
using System;
using System.Data;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

using TelreTia.Devices.Common;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Payments;

using CommonProperties = TelreTia.Common.Properties;
using DevicesProperties = TelreTia.Devices.Properties;
using System.IO.Ports;
using TelreTia.Devices.Properties;
#endregion

namespace TelreTia.Devices
{
    public partial class TerminalForm : Content, IDeviceEditor, IUICustomize
    {
        #region  Events

        public event MessageEventHandler ShowMessage;

        #endregion

        #region " Attributes "
        /// <summary>
        /// The terminal being edited. It is set once in the constructor and read or written by
        /// every load, save and refresh method below.
        /// </summary>
        private Terminal m_Terminal;
        System.Globalization.NumberFormatInfo nfi = Thread.CurrentThread.CurrentCulture.NumberFormat;

        /// <summary>
        /// Serves as a five-second timeout for the connection test. System.Timers.Timer raises
        /// Elapsed on a thread-pool thread, which is why the result text goes through
        /// SetTestResult.
        /// </summary>
        System.Timers.Timer m_TestConnectionTimer = new System.Timers.Timer();

        /// <summary>
        /// Matches the parameterless refresh methods, so RefreshUI and RefreshLog can queue
        /// themselves onto the UI thread.
        /// </summary>
        private delegate void RefreshUICallback();
        /// <summary>
        /// Lets SetTestResult queue itself onto the UI thread together with its result text.
        /// </summary>
        private delegate void SetTestResultCallback(string result);
        #endregion

        #region " Constructor "

        /// <summary>
        /// Builds the controls and clears the secondary display so it shows nothing until RefreshUI
        /// writes the terminal's text. Events are not subscribed here; TerminalForm_Load does that.
        /// </summary>
        public TerminalForm(Terminal terminal)
            : base()
        {
            InitializeComponent();
            lblTerminalDisplay2.Text = string.Empty;
            m_Terminal = terminal;
        }
        #endregion

        #region " Methods "

        /// <summary>
        /// Mirrors the terminal's runtime state onto the two display labels, the status bar and the
        /// toolbar. It is called from terminal event handlers that may run on a worker thread.
        /// </summary>
        private void RefreshUI()
        {
            // When called off the UI thread, it queues a call to itself and returns at once
            // because BeginInvoke does not wait. Any exception from queuing, for example once the
            // window handle no longer exists, is swallowed.
            if (lblTerminalDisplay1.InvokeRequired)
            {
                try
                {
                    RefreshUICallback cb = new RefreshUICallback(this.RefreshUI);
                    this.BeginInvoke(cb);
                }
                catch { }
            }
            else
            {
                lblTerminalDisplay1.Text = m_Terminal.Message;
                lblTerminalDisplay2.Text = m_Terminal.Text;
                UpdateStatusBar();
                // A disconnected communicator replaces the terminal's message with the localized
                // Disconnected text and blanks the second line, whatever Message and Text contain.
                if (m_Terminal.HardwareCommunicator.Status == DeviceStatus.Disconnected)
                {
                    lblTerminalDisplay1.Text = DevicesProperties.Resources.Disconnected;
                    lblTerminalDisplay2.Text = string.Empty;
                }
                // Keeps the toggle in step with the real state. CheckOnClick flips it on every
                // click, even when a start or stop did not happen.
                tsbStartStop.Checked = m_Terminal.IsStarted;

                // The terminal can only be saved while it is stopped.
                tsbSave.Enabled = !m_Terminal.IsStarted;
                // Send now is usable only when a bank terminal exists and is not in bank mode.
                cmdSendTransactions.Enabled = m_Terminal.BankTerminal != null && !m_Terminal.BankTerminal.IsInBankMode;

                // Replaces the designer's fixed HH:mm with the current culture's short time
                // pattern.
                dtSendTransactions.CustomFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern;
            }
        }
        /// <summary>
        /// Fixes the floating window size. The ternary binds before the addition, so the extra 10
        /// applies only to the collapsed height: details shown gives 365, collapsed gives 142, or
        /// 152 when EDLibrary.IsVistaOS is true. When the form is not hosted in a content window,
        /// nothing changes, including tab visibility.
        /// </summary>
        public void SetSize()
        {
            if (ContentWindow != null)
            {
                ContentWindow.FloatWindow.EnableFixedSize = true;
                ContentWindow.FloatWindow.FixedWindowSize = new System.Drawing.Size(465, tsbDetails.Checked ? 365 : 142 + (EDLibrary.IsVistaOS ? 10 : 0));
                tabDetails.Visible = tsbDetails.Checked;
            }
        }
        /// <summary>
        /// Passing true, as happens while the terminal runs, locks every editing control, and false
        /// unlocks them. A few controls follow other state instead, as set in the last lines.
        /// </summary>
        private void DisableControls(bool disabled)
        {
            cmbTerminalClasses.Enabled = txtTerminalName.Enabled = txtTerminalDescription.Enabled = cmbReadModes.Enabled = serialCommunicationControl.Enabled = tcpipCommunicationControl.Enabled = cmbScale.Enabled = cmbBatchController.Enabled = chkDoNotUseCardReader.Enabled = chkUseCardReader.Enabled = chkUseStartButton.Enabled = chkAutoStart.Enabled = chkShowDevice.Enabled = chkUseCardReaderAndKeypad.Enabled = chkUseCreditCard.Enabled = cmbDirection.Enabled = opcCommunicationControl.Enabled = !disabled;
            cmbBankType.Enabled = txtBankIP.Enabled = dtSendTransactions.Enabled = chkEndWeighingWhenNoAmount.Enabled = txtBankIPAddress.Enabled = txtBax.Enabled = chkAutoWeighing.Enabled = chkSplitWeighing.Enabled = chkHEXReader.Enabled = txtMinimumCredit.Enabled = txtANPRMinLoad.Enabled = nupANPRStableTimer.Enabled = !disabled;
            chkFreeTransactions.Enabled = chkFreeQuantity.Enabled = !disabled;
            // Depends only on whether a bank terminal exists. RefreshUI later narrows this further
            // by also checking bank mode.
            cmdSendTransactions.Enabled = m_Terminal.BankTerminal != null;
            // The ANPR test controls work against the running terminal. They are enabled exactly
            // when it is started, which is the reverse of the editing controls.
            btnTest.Enabled = m_Terminal.IsStarted;
            btnANPRClear.Enabled = m_Terminal.IsStarted;
            listANPR.Enabled = m_Terminal.IsStarted;
            // Follows the stored terminal values rather than the check boxes. For example, a
            // stored FreeTransactions of 0 leaves the spinner disabled even when disabled is
            // false.
            nupFreeTransactions.Enabled = (m_Terminal.FreeTransactions > 0) && !disabled;
            txtFreeQuantity.Enabled = (m_Terminal.FreeQuantity > 0) && !disabled;
        }
        /// <summary>
        /// Binds the scale combo to every scale in TerminalLibrary, shown by Name. The index -1
        /// leaves nothing selected until LoadTerminal picks the terminal's scale by Guid.
        /// </summary>
        private void LoadScale()
        {
            System.Collections.ArrayList arrList = new System.Collections.ArrayList();
            foreach (Scale scale in TerminalLibrary.Scales.Values)
            {
                arrList.Add(scale);
            }
            cmbScale.DisplayMember = "Name";
            cmbScale.DataSource = arrList;
            cmbScale.SelectedIndex = -1;
        }
        /// <summary>
        /// Puts batch controllers and batchers into one combo, controllers first. LoadTerminal
        /// matches items by Guid, and SaveTerminal tells the two kinds apart by their runtime type.
        /// </summary>
        private void LoadBatchController()
        {
            System.Collections.ArrayList arrList = new System.Collections.ArrayList();
            foreach (BatchController scale in TerminalLibrary.BatchControllers.Values)
            {
                arrList.Add(scale);
            }
            foreach (Batcher scale in TerminalLibrary.Batchers.Values)
            {
                arrList.Add(scale);
            }
            cmbBatchController.DisplayMember = "Name";
            cmbBatchController.DataSource = arrList;
            cmbBatchController.SelectedIndex = -1;
        }
        /// <summary>
        /// Builds one TerminalClass per class file found in the terminal class folder, loading each
        /// from its file. The folder is created first when missing, so GetFiles always has a
        /// directory to scan, possibly an empty one.
        /// </summary>
        private void LoadTerminalClasses()
        {
            DirectoryInfo diT = new DirectoryInfo(DevicesLibrary.GetDeviceClassPath(DeviceType.Terminal));
            if (diT.Exists == false) diT.Create();

            FileInfo[] deviceClasses = diT.GetFiles("*" + DevicesLibrary.GetDeviceClassExtension());

            System.Collections.ArrayList arrList = new System.Collections.ArrayList();

            foreach (FileInfo file in deviceClasses)
            {
                TerminalClass terminalClass = new TerminalClass();
                terminalClass.FileName = file.Name;
                terminalClass.LoadDeviceClass();
                arrList.Add(terminalClass);
            }

            cmbTerminalClasses.DisplayMember = "Name";
            cmbTerminalClasses.DataSource = arrList;
            cmbTerminalClasses.SelectedIndex = -1;
        }
        private void LoadDirections()
        {
            System.Collections.ArrayList arrList = new System.Collections.ArrayList();
            // Each item carries the enum member's integer value and its localized text, looked up
            // in the resources by member name. This lets LoadTerminal select with an int and
            // SaveTerminal cast back to Directions.
            foreach (string strDirection in Enum.GetNames(typeof(Directions)))
                arrList.Add(new ACComboBoxItem(Convert.ToInt32(Enum.Parse(typeof(Directions), strDirection)), DevicesProperties.Resources.ResourceManager.GetString(strDirection)));
            cmbDirection.DataSource = arrList;
        }
        /// <summary>
        /// Copies every stored setting into the controls. It needs the combos to be filled already,
        /// which TerminalForm_Load ensures by calling the Load methods first.
        /// </summary>
        private void LoadTerminal()
        {
            txtTerminalName.Text = m_Terminal.Name;
            txtTerminalDescription.Text = m_Terminal.Description;
            chkAutoStart.Checked = m_Terminal.AutoStart;
            chkShowDevice.Checked = m_Terminal.ShowDevice;
            // The class is chosen by Guid. If no class file matches, the combo stays empty and
            // ValidateTerminal will refuse to save or start.
            foreach (object item in cmbTerminalClasses.Items)
            {
                if ((item as TerminalClass).Guid == m_Terminal.DeviceClass.Guid) cmbTerminalClasses.SelectedItem = item;
            }
            // A terminal without a communicator gets a serial one here, so the following lines
            // always have a communication type to show.
            if (m_Terminal.HardwareCommunicator == null) m_Terminal.HardwareCommunicator = new TerminalHardwareSerialCommunicator();
            // Setting this raises cmbReadModes_SelectedValueChanged, which shows the panel for the
            // chosen type.
            cmbReadModes.SelectedValue = (int)m_Terminal.HardwareCommunicator.CommunicationType;
            cmbDirection.SelectedValue = (int)m_Terminal.Direction;



            // Only the panel for the active communication type is filled. The other panels keep
            // their designer defaults.
            if (m_Terminal.HardwareCommunicator.CommunicationType == CommunicationType.Serial)
            {
                TerminalHardwareSerialCommunicator serialCommunicator = (TerminalHardwareSerialCommunicator)m_Terminal.HardwareCommunicator;

                serialCommunicationControl.PortName = serialCommunicator.PortName;
                serialCommunicationControl.BaudRates = serialCommunicator.BaudRates;
                serialCommunicationControl.DataBits = serialCommunicator.DataBits;
                serialCommunicationControl.Parity = serialCommunicator.Parity;
                serialCommunicationControl.StopBits = serialCommunicator.StopBits;
                serialCommunicationControl.Handshake = serialCommunicator.Handshake;
                serialCommunicationControl.ReadTimeout = serialCommunicator.ReadTimeout;
                serialCommunicationControl.WriteTimeout = serialCommunicator.WriteTimeout;
                serialCommunicationControl.DTREnabled = serialCommunicator.DTREnabled;
                serialCommunicationControl.RTSEnabled = serialCommunicator.RTSEnabled;
            }
            else if (m_Terminal.HardwareCommunicator.CommunicationType == CommunicationType.TCPIP)
            {
                TerminalHardwareTCPIPCommunication tcpipCommunicator = (TerminalHardwareTCPIPCommunication)m_Terminal.HardwareCommunicator;

                tcpipCommunicationControl.IPAddress = tcpipCommunicator.IPAddress.ToString();
                tcpipCommunicationControl.TCPPort = tcpipCommunicator.TCPPort;
            }
            else if (m_Terminal.HardwareCommunicator.CommunicationType == CommunicationType.OPC)
            {
                TerminalHardwareOPCCommunicator opcCommunicator = (TerminalHardwareOPCCommunicator)m_Terminal.HardwareCommunicator;

                opcCommunicationControl.IPAddress = opcCommunicator.IPAddress;
                opcCommunicationControl.Endpoint = opcCommunicator.Endpoint;
            }

            // A matched scale stops the batch controller from being required. Either a scale or a
            // batch device satisfies validation.
            foreach (object item in cmbScale.Items)
            {
                if (m_Terminal.Scale != null && (item as Scale).Guid == m_Terminal.Scale.Guid)
                {
                    cmbScale.SelectedItem = item;
                    cmbBatchController.Required = false; ;
                }
            }
            // The shared combo is checked against both the terminal's BatchController and its
            // Batcher. Whichever matches is selected and stops the scale from being required.
            foreach (object item in cmbBatchController.Items)
            {
                if (m_Terminal.BatchController != null && (item as Device).Guid == m_Terminal.BatchController.Guid)
                {
                    cmbBatchController.SelectedItem = item;
                    cmbScale.Required = false;
                }
                if (m_Terminal.Batcher != null && (item as Device).Guid == m_Terminal.Batcher.Guid)
                {
                    cmbBatchController.SelectedItem = item;
                    cmbScale.Required = false;
                }
            }


            // Maps the stored mode onto one of five radio buttons. Any other value leaves the
            // designer default, Use card reader, checked.
            switch (m_Terminal.CardReaderMode)
            {
                case CardReaderModes.UseCardReader:
                    chkUseCardReader.Checked = true;
                    break;
                case CardReaderModes.DoNotUseCardReader:
                    chkDoNotUseCardReader.Checked = true;
                    break;
                case CardReaderModes.UseCardReaderAndKeypad:
                    chkUseCardReaderAndKeypad.Checked = true;
                    break;
                case CardReaderModes.UseStartButton:
                    chkUseStartButton.Checked = true;
                    break;
                case CardReaderModes.UseCreditCard:
                    chkUseCreditCard.Checked = true;
                    break;
            }

            // The bank type combo is filled here rather than in Load, from the CardPaymentDevices
            // enum, and then selected by its integer value.
            EDLibrary.LoadComboFromEnum(ref cmbBankType, typeof(CardPaymentDevices));
            cmbBankType.SelectedValue = (int)m_Terminal.BankTerminalType;
            txtBankIP.Text = m_Terminal.BankTerminalIPAddress;
            // DateTime.MinValue stands for "no scheduled send". In that case the picker's check
            // box is cleared and its value falls back to MinDate, because MinValue lies below what
            // the picker accepts.
            dtSendTransactions.Checked = m_Terminal.SendBankTransactionsTime != DateTime.MinValue; ;
            dtSendTransactions.Value = m_Terminal.SendBankTransactionsTime != DateTime.MinValue ? m_Terminal.SendBankTransactionsTime : dtSendTransactions.MinDate;
            chkEndWeighingWhenNoAmount.Checked = m_Terminal.EndWeighingWhenNoAmount;

            chkHEXReader.Checked = m_Terminal.HEXReader;
            chkAutoWeighing.Checked = m_Terminal.AutoWeighing;
            chkSplitWeighing.Checked = m_Terminal.SplitWeighing;

            txtMinimumCredit.Text = m_Terminal.MinimumCredit.ToString();
            lblCurrency.Text = "[" + EDLibrary.DefaultCurrencySymbol + "]";
            txtBankIPAddress.Text = m_Terminal.BankTerminalBankAddress;
            txtBax.Text = m_Terminal.BankTerminalBaxNumber;

            // The values are written before the check boxes. Their CheckedChanged handlers enable
            // the inputs when checked and zero them when unchecked, and they are checked only when
            // the stored value is above 0.
            nupFreeTransactions.Value = m_Terminal.FreeTransactions;
            txtFreeQuantity.Text = m_Terminal.FreeQuantity.ToString();

            chkFreeTransactions.Checked = (m_Terminal.FreeTransactions > 0);
            chkFreeQuantity.Checked = (m_Terminal.FreeQuantity > 0);
            // Runs before the ANPR load is written, so the decimal digits already match the
            // scale's unit when the text is set.
            SetANPRControls();
            txtANPRMinLoad.Text = m_Terminal.ANPRWeightTrigger.ToString();
            nupANPRStableTimer.Value = m_Terminal.ANPRWeightStableTimer;
        }

        /// <summary>
        /// The reverse of LoadTerminal: it reads every control back into m_Terminal and then calls
        /// Save. Both callers run ValidateTerminal first.
        /// </summary>
        private void SaveTerminal()
        {
            m_Terminal.Name = txtTerminalName.Text;
            // The window title and tab text follow the name that was just entered.
            Text = TabText = DevicesProperties.Resources.Terminal + ": "+ m_Terminal.Name;
            m_Terminal.Description = txtTerminalDescription.Text;
            m_Terminal.DeviceClass = cmbTerminalClasses.SelectedValue as TerminalClass;
            m_Terminal.AutoStart = chkAutoStart.Checked;
            m_Terminal.ShowDevice = chkShowDevice.Checked;
            m_Terminal.DeviceClass.FileName = (cmbTerminalClasses.SelectedValue as TerminalClass).FileName;

            // A new communicator of the selected type is always created, so only the settings
            // shown on the panel are carried into it. If the selection is none of the three types,
            // the existing communicator is kept.
            if ((CommunicationType)cmbReadModes.SelectedValue == CommunicationType.Serial)
                m_Terminal.HardwareCommunicator = new TerminalHardwareSerialCommunicator();
            else if ((CommunicationType)cmbReadModes.SelectedValue == CommunicationType.TCPIP)
                m_Terminal.HardwareCommunicator = new TerminalHardwareTCPIPCommunication();
            else if ((CommunicationType)cmbReadModes.SelectedValue == CommunicationType.OPC)
                m_Terminal.HardwareCommunicator = new TerminalHardwareOPCCommunicator();


            if (m_Terminal.HardwareCommunicator.CommunicationType == CommunicationType.Serial)
            {
                TerminalHardwareSerialCommunicator serialCommunicator = (TerminalHardwareSerialCommunicator)m_Terminal.HardwareCommunicator;
                serialCommunicator.PortName = serialCommunicationControl.PortName;
                serialCommunicator.BaudRates = serialCommunicationControl.BaudRates;
                serialCommunicator.DataBits = serialCommunicationControl.DataBits;
                serialCommunicator.Parity = serialCommunicationControl.Parity;
                serialCommunicator.StopBits = serialCommunicationControl.StopBits;
                serialCommunicator.Handshake = serialCommunicationControl.Handshake;
                serialCommunicator.ReadTimeout = serialCommunicationControl.ReadTimeout;
                serialCommunicator.WriteTimeout = serialCommunicationControl.WriteTimeout;
                serialCommunicator.DTREnabled = serialCommunicationControl.DTREnabled;
                serialCommunicator.RTSEnabled = serialCommunicationControl.RTSEnabled;
            }
            else if (m_Terminal.HardwareCommunicator.CommunicationType == CommunicationType.TCPIP)
            {
                TerminalHardwareTCPIPCommunication tcpipCommunicator = (TerminalHardwareTCPIPCommunication)m_Terminal.HardwareCommunicator;
                tcpipCommunicator.IPAddress = tcpipCommunicationControl.IPAddress;
                tcpipCommunicator.TCPPort = tcpipCommunicationControl.TCPPort;
            }
            else if (m_Terminal.HardwareCommunicator.CommunicationType == CommunicationType.OPC)
            {
                TerminalHardwareOPCCommunicator tcpipCommunicator = (TerminalHardwareOPCCommunicator)m_Terminal.HardwareCommunicator;
                tcpipCommunicator.IPAddress = opcCommunicationControl.IPAddress;
                tcpipCommunicator.Endpoint = opcCommunicationControl.Endpoint;
            }

            // With no scale selected, the terminal gets an empty Scale rather than null.
            // SetANPRControls later reads Scale.MeasurementUnit.
            if (cmbScale.SelectedValue != null) m_Terminal.Scale = cmbScale.SelectedValue as Scale;
            else m_Terminal.Scale = new Scale();

            // The runtime type of the shared combo's selection decides which property is set. The
            // other one receives an empty instance, so only one of BatchController and Batcher
            // comes from the selection.
            if (cmbBatchController.SelectedValue is BatchController) m_Terminal.BatchController = cmbBatchController.SelectedValue as BatchController;
            else m_Terminal.BatchController = new BatchController();

            if (cmbBatchController.SelectedValue is Batcher) m_Terminal.Batcher = cmbBatchController.SelectedValue as Batcher;
            else m_Terminal.Batcher = new Batcher();

            // The first checked radio button in this order decides the mode. Since the five share
            // one container, at most one is checked.
            if (chkUseCardReader.Checked) m_Terminal.CardReaderMode = CardReaderModes.UseCardReader;
            else if (chkUseCardReaderAndKeypad.Checked) m_Terminal.CardReaderMode = CardReaderModes.UseCardReaderAndKeypad;
            else if (chkDoNotUseCardReader.Checked) m_Terminal.CardReaderMode = CardReaderModes.DoNotUseCardReader;
            else if (chkUseStartButton.Checked) m_Terminal.CardReaderMode = CardReaderModes.UseStartButton;
            else if (chkUseCreditCard.Checked) m_Terminal.CardReaderMode = CardReaderModes.UseCreditCard;
            m_Terminal.Direction = (Directions)cmbDirection.SelectedValue;
            m_Terminal.BankTerminalType = (CardPaymentDevices)cmbBankType.SelectedValue;
            m_Terminal.BankTerminalIPAddress = txtBankIP.Text;
            // An unchecked picker is stored as MinValue, which LoadTerminal reads back as "no
            // schedule".
            m_Terminal.SendBankTransactionsTime = dtSendTransactions.Checked ? dtSendTransactions.Value : DateTime.MinValue;
            m_Terminal.EndWeighingWhenNoAmount = chkEndWeighingWhenNoAmount.Checked;

            m_Terminal.HEXReader = chkHEXReader.Checked;
            m_Terminal.AutoWeighing = chkAutoWeighing.Checked;
            m_Terminal.SplitWeighing = chkSplitWeighing.Checked;
            // An empty minimum credit text is saved as 0.
            m_Terminal.MinimumCredit = string.IsNullOrEmpty(txtMinimumCredit.Text) ? 0 : Convert.ToDecimal(txtMinimumCredit.Text);
            m_Terminal.ANPRWeightTrigger = Convert.ToDecimal(txtANPRMinLoad.Text);
            m_Terminal.ANPRWeightStableTimer = Convert.ToInt32(nupANPRStableTimer.Value);
            m_Terminal.BankTerminalBankAddress = txtBankIPAddress.Text;
            m_Terminal.BankTerminalBaxNumber = txtBax.Text;

            // An unchecked option is saved as 0, and LoadTerminal re-checks a box only for values
            // above 0. For example, a checked box with 12 stores 12, and an unchecked one stores
            // 0.
            m_Terminal.FreeTransactions = chkFreeTransactions.Checked ? Convert.ToInt32(nupFreeTransactions.Value) : 0;
            m_Terminal.FreeQuantity = chkFreeQuantity.Checked ? Convert.ToDecimal(txtFreeQuantity.Text) : 0;

            m_Terminal.Save();
        }

        /// <summary>
        /// Returns false and switches to the tab that holds the first failing input. The
        /// non-short-circuit | evaluates both operands of each test.
        /// </summary>
        private bool ValidateTerminal()
        {
            if (!cmbTerminalClasses.HasValidSelection | !txtTerminalName.HasValidInput)
            {
                tabDetails.SelectedTab = tpGeneral;
                return false;
            }
            else
            {
                // Uses the terminal's current communicator, not the combo selection, to choose the
                // check. TCP/IP terminals validate only their panel; all others need a valid scale
                // or batch device selection, according to the Required flags that the selection
                // handlers maintain.
                if ((m_Terminal.HardwareCommunicator as TerminalHardwareTCPIPCommunication) != null)
                {
                    if (!tcpipCommunicationControl.HasValidInput)
                    {
                        tabDetails.SelectedTab = tpRead;
                        return false;
                    }
                }
                else if (!cmbScale.HasValidSelection | !cmbBatchController.HasValidSelection)
                {
                    tabDetails.SelectedTab = tpDetails;
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Rebuilds the log box from this month's XML log file for the terminal, newest entry
        /// first. It marshals to the UI thread the same way RefreshUI does.
        /// </summary>
        private void RefreshLog()
        {
            if (txtLog.InvokeRequired)
            {
                try
                {
                    RefreshUICallback cb = new RefreshUICallback(this.RefreshLog);
                    this.BeginInvoke(cb);
                }
                catch { }
            }
            else
            {
                txtLog.Text = string.Empty;
                string filePath = AppDomain.CurrentDomain.BaseDirectory + @"\Logs\";
                // The file name is the Logs folder under the application base, then the terminal
                // name, a space, the year and month as yyyy.MM, and the .Log extension.
                string fileName = filePath + m_Terminal.Name + " " + DateTime.Now.ToString("yyyy.MM") + ".Log";
                DirectoryInfo diLog = new DirectoryInfo(filePath);
                // Creates the Logs folder when missing. The file itself is only read here, never
                // created.
                if (diLog.Exists == false) diLog.Create();

                TerminalLog tLog = new TerminalLog();
                if (File.Exists(fileName))
                {

                    try
                    {
                        tLog.ReadXml(fileName, XmlReadMode.ReadSchema);
                    }
                    catch (Exception exp)
                    {
                        // A file that fails to parse as XML is renamed with a timestamp suffix, so
                        // a later read does not meet it again, and the box stays empty for this
                        // refresh. Other exceptions fall through, and whatever rows were read are
                        // shown.
                        if (exp.Source == "System.Xml")
                        {
                            File.Move(fileName, fileName + "." + DateTime.Now.ToString("yyyyMMddHHmmss"));
                            return;
                        }
                    }
                    // Sorts by EventDate, newest first. Each message is followed by a separator
                    // line of 58 asterisks.
                    DataView eventView = tLog.Tables[0].DefaultView;
                    eventView.Sort = "EventDate DESC";




                    foreach (DataRowView row in eventView)
                    {
                        txtLog.Text += row["Message"] + "\r\n" + new string('*', 58) + "\r\n";
                    }
                }
            }

        }





        /// <summary>
        /// Writes the three status labels, translating enum names through the resource manager. The
        /// terminal status shows "-" while the communicator is disconnected.
        /// </summary>
        private void UpdateStatusBar()
        {
            sslCommunicationType.Text = DevicesProperties.Resources.CommunicationType + " " + m_Terminal.HardwareCommunicator.CommunicationType.ToString();
            sslDeviceStatus.Text = DevicesProperties.Resources.DeviceStatus + " " + DevicesProperties.Resources.ResourceManager.GetString(m_Terminal.HardwareCommunicator.Status.ToString());
            sslTerminalStatus.Text = DevicesProperties.Resources.TerminalStatus + " " + (m_Terminal.HardwareCommunicator.Status == DeviceStatus.Disconnected ? "-" : DevicesProperties.Resources.ResourceManager.GetString(m_Terminal.TerminalStatus.ToString()));
        }

        /// <summary>
        /// Fills the communication controls from the selected class's defaults, only for a terminal
        /// that has never been saved (empty Guid). Every failure is swallowed, such as no class
        /// selected, a missing sample or an unknown enum name, which leaves the controls as far as
        /// they were set.
        /// </summary>
        private void SetDefaultParameters()
        {
            if (m_Terminal.Guid != Guid.Empty) return;
            try
            {
                try
                {
                    // The inner try lets a missing or unparsable default communication type keep
                    // the current selection while still applying the parameters for it.
                    cmbReadModes.SelectedValue = (int)(CommunicationType)Enum.Parse(typeof(CommunicationType), (cmbTerminalClasses.SelectedValue as TerminalClass).Stream[TerminalStreamProperties.DefaultCommunication].Samples);
                }
                catch { }
                if ((CommunicationType)cmbReadModes.SelectedValue == CommunicationType.Serial)
                {

                    // The serial sample holds four ';'-separated enum member names in the order
                    // baud rate, data bits, parity and stop bits. Port, handshake and timeouts are
                    // not touched.
                    string[] defaultParameters = (cmbTerminalClasses.SelectedValue as TerminalClass).Stream[TerminalStreamProperties.DefaultSerialParameters].Samples.Split(new char[] { ';' });
                    serialCommunicationControl.BaudRates = (BaudRates)Enum.Parse(typeof(BaudRates), defaultParameters[0]);
                    serialCommunicationControl.DataBits = (DataBits)Enum.Parse(typeof(DataBits), defaultParameters[1]);
                    serialCommunicationControl.Parity = (Parity)Enum.Parse(typeof(Parity), defaultParameters[2]);
                    serialCommunicationControl.StopBits = (StopBits)Enum.Parse(typeof(StopBits), defaultParameters[3]);
                }
                else if ((CommunicationType)cmbReadModes.SelectedValue == CommunicationType.TCPIP)
                {
                    // The TCP sample is "address;port", and the port is converted to an int.
                    string[] defaultParameters = (cmbTerminalClasses.SelectedValue as TerminalClass).Stream[TerminalStreamProperties.DefaultTCPParameters].Samples.Split(new char[] { ';' });
                    tcpipCommunicationControl.IPAddress = defaultParameters[0];
                    tcpipCommunicationControl.TCPPort = Convert.ToInt32(defaultParameters[1]);
                }
            }
            catch { }
        }
        #endregion

        #region " Event Handlers "
        /// <summary>
        /// Message changes from the terminal redraw the whole display and status bar.
        /// </summary>
        void Terminal_ShowMessage(Terminal sender, TerminalEventArgs e)
        {
            RefreshUI();
        }
        /// <summary>
        /// Text changes take the same full refresh path as messages.
        /// </summary>
        void Terminal_ShowText(Terminal sender, TerminalEventArgs e)
        {
            RefreshUI();
        }
        /// <summary>
        /// The terminal signals new log entries, and the log box is reloaded from the file.
        /// </summary>
        void Terminal_ShowLog(Terminal sender, TerminalEventArgs e)
        {
            RefreshLog();
        }
        /// <summary>
        /// Status changes refresh the display so the status bar and the disconnected text stay
        /// current.
        /// </summary>
        void Terminal_StatusChanged(Terminal sender, TerminalEventArgs e)
        {
            RefreshUI();
        }
        /// <summary>
        /// Device events re-sync the start/stop button, the control locking and the next-send
        /// label.
        /// </summary>
        void Terminal_DeviceEvent(Device sender, DeviceEventArgs e)
        {
            SetStartStop();
        }

        #endregion

        #region " Control Event Handlers "

        /// <summary>
        /// The order matters: the combos are filled before LoadTerminal selects items in them, and
        /// DisableControls and UpdateLanguage run after the values are loaded.
        /// </summary>
        private void TerminalForm_Load(object sender, EventArgs e)
        {
            m_Terminal.DeviceEvent += new DeviceEventHandler(Terminal_DeviceEvent);
            m_Terminal.ShowMessage += new TerminalEventHandler(Terminal_ShowMessage);
            m_Terminal.ShowText += new TerminalEventHandler(Terminal_ShowText);
            m_Terminal.StatusChanged += new TerminalEventHandler(Terminal_StatusChanged);
            m_Terminal.ShowLog += new TerminalEventHandler(Terminal_ShowLog);


            // A new terminal is recognized by its empty Guid. It gets the new-terminal title and
            // opens with details expanded.
            this.Text = m_Terminal.Guid == Guid.Empty ? DevicesProperties.Resources.NewTerminal : "Terminal: " + m_Terminal.Name;
            tsbDetails.Checked = m_Terminal.Guid == Guid.Empty;
            SetStartStop();
            LoadScale();
            LoadBatchController();
            LoadTerminalClasses();
            DevicesLibrary.LoadComboFromEnum(ref cmbReadModes, typeof(CommunicationType), CommunicationType.OPC);
            LoadDirections();
            LoadTerminal();
            SetSize();
            DisableControls(m_Terminal.IsStarted);
            // UpdateLanguage sets Text again in the "Terminal: name" form, so the title assigned
            // above is replaced at this point.
            UpdateLanguage();
            RefreshLog();

            // Removes the Test tab for unsaved terminals, OPC communicators and classes whose
            // lowercased name contains a given substring. With |, all three conditions are
            // evaluated, including DeviceClass.Name for a new terminal.
            if (m_Terminal.Guid == Guid.Empty | m_Terminal.HardwareCommunicator is TerminalHardwareOPCCommunicator | m_Terminal.DeviceClass.Name.ToLower().Contains("precia")) tabDetails.TabPages.Remove(tpTest);
            ShowNextSend();
        }

        /// <summary>
        /// Detaches the five handlers added in Load, so the terminal no longer calls into this form
        /// after it closes. Removing a new delegate works because delegate equality compares target
        /// and method.
        /// </summary>
        private void TerminalForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_Terminal.DeviceEvent -= new DeviceEventHandler(Terminal_DeviceEvent);
            m_Terminal.ShowMessage -= new TerminalEventHandler(Terminal_ShowMessage);
            m_Terminal.ShowText -= new TerminalEventHandler(Terminal_ShowText);
            m_Terminal.StatusChanged -= new TerminalEventHandler(Terminal_StatusChanged);
            m_Terminal.ShowLog -= new TerminalEventHandler(Terminal_ShowLog);

            // Brings the main docking window forward; any failure is ignored.
            try { DevicesLibrary.MainDockManager.FindForm().BringToFront(); } catch { }
        }

        /// <summary>
        /// An invalid form reverts the toggle that CheckOnClick already flipped. Starting saves
        /// first. Stopping asks for confirmation unless a debugger is attached, and answering No
        /// leaves the device running.
        /// </summary>
        private void tsbStartStop_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidateTerminal())
                {
                    tsbStartStop.Checked = !tsbStartStop.Checked;
                    return;
                }
                if (!m_Terminal.IsStarted) SaveTerminal();
                if (m_Terminal.IsStarted && !Debugger.IsAttached && MessageBox.Show(DevicesProperties.Resources.DoYouWantToStopDevice, DevicesProperties.Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
                if (m_Terminal.IsStarted) m_Terminal.Stop(); else m_Terminal.Start();
                SetStartStop();
            }
            catch (Exception msgexp)
            {
                MessageBox.Show(msgexp.Message, DevicesProperties.Resources.Terminal, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Brings everything that depends on the running state into line: the button text and
        /// image, the Reset button, control locking, the displays and the next-send label.
        /// </summary>
        private void SetStartStop()
        {
            tsbStartStop.Text = m_Terminal.IsStarted ? DevicesProperties.Resources.Stop1 : DevicesProperties.Resources.Start1;
            tsbStartStop.Image = m_Terminal.IsStarted ? DevicesProperties.Resources.Stop : DevicesProperties.Resources.Start;
            tsbReset.Enabled = m_Terminal.IsStarted;
            DisableControls(m_Terminal.IsStarted);
            RefreshUI();
            ShowNextSend();
        }

        /// <summary>
        /// Saves only when valid. The ANPR tab is then re-evaluated because the edited name may
        /// have gained or lost "(ANPR)".
        /// </summary>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            if (ValidateTerminal()) SaveTerminal();
            SetANPRControls();
        }

        /// <summary>
        /// An empty name defaults to the chosen class's display text. The class's default
        /// communication settings are then applied when the terminal is new.
        /// </summary>
        private void cmbTerminalClasses_Leave(object sender, EventArgs e)
        {
            if (txtTerminalName.Text.Length == 0)
                txtTerminalName.Text = cmbTerminalClasses.Text;

            SetDefaultParameters();
        }

        /// <summary>
        /// Shows only the panel for the selected communication type, then applies the class
        /// defaults for a new terminal.
        /// </summary>
        private void cmbReadModes_SelectedValueChanged(object sender, EventArgs e)
        {
            serialCommunicationControl.Visible = (CommunicationType)cmbReadModes.SelectedValue == CommunicationType.Serial; ;
            tcpipCommunicationControl.Visible = (CommunicationType)cmbReadModes.SelectedValue == CommunicationType.TCPIP;
            opcCommunicationControl.Visible = (CommunicationType)cmbReadModes.SelectedValue == CommunicationType.OPC;
            SetDefaultParameters();
        }

        /// <summary>
        /// Any exception from the reset is ignored.
        /// </summary>
        private void tsbReset_Click(object sender, EventArgs e)
        {
            try
            {
                m_Terminal.Reset();
            }
            catch { }
        }



        private void tsbClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tsbDetails_Click(object sender, EventArgs e)
        {
            SetSize();
        }
        /// <summary>
        /// Activates the floating window when the pointer enters the toolbar.
        /// </summary>
        private void ControlMouseEnter(object sender, EventArgs e)
        {
            if (ContentWindow != null) ContentWindow.FloatWindow.Activate();
        }
        #endregion

        #region IDeviceEditor Members

        /// <summary>
        /// Exposes the edited terminal through IDeviceEditor.
        /// </summary>
        public TelreTia.Devices.Common.Device Device
        {
            get { return m_Terminal; }
        }

        #endregion

        #region IUICustomize Members
        /// <summary>
        /// Reapplies the localized texts. The first four tab pages are addressed by index, so
        /// General, Hardware setup, Details and the log must stay in those positions; the later
        /// tabs are addressed by field. It ends with a status and display refresh.
        /// </summary>
        public void UpdateLanguage()
        {
            this.tsbReset.Text = DevicesProperties.Resources.Reset1;
            this.tsbDetails.Text = DevicesProperties.Resources.Details;
            this.tsbSave.Text = DevicesProperties.Resources.Save1;
            this.tsbClose.Text = DevicesProperties.Resources.Close1;

            this.tabDetails.TabPages[0].Text = DevicesProperties.Resources.General;
            this.label1.Text = DevicesProperties.Resources.Class;
            this.label2.Text = DevicesProperties.Resources.Name;
            this.label3.Text = DevicesProperties.Resources.Description;
            this.tabDetails.TabPages[1].Text = DevicesProperties.Resources.HardwareSetup;
            this.label4.Text = DevicesProperties.Resources.CommType;
            this.tabDetails.TabPages[2].Text = DevicesProperties.Resources.Details;
            this.label5.Text = DevicesProperties.Resources.Scale;
            this.lblDirection.Text = DevicesProperties.Resources.Direction;
            this.tabDetails.TabPages[3].Text = DevicesProperties.Resources.WeighingsLog;
            Text = TabText = DevicesProperties.Resources.Terminal + ": "+ m_Terminal.Name;
            chkAutoStart.Text = DevicesProperties.Resources.AutoStart;
            chkShowDevice.Text = DevicesProperties.Resources.ShowDevice;
            tpPayment.Text = DevicesProperties.Resources.Payment;
            lblBankType.Text = DevicesProperties.Resources.PaymentType;
            lblBankIP.Text = DevicesProperties.Resources.IPAddress;
            lblSendTransactions.Text = DevicesProperties.Resources.SendTransactions;
            cmdSendTransactions.Text = DevicesProperties.Resources.SendNow;
            lblMinimumCredit.Text = DevicesProperties.Resources.MinCredit;
            serialCommunicationControl.UpdateLanguage();
            tcpipCommunicationControl.UpdateLanguage();
            lblANPRMinLoad.Text = DevicesProperties.Resources.MinLoad;
            lblANPRStableTimer.Text = DevicesProperties.Resources.StableTimer;
            groupANPRParam.Text = DevicesProperties.Resources.ANPRParameters;
            groupANPRTest.Text = DevicesProperties.Resources.ANPRTest;
            btnTest.Text = DevicesProperties.Resources.ANPRBtnTest;
            btnANPRClear.Text = DevicesProperties.Resources.ANPRClear;
            chkAutoWeighing.Text = DevicesProperties.Resources.AutoWeighing;
            chkSplitWeighing.Text = DevicesProperties.Resources.SplitWeighing;
            chkHEXReader.Text = DevicesProperties.Resources.HEXReader;
            chkFreeTransactions.Text = DevicesProperties.Resources.FreeTransactions;
            // The free quantity label includes the database measurement unit symbol in brackets.
            chkFreeQuantity.Text = DevicesProperties.Resources.FreeQuantity + " [" + BOLibrary.DatabaseMU.Symbol + "]";
            UpdateStatusBar();
            RefreshUI();
        }

        /// <summary>
        /// Part of IUICustomize; it takes no action on this form.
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
        /// A scale or a batch device is enough on its own. Picking a scale clears both Required
        /// flags, and clearing it makes the batch controller required again while the scale's own
        /// flag stays as it was.
        /// </summary>
        private void cmbScale_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cmbScale.SelectedValue != null)
            {
                cmbScale.Required = false;
                cmbBatchController.Required = false;
            }
            else cmbBatchController.Required = true;
        }

        /// <summary>
        /// The mirror of the scale handler: picking a batch device clears both flags, and clearing
        /// it makes the scale required.
        /// </summary>
        private void cmbBatchController_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cmbBatchController.SelectedValue != null)
            {
                cmbScale.Required = false;
                cmbBatchController.Required = false;
            }
            else cmbScale.Required = true;
        }

        /// <summary>
        /// Checks the bank terminal reached through TerminalController before sending. The button
        /// is disabled until a later RefreshUI finds the bank terminal out of bank mode.
        /// </summary>
        private void cmdSendTransactions_Click(object sender, EventArgs e)
        {
            if (m_Terminal.TerminalController.Terminal.BankTerminal == null)
                MessageBox.Show("No payment terminal is selected!", DevicesProperties.Resources.Terminal, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (m_Terminal.TerminalController.Terminal.BankTerminal.IsInBankMode)
                MessageBox.Show("This operation is not allowed at this time, the payment terminal is in bank mode! Please try again later.", DevicesProperties.Resources.Terminal, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                cmdSendTransactions.Enabled = false;
                m_Terminal.TerminalController.SendBankTransactions();
            }
        }

        /// <summary>
        /// Shows the controller's next send time in the culture's short date and time patterns, or
        /// "N/A" when the picker's check box is cleared. It reads the picker, not the saved value.
        /// </summary>
        private void ShowNextSend()
        {
            lblNextSend.Text = (dtSendTransactions.Checked ? m_Terminal.TerminalController.GetNextToSendBankTransactionsTime().ToString(Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern) : "N/A");
        }

        /// <summary>
        /// The ANPR tab exists only when the terminal name contains "(ANPR)" in any letter case.
        /// Kilograms get 0 decimals on the minimum load and tonnes get 2; other units leave the
        /// field unchanged. Any exception removes the tab.
        /// </summary>
        private void SetANPRControls()
        {
            try
            {
                if (!m_Terminal.Name.ToUpper().Contains("(ANPR)"))
                    tabDetails.TabPages.Remove(tpANPR);
                else if (m_Terminal.Name.ToUpper().Contains("(ANPR)") && !tabDetails.TabPages.Contains(tpANPR))
                    tabDetails.TabPages.Add(tpANPR);

                if (m_Terminal.Scale.MeasurementUnit == MeasurementUnits.Kg)
                {
                    lblANPRMinWeightUnit.Text = "kg";
                    txtANPRMinLoad.MaskedDecimalDigits = 0;

                }
                else if (m_Terminal.Scale.MeasurementUnit == MeasurementUnits.Tonn)
                {
                    lblANPRMinWeightUnit.Text = "tonn";
                    txtANPRMinLoad.MaskedDecimalDigits = 2;
                }
            }
            catch
            {
                tabDetails.TabPages.Remove(tpANPR);
            }
        }

        /// <summary>
        /// The controller returns plates separated by '|'. The trailing bar is trimmed and the
        /// plates are numbered from 1, so "AB1|CD2|" lists a header, "1: AB1" and "2: CD2". Errors
        /// are swallowed, and the cursor is restored in finally.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                listANPR.Items.Clear();
                this.Cursor = Cursors.WaitCursor;
                string result = m_Terminal.TerminalController.GetANPRTest();
                if (!string.IsNullOrEmpty(result))
                {
                    try
                    {
                        listANPR.Items.Add(DevicesProperties.Resources.ANPRPlatesFound + ":");
                        string[] plates = result.TrimEnd('|').Split(new char[] { '|' });
                        int i = 1;
                        foreach (string strLine in plates)
                        {
                            listANPR.Items.Add(i++ + ": " + strLine);
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
                else listANPR.Items.Add(DevicesProperties.Resources.ANPRNotFound);
            }
            catch (Exception)
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnANPRClear_Click(object sender, EventArgs e)
        {
            listANPR.Items.Clear();
        }

        /// <summary>
        /// Unchecking disables the spinner and zeroes it, which matches how SaveTerminal stores an
        /// unchecked option.
        /// </summary>
        private void chkFreeTransactions_CheckedChanged(object sender, EventArgs e)
        {
            nupFreeTransactions.Enabled = chkFreeTransactions.Checked;
            if (!chkFreeTransactions.Checked) nupFreeTransactions.Value = 0;
        }

        /// <summary>
        /// Unchecking disables the quantity box and resets its text to "0".
        /// </summary>
        private void chkFreeQuantity_CheckedChanged(object sender, EventArgs e)
        {
            txtFreeQuantity.Enabled = chkFreeQuantity.Checked;
            if (!chkFreeQuantity.Checked) txtFreeQuantity.Text = "0";
        }

        /// <summary>
        /// Arms two outcomes before calling TestConnection: ConnectionTested reports success, and
        /// the 5000 ms timer reports failure. Whichever comes first stops the timer, detaches both
        /// handlers and re-enables the button through SetTestResult. If TestConnection throws, its
        /// message is appended while the timer keeps running.
        /// </summary>
        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            lblTestConnection.Text = "Starting connection test...\r\n";
            try
            {
                m_Terminal.ConnectionTested += new TerminalEventHandler(m_Terminal_ConnectionTested);
                m_TestConnectionTimer.Elapsed += new System.Timers.ElapsedEventHandler(m_TestConnectionTimer_Elapsed);
                m_TestConnectionTimer.Interval = 5000;
                m_TestConnectionTimer.Start();
                btnTestConnection.Enabled = false;
                m_Terminal.TestConnection();
            }
            catch(Exception exp)
            {
                lblTestConnection.Text += exp.Message + "\r\n";
            }
        }

        /// <summary>
        /// No ConnectionTested within five seconds counts as failure. This runs on a thread-pool
        /// thread, so the label is updated through SetTestResult.
        /// </summary>
        void m_TestConnectionTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            m_TestConnectionTimer.Stop();
            m_Terminal.ConnectionTested -= new TerminalEventHandler(m_Terminal_ConnectionTested);
            m_TestConnectionTimer.Elapsed -= new System.Timers.ElapsedEventHandler(m_TestConnectionTimer_Elapsed);
            SetTestResult("Connection failed!");
        }

        /// <summary>
        /// The terminal confirmed the connection before the timeout. The same cleanup as the
        /// timeout path keeps a later Elapsed from reporting failure.
        /// </summary>
        void m_Terminal_ConnectionTested(Terminal sender, TerminalEventArgs e)
        {
            m_TestConnectionTimer.Stop();
            m_Terminal.ConnectionTested -= new TerminalEventHandler(m_Terminal_ConnectionTested);
            m_TestConnectionTimer.Elapsed -= new System.Timers.ElapsedEventHandler(m_TestConnectionTimer_Elapsed);
            SetTestResult("Connection successfully tested!");
        }

        /// <summary>
        /// Appends the result to the label and re-enables the test button, queuing itself onto the
        /// UI thread when called from the timer or a terminal event.
        /// </summary>
        private void SetTestResult(string result)
        {
            if (lblTestConnection.InvokeRequired)
            {
                try
                {
                    SetTestResultCallback cb = new SetTestResultCallback(SetTestResult);
                    this.BeginInvoke(cb, result);
                }
                catch { }
            }
            else
            {
                lblTestConnection.Text += result;
                btnTestConnection.Enabled = true;
            }
        }

    }
}
