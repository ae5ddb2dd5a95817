/*
 * Builds a SQL-like filter condition for a vehicle list from a free-text box and a fast tare
 * checkbox. The constructors run Init to create the controls and record the designer size; those
 * taking a parent also apply localized text, and the one taking an order pre-fills the text box
 * with the supplier name. The Filter getter reads the controls on each call and returns null when
 * no parent object is set or nothing applies, and the checkbox notifies the base class whenever it
 * changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Summary description for VehicleFilter
    /// </summary>
    public class VehiclesFilter : DefaultFilter
    {
        #region Private members

        private TelreTia.Common.UIControls.InputTextBox txtFilter;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        /// 
        protected CheckBox chkShowFastTara;
        private System.ComponentModel.IContainer components = null;

        #endregion
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// 
        public VehiclesFilter(): base()
        {            
            // This constructor does not call UpdateLanguage, so the checkbox keeps its designer
            // text.
            Init();
        }//public VehiclesFilter():base()
        /// <summary>
        /// Constructor.
        /// </summary>
        /// 
        public VehiclesFilter(TelreTia.Common.DBEngine.PersistentObject parentObject)
            : base(parentObject)
        {            
            Init();
            UpdateLanguage();

        }//public VehiclesFilter(TelreTia.Common.DBEngine.PersistentObject parentObject)

        public VehiclesFilter(TelreTia.Common.DBEngine.PersistentObject parentObject, TelreTia.Common.BusinessObjects.Order m_Order)
            : base(parentObject)
        {
            Init();
            UpdateLanguage();

            // m_Order and its Supplier are dereferenced without checks, so both must be non-null;
            // a Supplier ID of 0 leaves the text box empty.
            if (m_Order.Supplier.ID != 0)
                txtFilter.Text = m_Order.Supplier.Name;

        }//public VehiclesFilter(TelreTia.Common.DBEngine.PersistentObject parentObject,TelreTia.Common.BusinessObjects.Order m_Order)

        #endregion Constructor
        #region Propeties

        /// <summary>
        /// Get filter condition
        /// </summary>
        /// 
        public override string Filter
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // Without a parent object every input is ignored and the getter returns null.
                if (ParentObject != null)
                {
                    if (txtFilter.Text.Trim().Length > 0)
                    {
                        // A numeric value or interval adds a RefNo condition first; as sb was
                        // empty it is prefixed with a space, never with " AND ".
                        if (TelreTia.Common.Editors.EDLibrary.IsNumeric(txtFilter.Text) | TelreTia.Common.Editors.EDLibrary.IsNumericInterval(txtFilter.Text))
                            sb.Append((sb.Length == 0 ? " " : " AND ") + FormatNumericFilter(txtFilter.Text.Trim(), "RefNo"));

                        // RegNo becomes the first clause when no RefNo clause exists, otherwise an
                        // " OR (...)" term. With text "AB" and no leading wildcard this appends "
                        // RegNo LIKE 'AB%'", and Name then follows as " OR (Name LIKE 'AB%')".
                        sb.Append((sb.Length == 0 ? " " : " OR (") + "RegNo LIKE '" + (TelreTia.Common.Editors.EDLibrary.SearchAnyhereInString ? "%" : string.Empty) + txtFilter.Text.Replace("'", "''") + "%'" + (sb.Length > 0 ? ")" : string.Empty));
                        sb.Append((sb.Length == 0 ? " " : " OR (") + "Name LIKE '" + (TelreTia.Common.Editors.EDLibrary.SearchAnyhereInString ? "%" : string.Empty) + txtFilter.Text.Replace("'", "''") + "%'" + (sb.Length > 0 ? ")" : string.Empty));

                    }//if(txtFilter.Text.Length > 0

                    // The fast tare clause is OR-ed with the text clauses and widens the result.
                    // It matches vehicles with UseSubrecords set that have at least one
                    // non-deleted VehicleWeights row; the subquery refers to Vehicles.ID, so the
                    // outer query must read from Vehicles.
                    if (chkShowFastTara.Checked)
                        sb.Append((sb.Length == 0 ? " " : " OR (") + " UseSubrecords = 1 AND EXISTS ( SELECT * FROM VehicleWeights WHERE VehicleID = Vehicles.ID AND VehicleWeights.RecordDeleted=0) " + (sb.Length > 0 ? ")" : string.Empty));
                }//if ((object)ParentObject != null

                // Wraps all clauses in one parenthesis so the caller can combine the result with
                // other conditions.
                return sb.Length == 0 ? null : "(" + sb.ToString() + ")";
            }//get
        }//public override string Filter

        /// <summary>
        /// Get Filter size...
        /// </summary>
        /// 
        public override Size OriginalSize
        {
            get
            {
                // Returns the size captured in Init right after InitializeComponent, i.e. the
                // designer size of 242 by 50.
                return m_originalSize;
            }
        }
        #endregion
        #region Events

        /// <summary>
        /// All clear - clear filter values
        /// </summary>
        /// 
        public override void ClearFilter()
        {
            base.ClearFilter();
            // Only the text is cleared here; the fast tare checkbox keeps its state.
            txtFilter.Text = "";

        }//public override void ClearFilter()

        #endregion Events

        private void chkShowFastTara_CheckedChanged(object sender, EventArgs e)
        {
            // The base notification receives this control as sender when the box becomes checked
            // and null when it becomes unchecked.
            if (chkShowFastTara.Checked)
                OnFilterChanged(this, new System.EventArgs());
            else
                OnFilterChanged(null, new System.EventArgs());
        }
        #region helpers
        private void Init()
        {
            // Controls must exist before the size is recorded.
            InitializeComponent();
            m_originalSize = this.Size;
        }//private void Init()
        #endregion
        /// <summary>
        /// Update UI (for imultilanguage support).
        /// </summary>
        /// 
        public virtual void UpdateLanguage()
        {
            // Replaces the designer text of the checkbox with the localized resource string.
            chkShowFastTara.Text = TelreTia.Common.Editors.Properties.Resources.UseFastTara;
        }
        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtFilter = new TelreTia.Common.UIControls.InputTextBox();
            this.chkShowFastTara = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilter.BackColor = System.Drawing.SystemColors.Window;
            this.txtFilter.DisplayMask = null;
            this.txtFilter.ErrorIconOnLeft = false;
            this.txtFilter.Location = new System.Drawing.Point(115, 2);
            this.txtFilter.MaskColor = System.Drawing.Color.Yellow;
            this.txtFilter.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtFilter.MaskedDecimalDigits = 0;
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Required = false;
            this.txtFilter.Size = new System.Drawing.Size(112, 20);
            this.txtFilter.TabIndex = 25;
            // 
            // chkShowFastTara
            // 
            this.chkShowFastTara.AutoSize = true;
            this.chkShowFastTara.Location = new System.Drawing.Point(3, 25);
            this.chkShowFastTara.Name = "chkShowFastTara";
            this.chkShowFastTara.Size = new System.Drawing.Size(94, 17);
            this.chkShowFastTara.TabIndex = 26;
            this.chkShowFastTara.TabStop = false;
            this.chkShowFastTara.Text = "Show fast tare";
            this.chkShowFastTara.UseVisualStyleBackColor = true;
            this.chkShowFastTara.CheckedChanged += new System.EventHandler(this.chkShowFastTara_CheckedChanged);
            // 
            // VehiclesFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkShowFastTara);
            this.Controls.Add(this.txtFilter);
            this.Name = "VehiclesFilter";
            this.Size = new System.Drawing.Size(242, 50);
            this.Controls.SetChildIndex(this.chkShowDeleted, 0);
            this.Controls.SetChildIndex(this.txtFilter, 0);
            this.Controls.SetChildIndex(this.chkShowFastTara, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }//public class VehiclesFilter : DefaultFilter
}
