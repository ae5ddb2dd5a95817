/*
 * Twenty-three kinds of terminal controller event, numbered implicitly from KeyboardLocked = 0 to
 * DocumentProcessed = 22. Each Requested and Aquired stage is its own member, so inserting a
 * member anywhere shifts the number of every member after it.
 */
namespace TelreTia.Devices
{
    public enum TerminalControllerEvents
    {
        KeyboardLocked,
        BarCodeReaderLocked,
        PositionRequested,
        PositionAquired,
        TextRequested,
        TextAquired,
        KeyAquired,
        BarCodeAquired,
        F1Aquired,
        F2Aquired,
        TerminalResetRequested,
        TerminalReseted,
        StatusChanged,
        PrinterError,
        PrinterOutOfPaper,
        DeviceError,
        MessageShown,
        ErrorLogEntryGenerated,
        InfoLogEntryGenerated,
        PrintRequested,
        ConnectionTested,
        SaveLog,
        DocumentProcessed
    }
}
