/*
 * Writes orders out as three CSV files in WorkingPath (clients, items and transactions), then
 * records the export in ExportedData and stamps each order with the new export ID.
 * ExportTransactionsWithIDs reads the orders and loads settings through GetSageInfo and GetDBUnit.
 * If automatic invoice numbering is on, it asks for a first invoice number. It then calls
 * ExportClients, ExportItems and ExportTransactions in that order, because the client dictionary
 * filled first drives the invoice loop. Wholesaler departments get vendor and payment files; other
 * departments get customer files and one invoice per client and project, each headed by a tax row.
 * ExportTransactions begins the database transaction, and the caller commits it or rolls it back.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using TelreTia.Common.BusinessObjects;
using System.IO;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.Common;
using TelreTia.Common.DBEngine;
using System.Text;
using System.Text.RegularExpressions;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Implements only the export side of RemoteOrder. The dictionaries, counters and ship-to
    /// fields are filled during an export call and are not reset in this class.
    /// </summary>
    public class RemoteOrderSageSoftware : RemoteOrder
    {

        #region class vars

        #region _Text to Escape_

        /// <summary>
        /// Escape uses these: embedded quotes are doubled, and a value holding any of the listed
        /// characters is wrapped in quotes.
        /// </summary>
        private string QUOTE = "\"";
        private string ESCAPED_QUOTE = "\"\"";
        private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };

        #endregion

        #region _RemoteOrderSage_

        /// <summary>
        /// Each writer stays null until its export step creates it, which is why the catch block
        /// closes them with null checks.
        /// </summary>
        private System.IO.TextWriter m_ExportWriterTransactions = null;
        private System.IO.TextWriter m_ExportWriterClients = null;
        private System.IO.TextWriter m_ExportWriterItems = null;

        /// <summary>
        /// Keyed by ID so that each client, product or project appears once. In the wholesaler
        /// branch m_Clients holds the orders' suppliers.
        /// </summary>
        private Dictionary<int, Client> m_Clients = new Dictionary<int, Client>();
        private Dictionary<int, Product> m_Products = new Dictionary<int, Product>();
        private Dictionary<int, Project> m_Projects = new Dictionary<int, Project>();

        /// <summary>
        /// Starts at 1 and goes up once per line of a client and project pair before any of its
        /// rows are written, so every row of that invoice shows 1 plus the line count (3 lines give
        /// 4). It is reset to 1 after each pair and is never raised in the payments branch.
        /// </summary>
        private int m_NbrOfDistributions = 1;
        private string m_FinishedDate;
        private string m_DateDue;
        /// <summary>
        /// Filled by GetSageInfo from department settings and written into the client, item and
        /// transaction rows.
        /// </summary>
        private string m_SalesTaxID = string.Empty;
        private string m_SalesTaxAgencyID = string.Empty;
        private string m_TaxDescription = string.Empty;
        private string m_TaxGLAccount = string.Empty;
        private string m_GLAccount = string.Empty;
        private string m_GLCostOfSalesAcct = string.Empty;
        private string m_GLInventoryAccount = string.Empty;
        private string m_CustomerPO;

        /// <summary>
        /// Taken from the first order of each invoice just before WriteTransactionTax reads them
        /// for the tax row.
        /// </summary>
        private string m_ShipToName;
        private string m_ShipToAddressLineOne;
        private string m_ShipToCity;
        private string m_ShipToState;
        private string m_ShipToZip;
        private string m_ContactMiddleName = string.Empty;
        /// <summary>
        /// Holds "Tons", "Pounds" or empty, as set by GetDBUnit. Only "Pounds" makes GetQuantity
        /// and GetUnitPrice divide by 2000.
        /// </summary>
        private string m_dbUnit = string.Empty;
        /// <summary>
        /// The start number comes from the dialog. m_Counter makes sure it is copied into
        /// m_lastInvoiceNbr only once, and m_lastInvoiceNbr then advances per invoice written.
        /// </summary>
        private int m_startingInvoiceNbr = 0;
        private int m_lastInvoiceNbr = 0;
        private int m_Counter = 0;
        /// <summary>
        /// Kept for RegisterExportTransactions. m_ToDate also serves as the invoice date and the
        /// base of the due date. m_FileName holds only the transactions file name.
        /// </summary>
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;
        private int m_UserId = 0;
        private string m_FileName = "";
        private int m_departmentID = 0;

        /// <summary>
        /// When true, each line's VAT comes from DocumentRoundedTotalVAT; otherwise it comes from
        /// LineRoundedTotalVAT.
        /// </summary>
        private bool DocumentLevelRounding;

        #endregion
        #endregion

        #region ctor
        public RemoteOrderSageSoftware(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
        #endregion

        /// <summary>
        /// The import side does nothing in this exporter, and ProcessInput always returns null.
        /// </summary>
        public override void ReadRemoteOrders()
        {
            return;
        }

        protected override void BuildFields()
        {
            return;
        }

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }

        protected override void ProcessOutput()
        {
            return;
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// Works in two modes. A positive exportedID re-reads the non-deleted orders already
        /// stamped with that ID and writes fresh files, but does not register them again. Zero
        /// selects orders from the OrderIDs list and records a new export. It returns the count
        /// from ExportTransactions: order lines for wholesalers, otherwise one per order, since
        /// each order matches exactly one client and project pair.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                GenericCollection tickets = new GenericCollection("Orders");

                // Every character except digits, commas and whitespace is removed from the ID
                // list, so "12, 15x;" becomes "12, 15". A null list becomes an empty one.
                if (exportedID > 0)
                    tickets.Criteria = "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString();
                else
                    tickets.Criteria = "Id in (" + Regex.Replace(OrderIDs ?? string.Empty, @"[^\d,\s]", string.Empty) + ")";
                tickets.ReadCollection();

                // Returns before any file is created or any transaction is begun.
                if (tickets.Count == 0)
                    return 0;


                string documentLevelRounding = DBAccess.GetAppSetting("UseDocumentLevelRounding", false,
                                                                  null,
                                                                  department,
                                                                  null).Value;

                // Only the exact text "1" turns on document-level rounding; any other value uses
                // line rounding.
                DocumentLevelRounding = documentLevelRounding == "1";

                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;


                int count = 0;

                // Must run before ExportClients, because the customer and item rows read
                // m_GLAccount and the account fields, and before ExportTransactions, which needs
                // m_dbUnit for quantities and prices.
                GetSageInfo();
                m_dbUnit = GetDBUnit();

                // The setting text is parsed with Convert.ToBoolean, so it must read True or
                // False. Other text throws FormatException, which the catch rolls back and
                // rethrows.
                if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false,
                                                null,
                                                department,
                                                null).Value))
                {
                    // set the next invoice number
                    FirstInvoiceNumberForm frm = new FirstInvoiceNumberForm();
                    // The dialog result itself is not checked; frm.Continue decides whether the
                    // export goes on. Cancelling returns 0 before any file is created.
                    DialogResult dgResult = frm.ShowDialog();
                    m_startingInvoiceNbr = frm.FirstInvoiceNumber;

                    // if the user cancelled the export and didnt set an ivc number then dont export
                    if (!frm.Continue)
                        return 0;
                }

                // Order matters here. ExportClients fills m_Clients, which the sales loop in
                // ExportTransactions iterates, and ExportTransactions begins the database
                // transaction that the registration and commit below depend on.
                ExportClients(tickets);
                ExportItems(tickets);


                count += ExportTransactions(tickets);

                if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false,
                                                null,
                                                department,
                                                null).Value))
                {
                    // The loop in ExportTransactions advances m_lastInvoiceNbr after every client
                    // and project pass that wrote an invoice, so it ends one past the last number
                    // handed out. Stepping back one gives the last number used. For example,
                    // starting at 1000 with two invoices, the counter ends at 1002 and 1001 is
                    // recorded.
                    m_lastInvoiceNbr -= 1;
                    // Only a new export (exportedID 0) inserts an ExportedData row and stamps the
                    // orders; a re-export just writes the files again.
                    if (exportedID == 0)
                        RegisterExportTransactions(tickets, m_startingInvoiceNbr, m_lastInvoiceNbr); // registar first and last invc numbers
                }
                else
                {
                    if (exportedID == 0)
                        RegisterExportTransactions(tickets);
                }

                // The writers are created in ExportClients, ExportItems and ExportTransactions.
                // They are flushed and closed here; after a failure the catch closes them.
                m_ExportWriterTransactions.Flush();
                m_ExportWriterClients.Flush();
                m_ExportWriterItems.Flush();
                m_ExportWriterTransactions.Close();
                m_ExportWriterClients.Close();
                m_ExportWriterItems.Close();


                // Commits the transaction begun in ExportTransactions, which covers the
                // ExportedData insert and the ExportedID updates on the orders.
                Engine.CommitTransaction();

                return count;

            }
            catch (Exception ex)
            {
                // A failure can happen before some writers exist, so each close is null-guarded.
                // The exception is rethrown to the caller after the rollback.
                Engine.RollbackTransaction();
                m_ExportWriterTransactions?.Close();
                m_ExportWriterClients?.Close();
                m_ExportWriterItems?.Close();
                throw ex;
            }
        }

        /// <summary>
        /// Marks the export row as undone with the server's current time and clears ExportedID on
        /// every order that carried it. Both updates run in one transaction, so either both apply
        /// or neither does.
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
        /// Begins the database transaction, writes the transactions file for the department's
        /// business type and returns the number of rows or orders counted. The transaction is left
        /// open for the caller to commit or roll back.
        /// </summary>
        private int ExportTransactions(GenericCollection colOrders)
        {
            Engine.BeginTransaction();

            int totalOrders = 0;

            #region Buyers

            if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Wholesaler)
            {
                // The name carries a 24-hour timestamp to the second. This is the name
                // RegisterExportTransactions stores.
                m_FileName = "PAYMENTS_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".csv";
                // Opened in overwrite mode with code page 1252.
                this.m_ExportWriterTransactions = new StreamWriter(WorkingPath + "\\" + m_FileName, false, System.Text.Encoding.GetEncoding(1252));

                //format the data that goes into the export and write it
                string transactions = "VendorID, VendorName, Date, Memo, CashAccount, NumberOfDistributions, Quantity, Item ID, Description, G/L Account, UnitPrice, Weight, Amount, TransactionNumber";
                m_ExportWriterTransactions.WriteLine(transactions);

                foreach (Order order in colOrders)
                {

                    foreach (OrderLine orderLine in order.Lines)
                    {
                        // Writes one payment row per order line, so the count returned in this
                        // branch is a count of lines.
                        WriteTransactionPayments(order, orderLine);
                        totalOrders++;
                    }
                }
            }
            #endregion

            #region Customers

            else
            {
                m_FileName = "SALES_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".csv";
                this.m_ExportWriterTransactions =  new StreamWriter(WorkingPath + "\\" + m_FileName, false, System.Text.Encoding.GetEncoding(1252));

                // format the data that goes into the export and write it
                string transactions = GetColumnNames();
                m_ExportWriterTransactions.WriteLine(transactions);


                // For every client, m_Projects is topped up from all orders, so it ends up holding
                // every project in the export. Each project is then tried against this client, and
                // only pairs that have orders produce an invoice.
                foreach (Client client in m_Clients.Values)
                {
                    foreach (Order order in colOrders)
                    {
                        if (!m_Projects.ContainsKey(order.Project.ID))
                            m_Projects.Add(order.Project.ID, order.Project);
                    }


                    foreach (Project project in m_Projects.Values)
                    {
                        // Despite its name, this accumulates the VAT of every line in the client
                        // and project pair; the result is passed to WriteTransactionTax as the tax
                        // amount.
                        decimal totalTotalPrice;
                        totalTotalPrice = 0;

                        // invcOneTime stays 1 until this pair's tax row is written and then
                        // becomes 2. It marks the first line and later decides whether the invoice
                        // number advances.
                        int invcNbr = 0;
                        int invcLineNbr = 1;
                        int invcOneTime = 1;

                        // get the total tax
                        foreach (Order order in colOrders)
                        {
                            if (order.Project.ID == project.ID && order.Client.ID == client.ID)
                            {
                                foreach (OrderLine orderLine in order.Lines)
                                {
                                    m_NbrOfDistributions++;
                                    totalTotalPrice += DocumentLevelRounding
                                                           ? orderLine.DocumentRoundedTotalVAT()
                                                           : orderLine.LineRoundedTotalVAT();
                                }
                            }
                            // The running sum is rounded to two places, away from zero, after each
                            // order of the loop, whether it matched or not. For example, 10.125
                            // becomes 10.13 before later orders add to it.
                            totalTotalPrice = Math.Round(totalTotalPrice, 2, MidpointRounding.AwayFromZero);
                        }

                        // write data to file
                        foreach (Order order in colOrders)
                        {
                            if (order.Project.ID == project.ID && order.Client.ID == client.ID)
                            {
                                foreach (OrderLine orderLine in order.Lines)
                                {
                                    // The first line of the first matching order opens the
                                    // invoice: it fixes the invoice number, captures the ship-to
                                    // fields and writes the tax row ahead of all sales lines.
                                    if (invcOneTime == 1)
                                    {
                                        // decide if the inv no comes from the date or the dbase
                                        if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false,
                                                null,
                                                BOLibrary.CurrentDepartment,
                                                null).Value))
                                        {

                                            //Make sure this is only being run once in the counter
                                            if (m_Counter == 0)
                                            {
                                                // Runs only for the first invoice of the whole
                                                // export. Later pairs use m_lastInvoiceNbr as
                                                // advanced after each pair, so a start of 1000 gives
                                                // 1000 to the first invoice and 1001 to the next.
                                                m_lastInvoiceNbr = m_startingInvoiceNbr;
                                                m_Counter++;
                                            }


                                            // invoice number autoincrements
                                            invcNbr = m_lastInvoiceNbr;
                                        }
                                        else
                                        {
                                            // invoice numbers comes from dbase
                                            invcNbr = order.DepRunningNo;
                                        }

                                        m_FinishedDate = order.S2_Datetime.ToString("MM/dd/yyyy");
                                        m_ShipToName = order.ProjectName;
                                        m_ShipToAddressLineOne = order.Project.Address1;
                                        m_ShipToCity = order.Project.PostOffice;
                                        m_ShipToState = order.Project.State;
                                        // GetZip keeps only the text before the first space of the
                                        // post code.
                                        m_ShipToZip = GetZip(order.Project.PostCode.ToString());
                                        m_CustomerPO = order.Project.Address2;
                                        AssignDateDue(order);

                                        // The tax row is written first, so it heads the invoice's
                                        // rows in the file.
                                        WriteTransactionTax(client, invcNbr, totalTotalPrice);
                                        invcOneTime++;
                                    }

                                    WriteTransactionSales(order, orderLine, invcNbr, invcLineNbr);
                                    invcLineNbr++;
                                }

                                // Counted once per matching order, not per line.
                                totalOrders++;
                            }
                        }

                        // The distribution count is reset for every pair. The invoice number
                        // advances only when this client and project pair wrote an invoice.
                        m_NbrOfDistributions = 1;
                        if (invcOneTime > 1)
                            m_lastInvoiceNbr++;
                    }
                }

            }
            #endregion

            return totalOrders;
        }


        #region write transactions
        /// <summary>
        /// Defines 23 columns. WriteTransactionSales and WriteTransactionTax each write 23
        /// comma-separated fields in this same order, so any column change must be made in all
        /// three places.
        /// </summary>
        private string GetColumnNames()
        {
            return "Customer ID,Customer Name,Invoice/CM #,Date,Ship to Name,Ship to Address-Line One,Ship to City," +
                   "Ship to State,Ship to Zipcode,Customer PO,Date Due,Accounts Receivable Account,Sales Tax ID,Invoice Note,Number of Distributions,Quantity,tem " +
                   "ID,Description,G/L Account,Unit Price,Tax Type,Amount,Sales Tax Agency ID";
        }

        /// <summary>
        /// Writes one payment row matching the 14-column vendor header. Quantity is M3stk when it
        /// is nonzero, otherwise Net. The product's AccountNo is split on spaces, so "1000 1200"
        /// gives cash account 1000 and inventory account 1200, while a single word fills both.
        /// </summary>
        private void WriteTransactionPayments(Order order, OrderLine orderLine)
        {
            string input = order.Supplier.RefNo + ",";
            input += Escape(order.Supplier.Name) + ",";
            input += order.S2_Datetime.ToString("MM/dd/yyyy") + ",";
            input += Escape(order.Notes) + ",";
            input += GetCashAccount(orderLine.Product.AccountNo) + ",";
            input += m_NbrOfDistributions + ",";
            input += (orderLine.M3stk != 0 ? orderLine.M3stk : orderLine.Net) + ",";
            input += orderLine.Product.RefNo + ",";
            input += Escape(orderLine.ProductName) + ",";
            input += GetInventoryAccount(orderLine.Product.AccountNo) + ",";
            input += orderLine.Product.UnitPrice + ",";
            input += orderLine.Net + ",";
            input += orderLine.BaseAmount.ToString("0.00") + ",";
            input += order.DepRunningNo;


            // add the formatted line to the writer
            this.m_ExportWriterTransactions.WriteLine(input);
        }

        /// <summary>
        /// Builds the sales row for one line. The invoice date is m_ToDate, the end of the export
        /// range, not the order's own date. The amount is BaseAmount negated, so 125.5 is written
        /// as -125.50.
        /// </summary>
        private void WriteTransactionSales(Order order, OrderLine orderLine, int invoiceNbr, int invoiceLineNbr)
        {
            string input = GetCustomerID(order.Client) + ",";
            input += string.Format("{0}", Escape(order.Client.Name)).TrimEnd() + ",";
            input += invoiceNbr + ",";
            input += m_ToDate.ToString("MM/dd/yyyy") + ",";
            input += Escape(order.ProjectName) + ",";
            input += Escape(order.Project.Address1) + ",";
            input += order.Project.PostOffice + ",";
            input += order.Project.State + ",";
            input += GetZip(order.Project.PostCode.ToString()) + ",";
            input += Escape(order.Project.Address2) + ",";
            // GetDueDate ignores both arguments and always returns 30 days after m_ToDate.
            input += GetDueDate(order, order.Client) + ",";
            input += m_GLAccount + ",";
            input += m_SalesTaxID + ",";
            input += Escape(order.Project.OrderTxt) + ",";
            input += m_NbrOfDistributions + ",";
            input += GetQuantity(orderLine) + ",";
            input += GetProductName(orderLine.Product) + ",";
            input += GetDescription(order, orderLine) + ",";
            input += GetGLSalesAccount(orderLine) + ",";
            input += GetUnitPrice(orderLine) + ",";
            input += GetTaxType(orderLine) + ",";
            input += (-1 * orderLine.BaseAmount).ToString("0.00") + ",";
            input += string.Empty;


            // add the formatted line to the writer
            m_ExportWriterTransactions.WriteLine(input);
        }


        /// <summary>
        /// When the current company's text equals one specific name, the client's RefNo is used.
        /// Otherwise this returns the same escaped, trimmed name that ExportClients writes as the
        /// customer ID.
        /// </summary>
        private string GetCustomerID(Client client)
        {
            if (BOLibrary.CurrentCompany.ToString() == "Belnevio")
                return client.RefNo.ToString();
            else return string.Format("{0}", Escape(client.Name)).TrimEnd();

        }

        private string GetDueDate(Order order, Client customer)
        {
            return m_ToDate.AddDays(30).ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// Lines with positive M3stk use it as the quantity, divided by 2000 under "Pounds" unless
        /// the product's category is Product. Other lines, including those with negative M3stk, use
        /// Net, divided by 2000 under "Pounds". For example, Net 4000 with "Pounds" gives "2.00".
        /// </summary>
        private string GetQuantity(OrderLine ol)
        {
            if (ol.M3stk > 0)
            {
                if (ol.Product.Category != ProductCategory.Product)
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

        private string GetDescription(Order order, OrderLine ol)
        {
            // Double quotes become two single quotes, and the description is quoted if it holds a
            // comma or newline.
            return Escape(Regex.Replace(ol.Product.Name, "\"", "''"));
        }

        /// <summary>
        /// An empty income account does not stop the export. A modal warning appears for each such
        /// line, and the column is written empty.
        /// </summary>
        private string GetGLSalesAccount(OrderLine ol)
        {
            if (ol.Product.QBIncomeAccount != string.Empty)
                return ol.Product.QBIncomeAccount;
            else
            {
                MessageBox.Show("Warning: \n" + ol.Product.Name + " has an empty Income/Sales Account field.  \nPlease populate and regenerate export.");
                return string.Empty;
            }
        }

        /// <summary>
        /// Mirrors GetQuantity so that the price is BaseAmount divided by the same quantity. For
        /// example, BaseAmount 50 on Net 4000 with "Pounds" gives 50 / 2 = "25.000". Results have
        /// three decimals, except for Product-category lines with M3stk, which have two.
        /// </summary>
        private string GetUnitPrice(OrderLine ol)
        {
            if (ol.M3stk > 0)
            {
                if (ol.Product.Category != ProductCategory.Product)
                {
                    if (m_dbUnit == "Pounds")
                        return (ol.BaseAmount / (ol.M3stk / 2000)).ToString("0.000");
                    else
                        return (ol.BaseAmount / ol.M3stk).ToString("0.000");
                }
                else
                {
                    return (ol.BaseAmount / ol.M3stk).ToString("0.00");
                }
            }
            else
            {
                // Returns zero instead of dividing by a zero Net. The M3stk branch is only taken
                // when M3stk is above zero, so it cannot divide by zero.
                if (ol.Net == 0) return "0.000";
                if (m_dbUnit == "Pounds")
                    return (ol.BaseAmount / (ol.Net / 2000)).ToString("0.000");
                else
                    return (ol.BaseAmount / ol.Net).ToString("0.000");
            }
        }

        private string GetTaxType(OrderLine ol)
        {
            // Any positive VAT percent gives type 1; zero or negative gives type 2.
            return ol.VATPercent > 0 ? "1" : "2";
        }

        /// <summary>
        /// Writes the invoice's tax row. It uses the ship-to fields set just before the call, zero
        /// quantity and price, a blank item ID, the tax description and tax account from settings,
        /// and the negated tax total, so a total of 7.5 is written as -7.50.
        /// </summary>
        private void WriteTransactionTax(Client customer, int invoiceNbr, decimal totalTax)
        {
            string input = GetCustomerID(customer) + ",";
            input += Escape(customer.Name).TrimEnd() + ",";
            input += invoiceNbr + ",";
            input += m_ToDate.ToString("MM/dd/yyyy") + ",";
            input += Escape(m_ShipToName) + ",";
            input += Escape(m_ShipToAddressLineOne) + ",";
            input += Escape(m_ShipToCity) + ",";
            input += m_ShipToState + ",";
            input += m_ShipToZip + ",";
            input += m_CustomerPO + ",";
            input += GetDueDate(null, customer) + ",";
            input += m_GLAccount + ",";
            input += m_SalesTaxID + ",";
            input += string.Empty + ",";
            input += m_NbrOfDistributions + ",";
            input += "0,";
            input += string.Empty + ",";
            input += m_TaxDescription + ",";
            input += m_TaxGLAccount + ",";
            input += "0,";
            input += "0,";
            input += (-1 * totalTax).ToString("0.00") + ",";
            input += m_SalesTaxAgencyID;

            // add the formatted line to the writer
            this.m_ExportWriterTransactions.WriteLine(input);

        }

        #endregion

        #region write clients to file
        /// <summary>
        /// Collects the distinct counterparties and writes one row each. Wholesalers get the
        /// orders' suppliers in a vendor file; other departments get the orders' clients in a
        /// customer file. This must run before ExportTransactions, whose sales loop iterates
        /// m_Clients.
        /// </summary>
        private void ExportClients(GenericCollection tickets)
        {
            if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Wholesaler)
            {
                //get unique Clients
                foreach (Order order in tickets)
                {
                    if (!m_Clients.ContainsKey(order.Supplier.ID))
                        m_Clients.Add(order.Supplier.ID, order.Supplier);
                }

                m_ExportWriterClients = new StreamWriter(WorkingPath + "\\VENDOR_" + DateTime.Now.ToString("MM_dd_yyyy_hhmmss") + ".csv", false, System.Text.Encoding.GetEncoding(1252));

                string customers = "VendorID, VendorName, Contact, Address-LineOne, Address-LineTwo, City, State, Zip, VendorType, Telephone1, Telephone2, Fax1, Email, Website, ExpenseAccount";


                m_ExportWriterClients.WriteLine(customers);

                foreach (Client client in m_Clients.Values)
                {
                    // The name fills both the vendor name and the contact columns, giving 15
                    // fields to match the header.
                    string input = client.RefNo + ",";
                    input += Escape(client.Name) + ",";
                    input += Escape(client.Name) + ",";
                    input += Escape(client.Address1) + ",";
                    input += Escape(client.Address2) + ",";
                    input += client.PostOffice + ",";
                    input += client.State + ",";
                    input += GetZip(client.PostCode.ToString()) + ",";
                    input += client.ClientGroup.Name + ",";
                    input += client.Tel1 + ",";
                    input += client.Tel2 + ",";
                    input += client.Fax1 + ",";
                    input += client.Email + ",";
                    input += client.Web + ",";
                    input += client.AccountNo;

                    m_ExportWriterClients.WriteLine(input);
                }
            }
            else
            {

                //get unique Clients
                foreach (Order order in tickets)
                {
                    if (!m_Clients.ContainsKey(order.Client.ID))
                        m_Clients.Add(order.Client.ID, order.Client);
                }


                m_ExportWriterClients = new StreamWriter(WorkingPath + "\\CUSTOMERS_" + DateTime.Now.ToString("MM_dd_yyyy_hhmmss") + ".csv", false, System.Text.Encoding.GetEncoding(1252));

                // normal csv
                string customers = "Customer ID, Customer Name, Bill to Contact First Name, Bill to Contact Last Name, Bill to Address-Line One, Bill to Address-Line Two, Bill to City, Bill to State, Bill to Zip, Customer Type, Telephone 1, Telephone 2, Fax Number, Customer Email, G/L Sales Account, Due Days, Customer Web Site";

                m_ExportWriterClients.WriteLine(customers);

                foreach (Client client in m_Clients.Values)
                {
                    // The escaped name fills both Customer ID and Customer Name. TermsOfPayment
                    // fills Due Days, and the contact names come from the client's first contact.
                    string input = Escape(client.Name) + ",";
                    input += Escape(client.Name) + ",";
                    input += GetClientContactFirstName(client.Contacts) + ",";
                    input += GetClientContactLastName(client.Contacts) + ",";
                    input += Escape(client.Address1) + ",";
                    input += Escape(client.Address2) + ",";
                    input += client.PostOffice + ",";
                    input += client.State + ",";
                    input += GetZip(client.PostCode.ToString()) + ",";
                    input += client.ClientGroup.Name + ",";
                    input += client.Tel1 + ",";
                    input += client.Tel2 + ",";
                    input += client.Fax1 + ",";
                    input += client.Email + ",";
                    input += m_GLAccount + ",";
                    input += client.TermsOfPayment.ToString() + ",";
                    input += client.Web + ",";

                    //write the formatted client line
                    m_ExportWriterClients.WriteLine(input);
                }
            }
        }
        #endregion

        #region write items to file
        /// <summary>
        /// Writes one row per distinct product across all order lines. The escaped name fills both
        /// the ID and description columns.
        /// </summary>
        private void ExportItems(GenericCollection tickets)
        {
            //get unique Product
            foreach (Order order in tickets)
            {
                foreach (OrderLine orderLine in order.Lines)
                {
                    if (!m_Products.ContainsKey(orderLine.Product.ID))
                        m_Products.Add(orderLine.Product.ID, orderLine.Product);
                }
            }

            m_ExportWriterItems = new StreamWriter(WorkingPath + "\\ITEMS_" + DateTime.Now.ToString("MM_dd_yyyy_hhmmss") + ".csv", false, System.Text.Encoding.GetEncoding(1252));

            // set default for buyers and customers
            string price = string.Empty;
            // Only the header label depends on the business type; the value written is always
            // product.UnitPrice.
            if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Wholesaler)
                price = "LastUnitCost";
            else
                price = "SalesPrice";

            // csv format
            string items = "ItemID, ItemDescription, " + price + ", GL Sales Account, GL Inventory Account, GL Cost of Sales, Stocking U/M, Item Note";

            //write column names then line by line						
            m_ExportWriterItems.WriteLine(items);


            foreach (Product product in m_Products.Values)
            {
                string input = Escape(product.Name) + ",";
                input += Escape(product.Name) + ",";
                input += product.UnitPrice + ",";
                input += m_GLAccount + ",";
                input += m_GLInventoryAccount + ",";
                input += m_GLCostOfSalesAcct + ",";
                input += "Ton ,";
                input += product.Remarks + ",";

                //write this product line
                m_ExportWriterItems.WriteLine(input);
            }
        }
        #endregion

        #region assign custom values
        private void AssignDateDue(Order ticket)
        {
            // Adds the client's TermsOfPayment in days to the order's S2_Datetime.
            m_DateDue = ticket.S2_Datetime.AddDays(ticket.Client.TermsOfPayment).ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// Only the client's first contact is used, split on single spaces. "Ann Marie Lee" gives
        /// "Ann" and stores "Marie" as the middle name. A double space yields an empty middle word,
        /// and a single word is returned with its whitespace removed.
        /// </summary>
        private string GetClientContactFirstName(GenericCollection contacts)
        {
            if (contacts.Count != 0)
            {
                ClientContact cContact = (ClientContact)contacts[0];
                string[] words = cContact.Name.Split(' ');
                if (words.Length == 0)
                {
                    m_ContactMiddleName = string.Empty;
                    return string.Empty;
                }
                else if (words.Length == 1)
                {
                    m_ContactMiddleName = string.Empty;
                    // remove whitespaces from the first name
                    return Regex.Replace(cContact.Name, @"\s+", "");
                }
                else
                {
                    m_ContactMiddleName = words[1];
                    return words[0];
                }
            }
            return string.Empty;
        }

        private string GetClientContactLastName(GenericCollection contacts)
        {
            if (contacts.Count != 0)
            {
                ClientContact cContact = (ClientContact)contacts[0];
                // Returns the first contact's SurName, or empty when the client has no contacts.
                return cContact.SurName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Quotes are doubled first, and then the value is wrapped if it holds a comma, quote or
        /// newline. Any input with a quote therefore ends up wrapped: a"b becomes "a""b", and a,b
        /// becomes "a,b".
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
        /// Reads the department's settings into fields. SalesTax supplies the agency ID,
        /// SalesTaxVendor the tax description and ARAccount the receivable account. The inventory
        /// account is always left empty.
        /// </summary>
        private void GetSageInfo()
        {
            m_SalesTaxID = DBAccess.GetAppSetting("SalesTaxID", string.Empty,
                                           null,
                                           BOLibrary.CurrentDepartment,
                                           null).Value.ToString();

            m_SalesTaxAgencyID = DBAccess.GetAppSetting("SalesTax", string.Empty,
                                            null,
                                            BOLibrary.CurrentDepartment,
                                            null).Value.ToString();

            m_TaxDescription = DBAccess.GetAppSetting("SalesTaxVendor", string.Empty,
                                            null,
                                            BOLibrary.CurrentDepartment,
                                            null).Value.ToString();

            m_TaxGLAccount = DBAccess.GetAppSetting("SalesTaxAccount", string.Empty,
                                            null,
                                            BOLibrary.CurrentDepartment,
                                            null).Value.ToString();

            m_GLAccount = DBAccess.GetAppSetting("ARAccount", string.Empty,
                                            null,
                                            BOLibrary.CurrentDepartment,
                                            null).Value.ToString();

            m_GLInventoryAccount = string.Empty;

            m_GLCostOfSalesAcct = DBAccess.GetAppSetting("COGSAccount", string.Empty,
                                            null,
                                            BOLibrary.CurrentDepartment,
                                            null).Value.ToString();
        }

    #endregion

        /// <summary>
        /// Split always returns at least one element, so this returns the text before the first
        /// space, or the whole string when there is none.
        /// </summary>
        private string GetCashAccount(string s)
        {
            string[] words = s.Split(' ');
            if (words.Length != 0)
                s = words[0];
            return s;
        }

        /// <summary>
        /// Returns the second space-separated word when there is one; otherwise it returns the
        /// input unchanged.
        /// </summary>
        private string GetInventoryAccount(string s)
        {
            string[] words = s.Split(' ');
            if (words.Length > 1)
                s = words[1];
            return s;
        }

        private string GetTime(string s)
        {
            string[] words = s.Split(' ');
            if (words.Length != 0)
                s = words[1];
            return s;
        }

        /// <summary>
        /// "12345 6789" gives "12345"; a value without a space is returned whole.
        /// </summary>
        private string GetZip(string s)
        {
            string[] words = s.Split(' ');
            if (words.Length != 0)
                s = words[0];
            return s;
        }

        private string GetUnit(string s)
        {
            string[] words = s.Split(' ');
            if (words.Length != 0)
                s = words[0];
            return s;
        }

        /// <summary>
        /// Reads the non-deleted AppDBUnit settings and maps the value "12" to "Tons" and "8" to
        /// "Pounds". Any other value shows a message and leaves the unit as it was. When several
        /// rows match, the last one recognised wins. When none match, the result is empty, which
        /// GetQuantity and GetUnitPrice treat as unscaled.
        /// </summary>
        private string GetDBUnit()
        {
            string unit = string.Empty;
            GenericCollection settings = new GenericCollection("AppSettings");
            settings.Criteria = "RecordDeleted = 0 AND Name = 'AppDBUnit'";
            settings.ReadCollection();
            foreach (AppSetting setting in settings)
            {
                if (setting.Value == "12")
                    unit = "Tons";
                else if (setting.Value == "8")
                    unit = "Pounds";
                else
                    MessageBox.Show("DB Unit is unknown.");
            }
            return unit;
        }

        private void RegisterExportTransactions(GenericCollection colOrders)
        {

            // The insert and SCOPE_IDENTITY run in one batch, so the returned text is the new
            // ExportedData ID. It is converted to int and stamped on every order.
            string exportID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) " +
                           "VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','SageSoftware') " +
                           "SELECT SCOPE_IDENTITY()");

            foreach (Order order in colOrders)
                order.ExportedID = Convert.ToInt32(exportID);

            // Saves the stamped orders inside the open transaction, so the caller's commit or
            // rollback covers both this save and the insert.
            colOrders.WriteCollection();
        }

        private void RegisterExportTransactions(GenericCollection colOrders, int firstInvNbr, int lastInvNbr)
        {


            // Also records the first and last invoice numbers. They are taken from
            // m_startingInvoiceNbr and m_lastInvoiceNbr, which the caller passes as the same
            // values.
            string exportID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType, FirstInvoiceNumber, LastInvoiceNumber) " +
                           "VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','SageSoftware'," + m_startingInvoiceNbr.ToString() + "," + m_lastInvoiceNbr.ToString() + ") " +
                           "SELECT SCOPE_IDENTITY()");

            foreach (Order order in colOrders)
                order.ExportedID = Convert.ToInt32(exportID);

            colOrders.WriteCollection();
        }

    }
}
