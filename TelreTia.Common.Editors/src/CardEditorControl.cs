/*
 * Editor for a Card that copies values both ways between the card and its inputs. ObjectToControl
 * fills the inputs from the card, and every input's change event runs ObjectChanged. That handler
 * copies all inputs back through ControlToObject and marks the parent form's title as changed.
 * IsLoaded gates the copy, so events raised while InitializeComponent and LoadDepartments fill the
 * controls do nothing. The department list and the company that scopes the quick selectors come
 * from the card's company, or the current company when the card has none.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    #region "Card"

    /// <summary>
    /// Editor of a weighing (RFID) card: its numbers, the department it is valid in, and the
    /// vehicle, parties, project and product a weighing with the card starts with.
    /// </summary>
    public class CardEditorControl : EditorControl
    {
        /// <summary>
        /// The card being edited, cast once in the constructor from the object the base class was
        /// given; a non-Card object throws there.
        /// </summary>
        private Card m_Card;
        /// <summary>
        /// Departments of the card's company, bound to cmbDepartment and looked up by "k" plus
        /// their ID.
        /// </summary>
        private GenericCollection colDepartments;
        private TabControl tab;
        private TabPage tpGeneral;
        private InputTextBox txtRefNo;
        private InputTextBox txtPrintedRefNo;
        private ACComboBox cmbDepartment;
        private QuickSelectorControl vehicleQuickSelector;
        private QuickSelectorControl clientQuickSelector;
        private QuickSelectorControl supplierQuickSelector;
        private QuickSelectorControl haulierQuickSelector;
        private QuickSelectorControl projectQuickSelector;
        private QuickSelectorControl productQuickSelector;
        private InputTextBox txtNoOfTickets;
        private InputTextBox txtRemarks;
        private CheckBox chkActive;
        private CheckBox chkTicketsIn;
        private CheckBox chkANPR;
        private Label lblRefNo;
        private Label lblPrintedRefNo;
        private Label lblDepartment;
        private Label lblVehicle;
        private Label lblClient;
        private Label lblSupplier;
        private Label lblHaulier;
        private Label lblProject;
        private Label lblProduct;
        private Label lblNoOfTickets;
        private Label lblRemarks;
        private System.ComponentModel.IContainer components = null;

        public CardEditorControl(object card) : base(card)
        {
            InitializeComponent();
            m_Card = (Card)card;
            // A new card is active until it is switched off.
            if (m_Card.IsNew) m_Card.Active = true;
            LoadDepartments();
            // Set last, so the change events raised while the controls are filled are ignored.
            this.IsLoaded = true;
        }

        public CardEditorControl(object card, object company) : this(card)
        {
            // Only a new card takes the given company, so an existing card keeps its own.
            if (m_Card.IsNew) m_Card.Company = (Company)company;
            this.IsLoaded = true;
        }

        public override void ObjectToControl()
        {
            // A card without a company uses the current company, the same rule LoadDepartments
            // follows.
            Company company = m_Card.Company.IsNew ? BOLibrary.CurrentCompany : m_Card.Company;
            vehicleQuickSelector.ParentObject = clientQuickSelector.ParentObject = supplierQuickSelector.ParentObject =
                haulierQuickSelector.ParentObject = projectQuickSelector.ParentObject = productQuickSelector.ParentObject = company;

            txtRefNo.Text = m_Card.RefNo.ToString();
            txtPrintedRefNo.Text = m_Card.PrintedRefNo.ToString();
            // Clearing first makes a card without a department show no selection instead of
            // keeping the bound list's first row.
            cmbDepartment.SelectedIndex = -1;
            if (!m_Card.Department.IsNew) cmbDepartment.SelectedValue = m_Card.Department.ID;
            // A blank related object is shown as no selection.
            vehicleQuickSelector.SelectedObject = m_Card.Vehicle.IsNew ? null : m_Card.Vehicle;
            clientQuickSelector.SelectedObject = m_Card.Client.IsNew ? null : m_Card.Client;
            supplierQuickSelector.SelectedObject = m_Card.Supplier.IsNew ? null : m_Card.Supplier;
            haulierQuickSelector.SelectedObject = m_Card.Haulier.IsNew ? null : m_Card.Haulier;
            projectQuickSelector.SelectedObject = m_Card.Project.IsNew ? null : m_Card.Project;
            productQuickSelector.SelectedObject = m_Card.Product.IsNew ? null : m_Card.Product;
            txtNoOfTickets.Text = m_Card.NoOfTickets.ToString();
            txtRemarks.Text = m_Card.Remarks;
            chkActive.Checked = m_Card.Active;
            chkTicketsIn.Checked = m_Card.TicketsIn;
            chkANPR.Checked = m_Card.ANPR;
        }

        public override void ControlToObject()
        {
            // Empty text becomes 0, and any other non-integer text makes int.Parse throw.
            m_Card.RefNo = txtRefNo.Text.Length == 0 ? 0 : int.Parse(txtRefNo.Text);
            m_Card.PrintedRefNo = txtPrintedRefNo.Text.Length == 0 ? 0 : int.Parse(txtPrintedRefNo.Text);
            // SelectedValue is the department ID, so ID 12 is looked up under "k12" in
            // colDepartments.
            m_Card.Department = cmbDepartment.SelectedValue == null ? null : (Department)colDepartments["k" + cmbDepartment.SelectedValue.ToString()];
            m_Card.Vehicle = (Vehicle)vehicleQuickSelector.SelectedObject;
            m_Card.Client = (Client)clientQuickSelector.SelectedObject;
            m_Card.Supplier = (Client)supplierQuickSelector.SelectedObject;
            m_Card.Haulier = (Client)haulierQuickSelector.SelectedObject;
            m_Card.Project = (Project)projectQuickSelector.SelectedObject;
            m_Card.Product = (Product)productQuickSelector.SelectedObject;
            m_Card.NoOfTickets = txtNoOfTickets.Text.Length == 0 ? 0 : int.Parse(txtNoOfTickets.Text);
            m_Card.Remarks = txtRemarks.Text;
            m_Card.Active = chkActive.Checked;
            m_Card.TicketsIn = chkTicketsIn.Checked;
            m_Card.ANPR = chkANPR.Checked;
        }

        /// <summary>
        /// Handler shared by every input: each change copies the whole form into the card, not only
        /// the edited field.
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
        /// Loads the non-deleted departments of the card's company, or of the current company for a
        /// card without one, ordered by RefNo. It binds their table so the combo shows
        /// QuickDescription and returns ID as its value.
        /// </summary>
        private void LoadDepartments()
        {
            colDepartments = new GenericCollection("QuickDepartments");
            colDepartments.Criteria = "RecordDeleted = 0 AND CompanyID = " + (m_Card.Company.IsNew ? BOLibrary.CurrentCompany : m_Card.Company).ID.ToString();
            colDepartments.OrderBy = "RefNo";
            colDepartments.ReadCollection();

            cmbDepartment.DataSource = colDepartments.TableValue;
            cmbDepartment.DisplayMember = "QuickDescription";
            cmbDepartment.ValueMember = "ID";
        }

        /// <summary>
        /// Relabels the inputs from the resource strings for the current language.
        /// </summary>
        public override void UpdateLanguage()
        {
            tpGeneral.Text = Properties.Resources.General;
            lblRefNo.Text = Properties.Resources.RefNo;
            lblPrintedRefNo.Text = Properties.Resources.PrintedRefNo;
            lblDepartment.Text = Properties.Resources.Department;
            lblVehicle.Text = Properties.Resources.Vehicle;
            lblClient.Text = Properties.Resources.Customer;
            lblSupplier.Text = Properties.Resources.Supplier;
            lblHaulier.Text = Properties.Resources.Haulier;
            lblProject.Text = Properties.Resources.Project;
            lblProduct.Text = Properties.Resources.Product;
            lblNoOfTickets.Text = Properties.Resources.Tickets;
            lblRemarks.Text = Properties.Resources.Remarks;
            chkActive.Text = Properties.Resources.Active;
            chkTicketsIn.Text = Properties.Resources.PrintTicketAfterFirstWeighing;
        }

        /// <summary>
        /// Returns false without saving when the number is taken, after a warning; otherwise
        /// returns what the base save returns.
        /// </summary>
        public override bool SaveObject()
        {
            // The check uses the typed text; card numbers are unique within the company and department.
            // An empty number is left to the required-field check of the base save.
            if (txtRefNo.Text.Length == 0 || !EDLibrary.DuplicatedRefNo(Editors.CardsView, m_Card, txtRefNo.Text))
            {
                return base.SaveObject();
            }
            else
            {
                MessageBox.Show(Properties.Resources.ReferenceNumberDuplicated, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Disposes the components container only when called through Dispose, then lets the base
        /// release its own resources.
        /// </summary>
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
        /// Creates and lays out every control on one tab page and hooks each input's change event
        /// to ObjectChanged; txtRefNo is the only input marked required.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.txtPrintedRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.cmbDepartment = new TelreTia.Common.UIControls.ACComboBox();
            this.vehicleQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.clientQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.supplierQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.haulierQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.projectQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.productQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.txtNoOfTickets = new TelreTia.Common.UIControls.InputTextBox();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.chkActive = new System.Windows.Forms.CheckBox();
            this.chkTicketsIn = new System.Windows.Forms.CheckBox();
            this.chkANPR = new System.Windows.Forms.CheckBox();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.lblPrintedRefNo = new System.Windows.Forms.Label();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.lblVehicle = new System.Windows.Forms.Label();
            this.lblClient = new System.Windows.Forms.Label();
            this.lblSupplier = new System.Windows.Forms.Label();
            this.lblHaulier = new System.Windows.Forms.Label();
            this.lblProject = new System.Windows.Forms.Label();
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblNoOfTickets = new System.Windows.Forms.Label();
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
            this.tab.Size = new System.Drawing.Size(460, 370);
            this.tab.TabIndex = 0;
            this.tab.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.chkActive);
            this.tpGeneral.Controls.Add(this.lblPrintedRefNo);
            this.tpGeneral.Controls.Add(this.txtPrintedRefNo);
            this.tpGeneral.Controls.Add(this.chkANPR);
            this.tpGeneral.Controls.Add(this.lblDepartment);
            this.tpGeneral.Controls.Add(this.cmbDepartment);
            this.tpGeneral.Controls.Add(this.lblVehicle);
            this.tpGeneral.Controls.Add(this.vehicleQuickSelector);
            this.tpGeneral.Controls.Add(this.lblClient);
            this.tpGeneral.Controls.Add(this.clientQuickSelector);
            this.tpGeneral.Controls.Add(this.lblSupplier);
            this.tpGeneral.Controls.Add(this.supplierQuickSelector);
            this.tpGeneral.Controls.Add(this.lblHaulier);
            this.tpGeneral.Controls.Add(this.haulierQuickSelector);
            this.tpGeneral.Controls.Add(this.lblProject);
            this.tpGeneral.Controls.Add(this.projectQuickSelector);
            this.tpGeneral.Controls.Add(this.lblProduct);
            this.tpGeneral.Controls.Add(this.productQuickSelector);
            this.tpGeneral.Controls.Add(this.lblNoOfTickets);
            this.tpGeneral.Controls.Add(this.txtNoOfTickets);
            this.tpGeneral.Controls.Add(this.chkTicketsIn);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(452, 344);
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
            // chkActive
            // 
            this.chkActive.Location = new System.Drawing.Point(240, 5);
            this.chkActive.Name = "chkActive";
            this.chkActive.Size = new System.Drawing.Size(200, 22);
            this.chkActive.TabIndex = 2;
            this.chkActive.Text = "Active";
            this.chkActive.UseVisualStyleBackColor = true;
            this.chkActive.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblPrintedRefNo
            // 
            this.lblPrintedRefNo.AutoSize = true;
            this.lblPrintedRefNo.Location = new System.Drawing.Point(6, 32);
            this.lblPrintedRefNo.Name = "lblPrintedRefNo";
            this.lblPrintedRefNo.Size = new System.Drawing.Size(76, 13);
            this.lblPrintedRefNo.TabIndex = 41;
            this.lblPrintedRefNo.Text = "Printed ref no.";
            // 
            // txtPrintedRefNo
            // 
            this.txtPrintedRefNo.Location = new System.Drawing.Point(100, 29);
            this.txtPrintedRefNo.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtPrintedRefNo.Name = "txtPrintedRefNo";
            this.txtPrintedRefNo.Size = new System.Drawing.Size(124, 20);
            this.txtPrintedRefNo.TabIndex = 3;
            this.txtPrintedRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrintedRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkANPR
            // 
            this.chkANPR.Location = new System.Drawing.Point(240, 28);
            this.chkANPR.Name = "chkANPR";
            this.chkANPR.Size = new System.Drawing.Size(200, 22);
            this.chkANPR.TabIndex = 4;
            this.chkANPR.Text = "ANPR";
            this.chkANPR.UseVisualStyleBackColor = true;
            this.chkANPR.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblDepartment
            // 
            this.lblDepartment.AutoSize = true;
            this.lblDepartment.Location = new System.Drawing.Point(6, 55);
            this.lblDepartment.Name = "lblDepartment";
            this.lblDepartment.Size = new System.Drawing.Size(62, 13);
            this.lblDepartment.TabIndex = 42;
            this.lblDepartment.Text = "Department";
            // 
            // cmbDepartment
            // 
            this.cmbDepartment.AutoComplete = true;
            this.cmbDepartment.Location = new System.Drawing.Point(100, 52);
            this.cmbDepartment.MaxDropDownItems = 20;
            this.cmbDepartment.Name = "cmbDepartment";
            this.cmbDepartment.Required = false;
            this.cmbDepartment.Size = new System.Drawing.Size(340, 21);
            this.cmbDepartment.TabIndex = 5;
            this.cmbDepartment.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblVehicle
            // 
            this.lblVehicle.AutoSize = true;
            this.lblVehicle.Location = new System.Drawing.Point(6, 79);
            this.lblVehicle.Name = "lblVehicle";
            this.lblVehicle.Size = new System.Drawing.Size(42, 13);
            this.lblVehicle.TabIndex = 43;
            this.lblVehicle.Text = "Vehicle";
            // 
            // vehicleQuickSelector
            // 
            this.vehicleQuickSelector.AutoShowSelector = true;
            this.vehicleQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.vehicleQuickSelector.Criteria = "";
            this.vehicleQuickSelector.Location = new System.Drawing.Point(100, 76);
            this.vehicleQuickSelector.Name = "vehicleQuickSelector";
            this.vehicleQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Vehicles;
            this.vehicleQuickSelector.QuickFilterColumns = "RefNo:int,RegNo:string";
            this.vehicleQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.vehicleQuickSelector.Size = new System.Drawing.Size(340, 20);
            this.vehicleQuickSelector.TabIndex = 6;
            this.vehicleQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.Location = new System.Drawing.Point(6, 102);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(51, 13);
            this.lblClient.TabIndex = 44;
            this.lblClient.Text = "Customer";
            // 
            // clientQuickSelector
            // 
            this.clientQuickSelector.AutoShowSelector = true;
            this.clientQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.clientQuickSelector.Criteria = "Status IN (1, 3, 5, 7)";
            this.clientQuickSelector.Location = new System.Drawing.Point(100, 99);
            this.clientQuickSelector.Name = "clientQuickSelector";
            this.clientQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Clients;
            this.clientQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.clientQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.clientQuickSelector.Size = new System.Drawing.Size(340, 20);
            this.clientQuickSelector.TabIndex = 7;
            this.clientQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblSupplier
            // 
            this.lblSupplier.AutoSize = true;
            this.lblSupplier.Location = new System.Drawing.Point(6, 125);
            this.lblSupplier.Name = "lblSupplier";
            this.lblSupplier.Size = new System.Drawing.Size(45, 13);
            this.lblSupplier.TabIndex = 45;
            this.lblSupplier.Text = "Supplier";
            // 
            // supplierQuickSelector
            // 
            this.supplierQuickSelector.AutoShowSelector = true;
            this.supplierQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.supplierQuickSelector.Criteria = "Status IN (2, 3, 6, 7)";
            this.supplierQuickSelector.Location = new System.Drawing.Point(100, 122);
            this.supplierQuickSelector.Name = "supplierQuickSelector";
            this.supplierQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Clients;
            this.supplierQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.supplierQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.supplierQuickSelector.Size = new System.Drawing.Size(340, 20);
            this.supplierQuickSelector.TabIndex = 8;
            this.supplierQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblHaulier
            // 
            this.lblHaulier.AutoSize = true;
            this.lblHaulier.Location = new System.Drawing.Point(6, 148);
            this.lblHaulier.Name = "lblHaulier";
            this.lblHaulier.Size = new System.Drawing.Size(39, 13);
            this.lblHaulier.TabIndex = 46;
            this.lblHaulier.Text = "Haulier";
            // 
            // haulierQuickSelector
            // 
            this.haulierQuickSelector.AutoShowSelector = true;
            this.haulierQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.haulierQuickSelector.Criteria = "Status IN (4, 5, 6, 7)";
            this.haulierQuickSelector.Location = new System.Drawing.Point(100, 145);
            this.haulierQuickSelector.Name = "haulierQuickSelector";
            this.haulierQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Clients;
            this.haulierQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.haulierQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.haulierQuickSelector.Size = new System.Drawing.Size(340, 20);
            this.haulierQuickSelector.TabIndex = 9;
            this.haulierQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblProject
            // 
            this.lblProject.AutoSize = true;
            this.lblProject.Location = new System.Drawing.Point(6, 171);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(40, 13);
            this.lblProject.TabIndex = 47;
            this.lblProject.Text = "Project";
            // 
            // projectQuickSelector
            // 
            this.projectQuickSelector.AutoShowSelector = true;
            this.projectQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.projectQuickSelector.Criteria = "";
            this.projectQuickSelector.Location = new System.Drawing.Point(100, 168);
            this.projectQuickSelector.Name = "projectQuickSelector";
            this.projectQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Projects;
            this.projectQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.projectQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.projectQuickSelector.Size = new System.Drawing.Size(340, 20);
            this.projectQuickSelector.TabIndex = 10;
            this.projectQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(6, 194);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(44, 13);
            this.lblProduct.TabIndex = 48;
            this.lblProduct.Text = "Product";
            // 
            // productQuickSelector
            // 
            this.productQuickSelector.AutoShowSelector = true;
            this.productQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.productQuickSelector.Criteria = "";
            this.productQuickSelector.Location = new System.Drawing.Point(100, 191);
            this.productQuickSelector.Name = "productQuickSelector";
            this.productQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Products;
            this.productQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.productQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.productQuickSelector.Size = new System.Drawing.Size(340, 20);
            this.productQuickSelector.TabIndex = 11;
            this.productQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblNoOfTickets
            // 
            this.lblNoOfTickets.AutoSize = true;
            this.lblNoOfTickets.Location = new System.Drawing.Point(6, 217);
            this.lblNoOfTickets.Name = "lblNoOfTickets";
            this.lblNoOfTickets.Size = new System.Drawing.Size(42, 13);
            this.lblNoOfTickets.TabIndex = 49;
            this.lblNoOfTickets.Text = "Tickets";
            // 
            // txtNoOfTickets
            // 
            this.txtNoOfTickets.Location = new System.Drawing.Point(100, 214);
            this.txtNoOfTickets.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtNoOfTickets.Name = "txtNoOfTickets";
            this.txtNoOfTickets.Size = new System.Drawing.Size(60, 20);
            this.txtNoOfTickets.TabIndex = 12;
            this.txtNoOfTickets.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNoOfTickets.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkTicketsIn
            // 
            this.chkTicketsIn.Location = new System.Drawing.Point(170, 213);
            this.chkTicketsIn.Name = "chkTicketsIn";
            this.chkTicketsIn.Size = new System.Drawing.Size(270, 22);
            this.chkTicketsIn.TabIndex = 13;
            this.chkTicketsIn.Text = "Print ticket after first weighing";
            this.chkTicketsIn.UseVisualStyleBackColor = true;
            this.chkTicketsIn.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(6, 240);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 13);
            this.lblRemarks.TabIndex = 50;
            this.lblRemarks.Text = "Remarks";
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(100, 237);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(340, 100);
            this.txtRemarks.TabIndex = 14;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // CardEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tab);
            this.Name = "CardEditorControl";
            this.Size = new System.Drawing.Size(460, 370);
            this.tab.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }

    #endregion // of Card
}
