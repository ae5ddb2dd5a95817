/*
 * Declares the handler signature for batch controller events, which takes the sending
 * BatchController and a BatchControllerEventArgs, and the enumeration of event kinds.
 */
namespace TelreTia.Devices
{
    #region Public Event Delegates

    public delegate void BatchControllerEventHandler(BatchController sender, BatchControllerEventArgs e);

    #endregion

    #region Public Enumerations

    /// <summary>
    /// Members take 0 to 13 in declaration order, so reordering them changes their numbers.
    /// </summary>
    public enum BatchControllerEvents
    {
        CommandCompleted,
        CommandFailed,
        StatusChanged,
        BatchStarted,
        BatchFinished,
        BatchAborted,
        BatchPaused,
        TotalChanged,
        CountChanged,
        OrderedChanged,
        RecipeChanged,
        FlowChanged,
        InfoLogEntryGenerated,
        SaveLog
    }

    #endregion
}
