/*
 * Exports a chosen set of orders as a QuickBooks Online invoice CSV, with one invoice per client
 * and ordinary product. ExportTransactionsWithIDs loads the orders, opens the file, writes the
 * header and groups the orders by client. ExportTransactions finds each client's ordinary
 * products, and CreateClientProductInvoice totals the tax, then writes the product lines and
 * summed fee lines through WriteInvoiceLine. Running totals live in instance fields that
 * WriteInvoiceLine and the Get helpers read, so each total must be set before its line is written
 * and cleared after each invoice. On a first export the run is recorded in ExportedData and the
 * orders are stamped, all inside a database transaction that is rolled back on failure.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Globalization;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderQuickBooksOnlineProductInvoice : RemoteOrder
    {
        /// <summary>
        /// Product of the last transport-fee line summed. It is read only when the transport total
        /// is non-zero, which means it was set during the current invoice.
        /// </summary>
        private Product m_TransportProduct;
        /// <summary>
        /// Like m_TransportProduct, but set from the last tax-fee line and read only when the
        /// current invoice's service-tax total is non-zero.
        /// </summary>
        private Product m_ServiceTaxProduct;
        /// <summary>
        /// Set from the UseDocumentLevelRounding setting, where "1" means on. It chooses which VAT
        /// total each order line adds to the invoice tax.
        /// </summary>
        bool DocumentLevelRounding;

        /// <summary>
        /// Used by Escape: a value containing a comma, a quote or a line feed is wrapped in quotes,
        /// and its own quotes are doubled.
        /// </summary>
        string QUOTE = "\"";
        string ESCAPED_QUOTE = "\"\"";
        char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };

        public RemoteOrderQuickBooksOnlineProductInvoice(Department department, bool importLocally)
            : base(department, importLocally)
        {

        }

        public override void ReadRemoteOrders()
        {
        }

        protected override void BuildFields()
        {
        }

        protected override ExternalOrder ProcessInput(String remoteOrderGroupNumber, String remoteOrderNumber, String remoteOrderLineNumber)
        {
            return null;
        }

        protected override void ProcessOutput()
        {

        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// Created for each export over a new CSV file and closed after the last row. Each
        /// WriteInvoiceLine call appends one row to it.
        /// </summary>
        private TextWriter m_ExportWriterInvoices = null;   

        /// <summary>
        /// Distinct clients of the exported orders, keyed by ID, so each client is processed once
        /// however many orders it has.
        /// </summary>
        Dictionary<int, Client> m_Clients = new Dictionary<int, Client>();
        /// <summary>
        /// Ordinary-article products of the client being processed, keyed by ID. Cleared once that
        /// client's invoices are written.
        /// </summary>
        Dictionary<int, Product> m_ClientProducts = new Dictionary<int, Product>();
        /// <summary>
        /// Count of product lines written, returned by the export. Fee summary lines are not
        /// counted.
        /// </summary>
        int m_Transactions = 0;

        /// <summary>
        /// Quantity and amount of the product line about to be written. CreateClientProductInvoice
        /// overwrites them for each matched order line.
        /// </summary>
        decimal m_ClientProductWeight = 0;
        decimal m_ClientProductPrice = 0;
        /// <summary>
        /// Transport and tax-fee sums for the current invoice. They are built from the fee lines of
        /// orders that hold the product and reset after each invoice.
        /// </summary>
        decimal m_ClientProductTransportTotalWeight = 0;
        decimal m_ClientProductTransportTotalPrice = 0;
        decimal m_ClientProductServiceTaxTotalWeight = 0;
        decimal m_ClientProductServiceTaxTotalPrice = 0;
        /// <summary>
        /// When set, the ship-to columns are taken from this project instead of from the client.
        /// </summary>
        Project m_Project = null;
        /// <summary>
        /// Tax total of the current invoice. It is written once in TaxAmt and decides
        /// GetLineTaxable.
        /// </summary>
        decimal m_ClientProductTotalTax = 0;
        /// <summary>
        /// Written as RefNumber, so every row of one invoice shares it. It starts at 0 in a new
        /// instance and rises by one per invoice.
        /// </summary>
        int m_InvoiceCounter = 0;
        /// <summary>
        /// Rows written so far in the current invoice. Only the row written while this is 0 gets
        /// TaxAmt.
        /// </summary>
        int m_InvoiceLineCounter = 0;
        string m_SalesTaxName = string.Empty;
        string m_dbUnit = string.Empty;
        bool m_ThisTicketHasThisProduct = false;
        DateTime m_FromDate = DateTime.MinValue;
        DateTime m_ToDate = DateTime.MinValue;
        string m_FileName = "";
        int m_UserId = 0;
        int m_departmentID = 0;

        /// <summary>
        /// Exports either the orders already stamped with exportedID (a re-export) or the orders
        /// listed in OrderIDs. It returns the number of product lines written, or 0 without
        /// creating a file when no order matches. On any exception it rolls back and rethrows.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                GenericCollection colOrders = new GenericCollection("Orders");
                // A re-export selects by ExportedID and skips rows marked deleted. The ID-list
                // path filters only by ID, using the numeric entries that SanitizeIdList keeps.
                colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIdList(OrderIDs) + ")";
                colOrders.ReadCollection();

                if (colOrders.Count == 0)
                    return 0;

                DocumentLevelRounding = DBAccess.GetAppSetting("UseDocumentLevelRounding", false, null, department, null).Value == "1";
                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;
                // The name carries month, day, year and 24-hour time to the second. The same name
                // is stored in ExportedData.
                m_FileName = "QB_Online_Invoices_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".csv";

                // Overwrites any file of that name in WorkingPath and writes it in code page 1252.
                m_ExportWriterInvoices = new StreamWriter(WorkingPath + "\\" + m_FileName, false, Encoding.GetEncoding(1252));
                // Read for BOLibrary.CurrentDepartment rather than for the department argument.
                // When it is empty, WriteInvoiceLine writes "Sales Tax" instead.
                m_SalesTaxName = DBAccess.GetAppSetting("SalesTax", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();

                // The transaction covers the ExportedData insert and the order stamping, so a
                // failure undoes both. The CSV file is outside it.
                Engine.BeginTransaction();

                // Holds 45 names, in the same order as the 45 values that WriteInvoiceLine builds.
                string columnNames = "RefNumber, Customer, TxnDate, Due Date, ShipDate, ShipMethodName, ShipMethodId, SalesTerm, BillAddrLine1, BillAddrLine2, BillAddrLine3, BillAddrLine4, BillAddrLineCity, BillAddrLineState, BillAddrLinePostalCode, BillAddrLineCountry, ShipAddrLine1, ShipAddrLine2, ShipAddrLine3, ShipAddrLine4, ShipAddrLineCity, ShipAddrLineState, ShipAddrLinePostalCode, ShipAddrLineCountry, Note, Msg, BillEmail, ToBePrinted, ToBeEmailed, ShipAmt, ShipItem, TaxAmt, TaxRate, DiscountAmt, DiscountRate, DiscountTaxable, LineItem, LineQty, LineDesc, LineServiceDate, LineUnitPrice, LineAmount, LineTaxable, LineClass, Other";
                m_ExportWriterInvoices.WriteLine(columnNames);

                foreach (Order o in colOrders)
                    if (!m_Clients.ContainsKey(o.Client.ID))
                        m_Clients.Add(o.Client.ID, o.Client);

                foreach (Client client in m_Clients.Values)
                    ExportTransactions(colOrders, client);

                // Only a first export records ExportedData and stamps the orders. A re-export by
                // exportedID keeps the existing record.
                if (exportedID == 0)
                    RegisterExportTransactions(colOrders);

                m_ExportWriterInvoices.Flush();
                m_ExportWriterInvoices.Close();

                Engine.CommitTransaction();

                return m_Transactions;
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        /// <summary>
        /// Keeps only the entries that parse as integers and joins them again, so the criteria gets
        /// just digits, minus signs and commas. Example: "12, x,7" gives "12,7", and null or no
        /// valid entry gives an empty string.
        /// </summary>
        private string SanitizeIdList(string ids)
        {
            List<string> validIds = new List<string>();
            foreach (string id in (ids ?? string.Empty).Split(','))
            {
                int value;
                if (int.TryParse(id.Trim(), out value))
                    validIds.Add(value.ToString());
            }
            return string.Join(",", validIds);
        }

        /// <summary>
        /// A client with three distinct ordinary products gets three invoices. Transport and
        /// tax-fee products are not collected here; they reach invoices only as summed lines in
        /// CreateClientProductInvoice.
        /// </summary>
        private void ExportTransactions(GenericCollection colOrders, Client client)
        {
            foreach (Order o in colOrders)
            {
                if (o.Client.ID == client.ID)
                {
                    foreach (OrderLine ol in o.Lines)
                        if (!m_ClientProducts.ContainsKey(ol.Product.ID) && ol.Product.Category == ProductCategory.OrdinaryArticle)
                        {
                            m_ClientProducts.Add(ol.Product.ID, ol.Product);
                        }
                }
            }

            foreach (Product product in m_ClientProducts.Values)
            {
                CreateClientProductInvoice(colOrders, client, product);
            }
            m_ClientProducts.Clear();
        }

        /// <summary>
        /// Works in two passes over the orders. The first totals the tax; the second writes one row
        /// per matching order line. Then it adds one summary row each for transport and tax fees
        /// when their totals are non-zero, and finally resets the per-invoice fields.
        /// </summary>
        private void CreateClientProductInvoice(GenericCollection colOrders, Client client, Product item)
        {
            // The invoice's first line carries the tax, so it is totalled before any line is
            // written.
            foreach (Order o in colOrders)
            {
                if (o.Client.ID == client.ID)
                {
                    foreach (OrderLine ol in o.Lines)
                    {
                        if (ol.Product.ID == item.ID)
                            m_ClientProductTotalTax += DocumentLevelRounding ? ol.DocumentRoundedTotalVAT() : ol.LineRoundedTotalVAT();
                    }

                    // The running total is rounded after each client order, not once at the end.
                    // Example: an order adding 1.234 gives 1.23; a second adding 2.345 gives
                    // 3.575, which rounds away from zero to 3.58.
                    m_ClientProductTotalTax = Math.Round(m_ClientProductTotalTax, 2, MidpointRounding.AwayFromZero);
                }
            }

            foreach (Order o in colOrders)
            {
                if (o.Client.ID == client.ID)
                {
                    foreach (OrderLine ol in o.Lines)
                    {
                        if (ol.Product.ID == item.ID)
                            m_ThisTicketHasThisProduct = true;
                    }

                    // Only orders that hold the product contribute rows. Such an order's fee lines
                    // are summed into this invoice, so an order with two ordinary products adds
                    // its fees to both products' invoices.
                    if (m_ThisTicketHasThisProduct)
                    {
                        foreach (OrderLine ol in o.Lines)
                        {
                            if (ol.Product.ID == item.ID)
                            {
                                // The ship-to columns follow the latest matched line that has a
                                // project. The project then stays set for the later rows of the
                                // same invoice.
                                if (ol.Order.Project != null)
                                    m_Project = ol.Order.Project;

                                // The quantity is M3stk when it is positive, otherwise Net divided
                                // by 2000. Example: M3stk 0 with Net 4000 gives 2; M3stk 12 gives
                                // 12.
                                m_ClientProductWeight = ol.M3stk > 0 ? ol.M3stk : ol.Net / 2000;
                                // These fields are assigned, not added to, so each row shows only
                                // its own order line.
                                m_ClientProductPrice = Math.Round(ol.BaseAmount, 2, MidpointRounding.AwayFromZero);
                                WriteInvoiceLine(client, item, ol);
                                // Counting after the write makes the first product row the one
                                // that carries TaxAmt.
                                m_InvoiceLineCounter++;
                                m_Transactions++;
                            }

                            // The fee checks run on every line of the order, before or after the
                            // matched line, so all of that order's fees are summed.
                            if (ol.Product.Category == ProductCategory.TransportFee)
                                AddToClientProductTransportTotals(ol);

                            if (ol.Product.Category == ProductCategory.TaxFee)
                                AddToClientProductServiceTaxTotals(ol);
                        }
                    }
                }

                // Reset for every order, outside the client check, so each order is tested afresh.
                m_ThisTicketHasThisProduct = false;
            }

            // Fee rows are written with a null order line. For fee categories, GetLineDesc and
            // GetServiceDate never read it and return the product name and an empty date.
            if (m_ClientProductTransportTotalPrice != 0)
            {
                WriteInvoiceLine(client, m_TransportProduct, null);
                m_InvoiceLineCounter++;
            }

            if (m_ClientProductServiceTaxTotalPrice != 0)
            {
                WriteInvoiceLine(client, m_ServiceTaxProduct, null);
                m_InvoiceLineCounter++;
            }

            m_InvoiceCounter++;

            // Clearing these keeps one invoice's sums out of the next. The fee products stay set,
            // but they are read again only after new fee lines make a total non-zero.
            m_ClientProductTotalTax = 0;
            m_ClientProductPrice = 0;
            m_ClientProductWeight = 0;
            m_ClientProductServiceTaxTotalPrice = 0;
            m_ClientProductServiceTaxTotalWeight = 0;
            m_ClientProductTransportTotalPrice = 0;
            m_ClientProductTransportTotalWeight = 0;
            m_InvoiceLineCounter = 0;
            m_Project = null;
        }

        /// <summary>
        /// Adds the Net and the rounded BaseAmount of each of item's lines, in orders matching both
        /// the project and the customer, onto the current product fields. Net is not divided by
        /// 2000 here.
        /// </summary>
        private void GetClientProductDetails(Project proj, Product item, GenericCollection tickets, Client customer)
        {
            foreach (Order o in tickets)
                if (o.Project.ID == proj.ID && o.Client.ID == customer.ID)
                    foreach (OrderLine ol in o.Lines)
                        if (ol.Product.ID == item.ID)
                        {
                            m_ClientProductWeight += ol.Net;
                            m_ClientProductPrice += Math.Round(ol.BaseAmount, 2, MidpointRounding.AwayFromZero);
                        }
        }

        private void AddToClientProductTransportTotals(OrderLine ol)
        {
            m_TransportProduct = ol.Product;
            // The fee quantity divides by 2000 in both cases, whereas the product row uses M3stk
            // as it is. Example: M3stk 0 with Net 6000 adds 3; M3stk 4000 adds 2.
            m_ClientProductTransportTotalWeight += ol.M3stk > 0 ? ol.M3stk / 2000 : ol.Net / 2000;
            m_ClientProductTransportTotalPrice += Math.Round(ol.BaseAmount, 2, MidpointRounding.AwayFromZero);
        }

        private void AddToClientProductServiceTaxTotals(OrderLine ol)
        {
            m_ServiceTaxProduct = ol.Product;
            m_ClientProductServiceTaxTotalWeight += ol.M3stk > 0 ? ol.M3stk / 2000 : ol.Net / 2000;
            m_ClientProductServiceTaxTotalPrice += Math.Round(ol.BaseAmount, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Builds one row of 45 values from the client, m_Project and the current totals. The dates
        /// come from DateTime.Now, not from the order. The due date adds the client's
        /// TermsOfPayment days, while SalesTerm is always "Net 30".
        /// </summary>
        private void WriteInvoiceLine(Client client, Product item, OrderLine ol)
        {
            string stringToWrite = m_InvoiceCounter.ToString() + ",";
            stringToWrite = stringToWrite + GetClientName(client, null) + ",";
            stringToWrite = stringToWrite + DateTime.Now.ToString("MM/dd/yyyy") + ",";
            stringToWrite = stringToWrite + DateTime.Now.AddDays(client.TermsOfPayment).ToString("MM/dd/yyyy") + ",";
            stringToWrite = stringToWrite + DateTime.Now.ToString("MM/dd/yyyy") + ",";
            stringToWrite = stringToWrite + string.Empty + ",";
            stringToWrite = stringToWrite + string.Empty + ",";
            stringToWrite = stringToWrite + "Net 30" + ",";
            // Only names and address lines pass through Escape. City, state, postcode, email and
            // the line values are written as they are.
            stringToWrite = stringToWrite + Escape(client.Name) + ",";
            stringToWrite = stringToWrite + Escape(client.Address1) + ",";
            stringToWrite = stringToWrite + Escape(client.Address2) + ",";
            stringToWrite = stringToWrite + string.Empty + ",";
            stringToWrite = stringToWrite + client.PostOffice + ",";
            stringToWrite = stringToWrite + client.State + ",";
            stringToWrite = stringToWrite + client.PostCode.Code + ",";
            stringToWrite = stringToWrite + string.Empty + ",";
            stringToWrite = stringToWrite + (m_Project == null ? Escape(client.Name) : Escape(m_Project.Name)) + ",";
            stringToWrite = stringToWrite + (m_Project == null ? Escape(client.Address1) : Escape(m_Project.Address2)) + ",";
            stringToWrite = stringToWrite + (m_Project == null ? Escape(client.Address2) : Escape(m_Project.Address1)) + ",";
            stringToWrite = stringToWrite + string.Empty + ",";
            stringToWrite = stringToWrite + (m_Project == null ? client.PostOffice : m_Project.PostOffice) + ",";
            stringToWrite = stringToWrite + (m_Project == null ? client.State : m_Project.State) + ",";
            stringToWrite = stringToWrite + (m_Project == null ? client.PostCode.Code : m_Project.PostCode.Code) + ",";
            stringToWrite = stringToWrite + string.Empty + ",";
            stringToWrite = stringToWrite + string.Empty + ",";
            stringToWrite = stringToWrite + string.Empty + ",";
            stringToWrite = stringToWrite + client.Email + ",";
            stringToWrite = stringToWrite + "Y" + ",";
            stringToWrite = stringToWrite + "N" + ",";
            stringToWrite = stringToWrite + string.Empty + ",";
            stringToWrite = stringToWrite + string.Empty + ",";
            // TaxAmt gets the invoice's tax total only on the line written while the line counter
            // equals 0 and the tax is non-zero. Every other line leaves the column empty.
            stringToWrite = stringToWrite + (m_InvoiceLineCounter == 0 && m_ClientProductTotalTax != 0 ? m_ClientProductTotalTax.ToString("0.00") + "," : string.Empty + ",");
            // The TaxRate column holds the tax name rather than a rate.
            stringToWrite = stringToWrite + (m_SalesTaxName != string.Empty ? m_SalesTaxName : "Sales Tax") + ",";
            stringToWrite = stringToWrite + string.Empty + ",";
            stringToWrite = stringToWrite + string.Empty + ",";
            stringToWrite = stringToWrite + string.Empty + ",";
            stringToWrite = stringToWrite + GetProductName(item) + ",";
            stringToWrite = stringToWrite + GetLineQty(item) + ",";
            stringToWrite = stringToWrite + GetLineDesc(item, ol) + ",";
            stringToWrite = stringToWrite + GetServiceDate(item, ol) + ",";
            stringToWrite = stringToWrite + GetLineUnitPrice(item) + ",";
            stringToWrite = stringToWrite + GetLineAmount(item) + ",";
            stringToWrite = stringToWrite + GetLineTaxable(item) + ",";
            stringToWrite = stringToWrite + string.Empty + ",";
            stringToWrite = stringToWrite + string.Empty;

            m_ExportWriterInvoices.WriteLine(stringToWrite);
        }

        /// <summary>
        /// Picks the total by category. Fee rows show the invoice's fee sums; every other product
        /// shows the current line amount.
        /// </summary>
        private string GetLineAmount(Product item)
        {
            if (item.Category == ProductCategory.TransportFee)
                return m_ClientProductTransportTotalPrice.ToString("0.00");
            else if (item.Category == ProductCategory.TaxFee)
                return m_ClientProductServiceTaxTotalPrice.ToString("0.00");
            else
                return m_ClientProductPrice.ToString("0.00");
        }

        private string GetLineQty(Product item)
        {
            if (item.Category == ProductCategory.TransportFee)
                return m_ClientProductTransportTotalWeight.ToString("0.00");
            else if (item.Category == ProductCategory.TaxFee)
                return m_ClientProductServiceTaxTotalWeight.ToString("0.00");
            else
                return m_ClientProductWeight.ToString("0.00");
        }

        /// <summary>
        /// The unit price is amount divided by quantity, to three decimals. Example: 250.00 over
        /// 2.00 gives 125.000. An ordinary line with zero quantity gets an empty value.
        /// </summary>
        private string GetLineUnitPrice(Product item)
        {
            if (item.Category == ProductCategory.TransportFee)
                return (m_ClientProductTransportTotalPrice / m_ClientProductTransportTotalWeight).ToString("0.000");
            else if (item.Category == ProductCategory.TaxFee)
                return (m_ClientProductServiceTaxTotalPrice / m_ClientProductServiceTaxTotalWeight).ToString("0.000");
            else
                return m_ClientProductWeight != 0 ? (m_ClientProductPrice / m_ClientProductWeight).ToString("0.000") : string.Empty;
        }

        /// <summary>
        /// Because the tax total belongs to the whole invoice, every product row of one invoice
        /// gets the same flag. Fee rows always get N.
        /// </summary>
        private string GetLineTaxable(Product product)
        {
            if (product.Category == ProductCategory.OrdinaryArticle)
                if (m_ClientProductTotalTax > 0)
                    return "Y";
                else
                    return "N";
            else
                return "N";
        }

        /// <summary>
        /// Uses the order's DeliveryDate, falling back to Finish_DateTime when DeliveryDate is
        /// DateTime.MinValue.
        /// </summary>
        private string GetServiceDate(Product product, OrderLine ol)
        {
            if (product.Category == ProductCategory.OrdinaryArticle)
                return ol.Order.DeliveryDate != DateTime.MinValue ? ol.Order.DeliveryDate.ToString("MM/dd/yyyy") : ol.Order.Finish_DateTime.ToString("MM/dd/yyyy");
            else
                return string.Empty;
        }

        /// <summary>
        /// Example: ticket 12, vehicle T1 and product Sand give "Ticket #12 | Vehicle #T1 | Sand".
        /// </summary>
        private string GetLineDesc(Product product, OrderLine ol)
        {
            if (product.Category == ProductCategory.OrdinaryArticle)
                return "Ticket #" + ol.Order.DepRunningNo.ToString() + " | Vehicle #" + ol.Order.VehicleRegNo + " | " + product.Name;
            else
                return product.Name;
        }

        /// <summary>
        /// Example: a"b becomes a""b and then, because it contains a quote, "a""b". A value without
        /// any of those characters is returned unchanged.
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
        /// Inserts an ExportedData row with the department, the date range in invariant format, the
        /// user, the file name and the type. It reads back the new identity through SCOPE_IDENTITY,
        /// stamps it on each order and saves the orders, so a later call with that ID re-exports
        /// the same orders.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            string exportedID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','QuickBooksOnline') SELECT SCOPE_IDENTITY()");

            foreach (Order o in colOrders)
                o.ExportedID = Convert.ToInt32(exportedID);

            colOrders.WriteCollection();
        }
    }
}
