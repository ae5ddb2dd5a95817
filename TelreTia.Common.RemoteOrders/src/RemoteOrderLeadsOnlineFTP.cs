/*
 * Builds an XML upload file of weighing tickets for a set of orders, saves it under LawPath,
 * records the export as a batch in the database and then sends the file by FTP.
 * ExportTransactionsWithIDs drives the work. It loads the orders, opens the shared XML writer and
 * writes software and store headers. For each qualifying order it has ExportTransactions write
 * customer, vehicle and picture data, and that method calls WriteTransactionDetails for each item.
 * The writer, file name, date range, user and department are held in fields, so the helpers,
 * RegisterExportTransactions and FTP work only after ExportTransactionsWithIDs has set them.
 * UndoExportTransactions reverses the database side of one batch.
 */
using System;
using System.Globalization;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.Xml;
using System.Data.SqlClient;
using System.IO;

namespace TelreTia.Common.RemoteOrders
{
	public class RemoteOrderLeadsOnlineFTP: RemoteOrder
	{
		/// <summary>
		/// Open XML writer for the current export file. It is created per run in
		/// ExportTransactionsWithIDs and written to by ExportTransactions and
		/// WriteTransactionDetails, so those must run only while it is open.
		/// </summary>
		private XmlTextWriter m_XmlExportWriter = null;
		/// <summary>
		/// Name of the generated file inside LawPath. The FTP upload reads the file back by this
		/// name, and the batch row stores it.
		/// </summary>
		private string m_Filename = null;
		/// <summary>
		/// Date range and user of the current run, kept only to be stored in the ExportedData row
		/// by RegisterExportTransactions; they do not filter which orders are read.
		/// </summary>
		private DateTime m_FromDate = DateTime.MinValue;
		private DateTime m_ToDate = DateTime.MinValue;
		private int m_UserId = 0;
		private string m_FileName="";
		/// <summary>
		/// Department ID of the current run, written as ToID of the batch row.
		/// </summary>
		private int m_departmentID = 0;

		public RemoteOrderLeadsOnlineFTP(Department department, bool importLocally) : base(department, importLocally)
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

		#region ENRAS Integration

