using System;
using System.Data;

namespace TelreTia.Devices
{
    /// <summary>
    /// Definition set holding the BatchController table (scale and digital I/O files, unit address,
    /// factor, minimum load, scale dosage, inflight, measurement unit and the use of each digital
    /// output) of a batch controller configuration; BatchController moves the table into its device
    /// configuration.
    /// </summary>
    [Serializable]
    public class BatchControllerDefinition : DataSet
    {
        public BatchControllerDefinition()
        {
            DataSetName = "BatchControllerDefinition";

            DataTable batchController = Tables.Add("BatchController");
            batchController.Columns.Add("Scale", typeof(string));
            batchController.Columns.Add("DigitalIO", typeof(string));
            batchController.Columns.Add("ScaleAddress", typeof(int));
            batchController.Columns.Add("Factor", typeof(int));
            batchController.Columns.Add("MinLoad", typeof(decimal));
            batchController.Columns.Add("ScaleDosage", typeof(decimal));
            batchController.Columns.Add("Inflight", typeof(decimal));
            batchController.Columns.Add("MeasurementUnit", typeof(string));
            batchController.Columns.Add("DigitalIOContacts", typeof(string));
        }
    }
}
