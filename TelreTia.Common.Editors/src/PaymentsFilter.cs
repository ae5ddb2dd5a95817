/*
 * Builds a row filter for payment lists from a client selection and, outside the weighing system,
 * a show-enabled checkbox. Init runs the designer setup and records the starting size, which
 * OriginalSize returns. Filter joins its conditions with AND and returns null when none apply.
 * ClearFilter puts both inputs back to their starting state, and checkbox changes notify listeners
 * through OnFilterChanged.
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
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Summary description for PaymentsFilter.
    /// </summary>
    public class PaymentsFilter : DefaultFilter
    {
        /// <summary>
        /// Single-object client picker; the ID of its selected object feeds the ClientID condition.
        /// </summary>
        private QuickSelectorControl clientQuickSelector;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.CheckBox chkShowEnabled;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public PaymentsFilter()
        {
            Init();
        }

        /// <summary>
        /// Same setup as the parameterless constructor, with the parent object passed to the base
        /// filter.
        /// </summary>
        public PaymentsFilter(PersistentObject parentObject) : base(parentObject)
        {
            Init();
        }

        private void Init()
        {           
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Taken right after InitializeComponent, so it holds the designer size of 222 by 60,
            // before any later resizing.
            m_originalSize = this.Size;

            // Filter ignores this checkbox in the weighing system, so it is hidden there.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                chkShowEnabled.Visible = false;
        }

        public override string Filter
        {
            get
            {
                // The first condition gets a leading space and later ones get " AND ": an
                // unchecked box and client 7 give "  (DisabledForThisSeason = 1) AND  (ClientID =
                // 7)".
                StringBuilder sbRetVal = new StringBuilder();

                // In the weighing system only the client restricts rows, matched on ClientID.
                // Elsewhere the enabled state always adds a condition, and the client is matched
                // on ClientID too.
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                {
                    // Nothing has been appended yet in this branch, so the client condition always
                    // takes the leading space.
                    if (clientQuickSelector.SelectedObject != null)
                        sbRetVal.Append((sbRetVal.Length == 0 ? " " : " AND ") +
                            " (ClientID = " + (clientQuickSelector.SelectedObject as PersistentObject).ID.ToString() + ")");
                }
                else
                {
                    // Checked keeps enabled rows, treating NULL as enabled. Unchecked keeps only
                    // rows flagged 1.
                    if (chkShowEnabled.Checked)
                        sbRetVal.Append((sbRetVal.Length == 0 ? " " : " AND ") + " (DisabledForThisSeason IS NULL OR DisabledForThisSeason = 0)");
                    else
                        sbRetVal.Append((sbRetVal.Length == 0 ? " " : " AND ") + " (DisabledForThisSeason = 1)");

                    if (clientQuickSelector.SelectedObject != null)
                        sbRetVal.Append((sbRetVal.Length == 0 ? " " : " AND ") +
                            " (ClientID = " + (clientQuickSelector.SelectedObject as PersistentObject).ID.ToString() + ")");
                }
                // Outside the weighing system the result is never null, because the enabled
                // condition is always appended.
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
            // Base clearing runs first, then this filter's own inputs are reset.
            base.ClearFilter();
            // The designer starts this box checked. After clearing it is checked again, so outside the
            // weighing system enabled rows match.
            chkShowEnabled.Checked = true;
            // With no client selected, Filter drops the ClientID condition.
            clientQuickSelector.SelectedObject = null;
        }

        /// <summary>
        /// Attached only to the checkbox's CheckedChanged.
        /// </summary>
        private void FilterDataChanged(object sender, System.EventArgs e)
        {
            OnFilterChanged(this, new EventArgs());
        }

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
        /// The selector searches clients by RefNo and Name. Each SetChildIndex call moves its
        /// control to the front, so the client selector, called last, ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.clientQuickSelector = new QuickSelectorControl();
            this.lblClient = new System.Windows.Forms.Label();
            this.chkShowEnabled = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // clientQuickSelector
            // 
            this.clientQuickSelector.AutoShowSelector = true;
            this.clientQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.clientQuickSelector.Criteria = "";
            this.clientQuickSelector.DisplayMask = null;
            this.clientQuickSelector.ErrorIconOnLeft = true;
            this.clientQuickSelector.KeyPressDisabled = false;
            this.clientQuickSelector.Location = new System.Drawing.Point(49, 26);
            this.clientQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.clientQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.clientQuickSelector.MaskedDecimalDigits = 0;
            this.clientQuickSelector.Name = "clientQuickSelector";
            this.clientQuickSelector.ObjectType = Editors.Clients;
            this.clientQuickSelector.ParentObject = null;
            this.clientQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.clientQuickSelector.Required = false;
            this.clientQuickSelector.SelectedObject = null;
            this.clientQuickSelector.SelectedObjects = null;
            this.clientQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.clientQuickSelector.ShowOnlyRefNo = false;
            this.clientQuickSelector.Size = new System.Drawing.Size(170, 20);
            this.clientQuickSelector.TabIndex = 97;
            this.clientQuickSelector.TextColumn = null;
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.Location = new System.Drawing.Point(3, 29);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(33, 13);
            this.lblClient.TabIndex = 98;
            this.lblClient.Text = "Client";
            // 
            // chkShowEnabled
            // 
            this.chkShowEnabled.AutoSize = true;
            this.chkShowEnabled.Checked = true;
            this.chkShowEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowEnabled.Location = new System.Drawing.Point(98, 3);
            this.chkShowEnabled.Name = "chkShowEnabled";
            this.chkShowEnabled.Size = new System.Drawing.Size(94, 17);
            this.chkShowEnabled.TabIndex = 96;
            this.chkShowEnabled.Text = "Show enabled";
            this.chkShowEnabled.UseVisualStyleBackColor = true;
            this.chkShowEnabled.CheckedChanged += new System.EventHandler(this.FilterDataChanged);
            // 
            // PaymentsFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clientQuickSelector);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.chkShowEnabled);
            this.Name = "PaymentsFilter";
            this.Size = new System.Drawing.Size(222, 60);
            this.Controls.SetChildIndex(this.chkShowDeleted, 0);
            this.Controls.SetChildIndex(this.chkShowEnabled, 0);
            this.Controls.SetChildIndex(this.lblClient, 0);
            this.Controls.SetChildIndex(this.clientQuickSelector, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
