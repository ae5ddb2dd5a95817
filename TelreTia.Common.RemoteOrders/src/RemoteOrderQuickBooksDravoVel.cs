/*
 * Writes selected weighing orders to a QuickBooks IIF file, a tab-separated text format, and
 * records the export in the database. ExportTransactionsWithIDs picks orders by an earlier export
 * ID or by a list of order IDs and opens the output file in the working path. For each order it
 * writes a vendor block through ExportClients and a check transaction through ExportTransactions.
 * These writers share m_ExportWriter, which must be open before they run. The file name, date
 * range, user and department fields set at the start are read later by RegisterExportTransactions.
 * UndoExportTransactions reverses a registration by marking the export undone and detaching its
 * orders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderQuickBooksDravoVel : RemoteOrder
    {
        private TextWriter m_ExportWriter = null;
        private ArrayList clientsWOproject = new ArrayList();
        private Dictionary<int, Client> clients = new Dictionary<int, Client>();
        private Dictionary<int, Project> projects = new Dictionary<int, Project>();
        private decimal totTaxAmount = default(decimal);
        /// <summary>
        /// The date range is copied from the arguments and stored in the ExportedData row; it plays
        /// no part in choosing which orders are read.
        /// </summary>
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;

        string m_FileName = "";
        int m_UserId = 0;
        int m_departmentID = 0;


        public RemoteOrderQuickBooksDravoVel(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }

        public override void ReadRemoteOrders()
        {
        }

        protected override void BuildFields()
        {
        }

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber,
            string remoteOrderLineNumber)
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
        /// Returns the number of transactions written, which is one per order read. When no order
        /// matches, it returns 0 before any file is created or any transaction is begun.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            int transactionsExported = 0;
           
            try
            {
                GenericCollection colOrders = new GenericCollection("Orders");
                // An exportedID above zero re-reads the orders of that earlier export. Otherwise
                // the comma list is used after SanitizeIdList has kept only whole numbers.
                colOrders.Criteria = (exportedID > 0 ? "RecordDeleted = '0' AND ExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIdList(OrderIDs) + ")");
                colOrders.ReadCollection();
                
                if (colOrders.Count == 0) return transactionsExported;
                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;
                
                // The name holds the current time to the second, month first. Because append is
                // false, an existing file with the same name is replaced, and code page 1252 fixes
                // the text encoding.
                m_FileName = "QuickBooksExport_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".IIF";
                m_ExportWriter = new StreamWriter(WorkingPath + "\\" + m_FileName, false, Encoding.GetEncoding(1252));

                // The transaction begins only after the orders are read and the file is opened.
                // Registration happens inside it, so a failure rolls back those database writes
                // and the exception is rethrown.
                Engine.BeginTransaction();

                foreach (Order order in colOrders)
                {       
                    //Export clients
                    ExportClients(order.Supplier);
                    //Export Transactions
                    transactionsExported += ExportTransactions(order, order.Supplier, order.Project, department);
                }

                // Only an exportedID of exactly 0 creates a new ExportedData row and restamps the
                // orders; a re-export by an existing ID only writes the file again.
                if (exportedID == 0)
                {
                    //Register all the exports in the database
                    RegisterExportTransactions(colOrders);
                }

                m_ExportWriter.Flush();
                m_ExportWriter.Close();

                Engine.CommitTransaction();

                return transactionsExported;
            }
            catch (Exception exc)
            {
                Engine.RollbackTransaction();
                throw exc;
            }
        }

        /// <summary>
        /// Drops every part that does not parse as an int and writes the rest in invariant form, so
        /// " 5, abc,12" becomes "5,12". Null or empty input is returned unchanged.
        /// </summary>
        private static string SanitizeIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids)) return ids;
            List<string> parts = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                    parts.Add(id.ToString(CultureInfo.InvariantCulture));
            }
            return string.Join(",", parts.ToArray());
        }

        /// <summary>
        /// Both updates run in one transaction. The ExportedData row gets the database server's
        /// current time in UndoneAt, and every order carrying that ExportedID is set back to NULL.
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
        /// Writes the IIF vendor header and one VEND row for the supplier. It runs once per order,
        /// so a supplier on several orders appears several times, each time with its own header.
        /// </summary>
        private void ExportClients(Client client)
        {
            // Header line
            m_ExportWriter.WriteLine("!VEND\tNAME\tREFNUM\tTIMESTAMP\tPRINTAS\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5\tVTYPE\tCONT1\tCONT2\tPHONE1\tPHONE2\tFAXNUM\tEMAIL\tNOTE\tTAXID\tLIMIT\tTERMS\tNOTEPAD\tSALUTATION\tCOMPANYNAME\tFIRSTNAME\tMIDINIT\tLASTNAME\tCUSTFLD1\tCUSTFLD2\tCUSTFLD3\tCUSTFLD4\tCUSTFLD5\tCUSTFLD6\tCUSTFLD7\tCUSTFLD8\tCUSTFLD9\tCUSTFLD10\tCUSTFLD11\tCUSTFLD12\tCUSTFLD13\tCUSTFLD14\tCUSTFLD15\t1099\tHIDDEN\tDELCOUNT");
            // Client data
            string line = "VEND\t";
            line += client.Name + "\t";             //Name
            line += client.RefNo.ToString() + "\t"; //RefNum
            line += string.Empty + "\t";            //TimeStamp - auto updated by QuickBooks
            line += client.Name + "\t";             //PrintAs
            //Address
            line += client.Address1 + "\t";
            // The second address line is the post office, a comma, the state, a space and the post
            // code, so post office A, state B and code 123 give "A, B 123".
            line += client.PostCode.PostOffice + ", " + client.State + " " + client.PostCode.Code + "\t";
            // Empty values still end with a tab, which keeps every later value under its header
            // column.
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            //Type
            line += string.Empty + "\t";
            //Contact
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            //Phone, FAX etc
            line += client.Tel1 + "\t";
            line += client.Tel2 + "\t";
            line += client.Fax1 + "\t";
            line += client.Email + "\t";
            line += client.Remarks + "\t";
            line += string.Empty + "\t";
            //Credit etc...
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            //Misc Custom Fields
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";

            //Write the client line
            m_ExportWriter.WriteLine(line);
        }

        private string GetState(string zip)
        {
            return "";
        }

        /// <summary>
        /// Writes the three IIF transaction header lines and then one TRNS, SPL and ENDTRNS block
        /// for the order. recordCounter starts at 1, so the start line is written on every call and
        /// the method always returns 1.
        /// </summary>
        private int ExportTransactions(Order order, Client client, Project project, Department department)
        {
            int recordCounter = 1;

            // Header line
            m_ExportWriter.WriteLine("!TRNS\tTRNSID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tMEMO\tCLEAR\tTOPRINT\tADDR1\tADDR2\tADDR3\tADDR4\tADDR5");
            m_ExportWriter.WriteLine("!SPL\tSPLID\tTRNSTYPE\tDATE\tACCNT\tNAME\tCLASS\tAMOUNT\tDOCNUM\tQNTY\tREIMBEXP");
            m_ExportWriter.WriteLine("!ENDTRNS");

            int transactionsExported = 0;

            if (recordCounter == 1)
            {
                //Invoice details
                WriteStartTransaction(order, client, project);
                recordCounter++;
            }
                //Invoice line
                WriteTransactionDetails(order);
                transactionsExported++;

            WriteEndTransaction();


            return transactionsExported;
        }

        private void WriteEndTransaction()
        {
            m_ExportWriter.WriteLine("ENDTRNS");
        }

        private void WriteStartTransaction(Order order, Client client, Project project)
        {
            string line = "TRNS\t";
            // DepRunningNo serves as the transaction ID, the document number and part of the memo.
            line += order.DepRunningNo.ToString() + "\t";
            line += "CHECK" + "\t";
            line += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            line += "Evleza Cash Drawer" + "\t";
            line += order.SupplierName + "\t";
            line += string.Empty + "\t";
            // This line carries the negative of the order's total net price and the split line
            // carries the positive total. For a total of 125.5 they read -125.50 and 125.50, so
            // the transaction sums to zero.
            line += (decimal.MinusOne * order.Lines.TotalNetPrice()).ToString("0.00") + "\t";
            line += order.DepRunningNo.ToString() + "\t";
            line += "Ticket # " + order.DepRunningNo.ToString() + "\t";
            line += "N" + "\t";
            line += "Y" + "\t";
            //Customer address
            line += order.SupplierName + "\t";
            line += order.SupplierAddress1 + "\t";
            // Unlike in ExportClients, the post office here is read from the supplier itself, not
            // from its post code.
            line += order.Supplier.PostOffice + ", " + order.Supplier.State + " " + order.Supplier.PostCode.Code + "\t";
            line += string.Empty + "\t";
            line += string.Empty + "\t";

            //Write the client line
            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// Writes the single SPL line that books the positive net total to Scrap Purchases, with a
        /// quantity of 0.
        /// </summary>
        private void WriteTransactionDetails(Order order)
        {
            //Service details
            string line = "SPL\t";
            line += order.DepRunningNo.ToString() + "\t";
            line += "CHECK" + "\t";
            line += order.S2_Datetime.ToString("MM/dd/yyyy") + "\t";
            line += "Scrap Purchases" + "\t";
            line += order.SupplierName + "\t";
            line += string.Empty + "\t";
            line += (order.Lines.TotalNetPrice()).ToString("0.00") + "\t";
            line += order.DepRunningNo.ToString() + "\t";
            line += "0" + "\t";
            line += "NOTHING" + "\t";

            m_ExportWriter.WriteLine(line);
        }

        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // Dates are written in ISO form, whatever the culture; SCOPE_IDENTITY returns the
            // new ExportedData ID.
            string ExportID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','QuickBooks') SELECT SCOPE_IDENTITY()");

            // Every order in the collection gets the new ExportedData ID, and WriteCollection
            // saves them all within the open transaction.
            foreach (Order order in colOrders)
                order.ExportedID = Convert.ToInt32(ExportID);

            colOrders.WriteCollection();
        }
    }
}
