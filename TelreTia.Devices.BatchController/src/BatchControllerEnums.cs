/*
 * Declares the enumerations for the batch controller's status, for the properties carried on its
 * stream, and for what a digital contact is wired to.
 */
namespace TelreTia.Devices
{
    #region Public Enumerations

    /// <summary>
    /// No member sets a value, so the values run from 0 (Connecting) to 11 (Error) in declaration
    /// order, and inserting a member shifts every later number.
    /// </summary>
    public enum BatchControllerStatuses
    {
        Connecting,
        Ready,
        Preparing,
        Waiting,
        Working,
        Pausing,
        Resuming,
        Aborting,
        Completed,
        Idle,
        PreWeigh,
        Error
    }

    public enum BatchControllerStreamProperties
    {
        /// <summary>
        /// The first seven members get 0 to 6 by default, and the rest sit in explicit blocks by
        /// prefix, so MM members use the 100s, S the 200s and A the 300s.
        /// </summary>
        CommandGrossWeight,
        CommandModelInformation,
        CommandLockKeyboardAndDisplayMsg,
        CommandStatus,
        CommandGetExtendedMemory,
        CommandSetExtendedMemory,
        IntegratedDevices,
        /// <summary>
        /// ACK and NAK take 90 and 91, well clear of the implicit 0 to 6 range above.
        /// </summary>
        ACK = 90,
        NAK = 91,
        MMTotal = 100,
        MMCount = 101,
        MMOrdered = 102,
        MMRecipe = 103,
        MMStartBatch = 104,
        MMPauseBatch = 105,
        MMAbortBatch = 106,
        MMResumeBatch = 107,
        MMFlow = 108,
        MMEmptyOK = 109,
        MMClearAlarm = 110,
        MMZero = 111,
        MMAlarm = 112,
        MMStatus = 113,
        SStableWait = 200,
        SCoarseWait = 201,
        SFineInit = 202,
        SFineWait = 203,
        SEmptyWait = 204,
        SEmptying = 205,
        SFinished = 206,
        SBatchCompleted = 207,
        /// <summary>
        /// AAllOK opens the 300 block, ahead of the alarm members numbered 301 to 315.
        /// </summary>
        AAllOK = 300,
        AADOverrange = 301,
        ABatchTimeout = 302,
        ADeviationMinus = 303,
        ASerialPort = 304,
        ATachoError = 305,
        ANoFeed = 306,
        ANotEmpty = 307,
        AMathError = 308,
        ADeviationPlus = 309,
        AHighEmptyWeight = 310,
        AEmptyError = 311,
        ABadFrequence = 312,
        ABadOrderSize = 313,
        ABadSelection = 314,
        ASmallComponent = 315
    }

    /// <summary>
    /// Says what a digital contact is wired to; Inactive leaves it unused.
    /// </summary>
    public enum DIOContactUse
    {
        Inactive,
        Scale, 
        Silo
    }

    #endregion
}
