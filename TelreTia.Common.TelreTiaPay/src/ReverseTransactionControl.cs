/*
 * A WinForms control that refunds a card payment that has already been taken. The constructor
 * stores the payment, the amount and the paid orders or invoices, then fills the labels. A click
 * on Refund builds a RefundTransactionRequest, creates the HTTP and gateway clients on first use,
 * blocks until the gateway answers, and switches the buttons to match the outcome. Click handlers
 * are detached and re-attached to control which buttons work at each step. Exceptions are shown to
 * the user and written to the event log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.TelreTiaPay.Helpers;
using TelreTia.Common.TelreTiaPay.Responses;

namespace TelreTia.Common.TelreTiaPay
{
    /// <summary>
    /// Refunds a card payment through the gateway, as CaptureTransactionControl captures one: it
    /// shows the transaction, the amount to refund and the orders or invoices paid, and Refund sends
    /// the refund of Amount against the payment's transaction. transactionComplete is raised with the
    /// gateway's answer, approved or declined; captureCanceled with Cancel or Exit.
    /// </summary>
    public class ReverseTransactionControl : UserControl
    {
        private Payment payment;
        /// <summary>
        /// Public field holding the amount to refund. The constructor sets it from the decimal
        /// argument, and Refund rounds it to two decimals.
        /// </summary>
        public double Amount = 0.00;

        private List<Order> Orders;
        private List<Invoices> Invoices;

        // telretia pay
        private FullsteamClient FullsteamAPIClient;
        private HttpClient httpClient;

        /// <summary>
        /// Holds the pending gateway call; after Wait its Result is read several times and passed
        /// on to transactionComplete.
        /// </summary>
        private Task<TransactionResponse> transactionResponse;

        /// <summary>
        /// Public delegate fields rather than events, so the host assigns or combines handlers
        /// directly; Cancel and Exit do nothing while captureCanceled is null.
        /// </summary>
        public EventHandler<TransactionCompletedArgs> transactionComplete;
        public EventHandler<PaymentCanceledArgs> captureCanceled;

        private Label lblTransactionDetails;
        private Label lblFields;
        private Label lblValues;
        private Label lblStatus;
        private Button btnRefund;
        private Button btnCancel;
        private Button btnExit;

        public ReverseTransactionControl(Payment payment, List<Order> orders, List<Invoices> invoices, decimal amount)
        {
            InitializeComponent();
            this.payment = payment;
            // The decimal is converted to double through its string form, in the current culture.
            this.Amount = Double.Parse(amount.ToString());
            // Null lists become empty ones, so ShowTransaction can filter them without null
            // checks.
            this.Orders = orders ?? new List<Order>();
            this.Invoices = invoices ?? new List<Invoices>();
            // Must run after InitializeComponent, because it writes into the labels that
            // InitializeComponent creates.
            ShowTransaction();
        }

        /// <summary>
        /// Exit gets the same bounds as Refund but starts hidden and disabled; a successful refund
        /// hides Refund and shows Exit in its place.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            lblTransactionDetails = new Label();
            lblTransactionDetails.Text = "Refund Transaction";
            lblTransactionDetails.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            lblTransactionDetails.SetBounds(160, 20, 485, 30);

            lblFields = new Label();
            lblFields.Font = new Font("Segoe UI", 9.75F);
            lblFields.TextAlign = ContentAlignment.TopRight;
            lblFields.SetBounds(160, 60, 200, 110);

            lblValues = new Label();
            lblValues.Font = new Font("Segoe UI", 9.75F);
            lblValues.SetBounds(370, 60, 275, 110);

            lblStatus = new Label();
            lblStatus.Font = new Font("Segoe UI", 9.75F);
            lblStatus.TextAlign = ContentAlignment.MiddleCenter;
            lblStatus.SetBounds(160, 185, 485, 43);

            btnRefund = new Button();
            btnRefund.Text = "Refund";
            btnRefund.SetBounds(315, 240, 170, 40);
            btnRefund.Click += new EventHandler(btnRefund_Click);

            btnExit = new Button();
            btnExit.Text = "Exit";
            btnExit.SetBounds(315, 240, 170, 40);
            btnExit.Visible = btnExit.Enabled = false;
            btnExit.Click += new EventHandler(btnExit_Click);

            btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(315, 290, 170, 30);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            this.Controls.AddRange(new Control[] { lblTransactionDetails, lblFields, lblValues, lblStatus, btnRefund, btnExit, btnCancel });
            this.Size = new Size(800, 450);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// lblFields and lblValues keep the same row order. When the payment paid invoices they are
        /// listed, otherwise the orders.
        /// </summary>
        private void ShowTransaction()
        {
            // Only saved items count: nulls and items still flagged IsNew are dropped before
            // anything is listed.
            List<Invoices> invoices = this.Invoices.Where(x => x != null && !x.IsNew).ToList();
            List<Order> orders = this.Orders.Where(x => x != null && !x.IsNew).ToList();

            lblFields.Text = "Transaction ID:\nTotal Paid:\nAmount to Refund:\n";
            lblValues.Text = payment.TransactionID + "\n" +
                "$" + payment.Value.ToString("0.00") + "\n$" +
                this.Amount.ToString("0.00") + "\n";
            lblFields.Text += invoices.Count > 0 ? "Invoice #\n" : "Order #";
            // Numbers are joined with commas, e.g. invoices 1001 and 1002 show as "1001,1002".
            // Invoices take precedence, so the orders are shown only when no saved invoice is
            // present.
            lblValues.Text += invoices.Count > 0 ? string.Join(",", invoices.Select(x => x.InvoiceNumber)) : string.Join(",", orders.Select(x => x.DepRunningNo));
        }

        private void btnRefund_Click(object sender, EventArgs e)
        {
            // Both handlers are detached so a second click cannot start another refund while this
            // one runs; the failure paths re-attach what the next step allows.
            btnRefund.Click -= new EventHandler(btnRefund_Click);
            btnCancel.Click -= new EventHandler(btnCancel_Click);
            this.Cursor = Cursors.WaitCursor;

            lblStatus.Text = "Starting refund...";

            var refund_transaction_request = new RefundTransactionRequest()
            {
                RefundAmount = Math.Round(this.Amount, 2, MidpointRounding.AwayFromZero),
                DisableDuplicateDetection = !BOLibrary.CurrentDepartment.TelretiaPayDuplicationProtection,
            };

            // Both clients are created on the first click and reused when a failed refund is
            // retried.
            if (this.httpClient == null)
            {
                this.httpClient = new HttpClient();
                this.httpClient.Timeout = new TimeSpan(0, 0, 20); // 20 SECONDS
            }

            // With a debugger attached, the test endpoint and the test credentials are used.
            if (this.FullsteamAPIClient == null)
                this.FullsteamAPIClient = new FullsteamClient(Debugger.IsAttached ? "https://api-ext.fullsteampay.net/" : "https://api.fullsteampay.net/", this.httpClient);

            lblStatus.Text = "Processing...";

            try
            {
                // A TransactionID that is not a number throws here; the catch then shows the
                // error, logs it and re-enables both buttons.
                long transactionID = long.Parse(this.payment.TransactionID);

                if (Debugger.IsAttached)
                    transactionResponse = this.FullsteamAPIClient.Refund_TransactionAsync(transactionID, "<TEST_APP_NAME>", "<TEST_APP_KEY>", "<TEST_MERCHANT_ID>", refund_transaction_request);
                else
                    transactionResponse = this.FullsteamAPIClient.Refund_TransactionAsync(transactionID, "<APP_NAME>", "<APP_KEY>", BOLibrary.CurrentDepartment.TelreTiaPayMerchantID, refund_transaction_request);

                // Blocks the UI thread for up to the 20 second client timeout; a failure surfaces
                // wrapped in an AggregateException.
                this.transactionResponse.Wait();
                // Marks the result as a refund rather than an authorization before it is handed to
                // transactionComplete.
                this.transactionResponse.Result.IsAuthorization = false;

                if (this.transactionResponse.Result.ResponseCode == ResponseCodeType.ExactSuccess)
                {
                    lblStatus.Text = "Refund Successful!";
                    btnRefund.Visible = false;
                    btnExit.Visible = btnExit.Enabled = true;
                }
                else
                {
                    // Shows the first response detail's message; the label is left empty when the
                    // gateway sends no details.
                    lblStatus.Text = this.transactionResponse.Result.ResponseDetails?.FirstOrDefault()?.Message;
                    // A declined refund cannot be resubmitted from this screen; only Cancel stays.
                    btnCancel.Click += new EventHandler(btnCancel_Click);
                    btnRefund.Enabled = false;
                }
                // Raised for both approval and decline; a refund adds no processing fee.
                if (transactionComplete != null)
                    transactionComplete(this, new TransactionCompletedArgs(this.transactionResponse.Result, FullsteamResponseType.Refund, 0));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                Event ev = new Event();
                ev.ApplicationName = "Weighing System";
                ev.Department = BOLibrary.CurrentDepartment;
                ev.Description = "Card Process Error";
                ev.EventDate = DateTime.Now;
                ev.EventType = EventLogEntryType.Error;
                ev.ExtraInfo = ex.Message + "\n" + ex.StackTrace;
                // Resolves the local host name and keeps the last IPv4 address in its list; strIP
                // stays empty when there is none.
                System.Net.IPAddress[] addrs = Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName).AddressList;
                String strIP = String.Empty;
                foreach (System.Net.IPAddress addr in addrs)
                    if (addr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        strIP = addr.ToString();
                // Host is recorded as the host name followed by the IPv4 address in parentheses.
                ev.Host = Dns.GetHostEntry("LocalHost").HostName + " (" + strIP + ")  ";
                ev.UserName = BOLibrary.CurrentUser.Name;
                ev.Module = "Telretia Pay";
                ev.Write();

                // After an exception both Cancel and Refund are re-attached, so the same request
                // can be retried.
                btnCancel.Click += new EventHandler(btnCancel_Click);
                btnRefund.Click += new EventHandler(btnRefund_Click);
            }
            finally { this.Cursor = Cursors.Default; }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Refund's handler is detached before the host is told, so the refund can no longer be
            // started once the control is being closed.
            if (captureCanceled != null)
            {
                btnRefund.Click -= new EventHandler(btnRefund_Click);
                captureCanceled.Invoke(this, new PaymentCanceledArgs { Reason = PaymentCanceledReason.Cancel });
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            if (captureCanceled != null)
            {
                btnRefund.Click -= new EventHandler(btnRefund_Click);
                captureCanceled.Invoke(this, new PaymentCanceledArgs { Reason = PaymentCanceledReason.Exit });
            }
        }
    }
}
