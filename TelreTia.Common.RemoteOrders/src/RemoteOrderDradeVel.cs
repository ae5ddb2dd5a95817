/*
 * Writes selected orders to a tab-delimited QuickBooks IIF file inside a database transaction.
 * ExportTransactionsWithIDs writes each paid order as a cash sale when sales receipts are enabled,
 * and files the unpaid ones into client, project and no-project dictionaries. It then writes one
 * invoice per client and project, followed by that project's haulier bills, and one invoice per
 * client without a project. Totals live in shared fields: a Get...Totals method fills them before
 * a header is written, and the caller zeroes them after each ENDTRNS. Data problems clear
 * m_GoodExport, usually with a message box, and the export then returns zero.
 */
using System;
using System.Globalization;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// All export state sits in instance fields. The dictionaries, totals and m_Transactions keep
    /// their values from one call to the next, and ExportTransactionsWithIDs does not reset them
    /// when it starts, so each export should run on a new instance.
    /// </summary>
    public class RemoteOrderDradeVel : RemoteOrder
    {
        /// <summary>
        /// Set from the UseDocumentLevelRounding setting, where only the text "1" turns it on.
        /// Every totals method uses it to choose between DocumentRoundedTotalVAT and
        /// LineRoundedTotalVAT for each order line.
        /// </summary>
        private bool DocumentLevelRounding;
        #region Fields
        //rules for quoting
        string QUOTE = "\"";
        /// <summary>
        /// Escape doubles each quote inside a value. A value containing any of the characters below
        /// is then wrapped in quotes.
        /// </summary>
        string ESCAPED_QUOTE = "\"\"";
        /// <summary>
        /// A value containing a comma, a double quote or a newline gets wrapped in quotes by
        /// Escape. Other characters are left as they are.
        /// </summary>
        char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '\"', '\n' };
        //end quoting

        //writer used for writing quickbooks export file
        private TextWriter m_ExportWriter = null;

        /// <summary>
        /// Clients that have at least one unpaid order with a project name, keyed by client ID. The
        /// first Client object seen for an ID is kept, and the export loop writes one invoice for
        /// each of this client's projects.
        /// </summary>
        private Dictionary<int, Client> m_Clients = new Dictionary<int, Client>();
        /// <summary>
        /// Filled with clients whose order has a non-empty SupplierName, using the same first-seen
        /// rule as m_Clients.
        /// </summary>
        private Dictionary<int, Client> m_ClientsWithSellers = new Dictionary<int, Client>();
        /// <summary>
        /// Clients with an unpaid order whose ProjectName is empty. Each gets a single invoice that
        /// covers all such orders.
        /// </summary>
        private Dictionary<int, Client> m_NoProjectClients = new Dictionary<int, Client>();
        /// <summary>
        /// Holds the project of every unpaid order, including orders without a project name. The
        /// export loop skips projects with ID 0.
        /// </summary>
        private Dictionary<int, Project> m_Projects = new Dictionary<int, Project>();
        private Dictionary<int, Project> m_ProjectsWithSellers = new Dictionary<int, Project>();
        /// <summary>
        /// Hauliers collected by GroupTransactionsByNone while a project invoice is written. The
        /// export loop writes one bill per haulier for that project and then clears the dictionary.
        /// </summary>
        private Dictionary<int, Client> m_Haulers = new Dictionary<int, Client>();

        /// <summary>
        /// Rounded ZoneKm freight added to the current invoice total. It is reset after each client
        /// invoice.
        /// </summary>
        private decimal m_HaulTicketTotal = 0;
        /// <summary>
        /// Holds the invoice number most recently read by CheckIfInvoiceExists or GetDocNum.
        /// WriteBillHeader uses it as the document number of an unpaid bill, so a bill carries the
        /// invoice number of the last order looked up.
        /// </summary>
        private string m_CurrentInvoiceNumber = string.Empty;
        /// <summary>
        /// Counts order lines exported as detail rows, and ExportTransactionsWithIDs returns this
        /// count. A group product writes four rows but counts once. Zone and tax rows are not
        /// counted.
        /// </summary>
        private int m_Transactions = 0;
        /// <summary>
        /// Sum of the per-line rounded base amounts for the group being written.
        /// </summary>
        private decimal m_TotalNetPrice = 0;
        /// <summary>
        /// Header amount for the invoice or bill being written. Invoice totals set it to net plus
        /// tax plus freight, and bill totals add to it.
        /// </summary>
        private decimal m_TotalPrice = 0;
        /// <summary>
        /// Running VAT for the current invoice. It is rounded to two places after each order and
        /// written, negated, by WriteTaxLine when no ticket is passed.
        /// </summary>
        private decimal m_TotalTax = 0;
        /// <summary>
        /// Unrounded tax on taxable zone freight. GetProjectInvoiceTotals adds it to m_TotalTax
        /// once, after its loop.
        /// </summary>
        private decimal m_ZoneTax = 0;
        /// <summary>
        /// Holds "Tons", "Pounds" or empty, as read by GetDBUnit. Only "Pounds" makes GetQnty and
        /// GetLineUnitPrice divide by 2000.
        /// </summary>
        private string m_dbUnit = string.Empty;
        /// <summary>
        /// This field and the next are passed by ref to AddToInvoiceRange from GetDocNum. Both are
        /// then stored as the first and last invoice numbers in ExportedData.
        /// </summary>
        private int m_startingInvoiceNbr = 0;
        private int m_lastInvoiceNbr = 0;
        private string m_SalesTaxName = string.Empty;
        private string m_SalesTaxVendor = string.Empty;
        /// <summary>
        /// Read when the TAXABLE flag is set. A row is marked Y when either the line VAT percent or
        /// this rate is above zero.
        /// </summary>
        private decimal m_TaxRate = 0;
        /// <summary>
        /// Used only for the FromDate column of the ExportedData row.
        /// </summary>
        private DateTime m_FromDate = DateTime.MinValue;
        /// <summary>
        /// Used as the date on every TRNS and SPL row and as the base for GetDueDate.
        /// </summary>
        private DateTime m_ToDate = DateTime.MinValue;
        /// <summary>
        /// Also written to the FileName column of ExportedData, so the stored export points at the
        /// file that was produced.
        /// </summary>
        private string m_FileName = "";
        private int m_UserId = 0;
        private int m_departmentID = 0;
        /// <summary>
        /// Starts true and is cleared by any warning that marks the export as bad. A false value
        /// makes ExportTransactionsWithIDs return zero, but the file is still written and the
        /// transaction still committed.
        /// </summary>
        private bool m_GoodExport = true;
        #endregion


        /// <summary>
        /// Passes both arguments to the RemoteOrder base constructor and does nothing else.
        /// </summary>
        public RemoteOrderDradeVel(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }

        /// <summary>
        /// This exporter reads no remote orders. The method body is empty.
        /// </summary>
        public override void ReadRemoteOrders()
        {
        }

        protected override void BuildFields()
        {
        }

        /// <summary>
        /// Returns null for every input because no remote input is parsed here.
        /// </summary>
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
        /// Selects orders by one of two rules. If exportedID is positive, it re-reads every
        /// non-deleted order tagged with that export ID; otherwise it reads the comma-separated
        /// OrderIDs. The dates and userID are used only for row dates and the ExportedData record.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            // Any exception in the body rolls back the engine transaction and is thrown again to
            // the caller.
            try
            {
                GenericCollection colOrders = new GenericCollection("Orders");

                // Read before any totals are computed, because every totals method and
                // WriteSalesReceiptHeader branch on it.
                DocumentLevelRounding = DBAccess.GetAppSetting("UseDocumentLevelRounding", false, department: department).Value == "1";

                // Keeps only the pieces that parse as integers, so the IN list below holds digits
                // and commas only.
                string safeOrderIDs = SanitizeIdList(OrderIDs);

                // When QBSalesReceipts is on, paid orders are read as well, so the loop can export
                // them as cash sales. When it is off, the query filters out paid orders, so the
                // loop never reaches the paid branch.
                if (Convert.ToBoolean(DBAccess.GetAppSetting("QBSalesReceipts", false, department: department).Value))
                {
                    // A positive exportedID re-exports exactly the orders stamped by an earlier
                    // run, paid or not. Otherwise only the listed IDs are read.
                    colOrders.Criteria = (exportedID > 0) ? "RecordDeleted = '0'  AND ExportedID = " + exportedID.ToString() : "Id in (" + safeOrderIDs + ")";
                    colOrders.ReadCollection();
                    // Returning here, before the file is created or the transaction begins, means
                    // an empty selection leaves no file behind.
                    if (colOrders.Count == 0) return 0;
                }
                else
                {
                    colOrders.Criteria = (exportedID > 0) ? "RecordDeleted = '0' AND Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND ExportedID = " + exportedID.ToString() : "Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND Id in (" + safeOrderIDs + ")";
                    colOrders.ReadCollection();
                    if (colOrders.Count == 0) return 0;
                }

                if (colOrders.Count == 0) return 0;

                // These fields must be set before any row is written. Every row takes its date
                // from m_ToDate.
                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;

                // The timestamp has second resolution. The writer below opens with append set to
                // false, so an existing file with the same name is replaced.
                m_FileName = "QuickBooksExport_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".IIF";
                // The file is written in code page 1252 and goes to the base class WorkingPath
                // directory.
                m_ExportWriter = new StreamWriter(WorkingPath + "\\" + m_FileName, false, Encoding.GetEncoding(1252));
                // These two settings are read for BOLibrary.CurrentDepartment, while the other
                // settings here use the department argument.
                m_SalesTaxName = DBAccess.GetAppSetting("SalesTax", string.Empty, department: BOLibrary.CurrentDepartment).Value.ToString();
                m_SalesTaxVendor = DBAccess.GetAppSetting("SalesTaxVendor", string.Empty, department: BOLibrary.CurrentDepartment).Value.ToString();

                // The transaction opens after the file. It covers the invoice-number lookups and
                // the ExportedData insert with its order updates, and it is committed only after
                // the file is closed.
                Engine.BeginTransaction();

                // The unit is fetched once, before any detail row is written, because every
                // quantity and unit price depends on it.
                m_dbUnit = this.GetDBUnit();

                // A single pass writes paid orders straight away and only collects unpaid ones.
                // Unpaid invoices are written later, grouped by client and project.
                foreach (Order acceptedLoad in colOrders)
                {
                    // Paid orders get no invoice. They are exported only here, and only when the
                    // sales receipts setting is on.
                    if (acceptedLoad.PaymentCard || acceptedLoad.PaymentCheck || acceptedLoad.Payment)
                    {
                        if (Convert.ToBoolean(DBAccess.GetAppSetting("QBSalesReceipts", false, department: department).Value))
                        {
                        // Each paid order becomes its own CASH SALE block, with its own header
                        // rows and ENDTRNS.
                        this.ExportSalesReceipt(acceptedLoad, acceptedLoad.Client, acceptedLoad.Project, department);

                        // A haulier bill follows the receipt whenever the order names a haulier.
                        if (acceptedLoad.HaulierName != string.Empty)
                        {
                                // For a paid order, WriteBillHeader takes the amount from this
                                // order's first line and uses DepRunningNo as the document number.
                                this.WriteBillHeader(acceptedLoad, acceptedLoad.Haulier, acceptedLoad.Project);
                            int i = 0;
                            foreach (OrderLine orderLine in acceptedLoad.Lines)
                            {
                                // Only the first order line becomes a bill row. This matches
                                // GetBillAmount(Order), which also prices only the first line.
                                if (i == 0)
                                {
                                        this.WriteBillDetails(orderLine.Order.Haulier, orderLine.Product, orderLine);
                                    ++i;
                                }
                            }
                                // Closes the haulier bill that was opened just above.
                                m_ExportWriter.WriteLine("ENDTRNS");
                        }
                    }
                }
                    else
                    {
                        #region Create dictionaries
                        // Checking ContainsKey before each Add avoids a duplicate-key exception
                        // when a client or project has several orders. The first object seen for
                        // an ID is the one kept.
                        if (!m_Clients.ContainsKey(acceptedLoad.Client.ID) && acceptedLoad.ProjectName != string.Empty)
                            m_Clients.Add(acceptedLoad.Client.ID, acceptedLoad.Client);

                        if (!m_ClientsWithSellers.ContainsKey(acceptedLoad.Client.ID) && acceptedLoad.SupplierName != string.Empty)
                            m_ClientsWithSellers.Add(acceptedLoad.Client.ID, acceptedLoad.Client);

                        // Every unpaid order adds its project here, whether or not it has a
                        // project name.
                        if (!m_Projects.ContainsKey(acceptedLoad.Project.ID))
                            m_Projects.Add(acceptedLoad.Project.ID, acceptedLoad.Project);

                        if (!m_ProjectsWithSellers.ContainsKey(acceptedLoad.Project.ID) && acceptedLoad.SupplierName != string.Empty)
                            m_ProjectsWithSellers.Add(acceptedLoad.Project.ID, acceptedLoad.Project);

                        // A client can be in both m_Clients and m_NoProjectClients. In that case
                        // it gets project invoices and also one invoice for its orders without a
                        // project.
                        if (!m_NoProjectClients.ContainsKey(acceptedLoad.Client.ID) && acceptedLoad.ProjectName == string.Empty)
                            m_NoProjectClients.Add(acceptedLoad.Client.ID, acceptedLoad.Client);
                        #endregion

                    }
                }

                // For each client every collected project is checked, but only a project whose
                // Client.ID matches writes an invoice. For example, with 3 clients and 4 projects,
                // 12 checks produce at most 4 invoices.
                foreach (Client client in m_Clients.Values)
                {
                    foreach (Project project in m_Projects.Values)
                    {
                        if (project.ID != 0)
                        {
                            // The check runs inside the client loop, so a project without a client
                            // shows this warning once for each client in m_Clients.
                            if (project.Client.Name == string.Empty)
                            {
                                System.Windows.Forms.MessageBox.Show("WARNING: \nProject (" + project.Name + ") is not associated with a client.  \nPlease update and re-export.");
                                m_GoodExport = false;
                            }
                            else
                            {
                                if (project.Client.ID == client.ID)
                                {
                        // The order of calls matters. GroupTransactionsByNone fills the totals,
                        // writes the header and lines, and records hauliers. WriteTaxLine then
                        // writes the negated m_TotalTax. Only after that are the shared totals
                        // zeroed for the next invoice.
                        this.GroupTransactionsByNone(colOrders, client, project);
                        this.WriteTaxLine(client, project, null);
                        m_TotalTax = 0;
                        m_TotalPrice = 0;
                        m_TotalNetPrice = 0;
                        m_HaulTicketTotal = 0;
                        m_ZoneTax = 0;
                                    // Closes the invoice. Each GroupTransactionsByNone call writes
                                    // its own header rows first, so every invoice block is
                                    // complete on its own.
                                    m_ExportWriter.WriteLine("ENDTRNS");
                                }
                            }
                        }

                        // This loop runs for every project. The dictionary is cleared after each
                        // project, so it holds only hauliers added while this project's invoice
                        // was written, and projects of other clients produce no bills.
                        foreach (Client hauler in m_Haulers.Values)
                    {
                            // Each haulier gets one bill for this project. Its header amount is
                            // the sum that GetProjectBillTotalsHauler adds into m_TotalPrice,
                            // which was zeroed after the invoice.
                            this.GroupTransactionsByNoneBills(colOrders, hauler, project);
                        m_TotalTax = 0;
                        m_TotalPrice = 0;
                        m_TotalNetPrice = 0;
                            // Zeroing the totals above before this ENDTRNS keeps one haulier's
                            // bill amount out of the next bill.
                            m_ExportWriter.WriteLine("ENDTRNS");
                        }

                    // Clearing here ties each haulier bill to a single project.
                    m_Haulers.Clear();
                }
                }


                // Each client without a project gets one invoice that covers all of its orders
                // with an empty ProjectName. No haulier bills are written for these orders.
                foreach (Client client in m_NoProjectClients.Values)
                {
                    this.GroupTransactionsByNone(colOrders, client, null);
                    this.WriteTaxLine(client, null, null);
                    m_TotalTax = 0;
                    m_TotalPrice = 0;
                    m_TotalNetPrice = 0;
                    m_HaulTicketTotal = 0;
                    m_ExportWriter.WriteLine("ENDTRNS");
                }

                // Orders are registered only on a fresh export, when exportedID is 0. A re-export
                // of a stored export therefore adds no second ExportedData row and does not
                // re-stamp the orders.
                if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, department: department).Value))
                    if (exportedID == 0)
                        this.RegisterExportTransactions(colOrders, m_startingInvoiceNbr, m_lastInvoiceNbr);

                // The file is flushed and closed before the commit. A bad export is still
                // committed; the flag only changes the return value.
                m_ExportWriter.Flush();
                m_ExportWriter.Close();
                Engine.CommitTransaction();

                // A cleared m_GoodExport makes the caller see zero, even though the file and the
                // database changes are kept.
                if (!m_GoodExport) return 0;
                return m_Transactions;
            }
            catch (System.Exception e)
            {
                Engine.RollbackTransaction();
                throw e;
            }
        }

        /// <summary>
        /// Splits on commas, trims each piece and keeps those that parse as an int, rewritten in
        /// canonical form. For example, " 5, 09 ,abc,,12" becomes "5,9,12", and a null or empty
        /// input gives an empty string.
        /// </summary>
        private static string SanitizeIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids)) return string.Empty;

            List<string> safeIds = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                    safeIds.Add(id.ToString());
            }
            return string.Join(",", safeIds.ToArray());
        }

        /// <summary>
        /// Writes one invoice for a client, limited to one project, or to orders without a project
        /// when project is null. The counter i makes the totals and header come from the first
        /// matching order only, so the header carries that order's document number and addresses.
        /// </summary>
        private void GroupTransactionsByNone(GenericCollection colOrders, Client client, Project project)
        {
            int i = 0;

            // IIF header rows name the columns of the TRNS, SPL and ENDTRNS rows that follow. They
            // are written again for every invoice.
            m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tNAMEISTAXABLE\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5\tDUEDATE\tTERMS\tPAID\tPAYMETH\tSHIPVIA\tSHIPDATE\tOTHER1\tREP\tFOB\tPONUM\tINVTITLE\tINVMEMO\tSADDR1\tSADDR2\tSADDR3\tSADDR4\tSADDR5\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\tTOSEND\tISAJE\t\t\t\t");
            m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tQNTY\tPRICE\tINVITEM\tPAYMETH\tTAXABLE\tVALADJ\tREIMBEXP\tSERVICEDATE\tOTHER2\tOTHER3\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t");
            m_ExportWriter.WriteLine("!ENDTRNS");

            foreach (Order order in colOrders)
            {
                // Paid orders are skipped here because they were already written as cash sales.
                if (order.PaymentCard || order.PaymentCheck || order.Payment)
                {
                }
                else
                {
                    if (order.Client.ID == client.ID)
                    {
                        // Runs for every unpaid order of the client before the project filter. It
                        // warns about a missing invoice and sets m_CurrentInvoiceNumber, which the
                        // haulier bill later uses.
                        this.CheckIfInvoiceExists(order);
                        if (order.ProjectName != string.Empty && project != null)
                        {
                            if (order.Project.ID == project.ID)
                            {
                                // The totals have to be computed before the header, because
                                // WriteInvoiceHeaderCustomer writes m_TotalPrice as the invoice
                                // amount.
                                if (i == 0)
                                {
                        this.GetProjectInvoiceTotals(colOrders, client, project);
                        this.WriteInvoiceHeaderCustomer(order, client, project);
                        ++i;
                                }

                    foreach (OrderLine orderLine in order.Lines)
                    {
                                    // Products of the type named "Group" are written as a four-row
                                    // group. All other products get a single detail row.
                                    if (orderLine.Product.ProductType.Name == "Group")
                                        this.WriteTransactionDetailsGroupItems(orderLine.Order.Client, orderLine.Product, orderLine);
                                    else
                                        this.WriteTransactionDetails(orderLine.Order.Client, orderLine.Product, orderLine);
                                // The count grows once per order line, whichever detail writer was
                                // used.
                                m_Transactions += 1;
                    }

                    // if tickets has zones and zone qty is not null add new line for transport rate
                    if (!(order.ZoneKm == string.Empty || order.ZoneKm == "0")) WriteTransactionDetailsforTransportZone(client, order);

                                // Records the haulier the first time it is seen for this project.
                                // The export loop then writes one bill per recorded haulier.
                                if (!m_Haulers.ContainsKey(order.Haulier.ID) && order.HaulierName != string.Empty)
                                    m_Haulers.Add(order.Haulier.ID, order.Haulier);
                }
                    }
                        else if (order.ProjectName == string.Empty && project == null)
                        {
                            // No-project invoices take their totals from
                            // GetNoProjectClientInvoiceTotals. Their lines all go through
                            // WriteTransactionDetails, with no group-product check.
                            if (i == 0)
                            {
                                this.GetNoProjectClientInvoiceTotals(colOrders, client);
                                this.WriteInvoiceHeaderCustomer(order, client, null);
                                ++i;
                            }

                            foreach (OrderLine orderLine in order.Lines)
                            {
                                    this.WriteTransactionDetails(orderLine.Order.Client, orderLine.Product, orderLine);
                                m_Transactions += 1;
                            }

                    // if tickets has zones and zone qty is not null add new line for transport rate
                            if (!(order.ZoneKm == string.Empty || order.ZoneKm == "0")) WriteTransactionDetailsforTransportZone(client, order);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes four SPL rows for a group product. The first carries the product remarks and
        /// name, the next two the fixed items "Item 1" and "Item 2" with the same quantity, and the
        /// last closes the group with ENDGRP. None of these rows fills the AMOUNT or PRICE column.
        /// </summary>
        private void WriteTransactionDetailsGroupItems(Client client, Product item, OrderLine orderLine)
        {
            string line = "SPL\t";
            line += orderLine.WheighingNo.ToString() + "\t";

            line += "INVOICE\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";

                line += "" + orderLine.Product.QBIncomeAccount + "\t";
      

            line += string.Empty + "\t";

            line += GetDetailsClass(client, orderLine) + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += Escape(orderLine.Product.Remarks) + "\t";
            line += "N\t";
            // Split quantities are negated against the positive header total. For example, 23 tons
            // is written as -23.00.
            line += (decimal.MinusOne * GetQnty(orderLine)).ToString("0.00") + "\t";
            line += string.Empty + "\t";
            line += Escape(item.Name) + "\t";
            line += string.Empty + "\t";
            // TAXABLE is Y when the line has a VAT percent above zero or m_TaxRate is positive.
            line += ((orderLine.VATPercent > 0 || m_TaxRate > 0) ? "Y" : "N") + "\t";
            line += "N\t";
            line += "NOTHING\t";
            // The service date is DeliveryDate when it is set, and Finish_DateTime when
            // DeliveryDate is DateTime.MinValue.
            line += ((orderLine.Order.DeliveryDate != DateTime.MinValue) ? orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") : orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy")) + "\t";
            line += GetOther1(orderLine) + "\t";
            line += GetOther2(orderLine) + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";

            m_ExportWriter.WriteLine(line);

            line = "SPL\t";
            line += orderLine.WheighingNo.ToString() + "\t";

            line += "INVOICE\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";

            line += "" + orderLine.Product.QBIncomeAccount + "\t";
      

            line += string.Empty + "\t";

            line += GetDetailsClass(client, orderLine) + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += "N\t";
            line += (decimal.MinusOne * GetQnty(orderLine)).ToString("0.00") + "\t";
            line += string.Empty + "\t";
            // The second and third rows name fixed items and have an empty memo.
            line += "Item 1\t";
            line += string.Empty + "\t";
            line += ((orderLine.VATPercent > 0 || m_TaxRate > 0) ? "Y" : "N") + "\t";
            line += "N\t";
            line += "NOTHING\t";
            line += ((orderLine.Order.DeliveryDate != DateTime.MinValue) ? orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") : orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy")) + "\t";
            line += GetOther1(orderLine) + "\t";
            line += GetOther2(orderLine) + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";

            m_ExportWriter.WriteLine(line);

            line = "SPL\t";
            line += orderLine.WheighingNo.ToString() + "\t";

            line += "INVOICE\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";

            line += "" + orderLine.Product.QBIncomeAccount + "\t";
      

            line += string.Empty + "\t";

            line += GetDetailsClass(client, orderLine) + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += "N\t";
            line += (decimal.MinusOne * GetQnty(orderLine)).ToString("0.00") + "\t";
            line += string.Empty + "\t";
            line += "Item 2\t";
            line += string.Empty + "\t";
            line += ((orderLine.VATPercent > 0 || m_TaxRate > 0) ? "Y" : "N") + "\t";
            line += "N\t";
            line += "NOTHING\t";
            line += ((orderLine.Order.DeliveryDate != DateTime.MinValue) ? orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") : orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy")) + "\t";
            line += GetOther1(orderLine) + "\t";
            line += GetOther2(orderLine) + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";

            m_ExportWriter.WriteLine(line);

            // The closing row has no quantity or item. ENDGRP in its last column marks the end of
            // the group.
            line = "SPL\t";
            line += orderLine.WheighingNo.ToString() + "\t";

            line += "INVOICE\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";

                line += "" + orderLine.Product.QBIncomeAccount + "\t";
      

            line += string.Empty + "\t";

            line += GetDetailsClass(client, orderLine) + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += "N\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += ((orderLine.VATPercent > 0 || m_TaxRate > 0) ? "Y" : "N") + "\t";
            line += "N\t";
            line += "NOTHING\t";
            line += ((orderLine.Order.DeliveryDate != DateTime.MinValue) ? orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") : orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy")) + "\t";
            line += GetOther1(orderLine) + "\t";
            line += GetOther2(orderLine) + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += "ENDGRP\t";

            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// Writes one bill for a haulier on a project. The header total comes from the first
        /// matching order, and each matching order then adds a detail row for its first line only.
        /// </summary>
        private void GroupTransactionsByNoneBills(GenericCollection colOrders, Client hauler, Project project)
        {
            int i = 0;
            foreach (Order order in colOrders)
            {
                if (order.PaymentCard || order.PaymentCheck || order.Payment)
                {
                }
                else
                {
                    if (order.Haulier.ID == hauler.ID)
                    {
                        if (order.ProjectName != string.Empty && project != null)
                        {
                            if (order.Project.ID == project.ID)
                            {
                                if (i == 0)
                                {
                                    // GetProjectBillTotalsHauler must run before the header,
                                    // because WriteBillHeader negates m_TotalPrice as the bill
                                    // amount.
                                    this.GetProjectBillTotalsHauler(colOrders, hauler, project);
                                    this.WriteBillHeader(order, hauler, project);
                            ++i;
                        }

                                // The guard j is reset for each order, so each order contributes
                                // exactly one detail row. This matches the first-line rule used
                                // for the totals.
                                int j = 0;
                        foreach (OrderLine orderLine in order.Lines)
                        {
                                    if (j == 0)
                                    {
                                        this.WriteBillDetails(orderLine.Order.Haulier, orderLine.Product, orderLine);
                                        ++j;
                                    }
                        }
                    }
                        }
                        else if (order.ProjectName == string.Empty && project == null)
                        {
                            if (i == 0)
                            {
                                this.GetNoProjectClientInvoiceTotals(colOrders, hauler);
                                this.WriteBillHeader(order, hauler, null);
                                ++i;
                            }

                            int j = 0;
                            foreach (OrderLine orderLine in order.Lines)
                            {
                                if (j == 0)
                                {
                                    this.WriteBillDetails(orderLine.Order.Haulier, orderLine.Product, orderLine);
                                    ++j;
                                }
                            }
                        }
                }
            }
                }
        }

        /// <summary>
        /// Accumulates the totals for one client's project invoice across the selected unpaid orders.
        /// m_TotalPrice must be set before WriteInvoiceHeaderCustomer writes it as the header
        /// amount.
        /// </summary>
        private void GetProjectInvoiceTotals(GenericCollection colOrders, Client client, Project project)
        {
            // Adds onto the current field values, so the caller must have zeroed them after the
            // previous invoice.
            foreach (Order order in colOrders)
            {
                // Matches on both project name and ID, and skips paid orders.
                if (order.Client.ID == client.ID && (order.Project.Name == project.Name && order.Project.ID == project.ID) && !(order.PaymentCard || order.PaymentCheck || order.Payment))
                {

                    // ZoneKm is text. A value that Convert.ToDecimal cannot parse throws, and the
                    // export is rolled back.
                    if (order.ZoneKm != string.Empty)
                    {
                        if ((Convert.ToDecimal(order.ZoneKm)) != 0)
                        {
                            // Freight is rounded to two places away from zero. For example, 12.345
                            // becomes 12.35.
                            m_HaulTicketTotal += Math.Round(Convert.ToDecimal(order.ZoneKm) * decimal.One, 2, MidpointRounding.AwayFromZero);
                            // Custom2 set to "True" marks the zone freight as taxable, which is
                            // the same test the zone row uses for its TAXABLE flag. For example,
                            // ZoneKm 75 at 6 percent adds 4.50, unrounded.
                            if (order.Custom2 == "True") m_ZoneTax += ((Convert.ToDecimal(order.ZoneKm) / 100) * client.VATPercent);
                        }
                    }

                    foreach (OrderLine orderLine in order.Lines)
                            {
                        // Each line's base is rounded before it is added. For example, 10.005 adds
                        // 10.01.
                        m_TotalNetPrice += Math.Round(orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);
                        m_TotalTax += DocumentLevelRounding ? orderLine.DocumentRoundedTotalVAT() : orderLine.LineRoundedTotalVAT();
                            }
                }
                // This rounding sits inside the order loop, so the running tax is brought to two
                // places after every order, whether or not it matched.
                m_TotalTax = Math.Round(m_TotalTax, 2, MidpointRounding.AwayFromZero);
            }
            // This runs once after all orders, so m_ZoneTax is added to m_TotalTax a single time.
            m_TotalTax += m_ZoneTax;
            // For example, a net of 300.00, tax of 24.00 and freight of 75.00 give a header amount
            // of 399.00.
            m_TotalPrice = m_TotalNetPrice + m_TotalTax + m_HaulTicketTotal;
        }

        /// <summary>
        /// Sums the first-line bill amounts for the haulier's unpaid orders on this project into
        /// m_TotalPrice, which WriteBillHeader then negates.
        /// </summary>
        private void GetProjectBillTotalsHauler(GenericCollection colOrders, Client hauler, Project project)
        {
            // Only the first line of each matching unpaid order is priced, and the same first-line
            // rule is used by the bill rows.
            foreach (Order order in colOrders)
            {
                if ((order.Haulier.ID == hauler.ID) && (order.Project.Name == project.Name && order.Project.ID == project.ID) && !(order.PaymentCard || order.PaymentCheck || order.Payment))
                {
                    int i = 0;
                    foreach (OrderLine orderLine in order.Lines)
                    {
                        if (i == 0)
                        {
                            // Each order's bill amount is rounded before it is added, so the
                            // header equals the sum of the rounded bill rows.
                            m_TotalPrice += Math.Round(this.GetBillAmount(orderLine), 2, MidpointRounding.AwayFromZero);
                            ++i;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the project version, this adds every line and does not skip paid orders.
        /// </summary>
        private void GetNoProjectBillTotalsHauler(GenericCollection colOrders, Client hauler)
        {
            foreach (Order order in colOrders)
            {
                // Matches on an empty ProjectName rather than on a project ID.
                if ((order.Haulier.ID == hauler.ID) && order.ProjectName == string.Empty)
                {
                    foreach (OrderLine orderLine in order.Lines)
                        m_TotalPrice += Math.Round(this.GetBillAmount(orderLine), 2, MidpointRounding.AwayFromZero);
                }
            }
        }

        /// <summary>
        /// Builds the same net, tax and freight totals as the project version. No zone tax is added
        /// to m_TotalTax here, so taxable freight adds its amount but no tax.
        /// </summary>
        private void GetNoProjectClientInvoiceTotals(GenericCollection colOrders, Client client)
        {
            foreach (Order order in colOrders)
            {
                if (order.Client.ID == client.ID && order.ProjectName == string.Empty && !(order.PaymentCard || order.PaymentCheck || order.Payment))
                {
                    if (order.ZoneKm != string.Empty)
                    {
                        // Only a non-zero ZoneKm adds freight. An empty value is skipped before
                        // the parse.
                        if ((Convert.ToDecimal(order.ZoneKm)) != 0)
                            m_HaulTicketTotal += Math.Round(Convert.ToDecimal(order.ZoneKm) * decimal.One, 2, MidpointRounding.AwayFromZero);
                    }

                    foreach (OrderLine orderLine in order.Lines)
            {
                        m_TotalNetPrice += Math.Round(orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);
                        m_TotalTax += DocumentLevelRounding ? orderLine.DocumentRoundedTotalVAT() : orderLine.LineRoundedTotalVAT();
                    }
                }
                // The running tax is rounded after every order, as in the project version.
                m_TotalTax = Math.Round(m_TotalTax, 2, MidpointRounding.AwayFromZero);
            }
            m_TotalPrice = m_TotalNetPrice + m_TotalTax + m_HaulTicketTotal;
        }

        /// <summary>
        /// Uses project.TelSMS as the rate when the order has no zone, and the zone's Remarks text
        /// otherwise. Text that will not convert gives a price of 0, shows a message and flags the
        /// export.
        /// </summary>
        private decimal GetBillPrice(Project project, Order order)
        {
            decimal price = 0;
            try
            {
                if (order.Zone.Name == string.Empty) price = System.Convert.ToDecimal(project.TelSMS);
                else price = Convert.ToDecimal(order.Zone.Remarks);
            }
            catch (Exception)
            {
                // This message can appear more than once for the same order, because GetBillAmount
                // and WriteBillDetails each call this method.
                MessageBox.Show("The bill price format is incorrect for the project named " + project.Name);
                m_GoodExport = false;
            }
            return price;
        }

        /// <summary>
        /// Writes a self-contained CASH SALE block: header rows, the receipt header, one detail row
        /// per line, an optional zone row and tax row, then ENDTRNS.
        /// </summary>
        private void ExportSalesReceipt(Order ticket, Client client, Project project, Department department)
        {
            m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tNAMEISTAXABLE\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5\tDUEDATE\tTERMS\tPAID\tPAYMETH\tSHIPVIA\tSHIPDATE\tOTHER1\tREP\tFOB\tPONUM\tINVTITLE\tINVMEMO\tSADDR1\tSADDR2\tSADDR3\tSADDR4\tSADDR5\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\tTOSEND\tISAJE");
            m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tQNTY\tPRICE\tINVITEM\tPAYMETH\tTAXABLE\tVALADJ\tREIMBEXP\tSERVICEDATE\tOTHER2\tOTHER3\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t");
            m_ExportWriter.WriteLine("!ENDTRNS");

            this.WriteSalesReceiptHeader(ticket, client, project);

            foreach (OrderLine orderLine in ticket.Lines)
            {
                // Detail rows are counted here just as they are for invoices.
                this.WriteTransactionDetails(orderLine.Order.Client, orderLine.Product, orderLine);
                m_Transactions += 1;
            }

            // if tickets has zones and zone qty is not null add new line for transport rate
            if (ticket.ZoneKm != string.Empty) this.WriteTransactionDetailsforTransportZone(client, ticket);
            // When the sales tax name is "NO TAX", no tax row is written, and
            // WriteSalesReceiptHeader also leaves out the zone tax.
            if (m_SalesTaxName == "NO TAX")
            {
                }
            else this.WriteTaxLine(ticket.Client, project, ticket);
            m_ExportWriter.WriteLine("ENDTRNS");
        }

        /// <summary>
        /// A cash-sale total is the per-line rounded base plus the rounded tax, plus zone freight
        /// and, when it is taxable and a tax line is written, its tax at the client VAT percent.
        /// For example, 100.00 + 8.00 + 50 + 4 = 162.00.
        /// </summary>
        private void WriteSalesReceiptHeader(Order order, Client client, Project project)
        {
            // The totals here are local, so a receipt leaves the shared invoice totals untouched.
            decimal totalBase = 0;
            decimal totalTax = 0;
            decimal totalNet = 0;


            string line = "TRNS\t";
            line += order.ID.ToString() + "\t";
            line += "CASH SALE\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";
            line += GetSalesReceiptsAccount() + "\t";
            line += order.ClientName + "\t";
            line += GetHeaderClass(order) + "\t";

            foreach (OrderLine orderLine in order.Lines)
            {
                totalBase += Math.Round(orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);
                totalTax += DocumentLevelRounding ? orderLine.DocumentRoundedTotalVAT() : orderLine.LineRoundedTotalVAT();
            }
            // Tax is rounded once, after summing all lines. Invoice totals instead round after
            // each order.
            totalNet = totalBase + Math.Round(totalTax, 2, MidpointRounding.AwayFromZero);
            // Both an empty value and "0" skip the parse, and the value is then checked for zero
            // again after conversion.
            if ((order.ZoneKm != string.Empty) && (order.ZoneKm != "0"))
            {
                if (Convert.ToDecimal(order.ZoneKm) != 0)
                {
                    totalNet += Math.Round(Convert.ToDecimal(order.ZoneKm) * decimal.One, 2, MidpointRounding.AwayFromZero);
                    // The zone tax is added unrounded. Formatting to "0.00" below rounds the final
                    // sum.
                    if (order.Custom2 == "True" && m_SalesTaxName != "NO TAX") totalNet += ((Convert.ToDecimal(order.ZoneKm) / 100) * client.VATPercent);
                }
            }
            line += totalNet.ToString("0.00") + "\t";
            // A cash sale uses the order's running number as its document number, while invoices
            // look up the number in the Invoices table.
            line += order.DepRunningNo.ToString() + "\t";
            line += order.Notes + "\t";
            line += "N\t"; //clear
            // A client without an email is marked to print. The TOSEND column at the end is the
            // reverse, so each receipt is either printed or sent.
            line += ((client.Email == string.Empty) ? "Y" : "N") + "\t"; //toprint
            line += "Y\t"; //nameistaxable
            line += order.ClientName + "\t";
            line += GetClientAddress(client) + "\t";
            line += GetClientAddress2(client) + "\t";
            line += string.Empty + "\t"; //addr3
            line += string.Empty + "\t"; //addr4
            line += string.Empty + "\t"; //addr5
            line += string.Empty + "\t"; //duedate
            // Only paid orders reach this method, so PAID is Y.
            line += (order.Payment || order.PaymentCard || order.PaymentCheck ? "Y" : "N") + "\t"; //paid
            line += GetPayMethod(order) + "\t";
            line += string.Empty + "\t"; //shipvia
            line += ((order.DeliveryDate != DateTime.MinValue) ? order.DeliveryDate.ToString("MM/dd/yyyy") : order.Finish_DateTime.ToString("MM/dd/yyyy")) + "\t";
            line += order.ProjectName + "\t"; //other1
            line += string.Empty + "\t"; //rep
            line += string.Empty + "\t"; //fob
            line += order.ProjectName + "\t"; //pononum
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += order.Project.Address1 + "\t";
            // The city line is built with no empty check, so blank parts still leave a comma and a
            // space.
            line += order.Project.PostOffice + ", " + order.Project.PostCode.PostRegion.Name + " " + order.Project.PostCode.Code + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            if (client.Email == string.Empty) line += "N\t"; else line += "Y\t";
            line += "N";

            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// Writes the invoice TRNS row. It requires m_TotalPrice to be filled already. GetDocNum
        /// re-reads the invoice number and extends the invoice range, and GetClientName may flag
        /// the export.
        /// </summary>
        private void WriteInvoiceHeaderCustomer(Order order, Client client, Project project)
        {
            string line = "TRNS\t";
            line += order.ID.ToString() + "\t"; //trnsid
            line += "INVOICE\t";
            line += GetInvoiceDate(order) + "\t";
            line += GetAccountsReceivableAccount() + "\t";
            // The customer name is the client's Fax2 text, followed by a colon and the project
            // name when there is a project.
            line += GetClientName(client, project) + "\t";
            line += GetHeaderClass(order) + "\t";
            // A positive header amount balances the negated split rows that follow it.
            line += m_TotalPrice.ToString("0.00") + "\t";
            line += GetDocNum(order) + "\t";
            line += string.Empty + "\t"; //memo
            line += "N\t"; //clear
            line += GetToPrint() + "\t"; //toprint
            line += "Y\t"; //nameistaxable
            line += GetClientNameAddress(client) + "\t";
            line += GetClientAddress(client) + "\t";
            line += GetClientAddress2(client) + "\t";
            line += GetClientAddress3(client) + "\t";
            line += string.Empty + "\t"; //addr5
            line += GetDueDate(client) + "\t";

            line += GetTerms(client) + "\t";
            // Invoices are written only for unpaid orders, so PAID comes out N.
            line += (order.Payment || order.PaymentCard ? "Y" : "N") + "\t"; //paid
            line += string.Empty + "\t"; //paymeth
            line += GetShipVia(order) + "\t";
            line += GetInvoiceDate(order) + "\t";
            line += GetHeaderOther1(order) + "\t";
            line += string.Empty + "\t"; //rep
            line += string.Empty + "\t"; //fob
            line += GetPONum(order) + "\t";
            line += string.Empty + "\t"; //invtitle
            line += string.Empty + "\t"; //invmemo
            line += order.Project.Name + "\t";
            line += order.Project.Address1 + "\t";
            line += GetProjectCityStateZip(order) + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += GetToSend() + "\t"; //tosend
            line += "N";

            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// Writes its own header rows and the BILL row. A paid order uses its own first-line bill
        /// amount and running number; an unpaid one uses m_TotalPrice and m_CurrentInvoiceNumber.
        /// </summary>
        private void WriteBillHeader(Order order, Client hauler, Project project)
        {
            m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tNAMEISTAXABLE\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5\tDUEDATE\tTERMS\tPAID\tPAYMETH\tSHIPVIA\tSHIPDATE\tOTHER1\tREP\tFOB\tPONUM\tINVTITLE\tINVMEMO\tSADDR1\tSADDR2\tSADDR3\tSADDR4\tSADDR5\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\tTOSEND\tISAJE\t\t\t\t");
            m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tQNTY\tPRICE\tINVITEM\tPAYMETH\tTAXABLE\tVALADJ\tREIMBEXP\tSERVICEDATE\tOTHER2\tOTHER3\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t");
            m_ExportWriter.WriteLine("!ENDTRNS");

            string line = "TRNS\t";
            line += order.ID.ToString() + "\t"; //trnsid
            line += "BILL\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";
            line += "Accounts Payable\t";
            line += hauler.Name + "\t";
            line += GetHeaderClass(order) + "\t";
            if (order.PaymentCard || order.PaymentCheck || order.Payment)
            {
                // The bill amount is negated. For example, a first-line bill of 287.50 is written
                // as -287.50.
                line += (Math.Round(decimal.MinusOne * this.GetBillAmount(order), 2, MidpointRounding.AwayFromZero)).ToString("0.00") + "\t";
            line += order.DepRunningNo.ToString() + "\t";
            }
            else
            {
                // For an unpaid bill, the caller must have summed m_TotalPrice through
                // GetProjectBillTotalsHauler.
                line += (Math.Round(decimal.MinusOne * m_TotalPrice, 2, MidpointRounding.AwayFromZero)).ToString("0.00") + "\t";
                line += m_CurrentInvoiceNumber + "\t";
            }
            line += string.Empty + "\t"; //memo
            line += "N\t"; //clear
            line += GetToPrint() + "\t"; //toprint
            line += "Y\t"; //nameistaxable
            line += hauler.Name + "\t";
            line += GetClientAddress(hauler) + "\t";
            line += GetClientAddress2(hauler) + "\t";
            line += GetClientAddress3(hauler) + "\t";
            line += string.Empty + "\t"; //addr5
            line += GetDueDate(hauler) + "\t";

            line += GetTerms(hauler) + "\t";
            line += (order.Payment || order.PaymentCard ? "Y" : "N") + "\t"; //paid
            line += string.Empty + "\t"; //paymeth
            line += GetShipVia(order) + "\t";
            line += GetInvoiceDate(order) + "\t";
            line += GetHeaderOther1(order) + "\t";
            line += string.Empty + "\t"; //rep
            line += string.Empty + "\t"; //fob
            line += GetPONum(order) + "\t"; //pononum
            line += string.Empty + "\t"; //invtitle
            line += string.Empty + "\t"; //invmemo
            line += order.Project.Name + "\t";
            line += order.Project.Address1 + "\t";
            line += GetProjectCityStateZip(order) + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += GetToSend() + "\t"; //tosend
            line += "N";

            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// Prices only the first line, through the OrderLine overload, and gives 0 for an order
        /// with no lines.
        /// </summary>
        private decimal GetBillAmount(Order order)
        {
            int i = 0;
            decimal amount = 0;
            foreach (OrderLine orderLine in order.Lines)
            {
                if (i == 0)
                {
                    amount += Math.Round(this.GetBillAmount(orderLine), 2, MidpointRounding.AwayFromZero);
                    ++i;
                }
            }

            return amount;
        }

        /// <summary>
        /// Writes one SPL row per order line. The amount and quantity are negated, and the unit
        /// price is chosen so that quantity times price gives back the base amount.
        /// </summary>
        private void WriteTransactionDetails(Client client, Product item, OrderLine orderLine)
        {
            string line = "SPL\t";
            line += orderLine.WheighingNo.ToString() + "\t";

            // TRNSTYPE follows the order's payment flags, so the same writer serves both invoices
            // and cash sales.
            if (orderLine.Order.PaymentCard || orderLine.Order.PaymentCheck || orderLine.Order.Payment) line += "CASH SALE\t"; else line += "INVOICE\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";
            // A product with no income account shows a warning and flags the export. The warning
            // repeats for every line that uses the product.
            if (orderLine.Product.QBIncomeAccount == string.Empty)
            {
                MessageBox.Show("Warning: \n" + orderLine.Product.Name + " has an empty Income Account field.  \nPlease populate and regenerate export.");
                m_GoodExport = false;
            }
            else
                line += "" + orderLine.Product.QBIncomeAccount + "\t";
            line += string.Empty + "\t";

            line += GetDetailsClass(client, orderLine) + "\t";
            // For example, a base amount of 460.004 is written as -460.00.
            line += (Math.Round(decimal.MinusOne * orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero)).ToString("0.00") + "\t";
            line += string.Empty + "\t";
            line += Escape(orderLine.Product.Remarks) + "\t";
            line += "N\t";
            line += (decimal.MinusOne * GetQnty(orderLine)).ToString("0.00") + "\t";
            line += GetLineUnitPrice(orderLine) + "\t";
            // The item name comes from whichever product naming rule the current department has
            // chosen.
            line += GetProductName(orderLine.Product) + "\t";
            line += string.Empty + "\t";
            line += ((orderLine.VATPercent > 0 || m_TaxRate > 0) ? "Y" : "N") + "\t";
            line += "N\t";
            line += "NOTHING\t";
            line += ((orderLine.Order.DeliveryDate != DateTime.MinValue) ? orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") : orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy")) + "\t";
            line += GetOther1(orderLine) + "\t";
            line += GetOther2(orderLine) + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";

            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// Writes a single bill split. The account is fixed, NAME is the customer with its project,
        /// and the amount is positive, set against the negated bill header.
        /// </summary>
        private void WriteBillDetails(Client client, Product item, OrderLine orderLine)
        {
            string line = "SPL\t";
            line += orderLine.WheighingNo.ToString() + "\t";
                line += "BILL\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";
            line += "7300\t";
            if (orderLine.Order.Project != null) line += orderLine.Order.Client.Name + ":" + orderLine.Order.Project.Name + "\t";
            else line += orderLine.Order.Client.Name + "\t";
            line += GetDetailsClass(client, orderLine) + "\t";
            line += (this.GetBillAmount(orderLine)).ToString() + "\t";
            line += string.Empty + "\t";
            // The memo is the vehicle registration followed by Custom1, or by the running number
            // when Custom1 is empty.
            line += (orderLine.Order.Custom1 == string.Empty ? orderLine.Order.Vehicle.RegNo + " | " + orderLine.Order.DepRunningNo.ToString() : orderLine.Order.Vehicle.RegNo + " | " + orderLine.Order.Custom1) + "\t";
            line += "N\t";
            // Without a zone the quantity is the rounded weight or volume. With a zone it is 1,
            // because a zone bill is one flat price.
            line += (orderLine.Order.Zone.Name == string.Empty ? Math.Round(GetQnty(orderLine), 2, MidpointRounding.AwayFromZero).ToString() : "1") + "\t"; //qty
            line += this.GetBillPrice(orderLine.Order.Project, orderLine.Order).ToString() + "\t"; //price
            line += "DELIVERY EXP\t"; //invitem
            line += string.Empty + "\t"; //paymeth
            line += ((orderLine.VATPercent > 0 || m_TaxRate > 0) ? "Y" : "N") + "\t";
            line += "N\t";
            line += "NONEED\t";
            line += ((orderLine.Order.DeliveryDate != DateTime.MinValue) ? orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") : orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy")) + "\t";
            line += GetOther1(orderLine) + "\t";
            line += GetOther2(orderLine) + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";

            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// Writes the freight row for a zone. Its SPLID is one past the line count, so an order
        /// with 3 lines gives 4.
        /// </summary>
        private void WriteTransactionDetailsforTransportZone(Client client, Order order)
        {
            string line = "SPL\t";
            line += ((order.Lines.Count + 1).ToString() + "\t");

            if (order.PaymentCard || order.PaymentCheck || order.Payment) line += "CASH SALE\t"; else line += "INVOICE\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";
            line += "6300" + "\t"; //Transport Rate Account
            line += string.Empty + "\t";
            line += GetHeaderClass(order) + "\t";
            // For example, a ZoneKm of 50 is written as an amount of -50.00, which matches the
            // quantity of -1 times the price of 50 written below.
            line += (Math.Round(Convert.ToDecimal(order.ZoneKm) * decimal.MinusOne, 2, MidpointRounding.AwayFromZero)).ToString("0.00") + "\t";
            line += string.Empty + "\t";
            line += "ZONE FREIGHT\t";
            line += "N\t";
            line += "-1\t"; //qty
            line += order.ZoneKm + "\t"; //price
            line += "ZONE\t"; //invitem
            line += string.Empty + "\t";
            // Freight is taxable only when Custom2 is the text "True". The same test decides
            // whether zone tax enters the totals.
            line += (order.Custom2 == "True" ? "Y" : "N") + "\t"; //taxable
            line += "N\t";
            line += "NOTHING\t";
            line += ((order.DeliveryDate != DateTime.MinValue) ? order.DeliveryDate.ToString("MM/dd/yyyy") : order.Finish_DateTime.ToString("MM/dd/yyyy")) + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";

            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// Without a zone the bill is quantity times price. For example, 23 tons at 12.50 gives
        /// 287.50. With a zone the bill is the flat zone price.
        /// </summary>
        private decimal GetBillAmount(OrderLine orderLine)
        {
            if (orderLine.Order.Zone.Name == string.Empty)
                return Math.Round(this.GetQnty(orderLine) * Convert.ToDecimal(this.GetBillPrice(orderLine.Order.Project, orderLine.Order)), 2, MidpointRounding.AwayFromZero);
            else
            return Math.Round(1 * Convert.ToDecimal(this.GetBillPrice(orderLine.Order.Project, orderLine.Order)), 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Fax2 is used as the customer name. When it is empty, a warning is shown, the export is
        /// flagged and an empty name is returned. Trailing spaces are trimmed before the colon
        /// join.
        /// </summary>
        public override string GetClientName(Client client, Project project)
        {
                if (client.Fax2 == string.Empty)
                {
                    MessageBox.Show("WARNING: \n" + client.Name + " has an empty Fax2 field. \nPlease populate and re-export.");
                    m_GoodExport = false;
                    return string.Empty;
                }
                else
                {
                    if (project == null) return client.Fax2.TrimEnd();
                    else return client.Fax2.TrimEnd() + ":" + project.Name.TrimEnd();
                }
        }

        private string GetPayMethod(Order order)
        {
            // Cash is checked first, then check, then card, so an order with several flags set
            // reports only the first one.
            if (order.Payment) return "CASH"; else if (order.PaymentCheck) return "CHECK"; else if (order.PaymentCard) return "CARD PAY"; else return string.Empty;
        }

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

        /// <summary>
        /// The QuickBooks class comes from the department Remarks.
        /// </summary>
        private string GetHeaderClass(Order order)
        {
            return order.Department.Remarks; //departmentID to create class for qb
        }

        /// <summary>
        /// The client argument is not used. Each detail row takes its class from its own order's
        /// department.
        /// </summary>
        private string GetDetailsClass(Client client, OrderLine orderLine)
        {
            return orderLine.Order.Department.Remarks; //departmentID to create class for qb
        }

        private string GetShipVia(Order order)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns the joined text if any one of the three parts is non-empty, and an empty string
        /// only when all three are empty.
        /// </summary>
        private string GetProjectCityStateZip(Order order)
        {
            if ((order.Project.PostOffice != string.Empty) || (order.Project.PostCode.PostRegion.Name != string.Empty) || (order.Project.PostCode.Code != string.Empty))
                return order.Project.PostOffice + ", " + order.Project.PostCode.PostRegion.Name + " " + order.Project.PostCode.Code;
            else
                return string.Empty;
        }

        /// <summary>
        /// The project's Address2 is written in the PONUM column.
        /// </summary>
        private string GetPONum(Order order)
        {
            return order.Project.Address2;
        }

        /// <summary>
        /// Every invoice is dated at the end of the export range, whatever the order's own date.
        /// </summary>
        private string GetInvoiceDate(Order order)
        {
            return m_ToDate.ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// Terms code 0 and any unlisted code end up on day 30 of the month after the To date. For
        /// example, a To date on the 10th moves to the 10th of the next month and then forward 20
        /// days, to the 30th. If that next month is February, the day rolls over into early March.
        /// </summary>
        private string GetDueDate(Client client)
        {
            DateTime dt = m_ToDate;

            switch (client.TermsOfPayment)
            {
                case 0: //30 days from end of month
                    dt = dt.AddMonths(1);
                    dt = dt.AddDays(-dt.Day + 30);
                    return dt.ToString("MM/dd/yyyy");

                case 1: //90 Days
                    return dt.AddDays(90).ToString("MM/dd/yyyy");

                case 2: //15 days
                    return dt.AddDays(15).ToString("MM/dd/yyyy");

                case 3: //45 days
                    return dt.AddDays(45).ToString("MM/dd/yyyy");

                case 4: //60 days
                    return dt.AddDays(60).ToString("MM/dd/yyyy");

                case 5: //30 days
                    return dt.AddDays(30).ToString("MM/dd/yyyy");
                default: //30 days from end of month
                    dt = dt.AddMonths(1);
                    dt = dt.AddDays(-dt.Day + 30);
                    return dt.ToString("MM/dd/yyyy");
            }
        }

        /// <summary>
        /// TERMS gets the numeric code as text, such as "2", not a description.
        /// </summary>
        private string GetTerms(Client client)
        {
            return client.TermsOfPayment.ToString();
        }

        private string GetClientNameAddress(Client client)
        {
            return client.Name;
        }

        private string GetClientAddress(Client client)
        {
            return client.Address1;
        }

        private string GetClientAddress2(Client client)
        {
            return client.Address2;
        }

        /// <summary>
        /// Always joins the post office, state and post code with a comma and a space, even when
        /// some of them are empty.
        /// </summary>
        private string GetClientAddress3(Client client)
        {
            return client.PostOffice + ", " + client.State + " " + client.PostCode.Code;
        }

        /// <summary>
        /// Writes the tax row. With a ticket, the amount is the ticket's line VAT plus any zone
        /// tax; without one, it is the negated m_TotalTax for the invoice. The rate text goes in
        /// the PRICE column and the tax item name in INVITEM.
        /// </summary>
        private void WriteTaxLine(Client client, Project project, Order ticket)
        {
            decimal ZoneKm = 0;
            string line = "SPL\t";
            line += "0\t";
            if (ticket != null && (ticket.PaymentCard || ticket.PaymentCheck || ticket.Payment)) line += "CASH SALE\t"; else line += "INVOICE\t";
            line += m_ToDate.ToString("MM/dd/yyyy") + "\t";
            line += "Sales Tax Payable\t";
            line += m_SalesTaxVendor + "\t";
            line += string.Empty + "\t";

            if (ticket != null)
            {
                if (ticket.Custom2 == "True")
                {
                    // For example, a ZoneKm of 40 at a client VAT of 7.5 percent adds 3.00. A
                    // taxable zone with an empty ZoneKm shows a warning and flags the export
                    // instead.
                    if (ticket.ZoneKm != string.Empty) ZoneKm = ((Convert.ToDecimal(ticket.ZoneKm) / 100) * client.VATPercent);
                    else
                    {
                        MessageBox.Show("WARNING: \n Ticket# " + ticket.DepRunningNo.ToString() + " is missing the Zone. \nPlease populate and re-export.");
                        m_GoodExport = false;
                    }
                }
            }
            if (ticket != null) line += (decimal.MinusOne * (ticket.Lines.TotalVAT() + ZoneKm)).ToString("0.00") + "\t";
            else line += (decimal.MinusOne * m_TotalTax).ToString("0.00") + "\t";

            line += "0\t";
            line += GetSalesTaxDescription(client) + "\t";
            line += "N\t";
            line += string.Empty + "\t";
            // The rate is written with three decimals and a percent sign, for example "7.000%".
            line += GetSalesTax(client, project) + "%\t";
            line += m_SalesTaxName + "\t";
            line += string.Empty + "\t";

            line += "N\t";
            line += "N\t";
            line += "NOTHING\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += "AUTOSTAX";

            m_ExportWriter.WriteLine(line);
        }

        private string GetSalesTaxDescription(Client client)
        {
            return "Sales Tax";
        }

        /// <summary>
        /// Decides which rate to show. A tax-exempt project gives 0. A tax-exempt client gives the
        /// project rate if there is one, and 0 otherwise. Otherwise the project rate, then the
        /// client rate, then the MVAFactor setting is used, parsed with invariant culture and
        /// defaulting to "7".
        /// </summary>
        private string GetSalesTax(Client client, Project project)
        {
            if (project != null)
            {
                if (project.TaxExempt) return "0.000";
                else if (client.TaxExempt)
                {
                    if (project.VATPercent != 0)
                        return project.VATPercent.ToString("0.000");
                    else
                        return "0.000";
                }
                else if (project.VATPercent != 0)
                    return project.VATPercent.ToString("0.000");
                else if (client.VATPercent != 0)
                    return client.VATPercent.ToString("0.000");
                else
                    return decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), System.Globalization.CultureInfo.InvariantCulture).ToString("0.000");
            }
            else
            {
                // Without a project, only the client's exemption and rate are checked before
                // falling back to the setting.
                if (client.TaxExempt) return "0.000";
                else if (client.VATPercent != 0)
                    return client.VATPercent.ToString("0.000");
                else
                    return decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), System.Globalization.CultureInfo.InvariantCulture).ToString("0.000");
            }
        }

        /// <summary>
        /// OTHER1 on the header is the order's running number.
        /// </summary>
        private string GetHeaderOther1(Order order)
        {
            return order.DepRunningNo.ToString();
        }

        private string GetProductName(Product product)
        {
            // When the account field is the chosen source but it is empty, a warning is shown and
            // the export continues with an empty item name. m_GoodExport is left unchanged in that
            // case.
            if (BOLibrary.CurrentDepartment.GetProductNamesFrom == GetProductNamesFrom.AccountFieldInItems)
            {
                if (product.AccountNo == string.Empty)
                {
                    MessageBox.Show("Warning: \n" + product.Name + " has an empty Account field.  \nPlease populate and regenerate export.");
                    return string.Empty;
                }
                else
                    return Escape(product.AccountNo);
            }
            else if (BOLibrary.CurrentDepartment.GetProductNamesFrom == GetProductNamesFrom.ProductGroupAndProductItem)
                return Escape(product.ProductGroup.Name + ":" + product.Name);
            else if (BOLibrary.CurrentDepartment.GetProductNamesFrom == GetProductNamesFrom.ProductTypeAndProductItem)
                return Escape(product.ProductType.Name + ":" + product.Name);
            else if (BOLibrary.CurrentDepartment.GetProductNamesFrom == GetProductNamesFrom.RemarksInProducts)
                return Escape(product.Remarks);
            else
                return Escape(product.Name);
        }

        /// <summary>
        /// Looks up the invoice number of the order and adds it to the invoice range. If the query
        /// returns no row, the indexing throws, and the catch flags the export and returns an empty
        /// document number without showing a message.
        /// </summary>
        private string GetDocNum(Order order)
        {
            try
            {
                #region write docnum
                // The order ID is an int, so the SQL text holds only digits at that point.
                DataSet dsInvNumber = Engine.ExtecuteSQLReturnDataset("SELECT InvoiceNumber FROM Invoices WHERE InvoiceNumber in (SELECT InvoiceNumber From Orders WHERE ID = " + order.ID.ToString() + ")");

                m_CurrentInvoiceNumber = dsInvNumber.Tables[0].Rows[0][0].ToString();
                AddToInvoiceRange(m_CurrentInvoiceNumber, ref m_startingInvoiceNbr, ref m_lastInvoiceNbr);
                return m_CurrentInvoiceNumber;
                #endregion

            }
            catch (Exception)
            {
                m_GoodExport = false;
                return string.Empty;
            }
        }

        /// <summary>
        /// Runs the same lookup as GetDocNum but only stores the number. A missing invoice shows a
        /// warning naming the ticket's running number and flags the export.
        /// </summary>
        private void CheckIfInvoiceExists(Order order)
        {
            try
            {
                #region write docnum
                DataSet dsInvNumber = Engine.ExtecuteSQLReturnDataset("SELECT InvoiceNumber FROM Invoices WHERE InvoiceNumber in (SELECT InvoiceNumber From Orders WHERE ID = " + order.ID.ToString() + ")");

                m_CurrentInvoiceNumber = dsInvNumber.Tables[0].Rows[0][0].ToString();
                #endregion

            }
            catch (Exception)
            {
                MessageBox.Show("WARNING: \nNo invoice created for Ticket# " + order.DepRunningNo.ToString() + ".  \nPlease create invoice and re-export.");
                m_GoodExport = false;
            }
        }

        /// <summary>
        /// A positive volume, M3stk, takes priority over the net weight. Only cubic products are
        /// divided by 2000 in pounds mode; other volumes pass through unchanged. The net weight is
        /// divided whenever the unit is pounds, so a net of 30000 gives 15.
        /// </summary>
        private decimal GetQnty(OrderLine ol)
        {
            // QuickBooks will always show quantity as 2000 lb's in a ton
            if (ol.M3stk > 0)
            {
                if (ol.Product.Category == ProductCategory.Cubic)
                    if (m_dbUnit == "Pounds")
                        return ol.M3stk / 2000;
                    else
                return ol.M3stk;
                else
                    return ol.M3stk;
            }
            else
            {
                if (m_dbUnit == "Pounds")
                    return ol.Net / 2000;
                else
                    return ol.Net;
            }
        }

        /// <summary>
        /// Unit price is the line's base amount divided by the quantity GetQnty would return, so
        /// quantity times price gives back the base amount. For example, 460.00 over a net of 46000
        /// in pounds is 460 / 23 = 20.00. A zero net with no volume gives a price of 0.00.
        /// </summary>
        private string GetLineUnitPrice(OrderLine ol)
        {
            // M3stk is positive on this branch, so the division cannot be by zero.
            if (ol.M3stk > 0)
            {
                if (ol.Product.Category == ProductCategory.Cubic)
                    if (m_dbUnit == "Pounds")
                        return (ol.BaseAmount / (ol.M3stk / 2000)).ToString("0.00");
                    else
                    return (ol.BaseAmount / ol.M3stk).ToString("0.00");
                else
                    return (ol.BaseAmount / ol.M3stk).ToString("0.00");
            }
            else
            {
                // Only the net-weight branch needs the zero guard.
                if (ol.Net == 0) return "0.00";
                if (m_dbUnit == "Pounds")
                    return (ol.BaseAmount / (ol.Net / 2000)).ToString("0.00");
                else
                    return (ol.BaseAmount / ol.Net).ToString("0.00");
            }
        }

        /// <summary>
        /// Doubles any quotes first and then wraps the value in quotes if it contains a comma, a
        /// quote or a newline. For example, 5" pipe becomes "5"" pipe", and a plain value comes
        /// back unchanged.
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
        /// The vehicle registration is escaped because it is written in a free-text column.
        /// </summary>
        private string GetOther2(OrderLine ol)
        {
            return Escape(ol.Order.Vehicle.RegNo);
        }

        /// <summary>
        /// Reads every non-deleted AppDBUnit setting row. "12" maps to Tons and "8" to Pounds; any
        /// other value shows a message, and the result from earlier rows, or empty, is kept. When
        /// there are several rows, the last recognised one wins.
        /// </summary>
        private string GetDBUnit()
        {
            string result = string.Empty;

            GenericCollection colAppSetting = new GenericCollection("AppSettings");
            colAppSetting.Criteria = "RecordDeleted = 0 AND Name = 'AppDBUnit'";
            colAppSetting.ReadCollection();
            foreach (AppSetting app in colAppSetting)
            {
                if (app.Value == "12")
                    result = "Tons";
                else if (app.Value == "8")
                    result = "Pounds";
                else
                    MessageBox.Show("DB Unit is unknown.");
            }

            return result;
        }

        /// <summary>
        /// Custom1 is used when it is present, and the running number otherwise, the same choice as
        /// the bill memo makes.
        /// </summary>
        private string GetOther1(OrderLine ol)
        {
            if (ol.Order.Custom1 != string.Empty)
                return ol.Order.Custom1;
            else
                return ol.Order.DepRunningNo.ToString();
        }

        /// <summary>
        /// Inserts one ExportedData row and reads its new ID back through SCOPE_IDENTITY. Every
        /// order in the collection is then stamped with that ID, paid ones included, so a later
        /// call with this ID re-reads exactly these orders.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders, int firstInvNbr, int lastInvNbr)
        {
            // Dates are written in invariant sortable form, for example 2000-01-31T00:00:00, so
            // the database parse does not depend on the current culture.
            string newExpId = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType, FirstInvoiceNumber, LastInvoiceNumber) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','QuickBooks'," + firstInvNbr.ToString() + "," + lastInvNbr.ToString() + ") SELECT SCOPE_IDENTITY()");

            foreach (Order order in colOrders)
                order.ExportedID = Convert.ToInt32(newExpId);

            // The stamped orders are saved inside the open transaction, so a later failure rolls
            // back both this and the ExportedData row.
            colOrders.WriteCollection();
        }
    }
}
