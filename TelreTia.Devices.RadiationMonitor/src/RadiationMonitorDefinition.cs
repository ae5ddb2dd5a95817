using System;
using System.Data;

namespace TelreTia.Devices
{
    /// <summary>
    /// Definition set holding the RadiationMonitor table (digital I/O file, outputs switched on a
    /// passed / failed test and their times) of a radiation monitor configuration; RadiationMonitor
    /// moves the table into its device configuration.
    /// </summary>
    [Serializable]
    public class RadiationMonitorDefinition : DataSet
    {
        public RadiationMonitorDefinition()
        {
            DataSetName = "RadiationMonitorDefinition";

            DataTable radiationMonitor = Tables.Add("RadiationMonitor");
            radiationMonitor.Columns.Add("DigitalIO", typeof(string));
            radiationMonitor.Columns.Add("Output1Success", typeof(int));
            radiationMonitor.Columns.Add("Output2Success", typeof(int));
            radiationMonitor.Columns.Add("Output1Failure", typeof(int));
            radiationMonitor.Columns.Add("Output2Failure", typeof(int));
            radiationMonitor.Columns.Add("Output1SuccessTime", typeof(int));
            radiationMonitor.Columns.Add("Output2SuccessTime", typeof(int));
            radiationMonitor.Columns.Add("Output1FailureTime", typeof(int));
            radiationMonitor.Columns.Add("Output2FailureTime", typeof(int));
        }
    }
}
