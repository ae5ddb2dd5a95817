/*
 * Exports the selected orders to Sage as comma-separated .Dat files, one file per client group,
 * and records each export run so it can be undone later. ExportTransactionsWithIDs loads the
 * orders, either by an earlier export ID or by a sanitized list of order IDs, and keeps the date
 * range, user and department for later use. ExportTransactions then opens a database transaction
 * and walks group by group and client by client, handing each order line to WriteTransactionSales.
 * For a new export, RegisterExportTransactions inserts an ExportedData row and stamps every loaded
 * order with its ID before the caller commits. Any failure rolls back and closes the open writer,
 * and UndoExportTransactions later releases the orders stamped with an export ID.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;


namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderSageJallaRixCustomerInvoice : RemoteOrder
    {
        /// <summary>
        /// The quoting values follow the usual CSV rule used by Escape: a field that contains a
        /// comma, a double quote or a line feed is wrapped in quotes, and any quotes inside it are
        /// doubled.
        /// </summary>
        private string QUOTE = "\"";
        private string ESCAPED_QUOTE = "\"\"";
        private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };
        /// <summary>
        /// Holds the writer for the group file being written at the moment. It is replaced for each
        /// group, so the catch block in ExportTransactionsWithIDs can close only the most recent
        /// one.
        /// </summary>
        private System.IO.TextWriter m_ExportWriterTransactions = null;

        /// <summary>
        /// Holds the clients of the current group only, keyed by ID so that each client is handled
        /// once. It is cleared after each group file.
        /// </summary>
        private Dictionary<int, Client> m_Clients = new Dictionary<int, Client>();
        private Dictionary<int, Product> m_Products = new Dictionary<int, Product>();
        private Dictionary<int, Project> m_Projects = new Dictionary<int, Project>();
        /// <summary>
        /// Holds the distinct client groups of the loaded orders, keyed by ID. Each entry produces
        /// one output file.
        /// </summary>
        private Dictionary<int, ClientGroup> m_AccountGroups = new Dictionary<int, ClientGroup>();
        private int m_NbrOfDistributions = 1;
        private string m_DateDue;
        private string m_ShipToName;
        private string m_ShipToAddressLineOne;
        private string m_ShipToCity;
        private string m_ShipToState;
        private string m_ShipToZip;
        private string m_CustomerPO;

        private string m_SalesTaxAgencyID = string.Empty;
        private string m_TaxDescription = string.Empty;
        private string m_TaxGLAccount = string.Empty;

        private string m_GLAccount = string.Empty;
        private string m_GLCostOfSalesAcct = string.Empty;
        private string m_GLInventoryAccount = string.Empty;

        private string m_ContactMiddleName = string.Empty;

        private int m_startingInvoiceNbr = 0;
        private int m_lastInvoiceNbr = 0;
        private int m_Counter = 0;
        private string m_dbUnit = string.Empty;
        /// <summary>
        /// Set by ExportTransactionsWithIDs and read by RegisterExportTransactions. m_FileName ends
        /// up holding the name of the last group file written.
        /// </summary>
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;
        private int m_UserId = 0;
        private string m_FileName = "";

        private int m_departmentID = 0;

        public RemoteOrderSageJallaRixCustomerInvoice(Department department, bool importLocally) : base(department, importLocally) { }

        /// <summary>
        /// Only the export and undo paths do work in this class. These overrides do nothing, and
        /// ProcessInput returns null.
        /// </summary>
        public override void ReadRemoteOrders() { }
        protected override void BuildFields() { }
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber) { return null; }
        protected override void ProcessOutput() { }
        public override void Dispose() { }
        /// <summary>
        /// Returns the number of orders written. A positive exportedID rewrites the files for
        /// orders already stamped with that ID and does not register the run again. Otherwise
        /// OrderIDs selects the orders, and the run is registered only when exportedID is exactly
        /// zero.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                var colOrders = new GenericCollection("Orders");
                // The ID list passes through ToIdList, so only integers end up in the criteria
                // text.
                colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() : "Id in (" + ToIdList(OrderIDs) + ")";
                colOrders.ReadCollection();

                // This return happens before ExportTransactions has begun a transaction, so there
                // is nothing to commit.
                if (colOrders.Count == 0)
                    return 0;

                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;


                int nExportedOrdersCount = 0;
                GetSageInfo();

                nExportedOrdersCount += ExportTransactions(colOrders);

                if (exportedID == 0)
                    RegisterExportTransactions(colOrders);

                // This commits the transaction opened inside ExportTransactions, so the
                // ExportedData insert and the order stamping become permanent together.
                Engine.CommitTransaction();

                return nExportedOrdersCount;
            }
            catch (Exception exc)
            {
                // The rollback undoes the registration, but group files already written stay on
                // disk. Closing the writer releases the handle of a file that was left half
                // written.
                Engine.RollbackTransaction();
                m_ExportWriterTransactions?.Close();
                throw exc;
            }
        }
        /// <summary>
        /// Both updates run in one transaction, so the ExportedData row gets its server-time
        /// UndoneAt only together with the release of its orders. After this, exporting again by
        /// that ID finds no orders and returns 0.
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
            catch (Exception exc)
            {
                Engine.RollbackTransaction();
                throw exc;
            }
        }
        /// <summary>
        /// Begins the transaction that the caller commits or rolls back. The count goes up once per
        /// exported order, even when the order has no lines.
        /// </summary>
        private int ExportTransactions(GenericCollection colOrders)
        {
            Engine.BeginTransaction();

            int count = 0;

            foreach (Order o in colOrders)
                if (!m_AccountGroups.ContainsKey(o.Client.ClientGroup.ID))
                    m_AccountGroups.Add(o.Client.ClientGroup.ID, o.Client.ClientGroup);

            foreach (ClientGroup clientGroup in m_AccountGroups.Values)
            {
                // Each file is named after its group, created in WorkingPath with code page 1252,
                // and overwritten rather than appended to.
                m_FileName = clientGroup.Name + ".Dat";
                m_ExportWriterTransactions = new StreamWriter(WorkingPath + "\\" + m_FileName, false/*append*/, Encoding.GetEncoding(1252));

                foreach (Order o in colOrders)
                    if (o.Client.ClientGroup.ID == clientGroup.ID)
                        if (!m_Clients.ContainsKey(o.Client.ID)) m_Clients.Add(o.Client.ID, o.Client);
                foreach (Client client in m_Clients.Values)
                {
                    int counter = 1;
                    int AddressCounter = 1;
                    foreach (Order order in colOrders)
                    {
                        // The check is an exact, case-sensitive match against "True". Skipped
                        // orders are not written, but RegisterExportTransactions still stamps
                        // them.
                        if (order.Custom2 != "True")
                        {
                            if (order.Client.ID == client.ID)
                            {
                                // Each order line becomes one record. Records are grouped by
                                // client in the order the clients were first met, and then follow
                                // the order of the collection.
                                foreach (OrderLine orderLine in order.Lines)
                                {
                                    if (AddressCounter == 1)
                                    {
                                        m_ShipToName = order.ProjectName;
                                        m_ShipToAddressLineOne = order.Project.Address1;
                                        m_ShipToCity = order.Project.PostOffice;
                                        m_ShipToState = order.Project.State;
                                        m_ShipToZip = GetZip(order.Project.PostCode.ToString());
                                        m_CustomerPO = order.Project.Address2;
                                        ++AddressCounter;
                                    }
                                    WriteTransactionSales(order, orderLine, counter);
                                    ++counter;
                                }
                                ++count;
                            }
                        }
                    }

                    m_NbrOfDistributions = 1;
                    ++m_lastInvoiceNbr;
                }
                // Clearing here makes the next group start with only its own clients. A group
                // whose orders are all skipped still gets an empty file.
                m_Clients.Clear();
                m_ExportWriterTransactions.Flush();
                m_ExportWriterTransactions.Close();
            }

            return count;
        }
        /// <summary>
        /// Builds one record with fixed column positions, where empty strings hold the places of
        /// unused columns. Only the final column has no trailing comma.
        /// </summary>
        private void WriteTransactionSales(Order order, OrderLine orderLine, int invoiceLineNbr)
        {
            string csvRecord = string.Empty;

            csvRecord = order.DepRunningNo.ToString() + ",";    //B0-Transaction #
            csvRecord += "N,";
            csvRecord = csvRecord + order.VehicleRegNo + ",";
            csvRecord = csvRecord + string.Empty + ","; //Department
            csvRecord = csvRecord + order.Client.RefNo.ToString() + ",";  //Client ref number
            // Free-text fields such as names and notes are escaped so a comma stays within its
            // column.
            csvRecord = csvRecord + Escape(order.Client.Name) + ","; //Client Name
            csvRecord = csvRecord + order.Client.ClientGroup.RefNo.ToString() + ","; //Account Group
            csvRecord = csvRecord + string.Empty + ","; //entry date
            csvRecord = csvRecord + string.Empty + ",";  //print date
            csvRecord = csvRecord + Escape(order.ProjectName) + ",";   //shipto Name
            csvRecord = csvRecord + Escape(order.ProjectName) + ","; //shipto address
            csvRecord = csvRecord + string.Empty + ","; //ship2address2
            csvRecord = csvRecord + string.Empty + ","; //ship2city
            csvRecord = csvRecord + string.Empty + ","; //Ship2State
            csvRecord = csvRecord + string.Empty + ","; //ship2Zip
            csvRecord = csvRecord + string.Empty + ","; //shipto country
            csvRecord = csvRecord + string.Empty + ","; //terms
            csvRecord = csvRecord + string.Empty + ","; //datedue
            csvRecord = csvRecord + string.Empty + ",";
            csvRecord = csvRecord + string.Empty + ",";
            csvRecord = csvRecord + string.Empty + ",";
            csvRecord = csvRecord + orderLine.S2_Weight.ToString() + ","; //total net weight R20
            csvRecord += "W,";  //unit Weight
            csvRecord = csvRecord + orderLine.Net.ToString() + ",";  //total net weight on detail lines R20
            csvRecord += "I,";  //unit Weight为 detail lines
            csvRecord = csvRecord + string.Empty + ",";  //netFreightAmount
            csvRecord = csvRecord + string.Empty + ",";   //freightTaxCode
            csvRecord = csvRecord + Escape(order.Notes) + ",";
            csvRecord += "N,";    //user def 2

            csvRecord = csvRecord + string.Empty + ",";           // customer PO
            csvRecord = csvRecord + orderLine.Product.AccountNo + ","; // item
            csvRecord = csvRecord + Escape(orderLine.ProductName) + ","; //description
            csvRecord = csvRecord + orderLine.Product.UnitPrice.ToString("0.00") + ","; //unit Price
            // Products with unit ID 12 are priced per ton. The quantity is the difference between
            // the two weighings divided by 2000 pounds, so S1 64000 and S2 24000 give 40000 /
            // 2000, written as "20.00". Math.Abs makes the order of the two weighings irrelevant.
            // Any other unit is written as EACH with M3stk as the quantity.
            if (orderLine.Product.Unit.ID == 12)
            {

                csvRecord += "PER TON,"; //unit   2000 pounds/ton
            }
            else
            {

                csvRecord += "EACH,"; //unit
            }
            if (orderLine.Product.Unit.ID == 12)
            {
                csvRecord = csvRecord + (Math.Abs(orderLine.S1_Weight - orderLine.S2_Weight) / 2000).ToString("0.00") + ",";  //quantity  R20
            }
            else
            {
                csvRecord = csvRecord + orderLine.M3stk.ToString() + ",";  //quantity  R20
            }
            // Money columns are written with two decimal places, for example a minimum charge of
            // 75 becomes "75.00".
            csvRecord = csvRecord + (orderLine.Product.MinTotalPrice).ToString("0.00") + ",";  //minimum charge
            csvRecord += "0,"; //lead in charge
            csvRecord += "0,"; //frei gut
            csvRecord += "0,"; //environmental fee
            csvRecord += "N,";//erastource pull off
            csvRecord = csvRecord + string.Empty + ",";  //tran desc
            csvRecord = csvRecord + string.Empty + ",";  //tran sales identity(income acct)
            csvRecord = csvRecord + string.Empty + ","; //tran sales group #(TransactionType)
            csvRecord = csvRecord + (orderLine.TotalNetPrice()).ToString("0.00") + ",";  //transaction amount

            csvRecord += string.Empty; //location
            m_ExportWriterTransactions.WriteLine(csvRecord);


        }

        private void AssignDateDue(Order ticket)
        {
            m_DateDue = ticket.S2_Datetime.AddDays(ticket.Client.TermsOfPayment).ToString("MM/dd/yyyy");
        }

        private string GetClientContactFirstName(GenericCollection contacts)
        {
            if (contacts.Count != 0)
            {
                ClientContact clientContact = (ClientContact)contacts[0];
                string[] tempstring = clientContact.Name.Split(' ');

                if (tempstring.Length == 0)
                {
                    m_ContactMiddleName = string.Empty;
                    return string.Empty;
                }
                else if (tempstring.Length == 1)
                {
                    m_ContactMiddleName = string.Empty;
                    return System.Text.RegularExpressions.Regex.Replace(clientContact.Name, @"\s+", "");
                }
                else
                {
                    m_ContactMiddleName = tempstring[1];
                    return tempstring[0];
                }
            }
            else
            {
                return string.Empty;
            }
        }
        private string GetClientContactLastName(GenericCollection contacts)
        {
            if (contacts.Count != 0)
            {
                ClientContact clientContact = (ClientContact)contacts[0];
                return clientContact.SurName;
            }
            else return string.Empty;
        }
        /// <summary>
        /// Quotes are doubled first, then the field is wrapped when needed. For example, He said
        /// "hi" becomes "He said ""hi""", and a,b becomes "a,b". A null argument throws a
        /// NullReferenceException.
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
        /// Splits on commas, drops empty pieces, and then re-renders each trimmed piece through
        /// int.Parse. For example, " 4, 17,,9" becomes "4,17,9". A piece that is not an integer
        /// throws a FormatException, and an empty input gives an empty string.
        /// </summary>
        private static string ToIdList(string ids)
        {
            string[] parts = ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parts.Length; i++)
                parts[i] = int.Parse(parts[i].Trim()).ToString();
            return string.Join(",", parts);
        }
        private void GetSageInfo()
        {

        }
        private string GetCashAccount(string s)
        {
            string[] result = s.Split(' ');
            if (result.Length != 0)
                s = result[0];
            return s;
        }
        private string GetInventoryAccount(string s)
        {
            string[] result = s.Split(' ');
            if (result.Length != 0)
                s = result[1];
            return s;
        }
        private string GetTime(string s)
        {
            string[] result = s.Split(' ');
            if (result.Length != 0)
                s = result[1];
            return s;
        }
        private string GetZip(string s)
        {
            string[] result = s.Split(' ');
            if (result.Length != 0)
                s = result[0];
            return s;
        }

        private string GetUnit(string s)
        {
            string[] result = s.Split(' ');

            if (result.Length != 0)
                s = result[0];
            return s;
        }

        /// <summary>
        /// Runs inside the transaction begun by ExportTransactions. The dates are written in
        /// invariant ISO form, and single quotes in the file name are doubled for the SQL literal.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            string sSQLQuery = "INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" +
                m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName.Replace("'", "''")
                + "','SageSoftware') " + "SELECT SCOPE_IDENTITY()";
            // The SELECT SCOPE_IDENTITY() in the same batch returns the ID of the ExportedData row
            // just inserted, as a string.
            string strID = Engine.ExtecuteSQLReturnResult(sSQLQuery);
            // Every loaded order gets the new ID, including orders skipped by the Custom2 check.
            // WriteCollection then saves them within the open transaction.
            foreach (Order order in colOrders)
                order.ExportedID = Convert.ToInt32(strID);
            colOrders.WriteCollection();
        }



    }
}
