/*
 * Runs one batch at a time, either by commanding a batching unit over a serial line or by dosing
 * through a scale and digital outputs itself, and reports progress through events. Every command
 * method branches on IntegratedDevices. On the serial path, Start hooks the communicator and a 500
 * ms timer sends one memory-map read per tick; the next data line that arrives is decoded against
 * the read it answers and updates status, alarm, total, count or flow. On the scale path, each
 * WeightChanged reading advances a dose state machine under m_Lock. Both paths end in EndBatch.
 * Load must run before Start, and StartBatch refuses to run until the device is started.
 */
using System;
using System.Data;
using System.Diagnostics;
using TelreTia.Common.AppManagement;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    /// <summary>
    /// Batch controller device. Two kinds of class:
    /// - integrated devices (the class's IntegratedDevices value is True): a batching unit on a
    ///   serial line that is given the ordered quantity and start/pause/resume/abort commands through
    ///   its memory map (frames built by BatchControllerClass) and is polled for status, alarm,
    ///   total, count and flow;
    /// - otherwise the batch is dosed here with a Scale and a DigitalIO: the outputs marked Scale in
    ///   DigitalIOContacts fill the scale up to ScaleDosage (less Inflight), the outputs marked Silo
    ///   empty it into the silo, and the emptied weights add up to Total until Ordered is reached.
    /// </summary>
    public class BatchController : Device
    {
        #region Events

        /// <summary>
        /// Every event is raised through Raise with this controller as sender; StatusChanged fires
        /// only when SetStatus sees a status different from the current one.
        /// </summary>
        public event BatchControllerEventHandler StatusChanged;
        public event BatchControllerEventHandler TotalChanged;
        public event BatchControllerEventHandler OrderedChanged;
        public event BatchControllerEventHandler CountChanged;
        public event BatchControllerEventHandler RecipeChanged;
        public event BatchControllerEventHandler FlowChanged;
        public event BatchControllerEventHandler BatchStarted;
        public event BatchControllerEventHandler BatchFinished;
        public event BatchControllerEventHandler BatchAborted;
        public event BatchControllerEventHandler BatchPaused;
        public event BatchControllerEventHandler CommandCompleted;
        public event BatchControllerEventHandler CommandFailed;
        /// <summary>
        /// Raised with the event kind SaveLog and the summary line of the batch that just ended as
        /// its message.
        /// </summary>
        public event BatchControllerEventHandler ShowLog;

        #endregion

        #region Members

        /// <summary>Phases of one scale dose of a batch dosed with a scale and digital I/O.</summary>
        private enum DosingPhases { None, Filling, Settling, Emptying }

        /// <summary>Memory-map entries read in turn while an integrated device is started.</summary>
        private static readonly BatchControllerStreamProperties[] PollReads = new BatchControllerStreamProperties[]
        {
            BatchControllerStreamProperties.MMStatus,
            BatchControllerStreamProperties.MMAlarm,
            BatchControllerStreamProperties.MMTotal,
            BatchControllerStreamProperties.MMCount,
            BatchControllerStreamProperties.MMFlow
        };

        /// <summary>
        /// Guards the batch figures and dose phase that the scale's WeightChanged handler shares
        /// with the command methods; events are raised only after the lock is released.
        /// </summary>
        private readonly object m_Lock = new object();
        /// <summary>
        /// AutoReset is set in the constructor, so the timer fires every 500 ms until Stop; with
        /// five entries in rotation, each entry is read again every 2.5 seconds.
        /// </summary>
        private System.Timers.Timer m_PollTimer = new System.Timers.Timer(500);
        private int m_PollIndex;
        /// <summary>
        /// Which memory-map entry the next data line answers; null when no read is waiting.
        /// </summary>
        private BatchControllerStreamProperties? m_PendingRead;

        private Scale m_Scale;
        private DigitalIO m_DigitalIO;
        /// <summary>
        /// One entry per output index, holding a DIOContactUse value; SetOutputs switches output i
        /// when entry i matches.
        /// </summary>
        private byte[] m_DigitalIOContacts = new byte[8];
        private int m_ScaleAddress = 1;
        private int m_Factor;
        private decimal m_MinLoad;
        private decimal m_ScaleDosage;
        private decimal m_Inflight;
        private MeasurementUnits m_MeasurementUnit;

        /// <summary>
        /// Connecting is also the status after Stop, and on the serial path it lasts until the
        /// first line arrives.
        /// </summary>
        private BatchControllerStatuses m_Status = BatchControllerStatuses.Connecting;
        private bool m_BatchInProgress;
        private decimal m_Ordered;
        private decimal m_Total;
        private decimal m_Count;
        private decimal m_Flow;
        private decimal m_BatchDosage;
        private int m_OrderLineID;
        private int m_WeighingNo;
        private string m_Alarm = string.Empty;
        private string m_Info = string.Empty;

        private DosingPhases m_Phase = DosingPhases.None;
        private bool m_Paused;
        /// <summary>
        /// Settled weight on the scale just before emptying; the dose added to Total is measured
        /// from it.
        /// </summary>
        private decimal m_DoseWeight;
        private decimal m_LastWeight;
        /// <summary>
        /// MinValue means there is no earlier reading yet, so no flow is computed from the first
        /// reading.
        /// </summary>
        private DateTime m_LastWeightTime = DateTime.MinValue;

        #endregion

        #region Constructor

        public BatchController()
        {
            DeviceType = DeviceType.BatchController;
            DeviceClass = new BatchControllerClass();
            HardwareCommunicator = new BatchControllerHardwareSerialCommunicator();

            // A DataTable can belong to only one DataSet, so the table leaves the definition before
            // it is added to the device configuration.
            BatchControllerDefinition definition = new BatchControllerDefinition();
            DataTable table = definition.Tables["BatchController"];
            definition.Tables.Remove(table);
            DeviceConfiguration.Tables.Add(table);

            // Without AutoReset the timer would fire only once and polling would stop after the
            // first read.
            m_PollTimer.AutoReset = true;
            m_PollTimer.Elapsed += new System.Timers.ElapsedEventHandler(m_PollTimer_Elapsed);
        }

        #endregion

        #region Properties

        /// <summary>True when the class drives a batching unit over its serial line.</summary>
        public bool IntegratedDevices
        {
            get
            {
                BatchControllerClass batchControllerClass = DeviceClass as BatchControllerClass;
                if (batchControllerClass == null) return false;
                bool integrated;
                // Only a value bool.TryParse accepts as true counts: "True" gives true, while "1",
                // an empty value or a missing class gives false.
                return bool.TryParse(batchControllerClass.Stream[BatchControllerStreamProperties.IntegratedDevices].Value, out integrated) && integrated;
            }
        }

        public Scale Scale
        {
            get { return m_Scale; }
            set { m_Scale = value; }
        }

        public DigitalIO DigitalIO
        {
            get { return m_DigitalIO; }
            set { m_DigitalIO = value; }
        }

        /// <summary>Use of each digital output (DIOContactUse: 0 none, 1 fills the scale, 2 empties it into the silo).</summary>
        public byte[] DigitalIOContacts
        {
            get { return m_DigitalIOContacts; }
        }

        public int ScaleAddress
        {
            get { return m_ScaleAddress; }
            set { m_ScaleAddress = value; }
        }

        public int Factor
        {
            get { return m_Factor; }
            set { m_Factor = value; }
        }

        /// <summary>Smallest quantity a batch may be ordered with; 0 allows any.</summary>
        public decimal MinLoad
        {
            get { return m_MinLoad; }
            set { m_MinLoad = value; }
        }

        /// <summary>Largest quantity weighed in one scale dose.</summary>
        public decimal ScaleDosage
        {
            get { return m_ScaleDosage; }
            set { m_ScaleDosage = value; }
        }

        /// <summary>Quantity still falling after the feed is closed; the feed closes this much early.</summary>
        public decimal Inflight
        {
            get { return m_Inflight; }
            set { m_Inflight = value; }
        }

        public MeasurementUnits MeasurementUnit
        {
            get { return m_MeasurementUnit; }
            set { m_MeasurementUnit = value; }
        }

        public BatchControllerStatuses BatchControllerStatus
        {
            get { return m_Status; }
        }

        public bool BatchInProgress
        {
            get { return m_BatchInProgress; }
        }

        public decimal Ordered
        {
            get { return m_Ordered; }
        }

        public decimal Total
        {
            get { return m_Total; }
        }

        public decimal Count
        {
            get { return m_Count; }
        }

        public decimal Flow
        {
            get { return m_Flow; }
        }

        /// <summary>Quantity of the scale dose in progress.</summary>
        public decimal BatchDosage
        {
            get { return m_BatchDosage; }
        }

        /// <summary>Name of the alarm the device reports; empty when there is none.</summary>
        public string Alarm
        {
            get { return m_Alarm; }
        }

        /// <summary>Summary of the last finished batch.</summary>
        public string Info
        {
            get { return m_Info; }
        }

        /// <summary>Text for the device display: the alarm, else the status with the total.</summary>
        public string Message
        {
            get
            {
                if (!string.IsNullOrEmpty(m_Alarm)) return m_Alarm;
                // With comma grouping, status Working and total 1234.5 give "WORKING 1,234.50"; a
                // total of 0 shows as "0.00".
                return m_Status.ToString().ToUpper() + " " + m_Total.ToString("###,###,##0.00");
            }
        }

        private BatchControllerClass BatchControllerClass
        {
            get { return DeviceClass as BatchControllerClass; }
        }

        #endregion

        #region Device

        public override void Load()
        {
            base.Load();
            if (FileName == null) return;

            DataTable table = DeviceConfiguration.Tables["BatchController"];
            if (table == null || table.Rows.Count == 0) return;
            DataRow row = table.Rows[0];

            // The related devices are stored by file name; the stored name, less the device
            // extension, is compared with the Guid of each library device. If none match, the
            // field stays null, and if several match, the last one wins.
            m_Scale = null;
            if (row["Scale"] != DBNull.Value && row["Scale"].ToString().Length > 0)
            {
                foreach (object scale in BatchControllerLibrary.Scales.Values)
                {
                    if (((Scale)scale).Guid.ToString() == row["Scale"].ToString().Replace(DevicesLibrary.GetDeviceExtension(), string.Empty))
                        m_Scale = (Scale)scale;
                }
            }

            m_DigitalIO = null;
            if (row["DigitalIO"] != DBNull.Value && row["DigitalIO"].ToString().Length > 0)
            {
                foreach (object digitalIO in BatchControllerLibrary.DigitalIOs.Values)
                {
                    if (((DigitalIO)digitalIO).Guid.ToString() == row["DigitalIO"].ToString().Replace(DevicesLibrary.GetDeviceExtension(), string.Empty))
                        m_DigitalIO = (DigitalIO)digitalIO;
                }
            }

            // A column overrides a field only when it is not DBNull, so absent values keep their
            // current ones, such as the default scale address 1.
            if (row["ScaleAddress"] != DBNull.Value) m_ScaleAddress = Convert.ToInt32(row["ScaleAddress"]);
            if (row["Factor"] != DBNull.Value) m_Factor = Convert.ToInt32(row["Factor"]);
            if (row["MinLoad"] != DBNull.Value) m_MinLoad = Convert.ToDecimal(row["MinLoad"]);
            if (row["ScaleDosage"] != DBNull.Value) m_ScaleDosage = Convert.ToDecimal(row["ScaleDosage"]);
            if (row["Inflight"] != DBNull.Value) m_Inflight = Convert.ToDecimal(row["Inflight"]);
            // Enum.Parse throws when the stored text is not a MeasurementUnits name.
            if (row["MeasurementUnit"] != DBNull.Value)
                m_MeasurementUnit = (MeasurementUnits)Enum.Parse(typeof(MeasurementUnits), row["MeasurementUnit"].ToString());
            if (row["DigitalIOContacts"] != DBNull.Value)
            {
                // The list is comma separated: "1,1,2" marks outputs 0 and 1 to fill the scale and
                // output 2 to empty it, and leaves outputs 3 to 7 as they were. Entries past the
                // eighth are ignored, and a non-numeric entry makes Convert.ToByte throw.
                string[] contacts = row["DigitalIOContacts"].ToString().Split(',');
                for (int i = 0; i < contacts.Length && i < m_DigitalIOContacts.Length; i++)
                    m_DigitalIOContacts[i] = Convert.ToByte(contacts[i]);
            }
        }

        public override void Save()
        {
            DataTable table = DeviceConfiguration.Tables["BatchController"];
            // The first save of a new device has no row yet, so one is created.
            if (table.Rows.Count == 0) table.Rows.Add(table.NewRow());
            DataRow row = table.Rows[0];

            // Load finds this device again by removing the device extension from this value and
            // comparing the rest with each library device's Guid.
            row["Scale"] = m_Scale == null ? string.Empty : m_Scale.FileName;
            row["DigitalIO"] = m_DigitalIO == null ? string.Empty : m_DigitalIO.FileName;
            row["ScaleAddress"] = m_ScaleAddress;
            row["Factor"] = m_Factor;
            row["MinLoad"] = m_MinLoad;
            row["ScaleDosage"] = m_ScaleDosage;
            row["Inflight"] = m_Inflight;
            row["MeasurementUnit"] = m_MeasurementUnit.ToString();
            string[] contacts = new string[m_DigitalIOContacts.Length];
            for (int i = 0; i < contacts.Length; i++) contacts[i] = m_DigitalIOContacts[i].ToString();
            // Written in the same comma-separated form Load splits, for example "1,1,2,0,0,0,0,0".
            row["DigitalIOContacts"] = string.Join(",", contacts);

            // Runs last so the values just stored are written with the device file.
            base.Save();
        }

        public override void Start()
        {
            try
            {
                // A second Start does nothing, so handlers are not attached twice.
                if (IsStarted) return;

                if (IntegratedDevices)
                {
                    // Subscribed before the communicator starts so that no early line goes
                    // unhandled.
                    HardwareCommunicator.DataReceived += new EventHandler(HardwareCommunicator_DataReceived);
                    HardwareCommunicator.Start();
                    // Status stays Connecting until HardwareCommunicator_DataReceived gets a line;
                    // the poll rotation restarts at MMStatus with no read pending.
                    SetStatus(BatchControllerStatuses.Connecting);
                    m_PollIndex = 0;
                    m_PendingRead = null;
                    m_PollTimer.Start();
                }
                else
                {
                    // Checked before anything is subscribed. The catch logs and rethrows, and
                    // base.Start is not reached, so the device stays stopped.
                    if (m_Scale == null || m_DigitalIO == null)
                        throw new InvalidOperationException("A related device is missing\r\nor is not properly configured!");
                    m_Scale.WeightChanged += new ScaleEventHandler(Scale_WeightChanged);
                    SetStatus(BatchControllerStatuses.Ready);
                }

                // Runs only after the chosen path is set up, so IsStarted turns true only when a
                // start has succeeded.
                base.Start();
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, Name, "BatchController started", string.Empty);
            }
            catch (Exception err)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, Name, err.Message, err.StackTrace);
                throw;
            }
        }

        public override void Stop()
        {
            try
            {
                if (!IsStarted) return;

                if (IntegratedDevices)
                {
                    // The timer stops before the communicator so that no further read is sent to
                    // it.
                    m_PollTimer.Stop();
                    HardwareCommunicator.DataReceived -= new EventHandler(HardwareCommunicator_DataReceived);
                    HardwareCommunicator.Stop();
                }
                else
                {
                    // On the scale path every fill and empty output is closed and the batch is
                    // dropped without EndBatch, so stopping raises neither BatchAborted nor a log
                    // line.
                    m_Scale.WeightChanged -= new ScaleEventHandler(Scale_WeightChanged);
                    lock (m_Lock)
                    {
                        SetOutputs(DIOContactUse.Scale, false);
                        SetOutputs(DIOContactUse.Silo, false);
                        m_Phase = DosingPhases.None;
                        m_BatchInProgress = false;
                    }
                }

                base.Stop();
                // Runs after base.Stop, so the device shows Connecting while stopped.
                SetStatus(BatchControllerStatuses.Connecting);
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, Name, "BatchController stopped", string.Empty);
            }
            catch (Exception err)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, Name, err.Message, err.StackTrace);
                throw;
            }
        }

        /// <summary>Aborts a batch in progress, clears the alarm and the figures of the last batch.</summary>
        public void Reset()
        {
            // AbortBatch raises BatchAborted and the log line before the figures are zeroed.
            if (m_BatchInProgress) AbortBatch();
            if (!string.IsNullOrEmpty(m_Alarm)) ClearAlarms();

            m_Ordered = m_Total = m_Count = m_Flow = m_BatchDosage = 0;
            Raise(TotalChanged, BatchControllerEvents.TotalChanged, null);
            Raise(OrderedChanged, BatchControllerEvents.OrderedChanged, null);
            // Ready only while started; a stopped device keeps its Connecting status.
            if (IsStarted) SetStatus(BatchControllerStatuses.Ready);
        }

        #endregion

        #region Batch commands

        /// <summary>
        /// Starts a batch of <paramref name="ordered"/> for the given order line and weighing number
        /// (both 0 when started by hand).
        /// </summary>
        public void StartBatch(decimal ordered, int orderLineID, int weighingNo)
        {
            // Both checks happen before the lock, and each throws so the caller learns why no
            // batch began.
            if (!IsStarted) throw new InvalidOperationException(Name + " is not started.");
            if (m_BatchInProgress) throw new InvalidOperationException(Name + ": a batch is already in progress.");

            // The figures are reset under the lock so that a weight reading never sees a
            // half-started batch.
            lock (m_Lock)
            {
                m_Ordered = ordered;
                m_Total = m_Count = m_Flow = 0;
                m_OrderLineID = orderLineID;
                m_WeighingNo = weighingNo;
                m_BatchInProgress = true;
                m_Paused = false;
            }
            Raise(OrderedChanged, BatchControllerEvents.OrderedChanged, null);
            Raise(TotalChanged, BatchControllerEvents.TotalChanged, null);

            if (IntegratedDevices)
            {
                // The ordered quantity is written to MMOrdered before the start command so that
                // the unit starts with the new quantity. Each SendCommand writes one frame, and
                // the unit's ACK or NAK is reported as CommandCompleted or CommandFailed.
                SendCommand(BatchControllerClass.SetExtendedMemoryByteArrayValue(m_ScaleAddress, BatchControllerStreamProperties.CommandSetExtendedMemory, BatchControllerStreamProperties.MMOrdered, ordered));
                SendCommand(BatchControllerClass.SetExtendedMemoryByteArray(m_ScaleAddress, BatchControllerStreamProperties.CommandSetExtendedMemory, BatchControllerStreamProperties.MMStartBatch));
                // Preparing lasts until a polled MMStatus code moves the status to Waiting or
                // Working.
                SetStatus(BatchControllerStatuses.Preparing);
                Raise(BatchStarted, BatchControllerEvents.BatchStarted, null);
            }
            else
            {
                // The first dose starts once the scale reads empty and stable.
                lock (m_Lock) m_Phase = DosingPhases.None;
                // PreWeigh lasts until Scale_WeightChanged opens the first fill.
                SetStatus(BatchControllerStatuses.PreWeigh);
                Raise(BatchStarted, BatchControllerEvents.BatchStarted, null);
            }
        }

        public void PauseBatch()
        {
            if (!m_BatchInProgress) return;

            if (IntegratedDevices)
                SendCommand(BatchControllerClass.SetExtendedMemoryByteArray(m_ScaleAddress, BatchControllerStreamProperties.CommandSetExtendedMemory, BatchControllerStreamProperties.MMPauseBatch));
            else
                lock (m_Lock)
                {
                    // The paused flag makes Scale_WeightChanged ignore readings, while the phase
                    // and dose are kept so that ResumeBatch can continue the same dose.
                    m_Paused = true;
                    SetOutputs(DIOContactUse.Scale, false);
                    SetOutputs(DIOContactUse.Silo, false);
                }

            // Pausing also keeps UpdateStatusFromCode from switching the status back to Waiting or
            // Working while the unit is paused.
            SetStatus(BatchControllerStatuses.Pausing);
            Raise(BatchPaused, BatchControllerEvents.BatchPaused, null);
        }

        public void ResumeBatch()
        {
            if (!m_BatchInProgress) return;

            if (IntegratedDevices)
            {
                SendCommand(BatchControllerClass.SetExtendedMemoryByteArray(m_ScaleAddress, BatchControllerStreamProperties.CommandSetExtendedMemory, BatchControllerStreamProperties.MMResumeBatch));
                // Once the status leaves Pausing, the next polled MMStatus code can set Waiting or
                // Working again.
                SetStatus(BatchControllerStatuses.Resuming);
            }
            else
            {
                lock (m_Lock)
                {
                    m_Paused = false;
                    // The dose goes on where it stopped: the outputs of its phase open again.
                    if (m_Phase == DosingPhases.Filling) SetOutputs(DIOContactUse.Scale, true);
                    else if (m_Phase == DosingPhases.Emptying) SetOutputs(DIOContactUse.Silo, true);
                }
                // In Settling no output opens, but the status is still Working; the next stable
                // reading moves the dose to Emptying.
                SetStatus(m_Phase == DosingPhases.None ? BatchControllerStatuses.PreWeigh : BatchControllerStatuses.Working);
            }
        }

        public void AbortBatch()
        {
            if (!m_BatchInProgress) return;

            // Aborting is set before EndBatch, which skips Completed for an aborted batch, so the
            // sequence is Aborting, Idle, then Ready.
            SetStatus(BatchControllerStatuses.Aborting);
            if (IntegratedDevices)
            {
                SendCommand(BatchControllerClass.SetExtendedMemoryByteArray(m_ScaleAddress, BatchControllerStreamProperties.CommandSetExtendedMemory, BatchControllerStreamProperties.MMAbortBatch));
            }
            else
            {
                lock (m_Lock)
                {
                    SetOutputs(DIOContactUse.Scale, false);
                    SetOutputs(DIOContactUse.Silo, false);
                    m_Phase = DosingPhases.None;
                }
            }
            EndBatch(true);
        }

        public void ClearAlarms()
        {
            if (IntegratedDevices)
                SendCommand(BatchControllerClass.SetExtendedMemoryByteArray(m_ScaleAddress, BatchControllerStreamProperties.CommandSetExtendedMemory, BatchControllerStreamProperties.MMClearAlarm));
            // The alarm is cleared locally at once; on the serial path, the next MMAlarm poll sets
            // it again if the unit still reports it.
            m_Alarm = string.Empty;
            if (!m_BatchInProgress && IsStarted) SetStatus(BatchControllerStatuses.Ready);
        }

        /// <summary>Zeroes the batching unit's scale; a scale of its own is zeroed on the scale.</summary>
        public void SetZero()
        {
            // On the scale path nothing is sent.
            if (IntegratedDevices)
                SendCommand(BatchControllerClass.SetExtendedMemoryByteArray(m_ScaleAddress, BatchControllerStreamProperties.CommandSetExtendedMemory, BatchControllerStreamProperties.MMZero));
        }

        /// <summary>
        /// Ends the batch: logs it, raises BatchFinished or BatchAborted, and goes Idle (the terminal
        /// takes Idle as the end of the batch), then Ready for the next one.
        /// </summary>
        private void EndBatch(bool aborted)
        {
            lock (m_Lock)
            {
                // Checking and clearing the flag under the lock makes EndBatch run once, even when
                // an abort, a weight reading and a polled finished code all reach it.
                if (!m_BatchInProgress) return;
                m_BatchInProgress = false;
                m_Phase = DosingPhases.None;
            }

            string log = DateTime.Now.ToString("dd/MM/yyyy HH:mm") + " - "
                + (m_OrderLineID != 0 ? "Order line " + m_OrderLineID + ", weighing " + m_WeighingNo + ": " : string.Empty)
                + m_Total.ToString("###,###,##0.00") + " / " + m_Ordered.ToString("###,###,##0.00") + " " + m_MeasurementUnit
                + (aborted ? " (aborted)" : string.Empty);
            m_Info = log;

            // A finished batch goes Completed, Idle, then Ready, and each step raises
            // StatusChanged because SetStatus only skips repeats.
            if (!aborted) SetStatus(BatchControllerStatuses.Completed);
            Raise(aborted ? BatchAborted : BatchFinished, aborted ? BatchControllerEvents.BatchAborted : BatchControllerEvents.BatchFinished, null);
            Raise(ShowLog, BatchControllerEvents.SaveLog, log);
            SetStatus(BatchControllerStatuses.Idle);
            if (IsStarted) SetStatus(BatchControllerStatuses.Ready);
        }

        #endregion

        #region Dosing with scale and digital I/O

        private void Scale_WeightChanged(Scale sender, ScaleEventArgs e)
        {
            // Outcomes are collected inside the lock and acted on after it, so no event handler
            // runs while m_Lock is held.
            bool finished = false;
            BatchControllerStatuses? newStatus = null;
            bool totalChanged = false, flowChanged = false;

            lock (m_Lock)
            {
                // Readings are ignored when no batch is running or the batch is paused.
                if (!m_BatchInProgress || m_Paused) return;

                decimal weight = sender.Weight;
                bool stable = sender.ScaleStatus == ScaleStatuses.Stable || sender.ScaleStatus == ScaleStatuses.ZeroCenterStable;
                // Empty is judged by the scale's own MinLoad, not by the controller's MinLoad.
                bool empty = weight <= sender.MinLoad;

                // Flow is the weight change per second while filling.
                DateTime now = DateTime.Now;
                // For example, a rise from 10 to 25 within 0.5 s gives a flow of 30 per second.
                // The now > m_LastWeightTime check prevents a division by zero when two readings
                // share a timestamp.
                if (m_Phase == DosingPhases.Filling && m_LastWeightTime != DateTime.MinValue && now > m_LastWeightTime)
                {
                    m_Flow = (weight - m_LastWeight) / (decimal)(now - m_LastWeightTime).TotalSeconds;
                    flowChanged = true;
                }
                // The last reading is kept in every phase, so the first reading in Filling is
                // measured against the reading that opened the fill.
                m_LastWeight = weight;
                m_LastWeightTime = now;

                switch (m_Phase)
                {
                    case DosingPhases.None:
                        // A dose starts only from an empty, stable scale, so what remains from the
                        // last dose cannot be counted as part of the next one.
                        if (!(empty && stable)) break;
                        decimal remaining = m_Ordered - m_Total;
                        // The batch ends when what remains is within Inflight; a batch ordered at
                        // 0 or less ends on the first empty, stable reading.
                        if (remaining <= m_Inflight || remaining <= 0)
                        {
                            finished = true;
                            break;
                        }
                        // With Ordered 1000, Total 600, ScaleDosage 250 and Inflight 5, the dose
                        // is 250; with Total 850 it is 150. A ScaleDosage of 0 doses the whole
                        // remainder in one go.
                        m_BatchDosage = m_ScaleDosage > 0 ? Math.Min(m_ScaleDosage, remaining) : remaining;
                        m_Phase = DosingPhases.Filling;
                        SetOutputs(DIOContactUse.Scale, true);
                        newStatus = BatchControllerStatuses.Working;
                        break;

                    case DosingPhases.Filling:
                        // The feed closes Inflight early: with a dose of 250 and Inflight 5, it
                        // closes at 245, leaving the falling material to reach the scale.
                        if (weight < m_BatchDosage - m_Inflight) break;
                        SetOutputs(DIOContactUse.Scale, false);
                        m_Phase = DosingPhases.Settling;
                        // Flow counts only while filling, so it is set to zero when the feed
                        // closes.
                        m_Flow = 0;
                        flowChanged = true;
                        newStatus = BatchControllerStatuses.Waiting;
                        break;

                    case DosingPhases.Settling:
                        if (!stable) break;
                        // The dose is taken only once the scale is stable after the feed closed,
                        // so material still falling is included in it.
                        m_DoseWeight = weight;
                        m_Phase = DosingPhases.Emptying;
                        SetOutputs(DIOContactUse.Silo, true);
                        newStatus = BatchControllerStatuses.Working;
                        break;

                    case DosingPhases.Emptying:
                        if (!(empty && stable)) break;
                        SetOutputs(DIOContactUse.Silo, false);
                        // What left the scale is the settled dose less what stays on it.
                        m_Total += m_DoseWeight - weight;
                        m_Count++;
                        totalChanged = true;
                        m_Phase = DosingPhases.None;
                        newStatus = BatchControllerStatuses.PreWeigh;
                        // Otherwise the next dose begins at the next empty, stable reading.
                        if (m_Ordered - m_Total <= m_Inflight) finished = true;
                        break;
                }
            }

            if (flowChanged) Raise(FlowChanged, BatchControllerEvents.FlowChanged, null);
            if (totalChanged)
            {
                Raise(TotalChanged, BatchControllerEvents.TotalChanged, null);
                Raise(CountChanged, BatchControllerEvents.CountChanged, null);
            }
            // EndBatch sets its own statuses, so newStatus is not applied when the batch finishes.
            if (finished) EndBatch(false);
            else if (newStatus.HasValue) SetStatus(newStatus.Value);
        }

        /// <summary>Switches every digital output marked with <paramref name="use"/>.</summary>
        private void SetOutputs(DIOContactUse use, bool value)
        {
            // With no DigitalIO, nothing is switched; every output whose entry matches is
            // switched, so several outputs can share one use.
            if (m_DigitalIO == null) return;
            for (int i = 0; i < m_DigitalIOContacts.Length; i++)
            {
                if (m_DigitalIOContacts[i] == (byte)use)
                    m_DigitalIO.SetOutput(i, value);
            }
        }

        #endregion

        #region Integrated device communication

        private void SendCommand(object frame)
        {
            // The frame goes to the communicator exactly as BatchControllerClass built it.
            HardwareCommunicator.Write(frame);
        }

        private void m_PollTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // The reads rotate through indices 0 to 4. The pending read is set before the
                // frame goes out so that the reply can be matched to it.
                BatchControllerStreamProperties read = PollReads[m_PollIndex];
                m_PollIndex = (m_PollIndex + 1) % PollReads.Length;
                m_PendingRead = read;
                SendCommand(BatchControllerClass.GetExtendedMemoryByteArrayValue(m_ScaleAddress, BatchControllerStreamProperties.CommandGetExtendedMemory, read));
            }
            catch (Exception ex)
            {
                // A class without the memory map cannot be polled.
                m_PollTimer.Stop();
                Raise(CommandFailed, BatchControllerEvents.CommandFailed, ex.Message);
            }
        }

        /// <summary>
        /// The serial communicator passes each received line as the sender. An ACK or NAK line
        /// answers the last command; any other line carries the hex data of the pending read.
        /// </summary>
        private void HardwareCommunicator_DataReceived(object sender, EventArgs e)
        {
            // The line arrives as the sender; line endings and spaces are trimmed before it is
            // compared with the ACK and NAK values.
            string line = Convert.ToString(sender).Trim('\r', '\n', ' ');
            if (line.Length == 0) return;

            BatchControllerClass batchControllerClass = BatchControllerClass;
            string ack = batchControllerClass.Stream[BatchControllerStreamProperties.ACK].Value;
            string nak = batchControllerClass.Stream[BatchControllerStreamProperties.NAK].Value;

            // Any line shows the unit is answering, so Connecting gives way to Working or Ready.
            if (m_Status == BatchControllerStatuses.Connecting)
                SetStatus(m_BatchInProgress ? BatchControllerStatuses.Working : BatchControllerStatuses.Ready);

            if (!string.IsNullOrEmpty(ack) && line == ack)
            {
                Raise(CommandCompleted, BatchControllerEvents.CommandCompleted, null);
                return;
            }
            if (!string.IsNullOrEmpty(nak) && line == nak)
            {
                Raise(CommandFailed, BatchControllerEvents.CommandFailed, null);
                return;
            }

            // The pending read is consumed, so a second data line that arrives before the next
            // read is dropped.
            BatchControllerStreamProperties? read = m_PendingRead;
            m_PendingRead = null;
            if (!read.HasValue) return;

            // The value is the last Size bytes of the line, least significant byte first.
            int size;
            // Size comes from the class entry; when it is missing or not positive, the whole line
            // is used, at two hex characters per byte. With Size 2, only the last 4 characters of
            // the line are decoded.
            if (!int.TryParse(batchControllerClass.Stream[read.Value].Size, out size) || size <= 0) size = line.Length / 2;
            string data = line.Length > size * 2 ? line.Substring(line.Length - size * 2) : line;
            int raw = BatchControllerLibrary.HexaToInt(BatchControllerLibrary.ReverseLSBMSB(data));

            switch (read.Value)
            {
                case BatchControllerStreamProperties.MMStatus:
                    UpdateStatusFromCode(raw);
                    break;
                case BatchControllerStreamProperties.MMAlarm:
                    UpdateAlarmFromCode(raw);
                    break;
                case BatchControllerStreamProperties.MMTotal:
                    // Total and flow arrive in tenths: a raw value of 12345 becomes 1234.5. The
                    // event is raised only when the value changes.
                    if (m_Total != raw / 10m) { m_Total = raw / 10m; Raise(TotalChanged, BatchControllerEvents.TotalChanged, null); }
                    break;
                case BatchControllerStreamProperties.MMCount:
                    if (m_Count != raw) { m_Count = raw; Raise(CountChanged, BatchControllerEvents.CountChanged, null); }
                    break;
                case BatchControllerStreamProperties.MMFlow:
                    if (m_Flow != raw / 10m) { m_Flow = raw / 10m; Raise(FlowChanged, BatchControllerEvents.FlowChanged, null); }
                    break;
            }
        }

        /// <summary>Maps the step code read from MMStatus to a status through the class's S* codes.</summary>
        private void UpdateStatusFromCode(int code)
        {
            // Only codes that match an S entry between SStableWait and SBatchCompleted change
            // anything; any other code is ignored.
            BatchControllerStreamProperties? step = FindCode(code, BatchControllerStreamProperties.SStableWait, BatchControllerStreamProperties.SBatchCompleted);
            if (!step.HasValue) return;

            switch (step.Value)
            {
                case BatchControllerStreamProperties.SStableWait:
                case BatchControllerStreamProperties.SEmptyWait:
                    // Status moves only while a batch runs and is not paused, so an idle or paused
                    // display is not replaced.
                    if (m_BatchInProgress && m_Status != BatchControllerStatuses.Pausing) SetStatus(BatchControllerStatuses.Waiting);
                    break;
                case BatchControllerStreamProperties.SCoarseWait:
                case BatchControllerStreamProperties.SFineInit:
                case BatchControllerStreamProperties.SFineWait:
                case BatchControllerStreamProperties.SEmptying:
                    if (m_BatchInProgress && m_Status != BatchControllerStatuses.Pausing) SetStatus(BatchControllerStatuses.Working);
                    break;
                case BatchControllerStreamProperties.SFinished:
                case BatchControllerStreamProperties.SBatchCompleted:
                    // Either finished code ends the batch once; later polls find no batch in
                    // progress.
                    if (m_BatchInProgress) EndBatch(false);
                    break;
            }
        }

        /// <summary>Maps the code read from MMAlarm to the alarm name through the class's A* codes.</summary>
        private void UpdateAlarmFromCode(int code)
        {
            BatchControllerStreamProperties? alarm = FindCode(code, BatchControllerStreamProperties.AAllOK, BatchControllerStreamProperties.ASmallComponent);
            // The alarm name is the entry name without its first letter, for example
            // ASmallComponent gives "SmallComponent"; AAllOK or an unknown code gives no alarm.
            string text = (!alarm.HasValue || alarm.Value == BatchControllerStreamProperties.AAllOK) ? string.Empty : alarm.Value.ToString().Substring(1);
            if (text == m_Alarm) return;

            m_Alarm = text;
            // An alarm sets Error. When it clears during a batch, the status stays Error until a
            // polled status code changes it.
            if (text.Length > 0) SetStatus(BatchControllerStatuses.Error);
            else if (!m_BatchInProgress) SetStatus(BatchControllerStatuses.Ready);
        }

        /// <summary>Finds the entry between <paramref name="first"/> and <paramref name="last"/> whose class value is <paramref name="code"/>.</summary>
        private BatchControllerStreamProperties? FindCode(int code, BatchControllerStreamProperties first, BatchControllerStreamProperties last)
        {
            // The scan steps through the enum values from first to last, so the entries between
            // them must be contiguous; when two entries share a code, the first one wins.
            for (int i = (int)first; i <= (int)last; i++)
            {
                int value;
                if (int.TryParse(BatchControllerClass.Stream[(BatchControllerStreamProperties)i].Value, out value) && value == code)
                    return (BatchControllerStreamProperties)i;
            }
            return null;
        }

        #endregion

        #region Event raising

        private void SetStatus(BatchControllerStatuses status)
        {
            // Repeats are skipped, so StatusChanged fires only for real changes.
            if (m_Status == status) return;
            m_Status = status;
            Raise(StatusChanged, BatchControllerEvents.StatusChanged, null);
        }

        private void Raise(BatchControllerEventHandler handler, BatchControllerEvents batchControllerEvent, string message)
        {
            // The handler is null when nothing has subscribed, and then nothing is raised.
            if (handler != null) handler(this, new BatchControllerEventArgs(batchControllerEvent, message));
        }

        #endregion
    }
}
