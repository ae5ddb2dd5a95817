/*
 * Copies data from a remote vendor web service into local products, clients, projects and external
 * orders, and maps a matching external order onto a weighing order. StartProcessPrimaryData drives
 * the import: it loads the company's departments, calls Login to get a token and device id, runs
 * the product, scale-plan and active-project passes, and then soft-deletes rows the pass left
 * untouched. Every Get* call sends the token and device id that Login stored, so Login must run
 * first. When an order is entered, ProcessInput picks and caches an external order,
 * ProcessOtherInputFields copies its fields onto the order, and EndWeighing marks it completed.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Net.WebSockets;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Data.SqlClient;
using Newtonsoft.Json;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.Timers;
using RestSharp;
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Security.Policy;

namespace TelreTia.Common.RemoteOrders
{
	/// <summary>
	/// Each instance is bound to one department's web service settings and keeps the login result
	/// and the current external order between calls.
	/// </summary>
	public class RemoteOrderKeystone : RemoteOrder
	{
		/// <summary>
		/// The address is the base URL; every endpoint path is appended to it after trailing
		/// slashes are trimmed.
		/// </summary>
		private string m_WSAddress;
		private string m_WSUserName;
		private string m_WSPassword;
		private string m_WSCompany;
		/// <summary>
		/// Filled by Login; until then requests go out with an empty device id and token.
		/// </summary>
		private string m_DeviceID = string.Empty;
		private string m_Token = string.Empty;
		/// <summary>
		/// Written by ProcessInput and read by ProcessOtherInputFields; null when the last lookup
		/// found no match, which turns the later copy into a no-op.
		/// </summary>
		private ExternalOrder m_ExternalOrder = null;
		private Department m_Department = null;
		/// <summary>
		/// Loaded in StartProcessPrimaryData and walked by CreateRestrictions; it stays null when
		/// the import pass has not run.
		/// </summary>
		private GenericCollection m_Departments = null;
		/// <summary>
		/// Numbers the debug trace lines in ImportExternalOrder; it is reset at the start of each
		/// import pass so the count restarts.
		/// </summary>
		private int counter = 0;

		/// <summary>
		/// Settings are read per department, each with a fallback value when no setting is stored.
		/// </summary>
		public RemoteOrderKeystone(Department department, bool importLocally): base(department, importLocally)
		{
			//Read WS data
			m_WSAddress = Engine.GetDBSettings(department.ID, "WSUrl", "http://ws.example/vendor/service.nsf");
			m_WSUserName = Engine.GetDBSettings(department.ID, "WSLogin", "wsuser");
			m_WSPassword = Engine.GetDBSettings(department.ID, "WSPassword", "<WSPassword>");
			m_WSCompany = Engine.GetDBSettings(department.ID, "WSCompany", "");
			m_Department = department;

			//Check if we need to download primary data
			ProcessPrimaryData = true;
		}

		#region Overrides

		/// <summary>
		/// Left empty; remote data arrives through StartProcessPrimaryData and the scale-plan
		/// methods instead.
		/// </summary>
		public override void ReadRemoteOrders()
		{

		}

		protected override void BuildFields()
		{

		}

		/// <summary>
		/// Returns false for any order, group or line number.
		/// </summary>
		public override bool CheckRemoteOrder(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
			try
			{
				return false;
			}
			catch (Exception exc)
			{
				throw exc;
			}
		}

		/// <summary>
		/// Returns the first external order that matches the numbers, or null, and caches it for
		/// ProcessOtherInputFields.
		/// </summary>
		protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
			//Read extrenal order
			GenericCollection externalOrders = new GenericCollection("ExternalOrders");
			// Only rows with RecordInfo '1' qualify, which is the value ImportExternalOrder
			// stamps. Rows at Processed 2 or higher qualify only if they allow multiple use.
			externalOrders.Criteria = "(Processed < 2 OR AllowMultipleUse = 1) AND RecordDeleted = 0 AND RecordInfo = '1' AND OrderNo = '" + SqlEscape(remoteOrderNumber) + "' AND OrderLineNo = '" + SqlEscape(remoteOrderLineNumber) + "'";
			// Spaces and hyphens are stripped on both sides, so the group "AB-12 3" matches a
			// stored "AB 123" because both become "AB123". Rows without a group number match any
			// group.
			if (!string.IsNullOrEmpty(remoteOrderGroupNumber))
				externalOrders.Criteria += " AND (GroupOrderNo IS NULL OR replace(replace(GroupOrderNo, ' ', ''), '-', '') = '" + SqlEscape(remoteOrderGroupNumber.Replace(" ", "").Replace("-", "")) + "')";
			externalOrders.ReadCollection();

			//Check external order
			if (externalOrders.Count > 0)
				m_ExternalOrder = externalOrders[0] as ExternalOrder;
			else
			{
				// Clearing the cache keeps ProcessOtherInputFields from copying data from an
				// earlier order.
				m_ExternalOrder = null;
				return null;
			}

			//Update processed at start
			if (m_ExternalOrder.Processed == ProcessStates.ReadyToProcess)
			{
				// Only a ReadyToProcess order moves to CurrentlyBeingProcessed. A multi-use order
				// that is already further on keeps its state.
				m_ExternalOrder.Processed = ProcessStates.CurrentlyBeingProcessed;
				m_ExternalOrder.Write();
			}

			return m_ExternalOrder;
		}

		protected override void ProcessOtherInputFields(Order order)
		{
			// Does nothing unless ProcessInput found an external order.
			if (m_ExternalOrder != null)
			{
				// for now no warehouse selection implemented, quarryno is a quarry location
				if (BOLibrary.CurrentDepartment.QuarryLocationNo != 0)
				{
					// With a quarry location set, the client is the local client whose RefNo
					// equals that location number, not the external order's client. If no such
					// client exists, the order's client is left as it was.
					GenericCollection clients = new GenericCollection("Clients");
					clients.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString() + " AND RefNo = " + BOLibrary.CurrentDepartment.QuarryLocationNo.ToString();
					clients.ReadCollection();
					if (clients.Count > 0)
					{
						order.Client = clients[0] as Client;
						// The project is copied only when the external order's project is already
						// saved.
						if (!m_ExternalOrder.Project.IsNew)
							order.Project = m_ExternalOrder.Project;
					}
				}
				else
					order.Client = m_ExternalOrder.Client;

				// Only the first order line receives the product.
				order.Lines[0].Product = m_ExternalOrder.Product;
				order.OrderedQuantity = m_ExternalOrder.OrderedQuantity;

				// Builds ten semicolon-separated fields. The first two are the organisation and
				// business unit parts of QBIncomeAccount, which GetProduct writes as "org;bu", so
				// "7;42" gives "7;42;…". EndWeighing builds the same layout.
				order.Custom1 = SafeSplit(m_ExternalOrder.Product.QBIncomeAccount, 0) + ";" +
								SafeSplit(m_ExternalOrder.Product.QBIncomeAccount, 1) + ";" +
								m_ExternalOrder.OrderComments + ";" +
								m_ExternalOrder.LineComments + ";" +
								m_ExternalOrder.Client.EcRemarks + ";" +
								m_ExternalOrder.Product.Code + ";" +
								m_ExternalOrder.Product.AccountNo + ";" +
								m_ExternalOrder.Product.QBAssetAccount + ";" +
								m_ExternalOrder.Product.QBCOGSAccount + ";" +
								order.Lines[0].Product.Recipe;
			}
		}

		/// <summary>
		/// Returns the requested ';'-separated part, or an empty string on any exception, such as
		/// null input or a missing part: "7" with part 1 gives "".
		/// </summary>
		private string SafeSplit(string inputString, int part)
		{
			try
			{
				return inputString.Split(';')[part];
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal; null stays null
		/// and concatenates as empty.
		/// </summary>
		private static string SqlEscape(string value)
		{
			return value?.Replace("'", "''");
		}

		/// <summary>
		/// Passes a server certificate only when there are no SSL policy errors. Each request
		/// assigns it to ServicePointManager, whose callback applies process-wide.
		/// </summary>
		private static bool AcceptAllCertifications(object sender, X509Certificate certification, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			return sslPolicyErrors == SslPolicyErrors.None;
		}

		protected override void ProcessOutput()
		{
		}

		public override void Dispose()
		{
		}

		/// <summary>
		/// The steps run in a fixed order: departments must be loaded before products, because
		/// CreateRestrictions walks them, and Login must run before any service call.
		/// </summary>
		public override void StartProcessPrimaryData()
		{
			try
			{
				//Read departments
				m_Departments = new GenericCollection("Departments");
				m_Departments.Criteria = "CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
				m_Departments.ReadCollection();

				//Login
				counter = 0;
				Login();
				// Captured before the imports so that the cleanup below can compare each row's
				// RecordEdited against the start of this pass.
				DateTime lastEdit = DateTime.Now;

				//Process products
				ProcessProducts();

				//Process scalePlan
				ProcessScalePlan();

				//Process active projects
				ProcessActiveProjects();

				// Marks as deleted the company's products whose RecordEdited is earlier than the
				// pass start.
				SqlCommand removeProductsCommand = new SqlCommand("UPDATE Products SET RecordDeleted = 1 WHERE RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND RecordEdited < @LastEdit");
				removeProductsCommand.CommandType = System.Data.CommandType.Text;
				removeProductsCommand.Parameters.AddWithValue("@LastEdit", lastEdit);
				Engine.ExecuteCommand(removeProductsCommand);

				// Only external orders without a GroupOrderNo are swept here. Vehicle-bound orders
				// get a GroupOrderNo in ImportExternalOrder and are reconciled by ProcessScalePlan
				// instead.
				SqlCommand removeExternalOrdersCommand = new SqlCommand("UPDATE ExternalOrders SET RecordDeleted = 1 WHERE RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND GroupOrderNo IS NULL AND RecordEdited < @LastEdit");
				removeExternalOrdersCommand.CommandType = System.Data.CommandType.Text;
				removeExternalOrdersCommand.Parameters.AddWithValue("@LastEdit", lastEdit);
				Engine.ExecuteCommand(removeExternalOrdersCommand);
			}
			catch (Exception exc)
			{
				// Any failure ends the pass at that step and is logged; rows already written stay
				// written, and the cleanup does not run.
				ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, "Interface Keystone", "Error importing data", exc.ToString(), BOLibrary.CurrentDepartment, null, String.Empty);
			}
		}

		/// <summary>
		/// A response status other than 200 skips the product import without logging.
		/// </summary>
		private void ProcessProducts()
		{
			KWarehouseResponse products = GetProducts();

			if (products.StatusCode == 200)
			{
				foreach (KWarehouse warehouse in products.Data)
				{
					// A QuarryNo of 0 imports every warehouse entry. Otherwise the text must match
					// exactly: QuarryNo 15 matches "15" but not "015".
					if (BOLibrary.CurrentDepartment.QuarryNo == 0 || warehouse.BusinessUnitSysId == BOLibrary.CurrentDepartment.QuarryNo.ToString())
						GetProduct(warehouse);
				}
			}
		}

		/// <summary>
		/// Checks whether any remote project and line, after the digits are extracted, equal the
		/// order's OrderNo and LineNo. It fetches lines per project, filtered by the order's
		/// GroupOrderNo.
		/// </summary>
		private bool ProjectAvailable(ExternalOrder order, KProjectResponse projects)
		{
			try
			{
				foreach (KProject project in projects.Data)
				{
					KProjectDetailResponse projectDetail = GetProjectLines(project.ScalePlanSysId, order.GroupOrderNo);
					foreach (KProjectLine projectLine in projectDetail.Data.ProjectLine)
					{
						if (NumberFromString(project.ProjectCode) == order.OrderNo && NumberFromString(projectLine.ProjectLineCode) == order.LineNo)
							return true;
					}
				}
			}
			catch (Exception)
			{
				// Any exception, including a failed request, counts as "not available", which
				// leads the caller to close or delete the order.
				return false;
			}

			return false;
		}

		/// <summary>
		/// Reconciles vehicle-bound external orders below state 3 against the full remote scale
		/// plan. Each order costs one line request per remote project.
		/// </summary>
		public void ProcessScalePlan()
		{
			try
			{
				KProjectResponse projects = GetProjects(string.Empty);
				if (projects.StatusCode == 200)
				{
					GenericCollection externalOrders = new GenericCollection("ExternalOrders");
					externalOrders.Criteria = "RecordDeleted = 0 AND NOT GroupOrderNo IS NULL AND Processed < 3";
					externalOrders.ReadCollection();

					foreach (ExternalOrder order in externalOrders)
					{
						if (!ProjectAvailable(order, projects))
						{
							// A completed order that has disappeared remotely is closed and made
							// single-use. Any other missing order is marked deleted.
							if (order.Processed == ProcessStates.Completed)
							{
								order.Processed = ProcessStates.Closed;
								order.AllowMultipleUse = false;
							}
							else
								order.IsDeleted = true;
							order.Write();
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Imports the scale-plan lines found for one vehicle. It does not call Login, so a token
		/// must already be stored, and request failures propagate to the caller.
		/// </summary>
		public void ProcessScalePlan(string vehicleRegNo)
		{
			counter = 0;
			KProjectResponse projects = GetProjects(vehicleRegNo);
			if (projects.StatusCode == 200)
			{
				foreach (KProject project in projects.Data)
				{
					KProjectDetailResponse projectDetail = GetProjectLines(project.ScalePlanSysId, vehicleRegNo);
					if (projectDetail.StatusCode == 200)
					{
						foreach (KProjectLine projectLine in projectDetail.Data.ProjectLine)
						{
							ImportExternalOrder(projectDetail.Data, projectLine, vehicleRegNo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Imports the lines of every active project without a vehicle, so the resulting external
		/// orders have no GroupOrderNo.
		/// </summary>
		public void ProcessActiveProjects()
		{
			counter = 0;
			KProjectResponse projects = GetProjectsActive();
			if (projects.StatusCode == 200)
			{
				foreach (KProject project in projects.Data)
				{
					KProjectDetailResponse projectDetail = GetProjectLinesActive(project.ProjectSysId);
					if (projectDetail.StatusCode == 200)
					{
						foreach (KProjectLine projectLine in projectDetail.Data.ProjectLine)
							ImportExternalOrder(projectDetail.Data, projectLine, String.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Creates or refreshes one external order from a remote project line.
		/// </summary>
		private void ImportExternalOrder(KProjectDetail project, KProjectLine projectLine, string vehicle)
		{
			// filter on departments
			if ((BOLibrary.CurrentDepartment.QuarryNo != 0 && (project.BusinessUnitSysId != Convert.ToInt64(BOLibrary.CurrentDepartment.QuarryNo))) || String.IsNullOrEmpty(project.Po))
				return;

			System.Diagnostics.Debug.WriteLine(++counter + "\tPoject: " + project.ProjectCode + "\tLine: " + projectLine.ProjectLineCode + "\tTimestamp: " + DateTime.Now.ToString("hh:mm:ss"));

			//Read external order
			string projectNumber = NumberFromString(project.ProjectCode);
			string projectLineNumber = NumberFromString(projectLine.ProjectLineCode);

			GenericCollection externalOrders = new GenericCollection("ExternalOrders");
			// No RecordDeleted condition is applied, so a previously deleted order can be found
			// and revived below. The vehicle filter applies only when a vehicle is given, compared
			// without spaces and hyphens.
			externalOrders.Criteria = "OrderNo = '" + projectNumber + "' AND OrderLineNo = '" + projectLineNumber + "' AND Processed < 3" + (string.IsNullOrEmpty(vehicle) ? "" : " AND replace(replace(VehicleRegNo, ' ', ''), '-', '') = '" + SqlEscape(vehicle.Replace(" ", "").Replace("-", "")) + "'");
			externalOrders.ReadCollection();

			// A completed order that is still active is left untouched, so its weighed state is
			// not overwritten.
			if (externalOrders.Count > 0 && (externalOrders[0] as ExternalOrder).Processed == ProcessStates.Completed && !(externalOrders[0] as ExternalOrder).IsDeleted)
				return;

			ExternalOrder externalOrder = externalOrders.Count > 0 ? externalOrders[0] as ExternalOrder : new ExternalOrder();

			externalOrder.OrderNo = projectNumber;
			externalOrder.OrderComments = project.ProjectSysId;
			externalOrder.LineNo = projectLineNumber;
			externalOrder.LineComments = projectLine.ProjectLineSysId.ToString();
			externalOrder.OrderedQuantity = projectLine.Quantity;
			externalOrder.RecordStatus = "N";
			// RecordInfo "1" is what ProcessInput requires when it selects an order.
			externalOrder.RecordInfo = "1";
			externalOrder.Client = GetClient(project);
			// The project can be null when no quarry location client exists, and a Po without a
			// numeric prefix throws out of this method.
			externalOrder.Project = GetClientProject(project);
			externalOrder.Product = GetProduct(projectLine);
			if (!String.IsNullOrEmpty(projectLine.WarehouseLocation))
				externalOrder.ExternalData = projectLine.WarehouseLocation;
			externalOrder.IsDeleted = false;//Read from server
			if (!string.IsNullOrEmpty(vehicle))
				externalOrder.VehicleRegNo = externalOrder.GroupOrderNo = vehicle;
			externalOrder.AllowMultipleUse = true;
			externalOrder.IsDirty = true;
			externalOrder.Write();
		}

		/// <summary>
		/// Keeps only digit characters and drops leading zeros: "A-007" gives "7", and "000" gives
		/// an empty string. Null input throws.
		/// </summary>
		private string NumberFromString(string input)
		{
			string number = String.Empty;
			foreach (char c in input.ToCharArray())
			{
				if (Char.IsDigit(c))
					number += c.ToString();
			}

			return number.TrimStart('0');
		}

		public override bool EndWeighing(Order order)
		{
			// An external order that is already saved is marked Completed. For an order without a
			// saved external order, Custom1 is built from the order's own product, with empty
			// comment fields.
			if (!order.ExternalOrder.IsNew)
			{
				order.ExternalOrder.Processed = ProcessStates.Completed;
				order.ExternalOrder.Write();
			}
			else
			{
				order.Custom1 = SafeSplit(order.Lines[0].Product.QBIncomeAccount, 0) + ";" +
								SafeSplit(order.Lines[0].Product.QBIncomeAccount, 1) + ";" +
								string.Empty + ";" +
								string.Empty + ";" +
								order.Client.EcRemarks + ";" +
								order.Lines[0].Product.Code + ";" +
								order.Lines[0].Product.AccountNo + ";" +
								order.Lines[0].Product.QBAssetAccount + ";" +
								order.Lines[0].Product.QBCOGSAccount + ";" +
								order.Lines[0].Product.Recipe;
				order.Write();
			}
			// Reports success in both branches.
			return true;
		}

		#endregion

		/// <summary>
		/// Finds or creates the local client keyed by the remote customer id, which is stored in
		/// EcRemarks, then refreshes its name.
		/// </summary>
		public Client GetClient(KProjectDetail project)
		{
			//Read client data
			if (String.IsNullOrEmpty(project.CustomerSysId.Trim()))
			{
				// An empty customer id is logged and returns null, so the external order gets no
				// client.
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Keystone", "Invalid client", "ProjectSysId = " + project.ProjectSysId, BOLibrary.CurrentDepartment, null, String.Empty);
				return null;
			}

			GenericCollection clients = new GenericCollection("Clients");
			// There is no RecordDeleted condition, so a deleted client with the same id is reused
			// and revived by the write below.
			clients.Criteria = "CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString() + " AND EcRemarks = '" + SqlEscape(project.CustomerSysId) + "'";
			clients.TopCount = 1;
			clients.ReadCollection();

			Client client = null;
			if (clients.Count > 0)
				client = (Client)clients[0];
			else
			{
				// A new client is a debit client without payment, placed in the company's first
				// client group when one exists.
				client = new Client();
				client.RefNo = client.RefNo;
				client.Payment = false;
				client.ClientType = ClientType.DebitClient;
				client.Company = BOLibrary.CurrentCompany;

				GenericCollection clientGroups = new GenericCollection("ClientGroups");
				clientGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
				clientGroups.ReadCollection();
				if (clientGroups.Count > 0)
					client.ClientGroup = clientGroups[0] as ClientGroup;
			}

			client.Name = project.Customer;
			client.EcRemarks = project.CustomerSysId;
			client.IsDeleted = false;
			client.Write();

			return client;
		}


		/// <summary>
		/// Finds or creates a project under the client whose RefNo is the department's quarry
		/// location number, keyed by the number at the start of Po.
		/// </summary>
		private BusinessObjects.Project GetClientProject(KProjectDetail projectDetail)
		{
			//Read client data
			GenericCollection clients = new GenericCollection("Clients");
			clients.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString() + " AND RefNo = " + BOLibrary.CurrentDepartment.QuarryLocationNo.ToString();
			clients.ReadCollection();

			if (clients.Count > 0)
			{
				BusinessObjects.Project project = null;

				// Po is expected as a number, then a tab or a space, then a name. For example,
				// "123\tSite A" gives refNo 123 and name "\tSite A"; the separator stays at the
				// start of the name. If Po has neither a tab nor a space, the whole Po is used as
				// both refNo and name.
				int separator = projectDetail.Po.IndexOf(projectDetail.Po.Contains("\t") ? '\t' : ' ');
				// Convert.ToInt32 throws a FormatException when the prefix is not a number. For
				// example, "Site 12" takes "Site" as the prefix.
				int refNo = Convert.ToInt32(separator < 0 ? projectDetail.Po : projectDetail.Po.Substring(0, separator));
				string name = separator < 0 ? projectDetail.Po : projectDetail.Po.Substring(separator);

				GenericCollection projects = new GenericCollection("Projects");
				// Matches on client and RefNo only; the name from Po overwrites the stored name on
				// every import.
				projects.Criteria = "ClientID = " + (clients[0] as Client).ID.ToString() + " AND RefNo = " + refNo.ToString();
				projects.ReadCollection();
				if (projects.Count > 0)
					project = (BusinessObjects.Project)projects[0];
				else
				{
					project = new BusinessObjects.Project();
					project.RefNo = refNo;
					project.Client = clients[0] as Client;
				}

				project.IsDeleted = false;//Read from server
				project.Name = name;
				project.Write();

				return project;
			}

			return null; //It will look for projects on client
		}

		/// <summary>
		/// Wraps the line's article data in a warehouse entry with ToolParentSysId -1. The other
		/// overload then only updates an existing product, never creates one, and makes no
		/// restrictions.
		/// </summary>
		private Product GetProduct(KProjectLine projectLine)
		{
			KWarehouse warehouse = new KWarehouse()
			{
				ArticleSysId = projectLine.ArticleSysId,
				ArticleNo = projectLine.ArticleNo,
				ArticleDescription = projectLine.ArticleDescription,
				ToolSysId = projectLine.ToolSysId,
				ToolDescription = projectLine.ToolDescription,
				ToolParentSysId = -1,
				OrganizationSysId = projectLine.OrganizationSysId,
				BusinessUnitSysId = projectLine.BusinessUnitSysId.ToString(),
				SerialNo = projectLine.SerialNo,
				ArticleSubGroup = projectLine.ArticleSubGroup
			};

			return GetProduct(warehouse);
		}

		/// <summary>
		/// Finds or creates the product keyed by ArticleSysId in Code and ToolSysId in AccountNo,
		/// then refreshes it from the warehouse entry.
		/// </summary>
		private Product GetProduct(KWarehouse warehouse)
		{
			//Read product
			if (String.IsNullOrEmpty(warehouse.ArticleSysId.Trim()) | String.IsNullOrEmpty(warehouse.ToolSysId.Trim()))
			{
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Keystone", "Invalid warehouse", "ArticleSysId = " + warehouse.ArticleSysId + ", ToolSysId = " + warehouse.ToolSysId, BOLibrary.CurrentDepartment, null, String.Empty);
				return null;
			}

			GenericCollection products = new GenericCollection("Products");
			products.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND Code = '" + SqlEscape(warehouse.ArticleSysId) + "' AND AccountNo = '" + SqlEscape(warehouse.ToolSysId) + "'";
			products.ReadCollection();

			Product product = null;
			if (products.Count > 0)
				product = (Product)products[0];
			else
			{
				// A new product gets the company's first product group and first product type when
				// they exist, and unit 1.
				product = new Product();
				product.Direction = 3;
				product.RefNo = product.RefNo;
				product.Company = BOLibrary.CurrentCompany;
				product.CalcFormulaId = 0;

				GenericCollection productGroups = new GenericCollection("ProductGroups");
				productGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
				productGroups.ReadCollection();
				if (productGroups.Count > 0)
					product.ProductGroup = productGroups[0] as ProductGroup;

				GenericCollection productTypes = new GenericCollection("ProductTypes");
				productTypes.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
				productTypes.ReadCollection();
				if (productTypes.Count > 0)
					product.ProductType = productTypes[0] as ProductType;

				Unit unit = new Unit();
				unit.Read(1);
				product.Unit = unit;
			}

			// The name is rebuilt when a subgroup is given or the product has no name, for example
			// "Sand" and "Tipper" give "Sand - Tipper". With no subgroup it starts with " - ".
			if (!String.IsNullOrEmpty(warehouse.ArticleSubGroup) | string.IsNullOrEmpty(product.Name))
				product.Name = warehouse.ArticleSubGroup + " - " + warehouse.ToolDescription;
			product.Remarks = warehouse.ArticleDescription;

			product.Code = warehouse.ArticleSysId;
			product.AccountNo = warehouse.ToolSysId;
			// Only real warehouse entries carry parent, type and serial data. Line-derived entries
			// (-1) return null for unsaved products, so they are never written.
			if (warehouse.ToolParentSysId != -1)
			{
				product.QBAssetAccount = warehouse.ToolType; //To be used in QB as Asset account
				product.QBCOGSAccount = warehouse.ToolParentSysId.ToString();
				product.Recipe = warehouse.SerialNo;
			}
			else
			{
				if (product.IsNew)
					return null;
			}
			// Stored as "org;bu"; SafeSplit reads the two parts back when Custom1 is built.
			product.QBIncomeAccount = warehouse.OrganizationSysId.ToString() + ";" + warehouse.BusinessUnitSysId;

			try
			{
				product.IsDeleted = false;//Read from server
				product.IsDirty = true;
				product.Write();

				// Restrictions are built only for warehouse entries that name a location, after
				// the write has assigned the product an ID.
				if (warehouse.ToolParentSysId != -1 && warehouse.WarehouseLocation != null)
					CreateRestrictions(product, warehouse.WarehouseLocation);
			}
			catch (Exception exc)
			{
				throw exc;
			}

			return product;
		}

		/// <summary>
		/// The first loop makes sure every loaded department has an active restriction row for the
		/// product: it revives a deleted row, or inserts one if no active row exists. The second
		/// loop marks deleted the rows of departments whose Remarks equal the location. With
		/// departments W1, W2 and W3 and location "W2", the rows for W1 and W3 stay active and the
		/// W2 row ends deleted.
		/// </summary>
		private void CreateRestrictions(Product product, string departmentRemarks)
		{
			foreach (Department department in m_Departments)
			{
				Engine.ExtecuteSQLReturnResult(
					"IF EXISTS (SELECT * FROM DepartmentProductRestrictions WHERE RecordDeleted = 1 AND DepartmentID = " +
					department.ID.ToString() + " AND ProductID = " + product.ID.ToString() + ") " +
					"UPDATE DepartmentProductRestrictions SET RecordDeleted = 0, RecordEdited = getdate() " +
					"WHERE RecordDeleted = 1 AND DepartmentID = " + department.ID.ToString() +
					" AND ProductID = " + product.ID.ToString() + " " +
					"ELSE " +
					"IF NOT EXISTS (SELECT * FROM DepartmentProductRestrictions WHERE RecordDeleted = 0 AND DepartmentID = " +
					department.ID.ToString() + " AND ProductID = " + product.ID.ToString() + ") " +
					"INSERT DepartmentProductRestrictions (DepartmentID, ProductID) VALUES (" + department.ID.ToString() + ", "
					+ product.ID.ToString() + ")"
					);
			}

			foreach (Department department in m_Departments)
			{
				if (department.Remarks == departmentRemarks)
					Engine.ExtecuteSQLReturnResult(
						"UPDATE DepartmentProductRestrictions SET RecordDeleted = 1, RecordEdited = getdate() " +
						"WHERE DepartmentID = " + department.ID.ToString() + " AND ProductID = " + product.ID.ToString()
						);
			}
		}

		#region Service call and async methods

		/// <summary>
		/// Uses the current department's AccountNo, or "1" when that is empty.
		/// </summary>
		private string BusinessID => String.IsNullOrEmpty(BOLibrary.CurrentDepartment.AccountNo) ? "1" : BOLibrary.CurrentDepartment.AccountNo;

		/// <summary>
		/// Sends a GET request with Basic credentials, the Base64 of "user:password" in ASCII, and
		/// stores the returned device id and access token for every later request. Failures surface
		/// as a plain Exception carrying only the original message.
		/// </summary>
		public KLoginResponse Login()
		{
			try
			{
				WebClient client = new WebClient();
				string plainCredentials = m_WSUserName + ":" + m_WSPassword;
				var plainTextBytes = Convert.ToBase64String(Encoding.ASCII.GetBytes(plainCredentials));
				client.Headers[HttpRequestHeader.Authorization] = "Basic " + plainTextBytes;
				client.Encoding = Encoding.UTF8;

				ServicePointManager.ServerCertificateValidationCallback = AcceptAllCertifications;

				string url = m_WSAddress.TrimEnd('/') + "/oauth/login.xsp";
				string jsonResult = client.DownloadString(url);

				KLoginResponse loginResponse = JsonConvert.DeserializeObject<KLoginResponse>(jsonResult);
				m_DeviceID = loginResponse.DeviceId;
				m_Token = loginResponse.AccessToken;
				return loginResponse;
			}
			catch (Exception exc)
			{
				throw new Exception(exc.Message);
			}
		}

		/// <summary>
		/// Posts a scale-plan view request whose body carries the token; the device id travels in
		/// the query string. An empty vehicle sends an empty search text, and one page of up to
		/// 10000 projects is requested.
		/// </summary>
		public KProjectResponse GetProjects(string vehicle)
		{
			try
			{
				WebClient client = new WebClient();
				client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded;Charset:utf-8";
				client.Encoding = Encoding.UTF8;

				ServicePointManager.ServerCertificateValidationCallback = AcceptAllCertifications;

				KProjectRequest projectRequest = new KProjectRequest();
				projectRequest.AccessToken = m_Token;
				projectRequest.AppId = "logistic";
				projectRequest.BusinessID = BusinessID;
				projectRequest.Request = new KProjectRequestDetails();
				projectRequest.Request.Model = "app.Scale.Vendor.ScalePlan";
				projectRequest.Request.SearchText = vehicle;
				projectRequest.Request.PageSize = 10000;
				string jsonProjectRequest = JsonConvert.SerializeObject(projectRequest);

				string url = m_WSAddress.TrimEnd('/') + "/model/view.xsp?device_id=" + m_DeviceID;
				string jsonResult = client.UploadString(url, jsonProjectRequest);

				//Check response
				return JsonConvert.DeserializeObject<KProjectResponse>(jsonResult);
			}
			catch (Exception exc)
			{
				throw new Exception(exc.Message);
			}
		}


		/// <summary>
		/// Like GetProjects, but asks the active-project model under a different app id, without
		/// search text.
		/// </summary>
		public KProjectResponse GetProjectsActive()
		{
			try
			{
				WebClient client = new WebClient();
				client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded;Charset:utf-8";
				client.Encoding = Encoding.UTF8;

				ServicePointManager.ServerCertificateValidationCallback = AcceptAllCertifications;

				KProjectRequest projectRequest = new KProjectRequest();
				projectRequest.AccessToken = m_Token;
				projectRequest.AppId = "tools";
				projectRequest.BusinessID = BusinessID;
				projectRequest.Request = new KProjectRequestDetails();
				projectRequest.Request.Model = "app.Scale.Vendor.ActiveProject";
				projectRequest.Request.PageSize = 10000;
				string jsonProjectRequest = JsonConvert.SerializeObject(projectRequest);

				string url = m_WSAddress.TrimEnd('/') + "/model/view.xsp?device_id=" + m_DeviceID;
				string jsonResult = client.UploadString(url, jsonProjectRequest);

				//Check response
				return JsonConvert.DeserializeObject<KProjectResponse>(jsonResult);
			}
			catch (Exception exc)
			{
				throw new Exception(exc.Message);
			}
		}

		/// <summary>
		/// Requests the lines of one scale-plan project by its sys id, narrowed by the vehicle as
		/// search text.
		/// </summary>
		public KProjectDetailResponse GetProjectLines(string project, string vehicle)
		{
			try
			{
				WebClient client = new WebClient();
				client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded;Charset:utf-8";
				client.Encoding = Encoding.UTF8;

				ServicePointManager.ServerCertificateValidationCallback = AcceptAllCertifications;

				KProjectLineRequest projectLineRequest = new KProjectLineRequest();
				projectLineRequest.AccessToken = m_Token;
				projectLineRequest.AppId = "logistic";
				projectLineRequest.BusinessID = BusinessID;
				projectLineRequest.Request = new KProjectLineDetailRequest();
				projectLineRequest.Request.Model = "app.Scale.Vendor.ScalePlan";
				projectLineRequest.Request.SearchText = vehicle;
				projectLineRequest.Request.Sys_id = project;
				string jsonProjectLineRequest = JsonConvert.SerializeObject(projectLineRequest);

				string url = m_WSAddress.TrimEnd('/') + "/model/view.xsp?device_id=" + m_DeviceID;
				string jsonResult = client.UploadString(url, jsonProjectLineRequest);

				return JsonConvert.DeserializeObject<KProjectDetailResponse>(jsonResult);
			}
			catch (Exception exc)
			{
				throw new Exception(exc.Message);
			}
		}

		/// <summary>
		/// Requests the lines of one active project by its sys id, without search text.
		/// </summary>
		public KProjectDetailResponse GetProjectLinesActive(string project)
		{
			try
			{
				WebClient client = new WebClient();
				client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded;Charset:utf-8";
				client.Encoding = Encoding.UTF8;

				ServicePointManager.ServerCertificateValidationCallback = AcceptAllCertifications;

				KProjectLineRequest projectLineRequest = new KProjectLineRequest();
				projectLineRequest.AccessToken = m_Token;
				projectLineRequest.AppId = "tools";
				projectLineRequest.BusinessID = BusinessID;
				projectLineRequest.Request = new KProjectLineDetailRequest();
				projectLineRequest.Request.Model = "app.Scale.Vendor.ActiveProject";
				projectLineRequest.Request.Sys_id = project;
				string jsonProjectLineRequest = JsonConvert.SerializeObject(projectLineRequest);

				string url = m_WSAddress.TrimEnd('/') + "/model/view.xsp?device_id=" + m_DeviceID;
				string jsonResult = client.UploadString(url, jsonProjectLineRequest);

				return JsonConvert.DeserializeObject<KProjectDetailResponse>(jsonResult);
			}
			catch (Exception exc)
			{
				throw new Exception(exc.Message);
			}
		}

		/// <summary>
		/// Requests the warehouse list with an empty search text, as a single page of at most 1000
		/// entries.
		/// </summary>
		public KWarehouseResponse GetProducts()
		{
			try
			{
				WebClient client = new WebClient();
				client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded;Charset:utf-8";
				client.Encoding = Encoding.UTF8;

				ServicePointManager.ServerCertificateValidationCallback = AcceptAllCertifications;

				KWarehouseRequest warehouseRequest = new KWarehouseRequest();
				warehouseRequest.AccessToken = m_Token;
				warehouseRequest.AppId = "tools";
				warehouseRequest.BusinessID = BusinessID;
				warehouseRequest.Request = new KWarehouseRequestDetails();
				warehouseRequest.Request.Model = "app.Scale.Vendor.Warehouse";
				warehouseRequest.Request.SearchText = "";
				warehouseRequest.Request.PageSize = 1000;
				string jsonWarehouseRequest = JsonConvert.SerializeObject(warehouseRequest);

				string url = m_WSAddress.TrimEnd('/') + "/model/view.xsp?device_id=" + m_DeviceID;
				string jsonResult = client.UploadString(url, jsonWarehouseRequest);

				//Check response
				return JsonConvert.DeserializeObject<KWarehouseResponse>(jsonResult);
			}
			catch (Exception exc)
			{
				throw new Exception(exc.Message);
			}
		}

		#endregion
	}
}
