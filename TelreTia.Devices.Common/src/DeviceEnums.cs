/*
 * Defines the shared value sets used to describe devices: units of measure, serial port speed and
 * data width, connection kinds, device kinds and a three-state status. It also defines an editor
 * interface that exposes the Device being edited.
 */
namespace TelreTia.Devices.Common
{
    /// <summary>
    /// Measurement units 
    /// </summary>
    public enum MeasurementUnits
    {
        /// <summary>
        /// These members have no explicit values, so each gets its position from 0: Tonn is 0, Kg
        /// is 1 and L is 8. Inserting or reordering members changes these numbers.
        /// </summary>
        Tonn,
        Kg,
        g,
        lb,
        oz,
        Ton_US,
        Ton_UK,
        m3,
        L
    }

    /// <summary>
    /// communication port baud rates
    /// </summary>
    public enum BaudRates
    {
        /// <summary>
        /// Each value equals the rate it names, so (int)BaudRates.Br9600 gives 9600 directly.
        /// </summary>
        Br300   = 300,
        Br600   = 600,
        Br1200  = 1200,
        Br2400  = 2400,
        Br4800  = 4800,
        Br9600  = 9600,
        Br19200 = 19200,
        Br115200 = 115200
    }

    /// <summary>
    /// communication port data bits
    /// </summary>
    public enum DataBits
    {
        /// <summary>
        /// Each value is the number of data bits, so casting to int gives 5 to 8.
        /// </summary>
        Db5 = 5,
        Db6 = 6,
        Db7 = 7,
        Db8 = 8
    }

    /// <summary>
    /// COM port connection
    /// </summary>
    public enum CommunicationType
    {
        Serial,
        TCPIP,
        Hardware,
        OPC,
        FingerComm,
        TCPIPOverSerialComm,
        Artemis,
        Simulator,
        USB,
        UDPCommunicator,
        Network
    }
    
    public enum DeviceType
    {
        Scale,
        Terminal,
        DigitalIO,
        Display,
        Valvitec,
        BatchController,
        Camera,
        Batcher,
        CardReader,
        Scanner,
        RFID,
        RadiationMonitor,
        CashMachine,
        MoistureReader,
        Camera_MoxaV2140
    }

    public enum DeviceStatus
    {
        /// <summary>
        /// Disconnected is 0, so it is the default value of any DeviceStatus that has not been
        /// assigned.
        /// </summary>
        Disconnected,
        Idle,
        Busy
    }

    public interface IDeviceEditor 
    {
        Device Device { get; }
    }
}