		/// <summary>
		/// Writes one XML file for the chosen orders, registers a batch, commits and then uploads
		/// the file. Returns the number of item elements written across all tickets, not the number
		/// of orders. Returns 0 without creating a file when no order matches.
		/// </summary>
		public override int  ExportTransactionsWithIDs(Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string OrderIDs, int userID)
		{
			try
			{

				int exportCount =0;

				// Keeps only entries that parse as integers after spaces and single quotes are
				// trimmed, so the list can go into the SQL IN clause; for example "'12', 15,abc"
				// becomes "12,15". A null list yields an empty string.
				string safeOrderIDs = string.Join(",", (OrderIDs ?? string.Empty).Split(',').Select(id => id.Trim().Trim('\'')).Where(id => { int n; return int.TryParse(id, out n); }));

				GenericCollection colOrders = new GenericCollection("Orders");
				// A batch ID above zero re-reads the undeleted orders already tagged with that
				// batch; otherwise the cleaned ID list is used, and RecordDeleted is not checked.
				colOrders.Criteria = exportedID > 0 ? "RecordDeleted = '0' AND LawExportedID = "+ exportedID.ToString() : "Id in (" + safeOrderIDs + ")";
				colOrders.ReadCollection();

				// Returning here skips file creation, the batch row and the upload.
				if (colOrders.Count == 0) return 0;

				// Stored in fields because RegisterExportTransactions takes no parameters.
				m_FromDate = dateFrom;
				m_ToDate = dateTo;
				m_UserId = userID;
				m_departmentID = department.ID;


				// Name pattern f_0_<store id>_MM_dd_yyyy_HHmmss.xml from the local clock, e.g.
				// store ID 17 gives f_0_17_ followed by the date and time fields. Each part reads
				// DateTime.Now separately.
				m_Filename = "f_0_"+ GetStoreID(department)+"_"+System.DateTime.Now.ToString("MM")+"_"+ System.DateTime.Now.ToString("dd")+"_"+ System.DateTime.Now.ToString("yyyy")+"_"+ System.DateTime.Now.ToString("HHmmss")+".xml";
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.NewLineHandling = NewLineHandling.None;
				// The file is created directly in LawPath, and a file of the same name is
				// overwritten.
				m_XmlExportWriter = new XmlTextWriter(LawPath + "\\" + m_Filename, System.Text.Encoding.UTF8);
				m_XmlExportWriter.Formatting = Formatting.Indented;
				m_XmlExportWriter.WriteStartDocument();
				// Root element wrapping software info, store info and tickets; it is closed after
				// the tickets loop.
				m_XmlExportWriter.WriteStartElement("LeadsOnlineUpload");
				#region WriteSoftwareInfo
				//Writing Software Info
				m_XmlExportWriter.WriteStartElement("software");
				// Fixed software name and version strings, the same on every upload.
				m_XmlExportWriter.WriteStartElement("name");
				m_XmlExportWriter.WriteString("Weighing System");
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("version");
				m_XmlExportWriter.WriteString("6.04");
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteFullEndElement();
				#endregion


				//Writing Store Info
				#region WriteStoreInfo

				m_XmlExportWriter.WriteStartElement("store_info");
				m_XmlExportWriter.WriteStartElement("company_nm");
				m_XmlExportWriter.WriteString(department.Company.ToString());
				m_XmlExportWriter.WriteFullEndElement();
				// Uses GetStoreID, the same value embedded in the file name.
				m_XmlExportWriter.WriteStartElement("store_number");
				m_XmlExportWriter.WriteString(GetStoreID(department));
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("store_nm");
				m_XmlExportWriter.WriteString(department.Name.ToString());
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("store_addr1");
				m_XmlExportWriter.WriteString(department.Address1.ToString());
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("store_addr2");
				m_XmlExportWriter.WriteString(department.Address2.ToString());
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("store_city");
				m_XmlExportWriter.WriteString(department.PostOffice.ToString());
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("store_state");
				m_XmlExportWriter.WriteString(department.State.ToString());
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("store_zip");
				// Only the first space-separated token of the post code is sent; see GetZip.
				m_XmlExportWriter.WriteString(GetZip(department.PostCode.ToString()));
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("store_county");
				m_XmlExportWriter.WriteString(department.PostCode.CountyName.ToString());
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("store_phone");
				m_XmlExportWriter.WriteString(department.Tel1.ToString());
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteFullEndElement();

				#endregion

				//Write transaction Details
				m_XmlExportWriter.WriteStartElement("tickets");

				// Opened before the loop so the batch insert and order updates in
				// RegisterExportTransactions commit or roll back together.
				Engine.BeginTransaction();
				foreach(Order order in colOrders)
				{
					// An order is written only if its supplier is exportable and at least one line
					// qualifies: any line when ExportAllProducts is exactly "True", otherwise a
					// line whose product is exportable. An order with no lines is never written,
					// and the department-name override used in ExportTransactions does not apply
					// here.
					bool hasExportableLines = false;
					if(order.Supplier.Exportable)
					{
						// Read once per order. Any value other than "True", including an empty
						// one, leaves the decision to each product's Exportable flag.
						string sExportAllProducts = Convert.ToString(DBAccess.GetAppSetting("ExportAllProducts",string.Empty,null, BOLibrary.CurrentDepartment,null,null).Value);
						foreach (OrderLine orderLine in order.Lines)
						{
							if (sExportAllProducts != string.Empty)
							{
								if (sExportAllProducts == "True")
								{
									hasExportableLines = true;
								}
							}
							if (orderLine.Product.Exportable) hasExportableLines = true;
						}
						// Adds the number of items written for this order.
						if (hasExportableLines) exportCount += ExportTransactions(order);
					}
				}

				// Closes tickets; the next end element closes the root.
				m_XmlExportWriter.WriteEndElement();

				m_XmlExportWriter.WriteEndElement();
				m_XmlExportWriter.WriteEndDocument();
				// Closing flushes the file so FTP reads it complete.
				m_XmlExportWriter.Close();

				// Only a new export (exportedID zero) creates a batch. Every order read above gets
				// the new batch ID, including orders skipped by the exportable checks.
				if (exportedID == 0) RegisterExportTransactions(colOrders);
				Engine.CommitTransaction();
				// The upload runs after the commit, so the batch is already recorded when the file
				// is sent.
				FTP(colOrders);
				return exportCount;
			}
			catch(Exception e)
			{
				// Undoes the database work of this run and rethrows to the caller.
				Engine.RollbackTransaction();
				throw e;
			}
		}
		/// <summary>
		/// Two companies, matched by exact name, use the company reference number as store ID;
		/// every other department uses its own reference number.
		/// </summary>
		private string GetStoreID(Department dept)
		{
			return dept.Company.Name =="Harbor Salvage Co" ||dept.Company.Name=="Westbrook Reclaim"? dept.Company.RefNo.ToString() : dept.RefNo.ToString();
		}
		/// <summary>
		/// Uploads the finished file under the same name, using the export user name and password
		/// from BOLibrary. Then it shows the server status line unless SendExportChecked is set.
		/// </summary>
		private void FTP(GenericCollection gc)
		{
			//Obtain the username and password for LeadsOnline
			string userName = BOLibrary.LawExportUserName;
			string password = BOLibrary.LawExportPassword;

			//Create the FTP request - open a link to the server
			System.Net.FtpWebRequest request = (System.Net.FtpWebRequest)System.Net.WebRequest.Create("ftp://ftp.leadsonline.com/"+m_Filename);

			//Infinite timeout
			request.Timeout = -1;

			// UploadFile stores the sent bytes under the file name in the request URI. With the
			// timeout set to -1 (infinite), the call waits as long as the server takes.
			request.Method = System.Net.WebRequestMethods.Ftp.UploadFile;
			request.Credentials = new System.Net.NetworkCredential(userName, password);

			//Read the file & convert it to bytes
			StreamReader sourceStream = new StreamReader(LawPath + "\\" +m_Filename);
			// The file text is read back and encoded again as UTF-8, the same encoding the writer
			// used.
			byte[] fileContents = System.Text.Encoding.UTF8.GetBytes(sourceStream.ReadToEnd());
			sourceStream.Close();

			//Upload the file
			request.ContentLength = fileContents.Length;
			Stream requestStream = request.GetRequestStream();
			requestStream.Write(fileContents, 0, fileContents.Length);
			requestStream.Close();

			//Retrieve the result
			System.Net.FtpWebResponse response = (System.Net.FtpWebResponse)request.GetResponse();
			// Skipped when SendExportChecked is set, so the upload finishes without a dialog.
			if(!BOLibrary.SendExportChecked)
			{
				MessageBox.Show("Upload File Complete - " + response.StatusDescription);
			}
			response.Close();
		}

