/*
 * Shows a card-entry page for a hosted payment inside a WebView2 control and reports the outcome
 * through two events. A caller gets the one shared control from GetHostedPayment with an amount.
 * That call validates the amount into the static Amount, computes the static ProcessingFee from
 * the current department's settings, and starts the browser setup. The setup requests an
 * authentication key for amount plus fee, exposes it to page script as a host object and loads a
 * local HTML page. Messages the page then posts raise paymentCanceled or transactionComplete.
 */
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json.Linq;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.TelreTiaPay;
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

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Only one instance exists. The constructor is private, so callers must go through
    /// GetHostedPayment, which creates the instance once and reuses it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class HostedPayment : UserControl
    {
        /// <summary>
        /// Amount and ProcessingFee are static and shared by every caller. GetHostedPayment
        /// overwrites both on each call, and transactionComplete carries whatever ProcessingFee
        /// holds when the page message arrives.
        /// </summary>
        public static double Amount;
        public static double ProcessingFee;

        /// <summary>
        /// The shared instance is reused on every call, so event handlers attached by earlier
        /// callers stay attached.
        /// </summary>
        private static HostedPayment hostedPayment;
        /// <summary>
        /// The first constructor call creates the API client and HttpClient, and every later key
        /// request reuses them.
        /// </summary>
        private static FullsteamClient FullsteamAPIClient;
        private static HttpClient httpClient;
        /// <summary>
        /// InitializeWebview reads this key to decide whether the payment page is loaded at all.
        /// </summary>
        private static string Key;

        private CoreWebView2WebResourceRequest webResourceRequest;
        private CoreWebView2WebResourceResponse webResourceResponse;
        private Stream postData;

        /// <summary>
        /// The caller's amount as a decimal; CheckValidAmount converts it into the static double
        /// Amount.
        /// </summary>
        private decimal AmountToCharge;

        /// <summary>
        /// Raised when the amount check fails, when the cancel picture is clicked, and when the
        /// page posts a message starting with Canceled.
        /// </summary>
        public EventHandler<PaymentCanceledArgs> paymentCanceled;
        /// <summary>
        /// Raised when the page posts a message starting with HostedPaymentsResponse:, passing the
        /// text after that prefix and the current ProcessingFee.
        /// </summary>
        public EventHandler<TelreTia.Common.TelreTiaPay.Helpers.TransactionCompletedArgs> transactionComplete;

        private Microsoft.Web.WebView2.WinForms.WebView2 webView;
        private PictureBox pbCancel;
        private IContainer components = null;

        private HostedPayment()
        {
            InitializeComponent();

            if (httpClient == null)
                httpClient = new HttpClient();

            // With a debugger attached the client targets the test API host, otherwise the
            // production host. Both branches skip when a client already exists, so whichever
            // constructor call runs first fixes the host.
            if (Debugger.IsAttached)
            {
                if (FullsteamAPIClient == null)
                    FullsteamAPIClient = new FullsteamClient("https://api-ext.fullsteampay.net/", httpClient);
            }
            else
            {
                if (FullsteamAPIClient == null)
                    FullsteamAPIClient = new FullsteamClient("https://api.fullsteampay.net/", httpClient);
            }
        }

        /// <summary>
        /// Order matters here. The amount must be validated into Amount before the fee is computed,
        /// because the fee uses Amount. For an amount of zero or less the browser setup is skipped
        /// and the control is returned as is. InitializeWebview is async void, so it returns at its
        /// first await and the page loads later.
        /// </summary>
        public static HostedPayment GetHostedPayment(decimal amountToCharge)
        {
            if (hostedPayment == null)
                hostedPayment = new HostedPayment();

            hostedPayment.AmountToCharge = amountToCharge;
            hostedPayment.CheckValidAmount();
            if (!(Amount > 0))
                return hostedPayment;
            hostedPayment.CalculateProcessingFee();
            hostedPayment.InitializeWebview();

            return hostedPayment;
        }

        /// <summary>
        /// Fixed uses the flat fee, FeeBased a percentage of Amount, and Combined adds both. For
        /// example, Combined with a flat fee of 0.50 and a percentage of 3 on 20.00 gives 0.50 +
        /// 20.00 × 0.03 = 1.10. The result is rounded to cents with halves going away from zero, so
        /// 0.125 becomes 0.13.
        /// </summary>
        private double CalculateProcessingFee()
        {
            if (BOLibrary.CurrentDepartment.CardProcessingFeeType == CardProcessingFeeType.Fixed)
                ProcessingFee = Convert.ToDouble(BOLibrary.CurrentDepartment.CardProcessingFlatFee);
            else if (BOLibrary.CurrentDepartment.CardProcessingFeeType == CardProcessingFeeType.FeeBased)
                ProcessingFee = Amount * Convert.ToDouble(BOLibrary.CurrentDepartment.CardProcessingFee / 100);
            else if (BOLibrary.CurrentDepartment.CardProcessingFeeType == CardProcessingFeeType.Combined)
                ProcessingFee = Convert.ToDouble(BOLibrary.CurrentDepartment.CardProcessingFlatFee) + Amount * Convert.ToDouble(BOLibrary.CurrentDepartment.CardProcessingFee / 100);

            ProcessingFee = Math.Round(ProcessingFee, 2, MidpointRounding.AwayFromZero);

            return ProcessingFee;
        }

        private void CheckValidAmount()
        {
            // The decimal reaches double through its string form. When TryParse fails, it still
            // writes 0 into Amount.
            if (!double.TryParse(AmountToCharge.ToString(), out Amount) || !(Amount > 0))
            {
                if (paymentCanceled != null)
                    paymentCanceled(this, new PaymentCanceledArgs() { Reason = PaymentCanceledReason.ValidationError });
            }
        }

        private async void InitializeWebview()
        {
            // A webView that already has a CoreWebView2 is left from an earlier call. It is
            // disposed and replaced by a fresh 800 by 650 control at the top-left before
            // EnsureCoreWebView2Async runs again.
            if (webView.CoreWebView2 != null)
            {
                webView.Dispose();

                webView = new Microsoft.Web.WebView2.WinForms.WebView2();
                webView.CreationProperties = null;
                webView.DefaultBackgroundColor = Color.White;
                webView.Location = new Point(0, 0);
                webView.Name = "webView";
                webView.Size = new System.Drawing.Size(800, 650);
                webView.TabIndex = 0;
                webView.ZoomFactor = 1D;
                hostedPayment.Controls.Add(webView);
            }

            // Browser user data goes into a fixed folder under the temp path, and every call uses
            // the same folder.
            string tempFolder = Path.Combine(Path.GetTempPath(), "TelreTiaPay Browser");
            CoreWebView2Environment env = await CoreWebView2Environment.CreateAsync(null, tempFolder, null);
            await webView.EnsureCoreWebView2Async(env);
            // Maps the virtual host telretiapay to the local Html folder, which serves the page
            // set as Source at the end.
            webView.CoreWebView2.SetVirtualHostNameToFolderMapping("telretiapay", "Html", CoreWebView2HostResourceAccessKind.Allow);

            CVVOptions cvvOptions = new CVVOptions
            {
                Action = CVVOptionsAction.CheckCvvAndProcessTransaction,
                Codes = new[] { "0" }
            };
            AVSOptions avsOptions = new AVSOptions
            {
                Action = AVSOptionsAction.CheckAvsAndProcessTransaction,
                Codes = new[] { "0" }
            };

            // The total is amount plus fee rounded to cents, for example 20.00 + 1.10 = 21.10. The
            // same total goes into the key request and the page parameters.
            double totalAmount = Math.Round(Amount + ProcessingFee, 2, MidpointRounding.AwayFromZero);
            Task<AuthenticationKeyResponse> response;

            // With a debugger attached, the test credentials and merchant are used; otherwise the
            // current department's merchant ID is used.
            if (Debugger.IsAttached)
                response = FullsteamAPIClient.CreateHostedPayment("<test-api-username>", "<test-api-key>", "<test-merchant-id>", new PaymentAuthenticationKeyRequest()
                {
                    AvsOptions = null,
                    CvvOptions = null,
                    PerformCaptcha = false,
                    Amount = totalAmount
                });
            else
                response = FullsteamAPIClient.CreateHostedPayment("<api-username>", "<api-key>", BOLibrary.CurrentDepartment.TelreTiaPayMerchantID, new PaymentAuthenticationKeyRequest()
                {
                    AvsOptions = null,
                    CvvOptions = null,
                    PerformCaptcha = false,
                    Amount = totalAmount
                });

            // Waits for the key request to finish. Key is cleared first and set only when the call succeeds.
            Key = null;
            // Any exception from the request is swallowed here. The status check below then leaves
            // Key null, and the method returns without loading a page.
            try
            {
                await response;
            }
            catch (Exception)
            {
            }

            if (response.Exception == null && response.Status == TaskStatus.RanToCompletion)
            {
                AuthenticationKeyResponse rep = response.Result;

                if (rep.IsSuccessful)
                    Key = rep.AuthenticationKey;
            }

            if (Key == null)
                return;

            // The last argument turns duplicate detection off when the department's duplication
            // protection is off.
            FullsteamHostedPaymentParameters fhpp = new FullsteamHostedPaymentParameters(Key, @"token-form", @"Payment", totalAmount, !BOLibrary.CurrentDepartment.TelretiaPayDuplicationProtection);
            // Page script reaches these parameters under the name fullsteamparams.
            webView.CoreWebView2.AddHostObjectToScript(@"fullsteamparams", fhpp);
            webView.CoreWebView2.ExecuteScriptAsync("initializeinterop()");
            webView.CoreWebView2.ExecuteScriptAsync("disableScroll()");
            // Removing the handler before adding it keeps a single subscription if this
            // CoreWebView2 sees the method more than once.
            webView.CoreWebView2.WebMessageReceived -= CoreWebView2_WebMessageReceived;
            webView.CoreWebView2.WebMessageReceived += CoreWebView2_WebMessageReceived;
            webView.CoreWebView2.CookieManager.DeleteAllCookies();
            Thread.Sleep(300);

            // Setting Source starts navigation to the test or production page on the mapped
            // virtual host.
            if (Debugger.IsAttached)
                webView.Source = new Uri("https://telretiapay/HostedPaymentExt.html");
            else
                webView.Source = new Uri("https://telretiapay/HostedPayment.html");
        }

        /// <summary>
        /// Page messages are dispatched by prefix. A message that matches neither prefix, or that
        /// has no subscriber, is ignored.
        /// </summary>
        private void CoreWebView2_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            string sMessage = e.TryGetWebMessageAsString();

            if (sMessage.StartsWith("Canceled") && paymentCanceled != null)
            {
                paymentCanceled(this, new PaymentCanceledArgs() { Reason = PaymentCanceledReason.UserCanceled });
            }
            else if (sMessage.StartsWith(@"HostedPaymentsResponse:") && transactionComplete != null)
            {
                transactionComplete(this, new TelreTiaPay.Helpers.TransactionCompletedArgs(sMessage.Replace(@"HostedPaymentsResponse:", string.Empty), TelreTiaPay.Responses.FullsteamResponseType.Payment, ProcessingFee));
            }
        }

        /// <summary>
        /// Fits the control and the browser to the parent's size, so Parent must already be set.
        /// </summary>
        internal void Resize()
        {
            this.Size = this.Parent.Size;
            webView.Size = this.Parent.Size;
        }

        private void pbCancel_MouseClick(object sender, MouseEventArgs e)
        {
            if (paymentCanceled != null)
                paymentCanceled(this, new PaymentCanceledArgs() { Reason = PaymentCanceledReason.UserCanceled });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.webView = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.pbCancel = new PictureBox();
            ((ISupportInitialize)(this.webView)).BeginInit();
            ((ISupportInitialize)(this.pbCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // webView
            // 
            this.webView.CreationProperties = null;
            this.webView.DefaultBackgroundColor = Color.White;
            this.webView.Location = new Point(5, 33);
            this.webView.Margin = new Padding(0);
            this.webView.Name = "webView";
            this.webView.Size = new System.Drawing.Size(790, 600);
            this.webView.TabIndex = 0;
            this.webView.ZoomFactor = 1D;
            // 
            // pbCancel
            // 
            this.pbCancel.BackColor = Color.Transparent;
            this.pbCancel.Image = Properties.Resources.delete_sign_25x25;
            this.pbCancel.Location = new Point(770, 5);
            this.pbCancel.Name = "pbCancel";
            this.pbCancel.Size = new System.Drawing.Size(25, 25);
            this.pbCancel.TabIndex = 1;
            this.pbCancel.TabStop = false;
            this.pbCancel.MouseClick += new MouseEventHandler(this.pbCancel_MouseClick);
            // 
            // HostedPayment
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Gainsboro;
            this.Controls.Add(this.pbCancel);
            this.Controls.Add(this.webView);
            this.Margin = new Padding(0);
            this.Name = "HostedPayment";
            this.Size = new System.Drawing.Size(800, 650);
            ((ISupportInitialize)(this.webView)).EndInit();
            ((ISupportInitialize)(this.pbCancel)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// COM-visible so that AddHostObjectToScript can hand it to page script, which reads these
    /// properties by their exact names.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class FullsteamHostedPaymentParameters
    {
        public string cardEntryContext { get; set; } = "WebConsumerInitiated";
        public string formId { get; set; } = "token-form";
        public string nameOnAccountField { get; set; } = "NameOnAccount";
        public string zipField { get; set; } = "Zip";
        public string authenticationKey { get; set; }
        public string operationType { get; set; }
        public double Amount { get; set; }
        public bool disableDuplicateDetection { get; set; }

        /// <summary>
        /// The formId and operationType passed here replace their defaults. The card entry context
        /// and field names keep their initial values.
        /// </summary>
        public FullsteamHostedPaymentParameters(string authenticationKey, string formId, string operationType, double amount = 0, bool disableDuplicateDetection = false)
        {
            this.authenticationKey = authenticationKey;
            this.formId = formId;
            this.operationType = operationType;
            this.disableDuplicateDetection = disableDuplicateDetection;
            Amount = amount;
        }
    }
}
