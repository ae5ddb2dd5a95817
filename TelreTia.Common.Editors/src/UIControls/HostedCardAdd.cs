using Microsoft.Web.WebView2.Core;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TelreTia.Common.TelreTiaPay.Helpers
{
    /// <summary>
    /// Puts a card on file through the gateway's hosted card-entry page, the way HostedPayment takes a
    /// hosted payment: the page is shown in a WebView2 from the application's Html folder (served as
    /// https://telretiapay/) with the one-time key and the "Token" operation, and reports back by
    /// web message. "Canceled" raises CardAddCanceled; "HostedPaymentsResponse:" followed by the
    /// page's JSON raises CardAddComplete with the answer (gatewayResponse.token holds the stored
    /// card's token). There is one instance, created by GetHostedCardAdd and reused.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class HostedCardAdd : UserControl
    {
        private static HostedCardAdd hostedCardAdd;
        private static FullsteamClient FullsteamAPIClient;
        private static HttpClient httpClient;
        private static string Key;

        public EventHandler<TransactionCompletedArgs> CardAddComplete;
        public EventHandler CardAddCanceled;

        private Microsoft.Web.WebView2.WinForms.WebView2 webView;
        private Button btnCancel;

        private HostedCardAdd()
        {
            InitializeComponent();

            if (httpClient == null)
                httpClient = new HttpClient();

            // With a debugger attached, the ext host and test credentials are used instead of the
            // live host.
            if (FullsteamAPIClient == null)
                FullsteamAPIClient = new FullsteamClient(Debugger.IsAttached ? "https://api-ext.fullsteampay.net/" : "https://api.fullsteampay.net/", httpClient);
        }

        /// <summary>
        /// The one card-entry control, with a fresh page and key on every call. Handlers attached on
        /// an earlier call stay attached.
        /// </summary>
        public static HostedCardAdd GetHostedCardAdd()
        {
            if (hostedCardAdd == null)
                hostedCardAdd = new HostedCardAdd();

            hostedCardAdd.InitializeWebview();

            return hostedCardAdd;
        }

        private async void InitializeWebview()
        {
            // A WebView2 control can be initialized with an environment only once. On reuse, the
            // old control is replaced with a fresh one.
            if (webView.CoreWebView2 != null)
            {
                Controls.Remove(webView);
                webView.Dispose();
                webView = NewWebView();
                Controls.Add(webView);
            }

            try
            {
                string tempFolder = Path.Combine(Path.GetTempPath(), "TelreTiaPay Browser");
                CoreWebView2Environment env = await CoreWebView2Environment.CreateAsync(null, tempFolder, null);
                await webView.EnsureCoreWebView2Async(env);
            }
            catch (Exception ex)
            {
                // No WebView2 runtime on this machine: the card cannot be entered here.
                MessageBox.Show(ex.Message);
                if (CardAddCanceled != null)
                    CardAddCanceled(this, EventArgs.Empty);
                return;
            }
            webView.CoreWebView2.SetVirtualHostNameToFolderMapping("telretiapay", "Html", CoreWebView2HostResourceAccessKind.Allow);

            // The key is asked for without an amount: nothing is charged, the card is only stored.
            Task<AuthenticationKeyResponse> response;
            PaymentAuthenticationKeyRequest request = new PaymentAuthenticationKeyRequest()
            {
                AvsOptions = null,
                CvvOptions = null,
                PerformCaptcha = false,
                Amount = 0
            };
            if (Debugger.IsAttached)
                response = FullsteamAPIClient.CreateHostedPayment("<test-api-username>", "<test-api-key>", "<test-merchant-id>", request);
            else
                response = FullsteamAPIClient.CreateHostedPayment("<api-username>", "<api-key>", BOLibrary.CurrentDepartment.TelreTiaPayMerchantID, request);

            // Blocks until the key request finishes. Key is replaced only when the call succeeds.
            try
            {
                response.Wait();
                if (response.Result.IsSuccessful)
                    Key = response.Result.AuthenticationKey;
            }
            catch (AggregateException)
            {
            }

            FullsteamHostedPaymentParameters fhpp = new FullsteamHostedPaymentParameters(Key, @"token-form", @"Token", 0, !BOLibrary.CurrentDepartment.TelretiaPayDuplicationProtection);
            webView.CoreWebView2.AddHostObjectToScript(@"fullsteamparams", fhpp);
            webView.CoreWebView2.WebMessageReceived -= CoreWebView2_WebMessageReceived;
            webView.CoreWebView2.WebMessageReceived += CoreWebView2_WebMessageReceived;
            webView.CoreWebView2.CookieManager.DeleteAllCookies();
            Thread.Sleep(300);

            if (Debugger.IsAttached)
                webView.Source = new Uri("https://telretiapay/HostedPaymentExt.html");
            else
                webView.Source = new Uri("https://telretiapay/HostedPayment.html");
        }

        private void CoreWebView2_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            string sMessage = e.TryGetWebMessageAsString();

            if (sMessage.StartsWith("Canceled") && CardAddCanceled != null)
                CardAddCanceled(this, EventArgs.Empty);
            else if (sMessage.StartsWith(@"HostedPaymentsResponse:") && CardAddComplete != null)
                CardAddComplete(this, new TransactionCompletedArgs(sMessage.Replace(@"HostedPaymentsResponse:", string.Empty), Responses.FullsteamResponseType.Hosted, 0));
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (CardAddCanceled != null)
                CardAddCanceled(this, EventArgs.Empty);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (webView != null)
                webView.Size = new Size(Width, Math.Max(0, Height - webView.Top));
        }

        private static Microsoft.Web.WebView2.WinForms.WebView2 NewWebView()
        {
            Microsoft.Web.WebView2.WinForms.WebView2 view = new Microsoft.Web.WebView2.WinForms.WebView2();
            view.CreationProperties = null;
            view.DefaultBackgroundColor = Color.White;
            view.Location = new Point(0, 33);
            view.Margin = new Padding(0);
            view.Name = "webView";
            view.Size = new Size(800, 617);
            view.TabIndex = 0;
            view.ZoomFactor = 1D;
            return view;
        }

        private void InitializeComponent()
        {
            this.webView = NewWebView();
            ((ISupportInitialize)(this.webView)).BeginInit();
            this.SuspendLayout();

            this.btnCancel = new Button();
            this.btnCancel.Text = Editors.Properties.Resources.Cancel;
            this.btnCancel.SetBounds(5, 5, 75, 23);
            this.btnCancel.Click += new EventHandler(btnCancel_Click);

            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.webView);
            this.Name = "HostedCardAdd";
            this.Size = new Size(800, 650);
            ((ISupportInitialize)(this.webView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
