/*
 * Runs one card-present chip payment for an order in a modal window and records a payment when it
 * succeeds. The form's constructor shows itself modally. Its Load handler builds the nested
 * EMVController, which logs in to Authorize.Net on a thread-pool task, and after login the form
 * tells the controller to start a quick-chip sale on the reader. The controller receives the card
 * SDK's listener callbacks, turns them into its Message text, and raises events that the form
 * marshals onto the UI thread with BeginInvoke. The form mirrors the controller's Message into its
 * bound label, writes a Payment entry on a successful completion, and raises EMVProcessCompleted
 * for the caller when it closes.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using ANetEmvDesktopSdk;
using ANetEmvDesktopSdk.SDK;

using TelreTia.Common.Editors;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

using AuthorizeNet.Api.Contracts.V1;
using AuthorizeNet.Api.Controllers;
using AuthorizeNet.Api.Controllers.Bases;

using Environment = AuthorizeNet.Environment;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// A modal dialog whose only control is a label bound to Message; it holds the order and amount
    /// for the sale and hosts the controller callbacks.
    /// </summary>
    public class CreditCardEMVProcess : Form, INotifyPropertyChanged
    {
        private Order order;
        public decimal Amount { get; private set; }
        /// <summary>
        /// Static, so it is shared across every instance of this form; each Load replaces it with a
        /// new controller, and TransactionSuccessful reads it, so that property is only usable
        /// after Load has run.
        /// </summary>
        private static EMVController EMVC = null;
        private string message;
        /// <summary>
        /// Starts false; it is set true after each Message refresh on the UI thread, and
        /// EMVC_TransactionCompleted waits on it before detaching handlers.
        /// </summary>
        private bool isSafeToClose = false;
        private System.Windows.Forms.Label infoLabel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// An unset value reads as an empty string rather than null, so the label binding always
        /// gets text.
        /// </summary>
        public string Message
        {
            get { if (message != null) return message; else return string.Empty; }
            set
            {
                // CheckPropertyChanged stores the new value and raises the notification itself
                // when the value differs; equal values or null-to-null leave everything untouched
                // and return false.
                if (CheckPropertyChanged("Message", ref message, ref value))
                {
                    OnPropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// Forwards the controller's flag, which the SDK's transactionCompleted callback sets.
        /// </summary>
        public bool TransactionSuccessful
        {
            get { return EMVC.TransactionSuccessful; }
        }

        /// <summary>
        /// A public delegate field rather than an event; the constructor adds the caller's handler
        /// to it and the closing handler invokes it.
        /// </summary>
        public EventHandler EMVProcessCompleted;

        /// <summary>
        /// Construction blocks until the dialog closes, because ShowDialog runs inside the
        /// constructor; the caller's handler is attached first so it is in place when closing
        /// invokes it. The handler is passed by ref but only read here.
        /// </summary>
        public CreditCardEMVProcess(Order order, decimal amount, ref EventHandler EMVProcessCompleted)
        {
            InitializeComponent();

            // Forces TLS 1.2 process-wide for outgoing HTTPS, which covers the payment API calls
            // the controller makes later.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            this.order = order;
            this.Amount = amount;
            this.EMVProcessCompleted += EMVProcessCompleted;

            ShowDialog();
        }

        #region CreditCardProcess Form events

        /// <summary>
        /// Runs once the dialog is shown: creates the controller for this amount with the order ID
        /// as invoice number, wires its three notifications before starting anything, then starts
        /// the login off the UI thread.
        /// </summary>
        private void CreditCardProcess_Load(object sender, EventArgs e)
        {
            EMVC = new EMVController(Amount, this.order.ID);

            // Handlers are attached before login starts so the first login message and the login
            // result reach the form.
            EMVC.PropertyChanged += EMVC_PropertyChanged;
            EMVC.LoginSuccessful += EMVC_LoginSuccessful;
            EMVC.TransactionCompleted += EMVC_TransactionCompleted;

            // Blocks the UI thread for half a second before login begins.
            System.Threading.Thread.Sleep(500);
            // Login runs on the thread pool and this task is not awaited; the result comes back
            // through LoginSuccessful.
            Task.Run(async () =>
            {
                await EMVC.LoginToAuthorizeNetAsync();
            });
        }

        /// <summary>
        /// Raised for success, failure and manual close alike; handlers can check
        /// TransactionSuccessful.
        /// </summary>
        private void CreditCardProcess_OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaching here stops later SDK callbacks from reaching this closed form; the null
            // check covers the case where no controller has been created yet.
            if (EMVC != null)
            {
                EMVC.PropertyChanged -= EMVC_PropertyChanged;
                EMVC.LoginSuccessful -= EMVC_LoginSuccessful;
                EMVC.TransactionCompleted -= EMVC_TransactionCompleted;
            }

            // Invoked after detaching, so the caller's handler runs with no controller callbacks
            // still wired to this form; the sender is this form.
            if (EMVProcessCompleted != null)
                EMVProcessCompleted(this, new EventArgs());
        }
        #endregion

        #region EMVController events
        /// <summary>
        /// Raised by the controller from the SDK's callback thread; the work is queued to the UI
        /// thread so CreatePaymentEntry and any UI access run there.
        /// </summary>
        private void EMVC_TransactionCompleted(object sender, EventArgs e)
        {
            this.BeginInvoke(new Action(() =>
            {
                // A payment record is written only for a successful sale; a failure just detaches
                // the handlers.
                if (EMVC.TransactionSuccessful)
                {
                    CreatePaymentEntry();
                }

                // Waits, checking every half second, until the last Message refresh queued by
                // EMVC_PropertyChanged has set the flag.
                while (!isSafeToClose)
                {
                    Thread.Sleep(500);
                }

                // Same detach as in FormClosing; after this the form no longer reacts to
                // controller messages, so the label keeps the last text.
                EMVC.PropertyChanged -= EMVC_PropertyChanged;
                EMVC.LoginSuccessful -= EMVC_LoginSuccessful;
                EMVC.TransactionCompleted -= EMVC_TransactionCompleted;
            }));
        }

        /// <summary>
        /// The controller's Message changes arrive on SDK or pool threads; copying them onto the UI
        /// thread means the bound label is updated only from the thread that owns it.
        /// </summary>
        private void EMVC_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            this.BeginInvoke(new Action(() =>
            {
                // Marks a refresh in progress; the completion handler waits while this is false.
                isSafeToClose = false;
                Message = (sender as EMVController).Message;
                this.Invalidate();
                isSafeToClose = true;
            }));
        }

        /// <summary>
        /// Raised after every login attempt, successful or not, so the LoggedIn check decides
        /// whether the chip transaction starts; after a failed login the label keeps the failure
        /// message.
        /// </summary>
        private void EMVC_LoginSuccessful(object sender, EventArgs e)
        {
            this.BeginInvoke(new Action(() =>
            {
                if (EMVC.LoggedIn)
                {
                    EMVC.ProcessChip();
                }
            }));
        }
        #endregion

        /// <summary>
        /// Builds and saves one Payment for Amount against this order, with the gateway response
        /// recorded in Remarks.
        /// </summary>
        private void CreatePaymentEntry()
        {
            Payment m_payment = new Payment();
            // The payer is the order's supplier when one is set (non-zero ID), otherwise the
            // order's client.
            if (order.Supplier.ID != 0)
                m_payment.Client = order.Supplier;
            else
                m_payment.Client = order.Client;
            m_payment.Order = order;
            m_payment.PaymentDateTime = DateTime.Now;
            // A charge that differs from the order's net total is marked partial with only the
            // response code; a full-amount charge gets the code plus each gateway message.
            if (Amount != order.Lines.TotalNetPrice())
                m_payment.Remarks = "partial payment - " + EMVC.TransactionResponse.responseCode;
            else
            {
                if (EMVC.TransactionResponse != null)
                {
                    m_payment.Remarks = EMVC.TransactionResponse.responseCode;
                    // Each message is appended as " : code | description"; for example, response
                    // code "R" with one message coded "A" and described "D" gives "R : A | D".
                    EMVC.TransactionResponse.messages.ToList().ForEach(x => m_payment.Remarks += " : " + x.code + " | " + x.description);
                }
                else
                    m_payment.Remarks = string.Empty;
            }
            m_payment.Value = Amount;
            m_payment.Type = PaymentTypes.CreditCardEMV;

            // Persists the payment; this runs on the UI thread inside the BeginInvoke callback.
            m_payment.Write();
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes. 
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised with PropertyChanged for Message: the label's binding follows it under Mono,
        /// whose bindings do not listen to INotifyPropertyChanged.
        /// </summary>
        public event EventHandler MessageChanged;

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            if (propertyName == "Message" && MessageChanged != null)
                MessageChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Generic change check used by setters: it treats two nulls as unchanged and otherwise
        /// compares with the old value's Equals. On a change it assigns through the ref, raises
        /// OnPropertyChanged and returns true. Example: old "Ready" and new "Ready" return false;
        /// old null and new "Ready" assign and return true.
        /// </summary>
        protected bool CheckPropertyChanged<T>(string propertyName, ref T oldValue, ref T newValue)
        {
            // Both are null
            if (oldValue == null && newValue == null)
            {
                // Nothing to do - cannot detect change
                return false;
            }

            // Only one is null or both are not equal per Equals
            if (oldValue == null || !oldValue.Equals(newValue))
            {
                oldValue = newValue;
                OnPropertyChanged(propertyName);
                return true;
            }

            // Nothing to do - equal values
            return false;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the single label, binds its Text to this form's Message with formatting on, and
        /// hooks Load and FormClosing; that binding is what carries controller messages to the
        /// screen.
        /// </summary>
        private void InitializeComponent()
        {
            this.infoLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // infoLabel
            // 
            this.infoLabel.BackColor = System.Drawing.Color.Transparent;
            this.infoLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this, "Message", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.infoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.infoLabel.Location = new System.Drawing.Point(12, 9);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(308, 164);
            this.infoLabel.TabIndex = 76;
            this.infoLabel.Text = ". . .";
            this.infoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // CreditCardProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.LightGray;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(332, 182);
            this.Controls.Add(infoLabel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "CreditCardProcess";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "W";
            this.FormClosing += CreditCardProcess_OnFormClosing;
            this.Load += CreditCardProcess_Load;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Wraps the payment SDK. It logs in with the current department's credentials to get a
        /// session token, builds the chip sale request with that token, and implements SdkListener
        /// so the SDK's reader, transaction and update callbacks become Message text and flags. The
        /// form reaches it only through Message, LoggedIn, TransactionSuccessful,
        /// TransactionResponse and the two EventHandler fields.
        /// </summary>
        internal class EMVController : INotifyPropertyChanged, SdkListener
        {
            private string token;
            private decimal amount;
            private int orderid;
            public AuthorizeNet.Api.Contracts.V1.mobileDeviceLoginResponse LoginResponse { get; private set; }
            public AuthorizeNet.Api.Contracts.V1.transactionResponse TransactionResponse { get; private set; }
            /// <summary>
            /// Holds the name of the last status passed to updateTransactionStatus, and is set even
            /// when that status has no message.
            /// </summary>
            public string TransactionStatus;
            /// <summary>
            /// Set true only when the reader-connection check reports device info; it decides the
            /// text shown when the reader connection is ready.
            /// </summary>
            public bool UseEMV;
            /// <summary>
            /// Written by transactionCompleted from the SDK's success flag.
            /// </summary>
            public bool TransactionSuccessful;

            private string message;

            /// <summary>
            /// Uses the same null-to-empty getter and change check as the form's Message; each
            /// change raises PropertyChanged, which the form copies to its label.
            /// </summary>
            [System.ComponentModel.NotifyParentProperty(true)]

            public string Message
            {
                get { if (message != null) return message; else return string.Empty; }
                set
                {
                    if (CheckPropertyChanged("Message", ref message, ref value))
                    {
                        OnPropertyChanged("Message");

                    }
                }
            }

            /// <summary>
            /// Raised at the end of every login attempt regardless of outcome, so listeners check
            /// LoggedIn.
            /// </summary>
            public EventHandler LoginSuccessful;

            /// <summary>
            /// Raised at the end of transactionCompleted, after the result fields are set.
            /// </summary>
            public EventHandler TransactionCompleted;

            /// <summary>
            /// True once CheckValidToken has stored a session token; nothing shown clears it.
            /// </summary>
            public bool LoggedIn
            { get { return token != null; } }

            private string deviceID = "123456789WINSDK";

            /// <summary>
            /// Defaults to production; LoginToAuthorizeNetAsync switches it to sandbox under a
            /// debugger, and both request builders copy it into the API's run environment.
            /// </summary>
            private AuthorizeNet.Environment environment = AuthorizeNet.Environment.PRODUCTION;
            private readonly string currencyCode = "840";
            private readonly string terminalID = "00222273";

            private bool skipSignatureValue = true;
            private bool showReceiptValue = true; // we want to see the receipt app.
            private SdkLauncher launcher = null;


            /// <summary>
            /// Sets TLS 1.2 and keeps the amount and order ID for the request. It then creates the
            /// SDK launcher with the environment value current at construction and asks it to check
            /// for the reader, with this object as listener.
            /// </summary>
            public EMVController(decimal amount, int orderid)
            {
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                this.amount = amount;
                this.orderid = orderid;

                launcher = new SdkLauncher(this.environment, this.currencyCode, this.deviceID, this.skipSignatureValue, this.showReceiptValue);
                launcher.setReadername(ReaderName.AugustaSW2);
                // The answer arrives through SdkListener.isAugustaReaderDeviceConnected, which
                // sets UseEMV.
                launcher.isAugustaReaderDeviceConnected(this);
            }

            #region Login to Authorize.net

            /// <summary>
            /// Contains no await, so the whole login runs synchronously on whichever thread calls
            /// it, here a pool thread started from the form's Load.
            /// </summary>
            public async Task LoginToAuthorizeNetAsync()
            {
                Message = "Logging into Authorize.Net...";

                // Under a debugger the API calls go to the sandbox; the launcher was already built
                // in the constructor with the earlier value.
                if (Debugger.IsAttached)
                    environment = Environment.SANDBOX;


                // The arguments are positional (username, decrypted password, device ID), matching
                // the indices GetSessionToken reads; GetSessionToken returns null if the call
                // throws.
                mobileDeviceLoginResponse response = this.GetSessionToken(new[] { BOLibrary.CurrentDepartment.ANETUsername, Engine.Encryptor.Decrypt(BOLibrary.CurrentDepartment.ANETPassword), deviceID }); ;
                if (CheckValidToken(response))
                {
                }

                // Raised even when no token was obtained.
                if (this.LoginSuccessful != null)
                    this.LoginSuccessful(this, new System.EventArgs());

            }

            /// <summary>
            /// Accepts a response only when it carries a session token, then stores the response
            /// and token, which makes LoggedIn true. Otherwise, for a non-null response, it shows
            /// the first gateway message's code and text; a null response leaves the message that
            /// GetSessionToken set.
            /// </summary>
            private bool CheckValidToken(mobileDeviceLoginResponse response)
            {
                if (response != null && response.sessionToken != null)
                {
                    this.LoginResponse = response;

                    // save token...
                    token = LoginResponse.sessionToken;


                    this.Message = "Login succeeded!";
                    return true;
                }
                else
                {

                    if (response != null)
                        this.Message = "Login failed!\n" + response.messages.message[0].code + " : " + response.messages.message[0].text;
                    return false;
                }
            }
            #endregion

            #region EMV Transaction processing

            /// <summary>
            /// Configures the launcher for production terminal mode over USB, sets the reader type
            /// again, then starts a quick-chip sale built from the current token; results come back
            /// through this object's SdkListener methods.
            /// </summary>
            public void ProcessChip()
            {
                this.launcher.setTerminalMode(TerminalMode.PROD);

                this.launcher.setConnection(ConnectionMode.USB);

                this.launcher.setReadername(ReaderName.AugustaSW2); // <----- Default = ANY

                this.launcher.startQuickChipTransaction(this.createTransactionChip(), SDKTransactionType.SALE, this);
            }

            #endregion

            #region region PRIVATE UTILITY FUNCTIONS TO CALL THE SDK

            /// <summary>
            /// Sets the API's shared static merchant authentication and run environment, which
            /// later controllers in the process use, then sends a device login request carrying the
            /// device ID. It returns the response, or null after putting the exception text in
            /// Message when the call throws.
            /// </summary>
            private AuthorizeNet.Api.Contracts.V1.mobileDeviceLoginResponse GetSessionToken(string[] args)
            {

                ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication =
                    new merchantAuthenticationType()
                    {
                        name = args[0],
                        Item = args[1],
                        ItemElementName = ItemChoiceType.password,

                    };

                ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = this.environment;

                var request = new mobileDeviceLoginRequest
                {
                    merchantAuthentication = new merchantAuthenticationType()
                    {

                        name = args[0],
                        Item = args[1],
                        mobileDeviceId = args[2],
                        ItemElementName = ItemChoiceType.password,
                    }
                };

                try
                {

                    var controller = new mobileDeviceLoginController(request);

                    // ExecuteWithApiResponse sends the request and returns the typed login
                    // response.
                    return controller.ExecuteWithApiResponse();
                }
                catch (Exception e)
                {
                    this.Message = "Could not log in to Authorize.Net!\n" + e.Message;
                }
                finally
                {
                }

                return null;
            }

            /// <summary>
            /// Builds the sale request: it switches the shared static authentication from password
            /// to the session token, then sets the amount, the invoice number from the order ID,
            /// the terminal number and the retail info.
            /// </summary>
            private createTransactionRequest createTransactionChip()
            {
                /* Create a merchantAuthenticationType object with the session token
                  and the device id */
                ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication =
                    new merchantAuthenticationType()
                    {
                        Item = this.token,
                        mobileDeviceId = deviceID,
                        ItemElementName = ItemChoiceType.sessionToken,
                    };

                ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = this.environment;

                // The amount is already a decimal, so the conversion returns the same value.
                decimal chargeamount = Convert.ToDecimal(amount, CultureInfo.InvariantCulture);


                /* Create a transactionRequestType object and add the previous objects to it. */

                transactionRequestType transactionRequest = new transactionRequestType()
                {
                    amount = chargeamount,
                    transactionSettings = new settingType[] { },
                    retail = new transRetailInfoType { deviceType = "7", marketType = "2" },
                    order = new orderType() { description = "Windows SDK Order", invoiceNumber = orderid.ToString() }
                };
                transactionRequest.terminalNumber = terminalID;

                /* Now make the API request */

                var request = new createTransactionRequest { transactionRequest = transactionRequest };

                // The request also carries its own session-token authentication, with the same
                // values as the static one.
                var merchantAuthentication_specter = new merchantAuthenticationType()
                {
                    Item = this.token,
                    mobileDeviceId = deviceID,
                    ItemElementName = ItemChoiceType.sessionToken,

                };

                request.merchantAuthentication = merchantAuthentication_specter;

                return request;
            }

            #endregion

            #region Update Transaction Status

            /// <summary>
            /// Maps a reader or transaction status to user text; statuses not listed leave Message
            /// as it was, while TransactionStatus is updated for every status.
            /// </summary>
            private void updateTransactionStatus(ANetEmvDesktopSdk.Common.TransactionStatus iStatus)
            {
                switch (iStatus)
                {
                    case ANetEmvDesktopSdk.Common.TransactionStatus.NO_READER_ATTACHED:
                        this.Message = "No swiper device connected.";
                        break;
                    case ANetEmvDesktopSdk.Common.TransactionStatus.READER_CONNECTION_READY:
                        // The ready text depends on whether the earlier reader check reported a
                        // device.
                        if (UseEMV)
                            this.Message = "Please insert card.";
                        else
                            this.Message = "Could not find connect to Augusta reader!";
                        break;
                    case ANetEmvDesktopSdk.Common.TransactionStatus.READER_CONNECTION_FAILED:
                        this.Message = "Could not read the card, please remove the card and press ok to try again.";
                        break;

                    case ANetEmvDesktopSdk.Common.TransactionStatus.PROCESSING_REQUEST:
                        this.Message = "Please swipe again.";
                        break;

                    case ANetEmvDesktopSdk.Common.TransactionStatus.READER_BT_DEVICE_SEARCH:
                        this.Message = "Please swipe..";
                        break;

                    case ANetEmvDesktopSdk.Common.TransactionStatus.READY:
                        this.Message = "Please insert the card.";
                        break;

                    case ANetEmvDesktopSdk.Common.TransactionStatus.NON_CHIP_CARD:
                        this.Message = "Non Chip Card, please swipe.";
                        break;

                    case ANetEmvDesktopSdk.Common.TransactionStatus.PROCESSING_CARD:
                        this.Message = "Processing transaction...";
                        break;

                    case ANetEmvDesktopSdk.Common.TransactionStatus.CARD_OUT:
                        this.Message = "Please remove the card"; //Card Out.
                        break;
                }
                this.TransactionStatus = iStatus.ToString();
            }

            #endregion

            #region Alert Dialogs Button Actions

            /// <summary>
            /// Retry and cancel actions for a reader error, passed straight to the launcher.
            /// </summary>
            private void readerErrorOkAction(System.Object sender, System.EventArgs e)
            {
                this.launcher.retryCheckCard();
            }

            private void readerErrorCancelAction(System.Object sender, System.EventArgs e)
            {
                this.launcher.cancelCheckCard();
            }

            #endregion

            #region INotifyPropertyChanged Members

            /// <summary>
            /// Occurs when a property value changes. 
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Called when [property changed].
            /// </summary>
            /// <param name="propertyName">Name of the property.</param>
            protected virtual void OnPropertyChanged(string propertyName)
            {
                // Unlike the form's version, this raises only PropertyChanged.
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

            /// <summary>
            /// Follows the same rules as the form's CheckPropertyChanged: two nulls or equal values
            /// return false, and anything else assigns, notifies and returns true.
            /// </summary>
            protected bool CheckPropertyChanged<T>(string propertyName, ref T oldValue, ref T newValue)
            {
                // Both are null
                if (oldValue == null && newValue == null)
                     // Nothing to do - cannot detect change
                     return false;

                // Only one is null or both are not equal per Equals
                if (oldValue == null || !oldValue.Equals(newValue))
                {
                    oldValue = newValue;
                    OnPropertyChanged(propertyName);
                    return true;
                }

                // Nothing to do - equal values
                return false;
            }
            #endregion
            #region SDKLIstener required methods.

            #region Transaction APIs

            /// <summary>
            /// Called by the SDK when the sale finishes. It records the success flag and the
            /// gateway's transaction response and appends the first response message to the current
            /// text; with no response it shows the SDK error message instead. It then raises
            /// TransactionCompleted.
            /// </summary>
            void SdkListener.transactionCompleted(createTransactionResponse response, bool isSuccess, string customerSignature, ErrorResponse errorResponse)
            {
                if (isSuccess)
                {
                    this.TransactionSuccessful = true;
                }
                else
                {
                    this.TransactionSuccessful = false;
                }

                // With a null response, TransactionResponse keeps its previous value.
                if (response != null)
                {
                    TransactionResponse = response.transactionResponse;

                    if (response.transactionResponse != null && response.transactionResponse.messages != null && response.transactionResponse.messages.Length > 0)
                        this.Message = this.Message + "\n" + response.transactionResponse.messages[0].description;
                }
                else
                    this.Message = errorResponse.errorMessage;

                // Pauses the SDK's callback thread for one second before the completion event is
                // raised.
                Thread.Sleep(1000);
                if (this.TransactionCompleted != null)
                    this.TransactionCompleted(this, new System.EventArgs());

            }

            void SdkListener.transactionStatus(ANetEmvDesktopSdk.Common.TransactionStatus iTransactionStatus)
            {
                updateTransactionStatus(iTransactionStatus);
            }

            /// <summary>
            /// Both cancel callbacks show the same text and raise no completion event.
            /// </summary>
            void SdkListener.transactionCanceled()
            {
                this.Message = "Transaction Canceled.";
            }

            void SdkListener.hideCancelTransaction()
            {
                this.Message = "Transaction Canceled.";
            }

            void SdkListener.processCardProgress(ANetEmvDesktopSdk.Common.TransactionStatus iProgress)
            {
                this.updateTransactionStatus(iProgress);
            }

            /// <summary>
            /// Reports only the card-read step; the sale result comes through transactionCompleted.
            /// </summary>
            void SdkListener.processCardCompletedWithStatus(bool iStatus)
            {
                if (iStatus == true)
                {
                    this.Message = "Processed card successfully.";
                }
                else
                {
                    this.Message = "Process card failed.";
                }
            }

            void SdkListener.requestSelectApplication(System.Collections.Generic.List<string> appList)
            {
            }

            /// <summary>
            /// Shows reader details in a message box as key=value pairs joined by semicolons, e.g.
            /// {A:1, B:2} becomes "A=1;B=2"; null info shows a fixed notice.
            /// </summary>
            void SdkListener.readerDeviceInfo(System.Collections.Generic.Dictionary<string, string> iDeviceInfo)
            {
                string info = "Could not retrieve device info.";
                if (!object.Equals(iDeviceInfo, null))
                {
                    info = string.Join(";", iDeviceInfo.Select(x => x.Key + "=" + x.Value).ToArray());
                }

                System.Windows.Forms.MessageBox.Show(info);
            }

            /// <summary>
            /// Stops the launcher's USB connection, releasing the reader.
            /// </summary>
            public void stopUSBConnectionToAugusta()
            {
                this.launcher.stopUSBConnection();
            }

            /// <summary>
            /// A null status tuple leaves Message unchanged. Otherwise an available update on
            /// either item takes precedence over an error message, and with neither the device is
            /// reported up to date.
            /// </summary>
            void SdkListener.OTAUpdateRequired(Tuple<OTAUpdateResult, OTAUpdateResult> iCheckUpdateStatus, string iErrorMessage)
            {
                if (!object.Equals(iCheckUpdateStatus, null))
                {
                    if (iCheckUpdateStatus.Item1.status == OTAUpdateStatus.UpdateAvailable || iCheckUpdateStatus.Item2.status == OTAUpdateStatus.UpdateAvailable)
                    {
                        this.Message = "Update Required.";
                    }
                    else if (iErrorMessage != null)
                    {
                        this.Message = "Process card failed.";
                    }
                    else
                    {
                        this.Message = "Device is up to date.";
                    }
                }
            }

            void SdkListener.OTAUpdateProgress(double iPercentage, ANetEmvDesktopSdk.Common.OTAUpdateType iOTAUpdateType)
            {
                if (iOTAUpdateType == ANetEmvDesktopSdk.Common.OTAUpdateType.Config)
                {
                    this.Message = "Updating Config...";
                }
                else
                {
                    this.Message = "Updating Firmware...";
                }
            }

            /// <summary>
            /// Success requires both items to report Success; any other combination reads as
            /// failed.
            /// </summary>
            void SdkListener.OTAUpdateCompleted(Tuple<OTAUpdateResult, OTAUpdateResult> iUpdateStatus, string iErrorMessage)
            {
                if (iUpdateStatus.Item1.status == OTAUpdateStatus.Success && iUpdateStatus.Item2.status == OTAUpdateStatus.Success)
                {
                    this.Message = "Update successful.";
                }
                else
                {
                    this.Message = "Update failed.";
                }
            }

            /// <summary>
            /// Asks the launcher to rescan Bluetooth devices.
            /// </summary>
            private void refreshAction(System.Object sender, System.EventArgs e)
            {
                this.launcher.refreshBTDevices();
            }

            void SdkListener.BTPairedDevicesScanResult(System.Collections.Generic.List<ANetEmvDesktopSdk.Models.BTDeviceInfo> iList)
            {
            }

            void SdkListener.BTConnectionFailed()
            {
            }


            /// <summary>
            /// Receives the result of the reader check started in the constructor; any non-null
            /// device info enables the "insert card" wording.
            /// </summary>
            void SdkListener.isAugustaReaderDeviceConnected(System.Collections.Generic.Dictionary<string, string> iDeviceInfo)
            {
                if (iDeviceInfo != null)
                    UseEMV = true;
            }

            void ANetEmvDesktopSdk.SDK.SdkListener.BTConnected(ANetEmvDesktopSdk.Models.BTDeviceInfo iDeviceInfo)
            {
            }

            /// <summary>
            /// A public method separate from the explicit SdkListener.processCardProgress; calls
            /// made through the interface go to the explicit one, which uses
            /// updateTransactionStatus.
            /// </summary>
            public void processCardProgress(ANetEmvDesktopSdk.Common.TransactionStatus iProgress)
            {
                this.Message = iProgress.ToString();
            }

            /// <summary>
            /// Cancels the running transaction, then discards any card data the launcher holds.
            /// </summary>
            internal void CancelTranaction()
            {
                this.launcher.cancelTransaction();
                this.launcher.discardProcessedCardData();
            }

            #endregion

            #endregion
        }
    }
}
