/*
 * Collects a new payment for one client: a date, a payment type, an amount and remarks, shown
 * beside a read-only balance. InitializeComponent builds every input inside one group box and
 * places OK and Cancel below it. The client constructor must call it before giving the selector
 * its client. Cancel carries DialogResult.Cancel, so clicking it closes the form when it is shown
 * modally. The client selector, amount and remarks are marked Required and tinted light pink.
 */
using System.Collections.Generic;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using System;
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Dialog for a new payment against one client. It is a fixed, top-most tool window, and the
    /// client selector is disabled in the designer, so the client is set by the constructor, not
    /// picked here.
    /// </summary>
    public class ClientPaymentForm : Form
    {

        /// <summary>
        /// Stays null when the default constructor is used, and the selector then shows no client.
        /// </summary>
        private Client m_Client;
        private Label lblClientName;
        private QuickSelectorControl clientQuickSelectorControl;
        private GroupBox grpDetails;
        /// <summary>
        /// Multiline and required. Its TabIndex of 6 is the lowest in the group box, so tabbing
        /// through the group reaches it before the date, type and amount fields.
        /// </summary>
        private InputTextBox txtRemarks;
        private Label lblRemarks;
        private Button btnCancel;
        private Button btnOK;
        /// <summary>
        /// Holds three plain strings, Cash, Check and Credit Card, with no item selected at start,
        /// so SelectedIndex begins at -1.
        /// </summary>
        private ComboBox cmbType;
        private Label lblType;
        private Label lblDate;
        /// <summary>
        /// The Short format shows the date only, and no Value is set, so the picker starts at the
        /// current date.
        /// </summary>
        private DateTimePicker dtDateFrom;
        private Label lblAmount;
        private Label lblBalance;
        /// <summary>
        /// Read-only, so the balance is for display only.
        /// </summary>
        private InputTextBox txtBalance;
        /// <summary>
        /// The Currency mask has zero decimal digits, so amounts are whole units; unlike
        /// txtBalance, this field is required.
        /// </summary>
        private InputTextBox txtAmount;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ClientPaymentForm()
        {

            InitializeComponent();

        }

        /// <summary>
        /// Constructor specific for open a client.
        /// </summary>
        /// <param name="client">Client object. Clients object type.</param>
        public ClientPaymentForm(Client client)
        {

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Assign client object
            m_Client = client;
            // Must follow InitializeComponent, which creates the selector; before that call the
            // field is null.
            clientQuickSelectorControl.SelectedObject = m_Client;
        }





        /// <summary>
        /// InitializeComponent attaches this handler to the selector's SelectedObjectChanged event.
        /// </summary>
        private void clientQuickSelectorControl_SelectedObjectChanged(object sender, EventArgs e)
        {
           
        }




        private void btnOk_Click(object sender, EventArgs e)
        {
           
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
         
        }





        #region Events

        public event MessageEventHandler ShowMessage;

        #endregion



        #region Public Methods




        public void UpdateLanguage()
        {
           
        }


        public void UpdateMU()
        {
           
        }


        public void UpdatePrices()
        {
           
        }


        public void UpdateSecurity()
        {
            
        }


        #endregion



        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it can still be null here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lblClientName = new Label();
            clientQuickSelectorControl = new QuickSelectorControl();
            grpDetails = new GroupBox();
            lblBalance = new Label();
            txtBalance = new InputTextBox();
            txtAmount = new InputTextBox();
            lblAmount = new Label();
            cmbType = new ComboBox();
            lblType = new Label();
            lblDate = new Label();
            dtDateFrom = new DateTimePicker();
            txtRemarks = new InputTextBox();
            lblRemarks = new Label();
            btnCancel = new Button();
            btnOK = new Button();
            grpDetails.SuspendLayout();
            SuspendLayout();
            // 
            // lblClientName
            // 
            lblClientName.AutoSize = true;
            lblClientName.Location = new System.Drawing.Point(6, 22);
            lblClientName.Name = "lblClientName";
            lblClientName.Size = new System.Drawing.Size(64, 13);
            lblClientName.TabIndex = 17;
            lblClientName.Text = "Client Name";
            lblClientName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // clientQuickSelectorControl
            // 
            clientQuickSelectorControl.AutoShowSelector = true;
            clientQuickSelectorControl.BackColor = System.Drawing.Color.LightPink;
            clientQuickSelectorControl.Criteria = "";
            clientQuickSelectorControl.DisplayMask = null;
            clientQuickSelectorControl.Enabled = false;
            clientQuickSelectorControl.ErrorIconOnLeft = false;
            clientQuickSelectorControl.KeyPressDisabled = false;
            clientQuickSelectorControl.Location = new System.Drawing.Point(76, 19);
            clientQuickSelectorControl.MaskColor = System.Drawing.Color.Yellow;
            clientQuickSelectorControl.Masked = Mask.None;
            clientQuickSelectorControl.MaskedDecimalDigits = 0;
            clientQuickSelectorControl.Name = "clientQuickSelectorControl";
            clientQuickSelectorControl.ObjectType = Editors.Clients;
            clientQuickSelectorControl.ParentObject = null;
            clientQuickSelectorControl.QuickFilterColumns = "RefNo:int,Name:string";
            clientQuickSelectorControl.Required = true;
            clientQuickSelectorControl.SelectedObject = null;
            clientQuickSelectorControl.SelectedObjects = null;
            clientQuickSelectorControl.SelectionTypes = ObjectSelectionTypes.SingleObject;
            clientQuickSelectorControl.ShowOnlyRefNo = false;
            clientQuickSelectorControl.Size = new System.Drawing.Size(274, 20);
            clientQuickSelectorControl.TabIndex = 225;
            clientQuickSelectorControl.TextColumn = null;
            clientQuickSelectorControl.SelectedObjectChanged += clientQuickSelectorControl_SelectedObjectChanged;
            // 
            // grpDetails
            // 
            grpDetails.Controls.Add(lblBalance);
            grpDetails.Controls.Add(txtBalance);
            grpDetails.Controls.Add(txtAmount);
            grpDetails.Controls.Add(lblAmount);
            grpDetails.Controls.Add(cmbType);
            grpDetails.Controls.Add(lblType);
            grpDetails.Controls.Add(lblDate);
            grpDetails.Controls.Add(dtDateFrom);
            grpDetails.Controls.Add(txtRemarks);
            grpDetails.Controls.Add(clientQuickSelectorControl);
            grpDetails.Controls.Add(lblRemarks);
            grpDetails.Controls.Add(lblClientName);
            grpDetails.Location = new System.Drawing.Point(12, 12);
            grpDetails.Name = "grpDetails";
            grpDetails.Size = new System.Drawing.Size(374, 294);
            grpDetails.TabIndex = 226;
            grpDetails.TabStop = false;
            grpDetails.Text = "Details";
            // 
            // lblBalance
            // 
            lblBalance.AutoSize = true;
            lblBalance.Location = new System.Drawing.Point(6, 181);
            lblBalance.Name = "lblBalance";
            lblBalance.Size = new System.Drawing.Size(46, 13);
            lblBalance.TabIndex = 233;
            lblBalance.Text = "Balance";
            // 
            // txtBalance
            // 
            txtBalance.BackColor = System.Drawing.SystemColors.Window;
            txtBalance.DisplayMask = null;
            txtBalance.ErrorIconOnLeft = false;
            txtBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtBalance.Location = new System.Drawing.Point(76, 163);
            txtBalance.MaskColor = System.Drawing.Color.Yellow;
            txtBalance.Masked = TelreTia.Common.UIControls.Mask.Currency;
            txtBalance.MaskedDecimalDigits = 0;
            txtBalance.Name = "txtBalance";
            txtBalance.ReadOnly = true;
            txtBalance.Required = false;
            txtBalance.Size = new System.Drawing.Size(274, 31);
            txtBalance.TabIndex = 232;
            txtBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtAmount
            // 
            txtAmount.BackColor = System.Drawing.Color.LightPink;
            txtAmount.DisplayMask = null;
            txtAmount.ErrorIconOnLeft = false;
            txtAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtAmount.Location = new System.Drawing.Point(76, 98);
            txtAmount.MaskColor = System.Drawing.Color.Yellow;
            txtAmount.Masked = TelreTia.Common.UIControls.Mask.Currency;
            txtAmount.MaskedDecimalDigits = 0;
            txtAmount.Name = "txtAmount";
            txtAmount.Required = true;
            txtAmount.Size = new System.Drawing.Size(274, 31);
            txtAmount.TabIndex = 231;
            txtAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblAmount
            // 
            lblAmount.AutoSize = true;
            lblAmount.Location = new System.Drawing.Point(6, 116);
            lblAmount.Name = "lblAmount";
            lblAmount.Size = new System.Drawing.Size(43, 13);
            lblAmount.TabIndex = 230;
            lblAmount.Text = "Amount";
            // 
            // cmbType
            // 
            cmbType.FormattingEnabled = true;
            cmbType.Items.AddRange(new object[] { "Cash", "Check", "Credit Card" });
            cmbType.Location = new System.Drawing.Point(76, 71);
            cmbType.Name = "cmbType";
            cmbType.Size = new System.Drawing.Size(274, 21);
            cmbType.TabIndex = 229;
            // 
            // lblType
            // 
            lblType.AutoSize = true;
            lblType.Location = new System.Drawing.Point(6, 79);
            lblType.Name = "lblType";
            lblType.Size = new System.Drawing.Size(31, 13);
            lblType.TabIndex = 228;
            lblType.Text = "Type";
            lblType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDate
            // 
            lblDate.AutoSize = true;
            lblDate.Location = new System.Drawing.Point(6, 51);
            lblDate.Name = "lblDate";
            lblDate.Size = new System.Drawing.Size(30, 13);
            lblDate.TabIndex = 227;
            lblDate.Text = "Date";
            lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtDateFrom
            // 
            dtDateFrom.Format = DateTimePickerFormat.Short;
            dtDateFrom.Location = new System.Drawing.Point(76, 45);
            dtDateFrom.Name = "dtDateFrom";
            dtDateFrom.Size = new System.Drawing.Size(274, 20);
            dtDateFrom.TabIndex = 226;
            // 
            // txtRemarks
            // 
            txtRemarks.BackColor = System.Drawing.Color.LightPink;
            txtRemarks.DisplayMask = null;
            txtRemarks.ErrorIconOnLeft = false;
            txtRemarks.Location = new System.Drawing.Point(76, 200);
            txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
            txtRemarks.MaskedDecimalDigits = 0;
            txtRemarks.Multiline = true;
            txtRemarks.Name = "txtRemarks";
            txtRemarks.Required = true;
            txtRemarks.Size = new System.Drawing.Size(274, 72);
            txtRemarks.TabIndex = 6;
            // 
            // lblRemarks
            // 
            lblRemarks.AutoSize = true;
            lblRemarks.Location = new System.Drawing.Point(6, 259);
            lblRemarks.Name = "lblRemarks";
            lblRemarks.Size = new System.Drawing.Size(49, 13);
            lblRemarks.TabIndex = 211;
            lblRemarks.Text = "Remarks";
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(311, 319);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 228;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new System.Drawing.Point(230, 319);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 227;
            btnOK.Text = "O&K";
            btnOK.UseVisualStyleBackColor = true;
            // 
            // ClientPaymentForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(396, 354);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(grpDetails);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ClientPaymentForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "New Payment";
            TopMost = true;
            grpDetails.ResumeLayout(false);
            grpDetails.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
