namespace TelreTia.Devices
{
    #region USING


    using TelreTia.Common;
    using TelreTia.Common.BusinessObjects;

    #endregion
    /// <summary>
    /// Device working modes
    /// </summary>
    public enum BatcherStatuses
    {
        /// <summary>
        /// Device is not ready
        /// </summary>
        NotReady = -1,
        /// <summary>
        /// Batcher is stopped
        /// </summary>
        Stopped = 0,
        /// <summary>
        /// Batcher is ready to start
        /// </summary>
        Ready = 1,
        /// <summary>
        /// Truck is loading
        /// </summary>
        Loading = 2,
        /// <summary>
        /// Truck is unloading
        /// </summary>
        Unloading = 3,
        /// <summary>
        /// Loading is paused
        /// </summary>
        Paused = 4,
        /// <summary>
        /// Loading is aborted
        /// </summary>
        Aborted = 5,
        /// <summary>
        /// Loading is completed
        /// </summary>
        Completed = 6,
        /// <summary>
        /// The batch has ended and the batcher waits for the next one
        /// </summary>
        Idle = 7,
        /// <summary>
        /// The error contact stopped the batch
        /// </summary>
        Error = 8
    }

    /// <summary>
    /// What a digital input of the batcher reports
    /// </summary>
    public enum BatcherInputTypes
    {
        /// <summary>
        /// Input not used
        /// </summary>
        None = 0,
        /// <summary>
        /// Start contact: the process (PLC) is started
        /// </summary>
        StartContact = 1,
        /// <summary>
        /// Empty contact: the silo is empty
        /// </summary>
        EmptyContact = 2,
        /// <summary>
        /// Error contact: the process reports an error
        /// </summary>
        ErrorContact = 3
    }

    /// <summary>
    /// Kinds of batcher events
    /// </summary>
    public enum BatcherEvents
    {
        /// <summary>
        /// The batcher status changed
        /// </summary>
        StatusChanged,
        /// <summary>
        /// A batch log entry (the message) is to be saved
        /// </summary>
        Log
    }

    /// <summary>
    /// Handlers get the batcher itself as sender.
    /// </summary>
    public delegate void BatcherEventHandler(Batcher sender, BatcherEventArgs e);

    /// <summary>
    /// Carries the event kind and an optional text.
    /// </summary>
    public class BatcherEventArgs : System.EventArgs
    {
        private BatcherEvents m_Event;
        private string m_Message;

        public BatcherEventArgs(BatcherEvents batcherEvent, string message)
        {
            m_Event = batcherEvent;
            m_Message = message;
        }

        public BatcherEvents Event { get { return m_Event; } }
        public string Message { get { return m_Message; } }
    }

    /// <summary>
    /// Types of batcher
    /// </summary>
    public enum BatcherTypes
    {
        /// <summary>
        /// Traditional truck weighing device
        /// </summary>
        Truck = 0,
        /// <summary>
        /// Batch weighing device (simple procedural)
        /// </summary>
        Batch = 1,
        /// <summary>
        /// Silo weighing device
        /// </summary>
        Silo = 2
    }

    /// <summary>
    /// Modes of Silo (start/stop) process control
    /// </summary>
    public enum SiloStartStopTypes
    {
        /// <summary>
        /// Start/stop command and status by PLC
        /// </summary>
        ByPLC = 0,
        /// <summary>
        /// Start by start contact
        /// </summary>
        ByStartContact = 1
    }
}
