namespace TelreTia.Devices
{
    #region USING


    using TelreTia.Common;
    using TelreTia.Common.BusinessObjects;
    using TelreTia.Devices.DigitalIO;
    using TelreTia.Devices.Display;
    using TelreTia.Devices.Scale;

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
        Completed = 6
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
