/*
 * Builds a price-list search condition from a name or number box, a department combo, a client
 * selector and two check boxes; each active control adds one SQL clause, and the clauses are
 * joined with AND. Init creates the controls, records the designer size, fills the department
 * combo and gives the client selector the current company as its parent object. With restricted
 * price lists, the department combo is locked to the current department and reloaded on every
 * Filter read. The check boxes raise the filter-changed event, while a client choice sends an F5
 * keystroke instead.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
    public partial class PriceListsFilter : DefaultFilter
    {
        public PriceListsFilter()
        {
            Init();
        }
        public PriceListsFilter(PersistentObject parentObject)
            : base(parentObject)
        {
            Init();
        }

        private void Init()
        {
            InitializeComponent();

            m_originalSize = Size;

            LoadCombos();

            clientQuickSelector.ParentObject = BOLibrary.CurrentCompany;
        }

        public override string Filter
        {
            // Reloading the combos here also puts the selection back on the current department, so
            // in restricted mode a cleared department comes back on the next read.
            get
            {
                //Update combos if new departments added (license can change)
                if (EDLibrary.RestrictedPriceLists)
                    LoadCombos();

                StringBuilder filterText = new StringBuilder();

                //Filter building
                if (txtFilter.Text.Trim().Length > 0)
                {
                    if (EDLibrary.IsNumeric(txtFilter.Text) | EDLibrary.IsNumericInterval(txtFilter.Text))
                        filterText.Append((filterText.Length == 0 ? " " : " AND ") + this.FormatNumericFilter(txtFilter.Text.Trim(), "RefNo"));

                    filterText.Append((filterText.Length == 0 ? " " : " OR (") + "Name LIKE '" + (EDLibrary.SearchAnyhereInString ? "%" : string.Empty) + txtFilter.Text.Replace("'", "''") + "%'" + (filterText.Length > 0 ? ")" : string.Empty));

                    // Wrapping the text clauses keeps their OR from binding to the AND clauses
                    // added below; "12" gives "( <RefNo test> OR (Name LIKE '12%'))".
                    filterText.Insert(0, "(").Append(")");
                }

                // Matches price lists that are the department's own list or that have detail rows
                // for that department.
                if (cmbDepartment.SelectedItem != null)
                    filterText.Append((filterText.Length == 0 ? " " : " AND ") + " (ID IN (SELECT PriceListID FROM Departments WHERE ID = " + cmbDepartment.SelectedValue?.ToString() + ") OR EXISTS (SELECT * FROM PriceListDetails WHERE PriceListID = PriceLists.ID AND DepartmentID = " + cmbDepartment.SelectedValue?.ToString() + "))");

                // A list counts as unused when no client, project or department refers to it.
                if (chkShowUnused.Checked)
                    filterText.Append((filterText.Length == 0 ? " " : " AND ") + " ((SELECT  COUNT(*) FROM Clients WHERE PriceListID = PriceLists.ID) + (SELECT COUNT(*) FROM Projects WHERE PriceListID = PriceLists.ID) + (SELECT COUNT(*) FROM Departments WHERE PriceListID = PriceLists.ID) = 0)");

                // GETDATE() is SQL Server's current date, so only lists whose validity range
                // excludes today pass.
                if (chkShowExpired.Checked)
                    filterText.Append((filterText.Length == 0 ? " " : " AND ") + "(NOT (GETDATE() BETWEEN ValidFromDate AND ValidToDate))");

                if (clientQuickSelector.SelectedObject != null)
                    filterText.Append((filterText.Length == 0 ? " " : " AND ") + " (ID IN (SELECT PriceListID FROM Clients WHERE ID = " + (clientQuickSelector.SelectedObject as PersistentObject).ID.ToString() + "))");

                // Null, not an empty string, signals that no condition is active.
                return (filterText.Length == 0 ? null : filterText.ToString());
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

            chkShowExpired.Checked = chkShowUnused.Checked = false;
            clientQuickSelector.SelectedObject = null;
            cmbDepartment.SelectedIndex = -1;
            txtFilter.Clear();
        }

        /// <summary>
        /// The designer wires this to CheckedChanged on both check boxes.
        /// </summary>
        private void FilterDataChanged(object sender, EventArgs e)
        {
            OnFilterChanged(this, new EventArgs());
        }

        /// <summary>
        /// Binds the current company's non-deleted departments, sorted by name. It replaces the
        /// designer's ItemText/ItemValue members with QuickDescription and ID, and starts with no
        /// selection.
        /// </summary>
        private void LoadCombos()
        {
            //Departments
            GenericCollection Departments = new GenericCollection("QuickDepartments");
            Departments.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
            Departments.OrderBy = "Name";
            Departments.ReadCollection();
            cmbDepartment.DataSource = Departments.TableValue;
            cmbDepartment.DisplayMember = "QuickDescription";
            cmbDepartment.ValueMember = "ID";
            cmbDepartment.SelectedItem = null;
            
            //On restricted price lists set on current department and disable selecting
            if (EDLibrary.RestrictedPriceLists)
            {
                cmbDepartment.SelectedValue = BOLibrary.CurrentDepartment.ID;
                cmbDepartment.Enabled = false;
            }
        }

        public override void UpdateLanguage()
        {
            chkShowExpired.Text = Properties.Resources.ShowExpired;
            chkShowUnused.Text = TelreTia.Common.Editors.Properties.Resources.ShowUnused;
            lblDepartement.Text = Properties.Resources.Department;
            lblClient.Text = TelreTia.Common.Editors.Properties.Resources.Party;

            base.UpdateLanguage();

            // This is set again after the base update, so the selector follows
            // BOLibrary.CurrentCompany as it is now.
            clientQuickSelector.ParentObject = BOLibrary.CurrentCompany;

            lblName.Text = TelreTia.Common.Editors.Properties.Resources.Name;
        }

        private void clientQuickSelector_SelectedObjectChanged(object sender, EventArgs e)
        {
            // Raises no filter-changed event; it only sends F5 to the window that has focus.
            SendKeys.Send("{F5}");
        }
    }
}
