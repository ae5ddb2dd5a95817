/*
 * Writes a comma-separated upload file of a department's orders and records the export in the
 * database. ExportTransactionsWithIDs selects the orders, opens the file under LawPath, writes the
 * header and then one row per qualifying order line through ExportTransactions and
 * WriteTransactionDetails, which share the writer field. A new export then adds an ExportedData
 * row and tags each selected order with its ID, all inside one Engine transaction.
 * UndoExportTransactions reverses that tagging. The import-side overrides do nothing, so this
 * class only exports.
 */
using System;
using System.Globalization;
using System.Text;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.IO;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderFINDERUpload : RemoteOrder
    {
        /// <summary>
        /// Created by ExportTransactionsWithIDs and written by WriteTransactionDetails, so rows can
        /// only be written after that method has opened it.
        /// </summary>
        TextWriter m_ExportWriter = null;
        string QUOTE = "\"";
        string ESCAPED_QUOTE = "\"\"";
        /// <summary>
        /// Escape wraps a value in quotes when it holds any of these: a comma, a double quote or a
        /// line feed.
        /// </summary>
        char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '\"', '\n' };
        /// <summary>
        /// The date range, user, file name and department are stored by ExportTransactionsWithIDs
        /// before the rows are written, and RegisterExportTransactions reads them back for the
        /// ExportedData row.
        /// </summary>
        DateTime m_FromDate = DateTime.MinValue;
        DateTime m_ToDate = DateTime.MinValue;
        int m_UserId = 0;
        string m_FileName = "";
        int m_departmentID = 0;

        public RemoteOrderFINDERUpload(TelreTia.Common.BusinessObjects.Department department, bool importLocally)
            : base(department, importLocally)
        {
        }

        /// <summary>
        /// The import-side overrides here and below are empty, and ProcessInput returns null, so
        /// this class builds no orders from input.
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
        /// Returns the number of CSV rows written, which counts order lines, not orders. Returns 0
        /// without creating a file when no order matches.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                GenericCollection colOrders = new GenericCollection("Orders");
                // A positive exportedID re-reads the non-deleted orders already tagged with that
                // export so the file can be written again. Otherwise the comma-separated OrderIDs
                // become an integer list, so " 12, 7" becomes "12,7".
                colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND LawExportedID = " + exportedID.ToString() : "Id in (" + ToIdList(OrderIDs) + ")";
                colOrders.ReadCollection();

                if (colOrders.Count == 0)
                    return 0;

                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;
                // The name follows the pattern month_day_year_hourminutesecond, so exports started
                // in the same second get the same name, and the false append flag overwrites any
                // existing file of that name.
                m_FileName = "FINDER_Upload_File_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".csv";
                // The file is encoded with the Windows-1252 code page, so characters outside that
                // page are written as the encoder's replacement character.
                m_ExportWriter = new StreamWriter(LawPath + @"\" + m_FileName, false, UnicodeEncoding.GetEncoding(1252));
                Engine.BeginTransaction();

                // The header has 43 columns, and WriteTransactionDetails must append its fields in
                // exactly this order and number.
                string firstLine = "FacilityName,FacilityAddress1,FacilityAddress2,FacilityCity,FacilityState,FacilityZip,TicketNumber,TransactionDate,TransactionTime,SupplierCompanyName,SupplierFirstName,SupplierMiddleName,SupplierLastName,SupplierAddress1,SupplierAddress2,SupplierCity,SupplierState,SupplierZip,SupplierRaceCode,SupplierGenderCode,SupplierDOB,SupplierEyeColorCode,SupplierHairColorCode,SupplierWeight,SupplierHeight,SupplierMarks,SupplierHomePhone,SupplierEmployer,SupplierBusinessPhone,SupplierIDNumber,SupplierIDType,SupplierIDState,VehicleTagState,VehicleTagNumber,Vehicle Year,Vehicle Color,Vehicle Make,Vehicle Model,ItemNumber,MaterialCode,MaterialDescription,MaterialAmount,MaterialUnitOfMeasure";

                m_ExportWriter.WriteLine(firstLine);

                int recordCount = 0;

                foreach (Order order in colOrders)
                {
                    recordCount += ExportTransactions(order);
                }

                // Only a new export (exportedID 0) is registered, so writing an existing export
                // again keeps its ExportedData row and tags. A negative exportedID reads by
                // OrderIDs and is not registered either.
                if (exportedID == 0)
                    RegisterExportTransactions(colOrders);

                m_ExportWriter.Flush();
                m_ExportWriter.Close();
                // The file is flushed and closed before the commit, so the tags written by
                // RegisterExportTransactions are committed only after the whole file is written.
                Engine.CommitTransaction();

                return recordCount;
            }
            catch (Exception ex)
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
                // getdate() stamps the undo with the database server's clock. Clearing
                // LawExportedID removes the orders from any re-export of this ID. The CSV file on
                // disk is not touched.
                Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());
                Engine.ExtecuteSQLReturnResult("UPDATE Orders SET LawExportedID = NULL WHERE LawExportedID = " + exportedID.ToString());
                Engine.CommitTransaction();
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        /// <summary>
        /// Returns how many lines of the order were written. A line is skipped when the supplier
        /// name is empty, when the supplier's birth year is 9998 or 1 (the year of
        /// DateTime.MinValue), or when the product name contains "cans" in any letter case.
        /// </summary>
        private int ExportTransactions(Order order)
        {
            int recordCount = 0;

            foreach (OrderLine orderLine in order.Lines)
            {
                if (order.Supplier.Name != string.Empty
                && order.Supplier.DateOfBirth.Year != 9998 && order.Supplier.DateOfBirth.Year != 1
                && !orderLine.Product.Name.ToLower().Contains("cans"))
                {
                    WriteTransactionDetails(order, orderLine);
                    recordCount++;
                }
            }

            return recordCount;
        }

        /// <summary>
        /// The whole supplier name goes in SupplierFirstName, while the company, middle and last
        /// name columns stay blank. ItemNumber takes the product ID and MaterialCode takes the
        /// product code. The ID type is always the literal Driver License, and the ID state repeats
        /// the supplier's address state.
        /// </summary>
        private void WriteTransactionDetails(Order order, OrderLine orderLine)
        {
            // Free-text fields go through Escape and many fields end with a trailing space.
            // A comma in a field that is not escaped shifts the columns after it.
            string transactionDetail = Escape(order.Department.Name.ToString()) + " ,";
            transactionDetail += Escape(order.Department.Address1.ToString()) + " ,"; ;
            transactionDetail += Escape(order.Department.Address2.ToString()) + " ,";
            transactionDetail += Escape(order.Department.PostOffice.ToString()) + " ,";
            transactionDetail += order.Department.State.ToString() + " ,";
            string postCode = GetZip(order.Department.PostCode.ToString());
            transactionDetail += postCode + ",";
            transactionDetail += order.DepRunningNo.ToString() + " ,";
            // ToShortDateString follows the current thread culture. TimeOfDay prints as hh:mm:ss,
            // with a seven-digit fraction added when the time has fractions of a second, e.g.
            // 14:05:09.5000000.
            transactionDetail += order.S2_Datetime.Date.ToShortDateString() + " ,";
            transactionDetail += order.S2_Datetime.TimeOfDay.ToString() + " ,";
            transactionDetail += string.Empty + ",";
            transactionDetail += Escape(order.SupplierName.ToString()) + ",";
            transactionDetail += " ,";
            transactionDetail += " ,";
            transactionDetail += Escape(order.SupplierAddress1.ToString()) + ",";
            transactionDetail += Escape(order.SupplierAddress2.ToString()) + ",";
            transactionDetail += Escape(order.Supplier.PostOffice.ToString()) + ",";
            transactionDetail += order.Supplier.State.ToString() + ",";
            postCode = GetZip(order.Supplier.PostCode.ToString());
            transactionDetail += postCode + ",";
            transactionDetail += order.Supplier.Race + " ,";
            transactionDetail += order.Supplier.Sex + " ,";
            transactionDetail += order.Supplier.DateOfBirth.Date.ToShortDateString() + " ,";
            transactionDetail += order.Supplier.EyeColor + " ,";
            transactionDetail += order.Supplier.HairColor + " ,";
            transactionDetail += order.Supplier.Weight + " ,";
            transactionDetail += order.Supplier.Height + " ,";
            transactionDetail += Escape(order.Supplier.Marks) + ", ";
            transactionDetail += order.Supplier.Tel1.ToString() + ", ";
            transactionDetail += Escape(order.Supplier.Employeer) + " ,";
            transactionDetail += order.Supplier.EmployeerPhone + ", ";
            transactionDetail += order.Supplier.DriversLicenseNbr.ToString() + ", ";
            transactionDetail += "Driver License ,";
            transactionDetail += order.Supplier.State.ToString() + ", ";
            transactionDetail += order.Vehicle.State.ToString() + " ,";
            transactionDetail += order.Vehicle.RegNo.ToString() + " ,";
            transactionDetail += order.Vehicle.Year.ToString() + " ,";
            transactionDetail += order.Vehicle.Color.ToString() + " ,";
            transactionDetail += order.Vehicle.Make.ToString() + " ,";
            transactionDetail += order.Vehicle.Model.ToString() + " ,";
            transactionDetail += orderLine.Product.ID.ToString() + " ,";
            transactionDetail += orderLine.ProductCode.ToString() + " ,";
            transactionDetail += Escape(orderLine.Product.Name.ToString()) + ",";
            transactionDetail += orderLine.Net.ToString() + " ,";
            transactionDetail += orderLine.Unit.ToString();
            m_ExportWriter.WriteLine(transactionDetail);
        }

        /// <summary>
        /// Quotes are doubled before the value is wrapped, so the enclosing quotes are not doubled:
        /// Smith, "Jr" becomes "Smith, ""Jr""". A null value throws on Contains.
        /// </summary>
        private string Escape(string s)
        {
            // if the string contains a quote, double that quote
            if (s.Contains(QUOTE))
                s = s.Replace(QUOTE, ESCAPED_QUOTE);

            // if the string contains any character that must be quoted, enclose it in quotes
            if (s.IndexOfAny(CHARACTERS_THAT_MUST_BE_QUOTED) > -1)
                s = QUOTE + s + QUOTE;

            return s;
        }

        /// <summary>
        /// Each part goes through int.Parse, so the IN list holds only integers. An empty or
        /// non-numeric entry throws FormatException before any file is opened.
        /// </summary>
        private string ToIdList(string ids)
        {
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
                parts[i] = int.Parse(parts[i].Trim(), System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
            return string.Join(",", parts);
        }

        /// <summary>
        /// Keeps the text before the first space, so "12345 6789" gives "12345". A value without
        /// spaces, including an empty one, comes back unchanged.
        /// </summary>
        private string GetZip(string s)
        {
            string[] Zips = s.Split(' ');
            if (Zips.Length > 0)
                s = Zips[0];

            return s;
        }

        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // The dates are written in ISO form, whatever the culture. SCOPE_IDENTITY returns the new
            // ExportedData ID, which is then stored on every order in the collection, including orders
            // that wrote no line.
            string returnID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','FINDER Daily Upload') SELECT SCOPE_IDENTITY()");

            // ExtecuteSQLReturnResult returns the new ID as a string, which is converted for each
            // order. WriteCollection then saves the tags before the caller's CommitTransaction.
            foreach (Order order in colOrders)
                order.LawExportedID = Convert.ToInt32(returnID);
            colOrders.WriteCollection();
        }
    }
}
