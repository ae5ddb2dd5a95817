/*
 * Shows the outcome of a card payment in a user control and keeps the figures of the last
 * transaction for the host to read. The constructor takes the response. If the response is null,
 * it shows a fixed error text. Otherwise ProcessTransaction branches on the response type and on
 * success: it fills the two side-by-side labels, swaps which of the Continue and Retry buttons is
 * visible, and stores the amount, transaction ID, authorization flag and a plain-text summary. The
 * button handlers raise the public events, and pbCancel_Click first rereads the stored response to
 * pick the cancel reason. ResultsToString and ClearLastTransaction read and reset the stored
 * state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.TelreTiaPay.Responses;
using TelreTia.Common.TelreTiaPay;
namespace TelreTia.Common.Editors
{
    public class Results : UserControl
    {
        /// <summary>
        /// Raised by the Continue button; the constructor hides that button for a null or failed
        /// response.
        /// </summary>
        public EventHandler ContinueClicked;
        public EventHandler RetryClicked;
        public EventHandler<PaymentCanceledArgs> CancelClicked;
        /// <summary>
        /// Set by ProcessTransaction on the hosted path; pbCancel_Click reads it to choose the
        /// cancel reason.
        /// </summary>
        public HostedPaymentsResponse hostedPaymentsResponse;
        public PaymentsResponse encryptedPaymentsResponse;

        /// <summary>
        /// Tells pbCancel_Click which stored response to inspect; it keeps its default value when
        /// the constructor receives null.
        /// </summary>
        private FullsteamResponseType responseType;
        private string resultString;
        private double lastTransactionAmount;
        private double lastProcessingFee;
        private long lastTransactionID;
        /// <summary>
        /// Null until set. Hosted success sets it to false, encrypted success copies the response's
        /// flag, a null response sets it to false, and failed responses leave it unchanged.
        /// </summary>
        private bool? isAuthorization;

        private Panel panel1;
        private PictureBox pbCancel;
        private Button btnContinue;
        private Label lblValues;
        private Label lblFields;
        private Label lblTransactionDetails;
        private Button btnRetry;
        private Label lblResponseDetails;
        private PictureBox pictureBox2;

        /// <summary>
        /// Gets the value of the last transaction amount
        /// </summary>
        public double LastTransActionAmount { get { return lastTransactionAmount; } }
        /// <summary>
        /// Gets the transaction ID. Only returns the transaction ID of a successful transaction
        /// </summary>
        public long LastTransactionID { get { return lastTransactionID; } }
        /// <summary>
        /// Gets the processing fee
        /// </summary>
        public double LastProcessingFee { get { return lastProcessingFee; } }
        public bool? IsAuthorization { get { return isAuthorization; } }

        private IContainer components = null;

        public Results(FullsteamResponse tr)
        {
            InitializeComponent();

            // With no response, the details labels are hidden and Retry is offered instead of
            // Continue.
            if (tr == null)
            {
                lblFields.Visible = false;
                lblValues.Visible = false;

                lastTransactionID = 0;
                lastTransactionAmount = 0;
                isAuthorization = false;
                resultString = "An issue receiving a response from Fullsteam occurred.";

                // The heading grows from 24 to 174 high for the multi-line text. Widening by 200
                // while moving left by 100 keeps its centre where it was.
                lblTransactionDetails.Height += 150;
                lblTransactionDetails.Left -= 100;
                lblTransactionDetails.Width += 200;
                lblTransactionDetails.Text = "Error occurred!\n\nAn issue receiving a response from Fullsteam occurred.\nCheck MerchantTrack to determine result of transaction.\nPlease contact Telretia support for help.";
                // Both buttons share the location (250, 385), so each branch shows one and hides
                // the other.
                btnContinue.Visible = false;
                btnRetry.Visible = true;
            }

            else ProcessTransaction(tr);
        }

        private void ProcessTransaction(FullsteamResponse tr)
        {
            // The type is copied first so pbCancel_Click can branch on it after the constructor
            // has returned.
            responseType = tr.ResponseType;
            switch (tr.ResponseType)
            {
                case FullsteamResponseType.Hosted:
                    hostedPaymentsResponse = tr as HostedPaymentsResponse;
                    if (hostedPaymentsResponse.gatewayResponse.isSuccessful)
                    {
                        btnContinue.Visible = true;
                        btnRetry.Visible = false;

                        // Captions go right-aligned in lblFields and values go left-aligned in
                        // lblValues. Both strings need the same number of \n-separated lines for
                        // each caption to stay beside its value.
                        lblFields.Text = "Transaction ID:\nCard Number:\nName on Account\nResponse:";
                        // The numeric response code is cast to ResponseCodeType so the enum name
                        // is shown; the encrypted path shows both the number and the name.
                        lblValues.Text = hostedPaymentsResponse.gatewayResponse.transactionID.ToString()
                            + "\n" + hostedPaymentsResponse.requestDetails.cardNumber
                            + "\n" + hostedPaymentsResponse.requestDetails.nameOnAccount
                            + "\n" + ((ResponseCodeType)hostedPaymentsResponse.gatewayResponse.responseCode).ToString();

                        // This is the receipt text returned by ResultsToString. Its lines are
                        // separated by \r\n, unlike the \n used in the labels. The date is the
                        // local clock at display time in month-day-year form, not a value from the
                        // response.
                        resultString = "Transaction ID: " + hostedPaymentsResponse.gatewayResponse.transactionID.ToString() + "\r\n"
                            + "Transaction Date: " + DateTime.Now.ToString("MM-dd-yyyy") + "\r\n"
                            + "Card Number: " + hostedPaymentsResponse.requestDetails.cardNumber + "\r\n"
                            + "Name on Account: " + hostedPaymentsResponse.requestDetails.nameOnAccount;

                        // The stored amount is the approved total from the response's amount
                        // details.
                        lastTransactionAmount = hostedPaymentsResponse.gatewayResponse.amountDetails.approvedTotalAmount;
                        isAuthorization = false;
                        lastTransactionID = hostedPaymentsResponse.gatewayResponse.transactionID;
                    }
                    else
                    {
                        btnContinue.Visible = false;
                        btnRetry.Visible = true;
                        lblFields.Text = "Transaction ID:\nResponse:";
                        lblValues.Text = hostedPaymentsResponse.gatewayResponse.transactionID.ToString()
                            + "\n" + ((ResponseCodeType)hostedPaymentsResponse.gatewayResponse.responseCode).ToString()
                            + "\n";

                        // A failure clears the summary, amount and ID, so LastTransactionID reads
                        // 0 for a declined transaction.
                        resultString = string.Empty;
                        lastTransactionAmount = 0;
                        lastTransactionID = 0;
                    }
                    break;
                case FullsteamResponseType.Encrypted:
                    encryptedPaymentsResponse = tr as PaymentsResponse;
                    if (encryptedPaymentsResponse.isSuccessful)
                    {
                        btnContinue.Visible = true;
                        btnRetry.Visible = false;
                        lblFields.Text = "Transaction ID:\nCard Number:\nName on Account\nResponse:";

                        // Only the account's last four digits are shown and stored, and the
                        // response code appears as "number - name".
                        lblValues.Text = encryptedPaymentsResponse.transactionID.ToString()
                            + "\n" + encryptedPaymentsResponse.accountDetails.paymentAccountLast4.ToString()
                            + "\n" + encryptedPaymentsResponse.accountDetails.nameOnAccount
                            + "\n" + encryptedPaymentsResponse.responseCode.ToString() + " - " + ((ResponseCodeType)encryptedPaymentsResponse.responseCode).ToString();

                        resultString = "Transaction ID: " + encryptedPaymentsResponse.transactionID.ToString() + "\r\n"
                            + "Transaction Date: " + DateTime.Now.ToString("MM-dd-yyyy") + "\r\n"
                            + "Card Number: " + encryptedPaymentsResponse.accountDetails.paymentAccountLast4.ToString() + "\r\n"
                            + "Name on Account: " + encryptedPaymentsResponse.accountDetails.nameOnAccount;

                        lastTransactionID = encryptedPaymentsResponse.transactionID;
                        lastTransactionAmount = encryptedPaymentsResponse.amountDetails.approvedTotalAmount;
                        // Unlike the hosted path, the authorization flag comes from the response
                        // itself.
                        isAuthorization = encryptedPaymentsResponse.IsAuthorization;
                    }
                    else
                    {
                        btnContinue.Visible = false;
                        btnRetry.Visible = true;
                        lblFields.Text = "Transaction ID:\nResponse:";
                        lblValues.Text = encryptedPaymentsResponse.transactionID.ToString()
                            + "\n" + encryptedPaymentsResponse.responseCode.ToString() + " - " + ((ResponseCodeType)encryptedPaymentsResponse.responseCode).ToString();

                        // Only the first responseDetails entry is shown, reduced by
                        // CleanJsonString to the text after its first colon. An empty list leaves
                        // the label blank.
                        lblResponseDetails.Text = (encryptedPaymentsResponse.isSuccessful == false && encryptedPaymentsResponse.responseDetails.Count > 0) ?
                            CleanJsonString(encryptedPaymentsResponse.responseDetails[0].ToString()) :
                            string.Empty;

                        resultString = string.Empty;
                        lastTransactionAmount = 0;
                        lastTransactionID = 0;
                    }

                    break;
            }
        }

        /// <summary>
        /// Takes the text after the first colon of a "{key:value}" style string and strips quotes.
        /// For {"reason":"Declined"} it gives Declined. Any further colons stay in the value, and
        /// a string with no colon is kept whole.
        /// </summary>
        private string CleanJsonString(string str)
        {
            string cleanString = str.Trim(new char[] { '{', '}' });
            string[] parts = cleanString.Split(new char[] { ':' }, 2);
            cleanString = parts.Length > 1 ? parts[1] : parts[0];
            cleanString = cleanString.Replace("\"", "");
            return cleanString;
        }

        /// <summary>
        /// The single-argument constructor runs first, so the fee is stored after
        /// ProcessTransaction and is kept whether the transaction succeeded or not.
        /// </summary>
        public Results(FullsteamResponse tr, double processingFee)
            : this(tr)
        {
            lastProcessingFee = processingFee;
        }

        /// <summary>
        /// The Retry and Continue handlers raise their event with a fresh EventArgs, or do nothing
        /// when no handler is attached.
        /// </summary>
        private void btnRetry_Click(object sender, EventArgs e)
        {
            if (RetryClicked != null)
                RetryClicked(this, new EventArgs());
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            if (ContinueClicked != null)
                ContinueClicked(this, new EventArgs());
        }

        private void pbCancel_Click(object sender, EventArgs e)
        {
            if (CancelClicked != null)
            {
                // With no stored response, as after a null response, the close icon reports
                // UserCanceled.
                if (hostedPaymentsResponse == null && encryptedPaymentsResponse == null)
                {
                    CancelClicked(this, new PaymentCanceledArgs() { Reason = PaymentCanceledReason.UserCanceled });
                    return;
                }
                bool success = false;
                // A successful stored response turns the close into UserFinished, otherwise
                // UserCanceled; an unrecognised response type raises nothing.
                switch (responseType)
                {
                    case FullsteamResponseType.Hosted:
                        success = hostedPaymentsResponse.gatewayResponse.isSuccessful;
                        break;
                    case FullsteamResponseType.Encrypted:
                        success = encryptedPaymentsResponse.isSuccessful;
                        break;
                    default:
                        return;
                }

                CancelClicked(this, new PaymentCanceledArgs() { Reason = success ? PaymentCanceledReason.UserFinished : PaymentCanceledReason.UserCanceled });
            }
        }

        /// <summary>
        /// This is empty after a failure or ClearLastTransaction, and holds the error sentence
        /// after a null response.
        /// </summary>
        internal string ResultsToString()
        {
            return resultString;
        }

        /// <summary>
        /// This resets the amounts, ID and summary but leaves isAuthorization and both stored
        /// responses. IsAuthorization and pbCancel_Click therefore still reflect the last response.
        /// </summary>
        internal void ClearLastTransaction()
        {
            lastProcessingFee = 0;
            lastTransactionAmount = 0;
            lastTransactionID = 0;
            resultString = string.Empty;
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed 800x450 layout: logo on top, captions and values side by side below the
        /// heading, the two buttons stacked at one spot, and the close icon anchored top-right.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Results));
            this.panel1 = new Panel();
            this.btnRetry = new Button();
            this.lblValues = new Label();
            this.lblFields = new Label();
            this.lblTransactionDetails = new Label();
            this.btnContinue = new Button();
            this.pbCancel = new PictureBox();
            this.lblResponseDetails = new Label();
            this.pictureBox2 = new PictureBox();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pbCancel)).BeginInit();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.LightGray;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblResponseDetails);
            this.panel1.Controls.Add(this.btnRetry);
            this.panel1.Controls.Add(this.lblValues);
            this.panel1.Controls.Add(this.lblFields);
            this.panel1.Controls.Add(this.lblTransactionDetails);
            this.panel1.Controls.Add(this.btnContinue);
            this.panel1.Controls.Add(this.pbCancel);
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Location = new Point(5, 5);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(790, 440);
            this.panel1.TabIndex = 2;
            // 
            // btnRetry
            // 
            this.btnRetry.BackColor = SystemColors.ButtonFace;
            this.btnRetry.FlatAppearance.BorderColor = Color.DarkGray;
            this.btnRetry.FlatAppearance.MouseDownBackColor = Color.Silver;
            this.btnRetry.FlatAppearance.MouseOverBackColor = Color.FromArgb(64, 64, 64);
            this.btnRetry.FlatStyle = FlatStyle.Flat;
            this.btnRetry.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnRetry.ForeColor = Color.Navy;
            this.btnRetry.Location = new Point(250, 385);
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.Size = new Size(300, 40);
            this.btnRetry.TabIndex = 6;
            this.btnRetry.Text = "Retry";
            this.btnRetry.UseVisualStyleBackColor = false;
            this.btnRetry.Visible = false;
            this.btnRetry.Click += new EventHandler(this.btnRetry_Click);
            // 
            // lblValues
            // 
            this.lblValues.Font = new Font("Segoe UI", 9F);
            this.lblValues.ForeColor = Color.FromArgb(0, 0, 64);
            this.lblValues.Location = new Point(402, 186);
            this.lblValues.Name = "lblValues";
            this.lblValues.Size = new Size(170, 146);
            this.lblValues.TabIndex = 5;
            this.lblValues.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblFields
            // 
            this.lblFields.Font = new Font("Segoe UI", 9F);
            this.lblFields.ForeColor = Color.FromArgb(0, 0, 64);
            this.lblFields.Location = new Point(218, 186);
            this.lblFields.Name = "lblFields";
            this.lblFields.Size = new Size(170, 146);
            this.lblFields.TabIndex = 4;
            this.lblFields.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTransactionDetails
            // 
            this.lblTransactionDetails.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTransactionDetails.ForeColor = Color.FromArgb(0, 0, 64);
            this.lblTransactionDetails.Location = new Point(246, 162);
            this.lblTransactionDetails.Name = "lblTransactionDetails";
            this.lblTransactionDetails.Size = new Size(304, 24);
            this.lblTransactionDetails.TabIndex = 3;
            this.lblTransactionDetails.Text = "Transaction Details";
            this.lblTransactionDetails.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnContinue
            // 
            this.btnContinue.BackColor = SystemColors.ButtonFace;
            this.btnContinue.FlatAppearance.BorderColor = Color.DarkGray;
            this.btnContinue.FlatAppearance.MouseDownBackColor = Color.Silver;
            this.btnContinue.FlatAppearance.MouseOverBackColor = Color.FromArgb(64, 64, 64);
            this.btnContinue.FlatStyle = FlatStyle.Flat;
            this.btnContinue.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnContinue.ForeColor = Color.Navy;
            this.btnContinue.Location = new Point(250, 385);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new Size(300, 40);
            this.btnContinue.TabIndex = 1;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = false;
            this.btnContinue.Click += new EventHandler(this.btnContinue_Click);
            // 
            // pbCancel
            // 
            this.pbCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pbCancel.BackColor = Color.Transparent;
            this.pbCancel.Image = Properties.Resources.delete_sign_25x25;
            this.pbCancel.Location = new Point(744, 5);
            this.pbCancel.Margin = new Padding(0);
            this.pbCancel.Name = "pbCancel";
            this.pbCancel.Size = new Size(25, 25);
            this.pbCancel.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbCancel.TabIndex = 2;
            this.pbCancel.TabStop = false;
            this.pbCancel.Click += new EventHandler(this.pbCancel_Click);
            // 
            // lblResponseDetails
            // 
            this.lblResponseDetails.Font = new Font("Segoe UI", 9F);
            this.lblResponseDetails.ForeColor = Color.FromArgb(0, 0, 64);
            this.lblResponseDetails.Location = new Point(75, 332);
            this.lblResponseDetails.Name = "lblResponseDetails";
            this.lblResponseDetails.Size = new Size(638, 50);
            this.lblResponseDetails.TabIndex = 7;
            this.lblResponseDetails.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Properties.Resources.Telretia_Pay;
            this.pictureBox2.InitialImage = ((Image)(resources.GetObject("pictureBox2.InitialImage")));
            this.pictureBox2.Location = new Point(160, 19);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(485, 140);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // Results
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "Results";
            this.Size = new Size(800, 450);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.pbCancel)).EndInit();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
