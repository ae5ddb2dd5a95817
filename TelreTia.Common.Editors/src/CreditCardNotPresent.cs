/*
 * Collects card details and charges them for an order balance or a fixed renewal amount, then
 * reports the outcome through Successful and AmountCharged. The constructors pick the mode: a
 * non-zero renewalAmount marks a renewal, a department PNP partner code sets usePNP, and an order
 * preselects its client so the stored-card list fills. Details reach the fields in one of five
 * ways: a stored-card pick (which sets the shared m_customerID and m_paymentID), typing, the
 * CreditCardSwipe dialog, a keystroke buffer parsed on a one-second timer, or the chip process. On
 * Submit, usePNP posts XML built from the fields and order lines, a stored card charges the
 * Authorize.Net customer profile, and any other entry sends a card authorization; an approved
 * order charge is then written as a Payment.
 */
#region Using Directives

using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Net;
using System.Linq;
using System.Xml.Linq;

using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using AuthorizeNet;


#endregion

namespace TelreTia.Common.Editors
{
	/// <summary>
	/// Dialog that charges a card not present for an order, or for a renewal amount. Staff pick a
	/// stored card, type the card in, swipe it or read the chip. Callers read Successful and
	/// AmountCharged after it closes.
	/// </summary>
	public class CreditCardNotPresent : System.Windows.Forms.Form
	{
		/// <summary>
		/// Only the order constructor replaces this fresh Order. The renewal card path reads none
		/// of its fields, while order payments read its Department, Supplier, Client and Lines.
		/// </summary>
		Order m_Order = new Order();

        private System.Windows.Forms.Label label9;
        private TelreTia.Common.UIControls.InputTextBox txtCVC;
        private TelreTia.Common.UIControls.InputTextBox txtZIP;
        private TelreTia.Common.UIControls.InputTextBox txtState;
        private TelreTia.Common.UIControls.InputTextBox txtCity;
        private TelreTia.Common.UIControls.InputTextBox txtAddress;
        private TelreTia.Common.UIControls.InputTextBox txtTotalAmount;
        private TelreTia.Common.UIControls.ACComboBox cmbCardExprYear;
        private TelreTia.Common.UIControls.ACComboBox cmbCardExprMonth;
        private TelreTia.Common.UIControls.InputTextBox txtCardNumber;
        private TelreTia.Common.UIControls.InputTextBox txtFirstName;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private TelreTia.Common.UIControls.InputTextBox txtLastName;
        private System.Windows.Forms.Button btnSwipe;
        /// <summary>
        /// Keystroke sink for a card reader. The designer makes it one pixel wide, read-only, with
        /// white text, and wires its KeyPress to the same buffer handler the form uses.
        /// </summary>
        private TelreTia.Common.UIControls.InputTextBox txtData;
        private Label qsClient;
        /// <summary>
        /// Changing the selection rebuilds cmbCreditCard from the selected client's contacts and,
        /// for a client with no contacts, may pre-fill the billing address.
        /// </summary>
        private QuickSelectorControl clientQuickSelector;
        private Label lblContactCard;
        /// <summary>
        /// Items are ACComboBoxItem values: 0 for the blank manual-entry item, otherwise a stored
        /// card's AuthorizeID, which the selection handler looks up again.
        /// </summary>
        private ACComboBox cmbCreditCard;
        private Button btnChip;

        /// <summary>
        /// Chosen over the live endpoint whenever a debugger is attached, as decided in the
        /// parameterless and order constructors.
        /// </summary>
        string pnpTestURL = "https://demo.pointandpay.net/api3";
        // use this URL when in LIVE Point and Pay environment
        string pnpLiveURL = "https://pnpapi.pointandpay.net/"; 
        /// <summary>
        /// Stays empty under the renewal constructor. Only the PNP route reads it, and that
        /// constructor leaves usePNP false, so renewals never reach PostData.
        /// </summary>
        string pnpURL = string.Empty;
        /// <summary>
        /// Read by Submit to pick the route, by the swipe handler to choose track data over the
        /// card number, and by the selector handler to skip the address pre-fill.
        /// </summary>
        bool usePNP = false;
        /// <summary>
        /// Set only by a PNP swipe. Once it is non-empty, CreateRequestXML sends it as TrackData
        /// and leaves out the number and expiry, and nothing in this class resets it for the life
        /// of the dialog.
        /// </summary>
        string trackData = string.Empty; 
        /// <summary>
        /// Set only after a gateway reply. They stay false and 0 when the dialog is closed without
        /// a charge.
        /// </summary>
        public bool Successful = false;
        /// <summary>
        /// For PNP this is the reply's Total, which can include the fee. For Authorize.Net it is
        /// the amount the gateway reports, and for the chip route it is the EMV process's Amount.
        /// </summary>
        public decimal AmountCharged = 0;
        /// <summary>
        /// Reader keystroke buffer filled by txtData_KeyPress and parsed by time_Tick. This class
        /// never clears it, so later keystrokes append to earlier ones.
        /// </summary>
        public string ccTrack1 = string.Empty;
        public string ccTrack2 = string.Empty;
        /// <summary>
        /// A Windows Forms timer, so ticks run on the UI thread and can update the fields directly.
        /// The renewal constructor never subscribes its Tick.
        /// </summary>
        private Timer time = new Timer();

        /// <summary>
        /// Zero for order payments. Any other value switches Submit to the fixed renewal
        /// credentials and the close-on-any-outcome behaviour.
        /// </summary>
        decimal renewalAmount = 0;
        /// <summary>
        /// Both this and m_customerID are set together by a stored-card pick and cleared together
        /// by manual entry. Submit takes the profile route only when both are non-empty.
        /// </summary>
        private string m_paymentID = string.Empty;
        private string m_customerID = string.Empty;

        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Parameterless constructor with no order and no preselected client, so the stored-card
		/// list stays empty until a client is picked.
		/// </summary>
		public CreditCardNotPresent()
		{
            // Must run first, because the lines below set properties on txtTotalAmount and the
            // form's controls.
            InitializeComponent();
            // With a debugger attached the PNP test endpoint is used, so a debug session never
            // posts to the live service.
            if (Debugger.IsAttached)
                pnpURL = pnpTestURL;
            else
                pnpURL = pnpLiveURL;

            // A non-empty partner code switches every charge in this dialog to PNP instead of
            // Authorize.Net.
            if (BOLibrary.CurrentDepartment.PointNPayPartnerCode != String.Empty)
                usePNP = true;

            // With multiple payments allowed, staff can overwrite the amount and charge part of
            // the balance, which Submit later labels as a partial payment.
            if (BOLibrary.AllowMultiplePayments)
            {
                txtTotalAmount.ReadOnly = false;
            }

            // With KeyPreview the form sees every keystroke, so keyboard-wedge swipe readers are
            // captured whichever control has focus.
            this.KeyPreview = true; //Set this to true and use the KeyPress event to capture the card swipe data.
            // Only this constructor turns on KeyPreview and hooks the form. Under the order
            // constructor, reader keystrokes are buffered only while txtData has focus.
            this.KeyPress += new KeyPressEventHandler(txtData_KeyPress);

            // Start on each keystroke sets an already running timer to enabled again, so the first
            // tick comes about a second after the first keystroke, not after the last one.
            time.Interval = 1000;
            time.Tick += new EventHandler(time_Tick);
		}

