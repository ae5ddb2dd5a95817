/*
 * Builds a spreadsheet of order lines for a New Mexico daily upload. The import-side overrides do
 * nothing. ExportTransactionsWithIDs runs under one Engine transaction. It selects orders and
 * fills the shared DataTable through ExportTransactions and WriteTransactionDetails. On a fresh
 * export it records an ExportedData row and stamps the orders. It then writes the table into an
 * Excel workbook through interop. UndoExportTransactions marks an export as undone and clears the
 * order stamps.
 */
using System;
using System.Globalization;
using System.Data.SqlClient;
using System.Text;
using System.IO;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Data;


namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Export-only handler. All real work happens in the export and undo overrides.
    /// </summary>
    public class RemoteOrderNewMexico : RemoteOrder
    {
        private TextWriter m_ExportWriter = null;
        /// <summary>
        /// QUOTE, ESCAPED_QUOTE and the character set are read by Escape, which applies CSV-style
        /// quoting.
        /// </summary>
        string QUOTE = "\"";
        string ESCAPED_QUOTE = "\"\"";
        char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };
        /// <summary>
        /// The dates, user ID, file name and department ID are set by ExportTransactionsWithIDs
        /// before RegisterExportTransactions reads them for its insert.
        /// </summary>
        DateTime m_FromDate = DateTime.MinValue;
        DateTime m_ToDate = DateTime.MinValue;
        int m_UserId = 0;
        string m_FileName = "";
        int m_departmentID = 0;
        /// <summary>
        /// Shared buffer. WriteTransactionDetails appends one row per kept order line, and the
        /// Excel step reads the rows back.
        /// </summary>
        System.Data.DataTable data = new System.Data.DataTable();
        public RemoteOrderNewMexico(Department department, bool importLocally) : base(department, importLocally)
        {

        }

        public override void ReadRemoteOrders()
        {
            // This is empty because we only need to export data from this DA and not import
        }

        protected override void BuildFields()
        {
            // Same as above, don't need to build
        }

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }

        protected override void ProcessOutput()
        {
            // same as above
        }

        public override void Dispose()
        {
            // Same as above
        }

        //This method is overriden because the producer uses in their Recycling application the individual transaction ID's instead of the supplier ID
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {


                GenericCollection colOrders = new GenericCollection("Orders");
                // A positive exportedID re-reads the non-deleted orders already stamped with that
                // export. Otherwise the caller's list is used, reduced to integers by
                // SanitizeIdList; for example, "12, x,15" becomes "12,15".
                colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND LawExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIdList(OrderIDs) + ")";
                colOrders.ReadCollection();

                // When no order matches, no transaction is started and no file is written.
                if (colOrders.Count == 0)
                    return 0;

                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;
                // The timestamp runs to the second, and this name is also stored in the
                // ExportedData record.
                m_FileName = "NM_Upload_File_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".xls";

                // Registration, stamping and the Excel save all run inside this transaction, so a
                // failure at any step rolls back the registration.
                Engine.BeginTransaction();

                //set up temp table to be used for exporting
                data.Columns.Add("Date", typeof(System.DateTime));
                // Rows are added positionally, so this column order must match the object arrays
                // in WriteTransactionDetails.
                data.Columns.Add("First", typeof(System.String));
                data.Columns.Add("Last", typeof(System.String));
                data.Columns.Add("ID No", typeof(System.String));
                data.Columns.Add("Address", typeof(System.String));
                data.Columns.Add("City", typeof(System.String));
                data.Columns.Add("State", typeof(System.String));
                data.Columns.Add("Zipcode", typeof(System.String));
                data.Columns.Add("Make", typeof(System.String));
                data.Columns.Add("Model", typeof(System.String));
                data.Columns.Add("Year", typeof(System.String));
                data.Columns.Add("License", typeof(System.String));
                data.Columns.Add("Type", typeof(System.String));
                data.Columns.Add("Description", typeof(System.String));
                data.Columns.Add("KEG", typeof(System.String));
                // Holds orderLine.Net.
                data.Columns.Add("Weight", typeof(decimal));
                data.Columns.Add("Statement", typeof(System.String));


                int exportedCount = 0;
                foreach (Order colOrder in colOrders)
                {
                    // Counts exported order lines, not orders.
                    exportedCount += ExportTransactions(colOrder);
                }

                // Only exportedID 0 creates an export record. Re-exporting an existing ID only
                // rebuilds the file.
                if (exportedID == 0)
                    RegisterExportTransactions(colOrders);

                // write out the contents of the temp table to a temp excel file

                try
                {
                    // Excel runs hidden with alerts off, so the save does not stop on a prompt.
                    _Application myExcelApp = new Microsoft.Office.Interop.Excel.Application();
                    myExcelApp.Visible = false;
                    myExcelApp.DisplayAlerts = false;
                    // create temp workbook
                    _Workbook myWorkBook = myExcelApp.Workbooks.Add(XlSheetType.xlWorksheet);
                    _Worksheet mySheet = (Worksheet)myExcelApp.ActiveSheet;
                    mySheet.Name = "NM Recycling Export";

                    // add headings
                    int iRow = 1;
                    foreach (DataRow row in data.Rows)
                    {
                        // Row 1 is kept for headings, so the first data row lands on row 2.
                        iRow++;

                        for (int i = 1; i < data.Columns.Count + 1; i++)
                        {
                            // Headings are written while the first data row is handled. An empty
                            // table therefore produces a sheet with no headings. Excel cells are
                            // 1-based, hence i - 1.
                            if (iRow == 2)
                            {
                                mySheet.Cells[1, i] = data.Columns[i - 1].ColumnName;
                            }
                            // Every value, including the date and weight, goes into the cell as
                            // text.
                            mySheet.Cells[iRow, i] = row[i - 1].ToString();
                        }

                    }

                    // save the workbook
                    myWorkBook.SaveAs(m_FileName, XlFileFormat.xlWorkbookNormal, Type.Missing,
Type.Missing, Type.Missing, Type.Missing, XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                    // clean house
                    myWorkBook.Close();
                    myExcelApp.Quit();

                }
                catch (Exception)
                {
                    // An Excel failure is rethrown, so the transaction is rolled back, the orders
                    // are not tagged as exported and the caller shows the error.
                    throw;
                }

                // Commits only after the workbook has been saved.
                Engine.CommitTransaction();
                return exportedCount;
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

                // Both updates share one transaction. Cleared orders can later be picked again
                // through an ID list.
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

        private int ExportTransactions(Order order)
        {
            int retVal = 0;

            // Each order line is tested and counted separately.
            foreach (OrderLine orderLine in order.Lines)
            {
                // For this one named department, a line is kept when the supplier has a name and a
                // date-of-birth year other than 9998 or 1. Year 1 is the year of
                // DateTime.MinValue.
                if (BOLibrary.CurrentDepartment.ToString() == "Sample Metals Recycling, LLC")
                {
                    if (order.Supplier.Name != "" && order.Supplier.DateOfBirth.Year != 9998 && order.Supplier.DateOfBirth.Year != 1)
                    {
                        WriteTransactionDetails(order, orderLine);
                        retVal++;
                    }
                }
                else if (order.Supplier.Name != "" && order.Supplier.DateOfBirth.Year != 9998 && order.Supplier.DateOfBirth.Year != 1 && !orderLine.Product.Name.ToLower().Contains("cans"))
                {
                    WriteTransactionDetails(order, orderLine);
                    retVal++;
                }
            }

            return retVal;
        }

        private void WriteTransactionDetails(Order order, OrderLine orderLine)
        {
            string hasKeg = "";
            // Exact match ignoring case: "Keg" gives Yes, while "Keg Steel" gives No.
            if (orderLine.Product.Name.ToLower() == "keg")
                hasKeg = "Yes";
            else
                hasKeg = "No";
            // The two layouts differ in three columns. The named department gets the plate alone,
            // the product type and the product name. Others get the plate plus the vehicle state,
            // the product name and the line notes.
            if (BOLibrary.CurrentDepartment.ToString() == "Sample Metals Recycling, LLC")
            {
                // The date is passed as an MM/dd/yyyy string into the DateTime column.
                string date = order.Finish_DateTime.ToString("MM/dd/yyyy");

                data.Rows.Add(new Object[] {
					date,
					order.Supplier.FirstName,
					order.Supplier.LastName,
				    order.Supplier.DriversLicenseNbr, // id number
					order.Supplier.Address1,
					order.Supplier.PostOffice,
					order.Supplier.State,
					order.Supplier.PostCode.Code,
					order.Vehicle.Make,
					order.Vehicle.Model,
					order.Vehicle.Year,
					order.Vehicle.RegNo,
					orderLine.Product.ProductType.Name.ToString(),
					orderLine.Product.Name.ToString(),
					hasKeg.ToString(),
					orderLine.Net,
                    "y"
				});
            }
            else
            {
                string date = order.Finish_DateTime.ToString("MM/dd/yyyy");

                data.Rows.Add(new Object[] {
					date,
					order.Supplier.FirstName,
					order.Supplier.LastName,
				    order.Supplier.DriversLicenseNbr, // id number
					order.Supplier.Address1,
					order.Supplier.PostOffice,
					order.Supplier.State,
					order.Supplier.PostCode.Code,
					order.Vehicle.Make,
					order.Vehicle.Model,
					order.Vehicle.Year,
					order.Vehicle.RegNo + " " + order.Vehicle.State, //license plate
                    orderLine.Product.Name.ToString(),
                    orderLine.Notes.ToString(),
					hasKeg.ToString(),
					orderLine.Net,
                    "y"
				});
            }
        }

        /// <summary>
        /// Example: a"b becomes "a""b". The quotes are doubled first, and the result is then
        /// wrapped because it contains a quote.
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
        /// Example: "87101 1234" gives "87101". Split on a non-null string returns at least one
        /// element.
        /// </summary>
        private string GetZip(string s)
        {
            string[] arrayValues = s.Split(' ');
            if (arrayValues.Length > 0)
                s = arrayValues[0];

            return s;
        }

        private string SanitizeIdList(string ids)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(ids))
                return ids;

            StringBuilder sb = new StringBuilder();
            foreach (string part in ids.Split(','))
            {
                int id;
                // Non-numeric pieces are dropped, and kept values are rebuilt from parsed
                // integers, so only integers reach the SQL IN list.
                if (int.TryParse(part.Trim(), out id))
                {
                    if (sb.Length > 0)
                        sb.Append(",");
                    sb.Append(id.ToString());
                }
            }

            return sb.ToString();
        }

        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // SCOPE_IDENTITY in the same batch returns the new record's ID. Dates are formatted
            // with the invariant culture, so the SQL text does not depend on the machine's
            // culture.
            string exportID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_FileName + "','New Mexico Daily Upload') SELECT SCOPE_IDENTITY()");

            foreach (Order order in colOrders)
                order.LawExportedID = Convert.ToInt32(exportID);

            colOrders.WriteCollection();
        }
    }

}
