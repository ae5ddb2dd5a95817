/*
 * Pulls weighings from a SOAP web service and turns each new one into an open order with a single
 * weighing line. The constructor reads the per-department service settings and builds the HTTPS
 * client. StartProcessPrimaryData loads the last sync date, logs in for a token and then calls
 * ImportWeighings, which relies on both. ImportWeighings fetches each project box's weighings
 * since that date and hands them to ProcessWeighing, which finds or creates the vehicle, client
 * and product before writing the order. Errors are logged to the database, not thrown.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.AppManagement;
using TelreTia.Common.AxaptaWSClient.Webgate;
using System.Diagnostics;
using System.Globalization;
using System.ServiceModel;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderWebgate : RemoteOrder
    {
        string m_WSAddress;
        string m_WSUserName;
        string m_WSPassword;
        Department m_Department;
        bool m_WSNoSaveDirectly = false;
        WebgateClient m_Client = null;
        string m_Token = null;
        AppSetting m_DateSetting = null;
        /// <summary>
        /// Start of the weight query range when the stored date cannot be read.
        /// </summary>
        DateTime m_LastSyncDate = new DateTime(2000, 1, 1);

        public RemoteOrderWebgate(Department department, bool importLocally) : base(department, importLocally)
        {
            // Import runs only when the ProcessInputOrders setting for this computer is "1";
            // ImportWeighings checks the flag.
            ProcessPrimaryData = DBAccess.GetAppSetting("ProcessInputOrders", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value == "1";
            // Each service setting is read per department, falling back to the default passed as
            // the third argument.
            m_WSAddress = Engine.GetDBSettings(department.ID, "WSUrl", "https://webservice.tarp.dk/webgate.svc");
            m_WSUserName = Engine.GetDBSettings(department.ID, "WSLogin", "webservice@customer.example");
            m_WSPassword = Engine.GetDBSettings(department.ID, "WSPassword", "<WS_PASSWORD>");
            m_WSNoSaveDirectly = Engine.GetDBSettings(department.ID, "WSNoSaveDirectly", "False") == "True";
            m_Department = department;

            // Transport security means the endpoint address must use https; an http address fails
            // once the channel is created.
            BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
            // One statement sets both limits to int.MaxValue; in buffered transfer mode WCF
            // requires the two to be equal, and the maximum lets large weight lists through.
            binding.MaxReceivedMessageSize = binding.MaxBufferSize = int.MaxValue;
           
            m_Client = new WebgateClient(binding, new EndpointAddress(m_WSAddress));
        }

        //********************  Implementation of abstract methods ************************//
        public override void StartProcessPrimaryData()
        {
            try
            {
                #region     **      Get Date of last synchronization     **
                // Any failure here is swallowed, and m_LastSyncDate keeps its field initializer
                // value.
                try
                {
                    m_DateSetting = DBAccess.GetAppSetting("WSDateFormat", "2000-01-01", null, m_Department, null);
                    // Last processed date
                    // For type Webgate use a yyyy-M-d format
                    m_LastSyncDate = DateTime.ParseExact(m_DateSetting.Value, "yyyy-M-d", CultureInfo.InvariantCulture);
                }
                catch { }
                #endregion

                #region     **      Login to Webgate     **
                wgLoginRequest login = new wgLoginRequest();
                login.User = m_WSUserName;
                login.Password = m_WSPassword;

                // A non-OK result throws with the service's message; the outer catch logs it, and
                // ImportWeighings is not reached without a token.
                wgLoginResponse loginResponse = m_Client.CheckLogin(login);

                if (loginResponse.Result != "OK")
                    throw new Exception(loginResponse.Error.Message);

                m_Token = loginResponse.Token;
                #endregion

                // Import weighings from box if processing is allowed
                ImportWeighings();

            }
            catch (Exception error)
            {
                // All failures land here, including login errors, and they are logged as an
                // Error entry. The method never throws to its caller.
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Webgate", "Error processing primary data", error.Message, BOLibrary.CurrentDepartment, null, string.Empty);
            }
        }

        public override void ReadRemoteOrders()
        {
            // Not use department deliveries
        }

        protected override void BuildFields()
        {
            // Not use department deliveries
        }

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            // Not use department deliveries
            return null;
        }

        protected override void ProcessOutput()
        {
            // Not use department deliveries
        }

        // Dispose references being held
        public override void Dispose()
        {
        }


        private void ImportWeighings()
        {
            // Login has already run even when import is off; only the fetching is skipped.
            if (!ProcessPrimaryData) return;    // Controller is not processing primary data

            try
            {
                // Returns the project and box pairs for the token; each pair gets its own
                // GetWeights call.
                wgUserProjectBoxResponse response = m_Client.GetProjectBox(new wgToken { Token = m_Token });

                if (response.Result == "OK")
                {

                    foreach (wgProjectBox projectBox in response.ProjectBox)
                    {
                        wgGetWeightRequest request = new wgGetWeightRequest();
                        request.Token = new wgToken { Token = m_Token };
                        request.ProjectId = projectBox.ProjectId;
                        request.BoxId = projectBox.BoxId;
                        // The range ends at today's date with a zero time part; the saved date is
                        // the day of the last run, so each run repeats that day.
                        request.FromDate = m_LastSyncDate;
                        request.EndDate = DateTime.Now.Date;


                        wgGetWeightResponse response2 = m_Client.GetWeights(request);
                        // On success, positions are passed to ProcessWeighing from the last index
                        // down to 0; an empty array has an upper bound of -1, so nothing is
                        // processed.
                        if (response2.Result != "OK")
                        {
                            // No wheighings found, step to next
                            if (response2.Error.Message.Contains("Ingen vejninger")) { continue; }
                            throw new Exception(response2.Error.Message);
                        }

                        // Process weighings in reverse order
                        for (int i = response2.Positions.GetUpperBound(0); i >= 0; i--)
                            ProcessWeighing(response2.Positions[i]);

                    }

                    // The sync date is saved only after all boxes succeed. If a box fails, the
                    // next run repeats the same range. Weighings already imported are skipped by
                    // the WeightId check.
                    m_DateSetting.Value = DateTime.Now.ToString("yyyy-MM-dd");
                    // Persists the setting loaded in StartProcessPrimaryData; an error before this
                    // line leaves the stored date unchanged.
                    m_DateSetting.Write();
                }
                else
                    throw new Exception(response.Error.Message); 
                    
            }
            catch (Exception error)
            {
                // Logged, not rethrown, so StartProcessPrimaryData returns normally after an
                // import error.
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Webgate", "Error importing weighings", error.Message, BOLibrary.CurrentDepartment, null, string.Empty);
            }
        }

        /// <summary>
        /// Vehicle, client and product are each written as soon as they are created, before the
        /// order, so they remain if a later step throws. Any exception ends the whole import run in
        /// ImportWeighings.
        /// </summary>
        private void ProcessWeighing(wgPosition position)
        {
            // Custom1 holds the WeightId of imported weighings, so a weighing seen again in an
            // overlapping range is skipped, as are negative weights.
            if (DBAccess.Exists(OrderClassInfo.ClassName, "DepartmentID = " + BOLibrary.CurrentDepartment.ID.ToString() + " AND Custom1 = " + position.Weight.WeightId.ToString())) return;
            if (position.Weight.Weight < 0) return;
            try
            {
                Order order = new Order();
                order.S2_Datetime = order.S1_Datetime = position.Weight.RegTime;
                order.Department = m_Department;
                order.Status = OrderStatuses.Open;
                order.Payment = order.PrintPrice = false;
                order.CreditApproval = string.Empty;
                order.ZoneKm = string.Empty;
                order.Notes2 = position.Weight.WeightId.ToString();
                // Custom1 is the field the duplicate check queries; Notes2 carries the same id.
                order.Custom1 = position.Weight.WeightId.ToString();

                #region     **      Vehicle      **
                GenericCollection col = new GenericCollection(VehicleClassInfo.ClassName);
                // RefNo is the box name with Bil removed and trimmed: Bil 12 gives 12. Single
                // quotes are doubled for the SQL literal.
                col.Criteria = "RecordDeleted = 0 AND CompanyID = " + order.Department.Company.ID.ToString() + " AND RefNo = '" + position.BoxName.Replace("Bil", "").Trim().Replace("'", "''") + "'";
                col.ReadCollection(); Vehicle vehicle = null;
                if (col.Count > 0)
                    vehicle = col[0] as Vehicle;
                else
                {
                    vehicle = new Vehicle();
                    // Convert.ToInt32 throws a FormatException when the trimmed name is not a
                    // whole number.
                    vehicle.RefNo = Convert.ToInt32(position.BoxName.Replace("Bil", "").Trim());
                    vehicle.RegNo = position.BoxName;
                    vehicle.Company = order.Department.Company;
                    VehicleGroup vg = new VehicleGroup(); vg.Read(1);
                    vehicle.VehicleGroup = vg;
                    vehicle.Write();
                }
                order.Vehicle = vehicle;
                #endregion

                #region     **      Client      **
                GenericCollection collClients = new GenericCollection(ClientClassInfo.ClassName);
                collClients.Criteria = "RecordDeleted = 0 AND RefNo = '" + Convert.ToString(position.Weight.ContainerId).Replace("'", "''") + "'";
                collClients.ReadCollection(); Client client = null;
                if (collClients.Count > 0)
                    client = collClients[0] as Client;
                else
                {
                    client = new Client();
                    // A weighing without a container id gets the next free RefNo.
                    if (!string.IsNullOrWhiteSpace(position.Weight.ContainerId))
                        client.RefNo = Convert.ToInt64(position.Weight.ContainerId);
                    client.Name = client.RefNo.ToString();
                    client.Payment = false;
                    client.ClientType = ClientType.Private;
                    client.Company = m_Department.Company;
                    ClientGroup cg = new ClientGroup(); cg.Read(1);
                    client.ClientGroup = cg;
                    client.Write();
                }
                order.Client = client;
                #endregion

                #region     ************    Order Line    ************
                OrderLine orderLine = new OrderLine();
                // A single weighing puts the weight in S1 and leaves S2 at zero.
                orderLine.TypeOfWeighing = WeighingType.Single;
                orderLine.S1_Weight = position.Weight.Weight;
                orderLine.S2_Weight = 0.0M;
                orderLine.AdjustmentWeight = 0.0M;
                orderLine.S2_Datetime = orderLine.S1_Datetime = position.Weight.RegTime;
                orderLine.Direction = 3;
                orderLine.CalcFormula = 0;
                orderLine.WheighingNo = 1;
                orderLine.Deviation = orderLine.SupplyWeight = 0;

                #region     **      Product      **
                GenericCollection collProducts = new GenericCollection(ProductClassInfo.ClassName);
                collProducts.Criteria = "RecordDeleted = 0 AND CompanyID = " + order.Department.Company.ID.ToString() + " AND RefNo = " + position.Weight.ProductId.ToString();
                collProducts.ReadCollection();
                if (collProducts.Count > 0)
                    orderLine.Product = collProducts[0] as Product;
                else
                {
                    Product product = new Product();
                    product.Direction = 3;
                    product.RefNo = position.Weight.ProductId;
                    product.Name = position.Weight.ProductId.ToString();
                    product.Company = m_Department.Company;
                    product.CalcFormulaId = 0;
                    // A new product takes the first product group and first product type found for
                    // the company, or none when there is none, and the unit with id 1.
                    GenericCollection collGroup = new GenericCollection(ProductGroupClassInfo.ClassName);
                    collGroup.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString();
                    collGroup.ReadCollection();
                    if (collGroup.Count > 0) product.ProductGroup = collGroup[0] as ProductGroup;

                    GenericCollection collType = new GenericCollection(ProductTypeClassInfo.ClassName);
                    collType.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString();
                    collType.ReadCollection();
                    if (collType.Count > 0) product.ProductType = collType[0] as ProductType;

                    Unit unit = new Unit();
                    unit.Read(1);
                    product.Unit = unit;

                    product.Write();
                    orderLine.Product = product;
                }
                #endregion
                order.Lines.AddLine(orderLine);
                #endregion
                order.Write();
                System.Diagnostics.Debug.WriteLine(order.DepRunningNo.ToString() + " - " + order.Notes2);
            }
            catch(Exception error)
            {
                throw error;
            }
        }
    }
}
