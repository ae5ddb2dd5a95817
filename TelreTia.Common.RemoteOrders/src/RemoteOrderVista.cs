/*
 * Writes the chosen orders to a comma-separated text file, one record per order line, and records
 * the export in the database. ExportTransactionsWithIDs picks the orders, opens the file in the
 * working path and starts a database transaction. ExportTransactions then walks each order, sets
 * the haul-charge flag and writes its lines through WriteTransactionDetails, whose weight helpers
 * keep state in instance fields from one line to the next. A fresh export is logged in
 * ExportedData and stamped on its orders before the commit, and UndoExportTransactions reverses
 * that stamp.
 */
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace TelreTia.Common.RemoteOrders
{
    #region      **    Structures     **

    class QParams
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// Property names keep the snake_case keys of an OAuth 2.0 token response, so a JSON
    /// deserializer can map them by name; expires_in is a lifetime in seconds.
    /// </summary>
    public class VismaNXT_Token_Response
    {
        public string access_token { get; set; }
        public int expires_in { get; set; }
        public string token_type { get; set; }
        public string scope { get; set; }
    }

    #endregion

    /// <summary>
    /// Export file with the following extension - .txt
    /// </summary>
    public class RemoteOrderVista : RemoteOrder
    {
        #region	        **      Class variables       **

        /// <summary>
        /// Opened in ExportTransactionsWithIDs before any record is written, since
        /// WriteTransactionDetails writes straight to it.
        /// </summary>
        TextWriter m_ExportWriter = null;
        string QUOTE = "\"";
        string ESCAPED_QUOTE = "\"\"";
        /// <summary>
        /// Escape doubles each quote and wraps a value in quotes when it holds any of these three
        /// characters.
        /// </summary>
        char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };

        DateTime m_FromDate = DateTime.MinValue;
        DateTime m_ToDate = DateTime.MinValue;
        int m_UserId = 0;
        string m_FileName = "";
        int m_departmentID = 0;
        /// <summary>
        /// Ticket number for the first column; it starts at 1, rises by one per order and is not
        /// reset, so a second export on the same instance continues the numbering.
        /// </summary>
        int m_Tickets = 1;
        /// <summary>
        /// Tare and gross keep their last non-zero scale weight, so a line with a zero weight
        /// reuses the value from an earlier line, even one from an earlier order.
        /// </summary>
        decimal m_TareWeight = 0;
        decimal m_GrossWeight = 0;
        decimal m_NetWeight = 0;
        bool m_HaulChargeTicket = false;

        #endregion

        //***************  Constructors ***************//
        public RemoteOrderVista(Department department, bool importLocally) : base(department, importLocally) { }
        public override void ReadRemoteOrders() { }
        protected override void BuildFields() { }
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber) { return null; }
        protected override void ProcessOutput() { }
        public override void Dispose() { }
      
        //********************   Vista Export  ********************//
        #region     ************     Vista Export   *************  //

        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                // Trims each entry and keeps only those that parse as int, so the IN list holds
                // numbers only; " 12, x,7" becomes "12,7".
                string safeOrderIDs = string.Join(",", (OrderIDs ?? string.Empty).Split(',').Select(id => id.Trim()).Where(id => { int value; return int.TryParse(id, out value); }));

                GenericCollection colOrders = new GenericCollection(OrderClassInfo.ClassName);
                // A positive exportedID re-reads an existing batch, skipping deleted orders;
                // otherwise the orders are chosen by the id list.
                colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() : "Id in (" + safeOrderIDs + ")";
                colOrders.ReadCollection();

                if (colOrders.Count == 0) return 0;                                                   // no orders to export

                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;
                // The name carries the time to the second, and the writer opens with append false,
                // so an export in the same second would replace the earlier file.
                m_FileName = "Vista_Upload_File_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".txt";

                m_ExportWriter = new StreamWriter(WorkingPath + "\\" + m_FileName, false, Encoding.GetEncoding(1252));
                
                // Begun before writing so the ExportedData insert and the order updates commit or
                // roll back together; the text file is outside the transaction.
                Engine.BeginTransaction();

                ExportTransactions(colOrders);
                if (exportedID == 0)
                    RegisterExportTransactions(colOrders);

                m_ExportWriter.Flush();
                m_ExportWriter.Close();

                Engine.CommitTransaction();

                // Returns the counter after the last order: on a new instance, three orders are
                // written as tickets 1 to 3 and 4 is returned.
                return m_Tickets;
            }
            catch (Exception error)
            {
                Engine.RollbackTransaction();
                throw error;
            }
        }
        /// <summary>
        /// Reverses an export in one transaction: the ExportedData row gets its undo time and the
        /// orders lose their ExportedID, so they can be picked by id again.
        /// </summary>
        public override void UndoExportTransactions(int exportedID)
        {
            try
            {
                Engine.BeginTransaction();

                // Update exported flag in ExportedData
                Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());

                // Clear exported ID in orders
                Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL WHERE ExportedID = " + exportedID.ToString());

                Engine.CommitTransaction();
            }
            catch (Exception error)
            {
                Engine.RollbackTransaction();
                throw error;
            }
        }



        /// <summary>
        /// The haul flag is set before any line is written, because every line of the order prints
        /// it; the counter and flag then move on to the next order.
        /// </summary>
        private void ExportTransactions(GenericCollection colOrders)
        {
            foreach (Order order in colOrders)
            {
                CheckIfHaulCharge(order);

                foreach (OrderLine ol in order.Lines)
                    WriteTransactionDetails(order, ol);

                m_Tickets++;
                m_HaulChargeTicket = false;
            }
        }

        /// <summary>
        /// Sets the flag when any line's product has CalcFormulaId 100 and never clears it;
        /// ExportTransactions clears it.
        /// </summary>
        private bool CheckIfHaulCharge(Order order)
        {
            foreach (OrderLine ol in order.Lines)
            {
                if (ol.Product.CalcFormulaId == 100) m_HaulChargeTicket = true;
            }
            return m_HaulChargeTicket;
        }


        /// <summary>
        /// One comma-joined record per order line. Values are passed through Escape, so a comma in
        /// a name or address is quoted and stays in its column. Field positions are fixed, so adding or
        /// removing a field moves all the later columns.
        /// </summary>
        private void WriteTransactionDetails(Order order, OrderLine orderLine)
        {
            List<string> fields = new List<string>();

            fields.Add(m_Tickets.ToString());
            fields.Add("A");
            fields.Add(order.DepRunningNo.ToString());
            fields.Add(order.Department.RefNo.ToString());
            fields.Add("C");
            fields.Add(orderLine.Order.DeliveryDate != DateTime.MinValue ? orderLine.Order.DeliveryDate.ToString("MM/dd/yyyy") : orderLine.Order.Finish_DateTime.ToString("MM/dd/yyyy"));
            fields.Add(order.RecordCreated.ToString("HH:mm"));
            fields.Add(order.VehicleRegNo);
            fields.Add(order.Haulier.Name);
            fields.Add(order.Client.RefNo.ToString());
            AddEmpty(fields, 1);
            fields.Add(order.Project.Address1);
            fields.Add(order.Project.Address2);
            AddEmpty(fields, 5);
            fields.Add(order.Project.Address2);
            fields.Add("LB");

            // With S2 12000 and S1 4000 a line writes 12000 and 4000; a following line with S2 0
            // writes 12000 again.
            fields.Add(GetGrossWeight(orderLine).ToString("0"));
            fields.Add(GetTareWeight(orderLine).ToString("0"));
            // GetNet also sets m_NetWeight, which the quantity column below divides, so it must
            // run before that column.
            fields.Add(GetNet(orderLine));
            fields.Add("A");
            AddEmpty(fields, 3);
            fields.Add(m_HaulChargeTicket ? "H" : "N");
            AddEmpty(fields, 1);
            fields.Add(order.User.Name);
            fields.Add("N");
            AddEmpty(fields, 3);

            fields.Add(orderLine.Product.Name);
            // Net divided by 2000 to two decimals; a net of 5000 gives 2.50.
            fields.Add((m_NetWeight / 2000).ToString("0.00"));
            fields.Add("TON");
            fields.Add("0");
            fields.Add("0");
            fields.Add("Y");
            fields.Add(order.Client.TaxExempt ? "NTX" : "MORG");
            AddEmpty(fields, 4);
            fields.Add("0");
            AddEmpty(fields, 1);
            fields.Add("A");
            AddEmpty(fields, 5);
            fields.Add(GetGrossWeight(orderLine).ToString("0"));
            AddEmpty(fields, 6);

            fields.Add(order.Project.Name);
            fields.Add("2");
            AddEmpty(fields, 2);
            fields.Add("1");
            fields.Add("2");
            fields.Add("1");
            AddEmpty(fields, 1);
            fields.Add("1");
            fields.Add("1");
            AddEmpty(fields, 1);
            fields.Add(order.Project.Name);
            AddEmpty(fields, 1);
            fields.Add(GetProductCategory(orderLine.Product));

            string exportString = string.Join(",", fields.Select(Escape));

            m_ExportWriter.WriteLine(exportString);
        }

        private void AddEmpty(List<string> fields, int count)
        {
            for (int i = 0; i < count; i++)
                fields.Add(string.Empty);
        }



        private decimal GetGrossWeight(OrderLine ol)
        {
            if (ol.S2_Weight != 0)
                m_GrossWeight = ol.S2_Weight;
            return m_GrossWeight;
        }

        private decimal GetTareWeight(OrderLine ol)
        {
            if (ol.S1_Weight != 0)
                m_TareWeight = ol.S1_Weight;
            return m_TareWeight;
        }

        private string GetProductCategory(Product product)
        {
            if (product.CalcFormulaId == 0)
                return "P";
            else if (product.CalcFormulaId == 100)  //  product is haul charge
                return "T";
            else
                return "O";
        }



        private string GetNet(OrderLine ol)
        {
            // A positive M3stk takes precedence over Net, and zero or less falls back to Net;
            // m_NetWeight gets the same value that is returned.
            if (ol.M3stk > 0)
            {
                m_NetWeight = ol.M3stk;
                return ol.M3stk.ToString("0.00");
            }
            else
            {
                m_NetWeight = ol.Net;
                return ol.Net.ToString("0.00");
            }
        }

        private string Escape(string s)
        {
            // Quotes are doubled first and the value is then wrapped: a"b becomes "a""b", and Main
            // St, 5 becomes "Main St, 5".
            if (s.Contains(QUOTE))
                s = s.Replace(QUOTE, ESCAPED_QUOTE);
            if (s.IndexOfAny(CHARACTERS_THAT_MUST_BE_QUOTED) > -1)
                s = QUOTE + s + QUOTE;
            return s;
        }

        private string GetZip(string s)
        {
            // customizable method to remove extra data such as "DK-4000 Roskilde"
            string[] split = s.Split(' ');
            // Split always returns at least one element, so the result is the text before the
            // first space, or the whole string when there is none: "1234 Town" gives "1234".
            if (split.Length > 0) s = split[0];
            return s;
        }

        /// <summary>
        /// Inserts one ExportedData row with dates in invariant ISO form and reads back its
        /// identity. It then stamps that id on each order and saves them inside the caller's
        /// transaction.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // Insert destination in ExportedData
            string iExportedIDString = Engine.ExtecuteSQLReturnResult(@"INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','Vista') SELECT SCOPE_IDENTITY()");

            // Update orders with exported ID
            foreach (Order order in colOrders)
                order.ExportedID = Convert.ToInt32(iExportedIDString);

            colOrders.WriteCollection();
        }
        
        #endregion
    }
}
