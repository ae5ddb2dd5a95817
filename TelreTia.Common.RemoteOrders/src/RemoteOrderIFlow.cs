/*
 * Connects a weighing department to a remote planning REST service: plans are read for a vehicle
 * or for today, turned into local clients, projects, products and external orders, and finished
 * weighings are posted back. Each remote call first runs Login, which keeps a JWT for up to 290
 * seconds and reuses it. PlansVehicle, PlansToday and the two ImportPlans methods refill the
 * shared m_Plans list, which ProcessOrder later reads. GetProduct(IFPlan) refills m_Materials,
 * which Materials and ImportExternalOrder read, so it has to run first. Custom1 and Custom3 on an
 * order carry the plan reference and the returned weighing reference between the send, change and
 * delete calls.
 */
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Authenticators;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderIFlow : RemoteOrder
    {

        #region Filds

        /// <summary>
        /// Connection settings are read once per department in the constructor; a changed setting
        /// takes effect only for a new instance.
        /// </summary>
        string m_WSAddress;
        string m_WSUserName;
        string m_WSPassword;
        string m_WSCompany;
        /// <summary>
        /// Sent as clientToken in the login body; the constructor loads it from the WSUserType
        /// setting.
        /// </summary>
        string m_Token = string.Empty;
        string m_JWTToken = string.Empty;
        bool m_DontExportDirectly = false;
        /// <summary>
        /// Time of the last successful login; Login compares it with now to decide whether the
        /// token is still fresh.
        /// </summary>
        DateTime m_JWTTokenDateTime = DateTime.Now;
        Department m_Department;
        /// <summary>
        /// Last plan list fetched by any of the four plan methods; each fetch replaces it, and
        /// ProcessOrder searches it by referenceId.
        /// </summary>
        List<IFPlan> m_Plans;
        /// <summary>
        /// One entry per material of the last plan given to GetProduct(IFPlan), keyed 0, 1, 2 and
        /// so on, each shaped as product RefNo, recipe number and name joined and ended by '§'.
        /// </summary>
        SortedList<int, string> m_Materials = new SortedList<int, string>();

        #endregion Filds

        #region Public methods and functions

        public RemoteOrderIFlow(Department department, bool importLocally)
            : base(department, importLocally)
        {
            // Each setting is looked up for this department, and the third argument is used when
            // no value is stored.
            m_WSAddress = Engine.GetDBSettings(department.ID, "WSUrl", "https://api-alpha.iflow.no");
            m_WSUserName = Engine.GetDBSettings(department.ID, "WSLogin", "scale_user");
            m_WSPassword = Engine.GetDBSettings(department.ID, "WSPassword", "<password>");
            m_WSCompany = Engine.GetDBSettings(department.ID, "WSCompany", "ABC123");
            m_Token = DBAccess.GetDBSettings(department.ID, "WSUserType", "<client-token>");
            // Cleared after the field initializer, so the first Login always goes to the server.
            m_JWTToken = null;
            m_Department = department;
            m_DontExportDirectly = Convert.ToBoolean(Engine.GetDBSettings(department.ID, "WSNoSaveDirectly", "false"));
            
            // Login runs in the background so construction does not wait on the network; a call
            // made before it finishes will log in again itself.
            Task.Run(() => Login());
        }

        /// <summary>
        /// Doubles single quotes so the value can be put inside a quoted SQL literal in the
        /// criteria strings below; null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void Login()
        {
            try
            {
                // A token younger than 290 seconds is reused, so several calls in a row send only
                // one authentication request.
                if (!string.IsNullOrEmpty(m_JWTToken) && DateTime.Now.Subtract(m_JWTTokenDateTime).TotalSeconds <= 290)
                    return;

                RestClient restClient = new RestClient(m_WSAddress);
                RestRequest request = new RestRequest("/Authentication/authenticate", DataFormat.Json);
                IFLoginRequest loginRequest = new IFLoginRequest() { username = m_WSUserName, password = m_WSPassword, clientToken = m_Token };
                request.AddJsonBody(new RestSharp.Serialization.Json.JsonSerializer().Serialize(loginRequest));
                IRestResponse<IFLogin> response = restClient.Post<IFLogin>(request);
                // The token and its time are stored only when the server returns a user id above
                // zero; otherwise the old token stays.
                if (response?.Data.id > 0)
                {
                    m_JWTToken = response.Data.jwtToken;
                    m_JWTTokenDateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                // Login failures are only logged; the caller goes on with whatever token is
                // stored.
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface IFlow", "Error at authentication", ex.ToString(), BOLibrary.CurrentDepartment, null, string.Empty);
            }
        }

        /// <summary>
        /// Fetches the plans for one vehicle, stores them in m_Plans and returns a display list of
        /// those that have a customer id and pass the filter.
        /// </summary>
        public SortedList<int, string> PlansVehicle(string vehicleRegNo, string filter)
        {
            Login();

            RestClient restClient = new RestClient(m_WSAddress);
            restClient.Authenticator = new JwtAuthenticator(m_JWTToken);
            SortedList<int, string> scales = new SortedList<int, string>();
            // Spaces are removed from the registration number before it goes into the path, so "AB
            // 12345" is sent as "AB12345".
            RestRequest request = new RestRequest("/Scales/" + m_WSCompany + "/plans/machines/" + vehicleRegNo.Replace(" ", string.Empty));
            var response = restClient.Get(request);
            if (response.IsSuccessful)
            {
                m_Plans = JsonConvert.DeserializeObject<List<IFPlan>>(response.Content);
                int j = 0;
                foreach (var plan in m_Plans)
                {
                    // Plans without a customer id are left out of the list, although they stay in
                    // m_Plans.
                    if (!plan.customerId.HasValue)
                        continue;
                    // A plan is kept when the filter occurs, ignoring case, in its customer name,
                    // project number or address; filter "oslo" keeps a plan with address "Oslo
                    // gate 1". An empty filter keeps every plan.
                    if (!string.IsNullOrEmpty(filter))
                        if (plan.customerName == null || !plan.customerName.ToLower().Contains(filter.ToLower()))
                            if (plan.projectNumber == null || !plan.projectNumber.ToLower().Contains(filter.ToLower()))
                                if (plan.address == null || !plan.address.ToLower().Contains(filter.ToLower()))
                                    continue;
                    // Keys count only the kept plans, so they stay consecutive from 0 even when
                    // plans are skipped.
                    scales.Add(j++, plan.referenceId + "§" + plan.customerName + "§" + plan.projectNumber + "§" + plan.address);
                }
            }
            return scales;
        }

        /// <summary>
        /// Same as PlansVehicle but for all of today's plans of the company, with the same filter
        /// and list format.
        /// </summary>
        public SortedList<int, string> PlansToday(string filter)
        {
            Login();

            RestClient restClient = new RestClient(m_WSAddress);
            restClient.Authenticator = new JwtAuthenticator(m_JWTToken);
            SortedList<int, string> scales = new SortedList<int, string>();
            RestRequest request = new RestRequest("/Scales/" + m_WSCompany + "/plans/today");
            var response = restClient.Get(request);
            if (response.IsSuccessful)
            {
                m_Plans = JsonConvert.DeserializeObject<List<IFPlan>>(response.Content);
                int j = 0;
                foreach (var plan in m_Plans)
                {
                    if (!plan.customerId.HasValue)
                        continue;
                    if (!string.IsNullOrEmpty(filter))
                        if (plan.customerName == null || !plan.customerName.ToLower().Contains(filter.ToLower()))
                            if (plan.projectNumber == null || !plan.projectNumber.ToLower().Contains(filter.ToLower()))
                                if (plan.address == null || !plan.address.ToLower().Contains(filter.ToLower()))
                                    continue;
                    scales.Add(j++, plan.referenceId + "§" + plan.customerName + "§" + plan.projectNumber + "§" + plan.address);
                }
            }
            return scales;
        }

        /// <summary>
        /// Posts the finished weighing to the vehicle endpoint and returns whether the server
        /// accepted it.
        /// </summary>
        bool SendPlanVehicle(Order order)
        {
            Login();
            RestClient restClient = new RestClient(m_WSAddress);
            restClient.Authenticator = new JwtAuthenticator(m_JWTToken);
            RestRequest request = new RestRequest("/Scales/" + m_WSCompany + "/machines/" + order.VehicleRegNo);
            // The amount is the total net of all lines; the date falls back to S2_Datetime when
            // DeliveryDate is unset (MinValue). Recipe and the returned flag come from the first
            // line's product only.
            IFPlanRequest planRequest = new IFPlanRequest() 
            { 
                referenceId = order.Custom1,
                amount = order.Lines.TotalNet(),
                dateTime = order.DeliveryDate == DateTime.MinValue ? order.S2_Datetime : order.DeliveryDate,
                recipeNumber = order.Lines[0].Product.Recipe,
                returned = order.Lines[0].Product.ProductGroup.RefNo == 50 
            };
            request.AddJsonBody(new RestSharp.Serialization.Json.JsonSerializer().Serialize(planRequest));
            IRestResponse<IFPlan> response = restClient.Post<IFPlan>(request);
            // The reference returned by the server is kept in Custom3; DeletePlan and ChangePlan
            // put it into their paths.
            if (response.IsSuccessful)
                order.Custom3 = response.Data.referenceId;
            return response.IsSuccessful;
        }

        /// <summary>
        /// Same as SendPlanVehicle but posts to the vehicle's "today" endpoint.
        /// </summary>
        bool SendPlanToday(Order order)
        {
            Login();
            
            RestClient restClient = new RestClient(m_WSAddress);
            restClient.Authenticator = new JwtAuthenticator(m_JWTToken);
            RestRequest request = new RestRequest("/Scales/" + m_WSCompany + "/machines/" + order.VehicleRegNo + "/today");
            IFPlanRequest planRequest = new IFPlanRequest()
            {
                referenceId = order.Custom1,
                amount = order.Lines.TotalNet(),
                dateTime = order.DeliveryDate == DateTime.MinValue ? order.S2_Datetime : order.DeliveryDate,
                recipeNumber = order.Lines[0].Product.Recipe,
                returned = order.Lines[0].Product.ProductGroup.RefNo == 50 
            };
            request.AddJsonBody(new RestSharp.Serialization.Json.JsonSerializer().Serialize(planRequest));
            IRestResponse<IFPlan> response = restClient.Post<IFPlan>(request);
            if (response.IsSuccessful)
                order.Custom3 = response.Data.referenceId;
            return response.IsSuccessful;
        }

        /// <summary>
        /// Cancels a weighing already sent, found by the reference kept in Custom3.
        /// </summary>
        bool DeletePlan(Order order)
        {
            Login();
            RestClient restClient = new RestClient(m_WSAddress);
            restClient.Authenticator = new JwtAuthenticator(m_JWTToken);
            RestRequest request = new RestRequest("/Scales/" + m_WSCompany + "/weighings/" + order.Custom3 + "/cancelled");
            // The amount is sent negated, so a net total of 12.5 is posted as -12.5.
            IFPlanDeleteRequest planRequest = new IFPlanDeleteRequest() 
            {
                amount = -1 * order.Lines.TotalNet(),
                dateTime = order.DeliveryDate == DateTime.MinValue ? order.S2_Datetime : order.DeliveryDate 
            };
            request.AddJsonBody(new RestSharp.Serialization.Json.JsonSerializer().Serialize(planRequest));
            IRestResponse<IFPlan> response = restClient.Post<IFPlan>(request);
            return response.IsSuccessful;
        }

        /// <summary>
        /// Posts the order's current values as a change to the weighing referenced by Custom3;
        /// Custom3 itself is left as it was.
        /// </summary>
        bool ChangePlan(Order order)
        {
            Login();
            RestClient restClient = new RestClient(m_WSAddress);
            restClient.Authenticator = new JwtAuthenticator(m_JWTToken);
            RestRequest request = new RestRequest("/Scales/" + m_WSCompany + "/weighings/" + order.Custom3 + "/change");
            IFPlanRequest planRequest = new IFPlanRequest() 
            {
                referenceId = order.Custom1,
                amount = order.Lines.TotalNet(),
                dateTime = order.DeliveryDate == DateTime.MinValue ? order.S2_Datetime : order.DeliveryDate,
                recipeNumber = order.Lines[0].Product.Recipe,
                returned = order.Lines[0].Product.ProductGroup.RefNo == 50
            };
            request.AddJsonBody(new RestSharp.Serialization.Json.JsonSerializer().Serialize(planRequest));
            IRestResponse<IFPlan> response = restClient.Post<IFPlan>(request);
            return response.IsSuccessful;
        }

        /// <summary>
        /// Copies plan data onto an order. It needs m_Plans filled by an earlier plan call, and it
        /// returns without changes when no plan has the given reference.
        /// </summary>
        public void ProcessOrder(string orderNumber, Order order)
        {
            IFPlan plan = m_Plans.Where(p => p.referenceId == orderNumber).FirstOrDefault();
            if (plan == null)
                return; 

            order.Custom1 = plan.referenceId;
            // Custom2 holds the license number; EndWeighing uses it to pick the vehicle endpoint
            // over the today endpoint.
            order.Custom2 = plan.licenseNumber;

            order.Client = GetClient(plan);
            order.Project = GetClientProject(plan);
            
            // GetProduct gives null when the plan has more or fewer than one material, so the
            // first line then has no product and the choice is left to Materials.
            order.Lines[0].Product = GetProduct(plan);
        }

        /// <summary>
        /// The client is found by the department's quarry location number, not by anything in the
        /// plan, so every plan maps to the same client record.
        /// </summary>
        private Client GetClient(IFPlan plan)
        {
            GenericCollection clc = new GenericCollection("Clients");
            clc.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString() + " AND RefNo = " + BOLibrary.CurrentDepartment.QuarryLocationNo.ToString();
            clc.TopCount = 1;
            clc.ReadCollection();
            Client client = null;
            // An existing client keeps its own name; the plan's customer name and id are used only
            // when the client has to be created.
            if (clc.Count > 0)
                client = clc[0] as Client;
            else
            {
                client = new Client();
                client.RefNo = Convert.ToInt64(BOLibrary.CurrentDepartment.QuarryLocationNo);
                client.Payment = false;
                client.ClientType = ClientType.WhiteWork;
                client.Company = BOLibrary.CurrentCompany;
                // A new client gets the first client group found for the company, or none if the
                // company has none.
                GenericCollection gc = new GenericCollection("ClientGroups");
                gc.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
                gc.ReadCollection();
                if (gc.Count > 0)
                    client.ClientGroup = gc[0] as ClientGroup;
                client.Name = plan.customerName;
                client.OrgNo = plan.customerId.ToString();
            }
            // The client is written in both cases, so a record found here is saved again as not
            // deleted.
            client.IsDeleted = false;
            client.Write();
            return client;
        }

        /// <summary>
        /// Returns null when the plan has no project number or the number is not numeric.
        /// </summary>
        private Project GetClientProject(IFPlan plan)
        {
            if (string.IsNullOrEmpty(plan.projectNumber))
                return null;
            long projectRefNo;
            if (!long.TryParse(plan.projectNumber, out projectRefNo))
                return null;
            // Projects hang under the same quarry-location client that GetClient uses; when that
            // client does not exist yet, no project is returned.
            GenericCollection clc = new GenericCollection("Clients");
            clc.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString() + " AND RefNo = " + BOLibrary.CurrentDepartment.QuarryLocationNo.ToString();
            clc.ReadCollection();
            if (clc.Count > 0)
            {
                Project project = null;
                GenericCollection pjc = new GenericCollection("Projects");
                pjc.Criteria = "RecordDeleted = 0 AND ClientID = " + (clc[0] as Client).ID.ToString() + " AND RefNo = " + projectRefNo.ToString();
                pjc.ReadCollection();
                if (pjc.Count > 0)
                    project = pjc[0] as Project;
                else
                {
                    project = new Project();
                    project.Client = clc[0] as Client;
                    // A new project takes the plan's project number as its RefNo, stored as an
                    // int.
                    project.RefNo = Convert.ToInt32(plan.projectNumber);
                    project.Name = plan.projectName;
                    project.Address1 = plan.address;
                }
                project.IsDeleted = false;
                project.Write();
                return project;
            }
            else
                return null;
        }

        /// <summary>
        /// Resolves each material of a plan to a product by recipe number, creating missing
        /// products, and rebuilds m_Materials as it goes.
        /// </summary>
        private Product GetProduct(IFPlan plan)
        {
            // Replaced on every call, so m_Materials always describes the last plan handled here.
            m_Materials = new SortedList<int, string>();
            // A plan without materials gives no product and leaves m_Materials empty.
            if (plan.materials.Count == 0)
                return null;
            int i = 0;
            Product product = null;
            foreach (var material in plan.materials)
            {
                GenericCollection proc = new GenericCollection("Products");
                proc.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND Recipe = '" + SqlText(material.recipeNumber) + "'";
                proc.ReadCollection();
                if (proc.Count > 0)
                    product = proc[0] as Product;
                else
                {
                    // A new product gets direction 3, no calculation formula, the first product
                    // group and product type of the company, and the unit read with id 1.
                    product             = new Product();
                    product.Direction   = 3;
                    product.RefNo       = product.RefNo;
                    product.Company     = BOLibrary.CurrentCompany;
                    product.CalcFormulaId = 0;
                    product.Name        = material.name;
                    product.Recipe      = material.recipeNumber;
                    GenericCollection pgclc = new GenericCollection("ProductGroups");
                    pgclc.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
                    pgclc.ReadCollection();
                    if (pgclc.Count > 0)
                        product.ProductGroup = pgclc[0] as ProductGroup;
                    GenericCollection ptclc = new GenericCollection("ProductTypes");
                    ptclc.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
                    ptclc.ReadCollection();
                    if (ptclc.Count > 0)
                        product.ProductType = ptclc[0] as ProductType;
                    Unit unit = new Unit();
                    unit.Read(1);
                    product.Unit = unit;
                }
                product.Write();
                // Example entry: product RefNo 12, recipe "A1" and name "Sand" give "12§A1§Sand§"
                // under key i.
                m_Materials.Add(i++, Convert.ToInt32(product.RefNo).ToString() + "§" + material.recipeNumber + "§" + material.name + "§");
            }
            // With one material its product is returned; with several, null is returned and all of
            // them are only in m_Materials.
            return plan.materials.Count == 1 ? product : null;
        }

        /// <summary>
        /// Without a filter the shared m_Materials list itself is returned, so a later GetProduct
        /// call changes what the caller holds.
        /// </summary>
        public SortedList<int, string> Materials(string filter)
        {
            if (string.IsNullOrEmpty(filter))
                return m_Materials;
            // The filter is a case-sensitive substring test over the whole entry, and the original
            // keys are kept, so the kept entries 0 and 2 stay under keys 0 and 2.
            return new SortedList<int, string>(m_Materials.Where(m => m.Value.Contains(filter)).ToDictionary(l => l.Key, l => l.Value));
        }

        #region from parent

        /// <summary>
        /// Left empty: plans are fetched through the plan and import methods of this class instead.
        /// </summary>
        public override void ReadRemoteOrders()
        {
        }

        protected override void ProcessOutput()
        {
        }

        public override void Dispose()
        {
        }

        public override bool WeighingDeleted(Order order)
        {
            return DeletePlan(order);
        }
        /// <summary>
        /// Sends a finished weighing. It needs Custom1, the plan reference set by ProcessOrder or
        /// ProcessOtherInputFields, and returns false at once without it.
        /// </summary>
        public override bool EndWeighing(Order order)
        {
            if (string.IsNullOrEmpty(order.Custom1))
                return false;
            bool res = false;
            // An unset UnFinish_DateTime (MinValue) means a first send; otherwise the weighing is
            // sent as a change to the one already posted.
            if (order.UnFinish_DateTime == DateTime.MinValue)
            {
                // Orders without a license number in Custom2 go to the today endpoint, the others
                // to the vehicle endpoint.
                if (string.IsNullOrEmpty(order.Custom2))
                    res = SendPlanToday(order);
                else
                    res = SendPlanVehicle(order);
            }
            else
                res = ChangePlan(order);

            if (res)
            {
                // On success every line gets the current time as ExportedID and the order is
                // saved; on failure nothing is written.
                foreach (OrderLine line in order.Lines)
                    line.ExportedID = DateTime.Now;
                order.Write();
            }
            return res;
        }

        protected override void BuildFields()
        {
        }

        /// <summary>
        /// Finds a waiting external order by group order number and line number, matching the
        /// RecordStatus "N" and RecordInfo "1" that ImportExternalOrder writes.
        /// </summary>
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            GenericCollection eoc = new GenericCollection("ExternalOrders");
            eoc.Criteria = "Processed < 2 AND RecordDeleted = 0 AND GroupOrderNo = '" + SqlText(remoteOrderGroupNumber) + "' AND OrderLineNo = '" + SqlText(remoteOrderLineNumber) + "' AND RecordStatus = 'N' AND RecordInfo = '1'";
            eoc.ReadCollection();
            ExternalOrder eo = null;
            if (eoc.Count > 0)
                eo = eoc[0] as ExternalOrder;
            else
                return null;
            // The state is set to InScale only on the returned object; it is not written here.
            eo.Processed = ProcessStates.InScale;
            return eo;
        }

        /// <summary>
        /// Writes one external order per material of the plan, with line numbers starting at 1, so
        /// a plan with two materials gives lines "1" and "2" under its reference.
        /// </summary>
        private void ImportExternalOrder(IFPlan plan, string vehicleRegNo)
        {
            if (plan == null)
                return; 

            // Called first so that m_Materials holds this plan's materials before the loop reads
            // them.
            Product product = GetProduct(plan);

            int j = 1;
            foreach (KeyValuePair<int, string> mat in m_Materials)
            {
                string orderNo = plan.referenceId;
                string orderLineNo = j.ToString();

                GenericCollection coc = new GenericCollection("ExternalOrders");
                coc.Criteria = "GroupOrderNo = '" + SqlText(orderNo) +
                    "' AND OrderLineNo = '" + orderLineNo +
                    "' AND Processed < 3";
                // With a vehicle given, the match ignores spaces and hyphens on both sides, so
                // "AB-12 345" matches "AB12345".
                if (!string.IsNullOrEmpty(vehicleRegNo))
                    coc.Criteria += " AND replace(replace(VehicleRegNo, ' ', ''), '-', '') = '" + SqlText(vehicleRegNo.Replace(" ", "").Replace("-", "")) + "'";
                coc.ReadCollection();
                // When this line is already exported and not deleted, the method returns, so the
                // plan's later materials are not written either.
                if (coc.Count > 0 && (coc[0] as ExternalOrder).Processed == ProcessStates.OrderExported
                    && !(coc[0] as ExternalOrder).IsDeleted)
                    return;

                // An existing record with Processed below 3 is updated in place; otherwise a new
                // external order is created.
                ExternalOrder eo = coc.Count > 0 ? coc[0] as ExternalOrder : new ExternalOrder();
                eo.OrderNo = plan.projectNumber;
                eo.LineNo = orderLineNo;
                eo.GroupOrderNo = plan.referenceId;
                eo.LineComments = plan.licenseNumber;
                eo.RecordStatus = "N";
                eo.RecordInfo = "1";
                eo.Client = GetClient(plan);
                eo.Project = GetClientProject(plan);
                // The product is found again by the recipe number stored in this material's
                // m_Materials entry.
                eo.Product = GetProduct(mat.Value);
                eo.Company = BOLibrary.CurrentCompany;
                eo.IsDeleted = false;
                if (!string.IsNullOrEmpty(vehicleRegNo))
                    eo.VehicleRegNo = vehicleRegNo;
                // IsDirty is set so Write saves the record even when no field value changed.
                eo.AllowMultipleUse = true; 
                eo.IsDirty = true;
                eo.Write();
                j++;
            }
        }

        /// <summary>
        /// Splits on character code 167; entries written by GetProduct(IFPlan) carry the recipe
        /// number in their second field, which is what is looked up. Returns null when no product
        /// has that recipe.
        /// </summary>
        private Product GetProduct(string productInfo)
        {
            string[] productPart = productInfo.Split(new char[] { Convert.ToChar(167) });
            string recipe = productPart[1];
            GenericCollection proc = new GenericCollection("Products");
            proc.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND Recipe = '" + SqlText(recipe) + "'";
            proc.ReadCollection();
            if (proc.Count > 0)
                return proc[0] as Product;
            else
                return null;
        }



        /// <summary>
        /// Fetches the vehicle's plans and imports each one that has a customer id, returning how
        /// many plans were imported, not how many order lines.
        /// </summary>
        public int ImportPlansVehicle(string vehicleRegNo)
        {
            int i = 0;
            try
            {
                Login();
                RestClient restClient = new RestClient(m_WSAddress);
                restClient.Authenticator = new JwtAuthenticator(m_JWTToken);
                RestRequest request = new RestRequest("/Scales/" + m_WSCompany + "/plans/machines/" + vehicleRegNo.Replace(" ", string.Empty));
                var response = restClient.Get(request);
                if (response.IsSuccessful)
                {
                    m_Plans = JsonConvert.DeserializeObject<List<IFPlan>>(response.Content);
                    foreach (var plan in m_Plans)
                    {
                        if (!plan.customerId.HasValue)
                            continue;
                        ImportExternalOrder(plan, vehicleRegNo);
                        i++;
                    }
                }
            }
            catch(Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface IFlow", "Error at ImportPlansVehicle", ex.ToString(), BOLibrary.CurrentDepartment, null, string.Empty);
            }
            return i;
        }

        /// <summary>
        /// Same as ImportPlansVehicle for today's plans, with no vehicle, so the external orders
        /// are written and matched without a registration number.
        /// </summary>
        public int ImportPlansToday()
        {
            int i = 0;
            try
            {
                Login();
                RestClient restClient = new RestClient(m_WSAddress);
                restClient.Authenticator = new JwtAuthenticator(m_JWTToken);
                RestRequest request = new RestRequest("/Scales/" + m_WSCompany + "/plans/today");
                var response = restClient.Get(request);
                if (response.IsSuccessful)
                {
                    m_Plans = JsonConvert.DeserializeObject<List<IFPlan>>(response.Content);
                    foreach (var plan in m_Plans)
                    {
                        if (!plan.customerId.HasValue)
                            continue;

                        ImportExternalOrder(plan, string.Empty);
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface IFlow", "Error at ImportPlansToday", ex.ToString(), BOLibrary.CurrentDepartment, null, string.Empty);
            }
            return i;
        }

        /// <summary>
        /// Fills an order from its external order. Vehicle and project are taken only when they are
        /// stored records, while client and product are always copied.
        /// </summary>
        protected override void ProcessOtherInputFields(Order order)
        {
            if (!order.ExternalOrder.Vehicle.IsNew)
                order.Vehicle = order.ExternalOrder.Vehicle;
            order.Client = order.ExternalOrder.Client;
            order.Lines[0].Product = order.ExternalOrder.Product;
            if (!order.ExternalOrder.Project.IsNew)
                order.Project = order.ExternalOrder.Project;
            // The group order number is the plan reference, which EndWeighing needs in Custom1
            // before it sends anything.
            order.Custom1 = order.ExternalOrder.GroupOrderNo;
        }
        #endregion from parent

        #endregion Public methods and functions
    }
}
