/*
 * Loads, edits and saves a project's per-department transport settings and price lists inside the
 * project editor. The loaders fill lookup collections for departments, transport zones, vehicle
 * types, products and price lists, limited to the current company and, when restriction flags are
 * set, to the current department. They then copy stored zone and price-list IDs into the
 * department grids. A department's products and vehicle types are read only when one of its rows
 * is clicked, and they are cached in dictionaries keyed by department ID, so edits made for
 * several departments are kept while the user switches rows. Grid deletions only set IsDeleted or
 * RecordDeleted flags; SaveObject saves the project first and then writes or deletes every child
 * record using the project's ID.
 */
using System;
using System.Windows.Forms;
using System.Data;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
	public partial class ProjectEditorControl : EditorControl
	{
        /// <summary>
        /// Returns false without touching any child record when the base save fails. Children read
        /// m_Project.ID only after the base save has run. Each child loop uses the same rule: a
        /// record flagged for deletion is deleted only if it was stored before, and records that
        /// were never stored are skipped.
        /// </summary>
        public override bool SaveObject()
        {
            // Read before the base save, because restrictions are reattached below only when the
            // project was new at the start of this call.
            bool wasNew = m_Project.IsNew;
            if (!base.SaveObject())
                return false;

            foreach (ProjectTransportZone tz in m_ProjectTransportZones)
            {
                tz.Project = m_Project;
                // A zone link is also dropped when its zone is itself still new, so no link is
                // written that points at an unsaved zone.
                if (tz.IsDeleted || tz.TransportZone.IsNew)
                {
                    if (!tz.IsNew)
                        tz.Delete(true);
                }
                else
                    tz.Write();
            }

            foreach (GenericCollection gc in m_ProjectTransportProductsDepartments.Values)
            {
                // A null entry means that department's products were never opened in the grid, so
                // there is nothing to save for it.
                if (gc == null)
                    continue;

                // The products grid is bound to this collection's TableValue, so the objects are
                // refreshed from that table before they are enumerated.
                gc.RefreshFromDataTable();
                foreach (PersistentObject ptpd in gc)
                {
                    // Every row, new or existing, is stamped here, so rows added before a new
                    // project had its ID get the saved ID.
                    ptpd["ProjectID"].Value = m_Project.ID;

                    if (ptpd.IsDeleted)
                    {
                        if (!ptpd.IsNew)
                            ptpd.Delete(true);
                    }
                    else
                        ptpd.Write();
                }
            }

            foreach (GenericCollection gc in m_ProjectVehicleTypesDepartments.Values)
            {
                if (gc == null)
                    continue;

                // Vehicle types go through the same refresh, stamp and write-or-delete steps as
                // the product collections above.
                gc.RefreshFromDataTable();
                foreach (PersistentObject ptpd in gc)
                {
                    ptpd["ProjectID"].Value = m_Project.ID;

                    if (ptpd.IsDeleted)
                    {
                        if (!ptpd.IsNew)
                            ptpd.Delete(true);
                    }
                    else
                        ptpd.Write();
                }
            }

            foreach (ClientProjectPriceList cp in m_ClientsProjectsPriceLists)
            {
                cp.Project = m_Project;
                // As with zones, a link to a price list that is still new is deleted, or skipped
                // if never stored, instead of being written.
                if (cp.IsDeleted || cp.PriceList.IsNew)
                {
                    if (!cp.IsNew)
                        cp.Delete(true);
                }
                else
                    cp.Write();
            }

            if (wasNew)
            {
                // Restrictions of a project that already existed are written without their Project
                // being reassigned.
                foreach (DepartmentProjectRestriction dpr in m_Restrictions)
                    dpr.Project = m_Project;
            }

            // The whole restriction collection is written after any reassignment, whatever the
            // state of the individual entries.
            m_Restrictions.WriteCollection();

            return true;
        }

        //Transport
        private void LoadTransportData()
        {
            m_Departments = new GenericCollection("Departments");
            // With RestrictedTransportZones set, the department list shrinks to the current
            // department alone, so the grids show one row.
            m_Departments.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
            if (BOLibrary.RestrictedTransportZones)
                m_Departments.Criteria += " AND ID = " + BOLibrary.CurrentDepartment.ID.ToString(); 
            m_Departments.OrderBy = "Name";
            m_Departments.ReadCollection(false);

            m_TransportZones = new GenericCollection("TransportZones");
            m_TransportZones.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
            if (BOLibrary.RestrictedTransportZones)
                m_TransportZones.Criteria += " AND DepartmentID = " + BOLibrary.CurrentDepartment.ID.ToString(); 
            m_TransportZones.OrderBy = "RefNo";
            m_TransportZones.ReadCollection(false);

            m_VehicleTypes = new GenericCollection("VehicleTypes");
            m_VehicleTypes.Criteria = "RecordDeleted = 0";
            m_VehicleTypes.OrderBy = "RefNo";
            m_VehicleTypes.ReadCollection(false);

            m_TransportProducts = new GenericCollection("Products");
            m_TransportProducts.Criteria = "RecordDeleted = 0 AND AutoAddProduct = 0 AND CalcFormulaID > 0"; //can't bee automatically added products in hand
            // Products stay limited to the current company unless data sharing or product sharing
            // is enabled.
            if (!EDLibrary.ShareDataBetweenCompanies && !EDLibrary.ShareProductsBetweenCompanies)
                m_TransportProducts.Criteria += " AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
            m_TransportProducts.OrderBy = "RefNo";
            m_TransportProducts.ReadCollection(false);

            // PRODUCTS
            // Project transport products indexed by Department ID
            foreach (Department d in m_Departments)
            {
                // A null entry is a "not loaded yet" marker that LoadProjectProducts and
                // LoadProjectVehicleTypes test before reading from the database.
                m_ProjectTransportProductsDepartments.Add(d.ID, null);
                m_ProjectVehicleTypesDepartments.Add(d.ID, null);
            }
        }

        private void LoadProjectTransportZones()
        {
            m_ProjectTransportZones = new GenericCollection("ProjectsTransportZones");
            // All links of the project are read with no RecordDeleted filter; deleted ones are
            // skipped when filling the grid below.
            m_ProjectTransportZones.Criteria = "ProjectID = " + m_Project.ID.ToString();
            m_ProjectTransportZones.ReadCollection();

            foreach (DataGridViewRow dgvrow in projectDepartmentsTransportList.Rows)
            {
                int departmentID = (int)dgvrow.Cells["colDepartmentID"].Value;

                foreach (ProjectTransportZone ptz in m_ProjectTransportZones)
                {
                    // If several live links share a department, the last one enumerated decides
                    // the cell value.
                    if (ptz.Department.ID == departmentID && !ptz.IsDeleted)
                    {
                        dgvrow.Cells["colTransportZoneID"].Value = ptz.TransportZone.ID;
                    }
                }
            }

            projectDepartmentsTransportList.CurrentCell = projectDepartmentsTransportList[0, 0];
        }

        /// <summary>
        /// Turns the zone chosen in each department row into a ProjectTransportZone. An existing
        /// link for the department is updated, or flagged deleted when the cell is empty. A new
        /// link is added only when none exists and the cell holds a zone. For example, a row for
        /// department 5 with zone 12 and no link gives a new object with zone "k12" and department
        /// "k5".
        /// </summary>
        private void MapZonesToDepartments()
        {
            foreach (DataGridViewRow dgvrow in projectDepartmentsTransportList.Rows)
            {
                int departmentID = (int)dgvrow.Cells["colDepartmentID"].Value;

                if (BOLibrary.RestrictedTransportZones)
                {
                    // Under restriction, the zone collection is re-read for each row's department
                    // so the key lookup below can find that department's zones; after the loop it
                    // holds the zones of the last row's department.
                    m_TransportZones.Criteria = "RecordDeleted = 0 AND DepartmentID = " + departmentID.ToString();
                    m_TransportZones.OrderBy = "RefNo";
                    m_TransportZones.ReadCollection(false);
                }

                bool exists = false;
                foreach (ProjectTransportZone ptz in m_ProjectTransportZones)
                {
                    if (ptz.Department.ID == departmentID)
                    {
                        // Both DBNull and int.MinValue count as "no zone selected".
                        if (dgvrow.Cells["colTransportZoneID"].Value != System.DBNull.Value 
                            && (int)dgvrow.Cells["colTransportZoneID"].Value != int.MinValue)
                        {
                            ptz.TransportZone = m_TransportZones["k" + dgvrow.Cells["colTransportZoneID"].Value?.ToString()] as TransportZone;
                            ptz.IsDeleted = false;
                        }
                        else
                            ptz.IsDeleted = true;
                        exists = true;
                        // Only the first link found for a department is updated.
                        break;
                    }
                }

                if (!exists && dgvrow.Cells["colTransportZoneID"].Value != System.DBNull.Value
                    && (int)dgvrow.Cells["colTransportZoneID"].Value != int.MinValue)
                {
                    ProjectTransportZone ptz = new ProjectTransportZone();
                    ptz.Project = m_Project;
                    ptz.TransportZone = m_TransportZones["k" + dgvrow.Cells["colTransportZoneID"].Value?.ToString()] as TransportZone;
                    ptz.Department = m_Departments["k" + dgvrow.Cells["colDepartmentID"].Value?.ToString()] as Department;

                    m_ProjectTransportZones.Add(ptz);
                }
            }
        }

        private void LoadProjectProducts()
        {
            // Nothing is loaded when no department row is selected.
            if (projectDepartmentsTransportList.SelectedRows.Count == 0)
                return;

            int departmentID = (int)projectDepartmentsTransportList.SelectedRows[0].Cells["colDepartmentID"].Value;

            // Reading happens only once per department; later clicks reuse the cached collection,
            // so unsaved grid edits survive switching departments.
            if (m_ProjectTransportProductsDepartments[departmentID] == null)
            {
                m_ProjectTransportProducts = new GenericCollection("ProjectsTransportProducts");
                m_ProjectTransportProducts.Criteria = "RecordDeleted = 0 AND ProjectID = " + m_Project.ID.ToString() +
                                                        " AND DepartmentID = " + departmentID.ToString();
                m_ProjectTransportProducts.ReadCollection();

                m_ProjectTransportProductsDepartments[departmentID] = m_ProjectTransportProducts;
            }
            else
                m_ProjectTransportProducts = m_ProjectTransportProductsDepartments[departmentID];

            // The defaults set below are column defaults, so they fill every row the user adds in
            // the grid, including the department taken from the selection at load time.
            projectProductsTransportList.DataSource = m_ProjectTransportProducts.TableValue;

            m_ProjectTransportProducts.TableValue.Columns["IncludeTransport"].DefaultValue = false;
            m_ProjectTransportProducts.TableValue.Columns["ProjectID"].DefaultValue = m_Project.ID;
            m_ProjectTransportProducts.TableValue.Columns["DepartmentID"].DefaultValue = departmentID;
            m_ProjectTransportProducts.TableValue.Columns["UnitPrice"].DefaultValue = 0;
            m_ProjectTransportProducts.TableValue.Columns["RecordDeleted"].DefaultValue = 0;
            m_ProjectTransportProducts.TableValue.Columns["Amount"].DefaultValue = 1;
            m_ProjectTransportProducts.TableValue.BeginLoadData();

            // The header combines resource strings with the selected department's name.
            lblProductsDefinition.Text = TelreTia.Common.Editors.Properties.Resources.Transport + " / " + TelreTia.Common.Editors.Properties.Resources.Services.ToLower() + " - " +
                    projectDepartmentsTransportList.SelectedRows[0].Cells["colDepartmentName"].Value?.ToString();
        }

        private void LoadProjectVehicleTypes()
        {
            if (projectDepartmentsTransportList.SelectedRows.Count == 0)
                return;

            int departmentID = (int)projectDepartmentsTransportList.SelectedRows[0].Cells["colDepartmentID"].Value;

            // Follows the same lazy, per-department caching as LoadProjectProducts.
            if (m_ProjectVehicleTypesDepartments[departmentID] == null)
            {
                m_ProjectVehicleTypes = new GenericCollection("ProjectsVehicleTypes");
                m_ProjectVehicleTypes.Criteria = "RecordDeleted = 0 AND ProjectID = " + m_Project.ID.ToString() +
                                                        " AND DepartmentID = " + departmentID.ToString();
                m_ProjectVehicleTypes.ReadCollection();

                m_ProjectVehicleTypesDepartments[departmentID] = m_ProjectVehicleTypes;
            }
            else
                m_ProjectVehicleTypes = m_ProjectVehicleTypesDepartments[departmentID];

            projectVehicleTypesList.DataSource = m_ProjectVehicleTypes.TableValue;

            m_ProjectVehicleTypes.TableValue.Columns["ProjectID"].DefaultValue = m_Project.ID;
            m_ProjectVehicleTypes.TableValue.Columns["DepartmentID"].DefaultValue = departmentID;
            m_ProjectVehicleTypes.TableValue.Columns["TransportPrice"].DefaultValue = 0;
            m_ProjectVehicleTypes.TableValue.Columns["CostPrice"].DefaultValue = 0;
            m_ProjectVehicleTypes.TableValue.Columns["CostPriceType"].DefaultValue = 0;
            m_ProjectVehicleTypes.TableValue.Columns["AddProduct"].DefaultValue = 0;
            m_ProjectVehicleTypes.TableValue.Columns["RecordDeleted"].DefaultValue = 0;
            // TransportPrice, CostPrice, CostPriceType and AddProduct start at 0 for rows added in
            // the grid.
            m_ProjectVehicleTypes.TableValue.BeginLoadData();

            lblVehicleTypesDefinition.Text = TelreTia.Common.Editors.Properties.Resources.Transport + " / " + TelreTia.Common.Editors.Properties.Resources.VehicleType.ToLower() + " - " +
                    projectDepartmentsTransportList.SelectedRows[0].Cells["colDepartmentName"].Value?.ToString();
        }

        private void projectDepartmentsTransportList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking any cell reloads both detail grids for the selected department, using the
            // cache when possible.
            LoadProjectProducts();
            LoadProjectVehicleTypes();
        }

        private void projectDepartmentsTransportList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only edits in column index 1 mark the editor as changed.
            if (e.ColumnIndex == 1)
                ObjectChanged(null, null);
        }

        private void projectProductsTransportList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling the event keeps the grid's default data-error dialog from appearing.
            e.Cancel = false;
        }

        private void projectDepartmentsTransportList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // When the error is in column 1 and the bound row still holds a zone ID, that zone is
            // cleared to DBNull and a message names the department.
            if (e.ColumnIndex == 1 && (projectDepartmentsTransportList.DataSource as DataTable).Rows[e.RowIndex]["TransportZoneID"] != System.DBNull.Value)
            {
                Department d = m_Departments["k" + (projectDepartmentsTransportList.DataSource as DataTable).Rows[e.RowIndex]["ID"]?.ToString()] as Department;
                (projectDepartmentsTransportList.DataSource as DataTable).Rows[e.RowIndex]["TransportZoneID"] = System.DBNull.Value;
                MessageBox.Show(d.ToString() + " - " + TelreTia.Common.Editors.Properties.Resources.TransportZone.ToLower() + "???", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            e.Cancel = false;
        }

        private void projectProductsTransportList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A click in column 0 on a row that exists in the table asks for confirmation
                // before deleting. Rows without an ID were never stored and are simply removed.
                // Stored rows are flagged RecordDeleted, and their object is flagged IsDeleted so
                // SaveObject deletes them. The object lookup uses the row's ID, so it must happen
                // before RemoveAt.
                if (e.ColumnIndex == 0 && m_ProjectTransportProducts.TableValue.Rows.Count > e.RowIndex
                    && MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.DoYouWantToDeleteThisLine, TelreTia.Common.Editors.Properties.Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The project is marked dirty so that saving the editor picks up the deletion.
                    m_Project.IsDirty = true;
                    if (m_ProjectTransportProducts.TableValue.Rows[e.RowIndex]["ID"] == System.DBNull.Value)
                        m_ProjectTransportProducts.TableValue.Rows.RemoveAt(e.RowIndex);
                    else
                    {
                        m_ProjectTransportProducts.TableValue.Rows[e.RowIndex]["RecordDeleted"] = true;
                        ProjectTransportProduct ptp = m_ProjectTransportProducts["k" + m_ProjectTransportProducts.TableValue.Rows[e.RowIndex]["ID"]?.ToString()] as ProjectTransportProduct;
                        ptp.IsDeleted = true;
                        m_ProjectTransportProducts.TableValue.Rows.RemoveAt(e.RowIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stamps the project and the selected department onto the row the user just left. A row
        /// without an ID is new, so it marks the project dirty. Any exception, such as no selected
        /// department row, is ignored.
        /// </summary>
        private void projectProductsTransportList_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < m_ProjectTransportProducts.TableValue.DefaultView.Count)
                {
                    m_ProjectTransportProducts.TableValue.Rows[e.RowIndex]["ProjectID"] = m_Project.ID;
                    m_ProjectTransportProducts.TableValue.Rows[e.RowIndex]["DepartmentID"] = (int)projectDepartmentsTransportList.SelectedRows[0].Cells["colDepartmentID"].Value;
                }

                if (m_ProjectTransportProducts.TableValue.Rows[e.RowIndex]["ID"] == System.DBNull.Value)
                    m_Project.IsDirty = true;
            }
            catch (Exception)
            {
            }
        }

        private void projectProductsTransportList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox com = e.Control as ComboBox;
            if (com != null)
            {
                // The grid can show the same editing control again, so the handler is removed
                // before being added to avoid subscribing twice.
                com.SelectedIndexChanged -= new EventHandler(ComboBox_SelectedIndexChanged);
                com.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
                // DropDown style with SuggestAppend lets the user type a product and have it
                // completed.
                com.DropDownStyle = ComboBoxStyle.DropDown;
                com.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }
        }

        void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                object selValue = (sender as ComboBox).SelectedValue;
                // Only a positive numeric selection is looked up; empty or placeholder selections
                // leave the neighbouring cells unchanged.
                if (selValue != null
                    && EDLibrary.IsNumeric(selValue.ToString()) && Convert.ToInt32(selValue.ToString()) > 0)
                {
                    Product p = m_TransportProducts["k" + selValue?.ToString()] as Product;
                    // The product's unit price goes into the column to the right of the product
                    // cell. The cell two columns right is set true when CalcFormulaId % 100 is 2;
                    // for example, 302 gives true and 301 gives false.
                    projectProductsTransportList[projectProductsTransportList.CurrentCell.ColumnIndex + 1,
                                        projectProductsTransportList.CurrentCell.RowIndex].Value =
                                            p.UnitPrice;
                    projectProductsTransportList[projectProductsTransportList.CurrentCell.ColumnIndex + 2,
                                        projectProductsTransportList.CurrentCell.RowIndex].Value =
                                            p.CalcFormulaId % 100 == 2;
                }
            }
            catch (Exception ex)
            {
                // Errors such as a product missing from m_TransportProducts are shown in full
                // instead of being thrown.
                MessageBox.Show(ex.ToString());
            }
        }

        private void projectVehicleTypesList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = false;
        }

        private void projectVehicleTypesList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Deletes vehicle-type rows with the same confirmation, removal and flagging steps
                // as the products grid.
                if (e.ColumnIndex == 0 && m_ProjectVehicleTypes.TableValue.Rows.Count > e.RowIndex
                    && MessageBox.Show(TelreTia.Common.Editors.Properties.Resources.DoYouWantToDeleteThisLine, TelreTia.Common.Editors.Properties.Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    m_Project.IsDirty = true;
                    if (m_ProjectVehicleTypes.TableValue.Rows[e.RowIndex]["ID"] == System.DBNull.Value)
                        m_ProjectVehicleTypes.TableValue.Rows.RemoveAt(e.RowIndex);
                    else
                    {
                        m_ProjectVehicleTypes.TableValue.Rows[e.RowIndex]["RecordDeleted"] = true;
                        ProjectVehicleType ptp = m_ProjectVehicleTypes["k" + m_ProjectVehicleTypes.TableValue.Rows[e.RowIndex]["ID"]?.ToString()] as ProjectVehicleType;
                        ptp.IsDeleted = true;
                        m_ProjectVehicleTypes.TableValue.Rows.RemoveAt(e.RowIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void projectVehicleTypesList_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Stamps the project and department on vehicle-type rows just as the products grid
                // does; new rows without an ID mark the project dirty.
                if (e.RowIndex < m_ProjectVehicleTypes.TableValue.DefaultView.Count)
                {
                    m_ProjectVehicleTypes.TableValue.Rows[e.RowIndex]["ProjectID"] = m_Project.ID;
                    m_ProjectVehicleTypes.TableValue.Rows[e.RowIndex]["DepartmentID"] = (int)projectDepartmentsTransportList.SelectedRows[0].Cells["colDepartmentID"].Value;
                }

                if (m_ProjectVehicleTypes.TableValue.Rows[e.RowIndex]["ID"] == System.DBNull.Value)
                    m_Project.IsDirty = true;
            }
            catch (Exception)
            {
            }
        }


        //PriceLists
        private void LoadPriceListsData()
        {
            m_DepartmentsPL = new GenericCollection("Departments");
            // With RestrictedPriceLists set, only the current department is offered.
            m_DepartmentsPL.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() +
                (EDLibrary.RestrictedPriceLists ? " AND ID = " + BOLibrary.CurrentDepartment.ID.ToString() : string.Empty);
            m_DepartmentsPL.OrderBy = "Name";
            m_DepartmentsPL.ReadCollection(false);

            m_PriceLists = new GenericCollection("PriceLists");
            // Under the same flag, only price lists that have at least one detail row for the
            // current department are loaded, through the EXISTS subquery.
            m_PriceLists.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() +
                (EDLibrary.RestrictedPriceLists ? " AND EXISTS (SELECT * FROM PriceListDetails WHERE PriceListID = PriceLists.ID AND DepartmentID = " + BOLibrary.CurrentDepartment.ID.ToString() + ")" : string.Empty);
            m_PriceLists.OrderBy = "Name";
            m_PriceLists.ReadCollection(false);
        }

          
        private void LoadClientProjectPriceLists()
        {
            m_ClientsProjectsPriceLists = new GenericCollection("ClientsProjectsPriceLists");
            m_ClientsProjectsPriceLists.Criteria = "ProjectID = " + m_Project.ID.ToString();
            // Reads every price-list link of the project with no RecordDeleted filter and then
            // fills colPriceListID in the matching department rows, the same way zones are filled.
            m_ClientsProjectsPriceLists.ReadCollection();

            foreach (DataGridViewRow dgvrow in projectDepartmentsPriceListsList.Rows)
            {
                int departmentID = (int)dgvrow.Cells["colDepartmentID"].Value;

                foreach (ClientProjectPriceList cpp in m_ClientsProjectsPriceLists)
                {
                    // Deleted links are skipped; when several live links share a department, the
                    // last one enumerated wins.
                    if (cpp.Department.ID == departmentID && !cpp.IsDeleted)
                    {
                        dgvrow.Cells["colPriceListID"].Value = cpp.PriceList.ID;
                    }
                }
            }

            projectDepartmentsPriceListsList.CurrentCell = projectDepartmentsPriceListsList[0, 0];
        }
        
    }
}
