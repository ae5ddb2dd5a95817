/*
 * Declares the event kinds, the event delegate and the option enumerations used by the RFID reader
 * code: status, card protocol, connection kind, read signalling and work mode.
 */
using System.Net.Sockets;
using TelreTia.Common.AppManagement;
using TelreTia.Common.Editors;
using TelreTia.Common.Settings;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    public enum RFIDControllerEvents
    {
        RFIDResetRequested,
        RFIDReseted,
        StatusChanged,
        DeviceError,
        MessageShown,
        ErrorLogEntryGenerated,
        InfoLogEntryGenerated,
        TextChanged
    }

    /// <summary>
    /// Carries every controller event kind plus ShowMessage, RFIDLoaded and SettingsChanged, but
    /// ShowMessage shifts the numbering, so MessageShown is 4 in RFIDControllerEvents and 5 here;
    /// convert between them by name, not by number.
    /// </summary>
    public enum RFIDEvents
    {
        RFIDResetRequested,
        RFIDReseted,
        StatusChanged,
        DeviceError,
        ShowMessage,
        MessageShown,
        ErrorLogEntryGenerated,
        InfoLogEntryGenerated,
        TextChanged,
        RFIDLoaded,
        SettingsChanged
    }

    public delegate void RFIDEventHandler(RFID sender, RFIDEventArgs e);

    public enum RFIDStatuses
    {
        READY,
        BUSY,
        DISCONNECTED
    }

    public enum CardTypes
    {
        ISO6B,
        EPCGEN2
    }
    public enum ConnectionType
    {
        SERIAL,
        TCPIP
    }
    public enum ReadIndicator
    {
        NONE,
        BUZZER,
        LED,
        BOTH
    }

    public enum WorkMode
    {
        COMMAND,
        TIMINGREAD,
        TRIGGERREAD
    }
}
