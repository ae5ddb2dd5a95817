#region *** Using declaration ***
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Globalization;

using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Payments;
using TelreTia.Common.Editors;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.Settings;
using TelreTia.Common.Localization;
using TelreTia.Common.UIControls;
using TelreTia.Devices.Common;
using TelreTia.Devices.PreciaMolen;
#endregion
namespace TelreTia.Devices
{
    /// <summary>
    /// A software abstraction of the Terminal
    /// </summary>
    public class Terminal : Device
    {
        #region *** Controller Initialization ***
        TerminalController m_TerminalController;
        #endregion

        #region *** Terminal Variables declaration***

        internal char RST;
        internal char ESC;
        internal char ETX;
        internal char CR;
        internal char LF;
        internal char FF;
        internal char BS;
        internal char ALPHA;
        internal char F1;
        internal char F2;
        // Terminal Display and Print areas
        internal Point TERMINAL_AREA_FROM;
        internal Point TERMINAL_AREA_TO;
        internal Point DISPLAY_AREA_FROM;
        internal Point DISPLAY_AREA_TO;
        internal Point COMMANDS_AREA_TO = new Point(52, 22);
        internal Point PRINT_ERROR_FROM;
        internal Point PRINT_ERROR_TO;
        internal Point PRINT_CONTROL_FROM;
        internal Point PRINT_CONTROL_TO;
        internal Point PRINT_CONTROL_COPY;
        internal int PRINT_INTERVAL = 7;
        internal Point RECEIPT_AREA_FROM;
        internal Point RECEIPT_AREA_TO;
        internal Point WEIGHT_AREA_FROM;
        internal Point WEIGHT_AREA_TO;
        internal string CLR;
        // Text Received
        internal string input = String.Empty;
        internal string tmpString =  String.Empty;

        internal bool keyPadLocked = true;
        internal bool readerLocked = true;

        /// <summary>
        /// Current weight as received from the Scale
        /// </summary>
        internal double weight = 0.0;
        /// <summary>
        /// Flag to show when weight is to be sent to display
        /// </summary>
        bool m_ShowWeightOnDisplay = false;
        /// <summary>
        /// The mode for the cardReader
        /// </summary>
        private CardReaderModes CARD_READER_MODE;
        /// <summary>
        /// The current status of the Terminal
        /// </summary>
        private TerminalStatuses m_TerminalStatus = TerminalStatuses.Ready;
        #endregion

        #region *** Terminal Integreted with Weighing PC Software ***
        bool m_IntegratedDevices = true;
        string m_DefaultLanguage = String.Empty;
        bool m_UseActivex = false;
        bool m_UsePreciaTCP = false;
        bool m_UseGardianeDll = false;
        PreciaMolenAX m_ActiveX = null;
        PreciaMolenTCP m_PreciaTCP = null;
        GardianeTerminal m_Gardiane = null;

        int m_LeadingChars = 0;
        #endregion

        #region *** Properties ***
        Scale m_Scale = new Scale();

        public Scale Scale
        {
            get { return m_Scale; }
            set { m_Scale = value; }
        }

        BatchController m_BatchController = new BatchController();

        public BatchController BatchController
        {
            get { return m_BatchController; }
            set { m_BatchController = value; }
        }

        Batcher m_Batcher = new Batcher();

        public Batcher Batcher
        {
            get { return m_Batcher; }
            set { m_Batcher = value; }
        }
        #endregion

        #region *** Exclusive Terminal Properties ***
        TelreTia.Common.BusinessObjects.Directions m_Direction = TelreTia.Common.BusinessObjects.Directions.Both;
        TelreTia.Common.Payments.CardPaymentDevices m_BankTerminalType = TelreTia.Common.Payments.CardPaymentDevices.None;
        string m_BankTerminalIPAddress = string.Empty;
        string m_BankTerminalBaxNumber = string.Empty;
        string m_BankTerminalBankAddress = string.Empty;
        TelreTia.Common.Payments.ICardPayment m_BankTerminal = null;
        int m_ValidityFirstWeighing = 0;
        bool m_AutoWeighing = false;
        bool m_SplitWeighing = false;
        DateTime m_SendBankTransactionsTime = DateTime.MinValue;
        bool m_EndWeighingWhenNoAmount = false;
        bool m_HEXReader = false;
        bool m_HEXReaderAltCode = false;
        decimal m_MinimumCredit = new decimal(100);

        /// <summary>
        /// Holds the direction from and towards the weighing site
        /// </summary>
        public TelreTia.Common.BusinessObjects.Directions Direction
        {
            get { return m_Direction; }
            set { m_Direction = value; }
        }
        /// <summary>
        /// Holds the type of bank terminal used
        /// </summary>
        public TelreTia.Common.Payments.CardPaymentDevices BankTerminalType
        {
            get { return m_BankTerminalType; }
            set { m_BankTerminalType = value; }
        }
        /// <summary>
        /// Holds the TCP/IP address of the bank terminal used
        /// </summary>
        public string BankTerminalIPAddress
        {
            get { return m_BankTerminalIPAddress; }
            set { m_BankTerminalIPAddress = value; }
        }
         /// <summary>
        /// The instance of the Bank 
        /// </summary>
        public TelreTia.Common.Payments.ICardPayment BankTerminal
        {
            get { return m_BankTerminal; }
            set { m_BankTerminal = value; }
        }
        /// <summary>
        /// Holds the BAX number of the bank terminal
        /// </summary>
        public string BankTerminalBaxNumber
        {
            get { return m_BankTerminalBaxNumber; }
            set { m_BankTerminalBaxNumber = value; }
        }
        /// <summary>
        /// Holds the bank address of the bank terminal
        /// </summary>
        public string BankTerminalBankAddress
        {
            get { return m_BankTerminalBankAddress; }
            set { m_BankTerminalBankAddress = value; }
        }
        /// <summary>
        /// The Validity time for the first weighing on a transaction
        /// </summary>
        public int ValidityFirstWeighing
        {
            get { return m_ValidityFirstWeighing; }
            set { m_ValidityFirstWeighing = value; }
        }
        /// <summary>
        /// Enable Auto Weighing 
        /// </summary>
        public bool AutoWeighing
        {
            get { return m_AutoWeighing; }
            set { m_AutoWeighing = value; }
        }
        /// <summary>
        /// Enable Split Weighing
        /// </summary>
        public bool SplitWeighing
        {
            get { return m_SplitWeighing; }
            set { m_SplitWeighing = value; }
        }
        /// <summary>
        /// Send to bank transactions by the Terminal
        /// </summary>
        public DateTime SendBankTransactionsTime
        {
            get { return m_SendBankTransactionsTime; }
            set { m_SendBankTransactionsTime = value; }
        }
        /// <summary>
        /// End weighing mode as soon as Amount = 0
        /// </summary>
        public bool EndWeighingWhenNoAmount
        {
            get { return m_EndWeighingWhenNoAmount; }
            set { m_EndWeighingWhenNoAmount = value; }
        }
        /// <summary>
        /// Money needed in axcount to enable the terminal
        /// </summary>
        public decimal MinimumCredit
        {
            get { return m_MinimumCredit; }
            set { m_MinimumCredit = value; }
        }
        /// <summary>
        /// Activate communication with a hex reader instead of the terminal keypad
        /// </summary>
        public bool HEXReader
        {
            get { return m_HEXReader; }
            set { m_HEXReader = value; }
        }
        /// <summary>
        /// Prefix all input chars with ESC as specified in old plates
        /// </summary>
        public bool HEXReaderAltCode
        {
            get { return m_HEXReaderAltCode; }
            set { m_HEXReaderAltCode = value; }
        }
        #endregion
        #region *** Properties for Auto License Plate Recognition ***

        private decimal m_ANPRWeightTrigger = 400;
        private int m_ANPRWeightStableTimer = 5;
        /// <summary>
        /// The reference weight to send ANPR pictures
        /// </summary>
        public decimal ANPRWeightTrigger
        {
            get { return m_ANPRWeightTrigger; }
            set { m_ANPRWeightTrigger = value; }
        }
        /// <summary>
        /// Timer in seconds to wait for the weight to stabilize before sending ANPR pictures
        /// </summary>
        public int ANPRWeightStableTimer
        {
            get { return m_ANPRWeightStableTimer; }
            set { m_ANPRWeightStableTimer = value; }
        }
        #endregion

        #region *** Properties for char translations ***
        string m_InputCharTranslation = string.Empty;
        /// <summary>
        /// Holds the translation necessary for HexReader when input comes from the terminal
        /// </summary>
        public string InputCharTranslation
        {
            get { return m_InputCharTranslation; }
            set { m_InputCharTranslation = value; }
        }
        string m_OutputCharTranslation = string.Empty;
        /// <summary>
        /// Holds the translation necessary for HexReader when output goes to the terminal
        /// </summary>
        public string OutputCharTranslation
        {
            get { return m_OutputCharTranslation; }
            set { m_OutputCharTranslation = value; }
        }
        #endregion

        #region *** Properties for additional departments (Salg Anlegg etc.)***
        string m_DepartmentIDs = string.Empty;
        /// <summary>
        /// Holds the selected Department for this Terminal
        /// </summary>
        public string DepartmentIDs
        {
            get { return m_DepartmentIDs; }
            set { m_DepartmentIDs = value; }
        }
        #endregion

        #region *** Properties for printing and label ***
        string m_PrinterName = string.Empty;

        /// <summary>
        /// Holds the name of the selected printer for receipt. Used by legacies
        /// </summary>
        public string PrinterName
        {
            get { return m_PrinterName; }
            set { m_PrinterName = value; }
        }

        string m_LabelPrinter = string.Empty;
        /// <summary>
        /// Holds the name of the selected label printer.
        /// </summary>
        public string LabelPrinter
        {
            get { return m_LabelPrinter; }
            set { m_LabelPrinter = value; }
        }
        string m_LabelTemplate = string.Empty;
        /// <summary>
        /// Holds the path to the loadad label template.
        /// </summary>
        public string LabelTemplate
        {
            get { return m_LabelTemplate; }
            set { m_LabelTemplate = value; }
        }
        int m_LabelCopies = 0;

        /// <summary>
        /// Holds the number of label copies
        /// </summary>
        public int LabelCopies
        {
            get { return m_LabelCopies; }
            set { m_LabelCopies = value; }
        }
        #endregion

        #region *** Properties for Free material or Free quantity****
        int m_FreeTransactions = 0;
        decimal m_FreeQuantity = decimal.Zero;
        /// <summary>
        /// Total number of transactions that will be given for Free on this Terminal
        /// </summary>
        public int FreeTransactions
        {
            get { return m_FreeTransactions; }
            set { m_FreeTransactions = value; }
        }
        /// <summary>
        /// Total Quantity of material that will be given for Free on this Terminal
        /// </summary>
        public decimal FreeQuantity
        {
            get { return m_FreeQuantity; }
            set { m_FreeQuantity = value; }
        }
        #endregion

        #region *** Properties for modes of operations ***
        bool m_ScannerMode = false;
        bool m_ReadOnlyVehicles = false;
        int m_ProductRefNo = 0;
        int m_StorageRefNo = 0;

        /// <summary>
        /// Terminal waits for expediciton input after reading a ticket
        /// </summary>
        public bool ScannerMode
        {
            get { return m_ScannerMode; }
            set { m_ScannerMode = value; }
        }
        public bool ReadOnlyVehicles
        {
            get { return m_ReadOnlyVehicles; }
            set { m_ReadOnlyVehicles = value; }
        }
        /// <summary>
        /// Keeps a RefNo for a fixed product 
        /// </summary>
        public int ProductRefNo
        {
            get { return m_ProductRefNo; }
            set { m_ProductRefNo = value; }
        }
        /// <summary>
        /// Keeps a RefNo for a fixed storage
        /// </summary>
        public int StorageRefNo
        {
            get { return m_StorageRefNo; }
            set { m_StorageRefNo = value; }
        }
        #endregion

        #region *** Constructors ***
        /// <summary>
        /// Initializes a Terminal object 
        /// </summary>
        public Terminal()
            : base()
        {
            // Set device type
            this.DeviceType = DeviceType.Terminal;
            // Set Device Class
            DeviceClass = new TerminalClass();
            // Set communicator
            HardwareCommunicator = new TerminalHardwareSerialCommunicator();
            //Copy the Terminal table from TerminalDefinition
            // to the Terminal configuration First remmber to
            // remove the dummy Table
            TerminalDefinition configDef = new TerminalDefinition();
            // The Terminal table is removed from the definition set before being added, because a
            // DataTable can belong to only one DataSet.
            DataTable terminalTable = configDef.Tables["Terminal"];
            configDef.Tables.Remove(terminalTable);
            DeviceConfiguration.Tables.Add(terminalTable);

            // Initialize the Controller
            m_TerminalController = new TerminalController(this);
        }
        #endregion

