/*
 * Writes selected orders as a tab-separated IIF import file and records each fresh export so it
 * can later be undone. ExportTransactionsWithIDs reads the orders and opens a Windows-1252 writer
 * in WorkingPath and a database transaction. It then writes one inventory item block for the
 * distinct products plus a fixed sales-tax item, and for each order a customer block and a
 * transaction block: a TRNS line, one SPL line per order line, a tax SPL line and ENDTRNS. The
 * writer, rounding mode, export parameters and running tax total live in fields set during that
 * call, so the private writers only work inside it, and WriteStartTransaction must precede
 * WriteTransactionTaxLine. UndoExportTransactions clears the export stamp that
 * RegisterExportTransactions puts on the orders.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using Microsoft.Win32;
using System.IO;
using System.Globalization;
using TelreTia.Common.AppManagement;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Export-only handler: the file-reading overrides below are empty, and all the work happens in
    /// ExportTransactionsWithIDs and the private writers it calls.
    /// </summary>
    public class RemoteOrderQuickBooksMelbebex : RemoteOrder
    {
        /// <summary>
        /// Set for each export from the UseDocumentLevelRounding setting; it picks which per-line
        /// VAT helper WriteStartTransaction sums.
        /// </summary>
        bool DocumentLevelRounding = false;

        /// <summary>
        /// Opened by ExportTransactionsWithIDs and shared by every private writer below, so those
        /// methods only work while an export is running.
        /// </summary>
        private TextWriter m_ExportWriter = null;

        private ArrayList clientsWOproject = new ArrayList();
        private Dictionary<int, Client> clients = new Dictionary<int, Client>();
        private Dictionary<int, Project> projects = new Dictionary<int, Project>();

        /// <summary>
        /// Rounded VAT of the order most recently passed to WriteStartTransaction;
        /// WriteTransactionTaxLine reads it, so for each order those two must run in that order.
        /// </summary>
        private decimal totTaxAmount = 0;

        /// <summary>
        /// Export parameters captured at the start of an export for RegisterExportTransactions,
        /// which stores them in the ExportedData row.
        /// </summary>
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;
        private string m_FileName = "";
        private int m_UserId = 0;
        private int m_departmentID = 0;
        //..................................................................
        public RemoteOrderQuickBooksMelbebex(Department department, bool importLocally): base (department, importLocally)
        {
        }
        //....................................................................
        public override void ReadRemoteOrders()
        {
            // No input file required, this class is exporting instead.
        }
        //..................................................................
        protected override void BuildFields()
        {
            // No implementation required, method required for external inputs from file.
        }
        //..................................................................
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            // No implementation required, method required for external inputs from file.
            return null;
        }
        //..................................................................
        protected override void ProcessOutput()
        {
            // No implementation required, method required for external inputs from file.
        }
        //..................................................................
        public override void Dispose()
        {
            // No implementation required, method required for external inputs from file.
        }
        ////..................................................................
        /// <summary>
        /// Export complete order information into an IIF file format.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                StringBuilder idList = new StringBuilder();
                // Builds a clean comma list of integer IDs, skipping blanks and non-numbers, so
                // "12, x,7" becomes "12,7"; a null OrderIDs yields an empty list.
                foreach (string id in (OrderIDs ?? string.Empty).Split(','))
                {
                    int orderId;
                    if (!int.TryParse(id.Trim(), out orderId)) continue;
                    if (idList.Length > 0) idList.Append(",");
                    idList.Append(orderId.ToString());
                }

                GenericCollection orders = new GenericCollection("Orders");
                // A positive exportedID re-reads the non-deleted orders of an earlier export;
                // otherwise the parsed ID list selects the orders.
                orders.Criteria = exportedID > 0 ? ("RecordDeleted = '0' AND ExportedID = " + exportedID.ToString()) : ("Id in (" + idList.ToString() + ")");
                orders.ReadCollection();
                // Returning here happens before the file or the transaction is opened, so an empty
                // selection creates no file and no ExportedData row.
                if (orders.Count == 0) return 0;

                // The setting value "1" switches VAT summing to document-level rounding; any other
                // value keeps line-level rounding.
                DocumentLevelRounding = DBAccess.GetAppSetting("UseDocumentLevelRounding", false, null, department, null).Value == "1";

                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;

                // Timestamped name, also stored in ExportedData; the file is created in
                // WorkingPath and replaced if it already exists, because append is false.
                m_FileName = "QuickBooksExport_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".IIF"; // 252 => dos format / 1252 => ansi format
                // using ANSI will make accents work so e.g. crusher name remain correct
                m_ExportWriter = new StreamWriter(WorkingPath + "\\" + m_FileName, false, Encoding.GetEncoding(1252));
                // Started after the writer is open, so the export registration below commits or
                // rolls back as one unit.
                Engine.BeginTransaction();

                // Product items are written first, so every INVITEM named by a later SPL line is
                // already defined earlier in the file.
                ExportProducts(orders);

                // Counts order lines written, not orders; this total is the method's return value.
                int ILines = 0;
                foreach (Order order in orders)
                {
                    // Each client block precedes its order's transaction block; a client on
                    // several orders is written once per order.
                    ExportClients(order.Client);
                    ILines += ExportTransactions(order, order.Client, order.Project, department);
                }
                // Only a fresh export (exportedID exactly 0) creates an ExportedData row;
                // re-exports by a positive ID and negative IDs register nothing.
                if (exportedID == 0) RegisterExportTransactions(orders);
                // Flushed and closed before the commit, so the file is complete by the time the
                // database records the export.
                m_ExportWriter.Flush();
                m_ExportWriter.Close();

                Engine.CommitTransaction();
                return ILines;
            }
            catch (Exception e)
            {
                // Any failure while reading, writing or registering undoes the database changes,
                // then the exception goes back to the caller.
                Engine.RollbackTransaction();
                throw e;
            }
        }
        //..................................................................
        /// <summary>
        /// Undo exported order information.
        /// </summary>
        public override void UndoExportTransactions(int exportedID)
        {
            try
            {
                // Both updates share one transaction, so the export is marked undone only if its
                // orders are released as well.
                Engine.BeginTransaction();

                // Stamps the undo with the server's current time; the ExportedData row itself is
                // kept.
                Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());
                // Clearing ExportedID lets these orders be selected again by ID for a new export.
                Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL WHERE ExportedID = " + exportedID.ToString());

                Engine.CommitTransaction();
            }
            catch (Exception e)
            {
                Engine.RollbackTransaction();
                throw e;
            }
        }
        //..................................................................
        private void ExportProducts(GenericCollection colOrders)
        {
            // Header for the inventory item section; the data rows below fill only the columns up
            // to SALESTAXCODE and leave the rest out.
            m_ExportWriter.WriteLine("!INVITEM" + 
                "\t" + "NAME" +
                "\t" + "REFNUM" +
                "\t" + "TIMESTAMP" +
                "\t" + "INVITEMTYPE" +
                "\t" + "DESC" +
                "\t" + "PURCHASEDESC" +
                "\t" + "ACCNT" +
                "\t" + "ASSETACCNT" +
                "\t" + "COGSACCNT" +
                "\t" + "QNTY" +
                "\t" + "QNTY" +
                "\t" + "PRICE" +
                "\t" + "COST" + 
                "\t" + "TAXABLE" +
                "\t" + "SALESTAXCODE" +
                "\t" + "PAYMETH" +
                "\t" + "TAXVEND" +
                "\t" + "PREFVEND" +
                "\t" + "REORDERPOINT" +
                "\t" + "EXTRA" +
                "\t" + "CUSTFLD1" +
                "\t" + "CUSTFLD2" +
                "\t" + "CUSTFLD3" +
                "\t" + "CUSTFLD4" +
                "\t" + "CUSTFLD5" +
                "\t" + "DEP_TYPE" +
                "\t" + "ISPASSEDTHRU" +
                "\t" + "HIDDEN" +
                "\t" + "DELCOUNT" +
                "\t" + "USEID" +
                "\t" + "ISNEW" +
                "\t" + "PO_NUM" +
                "\t" + "SERIALNUM" +
                "\t" + "WARRANTY" +
                "\t" + "LOCATION" +
                "\t" + "VENDOR" +
                "\t" + "ASSETDESC" +
                "\t" + "SALEDATE" +
                "\t" + "SALEEXPENSE" +
                "\t" + "NOTES" +
                "\t" + "ASSETNUM" +
                "\t" + "COSTBASIS" +
                "\t" + "ACCUMDEPR" +
                "\t" + "UNRECBASIS" +
                "\t" + "PURCHASEDATE" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "");
            // Deduplicates products by ID across all lines of all orders, keeping the first
            // instance seen, so each item appears once in the file.
            Dictionary<int, Product> dicProducts = new Dictionary<int,Product>();
            foreach (Order order in colOrders)
            {
                foreach (OrderLine ol in order.Lines)
                {
                    if (!dicProducts.ContainsKey(ol.Product.ID))
                        dicProducts.Add(ol.Product.ID, ol.Product);
                }
            }
            foreach (Product prod in dicProducts.Values)
            {
                string record = "INVITEM\t";
                // Double quotes become two single quotes; the SPL lines apply the same replacement
                // so the item names match.
                record += prod.Name.Replace("\"", "''") + "\t";
                record += prod.RefNo.ToString() + "\t";
                record += string.Empty + "\t"; //TIMESTAMP
                record += "PART" + "\t";
                record += prod.Name.Replace("\"", "''") + "\t";
                record += string.Empty + "\t"; //PURCHASEDESC
                // Income account comes from the product; the SPL lines for this product post to
                // the same account.
                record += prod.QBIncomeAccount + "\t";
                record += string.Empty + "\t"; //ASSETACCNT
                record += string.Empty + "\t"; //COGSACCNT
                record += string.Empty + "\t"; //QNTY
                record += string.Empty + "\t"; //QNTY
                // List price with two decimals, e.g. 12.5 becomes 12.50; invoice lines carry their
                // own ProdUnitPrice.
                record += prod.UnitPrice.ToString("0.00") + "\t"; //PRICE
                record += string.Empty + "\t"; //COST
                record += "Y" + "\t"; //TAXABLE
                record += string.Empty + "\t"; //SALESTAXCODE
                m_ExportWriter.WriteLine(record);
            }

            // Parsed with the invariant culture, so a value such as "7.5" reads the same under any
            // locale.
            decimal cMVAFactor = decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), CultureInfo.InvariantCulture);
            // Fixed sales-tax item that every invoice's tax SPL line refers to by name; its rate
            // prints as a percent, e.g. 7 gives "7.00%".
            string record1 = "INVITEM\t";
            record1 += "Texas Sales Tax" + "\t";
            record1 += string.Empty + "\t"; //REFNUM
            record1 += string.Empty + "\t"; //TIMESTAMP
            record1 += "COMPTAX" + "\t";
            record1 += string.Empty + "\t"; //DESC
            record1 += string.Empty + "\t"; //PURCHASEDESC
            record1 += "Sales Tax Payable" + "\t";
            record1 += string.Empty + "\t"; //ASSETACCNT
            record1 += string.Empty + "\t"; //COGSACCNT
            record1 += string.Empty + "\t"; //QNTY
            record1 += string.Empty + "\t"; //QNTY
            record1 += cMVAFactor.ToString("0.00") + "%" + "\t"; //PRICE
            record1 += "0" + "\t"; //COST
            record1 += "N" + "\t"; //TAXABLE
            record1 += string.Empty + "\t"; //SALESTAXCODE
            m_ExportWriter.WriteLine(record1);
        }
        //..................................................................
        private void ExportClients(Client client)
        {
            // The customer section header is written every time this method runs, so it precedes
            // each customer row.
            m_ExportWriter.WriteLine("!CUST" + 
                "\t" + "NAME" +
                "\t" + "REFNUM" +
                "\t" + "TIMESTAMP" +
                "\t" + "BADDR1" +
                "\t" + "BADDR2" +
                "\t" + "BADDR3" +
                "\t" + "BADDR4" +
                "\t" + "BADDR5" +
                "\t" + "SADDR1" +
                "\t" + "SADDR2" +
                "\t" + "SADDR3" +
                "\t" + "SADDR4" +
                "\t" + "SADDR5" +
                "\t" + "PHONE1" +
                "\t" + "PHONE2" +
                "\t" + "FAXNUM" +
                "\t" + "EMAIL" +
                "\t" + "NOTE" +
                "\t" + "CONT1" +
                "\t" + "CONT2" +
                "\t" + "CTYPE" +
                "\t" + "TERMS" + 
                "\t" + "TAXABLE" + 
                "\t" + "SALESTAXCODE" +
                "\t" + "LIMIT" +
                "\t" + "RESALENUM" +
                "\t" + "REP" +
                "\t" + "TAXITEM" +
                "\t" + "NOTEPAD" +
                "\t" + "SALUTATION" +
                "\t" + "COMPANYNAME" +
                "\t" + "FIRSTNAME" +
                "\t" + "MIDINIT" +
                "\t" + "LASTNAME" +
                "\t" + "CUSTFLD1" +
                "\t" + "CUSTFLD2" +
                "\t" + "CUSTFLD3" +
                "\t" + "CUSTFLD4" +
                "\t" + "CUSTFLD5" +
                "\t" + "CUSTFLD6" +
                "\t" + "CUSTFLD7" +
                "\t" + "CUSTFLD8" +
                "\t" + "CUSTFLD9" +
                "\t" + "CUSTFLD10" +
                "\t" + "CUSTFLD11" +
                "\t" + "CUSTFLD12" +
                "\t" + "CUSTFLD13" +
                "\t" + "CUSTFLD14" +
                "\t" + "CUSTFLD15" +
                "\t" + "JOBDESC" +
                "\t" + "JOBTYPE" +
                "\t" + "JOBSTATUS" +
                "\t" + "JOBSTART" +
                "\t" + "JOBPROJEND" +
                "\t" + "JOBEND" +
                "\t" + "HIDDEN" +
                "\t" + "DELCOUNT" +
                "\t" + "PRICELEVEL");


            // Row fills the columns up to SALESTAXCODE; the billing address repeats the client
            // name in BADDR1.
            string customerRecord = "CUST\t";
            customerRecord += client.Name + "\t";
            customerRecord += client.RefNo.ToString() + "\t";
            customerRecord += string.Empty + "\t"; //TIMESTAMP
            customerRecord += client.Name + "\t"; //BADDR1
            customerRecord += client.Address2 + "\t"; //BADDR2
            // BADDR3 joins post office, state and postcode in the form "Town, ST 12345".
            customerRecord += client.PostCode.PostOffice + ", " + (client.State) + " " + client.PostCode.Code + "\t";
            customerRecord += string.Empty + "\t"; //BADDR4
            customerRecord += string.Empty + "\t"; //BADDR5
            customerRecord += string.Empty + "\t"; //SADDR1
            customerRecord += string.Empty + "\t"; //SADDR2
            customerRecord += string.Empty + "\t"; //SADDR3
            customerRecord += string.Empty + "\t"; //SADDR4
            customerRecord += string.Empty + "\t"; //SADDR5
            customerRecord += client.Tel1 + "\t"; //PHONE1
            customerRecord += client.Tel2 + "\t"; //PHONE2
            customerRecord += client.Fax1 + "\t"; //FAXNUM
            customerRecord += client.Email + "\t"; //EMAIL
            customerRecord += client.Remarks + "\t"; //NOTE
            customerRecord += string.Empty + "\t"; //CONT1
            customerRecord += string.Empty + "\t"; //CONT2
            customerRecord += string.Empty + "\t"; //CTYPE
            customerRecord += string.Empty + "\t"; //TERMS
            // Customer is written as not taxable; taxability on the invoice comes from each SPL
            // line's TAXABLE flag.
            customerRecord += "N" + "\t"; //TAXABLE
            customerRecord += string.Empty + "\t"; //SALESTAXCODE
            m_ExportWriter.WriteLine(customerRecord);
        }
        //..................................................................
        private string GetState(string zip)
        {
            return "";
        }
        //..................................................................
        private int ExportTransactions(Order order, Client client, Project project, Department department)
        {
            // ix starts at 1, so the TRNS line is written and ix becomes 2, which in turn lets the
            // tax line follow the details.
            int ix = 1;

            //............................................
            m_ExportWriter.WriteLine("!TRNS" + 
                "\t" + "TRNSID" + ""+
                "\t" + "TRNSTYPE" +
                "\t" + "DATE" +
                "\t" + "ACCNT" +
                "\t" + "NAME" +
                "\t" + "CLASS" +
                "\t" + "AMOUNT" +
                "\t" + "DOCNUM" +
                "\t" + "MEMO" +
                "\t" + "CLEAR" +
                "\t" + "TOPRINT" +
                "\t" + "NAMEISTAXABLE" +
                "\t" + "ADDR1" +
                "\t" + "ADDR2" +
                "\t" + "ADDR3" +
                "\t" + "ADDR4" +
                "\t" + "ADDR5" +
                "\t" + "DUEDATE" +
                "\t" + "TERMS" +
                "\t" + "PAID" +
                "\t" + "PAYMETH" +
                "\t" + "SHIPVIA" + 
                "\t" + "SHIPDATE" +
                "\t" + "OTHER1" +
                "\t" + "REP" +
                "\t" + "FOB" +
                "\t" + "PONUM" +
                "\t" + "INVTITLE" +
                "\t" + "INVMEMO" +
                "\t" + "SADDR1" +
                "\t" + "SADDR2" +
                "\t" + "SADDR3" +
                "\t" + "SADDR4" +
                "\t" + "SADDR5" +
                "\t" + "PAYITEM" +
                "\t" + "YEARTODATE" +
                "\t" + "WAGEBASE" +
                "\t" + "EXTRA" +
                "\t" + "TOSEND" +
                "\t" + "ISAJE" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "");
            m_ExportWriter.WriteLine("!SPL" + 
                "\t" + "SPLID" +
                "\t" + "TRNSTYPE" +
                "\t" + "DATE" +
                "\t" + "ACCNT" +
                "\t" + "NAME" +
                "\t" + "CLASS" +
                "\t" + "AMOUNT" +
                "\t" + "DOCNUM" +
                "\t" + "MEMO" +
                "\t" + "CLEAR" +
                "\t" + "QNTY" +
                "\t" + "PRICE" +
                "\t" + "INVITEM" +
                "\t" + "PAYMETH" +
                "\t" + "TAXABLE" +
                "\t" + "VALADJ" +
                "\t" + "REIMBEXP" +
                "\t" + "SERVICEDATE" +
                "\t" + "OTHER2" +
                "\t" + "OTHER3" +
                "\t" + "PAYITEM" +
                "\t" + "YEARTODATE" +
                "\t" + "WAGEBASE" +
                "\t" + "EXTRA" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "" +
                "\t" + "");
            // The TRNS, SPL and ENDTRNS header lines are repeated before each order's transaction
            // block.
            m_ExportWriter.WriteLine("!ENDTRNS");

            //............................................
            int lineCount = 0;
            if (ix == 1)
            {
                WriteStartTransaction(order, client, project);
                ix++;
            }
            // One SPL line per order line; the returned count covers these lines and excludes the
            // tax line.
            foreach (OrderLine orderLine in order.Lines)
            {
                WriteTransactionDetails(orderLine);
                lineCount++;
            }
            // The tax line has to come after WriteStartTransaction for this order, since it reads
            // the totTaxAmount set there.
            if (ix > 1) WriteTransactionTaxLine(order);
            WriteEndTransaction();
            return lineCount;
        }
        //..................................................................
        private void WriteEndTransaction()
        {
            m_ExportWriter.WriteLine("ENDTRNS");
        }
        //..................................................................
        private void WriteStartTransaction(Order order, Client client, Project project)
        {
            // Sums of cent-rounded line base amounts and VAT; TotalAmountWithVAT is what is
            // printed in the AMOUNT column.
            decimal AmountBeforeVATWithoutRounding = 0;
            decimal TotalAmountVATWithoutRounding = 0;
            decimal TotalAmountWithVAT = 0;

            string TRNSRecord = "TRNS\t";
            TRNSRecord += order.DepRunningNo.ToString() + "\t";
            TRNSRecord += "INVOICE" + "\t";
            TRNSRecord += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            TRNSRecord += "Accounts Receivable" + "\t";
            TRNSRecord += order.Client.Name + "\t";
            TRNSRecord += string.Empty + "\t"; //CLASS
            //.................................
            if (order.Client.Name == client.Name)
            {
                foreach (OrderLine orderLine in order.Lines)
                {
                    // Each base amount is rounded to cents half away from zero before summing,
                    // e.g. 10.005 and 5.004 give 10.01 + 5.00 = 15.01.
                    AmountBeforeVATWithoutRounding += Math.Round(orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);
                    // VAT per line comes from the document-level or line-level helper chosen by
                    // the setting; the sum is rounded to cents once more below.
                    TotalAmountVATWithoutRounding += DocumentLevelRounding ? orderLine.DocumentRoundedTotalVAT() : orderLine.LineRoundedTotalVAT();
                }
            }
            //.................................
            TotalAmountVATWithoutRounding = Math.Round(TotalAmountVATWithoutRounding, 2, MidpointRounding.AwayFromZero);
            // Example: a base of 15.00 plus VAT 1.05 gives 16.05, posted positive to Accounts
            // Receivable, while the item and tax splits post those parts negated.
            TotalAmountWithVAT = AmountBeforeVATWithoutRounding + TotalAmountVATWithoutRounding;
            // Saved for WriteTransactionTaxLine, which posts it as a negative amount.
            totTaxAmount = TotalAmountVATWithoutRounding;
            //.................................
            TRNSRecord += TotalAmountWithVAT.ToString("0.00") + "\t";
            // DOCNUM repeats the running number used as TRNSID, and MEMO holds the client's first
            // address line.
            TRNSRecord += order.DepRunningNo.ToString() + "\t";
            TRNSRecord += order.Client.Address1 + "\t";
            // These fill CLEAR with N, TOPRINT with Y and NAMEISTAXABLE with Y.
            TRNSRecord += "N" + "\t";
            TRNSRecord += "Y" + "\t";
            TRNSRecord += "Y" + "\t";
            TRNSRecord += order.Client.Name + "\t";
            TRNSRecord += order.ClientAddress2 + "\t";
            TRNSRecord += order.Client.PostCode.PostOffice + ", " + order.Client.State + " " + order.Client.PostCode.Code + "\t";
            TRNSRecord += string.Empty + "\t";
            TRNSRecord += string.Empty + "\t";
            // Due date is the order date plus the client's TermsOfPayment in days, e.g. a value of
            // 30 gives a date 30 days after the order date.
            TRNSRecord += order.S2_Datetime.AddDays(order.Client.TermsOfPayment).ToString("MM/dd/yyyy") + "\t"; //DUEDATE
            // TERMS, OTHER1 and FOB all carry the project name.
            TRNSRecord += order.Project.Name + "\t"; //TERMS
            // Marked paid when either the cash payment or the card payment flag is set.
            TRNSRecord += ((order.Payment || order.PaymentCard) ? "Y" : "N") + "\t"; //PAID
            TRNSRecord += string.Empty + "\t"; //PAYMETH
            // Three specific driver names are shortened for SHIPVIA by exact, case-sensitive
            // match; any other value is written unchanged.
            if (order.VehicleDriver == "KTR FLUID HAULING")
                TRNSRecord += "KTR" + "\t"; //SHIPVIA
            else if (order.VehicleDriver == "Ridgeline Earthworks")
                TRNSRecord += "Ridgeline" + "\t"; //SHIPVIA
            else if (order.VehicleDriver == "Moreno Petro Logistics")
                TRNSRecord += "Moreno" + "\t"; //SHIPVIA
            else
                TRNSRecord += order.VehicleDriver + "\t"; //SHIPVIA

            TRNSRecord += order.DeliveryDate.ToString("MM/dd/yyyy") + "\t"; //SHIPDATE
            TRNSRecord += order.Project.Name + "\t"; //OTHER1
            // REP takes the client's Bank field.
            TRNSRecord += order.Client.Bank + "\t"; //REP
            TRNSRecord += order.Project.Name + "\t"; //FOB
            TRNSRecord += order.VehicleRegNo + "\t"; //PONUM
            TRNSRecord += string.Empty + "\t"; //INVTITLE
            // This value lands in INVMEMO; the project address then fills SADDR1 and SADDR2, so
            // the trailing labels from SADDR3 on line up with the header.
            TRNSRecord += order.Client.Address1 + "\t";
            TRNSRecord += order.Project.Address1 + "\t";
            // The project address line uses the post region name, whereas the client address lines
            // use the client's State.
            TRNSRecord += order.Project.PostOffice + ", " + order.Project.PostCode.PostRegion.Name + " " + order.Project.PostCode.Code + "\t";
            TRNSRecord += string.Empty + "\t"; //SADDR3
            TRNSRecord += string.Empty + "\t"; //SADDR4
            TRNSRecord += string.Empty + "\t"; //SADDR5
            TRNSRecord += string.Empty + "\t"; //PAYITEM
            TRNSRecord += string.Empty + "\t"; //YEARTODATE
            TRNSRecord += string.Empty + "\t"; //WAGEBASE
            TRNSRecord += string.Empty + "\t"; //EXTRA
            //..........................................
            TRNSRecord += "N" + "\t"; //TOSEND
            // The record stops at ISAJE; the header's trailing empty columns get no value.
            TRNSRecord += "N"; //ISAJE

            m_ExportWriter.WriteLine(TRNSRecord);
        }
        //..................................................................
        private void WriteTransactionDetails(OrderLine orderLine)
        {
            string SPLRecord = "SPL\t";
            SPLRecord += orderLine.WheighingNo.ToString() + "\t"; //SPLID
            SPLRecord += "INVOICE" + "\t";
            // Date comes from the line's own S2_Datetime, which can differ from the order date
            // used on the TRNS line.
            SPLRecord += orderLine.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            SPLRecord += orderLine.Product.QBIncomeAccount + "\t"; //ACCNT
            SPLRecord += string.Empty + "\t"; //NAME
            SPLRecord += string.Empty + "\t"; //CLASS
            // Amount and quantity are negated so the income splits offset the positive receivable,
            // e.g. 120.50 prints as -120.50.
            SPLRecord += (decimal.MinusOne * orderLine.BaseAmount).ToString("0.00") + "\t";
            SPLRecord += string.Empty + "\t"; //DOCNUM
            SPLRecord += string.Empty + "\t"; //MEMO
            SPLRecord += "N" + "\t"; //CLEAR
            SPLRecord += (decimal.MinusOne * orderLine.Net).ToString("0.00") + "\t"; //QNTY
            SPLRecord += orderLine.ProdUnitPrice.ToString("0.00") + "\t";
            // Must match an INVITEM NAME written by ExportProducts, which is why the same quote
            // replacement is applied here.
            SPLRecord += orderLine.Product.Name.Replace("\"", "''") + "\t";
            SPLRecord += string.Empty + "\t"; //PAYMETH
            // Taxable only when the line has a positive VAT percent; a zero or negative rate gives
            // N.
            SPLRecord += (orderLine.VATPercent > 0 ? "Y" : "N") + "\t"; //TAXABLE
            SPLRecord += "N" + "\t"; //VALADJ
            SPLRecord += "NOTHING" + "\t"; //REIMBEXP
            SPLRecord += string.Empty + "\t"; //SERVICEDATE
            // OTHER2 ties the split back to the order's running number.
            SPLRecord += orderLine.Order.DepRunningNo.ToString() + "\t"; //OTHER2
            SPLRecord += string.Empty + "\t"; //OTHER3
            SPLRecord += string.Empty + "\t"; //PAYITEM
            SPLRecord += string.Empty + "\t"; //YEARTODATE
            SPLRecord += string.Empty + "\t"; //WAGEBASE
            SPLRecord += string.Empty; //EXTRA
            m_ExportWriter.WriteLine(SPLRecord);
        }
        //..................................................................
        private void WriteTransactionTaxLine(Order order)
        {
            string SPLRecord = "SPL\t";
            // Split ID and DOCNUM are fixed at 0 for the tax line.
            SPLRecord += "0" + "\t";
            SPLRecord += "INVOICE" + "\t";
            SPLRecord += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            SPLRecord += "Sales Tax Payable" + "\t";
            SPLRecord += "Texas Comptroller of Public Accounts" + "\t";
            SPLRecord += string.Empty + "\t"; //CLASS
            // Posts the VAT computed in WriteStartTransaction, negated like the item splits.
            SPLRecord += (decimal.MinusOne * totTaxAmount).ToString("0.00") + "\t";
            SPLRecord += "0" + "\t"; //DOCNUM
            SPLRecord += string.Empty + "\t"; //MEMO
            SPLRecord += "N" + "\t"; //CLEAR
            SPLRecord += string.Empty + "\t"; //QNTY
            // The rate shown here is the client's VATPercent, while the tax item written by
            // ExportProducts prints the MVAFactor setting.
            SPLRecord += order.Client.VATPercent.ToString("0.00") + "%" + "\t";
            // Refers by name to the tax item that ExportProducts writes.
            SPLRecord += "Texas Sales Tax" + "\t";
            SPLRecord += string.Empty + "\t"; //PAYMETH
            SPLRecord += "N" + "\t"; //TAXABLE
            SPLRecord += "N" + "\t"; //VALADJ
            SPLRecord += "NOTHING" + "\t"; //REIMBEXP
            SPLRecord += string.Empty + "\t"; //SERVICEDATE
            SPLRecord += "0" + "\t"; //OTHER2
            SPLRecord += string.Empty + "\t"; //OTHER3
            SPLRecord += string.Empty + "\t"; //PAYITEM
            SPLRecord += string.Empty + "\t"; //YEARTODATE
            SPLRecord += string.Empty + "\t"; //WAGEBASE
            // EXTRA carries AUTOSTAX only on this tax split.
            SPLRecord += "AUTOSTAX"; //EXTRA
            m_ExportWriter.WriteLine(SPLRecord);
        }
        //..................................................................
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // Inserts the export record and reads back its new identity in the same batch, with
            // dates in invariant ISO form; it runs inside the caller's transaction, so a later
            // failure removes it again.
            string sExportID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" +
                m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + 
                ",'" + m_FileName + "','QuickBooks') SELECT SCOPE_IDENTITY()");

            foreach (BusinessObjects.Order order in colOrders)
            {
                // Every exported order gets the new ID, which is what UndoExportTransactions and a
                // re-export by exportedID select on.
                order.ExportedID = Convert.ToInt32(sExportID);
            }
            // Persists the stamped ExportedID values for the whole collection in one write.
            colOrders.WriteCollection();
        }
    }
}
