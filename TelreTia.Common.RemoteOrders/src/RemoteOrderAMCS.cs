/*
 * Imports order lines from semicolon-separated CSV files into ExternalOrder records, and writes
 * one CSV per finished weighing. StartProcessPrimaryData first moves inbound files from
 * WorkingPathEx into a local ExternalOrders folder under the application base directory. It then
 * turns each line starting with "J;" into an ExternalOrder with a resolved client, product and
 * project, and files each source under Succeded\In or Failed. ProcessInput later claims a pending
 * ExternalOrder by number, and ProcessOtherInputFields copies its client, product and project onto
 * the Order. EndWeighing fills weights and a date into the stored line, writes it behind
 * m_OrderHeader, archives a copy and copies outbound files to WorkingPath.
 */
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;
using System.IO;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.AppManagement;

namespace TelreTia.Common.RemoteOrders
{
	public class RemoteOrderAMCS : RemoteOrder
	{
		private string m_WSAddress;
		private string m_WSUserName;
		private string m_WSPassword;
		private bool m_WSNoSaveDirectly = false;
		private Department m_Department;
		private Client m_DefaultClient = null;
		private string m_LocalWorkingPath = AppDomain.CurrentDomain.BaseDirectory + @"ExternalOrders";
		/// <summary>
		/// The 16 export column names. EndWeighing writes them as the first line of every file it
		/// creates, and ProcessOrders compares each file's first line with this exact string.
		/// </summary>
		private string m_OrderHeader = "Identifier;JobNo;RouteNo;CustomerName;SupplierName;GUID;VehicleGUID;VehicleNo;MaterialGUID;Material;" +
																	 "LocationGUID;Location;DateRequired;WeighingDate;GrossWeight;TareWeight";

		#region class RemoteOrderAMCS

		/// <summary>
		/// Reads the connection settings for the department, with fallbacks when a setting is
		/// absent. The default client is the first non-deleted client in the department's company
		/// whose RefNo equals QuarryLocationNo. It stays null when no such client exists, and
		/// ProcessClient returns it for nameless or unresolvable clients.
		/// </summary>
		public RemoteOrderAMCS(Department department, bool importLocally)
			: base(department, importLocally)
		{
			m_WSAddress = Engine.GetDBSettings(department.ID, "WSUrl", "ws.example");
			m_WSUserName = Engine.GetDBSettings(department.ID, "WSLogin", "wsuser");
			m_WSPassword = Engine.GetDBSettings(department.ID, "WSPassword", "<WS_PASSWORD>");
			// The comparison is exact and case-sensitive, so only the stored text "True" disables
			// export.
			m_WSNoSaveDirectly = Engine.GetDBSettings(department.ID, "WSNoSaveDirectly", "False") == "True";
			m_Department = department;

			var DefaultClientColl = new GenericCollection("Clients");
			DefaultClientColl.Criteria = $"RecordDeleted = 0 AND RefNo = '{department.QuarryLocationNo.ToString()}' AND CompanyID = {department.Company.ID.ToString()}";
			DefaultClientColl.ReadCollection();
			if (DefaultClientColl.Count > 0)
				m_DefaultClient = DefaultClientColl[0] as Client;

			this.ProcessPrimaryData = true;
		}

		#endregion class RemoteOrderAMCS

		#region Ondatek

		public override void ReadRemoteOrders()
		{
		}

		protected override void BuildFields()
		{
		}

		#endregion Ondatek

		/// <summary>
		/// Always returns true, so every order number is accepted.
		/// </summary>
		public override bool CheckRemoteOrder(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
			return true;
		}

		/// <summary>
		/// Matches the number after stripping dashes from the stored OrderNo. It requires
		/// RecordStatus 'N' and RecordInfo '1', the values ProcessOrder writes, and Processed below
		/// 2. The group and line numbers are ignored. The first match is marked Remote and saved;
		/// null means no pending import exists.
		/// </summary>
		protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
			var extOrderColl = new GenericCollection("ExternalOrders");
			extOrderColl.Criteria = "Processed < 2 AND RecordDeleted = 0 AND REPLACE(orderNo,'-','') = '" + SqlQuote(remoteOrderNumber) + "' AND RecordStatus = 'N' AND RecordInfo = '1'";
			extOrderColl.ReadCollection();

