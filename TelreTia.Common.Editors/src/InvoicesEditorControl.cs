/*
 * Edits an invoice on a general tab, copying every control back to the Invoices object on each
 * change and marking the parent window's title with an asterisk. The constructor fills the type
 * and status lists from their enums before IsLoaded is set, so the selection events raised while
 * filling are ignored. ObjectToControl turns a missing client, project or date into an empty
 * selector or an untouched picker. ControlToObject maps empty choices back to id 0 and default
 * enum values.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    #region "Invoices"

    /// <summary>
    /// Editor of an invoice: its number (a whole number; the orders it covers carry it), kind,
    /// status, the party and project invoiced, the amount and its dates.
    /// </summary>
    public class InvoicesEditorControl : EditorControl
    {
        private Invoices m_Invoice;
        private TabControl tab;
        private TabPage tpGeneral;
        private InputTextBox txtInvoiceNumber;
        private ACComboBox cmbType;
        private ACComboBox cmbStatus;
        private QuickSelectorControl clientQuickSelector;
        private QuickSelectorControl projectQuickSelector;
        private InputTextBox txtInvoiceAmount;
        private DateTimePicker dtpInvoiceDate;
        private DateTimePicker dtpDueDate;
        private InputTextBox txtRemarks;
        private Label lblInvoiceNumber;
        private Label lblType;
        private Label lblStatus;
        private Label lblClient;
        private Label lblProject;
        private Label lblInvoiceAmount;
        private Label lblInvoiceDate;
        private Label lblDueDate;
        private Label lblRemarks;
        private System.ComponentModel.IContainer components = null;

        public InvoicesEditorControl(object invoice) : base(invoice)
        {
            InitializeComponent();
            m_Invoice = (Invoices)invoice;
            // A new invoice is dated today and falls due the same day until another date is chosen.
            if (m_Invoice.IsNew)
                m_Invoice.InvoiceDate = m_Invoice.DueDate = DateTime.Today;
            // Binding the lists raises SelectedIndexChanged; doing it here, before IsLoaded is
            // set, keeps ObjectChanged from writing the object.
            LoadCombos();
            // Set last, so the change events raised while the controls are filled are ignored.
            this.IsLoaded = true;
        }

        public override void ObjectToControl()
        {
            // Both selectors get the current company as their parent object before their selection
            // is set.
            clientQuickSelector.ParentObject = projectQuickSelector.ParentObject = BOLibrary.CurrentCompany;
            txtInvoiceNumber.Text = m_Invoice.InvoiceNumber;
            cmbType.SelectedValue = (int)m_Invoice.Type;
            cmbStatus.SelectedValue = (int)m_Invoice.Status;
            // A client that is still new counts as none, leaving the selector empty.
            clientQuickSelector.SelectedObject = m_Invoice.Client.IsNew ? null : m_Invoice.Client;
            Project project = new Project();
            // Read only for a positive id; otherwise the project stays new and the selector is
            // left empty.
            if (m_Invoice.ProjectID > 0) project.Read(m_Invoice.ProjectID);
            projectQuickSelector.SelectedObject = project.IsNew ? null : project;
            // Always two decimals, so 12.5 shows as 12.50.
            txtInvoiceAmount.Text = m_Invoice.InvoiceAmount.ToString("0.00");
            // MinValue means no date was set, so the picker keeps its own value, since it throws
            // on dates before its MinDate.
            if (m_Invoice.InvoiceDate != DateTime.MinValue) dtpInvoiceDate.Value = m_Invoice.InvoiceDate;
            if (m_Invoice.DueDate != DateTime.MinValue) dtpDueDate.Value = m_Invoice.DueDate;
            txtRemarks.Text = m_Invoice.Remarks;
        }

        public override void ControlToObject()
        {
            m_Invoice.InvoiceNumber = txtInvoiceNumber.Text.Trim();
            // SelectedValue holds the boxed int item value, so it is unboxed to int before the
            // enum cast; with nothing selected, Ticket and New are used.
            m_Invoice.Type = cmbType.SelectedValue == null ? InvoiceTypes.Ticket : (InvoiceTypes)(int)cmbType.SelectedValue;
            m_Invoice.Status = cmbStatus.SelectedValue == null ? InvoiceStatuses.New : (InvoiceStatuses)(int)cmbStatus.SelectedValue;
            // An empty selector stores id 0, the same value ObjectToControl treats as no project.
            m_Invoice.ClientID = clientQuickSelector.SelectedObject == null ? 0 : ((Client)clientQuickSelector.SelectedObject).ID;
            m_Invoice.ProjectID = projectQuickSelector.SelectedObject == null ? 0 : ((Project)projectQuickSelector.SelectedObject).ID;
            // An empty amount is stored as 0 rather than parsed.
            m_Invoice.InvoiceAmount = txtInvoiceAmount.Text.Length == 0 ? 0m : decimal.Parse(txtInvoiceAmount.Text);
            // Only the date part is kept, so both dates are stored at midnight.
            m_Invoice.InvoiceDate = dtpInvoiceDate.Value.Date;
            m_Invoice.DueDate = dtpDueDate.Value.Date;
            m_Invoice.Remarks = txtRemarks.Text;
        }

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

        private void LoadCombos()
        {
            // The item values are the enum members, the texts their names.
            ArrayList types = new ArrayList();
            foreach (InvoiceTypes type in Enum.GetValues(typeof(InvoiceTypes)))
                types.Add(new ACComboBoxItem((int)type, type.ToString()));
            cmbType.DataSource = types;
            cmbType.DisplayMember = "ItemText";
            cmbType.ValueMember = "ItemValue";

            ArrayList statuses = new ArrayList();
            foreach (InvoiceStatuses status in Enum.GetValues(typeof(InvoiceStatuses)))
                statuses.Add(new ACComboBoxItem((int)status, status.ToString().Replace('_', ' ')));
            cmbStatus.DataSource = statuses;
            cmbStatus.DisplayMember = "ItemText";
            cmbStatus.ValueMember = "ItemValue";
        }

        public override void UpdateLanguage()
        {
            tpGeneral.Text = Properties.Resources.General;
            lblInvoiceNumber.Text = Properties.Resources.InvoiceNumber;
            lblType.Text = Properties.Resources.Type;
            lblStatus.Text = Properties.Resources.Status;
            lblClient.Text = Properties.Resources.Customer;
            lblProject.Text = Properties.Resources.Project;
            lblInvoiceAmount.Text = Properties.Resources.Amount;
            lblInvoiceDate.Text = Properties.Resources.Date;
            lblDueDate.Text = Properties.Resources.DueDate;
            lblRemarks.Text = Properties.Resources.Remarks;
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
        /// Number, type and status are required. The number box takes whole numbers only and the
        /// amount decimals with two digits, and every input raises ObjectChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.txtInvoiceNumber = new TelreTia.Common.UIControls.InputTextBox();
            this.cmbType = new TelreTia.Common.UIControls.ACComboBox();
            this.cmbStatus = new TelreTia.Common.UIControls.ACComboBox();
            this.clientQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.projectQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.txtInvoiceAmount = new TelreTia.Common.UIControls.InputTextBox();
            this.dtpInvoiceDate = new System.Windows.Forms.DateTimePicker();
            this.dtpDueDate = new System.Windows.Forms.DateTimePicker();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.lblInvoiceNumber = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblClient = new System.Windows.Forms.Label();
            this.lblProject = new System.Windows.Forms.Label();
            this.lblInvoiceAmount = new System.Windows.Forms.Label();
            this.lblInvoiceDate = new System.Windows.Forms.Label();
            this.lblDueDate = new System.Windows.Forms.Label();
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
            this.tab.Size = new System.Drawing.Size(460, 300);
            this.tab.TabIndex = 0;
            this.tab.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.lblInvoiceNumber);
            this.tpGeneral.Controls.Add(this.txtInvoiceNumber);
            this.tpGeneral.Controls.Add(this.lblType);
            this.tpGeneral.Controls.Add(this.cmbType);
            this.tpGeneral.Controls.Add(this.lblStatus);
            this.tpGeneral.Controls.Add(this.cmbStatus);
            this.tpGeneral.Controls.Add(this.lblClient);
            this.tpGeneral.Controls.Add(this.clientQuickSelector);
            this.tpGeneral.Controls.Add(this.lblProject);
            this.tpGeneral.Controls.Add(this.projectQuickSelector);
            this.tpGeneral.Controls.Add(this.lblInvoiceAmount);
            this.tpGeneral.Controls.Add(this.txtInvoiceAmount);
            this.tpGeneral.Controls.Add(this.lblInvoiceDate);
            this.tpGeneral.Controls.Add(this.dtpInvoiceDate);
            this.tpGeneral.Controls.Add(this.lblDueDate);
            this.tpGeneral.Controls.Add(this.dtpDueDate);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(452, 274);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // lblInvoiceNumber
            // 
            this.lblInvoiceNumber.AutoSize = true;
            this.lblInvoiceNumber.Location = new System.Drawing.Point(6, 9);
            this.lblInvoiceNumber.Name = "lblInvoiceNumber";
            this.lblInvoiceNumber.Size = new System.Drawing.Size(80, 13);
            this.lblInvoiceNumber.TabIndex = 40;
            this.lblInvoiceNumber.Text = "Invoice number";
            // 
            // txtInvoiceNumber
            // 
            this.txtInvoiceNumber.BackColor = System.Drawing.Color.LightPink;
            this.txtInvoiceNumber.Location = new System.Drawing.Point(100, 6);
            this.txtInvoiceNumber.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtInvoiceNumber.Name = "txtInvoiceNumber";
            this.txtInvoiceNumber.Required = true;
            this.txtInvoiceNumber.Size = new System.Drawing.Size(174, 20);
            this.txtInvoiceNumber.TabIndex = 1;
            this.txtInvoiceNumber.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(6, 32);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(31, 13);
            this.lblType.TabIndex = 41;
            this.lblType.Text = "Type";
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.Location = new System.Drawing.Point(100, 29);
            this.cmbType.Name = "cmbType";
            this.cmbType.Required = true;
            this.cmbType.Size = new System.Drawing.Size(174, 21);
            this.cmbType.TabIndex = 2;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(6, 56);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(37, 13);
            this.lblStatus.TabIndex = 42;
            this.lblStatus.Text = "Status";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.Location = new System.Drawing.Point(100, 53);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Required = true;
            this.cmbStatus.Size = new System.Drawing.Size(174, 21);
            this.cmbStatus.TabIndex = 3;
            this.cmbStatus.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.Location = new System.Drawing.Point(6, 80);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(51, 13);
            this.lblClient.TabIndex = 43;
            this.lblClient.Text = "Customer";
            // 
            // clientQuickSelector
            // 
            this.clientQuickSelector.AutoShowSelector = true;
            this.clientQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.clientQuickSelector.Criteria = "";
            this.clientQuickSelector.Location = new System.Drawing.Point(100, 77);
            this.clientQuickSelector.Name = "clientQuickSelector";
            this.clientQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Clients;
            this.clientQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.clientQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.clientQuickSelector.Size = new System.Drawing.Size(340, 20);
            this.clientQuickSelector.TabIndex = 4;
            this.clientQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblProject
            // 
            this.lblProject.AutoSize = true;
            this.lblProject.Location = new System.Drawing.Point(6, 103);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(40, 13);
            this.lblProject.TabIndex = 44;
            this.lblProject.Text = "Project";
            // 
            // projectQuickSelector
            // 
            this.projectQuickSelector.AutoShowSelector = true;
            this.projectQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.projectQuickSelector.Criteria = "";
            this.projectQuickSelector.Location = new System.Drawing.Point(100, 100);
            this.projectQuickSelector.Name = "projectQuickSelector";
            this.projectQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Projects;
            this.projectQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.projectQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.projectQuickSelector.Size = new System.Drawing.Size(340, 20);
            this.projectQuickSelector.TabIndex = 5;
            this.projectQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblInvoiceAmount
            // 
            this.lblInvoiceAmount.AutoSize = true;
            this.lblInvoiceAmount.Location = new System.Drawing.Point(6, 126);
            this.lblInvoiceAmount.Name = "lblInvoiceAmount";
            this.lblInvoiceAmount.Size = new System.Drawing.Size(43, 13);
            this.lblInvoiceAmount.TabIndex = 45;
            this.lblInvoiceAmount.Text = "Amount";
            // 
            // txtInvoiceAmount
            // 
            this.txtInvoiceAmount.Location = new System.Drawing.Point(100, 123);
            this.txtInvoiceAmount.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtInvoiceAmount.MaskedDecimalDigits = 2;
            this.txtInvoiceAmount.Name = "txtInvoiceAmount";
            this.txtInvoiceAmount.Size = new System.Drawing.Size(124, 20);
            this.txtInvoiceAmount.TabIndex = 6;
            this.txtInvoiceAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtInvoiceAmount.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblInvoiceDate
            // 
            this.lblInvoiceDate.AutoSize = true;
            this.lblInvoiceDate.Location = new System.Drawing.Point(6, 150);
            this.lblInvoiceDate.Name = "lblInvoiceDate";
            this.lblInvoiceDate.Size = new System.Drawing.Size(30, 13);
            this.lblInvoiceDate.TabIndex = 46;
            this.lblInvoiceDate.Text = "Date";
            // 
            // dtpInvoiceDate
            // 
            this.dtpInvoiceDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpInvoiceDate.Location = new System.Drawing.Point(100, 146);
            this.dtpInvoiceDate.Name = "dtpInvoiceDate";
            this.dtpInvoiceDate.Size = new System.Drawing.Size(124, 20);
            this.dtpInvoiceDate.TabIndex = 7;
            this.dtpInvoiceDate.ValueChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblDueDate
            // 
            this.lblDueDate.AutoSize = true;
            this.lblDueDate.Location = new System.Drawing.Point(240, 150);
            this.lblDueDate.Name = "lblDueDate";
            this.lblDueDate.Size = new System.Drawing.Size(51, 13);
            this.lblDueDate.TabIndex = 47;
            this.lblDueDate.Text = "Due date";
            // 
            // dtpDueDate
            // 
            this.dtpDueDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDueDate.Location = new System.Drawing.Point(316, 146);
            this.dtpDueDate.Name = "dtpDueDate";
            this.dtpDueDate.Size = new System.Drawing.Size(124, 20);
            this.dtpDueDate.TabIndex = 8;
            this.dtpDueDate.ValueChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(6, 173);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 13);
            this.lblRemarks.TabIndex = 48;
            this.lblRemarks.Text = "Remarks";
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(100, 170);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(340, 96);
            this.txtRemarks.TabIndex = 9;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // InvoicesEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tab);
            this.Name = "InvoicesEditorControl";
            this.Size = new System.Drawing.Size(460, 300);
            this.tab.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }

    #endregion // of Invoices
}
