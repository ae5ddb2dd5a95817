using System;
using System.Data;

namespace TelreTia.Devices
{
    /// <summary>
    /// Definition set holding the RFID table of an RFID reader configuration; RFID moves the table
    /// into its device configuration.
    /// </summary>
    [Serializable]
    public class RFIDDefinition : DataSet
    {
        public RFIDDefinition()
        {
            DataSetName = "RFIDDefinition";

            DataTable rfid = Tables.Add("RFID");
            rfid.Columns.Add("Scale", typeof(string));
            rfid.Columns.Add("AutoWeighing", typeof(bool));
            rfid.Columns.Add("PrintTicket", typeof(bool));
            rfid.Columns.Add("Name", typeof(string));
            rfid.Columns.Add("COMPort", typeof(string));
            rfid.Columns.Add("Baudrate", typeof(string));
            rfid.Columns.Add("TCPPort", typeof(string));
            rfid.Columns.Add("IPAddress", typeof(string));
            rfid.Columns.Add("CardType", typeof(string));
            rfid.Columns.Add("RFPower", typeof(byte));
            rfid.Columns.Add("ConnType", typeof(string));
        }
    }
}