			ExternalOrder extOrder = null;
			if (extOrderColl.Count > 0)
				extOrder = extOrderColl[0] as ExternalOrder;
			else
				return null;

			extOrder.Processed = ProcessStates.Remote;
			extOrder.Write();

			return extOrder;
		}

		/// <summary>
		/// Assumes the order has at least one line. The project is copied only when ProcessProject
		/// produced a saved one rather than a new, empty object.
		/// </summary>
		protected override void ProcessOtherInputFields(Order order)
		{
			order.Client = order.ExternalOrder.Client;
			order.Lines[0].Product = order.ExternalOrder.Product;
			if (!order.ExternalOrder.Project.IsNew)
				order.Project = order.ExternalOrder.Project;
		}

		#region Main
		protected override void ProcessOutput()
		{
		}

		public override void Dispose()
		{
		}

		/// <summary>
		/// Transfer runs before processing so files that have just arrived are parsed in the same
		/// run. Failures are logged and then rethrown to the caller.
		/// </summary>
		public override void StartProcessPrimaryData()
		{
			try
			{
				TransferExternalOrders();
				ProcessOrders();
			}
			catch (Exception ex)
			{
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface AMCS", "Error importing orders", ex.ToString(), BOLibrary.CurrentDepartment);
				throw ex;
			}
		}

		/// <summary>
		/// A file that cannot be moved, for example because it is locked, is skipped silently and
		/// stays in WorkingPathEx for a later run. Only the directory listing itself can raise the
		/// logged error.
		/// </summary>
		private void TransferExternalOrders()
		{
			try
			{
				var ext = new DirectoryInfo(WorkingPathEx);
				var newFileColl = ext.GetFiles("*" + InExtension);

				foreach (var newFile in newFileColl)
				{
					try
					{
						File.Move(newFile.FullName, m_LocalWorkingPath + "\\" + newFile.Name);
					}
					catch
					{ }
				}
			}
			catch (Exception ex)
			{
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface AMCS", "Error transfering orders", ex.ToString(), BOLibrary.CurrentDepartment);
				throw ex;
			}
		}

		private void ProcessOrders()
		{
			var workingDir = new DirectoryInfo(m_LocalWorkingPath);
			if (!workingDir.Exists)
				workingDir.Create();

			var failedDir = new DirectoryInfo(m_LocalWorkingPath + "\\Failed");
			if (!failedDir.Exists)
				failedDir.Create();

			// Successful inbound files are grouped in one folder per day, named yyyyMMdd.
			var succeededDir = new DirectoryInfo(workingDir.FullName + "\\Succeded\\In\\" + DateTime.Now.ToString("yyyyMMdd"));
			if (!succeededDir.Exists)
				succeededDir.Create();

			// Picks up every .csv in the local folder, whatever InExtension is, so exported files
			// are also listed here.
			var workingFileNames = workingDir.GetFiles("*.csv");
			foreach (var workingFileName in workingFileNames)
			{
				try
				{
					var encoding = Encoding.GetEncoding(1252);
					TextReader reader = new StreamReader(workingFileName.FullName, encoding);

					var chalanLines = reader.ReadToEnd().Split(new string[] { "\r\n"}, StringSplitOptions.None);
					reader.Close();

					// Files written by EndWeighing start with the outgoing header. They are left
					// in place so the next export can still copy them out.
					if (chalanLines[0] == m_OrderHeader)
						continue;

					// Only lines beginning with "J;" are orders, and all other lines are ignored.
					// ProcessOrder logs its own errors, so a bad line does not move the file to
					// Failed. Only read or move errors do.
					var ChalanEntryLines = chalanLines.Where(l => l.StartsWith("J;"));
					foreach (var chalanLine in ChalanEntryLines)
						ProcessOrder(chalanLine);

					// If a file with this name was already archived today, the 12-hour
					// ddMMyyyyhhmmss timestamp is appended, so "orders.csv" becomes
					// "orders.csv.<timestamp>".
					if (new System.IO.FileInfo(succeededDir.FullName + "\\" + workingFileName.Name).Exists)
						workingFileName.MoveTo(succeededDir.FullName + "\\" + workingFileName.Name + "." + DateTime.Now.ToString("ddMMyyyyhhmmss"));
					else
						workingFileName.MoveTo(succeededDir.FullName + "\\" + workingFileName.Name);
				}
				catch (Exception ex)
				{
					if (new System.IO.FileInfo(failedDir.FullName + "\\" + workingFileName.Name).Exists)
						workingFileName.MoveTo(failedDir.FullName + "\\" + workingFileName.Name + "." + DateTime.Now.ToString("ddMMyyyyhhmmss"));
					else
						workingFileName.MoveTo(failedDir.FullName + "\\" + workingFileName.Name);

					ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface AMCS", "Error importing order", ex.ToString(), BOLibrary.CurrentDepartment);
				}
			}
		}

