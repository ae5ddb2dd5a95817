/*
 * Synchronizes one department with a remote weighing web service over HTTP with Basic
 * authentication and JSON bodies. StartProcessPrimaryData reads the last sync date and caches the
 * department, client-group and post-code collections. It then imports clients, then projects, and,
 * when the user type is "ImportOrders", weighings, creating or updating local records that match
 * by reference number. In the other direction, EndWeighing turns a finished order into an LOrder,
 * POSTs it, and stamps the order as exported inside a database transaction; WeighingDeleted sends
 * a credit order down the same path. The import helpers look things up in the cached collections,
 * so StartProcessPrimaryData must fill them first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using Engine = TelreTia.Common.DBEngine;
using TelreTia.Common.AppManagement;
using System.Net;
using System.Data;
using System.Globalization;
using System.Timers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Remote-order handler for this weighing interface. Its base-class order hooks
    /// (ReadRemoteOrders, BuildFields, ProcessInput, ProcessOutput, Dispose) do nothing here; the
    /// work happens in the primary-data import and in the EndWeighing and WeighingDeleted export
    /// methods.
    /// </summary>
    public class RemoteOrderPridador : RemoteOrder
    {
        #region Properties
        #region private data members

        /// <summary>
        /// Base URL of the web service. EndWeighing appends the documents path and form query to it
        /// when posting a weighslip.
        /// </summary>
        private string m_WSAddress;
        /// <summary>
        /// User name and password are joined as "user:password", ASCII-encoded and base64-encoded
        /// into the Basic Authorization header of every request this class sends.
        /// </summary>
        private string m_WSUserName;
        private string m_WSPassword;

        private System.Timers.Timer m_Timer = new System.Timers.Timer(12000);
        /// <summary>
        /// Department being synchronized. Its ID selects the DB settings, and its AccountNo is the
        /// site code sent to and filtered from the service.
        /// </summary>
        private Department m_Department;

        /// <summary>
        /// Collections read once per StartProcessPrimaryData run. Departments drive the restriction
        /// loops, the first client group becomes the default group for new clients, and post codes
        /// are searched by zip number.
        /// </summary>
        private GenericCollection m_Departments;
        private GenericCollection m_ClientGroups;
        private GenericCollection m_PostCodes;

        /// <summary>
        /// When true, EndWeighing exports nothing unless ExportOnlySelected is also set.
        /// </summary>
        private bool m_WSNoSaveDirectly = false;

        /// <summary>
        /// m_DateSetting holds the department's last weighing-sync date as text. m_LastSyncDate is
        /// parsed from it and stays 2000-01-01 if reading or parsing fails.
        /// </summary>
        private AppSetting m_DateSetting = null;
        private DateTime m_LastSyncDate = new DateTime(2000, 1, 1);
        /// <summary>
        /// True only when the WSUserType setting equals "ImportOrders" exactly; ImportWeighings
        /// returns at once otherwise.
        /// </summary>
        private bool m_ImportOrders = false;
        #endregion
        #endregion


        #region Constructors
        /// <summary>
        /// Reads every setting once at construction, so changes to the DB settings take effect only
        /// for a new instance. Each setting falls back to the default given here when it is absent
        /// for the department.
        /// </summary>
        public RemoteOrderPridador(Department department, bool importLocally)
            : base(department, importLocally)
        {
            // Primary data is processed only when the ProcessInputOrders setting for this computer
            // is exactly "1".
            ProcessPrimaryData = DBAccess.GetAppSetting("ProcessInputOrders", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value == "1";

            m_WSAddress = Engine.Engine.GetDBSettings(department.ID, "WSUrl", "https://weighserver.example/test/soa/soaweight.nsf/api/data");
            m_WSUserName = Engine.Engine.GetDBSettings(department.ID, "WSLogin", "weighuser");
            m_WSPassword = Engine.Engine.GetDBSettings(department.ID, "WSPassword", "<password>");
            // The comparison is exact and case-sensitive: "True" enables the flag, while "true" or
            // "1" leave it false.
            m_WSNoSaveDirectly = Engine.Engine.GetDBSettings(department.ID, "WSNoSaveDirectly", "False") == "True";

            m_ImportOrders = (Engine.Engine.GetDBSettings(department.ID, "WSUserType", "user") == "ImportOrders");

            m_Department = department;


        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Runs the whole import in a fixed order: sync date, cached collections, clients,
        /// projects, weighings. Clients go first because projects and weighings look up clients by
        /// RefNo, and weighings also match projects by code. Each import step logs its own errors,
        /// so a failure in one step does not stop the steps after it.
        /// </summary>
        public override void StartProcessPrimaryData()
        {
            #region initialize the date sync
            // The pattern "yyyy-M-d" accepts both "2014-3-7" and "2014-03-07". On any failure the
            // catch keeps the 2000-01-01 default, so the weighing search then covers everything
            // since that date.
            try
            {
                m_DateSetting = DBAccess.GetAppSetting("WSDateFormat", "2000-01-01", null, m_Department, null);
                m_LastSyncDate = DateTime.ParseExact(m_DateSetting.Value, "yyyy-M-d", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            { }
            #endregion

            #region create global data
            // Only records that are not soft-deleted are cached.
            m_Departments = new GenericCollection("Departments");
            m_Departments.Criteria = "RecordDeleted = 0";
            m_Departments.ReadCollection();

            m_ClientGroups = new GenericCollection("ClientGroups");
            m_ClientGroups.Criteria = "RecordDeleted = 0";
            m_ClientGroups.ReadCollection();

            m_PostCodes = new GenericCollection("PostCodes");
            m_PostCodes.Criteria = "RecordDeleted = 0";
            m_PostCodes.ReadCollection(false);
            #endregion

            #region import clients
            // The client feed is filtered by this department's AccountNo and also sets the
            // per-department client restrictions.
            ImportClients();
            #endregion

            #region import projects
            ImportProjects();
            #endregion

            #region import weighings
            // Does nothing unless m_ImportOrders is set.
            ImportWeighings();
            #endregion

            // A failure while writing the completion log entry is swallowed, so the run still ends
            // normally.
            try
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Information, "Interface Pridador", "Primary data processed", string.Empty, BOLibrary.CurrentDepartment, null, string.Empty);
            }
            catch
            {
            }
        }

        /// <summary>
        /// No-op here; weighings are brought in by ImportWeighings during StartProcessPrimaryData
        /// instead.
        /// </summary>
        public override void ReadRemoteOrders()
        {
           
        }
        #endregion


        #region Protected Methods
        protected override void BuildFields()
        {
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }

        protected override void ProcessOutput()
        {
           
        }

        #endregion

        #region IDisposable Members

        public override void Dispose()
        {

        }

        #endregion

        #region Implementing RemoteOrders

        /// <summary>
        /// Looks for an order whose CreditFromID is this order's ID, which is the credit order
        /// raised against it, and exports that order through EndWeighing. Only the first match is
        /// used. Returns false when no credit order exists.
        /// </summary>
        public override bool WeighingDeleted(Order order)
        {
            GenericCollection lOrders = new GenericCollection("Orders");
            lOrders.Criteria = "CreditFromID = " + order.ID.ToString();
            lOrders.ReadCollection();
            if (lOrders.Count > 0) return EndWeighing(lOrders[0] as Order);
            else return false;
        }

        /// <summary>
        /// Returns false without contacting the service when direct saving is turned off and
        /// ExportOnlySelected is not set. Otherwise it builds the payload, POSTs it, stamps the
        /// order and its lines as exported, and commits. It returns true only when no exception
        /// occurred; on any exception it rolls back, logs and rethrows.
        /// </summary>
        public override bool EndWeighing(Order order)
        {
            if (m_WSNoSaveDirectly & !ExportOnlySelected) return false;
            else
            {
                try
                {
                    // The transaction covers the export stamps written below. If the POST throws,
                    // the rollback leaves the order unstamped.
                    Engine.Engine.BeginTransaction();

                    #region preprocess
                    LOrder lOrder = new LOrder();
                    lOrder.Site = order.Department.AccountNo;
                    lOrder.Transno = order.DepRunningNo;
                    lOrder.Counter = order.DepRunningNo;
                    // Sends the project code only for a saved project with a non-empty code;
                    // otherwise sends "0".
                    if (!order.Project.IsNew && !string.IsNullOrEmpty(order.Project.Code)) lOrder.Jobcustno = order.Project.Code;
                    else lOrder.Jobcustno = "0";
                    lOrder.Requisition = order.Notes;
                    lOrder.CustomerNo = order.Client.RefNo.ToString();
                    lOrder.TruckNo = order.VehicleRegNo;
                    lOrder.TransporterNo = order.VehicleRegNo;
                    // Prefers DeliveryDate and falls back to S2_Datetime when DeliveryDate is
                    // DateTime.MinValue, formatted invariantly, e.g. 2014-10-26T05:53:03.
                    lOrder.Date = (order.DeliveryDate != DateTime.MinValue ? order.DeliveryDate : order.S2_Datetime).ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
                    // For a credit order, the source order is read so that its running number goes
                    // out as Creditno.
                    if (order.CreditFromID > 0)
                    {
                        Order cFrom = new Order();
                        cFrom.Read(order.CreditFromID);
                        lOrder.Creditno = cFrom.DepRunningNo.ToString();
                    }
                    // "M" only when the order is both deleted and DFD; every other order is sent
                    // as "K". ProcessWeighing treats an incoming "M" as a deletion.
                    lOrder.Status = order.IsDeleted & order.DFD ? "M" : "K";
                    lOrder.WeightGross = order.Lines.TotalBrut();
                    // Tare is gross minus net summed over all lines, e.g. gross 30000 and net
                    // 18000 give 12000.
                    lOrder.Tara = order.Lines.TotalBrut() - order.Lines.TotalNet();

                    // The first line is required. An order with no lines throws here and goes
                    // through the rollback and rethrow.
                    lOrder.AritelNo = order.Lines[0].ProductRefNo.ToString();
                    // For a unit whose category is non-zero the quantity is M3stk; for category 0
                    // it is the net weight. Lines two to four below use the same rule.
                    lOrder.WeightNet = order.Lines[0].Product.Unit.Category != 0 ? order.Lines[0].M3stk : order.Lines[0].Net;
                    // At most four lines are carried in the payload; lines after the fourth are
                    // not sent.
                    if (order.Lines.Count > 1)
                    {
                        lOrder.ArtikelNo2 = order.Lines[1].ProductRefNo.ToString();
                        lOrder.ANo2Qua = order.Lines[1].Product.Unit.Category != 0 ? order.Lines[1].M3stk : order.Lines[1].Net;
                    }
                    if (order.Lines.Count > 2)
                    {
                        lOrder.ArtikelNo3 = order.Lines[2].ProductRefNo.ToString();
                        lOrder.ANo3Qua = order.Lines[2].Product.Unit.Category != 0 ? order.Lines[2].M3stk : order.Lines[2].Net;
                    }
                    if (order.Lines.Count > 3)
                    {
                        lOrder.ArtikelNo4 = order.Lines[3].ProductRefNo.ToString();
                        lOrder.ANo4Qua = order.Lines[3].Product.Unit.Category != 0 ? order.Lines[3].M3stk : order.Lines[3].Net;
                    }
                    WebClient client = new WebClient();
                    client.Encoding = Encoding.UTF8;
                    string authInfo = Convert.ToBase64String(Encoding.ASCII.GetBytes(m_WSUserName + ":" + m_WSPassword));
                    client.Headers[HttpRequestHeader.Authorization] = "Basic " + authInfo;
                    client.Headers.Add("Content-Type", "application/json");
                    // Posts the serialized LOrder as JSON to the documents endpoint with the
                    // weighslip form.
                    string result = client.UploadString(m_WSAddress + "/documents?form=weighslip&computewithform=true", "POST", Newtonsoft.Json.JsonConvert.SerializeObject(lOrder));
                    #endregion

                    // Each line gets the current DateTime as ExportedID, and the order gets
                    // today's date as an int, e.g. 26 Oct 2014 gives 20141026.
                    foreach (OrderLine oLine in order.Lines) oLine.ExportedID = DateTime.Now;
                    order.ExportedID = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
                    order.Write();
                    Engine.Engine.CommitTransaction();
                }
                catch (Exception ex)
                {
                    Engine.Engine.RollbackTransaction();
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Pridador", "Error exporting weighing", ex.Message, BOLibrary.CurrentDepartment, null, string.Empty);
                    // Rethrown after the rollback and log, so the caller sees the failed export.
                    throw ex;
                }
                return true;
            }
        }

        /// <summary>
        /// Downloads the client list for this department's AccountNo and runs each entry through
        /// ProcessClient, collecting the returned IDs. Every other client lacking an active
        /// restriction for this department is then restricted here, either by undeleting a
        /// soft-deleted row or by inserting a new one. Errors are logged, not rethrown, and an
        /// exception from ProcessClient stops the remaining entries.
        /// </summary>
        private void ImportClients()
        {
            try
            {
                WebClient client = new WebClient();

                string authInfo = Convert.ToBase64String(Encoding.ASCII.GetBytes(m_WSUserName + ":" + m_WSPassword));
                client.Headers[HttpRequestHeader.Authorization] = "Basic " + authInfo;
                client.Encoding = Encoding.UTF8;
                string result = client.DownloadString("https://weighserver.example/exporter/config/vekt_kunderpravdeling" + "/" + m_Department.AccountNo);

                List<LClient> lClientList = JsonConvert.DeserializeObject<List<LClient>>(result);

                // Comma-separated IDs of processed clients, e.g. "12,15,". The trailing comma is
                // trimmed before the SQL is built.
                string clients = string.Empty;
                foreach (LClient client1 in lClientList)
                {
                    int clientID = ProcessClient(client1);
                    if (clientID != 0) clients = clients + clientID.ToString() + ",";
                }

                // Selects clients not returned by the feed, leaving out those that already have an
                // active (RecordDeleted = 0) restriction row for this department.
                DataTable dt = Engine.Engine.ExtecuteSQLReturnDataset("SELECT ID FROM Clients WHERE ID NOT IN (" + clients.TrimEnd(new[] { ',' }) + ") AND ID NOT IN " +
                    "(SELECT ClientID FROM DepartmentClientRestrictions WHERE DepartmentID = " + m_Department.ID.ToString() + " AND RecordDeleted = 0)").Tables[0];

                foreach (DataRow dr in dt.Rows)
                {
                    // An undeleted restriction row blocks the client for the department. A
                    // soft-deleted row is reactivated first; a new row is inserted only if neither
                    // kind exists.
                    Engine.Engine.ExtecuteSQLReturnResult("IF EXISTS (SELECT * FROM DepartmentClientRestrictions WHERE RecordDeleted = 1 AND DepartmentID = " + m_Department.ID.ToString() + " AND ClientID = " + dr["ID"]?.ToString() +
                        ") UPDATE DepartmentClientRestrictions SET RecordDeleted = 0, RecordEdited = getdate() WHERE RecordDeleted = 1 AND DepartmentID = " + m_Department.ID.ToString() + " AND ClientID = " + dr["ID"]?.ToString() +
                        " ELSE IF NOT EXISTS (SELECT * FROM DepartmentClientRestrictions WHERE RecordDeleted = 0 AND DepartmentID = " + m_Department.ID.ToString() + " AND ClientID = " + dr["ID"]?.ToString() +
                        ") INSERT DepartmentClientRestrictions (DepartmentID, ClientID) VALUES (" + m_Department.ID.ToString() + ", " + dr["ID"]?.ToString() + ")");
                }
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Pridador", "Error importing clients", ex.Message, BOLibrary.CurrentDepartment, null, string.Empty);
            }
        }

        /// <summary>
        /// Returns 0 to skip an entry whose customer number is zero by NumericValue or does not
        /// parse as a long; a skipped client is left out of the kept-ID list. Otherwise it updates
        /// the non-deleted client with that RefNo, or creates one, writes it, applies site
        /// restrictions and returns its ID. Exceptions propagate to ImportClients.
        /// </summary>
        private int ProcessClient(LClient lClient)
        {
            if (ROLibrary.NumericValue(lClient.CustomerNumber) == 0) return 0;
            long customerRefNo;
            if (!long.TryParse(lClient.CustomerNumber, NumberStyles.Integer, CultureInfo.InvariantCulture, out customerRefNo)) return 0;
            try
            {
                GenericCollection c = new GenericCollection("Clients");
                c.Criteria = "RecordDeleted = 0 AND RefNo = " + customerRefNo.ToString(CultureInfo.InvariantCulture);
                c.ReadCollection();
                Client client;
                // A new client gets RefNo, no payment, company type, the department's company, and
                // the first cached client group when any group exists.
                if (c.Count == 0)
                {
                    client = new Client();
                    client.RefNo = customerRefNo;
                    client.Payment = false;
                    client.ClientType = ClientType.Company;
                    client.Company = m_Department.Company;
                    if (m_ClientGroups.Count > 0) client.ClientGroup = m_ClientGroups[0] as ClientGroup;
                }
                else client = c[0] as Client;
                // Name, address and phone numbers are overwritten from the feed on every import,
                // for new and existing clients alike.
                client.Name = lClient.CustomerName;
                client.Address1 = lClient.Address;
                client.Tel1 = lClient.Phone;
                client.Tel2 = lClient.CellPhone;
                
                // When the zip gives 0, the post code stays as it was. Otherwise the cached
                // post-code table is searched and the matching PostCode object is fetched by its
                // "k" + ID key, with its post office copied across. Any failure in this lookup is
                // ignored.
                int zip = ROLibrary.NumericValue(lClient.Zip);
                if (zip != 0)
                {
                    try
                    {
                        foreach (DataRow dr in m_PostCodes.TableValue.Select("PostCode = " + zip.ToString()))
                        {
                            if (dr["PostCode"].ToString() == zip.ToString())
                            {
                                client.PostCode = m_PostCodes["k" + dr["ID"].ToString()] as PostCode;
                                client.PostOffice = client.PostCode.PostOffice;
                                break;
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                Debug.WriteLine(client.Name);

                // Written before the restrictions are processed, because those rows need the
                // client's ID.
                client.Write();

                List<string> allowedDepartments = new List<string>();
                // Site arrives either as a JSON array of account numbers or as a single value;
                // both forms become a list of strings.
                if (lClient.Site is JArray)
                {
                    foreach (JToken site in lClient.Site as JArray)
                    {
                        JValue v = (JValue)site;
                        allowedDepartments.Add(v.Value.ToString());
                    }
                }
                else allowedDepartments.Add((lClient.Site).ToString());
                ProcessClientRestrictions(client, allowedDepartments);

                return client.ID;

            }
            catch (Exception) { throw; }
        }


        /// <summary>
        /// Applies the site list to every cached department. For a listed department, an existing
        /// restriction row is soft-deleted. For an unlisted department, a restriction is made
        /// active, by undeleting a soft-deleted row or creating a new one. Example: sites ["100"]
        /// with departments 100 and 200 leave 100 unrestricted and give 200 an active restriction.
        /// </summary>
        private void ProcessClientRestrictions(Client client, List<string> allowedDepartments)
        {
            GenericCollection cRestr = new GenericCollection("DepartmentClientRestrictions");
            cRestr.Criteria = "ClientID = " + client.ID.ToString();
            cRestr.ReadCollection(false);

            foreach (Department dep in m_Departments)
            {
                DepartmentClientRestriction cR = GetDepartmentCRestriction(dep, cRestr);
                //table values are exclusive
                if (allowedDepartments.Contains(dep.AccountNo))
                {
                    if (cR != null)
                    {
                        if (!cR.IsDeleted)
                        {
                            cR.IsDeleted = true;
                            cR.Write();
                        }
                    }
                }
                else
                {
                    if (cR != null)
                    {
                        if (cR.IsDeleted)
                        {
                            cR.IsDeleted = false;
                            cR.Write();
                        }
                    }
                    else
                    {
                        DepartmentClientRestriction dCR = new DepartmentClientRestriction();
                        dCR.Client = client;
                        dCR.Department = dep;
                        dCR.Write();
                    }

                }
            }
        }

        /// <summary>
        /// Filters the already-read restriction table by DepartmentID and returns the matching
        /// object through its "k" + ID key. Returns null when the department has no row; only the
        /// first match is used.
        /// </summary>
        private DepartmentClientRestriction GetDepartmentCRestriction(Department department, GenericCollection restrictions)
        {
            var dataRows = restrictions.TableValue.Select("DepartmentID = " + department.ID.ToString());
            foreach (DataRow dr in dataRows)
            {
                if (dr["DepartmentID"].ToString() == department.ID.ToString()) return restrictions["k" + dr["ID"].ToString()] as DepartmentClientRestriction;
            }
            return null;
        }

        #region Projects
        /// <summary>
        /// Downloads the job list, which is not filtered by department, and runs each entry through
        /// ProcessProject. Every project with a non-null Code whose ID was not returned is then
        /// soft-deleted, while projects without a Code are untouched. Errors are logged, not
        /// rethrown.
        /// </summary>
        private void ImportProjects()
        {
            try
            {
                WebClient client = new WebClient();

                string authInfo = Convert.ToBase64String(Encoding.ASCII.GetBytes(m_WSUserName + ":" + m_WSPassword));
                client.Headers[HttpRequestHeader.Authorization] = "Basic " + authInfo;
                client.Encoding = Encoding.UTF8;
                string result = client.DownloadString("https://weighserver.example/exporter/config/vekt_jobberpravdeling");

                List<LProject> lProjectList = JsonConvert.DeserializeObject<List<LProject>>(result);

                string projects = string.Empty;
                foreach (var project in lProjectList)
                {
                    int projectId = ProcessProject(project);
                    if (projectId != 0) projects = projects + projectId.ToString() + ",";
                }

				// A project whose client is missing locally returns 0 from ProcessProject. It is
				// therefore left out of the list and, if it already exists with a code, is
				// soft-deleted here.
				Engine.Engine.ExtecuteSQLReturnResult("UPDATE Projects SET RecordDeleted = 1, RecordEdited = getdate() WHERE NOT Code IS NULL AND ID NOT IN (" + projects.TrimEnd(new[] { ',' }) + ")");
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Pridador", "Error importing projects", ex.Message, BOLibrary.CurrentDepartment, null, string.Empty);
            }
        }

        /// <summary>
        /// Returns 0 when the customer number is zero or not a long, or when no non-deleted client
        /// has that RefNo. Otherwise it finds or creates the project for that client and RefNo,
        /// refreshes its fields, writes it and returns its ID.
        /// </summary>
        private int ProcessProject(LProject lProject)
        {
            if (ROLibrary.NumericValue(lProject.CustomerNumber) == 0) return 0;
            long customerRefNo;
            if (!long.TryParse(lProject.CustomerNumber, NumberStyles.Integer, CultureInfo.InvariantCulture, out customerRefNo)) return 0;
            try
            {
                #region find client

                GenericCollection cClient = new GenericCollection("Clients");
                cClient.Criteria = "RecordDeleted = 0 AND RefNo = " + customerRefNo.ToString(CultureInfo.InvariantCulture);
                cClient.ReadCollection();

                if (cClient.Count == 0) return 0;

                Client client = cClient[0] as Client;

                #endregion
                // Takes the part after the first hyphen when JobNumber contains one: "1234-56"
                // gives "56", "1-2-3" gives "2", and "789" stays "789". The result must be a
                // non-zero int, or the job is skipped.
                string projectNumber = lProject.JobNumber.Split('-').GetUpperBound(0) > 0 ? lProject.JobNumber.Split('-')[1].Trim() : lProject.JobNumber;

                if (ROLibrary.NumericValue(projectNumber) == 0) return 0;
                int projectRefNo;
                if (!int.TryParse(projectNumber, NumberStyles.Integer, CultureInfo.InvariantCulture, out projectRefNo)) return 0;
                
                GenericCollection c = new GenericCollection("Projects");
                c.Criteria = "RecordDeleted = 0 AND ClientID = " + client.ID.ToString() + " AND RefNo = " + projectRefNo.ToString(CultureInfo.InvariantCulture);
                c.ReadCollection();
                Project project;
                if (c.Count == 0)
                {
                    project = new Project();
                    project.RefNo = projectRefNo;
                    project.Client = client;
                }
                else project = c[0] as Project;
                project.Name = lProject.JobTitle;
                project.Address1 = lProject.JobAddress;
                // Code keeps the full JobNumber, e.g. "1234-56". ProcessWeighing matches weighings
                // to projects by this code, and ImportProjects soft-deletes only projects that
                // have one.
                project.Code = lProject.JobNumber;
				// Missing transport km becomes an empty string; otherwise one decimal place is
				// kept, e.g. 12.34 gives "12.3".
				project.Km1 = lProject.TransportKM == null ? string.Empty : Convert.ToDecimal(lProject.TransportKM).ToString("##0.0", CultureInfo.InvariantCulture);

                Debug.WriteLine(project.Name);

                project.Write();

                return project.ID;

            }
            catch (Exception) { throw; }
        }


        /// <summary>
        /// Project counterpart of ProcessClientRestrictions. Listed departments get their
        /// restriction row soft-deleted, and unlisted departments get an active row, either
        /// undeleted or newly created.
        /// </summary>
        private void ProcessProjectRestrictions(Project project, List<string> allowedDepartments)
        {
            GenericCollection pRestr = new GenericCollection("DepartmentProjectRestrictions");
            pRestr.Criteria = "ProjectID = " + project.ID.ToString();
            pRestr.ReadCollection(false);

            foreach (Department dep in m_Departments)
            {
                DepartmentProjectRestriction pR = GetDepartmentPRestriction(dep, pRestr);
                //table values are exclusive
                if (allowedDepartments.Contains(dep.AccountNo))
                {
                    if (pR != null)
                    {
                        if (!pR.IsDeleted)
                        {
                            pR.IsDeleted = true;
                            pR.Write();
                        }
                    }
                }
                else
                {
                    if (pR != null)
                    {
                        if (pR.IsDeleted)
                        {
                            pR.IsDeleted = false;
                            pR.Write();
                        }
                    }
                    else
                    {
                        DepartmentProjectRestriction dPR = new DepartmentProjectRestriction();
                        dPR.Project = project;
                        dPR.Department = dep;
                        dPR.Write();
                    }

                }
            }
        }

        /// <summary>
        /// Same lookup as GetDepartmentCRestriction, over project restriction rows.
        /// </summary>
        private DepartmentProjectRestriction GetDepartmentPRestriction(Department department, GenericCollection restrictions)
        {
            var dataRows = restrictions.TableValue.Select("DepartmentID = " + department.ID.ToString());
            foreach (DataRow dr in dataRows)
            {
                if (dr["DepartmentID"].ToString() == department.ID.ToString()) return restrictions["k" + dr["ID"].ToString()] as DepartmentProjectRestriction;
            }
            return null;
        }

        #endregion

        #region Weighings
        /// <summary>
        /// Runs only for the ImportOrders user type. It downloads up to 10000 weighslips created on
        /// or after the last sync date for this site, then processes them from the end of the list
        /// back to the start. Only after every weighing succeeds is today's date saved as the new
        /// sync date. On an exception the date stays put, and the next run fetches the same range
        /// again; weighings already imported are skipped by their TransNo.
        /// </summary>
        private void ImportWeighings()
        {
            if (!m_ImportOrders) return;
            try
            {
                WebClient client = new WebClient();

                string authInfo = Convert.ToBase64String(Encoding.ASCII.GetBytes(m_WSUserName + ":" + m_WSPassword));
                client.Headers[HttpRequestHeader.Authorization] = "Basic " + authInfo;

                // This response is read as ISO-8859-1, unlike the UTF-8 used for the other
                // requests.
                client.Encoding = Encoding.GetEncoding("iso-8859-1");
                string result = client.DownloadString("https://weighserver.example/soa/soaweight.nsf/api/data/collections/name/WeighslipsByDate?search=[_CreationDate] >=" + m_LastSyncDate.ToString("MM/dd/yyyy") + " AND [Site] = " +  m_Department.AccountNo + "&count=10000"); 

                List<LWeighing> lWeighingList = JsonConvert.DeserializeObject<List<LWeighing>>(result);

                for (int i = lWeighingList.Count - 1; i >= 0; i--) ProcessWeighing(lWeighingList[i]);

                // Saved as e.g. "2014-10-26", which the "yyyy-M-d" parse in
                // StartProcessPrimaryData reads back.
                m_DateSetting.Value = DateTime.Now.ToString("yyyy-MM-dd");
                m_DateSetting.Write();
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Pridador", "Error importing weighings", ex.Message, BOLibrary.CurrentDepartment, null, string.Empty);
            }
        }

        /// <summary>
        /// Skips a weighing whose TransNo already sits in Custom1 of an order in the current
        /// department. Otherwise it builds one order with a single automatic line, resolving or
        /// creating the vehicle and product and looking up the client and project. Exceptions
        /// propagate and stop ImportWeighings.
        /// </summary>
        private void ProcessWeighing(LWeighing lWeighing)
        {
            #region find weighing


            if (TelreTia.Common.BusinessObjects.DBAccess.Exists("Orders", "DepartmentID = " + BOLibrary.CurrentDepartment.ID.ToString() + " AND Custom1 = " + lWeighing.TransNo.ToString())) return;
           

            #endregion
            try
            {
                Order order = new Order();
                // An unparseable date becomes DateTime.MinValue through GetDateTime, not an error.
                order.S2_Datetime = order.S1_Datetime = GetDateTime(lWeighing.Date);
                order.Department = m_Department;
                order.Status = OrderStatuses.Weighed;
                order.Payment = order.PrintPrice = false;
                order.CreditApproval = string.Empty;
                order.ZoneKm = string.Empty;
                order.Notes = lWeighing.TransNo.ToString() + " / " + lWeighing.Requisition; 
                // Custom1 holds the remote TransNo; it is the duplicate key above and the target
                // of credit deletions below.
                order.Custom1 = lWeighing.TransNo.ToString();

                #region vehicle

                GenericCollection lVehicles = new GenericCollection("Vehicles");
                // Matches registration numbers ignoring spaces and hyphens on both sides, so "AB
                // 12-345" finds "AB12345". Single quotes are doubled for the SQL literal.
                lVehicles.Criteria = "RecordDeleted = 0 AND CompanyID = " + order.Department.Company.ID.ToString() + " AND replace(replace(regno, ' ', ''), '-', '') = '" + lWeighing.TruckNo.Replace(" ", "").Replace("-", "").Replace("'", "''") + "'";
                lVehicles.ReadCollection();
                Vehicle vehicle = null;
                if (lVehicles.Count > 0) vehicle = (Vehicle)lVehicles[0];
                else
                {
                    // An unknown vehicle is created in the department's company with the raw
                    // TruckNo and the vehicle group read with ID 1.
                    vehicle = new Vehicle();
                    vehicle.RefNo = vehicle.RefNo;
                    vehicle.RegNo = lWeighing.TruckNo;
                    vehicle.Company = order.Department.Company;
                    VehicleGroup g = new VehicleGroup();
                    g.Read(1);
                    vehicle.VehicleGroup = g;
                    vehicle.Write();
                }
                order.Vehicle = vehicle;
                #endregion

                #region Client

				GenericCollection lClients = new GenericCollection("Clients");
                // Takes the first non-deleted client whose RefNo equals CustomerNo.
                lClients.Criteria = "RecordDeleted = 0 AND RefNo = " + lWeighing.CustomerNo.ToString();
				lClients.ReadCollection();
				if (lClients.Count > 0) order.Client = lClients[0] as Client;

                #endregion

                #region Project
                
                GenericCollection lProjects = new GenericCollection("Projects");
                // Matches on the full code string that ProcessProject stores from JobNumber. A
                // null Jobcustno is treated as an empty string.
                lProjects.Criteria = "RecordDeleted = 0 AND ClientID = " + order.Client.ID + " AND Code = '" + (lWeighing.Jobcustno ?? string.Empty).Replace("'", "''") + "'";
                lProjects.ReadCollection();
                if (lProjects.Count > 0) order.Project = lProjects[0] as Project;

                #endregion

                #region create lines

                OrderLine orderLine = new OrderLine();
                orderLine.TypeOfWeighing = WeighingType.Automatic;
                // Gross weight becomes the first weighing and tare the second.
                orderLine.S1_Weight = lWeighing.WeightGross;
                orderLine.S2_Weight = lWeighing.Tara;
                orderLine.AdjustmentWeight = 0;
                orderLine.S2_Datetime = orderLine.S1_Datetime = GetDateTime(lWeighing.Date);
                orderLine.Direction = 3;
                orderLine.CalcFormula = 0;
                orderLine.WheighingNo = 1;
                orderLine.Deviation = orderLine.SupplyWeight = 0;

                // Keeps the part before the first dot, e.g. "1050.2" gives "1050". Convert.ToInt32
                // throws on a non-numeric value, and that exception ends the import run.
                string productNumber = lWeighing.AritelNo.Contains(".") ? lWeighing.AritelNo.Substring(0, lWeighing.AritelNo.IndexOf(".")) : lWeighing.AritelNo;
                GenericCollection lProducts = new GenericCollection("Products");
                lProducts.Criteria = "RecordDeleted = 0 AND CompanyID = " + order.Department.Company.ID.ToString() + " AND RefNo = " + Convert.ToInt32(productNumber).ToString(CultureInfo.InvariantCulture);
                lProducts.ReadCollection();
                if (lProducts.Count > 0) orderLine.Product = lProducts[0] as Product;
                else
                {
                    // An unknown product is created with that number as both RefNo and name, the
                    // company's first product group and type when present, and the unit read with
                    // ID 2.
                    Product newProduct = new Product();
					newProduct.Direction = 3;
					newProduct.RefNo = Convert.ToInt32(productNumber);
					newProduct.Name = productNumber;
					newProduct.Company = m_Department.Company;
					newProduct.CalcFormulaId = 0;

					GenericCollection lProductGroups = new GenericCollection("ProductGroups");
					lProductGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString();
					lProductGroups.ReadCollection();
					if (lProductGroups.Count > 0) newProduct.ProductGroup = lProductGroups[0] as ProductGroup;

					GenericCollection lProductTypes = new GenericCollection("ProductTypes");
					lProductTypes.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString();
					lProductTypes.ReadCollection();
					if (lProductTypes.Count > 0) newProduct.ProductType = lProductTypes[0] as ProductType;

                    Unit u = new Unit();
					u.Read(2);
					newProduct.Unit = u;
                    
                    newProduct.Write();
                    orderLine.Product = newProduct;
				}

                order.Lines.AddLine(orderLine);
                
				// Status "M" mirrors EndWeighing: the imported order is saved as deleted. When
				// CreditNo is a positive number, the department's order whose Custom1 equals it is
				// marked RecordDeleted and DFD.
				if (lWeighing.Status == "M")
				{
					order.IsDeleted = true;
					if (!string.IsNullOrEmpty(lWeighing.CreditNo) && ROLibrary.NumericValue(lWeighing.CreditNo) > 0)
						Engine.Engine.ExtecuteSQLReturnResult("UPDATE Orders SET RecordDeleted = 1, DFD = 1 WHERE DepartmentID = " + m_Department.ID.ToString() + " AND Custom1 = '" + lWeighing.CreditNo.Replace("'", "''") + "'");
				}
				order.Write();
				Debug.WriteLine(order.DepRunningNo.ToString() + " - " + order.Notes);
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Parses the exact invariant pattern shown in the comment and returns DateTime.MinValue
        /// for anything else, including null or a value with fractional seconds.
        /// </summary>
        private DateTime GetDateTime(string dateTime)
        {
            try
            {
                //2014-10-26T05:53:03Z
                return DateTime.ParseExact(dateTime, "yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }
        #endregion

        #endregion

    }
}
