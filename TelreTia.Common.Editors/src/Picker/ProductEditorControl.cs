/*
 * Edits one product in a two-tab panel: the upper tab binds reference number, name, remarks, unit
 * and category, and the lower tab holds a price list selector whose parent object is the product.
 * The constructor fills the category combo, looks up the kilogram and hour units, fills defaults
 * for a new product, and then sets IsLoaded. After that, every change event on an input calls
 * ObjectChanged, which copies all fields back through ControlToObject and marks the parent form's
 * caption. Choosing a category can switch the unit. SaveObject refuses to save when
 * EDLibrary.DuplicatedRefNo reports the typed reference number.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors.Picker
{
    public class ProductEditorControl : EditorControl
    {
        private System.Windows.Forms.TabControl tab;

        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TabControl tabC2;
        private System.Windows.Forms.TabPage tpPriceLists;
        private SelectorControl priceListsSelector;

        private TelreTia.Common.UIControls.InputTextBox txtRemarks;
        private System.Windows.Forms.Label lblRemarks;

        private System.ComponentModel.IContainer components = null;
        private TelreTia.Common.UIControls.InputTextBox txtName;
        private System.Windows.Forms.Label lblName;
        private TelreTia.Common.UIControls.InputTextBox txtRefNo;
        private System.Windows.Forms.Label lblRefNo;
        private QuickSelectorControl muQuickSelector;
        private System.Windows.Forms.Label lblMU;
        private TelreTia.Common.UIControls.ACComboBox cmbCategory;
        private System.Windows.Forms.Label lblCategory;
        /// <summary>
        /// The edited product, the same object handed to the base constructor, so writes made here
        /// are seen by the base save.
        /// </summary>
        private Product m_Product;
        /// <summary>
        /// Default units read once in the constructor; each stays null when no undeleted unit has
        /// its symbol.
        /// </summary>
        private Unit _kgMU;
        private Unit _hMU;

        public ProductEditorControl(object product) : base(product)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            LoadCombos();

            m_Product = (Product)product;

            // ObjectType repeats the design-time value; ParentObject and LoadOnShow are set here
            // because the product is only known now, and LoadOnShow overrides the false set in
            // InitializeComponent.
            this.priceListsSelector.ObjectType = Editors.PickerPriceListView;
            this.priceListsSelector.ParentObject = m_Product;
            this.priceListsSelector.LoadOnShow = true;

            // One collection is reused, so the second read replaces the first. If a symbol is not
            // found, its unit stays null, and a new product then starts without a unit.
            GenericCollection units = new GenericCollection("Units");
            units.Criteria = "(Symbol = 'kg') AND (RecordDeleted = 0)";
            units.ReadCollection();
            if (units.Count > 0) _kgMU = (Unit)units[0];
            units.Criteria = "(Symbol = 'h') AND (RecordDeleted = 0)";
            units.ReadCollection();
            if (units.Count > 0) _hMU = (Unit)units[0];

            // A new product starts with zero prices and formula id, category Normal with
            // kilograms, matching what the combo handler picks for index 0, and all four flags
            // cleared.
            if (m_Product.IsNew)
            {
                m_Product.UnitPrice = 0;
                m_Product.CalcFormulaId = 0;
                m_Product.CostPrice = 0;
                m_Product.Category = ProductCategory.Normal;
                m_Product.Unit = _kgMU;
                m_Product.UseCarRef = false;
                m_Product.AddProduct = false;
                m_Product.IncludeProduct = false;
                m_Product.AutoAddProduct = false;
                // Price lists are only shown for a product that has been saved; ObjectSaved
                // enables them.
                this.priceListsSelector.Enabled = false;
            }
            else
                this.priceListsSelector.Enabled = true;

            // ReadOnlyRefNo locks the reference box for new and existing products alike.
            this.txtRefNo.Enabled = !EDLibrary.ReadOnlyRefNo;

            // Until this is set, ObjectChanged ignores control events, such as the combo change
            // raised in LoadCombos before m_Product is assigned.
            IsLoaded = true;

            ObjectSaved += new EventHandler(ProductEditorControl_ObjectSaved);

            // Subscribed only after IsLoaded is set, so filling the combo never overwrites the
            // unit. ObjectChanged was attached earlier and runs first, before the unit is
            // switched.
            this.cmbCategory.SelectedIndexChanged += new EventHandler(cmbCategory_SelectedIndexChanged);
        }

        /// <summary>
        /// Runs the one-argument constructor to its end first, so m_Product is set and IsLoaded is
        /// already true here.
        /// </summary>
        public ProductEditorControl(object product, object company) : this(product)
        {
            if (m_Product.IsNew)
            {
                // These writes go to the product, not to the controls, so they raise no
                // ObjectChanged.
                m_Product.Company = (Company)company;
                // Must follow the Company assignment, since the next number is taken per company.
                m_Product.RefNo = DBAccess.GetNextRefNo("Products", m_Product.Company);
            }

            IsLoaded = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Puts focus on the reference number when the control is first loaded.
            txtRefNo.Select();
        }

        /// <summary>
        /// Item values are the ProductCategory numbers, and ValueMember "ItemValue" makes
        /// SelectedValue return them; the handler for category changes depends on this item order.
        /// </summary>
        private void LoadCombos()
        {
            ArrayList categoryItems = new ArrayList();
            categoryItems.Add(new UIControls.ACComboBoxItem((int)ProductCategory.Normal, Properties.Resources.Product));
            categoryItems.Add(new UIControls.ACComboBoxItem((int)ProductCategory.Transport, Properties.Resources.Transport));
            categoryItems.Add(new UIControls.ACComboBoxItem((int)ProductCategory.Service, Properties.Resources.Service));
            this.cmbCategory.DataSource = categoryItems;
        }

        #region Base class members implementation

        /// <summary>
        /// RefNo is shown as its decimal text, and the category is chosen by matching its enum
        /// number against the item values.
        /// </summary>
        public override void ObjectToControl()
        {
            this.txtRefNo.Text = m_Product.RefNo.ToString();
            this.txtName.Text = m_Product.Name;
            this.txtRemarks.Text = m_Product.Remarks;
            this.muQuickSelector.SelectedObject = m_Product.Unit;
            this.cmbCategory.SelectedValue = (int)m_Product.Category;
        }

        public override void ControlToObject()
        {
            // Empty text is stored as 0. MaxLength 15 keeps the digits well under the 19 a long
            // can hold.
            m_Product.RefNo = (this.txtRefNo.Text.Length == 0)? 0 : long.Parse(this.txtRefNo.Text);
            m_Product.Name = this.txtName.Text;
            m_Product.Remarks = this.txtRemarks.Text;
            // A cleared unit selector stores a null unit.
            m_Product.Unit = (Unit)this.muQuickSelector.SelectedObject;
            // With no category selected the product falls back to Normal.
            m_Product.Category = (this.cmbCategory.SelectedValue == null) ? ProductCategory.Normal : (ProductCategory)this.cmbCategory.SelectedValue;
        }

        /// <summary>
        /// Handler for the change events of all four inputs, wired in InitializeComponent; each
        /// call rewrites every field, not only the one that changed.
        /// </summary>
        private void ObjectChanged(object sender, EventArgs e)
        {
            if (IsLoaded)
            {
                ControlToObject();
                if (this.ParentForm != null)
                    this.ParentForm.Text = this.ParentForm.Text.TrimEnd('*') + "*";
            }
        }

        /// <summary>
        /// lblCategory and lblMU are not relabelled and keep their design-time texts.
        /// </summary>
        public override void UpdateLanguage()
        {
            this.tpGeneral.Text = Properties.Resources.General;
            this.tpPriceLists.Text = Properties.Resources.PriceLists;
            this.lblRefNo.Text = Properties.Resources.RefNo;
            this.lblName.Text = Properties.Resources.Name;
            this.lblRemarks.Text = Properties.Resources.Remarks;
        }

        #endregion

        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Relies on the item order in LoadCombos: index 0 (Normal) picks kilograms, index 2
            // (Service) picks hours, and Transport (index 1) keeps the current unit.
            switch (this.cmbCategory.SelectedIndex)
            {
                case 0:
                    this.muQuickSelector.SelectedObject = this._kgMU;
                    break;
                // If no unit with symbol h was found, choosing Service sets the selector to null.
                case 2:
                    this.muQuickSelector.SelectedObject = this._hMU;
                    break;
            }
        }
        #region Event Handlers

        /// <summary>
        /// Fires after a save and enables the price lists that the constructor disabled for a new
        /// product.
        /// </summary>
        private void ProductEditorControl_ObjectSaved(object sender, EventArgs e)
        {
            priceListsSelector.Enabled = true;
        }

        public override bool SaveObject()
        {
            // Checks the text box rather than m_Product.RefNo. On a duplicate it warns and returns
            // false without saving.
            if (EDLibrary.DuplicatedRefNo(Editors.Products, m_Product, this.txtRefNo.Text))
            {
                MessageBox.Show(Properties.Resources.ReferenceNumberDuplicated, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else
                return base.SaveObject();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose; base.Dispose runs in
            // both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.cmbCategory = new TelreTia.Common.UIControls.ACComboBox();
            this.lblCategory = new System.Windows.Forms.Label();
            this.muQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblMU = new System.Windows.Forms.Label();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.tabC2 = new System.Windows.Forms.TabControl();
            this.tpPriceLists = new System.Windows.Forms.TabPage();
            this.priceListsSelector = new TelreTia.Common.Editors.SelectorControl();
            this.tab.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tabC2.SuspendLayout();
            this.tpPriceLists.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab
            // 
            this.tab.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tab.Controls.Add(this.tpGeneral);
            this.tab.Location = new System.Drawing.Point(0, 0);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(468, 186);
            this.tab.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.cmbCategory);
            this.tpGeneral.Controls.Add(this.lblCategory);
            this.tpGeneral.Controls.Add(this.muQuickSelector);
            this.tpGeneral.Controls.Add(this.lblMU);
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(460, 160);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // cmbCategory
            // 
            this.cmbCategory.AutoComplete = true;
            this.cmbCategory.BackColor = System.Drawing.Color.LightPink;
            this.cmbCategory.DisplayMember = "ItemText";
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new System.Drawing.Point(103, 55);
            this.cmbCategory.MaskColor = System.Drawing.Color.Yellow;
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Required = true;
            this.cmbCategory.Size = new System.Drawing.Size(137, 21);
            this.cmbCategory.TabIndex = 5;
            this.cmbCategory.ValueMember = "ItemValue";
            this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(17, 58);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(49, 13);
            this.lblCategory.TabIndex = 4;
            this.lblCategory.Text = "Category";
            // 
            // muQuickSelector
            // 
            this.muQuickSelector.AutoShowSelector = true;
            this.muQuickSelector.BackColor = System.Drawing.Color.LightPink;
            this.muQuickSelector.Criteria = "";
            this.muQuickSelector.DisplayMask = null;
            this.muQuickSelector.ErrorIconOnLeft = false;
            this.muQuickSelector.Location = new System.Drawing.Point(103, 79);
            this.muQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.muQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.muQuickSelector.MaskedDecimalDigits = 0;
            this.muQuickSelector.Name = "muQuickSelector";
            this.muQuickSelector.ObjectType = Editors.Units;
            this.muQuickSelector.ParentObject = null;
            this.muQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.muQuickSelector.Required = true;
            this.muQuickSelector.SelectedObject = null;
            this.muQuickSelector.SelectedObjects = null;
            this.muQuickSelector.SelectionTypes = Common.Editors.ObjectSelectionTypes.SingleObject;
            this.muQuickSelector.ShowOnlyRefNo = false;
            this.muQuickSelector.Size = new System.Drawing.Size(336, 20);
            this.muQuickSelector.TabIndex = 7;
            this.muQuickSelector.TextColumn = null;
            this.muQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblMU
            // 
            this.lblMU.AutoSize = true;
            this.lblMU.Location = new System.Drawing.Point(17, 82);
            this.lblMU.Name = "lblMU";
            this.lblMU.Size = new System.Drawing.Size(26, 13);
            this.lblMU.TabIndex = 6;
            this.lblMU.Text = "Unit";
            // 
            // txtRemarks
            // 
            this.txtRemarks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(103, 102);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new System.Drawing.Size(336, 53);
            this.txtRemarks.TabIndex = 9;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(17, 106);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(52, 13);
            this.lblRemarks.TabIndex = 8;
            this.lblRemarks.Text = "Remar&ks:";
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new System.Drawing.Point(103, 32);
            this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(336, 20);
            this.txtName.TabIndex = 3;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(17, 35);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Name";
            // 
            // txtRefNo
            // 
            this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
            this.txtRefNo.DisplayMask = null;
            this.txtRefNo.ErrorIconOnLeft = false;
            this.txtRefNo.Location = new System.Drawing.Point(103, 9);
            this.txtRefNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.Numeric;
            this.txtRefNo.MaskedDecimalDigits = 0;
            this.txtRefNo.MaxLength = 15;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Required = true;
            this.txtRefNo.Size = new System.Drawing.Size(137, 20);
            this.txtRefNo.TabIndex = 1;
            this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRefNo
            // 
            this.lblRefNo.AutoSize = true;
            this.lblRefNo.Location = new System.Drawing.Point(17, 12);
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Size = new System.Drawing.Size(44, 13);
            this.lblRefNo.TabIndex = 0;
            this.lblRefNo.Text = "Ref No.";
            // 
            // tabC2
            // 
            this.tabC2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabC2.Controls.Add(this.tpPriceLists);
            this.tabC2.Location = new System.Drawing.Point(4, 192);
            this.tabC2.Name = "tabC2";
            this.tabC2.SelectedIndex = 0;
            this.tabC2.Size = new System.Drawing.Size(461, 356);
            this.tabC2.TabIndex = 1;
            this.tabC2.TabStop = false;
            // 
            // tpPriceLists
            // 
            this.tpPriceLists.Controls.Add(this.priceListsSelector);
            this.tpPriceLists.Location = new System.Drawing.Point(4, 22);
            this.tpPriceLists.Name = "tpPriceLists";
            this.tpPriceLists.Padding = new System.Windows.Forms.Padding(3);
            this.tpPriceLists.Size = new System.Drawing.Size(453, 330);
            this.tpPriceLists.TabIndex = 0;
            this.tpPriceLists.Text = "price lists";
            this.tpPriceLists.UseVisualStyleBackColor = true;
            // 
            // priceListsSelector
            // 
            this.priceListsSelector.AutoScroll = true;
            this.priceListsSelector.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.priceListsSelector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.priceListsSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.priceListsSelector.FilterHeight = 42;
            this.priceListsSelector.IsSelector = false;
            this.priceListsSelector.LoadOnShow = false;
            this.priceListsSelector.Location = new System.Drawing.Point(3, 3);
            this.priceListsSelector.Name = "priceListsSelector";
            this.priceListsSelector.ObjectType = Editors.PickerPriceListView;
            this.priceListsSelector.ParentObject = null;
            this.priceListsSelector.QuickFilter = "";
            this.priceListsSelector.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.priceListsSelector.SelectedObjects = null;
            this.priceListsSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.priceListsSelector.ShowDeleted = false;
            this.priceListsSelector.Size = new System.Drawing.Size(447, 324);
            this.priceListsSelector.TabIndex = 69;
            // 
            // ProductEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabC2);
            this.Controls.Add(this.tab);
            this.Name = "ProductEditorControl";
            this.Size = new System.Drawing.Size(468, 551);
            this.tab.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tabC2.ResumeLayout(false);
            this.tpPriceLists.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
