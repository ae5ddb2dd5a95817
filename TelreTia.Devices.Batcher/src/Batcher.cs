using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using TelreTia.Common.BusinessObjects;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    /// <summary>
    /// Batcher device: loads an ordered quantity from a silo onto a truck standing on its scale.
    /// A batch starts with StartBatch; once the process is started (at once, or when the start
    /// contact closes) the fill output opens, and it closes when the delivered weight (scale weight
    /// less the weight at the start) reaches the ordered quantity less Inflight. The empty contact
    /// holds the batch while the silo is empty (or ends it after StopBatchWhenEmpty), the error
    /// contact ends it with an error. Idle and Error mark the end of a batch.
    /// </summary>
    public class Batcher : Device
    {
        #region Events

        public event BatcherEventHandler StatusChanged;
        public event BatcherEventHandler ShowLog;

        #endregion

        #region Members

        private readonly object m_Lock = new object();

        private Scale m_Scale;
        private DigitalIO m_DigitalIO;
        private BatcherTypes m_BatcherType = BatcherTypes.Truck;
        private SiloStartStopTypes m_SiloStartStopType = SiloStartStopTypes.ByPLC;
        private decimal m_MaxOrderQuantity;
        private decimal m_Inflight;
        private int m_FillContact = -1;
        private List<DIOPort> m_InputPorts = new List<DIOPort>();

        private BatcherStatuses m_BatcherStatus = BatcherStatuses.NotReady;
        private bool m_BatchInProgress;
        private bool m_PLCStarted;
        private bool m_StopWhenEmpty;
        private bool m_FillOpen;
        private decimal m_Ordered;
        private decimal m_Delivered;
        private decimal m_StartWeight;
        private Order m_Order;
        private OrderLine m_OrderLine;
        private Storage m_Storage;

        #endregion

        #region Constructor

        public Batcher()
        {
            DeviceType = DeviceType.Batcher;

            // A DataTable can belong to only one DataSet, so the tables leave the definition before
            // they are added to the device configuration.
            BatcherDefinition definition = new BatcherDefinition();
            foreach (DataTable table in new DataTable[] { definition.Tables["Batcher"], definition.Tables["BatcherInputs"] })
            {
                definition.Tables.Remove(table);
                DeviceConfiguration.Tables.Add(table);
            }
        }

        #endregion

        #region Properties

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

        public BatcherTypes BatcherType
        {
            get { return m_BatcherType; }
            set { m_BatcherType = value; }
        }

        public SiloStartStopTypes SiloStartStopType
        {
            get { return m_SiloStartStopType; }
            set { m_SiloStartStopType = value; }
        }

        /// <summary>Largest quantity one batch may be ordered with; 0 allows any.</summary>
        public decimal MaxOrderQuantity
        {
            get { return m_MaxOrderQuantity; }
            set { m_MaxOrderQuantity = value; }
        }

        /// <summary>Quantity still falling after the fill output closes; it closes this much early.</summary>
        public decimal Inflight
        {
            get { return m_Inflight; }
            set { m_Inflight = value; }
        }

        /// <summary>Digital output opening the silo's fill gate; -1 when none.</summary>
        public int FillContact
        {
            get { return m_FillContact; }
            set { m_FillContact = value; }
        }

        /// <summary>Digital inputs read by the batcher and what each reports.</summary>
        public List<DIOPort> InputPorts
        {
            get { return m_InputPorts; }
        }

        public BatcherStatuses BatcherStatus
        {
            get { return m_BatcherStatus; }
        }

        /// <summary>True once the loading process of the running batch has started.</summary>
        public bool PLCStarted
        {
            get { return m_PLCStarted; }
        }

        public decimal Ordered
        {
            get { return m_Ordered; }
        }

        public decimal Delivered
        {
            get { return m_Delivered; }
        }

        /// <summary>Order of the batch in progress or last finished.</summary>
        public Order Order
        {
            get { return m_Order; }
        }

        #endregion

        #region Device

        public override void Load()
        {
            base.Load();
            if (FileName == null) return;

            DataTable table = DeviceConfiguration.Tables["Batcher"];
            if (table.Rows.Count == 0) return;
            DataRow row = table.Rows[0];

            m_Scale = null;
            if (row["Scale"] != DBNull.Value && row["Scale"].ToString().Length > 0)
            {
                foreach (object scale in BatcherLibrary.Scales.Values)
                {
                    if (((Scale)scale).Guid.ToString() == row["Scale"].ToString().Replace(DevicesLibrary.GetDeviceExtension(), string.Empty))
                        m_Scale = (Scale)scale;
                }
            }

            m_DigitalIO = null;
            if (row["DigitalIO"] != DBNull.Value && row["DigitalIO"].ToString().Length > 0)
            {
                foreach (object digitalIO in BatcherLibrary.DigitalIOs.Values)
                {
                    if (((DigitalIO)digitalIO).Guid.ToString() == row["DigitalIO"].ToString().Replace(DevicesLibrary.GetDeviceExtension(), string.Empty))
                        m_DigitalIO = (DigitalIO)digitalIO;
                }
            }

            if (row["BatcherType"] != DBNull.Value) m_BatcherType = (BatcherTypes)Enum.Parse(typeof(BatcherTypes), row["BatcherType"].ToString());
            if (row["SiloStartStopType"] != DBNull.Value) m_SiloStartStopType = (SiloStartStopTypes)Enum.Parse(typeof(SiloStartStopTypes), row["SiloStartStopType"].ToString());
            if (row["MaxOrderQuantity"] != DBNull.Value) m_MaxOrderQuantity = Convert.ToDecimal(row["MaxOrderQuantity"]);
            if (row["Inflight"] != DBNull.Value) m_Inflight = Convert.ToDecimal(row["Inflight"]);
            if (row["FillContact"] != DBNull.Value) m_FillContact = Convert.ToInt32(row["FillContact"]);

            m_InputPorts.Clear();
            foreach (DataRow input in DeviceConfiguration.Tables["BatcherInputs"].Rows)
            {
                object inputType = input["InputType"] == DBNull.Value ? null : (BatcherInputTypes)Convert.ToInt32(input["InputType"]);
                m_InputPorts.Add(new DIOPort(input["INContact"], inputType, input["NormallyClosed"]));
            }
        }

        public override void Save()
        {
            DataTable table = DeviceConfiguration.Tables["Batcher"];
            if (table.Rows.Count == 0) table.Rows.Add(table.NewRow());
            DataRow row = table.Rows[0];

            row["Scale"] = m_Scale == null ? string.Empty : m_Scale.FileName;
            row["DigitalIO"] = m_DigitalIO == null ? string.Empty : m_DigitalIO.FileName;
            row["BatcherType"] = m_BatcherType.ToString();
            row["SiloStartStopType"] = m_SiloStartStopType.ToString();
            row["MaxOrderQuantity"] = m_MaxOrderQuantity;
            row["Inflight"] = m_Inflight;
            row["FillContact"] = m_FillContact;

            DataTable inputs = DeviceConfiguration.Tables["BatcherInputs"];
            inputs.Rows.Clear();
            foreach (DIOPort port in m_InputPorts)
                inputs.Rows.Add(port.INContact, (int)port.InputType, port.NormallyClosed);

            // Runs last so the values just stored are written with the device file.
            base.Save();
        }

        public override void Start()
        {
            if (IsStarted) return;
            if (m_Scale == null || m_DigitalIO == null)
                throw new InvalidOperationException("A related device is missing\r\nor is not properly configured!");

            m_Scale.WeightChanged += new ScaleEventHandler(Scale_WeightChanged);
            m_DigitalIO.PortsChanged += new EventHandler(DigitalIO_PortsChanged);
            base.Start();
            SetStatus(BatcherStatuses.Ready);
        }

        public override void Stop()
        {
            if (!IsStarted) return;

            m_Scale.WeightChanged -= new ScaleEventHandler(Scale_WeightChanged);
            m_DigitalIO.PortsChanged -= new EventHandler(DigitalIO_PortsChanged);
            lock (m_Lock)
            {
                SetFill(false);
                m_BatchInProgress = false;
                m_PLCStarted = false;
            }
            base.Stop();
            SetStatus(BatcherStatuses.Stopped);
        }

        #endregion

        #region Batch

        /// <summary>
        /// Starts loading <paramref name="ordered"/> for the order line from the storage. With
        /// <paramref name="resume"/> the quantity already delivered is kept and loading goes on to
        /// the ordered quantity.
        /// </summary>
        public void StartBatch(decimal ordered, OrderLine orderLine, Storage storage, bool resume)
        {
            if (!IsStarted) throw new InvalidOperationException(Name + " is not started.");

            lock (m_Lock)
            {
                if (!resume)
                {
                    m_Delivered = 0;
                    m_StartWeight = m_Scale.Weight;
                }
                else
                {
                    // The weight at the start is taken back so the delivered quantity carries on.
                    m_StartWeight = m_Scale.Weight - m_Delivered;
                }
                m_Ordered = ordered;
                m_OrderLine = orderLine;
                m_Order = orderLine == null ? null : orderLine.Order;
                m_Storage = storage;
                m_StopWhenEmpty = false;
                m_BatchInProgress = true;
                m_PLCStarted = false;
            }
            SetStatus(BatcherStatuses.Loading);
            Log("Batch started: " + ordered.ToString("###,##0.00") + (storage == null ? string.Empty : " from " + storage.Name));
            CheckInputs();
        }

        /// <summary>Ends the running batch as soon as the silo reports empty.</summary>
        public void StopBatchWhenEmpty()
        {
            lock (m_Lock)
            {
                if (!m_BatchInProgress) return;
                m_StopWhenEmpty = true;
            }
            CheckInputs();
        }

        private void Scale_WeightChanged(Scale sender, ScaleEventArgs e)
        {
            bool reached = false;
            lock (m_Lock)
            {
                if (!m_BatchInProgress) return;
                m_Delivered = sender.Weight - m_StartWeight;
                if (m_FillOpen && m_Delivered >= m_Ordered - m_Inflight)
                {
                    SetFill(false);
                    reached = true;
                }
            }
            if (reached) EndBatch(BatcherStatuses.Completed);
        }

        private void DigitalIO_PortsChanged(object sender, EventArgs e)
        {
            CheckInputs();
        }

        /// <summary>Reads the start, empty and error contacts and moves the running batch on.</summary>
        private void CheckInputs()
        {
            BatcherStatuses? end = null;
            BatcherStatuses? status = null;

            lock (m_Lock)
            {
                if (!m_BatchInProgress) return;

                bool hasStart = false, started = false, empty = false, error = false;
                foreach (DIOPort port in m_InputPorts)
                {
                    if (port.INContact < 0 || port.InputType == BatcherInputTypes.None) continue;
                    // A normally closed contact reports by opening.
                    bool active = m_DigitalIO.GetInput(port.INContact) != port.NormallyClosed;
                    switch (port.InputType)
                    {
                        case BatcherInputTypes.StartContact: hasStart = true; started |= active; break;
                        case BatcherInputTypes.EmptyContact: empty |= active; break;
                        case BatcherInputTypes.ErrorContact: error |= active; break;
                    }
                }

                if (error)
                {
                    SetFill(false);
                    end = BatcherStatuses.Error;
                }
                else if (empty && m_StopWhenEmpty)
                {
                    SetFill(false);
                    end = BatcherStatuses.Completed;
                }
                else
                {
                    // Without a start contact the process counts as started with the batch. With
                    // start by contact, the start latches; by PLC it follows the contact.
                    if (!hasStart) m_PLCStarted = true;
                    else if (m_SiloStartStopType == SiloStartStopTypes.ByStartContact) m_PLCStarted |= started;
                    else m_PLCStarted = started;

                    bool fill = m_PLCStarted && !empty && m_Delivered < m_Ordered - m_Inflight;
                    SetFill(fill);
                    status = fill ? BatcherStatuses.Loading : BatcherStatuses.Paused;
                }
            }

            if (end.HasValue) EndBatch(end.Value);
            else if (status.HasValue) SetStatus(status.Value);
        }

        /// <summary>
        /// Ends the batch: logs what was delivered, reports the final status, then Idle (or Error),
        /// which the terminal takes as the end of the batch.
        /// </summary>
        private void EndBatch(BatcherStatuses finalStatus)
        {
            lock (m_Lock)
            {
                if (!m_BatchInProgress) return;
                m_BatchInProgress = false;
                m_PLCStarted = false;
            }

            Log((m_Order == null ? string.Empty : "Order " + m_Order.DepRunningNo + ": ")
                + m_Delivered.ToString("###,##0.00") + " / " + m_Ordered.ToString("###,##0.00")
                + (finalStatus == BatcherStatuses.Error ? " (error)" : string.Empty));

            if (finalStatus == BatcherStatuses.Error)
            {
                SetStatus(BatcherStatuses.Error);
            }
            else
            {
                SetStatus(BatcherStatuses.Completed);
                SetStatus(BatcherStatuses.Idle);
            }
        }

        private void SetFill(bool open)
        {
            if (m_FillOpen == open) return;
            m_FillOpen = open;
            if (m_FillContact >= 0 && m_DigitalIO != null) m_DigitalIO.SetOutput(m_FillContact, open);
        }

        private void SetStatus(BatcherStatuses status)
        {
            if (m_BatcherStatus == status) return;
            m_BatcherStatus = status;
            if (StatusChanged != null) StatusChanged(this, new BatcherEventArgs(BatcherEvents.StatusChanged, status.ToString()));
        }

        private void Log(string message)
        {
            if (ShowLog != null) ShowLog(this, new BatcherEventArgs(BatcherEvents.Log, DateTime.Now.ToString("dd/MM/yyyy HH:mm") + " - " + message));
        }

        #endregion
    }
}
