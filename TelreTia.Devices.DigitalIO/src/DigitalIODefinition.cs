using System;
using System.Data;

namespace TelreTia.Devices
{
    /// <summary>
    /// Definition set holding the DigitalIO table of a digital I/O configuration; DigitalIO moves
    /// the table into its device configuration.
    /// </summary>
    [Serializable]
    public class DigitalIODefinition : DataSet
    {
        public DigitalIODefinition()
        {
            DataSetName = "DigitalIODefinition";

            DataTable digitalIO = Tables.Add("DigitalIO");
            digitalIO.Columns.Add("Address", typeof(short));
            digitalIO.Columns.Add("Contacts", typeof(int));
            digitalIO.Columns.Add("DIOClass", typeof(int));
            digitalIO.Columns.Add("DeviceAddress", typeof(string));
        }
    }
}
