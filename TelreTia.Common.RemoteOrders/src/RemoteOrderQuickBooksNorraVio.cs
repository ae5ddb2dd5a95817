/*
 * Exports weighing orders to a tab-separated QuickBooks IIF invoice file and records each export
 * batch so it can be undone. ExportTransactionsWithIDs selects the orders, opens the file, starts
 * a database transaction and calls ExportTransactions for each client and project pair. That
 * method writes the IIF header rows, a TRNS invoice line, SPL rows for the order lines, optional
 * discount notes and a tax row, and closes with ENDTRNS. The writer, the tax total handed from the
 * TRNS line to the tax row, and the batch details used for registration are instance fields, so
 * the write helpers depend on ExportTransactionsWithIDs setting them first. UndoExportTransactions
 * reverses a batch's registration.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using System.Windows.Forms;
using System.Globalization;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderQuickBooksNorraVio : RemoteOrder
    {
        /// <summary>
        /// Read from the UseDocumentLevelRounding setting on each export. When true, tax is summed
        /// with document-level rounding instead of per-line rounding.
        /// </summary>
        private bool DocumentLevelRounding;

        /// <summary>
        /// Opened for each export in ExportTransactionsWithIDs and shared by every write helper.
        /// </summary>
        private TextWriter m_ExportWriter = null;

        /// <summary>
        /// Holds the names of clients already handled in the first export pass through an order
        /// with an empty project name, so each such name triggers that invoice only once.
        /// </summary>
        private ArrayList clientsWOproject = new ArrayList();

        /// <summary>
        /// Clients and projects found in the selected orders, keyed by ID, so the second export
        /// pass visits each client and project pair once.
        /// </summary>
        private Dictionary<int, Client> clients = new Dictionary<int, Client>();
        private Dictionary<int, Project> projects = new Dictionary<int, Project>();
        private Dictionary<int, Product> products = new Dictionary<int, Product>();

        /// <summary>
        /// WriteStartTransaction sets this to the invoice's rounded tax total, and
        /// WriteTransactionTaxLine reads it for the same invoice. The TRNS line must therefore be
        /// written before the tax row.
        /// </summary>
        private decimal totTaxAmount = 0;

        /// <summary>
        /// The date range, file name, user and department are copied from the export call so that
        /// RegisterExportTransactions can store them.
        /// </summary>
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;
        private string m_FileName = "";
        private int m_UserId = 0;

        private int m_departmentID = 0;

        public RemoteOrderQuickBooksNorraVio(Department department, bool importLocally)
            : base(department, importLocally)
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
        /// Keeps only digits, commas, spaces and hyphens, so the result can be pasted into an SQL
        /// IN list. For example, "12, 15;x" becomes "12, 15". Null stays null.
        /// </summary>
        private static string SanitizeIdList(string ids)
        {
            if (ids == null) return null;
            StringBuilder sb = new StringBuilder();
            foreach (char ch in ids)
            {
                if (char.IsDigit(ch) || ch == ',' || ch == ' ' || ch == '-') sb.Append(ch);
            }
            return sb.ToString();
        }

        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                GenericCollection orders = new GenericCollection("Orders");
                // A positive exportedID re-reads the undeleted orders of an earlier batch.
                // Otherwise the orders are taken from the given ID list.
                orders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIdList(OrderIDs) + ")";
                orders.ReadCollection();
                // Returning here happens before any file is created or transaction is started.
                if (orders.Count == 0) return 0;

                DocumentLevelRounding = DBAccess.GetAppSetting("UseDocumentLevelRounding", false, null, department, null).Value == "1";

                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;
                // The name embeds the current month, day, year and time to the second, so exports
                // in different seconds get different files.
                m_FileName = "QuickBooksExport_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".IIF";
                // Overwrites rather than appends, and writes in Windows code page 1252, which is
                // also the encoding used for the "·" in the fixed account names.
                m_ExportWriter = new StreamWriter(WorkingPath + "\\" + m_FileName, false, System.Text.Encoding.GetEncoding(1252));

                // The ExportedData insert and the ExportedID updates commit or roll back together;
                // the file itself is not part of the transaction.
                Engine.BeginTransaction();


                int c = 0;
                List<int> exportedProjects = new List<int>();
                // In the first pass, an order with an empty project name exports an invoice for
                // its client and project once per client name. This happens only if the client and
                // the first line's product are exportable. The project ID is recorded so the
                // second pass skips it.
                foreach (Order order in orders)
                {
                    if (!clients.ContainsKey(order.Client.ID)) clients.Add(order.Client.ID, order.Client);
                    if (!projects.ContainsKey(order.Project.ID)) projects.Add(order.Project.ID, order.Project);

                    if (order.ProjectName == string.Empty && !clientsWOproject.Contains(order.ClientName))
                    {
                        clientsWOproject.Add(order.ClientName);
                        if (order.Client.Exportable && order.Lines[0].Product.Exportable)
                        {
                            // The running total counts exported order lines, not invoices.
                            c += ExportTransactions(orders, order.Client, order.Project, department);
                            exportedProjects.Add(order.Project.ID);
                        }
                    }
                }

                // In the second pass, each client is paired with every collected project belonging
                // to it. An invoice is written for each pair of an exportable client and a project
                // not already exported.
                foreach (Client client in clients.Values)
                {
                    foreach (Project project in projects.Values)
                    {
                        // Clients and projects are paired by client ID.
                        if (project.Client.ID == client.ID)
                        {
                            if (client.Exportable && !exportedProjects.Contains(project.ID))
                                c += ExportTransactions(orders, client, project, department);
                        }
                    }
                }

                // Only a new export registers a batch; re-reading an existing batch keeps its ID.
                if (exportedID == 0) RegisterExportTransactions(orders);
                
                // The file is closed before the commit, so a failed close rolls back the
                // registration.
                m_ExportWriter.Flush();
                m_ExportWriter.Close();
                Engine.CommitTransaction();
                return c;
            }
            catch (Exception ex)
            {
                // Undoes the registration and the order updates, then rethrows to the caller.
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        public override void UndoExportTransactions(int exportedID)
        {
            try
            {
                Engine.BeginTransaction();
                // Marks the batch as undone with the server's current time while keeping its row.
                Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());
                // Detaching the orders lets them be selected again through the ID list on a later
                // export.
                Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL WHERE ExportedID = " + exportedID.ToString());
                Engine.CommitTransaction();
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        private string GetState(string zip)
        {
            return "";
        }

        private int ExportTransactions(GenericCollection colOrders, Client client, Project project, Department department)
        {
            // c is used as a flag: it stays 1 until the first matching order writes the header and
            // TRNS line, then becomes 2. count is the number of order lines written and is what
            // this method returns.
            int c = 1;
            int count = 0;
            bool doExtra = false;
            bool doExport = false;
            DateTime xTra = DateTime.Now;

            foreach (Order order in colOrders)
            {
                if (order.Lines[0].Product.Exportable)
                {
                    // An order belongs to this invoice only when the client name, project name and
                    // project ID all match.
                    if (order.Client.Name == client.Name && order.Project.Name == project.Name && order.Project.ID == project.ID)
                    {
                        if (c == 1)
                        {
                            // The !TRNS, !SPL and !ENDTRNS definition rows are written again
                            // before every invoice, not once per file.
                            m_ExportWriter.WriteLine("!TRNS\t" +
                                           "TRNSID\t" + "TRNSTYPE\t" + "DATE\t" + "ACCNT\t" + "NAME\t" + "CLASS\t" + "AMOUNT\t" + "DOCNUM\t" + "MEMO\t" +
                                           "CLEAR\t" + "TOPRINT\t" + "NAMEISTAXABLE\t" + "ADDR1\t" + "ADDR2\t" + "ADDR3\t" + "ADDR4\t" + "ADDR5\t" + "DUEDATE\t" +
                                           "TERMS\t" + "PAID\t" + "PAYMETH\t" + "SHIPVIA\t" + "SHIPDATE\t" + "OTHER1\t" + "REP\t" + "FOB\t" + "PONUM\t" + "INVTITLE\t" +
                                           "INVMEMO\t" + "SADDR1\t" + "SADDR2\t" + "SADDR3\t" + "SADDR4\t" + "SADDR5\t" + "PAYITEM\t" + "YEARTODATE\t" + "WAGEBASE\t" + "EXTRA\t" +
                                           "TOSEND\t" + "ISAJE\t" + "\t" + "\t" + "\t");

                            m_ExportWriter.WriteLine("!SPL\t" +
                                           "SPLID\t" + "TRNSTYPE\t" + "DATE\t" + "ACCNT\t" + "NAME\t" + "CLASS\t" + "AMOUNT\t" + "DOCNUM\t" + "MEMO\t" +
                                           "CLEAR\t" + "QNTY\t" + "PRICE\t" + "INVITEM\t" + "PAYMETH\t" + "TAXABLE\t" + "VALADJ\t" + "REIMBEXP\t" + "SERVICEDATE\t" + "OTHER2\t" +
                                           "OTHER3\t" + "PAYITEM\t" + "YEARTODATE\t" + "WAGEBASE\t" + "EXTRA\t\t\t\t\t\t\t\t" +
                                           "\t\t\t\t\t\t\t\t\t\t" +
                                           "\t\t");

                            m_ExportWriter.WriteLine("!ENDTRNS");

                            // The TRNS line is built from this first matching order, but its
                            // amount covers every matching order in the collection.
                            WriteStartTransaction(order, colOrders, client, project);

                            c++;
                        }
                        foreach (OrderLine line in order.Lines)
                        {
                            WriteTransactionDetails(line);
                            count++;
                            doExport = true;
                        }
                        // Price lists with RefNo 2 to 5 add the discount notes. The date used for
                        // them is S2_Datetime of the last such order.
                        if (order.Client.PriceList.RefNo == 2 || order.Client.PriceList.RefNo == 3 || order.Client.PriceList.RefNo == 4 || order.Client.PriceList.RefNo == 5)
                        {
                            doExtra = true;
                            xTra = order.S2_Datetime;
                        }
                    }
                }
            }

            if (doExtra)
            {
                WriteExtraTransactionDetails(xTra);
            }

            // The tax row is written only if a TRNS line was written for this invoice.
            if (c > 1)
            {
                WriteTransactionTaxLine(client);
            }

            // ENDTRNS is written only if at least one SPL line was written.
            if (doExport)
            {
                WriteEndTransaction();
                doExport = false;
            }

            xTra = DateTime.Now;

            return count;
        }

        private void WriteEndTransaction()
        {
            m_ExportWriter.WriteLine("ENDTRNS");
        }

        private void WriteStartTransaction(Order order, GenericCollection colOrders, Client client, Project project)
        {
            decimal linetotal = 0;
            decimal taxtotal = 0;
            decimal runningtotal = 0;
            string docnum = "";

            // The values follow the column order of the !TRNS definition row. For example, PONUM
            // receives Project.Address2, and the SADDR columns receive the project's name and
            // address.
            string sline = "TRNS\t";
            sline = sline + order.DepRunningNo.ToString() + "\t";
            sline = sline + "INVOICE\t";

            // The delivery date is used when it is set; otherwise the order's S2_Datetime is used.
            // SHIPDATE below uses the same rule.
            if (order.DeliveryDate != DateTime.MinValue) sline = sline + order.DeliveryDate.ToString("MM/dd/yyyy") + "\t";
            else sline = sline + order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";

            sline = sline + "Accounts Receivable\t";
            sline = sline + order.ClientName + "\t";
            sline = sline + string.Empty + "\t";


            // Uses the same filter as ExportTransactions, so the total covers every order on this
            // invoice. Each base amount is rounded to cents half away from zero; for example,
            // 100.005 becomes 100.01.
            foreach (Order cord in colOrders)
            {
                if (cord.Lines[0].Product.Exportable && cord.Client.Name == client.Name && cord.Project.Name == project.Name && cord.Project.ID == project.ID)
                {
                    foreach (OrderLine oLine in cord.Lines)
                    {
                        linetotal = linetotal + Math.Round(oLine.BaseAmount, 2, MidpointRounding.AwayFromZero);
                        taxtotal = taxtotal + (DocumentLevelRounding ? oLine.DocumentRoundedTotalVAT() : oLine.LineRoundedTotalVAT());
                        docnum = docnum + oLine.Order.DepRunningNo.ToString() + ",";
                    }
                    // The tax total is rounded again after each order, so the per-order sums of
                    // line taxes never carry more than two decimals.
                    taxtotal = Math.Round(taxtotal, 2, MidpointRounding.AwayFromZero);
                }
            }

            // Builds the ticket list with one entry per order line. For example, order 101 with
            // two lines and order 102 with one give "101,101,102" once the trailing comma is cut.
            if (docnum.EndsWith(",")) docnum = docnum.Substring(0, docnum.Length - 1);

            // AMOUNT is the positive receivable total. For example, lines of 100.01 and tax of
            // 8.25 give 108.26, and 8.25 is kept for the tax row.
            runningtotal = linetotal + taxtotal;
            totTaxAmount = taxtotal;

            sline = sline + runningtotal.ToString("0.00") + "\t";
            sline = sline + order.DepRunningNo.ToString() + "\t";
            sline = sline + "Ticket # " + docnum + "\t";
            sline = sline + "N\t";
            sline = sline + "Y\t";

            // NAMEISTAXABLE is Y unless the client is tax exempt.
            if (!order.Client.TaxExempt) sline = sline + "Y\t";
            else sline = sline + "N\t";

            
            sline = sline + order.ClientName + "\t";
            sline = sline + order.ClientAddress1 + "\t";
            // ADDR3 combines the post office, state and postal code; for example, "Town, CA
            // 95000".
            sline = sline + order.Client.PostCode.PostOffice + ", " + order.Client.State + " " + order.Client.PostCode.Code + "\t"; 
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            // The due date is always 30 days after S2_Datetime, which matches the fixed "Net 30"
            // terms, even when a delivery date was used above.
            sline = sline + order.S2_Datetime.AddDays(30).ToString("MM/dd/yyyy") + "\t";
            sline = sline + "Net 30\t";
            // PAID is Y when either payment flag is set.
            sline = sline + (order.Payment == true | order.PaymentCard == true ? "Y" : "N") + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            
            if (order.DeliveryDate != DateTime.MinValue) sline = sline + order.DeliveryDate.ToString("MM/dd/yyyy") + "\t";
            else sline = sline + order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            
            sline = sline + order.DepRunningNo.ToString() + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + order.Project.Address2 + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + order.Project.Name + "\t";
            sline = sline + order.Project.Address1 + "\t";
            sline = sline + order.Project.PostOffice + ", " + order.Project.PostCode.PostRegion.Name + " " + order.Project.PostCode.Code + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + "N\t";
            sline = sline + "N";

            m_ExportWriter.WriteLine(sline);
        }

        private void WriteTransactionDetails(OrderLine orderLine)
        {
            // Each order line produces two SPL rows: a priced row and a memo-only ticket row.
            string sline = "SPL\t";
            sline = sline + orderLine.Order.DepRunningNo.ToString() + "\t";
            sline = sline + "INVOICE\t";

            if (orderLine.Order.DeliveryDate != DateTime.MinValue) sline = sline + orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") + "\t";
            else sline = sline + orderLine.S2_Datetime.ToString("MM/dd/yyyy") + "\t";

            sline = sline + orderLine.Product.QBCOGSAccount + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            // The split amount is the negative base amount, so the splits offset the positive TRNS
            // total.
            sline = sline + (-1 * orderLine.BaseAmount).ToString("0.00") + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + orderLine.Product.Name + "\t";
            sline = sline + "N\t";

            // QNTY is the M3stk value when it is positive; otherwise it is Net divided by 2000.
            // PRICE is scaled by the same 2000, so the total is kept. For example, Net 30000 at
            // unit price 0.01 gives -15.000 at 20.00, which is 300 either way.
            if (orderLine.M3stk > 0) sline = sline + (-1 * orderLine.M3stk).ToString("0.000") + "\t";
            else sline = sline + (-1 * orderLine.Net/2000).ToString("0.000") + "\t";

            if (orderLine.M3stk > 0) sline = sline + orderLine.ProdUnitPrice.ToString("0.00") + "\t";
            else sline = sline + (orderLine.ProdUnitPrice*2000).ToString("0.00") + "\t";

            // Each double quote in the item name becomes two single quotes, so a quote character
            // does not disturb the tab-separated row.
            sline = sline + orderLine.Product.AccountNo.Replace("\"", "''") + "\t";
            sline = sline + string.Empty + "\t";
            // TAXABLE is Y whenever the line has a positive VAT percent.
            sline = sline + (orderLine.VATPercent > 0 ? "Y" : "N") + "\t";
            sline = sline + "N\t";
            sline = sline + "NOTHING\t";
            sline = sline + string.Empty + "\t";
            sline = sline + orderLine.Order.DepRunningNo.ToString() + "\t";
            sline = sline + orderLine.Order.VehicleRegNo + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty;

            m_ExportWriter.WriteLine(sline);


            // The second row carries only the ticket number as its memo, with no account, amount
            // or quantity.
            sline = "SPL\t";
            sline = sline + orderLine.Order.DepRunningNo.ToString() + "\t";
            sline = sline + "INVOICE\t";
            sline = sline + "\t";
            sline = sline + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + "Ticket # " + orderLine.Order.DepRunningNo.ToString() + "\t";
            sline = sline + "N\t";
            sline = sline + "\t";
            sline = sline + "\t";
            sline = sline + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + "N\t";
            sline = sline + "N\t";
            sline = sline + "NOTHING\t";
            sline = sline + string.Empty + "\t";
            sline = sline + "\t";
            sline = sline + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty;

            m_ExportWriter.WriteLine(sline);
        }

        private void WriteExtraTransactionDetails(DateTime xTra)
        {
            string sline = "";

            // Writes three memo-only rows on the sales account that together form the discount
            // notice. The INVITEM markers "/C", "/D" and "/E" are kept as they are.
            sline = "SPL\t";
            sline = sline + "\t";
            sline = sline + "INVOICE\t";
            sline = sline + "\t";
            sline = sline + "4000 · Sales - Sand & Gravel\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + "A DISCOUNT HAS BEEN GIVEN FOR THE MATERIAL PURCHASED AND WILL BE HONORED\t";
            sline = sline + "N\t";
            sline = sline + "\t";
            sline = sline + "\t";
            sline = sline + "/C\t";
            sline = sline + string.Empty + "\t";
            sline = sline + "N\t";
            sline = sline + "N\t";
            sline = sline + "NOTHING\t";
            sline = sline + string.Empty + "\t";
            sline = sline + "\t";
            sline = sline + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty;

            m_ExportWriter.WriteLine(sline);


            sline = "SPL\t";
            sline = sline + "\t";
            sline = sline + "INVOICE\t";
            sline = sline + "\t";
            sline = sline + "4000 · Sales - Sand & Gravel\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + "\t";
            sline = sline + string.Empty + "\t";
            // The payment deadline is 45 days after the date passed in; for example, S2_Datetime
            // plus 45 days.
            sline = sline + "PROVIDING THAT PAYMENT ON THIS INVOICE IS POSTMARKED ON OR BEFORE " + xTra.AddDays(45).ToString("MM/dd/yyyy") + "\t";
            sline = sline + "N\t";
            sline = sline + "\t";
            sline = sline + "\t";
            sline = sline + "/D\t";
            sline = sline + string.Empty + "\t";
            sline = sline + "N\t";
            sline = sline + "N\t";
            sline = sline + "NOTHING\t";
            sline = sline + string.Empty + "\t";
            sline = sline + "\t";
            sline = sline + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty;

            m_ExportWriter.WriteLine(sline);


            sline = "SPL\t";
            sline = sline + "\t";
            sline = sline + "INVOICE\t";
            sline = sline + "\t";
            sline = sline + "4000 · Sales - Sand & Gravel\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + "IF PAYMENT IS NOT RECEIVED BY THEN, THE INVOICE WILL BE RE-ISSUED AND CHARGED AT LIST PRICE...\t";
            sline = sline + "N\t";
            sline = sline + "\t";
            sline = sline + "\t";
            sline = sline + "/E\t";
            sline = sline + string.Empty + "\t";
            sline = sline + "N\t";
            sline = sline + "N\t";
            sline = sline + "NOTHING\t";
            sline = sline + string.Empty + "\t";
            sline = sline + "\t";
            sline = sline + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty;

            m_ExportWriter.WriteLine(sline);
        }

        private void WriteTransactionTaxLine(Client client)
        {
            // A single tax split per invoice, dated with today's date, credits the sales tax
            // payable account.
            string sline = "SPL\t";
            sline = sline + "0\t";
            sline = sline + "INVOICE\t";
            sline = sline + DateTime.Now.ToString("MM/dd/yyyy") + "\t";
            sline = sline + "*Sales Tax Payable\t";
            sline = sline + "BOARD OF EQUALIZATION\t";
            sline = sline + string.Empty + "\t";
            // Negates the tax total stored by WriteStartTransaction; for example, 8.25 is written
            // as -8.25.
            sline = sline + (-1*(totTaxAmount)).ToString("0.00") + "\t";
            sline = sline + "0\t";
            sline = sline + string.Empty + "\t";
            sline = sline + "N\t";
            sline = sline + string.Empty + "\t";
            // PRICE carries the client's rate with a percent sign; for example, 7.25 becomes
            // "7.25%".
            sline = sline + client.VATPercent.ToString("0.00") + "%\t";
            sline = sline + "CA\t";
            sline = sline + string.Empty + "\t";
            sline = sline + "N\t";
            sline = sline + "N\t";
            sline = sline + "NOTHING\t";
            sline = sline + string.Empty + "\t";
            sline = sline + "0\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + string.Empty + "\t";
            sline = sline + "AUTOSTAX";
            m_ExportWriter.WriteLine(sline);
        }

        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // Inserts the batch and reads its new identity through SCOPE_IDENTITY in the same
            // statement. Dates are written in invariant ISO form so the text does not depend on
            // the machine's culture.
            string id = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','QuickBooks') SELECT SCOPE_IDENTITY()");
            // Every order in the collection receives the batch ID, including orders skipped as not
            // exportable. The collection is then written inside the open transaction.
            foreach (Order order in colOrders) order.ExportedID = Convert.ToInt32(id);
            colOrders.WriteCollection();
        }
    }
}
