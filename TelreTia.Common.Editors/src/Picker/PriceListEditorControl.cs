/*
 * A Windows Forms editor for a price list and one detail row, which holds the product and the
 * value. The constructors load or create both objects, fill the product combo, and set IsLoaded
 * last. After that, every designer-wired change event runs ControlToObject, so the objects follow
 * the controls as the user types, and the parent form's title is marked with an asterisk.
 * ObjectToControl pushes the stored values back into the controls. SaveObject validates the input
 * and checks the reference number. In one transaction it writes the list and its detail and, for a
 * new detail, closes the product's earlier open lists.
 */
using System;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors.Properties;

namespace TelreTia.Common.Editors.Picker
{
    public class PriceListEditorControl : EditorControl
    {
        #region Variables
        /// <summary>
        /// The single detail row edited alongside the list; every constructor path assigns it, so
        /// later methods read it without a null check.
        /// </summary>
        private PriceListDetail m_PriceListDetails = null;
        private PriceList m_PriceList = null;
        /// <summary>
        /// Holds the current company's products read by LoadCombos; ControlToObject turns the
        /// combo's selected ID back into a Product through this collection.
        /// </summary>
        private GenericCollection colProducts;
        private System.Windows.Forms.TabControl tab;
        private System.Windows.Forms.TabPage tpGeneral;
        private InputTextBox txtRemarks;
        private System.Windows.Forms.Label lblRemarks;
        private InputTextBox txtName;
        private InputTextBox txtRefNo;
        private System.Windows.Forms.Label lblRefNo;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.DateTimePicker dtpStartDate;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.Label lblProduct;
        private ACComboBox cmbProduct;
        private InputTextBox txtValue;
        private System.Windows.Forms.Label lblValue;
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// IsLoaded is set only at the end, so change events raised while the controls are built
        /// and filled are ignored by ObjectChanged.
        /// </summary>
        public PriceListEditorControl(object priceList)
            : base(priceList)
        {
            InitializeComponent();
            m_PriceList = (PriceList)priceList;

            // A new list gets a fresh detail, a start of now, and the discount-value type.
            if (m_PriceList.IsNew)
            {
                m_PriceListDetails = new PriceListDetail();
                m_PriceList.ValidFromDate = DateTime.Now;
                m_PriceListDetails.Type = DiscountType.DiscountValue;
            }
            else
            {
                // The product of a saved list is fixed.
                cmbProduct.Enabled = false;
                GenericCollection details = new GenericCollection("PriceListDetails");
                details.Criteria = "RecordDeleted = 0 AND PriceListID = " + m_PriceList.ID;
                details.ReadCollection();
                // Only the first undeleted detail is edited. A list without any detail gets a new
                // one.
                m_PriceListDetails = details.Count > 0 ? (PriceListDetail)details[0] : new PriceListDetail();
            }

            LoadCombos();
            // Subscribed after LoadCombos, so clearing the selection there does not fill in the
            // name. The designer wires ObjectChanged first, so it has already copied the selected
            // product into the detail before this handler reads it.
            cmbProduct.SelectedIndexChanged += new EventHandler(cmbProduct_SelectedIndexChanged);
            // The reference number is editable only when the library's read-only setting is off.
            txtRefNo.Enabled = !EDLibrary.ReadOnlyRefNo;
            IsLoaded = true;
        }

        private bool triggerCombo = false;
        /// <summary>
        /// This constructor must be used when creating from the PickerPriceList
        /// </summary>
        public PriceListEditorControl(object priceList, object product)
            : this(priceList)
        {
            // Runs after the chained constructor has already loaded the combo and set IsLoaded, so
            // every control change below flows through ObjectChanged.
            m_PriceList = (PriceList)priceList;
            IsLoaded = true;

            if (m_PriceList.IsNew)
            {
                // A new list opened from the picker belongs to the current company.
                m_PriceList.Company = BOLibrary.CurrentCompany;
                // A new list takes the next reference number for the current company.
                m_PriceList.RefNo = (int)DBAccess.GetNextRefNo("PriceLists", BOLibrary.CurrentCompany);

                // The product may be null, and then the user chooses one in the enabled combo.
                m_PriceListDetails.Product = (Product)product;
                if (product == null)
                    cmbProduct.Enabled = true;
                else
                {
                    cmbProduct.Enabled = false;
                    // With IsLoaded true, this selection raises the combo's change events, so
                    // ControlToObject and the default-name handler run before the name line below.
                    cmbProduct.SelectedValue = m_PriceListDetails.Product.ID;
                    // A name the user typed is kept, and only an empty name gets the default.
                    txtName.Text = string.IsNullOrEmpty(m_PriceList.Name) ? "PL / " + m_PriceListDetails.Product.Name : m_PriceList.Name;
                    SetMinDate();
                }
            }
        }