		/// <summary>
		/// Reads fields by position: 1 is the order number, 3 the client reference, 4 the client
		/// name, 5 the project, 10 the product GUID and 11 the product name. A line with fewer than
		/// 12 fields throws inside the try and is only logged.
		/// </summary>
		private void ProcessOrder(string order)
		{
			try
			{
				string[] parts = order.Split(new char[] { ';' });

				// Keeps only digits, so "AB-12/3" becomes "123".
				var OrderNo = System.Text.RegularExpressions.Regex.Replace(parts[1], "[^0-9]", "");
				var ClientRefNo = parts[3];
				var ClientName = parts[4];
				var ProjectName = parts[5];
				var ProductGUID = parts[10];
				var ProductName = parts[11];

				var extOrderColl = new GenericCollection("ExternalOrders");
				extOrderColl.Criteria = "OrderNo = '" + OrderNo + "' AND RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
				extOrderColl.ReadCollection();

				var extOrder = extOrderColl.Count > 0 ? extOrderColl[0] as ExternalOrder : new ExternalOrder();

				// An existing record is refreshed on re-import unless it is already Successful or
				// Manual. EndWeighing sets Manual, so exported orders are never overwritten.
				if (!extOrder.IsNew && (extOrder.Processed == ProcessStates.Successful || extOrder.Processed == ProcessStates.Manual))
					return;

				extOrder.RecordInfo = "1";
				extOrder.AllowMultipleUse = false;
				extOrder.RecordStatus = "N";
				extOrder.LineNo = "1";
				extOrder.OrderNo = extOrder.GroupOrderNo = OrderNo.ToString();
				// The raw line is kept because EndWeighing rebuilds the export row from it.
				extOrder.ExternalData = order;
				extOrder.Client = ProcessClient(ClientRefNo, ClientName);
				extOrder.Product = ProcessProduct(ProductGUID, ProductName);
				// Must run after the client is set, because ProcessProject reads
				// extOrder.Client.RefNo.
				extOrder.Project = ProcessProject(extOrder, ProjectName);
				extOrder.Write();
			}
			catch (Exception ex)
			{
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface AMCS", "Error importing order", ex.ToString(), BOLibrary.CurrentDepartment);
			}
		}

		/// <summary>
		/// Finds the product by AccountNo, which holds the external GUID. If none exists, it
		/// creates one with Direction 1, the company's first product group and type if any, unit
		/// record 1 and no calculation formula.
		/// </summary>
		private Product ProcessProduct(string productGUID, string productName)
		{
			Product product = null;
			var productColl = new GenericCollection("Products");
			productColl.Criteria = "RecordDeleted = 0 AND AccountNo = '" + SqlQuote(productGUID) + "' AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
			productColl.ReadCollection();

			if (productColl.Count > 0)
				product = (Product)productColl[0];
			else
			{
				product = new Product();
				product.Direction = 1;
				product.RefNo = product.RefNo;
				product.AccountNo = productGUID;
				product.Name = productName;
				product.CalcFormulaId = 0;

				var productGroupColl = new GenericCollection("ProductGroups");
				productGroupColl.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
				productGroupColl.ReadCollection();
				if (productGroupColl.Count > 0)
					product.ProductGroup = productGroupColl[0] as ProductGroup;

				var productTypeColl = new GenericCollection("ProductTypes");
				productTypeColl.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
				productTypeColl.ReadCollection();
				if (productTypeColl.Count > 0)
					product.ProductType = productTypeColl[0] as ProductType;

				Unit u = new Unit();
				u.Read(1);
				product.Unit = u;
				product.Company = BOLibrary.CurrentDepartment.Company;
				product.Write();
			}
			return product;
		}

