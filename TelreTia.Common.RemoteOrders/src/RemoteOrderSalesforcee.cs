/*
 * Exports orders to a CSV file and records the batch in the database. ExportTransactionsWithIDs
 * selects orders either by an existing batch ID or by a comma-separated ID list cleaned by
 * SanitizeIdList. It then opens the file in the working path and writes a header via WriteHeader
 * and one row per order via WriteTransaction. For a new batch, RegisterExportTransactions inserts
 * an ExportedData record and stamps the written orders with its ID, after which the file is closed
 * and the database transaction committed. UndoExportTransactions reverses a batch by marking its
 * record undone and clearing the orders' ExportedID.
 */
using System;
using System.Runtime.Remoting;
using System.Globalization;
using System.IO;
using System.Linq;

using TelreTia.Common;
using TelreTia.Common.BusinessObjects;

using TelreTia.Common.DBEngine;
using System.Windows.Forms;
using System.Collections.Generic;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Writes one CSV row per order for the sales system. A single export writes at most 50 rows.
    /// </summary>
    public class RemoteOrderSalesforcee : RemoteOrder
    {
        #region Fields

        /// <summary>
        /// Opened by ExportTransactionsWithIDs and used by WriteHeader and WriteTransaction, so
        /// those two can only run while an export is in progress.
        /// </summary>
        private System.IO.TextWriter m_ExportWriter = null;

        private Dictionary<long, Client> clients = new Dictionary<long, Client>();
        private Dictionary<int, Project> projects = new Dictionary<int, Project>();
        private Dictionary<int, Product> products = new Dictionary<int, Product>();
        /// <summary>
        /// The date range is kept only for the batch record written by RegisterExportTransactions;
        /// the rows themselves use each order's finish date.
        /// </summary>
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;

        /// <summary>
        /// Stored so the batch record names the file that was written.
        /// </summary>
        private string m_FileName = "";

        private int m_UserId = 0;
        private int m_departmentID = 0;

        #endregion

        #region Constructors

        public RemoteOrderSalesforcee(Department department, bool importLocally) : base(department, importLocally) 
        { 

        }

        #endregion

        /// <summary>
        /// These overrides do nothing in this exporter, and ProcessInput always returns null.
        /// </summary>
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
        /// With exportedID above zero, the non-deleted orders of that batch are written again and
        /// no new batch is recorded; with zero, the orders in OrderIDs are written and registered.
        /// Returns the number of rows written.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {

            try
            {
                GenericCollection colOrders = new GenericCollection("Orders");
                // Non-numeric IDs are dropped by SanitizeIdList; if none remain, or OrderIDs is
                // null, the clause becomes "Id in ()".
                colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIdList(OrderIDs) + ")";

                colOrders.ReadCollection();

                // With no matching orders, no file is created and no batch is recorded.
                if (colOrders.Count == 0) return 0;

                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;

                // The name carries the current local time down to the second, and the same name is
                // later stored in the batch record.
                m_FileName = "SalesforceExport_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".csv";
                // Overwrites any file of that name rather than appending, using code page 1252.
                m_ExportWriter = new StreamWriter(this.WorkingPath + "\\" + m_FileName, false, System.Text.Encoding.GetEncoding(1252));

                // The batch insert and the order updates share this transaction, so they commit
                // together or roll back together.
                Engine.BeginTransaction();

                WriteHeader();

                int transactionsWritten = 0;
                foreach (Order order in colOrders)
                {
                    this.WriteTransaction(order);
                    transactionsWritten++;
                    // The loop stops after the 50th row.
                    if(transactionsWritten > 49)
                    {
                        break;
                    }
                }
                //only if not an existing batch - register the export
                if (exportedID == 0) RegisterExportTransactions(colOrders);

                m_ExportWriter.Flush();
                m_ExportWriter.Close();

                Engine.CommitTransaction();

                return transactionsWritten;

            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        private void WriteHeader()
        {
            m_ExportWriter.WriteLine("Ticket Nbr, Date, Client, Project, Job Nbr, Product, Net Weight, Net Price, Project Ordered Qty, Project Delivered Qty, Project Remaining Qty, Surcharge Subtotal");
        }

        private void WriteTransaction(Order order)
        {
            bool isClinker = false; decimal surchargeTotalValue = 0.00m;
            // Delivered and ordered quantities come from the project, so every order of the same
            // project shows the same project totals.
            decimal delivered = order.Project.DeliveredQuantity;

            foreach (OrderLine o in order.Lines)
            {
                // Per the inline note, product type 3 is a surcharge. If several lines are
                // surcharges, the last one's amount wins.
                if (o.Product.ProductType.ID == 3)//1 == Sales, 3 == Surcharge
                {
                    surchargeTotalValue = o.BaseAmount;
                    isClinker = true;
                }
            }

            // Columns follow the header's order. Client, project and product names are quoted with
            // inner quotes doubled, so Big "A" becomes "Big ""A""".
            string line = order.DepRunningNo.ToString() + ",";
            line += order.Finish_DateTime.ToString("MM/dd/yyyy") + ",";
            line += "\"" + order.Client.Name.Replace("\"", "\"\"") + "\",";
            line += "\"" + order.Project.Name.Replace("\"", "\"\"") + "\",";
            line += order.Project.Code + ",";
            // Only the first line's product is named, so the order needs at least one line.
            line += "\"" + order.Lines[0].Product.Name.Replace("\"", "\"\"") + "\",";

            // Weights are divided by 2000 for the output. When an order has a surcharge line, the
            // net weight is halved as well. Example: 8000 becomes 8000 / 2000 / 2 = 2.
            if (isClinker)
                line += (order.Lines.TotalNet() / 2000 / 2).ToString() + ",";
            else
                line += (order.Lines.TotalNet() / 2000).ToString() + ",";

            // Unlike the weights, the net price is written without dividing by 2000.
            line += order.Lines.TotalNetPrice().ToString() + ",";
            line += (order.Project.OrderedQuantity / 2000).ToString() + ",";
            line += (delivered / 2000).ToString() + ",";
            // Remaining quantity is ordered minus delivered, converted the same way. It goes
            // negative when more was delivered than ordered.
            line += ((order.Project.OrderedQuantity - delivered) / 2000).ToString() + ",";
            // Stays 0 when the order has no surcharge line.
            line += surchargeTotalValue.ToString();
            
            m_ExportWriter.WriteLine(line);
        }

        public override void UndoExportTransactions(int exportedID)
        {
            try
            {
                Engine.BeginTransaction();

                // The batch record is kept but stamped with the server's current time, and
                // clearing ExportedID makes its orders selectable for a new export.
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

        #region Private Methods
        private static string SanitizeIdList(string ids)
        {
            // Null or empty input is returned unchanged. Other entries are trimmed, kept only if
            // they parse as integers, and rewritten in invariant form, so "12, x ,007" becomes
            // "12,7".
            if (string.IsNullOrEmpty(ids)) return ids;

            List<string> parts = new List<string>();
            foreach (string part in ids.Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                    parts.Add(id.ToString(CultureInfo.InvariantCulture));
            }
            return string.Join(",", parts);
        }

        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            //Register that this data was already exported
            string exportID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','Salesforce') SELECT SCOPE_IDENTITY()");

            //Update the orders with this export's ID
            int c = 0;
            // Orders beyond the first 50 keep no ExportedID, so they can be picked up by a later
            // export.
            foreach (Order order in (PersistentCollection)colOrders)
            {
                if (c < 50)
                {
                    order.ExportedID = Convert.ToInt32(exportID);
                    c++;
                }
                else
                {
                    break;
                }
            }

            // Saves the changed ExportedIDs inside the transaction opened by the caller.
            colOrders.WriteCollection();
        }
        #endregion
    }
}
