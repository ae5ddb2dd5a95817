/*
 * Builds an XML file of orders for one department, records the export in the database and uploads
 * the file over SFTP. ExportTransactionsWithIDs picks the orders by export id or by an id list. It
 * writes the department block, then one transaction per order through ExportTransactions, which
 * adds one item per line through WriteTransactionDetails. It then registers the export, commits
 * and calls FTP. The writer, file name, dates, user and department are held in fields, so they
 * must be set before the helpers and RegisterExportTransactions read them. UndoExportTransactions
 * reverses the link between orders and an export, and the base-class import hooks do nothing here.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Text;
using TelreTia.Common.BusinessObjects;
using System.Xml;
using Tamir.SharpSsh;
using TelreTia.Common.DBEngine;
using TelreTia.Common.AppManagement;
using System.Timers;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Exports seller, vehicle and item data for orders to an XML file under LawPath, records the
    /// export in ExportedData, and uploads the file by SFTP.
    /// </summary>
    public class RemoteOrderDrataTraFTP : RemoteOrder
    {
        /// <summary>
        /// Shared by ExportTransactionsWithIDs, ExportTransactions and WriteTransactionDetails. It
        /// is usable only between its creation and Close in ExportTransactionsWithIDs, so the
        /// helpers must be called inside that window.
        /// </summary>
        private XmlTextWriter m_XmlExportWriter = null;
        /// <summary>
        /// Set once per export and then reused three ways: for the local path, for the FileName
        /// column in ExportedData and for the remote name in FTP.
        /// </summary>
        private string m_Filename = null;

        #region Parameters

        /// <summary>
        /// The two dates are copied from the export call only so they can be written into
        /// ExportedData. They play no part in choosing the orders, which come from ids.
        /// </summary>
        DateTime m_FromDate = DateTime.MinValue;
        DateTime m_ToDate = DateTime.MinValue;
        /// <summary>
        /// Stored into the UserID column of the ExportedData row.
        /// </summary>
        int m_UserId = 0;
        string m_FileName = "";
        /// <summary>
        /// Stored as ToID in the ExportedData row.
        /// </summary>
        int m_departmentID = 0;

        #endregion
        
        #region Constructor
        /// <summary>
        /// Passes everything to the base class. The export fields keep their defaults until
        /// ExportTransactionsWithIDs sets them.
        /// </summary>
        public RemoteOrderDrataTraFTP(Department department, bool importLocally)
            : base(department, importLocally)
        {
        }
        #endregion

        #region RemoteOrder Overriden Methods

        /// <summary>
        /// The import side is not used by this class, so this hook and the ones that follow do
        /// nothing.
        /// </summary>
        public override void ReadRemoteOrders()
        {

        }

        protected override void BuildFields()
        {
            
        }

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            // Null means no external order is built from remote input.
            return null;
        }

        protected override void ProcessOutput()
        {
            
        }

        public override void Dispose()
        {
            
        }

        #endregion

        #region Vellelor County FTP Methods

        /// <summary>
        /// OrderIDs is read only when exportedID is 0 or negative, and dateFrom, dateTo and userID
        /// are only recorded. Any exception leads to a rollback and is then rethrown to the caller.
        /// </summary>
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {
            try
            {
                GenericCollection colOrders = new GenericCollection("Orders");
                // A positive exportedID re-exports the orders already tied to that export record.
                // Otherwise the listed ids are used, after SanitizeIdList has kept only the
                // integers.
                colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND LawExportedID = " + exportedID.ToString() : "Id in (" + SanitizeIdList(OrderIDs) + ")";
                // Loads every order that matches the criteria before anything is written.
                colOrders.ReadCollection();


                // With no matching orders, nothing is written, registered or uploaded.
                if (colOrders.Count == 0)
                    return 0;

                // RegisterExportTransactions reads these fields, so they must be set before it
                // runs.
                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;

                // Produces a name such as f_0_12_01_31_2024_142305.xml for RefNo 12 at 14:23:05 on
                // Jan 31. Two exports within the same second get the same name.
                m_Filename = "f_0_" + department.RefNo.ToString() + "_" + System.DateTime.Now.ToString("MM") + "_" + System.DateTime.Now.ToString("dd") + "_" + System.DateTime.Now.ToString("yyyy") + "_" + System.DateTime.Now.ToString("HHmmss") + ".xml"; // f_0_R_M_D_Y_HHmmss.xml


                // These settings are never passed to the writer; formatting comes from the
                // Formatting property set below.
                XmlWriterSettings xmlWtrSettings = new XmlWriterSettings();
                xmlWtrSettings.Indent = true;
                xmlWtrSettings.NewLineHandling = NewLineHandling.None;

                // Creates the file under LawPath. Because the name is built from the time to the
                // second, an earlier file with the same name would be replaced.
                m_XmlExportWriter = new XmlTextWriter(LawPath + @"\" + m_Filename, Encoding.UTF8);
                m_XmlExportWriter.Formatting = Formatting.Indented;
                // Writes the XML declaration, which names the writer's UTF-8 encoding.
                m_XmlExportWriter.WriteStartDocument();
                m_XmlExportWriter.WriteStartElement("root");

                // The department block comes first. Its country and mngr_name values are fixed
                // text and do not come from the department.
                m_XmlExportWriter.WriteStartElement("yard_info");
                m_XmlExportWriter.WriteStartElement("yard_id");
                m_XmlExportWriter.WriteString(department.RefNo.ToString());
                // WriteFullEndElement always writes an explicit end tag, so an empty value gives a
                // start and end tag pair rather than a self-closing element. The same pattern is
                // used throughout the file.
                m_XmlExportWriter.WriteFullEndElement();
                m_XmlExportWriter.WriteStartElement("name");
                m_XmlExportWriter.WriteString(department.Name);
                m_XmlExportWriter.WriteFullEndElement();
                m_XmlExportWriter.WriteStartElement("address1");
                m_XmlExportWriter.WriteString(department.Address1);
                m_XmlExportWriter.WriteFullEndElement();
                m_XmlExportWriter.WriteStartElement("address2");
                m_XmlExportWriter.WriteString(department.Address2);
                m_XmlExportWriter.WriteFullEndElement();
                m_XmlExportWriter.WriteStartElement("city");
                m_XmlExportWriter.WriteString(department.PostOffice);
                m_XmlExportWriter.WriteFullEndElement();
                m_XmlExportWriter.WriteStartElement("state");
                m_XmlExportWriter.WriteString(department.State);
                m_XmlExportWriter.WriteFullEndElement();
                m_XmlExportWriter.WriteStartElement("postal_code");
                m_XmlExportWriter.WriteString(department.PostCode.Code);
                m_XmlExportWriter.WriteFullEndElement();
                m_XmlExportWriter.WriteStartElement("county");
                m_XmlExportWriter.WriteString(department.PostCode.CountyName);
                m_XmlExportWriter.WriteFullEndElement();
                m_XmlExportWriter.WriteStartElement("country");
                m_XmlExportWriter.WriteString("USA");
                m_XmlExportWriter.WriteFullEndElement();
                m_XmlExportWriter.WriteStartElement("phone");
                m_XmlExportWriter.WriteString(department.Tel1);
                m_XmlExportWriter.WriteFullEndElement();                
                m_XmlExportWriter.WriteStartElement("fax");
                m_XmlExportWriter.WriteString(department.Fax1);
                m_XmlExportWriter.WriteFullEndElement();
                m_XmlExportWriter.WriteStartElement("email");
                m_XmlExportWriter.WriteString(department.Email);
                m_XmlExportWriter.WriteFullEndElement();
                m_XmlExportWriter.WriteStartElement("mngr_name");
                m_XmlExportWriter.WriteString("admin");
                m_XmlExportWriter.WriteFullEndElement();
                // Closes yard_info.
                m_XmlExportWriter.WriteFullEndElement();
                
                // Holds one transaction element for each order whose supplier is exportable.
                m_XmlExportWriter.WriteStartElement("transactions");

                // The transaction covers only the database registration. The file is already open
                // and gets written whether or not the commit succeeds.
                Engine.BeginTransaction();

                // Adds up the exportable line counts that ExportTransactions returns for each
                // order.
                int cnt = 0;
                foreach (Order order in colOrders)
                {
                    // Orders whose supplier is not exportable are left out of the file but are
                    // still registered below.
                    if (order.Supplier.Exportable)
                        cnt += ExportTransactions(order);
                }

                // Closes transactions.
                m_XmlExportWriter.WriteEndElement();

                // Closes root.
                m_XmlExportWriter.WriteEndElement();
                
                m_XmlExportWriter.WriteEndDocument();
                // Closing flushes the file and releases it, which must happen before FTP reads it
                // for upload.
                m_XmlExportWriter.Close();

                // Only a fresh export (exportedID 0) creates an ExportedData row. A re-export
                // reuses the existing row and leaves it unchanged.
                if (exportedID==0) RegisterExportTransactions(colOrders);
                
                // Makes the ExportedData row and the order links permanent together.
                Engine.CommitTransaction();

                // The upload happens after commit, so a failed connection still leaves the orders
                // marked as exported. Only the message box signals the failure.
                FTP(colOrders);

                // Returns the count of exported item lines, not orders.
                return cnt;
            }
            catch (Exception ex)
            {
                // Undoes any database changes. The XML file already written under LawPath stays on
                // disk.
                Engine.RollbackTransaction();
                // Passes the error on to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// Drops any part that is not an integer, for example "3, x,5" gives "3,5". An empty result
        /// yields "Id in ()".
        /// </summary>
        private string SanitizeIdList(string ids)
        {
            List<string> result = new List<string>();
            if (!string.IsNullOrEmpty(ids))
            {
                foreach (string part in ids.Split(','))
                {
                    int id;
                    // Each part is trimmed and written back in plain integer form, so " 007"
                    // becomes "7". A signed part such as "-4" is kept.
                    if (int.TryParse(part.Trim(), out id))
                        result.Add(id.ToString());
                }
            }
            return string.Join(",", result.ToArray());
        }

        /// <summary>
        /// Lowercases the export credentials, connects on port 2222 and uploads the file named by
        /// m_Filename under the same name. The gc argument is not read.
        /// </summary>
        private void FTP(GenericCollection gc)
        {
            // Both credentials are lowercased before use.
            string UserName = BOLibrary.LawExportUserName.ToLower();
            string Password = BOLibrary.LawExportPassword.ToLower();

            Sftp sftp = new Sftp("sftp.records.example", UserName, Password);
            sftp.Connect(2222);
            // When the connection fails, the user is told through a message box and no exception
            // is raised.
            if (sftp.Connected)
            {
                //Upload File.
                sftp.Put(LawPath + @"\" + m_Filename, m_Filename);
            }
            else
            {
                // This Windows Forms dialog blocks the calling thread until the user dismisses it.
                System.Windows.Forms.MessageBox.Show("Unable to connect to PELMEFEN Server.");
            }
            // The session is closed on both paths.
            sftp.Close();
        }

        /// <summary>
        /// Keeps the ExportedData row, stamping UndoneAt on it, and clears the link from its orders
        /// in the same transaction so both change together or neither does.
        /// </summary>
        public override void UndoExportTransactions(int exportedID)
        {
            try
            {
                Engine.BeginTransaction();

                // getdate() stamps the row with the database server's clock. An unknown id matches
                // no rows, and the commit still succeeds.
                Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());
                // With the link cleared, these orders no longer match this export id and can be
                // exported again through an id list.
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
        /// Writes one transaction element and returns how many of its lines were exportable. An
        /// order with none still produces a transaction with an empty items element.
        /// </summary>
        private int ExportTransactions(Order order)
        {
            // Writes, in this order, the header fields, the customer block, the vehicle block and
            // the items block, and then closes the transaction.
            m_XmlExportWriter.WriteStartElement("transaction");

            m_XmlExportWriter.WriteStartElement("transaction_id");
            // The department's running number is used as the transaction id.
            m_XmlExportWriter.WriteString(order.DepRunningNo.ToString());
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("transaction_date");
            // The "s" format gives the sortable pattern yyyy-MM-ddTHH:mm:ss, which does not depend
            // on culture.
            m_XmlExportWriter.WriteString(order.RecordCreated.ToString("s"));
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("clerk_nm");
            m_XmlExportWriter.WriteString(order.User.Name.ToString());
            m_XmlExportWriter.WriteFullEndElement();
            
            // The customer block is filled entirely from the order's Supplier.
            m_XmlExportWriter.WriteStartElement("customer");
            m_XmlExportWriter.WriteStartElement("cust_firstname");
            m_XmlExportWriter.WriteString(order.Supplier.FirstName);
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("cust_lastname");
            m_XmlExportWriter.WriteString(order.Supplier.LastName);
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("cust_address1");
            m_XmlExportWriter.WriteString(order.Supplier.Address1);
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("cust_address2");
            m_XmlExportWriter.WriteString(order.Supplier.Address2);
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("cust_city");
            m_XmlExportWriter.WriteString(order.Supplier.PostOffice);
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("cust_state");
            m_XmlExportWriter.WriteString(order.Supplier.State);
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("cust_postal_code");
            // Only the part of the postal code before the first space is kept.
            m_XmlExportWriter.WriteString(GetZip(order.Supplier.PostCode.ToString()));
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("cust_phone");
            m_XmlExportWriter.WriteString(order.Supplier.Tel1);
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("cust_id_type");
            // The id type is always DL, and the number is the supplier's driver's license number.
            m_XmlExportWriter.WriteString("DL");
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("cust_id_number");
            m_XmlExportWriter.WriteString(order.Supplier.DriversLicenseNbr);
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("cust_birthdate");
            // The "d" format follows the current culture's short date.
            m_XmlExportWriter.WriteString(order.Supplier.DateOfBirth.ToString("d"));
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("cust_Weight");
            // The unit attribute must be written before WriteString, because attributes can only
            // follow a start tag directly.
            m_XmlExportWriter.WriteAttributeString("unit", "lbs");
            m_XmlExportWriter.WriteString(order.Supplier.Weight);
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("cust_height");
            m_XmlExportWriter.WriteAttributeString("unit", "ft");
            // All spaces are removed from the height, so "5 11" becomes "511".
            m_XmlExportWriter.WriteString(order.Supplier.Height.Replace(" ", ""));
            m_XmlExportWriter.WriteFullEndElement();
            
            m_XmlExportWriter.WriteStartElement("cust_eye_color");
            m_XmlExportWriter.WriteString(order.Supplier.EyeColor);
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("cust_hair_color");
            m_XmlExportWriter.WriteString(order.Supplier.HairColor);
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("cust_race");
            m_XmlExportWriter.WriteString(order.Supplier.Race);
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("cust_sex");
            m_XmlExportWriter.WriteString(order.Supplier.Sex);
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("cust_remarks");
            m_XmlExportWriter.WriteString(order.Supplier.Marks);
            m_XmlExportWriter.WriteFullEndElement();
            
            // The five customer picture elements are always written empty.
            m_XmlExportWriter.WriteStartElement("cust_picture");
            m_XmlExportWriter.WriteFullEndElement();

            m_XmlExportWriter.WriteStartElement("cust_picture");
            m_XmlExportWriter.WriteFullEndElement();

            m_XmlExportWriter.WriteStartElement("cust_picture");
            m_XmlExportWriter.WriteFullEndElement();

            m_XmlExportWriter.WriteStartElement("cust_picture");
            m_XmlExportWriter.WriteFullEndElement();

            m_XmlExportWriter.WriteStartElement("cust_picture");
            m_XmlExportWriter.WriteFullEndElement();
            // Closes customer.
            m_XmlExportWriter.WriteEndElement();
            
            // The vehicle block comes from the order's Vehicle and ends with two picture elements.
            m_XmlExportWriter.WriteStartElement("vehicle");
            m_XmlExportWriter.WriteStartElement("vehicle_license");
            m_XmlExportWriter.WriteString(order.Vehicle.RegNo);
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("vehicle_license_st");
            m_XmlExportWriter.WriteString(order.Vehicle.State);
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("vehicle_make");
            m_XmlExportWriter.WriteString(order.Vehicle.Make);
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("vehicle_model");
            m_XmlExportWriter.WriteString(order.Vehicle.Model);
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("vehicle_year");
            m_XmlExportWriter.WriteString(order.Vehicle.Year);
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("vehicle_color");
            m_XmlExportWriter.WriteString(order.Vehicle.Color);
            m_XmlExportWriter.WriteFullEndElement();
            
            // Two vehicle pictures are written, with codes V and L. Each has type jpg and empty
            // content.
            m_XmlExportWriter.WriteStartElement("vehicle_picture");
            m_XmlExportWriter.WriteAttributeString("type", "jpg");
            m_XmlExportWriter.WriteAttributeString("code", "V");
            m_XmlExportWriter.WriteString(string.Empty);
            m_XmlExportWriter.WriteFullEndElement();

            m_XmlExportWriter.WriteStartElement("vehicle_picture");
            m_XmlExportWriter.WriteAttributeString("type", "jpg");
            m_XmlExportWriter.WriteAttributeString("code", "L");
            m_XmlExportWriter.WriteString(string.Empty);
            m_XmlExportWriter.WriteFullEndElement();

            // Closes vehicle.
            m_XmlExportWriter.WriteEndElement();

            // Lines whose product is not exportable are left out. Only the included lines are
            // counted and numbered.
            m_XmlExportWriter.WriteStartElement("items");
            int lineCnt = 0;
            foreach (OrderLine ol in order.Lines)
            {
                if (ol.Product.Exportable)
                {
                    lineCnt++;
                    WriteTransactionDetails(order, ol, lineCnt);
                }
            }

            // Closes items.
            m_XmlExportWriter.WriteEndElement();

            // Closes transaction.
            m_XmlExportWriter.WriteEndElement();

            // This count is added into the total that ExportTransactionsWithIDs returns.
            return lineCnt;
        }



        /// <summary>
        /// itemNumber counts only exportable lines and starts at 1, so numbering has no gaps when
        /// lines are skipped.
        /// </summary>
        private void WriteTransactionDetails(Order order, OrderLine orderLine, int itemNumber)
        {
            // The item's make and model are always empty, and its status is always an empty
            // string.
            m_XmlExportWriter.WriteStartElement("item");
            m_XmlExportWriter.WriteStartElement("item_number");
            m_XmlExportWriter.WriteString(itemNumber.ToString());
            m_XmlExportWriter.WriteFullEndElement();
            
            m_XmlExportWriter.WriteStartElement("item_make");
            m_XmlExportWriter.WriteString(string.Empty);
            m_XmlExportWriter.WriteFullEndElement();
            m_XmlExportWriter.WriteStartElement("item_model");
            m_XmlExportWriter.WriteString(string.Empty);
            m_XmlExportWriter.WriteFullEndElement();

            m_XmlExportWriter.WriteStartElement("item_description");
            m_XmlExportWriter.WriteString(orderLine.Product.Name);
            m_XmlExportWriter.WriteFullEndElement();

            m_XmlExportWriter.WriteStartElement("item_net_wt");
            m_XmlExportWriter.WriteAttributeString("unit", "lbs");
            // The "0" format rounds the net weight to a whole number, so 152.6 becomes "153".
            m_XmlExportWriter.WriteString(orderLine.Net.ToString("0"));
            m_XmlExportWriter.WriteFullEndElement();

            m_XmlExportWriter.WriteStartElement("item_price");
            m_XmlExportWriter.WriteAttributeString("unit", "usd");
            // "0.00" uses the current culture's decimal separator, so 12.5 becomes "12.50" under a
            // dot culture and "12,50" under a comma culture.
            m_XmlExportWriter.WriteString(orderLine.BaseAmount.ToString("0.00"));
            m_XmlExportWriter.WriteFullEndElement();

            m_XmlExportWriter.WriteStartElement("item_status");
            m_XmlExportWriter.WriteString("");
            m_XmlExportWriter.WriteFullEndElement();

            //Get Medias
            if (orderLine.Media.Count == 0)
            {
                // A line with no media gets a single placeholder picture with type jpg and code A.
                // A line with media gets one empty item_picture per media entry, with no
                // attributes.
                m_XmlExportWriter.WriteStartElement("item_picture");
                m_XmlExportWriter.WriteAttributeString("type", "jpg");
                m_XmlExportWriter.WriteAttributeString("code", "A");
                m_XmlExportWriter.WriteFullEndElement();
            }
            else
            {
                int picCnt = 0;
                foreach (OrderMedia om in orderLine.Media)
                {
                    m_XmlExportWriter.WriteStartElement("item_picture");
                    m_XmlExportWriter.WriteFullEndElement();
                    picCnt++;
                }
            }
            
            
            // Closes item.
            m_XmlExportWriter.WriteFullEndElement();
        }


        /// <summary>
        /// Split always returns at least one element, so the result is the text before the first
        /// space, or the whole string if there is none.
        /// </summary>
        private string GetZip(string s)
        {
            string[] t = s.Split(new char[] { ' ' });
            if (t.Length > 0) s = t[0];
            return s;
        }

        /// <summary>
        /// Loads an image from MediaPath and returns it as Base64 JPEG text. A path that contains
        /// MediaPath anywhere in it is used as it stands.
        /// </summary>
        private string GetImageText(string path)
        {
            System.Drawing.Image image = null;
            // Relative paths are resolved against MediaPath. A missing file gives an empty string.
            if(!path.Contains(BOLibrary.MediaPath)) path = BOLibrary.MediaPath + @"\" + path;
            if(File.Exists(path))
                image = TelreTia.Common.Helpers.ImageHelper.GetImageFromFile(path);

            if (image != null)
                return ImageToBase64(image, System.Drawing.Imaging.ImageFormat.Jpeg);
            return "";
        }

        /// <summary>
        /// The image is re-encoded in the given format before the conversion. Base64 output is four
        /// characters for every three bytes, rounded up, so 3000 bytes give 4000 characters.
        /// </summary>
        private string ImageToBase64(System.Drawing.Image image, System.Drawing.Imaging.ImageFormat format)
        {
            // The stream exists only inside this method and is disposed once the string has been
            // built.
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                // Convert Image to byte[]
                image.Save(ms, format);
                byte[] imageBytes = ms.ToArray();

                // Convert byte[] to Base64 String
                string base64String = Convert.ToBase64String(imageBytes);
                return base64String;
            }
        }


        /// <summary>
        /// Dates are formatted with the invariant culture in ISO form, so SQL reads them the same
        /// way whatever the machine's culture. ExportType is always 'Vellelor County'.
        /// </summary>
        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // SELECT SCOPE_IDENTITY() returns the new row's id, which is then stored on every
            // order in the collection, exported or not.
            string exportedId = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) " +
                "VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() +
                ",'" + m_Filename + "','Vellelor County') SELECT SCOPE_IDENTITY()");

            // Convert.ToInt32 turns the returned identity text into the id that is stored on every
            // order.
            foreach (Order order in colOrders)
                order.LawExportedID = Convert.ToInt32(exportedId);

            // Writes the LawExportedID changes inside the open transaction, so a later failure
            // rolls them back together with the insert.
            colOrders.WriteCollection();
        }

        #endregion
	}
}
