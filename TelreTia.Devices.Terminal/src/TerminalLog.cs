using System;
using System.Data;

namespace TelreTia.Devices
{
    /// <summary>
    /// Log set of a terminal: one row per event (EventDate, Message), saved as XML with its
    /// schema under Logs.
    /// </summary>
    [Serializable]
    public class TerminalLog : DataSet
    {
        public TerminalLog()
        {
            DataSetName = "TerminalLog";

            DataTable log = Tables.Add("Log");
            log.Columns.Add("EventDate", typeof(DateTime));
            log.Columns.Add("Message", typeof(string));
        }
    }
}
