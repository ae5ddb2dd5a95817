using System;
using System.Data;

namespace TelreTia.Devices
{
    /// <summary>
    /// Definition set holding the MoistureReader table (Class) of a moisture reader configuration;
    /// MoistureReader moves the table into its device configuration.
    /// </summary>
    [Serializable]
    public class MoistureReaderDefinition : DataSet
    {
        public MoistureReaderDefinition()
        {
            DataSetName = "MoistureReaderDefinition";

            DataTable moistureReader = Tables.Add("MoistureReader");
            moistureReader.Columns.Add("Class", typeof(string));
        }
    }
}
