/*
 * Shows a card payment panel that sends either a charge or, when the department allows
 * authorizations, an authorization to a cloud card terminal, and reports the outcome through two
 * event handler fields. Callers get the one shared instance from GetCloudTerminalPayment, which
 * stores the amount and terminal in static fields, resets a reused panel, checks the arguments and
 * computes the processing fee. Both click handlers build a request, lazily create a shared
 * HttpClient and API client, wait for the terminal call and then raise transactionComplete with
 * the response and fee. While a request runs, the cancel handler is detached and the control is
 * disabled. On an exception the message is shown, an error event is logged and the cancel handler
 * is reattached.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.TelreTiaPay;
using TelreTia.Common.TelreTiaPay.Helpers;
using TelreTia.Common.TelreTiaPay.Responses;
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
    public partial class CloudTerminalPayment : UserControl
    {
        /// <summary>
        /// The one instance handed out by GetCloudTerminalPayment; it is never replaced, so its
        /// subscribers and label state carry over from one payment to the next.
        /// </summary>
        private static CloudTerminalPayment cloudTerminalPayment = null;
        private string swipeData = string.Empty;

        /// <summary>
        /// Set only by CheckValidArgs, which parses it from AmountToCharge; the fee calculation and
        /// both request totals read it.
        /// </summary>
        public static double Amount = 0;
        public static double ProcessingFee = 0;

        /// <summary>
        /// Created on the first click and then reused; the base address is picked by whether a
        /// debugger is attached at that first creation.
        /// </summary>
        private static FullsteamClient FullsteamAPIClient;
        private static HttpClient httpClient;
        private Task<TelreTia.Common.TelreTiaPay.TransactionResponse> transactionResponse;
        /// <summary>
        /// When null, CheckValidArgs raises NoTerminalSelected; the click handlers read Value.
        /// </summary>
        private static int? TerminalID = null;
        private static Decimal AmountToCharge = 0;
        public EventHandler<TransactionCompletedArgs> transactionComplete;
        /// <summary>
        /// Raised with Rejected, NoTerminalSelected or UserCanceled; every raise site checks for
        /// null, so with no subscriber nothing is raised.
        /// </summary>
        public EventHandler<PaymentCanceledArgs> paymentCanceled;

        public CloudTerminalPayment()
        {
            this.InitializeComponent();

            this.btnAuthorize.Enabled = this.btnAuthorize.Visible = BOLibrary.CurrentDepartment.TelreTiaPayEnableAuthorizations;
        }

        /// <summary>
        /// Stores the arguments in statics before CheckValidArgs reads them. A fresh instance has
        /// no subscribers yet, so its checks raise nothing; on reuse they go to the handlers the
        /// caller attached earlier. For example, a second call with 0 and terminal 3 resets the
        /// panel and raises Rejected.
        /// </summary>
        public static CloudTerminalPayment GetCloudTerminalPayment(decimal Amount, int? terminalID)
        {
            TerminalID = terminalID;
            AmountToCharge = Amount;

            // InitializeComponent already attaches pbCancel_Click, so a new instance needs no
            // InitializePanels call.
            if (cloudTerminalPayment == null)
                cloudTerminalPayment = new CloudTerminalPayment();
            else
                cloudTerminalPayment.InitializePanels();

            cloudTerminalPayment.CheckValidArgs();
            cloudTerminalPayment.CalculateProcessingFee();

            return cloudTerminalPayment;
        }

        /// <summary>
        /// Restores the label text and authorize state that an earlier transaction may have
        /// changed.
        /// </summary>
        private void InitializePanels()
        {
            this.lblStatus.Text = "Select method below to begin transaction";
            this.btnAuthorize.Enabled = this.btnAuthorize.Visible = BOLibrary.CurrentDepartment.TelreTiaPayEnableAuthorizations;

            // Removing before adding leaves exactly one pbCancel_Click subscription, whether it
            // was attached or not, so one click never raises the cancel twice.
            this.UnsubscribeEvents();
            this.SubscribeEvents();
        }

        private void SubscribeEvents()
        {
            this.pbCancel.Click += new System.EventHandler(this.pbCancel_Click);
        }

        private void UnsubscribeEvents()
        {
            // A new delegate still removes the attached one, because delegates compare equal by
            // target and method.
            this.pbCancel.Click -= new System.EventHandler(this.pbCancel_Click);
        }

        /// <summary>
        /// Both checks run separately, so one call can raise both events. For example,
        /// AmountToCharge 0 parses to Amount 0, fails the &gt; 0 test and raises Rejected.
        /// </summary>
        private void CheckValidArgs()
        {
            if (!(double.TryParse(AmountToCharge.ToString(), out Amount) && Amount > 0d))
                if (paymentCanceled != null)
                    paymentCanceled(this, new PaymentCanceledArgs() { Reason = PaymentCanceledReason.Rejected });

            if (TerminalID == null && paymentCanceled != null)
                paymentCanceled(this, new PaymentCanceledArgs() { Reason = PaymentCanceledReason.NoTerminalSelected });
        }

        /// <summary>
        /// For example, with Amount 100 and fee 3, Percentage gives 100 * 0.03 = 3.00 and
        /// FlatAndPercentage with flat 0.50 gives 3.50. For any other fee type, ProcessingFee keeps
        /// its value from the previous call.
        /// </summary>
        private double CalculateProcessingFee()
        {
            if (BOLibrary.CurrentDepartment.CardProcessingFeeType == CardProcessingFeeType.Flat)
                ProcessingFee = Convert.ToDouble(BOLibrary.CurrentDepartment.CardProcessingFlatFee);
            else if (BOLibrary.CurrentDepartment.CardProcessingFeeType == CardProcessingFeeType.Percentage)
                ProcessingFee = Amount * Convert.ToDouble(BOLibrary.CurrentDepartment.CardProcessingFee / 100);
            else if (BOLibrary.CurrentDepartment.CardProcessingFeeType == CardProcessingFeeType.FlatAndPercentage)
                ProcessingFee = Convert.ToDouble(BOLibrary.CurrentDepartment.CardProcessingFlatFee) + (Amount * Convert.ToDouble(BOLibrary.CurrentDepartment.CardProcessingFee / 100));

            // AwayFromZero turns 1.125 into 1.13, where the default to-even rounding would give
            // 1.12.
            ProcessingFee = Math.Round(ProcessingFee, 2, MidpointRounding.AwayFromZero);

            return ProcessingFee;
        }
        /// <summary>
        /// Detaches itself before raising, so a second click cannot cancel again; with no
        /// subscriber the click does nothing and the handler stays attached.
        /// </summary>
        private void pbCancel_Click(object sender, EventArgs e)
        {
            if (paymentCanceled != null)
            {
                UnsubscribeEvents();
                paymentCanceled(this, new PaymentCanceledArgs() { Reason = PaymentCanceledReason.UserCanceled });
            }
        }

        private async void btnProcess_Click(object sender, EventArgs e)
        {
            var confirm = MessageBox.Show(this, "Submit payment?", "Confirm Payment", MessageBoxButtons.YesNo);

            if (confirm != DialogResult.Yes)
                return;

            // Prevents a cancel while the terminal is busy. Only the catch reattaches it, so after
            // a success it stays off until InitializePanels runs.
            this.pbCancel.Click -= new System.EventHandler(this.pbCancel_Click);
            this.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            TerminalChargeRequest transactionRequest;

            transactionRequest = new TelreTia.Common.TelreTiaPay.TerminalChargeRequest()
            {
                TotalAmount = Math.Round(Amount + ProcessingFee, 2, MidpointRounding.AwayFromZero),
                TerminalId = TerminalID.Value,
                ReturnToken = false,
                CardEntryContext = CardEntryContext.Cardholder,
                DisableDuplicateDetection = !(TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment.TelretiaPayDuplicationProtection)
            };
            // The timeout is set only at creation; HttpClient does not allow it to be changed
            // after its first request.
            if (httpClient == null)
            {
                httpClient = new HttpClient();
                httpClient.Timeout = TimeSpan.FromMinutes(2);
            }

            // A debugger selects the test address here and the test credentials below.
            if (Debugger.IsAttached)
            {
                if (FullsteamAPIClient == null)
                    FullsteamAPIClient = new TelreTia.Common.TelreTiaPay.FullsteamClient("https://api-ext.fullsteampay.net/", httpClient);
            }
            else
            {
                if (FullsteamAPIClient == null)
                    FullsteamAPIClient = new TelreTia.Common.TelreTiaPay.FullsteamClient("https://api.fullsteampay.net/", httpClient);
            }

            // Awaiting returns control to the message loop for half a second before the status
            // text changes.
            await Task.Delay(500);

            this.lblStatus.Text = "Please follow instructions on Ingenico device.";

            try
            {
                if (Debugger.IsAttached)
                    transactionResponse = FullsteamAPIClient.Charge_with_Cloud_TerminalAsync("<test-api-user>", "<test-api-key>", "<test-merchant-id>", transactionRequest);
                else
                    transactionResponse = FullsteamAPIClient.Charge_with_Cloud_TerminalAsync("<api-user>", "<api-key>", BOLibrary.CurrentDepartment.TelreTiaPayMerchantID, transactionRequest);

                // The wait ends on timeout without throwing, and Result then blocks until the
                // task finishes. A failed task throws an AggregateException, which is why the
                // catch shows the inner message.
                await Task.WhenAny(transactionResponse, Task.Delay(1000 * 120));

                // Result rethrows a faulted task's error, which sends control to the catch. The
                // false flag marks a charge, since both handlers pass the same response type.
                transactionResponse.Result.IsAuthorization = false;
                transactionComplete(this, new TransactionCompletedArgs(transactionResponse.Result, TelreTia.Common.TelreTiaPay.Responses.FullsteamResponseType.ApprovedAuth, ProcessingFee));
                this.UnsubscribeEvents();
            }
            catch (Exception ex)
            {
                // Shows the inner message when there is one, as wrapped errors carry the real
                // cause there.
                MessageBox.Show(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                var telreTiaException = new TelreTia.Common.BusinessObjects.Event();
                telreTiaException.ApplicationName = "Weighing System";
                telreTiaException.Department = TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment;
                telreTiaException.Description = "Card Process Error";
                telreTiaException.EventDate = DateTime.Now;
                telreTiaException.EventType = EventLogEntryType.Error;
                telreTiaException.ExtraInfo = ex.Message + "\n" + ex.StackTrace;

                // Resolves the local host name, then keeps the last IPv4 address found; it stays
                // empty if there is none.
                IPAddress[] localIPs = Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName).AddressList;
                string strHostIP = string.Empty;
                foreach (IPAddress addr in localIPs)
                {
                    if (addr.AddressFamily == AddressFamily.InterNetwork)
                        strHostIP = addr.ToString();
                }

                // Host is the host name, then that IPv4 address in parentheses, then two spaces.
                telreTiaException.Host = Dns.GetHostEntry("LocalHost").HostName + " (" + strHostIP + ")  ";
                telreTiaException.UserName = TelreTia.Common.BusinessObjects.BOLibrary.CurrentUser.Name;
                telreTiaException.Module = "Telretia Pay";
                telreTiaException.Write();
                // Lets the user cancel after a failure instead of leaving the panel with no way
                // out.
                this.pbCancel.Click += new System.EventHandler(this.pbCancel_Click);
            }
            finally
            {
                // Runs after both success and failure, so the control never stays disabled.
                this.Cursor = Cursors.Default;
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Follows btnProcess_Click step by step but sends an authorization request. The total is
        /// not rounded and no duplicate detection setting is sent. The request asks for an
        /// automatic void if the authorization is not captured, and the response is flagged
        /// IsAuthorization = true before transactionComplete is raised.
        /// </summary>
        private async void btnAuthorize_Click(object sender, EventArgs e)
        {
            var confirm = MessageBox.Show(this, "Submit authorization?", "Confirm Authorization", MessageBoxButtons.YesNo);

            if (confirm != DialogResult.Yes)
                return;

            this.pbCancel.Click -= new System.EventHandler(this.pbCancel_Click);
            this.Enabled = false;
            this.Cursor = Cursors.WaitCursor;

            TerminalAuthorizationRequest transactionRequest = new TelreTia.Common.TelreTiaPay.TerminalAuthorizationRequest()
            {
                TotalAmount = Amount + ProcessingFee,
                TerminalId = TerminalID.Value,
                ReturnToken = false,
                CardEntryContext = CardEntryContext.Cardholder,
                AutoVoidIfNotCapturedTimeInMinutes = 30240
            };
            if (httpClient == null)
            {
                httpClient = new HttpClient();
                httpClient.Timeout = TimeSpan.FromMinutes(2);
            }

            if (Debugger.IsAttached)
            {
                if (FullsteamAPIClient == null)
                    FullsteamAPIClient = new TelreTia.Common.TelreTiaPay.FullsteamClient("https://api-ext.fullsteampay.net/", httpClient);
            }
            else
            {
                if (FullsteamAPIClient == null)
                    FullsteamAPIClient = new TelreTia.Common.TelreTiaPay.FullsteamClient("https://api.fullsteampay.net/", httpClient);
            }

            await Task.Delay(500);
            this.lblStatus.Text = "Please follow instructions on Ingenico device.";

            try
            {
                if (Debugger.IsAttached)
                    transactionResponse = FullsteamAPIClient.Authorize_with_Cloud_TerminalAsync("<test-api-user>", "<test-api-key>", "<test-merchant-id>", transactionRequest);
                else
                    transactionResponse = FullsteamAPIClient.Authorize_with_Cloud_TerminalAsync("<api-user>", "<api-key>", BOLibrary.CurrentDepartment.TelreTiaPayMerchantID, transactionRequest);

                // As in btnProcess_Click, Result below waits for the task even after this delay
                // wins.
                await Task.WhenAny(transactionResponse, Task.Delay(1000 * 120));

                transactionResponse.Result.IsAuthorization = true;
                transactionComplete(this, new TransactionCompletedArgs(transactionResponse.Result, TelreTia.Common.TelreTiaPay.Responses.FullsteamResponseType.ApprovedAuth, ProcessingFee));
                this.UnsubscribeEvents();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                var telreTiaException = new TelreTia.Common.BusinessObjects.Event();
                telreTiaException.ApplicationName = "Weighing System";
                telreTiaException.Department = TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment;
                telreTiaException.Description = "Card Process Error";
                telreTiaException.EventDate = DateTime.Now;
                telreTiaException.EventType = EventLogEntryType.Error;
                telreTiaException.ExtraInfo = ex.Message + "\n" + ex.StackTrace;

                IPAddress[] localIPs = Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName).AddressList;
                string strHostIP = string.Empty;
                foreach (IPAddress addr in localIPs)
                {
                    if (addr.AddressFamily == AddressFamily.InterNetwork)
                        strHostIP = addr.ToString();
                }

                telreTiaException.Host = Dns.GetHostEntry("LocalHost").HostName + " (" + strHostIP + ")  ";
                telreTiaException.UserName = TelreTia.Common.BusinessObjects.BOLibrary.CurrentUser.Name;
                telreTiaException.Module = "Telretia Pay";
                telreTiaException.Write();
                // Reattached only on failure, so the user can cancel and leave the panel.
                this.pbCancel.Click += new System.EventHandler(this.pbCancel_Click);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.Enabled = true;
            }
        }
    }
}
