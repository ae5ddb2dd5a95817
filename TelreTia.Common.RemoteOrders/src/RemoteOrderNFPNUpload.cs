/*
 * Writes the chosen orders to a comma-separated upload file, one row per qualifying order line,
 * and records the batch in the database. ExportTransactionsWithIDs loads the orders, opens a
 * timestamped file under LawPath, writes the header and hands each order to ExportTransactions,
 * which filters its lines and calls WriteTransactionDetails for each. For a new batch,
 * RegisterExportTransactions then inserts an ExportedData row and stamps the orders with its ID,
 * reading the fields that ExportTransactionsWithIDs set first. UndoExportTransactions reverses
 * that stamp, and the inherited import members do nothing.
 */
using System;
using System.Globalization;
using System.Text;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.IO;
using System.Collections.Generic;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Export orders for the North Florida Pawn Network
    /// </summary>
	public class RemoteOrderNFPNUpload : RemoteOrder
	{
        #region Declaration
        /// <summary>
        /// Open only while ExportTransactionsWithIDs runs, and WriteTransactionDetails writes every
        /// row through it.
        /// </summary>
        private System.IO.TextWriter m_ExportWriter = null;
        /// <summary>
        /// These describe the current batch and are read only by RegisterExportTransactions when it
        /// builds the ExportedData row.
        /// </summary>
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate	= DateTime.MinValue;
        private int m_UserId        = 0;
        private string m_FileName   = "";
        private int m_departmentID  = 0;
        #endregion

        #region Constructor 
        public RemoteOrderNFPNUpload(Department department, bool importLocally) : 
        base(department, importLocally){}
        #endregion

        #region Implementation RemoteOrder
        /// <summary>
        /// The import-side overrides are empty and ProcessInput returns null, so this order type
        /// only exports.
        /// </summary>
        public override void ReadRemoteOrders(){}
        protected override void BuildFields(){}
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber){ return null;}
        protected override void ProcessOutput(){}
        public override void Dispose(){}
        #endregion

        #region EXPORTING/UNDOING
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
		{
            try
			{
                GenericCollection colOrders = new GenericCollection("Orders");
                // A positive exportedID re-reads the non-deleted orders already stamped with that
                // batch, while zero or below reads the listed IDs. For example, "12, x,15" becomes
                // "Id in (12,15)".
                colOrders.Criteria = (exportedID > 0)?"RecordDeleted = '0' AND LawExportedID = " + exportedID.ToString(): "Id in ("+ SanitizeIdList(OrderIDs)+ ")";
                //Read orders
                colOrders.ReadCollection();

                // Returning here means no file is created and no transaction is started.
                if (colOrders.Count == 0)
                    return 0; //No orders to export

                m_FromDate = dateFrom ;
                m_ToDate   = dateTo ;
                m_UserId = userID;
                m_departmentID = department.ID;
                
                // The name holds the time down to the second, and the writer does not append, so
                // two exports in the same second end up in one file with only the later content.
                m_FileName = "NFPN_Upload_File_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".csv";
                m_ExportWriter = new StreamWriter(LawPath + @"\" + m_FileName, false, Encoding.GetEncoding(1252));

                // The transaction covers the database work only, so the file written so far stays
                // on disk if a later step rolls back.
                Engine.BeginTransaction();

                // Each row from WriteTransactionDetails must follow this column order exactly.
                string Header = "Shop Name,Shop Address,Shop City,Shop State,Shop Zip,Shop Phone,Employee Last Name," +
                                "Employee First Name,Ticket Number,Ticket Date,Ticket Time,Ticket Tran,Cust Last Name,Cust First Name,Cust Middle Name,"+
                                "Cust Birth Date,Cust Gender,Cust Race,Cust street address,Cust City,Cust State,Cust Zip,"+
                                "Home  Ph#,ID Number,ID Type,ID State / Agy,Employer,Emp Ph#,Cust Height,Cust Weight,"+
                                "Cust Eye Color,Cust Hair Color,Cust ID Marks,Vehicle Make,Vehicle Model,Vehicle Tag No,"+
                                "Vehicle tag state,Vehicle Color,Trailer Make,Trailer Model,Trailer Tag No,Trailer Tag st,"+
                                "Metal Type,Unit Of Measure,Quantity,Weight,Volume,applied number,Make,Model,"+
                                "Serial Number,Description,Payment Type,Amount paid,Item number,Received proof of ownership";

                m_ExportWriter.WriteLine(Header);
                int exportedTransaction = 0;

                foreach (Order order in colOrders)
                {
                    // The count is of exported lines, not orders.
                    exportedTransaction += ExportTransactions(order);
                }

                // Only exportedID equal to 0 registers a new batch, so a re-export keeps its
                // existing stamp and a negative ID selects by list but records nothing.
                if(exportedID == 0)
                    RegisterExportTransactions(colOrders);

                // The file is completed and closed before the stamps are committed.
                m_ExportWriter.Flush();
                m_ExportWriter.Close();

                Engine.CommitTransaction();

                return exportedTransaction;
			}
			catch(Exception ex)
			{
				Engine.RollbackTransaction();
                throw ex;
            }
        }

        public override void UndoExportTransactions(int exportedID)
		{
            try
			{
                Engine.BeginTransaction();
                // Both updates share one transaction, so the batch is marked undone and its orders
                // are unstamped together, letting them be selected again by ID.
                Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());
                Engine.ExtecuteSQLReturnResult("UPDATE Orders SET LawExportedID = NULL WHERE LawExportedID = " + exportedID.ToString());
                Engine.CommitTransaction();
			}
			catch(Exception ex)
			{
				Engine.RollbackTransaction();
				throw ex;
			}
		}

		private int ExportTransactions(Order order)
		{ 
            int exportedTransactions = 0;

            foreach (OrderLine orderLine in order.Lines)
		    {
                // A line is skipped when the supplier has no name, a birth year of 9998 or 1, or
                // the product name contains "cans" or "scrap" in any case, so "Scrap Steel" is
                // left out. The supplier checks mean that order exports none of its lines.
                if (order.Supplier.Name != string.Empty &&
                    order.Supplier.DateOfBirth.Year != 9998 &&
                    order.Supplier.DateOfBirth.Year != 1 &&
                    !orderLine.Product.Name.ToLower().Contains("cans") &&
                    !orderLine.Product.Name.ToLower().Contains("scrap"))
                {
                    WriteTransactionDetails(order, orderLine);

                    exportedTransactions++;
                }
            }

            return exportedTransactions;
        }

        private void WriteTransactionDetails(Order order, OrderLine orderLine)
		{
            string fields = CsvField(order.Department.Name.ToString()) + " ,";
            fields =  fields + CsvField(order.Department.Address1.ToString())+ " ,";
            fields =  fields + order.Department.PostOffice.ToString()+ " ,";
            fields =  fields + order.Department.State.ToString()+ " ,";
            string zipcode = GetZip(order.Department.PostCode.ToString());
            fields =  fields + zipcode + ",";
            fields =  fields + order.Department.Tel1.ToString()+ " ,";
            // The second word becomes the last name and the first word the first name, so "John
            // Smith" gives Smith and John. A one-word name leaves the last-name column empty.
            string[] employeeName = order.User.Name.Split(' ');
            if (employeeName.Length > 1)
                fields =  fields + CsvField(employeeName[1]) + " ,";
            else
                fields += " ,";

            fields =  fields + CsvField(employeeName[0]) + " ,";
            fields =  fields + order.DepRunningNo.ToString()+ ",";  
            // The ticket date and time use fixed patterns, while the birth date below uses the
            // current culture's short date.
            fields =  fields + order.S2_Datetime.Date.ToString("M/d/yyyy") + ",";
            fields =  fields + order.S2_Datetime.ToString("hh:mm tt") + ",";
            fields += "BUY,";
            fields =  fields + CsvField(order.Supplier.LastName.ToString())+ ",";
            fields =  fields + CsvField(order.Supplier.FirstName.ToString())+ ",";
            fields =  fields + CsvField(order.Supplier.MiddleName.ToString())+ ",";
            fields =  fields + order.Supplier.DateOfBirth.Date.ToShortDateString() + " ,";
            fields =  fields + order.Supplier.Sex.ToString()+ ",";
            fields =  fields + order.Supplier.Race + " ,";
            fields =  fields + CsvField(order.Supplier.Address1) + " ,";
            fields =  fields + order.Supplier.PostOffice.ToString() + " ,";
            fields =  fields + order.Supplier.State + " ,";
            string suppliercode = GetZip(order.Supplier.PostCode.ToString());
            fields =  fields + suppliercode + " ,";
            fields =  fields + order.Supplier.Tel1 + " ,";
            fields =  fields + order.Supplier.DriversLicenseNbr + " ,";
            // The ID type is fixed, and its issuing state repeats the supplier's address state.
            fields += "DL, ";
            fields =  fields + order.Supplier.State.ToString() + ",";
            fields =  fields + CsvField(order.Supplier.Employeer) + " ,";
            fields =  fields + order.Supplier.EmployeerPhone + ", ";
            fields =  fields + order.Supplier.Height + ", ";
            fields =  fields + order.Supplier.Weight + ", ";
            fields =  fields + order.Supplier.EyeColor.ToString() + ", ";
            fields =  fields + order.Supplier.HairColor.ToString() + " ,";
            fields =  fields + CsvField(order.Supplier.Marks.ToString()) + " ,";
            fields =  fields + order.Vehicle.Make.ToString()+ " ,";
            fields =  fields + order.Vehicle.Model.ToString()+ " ,";
            fields =  fields + order.Vehicle.RegNo.ToString()+ " ,";
            fields =  fields + order.Vehicle.State.ToString()+ " ,";
            fields =  fields + order.Vehicle.Color.ToString()+ " ,";
            fields =  fields + order.TrailerMake.ToString()+ " ,";
            fields =  fields + order.TrailerModel.ToString()+ " ,";
            fields =  fields + order.TrailerTag.ToString()+ " ,";
            // A trailer tag borrows the vehicle's state, and with no tag the state column stays
            // empty.
            if (order.TrailerTag.ToString() == string.Empty)
                fields += ",";
            else
                fields =  fields + order.Vehicle.State.ToString()+ ",";

            // The product name fills the metal type and the current measure unit's symbol the unit
            // column. M3stk goes to quantity and Net to weight.
            fields =  fields + CsvField(orderLine.Product.Name.ToString())+ " ,";
            fields =  fields + BOLibrary.CurrentMU.Symbol+ " ,";
            fields =  fields + orderLine.M3stk.ToString()+ " ,";
            fields =  fields + orderLine.Net.ToString()+ " ,";
            // These four empty columns are Volume, applied number, Make and Model.
            fields +=  ",";
            fields +=  ",";
            fields +=  ",";
            fields +=  ",";
            fields =  fields + CsvField(orderLine.Notes)+ ",";
            // The description falls back to the line's product name when Notes2 is empty.
            if (orderLine.Notes2 == string.Empty)
                fields =  fields + CsvField(orderLine.ProductName) + ",";
            else
                fields =  fields + CsvField(orderLine.Notes2) + ",";
            // True Payment is written as Cash, otherwise Check.
            if (order.Payment)
                fields += "Cash,";
            else
                fields += "Check,";

            // This is the whole order's total, so it repeats on each exported line of the same
            // order.
            fields = fields + order.Lines.TotalNetPrice().ToString() + ",";

            fields =  fields + CsvField(orderLine.Product.Name) + ",";
            // Proof of ownership is "Y" when the line has any media attached.
            if (orderLine.Media.Count != 0)
                fields += "Y";
            else
                fields += "N";

            m_ExportWriter.WriteLine(fields);
        }

        /// <summary>
        /// Only the text before the first space is kept, so "32202 1234" gives "32202".
        /// </summary>
        private string GetZip(string s)
		{
			string[] zip = s.Split(' ');
			if (zip.Length != 0)
				s = zip[0];
			return s;
		}

        private static string CsvField(object value)
        {
            // Text holding a comma, quote or line break is quoted, with inner quotes doubled.
            string s = Convert.ToString(value);
            // For example, Smith, Jr. becomes "Smith, Jr." and He said "hi" becomes "He said
            // ""hi""".
            if (s.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
                return s;
            return "\"" + s.Replace("\"", "\"\"") + "\"";
        }

        private static string SanitizeIdList(string ids)
        {
            // Null or empty input is passed back unchanged.
            if (string.IsNullOrEmpty(ids))
                return ids;

            List<string> validIds = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int id;
                // Entries that do not parse as whole numbers are dropped, and kept ones are
                // rewritten from the parsed value, so " 07" becomes "7".
                if (int.TryParse(part.Trim(), out id))
                    validIds.Add(id.ToString());
            }
            return string.Join(",", validIds);
        }

		private void RegisterExportTransactions(GenericCollection colOrders)
        {
			// SCOPE_IDENTITY in the same batch returns the new ExportedData ID, and the dates are
			// written in a culture-independent format.
			string lastIdentity = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','North Florida Pawn Network') SELECT SCOPE_IDENTITY()");
			foreach (Order order in colOrders)
                order.LawExportedID = Convert.ToInt32(lastIdentity);
            // The stamps are saved inside the transaction that ExportTransactionsWithIDs opened
            // and later commits.
            colOrders.WriteCollection();
        }
        #endregion
    }
}
