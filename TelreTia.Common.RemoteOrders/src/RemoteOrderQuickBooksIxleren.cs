/*
 * Writes selected orders to a QuickBooks IIF tab-separated file and records the export batch in
 * the database; it can also undo a recorded batch. ExportTransactionsWithIDs loads the orders and
 * opens the writer. It writes one inventory-item block for every product found plus a sales-tax
 * item. Then, for each distinct client, it writes a customer record and a transaction block: a
 * TRNS header holding the client's total with VAT, one SPL line per project and product pair, a
 * tax SPL line and ENDTRNS. The helpers share the writer, the lookup dictionaries and
 * running-total fields, so they must run in this order. The work runs inside an Engine transaction
 * that is rolled back on any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.Globalization;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Export-only order handler: the import-side overrides below are empty, and ProcessInput
    /// always returns null.
    /// </summary>
    public class RemoteOrderQuickBooksIxleren : RemoteOrder
    {
        /// <summary>
        /// Set at the start of each export from the UseDocumentLevelRounding setting, and read by
        /// WriteStartTransaction to choose which VAT method each line uses.
        /// </summary>
        private bool DocumentLevelRounding;
        public RemoteOrderQuickBooksIxleren(Department department, bool importLocally)
            : base(department, importLocally)
        {

        }

        public override void ReadRemoteOrders() { }
        protected override void BuildFields() { }
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }
        protected override void ProcessOutput() { }
        public override void Dispose() { }

        /// <summary>
        /// Opened by ExportTransactionsWithIDs and written by every Export and Write method, so
        /// those methods can only be called while an export is in progress.
        /// </summary>
        TextWriter m_ExportWriter = null;
        /// <summary>
        /// Distinct clients keyed by ClientRefNo; ExportTransactions walks its values once per
        /// client.
        /// </summary>
        Dictionary<long, Client> clients = new Dictionary<long, Client>();
        /// <summary>
        /// Per-client working set of projects, filled and then cleared inside ExportTransactions.
        /// </summary>
        Dictionary<int, Project> projects = new Dictionary<int, Project>();
        /// <summary>
        /// Per-project working set of products, filled and then cleared for each project in
        /// ExportTransactions.
        /// </summary>
        Dictionary<int, Product> products = new Dictionary<int, Product>();

        /// <summary>
        /// Client goods total, rounded line by line, built up in WriteStartTransaction;
        /// ExportTransactions resets it to 0 right after each header.
        /// </summary>
        decimal m_ItemAmount = 0;
        decimal m_NoProjectItemAmount = 0;
        /// <summary>
        /// Client VAT total saved by WriteStartTransaction for the later WriteTransactionTaxLine
        /// call.
        /// </summary>
        decimal totTaxAmount = 0;
        /// <summary>
        /// Sums filled by GetProjectProductDetails and reset after each SPL line, so every
        /// project/product pair starts from zero.
        /// </summary>
        decimal m_projectProductTotalTons = 0;
        decimal m_projectProductTotalPrice = 0;

        DateTime m_FromDate = DateTime.MinValue;
        DateTime m_ToDate = DateTime.MinValue;

        string m_FileName = "";

        int m_UserId = 0;

        int m_departmentID = 0;

        /// <summary>
        /// Returns the number of exported orders, or 0 when the selection is empty. When that
        /// happens, no file is created and no transaction is opened.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {

            try
            {
                GenericCollection colOrders = new GenericCollection("Orders");
                // A positive exportedID re-reads an earlier batch, skipping deleted orders. Any
                // other value selects orders by the cleaned ID list.
                colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIdList(OrderIDs) + ")";
                colOrders.ReadCollection();

                if (colOrders.Count == 0) return 0;

                // Only the exact value "1" turns on document-level rounding; anything else uses
                // line-level rounding.
                DocumentLevelRounding = DBAccess.GetAppSetting("UseDocumentLevelRounding", false, null, department, null).Value == "1";
                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;
                // The timestamp goes down to seconds, for example
                // QuickBooksExport_03_05_2024_141502.IIF, and the name is also stored in
                // ExportedData.
                m_FileName = "QuickBooksExport_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".IIF";
                // append false creates or truncates the file, and code page 1252 is used for every
                // character written.
                m_ExportWriter = new StreamWriter(WorkingPath + "\\" + m_FileName, false, Encoding.GetEncoding(1252));

                Engine.BeginTransaction();

                // Items must come before customers and transactions, because the SPL lines refer
                // to them by name.
                ExportProducts(colOrders);

                foreach (Order o in colOrders)
                    if (!clients.ContainsKey(o.ClientRefNo)) clients.Add(o.ClientRefNo, o.Client);

                int ret = 0;
                foreach (Client c in clients.Values)
                {
                    ExportClient(c);
                    // Each call adds the number of orders belonging to that client, so ret ends up
                    // as the count of exported orders.
                    ret += ExportTransactions(colOrders, c);
                }

                // A batch row is created only for a fresh export with exportedID exactly 0. A
                // re-export keeps its existing ExportedData row and ExportedID values.
                if (exportedID == 0) RegisterExportTransactions(colOrders);

                m_ExportWriter.Flush();
                m_ExportWriter.Close();

                Engine.CommitTransaction();

                return ret;
            }
            catch (Exception e)
            {
                // Undoes the database writes made during the export, including the batch
                // registration, and then rethrows to the caller.
                Engine.RollbackTransaction();
                throw e;
            }
        }

        /// <summary>
        /// Keeps only the comma-separated parts that parse as integers, after trimming spaces and
        /// single quotes. For example, "12, '34',abc" becomes "12,34". The result is safe to embed
        /// in the IN clause.
        /// </summary>
        private static string SanitizeIdList(string ids)
        {
            // Null or empty input, or input in which nothing parses, gives an empty string.
            if (string.IsNullOrEmpty(ids)) return string.Empty;
            List<string> parts = new List<string>();
            foreach (string part in ids.Split(','))
            {
                long id;
                if (long.TryParse(part.Trim().Trim('\''), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                    parts.Add(id.ToString(CultureInfo.InvariantCulture));
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// Reverses a batch: stamps the ExportedData row with the current server time and clears
        /// ExportedID on its orders, both in a single transaction.
        /// </summary>
        public override void UndoExportTransactions(int exportedID)
        {
            try
            {
                // start transaction and operate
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
        /// Writes the full transaction block for one client and returns how many of that client's
        /// orders it covered. It depends on the clients dictionary being built already and on the
        /// writer being open.
        /// </summary>
        int ExportTransactions(GenericCollection colOrders, Client client)
        {
            // Acts as a first-order flag, so only the client's first order produces the TRNS
            // header, and that header takes its fields from this order.
            int currSortNum = 1;
            //Transaction lines headers
            m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tNAMEISTAXABLE\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5\tDUEDATE\tTERMS\tPAID\tPAYMETH\tSHIPVIA\tSHIPDATE\tOTHER1\tREP\tFOB\tPONUM\tINVTITLE\tINVMEMO\tSADDR1\tSADDR2\tSADDR3\tSADDR4\tSADDR5\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\tTOSEND\tISAJE\t\t\t\t");
            //Lines that will hold product (as type of service) and it's amounts and units
            m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tQNTY\tPRICE\tINVITEM\tPAYMETH\tTAXABLE\tVALADJ\tREIMBEXP\tSERVICEDATE\tOTHER2\tOTHER3\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t");
            //End transaction
            m_ExportWriter.WriteLine("!ENDTRNS");

            int count = 0;
            //Export transactions
            foreach (Order order in colOrders)
            {
                if (order.ClientRefNo != client.RefNo) continue;

                if (currSortNum == 1)
                {
                    WriteStartTransaction(order, colOrders, client);
                    // WriteStartTransaction has just used m_ItemAmount for the whole client, so it
                    // is zeroed here and the next client starts clean.
                    m_ItemAmount = 0;
                    currSortNum++;
                }
                // Orders are grouped by Project.ID, so all orders without a project, with ID 0,
                // form one group.
                if (!projects.ContainsKey(order.Project.ID)) projects.Add(order.Project.ID, order.Project);
                count++;
            }

            // For each project, the products used by this client's orders on that project are
            // collected. Each pair then gets one summed SPL line.
            foreach (Project project in projects.Values)
            {
                foreach (Order order in colOrders)
                {
                    if (project.ID == order.Project.ID && order.ClientRefNo == client.RefNo)
                    {
                        foreach (OrderLine line in order.Lines)
                            if (!products.ContainsKey(line.Product.ID)) products.Add(line.Product.ID, line.Product);
                    }
                }
                foreach (Product item in products.Values)
                {
                    // specify the column values
                    GetProjectProductDetails(project, item, colOrders, client);
                    WriteTransactionDetails(colOrders, client, project, item);
                    // GetProjectProductDetails adds onto these fields, so without this reset the
                    // next product's totals would include this one's.
                    m_projectProductTotalPrice = 0;
                    m_projectProductTotalTons = 0;
                }
                // Cleared so the next project lists only the products that actually appear in its
                // own orders.
                products.Clear();
            }

            // Cleared so the next client's call rebuilds the project list from its own orders
            // only.
            projects.Clear();


            //Close transactions
            WriteTransactionTaxLine();
            WriteEndTransaction();

            return count;
        }

        /// <summary>
        /// Adds up net quantity and two-decimal rounded base amounts over every line of the product
        /// in this client's orders on this project. For example, base amounts 10.005 and 4.994
        /// round away from zero to 10.01 and 4.99, for a total price of 15.00.
        /// </summary>
        private void GetProjectProductDetails(Project proj, Product item, GenericCollection tickets, Client customer)
        {
            foreach (Order order in tickets)
                if (order.Project.ID == proj.ID && order.Client.RefNo == customer.RefNo)
                {
                    foreach (OrderLine line in order.Lines)
                        if (line.Product.ID == item.ID)
                        {
                            m_projectProductTotalTons = m_projectProductTotalTons + line.Net;
                            m_projectProductTotalPrice = m_projectProductTotalPrice + Math.Round(line.BaseAmount, 2, MidpointRounding.AwayFromZero);
                        }
                }
        }

        /// <summary>
        /// Writes one INVITEM row for each distinct product across every order, keyed by product
        /// ID, followed by a single sales-tax item.
        /// </summary>
        void ExportProducts(GenericCollection colOrders)
        {
            m_ExportWriter.WriteLine("!INVITEM\tNAME\tREFNUM\tTIMESTAMP\tINVITEMTYPE\tDESC\tPURCHASEDESC\tACCNT\tASSETACCNT\tCOGSACCNT\tQNTY\tQNTY\tPRICE\tCOST\tTAXABLE\tSALESTAXCODE\tPAYMETH\tTAXVEND\tPREFVEND\tREORDERPOINT\tEXTRA\tCUSTFLD1\tCUSTFLD2\tCUSTFLD3\tCUSTFLD4\tCUSTFLD5\tDEP_TYPE\tISPASSEDTHRU\tHIDDEN\tDELCOUNT\tUSEID\tISNEW\tPO_NUM\tSERIALNUM\tWARRANTY\tLOCATION\tVENDOR\tASSETDESC\tSALEDATE\tSALEEXPENSE\tNOTES\tASSETNUM\tCOSTBASIS\tACCUMDEPR\tUNRECBASIS\tPURCHASEDATE\t\t\t\t\t\t\t\t\t\t\t\t\t");

            Dictionary<int, Product> prods = new Dictionary<int, Product>();

            foreach (Order order in colOrders)
            {
                foreach (OrderLine o in order.Lines)
                {
                    if (!prods.ContainsKey(o.Product.ID))
                        prods.Add(o.Product.ID, o.Product);
                }
            }

            foreach (Product p in prods.Values)
            {
                string ret = "INVITEM\t";

                // Double quotes in names are replaced by two single quotes, the same way as in the
                // SPL INVITEM column, so the item names still match.
                ret += p.Name.Replace("\"", "''") + "\t";
                ret += p.RefNo.ToString() + "\t";
                ret += string.Empty + "\t";
                // A product is marked INVENTORY only when it has a COGS account; otherwise the
                // item type column is left empty.
                if (p.QBCOGSAccount == string.Empty) ret += string.Empty + "\t";
                else ret += "INVENTORY\t";
                ret += string.Empty + "\t";
                ret += string.Empty + "\t";
                ret += p.QBIncomeAccount + "\t";
                ret += p.QBAssetAccount + "\t";
                ret += p.QBCOGSAccount + "\t";
                ret += string.Empty + "\t";
                ret += string.Empty + "\t";
                ret += p.UnitPrice.ToString("0.00") + "\t";
                ret += string.Empty + "\t";
                // The product is flagged taxable when its VAT percent is above zero.
                ret += (p.VATPercent > 0 ? "Y" : "N") + "\t";
                ret += string.Empty + "\t";

                m_ExportWriter.WriteLine(ret);
            }


            // The tax rate comes from the MVAFactor setting, with "7" as the default. It is parsed
            // with the invariant culture, so "7.5" works no matter what the server locale is.
            decimal MVAFactor = decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), CultureInfo.InvariantCulture); ;
            // Tax:
            string line_e = "INVITEM\t";
            line_e += "Sales Tax\t";
            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += "COMPTAX\t";
            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += "Sales Tax Payable\t";
            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += MVAFactor.ToString("0.00") + "%\t";
            line_e += "0\t";
            line_e += "N\t";
            line_e += string.Empty + "\t";
            m_ExportWriter.WriteLine(line_e);
        }

        /// <summary>
        /// Writes a CUST header and one customer row. Each client therefore gets its own header,
        /// right before its transactions.
        /// </summary>
        void ExportClient(Client client)
        {
            m_ExportWriter.WriteLine("!CUST\tNAME\tREFNUM\tTIMESTAMP\tBADDR1\tBADDR2\tBADDR3\tBADDR4\tBADDR5\tSADDR1\tSADDR2\tSADDR3\tSADDR4\tSADDR5\tPHONE1\tPHONE2\tFAXNUM\tEMAIL\tNOTE\tCONT1\tCONT2\tCTYPE\tTERMS\tTAXABLE\tSALESTAXCODE\tLIMIT\tRESALENUM\tREP\tTAXITEM\tNOTEPAD\tSALUTATION\tCOMPANYNAME\tFIRSTNAME\tMIDINIT\tLASTNAME\tCUSTFLD1\tCUSTFLD2\tCUSTFLD3\tCUSTFLD4\tCUSTFLD5\tCUSTFLD6\tCUSTFLD7\tCUSTFLD8\tCUSTFLD9\tCUSTFLD10\tCUSTFLD11\tCUSTFLD12\tCUSTFLD13\tCUSTFLD14\tCUSTFLD15\tJOBDESC\tJOBTYPE\tJOBSTATUS\tJOBSTART\tJOBPROJEND\tJOBEND\tHIDDEN\tDELCOUNT\tPRICELEVEL");

            string line_e = "CUST\t";
            line_e += client.Name + "\t";
            line_e += client.RefNo.ToString() + "\t";
            line_e += string.Empty + "\t";
            line_e += client.Name + "\t";
            line_e += client.Address1 + "\t";
            // The second bill-to address line is built as city, state and postcode, for example
            // "Springfield, IL 62701".
            line_e += client.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";


            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += client.Tel1 + "\t";
            line_e += client.Tel2 + "\t";
            line_e += client.Fax1 + "\t";
            line_e += client.Email + "\t";
            line_e += client.Remarks + "\t";
            line_e += client.ContactNo1 + "\t";
            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += string.Empty + "\t";
            line_e += client.Name + "\t";

            m_ExportWriter.WriteLine(line_e);
        }

        string GetState(string zip)
        {
            return "";
        }



        void WriteEndTransaction()
        {
            m_ExportWriter.WriteLine("ENDTRNS");
        }
        /// <summary>
        /// Writes the client's TRNS header, using the given order for its descriptive fields and
        /// all of the client's orders for the amount. It also sets totTaxAmount for the tax line.
        /// </summary>
        void WriteStartTransaction(Order order, GenericCollection colOrders, Client client)
        {
            decimal orderAmountVAT = 0;
            decimal amountWithVAT = 0;


            string ret = "TRNS\t";
            ret += order.ID.ToString() + "\t";
            ret += "INVOICE\t";
            // The transaction date is the export date, not the date of the order.
            ret += DateTime.Now.ToString("MM/dd/yyyy") + "\t";
            ret += "Accounts Receivable\t";
            ret += order.ClientName + "\t";
            ret += string.Empty + "\t";




            foreach (Order o in colOrders)
            {
                if (o.ClientRefNo == client.RefNo)
                {
                    foreach (OrderLine l in o.Lines)
                    {
                        m_ItemAmount += Math.Round(l.BaseAmount, 2, MidpointRounding.AwayFromZero);
                        // Each line adds its VAT using either the document-level or the line-level
                        // rounded method, depending on the setting.
                        orderAmountVAT += DocumentLevelRounding ? l.DocumentRoundedTotalVAT() : l.LineRoundedTotalVAT();
                        if (o.Project.ID == 0) m_NoProjectItemAmount += Math.Round(l.BaseAmount, 2, MidpointRounding.AwayFromZero);

                    }
                }

                // The running VAT total is rounded again after each order in the collection,
                // including orders that belong to other clients.
                orderAmountVAT = Math.Round(orderAmountVAT, 2, MidpointRounding.AwayFromZero);
            }

            // For example, goods of 100.00 and VAT of 7.00 give an AMOUNT of 107.00 on the
            // receivable side.
            amountWithVAT = m_ItemAmount + orderAmountVAT;
            totTaxAmount = Math.Round(orderAmountVAT, 2, MidpointRounding.AwayFromZero);

            ret += amountWithVAT.ToString("0.00") + "\t";
            ret += order.DepRunningNo.ToString() + "\t";
            ret += order.Notes + "\t";

            ret += "N\t";
            ret += "Y\t";
            ret += "Y\t";

            #region Bill to client Address

            ret += order.ClientName + "\t";
            ret += order.ClientAddress1 + "\t";
            ret += order.Client.PostCode.PostOffice + ", " + order.Client.State + " " + order.Client.PostCode.Code + "\t";
            #endregion
            #region Optional Bill To Quoted State which we don't have
            ret += string.Empty + "\t";
            ret += string.Empty + "\t";
            #endregion

            // The due date is S2_Datetime plus the client's payment terms in days; with 30 days,
            // 01/10 becomes 02/09.
            ret += order.S2_Datetime.AddDays(order.Client.TermsOfPayment).ToString("MM/dd/yyyy") + "\t";
            // TERMS is left blank unless the terms are a positive number of days.
            ret += (order.Client.TermsOfPayment > 0 ? order.Client.TermsOfPayment.ToString() : string.Empty) + "\t";
            // PAID is Y when the order has either payment flag set.
            ret += (order.Payment || order.PaymentCard ? "Y" : "N") + "\t";

            ret += string.Empty + "\t";
            ret += string.Empty + "\t";
            ret += order.DeliveryDate.ToString("MM/dd/yyyy") + "\t";
            ret += string.Empty + "\t";
            ret += string.Empty + "\t";
            ret += string.Empty + "\t";

            #region Optional Ship To Address
            // The ship-to address is taken from the order's project, not from the client.
            ret += order.Project.Address2 + "\t";
            ret += string.Empty + "\t";
            ret += string.Empty + "\t";
            ret += order.Project.Address1 + "\t";
            ret += order.Project.PostOffice + ", " + order.Project.PostCode.PostRegion.Name + " " + order.Project.PostCode.Code + "\t";
            #endregion

            ret += string.Empty + "\t";
            ret += string.Empty + "\t";
            ret += string.Empty + "\t";
            ret += string.Empty + "\t";
            ret += string.Empty + "\t";
            ret += string.Empty + "\t";
            ret += string.Empty + "\t";
            ret += "N\t";

            ret += "N";

            m_ExportWriter.WriteLine(ret);
        }

        /// <summary>
        /// Writes one SPL line for a project and product pair, using the totals
        /// GetProjectProductDetails has just stored. Amount and quantity are negated, so a price
        /// total of 15.00 and 2.5 tons are written as -15.00 and -2.50. This balances them against
        /// the positive TRNS amount.
        /// </summary>
        void WriteTransactionDetails(GenericCollection colOrders, Client client, Project project, Product product)
        {
            string ret = "SPL\t";
            ret += product.ID.ToString() + "\t";
            ret += "INVOICE\t";
            ret += DateTime.Now.ToString("MM/dd/yyyy") + "\t";
            ret += "Income Account\t";
            ret += project.Name + "\t";
            ret += string.Empty + "\t";
            ret += (-1 * m_projectProductTotalPrice).ToString("0.00") + "\t";
            ret += string.Empty + "\t";
            ret += string.Empty + "\t";

            //QBSplitItemLineStandardExtraValues
            ret += "N\t";

            ret += (-1 * m_projectProductTotalTons).ToString("0.00") + "\t";
            // PRICE is the product's list unit price, not the summed price divided by the
            // quantity.
            ret += product.UnitPrice.ToString("0.00") + "\t";
            ret += product.Name.Replace("\"", "''") + "\t";
            ret += string.Empty + "\t";
            ret += (product.VATPercent > 0 ? "Y" : "N") + "\t"; ;
            ret += "N\t";
            ret += "NOTHING\t";
            ret += string.Empty + "\t";

            ret += project.Name + "\t";
            ret += string.Empty + "\t";
            ret += string.Empty + "\t";
            ret += string.Empty + "\t";
            ret += string.Empty + "\t";
            ret += string.Empty;


            m_ExportWriter.WriteLine(ret);
        }

        /// <summary>
        /// Writes the sales-tax SPL line, which credits totTaxAmount from the last
        /// WriteStartTransaction call. It writes nothing when the MVAFactor setting is 0.
        /// </summary>
        void WriteTransactionTaxLine()
        {

            decimal MVAFactor = decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), CultureInfo.InvariantCulture);
            if (MVAFactor == 0) return;
            string ret = "SPL\t";

            ret += "0\t";    //Line ID
            ret += "INVOICE\t";
            ret += DateTime.Now.ToString("MM/dd/yyyy") + "\t";
            ret += "Sales Tax Payable\t";
            ret += "TaxAgencyVendor\t";
            ret += string.Empty + "\t"; //Class

            // Negated like the item splits; for example, 7.00 of VAT is written as -7.00.
            ret += (-1 * totTaxAmount).ToString("0.00") + "\t"; //Debit-Credit Amount

            ret += "0\t";
            ret += string.Empty + "\t";
            ret += "N\t";
            ret += string.Empty + "\t";
            ret += MVAFactor.ToString("0.00") + "%\t"; //Rate of taxation
            ret += "Sales Tax\t";
            ret += string.Empty + "\t";
            ret += "N\t";
            ret += "N\t";
            ret += "NOTHING\t";
            ret += string.Empty + "\t";
            ret += "0\t";
            ret += string.Empty + "\t";
            ret += string.Empty + "\t";
            ret += string.Empty + "\t";
            ret += string.Empty + "\t";
            ret += "AUTOSTAX";

            m_ExportWriter.WriteLine(ret);
        }

        /// <summary>
        /// Inserts the ExportedData row and reads its new ID back from SCOPE_IDENTITY in the same
        /// statement. It then stamps that ID on every exported order and saves them.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // Dates are written in a fixed invariant format, so the SQL literal does not depend on
            // the server's locale.
            string lastInsertedID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','QuickBooks') SELECT SCOPE_IDENTITY()");

            foreach (Order o in colOrders) o.ExportedID = Convert.ToInt32(lastInsertedID);
            colOrders.WriteCollection();
        }
    }
}
