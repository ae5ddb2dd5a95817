/*
 * Exports chosen orders as an XML file of scrap-dealer transactions and then records the export in
 * the database. ExportTransactionsWithIDs reads the orders and opens the shared XML writer field.
 * For each qualifying order it calls ExportTransactions, which writes seller identity fields,
 * base64 JPEG images and a summary of the exportable lines. After the file is closed,
 * RegisterExportTransactions inserts an ExportedData row built from the date, user, department and
 * file-name fields set earlier, and stamps the orders with its ID; all of this runs inside one
 * database transaction. UndoExportTransactions reverses a registration by marking the row undone
 * and clearing the stamps.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Helpers;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Only the export side does work here; the import overrides return nothing.
    /// </summary>
    public class RemoteOrderOhioDPS : RemoteOrder
    {
        /// <summary>
        /// Opened fresh by each ExportTransactionsWithIDs call and written to by
        /// ExportTransactions, so ExportTransactions must only run while an export has it open.
        /// </summary>
        private XmlTextWriter  m_XmlExportWriter = null;     
        /// <summary>
        /// This field, the next three fields and the file name are stored only so that
        /// RegisterExportTransactions can write them into the ExportedData row after the file is
        /// done.
        /// </summary>
        private DateTime m_FromDate = DateTime.MinValue;
        private DateTime m_ToDate = DateTime.MinValue;
        private int m_UserId = 0;
        private string m_FileName = "";
        private int m_departmentID = 0;

        public RemoteOrderOhioDPS(Department department, bool importLocally) : base(department, importLocally)
        {                       
        }

        //import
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

        //export
        public override int ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
        {            
            try
            {
                GenericCollection col = new GenericCollection("Orders");                
                // A positive exportedID re-reads the orders already stamped with that export.
                // Otherwise the comma-separated OrderIDs are filtered to integers and used in an
                // IN clause.
                col.Criteria = exportedID > 0 ? "LawExportedID = " + exportedID : "Id in (" + ToIdList(OrderIDs) + ")";
                col.ReadCollection();

                // With no orders, it returns before any file is created or any transaction is
                // begun.
                if (col.Count == 0) return 0;

                m_FromDate = dateFrom;
                m_ToDate = dateTo;
                m_UserId = userID;
                m_departmentID = department.ID;
                // The timestamp uses a 24-hour clock with seconds, so the name changes every
                // second.
                m_FileName = "OhioDPS_" + DateTime.Now.ToString("MM_dd_yyyy_HHmmss") + ".xml";
                // A null encoding makes XmlTextWriter write UTF-8. The file is placed directly in
                // the LawPath directory.
                m_XmlExportWriter = new XmlTextWriter(LawPath + "\\" + m_FileName, null);
                m_XmlExportWriter.WriteStartDocument();
                m_XmlExportWriter.WriteStartElement("ScrapDealerTransactions");

                // A rollback undoes only database changes; an XML file that was already written
                // stays on disk.
                Engine.BeginTransaction();

                // Counts exportable order lines, not orders, because ExportTransactions returns
                // the number of exportable lines it summarized.
                int TransactionsExported = 0;
                foreach (Order order in col)
                {                    
                    bool found = false;                                        
                    // An order is written only if its supplier is exportable, has a driver's
                    // licence number and at least one line has an exportable product. Other orders
                    // are skipped silently.
                    if (order.Supplier.Exportable)
                    {
                        if (order.Supplier.DriversLicenseNbr != "")
                        {
                            foreach (OrderLine line in order.Lines)
                            {
                                if (line.Product.Exportable)
                                    found = true;
                            }

                            if (found)
                                TransactionsExported += ExportTransactions(order);                                
                        }                        
                    }                    
                }                                                                                                                   

                m_XmlExportWriter.WriteEndElement();
                // Closing before registration ensures the file is complete before the database
                // records its name.
                m_XmlExportWriter.Close();                   
                
                // Registration happens only for a new export (exportedID 0). A re-export rewrites
                // the file but keeps the existing ExportedData row and stamps.
                if (exportedID == 0)
                    RegisterExportTransactions(col);                   
                
                Engine.CommitTransaction();

                return TransactionsExported;
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                throw ex;
            }            
        }

        /// <summary>
        /// Keeps only the parts that parse as integers and rejoins them. For example, "3, x,7"
        /// becomes "3,7". A null or empty input is returned unchanged.
        /// </summary>
        private static string ToIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
                return ids;

            List<string> list = new List<string>();
            foreach (string part in ids.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                    list.Add(id.ToString());
            }
            return string.Join(",", list);
        }

        private void FTP(GenericCollection gc)
        {
            string ftpUserName = BOLibrary.LawExportUserName.ToLower();
            string ftpUserPassword = BOLibrary.LawExportPassword.ToLower();
            string fileName = string.Empty;

            FtpWebRequest request = (FtpWebRequest)WebRequest.Create("https://ext.dps.state.oh.us/ScrapDealerTranService/ScrapDealerWebService.asmx?wsdl/" + fileName);
            request.Timeout = -1;
            request.Method = WebRequestMethods.Ftp.UploadFile;

            request.Credentials = new NetworkCredential(ftpUserName, ftpUserPassword);

            StreamReader sourceStream = new StreamReader(LawPath + "\\" + fileName);
            byte[] fileContents = Encoding.UTF8.GetBytes(sourceStream.ReadToEnd());
            sourceStream.Close();
            request.ContentLength = fileContents.Length;

            Stream requestStream = request.GetRequestStream();
            requestStream.Write(fileContents, 0, fileContents.Length);
            requestStream.Close();

            FtpWebResponse response = (FtpWebResponse)request.GetResponse();

            if (!BOLibrary.SendExportChecked)
            {
                System.Windows.Forms.MessageBox.Show("Upload File Complete - " + response.StatusDescription);
            }
            response.Close();
        }
        /// <summary>
        /// The two updates commit together. Clearing LawExportedID lets those orders be selected
        /// again by ID and registered under a new export.
        /// </summary>
        public override void UndoExportTransactions(int exportedID)
        {
            try
            {
                Engine.BeginTransaction();

                Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID);
                Engine.ExtecuteSQLReturnResult("UPDATE Orders SET LawExportedID = NULL WHERE LawExportedID = " + exportedID);                             

                Engine.CommitTransaction();                  
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                throw ex;
            }            
        }

        /// <summary>
        /// Writes one ScrapDealerTransaction element with a fixed sequence of child elements.
        /// Fields with no source data are still written as empty elements, so every transaction has
        /// the same shape.
        /// </summary>
        private int ExportTransactions(Order order)
        {
            int transExported = 0;
            m_XmlExportWriter.WriteStartElement("ScrapDealerTransaction");

            m_XmlExportWriter.WriteStartElement("facilityRegNumber");
            m_XmlExportWriter.WriteString(order.Department.OrgNo);
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("txnNumber");
            m_XmlExportWriter.WriteString(order.DepRunningNo.ToString());
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("firstName");
            m_XmlExportWriter.WriteString(order.Supplier.FirstName);
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("middleName");
            m_XmlExportWriter.WriteString(order.Supplier.MiddleName);
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("lastName");
            m_XmlExportWriter.WriteString(order.Supplier.LastName);
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("suffix");
            m_XmlExportWriter.WriteString(string.Empty);
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("add1");
            m_XmlExportWriter.WriteString(order.SupplierAddress1);
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("add2");
            m_XmlExportWriter.WriteString(string.Empty);
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("city");
            m_XmlExportWriter.WriteString(order.Supplier.PostOffice);
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("state");
            m_XmlExportWriter.WriteString(order.Supplier.State);
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("zip");
            m_XmlExportWriter.WriteString(order.Supplier.PostCode.Code);
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("txnDateTime");
            m_XmlExportWriter.WriteString(order.Finish_DateTime.ToString("MM/dd/yyyy hh:mm:ss tt"));       //e.g. 06/01/2020 09:00:00 AM
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("idCardImage");            
            // An empty DriversLicense leaves idCardImage empty.
            if (order.Supplier.DriversLicense != string.Empty)
            {
                // The subdirectory name is characters 6–9 followed by characters 2–3 of the file
                // name. For example, "abcdefghij.jpg" gives "ghijcd". A name shorter than 10
                // characters throws, which rolls back the whole export.
                string dir = order.Supplier.DriversLicense.Substring(6, 4) + order.Supplier.DriversLicense.Substring(2, 2);
                DirectoryInfo di = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, dir));

                // If that subdirectory is missing, the file is looked up directly under MediaPath.
                if (di.Exists)
                    m_XmlExportWriter.WriteString(ScaleImage(di.FullName + "\\" + order.Supplier.DriversLicense));
                else
                    m_XmlExportWriter.WriteString(ScaleImage(BOLibrary.MediaPath + "\\" + order.Supplier.DriversLicense));
            }            
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("photoOfSeller");
            // The seller photo is encoded at full size without the 800×600 scaling used for the ID
            // card. Its subdirectory is characters 2–7 of the path, so the path needs at least 8
            // characters.
            if (order.FaceImagePath != string.Empty)
            {
                string dir = order.FaceImagePath.Substring(2, 6);
                DirectoryInfo di = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath, dir));

                if (di.Exists)
                    m_XmlExportWriter.WriteString(ImageToBase64(ImageHelper.GetImageFromFile(di.FullName + "\\" + order.FaceImagePath), ImageFormat.Jpeg));
                else
                    m_XmlExportWriter.WriteString(ImageToBase64(ImageHelper.GetImageFromFile(BOLibrary.MediaPath + "\\" + order.FaceImagePath), ImageFormat.Jpeg));
            }                          
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("bulkContainerDesc");
            m_XmlExportWriter.WriteString(string.Empty);
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("numberOfBulkContainers");
            m_XmlExportWriter.WriteString(string.Empty);
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("weightOfBulkContainers");
            m_XmlExportWriter.WriteString(string.Empty);
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("bulkContainerPhotos");
            // Writes a single empty base64Binary child; no container photos are exported.
            m_XmlExportWriter.WriteStartElement("base64Binary");

            m_XmlExportWriter.WriteEndElement();
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("licensePlateNumber");
            m_XmlExportWriter.WriteString(order.VehicleRegNo);
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("licensePlateIssueState");
            m_XmlExportWriter.WriteString(order.Vehicle.State);
            m_XmlExportWriter.WriteEndElement();

            string metalArticles = string.Empty;
            string allProductGroups = string.Empty;
            decimal totalweight = 0;
            // Only exportable lines count toward the descriptions and weight, and each one adds 1
            // to the returned count.
            foreach (OrderLine line in order.Lines)
            {
                if (line.Product.Exportable)
                {
                    metalArticles += line.Product.Name + ",";                                 
                    // M3stk takes precedence over Net when nonzero. For example, a line with M3stk
                    // 0, Net 12.5 and group RefNo "A" adds 12.5 to the weight and "A-12.5," to the
                    // group list.
                    totalweight += line.M3stk != 0 ? line.M3stk : line.Net;
                    allProductGroups += (line.M3stk != 0) ? line.Product.ProductGroup.RefNo + "-" + line.M3stk.ToString("#.##") + "," : line.Product.ProductGroup.RefNo + "-" + line.Net.ToString("#.##") + ",";
                    transExported++;
                }                
            }

            // Removes the trailing comma added after each item above.
            if (metalArticles.EndsWith(","))
                metalArticles = metalArticles.Remove(metalArticles.Length - 1);

            //all PG groups
            if (allProductGroups.EndsWith(","))
                allProductGroups = allProductGroups.Remove(allProductGroups.Length - 1);

            m_XmlExportWriter.WriteStartElement("metalArticlesNotRecyclableDesc");
            m_XmlExportWriter.WriteString(metalArticles);
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("weightOfMetalArticlesNotRecyclable");
            // With the "#.##" format, a total weight of 0 is written as an empty string, and 12.50
            // is written as "12.5".
            m_XmlExportWriter.WriteString(totalweight.ToString("#.##"));
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("recycMaterilasNotSpecialPurchaseArticles");
            m_XmlExportWriter.WriteString(allProductGroups);
            m_XmlExportWriter.WriteEndElement();

            m_XmlExportWriter.WriteStartElement("recycMaterialsSpecialPurchaseArticles");
            m_XmlExportWriter.WriteString(string.Empty);            

            m_XmlExportWriter.WriteEndElement();
            
            m_XmlExportWriter.WriteStartElement("recycMaterialsSpecialPurchaseArticlePhotos");

            // This loop covers the media of every line, including lines whose product is not
            // exportable.
            foreach (OrderLine item in order.Lines)
            {           
                foreach (OrderMedia om in item.Media)
                {                    
                    m_XmlExportWriter.WriteStartElement("base64Binary");
                    m_XmlExportWriter.WriteString(GetImageText(om.MediaName));
                    m_XmlExportWriter.WriteEndElement();
                }                
            }
            
            m_XmlExportWriter.WriteEndElement();
            m_XmlExportWriter.WriteEndElement();

            return transExported;
        }

        /// <summary>
        /// Builds the full path when it is not already under MediaPath. For a name with a hyphen,
        /// the subdirectory is the first six characters of the trimmed text between the first and
        /// second hyphen. For example, "x-abcdefg-1.jpg" resolves to
        /// MediaPath\abcdef\x-abcdefg-1.jpg. A missing file yields an empty string.
        /// </summary>
        private string GetImageText(string path)
        {
          
            Image img = null;

            if (!path.Contains(BOLibrary.MediaPath))
                if (path.Contains("-"))
                    path = Path.Combine(BOLibrary.MediaPath, path.Split('-')[1].Trim().Substring(0, 6)) + "\\" + path;
                else
                    path = BOLibrary.MediaPath + "\\" + path;

            if (File.Exists(path))
            {
                img = ImageHelper.GetImageFromFile(path);
                // Scaling happens only when the width is above 800 and the height is above 600. A
                // 1000×500 image is therefore encoded unscaled.
                if (img.Width > 800 && img.Height > 600)
                {
                    Image scaledImg = ScaleImage(img, 800, 600);
                    img = scaledImg;
                }

                if (img != null)
                    return ImageToBase64(img, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            return "";
        }

        /// <summary>
        /// Same scale-and-encode logic as GetImageText, but it takes the path as given. A missing
        /// file gives an empty string, which leaves the element empty.
        /// </summary>
        private string ScaleImage(string path)
        {
            Image img = null;

            if (File.Exists(path))
            {
                img = ImageHelper.GetImageFromFile(path);                
                if (img.Width > 800 && img.Height > 600)
                {                    
                    Image scaledImg = ScaleImage(img, 800, 600);
                    img = scaledImg;
                }

                if (img != null)
                    return ImageToBase64(img, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            return "";
        }

        /// <summary>
        /// Fits the image inside the box while keeping its aspect ratio, using the smaller of the
        /// two ratios. For example, 2000×900 gives ratios 0.4 and 0.667, so 0.4 is used and the
        /// result is 800×360. Casting to int truncates fractional pixels.
        /// </summary>
        public static Image ScaleImage(Image image, int maxWidth, int maxHeight)
        {
            var ratioX = (double)maxWidth / image.Width;
            var ratioY = (double)maxHeight / image.Height;
            var ratio = Math.Min(ratioX, ratioY);

            var newWidth = (int)(image.Width * ratio);
            var newHeight = (int)(image.Height * ratio);

            var newImage = new Bitmap(newWidth, newHeight);
            Graphics.FromImage(newImage).DrawImage(image, 0, 0, newWidth, newHeight);
            return newImage;
        }

        /// <summary>
        /// Re-encodes the image in the given format in memory, so the base64 text is always of that
        /// format, whatever the source file was.
        /// </summary>
        private string ImageToBase64(Image image, ImageFormat format)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, format);
                var imageBytes = ms.ToArray();

                string base64String = Convert.ToBase64String(imageBytes);
                return base64String;
            }
        }
        private string GetProductGroupName(Product item)
        {
            if (item.ProductGroup.Name != "Standard")            
                return item.ProductGroup.Name;            
            else
            {
                System.Windows.Forms.MessageBox.Show("WARNING: " + item.Name + " has a Standard product group.  Please select the correct product group and re-export.");
                return string.Empty;
            }                
        }

        private void RegisterExportTransactions(GenericCollection colOrders)
        {
            // SELECT SCOPE_IDENTITY() runs in the same batch as the INSERT, so the returned result
            // is the ID of the new ExportedData row. The dates use an invariant ISO-style format
            // so they do not depend on the machine's culture.
            string result = Engine.ExtecuteSQLReturnResult(
                                    "INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" +
                                    m_departmentID +
                                    ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) +
                                    "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) +
                                    "'," + m_UserId +
                                    ",'" + m_FileName +
                                    "','Ohio DPS') SELECT SCOPE_IDENTITY()");

            // Every order read into the collection gets the new ID, including orders that were
            // filtered out and not written to the file. WriteCollection then saves the stamps
            // inside the open transaction.
            foreach (Order o in colOrders)
                o.LawExportedID = Convert.ToInt32(result);

            colOrders.WriteCollection();
        }
    }
}
