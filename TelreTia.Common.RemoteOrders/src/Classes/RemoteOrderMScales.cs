/*
 * Imports material transactions from a remote weighing web service and stores each one that has
 * weighings as a weighed order for the department. StartProcessPrimaryData reads the last sync
 * date from an application setting and calls ImportWeighings. ImportWeighings first calls Login,
 * which stores the bearer token in m_Token, then requests the transactions between that date and
 * today and hands each one to ProcessWeighing. ProcessWeighing skips transactions already
 * imported, then finds or creates the vehicle, client, haulier, product and storage before writing
 * the order. The sync setting moves to today only when the whole import returns without an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;
using GoApi.API;
using RestSharp;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Globalization;
using System.Data;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.RemoteOrders.Classes
{
    /// <summary> 
    /// Summary description for RemoteOrderMScales.
    /// </summary>
    public class RemoteOrderMScales : RemoteOrder
    {
        #region Private Members
        /// <summary>
        /// Base URL of the web service; "/session/create" and "/material-transactions" are appended
        /// to it per call.
        /// </summary>
        private string m_WSAddress;
        private string m_WSUserName;
        private string m_WSPassword;
        /// <summary>
        /// Set by Login and sent as the bearer token by ImportWeighings, so Login must succeed
        /// before the transaction request is built.
        /// </summary>
        private string m_Token = string.Empty;
        private Department m_Department;

        /// <summary>
        /// Holds the setting read in StartProcessPrimaryData so the same object can be given the
        /// new date and written back after the import.
        /// </summary>
        AppSetting m_DateSetting = null;
        /// <summary>
        /// Start of the requested interval; it keeps this initial value when the stored setting
        /// cannot be read or parsed.
        /// </summary>
        DateTime m_LastSyncDate = new DateTime(2000, 1, 1);
        #endregion

        #region Events
        /// <summary>
        /// Raised with a message string as the sender rather than this instance, and always with
        /// EventArgs.Empty, for both success and failure notices.
        /// </summary>
        public event EventHandler OrderImported;
        #endregion

        #region Constructor
        public RemoteOrderMScales(Department department, bool importLocally)
            : base(department, importLocally)
        {
            // Connection values are read per department, each with a fallback value passed to
            // GetDBSettings.
            this.m_WSAddress = Engine.GetDBSettings(department.ID, "WSUrl", "https://demo.mscales.com/customerapi/v1");
            this.m_WSUserName = Engine.GetDBSettings(department.ID, "WSLogin", "integration@vendor.example");
            this.m_WSPassword = Engine.GetDBSettings(department.ID, "WSPassword", "YOUR_PASSWORD");
            this.m_Department = department;
            this.ProcessPrimaryData = true;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Any exception from reading the setting, importing or logging ends here without reaching
        /// the caller. Because ImportWeighings rethrows on failure, lines that advance the sync
        /// date are skipped in that case, so the next run asks again from the old date.
        /// </summary>
        public override void StartProcessPrimaryData()
        {
            try
            {
                try
                {
                    // The fallback passed here is one month before today in yyyy-MM-dd form, the
                    // same format that is parsed on the next line.
                    m_DateSetting = DBAccess.GetAppSetting("WSDateFormat", DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd"), null, m_Department, null);
                    // Parsing with the invariant culture and an exact format makes the stored text
                    // independent of the machine's regional settings; a mismatched value throws
                    // and is ignored, leaving m_LastSyncDate unchanged.
                    this.m_LastSyncDate = DateTime.ParseExact(this.m_DateSetting.Value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                }
                catch
                {
                }

                this.ImportWeighings();

                // Storing today means the next run's interval starts at today's date.
                this.m_DateSetting.Value = DateTime.Now.ToString("yyyy-MM-dd");
                this.m_DateSetting.Write();

                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Information, "Interface MScales", "Finished importing orders", string.Empty, BOLibrary.CurrentDepartment, null, string.Empty);
            }
            catch
            {
            }
        }

        /// <summary>
        /// These base-class steps do no work for this interface; ProcessInput returns null, and all
        /// importing goes through StartProcessPrimaryData.
        /// </summary>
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

        /// <summary> 
        /// Import weighings from the mScales web service
        /// </summary>
        /// 
#pragma warning disable
        private void ImportWeighings()
        {
            // Errors are logged and rethrown so StartProcessPrimaryData does not advance the sync
            // date.
            try
            {
                // When login fails, the error has already been logged and the import ends with
                // an exception, so the caller does not advance the sync date.
                if (!Login())
                    throw new Exception("Login failed");

                var client = new RestClient(m_WSAddress + "/material-transactions");
                var request = new RestRequest(Method.GET);
                request.AddHeader("user-agent", "vscode-restclient");
                request.AddHeader("authorization", "Bearer " + m_Token);
                request.AddHeader("accept", "application/json");
                // Both interval ends are sent as date-only values, so the request covers whole
                // days from the last sync date through today.
                request.AddParameter("intervalStartDate", m_LastSyncDate.ToString("yyyy-MM-dd"));
                request.AddParameter("intervalEndDate", DateTime.Now.ToString("yyyy-MM-dd"));
                request.AddParameter("queryType", "new");
                var response = client.Execute(request);
                if (response.IsSuccessful)
                {
                    // The response body is expected to be a JSON array of material transactions.
                    var mTransactions = JsonConvert.DeserializeObject<List<mScales.MaterialTransaction>>(response.Content);
                    // Transactions with a null or empty weighing list are skipped. If
                    // ProcessWeighing throws, the loop stops and later transactions in this
                    // response are not processed during this run.
                    foreach(var t in mTransactions.Where(t => t.Weighings != null && t.Weighings.Count() > 0))
                        ProcessWeighing(t);
                }
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface MScales", "Error importing weighings", ex.Message, BOLibrary.CurrentDepartment, null, string.Empty);
                throw ex;
            }
        }

        /// <summary>
        /// Builds one order with one line from a transaction. Lookups use the company's existing
        /// records first and create missing ones; created records take the first group found for
        /// the company when one exists.
        /// </summary>
        private void ProcessWeighing(mScales.MaterialTransaction transaction)
        {
            try
            {   
                // Custom1 holds the transaction id, so a transaction already stored for this
                // department is reported through OrderImported and not imported twice.
                if (Engine.Exists("Orders", "DepartmentID = " + m_Department.ID.ToString() + " AND Custom1 = '" + EscapeSql(transaction.MaterialTransactionId.ToString()) + "'"))
                {
                    OrderImported?.Invoke(string.Format("Material transaction Id {0} already imported!", transaction.MaterialTransactionId), EventArgs.Empty);
                    return;
                }

                Order o = new Order();
                o.S1_Datetime = transaction.TimestampWeighing1 ?? DateTime.MinValue;
                o.S2_Datetime = transaction.TimestampWeighing2 ?? DateTime.MinValue;
                o.Department = m_Department;
                o.Status = OrderStatuses.Weighed;

                o.Payment = false;
                o.CreditApproval = string.Empty;
                o.ZoneKm = string.Empty;
                o.Custom1 = transaction.MaterialTransactionId.ToString();
                // Only the exact text "incoming" sets Direction to true; any other transaction
                // type gives false.
                o.Direction = transaction.TransactionType == "incoming";

                GenericCollection vehicles = new GenericCollection("Vehicles");
                // Spaces and dashes are stripped on both sides, so a stored "AB 123" matches a
                // received "AB-123"; single quotes are doubled for the SQL literal. The first
                // matching vehicle is used.
                vehicles.Criteria = "RecordDeleted = 0 AND CompanyID = " + o.Department.Company.ID.ToString() + " AND replace(replace(regno, ' ', ''), '-', '') = '" + transaction.VehicleRegisterNumber.Replace(" ", "").Replace("-", "").Replace("'", "''") + "'";
                vehicles.ReadCollection();
                Vehicle vehicle = null;
                
                if (vehicles.Count > 0)
                    vehicle = vehicles[0] as Vehicle;
                else
                {
                    vehicle = new Vehicle();
                    vehicle.RefNo = vehicle.RefNo;
                    vehicle.RegNo = transaction.VehicleRegisterNumber;
                    vehicle.Company = o.Department.Company;

                    GenericCollection groups = new GenericCollection("VehicleGroups");
                    groups.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString();
                    groups.ReadCollection();
                    if (groups.Count > 0)
                        vehicle.VehicleGroup = groups[0] as VehicleGroup;

                    vehicle.Write();
                }
                o.Vehicle = vehicle;

                GenericCollection clients = new GenericCollection("Clients");
                // Clients are matched by organisation number within the current department's
                // company, and a new client is created under that same company.
                clients.Criteria = "RecordDeleted = 0 AND OrgNo = '" + EscapeSql(transaction.Partner.BusinessId) + "' AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
                clients.ReadCollection();
                Client client = null;
                if (clients.Count > 0)
                    client = clients[0] as Client;
                else
                {
                    client = new Client();
                    client.RefNo = client.RefNo;
                    client.Name = transaction.Partner.Name;
                    client.Payment = false;
                    client.OrgNo = transaction.Partner.BusinessId;

                    GenericCollection groups = new GenericCollection("ClientGroups");
                    groups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
                    groups.ReadCollection();
                    if(groups.Count > 0)
                        client.ClientGroup = groups[0] as ClientGroup;

                    client.Company = BOLibrary.CurrentDepartment.Company;
                    client.Write();
                }
                o.Client = client;

                // The carrier is looked up and created the same way as the client, in the same
                // Clients table.
                GenericCollection haulierCollection = new GenericCollection("Clients");
                haulierCollection.Criteria = "RecordDeleted = 0 AND OrgNo = '" + EscapeSql(transaction.Carrier.BusinessId) + "' AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
                haulierCollection.ReadCollection();
                Client haulier = null;
                if (haulierCollection.Count > 0)
                    haulier = haulierCollection[0] as Client;
                else
                {
                    haulier = new Client();
                    haulier.RefNo = haulier.RefNo;
                    haulier.Name = transaction.Carrier.Name;
                    haulier.Payment = false;
                    haulier.OrgNo = transaction.Carrier.BusinessId;

                    GenericCollection hGroups = new GenericCollection("ClientGroups");
                    hGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString();
                    hGroups.ReadCollection();
                    if (hGroups.Count > 0)
                        haulier.ClientGroup = hGroups[0] as ClientGroup;

                    haulier.Company = BOLibrary.CurrentDepartment.Company;
                    haulier.Write();
                }
                o.Haulier = haulier;

                OrderLine line = new OrderLine();
                line.TypeOfWeighing = WeighingType.Normal;
                // The earliest weighing by timestamp supplies the first weight and the latest
                // supplies the second; with a single weighing both are equal. A missing gross
                // weight becomes 0, and nulls in the timestamp sort come first.
                line.S1_Weight = (decimal)(transaction.Weighings.OrderBy(w => w.Timestamp).FirstOrDefault().GrossWeight ?? 0);
                // Dividing by 1000 turns a received 24500 into 24.5 stored on the line.
                line.S1_Weight = line.S1_Weight / 1000;
                line.S2_Weight = (decimal)(transaction.Weighings.OrderByDescending(w => w.Timestamp).FirstOrDefault().GrossWeight ?? 0);
                line.S2_Weight = line.S2_Weight / 1000;
                line.AdjustmentWeight = 0;
                line.S1_Datetime = transaction.Weighings.OrderBy(w => w.Timestamp).FirstOrDefault().Timestamp ?? DateTime.MinValue;
                line.S2_Datetime = transaction.Weighings.OrderByDescending(w => w.Timestamp).FirstOrDefault().Timestamp ?? DateTime.MinValue;

                line.Direction = 3;
                line.CalcFormula = 0;
                line.WheighingNo = 1;
                line.Deviation = line.SupplyWeight = 0;

                Product product = null;
                GenericCollection products = new GenericCollection("Products");
                // Products are matched by RefNo against the material id, within the department's
                // company.
                products.Criteria = "RecordDeleted = 0 AND CompanyID = " + o.Department.Company.ID.ToString() + " AND RefNo = " + transaction.Material.MaterialId.ToString();
                products.ReadCollection();
                if (products.Count > 0)
                    product = products[0] as Product;
                else
                {
                    product = new Product();
                    product.Direction = 3;
                    // Convert.ToInt32 throws if the material id falls outside the int range, which
                    // ends this transaction through the catch below.
                    product.RefNo = Convert.ToInt32(transaction.Material.MaterialId);
                    product.Name = transaction.Material.Name;
                    product.Company = m_Department.Company;
                    product.CalcFormulaId = 0;

                    GenericCollection productGroups = new GenericCollection("ProductGroups");
                    productGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString();
                    productGroups.ReadCollection();
                    if (productGroups.Count > 0)
                        product.ProductGroup = productGroups[0] as ProductGroup;

                    GenericCollection productTypes = new GenericCollection("ProductTypes");
                    productTypes.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString();
                    productTypes.ReadCollection();
                    if (productTypes.Count > 0)
                        product.ProductType = productTypes[0] as ProductType;

                    Unit unit = new Unit();
                    // New products get the unit whose record id is 1.
                    unit.Read(1);
                    product.Unit = unit;

                    product.Write();

                    // An order whose product had to be created is stored with the
                    // CalculationLineError status instead of Weighed.
                    o.Status = OrderStatuses.CalculationLineError;
                }
                line.Product = product;

                Storage storage = null;
                // Without a storage in the transaction the order keeps a null storage. Storages
                // are looked up under BOLibrary.CurrentCompany, and Write runs for found and new
                // storages alike.
                if (transaction.Storage != null)
                {
                    GenericCollection storages = new GenericCollection("Storages");
                    storages.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + 
                            " AND RefNo = " + transaction.Storage.StorageId.ToString();
                    storages.ReadCollection();
                    if (storages.Count > 0)
                        storage = storages[0] as Storage;
                    else
                    {
                        storage = new Storage();
                        storage.Company = BOLibrary.CurrentCompany;
                        storage.RefNo = Convert.ToInt32(transaction.Storage.StorageId);
                        storage.Name = transaction.Storage.Name;
                        storage.Product = product;
                    }
                    storage.Write();
                }
                o.Storage = storage;

                o.Lines.AddLine(line);

                o.Write();

                Debug.WriteLine(o.DepRunningNo.ToString() + " - " + o.Notes2);
                // OrderImported gets the order's running number together with the transaction id.
                OrderImported?.Invoke("Weighing " + o.DepRunningNo.ToString() + " - " + transaction.MaterialTransactionId.ToString() + " successfully imported!", EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // The transaction id and the error text are reported before the exception is
                // rethrown to ImportWeighings.
                OrderImported?.Invoke("Material transaction: " + transaction.MaterialTransactionId.ToString() + "\r\n" + ex.Message, EventArgs.Empty);
                throw ex;
            }
        }

        /// <summary>
        /// Doubles single quotes for use inside a SQL string literal, so O'Brien becomes O''Brien;
        /// null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Posts the credentials as JSON to the session endpoint and stores the returned AuthToken
        /// in m_Token. A non-success response is turned into an exception carrying the response
        /// body, which is logged together with any other error before false is returned, so callers
        /// only see the boolean.
        /// </summary>
        private bool Login()
        {
            try
            {
                var client = new RestClient(m_WSAddress + "/session/create");
                var request = new RestRequest(Method.POST);
                request.AddHeader("user-agent", "vscode-restclient");
                request.AddHeader("accept", "application/json");
                request.AddHeader("content-type", "application/json");
                var login = new mScales.UserLogin() { username = m_WSUserName, password = m_WSPassword };
                // The login object is serialized to a JSON string first and that string is passed
                // as the request body.
                request.AddJsonBody(new RestSharp.Serialization.Json.JsonSerializer().Serialize(login));
                var response = client.Execute<mScales.LoginResponse>(request);
                if (response.IsSuccessful)
                {
                    m_Token = response.Data.AuthToken;
                    return true;
                }
                else
                {
                    throw new Exception(response.Content);
                }
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface MScales", "Error login", ex.Message, BOLibrary.CurrentDepartment, null, string.Empty);
                return false;
            }
        }

        /// <summary>
        /// Parses text in the "dd.MM.yyyy HHmmss" form with the invariant culture; any text that
        /// does not match returns DateTime.MinValue instead of throwing.
        /// </summary>
        private DateTime GetDateTime(string dateTime)
        {
            try
            {
                DateTime dt = DateTime.ParseExact(dateTime, "dd.MM.yyyy HHmmss", CultureInfo.InvariantCulture);
                return dt;
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }
#pragma warning restore

        #endregion
    }
}