		/// <summary>
		/// Reverses one batch in a single transaction: stamps UndoneAt on its ExportedData row and
		/// clears LawExportedID on every order tagged with it. The file already uploaded stays as
		/// it is.
		/// </summary>
		public override void UndoExportTransactions(int exportedID)
		{
			try
			{
				Engine.BeginTransaction();
				// UndoneAt takes the database server's clock.
				Engine.ExtecuteSQLReturnResult("UPDATE ExportedData SET UndoneAt = getdate() WHERE ID = " + exportedID.ToString());
				// After this the batch ID no longer selects these orders, so exporting them again
				// goes through the order-ID path of ExportTransactionsWithIDs.
				Engine.ExtecuteSQLReturnResult("UPDATE Orders SET LawExportedID = NULL WHERE LawExportedID = " + exportedID.ToString());
				Engine.CommitTransaction();
			}
			catch(Exception ex)
			{
				Engine.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Writes one ticket element for the order and returns how many item elements it wrote. It
		/// expects the writer to be open inside the tickets element.
		/// </summary>
		private int ExportTransactions (Order order)
		{
			m_XmlExportWriter.WriteStartElement("ticket");

			#region Ticket Information
			m_XmlExportWriter.WriteStartElement("ticket_number");
			m_XmlExportWriter.WriteString(order.DepRunningNo.ToString());
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("enter_date");
			// The "s" format writes yyyy-MM-ddTHH:mm:ss with no time zone.
			m_XmlExportWriter.WriteString(order.RecordCreated.ToString("s"));
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("clerk");
			m_XmlExportWriter.WriteString(order.User.Name.ToString());
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("void");
			// Tickets are always marked not void.
			m_XmlExportWriter.WriteString("N");
			m_XmlExportWriter.WriteFullEndElement();
			#endregion


			//Customer Information
			#region Customer Information
			m_XmlExportWriter.WriteStartElement("customer");
			m_XmlExportWriter.WriteStartElement("cust_nm_last");
			m_XmlExportWriter.WriteString(order.Supplier.LastName);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_nm_first");
			m_XmlExportWriter.WriteString(order.Supplier.FirstName);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_nm_middle");
			m_XmlExportWriter.WriteString(order.Supplier.MiddleName);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_nm_suffix");
			m_XmlExportWriter.WriteString(string.Empty);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_addr1");
			m_XmlExportWriter.WriteString(order.Supplier.Address1);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_addr2");
			m_XmlExportWriter.WriteString(order.Supplier.Address2);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_city");
			m_XmlExportWriter.WriteString(order.Supplier.PostOffice);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_state");
			m_XmlExportWriter.WriteString(order.Supplier.State);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_zip");
			m_XmlExportWriter.WriteString(GetZip(order.Supplier.PostCode.ToString()));
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_phone");
			m_XmlExportWriter.WriteString(order.Supplier.Tel1);
			m_XmlExportWriter.WriteFullEndElement();
			// The ID type is always DL, and the ID state reuses the supplier's address state.
			m_XmlExportWriter.WriteStartElement("cust_id_type");
			m_XmlExportWriter.WriteString("DL");
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_id_state");
			m_XmlExportWriter.WriteString(order.Supplier.State);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_id_number");
			m_XmlExportWriter.WriteString(order.Supplier.DriversLicenseNbr);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_id_exp");
			m_XmlExportWriter.WriteString(string.Empty);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_birthdate");
			m_XmlExportWriter.WriteString(order.Supplier.DateOfBirth.ToString("s"));
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_weight");
			m_XmlExportWriter.WriteString(order.Supplier.Weight);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_height");
			// Spaces are removed from the height text, so "5 10" becomes "510".
			m_XmlExportWriter.WriteString(order.Supplier.Height.Replace(" ", ""));
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_eye");
			m_XmlExportWriter.WriteString(order.Supplier.EyeColor);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_hair");
			m_XmlExportWriter.WriteString(order.Supplier.HairColor);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_race");
			m_XmlExportWriter.WriteString(order.Supplier.Race);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_sex");
			m_XmlExportWriter.WriteString(order.Supplier.Sex);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_info");
			m_XmlExportWriter.WriteString(order.Supplier.Marks);
			m_XmlExportWriter.WriteFullEndElement();
			// Every cust_picture carries a type and a one-letter code attribute. It is always
			// written, and stays empty when ExcludeImages is set or no image is available.
			m_XmlExportWriter.WriteStartElement("cust_picture");
			m_XmlExportWriter.WriteAttributeString("type","jpg");
			m_XmlExportWriter.WriteAttributeString("code","C");
			// ExcludeImages is read again for each picture; the element stays empty when it is
			// true or the face image name is empty.
			if(Convert.ToBoolean(DBAccess.GetAppSetting("ExcludeImages", false,null, BOLibrary.CurrentDepartment,null).Value) || order.FaceImagePath == string.Empty)
			{
				m_XmlExportWriter.WriteString(string.Empty);
			}
			else
			{
				if(order.FaceImagePath != string.Empty)
				{
					// The subfolder is the six characters starting at index 2 of the stored name,
					// e.g. "ab123456x.jpg" gives "123456". A name shorter than eight characters
					// makes Substring throw, which aborts the whole export.
					string s = order.FaceImagePath.Substring(2,6);
					DirectoryInfo di = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath,s));
					// When that subfolder does not exist, the file is loaded directly from
					// MediaPath.
					if(di.Exists)
					{
						m_XmlExportWriter.WriteString(ImageToBase64(TelreTia.Common.Helpers.ImageHelper.GetImageFromFile(di.FullName+"\\"+order.FaceImagePath),System.Drawing.Imaging.ImageFormat.Jpeg));
					}
					else
					{
						m_XmlExportWriter.WriteString(ImageToBase64(TelreTia.Common.Helpers.ImageHelper.GetImageFromFile(BOLibrary.MediaPath+"\\"+order.FaceImagePath),System.Drawing.Imaging.ImageFormat.Jpeg));
					}
				}
			}
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_picture");
			m_XmlExportWriter.WriteAttributeString("type","jpg");
			m_XmlExportWriter.WriteAttributeString("code","I");
			if(Convert.ToBoolean(DBAccess.GetAppSetting("ExcludeImages", false,null, BOLibrary.CurrentDepartment,null).Value) || order.Supplier.DriversLicense == string.Empty)
			{
				m_XmlExportWriter.WriteString(string.Empty);
			}
			else
			{
				if(order.Supplier.DriversLicense != string.Empty)
				{
					// The subfolder is four characters from index 6 followed by two from index 2,
					// e.g. "ab12cd3456e.jpg" gives "3456" + "12" = "345612".
					string s = order.Supplier.DriversLicense.Substring(6,4) + order.Supplier.DriversLicense.Substring(2,2);
					DirectoryInfo di = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath,s));
					if(di.Exists)
					{
						m_XmlExportWriter.WriteString(ImageToBase64(TelreTia.Common.Helpers.ImageHelper.GetImageFromFile(di.FullName+"\\"+order.Supplier.DriversLicense),System.Drawing.Imaging.ImageFormat.Jpeg));
					}
					else
					{
						m_XmlExportWriter.WriteString(ImageToBase64(TelreTia.Common.Helpers.ImageHelper.GetImageFromFile(BOLibrary.MediaPath+"\\"+order.Supplier.DriversLicense),System.Drawing.Imaging.ImageFormat.Jpeg));
					}
				}
			}
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_picture");
			m_XmlExportWriter.WriteAttributeString("type","jpg");
			m_XmlExportWriter.WriteAttributeString("code","H");
			// The empty check here looks at the driver's license image, and the image written is
			// CTCImage only when that name is non-empty; otherwise the element stays empty.
			if(Convert.ToBoolean(DBAccess.GetAppSetting("ExcludeImages", false,null, BOLibrary.CurrentDepartment,null).Value)  || order.Supplier.DriversLicense == string.Empty)
			{
				m_XmlExportWriter.WriteString(string.Empty);
			}
			else
			{
				if(order.Supplier.CTCImage != string.Empty)
				{
					// The subfolder is six characters from index 10 of the image name.
					string s = order.Supplier.CTCImage.Substring(10,6);
					DirectoryInfo di = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath,s));
					if(di.Exists)
					{
						m_XmlExportWriter.WriteString(ImageToBase64(TelreTia.Common.Helpers.ImageHelper.GetImageFromFile(di.FullName+"\\"+order.Supplier.CTCImage),System.Drawing.Imaging.ImageFormat.Jpeg));
					}
					else
					{
						m_XmlExportWriter.WriteString(ImageToBase64(TelreTia.Common.Helpers.ImageHelper.GetImageFromFile(BOLibrary.MediaPath+"\\"+order.Supplier.CTCImage),System.Drawing.Imaging.ImageFormat.Jpeg));
					}
				}
			}
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_picture");
			m_XmlExportWriter.WriteAttributeString("type","jpg");
			m_XmlExportWriter.WriteAttributeString("code","P");
			if(Convert.ToBoolean(DBAccess.GetAppSetting("ExcludeImages", false,null, BOLibrary.CurrentDepartment,null).Value)  || order.Supplier.ProfessionalLicenseImage == string.Empty)
			{
				m_XmlExportWriter.WriteString(string.Empty);
			}
			else
			{
				if(order.Supplier.ProfessionalLicenseImage != string.Empty)
				{
					// The subfolder is six characters from index 26, so the stored name must have
					// at least 32 characters.
					string s = order.Supplier.ProfessionalLicenseImage.Substring(26,6);
					DirectoryInfo di = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath,s));
					if(di.Exists)
					{
						m_XmlExportWriter.WriteString(ImageToBase64(TelreTia.Common.Helpers.ImageHelper.GetImageFromFile(di.FullName+"\\"+order.Supplier.ProfessionalLicenseImage),System.Drawing.Imaging.ImageFormat.Jpeg));
					}
					else
					{
						m_XmlExportWriter.WriteString(ImageToBase64(TelreTia.Common.Helpers.ImageHelper.GetImageFromFile(BOLibrary.MediaPath+"\\"+order.Supplier.ProfessionalLicenseImage),System.Drawing.Imaging.ImageFormat.Jpeg));
					}
				}
			}
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_picture");
			// Fingerprints are sent as GIF, unlike the JPEG pictures.
			m_XmlExportWriter.WriteAttributeString("type","gif");
			m_XmlExportWriter.WriteAttributeString("code","T");
			if(Convert.ToBoolean(DBAccess.GetAppSetting("ExcludeImages", false,null, BOLibrary.CurrentDepartment,null).Value))
			{
				m_XmlExportWriter.WriteString(string.Empty);
			}
			else
			{
				// An in-memory fingerprint takes priority over the stored file.
				if(order.Fingerprint != null)
				{
					m_XmlExportWriter.WriteString(ImageToBase64(order.Fingerprint,System.Drawing.Imaging.ImageFormat.Gif));
				}
				else if(order.FingerPrintPath != string.Empty)
				{
					string s = order.FingerPrintPath.Substring(2,6);
					DirectoryInfo di = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath,s));
					if(di.Exists)
					{
						m_XmlExportWriter.WriteString(ImageToBase64(TelreTia.Common.Helpers.ImageHelper.GetImageFromFile(di.FullName+"\\"+order.FingerPrintPath),System.Drawing.Imaging.ImageFormat.Gif));
					}
					else
					{
						m_XmlExportWriter.WriteString(ImageToBase64(TelreTia.Common.Helpers.ImageHelper.GetImageFromFile(BOLibrary.MediaPath+"\\"+order.FingerPrintPath),System.Drawing.Imaging.ImageFormat.Gif));
					}
				}
			}
			m_XmlExportWriter.WriteFullEndElement();
			// A second picture with the same code T carries the second fingerprint.
			m_XmlExportWriter.WriteStartElement("cust_picture");
			m_XmlExportWriter.WriteAttributeString("type","gif");
			m_XmlExportWriter.WriteAttributeString("code","T");
			if(Convert.ToBoolean(DBAccess.GetAppSetting("ExcludeImages", false,null, BOLibrary.CurrentDepartment,null).Value))
			{
				m_XmlExportWriter.WriteString(string.Empty);
			}
			else
			{
				if(order.Fingerprint_2 != null)
				{
					m_XmlExportWriter.WriteString(ImageToBase64(order.Fingerprint_2,System.Drawing.Imaging.ImageFormat.Gif));
				}
				else if(order.FingerPrint2Path != string.Empty)
				{
					string s = order.FingerPrint2Path.Substring(2,6);
					DirectoryInfo di = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath,s));
					if(di.Exists)
					{
						m_XmlExportWriter.WriteString(ImageToBase64(TelreTia.Common.Helpers.ImageHelper.GetImageFromFile(di.FullName+"\\"+order.FingerPrint2Path),System.Drawing.Imaging.ImageFormat.Gif));
					}
					else
					{
						m_XmlExportWriter.WriteString(ImageToBase64(TelreTia.Common.Helpers.ImageHelper.GetImageFromFile(BOLibrary.MediaPath+"\\"+order.FingerPrint2Path),System.Drawing.Imaging.ImageFormat.Gif));
					}
				}
			}
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("cust_picture");
			m_XmlExportWriter.WriteAttributeString("type","jpg");
			m_XmlExportWriter.WriteAttributeString("code","S");
			if(Convert.ToBoolean(DBAccess.GetAppSetting("ExcludeImages", false,null, BOLibrary.CurrentDepartment,null).Value))
			{
				m_XmlExportWriter.WriteString(string.Empty);
			}
			else
			{
				// Unlike the fingerprints, the stored signature file takes priority over the
				// in-memory image, and its subfolder starts at index 3.
				if(order.SignaturePath != string.Empty)
				{
					string s = order.SignaturePath.Substring(3,6);
					DirectoryInfo di = new DirectoryInfo(Path.Combine(BOLibrary.MediaPath,s));
					if(di.Exists)
					{
						// DirectoryInfo.ToString returns the path it was built from, here the
						// combined MediaPath subfolder.
						m_XmlExportWriter.WriteString(ImageToBase64(TelreTia.Common.Helpers.ImageHelper.GetImageFromFile(di.ToString()+"\\"+order.SignaturePath),System.Drawing.Imaging.ImageFormat.Jpeg));
					}
					else
					{
						m_XmlExportWriter.WriteString(ImageToBase64(TelreTia.Common.Helpers.ImageHelper.GetImageFromFile(BOLibrary.MediaPath+"\\"+order.SignaturePath),System.Drawing.Imaging.ImageFormat.Jpeg));
					}
				}
				else if(order.Signature !=null)
				{
					m_XmlExportWriter.WriteString(ImageToBase64(order.Signature, System.Drawing.Imaging.ImageFormat.Jpeg));
				}
			}
			m_XmlExportWriter.WriteFullEndElement();
			// Only the employer name and phone come from the supplier; the address fields are sent
			// empty.
			m_XmlExportWriter.WriteStartElement("employer_nm");
			m_XmlExportWriter.WriteString(order.Supplier.Employeer);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("employer_addr1");
			m_XmlExportWriter.WriteString(string.Empty);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("employer_addr2");
			m_XmlExportWriter.WriteString(string.Empty);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("employer_city");
			m_XmlExportWriter.WriteString(string.Empty);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("employer_state");
			m_XmlExportWriter.WriteString(string.Empty);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("employer_zip");
			m_XmlExportWriter.WriteString(string.Empty);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("employer_phone");
			m_XmlExportWriter.WriteString(order.Supplier.EmployeerPhone);
			m_XmlExportWriter.WriteFullEndElement();
			// Closes customer.
			m_XmlExportWriter.WriteEndElement();
			#endregion

			//Vehicle Information
			#region Vehicle Information
			m_XmlExportWriter.WriteStartElement("vehicle");
			m_XmlExportWriter.WriteStartElement("vehicle_license");
			m_XmlExportWriter.WriteString(order.Vehicle.RegNo);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("vehicle_license_state");
			m_XmlExportWriter.WriteString(order.Vehicle.State);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("vehicle_license_exp");
			m_XmlExportWriter.WriteString(string.Empty);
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
			m_XmlExportWriter.WriteStartElement("trailer_desc");
			// Make and model are joined by a space, so two empty values give a single space.
			m_XmlExportWriter.WriteString(order.TrailerMake + " " + order.TrailerModel);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("trailer_color");
			m_XmlExportWriter.WriteString(string.Empty);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("trailer_license");
			m_XmlExportWriter.WriteString(order.TrailerTag);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("trailer_license_state");
			m_XmlExportWriter.WriteString(string.Empty);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("trailer_license_exp");
			m_XmlExportWriter.WriteString(string.Empty);
			m_XmlExportWriter.WriteFullEndElement();
			// Both vehicle pictures are always sent empty.
			m_XmlExportWriter.WriteStartElement("vehicle_picture");
			m_XmlExportWriter.WriteAttributeString("type","jpg");
			m_XmlExportWriter.WriteAttributeString("code","V");
			m_XmlExportWriter.WriteString(string.Empty);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteStartElement("vehicle_picture");
			m_XmlExportWriter.WriteAttributeString("type","jpg");
			m_XmlExportWriter.WriteAttributeString("code","L");
			m_XmlExportWriter.WriteString(string.Empty);
			m_XmlExportWriter.WriteFullEndElement();
			m_XmlExportWriter.WriteEndElement();
			#endregion

			//Properties
			m_XmlExportWriter.WriteStartElement("property");
			// Running item number, starting at 1 for the first line written; it is also the return
			// value.
			int count = 0;
			string sExportAllProducts =  Convert.ToString(DBAccess.GetAppSetting("ExportAllProducts",string.Empty,null, BOLibrary.CurrentDepartment,null,null).Value);
			foreach (OrderLine orderLine in order.Lines)
			{
				// For two departments matched by exact name, every line is written whatever the
				// product or setting. For any other department with the setting empty and lines A
				// (exportable), B (not) and C (exportable): A becomes item 1, C item 2, and 2 is
				// returned.
				if(BOLibrary.CurrentDepartment.ToString() == "Northgate Salvage" || BOLibrary.CurrentDepartment.ToString() == "Pinecrest Iron Yard")
				{
					count++;
					WriteTransactionDetails(order, orderLine, count);
				}
				else
				{
					if (orderLine.Product.Exportable)
					{
						count++; 
						WriteTransactionDetails(order, orderLine, count);
					}
					else if (sExportAllProducts != string.Empty)
					{
						if(sExportAllProducts == "True")
						{
							count++; 
							WriteTransactionDetails(order, orderLine, count);
						}
					}
				}
			}	

			// Closes property; the following end element closes ticket.
			m_XmlExportWriter.WriteEndElement();
			//Properties
			
			m_XmlExportWriter.WriteEndElement();

			return count;
		}

		/// <summary>
		/// Writes one item element plus its pictures. A line without a VIN ID takes serial and
		/// notes from the line. A line with one takes make, model, serial, colour, condition and
		/// notes from the VINData record.
		/// </summary>
		private void WriteTransactionDetails(Order order, OrderLine orderLine, int itemNumber)
		{

			if (orderLine.VIN_ID == string.Empty)
			{
				m_XmlExportWriter.WriteStartElement("item");

				m_XmlExportWriter.WriteStartElement("item_number");
				m_XmlExportWriter.WriteString(itemNumber.ToString());
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("item_make");
				m_XmlExportWriter.WriteString(String.Empty);
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("item_model");
				m_XmlExportWriter.WriteString(String.Empty);
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("item_serial");
				m_XmlExportWriter.WriteString(orderLine.Notes2);
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("item_color");
				m_XmlExportWriter.WriteString(String.Empty);
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("item_condition");
				m_XmlExportWriter.WriteString(String.Empty);
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("item_desc");
				m_XmlExportWriter.WriteString(orderLine.Product.Name);
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("item_notes");
				m_XmlExportWriter.WriteString(orderLine.Notes);
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("item_net_wt");
				// A nonzero M3stk is sent rounded to a whole number, e.g. 12.6 gives "13".
				// Otherwise Net is converted by WeightFromDefaultMU and sent with two decimals.
				if(orderLine.M3stk != default(decimal))	m_XmlExportWriter.WriteString(orderLine.M3stk.ToString("0"));
				else m_XmlExportWriter.WriteString(TelreTia.Common.BusinessObjects.BOLibrary.WeightFromDefaultMU(orderLine.Net).ToString("0.00"));
				
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("item_amount");
				m_XmlExportWriter.WriteString(orderLine.BaseAmount.ToString("0.00"));
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("item_received_title");
				m_XmlExportWriter.WriteString("N");
				m_XmlExportWriter.WriteFullEndElement();
			}

			else
			{
				// GetVINData returns null when no record matches the ID.
				VINData vinData = GetVINData(orderLine.VIN_ID);

				m_XmlExportWriter.WriteStartElement("item");
				m_XmlExportWriter.WriteStartElement("item_number");
				m_XmlExportWriter.WriteString(itemNumber.ToString());
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("item_make");
				m_XmlExportWriter.WriteString(vinData.Make);
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("item_model");
				m_XmlExportWriter.WriteString(vinData.Model);
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("item_serial");
				m_XmlExportWriter.WriteString(vinData.VIN);
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("item_color");
				m_XmlExportWriter.WriteString(vinData.Color);
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("item_condition");
				m_XmlExportWriter.WriteString(GetDisposition(vinData));
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("item_desc");
				m_XmlExportWriter.WriteString(orderLine.Product.Name);
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("item_notes");
				m_XmlExportWriter.WriteString(vinData.Remarks);
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("item_net_wt");
				// VIN items always send the converted Net weight and ignore M3stk.
				m_XmlExportWriter.WriteString(TelreTia.Common.BusinessObjects.BOLibrary.WeightFromDefaultMU(orderLine.Net).ToString("0.00"));
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("item_amount");
				m_XmlExportWriter.WriteString(orderLine.BaseAmount.ToString("0.00"));
				m_XmlExportWriter.WriteFullEndElement();
				m_XmlExportWriter.WriteStartElement("item_received_title");
				m_XmlExportWriter.WriteString("N");
				m_XmlExportWriter.WriteFullEndElement();

			}
			//Added this block in order to solve problem if image is deleted
			if(orderLine.Media.Count == 0 || Convert.ToBoolean(DBAccess.GetAppSetting("ExcludeImages", false,null, BOLibrary.CurrentDepartment,null).Value))
			{
				m_XmlExportWriter.WriteStartElement("item_picture");
				m_XmlExportWriter.WriteAttributeString("type","jpg");
				m_XmlExportWriter.WriteAttributeString("code","A");
				m_XmlExportWriter.WriteFullEndElement();
			}
			else 
			{
				// Each media entry gives one picture element; i follows the foreach position, so
				// Media[i] is the current entry.
				int i = 0;
				foreach(OrderMedia media in orderLine.Media)
				{
					m_XmlExportWriter.WriteStartElement("item_picture");
					m_XmlExportWriter.WriteAttributeString("type","jpg");
					m_XmlExportWriter.WriteAttributeString("code","A");
					// GetImageText returns an empty string when the file is missing, which leaves
					// the element empty.
					if(orderLine.Media.Count > 0)		m_XmlExportWriter.WriteString(GetImageText(orderLine.Media[i].MediaName));
					m_XmlExportWriter.WriteFullEndElement();
					i++;
				}
			}

			// Closes item.
			m_XmlExportWriter.WriteFullEndElement();
		}

		/// <summary>
		/// Maps disposition codes 0 to 4 to text. Any other value returns null, and the writer then
		/// outputs empty content.
		/// </summary>
		private string GetDisposition(VINData vd)
		{
			string str = null;
			switch (vd.Disposition)
			{
				case 0 :
					str = "Crush";
					break;
				case 1 :
					str = "Parts";
					break;
				case 2 :
					str = "Scrap";
					break;
				case 3 :
					str = "Sold";
					break;
				case 4 :
					str = "Unknown";
					break;
			}
			return str;
		}

		/// <summary>
		/// Returns the part before the first space, e.g. "12345 6789" gives "12345"; text without a
		/// space is returned unchanged.
		/// </summary>
		private string GetZip(string s)
		{
			string[] s1 = s.Split(' ');
			if(s1.Length > 0)
				s = s1[0];
			return s;
		}

		/// <summary>
		/// Resolves a media name to a file and returns its JPEG Base64 text, or an empty string
		/// when the file does not exist. A name that already contains MediaPath is used as it is.
		/// </summary>
		private string GetImageText(string path)
		{
			System.Drawing.Image image = null;

			// A name with a hyphen goes in the subfolder named by the first six characters after
			// the first hyphen, e.g. "x-123456ab.jpg" resolves to MediaPath\123456\x-123456ab.jpg.
			// A name without a hyphen sits directly in MediaPath. The text after the hyphen needs
			// at least six characters.
			if(!path.Contains(BOLibrary.MediaPath))
				if(path.Contains("-"))
					path = Path.Combine(BOLibrary.MediaPath, path.Split('-')[1].Trim().Substring(0,6)) + "\\" + path;
				else path = BOLibrary.MediaPath + "\\" + path;
			
			if(File.Exists(path))
				image  = TelreTia.Common.Helpers.ImageHelper.GetImageFromFile(path);

			if (image != null) return ImageToBase64(image,System.Drawing.Imaging.ImageFormat.Jpeg);
			else return "";
		}
		/// <summary>
		/// Saves the image in the given format to memory and returns the bytes as Base64 text. The
		/// image is not disposed here.
		/// </summary>
		private string ImageToBase64(Image image, 
			System.Drawing.Imaging.ImageFormat format)
		{
			using (MemoryStream ms = new MemoryStream())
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
		/// Loads the VINData record with the given ID. A non-numeric ID becomes "ID = NULL", which
		/// matches no row, so null is returned. The final comparison needs the exact text form, so
		/// "042" reads row 42 but still returns null.
		/// </summary>
		private VINData GetVINData(string vinID)
		{
			int vinKey;
			GenericCollection colVINData = new GenericCollection("VINData");
			colVINData.Criteria = "ID = " + (int.TryParse(vinID, out vinKey) ? vinKey.ToString() : "NULL");
			colVINData.ReadCollection();
			foreach(VINData vd in colVINData)
			{
				if(vd.ID.ToString() == vinID)
					return vd;
			}
			return null;
		}

		/// <summary>
		/// Inserts one ExportedData row for this run, stamps its new ID on every order in the
		/// collection and saves them. It must run inside the transaction opened by
		/// ExportTransactionsWithIDs, after m_Filename and the run fields are set.
		/// </summary>
		private void RegisterExportTransactions(GenericCollection colOrders)
		{

			// Dates go in as invariant yyyy-MM-ddTHH:mm:ss text, and single quotes in the file
			// name are doubled for SQL. SELECT SCOPE_IDENTITY returns the ID generated by this
			// insert.
			string exportedID = Engine.ExtecuteSQLReturnResult("INSERT INTO ExportedData (ToID, FromDate, ToDate, UserID, FileName, ExportType) VALUES (" + m_departmentID.ToString() + ",'" + m_FromDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "','" + m_ToDate.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'," + m_UserId.ToString() + ",'" + m_Filename.Replace("'", "''") + "','LeadsOnline FTP') SELECT SCOPE_IDENTITY()");

			foreach (Order order in colOrders)
				order.LawExportedID = Convert.ToInt32(exportedID);

			// Saves the new LawExportedID values inside the open transaction.
			colOrders.WriteCollection();
		}
		#endregion

	}
}
