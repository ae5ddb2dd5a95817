/*
 * Exports a set of orders to a tab-separated QuickBooks IIF file, with one transaction block per
 * client. ExportTransactionsWithIDs reads the orders and collects their distinct clients in name
 * order. For each client it writes the IIF header rows, one TRNS invoice header taken from the
 * client's first order, one SPL split per order line, an optional discount split and a sales-tax
 * split, then ENDTRNS. Per-client totals sit in shared fields: GetCustomerInvoiceTotals fills them
 * before the header is written, and the export loop clears them after the tax split, so that order
 * of calls must hold. Invoice status and numbers are looked up per order in the Invoices table,
 * and new exports are registered in ExportedData inside one database transaction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using TelreTia.Common.BusinessObjects;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Only the export path does work; the remote-order reading overrides return nothing.
    /// </summary>
    public class RemoteOrderQuickBooksFenviVio : RemoteOrder
    {
        /// <summary>
        /// Set on each export from the UseDocumentLevelRounding setting, and true only when it
        /// equals "1". It picks which per-line VAT method GetCustomerInvoiceTotals sums.
        /// </summary>
        private bool DocumentLevelRounding;

        private string QUOTE = "\"";
        private string ESCAPED_QUOTE = "\"\"";
        /// <summary>
        /// Used by Escape: a value holding any of these characters is wrapped in quotes after its
        /// quotes are doubled.
        /// </summary>
        private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };

        /// <summary>
        /// Opened at the start of ExportTransactionsWithIDs, and flushed and closed before the
        /// commit; every Write method writes through it.
        /// </summary>
        private TextWriter m_ExportWriter = null;
        Dictionary<Int32, Client> m_Clients = new Dictionary<Int32, Client>();
        /// <summary>
        /// Keyed by client name plus ID, so iteration yields clients in name order.
        /// </summary>
        SortedDictionary<string, Client> m_SortedClients = new SortedDictionary<string, Client>();
        SortedDictionary<string, Product> m_SortedProducts = new SortedDictionary<string, Product>();
        Dictionary<Int32, Product> m_Products = new Dictionary<Int32, Product>();
        Dictionary<Int32, Product> m_TransportProducts = new Dictionary<Int32, Product>();
        Dictionary<Int32, Product> m_ServiceTaxProducts = new Dictionary<Int32, Product>();
        Dictionary<Int32, Project> m_Projects = new Dictionary<Int32, Project>();
        Int32 m_Counter = 0;
        /// <summary>
        /// Counts SPL detail lines written for order lines; it is the export's return value.
        /// </summary>
        Int32 m_Transactions = 0;
        decimal m_ClientTotalNetPrice = 0;
        /// <summary>
        /// Per-client accumulators filled by GetCustomerInvoiceTotals and reset after each client
        /// block is finished.
        /// </summary>
        decimal m_ClientTotalPrice = 0;
        decimal m_ClientTotalTax = 0;
        Int32 m_InvoiceCounter = 0;
        string m_dbUnit = string.Empty;
        /// <summary>
        /// Passed by reference to AddToInvoiceRange on each GetDocNum call; the pair is stored with
        /// the ExportedData row when invoice numbers are auto-assigned.
        /// </summary>
        int m_startingInvoiceNbr;
        int m_lastInvoiceNbr;

        string m_SalesTaxName = string.Empty;
        string m_SalesTaxVendor = string.Empty;
        /// <summary>
        /// True once any line of the current client belongs to a paid invoice; it drives the
        /// discount split and the tax split's transaction type.
        /// </summary>
        bool m_PaidInvoice = false;

        DateTime m_FromDate = DateTime.MinValue;
        DateTime m_ToDate = DateTime.MinValue;
        string m_FileName = "";
        int m_UserId = 0;
        int m_departmentID = 0;
        decimal m_ClientProductOnlyTotalPrice = 0;
        decimal totTaxAmount = 0;
        /// <summary>
        /// Cleared when an order has no invoice; the export then still writes and commits, but
        /// returns 0.
        /// </summary>
        bool m_GoodExport = true;
        /// <summary>
        /// Holds the invoice number most recently looked up by CheckIfInvoiceExists or GetDocNum.
        /// </summary>
        string m_CurrentInvoiceNumber = string.Empty;

        public RemoteOrderQuickBooksFenviVio(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }

        public override void ReadRemoteOrders()
        {
        }

        protected override void BuildFields()
        {
        }

        /// <summary>
        /// No remote order input is read here, so no ExternalOrder is produced.
        /// </summary>
        override protected ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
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
        /// Exports the orders already tagged with exportedID when it is positive, which is a
        /// re-export, or else the orders whose IDs are listed in OrderIDs. Returns the number of
        /// SPL detail lines written, or 0 when no order matches or an order lacked an invoice.
        /// dateFrom is stored only for the registration row, while dateTo dates every line. On an
        /// exception the database transaction is rolled back and the exception is rethrown.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                TelreTia.Common.BusinessObjects.GenericCollection colOrders = new TelreTia.Common.BusinessObjects.GenericCollection("Orders");
                // A positive exportedID selects the non-deleted orders from an earlier export.
                // Otherwise the ID list is first reduced to numeric values by SanitizeIdList and
                // then placed in the IN clause.
                colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0'  AND ExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIdList(OrderIDs) + ")";
                colOrders.ReadCollection();
                if (colOrders.Count == 0)
                    return 0;

                DocumentLevelRounding = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("UseDocumentLevelRounding", false, null, department, null).Value == "1";

                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;
                // The timestamp goes down to seconds, so exports run in the same minute get
                // distinct file names.
                m_FileName = "QuickBooksExport_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".IIF";

                // An existing file of that name is overwritten (append is false), and text is
                // written in the Windows-1252 code page.
                m_ExportWriter = new StreamWriter(WorkingPath + "\\" + m_FileName, false, System.Text.Encoding.GetEncoding(1252));

                // A SalesTax value of "NO TAX" suppresses the tax split; otherwise it names the
                // tax item. Both settings are read for the current department rather than the
                // department argument.
                m_SalesTaxName = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("SalesTax", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();
                m_SalesTaxVendor = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("SalesTaxVendor", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();

                // The transaction covers the invoice lookups, the ExportedData insert and the
                // order updates. It is committed even when m_GoodExport has turned false.
                Engine.BeginTransaction();

                // Read once, so GetQnty and GetLineUnitPrice convert every line with the same
                // unit.
                m_dbUnit = GetDBUnit();
                foreach (Order order in colOrders)
                {
                    // Clients are keyed by name and ID, so blocks stay in name order and clients
                    // sharing a name are still exported separately.
                    string clientKey = order.Client.Name + "\u0001" + order.Client.ID.ToString();
                    // A client with several orders is added once, so all its orders land in one
                    // block.
                    if (!m_SortedClients.ContainsKey(clientKey))
                        m_SortedClients.Add(clientKey, order.Client);
                }

                // The three IIF definition rows are written again at the start of every client
                // block.
                foreach (TelreTia.Common.BusinessObjects.Client client in m_SortedClients.Values)
                {
                    m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tNAMEISTAXABLE\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5\tDUEDATE\tTERMS\tPAID\tPAYMETH\tSHIPVIA\tSHIPDATE\tOTHER1\tREP\tFOB\tPONUM\tINVTITLE\tINVMEMO\tSADDR1\tSADDR2\tSADDR3\tSADDR4\tSADDR5\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\tTOSEND\tISAJE");
                    m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tQNTY\tPRICE\tINVITEM\tPAYMETH\tTAXABLE\tVALADJ\tREIMBEXP\tSERVICEDATE\tOTHER2\tOTHER3\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA");
                    m_ExportWriter.WriteLine("!ENDTRNS");
                    GroupTransactionsByNone(colOrders, client);
                    // The discount split is written only for clients in group 2 that have a paid
                    // invoice. m_PaidInvoice was set by GetCustomerInvoiceTotals inside
                    // GroupTransactionsByNone just above.
                    if (client.ClientGroup.ID == 2 && m_PaidInvoice)
                        WriteDiscountLine(colOrders, client);
                    if (m_SalesTaxName == "NO TAX")
                    {
                    }
                    else
                        WriteTaxLine(client, null);

                    // The totals and the paid flag are cleared only after WriteTaxLine has read
                    // m_ClientTotalTax and m_PaidInvoice. Clearing them earlier would zero the tax
                    // split and change its transaction type.
                    m_InvoiceCounter++;
                    m_ClientTotalTax = 0;
                    m_ClientTotalNetPrice = 0;
                    m_ClientTotalPrice = 0;
                    m_ClientProductOnlyTotalPrice = 0;
                    m_PaidInvoice = false;
                    WriteEndTransaction();
                }

                // The invoice range passed here is the first and last invoice number GetDocNum
                // wrote.
                if (Convert.ToBoolean(TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, department, null).Value))
                {
                    // Only a fresh export (exportedID 0) is registered. A re-export leaves the
                    // existing ExportedData row and the order tags as they are.
                    if (exportedID == 0)
                        RegisterExportTransactions(colOrders, m_startingInvoiceNbr, m_lastInvoiceNbr);
                }
                else
                {
                    if (exportedID == 0)
                        RegisterExportTransactions(colOrders);
                }

                // The file is completed before the commit, so a failure while closing it still
                // rolls back the registration.
                m_ExportWriter.Flush();
                m_ExportWriter.Close();

                Engine.CommitTransaction();
                // When an invoice was missing, the file and the registration are still kept, but
                // the caller is told 0.
                if (!m_GoodExport)
                    return 0;

                return m_Transactions;
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        /// <summary>
        /// Splits on commas, trims spaces and single quotes, and keeps only parts that parse as
        /// long. For example, "'12', 7,x" becomes "12,7". Null or fully non-numeric input yields an
        /// empty string.
        /// </summary>
        private static string SanitizeIdList(string ids)
        {
            List<string> parts = new List<string>();
            if (ids != null)
            {
                foreach (string part in ids.Split(','))
                {
                    long id;
                    if (long.TryParse(part.Trim().Trim('\''), out id))
                        parts.Add(id.ToString());
                }
            }
            return string.Join(",", parts);
        }

        private void WriteEndTransaction()
        {
            m_ExportWriter.WriteLine("ENDTRNS");
        }

        /// <summary>
        /// A tax-exempt client makes every product non-taxable; otherwise only a positive VAT
        /// percent counts as taxable.
        /// </summary>
        private bool IsTaxable(Client client, Product product)
        {
            if (client.TaxExempt)
                return false;
            else if (product.VATPercent > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Walks every order of the given client. Each order is checked for an invoice, and the
        /// first matching order triggers the totals and the single TRNS header, so that order's
        /// invoice number, project and status head the whole block. Every line of every matching
        /// order then gets an SPL line.
        /// </summary>
        private void GroupTransactionsByNone(TelreTia.Common.BusinessObjects.GenericCollection colOrders, Client client)
        {
            int i = 0;
            foreach (Order order in colOrders)
            {
                if (order.Client.ID == client.ID)
                {
                    CheckIfInvoiceExists(order);
                    if (i == 0)
                    {
                        GetCustomerInvoiceTotals(colOrders, client);
                        WriteInvoiceHeader(order, colOrders, client, order.Project);
                        i++;
                    }
                    foreach (TelreTia.Common.BusinessObjects.OrderLine orderLine in order.Lines)
                    {
                        WriteTransactionDetails(orderLine.Order.Client, orderLine.Product, orderLine);
                        m_Transactions++;
                    }
                }
            }
        }

        /// <summary>
        /// Sums the cent-rounded base amounts and VAT of all the client's lines into the shared
        /// fields. Example: net 1000.00 and tax 70.00 for a group-2 client with a paid invoice and
        /// a product-only total of 1000.00 gives a 2% discount of 20.00, so the total is 1050.00.
        /// </summary>
        private void GetCustomerInvoiceTotals(TelreTia.Common.BusinessObjects.GenericCollection colOrders, Client client)
        {
            foreach (Order order in colOrders)
            {
                if (order.Client.ID == client.ID)
                {
                    foreach (TelreTia.Common.BusinessObjects.OrderLine orderLine in order.Lines)
                    {
                        m_ClientTotalNetPrice += Math.Round(orderLine.BaseAmount, 2, System.MidpointRounding.AwayFromZero);
                        // Status is queried per line, so a single line of a paid order marks the
                        // whole client block as paid.
                        if (client.ClientGroup.ID == 2 && GetInvoiceStatus(order))
                        {
                            // Only lines whose product category is PRODUCT and whose unit category
                            // is MEASURE add to the base used for the discount.
                            if (orderLine.Product.Category == ProductCategory.PRODUCT & orderLine.Product.Unit.Category == (int)UnitCategory.MEASURE)
                                m_ClientProductOnlyTotalPrice += Math.Round(orderLine.BaseAmount, 2, System.MidpointRounding.AwayFromZero);
                            m_PaidInvoice = true;
                        }
                        m_ClientTotalTax += DocumentLevelRounding ? orderLine.DocumentRoundedTotalVAT() : orderLine.LineRoundedTotalVAT();
                    }
                    // Tax is rounded to cents after each order, so the client's tax total is a
                    // running rounded sum.
                    m_ClientTotalTax = Math.Round(m_ClientTotalTax, 2, System.MidpointRounding.AwayFromZero);
                }
            }
            if (client.ClientGroup.ID == 2 && m_PaidInvoice)
                m_ClientTotalPrice = m_ClientTotalNetPrice + m_ClientTotalTax - GetDiscountPrice();
            else
                m_ClientTotalPrice = m_ClientTotalNetPrice + m_ClientTotalTax;

        }

        /// <summary>
        /// Returns true only when the first linked invoice row has status "Paid".
        /// </summary>
        private bool GetInvoiceStatus(Order order)
        {
            System.Data.DataSet ds1 = Engine.ExtecuteSQLReturnDataset("SELECT Status FROM Invoices WHERE InvoiceNumber in (SELECT InvoiceNumber From Orders WHERE ID = " + order.ID.ToString() + ")");

            // An order with no linked invoice counts as unpaid.
            if (ds1.Tables[0].Rows.Count > 0 && ds1.Tables[0].Rows[0][0].ToString() == "Paid")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Builds the 41 TRNS columns in the order of the !TRNS row. The AMOUNT is the positive
        /// client total, which the negated split amounts offset.
        /// </summary>
        private void WriteInvoiceHeader(Order order, TelreTia.Common.BusinessObjects.GenericCollection colOrders, Client client, Project project)
        {
            string line = "TRNS" + "\t";
            line = line + order.ID.ToString() + "\t";
            line = line + GetTrnsType(order) + "\t";
            line = line + m_ToDate.ToString("MM/dd/yyyy") + "\t";
            line = line + GetAccount(order) + "\t";
            line = line + GetClientName(client, project) + "\t";
            line = line + GetHeaderClass() + "\t";
            line = line + m_ClientTotalPrice.ToString("0.00") + "\t";
            // GetDocNum fills both DOCNUM and MEMO, so each header passes the same invoice number
            // to AddToInvoiceRange twice.
            line = line + GetDocNum(order) + "\t";
            line = line + GetDocNum(order) + "\t";
            line = line + "N" + "\t";
            line = line + GetToPrint() + "\t";
            line = line + "Y" + "\t";
            line = line + GetClientAddress1(client) + "\t";
            line = line + GetClientAddress2(client) + "\t";
            // ADDR3 is built from the client's post office, state and post code.
            line = line + order.Client.PostOffice + ", " + order.Client.State + " " + order.Client.PostCode.Code + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            // The due date is 30 days after the export end date, matching the fixed "NET 30"
            // terms.
            line = line + m_ToDate.AddDays(30).ToString("MM/dd/yyyy") + "\t";
            line = line + GetTerms(client) + "\t";
            line = line + "Y" + "\t";
            line = line + GetPayType(order) + "\t";
            line = line + GetShipVia(order) + "\t";
            line = line + string.Empty + "\t";
            line = line + order.DepRunningNo.ToString() + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + GetPO(order) + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            // The ship-to address lines come from the order's project.
            line = line + order.Project.Address1 + "\t";
            line = line + order.Project.PostOffice + " " + order.Project.PostCode.PostRegion.Name + " " + order.Project.PostCode.Code + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + GetToSend() + "\t";
            line = line + "N";
            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// Maps the first linked invoice row to a payment method. "Cash" and "Check" pass through
        /// unchanged. For "Card", Remarks picks the brand from an abbreviation or an upper-case or
        /// title-case name, so "M" gives "MasterCard". Anything else gives an empty string.
        /// </summary>
        private string GetPayType(Order order)
        {
            if (order != null)
            {
                System.Data.DataSet ds1 = Engine.ExtecuteSQLReturnDataset("SELECT Remarks, PaymentType FROM Invoices WHERE InvoiceNumber in (SELECT InvoiceNumber From Orders WHERE ID = " + order.ID.ToString() + ")");

                if (ds1.Tables[0].Rows[0][1].ToString() == "Cash")
                    return "Cash";
                else if (ds1.Tables[0].Rows[0][1].ToString() == "Check")
                    return "Check";
                else if (ds1.Tables[0].Rows[0][1].ToString() == "Card")
                {
                    if (ds1.Tables[0].Rows[0][0].ToString() == "V" || ds1.Tables[0].Rows[0][0].ToString() == "VISA" || ds1.Tables[0].Rows[0][0].ToString() == "Visa")
                        return "VISA";
                    else if (ds1.Tables[0].Rows[0][0].ToString() == "M" || ds1.Tables[0].Rows[0][0].ToString() == "MASTERCARD" || ds1.Tables[0].Rows[0][0].ToString() == "Mastercard")
                        return "MasterCard";
                    else if (ds1.Tables[0].Rows[0][0].ToString() == "A" || ds1.Tables[0].Rows[0][0].ToString() == "AMERICAN EXPRESS" || ds1.Tables[0].Rows[0][0].ToString() == "American Express")
                        return "American Express";
                    else if (ds1.Tables[0].Rows[0][0].ToString() == "D" || ds1.Tables[0].Rows[0][0].ToString() == "DISCOVER" || ds1.Tables[0].Rows[0][0].ToString() == "Discover")
                        return "Discover";
                    else if (ds1.Tables[0].Rows[0][0].ToString() == "DC" || ds1.Tables[0].Rows[0][0].ToString() == "DEBIT CARD" || ds1.Tables[0].Rows[0][0].ToString() == "Debit Card")
                        return "Debit Card";
                    else
                        return string.Empty;
                }
                else
                    return string.Empty;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// With an order, its invoice's status decides between CASH SALE and INVOICE, and the first
        /// linked invoice row is read, so the order needs one. With null, as passed from
        /// WriteTaxLine, the block's m_PaidInvoice decides instead.
        /// </summary>
        private string GetTrnsType(Order order)
        {
            if (order != null)
            {
                System.Data.DataSet ds1 = Engine.ExtecuteSQLReturnDataset("SELECT Status FROM Invoices WHERE InvoiceNumber in (SELECT InvoiceNumber From Orders WHERE ID = " + order.ID.ToString() + ")");

                if (ds1.Tables[0].Rows[0][0].ToString() == "Paid")
                    return "CASH SALE";
                else
                    return "INVOICE";
            }
            else
            {
                if (m_PaidInvoice)
                    return "CASH SALE";
                else
                    return "INVOICE";
            }
        }

        private string GetHeaderClass()
        {
            return string.Empty;
        }

        /// <summary>
        /// Paid invoices post to Undeposited Funds and unpaid ones to Accounts Receivable; the
        /// first linked invoice row is read.
        /// </summary>
        private string GetAccount(Order order)
        {
            System.Data.DataSet ds1 = Engine.ExtecuteSQLReturnDataset("SELECT Status FROM Invoices WHERE InvoiceNumber in (SELECT InvoiceNumber From Orders WHERE ID = " + order.ID.ToString() + ")");

            if (ds1.Tables[0].Rows[0][0].ToString() == "Paid")
                return "Undeposited Funds";
            else
                return "Accounts Receivable";
        }

        private string GetPayMethod(Order order)
        {
            return (order.Custom2);
        }

        private string GetSalesReceiptsAccount()
        {
            return "Deposits on Hand";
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

        /// <summary>
        /// The project's Address2 fills the PONUM column.
        /// </summary>
        private string GetPO(Order order)
        {
            return order.Project.Address2;
        }

        private string GetClientName(Client client)
        {
            return client.Name;
        }

        /// <summary>
        /// ADDR1 carries the client name, so the street lines start at ADDR2.
        /// </summary>
        private string GetClientAddress1(Client client)
        {
            return client.Name;
        }

        private string GetClientAddress2(Client client)
        {
            return client.Address1 + " " + client.Address2;
        }

        private string GetTerms(Client client)
        {
            return "NET 30";
        }

        /// <summary>
        /// On success, the number is recorded through AddToInvoiceRange. When the lookup throws,
        /// for example because no invoice row exists, DOCNUM is left empty and the export is marked
        /// bad.
        /// </summary>
        private string GetDocNum(Order order)
        {
            try
            {
                System.Data.DataSet ds1 = Engine.ExtecuteSQLReturnDataset("SELECT InvoiceNumber FROM Invoices WHERE InvoiceNumber in (SELECT InvoiceNumber From Orders WHERE ID = " + order.ID.ToString() + ")");
                m_CurrentInvoiceNumber = ds1.Tables[0].Rows[0][0].ToString();
                AddToInvoiceRange(m_CurrentInvoiceNumber, ref m_startingInvoiceNbr, ref m_lastInvoiceNbr);
                return m_CurrentInvoiceNumber;
            }
            catch (Exception)
            {
                m_GoodExport = false;
                return string.Empty;
            }
        }

        /// <summary>
        /// When no invoice row exists, shows a modal warning with the ticket number and marks the
        /// export bad. The export keeps running, so that order's lines are still written.
        /// </summary>
        private void CheckIfInvoiceExists(Order order)
        {
            try
            {
                System.Data.DataSet ds1 = Engine.ExtecuteSQLReturnDataset("SELECT InvoiceNumber FROM Invoices WHERE InvoiceNumber in (SELECT InvoiceNumber From Orders WHERE ID = " + order.ID.ToString() + ")");
                m_CurrentInvoiceNumber = (ds1.Tables[0].Rows[0][0].ToString());
            }
            catch (Exception)
            {
                MessageBox.Show("WARNING: \nNo invoice created for Ticket# " + order.DepRunningNo.ToString() + ".  \nPlease create invoice and re-export.");
                m_GoodExport = false;
            }
        }

        /// <summary>
        /// Builds one SPL line per order line, in the column order of the !SPL row.
        /// </summary>
        private void WriteTransactionDetails(Client client, Product item, OrderLine orderLine)
        {
            string line = "SPL" + "\t";
            line = line + orderLine.WheighingNo.ToString() + "\t";
            line = line + GetTrnsType(orderLine.Order) + "\t";
            line = line + m_ToDate.ToString("MM/dd/yyyy") + "\t";

            if (orderLine.Product.QBIncomeAccount == string.Empty)
                MessageBox.Show("Warning: \n" + orderLine.Product.Name + " has an empty Income Account field.  \nPlease populate and regenerate export.");
            else
                line = line + orderLine.Product.QBIncomeAccount + "\t";

            line = line + string.Empty + "\t";
            line = line + GetDetailsClass(orderLine) + "\t";
            // The amount is negated, so it has the opposite sign to the header total.
            line = line + GetAmount(orderLine).ToString("0.00") + "\t";
            line = line + string.Empty + "\t";
            line = line + GetDescription(orderLine) + "\t";
            line = line + "N" + "\t";
            line = line + GetQnty(orderLine) + "\t";
            line = line + GetLineUnitPrice(orderLine) + "\t";
            line = line + GetProductName(orderLine.Product) + "\t";
            line = line + string.Empty + "\t";
            line = line + GetTaxable(orderLine) + "\t";
            line = line + "N" + "\t";
            line = line + "NOTHING" + "\t";
            // The service date is the delivery date when one is set, and otherwise the order's
            // finish time.
            line = line + (orderLine.Order.DeliveryDate != DateTime.MinValue ? orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") : orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy")) + "\t";
            // GetOther1 fills OTHER2 and GetOther2 fills OTHER3, following the !SPL column order.
            line = line + GetOther1(orderLine) + "\t";
            line = line + GetOther2(orderLine) + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            m_ExportWriter.WriteLine(line);
        }

        private string GetDescription(OrderLine ol)
        {
            return Escape(ol.Product.Name);
        }

        /// <summary>
        /// For example, a base amount of 250.00 is written as -250.00.
        /// </summary>
        private decimal GetAmount(OrderLine ol)//debit or credit
        {
            return (-1 * ol.BaseAmount);
        }

        /// <summary>
        /// The split's CLASS is the client's group name.
        /// </summary>
        private string GetDetailsClass(OrderLine ol)
        {
            return ol.Order.Client.ClientGroup.Name;
        }

        /// <summary>
        /// Writes the split that carries the client's sales tax; its EXTRA column is "AUTOSTAX".
        /// </summary>
        private void WriteTaxLine(Client client, TelreTia.Common.BusinessObjects.Order order)
        {
            string line = "SPL" + "\t";
            line = line + "0" + "\t";
            line = line + GetTrnsType(order) + "\t";
            line = line + m_ToDate.ToString("MM/dd/yyyy") + "\t";
            line = line + GetSalesTaxAccount() + "\t";
            line = line + GetTaxVendorName() + "\t";
            line = line + string.Empty + "\t";
            // With a null order, as from the export loop, the client's accumulated tax is used;
            // with an order, that order's rounded VAT is used. Either way the amount is negated
            // like the other splits.
            if (order == null)
                line = line + (-1 * m_ClientTotalTax).ToString("0.00") + "\t";
            else
                line = line + (-1 * Math.Round(order.Lines.TotalVAT(), 2, System.MidpointRounding.AwayFromZero)).ToString("0.00") + "\t";
            line = line + "0" + "\t";
            line = line + string.Empty + "\t";
            line = line + "N" + "\t";
            line = line + string.Empty + "\t";
            // The PRICE column carries the rate, for example "7%", or "0.00%" for a tax-exempt
            // client.
            line = line + GetSalesTax(client) + "%" + "\t";
            line = line + GetSalesTaxName(client, null) + "\t";
            line = line + string.Empty + "\t";
            line = line + "N" + "\t";
            line = line + "N" + "\t";
            line = line + "NOTHING" + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + GetTaxOther3() + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + "AUTOSTAX";
            m_ExportWriter.WriteLine(line);
        }

        private string GetSalesTaxAccount()
        {
            return "Sales Tax Payable";
        }

        /// <summary>
        /// Tax-exempt clients get "0.00". Others get the MVAFactor setting, defaulting to "7",
        /// parsed with the invariant culture.
        /// </summary>
        private string GetSalesTax(Client client)
        {
            if (client.TaxExempt)
                return "0.00";
            else
                return decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), System.Globalization.CultureInfo.InvariantCulture).ToString();
        }

        /// <summary>
        /// Overwrites the shared m_SalesTaxName that GetSalesTaxName and GetTaxOther3 read. A
        /// positive line VAT becomes, for example, "7%"; otherwise the department's SalesTax
        /// setting is read again.
        /// </summary>
        private void GetSalesTaxNameZenbelio(Client client, TelreTia.Common.BusinessObjects.OrderLine orderLine)
        {
            if (orderLine.VATPercent > 0)
                m_SalesTaxName = orderLine.VATPercent.ToString("0") + "%";
            else
                m_SalesTaxName = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("SalesTax", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();
        }

        /// <summary>
        /// Falls back to "Sales Tax" when the SalesTax setting is empty.
        /// </summary>
        private string GetSalesTaxName(Client client, TelreTia.Common.BusinessObjects.OrderLine orderLine)
        {
            return m_SalesTaxName != string.Empty ? m_SalesTaxName : "Sales Tax";
        }

        private string GetTaxOther3()
        {
            return m_SalesTaxName != string.Empty ? m_SalesTaxName : "Sales Tax";
        }

        /// <summary>
        /// Divides the line amount by a quantity in the database unit. Example: unit "Pounds",
        /// amount 300.00 and Net 40000 gives 40000 / 2000 = 20, so the price is "15.00".
        /// </summary>
        private string GetLineUnitPrice(OrderLine ol)
        {
            // A positive M3stk is used as the quantity in place of Net weight; a zero Net gives
            // the line amount as the price.
            if (ol.M3stk > 0)
            {
                if (ol.Product.Category != ProductCategory.PRODUCT)
                {
                    // "Tons" and any unrecognised unit use the plain division below.
                    if (m_dbUnit == "Pounds")
                        return (ol.BaseAmount / (ol.M3stk / 2000)).ToString("0.00");
                    else if (m_dbUnit == "Kilograms")
                        return (ol.BaseAmount / (ol.M3stk / 1000)).ToString("0.00");
                    else if (m_dbUnit == "Tonn")
                        return (ol.BaseAmount / (ol.M3stk / 2204)).ToString("0.00");
                    else
                        return (ol.BaseAmount / ol.M3stk).ToString("0.00");
                }
                else
                    return (ol.BaseAmount / ol.M3stk).ToString("0.00");
            }
            else
            {
                // A zero Net returns the amount itself instead of dividing by zero.
                if (ol.Net == 0)
                    return ol.BaseAmount.ToString("0.00");
                if (m_dbUnit == "Pounds")
                    return (ol.BaseAmount / (ol.Net / 2000)).ToString("0.00");
                else if (m_dbUnit == "Kilograms")
                    return (ol.BaseAmount / (ol.Net / 1000)).ToString("0.00");
                else if (m_dbUnit == "Tonn")
                    return (ol.BaseAmount / (ol.Net / 2204)).ToString("0.00");
                else
                    return (ol.BaseAmount / ol.Net).ToString("0.00");
            }

        }

        /// <summary>
        /// An empty SalesTaxVendor setting shows a warning and leaves the tax split's NAME empty.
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

        /// <summary>
        /// Unlike IsTaxable, this looks only at the line's VAT percent and ignores client
        /// exemption.
        /// </summary>
        private string GetTaxable(OrderLine ol)
        {
            return ol.VATPercent > 0 ? "Y" : "N";
        }

        private string GetOther1(OrderLine ol)
        {
            return ol.Order.DepRunningNo.ToString() + " | " + ol.Order.Project.Name;
        }

        private string GetOther2(OrderLine ol)
        {
            return ol.Product.Name;
        }

        private string GetProductUM(OrderLine ol)
        {
            string productUM;
            // Products with unit ID 6 are shown as "Load" and all others as "Ton".
            if (ol.Product.Unit.ID == 6)
                productUM = "Load";
            else
                productUM = "Ton";
            return productUM;
        }

        /// <summary>
        /// Returns a negative quantity to match the negated amounts. Example: unit "Pounds" and Net
        /// 40000 gives -20, rounded to cents and printed as "-20.000". Unconverted quantities print
        /// with two decimals.
        /// </summary>
        private string GetQnty(OrderLine ol)
        {
            if (ol.M3stk > 0)
            {
                if (ol.Product.Category != ProductCategory.PRODUCT)
                {
                    if (m_dbUnit == "Pounds")
                        return Math.Round(-1 * ol.M3stk / 2000, 2, System.MidpointRounding.AwayFromZero).ToString("0.000");
                    else if (m_dbUnit == "Kilograms")
                        return Math.Round(-1 * ol.M3stk / 1000, 2, System.MidpointRounding.AwayFromZero).ToString("0.000");
                    else if (m_dbUnit == "Tonn")
                        return Math.Round(-1 * ol.M3stk / 2204, 2, System.MidpointRounding.AwayFromZero).ToString("0.000");
                    else
                        return (-1 * ol.M3stk).ToString("0.00");
                }
                else
                    return (-1 * ol.M3stk).ToString("0.00");
            }
            else
            {
                if (m_dbUnit == "Pounds")
                    return Math.Round(-1 * ol.Net / 2000, 2, System.MidpointRounding.AwayFromZero).ToString("0.000");
                else if (m_dbUnit == "Kilograms")
                    return Math.Round(-1 * ol.Net / 1000, 2, System.MidpointRounding.AwayFromZero).ToString("0.000");
                else if (m_dbUnit == "Tonn")
                    return Math.Round(-1 * ol.Net / 2204, 2, System.MidpointRounding.AwayFromZero).ToString("0.000");
                else
                    return (-1 * ol.Net).ToString("0.00");
            }

        }

        /// <summary>
        /// Maps the AppDBUnit setting: "12" gives "Tons", "8" gives "Pounds", "2" gives "Kilograms"
        /// and "1" gives "Tonn". With several rows the last recognised one wins. With no row the
        /// result is empty, and an unknown value shows a message without changing the result.
        /// </summary>
        private string GetDBUnit()
        {
            string retVal = string.Empty;
            TelreTia.Common.BusinessObjects.GenericCollection genColl = new TelreTia.Common.BusinessObjects.GenericCollection("AppSettings");
            genColl.Criteria = "RecordDeleted = 0 AND Name = 'AppDBUnit'";
            genColl.ReadCollection();
            foreach (AppSetting appSet in genColl)
            {
                if (appSet.Value == "12")
                    retVal = "Tons";
                else if (appSet.Value == "8")
                    retVal = "Pounds";
                else if (appSet.Value == "2")
                    retVal = "Kilograms";
                else if (appSet.Value == "1")
                    retVal = "Tonn";
                else
                    MessageBox.Show("DB Unit is unknown.");
            }
            return retVal;
        }

        /// <summary>
        /// Doubles embedded quotes and then wraps the value in quotes when it holds a comma, quote
        /// or newline. For example, 5" Pipe becomes "5"" Pipe".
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
        /// Writes a positive discount split against the "Aggregate" account. Its amount appears in
        /// both AMOUNT and PRICE and comes from the same product-only total as the header's reduced
        /// total.
        /// </summary>
        private void WriteDiscountLine(TelreTia.Common.BusinessObjects.GenericCollection colOrders, Client client)
        {
            string line = "SPL" + "\t";
            line = line + "1" + "\t";
            line = line + "CASH SALE" + "\t";
            line = line + m_ToDate.ToString("MM/dd/yyyy") + "\t";
            line = line + "Aggregate" + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + GetDiscountPrice().ToString("0.00") + "\t";
            line = line + string.Empty + "\t";
            line = line + GetDiscountDescription() + "\t";
            line = line + "N" + "\t";
            line = line + string.Empty + "\t";
            line = line + GetDiscountPrice().ToString("0.00") + "\t";
            line = line + "Discount" + "\t";
            line = line + string.Empty + "\t";
            line = line + "N" + "\t";
            line = line + "N" + "\t";
            line = line + "NOTHING" + "\t";
            line = line + m_ToDate.ToString("MM/dd/yyyy") + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// The bounds are strict, so product-only totals of exactly 500, 2500 or 5000 get no
        /// description, matching GetDiscountPrice.
        /// </summary>
        private string GetDiscountDescription()
        {
            if (m_ClientProductOnlyTotalPrice > 500 && m_ClientProductOnlyTotalPrice < 2500)
                return "$" + m_ClientProductOnlyTotalPrice.ToString("0.00") + "  2% discount";
            else if (m_ClientProductOnlyTotalPrice > 2500 && m_ClientProductOnlyTotalPrice < 5000)
                return "$" + m_ClientProductOnlyTotalPrice.ToString("0.00") + "  3% discount";
            else if (m_ClientProductOnlyTotalPrice > 5000)
                return "$" + m_ClientProductOnlyTotalPrice.ToString("0.00") + "  4% discount";
            else
                return string.Empty;
        }

        /// <summary>
        /// Applies 2%, 3% or 4% by product-only total and rounds to cents. For example, 3000.00
        /// falls in the 3% band and gives 90.00. Totals of 500 or less, or exactly 2500 or 5000,
        /// give 0.
        /// </summary>
        private decimal GetDiscountPrice()
        {
            if (m_ClientProductOnlyTotalPrice > 500 && m_ClientProductOnlyTotalPrice < 2500)
                return Math.Round((m_ClientProductOnlyTotalPrice * (decimal).02), 2, System.MidpointRounding.AwayFromZero);
            else if (m_ClientProductOnlyTotalPrice > 2500 && m_ClientProductOnlyTotalPrice < 5000)
                return Math.Round((m_ClientProductOnlyTotalPrice * (decimal).03), 2, System.MidpointRounding.AwayFromZero);
            else if (m_ClientProductOnlyTotalPrice > 5000)
                return Math.Round((m_ClientProductOnlyTotalPrice * (decimal).04), 2, System.MidpointRounding.AwayFromZero);
            else
                return 0;
        }

        /// <summary>
        /// Inserts an ExportedData row and reads its new identity through SCOPE_IDENTITY. Every
        /// exported order is stamped with that ID and saved, and a later call passing that ID as
        /// exportedID selects the same orders.
        /// </summary>
        private void RegisterExportTransactions(TelreTia.Common.BusinessObjects.GenericCollection colOrders)
        {
            string resultset = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','QuickBooks') SELECT SCOPE_IDENTITY()");
            foreach (Order orders in colOrders)
                orders.ExportedID = Convert.ToInt32(resultset);
            colOrders.WriteCollection();
        }

        /// <summary>
        /// Same as the other overload, but also stores the first and last invoice numbers collected
        /// by GetDocNum.
        /// </summary>
        private void RegisterExportTransactions(TelreTia.Common.BusinessObjects.GenericCollection colOrders, int firstInvNbr, int lastInvNbr)
        {
            string resultset = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType, FirstInvoiceNumber, LastInvoiceNumber) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','QuickBooks'," + firstInvNbr.ToString() + "," + lastInvNbr.ToString() + ") SELECT SCOPE_IDENTITY()");
            foreach (Order orders in colOrders)
                orders.ExportedID = Convert.ToInt32(resultset);
            colOrders.WriteCollection();
        }
    }
}
