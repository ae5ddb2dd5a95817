/*
 * Writes the lines of selected orders as comma-separated rows for Sage and records the export in
 * the database. ExportTransactionsWithIDs reads the orders. ExportTransactions then begins the
 * database transaction, opens m_ExportWriterTransactions on 00.Dat and writes one row per order
 * line through WriteTransactionPayments. Orders whose Custom2 is "True" are skipped. For a fresh
 * export, RegisterExportTransactions inserts an ExportedData row and stamps its id on the orders,
 * after which the caller closes the file and commits. UndoExportTransactions clears that stamp.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System;
using System.Text.RegularExpressions;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Sage export variant of RemoteOrder. ReadRemoteOrders, BuildFields, ProcessOutput and Dispose
    /// have empty bodies, and ProcessInput returns null.
    /// </summary>
    public class RemoteOrderSageSoftwareJallaRix : RemoteOrder
    {
        private string m_DateDue;
        /// <summary>
        /// These three fields drive Escape. A field holding a comma, double quote or line feed is
        /// wrapped in quotes with its inner quotes doubled. A carriage return alone does not
        /// trigger quoting.
        /// </summary>
        private string QUOTE = "\"";
        private string ESCAPED_QUOTE = "\"\"";

        private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };

        #region Variablmes
        /// <summary>
        /// Writer for the rows file. ExportTransactions opens it; ExportTransactionsWithIDs flushes
        /// and closes it, or closes it in its catch if it was opened.
        /// </summary>
        TextWriter m_ExportWriterTransactions = null;
        TextWriter m_ExportWriterItems = null;
        Dictionary<int, Client> m_Clients = new Dictionary<int, Client>();
        Dictionary<int, Product> m_Products = new Dictionary<int, Product>();
        Dictionary<int, Project> m_Projects = new Dictionary<int, Project>();
        int m_NbrOfDistributions = 1;
        string m_SalesTaxAgencyID = string.Empty;
        string m_TaxDescription = string.Empty;
        string m_TaxGLAccount = string.Empty;
        string m_GLAccount = string.Empty;
        string m_GLCostOfSalesAcct = string.Empty;
        string m_GLInventoryAccount = string.Empty;
        string m_ContactMiddleName = string.Empty;
        /// <summary>
        /// m_FromDate, m_ToDate, m_UserId and m_departmentID are set from the export arguments only
        /// so that RegisterExportTransactions can store them.
        /// </summary>
        DateTime m_FromDate = DateTime.MinValue;
        DateTime m_ToDate = DateTime.MinValue;
        int m_UserId = 0;
        /// <summary>
        /// ExportTransactions sets this to 00.Dat, and the same name is stored as
        /// ExportedData.FileName.
        /// </summary>
        string m_FileName = "";
        int m_departmentID = 0;
        #endregion

        #region Constructor, Destructor
        public RemoteOrderSageSoftwareJallaRix(Department department, bool importLocally) : base(department,  importLocally) { }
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
                // A positive exportedID re-reads that export's non-deleted orders. Otherwise the
                // sanitized OrderIDs list selects them.
                colOrders.Criteria = (exportedID > 0) ? "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIdList(OrderIDs) + ")";
                colOrders.ReadCollection();
                if (colOrders.Count == 0)
                    return 0;
                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;
                int res = 0;
                GetSageInfo();
                // ExportTransactions begins the database transaction that the CommitTransaction
                // below ends, so it must run first. Its return value counts rows written, that is
                // order lines, not orders.
                res += ExportTransactions(colOrders);

                // Only a fresh export (exportedID 0) gets a new ExportedData row. Re-exporting
                // writes the file again without touching ExportedID.
                if (exportedID == 0)
                    RegisterExportTransactions(colOrders);
                // The file is flushed and closed before the commit, which also commits the stamps
                // written by RegisterExportTransactions.
                m_ExportWriterTransactions.Flush();
                m_ExportWriterTransactions.Close();

                Engine.CommitTransaction();
                return res;
            }
            catch (Exception ex)
            {
                // The writer is still null if the failure came before ExportTransactions opened
                // it. Otherwise the file is closed before the rollback.
                if (m_ExportWriterTransactions != null)
                    m_ExportWriterTransactions.Close();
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
                // Trimmed parts that parse as int are kept and re-rendered, so "5, x, 09" becomes
                // "5,9". Anything else is dropped, and if no part parses the result is an empty
                // string.
                if (int.TryParse(part.Trim(), out id))
                    list.Add(id.ToString());
            }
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
        /// Exports the transactions.
        /// </summary>
        /// <param name="colOrders">The col orders.</param>
        /// <returns></returns>
        private int ExportTransactions(GenericCollection colOrders)
        {
            Engine.BeginTransaction();
            int res = 0;
            // The name is fixed and the writer opens with append false, so each export overwrites
            // the previous 00.Dat in WorkingPath. The file is written in the Windows-1252 code
            // page.
            m_FileName = "00.Dat";
            m_ExportWriterTransactions = new StreamWriter(WorkingPath + @"\" + m_FileName, false, Encoding.GetEncoding(1252));

            foreach (Order ticket in colOrders)
            {
                m_NbrOfDistributions = 0;
                foreach (OrderLine orderLine in ticket.Lines)
                {
                    m_NbrOfDistributions++;
                }
                foreach (OrderLine orderLine in ticket.Lines)
                {
                    // Custom2 must equal the exact string "True" to skip a ticket. Any other
                    // value, including "true" or null, exports all of its lines, and res gains one
                    // for each line written.
                    if (ticket.Custom2 != "True")
                    {
                        WriteTransactionPayments(ticket, orderLine);
                        res++;
                    }
                }
            }
            return res;
        }

        private void WriteTransactionPayments(Order order, OrderLine orderLine)
        {
            // The field order is fixed: running number, N, vehicle registration, an empty field,
            // client RefNo, then the client name. Fields not passed through Escape are written
            // exactly as they are.
            string s = order.DepRunningNo.ToString() + ",";
            s += "N" + ",";
            s += order.VehicleRegNo + ",";
            s += string.Empty + ",";
            s += order.Client.RefNo.ToString() + ",";
            // Free-text fields that may contain commas or quotes go through Escape.
            s += Escape(order.Client.Name) + ",";
            // Client group reference number, then two empty fields and the escaped project name
            // twice.
            s += order.Client.ClientGroup.RefNo.ToString() + ",";
            s += string.Empty + ",";
            s += string.Empty + ",";
            s += Escape(order.ProjectName) + ",";
            s += Escape(order.ProjectName) + ",";
            s += string.Empty + ",";
            s += string.Empty + ",";
            s += string.Empty + ",";
            s += string.Empty + ",";
            s += string.Empty + ",";
            s += string.Empty + ",";
            s += string.Empty + ",";
            s += string.Empty + ",";
            s += string.Empty + ",";
            s += string.Empty + ",";
            // Weight columns: S2_Weight followed by the literal W, then Net followed by the
            // literal I.
            s += orderLine.S2_Weight.ToString() + ",";
            s += "W" + ",";
            s += orderLine.Net.ToString() + ",";
            s += "I" + ",";
            s += string.Empty + ",";
            s += string.Empty + ",";
            s += Escape(order.Notes) + ",";
            s += "N" + ",";
            s += string.Empty + ",";
            // Product account number, the escaped product name, and the unit price with two
            // decimals.
            s += orderLine.Product.AccountNo + ",";
            s += Escape(orderLine.ProductName) + ",";
            s += orderLine.Product.UnitPrice.ToString("0.00") + ",";
            // Unit id 12 marks per-ton products. The same test picks the unit text here, the
            // quantity below and the extended amount at the end of the row.
            if (orderLine.Product.Unit.ID == 12)
            {
                s += "PER TON" + ",";
            }
            else
            {
                s += "EACH" + ",";
            }
            if (orderLine.Product.Unit.ID == 12)
            {
                // The per-ton quantity is the absolute weight difference divided by 2000, so S1
                // 30000 and S2 10000 give 20000 / 2000 = 10.00. Other units write M3stk
                // unformatted.
                s += Math.Abs((orderLine.S1_Weight - orderLine.S2_Weight) / 2000).ToString("0.00") + ",";
            }
            else
            {
                s += orderLine.M3stk.ToString() + ",";
            }
            s += string.Empty + ","; // skip m3 column
            // Three zero fields, an N and three empty fields come before the extended amount.
            s += "0" + ",";
            s += "0" + ",";
            s += "0" + ",";
            s += "N" + ",";
            s += string.Empty + ",";
            s += string.Empty + ",";
            s += string.Empty + ",";
            // For per-ton lines the extended amount is unit price times net weight in tons;
            // otherwise it is unit price times net weight.
            if (orderLine.Product.Unit.ID == 12)
                s += (orderLine.Product.UnitPrice * orderLine.Net / 2000).ToString("0.00") + ",";
            else
                s += (orderLine.Product.UnitPrice * orderLine.Net).ToString("0.00") + ",";
            // The row ends with an empty last field after the amount's trailing comma.
            s += string.Empty;
            m_ExportWriterTransactions.WriteLine(s);
        }

        /// <summary>
        /// Exports the items.
        /// </summary>
        /// <param name="tickets">The tickets.</param>
        private void ExportItems(GenericCollection tickets)
        {
            foreach (Order order in tickets)
            {
                foreach (OrderLine orderLine in order.Lines)
                    if (!m_Products.ContainsKey(orderLine.Product.ID))
                        m_Products.Add(orderLine.Product.ID, orderLine.Product);
            }

            m_ExportWriterItems = new StreamWriter(WorkingPath + @"\" + "ITEMS_" + DateTime.Now.ToString("MM_dd_yyyy_hhmmss") + ".csv", false, Encoding.GetEncoding(1252));
            string priceColumn = string.Empty;
            if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Transport)
                priceColumn = @"LastUnitCost";
            else
                priceColumn = @"SalesPrice";
            string s = @"ItemID, ItemDescription, " + priceColumn + ", GL Sales Account, GL Inventory Account, GL Cost of Sales, Stocking U/M, Item Note";
            m_ExportWriterItems.WriteLine(s);
            foreach (Product product in m_Products.Values)
            {
                string p = product.Name + ",";
                p += product.Name + ",";
                p += product.UnitPrice.ToString() + ",";
                p += m_GLAccount + ",";
                p += m_GLInventoryAccount + ",";
                p += m_GLCostOfSalesAcct + ",";
                p += "Ton" + " ,";
                p += product.Remarks + ",";
                m_ExportWriterItems.WriteLine(p);
            }
        }

        private void AssignDateDue(Order ticket)
        {
            m_DateDue = ticket.S2_Datetime.AddDays(ticket.Client.TermsOfPayment).ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// Gets the client contact first name.
        /// </summary>
        /// <param name="contacts">The contacts.</param>
        /// <returns></returns>
        private string GetClientContactFirstName(GenericCollection contacts)
        {
            if (contacts.Count != 0)
            {
                ClientContact contact = (ClientContact)contacts[0];
                string[] name = contact.Name.Split(' ');
                if (name.Length == 0)
                {
                    m_ContactMiddleName = string.Empty;
                    return string.Empty;
                }
                else if (name.Length == 1)
                {
                    m_ContactMiddleName = string.Empty;
                    return Regex.Replace(contact.Name, @"\s+", "");
                }
                else
                {
                    m_ContactMiddleName = name[1];
                    return name[0];
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the client contact last name.
        /// </summary>
        /// <param name="contacts">The contacts.</param>
        /// <returns></returns>
        private string GetClientContactLastName(GenericCollection contacts)
        {
            if (contacts.Count != 0)
            {
                ClientContact contact = (ClientContact)contacts[0];
                return contact.SurName;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Escapes the specified s.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <returns></returns>
        private string Escape(string s)
        {
            // Quotes are doubled first, so any value that held a quote is also wrapped afterwards.
            // For example, Say "hi", ok becomes "Say ""hi"", ok".
            if (s.Contains(QUOTE))
                s = s.Replace(QUOTE, ESCAPED_QUOTE);
            if (s.IndexOfAny(CHARACTERS_THAT_MUST_BE_QUOTED) > -1)
                s = QUOTE + s + QUOTE;
            return s;
        }

        /// <summary>
        /// Gets the sage information.
        /// </summary>
        private void GetSageInfo()
        {
        }

        /// <summary>
        /// Gets the cash account.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <returns></returns>
        private string GetCashAccount(string s)
        {
            string[] arr = s.Split(' ');
            if (arr.Length != 0)
                s = arr[0];
            return s;
        }

        /// <summary>
        /// Gets the inventory account.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <returns></returns>
        private string GetInventoryAccount(string s)
        {
            string[] arr = s.Split(' ');
            if (arr.Length != 0)
                s = arr[1];
            return s;
        }

        /// <summary>
        /// Gets the time.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <returns></returns>
        private string GetTime(string s)
        {
            string[] arr = s.Split(' ');
            if (arr.Length != 0)
                s = arr[1];
            return s;
        }

        /// <summary>
        /// Gets the zip.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <returns></returns>
        private string GetZip(string s)
        {
            string[] arr = s.Split(' ');
            if (arr.Length != 0)
                s = arr[0];
            return s;
        }

        /// <summary>
        /// Gets the unit.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <returns></returns>
        private string GetUnit(string s)
        {
            string[] arr = s.Split(' ');
            if (arr.Length != 0)
                s = arr[0];
            return s;
        }

        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // ExportType is SageSoftware and FileName is the fixed 00.Dat. SCOPE_IDENTITY returns
            // the new row id in the same batch, and the dates are written in invariant ISO form.
            string res = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','SageSoftware') SELECT SCOPE_IDENTITY()");
            // Every order in the collection gets the new id, including those skipped because
            // Custom2 is "True". WriteCollection then saves the ids inside the open transaction.
            foreach (Order order in colOrders)
                order.ExportedID = Convert.ToInt32(res);
            colOrders.WriteCollection();
        }
        #endregion
    }
}
