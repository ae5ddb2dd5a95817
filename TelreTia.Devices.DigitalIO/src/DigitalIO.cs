/*
 * Drives a digital input/output card of a configurable number of contacts, grouped eight to a
 * port, through one of three communicators (hardware card, TCP/IP or serial) chosen from the
 * stored device configuration. Load reads the card settings and communicator type, Save writes the
 * settings back, and Start opens the communicator, snapshots inputs and outputs and starts a
 * polling timer. Each timer tick compares fresh readings with the snapshots, raises PortsChanged
 * on any difference and may clear outputs 0 or 1 by name rule. Single-contact writes are
 * read-modify-write operations on a whole 8-bit port, serialized through a lock-guarded queue that
 * one caller at a time drains.
 */
using System;
using System.Collections.Generic;
using TelreTia.Devices.Common;
using TelreTia.Common.AppManagement;
using System.Windows.Forms;
using System.Timers;
using System.Threading;
using System.Diagnostics;

namespace TelreTia.Devices
{
    public class DigitalIO : Device
    {
        #region Private members

        /// <summary>
        /// Snapshot of the outputs taken in Start and refreshed by the timer; while it is null the
        /// timer handler does nothing.
        /// </summary>
        private bool[] m_LastValueOut;
        /// <summary>
        /// Snapshot of the inputs, compared against fresh readings on each timer tick.
        /// </summary>
        private bool[] m_LastValueIn;
        /// <summary>
        /// Card number passed only to the hardware-card communicator; the TCP/IP and serial
        /// communicators take no card argument.
        /// </summary>
        private short m_DeviceCardNumber = 0;
        /// <summary>
        /// Number of contacts; it sets the length of every returned bool array, and integer
        /// division by 8 gives the number of ports read or written.
        /// </summary>
        private int m_ContactsCount = 8;        
        /// <summary>
        /// Polling interval in milliseconds; Start may replace the 300 default depending on
        /// communicator and card class.
        /// </summary>
        private System.Timers.Timer m_UpdateStatusTimer = new System.Timers.Timer(300);
        /// <summary>
        /// In the shown code this only affects the polling interval (Adam_6052 polls once a
        /// second).
        /// </summary>
        private DIOClasses m_DIOClass = DIOClasses.Moxa_7250_PCI;
        /// <summary>
        /// Passed to the TCP/IP communicator in Load; Load replaces the "0000" default with an
        /// empty string when the column is missing or null.
        /// </summary>
        private String m_DeviceAddress = "0000";
        /// <summary>
        /// True while one SetOutput caller is draining the queue, so other callers only enqueue and
        /// return.
        /// </summary>
        private bool m_SetInProgress = false;
        private Queue<DIORequest> m_DORequests = new Queue<DIORequest>();        
        /// <summary>
        /// Guards both m_SetInProgress and m_DORequests.
        /// </summary>
        private readonly object m_DOLock = new object();

        #endregion

        #region Constructor

        /// <summary>
        /// Takes the "DigitalIO" table out of a fresh definition and adds it to
        /// DeviceConfiguration; it is removed first because a DataTable cannot belong to two
        /// DataSets at once.
        /// </summary>
        public DigitalIO()
        {
            this.DeviceType = DeviceType.DigitalIO;
            // Default communicator; Load replaces it when the configuration asks for TCP/IP or
            // serial.
            this.HardwareCommunicator = new DIOHardwareHardCommunicator();
            DigitalIODefinition digitalIODefinition = new DigitalIODefinition();
            System.Data.DataTable digitalIONormativesDT = digitalIODefinition.Tables["DigitalIO"];
            digitalIODefinition.Tables.Remove(digitalIONormativesDT);
            this.DeviceConfiguration.Tables.Add(digitalIONormativesDT);
        }

        #endregion
        
        #region Methods

