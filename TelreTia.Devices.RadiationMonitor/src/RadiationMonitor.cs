/*
 * Drives a radiation monitor device: text from a serial communicator is buffered line by line, and
 * a pass or warning result raises events and pulses up to two digital outputs for set durations.
 * Output channel numbers and pulse times live in row 0 of the "RadiationMonitor" configuration
 * table. Load reads that row after base.Load, and Save writes it before base.Save. Start hooks the
 * communicator's DataReceived before starting it, Stop unhooks it, and both are guarded by
 * IsStarted. Each pulse turns an output on through the linked DigitalIO and starts a timer whose
 * Elapsed handler turns the slot's outputs off, stops the timer and unhooks itself.
 */
using System;
using System.Data;
using System.Timers;
using System.Diagnostics;
using TelreTia.Devices.Common;
using TelreTia.Devices.Properties;
using TelreTia.Common.AppManagement;

namespace TelreTia.Devices
{
    [Serializable()]
    public class RadiationMonitor : Device
    {
        /// <summary>
        /// RadiationTestPassed and RadiationTestWarning carry only the event kind, while ShowLog
        /// and ShowError also carry a text message.
        /// </summary>
        public event RadiationMonitorEventHandler RadiationTestPassed;
        public event RadiationMonitorEventHandler RadiationTestWarning;
        public event RadiationMonitorEventHandler ShowLog;
        public event RadiationMonitorEventHandler ShowError;

        #region Global Variables

        /// <summary>
        /// Must be set before TestPassed, TestWarning or the timer handlers run, since they call
        /// SetOutput on it directly.
        /// </summary>
        private DigitalIO m_DigitalIO;

        /// <summary>
        /// Output channel numbers for slots 1 and 2, where -1 means unassigned; the timer handlers
        /// switch off only channels that are 0 or above.
        /// </summary>
        private int m_Output1Success = -1;
        private int m_Output2Success = -1;
        private int m_Output1Failure = -1;
        private int m_Output2Failure = -1;

        /// <summary>
        /// Pulse lengths in milliseconds, used as timer intervals; the defaults give a one-second
        /// pulse.
        /// </summary>
        private int m_Output1SuccessTime = 1000;
        private int m_Output2SuccessTime = 1000;
        private int m_Output1FailureTime = 1000;
        private int m_Output2FailureTime = 1000;

        /// <summary>
        /// Receive buffer for serial text, appended in HardwareCommunicator_DataReceived and
        /// included in ShowLog messages.
        /// </summary>
        private string input = string.Empty;

        /// <summary>
        /// One timer per output slot; each is started per result and stopped by its own Elapsed
        /// handler after the first tick.
        /// </summary>
        private Timer m_Action1Timer = new Timer();
        private Timer m_Action2Timer = new Timer();
        #endregion

