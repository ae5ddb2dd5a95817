/*
 * Writes orders out as a pipe-separated text file, one line per exportable order line, and records
 * each new export batch in ExportedData. ExportTransactionsWithIDs picks the orders, opens the
 * file and starts a database transaction. It then hands each order with an exportable supplier to
 * ExportTransactions, which calls WriteTransactionDetails once for each exportable line.
 * GetEmployer fills the shared employer fields, which WriteTransactionDetails reads right after
 * calling it. For a fresh export, RegisterExportTransactions stamps the orders with the new batch
 * ID, and UndoExportTransactions clears that stamp again.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using TelreTia.Common;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using System.Globalization;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// The import-side overrides below have empty bodies, so this class only does work through its
    /// export and undo methods.
    /// </summary>
    public class RemoteOrderJSOUpload : RemoteOrder
    {
        /// <summary>
        /// Opened by ExportTransactionsWithIDs and written by WriteTransactionDetails, so a line
        /// can only be written during an export call; it is null before the first one.
        /// </summary>
        private System.IO.TextWriter m_ExportWriter = null;
        /// <summary>
        /// Used by Escape: inner quotes are doubled, and a value holding a comma, quote or newline
        /// is wrapped in quotes.
        /// </summary>
        private String QUOTE = "\"";
        private String ESCAPED_QUOTE = "\"\"";
        private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };
        /// <summary>
        /// GetEmployer overwrites all of these before WriteTransactionDetails reads them, so each
        /// line gets its own seller's values; they persist on the instance between lines.
        /// </summary>
        private string m_sellerEmployer = "unemployed";
        private string m_employerAddress = "unemployed";
        private string m_employerCity = "unemployed";
        private string m_employerState = "unemployed";
        private string m_employerZip = "unemployed";
        private string m_employerPhone = "none";
        /// <summary>
        /// Saved by ExportTransactionsWithIDs only so RegisterExportTransactions can build the
        /// ExportedData row from them.
        /// </summary>
        DateTime m_FromDate = DateTime.MinValue;
        DateTime m_ToDate = DateTime.MinValue;
        int m_UserId = 0;
        String m_FileName = "";
        int m_departmentID = 0; 

        /// <summary>
        /// Creates a new instance of RemoteOrderJSOUpload
        /// </summary>
        /// <param name="department">Department</param>
        /// <param name="importLocally">If Read, then import locally to database</param>
        public RemoteOrderJSOUpload(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }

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
        /// Returns the number of order lines written, not the number of orders. If exportedID &gt;
        /// 0, it re-reads the non-deleted orders already stamped with that batch. Otherwise it
        /// reads the IDs in OrderIDs; for example, "12, '15',x" becomes the criteria "Id in
        /// (12,15)".
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {

                GenericCollection colOrders = new GenericCollection("Orders");
                colOrders.Criteria = (exportedID > 0 ? "RecordDeleted = '0' AND LawExportedID = " + exportedID : "Id in (" + SanitizeIdList(OrderIDs) + ")");
                colOrders.ReadCollection();

                // Returns before any file is created or transaction begun when nothing matches.
                if (colOrders.Count == 0)
                    return 0;

                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;
                // The name carries month, day, year and 24-hour time to the second, so each run
                // normally gets its own file.
                m_FileName = "JSO_Upload_File_"+ DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".txt";

                // Code page 1252 is used, and append is false, so an existing file of the same
                // name is replaced.
                m_ExportWriter = new StreamWriter(LawPath + "\\" + m_FileName, false, System.Text.Encoding.GetEncoding(1252)); //latin-1                
                
                Engine.BeginTransaction();

                int exported = 0;
                foreach (Order order in colOrders)
                {
                    // Orders with a non-exportable supplier write no lines, but they stay in
                    // colOrders and are still stamped by RegisterExportTransactions.
                    if (order.Supplier.Exportable)
                        exported += ExportTransactions(order);
                }

                // Only exportedID exactly 0 creates a new batch row; a re-export of an existing
                // batch rewrites a file without registering anything.
                if(exportedID == 0)
                    RegisterExportTransactions(colOrders);

                // The file is flushed and closed before the commit, so the written lines are on
                // disk by the time the batch row is committed.
                m_ExportWriter.Flush();
                m_ExportWriter.Close();


                Engine.CommitTransaction();
                return exported;
            }
            catch (Exception e)
            {
                // The database work is undone and the exception is passed on to the caller.
                Engine.RollbackTransaction();
                throw e;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="exportedID"></param>
        public override void UndoExportTransactions(int exportedID)
        {
            // Marks the batch as undone with the server's time and clears the stamp on its orders.
            // Both updates run in one transaction, so either both apply or neither does;
            // afterwards the orders no longer match a batch-ID export.
            try
            {
                Engine.BeginTransaction();
                Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID);
                Engine.ExtecuteSQLReturnResult("UPDATE Orders SET LawExportedID = NULL WHERE LawExportedID = " + exportedID);
                Engine.CommitTransaction();
            }
            catch (Exception e)
            {
                Engine.RollbackTransaction();
                throw e;
            }
        }

        /// <summary>
        /// Keeps only the comma-separated pieces that parse as integers after trimming spaces and
        /// single quotes, and writes them back in invariant form. For example, "3, '7',abc" gives
        /// "3,7". Null or empty input is returned unchanged, and input with no valid piece gives
        /// "".
        /// </summary>
        private string SanitizeIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
                return ids;

            List<string> validIds = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(' ', '\''), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                    validIds.Add(id.ToString(CultureInfo.InvariantCulture));
            }
            return string.Join(",", validIds.ToArray());
        }

        /// <summary>
        /// Counts and writes one record per line whose product is marked Exportable; lines of other
        /// products are skipped silently.
        /// </summary>
        private int ExportTransactions(TelreTia.Common.BusinessObjects.Order order)
        {
            int exported = 0;

            foreach (OrderLine ol in order.Lines)
            {
                if (ol.Product.Exportable)
                {
                    this.WriteTransactionDetails(order, ol);
                    ++exported;
                }
            }
            return exported;
        }

        /// <summary>
        /// Field order here is the record layout: adding or removing a field shifts every later
        /// column. Each field ends with "|" except the last one.
        /// </summary>
        private void WriteTransactionDetails(Order order, OrderLine orderLine)
        {
            string sDetails = order.Department.Name.ToString() + "|";
            sDetails = sDetails + order.Department.Address1.ToString() + "|";

            // Keeps only the first space-separated token of the post code (see GetZip).
            string departmentZip = GetZip(order.Department.PostCode.ToString());

            sDetails = sDetails + order.Department.PostOffice.ToString() + ", " + order.Department.State + " " + departmentZip + "|";
            sDetails = sDetails + order.Department.Tel1.ToString() + "|";
            
            #region Seller info
            sDetails = sDetails + order.Supplier.FirstName.ToString() + "|";
            sDetails = sDetails + order.Supplier.MiddleName.ToString() + "|";
            sDetails = sDetails + order.Supplier.LastName.ToString() + "|";
            // Addresses longer than 25 characters are cut to their first 25.
            if (order.SupplierAddress1.Length > 25) // 25 limit on JSO
                sDetails = sDetails + order.SupplierAddress1.Substring(0, 25) + "|";
            else
                sDetails = sDetails + order.SupplierAddress1.ToString() + "|";
            sDetails = sDetails + order.Supplier.PostOffice.ToString() + "|";
            sDetails = sDetails + order.Supplier.State.ToString() + "|";

            string sellerZip = GetZip(order.Supplier.PostCode.ToString());

            sDetails = sDetails + sellerZip + "|";
            // In a custom format the "/" is replaced by the current culture's date separator, so
            // the output depends on the machine's culture.
            sDetails = sDetails + order.Supplier.DateOfBirth.ToString("MM/dd/yyyy") + "|";
                        
            // The race is upper-cased before matching, so case does not matter; an unmatched or
            // empty value leaves the field blank.
            switch (order.Supplier.Race.ToUpper())
            {
                case "ASIAN":
                    sDetails += "A|";
                    break;
                case "BLACK":
                    sDetails += "B|";
                    break;
                case "WHITE":
                    sDetails += "W|";
                    break;
                case "CAUCASIAN":
                    sDetails += "C|";
                    break;
                case "INDIAN":
                    sDetails += "I|";
                    break;
                case "OTHER":
                    sDetails += "O|";
                    break;
                case "HISPANIC":
                    sDetails += "W|";
                    break;                    
                default:
                    sDetails += "|";
                    break;
            }
            
            sDetails = sDetails + order.Supplier.Sex + "|";
            sDetails = sDetails + order.Supplier.Tel1 + "|";
            // GetEmployer must run before the next five fields are appended, because it sets the
            // address, city, state, zip and phone they read.
            sDetails = sDetails + this.GetEmployer(order.Supplier) + "|";
            sDetails = sDetails + m_employerAddress + "|";

            sDetails = sDetails + m_employerCity + "|";
            sDetails = sDetails + m_employerState + "|";
            sDetails = sDetails + m_employerZip + "|";

            sDetails = sDetails + m_employerPhone + "|";

            //driver license params
            sDetails += "DL|";
            sDetails = sDetails + order.Supplier.State.ToString() + "|";
            // The seller's own state is written as the licence state, followed by three empty
            // fields.
            sDetails = sDetails + order.Supplier.DriversLicenseNbr.ToString() + "|";
            sDetails += "|";
            sDetails += "|";
            sDetails += "|";           
            //height, weight, eye, hair
            sDetails = sDetails + order.Supplier.Height + "|";
            sDetails = sDetails + order.Supplier.Weight + "|";
            // Unlike race, eye and hair colours are compared without upper-casing, so only exact
            // upper-case values match; anything else gives "UNKNO" or "U".
            switch (order.Supplier.EyeColor)
            {
                case "BLACK":
                    sDetails += "BLK|";
                    break;
                case "BLUE":
                    sDetails += "BLU|";
                    break;
                case "BROWN":
                    sDetails += "BRO|";
                    break;
                case "GREEN":
                    sDetails += "GRN|";
                    break;
                case "GRAY":
                    sDetails += "GRY|";
                    break;
                case "HAZEL":
                    sDetails += "HAZ|";
                    break;
                case "MAROON":
                    sDetails += "MAR|";
                    break;
                case "MULTICOLORED":
                    sDetails += "MUL|";
                    break;
                default:
                    sDetails += "UNKNO|";
                    break;
            }
            switch (order.Supplier.HairColor)
            {
                case "BLACK":
                    sDetails += "BLK|";
                    break;
                case "BLONDE_STRAWBERRY":
                    sDetails += "BLN|";
                    break;
                case "BROWN":
                    sDetails += "BRO|";
                    break;
                case "GRAY_SALT_PEPPER":
                    sDetails += "GRY|";
                    break;
                case "GRAY":
                    sDetails += "GRY|";
                    break;
                case "MULTICOLORED":
                    sDetails += "MUL|";
                    break;
                case "OTHER":
                    sDetails += "OTH|";
                    break;
                case "RED/AUBURN":
                    sDetails += "RED|";
                    break;
                case "SANDY":
                    sDetails += "SDY|";
                    break;
                case "WHITE":
                    sDetails += "WHI|";
                    break;
                case "BALD_SHAVED":
                    sDetails += "BLD|";
                    break;
                default:
                    sDetails += "U|";
                    break;
            }
            #endregion


            sDetails = sDetails + order.Supplier.Marks.ToString() + "|";
            sDetails = sDetails + order.FinishedById.Name.ToString() + "|";
            sDetails = sDetails + order.DepRunningNo.ToString() + "|";
            // Uses the same date-separator culture rule noted for the date of birth.
            sDetails = sDetails + order.Finish_DateTime.ToString("MM/dd/yyyy HH:mm") + "|";
            sDetails += "P|";
            sDetails = sDetails + order.Vehicle.Year.ToString() + "|";
            sDetails = sDetails + order.Vehicle.Make.ToString() + "|";
            sDetails = sDetails + order.Vehicle.Model.ToString() + "|";
            sDetails = sDetails + order.Vehicle.Color.ToString() + "|";
            sDetails = sDetails + order.Vehicle.RegNo.ToString() + "|";
            sDetails = sDetails + order.Vehicle.State.ToString() + "|";

            // Empty trailer values and an empty vehicle state are written as "NA" instead of a
            // blank field.
            if (order.TrailerMake == string.Empty)
                sDetails += "NA|";
            else
                sDetails = sDetails + order.TrailerMake.ToString() + "|";

            if (order.TrailerModel == string.Empty)
                sDetails += "NA|";
            else
                sDetails = sDetails + order.TrailerModel.ToString() + "|";

            if (order.TrailerTag == string.Empty)
                sDetails += "NA|";
            else
                sDetails = sDetails + order.TrailerTag.ToString() + "|";

            if (order.Vehicle.State == string.Empty)
                sDetails += "NA|";
            else
                sDetails = sDetails + order.Vehicle.State.ToString() + "|";


            // This stamp is the time of export, not a time taken from the order.
            sDetails = sDetails + DateTime.Now.ToString("MM/dd/yyyy HH:mm") + "|";

            sDetails = sDetails + order.AmountPaidCash.ToString() + "|";
            sDetails = sDetails + order.AmountPaidCheck.ToString() + "|";
            if (order.Custom1 != "0" || order.Custom1 != string.Empty)
                sDetails = sDetails + order.Custom1.ToString() + "," + order.CheckMadeTo.ToString() + "|";

            sDetails = sDetails + orderLine.WheighingNo.ToString() + "|";
            // The line count is the order's total lines, including lines skipped as
            // non-exportable.
            sDetails = sDetails + order.Lines.Count.ToString() + "|";
            if (orderLine.Product.ProductGroup.Name == "RESTRICTED")
                sDetails += "R|";
            else
                sDetails += "M|";

            sDetails = sDetails + orderLine.ProductName + "|";
            sDetails = sDetails + orderLine.Notes.ToString() + "|";
            sDetails += "|";
            sDetails += "|";
            sDetails += "|";
            sDetails = sDetails + orderLine.TotalNetPrice().ToString() + "|";

            // M3stk > 0 picks both the unit label and the value. For example, M3stk 4 gives
            // "QUANTITY|4|"; M3stk 0 gives "WEIGHT|" followed by Net.
            if (orderLine.M3stk > 0)
                sDetails += "QUANTITY|";
            else
                sDetails += "WEIGHT|";

            if (orderLine.M3stk > 0)
                sDetails = sDetails + orderLine.M3stk.ToString() + "|";
            else
                sDetails = sDetails + orderLine.Net.ToString() + "|";

            // Any check amount above zero marks the line CHECK, even when cash was also paid.
            if (order.AmountPaidCheck > 0)
                sDetails += "CHECK|";
            else
                sDetails += "CASH|";

            // Only the exact string "True" gives YES; any other value, including "true", gives NO.
            if(order.Custom2 == "True")
                sDetails += "YES";
            else
                sDetails += "NO";


            m_ExportWriter.WriteLine(sDetails);

            
        }

        /// <summary>
        /// Returns the employer name and, as a side effect, sets the five employer contact fields.
        /// Empty, "SELF", "SELFEMPLOYEE" and "UNEMPLOYEE" all become "self-employed", and so do all
        /// five fields. Any other employer keeps its phone, or gets "unknown" when the phone is
        /// empty; address, city, state and zip are always "unknown".
        /// </summary>
        private string GetEmployer(Client seller)
        {
           
            if ((seller.Employeer == string.Empty) || 
                (seller.Employeer == "SELF") ||
                (seller.Employeer == "SELFEMPLOYEE") ||
                (seller.Employeer == "UNEMPLOYEE"))
                 m_sellerEmployer = "self-employed";
             else
                 m_sellerEmployer = seller.Employeer;


            if (m_sellerEmployer == "self-employed")
            {
                m_employerPhone = "self-employed";
                m_employerAddress = "self-employed";
                m_employerCity = "self-employed";
                m_employerState = "self-employed";
                m_employerZip = "self-employed";
            }
            else
            {
                if (seller.EmployeerPhone == string.Empty)
                    m_employerPhone = "unknown";
                else
                    m_employerPhone = seller.EmployeerPhone;

                m_employerAddress = "unknown";
                m_employerCity = "unknown";
                m_employerState = "unknown";
                m_employerZip = "unknown";

            }

            return m_sellerEmployer;
        }

        /// <summary>
        /// Example: a"b,c first becomes a""b,c, and because it then still holds a comma and quotes
        /// it is wrapped as "a""b,c".
        /// </summary>
        private String Escape(String s)
        {
            if (s.Contains(QUOTE))
                s = s.Replace(QUOTE, ESCAPED_QUOTE);
            if (s.IndexOfAny(CHARACTERS_THAT_MUST_BE_QUOTED) > -1)
                s = QUOTE + s + QUOTE;
            return s;
        }

        /// <summary>
        /// Split always returns at least one element, so the first token is always taken: "12345
        /// 6789" gives "12345", and "" stays "".
        /// </summary>
        private string GetZip(string s)
        {
            string[] sa = s.Split(Convert.ToChar(' '));
            if (sa.Length > 0)
                s = sa[0];

            return s;        
        }

        /// <summary>
        /// Called by ExportTransactionsWithIDs inside its open transaction, so the batch row and
        /// the stamps commit or roll back with the export.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // SELECT SCOPE_IDENTITY() returns the ID of the row just inserted, and Convert.ToInt32
            // turns that result into the batch ID. The dates are written in invariant ISO-style
            // form so the server reads them the same way under any culture.
            string result = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId + ",'" + m_FileName + "','JSO Daily Upload') SELECT SCOPE_IDENTITY()");
            // Every order read is stamped with the same batch ID, whether or not it produced
            // lines, and WriteCollection then saves the stamps.
            foreach (Order order in colOrders)
                order.LawExportedID = Convert.ToInt32(result);
            colOrders.WriteCollection();
        }
    }
}
