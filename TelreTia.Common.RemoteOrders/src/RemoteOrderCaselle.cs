/*
 * Writes the orders of a department to a comma-delimited Windows-1252 text file in the working
 * folder and records each new export run in ExportedData. ExportTransactionsWithIDs picks orders
 * by an earlier batch ID or by a list of order IDs. It writes one line per order line through
 * ExportTransactions and WriteTransactionDetails, then for a new export stamps the written orders
 * with a new batch ID in RegisterExportTransactions, all in one database transaction.
 * UndoExportTransactions reverses that stamp, and the other overrides do nothing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
using IdentityModel.Client;
using RestSharp;
using System.Diagnostics.Eventing;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Caselle interface for exporting transactions to a text file
    /// </summary>
    public class RemoteOrderCaselle : RemoteOrder
    {
        /// <summary>
        /// Opened anew by each export and used by WriteTransactionDetails to write lines; it stays
        /// null until the first export.
        /// </summary>
        private TextWriter m_ExportWriter = null;
        /// <summary>
        /// This field and the three after it are set by each export run only so that
        /// RegisterExportTransactions can write them into the ExportedData row.
        /// </summary>
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;
        private string m_FileName = "";
        private int m_UserId = 0;
        private int m_departmentID = 0;
        private bool cancelTitle = false;
        private string addpassword = String.Empty;
        private string addusername = String.Empty;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="department"></param>
        /// <param name="importLocally"></param>
        public RemoteOrderCaselle(Department department, bool importLocally)
            : base(department, importLocally)
        {

        }

        /// <summary>
        /// Reads the remote orders
        /// </summary>
        public override void ReadRemoteOrders()
        {

        }

        /// <summary>
        /// builds the fields for the interface form according to the properties set in the existing input fields
        /// for every interface we need to re-implement this method
        /// </summary>
        protected override void BuildFields()
        {
        }

        /// <summary>
        /// Process the input field(s)
        /// </summary>
        /// <returns></returns>
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }

        /// <summary>
        /// Export orders to the remote system
        /// </summary>
        protected override void ProcessOutput()
        {
        }

        /// <summary>
        /// Releases the resources allocated to remote order
        /// </summary>
        public override void Dispose()
        {
        }


        /// <summary>
        /// Writes the order into a export file - txt file with comma delimiters
        /// </summary>
        /// <param name="dateFrom"></param>
        /// <param name="dateTo"></param>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                // Keeps only entries that parse as integers, re-formatted by ToString, so " 12,
                // x,7" becomes 12 and 7 and a null list gives no IDs.
                List<string> orderIdList = new List<string>();
                foreach (string orderId in (OrderIDs ?? string.Empty).Split(','))
                {
                    int parsedId;
                    if (int.TryParse(orderId.Trim(), out parsedId))
                        orderIdList.Add(parsedId.ToString());
                }

                GenericCollection colOrders = new GenericCollection("Orders");
                // A positive exportedID re-reads an earlier batch and skips deleted orders;
                // otherwise the parsed ID list selects the orders. Orders with any payment flag
                // set are excluded either way.
                if (exportedID > 0)
                    colOrders.Criteria = "RecordDeleted = '0' AND Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND ExportedID = " + exportedID.ToString();
                else
                    colOrders.Criteria = "Payment = '0' AND PaymentCard = '0' AND PaymentCheck = '0' AND Id in (" + string.Join(",", orderIdList) + ")";
                colOrders.ReadCollection();

                // Returning here, before the file is opened and the transaction begins, means an
                // empty selection leaves no file and no ExportedData row.
                if (colOrders.Count == 0)
                    return 0;
                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;
                // The name is stamped to the second, so two exports in the same second share a
                // name and the second run overwrites the first.
                m_FileName = "Caselle_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".txt";
                Encoding encode = Encoding.GetEncoding(1252);
                // Passing false overwrites any existing file of the same name instead of appending
                // to it.
                m_ExportWriter = new StreamWriter(WorkingPath + "\\" + m_FileName, false, encode);

                Engine.BeginTransaction();
                int counter = 0;

                foreach (Order order in colOrders)
                {
                    // One order line whose product is not exportable drops the whole order, and a
                    // client that is not exportable drops all its orders. The counter adds order
                    // lines, not orders.
                    bool exportTransactions = true;
                    if (order.Client.Exportable)
                    {
                        foreach (OrderLine orderLine in order.Lines)
                        {
                            if (!orderLine.Product.Exportable)
                                exportTransactions = false;
                        }
                        if (exportTransactions)
                            counter += ExportTransactions(order);
                    }
                }
                // Only a fresh export creates a batch; re-exporting an existing batch leaves the
                // orders' ExportedID untouched.
                if (exportedID == 0)
                    RegisterExportTransactions(colOrders);

                m_ExportWriter.Flush();
                m_ExportWriter.Close();

                Engine.CommitTransaction();

                return counter;
            }
            catch (Exception exp)
            {
                // A rollback undoes the database changes, but a file that was already written
                // stays on disk.
                Engine.RollbackTransaction();
                throw exp;
            }
        }

        /// <summary>
        /// Undos a previous export
        /// </summary>
        /// <param name="exportedID"></param>
        public override void UndoExportTransactions(int exportedID)
        {
            try
            {
                Engine.BeginTransaction();

                // Both updates share one transaction, so a batch is marked undone only if its
                // orders are released too. Released orders then have a NULL ExportedID and can be
                // selected again by ID.
                Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());
                Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL WHERE ExportedID = " + exportedID.ToString());

                Engine.CommitTransaction();
            }
            catch (Exception exp)
            {
                Engine.RollbackTransaction();
                throw exp;
            }
        }



        private int ExportTransactions(Order order)
        {
            int counter = 0;
            // Each order line becomes one output line, and the count returned is the number of
            // lines written.
            foreach (OrderLine orderLine in order.Lines)
            {
                WriteTransactionDetails(orderLine);
                counter++;
            }
            return counter;
        }

        private void WriteTransactionDetails(OrderLine orderLine)
        {
            string strLine = string.Empty;
            // Fields are running number, date, client reference, client name, product reference,
            // product name and amount with two decimals. Each field is followed by a comma,
            // including the last one, so every line ends with a trailing comma.
            strLine = strLine + string.Format("{0},", orderLine.Order.DepRunningNo.ToString());
            // The delivery date is used when it is set; DateTime.MinValue means unset, and the
            // finish time is written instead.
            strLine = strLine + string.Format("{0},", (orderLine.Order.DeliveryDate != DateTime.MinValue ? orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") : orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy")));
            strLine = strLine + string.Format("{0},", orderLine.Order.Client.RefNo.ToString());
            strLine = strLine + string.Format("{0},", orderLine.Order.Client.Name);
            strLine = strLine + string.Format("{0},", orderLine.Product.RefNo.ToString());
            strLine = strLine + string.Format("{0},", orderLine.Product.Name);
            strLine = strLine + string.Format("{0},", orderLine.BaseAmount.ToString("0.00"));
            m_ExportWriter.WriteLine(strLine);
        }

        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // Appending SELECT SCOPE_IDENTITY() returns the new row's ID, which is used as the
            // batch ID. The dates use the invariant culture so the text does not depend on the
            // local culture.
            string exportedID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID.ToString()
                + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','Caselle') SELECT SCOPE_IDENTITY()");

            // This loop repeats the exportability test from ExportTransactionsWithIDs, so only
            // orders actually written get the batch ID. The two tests must be kept identical.
            foreach (Order order in colOrders)
            {
                bool exportTransactions = true;
                if (order.Client.Exportable)
                {
                    foreach (OrderLine orderLine in order.Lines)
                    {
                        if (!orderLine.Product.Exportable)
                            exportTransactions = false;
                    }
                    if (exportTransactions)
                        order.ExportedID = Convert.ToInt32(exportedID);
                }
            }
            // Saves the new ExportedID values inside the caller's transaction, so they are
            // committed or rolled back together with the ExportedData row.
            colOrders.WriteCollection();
        }

    }
}
