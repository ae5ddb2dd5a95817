/*
 * Shows a WinForms panel that charges or authorizes a saved card token, either for a set of orders
 * or for one client. A caller gets the single shared instance from a GetTokenPayment overload.
 * That overload stores the orders or client and the amount in static fields, resets the panels,
 * checks the amount and works out the processing fee. The user then picks Client Contact or
 * Project, which loads the matching saved cards. Picking a card shows Process and, when the
 * department allows it, Authorize. Either button sends amount plus fee, blocks until the response
 * arrives and reports it through transactionComplete, while Cancel and an invalid amount raise
 * paymentCanceled instead.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Only one instance is reused by the static factory methods, and most state lives in static
    /// fields, so a new request overwrites the previous request's orders, client, amount and fee.
    /// </summary>
    public class TokenPayment : UserControl
    {
        #region Fields

        /// <summary>
        /// The shared instance returned by both GetTokenPayment overloads; it is created on first
        /// use and kept afterwards.
        /// </summary>
        private static TokenPayment tokenPayment;
        /// <summary>
        /// Created on the first Authorize or Process click and then cached, so the base address
        /// chosen on that first click is kept for later clicks.
        /// </summary>
        private static TelreTia.Common.TelreTiaPay.FullsteamClient FullsteamAPIClient;
        /// <summary>
        /// Shared by the API client and created once with a two-minute timeout, which also caps how
        /// long the blocking Wait in the click handlers can last.
        /// </summary>
        private static System.Net.Http.HttpClient httpClient;

        private static string Token;
        /// <summary>
        /// Set for the orders overload and cleared for the client overload; contact and project
        /// lookups read client, supplier and project IDs from it.
        /// </summary>
        private static System.Collections.Generic.List<TelreTia.Common.BusinessObjects.Order> Orders;
        /// <summary>
        /// Filled by CheckValidAmount from AmountToCharge; the fee calculation and both payment
        /// requests read it.
        /// </summary>
        public static double Amount;
        /// <summary>
        /// Rounded to two decimals by CalculateProcessingFee and added to Amount in every request;
        /// it is also passed on in TransactionCompletedArgs.
        /// </summary>
        public static double ProcessingFee;
        private static decimal AmountToCharge;
        /// <summary>
        /// When not null, the panel is in single-client mode: the Client Contact choice is forced
        /// and locked, and contacts are filtered to this client only.
        /// </summary>
        private static TelreTia.Common.BusinessObjects.Client Client;

        /// <summary>
        /// Receives the gateway response after Authorize or Process returns, together with the
        /// processing fee that was added.
        /// </summary>
        public EventHandler<TelreTia.Common.TelreTiaPay.Helpers.TransactionCompletedArgs> transactionComplete;
        /// <summary>
        /// Raised with PaymentCanceled when the cancel image is clicked, and with InvalidAmount
        /// when CheckValidAmount rejects the amount.
        /// </summary>
        public EventHandler<TelreTia.Common.TelreTiaPay.PaymentCanceledArgs> paymentCanceled;

        /// <summary>
        /// Holds the pending gateway call; both click handlers block on it with Wait before reading
        /// Result.
        /// </summary>
        private System.Threading.Tasks.Task<TelreTia.Common.TelreTiaPay.TransactionResponse> transactionResponse;

        private System.Windows.Forms.Timer holdTimer;
        private bool btnHeld;
        private Panel panel1;
        private PictureBox pbCancel;
        private PictureBox pictureBox1;
        private Button btnProcess;
        private ComboBox cmbClientContact;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel pnlClientOrProject;
        private ComboBox cmbClientOrProject;
        private Label lblClientOrProject;
        private Panel pnlClientContact;
        private Label lblClientContact;
        private Panel pnlProject;
        private Label label1;
        private ComboBox cmbProject;
        private Panel pnlCreditCard;
        private Label label2;
        private ComboBox cmbClientContactCreditCard;
        private Button btnAuthorize;
        private System.ComponentModel.IContainer components = null;

        #endregion
        #region Constructor
        /// <summary>
        /// Builds the designer layout only; the per-request setup happens in GetTokenPayment
        /// through InitializePanels.
        /// </summary>
        public TokenPayment()
        {
            InitializeComponent();
        }
        #endregion
        #region Public static methods
        /// <summary>
        /// Order mode: clears Client, so InitializePanels leaves the Client Contact/Project choice
        /// open. Any paymentCanceled raised by CheckValidAmount here reaches only handlers already
        /// attached to the shared instance.
        /// </summary>
        public static TokenPayment GetTokenPayment(System.Collections.Generic.List<TelreTia.Common.BusinessObjects.Order> orders, decimal amountToCharge)
        {
            Client = null;
            TokenPayment.Orders = orders;
            TokenPayment.AmountToCharge = amountToCharge;

            // The instance must exist before InitializePanels, which works through the static
            // tokenPayment reference.
            if (tokenPayment == null)
                tokenPayment = new TokenPayment();
            InitializePanels();
            TokenPayment.tokenPayment.CheckValidAmount();
            TokenPayment.tokenPayment.CalculateProcessingFee();
            return TokenPayment.tokenPayment;
        }
        /// <summary>
        /// Client mode: clears Orders and stores the client, so InitializePanels preselects Client
        /// Contact and that choice loads only this client's contacts.
        /// </summary>
        public static TokenPayment GetTokenPayment(TelreTia.Common.BusinessObjects.Client client, decimal amountToCharge)
        {
            Orders = null;
            Client = client;
            TokenPayment.AmountToCharge = amountToCharge;

            if (tokenPayment == null)
                tokenPayment = new TokenPayment();

            InitializePanels();
            TokenPayment.tokenPayment.CheckValidAmount();
            TokenPayment.tokenPayment.CalculateProcessingFee();

            return TokenPayment.tokenPayment;
        }
        #endregion
        #region Private methods and functions
        /// <summary>
        /// Converts the decimal to double through its string form. If parsing fails or the value is
        /// zero or negative, the payment is cancelled with InvalidAmount; the panel is still
        /// returned.
        /// </summary>
        private void CheckValidAmount()
        {
            if (!double.TryParse(AmountToCharge.ToString(), out Amount) || Amount <= 0)
                paymentCanceled?.Invoke(this, new TelreTia.Common.TelreTiaPay.PaymentCanceledArgs() { Reason = TelreTia.Common.TelreTiaPay.PaymentCanceledReason.InvalidAmount });
        }

        /// <summary>
        /// Uses the current department's fee settings. Flat uses the flat fee, Percentage uses
        /// Amount times the rate over 100, and Both adds the two. For example, with Amount 99.99
        /// and a rate of 3, the fee is 2.9997 and rounds to 3.00; with a flat fee of 0.30 added it
        /// becomes 3.30.
        /// </summary>
        private double CalculateProcessingFee()
        {
            if (TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment.CardProcessingFeeType == TelreTia.Common.BusinessObjects.CardProcessingFeeType.Flat)
                ProcessingFee = Convert.ToDouble(TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment.CardProcessingFlatFee);
            else if (TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment.CardProcessingFeeType == TelreTia.Common.BusinessObjects.CardProcessingFeeType.Percentage)
                ProcessingFee = Amount * Convert.ToDouble(TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment.CardProcessingFee / 100m);
            else if (TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment.CardProcessingFeeType == TelreTia.Common.BusinessObjects.CardProcessingFeeType.Both)
                ProcessingFee = Convert.ToDouble(TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment.CardProcessingFlatFee) + Amount * Convert.ToDouble(TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment.CardProcessingFee / 100m);

            // Rounding away from zero sends a midpoint such as 0.125 up to 0.13 rather than to the
            // even 0.12.
            ProcessingFee = Math.Round(ProcessingFee, 2, MidpointRounding.AwayFromZero);
            
            return ProcessingFee;
        }

        /// <summary>
        /// Resets the panel for a new request. Only the card-on selector is shown, the list is set
        /// to its two choices, and the contact, project and card panels are hidden and disabled.
        /// </summary>
        private static void InitializePanels()
        {
            tokenPayment.pnlClientOrProject.Enabled = tokenPayment.pnlClientOrProject.Visible = true;
            tokenPayment.cmbClientOrProject.DataSource = new System.Collections.Generic.List<string> { "Client Contact", "Project" };
            // The selection is cleared before the change handler is attached, so binding the list
            // does not load contacts on its own.
            tokenPayment.cmbClientOrProject.SelectedIndex = -1;
            tokenPayment.cmbClientOrProject.SelectedIndexChanged += new EventHandler(cmbClientOrProject_SelectedIndexChanged);
            tokenPayment.pnlCreditCard.Enabled = tokenPayment.pnlCreditCard.Visible = false;
            tokenPayment.pnlProject.Enabled = tokenPayment.pnlProject.Visible = false;
            tokenPayment.pnlClientContact.Enabled = tokenPayment.pnlClientContact.Visible = false;
            // The designer already attaches the button and cancel handlers. Removing them before
            // adding them again leaves each handler attached once, however many times the instance
            // is reused.
            UnsubscribeEvents();
            SubscribeEvents();

            if (Client != null)
            {
                // Selecting Client Contact here runs the change handler at once, so the client's
                // contacts are loaded before the panel is shown, and the selector is then locked.
                tokenPayment.cmbClientOrProject.SelectedIndex = 0;
                tokenPayment.cmbClientOrProject.Enabled = false;
            }
            else
            {
                tokenPayment.cmbClientOrProject.Enabled = true;
            }
        }
        /// <summary>
        /// Attaches the Authorize, Process and Cancel click handlers. It is called after
        /// UnsubscribeEvents, or after a failed request so the user can retry.
        /// </summary>
        private static void SubscribeEvents()
        {
            tokenPayment.btnAuthorize.Click += new EventHandler(tokenPayment.btnAuthorize_Click);
            tokenPayment.btnProcess.Click += new EventHandler(tokenPayment.btnProcess_Click);
            tokenPayment.pbCancel.Click += new EventHandler(tokenPayment.pbCancel_Click);
        }
        /// <summary>
        /// Detaches the same three handlers. The click handlers call it before sending so that
        /// further clicks do nothing while a request is under way.
        /// </summary>
        private static void UnsubscribeEvents()
        {
            tokenPayment.btnAuthorize.Click -= new EventHandler(tokenPayment.btnAuthorize_Click);
            tokenPayment.btnProcess.Click -= new EventHandler(tokenPayment.btnProcess_Click);
            tokenPayment.pbCancel.Click -= new EventHandler(tokenPayment.pbCancel_Click);
        }

        private void pbCancel_Click(object sender, EventArgs e)
        {
            paymentCanceled?.Invoke(this, new TelreTia.Common.TelreTiaPay.PaymentCanceledArgs() { Reason = TelreTia.Common.TelreTiaPay.PaymentCanceledReason.PaymentCanceled });
        }

        /// <summary>
        /// The contact and project handlers are detached first, so rebinding their lists does not
        /// trigger card loading for a stale selection.
        /// </summary>
        private static void cmbClientOrProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            tokenPayment.cmbClientContact.SelectedIndexChanged -= new EventHandler(cmbClientContact_SelectedIndexChanged);
            tokenPayment.cmbProject.SelectedIndexChanged -= new EventHandler(cmbProject_SelectedIndexChanged);

            switch ((sender as ComboBox).SelectedIndex)
            {
                case 0:
                    TelreTia.Common.BusinessObjects.GenericCollection clientContacts = new TelreTia.Common.BusinessObjects.GenericCollection("ClientContacts");

                    if (Client != null)
                    {
                        // Client mode filters contacts to the single client ID and excludes
                        // deleted rows.
                        clientContacts.Criteria += " ClientID in (" + Client.ID + ") AND RecordDeleted = 0";
                    }
                    else
                    {
                        // Order mode includes contacts of every order's client and supplier. For
                        // example, clients 5 and 7 and supplier 9 give "ClientID in (5,7, 9)".
                        clientContacts.Criteria += " ClientID in (" + string.Join(",", Orders.Select(x => x.Client.ID)) + ", " + string.Join(",", Orders.Select(x => x.Supplier.ID)) + ") AND RecordDeleted = 0";
                    }
                    clientContacts.ReadCollection();
                    BindingSource clientSource = new BindingSource();
                    clientSource.DataSource = clientContacts.ToList<TelreTia.Common.BusinessObjects.ClientContact>();
                    tokenPayment.cmbClientContact.DataSource = clientSource.DataSource;
                    tokenPayment.cmbClientContact.DisplayMember = "FullName";
                    tokenPayment.cmbClientContact.ValueMember = "ID";
                    // Clearing the selection means no contact is chosen until the user picks one.
                    // The handler is attached only after this, so only a user choice loads cards.
                    tokenPayment.cmbClientContact.SelectedIndex = -1;
                    tokenPayment.pnlProject.Enabled = tokenPayment.pnlProject.Visible = false;

                    tokenPayment.pnlClientContact.Enabled = tokenPayment.pnlClientContact.Visible = true;
                    tokenPayment.cmbClientContact.SelectedIndexChanged += new EventHandler(cmbClientContact_SelectedIndexChanged);
                    break;

                case 1:
                    BindingSource projectSource = new BindingSource();
                    // Groups the orders' projects by ID and keeps the first of each group, so
                    // every project appears once even when several orders share it.
                    projectSource.DataSource = Orders.Select(x => x.Project).GroupBy(p => p.ID).Select(p => p.FirstOrDefault()).ToList();
                    tokenPayment.cmbProject.DataSource = projectSource.DataSource;
                    tokenPayment.cmbProject.DisplayMember = "Name";
                    tokenPayment.cmbProject.ValueMember = "ID";
                    tokenPayment.cmbProject.SelectedIndex = -1;
                    tokenPayment.pnlClientContact.Enabled = tokenPayment.pnlClientContact.Visible = false;

                    tokenPayment.pnlProject.Enabled = tokenPayment.pnlProject.Visible = true;
                    tokenPayment.cmbProject.SelectedIndexChanged += new EventHandler(cmbProject_SelectedIndexChanged);
                    break;
            }
            // Whatever was chosen, the card panel and both action buttons are hidden again until a
            // new contact or project and then a card are picked.
            tokenPayment.cmbClientContactCreditCard.SelectedItem = null;
            tokenPayment.pnlCreditCard.Enabled = tokenPayment.pnlCreditCard.Visible = false;
            tokenPayment.btnProcess.Enabled = tokenPayment.btnProcess.Visible = false;
            tokenPayment.btnAuthorize.Enabled = tokenPayment.btnAuthorize.Visible = false;
        }

        /// <summary>
        /// Loads the saved cards of the selected project that have a token. The value member is the
        /// token, but the click handlers read it from the selected item instead.
        /// </summary>
        private static void cmbProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            tokenPayment.cmbClientContactCreditCard.SelectedIndexChanged -= new EventHandler(CmbClientContactCreditCard_SelectedIndexChanged);

            TelreTia.Common.BusinessObjects.GenericCollection creditCards = new TelreTia.Common.BusinessObjects.GenericCollection("ClientContactsCreditCards");
            creditCards.Criteria += " ProjectID in (" + tokenPayment.cmbProject.SelectedValue?.ToString() + ") AND RecordDeleted = 0 AND FullsteamToken IS NOT NULL";
            creditCards.ReadCollection();
            BindingSource sourceClientContactCC = new BindingSource();
            sourceClientContactCC.DataSource = creditCards.ToList<TelreTia.Common.BusinessObjects.ClientContactCreditCard>();
            tokenPayment.cmbClientContactCreditCard.DataSource = sourceClientContactCC.DataSource;
            tokenPayment.cmbClientContactCreditCard.DisplayMember = "CardInfo";
            tokenPayment.cmbClientContactCreditCard.ValueMember = "FullsteamToken";
            tokenPayment.cmbClientContactCreditCard.SelectedIndex = -1;
            // Clearing both the index and the text leaves the card box empty after rebinding, so
            // nothing looks selected and both buttons stay hidden.
            tokenPayment.cmbClientContactCreditCard.Text = string.Empty;
            tokenPayment.pnlCreditCard.Visible = tokenPayment.pnlCreditCard.Enabled = true;
            tokenPayment.cmbClientContactCreditCard.SelectedItem = null;

            tokenPayment.cmbClientContactCreditCard.SelectedIndexChanged += new EventHandler(CmbClientContactCreditCard_SelectedIndexChanged);
        }
        /// <summary>
        /// Same card loading as the project handler, filtered by the selected contact's ID instead
        /// of a project list.
        /// </summary>
        private static void cmbClientContact_SelectedIndexChanged(object sender, EventArgs e)
        {
            tokenPayment.cmbClientContactCreditCard.SelectedIndexChanged -= new EventHandler(CmbClientContactCreditCard_SelectedIndexChanged);

            TelreTia.Common.BusinessObjects.GenericCollection creditCards = new TelreTia.Common.BusinessObjects.GenericCollection("ClientContactsCreditCards");
            // SelectedValue is the contact ID, because ValueMember was set to "ID" when the
            // contact list was bound.
            creditCards.Criteria += " ClientContactID = " + tokenPayment.cmbClientContact.SelectedValue?.ToString() + " AND RecordDeleted = 0 AND FullsteamToken IS NOT NULL";
            creditCards.ReadCollection();
            BindingSource sourceClientContactCC = new BindingSource();
            sourceClientContactCC.DataSource = creditCards.ToList<TelreTia.Common.BusinessObjects.ClientContactCreditCard>();
            tokenPayment.cmbClientContactCreditCard.DataSource = sourceClientContactCC.DataSource;
            tokenPayment.cmbClientContactCreditCard.DisplayMember = "CardInfo";
            tokenPayment.cmbClientContactCreditCard.ValueMember = "FullsteamToken";
            tokenPayment.cmbClientContactCreditCard.SelectedIndex = -1;
            tokenPayment.cmbClientContactCreditCard.Text = string.Empty;
            tokenPayment.pnlCreditCard.Visible = tokenPayment.pnlCreditCard.Enabled = true;

            tokenPayment.cmbClientContactCreditCard.SelectedIndexChanged += new EventHandler(CmbClientContactCreditCard_SelectedIndexChanged);
        }

        /// <summary>
        /// Process is shown whenever a card is selected. Authorize is shown only if the
        /// department's TelreTiaPayEnableAuthorizations setting is on. Clearing the card hides
        /// both.
        /// </summary>
        private static void CmbClientContactCreditCard_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tokenPayment.cmbClientContactCreditCard.SelectedItem != null)
            {
                tokenPayment.btnProcess.Enabled = tokenPayment.btnProcess.Visible = true;
                tokenPayment.btnAuthorize.Enabled = tokenPayment.btnAuthorize.Visible = TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment.TelreTiaPayEnableAuthorizations;
            }
            else
            {
                tokenPayment.btnProcess.Enabled = tokenPayment.btnProcess.Visible = false;
                tokenPayment.btnAuthorize.Enabled = tokenPayment.btnAuthorize.Visible = false;
            }
        }
        /// <summary>
        /// Asks for confirmation and then requests an authorization for Amount plus fee on the
        /// selected card token. The request is keyed, without the card present and without partial
        /// authorization.
        /// </summary>
        private void btnAuthorize_Click(object sender, EventArgs e)
        {
            var r = MessageBox.Show(this, "Submit authorization?", "Confirm Authorization", MessageBoxButtons.YesNo);
            if (r != DialogResult.Yes) return;
            // From here the buttons stay detached on success. Only the failure path, or the next
            // GetTokenPayment call through InitializePanels, attaches them again.
            UnsubscribeEvents();
            if (tokenPayment.cmbClientContactCreditCard.SelectedItem != null)
            {
                var token = tokenPayment.cmbClientContactCreditCard.SelectedItem as TelreTia.Common.BusinessObjects.ClientContactCreditCard;
                TelreTia.Common.TelreTiaPay.CardTokenAuthorizationRequest cardAuthRequest = new TelreTia.Common.TelreTiaPay.CardTokenAuthorizationRequest
                {
                    Token = token.FullsteamToken,
                    TotalAmount = Amount + ProcessingFee,
                    CardEntryContext = TelreTia.Common.TelreTiaPay.CardEntryContext.KeyedNotPresent,
                    AllowPartialAuthorization = false
                };
                if (httpClient == null)
                    httpClient = new System.Net.Http.HttpClient
                    {
                        Timeout = TimeSpan.FromMinutes(2)
                    };

                // A debugger-attached run uses a different base address and credentials from a
                // normal run. This is decided only when the cached client is first created.
                if (System.Diagnostics.Debugger.IsAttached == true)
                {
                    if (TokenPayment.FullsteamAPIClient == null)
                        TokenPayment.FullsteamAPIClient = new TelreTia.Common.TelreTiaPay.FullsteamClient("https://api-ext.fullsteampay.net/", httpClient);
                }
                else
                {
                    if (FullsteamAPIClient == null)
                        TokenPayment.FullsteamAPIClient = new TelreTia.Common.TelreTiaPay.FullsteamClient("https://api.fullsteampay.net/", httpClient);
                }

                try
                {
                    // A debugger-attached run also sends the fixed merchant ID, while a normal run
                    // sends the current department's TelreTiaPayMerchantID.
                    if (System.Diagnostics.Debugger.IsAttached == true)
                        transactionResponse = TokenPayment.FullsteamAPIClient.Authorize_Card_TokenAsync("<TEST_API_USER>", "<TEST_API_KEY>", "<TEST_MERCHANT_ID>", cardAuthRequest);
                    else
                        transactionResponse = TokenPayment.FullsteamAPIClient.Authorize_Card_TokenAsync("<API_USER>", "<API_KEY>", TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment.TelreTiaPayMerchantID, cardAuthRequest);

                    // Blocks the UI thread until the gateway answers or the HTTP timeout expires.
                    // Task.Wait wraps failures in an AggregateException, which is why the catch
                    // shows the inner message.
                    transactionResponse.Wait();
                    this.Cursor = Cursors.Default;
                    // Marks the result as an authorization before passing it on, so handlers can
                    // tell it apart from a charge that used the same response type.
                    transactionResponse.Result.IsAuthorization = true;
                    transactionComplete.Invoke(this, new TelreTia.Common.TelreTiaPay.Helpers.TransactionCompletedArgs(transactionResponse.Result, TelreTia.Common.TelreTiaPay.Responses.FullsteamResponseType.CardAuthorizationResponse, ProcessingFee));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                    TelreTia.Common.BusinessObjects.Event eventProcessError = new TelreTia.Common.BusinessObjects.Event();
                    eventProcessError.ApplicationName = "Weighing System";
                    eventProcessError.Department = TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment;
                    eventProcessError.Description = "Card Process Error";
                    eventProcessError.EventDate = DateTime.Now;
                    eventProcessError.EventType = System.Diagnostics.EventLogEntryType.Error;
                    eventProcessError.ExtraInfo = ex.Message + "\n" + ex.StackTrace;
                    // Looks up the host name twice and keeps the last IPv4 address in the list, so
                    // the logged host reads like "name (address)".
                    System.Net.IPAddress[] addresslist = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostEntry("LocalHost").HostName).AddressList;
                    string ipAddress = string.Empty;
                    foreach (System.Net.IPAddress address in addresslist)
                        if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            ipAddress = address.ToString();
                    eventProcessError.Host = System.Net.Dns.GetHostEntry("LocalHost").HostName + " (" + ipAddress + ")  ";
                    eventProcessError.UserName = TelreTia.Common.BusinessObjects.BOLibrary.CurrentUser.Name;
                    eventProcessError.Module = "Telretia Pay";
                    eventProcessError.Write();
                    // Reattaches the buttons so the user can retry after a failure.
                    SubscribeEvents();
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }
        /// <summary>
        /// Same flow as Authorize, but it sends a charge. The total is rounded to two decimals, for
        /// example 99.99 + 3.00 gives 102.99.
        /// </summary>
        private void btnProcess_Click(object sender, EventArgs e)
        {
            var r = MessageBox.Show(this, "Submit payment?", "Confirm Payment", MessageBoxButtons.YesNo);
            if (r != DialogResult.Yes) return;
            UnsubscribeEvents();
            if (tokenPayment.cmbClientContactCreditCard.SelectedItem != null)
            {
                var token = tokenPayment.cmbClientContactCreditCard.SelectedItem as TelreTia.Common.BusinessObjects.ClientContactCreditCard;
                TelreTia.Common.TelreTiaPay.CardTokenChargeRequest cardChargeRequest = new TelreTia.Common.TelreTiaPay.CardTokenChargeRequest
                {
                    Token = token.FullsteamToken,
                    TotalAmount = Math.Round((Amount + ProcessingFee), 2, MidpointRounding.AwayFromZero),
                    CardEntryContext = TelreTia.Common.TelreTiaPay.CardEntryContext.KeyedNotPresent,
                    AllowPartialAuthorization = false,
                    DisableDuplicateDetection = !TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment.TelretiaPayDuplicationProtection
                };
                if (httpClient == null)
                    httpClient = new System.Net.Http.HttpClient
                    {
                        Timeout = TimeSpan.FromMinutes(2)
                    };

                if (System.Diagnostics.Debugger.IsAttached == true)
                {
                    if (FullsteamAPIClient == null)
                        FullsteamAPIClient = new TelreTia.Common.TelreTiaPay.FullsteamClient("https://api-ext.fullsteampay.net/", httpClient);
                }
                else
                {
                    if (FullsteamAPIClient == null)
                        FullsteamAPIClient = new TelreTia.Common.TelreTiaPay.FullsteamClient("https://api.fullsteampay.net/", httpClient);
                }

                try
                {
                    if (System.Diagnostics.Debugger.IsAttached == true)
                        transactionResponse = FullsteamAPIClient.Charge_Card_TokenAsync("<TEST_API_USER>", "<TEST_API_KEY>", "<TEST_MERCHANT_ID>", cardChargeRequest);
                    else
                        transactionResponse = FullsteamAPIClient.Charge_Card_TokenAsync("<API_USER>", "<API_KEY>", TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment.TelreTiaPayMerchantID, cardChargeRequest);

                    transactionResponse.Wait();
                    // Marks the result as a charge, so handlers can tell it apart from an
                    // authorization.
                    transactionResponse.Result.IsAuthorization = false;
                    transactionComplete.Invoke(this, new TelreTia.Common.TelreTiaPay.Helpers.TransactionCompletedArgs(transactionResponse.Result, TelreTia.Common.TelreTiaPay.Responses.FullsteamResponseType.CardAuthorizationResponse, ProcessingFee));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.InnerException == null ? ex.Message : ex.InnerException.Message);
                    TelreTia.Common.BusinessObjects.Event eventProcessError = new TelreTia.Common.BusinessObjects.Event();
                    eventProcessError.ApplicationName = "Weighing System";
                    eventProcessError.Department = TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment;
                    eventProcessError.Description = "Card Process Error";
                    eventProcessError.EventDate = DateTime.Now;
                    eventProcessError.EventType = System.Diagnostics.EventLogEntryType.Error;
                    eventProcessError.ExtraInfo = ex.Message + "\n" + ex.StackTrace;
                    System.Net.IPAddress[] addresslist = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostEntry("LocalHost").HostName).AddressList;
                    string ipAddress = string.Empty;
                    foreach (System.Net.IPAddress address in addresslist)
                        if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            ipAddress = address.ToString();
                    eventProcessError.Host = System.Net.Dns.GetHostEntry("LocalHost").HostName + " (" + ipAddress + ")  ";
                    eventProcessError.UserName = TelreTia.Common.BusinessObjects.BOLibrary.CurrentUser.Name;
                    eventProcessError.Module = "Telretia Pay";
                    eventProcessError.Write();
                    // As in Authorize, the buttons are reattached only after a failure so the
                    // charge can be retried.
                    SubscribeEvents();
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }
        #endregion
        /// <summary>
        /// Disposes designer components when disposing is true. The static HTTP and API clients are
        /// not touched, so they outlive the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. The contact, project and card panels start hidden and disabled, the
        /// Process and Authorize buttons start hidden, and the button and cancel click handlers are
        /// attached here as well as in SubscribeEvents.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TokenPayment));
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlClientOrProject = new System.Windows.Forms.Panel();
            this.cmbClientOrProject = new System.Windows.Forms.ComboBox();
            this.lblClientOrProject = new System.Windows.Forms.Label();
            this.pnlClientContact = new System.Windows.Forms.Panel();
            this.lblClientContact = new System.Windows.Forms.Label();
            this.cmbClientContact = new System.Windows.Forms.ComboBox();
            this.pnlProject = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbProject = new System.Windows.Forms.ComboBox();
            this.pnlCreditCard = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbClientContactCreditCard = new System.Windows.Forms.ComboBox();
            this.btnProcess = new System.Windows.Forms.Button();
            this.pbCancel = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnAuthorize = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlClientOrProject.SuspendLayout();
            this.pnlClientContact.SuspendLayout();
            this.pnlProject.SuspendLayout();
            this.pnlCreditCard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightGray;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnAuthorize);
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            this.panel1.Controls.Add(this.btnProcess);
            this.panel1.Controls.Add(this.pbCancel);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new System.Drawing.Point(5, 5);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(790, 440);
            this.panel1.TabIndex = 3;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.pnlClientOrProject);
            this.flowLayoutPanel1.Controls.Add(this.pnlClientContact);
            this.flowLayoutPanel1.Controls.Add(this.pnlProject);
            this.flowLayoutPanel1.Controls.Add(this.pnlCreditCard);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(160, 162);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(485, 182);
            this.flowLayoutPanel1.TabIndex = 8;
            // 
            // pnlClientOrProject
            // 
            this.pnlClientOrProject.Controls.Add(this.cmbClientOrProject);
            this.pnlClientOrProject.Controls.Add(this.lblClientOrProject);
            this.pnlClientOrProject.Location = new System.Drawing.Point(3, 3);
            this.pnlClientOrProject.Name = "pnlClientOrProject";
            this.pnlClientOrProject.Size = new System.Drawing.Size(482, 39);
            this.pnlClientOrProject.TabIndex = 1;
            // 
            // cmbClientOrProject
            // 
            this.cmbClientOrProject.FormattingEnabled = true;
            this.cmbClientOrProject.Location = new System.Drawing.Point(174, 10);
            this.cmbClientOrProject.Name = "cmbClientOrProject";
            this.cmbClientOrProject.Size = new System.Drawing.Size(289, 21);
            this.cmbClientOrProject.TabIndex = 7;
            // 
            // lblClientOrProject
            // 
            this.lblClientOrProject.AutoSize = true;
            this.lblClientOrProject.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClientOrProject.Location = new System.Drawing.Point(16, 10);
            this.lblClientOrProject.Name = "lblClientOrProject";
            this.lblClientOrProject.Size = new System.Drawing.Size(95, 17);
            this.lblClientOrProject.TabIndex = 0;
            this.lblClientOrProject.Text = "Select Card On";
            // 
            // pnlClientContact
            // 
            this.pnlClientContact.Controls.Add(this.lblClientContact);
            this.pnlClientContact.Controls.Add(this.cmbClientContact);
            this.pnlClientContact.Enabled = false;
            this.pnlClientContact.Location = new System.Drawing.Point(3, 48);
            this.pnlClientContact.Name = "pnlClientContact";
            this.pnlClientContact.Size = new System.Drawing.Size(482, 39);
            this.pnlClientContact.TabIndex = 0;
            this.pnlClientContact.Visible = false;
            // 
            // lblClientContact
            // 
            this.lblClientContact.AutoSize = true;
            this.lblClientContact.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClientContact.Location = new System.Drawing.Point(16, 10);
            this.lblClientContact.Name = "lblClientContact";
            this.lblClientContact.Size = new System.Drawing.Size(88, 17);
            this.lblClientContact.TabIndex = 7;
            this.lblClientContact.Text = "Client Contact";
            // 
            // cmbClientContact
            // 
            this.cmbClientContact.FormattingEnabled = true;
            this.cmbClientContact.Location = new System.Drawing.Point(174, 10);
            this.cmbClientContact.Name = "cmbClientContact";
            this.cmbClientContact.Size = new System.Drawing.Size(289, 21);
            this.cmbClientContact.TabIndex = 6;
            // 
            // pnlProject
            // 
            this.pnlProject.Controls.Add(this.label1);
            this.pnlProject.Controls.Add(this.cmbProject);
            this.pnlProject.Enabled = false;
            this.pnlProject.Location = new System.Drawing.Point(3, 93);
            this.pnlProject.Name = "pnlProject";
            this.pnlProject.Size = new System.Drawing.Size(482, 39);
            this.pnlProject.TabIndex = 1;
            this.pnlProject.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 17);
            this.label1.TabIndex = 8;
            this.label1.Text = "Project";
            // 
            // cmbProject
            // 
            this.cmbProject.FormattingEnabled = true;
            this.cmbProject.Location = new System.Drawing.Point(174, 10);
            this.cmbProject.Name = "cmbProject";
            this.cmbProject.Size = new System.Drawing.Size(289, 21);
            this.cmbProject.TabIndex = 7;
            // 
            // pnlCreditCard
            // 
            this.pnlCreditCard.Controls.Add(this.label2);
            this.pnlCreditCard.Controls.Add(this.cmbClientContactCreditCard);
            this.pnlCreditCard.Enabled = false;
            this.pnlCreditCard.Location = new System.Drawing.Point(3, 138);
            this.pnlCreditCard.Name = "pnlCreditCard";
            this.pnlCreditCard.Size = new System.Drawing.Size(482, 39);
            this.pnlCreditCard.TabIndex = 2;
            this.pnlCreditCard.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(16, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 17);
            this.label2.TabIndex = 9;
            this.label2.Text = "Credit Card";
            // 
            // cmbClientContactCreditCard
            // 
            this.cmbClientContactCreditCard.FormattingEnabled = true;
            this.cmbClientContactCreditCard.Location = new System.Drawing.Point(174, 10);
            this.cmbClientContactCreditCard.Name = "cmbClientContactCreditCard";
            this.cmbClientContactCreditCard.Size = new System.Drawing.Size(289, 21);
            this.cmbClientContactCreditCard.TabIndex = 7;
            // 
            // btnProcess
            // 
            this.btnProcess.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnProcess.Enabled = false;
            this.btnProcess.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnProcess.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnProcess.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnProcess.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProcess.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnProcess.ForeColor = System.Drawing.Color.Navy;
            this.btnProcess.Location = new System.Drawing.Point(306, 350);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(197, 40);
            this.btnProcess.TabIndex = 5;
            this.btnProcess.Text = "Process";
            this.btnProcess.UseVisualStyleBackColor = false;
            this.btnProcess.Visible = false;
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            // 
            // pbCancel
            // 
            this.pbCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbCancel.BackColor = System.Drawing.Color.Transparent;
            this.pbCancel.Image = global::TelreTia.Common.Editors.Properties.Resources.delete_sign_25x25;
            this.pbCancel.Location = new System.Drawing.Point(744, 5);
            this.pbCancel.Margin = new System.Windows.Forms.Padding(0);
            this.pbCancel.Name = "pbCancel";
            this.pbCancel.Size = new System.Drawing.Size(25, 25);
            this.pbCancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbCancel.TabIndex = 2;
            this.pbCancel.TabStop = false;
            this.pbCancel.Click += new System.EventHandler(this.pbCancel_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::TelreTia.Common.Editors.Properties.Resources.Telretia_Pay;
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(160, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(485, 140);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // btnAuthorize
            // 
            this.btnAuthorize.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnAuthorize.Enabled = false;
            this.btnAuthorize.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnAuthorize.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnAuthorize.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnAuthorize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAuthorize.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnAuthorize.ForeColor = System.Drawing.Color.Navy;
            this.btnAuthorize.Location = new System.Drawing.Point(306, 395);
            this.btnAuthorize.Name = "btnAuthorize";
            this.btnAuthorize.Size = new System.Drawing.Size(197, 40);
            this.btnAuthorize.TabIndex = 9;
            this.btnAuthorize.Text = "Authorize";
            this.btnAuthorize.UseVisualStyleBackColor = false;
            this.btnAuthorize.Visible = false;
            this.btnAuthorize.Click += new System.EventHandler(this.btnAuthorize_Click);
            // 
            // TokenPayment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "TokenPayment";
            this.Size = new System.Drawing.Size(800, 450);
            this.panel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.pnlClientOrProject.ResumeLayout(false);
            this.pnlClientOrProject.PerformLayout();
            this.pnlClientContact.ResumeLayout(false);
            this.pnlClientContact.PerformLayout();
            this.pnlProject.ResumeLayout(false);
            this.pnlProject.PerformLayout();
            this.pnlCreditCard.ResumeLayout(false);
            this.pnlCreditCard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
