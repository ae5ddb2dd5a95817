/*
 * Edits a Project business object in a tabbed Windows Forms editor. The single-argument
 * constructor loads the reference collections and grids, hides tabs according to global settings,
 * reads the project's unit of measure and then sets IsLoaded. The two-argument constructor runs it
 * first and then prefills the client, supplier or parent project from the object the editor was
 * opened from. ObjectToControl copies project fields into the controls, converting the ordered
 * quantity into the project unit. ControlToObject copies them back, reverses that conversion and
 * maps the department grids. The quick selector handlers write their selection into the project
 * and call ObjectChanged, which only acts once IsLoaded is true.
 */
using TelreTia.Common.UIControls;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Localization;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
    public partial class ProjectEditorControl : EditorControl
    {
        private Project m_Project;
        /// <summary>
        /// Unit in which quantities are shown and typed. The constructor fills it from the
        /// "ProjectMU" app setting, and both mapping methods convert through it.
        /// </summary>
        private Unit m_ProjectMU = new Unit();

        private GenericCollection m_ColSubprojects = new GenericCollection("Projects");

        private  GenericCollection colProjectTypes;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.Label lblPriceList;
        private TelreTia.Common.UIControls.InputTextBox txtWeb;
        private System.Windows.Forms.Label lblWeb;
        private TelreTia.Common.UIControls.InputTextBox txtEmail;
        private System.Windows.Forms.Label lblEmail;
        private TelreTia.Common.UIControls.InputTextBox txtFax;
        private System.Windows.Forms.Label lblFax;
        private TelreTia.Common.UIControls.InputTextBox txtTel2;
        private System.Windows.Forms.Label lblTel2;
        private TelreTia.Common.UIControls.InputTextBox txtTel1;
        private System.Windows.Forms.Label lblTel1;
        private TelreTia.Common.UIControls.InputTextBox txtPostOffice;
        private System.Windows.Forms.Label lblPostOffice;
        private System.Windows.Forms.Label lblPostNo;
        private TelreTia.Common.UIControls.InputTextBox txtAddress2;
        private System.Windows.Forms.Label lblAddress2;
        private TelreTia.Common.UIControls.InputTextBox txtAddress1;
        private System.Windows.Forms.Label lblAddress1;
        private TelreTia.Common.UIControls.InputTextBox txtRefNo;
        private System.Windows.Forms.Label lblRefNo;
        private TelreTia.Common.UIControls.InputTextBox txtName;
        private System.Windows.Forms.Label lblName;
        private TelreTia.Common.UIControls.InputTextBox txtOrderTxt;
        private System.Windows.Forms.Label lblOrderTxt;
        private TelreTia.Common.UIControls.InputTextBox txtRemarks;
        private System.Windows.Forms.Label lblRemarks;
        private QuickSelectorControl priceListQuickSelector;
        private QuickSelectorControl postCodeQuickSelector;
        private System.Windows.Forms.Label lblMU;
        private System.Windows.Forms.Label lblOrderedQuantity;
        private string weightsFormat = String.Empty;
        private TelreTia.Common.UIControls.InputTextBox txtOrderedQuantity;
        private QuickSelectorControl parentProjectQuickSelector;
        private System.Windows.Forms.Label lblParentProject;
        private System.Windows.Forms.TabPage tpDetails;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblAverage;
        private System.Windows.Forms.Label lblDelivered;
        private TelreTia.Common.UIControls.InputTextBox txtLeft;
        private TelreTia.Common.UIControls.InputTextBox txtInProgress;
        private System.Windows.Forms.Label lblInProgress;
        private TelreTia.Common.UIControls.InputTextBox txtAverage;
        private TelreTia.Common.UIControls.InputTextBox txtWeighingsCount;
        private System.Windows.Forms.Label lblWeighingsCount;
        private TelreTia.Common.UIControls.InputTextBox txtMissing;
        private System.Windows.Forms.Label lblMissing;
        private TelreTia.Common.UIControls.InputTextBox txtDelivered;
        private TelreTia.Common.UIControls.InputTextBox txtOrdered;
        private System.Windows.Forms.Label lblOrdered;
        private System.Windows.Forms.Label lblMU3;
        private System.Windows.Forms.Label lblMU4;
        private System.Windows.Forms.Label lblMU2;
        private System.Windows.Forms.Label lblMU1;
        private System.Windows.Forms.ProgressBar pbProject;
        private System.Windows.Forms.Label lblSubprojects;
        protected DataGridView dgSubprojects;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn RecordDeleted;
        private QuickSelectorControl productQuickSelector;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.TabPage tpSubprojects;
        private SelectorControl projectsSelector;
        private QuickSelectorControl haulierQuickSelector;
        private System.Windows.Forms.Label lblHaulier;
        private QuickSelectorControl supplierQuickSelector;
        private System.Windows.Forms.Label lblSupplier;
        private QuickSelectorControl clientQuickSelector;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.CheckBox chkAllowExceed;
        private ACComboBox cmbProjectType;
        private System.Windows.Forms.Label lblProjectType;
        private TelreTia.Common.UIControls.InputTextBox txtCode;
        private System.Windows.Forms.Label lblCode;
        private QuickSelectorControl zoneKmQuickSelector;
        private System.Windows.Forms.Label lblZoneKm;
        private TelreTia.Common.UIControls.InputTextBox txtKm;
        private TelreTia.Common.UIControls.InputTextBox txtSMS;
        private System.Windows.Forms.Label lblSMS;
        private System.Windows.Forms.CheckBox chkFixedPrice;
        private System.Windows.Forms.CheckBox chkTaxExempt;
        private System.Windows.Forms.TabPage tpAttachments;
        private SelectorControl attachmentsSelector;
        private System.Windows.Forms.TabPage tpTransport;
        private System.Windows.Forms.Label lblDepartmentDefinition;
        protected DataGridView projectDepartmentsTransportList;
        protected DataGridView projectProductsTransportList;
        private System.Windows.Forms.Label lblProductsDefinition;
        protected DataGridView projectVehicleTypesList;
        private System.Windows.Forms.Label lblVehicleTypesDefinition;

        private GenericCollection m_Departments = null;
        private GenericCollection m_TransportZones = null;
        private GenericCollection m_TransportProducts = null;
        private GenericCollection m_VehicleTypes = null;

        private GenericCollection m_ProjectTransportZones = null;
        private GenericCollection m_ProjectTransportProducts = null;
        private GenericCollection m_ProjectVehicleTypes = null;
        private System.Windows.Forms.TabPage tpPriceLists;
        protected DataGridView projectDepartmentsPriceListsList;
        private System.Windows.Forms.Label lblDepartmentDefinition1;

        private GenericCollection m_ClientsProjectsPriceLists = null;
        private GenericCollection m_PriceLists = null;

        /// <summary>
        /// Per-key collections of project products and vehicle types, both keyed by an int.
        /// </summary>
        private Dictionary<int, GenericCollection> m_ProjectTransportProductsDepartments = new Dictionary<int, GenericCollection>();
        private Dictionary<int, GenericCollection> m_ProjectVehicleTypesDepartments = new Dictionary<int, GenericCollection>();
        private GenericCollection m_DepartmentsPL = null;
        private GenericCollection m_DepartmentsR = null;
        private GenericCollection m_Restrictions = null;
        private System.Windows.Forms.TabPage tpRestrictions;
        protected System.Windows.Forms.DataGridView departementProjectRestrictionsList;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDr;
        private System.Windows.Forms.DataGridViewCheckBoxColumn RecordDeletedr;
        private InputTextBox txtState;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.CheckBox chkScheduledProducts;
        private InputTextBox txtVATPercent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tpFilters;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnProducts;
        protected DataGridView projectsFilterList;
        private DataSet m_ProjectsFilter = new DataSet();
        private System.Windows.Forms.CheckBox chkEnvDoc;
        private System.Windows.Forms.CheckBox chkEditable;
        private System.Windows.Forms.CheckBox chkEmailInvoice;
        private System.Windows.Forms.CheckBox chkIncludeTransport;
        private System.Windows.Forms.DateTimePicker dtDateTo;

        private bool m_AllRestricted = false;
        private System.ComponentModel.IContainer components = null;
        #region Constructor
        /// <summary>
        /// The argument is cast to Project, so any other type throws InvalidCastException. The load
        /// calls come before the grid bindings because m_DepartmentsPL and m_Departments start as
        /// null and are dereferenced further down.
        /// </summary>
        public ProjectEditorControl(object project) : base(project)
        {
            InitializeComponent();

            


            m_Project = (Project)project;

            LoadTransportData();
            LoadPriceListsData();
            PrepareGrid();

            //Fill project types
            LoadProjectTypes();

            EnableChildObjectsControls();

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                postCodeQuickSelector.ShowOnlyRefNo = true;
                txtState.Visible = true;
                txtPostOffice.Size = new System.Drawing.Size(100, 20);
                txtPostOffice.Refresh();
                parentProjectQuickSelector.Width = 220;
            }
           

            // Adds an Int32 PriceListID_Dep column to the department table before it is bound, so
            // the grid can carry a price list per department. If no earlier load call assigned
            // m_DepartmentsPL, this line throws NullReferenceException.
            m_DepartmentsPL.TableValue.Columns.Add(new DataColumn("PriceListID_Dep", System.Type.GetType("System.Int32")));
            projectDepartmentsPriceListsList.DataSource = m_DepartmentsPL.TableValue;

            projectDepartmentsPriceListsList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(projectDepartmentsPriceListsList_DataError);
            projectDepartmentsPriceListsList.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(EditingControlShowing);

            LoadClientProjectPriceLists();
 
            // The project ID is concatenated as quoted text. For ID 42 the filter is "RelateType =
            // 'Project' AND RelateID = '42'".
            attachmentsSelector.QuickFilter = "RelateType = 'Project' AND RelateID = '" + m_Project.ID.ToString() + "'";
            attachmentsSelector.ParentObject = m_Project;
            attachmentsSelector.LoadOnShow = true;

            // Same pattern for transport: the TransportZoneID column is added before binding so
            // each department row can hold a zone.
            m_Departments.TableValue.Columns.Add(new DataColumn("TransportZoneID", System.Type.GetType("System.Int32")));
            projectDepartmentsTransportList.DataSource = m_Departments.TableValue;
            projectDepartmentsTransportList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(projectDepartmentsTransportList_DataError);
            projectProductsTransportList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(projectProductsTransportList_DataError);
            projectProductsTransportList.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(projectProductsTransportList_EditingControlShowing);
            projectVehicleTypesList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(projectVehicleTypesList_DataError);
            projectVehicleTypesList.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(EditingControlShowing);



            // These loads run after the grids are bound and their DataError and
            // EditingControlShowing handlers are attached.
            LoadProjectTransportZones();
            LoadProjectProducts();
            LoadProjectVehicleTypes();
            LoadDepartments();

            LoadRestrictions();

            // The transport tab is removed when the department's business type is Simple or when
            // advanced transport is off; either condition is enough.
            if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Simple)
                this.tabControl2.TabPages.Remove(this.tpTransport);

            if (!BOLibrary.UseAdvancedPriceLists)
                this.tabControl2.TabPages.Remove(this.tpPriceLists);

            if (!EDLibrary.UseAdvancedTransport)
                this.tabControl2.TabPages.Remove(this.tpTransport);

            // Chained assignment: the vehicle type label and grid share one visibility flag, true
            // only when advanced transport and vehicle types are both in use.
            lblVehicleTypesDefinition.Visible = projectVehicleTypesList.Visible = EDLibrary.UseAdvancedTransport && BOLibrary.UseVehicleType;

            projectProductsTransportList.Height = EDLibrary.UseAdvancedTransport ? 135 : 250;

            
            SetupRequiredFields();

            LoadProjectsFilters();
            
            // Only existing projects keep the filters tab.
            if (m_Project.IsNew)
                this.tabControl2.TabPages.Remove(this.tpFilters);

            //Read appsetting ProjectMU to see unit of measure
            AppSetting projectUnit = DBAccess.GetAppSetting("ProjectMU", m_Project.DeliveredUnit.ID, null, BOLibrary.CurrentDepartment, null);
            // The setting value is parsed as an integer unit ID. A non-numeric value makes
            // int.Parse throw FormatException before IsLoaded is set.
            m_ProjectMU.Read(int.Parse(projectUnit.Value));






            // Set last so that ObjectChanged ignores change events fired while the controls are
            // still being filled.
            this.IsLoaded = true;
        }

        /// <summary>
        /// Chains to the single-argument constructor, so all loading is done before the
        /// parent-based defaults are applied.
        /// </summary>
        public ProjectEditorControl(object project, object parent) : this(project)
        {
            // In the weighing system with a Recycling department, a Client parent becomes the
            // project's Supplier. In every other case it becomes the Client.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Recycling)
            {
                if (m_Project.IsNew && parent is Client)
                    m_Project.Supplier = (Client) parent;
            }
            else
            {
                if (m_Project.IsNew && parent is Client)
                m_Project.Client = (Client) parent;
            }

            if (m_Project.IsNew && parent is Project)
                m_Project.ParentProject = (Project) parent;

            try
            {
                // With no parent object, and when not in public weighing, the client comes from
                // the active order editor if that client already exists. Any exception along that
                // chain is caught and ignored, which leaves Client unchanged.
                if (m_Project.IsNew && parent == null && !EDLibrary.PublicWeighing && !(EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditedOrder.Client.IsNew))
                    m_Project.Client = EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditedOrder.Client;
            }
            catch
            { }



            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && !EDLibrary.PublicWeighing)
            {
                // Flag tests on ClientType. Only one selector is locked: the client check wins,
                // and the supplier selector is considered only when that check fails.
                if (!(m_Project.Client.IsNew) && (m_Project.Client.ClientType & ClientType.Customer) == ClientType.Customer)
                    clientQuickSelector.Enabled = false;
                else if (!(m_Project.Supplier.IsNew) && (m_Project.Supplier.ClientType & ClientType.Supplier) == ClientType.Supplier)
                    supplierQuickSelector.Enabled = false;

                lblParentProject.Visible = parentProjectQuickSelector.Visible = label2.Visible = txtVATPercent.Visible = chkEditable.Visible = chkEmailInvoice.Visible  = false;

                // chkTaxExempt takes over the spot of the hidden chkEditable.
                chkTaxExempt.Location = chkEditable.Location;

                // Closes the gap left by the hidden parent project row. For example, with the
                // selector at Top 100 and Height 21, a control at Top 130 moves to 109. The strict
                // comparison keeps the selector itself in place.
                foreach (Control c in tpGeneral.Controls)
                    if (c.Top > parentProjectQuickSelector.Top)
                        c.Top -= parentProjectQuickSelector.Height;

            }
            // Called again because the one-argument constructor already applied the flags before
            // the layout changes above.
            SetupRequiredFields();

            this.IsLoaded = true;

            // A new project that arrives with a name already filled in is flagged dirty, so the
            // editor treats it as changed.
            if (m_Project.IsNew && !String.IsNullOrEmpty(m_Project.Name))
                m_Project.IsDirty = true;
        }
        #endregion

        #region Object <=> Control mapping
        public override void ObjectToControl()
        {
            // Builds a number format with one zero per default unit decimal. For example, 3
            // decimals give "###,###,##0.000".
            weightsFormat = "###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultUnitDecimals);

            priceListQuickSelector.ParentObject = BOLibrary.CurrentCompany;
            
            // When data isn't shared between companies, the selectors are scoped to the current
            // company through ParentObject.
            if (!EDLibrary.ShareDataBetweenCompanies)
            {
                if(BOLibrary.RestrictedTransportZones)
                    zoneKmQuickSelector.Criteria = "ID < 0";
                else
                    zoneKmQuickSelector.ParentObject = BOLibrary.CurrentCompany;


                if (!EDLibrary.ShareProductsBetweenCompanies)
                  productQuickSelector.ParentObject = BOLibrary.CurrentCompany;

                if (!EDLibrary.ShareClientsBetweenCompanies)
                {
                   clientQuickSelector.ParentObject = BOLibrary.CurrentCompany;
                   haulierQuickSelector.ParentObject = BOLibrary.CurrentCompany;
                   supplierQuickSelector.ParentObject = BOLibrary.CurrentCompany;
                }
            }

            
            txtRefNo.Text = m_Project.RefNo.ToString();
            txtName.Text = m_Project.Name;

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // In the weighing system the two address boxes are crossed: txtAddress1 shows
                // Address2. ControlToObject crosses them back, so a round trip keeps each value in
                // its own property.
                txtAddress1.Text = m_Project.Address2;
                txtAddress2.Text = m_Project.Address1;
            }
            else
            {
                txtAddress1.Text = m_Project.Address1;
                txtAddress2.Text = m_Project.Address2;

                // Runs only while lblWeb and lblEmail are in different columns. Web is hidden, SMS
                // moves to Email's place and Email moves to Web's place, taking over its tab
                // order. Afterwards lblEmail has lblWeb's location, so later calls skip this
                // block.
                if (lblWeb.Location.X != lblEmail.Location.X) //Tela web na liniji sa adresama
                {
                    lblWeb.Visible = txtWeb.Visible = false;
                    //Cell
                    lblSMS.Location = lblEmail.Location;
                    txtSMS.Location = txtEmail.Location;
                    //Cell kraj
                    lblEmail.Location = lblWeb.Location;
                    txtEmail.Location = txtWeb.Location;
                    txtEmail.Width = txtName.Width;

                    txtSMS.TabIndex = txtEmail.TabIndex;
                    txtEmail.TabIndex = txtWeb.TabIndex;
                }
            }
           

            txtPostOffice.Text = m_Project.PostOffice;
            txtTel1.Text = m_Project.Tel1;
            txtTel2.Text = m_Project.Tel2;
            txtSMS.Text = m_Project.TelSMS;
            txtFax.Text = m_Project.Fax;
            txtEmail.Text = m_Project.Email;
            txtWeb.Text = m_Project.Web;
            // txtRemarks is assigned again a few lines below with the same value.
            txtRemarks.Text = m_Project.Remarks;

            txtOrderTxt.Text = m_Project.OrderTxt;
            txtRemarks.Text = m_Project.Remarks;
            txtState.Text = m_Project.State;



            // The stored quantity is in the default unit and is converted into m_ProjectMU for
            // display. ToString uses the current culture.
            Decimal orderedQuantity = BOLibrary.WeightFromDefaultToUnit(m_Project.OrderedQuantity, m_ProjectMU);
            txtOrderedQuantity.Text = orderedQuantity.ToString();

            // Every unit label gets the symbol in brackets. For example, a symbol kg gives "[kg]".
            lblMU.Text = lblMU1.Text = lblMU2.Text = lblMU3.Text = lblMU4.Text = "[" + m_ProjectMU.Symbol + "]";

            chkAllowExceed.Checked = m_Project.AllowExceedQuantity;

            txtCode.Text = m_Project.Code;
            chkTaxExempt.Checked = m_Project.TaxExempt;
            txtVATPercent.Text = m_Project.VATPercent.ToString();
            chkEditable.Checked = m_Project.Editable;
            chkEmailInvoice.Checked = m_Project.EmailInvoice;

                             
            // A price list marked deleted is not put into the selector.
            if (!m_Project.PriceList.IsDeleted)
                priceListQuickSelector.SelectedObject = m_Project.PriceList;

            postCodeQuickSelector.SelectedObject = m_Project.PostCode;

            parentProjectQuickSelector.SelectedObject = m_Project.ParentProject;
            productQuickSelector.SelectedObject = m_Project.Product;
            clientQuickSelector.SelectedObject = m_Project.Client;
            supplierQuickSelector.SelectedObject = m_Project.Supplier;
            haulierQuickSelector.SelectedObject = m_Project.Haulier;

            // When UseProjectMU is 0, the quantity boxes use the default unit decimals. Any other
            // number leaves their masks unchanged, and a non-numeric value makes int.Parse throw.
            AppSetting projectUnit = DBAccess.GetAppSetting("UseProjectMU", 0, null, BOLibrary.CurrentDepartment, null);

            if (int.Parse(projectUnit.Value) == 0)
            {
                txtOrdered.MaskedDecimalDigits = txtOrderedQuantity.MaskedDecimalDigits = txtDelivered.MaskedDecimalDigits =
                txtMissing.MaskedDecimalDigits = txtAverage.MaskedDecimalDigits = EDLibrary.DefaultUnitDecimals;
            }

            // Uses the non-short-circuit OR. The reference number is editable for new projects, or
            // always when ReadOnlyRefNo is off.
            txtRefNo.Enabled = m_Project.IsNew | !EDLibrary.ReadOnlyRefNo;

            projectsSelector.ParentObject = m_Project;
            // Lists the rows that belong to this project. For example, ID 42 gives "ProjectID =
            // 42".
            projectsSelector.QuickFilter = "ProjectID = " + m_Project.ID.ToString();
            projectsSelector.LoadOnShow = true;

            // Selects the combo item by project type ID; the combo is filled by LoadProjectTypes
            // in the constructor.
            cmbProjectType.SelectedValue = m_Project.ProjectType.ID;

            txtKm.MaskedDecimalDigits = EDLibrary.DefaultCurrencyDecimals;

            zoneKmQuickSelector.SelectedObject = m_Project.Zone;

            try
            {
                // ZoneKm is converted with the invariant culture. Any conversion failure leaves
                // the box empty instead of stopping the load.
                txtKm.Text = Convert.ToDecimal(m_Project.ZoneKm, CultureInfo.InvariantCulture).ToString();
            }
            catch
            {
                txtKm.Text = String.Empty;
            }

            chkFixedPrice.Checked = m_Project.FixedPrice;
            chkIncludeTransport.Checked = m_Project.IncludeTransport;

            if (EDLibrary.ScheduledProductsInUse)
            {
                // txtAddress2 is narrowed to make room for the scheduled products checkbox.
                txtAddress2.Width = 226;
                chkScheduledProducts.Visible = true;

                chkScheduledProducts.Checked = m_Project.AutoAddScheduledProducts;
            }

            if(EDLibrary.UseEnvironmentalDocs)
            {
                // cmbProjectType is narrowed the same way to fit the environmental document
                // checkbox.
                cmbProjectType.Width = 226;
                chkEnvDoc.Visible = true;

                chkEnvDoc.Checked = m_Project.UniqueFlag;
            }

            dtDateTo.CustomFormat = "dd/MM/yyyy";
            // DateTime.MinValue means no end date, and the picker's check box reflects that. Value
            // is assigned only for a real date, because DateTimePicker rejects values below its
            // MinDate with ArgumentOutOfRangeException.
            dtDateTo.Checked = m_Project.ValidToDate != DateTime.MinValue;

            if(m_Project.ValidToDate != DateTime.MinValue)
                dtDateTo.Value = m_Project.ValidToDate;

            EnableChildObjectsControls();
        }

        public override void ControlToObject()
        {
            // An empty box gives 0. Any other non-numeric text makes int.Parse throw
            // FormatException.
            m_Project.RefNo = txtRefNo.Text.Length == 0 ? 0 : int.Parse(txtRefNo.Text);
            m_Project.Name = txtName.Text;

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // Reverses the address crossing done in ObjectToControl for the weighing system.
                m_Project.Address1 = txtAddress2.Text;
                m_Project.Address2 = txtAddress1.Text;
            }
            else
            {
                m_Project.Address1 = txtAddress1.Text;
                m_Project.Address2 = txtAddress2.Text;
            }

            m_Project.PostOffice = txtPostOffice.Text;
            m_Project.Tel1 = txtTel1.Text;
            m_Project.Tel2 = txtTel2.Text;
            m_Project.TelSMS = txtSMS.Text;
            m_Project.Fax = txtFax.Text;
            m_Project.Email = txtEmail.Text;
            m_Project.Web = txtWeb.Text;
            m_Project.OrderTxt = txtOrderTxt.Text;
            m_Project.Remarks = txtRemarks.Text;
            m_Project.AllowExceedQuantity = chkAllowExceed.Checked;
            m_Project.FixedPrice = chkFixedPrice.Checked;
            m_Project.IncludeTransport = chkIncludeTransport.Checked;
            m_Project.State = txtState.Text;

            // Text that isn't numeric stores zero. Otherwise the value is converted from
            // m_ProjectMU back to the default unit, the inverse of the display conversion.
            m_Project.OrderedQuantity = EDLibrary.IsNumeric(txtOrderedQuantity.Text) ? BOLibrary.WeightToDefaultMU(Decimal.Parse(txtOrderedQuantity.Text), m_ProjectMU) : Decimal.Zero;

            m_Project.Code = txtCode.Text;
            m_Project.TaxExempt = chkTaxExempt.Checked;
            // An empty box gives zero. Other text is parsed with the current culture, and
            // non-numeric text throws.
            m_Project.VATPercent = txtVATPercent.Text.Length == 0 ? Decimal.Zero : Decimal.Parse(txtVATPercent.Text);
            // Project types are keyed as "k" plus the ID. For example, ID 5 is looked up as "k5",
            // and no selection stores null.
            m_Project.ProjectType = cmbProjectType.SelectedValue != null ? (ProjectType)colProjectTypes["k" + cmbProjectType.SelectedValue.ToString()] : null;
            m_Project.AutoAddScheduledProducts = chkScheduledProducts.Checked;
            m_Project.Editable = chkEditable.Checked;
            m_Project.UniqueFlag = chkEnvDoc.Checked;
            m_Project.EmailInvoice = chkEmailInvoice.Checked;
            // An unchecked picker stores the MinValue sentinel. A checked one stores the date with
            // its time part dropped.
            m_Project.ValidToDate = dtDateTo.Checked ? dtDateTo.Value.Date : DateTime.MinValue;

            // The grid mappings run after the scalar fields have been copied.
            MapRestrictions();
            MapZonesToDepartments();
            MapPriceListsToDepartments();
        }
        #endregion

        #region Control behavioural and event methods
        /// <summary>
        /// Called by both constructors. txtAddress1 follows the PO number flag and txtAddress2
        /// follows the address flag, matching how those boxes are used in the weighing system.
        /// </summary>
        private void SetupRequiredFields()
        {
            txtCode.Required = BOLibrary.ProjectJobNumberRequired;
            txtAddress2.Required = BOLibrary.ProjectAddressRequired;
            txtAddress1.Required = BOLibrary.ProjectPONumberRequired;
            txtPostOffice.Required = BOLibrary.ProjectCityRequired;
            postCodeQuickSelector.Required = BOLibrary.ProjectZipRequired;
            txtState.Required = BOLibrary.ProjectStateRequired;
        }

        /// <summary>
        /// Shared by the field change events. Before IsLoaded it does nothing, so filling the
        /// controls doesn't write them back into the project.
        /// </summary>
        private void ObjectChanged(object sender, EventArgs e)
        {
            if (this.IsLoaded)
            {
                this.ControlToObject();

                if (this.ParentForm != null)
                    this.ParentForm.Text = this.ParentForm.Text.TrimEnd(new Char[] { '*' }) + "*";
            }            
        }
        #endregion

        #region QuickSelector events
        private void QuickSelectorValueChanged(object sender, EventArgs e)
        {
            // ControlToObject doesn't set the price list, client, supplier, product, parent
            // project or post code, so the assignment in each handler is the only thing that
            // stores the selection.
            m_Project.PriceList = (PriceList)priceListQuickSelector.SelectedObject;

            ObjectChanged(null, null);
        }

        private void PostCodeValueChanged(object sender, EventArgs e)
        {
            m_Project.PostCode = (PostCode)postCodeQuickSelector.SelectedObject;
            // Copies the post office from the chosen post code. In the weighing system the state
            // is also taken from the post code's region.
            txtPostOffice.Text = m_Project.PostCode.PostOffice;

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                txtState.Text = m_Project.PostCode.PostRegion.Name;

            ObjectChanged(null, null);
        }

        private void ParentProjectChanged(object sender, EventArgs e)
        {
            // Stores the chosen parent project and then reruns the full control-to-object copy
            // through ObjectChanged.
            m_Project.ParentProject = (Project)parentProjectQuickSelector.SelectedObject;

            ObjectChanged(null, null);
        }

        private void ProductChanged(object sender, EventArgs e)
        {
            // Stores the chosen product before the full copy.
            m_Project.Product = (Product)productQuickSelector.SelectedObject;

            ObjectChanged(null, null);
        }

        private void ClientChanged(object sender, EventArgs e)
        {
            // Stores the chosen client before the full copy.
            m_Project.Client = (Client)clientQuickSelector.SelectedObject;

            ObjectChanged(null, null);
        }

        private void SupplierChanged(object sender, EventArgs e)
        {
            // The supplier is typed as Client, like the customer selection.
            m_Project.Supplier = (Client)supplierQuickSelector.SelectedObject;

            ObjectChanged(null, null);
        }
        #endregion
    }
}