        private void cmbProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The default name is filled in only while the name box is blank, so a typed name is
            // never replaced.
            if (cmbProduct.Items.Count > 0 && string.IsNullOrEmpty(txtName.Text.Trim()))
            {
                txtName.Text = "PL / " + m_PriceListDetails.Product.Name;
                // Proposes a start date for the newly chosen product.
                SetMinDate();
            }
        }

        /// <summary>
        /// Copies the list and detail into the controls; each assignment can raise a change event
        /// that copies the controls back through ControlToObject.
        /// </summary>
        public override void ObjectToControl()
        {
            cmbProduct.SelectedValue = m_PriceListDetails.Product.ID;
            txtRefNo.Text = m_PriceList.RefNo.ToString();
            txtName.Text = m_PriceList.Name;
            txtRemarks.Text = m_PriceList.Remarks;
            txtValue.Text = m_PriceListDetails.Value.ToString();
            SetMinDate();
        }

        /// <summary>
        /// Only a new list queries earlier starts; a saved list just shows its own start.
        /// </summary>
        private void SetMinDate()
        {
            if (m_PriceList.IsNew)
            {
                if (m_PriceListDetails.Product != null)
                {
                    object value = Engine.GetAgregateFunction("MAX", "PickerPriceListView", "ValidFromDate",
                        "RecordDeleted = 0 AND ProductID = " + m_PriceListDetails.Product.ID);
                    
                    // The proposed start is the day after the product's latest start, at midnight.
                    // For example, a latest start of 10 March 14:30 gives 11 March 00:00. With no
                    // earlier list, the picker keeps its current value and limit.
                    DateTime oldDate = value == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(value);
                    if (oldDate != DateTime.MinValue)
                    {
                        oldDate = oldDate.AddDays(1);
                        oldDate = new DateTime(oldDate.Year, oldDate.Month, oldDate.Day, 0, 0, 0);
                        // Value is assigned first and MinDate second, both to the same midnight,
                        // so no earlier day can be picked.
                        dtpStartDate.MinDate = dtpStartDate.Value = oldDate;
                    }
                }
                // The start date can be chosen only for a product that has already been saved.
                dtpStartDate.Enabled = m_PriceListDetails.Product != null && !m_PriceListDetails.Product.IsNew;
            }
            else
            {
                // The start date of a saved list cannot be changed here.
                dtpStartDate.Enabled = false;
                // Shows the stored start of the saved list.
                dtpStartDate.Value = m_PriceList.ValidFromDate;
            }
        }

        /// <summary>
        /// Reads every control into the list and detail; ObjectChanged calls it on each edit.
        /// </summary>
        public override void ControlToObject()
        {
            m_PriceList.Name = txtName.Text;
            m_PriceList.Remarks = txtRemarks.Text;
            // The selected ID is looked up in the loaded products under the key "k" plus the ID.
            m_PriceListDetails.Product = cmbProduct.SelectedValue != null ? (Product)colProducts["k" + cmbProduct.SelectedValue] : null;
            // An empty box counts as zero; any other text goes through decimal.Parse, which throws
            // on text it cannot read.
            m_PriceListDetails.Value = txtValue.Text.Length == 0 ? 0 : decimal.Parse(txtValue.Text);
            if (m_PriceList.IsNew)
            {
                // Re-checked here because the product may have changed since SetMinDate last ran.
                dtpStartDate.Enabled = m_PriceListDetails.Product != null && !m_PriceListDetails.Product.IsNew;
                // New lists always start at midnight, while existing lists keep the picker's full
                // value.
                m_PriceList.ValidFromDate = new DateTime(dtpStartDate.Value.Year, dtpStartDate.Value.Month, dtpStartDate.Value.Day, 0, 0, 0);
            }
            else
                m_PriceList.ValidFromDate = dtpStartDate.Value;
        }

