using System;
using System.Data;

namespace TelreTia.Devices
{
    /// <summary>
    /// Log set of a batcher: one row per batch (EventDate, Message), saved monthly as XML with
    /// its schema under Logs.
    /// </summary>
    [Serializable]
    public class BatcherLog : DataSet
    {
        public BatcherLog()
        {
            DataSetName = "BatcherLog";

            DataTable log = Tables.Add("Log");
            log.Columns.Add("EventDate", typeof(DateTime));
            log.Columns.Add("Message", typeof(string));
        }
    }
}
