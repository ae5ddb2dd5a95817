using System;
using System.Data;

namespace TelreTia.Devices
{
    /// <summary>
    /// Definition set holding the CardReader table (digital I/O file, outputs switched on access
    /// granted / denied and their times, HEX reading) of a card reader configuration; CardReader
    /// moves the table into its device configuration.
    /// </summary>
    [Serializable]
    public class CardReaderDefinition : DataSet
    {
        public CardReaderDefinition()
        {
            DataSetName = "CardReaderDefinition";

            DataTable cardReader = Tables.Add("CardReader");
            cardReader.Columns.Add("DigitalIO", typeof(string));
            cardReader.Columns.Add("Output1Success", typeof(int));
            cardReader.Columns.Add("Output2Success", typeof(int));
            cardReader.Columns.Add("Output1Failure", typeof(int));
            cardReader.Columns.Add("Output2Failure", typeof(int));
            cardReader.Columns.Add("Output1SuccessTime", typeof(int));
            cardReader.Columns.Add("Output2SuccessTime", typeof(int));
            cardReader.Columns.Add("Output1FailureTime", typeof(int));
            cardReader.Columns.Add("Output2FailureTime", typeof(int));
            cardReader.Columns.Add("HEXReader", typeof(bool));
            cardReader.Columns.Add("HEXReaderAltCode", typeof(bool));
        }
    }
}
