/*
 * Connects a remote planning web service to local weighing orders. It logs in with basic
 * credentials, pulls warehouse articles, scale plans and active projects as JSON, and mirrors them
 * into local Products, Clients, Projects and ExternalOrders rows. StartProcessPrimaryData runs
 * these imports in a fixed sequence. The device id and access token from login are kept in fields
 * and also stored as one department app setting, so later instances start with them. During a
 * weighing, ProcessInput puts a matching ExternalOrder into shared state, ProcessOtherInputFields
 * copies it onto the order, and EndWeighing marks it part-processed.
 */
#region using

using GoApi;
using Newtonsoft.Json;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System;
using System.Diagnostics;
using System.Net;
using System.Text;

#endregion

namespace TelreTia.Common.RemoteOrders
{
	public class RemoteOrderKeystoneV2 : RemoteOrder
	{
		#region Declarations

		private string m_WSAddress;
		private string m_WSUserName;
		private string m_WSPassword;
		/// <summary>
		/// Department app setting holding the login data as "deviceId|token". It is read once here;
		/// every write goes through a fresh GetAppSetting call.
		/// </summary>
		private AppSetting m_WSLoginData;
		/// <summary>
		/// Starts empty and is filled from the stored setting or by Login. Each request sends it in
		/// the query string, while m_Token travels in the request body.
		/// </summary>
		private string m_DeviceID = string.Empty;
		private string m_Token = string.Empty;

		private Department m_Department;
		/// <summary>
		/// Departments of the current company, loaded at the start of StartProcessPrimaryData.
		/// CreateRestrictions loops over it, so product import must not run before it is filled.
		/// </summary>
		private GenericCollection m_Departments;

		/// <summary>
		/// Set by ProcessInput and read by ProcessOtherInputFields, so both must run in that order
		/// for the same weighing. It is null when no external order matched.
		/// </summary>
		private ExternalOrder m_ExternalOrder = null;
		/// <summary>
		/// Running number for the Debug trace lines in ImportExternalOrder; each import pass resets
		/// it.
		/// </summary>
		private int counter = 0;

		#endregion

		#region Constructor

		public RemoteOrderKeystoneV2(Department department, bool importLocally) : base(department, importLocally)
		{
			// Each setting falls back to the given default when the department has none stored.
			m_WSAddress = Engine.GetDBSettings(department.ID, "WSUrl", "http://webservice.example/vendor/service.nsf");
			m_WSUserName = Engine.GetDBSettings(department.ID, "WSLogin", "wsuser");
			m_WSPassword = Engine.GetDBSettings(department.ID, "WSPassword", "<password>");

			m_WSLoginData = DBAccess.GetAppSetting("WSLoginData", string.Empty, null, department, null);
			// Login stores "deviceId|token". After a failed token probe the stored value is "|",
			// which is not empty and still splits into two parts, so both fields come back empty.
			if (!string.IsNullOrEmpty(m_WSLoginData.ValueEx))
			{
				m_DeviceID = m_WSLoginData.ValueEx.Split('|')[0];
				m_Token = m_WSLoginData.ValueEx.Split('|')[1];
			}

			m_Department = department;

			// Sets the inherited ProcessPrimaryData flag for this interface.
			ProcessPrimaryData = true;
		}

		#endregion

		#region Remote orders handling

		public override void ReadRemoteOrders()
		{
		}

		protected override void BuildFields()
		{
		}