		/// <summary>
		/// Returns null when the project name is empty or the order's client is not found by RefNo.
		/// Otherwise it reuses the client's project with this name or creates one, and saves it
		/// either way.
		/// </summary>
		private Project ProcessProject(ExternalOrder extOrder, string projectName)
		{
			if (string.IsNullOrEmpty(projectName))
				return null;

			var clientColl = new GenericCollection("Clients");
			clientColl.Criteria = "RecordDeleted = 0 AND RefNo = " + extOrder.Client.RefNo.ToString() + " AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
			clientColl.ReadCollection();
			if (clientColl.Count == 0)
				return null;
			var client = clientColl[0] as Client;

			var projectColl = new GenericCollection("Projects");
			projectColl.Criteria = "RecordDeleted = 0 AND ClientID = " + client.ID.ToString() + " AND Name = '" + SqlQuote(projectName) + "'";
			projectColl.ReadCollection();

			Project project = null;
			if (projectColl.Count == 0)
			{
				project = new Project();
				project.Client = client;
				project.RefNo = project.RefNo;
			}
			else
				project = projectColl[0] as Project;

			project.Name = projectName;
			project.Write();
			return project;
		}

		/// <summary>
		/// A reference number searches by numeric RefNo, otherwise the search is by name. Only
		/// exactly one match is reused, so zero or several matches create a new client. Any
		/// exception, such as a non-numeric reference, yields the default client.
		/// </summary>
		private Client ProcessClient(string clientRefNo, string clientName)
		{
			Client client = null;

			if (string.IsNullOrEmpty(clientName))
				return m_DefaultClient;

			try
			{
				var clientColl = new GenericCollection("Clients");
				if (string.IsNullOrEmpty(clientRefNo))
					clientColl.Criteria = "RecordDeleted = 0 AND Name = '" + SqlQuote(clientName) + "' AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
				else
					clientColl.Criteria = "RecordDeleted = 0 AND RefNo = " + Convert.ToInt64(clientRefNo).ToString() + " AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
				clientColl.ReadCollection();

				if (clientColl.Count == 1)
					client = (Client)clientColl[0];
				else
				{
					client = new Client();

					long NewClientID = 0;
					if (string.IsNullOrEmpty(clientRefNo))
					{
						// A nameless-reference client takes the RefNo the new object proposes,
						// raised to at least 10000000. For example, a proposed 512 becomes
						// 10000000.
						NewClientID = client.RefNo;
						if (NewClientID < 10000000)
							NewClientID = 10000000;
					}
					else
						NewClientID = Convert.ToInt32(clientRefNo);

					client.RefNo = NewClientID;
					client.Payment = false;

					var clientGroupColl = new GenericCollection("ClientGroups");
					clientGroupColl.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
					clientGroupColl.ReadCollection();
					if (clientGroupColl.Count > 0)
						client.ClientGroup = clientGroupColl[0] as ClientGroup;
					client.Company = BOLibrary.CurrentDepartment.Company;
				}

				// Existing clients are undeleted and renamed as well, so the file's name always
				// wins.
				client.IsDeleted = false;
				client.Name = TrimTo(clientName, 50);

				client.Write();
			}
			catch (Exception)
			{
				return m_DefaultClient;
			}
			return client;
		}

		/// <summary>
		/// Doubles single quotes for SQL literals, so "it's" becomes "it''s". Null passes through
		/// unchanged.
		/// </summary>
		private static string SqlQuote(string value)
		{
			return value == null ? value : value.Replace("'", "''");
		}
		#endregion Main

