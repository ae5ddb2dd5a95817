/*
 * Presents a singleton card-payment panel that sends encrypted terminal swipe data, with a
 * cardholder name and zip, to the Fullsteam API as either a charge or an authorization.
 * GetEncryptedPaymentControl creates the control on first use and later only resets it, then
 * stores the swipe data and amount and computes a processing fee into static fields that both
 * click handlers read. Each handler confirms with the user, detaches the button handlers, and
 * blocks on the API call. It then raises transactionComplete, or on failure shows and logs the
 * error and reattaches the handlers so the user can retry. The shared HttpClient and
 * FullsteamClient are built lazily once and reused across payments.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;
using System.Threading.Tasks;
using TelreTia.Common.DBEngine;
using System.Net;
using System.Net.Sockets;
using System.Net.Http;
using TelreTia.Common.TelreTiaPay;
using TelreTia.Common.TelreTiaPay.Responses;
using TelreTia.Common.TelreTiaPay.Helpers;
using System.Diagnostics;
using System.Threading;
using eSignWrapper;
using System.Xml.Serialization;
using SigPlusNET;
using System.Drawing;
using System.Drawing.Imaging;
using TelreTia.Common.AppManagement;
using TelreTia.Common.Editors.Properties;

using TelreTia.Common.RemoteOrders;
using Double = System.Double;
using eSignWrapper.eSign;

namespace TelreTia.Common.Editors
{
    public partial class EncryptedTerminalPayment : UserControl
    {
        #region Declare Variables
        /// <summary>
        /// Single shared instance that GetEncryptedPaymentControl hands out, so subscribers
        /// attached to its events stay attached across payments.
        /// </summary>
        private static EncryptedTerminalPayment encryptedTerminalPayment;
        public static List<Order> Orders;
        public static List<Invoices> Invoices;
        private string SwipeData = string.Empty;
        private Task<TransactionResponse> transactionResponse;
        private static FullsteamClient FullsteamAPIClient;
        private static HttpClient httpClient;

        private static string Key;
        /// <summary>
        /// Static, so every payment reads the value last set by CheckValidAmount; it is parsed from
        /// AmountToCharge.
        /// </summary>
        public static double Amount;
        /// <summary>
        /// Static fee in currency units, rounded to cents, set by CalculateProcessingFee and added
        /// to Amount in both requests.
        /// </summary>
        public static double ProcessingFee;

        /// <summary>
        /// Raised after the API call returns, for both charges and authorizations; the result's
        /// IsAuthorization flag tells them apart.
        /// </summary>
        public EventHandler<TransactionCompletedArgs> transactionComplete;
        public EventHandler<PaymentCanceledArgs> paymentCanceled;
        private decimal AmountToCharge;
        #endregion Declare Variables

        #region Initialize
        public EncryptedTerminalPayment()
        {
            InitializeComponent();
            // The department setting controls both visibility and enablement here; later resets in
            // InitializePanels only touch Enabled.
            btnAuthorize.Enabled = btnAuthorize.Visible = BOLibrary.CurrentDepartment.TelreTiaPayEnableAuthorizations;
        }
        public static EncryptedTerminalPayment GetEncryptedPaymentControl(decimal amountToCharge, string cardData)
        {
            // A reused instance keeps its event subscribers, so only its status text and click
            // handlers are reset.
            if (encryptedTerminalPayment == null)
                encryptedTerminalPayment = new EncryptedTerminalPayment();
            else
                encryptedTerminalPayment.InitializePanels();

            encryptedTerminalPayment.SwipeData = cardData;
            encryptedTerminalPayment.AmountToCharge = amountToCharge;
            // Validation must run before the fee calculation, because percentage fees are computed
            // from the Amount it sets.
            encryptedTerminalPayment.CheckValidAmount();
            encryptedTerminalPayment.CalculateProcessingFee();
            return encryptedTerminalPayment;
        }
        private void InitializePanels()
        {
            lblStatus.Text = string.Empty;
            btnAuthorize.Enabled = BOLibrary.CurrentDepartment.TelreTiaPayEnableAuthorizations;
            // Removing before adding leaves exactly one handler per control whether a previous run
            // left them attached or detached, for example after a successful payment, which does
            // not reattach them.
            UnsubscribeEvents();
            SubscribeEvents();
        }
        private void SubscribeEvents()
        {
            btnProcess.Click += btnProcess_Click;
            btnAuthorize.Click += btnAuthorize_Click;
            pbCancel.Click += pbCancel_Click;
        }

        private void UnsubscribeEvents()
        {
            btnProcess.Click -= btnProcess_Click;
            btnAuthorize.Click -= btnAuthorize_Click;
            pbCancel.Click -= pbCancel_Click;
        }

        /// <summary>
        /// Round-trips the decimal through a string into the static double; a zero, negative or
        /// unparsable amount raises paymentCanceled with AmountInvalid. On a newly created instance
        /// no handler can be attached yet, so nothing is raised then, and the fee is still
        /// calculated afterwards.
        /// </summary>
        private void CheckValidAmount()
        {
            if (!double.TryParse(AmountToCharge.ToString(), out Amount) || Amount <= 0)
                if (paymentCanceled != null)
                    paymentCanceled(this, new PaymentCanceledArgs { Reason = PaymentCanceledReason.AmountInvalid });
        }

        /// <summary>
        /// Example: with a flat fee of 0.50, a 3 percent fee and Amount 100, FlatFeeAndPercent
        /// gives 0.50 + 100 × 0.03 = 3.50, PercentFee gives 3.00 and FlatFee gives 0.50. For any
        /// other fee type the field is not reassigned before rounding.
        /// </summary>
        private double CalculateProcessingFee()
        {
            if (BOLibrary.CurrentDepartment.CardProcessingFeeType == CardProcessingFeeType.FlatFee)
                ProcessingFee = Convert.ToDouble(BOLibrary.CurrentDepartment.CardProcessingFlatFee);
            else if (BOLibrary.CurrentDepartment.CardProcessingFeeType == CardProcessingFeeType.PercentFee)
                ProcessingFee = Amount * Convert.ToDouble(BOLibrary.CurrentDepartment.CardProcessingFee / 100);
            else if (BOLibrary.CurrentDepartment.CardProcessingFeeType == CardProcessingFeeType.FlatFeeAndPercent)
                ProcessingFee = Convert.ToDouble(BOLibrary.CurrentDepartment.CardProcessingFlatFee) + Amount * Convert.ToDouble(BOLibrary.CurrentDepartment.CardProcessingFee / 100);
            // Rounds to cents with halves going up, so a 2.5 percent fee on 12.25 (0.30625)
            // becomes 0.31.
            ProcessingFee = Math.Round(ProcessingFee, 2, MidpointRounding.AwayFromZero);
            return ProcessingFee;
        }
        #endregion Initialize

        #region Process Payment

        #region Cancel Payment
        /// <summary>
        /// Acts only when someone listens; detaching the handlers first means further clicks cannot
        /// raise a second cancel or start a payment.
        /// </summary>
        private void pbCancel_Click(object sender, EventArgs e)
        {
            if (paymentCanceled != null)
            {
                //Unsubscribe events to prevent multiple payment events, 
                //might be necessary if event is not removed timely
                UnsubscribeEvents();
                paymentCanceled(this, new PaymentCanceledArgs { Reason = PaymentCanceledReason.ByUser });
            }
        }
        #endregion Cancel Payment

        #region Process Card Payment
        internal void Resize()
        {
            // Stretches the control to its container; Parent must already be set.
            this.Size = this.Parent.Size;
        }
        private void btnProcess_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Submit payment?", "Confirm Payment", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // Detaching all three handlers right after confirmation keeps further clicks from
            // starting a second request or cancelling while this one is in progress.
            btnProcess.Click -= btnProcess_Click;
            btnAuthorize.Click -= btnAuthorize_Click;
            pbCancel.Click -= pbCancel_Click;
            this.Cursor = Cursors.WaitCursor;
            lblStatus.Text = "Starting transaction...";
            // The swipe string is forwarded as is, marked as coming from a Pax device, with the
            // typed name and zip as billing details.
            EncryptedTerminalCardData Data = new EncryptedTerminalCardData()
            {
                EncryptedSingleStringAllData = SwipeData,
                DeviceType = EncryptedTerminalDeviceType.Pax,
                BillingInformation = new AccountHolderInformation { NameOnAccount = txtNameOnAccount.Text, Zip = txtZip.Text },
            };
            // Charges Amount plus fee rounded to cents, for example 100 + 3.50 = 103.50. Duplicate
            // detection is turned off when the department's duplication protection is off.
            EncryptedTerminalCardChargeRequest chargeRequest = new EncryptedTerminalCardChargeRequest()
            {
                TotalAmount = Math.Round(Amount + ProcessingFee, 2, MidpointRounding.AwayFromZero),
                EncryptedTerminalCardData = Data,
                ReturnToken = false,
                CardEntryContext = CardEntryContext.ECommerceEncrypted,
                DisableDuplicateDetection = !BOLibrary.CurrentDepartment.TelretiaPayDuplicationProtection
            };

            // Shared with btnAuthorize_Click; the two-minute timeout is the longest the following
            // Wait can block.
            if (httpClient == null)
            {
                httpClient = new HttpClient();
                httpClient.Timeout = new TimeSpan(0, 2, 0);
            }
            // Endpoint choice depends on whether a debugger is attached when the client is first
            // created; later calls reuse that client regardless.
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

            Thread.Sleep(500);
            lblStatus.Text = "Processing...";
            try
            {
                // Under a debugger the test credentials are used; otherwise the current
                // department's merchant ID is sent.
                if (Debugger.IsAttached)
                    transactionResponse = FullsteamAPIClient.Charge_Encrypted_Terminal_CardAsync("TEST_API_USER", "TEST_API_KEY", "TEST_MERCHANT_ID", chargeRequest);
                else
                    transactionResponse = FullsteamAPIClient.Charge_Encrypted_Terminal_CardAsync("API_USER", "API_KEY", BOLibrary.CurrentDepartment.TelreTiaPayMerchantID, chargeRequest);
                UnsubscribeEvents();

                // Wait blocks the UI thread until the request finishes; the 2 minute HttpClient
                // timeout bounds it and surfaces as an exception handled in the catch block.
                transactionResponse.Wait();
                // Marks the result as a charge before passing it, with the fee, to
                // transactionComplete subscribers.
                transactionResponse.Result.IsAuthorization = false;
                transactionComplete(this, new TransactionCompletedArgs(transactionResponse.Result, FullsteamResponseType.Charge, ProcessingFee));

            }
            catch (Exception ex)
            {
                // Wait wraps failures in an AggregateException, so the inner exception's message
                // is the meaningful one when present.
                MessageBox.Show(ex.InnerException == null ? ex.Message : ex.InnerException.Message);

                Event e1 = new Event();
                e1.ApplicationName = "Weighing System";
                e1.Department = BOLibrary.CurrentDepartment;
                e1.Description = "Card Process Error";
                e1.EventDate = DateTime.Now;
                e1.EventType = System.Diagnostics.EventLogEntryType.Error;
                e1.ExtraInfo = ex.Message + "\n" + ex.StackTrace;

                // Resolves the local host name and keeps the last IPv4 address found, which is
                // recorded next to the host name in the event log entry.
                IPAddress[] addresslist = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostEntry("LocalHost").HostName).AddressList;
                string str = String.Empty;
                foreach (IPAddress address in addresslist)
                    if (address.AddressFamily == AddressFamily.InterNetwork)
                        str = address.ToString();
                e1.Host = System.Net.Dns.GetHostEntry("LocalHost").HostName + " (" + str + ")  ";
                e1.UserName = BOLibrary.CurrentUser.Name;
                e1.Module = "Telretia Pay";
                e1.Write();
                // Reattaching the handlers lets the user retry or cancel after a failed request.
                btnProcess.Click += btnProcess_Click;
                pbCancel.Click += pbCancel_Click;
                btnAuthorize.Click += btnAuthorize_Click;
            }
            finally
            {
                // Runs on success and failure alike, clearing the progress text and the wait
                // cursor.
                lblStatus.Text = string.Empty;
                this.Cursor = Cursors.Default;
            }
        }
        #endregion Process Card Payment

        #region Process Authorization
        /// <summary>
        /// Mirrors btnProcess_Click but requests an authorization instead of a charge.
        /// </summary>
        private void btnAuthorize_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Submit authorization?", "Confirm Authorization", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // Detached for the same reason as in btnProcess_Click: no second request or cancel
            // while this one blocks.
            btnProcess.Click -= btnProcess_Click;
            btnAuthorize.Click -= btnAuthorize_Click;
            pbCancel.Click -= pbCancel_Click;
            this.Cursor = Cursors.WaitCursor;
            lblStatus.Text = "Starting transaction...";
            EncryptedTerminalCardData Data = new EncryptedTerminalCardData()
            {
                EncryptedSingleStringAllData = SwipeData,
                DeviceType = EncryptedTerminalDeviceType.Pax,
                BillingInformation = new AccountHolderInformation { NameOnAccount = txtNameOnAccount.Text, Zip = txtZip.Text },
            };
            // Partial approvals are refused, and the processor voids the hold if it is not
            // captured within 30240 minutes, which is 21 days.
            EncryptedTerminalCardAuthorizationRequest authorizationRequest = new EncryptedTerminalCardAuthorizationRequest()
            {
                EncryptedTerminalCardData = Data,
                AllowPartialAuthorization = false,
                CardEntryContext = CardEntryContext.ECommerceEncrypted,
                AutoVoidIfNotCapturedTimeInMinutes = 30240,
                TotalAmount = Amount + ProcessingFee
            };

            // Same lazily built HttpClient and FullsteamClient as btnProcess_Click, so whichever
            // handler runs first fixes the endpoint.
            if (httpClient == null)
            {
                httpClient = new HttpClient();
                httpClient.Timeout = new TimeSpan(0, 2, 0);
            }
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

            Thread.Sleep(500);
            lblStatus.Text = "Processing...";
            try
            {
                if (Debugger.IsAttached)
                    transactionResponse = FullsteamAPIClient.Authorize_Encrypted_Terminal_CardAsync("TEST_API_USER", "TEST_API_KEY", "TEST_MERCHANT_ID", authorizationRequest);
                else
                    transactionResponse = FullsteamAPIClient.Authorize_Encrypted_Terminal_CardAsync("API_USER", "API_KEY", BOLibrary.CurrentDepartment.TelreTiaPayMerchantID, authorizationRequest);
                UnsubscribeEvents();

                transactionResponse.Wait();
                // The flag lets transactionComplete subscribers tell this result apart from a
                // charge.
                transactionResponse.Result.IsAuthorization = true;
                transactionComplete(this, new TransactionCompletedArgs(transactionResponse.Result, FullsteamResponseType.Charge, ProcessingFee));
            }
            catch (Exception ex)
            {
                // Errors are shown and logged exactly as for a charge, with the same description,
                // so the log does not tell the two apart.
                MessageBox.Show(ex.InnerException == null ? ex.Message : ex.InnerException.Message);

                Event e1 = new Event();
                e1.ApplicationName = "Weighing System";
                e1.Department = BOLibrary.CurrentDepartment;
                e1.Description = "Card Process Error";
                e1.EventDate = DateTime.Now;
                e1.EventType = System.Diagnostics.EventLogEntryType.Error;
                e1.ExtraInfo = ex.Message + "\n" + ex.StackTrace;

                IPAddress[] addresslist = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostEntry("LocalHost").HostName).AddressList;
                string str = String.Empty;
                foreach (IPAddress address in addresslist)
                    if (address.AddressFamily == AddressFamily.InterNetwork)
                        str = address.ToString();
                e1.Host = System.Net.Dns.GetHostEntry("LocalHost").HostName + " (" + str + ")  ";
                e1.UserName = BOLibrary.CurrentUser.Name;
                e1.Module = "Telretia Pay";
                e1.Write();
                // Handlers come back only on failure; after success the next
                // GetEncryptedPaymentControl call restores them.
                btnProcess.Click += btnProcess_Click;
                btnAuthorize.Click += btnAuthorize_Click;
                pbCancel.Click += pbCancel_Click;
            }
            finally
            {
                lblStatus.Text = string.Empty;
                this.Cursor = Cursors.Default;
            }
        }
        #endregion Process Authorization
        #endregion Process Payment
    }
}