		/// <summary>
		/// Always answers false, without asking the remote service.
		/// </summary>
		public override bool CheckRemoteOrder(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
			try
			{
				return false;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Looks up the external order for a scanned order and line number. The first match is kept
		/// in m_ExternalOrder for ProcessOtherInputFields, or null is kept and returned when
		/// nothing matches.
		/// </summary>
		protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
			GenericCollection externalOrders = new GenericCollection("ExternalOrders");
			// Matches only non-deleted rows with RecordInfo '1', which is the value
			// ImportExternalOrder writes. A row must also have a Processed value below 2 or be
			// marked for multiple use. Quotes in the inputs are doubled by SqlEscape.
			externalOrders.Criteria = "(Processed < 2 OR AllowMultipleUse = 1) AND RecordDeleted = 0 AND RecordInfo = '1' AND OrderNo = '" + SqlEscape(remoteOrderNumber) + "' AND OrderLineNo = '" + SqlEscape(remoteOrderLineNumber) + "'";
			// Group numbers are compared with spaces and dashes removed on both sides, so "AB-12
			// CD" matches a stored "AB12CD". Rows without a group number match any group.
			if (!string.IsNullOrEmpty(remoteOrderGroupNumber))
				externalOrders.Criteria += " AND (GroupOrderNo IS NULL OR replace(replace(GroupOrderNo, ' ', ''), '-', '') = '" + SqlEscape(remoteOrderGroupNumber.Replace(" ", "").Replace("-", "")) + "')";
			externalOrders.ReadCollection();
			if (externalOrders.Count > 0)
				m_ExternalOrder = externalOrders[0] as ExternalOrder;
			else
			{
				m_ExternalOrder = null;
				return null;
			}

			// A fresh order is claimed by marking it in progress. Orders already further along
			// keep their state, so reusing them does not move them back.
			if (m_ExternalOrder.Processed == ProcessStates.NotProcessed)
			{
				m_ExternalOrder.Processed = ProcessStates.InProgress;
				m_ExternalOrder.Write();
			}

			return m_ExternalOrder;
		}

		protected override void ProcessOtherInputFields(Order order)
		{
			// Does nothing unless ProcessInput found an external order for this weighing.
			if (m_ExternalOrder != null)
			{
				// With a quarry location configured, the client is the local one whose RefNo
				// equals that location, not the plan's customer. The plan's project is kept only
				// if it is already stored. If no such client exists, the order's client stays as
				// it was.
				if (BOLibrary.CurrentDepartment.QuarryLocationNo != 0)
				{
					GenericCollection clients = new GenericCollection("Clients");
					clients.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID + " AND RefNo = " + BOLibrary.CurrentDepartment.QuarryLocationNo;
					clients.ReadCollection();
					if (clients.Count > 0)
					{
						order.Client = clients[0] as Client;
						if (!m_ExternalOrder.Project.IsNew)
							order.Project = m_ExternalOrder.Project;
					}
				}
				else
					order.Client = m_ExternalOrder.Client;
				// Only the first order line receives the product.
				order.Lines[0].Product = m_ExternalOrder.Product;
				order.OrderedQuantity = m_ExternalOrder.OrderedQuantity;
				// Builds ten ';'-separated fields: organisation and business unit (both from
				// QBIncomeAccount), project and line ids, customer id, article id, tool id, tool
				// type, parent tool id and serial number. With QBIncomeAccount "7;12", the text
				// starts "7;12;".
				order.Custom1 = SafeSplit(m_ExternalOrder.Product.QBIncomeAccount, 0) + ";" + SafeSplit(m_ExternalOrder.Product.QBIncomeAccount, 1) + ";" + m_ExternalOrder.OrderComments + ";" + m_ExternalOrder.LineComments + ";" + m_ExternalOrder.Client.EcRemarks + ";" + m_ExternalOrder.Product.Code + ";" + m_ExternalOrder.Product.AccountNo + ";" + m_ExternalOrder.Product.QBAssetAccount + ";" 
					                + m_ExternalOrder.Product.QBCOGSAccount + ";" + order.Lines[0].Product.Recipe;
			}
		}

		/// <summary>
		/// Returns the requested ';'-separated part, or an empty string when the input is null or
		/// has too few parts. For "7;12", part 0 gives "7", part 1 gives "12" and part 2 gives "".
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
		/// Doubles single quotes so a value can sit inside a quoted SQL literal; null passes
		/// through unchanged.
		/// </summary>
		private static string SqlEscape(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		#endregion

		/// <summary>
		/// Returns true only when the certificate check raised no SSL policy errors. Each request
		/// method installs it as the process-wide ServicePointManager callback, so it applies to
		/// every HTTPS call in the process.
		/// </summary>
		private static bool AcceptAllCertifications(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certification, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
		{
			return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
		}

		protected override void ProcessOutput()
		{
		}

		#region IDisposable

		public override void Dispose()
		{
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Runs the full import in order: load the company's departments, drop a stale token, log
		/// in, then import products, clean up vehicle orders whose plan is gone, and import active
		/// projects.
		/// </summary>
		public override void StartProcessPrimaryData()
		{
			try
			{
				// Must come before product import, because GetProduct calls CreateRestrictions,
				// which loops over these departments.
				m_Departments = new GenericCollection("Departments");
				m_Departments.Criteria = "CompanyID = " + BOLibrary.CurrentDepartment.Company.ID;
				m_Departments.ReadCollection();

				counter = 0;
				// Probes the cached token and clears it when the probe fails; Login then fetches a
				// new token in either case.
				TryGetProducts();
				Login();
				ProcessProducts();
				ProcessScalePlan(); 
				ProcessActiveProjects();
			}
			catch (Exception ex)
			{
				// Any exception stops the run at the failing step and is logged; the later steps
				// are skipped.
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Keystone", "Error importing data", ex.ToString(), BOLibrary.CurrentDepartment);
			}
		}

		/// <summary>
		/// Checks a cached token with a warehouse request. Only runs when a token exists.
		/// </summary>
		private void TryGetProducts()
		{
			if (string.IsNullOrEmpty(m_Token))
				return;

			KWarehouseResponseV2 response = null;

			try
			{
				response = GetProducts();
			}
			catch (Exception)
			{
			}

			// A thrown exception leaves response null, so network errors and a non-200 status are
			// handled the same way. Both empty the fields and store "|" as the login data.
			if (response == null || (response.StatusCode != 200))
			{
				m_DeviceID = m_Token = string.Empty;
				AppSetting loginData = DBAccess.GetAppSetting("WSLoginData", string.Empty, null, m_Department, null);
				loginData.ValueEx = m_DeviceID + "|" + m_Token;
				loginData.Write();
			}
		}

		/// <summary>
		/// Unlike TryGetProducts, a failed request throws here and stops StartProcessPrimaryData.
		/// </summary>
		private void ProcessProducts()
		{
			KWarehouseResponseV2 response = GetProducts();

			if (response.StatusCode == 200)
			{
				foreach (KWarehouseV2 warehouse in response.Data)
				{
					// QuarryNo 0 imports every warehouse entry. Otherwise only entries whose
					// BusinessUnitSysId text equals QuarryNo are imported, so QuarryNo 5 keeps "5"
					// but not "05".
					if ((BOLibrary.CurrentDepartment.QuarryNo == 0) || (warehouse.BusinessUnitSysId == BOLibrary.CurrentDepartment.QuarryNo.ToString()))
						GetProduct(warehouse);
				}
			}
		}

		/// <summary>
		/// Tells whether any plan line still maps to this order. The digits of ProjectCode and
		/// ProjectLineCode, with leading zeros dropped, must equal OrderNo and LineNo, so "P-0042"
		/// with line "L-003" matches OrderNo "42" and LineNo "3". Any exception gives false, which
		/// ProcessScalePlan treats as a vanished plan.
		/// </summary>
		private bool ProjectAvailable(ExternalOrder order, KPlanResponseV2 projects)
		{
			try
			{
				foreach (KPlanV2 project in projects.Data)
				{
					KPlanLineResponseV2 projectLines = GetProjectLines(project.ScalePlanSysId, order.GroupOrderNo);
					foreach (KPlanLineV2 projectLine in project.PlanLine)
					{
						if ((NumberFromString(project.ProjectCode) == order.OrderNo) && (NumberFromString(projectLine.ProjectLineCode) == order.LineNo))
						{
							return true;
						}
					}
				}
			}
			catch (Exception)
			{
				return false;
			}
			return false;
		}

		/// <summary>
		/// Reconciles stored vehicle-bound external orders with the plans currently returned by the
		/// service. Plans are requested with an empty search text.
		/// </summary>
		public void ProcessScalePlan()
		{
			// Any failure here, including an unreadable response, is swallowed so that
			// ProcessActiveProjects still runs.
			try
			{
				KPlanResponseV2 response = GetProjects(string.Empty);

				if (response.StatusCode == 200)
				{
					GenericCollection orders = new GenericCollection("ExternalOrders");
					// Only orders with a group number (vehicle-bound ones) and a Processed value
					// below 3 are checked.
					orders.Criteria = "RecordDeleted = 0 AND NOT GroupOrderNo IS NULL AND Processed < 3";
					orders.ReadCollection();

					foreach (ExternalOrder order in orders)
					{
						if (!ProjectAvailable(order, response))
						{
							// An order that has been weighed at least once is closed and can no
							// longer be reused; an untouched one is soft-deleted instead.
							if (order.Processed == ProcessStates.PartProcessed)
							{
								order.Processed = ProcessStates.Processed;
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
		/// Imports the plan lines assigned to one vehicle. Plans are searched by registration, then
		/// each plan's lines are fetched with a licence filter and matched again here ignoring
		/// case, spaces and dashes, so "ab-12 cd" matches "AB12CD".
		/// </summary>
		public void ProcessScalePlan(string vehicleRegNo)
		{
			counter = 0;
			KPlanResponseV2 response = GetProjects(vehicleRegNo);

			if (response.StatusCode == 200)
			{
				foreach (KPlanV2 project in response.Data)
				{
					KPlanLineResponseV2 projectLines = GetProjectLines(project.ScalePlanSysId, vehicleRegNo);
					if (projectLines.StatusCode == 200)
					{
						foreach (KPlanV2 projectLine in projectLines.Data)
						{
							if (projectLine.LicenseNumber.ToUpper().Replace(" ", string.Empty).Replace("-", string.Empty) == vehicleRegNo.ToUpper().Replace((" "), string.Empty).Replace("-", string.Empty))
							{
								foreach (KPlanLineV2 detail in projectLine.PlanLine)
								{
									try
									{
										// The outer plan, not the matched line, is passed on, and
										// ImportExternalOrder checks that plan's LicenseNumber
										// too. A line that fails is skipped so the rest still
										// import.
										ImportExternalOrder(project, detail, vehicleRegNo.ToUpper());
									}
									catch
									{
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Imports every line of every active project without a vehicle, so the resulting external
		/// orders get no registration or group number. Failed projects or lines are skipped.
		/// </summary>
		public void ProcessActiveProjects()
		{
			counter = 0;
			KProjectResponseV2 response = GetProjectsActive();

			if (response.StatusCode == 200)
			{
				foreach (KProjectV2 project in response.Data)
				{
					KProjectLineResponseV2 projectLines = GetProjectLinesActive(project.ProjectSysId);
					if (projectLines.StatusCode == 200)
					{
						foreach (KProjectV2 projectLine in projectLines.Data)
						{
							foreach (KProjectLineV2 detail in projectLine.ProjectLine)
							{
								try
								{
									ImportExternalOrder(project, detail, string.Empty);
								}
								catch
								{
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates or refreshes one external order from a plan line, keyed by the digits of the
		/// project and line codes.
		/// </summary>
		private void ImportExternalOrder(KPlanV2 project, KPlanLineV2 projectLine, string vehicle)
		{
			// With a quarry configured, only plans of that business unit that carry a Po are
			// imported; GetClientProject later parses that Po.
			if ((BOLibrary.CurrentDepartment.QuarryNo != 0) && ((project.BusinessUnitSysId != Convert.ToInt64(BOLibrary.CurrentDepartment.QuarryNo)) || string.IsNullOrEmpty(project.Po)))
				return;
			// Plans for another vehicle are ignored. With an empty vehicle, only plans whose
			// normalised LicenseNumber is empty get past this check.
			if (project.LicenseNumber.ToUpper().Replace(" ", string.Empty).Replace("-", string.Empty) != vehicle.ToUpper().Replace((" "), string.Empty).Replace("-", string.Empty))
				return;

			Debug.WriteLine(++counter + "\tPoject: " + project.ProjectCode + "\tLine: " + projectLine.ProjectLineCode + "\tTimestamp: " + DateTime.Now.ToString("hh:mm:ss"));
			string orderNo = NumberFromString(project.ProjectCode);
			string lineNo = NumberFromString(projectLine.ProjectLineCode);

			GenericCollection orders = new GenericCollection("ExternalOrders");
			// orderNo and lineNo hold digits only, so they need no quote escaping. The vehicle
			// condition narrows the search to rows for the same registration.
			orders.Criteria = "OrderNo = '" + orderNo + "' AND OrderLineNo = '" + lineNo + "' AND Processed < 3";
			if (!string.IsNullOrEmpty(vehicle))
				orders.Criteria += " AND replace(replace(VehicleRegNo, ' ', ''), '-', '') = '" + SqlEscape(vehicle.Replace(" ", "").Replace("-", "")) + "'";
			orders.ReadCollection();

			// A live part-processed order is left alone, so a weighing already under way keeps its
			// data. Rows that are deleted or in any other state are refreshed.
			if ((orders.Count > 0 && ((orders[0] as ExternalOrder).Processed == ProcessStates.PartProcessed) && !(orders[0] as ExternalOrder).IsDeleted))
				return;

			// Reuses the first existing row or creates a new one, then overwrites every mapped
			// field.
			ExternalOrder order = orders.Count > 0 ? orders[0] as ExternalOrder : new ExternalOrder();
			order.OrderNo = orderNo;
			// The remote project and line ids stored here later become fields three and four of
			// Custom1.
			order.OrderComments = project.ProjectSysId;
			order.LineNo = lineNo;
			order.LineComments = projectLine.ProjectLineSysId.ToString();
			order.OrderedQuantity = projectLine.Quantity;
			order.RecordStatus = "N";
			order.RecordInfo = "1";
			order.Client = GetClient(project);
			order.Project = GetClientProject(project);
			order.Product = GetProduct(projectLine);
			// An empty scale location keeps any ExternalData stored earlier.
			if (!string.IsNullOrEmpty(projectLine.ScaleLocation))
				order.ExternalData = projectLine.ScaleLocation;
			// Revives rows that ProcessScalePlan soft-deleted.
			order.IsDeleted = false;
			if (!string.IsNullOrEmpty(vehicle))
				order.VehicleRegNo = order.GroupOrderNo = vehicle;
			order.AllowMultipleUse = true;
			order.IsDirty = true;
			order.Write();
		}

		/// <summary>
		/// Same mapping as the plan overload, but for active-project lines and without the licence
		/// check.
		/// </summary>
		private void ImportExternalOrder(KProjectV2 project, KProjectLineV2 projectLine, string vehicle)
		{
			if ((BOLibrary.CurrentDepartment.QuarryNo != 0) && ((project.BusinessUnitSysId != Convert.ToInt64(BOLibrary.CurrentDepartment.QuarryNo)) || string.IsNullOrEmpty (project.Po)))
				return;

			Debug.WriteLine(++counter + "\tPoject: " + project.ProjectCode + "\tLine: " + projectLine.ProjectLineCode + "\tTimestamp: " + DateTime.Now.ToString("hh:mm:ss"));
			string orderNo = NumberFromString(project.ProjectCode);
			string lineNo = NumberFromString(projectLine.ProjectLineCode);

			GenericCollection orders = new GenericCollection("ExternalOrders");
			orders.Criteria = "OrderNo = '" + orderNo + "' AND OrderLineNo = '" + lineNo + "' AND Processed < 3";
			if (!string.IsNullOrEmpty(vehicle))
				orders.Criteria += " AND replace(replace(VehicleRegNo, ' ', ''), '-', '') = '" + SqlEscape(vehicle.Replace(" ", "").Replace("-", "")) + "'";
			orders.ReadCollection();

			if ((orders.Count > 0 && ((orders[0] as ExternalOrder).Processed == ProcessStates.PartProcessed) && !(orders[0] as ExternalOrder).IsDeleted))
				return;

			ExternalOrder order = orders.Count > 0 ? orders[0] as ExternalOrder : new ExternalOrder();
			order.OrderNo = orderNo;
			order.OrderComments = project.ProjectSysId;
			order.LineNo = lineNo;
			order.LineComments = projectLine.ProjectLineSysId.ToString();
			order.OrderedQuantity = projectLine.Quantity;
			order.RecordStatus = "N";
			order.RecordInfo = "1";
			order.Client = GetClient(project);
			order.Project = GetClientProject(project);
			order.Product = GetProduct(projectLine);
			if (!string.IsNullOrEmpty(projectLine.ScaleLocation))
				order.ExternalData = projectLine.ScaleLocation;
			order.IsDeleted = false;
			if (!string.IsNullOrEmpty(vehicle))
				order.VehicleRegNo = order.GroupOrderNo = vehicle;
			order.AllowMultipleUse = true;
			order.IsDirty = true;
			order.Write();
		}

		/// <summary>
		/// Keeps only the digits and drops leading zeros: "PRJ-00420" gives "420", and a code with
		/// only zeros or no digits gives "". A null input throws.
		/// </summary>
		private string NumberFromString(string input)
		{
			string result = string.Empty;
			foreach (char character in input.ToCharArray())
			{
				if (char.IsDigit(character))
					result += character.ToString();
			}
			return result.TrimStart(new char[] { '0' });
		}

		/// <summary>
		/// Closes a weighing. A stored external order is marked part-processed, which shields it
		/// from re-import and cleanup deletion. An order without one gets Custom1 built from its
		/// own product and client, with both comment fields left empty. Always returns true.
		/// </summary>
		public override bool EndWeighing(Order order)
		{
			if (!order.ExternalOrder.IsNew)
			{
				order.ExternalOrder.Processed = ProcessStates.PartProcessed;
				order.ExternalOrder.Write();
			}
			else
			{
				order.Custom1 = SafeSplit(order.Lines[0].Product.QBIncomeAccount, 0) + ";" + SafeSplit(order.Lines[0].Product.QBIncomeAccount, 1) + ";" + string.Empty + ";" + string.Empty + ";" + order.Client.EcRemarks + ";" + order.Lines[0].Product.Code + ";" + order.Lines[0].Product.AccountNo + ";" + order.Lines[0].Product.QBAssetAccount + ";"
						+ order.Lines[0].Product.QBCOGSAccount + ";" + order.Lines[0].Product.Recipe;
				order.Write();
			}
			return true;
		}

		/// <summary>
		/// The department's AccountNo, or "1" when it is empty; every request sends this value.
		/// </summary>
		private string BusinessID
		{
			get
			{
				return string.IsNullOrEmpty(BOLibrary.CurrentDepartment.AccountNo) ? "1" : BOLibrary.CurrentDepartment.AccountNo;
			}
		}

		#region Clients

		/// <summary>
		/// Finds or creates the local client whose EcRemarks holds the remote customer id. Returns
		/// null and logs an error when that id is blank.
		/// </summary>
		public Client GetClient(KPlanV2 project)
		{
			if (string.IsNullOrEmpty(project.CustomerSysId.Trim()))
			{
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Keystone", "Invalid client", "ProjectSysId = " + project.ProjectSysId, BOLibrary.CurrentDepartment);
				return null;
			}

			GenericCollection clients = new GenericCollection("Clients");
			// There is no RecordDeleted filter, so a soft-deleted client with this id is found and
			// revived below instead of being duplicated.
			clients.Criteria = "CompanyID = " + BOLibrary.CurrentDepartment.Company.ID + " AND EcRemarks = '" + SqlEscape(project.CustomerSysId) + "'";
			clients.TopCount = 1;
			clients.ReadCollection();

			Client client = null;
			if (clients.Count > 0)
				client = (TelreTia.Common.BusinessObjects.Client)clients[0];
			else
			{
				client = new Client();
				client.RefNo = client.RefNo; // trick to find an available RefNo
				client.Payment = false;
				client.ClientType = ClientType.Client;
				client.Company = BOLibrary.CurrentCompany;

				// A new client joins the company's first active client group, if there is one.
				GenericCollection clientGroups = new GenericCollection("ClientGroups");
				clientGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID;
				clientGroups.ReadCollection();
				if (clientGroups.Count > 0)
					client.ClientGroup = clientGroups[0] as ClientGroup;
			}

			// Name and id are refreshed on every call, so a rename on the remote side reaches the
			// local client.
			client.Name = project.Customer;
			client.EcRemarks = project.CustomerSysId;
			client.IsDeleted = false;
			client.Write();
			return client;
		}

		/// <summary>
		/// Same lookup and refresh as the plan overload, for active projects.
		/// </summary>
		public Client GetClient(KProjectV2 project)
		{
			if (string.IsNullOrEmpty(project.CustomerSysId.Trim()))
			{
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Keystone", "Invalid client", "ProjectSysId = " + project.ProjectSysId, BOLibrary.CurrentDepartment);
				return null;
			}

			GenericCollection clients = new GenericCollection("Clients");
			clients.Criteria = "CompanyID = " + BOLibrary.CurrentDepartment.Company.ID + " AND EcRemarks = '" + SqlEscape(project.CustomerSysId) + "'";
			clients.TopCount = 1;
			clients.ReadCollection();

			Client client = null;
			if (clients.Count > 0)
				client = (TelreTia.Common.BusinessObjects.Client)clients[0];
			else
			{
				client = new Client();
				client.RefNo = client.RefNo; // trick to find an available RefNo
				client.Payment = false;
				client.ClientType = ClientType.Client;
				client.Company = BOLibrary.CurrentCompany;

				GenericCollection clientGroups = new GenericCollection("ClientGroups");
				clientGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID;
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
		/// Finds or creates a project under the quarry-location client (the client whose RefNo
		/// equals QuarryLocationNo), keyed by the number at the start of Po. Returns null when that
		/// client does not exist.
		/// </summary>
		private Project GetClientProject(KPlanV2 projectDetail)
		{
			GenericCollection clients = new GenericCollection("Clients");
			clients.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID + " AND RefNo = " + BOLibrary.CurrentDepartment.QuarryLocationNo;
			clients.ReadCollection();
			if (clients.Count > 0)
			{
				Project project = null;
				// Po is expected to hold a number, a tab or space, then a name. For example, "42
				// North site" gives refNo 42. With no separator the whole Po is used as both refNo
				// and name, and a non-numeric prefix makes ToInt32 throw. ImportExternalOrder
				// returns early on an empty Po whenever QuarryNo is set.
				int separator = projectDetail.Po.IndexOf(projectDetail.Po.Contains("\t") ? Convert.ToChar("\t") : Convert.ToChar(" "));
				int refNo = Convert.ToInt32(separator < 0 ? projectDetail.Po : projectDetail.Po.Substring(0, separator));
				// The name is split at the first space only and keeps that space, so "42 North
				// site" gives " North site". "42\tNorth" has no space, so the whole Po becomes the
				// name.
				string name = projectDetail.Po.IndexOf(' ') < 0 ? projectDetail.Po : projectDetail.Po.Substring(projectDetail.Po.IndexOf(' '));
				GenericCollection clientProjects = new GenericCollection("Projects");
				// Projects are matched whether deleted or not; a deleted one is revived below.
				clientProjects.Criteria = "ClientID = " + (clients[0] as Client).ID + " AND RefNo = " + refNo;
				clientProjects.ReadCollection();
				if (clientProjects.Count > 0)
					project = (TelreTia.Common.BusinessObjects.Project)clientProjects[0];
				else
				{
					project = new Project();
					project.RefNo = refNo;
					project.Client = clients[0] as Client;
				}
				project.IsDeleted = false;
				project.Name = name;
				project.Write();
				return project;
			}
			else
				return null;
		}

		/// <summary>
		/// Active-project version of the Po-based project lookup above.
		/// </summary>
		private Project GetClientProject(KProjectV2 projectDetail)
		{
			GenericCollection clients = new GenericCollection("Clients");
			clients.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID + " AND RefNo = " + BOLibrary.CurrentDepartment.QuarryLocationNo;
			clients.ReadCollection();
			if (clients.Count > 0)
			{
				Project project = null;
				// Same Po parsing as the plan overload: a leading number, then a tab or space,
				// then the name. A non-numeric prefix throws.
				int separator = projectDetail.Po.IndexOf(projectDetail.Po.Contains("\t") ? Convert.ToChar("\t") : Convert.ToChar(" "));
				int refNo = Convert.ToInt32(separator < 0 ? projectDetail.Po : projectDetail.Po.Substring(0, separator));
				string name = projectDetail.Po.IndexOf(' ') < 0 ? projectDetail.Po : projectDetail.Po.Substring(projectDetail.Po.IndexOf(' '));
				GenericCollection clientProjects = new GenericCollection("Projects");
				clientProjects.Criteria = "ClientID = " + (clients[0] as Client).ID + " AND RefNo = " + refNo;
				clientProjects.ReadCollection();
				if (clientProjects.Count > 0)
					project = (TelreTia.Common.BusinessObjects.Project)clientProjects[0];
				else
				{
					project = new Project();
					project.RefNo = refNo;
					project.Client = clients[0] as Client;
				}
				project.IsDeleted = false;
				project.Name = name;
				project.Write();
				return project;
			}
			else
				return null;
		}

		#endregion

		#region Products

		/// <summary>
		/// Plan lines have no parent tool, so ToolParentSysId -1 makes GetProduct skip the
		/// parent-tool fields and restrictions and return null for a product not yet stored.
		/// </summary>
		private Product GetProduct(KPlanLineV2 projectLine)
		{
			KWarehouseV2 warehouse = new KWarehouseV2() { ArticleSysId = projectLine.ArticleSysId, ArticleNo = projectLine.ArticleNo, ArticleDescription = projectLine.ArticleDescription, ToolSysId = projectLine.ToolSysId, ToolDescription = projectLine.ToolDescription, ToolParentSysId = -1, OrganizationSysId = projectLine.OrganizationSysId, BusinessUnitSysId = projectLine.BusinessUnitSysId.ToString(), SerialNo = projectLine.SerialNo, ArticleSubGroup = projectLine.ArticleSubGroup };
			return GetProduct(warehouse);
		}

		/// <summary>
		/// Same conversion for active-project lines, with the same -1 effect.
		/// </summary>
		private Product GetProduct(KProjectLineV2 projectLine)
		{
			KWarehouseV2 warehouse = new KWarehouseV2() { ArticleSysId = projectLine.ArticleSysId, ArticleNo = projectLine.ArticleNo, ArticleDescription = projectLine.ArticleDescription, ToolSysId = projectLine.ToolSysId, ToolDescription = projectLine.ToolDescription, ToolParentSysId = -1, OrganizationSysId = projectLine.OrganizationSysId, BusinessUnitSysId = projectLine.BusinessUnitSysId.ToString(), SerialNo = projectLine.SerialNo, ArticleSubGroup = projectLine.ArticleSubGroup };
			return GetProduct(warehouse);
		}

		/// <summary>
		/// Finds or updates the local product for one warehouse article and tool pair. Only
		/// warehouse entries can create new products.
		/// </summary>
		private Product GetProduct(KWarehouseV2 warehouse)
		{
			// A blank ArticleSysId or ToolSysId is logged and gives null. The non-short-circuit |
			// runs both Trim calls.
			if (string.IsNullOrEmpty(warehouse.ArticleSysId.Trim()) | string.IsNullOrEmpty(warehouse.ToolSysId.Trim()))
			{
				ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Keystone", "Invalid warehouse", "ArticleSysId = " + warehouse.ArticleSysId + ", ToolSysId = " + warehouse.ToolSysId, BOLibrary.CurrentDepartment);
				return null;
			}

			GenericCollection products = new GenericCollection("Products");
			// A product is identified by the pair Code = ArticleSysId and AccountNo = ToolSysId.
			products.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID + " AND Code = '" + SqlEscape(warehouse.ArticleSysId) + "' AND AccountNo = '" + SqlEscape(warehouse.ToolSysId) + "'";
			products.ReadCollection();

			Product product = null;
			if (products.Count > 0)
				product = (TelreTia.Common.BusinessObjects.Product)products[0];
			else
			{
				// A new product gets the company's first active product group and type, and the
				// unit read with id 1.
				product = new Product();
				product.Direction = 3;
				product.RefNo = product.RefNo; // trick to find an available RefNo
				product.Company = BOLibrary.CurrentCompany;
				product.CalcFormulaId = 0;

				GenericCollection productGroups = new GenericCollection("ProductGroups");
				productGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID;
				productGroups.ReadCollection();
				if (productGroups.Count > 0)
					product.ProductGroup = productGroups[0] as ProductGroup;

				GenericCollection productTypes = new GenericCollection("ProductTypes");
				productTypes.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID;
				productTypes.ReadCollection();
				if (productTypes.Count > 0)
					product.ProductType = productTypes[0] as ProductType;

				Unit unit = new Unit();
				unit.Read(1);
				product.Unit = unit;
			}

			product.Name = warehouse.ToolDescription;
			product.Remarks = warehouse.ArticleDescription;
			product.Code = warehouse.ArticleSysId;
			product.AccountNo = warehouse.ToolSysId;
			// From a plan or project line, an unknown product gives null before anything is
			// written. As a result, products are only created by ProcessProducts.
			if (warehouse.ToolParentSysId != -1)
			{
				product.QBAssetAccount = warehouse.ToolType;
				product.QBCOGSAccount = warehouse.ToolParentSysId.ToString();
				product.Recipe = warehouse.SerialNo;
			}
			else
			{
				if (product.IsNew)
					return null;
			}
			// Stores organisation and business unit as "org;unit", for example 7 and "12" give
			// "7;12". SafeSplit reads the parts back when Custom1 is built.
			product.QBIncomeAccount = warehouse.OrganizationSysId.ToString() + ";" + warehouse.BusinessUnitSysId;
			try
			{
				product.WasteCode = warehouse.ArticleNo;
				product.IsDeleted = false;
				product.IsDirty = true;
				product.Write();

				// Restrictions need the product id, so they are created after Write.
				if (warehouse.ToolParentSysId != -1 && warehouse.ScaleLocation != null)
					CreateRestrictions(product, warehouse.ScaleLocation);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return product;
		}

		/// <summary>
		/// First pass: for every company department, revive a soft-deleted restriction row or
		/// insert a missing one for this product. Second pass: soft-delete the rows of departments
		/// whose Remarks equals the scale location. The end result is an active row for all
		/// departments except those.
		/// </summary>
		private void CreateRestrictions(Product product, string departmentRemarks)
		{
			foreach (Department department in m_Departments)
				Engine.ExtecuteSQLReturnResult("IF EXISTS (SELECT * FROM DepartmentProductRestrictions WHERE RecordDeleted = 1 AND DepartmentID = " + department.ID + " AND ProductID = " + product.ID + ") UPDATE DepartmentProductRestrictions SET RecordDeleted = 0, RecordEdited = getdate() WHERE RecordDeleted = 1 AND DepartmentID = " + department.ID + " AND ProductID = " + product.ID + " ELSE IF NOT EXISTS (SELECT * FROM DepartmentProductRestrictions WHERE RecordDeleted = 0 AND DepartmentID = " + department.ID + " AND ProductID = " + product.ID + ") INSERT DepartmentProductRestrictions (DepartmentID, ProductID) VALUES (" + department.ID + ", " + product.ID + ")");
			// Must follow the first pass; in the other order, the first pass would bring the
			// matching departments' rows back.
			foreach (Department department in m_Departments)
			{
				if (department.Remarks == departmentRemarks)
					Engine.ExtecuteSQLReturnResult("UPDATE DepartmentProductRestrictions SET RecordDeleted = 1, RecordEdited = getdate() WHERE DepartmentID = " + department.ID + " AND ProductID = " + product.ID);
			}
		}

		#endregion
		
		/// <summary>
		/// Logs in with HTTP basic credentials on the login endpoint and reads the device id and
		/// access token from the JSON reply.
		/// </summary>
		public KLoginResponse Login()
		{
			try
			{
				WebClient wc = new WebClient();
				string credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(m_WSUserName + ":" + m_WSPassword));
				wc.Headers[HttpRequestHeader.Authorization] = "Basic " + credentials;
				wc.Encoding = Encoding.UTF8;

				ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(AcceptAllCertifications); 

				string url = m_WSAddress.TrimEnd('/') + "/oauth/login.xsp";

				string response = wc.DownloadString(url);
				KLoginResponse logInResponse = JsonConvert.DeserializeObject<KLoginResponse>(response);

				m_DeviceID = logInResponse.DeviceId;
				m_Token = logInResponse.AccessToken;

				// Stored so that a later instance can pick up the token in its constructor.
				AppSetting loginData = DBAccess.GetAppSetting("WSLoginData", string.Empty, null, m_Department, null);
				loginData.ValueEx = m_DeviceID + "|" + m_Token;
				loginData.Write();

				return logInResponse;
			}
			catch (Exception exception)
			{
				// Any failure is rethrown as a plain Exception carrying only the message.
				throw new Exception(exception.Message);
			}
		}

		/// <summary>
		/// Posts a JSON plan query using the current token and device id and returns the parsed
		/// reply, whose StatusCode callers check.
		/// </summary>
		public KPlanResponseV2 GetProjects(string vehicle)
		{
			try
			{
				WebClient wc = new WebClient();
				wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded;Charset:utf-8";
				wc.Encoding = Encoding.UTF8;

				KPlanRequestV2 requestWithIds = new KPlanRequestV2();
				requestWithIds.AccessToken = m_Token;
				requestWithIds.AppId = "logistic";
				requestWithIds.BusinessID = BusinessID;
				requestWithIds.Request = new KPlanRequestDetailsV2();
				requestWithIds.Request.Model = "app.Velde.Scale.Get.Plan";
				// Spaces and dashes are removed, so "AB-12 CD" is sent as "AB12CD".
				// ProcessScalePlan passes an empty string here.
				requestWithIds.Request.SearchText = vehicle.Replace(" ", string.Empty).Replace("-", string.Empty);
				requestWithIds.Request.FilterQuery = "";
				requestWithIds.Request.PageSize = 10000L;
				string body = JsonConvert.SerializeObject(requestWithIds);

				ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(AcceptAllCertifications); 

				string url = m_WSAddress.TrimEnd('/') + "/model/object.xsp?device_id=" + m_DeviceID;
				string response = wc.UploadString(url, body);
				
				return JsonConvert.DeserializeObject<KPlanResponseV2>(response);
			}
			catch (Exception exception)
			{
				throw new Exception(exception.Message);
			}
		}

		public KPlanLineResponseV2 GetProjectLines(string project, string vehicle)
		{
			try
			{
				WebClient wc = new WebClient();
				wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded;Charset:utf-8";
				wc.Encoding = Encoding.UTF8;

				KPlanLineRequestV2 requestWithIds = new KPlanLineRequestV2();
				requestWithIds.AccessToken = m_Token;
				requestWithIds.AppId = "logistic";
				requestWithIds.BusinessID = BusinessID;
				requestWithIds.Request = new KPlanLineDetailRequestV2();
				requestWithIds.Request.Model = "app.Velde.Scale.Get.PlanLine";
				requestWithIds.Request.ChildSearchText = "";
				// For vehicle "AB-12 CD", both filters become LicenseNumber="AB12CD".
				requestWithIds.Request.ChildFilterQuery= "LicenseNumber=\"" + vehicle.Replace(" ", string.Empty).Replace("-", string.Empty) + "\"";
				requestWithIds.Request.FilterQuery = "LicenseNumber=\"" + vehicle.Replace(" ", string.Empty).Replace("-", string.Empty) + "\"";
				requestWithIds.Request.Sys_id = "[" + project + "]";
				// Turns the quoted id into a bare JSON array: "[123]" is sent as [123]. The
				// replacement runs over the whole body, so any other value that begins with [ or
				// ends with ] changes as well.
				string body = JsonConvert.SerializeObject(requestWithIds).Replace("\"[", "[").Replace("]\"", "]");

				ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(AcceptAllCertifications); 

				string url = m_WSAddress.TrimEnd('/') + "/model/object.xsp?device_id=" + m_DeviceID;
				string response = wc.UploadString(url, body);

				return JsonConvert.DeserializeObject<KPlanLineResponseV2>(response);
			}
			catch (Exception exception)
			{
				throw new Exception(exception.Message);
			}
		}

		/// <summary>
		/// Fetches active projects under app id "tools", at most 10000 per call, with no search or
		/// filter.
		/// </summary>
		public KProjectResponseV2 GetProjectsActive()
		{
			try
			{
				WebClient wc = new WebClient();
				wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded;Charset:utf-8";
				wc.Encoding = Encoding.UTF8;

				KProjectRequestV2 requestWithIds = new KProjectRequestV2();
				requestWithIds.AccessToken = m_Token;
				requestWithIds.AppId = "tools";
				requestWithIds.BusinessID = BusinessID;
				requestWithIds.Request = new KProjectRequestDetailsV2();
				requestWithIds.Request.Model = "app.Velde.Scale.Get.Project";
				requestWithIds.Request.PageSize = 10000L;
				string body = JsonConvert.SerializeObject(requestWithIds);

				ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(AcceptAllCertifications); 

				string url = m_WSAddress.TrimEnd('/') + "/model/object.xsp?device_id=" + m_DeviceID;
				string response = wc.UploadString(url, body);

				return JsonConvert.DeserializeObject<KProjectResponseV2>(response);
			}
			catch (Exception exception)
			{
				throw new Exception(exception.Message);
			}
		}

		/// <summary>
		/// Fetches the lines of one active project, identified by its id.
		/// </summary>
		public KProjectLineResponseV2 GetProjectLinesActive(string project)
		{
			try
			{
				WebClient wc = new WebClient();
				wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded;Charset:utf-8";
				wc.Encoding = Encoding.UTF8;

				KProjectLineRequestV2 requestWithIds = new KProjectLineRequestV2();
				requestWithIds.AccessToken = m_Token;
				requestWithIds.AppId = "tools";
				requestWithIds.BusinessID = BusinessID;
				requestWithIds.Request = new KProjectLineDetailRequestV2();
				requestWithIds.Request.Model = "app.Velde.Scale.Get.ProjectLine";
				requestWithIds.Request.Sys_id = "[" + project + "]";
				// Wraps the id as a one-string array: "[abc]" is sent as ["abc"], unlike the bare
				// array built in GetProjectLines.
				string body = JsonConvert.SerializeObject(requestWithIds).Replace("\"[", "[\"").Replace("]\"", "\"]");

				ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(AcceptAllCertifications); 

				string url = m_WSAddress.TrimEnd('/') + "/model/object.xsp?device_id=" + m_DeviceID;
				string response = wc.UploadString(url, body);

				return JsonConvert.DeserializeObject<KProjectLineResponseV2>(response);
			}
			catch (Exception exception)
			{
				throw new Exception(exception.Message);
			}
		}

		/// <summary>
		/// Fetches warehouse entries under app id "tools", at most 1000 per call; used both for the
		/// token probe and for the product import.
		/// </summary>
		public KWarehouseResponseV2 GetProducts()
		{
			try
			{
				WebClient wc = new WebClient();
				wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded;Charset:utf-8";
				wc.Encoding = Encoding.UTF8;

				KWarehouseRequestV2 requestWithIds = new KWarehouseRequestV2();
				requestWithIds.AccessToken = m_Token;
				requestWithIds.AppId = "tools";
				requestWithIds.BusinessID = BusinessID;
				requestWithIds.Request = new KWarehouseRequestDetailsV2();
				requestWithIds.Request.Model = "app.Velde.Scale.Get.Warehouse";
				requestWithIds.Request.SearchText = "";
				requestWithIds.Request.PageSize = 1000L;
				string body = JsonConvert.SerializeObject(requestWithIds);

				ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(AcceptAllCertifications); 

				string url = m_WSAddress.TrimEnd('/') + "/model/object.xsp?device_id=" + m_DeviceID;
				string response = wc.UploadString(url, body);

				return JsonConvert.DeserializeObject<KWarehouseResponseV2>(response);
			}
			catch (Exception exception)
			{
				throw new Exception(exception.Message);
			}
		}

		#endregion
	}
}