		#region RemoteExport
		/// <summary>
		/// Returns false, writing nothing, when export is disabled without ForceExport, when the
		/// client is not exportable under ExportOnlySelected, or when the order has no imported
		/// ExternalOrder.
		/// </summary>
		public override bool EndWeighing(Order order)
		{
			//External file creation dissabled.
			if (m_WSNoSaveDirectly && !ForceExport)
				return false;

			if (ExportOnlySelected && !order.Client.Exportable)
				return false;

			if (order.ExternalOrder.IsNew)
				return false;

			var data = order.ExternalOrder.ExternalData;
			// Pads the stored line with empty fields so the column indexes written below exist.
			if (!data.EndsWith(";;;"))
				data = data + ";;;";
			var dataParts = data.Split(new char[] { ';' });

			// Removing index 5 before index 3 keeps index 3 pointing at the original column.
			// Dropping the project and client reference aligns the imported fields with
			// m_OrderHeader, so the product GUID moves from 10 to 8 and its name from 11 to 9.
			if (dataParts.Length > 17)
			{
				var ldata = dataParts.ToList();
				ldata.RemoveAt(5);
				ldata.RemoveAt(3);
				dataParts = ldata.ToArray();
			}

			dataParts[8] = order.Lines[0].Product.AccountNo;
			dataParts[9] = order.Lines[0].Product.Name;
			// Uses the delivery date when set, otherwise S2_Datetime, in ddMMyyyy form.
			dataParts[13] = (order.DeliveryDate != DateTime.MinValue) ? order.DeliveryDate.ToString("ddMMyyyy") : order.S2_Datetime.ToString("ddMMyyyy");
			// "####0" rounds to whole units with no separators, for example 12345.6 becomes
			// "12346". Tare is gross minus net, so 30000 gross and 22000 net give "8000".
			dataParts[14] = order.Lines.TotalBrut().ToString("####0");
			dataParts[15] = (order.Lines.TotalBrut() - order.Lines.TotalNet()).ToString("####0");
			// Trailing empty columns are trimmed away after the join.
			data = m_OrderHeader + "\r\n" + string.Join(";", dataParts).TrimEnd(new char[] { ';' });

			try
			{
				// The transaction covers the order writes, which are rolled back on any error
				// before it is logged and rethrown.
				Engine.BeginTransaction();

				// Named after the order number, and overwrites an earlier export of the same
				// order.
				var outputFile = m_LocalWorkingPath + "\\" + order.ExternalOrder.OrderNo + ".csv";
				var encoding = Encoding.GetEncoding(1252);
				TextWriter writer = new StreamWriter(outputFile, false, encoding);
				writer.Write(data);
				writer.Flush();
				writer.Close();

				foreach (OrderLine ol in order.Lines)
					ol.ExportedID = DateTime.Now;
				// Stores today's date as the integer yyyyMMdd.
				order.ExportedID = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
				order.ExternalOrder.Processed = ProcessStates.Manual;
				order.Write();

				var workingDir = new DirectoryInfo(m_LocalWorkingPath);
				var succeededDir = new DirectoryInfo(m_LocalWorkingPath + "\\Succeded\\Out\\" + DateTime.Now.ToString("yyyyMMdd"));
				if (!succeededDir.Exists)
					succeededDir.Create();

				// The replace leaves "\<OrderNo>.csv", which is appended to the dated Succeded\Out
				// folder. A timestamp suffix is added if that name already exists.
				if (new System.IO.FileInfo(succeededDir.FullName + outputFile.Replace(m_LocalWorkingPath, "")).Exists)
                    System.IO.File.Copy(outputFile, succeededDir.FullName + outputFile.Replace(m_LocalWorkingPath, "") + "." + DateTime.Now.ToString("ddMMyyyyhhmmss"));
                else
                    System.IO.File.Copy(outputFile, succeededDir.FullName + outputFile.Replace(m_LocalWorkingPath, ""));

                // Every outbound file in the local folder is copied to WorkingPath, overwriting
                // any existing copy. The local copy is deleted only when both files exist. Errors
                // go to debug output, and the file is retried on the next export.
                var workingFileNames = new DirectoryInfo(m_LocalWorkingPath);
				var FileNameColl = workingFileNames.GetFiles("*" + OutExtension);
				foreach (var filename in FileNameColl)
				{
					try
					{
						File.Copy(filename.FullName, WorkingPath + "\\" + filename.Name, true);
						if (File.Exists(filename.FullName) && File.Exists(WorkingPath + "\\" + filename.Name))
							File.Delete(filename.FullName);
					}
					catch (Exception ex)
                    {
                        Debug.WriteLine(ex.Message);
                    }
				}

				Engine.CommitTransaction();
			}
			catch (Exception ex)
			{
				Engine.RollbackTransaction();
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface AMCS", "Error exporting weighing", ex.ToString(), BOLibrary.CurrentDepartment, order);
				throw ex;
			}
			return true;
		}
		#endregion RemoteExport
	}
}
