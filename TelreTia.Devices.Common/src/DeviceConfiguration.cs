/*
 * Builds the empty schema that a device's settings are loaded into and saved from: a Device table
 * for identity and start-up flags, and one table per way of reaching the hardware (serial line,
 * TCP/IP, OPC). No rows, keys or relations are created, and CommunicationType is a plain string
 * column that nothing in the schema ties to a communicator table.
 */
using System;
using System.Data;

namespace TelreTia.Devices.Common
{
    /// <summary>
    /// Configuration set of one device as saved in its .config file: the Device row and one table
    /// per hardware communicator. Each device type adds its own table (Scale, Display, ...).
    /// </summary>
    [Serializable]
    public class DeviceConfiguration : DataSet
    {
        public DeviceConfiguration()
        {
            DataSetName = "DeviceConfiguration";

            // DataSet XML uses table and column names as element names, so renaming one means
            // existing files no longer map onto it.
            DataTable device = Tables.Add("Device");
            device.Columns.Add("Name", typeof(string));
            device.Columns.Add("Guid", typeof(Guid));
            device.Columns.Add("Type", typeof(string));
            device.Columns.Add("Class", typeof(string));
            device.Columns.Add("Description", typeof(string));
            device.Columns.Add("AutoStart", typeof(bool));
            device.Columns.Add("ShowDevice", typeof(bool));
            device.Columns.Add("CommunicationType", typeof(string));

            DataTable serial = Tables.Add("HardwareSerialCommunicator");
            serial.Columns.Add("PortName", typeof(string));
            // Serial settings are kept as text, apart from the two timeouts and the two line
            // flags; turning them into port values is left to whoever reads the row.
            serial.Columns.Add("BaudRates", typeof(string));
            serial.Columns.Add("DataBits", typeof(string));
            serial.Columns.Add("Parity", typeof(string));
            serial.Columns.Add("StopBits", typeof(string));
            serial.Columns.Add("Handshake", typeof(string));
            serial.Columns.Add("ReadTimeout", typeof(int));
            serial.Columns.Add("WriteTimeout", typeof(int));
            serial.Columns.Add("RTSEnabled", typeof(bool));
            serial.Columns.Add("DTREnabled", typeof(bool));

            DataTable tcpip = Tables.Add("HardwareTCPIPCommunicator");
            tcpip.Columns.Add("IPAddress", typeof(string));
            tcpip.Columns.Add("TCPPort", typeof(int));

            DataTable opc = Tables.Add("HardwareOPCCommunicator");
            // IPAddress also appears in the TCP/IP table; the two columns live in separate tables
            // and do not clash.
            opc.Columns.Add("IPAddress", typeof(string));
            opc.Columns.Add("Endpoint", typeof(string));
        }
    }
}
