/*
 * Builds the SQL condition for a client picker from free text and a show-disabled checkbox. Text
 * matches the Name column, and also RefNo when it reads as a number or interval; disabled clients
 * are hidden unless the box is checked. Only the constructor taking a parent object runs Init,
 * which wires both checkboxes to raise filter-changed and loads the localized texts. Filter
 * returns null while ParentObject is null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TelreTia.Common;
using TelreTia.Common.Localization;
using TelreTia.Common.UIControls;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Summary description for PickerClientFilter.
    /// </summary>
    public class PickerClientFilter : DefaultFilter
    {
        private TelreTia.Common.UIControls.InputTextBox txtFilter;
        private System.Windows.Forms.CheckBox chkShowDisabled;
        private System.Windows.Forms.Label lblFind;
        

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Only builds the controls. OriginalSize stays unset, the checkbox handlers are not
        /// attached, and the texts keep their designer values.
        /// </summary>
        public PickerClientFilter()
        {
            InitializeComponent();
        }

        public PickerClientFilter(PersistentObject parentObject) : base(parentObject)
        {
            Init();
        }

        private void Init()
        {           
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Taken after InitializeComponent, so OriginalSize returns the designed 271 by 54.
            m_originalSize = this.Size;

            // Both checkboxes raise the filter-changed event directly. txtFilter has no handler
            // here.
            chkShowDeleted.CheckedChanged += new System.EventHandler(OnFilterChanged);
            // When the box was checked, ClearFilter's reset fires this and so raises
            // filter-changed.
            chkShowDisabled.CheckedChanged += new System.EventHandler(OnFilterChanged);

            // Replaces the designer text "Show enabled".
            chkShowDisabled.Text = TelreTia.Common.Editors.Properties.Resources.ShowDisabled;
            lblFind.Text = TelreTia.Common.Editors.Properties.Resources.Find;
            
        }

        #region Properties & Methods

        public override string Filter
        {
            get
            {
                StringBuilder sbRetVal = new StringBuilder();

                // Without a parent object even the disabled condition is skipped, and the filter
                // is null.
                if (ParentObject != null)
                {
                    // Whitespace-only text adds nothing. Other text goes into the Name clause
                    // untrimmed, so its edge spaces stay in the LIKE pattern.
                    if (txtFilter.Text.Trim().Length > 0)
                    {
                        // Numeric or interval input also matches on RefNo. The name clause is then
                        // joined with OR in brackets; otherwise it stands alone.
                        if (EDLibrary.IsNumeric(txtFilter.Text) | EDLibrary.IsNumericInterval(txtFilter.Text))
                            sbRetVal.Append((sbRetVal.Length == 0 ? " " : " AND ") + FormatNumericFilter(txtFilter.Text.Trim(), "RefNo"));

                        // Doubling single quotes keeps the typed text inside the LIKE literal.
                        sbRetVal.Append((sbRetVal.Length == 0 ? " " : " OR (") + "Name LIKE '%" + txtFilter.Text.Replace("'", "''") + "%'" + (sbRetVal.Length > 0 ? ")" : string.Empty));
                        // Brackets the text clauses as a unit before the disabled clause is ANDed
                        // on. For example, text O'Neil with the box unchecked gives "( Name LIKE
                        // '%O''Neil%') AND  (DisabledForThisSeason IS NULL OR
                        // DisabledForThisSeason = 0)".
                        sbRetVal.Insert(0, "(").Append(")");
                    }
                    // Unchecked hides disabled clients, with NULL counting as enabled.
                    if (!chkShowDisabled.Checked)
                        sbRetVal.Append((sbRetVal.Length == 0 ? " " : " AND ") + " (DisabledForThisSeason IS NULL OR DisabledForThisSeason = 0)");
                }
                // Null also comes back with a parent when the text is blank and the box is
                // checked.
                return sbRetVal.Length == 0 ? null : sbRetVal.ToString();
            }
        }

        public override Size OriginalSize
        {
            get
            {
                return m_originalSize;
            }
        }

        public override void ClearFilter()
        {
            base.ClearFilter();
                        
            // No handler is attached to txtFilter, so emptying it raises nothing by itself.
            txtFilter.Text = "";
            // Clearing returns to hiding disabled clients.
            chkShowDisabled.Checked = false;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
        	// Disposes the designer container only on an explicit dispose, then always lets the
        	// base release its part.
        	if (disposing && components != null)
        	{
        		components.Dispose();
        	}
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Only moves the inherited chkShowDeleted, which the base creates. The checkbox text set
        /// here is replaced in Init, and the SetChildIndex calls leave lblFind frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtFilter = new TelreTia.Common.UIControls.InputTextBox();
            this.chkShowDisabled = new System.Windows.Forms.CheckBox();
            this.lblFind = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chkShowDeleted
            // 
            this.chkShowDeleted.Location = new System.Drawing.Point(36, 27);
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilter.BackColor = System.Drawing.SystemColors.Window;
            this.txtFilter.DisplayMask = null;
            this.txtFilter.ErrorIconOnLeft = false;
            this.txtFilter.Location = new System.Drawing.Point(36, 3);
            this.txtFilter.MaskColor = System.Drawing.Color.Yellow;
            this.txtFilter.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtFilter.MaskedDecimalDigits = 0;
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Required = false;
            this.txtFilter.Size = new System.Drawing.Size(219, 20);
            this.txtFilter.TabIndex = 14;
            // 
            // chkShowDisabled
            // 
            this.chkShowDisabled.AutoSize = true;
            this.chkShowDisabled.Location = new System.Drawing.Point(161, 27);
            this.chkShowDisabled.Name = "chkShowDisabled";
            this.chkShowDisabled.Size = new System.Drawing.Size(94, 17);
            this.chkShowDisabled.TabIndex = 97;
            this.chkShowDisabled.Text = "Show enabled";
            this.chkShowDisabled.UseVisualStyleBackColor = true;
            // 
            // lblFind
            // 
            this.lblFind.AutoSize = true;
            this.lblFind.Location = new System.Drawing.Point(3, 6);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(27, 13);
            this.lblFind.TabIndex = 98;
            this.lblFind.Text = "Find";
            // 
            // PickerClientFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblFind);
            this.Controls.Add(this.chkShowDisabled);
            this.Controls.Add(this.txtFilter);
            this.Name = "PickerClientFilter";
            this.Size = new System.Drawing.Size(271, 54);
            this.Controls.SetChildIndex(this.chkShowDeleted, 0);
            this.Controls.SetChildIndex(this.txtFilter, 0);
            this.Controls.SetChildIndex(this.chkShowDisabled, 0);
            this.Controls.SetChildIndex(this.lblFind, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
