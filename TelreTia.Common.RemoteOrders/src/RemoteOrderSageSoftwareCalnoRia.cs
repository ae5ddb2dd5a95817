/*
 * Writes selected orders to CSV files on disk for an accounting import and records each new export
 * batch in the database. The files are a vendor list, payment rows and purchase rows, with one
 * transaction row per order line. ExportTransactionsWithIDs is the entry point. It loads orders,
 * reads the cash and AP accounts from department settings, writes vendors, then payments, then
 * purchases, and for a new export inserts an ExportedData row and stamps the orders. Writers and
 * account values are instance fields shared by these steps, so each Export method opens a writer
 * that the entry point later flushes and closes. UndoExportTransactions reverses the database side
 * of a batch.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.Text.RegularExpressions;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderSageSoftwareCalnoRia : RemoteOrder
    {
        #region Private class members
        
        /// <summary>
        /// Used only by Escape: a field containing a comma, double quote or line feed is wrapped in
        /// quotes, and embedded quotes are doubled.
        /// </summary>
        private string QUOTE = "\"";
        private string ESCAPED_QUOTE = "\"\"";
        private char[] CHARACTERS_THAT_MUST_BE_QUOTED = {',', '"', '\n'};
        
        /// <summary>
        /// Each writer is created by its Export method and stays open until
        /// ExportTransactionsWithIDs flushes and closes it, or its catch block closes it.
        /// </summary>
        private TextWriter m_ExportWriterPayments = null;
        private TextWriter m_ExportWriterPurchases = null;
        private TextWriter m_ExportWriterClients = null;
        private TextWriter m_ExportWriterItems = null;
        /// <summary>
        /// Keyed by entity ID so vendors and items are written once each; entries stay for the life
        /// of the instance.
        /// </summary>
        private Dictionary<int, Client> m_Clients = new Dictionary<int, Client>();
        private Dictionary<int, Product> m_Products = new Dictionary<int, Product>();
        private Dictionary<int, Project> m_Projects = new Dictionary<int, Project>();
        
        /// <summary>
        /// Set from the current order's line count before its rows are written, so every row of
        /// that order carries the same value.
        /// </summary>
        private int m_NbrOfDistributions = 1;
        private string m_SalesTaxAgencyID = string.Empty;
        private string m_TaxDescription = string.Empty;
        private string m_TaxGLAccount = string.Empty;
        private string m_GLAccount = string.Empty;
        private string m_GLCostOfSalesAcct = string.Empty;
        private string m_GLInventoryAccount = string.Empty;
        private string m_ContactMiddleName = string.Empty;
        private string m_CashAccount = string.Empty;
        private string m_APAccount = string.Empty;
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;
        private int m_UserId = 0;
        /// <summary>
        /// Holds the name of the payments or purchases file created most recently;
        /// RegisterExportTransactions stores whatever it holds at that point.
        /// </summary>
        private string m_FileName = "";
        private int m_departmentID = 0;

        #endregion

        #region Constructor & Destructor

        public RemoteOrderSageSoftwareCalnoRia(Department department, bool importLocally) : base(department, importLocally) {}

        #endregion
        #region Receive methods

        /// <summary>
        /// The receiving side does nothing here: these overrides are empty, ProcessInput returns
        /// null, and Dispose releases none of the export writers.
        /// </summary>
        public override void ReadRemoteOrders()
        {
        }

        protected override void BuildFields()
        {
        }

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }

        protected override void ProcessOutput()
        {
        }

        public override void Dispose()
        {
        }

        #endregion

        /// <summary>
        /// Returns the number of order-line rows written to the payments and purchases files;
        /// vendor rows are not counted.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                GenericCollection colOrders = new GenericCollection("Orders");
                // A positive exportedID re-reads an already exported batch, skipping deleted
                // orders; otherwise orders come from the ID list after SanitizeIdList keeps only
                // integers.
                colOrders.Criteria = exportedID > 0 ?  "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIdList(OrderIDs) + ")";
                colOrders.ReadCollection();

                // Returning here means no file is created and no transaction is opened.
                if (colOrders.Count == 0)
                    return 0;

                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;

                int exported = 0;

                // The transaction covers only the order and ExportedData updates; the CSV files
                // are written to disk as the steps run and stay there after a rollback.
                Engine.BeginTransaction();

                // Must run before payments and purchases, whose rows read the cash and AP account
                // fields it sets.
                GetSageInfo(department);
                ExportClients(colOrders);
                exported += ExportPayments(colOrders);
                exported += ExportPurchases(colOrders);

                // Only a new export gets an ExportedData row and stamped orders; re-exporting a
                // batch rewrites the files and leaves the database unchanged.
                if (exportedID == 0)
                    RegisterExportTransactions(colOrders);

                // Writers are flushed and closed only after every step succeeded, and before the
                // commit.
                m_ExportWriterPayments.Flush();
                m_ExportWriterPurchases.Flush();
                m_ExportWriterClients.Flush();

                m_ExportWriterPayments.Close();
                m_ExportWriterPurchases.Close();
                m_ExportWriterClients.Close();

                Engine.CommitTransaction();

                return exported;
            }
            catch (Exception e)
            {
                // Undoes the order stamping and closes whichever writers were already opened, then
                // rethrows.
                Engine.RollbackTransaction();
                m_ExportWriterPayments?.Close();
                m_ExportWriterPurchases?.Close();
                m_ExportWriterClients?.Close();
                throw e;
            }
        }

        /// <summary>
        /// The ExportedData row gets a server timestamp in UndoneAt and its orders lose their
        /// ExportedID, both in one transaction; the exported files are not touched.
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
            catch (Exception e)
            {
                Engine.RollbackTransaction();
                throw e;
            }
        }

        /// <summary>
        /// Example: two qualifying orders with 3 and 2 lines give 5 rows, the first three carrying
        /// NumberOfDistributions 3 and the last two carrying 2.
        /// </summary>
        private int ExportPayments(GenericCollection colOrders)
        {
            int exported = 0;

            m_FileName = "PAYMENTS_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".csv";
            // Opened in overwrite mode with code page 1252; the name has second resolution.
            m_ExportWriterPayments = new StreamWriter(WorkingPath + "\\" + m_FileName, false, System.Text.Encoding.GetEncoding(1252));

            string H = "VendorID, " + "VendorName, " + "CheckName, " + "CheckAddress-LineOne, " + "CheckCity, CheckState, CheckZipcode, CheckCountry, "
                + "CheckNumber, Date, Memo, " + "CashAccount, CashAmount, NumberOfDistributions, " + "Quantity, " + "Item ID, " + "Description, "
                + "G/L Account, " + "UnitPrice, " + "Weight, " + "Amount, " + "TransactionNumber";
            m_ExportWriterPayments.WriteLine(H);

            foreach (Order order in colOrders)
            {
                // Group 1 goes here and group 2 to the purchases file; orders in other groups
                // reach neither file but are still stamped on a new export.
                if (order.Supplier.ClientGroup.ID == 1)
                {
                    m_NbrOfDistributions = 0;
                    foreach (OrderLine payrecln in order.Lines)
                        m_NbrOfDistributions++;

                    foreach (OrderLine payrecln in order.Lines)
                    {
                        WriteTransactionPayments(order, payrecln);
                        exported += 1;
                    }
                }
            }

            return exported;
        }

        /// <summary>
        /// Same pattern as ExportPayments for client group 2; because it runs last, its file name
        /// is the one RegisterExportTransactions records.
        /// </summary>
        private int ExportPurchases(GenericCollection colOrders)
        {
            int exported = 0;

            m_FileName = "PURCHASES_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".csv";
            m_ExportWriterPurchases = new StreamWriter(WorkingPath + "\\" + m_FileName, false, System.Text.Encoding.GetEncoding(1252));

            string H = "VendorID, " + "VendorName, " + "Invoice#, ApplyToInvoice#, Date, DateDue, " + "AccountsPayableAccount, AccountsPayableAmount, NumberOfDistributions, " + "Quantity, " + "Item ID, " + "Description, " + "G/L Account, " +
                "UnitPrice, " + "Weight, " + "Amount, " + "TransactionNumber, " + "DisplayedTerms";
            m_ExportWriterPurchases.WriteLine(H);

            foreach (Order order in colOrders)
            {
                if (order.Supplier.ClientGroup.ID == 2)
                {
                    m_NbrOfDistributions = 0;
                    foreach (OrderLine payrecln in order.Lines)
                        m_NbrOfDistributions++;

                    foreach (OrderLine payrecln in order.Lines)
                    {
                        WriteTransactionPurchases(order, payrecln);
                        exported += 1;
                    }
                }
            }

            return exported;
        }

        /// <summary>
        /// Order-level fields repeat on every line's row, followed by that line's product, quantity
        /// and amount.
        /// </summary>
        private void WriteTransactionPayments(Order order, OrderLine orderLine)
        {
            string s = order.Supplier.RefNo.ToString() + ",";
            s += Escape(order.Supplier.Name) + ",";
            s += Escape(order.CheckMadeTo) + ",";
            s += Escape(order.SupplierAddress1) + ",";
            // Only the name, check name, address, notes and product name pass through Escape; a
            // comma in any other field shifts the columns after it.
            s += order.Supplier.PostOffice + ",";
            s += order.Supplier.State + ",";
            s += order.PostCode.Code + ",";
            // The country column is always empty.
            s += "" + ",";
            s += order.Custom1 + ",";
            s += order.RecordCreated.ToString("MM/dd/yyyy") + ",";
            s += Escape(order.Notes) + ",";
            s += m_CashAccount + ",";
            s += order.AmountPaidCheck.ToString("0.00") + ",";
            s += m_NbrOfDistributions.ToString() + ",";
            // Quantity is M3stk when non-zero, otherwise Net; Net is written again below. Example:
            // M3stk 0 and Net 12.5 writes 12.5 in both places.
            s += (orderLine.M3stk != 0 ? orderLine.M3stk.ToString() : orderLine.Net.ToString()) + ",";
            s += orderLine.Product.AccountNo + ",";
            s += Escape(orderLine.ProductName) + ",";
            s += orderLine.Product.QBAssetAccount + ",";
            s += orderLine.Product.UnitPrice.ToString() + ",";
            s += orderLine.Net.ToString() + ",";
            s += orderLine.BaseAmount.ToString("0.00") + ",";
            s += order.DepRunningNo.ToString() + ",";
            // Every payment row ends with the literal Check.
            s += "Check";
            m_ExportWriterPayments.WriteLine(s);
        }

        private void WriteTransactionPurchases(Order order, OrderLine orderLine)
        {
            string s = order.Supplier.RefNo.ToString() + ",";
            s += Escape(order.Supplier.Name) + ",";
            // DepRunningNo serves as the invoice number here and is repeated near the end of the
            // row.
            s += order.DepRunningNo.ToString() + ",";
            s += order.RecordCreated.ToString("MM/dd/yyyy") + ",";
            // The due date is always 30 calendar days after creation.
            s += order.RecordCreated.AddDays(30).ToString("MM/dd/yyyy") + ",";
            s += m_APAccount + ",";
            s += m_NbrOfDistributions.ToString() + ",";
            s += (orderLine.M3stk != 0 ? orderLine.M3stk.ToString() : orderLine.Net.ToString()) + ",";
            s += orderLine.Product.AccountNo + ",";
            s += Escape(orderLine.ProductName) + ",";
            s += orderLine.Product.QBAssetAccount + ",";
            // Purchases take the line's ProdUnitPrice, where payments take the product's
            // UnitPrice.
            s += orderLine.ProdUnitPrice.ToString() + ",";
            s += orderLine.Net.ToString() + ",";
            s += orderLine.BaseAmount.ToString("0.00") + ",";
            s += order.DepRunningNo.ToString() + ",";
            // The row therefore ends with a trailing comma and an empty last field.
            s += string.Empty;
            m_ExportWriterPurchases.WriteLine(s);
        }

        private void ExportClients(GenericCollection tickets)
        {
            // Keeps the first Client object seen for each supplier ID.
            foreach (Order order in tickets)
                if (!m_Clients.ContainsKey(order.Supplier.ID))
                    m_Clients.Add(order.Supplier.ID, order.Supplier);

            // This name uses hhmmss, a 12-hour clock, unlike the HHmmss of the payment and
            // purchase files.
            m_ExportWriterClients = new StreamWriter(WorkingPath + "\\VENDOR_" + DateTime.Now.ToString("MM_dd_yyyy_hhmmss") + ".csv", false, System.Text.Encoding.GetEncoding(1252));

            string s = "VendorID, VendorName, Contact, Address-LineOne, Address-LineTwo, City, State, Zip, VendorType, Telephone1, Telephone2, Fax1, Email, "
                + "Website, ExpenseAccount";
            m_ExportWriterClients.WriteLine(s);

            foreach (Client cl in m_Clients.Values)
            {
                s = cl.RefNo.ToString() + ",";
                s += Escape(cl.Name) + ",";
                // The contact column repeats the vendor name.
                s += Escape(cl.Name) + ",";
                s += Escape(cl.Address1) + ",";
                s += Escape(cl.Address2) + ",";
                s += cl.PostOffice + ",";
                s += cl.State + ",";
                // Example: a post code whose text is "12345 North" gives "12345".
                s += GetZip(cl.PostCode.ToString()) + ",";
                s += cl.ClientGroup.Name + ",";
                s += cl.Tel1 + ",";
                s += cl.Tel2 + ",";
                s += cl.Fax1 + ",";
                s += cl.Email + ",";
                s += cl.Web + ",";
                s += cl.AccountNo.ToString();
                m_ExportWriterClients.WriteLine(s);
            }
        }

        private void ExportItems(GenericCollection tickets)
        {
            // Collects each distinct product across all order lines, keeping the first seen per
            // ID.
            foreach (Order t in tickets)
                foreach (OrderLine tln in t.Lines)
                    if (!m_Products.ContainsKey(tln.Product.ID))
                        m_Products.Add(tln.Product.ID, tln.Product);

            m_ExportWriterItems = new StreamWriter(WorkingPath + "\\ITEMS_" + DateTime.Now.ToString("MM_dd_yyyy_hhmmss") + ".csv", false, System.Text.Encoding.GetEncoding(1252));

            string comment = string.Empty;
            // Only the header label changes with the business type; the value written is UnitPrice
            // either way.
            if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.ProductSales)
                comment = "LastUnitCost";
            else
                comment = "SalesPrice";

            string s = "ItemID, ItemDescription, " + comment + ", GL Sales Account, GL Inventory Account, GL Cost of Sales, Stocking U/M, Item Note";
            m_ExportWriterItems.WriteLine(s);

            foreach (Product p in m_Products.Values)
            {
                s = Escape(p.Name) + ",";
                s += Escape(p.Name) + ",";
                s += p.UnitPrice.ToString() + ",";
                s += m_GLAccount + ",";
                s += m_GLInventoryAccount + ",";
                s += m_GLCostOfSalesAcct + ",";
                // Every item gets the fixed unit text "Ton " with its trailing space, and each row
                // ends with a trailing comma.
                s += "Ton ,";
                s += p.Remarks + ",";
                m_ExportWriterItems.WriteLine(s);
            }
        }

        private void AssignDateDue(Order ticket)
        {
        }

        /// <summary>
        /// Returns the first word of the first contact's Name and stores the second word in
        /// m_ContactMiddleName; with no contacts it returns empty and leaves that field unchanged.
        /// </summary>
        private string GetClientContactFirstName(GenericCollection contacts)
        {
            if (contacts.Count != 0)
            {
                ClientContact contact = (ClientContact)contacts[0];
                string[] s = contact.Name.Split(' ');
                if (s.Length == 0)
                {
                    m_ContactMiddleName = string.Empty;
                    return string.Empty;
                }
                else if (s.Length == 1)
                {
                    m_ContactMiddleName = string.Empty;
                    // A single word has any whitespace, such as tabs or line breaks, removed.
                    return Regex.Replace(contact.Name, @"\s+", "");
                }
                else
                {
                    // Example: "First Middle Last" returns "First" and sets the middle name to
                    // "Middle"; later words are dropped.
                    m_ContactMiddleName = s[1];
                    return s[0];
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Only the first contact is used; an empty collection gives an empty string.
        /// </summary>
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
        /// Quotes are doubled before the check, so any value with a quote ends up wrapped: a"b
        /// becomes a""b, then "a""b". A null argument throws on Contains, so callers must pass
        /// text.
        /// </summary>
        private string Escape(string s)
        {
            if (s.Contains(QUOTE))
                s = s.Replace(QUOTE, ESCAPED_QUOTE);
            if (s.IndexOfAny(CHARACTERS_THAT_MUST_BE_QUOTED) > -1)
                s = QUOTE + s + QUOTE;
            return s;
        }

        /// <summary>
        /// Example: "1, '02', x" gives "1,2": entries lose spaces and single quotes, non-integers
        /// are dropped, and the rest are re-printed from their parsed value. Null or empty input is
        /// returned unchanged.
        /// </summary>
        private string SanitizeIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
                return ids;

            int id;
            return string.Join(",", ids.Split(',')
                .Select(x => x.Trim().Trim('\''))
                .Where(x => int.TryParse(x, out id))
                .Select(x => int.Parse(x).ToString()));
        }

        private void GetSageInfo(Department dept)
        {
            // Empty string is the default for both settings.
            AppSetting cashAcc = DBAccess.GetAppSetting("CashAccount", string.Empty, null, dept, null);
            AppSetting APAcc = DBAccess.GetAppSetting("APAccount", string.Empty, null, dept, null);

            m_CashAccount = cashAcc.Value.ToString();
            m_APAccount = APAcc.Value.ToString();
        }

        /// <summary>
        /// Returns the text before the first space, or the whole string when there is none; GetZip
        /// and GetUnit do the same.
        /// </summary>
        private string GetCashAccount(string s)
        {
            string[] names = s.Split(' ');
            if (names.Length != 0)
                s = names[0];

            return s;
        }

        /// <summary>
        /// Returns the second space-separated word, so the input needs at least one space or
        /// names[1] is out of range; GetTime does the same.
        /// </summary>
        private string GetInventoryAccount(string s)
        {
            string[] names = s.Split(' ');
            if (names.Length != 0)
                s = names[1];

            return s;
        }

        private string GetTime(string s)
        {
            string[] names = s.Split(' ');
            if (names.Length != 0)
                s = names[1];

            return s;
        }

        private string GetZip(string s)
        {
            string[] names = s.Split(' ');
            if (names.Length != 0)
                s = names[0];

            return s;
        }

        private string GetUnit(string s)
        {
            string[] names = s.Split(' ');
            if (names.Length != 0)
                s = names[0];

            return s;
        }

        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // The INSERT and SELECT SCOPE_IDENTITY() run as one batch so the returned ID is the
            // row just inserted. Dates are written in ISO form.
            string exportedDataID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) " +
                "VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','SageSoftware') " +
                "SELECT SCOPE_IDENTITY()");

            // WriteCollection saves the new ID on every order inside the caller's transaction, so
            // a failure before the commit rolls the stamping back.
            foreach (Order o in colOrders)
                o.ExportedID = Convert.ToInt32(exportedDataID);

            colOrders.WriteCollection();
        }
    }
}
