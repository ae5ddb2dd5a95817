using System;
using System.Data;

namespace TelreTia.Devices
{
    /// <summary>
    /// Definition set of a batcher configuration: the Batcher table (scale and digital I/O files,
    /// type, start/stop mode, maximum order, inflight, fill output) and the BatcherInputs table (one
    /// row per digital input: contact, what it reports, normally closed). Batcher moves both tables
    /// into its device configuration.
    /// </summary>
    [Serializable]
    public class BatcherDefinition : DataSet
    {
        public BatcherDefinition()
        {
            DataSetName = "BatcherDefinition";

            DataTable batcher = Tables.Add("Batcher");
            batcher.Columns.Add("Scale", typeof(string));
            batcher.Columns.Add("DigitalIO", typeof(string));
            batcher.Columns.Add("BatcherType", typeof(string));
            batcher.Columns.Add("SiloStartStopType", typeof(string));
            batcher.Columns.Add("MaxOrderQuantity", typeof(decimal));
            batcher.Columns.Add("Inflight", typeof(decimal));
            batcher.Columns.Add("FillContact", typeof(int));

            DataTable inputs = Tables.Add("BatcherInputs");
            inputs.Columns.Add("INContact", typeof(int));
            inputs.Columns.Add("InputType", typeof(int));
            inputs.Columns.Add("NormallyClosed", typeof(bool));
        }
    }
}
