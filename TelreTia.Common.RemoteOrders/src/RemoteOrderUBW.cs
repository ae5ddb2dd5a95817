/*
 * Synchronizes a department's clients and projects with a remote JSON web service, and exports
 * finished weighings and client credit data to and from it. Each public entry point
 * (StartProcessPrimaryData, EndWeighing, ClientCreditOK) runs an async worker on the thread pool
 * and blocks until it ends. Each worker first calls AcquireToken, which fills the shared m_Token
 * with a client-credentials token and reuses it until its stored expiry time. GetDataFromService
 * and PostDataToService build URLs from m_WSAddress and send that token as a bearer header. The
 * client import reads a stored last-sync date, fetches clients changed since then, upserts
 * clients, credit limits and projects, and then stores the current date.
 */
using System;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.AppManagement;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using IdentityModel.Client;
using System.Globalization;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Only client sync, weighing export and credit checks do work here; the order-reading and
    /// output hooks below are empty overrides.
    /// </summary>
    public class RemoteOrderUBW : RemoteOrder
    {
        /// <summary>
        /// Read per department in the constructor; m_WSCompany becomes the path segment after the
        /// login authority host when a token is requested.
        /// </summary>
        string m_WSAddress, m_WSUserName, m_WSPassword, m_WSCompany;
        /// <summary>
        /// When m_WSNoSaveDirectly is set, EndWeighing exports only if ExportOnlySelected is also
        /// set; when m_CheckCreditLocally is set, ClientCreditOK returns true without calling the
        /// service.
        /// </summary>
        bool m_WSNoSaveDirectly = false, m_CheckCreditLocally = false;
        Department m_Department;
        (string AccessToken, DateTime ExpiresIn) m_Token;
        /// <summary>
        /// Loaded at the start of SendDataToUBW and written back with the new sync date at its end.
        /// </summary>
        AppSetting m_DateSetting = null;
        /// <summary>
        /// Fallback used when the stored setting can't be read or parsed, which makes the first
        /// request ask for FromPeriodId=20000101.
        /// </summary>
        DateTime m_LastSyncDate = new DateTime(2000, 1, 1);

        /// <summary>
        /// The third argument of each GetDBSettings call is the value used when the department has
        /// no such setting. The flag settings count as on only for the exact text "True", so "true"
        /// or "1" leave them off.
        /// </summary>
        public RemoteOrderUBW(Department department, bool importLocally) : base(department, importLocally)
        {
            // Primary data processing is on only when the machine-scoped ProcessInputOrders
            // setting equals "1".
            ProcessPrimaryData = DBAccess.GetAppSetting("ProcessInputOrders", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value == "1";
            m_WSAddress = DBEngine.Engine.GetDBSettings(department.ID, "WSUrl", "https://erp.example/dwjson/api/data");
            m_WSUserName = DBEngine.Engine.GetDBSettings(department.ID, "WSLogin", "YOUR_CLIENT_ID");
            m_WSPassword = DBEngine.Engine.GetDBSettings(department.ID, "WSPassword", "YOUR_CLIENT_SECRET");
            m_WSNoSaveDirectly = DBEngine.Engine.GetDBSettings(department.ID, "WSNoSaveDirectly", "False") == "True";
            m_CheckCreditLocally = DBEngine.Engine.GetDBSettings(department.ID, "WSCheckCreditLocaly", "False") == "True";
            m_WSCompany = DBEngine.Engine.GetDBSettings(department.ID, "WSCompany", "YOUR_TENANT_ID");
            m_Department = department;
        }

        /// <summary>
        /// Fetches a new token when none is held or when its expiry time is now or already past;
        /// otherwise the cached one is reused.
        /// </summary>
        async Task AcquireToken()
        {
            if (m_Token.AccessToken == null || m_Token.ExpiresIn <= DateTime.Now)
                m_Token = await GetAzureADAccessToken("https://login.microsoftonline.com/" + m_WSCompany, m_WSUserName, m_WSPassword);
        }

        /// <summary>
        /// Resolves the token endpoint from the authority's discovery document, then requests a
        /// client-credentials token. Any error response throws, which the calling worker logs or
        /// passes on.
        /// </summary>
        async Task<(string AccessToken, DateTime ExpiresIn)> GetAzureADAccessToken(string authority, string clientId, string clientSecret)
        {
            (string AccessToken, DateTime ExpiresIn) token = default;

            using (var httpClient = new HttpClient())
            {
                var discoveryRequest = new DiscoveryDocumentRequest
                {
                    Address = authority
                };

                // With endpoint and issuer-name checks off, the discovery response is accepted
                // even when its endpoints or issuer don't match the authority address.
                discoveryRequest.Policy.ValidateEndpoints = false;
                discoveryRequest.Policy.ValidateIssuerName = false;

                DiscoveryDocumentResponse dr = await httpClient.GetDiscoveryDocumentAsync(discoveryRequest);

                // The client id is also sent as the "resource" parameter of the token request.
                var extra = new Dictionary<string, string>
                {
                    { "resource", clientId }
                };

                // The Rfc6749 header style puts the client id and secret into a Basic
                // authorization header, each form-url-encoded first.
                var tr = await httpClient.RequestClientCredentialsTokenAsync(new ClientCredentialsTokenRequest
                {
                    Address = dr.TokenEndpoint,
                    ClientId = clientId,
                    ClientSecret = clientSecret,
                    AuthorizationHeaderStyle = BasicAuthenticationHeaderStyle.Rfc6749,
                    Parameters = extra
                });

                // Throws with the service's error text, so callers never receive a token with a
                // null value from this method.
                if (tr.IsError)
                {
                    throw new Exception("Getting access token failed: " + tr.Error);
                }

                token.AccessToken = tr.AccessToken;
                // The token response gives a lifetime in seconds, and this turns it into a local
                // clock time. For example, 3600 becomes now plus one hour, which is what
                // AcquireToken compares with DateTime.Now.
                token.ExpiresIn = DateTime.Now.AddSeconds(tr.ExpiresIn);
            }

            return token;
        }

        /// <summary>
        /// The worker runs through Task.Run, so its awaits don't need the caller's synchronization
        /// context while Wait blocks it. Any failure reaches the caller wrapped in an
        /// AggregateException.
        /// </summary>
        public override void StartProcessPrimaryData()
        {
            var t = Task.Run(() => SendDataToUBW());
            t.Wait();
        }

        /// <summary>
        /// Brings in every client changed since the last sync. For each one it finds or creates the
        /// local Client by company and RefNo, copies its fields, fetches its balance through
        /// GetCredit, and upserts its projects. Any exception is logged and rethrown, and in that
        /// case the sync date is left unchanged.
        /// </summary>
        async Task SendDataToUBW()
        {
            try
            {
                await AcquireToken();

                // load LastSyncDate
                try
                {
                    // The format "yyyy-M-d" accepts month and day with or without a leading zero,
                    // so the yyyy-MM-dd value written at the end parses back. The empty catch
                    // keeps the previous m_LastSyncDate when reading or parsing fails.
                    m_DateSetting = DBAccess.GetAppSetting("WSDateFormat", "2000-01-01", null, m_Department, null);
                    m_LastSyncDate = DateTime.ParseExact(m_DateSetting.Value, "yyyy-M-d", CultureInfo.InvariantCulture);
                }
                catch { }
                
                // get all clients
                string clientsFromWS = await GetDataFromService("getClients_JSON", "?FromPeriodId=" + m_LastSyncDate.ToString("yyyyMMdd"));
                // A null result, such as a JSON "null" body, skips the loop but still moves the
                // sync date forward.
                List<UBWClientIN> clientsIN = JsonConvert.DeserializeObject<List<UBWClientIN>>(clientsFromWS);
                if (clientsIN != null)
                {
                    //collect new/changed data
                    foreach (UBWClientIN clientIN in clientsIN)
                    {
                        System.Diagnostics.Debug.WriteLine(clientIN.AparId);

                        // Clients match on company and RefNo equal to AparId, and the first match
                        // is updated in place; with no match a new Client is created.
                        GenericCollection colClients = new GenericCollection("Clients");
                        colClients.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString() + " AND RefNo = " + clientIN.AparId.ToString();
                        colClients.ReadCollection();
                        Client client = colClients.Count == 0 ? new Client() : colClients[0] as Client;
                        client.Company = m_Department.Company;
                        client.RefNo = clientIN.AparId;
                        // The name passes through TrimTo with 50, while the other fields below are
                        // copied only when present.
                        client.Name = TrimTo(clientIN.AparName, 50);
                        // Null incoming fields leave the stored values as they are, so a missing
                        // field never blanks an existing value.
                        if (clientIN.VatRegNo != null) client.OrgNo = clientIN.VatRegNo.ToString();
                        if (clientIN.Address != null) client.Address1 = clientIN.Address.ToString();
                        if (clientIN.Telephone1 != null) client.Tel1 = clientIN.Telephone1.ToString();
                        if (clientIN.Telephone2 != null) client.Tel2 = clientIN.Telephone2.ToString();
                        if (clientIN.Email != null) client.Email = clientIN.Email.ToString();
                        // A limit of zero or less leaves the client's credit limit unchanged.
                        // Otherwise credit limit records are shared per company and matched by
                        // amount: a limit of 50000 reuses the record with Limit 50000, or creates
                        // one with Name "50000" and Reaction 1.
                        if (clientIN.CreditLimit > 0) {
                            GenericCollection creditLimits = new GenericCollection("CreditLimits");
                            creditLimits.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString() + " AND Limit = " + clientIN.CreditLimit.ToString();
                            creditLimits.ReadCollection();
                            if (creditLimits.Count == 0)
                            {
                                CreditLimit creditLimit = new CreditLimit();
                                creditLimit.Company = m_Department.Company;
                                creditLimit.RefNo = creditLimit.RefNo;
                                creditLimit.Limit = clientIN.CreditLimit;
                                creditLimit.Reaction = 1;
                                creditLimit.Name = clientIN.CreditLimit.ToString();
                                creditLimit.Write();
                                client.CreditLimit = creditLimit;
                            }
                            else client.CreditLimit = creditLimits[0] as CreditLimit;
                        }
                        // The quote doubling keeps an apostrophe in the zip code inside the SQL
                        // string literal. With no match, the stored post code and post office stay
                        // as they were.
                        if (clientIN.ZipCode != null) {
                            GenericCollection postCodes = new GenericCollection("PostCodes");
                            postCodes.Criteria = "RecordDeleted = 0 AND PostCode = '" + clientIN.ZipCode.ToString().Replace("'", "''") + "'";
                            postCodes.TopCount = 1;
                            postCodes.ReadCollection();
                            if (postCodes.Count > 0)
                            {
                                client.PostCode = postCodes[0] as PostCode;
                                client.PostOffice = client.PostCode.PostOffice;
                            }
                        }
                        // Every imported client is given the first non-deleted group of the
                        // company, which replaces any group it had, whenever such a group exists.
                        GenericCollection clientGroups = new GenericCollection("ClientGroups");
                        clientGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString();
                        clientGroups.TopCount = 1;
                        clientGroups.ReadCollection();
                        if (clientGroups.Count > 0) client.ClientGroup = clientGroups[0] as ClientGroup;

                        // New clients are written once before the credit call, and the Write after
                        // it saves the balance, so every client is written at least once per run.
                        if (client.IsNew) client.Write();
                        // call credit method
                        var task = Task.Run(() => GetCredit(client));
                        task.Wait();
                        if (task.Result != null) {
                            client.Balance = task.Result.Amount ?? 0;
                            client.LastBalanceEdit = DateTime.Now;
                        }
                        client.Write();

                        // Projects with pref 0 are skipped. The lookup has no RecordDeleted
                        // filter, so a deleted local project with the same RefNo is found and
                        // revived by setting IsDeleted to false.
                        foreach (UBWProjectIN projectIN in clientIN.Projects)
                        {
                            if (projectIN.pref == 0) continue;
                            GenericCollection projects = new GenericCollection("Projects");
                            projects.Criteria = "ClientID = " + client.ID.ToString() + " AND RefNo = " + projectIN.pref.ToString();
                            projects.ReadCollection();
                            Project project;
                            if (projects.Count > 0) project = (Project)projects[0];
                            else
                            {
                                project = new Project();
                                project.RefNo = projectIN.pref;
                                project.Client = client;
                            }
                            project.IsDeleted = false;
                            // Only the text before the first " - " is kept, so "North Road - Phase
                            // 2" becomes "North Road". An empty or null name becomes "???".
                            project.Name = String.IsNullOrEmpty(projectIN.pname) ? "???" : TrimTo(projectIN.pname.Split(new[] { " - " }, StringSplitOptions.RemoveEmptyEntries)[0], 50);
                            project.Write();
                        }
                    }
                }

                //update LastSyncDate
                m_DateSetting.Value = DateTime.Now.ToString("yyyy-MM-dd");
                // This runs only after every client has been processed, so an exception earlier
                // leaves the old date and the next run fetches from it again.
                m_DateSetting.Write();
            }
            catch (Exception ex)
            {
                // Only the exception message is logged here, under BOLibrary.CurrentDepartment,
                // before it is rethrown to StartProcessPrimaryData.
                ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, "Interface UBW", "Error exporting data", ex.Message, BOLibrary.CurrentDepartment, null, string.Empty);
                throw ex;
            }
        }

        /// <summary>
        /// Orders are never read from the service, and ProcessInput below always returns null.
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
        /// Looks for the order whose CreditFromID is the deleted order's ID and exports the first
        /// one found through EndWeighing. If none exists, it returns false and nothing is sent.
        /// </summary>
        public override bool WeighingDeleted(Order order)
        {
            GenericCollection col = new GenericCollection("Orders");
            col.Criteria = "CreditFromID = " + order.ID.ToString();
            col.ReadCollection();
            if (col.Count > 0)
                return EndWeighing(col[0] as Order);
            else return false;
        }

        /// <summary>
        /// Returns false without sending when direct saving is off and the export was not started
        /// for selected orders. Otherwise it exports synchronously and returns true, and an export
        /// failure surfaces as an AggregateException from Wait.
        /// </summary>
        public override bool EndWeighing(Order order)
        {
            if (m_WSNoSaveDirectly && !ExportOnlySelected)
                return false;

            var t = Task.Run(() => ProcessWeighing(order));
            t.Wait();
            return true;
        }

        /// <summary>
        /// Sends one flat record per order line, repeating the order, department, vehicle, client,
        /// project and supplier fields on every record. The export stamps are set only after the
        /// post succeeds.
        /// </summary>
        async Task ProcessWeighing(Order order)
        {
            try
            {
                await AcquireToken();
                List<UBWWeighing> weighings = new List<UBWWeighing>();
                foreach (OrderLine line in order.Lines)
                {
                    // The weigh time falls back to S2_Datetime when DeliveryDate is unset
                    // (MinValue). Project, supplier and supplier-project references become 0 when
                    // the linked record is new, and the external order number is empty when the
                    // external order is new.
                    UBWWeighing weighing = new UBWWeighing()
                    {
                        Veieseddelnr = order.DepRunningNo,
                        OrdersIdExternal = order.ExternalOrder.IsNew ? string.Empty : order.ExternalOrder.OrderNo,
                        OrderNo = order.ID,
                        OrdreLinjeID = line.ID,
                        RecordCreated = order.RecordCreated,
                        LastEditDatetime = order.RecordEdited,
                        VeieDateTime = order.DeliveryDate != DateTime.MinValue ? order.DeliveryDate : order.S2_Datetime,
                        RecordDeleted = order.IsDeleted,
                        Dfd = order.DFD ? 1 : 0,
                        CreditFromId = order.CreditFromID,
                        DepRef = order.Department.RefNo,
                        DepOrgNo = order.Department.OrgNo,
                        DepName = order.Department.Name,
                        DepAd1 = order.Department.Address1,
                        VehicleRef = order.Vehicle.RefNo,
                        VehicleRegNo = order.Vehicle.RegNo,
                        VehicleName = order.Vehicle.Name,
                        VehicleGroupsName = order.Vehicle.VehicleGroup.Name,
                        CardRefNo = order.CardRefNo,
                        ClientRef = order.Client.RefNo,
                        ClientOrgNo = order.Client.OrgNo,
                        ClientName = order.ClientName,
                        CAd1 = order.ClientAddress1,
                        CAd2 = order.ClientAddress2,
                        CPno = order.Client.PostCode.Code,
                        CpArea = order.Client.PostCode.PostOffice,
                        ProjectRef = order.Project.IsNew ? 0 : order.ProjectRefNo,
                        ProjectName = order.ProjectName,
                        ProjectAddress1 = order.Project.Address1,
                        ProjectAddress2 = order.Project.Address2,
                        ProjectPostNo = order.Project.PostCode.Code,
                        ProjectPostOffice = order.Project.PostCode.PostOffice,
                        SupplierRefNo = order.Supplier.IsNew ? 0 : order.SupplierRefNo,
                        SupplierName = order.SupplierName,
                        SupplierProjectRefNo = order.SupplierProject.IsNew ? 0 : order.SupplierProject.RefNo,
                        Notes = order.Notes,
                        Notes2 = order.Notes2,
                        ProductRef = line.ProductRefNo,
                        ProductName = line.ProductName,
                        S1Weight = line.S1_Weight,
                        S2Weight = line.S2_Weight,
                        AdjWeight = line.AdjustmentWeight,
                        M3Stk = line.M3stk,
                        Truenet = line.Net,
                        VatPercent = line.VATPercent,
                        ProdUnitPrice = line.ProdUnitPrice,
                        Discount = line.DiscountValue,
                        DiscountType = (int)line.DiscountType,
                        Trueprice = line.ProdUnitPrice,
                        Basesum = line.TotalNetPrice(),
                        VatAddon = line.TotalVAT(),
                        Truetotal = line.TotalPrice(),
                        UnitsName = line.Product.Unit.Name,
                        UnitsSymbol = line.Product.Unit.Symbol,
                        CashPayment = order.Payment
                    };

                    weighings.Add(weighing);
                }

                // ISO dates keep the time values in a fixed text form, and indented output makes
                // the request easy to read when DetailedLog writes it.
                JsonSerializerSettings isoFormatSettings = new JsonSerializerSettings();
                isoFormatSettings.DateFormatHandling = DateFormatHandling.IsoDateFormat;
                isoFormatSettings.Formatting = Formatting.Indented;
                string result = JsonConvert.SerializeObject(weighings, isoFormatSettings);

                // If the post throws, the stamps below are never set, so the order stays unmarked
                // as exported.
                await PostDataToService("postOrders_JSON", result);

                foreach(OrderLine line in order.Lines) {
                    line.ExportedID = DateTime.Now;
                }
                // The order stamp is today's date as an eight-digit integer: year times 10000,
                // plus month times 100, plus day.
                order.ExportedID = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
                order.Write();
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, "Interface UBW", "Error exporting weighing", ex.ToString(), BOLibrary.CurrentDepartment, null, string.Empty);
                throw ex;
            }
        }

        /// <summary>
        /// Trailing slashes are trimmed from the base address, so a base ending in "/data/" and the
        /// method "postOrders_JSON" join as "/data/postOrders_JSON". Returns the response body on
        /// success and throws on any other status.
        /// </summary>
        private async Task<string> PostDataToService(string method, string jsonData)
        {
            string url = m_WSAddress.TrimEnd('/') + "/" + method;

            using (HttpClient httpClient = new HttpClient())
            using (var request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", m_Token.AccessToken);
                request.Content = new StringContent(jsonData, System.Text.Encoding.UTF8, "application/json");
                // With DetailedLog on, the request body, the response and any error are all
                // written to the log.
                if (DetailedLog) AddLogEvent("REQUEST\r\n" + jsonData);
                try
                {
                    // ResponseHeadersRead returns as soon as the headers arrive, so the body is
                    // read only on a success status.
                    using (var response = await httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead))
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            string result = await response.Content.ReadAsStringAsync();
                            if (DetailedLog) AddLogEvent("RESPONSE\r\n" + result);
                            return result;
                        }
                        else
                        {
                            if (DetailedLog) AddLogEvent("RESPONSE\r\n" + response.Content.ToString());
                            throw new Exception(string.Format("Call to {0} failed. HTTP status: {1}", url, response.StatusCode));
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (DetailedLog) AddLogEvent("ERROR\r\n" + ex.ToString());
                    throw ex;
                }
            }
        }

        /// <summary>
        /// The param text is appended verbatim after the method name, so it must carry its own
        /// leading "?". A non-success status throws with the URL and status code.
        /// </summary>
        private async Task<string> GetDataFromService(string method, string param)
        {
            string url = m_WSAddress.TrimEnd('/') + "/" + method + param;

            using (HttpClient httpClient = new HttpClient())
            using (var request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", m_Token.AccessToken);
                using (var response = await httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadAsStringAsync();
                    }
                    else
                    {
                        throw new Exception(string.Format("Call to {0} failed. HTTP status: {1}", url, response.StatusCode));
                    }
                }
            }
        }

        /// <summary>
        /// Returns true whenever no exception occurs. As a side effect it copies the service's
        /// balance, payment flag and matching credit limit onto the order's client. When the
        /// service returns no row, the client is left unchanged.
        /// </summary>
        public override bool ClientCreditOK(Order order)
        {
            if (m_CheckCreditLocally) return true;
            try
            {
                var task = Task.Run(() => GetCredit(order.Client));
                task.Wait();

                var creditLimit = 0M;
                var amount = 0M;
                string status = string.Empty;
                if (task.Result != null) {
                    amount = task.Result.Amount ?? 0;
                    creditLimit = task.Result.CreditLimit;
                    status = task.Result.Status;
                    // "Kreditt" is matched with exact case, while the two stop spellings below are
                    // matched case-insensitively. Any other status leaves the payment flag and
                    // credit limit alone but still saves the balance.
                    if (status == "Kreditt")
                    {
                        order.Client.Payment = false;
                        GenericCollection col = new GenericCollection("CreditLimits");
                        // Replacing commas and removing spaces turns a culture-formatted amount
                        // such as "1500,50" into the SQL number 1500.50.
                        col.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString() + " AND Limit = " + creditLimit.ToString().Replace(",",".").Replace(" ", string.Empty);
                        col.ReadCollection();
                        if (col.Count == 0)
                        {
                            CreditLimit limit = new CreditLimit();
                            limit.Company = m_Department.Company;
                            limit.RefNo = limit.RefNo;
                            limit.Limit = creditLimit;
                            limit.Reaction = 1;
                            limit.Name = creditLimit.ToString();
                            limit.Write();
                            order.Client.CreditLimit = limit;
                        }
                        else order.Client.CreditLimit = col[0] as CreditLimit;
                    }
                    else if (status == "Kontant")
                    {
                        order.Client.Payment = true;
                        GenericCollection col = new GenericCollection("CreditLimits");
                        // This branch and the next one assign the company's existing credit limit
                        // with RefNo 10 or 50. If none exists, the limit stays unchanged.
                        col.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString() + " AND RefNo = 10";
                        col.ReadCollection();
                        if (col.Count > 0) order.Client.CreditLimit = col[0] as CreditLimit;
                    }
                    else if (status.ToLower() == "kredittstop" || status.ToLower() == "kredittstopp")
                    {
                        order.Client.Payment = false;
                        GenericCollection col = new GenericCollection("CreditLimits");
                        col.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString() + " AND RefNo = 50";
                        col.ReadCollection();
                        if (col.Count > 0) order.Client.CreditLimit = col[0] as CreditLimit;
                    }
                    order.Client.Balance = amount;
                    order.Client.Write();
                }
            }
            catch (Exception ds)
            {
                // Wraps the failure so that its full text, stack included, becomes the new
                // message, with the original kept as the inner exception.
                throw new Exception(ds.ToString(), ds);
            }
            return true;
        }

        /// <summary>
        /// Returns the first balance row for the client's RefNo, or null when the service returns
        /// an empty list or null.
        /// </summary>
        async Task<UBWClientCredit> GetCredit(Client client)
        {
            await AcquireToken();
            string clientIn = await GetDataFromService("getClient_Balance_JSON", string.Format("?AparId={0}", client.RefNo));
            List<UBWClientCredit> credit = JsonConvert.DeserializeObject<List<UBWClientCredit>>(clientIn);
            return credit == null || credit.Count == 0 ? null : credit[0];
        }
    }
}
