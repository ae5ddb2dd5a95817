/*
 * Keeps two department grids of the project editor in step with business-object collections: one
 * links each department to a price list, the other marks departments as restricted from the
 * project and holds remarks. LoadDepartments binds the restriction grid and must run before
 * LoadRestrictions, which overlays the stored restrictions on those bound rows.
 * MapPriceListsToDepartments and MapRestrictions copy grid state back into
 * m_ClientsProjectsPriceLists and m_Restrictions, updating a matching object or adding a new one,
 * and clearing by setting IsDeleted rather than removing. Card filters for the project's products
 * work differently: they are written or deleted in the database at once and the list is then
 * reloaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using TelreTia.Common.BusinessObjects;
using System.Diagnostics;

using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
    public partial class ProjectEditorControl : EditorControl
    {
        /// <summary>
        /// Looks up price lists and departments by "k" plus the ID, so price list 12 is read as
        /// m_PriceLists["k12"]. A row with a stored object updates it, a row with only a selection
        /// adds a new object, and a row with neither is skipped.
        /// </summary>
        private void MapPriceListsToDepartments()
        {
            foreach (DataGridViewRow row in projectDepartmentsPriceListsList.Rows)
            {
                int iDepartmentID = (int)row.Cells["colDepartmentID"].Value;
                bool bFound = false;

                foreach (ClientProjectPriceList obj in m_ClientsProjectsPriceLists)
                {
                    if (obj.Department.ID == iDepartmentID)
                    {
                        // Both DBNull and int.MinValue mean no price list; the && stops the int
                        // cast from running on DBNull.
                        if (row.Cells["colPriceListID"].Value != DBNull.Value &&
                            (int)row.Cells["colPriceListID"].Value != int.MinValue)
                        {
                            obj.PriceList = (PriceList)m_PriceLists[("k" + row.Cells["colPriceListID"].Value?.ToString())];
                            obj.IsDeleted = false;
                        }
                        else
                            obj.IsDeleted = true;

                        bFound = true;
                        // Only the first object for a department is updated.
                        break;
                    }
                }

                if (!bFound)
                {
                    if (row.Cells["colPriceListID"].Value != DBNull.Value &&
                        (int)row.Cells["colPriceListID"].Value != int.MinValue)
                    {
                        ClientProjectPriceList obj = new ClientProjectPriceList();
                        obj.Project = m_Project;
                        obj.PriceList = (PriceList)m_PriceLists[("k" + row.Cells["colPriceListID"].Value?.ToString())];
                        obj.Department = (Department)m_DepartmentsPL[("k" + row.Cells["colDepartmentID"].Value?.ToString())];

                        m_ClientsProjectsPriceLists.Add(obj);
                    }
                }
            }
        }

        /// <summary>
        /// When the grid reports a data error in column 1 for a row that has a PriceListID, the
        /// value is cleared in the bound DataTable and the department is named in an error box, so
        /// the row falls back to no price list.
        /// </summary>
        private void projectDepartmentsPriceListsList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.ColumnIndex == 1 && ((DataTable)projectDepartmentsPriceListsList.DataSource).Rows[e.RowIndex]["PriceListID"] != DBNull.Value)
            {
                // e.RowIndex is used directly as a DataTable row index, so this relies on grid
                // rows matching the table's row order.
                Department dep = (Department)m_DepartmentsPL["k" + ((DataTable)projectDepartmentsPriceListsList.DataSource).Rows[e.RowIndex]["ID"]];

                ((DataTable)projectDepartmentsPriceListsList.DataSource).Rows[e.RowIndex]["PriceListID"] = DBNull.Value;
                MessageBox.Show(dep.ToString() + " - " + Properties.Resources.PriceList.ToLower() + "???", "Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            e.Cancel = false;
        }

        /// <summary>
        /// Only changes in column 1 notify the editor through ObjectChanged.
        /// </summary>
        private void projectDepartmentsPriceListsList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1)
                ObjectChanged(null, null);
        }

        /// <summary>
        /// Non-deleted departments are read, and when neither data nor clients are shared between
        /// companies the list is narrowed to the client's company, for example "RecordDeleted = 0
        /// AND CompanyID = 5". m_Project.Client must be set for that branch.
        /// </summary>
        private void LoadDepartments()
        {
            m_DepartmentsR = new GenericCollection("DepartmentRestrictionsView");
            m_DepartmentsR.Criteria = "RecordDeleted = 0";

            if (!EDLibrary.ShareDataBetweenCompanies & !EDLibrary.ShareClientsBetweenCompanies)
                m_DepartmentsR.Criteria += " AND CompanyID = " +
                    m_Project.Client.Company.ID.ToString();

            m_DepartmentsR.OrderBy = "CompanyID, RefNo";
            m_DepartmentsR.ReadCollection();

            // For a new project under RestrictedProjects, every department except the current one
            // starts ticked in the table before it is bound, so the grid shows them as restricted.
            if(m_Project.IsNew && EDLibrary.RestrictedProjects)
            {
                foreach (DataRow dr in m_DepartmentsR.TableValue.Rows)
                    if ((int)dr["ID"] != BOLibrary.CurrentDepartment.ID)
                        dr["Restricted"] = true;                
            }

            departementProjectRestrictionsList.DataSource = m_DepartmentsR.TableValue;
        }

        /// <summary>
        /// Remarks are reset to an empty string on each row first, so rows without a stored record
        /// show blank remarks.
        /// </summary>
        private void LoadRestrictions()
        {
            m_Restrictions = new GenericCollection("DepartmentProjectRestrictions");
            m_Restrictions.Criteria = "ProjectID = " + m_Project.ID.ToString();
            m_Restrictions.ReadCollection();

            foreach(DataGridViewRow row in departementProjectRestrictionsList.Rows)
            {
                int iDepartmentID = (int)row.Cells["IDr"].Value;
                row.Cells["colRemarks"].Value = string.Empty;

                // colRestricted is only ever set to true here; deleted records still supply their
                // remarks, and with several records for one department the last one's remarks win.
                foreach (DepartmentProjectRestriction obj in m_Restrictions)
                {
                    if (obj.Department.ID == iDepartmentID && !obj.IsDeleted)
                    {
                        row.Cells["colRestricted"].Value = true;
                    }

                    if (obj.Department.ID == iDepartmentID)
                        row.Cells["colRemarks"].Value = obj.Remarks;
                }
            }
        }

        /// <summary>
        /// Only edits in columns 2 and 6 notify the editor.
        /// </summary>
        private void departementProjectRestrictionsList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2 | e.ColumnIndex == 6)
                ObjectChanged(null, null);
        }

        /// <summary>
        /// An unticked department keeps its stored record, flagged IsDeleted. A new record is made
        /// when the row is ticked or has remarks; for example, department 7 unticked with remark
        /// "x" and no record gets a new restriction with IsDeleted true and Remarks "x".
        /// </summary>
        private void MapRestrictions()
        {
            foreach (DataGridViewRow row in departementProjectRestrictionsList.Rows)
            {
                int iDepartmentID = (int)row.Cells["IDr"].Value;
                // The cast needs a bool in every row; a null or DBNull value throws.
                bool bRestricted = (bool)row.Cells["colRestricted"].Value;
                bool bFound = false;

                foreach (DepartmentProjectRestriction obj in m_Restrictions)
                {
                    if (obj.Department.ID == iDepartmentID)
                    {
                        obj.IsDeleted = !bRestricted;
                        obj.Remarks = row.Cells["colRemarks"].Value?.ToString();
                        bFound = true;
                        break;
                    }
                }                

                if (!bFound & (bRestricted | !string.IsNullOrEmpty(row.Cells["colRemarks"].Value?.ToString())))
                {
                    // store restricting!!!
                    DepartmentProjectRestriction obj = new DepartmentProjectRestriction();
                    obj.Department = (Department)m_DepartmentsR["k" + iDepartmentID.ToString()];
                    obj.Project = m_Project;
                    obj.IsDeleted = !bRestricted;
                    obj.Remarks = row.Cells["colRemarks"].Value?.ToString();

                    m_Restrictions.Add(obj);
                }
            }
        }

        /// <summary>
        /// With RestrictedTransportZones on, editing column 1 reloads the shared m_TransportZones
        /// with the zones of that row's department, so the collection always holds the last edited
        /// department's zones. Every combo editor is then made typeable with suggest-and-append
        /// autocomplete.
        /// </summary>
        private void projectDepartmentsTransportList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (BOLibrary.RestrictedTransportZones &&
                projectDepartmentsTransportList.CurrentCell != null && projectDepartmentsTransportList.CurrentCell.ColumnIndex == 1)
            {
                object val = projectDepartmentsTransportList["colDepartmentID",projectDepartmentsTransportList.CurrentCell.RowIndex].Value;
                DataGridViewComboBoxEditingControl dgv = e.Control as DataGridViewComboBoxEditingControl;
                // The current selection is captured before the new DataSource is bound, so it can
                // be restored afterwards, or set to an empty string if there was none.
                object cval = dgv.SelectedValue;

                m_TransportZones.Criteria = "RecordDeleted = 0 AND DepartmentID = " + ((int)val).ToString();
                m_TransportZones.OrderBy = "RefNo";
                m_TransportZones.ReadCollection(false);

                dgv.DataSource = GetBinding(m_TransportZones);

                if (cval != null) dgv.SelectedValue = cval;
                else dgv.SelectedValue = string.Empty;
            }
            ComboBox txtCombo = e.Control as ComboBox;
            if (txtCombo != null)
            {
                txtCombo.DropDownStyle = ComboBoxStyle.DropDown;
                txtCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }
        }

        /// <summary>
        /// Gives combo box editors in other grids the same typeable, autocompleting style.
        /// </summary>
        private void EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {            
            ComboBox txtCombo = e.Control as ComboBox;
            if (txtCombo != null)
            {
                txtCombo.DropDownStyle = ComboBoxStyle.DropDown;
                txtCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }
        }

        /// <summary>
        /// The VAT percent stays editable only while the project is not tax exempt; its value is
        /// not cleared.
        /// </summary>
        private void chkTaxExempt_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkTaxExempt.Checked)
                txtVATPercent.Enabled = false;
            else
                txtVATPercent.Enabled = true;
        }

        private void btnProducts_Click(object sender, EventArgs e)
        {
            // The selector offers several products of the current company, leaving out products
            // that already have a project-level filter (no CardID) for this project, so the same
            // product is not added twice.
            List<PersistentObject> objs = Selector.ShowSelector(Editors.Products, this, BOLibrary.CurrentCompany, true, true, true, "ID NOT IN (SELECT ProductID FROM CardFilters WHERE NOT ProductID IS NULL AND CardID IS NULL AND ProjectID = " + m_Project.ID.ToString() + ")", ObjectSelectionTypes.MultipleObjects) as List<PersistentObject>;
            if (objs == null)
                return;

            // Each selected product gets its own CardFilter, written at once rather than when the
            // project is saved; a cancelled selector returns null and nothing is written.
            foreach (Product prd in objs)
            {
                CardFilter obj = new CardFilter();
                obj.Project = m_Project;
                obj.Product = prd;

                obj.Write();
            }

            LoadProjectsFilters();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The default button is No, so pressing Enter keeps the items.
            if (MessageBox.Show(Properties.Resources.AreYouSureYouWantToDeleteThisItem, Properties.Resources.ConfirmDelete, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            foreach (DataGridViewRow row in projectsFilterList.SelectedRows)
            {                
                CardFilter obj = new CardFilter();                                
                // Each selected row's filter is read again by its colID before it is deleted.
                obj.Read(Convert.ToInt32(row.Cells["colID"].Value));
                obj.Delete(true);

            }
            LoadProjectsFilters();
        }

        /// <summary>
        /// Product details are not part of this query; ProjectsFilterList_CellFormatting fills them
        /// in row by row. The rows are ordered by the product's RefNo through a subquery.
        /// </summary>
        private void LoadProjectsFilters()
        {
            m_ProjectsFilter = Engine.ExtecuteSQLReturnDataset("SELECT * FROM CardFilters WHERE CardID IS NULL AND ProjectID = " + m_Project.ID.ToString() + " ORDER BY (SELECT RefNo FROM Products WHERE ID = ProductID)");
            projectsFilterList.DataSource = m_ProjectsFilter.Tables[0];
            // Called with null arguments to refresh the delete button and the current cell after
            // the rebind.
            projectsFilterList_CellClick(null, null);
        }

        private void ProjectsFilterList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // An empty colImage marks a row whose product is not yet loaded. The image is set
            // last, so each row reads its product once per load.
            if (projectsFilterList.Rows[e.RowIndex].Cells["colImage"].Value == null)
            {
                Product prd = new Product();
                prd.Read(Convert.ToInt32(projectsFilterList.Rows[e.RowIndex].Cells["colProductID"].Value));
                
                projectsFilterList.Rows[e.RowIndex].Cells["colRefNo"].Value = prd.RefNo;
                projectsFilterList.Rows[e.RowIndex].Cells["colName"].Value = prd.Name;

                if (projectsFilterList.Columns.Contains("colRecipe"))
                    projectsFilterList.Rows[e.RowIndex].Cells["colRecipe"].Value = prd.Recipe;

                projectsFilterList.Rows[e.RowIndex].Cells["colImage"].Value = EDLibrary.ItemIcon(Properties.Resources.ICOProduct.ToBitmap(), System.Drawing.Color.White);

                Debug.WriteLine("Read product");
            }
        }

        private void projectsFilterList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Any exception from setting the current cell is swallowed.
            try
            {
                btnDelete.Enabled = projectsFilterList.Rows.Count > 0;

                if (projectsFilterList.CurrentCell == null && projectsFilterList.Rows.Count > 0)
                    projectsFilterList.CurrentCell = projectsFilterList["colName", 0];
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disposes the designer components before the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
