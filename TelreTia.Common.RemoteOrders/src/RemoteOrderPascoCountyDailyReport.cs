/*
 * Exports a department's orders to a CSV report with one row per order line, and records each
 * fresh export so that it can later be undone. The public ExportTransactions selects the orders
 * and writes a header. It then passes each order to the private ExportTransactions, which calls
 * WriteTransactionDetails for each line. Both write through the shared m_ExportWriter, so that
 * writer must be open before either private method runs. A fresh export stamps the selected orders
 * with a new ExportedData ID inside one database transaction, and UndoExportTransactions clears
 * that stamp.
 */
using System;
using System.IO;
using System.Text;
using TelreTia.Common.DBEngine;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderPascoCountyDailyReport : RemoteOrder
    {
        #region Private fields

         /// <summary>
         /// CSV writer created by the public ExportTransactions and used by
         /// WriteTransactionDetails; it stays null until an export finds at least one order.
         /// </summary>
         private TextWriter m_ExportWriter = null;

        # endregion

         #region Constructors

           public RemoteOrderPascoCountyDailyReport(Department department, bool importLocally)
            : base(department, importLocally) 
         {

        }

         #endregion

        #region Public methods
      
        public override void ReadRemoteOrders()
        {

        }

        #region Protected methods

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
        /// Returns the number of rows written, which counts order lines, not orders. An exportedID
        /// of zero or below selects this department's undeleted orders that have Status 2, no
        /// ExportedID, and an S2_DateTime strictly between the bounds at minute precision. A
        /// positive exportedID re-selects exactly the orders stamped with that ID, whatever their
        /// department or date.
        /// </summary>
        public override int ExportTransactions(Department department, DateTime dateFrom, DateTime dateTo, int exportedID)
        {
       

      
            try
            {
                  GenericCollection fromColOrders = new GenericCollection("Orders");
                  fromColOrders.Criteria = exportedID <= 0
                ? "RecordDeleted = '0' AND DepartmentID = " + department.ID + " AND ExportedID IS NULL AND Status = 2" +
                  " AND (S2_DateTime > '" + dateFrom.ToString("yyyy-MM-dd HH:mm") + "' AND S2_DateTime < '" +
                  dateTo.ToString("yyyy-MM-dd HH:mm") + "')"
                : "RecordDeleted = '0' AND ExportedID = " + exportedID;
                fromColOrders.ReadCollection();

                // With no matching orders the method returns 0 before any file is created or
                // overwritten.
                if (fromColOrders.Count == 0)
                    return 0;

                // The file is overwritten on every export (append is false) and encoded in Windows
                // code page 1252.
                m_ExportWriter = new StreamWriter(WorkingPath + "\\PascoCountyDailyReport.csv", false, Encoding.GetEncoding(1252));

                // Start transaction
                Engine.BeginTransaction();

                // The header has 28 columns, and WriteTransactionDetails emits 28 values in the
                // same order, so both must change together.
                string line = "FacilityName, FacilityAddress1,FacilityCity, FacilityState, FacilityZip, TicketNumber";
                line += ", TransactionDateAndTime,SupplierFirstName,SupplierAddress1,SupplierCity, SupplierState, SupplierZip";
                line += ",SupplierGenderCode,SupplierDOB,SupplierHeight,SupplierHomePhone,SupplierBusinessPhone, SupplierIDNumber";
                line += ", SupplierIDType, SupplierIDState, VehicleTagState, VehicleTagNumber, VehicleDescription";
                line += ",ItemNumber, MaterialCode, MaterialDescription, MaterialAmount, MaterialUnitOfMeasure";
 
                             

                m_ExportWriter.WriteLine(line);
                int counter = 0;
                foreach (Order fromOrder in fromColOrders)
                {
                    counter += ExportTransactions(fromOrder);
                }

                // Only an ID of exactly 0 creates a new ExportedData record. A re-export of an
                // existing ID rewrites the file but leaves the stamps as they are, and a negative
                // ID uses the date query but skips this step.
                if (exportedID == 0)
                    RegisterExportTransactions(fromColOrders);

             
                m_ExportWriter.Flush();
                m_ExportWriter.Close();

                // Commit transaction
                Engine.CommitTransaction();

                return counter;
            }
            catch (Exception ex)
            {
                // Rollback transaction
                Engine.RollbackTransaction();
                // Rolls back the ExportedData insert and the order stamps, then passes the
                // exception to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// Marks the ExportedData row as undone using the database server's current time, and sets
        /// ExportedID back to NULL on every order carrying it. Those orders then match the
        /// "ExportedID IS NULL" condition of a later fresh export again. Both updates commit or
        /// roll back together.
        /// </summary>
        public override void UndoExportTransactions(int exportedID)
        {
            try
            {
                // Start transaction
                Engine.BeginTransaction();

                Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID);

                Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = NULL WHERE ExportedID = " + exportedID);
                // Commit transaction
                Engine.CommitTransaction();
            }
            catch (Exception ex)
            {
                // Rollback transaction
                Engine.RollbackTransaction();
                throw ex;
            }
        }


        #endregion

        #region Private methods

        /// <summary>
        /// Writes one row per line of the order and returns how many were written; an order without
        /// lines adds nothing.
        /// </summary>
        private int ExportTransactions(Order order)
        {
           
            
            
            int counter = 0;


            foreach (OrderLine orderLine in order.Lines)
            {
                WriteTransactionDetails(order, orderLine);
                counter++;
            }

            return counter;
        }

        /// <summary>
        /// Builds one row in header order. It writes the facility fields from the order's
        /// department, then the order ID and S2 time, then the supplier fields, then three values
        /// parsed from the supplier remarks. Phones, licence, vehicle and product fields follow.
        /// Values are not quoted, and many carry a space before the comma.
        /// </summary>
        private void WriteTransactionDetails(Order order, OrderLine orderLine)
        {
           
            string line = order.Department.Name.ToString() + " ,";
            line += order.Department.Address1.ToString() + " ,";
            line += order.Department.PostOffice.ToString() + " ,";
            line += order.Department.State.ToString() + " ,";

            String headZip = GetZip(order.Department.PostCode.ToString());
            
            line += headZip + ",";

            line += order.ID.ToString()  + " ,";
            line += order.S2_Datetime.ToString() + " ,";
          
            line += order.SupplierName.ToString()  + ",";
            line += order.SupplierAddress1.ToString() + ",";
            line += order.Supplier.PostOffice.ToString() + ",";
            line += order.Supplier.State.ToString() + ",";

            string zip = GetZip(order.Supplier.PostCode.ToString());
            
            line += zip + ",";

            // The remarks lose their heading and have line breaks turned into spaces before being
            // split on colons; only pieces 1, 2 and 4 are used.
            string remarksString = order.Supplier.Remarks.Replace("*****Driver License Information*****","");
            remarksString = remarksString.Replace("\r\n", " ");
            string driverLicenseInfo = remarksString;
            string[] lPartsLicense = driverLicenseInfo.Split(':');
            string heightString = null;
            string weightString = null;
            string birthday = null;
           
            int i;
            // With fewer than five pieces all three values stay null, and concatenating null in C#
            // adds nothing, so those columns come out blank.
            if (lPartsLicense.Length > 4)
            {
                for (i = 0; i < 5;i++)
                {
                    switch (i)
                    {
                        // Piece 1 loses its tabs and the word "Height", so "X\tHeight" becomes
                        // "X".
                        case 1:
                            heightString = lPartsLicense[i].Replace("\t", "");
                            heightString = heightString.Replace("Height", "");
                            
                            break;
                        // Piece 2 loses its tabs and " Weight", then " -" becomes an apostrophe
                        // and a double quote is appended, so " 5 -10 Weight" becomes " 5'10\"".
                        case 2:
                            weightString = lPartsLicense[i].Replace("\t", "");
                            weightString = weightString.Replace(" Weight", "");
                            //here we split height in feet and inches
                            weightString = weightString.Replace(" -", "'");
                            weightString += "\"";
                            break;
                        // Piece 4 only loses its tabs.
                        case 4:
                            birthday = lPartsLicense[i].Replace("\t", "");
                            break;
                        default:
                            break;
                    }
                    

                   



                }

             }
            
            line += birthday + " ,";
            line += heightString + " ,";
            line += weightString + " ,";

            line += order.Supplier.Tel1.ToString() + ", ";
            line += order.Supplier.Tel2.ToString() + ", ";
            line += order.Supplier.DriversLicenseNbr.ToString() + ", ";
            // The ID type is always the literal "Driver License", and the ID state repeats the
            // supplier's state.
            line += "Driver License ,";
            line += order.Supplier.State.ToString() + ", ";

            line += order.Vehicle.State.ToString() + " ,";
            line += order.Vehicle.RegNo.ToString() + " ,";
            // The vehicle description joins year, color, make and model with single spaces.
            line += order.Vehicle.Year.ToString() + " " + order.Vehicle.Color.ToString() + " " + order.Vehicle.Make.ToString() + " " + order.Vehicle.Model.ToString() + " ,";

            line += orderLine.Product.ID.ToString() + " ,";
            line += orderLine.ProductCode.ToString() + " ,";
            line += orderLine.Product.Name.ToString() + ",";
            line += orderLine.Net.ToString() + " ,";
            line += orderLine.Unit.ToString();

            m_ExportWriter.WriteLine(line);
        }

        /// <summary>
        /// Returns the text before the first space, so "12345 EAST" gives "12345"; a value without
        /// spaces comes back whole.
        /// </summary>
        private string GetZip(string s)
        {
            string[] lPartsZip = s.Split(' ');
            if (lPartsZip.Length > 0)
                return lPartsZip[0];
            else
                return s;
        }
        /// <summary>
        /// Inserts one ExportedData row whose ToID is BOLibrary.CurrentDepartment's ID, reading its
        /// new identity in the same batch through SCOPE_IDENTITY. It then stamps that ID on each
        /// order and saves the collection. This runs inside the caller's transaction, so a rollback
        /// removes both the row and the stamps.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // Inserts the log for the whole operation

            string exportID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID) VALUES (" + BOLibrary.CurrentDepartment.ID + ") SELECT SCOPE_IDENTITY()");
            foreach (Order order in colOrders)
            {
                order.ExportedID = Convert.ToInt32(exportID);
            }
            colOrders.WriteCollection();
        }
        #endregion
    }
      #endregion
}
