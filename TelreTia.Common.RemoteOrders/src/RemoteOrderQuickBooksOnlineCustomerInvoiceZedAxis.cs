/*
 * Writes a tab-separated IIF invoice file for the orders of one export run and records that run in
 * the database. ExportTransactionsWithIDs reads the orders, opens the file writer and a database
 * transaction, and can ask for a first invoice number. It then sorts the orders by client and,
 * with sales receipts on, sets cash and card lines aside. For each client it writes the column
 * header rows, one TRNS invoice row, SPL rows built per order line or per product, and then
 * ENDTRNS; the per-client totals, product lists and counters live in instance fields that the
 * group and write methods fill and reset in turn. At the end it stamps every order read with a new
 * export record ID, closes the file and commits, or rolls back and rethrows on any exception.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;
using TelreTia.Common;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.Windows.Forms;
using System.Globalization;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Export-only remote order: the input hooks of the base class are left empty and all work
    /// happens in ExportTransactionsWithIDs. Fields such as m_Transactions and m_SortedClients are
    /// never reset between calls, so a second call on the same instance carries over the first
    /// call's state.
    /// </summary>
    public class RemoteOrderQuickBooksOnlineCustomerInvoiceZedAxis : RemoteOrder
    {
        #region Private Members
        /// <summary>
        /// Opened on the export file in ExportTransactionsWithIDs and closed there on success or on
        /// cancel; every Write method appends to it.
        /// </summary>
        private TextWriter m_ExportWriter = null;
        private Dictionary<int, Client> m_Clients = new Dictionary<int, Client>();
        /// <summary>
        /// Clients to invoice, keyed by name, a tab and the ID, so invoices come out in name order
        /// and two clients with the same name stay apart; the ID is compared as text, so
        /// "Alpha\t12" sorts before "Alpha\t7".
        /// </summary>
        private SortedDictionary<string, Client> m_SortedClients = new SortedDictionary<string, Client>();
        /// <summary>
        /// Lines of cash orders, keyed by line ID so each line appears once and in ID order; filled
        /// only when the sales receipts setting is on.
        /// </summary>
        private SortedDictionary<int, OrderLine> m_SortedCashOrderLines = new SortedDictionary<int, OrderLine>();
        /// <summary>
        /// Lines of card orders, kept the same way as the cash lines above.
        /// </summary>
        private SortedDictionary<int, OrderLine> m_SortedCCOrderLines = new SortedDictionary<int, OrderLine>();
        /// <summary>
        /// Distinct products of the current client by category; GroupTransactionsByProduct fills
        /// these three and clears them at its end, so they never carry over to the next client.
        /// </summary>
        private Dictionary<int, Product> m_Products = new Dictionary<int, Product>();
        private Dictionary<int, Product> m_TransportProducts = new Dictionary<int, Product>();
        private Dictionary<int, Product> m_ServiceTaxProducts = new Dictionary<int, Product>();
        private Dictionary<int, Project> m_Projects = new Dictionary<int, Project>();

        /// <summary>
        /// Shared by two paths: GetClientProductDetails resets it for each product to spot the
        /// first matching line, and GetDocNum uses it to tell the first invoice number from later
        /// ones. In product grouping it is 1 again by the next client's header, so numbering still
        /// advances.
        /// </summary>
        private int m_Counter = 0;
        /// <summary>
        /// Number of order lines written or summed; returned as the export result.
        /// </summary>
        private int m_Transactions = 0;
        /// <summary>
        /// Running totals for the client being written: GetCustomerInvoiceTotals adds to them and
        /// the main loop zeroes them after each client.
        /// </summary>
        private decimal m_ClientTotalNetPrice = 0;
        private decimal m_ClientTotalPrice = 0;
        private decimal m_ClientTotalTax = 0;
        private int m_InvoiceCounter = 0;
        /// <summary>
        /// Unit name from GetDBUnit ("Tons", "Pounds", "Kilograms", "Tonn" or empty); it selects
        /// the divisor in the weight, quantity and price calculations.
        /// </summary>
        private string m_dbUnit = string.Empty;
        /// <summary>
        /// First number entered in the dialog and the last one handed out by GetDocNum; both are
        /// stored with the export record.
        /// </summary>
        private int m_startingInvoiceNbr = 0;
        private int m_lastInvoiceNbr = 0;
        /// <summary>
        /// Tax code written on invoice and detail rows; read from a setting at the start, and
        /// GetSalesTaxNameZenbelio can overwrite it.
        /// </summary>
        private string m_SalesTaxName = string.Empty;
        private string m_SalesTaxVendor = string.Empty;
        /// <summary>
        /// Set for each export from the UseDocumentLevelRounding setting (true only for "1"); it
        /// picks which VAT method of the order line is summed.
        /// </summary>
        private bool DocumentLevelRounding;

        // Global Variables
        DateTime m_FromDate = DateTime.MinValue;
        /// <summary>
        /// Export period; m_ToDate dates every invoice, receipt and grouped line, and both dates
        /// are stored with the export record.
        /// </summary>
        DateTime m_ToDate = DateTime.MinValue;
        string m_FileName = "";
        int m_UserId = 0;
        int m_departmentID = 0;

        /// <summary>
        /// Line number within the current product-grouped invoice, restarted at 1 for each client.
        /// </summary>
        int m_InvoiceLineCounter = 0;
        /// <summary>
        /// First project found for the product being grouped; cleared after each product line.
        /// </summary>
        Project m_Project = null;
        /// <summary>
        /// Sums for one product of one client, built by GetClientProductDetails and zeroed after
        /// that product's line is written.
        /// </summary>
        decimal m_ClientProductTotalWeight = 0;
        decimal m_ClientProductTotalPrice = 0;
        /// <summary>
        /// Totals of rounded base amounts over all cash and over all card lines, written as the
        /// amounts of the receipt headers.
        /// </summary>
        decimal m_CashTotalNetPrice = 0;
        decimal m_CCTotalNetPrice = 0;
        decimal totTaxAmount = 0;

        string QUOTE = "\"";
        string ESCAPED_QUOTE = "\"\"";
        /// <summary>
        /// Escape wraps a value in quotes when it holds any of these; tab is not among them.
        /// </summary>
        char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };

        #endregion

        #region Constructor
        /// <summary>
        /// Passes both arguments straight to the base class and does no setup of its own.
        /// </summary>
        public RemoteOrderQuickBooksOnlineCustomerInvoiceZedAxis(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
        #endregion

        #region Base Overrides
        public override void ReadRemoteOrders()
        {
            // No input when exporting
        }

        protected override void BuildFields()
        {
            // No input when exporting
        }

        /// <summary>
        /// Returning null means no external order is ever produced from input.
        /// </summary>
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            // No input when exporting
            return null;
        }

        protected override void ProcessOutput()
        {
        }

        /// <summary>
        /// The export writer is not released here; it is closed inside ExportTransactionsWithIDs.
        /// </summary>
        public override void Dispose()
        {
        }
        #endregion

        #region Export Default Appereance

        /// <summary>
        /// Returns the number of order lines counted into the file, or 0 when no orders match or
        /// the user cancels the invoice number dialog. With exportedID above 0 the orders of that
        /// earlier export are read again and no new export record is made; with 0, OrderIDs selects
        /// the orders and a new record is registered.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                #region Fetch Data

                GenericCollection colOrders = new GenericCollection("Orders");
                // With sales receipts on, orders of every payment type are read and split later;
                // without it the query itself leaves out cash, card and check orders.
                if (Convert.ToBoolean(DBAccess.GetAppSetting("QBSalesReceipts", false, null, department, null).Value))
                {
                    // SanitizeIdList reduces OrderIDs to comma-joined integers before they are
                    // placed in the criteria.
                    colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0'  AND ExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIdList(OrderIDs) + ")";
                    colOrders.ReadCollection();
                    // These early returns happen before the writer and the transaction are opened,
                    // so nothing has to be closed or rolled back.
                    if (colOrders.Count == 0)
                        return 0;
                }
                else
                {
                    colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND ExportedID = " + exportedID.ToString() : "Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND Id in (" + SanitizeIdList(OrderIDs) + ")";
                    colOrders.ReadCollection();
                    if (colOrders.Count == 0)
                        return 0;
                }
                #endregion    
        
                #region Settings

                DocumentLevelRounding = DBAccess.GetAppSetting("UseDocumentLevelRounding", false, null, department, null).Value == "1";

                // Global Variables
                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;

                // The current time down to the second in the name keeps runs from overwriting each
                // other's files, unless two runs start in the same second.
                m_FileName = "QuickBooksExport_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".IIF";

                // Opened to overwrite, with code page 1252, so the file is written in that
                // single-byte Windows encoding rather than UTF-8.
                m_ExportWriter = new StreamWriter(this.WorkingPath + "\\" + m_FileName, false, Encoding.GetEncoding(1252));

                // These two settings are read for the current department from BOLibrary, not for
                // the department argument.
                m_SalesTaxName = DBAccess.GetAppSetting("SalesTax", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();
                m_SalesTaxVendor = DBAccess.GetAppSetting("SalesTaxVendor", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();

                // From here on the transaction is open, so every later exit must either roll it
                // back or commit it.
                Engine.BeginTransaction();

                m_dbUnit = GetDBUnit();

                // The dialog runs inside the open transaction; the number entered becomes the
                // first DOCNUM.
                if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, department, null).Value))
                {
                    FirstInvoiceNumberForm form = new FirstInvoiceNumberForm();
                    DialogResult result = form.ShowDialog();
                    m_startingInvoiceNbr = form.FirstInvoiceNumber;

                    // On cancel the still empty file is closed and the transaction is rolled back.
                    if (!form.Continue)
                    {
                        m_ExportWriter.Close();
                        Engine.RollbackTransaction();
                        return 0;
                    }
                }

                #endregion

                #region Sort Transactions By Client

                // Each order is routed once: cash lines first, then card lines, else its client is
                // added to the invoice list, so check orders count as client invoices. Without
                // sales receipts every order only adds its client.
                foreach (Order order in colOrders)
                {
                    if (Convert.ToBoolean(DBAccess.GetAppSetting("QBSalesReceipts", false, null, department, null).Value))
                    {
                        if (order.Payment)
                        {
                            foreach (OrderLine orderLine in order.Lines)
                            {
                                if (!m_SortedCashOrderLines.ContainsKey(orderLine.ID))
                                    m_SortedCashOrderLines.Add(orderLine.ID, orderLine);
                                // Each line is rounded to cents before it is summed; for example
                                // 10.005 and 2.004 give 10.01 + 2.00 = 12.01.
                                m_CashTotalNetPrice += Math.Round(orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                        else if (order.PaymentCard)
                        {
                            foreach (OrderLine orderLine in order.Lines)
                            {
                                if (!m_SortedCCOrderLines.ContainsKey(orderLine.ID))
                                    m_SortedCCOrderLines.Add(orderLine.ID, orderLine);
                                m_CCTotalNetPrice += Math.Round(orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                        else if (!m_SortedClients.ContainsKey(order.Client.Name + "\t" + order.Client.ID.ToString()))
                            m_SortedClients.Add(order.Client.Name + "\t" + order.Client.ID.ToString(), order.Client);
                    }
                    else if (!m_SortedClients.ContainsKey(order.Client.Name + "\t" + order.Client.ID.ToString()))
                        m_SortedClients.Add(order.Client.Name + "\t" + order.Client.ID.ToString(), order.Client);
                }

                #endregion

                // Daily Cash
                if (BOLibrary.CurrentCompany.Name == "SAMPLE SALVAGE")
                {
                    // Receipts are written only for one company name; for other companies the cash
                    // and card lines gathered above do not reach the file, though their orders are
                    // still stamped at the end.
                    WriteCashSalesReceipt();
                    WriteCCSalesReceipt();
                }

                #region Wtite Transactions

                // Each client gets its own header rows, invoice and ENDTRNS, in the key order of
                // m_SortedClients.
                foreach (Client client in m_SortedClients.Values)
                {
                    #region Write Invioice Header
                    // The ! rows name the columns of the TRNS and SPL rows that follow; they are
                    // repeated before every invoice.
                    m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTIMESTAMP\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tDUEDATE\tTERMS\tPAID\tSHIPVIA\tSHIPDATE\tOTHER1\tFOB\tPONUM\tTEMPLATE\tEXCHANGERATE\tTAXCODE\t\t\t\t");
                    m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tPRICE\tQNTY\tINVITEM\tPAYMETH\tTAXABLE\tOTHER3\tREIMBEXP\tEXTRA\tTAXNAME\tINVENTORYSITE");
                    m_ExportWriter.WriteLine("!ENDTRNS");

                    // The grouping mode comes from the current department; any value other than
                    // the two named modes writes one SPL line per order line.
                    if (BOLibrary.CurrentDepartment.GroupInvoiceLinesBy == GroupInvoiceLinesBy.Product)
                        GroupTransactionsByProduct(colOrders, client);
                    else if (BOLibrary.CurrentDepartment.GroupInvoiceLinesBy == GroupInvoiceLinesBy.ProjectProduct)
                        GroupTransactionsByProjectProduct(colOrders, client);
                    else
                        GroupTransactionsByNone(colOrders, client);

                    // Totals are zeroed only after the invoice lines are written, because
                    // GetCustomerInvoiceTotals adds onto them rather than resetting them.
                    m_InvoiceCounter++;
                    m_ClientTotalTax = 0;
                    m_ClientTotalNetPrice = 0;
                    m_ClientTotalPrice = 0;

                    WriteEndTransaction();
                    #endregion
                }

                #endregion

                if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, department, null).Value))
                {
                    // Only a fresh export (ID 0) is registered; a re-export keeps the orders'
                    // existing export ID.
                    if(exportedID == 0)
                        RegisterExportTransactions(colOrders, m_startingInvoiceNbr, m_lastInvoiceNbr);
                }
                else
                {
                    if (exportedID == 0)
                        RegisterExportTransactions(colOrders);
                }

                m_ExportWriter.Flush();
                m_ExportWriter.Close();

                // The commit comes after the file is closed, so a failure while closing still
                // rolls back the order stamping.
                Engine.CommitTransaction();

                return m_Transactions;                
            }
            catch (Exception ex)
            {
                // Any failure, including one from the dialog or a file write, undoes the database
                // work and passes the exception on.
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        /// <summary>
        /// Splits on commas, trims each part, keeps every part that parses as an integer and
        /// rejoins them in invariant form; " 12, x,07" gives "12,7", and null or empty input gives
        /// an empty string.
        /// </summary>
        private string SanitizeIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
                return string.Empty;

            List<string> result = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                    result.Add(id.ToString(CultureInfo.InvariantCulture));
            }
            return string.Join(",", result.ToArray());
        }

        /// <summary>
        /// Writes one receipt transaction that holds every gathered cash line as an SPL row, in
        /// line-ID order; each line counts toward the returned total.
        /// </summary>
        private void WriteCashSalesReceipt()
        {
            WriteCashSalesReceiptHeader();
            foreach(OrderLine ol in m_SortedCashOrderLines.Values)
            {
                WriteTransactionDetails(ol.Order.Client, ol.Product, ol);
                m_Transactions++;
            }
            WriteEndTransaction();
        }

        /// <summary>
        /// Same as the cash receipt, using the gathered card lines.
        /// </summary>
        private void WriteCCSalesReceipt()
        {
            WriteCCSalesReceiptHeader();
            foreach (OrderLine ol in m_SortedCCOrderLines.Values)
            {
                WriteTransactionDetails(ol.Order.Client, ol.Product, ol);
                m_Transactions++;
            }
            WriteEndTransaction();
        }

        /// <summary>
        /// Builds the TRNS row of the cash receipt: transaction ID 0, m_ToDate as both timestamp
        /// and date, the receipts account, a fixed name and the cash total as amount. Its SPL
        /// column header ends at TAXNAME, without the inventory site column of the invoice header.
        /// </summary>
        private void WriteCashSalesReceiptHeader()
        {           
            m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTIMESTAMP\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tDUEDATE\tTERMS\tPAID\tSHIPVIA\tSHIPDATE\tOTHER1\tFOB\tPONUM\tTEMPLATE\tEXCHANGERATE\tTAXCODE\t\t\t\t");
            m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tPRICE\tQNTY\tINVITEM\tPAYMETH\tTAXABLE\tOTHER3\tREIMBEXP\tEXTRA\tTAXNAME\t");
            m_ExportWriter.WriteLine("!ENDTRNS");

            string line = "TRNS\t";
            
            line += "0" + "\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";
            line += "INVOICE\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";
            line += GetSalesReceiptsAccount() + "\t";
            line += "Daily Cash Transaction" + "\t";
            line += string.Empty + "\t";
            line += m_CashTotalNetPrice.ToString("0.00") + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += "N" + "\t";
            line += GetToPrint() + "\t";
            line += string.Empty + "\t";
            line += "NET 30" + "\t";
            line += "Y" + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += "Service Invoice" + "\t";
            line += string.Empty + "\t";
            line += "Sales Tax" + "\t";

            m_ExportWriter.WriteLine(line);            
        }

        /// <summary>
        /// Same layout as the cash header, with the card name and the card total.
        /// </summary>
        private void WriteCCSalesReceiptHeader()
        {
            m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTIMESTAMP\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tDUEDATE\tTERMS\tPAID\tSHIPVIA\tSHIPDATE\tOTHER1\tFOB\tPONUM\tTEMPLATE\tEXCHANGERATE\tTAXCODE\t\t\t\t");
            m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tPRICE\tQNTY\tINVITEM\tPAYMETH\tTAXABLE\tOTHER3\tREIMBEXP\tEXTRA\tTAXNAME\t");
            m_ExportWriter.WriteLine("!ENDTRNS");

            string line = "TRNS\t";

            line += "0" + "\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";
            line += "INVOICE\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";
            line += GetSalesReceiptsAccount() + "\t";
            line += "Daily CC Transaction" + "\t";
            line += string.Empty + "\t";
            line += m_CCTotalNetPrice.ToString("0.00") + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += "N" + "\t";
            line += GetToPrint() + "\t";
            line += string.Empty + "\t";
            line += "NET 30" + "\t";
            line += "Y" + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += "Service Invoice" + "\t";
            line += string.Empty + "\t";
            line += "Sales Tax" + "\t";

            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// Closes the transaction block opened by the last TRNS row; each header writer must be
        /// followed by exactly one call.
        /// </summary>
        private void WriteEndTransaction()
        {
            m_ExportWriter.WriteLine("ENDTRNS");
        }

        /// <summary>
        /// Writes one invoice for the client with one SPL line per distinct product. The first
        /// qualifying order supplies the TRNS header, after the client's totals are gathered.
        /// Products are then written in three passes, plain products, then transport, then service
        /// tax, so lines of any other category are not written in this mode.
        /// </summary>
        private void GroupTransactionsByProduct(GenericCollection colOrders, Client client)
        {
            // c records whether the header is written yet, so only the first matching order writes
            // it.
            int c = 0;

            #region Get product list
            m_InvoiceLineCounter = 1;
            foreach (Order ticket in colOrders)
            {
                if (ticket.Client.ID == client.ID && !ticket.Payment && !ticket.PaymentCard)
                {
                    if (c == 0)
                    {
                        GetCustomerInvoiceTotals(colOrders, client);
                        WriteInvoiceHeader(ticket, colOrders, client, ticket.Project);
                        c++;
                    }
                    foreach (OrderLine orderLine in ticket.Lines)
                    {
                        if (!m_Products.ContainsKey(orderLine.Product.ID) && orderLine.Product.Category == ProductCategory.Product)
                            m_Products.Add(orderLine.Product.ID, orderLine.Product);
                        if (!m_TransportProducts.ContainsKey(orderLine.Product.ID) && orderLine.Product.Category == ProductCategory.Transport)
                            m_TransportProducts.Add(orderLine.Product.ID, orderLine.Product);
                        if (!m_ServiceTaxProducts.ContainsKey(orderLine.Product.ID) && orderLine.Product.Category == ProductCategory.ServiceTax)
                            m_ServiceTaxProducts.Add(orderLine.Product.ID, orderLine.Product);
                    }
                }
            }
            #endregion

            #region Process Products
            // For each product the sums are built, the line is written, and the per-product fields
            // are zeroed for the next pass.
            foreach (Product product in m_Products.Values)
            {
                GetClientProductDetails(product, colOrders, client);
                WriteProductGroupedInvoiceLine(client, product);
                m_InvoiceLineCounter++;
                m_ClientProductTotalPrice = 0;
                m_ClientProductTotalWeight = 0;
                m_Project = null;
            }

            foreach (Product product in m_TransportProducts.Values)
            {
                GetClientProductDetails(product, colOrders, client);
                WriteProductGroupedInvoiceLine(client, product);
                m_InvoiceLineCounter++;
                m_ClientProductTotalPrice = 0;
                m_ClientProductTotalWeight = 0;
                m_Project = null;
            }

            foreach (Product product in m_ServiceTaxProducts.Values)
            {
                GetClientProductDetails(product, colOrders, client);
                WriteProductGroupedInvoiceLine(client, product);
                m_InvoiceLineCounter++;
                m_ClientProductTotalPrice = 0;
                m_ClientProductTotalWeight = 0;
                m_Project = null;
            }
            #endregion

            // Cleared so the next client starts with empty product lists.
            m_Products.Clear();
            m_TransportProducts.Clear();
            m_ServiceTaxProducts.Clear();
        }

        /// <summary>
        /// Adds up the weight and rounded base amount of every line of the product across the
        /// client's non-cash, non-card orders, counting each line in m_Transactions. Weight takes
        /// M3stk when it is non-zero, else Net, scaled by unit: with "Pounds", Net 4000 adds 2.0;
        /// with "Kilograms", Net 1500 adds 1.5; "Tons" or an empty unit adds the raw value.
        /// </summary>
        private void GetClientProductDetails(Product item, GenericCollection tickets, Client customer)
        {
            m_Counter = 0;

            foreach (Order ticket in tickets)
            {
                if (ticket.Client.ID == customer.ID && !ticket.Payment && !ticket.PaymentCard)
                {
                    foreach (OrderLine orderLine in ticket.Lines)
                    {
                        if (orderLine.Product.ID == item.ID)
                        {
                            // Only the first matching line sets m_Project, and only if its order
                            // has a project.
                            if (m_Counter == 0)
                            {
                                if (orderLine.Order.Project != null)
                                    m_Project = orderLine.Order.Project;
                                m_Counter++;
                            }

                            if (m_dbUnit == "Pounds")
                                m_ClientProductTotalWeight += orderLine.M3stk != 0 ? orderLine.M3stk / 2000 : orderLine.Net / 2000;
                            else if (m_dbUnit == "Kilograms")
                                m_ClientProductTotalWeight += orderLine.M3stk != 0 ? orderLine.M3stk / 1000 : orderLine.Net / 1000;
                            else if (m_dbUnit == "Tonn")
                                m_ClientProductTotalWeight += orderLine.M3stk != 0 ? orderLine.M3stk / 2204 : orderLine.Net / 2204;
                            else
                                m_ClientProductTotalWeight += orderLine.M3stk != 0 ? orderLine.M3stk : orderLine.Net;

                            m_ClientProductTotalPrice += Math.Round(orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);
                            m_Transactions++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the SPL line for one product group: the summed price as a negative amount and the
        /// summed weight as a negative quantity, so they offset the positive total on the TRNS row.
        /// </summary>
        private void WriteProductGroupedInvoiceLine(Client client, Product item)
        {
            string line = "SPL\t";
            line += item.ID.ToString() + "\t";
            line += "INVOICE\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";
            // An empty income account shows a warning but does not stop the export, and the line
            // is still written.
            if(item.QBIncomeAccount == string.Empty)
                MessageBox.Show("Warning: \n" + item.Name + " has an empty Income Account field.  \nPlease populate and regenerate export.");
            else
                line += item.QBIncomeAccount + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += ((-1) * m_ClientProductTotalPrice).ToString("0.00") + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += "N" + "\t";
            // The unit price is the total price divided by the total weight. For example, 150.00 /
            // 2.0 gives 75.000. With no weight the price is left empty.
            line += (m_ClientProductTotalWeight != 0 ? (m_ClientProductTotalPrice / m_ClientProductTotalWeight).ToString("0.000") : string.Empty) + "\t";
            line += ((-1) * m_ClientProductTotalWeight).ToString("0.00") + "\t";
            line += GetProductName(item) + "\t";
            line += string.Empty + "\t";
            // Here taxability depends on the client and the product, unlike the per-line rows,
            // where the order line's VAT percent decides.
            line += (IsTaxable(client, item) ? "Y" : "N") + "\t";
            line += "N" + "\t";
            line += "NOTHING" + "\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t"; 
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";

            m_ExportWriter.WriteLine(line);        
        }

        /// <summary>
        /// False for a tax-exempt client or when the product's VAT percent is zero or negative; a
        /// non-exempt client with a 7 percent product gives true.
        /// </summary>
        private bool IsTaxable(Client client, Product product)
        {
            if (client.TaxExempt)
                return false;
            else if (!(product.VATPercent > 0))
                return false;

            return true;
        }

        private void GroupTransactionsByProjectProduct(GenericCollection colOrders, Client client)
        {
        }

        /// <summary>
        /// Writes one invoice for the client with an SPL line for every line of every matching
        /// order, skipping cash and card orders; check orders are written.
        /// </summary>
        private void GroupTransactionsByNone(GenericCollection colOrders, Client client)
        {
            int c = 0;

            foreach (Order ticket in colOrders)
            {                
                if (ticket.PaymentCard)
                {
                    // Do not export CC to QB Online
                    continue;
                }
                else if (ticket.Payment)
                {
                    // Do not export Cash to QB Online
                    continue;
                }

                if (ticket.Client.ID == client.ID)
                {
                    // The header is written for the first matching order only, so that order's ID,
                    // project and run number stand for the whole invoice.
                    if (c == 0)
                    {
                        GetCustomerInvoiceTotals(colOrders, client);
                        WriteInvoiceHeader(ticket, colOrders, client, ticket.Project);
                        c++;
                    }
                    foreach (OrderLine orderLine in ticket.Lines)
                    {
                        WriteTransactionDetails(orderLine.Order.Client, orderLine.Product, orderLine);
                        m_Transactions++;
                    }
                }                
            }
        }

        /// <summary>
        /// Adds the client's rounded base amounts to the net total and their VAT to the tax total,
        /// rounding the tax to cents after each order, then sets the gross total. For two orders
        /// with VAT 0.333 each, the tax is 0.33 after the first order and 0.66 after the second; a
        /// net of 100.00 then gives a total of 100.66.
        /// </summary>
        private void GetCustomerInvoiceTotals(GenericCollection colOrders, Client client)
        {
            foreach (Order ticket in colOrders)
            {
                // Cash and card orders are left out of the invoice total.
                if (ticket.PaymentCard || ticket.Payment)
                    continue;

                if (ticket.Client.ID == client.ID)
                {
                    foreach (OrderLine orderLine in ticket.Lines)
                    {
                        m_ClientTotalNetPrice += Math.Round(orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);
                        // DocumentRoundedTotalVAT or LineRoundedTotalVAT is chosen by the rounding
                        // setting read at the start of the export.
                        m_ClientTotalTax += DocumentLevelRounding ? orderLine.DocumentRoundedTotalVAT() : orderLine.LineRoundedTotalVAT();
                    }
                    m_ClientTotalTax = Math.Round(m_ClientTotalTax, 2, MidpointRounding.AwayFromZero);
                }
            }
            m_ClientTotalPrice = m_ClientTotalNetPrice + m_ClientTotalTax;
        }

        /// <summary>
        /// Writes the TRNS row: the order's ID, m_ToDate as timestamp and date, the receivable
        /// account, the client total including tax, the next document number, a due date 30 days
        /// after m_ToDate, the run number in the OTHER1 column and the project's Address2 as the PO
        /// number.
        /// </summary>
        private void WriteInvoiceHeader(Order order, GenericCollection colOrders, Client client, Project project)
        {
            string line = "TRNS\t";
            line += order.ID.ToString() + "\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";
            line += "INVOICE\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";
            line += GetAccountsReceivableAccount() + "\t";
            line += GetClientName(client, project) + "\t";
            line += string.Empty + "\t"; // Class
            line += m_ClientTotalPrice.ToString("0.00") + "\t";
            line += GetDocNum() + "\t";
            line += string.Empty + "\t"; // Memo
            line += "N" + "\t"; // Clear
            line += GetToPrint() + "\t";
            line += m_ToDate.AddDays(30).ToString("MM/dd/yyyy") + "\t";
            line += GetTerms(client) + "\t";
            // Both callers pass only orders without cash or card flags, so this column comes out
            // N.
            line += (order.Payment || order.PaymentCard ? "Y" : "N") + "\t";
            line += GetShipVia(order) + "\t";
            line += string.Empty + "\t"; // Ship Date
            line += order.DepRunningNo.ToString() + "\t"; // Other1
            line += string.Empty + "\t";
            line += GetPO(order) + "\t";
            line += "Service Invoice" + "\t";
            line += string.Empty + "\t";
            line += GetSalesTaxName(client) + "\t";
            
            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// For one company name the pay method comes from the payment flags, tested in the order
        /// cash, check, card; for every other company it is the order's Custom2 value.
        /// </summary>
        private string GetPayMethod(Order order)
        {
            if (BOLibrary.CurrentCompany.Name == "SAMPLE SALVAGE")
            {
                if (order.Payment)
                    return "Cash";
                else if (order.PaymentCheck)
                    return "Check";
                else if (order.PaymentCard)
                    return "Credit";
                else
                    return string.Empty;
            }
            else
                return order.Custom2;
        }

        /// <summary>
        /// Fixed account name used by both receipt headers.
        /// </summary>
        private string GetSalesReceiptsAccount()
        {
            return "Undeposited Funds";
        }

        private string GetToPrint()
        {
            return "Y";
        }

        private string GetToSend()
        {
            return "N";
        }

        private string GetShipVia(Order order)
        {
            return string.Empty;
        }

        private string GetPO(Order order)
        {
            return order.Project.Address2;
        }

        /// <summary>
        /// Joins both address lines with one space.
        /// </summary>
        private string GetClientAddress(Client client)
        {
            return client.Address1 + " " + client.Address2;
        }

        private string GetTerms(Client client)
        {
            return "NET 30";
        }

        /// <summary>
        /// With auto numbering on, the first call returns the starting number and each later call
        /// returns the next one, prefixed with T except for one company name; a start of 500 gives
        /// T500, T501 and T502 for three invoices. With it off, the DOCNUM column is left empty.
        /// </summary>
        private string GetDocNum()
        {
            if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, BOLibrary.CurrentDepartment, null).Value))
            {
                // GetClientProductDetails also changes m_Counter; it is 0 only until the first
                // invoice or product has been handled.
                if (m_Counter == 0)
                    m_lastInvoiceNbr = m_startingInvoiceNbr;
                if (m_Counter != 0)
                    m_lastInvoiceNbr++;

                m_Counter++;
       
                if (BOLibrary.CurrentCompany.ToString() == "Example Materials")
                    return m_lastInvoiceNbr.ToString();
                else
                    return "T" + m_lastInvoiceNbr.ToString();
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Writes one SPL row for an order line: the delivery date or, if it is unset, the finish
        /// date; the negative base amount; the computed unit price and quantity; and the pay
        /// method, taxability, and run number with project name.
        /// </summary>
        private void WriteTransactionDetails(Client client, Product item, OrderLine orderLine)
        {
            string line = "SPL\t";
            line += orderLine.ID.ToString() + "\t";
            line += "INVOICE\t";
            line += (orderLine.Order.DeliveryDate != DateTime.MinValue ? orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") : orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy")) + "\t";

            if (orderLine.Product.QBIncomeAccount == string.Empty)
                MessageBox.Show("Warning: \n" + orderLine.Product.Name + " has an empty Income Account field.  \nPlease populate and regenerate export.");
            else
                line += orderLine.Product.QBIncomeAccount + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += GetAmount(orderLine).ToString("0.00") + "\t";
            line += string.Empty + "\t";
            line += GetDescription(orderLine) + "\t";
            line += "N" + "\t";
            line += GetLineUnitPrice(orderLine) + "\t"; // Unit Price
            line += GetQnty(orderLine) + "\t"; // Qty
            line += GetProductName(orderLine.Product) + "\t"; // Item
            line += GetPayMethod(orderLine.Order) + "\t"; // PayMethod
            line += GetTaxable(orderLine) + "\t";
            line += GetOther1(orderLine) + "\t"; // Tkt# | Project
            line += "NOTHING" + "\t";
            line += string.Empty + "\t"; // Extras
            line += GetSalesTaxName(client) + "\t";

            // For one company name only, an extra column carries the department name, and only on
            // Product-category lines.
            if (BOLibrary.CurrentCompany.ToString() == "Example Materials")
            {
                if (orderLine.Product.Category == ProductCategory.Product)
                    line += BOLibrary.CurrentDepartment.ToString() + "\t";
                else
                    line += string.Empty + "\t";
            }

            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// The description depends on the company name: the run number alone; the date, product
        /// name and ticket number joined together; or the product name. The latter two pass through
        /// Escape.
        /// </summary>
        private string GetDescription(OrderLine ol)
        {
            if (BOLibrary.CurrentCompany.Name == "SAMPLE SALVAGE")
                return ol.Order.DepRunningNo.ToString();
            else if (BOLibrary.CurrentCompany.ToString() == "Example Materials")
                return Escape((ol.Order.DeliveryDate != DateTime.MinValue ? ol.Order.DeliveryDate.ToString("MM/dd/yyyy") : ol.Order.Finish_DateTime.ToString("MM/dd/yyyy")) + " -- " + ol.Product.Name + " -- tk# " + ol.Order.DepRunningNo.ToString());
            else
                return Escape(ol.Product.Name);

        }

        /// <summary>
        /// Negated so that the split offsets the positive invoice total.
        /// </summary>
        private decimal GetAmount(OrderLine ol)
        {
            return -1 * ol.BaseAmount;
        }

        /// <summary>
        /// Reads the name of the client's group.
        /// </summary>
        private string GetClass(OrderLine ol)
        {
            return ol.Order.Client.ClientGroup.Name;
        }

        private string GetSalesTaxAccount()
        {
            return "Sales Tax Payable";
        }

        /// <summary>
        /// Exempt clients get "0.00"; others get the MVAFactor setting (default "7"), parsed with
        /// the invariant culture and printed in the current culture.
        /// </summary>
        private string GetSalesTax(Client client)
        {
            if (client.TaxExempt)
                return "0.00";
           
            return decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), CultureInfo.InvariantCulture).ToString();
        }

        /// <summary>
        /// Sets the shared tax code from the line's VAT percent rounded to a whole number, so 8.25
        /// gives "8%"; a zero or negative percent falls back to the SalesTax setting. The new value
        /// is used by every later row until it is set again.
        /// </summary>
        private void GetSalesTaxNameZenbelio(Client client, OrderLine orderLine)
        {
            if (orderLine.VATPercent > 0)
                m_SalesTaxName = orderLine.VATPercent.ToString("0") + "%";
            else
                m_SalesTaxName = DBAccess.GetAppSetting("SalesTax", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();
        }

        /// <summary>
        /// Falls back to "Sales Tax" when no tax code is set.
        /// </summary>
        private string GetSalesTaxName(Client client)
        {
            return m_SalesTaxName != string.Empty ? m_SalesTaxName : "Sales Tax";
        }

        private string GetTaxOther3()
        {
            return m_SalesTaxName != string.Empty ? m_SalesTaxName : "Sales Tax";
        }

        /// <summary>
        /// Returns the base amount per unit of quantity to two decimals, dividing by the same
        /// quantity as GetQnty but before it is rounded. For one company name, lines with M3stk
        /// above 0 divide by M3stk, or by M3stk/2000 for non-Product lines whose unit ID is not 6;
        /// lines without M3stk divide by Net/2000. Other companies follow m_dbUnit: "Pounds" with
        /// Net 6000 and base 300 gives 300 / 3 = 100.00. A zero Net with no M3stk makes the decimal
        /// division throw.
        /// </summary>
        private string GetLineUnitPrice(OrderLine ol)
        {
            if (BOLibrary.CurrentCompany.ToString() == "Example Materials")
            {
                if (ol.M3stk > 0)
                {
                    if (ol.Product.Category != ProductCategory.Product)
                    {
                        if (ol.Product.Unit.ID == 6)
                            return (ol.BaseAmount / ol.M3stk).ToString("0.00");
                        else
                            return (ol.BaseAmount / (ol.M3stk / 2000)).ToString("0.00");
                    }
                    else
                        return (ol.BaseAmount / ol.M3stk).ToString("0.00");
                }
                else
                {
                    return (ol.BaseAmount / (ol.Net / 2000)).ToString("0.00");
                }
            }
            else
            {
                if (ol.M3stk > 0)
                {
                    if (ol.Product.Category != ProductCategory.Product)
                    {
                        if (m_dbUnit == "Pounds")
                            return (ol.BaseAmount / (ol.M3stk / 2000)).ToString("0.00");
                        else if (m_dbUnit == "Kilograms")
                            return (ol.BaseAmount / (ol.M3stk / 1000)).ToString("0.00");
                        else if (m_dbUnit == "Tonn")
                            return ((ol.BaseAmount / (ol.M3stk / 2204))).ToString("0.00");
                        else
                            return ((ol.BaseAmount / ol.M3stk)).ToString("0.00");
                    }
                    else
                        return (ol.BaseAmount / ol.M3stk).ToString("0.00");
                }
                else
                {
                    if (m_dbUnit == "Pounds")
                        return (ol.BaseAmount / (ol.Net / 2000)).ToString("0.00");
                    else if (m_dbUnit == "Kilograms")
                        return (ol.BaseAmount / (ol.Net / 1000)).ToString("0.00");
                    else if (m_dbUnit == "Tonn")
                        return ((ol.BaseAmount / (ol.Net / 2204))).ToString("0.00");
                    else
                        return ((ol.BaseAmount / ol.Net)).ToString("0.00");
                }
            }
        }

        /// <summary>
        /// Returns the vendor setting or, when it is empty, shows a warning and returns an empty
        /// string.
        /// </summary>
        private string GetTaxVendorName()
        {
            if (m_SalesTaxVendor != string.Empty)
                return m_SalesTaxVendor;
            else
            {
                MessageBox.Show("Warning: \nThe Sales Tax Vendor field is empty.  \nPlease populate and regenerate export.");
                return string.Empty;
            }
        }

        private string GetTaxable(OrderLine ol)
        {
            return ol.VATPercent > 0 ? "Y" : "N";
        }

        /// <summary>
        /// Joins the order's run number and project name, giving for example "1042 | Main Street".
        /// </summary>
        private string GetOther1(OrderLine ol)
        {
            return ol.Order.DepRunningNo.ToString() + " | " + ol.Order.Project.Name;
        }

        /// <summary>
        /// Unit ID 6 maps to Load and every other unit maps to Ton.
        /// </summary>
        private string GetProductUM(OrderLine ol)
        {
            string result;
            if (ol.Product.Unit.ID == 6)
                result = "Load";
            else
                result = "Ton";
            return result;
        }

        /// <summary>
        /// Follows the same branches as GetLineUnitPrice and returns the quantity rounded away from
        /// zero to two decimals; Product-category lines with M3stk above 0 always return M3stk
        /// unscaled. With "Kilograms", M3stk 0 and Net 2345, it returns 2.345 rounded to 2.35.
        /// </summary>
        private string GetQnty(OrderLine ol) 
        {
            if (BOLibrary.CurrentCompany.ToString() == "Example Materials")
            {
                if (ol.M3stk > 0)
                {
                    if (ol.Product.Category != ProductCategory.Product)
                    {
                        if (ol.Product.Unit.ID == 6)
                            return ol.M3stk.ToString("0.00");
                        else
                            return Math.Round(ol.M3stk / 2000, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                    }
                    else
                        return ol.M3stk.ToString("0.00");
                }
                else
                {
                    return Math.Round(ol.Net / 2000, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                }
            }
            else
            {
                if (ol.M3stk > 0)
                {
                    if (ol.Product.Category != ProductCategory.Product)
                    {
                        if (m_dbUnit == "Pounds")
                            return Math.Round(ol.M3stk / 2000, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                        else if (m_dbUnit == "Kilograms")
                            return Math.Round(ol.M3stk / 1000, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                        else if (m_dbUnit == "Tonn")
                            return Math.Round(ol.M3stk / 2204, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                        else
                            return ol.M3stk.ToString("0.00");
                    }
                    else
                        return ol.M3stk.ToString("0.00");
                }
                else
                {
                    if (m_dbUnit == "Pounds")
                        return Math.Round(ol.Net / 2000, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                    else if (m_dbUnit == "Kilograms")
                        return Math.Round(ol.Net / 1000, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                    else if (m_dbUnit == "Tonn")
                        return Math.Round(ol.Net / 2204, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                    else
                        return ol.Net.ToString("0.00");
                }
            }
        }

        /// <summary>
        /// Reads every non-deleted AppDBUnit setting row and maps its value through four fixed
        /// codes to a unit name. The last row with a known code wins, and an unknown code shows a
        /// message. With no row the result stays empty, which the unit branches treat like Tons.
        /// </summary>
        private string GetDBUnit()
        {
            string result = string.Empty;

            GenericCollection appSettingCol = new GenericCollection("AppSettings");
            appSettingCol.Criteria = "RecordDeleted = 0 AND Name = 'AppDBUnit'";
            appSettingCol.ReadCollection();

            foreach (AppSetting appSetting in appSettingCol)
            {
                if (appSetting.Value == "12")
                    result = "Tons";
                else if (appSetting.Value == "8")
                    result = "Pounds";
                else if (appSetting.Value == "2")
                    result = "Kilograms";
                else if (appSetting.Value == "1")
                    result = "Tonn";
                else
                    MessageBox.Show("DB Unit is unknown.");
            }
            return result;
        }

        /// <summary>
        /// Doubles every quotation mark, then wraps the whole value in quotes if it holds a comma,
        /// quote or newline; He said "hi" becomes "He said ""hi""", while plain text is returned
        /// unchanged.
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
        /// Inserts one ExportedData row for the run and reads its new ID with SCOPE_IDENTITY. It
        /// then stamps that ID on every order read, cash and card orders included, and saves them
        /// inside the open transaction.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            string result = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES ("
                + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','QuickBooksOnlineZedAxis') SELECT SCOPE_IDENTITY()");

            foreach (Order order in colOrders)
                order.ExportedID = Convert.ToInt32(result);

            colOrders.WriteCollection();
        }

        /// <summary>
        /// Same registration, also storing the first and last invoice numbers; the stored numbers
        /// are taken from m_startingInvoiceNbr and m_lastInvoiceNbr.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders, int firstInvNbr, int lastInvNbr)
        {
            string result = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType, FirstInvoiceNumber, LastInvoiceNumber) VALUES ("
                + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'"
                + m_FileName + "','QuickBooksOnlineZedAxis'," + m_startingInvoiceNbr.ToString() + "," + m_lastInvoiceNbr.ToString() + ") SELECT SCOPE_IDENTITY()");
            
            foreach (Order order in colOrders)
            {
                order.ExportedID = Convert.ToInt32(result);
            }
            colOrders.WriteCollection();
        }
        
        #endregion
    }
}