        #region *** Status ***
        public TerminalStatuses TerminalStatus
        {
            get { return m_TerminalStatus; }
            set
            {
                // The status is stored first, so StatusChanged subscribers read the new value.
                m_TerminalStatus = value;
                // Notify about status changed
                OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.StatusChanged));
            }
        }
        #endregion

        #region *** Text Property ***
        public string Text
        {
            // Text trims the buffer, so input made only of spaces counts as empty.
            get { return input.Trim(); }
        }
        #endregion

        #region *** Controller and integration Properties ***
        /// <summary>
        /// The current message of the controller
        /// </summary>
        public string Message
        {
            get { return m_TerminalController.Message; }
        }
        /// <summary>
        /// The controller of this Terminal
        /// </summary>
        public TerminalController TerminalController
        {
            get { return m_TerminalController; }
        }
        /// <summary>
        /// Whether the terminal is driven directly through terminal commands
        /// </summary>
        public bool IntegratedDevices
        {
            get { return m_IntegratedDevices; }
            set { m_IntegratedDevices = value; }
        }
        public PreciaMolenAX ActiveX
        {
            get { return m_ActiveX; }
        }
        public PreciaMolenTCP PreciaTCP
        {
            get { return m_PreciaTCP; }
        }
        public GardianeTerminal Gardiane
        {
            get { return m_Gardiane; }
        }
        #endregion

        #region *** Delegate and Event Definition ***
        //Fires when the display from the Terminal should be prepared to show the helptext.
        public event TerminalEventHandler ShowText;
        //Fires when the display from the Terminal should be prepared to show current task.
        public event TerminalEventHandler ShowMessage;
        //Fires when the display from the Terminal should be prepared to show current task.
        public event TerminalEventHandler ShowLog;
        //Fires when an error is found that should be shown
        public event TerminalEventHandler ShowError;
        //Fires when the display from the Terminal should be prepared to show current task.
        public event TerminalEventHandler BarCodeAquired;
        //Fires when the barcode reader is locked
        public event TerminalEventHandler BarCodeReaderLocked;
        //Fires when Text arrives
        public event TerminalEventHandler TextAquired;
        //Fires for every char pressed on teh terminal
        public event TerminalEventHandler TextRequested;
        //Fires if anything happens with the connection to the terminal
        public event TerminalEventHandler DeviceError;
        //Fires for every char pressed on teh terminal
        public event TerminalEventHandler KeyAquired;
        //Fires when Enter is pressed and the keyboard is locked
        public event TerminalEventHandler KeyboardLocked;
        //Fires when a position has been acquired
        public event TerminalEventHandler PositionAquired;
        //Fires when a position has been requested
        public event TerminalEventHandler PositionRequested;
        //Fires when the display from the Terminal should be prepared to show current task.
        public event TerminalEventHandler TerminalResetRequested;
        //Fires when the status of the Device changes.
        public event TerminalEventHandler StatusChanged;
        //Fires when the Device is reseted.
        public event TerminalEventHandler TerminalReseted;
        //Fires when the printer throws an error.
        public event TerminalEventHandler PrinterError;
        //Fires when the Device receives an F1 char (only plate recognise system).
        public event TerminalEventHandler F1Aquired;
        //Fires when the Device receives an F2 char (only plate recognise system).
        public event TerminalEventHandler F2Aquired;
        //Fires when the Device receives an Print char (only plate recognise system).
        public event TerminalEventHandler PrintRequested;
        //Fires when the Device receives "TestConnection" as an event from the first step (inside the software to answear to the request).
        public event TerminalEventHandler ConnectionTested;

        #region *** Terminal Controller Event Handlers ***
        private void TerminalController_ShowError(Terminal sender, TerminalEventArgs e)
        {
            if (ShowError != null)
                ShowError(sender, e);
        }

        private void TerminalController_ShowMessage(Terminal sender, TerminalEventArgs e)
        {
            // Fire the delegate
            if (ShowMessage != null)
                ShowMessage(sender, e);
        }

        private void TerminalController_ShowText(Terminal sender, TerminalEventArgs e)
        {
            // Fire the delegate
            if (ShowText != null)
                ShowText(sender, e);
        }
        private void TerminalController_ShowLog(Terminal sender, TerminalEventArgs e)
        {
            // Fire the delegate
            if (ShowLog != null)
                ShowLog(sender, e);
        }

        #endregion
        #endregion
        #region *** Override Public Methods ***
        /// <summary>
        /// Starts a Terminal
        /// </summary>
        public override void Start()
        {
            try
            {
                if (IsStarted)
                    return;

                // Initialize variables to be used, using configuration data
                InitializeVariables();

                //Connect the DataAcquired to the Internal logic, and start Internal communicator
                HardwareCommunicator.DataReceived += new EventHandler(HardwareCommunicator_DataReceived);
                HardwareCommunicator.Start();

                // A non-empty Reset command in the terminal class means the terminal is driven
                // directly by terminal commands. An empty one means the PC integration or a
                // message-based path is used.
                m_IntegratedDevices = (DeviceClass as TerminalClass).Stream[TerminalStreamProperties.Reset].Samples.ToString().Trim() != string.Empty;
                
                #region *** Activate ActiveX or PreciaTCP if specified in XML ***
                try
                {
                    // The QueryCursorPosition sample is reused as a mode selector: "ActiveX",
                    // "TCP" or "Gardiane" picks the vendor integration. Any other value leaves all
                    // three flags false.
                    if ((DeviceClass as TerminalClass).Stream[TerminalStreamProperties.QueryCursorPosition].Samples.ToString().Trim() == "ActiveX") m_UseActivex = true;
                    if ((DeviceClass as TerminalClass).Stream[TerminalStreamProperties.QueryCursorPosition].Samples.ToString().Trim() == "TCP") m_UsePreciaTCP = true;
                    if ((DeviceClass as TerminalClass).Stream[TerminalStreamProperties.QueryCursorPosition].Samples.ToString().Trim() == "Gardiane") m_UseGardianeDll = true;
                    #region *** set event handlers ***
                    try
                    {
                        if (m_UseActivex)
                        {
                            m_ActiveX = new PreciaMolenAX();
                            m_ActiveX.OnBadge += new MachineEventHandler(m_ActiveX_OnBadge);
                            m_ActiveX.OnKeyPressed += new MachineEventHandler(m_ActiveX_OnKeyPressed);
                            m_ActiveX.OnKeyboardInput += new MachineEventHandler(m_ActiveX_OnKeyboardInput);
                        }
                        // m_LeadingChars is read from the CursorPositioning sample as an integer.
                        // If that sample is not a number the read throws, and after the ActiveX
                        // hookup it is skipped silently.
                        m_LeadingChars = Convert.ToInt32((DeviceClass as TerminalClass).Stream[TerminalStreamProperties.CursorPositioning].Samples);
                    }
                    catch { }
                    try
                    {
                        if (m_UsePreciaTCP)
                        {
                            // Precia TCP reuses the connection object owned by the scale's TCP
                            // communicator, so the scale must be assigned and use TCP before
                            // Start.
                            m_PreciaTCP = (m_Scale.HardwareCommunicator as ScaleHardwareTCPIPCommunication).m_PreciaTCP as PreciaMolenTCP;
                            m_PreciaTCP.OnBadge += new MachineEventHandler(m_PreciaTCP_OnBadge);
                            m_PreciaTCP.OnKeyPressed += new MachineEventHandler(m_PreciaTCP_OnKeyPressed);
                            m_PreciaTCP.OnKeyboardInput += new MachineEventHandler(m_PreciaTCP_OnKeyboardInput);
                        }
                        m_LeadingChars = Convert.ToInt32((DeviceClass as TerminalClass).Stream[TerminalStreamProperties.CursorPositioning].Samples);
                    }
                    catch { }
                    try
                    {
                        if (m_UseGardianeDll)
                        {
                            (HardwareCommunicator as TerminalHardwareSerialCommunicator).UseGardiane = true;
                            // For Gardiane the serial port is restarted without the data handler,
                            // and the Modbus settings are copied from that port.
                            HardwareCommunicator.DataReceived -= new EventHandler(HardwareCommunicator_DataReceived);
                            HardwareCommunicator.Stop();
                            HardwareCommunicator.Start();
                            m_Gardiane = new GardianeTerminal();
                            m_Gardiane.Modbus.PortName = (HardwareCommunicator as TerminalHardwareSerialCommunicator).PortName;
                            BaudRates baudrate = (HardwareCommunicator as TerminalHardwareSerialCommunicator).BaudRates;
                            // Only the listed baud rates are mapped. Any other rate leaves the
                            // Modbus default in place.
                            if (baudrate == BaudRates.Br1200) m_Gardiane.Modbus.BaudRate = 1200;
                            else if (baudrate == BaudRates.Br2400) m_Gardiane.Modbus.BaudRate = 2400;
                            else if (baudrate == BaudRates.Br4800) m_Gardiane.Modbus.BaudRate = 4800;
                            else if (baudrate == BaudRates.Br9600) m_Gardiane.Modbus.BaudRate = 9600;
                            else if (baudrate == BaudRates.Br19200) m_Gardiane.Modbus.BaudRate = 19200;
                            else if (baudrate == BaudRates.Br115200) m_Gardiane.Modbus.BaudRate = 115200;
                            m_Gardiane.Modbus.Parity = (HardwareCommunicator as TerminalHardwareSerialCommunicator).Parity;
                            DataBits databits = (HardwareCommunicator as TerminalHardwareSerialCommunicator).DataBits;
                            if (databits == DataBits.Db8) m_Gardiane.Modbus.DataBits = 8;
                            else if (databits == DataBits.Db7) m_Gardiane.Modbus.DataBits = 7;
                            else if (databits == DataBits.Db6) m_Gardiane.Modbus.DataBits = 6;
                            else if (databits == DataBits.Db5) m_Gardiane.Modbus.DataBits = 5;
                            m_Gardiane.Modbus.StopBits = (HardwareCommunicator as TerminalHardwareSerialCommunicator).StopBits;
                            m_Gardiane.Start();
                            m_Scale.WeightChanged += new ScaleEventHandler(m_Gardiane.OnWeightChanged);
                            // Output 2 is switched on and output 1 off, marked "on" and "green" in
                            // the original code.
                            m_Gardiane.SetOutput(2, true);// on
                            m_Gardiane.SetOutput(1, false);// green
                        }
                    }
                    catch { }
                    #endregion
                }
                catch (Exception) { m_UseActivex = false; m_UsePreciaTCP = false; m_UseGardianeDll = false; }
                #endregion

                #region *** Show Connected ***
                // In PC-integration mode over TCP, announcing "Connected" is what leads the PC to
                // reply with its language and printer.
                if (!m_IntegratedDevices && HardwareCommunicator.CommunicationType == CommunicationType.TCPIP){ HardwareCommunicator.Write(Name + "|" + Guid.ToString() + "|" + "Connected" + "|" + "" + "|" + Guid.ToString() + ManagerLibrary.EOF); }
                #endregion

                #region *** Reset, DisplayClear, WeightClear ***
                // Reset, clear and weight clear need InitializeVariables and the communicator to
                // be started, so they come after both.
                SendTerminalCommand(TerminalStreamProperties.Reset);
                DisplayClear();
                WeightClear();
                #endregion

                #region *** Payment Terminal ***
                StartPaymentTerminal();
                #endregion

                // Load the Step Resources from text file
                try
                {
                    if (new FileInfo("Terminal\\Resources.txt").Exists)
                    {
                        // The resource file is read as code page 1252. A missing file leaves the
                        // current resource texts unchanged.
                        TextReader tReader = new StreamReader("Terminal\\Resources.txt", Encoding.GetEncoding(1252));
                        EDLibrary.UIControlsText = tReader.ReadToEnd();
                        tReader.Close();
                    }
                }
                catch { }

                // Register events for controllers
                m_TerminalController.ShowMessage += new TerminalEventHandler(TerminalController_ShowMessage);
                m_TerminalController.ShowError += new TerminalEventHandler(TerminalController_ShowError);
                m_TerminalController.ShowText += new TerminalEventHandler(TerminalController_ShowText);
                m_TerminalController.ShowLog += new TerminalEventHandler(TerminalController_ShowLog);

                // Start the controller
                m_TerminalController.Start();

                // The base Start is called last, so IsStarted stays false while the setup above
                // runs. A failure anywhere above leaves the terminal not started.
                base.Start();

                // Log the event
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, Name, "Terminal started", string.Empty, null, null, string.Empty);
            }
            catch (Exception e)
            {
                // Log the event
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, Name, e.Message, e.StackTrace, null, null, string.Empty);
                // "throw e" resets the stack trace, so the logged trace above is the one that
                // keeps the original frames.
                throw e;
            }
        }
        /// <summary>
        /// Stops a Terminal
        /// </summary>
        public override void Stop()
        {
            try
            {
                if (!IsStarted)
                    return;

                // Set Terminal prompt to disconnected
                DisplayText(Properties.Resources.Disconnected.ToUpper());

                // Disconnect the DataAcquired to the Internal logic, and stop Internal communicator
                HardwareCommunicator.DataReceived -= new EventHandler(HardwareCommunicator_DataReceived);
                HardwareCommunicator.Stop();

                // Deregister events for controllers
                m_TerminalController.ShowMessage -= new TerminalEventHandler(TerminalController_ShowMessage);
                m_TerminalController.ShowError -= new TerminalEventHandler(TerminalController_ShowError);
                m_TerminalController.ShowText -= new TerminalEventHandler(TerminalController_ShowText);
                m_TerminalController.ShowLog -= new TerminalEventHandler(TerminalController_ShowLog);
                // Stop the controller
                m_TerminalController.Stop();
                #region *** Deregister events if activex or pretiatcp ***

                // Only one integration is unhooked, in the order ActiveX, Precia TCP, Gardiane.
                // For Gardiane the weight handler is removed only when its Stop reports success.
                if (m_ActiveX != null)
                {
                    m_ActiveX.OnBadge -= new MachineEventHandler(m_ActiveX_OnBadge);
                    m_ActiveX.OnKeyPressed -= new MachineEventHandler(m_ActiveX_OnKeyPressed);
                    m_ActiveX.OnKeyboardInput -= new MachineEventHandler(m_ActiveX_OnKeyboardInput);
                }
                else if (m_PreciaTCP != null)
                {
                    m_PreciaTCP.OnBadge -= new MachineEventHandler(m_PreciaTCP_OnBadge);
                    m_PreciaTCP.OnKeyPressed -= new MachineEventHandler(m_PreciaTCP_OnKeyPressed);
                    m_PreciaTCP.OnKeyboardInput -= new MachineEventHandler(m_PreciaTCP_OnKeyboardInput);
                }
                else if (m_Gardiane != null)
                {
                    if (m_Gardiane.Stop()) m_Scale.WeightChanged -= new ScaleEventHandler(m_Gardiane.OnWeightChanged);
                }
                #endregion

                StopPaymentTerminal();

                base.Stop();

                // Log the event
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, Name, "Terminal stopped", string.Empty, null, null, string.Empty);
            }
            catch (Exception e)
            {
                // Log the event
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, Name, e.Message, e.StackTrace, null, null, string.Empty);
                throw e;
            }
        }
        /// <summary>
        /// Loads a Terminal from local the disk. 
        /// The name of the local XML file is taken from the FileName property
        /// </summary>
        public override void Load()
        {
            base.Load();
	        
	        // if no filename do nothing here
	        if (FileName == null)
		        return;

            // Load assumes the Device and Terminal tables each have at least one row. An empty
            // table throws when row 0 is read.
            DataTable terminalTable = DeviceConfiguration.Tables["Terminal"];

            //Create the communicator to be used by this Terminal,depending on CommunicationType
            CommunicationType communicationType = (CommunicationType)Enum.Parse(typeof(CommunicationType), DeviceConfiguration.Tables["Device"].Rows[0]["CommunicationType"].ToString());

            if (communicationType == CommunicationType.TCPIP)
            {
                // Get the Table that holds the TCP/IP parameters and create a TCP/IP Communicator
                DataTable terminalTCPIPTable = DeviceConfiguration.Tables["HardwareTCPIPCommunicator"];
                // A serial communicator created in the constructor stays in place unless the
                // configuration says TCP/IP or OPC.
                HardwareCommunicator = new TerminalHardwareTCPIPCommunication();

                // Set the TCP/IP communicator properties
                ((HardwareTCPIPCommunicator)HardwareCommunicator).IPAddress = terminalTCPIPTable.Rows[0]["IPAddress"].ToString();
                ((HardwareTCPIPCommunicator)HardwareCommunicator).TCPPort = Convert.ToInt32(terminalTCPIPTable.Rows[0]["TCPPort"]);
            }
            else if (communicationType == CommunicationType.OPC)
            {
                // Get the Table that holds the OPC parameters and create a OPC Communicator
                DataTable terminalOPCTable = DeviceConfiguration.Tables["HardwareOPCCommunicator"];
                HardwareCommunicator = new TerminalHardwareOPCCommunicator();

                // Set the OPC communicator properties
                ((HardwareOPCCommunicator)HardwareCommunicator).IPAddress = terminalOPCTable.Rows[0]["IPAddress"].ToString();
                ((HardwareOPCCommunicator)HardwareCommunicator).Endpoint = terminalOPCTable.Rows[0]["Endpoint"].ToString();
            }

            // if there are devices associated, search for them in the app and assign to this Terminal
            if (terminalTable.Rows[0]["Scale"] != DBNull.Value && terminalTable.Rows[0]["Scale"].ToString().Length > 0)
                foreach (Scale newscale in TerminalLibrary.Scales.Values)
                    if (newscale.Guid.ToString() == terminalTable.Rows[0]["Scale"].ToString().Replace(DevicesLibrary.GetDeviceExtension(), string.Empty))
                    {
                        Scale = newscale;
                        break;
                    }

            if (terminalTable.Rows[0]["BatchController"] != DBNull.Value && terminalTable.Rows[0]["BatchController"].ToString().Length > 0)
                foreach (BatchController newbc in TerminalLibrary.BatchControllers.Values)
                    if (newbc.Guid.ToString() == terminalTable.Rows[0]["BatchController"].ToString().Replace(DevicesLibrary.GetDeviceExtension(), string.Empty))
                    {
                        BatchController = newbc;
                        break;
                    }

            if (terminalTable.Rows[0]["Batcher"] != DBNull.Value && terminalTable.Rows[0]["Batcher"].ToString().Length > 0)
                foreach (Batcher newbat in TerminalLibrary.Batchers.Values)
                    if (newbat.Guid.ToString() == terminalTable.Rows[0]["Batcher"].ToString().Replace(DevicesLibrary.GetDeviceExtension(), string.Empty))
                    {
                        Batcher = newbat;
                        break;
                    }

            // Set the CardReaderMode
            CARD_READER_MODE = terminalTable.Rows[0]["CardReaderMode"] == DBNull.Value ? CardReaderModes.UseCardReader : (CardReaderModes)terminalTable.Rows[0]["CardReaderMode"];
            // Optional columns fall back to defaults when missing or null, so older configuration
            // files still load. The Direction default is 3.
            m_Direction = (Directions)(terminalTable.Columns.Contains("Direction") && terminalTable.Rows[0]["Direction"] != DBNull.Value ? Convert.ToInt32(terminalTable.Rows[0]["Direction"]) : 3);
            m_BankTerminalType = (CardPaymentDevices)(terminalTable.Columns.Contains("BankTerminalType") && terminalTable.Rows[0]["BankTerminalType"] != DBNull.Value ? Convert.ToInt32(terminalTable.Rows[0]["BankTerminalType"]) : 0);
            m_BankTerminalIPAddress = terminalTable.Columns.Contains("BankTerminalIPAddress") && terminalTable.Rows[0]["BankTerminalIPAddress"] != DBNull.Value ? (string)terminalTable.Rows[0]["BankTerminalIPAddress"] : string.Empty;
            m_BankTerminalBaxNumber = terminalTable.Columns.Contains("BankTerminalBaxNumber") && terminalTable.Rows[0]["BankTerminalBaxNumber"] != DBNull.Value ? (string)terminalTable.Rows[0]["BankTerminalBaxNumber"] : string.Empty;
            m_BankTerminalBankAddress = terminalTable.Columns.Contains("BankTerminalBankAddress") && terminalTable.Rows[0]["BankTerminalBankAddress"] != DBNull.Value ? (string)terminalTable.Rows[0]["BankTerminalBankAddress"] : string.Empty;
            m_ValidityFirstWeighing = terminalTable.Columns.Contains("ValidityFirstWeighing") && terminalTable.Rows[0]["ValidityFirstWeighing"] != DBNull.Value ? Convert.ToInt32(terminalTable.Rows[0]["ValidityFirstWeighing"]) : 0;
            m_AutoWeighing = terminalTable.Columns.Contains("AutoWeighing") && terminalTable.Rows[0]["AutoWeighing"] != DBNull.Value ? Convert.ToBoolean(terminalTable.Rows[0]["AutoWeighing"]) : false;
            m_SplitWeighing = terminalTable.Columns.Contains("SplitWeighing") && terminalTable.Rows[0]["SplitWeighing"] != DBNull.Value ? Convert.ToBoolean(terminalTable.Rows[0]["SplitWeighing"]) : false;
            m_SendBankTransactionsTime = terminalTable.Columns.Contains("SendBankTransactionsTime") && terminalTable.Rows[0]["SendBankTransactionsTime"] != DBNull.Value ? Convert.ToDateTime(terminalTable.Rows[0]["SendBankTransactionsTime"]) : DateTime.MinValue;
            m_EndWeighingWhenNoAmount = terminalTable.Columns.Contains("EndWeighingWhenNoAmount") && terminalTable.Rows[0]["EndWeighingWhenNoAmount"] != DBNull.Value ? Convert.ToBoolean(terminalTable.Rows[0]["EndWeighingWhenNoAmount"]) : false;
            // A missing MinimumCredit loads as zero, while a newly constructed terminal starts at
            // 100.
            m_MinimumCredit = terminalTable.Columns.Contains("MinimumCredit") && terminalTable.Rows[0]["MinimumCredit"] != DBNull.Value ? Convert.ToDecimal(terminalTable.Rows[0]["MinimumCredit"]) : decimal.Zero;
            m_HEXReader = terminalTable.Columns.Contains("HEXReader") && terminalTable.Rows[0]["HEXReader"] != DBNull.Value ? Convert.ToBoolean(terminalTable.Rows[0]["HEXReader"]) : false;
            m_HEXReaderAltCode = terminalTable.Columns.Contains("HEXReaderAltCode") && terminalTable.Rows[0]["HEXReaderAltCode"] != DBNull.Value ? Convert.ToBoolean(terminalTable.Rows[0]["HEXReaderAltCode"]) : false;
            m_ANPRWeightTrigger = terminalTable.Columns.Contains("ANPRWeightTrigger") && terminalTable.Rows[0]["ANPRWeightTrigger"] != DBNull.Value ? Convert.ToDecimal(terminalTable.Rows[0]["ANPRWeightTrigger"]) : 400;
            m_ANPRWeightStableTimer = terminalTable.Columns.Contains("ANPRWeightStableTimer") && terminalTable.Rows[0]["ANPRWeightStableTimer"] != DBNull.Value ? Convert.ToInt32(terminalTable.Rows[0]["ANPRWeightStableTimer"]) : 5;
            m_InputCharTranslation = terminalTable.Columns.Contains("InputCharTranslation") && terminalTable.Rows[0]["InputCharTranslation"] != DBNull.Value ? terminalTable.Rows[0]["InputCharTranslation"].ToString() : string.Empty;
            m_OutputCharTranslation = terminalTable.Columns.Contains("OutputCharTranslation") && terminalTable.Rows[0]["OutputCharTranslation"] != DBNull.Value ? terminalTable.Rows[0]["OutputCharTranslation"].ToString() : string.Empty;
            m_DepartmentIDs = terminalTable.Columns.Contains("DepartmentIDs") && terminalTable.Rows[0]["DepartmentIDs"] != DBNull.Value ? terminalTable.Rows[0]["DepartmentIDs"].ToString() : string.Empty;
            m_LabelPrinter = terminalTable.Columns.Contains("LabelPrinter") && terminalTable.Rows[0]["LabelPrinter"] != DBNull.Value ? (string)terminalTable.Rows[0]["LabelPrinter"] : string.Empty;
            m_LabelTemplate = terminalTable.Columns.Contains("LabelTemplate") && terminalTable.Rows[0]["LabelTemplate"] != DBNull.Value ? (string)terminalTable.Rows[0]["LabelTemplate"] : string.Empty;
            m_LabelCopies = terminalTable.Columns.Contains("LabelCopies") && terminalTable.Rows[0]["LabelCopies"] != DBNull.Value ? Convert.ToInt32(terminalTable.Rows[0]["LabelCopies"]) : 0;
            m_FreeTransactions = terminalTable.Columns.Contains("FreeTransactions") && terminalTable.Rows[0]["FreeTransactions"] != DBNull.Value ? Convert.ToInt32(terminalTable.Rows[0]["FreeTransactions"]) : 0;
            m_FreeQuantity = terminalTable.Columns.Contains("FreeQuantity") && terminalTable.Rows[0]["FreeQuantity"] != DBNull.Value ? Convert.ToDecimal(terminalTable.Rows[0]["FreeQuantity"]) : decimal.Zero;
            m_ScannerMode = terminalTable.Columns.Contains("ScannerMode") && terminalTable.Rows[0]["ScannerMode"] != DBNull.Value ? Convert.ToBoolean(terminalTable.Rows[0]["ScannerMode"]) : false;
            m_ReadOnlyVehicles = terminalTable.Columns.Contains("ReadOnlyVehicles") && terminalTable.Rows[0]["ReadOnlyVehicles"] != DBNull.Value ? Convert.ToBoolean(terminalTable.Rows[0]["ReadOnlyVehicles"]) : false;
            m_ProductRefNo = terminalTable.Columns.Contains("ProductRefNo") && terminalTable.Rows[0]["ProductRefNo"] != DBNull.Value ? Convert.ToInt32(terminalTable.Rows[0]["ProductRefNo"]) : 0;
            m_StorageRefNo = terminalTable.Columns.Contains("StorageRefNo") && terminalTable.Rows[0]["StorageRefNo"] != DBNull.Value ? Convert.ToInt32(terminalTable.Rows[0]["StorageRefNo"]) : 0;
            // Variables are set up again here because the terminal class can change with the
            // loaded configuration.
            InitializeVariables();
        }
        /// <summary>
        /// Saves a Terminal to local disk. The name of the local
        /// XML file is taken from the FileName property
        /// </summary>
        public override void Save()
        {
            DataTable terminalTable = DeviceConfiguration.Tables["Terminal"];

            // Save creates the single configuration row when it is missing. Every later read and
            // write uses row 0.
            if (terminalTable.Rows.Count == 0)
                terminalTable.Rows.Add(terminalTable.NewRow());
            // A device with the default guid is saved as an empty link, so that Load skips it.
            terminalTable.Rows[0]["Scale"] = Scale.Guid == default(Guid) ? string.Empty : Scale.FileName;
            terminalTable.Rows[0]["BatchController"] = BatchController.Guid == default(Guid) ? string.Empty : BatchController.FileName;
            terminalTable.Rows[0]["Batcher"] = Batcher.Guid == default(Guid) ? string.Empty : Batcher.FileName;
            terminalTable.Rows[0]["CardReaderMode"] = CARD_READER_MODE;
            terminalTable.Rows[0]["Direction"] = m_Direction;
            terminalTable.Rows[0]["BankTerminalType"] = (int)m_BankTerminalType;
            terminalTable.Rows[0]["BankTerminalIPAddress"] = m_BankTerminalIPAddress;
            terminalTable.Rows[0]["BankTerminalBaxNumber"] = m_BankTerminalBaxNumber;
            terminalTable.Rows[0]["BankTerminalBankAddress"] = m_BankTerminalBankAddress;
            terminalTable.Rows[0]["ValidityFirstWeighing"] = m_ValidityFirstWeighing;
            terminalTable.Rows[0]["AutoWeighing"] = m_AutoWeighing;
            terminalTable.Rows[0]["SplitWeighing"] = m_SplitWeighing;
            terminalTable.Rows[0]["SendBankTransactionsTime"] = m_SendBankTransactionsTime;
            terminalTable.Rows[0]["EndWeighingWhenNoAmount"] = m_EndWeighingWhenNoAmount;
            terminalTable.Rows[0]["MinimumCredit"] = m_MinimumCredit;
            terminalTable.Rows[0]["HEXReader"] = m_HEXReader;
            terminalTable.Rows[0]["HEXReaderAltCode"] = m_HEXReaderAltCode;
            terminalTable.Rows[0]["ANPRWeightTrigger"] = m_ANPRWeightTrigger;
            terminalTable.Rows[0]["ANPRWeightStableTimer"] = m_ANPRWeightStableTimer;
            terminalTable.Rows[0]["InputCharTranslation"] = m_InputCharTranslation;
            terminalTable.Rows[0]["OutputCharTranslation"] = m_OutputCharTranslation;
            terminalTable.Rows[0]["DepartmentIDs"] = m_DepartmentIDs;
            terminalTable.Rows[0]["LabelPrinter"] = m_LabelPrinter;
            terminalTable.Rows[0]["LabelTemplate"] = m_LabelTemplate;
            terminalTable.Rows[0]["LabelCopies"] = m_LabelCopies;
            terminalTable.Rows[0]["FreeTransactions"] = m_FreeTransactions;
            terminalTable.Rows[0]["FreeQuantity"] = m_FreeQuantity;
            terminalTable.Rows[0]["ScannerMode"] = m_ScannerMode;
            terminalTable.Rows[0]["ReadOnlyVehicles"] = m_ReadOnlyVehicles;
            terminalTable.Rows[0]["ProductRefNo"] = m_ProductRefNo;
            terminalTable.Rows[0]["StorageRefNo"] = m_StorageRefNo;
            // Save the Device definition
            base.Save();
        }

        #endregion
        #region *** On Reception of Data when using Serial Communication ***
        /// <summary>
        /// Handles the DataReceived event of the DataAcquired for 'ouput' messages. This method is fired
        /// when the weighing terminal sends a string message
        /// </summary>
        /// <param name="sender">The object in which the event fires</param>
        /// <param name="e">The arguments related to this event</param>

        private void HardwareCommunicator_DataReceived(object sender, EventArgs e)
        {
            if (HardwareCommunicator.CommunicationType == CommunicationType.Serial)
                DoReceiveSerialData();
            else if (HardwareCommunicator.CommunicationType == CommunicationType.TCPIP)
                DoReceiveTCPData(sender.ToString());
            else if (HardwareCommunicator.CommunicationType == CommunicationType.OPC)
                DoReceiveOPCData(sender);
        }
        #region *** OPC COMMUNICATION INTEGRATED ***
        /// <summary>
        /// Perform what is pending to be done on an OPC message received from the terminal
        /// </summary>
        /// <param name="receivedData">The data received from the terminal</param>
        private void DoReceiveOPCData(object receivedData)
        {
            if (!IsStarted) return;

            // OPC events arrive as an object array holding the event name and its value. A value
            // of "0" on a "...Pressed" event is a key release and is ignored.
            string EventName = ((object[])receivedData)[0].ToString();
            string dataReceived = ((object[])receivedData)[1].ToString();
            // ignore release messages coming from the OPC Driver
            if (EventName.EndsWith("Pressed") && dataReceived == "0") return;
            // Translate language codes (value) to CultureInfo
            if (EventName == "LanguageChanged")
                switch (dataReceived)
                {
                    // The OPC language codes 1 to 6 map to culture names. Any other code is passed
                    // through unchanged, and an invalid culture name makes CultureInfo throw.
                    case "1": dataReceived = "en-US"; break;
                    case "2": dataReceived = "nb-NO"; break;
                    case "3": dataReceived = "da-DK"; break;
                    case "4": dataReceived = "ro-RO"; break;
                    case "5": dataReceived = "de-DE"; break;
                    case "6": dataReceived = "ru-RU"; break;
                    // .... only 6 languages suported so far
                }
            // Enter pressed at card step and the cardreader is not used >>> should work as a CardNumber
            bool terminalControllerIsAtCard = false;
            if (m_TerminalController.CurrentStep == TerminalProgramSteps.Card && EventName == "EnterPressed" && CardReaderMode != CardReaderModes.UseCardReader)
            {
                EventName = "CardNumber";
                terminalControllerIsAtCard = true;
            }

            switch (EventName)
            {
                case "CardNumber":
                    // At the Card step with the reader disabled, an Enter turned into a card
                    // number keeps the keyed-in text rather than the OPC value.
                    if (!terminalControllerIsAtCard) input = dataReceived;
                    if (m_TerminalController.CurrentStep == TerminalProgramSteps.Card && CardReaderMode == CardReaderModes.UseStartButton)
                        input = dataReceived;
                    if (m_TerminalController.CurrentStep != TerminalProgramSteps.Card ||
                      string.IsNullOrEmpty(Text)) return;//note that if controllersstep is at TerminalProgramSteps.Card (ie card swiped) send event BarCodeAquired)
                    OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.BarCodeAquired)); break;
                case "UserInput":
                    // In one-step weighing, OPC user input is ignored.
                    if (m_TerminalController.m_TerminalProgram.CurrentStep == TerminalProgramSteps.WeighingOneStep) return;
                    input = dataReceived;
                    OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.KeyAquired));
                    break;
                case "BackspacePressed":
                    input = input.Length == 0 || input.Length == 1 ? string.Empty : input.Substring(0, input.Length - 1);
                    OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.KeyAquired));
                    break;
                case "EnterPressed":
                    OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.TextAquired));
                    input = string.Empty;
                    ((TerminalHardwareOPCCommunicator)HardwareCommunicator).WriteVariable("S7 connection_1.db1.3554,s25", string.Empty);
                    break;
                case "AbortPressed":
                    OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.TerminalResetRequested));
                    input = string.Empty;
                    break;
                case "LanguageChanged":
                    LocLibrary.CultureInfo = new CultureInfo(dataReceived);
                    Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;
                    m_TerminalController.m_TerminalProgram.RestartStep();
                    break;
                case "SearchPressed":
                    // Search reads the machine id and search text from fixed PLC addresses, then
                    // sends a list of type 5.
                    int aMachine = Convert.ToInt32(((TerminalHardwareOPCCommunicator)HardwareCommunicator).ReadVariable("S7 connection_1.db1.616,di"));
                    string aSegement = Convert.ToString(((TerminalHardwareOPCCommunicator)HardwareCommunicator).ReadVariable("S7 connection_1.db1.3498,s50"));
                    // Send Search text and current weight to the list of Customers, Suppliers, Transporters or Products
                    m_TerminalController.SendList(aMachine, 5, aSegement);
                    break;
                case "PrintPressed":
                    // Print button pressed, send the last receipt
                    m_TerminalController.PrintLastTicket();
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region *** TCPIP COMMUNICATION ***
        /// <summary>
        /// Perform what is pending to be done on a TCP/IP message received from the terminal
        /// </summary>
        /// <param name="receivedData">The string received from the terminal</param>
        private void DoReceiveTCPData(string receivedData)
        {
            // receivedPacket = [terminal control returns array arranged like this]
            // Standard           = [terminal_name|terminal_guid|event_type|data|terminal_guid|AFC]
            // MultiTara          = [terminal_name|terminal_guid|event_type|data|terminal_guid|port|AFC] where port = MachineID
            var receivedPacket = receivedData.Replace(ManagerLibrary.EOF, string.Empty).Split(new char[] { '|' });
            // A packet has five fields in the standard layout (upper bound 4) or six in the
            // MultiTara layout (upper bound 5), once the EOF marker is stripped and the text is
            // split on '|'. Any other field count is dropped without a reply, so a field
            // containing '|' makes the whole message vanish.
            if (receivedPacket.GetUpperBound(0) != 4 && receivedPacket.GetUpperBound(0) != 5) return;
            var terminalName = receivedPacket[0];
            var terminalGuid = receivedPacket[1];
            var eventType = receivedPacket[2];
            var data = receivedPacket[3];
            var receivedGuid = receivedPacket[4];

            #region *** Ignore - Set Language - Set PrinterName as specified ***
            // "Connected" is handled before the guid check below, so any sender's Connected packet
            // resets the language, possibly the printer name, and the whole terminal. The language
            // sent here is kept in m_DefaultLanguage and restored later when the keyboard is
            // locked.
            if (eventType == "Connected")
            {
                m_DefaultLanguage = data;
                LocLibrary.CultureInfo = new CultureInfo(data);
                Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;
                // Only the six-field form carries a printer name, in the last field. The
                // five-field form leaves PrinterName unchanged.
                if (receivedPacket.GetUpperBound(0) == 5) PrinterName = receivedPacket[5];
                Reset();
                return;
            }
            #endregion
            // Ignore requests comming from other terminals
            if (terminalGuid != Guid.ToString() || terminalGuid != receivedGuid) return;

            // Enter pressed at card step and the cardreader is not used >>> should work as a CardNumber
            bool terminalControllerIsAtCard = false;
            // When the card reader is not in use, Enter at the Card or CardAuthorization step is
            // handled as a card number. That case then uses the keyed-in text already in input
            // rather than the packet data.
            if ((m_TerminalController.CurrentStep == TerminalProgramSteps.Card || m_TerminalController.CurrentStep == TerminalProgramSteps.CardAuthorization) && eventType == "EnterPressed" && CardReaderMode != CardReaderModes.UseCardReader)
            {
                eventType = "CardNumber";
                terminalControllerIsAtCard = true;
            }

            // In scanner mode the keypad is acquired as cardreader (keypad doesnt work as keyboard)
            // so keypresses are forwarded as cardreader input, and an enter is sent each time
            bool terminalControllerIsAtKeypad = false;
            // In scanner mode a scanned code outside the Card step is handled as one keypress, and
            // TextAquired is fired straight after it. At the Card step the event is left as
            // CardNumber.
            if (m_ScannerMode)
            {
                // The first branch already takes every step other than Card, so the Weighing
                // branch below is only reached when its own step test also holds.
                if (m_TerminalController.CurrentStep != TerminalProgramSteps.Card && eventType == "CardNumber")
                {
                    eventType = "KeyPressed";
                    terminalControllerIsAtKeypad = true;
                }
                else
                    if (TerminalController.CurrentStep == TerminalProgramSteps.Weighing && eventType == "CardNumber")
                {
                    eventType = "EnterPressed";
                    terminalControllerIsAtKeypad = true;
                    // need this to send enter so it can send the ticket when in split weighing
                }
            }

            // Act upon event received from Terminal
            switch (eventType)
            {
                case "CardNumber":
                    // when use cardreader and card number received as text...on card step we are
                    if (!terminalControllerIsAtCard) input = data;
                    if (m_TerminalController.CurrentStep == TerminalProgramSteps.Card && CardReaderMode == CardReaderModes.UseStartButton)
                        input = data;
                    // Outside the Card and CardAuthorization steps, or when nothing was entered,
                    // the buffer is cleared. This stops a stray card number from leaking into the
                    // next keypad input.
                    if (m_TerminalController.CurrentStep != TerminalProgramSteps.Card && m_TerminalController.CurrentStep != TerminalProgramSteps.CardAuthorization ||
                        string.IsNullOrEmpty(Text))
                    {
                        input = string.Empty;
                        break;
                    }
                    // when a bank session is running on the bank terminal there is no need to fire the event
                    if ((m_TerminalController.CurrentStep != TerminalProgramSteps.Card || m_TerminalController.CurrentStep == TerminalProgramSteps.CardAuthorization) && BankTerminal != null && BankTerminal.IsInBankMode)
                    {
                        input = string.Empty;
                        break;
                    }
                    OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.BarCodeAquired));
                    break;
                case "KeyPressed":
                    // During one-step weighing, keypresses are ignored unless the terminal name
                    // contains "(M)".
                    if (m_TerminalController.m_TerminalProgram.CurrentStep == TerminalProgramSteps.WeighingOneStep && !Name.Contains("(M)")) return;
                    // "Back" removes the last buffered char; empty or one-char input becomes
                    // empty. For example, "123" followed by Back gives "12".
                    if (data == "Back")
                        input = input.Length == 0 || input.Length == 1 ? string.Empty : input.Substring(0, input.Length - 1);
                    else
                        input += data;
                    OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.KeyAquired));
                    if (m_ScannerMode && terminalControllerIsAtKeypad)
                    {
                        // The buffer is cleared right after TextAquired, so each scanned char
                        // reaches the controller as a complete entry.
                        OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.TextAquired)); input = string.Empty;
                    }
                    break;
                case "EnterPressed":
                    OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.TextAquired));
                    input = string.Empty;
                    break;
                case "AbortPressed":
                    OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.TerminalResetRequested));
                    input = string.Empty;
                    break;
                case "LanguageChanged":
                    LocLibrary.CultureInfo = new CultureInfo(data);
                    Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;
                    m_TerminalController.m_TerminalProgram.RestartStep();
                    break;
                case "GetList":
                    var dataList = data.Split(new char[] { ';' });
                    int listMachine, listType;
                    // GetList data must be "machine;type;text" with two integer fields first. For
                    // example, "2;5;ABC" calls SendList(2, 5, "ABC"). Malformed data is ignored.
                    if (dataList.Length < 3 || !int.TryParse(dataList[0], out listMachine) || !int.TryParse(dataList[1], out listType))
                        break;
                    // Send Search text and current weight to the list of Customers, Suppliers, Transporters or Products
                    m_TerminalController.SendList(listMachine, listType, dataList[2]);
                    break;
                case "PrintPressed":
                    // Print button pressed, send the last receipt
                    m_TerminalController.PrintLastTicket();
                    break;
                case "Receipt":
                    // Receipt selection made on the terminal
                    Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;
                    switch (data)
                    {
                        case "ReceiptPrinter":
                            m_TerminalController.Terminal.LockKeyboard(true);
                            m_TerminalController.PrintGenericTicket(null);
                            // RemoveAt drops the last step of the program whenever a SendReceipt
                            // step exists anywhere in it. This relies on SendReceipt being the
                            // final step.
                            if (m_TerminalController.m_TerminalProgram.Contains(TerminalProgramSteps.SendReceipt))
                                m_TerminalController.m_TerminalProgram.RemoveAt(m_TerminalController.m_TerminalProgram.Count - 1);
                            m_TerminalController.m_TerminalProgram.NextStep();
                            break;
                        case "ReceiptEmail":
                            // Email and SMS both go on to the next step. The flag tells the later
                            // step which address to ask for, and email also switches the terminal
                            // keyboard to the alpha layout.
                            ReceiptBySMS = false;
                            SetTerminalAlphaLayout();
                            m_TerminalController.m_TerminalProgram.NextStep();
                            break;
                        case "ReceiptSMS":
                            ReceiptBySMS = true;
                            m_TerminalController.m_TerminalProgram.NextStep();
                            break;
                        default: // GoBack
                            if (m_TerminalController.m_TerminalProgram.Contains(TerminalProgramSteps.SendReceipt))
                                m_TerminalController.m_TerminalProgram.RemoveAt(m_TerminalController.m_TerminalProgram.Count - 1);
                            m_TerminalController.m_TerminalProgram.NextStep();
                            break;
                    }
                    break;
                case "NoReceipt":
                    // Setting the ticket count to zero stops any receipt for the current card.
                    m_TerminalController.m_Card.NoOfTickets = 0;
                    break;
                case "TestConnection":
                    if (ConnectionTested != null) ConnectionTested(this, new TerminalEventArgs(TerminalControllerEvents.ConnectionTested));
                    break;
                case "RestartStep":
                    m_TerminalController.m_TerminalProgram.RestartStep();
                    break;
                default: break;
            }
        }
        #endregion

        #region *** SERIAL COMMUNICATION ***
        private void DoReceiveSerialData()
        {
            // Sleep a little...to avoid reading chucks every now and then
            Thread.Sleep(100);
            // Read the data
            string inputString = HardwareCommunicator.Read().ToString();

            // While the reader is locked, a multi-char chunk containing CR after its first char is
            // treated as a second scan of the same card and dropped. Nothing is appended to input.
            if (readerLocked && inputString.LastIndexOf(CR) > 0 && inputString.Length > 1) return; // double scan is done
            // Append to the input stream
            input += inputString;
            // NUL chars sent by the hardware are removed before any positions are taken.
            input = input.Replace("\0", string.Empty);
            int F1Position;
            int F2Position;
            int PrintPosition;

            int lfPos = -1;
            int bsPos = -1;
            int crPos = -1;

            // Compute position of LF, BS and CR chars
            lfPos = input.LastIndexOf(LF);
            bsPos = input.LastIndexOf(BS);
            crPos = input.LastIndexOf(CR);
            F1Position = input.LastIndexOf(F1);
            F2Position = input.LastIndexOf(F2);
            // A print request is recognised only when '+' is the last '+' and sits at position 0.
            // In practice this means the buffer starts with '+' and holds no other '+'.
            PrintPosition = input.LastIndexOf('+');

            // Replace escaped newlines and ALPHA chars in input
            input = input.Replace("\\n", "\n").Replace(ALPHA, ' ');

            // Connection test, print or function key requested
            if (ConnectionTested != null)
            {
                // While anyone is subscribed to ConnectionTested, every serial chunk is used up as
                // a connection answer, and no key or scan handling happens.
                ConnectionTested(this, new TerminalEventArgs(TerminalControllerEvents.ConnectionTested));
                input = string.Empty;
            }
            else if (PrintPosition == 0)
            {
                OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.PrintRequested));
                input = string.Empty;
            }
            else if (F1Position >= 0)
            {
                OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.F1Aquired));
                input = string.Empty;
            }
            else if (F2Position >= 0)
            {
                OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.F2Aquired));
                input = string.Empty;
            }
            else
            {
                // Backspace(h) char encountered, process the string
                if (bsPos > 0)
                {
                    input = input.Replace(BS.ToString(), string.Empty);

                    // remove previous char, suggesting that Backspace has been pressed if any char
                    if (input.Length > 0)
                        input = input.Remove(input.Length - 1, 1);

                }
                else if (bsPos == 0)
                {
                    // Backspace(h) char encountered, process the string
                    input = input.Replace(BS.ToString(), string.Empty);
                    return;
                }
                // When the barcode reader has pressed, input has been stopped from getting input
                // But in the case of the integration set, there is a keyboard, and the controller
                // must be prepared to process one char at a time...
                if ((!readerLocked || readerLocked && m_TerminalController.CurrentStep == TerminalProgramSteps.Card && CardReaderMode == CardReaderModes.DoNotUseCardReader) && crPos > 0)
                {
                    // Get rid of linefeed and carriage returns, this is because the Terminal adds
                    // a final '\n' manually, and we don't need to order it twice =)
                    input = input.Replace(CR.ToString(), string.Empty).Replace(LF.ToString(), string.Empty);
                    if (!string.IsNullOrEmpty(input)) OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.BarCodeAquired));
                }
                else
                    // if keypad is unlocked, single chars are processed
                    if (!keyPadLocked && crPos >= 0)
                    {
                        // remove CR if pressed
                        input = input.Replace(CR.ToString(), string.Empty);

                        // check input, anything but an EMPTY intro will fire the
                        // TextAquired event to the controllers
                        if (m_TerminalController.CurrentStep == TerminalProgramSteps.Card && string.IsNullOrEmpty(input)) return;
                        OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.TextAquired));

                    }
                    else
                    {
                        // While the keypad is locked, chars outside the branches above are
                        // dropped, not queued.
                        if (keyPadLocked)
                        {
                            // ignore input when keypadlocked
                            input = string.Empty;
                        }
                        else if (input.Length > 0 || (string.IsNullOrEmpty(input) && bsPos > 0))
                        {
                            // when BS is pressed and no more chars in input, fire event
                            // Translate inputs from terminal
                            input = TranslateInput(input);

                            // A lone CR, with or without leading spaces, is treated as no input.
                            if (input.TrimStart(new char[] { ' ' }) == "\r")
                                input = string.Empty;
                            else if (input.EndsWith(Convert.ToString(RST)))
                                OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.TerminalResetRequested));
                            else
                                // This is the general way to process keys pressed by the operator on the keypad
                                OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.KeyAquired));
                        }
                    }
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Initializes the variables
        /// </summary>
        private void InitializeVariables()
        {
            try
            {
                TERMINAL_AREA_FROM = new Point(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Terminal_Area].X1, ((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Terminal_Area].Y1);
                TERMINAL_AREA_TO = new Point(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Terminal_Area].X2, ((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Terminal_Area].Y2);
                DISPLAY_AREA_FROM = new Point(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Display_Area].X1, ((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Display_Area].Y1);
                DISPLAY_AREA_TO = new Point(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Display_Area].X2, ((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Display_Area].Y2);
                PRINT_ERROR_FROM = new Point(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Print_Error_Area].X1, ((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Print_Error_Area].Y1);
                PRINT_ERROR_TO = new Point(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Print_Error_Area].X2, ((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Print_Error_Area].Y2);
                PRINT_CONTROL_FROM = new Point(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Print_Control].X1, ((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Print_Control].Y1);
                PRINT_CONTROL_TO = new Point(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Print_Control].X2, ((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Print_Control].Y2);
                PRINT_CONTROL_COPY = new Point(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Print_Control_Copy].X1, ((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Print_Control_Copy].Y1);
                RECEIPT_AREA_FROM = new Point(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Receipt_Area].X1, ((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Receipt_Area].Y1);
                RECEIPT_AREA_TO = new Point(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Receipt_Area].X2, ((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Receipt_Area].Y2);
                WEIGHT_AREA_FROM = new Point(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Weight_Area].X1, ((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Weight_Area].Y1);
                WEIGHT_AREA_TO = new Point(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Weight_Area].X2, ((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.Weight_Area].Y2);
                // Each control char is configured as its decimal code, for example "13" gives
                // '\r'. All are parsed inside one try, so a bad value leaves this char and every
                // later one at its previous value, '\0' the first time.
                ALPHA = Convert.ToChar(int.Parse(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.ALPHA].Samples));
                RST = Convert.ToChar(int.Parse(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.RST].Samples));
                ESC = Convert.ToChar(int.Parse(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.ESC].Samples));
                ETX = Convert.ToChar(int.Parse(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.ETX].Samples));
                CR = Convert.ToChar(int.Parse(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.CR].Samples));
                BS = Convert.ToChar(int.Parse(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.BS].Samples));
                LF = Convert.ToChar(int.Parse(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.LF].Samples));
                FF = Convert.ToChar(int.Parse(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.FF].Samples));
                F1 = Convert.ToChar(int.Parse(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.F1].Samples));
                F2 = Convert.ToChar(int.Parse(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.F2].Samples));

                // CLR is one display row of spaces, inclusive of both ends. For example, X from 1
                // to 20 gives 20 spaces.
                CLR = new string(' ', DISPLAY_AREA_TO.X - DISPLAY_AREA_FROM.X + 1);
                // PRINT_INTERVAL keeps its default of 7 only if an earlier line in this block
                // throws.
                PRINT_INTERVAL = Convert.ToInt32(((TerminalClass)DeviceClass).Stream[TerminalStreamProperties.PrintInterval].Samples);
            }
            catch (Exception)
            {
            }
        }

        #region *** Device control methods ***
        /// <summary>
        /// Gets or sets the location of the cursor in the display area
        /// </summary>
        public Point CursorPosition
        {
            get
            {
                // Querying the cursor overwrites the shared input buffer, so pending keypad text
                // is lost.
                input = String.Empty;

                SendTerminalCommand(TerminalStreamProperties.QueryCursorPosition);
                input = HardwareCommunicator.Read().ToString();

                try
                {
                    // Translate the two chars sent by terminal into a x,y value for the cursor
                    char[] replyChars = input.ToCharArray();
                    // The terminal answers row first, then column, each offset by 32. For example,
                    // "*+" means row 10, column 11. A short or missing reply gives (0,0).
                    byte x = Convert.ToByte(replyChars[1]);
                    byte y = Convert.ToByte(replyChars[0]);

                    // the sent values are relative to the end of the addressable
                    // edit screen, so we must adjust the reported location minus 32
                    return new Point(x - 32, y - 32);
                }
                catch
                {
                    return new Point(0, 0);
                }
            }
            set
            {
                MoveCursor(value);
            }
        }
        /// <summary>
        /// Gets or sets the character at the current location of the cursor
        /// </summary>
        public char CurrentCharacter
        {
            get
            {
                input = String.Empty;

                SendTerminalCommand(TerminalStreamProperties.CurrentCharacter);
                input = HardwareCommunicator.Read().ToString();

                try
                {
                    // Convert.ToChar(string) needs exactly one char, so an empty or longer reply
                    // returns '\0'.
                    return Convert.ToChar(input);
                }
                catch
                {
                    return '\0';
                }
            }
            set
            {
                HardwareCommunicator.Write(value.ToString());
            }
        }
        /// <summary>
        /// Moves the cursor to the indicated position in the display area of the terminal
        /// </summary>
        /// <param name="position">Position within the display area that will receive the cursor</param>
        public void MoveCursor(Point position)
        {
            // In non-integrated mode there is no cursor, so every cursor-based write below becomes
            // a no-op.
            if (!m_IntegratedDevices) return;
            SendTerminalCommand(TerminalStreamProperties.CursorPositioning);
            // The cursor command takes row then column, each sent as a char offset by 32. For
            // example, (10, 5) is sent as '%' then '*'.
            HardwareCommunicator.Write(((char)(position.Y + 32)).ToString());
            HardwareCommunicator.Write(((char)(position.X + 32)).ToString());
        }
        /// <summary>
        /// Moves the cursor to the first column of the next line of the display area
        /// </summary>
        public void MoveCursorCR()
        {
            HardwareCommunicator.Write(CR.ToString());
        }
        /// <summary>
        /// Moves the cursor to the next line below the current location
        /// </summary>
        public void MoveCursorLF()
        {
            HardwareCommunicator.Write(LF.ToString());
        }
        /// <summary>
        /// Clears the display area
        /// </summary>
        public void DisplayClear()
        {
            // Write spaces in the display area
            WriteRange(DISPLAY_AREA_FROM, DISPLAY_AREA_TO, new string[2] { CLR.ToString(), CLR.ToString() });
        }
        /// <summary>
        /// Displays the specified string in the display area of the terminal
        /// </summary>
        /// <param name="text">A string to display.</param>
        public void DisplayText(string[] text)
        {
            // Ensure the min size of the string for erasing the row...
            for (int i = 0; i < text.Length; i++)
            {
                // Each row is padded to the full display width so that old text on that row is
                // overwritten. Longer rows are cut later, in WriteRange.
                text[i] = text[i].PadRight(DISPLAY_AREA_TO.X - DISPLAY_AREA_FROM.X + 1, ' ');
            }

            WriteRange(DISPLAY_AREA_FROM, DISPLAY_AREA_TO, text);
        }
        /// <summary>
        /// Displays the specified string in the display area of the terminal
        /// </summary>
        /// <param name="text">A string to display.</param>
        public void DisplayText(string text)
        {
            // In non-integrated mode the text goes through the integration or TCP message path,
            // together with the help text for the current step.
            if (!m_IntegratedDevices)
            {
                DisplayData(text);
                DisplayHelp();
            }
            else
            {
                // Going home first makes the padded rows start at the top-left corner.
                SendTerminalCommand(TerminalStreamProperties.GoToHome);
                // Prepare a min size text for erasing the display...

                // Be sure to have an extra line at end of text - but here there is no LF - so we add it
                if (text.LastIndexOf("\r\n") < 0)
                    text += "\r\n ";

                // Lines are split on CR after "\r\n" has been reduced to CR, so bare CR chars also
                // break lines.
                string[] txt = text.Replace("\r\n", "\r").Split(new char[] { '\r' });
                DisplayText(txt);
            }
        }

        private void DisplayHelp()
        {
            // Send the help text for the current step to the terminal
            if (HardwareCommunicator is HardwareTCPIPCommunicator)
            {
                // The help text comes from the external resources under "Help_" plus the step
                // name. A missing entry sends an empty help.
                string help = EDLibrary.GetAlternateTextFromExternalResources("Help_" + m_TerminalController.m_TerminalProgram.CurrentStep.ToString(), string.Empty);

                HardwareCommunicator.Write(Name + "|" + Guid.ToString() + "|" + "DisplayHelp" + "|" + help + "|" + Guid.ToString() + ManagerLibrary.EOF);

            }
        }
        internal void DisplayHelp(string strMessage)
        {
            if (HardwareCommunicator is HardwareTCPIPCommunicator)
            {
                HardwareCommunicator.Write(Name + "|" + Guid.ToString() + "|" + "DisplayHelp" + "|" + strMessage + "|" + Guid.ToString() + ManagerLibrary.EOF);
            }
        }
        internal void DisplayHelpEx(string strMessage)
        {
            if (HardwareCommunicator is HardwareTCPIPCommunicator)
            {
                HardwareCommunicator.Write(Name + "|" + Guid.ToString() + "|" + "DisplayHelpEx" + "|" + strMessage + "|" + Guid.ToString() + ManagerLibrary.EOF);
            }
        }
        /// <summary>
        /// Displays the specified string in the input line of the display
        /// </summary>
        /// <param name="text">A string to display.</param>
        public void DisplayInput(string text)
        {
            // trim text of unwanted newlines, ie small trucks driveid qnd lpr name
            if (m_ActiveX != null)
                m_ActiveX.DisplayInput(Convert.ToInt16(((TerminalHardwareTCPIPCommunication)HardwareCommunicator).TCPPort), text.Replace("\r\n", " "));
            else if (m_PreciaTCP != null)
                m_PreciaTCP.DisplayInput(Convert.ToInt16(((TerminalHardwareTCPIPCommunication)HardwareCommunicator).TCPPort), text.Replace("\r\n", " "));
        }

        /// <summary>
        /// Writes the specified text starting at the current cursor position
        /// </summary>
        /// <param name="text">A string to write</param>
        public void Write(string text)
        {
            // All text written through this path first goes through the output table, or through
            // the Norwegian char mapping when no table is set.
            text = TranslateOutput(text);
            HardwareCommunicator.Write(text);
        }
        /// <summary>
        /// Writes a series of lines to a range of positions on the display area. If an error
        /// message is encountered, the process is aborted and the error message
        /// is thrown
        /// </summary>
        /// <param name="fromPoint">The topleft position of the terminal to print</param>
        /// <param name="toPoint">The bottomright position of the terminal to print</param>
        /// <param name="text">A series of lines of text to print, in the specified order</param>
        public void WriteRange(Point fromPoint, Point toPoint, string[] text)
        {
            // Writes are skipped when non-integrated or when a vendor integration owns the
            // display. The range check and cursor moves happen only on a directly driven terminal.
            if (!m_IntegratedDevices) return;
            if (m_UseActivex || m_UsePreciaTCP || m_UseGardianeDll) return;
            // Check for valid TERMINAL_AREA and write accordingly
            if (toPoint.X > TERMINAL_AREA_TO.X || toPoint.Y > TERMINAL_AREA_TO.Y)
                throw new Exception("Not valid range!");
            // Substract to get rows and columns...
            int toEOL = toPoint.X - fromPoint.X;
            int toEOScreen = toPoint.Y - fromPoint.Y;

            // How many lines to print? rounded
            double noOfLinesToPrint = text.Length / toEOL;
            int NoOfLinesToWrite = Convert.ToInt32(noOfLinesToPrint) == noOfLinesToPrint ? Convert.ToInt32(noOfLinesToPrint) : Convert.ToInt32(noOfLinesToPrint) + 1;

            // Move cursor to start position
            MoveCursor(fromPoint);

            // Send all lines
            int line = 0;
            int xPos, yPos;
            foreach (string st in text)
            {
                // Write this line until EOL of indicated area
                Write(st.Substring(0, st.Length > toEOL ? toEOL + 1 : st.Length));

                // Move cursor to next line, or exit if done
                line++;
                xPos = fromPoint.X;
                yPos = fromPoint.Y + line;


                // Writing stops when the next row equals TERMINAL_AREA_FROM.Y minus
                // TERMINAL_AREA_TO.Y plus one. Otherwise every line in the array is written on its
                // own row.
                if (yPos == TERMINAL_AREA_FROM.Y - TERMINAL_AREA_TO.Y + 1)
                    return;

                MoveCursor(new Point(xPos, yPos));
            }
        }

        /// <summary>
        /// Enables or disables the keypad for numeric or alphanumeric input
        /// </summary>
        /// <param name="enabled">Whether the alphanumeric keypad is to be used or not</param>
        public void EnableAlphanumericKeyboardMode(bool enabled)
        {
            // Deal with the weight machine
            MoveCursor(COMMANDS_AREA_TO);
            if (enabled)
                SendTerminalCommand(TerminalStreamProperties.KeyboardAlphanumeric);
            else
                SendTerminalCommand(TerminalStreamProperties.KeyboardNumeric);
        }
        /// <summary>
        /// Locks the keypad of the terminal for logic usage ONLY
        /// </summary>
        /// <param name="locked">Whether the keypad is to be locked or not</param>
        public void LockKeyboard(bool locked)
        {
            //flush what was in
            if (!locked) input = string.Empty;
            keyPadLocked = locked;

            if (!m_IntegratedDevices)
            {
                // In non-integrated mode the lock message is sent first, then the current card
                // reader mode, on every lock change.
                NewTerminalLockKeyboard(locked);
                NewTerminalSetReaderMode();
            }
            else
            {
                // Deal with the weight machine
                MoveCursor(COMMANDS_AREA_TO);
                if (locked)
                    SendTerminalCommand(TerminalStreamProperties.KeyboardLock);
                else
                    SendTerminalCommand(TerminalStreamProperties.KeyboardUnlock);
            }
        }
        public void SetTerminalAlphaLayout()
        {
            if (!m_IntegratedDevices)
            {
                // Send message to the weighing PC
                if (HardwareCommunicator is HardwareTCPIPCommunicator)
                    HardwareCommunicator.Write(Name + "|" + Guid.ToString() + "|" + "AlphaLayout" + "|" + 0 + "|" + Guid.ToString() + ManagerLibrary.EOF);
                // The 100 ms pause after each message to the weighing PC spaces out consecutive
                // commands. It is applied even when the communicator is not TCP.
                Thread.Sleep(100);
            }
        }
        public void SetTerminalReceiptSelector(bool enabled)
        {
            if (!m_IntegratedDevices)
            {
                // Send message to the weighing PC
                if (HardwareCommunicator is HardwareTCPIPCommunicator)
                    HardwareCommunicator.Write(Name + "|" + Guid.ToString() + "|" + "ReceiptSelectorMode" + "|" + enabled + "|" + Guid.ToString() + ManagerLibrary.EOF);
                Thread.Sleep(100);
            }
        }
        public void SetKeboardMode(bool simple)
        {
            if (!m_IntegratedDevices)
            {
                // Send message to the weighing PC
                if (HardwareCommunicator is HardwareTCPIPCommunicator)
                    HardwareCommunicator.Write(Name + "|" + Guid.ToString() + "|" + "KeyboardMode" + "|" + simple + "|" + Guid.ToString() + ManagerLibrary.EOF);
                Thread.Sleep(100);
            }
        }
        public void SetEnterEnableDelayed(int seconds)
        {
            if (!m_IntegratedDevices)
            {
                // Send message to the weighing PC
                if (seconds > 0)
                {
                    // A zero or negative delay sends nothing. Note that this message is written
                    // without the TCP communicator check used by the other senders.
                    HardwareCommunicator.Write(Name + "|" + Guid.ToString() + "|" + "EnterEnableDelayed" + "|" + seconds + "|" + Guid.ToString() + ManagerLibrary.EOF);
                    Thread.Sleep(100);
                }
            }
        }
        /// <summary>
        /// Locks the cardreader of the terminal for logic usage ONLY
        /// </summary>
        /// <param name="locked">Whether the cardreader is to be locked or not</param>
        public void LockCardReader(bool locked)
        {
            //flush what was in
            if (!locked) input = string.Empty;
            readerLocked = locked;
            if (!m_IntegratedDevices)
            {
                NewTerminalLockReader(locked);

            }
            else
            {
                // Deal with the weight machine
                MoveCursor(COMMANDS_AREA_TO);
                if (locked)
                    SendTerminalCommand(TerminalStreamProperties.CardReaderLock);
                else
                    SendTerminalCommand(TerminalStreamProperties.CardReaderUnlock);
            }
        }
        /// <summary>
        /// Clears the output window and sets the cursor to the home position
        /// </summary>
        public void Reset()
        {
            // Reset sends the hardware reset, resets the printer, clears input, and then resets
            // the controller, so the controller starts from an empty buffer.
            SendTerminalCommand(TerminalStreamProperties.Reset);
            ResetPrinter();
            ResetText();
            m_TerminalController.Reset();
            // Log the event
            ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, Name, "Terminal reseted", string.Empty, null, null, string.Empty);
        }
        /// <summary>
        /// Resets the printer
        /// </summary>
        public void ResetPrinter()
        {
            MoveCursor(PRINT_CONTROL_FROM);
            SendTerminalCommand(TerminalStreamProperties.ResetPrinter);
            // The pause gives the printer time to finish its reset before later commands arrive.
            System.Threading.Thread.Sleep(100);
        }
        /// <summary>
        /// Resets the text flag
        /// </summary>
        public void ResetText()
        {
            input = String.Empty;
        }
        /// <summary>
        /// Clears the receipt and resets the printer
        /// </summary>
        public void ReceiptClear()
        {
            // ReceiptOperationsAllowed always returns true, so the "Printer not ready!" branches
            // here and below are never taken.
            if (!ReceiptOperationsAllowed())
                throw new Exception("Printer not ready!");

            MoveCursor(PRINT_CONTROL_FROM);
            SendTerminalCommand(TerminalStreamProperties.ReceiptClear);
        }
        /// <summary>
        ///  Copies the receipt stored in the printer
        /// </summary>
        public void ReceiptCopy()
        {
            if (!ReceiptOperationsAllowed())
                throw new Exception("Printer not ready!");

            MoveCursor(PRINT_CONTROL_FROM);
            SendTerminalCommand(TerminalStreamProperties.ReceiptCopy);
        }
        /// <summary>
        /// Prints the current contents of the screen
        /// </summary>
        public void ReceiptPrint(string text)
        {
            if (!m_IntegratedDevices)
            {
                NewTerminalPrint(text);
            }
            else
            {
                // Add log ending to ensure that text is fully printed
                // when using serial port...
                text += "$LF3";
                // Prepare for copying
                string[] lines = text.Split(new char[] { '\n' });

                if (!ReceiptOperationsAllowed())
                    throw new Exception("Printer not ready!");

                // The sequence is: clear the stored receipt, write the lines into the receipt
                // area, then print. The 100 ms pauses separate the steps for the hardware.
                ReceiptClear();
                Thread.Sleep(100);
                WriteRange(RECEIPT_AREA_FROM, RECEIPT_AREA_TO, lines);
                Thread.Sleep(100);
                ReceiptPrint();
            }
        }

        public bool PrinterReady
        {
            get { return ReceiptOperationsAllowed(); }
        }

        public string PrintErrorDescription
        {
            get { return printerErr; }
        }

        internal string printerErr;

        public void ReceiptPrint()
        {
            if (!ReceiptOperationsAllowed())
                throw new Exception("Printer not ready!");

            MoveCursor(PRINT_CONTROL_FROM);
            SendTerminalCommand(TerminalStreamProperties.ReceiptPrint);
        }
        /// <summary>
        /// Sends the fixed test receipt stored in ROM
        /// </summary>
        public void ReceiptPrintTest()
        {
            if (!ReceiptOperationsAllowed())
                throw new Exception("Printer not ready!");

            MoveCursor(PRINT_CONTROL_FROM);
            SendTerminalCommand(TerminalStreamProperties.ReceiptPrintTest);
        }
        /// <summary>
        /// Writes the current weight to the display. Weight is in the range ~01234567~ (8 chars)
        /// the method will add an R before displaying the weight on the PV10P
        /// </summary>
        /// <param name="weight">The weight to be set on the display</param>
        public void WeightDisplay(string weight)
        {
            // Send Weight to display, otherwise clear
            if (m_ShowWeightOnDisplay && HasDisplay)
            {
                if (m_IntegratedDevices)
                {
                    int len = weight.Length;
                    // The weight is right-aligned behind an 'R' into 8 chars. For example, "1234"
                    // becomes "R   1234". A weight of 7 chars or more gets no padding spaces.
                    weight = "R" + new string(' ', Math.Max(0, 8 - (len + 1))) + weight;
                    // '~' in the weight string separates lines within the weight area.
                    WriteRange(WEIGHT_AREA_FROM, WEIGHT_AREA_TO, weight.Split(new char[] { '~' }));
                }
                else
                    HardwareCommunicator.Write(Name + "|" + Guid.ToString() + "|" + "WeightChanged" + "|" + weight + "|" + Guid.ToString() + ManagerLibrary.EOF);
            }
        }
        public void WeightClear()
        {
            // Clearing also turns off the weight flag, so WeightDisplay shows nothing until
            // ShowWeightOnTerminalDisplay is set again.
            m_ShowWeightOnDisplay = false;
            if (HasDisplay)
                WriteRange(WEIGHT_AREA_FROM, WEIGHT_AREA_TO, new string[1] { new string(' ', WEIGHT_AREA_TO.X - WEIGHT_AREA_FROM.X + 1) });
        }

        /// <summary>
        /// Returns whether the server weight is to be displayed on the terminal
        /// </summary>
        public bool ShowWeightOnTerminalDisplay
        {
            get { return m_ShowWeightOnDisplay; }
            set { m_ShowWeightOnDisplay = value; }
        }
        /// <summary>
        /// Determines if the terminal has a display for current weight
        /// </summary>
        public bool HasDisplay
        {
            get
            {
                // A terminal counts as having a weight display only when all four corner values of
                // the weight area are non-zero. An unconfigured area, all zeros, means no display.
                return WEIGHT_AREA_FROM.X != 0 && WEIGHT_AREA_FROM.Y != 0 && WEIGHT_AREA_TO.X != 0 && WEIGHT_AREA_TO.Y != 0;
            }
        }
        /// <summary>
        /// Gets the CardReaderMode property of the device. This property
        /// sets the use of the integrated cardreader or not
        /// </summary>
        public CardReaderModes CardReaderMode
        {
            get { return CARD_READER_MODE; }
            set { CARD_READER_MODE = value; }
        }
        /// <summary>
        /// Returns true always because chars are needed on multitara, in same mode as for big weighing
        /// </summary>
        public bool HasCharsOnMultiTara
        {
            get
            {
                return true;
            }
        }
        #endregion
        #region *** Helpers Methods ***
        /// <summary>
        /// Determines whether any receipt operations are allowed
        /// </summary>
        private bool ReceiptOperationsAllowed()
        {
            return true;
        }
        /// <summary>
        ///  Reads a line from the terminal, given the area to be read
        /// </summary>
        /// <param name="fromPoint">Top left position of the terminal where to read</param>
        /// <param name="toPoint">Bottom right position of the terminal where to read</param>
        /// <returns>The string containing the 'line' or area read from the the terminal</returns>
        private string ReadTerminalLine(Point fromPoint, Point toPoint)
        {
            string strResult = String.Empty;
            Point initPoint = fromPoint;

            // Go through all columns to read...
            for (int i = 0; i < toPoint.X - fromPoint.X; i++)
            {
                // Move cursor to the indicated position
                MoveCursor(initPoint);

                // Get the current character
                strResult += CurrentCharacter.ToString();

                // Move one position to the right
                initPoint.X++;
            }

            // Return the read area
            return strResult;
        }


        public void SetLanguage()
        {
            if (!m_IntegratedDevices) NewTerminalSetDefaultLanguage();
        }
        void DisplayData(string text)
        {
            if (m_UseActivex && m_ActiveX != null)
            {
                string[] lines = text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                // Lines are numbered from 1 on the machine display, and each is indented by
                // m_LeadingChars spaces taken from the CursorPositioning setting.
                for (short i = 0; i <= lines.GetUpperBound(0); i++)
                    m_ActiveX.DisplayMessage(Convert.ToInt16(((TerminalHardwareTCPIPCommunication)HardwareCommunicator).TCPPort), Convert.ToInt16(i + 1), new string(' ', m_LeadingChars) + lines[i]);
                // A single-line message also blanks display line 2, so that an older second line
                // does not stay visible.
                if(lines.GetUpperBound(0) == 0)
                    m_ActiveX.DisplayMessage(Convert.ToInt16(((TerminalHardwareTCPIPCommunication)HardwareCommunicator).TCPPort), Convert.ToInt16(2), new string(' ', m_LeadingChars));
                // The 2 s pause holds the message on screen before any following message replaces
                // it. The caller is blocked for that time.
                Thread.Sleep(2000);
            }else if (m_UsePreciaTCP && m_PreciaTCP != null)
            {
                string[] lines = text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                for (short i = 0; i <= lines.GetUpperBound(0); i++)
                    m_PreciaTCP.DisplayMessage(Convert.ToInt16(((TerminalHardwareTCPIPCommunication)HardwareCommunicator).TCPPort), Convert.ToInt16(i + 1), new string(' ', m_LeadingChars) + lines[i]);
                if (lines.GetUpperBound(0) == 0)
                    m_PreciaTCP.DisplayMessage(Convert.ToInt16(((TerminalHardwareTCPIPCommunication)HardwareCommunicator).TCPPort), Convert.ToInt16(2), new string(' ', m_LeadingChars));
                Thread.Sleep(2000);
            }
            else if (m_UseGardianeDll && m_Gardiane != null)
            {
                string[] lines = text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                // The Gardiane display takes the first two lines only. Anything beyond the second
                // line is not shown.
                if (lines.GetUpperBound(0) > 0) m_Gardiane.WriteBottomMessage(lines[0], lines[1]);
                else m_Gardiane.WriteBottomMessage(lines[0], "");
            }
            else if (HardwareCommunicator is HardwareTCPIPCommunicator)
                HardwareCommunicator.Write(Name + "|" + Guid.ToString() + "|" + "DisplayMessage" + "|" + text + "|" + Guid.ToString() + ManagerLibrary.EOF);
            else if (HardwareCommunicator is HardwareOPCCommunicator)
                ((HardwareOPCCommunicator)HardwareCommunicator).WriteVariable("S7 connection_1.db1.654,s240", text);
            Thread.Sleep(50);
        }
        /// <summary>
        /// Sends the keyboard lock state to the terminal
        /// </summary>
        /// <param name="locked"></param>
        void NewTerminalLockKeyboard(bool locked)
        {
            // for each step DefaultLanguage==CultureInfo if not specified
            if (locked && m_TerminalController.m_TerminalProgram != null && 
                m_TerminalController.m_TerminalProgram.CurrentStep != TerminalProgramSteps.CardAuthorization &&
                m_TerminalController.m_TerminalProgram.CurrentStep != TerminalProgramSteps.CardPayment &&
                m_TerminalController.m_TerminalProgram.CurrentStep != TerminalProgramSteps.SendReceiptSelector &&
                m_TerminalController.m_TerminalProgram.CurrentStep != TerminalProgramSteps.SendReceipt &&
                m_TerminalController.m_TerminalProgram.CurrentStep != TerminalProgramSteps.Weighing)
            { LocLibrary.CultureInfo = new CultureInfo(m_DefaultLanguage == String.Empty ? LocLibrary.CultureInfo.Name : m_DefaultLanguage); Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo; }
            if (HardwareCommunicator is HardwareTCPIPCommunicator)
                HardwareCommunicator.Write(Name + "|" + Guid.ToString() + "|" + "LockKeyboard" + "|" + locked + "|" + Guid.ToString() + ManagerLibrary.EOF);
            else if (HardwareCommunicator is HardwareOPCCommunicator) // reset plc kp password
                ((TerminalHardwareOPCCommunicator)HardwareCommunicator).WriteVariable("S7 connection_1.db1.3554,s25", string.Empty);
            Thread.Sleep(100);
        }
        /// <summary>
        /// Sends the cardreader lock state to the terminal
        /// </summary>
        /// <param name="locked"></param>
        void NewTerminalLockReader(bool locked)
        {
            if (HardwareCommunicator is HardwareTCPIPCommunicator)
                HardwareCommunicator.Write(Name + "|" + Guid.ToString() + "|" + "LockReader" + "|" + locked + "|" + Guid.ToString() + ManagerLibrary.EOF);
            Thread.Sleep(100);
        }
        
        void NewTerminalPrint(string text)
        {
            if (m_UseActivex)
                m_ActiveX.PrintTicket(Convert.ToInt16(((TerminalHardwareTCPIPCommunication)HardwareCommunicator).TCPPort), text.Replace("\r\n", "|"));
            else if (m_UsePreciaTCP)
                m_PreciaTCP.PrintTicket(Convert.ToInt16(((TerminalHardwareTCPIPCommunication)HardwareCommunicator).TCPPort), text);
            else if (HardwareCommunicator is HardwareTCPIPCommunicator)
                HardwareCommunicator.Write(Name + "|" + Guid.ToString() + "|" + "PrintReceipt" + "|" + text + "|" + Guid.ToString() + ManagerLibrary.EOF);
            else if (HardwareCommunicator is HardwareOPCCommunicator)
            {
                // This is a General Printing mechanism based on the buffer at P1,898 (lines of 50 chars)
                string[] lines = text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                // The OPC print buffer holds 50 slots of 50 chars, spaced 52 bytes apart. For
                // example, slot 2 is at address 898 + 104 = 1002. All slots are blanked first so
                // that no earlier receipt remains.
                for (int i = 0; i < 50; i++)
                    ((HardwareOPCCommunicator)HardwareCommunicator).WriteVariable("S7 connection_1.db1." + (898 + 52 * i) + ",s50", string.Empty);
                // The loop runs to the upper bound inclusively, so every non-empty line is
                // written. The write after the loop then sets the print trigger.
                for (int i = 0; i <= lines.GetUpperBound(0); i++)
                    ((HardwareOPCCommunicator)HardwareCommunicator).WriteVariable("S7 connection_1.db1." + (898 + 52 * i) + ",s50", lines[i]);
                ((HardwareOPCCommunicator)HardwareCommunicator).WriteVariable("S7 connection_1.db1.3552,b", "1");
            }
            Thread.Sleep(50);
        }
        /// <summary>
        /// Sends the cardreader mode to the terminal
        /// </summary>
        void NewTerminalSetReaderMode()
        {
            if (HardwareCommunicator is HardwareTCPIPCommunicator)
                HardwareCommunicator.Write(Name + "|" + Guid.ToString() + "|" + "ReaderMode" + "|" + (int)CardReaderMode + "|" + Guid.ToString() + ManagerLibrary.EOF);
            Thread.Sleep(100);
        }
        void NewTerminalSetDefaultLanguage()
        {
            LocLibrary.CultureInfo = new CultureInfo(m_DefaultLanguage == String.Empty ? LocLibrary.CultureInfo.Name : m_DefaultLanguage);
            Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;
            if (HardwareCommunicator is HardwareTCPIPCommunicator)
                HardwareCommunicator.Write(Name + "|" + Guid.ToString() + "|" + "LanguageChanged" + "|" + LocLibrary.CultureInfo.Name + "|" + Guid.ToString() + ManagerLibrary.EOF);
        }
        private string ToNorsk(string text)
        {
            // Put different mapping Chars for Terminal DIT
            if (base.DeviceClass.Name.Contains("909")) 
                return text.Replace("Æ", "AE").Replace('Ø', '\\').Replace('Å', ']').Replace("æ", "ae").
                            Replace('ø', '|').Replace('å', '}');
            else
                return text.Replace('Æ', '[').Replace('Ø', '\\').Replace('Å', ']').Replace('æ', '{').
                          Replace('ø', 'ø').Replace('å', '}');
        }

        /// <summary>
        /// Send a command to the terminal using the id specified
        /// 
        /// </summary>
        /// <param name="command">The text (command) to send to the terminal</param>
        private void SendTerminalCommand(TerminalStreamProperties command)
        {
            if (!m_IntegratedDevices) return;
            
            // Commands are the configured samples with the aliases ESC, ETX and FF replaced by
            // their chars and " + " joiners removed. For example, "ESC + C" becomes ESC followed
            // by 'C'. An empty sample means the terminal has no such command.
            string terminalCommand = ((TerminalClass)DeviceClass).Stream[command].Samples.ToString().Trim();

            // Check that the command string is not empty
            if (terminalCommand.Length == 0)
                return;

            // Replace alias (ESC, ETX, etc) for real word immediately
            terminalCommand = terminalCommand.Replace("ESC", ESC.ToString()).Replace("ETX", ETX.ToString()).Replace("FF", FF.ToString()).Replace(" + ", string.Empty);

            // Write the complete command
            HardwareCommunicator.Write(terminalCommand);
            // The comparison runs after alias replacement, so only a command that is exactly
            // "$CLR" gets the extra 150 ms.
            if (terminalCommand.ToUpper() == "$CLR") Thread.Sleep(150);	// wait a little more if clear display 
        }
        /// <summary>
        /// Translate input receivd by terminalcontroller if required
        /// </summary>
        string TranslateInput(string input)
        {
           if (string.IsNullOrEmpty(InputCharTranslation)) return input;
            else
            {
                try
                {
                    // keys are separated by commas (,) and then each key has the translation order after a dash (-)
                    // an char is represented as 13,10  (chars) or "A" or "35" (chars too) - if any item in a pair is in "", the original value as is, the syntax is 
                    // [14-Å,13-\,11-æ,12-ø,0-@,"Z"-35,66-"B",43-"+",42-]  of it's simply ^Å\æø@#B+*] to be translated from ]*+B#@øæ\Å^
                    string[] translation = InputCharTranslation.Split(new char[] { ',' });
                    // Each pair is "from-to". A quoted side is a literal string, and an unquoted
                    // side is a decimal char code. For example, "35-\"#\"" maps char 35 to "#".
                    // Pairs are applied in order, so a later pair can change the output of an
                    // earlier one.
                    foreach (string key in translation)
                    {
                        // A literal '-' cannot appear in a pair, because it is the separator, and
                        // a literal ',' cannot appear in the table.
                        string[] item = key.Split(new char[] { '-' });
                        input = input.Replace(item[0].Contains("\"") ? item[0].Replace("\"", string.Empty) : Convert.ToChar(Convert.ToInt32(item[0])).ToString(),
                            item[1].Contains("\"") ? item[1].Replace("\"", string.Empty) : Convert.ToChar(Convert.ToInt32(item[1])).ToString());
                    }
                }
                catch (System.Exception) { }
                return input;
            }
        }
        /// <summary>
        /// Translate by Terminal if required
        /// </summary>
        string TranslateOutput(string output)
        {
            // With no output table, the Norwegian char mapping is applied instead, so the two are
            // never combined.
            if (string.IsNullOrEmpty(OutputCharTranslation)) return ToNorsk(output);
            else
            {
                try
                {
                    // keys are separated by commas (,) and then each key has the translation order after a dash (-)
                    // an char is represented as 13,10  (chars) or "A" or "35" (chars too) - if any item in a pair is in "", the original value as is, the syntax is 
                    // [14-Å,13-\,11-æ,12-ø,0-@,"Z"-35,66-"B",43-"+",42-]  of it's simply ^Å\æø@#B+*] to be translated from ]*+B#@øæ\Å^
                    string[] translation = OutputCharTranslation.Split(new char[] { ',' });
                    foreach (string key in translation)
                    {
                        string[] item = key.Split(new char[] { '-' });
                        output = output.Replace(item[0].Contains("\"") ? item[0].Replace("\"", string.Empty) : Convert.ToChar(Convert.ToInt32(item[0])).ToString(),
                            item[1].Contains("\"") ? item[1].Replace("\"", string.Empty) : Convert.ToChar(Convert.ToInt32(item[1])).ToString());
                    }
                }
                catch (System.Exception) { }
                return output;
            }
        }
        #endregion

        #region Custom Terminal Events
        /// <summary>
        /// Every input path funnels into this one switch. Event kinds with no case here, such as
        /// ConnectionTested, are not raised through it.
        /// </summary>
        internal virtual void OnTerminalTrigger(TerminalEventArgs e)
        {
            switch (e.Event)
            {
                // Fire the delegate
                case TerminalControllerEvents.BarCodeAquired:
                    if (BarCodeAquired != null)
                        BarCodeAquired(this, e);
                    break;

                case TerminalControllerEvents.BarCodeReaderLocked:
                    if (BarCodeReaderLocked != null)
                        BarCodeReaderLocked(this, e);
                    break;

                case TerminalControllerEvents.TextAquired:
                    if (TextAquired != null)
                        TextAquired(this, e);
                    break;
                case TerminalControllerEvents.TextRequested:
                    if (TextRequested != null)
                        TextRequested(this, e);
                    break;
                case TerminalControllerEvents.DeviceError:
                    if (DeviceError != null)
                        DeviceError(this, e);
                    break;
                case TerminalControllerEvents.KeyAquired:
                    if (KeyAquired != null)
                        KeyAquired(this, e);
                    break;
                case TerminalControllerEvents.KeyboardLocked:
                    if (KeyboardLocked != null)
                        KeyboardLocked(this, e);
                    break;
                case TerminalControllerEvents.PositionAquired:
                    if (PositionAquired != null)
                        PositionAquired(this, e);
                    break;
                case TerminalControllerEvents.PositionRequested:
                    if (PositionRequested != null)
                        PositionRequested(this, e);
                    break;
                case TerminalControllerEvents.TerminalResetRequested:
                    if (TerminalResetRequested != null)
                        TerminalResetRequested(this, e);
                    break;
                case TerminalControllerEvents.StatusChanged:
                    if (StatusChanged != null)
                        StatusChanged(this, e);
                    break;
                case TerminalControllerEvents.TerminalReseted:
                    if (TerminalReseted != null)
                        TerminalReseted(this, e);
                    break;
                case TerminalControllerEvents.PrinterError:
                // Out-of-paper is reported to subscribers as a PrinterError, with the original
                // event kind kept in the args.
                case TerminalControllerEvents.PrinterOutOfPaper:
                    if (PrinterError != null) PrinterError(this, e);
                    break;

                case TerminalControllerEvents.F1Aquired:
                    if (F1Aquired != null) F1Aquired(this, e);
                    break;
                case TerminalControllerEvents.F2Aquired:
                    if (F2Aquired != null) F2Aquired(this, e);
                    break;
                case TerminalControllerEvents.PrintRequested:
                    if (PrintRequested != null) PrintRequested(this, e);
                    break;

            }
        }
        #endregion

        #region *** ActiveX and PreciaTCP Integration ***
        void m_ActiveX_OnBadge(object sender, MachineEventArgs e)
        {
            // The integration object is shared by several machines, and each terminal takes only
            // events whose MachineID matches its own TCP port.
            if (((TerminalHardwareTCPIPCommunication)HardwareCommunicator).TCPPort != e.MachineID)
                return;

            // The badge text is stored even outside the Card step. It is only reported when the
            // controller is at the Card step.
            input = sender.ToString();

            if (m_TerminalController.CurrentStep != TerminalProgramSteps.Card) return;//note that controllersstep at TerminalProgramSteps.Card (ie card swiped)
            OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.BarCodeAquired));
        }
        
        void m_ActiveX_OnKeyPressed(object sender, MachineEventArgs e)
        {
            if (((TerminalHardwareTCPIPCommunication)HardwareCommunicator).TCPPort != e.MachineID)
                return;
            // Only the "EN" key ends input. Other keys are handled by the integration and reported
            // through OnKeyboardInput.
            if (sender.ToString() == "EN")
            {
                OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.TextAquired));
                input = string.Empty;
            }
        }
        
        void m_ActiveX_OnKeyboardInput(object sender, MachineEventArgs e)
        {
            if (((TerminalHardwareTCPIPCommunication)HardwareCommunicator).TCPPort != e.MachineID)
                return;
            input = sender.ToString();
            // An empty keyboard result counts as a cancel and requests a reset.
            if (string.IsNullOrEmpty(input))
                OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.TerminalResetRequested));
            else
                OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.TextAquired));
        }
        void m_PreciaTCP_OnBadge(object sender, MachineEventArgs e)
        {
            if (((TerminalHardwareTCPIPCommunication)HardwareCommunicator).TCPPort != e.MachineID)
                return;

            input = sender.ToString();

            if (m_TerminalController.CurrentStep != TerminalProgramSteps.Card) return;//note that controllersstep at TerminalProgramSteps.Card (ie card swiped)
            OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.BarCodeAquired));
        }

        void m_PreciaTCP_OnKeyPressed(object sender, MachineEventArgs e)
        {
            if (((TerminalHardwareTCPIPCommunication)HardwareCommunicator).TCPPort != e.MachineID)
                return;
            if (sender.ToString() == "EN")
            {
                OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.TextAquired));
                input = string.Empty;
            }
        }

        void m_PreciaTCP_OnKeyboardInput(object sender, MachineEventArgs e)
        {
            if (((TerminalHardwareTCPIPCommunication)HardwareCommunicator).TCPPort != e.MachineID)
                return;
            input = sender.ToString();
            if (string.IsNullOrEmpty(input))
                OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.TerminalResetRequested));
            else
                OnTerminalTrigger(new TerminalEventArgs(TerminalControllerEvents.TextAquired));
        }
        #endregion

        #region *** Card Payment Terminals ***
        /// <summary>
        /// Creates and starts the Bank Terminal
        /// </summary>
        private void StartPaymentTerminal()
        {
            // The device type selects the payment class. For any other type, including None,
            // m_BankTerminal stays null and no payment calls are made.
            if (m_BankTerminalType == CardPaymentDevices.Series10)
                m_BankTerminal = new SteriaPayment();
            else if (m_BankTerminalType == CardPaymentDevices.SDM)
                m_BankTerminal = new PayPointPayment();
            else if (m_BankTerminalType == CardPaymentDevices.Steria)
                m_BankTerminal = new PayPointPaymentEx();
            else if (m_BankTerminalType == CardPaymentDevices.EnNetter)
                m_BankTerminal = new NetsPayment();

            if (m_BankTerminal != null)
            {
                // The configured IP address setting is passed to the payment class as its COMPort.
                m_BankTerminal.COMPort = this.m_BankTerminalIPAddress;
                m_BankTerminal.BaxNumber = m_BankTerminalBaxNumber;
                m_BankTerminal.BankAddress = m_BankTerminalBankAddress;
                // Every type except EnNetter starts with the fixed session name "SDM_R5". EnNetter
                // is started under the terminal name.
                if (m_BankTerminalType != CardPaymentDevices.EnNetter)
                    m_BankTerminal.StartCommunication("SDM_R5");
                else
                    m_BankTerminal.StartCommunication(Name);
                
            }
        }

        private void StopPaymentTerminal()
        {
            if (m_BankTerminal != null)
                m_BankTerminal.StopCommunication();
        }
        #endregion

        #region *** TCPIP key press and consoles ***
        internal bool ReceiptBySMS = false;
        #endregion
        #region[TestConnection]
        #region "Methods"
        /// <summary>
        /// Used in Device Settings of WPF to enable positiong cursor / read cursor position
        /// </summary>
        internal void TestConnection()
        {
            switch (HardwareCommunicator.CommunicationType)
            {
                case CommunicationType.TCPIP:
                    if (HardwareCommunicator.Status == DeviceStatus.Disconnected)
                        throw new Exception("Terminal is not started!");
                    ((TerminalHardwareTCPIPCommunication)HardwareCommunicator).Write(Name + "|" + Guid.ToString() + "|" + "TestConnection" + "|" + string.Empty + "|" + Guid.ToString() + ManagerLibrary.EOF);
                    break;
                case CommunicationType.Serial:
                    if (HardwareCommunicator.Status == DeviceStatus.Disconnected)
                        throw new Exception("Terminal is not started!");
                    // The serial test sets the cursor and then reads it back, which is a full
                    // write and read round trip. The value read is not checked.
                    CursorPosition = new Point(10, 10);
                    Point readBack = CursorPosition;
                    break;
            }
        }
        #endregion
        #endregion
    }
}
