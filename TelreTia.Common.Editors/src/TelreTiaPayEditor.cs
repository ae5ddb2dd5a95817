/*
 * Runs one reusable payment dialog that charges, refunds, captures or stores cards for orders,
 * invoices or a client balance. Each static Create method overwrites the shared static state
 * (payment, orders, invoices, client, amount). It then gets the single form through
 * GetTelreTiaPayEditor, which rebuilds the content panel, and calls a Build method to place the
 * menu, capture or reversal control in it. A menu click swaps in a payment control, and when that
 * control completes it is replaced by a Results view whose continue, cancel and retry events close
 * the form or rebuild the menu. Handlers are detached before each rebuild and on closing, because
 * the menu and form are reused. Callers read the outcome afterwards through DialogResult,
 * AmountCharged, ResultsToString and the GetLast methods.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.TelreTiaPay;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
    public class TelreTiaPayEditor : System.Windows.Forms.Form
    {
        /// <summary>
        /// Single shared instance. GetTelreTiaPayEditor creates it once and every Create method
        /// reuses it, so the static state below carries over between uses until a Create method
        /// overwrites it.
        /// </summary>
        private static TelreTia.Common.Editors.TelreTiaPayEditor telreTiaPayEditor = null;
        /// <summary>
        /// Created once and re-added to each new panel. Its handlers are added in BuildMenu, so
        /// they must be removed before the next BuildMenu or each click would run them twice.
        /// </summary>
        private static PayMenu telreTiaPayMenu = new PayMenu();
        /// <summary>
        /// Amount to charge, refund or capture, set by every Create method. A zero argument there
        /// means use the total worked out from the orders, invoices or payment, and SetPayButtons
        /// gets true only when the amount is above zero.
        /// </summary>
        public static decimal amount = new decimal();
        private static TelreTia.Common.BusinessObjects.Payment Payment;
        private static List<TelreTia.Common.BusinessObjects.Invoices> Invoices;
        private static List<TelreTia.Common.BusinessObjects.Order> Orders;
        private static Results results;
        private static AddCardToFile addCardToFile;
        private static CaptureTransactionControl captureTransactionControl;
        private static TelreTia.Common.TelreTiaPay.ReverseTransactionControl reverseTransactionControl;
        private static TelreTia.Common.BusinessObjects.Client Client;
        /// <summary>
        /// Set from the finishing control in each completion handler; no Create method resets it,
        /// so it holds the previous transaction's value until one completes.
        /// </summary>
        public static double AmountCharged { get; set; }

        public bool Successful = false;

        /// <summary>
        /// The payment controls currently in use, kept so a handler can detach this form from the
        /// control that raised its event.
        /// </summary>
        private HostedPayment hostedPayment;
        private EncryptedTerminalPayment encryptedTerminalPayment;
        private CloudTerminalPayment cloudTerminalPayment;
        private TokenPayment tokenPayment;
        private SelectDevice selectDevice;

        private System.Windows.Forms.Panel pnlContent;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Private, so instances come only through GetTelreTiaPayEditor.
        /// </summary>
        private TelreTiaPayEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the form on the first call only. On every call BuildPanel throws away the old
        /// panel and its contents, so callers always get an empty panel ready for a Build method.
        /// </summary>
        public static TelreTiaPayEditor GetTelreTiaPayEditor()
        {
            if (telreTiaPayEditor == null)
                telreTiaPayEditor = new TelreTiaPayEditor();
            telreTiaPayEditor.BuildPanel();
            return telreTiaPayEditor;
        }

        /// <summary>
        /// Card storage needs no amount. Setting amount to 0 makes BuildMenu pass false to
        /// SetPayButtons.
        /// </summary>
        public static TelreTiaPayEditor CreateAddCardToFileEditor()
        {
            //Reset globals
            Payment = null;
            Client = null;
            Orders = new List<Order>();
            Invoices = null;
            amount = 0;

            return GetTelreTiaPayEditor().BuildMenu();
        }

        /// <summary>
        /// Orders are gathered from every invoice with AddRange, so an order listed under two
        /// invoices appears twice in Orders.
        /// </summary>
        public static TelreTiaPayEditor CreateInvoicePayEditor(List<Invoices> _invoices, decimal amountToCharge = 0)
        {
            Payment = null;
            Client = null;
            Orders = new List<Order>();
            Invoices = _invoices;
            Invoices.ForEach(i => Orders.AddRange(i.Orders));
            // For example, invoices of 40 and 60 with amountToCharge 0 give amount 100, while a
            // nonzero argument such as 25 is used as is.
            amount = amountToCharge == 0 ? Invoices.Sum(i => i.InvoiceAmount) : amountToCharge;
            return GetTelreTiaPayEditor().BuildMenu();
        }

        public static TelreTiaPayEditor CreateOrderPayEditor(List<Order> _orders, decimal amountToCharge = 0)
        {
            Payment = null;
            Client = null;
            Invoices = new List<Invoices>();
            Orders = _orders;
            // Builds the invoice list from the orders, one invoice per invoice number. Orders with
            // InvoiceNumber 0 are skipped, so orders numbered 0, 12 and 12 add only the invoice
            // for 12.
            Orders.ForEach(o =>
            {
                // The order's number is numeric and the invoice's is a string, so the match
                // compares the order's number converted to text.
                if (o.InvoiceNumber != 0 && !Invoices.Any(i => o.InvoiceNumber.ToString() == i.InvoiceNumber))
                    Invoices.Add(o.GetInvoice());
            });
            // With amountToCharge 0 the amount is the sum of TotalOrder over all orders.
            amount = amountToCharge == 0 ? Orders.Sum(o => o.TotalOrder()) : amountToCharge;
            return GetTelreTiaPayEditor().BuildMenu();
        }

        public static TelreTiaPayEditor CreateReversalEditor(Payment _payment, decimal amountToRefund = 0)
        {
            Payment = _payment;
            // Distinct uses the default equality of the Order and Invoice types, unlike the
            // capture path, which groups by ID.
            Orders = Payment.PaymentDetails.Select(pd => pd.Order).Distinct().ToList();
            Invoices = Payment.PaymentDetails.Select(pd => pd.Invoice).Distinct().ToList();
            var processingFee = Payment.PaymentDetails.Where(pd => pd.Type == PaymentDetailsType.ProcessingFee).Sum(pd => pd.Amount);
            // The default refund excludes both the payment's own fee and any processing-fee detail
            // lines, taken as positive. For example, Value 105, ProcessingFee 3 and fee details
            // summing to -2 give 105 - 3 - 2 = 100.
            amount = amountToRefund == 0 ? Payment.Value - Payment.ProcessingFee - Math.Abs(processingFee) : amountToRefund;
            return GetTelreTiaPayEditor().BuildReversalControl();
        }

        public static TelreTiaPayEditor CreateCaptureAuthorizationEditor(Payment _payment, decimal amountToCapture = 0, Client client = null)
        {
            Payment = _payment;
            // With a client the capture is made against the client and orders and invoices are
            // cleared. Otherwise they are rebuilt from the payment details.
            if (client != null)
            {
                Client = client;
                Orders = null;
                Invoices = null;
            }
            else
            {
                // Grouping by ID keeps the order or invoice from the first detail line for each
                // ID, so each ID appears once.
                Orders = Payment.PaymentDetails.GroupBy(pd => pd.OrderID).Select(g => g.First().Order).ToList();
                Invoices = Payment.PaymentDetails.GroupBy(pd => pd.InvoiceID).Select(g => g.First().Invoice).ToList();
                Client = null;
            }
            // The default capture is the payment value less its fee, so Value 103 and
            // ProcessingFee 3 capture 100.
            amount = amountToCapture == 0 ? Payment.Value - Payment.ProcessingFee : amountToCapture;

            return GetTelreTiaPayEditor().BuildCaptureControl();
        }

        /// <summary>
        /// Unlike the other Create methods, the amount is taken as given with no zero default.
        /// Orders and invoices are cleared, so LoadTokenPayment builds from the client.
        /// </summary>
        public static TelreTiaPayEditor CreateClientBalanceEditor(Client _client, decimal amountToAdd)
        {
            amount = amountToAdd;
            Client = _client;
            Orders = null;
            Invoices = null;
            return GetTelreTiaPayEditor().BuildMenu();
        }

        private void BuildPanel()
        {
            // Handlers come off the menu and the old controls before the panel holding them is
            // discarded.
            UnsubscribeEvents();
            this.SuspendLayout();

            // Removes the previous panel together with whatever control it held, including the
            // shared menu, which BuildMenu adds back.
            this.Controls.Clear();
            this.pnlContent = new System.Windows.Forms.Panel();

            // 
            // pnlContent
            // 
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Margin = new System.Windows.Forms.Padding(0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(800, 450);
            this.pnlContent.TabIndex = 0;

            Controls.Add(pnlContent);
            CenterToScreen();

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Every Build method returns the shared instance, so each Create method can hand it
        /// straight to its caller.
        /// </summary>
        private TelreTiaPayEditor BuildMenu()
        {
            this.SuspendLayout();

            // The Resize handler is added again here. UnsubscribeEvents removes it, so each
            // BuildMenu must follow a BuildPanel, as GetTelreTiaPayEditor and RetryPayment do.
            pnlContent.Controls.Add(telreTiaPayMenu);
            telreTiaPayMenu.SetPayButtons(amount > 0);
            telreTiaPayMenu.HostedPaymentClicked += LoadHostedPayments;
            telreTiaPayMenu.SwipeChipClicked += LoadSelectDevice;
            telreTiaPayMenu.TokenPaymentClicked += LoadTokenPayment;
            telreTiaPayMenu.AddCardToFileClicked += LoadAddCardToFile;
            telreTiaPayMenu.CancelClicked += CloseForm;
            telreTiaPayMenu.Resize += Form_Resize;

            this.ResumeLayout();

            return telreTiaPayEditor;
        }

        private TelreTiaPayEditor BuildCaptureControl()
        {
            this.SuspendLayout();

            if (Client != null)
                captureTransactionControl = new CaptureTransactionControl(Payment, Client, amount);
            else
                captureTransactionControl = new CaptureTransactionControl(Payment, Orders, Invoices, amount);
            // These handlers are removed again in the completion handler, once the capture has
            // finished.
            captureTransactionControl.captureCanceled += this.captureTransactionControl_Canceled;
            captureTransactionControl.transactionComplete += this.captureTransactionControl_Complete;
            pnlContent.Controls.Add(captureTransactionControl);
            // Called only after the control has been added to the panel.
            captureTransactionControl.LoadPaymentAndDetails();

            this.ResumeLayout();

            return telreTiaPayEditor;
        }

        /// <summary>
        /// Each completion handler follows the same order: detach from the finished control, clear
        /// the panel, then show a Results view wired to continue, cancel and retry.
        /// </summary>
        private void captureTransactionControl_Complete(object sender, TelreTia.Common.TelreTiaPay.Helpers.TransactionCompletedArgs e)
        {
            captureTransactionControl.captureCanceled -= this.captureTransactionControl_Canceled;
            captureTransactionControl.transactionComplete -= this.captureTransactionControl_Complete;

            pnlContent.Controls.Clear();
            results = new Results(e.Response, e.ProcessingFee);
            results.ContinueClicked += this.PaymentSuccess;
            results.CancelClicked += this.PaymentCanceled;
            results.RetryClicked += this.RetryPayment;
            // Reads the amount from this capture control instance, whereas the terminal, token and
            // hosted handlers read their control type's Amount.
            AmountCharged = captureTransactionControl.Amount;
            pnlContent.Controls.Add(results);

        }
        private TelreTiaPayEditor BuildReversalControl()
        {
            this.SuspendLayout();

            // The reversal gets the orders, invoices and refund amount worked out in
            // CreateReversalEditor.
            reverseTransactionControl = new ReverseTransactionControl(Payment, Orders, Invoices, amount);
            reverseTransactionControl.captureCanceled += this.reverseTransactionControl_Canceled;
            reverseTransactionControl.transactionComplete += this.reverseTransactionControl_Complete;
            pnlContent.Controls.Add(reverseTransactionControl);

            this.ResumeLayout();

            return telreTiaPayEditor;
        }

        private void reverseTransactionControl_Complete(object sender, TelreTia.Common.TelreTiaPay.Helpers.TransactionCompletedArgs e)
        {
            reverseTransactionControl.captureCanceled -= this.reverseTransactionControl_Canceled;
            reverseTransactionControl.transactionComplete -= this.reverseTransactionControl_Complete;

            pnlContent.Controls.Clear();
            results = new Results(e.Response, e.ProcessingFee);
            results.ContinueClicked += this.PaymentSuccess;
            results.CancelClicked += this.PaymentCanceled;
            results.RetryClicked += this.RetryPayment;
            AmountCharged = reverseTransactionControl.Amount;
            pnlContent.Controls.Add(results);
        }

        /// <summary>
        /// Removing a handler that was never attached does nothing in C#, so this can run whatever
        /// has been loaded so far.
        /// </summary>
        private void UnsubscribeEvents()
        {
            if (telreTiaPayMenu != null)
            { 
                telreTiaPayMenu.HostedPaymentClicked -= this.LoadHostedPayments;
                telreTiaPayMenu.TokenPaymentClicked -= this.LoadTokenPayment;
                telreTiaPayMenu.SwipeChipClicked -= this.LoadSelectDevice;
                telreTiaPayMenu.AddCardToFileClicked -= this.LoadAddCardToFile;
                telreTiaPayMenu.CancelClicked -= this.CloseForm;
            }
            if (hostedPayment != null)
            { 
                hostedPayment.paymentCanceled -= this.PaymentCanceled;
                hostedPayment.transactionComplete -= this.HostedPaymentTransactionComplete;
            }
            if (tokenPayment != null)
            {
                tokenPayment.paymentCanceled -= this.PaymentCanceled;
                tokenPayment.transactionComplete -= this.tokenPaymentTransactionComplete;
            }
            if (encryptedTerminalPayment != null)
            { 
                encryptedTerminalPayment.paymentCanceled -= this.PaymentCanceled;
                encryptedTerminalPayment.transactionComplete -= this.EncryptedTerminalPaymentTransactionComplete;
            }
            if (results != null)
            {
                results.ContinueClicked -= this.PaymentSuccess;
                results.CancelClicked -= this.PaymentCanceled;
                results.RetryClicked -= this.RetryPayment;
            }
            // Outside the null check; the menu field is set when the type is initialized.
            telreTiaPayMenu.Resize -= this.Form_Resize;
        }

        /// <summary>
        /// Keeps the panel the same size as the form and lets the hosted and encrypted controls lay
        /// themselves out again.
        /// </summary>
        private void Form_Resize(object sender, EventArgs e)
        {
            pnlContent.Size = this.Size;

            if (hostedPayment != null)
                hostedPayment.Resize();
            if (encryptedTerminalPayment != null)
                encryptedTerminalPayment.Resize();
        }

        private void CloseForm(object sender, EventArgs e)
        {
            // Cancelling from the menu gives the caller a Cancel result.
            this.Close();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Detaches handlers so the reused menu and controls hold no references into this
            // closing session.
            UnsubscribeEvents();
            base.OnFormClosing(e);
        }

        private void captureTransactionControl_Canceled(object sender, PaymentCanceledArgs e)
        {
            // Assigning null removes every handler on the control's cancel delegate, not only this
            // form's.
            captureTransactionControl.captureCanceled = null;
            // Only a PaymentSuccess reason sets OK; for any other reason the form closes with
            // DialogResult left as it was.
            if (e.Reason == PaymentCanceledReason.PaymentSuccess)
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.pnlContent.Controls.Clear();
            this.Close();
        }
        private void reverseTransactionControl_Canceled(object sender, PaymentCanceledArgs e)
        {
            reverseTransactionControl.captureCanceled = null;
            if (e.Reason == PaymentCanceledReason.PaymentSuccess)
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.pnlContent.Controls.Clear();
            this.Close();
        }

        /// <summary>
        /// Goes back to the payment menu with the same amount, orders, invoices and client, because
        /// none of the static state is changed.
        /// </summary>
        private void RetryPayment(object sender, EventArgs e)
        {
            this.BuildPanel();
            this.BuildMenu();
        }

        private void LoadEncryptedTerminal(string cardData)
        {
            // The card data comes from the device chosen in SelectDevice.
            encryptedTerminalPayment = EncryptedTerminalPayment.GetEncryptedPaymentControl(amount, cardData);
            encryptedTerminalPayment.paymentCanceled += this.PaymentCanceled;
            encryptedTerminalPayment.transactionComplete += this.EncryptedTerminalPaymentTransactionComplete;
            pnlContent.Controls.Add(encryptedTerminalPayment);
        }

        private void EncryptedTerminalPaymentTransactionComplete(object sender, TelreTiaPay.Helpers.TransactionCompletedArgs e)
        {
            encryptedTerminalPayment.paymentCanceled -= this.PaymentCanceled;
            encryptedTerminalPayment.transactionComplete -= this.EncryptedTerminalPaymentTransactionComplete;

            pnlContent.Controls.Clear();
            results = new Results(e.Response, e.ProcessingFee);
            results.ContinueClicked += this.PaymentSuccess;
            results.CancelClicked += this.PaymentCanceled;
            results.RetryClicked += this.RetryPayment;
            AmountCharged = EncryptedTerminalPayment.Amount;
            pnlContent.Controls.Add(results);
        }

        private void LoadCloudTerminalPayment(int? terminalID)
        {
            // A null terminal ID never reaches here, because DeviceSelected routes that case to
            // the encrypted terminal.
            cloudTerminalPayment = CloudTerminalPayment.GetCloudTerminalPayment(amount, terminalID);
            cloudTerminalPayment.paymentCanceled += this.PaymentCanceled;
            cloudTerminalPayment.transactionComplete += this.CloudTerminalPaymentTransactionComplete;
            pnlContent.Controls.Add(cloudTerminalPayment);
        }

        private void CloudTerminalPaymentTransactionComplete(object sender, TelreTiaPay.Helpers.TransactionCompletedArgs e)
        {
            cloudTerminalPayment.paymentCanceled -= this.PaymentCanceled;
            cloudTerminalPayment.transactionComplete -= this.CloudTerminalPaymentTransactionComplete;

            pnlContent.Controls.Clear();
            results = new Results(e.Response, e.ProcessingFee);
            results.ContinueClicked += this.PaymentSuccess;
            results.CancelClicked += this.PaymentCanceled;
            results.RetryClicked += this.RetryPayment;
            // This reads CloudTerminalPayment.Amount, the cloud control's amount.
            AmountCharged = CloudTerminalPayment.Amount;
            pnlContent.Controls.Add(results);
        }

        /// <summary>
        /// The first step of the swipe or chip path: choose a device, then DeviceSelected loads the
        /// matching payment control.
        /// </summary>
        private void LoadSelectDevice(object sender, EventArgs e)
        {
            pnlContent.Controls.Clear();
            selectDevice = new SelectDevice();
            selectDevice.PaymentCanceled += PaymentCanceled;
            selectDevice.DeviceSelected += DeviceSelected;
            pnlContent.Controls.Add(selectDevice);
        }

        private void DeviceSelected(object sender, DeviceSelectedArgs e)
        {
            selectDevice.DeviceSelected -= DeviceSelected;
            selectDevice.PaymentCanceled -= PaymentCanceled;
            pnlContent.Controls.Clear();
            // A terminal ID selects the cloud terminal path, otherwise the card data read from the
            // device is used.
            if (e.terminalID != null)
                LoadCloudTerminalPayment(e.terminalID);
            else
                LoadEncryptedTerminal(e.cardData);
        }

        private void LoadTokenPayment(object sender, EventArgs e)
        {
            pnlContent.Controls.Clear();
            // A client takes priority. Otherwise the token payment is built from Orders, which the
            // client paths set to null.
            if (Client != null)
                tokenPayment = TokenPayment.GetTokenPayment(Client, amount);
            else
                tokenPayment = TokenPayment.GetTokenPayment(Orders, amount);
            tokenPayment.paymentCanceled += this.PaymentCanceled;
            tokenPayment.transactionComplete += this.tokenPaymentTransactionComplete;
            pnlContent.Controls.Add(tokenPayment);
        }

        private void tokenPaymentTransactionComplete(object sender, TelreTiaPay.Helpers.TransactionCompletedArgs e)
        {
            tokenPayment.paymentCanceled -= this.PaymentCanceled;
            tokenPayment.transactionComplete -= this.tokenPaymentTransactionComplete;
          
            pnlContent.Controls.Clear();
            results = new Results(e.Response, e.ProcessingFee);
            results.ContinueClicked += this.PaymentSuccess;
            results.CancelClicked += this.PaymentCanceled;
            results.RetryClicked += this.RetryPayment;
            AmountCharged = TokenPayment.Amount;
            pnlContent.Controls.Add(results);

        }

        private void LoadHostedPayments(object sender, EventArgs e)
        {
            // The hosted payment page needs a taller form. HostedPaymentTransactionComplete and
            // PaymentCanceled bring it back to 450.
            this.Height = pnlContent.Height = 650;
            CenterToScreen();
            pnlContent.Controls.Clear();
            hostedPayment = HostedPayment.GetHostedPayment(amount);
            hostedPayment.paymentCanceled += this.PaymentCanceled;
            hostedPayment.transactionComplete += this.HostedPaymentTransactionComplete;
            pnlContent.Controls.Add(hostedPayment);
        }

        private void HostedPaymentTransactionComplete(object sender, TelreTiaPay.Helpers.TransactionCompletedArgs e)
        {
            hostedPayment.paymentCanceled -= this.PaymentCanceled;
            hostedPayment.transactionComplete -= this.HostedPaymentTransactionComplete;

            pnlContent.Controls.Clear();
            // Shrinks back to the standard 450 height before showing Results.
            this.Height = pnlContent.Height = 450;
            CenterToScreen();
            results = new Results(e.Response, e.ProcessingFee);

            AmountCharged = HostedPayment.Amount;

            results.ContinueClicked += PaymentSuccess;
            results.CancelClicked += PaymentCanceled;
            results.RetryClicked += RetryPayment;
            pnlContent.Controls.Add(results);
        }

        /// <summary>
        /// Continue on Results closes the form with OK, so the caller can read the GetLast values.
        /// </summary>
        private void PaymentSuccess(object sender, EventArgs e)
        {
            this.UnsubscribeEvents();
            this.Close();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Handles cancellation from the payment controls, SelectDevice and Results, choosing on
        /// the reason and the sender.
        /// </summary>
        private void PaymentCanceled(object sender, PaymentCanceledArgs e)
        {
            // The control reports success through its cancel event, so the form closes with OK
            // without showing Results.
            if (e.Reason == PaymentCanceledReason.PaymentSuccess)
            {
                this.Height = this.pnlContent.Height = 450;
                this.DialogResult = DialogResult.OK;
                this.UnsubscribeEvents();
                this.Close();

            }
            else if (e.Reason == PaymentCanceledReason.VoidFailure)
            {
                pnlContent.Controls.Clear();
                // Results is built with no response for a failed void, so the user can still
                // retry, continue or cancel from it.
                results = new Results(null);
                results.ContinueClicked += PaymentSuccess;
                results.CancelClicked += PaymentCanceled;
                results.RetryClicked += RetryPayment;
                pnlContent.Controls.Add(results);
            }
            else if (e.Reason == PaymentCanceledReason.ReturnToMenu)
            {
                this.Height = this.pnlContent.Height = 450;
                this.CenterToScreen();
                // Runs before returning to the menu. Results is kept, so ResultsToString and the
                // GetLast methods still read this object.
                results.ClearLastTransaction();
                this.pnlContent.Controls.Clear();
                this.pnlContent.Controls.Add(telreTiaPayMenu);
            }
            else
            {
                // An exact type check, so a subclass of Results would go back to the menu instead.
                // A cancel on Results ends the session with Cancel, while a cancel in any other
                // control returns to the menu.
                if (sender.GetType() == typeof(Results))
                {
                    this.Height = this.pnlContent.Height = 450;
                    this.DialogResult = DialogResult.Cancel;
                    this.UnsubscribeEvents();
                    this.Close();
                }
                else
                {
                    this.Height = this.pnlContent.Height = 450;
                    this.CenterToScreen();
                    this.pnlContent.Controls.Clear();
                    this.pnlContent.Controls.Add(telreTiaPayMenu);
                }
            }
            
        }

        /// <summary>
        /// Card storage runs inside the form, and both completing and cancelling return to the menu
        /// rather than closing.
        /// </summary>
        private void LoadAddCardToFile(object sender, EventArgs e)
        {
            pnlContent.Controls.Clear();
            addCardToFile = new AddCardToFile();
            addCardToFile.AddCanceled += this.AddCardToFileCanceled;
            addCardToFile.AddComplete += this.AddCardToFileComplete;
            // The card control asks the form to grow or shrink through this event; see
            // HostedCardAddResize.
            addCardToFile.HostedCardAddResize += HostedCardAddResize;
            pnlContent.Controls.Add(addCardToFile);

        }

        private void AddCardToFileCanceled(object sender, EventArgs e)
        {
            addCardToFile.AddCanceled -= this.AddCardToFileCanceled;
            addCardToFile.AddComplete -= this.AddCardToFileComplete;
            addCardToFile.HostedCardAddResize -= HostedCardAddResize;
            pnlContent.Controls.Clear();
            pnlContent.Controls.Add(telreTiaPayMenu);
        }

        /// <summary>
        /// Same steps as cancelling. The form stays open on the menu after a card is stored.
        /// </summary>
        private void AddCardToFileComplete(object sender, EventArgs e)
        {
            addCardToFile.AddCanceled -= this.AddCardToFileCanceled;
            addCardToFile.AddComplete -= this.AddCardToFileComplete;
            addCardToFile.HostedCardAddResize -= HostedCardAddResize;
            pnlContent.Controls.Clear();
            pnlContent.Controls.Add(telreTiaPayMenu);
        }

        /// <summary>
        /// A null EventArgs is the signal to shrink back to 450. Any other value grows the form to
        /// 650 for the hosted card page.
        /// </summary>
        private void HostedCardAddResize(object sender, EventArgs e)
        {
            if (e == null)
            {
                this.Height = this.pnlContent.Height = 450;
                this.CenterToScreen();
            }
            else
            {
                this.Height = this.pnlContent.Height = 650;
                this.CenterToScreen();
            }
        }

        /// <summary>
        /// Returns an empty string when no transaction has reached Results since the type was
        /// loaded.
        /// </summary>
        public string ResultsToString()
        {
            if (results != null)
                return results.ResultsToString();
            return String.Empty;

        }
        /// <summary>
        /// Results is static and is not cleared by the Create methods, so these getters can report
        /// the last session's transaction. They fall back to zero only when none has ever run.
        /// </summary>
        public long GetLastTransactionID()
        {
            if (results != null)
                return results.LastTransactionID;
            return 0L;
        }

        public double GetLastTransactionAmount()
        {
            if (results != null)
                return results.LastTransActionAmount;
            return 0d;
        }

        public double GetLastProcessingFee()
        {
            if (results != null)
                return results.LastProcessingFee;
            return 0d;
        }

        /// <summary>
        /// Null means no Results exists, as distinct from a known true or false.
        /// </summary>
        public bool? GetLastIsAuthorization()
        {
            if (results != null)
                return results.IsAuthorization;
            return null;
        }

        /// <summary>
        /// Four values in fixed order: transaction ID, amount, processing fee and the results text.
        /// The array is empty when there is no Results.
        /// </summary>
        public string[] GetLastCardDataArray()
        {
            if (results != null)
            {
                return new string[] { results.LastTransactionID.ToString(), results.LastTransActionAmount.ToString(), results.LastProcessingFee.ToString(), results.ResultsToString() };
            }
            return new string[] { };
        }

        /// <summary>
        /// Recentres on every show and keeps the borderless dialog above other windows.
        /// </summary>
        private void TelreTiaPayEditor_Shown(object sender, EventArgs e)
        {
            CenterToScreen();
            TopMost = true;
            this.BringToFront();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a borderless 800x450 form with one panel. BuildPanel replaces this
        /// panel on every GetTelreTiaPayEditor call.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlContent = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Margin = new System.Windows.Forms.Padding(0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(800, 450);
            this.pnlContent.TabIndex = 0;
            // 
            // TelreTiaPayEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.pnlContent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TelreTiaPayEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TelreTiaPayEditor";
            this.Shown += new System.EventHandler(this.TelreTiaPayEditor_Shown);
            this.ResumeLayout(false);

        }
    }
}
