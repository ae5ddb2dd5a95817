/*
 * Exports a chosen set of orders as three comma-separated files in WorkingPath, using code page
 * 1252: invoice lines, customers and items. It then records the export batch in the database
 * inside one transaction. ExportTransactionsWithIDs selects the orders and gathers their distinct
 * clients, projects and products into dictionaries. It writes the customer and item files, then
 * walks clients without projects and clients with projects, and GroupTransactionsByNone emits one
 * invoice row per order line through WriteInvoiceLine. Quantities and unit prices are converted
 * with the database unit read by GetDBUnit, dividing by 2000 when it is Pounds, so m_dbUnit must
 * be set before any line is written. A warning clears m_GoodExport, which stops further invoice
 * rows and makes the export return 0, and UndoExportTransactions releases a batch's orders again.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Windows.Forms;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderSage100VI : RemoteOrder
    {
        /// <summary>
        /// Set at the start of each export from the UseDocumentLevelRounding app setting; true only
        /// when that setting's value is exactly "1".
        /// </summary>
        private bool DocumentLevelRounding;
        public RemoteOrderSage100VI(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
        public override void ReadRemoteOrders()
        {
            
        }
        protected override void BuildFields()
        {
            
        }
        /// <summary>
        /// Always returns null.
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
        private string QUOTE = "\"";
        private string ESCAPED_QUOTE = "\"\"";
        /// <summary>
        /// Escape wraps a value in quotes when it contains any of these characters.
        /// </summary>
        private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };
        /// <summary>
        /// Opened by ExportTransactionsWithIDs; the clients and items writers below are opened by
        /// ExportClients and ExportItems, and all three are closed at the end of the export or in
        /// its catch block.
        /// </summary>
        private TextWriter m_ExportWriterTransactions = null;
        private TextWriter m_ExportWriterClients = null;
        private TextWriter m_ExportWriterItems = null;
        /// <summary>
        /// Counts invoice rows produced by GroupTransactionsByNone; this is the export's return
        /// value when no warning occurred.
        /// </summary>
        private int m_Transactions = 0;
        /// <summary>
        /// Keyed by entity ID so that each client, product and project is listed once, however many
        /// orders share it.
        /// </summary>
        private Dictionary<int, Client> m_Clients = new Dictionary<int, Client>();
        private Dictionary<int, Product> m_Products = new Dictionary<int, Product>();
        private Dictionary<int, Project> m_Projects = new Dictionary<int, Project>();
        /// <summary>
        /// Clients that have at least one selected order with an empty ProjectName.
        /// </summary>
        private Dictionary<int, Client> m_NoProjectClients = new Dictionary<int, Client>();
                
        /// <summary>
        /// Taken from FirstInvoiceNumberForm when the department numbers invoices from a starting
        /// number; the three-argument RegisterExportTransactions writes it to ExportedData.
        /// </summary>
        private int m_startingInvoiceNbr = 0;
        private int m_lastInvoiceNbr = 0;
        /// <summary>
        /// "Tons", "Pounds" or empty, as returned by GetDBUnit; GetQuantity and GetUnitPrice
        /// compare against "Pounds".
        /// </summary>
        private string m_dbUnit = string.Empty;
        /// <summary>
        /// Cleared by the project-without-client and missing-invoice warnings; once false,
        /// WriteInvoiceLine stops writing and the export returns 0.
        /// </summary>
        private bool m_GoodExport = true;
        private string m_CurrentInvoiceNumber = null;

        /// <summary>
        /// These batch details are stored in the ExportedData row by RegisterExportTransactions.
        /// </summary>
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;
        private int m_UserId = 0;
        private string m_FileName = "";
        private int m_departmentID = 0;



        /// <summary>
        /// Returns the number of invoice rows, or 0 when no orders match, the user cancels the
        /// invoice-number dialog, or any warning was raised; exceptions roll back the transaction
        /// and are rethrown.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                GenericCollection colOrders = new GenericCollection("Orders");
                // With QBSalesReceipts set, payment orders are selected as well; otherwise orders
                // flagged Payment, PaymentCard or PaymentCheck are excluded. A positive exportedID
                // reselects a previous batch, otherwise the OrderIDs text is filtered through
                // ToIdList.
                if (Convert.ToBoolean(DBAccess.GetAppSetting("QBSalesReceipts", false, null, department, null).Value))
                {
                    colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0'  AND ExportedID = " 
                     + exportedID.ToString() : "Id in (" + ToIdList(OrderIDs) + ")";
                    colOrders.ReadCollection();
                    if (colOrders.Count == 0) return 0;
                }
                else
                {
                    colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0'" +
                    " AND Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND ExportedID = " + exportedID.ToString() :
                    "Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND Id in (" + ToIdList(OrderIDs) + ")";
                    colOrders.ReadCollection();
                    if (colOrders.Count == 0) return 0;
                }

                if (colOrders.Count == 0) return 0;
                DocumentLevelRounding = DBAccess.GetAppSetting("UseDocumentLevelRounding", false, null, department, null).Value == "1";
                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;
                // Timestamp uses 24-hour HH; the same name is stored in ExportedData.
                m_FileName = "INVOICES_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".csv";
                // Overwrites any existing file of that name (append is false).
                m_ExportWriterTransactions = new StreamWriter(WorkingPath + @"\" + m_FileName, false, Encoding.GetEncoding(1252));
               
                // Must run before any line is written, because quantity and price conversion read
                // m_dbUnit.
                m_dbUnit = GetDBUnit();
                // The transaction covers the ExportedData insert and the ExportedID updates made
                // by RegisterExportTransactions.
                Engine.BeginTransaction();

                if (BOLibrary.CurrentDepartment.GetInvoiceNumberFrom == GetInvoiceNumbersFrom.StartingInvoiceNumber)
                {
                    FirstInvoiceNumberForm ChosenForm = new FirstInvoiceNumberForm();
                    DialogResult ret = ChosenForm.ShowDialog();
                    m_startingInvoiceNbr = ChosenForm.FirstInvoiceNumber;
                    // Cancelling closes the invoice writer and rolls back; the already created
                    // invoice file stays on disk.
                    if (!ChosenForm.Continue)
                    {
                        m_ExportWriterTransactions.Close();
                        Engine.RollbackTransaction();
                        return 0;
                    }
                }

                // Orders without a project still add their Project here; entries with ID 0 are
                // skipped in the client loop below.
                foreach (Order order in colOrders)
                {
                    if (!m_Clients.ContainsKey(order.Client.ID)) m_Clients.Add(order.Client.ID, order.Client);
                    if (!m_Projects.ContainsKey(order.Project.ID)) m_Projects.Add(order.Project.ID, order.Project);
                    if (!m_NoProjectClients.ContainsKey(order.Client.ID) && order.ProjectName == string.Empty) 
                        m_NoProjectClients.Add(order.Client.ID,order.Client);

                    foreach (OrderLine ol in order.Lines)
                        if (!m_Products.ContainsKey(ol.Product.ID)) m_Products.Add(ol.Product.ID, ol.Product);
                }

                // Customer and item files are written in full before any invoice row.
                ExportClients(colOrders);
                ExportItems(colOrders);

                //Loop No project Clients
                foreach (Client noProjClient in m_NoProjectClients.Values)
                {

                    // For None grouping a null project is passed, so GroupTransactionsByNone
                    // writes only this client's orders that have no project name.
                    if (BOLibrary.CurrentDepartment.GroupInvoiceLinesBy == GroupInvoiceLinesBy.Product)
                        GroupTransactionsByProduct(colOrders, noProjClient);

                    else if (BOLibrary.CurrentDepartment.GroupInvoiceLinesBy == GroupInvoiceLinesBy.ProjectProduct)
                        GroupTransactionsByProjectProduct(colOrders, noProjClient);

                    else GroupTransactionsByNone(colOrders, noProjClient, null);
                }

                // Each pair of client and project with a non-zero ID is visited; a project whose
                // client name is empty warns once per client in m_Clients, e.g. three times with
                // three clients.
                foreach (Client client in m_Clients.Values)
                {
                    foreach (Project project in m_Projects.Values)
                    {
                        if (project.ID != 0)
                        {
                            if (project.Client.Name == string.Empty)
                            {
                                MessageBox.Show("WARNING: \nProject (" + project.Name + ") is not associated with a client.  \nPlease update and try again.");
                                m_GoodExport = false;
                            }
                            else
                            {
                                // Orders of this project are written only on the pass whose client
                                // owns the project, so they are not duplicated.
                                if (project.Client.ID == client.ID)
                                {
                                    if (BOLibrary.CurrentDepartment.GroupInvoiceLinesBy == GroupInvoiceLinesBy.Product)
                                        GroupTransactionsByProduct(colOrders, client);

                                    else if (BOLibrary.CurrentDepartment.GroupInvoiceLinesBy == GroupInvoiceLinesBy.ProjectProduct)
                                        GroupTransactionsByProjectProduct(colOrders, client);

                                    else GroupTransactionsByNone(colOrders, client, project);
                                }
                            }
                        }
                    }
                }

                // Only a fresh export creates an ExportedData row; re-exporting an existing batch
                // keeps its ID.
                if (exportedID == 0)
                    RegisterExportTransactions(colOrders);

                // Files are flushed and closed before the commit.
                m_ExportWriterTransactions.Flush();
                m_ExportWriterTransactions.Close();

                m_ExportWriterClients.Flush();
                m_ExportWriterClients.Close();

                m_ExportWriterItems.Flush();
                m_ExportWriterItems.Close();

                // The commit happens even after a warning; only the return value reports the
                // failed export.
                Engine.CommitTransaction();
                if (!m_GoodExport) return 0;
                return m_Transactions;
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                // Null-conditional closes, because ExportClients or ExportItems may not have
                // opened their writer yet.
                m_ExportWriterTransactions?.Close();
                m_ExportWriterClients?.Close();
                m_ExportWriterItems?.Close();
                throw ex;
            }
        }

        /// <summary>
        /// Keeps only comma-separated parts that parse as integers, e.g. " 5, x,12" gives "5,12";
        /// null or empty input gives an empty string.
        /// </summary>
        private static string ToIdList(string ids)
        {
            List<string> list = new List<string>();
            if (!string.IsNullOrEmpty(ids))
            {
                foreach (string part in ids.Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim(), out id)) list.Add(id.ToString());
                }
            }
            return string.Join(",", list.ToArray());
        }

        private void GroupTransactionsByProduct(GenericCollection colOrders, Client client)
        {
           
        }
        private void GroupTransactionsByProjectProduct(GenericCollection colOrders, Client client)
        {
            
        }
        /// <summary>
        /// Payment orders are skipped here whatever the selection criteria were. m_Transactions is
        /// incremented for every line, even when m_GoodExport prevents writing it.
        /// </summary>
        private void GroupTransactionsByNone(GenericCollection colOrders, Client client, Project project)
        {
            foreach (Order order in colOrders)
            {
                //Skip Payments
                if ((order.PaymentCard) || (order.PaymentCheck) || (order.Payment))
                    continue;

                if (order.Client.ID == client.ID)
                {
                    if (order.ProjectName != string.Empty && project != null)
                    {
                        
                        //Project process
                        if (order.Project.ID == project.ID)
                        {
                            foreach (OrderLine ol in order.Lines)
                            {
                                // One row per order line, with no aggregation.
                                WriteInvoiceLine(ol.Order.Client, ol, GroupInvoiceLinesBy.None);
                                m_Transactions++;
                            }
                        }
                    }
                    else if (order.ProjectName == string.Empty && project == null)//No Project process
                    {
                        
                        foreach (OrderLine ol in order.Lines)
                        {
                            WriteInvoiceLine(ol.Order.Client, ol, GroupInvoiceLinesBy.None);
                            m_Transactions++;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Columns in order: customer ref, invoice number, date, product ref, quantity, ticket
        /// running number, unit price, Notes2, project name. Only the last two pass through Escape.
        /// </summary>
        private void WriteInvoiceLine(Client client, OrderLine ol, GroupInvoiceLinesBy groupLinesBy)
        {
            
            string s = GetCustomerID(ol.Order.Client) + ",";
            s += GetInvoiceNumberFrom(ol.Order) + ",";
            // Falls back to Finish_DateTime when no delivery date is set (DateTime.MinValue).
            s += (ol.Order.DeliveryDate != DateTime.MinValue ? ol.Order.DeliveryDate.ToString("MM/dd/yyyy") : ol.Order.Finish_DateTime.ToString("MM/dd/yyyy")) + ",";
            s += ol.Product.RefNo.ToString() + ",";
            s += GetQuantity(ol) + ",";
            s += ol.Order.DepRunningNo.ToString() + ",";
            s += GetUnitPrice(ol) + ",";
            s += Escape(ol.Notes2)+",";
            s += Escape(ol.Order.ProjectName);
            if (m_GoodExport)
                m_ExportWriterTransactions.WriteLine(s);
        }
        
        /// <summary>
        /// Returns an empty string unless the department takes invoice numbers from the database.
        /// </summary>
        private string GetInvoiceNumberFrom(Order order)
        {
            if (BOLibrary.CurrentDepartment.GetInvoiceNumberFrom == GetInvoiceNumbersFrom.StartingInvoiceNumber)
            {
                return string.Empty;
            }
            else if (BOLibrary.CurrentDepartment.GetInvoiceNumberFrom == GetInvoiceNumbersFrom.Database)
            {
                try
                {
                    // Takes the first returned row; when no invoice exists, indexing the empty
                    // table throws and the catch reports it.
                    DataSet dataset = Engine.ExtecuteSQLReturnDataset("SELECT InvoiceNumber FROM Invoices WHERE InvoiceNumber in (SELECT InvoiceNumber From Orders WHERE ID = " + order.ID.ToString() + ")");
                    return m_CurrentInvoiceNumber = dataset.Tables[0].Rows[0][0].ToString();
                }
                catch (Exception)
                {
                    // Called per order line, so an order with several lines shows this warning
                    // once for each.
                    MessageBox.Show("WARNING: \nNo invoice created for Ticket# " + order.DepRunningNo.ToString() + ".  \nPlease create invoice and re-export.");
                    m_GoodExport = false;
                    return string.Empty;
                }

            }
            else return string.Empty;
        }

        /// <summary>
        /// Writes one row per distinct client. The name is trimmed at the end after escaping, and
        /// each row ends with a trailing comma after OrgNo.
        /// </summary>
        private void ExportClients(GenericCollection tickets)
        {
            m_ExportWriterClients = new StreamWriter(WorkingPath + @"\CUSTOMERS_" + DateTime.Now.ToString("MM_dd_yyyy_hhmmss") + ".csv", false, Encoding.GetEncoding(1252));
            
            foreach (Client client in m_Clients.Values)
            {
                string s = GetCustomerID(client) + ",";
                s += Escape(client.Name).TrimEnd() + ",";
                s += Escape(client.Address1) + ",";
                s += Escape(client.Address2) + ",";
                s += GetZip(client.PostCode.ToString()) + ",";
                s += client.PostOffice + ",";
                s += client.State + ",";
                s += client.Tel1 + ",";
                s += client.OrgNo + ",";
                
                m_ExportWriterClients.WriteLine(s);
            }
        }
        /// <summary>
        /// Writes one row per distinct product: ref, escaped name, QBIncomeAccount and unit price,
        /// with a trailing comma.
        /// </summary>
        private void ExportItems(GenericCollection tickets)
        {
            m_ExportWriterItems = new StreamWriter(WorkingPath + @"\ITEMS_" + DateTime.Now.ToString("MM_dd_yyyy_hhmmss") + ".csv", false, Encoding.GetEncoding(1252));
            foreach (Product product in m_Products.Values)
            {
                string s = GetProductID(product).TrimEnd() + ",";
                s += Escape(product.Name).TrimEnd() + ",";
                s += product.QBIncomeAccount + ",";
                s += product.UnitPrice.ToString() + ",";
                m_ExportWriterItems.WriteLine(s);
            }
        }

        /// <summary>
        /// Marks the batch undone with the server time and clears ExportedID on its orders so a
        /// later export can select them again; both updates commit or roll back together.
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
        /// Divides the line's BaseAmount by its quantity in export units, using M3stk when it is
        /// positive and Net otherwise. For example, with BaseAmount 150, Net 6000 and a Pounds
        /// database, 6000/2000 = 3 and the result is "50.000".
        /// </summary>
        private string GetUnitPrice(OrderLine ol)
        {
            // For these two named departments, a Pounds database converts M3stk only for products
            // whose Unit ID is 12.
            if (BOLibrary.CurrentDepartment.Name == "Northfield Aggregates" || BOLibrary.CurrentDepartment.Name == "Valley Rock Supply")
            {
                if (ol.M3stk > 0)
                {
                    if (ol.Product.Category != ProductCategory.Product)
                    {
                        if (m_dbUnit == "Pounds" && ol.Product.Unit.ID == 12)
                            return (ol.BaseAmount / (ol.M3stk / 2000)).ToString("0.000");
                        else return (ol.BaseAmount / ol.M3stk).ToString("0.000");
                    }
                    else
                    {
                        // Product-category lines whose unit category is 0 get three decimals;
                        // other product lines get two.
                        if (ol.Product.Unit.Category == 0)
                        {
                            if (m_dbUnit == "Pounds" && ol.Product.Unit.ID == 12)
                                return (ol.BaseAmount / (ol.M3stk / 2000)).ToString("0.000");
                            else return (ol.BaseAmount / ol.M3stk).ToString("0.000");
                        }
                        return (ol.BaseAmount / ol.M3stk).ToString("0.00");
                    }
                }
                else
                {
                    // A zero Net returns a zero price instead of dividing by zero.
                    if (ol.Net == 0) return "0.000";
                    if (m_dbUnit == "Pounds")
                        return (ol.BaseAmount / (ol.Net / 2000)).ToString("0.000");
                    else return (ol.BaseAmount / ol.Net).ToString("0.000");
                }
            }
            else
            {
                // Other departments convert any non-Product category line in a Pounds database and
                // format Product category lines with two decimals.
                if (ol.M3stk > 0)
                {
                    if (ol.Product.Category != ProductCategory.Product)
                    {
                        if (m_dbUnit == "Pounds")
                            return (ol.BaseAmount / (ol.M3stk / 2000)).ToString("0.000");
                        else return (ol.BaseAmount / ol.M3stk).ToString("0.000");
                    }
                    else
                        return (ol.BaseAmount / ol.M3stk).ToString("0.00");
                }
                else
                {
                    if (ol.Net == 0) return "0.000";
                    if (m_dbUnit == "Pounds")
                        return (ol.BaseAmount / (ol.Net / 2000)).ToString("0.000");
                    else return (ol.BaseAmount / ol.Net).ToString("0.000");
                }
            }
        }
        /// <summary>
        /// Builds the "tk# " text followed by the ticket's running number.
        /// </summary>
        private string GetDescription(Order order, OrderLine ol)
        {
            return "tk# " + order.DepRunningNo.ToString();
        }
        
        private string GetProductID(Product product)
        {
            return product.RefNo.ToString();
        }
        /// <summary>
        /// Uses M3stk when it is positive, otherwise Net, with two decimals; divides by 2000 in a
        /// Pounds database except for Product category lines taken from M3stk.
        /// </summary>
        private string GetQuantity(OrderLine ol)
        {
            if (ol.M3stk > 0)
            {
                if (ol.Product.Category != ProductCategory.Product)
                {
                    if (m_dbUnit == "Pounds")
                        return (ol.M3stk / 2000).ToString("0.00");
                    else return ol.M3stk.ToString("0.00");
                }
                else return ol.M3stk.ToString("0.00");
            }
            else
            {
                if (m_dbUnit == "Pounds")
                    return (ol.Net / 2000).ToString("0.00");
                else return ol.Net.ToString("0.00");
            }
        }
        /// <summary>
        /// Keeps the first space-separated token, e.g. "12345 6789" becomes "12345"; Split always
        /// returns at least one element.
        /// </summary>
        private string GetZip(string s)
        {
            string[] ss = s.Split(' ');
            if (ss.Length != 0) s = ss[0];
            return s;
        }
        private string GetCustomerID(Client client)
        {
            return client.RefNo.ToString();
        }
        /// <summary>
        /// Doubles embedded quotes first, then wraps in quotes if needed, e.g. a"b becomes "a""b".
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
        /// Maps the AppDBUnit setting: "12" to Tons and "8" to Pounds, with a message box for
        /// anything else. With several rows the last recognised value wins, and with none the
        /// result is empty, so no conversion is applied.
        /// </summary>
        private string GetDBUnit()
        {
            string unit = string.Empty;
            
            GenericCollection appSettingsCol = new GenericCollection("AppSettings");
            appSettingsCol.Criteria = "RecordDeleted = 0 AND Name = 'AppDBUnit'";
            appSettingsCol.ReadCollection();
            
            foreach (AppSetting ie in appSettingsCol)
            {
                if (ie.Value == "12")
                    unit = "Tons";
                else if (ie.Value == "8")
                    unit = "Pounds";
                else MessageBox.Show("DB Unit is unknown.");
            }
            return unit;
        }

        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // Inserts the batch row with dates in invariant ISO form and reads the new identity
            // back through SCOPE_IDENTITY in the same batch.
            string ID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) " +
                "VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) +
                "'," + m_UserId.ToString() + ",'" + m_FileName + "','Sage 100 VI') SELECT SCOPE_IDENTITY()");
            // Stamps every selected order with the batch ID and saves them, inside the caller's
            // transaction.
            foreach (Order order in colOrders) order.ExportedID = Convert.ToInt32(ID);
            colOrders.WriteCollection();
        }
        private void RegisterExportTransactions(GenericCollection colOrders, int firstInvNbr, int lastInvNbr)
        {
            // Like the overload above, but also stores m_startingInvoiceNbr and m_lastInvoiceNbr
            // as the batch's invoice range.
            string ID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType, FirstInvoiceNumber, LastInvoiceNumber) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','Sage 100 VI'," + m_startingInvoiceNbr.ToString() + "," + m_lastInvoiceNbr.ToString() + ") SELECT SCOPE_IDENTITY()");
            foreach (Order order in colOrders) order.ExportedID = Convert.ToInt32(ID);
            colOrders.WriteCollection();
        }

    }
}
