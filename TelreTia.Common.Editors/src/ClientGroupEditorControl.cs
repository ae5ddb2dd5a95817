/*
 * Edits one ClientGroup record in a single-tab form and copies values both ways between the record
 * and its controls. The constructor builds the controls, fills the credit-limit and product-limit
 * combos from queries, then sets IsLoaded. ObjectToControl pushes record fields into the controls.
 * After loading, each control's change event runs ObjectChanged, which pulls every field back
 * through ControlToObject and stars the parent form's title. The price list comes in separately
 * through a hidden quick selector, and SaveObject refuses a reference number already used by
 * another group before it calls the base save.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.Localization;
using TelreTia.Common.RemoteOrders;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Summary description for ClientGroupEditorControl.
    /// </summary>
    public class ClientGroupEditorControl : EditorControl
    {
        #region Variables

        /// <summary>
        /// The record being edited. The constructor's cast sets it, and every copy method reads or
        /// writes it.
        /// </summary>
        private ClientGroup m_ClientGroup;
        /// <summary>
        /// Holds the credit-limit rows bound to cmbCreditLimit. ControlToObject also looks records
        /// up in it, so LoadCombos must fill it before any edit is copied.
        /// </summary>
        private GenericCollection colCreditLimits;
        /// <summary>
        /// Same role as colCreditLimits, for cmbProductLimit.
        /// </summary>
        private GenericCollection colProductLimits;
        private System.Windows.Forms.TabControl tabGeneral;
        private System.Windows.Forms.TabPage tpGeneral;
        private ACComboBox cmbCreditLimit;
        private InputTextBox txtTermsOfPayment;
        private System.Windows.Forms.Label lblTermsOfPayment;
        private InputTextBox txtRemarks;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.Label lblCreditLimit;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.Panel pnlColor;
        private System.Windows.Forms.Label lblPriceList;
        private InputTextBox txtRefNo;
        private System.Windows.Forms.Label lblRefNo;
        private InputTextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.ColorDialog colorDialog;
        /// <summary>
        /// InitializeComponent makes it invisible along with lblPriceList, so users do not see it.
        /// Its value still reaches the record through QuickSelectorValueChanged.
        /// </summary>
        private QuickSelectorControl priceListQuickSelector;
        private ACComboBox cmbProductLimit;
        private Label lblProductLimit;
        /// <summary>
        /// Bound to the record's Flag1. UpdateLanguage chooses its caption.
        /// </summary>
        private CheckBox chkTerminalPayment;
        /// <summary>
        /// Stays null unless the designer adds components, and Dispose checks for that.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion Variables

        #region Construction and destruction

        /// <summary>
        /// Diese Methode ist für den Konstruktoraufruf erforderlich
        /// </summary>
        public ClientGroupEditorControl(object clientGroup) : base(clientGroup)
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();

            // The cast throws InvalidCastException for an argument that is not a ClientGroup.
            m_ClientGroup = (ClientGroup)clientGroup;

            // Must follow InitializeComponent, because it assigns data sources to the combos
            // created there.
            LoadCombos();

            IsLoaded = true;
        }

        /// <summary>
        /// The chained constructor runs first, so the controls and combos exist and IsLoaded is
        /// already true when the company is set.
        /// </summary>
        public ClientGroupEditorControl(object clientGroup, object company) : this(clientGroup)
        {
            // Only a new group takes the passed company. An existing group keeps its own.
            if (m_ClientGroup.IsNew)
                m_ClientGroup.Company = (Company)company;

            IsLoaded = true;
        }

        #endregion Construction and destruction

        #region Methods

        public override void ObjectToControl()
        {
            // The parent object is assigned before the selected price list, so the selector
            // already has the group's company when the selection is made.
            priceListQuickSelector.ParentObject = m_ClientGroup.Company;
            // RefNo and TermsOfPayment are shown as plain integer strings, the same form that
            // ControlToObject parses back.
            txtRefNo.Text = m_ClientGroup.RefNo.ToString();
            txtName.Text = m_ClientGroup.Name;
            // Selection is by ID because LoadCombos sets ValueMember to "ID".
            cmbCreditLimit.SelectedValue = m_ClientGroup.CreditLimit.ID;
            cmbProductLimit.SelectedValue = m_ClientGroup.ProductLimit.ID;
            txtTermsOfPayment.Text = m_ClientGroup.TermsOfPayment.ToString();
            txtRemarks.Text = m_ClientGroup.Remarks;
            pnlColor.BackColor = m_ClientGroup.RGB;
            priceListQuickSelector.SelectedObject = m_ClientGroup.PriceList;
            chkTerminalPayment.Checked = m_ClientGroup.Flag1;
        }

        /// <summary>
        /// Reads every control except the price-list selector into the record. Once loaded, it runs
        /// on each change event.
        /// </summary>
        public override void ControlToObject()
        {
            // The WholeNumeric mask restricts the box to digits; an emptied box is 0, which the
            // required-field check refuses on OK.
            m_ClientGroup.RefNo = txtRefNo.Text.Length == 0 ? 0 : int.Parse(txtRefNo.Text);
            m_ClientGroup.Name = txtName.Text;
            // An empty box stores 0. For example, "30" stores 30.
            m_ClientGroup.TermsOfPayment = string.IsNullOrEmpty(txtTermsOfPayment.Text) ? 0 : int.Parse(txtTermsOfPayment.Text);
            m_ClientGroup.Remarks = txtRemarks.Text;
            m_ClientGroup.RGB = pnlColor.BackColor;
            // The collections are keyed by "k" plus the record ID. A combo with no selection
            // clears the limit to null.
            m_ClientGroup.CreditLimit = cmbCreditLimit.SelectedValue != null ? (CreditLimit)colCreditLimits["k" + cmbCreditLimit.SelectedValue.ToString()] : null;
            // For example, a selected product limit with ID 12 is fetched with the key "k12".
            m_ClientGroup.ProductLimit = cmbProductLimit.SelectedValue != null ? (ProductLimit)colProductLimits["k" + cmbProductLimit.SelectedValue.ToString()] : null;
            // Stored whatever caption UpdateLanguage gave the checkbox.
            m_ClientGroup.Flag1 = chkTerminalPayment.Checked;
        }

        /// <summary>
        /// Handles change events from the text boxes, both combos, the checkbox and the colour
        /// panel, and QuickSelectorValueChanged also calls it. Each call copies every field, not
        /// only the one that changed.
        /// </summary>
        private void ObjectChanged(object sender, EventArgs e)
        {
            // Change events raised before the constructor sets IsLoaded are ignored. This covers
            // designer setup and the combo data binding in LoadCombos, so those events neither
            // overwrite the object nor mark the window as modified.
            if (IsLoaded)
            {
                ControlToObject();
                // Trim any existing asterisks before appending one, so the title carries exactly
                // one marker however many edits are made. For example, "Group A*" stays "Group A*"
                // rather than becoming "Group A**".
                ParentForm.Text = ParentForm.Text.TrimEnd(new char[] { '*' }) + "*";
            }
        }

        /// <summary>
        /// The dialog opens modally, owned by this control.
        /// </summary>
        private void pnlColor_Click(object sender, EventArgs e)
        {
            // The colour changes only on OK. The new BackColor raises BackColorChanged, which
            // marks the window as modified.
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
                pnlColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Builds the same query twice, once for each limit type: undeleted rows, optionally
        /// restricted to the current company, sorted by name.
        /// </summary>
        private void LoadCombos()
        {
            // Credit Limits
            colCreditLimits = new GenericCollection("QuickCreditLimits");
            // For example, with sharing off and current company ID 5, the criteria become
            // "RecordDeleted = 0 AND CompanyID = 5".
            colCreditLimits.Criteria = "RecordDeleted = 0";
            // The & operator evaluates both flags. Limits are filtered to the current company only
            // when neither data nor clients are shared between companies.
            if (!EDLibrary.ShareDataBetweenCompanies & !EDLibrary.ShareClientsBetweenCompanies)
                colCreditLimits.Criteria += " AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();

            colCreditLimits.OrderBy = "Name";
            // Runs the query. TableValue is read only after this.
            colCreditLimits.ReadCollection();

            // Assigning DataSource can raise SelectedIndexChanged. That is harmless here because
            // IsLoaded is still false.
            cmbCreditLimit.DataSource = colCreditLimits.TableValue;
            cmbCreditLimit.DisplayMember = "QuickDescription";
            // Replaces the designer's "ItemText" and "ItemValue" members. The "ID" value is what
            // ObjectToControl selects and what ControlToObject turns into a lookup key.
            cmbCreditLimit.ValueMember = "ID";

            // Product Limits
            colProductLimits = new GenericCollection("QuickProductLimits");
            colProductLimits.Criteria = "RecordDeleted = 0";
            if (!EDLibrary.ShareDataBetweenCompanies & !EDLibrary.ShareClientsBetweenCompanies)
                colProductLimits.Criteria += " AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();

            colProductLimits.OrderBy = "Name";
            colProductLimits.ReadCollection();

            cmbProductLimit.DataSource = colProductLimits.TableValue;
            cmbProductLimit.DisplayMember = "QuickDescription";
            cmbProductLimit.ValueMember = "ID";
        }

        /// <summary>
        /// Handles the selector's SelectedObjectChanged. The price list is stored even before
        /// IsLoaded is set, and a cleared selector stores null.
        /// </summary>
        private void QuickSelectorValueChanged(object sender, EventArgs e)
        {
            // ControlToObject never copies the price list, so it is stored here. ObjectChanged
            // then copies the remaining fields and marks the window.
            m_ClientGroup.PriceList = (PriceList)priceListQuickSelector.SelectedObject;
            // ObjectChanged ignores its arguments, so a null sender and null event data are
            // passed.
            ObjectChanged(null, null);
        }

        /// <summary>
        /// Replaces the English texts set in InitializeComponent with resource strings for the
        /// current language.
        /// </summary>
        public override void UpdateLanguage()
        {
            tpGeneral.Text = Properties.Resources.General;
            lblRefNo.Text = Properties.Resources.RefNo;
            lblColor.Text = Properties.Resources.Color;
            lblName.Text = Properties.Resources.Name;
            lblPriceList.Text = Properties.Resources.PriceList;
            lblCreditLimit.Text = Properties.Resources.CreditLimit;
            lblProductLimit.Text = Properties.Resources.ProductLimit;
            lblTermsOfPayment.Text = Properties.Resources.TermsOfPayment;
            lblRemarks.Text = Properties.Resources.Remarks;
            // The same Flag1 checkbox is labelled Export for a RemoteOrderSkogData remote order
            // and free delivery otherwise.
            if (EDLibrary.CurrentRemoteOrder != null && EDLibrary.CurrentRemoteOrder is RemoteOrderSkogData)
                chkTerminalPayment.Text = Properties.Resources.Export;
            else
                chkTerminalPayment.Text = Properties.Resources.AllowFreeDelivery;
        }

        public override bool SaveObject()
        {
            // The check uses the text as typed. A duplicate shows a warning and returns false
            // without calling the base save.
            if (!EDLibrary.DuplicatedRefNo(Editors.ClientGroups, m_ClientGroup, txtRefNo.Text))
            {
                // The base save's result is returned unchanged.
                return base.SaveObject();
            }
            else
            {
                MessageBox.Show(Properties.Resources.ReferenceNumberDuplicated, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        #endregion Methods

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are freed only when Dispose is called explicitly, not when disposing is
            // false.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class is disposed in both cases.
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Designerunterstützung

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabGeneral = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.chkTerminalPayment = new System.Windows.Forms.CheckBox();
            this.cmbProductLimit = new TelreTia.Common.UIControls.ACComboBox();
            this.lblProductLimit = new System.Windows.Forms.Label();
            this.priceListQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.cmbCreditLimit = new TelreTia.Common.UIControls.ACComboBox();
            this.txtTermsOfPayment = new TelreTia.Common.UIControls.InputTextBox();
            this.lblTermsOfPayment = new System.Windows.Forms.Label();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.lblCreditLimit = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.lblPriceList = new System.Windows.Forms.Label();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.tabGeneral.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.tpGeneral);
            this.tabGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabGeneral.Location = new System.Drawing.Point(0, 0);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.SelectedIndex = 0;
            this.tabGeneral.Size = new System.Drawing.Size(413, 250);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.chkTerminalPayment);
            this.tpGeneral.Controls.Add(this.cmbProductLimit);
            this.tpGeneral.Controls.Add(this.lblProductLimit);
            this.tpGeneral.Controls.Add(this.priceListQuickSelector);
            this.tpGeneral.Controls.Add(this.cmbCreditLimit);
            this.tpGeneral.Controls.Add(this.txtTermsOfPayment);
            this.tpGeneral.Controls.Add(this.lblTermsOfPayment);
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.lblCreditLimit);
            this.tpGeneral.Controls.Add(this.lblColor);
            this.tpGeneral.Controls.Add(this.pnlColor);
            this.tpGeneral.Controls.Add(this.lblPriceList);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(405, 224);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // chkTerminalPayment
            // 
            this.chkTerminalPayment.AutoSize = true;
            this.chkTerminalPayment.Location = new System.Drawing.Point(273, 108);
            this.chkTerminalPayment.Name = "chkTerminalPayment";
            this.chkTerminalPayment.Size = new System.Drawing.Size(117, 17);
            this.chkTerminalPayment.TabIndex = 112;
            this.chkTerminalPayment.Text = "Free waste delivery";
            this.chkTerminalPayment.UseVisualStyleBackColor = true;
            this.chkTerminalPayment.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // cmbProductLimit
            // 
            this.cmbProductLimit.AutoComplete = true;
            this.cmbProductLimit.BackColor = System.Drawing.SystemColors.Window;
            this.cmbProductLimit.DisplayMember = "ItemText";
            this.cmbProductLimit.FormattingEnabled = true;
            this.cmbProductLimit.GroupMember = "";
            this.cmbProductLimit.Location = new System.Drawing.Point(114, 79);
            this.cmbProductLimit.MaskColor = System.Drawing.Color.Yellow;
            this.cmbProductLimit.MaxDropDownItems = 20;
            this.cmbProductLimit.Name = "cmbProductLimit";
            this.cmbProductLimit.Required = false;
            this.cmbProductLimit.Size = new System.Drawing.Size(274, 21);
            this.cmbProductLimit.TabIndex = 110;
            this.cmbProductLimit.ValueMember = "ItemValue";
            this.cmbProductLimit.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblProductLimit
            // 
            this.lblProductLimit.AutoSize = true;
            this.lblProductLimit.Location = new System.Drawing.Point(6, 82);
            this.lblProductLimit.Name = "lblProductLimit";
            this.lblProductLimit.Size = new System.Drawing.Size(64, 13);
            this.lblProductLimit.TabIndex = 111;
            this.lblProductLimit.Text = "Product limit";
            // 
            // priceListQuickSelector
            // 
            this.priceListQuickSelector.AutoShowSelector = true;
            this.priceListQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.priceListQuickSelector.Criteria = "";
            this.priceListQuickSelector.DisplayMask = null;
            this.priceListQuickSelector.ErrorIconOnLeft = false;
            this.priceListQuickSelector.KeyPressDisabled = false;
            this.priceListQuickSelector.Location = new System.Drawing.Point(114, 312);
            this.priceListQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.priceListQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.priceListQuickSelector.MaskedDecimalDigits = 0;
            this.priceListQuickSelector.Name = "priceListQuickSelector";
            this.priceListQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.PriceLists;
            this.priceListQuickSelector.ParentObject = null;
            this.priceListQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.priceListQuickSelector.Required = false;
            this.priceListQuickSelector.SelectedObject = null;
            this.priceListQuickSelector.SelectedObjects = null;
            this.priceListQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.priceListQuickSelector.ShowOnlyRefNo = false;
            this.priceListQuickSelector.Size = new System.Drawing.Size(274, 20);
            this.priceListQuickSelector.TabIndex = 3;
            this.priceListQuickSelector.TabStop = false;
            this.priceListQuickSelector.TextColumn = null;
            this.priceListQuickSelector.Visible = false;
            this.priceListQuickSelector.SelectedObjectChanged += new System.EventHandler(this.QuickSelectorValueChanged);
            // 
            // cmbCreditLimit
            // 
            this.cmbCreditLimit.AutoComplete = true;
            this.cmbCreditLimit.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCreditLimit.DisplayMember = "ItemText";
            this.cmbCreditLimit.FormattingEnabled = true;
            this.cmbCreditLimit.GroupMember = "";
            this.cmbCreditLimit.Location = new System.Drawing.Point(114, 52);
            this.cmbCreditLimit.MaskColor = System.Drawing.Color.Yellow;
            this.cmbCreditLimit.MaxDropDownItems = 20;
            this.cmbCreditLimit.Name = "cmbCreditLimit";
            this.cmbCreditLimit.Required = false;
            this.cmbCreditLimit.Size = new System.Drawing.Size(274, 21);
            this.cmbCreditLimit.TabIndex = 4;
            this.cmbCreditLimit.ValueMember = "ItemValue";
            this.cmbCreditLimit.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtTermsOfPayment
            // 
            this.txtTermsOfPayment.BackColor = System.Drawing.SystemColors.Window;
            this.txtTermsOfPayment.DisplayMask = null;
            this.txtTermsOfPayment.ErrorIconOnLeft = false;
            this.txtTermsOfPayment.Location = new System.Drawing.Point(114, 106);
            this.txtTermsOfPayment.MaskColor = System.Drawing.Color.Yellow;
            this.txtTermsOfPayment.Masked = TelreTia.Common.UIControls.Mask.WholeNumeric;
            this.txtTermsOfPayment.MaskedDecimalDigits = 0;
            this.txtTermsOfPayment.Name = "txtTermsOfPayment";
            this.txtTermsOfPayment.Required = false;
            this.txtTermsOfPayment.Size = new System.Drawing.Size(137, 20);
            this.txtTermsOfPayment.TabIndex = 5;
            this.txtTermsOfPayment.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTermsOfPayment.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblTermsOfPayment
            // 
            this.lblTermsOfPayment.AutoSize = true;
            this.lblTermsOfPayment.Location = new System.Drawing.Point(6, 109);
            this.lblTermsOfPayment.Name = "lblTermsOfPayment";
            this.lblTermsOfPayment.Size = new System.Drawing.Size(91, 13);
            this.lblTermsOfPayment.TabIndex = 109;
            this.lblTermsOfPayment.Text = "Terms of payment";
            // 
            // txtRemarks
            // 
            this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(114, 132);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new System.Drawing.Size(274, 84);
            this.txtRemarks.TabIndex = 6;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(6, 135);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 13);
            this.lblRemarks.TabIndex = 108;
            this.lblRemarks.Text = "Remarks";
            // 
            // lblCreditLimit
            // 
            this.lblCreditLimit.AutoSize = true;
            this.lblCreditLimit.Location = new System.Drawing.Point(6, 55);
            this.lblCreditLimit.Name = "lblCreditLimit";
            this.lblCreditLimit.Size = new System.Drawing.Size(54, 13);
            this.lblCreditLimit.TabIndex = 106;
            this.lblCreditLimit.Text = "Credit limit";
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(301, 9);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(31, 13);
            this.lblColor.TabIndex = 105;
            this.lblColor.Text = "Color";
            // 
            // pnlColor
            // 
            this.pnlColor.BackColor = System.Drawing.Color.White;
            this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlColor.Location = new System.Drawing.Point(361, 6);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(27, 20);
            this.pnlColor.TabIndex = 1;
            this.pnlColor.BackColorChanged += new System.EventHandler(this.ObjectChanged);
            this.pnlColor.Click += new System.EventHandler(this.pnlColor_Click);
            // 
            // lblPriceList
            // 
            this.lblPriceList.AutoSize = true;
            this.lblPriceList.Location = new System.Drawing.Point(6, 315);
            this.lblPriceList.Name = "lblPriceList";
            this.lblPriceList.Size = new System.Drawing.Size(47, 13);
            this.lblPriceList.TabIndex = 103;
            this.lblPriceList.Text = "PriceList";
            this.lblPriceList.Visible = false;
            // 
            // txtRefNo
            // 
            this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
            this.txtRefNo.DisplayMask = null;
            this.txtRefNo.ErrorIconOnLeft = false;
            this.txtRefNo.Location = new System.Drawing.Point(114, 6);
            this.txtRefNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.WholeNumeric;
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
            this.lblRefNo.TabIndex = 97;
            this.lblRefNo.Text = "Ref No.";
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new System.Drawing.Point(114, 29);
            this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(274, 20);
            this.txtName.TabIndex = 2;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 32);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 94;
            this.lblName.Text = "Name";
            // 
            // ClientGroupEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabGeneral);
            this.Name = "ClientGroupEditorControl";
            this.Size = new System.Drawing.Size(413, 250);
            this.tabGeneral.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Designerunterstützung
    }
}
