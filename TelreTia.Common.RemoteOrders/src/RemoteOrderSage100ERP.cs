/*
 * Exports orders to a comma-separated sales file and records each new export so that it can be
 * undone. ExportTransactionsWithIDs selects the orders, reads settings and can ask the user for a
 * first invoice number. It then calls ExportTransactions, which opens the file inside a database
 * transaction and writes one row per order line, grouped by client. Formatting helpers convert
 * quantities and prices by the database weight unit and quote text fields. A
 * RegisterExportTransactions overload then inserts an ExportedData row and stamps the orders with
 * its ID before the caller commits, and UndoExportTransactions clears that stamp.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections.Generic;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Holds its export state in instance fields, so clients, invoice counters and the open writer
    /// carry over if the same instance exports more than once.
    /// </summary>
    public class RemoteOrderSage100ERP : RemoteOrder
    {
        private string m_ShipToName;
        private string m_ShipToAddressLineOne;
        private string m_ShipToCity;
        private string m_ShipToState;
        private string m_ShipToZip;
        private string m_CustomerPO;
        /// <summary>
        /// Chooses which VAT rounding an order line reports while the per-client VAT total is
        /// summed.
        /// </summary>
        private bool DocumentLevelRounding;
        private string QUOTE = "\"";
        private string ESCAPED_QUOTE = "\"\"";
        /// <summary>
        /// A text field holding any of these characters is wrapped in quotes by Escape.
        /// </summary>
        private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '\"', '\n' };
        /// <summary>
        /// Opened by ExportTransactions and flushed and closed by ExportTransactionsWithIDs,
        /// including on failure.
        /// </summary>
        private TextWriter m_ExportWriterTransactions = null;
        private TextWriter m_ExportWriterClients = null;
        private TextWriter m_ExportWriterItems = null;

        /// <summary>
        /// Distinct clients of the selected orders, keyed by ID; the export writes one block of
        /// rows per entry.
        /// </summary>
        private Dictionary<int, Client> m_Clients = new Dictionary<int, Client>();
        private Dictionary<int, Product> m_Products = new Dictionary<int, Product>();
        private Dictionary<int, Project> m_Projects = new Dictionary<int, Project>();
        private int m_NbrOfDistributions = 0;
        private string m_SalesTaxID = string.Empty;
        private string m_SalesTaxAgencyID = string.Empty;
        private string m_TaxDescription = string.Empty;
        private string m_TaxGLAccount = string.Empty;
        private string m_GLAccount = string.Empty;
        private string m_GLCostOfSalesAcct = string.Empty;
        private string m_GLInventoryAccount = string.Empty;
        private string m_ContactMiddleName = string.Empty;
        /// <summary>
        /// First invoice number taken from the dialog; it is also written to ExportedData.
        /// </summary>
        private int m_startingInvoiceNbr = 0;
        /// <summary>
        /// Invoice number of the client being written; it is advanced after each client, so the
        /// caller steps it back by one.
        /// </summary>
        private int m_lastInvoiceNbr = 0;
        /// <summary>
        /// Stays above zero after the first client, so m_lastInvoiceNbr is seeded from the starting
        /// number only once per instance.
        /// </summary>
        private int m_Counter = 0;
        /// <summary>
        /// Either "Tons", "Pounds" or empty, as set by GetDBUnit; only "Pounds" triggers division
        /// by 2000.
        /// </summary>
        private string m_dbUnit = string.Empty;
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;
        private int m_UserId = 0;
        /// <summary>
        /// Set when the file is created and stored in ExportedData with the export record.
        /// </summary>
        private string m_FileName = "";
        private int m_departmentID = 0;

        public RemoteOrderSage100ERP(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }

        /// <summary>
        /// This class only exports, so the reading and processing overrides do nothing and
        /// ProcessInput returns null.
        /// </summary>
        public override void ReadRemoteOrders() { }

        protected override void BuildFields() { }

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }

        protected override void ProcessOutput() { }

        public override void Dispose() { }

        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                GenericCollection colOrders = new GenericCollection("Orders");
                // A positive exportedID re-exports the orders already stamped with it; otherwise
                // the caller's ID list is filtered to integers first.
                colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIDs(OrderIDs) + ")";
                colOrders.ReadCollection();
                // Returns before any transaction or file is opened.
                if (colOrders.Count == 0) return 0;

                DocumentLevelRounding = DBAccess.GetAppSetting("UseDocumentLevelRounding", false, null, department, null).Value == "1";
                
                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;
                int exportedTransactions = 0;
                m_dbUnit = GetDBUnit();

                // Cancelling the dialog ends the export with nothing written or registered.
                if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, department, null).Value))
                {
                    FirstInvoiceNumberForm frm = new FirstInvoiceNumberForm();
                    DialogResult frmResult = frm.ShowDialog();
                    m_startingInvoiceNbr = frm.FirstInvoiceNumber;

                    if (!frm.Continue)
                        return 0;
                }

                // Clients are gathered first because ExportTransactions loops over clients and
                // then picks out their orders.
                foreach (Order order in colOrders)
                    if (!m_Clients.ContainsKey(order.Client.ID))
                        m_Clients.Add(order.Client.ID, order.Client);
                exportedTransactions += ExportTransactions(colOrders);

                if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, department, null).Value))
                {
                    // ExportTransactions leaves the counter one past the last invoice used.
                    // Example: start 100, two clients get 100 and 101, the counter ends at 102 and
                    // is stepped back to 101.
                    m_lastInvoiceNbr--;
                    // Only a new export is registered; a re-export of an existing exportedID just
                    // writes another file.
                    if (exportedID == 0)
                        RegisterExportTransactions(colOrders, m_startingInvoiceNbr, m_lastInvoiceNbr);                        
                }
                else
                {
                    if (exportedID == 0)
                        RegisterExportTransactions(colOrders);                        
                }

                m_ExportWriterTransactions.Flush();
                m_ExportWriterTransactions.Close();
                // The transaction was begun in ExportTransactions, so registering and stamping
                // commit together with the file write.
                Engine.CommitTransaction();

                return exportedTransactions;
            }
            catch (Exception ex)
            {
                // Rolls back the registration if it had started, and closes the writer when it was
                // opened, so the file handle is released.
                Engine.RollbackTransaction();
                m_ExportWriterTransactions?.Close();
                throw ex;
            }
        }

        public override void UndoExportTransactions(int exportedID)
        {
            try
            {
                // Both updates share one transaction, so the export record and the order stamps
                // change together or not at all.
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
        /// Keeps only tokens that parse as integers and rejoins them; for example "3, x,5" becomes
        /// "3,5". Null or empty input is returned unchanged.
        /// </summary>
        private string SanitizeIDs(string ids)
        {
            if (string.IsNullOrEmpty(ids))
                return ids;
            List<string> parts = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                    parts.Add(id.ToString());
            }
            return string.Join(",", parts);
        }

        private int ExportTransactions(GenericCollection colOrders)
        {
            Engine.BeginTransaction();

            int exportedTransactions = 0;

            // The timestamp in the name gives each export its own file; the name is later saved in
            // ExportedData.
            m_FileName = "SALES_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".csv";
            // Writes in code page 1252 and overwrites any file with the same name.
            m_ExportWriterTransactions = new StreamWriter(WorkingPath + @"\" + m_FileName, false, System.Text.Encoding.GetEncoding(1252));
            string columns = GetColumnNames();
            m_ExportWriterTransactions.WriteLine(columns);

            foreach (Client client in m_Clients.Values)
            {
                foreach (Order order in colOrders)
                    if(!m_Projects.ContainsKey(order.Project.ID))
                        m_Projects.Add(order.Project.ID, order.Project);

                decimal clientTotalVAT = 0;
                int inv = 0;
                int itemNbr = 1;
                int counter = 1;
                // First pass over the client's orders counts their lines into
                // m_NbrOfDistributions, which every row of that client repeats.
                foreach (Order order in colOrders)
                {
                    if(order.Client.ID == client.ID)
                    {
                        foreach (OrderLine orderLine in order.Lines)
                        {
                            m_NbrOfDistributions++;
                            clientTotalVAT += DocumentLevelRounding ? orderLine.DocumentRoundedTotalVAT() : orderLine.LineRoundedTotalVAT();
                        }
                    }

                    clientTotalVAT = Math.Round(clientTotalVAT, 2, MidpointRounding.AwayFromZero);
                }

                // Second pass writes the rows; counter is 1 only on the client's first line, so
                // the invoice number and ship-to values are chosen once per client.
                foreach (Order order in colOrders)
                {
                    if (order.Client.ID == client.ID)
                    {
                        foreach (OrderLine orderLine in order.Lines)
                        {
                            if (counter == 1)
                            {
                                if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, BOLibrary.CurrentDepartment, null).Value))
                                {
                                    // With automatic numbering the first client takes the starting
                                    // number and later clients take the advanced counter;
                                    // otherwise the first order's running number is used.
                                    if (m_Counter == 0)
                                    {
                                        m_lastInvoiceNbr = m_startingInvoiceNbr;
                                        m_Counter++;
                                    }
                                    inv = m_lastInvoiceNbr;
                                }
                                else
                                {
                                    inv = order.DepRunningNo;
                                }

                                m_ShipToName = order.ProjectName;
                                m_ShipToAddressLineOne = order.Project.Address1;
                                m_ShipToCity = order.Project.PostOffice;
                                m_ShipToState = order.Project.State;
                                m_CustomerPO = order.Project.Address2;
                                counter++;
                            }
                            
                            WriteTransactionSales(order, orderLine, inv, itemNbr);                                                        
                            itemNbr++;
                        }

                        // Counts orders written, not lines.
                        exportedTransactions++;
                    }
                }

                // Reset so the next client's line count starts from zero.
                m_NbrOfDistributions = 0;
                m_lastInvoiceNbr++;
            }

            return exportedTransactions;
        }

        private void WriteTransactionSales(Order order, OrderLine orderLine, int invoiceNbr, int invoiceLineNbr)
        {
            // Fields from order text are passed through Escape, and Client.Name is also trimmed of
            // trailing spaces. The date column always holds the export's end date.
            string s = GetCustomerID(order.Client) + ",";
            s += Escape(order.Client.Name).TrimEnd() + ",";
            s += m_ToDate.ToString("MM/dd/yyyy") + ",";
            s += Escape(order.ProjectName) + ",";
            s += Escape(order.Project.Address1) + ",";
            s += order.Project.PostOffice + ",";
            s += order.Project.State + ",";
            s += GetZip(order.Project.PostCode.ToString()) + ",";
            s += Escape(order.Project.Address2) + ",";
            s += m_NbrOfDistributions.ToString() + ",";
            s += GetQuantity(orderLine) + ",";
            s += GetProductName(orderLine.Product) + ",";
            s += GetDescription(order, orderLine) + ",";
            s += GetUnitPrice(orderLine) + ",";
            s += orderLine.BaseAmount.ToString("0.00");
            m_ExportWriterTransactions.WriteLine(s);
        }

        /// <summary>
        /// Units priced by measure (M3stk above zero with a nonzero category) are divided into tons
        /// when the database stores pounds. Example: 50.00 over 4000 lb is 50 / 2 = 25.000 per ton.
        /// A zero Net gives 0.000.
        /// </summary>
        private string GetUnitPrice(OrderLine ol)
        {
            // A product in the Product category with a positive M3stk keeps two decimals and is
            // never converted; the Net path converts by unit whatever the category.
            if (ol.M3stk > 0)
            {
                if (ol.Product.Category != ProductCategory.Product)
                {
                    if (m_dbUnit == "Pounds")
                        return (ol.BaseAmount / (ol.M3stk / 2000)).ToString("0.000");
                    else
                        return (ol.BaseAmount / ol.M3stk).ToString("0.000");
                }
                
                return (ol.BaseAmount / ol.M3stk).ToString("0.00");
            }
            else
            {
                if (ol.Net == 0) return "0.000";
                if (m_dbUnit == "Pounds")
                    return (ol.BaseAmount / (ol.Net / 2000)).ToString("0.000");
                else
                    return (ol.BaseAmount / ol.Net).ToString("0.000");
            }
        }

        /// <summary>
        /// Every row of an order carries the same description, built from its running number.
        /// </summary>
        private string GetDescription(Order order, OrderLine ol)
        {
            return "tk# " + order.DepRunningNo.ToString();
        }

        /// <summary>
        /// Follows the same branches as GetUnitPrice, so quantity and unit price use the same unit.
        /// Example: Net 4000 with "Pounds" gives 2.00.
        /// </summary>
        private string GetQuantity(OrderLine ol)
        {
            if (ol.M3stk > 0)
            {
                if (ol.Product.Category != ProductCategory.Product)
                {
                    if(m_dbUnit == "Pounds")
                        return (ol.M3stk / 2000).ToString("0.00");
                    else
                        return ol.M3stk.ToString("0.00");
                }
                else
                {
                    return ol.M3stk.ToString("0.00");
                }
            }
            else
            {
                if (m_dbUnit == "Pounds")
                    return (ol.Net / 2000).ToString("0.00");
                else
                    return ol.Net.ToString("0.00");
            }
        }
        /// <summary>
        /// Keeps the text before the first space; a value with no space is returned whole.
        /// </summary>
        private string GetZip(string s)
        {
            string[] split = s.Split(new Char[] { ' ' });
            if (split.Length > 0)
                s = split[0];
            return s;
        }

        private string GetCustomerID(Client client)
        {
            return client.RefNo.ToString();
        }

        /// <summary>
        /// Quotes are doubled before wrapping, as comma-separated files expect; for example He said
        /// "hi" becomes "He said ""hi""". A null argument throws.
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
        /// Column order must match the field order built in WriteTransactionSales.
        /// </summary>
        private string GetColumnNames()
        {
            return "Customer ID,Customer Name,Date,Ship to Name,Ship to Address-Line One,Ship to City,Ship to State,Ship to Zipcode,Customer PO,Number of Distributions,Quantity,Item ID,Description,Unit Price,Amount";
        }

        private string GetDBUnit()
        {
            string unit = string.Empty;

            GenericCollection col = new GenericCollection("AppSettings");
            col.Criteria = "RecordDeleted = 0 AND Name = 'AppDBUnit'";
            col.ReadCollection();
            
            // If several settings match, the last one wins; an unknown value shows a message and
            // keeps the earlier result, which is empty when it comes first.
            foreach(AppSetting setting in col)
            {
                if (setting.Value == "12")
                    unit = "Tons";
                else if (setting.Value == "8")
                    unit = "Pounds";
                else
                    MessageBox.Show("DB Unit is unknown.");
            }

            return unit;
        }        

        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // SCOPE_IDENTITY returns the new row's ID, and every order is stamped with it so that
            // undo can find them. The dates are written in ISO form.
            string exportedID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','Sage 100 ERP') SELECT SCOPE_IDENTITY()");
            foreach (Order order in colOrders)
                order.ExportedID = Convert.ToInt32(exportedID);
            colOrders.WriteCollection();
        }

        /// <summary>
        /// Also records the invoice range, taking the values from m_startingInvoiceNbr and
        /// m_lastInvoiceNbr, which the caller has already stepped back to the last number used.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders, int firstInvNbr, int lastInvNbr)
        {
            string exportedID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType, FirstInvoiceNumber, LastInvoiceNumber) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','Sage 100 ERP'," + m_startingInvoiceNbr.ToString() + "," + m_lastInvoiceNbr.ToString() + ") SELECT SCOPE_IDENTITY()");
            foreach (Order order in colOrders)
                order.ExportedID = Convert.ToInt32(exportedID);
            // Saves the stamped orders before the caller commits; on failure the caller's rollback
            // discards them together with the ExportedData row.
            colOrders.WriteCollection();
        }
    }
}
