/*
 * Connects weighing orders to a remote delivery-message web service and writes a CSV export file
 * per order. RemoteOrderSkogData reads the service address and credentials from department
 * settings. Each service call first runs Login, which stores an access token and token type in
 * fields that the following requests send as their Authorization header. EndWeighing sends the
 * measured weights, then writes the CSV file, then stamps and saves the order lines.
 * GetClientFromDelivery looks up a delivery message and finds or creates the matching client. The
 * other classes are JSON shapes for requests and responses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.Net;
using Newtonsoft.Json;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using RestSharp;
using RestSharp.Serialization.Json;

namespace TelreTia.Common.RemoteOrders
{
    public class Contactdet
    {
        public string id { get; set; }
        public string contacttype { get; set; }
        public int lockcode { get; set; }
    }
    /// <summary>
    /// Contact record; the contactdet list holds the contact's detail entries, each with its own
    /// id, contacttype and lockcode.
    /// </summary>
    public class SContact
    {
        public string id { get; set; }
        public int _delete { get; set; }
        public string contactno { get; set; }
        public string name { get; set; }
        public string name1 { get; set; }
        public string street { get; set; }
        public string countrycode { get; set; }
        public string postcode { get; set; }
        public string city { get; set; }
        public string inv_uid { get; set; }
        public string inv_taxno { get; set; }
        public bool iscustomer { get; set; }
        public bool iscarrier { get; set; }
        public bool ismanufacturer { get; set; }
        public string remark { get; set; }
        public List<Contactdet> contactdet { get; set; }
    }

    /// <summary>
    /// List wrapper in which data holds the records; the other members carry counts, change
    /// tracking and status values.
    /// </summary>
    public class SContacts
    {
        public string id { get; set; }
        public List<SContact> data { get; set; }
        public int totalCount { get; set; }
        public int groupCount { get; set; }
        public object summary { get; set; }
        public int changeid { get; set; }
        public DateTime changedate { get; set; }
        public object status { get; set; }
        public object msg { get; set; }
    }

    /// <summary>
    /// Product record with its per-plant norms (productnorm) and its parts list entries.
    /// </summary>
    public class SProduct
    {
        public string id { get; set; }
        public int _delete { get; set; }
        public string productno { get; set; }
        public string description { get; set; }
        public string unit { get; set; }
        public int prodtype { get; set; }
        public List<int> plantlist { get; set; }
        public List<SProductnorm> productnorm { get; set; }
        public List<Partslist> partslist { get; set; }
    }
    public class SProducts
    {
        public string id { get; set; }
        public List<SProduct> data { get; set; }
        public int totalCount { get; set; }
        public int groupCount { get; set; }
        public object summary { get; set; }
        public int changeid { get; set; }
        public DateTime changedate { get; set; }
        public object status { get; set; }
        public object msg { get; set; }
    }
    public class SProductnorm
    {
        public string id { get; set; }
        public int plantno { get; set; }
        public string norm { get; set; }
        public string description { get; set; }
    }
    public class Partslist
    {
        public string id { get; set; }
        public int plantno { get; set; }
        public int prodtype { get; set; }
        public string subprodno { get; set; }
    }
    /// <summary>
    /// Project record with a delivery address; state is nullable, so a missing value stays null
    /// rather than 0.
    /// </summary>
    public class SProject
    {
        public string id { get; set; }
        public int _delete { get; set; }
        public string contactno { get; set; }
        public string projectno { get; set; }
        public string delname { get; set; }
        public string delname1 { get; set; }
        public string delstreet { get; set; }
        public string delcountrycode { get; set; }
        public string delpostcode { get; set; }
        public string delcity { get; set; }
        public string custcostno { get; set; }
        public string dtremark { get; set; }
        public List<int> delplants { get; set; }
        public int? state { get; set; }
    }
    public class SProjects
    {
        public string id { get; set; }
        public List<SProject> data { get; set; }
        public int totalCount { get; set; }
        public int groupCount { get; set; }
        public object summary { get; set; }
        public int changeid { get; set; }
        public DateTime changedate { get; set; }
        public object status { get; set; }
        public object msg { get; set; }
    }

    public class RemoteOrderSkogData : RemoteOrder
    {
        #region Constants

        /// <summary>
        /// Access token and token type from the last Login; they stay empty until Login succeeds,
        /// and every authenticated request joins them as "type token".
        /// </summary>
        String m_AccessToken = String.Empty;
        String m_TokenType = String.Empty;

        #endregion

        #region Properties

        /// <summary>
        /// Service base address; when it is empty, EndWeighing, SampleRequired and
        /// GetClientFromDelivery make no web calls.
        /// </summary>
        private string m_WSAddress;
        private string m_WSUserName;
        private string m_WSPassword;
        private string m_WSCompany;

        /// <summary>
        /// Department whose RefNo must match the consignee of a delivery message and whose Company
        /// scopes client lookups.
        /// </summary>
        private Department m_Department;
        private GenericCollection m_Departments;

        ExternalOrder m_ExternalOrder = null;

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads the service settings for this department, using defaults where a setting is
        /// absent.
        /// </summary>
        public RemoteOrderSkogData(Department department, bool importLocally)
            : base(department, importLocally)
        {
            m_WSAddress = Engine.GetDBSettings(department.ID, "WSUrl", string.Empty);
            m_WSUserName = Engine.GetDBSettings(department.ID, "WSLogin", "telretia");
            m_WSPassword = Engine.GetDBSettings(department.ID, "WSPassword", "<ws-password>");
            m_WSCompany = Engine.GetDBSettings(department.ID, "WSCompany", string.Empty);

            m_Department = department;
        }

        #endregion

        #region Remote Orders methods

        public override void ReadRemoteOrders()
        {
        }

        protected override void BuildFields()
        {

        }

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

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }

        protected override void ProcessOtherInputFields(Order order)
        {

        }

        /// <summary>
        /// Accepts the server certificate only when the TLS policy check reported no errors.
        /// </summary>
        private static bool ValidateServerCertificate(object sender, X509Certificate certification, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        protected override void ProcessOutput()
        {

        }

        public override void Dispose()
        {
        }

        #region Common methods

        /// <summary>
        /// Sends the weight only when a service address is set and order.Notes is non-empty,
        /// because Notes carries the delivery message number. Login runs first since SendWeight
        /// reads the token fields. ExportFile runs in every case and handles its own errors, so a
        /// failed file export does not stop the lines from being stamped and saved. Any other
        /// exception is logged against the order and rethrown, so the lines are not stamped when
        /// sending fails.
        /// </summary>
        public override bool EndWeighing(Order order)
        {
            try
            {
                if(!string.IsNullOrEmpty(m_WSAddress) && !string.IsNullOrEmpty(order.Notes))
                {
                    Login();
                    SendWeight(order);
                }
                ExportFile(order);

                // Stamps each line with the export time before the order is written back.
                foreach (OrderLine line in order.Lines)
                    line.ExportedID = DateTime.Now;
                order.Write();

                return true;
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface SkogData", "Error exporting weighing", ex.Message, BOLibrary.CurrentDepartment, order);
                throw ex;
            }
        }

        /// <summary>
        /// Posts the client id and secret as JSON to the Authentication endpoint and keeps the
        /// returned token pair for later requests. Any failure is rethrown as a plain Exception
        /// that carries only the original message.
        /// </summary>
        public SDLoginResponse Login()
        {
            try
            {
                WebClient web = new WebClient();
                web.Headers[HttpRequestHeader.ContentType] = "application/json-patch+json";
                web.Encoding = Encoding.UTF8;

                // Sets the ServicePointManager callback, which applies to every request made
                // through WebClient in the process.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);

                SDLoginRequest sdLoginRequest = new SDLoginRequest();
                sdLoginRequest.ClientId = m_WSUserName;
                sdLoginRequest.ClientSecret = m_WSPassword;

                string inputJson = JsonConvert.SerializeObject(sdLoginRequest);

                // TrimEnd prevents a double slash when the configured address ends with '/'.
                string URL = m_WSAddress.TrimEnd('/') + "/api/v1/Authentication";
                string response = web.UploadString(URL, inputJson);

                SDLoginResponse sdLoginResponse = JsonConvert.DeserializeObject<SDLoginResponse>(response);
                m_AccessToken = sdLoginResponse.AccessToken;
                m_TokenType = sdLoginResponse.TokenType;

                return sdLoginResponse;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Asks the service whether the delivery message in order.Notes needs a sample at this
        /// quarry and location. It returns false when the address or Notes is empty, and it also
        /// returns false after logging any failure, including login errors. Convert.ToBoolean
        /// accepts "true" or "false" in any letter case, so any other response text throws and ends
        /// up as false.
        /// </summary>
        public bool SampleRequired(Order order)
        {
            try
            {
                if (string.IsNullOrEmpty(m_WSAddress) | string.IsNullOrEmpty(order.Notes))
                    return false;

                Login();

                WebClient web = new WebClient();
                web.Headers[HttpRequestHeader.Authorization] = m_TokenType + " " + m_AccessToken;
                web.Headers[HttpRequestHeader.ContentType] = "text/plain";
                web.Encoding = Encoding.UTF8;

                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);

                string URL = m_WSAddress.TrimEnd('/') + "/api/v1/Samples/issample";
                string response = web.DownloadString(URL + String.Format("?measuringParty={0}&measuringLocation={1}&deliveryMessageNumber={2}", order.Department.QuarryNo, order.Department.QuarryLocationNo, order.Notes));
    
                return Convert.ToBoolean(response);
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface SkogData", "Sample required", ex.Message, BOLibrary.CurrentDepartment, null);
                return false;
            }
        }

        public bool ValidDeliveryNumber(string number)
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface SkogData", "Valid delivery number", ex.Message, BOLibrary.CurrentDepartment, null);
                return false;
            }
        }

        /// <summary>
        /// Fetches the delivery message by number and checks that its consignee matches this
        /// department. It then finds the consignor as a client in the department's company, or
        /// creates and saves one. A mismatch throws InvalidOperationException, which reaches the
        /// caller. Any other failure is logged and gives null, as does an empty service address.
        /// </summary>
        public Client GetClientFromDelivery(string number)
        {
            try
            {
                if (string.IsNullOrEmpty(m_WSAddress))
                    return null;

                Login();

                WebClient web = new WebClient();
                web.Headers[HttpRequestHeader.Authorization] = m_TokenType + " " + m_AccessToken;
                web.Headers[HttpRequestHeader.ContentType] = "application/json-patch+json";
                web.Encoding = Encoding.UTF8;

                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);

                string URL = m_WSAddress.TrimEnd('/') + "/api/v1/ReferenceData/deliverymessages/" + number;
                string response = web.DownloadString(URL);
                SDDeliveryResponse delivery = JsonConvert.DeserializeObject<SDDeliveryResponse>(response);

                // Compares only digits taken before the first '-' of the consignee value, with
                // leading zeros dropped from both sides. For example, consignee "00123-X" gives
                // "00123", which becomes "123" and matches a department RefNo of 123.
                if(m_Department.RefNo.ToString().TrimStart('0') != new string(delivery.Consignee.Value.Split('-')[0].Where(x => Char.IsDigit(x)).ToArray()).TrimStart('0'))
                    throw new InvalidOperationException("Ugyldig fraktbrev for denne avdelingen!"); 

                GenericCollection clientCollection = new GenericCollection("Clients");
                // Clients are matched by the digits of the consignor value before its first '-',
                // so consignor "0456-Y" looks up RefNo 0456.
                clientCollection.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString() + " AND RefNo = " + new string(delivery.Consignor.Value.Split('-')[0].Where(x => Char.IsDigit(x)).ToArray());
                clientCollection.ReadCollection();

                Client client = null;
                if (clientCollection.Count > 0)
                    client = (Client)clientCollection[0];
                else
                {
                    // A new client takes that digit string as its RefNo, uses the consignor
                    // description as its name, and joins the company's first client group when any
                    // group exists.
                    client = new Client();
                    client.RefNo = Convert.ToInt32(new string(delivery.Consignor.Value.Split('-')[0].Where(x => Char.IsDigit(x)).ToArray()));
                    client.Name = delivery.Consignor.Description;
                    client.Payment = false;
                    client.ClientType = ClientType.Standard;
                    client.Company = m_Department.Company;

                    GenericCollection clientGroupCollection = new GenericCollection("ClientGroups");
                    clientGroupCollection.Criteria = "RecordDeleted = 0 AND CompanyID = " + m_Department.Company.ID.ToString();
                    clientGroupCollection.ReadCollection();
                    if (clientGroupCollection.Count > 0)
                        client.ClientGroup = clientGroupCollection[0] as ClientGroup;

                    client.Write();
                }

                return client;
            }
            catch (InvalidOperationException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface SkogData", "Get client", ex.Message, BOLibrary.CurrentDepartment, null);
                return null;
            }
        }

        /// <summary>
        /// Posts the first order line's gross and tare weights to the Weight endpoint, using the
        /// token stored by a previous Login. When the database unit ID is 1, both weights are
        /// multiplied by 1000 before rounding to int, so a gross of 12.345 becomes 12345.
        /// </summary>
        public void SendWeight(Order order)
        {
            var rClient = new RestClient(m_WSAddress.TrimEnd('/') + "/api/v1");
            SDWeight sdWeight = new SDWeight()
            {
                deliveryMessageNumber = order.Notes,
                grossWeight = Convert.ToInt32(order.Lines[0].Brut * (BOLibrary.DatabaseMU.ID == 1 ? 1000 : 1)),
                tareWeight = Convert.ToInt32(order.Lines[0].Tara * (BOLibrary.DatabaseMU.ID == 1 ? 1000 : 1)),
                measuringDate = order.S2_Datetime,
                sendersReference = order.VehicleRegNo,
                measuringParty = new SDMeasuringParty() { value = order.Department.QuarryNo.ToString() },
                measuringLocation = new SDMeasuringLocation() { value = order.Department.QuarryLocationNo.ToString() }
            };

            var rRequest = new RestRequest("Weight", DataFormat.Json);
            rRequest.AddHeader("Authorization", m_TokenType + " " + m_AccessToken);
            rRequest.AddJsonBody(new RestSharp.Serialization.Json.JsonSerializer().Serialize(sdWeight));

            // On failure, the message is the response body, or the text inside the first [...]
            // with quotes removed when the body mentions "errors". For example,
            // {"errors":{"n":["Bad number"]}} gives Bad number. If the brackets are missing,
            // Substring throws and the raw body is kept.
            var rResponseCreated = rClient.Post<SDError>(rRequest);
            if (!rResponseCreated.IsSuccessful)
            {
                string error = rResponseCreated.Content;
                if (rResponseCreated.Content.Contains("errors"))
                {
                    try
                    {
                        error = rResponseCreated.Content.Substring(rResponseCreated.Content.IndexOf("[") + 1, rResponseCreated.Content.IndexOf("]") - rResponseCreated.Content.IndexOf("[") - 1).Replace("\"", String.Empty);
                    }
                    catch { }
                }
                throw new Exception(error);
            }
        }

        /// <summary>
        /// Writes one semicolon-separated line to WorkingPath\&lt;DepRunningNo&gt;.csv in code page
        /// 1252, overwriting any existing file. Nothing is written when WorkingPath is empty or the
        /// client's group does not have Flag1 set. Failures are logged and not rethrown.
        /// </summary>
        private void ExportFile(Order order)
        {
            try
            {
                if (string.IsNullOrEmpty(WorkingPath) || !order.Client.ClientGroup.Flag1)
                    return;

                string fullpath = WorkingPath + "\\" + order.DepRunningNo.ToString() + ".csv";

                Encoding encodingWin = Encoding.GetEncoding(1252);
                TextWriter writer = new StreamWriter(fullpath, false, encodingWin);

                // The timestamp is the delivery date when one is set (not DateTime.MinValue),
                // otherwise the second weighing time, formatted with a two-digit year and no
                // separators.
                writer.Write(order.DeliveryDate != DateTime.MinValue ? order.DeliveryDate.ToString("yyMMddHHmmss") : order.S2_Datetime.ToString("yyMMddHHmmss"));
                writer.Write(";");
                writer.Write(TrimTo(order.Haulier.OrgNo.PadLeft(0), 9));
                writer.Write(";");
                writer.Write(TrimTo(order.Haulier.RefNo.ToString().PadLeft(0), 7));
                writer.Write(";");
                writer.Write(TrimTo(order.VehicleRegNo.Replace(" ", string.Empty).PadLeft(0), 7));
                writer.Write(";");
                writer.Write("B8PELLETS");
                writer.Write(";");
                // Total net weight uses three decimals and an invariant '.' separator, so 24.5 is
                // written as "24.500".
                writer.Write(TrimTo(order.Lines.TotalNet().ToString("#0.000", System.Globalization.CultureInfo.InvariantCulture).PadLeft(0), 6));
                writer.Write(";");
                writer.Write(TrimTo("SILO1".PadLeft(0), 4));
                writer.Write(";");
                writer.Write(TrimTo(order.Client.Fax2.PadLeft(0), 7));
                writer.Write(";");
                writer.Write("250");

                writer.Flush();
                writer.Close();
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface SkogData", "Error exporting file", ex.Message, BOLibrary.CurrentDepartment, null);
            }
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Login request body, serialized as client_id and client_secret.
    /// </summary>
    public class SDLoginRequest
    {
        [JsonProperty("client_id")]
        public string ClientId { get; set; }
        [JsonProperty("client_secret")]
        public string ClientSecret { get; set; }
    }

    /// <summary>
    /// Login response; AccessToken and TokenType are kept by Login, and ExpiresIn is read but not
    /// used by the shown code.
    /// </summary>
    public class SDLoginResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
        [JsonProperty("token_type")]
        public string TokenType { get; set; }
        [JsonProperty("expires_in")]
        public long ExpiresIn { get; set; }
    }

    /// <summary>
    /// Weight request body, sent with its property names unchanged; measuringParty and
    /// measuringLocation wrap the department's quarry number and location number as strings.
    /// </summary>
    public class SDWeight
    {
        public int grossWeight { get; set; }
        public int tareWeight { get; set; }
        public string deliveryMessageNumber { get; set; }
        public string sendersReference { get; set; }
        public SDMeasuringParty measuringParty { get; set; }
        public SDMeasuringLocation measuringLocation { get; set; }
        public DateTime measuringDate { get; set; }
    }

    public class SDMeasuringParty
    {
        public string value { get; set; }
    }

    public class SDMeasuringLocation
    {
        public string value { get; set; }
    }

    /// <summary>
    /// Response type given to the Weight POST; SendWeight builds its error text from the raw body,
    /// not from these members.
    /// </summary>
    public class SDError
    {
        public string type { get; set; }
        public string title { get; set; }
        public int status { get; set; }
        public string instance { get; set; }
        public SDErrors errors { get; set; }
    }

    public class SDErrors
    {
        public List<string> error { get; set; }
    }

    /// <summary>
    /// Delivery message returned by the reference-data endpoint; GetClientFromDelivery reads
    /// Consignee.Value, Consignor.Value and Consignor.Description.
    /// </summary>
    public class SDDeliveryResponse
    {
        [JsonProperty("number")]
        public long Number { get; set; }

        [JsonProperty("measuringInstructionNumber")]
        public long MeasuringInstructionNumber { get; set; }

        [JsonProperty("measuringInstructionIssuer")]
        public Carrier MeasuringInstructionIssuer { get; set; }

        [JsonProperty("consignor")]
        public Carrier Consignor { get; set; }

        [JsonProperty("consignee")]
        public Carrier Consignee { get; set; }

        [JsonProperty("carrier")]
        public Carrier Carrier { get; set; }

        [JsonProperty("billOfLadingMark")]
        public string BillOfLadingMark { get; set; }

        [JsonProperty("purchaseOrderIdentifier")]
        public long PurchaseOrderIdentifier { get; set; }

        [JsonProperty("assortment")]
        public long Assortment { get; set; }

        [JsonProperty("transportedQuantity")]
        public TransportedQuantity TransportedQuantity { get; set; }

        [JsonProperty("measuringDocumentNumber")]
        public string MeasuringDocumentNumber { get; set; }

        [JsonProperty("reservation")]
        public object Reservation { get; set; }
    }

    /// <summary>
    /// Party reference used for several delivery-message roles; the shown code reads a numeric code
    /// before the first '-' in Value and uses Description as a display name.
    /// </summary>
    public class Carrier
    {
        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }
    }
    public class TransportedQuantity
    {
        [JsonProperty("value")]
        public long Value { get; set; }

        [JsonProperty("unit")]
        public string Unit { get; set; }
    }
}
