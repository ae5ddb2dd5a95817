/*
 * Edits one Product in a Windows Forms editor control. The constructor builds the grids and combo
 * lists, hides tabs that do not fit the current department or application, and sets IsLoaded last,
 * so control events only take effect after that. ObjectToControl fills the controls from the
 * product. Every change event goes to ObjectChanged, which calls ControlToObject to copy the
 * controls back. That copy includes the department restriction rows (through MapRestrictions) and,
 * in Waste departments, the hazardous-waste transport data stored as JSON. SaveObject rejects a
 * duplicate reference number, writes the restriction rows, saves the product through the base
 * editor, and only then updates price lists and price history if the unit price changed since
 * loading.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Threading;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using System.Resources;
using TelreTia.Common.DBEngine;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.Editors.Properties;
using System.Data;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json;
using System.Linq;
using System.Drawing;

namespace TelreTia.Common.Editors
{
    public class ProductEditorControl: EditorControl
	{
        /// <summary>
        /// The product being edited, cast from the constructor argument. Every load, copy and save
        /// method in this control reads or writes it directly.
        /// </summary>
        private Product m_Product;

        /// <summary>
        /// Product group rows behind cmbProductGroup. ControlToObject turns the selected ID back
        /// into a ProductGroup by looking up the key "k" + ID, so the combo's value must be the row
        /// ID.
        /// </summary>
        private GenericCollection colProductGroups;
		private GenericCollection colProductTypes;
		/// <summary>
		/// Unit rows behind cmbUnit. When NTEP is on, LoadCombos limits them to a fixed set of IDs.
		/// ControlToObject finds the chosen Unit here by the key "k" + ID.
		/// </summary>
		private GenericCollection colUnits;
        /// <summary>
        /// Unit rows behind the second unit combo. These are a separate read from colUnits, with
        /// their own filter, and ControlToObject looks up Unit2 here.
        /// </summary>
        private GenericCollection colUnitsEx;
		/// <summary>
		/// Department rows that feed the restrictions grid. MapRestrictions takes the Department
		/// for a newly created restriction from this collection by the key "k" + ID.
		/// </summary>
		private GenericCollection colDepartments;
		/// <summary>
		/// Restriction rows stored for this product. LoadRestrictions reads them into the grid,
		/// MapRestrictions and SaveUsesCountDetails change or add rows, btnReset_Click zeroes the
		/// current department's count, and SaveObject writes the collection.
		/// </summary>
		private GenericCollection colRestrictions;
        /// <summary>
        /// Price history rows of this product, newest first. For a saved product they are bound to
        /// the history grid. UpdatePriceListAndHistory adds each new row here after writing it.
        /// </summary>
        private GenericCollection colPriceHistory;
        private GenericCollection colPriceLists;
        /// <summary>
        /// Price list details of this product. They are read only while saving a changed unit
        /// price, and each one is shifted by the price difference if the user agrees.
        /// </summary>
        private GenericCollection colPriceListDetails;
        /// <summary>
        /// The unit price as last shown or saved. UpdatePriceListAndHistory compares the current
        /// price with it to decide whether anything needs writing, then sets it to the new price.
        /// </summary>
        private decimal m_StartProductPrice;

		private System.Windows.Forms.TabControl tabControl2;
		private System.Windows.Forms.TabPage tpGeneral;
		private TelreTia.Common.UIControls.InputTextBox txtAccountNo;
		private System.Windows.Forms.Label lblAccount;
		private TelreTia.Common.UIControls.InputTextBox txtTaxExcise;
		private System.Windows.Forms.Label lblTaxExcise;
		private TelreTia.Common.UIControls.InputTextBox txtMinTotalPrice;
		private System.Windows.Forms.Label lblMinTotalPrice;
		private TelreTia.Common.UIControls.InputTextBox txtUnitPrice;
		private System.Windows.Forms.Label lblPrice;
		private TelreTia.Common.UIControls.ACComboBox cmbUnit;
		private System.Windows.Forms.Label lblUnit;
		private TelreTia.Common.UIControls.ACComboBox cmbDirection;
		private System.Windows.Forms.Label lblDirection;
		private TelreTia.Common.UIControls.ACComboBox cmbProductType;
		private System.Windows.Forms.Label lblProductType;
		private TelreTia.Common.UIControls.ACComboBox cmbProductGroup;
		private System.Windows.Forms.Label lblProductGroup;
		private TelreTia.Common.UIControls.InputTextBox txtName;
		private System.Windows.Forms.Label lblName;
		private TelreTia.Common.UIControls.InputTextBox txtRefNo;
		private System.Windows.Forms.Label lblRefNo;
		private System.Windows.Forms.TabControl tabDetails;
		private System.Windows.Forms.TabPage tpRemarks;
		private TelreTia.Common.UIControls.InputTextBox txtRemarks;
		private System.Windows.Forms.TabPage tpRestrictions;
		private System.Windows.Forms.TabPage tpTransport;
		private TelreTia.Common.UIControls.InputTextBox txtCostPrice;
		private System.Windows.Forms.Label lblCostPrice;
		private System.Windows.Forms.CheckBox chkIncludeProduct;
		private System.Windows.Forms.CheckBox chkAddProduct;
		private System.Windows.Forms.CheckBox chkUseCarRef;
		private TelreTia.Common.UIControls.ACComboBox cmbExtendedType;
        private System.Windows.Forms.Label lblProductTypeTr;
		private TelreTia.Common.UIControls.ACComboBox cmbCategory;
		private System.Windows.Forms.Label lblCategory;
		private System.Windows.Forms.CheckBox chkAutoAdd;
		private TelreTia.Common.UIControls.InputTextBox txtVAT;
		private System.Windows.Forms.Label lblVATPercent;
		protected System.Windows.Forms.DataGridView departementProductRestrictionsList;
		private System.Windows.Forms.DataGridViewTextBoxColumn ID;
		private System.Windows.Forms.DataGridViewCheckBoxColumn RecordDeleted;
		private System.Windows.Forms.TabPage tpSuppliers;
		private SelectorControl suppliersSelector;
		private TelreTia.Common.UIControls.InputTextBox txtRecipe;
		private System.Windows.Forms.Label lblRecipe;
		private TelreTia.Common.UIControls.InputTextBox txtMoistureContent;
		private System.Windows.Forms.Label lblMoistureContent;
        private System.Windows.Forms.ErrorProvider err;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private TelreTia.Common.UIControls.ACComboBox cmbUnitEx;
		private System.Windows.Forms.Label lblUnitEx;
		private System.Windows.Forms.CheckBox chkExportable;
		private System.Windows.Forms.TabPage tpDelivery;
        private TelreTia.Common.UIControls.InputTextBox txtWeighingsDone;
        private System.Windows.Forms.Label lblWeighingsDone;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Label lblWeighingsTrigger;
        private System.Windows.Forms.NumericUpDown nupWeighingsWarning;
        private TelreTia.Common.UIControls.InputTextBox txtWholesaleThreshold;
        private CheckBox chkUseWholesale;
        private Label lblThresholdUnit;
		private System.Windows.Forms.TabPage tpAttachments;
		private SelectorControl attachmentsSelector;
		private System.Windows.Forms.Label label3;
		private TelreTia.Common.UIControls.InputTextBox txtImpuritiesContent;
		private System.Windows.Forms.Label lblImpuritiesContent;
        /// <summary>
        /// Whether the last header click checked every restriction row. It starts false, so the
        /// first click on the Restricted header checks all rows and the next click clears them.
        /// </summary>
        private bool m_AllRestricted = false;
		private System.Windows.Forms.TabPage tpPriceHistory;
		protected System.Windows.Forms.DataGridView productPriceHistoryList;
		private System.Windows.Forms.TabPage tpQuickBooks;
		private TelreTia.Common.UIControls.InputTextBox txtQBAssetAccount;
		private TelreTia.Common.UIControls.InputTextBox txtQBIncomeAccount;
		private TelreTia.Common.UIControls.InputTextBox txtQBCOGSAccount;
		private System.Windows.Forms.Label lblQBAssetAccount;
		private System.Windows.Forms.Label lblQBIncomeAccount;
		private System.Windows.Forms.Label lblQBCOGSAccount;
        private CheckBox chkScheduledAutoAdd;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private CheckBox chkPriceOnSecondUnit;
        private CheckBox chkInventoryProduct;
        private CheckBox chkPrintTicket;
        private System.Windows.Forms.TabPage tpAgriculture;
		private System.Windows.Forms.Label lblShrinkFactor;
		private System.Windows.Forms.Label lblBaseMoisture;
		private System.Windows.Forms.Label lblPoundsPerBushel;
		private TelreTia.Common.UIControls.InputTextBox txtShrinkFactor;
		private TelreTia.Common.UIControls.InputTextBox txtBaseMoisture;
		private TelreTia.Common.UIControls.InputTextBox txtPoundsPerBushel;
        private ToolTip toolTip;
        private InputTextBox txtCode;
        private Label lblCode;
        private CheckBox chkCEMark;
		private System.Windows.Forms.TabPage tpImage;
		private System.Windows.Forms.PictureBox pbProductImage;
        private Label lbl_TaxExempt;
        private CheckBox chkBox_TaxExempt;
        private Label lblQtyExceeds;
        private InputTextBox txtBulkPrice;
		private TabPage tpHWTransport;
		private ACComboBox cboADRClass;
		private CheckBox chkPGIII;
		private CheckBox chkPGII;
		private Label lblPackingGroup;
		private CheckBox chkPGI;
		private CheckBox chkPGNone;
		private Label lblADRClass;
		private CheckBox chkIMDG;
		private CheckBox chkRID;
		private Label lblClassification;
		private CheckBox chkADR;
		private CheckBox chkNotClassified;
		private InputTextBox txtUNNumber;
		private Label lblUNNumber;
        /// <summary>
        /// Designer container that owns the error provider and tool tip. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order of calls matters. The grids get their columns before data is bound, the combos
        /// get their lists before any value is selected, and LoadRestrictions runs after
        /// LoadDepartments so there are grid rows to mark.
        /// </summary>
        public ProductEditorControl(object product) : base(product)
        {
            InitializeComponent();

            m_Product = (Product)product;
            // PrepareGrid adds the colRestricted, colRemarks, colA1A3 and colC1C3 columns.
            // LoadRestrictions writes into those cells by name, so this call must come before it.
            PrepareGrid();
            PreparePriceHistoryGrid();
            PrepairLayout();
            // The combos need their data sources before cmbUnit.SelectedValue is set below and
            // before ObjectToControl selects the product's values.
            LoadCombos();
            LoadDepartments();
            // Each grid row is matched to a restriction row through its hidden ID cell. That cell
            // only holds a value once LoadDepartments has bound the department rows.
            LoadRestrictions();
            // For a new product this leaves the history grid unbound, since there is no product ID
            // to filter by yet.
            LoadPriceHistory();

            // Required fields
            cmbProductGroup.Required = cmbProductType.Required = m_Product.Category == ProductCategory.Product;
            // Group and type are required only for plain products. The extended type is required
            // only for transport and service categories.
            cmbExtendedType.Required = m_Product.Category > ProductCategory.Product;

            // Preselects the current measurement unit. ObjectToControl replaces it with the
            // product's own unit when that unit is not new.
            cmbUnit.SelectedValue = BOLibrary.CurrentMU.ID;

            // Suppliers
            suppliersSelector.ParentObject = m_Product;
            // The suppliers list is only read from the database when the tab is shown, not while
            // the editor is being built.
            suppliersSelector.LoadOnShow = true;

            //Attachments
			attachmentsSelector.QuickFilter = @"RelateType = 'Product' AND RelateID = '" + m_Product.ID.ToString() + "'";
			// The attachment filter uses the product ID as it is at construction. Attachments are
			// listed by relate type "Product" and that ID.
			attachmentsSelector.ParentObject = m_Product;
			attachmentsSelector.LoadOnShow = true;

            // Disable/Hide some Tabs - Suppliers
            if (!(BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Quarry &
                BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.Concrete))
                tabDetails.TabPages.Remove(tpSuppliers);

            // Disable/Hide some Tabs - Delivery
            if (!BOLibrary.UseProductDeliveryTrigger)
                tabDetails.TabPages.Remove(tpDelivery);

            // Disable/Hide some Tabs - HWTransport
            if (BOLibrary.CurrentDepartment.BusinessType != BusinessTypes.Waste)
                tabDetails.TabPages.Remove(tpHWTransport);
            else
            {
				// Only Waste departments fill the ADR class list. Nothing is preselected until
				// LoadHWTransport finds a stored class.
				cboADRClass.Items.Clear();
				// Fills the ADR class combo from the ADRClasses enum with localized texts.
				// UpdateHWTransport and LoadHWTransport both read each item's Tag, with its "ADR"
				// prefix stripped.
				EDLibrary.LoadComboFromEnumLocalized(ref cboADRClass, typeof(ADRClasses));
				cboADRClass.SelectedIndex = -1;
            }

			// Disable/Hide some Tabs - Agriculture
			if (BOLibrary.CurrentDepartment.BusinessType != BusinessTypes.AgriCentral)
				tabDetails.TabPages.Remove(tpAgriculture);

            // This also decides whether the reference number can be edited.
            // ProductEditorControl_ObjectSaved calls it again so the controls follow the product's
            // new saved state.
            EnableChildObjectsControls();

            // Disable/Hide some Tabs
            tabDetails.TabPages.Remove(tpTransport);

			// QuickBooks

			if(EDLibrary.CurrentApplication != TelreTiaApplications.WeighingSystem)
			{
				// The accounting tab is kept only in the weighing system. Every other application
				// removes it and shows the CE mark check box instead.
				tabDetails.TabPages.Remove(tpQuickBooks);
                chkCEMark.Visible = true;
			}

            //Norwegian resolution issues
            if(Thread.CurrentThread.CurrentUICulture.Name== "nb-NO")
            {
                // The name box becomes two lines (32 px high). Controls below it move down 12 px,
                // and check boxes 9 px, to make room.
                txtName.Multiline = true;
                txtName.Height = 32;
                foreach(Control c in tpGeneral.Controls)
                {
                    // A control counts as below the name box when its Top is greater than
                    // txtName.Top. Labels, text boxes and combos move 12 px and check boxes move 9
                    // px.
                    if((c is Label | c is TextBox | c is ComboBox) & c.Top > txtName.Top)
                        c.Top += 12;

                    if((c is CheckBox) & c.Top > txtName.Top)
                        c.Top += 9;
                }
            }

            // New products take their VAT percent from the MVAFactor application setting. The
            // value is converted with Convert.ToDecimal, so a setting that cannot be read as a
            // number throws here.
            if((product as Product).IsNew)
            {
                (product as Product).VATPercent = Convert.ToDecimal(DBAccess.GetAppSetting("MVAFactor", 25, null, null, null).Value);
            }
            // Until IsLoaded is set, ObjectChanged ignores control events. Filling the controls
            // during construction therefore neither copies values back nor marks the form as
            // changed.
            IsLoaded = true;
        }

        /// <summary>
        /// Runs the single-argument constructor first, so all lists, grids and tab choices already
        /// exist before the company is applied.
        /// </summary>
        public ProductEditorControl(object product, object company) : this(product)
        {
            // Only a new product takes the company passed in. An existing product keeps the
            // company it was loaded with.
            if(m_Product.IsNew)
                m_Product.Company = (Company)company;

            IsLoaded = true;

            // A product passed in with a name already set is synced from the controls once, so the
            // object matches what the editor shows.
            if(!string.IsNullOrEmpty(m_Product.Name))
                ControlToObject();

            // ControlToObject above may have marked an existing product dirty just by reading the
            // controls back. Only a new product stays dirty.
            if(!m_Product.IsNew)
                m_Product.IsDirty = false;
        }

        #region Editor Implementation

        /// <summary>
        /// Copies every product field into its control. Each assignment raises a change event, and
        /// ObjectChanged ignores those events until IsLoaded is true.
        /// </summary>
        public override void ObjectToControl()
        {
            // This snapshot is the baseline for UpdatePriceListAndHistory. A later save only
            // writes history and price list changes when the price differs from it.
            m_StartProductPrice = m_Product.UnitPrice;
            txtRefNo.Text = m_Product.RefNo.ToString();
            txtName.Text = m_Product.Name;
            txtRemarks.Text = m_Product.Remarks;
            // The same text box holds the waste code in licensed Waste departments and the recipe
            // elsewhere. ControlToObject and UpdateLanguage must use the same condition.
            txtRecipe.Text = (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Waste && EDLibrary.LicenseHazardousWasteEnabled) ? m_Product.WasteCode : m_Product.Recipe;
            txtCode.Text = m_Product.Code;
            // Decimals are formatted with the current culture. ControlToObject reads them back
            // with decimal.TryParse under the same culture, so the text survives the round trip.
            txtUnitPrice.Text = (m_Product.UnitPrice).ToString();
            txtMinTotalPrice.Text = (m_Product.MinTotalPrice).ToString();
            txtTaxExcise.Text = (m_Product.TaxExcise).ToString();
            txtCostPrice.Text = (m_Product.CostPrice).ToString();
            txtBulkPrice.Text = (m_Product.BulkPrice).ToString();
            txtVAT.Text = (m_Product.VATPercent).ToString();
            txtAccountNo.Text = (m_Product.AccountNo);
            chkUseCarRef.Checked = m_Product.UseCarRef;
            chkAddProduct.Checked = m_Product.AddProduct;
            chkIncludeProduct.Checked = m_Product.IncludeProduct;
            chkAutoAdd.Checked = m_Product.AutoAddProduct;
            txtMoistureContent.Text = m_Product.HumidityPercent.ToString();
            txtImpuritiesContent.Text = m_Product.ImpuritiesPercent.ToString();
            // New products start with export, inventory and ticket printing switched on.
            chkExportable.Checked = m_Product.IsNew | m_Product.Exportable;
			chkUseWholesale.Checked = m_Product.UseThreshold;
			txtWholesaleThreshold.Text = m_Product.PriceThreshold.ToString();
            chkScheduledAutoAdd.Checked = m_Product.AutoAddBySchedule;
            chkPriceOnSecondUnit.Checked = m_Product.PriceOnSecondUnit;
            chkInventoryProduct.Checked = m_Product.IsNew | m_Product.InventoryProduct;
            chkPrintTicket.Checked = m_Product.IsNew | m_Product.PrintTicket;
            chkCEMark.Checked = m_Product.CEMark;
            chkBox_TaxExempt.Checked = m_Product.TaxExempt;

            // An empty or null path shows the built-in placeholder image. Any other path is loaded
            // by the picture box from that location.
            if (m_Product.ProductImagePath == string.Empty || m_Product.ProductImagePath == null)
            {
                pbProductImage.Image = Resources.NoImageSelected;
            }

            else
            {
                pbProductImage.ImageLocation = m_Product.ProductImagePath;
            }

            // Quickbooks Accounts
            txtQBCOGSAccount.Text = m_Product.QBCOGSAccount;
			txtQBIncomeAccount.Text = m_Product.QBIncomeAccount;
			txtQBAssetAccount.Text = m_Product.QBAssetAccount;
			
            // The agriculture values are always shown with two decimals, whatever precision they
            // are stored with.
            txtPoundsPerBushel.Text = m_Product.PoundsPerBushel.ToString("0.00");
			txtShrinkFactor.Text = m_Product.ShrinkFactor.ToString("0.00");
			txtBaseMoisture.Text = m_Product.BaseMoisture.ToString("0.00");

            // Related objects that are new, meaning not chosen yet, leave their combo unchanged.
            // The constructor's defaults or an empty selection stay in place.
            if (!m_Product.ProductGroup.IsNew) cmbProductGroup.SelectedValue = m_Product.ProductGroup.ID;
            if (!m_Product.ProductType.IsNew) cmbProductType.SelectedValue = m_Product.ProductType.ID;
            if (!m_Product.Unit.IsNew) cmbUnit.SelectedValue = m_Product.Unit.ID;
            if (!m_Product.Unit.IsNew) cmbUnitEx.SelectedValue = m_Product.Unit2.ID;
            // Direction is stored as the item value 1, 2 or 3 of cmbDirection, as built in
            // LoadCombos.
            cmbDirection.SelectedValue = m_Product.Direction;
            // The category is selected by its integer value. This matches the 0, 1 and 2 items
            // LoadCombos puts in cmbCategory.
            cmbCategory.SelectedValue = (int)m_Product.Category;
            // CalcFormulaId packs category and extended type as category * 100 + type, so the
            // modulo recovers the type. Example: a service (category 2) with type 4 is stored as
            // 204, and 204 % 200 = 4. Plain products always show type 0.
            cmbExtendedType.SelectedValue = m_Product.Category == ProductCategory.Product ? 0 : m_Product.CalcFormulaId % ((int)m_Product.Category * 100);

            // The threshold box is only editable while wholesale pricing is checked, and only in
            // the weighing system. ObjectChanged repeats this.
            if(EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
				if(chkUseWholesale.Checked)
					txtWholesaleThreshold.Enabled = true;
				else
					txtWholesaleThreshold.Enabled = false;

            if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Waste && EDLibrary.LicenseHazardousWasteEnabled)
            {
                // The waste code label only becomes a link when EWL.xml sits in the application
                // folder.
                if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"EWL.xml"))
                {
                    lblRecipe.Font = new Font(lblRecipe.Font, FontStyle.Underline);
                    lblRecipe.ForeColor = Color.Blue;
                    lblRecipe.Cursor = Cursors.Hand;
                    // ObjectToControl can run more than once. Detaching first stops the EWL dialog
                    // from opening several times per click.
                    lblRecipe.Click -= new EventHandler(Recipe_Click);
                    lblRecipe.Click += new EventHandler(Recipe_Click);
                }
            }

            // Shows or hides the product type combo and the transport tab for the category just
            // selected.
            CheckCategory();

            // LoadHWTransport needs the ADR class list, which the constructor only fills for Waste
            // departments. The same condition is used here.
            if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Waste)
                LoadHWTransport();
        }

        /// <summary>
        /// Reads every control into m_Product. ObjectChanged runs this on each edit, and the
        /// two-argument constructor runs it once when the product already has a name.
        /// </summary>
        public override void ControlToObject()
        {
            try
            {
                // An empty reference becomes 0. The Digit mask on txtRefNo limits the text to
                // digits before it is parsed.
                m_Product.RefNo = txtRefNo.Text.Length == 0 ? 0 : long.Parse(txtRefNo.Text);
                m_Product.Name = txtName.Text;
                m_Product.Remarks = txtRemarks.Text;
                if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Waste && EDLibrary.LicenseHazardousWasteEnabled)
                    m_Product.WasteCode = txtRecipe.Text;
                else
                    m_Product.Recipe = txtRecipe.Text;

                m_Product.Code = txtCode.Text;
                // One variable receives every TryParse result below. Each field takes it only when
                // its own parse succeeded.
                decimal parsed;
                // Text that does not parse as a decimal is stored as zero, not rejected.
                m_Product.UnitPrice = decimal.TryParse(txtUnitPrice.Text, out parsed) ? parsed : decimal.Zero;
                m_Product.VATPercent = decimal.TryParse(txtVAT.Text, out parsed) ? parsed : decimal.Zero;
                m_Product.CostPrice = decimal.TryParse(txtCostPrice.Text, out parsed) ? parsed : decimal.Zero;
                m_Product.BulkPrice = decimal.TryParse(txtBulkPrice.Text, out parsed) ? parsed : decimal.Zero;
                m_Product.MinTotalPrice = decimal.TryParse(txtMinTotalPrice.Text, out parsed) ? parsed : decimal.Zero;
                m_Product.TaxExcise = decimal.TryParse(txtTaxExcise.Text, out parsed) ? parsed : decimal.Zero;
                m_Product.HumidityPercent = decimal.TryParse(txtMoistureContent.Text, out parsed) ? parsed : decimal.Zero;
                m_Product.ImpuritiesPercent = decimal.TryParse(txtImpuritiesContent.Text, out parsed) ? parsed : decimal.Zero;
                m_Product.PriceThreshold = decimal.TryParse(txtWholesaleThreshold.Text, out parsed) ? parsed : decimal.Zero;
                m_Product.AccountNo = txtAccountNo.Text;
                m_Product.UseCarRef = chkUseCarRef.Checked;
                m_Product.AddProduct = chkAddProduct.Checked;
                m_Product.IncludeProduct = chkIncludeProduct.Checked;
                m_Product.AutoAddProduct = chkAutoAdd.Checked;
                m_Product.Exportable = chkExportable.Checked;
                m_Product.UseThreshold = chkUseWholesale.Checked;
                m_Product.AutoAddBySchedule = chkScheduledAutoAdd.Checked;
                // Pricing on the second unit is only kept while a second unit is chosen.
                m_Product.PriceOnSecondUnit = chkPriceOnSecondUnit.Checked & !m_Product.Unit2.IsNew;
                m_Product.InventoryProduct = chkInventoryProduct.Checked;
                m_Product.PrintTicket = chkPrintTicket.Checked;
                m_Product.CEMark = chkCEMark.Checked;
                m_Product.TaxExempt = chkBox_TaxExempt.Checked;
                // VAT stays stored while tax exempt. Only the input is locked.
                txtVAT.Enabled = !chkBox_TaxExempt.Checked;

				// Quickbooks Accounts
				m_Product.QBCOGSAccount = txtQBCOGSAccount.Text;
				m_Product.QBIncomeAccount = txtQBIncomeAccount.Text;
				m_Product.QBAssetAccount = txtQBAssetAccount.Text;

				m_Product.ShrinkFactor = decimal.TryParse(txtShrinkFactor.Text, out parsed) ? parsed : decimal.Zero;
				m_Product.PoundsPerBushel = decimal.TryParse(txtPoundsPerBushel.Text, out parsed) ? parsed : decimal.Zero;
				m_Product.BaseMoisture = decimal.TryParse(txtBaseMoisture.Text, out parsed) ? parsed : decimal.Zero;

                // An empty combo stores null. Otherwise the selected ID is turned into a
                // collection key, so ID 7 reads the object at "k7".
                m_Product.ProductGroup = cmbProductGroup.SelectedValue == null ? null : (ProductGroup)colProductGroups["k" + cmbProductGroup.SelectedValue.ToString()];
                m_Product.ProductType = cmbProductType.SelectedValue == null ? null : (ProductType)colProductTypes["k" + cmbProductType.SelectedValue.ToString()];
                m_Product.Unit = cmbUnit.SelectedValue == null ? null : (Unit)colUnits["k" + cmbUnit.SelectedValue.ToString()];
                m_Product.Unit2 = cmbUnitEx.SelectedValue == null ? null : (Unit)colUnitsEx["k" + cmbUnitEx.SelectedValue.ToString()];
                // With no direction chosen, 3 (in and out) is used.
                m_Product.Direction = cmbDirection.SelectedValue == null ? 3 : Convert.ToInt32(cmbDirection.SelectedValue);
                // With no category chosen, the product falls back to the plain Product category.
                // The calculation formula line below then stores 0 as well.
                m_Product.Category = cmbCategory.SelectedValue == null ? ProductCategory.Product : (ProductCategory)cmbCategory.SelectedValue;
                // Inverse of the decoding in ObjectToControl: category 1 with extended type 3
                // gives 103. A Product category (0) or no selection always stores 0, whatever the
                // extended type combo holds.
                m_Product.CalcFormulaId = cmbCategory.SelectedValue == null || (int)cmbCategory.SelectedValue == 0 ? 0 : (int)cmbCategory.SelectedValue * 100 + (cmbExtendedType.SelectedValue == null ? 0 : (int)cmbExtendedType.SelectedValue);
                // Copies the restrictions grid into colRestrictions on every edit. It also
                // refreshes the weighings count shown on the delivery tab.
                MapRestrictions();

                // Required fields
                cmbProductGroup.Required = cmbProductType.Required = m_Product.Category == ProductCategory.Product;
                cmbExtendedType.Required = m_Product.Category > ProductCategory.Product;

                // The check box for pricing on the second unit is only shown once a second unit is
                // chosen. This matches the rule applied to PriceOnSecondUnit above.
                chkPriceOnSecondUnit.Visible = !m_Product.Unit2.IsNew;
				// The inventory check box is only shown when inventory is in use. Its value is
				// copied to the product either way.
				chkInventoryProduct.Visible = EDLibrary.UseInventory;
                
                // This must run after the QuickBooks accounts are copied above. Otherwise the
                // asset account text box would overwrite the JSON that UpdateHWTransport writes
                // into the same field.
                if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Waste)
                    UpdateHWTransport();

            }
			catch (Exception ex)
            {
                // Errors while reading the controls are shown to the user and not rethrown. The
                // object may be left partly updated.
                MessageBox.Show(ex.ToString());
            }
        }

		/// <summary>
		/// Builds a transport record from the hazardous-waste tab's check boxes, UN number and ADR
		/// class.
		/// </summary>
		private void UpdateHWTransport()
		{
			// The ADR class is stored as the selected item's Tag with "ADR" removed. With nothing
			// selected, the class is stored as null.
			ProductHWTransport hwt = new ProductHWTransport
			{
				ADR = chkADR.Checked,
				RID = chkRID.Checked,
				IMDG = chkIMDG.Checked,
				NoClass = chkNotClassified.Checked,
				UNnr = txtUNNumber.Text,
				EmbGrI = chkPGI.Checked,
				EmbGrII = chkPGII.Checked,
				EmbGrIII = chkPGIII.Checked,
				EmbGrIngen = chkPGNone.Checked,
				ADRClass = cboADRClass.SelectedItem == null ? null : ((ACComboBoxItem)cboADRClass.SelectedItem).Tag.ToString().Replace("ADR", string.Empty)
			};

			// The hazardous-waste transport data is stored as indented JSON in the QBAssetAccount
			// field. In Waste departments that field therefore never holds an account text after
			// this runs.
			m_Product.QBAssetAccount = JsonConvert.SerializeObject(hwt, Formatting.Indented);
		}

        private void LoadHWTransport()
        {
            // Reads back the JSON written by UpdateHWTransport from QBAssetAccount. A null result
            // leaves the transport controls as they were.
            ProductHWTransport hwt = null;
            // JSON errors are swallowed. A QBAssetAccount holding plain account text, rather than
            // JSON, leaves the transport controls unchanged.
            try
            {
                if (!string.IsNullOrEmpty(m_Product.QBAssetAccount))
                    hwt = JsonConvert.DeserializeObject<ProductHWTransport>(m_Product.QBAssetAccount);
            }
            catch (JsonException)
            {
            }
			if (hwt != null)
			{
				chkADR.Checked = hwt.ADR;
				chkRID.Checked = hwt.RID;
				chkIMDG.Checked = hwt.IMDG;
				chkNotClassified.Checked = hwt.NoClass;
				txtUNNumber.Text = hwt.UNnr;
				chkPGI.Checked = hwt.EmbGrI;
				chkPGII.Checked = hwt.EmbGrII;
				chkPGIII.Checked = hwt.EmbGrIII;
				chkPGNone.Checked = hwt.EmbGrIngen;

				// The selection is cleared first. If no item matches the stored class, the combo
				// shows none rather than the previous product's class.
				cboADRClass.SelectedIndex = -1;
				foreach (ACComboBoxItem item in cboADRClass.Items)
				{
					// Tags are compared without their "ADR" prefix, matching how UpdateHWTransport
					// stores them. Dots in the stored class are ignored, so a stored value written
					// with a dot still matches a tag without one. A null stored class selects
					// nothing.
					if (hwt.ADRClass != null && item.Tag.ToString().Replace("ADR", string.Empty) == hwt.ADRClass.Replace(".", string.Empty))
					{
						cboADRClass.SelectedItem = item;
						break;
					}
				}
			}
        }

        /// <summary>
        /// The order of steps matters. The reference check comes first, then the restriction rows,
        /// then the product itself, and the price follow-up runs only after a successful product
        /// save.
        /// </summary>
        public override bool SaveObject()
        {

            // The duplicate reference check runs before anything is written. A duplicate leaves
            // the database untouched.
            if(EDLibrary.DuplicatedRefNo(Editors.Products, m_Product, txtRefNo.Text))
            {
                MessageBox.Show(Resources.ReferenceNumberDuplicated, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Returning false reports that nothing was saved. The restriction rows are not
                // written in this case either.
                return false;
            }

            // For an existing product without a row for the current department, this adds a
            // flagged row that holds only the trigger value.
            SaveUsesCountDetails();

            // SaveUsesCountDetails must run first, so the current department's trigger row is part
            // of what gets written.
            colRestrictions.WriteCollection();

            // Price lists and history are written after base.SaveObject, so a new product already
            // has its ID. Nothing is written for them when that save fails.
            bool saved = base.SaveObject();
            if(saved)
                UpdatePriceListAndHistory();
            return saved;
        }

        /// <summary>
        /// The checks read m_Product, not the text boxes, so they see what ControlToObject last
        /// copied. Text that failed to parse has already become 0 and passes the range checks.
        /// </summary>
        public override bool ValidateInput()
        {
            bool valid = true;
            
			// Moisture, impurities and VAT must each lie in 0..100 inclusive.
			if(m_Product.HumidityPercent < 0 | m_Product.HumidityPercent > 100)
            {
                // Each field shows its own error icon. Setting an empty message clears the icon
                // when the value is valid again.
                err.SetError(txtMoistureContent, Resources.InvalidInput);
                valid = false;
            }
			else
				err.SetError(txtMoistureContent, "");

			if(m_Product.ImpuritiesPercent < 0 | m_Product.ImpuritiesPercent > 100)
			{
				err.SetError(txtImpuritiesContent, Resources.InvalidInput);
				valid = false;
			}
			else
				err.SetError(txtImpuritiesContent, "");

			if(m_Product.VATPercent < 0 | m_Product.VATPercent > 100)
			{
				err.SetError(txtVAT, Resources.InvalidInput);
				valid = false;
			}
			else
				err.SetError(txtVAT, "");
			
            // Code uniqueness is only enforced outside the weighing system, for non-empty codes,
            // and not when the remote order source is RemoteOrderKeystoneV2.
            if (EDLibrary.CurrentApplication != TelreTiaApplications.WeighingSystem && !string.IsNullOrEmpty(m_Product.Code) && (EDLibrary.CurrentRemoteOrder == null || !(EDLibrary.CurrentRemoteOrder is RemoteOrderKeystoneV2)))
            {
				// Single quotes are doubled so a code containing an apostrophe stays one SQL
				// literal. "ID <>" stops the product from clashing with itself.
				if(Engine.Exists("Products","RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND ID <> " + m_Product.ID.ToString() + " AND Code = '" + m_Product.Code.Replace("'", "''") + "'" ))
				{
					err.SetError(txtCode, Resources.InvalidInput);
					valid = false;
				}
				else
					err.SetError(txtCode, "");
			}           

            // A non-short-circuit & lets base validation run and set its own errors even when a
            // check here failed.
            return valid & base.ValidateInput();
        }

        #endregion
        #region Private methods

        /// <summary>
        /// The shared handler for most control change events. It keeps the enabled state, the
        /// category tabs, the product object and the unsaved-changes marker in step with the
        /// controls.
        /// </summary>
        private void ObjectChanged(object sender, EventArgs e)
        {
            if(IsLoaded)
            {
				if(EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
					if(chkUseWholesale.Checked)
						txtWholesaleThreshold.Enabled = true;
					else
						txtWholesaleThreshold.Enabled = false;

                // CheckCategory runs before ControlToObject, so clearing chkAutoAdd for a plain
                // product is copied to AutoAddProduct in the same pass.
                CheckCategory();

                // Every change copies the whole form back, not just the control that raised the
                // event.
                ControlToObject();

                // Trimming before appending keeps exactly one trailing asterisk after repeated
                // changes.
                if(ParentForm != null)
                    ParentForm.Text = ParentForm.Text.TrimEnd('*') + "*";
            }
        }

        private void CheckCategory()
        {
            // Category value 0 is the plain product, and only it uses the product type combo.
            cmbProductType.Visible = lblProductType.Visible = cmbCategory.SelectedValue == null || (int)cmbCategory.SelectedValue == 0;

            if(cmbCategory.SelectedValue == null || (int)cmbCategory.SelectedValue == 0)
            {
                // The Contains check lets this run on every change without failing once the tab is
                // already gone.
                if(tabDetails.TabPages.Contains(tpTransport))
                    tabDetails.TabPages.Remove(tpTransport);

                // Switching back to a plain product clears auto add, since that option sits on the
                // transport tab, which is then hidden.
                chkAutoAdd.Checked = false;
            }
            else
            {
                // TabPages.Add appends, so after the category is switched back and forth the
                // transport tab shows last in the row of tabs.
                if(!tabDetails.TabPages.Contains(tpTransport))
                    tabDetails.TabPages.Add(tpTransport);
            }

        }

        /// <summary>
        /// Fills every combo list. LoadExtendedTypes reads the product's unit symbol, so it needs
        /// m_Product.Unit to be available for saved products.
        /// </summary>
        private void LoadCombos()
        {
            LoadProductGroups();
            LoadProductTypes();
            LoadExtendedTypes();

            if (EDLibrary.UseNTEP)
            {
                colUnits = new GenericCollection("Units");
                // With NTEP on, the unit list is limited to this fixed set of IDs.
                colUnits.Criteria = "RecordDeleted = 0 AND ID IN (1,2,3,6,7,8,9,12,14)";
                colUnits.OrderBy = "Name";
                colUnits.ReadCollection();
            }
            else
            {
                colUnits = new GenericCollection("Units");
                colUnits.Criteria = "RecordDeleted = 0";
                colUnits.OrderBy = "Name";
                colUnits.ReadCollection();
            }

            // The unit table is shown by Name and valued by ID. ControlToObject depends on that ID
            // to look up the Unit object.
            cmbUnit.DataSource = colUnits.TableValue;
            cmbUnit.DisplayMember = "Name";
            cmbUnit.ValueMember = "ID";

            colUnitsEx = new GenericCollection("Units");
            // The second unit only offers units with Category > 0. Nothing is preselected.
            colUnitsEx.Criteria = "RecordDeleted = 0 AND Category > 0";
            colUnitsEx.OrderBy = "Name";
            colUnitsEx.ReadCollection();

            cmbUnitEx.DataSource = colUnitsEx.TableValue;
            cmbUnitEx.DisplayMember = "Name";
            cmbUnitEx.ValueMember = "ID";
            cmbUnitEx.SelectedIndex = -1;

            // The direction items carry values 1 to 3. ControlToObject stores 3 when nothing is
            // selected.
            ArrayList colDirection = new ArrayList();
            colDirection.Add(new ACComboBoxItem(1, Resources.In));
            colDirection.Add(new ACComboBoxItem(2, Resources.Out));
            colDirection.Add(new ACComboBoxItem(3, Resources.InOut));

            cmbDirection.DataSource = colDirection;


            // Category item values 0 to 2 are cast straight to ProductCategory in ControlToObject,
            // so they must match the enum's numbers.
            ArrayList colCategory = new ArrayList();
            colCategory.Add(new ACComboBoxItem(0, Resources.Product));
            colCategory.Add(new ACComboBoxItem(1, Resources.Transport));
            colCategory.Add(new ACComboBoxItem(2, Resources.Service));

            cmbCategory.DataSource = colCategory;
        }

        /// <summary>
        /// Reads the product types, limited to the current company unless data or products are
        /// shared between companies.
        /// </summary>
        private void LoadProductTypes()
		{
            colProductTypes = new GenericCollection("QuickProductTypes");
            colProductTypes.Criteria = "RecordDeleted = 0";
            if(!EDLibrary.ShareDataBetweenCompanies & !EDLibrary.ShareProductsBetweenCompanies)
                colProductTypes.Criteria += " AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();

            if(EDLibrary.CurrentApplication != TelreTiaApplications.WeighingSystem)
                colProductGroups.OrderBy = "Name";
            else
                colProductGroups.OrderBy = "RefNo";

            // The types are shown by QuickDescription and valued by ID. ControlToObject looks the
            // chosen type up by that ID.
            colProductTypes.ReadCollection();
            cmbProductType.DataSource = colProductTypes.TableValue;
            cmbProductType.DisplayMember = "QuickDescription";
            cmbProductType.ValueMember = "ID";
        }

        /// <summary>
        /// Reads the product groups, limited to the current company unless sharing is on.
        /// cmbProductGroup_AddNewItem calls this again to rebind the combo after a new group is
        /// added.
        /// </summary>
        private void LoadProductGroups()
		{
            colProductGroups = new GenericCollection("QuickProductGroups");
            colProductGroups.Criteria = "RecordDeleted = 0";
            if(!EDLibrary.ShareDataBetweenCompanies & !EDLibrary.ShareProductsBetweenCompanies)
                colProductGroups.Criteria += " AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();

            // Groups are listed by name outside the weighing system and by reference number inside
            // it.
            if(EDLibrary.CurrentApplication != TelreTiaApplications.WeighingSystem)
                colProductGroups.OrderBy = "Name";
            else
                colProductGroups.OrderBy = "RefNo";

            colProductGroups.ReadCollection();
            cmbProductGroup.DataSource = colProductGroups.TableValue;
            cmbProductGroup.DisplayMember = "QuickDescription";
            cmbProductGroup.ValueMember = "ID";
        }

		/// <summary>
		/// The extended types list is built in code rather than read from the database. Its labels
		/// combine the default currency symbol with the product's unit symbol, so with symbols "$"
		/// and "t" the first item reads "1 $ / t".
		/// </summary>
		private void LoadExtendedTypes()
		{
			string currencySymbol = EDLibrary.DefaultCurrencySymbol;
            // A new product has no unit yet, so the current measurement unit's symbol is used.
            string muSymbol = m_Product.IsNew ? BOLibrary.CurrentMU.Symbol : m_Product.Unit.Symbol;
			ArrayList colExtended = new ArrayList();
			// Item values run 0 to 5, while their labels are numbered 1 to 6. A saved
			// CalcFormulaId uses the value, not the label number.
			colExtended.Add(new ACComboBoxItem(0, "1 " + currencySymbol + " / " + muSymbol));
			colExtended.Add(new ACComboBoxItem(1, "2 " + currencySymbol + " / " + Resources.Count.ToLower()));
			colExtended.Add(new ACComboBoxItem(2, "3 " + currencySymbol));
			colExtended.Add(new ACComboBoxItem(3, "4 " + currencySymbol + " / " + Resources.Km + " / " + muSymbol));
			colExtended.Add(new ACComboBoxItem(4, "5 " + "%" + " / " + currencySymbol));
            colExtended.Add(new ACComboBoxItem(5, "6 " + currencySymbol + " / " + Resources.Daily));

			// The combo shows these items directly. ObjectToControl and ControlToObject move
			// between their values and CalcFormulaId.
			cmbExtendedType.DataSource = colExtended;
		}

        private void EnableChildObjectsControls()
        {
            suppliersSelector.Enabled = !m_Product.IsNew;
            // Suppliers need a saved product. The reference number stays editable for new products
            // or when ReadOnlyRefNo is off.
            txtRefNo.Enabled = m_Product.IsNew | !EDLibrary.ReadOnlyRefNo;
        }

        /// <summary>
        /// Sets the decimal places of the unit price, minimum total, excise, cost price and VAT
        /// boxes to the default currency decimals. The other decimal boxes keep their designer
        /// settings.
        /// </summary>
        public override void UpdatePrices()
        {
            txtUnitPrice.MaskedDecimalDigits = txtMinTotalPrice.MaskedDecimalDigits = txtTaxExcise.MaskedDecimalDigits =
                txtCostPrice.MaskedDecimalDigits = txtVAT.MaskedDecimalDigits = EDLibrary.DefaultCurrencyDecimals;
        }

		/// <summary>
		/// Sets every label, tab and grid header text. Most come from Resources, while a few depend
		/// on the application, department type or export type.
		/// </summary>
		public override void UpdateLanguage()
		{
			tpGeneral.Text = Resources.General;
			lblRefNo.Text = Resources.RefNo;
			lblName.Text = Resources.Name;
			lblAccount.Text = Resources.AccountNo;
			lblCategory.Text = Resources.Category;
			lblDirection.Text = Resources.Direction;
			lblUnit.Text = Resources.Unit;
			lblUnitEx.Text = Resources.Unit + " 2";
			lblProductGroup.Text = Resources.ProductGroup;
			lblProductType.Text = Resources.ProductType;
			// Formulas 104 and 204 are extended type 4 (the "% / currency" item) for transport and
			// service, so the price field holds a percentage there.
			if(BOLibrary.CurrentApplication == TelreTiaApps.WeighingSystem5 && m_Product != null)
                if(m_Product.CalcFormulaId == 204 || m_Product.CalcFormulaId == 104)
				    lblPrice.Text = "Percent";
                else
                    lblPrice.Text = Resources.Price;
			else
				lblPrice.Text = Resources.Price;
			lblMinTotalPrice.Text = Resources.MinTotalPrice;
			lblTaxExcise.Text = Resources.TaxExcise;
            // Asphalt departments add " (1/1)" to the cost price label. No other department
            // changes it.
            lblCostPrice.Text = Resources.CostPrice + 
                (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.Asphalt ? " (1/1)" : string.Empty);
			// The weighing system labels the tax field as sales tax, and other applications as VAT
			// percent. The stored value is the same VATPercent either way.
			lblVATPercent.Text = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? Resources.SalesTax : Resources.VATPercent;
			tpRemarks.Text = Resources.Remarks;
			tpRestrictions.Text = Resources.Restrictions;
			tpTransport.Text = Resources.Transport + " / " + Resources.Services.ToLower();
			lblProductTypeTr.Text = Resources.ProductType;
			chkUseCarRef.Text = Resources.UseCarRef;
			chkAddProduct.Text = Resources.AddProduct;
			chkIncludeProduct.Text = Resources.AdministrativePercent + " = 0";
			chkAutoAdd.Text = Resources.AutoAddProduct;
            // The label uses the same condition as ObjectToControl and ControlToObject. It always
            // names what txtRecipe currently holds.
            lblRecipe.Text = (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Waste && EDLibrary.LicenseHazardousWasteEnabled) ? Resources.WasteCode : Resources.Recipe;
            lblMoistureContent.Text = Resources.Humidity;
			lblImpuritiesContent.Text = BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.Asphalt ? Resources.Bitumen : Resources.Impurities;
			chkExportable.Text = Resources.Export;
			btnReset.Text = Resources.Reset;
			lblWeighingsTrigger.Text = Resources.WeighingsTrigger;
			tpDelivery.Text = Resources.Delivered;
			tpAttachments.Text = Resources.Attachments;
			tpPriceHistory.Text = Resources.ProductPriceHistory;
            chkScheduledAutoAdd.Text = Resources.ScheduledAutoAdd;

            // For the OtherCarillon export type, the three account labels and the tab title are
            // fixed English texts instead of resource strings.
            if(BOLibrary.CurrentDepartment.ExportType == ExportTypes.OtherCarillon)
            {
                lblQBAssetAccount.Text = "Revenue Account";
                lblQBCOGSAccount.Text = "COS Account";
                lblQBIncomeAccount.Text = "GL Account";
				tpQuickBooks.Text = "Carillon";
            }
            else
            {
                lblQBAssetAccount.Text = Resources.AssetAccount;
                lblQBCOGSAccount.Text = Resources.COGSAccount;
                lblQBIncomeAccount.Text = Resources.RevenueAccount;
                tpQuickBooks.Text = Resources.Accounting;
            }

            // Removing the handler before adding it keeps exactly one subscription, however often
            // the language is refreshed.
            departementProductRestrictionsList.CellValueChanged -= new DataGridViewCellEventHandler(departementProductRestrictionsList_CellValueChanged);
			// These column names must match the names PrepareGrid gives the columns, or the
			// indexer lookups fail.
			departementProductRestrictionsList.Columns["colRestricted"].HeaderText = Resources.Restricted;
			departementProductRestrictionsList.Columns["colDepartmentRefNo"].HeaderText = Resources.DepartmentRefNo;
			departementProductRestrictionsList.Columns["colDepartmentName"].HeaderText = Resources.DepartmentName;
			departementProductRestrictionsList.Columns["colCompanyName"].HeaderText = Resources.Company;
			// Remarks, A1A3 and C1C3 headers can be replaced from external resources. The second
			// argument is used when no replacement is found.
			departementProductRestrictionsList.Columns["colRemarks"].HeaderText = EDLibrary.GetAlternateTextFromExternalResources("colRemarks", Resources.Remarks);
            departementProductRestrictionsList.Columns["colA1A3"].HeaderText = EDLibrary.GetAlternateTextFromExternalResources("colA1A3", "A1A3");
            departementProductRestrictionsList.Columns["colC1C3"].HeaderText = EDLibrary.GetAlternateTextFromExternalResources("colC1C3", "C1C3");
			departementProductRestrictionsList.CellValueChanged += new DataGridViewCellEventHandler(departementProductRestrictionsList_CellValueChanged);
			productPriceHistoryList.Columns["colRefNo"].HeaderText = Resources.RefNo;
			productPriceHistoryList.Columns["colRecordCreated"].HeaderText = Resources.Date;
			productPriceHistoryList.Columns["colPrice"].HeaderText = Resources.Price;
			// The adjustment columns only exist for Asphalt departments (see
			// PreparePriceHistoryGrid), so their headers are set under the same condition.
			if(BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.Asphalt)
			{
				productPriceHistoryList.Columns["colBitumenPriceAdj"].HeaderText = Resources.Bitumen;
				productPriceHistoryList.Columns["colOilPriceAdj"].HeaderText = Resources.Oil;
			}
            
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(this.chkPriceOnSecondUnit, Resources.UnitPrice);

            ToolTip toolTipInvProd = new ToolTip();
            toolTipInvProd.SetToolTip(this.chkInventoryProduct, Resources.Inventory);

            lblCode.Text = Resources.Code;
            chkCEMark.Text = Resources.CEMark;


			// The hazardous-waste tab texts are set in every department type, even where the tab
			// has been removed.
			lblClassification.Text = Resources.Classification;

			chkNotClassified.Text = Resources.NotClassifiedDangerousWaste;
			lblUNNumber.Text = Resources.UNNumber;
			lblADRClass.Text = Resources.ADRClass;
			lblPackingGroup.Text = Resources.PackingGroup;
			chkPGNone.Text = Resources.None;
		}

        /// <summary>
        /// Runs on every text change of the second unit combo. It only acts once loading is done
        /// and the text has been emptied.
        /// </summary>
        private void cmbUnitEx_TextChanged(object sender, EventArgs e)
        {
            if(IsLoaded && string.IsNullOrEmpty(cmbUnitEx.Text))
            {
                // Deleting the text alone keeps the previous selection. Resetting the index makes
                // the second unit read back as none.
                cmbUnitEx.SelectedIndex = -1;
                // ObjectChanged is called directly, because setting SelectedIndex to -1 here may
                // not change the selected value the product reads.
                ObjectChanged(null, null);
            }
        }

        /// <summary>
        /// Runs after a successful product save. It offers to shift the price list details and then
        /// records a price history row.
        /// </summary>
        private void UpdatePriceListAndHistory()
        {
            // m_StartProductPrice is taken in ObjectToControl. An unchanged price writes no
            // history row and leaves the price lists untouched.
            if(m_StartProductPrice == m_Product.UnitPrice)
                return;

            // Price lists are only touched when they are updatable, or in the weighing system, and
            // when at least one price list detail already refers to the product.
            bool updatePriceLists = (EDLibrary.UpdatablePriceLists || EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                && DBAccess.Exists("PriceListDetails", "ProductID = " + m_Product.ID.ToString());

            if(updatePriceLists)
            {
                colPriceListDetails = new GenericCollection("PriceListDetails");
                // Only details of Type 1 that belong to price lists which are not deleted are
                // offered for the update.
                colPriceListDetails.Criteria = "RecordDeleted = 'False' AND Type = 1 AND ProductID = " + m_Product.ID.ToString() + " AND PriceListID IN (SELECT ID FROM PriceLists WHERE RecordDeleted = 0)";
                // The list is read again here on each save, so it reflects the price lists as they
                // are now in the database.
                colPriceListDetails.ReadCollection();

                if(colPriceListDetails.Count != 0)
                {
                    // Every matching price list detail is shifted by the same amount rather than
                    // set to the new price. Example: a start price of 100.00 and a new price of
                    // 112.50 add 12.50 to each detail, so a detail at 95.00 becomes 107.50.
                    decimal difference = m_Product.UnitPrice - m_StartProductPrice;
                    // The difference is formatted with as many decimals as the default currency.
                    // With 2 decimals the pattern is "###,###,##0.00", so 12.5 shows as "12.50".
                    DialogResult answer = MessageBox.Show(Resources.PriceChangedConfirmation + " " +
                        difference.ToString("###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals)) + " " + EDLibrary.DefaultCurrencySymbol + "?",
                        Resources.PriceChanged, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    // Answering No leaves every price list detail unchanged. The history row below
                    // is still written.
                    if(answer == DialogResult.Yes)
                    {
                        foreach(PriceListDetail detail in colPriceListDetails)
                        {
                            detail.Value += difference;
                            // Each detail is written on its own, one database write per detail.
                            detail.Write();
                        }
                    }
                }
            }

            ProductPriceHistory history = new ProductPriceHistory();
            // The next reference number is per product and is narrowed to int for the history
            // record.
            history.RefNo = (int)DBAccess.GetNextRefNo("ProductPriceHistory", m_Product);
            history.User = EDLibrary.CurrentUser;
            // The history row takes the local time of this save, not the time the price was typed.
            history.RecordCreated = DateTime.Now;
            history.Product = m_Product;
            history.Price = m_Product.UnitPrice;
            history.Write();
            // The email is sent only after the history row has been written.
            EDLibrary.SendPriceUpdateEmail(history);
            // The new row is added to the collection that backs the history grid.
            colPriceHistory.Add(history);

            // The baseline is reset so a second save without another price change adds no
            // duplicate history row.
            m_StartProductPrice = m_Product.UnitPrice;
        }

        /// <summary>
        /// Puts the delivery tab's trigger on the current department's restriction row, creating
        /// that row when needed. It runs before the restrictions are written and before a reset.
        /// </summary>
        private void SaveUsesCountDetails()
        {
            // Only the current department's restriction carries the delivery trigger. The first
            // match ends the method.
            foreach(DepartmentProductRestriction restriction in colRestrictions)
            {
                if(restriction.Department.ID == BOLibrary.CurrentDepartment.ID)
                {
                    restriction.UsesCountTrigger = Convert.ToInt32(nupWeighingsWarning.Value);
                    return;
                }
            }

            // A new product has no ID yet, so no restriction row is added for it. For a saved
            // product, a missing row is created with IsDeleted set. This holds the trigger without
            // restricting the product, since IsDeleted means "not restricted" in MapRestrictions.
            if(!m_Product.IsNew)
            {
                DepartmentProductRestriction restr = new DepartmentProductRestriction();
                restr.Department = BOLibrary.CurrentDepartment;
                restr.Product = m_Product;
                restr.UsesCountTrigger = Convert.ToInt32(nupWeighingsWarning.Value);
                restr.IsDeleted = true;
                colRestrictions.Add(restr);
            }
        }

        #endregion
        #region Data loading
        /// <summary>
        /// Builds the restrictions grid columns in code. They are added after the designer's hidden
        /// ID and RecordDeleted columns, which fixes the indexes used by the grid's event handlers.
        /// </summary>
        private void PrepareGrid()
        {
            // Without this, binding the department view would add a column for each of its fields.
            departementProductRestrictionsList.AutoGenerateColumns = false;

            // Restricted column
            DataGridViewCheckBoxColumn colRestricted = new DataGridViewCheckBoxColumn();
            colRestricted.Name = "colRestricted";
            colRestricted.HeaderText = "Restricted";
            // The check box is bound to the view's Restricted field. LoadRestrictions then checks
            // the boxes again from the product's own restriction rows.
            colRestricted.DataPropertyName = "Restricted";

            DataGridViewCheckBoxCell checkBoxRestrictionCell = new DataGridViewCheckBoxCell();
            colRestricted.CellTemplate = checkBoxRestrictionCell;
            departementProductRestrictionsList.Columns.Add(colRestricted);

            // Department Ref. No.
            DataGridViewColumn colDepartmentRefNo = new DataGridViewColumn();
            colDepartmentRefNo.Name = "colDepartmentRefNo";
            colDepartmentRefNo.HeaderText = "Department ref no";
            colDepartmentRefNo.DataPropertyName = "RefNo";
            colDepartmentRefNo.Width = 110;

            DataGridViewTextBoxCell CellRefNo = new DataGridViewTextBoxCell();
            // Department reference numbers are shown as plain integers without group separators.
            CellRefNo.Style.Format = "########0";
            colDepartmentRefNo.CellTemplate = CellRefNo;
            colDepartmentRefNo.ReadOnly = true;
            departementProductRestrictionsList.Columns.Add(colDepartmentRefNo);

            // Department Name
            DataGridViewColumn colDepartmentName = new DataGridViewColumn();
            colDepartmentName.Name = "colDepartmentName";
            colDepartmentName.HeaderText = "Department name";
            colDepartmentName.DataPropertyName = "Name";

            DataGridViewTextBoxCell cellDepartmentName = new DataGridViewTextBoxCell();
            colDepartmentName.CellTemplate = cellDepartmentName;
            colDepartmentName.ReadOnly = true;
            departementProductRestrictionsList.Columns.Add(colDepartmentName);

            // Company Name
            DataGridViewColumn colCompanyName = new DataGridViewColumn();
            colCompanyName.Name = "colCompanyName";
            colCompanyName.HeaderText = "Company name";
            colCompanyName.DataPropertyName = "Company";

            DataGridViewTextBoxCell cellCompanyName = new DataGridViewTextBoxCell();
            colCompanyName.CellTemplate = cellCompanyName;
            colCompanyName.ReadOnly = true;
            colCompanyName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            departementProductRestrictionsList.Columns.Add(colCompanyName);
            // The company column is added but kept hidden. UpdateLanguage still sets its header.
            colCompanyName.Visible = false;

            // Company Remarks
            DataGridViewColumn colCompanyRemarks = new DataGridViewColumn();
            colCompanyRemarks.Name = "colRemarks";
            colCompanyRemarks.HeaderText = "Remarks";
            colCompanyRemarks.DataPropertyName = "Remarks";

            DataGridViewTextBoxCell cellCompanyRemarks = new DataGridViewTextBoxCell();
            colCompanyRemarks.CellTemplate = cellCompanyRemarks;
            // Remarks, A1A3 and C1C3 are the editable text columns. Edits in them reach
            // ObjectChanged through the CellValueChanged handler.
            colCompanyRemarks.ReadOnly = false;
            colCompanyRemarks.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            departementProductRestrictionsList.Columns.Add(colCompanyRemarks);

            // A1A3
            DataGridViewColumn colA1A3 = new DataGridViewColumn();
            colA1A3.Name = "colA1A3";
            colA1A3.HeaderText = "A1A3";
            colA1A3.DataPropertyName = "A1A3";

            DataGridViewTextBoxCell cellA1A3 = new DataGridViewTextBoxCell();
            colA1A3.CellTemplate = cellA1A3;
            colA1A3.ReadOnly = false;
            colA1A3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            departementProductRestrictionsList.Columns.Add(colA1A3);

            // C1C3
            DataGridViewColumn colC1C3 = new DataGridViewColumn();
            colC1C3.Name = "colC1C3";
            colC1C3.HeaderText = "C1C3";
            colC1C3.DataPropertyName = "C1C3";

            DataGridViewTextBoxCell cellC1C3 = new DataGridViewTextBoxCell();
            colC1C3.CellTemplate = cellC1C3;
            colC1C3.ReadOnly = false;
            colC1C3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            departementProductRestrictionsList.Columns.Add(colC1C3);

            // Header clicks are handled for bulk checking. Only the Restricted column's header has
            // any effect.
            departementProductRestrictionsList.ColumnHeaderMouseClick += DepartementProjectRestrictionsList_ColumnHeaderMouseClick;
        }

        private void DepartementProjectRestrictionsList_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Index 2 is the colRestricted header. Each click flips every row between all
            // restricted and none restricted.
            if (e.ColumnIndex == 2)
            {
                // The state is flipped before the rows are set. Every row gets the same value,
                // whatever each row held before.
                m_AllRestricted = !m_AllRestricted;

                foreach(DataGridViewRow row in departementProductRestrictionsList.Rows)
                    row.Cells["colRestricted"].Value = m_AllRestricted;
                // Refreshes the cell being edited so it shows the new bulk value too.
                departementProductRestrictionsList.RefreshEdit();
            }
        }

		/// <summary>
		/// Builds the price history columns. Asphalt departments get two extra read-only columns
		/// for the bitumen and oil price adjustments.
		/// </summary>
		private void PreparePriceHistoryGrid()
		{
			productPriceHistoryList.AutoGenerateColumns = false;

			// Ref. No
			DataGridViewColumn colRefNo = new DataGridViewColumn();
			colRefNo.Name = "colRefNo";
			colRefNo.HeaderText = "Ref No";
			colRefNo.DataPropertyName = "RefNo";
			colRefNo.Width = 75;

			DataGridViewTextBoxCell CellRefNo = new DataGridViewTextBoxCell();
			CellRefNo.Style.Format = "########0";
			colRefNo.CellTemplate = CellRefNo;
			colRefNo.ReadOnly = true;
			productPriceHistoryList.Columns.Add(colRefNo);

			// Date
			DataGridViewColumn colRecordCreated = new DataGridViewColumn();
			colRecordCreated.Name = "colRecordCreated";
			colRecordCreated.HeaderText = "Date Changed";
			colRecordCreated.DataPropertyName = "RecordCreated";

			DataGridViewTextBoxCell CellDescription = new DataGridViewTextBoxCell();
			colRecordCreated.CellTemplate = CellDescription;
			// Dates show month first in the weighing system and day first elsewhere.
			if(EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
				CellDescription.Style.Format = "MM/dd/yyyy";
			else
				CellDescription.Style.Format = "dd/MM/yyyy";
			colRecordCreated.ReadOnly = true;
			colRecordCreated.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			productPriceHistoryList.Columns.Add(colRecordCreated);

			// Price
			DataGridViewColumn colPrice = new DataGridViewColumn();
			colPrice.Name = "colPrice";
			colPrice.HeaderText = "Price";
			colPrice.DataPropertyName = "Price";

			DataGridViewTextBoxCell PriceCell = new DataGridViewTextBoxCell();
			// Price cells show the default currency's number of decimals with group separators,
			// and are right aligned.
			PriceCell.Style.Format = "###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals);
			PriceCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			colPrice.CellTemplate = PriceCell;
			colPrice.ReadOnly = true;
			colPrice.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			productPriceHistoryList.Columns.Add(colPrice);

			if(BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.Asphalt)
			{
				// Bitumen price adj
				DataGridViewColumn colAdj = new DataGridViewColumn();
				colAdj.Name = "colBitumenPriceAdj";
				colAdj.HeaderText = "Bitumen";
				colAdj.DataPropertyName = "BitumenPriceAdj";

				DataGridViewTextBoxCell PriceCellAdj = new DataGridViewTextBoxCell();
				PriceCellAdj.Style.Format = "###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals);
				PriceCellAdj.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
				colAdj.CellTemplate = PriceCellAdj;
				colAdj.ReadOnly = true;
				colAdj.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				productPriceHistoryList.Columns.Add(colAdj);

				// Oil Price adj
				colAdj = new DataGridViewColumn();
				colAdj.Name = "colOilPriceAdj";
				colAdj.HeaderText = "Oil";
				colAdj.DataPropertyName = "OilPriceAdj";

				PriceCellAdj = new DataGridViewTextBoxCell();
				PriceCellAdj.Style.Format = "###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals);
				PriceCellAdj.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
				colAdj.CellTemplate = PriceCellAdj;
				colAdj.ReadOnly = true;
				colAdj.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				productPriceHistoryList.Columns.Add(colAdj);
			}
		}

		/// <summary>
		/// Shows or hides the wholesale, code, include-product and scheduled auto-add controls
		/// depending on the application, department type and product dates.
		/// </summary>
		private void PrepairLayout()
        {
			if(EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Weighbridge)
				if(cmbUnit.SelectedText != "")
                    lblThresholdUnit.Text = cmbUnit.SelectedText;

			// Wholesale threshold pricing is only offered in weighbridge departments of the
			// weighing system.
			chkUseWholesale.Visible = lblQtyExceeds.Visible = txtBulkPrice.Visible = 
                txtWholesaleThreshold.Visible = lblThresholdUnit.Visible = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Weighbridge;

            // The code field is only shown outside the weighing system. This matches
            // ValidateInput, which only checks code uniqueness there.
            lblCode.Visible = txtCode.Visible = EDLibrary.CurrentApplication != TelreTiaApplications.WeighingSystem;

            // Set visibility of chkIncludeProduct
            chkIncludeProduct.Visible = EDLibrary.UseAdvancedTransport;

            // chkScheduledAutoAdd
            chkScheduledAutoAdd.Visible = m_Product.ValidFromDate != DateTime.MinValue | m_Product.ValidDays != 0;
        }

        /// <summary>
        /// Binds one grid row per department that is not deleted, ordered by company and then by
        /// reference number.
        /// </summary>
        private void LoadDepartments()
        {
            colDepartments =  new GenericCollection("DepartmentRestrictionsView");
            colDepartments.Criteria = "RecordDeleted = 0";
            // Departments of other companies are listed only when data or products are shared
            // between companies.
            if(!EDLibrary.ShareDataBetweenCompanies & !EDLibrary.ShareProductsBetweenCompanies)
                colDepartments.Criteria += " AND CompanyID = " + m_Product.Company.ID.ToString();

            // Sorting by company ID first keeps each company's departments together when several
            // companies are listed.
            colDepartments.OrderBy = "CompanyID, RefNo";
            colDepartments.ReadCollection();

            departementProductRestrictionsList.DataSource = colDepartments.TableValue;
        }

        private void LoadRestrictions()
        {
			colRestrictions =  new GenericCollection("DepartmentProductRestrictions");
			// Flagged (IsDeleted) rows are read as well. LoadRestrictions and MapRestrictions both
			// depend on them being present.
			colRestrictions.Criteria = "ProductID = " + m_Product.ID.ToString();
			colRestrictions.ReadCollection();

			foreach(DataGridViewRow row in departementProductRestrictionsList.Rows)
			{
                // The hidden ID column carries the department ID that is matched against each
                // restriction's Department.
                int departmentId = (int)row.Cells["ID"].Value;
				// Remarks are cleared first, so a department without a restriction row shows an
				// empty cell rather than the bound value.
				row.Cells["colRemarks"].Value = string.Empty;

				foreach(DepartmentProductRestriction restriction in colRestrictions)
				{
					// The box is only checked for rows that are not flagged deleted. Remarks, A1A3
					// and C1C3 are still shown for flagged rows.
					if(restriction.Department.ID == departmentId && !restriction.IsDeleted)
					{
						row.Cells["colRestricted"].Value = true;
					}
					if(restriction.Department.ID == departmentId)
					{
						row.Cells["colRemarks"].Value = restriction.Remarks;
						row.Cells["colA1A3"].Value = restriction.A1A3;
						row.Cells["colC1C3"].Value = restriction.C1C3;
						// Only the current department's row sets the delivery trigger. For any
						// other department the trigger value is never shown.
						if(departmentId == BOLibrary.CurrentDepartment.ID)
							nupWeighingsWarning.Value = restriction.UsesCountTrigger;
                        // Debug output only. Debug.WriteLine is compiled out of release builds.
                        Debug.WriteLine("Department: " + restriction.Department.Name + " - "
                            + row.Cells["colRemarks"].Value?.ToString() + " - "
                            + row.Cells["colA1A3"].Value?.ToString() + " - "
                            + row.Cells["colC1C3"].Value?.ToString());
					}
				}

			}
		}

        private void departementProductRestrictionsList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
			// The designer adds ID (0) and RecordDeleted (1) before PrepareGrid runs, so
			// colRestricted is column 2 and remarks, A1A3 and C1C3 are 6 to 8. Adding or
			// reordering columns shifts these indexes.
			if(e.ColumnIndex == 2 | e.ColumnIndex >= 6)	// colRestricted & colRemarks(x)
				ObjectChanged(null, null);
        }

        /// <summary>
        /// Copies each grid row into colRestrictions. Existing rows are updated in place and new
        /// rows are added only when needed, so unchecked departments keep their row, flagged as
        /// deleted.
        /// </summary>
        private void MapRestrictions()
        {
            // The label is reset first. It only gets a date when the current department's row is
            // found and is not new.
            lblWeighingsDone.Text = Resources.WeighingsCount;

			foreach(DataGridViewRow row in departementProductRestrictionsList.Rows)
			{
                int id = (int)row.Cells["ID"].Value;
                bool restricted = (bool)row.Cells["colRestricted"].Value;
                bool found = false;
				// Only the first restriction row with a matching department is updated. The loop
				// then stops.
				foreach(DepartmentProductRestriction restriction in colRestrictions)
				{
					if(restriction.Department.ID == id)
					{
						if(restriction.Department.ID == BOLibrary.CurrentDepartment.ID)
						{
							// The current department's row takes its trigger from the delivery tab.
							// A row that is not new shows the date of the last trigger reset.
							restriction.UsesCountTrigger = Convert.ToInt32(nupWeighingsWarning.Value);
                            lblWeighingsDone.Text = Resources.WeighingsCount + (restriction.IsNew ? string.Empty : " (" + restriction.ProductTriggerDate.ToString("dd/MM/yy HH:mm:ss") + ")");
						}
						// A restriction row is kept and only flagged, never removed. Unchecking
						// the box sets IsDeleted, and checking it again clears the flag.
						restriction.IsDeleted = !restricted;
                        restriction.Remarks = row.Cells["colRemarks"].Value?.ToString();
                        restriction.A1A3 = row.Cells["colA1A3"].Value?.ToString();
                        restriction.C1C3 = row.Cells["colC1C3"].Value?.ToString();
                        found = true;
                        Debug.WriteLine("Department: " + restriction.Department.Name + " - "
                            + row.Cells["colRemarks"].Value?.ToString() + " - "
                            + row.Cells["colA1A3"].Value?.ToString() + " - "
                            + row.Cells["colC1C3"].Value?.ToString());
						break;
					}
				}
                // The count is read through BOLibrary for the current department and product, and
                // written to the read-only box on the delivery tab.
                txtWeighingsDone.Text = BOLibrary.GetProductUsesCount(BOLibrary.CurrentDepartment, m_Product, null, null).ToString();
                // A new restriction row is only created when the department is restricted or has
                // remarks, A1A3 or C1C3 text. Untouched departments get no rows.
                if(!found & (restricted | 
                    !string.IsNullOrEmpty(row.Cells["colRemarks"].Value?.ToString()) |
                    !string.IsNullOrEmpty(row.Cells["colA1A3"].Value?.ToString()) |
                    !string.IsNullOrEmpty(row.Cells["colC1C3"].Value?.ToString())))
				{
                    DepartmentProductRestriction restr = new DepartmentProductRestriction();
                    // The department object comes from the grid's own collection, looked up by the
                    // key "k" + ID.
                    restr.Department = (Department)colDepartments["k" + id.ToString()];
                    restr.Product = m_Product;
                    restr.IsDeleted = !restricted;
                    restr.Remarks = row.Cells["colRemarks"].Value?.ToString();
                    restr.A1A3 = row.Cells["colA1A3"].Value?.ToString();
                    restr.C1C3 = row.Cells["colC1C3"].Value?.ToString();
                    colRestrictions.Add(restr);
				}
			}
        }

        /// <summary>
        /// Reads the price history of a saved product, newest reference number first, and binds it
        /// to the history grid.
        /// </summary>
        private void LoadPriceHistory()
		{
			colPriceHistory = new GenericCollection("ProductPriceHistory");
			// A new product gets an empty, unread collection. Saving a first price can still add
			// to it.
			if(!m_Product.IsNew)
			{
				colPriceHistory.Criteria = "ProductID = " + m_Product.ID.ToString();
				colPriceHistory.OrderBy = "RefNo DESC";
				colPriceHistory.ReadCollection();

				productPriceHistoryList.DataSource = colPriceHistory.TableValue;
			}
		}
        #endregion

        /// <summary>
        /// Opens the product group editor. When a group was added, the list is read again so the
        /// new group can be selected.
        /// </summary>
        private void cmbProductGroup_AddNewItem(object sender, System.EventArgs e)
        {
            ProductGroup pg = (ProductGroup)Editor.AddNewObject(Editors.ProductGroups, FindForm(), BOLibrary.CurrentCompany);
            if(pg != null)
            {
                LoadProductGroups();
                cmbProductGroup.SelectedValue = pg.ID;
            }
        }

        /// <summary>
        /// Does the same as the group handler, for product types.
        /// </summary>
        private void cmbProductType_AddNewItem(object sender, System.EventArgs e)
        {
            ProductType pt = (ProductType)Editor.AddNewObject(Editors.ProductTypes, FindForm(), BOLibrary.CurrentCompany);
            if(pt != null)
            {
                LoadProductTypes();
                cmbProductType.SelectedValue = pt.ID;
            }
        }

        /// <summary>
        /// After a save, an empty restrictions grid means the product was new when the editor
        /// opened. The grids are then loaded again now that the product has an ID.
        /// </summary>
        private void ProductEditorControl_ObjectSaved(object sender, EventArgs e)
        {
            if((this.departementProductRestrictionsList.DataSource as DataTable).Rows.Count == 0)
            {
                // In case the product is saved the first time
                LoadDepartments();
                LoadRestrictions();
                LoadPriceHistory();
            }
            
            EnableChildObjectsControls();
        }

        /// <summary>
        /// Zeroes the weighings count of the current department's restriction row and stamps the
        /// reset time. Nothing is written until the product is saved.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            SaveUsesCountDetails();

            foreach(DepartmentProductRestriction restriction in colRestrictions)
            {
                if(restriction.Department.ID == BOLibrary.CurrentDepartment.ID)
                {
                    // SaveUsesCountDetails above ensures a saved product has a row for this
                    // department to reset. The dirty flag makes the next save write the zeroed
                    // count and the new trigger date. For a new product nothing is reset.
                    m_Product.IsDirty = true;
                    restriction.UsesCount = 0;
                    restriction.ProductTriggerDate = DateTime.Now;
                    txtWeighingsDone.Text = "0";
                    lblWeighingsDone.Text = Resources.WeighingsCount + " (" + DateTime.Now.ToString("dd/MM/yy HH:mm:ss") + ")";
                    break;
                }
            }

        }

        /// <summary>
        /// Only weighbridge departments of the weighing system react here. Wholesale pricing needs
        /// a unit, and the threshold label names that unit.
        /// </summary>
        private void cmbUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Weighbridge)
            {
                // Without a unit name, the wholesale option is disabled and the unit label is
                // cleared.
                if (cmbUnit.Text == "")
                {
                    chkUseWholesale.Enabled = false;
                    lblThresholdUnit.Enabled = false;
                    lblThresholdUnit.Text = "";
                }
                else
                {
                    chkUseWholesale.Enabled = true;
                    lblThresholdUnit.Enabled = true;
                    // Builds the plural unit label: "Ton" gives "tons.", and any other name gets
                    // "s." appended, so "Pound" gives "pounds.".
                    if (cmbUnit.Text.Contains("Ton"))
                        lblThresholdUnit.Text = cmbUnit.Text.Replace("Ton", "Tons").ToLower() + ".";
                    else
                        lblThresholdUnit.Text = cmbUnit.Text.ToLower() + "s.";
                }
            }
        }

		/// <summary>
		/// Opens the waste code list in view-only mode with the current code preselected. The
		/// window size can be restored from the user's SS_EWL setting.
		/// </summary>
		private void Recipe_Click(object sender, EventArgs e)
		{
            EWLCodes ewlEditor = new EWLCodes();
            ewlEditor.AllowedStates = ContentStates.ViewOnly;
            ewlEditor.SelectedWasteCode = txtRecipe.Text.Trim();

            try
            {
                // The setting is read per user, with an empty string passed as its default.
                var setting = DBAccess.GetAppSetting("SS_EWL", string.Empty, null, null, EDLibrary.CurrentUser);
                if (!setting.IsNew)
                {
                    var values = setting.Value.Split(',');
                    // The stored setting is "width,height". The float window gets 16 and 39 px
                    // added. Example: "800,600" gives 816 x 639. Any failure here is ignored, so
                    // the dialog still opens with the default size.
                    EDLibrary.MainDockManager.DefaultFloatWindowSize = new Size(Convert.ToInt32(values[0]) + 16, Convert.ToInt32(values[1]) + 39);
                }
            }
            catch
            {
            }

            // Accepting the dialog replaces the text box's code. The text change then reaches the
            // product through ObjectChanged.
            if (ewlEditor.ShowDialog() == DialogResult.OK)
                txtRecipe.Text = ewlEditor.SelectedWasteCode;
		}

        /// <summary>
        /// The tool tip shows the product's stored WasteDescription, not a lookup of the code
        /// currently typed in the box.
        /// </summary>
        private void lblRecipe_MouseEnter(object sender, System.EventArgs e)
        {
            toolTip.SetToolTip(this.lblRecipe, this.m_Product.WasteDescription);
        }

        /// <summary>
        /// Lets the user pick a file, stores its path on the product, and shows it in the picture
        /// box. When an image is loaded, a scaled copy is kept on the product.
        /// </summary>
        private void pbProductImage_Click(object sender, EventArgs e)
        {
            //Open file dialog box to choose an image file.
            OpenFileDialog dlg = new OpenFileDialog();
            if(dlg.ShowDialog() != DialogResult.OK)
                return;

            //Set PictureBox value to FileName value.
            m_Product.ProductImagePath = pbProductImage.ImageLocation = dlg.FileName;

            if(pbProductImage.Image != null)
            {
                Image originalImg = pbProductImage.Image;
                // The stored copy fits within 300 x 400 with its aspect ratio kept. ScaleImage
                // enlarges smaller pictures as well.
                Image img = ScaleImage(originalImg, 300, 400);
                m_Product.ProductImage = (img as Bitmap);
            }

            else if (dlg.FileName != null)
            {
                m_Product.ProductImagePath = pbProductImage.ImageLocation = dlg.FileName;

                if (pbProductImage.Image != null)
                {
                    Image originalImg = pbProductImage.Image;
                    Image img = ScaleImage(originalImg, 300, 400);
                    m_Product.ProductImage = (img as Bitmap);
                }
            }

        }

        /// <summary>
        /// Each hover creates a new ToolTip that shows the double-click hint on the image.
        /// </summary>
        private void pbProductImage_MouseHover(object sender, EventArgs e)
        {
            ToolTip tp = new ToolTip();
            tp.SetToolTip(pbProductImage, "Double-click to set product image.");
        }

        public static Image ScaleImage(Image image, int maxWidth, int maxHeight)
        {
            // The smaller ratio keeps the aspect ratio inside the box. Example: 1200 x 800 into
            // 300 x 400 gives ratios 0.25 and 0.5, so 300 x 200. Smaller images are enlarged: 100
            // x 100 becomes 300 x 300. Sizes are truncated toward zero.
            var ratioX = (double)maxWidth / image.Width;
            var ratioY = (double)maxHeight / image.Height;
            var ratio = Math.Min(ratioX, ratioY);

            var newWidth = (int)(image.Width * ratio);
            var newHeight = (int)(image.Height * ratio);

            // The new bitmap has exactly the scaled size. The source image is drawn stretched
            // across the whole of it.
            var newImage = new Bitmap(newWidth, newHeight);

            Graphics.FromImage(newImage).DrawImage(image, 0, 0, newWidth, newHeight);
            return newImage;
        }

		/// <summary>
		/// Switches the price label to "Percent" for formulas 104 and 204. It reads the product's
		/// stored CalcFormulaId, not the combo value, and only UpdateLanguage sets the label back.
		/// </summary>
		private void cmbExtendedType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(BOLibrary.CurrentApplication == TelreTiaApps.WeighingSystem5 && m_Product != null)
				if(m_Product.CalcFormulaId == 204 || m_Product.CalcFormulaId == 104)
					lblPrice.Text = "Percent";
		}

        /// <summary>
        /// Releases the designer container when the control is disposed, then lets the base class
        /// dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. Most inputs send their change events to ObjectChanged, and tab pages
        /// are created here before the constructor removes the ones that do not apply.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.txtBulkPrice = new TelreTia.Common.UIControls.InputTextBox();
            this.lblQtyExceeds = new System.Windows.Forms.Label();
            this.lbl_TaxExempt = new System.Windows.Forms.Label();
            this.chkCEMark = new System.Windows.Forms.CheckBox();
            this.txtCode = new TelreTia.Common.UIControls.InputTextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.chkPrintTicket = new System.Windows.Forms.CheckBox();
            this.chkInventoryProduct = new System.Windows.Forms.CheckBox();
            this.chkPriceOnSecondUnit = new System.Windows.Forms.CheckBox();
            this.chkScheduledAutoAdd = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtImpuritiesContent = new TelreTia.Common.UIControls.InputTextBox();
            this.lblImpuritiesContent = new System.Windows.Forms.Label();
            this.lblThresholdUnit = new System.Windows.Forms.Label();
            this.txtWholesaleThreshold = new TelreTia.Common.UIControls.InputTextBox();
            this.chkUseWholesale = new System.Windows.Forms.CheckBox();
            this.chkExportable = new System.Windows.Forms.CheckBox();
            this.cmbUnitEx = new TelreTia.Common.UIControls.ACComboBox();
            this.lblUnitEx = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMoistureContent = new TelreTia.Common.UIControls.InputTextBox();
            this.lblMoistureContent = new System.Windows.Forms.Label();
            this.txtRecipe = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRecipe = new System.Windows.Forms.Label();
            this.txtVAT = new TelreTia.Common.UIControls.InputTextBox();
            this.lblVATPercent = new System.Windows.Forms.Label();
            this.txtCostPrice = new TelreTia.Common.UIControls.InputTextBox();
            this.lblCostPrice = new System.Windows.Forms.Label();
            this.cmbCategory = new TelreTia.Common.UIControls.ACComboBox();
            this.lblCategory = new System.Windows.Forms.Label();
            this.txtAccountNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblAccount = new System.Windows.Forms.Label();
            this.txtTaxExcise = new TelreTia.Common.UIControls.InputTextBox();
            this.lblTaxExcise = new System.Windows.Forms.Label();
            this.txtMinTotalPrice = new TelreTia.Common.UIControls.InputTextBox();
            this.lblMinTotalPrice = new System.Windows.Forms.Label();
            this.txtUnitPrice = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPrice = new System.Windows.Forms.Label();
            this.cmbUnit = new TelreTia.Common.UIControls.ACComboBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.cmbDirection = new TelreTia.Common.UIControls.ACComboBox();
            this.lblDirection = new System.Windows.Forms.Label();
            this.cmbProductType = new TelreTia.Common.UIControls.ACComboBox();
            this.lblProductType = new System.Windows.Forms.Label();
            this.cmbProductGroup = new TelreTia.Common.UIControls.ACComboBox();
            this.lblProductGroup = new System.Windows.Forms.Label();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.chkBox_TaxExempt = new System.Windows.Forms.CheckBox();
            this.tabDetails = new System.Windows.Forms.TabControl();
            this.tpRemarks = new System.Windows.Forms.TabPage();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.tpPriceHistory = new System.Windows.Forms.TabPage();
            this.productPriceHistoryList = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tpRestrictions = new System.Windows.Forms.TabPage();
            this.departementProductRestrictionsList = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecordDeleted = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tpTransport = new System.Windows.Forms.TabPage();
            this.chkAutoAdd = new System.Windows.Forms.CheckBox();
            this.chkIncludeProduct = new System.Windows.Forms.CheckBox();
            this.chkAddProduct = new System.Windows.Forms.CheckBox();
            this.chkUseCarRef = new System.Windows.Forms.CheckBox();
            this.cmbExtendedType = new TelreTia.Common.UIControls.ACComboBox();
            this.lblProductTypeTr = new System.Windows.Forms.Label();
            this.tpSuppliers = new System.Windows.Forms.TabPage();
            this.tpDelivery = new System.Windows.Forms.TabPage();
            this.txtWeighingsDone = new TelreTia.Common.UIControls.InputTextBox();
            this.lblWeighingsDone = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.lblWeighingsTrigger = new System.Windows.Forms.Label();
            this.nupWeighingsWarning = new System.Windows.Forms.NumericUpDown();
            this.tpAttachments = new System.Windows.Forms.TabPage();
            this.attachmentsSelector = new SelectorControl();
            this.tpQuickBooks = new System.Windows.Forms.TabPage();
            this.txtQBAssetAccount = new TelreTia.Common.UIControls.InputTextBox();
            this.txtQBIncomeAccount = new TelreTia.Common.UIControls.InputTextBox();
            this.txtQBCOGSAccount = new TelreTia.Common.UIControls.InputTextBox();
            this.lblQBAssetAccount = new System.Windows.Forms.Label();
            this.lblQBIncomeAccount = new System.Windows.Forms.Label();
            this.lblQBCOGSAccount = new System.Windows.Forms.Label();
            this.tpAgriculture = new System.Windows.Forms.TabPage();
            this.txtShrinkFactor = new TelreTia.Common.UIControls.InputTextBox();
            this.txtBaseMoisture = new TelreTia.Common.UIControls.InputTextBox();
            this.txtPoundsPerBushel = new TelreTia.Common.UIControls.InputTextBox();
            this.lblShrinkFactor = new System.Windows.Forms.Label();
            this.lblBaseMoisture = new System.Windows.Forms.Label();
            this.lblPoundsPerBushel = new System.Windows.Forms.Label();
            this.tpImage = new System.Windows.Forms.TabPage();
            this.pbProductImage = new System.Windows.Forms.PictureBox();
            this.tpHWTransport = new System.Windows.Forms.TabPage();
            this.cboADRClass = new TelreTia.Common.UIControls.ACComboBox();
            this.chkPGIII = new System.Windows.Forms.CheckBox();
            this.chkPGII = new System.Windows.Forms.CheckBox();
            this.lblPackingGroup = new System.Windows.Forms.Label();
            this.chkPGI = new System.Windows.Forms.CheckBox();
            this.chkPGNone = new System.Windows.Forms.CheckBox();
            this.lblADRClass = new System.Windows.Forms.Label();
            this.chkIMDG = new System.Windows.Forms.CheckBox();
            this.chkRID = new System.Windows.Forms.CheckBox();
            this.lblClassification = new System.Windows.Forms.Label();
            this.chkADR = new System.Windows.Forms.CheckBox();
            this.chkNotClassified = new System.Windows.Forms.CheckBox();
            this.txtUNNumber = new TelreTia.Common.UIControls.InputTextBox();
            this.lblUNNumber = new System.Windows.Forms.Label();
            this.suppliersSelector = new SelectorControl();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl2.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tabDetails.SuspendLayout();
            this.tpRemarks.SuspendLayout();
            this.tpPriceHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.productPriceHistoryList)).BeginInit();
            this.tpRestrictions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.departementProductRestrictionsList)).BeginInit();
            this.tpTransport.SuspendLayout();
            this.tpDelivery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupWeighingsWarning)).BeginInit();
            this.tpAttachments.SuspendLayout();
            this.tpQuickBooks.SuspendLayout();
            this.tpAgriculture.SuspendLayout();
            this.tpImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbProductImage)).BeginInit();
            this.tpHWTransport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tpGeneral);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl2.Location = new System.Drawing.Point(0, 0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(588, 343);
            this.tabControl2.TabIndex = 0;
            this.tabControl2.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.txtBulkPrice);
            this.tpGeneral.Controls.Add(this.lblQtyExceeds);
            this.tpGeneral.Controls.Add(this.lbl_TaxExempt);
            this.tpGeneral.Controls.Add(this.chkCEMark);
            this.tpGeneral.Controls.Add(this.txtCode);
            this.tpGeneral.Controls.Add(this.lblCode);
            this.tpGeneral.Controls.Add(this.chkPrintTicket);
            this.tpGeneral.Controls.Add(this.chkInventoryProduct);
            this.tpGeneral.Controls.Add(this.chkPriceOnSecondUnit);
            this.tpGeneral.Controls.Add(this.chkScheduledAutoAdd);
            this.tpGeneral.Controls.Add(this.label3);
            this.tpGeneral.Controls.Add(this.txtImpuritiesContent);
            this.tpGeneral.Controls.Add(this.lblImpuritiesContent);
            this.tpGeneral.Controls.Add(this.lblThresholdUnit);
            this.tpGeneral.Controls.Add(this.txtWholesaleThreshold);
            this.tpGeneral.Controls.Add(this.chkUseWholesale);
            this.tpGeneral.Controls.Add(this.chkExportable);
            this.tpGeneral.Controls.Add(this.cmbUnitEx);
            this.tpGeneral.Controls.Add(this.lblUnitEx);
            this.tpGeneral.Controls.Add(this.label2);
            this.tpGeneral.Controls.Add(this.label1);
            this.tpGeneral.Controls.Add(this.txtMoistureContent);
            this.tpGeneral.Controls.Add(this.lblMoistureContent);
            this.tpGeneral.Controls.Add(this.txtRecipe);
            this.tpGeneral.Controls.Add(this.lblRecipe);
            this.tpGeneral.Controls.Add(this.txtVAT);
            this.tpGeneral.Controls.Add(this.lblVATPercent);
            this.tpGeneral.Controls.Add(this.txtCostPrice);
            this.tpGeneral.Controls.Add(this.lblCostPrice);
            this.tpGeneral.Controls.Add(this.cmbCategory);
            this.tpGeneral.Controls.Add(this.lblCategory);
            this.tpGeneral.Controls.Add(this.txtAccountNo);
            this.tpGeneral.Controls.Add(this.lblAccount);
            this.tpGeneral.Controls.Add(this.txtTaxExcise);
            this.tpGeneral.Controls.Add(this.lblTaxExcise);
            this.tpGeneral.Controls.Add(this.txtMinTotalPrice);
            this.tpGeneral.Controls.Add(this.lblMinTotalPrice);
            this.tpGeneral.Controls.Add(this.txtUnitPrice);
            this.tpGeneral.Controls.Add(this.lblPrice);
            this.tpGeneral.Controls.Add(this.cmbUnit);
            this.tpGeneral.Controls.Add(this.lblUnit);
            this.tpGeneral.Controls.Add(this.cmbDirection);
            this.tpGeneral.Controls.Add(this.lblDirection);
            this.tpGeneral.Controls.Add(this.cmbProductType);
            this.tpGeneral.Controls.Add(this.lblProductType);
            this.tpGeneral.Controls.Add(this.cmbProductGroup);
            this.tpGeneral.Controls.Add(this.lblProductGroup);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Controls.Add(this.chkBox_TaxExempt);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(580, 317);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // txtBulkPrice
            // 
            this.txtBulkPrice.BackColor = System.Drawing.SystemColors.Window;
            this.txtBulkPrice.DisplayMask = null;
            this.txtBulkPrice.ErrorIconOnLeft = false;
            this.txtBulkPrice.Location = new System.Drawing.Point(148, 248);
            this.txtBulkPrice.MaskColor = System.Drawing.Color.Yellow;
            this.txtBulkPrice.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtBulkPrice.MaskedDecimalDigits = 2;
            this.txtBulkPrice.Name = "txtBulkPrice";
            this.txtBulkPrice.Required = false;
            this.txtBulkPrice.Size = new System.Drawing.Size(92, 20);
            this.txtBulkPrice.TabIndex = 113;
            this.txtBulkPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBulkPrice.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblQtyExceeds
            // 
            this.lblQtyExceeds.AutoSize = true;
            this.lblQtyExceeds.Location = new System.Drawing.Point(30, 270);
            this.lblQtyExceeds.Name = "lblQtyExceeds";
            this.lblQtyExceeds.Size = new System.Drawing.Size(95, 13);
            this.lblQtyExceeds.TabIndex = 112;
            this.lblQtyExceeds.Text = "if quantity exceeds";
            // 
            // lbl_TaxExempt
            // 
            this.lbl_TaxExempt.AutoSize = true;
            this.lbl_TaxExempt.Location = new System.Drawing.Point(344, 198);
            this.lbl_TaxExempt.Name = "lbl_TaxExempt";
            this.lbl_TaxExempt.Size = new System.Drawing.Size(63, 13);
            this.lbl_TaxExempt.TabIndex = 110;
            this.lbl_TaxExempt.Text = "Tax Exempt";
            // 
            // chkCEMark
            // 
            this.chkCEMark.AutoSize = true;
            this.chkCEMark.Location = new System.Drawing.Point(345, 273);
            this.chkCEMark.Name = "chkCEMark";
            this.chkCEMark.Size = new System.Drawing.Size(66, 17);
            this.chkCEMark.TabIndex = 109;
            this.chkCEMark.Text = "CE mark";
            this.chkCEMark.UseVisualStyleBackColor = true;
            this.chkCEMark.Visible = false;
            this.chkCEMark.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtCode
            // 
            this.txtCode.BackColor = System.Drawing.SystemColors.Window;
            this.txtCode.DisplayMask = null;
            this.txtCode.ErrorIconOnLeft = false;
            this.txtCode.Location = new System.Drawing.Point(103, 221);
            this.txtCode.MaskColor = System.Drawing.Color.Yellow;
            this.txtCode.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtCode.MaskedDecimalDigits = 0;
            this.txtCode.MaxLength = 30;
            this.txtCode.Name = "txtCode";
            this.txtCode.Required = false;
            this.txtCode.Size = new System.Drawing.Size(137, 20);
            this.txtCode.TabIndex = 107;
            this.txtCode.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new System.Drawing.Point(6, 222);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(32, 13);
            this.lblCode.TabIndex = 108;
            this.lblCode.Text = "Code";
            // 
            // chkPrintTicket
            // 
            this.chkPrintTicket.AutoSize = true;
            this.chkPrintTicket.Location = new System.Drawing.Point(441, 273);
            this.chkPrintTicket.Name = "chkPrintTicket";
            this.chkPrintTicket.Size = new System.Drawing.Size(76, 17);
            this.chkPrintTicket.TabIndex = 106;
            this.chkPrintTicket.Text = "Print ticket";
            this.chkPrintTicket.UseVisualStyleBackColor = true;
            this.chkPrintTicket.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkInventoryProduct
            // 
            this.chkInventoryProduct.AutoSize = true;
            this.chkInventoryProduct.Location = new System.Drawing.Point(246, 81);
            this.chkInventoryProduct.Name = "chkInventoryProduct";
            this.chkInventoryProduct.Size = new System.Drawing.Size(15, 14);
            this.chkInventoryProduct.TabIndex = 104;
            this.chkInventoryProduct.UseVisualStyleBackColor = true;
            this.chkInventoryProduct.Visible = false;
            this.chkInventoryProduct.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkPriceOnSecondUnit
            // 
            this.chkPriceOnSecondUnit.AutoSize = true;
            this.chkPriceOnSecondUnit.Location = new System.Drawing.Point(246, 150);
            this.chkPriceOnSecondUnit.Name = "chkPriceOnSecondUnit";
            this.chkPriceOnSecondUnit.Size = new System.Drawing.Size(15, 14);
            this.chkPriceOnSecondUnit.TabIndex = 103;
            this.chkPriceOnSecondUnit.UseVisualStyleBackColor = true;
            this.chkPriceOnSecondUnit.Visible = false;
            this.chkPriceOnSecondUnit.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkScheduledAutoAdd
            // 
            this.chkScheduledAutoAdd.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkScheduledAutoAdd.Location = new System.Drawing.Point(307, 9);
            this.chkScheduledAutoAdd.Name = "chkScheduledAutoAdd";
            this.chkScheduledAutoAdd.Size = new System.Drawing.Size(141, 17);
            this.chkScheduledAutoAdd.TabIndex = 102;
            this.chkScheduledAutoAdd.Text = "Scheduled auto add";
            this.chkScheduledAutoAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkScheduledAutoAdd.UseVisualStyleBackColor = true;
            this.chkScheduledAutoAdd.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(530, 220);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 13);
            this.label3.TabIndex = 101;
            this.label3.Text = "%";
            // 
            // txtImpuritiesContent
            // 
            this.txtImpuritiesContent.BackColor = System.Drawing.SystemColors.Window;
            this.txtImpuritiesContent.DisplayMask = null;
            this.txtImpuritiesContent.ErrorIconOnLeft = true;
            this.txtImpuritiesContent.Location = new System.Drawing.Point(441, 242);
            this.txtImpuritiesContent.MaskColor = System.Drawing.Color.Yellow;
            this.txtImpuritiesContent.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtImpuritiesContent.MaskedDecimalDigits = 2;
            this.txtImpuritiesContent.Name = "txtImpuritiesContent";
            this.txtImpuritiesContent.Required = false;
            this.txtImpuritiesContent.Size = new System.Drawing.Size(89, 20);
            this.txtImpuritiesContent.TabIndex = 16;
            this.txtImpuritiesContent.Text = "0.00";
            this.txtImpuritiesContent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImpuritiesContent.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblImpuritiesContent
            // 
            this.lblImpuritiesContent.AutoSize = true;
            this.lblImpuritiesContent.Location = new System.Drawing.Point(344, 245);
            this.lblImpuritiesContent.Name = "lblImpuritiesContent";
            this.lblImpuritiesContent.Size = new System.Drawing.Size(90, 13);
            this.lblImpuritiesContent.TabIndex = 100;
            this.lblImpuritiesContent.Text = "Impurities content";
            // 
            // lblThresholdUnit
            // 
            this.lblThresholdUnit.AutoSize = true;
            this.lblThresholdUnit.Location = new System.Drawing.Point(216, 273);
            this.lblThresholdUnit.Name = "lblThresholdUnit";
            this.lblThresholdUnit.Size = new System.Drawing.Size(24, 13);
            this.lblThresholdUnit.TabIndex = 98;
            this.lblThresholdUnit.Text = "MU";
            // 
            // txtWholesaleThreshold
            // 
            this.txtWholesaleThreshold.BackColor = System.Drawing.SystemColors.Window;
            this.txtWholesaleThreshold.DisplayMask = null;
            this.txtWholesaleThreshold.ErrorIconOnLeft = false;
            this.txtWholesaleThreshold.Location = new System.Drawing.Point(148, 270);
            this.txtWholesaleThreshold.MaskColor = System.Drawing.Color.Yellow;
            this.txtWholesaleThreshold.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtWholesaleThreshold.MaskedDecimalDigits = 0;
            this.txtWholesaleThreshold.Name = "txtWholesaleThreshold";
            this.txtWholesaleThreshold.Required = false;
            this.txtWholesaleThreshold.Size = new System.Drawing.Size(58, 20);
            this.txtWholesaleThreshold.TabIndex = 97;
            this.txtWholesaleThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWholesaleThreshold.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkUseWholesale
            // 
            this.chkUseWholesale.AutoSize = true;
            this.chkUseWholesale.Location = new System.Drawing.Point(9, 250);
            this.chkUseWholesale.Name = "chkUseWholesale";
            this.chkUseWholesale.Size = new System.Drawing.Size(133, 17);
            this.chkUseWholesale.TabIndex = 96;
            this.chkUseWholesale.Text = "Use wholesale price of";
            this.chkUseWholesale.UseVisualStyleBackColor = true;
            this.chkUseWholesale.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkExportable
            // 
            this.chkExportable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkExportable.Checked = true;
            this.chkExportable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkExportable.Location = new System.Drawing.Point(454, 9);
            this.chkExportable.Name = "chkExportable";
            this.chkExportable.Size = new System.Drawing.Size(76, 17);
            this.chkExportable.TabIndex = 17;
            this.chkExportable.Text = "Exportable";
            this.chkExportable.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkExportable.UseVisualStyleBackColor = true;
            this.chkExportable.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // cmbUnitEx
            // 
            this.cmbUnitEx.AutoComplete = true;
            this.cmbUnitEx.BackColor = System.Drawing.SystemColors.Window;
            this.cmbUnitEx.DisplayMember = "ItemText";
            this.cmbUnitEx.FormattingEnabled = true;
            this.cmbUnitEx.GroupMember = "";
            this.cmbUnitEx.Location = new System.Drawing.Point(103, 147);
            this.cmbUnitEx.MaskColor = System.Drawing.Color.Yellow;
            this.cmbUnitEx.MaxDropDownItems = 20;
            this.cmbUnitEx.Name = "cmbUnitEx";
            this.cmbUnitEx.Required = false;
            this.cmbUnitEx.Size = new System.Drawing.Size(137, 21);
            this.cmbUnitEx.TabIndex = 6;
            this.cmbUnitEx.ValueMember = "ItemValue";
            this.cmbUnitEx.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            this.cmbUnitEx.TextChanged += new System.EventHandler(this.cmbUnitEx_TextChanged);
            // 
            // lblUnitEx
            // 
            this.lblUnitEx.AutoSize = true;
            this.lblUnitEx.Location = new System.Drawing.Point(6, 150);
            this.lblUnitEx.Name = "lblUnitEx";
            this.lblUnitEx.Size = new System.Drawing.Size(35, 13);
            this.lblUnitEx.TabIndex = 94;
            this.lblUnitEx.Text = "Unit 2";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(530, 174);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(15, 13);
            this.label2.TabIndex = 92;
            this.label2.Text = "%";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(530, 245);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 13);
            this.label1.TabIndex = 91;
            this.label1.Text = "%";
            // 
            // txtMoistureContent
            // 
            this.txtMoistureContent.BackColor = System.Drawing.SystemColors.Window;
            this.txtMoistureContent.DisplayMask = null;
            this.txtMoistureContent.ErrorIconOnLeft = true;
            this.txtMoistureContent.Location = new System.Drawing.Point(441, 215);
            this.txtMoistureContent.MaskColor = System.Drawing.Color.Yellow;
            this.txtMoistureContent.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtMoistureContent.MaskedDecimalDigits = 2;
            this.txtMoistureContent.Name = "txtMoistureContent";
            this.txtMoistureContent.Required = false;
            this.txtMoistureContent.Size = new System.Drawing.Size(89, 20);
            this.txtMoistureContent.TabIndex = 15;
            this.txtMoistureContent.Text = "0.00";
            this.txtMoistureContent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMoistureContent.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblMoistureContent
            // 
            this.lblMoistureContent.AutoSize = true;
            this.lblMoistureContent.Location = new System.Drawing.Point(344, 220);
            this.lblMoistureContent.Name = "lblMoistureContent";
            this.lblMoistureContent.Size = new System.Drawing.Size(86, 13);
            this.lblMoistureContent.TabIndex = 90;
            this.lblMoistureContent.Text = "Moisture content";
            // 
            // txtRecipe
            // 
            this.txtRecipe.BackColor = System.Drawing.SystemColors.Window;
            this.txtRecipe.DisplayMask = null;
            this.txtRecipe.ErrorIconOnLeft = false;
            this.txtRecipe.Location = new System.Drawing.Point(441, 52);
            this.txtRecipe.MaskColor = System.Drawing.Color.Yellow;
            this.txtRecipe.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRecipe.MaskedDecimalDigits = 0;
            this.txtRecipe.MaxLength = 30;
            this.txtRecipe.Name = "txtRecipe";
            this.txtRecipe.Required = false;
            this.txtRecipe.Size = new System.Drawing.Size(89, 20);
            this.txtRecipe.TabIndex = 9;
            this.txtRecipe.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRecipe
            // 
            this.lblRecipe.AutoSize = true;
            this.lblRecipe.Location = new System.Drawing.Point(344, 55);
            this.lblRecipe.Name = "lblRecipe";
            this.lblRecipe.Size = new System.Drawing.Size(41, 13);
            this.lblRecipe.TabIndex = 88;
            this.lblRecipe.Text = "Recipe";
            this.lblRecipe.MouseEnter += new System.EventHandler(this.lblRecipe_MouseEnter);
            // 
            // txtVAT
            // 
            this.txtVAT.BackColor = System.Drawing.SystemColors.Window;
            this.txtVAT.DisplayMask = null;
            this.txtVAT.ErrorIconOnLeft = true;
            this.txtVAT.Location = new System.Drawing.Point(441, 171);
            this.txtVAT.MaskColor = System.Drawing.Color.Yellow;
            this.txtVAT.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtVAT.MaskedDecimalDigits = 3;
            this.txtVAT.Name = "txtVAT";
            this.txtVAT.Required = true;
            this.txtVAT.Size = new System.Drawing.Size(89, 20);
            this.txtVAT.TabIndex = 14;
            this.txtVAT.Text = "0.000";
            this.txtVAT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVAT.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblVATPercent
            // 
            this.lblVATPercent.AutoSize = true;
            this.lblVATPercent.Location = new System.Drawing.Point(344, 174);
            this.lblVATPercent.Name = "lblVATPercent";
            this.lblVATPercent.Size = new System.Drawing.Size(67, 13);
            this.lblVATPercent.TabIndex = 86;
            this.lblVATPercent.Text = "VAT percent";
            // 
            // txtCostPrice
            // 
            this.txtCostPrice.BackColor = System.Drawing.Color.LightPink;
            this.txtCostPrice.DisplayMask = null;
            this.txtCostPrice.ErrorIconOnLeft = false;
            this.txtCostPrice.Location = new System.Drawing.Point(441, 147);
            this.txtCostPrice.MaskColor = System.Drawing.Color.Yellow;
            this.txtCostPrice.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtCostPrice.MaskedDecimalDigits = 2;
            this.txtCostPrice.Name = "txtCostPrice";
            this.txtCostPrice.Required = true;
            this.txtCostPrice.Size = new System.Drawing.Size(89, 20);
            this.txtCostPrice.TabIndex = 13;
            this.txtCostPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCostPrice.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblCostPrice
            // 
            this.lblCostPrice.AutoSize = true;
            this.lblCostPrice.Location = new System.Drawing.Point(344, 150);
            this.lblCostPrice.Name = "lblCostPrice";
            this.lblCostPrice.Size = new System.Drawing.Size(54, 13);
            this.lblCostPrice.TabIndex = 78;
            this.lblCostPrice.Text = "Cost price";
            // 
            // cmbCategory
            // 
            this.cmbCategory.AutoComplete = true;
            this.cmbCategory.BackColor = System.Drawing.Color.LightPink;
            this.cmbCategory.DisplayMember = "ItemText";
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.GroupMember = "";
            this.cmbCategory.Location = new System.Drawing.Point(103, 75);
            this.cmbCategory.MaskColor = System.Drawing.Color.Yellow;
            this.cmbCategory.MaxDropDownItems = 20;
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Required = true;
            this.cmbCategory.Size = new System.Drawing.Size(137, 21);
            this.cmbCategory.TabIndex = 3;
            this.cmbCategory.ValueMember = "ItemValue";
            this.cmbCategory.SelectedValueChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(6, 78);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(49, 13);
            this.lblCategory.TabIndex = 84;
            this.lblCategory.Text = "Category";
            // 
            // txtAccountNo
            // 
            this.txtAccountNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtAccountNo.DisplayMask = null;
            this.txtAccountNo.ErrorIconOnLeft = false;
            this.txtAccountNo.Location = new System.Drawing.Point(103, 52);
            this.txtAccountNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtAccountNo.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtAccountNo.MaskedDecimalDigits = 0;
            this.txtAccountNo.Name = "txtAccountNo";
            this.txtAccountNo.Required = false;
            this.txtAccountNo.Size = new System.Drawing.Size(137, 20);
            this.txtAccountNo.TabIndex = 2;
            this.txtAccountNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAccountNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Location = new System.Drawing.Point(6, 55);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(47, 13);
            this.lblAccount.TabIndex = 82;
            this.lblAccount.Text = "Account";
            // 
            // txtTaxExcise
            // 
            this.txtTaxExcise.BackColor = System.Drawing.Color.LightPink;
            this.txtTaxExcise.DisplayMask = null;
            this.txtTaxExcise.ErrorIconOnLeft = false;
            this.txtTaxExcise.Location = new System.Drawing.Point(441, 123);
            this.txtTaxExcise.MaskColor = System.Drawing.Color.Yellow;
            this.txtTaxExcise.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtTaxExcise.MaskedDecimalDigits = 2;
            this.txtTaxExcise.Name = "txtTaxExcise";
            this.txtTaxExcise.Required = true;
            this.txtTaxExcise.Size = new System.Drawing.Size(89, 20);
            this.txtTaxExcise.TabIndex = 12;
            this.txtTaxExcise.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTaxExcise.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblTaxExcise
            // 
            this.lblTaxExcise.AutoSize = true;
            this.lblTaxExcise.Location = new System.Drawing.Point(344, 126);
            this.lblTaxExcise.Name = "lblTaxExcise";
            this.lblTaxExcise.Size = new System.Drawing.Size(58, 13);
            this.lblTaxExcise.TabIndex = 80;
            this.lblTaxExcise.Text = "Tax excise";
            // 
            // txtMinTotalPrice
            // 
            this.txtMinTotalPrice.BackColor = System.Drawing.Color.LightPink;
            this.txtMinTotalPrice.DisplayMask = null;
            this.txtMinTotalPrice.ErrorIconOnLeft = false;
            this.txtMinTotalPrice.Location = new System.Drawing.Point(441, 99);
            this.txtMinTotalPrice.MaskColor = System.Drawing.Color.Yellow;
            this.txtMinTotalPrice.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtMinTotalPrice.MaskedDecimalDigits = 2;
            this.txtMinTotalPrice.Name = "txtMinTotalPrice";
            this.txtMinTotalPrice.Required = true;
            this.txtMinTotalPrice.Size = new System.Drawing.Size(89, 20);
            this.txtMinTotalPrice.TabIndex = 11;
            this.txtMinTotalPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMinTotalPrice.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblMinTotalPrice
            // 
            this.lblMinTotalPrice.AutoSize = true;
            this.lblMinTotalPrice.Location = new System.Drawing.Point(344, 102);
            this.lblMinTotalPrice.Name = "lblMinTotalPrice";
            this.lblMinTotalPrice.Size = new System.Drawing.Size(73, 13);
            this.lblMinTotalPrice.TabIndex = 78;
            this.lblMinTotalPrice.Text = "Min total price";
            // 
            // txtUnitPrice
            // 
            this.txtUnitPrice.BackColor = System.Drawing.Color.LightPink;
            this.txtUnitPrice.DisplayMask = null;
            this.txtUnitPrice.ErrorIconOnLeft = false;
            this.txtUnitPrice.Location = new System.Drawing.Point(441, 75);
            this.txtUnitPrice.MaskColor = System.Drawing.Color.Yellow;
            this.txtUnitPrice.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtUnitPrice.MaskedDecimalDigits = 2;
            this.txtUnitPrice.Name = "txtUnitPrice";
            this.txtUnitPrice.Required = true;
            this.txtUnitPrice.Size = new System.Drawing.Size(89, 20);
            this.txtUnitPrice.TabIndex = 10;
            this.txtUnitPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtUnitPrice.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(344, 78);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(31, 13);
            this.lblPrice.TabIndex = 76;
            this.lblPrice.Text = "Price";
            // 
            // cmbUnit
            // 
            this.cmbUnit.AutoComplete = true;
            this.cmbUnit.BackColor = System.Drawing.Color.LightPink;
            this.cmbUnit.DisplayMember = "ItemText";
            this.cmbUnit.FormattingEnabled = true;
            this.cmbUnit.GroupMember = "";
            this.cmbUnit.Location = new System.Drawing.Point(103, 123);
            this.cmbUnit.MaskColor = System.Drawing.Color.Yellow;
            this.cmbUnit.MaxDropDownItems = 20;
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Required = true;
            this.cmbUnit.Size = new System.Drawing.Size(137, 21);
            this.cmbUnit.TabIndex = 5;
            this.cmbUnit.ValueMember = "ItemValue";
            this.cmbUnit.SelectedIndexChanged += new System.EventHandler(this.cmbUnit_SelectedIndexChanged);
            this.cmbUnit.SelectedValueChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(6, 126);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(26, 13);
            this.lblUnit.TabIndex = 73;
            this.lblUnit.Text = "Unit";
            // 
            // cmbDirection
            // 
            this.cmbDirection.AutoComplete = true;
            this.cmbDirection.BackColor = System.Drawing.Color.LightPink;
            this.cmbDirection.DisplayMember = "ItemText";
            this.cmbDirection.FormattingEnabled = true;
            this.cmbDirection.GroupMember = "";
            this.cmbDirection.Location = new System.Drawing.Point(103, 99);
            this.cmbDirection.MaskColor = System.Drawing.Color.Yellow;
            this.cmbDirection.MaxDropDownItems = 20;
            this.cmbDirection.Name = "cmbDirection";
            this.cmbDirection.Required = true;
            this.cmbDirection.Size = new System.Drawing.Size(137, 21);
            this.cmbDirection.TabIndex = 4;
            this.cmbDirection.ValueMember = "ItemValue";
            this.cmbDirection.SelectedValueChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblDirection
            // 
            this.lblDirection.AutoSize = true;
            this.lblDirection.Location = new System.Drawing.Point(6, 102);
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Size = new System.Drawing.Size(49, 13);
            this.lblDirection.TabIndex = 71;
            this.lblDirection.Text = "Direction";
            // 
            // cmbProductType
            // 
            this.cmbProductType.AutoComplete = true;
            this.cmbProductType.BackColor = System.Drawing.Color.LightPink;
            this.cmbProductType.DisplayMember = "ItemText";
            this.cmbProductType.FormattingEnabled = true;
            this.cmbProductType.GroupMember = "";
            this.cmbProductType.Location = new System.Drawing.Point(103, 195);
            this.cmbProductType.MaskColor = System.Drawing.Color.Yellow;
            this.cmbProductType.MaxDropDownItems = 20;
            this.cmbProductType.Name = "cmbProductType";
            this.cmbProductType.Required = true;
            this.cmbProductType.Size = new System.Drawing.Size(137, 21);
            this.cmbProductType.TabIndex = 8;
            this.cmbProductType.ValueMember = "ItemValue";
            this.cmbProductType.AddNewItem += new System.EventHandler(this.cmbProductType_AddNewItem);
            this.cmbProductType.SelectedValueChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblProductType
            // 
            this.lblProductType.AutoSize = true;
            this.lblProductType.Location = new System.Drawing.Point(6, 198);
            this.lblProductType.Name = "lblProductType";
            this.lblProductType.Size = new System.Drawing.Size(67, 13);
            this.lblProductType.TabIndex = 69;
            this.lblProductType.Text = "Product type";
            // 
            // cmbProductGroup
            // 
            this.cmbProductGroup.AutoComplete = true;
            this.cmbProductGroup.BackColor = System.Drawing.Color.LightPink;
            this.cmbProductGroup.DisplayMember = "ItemText";
            this.cmbProductGroup.FormattingEnabled = true;
            this.cmbProductGroup.GroupMember = "";
            this.cmbProductGroup.Location = new System.Drawing.Point(103, 171);
            this.cmbProductGroup.MaskColor = System.Drawing.Color.Yellow;
            this.cmbProductGroup.MaxDropDownItems = 20;
            this.cmbProductGroup.Name = "cmbProductGroup";
            this.cmbProductGroup.Required = true;
            this.cmbProductGroup.Size = new System.Drawing.Size(137, 21);
            this.cmbProductGroup.TabIndex = 7;
            this.cmbProductGroup.ValueMember = "ItemValue";
            this.cmbProductGroup.AddNewItem += new System.EventHandler(this.cmbProductGroup_AddNewItem);
            this.cmbProductGroup.SelectedValueChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblProductGroup
            // 
            this.lblProductGroup.AutoSize = true;
            this.lblProductGroup.Location = new System.Drawing.Point(6, 174);
            this.lblProductGroup.Name = "lblProductGroup";
            this.lblProductGroup.Size = new System.Drawing.Size(74, 13);
            this.lblProductGroup.TabIndex = 67;
            this.lblProductGroup.Text = "Product group";
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new System.Drawing.Point(103, 29);
            this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(427, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 32);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 65;
            this.lblName.Text = "Name";
            // 
            // txtRefNo
            // 
            this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
            this.txtRefNo.DisplayMask = null;
            this.txtRefNo.ErrorIconOnLeft = false;
            this.txtRefNo.Location = new System.Drawing.Point(103, 6);
            this.txtRefNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.Digit;
            this.txtRefNo.MaskedDecimalDigits = 0;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Required = true;
            this.txtRefNo.Size = new System.Drawing.Size(137, 20);
            this.txtRefNo.TabIndex = 0;
            this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRefNo
            // 
            this.lblRefNo.AutoSize = true;
            this.lblRefNo.Location = new System.Drawing.Point(6, 9);
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Size = new System.Drawing.Size(44, 13);
            this.lblRefNo.TabIndex = 64;
            this.lblRefNo.Text = "Ref No.";
            // 
            // chkBox_TaxExempt
            // 
            this.chkBox_TaxExempt.AutoSize = true;
            this.chkBox_TaxExempt.Location = new System.Drawing.Point(515, 197);
            this.chkBox_TaxExempt.Name = "chkBox_TaxExempt";
            this.chkBox_TaxExempt.Size = new System.Drawing.Size(15, 14);
            this.chkBox_TaxExempt.TabIndex = 111;
            this.chkBox_TaxExempt.UseVisualStyleBackColor = true;
            this.chkBox_TaxExempt.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // tabDetails
            // 
            this.tabDetails.Controls.Add(this.tpRemarks);
            this.tabDetails.Controls.Add(this.tpPriceHistory);
            this.tabDetails.Controls.Add(this.tpRestrictions);
            this.tabDetails.Controls.Add(this.tpTransport);
            this.tabDetails.Controls.Add(this.tpSuppliers);
            this.tabDetails.Controls.Add(this.tpDelivery);
            this.tabDetails.Controls.Add(this.tpAttachments);
            this.tabDetails.Controls.Add(this.tpQuickBooks);
            this.tabDetails.Controls.Add(this.tpAgriculture);
            this.tabDetails.Controls.Add(this.tpImage);
            this.tabDetails.Controls.Add(this.tpHWTransport);
            this.tabDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabDetails.Location = new System.Drawing.Point(0, 349);
            this.tabDetails.Name = "tabDetails";
            this.tabDetails.SelectedIndex = 0;
            this.tabDetails.Size = new System.Drawing.Size(588, 215);
            this.tabDetails.TabIndex = 1;
            // 
            // tpRemarks
            // 
            this.tpRemarks.Controls.Add(this.txtRemarks);
            this.tpRemarks.Location = new System.Drawing.Point(4, 22);
            this.tpRemarks.Name = "tpRemarks";
            this.tpRemarks.Padding = new System.Windows.Forms.Padding(3);
            this.tpRemarks.Size = new System.Drawing.Size(580, 189);
            this.tpRemarks.TabIndex = 0;
            this.tpRemarks.Text = "Remarks";
            this.tpRemarks.UseVisualStyleBackColor = true;
            // 
            // txtRemarks
            // 
            this.txtRemarks.AcceptsReturn = true;
            this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(3, 3);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new System.Drawing.Size(574, 183);
            this.txtRemarks.TabIndex = 8;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // tpPriceHistory
            // 
            this.tpPriceHistory.Controls.Add(this.productPriceHistoryList);
            this.tpPriceHistory.Location = new System.Drawing.Point(4, 22);
            this.tpPriceHistory.Name = "tpPriceHistory";
            this.tpPriceHistory.Size = new System.Drawing.Size(487, 189);
            this.tpPriceHistory.TabIndex = 6;
            this.tpPriceHistory.Text = "Price History";
            this.tpPriceHistory.UseVisualStyleBackColor = true;
            // 
            // productPriceHistoryList
            // 
            this.productPriceHistoryList.AllowUserToAddRows = false;
            this.productPriceHistoryList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.GhostWhite;
            this.productPriceHistoryList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.productPriceHistoryList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SunkenVertical;
            this.productPriceHistoryList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.productPriceHistoryList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewCheckBoxColumn1});
            this.productPriceHistoryList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.productPriceHistoryList.Location = new System.Drawing.Point(0, 0);
            this.productPriceHistoryList.MultiSelect = false;
            this.productPriceHistoryList.Name = "productPriceHistoryList";
            this.productPriceHistoryList.RowHeadersVisible = false;
            this.productPriceHistoryList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.productPriceHistoryList.RowTemplate.DefaultCellStyle.Format = "N0";
            this.productPriceHistoryList.RowTemplate.DefaultCellStyle.NullValue = null;
            this.productPriceHistoryList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.productPriceHistoryList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.productPriceHistoryList.RowTemplate.Height = 18;
            this.productPriceHistoryList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.productPriceHistoryList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.productPriceHistoryList.Size = new System.Drawing.Size(487, 189);
            this.productPriceHistoryList.TabIndex = 8;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "ID";
            this.dataGridViewTextBoxColumn1.Frozen = true;
            this.dataGridViewTextBoxColumn1.HeaderText = "ID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 5;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewCheckBoxColumn1.DataPropertyName = "RecordDeleted";
            this.dataGridViewCheckBoxColumn1.Frozen = true;
            this.dataGridViewCheckBoxColumn1.HeaderText = "RecordDeleted";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Visible = false;
            this.dataGridViewCheckBoxColumn1.Width = 5;
            // 
            // tpRestrictions
            // 
            this.tpRestrictions.Controls.Add(this.departementProductRestrictionsList);
            this.tpRestrictions.Location = new System.Drawing.Point(4, 22);
            this.tpRestrictions.Name = "tpRestrictions";
            this.tpRestrictions.Padding = new System.Windows.Forms.Padding(3);
            this.tpRestrictions.Size = new System.Drawing.Size(487, 189);
            this.tpRestrictions.TabIndex = 1;
            this.tpRestrictions.Text = "Restrictions";
            this.tpRestrictions.UseVisualStyleBackColor = true;
            // 
            // departementProductRestrictionsList
            // 
            this.departementProductRestrictionsList.AllowUserToAddRows = false;
            this.departementProductRestrictionsList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.GhostWhite;
            this.departementProductRestrictionsList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.departementProductRestrictionsList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SunkenVertical;
            this.departementProductRestrictionsList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.departementProductRestrictionsList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.RecordDeleted});
            this.departementProductRestrictionsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.departementProductRestrictionsList.Location = new System.Drawing.Point(3, 3);
            this.departementProductRestrictionsList.MultiSelect = false;
            this.departementProductRestrictionsList.Name = "departementProductRestrictionsList";
            this.departementProductRestrictionsList.RowHeadersVisible = false;
            this.departementProductRestrictionsList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.departementProductRestrictionsList.RowTemplate.DefaultCellStyle.Format = "N0";
            this.departementProductRestrictionsList.RowTemplate.DefaultCellStyle.NullValue = null;
            this.departementProductRestrictionsList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.departementProductRestrictionsList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
            this.departementProductRestrictionsList.RowTemplate.Height = 18;
            this.departementProductRestrictionsList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.departementProductRestrictionsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.departementProductRestrictionsList.Size = new System.Drawing.Size(481, 183);
            this.departementProductRestrictionsList.TabIndex = 7;
            this.departementProductRestrictionsList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.departementProductRestrictionsList_CellValueChanged);
            // 
            // ID
            // 
            this.ID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ID.DataPropertyName = "ID";
            this.ID.Frozen = true;
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.Visible = false;
            this.ID.Width = 5;
            // 
            // RecordDeleted
            // 
            this.RecordDeleted.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.RecordDeleted.DataPropertyName = "RecordDeleted";
            this.RecordDeleted.Frozen = true;
            this.RecordDeleted.HeaderText = "RecordDeleted";
            this.RecordDeleted.Name = "RecordDeleted";
            this.RecordDeleted.Visible = false;
            this.RecordDeleted.Width = 5;
            // 
            // tpTransport
            // 
            this.tpTransport.Controls.Add(this.chkAutoAdd);
            this.tpTransport.Controls.Add(this.chkIncludeProduct);
            this.tpTransport.Controls.Add(this.chkAddProduct);
            this.tpTransport.Controls.Add(this.chkUseCarRef);
            this.tpTransport.Controls.Add(this.cmbExtendedType);
            this.tpTransport.Controls.Add(this.lblProductTypeTr);
            this.tpTransport.Location = new System.Drawing.Point(4, 22);
            this.tpTransport.Name = "tpTransport";
            this.tpTransport.Size = new System.Drawing.Size(487, 189);
            this.tpTransport.TabIndex = 2;
            this.tpTransport.Text = "Transport / Service";
            this.tpTransport.UseVisualStyleBackColor = true;
            // 
            // chkAutoAdd
            // 
            this.chkAutoAdd.AutoSize = true;
            this.chkAutoAdd.Location = new System.Drawing.Point(286, 15);
            this.chkAutoAdd.Name = "chkAutoAdd";
            this.chkAutoAdd.Size = new System.Drawing.Size(108, 17);
            this.chkAutoAdd.TabIndex = 28;
            this.chkAutoAdd.Text = "Auto add product";
            this.chkAutoAdd.UseVisualStyleBackColor = true;
            this.chkAutoAdd.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkIncludeProduct
            // 
            this.chkIncludeProduct.AutoSize = true;
            this.chkIncludeProduct.Location = new System.Drawing.Point(286, 38);
            this.chkIncludeProduct.Name = "chkIncludeProduct";
            this.chkIncludeProduct.Size = new System.Drawing.Size(100, 17);
            this.chkIncludeProduct.TabIndex = 27;
            this.chkIncludeProduct.Text = "Include product";
            this.chkIncludeProduct.UseVisualStyleBackColor = true;
            this.chkIncludeProduct.Visible = false;
            this.chkIncludeProduct.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkAddProduct
            // 
            this.chkAddProduct.AutoSize = true;
            this.chkAddProduct.Location = new System.Drawing.Point(103, 93);
            this.chkAddProduct.Name = "chkAddProduct";
            this.chkAddProduct.Size = new System.Drawing.Size(84, 17);
            this.chkAddProduct.TabIndex = 25;
            this.chkAddProduct.Text = "Add product";
            this.chkAddProduct.UseVisualStyleBackColor = true;
            this.chkAddProduct.Visible = false;
            this.chkAddProduct.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkUseCarRef
            // 
            this.chkUseCarRef.AutoSize = true;
            this.chkUseCarRef.Location = new System.Drawing.Point(103, 71);
            this.chkUseCarRef.Name = "chkUseCarRef";
            this.chkUseCarRef.Size = new System.Drawing.Size(78, 17);
            this.chkUseCarRef.TabIndex = 24;
            this.chkUseCarRef.Text = "Use car ref";
            this.chkUseCarRef.UseVisualStyleBackColor = true;
            this.chkUseCarRef.Visible = false;
            this.chkUseCarRef.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // cmbExtendedType
            // 
            this.cmbExtendedType.AutoComplete = true;
            this.cmbExtendedType.BackColor = System.Drawing.SystemColors.Window;
            this.cmbExtendedType.DisplayMember = "ItemText";
            this.cmbExtendedType.FormattingEnabled = true;
            this.cmbExtendedType.GroupMember = "";
            this.cmbExtendedType.Location = new System.Drawing.Point(103, 13);
            this.cmbExtendedType.MaskColor = System.Drawing.Color.Yellow;
            this.cmbExtendedType.MaxDropDownItems = 20;
            this.cmbExtendedType.Name = "cmbExtendedType";
            this.cmbExtendedType.Required = false;
            this.cmbExtendedType.Size = new System.Drawing.Size(137, 21);
            this.cmbExtendedType.TabIndex = 23;
            this.cmbExtendedType.ValueMember = "ItemValue";
            this.cmbExtendedType.SelectedIndexChanged += new System.EventHandler(this.cmbExtendedType_SelectedIndexChanged);
            this.cmbExtendedType.SelectedValueChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblProductTypeTr
            // 
            this.lblProductTypeTr.AutoSize = true;
            this.lblProductTypeTr.Location = new System.Drawing.Point(6, 16);
            this.lblProductTypeTr.Name = "lblProductTypeTr";
            this.lblProductTypeTr.Size = new System.Drawing.Size(67, 13);
            this.lblProductTypeTr.TabIndex = 22;
            this.lblProductTypeTr.Text = "Product type";
            // 
            // tpSuppliers
            // 
            this.tpSuppliers.Controls.Add(this.suppliersSelector);
            this.tpSuppliers.Location = new System.Drawing.Point(4, 22);
            this.tpSuppliers.Name = "tpSuppliers";
            this.tpSuppliers.Size = new System.Drawing.Size(487, 189);
            this.tpSuppliers.TabIndex = 3;
            this.tpSuppliers.Text = "Suppliers";
            this.tpSuppliers.UseVisualStyleBackColor = true;
            // 
            // tpDelivery
            // 
            this.tpDelivery.Controls.Add(this.txtWeighingsDone);
            this.tpDelivery.Controls.Add(this.lblWeighingsDone);
            this.tpDelivery.Controls.Add(this.btnReset);
            this.tpDelivery.Controls.Add(this.lblWeighingsTrigger);
            this.tpDelivery.Controls.Add(this.nupWeighingsWarning);
            this.tpDelivery.Location = new System.Drawing.Point(4, 22);
            this.tpDelivery.Name = "tpDelivery";
            this.tpDelivery.Padding = new System.Windows.Forms.Padding(3);
            this.tpDelivery.Size = new System.Drawing.Size(487, 189);
            this.tpDelivery.TabIndex = 4;
            this.tpDelivery.Text = "Delivery";
            this.tpDelivery.UseVisualStyleBackColor = true;
            // 
            // txtWeighingsDone
            // 
            this.txtWeighingsDone.BackColor = System.Drawing.SystemColors.Window;
            this.txtWeighingsDone.DisplayMask = null;
            this.txtWeighingsDone.ErrorIconOnLeft = false;
            this.txtWeighingsDone.Location = new System.Drawing.Point(245, 46);
            this.txtWeighingsDone.MaskColor = System.Drawing.Color.Yellow;
            this.txtWeighingsDone.Masked = TelreTia.Common.UIControls.Mask.Digit;
            this.txtWeighingsDone.MaskedDecimalDigits = 0;
            this.txtWeighingsDone.Name = "txtWeighingsDone";
            this.txtWeighingsDone.ReadOnly = true;
            this.txtWeighingsDone.Required = false;
            this.txtWeighingsDone.Size = new System.Drawing.Size(69, 20);
            this.txtWeighingsDone.TabIndex = 87;
            this.txtWeighingsDone.Text = "0";
            this.txtWeighingsDone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblWeighingsDone
            // 
            this.lblWeighingsDone.AutoSize = true;
            this.lblWeighingsDone.Location = new System.Drawing.Point(6, 49);
            this.lblWeighingsDone.Name = "lblWeighingsDone";
            this.lblWeighingsDone.Size = new System.Drawing.Size(84, 13);
            this.lblWeighingsDone.TabIndex = 86;
            this.lblWeighingsDone.Text = "Weighings done";
            this.lblWeighingsDone.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(323, 44);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 84;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // lblWeighingsTrigger
            // 
            this.lblWeighingsTrigger.AutoSize = true;
            this.lblWeighingsTrigger.Location = new System.Drawing.Point(6, 22);
            this.lblWeighingsTrigger.Name = "lblWeighingsTrigger";
            this.lblWeighingsTrigger.Size = new System.Drawing.Size(119, 13);
            this.lblWeighingsTrigger.TabIndex = 85;
            this.lblWeighingsTrigger.Text = "Weighings count trigger";
            this.lblWeighingsTrigger.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // nupWeighingsWarning
            // 
            this.nupWeighingsWarning.Location = new System.Drawing.Point(245, 20);
            this.nupWeighingsWarning.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nupWeighingsWarning.Name = "nupWeighingsWarning";
            this.nupWeighingsWarning.Size = new System.Drawing.Size(69, 20);
            this.nupWeighingsWarning.TabIndex = 83;
            // 
            // tpAttachments
            // 
            this.tpAttachments.Controls.Add(this.attachmentsSelector);
            this.tpAttachments.Location = new System.Drawing.Point(4, 22);
            this.tpAttachments.Name = "tpAttachments";
            this.tpAttachments.Padding = new System.Windows.Forms.Padding(3);
            this.tpAttachments.Size = new System.Drawing.Size(487, 189);
            this.tpAttachments.TabIndex = 5;
            this.tpAttachments.Text = "Attachments";
            this.tpAttachments.UseVisualStyleBackColor = true;
            // 
            // attachmentsSelector
            // 
            this.attachmentsSelector.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.attachmentsSelector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.attachmentsSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attachmentsSelector.FilterHeight = 42;
            this.attachmentsSelector.IsSelector = false;
            this.attachmentsSelector.LoadOnShow = false;
            this.attachmentsSelector.Location = new System.Drawing.Point(3, 3);
            this.attachmentsSelector.Name = "attachmentsSelector";
            this.attachmentsSelector.ObjectType = Editors.Media;
            this.attachmentsSelector.ParentObject = null;
            this.attachmentsSelector.QuickFilter = "";
            this.attachmentsSelector.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.attachmentsSelector.SelectedObjects = null;
            this.attachmentsSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.attachmentsSelector.ShowDeleted = false;
            this.attachmentsSelector.Size = new System.Drawing.Size(481, 183);
            this.attachmentsSelector.TabIndex = 71;
            // 
            // tpQuickBooks
            // 
            this.tpQuickBooks.Controls.Add(this.txtQBAssetAccount);
            this.tpQuickBooks.Controls.Add(this.txtQBIncomeAccount);
            this.tpQuickBooks.Controls.Add(this.txtQBCOGSAccount);
            this.tpQuickBooks.Controls.Add(this.lblQBAssetAccount);
            this.tpQuickBooks.Controls.Add(this.lblQBIncomeAccount);
            this.tpQuickBooks.Controls.Add(this.lblQBCOGSAccount);
            this.tpQuickBooks.Location = new System.Drawing.Point(4, 22);
            this.tpQuickBooks.Name = "tpQuickBooks";
            this.tpQuickBooks.Size = new System.Drawing.Size(487, 189);
            this.tpQuickBooks.TabIndex = 7;
            this.tpQuickBooks.Text = "Accounting";
            this.tpQuickBooks.UseVisualStyleBackColor = true;
            // 
            // txtQBAssetAccount
            // 
            this.txtQBAssetAccount.BackColor = System.Drawing.SystemColors.Window;
            this.txtQBAssetAccount.DisplayMask = null;
            this.txtQBAssetAccount.ErrorIconOnLeft = false;
            this.txtQBAssetAccount.Location = new System.Drawing.Point(152, 72);
            this.txtQBAssetAccount.MaskColor = System.Drawing.Color.Yellow;
            this.txtQBAssetAccount.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtQBAssetAccount.MaskedDecimalDigits = 0;
            this.txtQBAssetAccount.Name = "txtQBAssetAccount";
            this.txtQBAssetAccount.Required = false;
            this.txtQBAssetAccount.Size = new System.Drawing.Size(317, 20);
            this.txtQBAssetAccount.TabIndex = 71;
            this.txtQBAssetAccount.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtQBIncomeAccount
            // 
            this.txtQBIncomeAccount.BackColor = System.Drawing.SystemColors.Window;
            this.txtQBIncomeAccount.CausesValidation = false;
            this.txtQBIncomeAccount.DisplayMask = null;
            this.txtQBIncomeAccount.ErrorIconOnLeft = false;
            this.txtQBIncomeAccount.Location = new System.Drawing.Point(152, 46);
            this.txtQBIncomeAccount.MaskColor = System.Drawing.Color.Yellow;
            this.txtQBIncomeAccount.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtQBIncomeAccount.MaskedDecimalDigits = 0;
            this.txtQBIncomeAccount.Name = "txtQBIncomeAccount";
            this.txtQBIncomeAccount.Required = false;
            this.txtQBIncomeAccount.Size = new System.Drawing.Size(317, 20);
            this.txtQBIncomeAccount.TabIndex = 70;
            this.txtQBIncomeAccount.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtQBCOGSAccount
            // 
            this.txtQBCOGSAccount.BackColor = System.Drawing.SystemColors.Window;
            this.txtQBCOGSAccount.DisplayMask = null;
            this.txtQBCOGSAccount.ErrorIconOnLeft = false;
            this.txtQBCOGSAccount.Location = new System.Drawing.Point(152, 20);
            this.txtQBCOGSAccount.MaskColor = System.Drawing.Color.Yellow;
            this.txtQBCOGSAccount.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtQBCOGSAccount.MaskedDecimalDigits = 0;
            this.txtQBCOGSAccount.Name = "txtQBCOGSAccount";
            this.txtQBCOGSAccount.Required = false;
            this.txtQBCOGSAccount.Size = new System.Drawing.Size(317, 20);
            this.txtQBCOGSAccount.TabIndex = 69;
            this.txtQBCOGSAccount.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblQBAssetAccount
            // 
            this.lblQBAssetAccount.AutoSize = true;
            this.lblQBAssetAccount.Location = new System.Drawing.Point(6, 75);
            this.lblQBAssetAccount.Name = "lblQBAssetAccount";
            this.lblQBAssetAccount.Size = new System.Drawing.Size(131, 13);
            this.lblQBAssetAccount.TabIndex = 68;
            this.lblQBAssetAccount.Text = "Inventory / Asset Account";
            // 
            // lblQBIncomeAccount
            // 
            this.lblQBIncomeAccount.AutoSize = true;
            this.lblQBIncomeAccount.Location = new System.Drawing.Point(6, 49);
            this.lblQBIncomeAccount.Name = "lblQBIncomeAccount";
            this.lblQBIncomeAccount.Size = new System.Drawing.Size(140, 13);
            this.lblQBIncomeAccount.TabIndex = 67;
            this.lblQBIncomeAccount.Text = "Income / Revenue Account";
            // 
            // lblQBCOGSAccount
            // 
            this.lblQBCOGSAccount.AutoSize = true;
            this.lblQBCOGSAccount.Location = new System.Drawing.Point(6, 23);
            this.lblQBCOGSAccount.Name = "lblQBCOGSAccount";
            this.lblQBCOGSAccount.Size = new System.Drawing.Size(80, 13);
            this.lblQBCOGSAccount.TabIndex = 66;
            this.lblQBCOGSAccount.Text = "COGS Account";
            // 
            // tpAgriculture
            // 
            this.tpAgriculture.Controls.Add(this.txtShrinkFactor);
            this.tpAgriculture.Controls.Add(this.txtBaseMoisture);
            this.tpAgriculture.Controls.Add(this.txtPoundsPerBushel);
            this.tpAgriculture.Controls.Add(this.lblShrinkFactor);
            this.tpAgriculture.Controls.Add(this.lblBaseMoisture);
            this.tpAgriculture.Controls.Add(this.lblPoundsPerBushel);
            this.tpAgriculture.Location = new System.Drawing.Point(4, 22);
            this.tpAgriculture.Name = "tpAgriculture";
            this.tpAgriculture.Padding = new System.Windows.Forms.Padding(3);
            this.tpAgriculture.Size = new System.Drawing.Size(487, 189);
            this.tpAgriculture.TabIndex = 8;
            this.tpAgriculture.Text = "Moisture Calculations";
            this.tpAgriculture.UseVisualStyleBackColor = true;
            // 
            // txtShrinkFactor
            // 
            this.txtShrinkFactor.BackColor = System.Drawing.SystemColors.Window;
            this.txtShrinkFactor.DisplayMask = null;
            this.txtShrinkFactor.ErrorIconOnLeft = false;
            this.txtShrinkFactor.Location = new System.Drawing.Point(139, 71);
            this.txtShrinkFactor.MaskColor = System.Drawing.Color.Yellow;
            this.txtShrinkFactor.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtShrinkFactor.MaskedDecimalDigits = 0;
            this.txtShrinkFactor.Name = "txtShrinkFactor";
            this.txtShrinkFactor.Required = false;
            this.txtShrinkFactor.Size = new System.Drawing.Size(317, 20);
            this.txtShrinkFactor.TabIndex = 77;
            this.txtShrinkFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtShrinkFactor.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtBaseMoisture
            // 
            this.txtBaseMoisture.BackColor = System.Drawing.SystemColors.Window;
            this.txtBaseMoisture.CausesValidation = false;
            this.txtBaseMoisture.DisplayMask = null;
            this.txtBaseMoisture.ErrorIconOnLeft = false;
            this.txtBaseMoisture.Location = new System.Drawing.Point(139, 45);
            this.txtBaseMoisture.MaskColor = System.Drawing.Color.Yellow;
            this.txtBaseMoisture.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtBaseMoisture.MaskedDecimalDigits = 0;
            this.txtBaseMoisture.Name = "txtBaseMoisture";
            this.txtBaseMoisture.Required = false;
            this.txtBaseMoisture.Size = new System.Drawing.Size(317, 20);
            this.txtBaseMoisture.TabIndex = 76;
            this.txtBaseMoisture.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBaseMoisture.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtPoundsPerBushel
            // 
            this.txtPoundsPerBushel.BackColor = System.Drawing.SystemColors.Window;
            this.txtPoundsPerBushel.DisplayMask = null;
            this.txtPoundsPerBushel.ErrorIconOnLeft = false;
            this.txtPoundsPerBushel.Location = new System.Drawing.Point(139, 19);
            this.txtPoundsPerBushel.MaskColor = System.Drawing.Color.Yellow;
            this.txtPoundsPerBushel.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtPoundsPerBushel.MaskedDecimalDigits = 0;
            this.txtPoundsPerBushel.Name = "txtPoundsPerBushel";
            this.txtPoundsPerBushel.Required = false;
            this.txtPoundsPerBushel.Size = new System.Drawing.Size(317, 20);
            this.txtPoundsPerBushel.TabIndex = 75;
            this.txtPoundsPerBushel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPoundsPerBushel.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblShrinkFactor
            // 
            this.lblShrinkFactor.AutoSize = true;
            this.lblShrinkFactor.Location = new System.Drawing.Point(6, 71);
            this.lblShrinkFactor.Name = "lblShrinkFactor";
            this.lblShrinkFactor.Size = new System.Drawing.Size(70, 13);
            this.lblShrinkFactor.TabIndex = 74;
            this.lblShrinkFactor.Text = "Shrink Factor";
            // 
            // lblBaseMoisture
            // 
            this.lblBaseMoisture.AutoSize = true;
            this.lblBaseMoisture.Location = new System.Drawing.Point(6, 45);
            this.lblBaseMoisture.Name = "lblBaseMoisture";
            this.lblBaseMoisture.Size = new System.Drawing.Size(74, 13);
            this.lblBaseMoisture.TabIndex = 72;
            this.lblBaseMoisture.Text = "Base Moisture";
            // 
            // lblPoundsPerBushel
            // 
            this.lblPoundsPerBushel.AutoSize = true;
            this.lblPoundsPerBushel.Location = new System.Drawing.Point(6, 19);
            this.lblPoundsPerBushel.Name = "lblPoundsPerBushel";
            this.lblPoundsPerBushel.Size = new System.Drawing.Size(97, 13);
            this.lblPoundsPerBushel.TabIndex = 70;
            this.lblPoundsPerBushel.Text = "Pounds Per Bushel";
            // 
            // tpImage
            // 
            this.tpImage.Controls.Add(this.pbProductImage);
            this.tpImage.Location = new System.Drawing.Point(4, 22);
            this.tpImage.Name = "tpImage";
            this.tpImage.Size = new System.Drawing.Size(487, 189);
            this.tpImage.TabIndex = 9;
            this.tpImage.Text = "Image";
            this.tpImage.UseVisualStyleBackColor = true;
            // 
            // pbProductImage
            // 
            this.pbProductImage.BackColor = System.Drawing.Color.Black;
            this.pbProductImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbProductImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbProductImage.InitialImage = global::TelreTia.Common.Editors.Properties.Resources.NoImageSelected;
            this.pbProductImage.Location = new System.Drawing.Point(110, 21);
            this.pbProductImage.Name = "pbProductImage";
            this.pbProductImage.Size = new System.Drawing.Size(246, 156);
            this.pbProductImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbProductImage.TabIndex = 87;
            this.pbProductImage.TabStop = false;
            this.pbProductImage.Click += new System.EventHandler(this.pbProductImage_Click);
            this.pbProductImage.MouseHover += new System.EventHandler(this.pbProductImage_MouseHover);
            // 
            // tpHWTransport
            // 
            this.tpHWTransport.Controls.Add(this.cboADRClass);
            this.tpHWTransport.Controls.Add(this.chkPGIII);
            this.tpHWTransport.Controls.Add(this.chkPGII);
            this.tpHWTransport.Controls.Add(this.lblPackingGroup);
            this.tpHWTransport.Controls.Add(this.chkPGI);
            this.tpHWTransport.Controls.Add(this.chkPGNone);
            this.tpHWTransport.Controls.Add(this.lblADRClass);
            this.tpHWTransport.Controls.Add(this.chkIMDG);
            this.tpHWTransport.Controls.Add(this.chkRID);
            this.tpHWTransport.Controls.Add(this.lblClassification);
            this.tpHWTransport.Controls.Add(this.chkADR);
            this.tpHWTransport.Controls.Add(this.chkNotClassified);
            this.tpHWTransport.Controls.Add(this.txtUNNumber);
            this.tpHWTransport.Controls.Add(this.lblUNNumber);
            this.tpHWTransport.Location = new System.Drawing.Point(4, 22);
            this.tpHWTransport.Name = "tpHWTransport";
            this.tpHWTransport.Padding = new System.Windows.Forms.Padding(3);
            this.tpHWTransport.Size = new System.Drawing.Size(487, 189);
            this.tpHWTransport.TabIndex = 10;
            this.tpHWTransport.Text = "Farlig avfall";
            this.tpHWTransport.UseVisualStyleBackColor = true;
            // 
            // cboADRClass
            // 
            this.cboADRClass.AutoComplete = true;
            this.cboADRClass.BackColor = System.Drawing.SystemColors.Window;
            this.cboADRClass.DisplayMember = "ItemText";
            this.cboADRClass.FormattingEnabled = true;
            this.cboADRClass.GroupMember = "";
            this.cboADRClass.Location = new System.Drawing.Point(128, 95);
            this.cboADRClass.MaskColor = System.Drawing.Color.Yellow;
            this.cboADRClass.MaxDropDownItems = 20;
            this.cboADRClass.Name = "cboADRClass";
            this.cboADRClass.Required = false;
            this.cboADRClass.Size = new System.Drawing.Size(336, 21);
            this.cboADRClass.TabIndex = 260;
            this.cboADRClass.TabStop = false;
            this.cboADRClass.ValueMember = "ItemValue";
            this.cboADRClass.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkPGIII
            // 
            this.chkPGIII.AutoSize = true;
            this.chkPGIII.Location = new System.Drawing.Point(163, 155);
            this.chkPGIII.Name = "chkPGIII";
            this.chkPGIII.Size = new System.Drawing.Size(35, 17);
            this.chkPGIII.TabIndex = 263;
            this.chkPGIII.Text = "III";
            this.chkPGIII.UseVisualStyleBackColor = true;
            this.chkPGIII.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkPGII
            // 
            this.chkPGII.AutoSize = true;
            this.chkPGII.Location = new System.Drawing.Point(163, 138);
            this.chkPGII.Name = "chkPGII";
            this.chkPGII.Size = new System.Drawing.Size(32, 17);
            this.chkPGII.TabIndex = 262;
            this.chkPGII.Text = "II";
            this.chkPGII.UseVisualStyleBackColor = true;
            this.chkPGII.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblPackingGroup
            // 
            this.lblPackingGroup.AutoSize = true;
            this.lblPackingGroup.Location = new System.Drawing.Point(23, 122);
            this.lblPackingGroup.Name = "lblPackingGroup";
            this.lblPackingGroup.Size = new System.Drawing.Size(76, 13);
            this.lblPackingGroup.TabIndex = 268;
            this.lblPackingGroup.Text = "Packing group";
            // 
            // chkPGI
            // 
            this.chkPGI.AutoSize = true;
            this.chkPGI.Location = new System.Drawing.Point(163, 121);
            this.chkPGI.Name = "chkPGI";
            this.chkPGI.Size = new System.Drawing.Size(29, 17);
            this.chkPGI.TabIndex = 261;
            this.chkPGI.Text = "I";
            this.chkPGI.UseVisualStyleBackColor = true;
            this.chkPGI.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkPGNone
            // 
            this.chkPGNone.AutoSize = true;
            this.chkPGNone.Location = new System.Drawing.Point(277, 121);
            this.chkPGNone.Name = "chkPGNone";
            this.chkPGNone.Size = new System.Drawing.Size(52, 17);
            this.chkPGNone.TabIndex = 264;
            this.chkPGNone.Text = "None";
            this.chkPGNone.UseVisualStyleBackColor = true;
            this.chkPGNone.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblADRClass
            // 
            this.lblADRClass.AutoSize = true;
            this.lblADRClass.Location = new System.Drawing.Point(23, 98);
            this.lblADRClass.Name = "lblADRClass";
            this.lblADRClass.Size = new System.Drawing.Size(57, 13);
            this.lblADRClass.TabIndex = 267;
            this.lblADRClass.Text = "ADR class";
            // 
            // chkIMDG
            // 
            this.chkIMDG.AutoSize = true;
            this.chkIMDG.Location = new System.Drawing.Point(163, 50);
            this.chkIMDG.Name = "chkIMDG";
            this.chkIMDG.Size = new System.Drawing.Size(54, 17);
            this.chkIMDG.TabIndex = 257;
            this.chkIMDG.Text = "IMDG";
            this.chkIMDG.UseVisualStyleBackColor = true;
            this.chkIMDG.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkRID
            // 
            this.chkRID.AutoSize = true;
            this.chkRID.Location = new System.Drawing.Point(163, 33);
            this.chkRID.Name = "chkRID";
            this.chkRID.Size = new System.Drawing.Size(45, 17);
            this.chkRID.TabIndex = 256;
            this.chkRID.Text = "RID";
            this.chkRID.UseVisualStyleBackColor = true;
            this.chkRID.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblClassification
            // 
            this.lblClassification.AutoSize = true;
            this.lblClassification.Location = new System.Drawing.Point(23, 17);
            this.lblClassification.Name = "lblClassification";
            this.lblClassification.Size = new System.Drawing.Size(68, 13);
            this.lblClassification.TabIndex = 266;
            this.lblClassification.Text = "Classification";
            // 
            // chkADR
            // 
            this.chkADR.AutoSize = true;
            this.chkADR.Location = new System.Drawing.Point(163, 16);
            this.chkADR.Name = "chkADR";
            this.chkADR.Size = new System.Drawing.Size(49, 17);
            this.chkADR.TabIndex = 255;
            this.chkADR.Text = "ADR";
            this.chkADR.UseVisualStyleBackColor = true;
            this.chkADR.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkNotClassified
            // 
            this.chkNotClassified.AutoSize = true;
            this.chkNotClassified.Location = new System.Drawing.Point(277, 16);
            this.chkNotClassified.Name = "chkNotClassified";
            this.chkNotClassified.Size = new System.Drawing.Size(187, 17);
            this.chkNotClassified.TabIndex = 258;
            this.chkNotClassified.Text = "Not classified as dangerous waste";
            this.chkNotClassified.UseVisualStyleBackColor = true;
            this.chkNotClassified.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtUNNumber
            // 
            this.txtUNNumber.BackColor = System.Drawing.SystemColors.Window;
            this.txtUNNumber.DisplayMask = null;
            this.txtUNNumber.ErrorIconOnLeft = false;
            this.txtUNNumber.Location = new System.Drawing.Point(128, 73);
            this.txtUNNumber.MaskColor = System.Drawing.Color.Yellow;
            this.txtUNNumber.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtUNNumber.MaskedDecimalDigits = 0;
            this.txtUNNumber.Name = "txtUNNumber";
            this.txtUNNumber.Required = false;
            this.txtUNNumber.Size = new System.Drawing.Size(126, 20);
            this.txtUNNumber.TabIndex = 259;
            this.txtUNNumber.TabStop = false;
            this.txtUNNumber.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblUNNumber
            // 
            this.lblUNNumber.AutoSize = true;
            this.lblUNNumber.Location = new System.Drawing.Point(23, 76);
            this.lblUNNumber.Name = "lblUNNumber";
            this.lblUNNumber.Size = new System.Drawing.Size(67, 13);
            this.lblUNNumber.TabIndex = 265;
            this.lblUNNumber.Text = "UN - number";
            // 
            // suppliersSelector
            // 
            this.suppliersSelector.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.suppliersSelector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.suppliersSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.suppliersSelector.FilterHeight = 42;
            this.suppliersSelector.IsSelector = false;
            this.suppliersSelector.LoadOnShow = false;
            this.suppliersSelector.Location = new System.Drawing.Point(0, 0);
            this.suppliersSelector.Name = "suppliersSelector";
            this.suppliersSelector.ObjectType = Editors.ProductSuppliersView;
            this.suppliersSelector.ParentObject = null;
            this.suppliersSelector.QuickFilter = "";
            this.suppliersSelector.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.suppliersSelector.SelectedObjects = null;
            this.suppliersSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.suppliersSelector.ShowDeleted = false;
            this.suppliersSelector.Size = new System.Drawing.Size(487, 189);
            this.suppliersSelector.TabIndex = 69;
            // 
            // err
            // 
            this.err.ContainerControl = this;
            this.err.RightToLeft = true;
            // 
            // ProductEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tabControl2);
            this.Controls.Add(this.tabDetails);
            this.Name = "ProductEditorControl";
            this.Size = new System.Drawing.Size(588, 564);
            this.ObjectSaved += new System.EventHandler(this.ProductEditorControl_ObjectSaved);
            this.tabControl2.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tabDetails.ResumeLayout(false);
            this.tpRemarks.ResumeLayout(false);
            this.tpRemarks.PerformLayout();
            this.tpPriceHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.productPriceHistoryList)).EndInit();
            this.tpRestrictions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.departementProductRestrictionsList)).EndInit();
            this.tpTransport.ResumeLayout(false);
            this.tpTransport.PerformLayout();
            this.tpDelivery.ResumeLayout(false);
            this.tpDelivery.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupWeighingsWarning)).EndInit();
            this.tpAttachments.ResumeLayout(false);
            this.tpQuickBooks.ResumeLayout(false);
            this.tpQuickBooks.PerformLayout();
            this.tpAgriculture.ResumeLayout(false);
            this.tpAgriculture.PerformLayout();
            this.tpImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbProductImage)).EndInit();
            this.tpHWTransport.ResumeLayout(false);
            this.tpHWTransport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
	}
}
