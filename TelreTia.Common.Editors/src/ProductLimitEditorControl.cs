/*
 * Binds one ProductLimit object to a WinForms editor panel made of text boxes, two combo boxes and
 * a product selector. ObjectToControl copies the object's fields into the controls. Each edit
 * control's change event ends in ObjectChanged, which, once IsLoaded is set, calls ControlToObject
 * to write every field back and marks the parent form's title as modified. ControlToObject also
 * recomputes the reset date from the reset combo's position through CheckResetDate. LoadCombos
 * must fill both combos during construction, and the list positions of their items double as the
 * stored values.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using TelreTia.Common;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors.Properties;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    public class ProductLimitEditorControl : EditorControl
    {
        /// <summary>
        /// The object under edit. It is cast from the constructor argument, so an argument of any
        /// other type throws InvalidCastException before the control is usable.
        /// </summary>
        private ProductLimit m_ProductLimit;

        private TabControl tabControl;
        private TabPage tpGeneral;
        private TelreTia.Common.UIControls.InputTextBox txtRemarks;
        private Label lblRemarks;
        private TelreTia.Common.UIControls.ACComboBox cmbReset;
        private Label lblReset;
        private TelreTia.Common.UIControls.InputTextBox txtLimit;
        private Label lblLimit;
        private TelreTia.Common.UIControls.InputTextBox txtRefNo;
        private Label lblRefNo;
        private TelreTia.Common.UIControls.InputTextBox txtName;
        private Label lblName;
        private Label lblUnit;
        private TelreTia.Common.UIControls.InputTextBox txtPrice;
        private Label lblPrice;
        private TelreTia.Common.UIControls.ACComboBox cmbAction;
        private Label lblAction;
        private TelreTia.Common.UIControls.InputTextBox txtDays;
        private Label lblDays;
        private Label lblProduct;
        private QuickSelectorControl productQuickSelector;
        private Label lblResetDate;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters here: InitializeComponent wires the change handlers, then the object is
        /// cast, then LoadCombos fills the combos, whose handlers show or hide the day and price
        /// boxes. IsLoaded is set last, so only edits made after construction are written back.
        /// </summary>
        public ProductLimitEditorControl(object productLimit)
            : base(productLimit)
        {
            InitializeComponent();

            m_ProductLimit = (ProductLimit)productLimit;

            LoadCombos();

            IsLoaded = true;
        }
        
        /// <summary>
        /// Only a new object gets the supplied company; an existing object keeps its own. A null
        /// company is stored as null, and a non-Company argument throws on the cast.
        /// </summary>
        public ProductLimitEditorControl(object productLimit, object company)
            : this(productLimit)
        {
            if (m_ProductLimit.IsNew)
                m_ProductLimit.Company = (Company)company;
            IsLoaded = true;
        }

        /// <summary>
        /// The selector's ParentObject comes from BOLibrary.CurrentCompany, not from the edited
        /// object's Company.
        /// </summary>
        public override void ObjectToControl()
        {
            productQuickSelector.ParentObject = BOLibrary.CurrentCompany;

            txtRefNo.Text = m_ProductLimit.RefNo.ToString();
            txtName.Text = m_ProductLimit.Name;
            txtLimit.Text = m_ProductLimit.Limit.ToString();
            txtRemarks.Text = m_ProductLimit.Remarks;
            txtPrice.Text = m_ProductLimit.Price.ToString();
            txtDays.Text = m_ProductLimit.NbrDays.ToString();
            // SelectedValue is matched against each item's ItemValue, so the stored Action and
            // Reset must be among the values LoadCombos adds (0..1 and 0..4).
            cmbAction.SelectedValue = m_ProductLimit.Action;
            cmbReset.SelectedValue = m_ProductLimit.Reset;
            // The label shows the date as stored; it is only recomputed when ControlToObject runs.
            lblResetDate.Text = m_ProductLimit.ResetDate.ToShortDateString();
            productQuickSelector.SelectedObject = m_ProductLimit.Product;
        }

        public override void ControlToObject()
        {
            // Empty numeric fields are stored as 0. Text the input mask lets through that is not a
            // number makes Parse/Convert throw.
            m_ProductLimit.RefNo = (txtRefNo.Text.Length == 0 ? 0 : int.Parse(txtRefNo.Text));
            m_ProductLimit.Name = txtName.Text;
            m_ProductLimit.Limit = (txtLimit.Text.Length == 0 ? 0 : decimal.Parse(txtLimit.Text));
            // With no selection the value is 0, the same as the first item in each list.
            m_ProductLimit.Action = (cmbAction.SelectedValue == null ? 0 : (int)cmbAction.SelectedValue);
            m_ProductLimit.Reset = (cmbReset.SelectedValue == null ? 0 : (int)cmbReset.SelectedValue);
            m_ProductLimit.NbrDays = (txtDays.Text == string.Empty ? 0 : System.Convert.ToInt32(txtDays.Text));
            m_ProductLimit.Price = (txtPrice.Text == string.Empty ? 0 : System.Convert.ToDecimal(txtPrice.Text));
            m_ProductLimit.Remarks = txtRemarks.Text;
            // The reset date is recalculated on every edit and echoed to the label, so the label
            // always shows what will be saved.
            m_ProductLimit.ResetDate = CheckResetDate();
            lblResetDate.Text = m_ProductLimit.ResetDate.ToShortDateString();    
        }

        /// <summary>
        /// Shared by every TextChanged event and called by both combo handlers and the selector
        /// handler. Each call rewrites all fields from the controls, not just the one that changed.
        /// </summary>
        private void ObjectChanged(object sender, EventArgs e)
        {
            // This skips write-back while the constructor runs, because setting a combo DataSource
            // already raises SelectedIndexChanged.
            if (IsLoaded)
            {
                ControlToObject();

                // The trailing asterisks are trimmed first so that repeated edits leave exactly
                // one modified mark on the title.
                this.ParentForm.Text = this.ParentForm.Text.TrimEnd(new Char[] { '*' }) + "*";
            }
        }

        /// <summary>
        /// The item values must stay equal to their positions. CheckResetDate and both
        /// SelectedIndexChanged handlers test positions (reset 4 = custom, action 0 = new price).
        /// </summary>
        private void LoadCombos()
        {
            ArrayList resetItems = new ArrayList();

            resetItems.Add(new ACComboBoxItem(0, Resources.Daily));
            resetItems.Add(new ACComboBoxItem(1, Resources.Weekly));
            resetItems.Add(new ACComboBoxItem(2, Resources.Monthly));
            resetItems.Add(new ACComboBoxItem(3, Resources.Annually));
            resetItems.Add(new ACComboBoxItem(4, Resources.Custom));

            cmbReset.DataSource = resetItems;

            ArrayList actionItems = new ArrayList();
            actionItems.Add(new ACComboBoxItem(0, Resources.NewPriceUntilReached));
            actionItems.Add(new ACComboBoxItem(1, Resources.FullStop));

            cmbAction.DataSource = actionItems;
        }

        /// <summary>
        /// Limit uses the unit decimal setting and Price uses the currency decimal setting, so the
        /// two boxes can show different precision.
        /// </summary>
        public override void UpdatePrices()
        {
            // These digit counts replace the designer's fixed 2.
            txtLimit.MaskedDecimalDigits = EDLibrary.DefaultUnitDecimals;
            txtPrice.MaskedDecimalDigits = EDLibrary.DefaultCurrencyDecimals;
        }

        public override void UpdateLanguage()
        {
            tpGeneral.Text = Resources.General;
            lblRefNo.Text = Resources.RefNo;
            lblName.Text = Resources.Name;
            lblLimit.Text = Resources.Limit;
            lblReset.Text = Resources.Reset;
            lblRemarks.Text = Resources.Remarks;
            lblAction.Text = Resources.Action;
            lblDays.Text = Resources.Days;
            lblPrice.Text = Resources.Price;
            lblProduct.Text = Resources.Product;
            // The unit label takes the name of BOLibrary.CurrentMU instead of a resource string.
            lblUnit.Text = BOLibrary.CurrentMU.Name;
        }

        /// <summary>
        /// Adds nothing to the base save.
        /// </summary>
        public override bool SaveObject()
        {
            return base.SaveObject();
        }

        /// <summary>
        /// Computes the next reset date from the chosen period. Each branch builds the date from
        /// today's year, month and day, so the result always falls at midnight.
        /// </summary>
        private DateTime CheckResetDate()
        {
            DateTime Date = m_ProductLimit.ResetDate;

            // This switches on the list position, not the item value, so it relies on LoadCombos
            // adding the reset items in order 0..4. With no selection (-1), the stored reset date
            // is kept.
            switch (cmbReset.SelectedIndex)
            {
                case 0:  //Daily
                    // Today at midnight plus one day, i.e. tomorrow.
                    Date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day).AddDays(1);
                    break;
                case 1:  //Weekly
                    DateTime today = DateTime.Today;
                    // Days until the coming Monday, wrapped into 1..7. Today Wednesday (3) gives
                    // (1 - 3 + 6) % 7 + 1 = 5; Sunday (0) gives 1; Monday gives 7.
                    int daysToNextWeek = ((int)DayOfWeek.Monday - (int)today.DayOfWeek + 6) % 7 + 1;
                    Date = today.AddDays(daysToNextWeek);
                    break;
                case 2:  //Monthly 
                    // The first day of the next month; the 15th of any month gives the 1st of the
                    // following one.
                    Date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1);
                    break;
                // Any day of a year gives January 1 of the following year.
                case 3:  //Annually
                    Date = new DateTime(DateTime.Now.Year, 1, 1).AddYears(1);
                    break;
                // With 10 entered, the result is today at midnight plus 10 days.
                case 4:  //Custom Days
                    // An empty day count keeps the previous reset date. Non-numeric text makes
                    // int.Parse throw.
                    if (txtDays.Text != string.Empty)
                        Date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day).AddDays(int.Parse(txtDays.Text));
                    break;
            }
            return Date;
        }

        /// <summary>
        /// Only the custom period (position 4) uses a day count, so the day box is shown just for
        /// that choice. The change is then written back, which also recomputes the reset date.
        /// </summary>
        private void cmbReset_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Hiding the day box leaves its text in place, and ControlToObject still writes it to
            // NbrDays.
            if (cmbReset.SelectedIndex == 4)
            {
                lblDays.Visible = true;
                txtDays.Visible = true;
            }
            else
            {
                lblDays.Visible = false;
                txtDays.Visible = false;
            }
            ObjectChanged(sender, e);
        }

        /// <summary>
        /// Position 0 is the new-price action, the only one that needs a price, so the price box is
        /// shown just for that choice.
        /// </summary>
        private void cmbAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbAction.SelectedIndex == 0)
            {
                lblPrice.Visible = true;
                txtPrice.Visible = true;
            }
            else
            {
                lblPrice.Visible = false;
                txtPrice.Visible = false;
            }
            ObjectChanged(sender, e); 
        }

        private void productQuickSelector_SelectedObjectChanged(object sender, EventArgs e)
        {
            // Any selection that is not a Product sets Product to null.
            m_ProductLimit.Product = productQuickSelector.SelectedObject as Product;
            // ObjectChanged ignores its arguments, so passing nulls is enough to trigger the
            // write-back.
            ObjectChanged(null, null);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call, not when
            // finalizing.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Creates and lays out the controls and wires their change events. The day and price boxes
        /// and their labels start hidden; the two combo handlers decide their visibility.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.lblProduct = new System.Windows.Forms.Label();
            this.productQuickSelector = new QuickSelectorControl();
            this.txtPrice = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPrice = new System.Windows.Forms.Label();
            this.cmbAction = new TelreTia.Common.UIControls.ACComboBox();
            this.lblAction = new System.Windows.Forms.Label();
            this.txtDays = new TelreTia.Common.UIControls.InputTextBox();
            this.lblDays = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.cmbReset = new TelreTia.Common.UIControls.ACComboBox();
            this.lblReset = new System.Windows.Forms.Label();
            this.txtLimit = new TelreTia.Common.UIControls.InputTextBox();
            this.lblLimit = new System.Windows.Forms.Label();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblResetDate = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(409, 214);
            this.tabControl.TabIndex = 1;
            this.tabControl.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.lblResetDate);
            this.tpGeneral.Controls.Add(this.lblProduct);
            this.tpGeneral.Controls.Add(this.productQuickSelector);
            this.tpGeneral.Controls.Add(this.txtPrice);
            this.tpGeneral.Controls.Add(this.lblPrice);
            this.tpGeneral.Controls.Add(this.cmbAction);
            this.tpGeneral.Controls.Add(this.lblAction);
            this.tpGeneral.Controls.Add(this.txtDays);
            this.tpGeneral.Controls.Add(this.lblDays);
            this.tpGeneral.Controls.Add(this.lblUnit);
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.cmbReset);
            this.tpGeneral.Controls.Add(this.lblReset);
            this.tpGeneral.Controls.Add(this.txtLimit);
            this.tpGeneral.Controls.Add(this.lblLimit);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(401, 188);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(6, 58);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(44, 13);
            this.lblProduct.TabIndex = 81;
            this.lblProduct.Text = "Product";
            // 
            // productQuickSelector
            // 
            this.productQuickSelector.AutoShowSelector = true;
            this.productQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.productQuickSelector.Criteria = "";
            this.productQuickSelector.DisplayMask = null;
            this.productQuickSelector.ErrorIconOnLeft = false;
            this.productQuickSelector.KeyPressDisabled = false;
            this.productQuickSelector.Location = new System.Drawing.Point(110, 55);
            this.productQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.productQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.productQuickSelector.MaskedDecimalDigits = 0;
            this.productQuickSelector.Name = "productQuickSelector";
            this.productQuickSelector.ObjectType = Editors.Products;
            this.productQuickSelector.ParentObject = null;
            this.productQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.productQuickSelector.Required = false;
            this.productQuickSelector.SelectedObject = null;
            this.productQuickSelector.SelectedObjects = null;
            this.productQuickSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.productQuickSelector.ShowOnlyRefNo = false;
            this.productQuickSelector.Size = new System.Drawing.Size(274, 20);
            this.productQuickSelector.TabIndex = 2;
            this.productQuickSelector.TextColumn = null;
            this.productQuickSelector.SelectedObjectChanged += new System.EventHandler(this.productQuickSelector_SelectedObjectChanged);
            // 
            // txtPrice
            // 
            this.txtPrice.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrice.DisplayMask = null;
            this.txtPrice.ErrorIconOnLeft = false;
            this.txtPrice.Location = new System.Drawing.Point(314, 134);
            this.txtPrice.MaskColor = System.Drawing.Color.Yellow;
            this.txtPrice.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtPrice.MaskedDecimalDigits = 2;
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Required = false;
            this.txtPrice.Size = new System.Drawing.Size(70, 20);
            this.txtPrice.TabIndex = 7;
            this.txtPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrice.Visible = false;
            this.txtPrice.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(277, 137);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(31, 13);
            this.lblPrice.TabIndex = 78;
            this.lblPrice.Text = "Price";
            this.lblPrice.Visible = false;
            // 
            // cmbAction
            // 
            this.cmbAction.AutoComplete = true;
            this.cmbAction.BackColor = System.Drawing.Color.LightPink;
            this.cmbAction.DisplayMember = "ItemText";
            this.cmbAction.FormattingEnabled = true;
            this.cmbAction.GroupMember = "";
            this.cmbAction.Location = new System.Drawing.Point(110, 134);
            this.cmbAction.MaskColor = System.Drawing.Color.Yellow;
            this.cmbAction.MaxDropDownItems = 20;
            this.cmbAction.Name = "cmbAction";
            this.cmbAction.Required = true;
            this.cmbAction.Size = new System.Drawing.Size(137, 21);
            this.cmbAction.TabIndex = 6;
            this.cmbAction.ValueMember = "ItemValue";
            this.cmbAction.SelectedIndexChanged += new System.EventHandler(this.cmbAction_SelectedIndexChanged);
            // 
            // lblAction
            // 
            this.lblAction.AutoSize = true;
            this.lblAction.Location = new System.Drawing.Point(6, 137);
            this.lblAction.Name = "lblAction";
            this.lblAction.Size = new System.Drawing.Size(37, 13);
            this.lblAction.TabIndex = 77;
            this.lblAction.Text = "Action";
            // 
            // txtDays
            // 
            this.txtDays.BackColor = System.Drawing.SystemColors.Window;
            this.txtDays.DisplayMask = null;
            this.txtDays.ErrorIconOnLeft = false;
            this.txtDays.Location = new System.Drawing.Point(314, 107);
            this.txtDays.MaskColor = System.Drawing.Color.Yellow;
            this.txtDays.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtDays.MaskedDecimalDigits = 0;
            this.txtDays.Name = "txtDays";
            this.txtDays.Required = false;
            this.txtDays.Size = new System.Drawing.Size(70, 20);
            this.txtDays.TabIndex = 5;
            this.txtDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDays.Visible = false;
            this.txtDays.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblDays
            // 
            this.lblDays.AutoSize = true;
            this.lblDays.Location = new System.Drawing.Point(277, 110);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(31, 13);
            this.lblDays.TabIndex = 74;
            this.lblDays.Text = "Days";
            this.lblDays.Visible = false;
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(253, 84);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(26, 13);
            this.lblUnit.TabIndex = 73;
            this.lblUnit.Text = "Unit";
            // 
            // txtRemarks
            // 
            this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(110, 162);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new System.Drawing.Size(274, 20);
            this.txtRemarks.TabIndex = 8;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(6, 165);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 13);
            this.lblRemarks.TabIndex = 72;
            this.lblRemarks.Text = "Remarks";
            // 
            // cmbReset
            // 
            this.cmbReset.AutoComplete = true;
            this.cmbReset.BackColor = System.Drawing.Color.LightPink;
            this.cmbReset.DisplayMember = "ItemText";
            this.cmbReset.FormattingEnabled = true;
            this.cmbReset.GroupMember = "";
            this.cmbReset.Location = new System.Drawing.Point(110, 107);
            this.cmbReset.MaskColor = System.Drawing.Color.Yellow;
            this.cmbReset.MaxDropDownItems = 20;
            this.cmbReset.Name = "cmbReset";
            this.cmbReset.Required = true;
            this.cmbReset.Size = new System.Drawing.Size(137, 21);
            this.cmbReset.TabIndex = 4;
            this.cmbReset.ValueMember = "ItemValue";
            this.cmbReset.SelectedIndexChanged += new System.EventHandler(this.cmbReset_SelectedIndexChanged);
            // 
            // lblReset
            // 
            this.lblReset.AutoSize = true;
            this.lblReset.Location = new System.Drawing.Point(6, 110);
            this.lblReset.Name = "lblReset";
            this.lblReset.Size = new System.Drawing.Size(35, 13);
            this.lblReset.TabIndex = 69;
            this.lblReset.Text = "Reset";
            // 
            // txtLimit
            // 
            this.txtLimit.BackColor = System.Drawing.Color.LightPink;
            this.txtLimit.DisplayMask = null;
            this.txtLimit.ErrorIconOnLeft = false;
            this.txtLimit.Location = new System.Drawing.Point(110, 81);
            this.txtLimit.MaskColor = System.Drawing.Color.Yellow;
            this.txtLimit.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtLimit.MaskedDecimalDigits = 2;
            this.txtLimit.Name = "txtLimit";
            this.txtLimit.Required = true;
            this.txtLimit.Size = new System.Drawing.Size(137, 20);
            this.txtLimit.TabIndex = 3;
            this.txtLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLimit.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblLimit
            // 
            this.lblLimit.AutoSize = true;
            this.lblLimit.Location = new System.Drawing.Point(6, 84);
            this.lblLimit.Name = "lblLimit";
            this.lblLimit.Size = new System.Drawing.Size(28, 13);
            this.lblLimit.TabIndex = 67;
            this.lblLimit.Text = "Limit";
            // 
            // txtRefNo
            // 
            this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
            this.txtRefNo.DisplayMask = null;
            this.txtRefNo.ErrorIconOnLeft = false;
            this.txtRefNo.Location = new System.Drawing.Point(110, 6);
            this.txtRefNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.Integer;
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
            this.lblRefNo.TabIndex = 62;
            this.lblRefNo.Text = "Ref No.";
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new System.Drawing.Point(110, 29);
            this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(274, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 32);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 59;
            this.lblName.Text = "Name";
            // 
            // lblResetDate
            // 
            this.lblResetDate.AutoSize = true;
            this.lblResetDate.Enabled = false;
            this.lblResetDate.Location = new System.Drawing.Point(47, 110);
            this.lblResetDate.Name = "lblResetDate";
            this.lblResetDate.Size = new System.Drawing.Size(30, 13);
            this.lblResetDate.TabIndex = 82;
            this.lblResetDate.Text = "Date";
            // 
            // ProductLimitEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tabControl);
            this.Name = "ProductLimitEditorControl";
            this.Size = new System.Drawing.Size(409, 214);
            this.tabControl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
