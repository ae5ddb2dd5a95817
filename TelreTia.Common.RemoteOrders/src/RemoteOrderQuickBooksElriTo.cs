/*
 * Exports selected orders to a tab-separated QuickBooks .IIF file and records which orders went
 * into it. ExportTransactionsWithIDs picks the orders, loads settings into fields, opens the
 * writer and calls ExportTransactions once per order. For each order that writes the
 * column-definition rows, a TRNS header, one SPL row per order line, an optional sales tax SPL row
 * and ENDTRNS. The header writers leave the order's totals in totTaxAmount and totAmount, and the
 * tax row reads them, so each order's header must be written before its tax row. A first-time
 * export inserts an ExportedData row and stamps every order with its id; UndoExportTransactions
 * clears that stamp again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Text.RegularExpressions;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderQuickBooksElriTo : RemoteOrder
    {
        /// <summary>
        /// True when the "UseDocumentLevelRounding" setting is "1"; it chooses which per-line VAT
        /// method the header writers add up.
        /// </summary>
        private bool DocumentLevelRounding;

        /// <summary>
        /// Null until ExportTransactionsWithIDs opens the file, so every Write method depends on
        /// being reached from there.
        /// </summary>
        private TextWriter m_ExportWriter;
        private Dictionary<int, Client> m_Clients;
        /// <summary>
        /// Shared between calls: each header writer overwrites these with the current order's
        /// totals, and WriteTransactionTaxLine reads the tax total afterwards.
        /// </summary>
        private decimal totTaxAmount = 0.0m;
        private decimal totAmount = 0m;

        #region Undefined strings for properties
        /// <summary>
        /// Set only by GetTermsOfPayment.
        /// </summary>
        private string m_Terms = string.Empty;
        private DateTime m_DueDate = DateTime.MinValue;
        /// <summary>
        /// Filled as a side effect of GetClientContactFirstName, so it must be read after that
        /// call.
        /// </summary>
        private string m_ContactMiddleName = string.Empty;
        /// <summary>
        /// Holds "Tons", "Pounds" or empty, as returned by GetDBUnit; GetLineUnitPrice only tests
        /// for "Pounds".
        /// </summary>
        private string m_dbUnit = string.Empty;
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;
        private string m_FileName = "";
        private int m_UserId = 0;
        private int m_departmentID = 0;
        private string m_SalesTaxName = string.Empty;
        private string m_SalesTaxVendor = string.Empty;
        private string m_SalesTaxAccount = string.Empty;

        /// <summary>
        /// Quoting pieces used by Escape: an embedded quote is doubled, and a value holding a
        /// comma, quote or newline is wrapped in quotes.
        /// </summary>
        private string QUOTE = "\"";
        private string ESCAPED_QUOTE = "\"\"";
        private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '\"', '\n' };
        #endregion

        #region Constructors

        public RemoteOrderQuickBooksElriTo(Department department, bool importLocally)
            : base(department, importLocally)
        {
            m_ExportWriter = null;
            m_Clients = new Dictionary<int, Client>();
        }

        #endregion
        #region Input and Output

        /// <summary>
        /// This exporter has no input side; the call returns without doing any work.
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
            return;
        }

        #endregion

        #region Export

        /// <summary>
        /// Returns the number of order lines written, not the number of orders. With exportedID
        /// &gt; 0 the orders of that earlier export are read again; otherwise the ids in OrderIDs
        /// are used. Any exception rolls back the engine transaction and is rethrown.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                GenericCollection colOrders = new GenericCollection("Orders");

                // With sales receipts on, paid tickets are exported as well, so no payment filter
                // is added.
                if (Convert.ToBoolean(DBAccess.GetAppSetting("QBSalesReceipts", false, null, department, null).Value))
                {
                    //QB Sales Receipts turned on so we will export ALL Tickets that are "On Account" which are Sale or Purchase orders
                    // and all Tickets with payments.
                    colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0'  AND ExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIdList(OrderIDs) + ")";
                    colOrders.ReadCollection();
                    // Returning here happens before the file is created and before any transaction
                    // starts.
                    if (colOrders.Count == 0)
                        return 0;
                }
                else
                {
                    //QB Sales Receipts turned off so we will export only Tickets that are "On Account"
                    colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND ExportedID = " + exportedID.ToString() : "Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND Id in (" + SanitizeIdList(OrderIDs) + ")";
                    colOrders.ReadCollection();
                    if (colOrders.Count == 0)
                        return 0;
                }

                //Order of precedence (user app setting, Company Level, dept setting, user setting for the app).
                this.DocumentLevelRounding = DBAccess.GetAppSetting("UseDocumentLevelRounding", false, null, department, null).Value == "1";

                this.m_FromDate = dateFrom;
                this.m_ToDate = dateTo;
                this.m_UserId = userID;
                this.m_departmentID = department.ID;
                // These three sales tax settings are read for BOLibrary.CurrentDepartment rather
                // than for the department argument.
                this.m_SalesTaxName = DBAccess.GetAppSetting("SalesTax", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();

                // The name is stamped to the second; the writer below passes append = false, so an
                // existing file with the same name is replaced.
                this.m_FileName = "QuickBooksExport_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".IIF";
                // Written with code page 1252 (Windows Latin 1).
                this.m_ExportWriter = new StreamWriter(this.WorkingPath + @"\" + this.m_FileName, false, System.Text.Encoding.GetEncoding(1252));

                this.m_SalesTaxVendor = DBAccess.GetAppSetting("SalesTaxVendor", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();
                this.m_SalesTaxAccount = DBAccess.GetAppSetting("SalesTaxAccount", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();
                this.m_dbUnit = GetDBUnit();

                // The transaction begins after the file is opened; it covers the ExportedData
                // insert and the order updates in RegisterExportTransactions.
                Engine.BeginTransaction();

                int numberOfTransactionsExported = 0;

                foreach (Order order in colOrders)
                    numberOfTransactionsExported += ExportTransactions(order, order.Client, order.Project, department);

                // Only a fresh export registers itself; re-exporting by exportedID rewrites a file
                // but adds no new ExportedData row.
                if (exportedID == 0)
                    this.RegisterExportTransactions(colOrders);

                // The file is closed before the commit, so a commit failure still leaves a
                // complete file on disk.
                this.m_ExportWriter.Flush();
                this.m_ExportWriter.Close();

                Engine.CommitTransaction();
                return numberOfTransactionsExported;
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        /// <summary>
        /// Splits on commas, trims spaces and single quotes, and keeps only parts that parse as
        /// integers; "3, '15', abc" gives "3,15". Null or empty input gives an empty string.
        /// </summary>
        private static string SanitizeIdList(string ids)
        {
            List<string> result = new List<string>();
            if (!string.IsNullOrEmpty(ids))
            {
                foreach (string part in ids.Split(','))
                {
                    long id;
                    if (long.TryParse(part.Trim().Trim('\'').Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                        result.Add(id.ToString(CultureInfo.InvariantCulture));
                }
            }
            return string.Join(",", result);
        }

        /// <summary>
        /// Maps each AppDBUnit setting row: "12" gives "Tons", "8" gives "Pounds", and any other
        /// value shows a message and keeps the previous result. With several rows the last
        /// recognised value wins; with none the result is empty.
        /// </summary>
        private string GetDBUnit()
        {
            string toReturn = string.Empty;
            GenericCollection col = new GenericCollection("AppSettings");
            col.Criteria = "RecordDeleted = 0 AND Name = 'AppDBUnit'";
            col.ReadCollection();
            foreach (AppSetting apps in col)
            {
                if (apps.Value == "12")
                    toReturn = "Tons";
                else if (apps.Value == "8")
                    toReturn = "Pounds";
                else
                    MessageBox.Show("DB Unit is unknown.");
            }
            return toReturn;
        }

        /// <summary>
        /// Marks the export as undone and unlinks its orders in one transaction, so those orders
        /// can be picked up again by id; a failure rolls back both updates.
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
        /// Writes a !CUST definition row followed by one CUST row on every call, so each client
        /// carries its own definition row.
        /// </summary>
        private void ExportClients(Client client)
        {
            this.m_ExportWriter.WriteLine("!CUST\tNAME\tREFNUM\tTIMESTAMP\tBADDR1\tBADDR2\tBADDR3\tBADDR4\tBADDR5\tPHONE1\tPHONE2\tFAXNUM\tEMAIL\tNOTE\tTERMS\tSALESTAXCODE\tTAXITEM\tCOMPANYNAME\tFIRSTNAME\tMIDINIT\tLASTNAME");

            string line = "CUST\t";
            line = line + client.Name + "\t";
            line = line + client.RefNo.ToString() + "\t";

            line = line + string.Empty + "\t";
            line = line + client.Name + "\t";
            line = line + client.Address1 + "\t";
            // Builds a single "PostOffice, State Code" line, e.g. "Springfield, UT 84000".
            line = line + client.PostCode.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + client.Tel1 + "\t";
            line = line + client.Tel2 + "\t";
            line = line + client.Fax1 + "\t";
            line = line + client.Email + "\t";
            line = line + client.Remarks + "\t";

            // Called for its side effects on m_Terms and m_DueDate, measured from the current
            // time.
            this.GetTermsOfPayment(client, System.DateTime.Now);
            line = line + this.m_Terms + "\t";

            // Tax-exempt clients get "Non" and "Out of State"; all others get "Tax" and "Utah
            // Sales Tax".
            line = line + (client.TaxExempt ? "Non" : "Tax") + "\t";
            line = line + (client.TaxExempt ? "Out of State" : "Utah Sales Tax") + "\t";

            line = line + client.Name + "\t";
            // This call must stay before m_ContactMiddleName is appended, because it is what sets
            // that field.
            line = line + this.GetClientContactFirstName(client.Contacts) + "\t";
            line = line + this.m_ContactMiddleName + "\t";
            line = line + this.GetClientContactLastName(client.Contacts) + "\t";

            this.m_ExportWriter.WriteLine(line);
        }
        
        #region QuickBooks Additions
        /// <summary>
        /// Client group RefNo 1 forces NET 15 even when TermsOfPayment is 30. Any day count other
        /// than 15 or 30, e.g. 45, falls to "Due on receipt" with the due date equal to the given
        /// date.
        /// </summary>
        private void GetTermsOfPayment(Client customer, DateTime orderS2DateTime)
        {
                        //telretia.TermsOfPayment is an integer of # of days.
            if (customer.TermsOfPayment == 15 || customer.ClientGroup.RefNo == 1)//Net 15
            {
                this.m_DueDate = orderS2DateTime.AddDays(15);
                this.m_Terms = "NET 15";
            }
            else if (customer.TermsOfPayment == 30)//Net 30
            {
                this.m_DueDate = orderS2DateTime.AddDays(30);
                this.m_Terms = "NET 30";
            }
            else // Due on receipt
            {
                this.m_DueDate = orderS2DateTime;
                this.m_Terms = "Due on receipt";
            }
        }

        /// <summary>
        /// Uses only the first contact and splits its name on single spaces. "Mary Ann Lee" gives
        /// first "Mary" and middle "Ann", and "Lee" is dropped. A leading space, as in " Ann",
        /// gives an empty first name and middle "Ann". A single word has any whitespace removed.
        /// </summary>
        private string GetClientContactFirstName(GenericCollection contacts)
        {
            if (contacts.Count != 0)
            {
                ClientContact contact = (ClientContact)contacts[0];

                string[] temp = contact.Name.Split(' ');
                if (temp.Length == 0)
                {
                    this.m_ContactMiddleName = string.Empty;
                    return string.Empty;
                }
                else if (temp.Length == 1)
                {
                    this.m_ContactMiddleName = string.Empty;
                    return Regex.Replace(contact.Name, "\\s+", "");
                }
                else
                {
                    this.m_ContactMiddleName = temp[1];
                    return temp[0];
                }
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Removes all whitespace from the first contact's surname, so "Van Dyke" becomes
        /// "VanDyke".
        /// </summary>
        private string GetClientContactLastName(GenericCollection contacts)
        {
            if (contacts.Count != 0)
            {
                ClientContact contact = (ClientContact)contacts[0];
                return Regex.Replace(contact.SurName, "\\s+", "");
            }
            else
                return string.Empty;
        }
        #endregion
        private string GetState(string zip)
        {
            return "";
        }



        /// <summary>
        /// Direction true writes a purchase order and false an invoice, with the matching
        /// column-definition rows repeated for every order. lineIndex starts at 1, so the header is
        /// always written and lineIndex then becomes 2. That lets the tax row depend only on a
        /// sales tax name being configured. Returns the count of detail rows written.
        /// </summary>
        private int ExportTransactions(Order order, Client client, Project project, Department department)
        {
            int lineIndex = 1;
            if (order.Direction) //Sales Purchase Order
            {
                m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tNAMEISTAXABLE\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5\tDUEDATE\tTERMS\tPAID\tPAYMETH\tSHIPVIA\tSHIPDATE\tOTHER1\tREP\tFOB\tPONUM\tINVTITLE\tINVMEMO\tSADDR1\tSADDR2\tSADDR3\tSADDR4\tSADDR5\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\tTOSEND\tISAJE");
                m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tQNTY\tPRICE\tINVITEM\t");
            }
            else //Sales Invoice
            {
                m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tNAMEISTAXABLE\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5\tDUEDATE\tTERMS\tPAID\tPAYMETH\tSHIPVIA\tSHIPDATE\tOTHER1\tREP\tFOB\tPONUM\tINVTITLE\tINVMEMO\tSADDR1\tSADDR2\tSADDR3\tSADDR4\tSADDR5\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\tTOSEND\tISAJE\t\t\t\t");
                m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tQNTY\tPRICE\tINVITEM\tPAYMETH\tTAXABLE\tVALADJ\tREIMBEXP\tSERVICEDATE\tOTHER2\tOTHER3\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t");
            }

            m_ExportWriter.WriteLine("!ENDTRNS");
            
            int numberOfTransactionsExported = 0;

            if (lineIndex == 1)
            {
                if (order.Direction) //Sales Purchase Order
                    this.WritePurchaseOrderHeader(order, client, project);
                else //Sales Invoice
                    this.WriteInvoiceHeader(order, client, project);
                    
                lineIndex++;
            }

            foreach (OrderLine ol in order.Lines)
            {
                if (order.Direction) //Sales Purchase Order
                    this.WritePurchaseOrderDetails(ol);
                else //Sales Invoice
                    this.WriteInvoiceDetails(ol);

                numberOfTransactionsExported++;
                
            }

            // The tax row uses totTaxAmount, which the header written just above has set for this
            // same order.
            if (lineIndex > 1 && m_SalesTaxName != string.Empty)
                this.WriteTransactionTaxLine(order);

            this.WriteEndTransaction();

            return numberOfTransactionsExported;
        }

        private void WriteEndTransaction()
        {
            this.m_ExportWriter.WriteLine("ENDTRNS");
        }
        
        /// <summary>
        /// The amount is the sum of each line's BaseAmount rounded to two places (banker's rounding
        /// by default), plus the summed VAT rounded away from zero. For example, bases 10.005 and
        /// 2.333 round to 10.00 and 2.33; VAT 0.70 + 0.163 = 0.863 rounds to 0.86; the total is
        /// 13.19.
        /// </summary>
        private void WritePurchaseOrderHeader(Order order, Client client, Project project)
        {
                decimal totalAmount = 0;
                decimal totalVAT = 0;
                decimal totalLoad = 0;

                string line = "TRNS\t";
                line = line + order.DepRunningNo.ToString() + "\t";

                line += "PURCHORD\t";
                // Every row is dated with the export's end date, m_ToDate, not with the order's
                // own date.
                line = line + this.m_ToDate.ToString("MM/dd/yyyy") + "\t";
                line += "Purchase Orders\t";

                line = line + order.SupplierName + "\t";
                line = line + string.Empty + "\t";

                // Totals are summed only when the order's client name equals the passed client's
                // name; otherwise the amount and stored tax stay 0.
                if (order.Client.Name == client.Name)
                    foreach (OrderLine ol in order.Lines)
                    {
                        totalAmount += Math.Round(ol.BaseAmount, 2);
                        totalVAT += (this.DocumentLevelRounding ? ol.DocumentRoundedTotalVAT() : ol.LineRoundedTotalVAT());
                    }
                totalVAT = Math.Round(totalVAT, 2, MidpointRounding.AwayFromZero);
                totalLoad = totalAmount + totalVAT;
                // Stored for WriteTransactionTaxLine, which runs after the detail rows.
                totTaxAmount = totalVAT;
                totAmount = totalLoad;

                // "0.00" formats with the current culture, so the decimal separator follows the
                // machine settings.
                line = line + totalLoad.ToString("0.00") + "\t";
                line = line + order.DepRunningNo.ToString() + "\t";
                line = line + order.Notes + "\t";
                line += "N\t"; //CLEAR
                line += "Y\t"; //TOPRINT
                line += "Y\t"; //IsTaxable

                line = line + order.SupplierName + "\t";
                line = line + order.SupplierAddress1 + "\t";
                line = line + order.Supplier.PostCode.PostOffice + ", " + order.Supplier.State + " " + order.Supplier.PostCode.Code + "\t";
                line = line + string.Empty + "\t";
                line = line + string.Empty + "\t";

                line = line + string.Empty + "\t";  //DUEDATE
                line = line + string.Empty + "\t";  //TERMS
                line = line + string.Empty + "\t";  //PAID
                line = line + string.Empty + "\t";  //PAYMETH
                line = line + string.Empty + "\t";  //SHIPVIA
                line = line + string.Empty + "\t";  //SHIPDATE
                line = line + string.Empty + "\t";  //OTHER1
                line = line + string.Empty + "\t";  //REP
                line = line + string.Empty + "\t";  //FOB
                line = line + string.Empty + "\t";  //PONUM

                line = line + string.Empty + "\t";  //INVTITLE
                line = line + string.Empty + "\t";  //INVMEMO
                line = line + string.Empty + "\t";  //SADDR1

                line = line + string.Empty + "\t";  //SADDR2
                line = line + string.Empty + "\t";  //SADDR3
                line = line + string.Empty + "\t";  //SADDR4
                line = line + string.Empty + "\t";  //SADDR5
                line = line + string.Empty + "\t";  //PAYITEM
                line = line + string.Empty + "\t";  //YEARTODATE
                line = line + string.Empty + "\t";  //WAGEBASE
                line = line + string.Empty + "\t";  //EXTRA
                line = line + string.Empty + "\t";  //TOSEND
                line += string.Empty;               //ISAJE

                this.m_ExportWriter.WriteLine(line);

        }

        /// <summary>
        /// Uses the same total rules as WritePurchaseOrderHeader, posted to "Accounts Receivable"
        /// under the client's name. It also fills due date, terms, paid flag, ship date, vehicle,
        /// PO number and ship-to columns.
        /// </summary>
        private void WriteInvoiceHeader(Order order, Client client, Project project)
        {
            decimal totalAmount = 0;
            decimal totalVAT = 0;
            decimal totalLoad = 0;

            string line = "TRNS\t";
            line = line + order.DepRunningNo.ToString() + "\t";

            line += "INVOICE\t";
            line = line + this.m_ToDate.ToString("MM/dd/yyyy") + "\t";
            line += "Accounts Receivable\t";

            line = line + order.ClientName + "\t";
            line = line + string.Empty + "\t";

            if (order.Client.Name == client.Name)
                foreach (OrderLine ol in order.Lines)
                {
                    totalAmount += Math.Round(ol.BaseAmount, 2);
                    totalVAT += (this.DocumentLevelRounding ? ol.DocumentRoundedTotalVAT() : ol.LineRoundedTotalVAT());
                }
            totalVAT = Math.Round(totalVAT, 2, MidpointRounding.AwayFromZero);
            totalLoad = totalAmount + totalVAT;
            totTaxAmount = totalVAT;
            totAmount = totalLoad;

            line = line + totalLoad.ToString("0.00") + "\t";
            line = line + order.DepRunningNo.ToString() + "\t";
            line = line + order.Notes + "\t";
            line += "N\t"; //CLEAR
            line += "Y\t"; //TOPRINT
            line += "Y\t"; //IsTaxable

            line = line + order.ClientName + "\t";
            line = line + order.ClientAddress1 + "\t";
            line = line + order.Client.PostCode.PostOffice + ", " + order.Client.State + " " + order.Client.PostCode.Code + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";

            // Computed from Finish_DateTime plus the client's day count, independently of
            // m_DueDate.
            line = line + GetDueDate(order) + "\t";

            // Unlike GetTermsOfPayment, which yields text such as "NET 30", this writes the bare
            // day count.
            line = line + GetTerms(client) + "\t";
            // PAID is "Y" when Payment or PaymentCard is set; PaymentCheck is not consulted.
            line = line + (order.Payment == true || order.PaymentCard == true ? "Y" : "N") + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            // SHIPDATE is the delivery date unless it is DateTime.MinValue, in which case the
            // finish date is used.
            line = line + (order.DeliveryDate != DateTime.MinValue ? order.DeliveryDate.ToString("MM/dd/yyyy") : order.Finish_DateTime.ToString("MM/dd/yyyy")) + "\t";

            // OTHER1 repeats the running number; REP stays empty and FOB carries the vehicle
            // registration.
            line = line + order.DepRunningNo.ToString() + "\t";
            line = line + string.Empty + "\t";
            line = line + order.Vehicle.RegNo + "\t";

            line = line + GetPONum(order) + "\t";

            line = line + string.Empty + "\t";

            line = line + string.Empty + "\t";
            // The ship-to block takes the project name, Address1 and Remarks in SADDR1 to SADDR3.
            line = line + order.ProjectName + "\t";
            line = line + order.Project.Address1 + "\t";
            line = line + order.Project.Remarks + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            // TOSEND and ISAJE are both "N"; ISAJE has no trailing tab.
            line += "N\t";
            line += "N";

            this.m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// Writes one credit split per order line, keyed by the weighing number.
        /// </summary>
        private void WriteInvoiceDetails(OrderLine orderLine)
        {
            string line = "SPL\t";
            line = line + orderLine.WheighingNo.ToString() + "\t";

            line += "INVOICE\t";
            line = line + this.m_ToDate.ToString("MM/dd/yyyy") + "\t";
            // When the income account is empty, a warning is shown and nothing is appended for
            // this column, not even its tab.
            if (orderLine.Product.QBIncomeAccount == string.Empty)
                MessageBox.Show("Warning: \n" + orderLine.Product.Name + " has an empty Income Account field.  \nPlease populate and regenerate export.");
            else
                line = line + orderLine.Product.QBIncomeAccount + "\t";

            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            // The amount is negated, so a BaseAmount of 125.50 is written as -125.50.
            line = line + (-1m * orderLine.BaseAmount).ToString("0.00") + "\t";
            line = line + string.Empty + "\t";
            line = line + orderLine.Product.Name + "\t";
            line += "N\t";
            line = line + GetQuantity(orderLine) + "\t";
            line = line + GetLineUnitPrice(orderLine) + "\t";
            line = line + GetProductName(orderLine.Product) + "\t";
            line = line + string.Empty + "\t";
            // TAXABLE is "Y" whenever the line's VAT percent is above zero.
            line = line + (orderLine.VATPercent > 0m ? "Y" : "N") + "\t";
            line += "N\t";
            line += "NOTHING\t";
            line = line + (orderLine.Order.DeliveryDate != DateTime.MinValue ? orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") : orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy")) + "\t";
            // OTHER2 gets the product remarks; GetOther2 returns a tab of its own, so the next
            // call adds an empty field plus one extra separator.
            line = line + GetOther1(orderLine) + "\t";
            line = line + GetOther2(orderLine) + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line += string.Empty;

            m_ExportWriter.WriteLine(line);

        }

        /// <summary>
        /// Purchase order lines carry a quantity but fixed 0.00 amount and price, against the
        /// product's asset account.
        /// </summary>
        private void WritePurchaseOrderDetails(OrderLine orderLine)
        {
            string line = "SPL\t";
            line = line + orderLine.WheighingNo.ToString() + "\t";

            line += "PURCHORD\t";
            line = line + this.m_ToDate.ToString("MM/dd/yyyy") + "\t";
            // As with invoices, an empty asset account shows a warning and drops the column and
            // its tab.
            if (orderLine.Product.QBAssetAccount == string.Empty)
                MessageBox.Show("Warning: \n" + orderLine.Product.Name + " has an empty Asset Account field.  \nPlease populate and regenerate export.");
            else
                line = line + orderLine.Product.QBAssetAccount + "\t";

            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line += "0.00\t";
            line = line + string.Empty + "\t";
            line = line + orderLine.Product.Name + "\t";
            line += "N\t";
            line = line + GetQuantity(orderLine) + "\t";
            line += "0.00\t";
            line = line + GetProductName(orderLine.Product) + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line = line + string.Empty + "\t";
            line += string.Empty;

            m_ExportWriter.WriteLine(line);

        }

        /// <summary>
        /// Writes one tax split per order, with account, vendor, negated tax total, rate and tax
        /// item, tagged "AUTOSTAX" in EXTRA.
        /// </summary>
        private void WriteTransactionTaxLine(Order order)
        {

            decimal taxRate = decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), CultureInfo.InvariantCulture);

            string line = "SPL\t";
            line += "0\t";

            line += order.Direction ? "PURCHORD\t" : "INVOICE\t";
            line = line + this.m_ToDate.ToString("MM/dd/yyyy") + "\t";

            line = line + GetSalesTaxAccount() + "\t"; //Account
            line = line + GetTaxVendorName() + "\t";
            line = line + string.Empty + "\t";
            // A stored tax of 3.45 is written as -3.45.
            line = line + (-1m * this.totTaxAmount).ToString("0.00") + "\t";
            line += "0\t";
            line = line + string.Empty + "\t"; //Customer Name
            line += "N\t";
            line = line + string.Empty + "\t"; //Quantity
            // The PRICE column gets the MVAFactor setting (default "7"), not a value derived from
            // the amount.
            line = line + GetSalesTaxRate(totTaxAmount) + "\t"; //Price
            line = line + GetSalesTaxName(order) + "\t"; //Item
            line = line + string.Empty + "\t"; //PayMethoed
            line += "N\t"; //Taxable
            line += "N\t"; //ValAdj
            line += "NOTHING\t";
            line = line + string.Empty + "\t"; //Service Date
            line += "0\t";//Other2
            line = line + string.Empty + "\t"; //Other3
            line = line + string.Empty + "\t"; //PayItem
            line = line + string.Empty + "\t"; //YearToDate
            line = line + string.Empty + "\t"; //WageBase
            line += "AUTOSTAX"; //Extra


            this.m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// Falls back to "Sales Tax Payable" when no SalesTaxAccount setting is configured.
        /// </summary>
        private string GetSalesTaxAccount()
        {
            if (m_SalesTaxAccount == string.Empty)
                return "Sales Tax Payable";
            else
                return m_SalesTaxAccount;
        }

        private string GetSalesTaxName(Order order)
        {
            return this.m_SalesTaxName;
        }

        /// <summary>
        /// Doubles any quotes, then wraps the value in quotes if it holds a comma, quote or
        /// newline; a"b becomes "a""b".
        /// </summary>
        private string Escape(string s)
        {
            if (s.Contains(QUOTE))
                s = s.Replace(QUOTE, ESCAPED_QUOTE);
            if (s.IndexOfAny(CHARACTERS_THAT_MUST_BE_QUOTED) > -1)
                s = QUOTE + s + QUOTE;
            return s;
        }

        private string GetOther1(OrderLine ol)
        {
            return ol.Product.Remarks;
        }

        private string GetOther2(OrderLine ol)
        {
            return string.Empty + "\t";
        }

        /// <summary>
        /// Net is first reduced by the load shrink Custom1 + Custom2 (percent). Material shrink
        /// (product RefNo 4, Custom3 above 1) and moisture shrink are both taken from that reduced
        /// net. Example: Net 1000 with 2 + 3 gives 950. Custom3 "3" gives 950 × 2% = 19. Humidity
        /// 15 against base 12 with factor 1.2 gives 3.6% of 950 = 34.2. The result is "896.80".
        /// </summary>
        private string GetQuantity(OrderLine ol)
        {
            // Custom1 and Custom2 are parsed with the current culture; a non-numeric value throws,
            // and the whole export rolls back.
            decimal loadShrink = decimal.Parse(ol.Order.Custom1) + decimal.Parse(ol.Order.Custom2);
            decimal loadShrinkedNet = (loadShrink / 100m) * ol.Net;
            decimal net = ol.Net - loadShrinkedNet;

            decimal materialShrink = 0;
            if (ol.Product.RefNo == 4) // dirt*material
            {
                if ((decimal.Parse(ol.Order.Custom3) - 1) > 0)
                    materialShrink = net * ((decimal.Parse(ol.Order.Custom3) - 1) / 100m);
                else
                    materialShrink = 0;
            }

            decimal moisture = (ol.HumidityPercent - ol.Product.BaseMoisture);
            decimal moistureShrink = 0m;
            decimal moistureShrinkedNet = 0m;
            decimal loadQty = 0;
            // Moisture at or below the product's base moisture causes no shrink.
            if (moisture > 0)
            {
                moistureShrink = moisture * ol.Product.ShrinkFactor;
                moistureShrinkedNet = (moistureShrink / 100m) * net;
            }
            else
                moistureShrinkedNet = 0m;

            loadQty = net - (moistureShrinkedNet + materialShrink);

            return loadQty.ToString("0.00");
        }

        /// <summary>
        /// Price is BaseAmount per M3stk when that is positive, otherwise per Net. In Pounds mode
        /// for a Recycling department the divisor is first turned into tons: 50 over 4000 lb gives
        /// 4000 / 2000 = 2, so the price is "25.000".
        /// </summary>
        private string GetLineUnitPrice(OrderLine ol)
        {
            //Tons or Pounds for sale tickets
            if (ol.M3stk > 0)
            {
                // Only a product with the default category gets two decimals; every other branch
                // gives three.
                if (ol.Product.Category != default(ProductCategory))
                {
                    if (m_dbUnit == "Pounds")
                        if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Recycling)
                            return (ol.BaseAmount / (ol.M3stk / 2000)).ToString("0.000");
                        else
                            return (ol.BaseAmount / ol.M3stk).ToString("0.000");
                    else
                        return (ol.BaseAmount / ol.M3stk).ToString("0.000");
                }
                else
                    return (ol.BaseAmount / ol.M3stk).ToString("0.00");
            }
            else
            {
                // A Net of zero here makes the decimal division throw DivideByZeroException, which
                // aborts the export.
                if (m_dbUnit == "Pounds")
                    if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Recycling)
                        return (ol.BaseAmount / (ol.Net / 2000)).ToString("0.000");
                    else
                        return (ol.BaseAmount / ol.Net).ToString("0.000");
                else
                    return (ol.BaseAmount / ol.Net).ToString("0.000");
            }
        }

        private string GetPONum(Order order)
        {
            return order.Project.Address2;
        }

        #region Scale

        /// <summary>
        /// The taxAmount argument is ignored; the setting is parsed with the invariant culture and
        /// printed with the current culture.
        /// </summary>
        private string GetSalesTaxRate(decimal taxAmount)
        {
            return decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), CultureInfo.InvariantCulture).ToString();
        }

        /// <summary>
        /// A positive day count is written as plain text, e.g. 30 gives "30"; zero or less gives
        /// "Due on receipt".
        /// </summary>
        private string GetTerms(Client client)
        {
            return client.TermsOfPayment > 0 ? client.TermsOfPayment.ToString() : "Due on receipt";
        }

        /// <summary>
        /// Finish date plus the client's terms: a finish date of 03/01 with 15 days gives 03/16.
        /// </summary>
        private string GetDueDate(Order order)
        {
            DateTime dateDue = order.Finish_DateTime;
            dateDue = dateDue.AddDays(order.Client.TermsOfPayment);
            return dateDue.ToString("MM/dd/yyyy");
        }

        private string GetTaxVendorName()
        {
            if (this.m_SalesTaxVendor != string.Empty)
                return this.m_SalesTaxVendor;
            else
                return string.Empty;
        }
        /// <summary>
        /// Inserts the ExportedData row and reads its new id via SCOPE_IDENTITY. It then stamps
        /// every exported order with that id and saves them, all inside the caller's transaction,
        /// so a rollback undoes both steps.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // The dates are written in invariant ISO form so the SQL literal does not depend on
            // culture.
            string id = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) " +
                                                       "VALUES (" + this.m_departmentID.ToString() + "," +
                                                       "'" + this.m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," +
                                                       "'" + this.m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," +
                                                       this.m_UserId.ToString() + "," +
                                                       "'" + this.m_FileName + "'," +
                                                       "'QuickBooks') " +
                                                       "SELECT SCOPE_IDENTITY()");

            foreach (Order order in colOrders)
                order.ExportedID = Convert.ToInt32(id);

            colOrders.WriteCollection();
        }

        #endregion

        #endregion
    }
}