        /// <summary>
        /// Renewal constructor. It sets neither pnpURL, usePNP nor the swipe timer, so renewals
        /// always go through the Authorize.Net card path with the fixed renewal credentials. CVC is
        /// mandatory here and swiping is hidden.
        /// </summary>
        public CreditCardNotPresent(decimal amount)
        {
            InitializeComponent();
            // Fixes the charge amount for the renewal. The load handler shows it with two
            // decimals, for example 49.5 as "49.50".
            renewalAmount = amount;
            txtCVC.Required = true;
            btnSwipe.Visible = false;
            txtFirstName.Focus();
        }

		/// <summary>
		/// Order constructor. The order must be assigned before the load handler runs, because the
		/// amount is derived from its lines and payments.
		/// </summary>
		public CreditCardNotPresent(Order order) 
		{
			// The selector lines further down also read order.Client and order.Supplier, so a null
			// order throws here.
			m_Order=order;
            InitializeComponent();
            if (Debugger.IsAttached)
                pnpURL = pnpTestURL;
            else
                pnpURL = pnpLiveURL;

            if (BOLibrary.CurrentDepartment.PointNPayPartnerCode != String.Empty)
            {
                usePNP = true;
                // PNP charges demand a CVC. The plain Authorize.Net path leaves it optional.
                txtCVC.Required = true;
            }

            if (BOLibrary.AllowMultiplePayments)
            {
                txtTotalAmount.ReadOnly = false;
            }

            // The customer takes precedence over the supplier. Assigning SelectedObject fires the
            // selector change handler, which fills the stored-card list.
            if (order.Client != null && order.Client.ID != 0)
            {
                clientQuickSelector.SelectedObject = order.Client;
            }
            else if (order.Supplier != null && order.Supplier.ID != 0)
            {
                clientQuickSelector.SelectedObject = order.Supplier;
            }

            // The swipe timer is wired, but KeyPreview stays off in this constructor; see the note
            // on the parameterless one.
            time.Interval = 1000;
            time.Tick += new EventHandler(time_Tick);
		}

        private void CCProcessCardPresent_Load(object sender, EventArgs e)
        {
            // Example: opened in 2025, the list holds 2025 to 2075, and an expiry of 2027 sits at
            // index 2.
            int start = System.DateTime.Now.Year;
            // Fills 51 expiry years starting at the current year. Index 0 is therefore this year,
            // which btnSwipe_Click relies on when it turns a year into an index.
            for (int x = 0; x < 51; x++)
            {
                // Items are added as int values, so their text is the four-digit year that
                // CreateRequestXML later cuts to two digits.
                cmbCardExprYear.Items.Add(start);
                start++;
            }

            // A non-zero renewalAmount marks the renewal flow. Everywhere else in the class,
            // renewalAmount == 0 means an order payment.
            if (renewalAmount != 0)
                txtTotalAmount.Text = renewalAmount.ToString("0.00");
            else
            {
                // The subtraction uses payments already stored in the database, so a payment
                // written by a previous charge in this dialog lowers the balance only the next
                // time the dialog is opened.
                if (BOLibrary.AllowMultiplePayments)
                {
                    // Outstanding balance is the order total minus the non-deleted payments
                    // already recorded. For example, 150.00 total with 40.00 paid shows 110.00.
                    txtTotalAmount.Text = Convert.ToString(this.m_Order.Lines.TotalOrder() - DBAccess.GetSum("Payments", "Value", "RecordDeleted = 0 AND OrderId = " + m_Order.ID.ToString()));
                }
                else
                    txtTotalAmount.Text = BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Life_Tick ? this.m_Order.Lines.TotalOrder().ToString("0.00") : this.m_Order.Lines.TotalOrder().ToString("0.00");
            }
        }

        /// <summary>
        /// Submit picks one of three routes. PNP posts XML. A stored card (both CIM ids set)
        /// charges the customer profile. Anything else sends a plain card authorization. The reply
        /// is then recorded against the order, or just reported for renewals.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // The wait cursor stays on through the blocking gateway call and is reset at the end,
            // or just before any Close.
            this.Cursor = Cursors.WaitCursor;

            // Description for renewals. Order payments overwrite it with the ticket number below.
            string strName = BOLibrary.CurrentDepartment.Name;
            decimal amount;
            amount = 0;
            string strResult = string.Empty;
            string strApiLoginID = string.Empty;
            string strApiTransactionKey = string.Empty;
            // Sets TLS 1.2 process-wide before any gateway request is made from this handler.
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // Only the Authorize.Net routes assign this. The PNP reply is read from strResult
            // instead.
            IGatewayResponse response = null;

            // these credentials are for renewal payments only.  All other payments use dept credentials for now.
            if (renewalAmount != 0)
            {
                // Uses the same debugger check that later puts the Gateway in test mode, so test
                // credentials go with the test endpoint.
                if (Debugger.IsAttached)
                {
                    strApiLoginID = "YOUR_TEST_API_LOGIN_ID";
                    strApiTransactionKey = "YOUR_TEST_TRANSACTION_KEY";
                }
                else
                {
                    strApiLoginID = "YOUR_API_LOGIN_ID";
                    strApiTransactionKey = "YOUR_TRANSACTION_KEY";
                }
            }
            else if (!usePNP)  // PNP has its own set of credentials.
            {
                // Department credentials for order payments. The transaction key is stored
                // encrypted and is decrypted only here, just before use.
                strApiLoginID = m_Order.Department.APILoginKey;
                strApiTransactionKey = Engine.Encryptor.Decrypt(m_Order.Department.TransactionKey);
            }

            // For order payments the description sent to Authorize.Net is the ticket number.
            // Renewals keep the department name.
            if (renewalAmount == 0) // renews have 0 order #
                strName = "Ticket Nbr." + m_Order.DepRunningNo.ToString();
            // Convert.ToDecimal throws on an empty or non-numeric amount. It uses the current
            // culture.
            amount = Convert.ToDecimal(txtTotalAmount.Text);

