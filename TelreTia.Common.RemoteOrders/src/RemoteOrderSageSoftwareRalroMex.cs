/*
 * Exports a department's orders to two CSV files in WorkingPath, a payments file and a purchases
 * file, under one database transaction. ExportTransactionsWithIDs selects the orders and loads the
 * account codes through GetSageInfo. It then calls ExportPayments and ExportPurchases, which open
 * their own writers and set the shared m_NbrOfDistributions before each line is written. On a
 * first export, RegisterExportTransactions records the run and stamps the orders with its ID, and
 * UndoExportTransactions later clears that stamp. The import-side overrides do nothing, and the
 * run's dates, user and department live in fields that only ExportTransactionsWithIDs fills.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System;
using System.Globalization;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Every export call overwrites the fields below, so one instance serves one export at a time.
    /// </summary>
    public class RemoteOrderSageSoftwareRalroMex : RemoteOrder
    {
        /// <summary>
        /// Used only by Escape: a field containing a comma, quote or newline is wrapped in quotes,
        /// after each inner quote has been doubled.
        /// </summary>
        private string QUOTE = "\"";
        private string ESCAPED_QUOTE = "\"\"";
        private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };
        /// <summary>
        /// These stay null until ExportPayments and ExportPurchases open them, which is why the
        /// catch block closes them with the null-conditional operator.
        /// </summary>
        private System.IO.TextWriter m_ExportWriterTransactions = null;
        private System.IO.TextWriter m_ExportWriterPayments = null;

        /// <summary>
        /// For a payment line this is how many lines share the order's check; for a purchase line
        /// it is how many exportable lines the order has. It is set per order before that order's
        /// lines are written.
        /// </summary>
        private int m_NbrOfDistributions = 1;
        /// <summary>
        /// GetSageInfo fills these account codes: cash for cash payment lines, m_checkingAccount
        /// for check payment lines, and A/P for commercial suppliers in both files.
        /// </summary>
        private string m_CashAccount = string.Empty;
        private string m_checkingAccount = string.Empty;
        private string m_CheckingAccount = string.Empty;
        private string m_APAccount = string.Empty;
        /// <summary>
        /// Copied from the export arguments so that RegisterExportTransactions can store them in
        /// the ExportedData row.
        /// </summary>
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;
        private int m_UserId = 0;
        /// <summary>
        /// Holds the name of the file opened most recently, which is the value stored in
        /// ExportedData.FileName.
        /// </summary>
        private string m_FileName = "";
        private string m_ContactMiddleName = string.Empty;
        
        private int m_departmentID = 0;
        private string lastCheckNumber = string.Empty;

        /// <summary>
        /// Passes the department and import flag to the base class and sets up nothing else.
        /// </summary>
        public RemoteOrderSageSoftwareRalroMex(Department department, bool importLocally) : base(department, importLocally) { }

        /// <summary>
        /// The import path is not used by this exporter: these overrides are empty and ProcessInput
        /// always returns null.
        /// </summary>
        public override void ReadRemoteOrders() { }
        protected override void BuildFields() { }
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber) { return null; }
        protected override void ProcessOutput() { }
        public override void Dispose() { }
        /// <summary>
        /// Returns the number of payment orders counted plus the number of purchase lines written.
        /// For example, two non-credit orders in range with three and one exportable lines return 2
        /// + 4 = 6.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                // ToIdList parses every ID as an int, so a non-numeric entry throws before the
                // query runs. An exportedID of zero or less selects by the ID list instead.
                var colOrders = new GenericCollection("Orders");
                // Unlike the invoice export, a re-export here also selects deleted orders; deleted
                // orders are written with negated payment amounts.
                colOrders.Criteria = exportedID > 0 ? "ExportedID = " + exportedID.ToString() : "Id in (" + ToIdList(OrderIDs) + ")";
                // Ordering by check number keeps orders of the same check next to each other in
                // the payments file.
                colOrders.OrderBy = "CheckNumber DESC";
                colOrders.ReadCollection();

                // When nothing matches, no setting is read, no file is created, no transaction is
                // started and no ExportedData row is written.
                if (colOrders.Count == 0)
                    return 0;

                // The department ID stored here becomes ToID in the ExportedData row.
                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;

                int nExportedOrdersCount = 0;
                // Reads the account settings before any file or transaction is opened.
                GetSageInfo(department);

                // Payments are written before purchases, so m_FileName ends up naming the
                // purchases file when the run is registered.
                Engine.BeginTransaction();
                // The payments pass must run first because the purchases pass reassigns m_FileName
                // and m_NbrOfDistributions.
                nExportedOrdersCount += ExportPayments(colOrders, dateFrom, dateTo);
                nExportedOrdersCount += ExportPurchases(colOrders);
                // Only exportedID 0 creates an ExportedData row and stamps the orders. Any other
                // value rewrites the files and leaves the stored IDs unchanged.
                if (exportedID == 0)
                    RegisterExportTransactions(colOrders);
                // Both writers are flushed and closed here; after an exception the catch closes
                // them.
                m_ExportWriterTransactions.Flush();
                m_ExportWriterPayments.Flush();
                m_ExportWriterTransactions.Close();
                m_ExportWriterPayments.Close();

                // The commit comes after both files are closed, so an error while writing rolls
                // back the registration as well.
                Engine.CommitTransaction();

                return nExportedOrdersCount;
            }
            catch (Exception exc)
            {
                // The rollback undoes the ExportedData row and the order stamps, but CSV files
                // already created stay in WorkingPath.
                Engine.RollbackTransaction();
                m_ExportWriterPayments?.Close();
                m_ExportWriterTransactions?.Close();
                throw exc;
            }
        }
        /// <summary>
        /// Marks the run as undone and frees its orders so a later export selects them again. Only
        /// ExportedID is cleared; TempExportedID values set by the run stay as they are.
        /// </summary>
        public override void UndoExportTransactions(int exportedID)
        {
            try
            {
                Engine.BeginTransaction();
                // getdate() takes the time from the database server's clock, not the client's.
                Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());
                Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL WHERE ExportedID = " + exportedID.ToString());
                Engine.CommitTransaction();
            }
            catch (Exception exc)
            {
                Engine.RollbackTransaction();
                throw exc;
            }
        }
        /// <summary>
        /// Makes two passes over the selected orders. The first collects check numbers and the
        /// second writes the lines, so every line of a shared check reports the same distribution
        /// count.
        /// </summary>
        private int ExportPayments(GenericCollection colOrders, DateTime from, DateTime to)
        {
           
            int count = 0;

            // Holds one entry per qualifying order with duplicates kept, so counting equal entries
            // gives the distributions for each check.
            ArrayList checkNumberList = new ArrayList();
            // The file name has one-second resolution, so two runs within the same second
            // overwrite each other's file.
            m_FileName = @"PAYMENTS_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".csv";
            // With append set to false, an existing file of the same name is replaced. The text is
            // encoded as Windows-1252.
            m_ExportWriterPayments = new StreamWriter(WorkingPath + "\\" + m_FileName, false/*append*/, Encoding.GetEncoding(1252));

            // The header lists the 11 columns in the same order that WriteTransactionPayments
            // appends its fields.
            string csvText = "VendorID, Check Number, Date, Account, Invoice Paid, GL Account, Amount, Transaction Period, NumberOfDistributions, Payment Method, Total Paid on Invoices";
            m_ExportWriterPayments.WriteLine(csvText);

            foreach (Order order in colOrders)
            {
                // Only orders finished within the date range are used; the range includes both
                // ends.
                if ((order.Finish_DateTime >= from) && (order.Finish_DateTime <= to))
                {
                    // Only finished, non-credit orders paid by check are counted toward a check's
                    // distributions.
                    if (order.CheckNumber != 0 && order.CreditFromID == 0 && order.Status == OrderStatuses.Finished)
                    {
                        //getting duplicate numbers for a certain check
                        checkNumberList.Add(order.CheckNumber.ToString());
                    }
                }
            }

            string[] checkNumberArray = checkNumberList.ToArray(typeof(string)) as string[];
            string checkNumberText = string.Empty;
            foreach (string item in checkNumberArray)
                checkNumberText += item + ",";


            foreach (Order order in colOrders)
            {
                if ((order.Finish_DateTime >= from) && (order.Finish_DateTime <= to))
                {
                    // Credit orders are left out of payments; they appear only in the purchases
                    // file as negative lines.
                    if (order.CreditFromID == 0)
                    {
                        if (order.CheckNumber != 0)
                        {
                            string checkNumber = order.CheckNumber.ToString();
                            // Number of distributions is how many orders in range share this
                            // check, e.g. three orders paid by check 512 each report 3.
                            m_NbrOfDistributions = Array.FindAll(checkNumberArray, item => item == checkNumber).Length;
                        }
                        else
                            m_NbrOfDistributions = 1;

                        WriteTransactionPayments(order);
                        // The count also rises for orders that produce no line, such as unfinished
                        // orders or orders with no cash or check amount.
                        ++count;
                    }
                }
            }

            return count;
        }
        /// <summary>
        /// Writes nothing unless the order is finished. A finished order gets one cash line and/or
        /// one check line, with the fields in header order.
        /// </summary>
        private void WriteTransactionPayments(Order order)
        {
            string csvRecord = string.Empty;
            
            if (order.Status == OrderStatuses.Finished)
            {
                // The cash line leaves the Check Number column empty and books against the cash
                // account.
                if (order.AmountPaidCash > 0)
                {
                    string commercialAccount = string.Empty;

                    // Suppliers without an IBAN are booked to the fallback vendor ZZZ001.
                    if (order.Supplier.IBAN.Trim() == string.Empty)
                        commercialAccount = "ZZZ001";
                    else
                        commercialAccount = order.Supplier.IBAN;


                    if (order.Supplier.IBAN.Trim() == string.Empty)
                    {
                        if ((order.AmountPaidCheck == 0) && (order.Finish_DateTime != DateTime.MinValue))
                        {
                            if (order.RecordCreated.Date == order.Finish_DateTime.Date)
                                commercialAccount = "ZZZ001";
                        }
                    }
                    csvRecord = commercialAccount + ",";  //VendorID
                    csvRecord = csvRecord + string.Empty + ",";  //Check Number
                    // In a custom format the '/' is replaced by the current culture's date
                    // separator.
                    csvRecord = csvRecord + order.Finish_DateTime.ToString("MM/dd/yyyy") + ",";   //date

                    csvRecord = csvRecord + m_CashAccount + ",";
                    // The Invoice Paid column holds DepRunningNo, the same number the purchases
                    // file writes as Invoice/CM#, which links each payment to its invoice.
                    csvRecord = csvRecord + order.DepRunningNo.ToString() + ",";
                    // Non-commercial suppliers always use GL account 3000-0-000 instead of the
                    // configured A/P account.
                    if (!order.Supplier.CommercialAccount)
                        csvRecord += "3000-0-000,";
                    else
                        csvRecord = csvRecord + m_APAccount + ",";
                    // Deleted orders are written as reversing entries with the amount negated.
                    if (order.IsDeleted)
                        csvRecord = csvRecord + (-1 * order.AmountPaidCash).ToString() + ",";
                    else
                        csvRecord = csvRecord + order.AmountPaidCash.ToString() + ",";
                    // The Transaction Period is the month number of the finish date; a finish date
                    // of 03/15/2024 gives 3.
                    csvRecord = csvRecord + order.Finish_DateTime.Month.ToString() + ",";   //transaction period month
                    csvRecord = csvRecord + m_NbrOfDistributions.ToString() + ",";   //Number of Distributions

                    // For cash, Total Paid equals this order's own cash amount.
                    csvRecord += "CASH,";
                    if (order.IsDeleted)
                        csvRecord = csvRecord + (-1 * order.AmountPaidCash).ToString() + ",";   //total invoice paid
                    else
                        csvRecord = csvRecord + order.AmountPaidCash.ToString() + ",";   //total invoice paid
                    m_ExportWriterPayments.WriteLine(csvRecord);
                }
                // An order paid partly in cash and partly by check produces two payment lines, one
                // per method.
                if (order.AmountPaidCheck > 0)
                {
                    string commercialAccount = string.Empty;

                    if (order.Supplier.IBAN.Trim() == string.Empty)
                        commercialAccount = "ZZZ001";
                    else
                        commercialAccount = order.Supplier.IBAN;
                    csvRecord = commercialAccount + ",";  //VendorID
                    csvRecord = csvRecord + order.CheckNumber.ToString() + ",";  //Check Number
                    csvRecord = csvRecord + order.Finish_DateTime.ToString("MM/dd/yyyy") + ",";   //date
                    // Check lines book against the checking account code, not the cash account.
                    csvRecord = csvRecord + m_checkingAccount + ",";
                    csvRecord = csvRecord + order.DepRunningNo.ToString() + ",";
                    if (!order.Supplier.CommercialAccount)
                        csvRecord += "3000-0-000,";
                    else
                        csvRecord = csvRecord + m_APAccount + ",";
                    if (order.IsDeleted)
                        csvRecord = csvRecord + (order.AmountPaidCheck * -1).ToString() + ",";
                    else
                        csvRecord = csvRecord + order.AmountPaidCheck.ToString() + ",";
                    csvRecord = csvRecord + order.Finish_DateTime.Month.ToString() + ",";   //transaction period month
                    csvRecord = csvRecord + m_NbrOfDistributions.ToString() + ",";   //Number of Distributions

                    csvRecord += "CHECK,";
                    // Total Paid is the sum of AmountPaidCheck over every Orders row with this
                    // check number in the database, not only the rows in this run. For example,
                    // check 512 paying 100 and 250 writes 350 on both of its lines.
                    if (order.IsDeleted)
                        csvRecord += (-1 * DBAccess.GetSum("Orders", "AmountPaidCheck", "CheckNumber = " + order.CheckNumber.ToString())).ToString();   //total invoice paid
                    else
                        csvRecord += DBAccess.GetSum("Orders", "AmountPaidCheck", "CheckNumber = " + order.CheckNumber.ToString()).ToString();   //total invoice paid
                    m_ExportWriterPayments.WriteLine(csvRecord);
                }
            }
        }

        /// <summary>
        /// Writes one line per exportable product line of each order and returns the number of
        /// lines. Date range and status are not checked here, so only the selection and
        /// TempExportedID decide which orders appear.
        /// </summary>
        private int ExportPurchases(GenericCollection colOrders)
        {
            int nExportedOrdersCount = 0;
            // This name replaces the payments file name in m_FileName, and it is the name that
            // gets registered.
            m_FileName = @"PURCHASES_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".csv";
            m_ExportWriterTransactions = new StreamWriter(WorkingPath + "\\" + m_FileName, false/*append*/, Encoding.GetEncoding(1252));
            // The 15 header columns match the order of the fields built in
            // WriteTransactionPurchases.
            string csvText = "VendorID, Invoice/CM#, Date, A/P Account, Quantity, Item ID, Description, G/L Account, UnitPrice, Weight, Amount, Transaction Period, NumberOfDistributions, Due Date, Job ID";
            m_ExportWriterTransactions.WriteLine(csvText);

            foreach (Order order in colOrders)
            {
                // Orders already registered as on-hold in an earlier run are skipped, so they are
                // not purchased twice.
                if (order.TempExportedID == 0)
                {
                    // Counts the exportable lines first because every written line must carry the
                    // order's total distribution count.
                    m_NbrOfDistributions = 0;
                    // For example, an order with lines A and B exportable and C not gives 2, and
                    // both written lines report 2.
                    foreach (OrderLine orderLine in order.Lines)
                        if (orderLine.Product.Exportable)
                            m_NbrOfDistributions++;
                    foreach (OrderLine orderLine in order.Lines)
                    {
                        if (orderLine.Product.Exportable)
                        {
                            WriteTransactionPurchases(order, orderLine);
                            ++nExportedOrdersCount;
                        }
                    }
                }
            }
            return nExportedOrdersCount;
        }
        /// <summary>
        /// Builds one purchase line for one order line, with the fields in header order. Only Item
        /// ID and Description are escaped.
        /// </summary>
        private void WriteTransactionPurchases(Order order, OrderLine orderLine)
        {
            string csvRecord = string.Empty;
            string commercialAccount = string.Empty;

            if (order.Supplier.IBAN.Trim() == string.Empty)
                commercialAccount = "ZZZ001";
            else
                commercialAccount = order.Supplier.IBAN;
            
            if (order.Supplier.IBAN.Trim() == string.Empty)
            {
                if (order.Finish_DateTime != DateTime.MinValue)
                {
                    if ((order.RecordCreated.Date == order.Finish_DateTime.Date) && (order.AmountPaidCheck ==0) && (order.AmountPaidCash > 0))
                        commercialAccount = "ZZZ001";
                }
            }

            csvRecord = commercialAccount + ",";  //VendorID
            // DepRunningNo serves as the invoice number, and payment lines reference it in Invoice
            // Paid.
            csvRecord = csvRecord + order.DepRunningNo.ToString() + ",";  //invoice/cm#

            // The date comes from, in order of preference, the on-hold date, the finish date, the
            // second weighing, then the first weighing; the period and due date follow the same
            // order.
            if (order.OnHoldDate != DateTime.MinValue)
                csvRecord = csvRecord + order.OnHoldDate.ToString("MM/dd/yyyy") + ",";
            else
            {
                if (order.Finish_DateTime != DateTime.MinValue)
                    csvRecord = csvRecord + order.Finish_DateTime.ToString("MM/dd/yyyy") + ",";   //date
                else
                {
                    if (order.S2_Datetime == DateTime.MinValue)
                        csvRecord = csvRecord + order.S1_Datetime.ToString("MM/dd/yyyy") + ",";     //date
                    else
                        csvRecord = csvRecord + order.S2_Datetime.ToString("MM/dd/yyyy") + ",";     //date
                }
            }
            // Purchases follow the same G/L rule as payments: non-commercial suppliers get the
            // fixed account, commercial suppliers get the A/P code.
            if (!order.Supplier.CommercialAccount)
                csvRecord += "3000-0-000,";
            else
                csvRecord = csvRecord + m_APAccount + ",";
            // Credit orders negate quantity, weight and amount so they offset the original
            // purchase.
            if (order.CreditFromID == 0)
            {
                // Quantity uses the M3stk count when it is nonzero, otherwise the net weight.
                if (orderLine.M3stk != 0)
                    csvRecord = csvRecord + orderLine.M3stk.ToString() + ",";   //quantity
                else
                    csvRecord = csvRecord + orderLine.Net.ToString() + ",";   //quantity
            }
            else
            {
                if (orderLine.M3stk != 0)
                    csvRecord = csvRecord + (-1 * orderLine.M3stk).ToString() + ",";   //quantity
                else
                    csvRecord = csvRecord + (-1 * orderLine.Net).ToString() + ",";   //quantity
            }
            // Product codes and names can contain commas or quotes, so they are escaped. The G/L
            // account and Job ID are written as they are.
            csvRecord = csvRecord + Escape(orderLine.Product.AccountNo) + ",";   //ItemID
            csvRecord = csvRecord + Escape(orderLine.ProductName) + ",";   //Description
            csvRecord = csvRecord + orderLine.Product.QBAssetAccount + ",";   //G/L Account

            // When a discount is set, the discounted unit price replaces the list price.
            if (orderLine.DiscountValue != 0)
                csvRecord = csvRecord + orderLine.ProductDiscountedPrice().ToString() + ",";   //Unit Price
            else
                csvRecord = csvRecord + orderLine.ProdUnitPrice.ToString() + ",";   //Unit Price

            if (order.CreditFromID == 0)
                csvRecord = csvRecord + orderLine.Net.ToString() + ",";   //weight
            else
                csvRecord = csvRecord + ((-1) * orderLine.Net).ToString() + ",";   //weight
            // TotalNetPrice supplies the amount, negated for credit orders to match the negated
            // quantity and weight.
            if (order.CreditFromID == 0)
                csvRecord = csvRecord + orderLine.TotalNetPrice().ToString() + ",";   //Amount
            else
                csvRecord = csvRecord + ((-1) * orderLine.TotalNetPrice()).ToString() + ",";   //Amount

            if (order.OnHoldDate != DateTime.MinValue) 
                csvRecord = csvRecord + order.OnHoldDate.Month.ToString() + ",";   //transaction period month
            else
            {
                if (order.Finish_DateTime != DateTime.MinValue)
                    csvRecord = csvRecord + order.Finish_DateTime.Month.ToString() + ",";   //transaction period month
                else
                {
                    if (order.S2_Datetime == DateTime.MinValue)
                        csvRecord = csvRecord + order.S1_Datetime.Month.ToString() + ",";   //transaction period month
                    else
                        csvRecord = csvRecord + order.S2_Datetime.Month.ToString() + ",";   //transaction period month
                }
            }
            // This is the count computed in ExportPurchases for the whole order, so it is the same
            // on every line of that order.
            csvRecord = csvRecord + m_NbrOfDistributions.ToString() + ",";   //Number of Distributions

            // The due date is 30 days after the chosen date; for example, 01/15/2024 gives
            // 02/14/2024.
            if (order.OnHoldDate != DateTime.MinValue)
                csvRecord = csvRecord + order.OnHoldDate.AddDays(30).ToString("MM/dd/yyyy") + ",";   //Due Date
            else
            {
                if (order.Finish_DateTime != DateTime.MinValue)
                    csvRecord = csvRecord + order.Finish_DateTime.AddDays(30).ToString("MM/dd/yyyy") + ",";   //Due Date
                else
                {
                    if (order.S2_Datetime == DateTime.MinValue)
                        csvRecord = csvRecord + order.S1_Datetime.AddDays(30).ToString("MM/dd/yyyy") + ",";   //Due Date
                    else
                        csvRecord = csvRecord + order.S2_Datetime.AddDays(30).ToString("MM/dd/yyyy") + ",";   //Due Date
                }
            }
            // Without a project the Job ID column is empty and the line ends with the trailing
            // comma.
            if (order.Project != null)
                csvRecord += order.Project.Code;                   //Job ID
            

            m_ExportWriterTransactions.WriteLine(csvRecord);
        }

        /// <summary>
        /// Doubles inner quotes first, then wraps the whole value in quotes. For example, 5" pipe
        /// becomes "5"" pipe", and a value without special characters is returned unchanged.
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
        /// Normalises a comma-separated ID list. For example, " 4, 007,,9 " becomes "4,7,9". Empty
        /// entries are dropped, an empty input returns an empty string, and a non-integer or
        /// out-of-range entry throws.
        /// </summary>
        private static string ToIdList(string ids)
        {
            string[] parts = ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parts.Length; i++)
                parts[i] = int.Parse(parts[i].Trim()).ToString();
            return string.Join(",", parts);
        }

        /// <summary>
        /// Looks up each code by setting name for this department, with an empty string as the
        /// default value.
        /// </summary>
        private void GetSageInfo(Department dept)
        {
            AppSetting cashAccount = DBAccess.GetAppSetting("CashAccount", string.Empty, null, dept, null);
            AppSetting checkingAccount = DBAccess.GetAppSetting("CheckingAccount", string.Empty, null, dept, null);
            AppSetting apAccount = DBAccess.GetAppSetting("APAccount", string.Empty, null, dept, null);
            
            // Throws if a setting lookup returns null or a null value, before any file is opened.
            m_CashAccount = cashAccount.Value.ToString();
            m_APAccount = apAccount.Value.ToString();
            m_checkingAccount = checkingAccount.Value.ToString();
        }

        /// <summary>
        /// Inserts one ExportedData row for the run and stamps the selected orders with its ID, all
        /// inside the caller's transaction.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // The dates use an invariant ISO-style format so the server parses them the same way
            // whatever the client culture. SCOPE_IDENTITY in the same batch returns the ID of the
            // row just inserted.
            string sSQLQuery = "INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" +
                m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName
                + "','SageSoftware') " + "SELECT SCOPE_IDENTITY()";
            string strID = Engine.ExtecuteSQLReturnResult(sSQLQuery);
            foreach (Order order in colOrders)
            {
                // Finished orders in range are marked exported; orders on hold in range get only
                // the temporary ID, so they are still picked up once finished.
                if (order.Status == OrderStatuses.Finished && order.Finish_DateTime >= m_FromDate && order.Finish_DateTime <= m_ToDate)
                    order.ExportedID = Convert.ToInt32(strID);
                else if (order.OnHoldDate >= m_FromDate && order.OnHoldDate <= m_ToDate)
                    order.TempExportedID = Convert.ToInt32(strID);
            }
            // Writes the changed ExportedID and TempExportedID values back to the database under
            // the open transaction.
            colOrders.WriteCollection();

        }
    }
}
