/*
 * Writes a tab-delimited QuickBooks IIF invoice file for a set of orders and, on a first export,
 * records that export in the database. ExportTransactionsWithIDs loads the orders and opens the
 * writer and a database transaction. It then writes one item list covering all products plus a
 * Sales Tax item, and for each order a customer block and a TRNS/SPL/ENDTRNS invoice block. The
 * private writers all append to the shared m_ExportWriter, and each invoice header must be written
 * before its tax split because it leaves the rounded tax total in the totTaxAmount field. A
 * missing income account clears m_ContinueExport, which makes the caller roll back and return 0;
 * otherwise the orders are stamped with an ExportedData ID and the transaction commits.
 */
using Newtonsoft.Json;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderQuickBooksSelteRelSales : RemoteOrder
    {
        /// <summary>
        /// When the UseDocumentLevelRounding app setting is "1", each line's VAT comes from
        /// DocumentRoundedTotalVAT instead of LineRoundedTotalVAT when the invoice header totals
        /// are summed; it is re-read on every export run.
        /// </summary>
        private bool DocumentLevelRounding;
        Dictionary<int, Common.BusinessObjects.Client> clients = new Dictionary<int, Client>();
        /// <summary>
        /// Rounded tax total of the order currently being written. WriteStartTransaction stores it
        /// and WriteTransactionTaxLine reads it, so it only holds the right value between those two
        /// calls for the same order.
        /// </summary>
        private decimal totTaxAmount = 0;
        /// <summary>
        /// Cleared by WriteTransactionDetails when a product has no income account; checked once
        /// after all orders are written to choose between rollback and commit.
        /// </summary>
        private bool m_ContinueExport = true;
        /// <summary>
        /// The from/to dates, user and department only fill the ExportedData row written by
        /// RegisterExportTransactions; the orders themselves are chosen by ID criteria, not by
        /// these dates.
        /// </summary>
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;
        private string m_FileName = "";
        private int m_UserId = 0;
        private int m_departmentID = 0;
        /// <summary>
        /// Opened by ExportTransactionsWithIDs and shared by every Export and Write method, so it
        /// must be open before any of them runs.
        /// </summary>
        private TextWriter m_ExportWriter = null;
        private List<OrderLine> cashOrderLinesList = new List<OrderLine>();
        private DateTime m_FirstTicketDate = DateTime.MinValue;

        public RemoteOrderQuickBooksSelteRelSales(Department department, bool importLocally)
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
        /// Returns the number of order lines written (not orders), or 0 when no orders match or the
        /// export is abandoned. With exportedID &gt; 0 the non-deleted orders already stamped with
        /// that ID are exported again; otherwise the comma-separated OrderIDs select them. Any
        /// exception rolls back the transaction and is rethrown.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                GenericCollection colOrders = new GenericCollection("Orders");
                // OrderIDs passes through SanitizeIdList so only integer tokens reach the SQL
                // text, e.g. "5, x, 12" becomes "5,12".
                colOrders.Criteria = exportedID > 0? "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() :  "Id in (" + SanitizeIdList(OrderIDs) + ")";
                colOrders.ReadCollection();
                if (colOrders.Count == 0)
                    return 0;
                this.DocumentLevelRounding = Common.BusinessObjects.DBAccess.GetAppSetting("UseDocumentLevelRounding", false, null, department, null).Value == "1";
                this.m_FromDate = dateFrom;
                this.m_ToDate = dateTo;
                this.m_UserId = userID;
                this.m_departmentID = department.ID;

                // The name carries the current time to the second, and with append set to false an
                // existing file of that name is overwritten; text is encoded with code page 1252.
                m_FileName = "QuickBooksExport_Invoice_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".IIF";
                m_ExportWriter = new StreamWriter(WorkingPath + "\\" + m_FileName, false, Encoding.GetEncoding(1252));
                // The transaction is opened before any row is written so that the ExportedID
                // stamps from RegisterExportTransactions commit or roll back together with the
                // run.
                Engine.BeginTransaction();

                // Products are written once for the whole run, ahead of every customer and
                // invoice, so each item a split names is already defined earlier in the file.
                ExportProducts(colOrders);

                int nbOfExportedTickets = 0;
                // Customer and invoice blocks are written per order, so a client with several
                // orders gets a CUST row for each of them.
                foreach (Order order in colOrders)
                {
                    ExportClients(order.Client);
                    nbOfExportedTickets += ExportTransactions(order, order.Client, order.Project, department);
                }

                // False when any line lacked an income account: the partial file is closed,
                // nothing is stored in the database and 0 is returned.
                if (!m_ContinueExport) 
                {
                    m_ExportWriter.Close();
                    Engine.RollbackTransaction();
                    return 0;
                }

                // Exporting again by an existing ID reuses that ExportedData row, so a new row is
                // registered only on a first export.
                if (exportedID == 0)
                    RegisterExportTransactions(colOrders);
                
                m_ExportWriter.Flush();
                m_ExportWriter.Close();
                
                Engine.CommitTransaction();
                return nbOfExportedTickets;
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        /// <summary>
        /// Keeps only the comma-separated tokens that parse as integers under the invariant culture
        /// and joins them again, e.g. " 4, a,17 " gives "4,17". A null input yields an empty
        /// string.
        /// </summary>
        private static string SanitizeIdList(string ids)
        {
            List<string> parts = new List<string>();
            if (ids != null)
            {
                foreach (string part in ids.Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                        parts.Add(id.ToString(CultureInfo.InvariantCulture));
                }
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// Reverses an export in one transaction: sets UndoneAt on the ExportedData row to the
        /// server time and clears ExportedID on its orders, so a fresh export can pick them up. The
        /// written file is left as it is.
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
        /// Writes the !INVITEM header and one INVITEM row per distinct product across all order
        /// lines, keyed by product ID so a product on several lines or orders appears once, then a
        /// fixed Sales Tax item.
        /// </summary>
        private void ExportProducts(GenericCollection colOrders)
        {
            m_ExportWriter.WriteLine("!INVITEM\tNAME\tREFNUM\tTIMESTAMP\tINVITEMTYPE\tDESC\tPURCHASEDESC\tACCNT\tASSETACCNT\tCOGSACCNT\tQNTY\tQNTY\tPRICE\tCOST\tTAXABLE\tSALESTAXCODE\tPAYMETH\tTAXVEND\tPREFVEND\tREORDERPOINT\tEXTRA\tCUSTFLD1\tCUSTFLD2\tCUSTFLD3\tCUSTFLD4\tCUSTFLD5\tDEP_TYPE\tISPASSEDTHRU\tHIDDEN\tDELCOUNT\tUSEID\tISNEW\tPO_NUM\tSERIALNUM\tWARRANTY\tLOCATION\tVENDOR\tASSETDESC\tSALEDATE\tSALEEXPENSE\tNOTES\tASSETNUM\tCOSTBASIS\tACCUMDEPR\tUNRECBASIS\tPURCHASEDATE\t\t\t\t\t\t\t\t\t\t\t\t\t");
            Dictionary<int, Product> products = new Dictionary<int, Product>();
            foreach (Order order in colOrders)
                foreach (OrderLine ol in order.Lines)
                    if (!products.ContainsKey(ol.Product.ID))
                        products.Add(ol.Product.ID, ol.Product);
            foreach (Product product in products.Values)
            {
                string strLine = "INVITEM\t";
                // Double quotes in the name become two single quotes; WriteTransactionDetails
                // applies the same replacement to the line's product name.
                strLine += product.Name.Replace("\"", "''") + "\t";
                strLine += product.RefNo.ToString() + "\t";
                strLine += string.Empty + "\t";
                // Only products with a COGS account get the INVENTORY item type; the others leave
                // it blank.
                if (product.QBCOGSAccount == string.Empty)
                    strLine += string.Empty + "\t";
                else
                    strLine += "INVENTORY" + "\t";
                strLine += string.Empty + "\t";
                strLine += string.Empty + "\t";
                strLine += product.QBIncomeAccount + "\t";
                strLine += product.QBAssetAccount + "\t";
                strLine += product.QBCOGSAccount + "\t";
                strLine += string.Empty + "\t";
                strLine += string.Empty + "\t";
                strLine += product.UnitPrice.ToString("0.00") + "\t";
                strLine += string.Empty + "\t";
                // TAXABLE is Y for any positive VAT percent and N otherwise.
                strLine += ((product.VATPercent > 0) ? "Y" : "N") + "\t";
                strLine += string.Empty + "\t";
                m_ExportWriter.WriteLine(strLine);
            }

            // We should add also an item for the total taxes
            decimal taxPercent = decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), CultureInfo.InvariantCulture); 

            // The MVAFactor setting (default string "7") is parsed with the invariant culture, so
            // a non-numeric value throws into the caller's rollback. It is written under PRICE as
            // a percentage, e.g. 8.25 becomes "8.25%". This COMPTAX item is the one
            // WriteTransactionTaxLine names in its INVITEM column.
            string invitemLine = "INVITEM\t";
            invitemLine += "Sales Tax" + "\t";
            invitemLine += string.Empty + "\t";
            invitemLine += string.Empty + "\t";
            invitemLine += "COMPTAX" + "\t";
            invitemLine += string.Empty + "\t";
            invitemLine += string.Empty + "\t";
            invitemLine += "Sales Tax Payable" + "\t";
            invitemLine += string.Empty +"\t";
            invitemLine += string.Empty +"\t";
            invitemLine += string.Empty +"\t";
            invitemLine += string.Empty +"\t";
            invitemLine += taxPercent.ToString("0.00") + "%\t";
            invitemLine += "0" +	"\t";
            invitemLine += "N" +	"\t";
            invitemLine += string.Empty +"\t";
            m_ExportWriter.WriteLine(invitemLine);
     
    }
    
        /// <summary>
        /// Writes a !CUST header and a CUST row for one client on every call, so the header repeats
        /// before each row. The name fills NAME, the first bill-to line and COMPANYNAME, and the
        /// third bill-to line is built as "PostOffice, State Code".
        /// </summary>
        private void ExportClients(Client client)
        {
          
            m_ExportWriter.WriteLine("!CUST\tNAME\tREFNUM\tTIMESTAMP\tBADDR1\tBADDR2\tBADDR3\tBADDR4\tBADDR5\tSADDR1\tSADDR2\tSADDR3\tSADDR4\tSADDR5\tPHONE1\tPHONE2\tFAXNUM\tEMAIL\tNOTE\tCONT1\tCONT2\tCTYPE\tTERMS\tTAXABLE\tSALESTAXCODE\tLIMIT\tRESALENUM\tREP\tTAXITEM\tNOTEPAD\tSALUTATION\tCOMPANYNAME\tFIRSTNAME\tMIDINIT\tLASTNAME\tCUSTFLD1\tCUSTFLD2\tCUSTFLD3\tCUSTFLD4\tCUSTFLD5\tCUSTFLD6\tCUSTFLD7\tCUSTFLD8\tCUSTFLD9\tCUSTFLD10\tCUSTFLD11\tCUSTFLD12\tCUSTFLD13\tCUSTFLD14\tCUSTFLD15\tJOBDESC\tJOBTYPE\tJOBSTATUS\tJOBSTART\tJOBPROJEND\tJOBEND\tHIDDEN\tDELCOUNT\tPRICELEVEL");
            string strLine = "CUST\t";
            strLine += client.Name + "\t";
            strLine += client.RefNo.ToString() + "\t";
            strLine += string.Empty + "\t";
            strLine += client.Name + "\t";
            strLine += client.Address1 + "\t";
            strLine += client.PostOffice + ", " + client.State  + " " + client.PostCode.Code + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += client.Tel1 + "\t";
            strLine += client.Tel2 + "\t";
            strLine += client.Fax1 + "\t";
            strLine += client.Email + "\t";
            strLine += client.Remarks + "\t";
            strLine += client.ContactNo1 + "\t";
            // The eleven empty fields run from CONT2 through SALUTATION, which puts the final Name
            // value under COMPANYNAME.
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += client.Name + "\t";
            m_ExportWriter.WriteLine(strLine);
        }
        
        private string GetState(string zip)
        {
            return "";
        }

        /// <summary>
        /// Writes one complete invoice block for an order: the three header rows, the TRNS row, one
        /// SPL per order line, the tax SPL and ENDTRNS. It returns the count of order lines.
        /// Because counter starts at 1, the TRNS row is always written and the tax line always
        /// follows.
        /// </summary>
        private int ExportTransactions(Order order, Client client, Project project, Department department)
        {
            int counter = 1;

            m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tNAMEISTAXABLE\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5\tDUEDATE\tTERMS\tPAID\tPAYMETH\tSHIPVIA\tSHIPDATE\tOTHER1\tREP\tFOB\tPONUM\tINVTITLE\tINVMEMO\tSADDR1\tSADDR2\tSADDR3\tSADDR4\tSADDR5\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\tTOSEND\tISAJE\t\t\t\t");
            m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tQNTY\tPRICE\tINVITEM\tPAYMETH\tTAXABLE\tVALADJ\tREIMBEXP\tSERVICEDATE\tOTHER2\tOTHER3\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t");
            m_ExportWriter.WriteLine("!ENDTRNS");

            int nbOfExportedTickets = 0;
            if (counter == 1)
            {
                // Must run before WriteTransactionTaxLine, since it sets the totTaxAmount field
                // that the tax split credits.
                WriteStartTransaction(order, client, project);
                counter++;
            }
            foreach (OrderLine ol in order.Lines)
            {
                WriteTransactionDetails(ol);

                nbOfExportedTickets++;
            }

            if (counter > 1)
                WriteTransactionTaxLine(order);

            WriteEndTransaction();
            return nbOfExportedTickets;
        }

        private void WriteEndTransaction()
        {
            m_ExportWriter.WriteLine("ENDTRNS");
        }

        /// <summary>
        /// Writes the TRNS row that debits Accounts Receivable with the order total including tax.
        /// DATE is DeliveryDate, or Finish_DateTime when no delivery date is set. DUEDATE adds the
        /// client's TermsOfPayment days to that same date, so 30 gives a date 30 days later.
        /// </summary>
        private void WriteStartTransaction(Order order, Client client, Project project)
        {
            decimal totAmount = decimal.Zero;
            decimal totTaxAmount = 0;
            decimal totAmountWithTax = 0;

            string strLine = "TRNS\t";
            strLine += order.DepRunningNo.ToString() + "\t";
            strLine += "INVOICE" + "\t";
            if (order.DeliveryDate != DateTime.MinValue)
                strLine += order.DeliveryDate.ToString("MM/dd/yyyy") + "\t";
            else
                strLine += order.Finish_DateTime.ToString("MM/dd/yyyy") + "\t";


            strLine += "Accounts Receivable" + "\t";
            strLine += order.ClientName + "\t";
            strLine += string.Empty + "\t";

            // Totals are summed only when the order's client name matches the passed client. The
            // caller passes order.Client, so this holds there; a mismatch would leave both the
            // amount and the tax at zero.
            if (order.Client.Name == client.Name)
            {
                foreach (OrderLine orderLine in order.Lines)
                {
                    // Each base amount is rounded to cents, away from zero, before summing, and
                    // the tax sum is rounded once afterwards. E.g. bases 10.005 and 5.004 give
                    // 10.01 + 5.00 = 15.01; tax parts summing to 1.0512 give 1.05, so AMOUNT is
                    // 16.06.
                    totAmount += Math.Round(orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);
                    totTaxAmount += this.DocumentLevelRounding ? orderLine.DocumentRoundedTotalVAT() : orderLine.LineRoundedTotalVAT();
                }
            }

            totTaxAmount = Math.Round(totTaxAmount, 2, MidpointRounding.AwayFromZero);
            totAmountWithTax = totAmount + totTaxAmount;
            // The local of the same name shadows the field, so the value is copied across
            // explicitly for WriteTransactionTaxLine to read.
            this.totTaxAmount = totTaxAmount;

            strLine += totAmountWithTax.ToString("0.00") + "\t";
            strLine += order.DepRunningNo.ToString() + "\t";
            strLine += order.VehicleDriver + "\t"; 
            strLine += "N" + "\t";
            strLine += "Y" + "\t";
            strLine += "Y" + "\t";
            strLine += order.ClientName + "\t";
            strLine += order.ClientAddress1 + "\t";
            strLine += order.Client.PostCode.PostOffice + ", " + order.Client.State + " " + order.Client.PostCode.Code + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            if (order.DeliveryDate != DateTime.MinValue)
                strLine += order.DeliveryDate.AddDays(order.Client.TermsOfPayment).ToString("MM/dd/yyyy") + "\t";
            else
                
                strLine += order.Finish_DateTime.AddDays(order.Client.TermsOfPayment).ToString("MM/dd/yyyy") + "\t";
            strLine += string.Empty + "\t";
            // PAID is Y when the order was paid in cash or by card.
            strLine += ((order.Payment || order.PaymentCard)? "Y":"N") + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            // SHIPDATE uses DeliveryDate directly, without the Finish_DateTime fallback used for
            // DATE and DUEDATE.
            strLine += order.DeliveryDate.ToString("MM/dd/yyyy") + "\t";
            strLine += order.DepRunningNo.ToString() + "\t";
            strLine += string.Empty + "\t";
            strLine += order.Vehicle.RefNo.ToString() + "\t";
            strLine += order.Project.Address2 + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += order.ClientName + "\t";
            strLine += order.ClientAddress1 + "\t";
            strLine += order.Client.PostCode.PostOffice + ", " + order.Client.State + " " + order.Client.PostCode.Code + "\t";
            // These six blanks cover SADDR4 through EXTRA, which leaves TOSEND and ISAJE as the
            // last two N values.
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += "N" + "\t";
            strLine += "N";
            m_ExportWriter.WriteLine(strLine);
        }

        /// <summary>
        /// Writes one SPL row that credits the product's income account. The amount is the negated
        /// base amount, so the splits offset the positive TRNS debit.
        /// </summary>
        private void WriteTransactionDetails(OrderLine orderLine)
        {
            string strLine = "SPL\t";
            strLine += orderLine.WheighingNo.ToString() + "\t";
            strLine += "INVOICE" + "\t";
            if (orderLine.Order.DeliveryDate != DateTime.MinValue)
                strLine += orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") + "\t";
            else
                strLine += orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy") + "\t";

            // An empty income account stops the export: the flag is cleared and a message box
            // names the ticket and product. The loops keep going, so every affected line across
            // all orders is reported before ExportTransactionsWithIDs rolls back.
            if (orderLine.Product.QBIncomeAccount != string.Empty)
                strLine += orderLine.Product.QBIncomeAccount.ToString() + "\t";
            else
            {
                m_ContinueExport = false;
                MessageBox.Show("Ticket #" + orderLine.Order.DepRunningNo.ToString() + "\n" + orderLine.Product.Name + " has an empty QuickBooks INCOME account field. \nFill it out and try again.");
            }
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += (orderLine.BaseAmount * -1).ToString("0.00") + "\t"; //Negative amount to produce a credit
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += "N" + "\t";
            // QNTY is the negated Net value, matching the sign of the amount.
            strLine += (orderLine.Net * -1).ToString("0.00") + "\t";
            strLine += (orderLine.ProdUnitPrice * 2000).ToString("0.00") + "\t";
            strLine += orderLine.ProductName.Replace("\"", "''") + "\t";
            strLine += string.Empty + "\t";
            strLine += ((orderLine.VATPercent > 0) ? "Y" : "N") + "\t";
            strLine += "N" + "\t"; 
            strLine += "NOTHING" + "\t";
            strLine += string.Empty + "\t";
            strLine += orderLine.Order.DepRunningNo.ToString() + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty;
            m_ExportWriter.WriteLine(strLine);
        }

        private void WriteTransactionTaxDetails(OrderLine orderLine)
        {
            if (orderLine.VATPercent == (decimal)0.0) return;

            string strLine = "SPL\t";
            strLine += (orderLine.WheighingNo + orderLine.Order.Lines.Count).ToString() + "\t";
            strLine += "INVOICE" + "\t";

            if (orderLine.Order.DeliveryDate != DateTime.MinValue)
                strLine += orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") + "\t";
            else
                strLine += orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy") + "\t";

            strLine += "Sales Tax Payable" + "\t";
            strLine += "Tax Collection" + "\t";
            strLine += string.Empty + "\t";
            strLine += (orderLine.TotalVAT() * -1).ToString("0.00") + "\t"; //Negative amount to produce a credit
            strLine += orderLine.Order.DepRunningNo.ToString() + "\t";
            strLine += string.Empty + "\t";
            strLine += "N" + "\t"; 
            strLine += string.Empty + "\t";
            strLine += orderLine.VATPercent.ToString("0.00") + "%" +	"\t";
            strLine += "Sales Tax" +	"\t";
            strLine += string.Empty +	"\t";
            strLine += "N" + "\t"; 
            strLine += "N" + "\t";
            strLine += "NOTHING" + "\t";
            strLine += string.Empty + "\t";
            strLine += orderLine.Order.DepRunningNo.ToString() + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += "AUTOSTAX";
            m_ExportWriter.WriteLine(strLine);
        }

        /// <summary>
        /// Writes the order's single tax SPL, crediting Sales Tax Payable with the totTaxAmount
        /// left by WriteStartTransaction. Together with the negated line base amounts, this offsets
        /// the TRNS debit of their rounded sum plus tax. The split ID, DOCNUM and OTHER2 are "0",
        /// and DATE is the current date rather than the order date. The rate shown is the client's
        /// VAT percent, and INVITEM names the COMPTAX item from ExportProducts.
        /// </summary>
        private void WriteTransactionTaxLine(Order order) {
            string strLine = "SPL\t";
            strLine += "0" + "\t";
            strLine += "INVOICE" + "\t";
            strLine += DateTime.Now.ToString("MM/dd/yyyy") + "\t";

            strLine += "Sales Tax Payable" + "\t";
            strLine += "Tax Collection" + "\t";
            strLine += string.Empty + "\t";
            strLine += (totTaxAmount  * -1).ToString("0.00") + "\t"; //Negative amount to produce a credit
            strLine += "0" + "\t";
            strLine += string.Empty + "\t";
            strLine += "N" + "\t"; 
            strLine += string.Empty + "\t";
            strLine += order.Client.VATPercent.ToString("0.00") + "%" +	"\t";
            strLine += "Sales Tax" +	"\t";
            strLine += string.Empty +	"\t";
            strLine += "N" + "\t"; 
            strLine += "N" + "\t";
            strLine += "NOTHING" + "\t";
            strLine += string.Empty + "\t";
            strLine += "0" + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += string.Empty + "\t";
            strLine += "AUTOSTAX";
            m_ExportWriter.WriteLine(strLine);
        }

        /// <summary>
        /// Inserts the ExportedData row and reads its new ID back through SCOPE_IDENTITY in the
        /// same batch. It then stamps that ID on every order and saves them. This runs inside the
        /// transaction opened by ExportTransactionsWithIDs, so a later failure rolls back both the
        /// row and the stamps. Dates are written in the invariant yyyy-MM-ddTHH:mm:ss form.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            string out_exportedID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + this.m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + this.m_UserId.ToString() + ",'" + this.m_FileName + "','QuickBooks') SELECT SCOPE_IDENTITY()");
            foreach (Order currentOrder in colOrders)
                currentOrder.ExportedID = Convert.ToInt32(out_exportedID);
            colOrders.WriteCollection();
        }
    }
}
