/*
 * Builds a SQL-like filter condition for a project list from three inputs: a free-text box, a
 * subprojects checkbox and an optional project-type combo. Init creates the controls, records the
 * designer size and fills the combo with project types that are not deleted, so both constructors
 * leave a ready control. The Filter getter reads the controls on each call and joins their
 * conditions with AND, returning null when none apply. ClearFilter resets every control, and
 * toggling the subprojects checkbox raises OnFilterChanged through FilterDataChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    public class ProjectsFilter : DefaultFilter
    {
        #region Private members

        private System.Windows.Forms.CheckBox chkShowSubprojects;
        private TelreTia.Common.UIControls.InputTextBox txtFilter;
        private System.Windows.Forms.CheckBox chkProjectType;
        private TelreTia.Common.UIControls.ACComboBox cmbProjectType;
        private System.ComponentModel.IContainer components = null;

        #endregion
        #region Constructor

        public ProjectsFilter()
        {           
            Init();
        }

        /// <summary>
        /// The parent is handed to the base class; Filter later checks whether ParentObject is a
        /// Company to decide on the subproject condition.
        /// </summary>
        public ProjectsFilter(TelreTia.Common.DBEngine.PersistentObject parentObject)
            : base(parentObject)
        {            
            Init();
        }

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

                // Blank or whitespace-only text adds no text condition; otherwise the text clauses
                // are OR-ed inside one opening parenthesis, so sb.Length is 1 at this point.
                if (txtFilter.Text.Trim().Length > 0)
                {
                    sb.Append("(");
                    // A numeric value or numeric interval first adds a RefNo condition, which
                    // makes sb longer than 1 and turns every later clause into an " OR (...)"
                    // term.
                    if (EDLibrary.IsNumeric(txtFilter.Text) | EDLibrary.IsNumericInterval(txtFilter.Text))
                        sb.Append((sb.Length <= 1 ? " " : " AND ") + FormatNumericFilter(txtFilter.Text.Trim(), "RefNo"));

                    // With text "abc", no numeric match and no leading wildcard, this appends "
                    // Name LIKE 'abc%'"; after a RefNo clause it appends " OR (Name LIKE 'abc%')".
                    // Single quotes are doubled to keep the literal intact.
                    sb.Append((sb.Length <= 1 ? " " : " OR (") + "Name LIKE '" + (EDLibrary.SearchAnyhereInString ? "%" : string.Empty) + txtFilter.Text.Replace("'", "''") + "%'" + (sb.Length > 1 ? ")" : string.Empty));
                    // public weighing BUG-849
                    if (!EDLibrary.PublicWeighing)
                    {
                        // Address matching is added only when public weighing is off.
                        sb.Append((sb.Length <= 1 ? " " : " OR (") + "Address1 LIKE '" + (EDLibrary.SearchAnyhereInString ? "%" : string.Empty) + txtFilter.Text.Replace("'", "''") + "%'" + (sb.Length > 1 ? ")" : string.Empty));
                        sb.Append((sb.Length <= 1 ? " " : " OR (") + "Address2 LIKE '" + (EDLibrary.SearchAnyhereInString ? "%" : string.Empty) + txtFilter.Text.Replace("'", "''") + "%'" + (sb.Length > 1 ? ")" : string.Empty));
                    }

                    // Only departments of the quality-control business type also match on Code.
                    if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.QualityControl)
                        sb.Append((sb.Length <= 1 ? " " : " OR (") + "Code LIKE '" + (EDLibrary.SearchAnyhereInString ? "%" : string.Empty) + txtFilter.Text.Replace("'", "''") + "%'" + (sb.Length > 1 ? ")" : string.Empty));
                    // Closes the parenthesis opened for the text clauses, e.g. "( Name LIKE 'abc%'
                    // OR (Address1 LIKE 'abc%') OR (Address2 LIKE 'abc%')) ".
                    sb.Append(") ");

                }//if (txtFilter.Text.Trim().Length > 0

                // Under a company parent, leaving the checkbox unchecked limits the list to
                // top-level projects with no ProjectID.
                if (!chkShowSubprojects.Checked && ParentObject is Company)
                {
                    sb.Append((sb.Length > 0 ? " AND " : string.Empty) + " ProjectID IS NULL");
                }


                if (chkProjectType.Checked)
                {
                    // A checked type box with nothing selected matches projects without a type
                    // instead of being ignored.
                    sb.Append((sb.Length > 0 ? " AND " : string.Empty) + (cmbProjectType.SelectedIndex == -1 ? " ProjectTypeID IS NULL" : " ProjectTypeID = " + cmbProjectType.SelectedValue));
                }

                // Null rather than an empty string signals that no condition applies.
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
                // designer size of 293 by 84.
                return m_originalSize;
            }
        }
        #endregion
        #region Events
        public override void ClearFilter()
        {
            base.ClearFilter();
            txtFilter.Clear();
            // Unchecking the subprojects box raises its CheckedChanged and so a filter-changed
            // notification; unchecking the type box disables the combo through
            // chkProjectType_CheckedChanged.
            chkShowSubprojects.Checked = false;
            chkProjectType.Checked = false;
            cmbProjectType.SelectedIndex = -1;
        }

        /// <summary>
        /// Wired to the subprojects checkbox in InitializeComponent; forwards the change to the
        /// base class with this control as sender.
        /// </summary>
        private void FilterDataChanged(object sender, EventArgs e)
        {
            OnFilterChanged(this, new System.EventArgs());
        }

        private void LoadCombos()
        {
            // Loads non-deleted QuickProjectTypes ordered by RefNo and binds QuickDescription for
            // display and ID as the value used in the ProjectTypeID condition.
            GenericCollection items = new GenericCollection("QuickProjectTypes");
            items.Criteria = "RecordDeleted = 0";
            items.OrderBy = "RefNo";
            items.ReadCollection();
            cmbProjectType.DataSource = items.TableValue;
            cmbProjectType.DisplayMember = "QuickDescription";
            cmbProjectType.ValueMember = "ID";
            // Leaves no type preselected, so a checked type box yields "ProjectTypeID IS NULL"
            // until the user picks one.
            cmbProjectType.SelectedItem = null;
        }

        public override void UpdateLanguage()
        {
            chkShowSubprojects.Text = TelreTia.Common.Editors.Properties.Resources.ShowSubprojects;
            chkProjectType.Text = Properties.Resources.ProjectType;
            base.UpdateLanguage();
        }
        #endregion Events

        private void chkProjectType_CheckedChanged(object sender, EventArgs e)
        {
            // The combo is usable only while the type box is checked, matching the condition
            // Filter adds.
            cmbProjectType.Enabled = chkProjectType.Checked;
            if (chkProjectType.Checked)
                cmbProjectType.Focus();
        }
        #region helpers

        private void Init()
        {
            // Controls must exist before the size is recorded and before LoadCombos binds
            // cmbProjectType.
            InitializeComponent();
            m_originalSize = this.Size;
            LoadCombos();
        }
        #endregion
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
            this.chkShowSubprojects = new System.Windows.Forms.CheckBox();
            this.txtFilter = new TelreTia.Common.UIControls.InputTextBox();
            this.chkProjectType = new System.Windows.Forms.CheckBox();
            this.cmbProjectType = new TelreTia.Common.UIControls.ACComboBox();
            this.SuspendLayout();
            // 
            // chkShowSubprojects
            // 
            this.chkShowSubprojects.AutoSize = true;
            this.chkShowSubprojects.Location = new System.Drawing.Point(3, 48);
            this.chkShowSubprojects.Name = "chkShowSubprojects";
            this.chkShowSubprojects.Size = new System.Drawing.Size(110, 17);
            this.chkShowSubprojects.TabIndex = 13;
            this.chkShowSubprojects.Text = "Show subprojects";
            this.chkShowSubprojects.UseVisualStyleBackColor = true;
            this.chkShowSubprojects.CheckedChanged += new System.EventHandler(this.FilterDataChanged);
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilter.BackColor = System.Drawing.SystemColors.Window;
            this.txtFilter.DisplayMask = null;
            this.txtFilter.ErrorIconOnLeft = false;
            this.txtFilter.Location = new System.Drawing.Point(119, 3);
            this.txtFilter.MaskColor = System.Drawing.Color.Yellow;
            this.txtFilter.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtFilter.MaskedDecimalDigits = 0;
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Required = false;
            this.txtFilter.Size = new System.Drawing.Size(160, 20);
            this.txtFilter.TabIndex = 14;
            // 
            // chkProjectType
            // 
            this.chkProjectType.AutoSize = true;
            this.chkProjectType.Location = new System.Drawing.Point(3, 25);
            this.chkProjectType.Name = "chkProjectType";
            this.chkProjectType.Size = new System.Drawing.Size(82, 17);
            this.chkProjectType.TabIndex = 15;
            this.chkProjectType.Text = "Project type";
            this.chkProjectType.UseVisualStyleBackColor = true;
            this.chkProjectType.CheckedChanged += new System.EventHandler(this.chkProjectType_CheckedChanged);
            // 
            // cmbProjectType
            // 
            this.cmbProjectType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbProjectType.AutoComplete = true;
            this.cmbProjectType.BackColor = System.Drawing.SystemColors.Window;
            this.cmbProjectType.DisplayMember = "ItemText";
            this.cmbProjectType.Enabled = false;
            this.cmbProjectType.FormattingEnabled = true;
            this.cmbProjectType.Location = new System.Drawing.Point(119, 25);
            this.cmbProjectType.MaskColor = System.Drawing.Color.Yellow;
            this.cmbProjectType.Name = "cmbProjectType";
            this.cmbProjectType.Required = false;
            this.cmbProjectType.Size = new System.Drawing.Size(160, 21);
            this.cmbProjectType.TabIndex = 20;
            this.cmbProjectType.ValueMember = "ItemValue";
            // 
            // ProjectsFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbProjectType);
            this.Controls.Add(this.chkProjectType);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.chkShowSubprojects);
            this.Name = "ProjectsFilter";
            this.Size = new System.Drawing.Size(293, 84);
            this.Controls.SetChildIndex(this.chkShowDeleted, 0);
            this.Controls.SetChildIndex(this.chkShowSubprojects, 0);
            this.Controls.SetChildIndex(this.txtFilter, 0);
            this.Controls.SetChildIndex(this.chkProjectType, 0);
            this.Controls.SetChildIndex(this.cmbProjectType, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }// public class ProjectsFilter : DefaultFilter
}