        public override void Start()
        {
            try
            {   
                if (this.IsStarted)                    
                    return;

                this.HardwareCommunicator.Start();
                base.Start();

                // The three checks run in order, so a serial communicator always gets 200 ms even
                // for an Adam_6052, and an Adam_6052 over TCP/IP gets 1000 ms.
                if (this.HardwareCommunicator is DIOHardwareTCPIPCommunication)
                    m_UpdateStatusTimer.Interval = 300;

                if (this.DIOClass == DIOClasses.Adam_6052)
                    m_UpdateStatusTimer.Interval = 1000;

                if (this.HardwareCommunicator is DIOHardwareSerialCommunicator)
                    m_UpdateStatusTimer.Interval = 200;

                // Subscribed on every Start and removed in Stop; Elapsed runs on a thread-pool
                // thread, concurrently with callers of SetOutput.
                m_UpdateStatusTimer.Elapsed += new ElapsedEventHandler(m_UpdateStatusTimer_Elapsed);
                m_UpdateStatusTimer.Start();

                // The timer is already running here, but the handler returns early until
                // m_LastValueOut is set below.
                Thread.Sleep(50);

                // Only TCP/IP devices are driven to all-outputs-off at start.
                if (this.HardwareCommunicator is DIOHardwareTCPIPCommunication)
                    this.Reset();

                // A new queue drops any requests left over from an earlier run.
                m_DORequests = new Queue<DIORequest>();
                m_LastValueOut = GetOutput();
                m_LastValueIn = GetInput();

                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, this.Name, "Digital IO started", string.Empty, null, null, String.Empty);
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, this.Name, ex.Message, ex.StackTrace, null, null, string.Empty);
                throw ex;
            }
        }

        public override void Stop()
        {
            try
            {
                if (!this.IsStarted)                    
                    return;

                m_UpdateStatusTimer.Stop();
                // A new delegate over the same method and target compares equal, so this removes
                // the handler added in Start.
                m_UpdateStatusTimer.Elapsed -= new ElapsedEventHandler(m_UpdateStatusTimer_Elapsed);
                this.HardwareCommunicator.Stop();
                base.Stop();

                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, this.Name, "Digital IO stopped", string.Empty, null, null, String.Empty);
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, this.Name, ex.Message, ex.StackTrace, null, null, string.Empty);
                throw ex;
            }
        }

        /// <summary>
        /// Loads the device configuration, then reads row 0 of the "DigitalIO" table, giving each
        /// missing or null column a default (card 0, 8 contacts, class value 0, empty device
        /// address), and builds the communicator for the configured communication type.
        /// </summary>
        public override void Load()
        {
            try
            {
                // Failures in base loading are ignored; settings are still read when a file name
                // is set.
                base.Load();
            }
            catch { }

            if (this.FileName == null)
                return;

            System.Data.DataTable digitalIONormativesDT = this.DeviceConfiguration.Tables["DigitalIO"];
            // Address
            m_DeviceCardNumber = ((digitalIONormativesDT.Columns.Contains("Address")) && (digitalIONormativesDT.Rows[0]["Address"] != DBNull.Value))
                ? Convert.ToInt16(digitalIONormativesDT.Rows[0]["Address"]) : Convert.ToInt16(0);            
            // Contacts
            m_ContactsCount = ((digitalIONormativesDT.Columns.Contains("Contacts")) && (digitalIONormativesDT.Rows[0]["Contacts"] != DBNull.Value))
                ? Convert.ToInt32(digitalIONormativesDT.Rows[0]["Contacts"]) : 8;
            // DIOClass
            m_DIOClass = (DIOClasses)(((digitalIONormativesDT.Columns.Contains("DIOClass")) && (digitalIONormativesDT.Rows[0]["DIOClass"] != DBNull.Value))
                ? Convert.ToInt32(digitalIONormativesDT.Rows[0]["DIOClass"]) : 0);
            // DeviceAddress
            m_DeviceAddress = ((digitalIONormativesDT.Columns.Contains("DeviceAddress")) && (digitalIONormativesDT.Rows[0]["DeviceAddress"] != DBNull.Value))
                ? digitalIONormativesDT.Rows[0]["DeviceAddress"].ToString() : String.Empty;

            // Hardware is used when the "CommunicationType" value is missing or does not parse as
            // an enum name.
            CommunicationType _CommunicationType = CommunicationType.Hardware;
            try
            {
                _CommunicationType = (CommunicationType)Enum.Parse(typeof(CommunicationType),
                    this.DeviceConfiguration.Tables["Device"].Rows[0]["CommunicationType"].ToString());                    
            }
            catch { }

            // The hardware branch keeps the communicator from the constructor and only sets its
            // card number.
            if (_CommunicationType == CommunicationType.Hardware)
                (this.HardwareCommunicator as DIOHardwareHardCommunicator).CardNumber = m_DeviceCardNumber;
            else if (_CommunicationType == CommunicationType.TCPIP)
            {
                System.Data.DataTable digitalIONormativesDT2 = this.DeviceConfiguration.Tables["HardwareTCPIPCommunicator"];
                // DeviceAddress here is the value just read from the "DigitalIO" table.
                this.HardwareCommunicator = new DIOHardwareTCPIPCommunication();
                (this.HardwareCommunicator as DIOHardwareTCPIPCommunication).DeviceAddress = this.DeviceAddress;
                (this.HardwareCommunicator as DIOHardwareTCPIPCommunication).IPAddress = digitalIONormativesDT2.Rows[0]["IPAddress"].ToString();
                (this.HardwareCommunicator as DIOHardwareTCPIPCommunication).TCPPort = Convert.ToInt32(digitalIONormativesDT2.Rows[0]["TCPPort"]);
            }
            else if (_CommunicationType == CommunicationType.Serial)
            {
                this.HardwareCommunicator = new DIOHardwareSerialCommunicator();
                // Each enum setting must be stored as its enum name for Enum.Parse; timeouts and
                // the RTS/DTR flags are unboxed directly, so they must be stored as int and bool
                // when present, otherwise 0 or false is used.
                System.Data.DataTable digitalIONormativesDT2 = this.DeviceConfiguration.Tables["HardwareSerialCommunicator"];
                (this.HardwareCommunicator as DIOHardwareSerialCommunicator).PortName = digitalIONormativesDT2.Rows[0]["PortName"].ToString();
                (this.HardwareCommunicator as HardwareSerialCommunicator).BaudRates = (BaudRates)Enum.Parse(typeof(BaudRates), digitalIONormativesDT2.Rows[0]["BaudRates"].ToString());
                (this.HardwareCommunicator as HardwareSerialCommunicator).DataBits = (DataBits)Enum.Parse(typeof(DataBits), digitalIONormativesDT2.Rows[0]["DataBits"].ToString());
                (this.HardwareCommunicator as HardwareSerialCommunicator).Parity = (System.IO.Ports.Parity)Enum.Parse(typeof(System.IO.Ports.Parity), digitalIONormativesDT2.Rows[0]["Parity"].ToString());
                (this.HardwareCommunicator as HardwareSerialCommunicator).StopBits = (System.IO.Ports.StopBits)Enum.Parse(typeof(System.IO.Ports.StopBits), digitalIONormativesDT2.Rows[0]["StopBits"].ToString());
                (this.HardwareCommunicator as HardwareSerialCommunicator).Handshake = (System.IO.Ports.Handshake)Enum.Parse(typeof(System.IO.Ports.Handshake), digitalIONormativesDT2.Rows[0]["Handshake"].ToString());
                (this.HardwareCommunicator as HardwareSerialCommunicator).ReadTimeout = (digitalIONormativesDT2.Columns.Contains("ReadTimeout") && digitalIONormativesDT2.Rows[0]["ReadTimeout"] != DBNull.Value)
                    ? (int)digitalIONormativesDT2.Rows[0]["ReadTimeout"] : 0;
                (this.HardwareCommunicator as HardwareSerialCommunicator).WriteTimeout = (digitalIONormativesDT2.Columns.Contains("WriteTimeout") && digitalIONormativesDT2.Rows[0]["WriteTimeout"] != DBNull.Value)
                    ? (int)digitalIONormativesDT2.Rows[0]["WriteTimeout"] : 0;
                (this.HardwareCommunicator as HardwareSerialCommunicator).RTSEnabled = (digitalIONormativesDT2.Columns.Contains("RTSEnabled") && digitalIONormativesDT2.Rows[0]["RTSEnabled"] != DBNull.Value)
                    ? (bool)digitalIONormativesDT2.Rows[0]["RTSEnabled"] : false;
                (this.HardwareCommunicator as HardwareSerialCommunicator).DTREnabled = (digitalIONormativesDT2.Columns.Contains("DTREnabled") && digitalIONormativesDT2.Rows[0]["DTREnabled"] != DBNull.Value)
                    ? (bool)digitalIONormativesDT2.Rows[0]["DTREnabled"] : false;
            }       
        }

        /// <summary>
        /// Writes the four card settings into row 0, adding that row if the table is empty, before
        /// the base save runs.
        /// </summary>
        public override void Save()
        {            
            System.Data.DataTable digitalIONormativesDT = this.DeviceConfiguration.Tables["DigitalIO"];
            // Address
            if (digitalIONormativesDT.Rows.Count == 0)
                digitalIONormativesDT.Rows.Add(digitalIONormativesDT.NewRow());

            digitalIONormativesDT.Rows[0]["Address"] = m_DeviceCardNumber;            
            // Contacts
            digitalIONormativesDT.Rows[0]["Contacts"] = m_ContactsCount;            
            // DIOClass
            digitalIONormativesDT.Rows[0]["DIOClass"] = Convert.ToInt32(m_DIOClass);
            // DeviceAddress
            digitalIONormativesDT.Rows[0]["DeviceAddress"] = m_DeviceAddress;            

            base.Save();
        }

        #endregion 

        #region Properties

        /// <summary>
        /// Changing this does not resize LastValueOut or LastValueIn until the next reading
        /// replaces them.
        /// </summary>
        public int ContactsCount
        {
            get { return this.m_ContactsCount; }
            set { this.m_ContactsCount = value; }
        }

        public short CardNumber
        {
            get { return this.m_DeviceCardNumber; }
            set { this.m_DeviceCardNumber = value; }
        }

        public DIOClasses DIOClass
        {
            get { return m_DIOClass; }
            set { m_DIOClass = value; }
        }

        public String DeviceAddress
        {
            get { return m_DeviceAddress; }
            set { m_DeviceAddress = value; }
        }

        /// <summary>
        /// Returns the stored array itself; the timer replaces this reference with a new array
        /// rather than changing elements.
        /// </summary>
        public bool[] LastValueOut
        {
            get { return m_LastValueOut; }
        }

        public bool[] LastValueIn
        {
            get { return m_LastValueIn; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Writes 0 to every 8-contact port; with 16 contacts the loop runs twice, and under 8
        /// contacts it does not run at all.
        /// </summary>
        public void Reset()
        {
            int arrayDim = m_ContactsCount / 8;
            for (short portNumber = 0; portNumber < arrayDim; portNumber++)
            {
                // TCP/IP and serial communicators take no port argument, so each pass writes the
                // same single value.
                if (this.HardwareCommunicator is DIOHardwareHardCommunicator)
                    (this.HardwareCommunicator as DIOHardwareHardCommunicator).SetPortValue(m_DeviceCardNumber, portNumber, 0);                
                else if (this.HardwareCommunicator is DIOHardwareTCPIPCommunication)
                    (this.HardwareCommunicator as DIOHardwareTCPIPCommunication).SetPortValue(0);                
                else if (this.HardwareCommunicator is DIOHardwareSerialCommunicator)
                    (this.HardwareCommunicator as DIOHardwareSerialCommunicator).SetPortValue(0);                
            }

            ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, this.Name, "Digital IO reseted", string.Empty, null, null, String.Empty);
        }

        /// <summary>
        /// Reads each port's value and spreads its low 8 bits over the contacts of that port. For
        /// example, with 16 contacts and port 1 returning 5, contacts 8 and 10 become true and 9
        /// and 11 to 15 false.
        /// </summary>
        public bool[] GetOutput()
        {
            int output = 0;
            bool[] portsStatus = new bool[m_ContactsCount];
            int arrayDim = m_ContactsCount / 8;

            for (short portNumber = 0; portNumber < arrayDim; portNumber++)
            {
                if (this.HardwareCommunicator is DIOHardwareHardCommunicator)
                    output = (this.HardwareCommunicator as DIOHardwareHardCommunicator).GetPortValue(m_DeviceCardNumber, portNumber);
                else if (this.HardwareCommunicator is DIOHardwareTCPIPCommunication)
                    output = (this.HardwareCommunicator as DIOHardwareTCPIPCommunication).GetPortValue();
                else if (this.HardwareCommunicator is DIOHardwareSerialCommunicator)
                    output = (this.HardwareCommunicator as DIOHardwareSerialCommunicator).GetPortValue();

                // zwj / 8 is already integer division, so Math.Ceiling changes nothing; contacts
                // past the last full port (8 to 11 of 12 contacts) stay false.
                for (int zwj = 0; zwj <= portsStatus.GetUpperBound(0); zwj++)
                {
                    if (Math.Ceiling(Convert.ToDecimal(zwj / 8)) == portNumber)
                        portsStatus[zwj] = Convert.ToBoolean(output & Convert.ToInt64(Math.Pow(2, zwj % 8)));
                }
            }

            // Every full read, including those made by SetOutput and the timer, waits 20 ms before
            // returning.
            Thread.Sleep(20);
            return portsStatus;
        }

        /// <summary>
        /// Reads all outputs and picks one contact; -1 returns false without touching the device.
        /// </summary>
        public bool GetOutput(int portNumber)
        {
            if (portNumber > m_ContactsCount - 1)
                throw new Exception("Wrong dimension! Device has " + m_ContactsCount + " ports!");

            if (portNumber == -1)
                return false;

            bool[] ports = this.GetOutput();
            return (ports[portNumber]);
        }

        /// <summary>
        /// Queues a single-contact write and, when no other caller is already draining, processes
        /// the queue until empty, including requests added by other threads meanwhile. A caller
        /// that finds a drain in progress returns at once, before its value has been written.
        /// </summary>
        public void SetOutput(int portNumber1, bool portValue1)
        {
            if (portNumber1 > m_ContactsCount - 1)
                throw new Exception("Wrong dimension! Device has " + m_ContactsCount + " ports!");

            if (portNumber1 == -1)
                return;

            // The range check above runs outside the lock, so only validated requests enter the
            // queue.
            lock (m_DOLock)
                m_DORequests.Enqueue(new DIORequest(portNumber1, portValue1));

            while (true)
            {
                DIORequest request;
                lock (m_DOLock)
                {
                    // Leaving here ends this caller's work; the active drainer picks up anything
                    // still queued.
                    if (m_SetInProgress || m_DORequests.Count == 0)
                        break;
                    m_SetInProgress = true;
                    request = m_DORequests.Dequeue();
                }
                try
                {
                    int portNumber = request.PortNumber;
                    bool portValue = request.PortValue;

                    m_SetInProgress = true;
                    bool[] outPorts = this.GetOutput();
                    // Port group of the contact, e.g. contact 10 is in group 1 and is bit 10 % 8 =
                    // 2 of that group.
                    short portGroup = Convert.ToInt16(portNumber / 8);
                    // Rebuilds the group's current value from the fresh read: with contacts 8 and
                    // 10 on, newOut is 1 + 4 = 5.
                    int newOut = 0;
                    for (int zwj = 0; zwj <= outPorts.GetUpperBound(0); zwj++)
                    {
                        if (Math.Ceiling(Convert.ToDecimal(zwj / 8)) == portGroup)
                            newOut += outPorts[zwj] ? (int)Math.Pow(2, zwj % 8) : 0;
                    }

                    // The bit is added or subtracted only when it differs, so the sum never
                    // carries or borrows; setting contact 9 gives 5 + 2 = 7, clearing contact 8
                    // gives 5 - 1 = 4.
                    if (outPorts[portNumber] != portValue)
                    {
                        if (this.HardwareCommunicator is DIOHardwareHardCommunicator)
                            (this.HardwareCommunicator as DIOHardwareHardCommunicator).SetPortValue(m_DeviceCardNumber, portGroup, (newOut + ((portValue ? 1 : -1) * (int)Math.Pow(2, portNumber % 8))));                        
                        else if (this.HardwareCommunicator is DIOHardwareTCPIPCommunication)
                            (this.HardwareCommunicator as DIOHardwareTCPIPCommunication).SetPortValue((newOut + ((portValue ? 1 : -1) * (int)Math.Pow(2, portNumber % 8))));
                        else if (this.HardwareCommunicator is DIOHardwareSerialCommunicator)
                            (this.HardwareCommunicator as DIOHardwareSerialCommunicator).SetPortValue((newOut + ((portValue ? 1 : -1) * (int)Math.Pow(2, portNumber % 8))));

                        // After a write the drainer waits 20 ms before reading outputs again for
                        // the next request.
                        Thread.Sleep(20);
                    }
                }
                finally
                {
                    // Cleared even when the write throws, so later callers can still drain; the
                    // exception then leaves this caller's loop.
                    lock (m_DOLock)
                        m_SetInProgress = false;
                }                
            }
        }

        /// <summary>
        /// Decodes input ports the same way GetOutput decodes outputs, without the 20 ms pause;
        /// before Start it returns all false without reading the device.
        /// </summary>
        public bool[] GetInput()
        {
            int output = 0;
            int arrayDim = m_ContactsCount / 8;
            bool[] portsStatus = new bool[m_ContactsCount];

            if (!this.IsStarted)
                return portsStatus;

            for (short portNumber = 0; portNumber < arrayDim; portNumber++)
            {
                if (this.HardwareCommunicator is DIOHardwareHardCommunicator)
                    output = (this.HardwareCommunicator as DIOHardwareHardCommunicator).GetINPortValue(m_DeviceCardNumber, portNumber);
                else if (this.HardwareCommunicator is DIOHardwareTCPIPCommunication)
                    output = (this.HardwareCommunicator as DIOHardwareTCPIPCommunication).GetINPortValue();
                else if (this.HardwareCommunicator is DIOHardwareSerialCommunicator)
                    output = (this.HardwareCommunicator as DIOHardwareSerialCommunicator).GetINPortValue();

                for (int zwj = 0; zwj <= portsStatus.GetUpperBound(0); zwj++)
                {
                    if (Math.Ceiling(Convert.ToDecimal(zwj / 8)) == portNumber)
                        portsStatus[zwj] = Convert.ToBoolean(output & Convert.ToInt64(Math.Pow(2, zwj % 8)));
                }
            }

            return portsStatus;
        }

        /// <summary>
        /// Unlike GetOutput(int), -1 is not special-cased here, so any negative number fails on the
        /// array index.
        /// </summary>
        public bool GetInput(int portNumber)
        {
            if (portNumber > m_ContactsCount - 1)
                throw new Exception("Wrong dimension! Device has " + m_ContactsCount + " ports!");           

            bool[] ports = this.GetInput();
            return (ports[portNumber]);
        }

        #endregion

        #region Events

        #region Fields

        /// <summary>
        /// Raised from the timer thread, never the UI thread, after a tick finds any input or
        /// output different from its snapshot.
        /// </summary>
        public event EventHandler PortsChanged;

        #endregion

        #region Event handling

        /// <summary>
        /// Polls outputs then inputs, replaces a snapshot whenever any contact differs, applies the
        /// name rules and raises PortsChanged. Any exception is swallowed, so a failed read just
        /// skips that tick.
        /// </summary>
        void m_UpdateStatusTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (m_LastValueOut == null)
                    return;

                bool portsChanged = false;
                bool[] _LastValueOut = GetOutput();
                // The loop length comes from the fresh array, so it follows the current
                // ContactsCount.
                for (int zwj = 0; zwj <= _LastValueOut.GetUpperBound(0); zwj++)
                {
                    if (_LastValueOut[zwj] != m_LastValueOut[zwj])
                    {
                        portsChanged = true;
                        m_LastValueOut = _LastValueOut;
                    }
                }

                bool[] _LastValueIn = GetInput();
                for (int zwj = 0; zwj <= _LastValueIn.GetUpperBound(0); zwj++)
                {
                    if (_LastValueIn[zwj] != m_LastValueIn[zwj])
                    {
                        portsChanged = true;
                        m_LastValueIn = _LastValueIn;
                    }
                }

                //Seg-Fehler
                if (this.Name.ToUpper().Contains("SEG") && _LastValueIn[0] && _LastValueOut[0])
                    this.SetOutput(0, false);
                // Only names containing "SEG:" reach this rule, and they also match the rule
                // above, so both outputs 0 and 1 are cleared when input 0 is on.
                if (this.Name.ToUpper().Contains("SEG:") && _LastValueIn[0] && _LastValueOut[1])
                    this.SetOutput(1, false);

                // Raised after the name rules, whose writes show up as changes only on the next
                // tick.
                if (portsChanged && this.PortsChanged != null)
                    this.PortsChanged(this, new EventArgs());
            }
            catch { }
        }

        #endregion

        #endregion

        #region Nested types

        /// <summary>
        /// One pending single-contact write held in the SetOutput queue.
        /// </summary>
        private class DIORequest
        {
            public int PortNumber = 0;
            public bool PortValue = false;

            public DIORequest(int portNumber, bool portValue)
            {
                PortNumber = portNumber;
                PortValue = portValue;
            }
        }

        #endregion
    }
}
