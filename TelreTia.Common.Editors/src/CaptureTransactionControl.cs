/*
 * A WinForms user control that captures a card payment that has already been authorized, then
 * reports the result to its host. The host builds it with either a client or lists of orders and
 * invoices, then calls LoadPaymentAndDetails. That call checks the payment, works out the
 * processing fee from the current department's settings, and fills the two matching label columns,
 * or raises captureCanceled with PaymentFeesOnly. Pressing Capture sends amount plus fee to the
 * payment API and blocks the UI thread until the reply arrives, then raises transactionComplete.
 * The cancel icon and the Exit button both raise captureCanceled, each with its own reason.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.TelreTiaPay;
using TelreTia.Common.TelreTiaPay.Helpers;
using TelreTia.Common.TelreTiaPay.Responses;
using TelreTia.Common.UIControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace TelreTia.Common.Editors
{
    public partial class CaptureTransactionControl : UserControl
    {
        /// <summary>
        /// Set only by the first constructor; whether it is null decides which display and
        /// validation path the control takes.
        /// </summary>
        public Client Client { get; }
        private Payment payment;
        public double Amount = 0.00;
        /// <summary>
        /// Stays zero until LoadPaymentAndDetails runs CalculateProcessingFee, so both the display
        /// and the capture total depend on that call coming first.
        /// </summary>
        private double processingFee = 0.00;

        private List<PaymentDetails> PaymentDetails;

        private bool isInvoiceCapture = false;

        /// <summary>
        /// Orders and Invoices are set only by the second constructor; ShowTransaction reads
        /// Invoices.Count on that path, so Invoices must be non-null there.
        /// </summary>
        private List<Order> Orders;
        private List<Invoices> Invoices;

        // telretia pay
        private FullsteamClient FullsteamAPIClient;
        /// <summary>
        /// Created on the first capture with a 20 second timeout and kept for any retry.
        /// </summary>
        private HttpClient httpClient;

        private Task<TelreTia.Common.TelreTiaPay.TransactionResponse> transactionResponse;

        /// <summary>
        /// Raised after every API reply, whether it succeeds or fails, so a subscriber must be
        /// attached before Capture is pressed.
        /// </summary>
        public EventHandler<TransactionCompletedArgs> transactionComplete;
        /// <summary>
        /// LoadPaymentAndDetails may raise this directly, so it must be subscribed before that
        /// call.
        /// </summary>
        public EventHandler<PaymentCanceledArgs> captureCanceled;

        public CaptureTransactionControl()
        {
            InitializeComponent();
        }

        public CaptureTransactionControl(Payment payment, Client client, decimal amount) : this()
        {
            this.payment = payment;
            this.Client = client;
            // Converts the decimal through its string form, for example 12.50m becomes "12.50" and
            // then 12.5.
            this.Amount = Double.Parse(amount.ToString());
        }

        public CaptureTransactionControl(Payment payment, List <Order> orders, List <Invoices> invoices, decimal amount) : this()
        {
            this.payment = payment;
            this.Amount = Double.Parse(amount.ToString());
            this.Orders = orders;
            this.Invoices = invoices;
        }

        /// <summary>
        /// Appends to the label text, so each call adds lines again; each label line in lblFields
        /// lines up with a value line in lblValues. The new balance adds Amount but not the fee: a
        /// balance of 100.00 and an Amount of 25 show 125.00.
        /// </summary>
        private void ShowTransaction()
        {

            if (Client != null)
            {
                lblFields.Text += "Transaction ID:\nTotal Authorized:\nAmount to Capture\nProcessing Fee to Capture:\nTotal Capture:\n";
                lblValues.Text += payment.TransactionID + "\n" +
                    "$" + payment.Value.ToString("0.00") + "\n$" +
                    this.Amount.ToString("0.00") + "\n$" +
                    this.processingFee.ToString("0.00") + "\n$" +
                    (this.Amount + this.processingFee).ToString("0.00") + "\n";

                lblFields.Text += "Current Client Balance:\nNew Client Balance";
                lblValues.Text += this.Client.Balance.ToString("0.00") + "\n" + ((double)this.Client.Balance + this.Amount).ToString("0.00");
            }
            else
            {
                lblFields.Text += "Transaction ID:\nTotal Authorized:\nAmount to Capture\nProcessing Fee To Capture:\nTotal:\n";
                lblValues.Text += payment.TransactionID + "\n" +
                    "$" + payment.Value.ToString("0.00") + "\n$" +
                    this.Amount.ToString("0.00") + "\n$" +
                    this.processingFee.ToString("0.00") + "\n$" +
                    (this.Amount + this.processingFee).ToString("0.00") + "\n";
                // Shows the comma-joined invoice numbers if any invoices exist, otherwise the
                // orders' DepRunningNo values.
                lblFields.Text += this.Invoices.Count > 0 ? "Invoice #\n" : "Order #";
                lblValues.Text += this.Invoices.Count > 0 ? string.Join(",", this.Invoices.Select(x => x.InvoiceNumber)) : string.Join(",", this.Orders.Select(x => x.DepRunningNo));


            }

        }

        /// <summary>
        /// Both paths need a positive payment Value and the Debit type; the path without a client
        /// also needs at least one PaymentDetails row from the database.
        /// </summary>
        public void LoadPaymentAndDetails()
        {
            if (this.Client != null)
            {
                if (this.payment.Value > 0 && this.payment.Type == PaymentTypes.Debit)
                {
                    this.CalculateProcessingFee();
                    ShowTransaction();
                }
                else
                    this.captureCanceled(this, new PaymentCanceledArgs() { Reason = PaymentCanceledReason.PaymentFeesOnly});
            }
            else
            {
                // Filters the PaymentDetails data on a PaymentID list that holds only this
                // payment's ID.
                GenericCollection col = DBAccess.GetData("PaymentDetails", new Dictionary<string, System.Collections.IEnumerable>() { { "PaymentID", new List<int> { payment.ID } } });
                PaymentDetails = col.ToList<PaymentDetails>();
                if (PaymentDetails.Count > 0 && PaymentDetails[0].InvoiceID > 0)
                    isInvoiceCapture = true;

                if (this.PaymentDetails.Count > 0 && this.payment.Value > 0 && this.payment.Type == PaymentTypes.Debit)
                {
                    this.CalculateProcessingFee();
                    ShowTransaction();
                }
                else
                    this.captureCanceled(this, new PaymentCanceledArgs() { Reason = PaymentCanceledReason.PaymentFeesOnly});
            }

        }

        /// <summary>
        /// Picks the fee rule from the department's fee type; any other type leaves processingFee
        /// as it was. Example: a flat fee of 0.30 plus 3% of 100 gives 0.30 + 3.00 = 3.30.
        /// </summary>
        private double CalculateProcessingFee()
        {
            if (BOLibrary.CurrentDepartment.CardProcessingFeeType == CardProcessingFeeType.FlatFee)
                processingFee = Convert.ToDouble(BOLibrary.CurrentDepartment.CardProcessingFlatFee);
            else if (BOLibrary.CurrentDepartment.CardProcessingFeeType == CardProcessingFeeType.Percentage)
                processingFee = Amount * Convert.ToDouble(BOLibrary.CurrentDepartment.CardProcessingFee / 100);
            else if (BOLibrary.CurrentDepartment.CardProcessingFeeType == CardProcessingFeeType.FlatFeeAndPercentage)
                processingFee = (Convert.ToDouble(BOLibrary.CurrentDepartment.CardProcessingFlatFee) + ((Amount * Convert.ToDouble(BOLibrary.CurrentDepartment.CardProcessingFee / 100))));

            // Rounds to cents with midpoints away from zero, so 1.125 becomes 1.13.
            processingFee = Math.Round(processingFee, 2, MidpointRounding.AwayFromZero);
            return processingFee;

        }
        private void btnCapture_Click(object sender, EventArgs e)
        {
            // Detaches both Capture and cancel first, so clicks made while the call blocks cannot
            // start a second capture or cancel it partway.
            btnCapture.Click -= new EventHandler(btnCapture_Click);
            pbCancel.Click -= new EventHandler(pbCancel_Click);
            this.Cursor = Cursors.WaitCursor;

            lblStatus.Text = "Starting capture...";
            System.Threading.Thread.Sleep(100);

            ReconciliationDataWithLevel3 rd = this.GetReconilationData();

            // The total sent is Amount plus fee, rounded to cents, such as 100 + 3.30 = 103.30.
            // Duplicate detection is turned off when the department's protection setting is off.
            var capture_transaction_request = new CaptureTransactionRequest()
            {
                TotalAmountToCapture = Math.Round(this.Amount + this.processingFee, 2, MidpointRounding.AwayFromZero), // In case of full capture only
                ReconciliationData = rd, // In case of line item capture only
                DisableDuplicateDetection = !BOLibrary.CurrentDepartment.TelretiaPayDuplicationProtection,
            };


            if (this.httpClient == null)
            {
                this.httpClient = new HttpClient();
                this.httpClient.Timeout = new TimeSpan(0, 0, 20); // 20 SECONDS
            }

            // With a debugger attached the client targets the test endpoint, otherwise the live
            // one; because it is built only once, only the first capture picks the endpoint.
            if (Debugger.IsAttached)
            {
                if (this.FullsteamAPIClient == null)
                    this.FullsteamAPIClient = new FullsteamClient("https://api-ext.fullsteampay.net/", this.httpClient);
            }
            else
            {
                if (this.FullsteamAPIClient == null)
                    this.FullsteamAPIClient = new FullsteamClient("https://api.fullsteampay.net/", this.httpClient);
            }

            lblStatus.Text = "Processing...";
            System.Threading.Thread.Sleep(500);

            try
            {
                // A TransactionID that is not numeric throws here and goes to the catch block,
                // which attaches the handlers again.
                long transactionID = long.Parse(this.payment.TransactionID);

                if (Debugger.IsAttached)
                    transactionResponse = this.FullsteamAPIClient.Capture_TransactionAsync(transactionID, "<TEST_APP_NAME>", "<TEST_APP_KEY>", "<TEST_MERCHANT_ID>", capture_transaction_request);
                else
                    transactionResponse = this.FullsteamAPIClient.Capture_TransactionAsync(transactionID, "<APP_NAME>", "<APP_KEY>", BOLibrary.CurrentDepartment.TelreTiaPayMerchantID, capture_transaction_request);

                // Wait blocks the click handler; a failure inside the task comes wrapped in an
                // AggregateException, which is why the catch block prefers InnerException's
                // message.
                this.transactionResponse.Wait();
                // Marks the result as a capture, not an authorization, before it is passed to
                // subscribers.
                this.transactionResponse.Result.IsAuthorization = false;

                // Only ExactSuccess counts as success; Capture is then hidden and Exit is shown
                // and enabled.
                if (this.transactionResponse.Result.ResponseCode == ResponseCodeType.ExactSuccess)
                {
                    lblStatus.Text = "Charge Successful!";
                    System.Threading.Thread.Sleep(2000);
                    btnCapture.Visible = false;
                    btnExit.Visible = btnExit.Enabled = true; ;
                }
                else
                {
                    // On a decline, the first detail message is shown and cancel is attached
                    // again, but Capture stays detached and disabled, so this control cannot
                    // retry.
                    lblStatus.Text = this.transactionResponse.Result.ResponseDetails.FirstOrDefault()?.Message;
                    pbCancel.Click += new EventHandler(pbCancel_Click);
                    btnCapture.Enabled = false;
                }
                // Raised for success and decline alike, and carries the fee that was computed.
                transactionComplete(this, new TransactionCompletedArgs(this.transactionResponse.Result, FullsteamResponseType.Capture, processingFee));

            }
            catch (Exception ex)
            {
                // Shows the error, then writes an error event with the department, user, host name
                // and stack trace.
                MessageBox.Show(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                Event ev = new Event();
                ev.ApplicationName = "Weighing System";
                ev.Department = BOLibrary.CurrentDepartment;
                ev.Description = "Card Process Error";
                ev.EventDate = DateTime.Now;
                ev.EventType = EventLogEntryType.Error;
                ev.ExtraInfo = ex.Message + "\n" + ex.StackTrace;
                // Resolves the local host name to its addresses; the last IPv4 address in the list
                // is the one recorded.
                System.Net.IPAddress[] addrs = Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName).AddressList;
                String strIP = String.Empty;
                foreach (System.Net.IPAddress addr in addrs)
                    if (addr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        strIP = addr.ToString();
                ev.Host = Dns.GetHostEntry("LocalHost").HostName + " (" + strIP + ")  ";
                ev.UserName = BOLibrary.CurrentUser.Name;
                ev.Module = "Telretia Pay";
                ev.Write();



                // After an exception both handlers are attached again, so the user can retry or
                // cancel.
                pbCancel.Click += new EventHandler(pbCancel_Click);
                btnCapture.Click += new EventHandler(btnCapture_Click);

            }
            finally { this.Cursor = Cursors.Default; }

        }

        /// <summary>
        /// Removing a new delegate for the same method and instance takes off the existing
        /// subscription, because delegates compare by target and method.
        /// </summary>
        private void UnsubscribeEvents()
        {
            btnCapture.Click -= new EventHandler(btnCapture_Click);
        }


        private ReconciliationDataWithLevel3 GetReconilationData()
        {
            ReconciliationDataWithLevel3 rd = new ReconciliationDataWithLevel3();
            // Only InvoiceNumber is filled, and it holds the payment ID.
            rd.InvoiceNumber = this.payment.ID.ToString();

            return rd;
        }

        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        private void pbCancel_Click(object sender, EventArgs e)
        {
            if (captureCanceled != null)
            {
                this.UnsubscribeEvents();

                captureCanceled.Invoke(this, new PaymentCanceledArgs
                {
                    Reason = PaymentCanceledReason.Cancel
                });
            }
        }

        /// <summary>
        /// Exit becomes usable only after a successful capture.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            if (captureCanceled != null)
            {
                this.UnsubscribeEvents();

                captureCanceled.Invoke(this, new PaymentCanceledArgs
                {
                    Reason = PaymentCanceledReason.Exit
                });
            }
        }
    }
}
