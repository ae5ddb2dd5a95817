/*
 * Sends a finished weighing order to a remote order service over REST. The constructor reads
 * per-department connection settings, with built-in fallbacks, and calls Login, which posts client
 * credentials to a token endpoint and keeps the returned access token. EndWeighing builds a
 * DRequest through CreateOrderRequest, serializes it with Newtonsoft.Json and posts it with that
 * token. On success it writes the message id and export stamps back to the order and saves it. The
 * read and input overrides are empty, so orders only flow outward, and the classes at the end map
 * the JSON keys of the token reply, the service reply and the request.
 */
using Newtonsoft.Json;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System;
using System.Collections.Generic;
using RestSharp;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderDynamics365 : RemoteOrder
    {

        private string m_WSAddress = string.Empty;
        /// <summary>
        /// Sent as client_Id in Login.
        /// </summary>
        private string m_WSUserName = string.Empty;
        /// <summary>
        /// Sent as client_secret in Login.
        /// </summary>
        private string m_WSPassword = string.Empty;
        /// <summary>
        /// Sent as the Scope form parameter in Login.
        /// </summary>
        private string m_WSCompany = string.Empty;
        /// <summary>
        /// Used in Login as the full address of the token endpoint.
        /// </summary>
        private string m_WSUserType = string.Empty;
        private bool m_WSNoSaveDirectly = false;
        /// <summary>
        /// Set only by a successful Login and sent as the bearer token on every export; it is empty
        /// until then.
        /// </summary>
        private string m_Token = string.Empty;
        /// <summary>
        /// Kept, but the request builder reads the department from the order instead.
        /// </summary>
        private Department m_Department;

        public RemoteOrderDynamics365(Department department, bool importLocally) : base(department, importLocally)
        {
            // Each setting is read by department ID, and the third argument is the value used when
            // the department has none.
            this.m_WSAddress = Engine.GetDBSettings(department.ID, "WSUrl", "https://erp-uat.example/api");
            this.m_WSUserName = Engine.GetDBSettings(department.ID, "WSLogin", "<client-id>");
            this.m_WSPassword = Engine.GetDBSettings(department.ID, "WSPassword", "<client-secret>");
            this.m_WSCompany = Engine.GetDBSettings(department.ID, "WSCompany", "https://erp-uat.example/.default");
            this.m_WSUserType = Engine.GetDBSettings(department.ID, "WSUserType", "https://login.microsoftonline.com/<tenant-id>/oauth2/v2.0/token");
            // The stored value must be exactly "True"; "true" or any other text leaves direct
            // saving enabled.
            this.m_WSNoSaveDirectly = Engine.GetDBSettings(department.ID, "WSNoSaveDirectly", "False") == "True";

            this.m_Department = department;

            this.UseInternalOrders = true;

            // A token request goes out during construction, so creating the object needs the token
            // endpoint reachable and can throw.
            this.Login();

        }

        /// <summary>
        /// Left empty: nothing is fetched from the service.
        /// </summary>
        public override void ReadRemoteOrders()
        {

        }

        protected override void BuildFields()
        {

        }

        /// <summary>
        /// Always returns null, so no external order is ever produced from input.
        /// </summary>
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
        /// Maps one order to the service's request shape: one header plus one request line per
        /// order line.
        /// </summary>
        private DRequest CreateOrderRequest(Order order)
        {

            Guid messageId = Guid.NewGuid();

            DRequest result = new DRequest()
            {
                Request = new DRequestInfo()
            };

            result.Request.DataAreaId = order.Department.QuarryNo.ToString();
            // MessageId reuses order.Custom5 when set, otherwise a fresh GUID. Because EndWeighing
            // stores the sent id back into Custom5, exporting the same order again repeats the
            // same MessageId. The weighing date uses yyyy-MM-dd, and the time uses HH:mm:ss with
            // the invariant culture.
            result.Request.Header = new DOrder()
            {
                CustAccount = order.Client.RefNo.ToString(),
                ProjectNumber = order.Project.RefNo.ToString(),
                DlvModeId = this.GetDepartmentInfo(order, "DlvModeId"),
                DlvReasonId = this.GetDepartmentInfo(order, "DlvReason"),
                DlvTermId = "FCA",
                InventLocationId = this.GetDepartmentInfo(order, "InventLocationId"),
                InventSiteId = this.GetDepartmentInfo(order, "InventSiteId"),
                MessageId = string.IsNullOrEmpty(order.Custom5) ? messageId.ToString() : order.Custom5,
                PurchOrderFormNum = order.ProjectName,
                SalesOriginId = this.GetDepartmentInfo(order, "SalesOriginId"),
                WeightDateString = order.S2_Datetime.ToString("yyyy-MM-dd"),
                WeightTimeString = order.S2_Datetime.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)
            };

            result.Request.Lines = new List<DOrderLine>();

            foreach (OrderLine line in order.Lines)
            {

                // SalesQty uses M3stk when the unit category is non-zero; otherwise it uses Net,
                // divided by 1000 when the database measurement unit ID is 2, so Net 12000 gives
                // 12. Math.Round to two places rounds midpoints to even. SalesUnit takes the
                // product's symbol when the category is non-zero or the symbol contains "3",
                // otherwise "t" for ID 2, else the database unit symbol. Text joins the running
                // number, card number, timestamp and any notes with CRLF.
                DOrderLine resultLine = new DOrderLine()
                {
                    InventBatchId = line.Notes2,
                    ItemId = line.Product.RefNo.ToString(),
                    LineNumber = line.WheighingNo,
                    SalesQty = Math.Round((line.Product.Unit.Category != 0) ? (line.M3stk) : (line.Net / ((BOLibrary.DatabaseMU.ID == 2) ? 1000 : 1)), 2),
                    SalesUnit = ((line.Product.Unit.Category != 0) | (line.Product.Unit.Symbol.Contains("3"))) ? line.Product.Unit.Symbol : ((BOLibrary.DatabaseMU.ID == 2) ? "t" : BOLibrary.DatabaseMU.Symbol),
                    ServiceOrderId = string.Empty,
                    Text = "Ref: " + order.DepRunningNo.ToString() + " Kort: " + order.CardRefNo.ToString() + "\r\nDato/kl: " + order.S2_Datetime.ToString("dd.MM.yy HHmmss") + (string.IsNullOrEmpty(order.Notes) ? string.Empty : "\r\nNotat: " + order.Notes),
                    WMSLocationId = this.GetDepartmentInfo(order, "WMSLocationId")

                };

                result.Request.Lines.Add(resultLine);

            }

            return (result);

        }


        /// <summary>
        /// Looks up a value by key in the department's Remarks text, where each line has the form
        /// "Key: value".
        /// </summary>
        private string GetDepartmentInfo(Order order, string info)
        {

            // Splitting on Environment.NewLine means the line breaks in Remarks must match the
            // running platform's.
            string[] revisionRows = order.Department.Remarks.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string revisionRow in revisionRows)
            {
                // A prefix match, so the first row that starts with the key wins; for example, the
                // key "DlvReason" also matches a row "DlvReasonId: 5".
                if (revisionRow.StartsWith(info))
                {
                    // Takes only the text between the first and second colon, so "DlvModeId: 10"
                    // gives "10" and "A: b:c" gives "b".
                    return revisionRow.Split(':')[1].Trim();
                }
            }

            // Returned when no row matches, and sent as the value.
            return ("???");

        }

        /// <summary>
        /// Returns false when nothing is sent, and true once the order has been posted and saved.
        /// </summary>
        public override bool EndWeighing(Order order)
        {

            // Export is skipped when direct saving is switched off, unless ForceExport is set, and
            // also for non-exportable clients when only selected clients are exported.
            if (m_WSNoSaveDirectly & !this.ForceExport) return false;
            if (this.ExportOnlySelected && !order.Client.Exportable) return false;

            DRequest request = this.CreateOrderRequest(order);

            try
            {

                RestSharp.RestClient client = new RestSharp.RestClient(this.m_WSAddress);
                client.Timeout = -1;

                RestSharp.IRestRequest restRequest1 = new RestSharp.RestRequest("services/InspIntTelreTiaServiceGroup/InspIntTelreTiaService/Create", RestSharp.DataFormat.Json)
                                                                                .AddHeader("Authorization", "Bearer " + this.m_Token)
                                                                                .AddJsonBody(Newtonsoft.Json.JsonConvert.SerializeObject(request));

                // The reply body is read into DResponse, but success is judged only by
                // IsSuccessful, the HTTP-level result.
                RestSharp.IRestResponse<TelreTia.Common.RemoteOrders.DResponse> response = client.Post<TelreTia.Common.RemoteOrders.DResponse>(restRequest1);
                if (response.IsSuccessful)
                {
                    // Custom5 keeps the sent MessageId so a later export of this order reuses it.
                    order.Custom5 = request.Request.Header.MessageId;

                    foreach (OrderLine line in order.Lines)
                    {
                        // Every line gets the same local export time before the order is saved.
                        line.ExportedID = DateTime.Now;
                    }

                    order.Write();

                }
                else
                {
                    // The raw response body becomes the error message.
                    throw new Exception(response.Content);
                }

            }
            catch (Exception exError)
            {
                // The rethrown exception keeps only the message text, not the original type or
                // stack.
                throw new Exception(exError.Message);
            }

            return (true);

        }

        /// <summary>
        /// Requests a token with the client-credentials grant, sending the form fields in the body
        /// of a POST to the endpoint address itself.
        /// </summary>
        public void Login()
        {

            try
            {

                RestSharp.RestClient client = new RestSharp.RestClient(this.m_WSUserType);
                client.Timeout = -1;

                RestSharp.IRestRequest restRequest = new RestSharp.RestRequest(RestSharp.Method.POST).AddHeader("Content-Type", "application/x-www-form-urlencoded;charset=UTF-8")
                                                                                .AddParameter("grant_type", "client_credentials")
                                                                                .AddParameter("client_Id", this.m_WSUserName)
                                                                                .AddParameter("client_secret", this.m_WSPassword)
                                                                                .AddParameter("Scope", this.m_WSCompany);


                RestSharp.IRestResponse<DLogin> response = client.Execute<DLogin>(restRequest);
                // On a failed reply no exception is raised, and m_Token keeps its earlier value.
                if (response.IsSuccessful)
                {
                    this.m_Token = response.Data.AccessToken;
                }

            }
            catch (Exception exError)
            {
                throw new Exception(exError.Message);
            }

        }

    }

    /// <summary>
    /// Mirrors the token endpoint's JSON reply; only AccessToken is read.
    /// </summary>
    public class DLogin
    {
        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty("ext_expires_in")]
        public int ExtExpiresIn { get; set; }

        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }
    }

    /// <summary>
    /// Fields of the service reply. EndWeighing reads none of them.
    /// </summary>
    public class DResponse
    {
        [JsonProperty("$id")]
        public string Id { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }

        [JsonProperty("ExceptionType")]
        public string ExceptionType { get; set; }

        [JsonProperty("ActivityId")]
        public string ActivityId { get; set; }

        [JsonProperty("ErrorMessage")]
        public string ErrorMessage { get; set; }

        [JsonProperty("Success")]
        public bool Success { get; set; }

        [JsonProperty("DebugMessage")]
        public string DebugMessage { get; set; }
    }

    /// <summary>
    /// Wraps the whole payload under the "_request" key.
    /// </summary>
    public class DRequest
    {
        [JsonProperty("_request")]
        public DRequestInfo Request { get; set; }
    }

    public class DRequestInfo
    {
        [JsonProperty("DataAreaId")]
        public string DataAreaId { get; set; }

        [JsonProperty("Header")]
        public DOrder Header { get; set; }

        [JsonProperty("Lines")]
        public List<DOrderLine> Lines { get; set; }
    }

    public class DOrder
    {
        [JsonProperty("CustAccount")]
        public string CustAccount { get; set; }

        [JsonProperty("ProjectNumber")]
        public string ProjectNumber { get; set; }

        [JsonProperty("DlvModeId")]
        public string DlvModeId { get; set; }

        [JsonProperty("DlvReasonId")]
        public string DlvReasonId { get; set; }

        [JsonProperty("DlvTermId")]
        public string DlvTermId { get; set; }

        [JsonProperty("InventLocationId")]
        public string InventLocationId { get; set; }

        [JsonProperty("InventSiteId")]
        public string InventSiteId { get; set; }

        [JsonProperty("MessageId")]
        public string MessageId { get; set; }

        [JsonProperty("PurchOrderFormNum")]
        public string PurchOrderFormNum { get; set; }

        [JsonProperty("SalesOriginId")]
        public string SalesOriginId { get; set; }

        [JsonProperty("WeightDateString")]
        public string WeightDateString { get; set; }

        [JsonProperty("WeightTimeString")]
        public string WeightTimeString { get; set; }

    }

    public class DOrderLine
    {
        /// <summary>
        /// This key is the only lowercase-initial one in the line, so the JSON name differs in case
        /// from the property.
        /// </summary>
        [JsonProperty("inventBatchId")]
        public string InventBatchId { get; set; }

        [JsonProperty("ItemId")]
        public string ItemId { get; set; }

        [JsonProperty("LineNumber")]
        public int LineNumber { get; set; }

        [JsonProperty("SalesQty")]
        public decimal SalesQty { get; set; }

        [JsonProperty("SalesUnit")]
        public string SalesUnit { get; set; }

        [JsonProperty("ServiceOrderId")]
        public string ServiceOrderId { get; set; }

        [JsonProperty("Text")]
        public string Text { get; set; }

        [JsonProperty("WMSLocationId")]
        public string WMSLocationId { get; set; }

    }

}