        #region Constructors
        public RadiationMonitor()
        {
            DeviceType = DeviceType.RadiationMonitor; 
            HardwareCommunicator = new RadiationMonitorHardwareSerialCommunicator();
            // A DataTable can belong to only one DataSet, so the table is removed from the
            // definition before it is added to DeviceConfiguration; adding it first would throw.
            RadiationMonitorDefinition definition = new RadiationMonitorDefinition();
            DataTable configTable = definition.Tables["RadiationMonitor"];
            definition.Tables.Remove(configTable);
            DeviceConfiguration.Tables.Add(configTable); 
        }
        #endregion
        #region Methods
        public override void Start()
        {
            try
            {
                // Repeated Start calls return here, so DataReceived is never subscribed twice.
                if (IsStarted)
                    return;

                // Subscribing before the communicator starts means data arriving right after start
                // already has a handler.
                HardwareCommunicator.DataReceived += new EventHandler(HardwareCommunicator_DataReceived);
                HardwareCommunicator.Start();

                base.Start();
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, Name, "RadiationMonitor started", String.Empty, null, null, string.Empty); 
            }
            catch (Exception ex)
            {
                // Failures are logged to the database and then rethrown to the caller.
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, Name, ex.Message, ex.StackTrace, null, null, string.Empty);
                throw ex;
            }
        }

        public override void Stop()
        {
            try
            {
                if (!IsStarted)
                    return;

                // A new delegate removes the earlier one because delegates compare equal by target
                // and method.
                HardwareCommunicator.DataReceived -= new EventHandler(HardwareCommunicator_DataReceived);
                HardwareCommunicator.Stop();

                base.Stop();
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, Name, "RadiationMonitor stopped", String.Empty, null, null, string.Empty); 
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, Name, ex.Message, ex.StackTrace, null, null, string.Empty);
                throw ex;
            }
        }

        public override void Load()
        {
            base.Load();

            // Without a file name the method stops after base.Load, and the fields keep their
            // current values.
            if (FileName == null)
                return;

            DataTable configTable = DeviceConfiguration.Tables["RadiationMonitor"]; 

            try
            {
                foreach (var digitalIO in RadiationMonitorLibrary.DigitalIOs.Values)
                {
                    // The stored DigitalIO value is a file name (see Save); stripping the device
                    // extension must leave the Guid string of the matching device. If none match,
                    // DigitalIO keeps its previous value. An empty table makes Rows[0] throw, and
                    // the exception is swallowed below.
                    if (((DigitalIO)digitalIO).Guid.ToString() == configTable.Rows[0]["DigitalIO"].ToString().Replace(DevicesLibrary.GetDeviceExtension(), string.Empty))
                    {
                        DigitalIO = (DigitalIO)digitalIO;
                        break;
                    }
                }

                // Each cast needs an int column value; a DBNull or missing column throws, and the
                // empty catch then leaves this field and every later one at its prior value.
                Output1Success = (int)configTable.Rows[0]["Output1Success"];
                Output2Success = (int)configTable.Rows[0]["Output2Success"];
                Output1Failure = (int)configTable.Rows[0]["Output1Failure"];
                Output2Failure = (int)configTable.Rows[0]["Output2Failure"];

                Output1SuccessTime = (int)configTable.Rows[0]["Output1SuccessTime"];
                Output2SuccessTime = (int)configTable.Rows[0]["Output2SuccessTime"];
                Output1FailureTime = (int)configTable.Rows[0]["Output1FailureTime"];
                Output2FailureTime = (int)configTable.Rows[0]["Output2FailureTime"];
            }
            catch{};
        }

        public override void Save()
        {
            DataTable configTable = DeviceConfiguration.Tables["RadiationMonitor"];

            // A fresh table has no rows, so one is added; settings always go in row 0, the same
            // row Load reads.
            if (configTable.Rows.Count == 0)
                configTable.Rows.Add(configTable.NewRow());

            // Stores the file name rather than the Guid; Load recovers the device by stripping the
            // extension.
            configTable.Rows[0]["DigitalIO"] = DigitalIO == null ? string.Empty : DigitalIO.FileName;
            configTable.Rows[0]["Output1Success"] = Output1Success;
            configTable.Rows[0]["Output2Success"] = Output2Success;
            configTable.Rows[0]["Output1Failure"] = Output1Failure;
            configTable.Rows[0]["Output2Failure"] = Output2Failure;
            configTable.Rows[0]["Output1SuccessTime"] = Output1SuccessTime;
            configTable.Rows[0]["Output2SuccessTime"] = Output2SuccessTime;
            configTable.Rows[0]["Output1FailureTime"] = Output1FailureTime;
            configTable.Rows[0]["Output2FailureTime"] = Output2FailureTime;

            // The base save runs last, so it sees the updated row.
            base.Save();
        }

        private void HardwareCommunicator_DataReceived(object sender, EventArgs e)
        {
            // ReadExisting may return only part of a line, so text accumulates across events.
            input += HardwareCommunicator.Read().ToString();
            // NUL characters from the port are dropped before checking for a line end.
            input = input.Replace("\0", string.Empty);
            // Triggers only when a carriage return sits after position 0. For example, "12.5\r"
            // has it at index 4, so the buffer is emptied for the next line; a lone "\r" at index
            // 0 stays buffered until more text follows.
            if (input.LastIndexOf('\r') > 0)
            {
                input = input.Replace("\r", string.Empty).Replace("\n", string.Empty);
                input = string.Empty;
            }
        }

        #endregion

        #region Properties
        public DigitalIO DigitalIO
        {
            get { return m_DigitalIO; }
            set { m_DigitalIO = value; }
        }

        public int Output1Success
        {
            get { return m_Output1Success; }
            set { m_Output1Success = value; }
        }

        public int Output1SuccessTime
        {
            get { return m_Output1SuccessTime; }
            set { m_Output1SuccessTime = value; }
        }

        public int Output2Success
        {
            get { return m_Output2Success; }
            set { m_Output2Success = value; }
        }

        public int Output2SuccessTime
        {
            get { return m_Output2SuccessTime; }
            set { m_Output2SuccessTime = value; }
        }

        public int Output1Failure
        {
            get { return m_Output1Failure; }
            set { m_Output1Failure = value; }
        }

        public int Output1FailureTime
        {
            get { return m_Output1FailureTime; }
            set { m_Output1FailureTime = value; }
        }

        public int Output2Failure
        {
            get { return m_Output2Failure; }
            set { m_Output2Failure = value; }
        }

        public int Output2FailureTime
        {
            get { return m_Output2FailureTime; }
            set { m_Output2FailureTime = value; }
        }
        #endregion

        #region Private Functions
        private void DoActionRadiationTest()
        {
            // Blocks the calling thread for one second before the try block.
            System.Threading.Thread.Sleep(1000);

            try
            {
            }
            catch (Exception ex)
            {
                // On an exception, both ShowLog and ShowError receive RadiationTestError with the
                // exception text.
                if (ShowLog != null)
                    ShowLog(this, new RadiationMonitorEventArgs(RadiationMonitorEvents.RadiationTestError, ex.Message));

                if (ShowError != null)
                    ShowError(this, new RadiationMonitorEventArgs(RadiationMonitorEvents.RadiationTestError, ex.Message));
            }
        }

        private void TestPassed()
        {
            if (RadiationTestPassed !=null)
                RadiationTestPassed(this, new RadiationMonitorEventArgs(RadiationMonitorEvents.RadiationTestPassed));

            // The log line is the time as day/month/year hour:minute, a colon, the buffered input,
            // a tab, then the localized pass text.
            if (ShowLog != null)
                ShowLog(this, new RadiationMonitorEventArgs(RadiationMonitorEvents.RadiationTestPassed, DateTime.Now.ToString("dd/MM/yyyy HH:mm") + ": " + input + "\t" + Resources.RadiationTestPassed));

            // Intervals are set before the timers start; for example, Output1SuccessTime 1000
            // keeps slot 1's success output on for about one second.
            m_Action1Timer.Interval = Output1SuccessTime;
            m_Action2Timer.Interval = Output2SuccessTime;

            // A handler is added for each result and removed by the handler itself once it fires,
            // so each tick switches the outputs off once.
            m_Action1Timer.Elapsed+=new ElapsedEventHandler(Action1Timer_Elapsed);
            m_Action2Timer.Elapsed+=new ElapsedEventHandler(Action2Timer_Elapsed);

            // A slot is pulsed when either its success or its failure channel is assigned; the
            // non-short-circuit | evaluates both comparisons, which have no side effects.
            if (m_Output1Success >=0 | m_Output1Failure >=0)
            {
                m_Action1Timer.Start();
                m_DigitalIO.SetOutput(m_Output1Success, true);
            }

            if (m_Output2Success>=0|m_Output2Failure >=0)
            {
                m_Action2Timer.Start();
                m_DigitalIO.SetOutput(m_Output2Success, true);
            }

        }

        private void TestWarning()
        {
            if (RadiationTestWarning != null)
                RadiationTestWarning(this, new RadiationMonitorEventArgs(RadiationMonitorEvents.RadiationTestWarning));

            if (ShowLog != null)
                ShowLog(this, new RadiationMonitorEventArgs(RadiationMonitorEvents.RadiationTestWarning, DateTime.Now.ToString("dd/MM/yyyy HH:mm") + ": " + input + "\t" + Resources.RadiationTestWarning));

            // Warning pulses use the failure durations and failure channels, mirroring TestPassed.
            m_Action1Timer.Interval = Output1FailureTime;
            m_Action2Timer.Interval = Output2FailureTime;

            m_Action1Timer.Elapsed += new ElapsedEventHandler(Action1Timer_Elapsed);
            m_Action2Timer.Elapsed += new ElapsedEventHandler(Action2Timer_Elapsed);

            if (m_Output1Success >= 0 | m_Output1Failure >= 0)
            {
                m_Action1Timer.Start();
                m_DigitalIO.SetOutput(m_Output1Failure, true);
            }

            if (m_Output2Success >= 0 | m_Output2Failure >= 0)
            {
                m_Action2Timer.Start();
                m_DigitalIO.SetOutput(m_Output2Failure, true);
            }

        }

        /// <summary>
        /// Switches off every assigned channel of slot 1, whichever result turned one on, then
        /// unhooks itself and stops the timer. System.Timers.Timer repeats by default, so this Stop
        /// makes each pulse one-shot. The handler runs on a thread-pool thread, not the caller's.
        /// </summary>
        private void Action1Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (m_Output1Success >= 0)
                m_DigitalIO.SetOutput(m_Output1Success, false);

            if (m_Output1Failure >= 0)
                m_DigitalIO.SetOutput(m_Output1Failure, false);

            m_Action1Timer.Elapsed-=new ElapsedEventHandler(Action1Timer_Elapsed);
            m_Action1Timer.Stop();
        }

        /// <summary>
        /// Same as Action1Timer_Elapsed, for slot 2's channels and timer.
        /// </summary>
        private void Action2Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (m_Output2Success >= 0)
                m_DigitalIO.SetOutput(m_Output2Success, false);

            if (m_Output2Failure >= 0)
                m_DigitalIO.SetOutput(m_Output2Failure, false);

            m_Action2Timer.Elapsed-=new ElapsedEventHandler(Action2Timer_Elapsed);
            m_Action2Timer.Stop();
        }
        #endregion

    }

    /// <summary>
    /// Event data holding a RadiationMonitorEvents value and an optional message.
    /// </summary>
    public class RadiationMonitorEventArgs : EventArgs
    {
        #region Variables
        // variable that is set to value of event type argument
        private RadiationMonitorEvents m_RadiationMonitorEvent;
        /// <summary>
        /// Stays null when the one-argument constructor is used.
        /// </summary>
        private string m_RadiationMonitorMessage;
        #endregion
        // constructor that takes event type argument
        public RadiationMonitorEventArgs(RadiationMonitorEvents se)
        {
            m_RadiationMonitorEvent = se;
        }

        /// <summary>
        /// Chains to the one-argument constructor to set the event kind, then adds the message.
        /// </summary>
        public RadiationMonitorEventArgs(RadiationMonitorEvents se, string message)
            : this(se)
        {
            m_RadiationMonitorMessage = message;
        }

        // property that returns value of m_RadiationMonitorEvent
        public RadiationMonitorEvents Event
        {
            get { return m_RadiationMonitorEvent; }
        }

        public string Message
        {
            get { return m_RadiationMonitorMessage; }
        }
    }
}
