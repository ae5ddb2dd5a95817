/*
 * Edits a ProductType in a two-tab control. The General tab maps reference number, name, flags,
 * remarks and colour, plus payment type and hold days for the weighing system in a hardware-store
 * department. The Delivery tab, kept only when BOLibrary.UseProductTypeDeliveryTrigger is set,
 * edits the current department's weighings trigger. The constructor reads the type's
 * DepartmentProductRestrictions rows into colRestrictions, which MapRestrictions,
 * SaveUsesCountDetails, btnReset_Click and SaveObject read or extend. ObjectToControl fills the
 * controls, every General edit control raises ObjectChanged, which copies them straight back
 * through ControlToObject, and SaveObject writes the restriction rows before the base save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TelreTia.Common;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors.Properties;

namespace TelreTia.Common.Editors
{
    public partial class ProductTypeEditorControl : EditorControl
    {
        /// <summary>
        /// The edited object, cast once from the constructor argument; every mapping reads and
        /// writes through it.
        /// </summary>
        ProductType m_ProductType;
        /// <summary>
        /// Restriction rows whose ProductTypeID matches this type, read once in the constructor;
        /// the current department's row carries the weighings trigger, count and trigger date.
        /// </summary>
        GenericCollection colRestrictions;

        /// <summary>
        /// Constructors
        /// </summary>
        /// <param name="productType"></param>
        public ProductTypeEditorControl(object productType)
            : base(productType)
        {
            InitializeComponent();

            m_ProductType = (ProductType)productType;

            // Without the switch the Delivery tab is removed; MapRestrictions and
            // SaveUsesCountDetails test the same switch and return early.
            if (!BOLibrary.UseProductTypeDeliveryTrigger) tabControl.TabPages.Remove(tpDelivery);

            //Load deliveries restrictions
            colRestrictions = new GenericCollection("DepartmentProductRestrictions");
            colRestrictions.Criteria = "ProductTypeID = " + m_ProductType.ID.ToString();
            colRestrictions.ReadCollection();

            // LoadLayout reads PaymentType, so it must follow the cast above; IsLoaded is set last
            // so ObjectChanged ignores control events raised during construction.
            LoadLayout();
            IsLoaded = true;
        }

        public ProductTypeEditorControl(object productGroup, object company)
            : this(productGroup)
        {
            // Only a new type takes the passed company; an existing type keeps its own.
            if (m_ProductType.IsNew) m_ProductType.Company = (Company)company;
            IsLoaded = true;
        }

        private void LoadLayout()
        {
            // The payment controls are shown only for this application and business type;
            // elsewhere they stay hidden as the designer left them.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.HardwareStore)
            {
                lblPaymentType.Visible = true;
                cmbPaymentType.Visible = true;

                // Hold days are shown only for values outside 0, 1, 2 and 4, that is combo indices
                // 3 and 5 ("Check with Hold", "Cash and Check with Hold"); ObjectChanged applies
                // the same rule to the live selection.
                switch (m_ProductType.PaymentType)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 4:
                        lblHoldDays.Visible = false;
                        txtHoldDays.Visible = false;
                        break;
                    default:
                        lblHoldDays.Visible = true;
                        txtHoldDays.Visible = true;
                        break;
                }

                // The designer places Remarks on the payment row (Y 55); moving it down 30 and
                // shrinking it by 30 keeps its bottom edge: top 55 to 85, height 76 to 46, bottom
                // still 131.
                lblRemarks.Location = new System.Drawing.Point(lblRemarks.Location.X, (lblRemarks.Location.Y + 30));
                txtRemarks.Location = new System.Drawing.Point(txtRemarks.Location.X, (txtRemarks.Location.Y + 30));
                txtRemarks.Size = new System.Drawing.Size(txtRemarks.Size.Width, (txtRemarks.Size.Height - 30));
            }
        }

        public override void ObjectToControl()
        {
            txtRefNo.Text = m_ProductType.RefNo.ToString();
            txtName.Text = m_ProductType.Name;
            chkFlag1.Checked = m_ProductType.Flag1;
            chkFlag2.Checked = m_ProductType.Flag2;
            txtRemarks.Text = m_ProductType.Remarks;
            pnlColor.BackColor = m_ProductType.RGB;

            // The stored PaymentType is used directly as the index, so values 0 to 5 match the six
            // combo items in order; ControlToObject writes the index back the same way.
            cmbPaymentType.SelectedIndex = m_ProductType.PaymentType;
            txtHoldDays.Text = m_ProductType.HoldPaymentDays.ToString();
            chkAccumulateProjectDelivered.Checked = m_ProductType.AccumulateProjectDelivered;

            // The weighings trigger is not a ProductType field; MapRestrictions fills it from the
            // department's restriction row.
            MapRestrictions();
        }

        /// <summary>
        /// int.Parse and Convert.ToInt32 throw FormatException on non-numeric text, Convert.ToInt32
        /// on empty text too; an emptied Ref No or hold days box is 0. Both boxes use the Digit mask.
        /// </summary>
        public override void ControlToObject()
        {
            m_ProductType.RefNo = txtRefNo.Text.Length == 0 ? 0 : int.Parse(txtRefNo.Text);
            m_ProductType.Name = txtName.Text;
            m_ProductType.Flag1 = chkFlag1.Checked;
            m_ProductType.Flag2 = chkFlag2.Checked;
            m_ProductType.Remarks = txtRemarks.Text;
            m_ProductType.RGB = pnlColor.BackColor;
            m_ProductType.HoldPaymentDays = txtHoldDays.Text.Length == 0 ? 0 : Convert.ToInt32(txtHoldDays.Text);
            m_ProductType.PaymentType = cmbPaymentType.SelectedIndex;
            m_ProductType.AccumulateProjectDelivered = chkAccumulateProjectDelivered.Checked;
        }

        private void ObjectChanged(object sender, EventArgs e)
        {
            // Events are ignored until construction has finished.
            if (IsLoaded)
            {
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem
                        && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.HardwareStore)
                {
                    // Same rule as LoadLayout, on the combo's current index, so the hold days box
                    // appears or hides as the user picks.
                    switch (cmbPaymentType.SelectedIndex)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 4:
                            lblHoldDays.Visible = false;
                            txtHoldDays.Visible = false;
                            break;

                        default:
                            lblHoldDays.Visible = true;
                            txtHoldDays.Visible = true;
                            break;
                    }
                }
                
                // Every edit copies all controls into the object at once, not just the changed
                // one.
                ControlToObject();
                // Trimming first keeps a single marker: "Product Type*" becomes "Product Type",
                // then "Product Type*" again.
                ParentForm.Text = ParentForm.Text.TrimEnd(new char[] { '*' }) + "*";
            }
        }

        private void pnlColor_Click(object sender, EventArgs e)
        {
            // Setting BackColor raises BackColorChanged, wired to ObjectChanged, so a picked
            // colour is copied to the object and marks the form.
            if (colorDialog.ShowDialog(this) == DialogResult.OK) pnlColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Payment type and hold days labels keep their designer text; lblWeighingsDone is set by
        /// MapRestrictions and btnReset_Click.
        /// </summary>
        public override void UpdateLanguage()
        {
            tpGeneral.Text = Resources.General;
            lblRefNo.Text = Resources.RefNo;
            lblName.Text = Resources.Name;
            lblColor.Text = Resources.Color;
            lblRemarks.Text = Resources.Remarks;
            chkAccumulateProjectDelivered.Text = Resources.AccumulateProjectDelivered;
            chkFlag1.Text = Resources.RestrictedOnMobile;
            chkFlag2.Text = Resources.RestrictedOnTerminals;

            tpDelivery.Text = Resources.Delivered;
            btnReset.Text = Resources.Reset;
            lblWeighingsTrigger.Text = Resources.WeighingsTrigger;
        }

        public override bool SaveObject()
        {
            // Checked against the raw Ref No text; on a duplicate neither the restrictions nor the
            // object are written.
            if (EDLibrary.DuplicatedRefNo(Editors.ProductTypes, m_ProductType, txtRefNo.Text))
            {
                MessageBox.Show(Resources.ReferenceNumberDuplicated, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else
            {
                // The trigger is copied into the rows first, and the rows are written before the
                // base save.
                SaveUsesCountDetails();
                colRestrictions.WriteCollection();
                return base.SaveObject();
            }
        }

        private void SaveUsesCountDetails()
        {
            if (!BOLibrary.UseProductTypeDeliveryTrigger) return;

            //Save restrictions
            foreach (DepartmentProductRestriction restriction in colRestrictions)
                if (restriction.Department.ID == BOLibrary.CurrentDepartment.ID)
                {
                    // The value lies between 0 and 10000 (designer Maximum, default Minimum, no
                    // decimals), so the conversion fits; only the first row for the current
                    // department is updated.
                    restriction.UsesCountTrigger = Convert.ToInt32(nupWeighingsWarning.Value);
                    return;
                }

            // Rows usually exist already because MapRestrictions adds one when it finds none; this
            // adds one only for a saved type.
            if (!m_ProductType.IsNew)
            {
                DepartmentProductRestriction restriction = new DepartmentProductRestriction();
                restriction.Department = BOLibrary.CurrentDepartment;
                restriction.ProductType = m_ProductType;
                restriction.UsesCountTrigger = Convert.ToInt32(nupWeighingsWarning.Value);
                // Flagged like the row MapRestrictions adds, for the reason given there.
                restriction.IsDeleted = true;

                colRestrictions.Add(restriction);
            }
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Runs first so a saved type has a department row carrying the current trigger before
            // it is reset.
            SaveUsesCountDetails();

            foreach (PersistentObject po in colRestrictions)
                if (((DepartmentProductRestriction)po).Department.ID == BOLibrary.CurrentDepartment.ID)
                {
                    ((DepartmentProductRestriction)po).UsesCount = 0;
                    ((DepartmentProductRestriction)po).ProductTypeTriggerDate = DateTime.Now;
                    // Marks the type itself as changed, since only the restriction row was edited.
                    m_ProductType.IsDirty = true;

                    txtWeighingsDone.Text = "0";
                    // Same timestamp format MapRestrictions uses for the stored trigger date.
                    lblWeighingsDone.Text = Resources.WeighingsCount + " (" + DateTime.Now.ToString("dd/MM/yy HH:mm:ss") + ")";
                    break;
                }
        }

        private void MapRestrictions()
        {
            if (!BOLibrary.UseProductTypeDeliveryTrigger) return;

            lblWeighingsDone.Text = Resources.WeighingsCount;
            bool found = false;
            foreach (PersistentObject po in colRestrictions)
            {
                if (((DepartmentProductRestriction)po).Department.ID == BOLibrary.CurrentDepartment.ID)
                {
                    if (((DepartmentProductRestriction)po).Department.ID == BOLibrary.CurrentDepartment.ID)
                    {
                        // NumericUpDown.Value throws ArgumentOutOfRangeException if the stored
                        // trigger lies outside 0 to 10000.
                        nupWeighingsWarning.Value = ((DepartmentProductRestriction)po).UsesCountTrigger;
                        // A new row shows no date; a saved row shows its trigger date as dd/MM/yy
                        // HH:mm:ss.
                        lblWeighingsDone.Text = Resources.WeighingsCount + (po.IsNew ? string.Empty : " (" + ((DepartmentProductRestriction)po).ProductTypeTriggerDate.ToString("dd/MM/yy HH:mm:ss") + ")");
                    }

                    ((DepartmentProductRestriction)po).IsDeleted = true;
                    found = true;
                    break;
                }
            }
            
            // The shown count comes from BOLibrary for this department and type, not from the
            // row's UsesCount.
            txtWeighingsDone.Text = BOLibrary.GetProductUsesCount(BOLibrary.CurrentDepartment, null, null, m_ProductType).ToString();
            if (!found)
            {
                DepartmentProductRestriction restriction = new DepartmentProductRestriction();
                restriction.Department = BOLibrary.CurrentDepartment;
                restriction.ProductType = m_ProductType;
                // Stored flagged, as every type row: live, this row without a product would bar
                // all the department's products (ID NOT IN the department's live restrictions).
                restriction.IsDeleted = true;
                // Adding the row here lets SaveUsesCountDetails and btnReset_Click find a
                // department row even for a new type.
                colRestrictions.Add(restriction);
            }
        }
    }
}