            // Route order matters: PNP is tested first, so with usePNP set a stored-card pick
            // still goes through PNP with whatever the fields show.
            if (usePNP)
            {
                // Built from the current field values and order lines. The amount parsed above is
                // not part of this XML.
                string result = CreateRequestXML();
                // Only PNP fills strResult. response stays null on this route, which is why the
                // reply handling below checks usePNP before touching response.
                strResult = PostData(pnpURL, result);
            }
            else if (m_paymentID != string.Empty && m_customerID != string.Empty)
            {
                // use the CIM system to charge the preset profile and payment
                CustomerGateway gateway = new CustomerGateway(strApiLoginID, strApiTransactionKey, ServiceMode.Live);

                // The live gateway built above is replaced by a test one while debugging, so the
                // two share credentials but not the endpoint.
                if (Debugger.IsAttached)
                    gateway = new CustomerGateway(strApiLoginID, strApiTransactionKey, ServiceMode.Test);
                
                // Charges the stored profile and payment ids picked in cmbCreditCard. No card
                // number or CVC is sent on this route.
                response = gateway.AuthorizeAndCapture(m_customerID, m_paymentID, amount);
            }
            else
            {
                // Expiry is sent as "MM/YYYY" from the two combo texts, for example "07" and
                // "2027" give "07/2027". The description is strName.
                AuthorizationRequest request =
                    new AuthorizationRequest(txtCardNumber.Text, cmbCardExprMonth.Text + "/" + cmbCardExprYear.Text, amount, strName);

                // An empty CVC is still passed when the box is not required, as in the
                // parameterless constructor without PNP.
                request.AddCardCode(txtCVC.Text);

                if (renewalAmount == 0)
                {
                    // A supplier with a non-zero id takes precedence over the client as the billed
                    // party. The same rule decides who the recorded payment belongs to below.
                    if (m_Order.Supplier.ID != 0)
                        request.AddCustomer(m_Order.Supplier.RefNo.ToString(), m_Order.Supplier.Email, txtFirstName.Text, txtLastName.Text, txtAddress.Text, txtCity.Text, txtState.Text, txtZIP.Text);
                    else
                        request.AddCustomer(m_Order.Client.RefNo.ToString(), m_Order.Client.Email, txtFirstName.Text, txtLastName.Text, txtAddress.Text, txtCity.Text, txtState.Text, txtZIP.Text);

                    request.AddInvoice(m_Order.DepRunningNo.ToString());
                }
                else
                {
                    // Renewals have no order to bill, so fixed customer id and email values go
                    // with the typed name and address.
                    request.AddCustomer("42", "billing@vendor.example", txtFirstName.Text, txtLastName.Text, txtAddress.Text, txtCity.Text, txtState.Text, txtZIP.Text);
                }

                // This sets the form's Name property, not its caption in Text.
                this.Name = txtFirstName.Text + " " + txtLastName.Text;

                // The third argument is the SDK's test-mode flag, tied to the debugger like the
                // credentials.
                Gateway gw = new Gateway(strApiLoginID, strApiTransactionKey, Debugger.IsAttached);

                // Send blocks the UI thread until the gateway answers.
                response = gw.Send(request);
            }
            // The renewal flow closes the dialog whether or not the charge was approved. The
            // caller tells the outcomes apart by Successful.
            if (renewalAmount != 0)
            {
                // Renewals come only from the amount constructor, which leaves usePNP false, so
                // response has been set by one of the two Authorize.Net routes.
                if (response.Approved)
                {
                    Successful = true;
                    AmountCharged = response.Amount;
                }
                else
                {
                    Successful = false;
                }

                this.Cursor = Cursors.Default;
                this.Close();
            }
            else
            {
                // For order payments the PNP XML reply is checked instead of response, which stays
                // null on this route.
                if (usePNP)
                {
                    // First throws InvalidOperationException if any of these elements is missing
                    // from the reply, so every element listed must be present.
                    XElement xml = XElement.Parse(strResult);
                    {
                        var status = xml.Descendants().First(node => node.Name == "Status").Value;
                        var errors = xml.Descendants().First(node => node.Name == "Errors").Value;
                        var order = xml.Descendants().First(node => node.Name == "OrderNumber").Value;
                        var created = xml.Descendants().First(node => node.Name == "Created").Value;
                        var payment = xml.Descendants().First(node => node.Name == "Payment").Value;
                        var fee = xml.Descendants().First(node => node.Name == "Fee").Value;
                        var total = xml.Descendants().First(node => node.Name == "Total").Value;

                        // returns status 1 when there is an error status
                        if (status == "1")
                        {
                            // On a PNP error the dialog stays open with the fields intact so staff
                            // can correct them and submit again.
                            MessageBox.Show(errors, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Successful = false;
                        }
                        else
                        {
                            Payment p = new Payment();
                            if (m_Order.Supplier.ID != 0)
                                p.Client = m_Order.Supplier;
                            else
                                p.Client = m_Order.Client;
                            // The payment is linked to the order, so the load handler's balance
                            // query counts it the next time the dialog opens.
                            p.Order = m_Order;
                            p.PaymentDateTime = DateTime.Now;

                            // The PNP order number, creation time, payment, fee and total are kept
                            // in Remarks. The recorded value is the total, which can include the
                            // fee.
                            p.Remarks = "Point N Pay - " + order + " created: " + created + " payment: " + payment + " fee: " + fee + " total: " + total;
                            if (m_customerID != string.Empty && m_paymentID != string.Empty)
                            {
                                // Info holds "customerId-paymentId" only when a stored card was
                                // charged.
                                p.Info = m_customerID + "-" + m_paymentID;
                            }
                            p.Type = PaymentTypes.CreditCard;
                            // Convert.ToDecimal parses the reply text with the current culture, as
                            // the amount box does.
                            p.Value = Convert.ToDecimal(total);
                            // The payment row is written before Successful and AmountCharged are
                            // set and before the dialog closes.
                            p.Write();

                            Successful = true;
                            AmountCharged = Convert.ToDecimal(total);
                            MessageBox.Show("Successful Charge!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            this.Cursor = Cursors.Default;
                            this.Close();
                        }
                    }

                }
                else
                {
                    // Reached only on the two Authorize.Net routes, where response has been
                    // assigned.
                    if (response.Approved)
                    {
                        Payment o = new Payment();
                        if (m_Order.Supplier.ID != 0)
                            o.Client = m_Order.Supplier;
                        else
                            o.Client = m_Order.Client;
                        o.Order = m_Order;
                        o.PaymentDateTime = DateTime.Now;
                        // A charge that differs from the order's net total is labelled a partial
                        // payment. For example, 50.00 charged against a 120.00 order.
                        if (response.Amount != m_Order.Lines.TotalNetPrice())
                            o.Remarks = "Partial Payment - " + response.ResponseCode + " : " + response.Message;
                        else
                            o.Remarks = response.ResponseCode + " : " + response.Message;
                        // Info is filled only on the stored-card route, in the same
                        // "customerId-paymentId" form as the PNP branch.
                        if (m_customerID != string.Empty && m_paymentID != string.Empty)
                        {
                            o.Info = m_customerID + "-" + m_paymentID;
                        }
                        o.Type = PaymentTypes.CreditCard;
                        // Records the amount the gateway reports, not the text in the amount box.
                        o.Value = response.Amount;
                        o.Write();

                        Successful = true;
                        AmountCharged = response.Amount;
                        MessageBox.Show("Successful Charge!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.Cursor = Cursors.Default;
                        this.Close();
                    }
                    else
                    {
                        // The declined message is shown and the dialog stays open. The fields and
                        // any stored-card choice are kept for a retry.
                        MessageBox.Show(response.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Successful = false;
                    }
                }
            }
            // DialogResult is OK only after a successful charge. A failed charge leaves the dialog
            // open to retry.
            if (Successful)
                this.DialogResult = DialogResult.OK;

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the modal swipe dialog and copies what it read into the fields. The branch depends
        /// on usePNP.
        /// </summary>
        private void btnSwipe_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            CreditCardSwipe ccs = new CreditCardSwipe(false);
            ccs.ShowDialog();

            this.Cursor = Cursors.Default;

            string strYear = string.Empty;
            // For PNP the raw track data is sent instead of the card number, so the number box
            // only shows a mask. The two-digit expiry year is prefixed with "20", for example "27"
            // becomes "2027".
            if (usePNP)
            {
                //if PNP then use the full track data only!                
                trackData = ccs.FullTrackData;

                txtFirstName.Text = ccs.FirstName;
                txtLastName.Text = ccs.LastName;
                txtCardNumber.Text = "****************";
                cmbCardExprMonth.Text = ccs.ExpirationDateMonth;
                // Setting Text on the drop-down list selects the year item whose text matches, for
                // example "2027".
                cmbCardExprYear.Text = "20" + ccs.ExpirationDateYear;
                strYear = "20" + ccs.ExpirationDateYear;
            }
            else
            {
                // Without PNP the real card number is shown and sent, and trackData is left
                // untouched.
                txtCardNumber.Text = ccs.CreditCardNumber;
                txtFirstName.Text = ccs.FirstName;
                txtLastName.Text = ccs.LastName;
                cmbCardExprMonth.Text = ccs.ExpirationDateMonth;
                strYear = "20" + ccs.ExpirationDateYear;

                try
                {
                    // The year list starts at the current year, so the index is the year
                    // difference. For example, 2027 swiped in 2025 gives index 2. Past or
                    // out-of-range years throw and land in the catch.
                    cmbCardExprYear.SelectedIndex = int.Parse(strYear) - DateTime.Now.Year;
                }
                catch (Exception)
                {
                    MessageBox.Show("Invalid year index. Try swiping again or enter year manually.");
                }
            }


        }

        /// <summary>
        /// The EMV process reports back through the handler, which closes this form.
        /// </summary>
        private void btnChip_Click(object sender, EventArgs e)
        {
            // The handler is passed to the EMV process, and d lives only as a local, so
            // EMVProcessCompleted is the only path back to this form.
            EventHandler eh = new EventHandler(EMVProcessCompleted);
            CreditCardEMVProcess d = new CreditCardEMVProcess(m_Order, Convert.ToDecimal(txtTotalAmount.Text), ref eh);
        }

        private void EMVProcessCompleted(object sender, EventArgs e)
        {
            // The EMV process records its own payment. This form only copies the outcome for its
            // caller.
            Successful = (sender as CreditCardEMVProcess).TransactionSuccessful;
            if(Successful)
                AmountCharged = (sender as CreditCardEMVProcess).Amount;
            // Closing this way leaves DialogResult unset, so a modal caller gets Cancel even after
            // a good chip charge and must read Successful.
            Close();
        }

        /// <summary>
        /// Track 1 has '^' fields: number^LAST/FIRST^YYMM... . Track 2 has number=YYMM... . Expiry
        /// is year first, so "2712..." gives year "27" and month "12". Short or malformed data
        /// throws and is reported.
        /// </summary>
        private void ParseCard(string data)
        {
            bool track1 = false;
            bool track2 = false;

            // Track 1 wins when both markers are present, as in a reader that sends both tracks in
            // one string.
            track1 = data.Contains("^");
            track2 = data.Contains("=");

            try
            {
                if (track1)
                {
                    // parse the track data
                    string[] sep = data.Split('^');
                    // changed for moab signature pads that dont include the first name in track1
                    if (sep[1].Contains("/"))
                    {
                        string[] cardHolder = sep[1].Split('/');
                        txtFirstName.Text = cardHolder[1];
                        txtLastName.Text = cardHolder[0];
                    }
                    else
                    {
                        // Without a slash the whole name field goes into the first name, and the
                        // last name keeps whatever it held before.
                        txtFirstName.Text = sep[1];
                    }
                    
                    txtCardNumber.Text = FormatCardNumber(sep[0]);
                    cmbCardExprMonth.Text = sep[2].Substring(2, 2);
                    cmbCardExprYear.Text = sep[2].Substring(0, 2);
                }
                else if (track2)
                {
                    // Track 2 carries no name, so only the number and expiry are filled. For
                    // example "1234=2712..." gives month "12" and year "27".
                    string[] sep = data.Split('=');

                    txtCardNumber.Text = FormatCardNumber(sep[0]);
                    cmbCardExprMonth.Text = sep[1].Substring(2, 2);
                    cmbCardExprYear.Text = sep[1].Substring(0, 2);
                }
            }
            catch (Exception ex)
            {
                // This catches IndexOutOfRangeException from a missing '^' field and
                // ArgumentOutOfRangeException from an expiry shorter than four characters.
                MessageBox.Show("Credit Card Read Error - " + ex.Message);
            }
        }

        /// <summary>
        /// Keeps digits only. For example, "%B1234 5678" becomes "12345678", which drops the
        /// track-1 start sentinel and format code.
        /// </summary>
        private string FormatCardNumber(string o)
        {
            string cardNum = string.Empty;
            // Every character outside 0-9 is removed, so spaces, dashes and sentinels vanish, and
            // an all-letter input gives an empty string.
            cardNum = System.Text.RegularExpressions.Regex.Replace(o, "[^0-9]", string.Empty);
            return cardNum;
        }

        /// <summary>
        /// Turns track-1 "LAST/FIRST" into "FIRST LAST". A name without a slash is returned
        /// unchanged.
        /// </summary>
        private string FormatName(string o)
        {
            string theName = string.Empty;
            if (o.Contains("/"))
            {
                // Only the first two slash parts are used, so "LAST/FIRST/TITLE" gives "FIRST
                // LAST".
                string[] sep = o.Split('/');
                theName = sep[1] + " " + sep[0];
            }
            else
            {
                theName = o;
            }
            return theName;
        }

        /// <summary>
        /// Reader keystrokes accumulate in ccTrack1 with carriage returns dropped. Marking them
        /// handled stops them from landing in whichever box has focus.
        /// </summary>
        private void txtData_KeyPress(object sender, KeyPressEventArgs e)
        {
            //cr
            if (e.KeyChar != 13)
                ccTrack1 += e.KeyChar.ToString();
            // Marking the key handled keeps it out of the focused control, so typed text in any
            // box also ends up in the buffer while this handler is wired.
            e.Handled = true;
            // Start on a running timer does not restart the interval. See the note on the timer
            // interval.
            time.Start();
        }

        /// <summary>
        /// Parses on the first tick that finds buffered data, then stops the timer until the next
        /// keystroke restarts it.
        /// </summary>
        private void time_Tick(object sender, EventArgs e)
        {
            // With an empty buffer the timer keeps ticking every second until data arrives.
            if (ccTrack1 != string.Empty)
            {
                ParseCard(ccTrack1);
                time.Stop();
            }
        }

        private void clientQuickSelector_SelectedObjectChanged(object sender, EventArgs e)
        {
            // cardExpMnths carries the card type label. It is declared outside the loops, so a
            // card of an unknown type shows the label of the card before it, or an empty one for
            // the first.
            string cardExpMnths = string.Empty;
            if (clientQuickSelector.SelectedObject != null)
            {
                Client client = (Client)clientQuickSelector.SelectedObject;
                ArrayList cards = new ArrayList();
                // The empty item with value 0 lets staff clear a stored-card selection.
                // cmbCreditCard_SelectedIndexChanged treats 0 or empty as manual entry.
                cards.Add(new ACComboBoxItem(0, ""));

                // Stored cards come from every contact of the client, each labelled with that
                // contact's name.
                foreach (ClientContact contact in client.Contacts)
                {
                    foreach (ClientContactCreditCard card in contact.ContactCreditCards)
                    {
                        switch (card.TypeOfCard)
                        {
                            case (int)TypeOfCreditCard.Visa:
                                cardExpMnths = "Visa";
                                break;
                            case (int)TypeOfCreditCard.MasterCard:
                                cardExpMnths = "MasterCard";
                                break;
                            case (int)TypeOfCreditCard.Discover:
                                cardExpMnths = "Discover";
                                break;
                            case (int)TypeOfCreditCard.AmericanEx:
                                cardExpMnths = "American Express";
                                break;
                            default:
                                break;
                        }

                        // Deleted cards are left out of the list. Only the last four digits are
                        // shown.
                        if (!card.IsDeleted)
                            cards.Add(new ACComboBoxItem(card.AuthorizeID, contact.Name + " " + contact.SurName 
                                + " - " + cardExpMnths + " - ************" + card.LastFourDigits + " - " + card.ExpirationMonth + "/" + card.ExpirationYear));
                    }
                }
                // The blank item makes the count at least one, so the list is rebound on every
                // client change.
                if (cards.Count > 0)
                    cmbCreditCard.DataSource = cards;
                // The client address pre-fills the billing fields only when the client has no
                // contacts and PNP is off.
                if (client != null && client.Contacts.Count == 0)
                {
                    if (!usePNP)
                    {
                        txtAddress.Text = client.Address1;
                        txtCity.Text = client.PostOffice;
                        txtState.Text = client.State;
                        txtZIP.Text = client.PostCode.Code;
                    }
                }
            }
        }

        /// <summary>
        /// SelectedValue is the AuthorizeID of the picked item, or 0 for the blank entry.
        /// </summary>
        private void cmbCreditCard_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Manual entry re-enables and clears every card field and drops the CIM ids, so Submit
            // falls back to a card authorization.
            if (cmbCreditCard.SelectedValue.ToString() == string.Empty || cmbCreditCard.SelectedValue.ToString() == "0")
            {
                txtCardNumber.Enabled = txtCVC.Enabled = cmbCardExprMonth.Enabled = cmbCardExprYear.Enabled = txtAddress.Enabled = txtCity.Enabled = txtFirstName.Enabled = txtLastName.Enabled = txtState.Enabled = txtZIP.Enabled = true;
                txtCardNumber.Text = txtCVC.Text = txtAddress.Text = txtCity.Text = txtFirstName.Text = txtLastName.Text = txtState.Text = txtZIP.Text = String.Empty;
                cmbCardExprMonth.SelectedIndex = cmbCardExprYear.SelectedIndex = -1;
                m_customerID = string.Empty;
                m_paymentID = string.Empty;
            }
            else
            {
                // A stored card locks the fields. The CIM ids set in the loop send Submit down the
                // profile route, and the masked values shown are never charged.
                txtCardNumber.Enabled = txtCVC.Enabled = cmbCardExprMonth.Enabled = cmbCardExprYear.Enabled = txtAddress.Enabled = txtCity.Enabled = txtFirstName.Enabled = txtLastName.Enabled = txtState.Enabled = txtZIP.Enabled = false;
                
                // Reloads the picked card from the database by its AuthorizeID. If several rows
                // match, the loop leaves the last one's values in the fields.
                GenericCollection cards = new GenericCollection("ClientContactsCreditCards");
                cards.Criteria = "AuthorizeID = " + cmbCreditCard.SelectedValue?.ToString();
                cards.ReadCollection();
                foreach (ClientContactCreditCard card in cards)
	            {
		            txtFirstName.Text = card.ClientContact.Name;
                    txtLastName.Text = card.ClientContact.SurName;
                    txtState.Text = card.ClientContact.State;
                    txtZIP.Text = card.ClientContact.PostCode.Code;
                    // Placeholder CVC and a masked number fill the required boxes. The profile
                    // route sends neither.
                    txtCVC.Text = "***";
                    txtCity.Text = card.ClientContact.PostOffice;
                    txtCardNumber.Text = "************" + card.LastFourDigits;
                    txtAddress.Text = card.ClientContact.Address1;
                    cmbCardExprMonth.Text = card.ExpirationMonth;
                    cmbCardExprYear.Text = card.ExpirationYear;
                    // The contact's Authorize.Net contact id and the card's AuthorizeID become the
                    // CIM customer and payment ids that Submit uses.
                    m_customerID = card.ClientContact.ANETContactID.ToString();
                    m_paymentID = card.AuthorizeID.ToString();
	            }
            }
        }

        /// <summary>
        /// Builds the PNP request: root/data/struct with credentials, card or track data, signer
        /// details, then one Product per order line.
        /// </summary>
        private string CreateRequestXML()
        {
            // The XML declaration is appended first, so OuterXml begins with it and the root
            // element follows.
            XmlDocument doc = new XmlDocument();
            XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-8", "");
            doc.AppendChild(docNode);
            // Create and insert the root node 
            XmlElement envelope = doc.CreateElement("root");
            XmlElement data = doc.CreateElement("data");
            XmlElement struct_ = doc.CreateElement("struct");
            // Products is attached only after all scalar fields, so it is the last child of
            // struct.
            XmlElement products = doc.CreateElement("Products");
            doc.AppendChild(envelope);
            envelope.AppendChild(data);
            data.AppendChild(struct_);
            

            // Build the main request
            InsertDataNode(doc, struct_, "PartnerCD", BOLibrary.CurrentDepartment.PointNPayPartnerCode);
            InsertDataNode(doc, struct_, "UserName", BOLibrary.CurrentDepartment.PointNPayUsername);
            // The PNP password is stored encrypted and is decrypted only into this request.
            InsertDataNode(doc, struct_, "Password", Engine.Encryptor.Decrypt(BOLibrary.CurrentDepartment.PointNPayPassword));
            InsertDataNode(doc, struct_, "Action", "PaymentCredit");
            InsertDataNode(doc, struct_, "OfficeCD", BOLibrary.CurrentDepartment.OrgNo);
            InsertDataNode(doc, struct_, "ChannelCD", "3");
            // Manual entry sends number and expiry. A swipe sends TrackData only. For example,
            // month "07" and year "2027" give ChargeExpirationMMYY "0727".
            if (trackData == string.Empty)
            {
                InsertDataNode(doc, struct_, "ChargeAccountNumber", txtCardNumber.Text);
                // An empty year text makes Substring(2) throw ArgumentOutOfRangeException, which
                // Submit does not catch.
                InsertDataNode(doc, struct_, "ChargeExpirationMMYY", cmbCardExprMonth.Text + cmbCardExprYear.Text.Substring(2));
            }
            if(txtCVC.Text != string.Empty)
                InsertDataNode(doc, struct_, "ChargeCVN", txtCVC.Text);
            if(txtFirstName.Text != string.Empty)
                InsertDataNode(doc, struct_, "SignerFirstName", XmlConvert.EncodeName(txtFirstName.Text.Replace(" ", "")));
            if(txtLastName.Text != string.Empty)
                InsertDataNode(doc, struct_, "SignerLastName", XmlConvert.EncodeName(txtLastName.Text.Replace(" ", "")));
            if (txtAddress.Text != string.Empty)
                InsertDataNode(doc, struct_, "SignerAddressLine1", txtAddress.Text);
            if (txtCity.Text != string.Empty)
                InsertDataNode(doc, struct_, "SignerAddressCity", txtCity.Text);
            if (txtState.Text != string.Empty)
                InsertDataNode(doc, struct_, "SignerAddressRegionCode", txtState.Text);
            if (txtZIP.Text != string.Empty)
                InsertDataNode(doc, struct_, "SignerAddressPostalCode", txtZIP.Text);
            //Use TrackData when using card swipe in stead of individual CC info
            if (trackData != string.Empty)
                InsertDataNode(doc, struct_, "TrackData", trackData);
            // EncodeName also rewrites the note's spaces as "_x0020_", so the ticket text arrives
            // in escaped form.
            InsertDataNode(doc, struct_, "Notes", XmlConvert.EncodeName("Telretia Ticket Number:" + m_Order.DepRunningNo.ToString()));

            struct_.AppendChild(products);
            // One Product per order line. The amount in the dialog is not sent, so PNP receives
            // only these line amounts.
            foreach (OrderLine line in m_Order.Lines)
            {
                XmlElement product = doc.CreateElement("Product");
                products.AppendChild(product);
                InsertDataNode(doc, product, "ProductID", line.Product.AccountNo.ToString());
                // Every product carries the order client's id, even when the payment is booked to
                // the supplier.
                InsertDataNode(doc, product, "SVA", m_Order.Client.ID.ToString());
                // Line amount from TotalPricePointPay, written with the decimal's default
                // formatting.
                InsertDataNode(doc, product, "Amount", line.TotalPricePointPay().ToString());
            }

            // OuterXml serialises the whole document, declaration included, as a single string.
            return doc.OuterXml;
        }

        private void InsertDataNode(XmlDocument doc, XmlElement parentElem, String nodeName, String nodeValue)
        {
            // InnerText escapes markup characters such as "&" and "<", so field values cannot
            // break the element structure.
            XmlElement elem = doc.CreateElement(nodeName);
            elem.InnerText = nodeValue;
            parentElem.AppendChild(elem);
        }

        /// <summary>
        /// The XML is posted as a form field named "instream", UTF-8 encoded. The raw response body
        /// is returned.
        /// </summary>
        private string PostData(string url, string postData)
        {
            HttpWebRequest webRequest = null;
            // Throws UriFormatException for a malformed URL, so pnpURL must be set before this
            // call.
            Uri address = new Uri(url);
            webRequest = (HttpWebRequest)HttpWebRequest.Create(address);
            webRequest.Method = "POST";
            webRequest.ContentType = "application/x-www-form-urlencoded";

            UTF8Encoding encoding = new UTF8Encoding();
            Byte[] bytes = encoding.GetBytes("instream=" + postData);
            // ContentLength is the UTF-8 byte count, not the character count, so non-ASCII names
            // are sized correctly.
            webRequest.ContentLength = bytes.Length;

            // Write the request payload
            System.IO.Stream requestStream = webRequest.GetRequestStream();
            requestStream.Write(bytes, 0, bytes.Length);
            requestStream.Close();

            string result = string.Empty;
            // GetResponse throws WebException for error statuses, so the branch below only sees
            // other non-200 replies.
            HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();

            if (webResponse.StatusCode != HttpStatusCode.OK)
            {
                MessageBox.Show("Error: " + webResponse.StatusCode.ToString());
                result = "Error: " + webResponse.StatusCode.ToString();
            }
            else
            {
                StreamReader sr = new StreamReader(webResponse.GetResponseStream(), encoding);
                // The body is decoded as UTF-8 whatever charset the server declares.
                result = sr.ReadToEnd();
                sr.Close();
                webResponse.Close();
            }

            return result;
        }

        /// <summary>
        /// VerifyXmlChars throws on a character invalid in XML, and the catch-all turns that, or a
        /// null argument, into false.
        /// </summary>
        private static bool IsValidXmlString(string text)
        {
            try
            {
                XmlConvert.VerifyXmlChars(text);
                return true;
            }
            catch
            {
                return false;
            }
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the managed components container is released here. The base call handles the
			// form's own handle and controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label9 = new System.Windows.Forms.Label();
            this.txtCVC = new TelreTia.Common.UIControls.InputTextBox();
            this.txtZIP = new TelreTia.Common.UIControls.InputTextBox();
            this.txtState = new TelreTia.Common.UIControls.InputTextBox();
            this.txtCity = new TelreTia.Common.UIControls.InputTextBox();
            this.txtAddress = new TelreTia.Common.UIControls.InputTextBox();
            this.txtTotalAmount = new TelreTia.Common.UIControls.InputTextBox();
            this.cmbCardExprYear = new TelreTia.Common.UIControls.ACComboBox();
            this.cmbCardExprMonth = new TelreTia.Common.UIControls.ACComboBox();
            this.txtCardNumber = new TelreTia.Common.UIControls.InputTextBox();
            this.txtFirstName = new TelreTia.Common.UIControls.InputTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtLastName = new TelreTia.Common.UIControls.InputTextBox();
            this.btnSwipe = new System.Windows.Forms.Button();
            this.txtData = new TelreTia.Common.UIControls.InputTextBox();
            this.qsClient = new System.Windows.Forms.Label();
            this.lblContactCard = new System.Windows.Forms.Label();
            this.cmbCreditCard = new TelreTia.Common.UIControls.ACComboBox();
            this.clientQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.btnChip = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(344, 174);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 23);
            this.label9.TabIndex = 85;
            this.label9.Text = "CCV";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCVC
            // 
            this.txtCVC.BackColor = System.Drawing.SystemColors.Window;
            this.txtCVC.DisplayMask = null;
            this.txtCVC.ErrorIconOnLeft = false;
            this.txtCVC.Location = new System.Drawing.Point(390, 172);
            this.txtCVC.MaskColor = System.Drawing.Color.Yellow;
            this.txtCVC.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtCVC.MaskedDecimalDigits = 0;
            this.txtCVC.Name = "txtCVC";
            this.txtCVC.Required = false;
            this.txtCVC.Size = new System.Drawing.Size(66, 20);
            this.txtCVC.TabIndex = 11;
            this.txtCVC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtZIP
            // 
            this.txtZIP.BackColor = System.Drawing.SystemColors.Window;
            this.txtZIP.DisplayMask = null;
            this.txtZIP.ErrorIconOnLeft = false;
            this.txtZIP.Location = new System.Drawing.Point(390, 120);
            this.txtZIP.MaskColor = System.Drawing.Color.Yellow;
            this.txtZIP.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtZIP.MaskedDecimalDigits = 0;
            this.txtZIP.Name = "txtZIP";
            this.txtZIP.Required = false;
            this.txtZIP.Size = new System.Drawing.Size(66, 20);
            this.txtZIP.TabIndex = 7;
            // 
            // txtState
            // 
            this.txtState.BackColor = System.Drawing.SystemColors.Window;
            this.txtState.DisplayMask = null;
            this.txtState.ErrorIconOnLeft = false;
            this.txtState.Location = new System.Drawing.Point(344, 120);
            this.txtState.MaskColor = System.Drawing.Color.Yellow;
            this.txtState.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtState.MaskedDecimalDigits = 0;
            this.txtState.Name = "txtState";
            this.txtState.Required = false;
            this.txtState.Size = new System.Drawing.Size(38, 20);
            this.txtState.TabIndex = 6;
            // 
            // txtCity
            // 
            this.txtCity.BackColor = System.Drawing.SystemColors.Window;
            this.txtCity.DisplayMask = null;
            this.txtCity.ErrorIconOnLeft = false;
            this.txtCity.Location = new System.Drawing.Point(166, 120);
            this.txtCity.MaskColor = System.Drawing.Color.Yellow;
            this.txtCity.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtCity.MaskedDecimalDigits = 0;
            this.txtCity.Name = "txtCity";
            this.txtCity.Required = false;
            this.txtCity.Size = new System.Drawing.Size(172, 20);
            this.txtCity.TabIndex = 5;
            // 
            // txtAddress
            // 
            this.txtAddress.BackColor = System.Drawing.SystemColors.Window;
            this.txtAddress.DisplayMask = null;
            this.txtAddress.ErrorIconOnLeft = false;
            this.txtAddress.Location = new System.Drawing.Point(166, 94);
            this.txtAddress.MaskColor = System.Drawing.Color.Yellow;
            this.txtAddress.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtAddress.MaskedDecimalDigits = 0;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Required = false;
            this.txtAddress.Size = new System.Drawing.Size(290, 20);
            this.txtAddress.TabIndex = 4;
            // 
            // txtTotalAmount
            // 
            this.txtTotalAmount.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotalAmount.DisplayMask = null;
            this.txtTotalAmount.ErrorIconOnLeft = false;
            this.txtTotalAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalAmount.Location = new System.Drawing.Point(166, 199);
            this.txtTotalAmount.MaskColor = System.Drawing.Color.Yellow;
            this.txtTotalAmount.Masked = TelreTia.Common.UIControls.Mask.AmountWithSeparator;
            this.txtTotalAmount.MaskedDecimalDigits = 2;
            this.txtTotalAmount.Name = "txtTotalAmount";
            this.txtTotalAmount.ReadOnly = true;
            this.txtTotalAmount.Required = true;
            this.txtTotalAmount.Size = new System.Drawing.Size(115, 26);
            this.txtTotalAmount.TabIndex = 12;
            this.txtTotalAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmbCardExprYear
            // 
            this.cmbCardExprYear.AllowDrop = true;
            this.cmbCardExprYear.AutoComplete = true;
            this.cmbCardExprYear.BackColor = System.Drawing.Color.LightPink;
            this.cmbCardExprYear.DisplayMember = "ItemText";
            this.cmbCardExprYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCardExprYear.FormattingEnabled = true;
            this.cmbCardExprYear.GroupMember = "";
            this.cmbCardExprYear.Location = new System.Drawing.Point(243, 172);
            this.cmbCardExprYear.MaskColor = System.Drawing.Color.Yellow;
            this.cmbCardExprYear.MaxDropDownItems = 20;
            this.cmbCardExprYear.Name = "cmbCardExprYear";
            this.cmbCardExprYear.Required = true;
            this.cmbCardExprYear.Size = new System.Drawing.Size(95, 21);
            this.cmbCardExprYear.TabIndex = 10;
            this.cmbCardExprYear.ValueMember = "ItemValue";
            // 
            // cmbCardExprMonth
            // 
            this.cmbCardExprMonth.AutoComplete = true;
            this.cmbCardExprMonth.BackColor = System.Drawing.Color.LightPink;
            this.cmbCardExprMonth.DisplayMember = "ItemText";
            this.cmbCardExprMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCardExprMonth.FormattingEnabled = true;
            this.cmbCardExprMonth.GroupMember = "";
            this.cmbCardExprMonth.Items.AddRange(new object[] {
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12"});
            this.cmbCardExprMonth.Location = new System.Drawing.Point(166, 172);
            this.cmbCardExprMonth.MaskColor = System.Drawing.Color.Yellow;
            this.cmbCardExprMonth.MaxDropDownItems = 20;
            this.cmbCardExprMonth.Name = "cmbCardExprMonth";
            this.cmbCardExprMonth.Required = true;
            this.cmbCardExprMonth.Size = new System.Drawing.Size(71, 21);
            this.cmbCardExprMonth.TabIndex = 9;
            this.cmbCardExprMonth.ValueMember = "ItemValue";
            // 
            // txtCardNumber
            // 
            this.txtCardNumber.BackColor = System.Drawing.Color.LightPink;
            this.txtCardNumber.DisplayMask = null;
            this.txtCardNumber.ErrorIconOnLeft = false;
            this.txtCardNumber.Location = new System.Drawing.Point(166, 146);
            this.txtCardNumber.MaskColor = System.Drawing.Color.Yellow;
            this.txtCardNumber.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtCardNumber.MaskedDecimalDigits = 0;
            this.txtCardNumber.Name = "txtCardNumber";
            this.txtCardNumber.Required = true;
            this.txtCardNumber.Size = new System.Drawing.Size(290, 20);
            this.txtCardNumber.TabIndex = 8;
            this.txtCardNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtFirstName
            // 
            this.txtFirstName.BackColor = System.Drawing.Color.LightPink;
            this.txtFirstName.DisplayMask = null;
            this.txtFirstName.ErrorIconOnLeft = false;
            this.txtFirstName.Location = new System.Drawing.Point(166, 68);
            this.txtFirstName.MaskColor = System.Drawing.Color.Yellow;
            this.txtFirstName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtFirstName.MaskedDecimalDigits = 0;
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Required = true;
            this.txtFirstName.Size = new System.Drawing.Size(135, 20);
            this.txtFirstName.TabIndex = 2;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(27, 94);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(133, 20);
            this.label16.TabIndex = 79;
            this.label16.Text = "Billing Address:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSubmit
            // 
            this.btnSubmit.BackColor = System.Drawing.SystemColors.Highlight;
            this.btnSubmit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubmit.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubmit.Location = new System.Drawing.Point(217, 236);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(239, 39);
            this.btnSubmit.TabIndex = 13;
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.UseVisualStyleBackColor = false;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(18, 201);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(142, 23);
            this.label11.TabIndex = 76;
            this.label11.Text = "Amount to Charge:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(27, 172);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(133, 20);
            this.label13.TabIndex = 71;
            this.label13.Text = "Expiration Date:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(27, 146);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(133, 20);
            this.label14.TabIndex = 70;
            this.label14.Text = "Card Number:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(2, 68);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(158, 20);
            this.label15.TabIndex = 69;
            this.label15.Text = "Name on Card (F,L):";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLastName
            // 
            this.txtLastName.BackColor = System.Drawing.Color.LightPink;
            this.txtLastName.DisplayMask = null;
            this.txtLastName.ErrorIconOnLeft = false;
            this.txtLastName.Location = new System.Drawing.Point(321, 68);
            this.txtLastName.MaskColor = System.Drawing.Color.Yellow;
            this.txtLastName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtLastName.MaskedDecimalDigits = 0;
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Required = true;
            this.txtLastName.Size = new System.Drawing.Size(135, 20);
            this.txtLastName.TabIndex = 3;
            // 
            // btnSwipe
            // 
            this.btnSwipe.BackColor = System.Drawing.SystemColors.Highlight;
            this.btnSwipe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSwipe.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.25F, System.Drawing.FontStyle.Bold);
            this.btnSwipe.Location = new System.Drawing.Point(11, 236);
            this.btnSwipe.Name = "btnSwipe";
            this.btnSwipe.Size = new System.Drawing.Size(94, 39);
            this.btnSwipe.TabIndex = 14;
            this.btnSwipe.Text = "Swipe";
            this.btnSwipe.UseVisualStyleBackColor = false;
            this.btnSwipe.Click += new System.EventHandler(this.btnSwipe_Click);
            // 
            // txtData
            // 
            this.txtData.BackColor = System.Drawing.SystemColors.Window;
            this.txtData.DisplayMask = null;
            this.txtData.ErrorIconOnLeft = false;
            this.txtData.ForeColor = System.Drawing.Color.White;
            this.txtData.Location = new System.Drawing.Point(11, 146);
            this.txtData.MaskColor = System.Drawing.Color.Yellow;
            this.txtData.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtData.MaskedDecimalDigits = 0;
            this.txtData.Name = "txtData";
            this.txtData.PasswordChar = '0';
            this.txtData.ReadOnly = true;
            this.txtData.Required = false;
            this.txtData.Size = new System.Drawing.Size(1, 20);
            this.txtData.TabIndex = 1;
            this.txtData.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtData.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtData_KeyPress);
            // 
            // qsClient
            // 
            this.qsClient.BackColor = System.Drawing.Color.Transparent;
            this.qsClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qsClient.Location = new System.Drawing.Point(2, 15);
            this.qsClient.Name = "qsClient";
            this.qsClient.Size = new System.Drawing.Size(158, 20);
            this.qsClient.TabIndex = 86;
            this.qsClient.Text = "Customer:";
            this.qsClient.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblContactCard
            // 
            this.lblContactCard.BackColor = System.Drawing.Color.Transparent;
            this.lblContactCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContactCard.Location = new System.Drawing.Point(2, 42);
            this.lblContactCard.Name = "lblContactCard";
            this.lblContactCard.Size = new System.Drawing.Size(158, 20);
            this.lblContactCard.TabIndex = 88;
            this.lblContactCard.Text = "Credit Card:";
            this.lblContactCard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCreditCard
            // 
            this.cmbCreditCard.AutoComplete = true;
            this.cmbCreditCard.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCreditCard.DisplayMember = "ItemText";
            this.cmbCreditCard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCreditCard.FormattingEnabled = true;
            this.cmbCreditCard.GroupMember = "";
            this.cmbCreditCard.Location = new System.Drawing.Point(166, 41);
            this.cmbCreditCard.MaskColor = System.Drawing.Color.Yellow;
            this.cmbCreditCard.MaxDropDownItems = 20;
            this.cmbCreditCard.Name = "cmbCreditCard";
            this.cmbCreditCard.Required = false;
            this.cmbCreditCard.Size = new System.Drawing.Size(290, 21);
            this.cmbCreditCard.TabIndex = 89;
            this.cmbCreditCard.ValueMember = "ItemValue";
            this.cmbCreditCard.SelectedIndexChanged += new System.EventHandler(this.cmbCreditCard_SelectedIndexChanged);
            // 
            // clientQuickSelector
            // 
            this.clientQuickSelector.AutoShowSelector = true;
            this.clientQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.clientQuickSelector.Criteria = "";
            this.clientQuickSelector.DisplayMask = null;
            this.clientQuickSelector.ErrorIconOnLeft = true;
            this.clientQuickSelector.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clientQuickSelector.KeyPressDisabled = false;
            this.clientQuickSelector.Location = new System.Drawing.Point(166, 13);
            this.clientQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.clientQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.clientQuickSelector.MaskedDecimalDigits = 0;
            this.clientQuickSelector.Name = "clientQuickSelector";
            this.clientQuickSelector.ObjectType = Editors.Clients;
            this.clientQuickSelector.ParentObject = null;
            this.clientQuickSelector.QuickFilterColumns = "RefNo:int,Name:string,OrgNo:string";
            this.clientQuickSelector.Required = false;
            this.clientQuickSelector.SelectedObject = null;
            this.clientQuickSelector.SelectedObjects = null;
            this.clientQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.clientQuickSelector.ShowOnlyRefNo = false;
            this.clientQuickSelector.Size = new System.Drawing.Size(290, 22);
            this.clientQuickSelector.TabIndex = 87;
            this.clientQuickSelector.TextColumn = null;
            this.clientQuickSelector.SelectedObjectChanged += new System.EventHandler(this.clientQuickSelector_SelectedObjectChanged);
            // 
            // btnChip
            // 
            this.btnChip.BackColor = System.Drawing.SystemColors.Highlight;
            this.btnChip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChip.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.25F, System.Drawing.FontStyle.Bold);
            this.btnChip.Location = new System.Drawing.Point(111, 236);
            this.btnChip.Name = "btnChip";
            this.btnChip.Size = new System.Drawing.Size(94, 39);
            this.btnChip.TabIndex = 90;
            this.btnChip.Text = "Chip";
            this.btnChip.UseVisualStyleBackColor = false;
            this.btnChip.Click += new System.EventHandler(this.btnChip_Click);
            // 
            // CreditCardNotPresent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(468, 288);
            this.Controls.Add(this.btnChip);
            this.Controls.Add(this.cmbCreditCard);
            this.Controls.Add(this.lblContactCard);
            this.Controls.Add(this.clientQuickSelector);
            this.Controls.Add(this.qsClient);
            this.Controls.Add(this.txtData);
            this.Controls.Add(this.btnSwipe);
            this.Controls.Add(this.txtLastName);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtCVC);
            this.Controls.Add(this.txtZIP);
            this.Controls.Add(this.txtState);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.txtTotalAmount);
            this.Controls.Add(this.cmbCardExprYear);
            this.Controls.Add(this.cmbCardExprMonth);
            this.Controls.Add(this.txtCardNumber);
            this.Controls.Add(this.txtFirstName);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label15);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "CreditCardNotPresent";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Process Payment";
            this.Load += new System.EventHandler(this.CCProcessCardPresent_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}


		#endregion

	}
}
