/*
 * Exports payment orders to a tab-separated IIF import file and records each new export in the
 * database so it can be undone later. ExportTransactionsWithIDs loads the orders and opens
 * m_ExportWriter. It writes one vendor block per distinct payee, then one or two check
 * transactions per order, each made of a TRNS header row, an SPL split row and an ENDTRNS marker.
 * The row writers all append to that shared writer, so they must run only while it is open.
 * Account names come from settings read when the instance is built; the Get*Account helpers use
 * counters so that an empty-setting message box shows once rather than once per row.
 * UndoExportTransactions reverses the database side of a registered export.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.Xml.Xsl;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using TelreTia.Common.AppManagement;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Only the export side of RemoteOrder is implemented; the import and processing overrides
    /// below do nothing.
    /// </summary>
    public class RemoteOrderQuickBooksChecks : RemoteOrder
    {
        private string QUOTE = "\"";
        private string ESCAPED_QUOTE = "\"\"";
        private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };

        private TextWriter m_ExportWriter = null;
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;
        private string m_FileName = "";
        private int m_UserId = 0;
        private int m_departmentID = 0;
        /// <summary>
        /// These counters only tell whether an account lookup has already run on this instance. A
        /// message box is shown only while a counter is still zero. GetCOGSAccount also reads and
        /// increments the check counter.
        /// </summary>
        private int m_CashAccountWarningCounter = 0;
        private int m_CheckAccountWarningCounter = 0;

        /// <summary>
        /// Maps each distinct CheckMadeTo text to the supplier of the first order seen with it. The
        /// map is sorted, so vendor rows come out in key order. It is a field and is not cleared by
        /// an export, so it keeps its entries across calls on one instance.
        /// </summary>
        private SortedDictionary<string, Client> m_SortedClients = new SortedDictionary<string, Client>();
        private Dictionary<int, Product> m_Products = new Dictionary<int, Product>();

        /// <summary>
        /// These three settings are read once, when the instance is constructed, for
        /// BOLibrary.CurrentDepartment rather than for the department later passed to the export.
        /// Changing a setting afterwards has no effect on an existing instance.
        /// </summary>
        private string m_CashAccount = DBAccess.GetAppSetting("CashAccount", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();
        private string m_CheckingAccount = DBAccess.GetAppSetting("CheckingAccount", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();
        private string m_COGSAccount = DBAccess.GetAppSetting("COGSAccount", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();


        public RemoteOrderQuickBooksChecks(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }

        public override void ReadRemoteOrders()
        {
            //No Import
        }

        protected override void BuildFields()
        {

        }

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            //Not Used
            return null;
        }

        protected override void ProcessOutput()
        {
            // Not Used
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// Returns the number of TRNS blocks written. Database work runs inside one Engine
        /// transaction, which is committed only after the file has been flushed and closed. A
        /// re-export (exportedID &gt; 0) writes a fresh file but registers nothing new.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                GenericCollection colOrders = new GenericCollection("Orders");
                // With a positive exportedID, the orders stamped by that earlier export are
                // re-read, and only those not marked deleted are kept. Otherwise OrderIDs is
                // reduced to a plain comma list of integers before it is placed in the SQL.
                colOrders.Criteria = (exportedID > 0 ? "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIdList(OrderIDs) + ")");
                colOrders.ReadCollection();

                // With no matching orders the method returns early, so no file is created and no
                // transaction is started.
                if (colOrders.Count == 0) return 0;

                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;

                // The file name carries the timestamp down to the second, and the same name is
                // stored in ExportedData by RegisterExportTransactions.
                m_FileName = "QuickBooksExport_" + System.DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".IIF";
                // Code page 1252 (Windows Western) is used for the file; passing false for append
                // replaces any file of the same name.
                m_ExportWriter = new StreamWriter(WorkingPath + @"\" + m_FileName, false, Encoding.GetEncoding(1252));

                Engine.BeginTransaction();

                // Vendor rows are collected first so that every payee appears in the file once,
                // before any transaction names it.
                foreach (Order order in colOrders)
                {
                    if (!m_SortedClients.ContainsKey(order.CheckMadeTo))
                        m_SortedClients.Add(order.CheckMadeTo, order.Supplier);
                }
                foreach (KeyValuePair<string, Client> currentClientKVP in m_SortedClients)
                    this.ExportClient(currentClientKVP.Value, currentClientKVP.Key);

                int transactionRecords = 0;
                foreach (Order order in colOrders)
                {
                    // For one named department, an order paid by both check and cash exports only
                    // its check portion, and a cash-only order exports nothing. Either kind is
                    // still stamped as exported below.
                    if (BOLibrary.CurrentDepartment.Name == "Northfield Salvage Yard")
                    {
                        if (order.AmountPaidCheck != 0 && order.AmountPaidCash != 0)
                        {
                            transactionRecords += this.ExportTransactionSplitCheck(order, order.Supplier);
                        }
                        else if (order.AmountPaidCheck != 0)
                        {
                            transactionRecords += this.ExportTransaction(order, order.Supplier);
                        }
                    }
                    else
                    {
                        // For every other department, a mixed payment becomes two transactions,
                        // cash first and then check, and counts as 2. Any other order goes through
                        // ExportTransaction, which picks cash when the check amount is zero.
                        if (order.AmountPaidCheck != 0 && order.AmountPaidCash != 0)
                        {
                            transactionRecords += this.ExportTransactionSplitCash(order, order.Supplier);
                            transactionRecords += this.ExportTransactionSplitCheck(order, order.Supplier);
                        }
                        else
                            transactionRecords += this.ExportTransaction(order, order.Supplier);
                    }

                }

                // Only a first-time export creates an ExportedData row and stamps the orders.
                // Re-exports leave the existing stamps as they are.
                if (exportedID == 0)
                    RegisterExportTransactions(colOrders);

                m_ExportWriter.Flush();
                m_ExportWriter.Close();

                // Closing the writer before the commit means a failure while writing the file
                // rolls back the ExportedData insert and the order stamps.
                Engine.CommitTransaction();
                return transactionRecords;
            }
            catch (Exception ex)
            {
                // The rollback undoes only the database work; whatever part of the file was
                // already written stays on disk.
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        /// <summary>
        /// Splits the list on commas, trims each token and keeps only tokens that parse as int,
        /// writing them back in canonical form. For example, "12, 7,abc, 003" becomes "12,7,3".
        /// Null or empty input is returned unchanged.
        /// </summary>
        private static string SanitizeIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids)) return ids;

            List<string> parts = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                    parts.Add(id.ToString());
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// Marks the ExportedData row as undone with the server time and clears ExportedID on its
        /// orders, which lets a later first-time export pick them up again. Both updates commit or
        /// roll back together.
        /// </summary>
        public override void UndoExportTransactions(int exportedID)
        {
            try
            {
                Engine.BeginTransaction();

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
        /// Writes a !VEND column header before every vendor row, so the file holds one header/row
        /// pair per payee. The order of the values in the row must match the header columns
        /// exactly.
        /// </summary>
        private void ExportClient(Client client, string makeCheckOutTo)
        {
            m_ExportWriter.WriteLine("!VEND" + "\t" + "NAME" + "\t" + "REFNUM" + "\t" + "TIMESTAMP" + "\t" + "PRINTAS" + "\t" +
                 "ADDR1" + "\t" + "ADDR2" + "\t" + "ADDR3" + "\t" + "ADDR4" + "\t" + "ADDR5" + "\t" +
                 "VTYPE" + "\t" + "CONT1" + "\t" + "CONT2" + "\t" + "PHONE1" + "\t" + "PHONE2" + "\t" +
                 "FAXNUM" + "\t" + @"EMAIL" + "\t" + "NOTE" + "\t" + "TAXID" + "\t" + "LIMIT" + "\t" +
                 "TERMS" + "\t" + "NOTEPAD" + "\t" + "SALUTATION" + "\t" + "COMPANYNAME" + "\t" + "FIRSTNAME" + "\t" +
                 "MIDINIT" + "\t" + "LASTNAME" + "\t" + "CUSTFLD1" + "\t" + "CUSTFLD2" + "\t" + "CUSTFLD3" + "\t" +
                 "CUSTFLD4" + "\t" + "CUSTFLD5" + "\t" + "CUSTFLD6" + "\t" + "CUSTFLD7" + "\t" + "CUSTFLD8" + "\t" +
                 "CUSTFLD9" + "\t" + "CUSTFLD10" + "\t" + "CUSTFLD11" + "\t" + "CUSTFLD12" + "\t" + "CUSTFLD13" + "\t" +
                 "CUSTFLD14" + "\t" + "CUSTFLD15" + "\t" + "1099" + "\t" + "HIDDEN" + "\t" + "DELCOUNT");


            // Adding or removing any tab-terminated value below shifts every later column. The
            // trailing columns from CUSTFLD1 onward are left unwritten.
            string line = "VEND" + "\t";
            // Runs of whitespace collapse to one space before the text is upper-cased. For
            // example, "a  b\tc" becomes "A B C". The transaction rows build NAME the same way, so
            // the two must match.
            line = line + Regex.Replace(makeCheckOutTo, @"\s+", " ").ToUpper() + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + Regex.Replace(makeCheckOutTo, @"\s+", " ").ToUpper() + "\t"; ;
            line = line + client.Address1 + "\t";
            // ADDR2 is built as "PostOffice, State PostCode".
            line = line + client.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";
            // These eight blanks fill ADDR3 through PHONE2.
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + client.Fax1 + "\t";
            line = line + client.Email + "\t";
            line = line + client.Remarks + "\t";
            // These six blanks fill TAXID through COMPANYNAME, so that FirstName lands in
            // FIRSTNAME.
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            // All whitespace is removed from the name parts rather than collapsed. For example,
            // "mary ann" becomes "MARYANN".
            line = line + Regex.Replace(client.FirstName, @"\s+", "").ToUpper() + "\t";
            line = line + Regex.Replace(client.MiddleName, @"\s+", "").ToUpper() + "\t";
            line = line + Regex.Replace(client.LastName, @"\s+", "").ToUpper() + "\t";

            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// Writes the TRNS/SPL/ENDTRNS header trio, then a single transaction and its end marker,
        /// and always returns 1.
        /// </summary>
        private int ExportTransaction(Order order, Client client)
        {
            int groupId = 1;

            //--Trans Line
            m_ExportWriter.WriteLine("!TRNS" + "\t" + "TRNSID" + "\t" + "TRNSTYPE" + "\t" + "DATE" + "\t" + "ACCNT" + "\t" +
                "NAME" + "\t" + "CLASS" + "\t" + "AMOUNT" + "\t" + "DOCNUM" + "\t" + "MEMO" + "\t" +
                "CLEAR" + "\t" + "TOPRINT" + "\t" + "ADDR1" + "\t" + "ADDR2" + "\t" + "ADDR3" + "\t" +
                "ADDR4" + "\t" + "ADDR5");

            //--Trans Detail Line

            m_ExportWriter.WriteLine("!SPL" + "\t" + "SPLID" + "\t" + "TRNSTYPE" + "\t" + "DATE" + "\t" + "ACCNT" + "\t" +
                "NAME" + "\t" + "CLASS" + "\t" + "AMOUNT" + "\t" + "DOCNUM" + "\t" + "MEMO" + "\t" +
                "PRICE" + "\t" + "QNTY" + "\t" + "INVITEM");
            m_ExportWriter.WriteLine("!ENDTRNS");

            int transactionRecords = 0;
            if (groupId == 1)
            {
                WriteStartTransaction(order, client);
                groupId += 1;
            }

            // When the check amount is zero, the cash amount is booked. This includes an order
            // with both amounts zero, which produces 0.00 rows.
            if (order.AmountPaidCheck == 0)
            {
                WriteTransactionDetail(order, order.AmountPaidCash);  //Cash Account Detail
            }
            else
            {
                WriteTransactionDetail(order, order.AmountPaidCheck);  //Checking Account Detail
            }

            transactionRecords += 1;
            WriteEndTransaction();
            return transactionRecords;
        }

        /// <summary>
        /// Column order is TRNSID, TRNSTYPE, DATE, ACCNT, NAME, CLASS, AMOUNT, DOCNUM, MEMO, CLEAR,
        /// TOPRINT, ADDR1 through ADDR5. The branch chooses the account and amount by the same test
        /// that ExportTransaction uses for the split.
        /// </summary>
        private void WriteStartTransaction(Order order, Client client)
        {
            string line = "TRNS" + "\t";
            line = line + order.DepRunningNo + "\t";
            line = line + "CHECK" + "\t";

            // DeliveryDate is used unless it is unset (MinValue); otherwise Finish_DateTime is
            // used. The SPL row applies the same rule, so both rows carry the same date.
            if (order.DeliveryDate != DateTime.MinValue)
                line = line + order.DeliveryDate.ToString("MM/dd/yyyy") + "\t";
            else
                line = line + order.Finish_DateTime.ToString("MM/dd/yyyy") + "\t";

            if (order.AmountPaidCheck == 0)
            {
                line = line + GetCashAccount(order) + "\t"; //Cash Accnt
                line = line + Regex.Replace(order.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";
                line = line + string.Empty + "\t";
                // The header amount is negated and the SPL amount stays positive, so the pair nets
                // to zero. For example, cash of 40 gives -40.00 here and 40.00 on the split.
                line = line + (-1.00m * order.AmountPaidCash).ToString("0.00") + "\t";
                line = line + "Cash" + "\t";
            }
            else
            {
                line = line + GetCheckAccount() + "\t";
                line = line + Regex.Replace(order.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";
                line = line + string.Empty + "\t";
                line = line + (-1.00m * order.AmountPaidCheck).ToString("0.00") + "\t";
                line = line + GetCheckNumber(order) + "\t";
            }


            // MEMO holds the ticket number; CLEAR and TOPRINT are both set to N.
            line = line + "Ticket # " + order.DepRunningNo + "\t";
            line = line + "N" + "\t";
            line = line + "N" + "\t";

            // ADDR1 through ADDR3 repeat the normalized payee name, then the street, then the
            // city/state/postcode line built as in ExportClient.
            line = line + Regex.Replace(order.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";
            line = line + client.Address1 + "\t";
            line = line + client.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";

            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// Writes the positive offsetting split to the COGS account. DOCNUM carries the ticket
        /// number, and the row stops after PRICE, so QNTY and INVITEM are absent.
        /// </summary>
        private void WriteTransactionDetail(Order order, decimal amount)
        {
            string line = "SPL" + "\t";
            line = line + order.DepRunningNo + "\t";
            line = line + "CHECK" + "\t";

            if (order.DeliveryDate != DateTime.MinValue)
                line = line + order.DeliveryDate.ToString("MM/dd/yyyy") + "\t";
            else
                line = line + order.Finish_DateTime.ToString("MM/dd/yyyy") + "\t";


            line = line + GetCOGSAccount(order) + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            // The amount is rounded to cents with midpoints going away from zero. For example,
            // 10.005 becomes 10.01 and -10.005 becomes -10.01.
            line = line + Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString("0.00") + "\t";
            line = line + order.DepRunningNo + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";

            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// This is the cash half of a mixed payment. It books only AmountPaidCash and always
        /// returns 1.
        /// </summary>
        private int ExportTransactionSplitCash(Order order, Client client)
        {
            int groupId = 1;

            //--Trans Line
            m_ExportWriter.WriteLine("!TRNS" + "\t" + "TRNSID" + "\t" + "TRNSTYPE" + "\t" + "DATE" + "\t" + "ACCNT" + "\t" +
                "NAME" + "\t" + "CLASS" + "\t" + "AMOUNT" + "\t" + "DOCNUM" + "\t" + "MEMO" + "\t" +
                "CLEAR" + "\t" + "TOPRINT" + "\t" + "ADDR1" + "\t" + "ADDR2" + "\t" + "ADDR3" + "\t" +
                "ADDR4" + "\t" + "ADDR5");

            //--Trans Detail Line

            m_ExportWriter.WriteLine("!SPL" + "\t" + "SPLID" + "\t" + "TRNSTYPE" + "\t" + "DATE" + "\t" + "ACCNT" + "\t" +
                "NAME" + "\t" + "CLASS" + "\t" + "AMOUNT" + "\t" + "DOCNUM" + "\t" + "MEMO" + "\t" +
                "PRICE" + "\t" + "QNTY" + "\t" + "INVITEM");
            m_ExportWriter.WriteLine("!ENDTRNS");

            int transactionRecords = 0;
            if (groupId == 1)
            {
                WriteStartTransactionSplitCash(order, client);
                groupId += 1;
            }

            WriteTransactionDetail(order, order.AmountPaidCash);  //Cash Account Detail

            transactionRecords += 1;
            WriteEndTransaction();
            return transactionRecords;
        }

        /// <summary>
        /// This is the check half of a mixed payment. It books only AmountPaidCheck and always
        /// returns 1.
        /// </summary>
        private int ExportTransactionSplitCheck(Order order, Client client)
        {
            int groupId = 1;

            //--Trans Line
            m_ExportWriter.WriteLine("!TRNS" + "\t" + "TRNSID" + "\t" + "TRNSTYPE" + "\t" + "DATE" + "\t" + "ACCNT" + "\t" +
                "NAME" + "\t" + "CLASS" + "\t" + "AMOUNT" + "\t" + "DOCNUM" + "\t" + "MEMO" + "\t" +
                "CLEAR" + "\t" + "TOPRINT" + "\t" + "ADDR1" + "\t" + "ADDR2" + "\t" + "ADDR3" + "\t" +
                "ADDR4" + "\t" + "ADDR5");

            //--Trans Detail Line

            m_ExportWriter.WriteLine("!SPL" + "\t" + "SPLID" + "\t" + "TRNSTYPE" + "\t" + "DATE" + "\t" + "ACCNT" + "\t" +
                "NAME" + "\t" + "CLASS" + "\t" + "AMOUNT" + "\t" + "DOCNUM" + "\t" + "MEMO" + "\t" +
                "PRICE" + "\t" + "QNTY" + "\t" + "INVITEM");
            m_ExportWriter.WriteLine("!ENDTRNS");

            int transactionRecords = 0;
            if (groupId == 1)
            {
                WriteStartTransactionSplitCheck(order, client);
                groupId += 1;
            }

            WriteTransactionDetail(order, order.AmountPaidCheck);  //Checking Account Detail

            transactionRecords += 1;
            WriteEndTransaction();
            return transactionRecords;
        }

        /// <summary>
        /// Builds the same layout as the check branch of WriteStartTransaction, with the check
        /// number as DOCNUM.
        /// </summary>
        private void WriteStartTransactionSplitCheck(Order order, Client client)
        {
            string line = "TRNS" + "\t";
            line = line + order.DepRunningNo + "\t";
            line = line + "CHECK" + "\t";

            if (order.DeliveryDate != DateTime.MinValue)
                line = line + order.DeliveryDate.ToString("MM/dd/yyyy") + "\t";
            else
                line = line + order.Finish_DateTime.ToString("MM/dd/yyyy") + "\t";

            line = line + GetCheckAccount() + "\t";
            line = line + Regex.Replace(order.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";
            line = line + string.Empty + "\t";
            line = line + (-1.00m * order.AmountPaidCheck).ToString("0.00") + "\t";
            line = line + GetCheckNumber(order) + "\t";
            line = line + "Ticket # " + order.DepRunningNo + "\t";
            line = line + "N" + "\t";
            line = line + "N" + "\t";

            line = line + Regex.Replace(order.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";
            line = line + client.Address1 + "\t";
            line = line + client.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";

            m_ExportWriter.WriteLine(line);
        }


        /// <summary>
        /// Builds the same layout as the cash branch of WriteStartTransaction, with DOCNUM fixed to
        /// "Cash".
        /// </summary>
        private void WriteStartTransactionSplitCash(Order order, Client client)
        {
            string line = "TRNS" + "\t";
            line = line + order.DepRunningNo + "\t";
            line = line + "CHECK" + "\t";

            if (order.DeliveryDate != DateTime.MinValue)
                line = line + order.DeliveryDate.ToString("MM/dd/yyyy") + "\t";
            else
                line = line + order.Finish_DateTime.ToString("MM/dd/yyyy") + "\t";

            line = line + GetCashAccount(order) + "\t";
            line = line + Regex.Replace(order.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";
            line = line + string.Empty + "\t";
            line = line + (-1.00m * order.AmountPaidCash).ToString("0.00") + "\t";
            line = line + "Cash" + "\t";

            line = line + "Ticket # " + order.DepRunningNo + "\t";
            line = line + "N" + "\t";
            line = line + "N" + "\t";

            line = line + Regex.Replace(order.CheckMadeTo, @"\s+", " ").ToUpper() + "\t";
            line = line + client.Address1 + "\t";
            line = line + client.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";

            m_ExportWriter.WriteLine(line);
        }

        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // The INSERT and SELECT SCOPE_IDENTITY run as one batch, so the new ExportedData ID is
            // returned in the same scope. Dates are written in ISO form.
            string exportedIDStr = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData " +
                        "(ToID, FromDate, ToDate, UserID, FileName, ExportType) " +
                        "VALUES (" + m_departmentID.ToString() + ",'" +
                        m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() +
                        ",'" + m_FileName + "','QuickBooks') " +
                        "SELECT SCOPE_IDENTITY()");

            // Every loaded order gets the same ExportedID, including orders for which no
            // transaction row was written.
            foreach (Order order in colOrders)
                order.ExportedID = Convert.ToInt32(exportedIDStr);

            // The stamps are saved inside the transaction that ExportTransactionsWithIDs opened,
            // so they commit or roll back with the insert.
            colOrders.WriteCollection();
        }

        private string GetCheckNumber(Order ticket)
        {
            return ticket.CheckNumber.ToString();
        }

        /// <summary>
        /// The first call checks the setting. If it is empty, a message box appears once and an
        /// empty string is returned. Later calls return m_CashAccount without checking, so an empty
        /// setting yields an empty ACCNT on every cash row.
        /// </summary>
        private string GetCashAccount(Order order)
        {
            if (m_CashAccountWarningCounter == 0)
            {
                if (m_CashAccount == string.Empty)
                {
                    MessageBox.Show("The QuickBooks CASH Account field is empty.  Fill it out first and try again.");
                    m_CashAccountWarningCounter += 1;
                    return string.Empty;
                }
                else
                {
                    m_CashAccountWarningCounter += 1;
                    // For one named department, orders whose Custom1 is "True" post to a fixed
                    // account name. Later calls apply the same rule.
                    if (BOLibrary.CurrentDepartment.Name == "Bayside Steel Works")
                    {
                        if (order.Custom1 == "True")
                        {
                            return "New Bayside Steel Works Account";

                        }
                        else
                            return m_CashAccount;
                    }
                    else
                        return m_CashAccount;
                }
            }
            else
            {
                // After the first call, the named-department rule is applied on every lookup.
                m_CashAccountWarningCounter += 1;
                if (BOLibrary.CurrentDepartment.Name == "Bayside Steel Works" && order.Custom1 == "True")
                    return "New Bayside Steel Works Account";
                return m_CashAccount;
            }


        }

        /// <summary>
        /// Follows the same show-once pattern as GetCashAccount, but has no per-order rule.
        /// </summary>
        private string GetCheckAccount()
        {
            if (m_CheckAccountWarningCounter == 0)
            {
                if (m_CheckingAccount == string.Empty)
                {
                    MessageBox.Show("The QuickBooks CHECK Account field is empty.  Fill it out first and try again.");
                    m_CheckAccountWarningCounter += 1;
                    return string.Empty;
                }
                else
                {
                    m_CheckAccountWarningCounter += 1;
                    return m_CheckingAccount;
                }
            }
            else
            {
                m_CheckAccountWarningCounter += 1;
                return m_CheckingAccount;
            }
        }
        /// <summary>
        /// Returns the account name for the SPL row. For one named company it is taken from the
        /// order's products; for everyone else it is the COGS setting.
        /// </summary>
        private string GetCOGSAccount(Order order)
        {
            // The first line whose product has a non-empty COGS account wins, and that account is
            // also stored in m_COGSAccount. A message box is shown for each empty line before it.
            if (BOLibrary.CurrentCompany.ToString() == "Riverbend Recyclers Inc")
            {
                foreach (OrderLine line in order.Lines)
                {
                    if (line.Product.QBCOGSAccount != String.Empty)
                        return m_COGSAccount = line.Product.QBCOGSAccount;
                    MessageBox.Show("Warning: \n" + line.Product.QBCOGSAccount + " has an empty COGS field.  \nPlease populate and regenerate export.");
                }
            }
            else
            {
                // This branch shares m_CheckAccountWarningCounter with GetCheckAccount. Since the
                // TRNS row is written before the SPL row, a check transaction has already
                // incremented the counter, so the empty-COGS message appears only if a cash
                // transaction came first.
                if (m_CheckAccountWarningCounter == 0)
                {
                    if (m_COGSAccount == string.Empty)
                    {
                        MessageBox.Show("Warning: \nThe QuickBooks COGS Account field is empty.  Fill it out first and try again.");
                        m_CheckAccountWarningCounter += 1;
                        return string.Empty;
                    }
                    else
                    {
                        m_CheckAccountWarningCounter += 1;
                        return m_COGSAccount;
                    }
                }
                else
                {
                    m_CheckAccountWarningCounter += 1;
                    return m_COGSAccount;
                }
            }
            // This is reached when no line has a COGS account. It returns whatever m_COGSAccount
            // holds, which may be the value stored for an earlier order.
            return m_COGSAccount;
        }
        /// <summary>
        /// Closes the current TRNS block; each export helper writes exactly one of these.
        /// </summary>
        private void WriteEndTransaction()
        {
            m_ExportWriter.WriteLine("ENDTRNS");
        }
    }
}
