/*
 * Exports weighed orders to a remote accounting REST API after an OAuth authorization-code login.
 * One of the three authenticate methods must run first; on success each stores an access token in
 * m_AccessToken, and every export, lookup and create request sends it as a Bearer header.
 * EndWeighings posts the lines of a group of orders as one sales order, while EndWeighingsDFD
 * posts them as one customer invoice with DFD orders negated. Both resolve remote customer and
 * article ids through GetClient and GetProduct, which create the record when the lookup finds
 * none. On a successful post the exported lines are stamped and written back; on failure the
 * response body is logged and the lines stay unstamped, while SimpleServer catches the login
 * redirect for AuthenticateEx and the V_ classes carry JSON payloads.
 */
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Net.Http;
using System.Net;
using TelreTia.Common.RemoteOrders;
using System.Drawing;
using Microsoft.Win32;
using RestSharp;
using RestSharp.Serialization;
using RestSharp.Serialization.Json;
using System.Text;
using System.Web;
using System.Threading;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// The base class input and output overrides do nothing here; the work is done by the public
    /// authenticate and export methods, using settings read once per instance in the constructor.
    /// </summary>
    public class RemoteOrderVismaEA : RemoteOrder
    {
        /// <summary>
        /// Base address of the accounting API, on which the orders, invoices, customers, articles,
        /// units and terms requests are all built.
        /// </summary>
        private string m_WSAddress;
        /// <summary>
        /// Used as the identity server base address, both for the authorize URL and for the
        /// connect/token request.
        /// </summary>
        private string m_WSUserType;
        /// <summary>
        /// Sent as client_id in the authorize URL and as the user part of the Basic credentials on
        /// token requests.
        /// </summary>
        private string m_WSUserName;
        /// <summary>
        /// First semicolon-separated part of the WSPassword setting, paired with m_WSUserName in
        /// the Basic header of token requests.
        /// </summary>
        private string m_WSPassword;
        /// <summary>
        /// Second part of WSPassword; typed into the sign-in page by the DocumentCompleted handler
        /// in Authenticate.
        /// </summary>
        private string m_VismaUserName;
        /// <summary>
        /// Third part of WSPassword; written into the password field of the sign-in page.
        /// </summary>
        private string m_VismaPassword;
        private Department m_Department;
        /// <summary>
        /// Empty until an authenticate method succeeds, so one of them must run before any export
        /// call.
        /// </summary>
        private string m_AccessToken = string.Empty;

        /// <summary>
        /// Reads every connection setting for the department, passing a default for each. The
        /// WSPassword value is split on ';' and must hold at least three parts, secret then login
        /// then password; with fewer the indexing below throws IndexOutOfRangeException, and parts
        /// past the third are ignored.
        /// </summary>
        public RemoteOrderVismaEA(Department department, bool importLocally) : base(department, importLocally)
        {
            this.m_WSAddress = Engine.GetDBSettings(department.ID, "WSUrl", "https://eaccountingapi-sandbox.test.vismaonline.com/v2");
            this.m_WSUserType = Engine.GetDBSettings(department.ID, "WSUserType", "https://identity-sandbox.test.vismaonline.com");
            this.m_WSUserName = Engine.GetDBSettings(department.ID, "WSLogin", "CLIENT_ID");
            string[] userCredentials = Engine.GetDBSettings(department.ID, "WSPassword", "CLIENT_SECRET;eaccounting.user@mail.example;PASSWORD").Split(';');
            this.m_WSPassword = userCredentials[0];
            this.m_VismaUserName = userCredentials[1];
            this.m_VismaPassword = userCredentials[2];
            this.m_Department = department;

            this.ProcessPrimaryData = false;
        }

        /// <summary>
        /// Always returns false, so this handler never reports a remote order as present.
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
        /// Produces no external order: the result is always null.
        /// </summary>
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }

        /// <summary>
        /// This and the following overrides have empty bodies, so the base class flow reads, builds
        /// and writes nothing through them.
        /// </summary>
        protected override void ProcessOtherInputFields(Order order)
        {
        }

        protected override void ProcessOutput()
        {
        }

        public override void Dispose()
        {
        }

        public override void ReadRemoteOrders()
        {
        }

        protected override void BuildFields()
        {
        }

        /// <summary>
        /// Signs in through an embedded browser dialog and trades the returned authorization code
        /// for an access token. Returns true only when the Navigated handler obtains a token and
        /// sets DialogResult to OK, which closes the modal form; if the user closes the window
        /// instead, including after a failed token request, ShowDialog gives Cancel and the method
        /// returns false.
        /// </summary>
        public bool Authenticate()
        {
            Form authenticateForm = new Form()
            {
                Size = new Size(800, 900),
                StartPosition = FormStartPosition.CenterScreen,
                Text = "Visma Online",
                FormBorderStyle = FormBorderStyle.SizableToolWindow
            };
            // Writes the browser emulation registry value before the WebBrowser below is created.
            SetWebBrowserCompatibilityMode();

            WebBrowser browser = new WebBrowser() { Dock = DockStyle.Fill };
            browser.ScriptErrorsSuppressed = true;
            authenticateForm.Controls.Add(browser);
            // Runs after each page load and pre-fills the sign-in form; a page without a username
            // element is left untouched, and the password is skipped when that element is missing.
            browser.DocumentCompleted += (s, e) =>
            {
                HtmlDocument document = browser.Document;
                var usernameInput = document.GetElementById("username");
                var passwordInput = document.GetElementById("password");
                var button = document.GetElementById("btn btn-primary");
                if (usernameInput == null) return;
                
                // A space and a raised onKeyPress come before the real value is written; the
                // password field gets the same sequence.
                usernameInput.SetAttribute("value", " ");
                usernameInput.RaiseEvent("onKeyPress");
                usernameInput.SetAttribute("value", this.m_VismaUserName);
                if (passwordInput == null) return;
                passwordInput.SetAttribute("value", " ");
                passwordInput.RaiseEvent("onKeyPress");
                passwordInput.SetAttribute("value", this.m_VismaPassword);
                // The button is looked up by the id text 'btn btn-primary' and only enabled, never
                // clicked, so the user still submits the form.
                if (button != null)
                    button.Enabled = true;
            };
             // Fires for every navigation, intermediate redirects included; only a URL carrying a
             // code query parameter triggers the token exchange.
             browser.Navigated += (s, e) =>
            {
                var redirectURL = "https://localhost:44300/callback";
                bool exit = false;
                string code = null;
                Debug.WriteLine(e.Url.AbsoluteUri.ToString());
                //This event is called numerous times, this checks for the code
                if (e.Url.ToString().Contains("?code"))
                {
                    // For a redirect ending in callback?code=abc&state=code, parsing the query
                    // part gives code = abc.
                    var qscoll = HttpUtility.ParseQueryString(e.Url.Query);
                    code = qscoll["code"];
                    if (!string.IsNullOrEmpty(code))
                        exit = true;
                    if (!exit) return;
                    // The Basic credentials are base64 of 'clientId:secret', the client
                    // authentication form used by the OAuth token endpoint.
                    string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Format("{0}:{1}", m_WSUserName, m_WSPassword)));
                    var Client = new RestClient(m_WSUserType);
                    Client.Timeout = -1;
                    var request = new RestRequest("connect/token", Method.POST);
                    request.AddHeader("Authorization", "basic " + credentials);
                    request.AddHeader("Content-Type", "application/x-www-form-urlencoded;charset=UTF-8");
                    request.AddParameter("grant_type", "authorization_code");
                    request.AddParameter("code", code);
                    // redirect_uri must match the one sent in the authorize URL; this value has no
                    // trailing slash, so TrimEnd changes nothing here.
                    request.AddParameter("redirect_uri", redirectURL.TrimEnd('/'));
                    var response = Client.Execute<V_AccessToken>(request);
                    // On success the token is kept and setting DialogResult closes the dialog;
                    // otherwise the dialog stays open on the callback page.
                    if (response.IsSuccessful && response.Data.access_token != null)
                    {
                        m_AccessToken = response.Data.access_token;
                        authenticateForm.DialogResult = DialogResult.OK;
                    }
                }
            };
            // The authorize URL carries the client id, the scopes including offline_access, the
            // URL-encoded local callback as redirect_uri and the fixed state text 'code'.
            string url = m_WSUserType + "/connect/authorize?response_type=code&state=code&client_id=" + m_WSUserName + "&scope=ea%3Aapi%20ea%3Asales%20ea%3Apurchase%20ea%3Aaccounting%20offline_access&redirect_uri=https%3A%2F%2Flocalhost%3A44300%2Fcallback";
            browser.Navigate(url);
            return authenticateForm.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Reads the major version from a throwaway WebBrowser, maps it to a value and stores that
        /// as a DWORD under the current user's FEATURE_BROWSER_EMULATION key, named after this
        /// executable's file name. Versions 11 and above, and any below 8, keep the initial value.
        /// </summary>
        private void SetWebBrowserCompatibilityMode()
        {
            uint internetExplorerMode = 11001;
            using (var Browser = new WebBrowser())
            {
                int ieVersion = Browser.Version.Major;
                if (ieVersion >= 11)
                    internetExplorerMode = 11001;
                else if (ieVersion == 10)
                    internetExplorerMode = 10001;
                else if (ieVersion == 9)
                    internetExplorerMode = 9999;
                else if (ieVersion == 8)
                    internetExplorerMode = 8888;
            }
            // CreateSubKey opens the key when it exists and creates it otherwise, so the first run
            // writes the value too.
            using (RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION"))
            {
                registryKey.SetValue(Path.GetFileName(Application.ExecutablePath), internetExplorerMode, RegistryValueKind.DWord);
                registryKey.Close();
            }
        }

        /// <summary>
        /// Same code-for-token exchange as Authenticate, but the authorize URL opens in the default
        /// system browser and a one-shot local HTTP listener catches the redirect. Returns false
        /// when no code arrives within the wait, true with a stored token on success, and throws
        /// with the response body when the token request fails.
        /// </summary>
        public bool AuthenticateEx()
        {
            // HttpListener prefixes must end in '/', which is why this address carries a trailing
            // slash that the authorize URL does not.
            string callback = "https://localhost:44300/callback/";
            string url = m_WSUserType + "/connect/authorize?response_type=code&state=code&client_id=" + m_WSUserName + "&scope=ea%3Aapi%20ea%3Asales%20ea%3Apurchase%20ea%3Aaccounting%20offline_access&redirect_uri=https%3A%2F%2Flocalhost%3A44300%2Fcallback";
            string authorizationCode = null;
            // Set by the listener thread once the callback request is read, releasing the wait
            // below.
            var resetEvent = new ManualResetEvent(false);
            using (SimpleServer.Create(callback, context =>
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Visma eAccounting", "Callback", context.Request.Url.AbsolutePath, m_Department, null, string.Empty);
                // RawUrl keeps the path, so for '/callback?code=abc&state=code' the first parsed
                // key is '/callback?code' and its value abc is the code.
                var qscoll = HttpUtility.ParseQueryString(context.Request.RawUrl);
                authorizationCode = qscoll["/callback?code"];
                resetEvent.Set();
            }))
            {
                Process.Start(url);
                // Waits at most 60000 ms, one minute; leaving the using block then disposes the
                // server whether or not the callback came.
                resetEvent.WaitOne(60000);
            }
            if (string.IsNullOrEmpty(authorizationCode)) return false;
            string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Format("{0}:{1}", m_WSUserName, m_WSPassword)));
            var Client = new RestClient(m_WSUserType);
            Client.Timeout = -1;
            var request = new RestRequest("connect/token", Method.POST);
            request.AddHeader("Authorization", "basic " + credentials);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded;charset=UTF-8");
            request.AddParameter("grant_type", "authorization_code");
            request.AddParameter("code", authorizationCode);
            // TrimEnd removes the listener's trailing slash so redirect_uri matches the value sent
            // in the authorize URL.
            request.AddParameter("redirect_uri", callback.TrimEnd('/'));
            var response = Client.Execute<V_AccessToken>(request);
            if (response.IsSuccessful && response.Data.access_token != null)
            {
                m_AccessToken = response.Data.access_token;
                return true;
            }
            throw new Exception("Error authenticating: " + response.Content);
        }

        /// <summary>
        /// Hands login to the VismaEAAuth dialog, passing it the identity base address, client id
        /// and secret; on OK its Token becomes the access token, otherwise the token is left as it
        /// was and false is returned.
        /// </summary>
        public bool AuthenticateWV()
        {
            VismaEAAuth frmAuth = new VismaEAAuth();
            frmAuth.m_WSUserType = m_WSUserType;
            frmAuth.m_WSUserName = m_WSUserName;
            frmAuth.m_WSPassword = m_WSPassword;
            if (frmAuth.ShowDialog().Equals(DialogResult.OK))
            {
                m_AccessToken = frmAuth.Token;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Posts every line of the given orders as one sales order. The first order supplies the
        /// customer and the reference, so the sequence must not be empty: FirstOrDefault would give
        /// null and reading its Client throws NullReferenceException. Returns whether the post
        /// succeeded.
        /// </summary>
        public bool EndWeighings(IEnumerable<Order> grpOrders, DateTime exportDate)
        {
            Order ref1 = grpOrders.FirstOrDefault();
            V_Order order = new V_Order();
            order.Id = Guid.Empty.ToString();
            order.Number = 1;
            order.Amount = 0;
            order.CustomerId = GetClient(ref1.Client);
            order.CurrencyCode = "NOK";
            // CreatedUtc takes today's local date, while the order, delivery and shipped dates
            // come from exportDate.
            order.CreatedUtc = DateTime.Now.Date.ToString("yyyy-MM-dd");
            order.VatAmount = 0;
            order.DeliveredAmount = 0;
            order.DeliveredVatAmount = 0;
            order.EuThirdParty = false;
            order.OrderDate = exportDate.ToString("yyyy-MM-dd");
            order.Status = 2;
            order.RotReducedInvoicingType = 0;
            order.ReverseChargeOnConstructionServices = false;
            order.DeliveryDate = exportDate.Date.ToString("yyyy-MM-dd");
            order.ShippedDateTime = exportDate.Date.ToString("yyyy-MM-dd");

            // A new project gives an empty reference; otherwise it reads 'refNo - projectName'.
            order.YourReference = ref1.Project.IsNew ? string.Empty : string.Format("{0} - {1}", ref1.ProjectRefNo, ref1.ProjectName);

            order.Rows = new List<V_OrderRow>();

            // Line numbers run from 0 across all orders in the group, so two orders of three lines
            // each give rows 0 to 5.
            int rndNumber = 0;
            decimal vatAmount = 0;
            decimal amount = 0;
            foreach (Order grpOrder in grpOrders)
            {
                foreach (OrderLine ol in grpOrder.Lines)
                {
                    var row = new V_OrderRow();
                    row.Id = Guid.Empty.ToString();
                    row.LineNumber = rndNumber++;
                    row.ArticleId = GetProduct(ol.Product);
                    row.IsTextRow = false;
                    // The date shown is DeliveryDate, or S2_Datetime when DeliveryDate is
                    // DateTime.MinValue, formatted dd/MM/yyyy.
                    row.Text = string.Concat(ol.ProductName,
                        "     REF - ", grpOrder.VehicleRegNo, " / ", grpOrder.DepRunningNo, " / ",
                        (grpOrder.DeliveryDate != DateTime.MinValue ? grpOrder.DeliveryDate : grpOrder.S2_Datetime).ToString("dd/MM/yyyy"),
                        " / " , grpOrder.Notes);
                    row.UnitPrice = (double)ol.ProdUnitPrice;
                    // Net is sent when the unit category and the calc formula are both 0; every
                    // other combination sends M3stk.
                    row.Quantity = (double)((ol.Product.Unit.Category == 0 && ol.CalcFormula == 0) ? ol.Net : ol.M3stk);
                    row.DeliveredQuantity = (double)((ol.Product.Unit.Category == 0 && ol.CalcFormula == 0) ? ol.Net : ol.M3stk);
                    row.IsWorkCost = false;
                    row.EligibleForReverseChargeOnVat = false;
                    // Only percent discounts carry over, as a fraction: a DiscountValue of 10
                    // gives 0.1, and other discount types send 0.
                    row.DiscountPercentage = ol.DiscountType == DiscountType.Percent ? (double)(ol.DiscountValue / 100) : 0;
                    order.Rows.Add(row);
                }
                // Each order's totals are rounded to 2 decimals away from zero before summing, so
                // 10.005 becomes 10.01; the sum can differ from rounding the grand total once.
                vatAmount += Math.Round(grpOrder.Lines.TotalVAT(), 2, MidpointRounding.AwayFromZero);
                amount += Math.Round(grpOrder.Lines.TotalOrder(), 2, MidpointRounding.AwayFromZero);
            }
            // Delivered amounts are set equal to the ordered amounts after the loop has summed
            // them.
            order.DeliveredVatAmount = order.VatAmount = (double)vatAmount;
            order.DeliveredAmount = order.Amount = (double)amount;

            var Client = new RestClient(m_WSAddress);
            Client.Timeout = -1;
            var request = new RestRequest("orders", DataFormat.Json);
            request.AddHeader("Authorization", "Bearer " + m_AccessToken);
            request.AddJsonBody(new JsonSerializer().Serialize(order));
            var response = Client.Post(request);
            // A failed post is logged with the response body and no line is stamped, so the same
            // lines can be exported again; on success each line gets the current time in
            // ExportedID and is written back.
            if (!response.IsSuccessful)
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Visma eAccounting", "Error exporting", response.Content, m_Department, null, string.Empty);
            else
            {
                foreach (Order grpOrder in grpOrders)
                {
                    foreach (OrderLine ol in grpOrder.Lines)
                    {
                        ol.ExportedID = DateTime.Now;
                        ol.Write();
                    }
                }
            }
            return response.IsSuccessful;
        }

        /// <summary>
        /// Posts the lines of the given orders as one customer invoice. Orders with DFD set have
        /// quantities, net amounts and totals negated, and the first order's DFD flag marks the
        /// whole invoice as a credit invoice. Like EndWeighings it needs at least one order and
        /// stamps lines only on success.
        /// </summary>
        public bool EndWeighingsDFD(IEnumerable<Order> grpOrders)
        {
            Order ref1 = grpOrders.FirstOrDefault();

            var Client = new RestClient(m_WSAddress);
            Client.Timeout = -1;
            var request = new RestRequest("termsofpayments", DataFormat.Json);
            request.AddHeader("Authorization", "Bearer " + m_AccessToken);
            request.AddParameter("$filter", "NumberOfDays eq 14");
            var response = Client.Get<V_TermsOfPayments>(request);
            // Takes the first 14-day terms entry; an empty result makes this index throw before
            // anything is posted.
            V_TermsOfPayment wPayment = response.Data.Data[0];

            V_Invoice invoice = new V_Invoice();
            invoice.Id = Guid.Empty.ToString();
            invoice.CustomerId = GetClient(ref1.Client);
            invoice.CurrencyCode = "NOK";
            invoice.CreatedUtc = DateTime.Now.Date.ToString("yyyy-MM-dd");
            invoice.TotalVatAmount = 0;
            invoice.TotalAmount = 0;
            invoice.CurrencyRate = 1;
            invoice.EuThirdParty = false;
            // Invoice, creation and delivery dates all come from the current clock, since this
            // method takes no export date.
            invoice.InvoiceDate = DateTime.Now.Date.ToString("yyyy-MM-dd");
            invoice.RotReducedInvoicingType = 0;
            invoice.ReverseChargeOnConstructionServices = false;
            invoice.DeliveryDate = DateTime.Now.ToString("yyyy-MM-dd");
            invoice.YourReference = ref1.Project.IsNew ? string.Empty : string.Format("{0} - {1}", ref1.ProjectRefNo, ref1.ProjectName);
            invoice.IsCreditInvoice = ref1.DFD;
            invoice.RotPropertyType = 1;
            invoice.TermsOfPaymentId = wPayment.Id;
            invoice.VoucherId = Guid.Empty.ToString();
            invoice.Rows = new List<V_InvoiceRow>();

            int rndNumber = 0;
            decimal vatAmount = 0;
            decimal amountVat = 0;
            decimal amountNoVat = 0;
            foreach (Order grpOrder in grpOrders)
            {
                foreach (OrderLine ol in grpOrder.Lines)
                {
                    var row = new V_InvoiceRow();
                    row.Id = Guid.Empty.ToString();
                    row.LineNumber = rndNumber++;
                    row.ArticleId = GetProduct(ol.Product);
                    row.IsTextRow = false;
                    row.Text = string.Concat(ol.ProductName,
                        "     REF - ", grpOrder.VehicleRegNo, " / ", grpOrder.DepRunningNo, " / ",
                        (grpOrder.DeliveryDate != DateTime.MinValue ? grpOrder.DeliveryDate : grpOrder.S2_Datetime).ToString("dd/MM/yyyy"),
                        " / ", grpOrder.Notes);
                    row.UnitPrice = (double)ol.ProdUnitPrice;
                    // A DFD order line with 12.5 net gives Quantity -12.5; the same line in a
                    // normal order gives 12.5.
                    row.Quantity = ((grpOrder.DFD ? -1 : 1) * (double)((ol.Product.Unit.Category == 0 && ol.CalcFormula == 0) ? ol.Net : ol.M3stk));
                    // The VAT rate is sent as a fraction: 25 becomes 0.25.
                    row.PercentVat = (double)ol.VATPercent/100;
                    row.AmountNoVat = ((grpOrder.DFD ? -1 : 1) * (double)ol.TotalNetPrice());
                    row.IsWorkCost = false;
                    row.DiscountPercentage = ol.DiscountType == DiscountType.Percent ? (double)(ol.DiscountValue / 100) : 0;
                    invoice.Rows.Add(row);
                }
                // Per order, VAT, total with VAT and total minus VAT are each rounded to 2
                // decimals and signed; a DFD order with total 125 and VAT 25 adds -25, -125 and
                // -100.
                vatAmount += (grpOrder.DFD ? -1 : 1) * Math.Round(grpOrder.Lines.TotalVAT(), 2, MidpointRounding.AwayFromZero);
                amountVat += (grpOrder.DFD ? -1 : 1) * Math.Round(grpOrder.Lines.TotalOrder(), 2, MidpointRounding.AwayFromZero);
                amountNoVat += (grpOrder.DFD ? -1 : 1) * Math.Round(grpOrder.Lines.TotalOrder() - grpOrder.Lines.TotalVAT(), 2, MidpointRounding.AwayFromZero);
            }
            invoice.TotalVatAmountInvoiceCurrency = invoice.TotalVatAmount = (double)vatAmount;
            invoice.TotalAmountInvoiceCurrency = invoice.TotalAmount = (double)amountVat;
            // One VAT specification carries the whole net and VAT sums at a fixed 0.25 rate,
            // whatever PercentVat the rows have.
            V_VatSpecification vatSpecification = new V_VatSpecification();
            vatSpecification.AmountInvoiceCurrency = (double)amountNoVat;
            vatSpecification.VatAmountInvoiceCurrency = (double)vatAmount;
            vatSpecification.VatPercent = 0.25;
            invoice.VatSpecification = new List<V_VatSpecification>() { vatSpecification };

            // A new client and request replace those used for the terms lookup.
            Client = new RestClient(m_WSAddress);
            Client.Timeout = -1;
            request = new RestRequest("customerinvoices", DataFormat.Json);
            request.AddHeader("Authorization", "Bearer " + m_AccessToken);
            request.AddJsonBody(new JsonSerializer().Serialize(invoice));
            var postResponse = Client.Post(request);
            if (!postResponse.IsSuccessful)
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Visma eAccounting", "Error exporting", postResponse.Content, m_Department, null, string.Empty);
            else
            {
                foreach (Order grpOrder in grpOrders)
                {
                    foreach (OrderLine ol in grpOrder.Lines)
                    {
                        ol.ExportedID = DateTime.Now;
                        ol.Write();
                    }
                }
            }

            return postResponse.IsSuccessful;
        }

        /// <summary>
        /// Returns the remote customer id for the local client, matched on CustomerNumber equal to
        /// RefNo among active customers. With no match a customer is created on the first 14-day
        /// payment terms and the id from the create response is returned, so a later call for the
        /// same RefNo finds it instead of creating another.
        /// </summary>
        private string GetClient(Client wClient)
        {
            string response = string.Empty;

            var Client = new RestClient(m_WSAddress);
            Client.Timeout = -1;
            var request = new RestRequest("customers", DataFormat.Json);
            request.AddHeader("Authorization", "Bearer " + m_AccessToken);
            // RefNo is quoted in the OData filter: RefNo 1001 gives CustomerNumber eq '1001' and
            // IsActive.
            request.AddParameter("$filter", string.Format("CustomerNumber eq '{0}' and IsActive", wClient.RefNo));
            var cresponse = Client.Get<V_Customers>(request);

            // A null Data, as from a failed or unparsed response, is treated like an empty match
            // list and leads to creation.
            if (cresponse.Data == null || cresponse.Data.Data.Count == 0)
            {
                request = new RestRequest("termsofpayments", DataFormat.Json);
                request.AddHeader("Authorization", "Bearer " + m_AccessToken);
                request.AddParameter("$filter", "NumberOfDays eq 14");
                var tresponse = Client.Get<V_TermsOfPayments>(request);
                V_TermsOfPayment wPayment = tresponse.Data.Data[0];

                V_Customer customer = new V_Customer()
                {
                    Id = Guid.Empty.ToString(),
                    IsActive = true,
                    CustomerNumber = wClient.RefNo.ToString(),
                    Name = wClient.Name,
                    InvoiceAddress1 = wClient.Address1,
                    InvoiceCity = wClient.PostCode.PostOffice,
                    InvoicePostalCode = wClient.PostCode.Code,
                    TermsOfPaymentId = wPayment.Id
                };

                request = new RestRequest("customers", DataFormat.Json);
                request.AddHeader("Authorization", "Bearer " + m_AccessToken);
                request.AddJsonBody(new JsonSerializer().Serialize(customer));
                var aresponse = Client.Post<V_Customer>(request);
                response = aresponse.Data.Id;
            }
            else
                response = cresponse.Data.Data[0].Id;

            return response;
        }

        /// <summary>
        /// Returns the remote article id matched by Number equal to the product RefNo among active
        /// articles, creating the article when none matches. Creation takes the first unit whose
        /// abbreviation equals the product's unit symbol and picks an account coding by VAT rate.
        /// </summary>
        private string GetProduct(Product wProduct)
        {
            string response = string.Empty;

            var Client = new RestClient(m_WSAddress);
            Client.Timeout = -1;
            var request = new RestRequest("articles", DataFormat.Json);
            request.AddHeader("Authorization", "Bearer " + m_AccessToken);
            request.AddParameter("$filter", string.Format("Number eq '{0}' and IsActive", wProduct.RefNo));
            var aresponse = Client.Get<V_Articles>(request);

            if (aresponse.Data.Data.Count == 0)
            {
                request = new RestRequest("units", DataFormat.Json);
                request.AddHeader("Authorization", "Bearer " + m_AccessToken);
                // Single quotes are doubled for the OData literal, so kg's becomes 'kg''s'; a null
                // symbol searches for an empty abbreviation.
                request.AddParameter("$filter", "Abbreviation eq '" + (wProduct.Unit.Symbol ?? string.Empty).Replace("'", "''") + "'");
                var uresponse = Client.Get<V_Units>(request);
                V_Unit wUnit = uresponse.Data.Data[0];

                request = new RestRequest("articleaccountcodings", DataFormat.Json);
                request.AddHeader("Authorization", "Bearer " + m_AccessToken);
                // VAT percent 25 becomes 0.25, formatted with two decimals and any comma replaced
                // by a dot so comma-decimal cultures still send 0.25.
                request.AddParameter("$filter", "VatRatePercent eq " + (wProduct.VATPercent / 100).ToString("0.00").Replace(",", "."));
                var cresponse = Client.Get<V_ArticleAccountCodings>(request);
                // Takes the first coding whose Type contains Goods; with none, CodingId stays
                // null.
                V_ArticleAccountCoding wCoding = cresponse.Data.Data.FirstOrDefault(a => a.Type.Contains("Goods"));

                // Gross price adds VAT to the net unit price: 100 at 25 percent gives 125.
                V_Article article = new V_Article()
                {
                    Id = Guid.Empty.ToString(),
                    IsActive = true,
                    Number = wProduct.RefNo.ToString(),
                    Name = wProduct.Name,
                    NetPrice = (double)wProduct.UnitPrice,
                    GrossPrice = (double)(wProduct.UnitPrice * (1 + (wProduct.VATPercent / 100))),
                    UnitId = wUnit.Id,
                    CodingId = wCoding?.Id
                };

                request = new RestRequest("articles", DataFormat.Json);
                request.AddHeader("Authorization", "Bearer " + m_AccessToken);
                request.AddJsonBody(new JsonSerializer().Serialize(article));
                var path = Client.Post<V_Article>(request);
                response = path.Data.Id;
            }
            else
                response = aresponse.Data.Data[0].Id;

            return response;
        }
    }

    /// <summary>
    /// HTTP listener that serves exactly one request: Start listens on the given prefix and a
    /// background thread blocks in GetContext, passes the context to the handler, closes the
    /// response and ends. Create builds and starts it in one step, and Dispose aborts the thread
    /// and shuts the listener.
    /// </summary>
    public class SimpleServer : IDisposable
    {
        private readonly HttpListener _listener;

        private readonly Action<HttpListenerContext> _handler;

        private Thread _processor;

        public static SimpleServer Create(string url, Action<HttpListenerContext> handler)
        {
            var server = new SimpleServer(new HttpListener() { Prefixes = { url } }, handler);
            server.Start();
            return server;
        }

        private SimpleServer(HttpListener listener, Action<HttpListenerContext> handler)
        {
            _listener = listener;
            _handler = handler;
        }

        public void Start()
        {
            // Does nothing when already listening, so a second call starts no second thread.
            if (!_listener.IsListening)
            {
                _listener.Start();

                _processor = new Thread(() =>
                {
                    // Blocks until the first request arrives; no later request is handled because
                    // the thread ends after this one.
                    var context = _listener.GetContext();
                    _handler(context);
                    // Closing the response sends it back to the browser once the handler returns.
                    context.Response.Close();
                })
                {
                    Name = "WebServer"
                };

                _processor.Start();
            }
        }

        /// <summary>
        /// The worker is aborted first, since it may still be blocked waiting for a request, then
        /// the listener is stopped and released.
        /// </summary>
        public void Dispose()
        {
            _processor.Abort();
            _listener.Stop();
            _listener.Close();
        }
    }

    /// <summary>
    /// Token response body; the snake_case property names follow the OAuth token response fields so
    /// the deserializer maps them, and only access_token is read in this file.
    /// </summary>
    public class V_AccessToken
    {
        public string access_token { get; set; }
        public int expires_in { get; set; }
        public string token_type { get; set; }
        public string refresh_token { get; set; }
        public V_AccessToken() { }
    }

    /// <summary>
    /// Paging information returned with list results: current page, page size, page and result
    /// counts, and server time.
    /// </summary>
    public class V_Meta
    {
        public int CurrentPage { get; set; }
        public int PageSize { get; set; }
        public int TotalNumberOfPages { get; set; }
        public int TotalNumberOfResults { get; set; }
        public DateTime ServerTimeUtc { get; set; }
        public V_Meta() { }
    }

    /// <summary>
    /// Terms-of-payment entry; its Id is what new customers and invoices reference, and
    /// NumberOfDays is the field the 14-day filters match.
    /// </summary>
    public class V_TermsOfPayment
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string NameEnglish { get; set; }
        public int NumberOfDays { get; set; }
        public int TermsOfPaymentTypeId { get; set; }
        public object TermsOfPaymentTypeText { get; set; }
        public bool AvailableForSales { get; set; }
        public bool AvailableForPurchase { get; set; }
        public V_TermsOfPayment() { }
    }
}
