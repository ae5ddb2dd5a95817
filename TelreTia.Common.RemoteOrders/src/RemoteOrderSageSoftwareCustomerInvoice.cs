/*
 * Exports a batch of orders as three comma-separated files for an accounting import: a customers
 * file, an items file and a sales file that holds one invoice per client.
 * ExportTransactionsWithIDs loads the orders, reads account codes and the weight unit, and may ask
 * for a first invoice number. It then calls ExportClients, ExportItems and ExportTransactions in
 * that order, because the sales pass walks the client dictionary that the customers pass fills.
 * Each invoice is one tax row followed by one sales row per order line, and the header and row
 * layouts switch on the current department or company name. The orders are then stamped with a new
 * ExportedData ID inside a database transaction, and UndoExportTransactions reverses that stamp.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Text;

using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using ProductCategories = TelreTia.Common.BusinessObjects.ProductCategory;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Implements only the export side of RemoteOrder. All per-export settings and collected data
    /// live in instance fields, so one instance runs one export at a time.
    /// </summary>
    public class RemoteOrderSageSoftwareCustomerInvoice : RemoteOrder
    {

        // Member variables
        private int m_NbrOfDistributions = 1;
        /// <summary>
        /// Distinct clients of the batch keyed by Client.ID, keeping the first Client object seen
        /// for each ID. ExportClients fills it and ExportTransactions writes one invoice per entry.
        /// </summary>
        private Dictionary<int, Client> m_Clients = new Dictionary<int, Client>();
        /// <summary>
        /// Distinct products keyed by Product.ID, filled by ExportItems for the items file.
        /// </summary>
        private Dictionary<int, Product> m_Products = new Dictionary<int, Product>();
        /// <summary>
        /// Projects of the batch keyed by Project.ID, filled during ExportTransactions.
        /// </summary>
        private Dictionary<int, Project> m_Projects = new Dictionary<int, Project>();
        /// <summary>
        /// Account and tax codes set by GetSageInfo before any row is written. Fields a GetSageInfo
        /// branch does not set keep their current value, which starts as an empty string.
        /// </summary>
        private string m_SalesTaxID = string.Empty;
        private string m_SalesTaxAgencyID = string.Empty;
        private string m_TaxDescription = string.Empty;
        private string m_TaxGLAccount = string.Empty;
        private string m_GLAccount = string.Empty;
        private string m_GLCostOfSalesAcct = string.Empty;
        private string m_GLInventoryAccount = string.Empty;
        /// <summary>
        /// Ship-to values copied from the first order with lines of the current client.
        /// WriteTransactionTax reads them for that invoice's tax row.
        /// </summary>
        private string m_ShipToName;
        private string m_ShipToAddressLineOne;
        private string m_ShipToCity;
        private string m_ShipToState;
        private string m_ShipToZip;
        private string m_CustomerPO;
        /// <summary>
        /// Set as a side effect of GetClientContactFirstName.
        /// </summary>
        private string m_ContactMiddleName = string.Empty;
        /// <summary>
        /// First invoice number typed into FirstInvoiceNumberForm when auto-numbering is on.
        /// </summary>
        private int m_startingInvoiceNbr = 0;
        /// <summary>
        /// Next auto-assigned invoice number. It is copied from the start value on the first
        /// invoice and raised by one after each client, so after the sales pass it is one past the
        /// last number used.
        /// </summary>
        private int m_lastInvoiceNbr = 0;
        /// <summary>
        /// Keeps the start value from seeding m_lastInvoiceNbr more than once per instance.
        /// </summary>
        private int m_Counter = 0;
        /// <summary>
        /// Weight unit from GetDBUnit: "Tons", "Pounds" or empty. Only "Pounds" makes GetQuantity
        /// and GetUnitPrice convert.
        /// </summary>
        private string m_dbUnit = string.Empty;
        /// <summary>
        /// Export range from the caller. m_ToDate is the sales-row date and the due-date base, and
        /// both dates are stored in ExportedData.
        /// </summary>
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;
        private int m_UserId = 0;
        /// <summary>
        /// Sales file name, set by ExportTransactions and stored by RegisterExportTransactions.
        /// </summary>
        private string m_FileName = "";
        private int m_departmentID = 0;

        /// <summary>
        /// Writers for the sales, customers and items files. Each one stays null until its export
        /// method creates it, and ExportTransactionsWithIDs closes them.
        /// </summary>
        private System.IO.TextWriter m_ExportWriterTransactions = null;
        private System.IO.TextWriter m_ExportWriterClients = null;
        private System.IO.TextWriter m_ExportWriterItems = null;

        /// <summary>
        /// True when the UseDocumentLevelRounding setting is "1". It selects which VAT total each
        /// line adds to the tax row.
        /// </summary>
        private bool DocumentLevelRounding;
        /// <summary>
        /// Ticket running numbers of the current client as one CSV field, opened and closed with a
        /// quote character, for example "501, 502" including its quotes. It is rebuilt for each
        /// client.
        /// </summary>
        private string ticketNumbersAsString = "\"";

        /// <summary>
        /// CSV quoting used by Escape. A quote inside a value is doubled, and a value containing a
        /// comma, quote or line feed is wrapped in quotes.
        /// </summary>
        private string QUOTE = "\"";
        private string ESCAPED_QUOTE = "\"\"";
        private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '\"', '\n' };


        #region Constructors

        /// <summary>
        /// Passes the department and import flag to RemoteOrder. No export state is set until
        /// ExportTransactionsWithIDs runs.
        /// </summary>
        public RemoteOrderSageSoftwareCustomerInvoice(Department department, bool importLocally) :
            base(department, importLocally)
        {
        }
        #endregion

        #region Overrides

        /// <summary>
        /// This class performs no import: the base-class import hooks below do nothing, and
        /// ProcessInput returns null.
        /// </summary>
        public override void ReadRemoteOrders()
        {
        }
        protected override void BuildFields()
        {
        }
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber,
            string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }
        protected override void ProcessOutput()
        {
        }
        /// <summary>
        /// Releases nothing. The three writers are closed by ExportTransactionsWithIDs on both
        /// success and failure.
        /// </summary>
        public override void Dispose()
        {
        }
        /// <summary>
        /// Runs one export and returns the number of orders written to the sales file, or 0 when no
        /// order matches or the invoice-number dialog is not continued. A positive exportedID
        /// re-exports the orders already stamped with that ID and leaves ExportedData alone.
        /// Otherwise OrderIDs selects the orders, and a new ExportedData row is registered only
        /// when exportedID is 0. Any exception rolls back the transaction, closes the open writers
        /// and is rethrown.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                GenericCollection tickets = new GenericCollection("Orders");
                // The criteria text is built by concatenation, and the ID list passes through
                // SanitizeIDList so only numeric IDs reach it.
                tickets.Criteria = (exportedID > 0)
                            ? "RecordDeleted = '0' AND ExportedID = " + exportedID
                            : "Id in (" + SanitizeIDList(OrderIDs) + ")";

                tickets.ReadCollection();

                // For the two sites matched by name, orders paid by cash, card or check get fixed
                // client values per payment kind and lose their project name. The flags are tested
                // in that order, so cash wins when several are set. Later steps group rows by
                // Client.ID, and GetCustomerID and GetCustomerName turn the same flags into fixed
                // codes and names.
                if (BOLibrary.CurrentDepartment.ToString() == "A - A Recycle & Sand, Inc." ||
                    BOLibrary.CurrentCompany.ToString() == "AA Recycle II, LLC")
                {
                    foreach (Order o in tickets)
                    {
                        if (o.Payment == true)
                        {
                            o.Client.RefNo = 999;
                            o.Client.ID = 100000;
                            o.ProjectName = "";

                        }
                        else if (o.PaymentCard == true)
                        {
                            o.Client.RefNo = 999;
                            o.Client.ID = 100001;
                            o.ProjectName = "";
                        }
                        else if (o.PaymentCheck == true)
                        {
                            o.Client.RefNo = 999;
                            o.Client.ID = 100002;
                            o.ProjectName = "";
                        }
                    }
                }

                // Returns before any setting is read, any file is created or any transaction is
                // begun.
                if (tickets.Count == 0)
                    return 0;

                // Assign member variables
                DocumentLevelRounding = DBAccess.GetAppSetting("UseDocumentLevelRounding", false, null, department, null).Value == "1";

                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;
                int nbrOfExportedTransactions = 0;

                // Get Sage Variable Information from DB
                GetSageInfo();

                // Read before ExportTransactions because GetQuantity and GetUnitPrice depend on
                // it.
                m_dbUnit = GetDBUnit();

                // Ask Invoice #
                if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", 
                    false, null, department, null).Value) == true)
                {
                    // The typed number seeds the first invoice. Not continuing ends the export
                    // before any file is created.
                    FirstInvoiceNumberForm form = new FirstInvoiceNumberForm();
                    DialogResult result = form.ShowDialog();
                    m_startingInvoiceNbr = form.FirstInvoiceNumber;

                    if (form.Continue == false)
                        return 0;
                }

                // Export client information
                ExportClients(tickets);

                // Export Sage Items
                ExportItems(tickets);

                // Export Transactions
                nbrOfExportedTransactions += ExportTransactions(tickets);

                if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", 
                    false, null, department, null).Value) == true)
                {
                    // Undoes the increment made after the last client, so the stored range names
                    // only numbers actually used. A start of 1000 with three clients that each
                    // have lines uses 1000 to 1002 and leaves 1003 here, which becomes 1002.
                    m_lastInvoiceNbr = m_lastInvoiceNbr - 1;

                    // Only a new export, with exportedID 0, is registered. A re-export keeps its
                    // existing ExportedID.
                    if (exportedID == 0)
                        RegisterExportTransactions(tickets, m_startingInvoiceNbr, m_lastInvoiceNbr);
                }
                else
                {
                    if (exportedID == 0)
                        RegisterExportTransactions(tickets);
                }

                // The files are flushed and closed before the commit, so the ExportedID stamps are
                // committed only after all three files are written.
                m_ExportWriterTransactions.Flush();
                m_ExportWriterClients.Flush();
                m_ExportWriterItems.Flush();
                m_ExportWriterTransactions.Close();
                m_ExportWriterClients.Close();
                m_ExportWriterItems.Close();
                Engine.CommitTransaction();

                return nbrOfExportedTransactions;
            }
            catch (Exception e)
            {
                // The null-conditional calls close only the writers created before the failure.
                Engine.RollbackTransaction();
                m_ExportWriterTransactions?.Close();
                m_ExportWriterClients?.Close();
                m_ExportWriterItems?.Close();
                throw e;
            }
        }
        /// <summary>
        /// Reverses a registered export. It sets UndoneAt to the server time on the ExportedData
        /// row and clears ExportedID on its orders, so they can be selected again. The written
        /// files are left as they are. Both updates run in one transaction, and a failure rolls
        /// both back.
        /// </summary>
        public override void UndoExportTransactions(int exportedID)
        {
            try
            {
                Engine.BeginTransaction();

                Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " +
                    exportedID.ToString());
                Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL WHERE ExportedID = " +
                    exportedID.ToString());

                Engine.CommitTransaction();
            }
            catch (Exception e)
            {
                Engine.RollbackTransaction();
                throw e;
            }
        }

        // Export Methods

        private static string SanitizeIDList(string ids)
        {
            // Splits on commas, trims spaces and single quotes from each part, and keeps only the
            // parts that parse as long. For example, "12, '15',abc" becomes "12,15". A null list
            // or one with no valid part gives an empty string.
            List<string> result = new List<string>();

            if (ids != null)
            {
                foreach (string part in ids.Split(','))
                {
                    long id;
                    if (long.TryParse(part.Trim(' ', '\''), out id))
                        result.Add(id.ToString());
                }
            }

            return string.Join(",", result.ToArray());
        }
        /// <summary>
        /// Writes the sales file with one invoice per client in m_Clients and returns the number of
        /// orders written. For each client it makes two passes over all orders. The first pass
        /// counts lines, sums tax and collects ticket numbers; the second writes one tax row before
        /// the client's first line and then a sales row for each line. It also begins the database
        /// transaction that ExportTransactionsWithIDs commits or rolls back.
        /// </summary>
        private int ExportTransactions(GenericCollection colOrders)
        {
            Engine.BeginTransaction();

            int nbrOfExportedTransactions = 0;

            // Uses a 24-hour timestamp in the name. m_FileName is later stored in ExportedData.
            m_FileName = "SALES_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".csv";

            // Writes code page 1252 (Windows Latin-1) text and overwrites any file of the same
            // name in WorkingPath.
            m_ExportWriterTransactions = new System.IO.StreamWriter(
                WorkingPath + "\\" + m_FileName, false, System.Text.Encoding.GetEncoding(1252));

            string columnNames = GetColumnNames();

            m_ExportWriterTransactions.WriteLine(columnNames);

            foreach (Client client in m_Clients.Values)
            {
                // Get Projects
                foreach (Order tk in colOrders)
                {
                    if (!m_Projects.ContainsKey(tk.Project.ID))
                        m_Projects.Add(tk.Project.ID, tk.Project);
                }

                // Per-client state: the tax total, the invoice number, a counter that lets only
                // the first line write the tax row, and a running line number.
                decimal nbrOfTaxableDistributions = 0;
                int invoiceNbr = 0;
                int visitedDistribution = 1;
                int invoiceLineNbr = 1;

                ticketNumbersAsString = "\"";

                // Find NbrOfDistributions
                foreach (Order tk in colOrders)
                {
                    if (tk.Client.ID == client.ID)
                    {
                        foreach (OrderLine line in tk.Lines)
                        {
                            m_NbrOfDistributions++;

                            // Each line adds its VAT total, document-rounded or line-rounded as
                            // DocumentLevelRounding selects.
                            nbrOfTaxableDistributions += DocumentLevelRounding ? line.DocumentRoundedTotalVAT() : line.LineRoundedTotalVAT();
                        }

                        // The first ticket follows the opening quote directly and later ones are
                        // preceded by ", ", so tickets 501 and 502 give a quoted "501, 502".
                        if (ticketNumbersAsString == "\"")
                        {
                            ticketNumbersAsString += tk.DepRunningNo.ToString();
                        }
                        else
                        {
                            ticketNumbersAsString += ", " + tk.DepRunningNo.ToString();
                        }
                    }

                    // The running tax total is rounded to cents after every order of the batch,
                    // midpoint away from zero, so 1.005 becomes 1.01.
                    nbrOfTaxableDistributions =
                        Math.Round(nbrOfTaxableDistributions, 2, MidpointRounding.AwayFromZero);
                }
                ticketNumbersAsString += "\"";

                // Transactions
                foreach (Order tk in colOrders)
                {
                    if (tk.Client.ID == client.ID)
                    {
                        foreach (OrderLine line in tk.Lines)
                        {
                            // Only the client's first line reaches this block, so each invoice
                            // gets one tax row, written before its sales rows.
                            if (visitedDistribution == 1)
                            {
                                if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", 
                                    false, null, BOLibrary.CurrentDepartment, null).Value) == true)
                                {
                                    // m_Counter stays above zero after the first invoice, so the
                                    // start value seeds m_lastInvoiceNbr only once. Later clients
                                    // take the value raised at the end of the previous client.
                                    if (m_Counter == 0)
                                    {
                                        m_lastInvoiceNbr = m_startingInvoiceNbr;
                                        m_Counter = m_Counter + 1;
                                    }

                                    invoiceNbr = this.m_lastInvoiceNbr;
                                }
                                else
                                {
                                    // Without auto-numbering, the invoice takes the running number
                                    // of the client's first order with lines, and every line of
                                    // that client reuses it.
                                    invoiceNbr = tk.DepRunningNo;
                                }

                                // Ship-to data of the first order is kept in fields for the tax
                                // row. Sales rows read each order's own project instead.
                                m_ShipToName = tk.ProjectName;
                                m_ShipToAddressLineOne = tk.Project.Address1;
                                m_ShipToCity = tk.Project.PostOffice;
                                m_ShipToState = tk.Project.State;
                                m_ShipToZip = GetZip(tk.Project.PostCode.ToString());
                                m_CustomerPO = tk.Project.Address2;

                                WriteTransactionTax(client, tk, tk.Project, invoiceNbr, nbrOfTaxableDistributions);
                                visitedDistribution++;
                            }

                            WriteTransactionSales(tk, line, invoiceNbr, invoiceLineNbr);
                            invoiceLineNbr++;
                        }

                        // Counts orders, not lines, for the return value.
                        nbrOfExportedTransactions++;
                    }
                }

                // Initialize counters
                m_NbrOfDistributions = 1;
                // Raised once per client even when auto-numbering is off, where this value feeds
                // no row.
                m_lastInvoiceNbr++;
            }

            return nbrOfExportedTransactions;
        }
        /// <summary>
        /// The header must match the column order of the rows for the active site. The Belnevio
        /// layout and the default layout have the same header. The Zenbelio layout has an extra
        /// apply-to column and no sales tax ID column.
        /// </summary>
        private string GetColumnNames()
        {
            if (BOLibrary.CurrentCompany.ToString() == "Belnevio")
            {
                return "Customer ID," +
                       "Customer Name," +
                       "Invoice/CM #," +
                       "Date," +
                       "Ship to Name," +
                       "Ship to Address-Line One," +
                       "Ship to City," +
                       "Ship to State," +
                       "Ship to Zipcode," +
                       "Customer PO," +
                       "Date Due," +
                       "Accounts Receivable Account," +
                       "Sales Tax ID," +
                       "Invoice Note," +
                       "Number of Distributions," +
                       "Quantity," +
                       "Item ID," +
                       "Description," +
                       "G/L Account," +
                       "Unit Price," +
                       "Tax Type," +
                       "Amount," +
                       "Sales Tax Agency ID";

            }
            else
                if (BOLibrary.CurrentDepartment.ToString() == "Zenbelio Excavating")
            {
                // Separators here are ", ", so every name after the first starts with a space.
                // There are 23 names, matching the 23 fields in the rows of this layout.
                return "CustomerID, " +
                       "CustomerName, " +
                       "Invoice / CMDistribution, " +
                       "ApplyToInvoiceNbrDistribution, " +
                       "Date, " +
                       "ShipToName, " +
                       "ShipToAddressOne, " +
                       "ShipToCity, " +
                       "ShipToState, " +
                       "ShipToZip, " +
                       "PO, " +
                       "Date Due, " +
                       "AccountsReceivableAcct, " +
                       "InvoiceNote, " +
                       "NumberOfDistributions, " +
                       "Quantity, " +
                       "ItemID, " +
                       "Description, " +
                       "G/ L Account, " +
                       "UnitPrice, " +
                       "TaxType, " +
                       "Amount, " +
                       "SalesTaxAgencyID";
            }
            else
            {
                // The same 23 names as the company layout above.
                return "Customer ID," +
                       "Customer Name," +
                       "Invoice/CM #," +
                       "Date," +
                       "Ship to Name," +
                       "Ship to Address-Line One," +
                       "Ship to City," +
                       "Ship to State," +
                       "Ship to Zipcode," +
                       "Customer PO," +
                       "Date Due," +
                       "Accounts Receivable Account," +
                       "Sales Tax ID," +
                       "Invoice Note," +
                       "Number of Distributions," +
                       "Quantity," +
                       "Item ID," +
                       "Description," +
                       "G/L Account," +
                       "Unit Price," +
                       "Tax Type," +
                       "Amount," +
                       "Sales Tax Agency ID";
            }
        }
        /// <summary>
        /// Builds one sales row of 23 comma-separated fields for an order line, in the column order
        /// of GetColumnNames, and writes it. Here the department name is checked before the company
        /// name.
        /// </summary>
        private void WriteTransactionSales(Order order, OrderLine orderLine, int invoiceNbr, int invoiceLineNbr)
        {
            string transaction = GetCustomerID(order.Client, order) + ",";

            if (BOLibrary.CurrentDepartment.ToString() == "Zenbelio Excavating")
            {
                transaction += Escape(order.Client.Name).TrimEnd() + ",";
                transaction += invoiceNbr.ToString() + ",";
                // Empty apply-to field, the extra column of this layout.
                transaction += string.Empty + ",";

                transaction += m_ToDate.ToString("MM/dd/yyyy") + ",";
                transaction += Escape(order.ProjectName) + ",";
                transaction += Escape(order.Project.Address1) + ",";
                transaction += order.Project.PostOffice + ",";
                transaction += order.Project.State + ",";
                transaction += GetZip(order.Project.PostCode.ToString()) + ",";
                transaction += Escape(order.Project.Address2) + ",";
                // Date due is always 30 days after m_ToDate; see GetDueDate.
                transaction += GetDueDate(order, order.Client) + ",";
                transaction += m_GLAccount + ",";

                transaction += Escape(order.Project.OrderTxt) + ",";

                // The same distribution count is written on every row of the invoice.
                transaction += m_NbrOfDistributions.ToString() + ",";

                transaction += GetQuantity(orderLine) + ",";
                transaction += GetProductName(orderLine.Product) + ",";
                transaction += GetDescription(order, orderLine) + ",";
                transaction += GetGLSalesAccount(orderLine) + ",";
                transaction += GetUnitPrice(orderLine) + ",";
                transaction += GetTaxType(orderLine) + ",";
                // Amounts are written with the sign reversed and two decimals, so a base amount of
                // 300 becomes "-300.00".
                transaction += (-1 * orderLine.BaseAmount).ToString("0.00") + ",";
                // The trailing comma above plus this empty text leave the sales tax agency column
                // blank.
                transaction += "";

            }
            else if (BOLibrary.CurrentCompany.ToString() == "Belnevio")
            {
                transaction += Escape(order.Client.Name).TrimEnd() + ",";
                transaction += invoiceNbr.ToString() + ",";

                transaction += m_ToDate.ToString("MM/dd/yyyy") + ",";
                transaction += Escape(order.ProjectName) + ",";
                transaction += Escape(order.Project.Address1) + ",";
                transaction += order.Project.PostOffice + ",";
                transaction += order.Project.State + ",";
                transaction += GetZip(order.Project.PostCode.ToString()) + ",";
                transaction += Escape(order.Project.Address2) + ",";
                transaction += GetDueDate(order, order.Client) + ",";
                transaction += m_GLAccount + ",";
                // Empty sales tax ID column.
                transaction += string.Empty + ",";
                transaction += Escape(order.Project.OrderTxt) + ",";
                transaction += m_NbrOfDistributions.ToString() + ",";
                transaction += GetQuantity(orderLine) + ",";
                transaction += GetProductName(orderLine.Product) + ",";
                transaction += GetDescription(order, orderLine) + ",";
                transaction += GetGLSalesAccount(orderLine) + ",";
                transaction += GetUnitPrice(orderLine) + ",";
                transaction += GetTaxType(orderLine) + ",";
                transaction += (-1 * orderLine.BaseAmount).ToString("0.00") + ",";
                transaction += "";

            }
            else
            {

                // Uses the payment-kind names that GetCustomerName returns for the two named
                // sites. GetInvoiceNumber only formats the number.
                transaction += GetCustomerName(order.Client, order) + ",";
                transaction += GetInvoiceNumber(invoiceNbr) + ",";

                transaction += m_ToDate.ToString("MM/dd/yyyy") + ",";
                transaction += Escape(order.ProjectName) + ",";
                transaction += Escape(order.Project.Address1) + ",";
                transaction += order.Project.PostOffice + ",";
                transaction += order.Project.State + ",";
                transaction += GetZip(order.Project.PostCode.ToString()) + ",";

                // For these sites, an order without a cash, card or check flag puts the client's
                // quoted ticket list in the Customer PO column. Flagged orders use the first
                // order's project Address2, as other sites do.
                if (BOLibrary.CurrentDepartment.ToString() == "A - A Recycle & Sand, Inc." ||
                    BOLibrary.CurrentCompany.ToString() == "AA Recycle II, LLC")
                {
                    if (order.Payment == false && order.PaymentCard == false && order.PaymentCheck == false)
                    {
                        transaction += ticketNumbersAsString + ",";
                    }
                    else
                    {
                        transaction += m_CustomerPO + ",";
                    }
                }
                else
                {
                    transaction += m_CustomerPO + ",";
                }

                transaction += GetDueDate(order, order.Client) + ",";
                transaction += m_GLAccount + ",";
                // Sales tax ID from GetSageInfo, empty where that method sets none.
                transaction += m_SalesTaxID + ",";

                transaction += Escape(order.Project.OrderTxt) + ",";

                transaction += m_NbrOfDistributions.ToString() + ",";

                transaction += GetQuantity(orderLine) + ",";
                transaction += GetProductName(orderLine.Product) + ",";
                transaction += GetDescription(order, orderLine) + ",";
                transaction += GetGLSalesAccount(orderLine) + ",";
                transaction += GetUnitPrice(orderLine) + ",";
                transaction += GetTaxType(orderLine) + ",";
                transaction += (-1 * orderLine.BaseAmount).ToString("0.00") + ",";
                transaction += "";
            }

            this.m_ExportWriterTransactions.WriteLine(transaction);
        }
        /// <summary>
        /// Writes the invoice's tax row. Quantity, unit price and tax type are "0", the item ID is
        /// empty, and the amount is totalTax negated, so 12.34 of tax is written as "-12.34".
        /// Ship-to data and the Customer PO come from the fields set for the client's first order.
        /// </summary>
        private void WriteTransactionTax(Client customer, Order order, Project project, int invoiceNbr, decimal totalTax)
        {
            string transaction = GetCustomerID(customer, order) + ",";

            if (BOLibrary.CurrentDepartment.ToString() == "Zenbelio Excavating")
            {
                transaction += Escape(customer.Name).TrimEnd() + ",";
                transaction += invoiceNbr.ToString() + ",";
                transaction += string.Empty + ",";

                // The department layout and the default layout date the tax row with the current
                // day, while sales rows use m_ToDate.
                transaction += DateTime.Now.ToString("MM/dd/yyyy") + ",";
                transaction += Escape(m_ShipToName) + ",";
                transaction += Escape(m_ShipToAddressLineOne) + ",";
                transaction += Escape(m_ShipToCity) + ",";
                transaction += m_ShipToState + ",";
                transaction += m_ShipToZip + ",";
                transaction += m_CustomerPO + ",";
                // GetDueDate ignores its order argument, so passing null does not change the
                // result.
                transaction += GetDueDate(null, customer) + ",";
                transaction += m_GLAccount + ",";

                transaction += string.Empty + ",";

                transaction += m_NbrOfDistributions.ToString() + ",";

                transaction += "0" + ",";
                transaction += string.Empty + ",";
                // This layout writes the tax description in the Description column; the others
                // leave that column empty.
                transaction += m_TaxDescription + ",";
                transaction += m_TaxGLAccount + ",";
                transaction += "0" + ",";
                transaction += "0" + ",";
                transaction += (-1 * totalTax).ToString("0.00") + ",";
                transaction += m_SalesTaxAgencyID;

            }
            else
                if (BOLibrary.CurrentCompany.ToString() == "Belnevio")
            {
                transaction += Escape(customer.Name).TrimEnd() + ",";
                transaction += invoiceNbr.ToString() + ",";

                transaction += m_ToDate.ToString("MM/dd/yyyy") + ",";
                transaction += Escape(m_ShipToName) + ",";
                transaction += Escape(m_ShipToAddressLineOne) + ",";
                transaction += Escape(m_ShipToCity) + ",";
                transaction += m_ShipToState + ",";
                transaction += m_ShipToZip + ",";
                transaction += m_CustomerPO + ",";
                transaction += GetDueDate(null, customer) + ",";
                transaction += m_GLAccount + ",";
                transaction += string.Empty + ",";
                transaction += Escape(project.OrderTxt) + ",";
                transaction += m_NbrOfDistributions.ToString() + ",";
                transaction += "0" + ",";
                transaction += string.Empty + ",";
                transaction += string.Empty + ",";
                transaction += m_TaxGLAccount + ",";
                transaction += "0" + ",";
                transaction += "0" + ",";
                transaction += (-1 * totalTax).ToString("0.00") + ",";
                // This layout writes the project's order text in the last column as well as in the
                // invoice note.
                transaction += Escape(project.OrderTxt);
            }
            else
            {
                transaction += GetCustomerName(customer, order) + ",";
                transaction += GetInvoiceNumber(invoiceNbr) + ",";

                transaction += DateTime.Now.ToString("MM/dd/yyyy") + ",";
                transaction += Escape(m_ShipToName) + ",";
                transaction += Escape(m_ShipToAddressLineOne) + ",";
                transaction += Escape(m_ShipToCity) + ",";
                transaction += m_ShipToState + ",";
                transaction += m_ShipToZip + ",";

                // Same Customer PO choice as in WriteTransactionSales.
                if (BOLibrary.CurrentDepartment.ToString() == "A - A Recycle & Sand, Inc." ||
                    BOLibrary.CurrentCompany.ToString() == "AA Recycle II, LLC")
                {
                    if (order.Payment == false && order.PaymentCard == false && order.PaymentCheck == false)
                    {
                        transaction += ticketNumbersAsString + ",";
                    }
                    else
                    {
                        transaction += m_CustomerPO + ",";
                    }
                }
                else
                {
                    transaction += m_CustomerPO + ",";
                }

                transaction += GetDueDate(null, customer) + ",";
                transaction += m_GLAccount + ",";
                transaction += m_SalesTaxID + ",";

                transaction += string.Empty + ",";

                transaction += m_NbrOfDistributions.ToString() + ",";

                transaction += "0" + ",";
                transaction += string.Empty + ",";
                transaction += string.Empty + ",";
                transaction += m_TaxGLAccount + ",";
                transaction += "0" + ",";
                transaction += "0" + ",";
                transaction += (-1 * totalTax).ToString("0.00") + ",";
                transaction += m_SalesTaxAgencyID;
            }

            // Enter line
            this.m_ExportWriterTransactions.WriteLine(transaction);


        }
        /// <summary>
        /// Plain decimal text of the number, so 1002 becomes "1002".
        /// </summary>
        private string GetInvoiceNumber(int invoiceNbr)
        {
            return invoiceNbr.ToString();
        }
        /// <summary>
        /// Returns the Customer ID column. The company layout uses RefNo. The two named sites use a
        /// fixed code per payment kind, tested cash, card, check in that order, and otherwise the
        /// client's Fax2. All other sites use whatever GetClientName returns for the client.
        /// GetCustomerName tests the flags in the same order, so ID and name agree.
        /// </summary>
        private string GetCustomerID(Client client, Order order)
        {
            if (BOLibrary.CurrentCompany.ToString() == "Belnevio")
            {
                return client.RefNo.ToString();
            }
            else
                if (BOLibrary.CurrentDepartment.ToString() == "A - A Recycle & Sand, Inc." ||
                    BOLibrary.CurrentCompany.ToString() == "AA Recycle II, LLC")
            {
                if (order.Payment == true)
                {
                    return "Z/CASH";
                }
                else if (order.PaymentCard == true)
                {
                    return "Z/CC";
                }
                else if (order.PaymentCheck == true)
                {
                    return "Z/CK";
                }
                else
                {
                    return client.Fax2;
                }
            }
            else
            {
                return GetClientName(client, null);
            }

        }
        /// <summary>
        /// Returns the Customer Name column for the default layout. The two named sites get
        /// payment-kind names; otherwise it is the escaped name with trailing spaces removed. The
        /// name is taken from order.Client, not from the client argument.
        /// </summary>
        private string GetCustomerName(Client client, Order order)
        {
            if (BOLibrary.CurrentDepartment.ToString() == "A - A Recycle & Sand, Inc." ||
                    BOLibrary.CurrentCompany.ToString() == "AA Recycle II, LLC")
            {
                if (order.Payment == true)
                {
                    return "CASH SALES";
                }
                else if (order.PaymentCard == true)
                {
                    return "CREDIT CARD";
                }
                else if (order.PaymentCheck == true)
                {
                    return "CHECK";
                }
                else
                {
                    return Escape(order.Client.Name).TrimEnd();
                }
            }
            else
            {
                return Escape(order.Client.Name).TrimEnd();
            }

        }
        /// <summary>
        /// Customers-file variant of GetCustomerID. Without an order there are no payment codes, so
        /// the two named sites always use Fax2.
        /// </summary>
        private string GetCustomerID(Client client)
        {

            if (BOLibrary.CurrentCompany.ToString() == "Belnevio")
            {
                return client.RefNo.ToString();
            }
            else
                if (BOLibrary.CurrentDepartment.ToString() == "A - A Recycle & Sand, Inc." ||
                    BOLibrary.CurrentCompany.ToString() == "AA Recycle II, LLC")
            {
                return client.Fax2;
            }
            else
            {
                return GetClientName(client, null);
            }
        }
        /// <summary>
        /// Lines with a positive VAT percent get tax type "1"; zero or negative percents get "2".
        /// </summary>
        private string GetTaxType(OrderLine ol)
        {
            if (ol.VATPercent > 0)
            {
                return "1";
            }
            else
            {
                return "2";
            }
        }
        /// <summary>
        /// Builds the Description column. Each result goes through Escape because it joins values
        /// that may contain commas.
        /// </summary>
        private string GetDescription(Order order, OrderLine ol)
        {
            string description = null;

            // Double quotes in the product name become two single quotes before joining.
            string productName = System.Text.RegularExpressions.Regex.Replace(ol.Product.Name, "\"", "\'\'");
            // In a .NET custom format, "/" is replaced by the current culture's date separator.
            // The same applies to the "MM/dd/yyyy" formats in this file.
            string shortFinishDate = order.Finish_DateTime.ToString("MM / dd");

            if (BOLibrary.CurrentDepartment.ToString() == "Zenbelio Excavating")
            {
                // Ticket number, S2_Datetime date and project name joined with double-spaced
                // dashes.
                return Escape(order.DepRunningNo.ToString() + "  --  " +
                              order.S2_Datetime.ToString("MM/dd/yyyy") + "  --  " +
                              order.ProjectName);
            }
            else
            {
                if (BOLibrary.CurrentCompany.ToString() == "Top Grade")
                {
                    description = Escape(shortFinishDate + " -- " + productName + " -- " + "tk# " + order.DepRunningNo.ToString());

                    return description;
                }
                else
                {
                    if (BOLibrary.CurrentDepartment.ToString() == "A - A Recycle & Sand, Inc." ||
                        BOLibrary.CurrentCompany.ToString() == "AA Recycle II, LLC")
                    {
                        // This branch returns only the escaped product name.
                        return Escape(ol.Product.Name);
                    }
                    else
                    {
                        // For ticket 501 with product Gravel at project North Pit this gives "MM /
                        // dd -- Gravel -- tk# 501 -- North Pit", with the finish date in the first
                        // part.
                        description = Escape(shortFinishDate + " -- " + productName + " -- " + "tk# " +
                            order.DepRunningNo.ToString() + " -- " + order.ProjectName);

                        return description;
                    }

                }

            }
        }
        /// <summary>
        /// Returns the Quantity column. M3stk is used when it is positive, divided by 2000 to turn
        /// pounds into tons only for non-M3 products under "Pounds". Otherwise Net is used, also
        /// divided by 2000 under "Pounds". A net of 40000 gives "20.00" under "Pounds" and
        /// "40000.00" under "Tons".
        /// </summary>
        private string GetQuantity(OrderLine ol)
        {
            if (ol.M3stk > 0)
            {
                if (ol.Product.Category != ProductCategories.M3)
                {
                    if (m_dbUnit == "Pounds")
                        return (ol.M3stk / 2000).ToString("0.00");
                    else
                        return ol.M3stk.ToString("0.00");
                }
                else
                {
                    return ol.M3stk.ToString("0.00");
                }
            }
            else
            {
                if (m_dbUnit == "Pounds")
                    return (ol.Net / 2000).ToString("0.00");
                else
                    return ol.Net.ToString("0.00");
            }


        }
        /// <summary>
        /// This is the amount divided by the same quantity as GetQuantity. For example, 300.00 over
        /// a net of 40000 in "Pounds" gives 300 / 20 = "15.000". A zero quantity gives "0.000".
        /// </summary>
        private string GetUnitPrice(OrderLine ol)
        {
            if (ol.M3stk > 0)
            {
                if (ol.Product.Category != ProductCategories.M3)
                {
                    if (m_dbUnit == "Pounds")
                        return (ol.BaseAmount / (ol.M3stk / 2000)).ToString("0.000");
                    else
                        return (ol.BaseAmount / ol.M3stk).ToString("0.000");
                }
                else
                {
                    // M3 products use two decimals here, while every other case uses three.
                    return (ol.BaseAmount / ol.M3stk).ToString("0.00");
                }
            }
            else
            {
                // Guards the division on the Net path. The M3stk path is entered only when M3stk
                // is above zero.
                if (ol.Net == 0) return "0.000";
                if (m_dbUnit == "Pounds")
                    return (ol.BaseAmount / (ol.Net / 2000)).ToString("0.000");
                else
                    return (ol.BaseAmount / ol.Net).ToString("0.000");
            }
        }
        /// <summary>
        /// A product with no income account shows a warning for every line that uses it and leaves
        /// the G/L column empty. The export continues.
        /// </summary>
        private string GetGLSalesAccount(OrderLine ol)
        {
            if (ol.Product.QBIncomeAccount != string.Empty)
                return ol.Product.QBIncomeAccount;
            else
            {
                MessageBox.Show("Warning: \n" + ol.Product.Name + " has an empty Income/Sales Account field.  \n" +
                                  "Please populate and regenerate export.");

                return string.Empty;
            }

        }

        /// <summary>
        /// Writes the customers file, one row per distinct client of the batch, and fills
        /// m_Clients, which ExportTransactions later walks.
        /// </summary>
        private void ExportClients(GenericCollection tickets)
        {
            // Get Clients
            foreach (Order tk in tickets)
            {
                // The guard keeps Add from throwing on a repeated client ID. The first Client
                // object seen for an ID is the one written.
                if (!m_Clients.ContainsKey(tk.Client.ID))
                    m_Clients.Add(tk.Client.ID, tk.Client);
            }

            m_ExportWriterClients = new System.IO.StreamWriter(
                WorkingPath + "\\" + "CUSTOMERS_" + DateTime.Now.ToString("MM_dd_yyyy_hhmmss") + ".csv",
                false, System.Text.Encoding.GetEncoding(1252));

            // 17 names separated by ", ". Each row writes the same 17 values and ends with a
            // trailing comma.
            string columnNames = "Customer ID, " +
                                 "Customer Name, " +
                                 "Bill to Contact First Name, " +
                                 "Bill to Contact Last Name, " +
                                 "Bill to Address-Line One, " +
                                 "Bill to Address-Line Two, " +
                                 "Bill to City, " +
                                 "Bill to State, " +
                                 "Bill to Zip, " +
                                 "Customer Type, " +
                                 "Telephone 1, " +
                                 "Telephone 2, " +
                                 "Fax Number, " +
                                 "Customer Email, " +
                                 "G/L Sales Account, " +
                                 "Due Days, " +
                                 "Customer Web Site";

            m_ExportWriterClients.WriteLine(columnNames);

            // Write client information
            foreach (Client client in m_Clients.Values)
            {
                // The ID follows GetCustomerID(Client), so it matches the sales rows except where
                // those use payment-kind codes.
                string transaction = GetCustomerID(client) + ",";
                transaction += Escape(client.Name).TrimEnd() + ",";
                // Both name parts come from the first contact only.
                transaction += GetClientContactFirstName(client.Contacts) + ",";
                transaction += GetClientContactLastName(client.Contacts) + ",";
                transaction += Escape(client.Address1) + ",";
                transaction += Escape(client.Address2) + ",";
                transaction += client.PostOffice + ",";
                transaction += client.State + ",";
                transaction += GetZip(client.PostCode.ToString()) + ",";
                transaction += client.ClientGroup.Name + ",";
                transaction += client.Tel1 + ",";
                transaction += client.Tel2 + ",";
                transaction += client.Fax1 + ",";
                transaction += client.Email + ",";
                // Each customer gets the receivables account from GetSageInfo in its G/L sales
                // account column.
                transaction += m_GLAccount + ",";
                
                // Due Days column, taken from the client's terms of payment.
                transaction += client.TermsOfPayment.ToString() + ",";
                transaction += client.Web + ",";

                m_ExportWriterClients.WriteLine(transaction);
            }

        }
        /// <summary>
        /// Writes the items file, one row per distinct product found on any line of the batch.
        /// </summary>
        private void ExportItems(GenericCollection tickets)
        {
            // Find Products
            foreach (Order tk in tickets)
            {
                foreach (OrderLine line in tk.Lines)
                {
                    if (!m_Products.ContainsKey(line.Product.ID))
                    {
                        m_Products.Add(line.Product.ID, line.Product);
                    }
                }
            }

            m_ExportWriterItems = new System.IO.StreamWriter(
                WorkingPath + "\\" + "ITEMS_" + DateTime.Now.ToString("MM_dd_yyyy_hhmmss") + ".csv",
                false, System.Text.Encoding.GetEncoding(1252));

            string s = string.Empty;

            // Only the header name of the third column depends on business type. Rows write
            // UnitPrice in both cases.
            if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.SandAndGravel)
            {
                s = "LastUnitCost";
            }
            else
            {
                s = "SalesPrice";
            }

            string columnNames = "ItemID, " +
                                 "ItemDescription, " +
                                 s + ", " +
                                 "GL Sales Account, " +
                                 "GL Inventory Account, " +
                                 "GL Cost of Sales, " +
                                 "Stocking U/M, " +
                                 "Item Note";

            // Write items information
            m_ExportWriterItems.WriteLine(columnNames);

            // Write items
            foreach (Product item in m_Products.Values)
            {
                string transaction = GetProductName(item) + ",";
                transaction += Escape(item.Name) + ",";
                transaction += item.UnitPrice.ToString() + ",";
                transaction += item.QBIncomeAccount + ",";
                transaction += m_GLInventoryAccount + ",";
                transaction += m_GLCostOfSalesAcct + ",";
                // The stocking unit is always "Ton", written with a space before the comma.
                transaction += "Ton" + " ,";
                transaction += item.Remarks + ",";

                m_ExportWriterItems.WriteLine(transaction);
            }

        }
        /// <summary>
        /// Splits the first contact's name on single spaces. One word gives that word with
        /// whitespace removed and clears the middle name. More words give the first word and keep
        /// the second in m_ContactMiddleName, so "Ann Marie Lee" gives "Ann" and "Marie". No
        /// contacts gives an empty string and leaves m_ContactMiddleName unchanged.
        /// </summary>
        private string GetClientContactFirstName(GenericCollection contacts)
        {
            if (contacts.Count != 0)
            {
                ClientContact cc = (ClientContact)contacts[0];

                string[] contactName = cc.Name.Split(' ');

                if (contactName.Length == 0)
                {
                    m_ContactMiddleName = string.Empty;
                    return string.Empty;
                }
                else if (contactName.Length == 1)
                {
                    m_ContactMiddleName = string.Empty;
                    return System.Text.RegularExpressions.Regex.Replace(cc.Name, @"\s+", "");
                }
                else
                {
                    m_ContactMiddleName = contactName[1];
                    return contactName[0];
                }
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Returns the first contact's surname as it is, or an empty string when there are no
        /// contacts.
        /// </summary>
        private string GetClientContactLastName(GenericCollection contacts)
        {
            if (contacts.Count != 0)
            {
                ClientContact cc = (ClientContact)contacts[0];
                return cc.SurName;

            }
            else
                return string.Empty;



        }
        /// <summary>
        /// Ignores both arguments. The due date is always m_ToDate plus 30 days in MM/dd/yyyy form.
        /// </summary>
        private string GetDueDate(Order order, Client customer)
        {
            return m_ToDate.AddDays(30).ToString("MM/dd/yyyy");
        }
        /// <summary>
        /// s must not be null, since Contains would throw. Quotes are doubled first, then the value
        /// is wrapped in quotes if it holds a comma, quote or line feed, so a"b becomes "a""b"
        /// inside outer quotes. Plain text comes back unchanged.
        /// </summary>
        private string Escape(string s)
        {
            if (s.Contains(QUOTE))
            {
                s = s.Replace(QUOTE, ESCAPED_QUOTE);
            }

            if (s.IndexOfAny(CHARACTERS_THAT_MUST_BE_QUOTED) > -1)
            {
                s = QUOTE + s + QUOTE;
            }
            return s;
        }
        /// <summary>
        /// Loads the account and tax codes into fields before any row is written. Two sites get
        /// fixed codes, a third picks its agency ID from a TaxExempt flag, and all others read
        /// department app settings. Any field a branch does not set keeps its earlier value.
        /// </summary>
        private void GetSageInfo()
        {
            if (BOLibrary.CurrentDepartment.ToString() == "Zenbelio Excavating")
            {
                this.m_SalesTaxAgencyID = "Charlott";
                this.m_TaxDescription = "Charlotte County Tax";
                this.m_TaxGLAccount = "SyriTra-22010";
                this.m_GLAccount = "Gn&Ad-40000";
                this.m_GLInventoryAccount = "SyriTra-12000";
                m_GLCostOfSalesAcct = "Gn&Ad-50000";

            }
            else if (BOLibrary.CurrentCompany.ToString() == "Top Grade")
            {
                m_SalesTaxID = "MI";
                m_SalesTaxAgencyID = "MI";
                m_TaxDescription = "State of Michigan";
                m_GLAccount = "1100-000-000";
                m_TaxGLAccount = "2310-000-000";
                m_GLInventoryAccount = string.Empty;
                m_GLCostOfSalesAcct = string.Empty;
            }
            else if (BOLibrary.CurrentDepartment.ToString() == "S&G EXCAVATING")
            {
                // Agency "1" when Order.Client is tax exempt, otherwise "2".
                if (Order.Client.TaxExempt == true)
                    m_SalesTaxAgencyID = "1";
                else
                    m_SalesTaxAgencyID = "2";

                m_TaxDescription = string.Empty;
                m_TaxGLAccount = "247";
                m_GLAccount = string.Empty;
                m_GLInventoryAccount = string.Empty;
                m_GLCostOfSalesAcct = string.Empty;
            }
            else
            {

                // Default path: the codes come from the current department's SalesTaxID, SalesTax,
                // ARAccount, SalesTaxAccount and COGSAccount settings, with empty text as the
                // default.
                m_SalesTaxID = DBAccess.GetAppSetting("SalesTaxID", string.Empty,
                    null, BOLibrary.CurrentDepartment, null).Value.ToString();

                m_SalesTaxAgencyID = DBAccess.GetAppSetting("SalesTax", string.Empty,
                    null, BOLibrary.CurrentDepartment, null).Value.ToString();

                m_GLAccount = DBAccess.GetAppSetting("ARAccount", string.Empty,
                    null, BOLibrary.CurrentDepartment, null).Value.ToString();

                m_TaxGLAccount = DBAccess.GetAppSetting("SalesTaxAccount", string.Empty,
                    null, BOLibrary.CurrentDepartment, null).Value.ToString();

                m_GLInventoryAccount = string.Empty;

                m_GLCostOfSalesAcct = DBAccess.GetAppSetting("COGSAccount", string.Empty,
                   null, BOLibrary.CurrentDepartment, null).Value.ToString();

            }
        }
        /// <summary>
        /// Returns the first space-separated token, so "1200 Cash" gives "1200".
        /// </summary>
        private string GetCashAccount(string s)
        {
            string[] s1 = s.Split(' ');

            if (s1.Length != 0)
                s = s1[0];

            return s;
        }
        /// <summary>
        /// Returns the second space-separated token. Input without a space makes s1[1] throw
        /// IndexOutOfRangeException.
        /// </summary>
        private string GetInventoryAccount(string s)
        {
            string[] s1 = s.Split(' ');

            if (s1.Length != 0)
                s = s1[1];

            return s;
        }
        /// <summary>
        /// Returns the second space-separated token, with the same need for at least one space as
        /// GetInventoryAccount.
        /// </summary>
        private string GetTime(string s)
        {
            string[] s1 = s.Split(' ');

            if (s1.Length != 0)
                s = s1[1];

            return s;
        }
        /// <summary>
        /// Keeps the first space-separated token of the postal code, so "49503 1234" becomes
        /// "49503".
        /// </summary>
        private string GetZip(string s)
        {
            string[] s1 = s.Split(' ');

            if (s1.Length != 0)
                s = s1[0];

            return s;
        }
        /// <summary>
        /// Same first-token split as GetZip.
        /// </summary>
        private string GetUnit(string s)
        {
            string[] s1 = s.Split(' ');

            if (s1.Length != 0)
                s = s1[0];

            return s;
        }
        /// <summary>
        /// Inserts one ExportedData row for this export and, in the same batch, reads its new
        /// identity with SCOPE_IDENTITY. Every order is stamped with that ID and saved with
        /// WriteCollection. It runs inside the transaction opened in ExportTransactions, so a later
        /// failure undoes both the row and the stamps. Dates are formatted with the invariant
        /// culture, so the text does not depend on the user's locale.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            string result =
                Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData " +
                                                    "(ToID, FromDate, ToDate, UserID, FileName, ExportType) " +
                                                    "VALUES (" +
                                                    this.m_departmentID.ToString() + ",'" +
                                                    this.m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" +
                                                    m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," +
                                                    m_UserId.ToString() + ",'" +
                                                    m_FileName + "'," +
                                                    "'SageSoftware') " +
                                                    "SELECT SCOPE_IDENTITY()");

            foreach (Order order in colOrders)
            {
                // The identity comes back as text and must parse as an int.
                order.ExportedID = Convert.ToInt32(result);
            }

            colOrders.WriteCollection();
        }
        /// <summary>
        /// Same as the overload above, but also stores the invoice range from m_startingInvoiceNbr
        /// and m_lastInvoiceNbr. The caller has already reduced m_lastInvoiceNbr to the last number
        /// used.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders, int firstInvNbr, int lastInvNbr)
        {
            string result =
                Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData " +
                                                    "(ToID, FromDate, ToDate, UserID, FileName, ExportType, " +
                                                        "FirstInvoiceNumber, LastInvoiceNumber) " +
                                                    "VALUES (" +
                                                    this.m_departmentID.ToString() + ",'" +
                                                    this.m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" +
                                                    m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," +
                                                    m_UserId.ToString() + ",'" +
                                                    m_FileName + "'," +
                                                    "'SageSoftware'," +
                                                    m_startingInvoiceNbr.ToString() + "," +
                                                    m_lastInvoiceNbr.ToString() + ") SELECT SCOPE_IDENTITY()");

            foreach (Order order in colOrders)
            {
                order.ExportedID = Convert.ToInt32(result);
            }

            colOrders.WriteCollection();
        }

        /// <summary>
        /// Reads the AppDBUnit settings: "12" means "Tons", "8" means "Pounds", and any other value
        /// shows a message and keeps the current result. With several rows the last recognised
        /// value wins. With no rows the unit is empty, and quantities are then left unconverted.
        /// </summary>
        private string GetDBUnit()
        {
            string dBUnit = string.Empty;

            GenericCollection appSettings = new GenericCollection("AppSettings");
            appSettings.Criteria = "RecordDeleted = 0 AND Name = 'AppDBUnit'";
            appSettings.ReadCollection();



            foreach (AppSetting appSetting in appSettings)
            {
                if (appSetting.Value == "12")
                {
                    dBUnit = "Tons";
                }
                else if (appSetting.Value == "8")
                {
                    dBUnit = "Pounds";
                }
                else
                {
                    MessageBox.Show("DB Unit is unknown.");
                }
            }

            return dBUnit;
        }

        #endregion
    }
}
