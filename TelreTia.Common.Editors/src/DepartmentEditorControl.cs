/*
 * Edits one department in a two-tab editor, with general details on one tab and check printing and
 * card processing on the other. The constructor takes the department, gives a new one the passed
 * company and marks the control loaded. ObjectToControl fills the controls. Each later edit raises
 * ObjectChanged, which copies every control back through ControlToObject and stars the parent
 * form's title. SaveObject refuses a typed reference number that DuplicatedRefNo reports as taken
 * before deferring to the base save.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    #region "Department"

    /// <summary>
    /// Editor of a department of a company: number, name, address and contact details and the
    /// registration numbers printed on its tickets, and its check printing and card processing.
    /// Its other settings are kept in the settings window.
    /// </summary>
    public class DepartmentEditorControl : EditorControl
    {
        /// <summary>
        /// The department being edited. The constructor casts the editor's object argument to this
        /// type, so an argument of another type throws InvalidCastException there.
        /// </summary>
        private Department m_Department;
        private TabControl tab;
        private TabPage tpGeneral;
        private InputTextBox txtRefNo;
        private InputTextBox txtName;
        private InputTextBox txtAddress1;
        private InputTextBox txtAddress2;
        private InputTextBox txtPostOffice;
        private InputTextBox txtState;
        private InputTextBox txtTel1;
        private InputTextBox txtTel2;
        private InputTextBox txtFax1;
        private InputTextBox txtEmail;
        private InputTextBox txtWeb;
        private InputTextBox txtAccountNo;
        private InputTextBox txtOrgNo;
        private InputTextBox txtRemarks;
        private TabPage tpPayment;
        private CheckBox chkUsePrintChecks;
        private InputTextBox txtCheckThreshold;
        private CheckBox chkUseCreditCardProcessing;
        private ComboBox cmbCardProcessingType;
        private InputTextBox txtAPILoginKey;
        private InputTextBox txtTransactionKey;
        private Label lblCheckThreshold;
        private Label lblCardProcessingType;
        private Label lblAPILoginKey;
        private Label lblTransactionKey;
        private Label lblRefNo;
        private Label lblName;
        private Label lblAddress1;
        private Label lblAddress2;
        private Label lblPostOffice;
        private Label lblState;
        private Label lblTel1;
        private Label lblTel2;
        private Label lblFax1;
        private Label lblEmail;
        private Label lblWeb;
        private Label lblAccountNo;
        private Label lblOrgNo;
        private Label lblRemarks;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Chains to the two-argument constructor with no company. A new department created this
        /// way keeps whatever company it already has.
        /// </summary>
        public DepartmentEditorControl(object department) : this(department, null)
        {
        }

        public DepartmentEditorControl(object department, object company) : base(department)
        {
            InitializeComponent();
            m_Department = (Department)department;
            // Only a new department takes the given company, so an existing one keeps its own. It
            // is set before the controls are filled, as a new department's number is the next one
            // of its company.
            if (m_Department.IsNew && company != null) m_Department.Company = (Company)company;
            // Set last, so the change events raised while the controls are filled are ignored.
            this.IsLoaded = true;
        }

        public override void ObjectToControl()
        {
            // Numbers are shown through ToString, so a RefNo or CheckThreshold of 0 appears as
            // "0", not as an empty box.
            txtRefNo.Text = m_Department.RefNo.ToString();
            txtName.Text = m_Department.Name;
            txtAddress1.Text = m_Department.Address1;
            txtAddress2.Text = m_Department.Address2;
            txtPostOffice.Text = m_Department.PostOffice;
            txtState.Text = m_Department.State;
            txtTel1.Text = m_Department.Tel1;
            txtTel2.Text = m_Department.Tel2;
            txtFax1.Text = m_Department.Fax1;
            txtEmail.Text = m_Department.Email;
            txtWeb.Text = m_Department.Web;
            txtAccountNo.Text = m_Department.AccountNo;
            txtOrgNo.Text = m_Department.OrgNo;
            txtRemarks.Text = m_Department.Remarks;
            chkUsePrintChecks.Checked = m_Department.UsePrintChecks;
            txtCheckThreshold.Text = m_Department.CheckThreshold.ToString();
            chkUseCreditCardProcessing.Checked = m_Department.UseCreditCardProcessing;
            // CardProcessingType 1 is card present; any other value card not present.
            cmbCardProcessingType.SelectedIndex = m_Department.CardProcessingType == 1 ? 1 : 0;
            txtAPILoginKey.Text = m_Department.APILoginKey;
            // The transaction key is stored encrypted, as the card payment reads it.
            txtTransactionKey.Text = m_Department.TransactionKey.Length > 0 ? Engine.Encryptor.Decrypt(m_Department.TransactionKey) : "";
        }

        /// <summary>
        /// Copies every control into the department on each call, not only the one that changed.
        /// Email and APILoginKey are trimmed; the other texts are stored as typed.
        /// </summary>
        public override void ControlToObject()
        {
            // Empty text becomes 0, and any other non-integer text makes int.Parse throw.
            m_Department.RefNo = txtRefNo.Text.Length == 0 ? 0 : int.Parse(txtRefNo.Text);
            m_Department.Name = txtName.Text;
            m_Department.Address1 = txtAddress1.Text;
            m_Department.Address2 = txtAddress2.Text;
            m_Department.PostOffice = txtPostOffice.Text;
            m_Department.State = txtState.Text;
            m_Department.Tel1 = txtTel1.Text;
            m_Department.Tel2 = txtTel2.Text;
            m_Department.Fax1 = txtFax1.Text;
            m_Department.Email = txtEmail.Text.Trim();
            m_Department.Web = txtWeb.Text;
            m_Department.AccountNo = txtAccountNo.Text;
            m_Department.OrgNo = txtOrgNo.Text;
            m_Department.Remarks = txtRemarks.Text;
            m_Department.UsePrintChecks = chkUsePrintChecks.Checked;
            m_Department.CheckThreshold = txtCheckThreshold.Text.Length == 0 ? 0 : int.Parse(txtCheckThreshold.Text);
            m_Department.UseCreditCardProcessing = chkUseCreditCardProcessing.Checked;
            // The combo index is stored as is: index 1 gives 1 and index 0 gives 0. A stored value
            // of 2, shown as index 0 by ObjectToControl, is saved back as 0 after any edit.
            m_Department.CardProcessingType = cmbCardProcessingType.SelectedIndex;
            m_Department.APILoginKey = txtAPILoginKey.Text.Trim();
            // Encrypt runs on every call, so each keystroke in any field encrypts the key again.
            // An empty box stores "".
            m_Department.TransactionKey = txtTransactionKey.Text.Length > 0 ? Engine.Encryptor.Encrypt(txtTransactionKey.Text) : "";
        }

        /// <summary>
        /// The shared handler for every text box, check box and the combo. Typing one letter into
        /// txtName rewrites all fields, then marks the title, so "Department" becomes "Department*"
        /// and stays that way on further edits.
        /// </summary>
        private void ObjectChanged(object sender, EventArgs e)
        {
            if (this.IsLoaded)
            {
                ControlToObject();
                // Trimming before appending keeps exactly one trailing asterisk.
                if (ParentForm != null)
                    ParentForm.Text = ParentForm.Text.TrimEnd(new char[] { '*' }) + "*";
            }
        }

        public override void UpdateLanguage()
        {
            tpGeneral.Text = Properties.Resources.General;
            tpPayment.Text = Properties.Resources.Payment;
            lblRefNo.Text = Properties.Resources.RefNo;
            lblName.Text = Properties.Resources.Name;
            lblAddress1.Text = Properties.Resources.Address1;
            lblAddress2.Text = Properties.Resources.Address2;
            lblPostOffice.Text = Properties.Resources.PostOffice;
            lblState.Text = Properties.Resources.State;
            lblTel1.Text = Properties.Resources.Tel1;
            lblTel2.Text = Properties.Resources.Tel2;
            lblFax1.Text = Properties.Resources.Fax1;
            lblEmail.Text = Properties.Resources.Email;
            lblWeb.Text = Properties.Resources.Web;
            lblAccountNo.Text = Properties.Resources.AccountNo;
            lblOrgNo.Text = Properties.Resources.OrgNo;
            lblRemarks.Text = Properties.Resources.Remarks;
        }

        /// <summary>
        /// Returns false without calling the base save when DuplicatedRefNo reports the typed
        /// number as already used by another department. Otherwise it returns the base result.
        /// </summary>
        public override bool SaveObject()
        {
            // The check uses the typed text, not the stored RefNo.
            // An empty number is left to the required-field check of the base save.
            if (txtRefNo.Text.Length == 0 || !EDLibrary.DuplicatedRefNo(Editors.Departments, m_Department, txtRefNo.Text))
            {
                return base.SaveObject();
            }
            else
            {
                MessageBox.Show(Properties.Resources.ReferenceNumberDuplicated, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Every editable control is wired to ObjectChanged. txtRefNo and txtName are marked
        /// Required with a pink background, txtRefNo and txtCheckThreshold use the Integer mask,
        /// and the transaction key box masks its text with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.txtAddress1 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtAddress2 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtPostOffice = new TelreTia.Common.UIControls.InputTextBox();
            this.txtState = new TelreTia.Common.UIControls.InputTextBox();
            this.txtTel1 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtTel2 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtFax1 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtEmail = new TelreTia.Common.UIControls.InputTextBox();
            this.txtWeb = new TelreTia.Common.UIControls.InputTextBox();
            this.txtAccountNo = new TelreTia.Common.UIControls.InputTextBox();
            this.txtOrgNo = new TelreTia.Common.UIControls.InputTextBox();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.lblPostOffice = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.lblTel1 = new System.Windows.Forms.Label();
            this.lblTel2 = new System.Windows.Forms.Label();
            this.lblFax1 = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lblWeb = new System.Windows.Forms.Label();
            this.lblAccountNo = new System.Windows.Forms.Label();
            this.lblOrgNo = new System.Windows.Forms.Label();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.tpPayment = new System.Windows.Forms.TabPage();
            this.chkUsePrintChecks = new System.Windows.Forms.CheckBox();
            this.txtCheckThreshold = new TelreTia.Common.UIControls.InputTextBox();
            this.chkUseCreditCardProcessing = new System.Windows.Forms.CheckBox();
            this.cmbCardProcessingType = new System.Windows.Forms.ComboBox();
            this.txtAPILoginKey = new TelreTia.Common.UIControls.InputTextBox();
            this.txtTransactionKey = new TelreTia.Common.UIControls.InputTextBox();
            this.lblCheckThreshold = new System.Windows.Forms.Label();
            this.lblCardProcessingType = new System.Windows.Forms.Label();
            this.lblAPILoginKey = new System.Windows.Forms.Label();
            this.lblTransactionKey = new System.Windows.Forms.Label();
            this.tab.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpPayment.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab
            // 
            this.tab.Controls.Add(this.tpGeneral);
            this.tab.Controls.Add(this.tpPayment);
            this.tab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab.Location = new System.Drawing.Point(0, 0);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(560, 300);
            this.tab.TabIndex = 0;
            this.tab.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.lblAddress1);
            this.tpGeneral.Controls.Add(this.txtAddress1);
            this.tpGeneral.Controls.Add(this.lblAddress2);
            this.tpGeneral.Controls.Add(this.txtAddress2);
            this.tpGeneral.Controls.Add(this.lblPostOffice);
            this.tpGeneral.Controls.Add(this.txtPostOffice);
            this.tpGeneral.Controls.Add(this.lblState);
            this.tpGeneral.Controls.Add(this.txtState);
            this.tpGeneral.Controls.Add(this.lblTel1);
            this.tpGeneral.Controls.Add(this.txtTel1);
            this.tpGeneral.Controls.Add(this.lblTel2);
            this.tpGeneral.Controls.Add(this.txtTel2);
            this.tpGeneral.Controls.Add(this.lblFax1);
            this.tpGeneral.Controls.Add(this.txtFax1);
            this.tpGeneral.Controls.Add(this.lblEmail);
            this.tpGeneral.Controls.Add(this.txtEmail);
            this.tpGeneral.Controls.Add(this.lblWeb);
            this.tpGeneral.Controls.Add(this.txtWeb);
            this.tpGeneral.Controls.Add(this.lblAccountNo);
            this.tpGeneral.Controls.Add(this.txtAccountNo);
            this.tpGeneral.Controls.Add(this.lblOrgNo);
            this.tpGeneral.Controls.Add(this.txtOrgNo);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(552, 274);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // lblRefNo
            // 
            this.lblRefNo.AutoSize = true;
            this.lblRefNo.Location = new System.Drawing.Point(6, 9);
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Size = new System.Drawing.Size(44, 13);
            this.lblRefNo.TabIndex = 40;
            this.lblRefNo.Text = "Ref No.";
            // 
            // txtRefNo
            // 
            this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
            this.txtRefNo.Location = new System.Drawing.Point(100, 6);
            this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Required = true;
            this.txtRefNo.Size = new System.Drawing.Size(124, 20);
            this.txtRefNo.TabIndex = 1;
            this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 32);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 41;
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.Location = new System.Drawing.Point(100, 29);
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(440, 20);
            this.txtName.TabIndex = 2;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblAddress1
            // 
            this.lblAddress1.AutoSize = true;
            this.lblAddress1.Location = new System.Drawing.Point(6, 55);
            this.lblAddress1.Name = "lblAddress1";
            this.lblAddress1.Size = new System.Drawing.Size(54, 13);
            this.lblAddress1.TabIndex = 42;
            this.lblAddress1.Text = "Address 1";
            // 
            // txtAddress1
            // 
            this.txtAddress1.Location = new System.Drawing.Point(100, 52);
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(440, 20);
            this.txtAddress1.TabIndex = 3;
            this.txtAddress1.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblAddress2
            // 
            this.lblAddress2.AutoSize = true;
            this.lblAddress2.Location = new System.Drawing.Point(6, 78);
            this.lblAddress2.Name = "lblAddress2";
            this.lblAddress2.Size = new System.Drawing.Size(54, 13);
            this.lblAddress2.TabIndex = 43;
            this.lblAddress2.Text = "Address 2";
            // 
            // txtAddress2
            // 
            this.txtAddress2.Location = new System.Drawing.Point(100, 75);
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(440, 20);
            this.txtAddress2.TabIndex = 4;
            this.txtAddress2.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblPostOffice
            // 
            this.lblPostOffice.AutoSize = true;
            this.lblPostOffice.Location = new System.Drawing.Point(6, 101);
            this.lblPostOffice.Name = "lblPostOffice";
            this.lblPostOffice.Size = new System.Drawing.Size(58, 13);
            this.lblPostOffice.TabIndex = 44;
            this.lblPostOffice.Text = "Post office";
            // 
            // txtPostOffice
            // 
            this.txtPostOffice.Location = new System.Drawing.Point(100, 98);
            this.txtPostOffice.Name = "txtPostOffice";
            this.txtPostOffice.Size = new System.Drawing.Size(174, 20);
            this.txtPostOffice.TabIndex = 5;
            this.txtPostOffice.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Location = new System.Drawing.Point(280, 101);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(32, 13);
            this.lblState.TabIndex = 45;
            this.lblState.Text = "State";
            // 
            // txtState
            // 
            this.txtState.Location = new System.Drawing.Point(366, 98);
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(174, 20);
            this.txtState.TabIndex = 6;
            this.txtState.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblTel1
            // 
            this.lblTel1.AutoSize = true;
            this.lblTel1.Location = new System.Drawing.Point(6, 124);
            this.lblTel1.Name = "lblTel1";
            this.lblTel1.Size = new System.Drawing.Size(31, 13);
            this.lblTel1.TabIndex = 46;
            this.lblTel1.Text = "Tel 1";
            // 
            // txtTel1
            // 
            this.txtTel1.Location = new System.Drawing.Point(100, 121);
            this.txtTel1.Name = "txtTel1";
            this.txtTel1.Size = new System.Drawing.Size(174, 20);
            this.txtTel1.TabIndex = 7;
            this.txtTel1.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblTel2
            // 
            this.lblTel2.AutoSize = true;
            this.lblTel2.Location = new System.Drawing.Point(280, 124);
            this.lblTel2.Name = "lblTel2";
            this.lblTel2.Size = new System.Drawing.Size(31, 13);
            this.lblTel2.TabIndex = 47;
            this.lblTel2.Text = "Tel 2";
            // 
            // txtTel2
            // 
            this.txtTel2.Location = new System.Drawing.Point(366, 121);
            this.txtTel2.Name = "txtTel2";
            this.txtTel2.Size = new System.Drawing.Size(174, 20);
            this.txtTel2.TabIndex = 8;
            this.txtTel2.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblFax1
            // 
            this.lblFax1.AutoSize = true;
            this.lblFax1.Location = new System.Drawing.Point(6, 147);
            this.lblFax1.Name = "lblFax1";
            this.lblFax1.Size = new System.Drawing.Size(24, 13);
            this.lblFax1.TabIndex = 48;
            this.lblFax1.Text = "Fax";
            // 
            // txtFax1
            // 
            this.txtFax1.Location = new System.Drawing.Point(100, 144);
            this.txtFax1.Name = "txtFax1";
            this.txtFax1.Size = new System.Drawing.Size(174, 20);
            this.txtFax1.TabIndex = 9;
            this.txtFax1.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(280, 147);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(32, 13);
            this.lblEmail.TabIndex = 49;
            this.lblEmail.Text = "Email";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(366, 144);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(174, 20);
            this.txtEmail.TabIndex = 10;
            this.txtEmail.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblWeb
            // 
            this.lblWeb.AutoSize = true;
            this.lblWeb.Location = new System.Drawing.Point(6, 170);
            this.lblWeb.Name = "lblWeb";
            this.lblWeb.Size = new System.Drawing.Size(30, 13);
            this.lblWeb.TabIndex = 50;
            this.lblWeb.Text = "Web";
            // 
            // txtWeb
            // 
            this.txtWeb.Location = new System.Drawing.Point(100, 167);
            this.txtWeb.Name = "txtWeb";
            this.txtWeb.Size = new System.Drawing.Size(440, 20);
            this.txtWeb.TabIndex = 11;
            this.txtWeb.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblAccountNo
            // 
            this.lblAccountNo.AutoSize = true;
            this.lblAccountNo.Location = new System.Drawing.Point(6, 193);
            this.lblAccountNo.Name = "lblAccountNo";
            this.lblAccountNo.Size = new System.Drawing.Size(64, 13);
            this.lblAccountNo.TabIndex = 51;
            this.lblAccountNo.Text = "Account no.";
            // 
            // txtAccountNo
            // 
            this.txtAccountNo.Location = new System.Drawing.Point(100, 190);
            this.txtAccountNo.Name = "txtAccountNo";
            this.txtAccountNo.Size = new System.Drawing.Size(174, 20);
            this.txtAccountNo.TabIndex = 12;
            this.txtAccountNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblOrgNo
            // 
            this.lblOrgNo.AutoSize = true;
            this.lblOrgNo.Location = new System.Drawing.Point(280, 193);
            this.lblOrgNo.Name = "lblOrgNo";
            this.lblOrgNo.Size = new System.Drawing.Size(44, 13);
            this.lblOrgNo.TabIndex = 52;
            this.lblOrgNo.Text = "Org no.";
            // 
            // txtOrgNo
            // 
            this.txtOrgNo.Location = new System.Drawing.Point(366, 190);
            this.txtOrgNo.Name = "txtOrgNo";
            this.txtOrgNo.Size = new System.Drawing.Size(174, 20);
            this.txtOrgNo.TabIndex = 13;
            this.txtOrgNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(6, 216);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 13);
            this.lblRemarks.TabIndex = 53;
            this.lblRemarks.Text = "Remarks";
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(100, 213);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(440, 54);
            this.txtRemarks.TabIndex = 14;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // tpPayment
            // 
            this.tpPayment.Controls.Add(this.chkUsePrintChecks);
            this.tpPayment.Controls.Add(this.lblCheckThreshold);
            this.tpPayment.Controls.Add(this.txtCheckThreshold);
            this.tpPayment.Controls.Add(this.chkUseCreditCardProcessing);
            this.tpPayment.Controls.Add(this.lblCardProcessingType);
            this.tpPayment.Controls.Add(this.cmbCardProcessingType);
            this.tpPayment.Controls.Add(this.lblAPILoginKey);
            this.tpPayment.Controls.Add(this.txtAPILoginKey);
            this.tpPayment.Controls.Add(this.lblTransactionKey);
            this.tpPayment.Controls.Add(this.txtTransactionKey);
            this.tpPayment.Location = new System.Drawing.Point(4, 22);
            this.tpPayment.Name = "tpPayment";
            this.tpPayment.Padding = new System.Windows.Forms.Padding(3);
            this.tpPayment.Size = new System.Drawing.Size(552, 274);
            this.tpPayment.TabIndex = 1;
            this.tpPayment.Text = "Payment";
            this.tpPayment.UseVisualStyleBackColor = true;
            // 
            // chkUsePrintChecks
            // 
            this.chkUsePrintChecks.AutoSize = true;
            this.chkUsePrintChecks.Location = new System.Drawing.Point(100, 8);
            this.chkUsePrintChecks.Name = "chkUsePrintChecks";
            this.chkUsePrintChecks.TabIndex = 1;
            this.chkUsePrintChecks.Text = "Use print checks";
            this.chkUsePrintChecks.UseVisualStyleBackColor = true;
            this.chkUsePrintChecks.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblCheckThreshold
            // 
            this.lblCheckThreshold.AutoSize = true;
            this.lblCheckThreshold.Location = new System.Drawing.Point(6, 32);
            this.lblCheckThreshold.Name = "lblCheckThreshold";
            this.lblCheckThreshold.TabIndex = 41;
            this.lblCheckThreshold.Text = "Check threshold";
            // 
            // txtCheckThreshold
            // 
            this.txtCheckThreshold.Location = new System.Drawing.Point(100, 29);
            this.txtCheckThreshold.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtCheckThreshold.Name = "txtCheckThreshold";
            this.txtCheckThreshold.Size = new System.Drawing.Size(124, 20);
            this.txtCheckThreshold.TabIndex = 2;
            this.txtCheckThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCheckThreshold.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkUseCreditCardProcessing
            // 
            this.chkUseCreditCardProcessing.AutoSize = true;
            this.chkUseCreditCardProcessing.Location = new System.Drawing.Point(100, 54);
            this.chkUseCreditCardProcessing.Name = "chkUseCreditCardProcessing";
            this.chkUseCreditCardProcessing.TabIndex = 3;
            this.chkUseCreditCardProcessing.Text = "Use credit card processing";
            this.chkUseCreditCardProcessing.UseVisualStyleBackColor = true;
            this.chkUseCreditCardProcessing.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblCardProcessingType
            // 
            this.lblCardProcessingType.AutoSize = true;
            this.lblCardProcessingType.Location = new System.Drawing.Point(6, 78);
            this.lblCardProcessingType.Name = "lblCardProcessingType";
            this.lblCardProcessingType.TabIndex = 43;
            this.lblCardProcessingType.Text = "Card processing";
            // 
            // cmbCardProcessingType
            // 
            this.cmbCardProcessingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCardProcessingType.Items.AddRange(new object[] { "Card not present", "Card present" });
            this.cmbCardProcessingType.Location = new System.Drawing.Point(100, 75);
            this.cmbCardProcessingType.Name = "cmbCardProcessingType";
            this.cmbCardProcessingType.Size = new System.Drawing.Size(174, 21);
            this.cmbCardProcessingType.TabIndex = 4;
            this.cmbCardProcessingType.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblAPILoginKey
            // 
            this.lblAPILoginKey.AutoSize = true;
            this.lblAPILoginKey.Location = new System.Drawing.Point(6, 101);
            this.lblAPILoginKey.Name = "lblAPILoginKey";
            this.lblAPILoginKey.TabIndex = 44;
            this.lblAPILoginKey.Text = "API login key";
            // 
            // txtAPILoginKey
            // 
            this.txtAPILoginKey.Location = new System.Drawing.Point(100, 98);
            this.txtAPILoginKey.Name = "txtAPILoginKey";
            this.txtAPILoginKey.Size = new System.Drawing.Size(440, 20);
            this.txtAPILoginKey.TabIndex = 5;
            this.txtAPILoginKey.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblTransactionKey
            // 
            this.lblTransactionKey.AutoSize = true;
            this.lblTransactionKey.Location = new System.Drawing.Point(6, 124);
            this.lblTransactionKey.Name = "lblTransactionKey";
            this.lblTransactionKey.TabIndex = 45;
            this.lblTransactionKey.Text = "Transaction key";
            // 
            // txtTransactionKey
            // 
            this.txtTransactionKey.Location = new System.Drawing.Point(100, 121);
            this.txtTransactionKey.Name = "txtTransactionKey";
            this.txtTransactionKey.PasswordChar = '*';
            this.txtTransactionKey.Size = new System.Drawing.Size(440, 20);
            this.txtTransactionKey.TabIndex = 6;
            this.txtTransactionKey.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // DepartmentEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tab);
            this.Name = "DepartmentEditorControl";
            this.Size = new System.Drawing.Size(560, 300);
            this.tab.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpPayment.ResumeLayout(false);
            this.tpPayment.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }

    #endregion // of Department
}
