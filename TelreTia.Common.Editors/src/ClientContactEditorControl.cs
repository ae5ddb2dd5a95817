/*
 * Edits one ClientContact in place through a single tab of text boxes and a check box.
 * ObjectToControl fills the controls from the contact. Every text or check change goes through
 * ObjectChanged, which, once IsLoaded is true, copies all controls back with ControlToObject and
 * adds an asterisk to the hosting form's title. UpdateLanguage replaces the designer's fixed
 * captions with resource strings. The constructors build the controls first, cast the given object
 * to ClientContact, and only then set IsLoaded.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    #region "ClientContact"

    /// <summary>
    /// Editor of a contact person of a party: name, phones, e-mail (where receipts are sent unless
    /// NoReceipts is set), address and remarks.
    /// </summary>
    public class ClientContactEditorControl : EditorControl
    {
        /// <summary>
        /// The contact being edited; every method reads or writes this one object directly, so each
        /// control change lands in it at once rather than on Save.
        /// </summary>
        private ClientContact m_ClientContact;
        private TabControl tab;
        private TabPage tpGeneral;
        private InputTextBox txtName;
        private InputTextBox txtSurName;
        private InputTextBox txtTel1;
        private InputTextBox txtTel2;
        private InputTextBox txtTelSMS;
        private InputTextBox txtFax1;
        private InputTextBox txtEmail;
        private CheckBox chkNoReceipts;
        private InputTextBox txtAddress1;
        private InputTextBox txtAddress2;
        private InputTextBox txtPostOffice;
        private InputTextBox txtState;
        private InputTextBox txtRemarks;
        private Label lblName;
        private Label lblSurName;
        private Label lblTel1;
        private Label lblTel2;
        private Label lblTelSMS;
        private Label lblFax1;
        private Label lblEmail;
        private Label lblAddress1;
        private Label lblAddress2;
        private Label lblPostOffice;
        private Label lblState;
        private Label lblRemarks;
        private System.ComponentModel.IContainer components = null;

        public ClientContactEditorControl(object clientContact) : base(clientContact)
        {
            InitializeComponent();
            m_ClientContact = (ClientContact)clientContact;
            // Set last, so the change events raised while the controls are filled are ignored.
            this.IsLoaded = true;
        }

        /// <summary>
        /// Runs the one-argument constructor first, so m_ClientContact is already cast and IsLoaded
        /// is already true before the party is assigned.
        /// </summary>
        public ClientContactEditorControl(object clientContact, object client) : this(clientContact)
        {
            // Only a new contact takes the given party, so an existing contact keeps its own.
            if (m_ClientContact.IsNew) m_ClientContact.Client = (Client)client;
            this.IsLoaded = true;
        }

        /// <summary>
        /// Each assignment raises that control's change event, so ObjectChanged runs once per field
        /// whenever IsLoaded is true at that moment.
        /// </summary>
        public override void ObjectToControl()
        {
            txtName.Text = m_ClientContact.Name;
            txtSurName.Text = m_ClientContact.SurName;
            txtTel1.Text = m_ClientContact.Tel1;
            txtTel2.Text = m_ClientContact.Tel2;
            txtTelSMS.Text = m_ClientContact.TelSMS;
            txtFax1.Text = m_ClientContact.Fax1;
            txtEmail.Text = m_ClientContact.Email;
            chkNoReceipts.Checked = m_ClientContact.NoReceipts;
            txtAddress1.Text = m_ClientContact.Address1;
            txtAddress2.Text = m_ClientContact.Address2;
            txtPostOffice.Text = m_ClientContact.PostOffice;
            txtState.Text = m_ClientContact.State;
            txtRemarks.Text = m_ClientContact.Remarks;
        }

        /// <summary>
        /// Copies every field each time, not just the one that changed; only the e-mail is trimmed,
        /// so a value typed with surrounding spaces is stored without them while the text box still
        /// shows them.
        /// </summary>
        public override void ControlToObject()
        {
            m_ClientContact.Name = txtName.Text;
            m_ClientContact.SurName = txtSurName.Text;
            m_ClientContact.Tel1 = txtTel1.Text;
            m_ClientContact.Tel2 = txtTel2.Text;
            m_ClientContact.TelSMS = txtTelSMS.Text;
            m_ClientContact.Fax1 = txtFax1.Text;
            m_ClientContact.Email = txtEmail.Text.Trim();
            m_ClientContact.NoReceipts = chkNoReceipts.Checked;
            m_ClientContact.Address1 = txtAddress1.Text;
            m_ClientContact.Address2 = txtAddress2.Text;
            m_ClientContact.PostOffice = txtPostOffice.Text;
            m_ClientContact.State = txtState.Text;
            m_ClientContact.Remarks = txtRemarks.Text;
        }

        /// <summary>
        /// Handler shared by all twelve text boxes and the check box. A title of "Contact" becomes
        /// "Contact*", and "Contact**" becomes "Contact*"; when the control sits on no form, only
        /// the object is updated.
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

        /// <summary>
        /// Overwrites the English captions set in InitializeComponent with resource strings; the
        /// text boxes are not touched, so data already entered stays.
        /// </summary>
        public override void UpdateLanguage()
        {
            tpGeneral.Text = Properties.Resources.General;
            lblName.Text = Properties.Resources.Name;
            lblSurName.Text = Properties.Resources.Surname;
            lblTel1.Text = Properties.Resources.Tel1;
            lblTel2.Text = Properties.Resources.Tel2;
            lblTelSMS.Text = Properties.Resources.Mobile;
            lblFax1.Text = Properties.Resources.Fax1;
            lblEmail.Text = Properties.Resources.Email;
            chkNoReceipts.Text = Properties.Resources.NoReceiptsByEmail;
            lblAddress1.Text = Properties.Resources.Address1;
            lblAddress2.Text = Properties.Resources.Address2;
            lblPostOffice.Text = Properties.Resources.PostOffice;
            lblState.Text = Properties.Resources.State;
            lblRemarks.Text = Properties.Resources.Remarks;
        }

        protected override void Dispose(bool disposing)
        {
            // The designer code never assigns components, so it stays null here and only the base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout. txtName is the only Required box and starts pink. Every input is
        /// wired to ObjectChanged, the check box through CheckedChanged instead of TextChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.txtSurName = new TelreTia.Common.UIControls.InputTextBox();
            this.txtTel1 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtTel2 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtTelSMS = new TelreTia.Common.UIControls.InputTextBox();
            this.txtFax1 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtEmail = new TelreTia.Common.UIControls.InputTextBox();
            this.chkNoReceipts = new System.Windows.Forms.CheckBox();
            this.txtAddress1 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtAddress2 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtPostOffice = new TelreTia.Common.UIControls.InputTextBox();
            this.txtState = new TelreTia.Common.UIControls.InputTextBox();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblSurName = new System.Windows.Forms.Label();
            this.lblTel1 = new System.Windows.Forms.Label();
            this.lblTel2 = new System.Windows.Forms.Label();
            this.lblTelSMS = new System.Windows.Forms.Label();
            this.lblFax1 = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.lblPostOffice = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.tab.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab
            // 
            this.tab.Controls.Add(this.tpGeneral);
            this.tab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab.Location = new System.Drawing.Point(0, 0);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(560, 280);
            this.tab.TabIndex = 0;
            this.tab.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.lblSurName);
            this.tpGeneral.Controls.Add(this.txtSurName);
            this.tpGeneral.Controls.Add(this.lblTel1);
            this.tpGeneral.Controls.Add(this.txtTel1);
            this.tpGeneral.Controls.Add(this.lblTel2);
            this.tpGeneral.Controls.Add(this.txtTel2);
            this.tpGeneral.Controls.Add(this.lblTelSMS);
            this.tpGeneral.Controls.Add(this.txtTelSMS);
            this.tpGeneral.Controls.Add(this.lblFax1);
            this.tpGeneral.Controls.Add(this.txtFax1);
            this.tpGeneral.Controls.Add(this.lblEmail);
            this.tpGeneral.Controls.Add(this.txtEmail);
            this.tpGeneral.Controls.Add(this.chkNoReceipts);
            this.tpGeneral.Controls.Add(this.lblAddress1);
            this.tpGeneral.Controls.Add(this.txtAddress1);
            this.tpGeneral.Controls.Add(this.lblAddress2);
            this.tpGeneral.Controls.Add(this.txtAddress2);
            this.tpGeneral.Controls.Add(this.lblPostOffice);
            this.tpGeneral.Controls.Add(this.txtPostOffice);
            this.tpGeneral.Controls.Add(this.lblState);
            this.tpGeneral.Controls.Add(this.txtState);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(552, 254);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 40;
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.Location = new System.Drawing.Point(100, 6);
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(174, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblSurName
            // 
            this.lblSurName.AutoSize = true;
            this.lblSurName.Location = new System.Drawing.Point(280, 9);
            this.lblSurName.Name = "lblSurName";
            this.lblSurName.Size = new System.Drawing.Size(49, 13);
            this.lblSurName.TabIndex = 41;
            this.lblSurName.Text = "Surname";
            // 
            // txtSurName
            // 
            this.txtSurName.Location = new System.Drawing.Point(366, 6);
            this.txtSurName.Name = "txtSurName";
            this.txtSurName.Size = new System.Drawing.Size(174, 20);
            this.txtSurName.TabIndex = 2;
            this.txtSurName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblTel1
            // 
            this.lblTel1.AutoSize = true;
            this.lblTel1.Location = new System.Drawing.Point(6, 32);
            this.lblTel1.Name = "lblTel1";
            this.lblTel1.Size = new System.Drawing.Size(31, 13);
            this.lblTel1.TabIndex = 42;
            this.lblTel1.Text = "Tel 1";
            // 
            // txtTel1
            // 
            this.txtTel1.Location = new System.Drawing.Point(100, 29);
            this.txtTel1.Name = "txtTel1";
            this.txtTel1.Size = new System.Drawing.Size(174, 20);
            this.txtTel1.TabIndex = 3;
            this.txtTel1.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblTel2
            // 
            this.lblTel2.AutoSize = true;
            this.lblTel2.Location = new System.Drawing.Point(280, 32);
            this.lblTel2.Name = "lblTel2";
            this.lblTel2.Size = new System.Drawing.Size(31, 13);
            this.lblTel2.TabIndex = 43;
            this.lblTel2.Text = "Tel 2";
            // 
            // txtTel2
            // 
            this.txtTel2.Location = new System.Drawing.Point(366, 29);
            this.txtTel2.Name = "txtTel2";
            this.txtTel2.Size = new System.Drawing.Size(174, 20);
            this.txtTel2.TabIndex = 4;
            this.txtTel2.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblTelSMS
            // 
            this.lblTelSMS.AutoSize = true;
            this.lblTelSMS.Location = new System.Drawing.Point(6, 55);
            this.lblTelSMS.Name = "lblTelSMS";
            this.lblTelSMS.Size = new System.Drawing.Size(38, 13);
            this.lblTelSMS.TabIndex = 44;
            this.lblTelSMS.Text = "Mobile";
            // 
            // txtTelSMS
            // 
            this.txtTelSMS.Location = new System.Drawing.Point(100, 52);
            this.txtTelSMS.Name = "txtTelSMS";
            this.txtTelSMS.Size = new System.Drawing.Size(174, 20);
            this.txtTelSMS.TabIndex = 5;
            this.txtTelSMS.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblFax1
            // 
            this.lblFax1.AutoSize = true;
            this.lblFax1.Location = new System.Drawing.Point(280, 55);
            this.lblFax1.Name = "lblFax1";
            this.lblFax1.Size = new System.Drawing.Size(24, 13);
            this.lblFax1.TabIndex = 45;
            this.lblFax1.Text = "Fax";
            // 
            // txtFax1
            // 
            this.txtFax1.Location = new System.Drawing.Point(366, 52);
            this.txtFax1.Name = "txtFax1";
            this.txtFax1.Size = new System.Drawing.Size(174, 20);
            this.txtFax1.TabIndex = 6;
            this.txtFax1.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(6, 78);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(32, 13);
            this.lblEmail.TabIndex = 46;
            this.lblEmail.Text = "Email";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(100, 75);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(174, 20);
            this.txtEmail.TabIndex = 7;
            this.txtEmail.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkNoReceipts
            // 
            this.chkNoReceipts.Location = new System.Drawing.Point(283, 74);
            this.chkNoReceipts.Name = "chkNoReceipts";
            this.chkNoReceipts.Size = new System.Drawing.Size(257, 22);
            this.chkNoReceipts.TabIndex = 8;
            this.chkNoReceipts.Text = "No receipts by e-mail";
            this.chkNoReceipts.UseVisualStyleBackColor = true;
            this.chkNoReceipts.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblAddress1
            // 
            this.lblAddress1.AutoSize = true;
            this.lblAddress1.Location = new System.Drawing.Point(6, 101);
            this.lblAddress1.Name = "lblAddress1";
            this.lblAddress1.Size = new System.Drawing.Size(54, 13);
            this.lblAddress1.TabIndex = 47;
            this.lblAddress1.Text = "Address 1";
            // 
            // txtAddress1
            // 
            this.txtAddress1.Location = new System.Drawing.Point(100, 98);
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(440, 20);
            this.txtAddress1.TabIndex = 9;
            this.txtAddress1.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblAddress2
            // 
            this.lblAddress2.AutoSize = true;
            this.lblAddress2.Location = new System.Drawing.Point(6, 124);
            this.lblAddress2.Name = "lblAddress2";
            this.lblAddress2.Size = new System.Drawing.Size(54, 13);
            this.lblAddress2.TabIndex = 48;
            this.lblAddress2.Text = "Address 2";
            // 
            // txtAddress2
            // 
            this.txtAddress2.Location = new System.Drawing.Point(100, 121);
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(440, 20);
            this.txtAddress2.TabIndex = 10;
            this.txtAddress2.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblPostOffice
            // 
            this.lblPostOffice.AutoSize = true;
            this.lblPostOffice.Location = new System.Drawing.Point(6, 147);
            this.lblPostOffice.Name = "lblPostOffice";
            this.lblPostOffice.Size = new System.Drawing.Size(58, 13);
            this.lblPostOffice.TabIndex = 49;
            this.lblPostOffice.Text = "Post office";
            // 
            // txtPostOffice
            // 
            this.txtPostOffice.Location = new System.Drawing.Point(100, 144);
            this.txtPostOffice.Name = "txtPostOffice";
            this.txtPostOffice.Size = new System.Drawing.Size(174, 20);
            this.txtPostOffice.TabIndex = 11;
            this.txtPostOffice.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Location = new System.Drawing.Point(280, 147);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(32, 13);
            this.lblState.TabIndex = 50;
            this.lblState.Text = "State";
            // 
            // txtState
            // 
            this.txtState.Location = new System.Drawing.Point(366, 144);
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(174, 20);
            this.txtState.TabIndex = 12;
            this.txtState.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(6, 170);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 13);
            this.lblRemarks.TabIndex = 51;
            this.lblRemarks.Text = "Remarks";
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(100, 167);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(440, 80);
            this.txtRemarks.TabIndex = 13;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // ClientContactEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tab);
            this.Name = "ClientContactEditorControl";
            this.Size = new System.Drawing.Size(560, 280);
            this.tab.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }

    #endregion // of ClientContact
}
