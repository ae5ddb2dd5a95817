using System;
using System.Data;

namespace TelreTia.Devices
{
    /// <summary>
    /// Log set of a card reader: one row per event (EventDate, Message), saved monthly as XML with
    /// its schema under Logs.
    /// </summary>
    [Serializable]
    public class CardReaderLog : DataSet
    {
        public CardReaderLog()
        {
            DataSetName = "CardReaderLog";

            DataTable log = Tables.Add("Log");
            log.Columns.Add("EventDate", typeof(DateTime));
            log.Columns.Add("Message", typeof(string));
        }
    }
}
