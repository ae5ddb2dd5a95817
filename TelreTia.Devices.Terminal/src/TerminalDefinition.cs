/*
 * Builds an empty DataSet named "TerminalDefinition" that holds one table, "Terminal", with one
 * typed column per terminal setting. No rows are added, so whoever fills it adds the row and reads
 * the columns back by these exact names.
 */
using System;
using System.Data;

namespace TelreTia.Devices
{
    /// <summary>
    /// Terminal part of a terminal's configuration: the "Terminal" table with the columns
    /// Terminal.Save writes to its single row. The Terminal constructor moves the table into the
    /// device configuration.
    /// </summary>
    [Serializable]
    public class TerminalDefinition : DataSet
    {
        public TerminalDefinition()
        {
            // DataSetName becomes the root element name when the DataSet is written as XML, so
            // renaming it changes what is written and what is expected on reading.
            DataSetName = "TerminalDefinition";

            // The table name and each column name are the keys callers use, for example
            // Tables["Terminal"] and row["Scale"]. Renaming one breaks those lookups at run time,
            // not at compile time.
            DataTable terminal = Tables.Add("Terminal");
            terminal.Columns.Add("Scale", typeof(string));
            terminal.Columns.Add("BatchController", typeof(string));
            terminal.Columns.Add("Batcher", typeof(string));
            // Cells hold only the declared type. A value assigned to a row is converted to that
            // type or rejected with an exception, and a cell never set holds DBNull.Value, not 0
            // or false.
            terminal.Columns.Add("CardReaderMode", typeof(int));
            terminal.Columns.Add("Direction", typeof(int));
            terminal.Columns.Add("BankTerminalType", typeof(int));
            terminal.Columns.Add("BankTerminalIPAddress", typeof(string));
            terminal.Columns.Add("BankTerminalBaxNumber", typeof(string));
            terminal.Columns.Add("BankTerminalBankAddress", typeof(string));
            terminal.Columns.Add("ValidityFirstWeighing", typeof(int));
            terminal.Columns.Add("AutoWeighing", typeof(bool));
            terminal.Columns.Add("SplitWeighing", typeof(bool));
            terminal.Columns.Add("SendBankTransactionsTime", typeof(DateTime));
            terminal.Columns.Add("EndWeighingWhenNoAmount", typeof(bool));
            terminal.Columns.Add("MinimumCredit", typeof(decimal));
            terminal.Columns.Add("HEXReader", typeof(bool));
            terminal.Columns.Add("HEXReaderAltCode", typeof(bool));
            terminal.Columns.Add("ANPRWeightTrigger", typeof(decimal));
            terminal.Columns.Add("ANPRWeightStableTimer", typeof(int));
            terminal.Columns.Add("InputCharTranslation", typeof(string));
            terminal.Columns.Add("OutputCharTranslation", typeof(string));
            terminal.Columns.Add("DepartmentIDs", typeof(string));
            terminal.Columns.Add("LabelPrinter", typeof(string));
            terminal.Columns.Add("LabelTemplate", typeof(string));
            terminal.Columns.Add("LabelCopies", typeof(int));
            terminal.Columns.Add("FreeTransactions", typeof(int));
            terminal.Columns.Add("FreeQuantity", typeof(decimal));
            terminal.Columns.Add("ScannerMode", typeof(bool));
            terminal.Columns.Add("ReadOnlyVehicles", typeof(bool));
            terminal.Columns.Add("ProductRefNo", typeof(int));
            terminal.Columns.Add("StorageRefNo", typeof(int));
        }
    }
}
