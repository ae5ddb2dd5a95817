/*
 * Turns a set of orders into an IIF tab-separated invoice file for an accounting import, and
 * records the export in the database so it can be found again or undone. ExportTransactionsWithIDs
 * reads settings, selects the orders, opens the file writer and a database transaction, then calls
 * ExportTransactions once per order. Each call writes the column-header rows, a TRNS row from
 * WriteStartTransaction, one SPL row per exportable line, an optional minimum-charge offset SPL
 * and a sales-tax SPL, and finally ENDTRNS. Instance fields carry state between these calls:
 * m_ExportWriter must be open before any Write method runs, WriteStartTransaction sets totAmount
 * and totTaxAmount for the offset check and the tax row, and any warning clears m_GoodExport so
 * the export returns 0. Many field values branch on the current department or company name, and
 * UndoExportTransactions reverses a registered export.
 */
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
    /// <summary>
    /// Writes one TRNS invoice block per order. Only the export and undo overrides do any work
    /// here.
    /// </summary>
    public class RemoteOrderQuickBooksOneTicketInvoice : RemoteOrder
    {
        /// <summary>
        /// Read at the start of each export. When false, clients whose names exceed 41 characters
        /// are collected in clientsNameOverLimit and their TRNS rows are held back.
        /// </summary>
        private bool disableQBCharLimits;
        /// <summary>
        /// Recreated empty at the start of each export and filled by WriteStartTransaction. Once it
        /// holds a client, the TRNS row of every later order in the same export is also withheld
        /// and the warning is shown again, because the check is only on Count &gt; 0.
        /// </summary>
        private List<Client> clientsNameOverLimit;
        /// <summary>
        /// Reloaded from the UseDocumentLevelRounding setting on every ExportTransactions call.
        /// Only the text "1" turns it on, and it then selects DocumentRoundedTotalVAT instead of
        /// LineRoundedTotalVAT when tax is summed.
        /// </summary>
        private bool DocumentLevelRounding;

        #region Generic

        #region Constructors

        /// <summary>
        /// Everything is passed to the base class. The export state lives in fields that
        /// ExportTransactionsWithIDs sets on each run.
        /// </summary>
        public RemoteOrderQuickBooksOneTicketInvoice(Department department, bool importLocally)
            : base(department, importLocally)
        { }

        #endregion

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

        #endregion

        #region Local

        #region Local Variables

        private Dictionary<int, Client> m_Clients = new Dictionary<int, Client>();

        /// <summary>
        /// Both hold figures for the order currently being written. WriteStartTransaction
        /// overwrites them, and the minimum-charge check and WriteTransactionTaxLine read them
        /// afterwards, so they are only valid after that call for the same order.
        /// </summary>
        decimal totTaxAmount = 0;
        decimal totAmount = 0;

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the number of SPL detail rows written, counting offsets but not tax rows. It
        /// returns 0 when no orders match or when any warning has cleared m_GoodExport. An
        /// exportedID above 0 reselects the orders already stamped with that export, and 0 selects
        /// by the OrderIDs list.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            // Any exception rolls back the database transaction and is rethrown to the caller.
            try
            {
                // Qb character limit setting
                disableQBCharLimits = Convert.ToBoolean(DBAccess.GetAppSetting("disableQBCharLimits", false, null, department, null).Value);
                // The list is reset before any order is processed, so the over-limit warnings
                // cover only this run.
                clientsNameOverLimit = new List<Client>();

                // Only numeric ids may reach the criteria
                OrderIDs = SanitizeIdList(OrderIDs);

                // Create collection of Orders
                GenericCollection colOrders = new GenericCollection("Orders");
                // With sales receipts enabled, orders are selected whatever their payment flags.
                // Otherwise only orders with Payment, PaymentCard and PaymentCheck all '0' are
                // taken.
                if (Convert.ToBoolean(DBAccess.GetAppSetting("QBSalesReceipts", false, null, department, null).Value))
                {
                    // Example: exportedID 12 gives "RecordDeleted = '0'  AND ExportedID = 12".
                    // exportedID 0 with OrderIDs "5,9" gives "Id in (5,9)".
                    colOrders.Criteria = (exportedID > 0) ? "RecordDeleted = '0'  AND ExportedID = " + exportedID.ToString() : "Id in (" + OrderIDs + ")";
                    colOrders.ReadCollection();

                    // Returning here happens before the file is created or a transaction is begun,
                    // so nothing is left to clean up.
                    if (colOrders.Count == 0) return 0;
                }
                else
                {
                    // Department-specific criteria. One named department takes orders without
                    // payment filters. Two others also drop orders with a particular client name
                    // or ClientGroupID 3 when selecting by id.
                    if (BOLibrary.CurrentDepartment.ToString() == "Stoneway Contracting Group")
                        colOrders.Criteria = (exportedID > 0) ? "RecordDeleted = '0'  AND ExportedID = " + exportedID.ToString() : "Id in (" + OrderIDs + ")";
                    else if (BOLibrary.CurrentDepartment.ToString() == "Solid Waste Disposal" || BOLibrary.CurrentDepartment.ToString() == "Collection & Recycling")
                        colOrders.Criteria = (exportedID > 0) ? "RecordDeleted = '0' AND Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND ExportedID = " + exportedID.ToString()
                        : "Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND Id in (" + OrderIDs + ") AND ClientName != 'CASH CUSTOMER' AND ClientGroupID != 3";
                    else
                        colOrders.Criteria = (exportedID > 0) ? "RecordDeleted = '0' AND Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND ExportedID = " + exportedID.ToString() : "Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND Id in (" + OrderIDs + ")";
                    // The same read as in the receipts branch, now with the department's criteria.
                    colOrders.ReadCollection();

                    // An empty selection ends the export before any file or transaction exists.
                    if (colOrders.Count == 0) return 0;
                }

                // Set properties
                m_FromDate = dateFrom;
                // The dates, user and department are stored here for RegisterExportTransactions
                // and for the DATE columns of the rows.
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;
                // An empty sales tax name suppresses the tax SPL row in ExportTransactions.
                m_SalesTaxName = DBAccess.GetAppSetting("SalesTax", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();

                // Create transaction export file
                m_FileName = "QuickBooksExport_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".IIF";
                // The file name carries the time to the second, and the writer is opened without
                // append in code page 1252. A second export in the same second would therefore
                // replace the file.
                m_ExportWriter = new StreamWriter(WorkingPath + @"\" + m_FileName, false, Encoding.GetEncoding(1252));

                // Get Sales Tax Parameters
                m_SalesTaxVendor = DBAccess.GetAppSetting("SalesTaxVendor", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();
                // An empty account is replaced by the default name in GetSalesTaxAccount when the
                // tax row is written.
                m_SalesTaxAccount = DBAccess.GetAppSetting("SalesTaxAccount", string.Empty, null, BOLibrary.CurrentDepartment, null).Value.ToString();

                // Get param for allow Zero net weight
                m_AllowZeroNetWeight = Convert.ToBoolean(DBAccess.GetAppSetting("AllowZeroNetWeight", false, null, department, null).Value);

                // Get DB Weighing Unit
                m_dbUnit = GetDBUnit();

                // Start a new transaction
                Engine.BeginTransaction();

                // Export orders
                int iExportedRecords = 0;
                // Each order adds its count of written SPL rows to the total.
                foreach (Order order in colOrders)
                    iExportedRecords += ExportTransactions(order, order.Client, order.Project, department);

                // Only a fresh export inserts an ExportedData record. Re-exporting an existing ID
                // rewrites the file but leaves the database stamps as they are.
                if (exportedID == 0) // means that is a new export
                    RegisterExportTransactions(colOrders);

                // Close StreamWriter
                m_ExportWriter.Flush();
                // The file is flushed and closed before the database commit.
                m_ExportWriter.Close();

                // If everything is ok commit to the database
                Engine.CommitTransaction();

               // A warning during the run makes this return 0, even though the file was written
               // and the transaction committed.
               if (m_GoodExport == false)
                    return 0;
                else
                    return iExportedRecords;
            }
            catch (Exception ex)
            {
                // Something goes wrong so Rollback all the operation we have did
                Engine.RollbackTransaction();

                // Rethrow the Exception
                throw ex;
            }
        }

        /// <summary>
        /// Reverses a registered export. It marks the ExportedData row with UndoneAt and clears
        /// ExportedID on its orders, so those orders can be selected again.
        /// </summary>
        public override void UndoExportTransactions(int exportedID)
        {
            // Both updates run in one transaction. A failure rolls both back and rethrows.
            try
            {
                Engine.BeginTransaction();
                // UndoneAt is set by the database clock, not the client clock.
                Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());
                // Clearing ExportedID is what makes these orders match the unpaid or id-list
                // criteria of a new export again.
                Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL WHERE ExportedID = " + exportedID.ToString());
                Engine.CommitTransaction();
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Set per export from the AllowZeroNetWeight setting. When false, a zero-net line produces
        /// a warning and clears m_GoodExport.
        /// </summary>
        private bool m_AllowZeroNetWeight;
        /// <summary>
        /// Opened in ExportTransactionsWithIDs and closed there after all orders are written. Every
        /// Write method assumes it is open.
        /// </summary>
        private TextWriter m_ExportWriter = null;

        /// <summary>
        /// Set only by GetTermsOfPayment and read by ExportClients for the TERMS column.
        /// </summary>
        private string m_Terms = string.Empty;
        private DateTime m_DueDate = DateTime.MinValue;
        /// <summary>
        /// Filled as a side effect of GetClientContactFirstName. It must be read only after that
        /// call, as ExportClients does.
        /// </summary>
        private string m_ContactMiddleName = string.Empty;
        /// <summary>
        /// "Tons", "Pounds", or empty when the AppDBUnit setting is missing or unrecognised. Only
        /// "Pounds" switches the quantity and price code into its dividing branches.
        /// </summary>
        private string m_dbUnit = string.Empty;

        //Windows Format of QB Files
        #region - Windows Format of QB Files -
        //CUST
        //NAME            <- Unique field which can not contain ‑: ‑, ‑50:000, ‑#:#, or similar time related character.           ‑
        //REFNUM          <- Name of record                                                                                    ‑
        //TIMESTAMP       <- This field is set aside for certain QuickBooks utilities and will be empty for most exports       ‑
        //BADDR1          <- Name of company                                                                                    ‑
        //BADDR2          <- Client address 1                                                                                   ‑
        //BADDR3          <- Client address 2                                                                                   ‑
        //BADDR4          <- City, District, Post Code                                                                          ‑
        //BADDR5          <- Country                                                                                           ‑ 
        //PHONE1          <- Tel 1                                                                                              ‑
        //PHONE2          <- Tel 2                                                                                              ‑
        //FAXNUM          <- Fax 1                                                                                              ‑
        //EMAIL           <- e-mail address                                                                                     ‑
        //NOTE            <- Remarks                                                                                            ‑
        //TERMS
        #endregion

        //TRNS
        #region - Windows Format of QB Files -
        //TRNSID          <- This field is set aside for certain QuickBooks utilities and will be empty for most exports
        //AMOUNT          <- Total amount including VAT
        //PONUM           <- Work Order
        //TERMS           <- Payment terms
        //YEARTODATE      <- This field is set aside for certain QuickBooks utilities and will be empty for most exports
        //WAGEBASE        <- This field is set aside for certain QuickBooks utilities and will be empty for most exports

        //SPL
        //SPLID           <- This field is set aside for certain QuickBooks utilities and will be empty for most exports
        //AMOUNT	      <- Net amount
        //INVITEM         <- Item received or sold                                                                       ‑
        //TAXABLE         <- Is line taxable Y/N                                                                         ‑
        //VALADJ          <- This field is set aside for certain QuickBooks utilities and will be empty for most exports  ‑
        #endregion

        #endregion

        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;
        private string m_FileName = "";
        private int m_UserId = 0;
        private int m_departmentID = 0;
        private string m_SalesTaxName = string.Empty;
        private string m_SalesTaxVendor = string.Empty;
        private string m_SalesTaxAccount = string.Empty;

        /// <summary>
        /// Starts true and is only ever set to false within this class, by missing income accounts,
        /// zero net weights, unknown units of measure or over-limit names.
        /// </summary>
        private bool m_GoodExport = true;

        #region ExportTransactions

        /// <summary>
        /// Keeps only the entries that parse as integers, after trimming spaces and single quotes.
        /// Example: "12, '7',abc,,3" becomes "12,7,3". Null or all-invalid input gives an empty
        /// string.
        /// </summary>
        private static string SanitizeIdList(string ids)
        {
            List<string> validIds = new List<string>();
            if (ids != null)
            {
                foreach (string id in ids.Split(','))
                {
                    int parsedId;
                    // Each kept id is rebuilt from the parsed value, so "007" becomes "7".
                    // Duplicates are kept.
                    if (int.TryParse(id.Trim().Trim('\''), out parsedId))
                        validIds.Add(parsedId.ToString());
                }
            }
            return string.Join(",", validIds.ToArray());
        }

        /// <summary>
        /// Writes a !CUST header followed by one CUST row for the client, with a header repeated on
        /// every call. Values are joined with tabs as they stand.
        /// </summary>
        private void ExportClients(Client client)
        {
            // Write Field Names
            m_ExportWriter.WriteLine("!CUST\tNAME\tREFNUM\tTIMESTAMP\tBADDR1\tBADDR2\tBADDR3\tBADDR4\tBADDR5\tPHONE1\tPHONE2\tFAXNUM\tEMAIL\tNOTE\tTERMS\tSALESTAXCODE\tTAXITEM\tCOMPANYNAME\tFIRSTNAME\tMIDINIT\tLASTNAME");
            string clientFieldValues = "CUST\t";
            clientFieldValues += client.Name + "\t";
            clientFieldValues += client.RefNo.ToString() + "\t";
            clientFieldValues += string.Empty + "\t";
            // TrimEnd with an empty character array removes trailing white space from the name.
            clientFieldValues += client.Name.TrimEnd(new char[] { }) + "\t";
            clientFieldValues += client.Address1 + "\t";
            // BADDR3 has the form "PostOffice, State Code", for example "Town, ST 12345".
            clientFieldValues += client.PostCode.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";
            clientFieldValues += string.Empty + "\t";
            clientFieldValues += string.Empty + "\t";
            clientFieldValues += client.Tel1 + "\t";
            clientFieldValues += client.Tel2 + "\t";
            clientFieldValues += client.Fax1 + "\t";
            clientFieldValues += client.Email + "\t";
            clientFieldValues += client.Remarks + "\t";
            // Called only for its side effect on m_Terms. The due date it computes from
            // DateTime.Now is not used in this row.
            GetTermsOfPayment(client, DateTime.Now);
            clientFieldValues += m_Terms + "\t";
            // A tax-exempt client gets the Non tax code and the out-of-state tax item. Every other
            // client gets the Tax code and the state tax item.
            clientFieldValues += (client.TaxExempt ? "Non" : "Tax") + "\t";
            clientFieldValues += (client.TaxExempt ? "Out of State" : "Utah Sales Tax") + "\t";
            clientFieldValues += client.Name + "\t";
            // The first-name call must come before m_ContactMiddleName is appended, because it
            // sets that field.
            clientFieldValues += GetClientContactFirstName(client.Contacts) + "\t";
            clientFieldValues += m_ContactMiddleName + "\t";
            clientFieldValues += GetClientContactLastName(client.Contacts) + "\t";
            m_ExportWriter.WriteLine(clientFieldValues);
        }

        /// <summary>
        /// TermsOfPayment 15, or a client group with RefNo 1, gives NET 15 and the date plus 15
        /// days; the group test wins over 30. Example: terms 30 in group RefNo 1 gives NET 15.
        /// Terms of 30 give NET 30, and any other value, such as 45, gives "Due on receipt" with
        /// the date unchanged.
        /// </summary>
        private void GetTermsOfPayment(Client customer, DateTime orderS2DateTime)
        {
            if (customer.TermsOfPayment == 15 || customer.ClientGroup.RefNo == 1)
            {
                m_DueDate = orderS2DateTime.AddDays(15);
                m_Terms = "NET 15";
            }
            else if (customer.TermsOfPayment == 30)
            {
                m_DueDate = orderS2DateTime.AddDays(30);
                m_Terms = "NET 30";
            }
            else
            {
                m_DueDate = orderS2DateTime;
                m_Terms = "Due on receipt";
            }
        }

        /// <summary>
        /// Only the first contact is used. Example: "Ann Marie Lee" returns "Ann" and sets the
        /// middle name to "Marie", and any further words are dropped.
        /// </summary>
        private string GetClientContactFirstName(GenericCollection contacts)
        {
            if (contacts.Count != 0)
            {
                ClientContact floorContact = (ClientContact)contacts[0];

                // Split contact name
                string[] nameSplited = floorContact.Name.Split(new char[] { ' ' });

                // The split is on single spaces, so "Ann  Lee" gives three parts with an empty
                // middle part, and the middle name becomes empty.
                if (nameSplited.Length == 0)
                {
                    m_ContactMiddleName = string.Empty;
                    return string.Empty;
                }
                else if (nameSplited.Length == 1)
                {
                    m_ContactMiddleName = string.Empty;
                    // A one-word name still has all white space removed, such as tabs.
                    return System.Text.RegularExpressions.Regex.Replace(floorContact.Name, @"\s+", "");
                }
                else
                {
                    m_ContactMiddleName = nameSplited[1];
                    return nameSplited[0];
                }
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Returns the first contact's surname with all white space removed, so "Van Dyke" becomes
        /// "VanDyke". A client without contacts gives an empty string.
        /// </summary>
        private string GetClientContactLastName(GenericCollection contacts)
        {
            if (contacts.Count != 0)
            {
                ClientContact floorContact = (ClientContact)contacts[0];

                return System.Text.RegularExpressions.Regex.Replace(floorContact.SurName, @"\s+", "");
            }
            else
                return string.Empty;
        }

        private string GetState(string zip)
        {
            return "";
        }

        #endregion
        /// <summary>
        /// Writes one complete invoice block for an order and returns the number of SPL detail rows
        /// written. The !TRNS, !SPL and !ENDTRNS header rows are written again for every order, so
        /// the file repeats them before each block.
        /// </summary>
        private int ExportTransactions(Order order, Client client, Project project, Department department)
        {
            // Write Field Names
            int iWriteFieldNames = 1; //flag that controls the writing of FieldNames
            m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\t" +
                "CLEAR\tTOPRINT\tNAMEISTAXABLE\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5\tDUEDATE\tTERMS\t" +
                "PAID\tPAYMETH\tSHIPVIA\tSHIPDATE\tOTHER1\tREP\tFOB\tPONUM\tINVTITLE\tINVMEMO\t" +
                "SADDR1\tSADDR2\tSADDR3\tSADDR4\tSADDR5\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\t" +
                "TOSEND\tISAJE\t\t\t\t");
            m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\t" +
                "CLEAR\tQNTY\tPRICE\tINVITEM\tPAYMETH\tTAXABLE\tVALADJ\tREIMBEXP\tSERVICEDATE\tOTHER2\t" +
                "OTHER3\tPAYITEM\tYEARTODATE\tWAGEBASE\tEXTRA\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t");
            m_ExportWriter.WriteLine("!ENDTRNS");

            // Get flag for experimental value
            DocumentLevelRounding = (DBAccess.GetAppSetting("UseDocumentLevelRounding", false, null, department, null).Value == "1");

            // to be used for verifying if StartTransaction needs to be written or not
            int wroteDetails = 0;

            // Only the first pass through this test writes the TRNS row.
            if (iWriteFieldNames == 1)
            {
                // WriteStartTransaction must run before the detail rows and the offset check,
                // because it sets totAmount and totTaxAmount.
                WriteStartTransaction(order, client, project);
                iWriteFieldNames = 0;
            }

            // Export each transaction line
            foreach (OrderLine orderLine in order.Lines)
                if (orderLine.Product.Exportable)
                {
                    // Only lines whose product is exportable get an SPL row. The TRNS totals still
                    // sum every line of the order.
                    WriteTransactionDetails(orderLine);
                    wroteDetails++;
                }

            // Export offset charges if so
            if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.LandFill)
            {
                // Landfill only. Example: totAmount 40.00 with MinimumCharge 55.00 writes a 15.00
                // offset. A negative total, or a total already at or above the minimum, writes
                // nothing extra.
                if (totAmount >= decimal.Zero && totAmount < order.MinimumCharge)
                {
                    // The offset row also counts toward the returned number of rows.
                    WriteMinimumChargeOffset(order.MinimumCharge - totAmount, order);
                    wroteDetails++;
                }
            }

            // So taxline does not shows up in buffer when there is no transaction to be exported, which was causing a crash in QB
            if (iWriteFieldNames == 0 && m_SalesTaxName != string.Empty)
                WriteTransactionTaxLine(order);

            // Closes the block. It is written even when the TRNS row was withheld for an
            // over-limit name.
            WriteEndTransaction();

            // The tax row is not included in this count.
            return wroteDetails;
        }

        private void WriteEndTransaction()
        {
            m_ExportWriter.WriteLine("ENDTRNS");
        }

        /// <summary>
        /// Builds the TRNS row: computes the order's totals, stores them in totAmount and
        /// totTaxAmount, and fills about forty tab-separated columns. Many columns depend on the
        /// department or company name.
        /// </summary>
        private void WriteStartTransaction(Order order, Client client, Project project)
        {
            decimal iBaseAmount = 0;
            decimal iTaxAmount = 0;
            decimal iTotalExclTax = 0;

            string orderFields = "TRNS\t";
            // TRNSID gets the department running number of the ticket.
            orderFields += order.DepRunningNo.ToString() + "\t";			//TRNSID
            orderFields += "INVOICE\t";										//TRNSTYPE
            // One named company dates the invoice by the order's finish time. Everyone else uses
            // the export's to-date.
            if (BOLibrary.CurrentCompany.Name.ToString() == "Harrow Valley Disposal Site") // Since we are comparing company, check the company
                orderFields = orderFields + order.Finish_DateTime.ToString("MM/dd/yyyy") + "\t";//DATE
            else
                orderFields = orderFields + m_ToDate.ToString("MM/dd/yyyy") + "\t";//DATE
            orderFields = orderFields + GetAccountsReceivableAccount() + "\t";//ACCNT
            orderFields = orderFields + this.GetClientName(client, project) + "\t";
            if (BOLibrary.CurrentDepartment.Name.ToString() == "Stoneway Contracting Group")
            {
                orderFields += "Contractor\t"; //CLASS
            }
            else if (BOLibrary.CurrentCompany.Name == "Harrow Valley Disposal Site")
            {
                orderFields += client.ClientGroup.Name + "\t"; //CLASS
            }
            else
                orderFields += string.Empty + "\t";								//CLASS Write empty - supposed to be the Client Group

            // QB char limit warnings
            if (!disableQBCharLimits && (order.Client.Name.Length > 41 || (client.FirstName.Length + client.MiddleName.Length + client.LastName.Length) > 41))
            {
                // A client is added when its Name is over 41 characters, or when its first, middle
                // and last names together are over 41. The same client can be added once per
                // order, so it can appear more than once in the message.
                clientsNameOverLimit.Add(client);
            }

            // Sum order lines
            if (order.Client.Name == client.Name)
            {
                // Sums every line, not just exportable ones.
                foreach (OrderLine orderLine in order.Lines)
                {
                    // Each base amount is rounded to 2 places, away from zero, before summing, so
                    // 2.345 counts as 2.35.
                    iBaseAmount += Math.Round(orderLine.BaseAmount, 2, MidpointRounding.AwayFromZero);
                    // The tax values are summed first and rounded once afterwards. Example: two
                    // lines returning 0.334 each sum to 0.668, which is stored as 0.67.
                    iTaxAmount += DocumentLevelRounding ? orderLine.DocumentRoundedTotalVAT() : orderLine.LineRoundedTotalVAT();
                }
            }

            // Round Taxamount back to correct amount        
            iTaxAmount = Math.Round(iTaxAmount, 2, MidpointRounding.AwayFromZero);
            
            // TotalExclTax
            iTotalExclTax = iBaseAmount + iTaxAmount;

            // Despite its name, iTotalExclTax holds base plus tax. It becomes totAmount, which the
            // minimum-charge check compares against.
            totTaxAmount = iTaxAmount;
            totAmount = iTotalExclTax;

            // One named department writes 0.00 as the amount. Landfill writes the rounded
            // TotalOrder of the lines, and all others write base plus tax.
            if (BOLibrary.CurrentDepartment.Name.ToString() == "Sample Gravel Supply Ltd")
                orderFields = orderFields + (0).ToString("0.00") + "\t"; // Amount set to 0, as requested
            else
            {
                // When exporting offsets, the total order amount needs to be exported, else only the total amount.
                if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.LandFill)
                    orderFields = orderFields + Math.Round(order.Lines.TotalOrder(), 2, MidpointRounding.AwayFromZero).ToString("0.00") + "\t"; // Amount
                else
                    orderFields = orderFields + Math.Round((iTotalExclTax), 2, MidpointRounding.AwayFromZero).ToString("0.00") + "\t"; // Amount    
            }

            // DOCNUM is the running number, with a one-letter prefix for certain named sites, for
            // example "W" followed by the ticket number.
            if (BOLibrary.CurrentCompany.Name.ToString() == "Harrow Valley Disposal Site" && order.Department.Name.ToString() == "Eastbrook Disposal Site")
                orderFields = orderFields + "K" + order.DepRunningNo.ToString() + "\t"; // Document HistoryNo               
            else if (BOLibrary.CurrentDepartment.Name == "Example Stone Works - North Pit")
                orderFields += "B" + order.DepRunningNo.ToString() + "\t";          // Prefix avoids conflicting ticket numbers when departments are combined in QuickBooks.
            else if (BOLibrary.CurrentDepartment.Name == "Ridgeline Pit")
                orderFields += "W" + order.DepRunningNo.ToString() + "\t";         // Prefix avoids conflicting ticket numbers when departments are combined in QuickBooks.
            else
                orderFields = orderFields + order.DepRunningNo.ToString() + "\t"; // Document HistoryNo

            // One named department puts the vehicle registration and name in front of the order
            // notes in MEMO.
            if (BOLibrary.CurrentDepartment.Name.ToString() == "Stoneway Contracting Group")
                orderFields = orderFields + order.Vehicle.RegNo + " - " + order.Vehicle.Name + " - " + order.Notes + "\t";// Document Memo
            else
                orderFields = orderFields + order.Notes + "\t";// Document Memo
            // The CLEAR, TOPRINT and NAMEISTAXABLE flags are fixed for every invoice.
            orderFields += "N\t";															// CLEAR
            orderFields += "Y\t";															// TOPRINT
            orderFields += "Y\t";															// NAMEISTAXABLE

            // One named department leaves ADDR3 empty. The others write "PostOffice, State Code"
            // there.
            if (BOLibrary.CurrentDepartment.Name.ToString() == "Sample Gravel Supply Ltd")
            {
                orderFields = orderFields + order.ClientName + "\t";					// ADDR1 
                orderFields = orderFields + order.ClientAddress1 + "\t";				// ADDR2
                orderFields = orderFields + order.ClientAddress2 + "\t";				// ADDR3
                orderFields = orderFields + string.Empty + "\t";	                    // ADDR4
                orderFields = orderFields + string.Empty + "\t";						// ADDR5
            }
            else
            {
                orderFields = orderFields + order.ClientName + "\t";					// ADDR1 			
                orderFields = orderFields + order.ClientAddress1 + "\t";				// ADDR2
                orderFields = orderFields + order.Client.PostCode.PostOffice + ", " +
                    order.Client.State + " " + order.Client.PostCode.Code + "\t";          // ADDR3
                orderFields = orderFields + string.Empty + "\t";	// ADDR4
                orderFields = orderFields + string.Empty + "\t";						// ADDR5
            }
            // The DUEDATE and TERMS values come from separate helpers with their own department
            // rules. They are not taken from m_Terms.
            orderFields = orderFields + GetDueDate(order) + "\t";
            orderFields = orderFields + GetTerms(client, order) + "\t";            // TERMS
            // PAID is Y if Payment or PaymentCard is set. PaymentCheck is not considered.
            orderFields = orderFields + ((order.Payment || order.PaymentCard) ? "Y" : "N") + "\t";	// PAID
            orderFields = orderFields + string.Empty + "\t";						// PAYMETH
            orderFields = orderFields + string.Empty + "\t";						// SHIPVIA
            // An unset delivery date, which equals DateTime.MinValue, falls back to the finish
            // date.
            orderFields = orderFields + ((order.DeliveryDate != DateTime.MinValue) ? order.DeliveryDate.ToString("MM/dd/yyyy") : order.Finish_DateTime.ToString("MM/dd/yyyy")) + "\t"; // SHIPDATE

            // OTHER1 is the vehicle registration for one department, empty for another, and the
            // ticket running number for the rest.
            if (BOLibrary.CurrentDepartment.Name.ToString() == "Stoneway Contracting Group")
            {
                orderFields = orderFields + order.Vehicle.RegNo + "\t";				// OTHER1
            }
            else if (BOLibrary.CurrentDepartment.Name.ToString() == "Sample Gravel Supply Ltd")
            {
                orderFields = orderFields + string.Empty + "\t";					// OTHER1
            }
            else
            {
                orderFields = orderFields + order.DepRunningNo.ToString() + "\t";	// OTHER1
            }
            if (BOLibrary.CurrentDepartment.Name.ToString() == "Stoneway Contracting Group")
            {
                orderFields = orderFields + order.User.Remarks + "\t";              // REP
            }
            else
            {
                orderFields = orderFields + string.Empty + "\t";                    // REP
            }

            // FOB is a fixed term for one department, empty for several named ones, and the
            // vehicle registration otherwise.
            if (BOLibrary.CurrentDepartment.Name.ToString() == "Stoneway Contracting Group")
            {
                orderFields = orderFields + "EXW\t";								// FOB
            }
            else if (BOLibrary.CurrentDepartment.Name == "Example Stone Works - North Pit")
            {
                orderFields = orderFields + string.Empty + "\t";
            }
            else if (BOLibrary.CurrentDepartment.Name == "Ridgeline Pit")
            {
                orderFields = orderFields + string.Empty + "\t";
            }
            else if (BOLibrary.CurrentDepartment.Name == "WEIGH ONLY")
            {
                orderFields = orderFields + string.Empty + "\t";
            }
            else if (BOLibrary.CurrentDepartment.Name == "Example Stone Works - South Pit")
            {
                orderFields = orderFields + string.Empty + "\t";
            }
            else if (BOLibrary.CurrentDepartment.Name == "Highmesa Building Supply")
            {
                orderFields = orderFields + string.Empty + "\t";
            }
            else
            {
                orderFields = orderFields + order.Vehicle.RegNo + "\t";			// FOB
            }
            // The PO number source varies by department; see GetPONum.
            orderFields = orderFields + GetPONum(order) + "\t";					// PONUM
            orderFields = orderFields + string.Empty + "\t";						// INVTITLE 
            orderFields = orderFields + string.Empty + "\t";						// INVMEMO 

            if (BOLibrary.CurrentDepartment.Name.ToString() == "Sample Gravel Supply Ltd")
            {
                orderFields = orderFields + order.Client.Name + "\t";					// SADDR1
                orderFields = orderFields + order.Project.Address1 + "\t";				// SADDR2
                orderFields = orderFields + order.Project.Remarks + "\t";				// SADDR3
                orderFields = orderFields + string.Empty + "\t";						// SADDR4
                orderFields = orderFields + string.Empty + "\t";						// SADDR5
            }
            else
            {
                orderFields = orderFields + order.ProjectName + "\t";					// SADDR1 
                orderFields = orderFields + order.Project.Address1 + "\t";				// SADDR2
                orderFields = orderFields + order.Project.Remarks + "\t";				// SADDR3 
                orderFields = orderFields + string.Empty + "\t";						// SADDR4
                orderFields = orderFields + string.Empty + "\t";						// SADDR5
            }
            orderFields = orderFields + string.Empty + "\t";						// PAYITEM
            orderFields = orderFields + string.Empty + "\t";						// YEARTODATE
            orderFields = orderFields + string.Empty + "\t";						// WAGEBASE
            // Only one named department flags the invoice to be sent.
            if (BOLibrary.CurrentDepartment.Name == "Highmesa Building Supply")
                orderFields += "Y\t";                                               // TOSEND
            else
                orderFields += "N\t";                                               // TOSEND
            // ISAJE is the last column and is written without a trailing tab.
            orderFields += "N";

            // Show a message with the clients that are over the name limit for QuickBooks, and don't export anything for this current export
            if (clientsNameOverLimit.Count > 0)
            {
                // When any client is over the limit, this order's TRNS row is not written, but its
                // SPL and ENDTRNS rows still are, and the export returns 0.
                string message = "The following clients are over the character limit for QuickBooks import:\n";

                foreach (Client oversizedClient in clientsNameOverLimit)
                {
                    if (oversizedClient.Name == "")
                        message += oversizedClient.FirstName + " " + oversizedClient.MiddleName + " " + oversizedClient.LastName + "\n";
                    else
                        message += oversizedClient.Name + "\n";
                }

                message += "Lower the lenght of the names to less than 41 characters, or disable the setting for QuickBooks character warnings in parameters";

                // This flag is what makes ExportTransactionsWithIDs report 0 rows.
                m_GoodExport = false;
                MessageBox.Show(message);
            }
            else
                m_ExportWriter.WriteLine(orderFields);
        }

        /// <summary>
        /// Writes one SPL row for an order line. Its amount and quantity are negated, so the split
        /// carries the opposite sign of the positive TRNS amount.
        /// </summary>
        private void WriteTransactionDetails(OrderLine orderLine)
        {
            string orderDetails = "SPL\t";
            // SPLID carries the line's weighing number.
            orderDetails = orderDetails + orderLine.WheighingNo.ToString() + "\t";//SPLID
            orderDetails += "INVOICE\t";												//TRNSTYPE
            orderDetails = orderDetails + m_ToDate.ToString("MM/dd/yyyy") + "\t";//DATE

            // A product without an income account shows a warning and marks the export bad. The
            // row is still written.
            if (orderLine.Product.QBIncomeAccount == string.Empty)
            {
                MessageBox.Show("Warning: \n" + orderLine.Product.Name +
                    " has an empty Income Account field.  \nPlease populate and regenerate export.");
                m_GoodExport = false;
            }
            else
                orderDetails = orderDetails + orderLine.Product.QBIncomeAccount + "\t";
            // NAME stays empty on detail rows.
            orderDetails = orderDetails + string.Empty + "\t";                              // NAME

            // CLASS is the client group name for one company, the product recipe for one
            // department, and one of two fixed labels, chosen by product group, for another.
            // Otherwise it is empty.
            if (BOLibrary.CurrentCompany.Name == "Harrow Valley Disposal Site")
            {
                orderDetails = orderDetails + orderLine.Order.Client.ClientGroup.Name + "\t"; // Class scouldn't be salestax - something odd here, someone thinking they where smart.
            }
            else if (BOLibrary.CurrentDepartment.Name.ToString() == "Sample Gravel Supply Ltd")
            {
                orderDetails = orderDetails + orderLine.Product.Recipe + "\t";              // Export material as Class
            }
            else if (BOLibrary.CurrentDepartment.Name == "Highmesa Building Supply")
            {
                if (orderLine.Product.ProductGroup.Name == "Asphalt Hot Plant")
                    orderDetails += "Asphalt Hot Plant \t";
                else
                    orderDetails += "Aggregate \t";
                
            }
            else
                orderDetails = orderDetails + string.Empty + "\t";                          // Class
            // The amount is the negated base amount, so a base of 125.5 gives "-125.50". It is
            // formatted with the current culture.
            if (BOLibrary.CurrentDepartment.Name.ToString() == "Sample Gravel Supply Ltd")
                orderDetails = orderDetails + (0).ToString("0.00") + "\t";                  // Amount set to 0, as requested
            else
                orderDetails = orderDetails + ((-1) * (orderLine.BaseAmount)).ToString("0.00") + "\t";// AMOUNT

            orderDetails = orderDetails + string.Empty + "\t";									// DOCNUM
            orderDetails = orderDetails + orderLine.Product.Name + "\t";						// MEMO
            orderDetails += "N\t";																// CLEAR
            // Two named departments use GetQuantityJalrarelCounty, which always divides weights.
            // The rest use GetQuantity, which depends on the unit of measure and the business
            // type.
            if (BOLibrary.CurrentDepartment.Name.ToString() == "Sample Gravel Supply Ltd")
                orderDetails = orderDetails + (0).ToString("0.00") + "\t";						// Quantity set to 0, as requested
            else if (BOLibrary.CurrentDepartment.ToString() == "Solid Waste Disposal" | BOLibrary.CurrentDepartment.ToString() == "Collection & Recycling")
                orderDetails = orderDetails + this.GetQuantityJalrarelCounty(orderLine) + "\t";		// QTY	// base department is set to 3
            else
                orderDetails = orderDetails + this.GetQuantity(orderLine) + "\t";				// QTY
            // The price is positive, so the negative quantity times the price matches the negative
            // amount.
            orderDetails = orderDetails + this.GetLineUnitPrice(orderLine) + "\t";				// PRICE
            orderDetails = orderDetails + this.GetProductName(orderLine.Product) + "\t";		// INVITEM	// THIS MUST BE NAME AND NOTES
            orderDetails = orderDetails + string.Empty + "\t";									// PAYMETH 
            // A line is taxable exactly when its VAT percent is above zero.
            orderDetails = orderDetails + (orderLine.VATPercent > decimal.Zero ? "Y" : "N") + "\t";	// TAXABLE
            orderDetails += "N\t";																// VALADJ      
            orderDetails += "NOTHING\t";														// REIMBEXP

            // Uses the same delivery-date fallback as the SHIPDATE column of the TRNS row.
            orderDetails = orderDetails + ((orderLine.Order.DeliveryDate != DateTime.MinValue) ? orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") : orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy")) + "\t"; // SERVICEDATE
            // The OTHER2 column is filled by GetOther1 and the OTHER3 column by GetOther2.
            orderDetails = orderDetails + this.GetOther1(orderLine) + "\t";					// OTHER2
            orderDetails = orderDetails + this.GetOther2(orderLine) + "\t";					// OTHER3
            orderDetails = orderDetails + string.Empty + "\t";									// PAYITEM
            orderDetails = orderDetails + string.Empty + "\t";									// YEARTODATE
            orderDetails = orderDetails + string.Empty + "\t";									// WAGEBASE

            // This space in case someone needs to add something after 44 heading
            orderDetails = orderDetails + string.Empty;
            m_ExportWriter.WriteLine(orderDetails);
        }

        /// <summary>
        /// Writes the single sales-tax SPL row for an order, using the totTaxAmount left by
        /// WriteStartTransaction.
        /// </summary>
        private void WriteTransactionTaxLine(Order order)
        {
            decimal XRate = decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), CultureInfo.InvariantCulture);

            string orderDetails = "SPL\t";
            // SPLID is fixed at "0" for the tax row.
            orderDetails = orderDetails + "0" + "\t";					//SPLID
            orderDetails += "INVOICE\t";									//TRNSTYPE
            orderDetails = orderDetails + m_ToDate.ToString("MM/dd/yyyy") + "\t";//DATE

            // This is the configured sales tax account, or the default name when none is set.
            orderDetails = orderDetails + GetSalesTaxAccount() + "\t";		// ACCNT	// Needs to be taken from the Exportable Sales Tax Account
            // The vendor name goes in the NAME column and is empty when not configured.
            orderDetails = orderDetails + GetTaxVendorName() + "\t";		// NAME		// Export expects this as Vendor!
            if (BOLibrary.CurrentCompany.Name == "Harrow Valley Disposal Site")
            {
                orderDetails = orderDetails + order.Client.ClientGroup.Name + "\t"; // Class scouldn't be salestax - something odd here, someone thinking they where smart.
            }
            else
                orderDetails = orderDetails + string.Empty + "\t";	//CLASS

            // The order tax is negated like the detail amounts, so 7.35 is written as "-7.35". One
            // named department writes 0.00.
            if (BOLibrary.CurrentDepartment.Name.ToString() == "Sample Gravel Supply Ltd")
                orderDetails = orderDetails + (0).ToString("0.00") + "\t";	//AMOUNT set to 0, as requested
            else
                orderDetails = orderDetails + ((-1) * totTaxAmount).ToString("0.00") + "\t";	//AMOUNT         

            // DOCNUM is fixed at "0" on the tax row.
            orderDetails = orderDetails + "0" + "\t";						//DOCNUM
            // MEMO is the vehicle details for one department, a fixed label for another, and empty
            // otherwise.
            if (BOLibrary.CurrentDepartment.Name.ToString() == "Stoneway Contracting Group")
            {
                orderDetails = orderDetails + order.Vehicle.RegNo + " - " + order.Vehicle.Name + "\t";		// MEMO
            }
            else if (BOLibrary.CurrentDepartment.ToString() == "Highmesa Building Supply")
                orderDetails = orderDetails + "Sales Tax\t";
            else
            {
                orderDetails = orderDetails + string.Empty + "\t";					//MEMO
            }
            orderDetails += "N\t";														//CLEAR
            orderDetails = orderDetails + string.Empty + "\t";							//QUANTITY
            //Rate should not use totTaxAmount, but rather the sales tax rates.
            orderDetails = orderDetails + (GetSalesTaxRate(totTaxAmount)) + "\t";
            // INVITEM must name a tax item known to the import. GetSalesTaxName supplies it.
            orderDetails = orderDetails + GetSalesTaxName(order) + "\t";				//INVITEM (Sales Tax item)	// MUST contain a valid Tax Item
            orderDetails = orderDetails + string.Empty + "\t";							//PAYMETH
            orderDetails += "N\t";														//TAXABLE
            orderDetails += "N\t";														//VALADJ
            orderDetails += "NOTHING\t";												//REIMBEXP
            orderDetails = orderDetails + string.Empty + "\t";							//SERVICEDATE
            orderDetails = orderDetails + "0" + "\t";									//OTHER2
            orderDetails = orderDetails + string.Empty + "\t";							//OTHER3
            orderDetails = orderDetails + string.Empty + "\t";							//PAYITEM
            orderDetails = orderDetails + string.Empty + "\t";							//YEARTODATE
            orderDetails = orderDetails + string.Empty + "\t";							//WAGEBASE
            orderDetails = orderDetails + string.Empty + "\t";							//EXTRA

            // The final column holds the AUTOSTAX marker.
            orderDetails += "AUTOSTAX";

            m_ExportWriter.WriteLine(orderDetails);
        }

        /// <summary>
        /// Falls back to "Sales Tax Payable" when the SalesTaxAccount setting is empty.
        /// </summary>
        private string GetSalesTaxAccount()
        {
            if (m_SalesTaxAccount == string.Empty)
                return "Sales Tax Payable";
            else
                return m_SalesTaxAccount;
        }

        /// <summary>
        /// For one named department, tax-exempt clients get the item "none". Everyone else gets the
        /// configured sales tax name.
        /// </summary>
        private string GetSalesTaxName(Order order)
        {
            if (BOLibrary.CurrentDepartment.Name == "Example Stone Works - North Pit")
                if (order.Client.TaxExempt)
                    return "none";
                else
                    return m_SalesTaxName;
            else
                return m_SalesTaxName;
        }

        /// <summary>
        /// These constants are used only by Escape.
        /// </summary>
        private String QUOTE = "\"";
        private String ESCAPED_QUOTE = "\"\"";
        char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };

        /// <summary>
        /// Applies CSV-style quoting. Quotes are doubled first, then the text is wrapped in quotes
        /// if it contains a comma, quote or newline. Example: say "hi" becomes "say ""hi""", and
        /// a,b becomes "a,b".
        /// </summary>
        private String Escape(String s)
        {
            if (s.Contains(QUOTE))
                s = s.Replace(QUOTE, ESCAPED_QUOTE);
            if (s.IndexOfAny(CHARACTERS_THAT_MUST_BE_QUOTED) > -1)
                s = QUOTE + s + QUOTE;
            return s;
        }
        #endregion

        /// <summary>
        /// Writes an SPL row that makes up the gap to the minimum charge. The quantity is -1.00 and
        /// the price is the offset, so an offset of 15 gives AMOUNT -15.00, QTY -1.00 and PRICE
        /// 15.00.
        /// </summary>
        private void WriteMinimumChargeOffset(decimal offset, Order order)
        {
            // The product name and account come from a temporary line built just for this row, not
            // from the order's lines.
            OrderLine orderLine = GetOffsetInformation();

            string orderDetails = "SPL\t";
            orderDetails = orderDetails + string.Empty + "\t";					//SPLID
            orderDetails += "INVOICE\t";												//TRNSTYPE
            // Unlike the other SPL rows, this row is dated with the current time rather than the
            // export's to-date.
            orderDetails = orderDetails + DateTime.Now.ToString("MM/dd/yyyy") + "\t";//DATE

            if (orderLine.Product.QBIncomeAccount == string.Empty)
                MessageBox.Show("Warning: \n" + orderLine.Product.Name +
                    " has an empty Income Account field.  \nPlease populate and regenerate export.");
            else
                orderDetails = orderDetails + orderLine.Product.QBIncomeAccount + "\t";             // ACCNT              
            // Unlike the detail rows, NAME here carries the offset product name.
            orderDetails = orderDetails + orderLine.Product.Name + "\t";					                // NAME
            if (BOLibrary.CurrentCompany.Name == "Harrow Valley Disposal Site")
            {
                orderDetails = orderDetails + order.Client.ClientGroup.Name + "\t"; // Class scouldn't be salestax - something odd here, someone thinking they where smart.
            }
            else
                orderDetails = orderDetails + string.Empty + "\t";					// Class
            orderDetails = orderDetails + ((-1) * offset).ToString("0.00") + "\t";          // AMOUNT	

            orderDetails = orderDetails + string.Empty + "\t";						        // DOCNUM    
            orderDetails = orderDetails + string.Empty + "\t";									// MEMO
            orderDetails += "N\t";																                // CLEAR
            // Quantity is fixed at -1.00, so the price is the whole offset.
            orderDetails = orderDetails + "-1.00" + "\t";									// QTY?       
            orderDetails = orderDetails + offset.ToString("0.00") + "\t";				// PRICE
            orderDetails = orderDetails + orderLine.Product.Name + "\t";				   						// INVITEM	// THIS MUST BE NAME AND NOTES
            orderDetails = orderDetails + string.Empty + "\t";									// PAYMETH 
            orderDetails = orderDetails + (orderLine.VATPercent > decimal.Zero ? "Y" : "N") + "\t";	// TAXABLE
            orderDetails += "N\t";																// VALADJ      
            orderDetails += "NOTHING\t";														// REIMBEXP
            orderDetails = orderDetails + string.Empty + "\t";						        // SERVICEDATE
            orderDetails = orderDetails + string.Empty + "\t";					            // OTHER2
            orderDetails = orderDetails + string.Empty + "\t";						        // OTHER3
            orderDetails = orderDetails + string.Empty + "\t";									// PAYITEM
            orderDetails = orderDetails + string.Empty + "\t";									// YEARTODATE
            orderDetails = orderDetails + string.Empty + "\t";									// WAGEBASE
            // This space in case someone needs to add something after 44 heading
            orderDetails = orderDetails + string.Empty;
            m_ExportWriter.WriteLine(orderDetails);
        }

        /// <summary>
        /// Builds an unsaved OrderLine that only carries the offset product's name and income
        /// account. It assumes that a new OrderLine already has a Product to assign to.
        /// </summary>
        private OrderLine GetOffsetInformation()
        {
            OrderLine tmpOffsetLine = new OrderLine();
            tmpOffsetLine.S2_Datetime = DateTime.Now;
            // One named company uses a gate-fee item with the Income account. Everyone else uses
            // an offset-charge item whose account has the same name.
            if (BOLibrary.CurrentCompany.Name == "Harrow Valley Disposal Site")
            {
                tmpOffsetLine.Product.Name = "Gate Fee"; // The idea is to have a DB value that is read in (in two if not three places) and replace "Gate Fee".                                
                tmpOffsetLine.Product.QBIncomeAccount = "Income";
            }
            else
            {
                tmpOffsetLine.Product.Name = "Offset Charge"; // The idea is to have a DB value that is read in (in two if not three places) and replace "Offset Charge".
                tmpOffsetLine.Product.QBIncomeAccount = "Offset Charge";
            }

            return tmpOffsetLine;
        }

        //Export of other thingies	needs a place to be stored in the parameters				
        private string GetOther1(OrderLine ol)
        {
            // Returns the vehicle registration for one department and a unit symbol for
            // departments whose name contains the given text, with "lbs" when the unit ID is 8. It
            // returns the ticket number for another department and the product remarks otherwise.
            if (BOLibrary.CurrentDepartment.Name.ToString() == "Stoneway Contracting Group")
                return ol.Order.Vehicle.RegNo;
            else if (BOLibrary.CurrentDepartment.Name.Contains("Sample Scrap"))
                return (ol.Product.Unit.ID == 8) ? "lbs" : ol.Product.Unit.Symbol;
            else if (BOLibrary.CurrentDepartment.Name.ToString() == "Sample Gravel Supply Ltd")
                return ol.Order.DepRunningNo.ToString();
            else
                return ol.Product.Remarks;
        }

        private string GetOther2(OrderLine ol)
        {
            // Returns the vehicle name for one department, the vehicle registration for another,
            // and a tab otherwise.
            if (BOLibrary.CurrentDepartment.Name.ToString() == "Stoneway Contracting Group")
                return ol.Order.Vehicle.Name;
            else if (BOLibrary.CurrentDepartment.Name.ToString() == "Sample Gravel Supply Ltd")
                return ol.Order.Vehicle.RegNo.ToString();
            else
                return string.Empty + "\t";
        }

        /// <summary>
        /// M3stk takes priority over Net when it is above zero, and the result is negated. Only a
        /// pounds database in a Metal business divides by 2000, and never for OtherRemHaul.
        /// Example: Net 5000 gives "-2.50" for Metal and "-5000.00" otherwise.
        /// </summary>
        private string GetQuantity(OrderLine ol)	//This NEEDS to be figured out and make QB report correct
        {
            if (ol.M3stk > 0)
            {
                if (ol.Product.Category != ProductCategory.OtherRemHaul)
                {
                    if (m_dbUnit == "Pounds")
                        if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Metal)
                            return ((-1) * (ol.M3stk / 2000)).ToString("0.00");
                        else
                            return ((-1) * ol.M3stk).ToString("0.00");
                    else
                        return ((-1) * ol.M3stk).ToString("0.00");
                }
                else
                    return ((-1) * ol.M3stk).ToString("0.00");
            }
            else
            {
                if (m_dbUnit == "Pounds")
                    if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Metal)
                        return ((-1) * (ol.Net / 2000)).ToString("0.00");
                    else
                        return ((-1) * ol.Net).ToString("0.00");
                else
                    return ((-1) * ol.Net).ToString("0.00");
            }
        }

        /// <summary>
        /// Divides by 2000 whatever the database unit, except for OtherRemHaul products measured by
        /// M3stk. Example: Net 3000 gives "-1.50".
        /// </summary>
        private string GetQuantityJalrarelCounty(OrderLine ol)
        {
            if (ol.M3stk > 0)
            {
                if (ol.Product.Category != ProductCategory.OtherRemHaul)
                    return ((-1) * (ol.M3stk / 2000)).ToString("0.00");
                else
                    return ((-1) * ol.M3stk).ToString("0.00");
            }
            else
            {
                return ((-1) * (ol.Net / 2000)).ToString("0.00");
            }
        }

        /// <summary>
        /// Gives the unit price as text. It uses the same M3stk-before-Net choice and the same
        /// divisors as the matching quantity helper, so quantity times price comes close to the
        /// base amount.
        /// </summary>
        private string GetLineUnitPrice(OrderLine ol)
        {
            // This product name gets a fixed percentage string instead of a computed price.
            if (ol.Product.Name == "EXAMPLE SUPPLIER ENERGY FEE")
            {
                return "7.68%";
            }
            else if (BOLibrary.CurrentDepartment.Name.ToString() == "Sample Gravel Supply Ltd")
            {
                // Example: BaseAmount 50 with M3stk 22.046 gives 50 / (22.046 / 2.2046) = 50 / 10
                // = "5.00".
                if (ol.M3stk > 0)
                {
                    if (ol.Product.Category != ProductCategory.OtherRemHaul)
                        return Math.Round((ol.BaseAmount / (ol.M3stk / 2.2046M)), 2, MidpointRounding.AwayFromZero).ToString("0.00");
                    else
                        return Math.Round((ol.BaseAmount / ol.M3stk), 2, MidpointRounding.AwayFromZero).ToString("0.00");

                }
                else if (ol.Net == decimal.Zero)
                    return GetZeroNetUnitPrice(ol);
                else
                    return Math.Round((ol.BaseAmount / (ol.Net / 2.2046M)), 2, MidpointRounding.AwayFromZero).ToString("0.00");
            }
            else if (BOLibrary.CurrentDepartment.ToString() == "Solid Waste Disposal" | BOLibrary.CurrentDepartment.ToString() == "Collection & Recycling")
            {
                // Example: BaseAmount 90 with Net 6000 gives 90 / 3 = "30.00". The M3stk path is
                // only formatted, not rounded with Math.Round first.
                if (ol.M3stk > 0)
                {
                    if (ol.Product.Category != ProductCategory.OtherRemHaul)
                        return ((ol.BaseAmount / (ol.M3stk / 2000))).ToString("0.00");
                    else
                        return ((ol.BaseAmount / ol.M3stk)).ToString("0.00");
                }
                else if (ol.Net == decimal.Zero)
                    return GetZeroNetUnitPrice(ol);
                else
                    return Math.Round((ol.BaseAmount / (ol.Net / 2000)), 2, MidpointRounding.AwayFromZero).ToString("0.00");
            }
            else
            {
                // Weight-based prices here are formatted to three decimals. Example: BaseAmount
                // 100 with Net 4000 in a pounds Metal database gives 100 / 2 = "50.000".
                if (ol.M3stk > 0)
                {
                    if (ol.Product.Category != ProductCategory.OtherRemHaul)
                    {
                        if (m_dbUnit == "Pounds")
                            if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Metal)
                                return ((ol.BaseAmount) / (ol.M3stk / 2000)).ToString("0.000");
                            else
                                return (ol.BaseAmount / (ol.M3stk)).ToString("0.000");
                        else
                            return ((ol.BaseAmount) / (ol.M3stk)).ToString("0.000");
                    }
                    else
                        return ((ol.BaseAmount) / (ol.M3stk)).ToString("0.00");
                }
                else
                {
                    // The check for zero comes before any division by Net.
                    if (ol.Net != decimal.Zero)
                    {
                        if (m_dbUnit == "Pounds")
                            if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Metal)
                                return ((ol.BaseAmount) / (ol.Net / 2000)).ToString("0.000");
                            else
                                return ((ol.BaseAmount) / (ol.Net)).ToString("0.000");
                        else
                            return ((ol.BaseAmount) / (ol.Net)).ToString("0.000");
                    }
                    else
                    {
                        // When zero net weight is allowed, the price is 0.00 with no warning.
                        if (m_AllowZeroNetWeight)
                            return "0.00";
                        else
                        {
                            // When it is not allowed, the export is marked bad but the row is
                            // still written with a 0.00 price.
                            m_GoodExport = false;
                            MessageBox.Show("WARNING: \n" + "Ticket# " + ol.Order.DepRunningNo.ToString() + " has a 0 net weight.  " +
                            "\nYou must enable/check the Allow Zero Net Weight setting to export this ticket. " +
                            "\nGo to Settings -> Parameters -> Accounting tab -> Export Options -> Allow Zero Net Weight checkbox.");
                            return "0.00";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads every live AppDBUnit setting row. When there are several, the last recognised
        /// value wins. An unknown value shows a message each time, and no rows gives an empty
        /// string.
        /// </summary>
        private string GetDBUnit()
        {
            string retVal = string.Empty;

            GenericCollection colSetting = new GenericCollection("AppSettings");
            colSetting.Criteria = "RecordDeleted = 0 AND Name = 'AppDBUnit'";
            colSetting.ReadCollection();

            foreach (AppSetting dbUnit in colSetting)
            {
                if (dbUnit.Value == "12")   // value = "12"    // tons
                    retVal = "Tons";
                else if (dbUnit.Value == "8")   // value = "8"     // pounds
                    retVal = "Pounds";
                else
                    System.Windows.Forms.MessageBox.Show("DB Unit is unknown.");
            }

            return retVal;
        }

        /// <summary>
        /// Price for a line with zero net weight: 0.00 when allowed; otherwise it warns and marks
        /// the export bad.
        /// </summary>
        private string GetZeroNetUnitPrice(OrderLine ol)
        {
            if (!m_AllowZeroNetWeight)
            {
                m_GoodExport = false;
                MessageBox.Show("WARNING: \n" + "Ticket# " + ol.Order.DepRunningNo.ToString() + " has a 0 net weight.  " +
                "\nYou must enable/check the Allow Zero Net Weight setting to export this ticket. " +
                "\nGo to Settings -> Parameters -> Accounting tab -> Export Options -> Allow Zero Net Weight checkbox.");
            }
            // The result is 0.00 whether or not zero weight is allowed. Only the warning and the
            // flag differ.
            return "0.00";
        }

        //Export of other thingies	needs a place to be stored in the parameters these have only been implemented for quick books
        private string GetPONum(Order order)
        {
            // Custom2 is used for certain named departments or a named company, Custom1 for
            // departments whose name contains the given text, and otherwise the project's second
            // address line.
            if (BOLibrary.CurrentDepartment.ToString() == "Example Stone Works, Inc." || BOLibrary.CurrentCompany.ToString() == "Example Stone Works, Inc." || BOLibrary.CurrentDepartment.Name == "Example Stone Works - North Pit")
                return order.Custom2;
            else if (BOLibrary.CurrentDepartment.Name.Contains("Sample Scrap"))
                return order.Custom1;
            else
                return order.Project.Address2;
        }
        /// <summary>
        /// The named department and company get fixed rate strings, or "0.0" when the order has no
        /// tax. The department test runs before the company test. Everyone else gets the MVAFactor
        /// setting, default "7", parsed invariantly and reprinted with the current culture.
        /// </summary>
        private string GetSalesTaxRate(decimal taxAmount)
        {
            if (BOLibrary.CurrentDepartment.ToString() == "Example Stone Works, Inc.")
                if (taxAmount == 0)
                    return "0.0";
                else
                    return "6.725";
            else if (BOLibrary.CurrentCompany.ToString() == "Example Stone Works, Inc.")
                if (taxAmount == 0)
                    return "0.0";
                else
                    return "5.85";
            else if (BOLibrary.CurrentDepartment.Name == "Example Stone Works - North Pit")
                if (taxAmount == 0)
                    return "0.0";
                else
                    return "5.225";
            else
                return (decimal.Parse(DBAccess.GetDBSettings(0, "MVAFactor", "7"), CultureInfo.InvariantCulture)).ToString();

        }

        /// <summary>
        /// Named sites always get "NET 30". Otherwise positive terms are written as a bare number,
        /// so 30 gives "30", and zero or below gives "Due on receipt". This differs from the "NET
        /// n" text that GetTermsOfPayment builds for CUST rows.
        /// </summary>
        private string GetTerms(Client client, Order order)
        {
            if (BOLibrary.CurrentDepartment.ToString() == "Example Stone Works, Inc." || BOLibrary.CurrentCompany.ToString() == "Example Stone Works, Inc." || BOLibrary.CurrentDepartment.Name == "Example Stone Works - North Pit" || BOLibrary.CurrentDepartment.Name == "Ridgeline Pit")
                return "NET 30";
            else
                return (client.TermsOfPayment > 0) ? client.TermsOfPayment.ToString() : "Due on receipt";
        }

        private string GetExtra(OrderLine orderLine)
        {
            return string.Empty;
        }

        private string GetDueDate(Order order)
        {
            // When Custom1 is the text "True" for this department, the invoice is due on its
            // finish date.
            if (BOLibrary.CurrentDepartment.Name == "Highmesa Building Supply" && order.Custom1 == "True")
                return order.Finish_DateTime.ToString("MM/dd/yyyy");
            else if (BOLibrary.CurrentDepartment.Name == "Highmesa Building Supply" || BOLibrary.CurrentDepartment.ToString() == "Example Stone Works, Inc." || BOLibrary.CurrentCompany.ToString() == "Example Stone Works, Inc." || BOLibrary.CurrentDepartment.Name == "Example Stone Works - North Pit" || BOLibrary.CurrentDepartment.Name == "Ridgeline Pit")
                return order.Finish_DateTime.AddDays(30).ToString("MM/dd/yyyy");
            else if (BOLibrary.CurrentDepartment.ToString() == "Solid Waste Disposal" || BOLibrary.CurrentDepartment.ToString() == "Collection & Recycling")
            {
                // Always the 25th of the following month. Example: a finish on the 28th of a month
                // is due on the 25th of the next month, and so is a finish on the 3rd.
                DateTime datestart = new DateTime(order.Finish_DateTime.Year, order.Finish_DateTime.Month, 25);
                return datestart.AddMonths(1).ToString("MM/dd/yyyy");
                        
            }
            else
            {
                // Otherwise the due date is the finish date plus the client's payment days, and 0
                // days gives the finish date itself.
                return order.Finish_DateTime.AddDays(order.Client.TermsOfPayment).ToString("MM/dd/yyyy");
            }
                
        }

        private string GetTaxVendorName()
        {
            // Returns the configured vendor name, or an empty string when none is set.
            if (m_SalesTaxVendor != string.Empty)
                return m_SalesTaxVendor;
            else
                return string.Empty;
        }

        /// <summary>
        /// Inserts the export record and stamps its new identity on every order, inside the
        /// caller's transaction. The dates are written as ISO text, whatever the culture.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // Register the export
            string exportID = Engine.ExtecuteSQLReturnResult(@"INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) 
	            VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) +
                 "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','QuickBooks') SELECT SCOPE_IDENTITY()");

            // Update all order in the period declared with the orderId in the export
            foreach (Order order in colOrders)
                order.ExportedID = Convert.ToInt32(exportID);
            // The ExportedID values set above exist only on the in-memory orders until this write
            // saves them. They are what the exportedID > 0 criteria and UndoExportTransactions
            // later act on.
            colOrders.WriteCollection();
        }
    }
}
