/*
 * Writes selected orders to a tab-separated QuickBooks IIF file and records the export in the
 * database. ExportTransactionsWithIDs reads the orders and opens the shared m_ExportWriter. For
 * each order it writes a vendor block from ExportClients and then one or two check transactions.
 * Each transaction is a header block, a TRNS row, an SPL row from WriteTransactionDetails and an
 * ENDTRNS line. For a fresh export, RegisterExportTransactions inserts an ExportedData row and
 * stamps its id on the orders, inside the same database transaction. UndoExportTransactions clears
 * that stamp so the orders can be exported again.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// QuickBooks export variant of RemoteOrder. ReadRemoteOrders, BuildFields, ProcessOutput and
    /// Dispose have empty bodies, and ProcessInput returns null.
    /// </summary>
    public class RemoteOrderQuickBooksRalvoVo : RemoteOrder
    {
        #region Variablmes		
        /// <summary>
        /// Open writer for the current IIF file. It is set in ExportTransactionsWithIDs and used by
        /// every Export and Write helper, so those helpers must run only while it is open.
        /// </summary>
        TextWriter m_ExportWriter = null;
        /// <summary>
        /// m_FromDate, m_ToDate, m_UserId and m_departmentID are copied from the export arguments
        /// so that RegisterExportTransactions can store them in the ExportedData row.
        /// </summary>
        DateTime m_FromDate = DateTime.MinValue;
        DateTime m_ToDate = DateTime.MinValue;
        /// <summary>
        /// File name without folder; it is used to build the path and is also stored as
        /// ExportedData.FileName.
        /// </summary>
        string m_FileName = "";
        int m_UserId = 0;
        int m_departmentID = 0;
        #endregion

        #region Constructor, Destructor
        public RemoteOrderQuickBooksRalvoVo(Department department, bool importLocally) : base(department,  importLocally) { }
        #endregion

        #region Public
        public override void ReadRemoteOrders() { }
        #endregion

        #region Private
        protected override void BuildFields() { }
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber) { return null; }
        protected override void ProcessOutput() { }
        public override void Dispose() { }

        /// <summary>
        /// Exports the transactions with ids argument
        /// </summary>
        /// <param name="department">The department.</param>
        /// <param name="dateFrom">The date from.</param>
        /// <param name="dateTo">The date to.</param>
        /// <param name="exportedID">The exported unique identifier.</param>
        /// <param name="OrderIDs">The order ids.</param>
        /// <param name="userID">The user unique identifier.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">
        /// </exception>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                GenericCollection colOrders = new GenericCollection("Orders");
                // A positive exportedID re-reads the non-deleted orders already stamped with that
                // export id. Zero or a negative value selects orders from the OrderIDs list after
                // SanitizeIdList drops any non-numeric entry.
                colOrders.Criteria = (exportedID > 0) ? "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIdList(OrderIDs) + ")";
                colOrders.ReadCollection();
                // If nothing matched, returns 0 before any field is set, any file is created or
                // any transaction is begun.
                if (colOrders.Count == 0)
                    return 0;
                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;

                // Timestamped name with a 24-hour HH down to the second. The StreamWriter below
                // opens it in WorkingPath with append set to false, using the Windows-1252 code
                // page.
                m_FileName = "QuickBooksExport_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".IIF";
                m_ExportWriter = new StreamWriter(WorkingPath + @"\" + m_FileName, false, Encoding.GetEncoding(1252));
                // The database transaction begins only after the file is open. The commit at the
                // end or the rollback in the catch ends it.
                Engine.BeginTransaction();

                int nbr = 0;
                foreach (Order ticket in colOrders)
                {
                    ExportClients(ticket.Supplier, ticket);
                    // When both payment kinds are non-zero, the ticket becomes two check
                    // transactions, cash first and then check, and adds 2 to the count. For
                    // example, cash 40 and check 60 give a Petty Cash block of 40 and an Operating
                    // Acct 4070 block of 60.
                    if (ticket.AmountPaidCheck != 0 && ticket.AmountPaidCash != 0)
                    {
                        nbr += ExportTransactionsSplitCash(ticket, ticket.Supplier);
                        nbr += ExportTransactionsSplitCheck(ticket, ticket.Supplier);
                    }
                    else
                        nbr += ExportTransactions(ticket, ticket.Supplier);
                }

                // Only a fresh export (exportedID 0) is registered. Re-exporting an existing
                // exportedID rewrites the file without adding an ExportedData row or changing the
                // orders' ExportedID.
                if (exportedID == 0)
                    RegisterExportTransactions(colOrders);

                // The commit is reached only after the file has been flushed and closed.
                m_ExportWriter.Flush();
                m_ExportWriter.Close();
                Engine.CommitTransaction();
                return nbr;
            }
            catch (Exception ex)
            {
                // Rolling back undoes the ExportedData insert and the ExportedID stamps written by
                // RegisterExportTransactions before the exception is rethrown.
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        /// <summary>
        /// Keeps only the numeric ids of a comma separated id list.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <returns></returns>
        private static string SanitizeIdList(string ids)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(ids))
                return ids;
            List<string> list = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int id;
                // Each part is trimmed and must parse as an int, and id.ToString re-renders it. So
                // " 12, abc,007" becomes "12,7", and only formatted integers reach the SQL
                // criteria.
                if (int.TryParse(part.Trim(), out id))
                    list.Add(id.ToString());
            }
            // If no part parses, the result is an empty string.
            return string.Join(",", list);
        }

        /// <summary>
        /// Undoes the export transactions.
        /// </summary>
        /// <param name="exportedID">The exported unique identifier.</param>
        public override void UndoExportTransactions(int exportedID)
        {
            try
            {
                Engine.BeginTransaction();
                // Marks the export row undone with the database server's current time, then nulls
                // ExportedID on its orders so they can be selected by id list again. Both updates
                // commit or roll back together.
                Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());
                Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL WHERE ExportedID = " + exportedID.ToString());
                Engine.CommitTransaction();
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        /// <summary>
        /// Exports the clients.
        /// </summary>
        /// <param name="client">The client.</param>
        private void ExportClients(Client client, Order ticket)
        {
            // The !VEND header is written before every vendor row, so a file with several tickets
            // repeats it once per ticket.
            m_ExportWriter.WriteLine("!VEND\tNAME\tREFNUM\tTIMESTAMP\tPRINTAS\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5\tVTYPE\tCONT1\tCONT2\tPHONE1\tPHONE2\tFAXNUM\tEMAIL\tNOTE\tTAXID\tLIMIT\tTERMS\tNOTEPAD\tSALUTATION\tCOMPANYNAME\tFIRSTNAME\tMIDINIT\tLASTNAME\tCUSTFLD1\tCUSTFLD2\tCUSTFLD3\tCUSTFLD4\tCUSTFLD5\tCUSTFLD6\tCUSTFLD7\tCUSTFLD8\tCUSTFLD9\tCUSTFLD10\tCUSTFLD11\tCUSTFLD12\tCUSTFLD13\tCUSTFLD14\tCUSTFLD15\t1099\tHIDDEN\tDELCOUNT");
            string s = "VEND" + "\t";
            // The vendor NAME comes from the ticket's CheckMadeTo, not the client name. Runs of
            // whitespace collapse to one space and the text is upper-cased, so "north   yard"
            // gives "NORTH YARD". The same value is repeated as PRINTAS and in the TRNS rows.
            s += Regex.Replace(ticket.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";
            s += client.RefNo.ToString() + "\t";
            s += string.Empty + "\t";
            s += Regex.Replace(ticket.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";
            s += client.Address1 + "\t";
            // ADDR2 has the form "PostOffice, State Code", with PostOffice taken from
            // client.PostCode.
            s += client.PostCode.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";
            s += string.Empty + "\t";
            s += string.Empty + "\t";
            s += string.Empty + "\t";
            s += string.Empty + "\t";
            s += string.Empty + "\t";
            s += string.Empty + "\t";
            s += client.Tel1 + "\t";
            s += client.Tel2 + "\t";
            s += client.Fax1 + "\t";
            s += client.Email + "\t";
            s += client.Remarks + "\t";
            s += string.Empty + "\t";
            s += string.Empty + "\t";
            s += string.Empty + "\t";
            s += string.Empty + "\t";
            s += string.Empty + "\t";
            s += string.Empty + "\t";
            // Each value sits at the column position of the header above. FIRSTNAME and LASTNAME
            // are upper-cased and MIDINIT is left empty.
            s += client.FirstName.ToUpper() + "\t";
            s += string.Empty + "\t";
            s += client.LastName.ToUpper() + "\t";
            m_ExportWriter.WriteLine(s);
        }

        private string GetState(string zip)
        {
            return "";
        }

        /// <summary>
        /// Exports the cash part of a ticket paid by cash and check.
        /// </summary>
        /// <param name="order">The order.</param>
        /// <param name="client">The client.</param>
        /// <returns></returns>
        private int ExportTransactionsSplitCash(Order order, Client client)
        {
            // Each call writes its own header block, one TRNS row, one SPL row and ENDTRNS, then
            // returns 1. Since i starts at 1, the TRNS row is always written.
            int i = 1;
            // These header rows name the columns of the TRNS and SPL rows, separated by tabs.
            m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5");
            m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tQNTY\tREIMBEXP");
            m_ExportWriter.WriteLine(@"!ENDTRNS");
            int nbr = 0;

            if (i == 1)
            {
                WriteStartTransactionSplitCash(order, client);
                ++i;
            }
            // The SPL amount is the cash part only, matching the negated amount on the Petty Cash
            // TRNS row.
            WriteTransactionDetails(order, order.AmountPaidCash);
            ++nbr;
            WriteEndTransaction();
            return nbr;
        }

        /// <summary>
        /// Same block as ExportTransactionsSplitCash, but for the check part, with its TRNS row
        /// coming from WriteStartTransactionSplitCheck.
        /// </summary>
        private int ExportTransactionsSplitCheck(Order order, Client client)
        {
            int i = 1;
            m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5");
            m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tQNTY\tREIMBEXP");
            m_ExportWriter.WriteLine(@"!ENDTRNS");
            int nbr = 0;

            if (i == 1)
            {
                WriteStartTransactionSplitCheck(order, client);
                ++i;
            }
            WriteTransactionDetails(order, order.AmountPaidCheck);
            ++nbr;
            WriteEndTransaction();
            return nbr;
        }

        /// <summary>
        /// Block for a ticket paid by one method. The SPL amount follows the same rule as
        /// WriteStartTransaction: the check amount, or the cash amount when the check amount is
        /// zero.
        /// </summary>
        private int ExportTransactions(Order order, Client client)
        {
            int i = 1;
            m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5");
            m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tQNTY\tREIMBEXP");
            m_ExportWriter.WriteLine(@"!ENDTRNS");
            int nbr = 0;

            if (i == 1)
            {
                WriteStartTransaction(order, client);
                ++i;
            }
            // For example, check 0 and cash 25 give 25; check 60 and cash 0 give 60; both zero
            // give 0.
            WriteTransactionDetails(order, order.AmountPaidCheck == 0 ? order.AmountPaidCash : order.AmountPaidCheck);
            ++nbr;
            WriteEndTransaction();
            return nbr;
        }

        private void WriteEndTransaction()
        {
            m_ExportWriter.WriteLine(@"ENDTRNS");
        }

        private void WriteStartTransactionSplitCheck(Order order, Client client)
        {
            string s = "TRNS" + "\t";
            // TRNSID is the ticket's department running number. The SPL row reuses it as SPLID and
            // DOCNUM.
            s += order.DepRunningNo.ToString() + "\t";
            s += "CHECK" + "\t";
            // No culture is passed, so the '/' in the format becomes the current culture's date
            // separator.
            s += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            s += @"Operating Acct 4070" + "\t";
            s += Regex.Replace(order.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";
            s += string.Empty + "\t";
            // The TRNS amount is the negated check amount rounded to whole units, with halves away
            // from zero. So 60.50 becomes -61.00 and 60.49 becomes -60.00, and the SPL row carries
            // the positive rounded value.
            s += Math.Round(-1 * order.AmountPaidCheck, 0, MidpointRounding.AwayFromZero).ToString("0.00") + "\t";
            // DOCNUM is the check number here; the cash variant writes the literal Cash instead.
            s += order.CheckNumber.ToString() + "\t";
            s += "Ticket # " + order.DepRunningNo.ToString() + "\t";
            s += "N" + "\t";
            s += "N" + "\t";
            s += Regex.Replace(order.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";
            s += client.Address1 + "\t";
            // Unlike the VEND row, this address line takes PostOffice from the client itself
            // rather than from client.PostCode.
            s += client.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";
            s += string.Empty + "\t";
            s += string.Empty + "\t";
            m_ExportWriter.WriteLine(s);
        }

        private void WriteStartTransactionSplitCash(Order order, Client client)
        {
            string s = "TRNS" + "\t";
            s += order.DepRunningNo.ToString() + "\t";
            s += "CHECK" + "\t";
            s += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            // The cash part is booked against Petty Cash instead of an operating account.
            s += @"Petty Cash" + "\t";
            s += Regex.Replace(order.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";
            s += string.Empty + "\t";
            s += Math.Round(-1 * order.AmountPaidCash, 0, MidpointRounding.AwayFromZero).ToString("0.00") + "\t";
            s += @"Cash" + "\t";
            s += "Ticket # " + order.DepRunningNo.ToString() + "\t";
            s += "N" + "\t";
            s += "N" + "\t";
            s += Regex.Replace(order.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";
            s += client.Address1 + "\t";
            s += client.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";
            s += string.Empty + "\t";
            s += string.Empty + "\t";
            m_ExportWriter.WriteLine(s);
        }

        private void WriteStartTransaction(Order order, Client client)
        {
            string s = "TRNS" + "\t";
            s += order.DepRunningNo.ToString() + "\t";
            s += "CHECK" + "\t";
            s += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            // A ticket with no check amount is treated as a cash payment. Its SPL row is written
            // with AmountPaidCash.
            if (order.AmountPaidCheck == 0)
            {
                s += @"Petty Cash" + "\t";
                s += Regex.Replace(order.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";
                s += string.Empty + "\t";
                s += Math.Round(-1 * order.AmountPaidCash, 0, MidpointRounding.AwayFromZero).ToString("0.00") + "\t";
                s += @"Cash" + "\t";
            }
            else
            {
                // Single-check tickets use Operating Acct 5317, a different account from the 4070
                // used for the check half of a split ticket.
                s += @"Operating Acct 5317" + "\t";
                s += Regex.Replace(order.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";
                s += string.Empty + "\t";
                s += Math.Round(-1 * order.AmountPaidCheck, 0, MidpointRounding.AwayFromZero).ToString("0.00") + "\t";
                s += order.CheckNumber.ToString() + "\t";
            }
            s += "Ticket # " + order.DepRunningNo.ToString() + "\t";
            s += "N" + "\t";
            s += "N" + "\t";
            s += Regex.Replace(order.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";
            s += client.Address1 + "\t";
            s += client.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";
            s += string.Empty + "\t";
            s += string.Empty + "\t";
            m_ExportWriter.WriteLine(s);
        }

        private void WriteTransactionDetails(Order order, decimal amount)
        {
            string s = "SPL" + "\t";  // SPL
            s += order.DepRunningNo.ToString() + "\t";  // SPLID
            s += "CHECK" + "\t";  // TRANSYTPE
            s += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";  // DATE
            // The SPL side always goes to Scrap Purchase. NAME here is order.SupplierName, while
            // the TRNS and VEND rows use CheckMadeTo.
            s += @"Scrap Purchase" + "\t";
            s += order.SupplierName + "\t";  // NAME
            s += string.Empty + "\t";  // CLASS
            // Positive counterpart of the TRNS amount, rounded the same way so that the pair sums
            // to zero.
            s += Math.Round(amount, 0, MidpointRounding.AwayFromZero).ToString("0.00") + "\t";  // AMOUNT
            s += order.DepRunningNo.ToString() + "\t";  // DOCNUM
            // QNTY is written as 0 and REIMBEXP as NOTHING on every SPL row.
            s += "0" + "\t";
            s += "NOTHING" + "\t";
            m_ExportWriter.WriteLine(s);
        }

        private decimal GetQuantity(OrderLine ol)
        {
            if (ol.M3stk != 0)
                return ol.M3stk;
            else
                return ol.Net;
        }

        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // SCOPE_IDENTITY returns the new ExportedData id in the same batch. The dates are
            // written in ISO form, whatever the culture.
            string res = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','QuickBooks') SELECT SCOPE_IDENTITY()");
            // The scalar comes back as a string and is converted for each order, so every order in
            // the collection gets the same new ExportedData id.
            foreach (Order order in colOrders)
                order.ExportedID = Convert.ToInt32(res);
            // WriteCollection saves the stamps inside the transaction begun by
            // ExportTransactionsWithIDs, so a later failure rolls them back together with the
            // insert.
            colOrders.WriteCollection();
        }

        #endregion
    }
}
