/*
 * Writes one comma-separated invoice import file from a department's unexported, non-payment
 * orders, giving each client one invoice number. ExportTransactionsWithIDs reads the orders, opens
 * the file and a database transaction, writes the header, then calls one grouping method per
 * client before recording the batch and committing. The grouping method is picked from the current
 * department's setting. Grouping methods fill shared instance fields (running totals, the current
 * project, the line counter and the client tax), which the Write methods then read. So each
 * Get*Details call must run before its Write call, and the totals are reset after every written
 * line. The invoice tax total is printed only on the first line of each invoice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TelreTia.Common;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.IO;
using System.Globalization;

namespace TelreTia.Common.RemoteOrders
{
  /// <summary>
  /// Only the export path does any work; the import overrides below have empty bodies or return
  /// null.
  /// </summary>
  public class RemoteOrderQuickBooksOnlineCustomerInvoice : RemoteOrder
  {
        /// <summary>
        /// Set at the start of each export from the department setting "UseDocumentLevelRounding"
        /// ("1" means true). It picks DocumentRoundedTotalVAT or LineRoundedTotalVAT when tax is
        /// summed.
        /// </summary>
        private bool DocumentLevelRounding;
        /// <summary>
        /// Used by Escape to wrap a CSV field.
        /// </summary>
        private string QUOTE = "\"";
        /// <summary>
        /// A quote inside a field is written twice, as CSV requires.
        /// </summary>
        private string ESCAPED_QUOTE = "\"\"";
        /// <summary>
        /// A field containing any of these characters is wrapped in quotes by Escape.
        /// </summary>
        private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };

        /// <summary>
        /// Opened in ExportTransactionsWithIDs and written by the three Write methods; it is closed
        /// before the transaction commits.
        /// </summary>
        TextWriter m_ExportWriterInvoices = null;
        /// <summary>
        /// Distinct clients of the selected orders, keyed by ID; each entry becomes one invoice.
        /// </summary>
        Dictionary<int, Client> m_Clients = new Dictionary<int, Client>();
        /// <summary>
        /// Products gathered for the group being written; cleared per client in product grouping
        /// and per project in project-product grouping.
        /// </summary>
        Dictionary<int, Product> m_Products = new Dictionary<int, Product>();
        /// <summary>
        /// Transport-category products for product grouping; written after the Product category and
        /// cleared per client.
        /// </summary>
        Dictionary<int, Product> m_TransportProducts = new Dictionary<int, Product>();
        /// <summary>
        /// Tax-category products for product grouping; written last and cleared per client.
        /// </summary>
        Dictionary<int, Product> m_ServiceTaxProducts = new Dictionary<int, Product>();
        /// <summary>
        /// Projects collected across clients and not cleared here. A later client's loop also
        /// visits earlier clients' projects, but its product list stays empty for them because
        /// orders are also filtered by client.
        /// </summary>
        Dictionary<int, Project> m_Projects = new Dictionary<int, Project>();
        /// <summary>
        /// First project seen for the product being aggregated; supplies ship-to fields in product
        /// grouping and is reset to null after each line.
        /// </summary>
        Project m_Project = null;
        /// <summary>
        /// Marks whether a matching order line was already seen in a Get*Details pass, so m_Project
        /// is only taken from the first one.
        /// </summary>
        int m_Counter = 0;
        /// <summary>
        /// 1-based line number within the current invoice; the tax total is written only when it is
        /// 1.
        /// </summary>
        int m_InvoiceLineCounter = 0;
        /// <summary>
        /// Return value of the export; incremented once per order line written or aggregated.
        /// </summary>
        int m_Transactions = 0;
        //Group by product
        decimal m_ClientProductTotalWeight = 0;
        /// <summary>
        /// Weight and price totals for one client-product line; zeroed after each line is written.
        /// </summary>
        decimal m_ClientProductTotalPrice = 0;
        //Group by project AND product
        decimal m_ClientProjectProductTotalWeight = 0;
        /// <summary>
        /// Totals for one client-project-product line; zeroed after each line is written.
        /// </summary>
        decimal m_ClientProjectProductTotalPrice = 0;
        /// <summary>
        /// Tax for one client-project-product line; only decides the LineTaxable flag.
        /// </summary>
        decimal m_ClientProjectProductTotalTax = 0;
        /// <summary>
        /// Invoice-level tax for the current client, summed before any line is written and reset
        /// after each client.
        /// </summary>
        decimal m_ClientTotalTax = 0;

        /// <summary>
        /// RefNumber of the invoice; starts at 0 and is incremented after each client, so the first
        /// invoice is numbered 0.
        /// </summary>
        int m_InvoiceCounter = 0;
        /// <summary>
        /// Unit label from GetDBUnit, compared in the weight and quantity conversions.
        /// </summary>
        string m_dbUnit = string.Empty;
        /// <summary>
        /// Read once when the object is built, using BOLibrary.CurrentDepartment rather than the
        /// department passed to the export.
        /// </summary>
        string m_SalesTax = DBAccess.GetAppSetting("SalesTax", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();
        /// <summary>
        /// Export parameters kept for RegisterExportTransactions.
        /// </summary>
        DateTime m_FromDate = DateTime.MinValue;
        DateTime m_ToDate = DateTime.MinValue;
        /// <summary>
        /// Also stored in the ExportedData row.
        /// </summary>
        string m_FileName = "";
        int m_UserId = 0;
        int m_departmentID = 0;
        Department m_Department = null;

        private enum GroupedBy
        {
            None,
            Ticket,
            Product,
            ProjectProduct,
            Client
        }

        public RemoteOrderQuickBooksOnlineCustomerInvoice(Department department, bool importLocally) : base(department, importLocally)
        {

        }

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

        /// <summary>
        /// Runs in one of two modes. When exportedID &gt; 0 it re-exports that earlier batch
        /// (skipping deleted orders) and records nothing new. Otherwise it exports the given order
        /// IDs and registers a new ExportedData row. Returns 0 without creating a file when no
        /// orders match; otherwise returns m_Transactions.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                GenericCollection colOrders = new GenericCollection("Orders");
                // Payment orders of all three kinds are excluded in both modes; the ID list passes
                // through SanitizeIdList so only integers reach the SQL text.
                colOrders.Criteria = exportedID > 0 ?
                    "RecordDeleted = '0' AND Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND ExportedID = " + exportedID.ToString() :
                    "Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND Id in (" + SanitizeIdList(OrderIDs) + ")";
				colOrders.ReadCollection();
                if (colOrders.Count == 0)
                return 0;

                // Must be set before grouping because the Get*Details and grouping methods read
                // it.
                DocumentLevelRounding = DBAccess.GetAppSetting("UseDocumentLevelRounding", false, null, department, null).Value == "1";

                // Only a warning; the export continues and the TaxRate column may fall back to
                // other values.
                if (m_SalesTax == string.Empty)
                    MessageBox.Show("Warning: \n Salex Tax field is empty. \n Please populate and regenerate export.");

                this.m_FromDate = dateFrom;
                this.m_ToDate = dateTo;
                this.m_UserId = userID;
                this.m_departmentID = department.ID;
                // Timestamp down to seconds keeps separate runs from overwriting each other's
                // file.
                this.m_FileName = "QB_Online_Invoices_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".csv";
                // Written in Windows-1252, overwriting any existing file of the same name.
                this.m_ExportWriterInvoices = new StreamWriter(this.WorkingPath + @"\" + this.m_FileName, false, System.Text.Encoding.GetEncoding(1252));
                // The transaction covers the order updates in RegisterExportTransactions; the file
                // itself is not part of it.
                Engine.BeginTransaction();
                this.m_dbUnit = this.GetDBUnit() ;
                
                string headerLine = string.Empty;

                // Builds the distinct client list so each client gets exactly one invoice number.
                foreach (Order order in colOrders)
                {
                    if (!this.m_Clients.ContainsKey(order.Client.ID))
                        this.m_Clients.Add(order.Client.ID, order.Client);
                }

                // Each Write method builds its fields in this column order, so a column change
                // here must be made in all three.
                headerLine = "RefNumber , Customer, TxnDate, Due Date, ShipDate, ShipMethodName, ShipMethodId, SalesTerm, BillAddrLine1, BillAddrLine2, " +
                    "BillAddrLine3, BillAddrLine4, BillAddrCity, BillAddrState, BillAddrPostalCode, BillAddrCountry, " +
                    "ShipAddrLine1, ShipAddrLine2, ShipAddrLine3, ShipAddrLine4, ShipAddreCity, ShipAddrState, " +
                    "ShipAddrPostalCode, ShipAddrCountry, Note, Msg, BillEmail, ToBePrinted, ToBeEmailed, ShipAmt, " +
                    "ShipItem, TaxAmt, TaxRate, DiscountAmt, DiscountRate, DiscountTaxable, LineItem, LineQty, LineDesc, " +
                    "LineServiceDate, LineUnitPrice, LineAmount, LineClass, LineTaxable";

                this.m_ExportWriterInvoices.WriteLine(headerLine);

                foreach (Client client in this.m_Clients.Values)
                {
                    // The mode comes from BOLibrary.CurrentDepartment, not from the department
                    // parameter.
                    if (BOLibrary.CurrentDepartment.GroupInvoiceLinesBy == GroupInvoiceLinesBy.GroupByProduct)
                        this.GroupTransactionsByProduct(colOrders, client);
                    else if (BOLibrary.CurrentDepartment.GroupInvoiceLinesBy == GroupInvoiceLinesBy.GroupByProjectProduct)
                        this.GroupTransactionsByProjectProduct(colOrders, client);
                    else
                        this.GroupTransactionsByNone(colOrders, client);

                    // Moves to the next invoice number and clears the tax before the next client's
                    // totals are summed.
                    this.m_InvoiceCounter++;
                    this.m_ClientTotalTax = 0;
                }

                // A re-export keeps the orders' existing ExportedID.
                if (exportedID == 0) RegisterExportTransactions(colOrders);

                // The file is flushed and closed before commit, so a commit failure still leaves
                // the file on disk.
                this.m_ExportWriterInvoices.Flush();
                this.m_ExportWriterInvoices.Close();

                Engine.CommitTransaction();

                return this.m_Transactions;
            }
            catch (Exception ex)
            {
                // Undoes the ExportedID updates, then rethrows to the caller.
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        /// <summary>
        /// Keeps only parts that parse as integers after trimming spaces and single quotes. For
        /// example "12, '7',x" becomes "12,7". Null or empty input is returned as is.
        /// </summary>
        private static string SanitizeIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
                return ids;

            List<string> safeIds = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim().Trim('\''), out id))
                    safeIds.Add(id.ToString());
            }

            return string.Join(",", safeIds);
        }

        /// <summary>
        /// Writes one invoice line per order line. The first pass sums the client's tax, rounded
        /// per order to two places, so the total is ready when the first line is written. Lines are
        /// written with GroupByTicket so quantity, unit price and amount come from each order line
        /// itself.
        /// </summary>
        private void GroupTransactionsByNone(GenericCollection colOrders, Client client)
        {
            m_InvoiceLineCounter = 1;

            foreach (Order o in colOrders)
            {
                if (o.Client.ID == client.ID)
                    this.m_ClientTotalTax += Math.Round(o.Lines.TotalVAT(), 2, MidpointRounding.AwayFromZero);
            }

            foreach (Order o in colOrders)
            {
                if (o.Client.ID == client.ID)
                {
                    foreach (OrderLine ol in o.Lines)
                    {
                        this.WriteInvoiceLine(ol.Order.Project, ol.Product, ol.Order.Client, ol, GroupInvoiceLinesBy.GroupByTicket);
                        this.m_Transactions++;
                        this.m_InvoiceLineCounter++;
                    }
                }
            }
        }

        /// <summary>
        /// Writes one line per project and product for this client. The client tax here is the raw
        /// sum of TotalVAT, not rounded per order.
        /// </summary>
        private void GroupTransactionsByProjectProduct(GenericCollection colOrders, Client client)
        {
            this.m_InvoiceLineCounter = 1;

            foreach (Order o in colOrders)
            {
                if (o.Client.ID == client.ID)
                {
                    if (!this.m_Projects.ContainsKey(o.Project.ID))
                        this.m_Projects.Add(o.Project.ID, o.Project);

                    this.m_ClientTotalTax += o.Lines.TotalVAT();
                }
            }

            // For each project, gathers the products of this client's orders in it, writes one
            // aggregated line per product, then clears the product set for the next project.
            foreach (Project project in this.m_Projects.Values)
            {
                foreach (Order o in colOrders)
                {
                    if (project.ID == o.Project.ID && o.Client.ID == client.ID)
                    {
                        foreach (OrderLine ol in o.Lines)
                            if (!this.m_Products.ContainsKey(ol.Product.ID))
                                this.m_Products.Add(ol.Product.ID, ol.Product);
                    }
                }

                foreach (Product product in this.m_Products.Values)
                {
                    // Fills the project-product totals that the next call reads; the totals are
                    // zeroed right after.
                    this.GetProjectProductDetails(project, product, colOrders, client);
                    this.WriteProjectProductGroupedInvoiceLine(project, product, client);
                    this.m_InvoiceLineCounter++;
                    this.m_ClientProjectProductTotalPrice = 0;
                    this.m_ClientProjectProductTotalWeight = 0;
                    this.m_ClientProjectProductTotalTax = 0;
                }

                this.m_Products.Clear();
            }
        }

        /// <summary>
        /// Writes one line per distinct product for this client, ordered by category: Product, then
        /// Transport, then Tax. Lines in other categories are not written but their tax is still
        /// summed.
        /// </summary>
        private void GroupTransactionsByProduct(GenericCollection colOrders, Client client)
        {
            this.m_InvoiceLineCounter = 1;

            foreach (Order o in colOrders)
            {
                if (o.Client.ID == client.ID)
                {
                    foreach (OrderLine ol in o.Lines)
                    {
                        if (!this.m_Products.ContainsKey(ol.Product.ID) && ol.Product.Category == ProductCategory.Product)
                            this.m_Products.Add(ol.Product.ID, ol.Product);

                        if (!this.m_TransportProducts.ContainsKey(ol.Product.ID) && ol.Product.Category == ProductCategory.Transport)
                            this.m_TransportProducts.Add(ol.Product.ID, ol.Product);

                        if (!this.m_ServiceTaxProducts.ContainsKey(ol.Product.ID) && ol.Product.Category == ProductCategory.Tax)
                            this.m_ServiceTaxProducts.Add(ol.Product.ID, ol.Product);

                        // Each line's VAT is added unrounded here and rounded only after the whole
                        // order. For example, line VATs of 0.333 and 0.333 give 0.67 for that
                        // order.
                        m_ClientTotalTax += DocumentLevelRounding ? ol.DocumentRoundedTotalVAT() : ol.LineRoundedTotalVAT();
                    }
                    // Rounding runs after each order on the running total, so earlier orders are
                    // rounded again each time (a no-op once at two places).
                    m_ClientTotalTax = Math.Round(m_ClientTotalTax, 2, MidpointRounding.AwayFromZero);
                }
            }

            foreach (Product product in this.m_Products.Values)
            {
                // Loads totals and m_Project for this product; both are reset after the line is
                // written.
                this.GetClientProductDetails(product, colOrders, client);
                this.WriteProductGroupedInvoiceLine(client, product);
                this.m_InvoiceLineCounter++;
                this.m_ClientProductTotalPrice = 0;
                this.m_ClientProductTotalWeight = 0;
                m_Project = null;
            }

            foreach (Product product in this.m_TransportProducts.Values)
            {
                this.GetClientProductDetails(product, colOrders, client);
                this.WriteProductGroupedInvoiceLine(client, product);
                this.m_InvoiceLineCounter++;
                this.m_ClientProductTotalPrice = 0;
                this.m_ClientProductTotalWeight = 0;
                m_Project = null;
            }

            foreach (Product product in this.m_ServiceTaxProducts.Values)
            {
                this.GetClientProductDetails(product, colOrders, client);
                this.WriteProductGroupedInvoiceLine(client, product);
                this.m_InvoiceLineCounter++;
                this.m_ClientProductTotalPrice = 0;
                this.m_ClientProductTotalWeight = 0;
                m_Project = null;
            }

            this.m_Products.Clear();
            this.m_TransportProducts.Clear();
            this.m_ServiceTaxProducts.Clear();
        }


        /// <summary>
        /// Sums weight and rounded price over all of the client's lines for one product, and
        /// captures the first line's project for the ship-to fields. Adds to the running totals
        /// without clearing them, so the caller must zero them between products.
        /// </summary>
        private void GetClientProductDetails(Product item, GenericCollection tickets, Client customer)
        {
            this.m_Counter = 0;

            foreach (Order o in tickets)
            {
                if (o.Client.ID == customer.ID)
                {
                    foreach (OrderLine ol in o.Lines)
                    {
                        if (ol.Product.ID == item.ID)
                        {
                            // Only the first matching line sets m_Project, even if later lines
                            // belong to other projects.
                            if (this.m_Counter == 0)
                            {
                                if (ol.Order.Project != null)
                                    this.m_Project = ol.Order.Project;

                                this.m_Counter++;
                            }

                            // M3stk is used when nonzero, else Net. With "Pounds", M3stk 0 and Net
                            // 4000 add 4000 / 2000 = 2 to the weight.
                            if (this.m_dbUnit == "Pounds")
                                this.m_ClientProductTotalWeight += ol.M3stk != 0 ? ol.M3stk / 2000 : ol.Net / 2000;
                            else
                                this.m_ClientProductTotalWeight += ol.M3stk != 0 ? ol.M3stk : ol.Net;

                            // Each line is rounded before summing: 10.005 and 5.004 give 10.01 +
                            // 5.00 = 15.01.
                            this.m_ClientProductTotalPrice += Math.Round(ol.BaseAmount, 2, MidpointRounding.AwayFromZero);
                            this.m_Transactions++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Like GetClientProductDetails but limited to one project, and it also sums tax for the
        /// LineTaxable flag.
        /// </summary>
        private void GetProjectProductDetails(Project project, Product item, GenericCollection tickets, Client client)
        {
            this.m_Counter = 0;

            foreach (Order o in tickets)
            {
                if (o.Client.ID == client.ID && o.Project.ID == project.ID)
                {
                    foreach (OrderLine ol in o.Lines)
                    {
                        if (ol.Product.ID == item.ID)
                        {
                            if (this.m_Counter == 0)
                            {
                                if (ol.Order.Project != null)
                                    this.m_Project = ol.Order.Project;

                                this.m_Counter++;
                            }

                            if (this.m_dbUnit == "Pounds")
                                this.m_ClientProjectProductTotalWeight += ol.M3stk != 0 ? ol.M3stk / 2000 : ol.Net / 2000;
                            else
                                this.m_ClientProjectProductTotalWeight += ol.M3stk != 0 ? ol.M3stk : ol.Net;

                            this.m_ClientProjectProductTotalPrice += Math.Round(ol.BaseAmount, 2, MidpointRounding.AwayFromZero);
                            // Tax follows the document- or line-level rounding setting, then is
                            // rounded to two places after each order.
                            this.m_ClientProjectProductTotalTax += DocumentLevelRounding ? ol.DocumentRoundedTotalVAT() : ol.LineRoundedTotalVAT();
                            this.m_Transactions++;
                        }
                    }

                    this.m_ClientProjectProductTotalTax = Math.Round(m_ClientProjectProductTotalTax, 2, MidpointRounding.AwayFromZero);
                }
            }
        }

        /// <summary>
        /// Builds one CSV row from a single order line; TxnDate and ShipDate both use the export's
        /// end date.
        /// </summary>
        private void WriteInvoiceLine(Project project, Product item, Client client, OrderLine ol, GroupInvoiceLinesBy groupLinesBy)
        {
            string line = this.m_InvoiceCounter.ToString() + ",";
            line = line + GetClientName(client, project) + ",";
            line = line + this.m_ToDate.ToString("MM/dd/yyyy") + ",";
            // Due date and terms each read the DefaultTerms setting again per line.
            line = line + GetDueDate(client) + ",";
            line = line + this.m_ToDate.ToString("MM/dd/yyyy") + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + GetTerms(client) + ",";
            line = line + Escape(client.Address1) + ",";
            line = line + Escape(client.Address2) + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + client.PostOffice + ",";
            line = line + client.State + ",";
            line = line + client.PostCode.Code + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + client.Email + ",";
            line = line + "Y,";
            line = line + "N,";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            // Empty on every line except the first of each invoice.
            line = line + GetTaxAmnt() + ",";
            line = line + GetTaxRate(ol) + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + GetProductName(item) + ",";
            line = line + GetLineQty(groupLinesBy, ol) + ",";
            // Escaped because project names or vehicle numbers may contain commas or quotes.
            line = line + Escape("Ticket#" + ol.Order.DepRunningNo.ToString() + " | Truck#" + ol.Order.Vehicle.RegNo + " | Project:" + project.Name) + ",";
            // The service date is the order's finish time, not the export range.
            line = line + ol.Order.Finish_DateTime.ToString("MM/dd/yyyy") + ",";
            line = line + GetLineUnitPrice(groupLinesBy, ol) + ",";
            line = line + GetLineAmount(groupLinesBy, ol) + ",";
            line = line + string.Empty + ",";
            // Marks the line taxable whenever the line has any VAT percent.
            line = line + ((ol.VATPercent > 0) ? "TAX" : string.Empty) + ",";

            this.m_ExportWriterInvoices.WriteLine(line);
        }

        /// <summary>
        /// Uses the order's project type name as the tax rate label when one is set; otherwise uses
        /// the SalesTax setting read at construction.
        /// </summary>
        string GetTaxRate(OrderLine orderLine)
        {
            if (orderLine.Order.Project.ProjectType.Name != string.Empty)
                return orderLine.Order.Project.ProjectType.Name;
            else
                return m_SalesTax;
        }

        /// <summary>
        /// Grouped modes return the accumulated weight; ticket mode converts the single line via
        /// GetQnty.
        /// </summary>
        string GetLineQty(GroupInvoiceLinesBy groupLinesBy, OrderLine ol)
        {
            if (groupLinesBy == GroupInvoiceLinesBy.GroupByProjectProduct)
                return m_ClientProjectProductTotalWeight.ToString("0.00");
            else if (groupLinesBy == GroupInvoiceLinesBy.GroupByProduct)
                return m_ClientProductTotalWeight.ToString("0.00");
            else
                return GetQnty(ol);
        }

        /// <summary>
        /// Chooses M3stk when positive, else Net. Product-category lines with M3stk are never
        /// converted. In every other case one named department divides by 2204, and otherwise the
        /// unit decides between 2000, 2204 or no division. For example, Net 4408 with the 2204
        /// divisor gives 2.00, and Net 4000 with "Pounds" gives 2.00.
        /// </summary>
        string GetQnty(OrderLine ol)
        {
            if (ol.M3stk > 0)
            {
                if (ol.Product.Category != ProductCategory.Product)
                {
                    if (BOLibrary.CurrentDepartment.Name == "Valley Soil Depot (Riverside)")
                        return (ol.M3stk / 2204).ToString("0.00");
                    else
                    {
                        if (m_dbUnit == "Pounds")
                            return (ol.M3stk / 2000).ToString("0.00");
                        else if (m_dbUnit == "Tonn")
                            return (ol.M3stk / 2204).ToString("0.00");
                        else
                            return ol.M3stk.ToString("0.00");
                    }
                }
                else
                    return ol.M3stk.ToString("0.00");
            }
            else
            {
                if (BOLibrary.CurrentDepartment.Name == "Valley Soil Depot (Riverside)")
                    return Math.Round(ol.Net / 2204, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                else
                {
                    if (m_dbUnit == "Pounds")
                        return (ol.Net / 2000).ToString("0.00");
                    else if (m_dbUnit == "Tonn")
                        return Math.Round(ol.Net / 2204, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                    else
                        return ol.Net.ToString("0.00");
                }
            }   
        }

        string GetTaxAmnt()
        {
            if (m_InvoiceLineCounter == 1 && m_ClientTotalTax != 0)
                return m_ClientTotalTax.ToString("0.00");
            else
                return string.Empty;
        }

        /// <summary>
        /// Ticket mode rounds the line's net price to two places: 12.345 becomes 12.35.
        /// </summary>
        string GetLineAmount(GroupInvoiceLinesBy groupLinesBy, OrderLine ol)
        {
            if (groupLinesBy == GroupInvoiceLinesBy.GroupByProjectProduct)
                return m_ClientProjectProductTotalPrice.ToString("0.00");
            else if (groupLinesBy == GroupInvoiceLinesBy.GroupByProduct)
                return m_ClientProductTotalPrice.ToString("0.00");
            else
                return Math.Round(ol.TotalNetPrice(), 2, MidpointRounding.AwayFromZero).ToString("0.00");
        }

        /// <summary>
        /// Ticket mode divides by the two-decimal quantity text parsed back, so the unit price
        /// matches the printed quantity: 100 / 3.00 gives 33.333. In grouped modes the totals are
        /// used as they stand.
        /// </summary>
        string  GetLineUnitPrice(GroupInvoiceLinesBy groupLinesBy, OrderLine ol)
        {
            if (groupLinesBy == GroupInvoiceLinesBy.GroupByProjectProduct)
                return (m_ClientProjectProductTotalPrice / m_ClientProjectProductTotalWeight).ToString("0.000");
            else if (groupLinesBy == GroupInvoiceLinesBy.GroupByProduct)
                return (m_ClientProductTotalPrice / m_ClientProductTotalWeight).ToString("0.000");
            else
                return (ol.TotalNetPrice() / decimal.Parse(GetQnty(ol))).ToString("0.000");
        }

        /// <summary>
        /// One named department always gets 30 days. Otherwise DefaultTerms picks 30 days, 15 days,
        /// the same day, or the client's TermsOfPayment days after the export end date. Any other
        /// value falls through to 30 days.
        /// </summary>
        string GetDueDate(Client client)
        {
            if (BOLibrary.CurrentDepartment.Name == "Summit Aggregates Inc")
                return this.m_ToDate.AddDays(30).ToString("MM/dd/yyyy");
            else
            {
                DateTime d = this.m_ToDate;
                string d_Due = DBAccess.GetAppSetting("DefaultTerms", "0", null, BOLibrary.CurrentDepartment, null).Value.ToString();

                switch (d_Due)
                {
                    case "0": //Net 30
                        return d.AddDays(30).ToString("MM/dd/yyyy");
                    case "1": //Net 15
                        return d.AddDays(15).ToString("MM/dd/yyyy");
                    case "2": //Due on receipt
                        return d.ToString("MM/dd/yyyy");
                    case "3": // Use Terms of Payment in Client profile
                        return d.AddDays(client.TermsOfPayment).ToString("MM/dd/yyyy");
                }
            }

            return this.m_ToDate.AddDays(30).ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// The client's TermsOfPayment of 0 or 15 is checked before the DefaultTerms setting. For
        /// example, TermsOfPayment 45 with setting "3" gives "Net 45", but with setting "1" gives
        /// "Net 15". Unrecognized setting values give "Net 30".
        /// </summary>
        string GetTerms(Client client)
        {
            if (BOLibrary.CurrentDepartment.Name == "Summit Aggregates Inc")
                return "Net 30";
            else
            {
                if (client.TermsOfPayment == 0)
                    return "Due on receipt";
                else if (client.TermsOfPayment == 15)
                    return "Net 15";
                else
                {
                    string d_Due = DBAccess.GetAppSetting("DefaultTerms", "0", null, BOLibrary.CurrentDepartment, null).Value.ToString();
                    switch (d_Due)
                    {
                        case "0": //Net 30
                            return "Net 30";
                        case "1": //Net 15
                            return "Net 15";
                        case "2": //Due on receipt
                            return "Due on receipt";
                        case "3": // Use Terms of Payment in Client profile
                            if (client.TermsOfPayment == 0)
                                return "Due on receipt";

                            return "Net " + client.TermsOfPayment.ToString();
                    }
                }
            }
            
            return "Net 30";
        }

        /// <summary>
        /// Builds one aggregated project-product row from the totals filled by
        /// GetProjectProductDetails. The due date is the export end date plus the client's terms
        /// (30 days for one named department), and the ship date is today.
        /// </summary>
        private void WriteProjectProductGroupedInvoiceLine(Project project, Product item, Client client)
        {
            string line = this.m_InvoiceCounter.ToString() + ",";
            line = line + GetClientName(client, project) + ",";
            line = line + this.m_ToDate.ToString("MM/dd/yyyy") + ",";            
            if (BOLibrary.CurrentDepartment.Name == "Summit Aggregates Inc")
                line = line + this.m_ToDate.AddDays(30).ToString("MM/dd/yyyy") + ",";
            else
                line = line + this.m_ToDate.AddDays(client.TermsOfPayment).ToString("MM/dd/yyyy") + ",";
            
            line = line + DateTime.Now.ToString("MM/dd/yyyy") + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + GetTerms(client) + ",";
            line = line + Escape(client.Address1) + ",";
            line = line + Escape(client.Address2) + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + client.PostOffice + ",";
            line = line + client.State + ",";
            line = line + client.PostCode.Code + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + client.Email + ",";
            line = line + "Y,";
            line = line + "N,";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            
            // Same first-line rule as GetTaxAmnt.
            if (m_InvoiceLineCounter == 1 && m_ClientTotalTax != 0)
                line = line + m_ClientTotalTax.ToString("0.00") + ",";
            else
                line = line + string.Empty + ",";

            // The TaxRate column takes the current department's SalesTax setting, or the literal
            // "Sales Tax" when it is empty.
            if (DBAccess.GetAppSetting("SalesTax", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString() != string.Empty)
                line = line + DBAccess.GetAppSetting("SalesTax", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString() + ",";
            else
                line = line + "Sales Tax,";
            
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + GetProductName(item) + ",";
            // Quantity is the summed weight, already divided by 2000 when the unit is "Pounds".
            line = line + this.m_ClientProjectProductTotalWeight.ToString("0.00") + ",";
            line = line + Escape(project.Name) + ",";
            line = line + System.DateTime.Now.ToString("MM/dd/yyyy") + ",";
            // Unit price has two decimals here, while the other row types use three.
            line = line + (this.m_ClientProjectProductTotalPrice / this.m_ClientProjectProductTotalWeight).ToString("0.00") + ",";
            line = line + this.m_ClientProjectProductTotalPrice.ToString("0.00") + ",";

            // LineTaxable is "Y" only when the project-product tax total is positive.
            if (this.m_ClientProjectProductTotalTax > 0)
                line = line + "Y,";
            else
                line = line + "N,";

            line = line + string.Empty + ",";
            line = line + string.Empty;

            this.m_ExportWriterInvoices.WriteLine(line);
        }

        /// <summary>
        /// Builds one aggregated product row from the totals filled by GetClientProductDetails.
        /// Dates are based on today rather than the export range, and the terms are always "Net
        /// 30". The ship-to fields come from m_Project when one was captured, else from the client.
        /// </summary>
        private void WriteProductGroupedInvoiceLine(Client client, Product product)
        {
            string line = this.m_InvoiceCounter.ToString() + ",";
            line = line + GetClientName(client, null) + ",";
            line = line + DateTime.Now.ToString("MM/dd/yyyy") + ",";
            line = line + DateTime.Now.AddDays(client.TermsOfPayment).ToString("MM/dd/yyyy") + ",";
            line = line + DateTime.Now.ToString("MM/dd/yyyy") + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + "Net 30,";
            line = line + Escape(client.Address1) + ",";
            line = line + Escape(client.Address2) + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + client.PostOffice + ",";
            line = line + client.State + ",";
            line = line + client.PostCode.Code + ",";
            line = line + string.Empty + ",";
            // m_Project is null when the product's first order line had no project.
            line = line + (this.m_Project == null ? Escape(client.Name) : Escape(this.m_Project.Name)) + ",";
            line = line + (this.m_Project == null ? Escape(client.Address1) : Escape(this.m_Project.Address1)) + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + (this.m_Project == null ? client.PostOffice : this.m_Project.PostOffice) + ",";
            line = line + (this.m_Project == null ? client.State : this.m_Project.State) + ",";
            line = line + (this.m_Project == null ? client.PostCode.Code : this.m_Project.PostCode.Code) + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + client.Email + ",";
            line = line + "Y,";
            line = line + "N,";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";

            if (m_InvoiceLineCounter == 1 && m_ClientTotalTax != 0)
                line = line + m_ClientTotalTax.ToString("0.00") + ",";
            else
                line = line + string.Empty + ",";
            
            line = line + "Sales Tax,";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty + ",";
            // Double quotes in the product name become two single quotes instead of going through
            // Escape.
            line = line + GetProductName(product).Replace("\"", "''") + ",";
            line = line + this.m_ClientProductTotalWeight.ToString("0.00") + ",";
            line = line + Escape(product.Name) + ",";
            line = line + System.DateTime.Now.ToString("MM/dd/yyyy") + ",";
            // Left empty when the weight is zero, so the division never runs on zero here.
            line = line + (this.m_ClientProductTotalWeight != 0 ? (this.m_ClientProductTotalPrice / this.m_ClientProductTotalWeight).ToString("0.000") : string.Empty) + ",";
            line = line + this.m_ClientProductTotalPrice.ToString("0.00") + ",";
            // Taxability comes from the client and product, not from the summed tax.
            line = line + (IsTaxable(client, product) ? "Y" : "N") + ",";
            line = line + string.Empty + ",";
            line = line + string.Empty;

            this.m_ExportWriterInvoices.WriteLine(line);
        }

        /// <summary>
        /// Tax-exempt clients are never taxable; otherwise the product's VAT percent above zero
        /// decides.
        /// </summary>
        private bool IsTaxable(Client client, Product product)
        {
            if (client.TaxExempt)
                return false;
            else
            {
                if (product.VATPercent > 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Doubles each quote, then wraps the field in quotes if it has a comma, quote or newline:
        /// a"b,c becomes "a""b,c". Text without those characters is returned unchanged.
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
        /// Inserts the ExportedData row and reads its new identity in the same SQL batch. It then
        /// stamps that ID on every exported order and saves them inside the open transaction, so
        /// later runs can re-export the batch by ID.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // Dates are written in an invariant ISO-like format so the SQL text does not depend on
            // the machine's culture.
            string exportedID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) " +
                "VALUES (" + this.m_departmentID.ToString() + ",'" + this.m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + this.m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) +
                "'," + this.m_UserId.ToString() + ",'" + this.m_FileName + "','QuickBooksOnline') SELECT SCOPE_IDENTITY()");

            foreach (Order o in colOrders)
                o.ExportedID = Convert.ToInt32(exportedID);

            colOrders.WriteCollection();
        }

        /// <summary>
        /// Reads the AppDBUnit settings and maps the two known values to unit labels. An unknown
        /// value shows a message and leaves the result unchanged. Returns an empty string when no
        /// row is found.
        /// </summary>
        private string GetDBUnit()
        {
            string DBUnit = string.Empty;

            GenericCollection colDBUnit = new GenericCollection("AppSettings");
            colDBUnit.Criteria = "RecordDeleted = 0 AND Name = 'AppDBUnit'";
            colDBUnit.ReadCollection();
            // With several matching rows, the last recognized value wins.
            foreach (AppSetting DBset in colDBUnit)
            {
                if (DBset.Value == "12")
                    DBUnit = "Tons";
                else if (DBset.Value == "8")
                    DBUnit = "Pounds";
                else
                    System.Windows.Forms.MessageBox.Show("DB Unit is unknown.");
            }

            return DBUnit;
        }
    }
}