        /// <summary>
        /// Returns true only after validation passes, the reference number is unique, and the
        /// transaction commits; any exception is rolled back and its message shown.
        /// </summary>
        public override bool SaveObject()
        {
            if (ValidateInput())
            {
                try
                {
                    if (!EDLibrary.DuplicatedRefNo(Editors.PriceLists, m_PriceList, txtRefNo.Text))
                    {
                        // Read before the writes below, so the closing of earlier lists runs only
                        // for a detail that was new when saving began.
                        bool isnew = m_PriceListDetails.IsNew;
                        // The transaction opens only after the duplicate check, so the warning
                        // path leaves none open.
                        DBAccess.BeginTransaction();
                        // The list is marked dirty and written before the detail, which is then
                        // linked to it.
                        m_PriceList.IsDirty = true;
                        m_PriceList.Write();
                        m_PriceListDetails.PriceList = m_PriceList;
                        m_PriceListDetails.Write();
                        
                        if (isnew)
                        {
                            GenericCollection coll = new GenericCollection("PickerPriceListView");
                            // Only lists with no end date that started no later than the calendar year
                            // of the new list are closed, and the list just written is excluded by
                            // its ID.
                            coll.Criteria = "RecordDeleted = 0 AND ValidToDate IS NULL AND ProductID = " + m_PriceListDetails.Product.ID + " AND ID <> " + m_PriceList.ID + 
								" AND YEAR(ValidFromDate) <= " + m_PriceList.ValidFromDate.Year.ToString("0000");
                            coll.ReadCollection();
                            DateTime at = m_PriceList.ValidFromDate;
                            // Rebuilding from Ticks keeps the same instant but leaves Kind as
                            // Unspecified.
                            at = new DateTime(at.Ticks);
                            // Earlier open lists end one second before the new start, so a new
                            // list starting at midnight closes them at 23:59:59 on the previous
                            // day.
                            DateTime dt = at.AddSeconds(-1);
                            if (coll.Count > 0)
                                foreach (PriceList p in coll)
                                {
                                    // Each matching list is written inside the same transaction,
                                    // so a later failure also undoes these end dates.
                                    p.ValidToDate = dt;
                                    p.Write();
                                }
                        }

                        // The list, its detail and every closed list become permanent together
                        // here.
                        DBAccess.CommitTransaction();
                        return true;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(Resources.ReferenceNumberDuplicated, Resources.Warning,
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // Undoes every write made since BeginTransaction.
                    DBAccess.RollbackTransaction();
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    return false;
                }
            }
            // Validation failed, so nothing was written.
            return false;
        }

        /// <summary>
        /// Every editable control's change event is wired to this handler.
        /// </summary>
        private void ObjectChanged(object sender, EventArgs e)
        {
            if (IsLoaded)
            {
                ControlToObject();
                // Trimming first keeps the title to a single trailing asterisk however many edits
                // are made.
                if (ParentForm != null) ParentForm.Text = ParentForm.Text.TrimEnd('*') + "*";
            }
        }

        /// <summary>
        /// Binds the combo to the QuickProducts table of the current company, ordered by RefNo;
        /// these members replace the designer's ItemText and ItemValue.
        /// </summary>
        private void LoadCombos()
        {
            // Fill combos
            colProducts = new GenericCollection("QuickProducts");
            colProducts.Criteria = "CompanyID = " + BOLibrary.CurrentCompany.ID;
            colProducts.OrderBy = "RefNo";
            colProducts.ReadCollection();

            cmbProduct.DataSource = colProducts.TableValue;
            cmbProduct.DisplayMember = "QuickDescription";
            cmbProduct.ValueMember = "ID";
            // Leaves no product selected, so a new list shows an empty combo until one is chosen.
            cmbProduct.SelectedIndex = -1;
        }

        /// <summary>
        /// Returns the latest undeleted start in PricesView for the product, or the current time
        /// when it has none.
        /// </summary>
        private DateTime GetStartDate(int productId)
        {
            DateTime dt = DateTime.MinValue;
            object oLastDate = Engine.GetAgregateFunction("MAX", "PricesView", "ValidFromDate", "(RecordDeleted =0) AND ProductId = (" + productId + ")");
            dt = oLastDate == DBNull.Value ? DateTime.Now : Convert.ToDateTime(oLastDate);
            return dt;
        }

        /// <summary>
        /// Enter moves focus from the date picker to the remarks box.
        /// </summary>
        private void dtpStartDate_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter moves on to the remarks box.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
                txtRemarks.Select();
        }

        #region Component Designer generated code
        /// <summary>
        /// Disposes the designer's component container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for the single General tab. The name, reference number, remarks and
        /// value boxes, the product combo and the date picker all raise ObjectChanged; the date
        /// picker and reference number box start disabled, and the reference number box is out of
        /// the tab order.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.txtValue = new InputTextBox();
            this.lblValue = new System.Windows.Forms.Label();
            this.cmbProduct = new ACComboBox();
            this.lblProduct = new System.Windows.Forms.Label();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.txtRemarks = new InputTextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtName = new InputTextBox();
            this.txtRefNo = new InputTextBox();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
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
            this.tab.Size = new System.Drawing.Size(398, 275);
            this.tab.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.txtValue);
            this.tpGeneral.Controls.Add(this.lblValue);
            this.tpGeneral.Controls.Add(this.cmbProduct);
            this.tpGeneral.Controls.Add(this.lblProduct);
            this.tpGeneral.Controls.Add(this.dtpStartDate);
            this.tpGeneral.Controls.Add(this.lblStartDate);
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(390, 249);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // txtValue
            // 
            this.txtValue.BackColor = System.Drawing.Color.LightPink;
            this.txtValue.DisplayMask = null;
            this.txtValue.ErrorIconOnLeft = false;
            this.txtValue.Location = new System.Drawing.Point(93, 76);
            this.txtValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtValue.Masked = Mask.Decimal;
            this.txtValue.MaskedDecimalDigits = 2;
            this.txtValue.Name = "txtValue";
            this.txtValue.Required = true;
            this.txtValue.Size = new System.Drawing.Size(83, 20);
            this.txtValue.TabIndex = 7;
            this.txtValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValue.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Location = new System.Drawing.Point(9, 79);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(34, 13);
            this.lblValue.TabIndex = 6;
            this.lblValue.Text = "Value";
            // 
            // cmbProduct
            // 
            this.cmbProduct.AutoComplete = true;
            this.cmbProduct.BackColor = System.Drawing.Color.LightPink;
            this.cmbProduct.DisplayMember = "ItemText";
            this.cmbProduct.FormattingEnabled = true;
            this.cmbProduct.Location = new System.Drawing.Point(93, 52);
            this.cmbProduct.MaskColor = System.Drawing.Color.Yellow;
            this.cmbProduct.Name = "cmbProduct";
            this.cmbProduct.Required = true;
            this.cmbProduct.Size = new System.Drawing.Size(276, 21);
            this.cmbProduct.TabIndex = 5;
            this.cmbProduct.ValueMember = "ItemValue";
            this.cmbProduct.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(9, 55);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(44, 13);
            this.lblProduct.TabIndex = 4;
            this.lblProduct.Text = "Product";
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dtpStartDate.CalendarTitleBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dtpStartDate.CustomFormat = "dd/MM/yyyy";
            this.dtpStartDate.Enabled = false;
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartDate.Location = new System.Drawing.Point(93, 99);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(138, 20);
            this.dtpStartDate.TabIndex = 9;
            this.dtpStartDate.ValueChanged += new System.EventHandler(this.ObjectChanged);
            this.dtpStartDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpStartDate_KeyDown);
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Location = new System.Drawing.Point(9, 103);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(58, 13);
            this.lblStartDate.TabIndex = 8;
            this.lblStartDate.Text = "&Start Date:";
            // 
            // txtRemarks
            // 
            this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(93, 122);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = Mask.None;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new System.Drawing.Size(276, 121);
            this.txtRemarks.TabIndex = 11;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(9, 125);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 13);
            this.lblRemarks.TabIndex = 10;
            this.lblRemarks.Text = "Remarks";
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new System.Drawing.Point(93, 29);
            this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = Mask.None;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(276, 20);
            this.txtName.TabIndex = 3;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtRefNo
            // 
            this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
            this.txtRefNo.DisplayMask = null;
            this.txtRefNo.Enabled = false;
            this.txtRefNo.ErrorIconOnLeft = false;
            this.txtRefNo.Location = new System.Drawing.Point(93, 6);
            this.txtRefNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtRefNo.Masked = Mask.Digit;
            this.txtRefNo.MaskedDecimalDigits = 0;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Required = true;
            this.txtRefNo.Size = new System.Drawing.Size(124, 20);
            this.txtRefNo.TabIndex = 1;
            this.txtRefNo.TabStop = false;
            this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRefNo
            // 
            this.lblRefNo.AutoSize = true;
            this.lblRefNo.Location = new System.Drawing.Point(9, 9);
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Size = new System.Drawing.Size(44, 13);
            this.lblRefNo.TabIndex = 0;
            this.lblRefNo.Text = "Ref No.";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(9, 32);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Name";
            // 
            // PriceListEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tab);
            this.Name = "PriceListEditorControl";
            this.Size = new System.Drawing.Size(398, 275);
            this.tab.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
