/*
 * Builds the column layouts of the project editor's grids in code, converts the subproject figures
 * as they are drawn, and handles header clicks, tab changes, the first save and input validation.
 * PrepareGrid fills each grid's columns; its combo columns take their item lists from GetBinding,
 * which reads m_TransportZones, m_TransportProducts, m_VehicleTypes and m_PriceLists at that
 * moment, so those collections must be read before PrepareGrid runs. dgSubprojects_CellFormatting
 * relies on the column order PrepareGrid sets for dgSubprojects and finds each row's Project in
 * m_ColSubprojects under the key "k" plus the row's ID. ProjectEditorControl_ObjectSaved uses an
 * empty restrictions table as its sign that the project was new, and ValidateInput checks the
 * name, the base validation and then that the reference number is unique.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using System.Collections;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Payments;

namespace TelreTia.Common.Editors
{
    public partial class ProjectEditorControl : EditorControl
    {
        #region Private methods

        /// <summary>
        /// Sets up seven grids in one pass: subprojects, the three transport grids, department
        /// price lists, department restrictions and the filter list. Only dgSubprojects is cleared
        /// first; the other grids have their columns appended on each call. Several grids name a
        /// hidden column colID, which code can use to read a row's key by name whatever the visible
        /// layout.
        /// </summary>
        private void PrepareGrid()
        {
            // Hidden columns are as narrow as they may be (col.Width = col.MinimumWidth): Mono refuses a width
            // under MinimumWidth, where .NET takes MinimumWidth for it.
            dgSubprojects.Columns.Clear();
            // With auto generation off, binding a data source adds no column per data field, so
            // only the columns built here appear, in this order.
            dgSubprojects.AutoGenerateColumns = false;

            DataGridViewColumn col;

            // Each column gets a CellTemplate before it is added, because a DataGridView will not
            // accept a plain DataGridViewColumn whose cell type is null.
            col = new DataGridViewColumn();
            col.Name = "colID";
            col.HeaderText = "ID";
            col.DataPropertyName = "ID";
            col.Visible = false;
            col.Width = col.MinimumWidth;
            DataGridViewTextBoxCell tb;
            tb = new DataGridViewTextBoxCell();
            tb.Style.Format = weightsFormat;
            tb.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col.CellTemplate = tb;
            col.ReadOnly = true;
            this.dgSubprojects.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "colName";
            col.HeaderText = "Name";
            col.DataPropertyName = "Name";
            col.Width = 110;
            tb = new DataGridViewTextBoxCell();
            col.CellTemplate = tb;
            col.ReadOnly = true;
            this.dgSubprojects.Columns.Add(col);

            // The order here fixes the indexes that dgSubprojects_CellFormatting tests: 0 ID, 1
            // Name, 2 Ordered, 3 Delivered, 4 Missing, 5 progress.
            col = new DataGridViewColumn();
            col.Name = "colOrdered";
            col.HeaderText = "Ordered"; 
            col.DataPropertyName = "OrderedQuantity";
            tb = new DataGridViewTextBoxCell();
            // The bound quantity is in the default weight unit; dgSubprojects_CellFormatting
            // converts it to m_ProjectMU before weightsFormat is applied.
            tb.Style.Format = weightsFormat;
            tb.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col.CellTemplate = tb;
            col.ReadOnly = true;
            col.Width = 90;
            this.dgSubprojects.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "colDelivered";
            col.HeaderText = "Delivered"; 
            // The bound Delivered value is not shown as it stands: dgSubprojects_CellFormatting
            // replaces it with the DeliveredQuantity of the matching Project in m_ColSubprojects.
            col.DataPropertyName = "Delivered";
            tb = new DataGridViewTextBoxCell();
            tb.Style.Format = weightsFormat;
            tb.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col.CellTemplate = tb;
            col.ReadOnly = true;
            col.Width = 90;

            this.dgSubprojects.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "colMissing";
            col.HeaderText = "Missing"; 
            // As with Delivered, the shown value is computed in dgSubprojects_CellFormatting as
            // ordered minus delivered, not taken from the bound field.
            col.DataPropertyName = "Missing";
            tb = new DataGridViewTextBoxCell();
            tb.Style.Format = weightsFormat;
            tb.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col.CellTemplate = tb;
            col.ReadOnly = true;
            col.Width = 90;
            
            this.dgSubprojects.Columns.Add(col);

            DataGridViewComboBoxCell cbecell;
            
            // The progress column binds to no field; its Maximum and Value are set cell by cell in
            // dgSubprojects_CellFormatting, and Fill makes it take the grid width the fixed-width
            // columns leave over.
            DataGridViewProgressBarColumn col2 = new DataGridViewProgressBarColumn();
            col2.Name = "colPercent";
            col2.HeaderText = "";
            col2.DataPropertyName = "";
            DataGridViewProgressBarCell cell = new DataGridViewProgressBarCell();
            
            col2.CellTemplate = cell;
            col2.ReadOnly = true;
            col2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgSubprojects.Columns.Add(col2);

            #region Transport list
            //Transport Tab
            projectDepartmentsTransportList.AutoGenerateColumns = false;
            // Full row selection makes a click on any cell select the whole department row.
            projectDepartmentsTransportList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            col = new DataGridViewColumn();
            col.Name = "colDepartmentName";
            col.HeaderText = "Department";
            col.DataPropertyName = "Name";
            col.Width = 200;
            col.ReadOnly = true;
            col.CellTemplate = tb = new DataGridViewTextBoxCell();
            projectDepartmentsTransportList.Columns.Add(col);
 
            col = new DataGridViewColumn();
            col.Name = "colTransportZoneID";
            col.HeaderText = "TransportZone";
            col.DataPropertyName = "TransportZoneID";
            cbecell = new DataGridViewComboBoxCell();
            // GetBinding copies the zone rows into a new list at this point, so zones read later
            // do not appear in this combo until PrepareGrid runs again.
            cbecell.DataSource = GetBinding(m_TransportZones);
            // ItemValue is stored into the bound TransportZoneID and ItemText is shown; a bound ID
            // must match an ItemValue in the list for the cell to display it.
            cbecell.ValueMember = "ItemValue";
            cbecell.DisplayMember = "ItemText";
            cbecell.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            col.CellTemplate = cbecell;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            projectDepartmentsTransportList.Columns.Add(col);
 
            col = new DataGridViewColumn();
            col.Name = "colID";
            col.HeaderText = "ID";
            col.DataPropertyName = "ID";
            col.CellTemplate = tb = new DataGridViewTextBoxCell();
            col.Width = col.MinimumWidth;
            col.ReadOnly = true;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            col.Visible = false;
            projectDepartmentsTransportList.Columns.Add(col);
            
            col = new DataGridViewColumn();
            col.Name = "colDepartmentID";
            col.HeaderText = "departmentID";
            col.DataPropertyName = "ID";
            col.CellTemplate = tb = new DataGridViewTextBoxCell();
            col.Width = col.MinimumWidth;
            col.ReadOnly = true;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            col.Visible = false;
            projectDepartmentsTransportList.Columns.Add(col);

            projectProductsTransportList.AutoGenerateColumns = false;
            projectProductsTransportList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Leaves the blank new row at the bottom so the user can add product lines directly in
            // the grid.
            projectProductsTransportList.AllowUserToAddRows = true;
            // Unbound button column: UseColumnTextForButtonValue puts the same "X" caption on
            // every row's button.
            DataGridViewButtonColumn deleteColumn = new DataGridViewButtonColumn();
            deleteColumn.Name = "colDelete";
            deleteColumn.HeaderText = " ";
            deleteColumn.Width = 22;
            deleteColumn.Text = "X";
            deleteColumn.UseColumnTextForButtonValue = true;
            projectProductsTransportList.Columns.Add(deleteColumn);

            col = new DataGridViewColumn();
            col.Name = "colProduct";
            col.HeaderText = "Product";
            col.DataPropertyName = "ProductID";
            cbecell = new DataGridViewComboBoxCell();
            // Same pattern as the zone combo: the stored ProductID must be one of the IDs taken
            // from m_TransportProducts, or the blank Int32.MinValue entry.
            cbecell.DataSource = GetBinding(m_TransportProducts);
            cbecell.ValueMember = "ItemValue";
            cbecell.DisplayMember = "ItemText";
            cbecell.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            col.CellTemplate = cbecell;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            projectProductsTransportList.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "colUnitPrice";
            col.HeaderText = "Price";
            col.DataPropertyName = "UnitPrice";
            col.Width = 74;
            col.CellTemplate = tb = new DataGridViewTextBoxCell();
            // Two decimals with digit grouping, so 1234.5 shows as 1,234.50 under a culture that
            // groups with commas and 0 shows as 0.00.
            tb.Style.Format = "###,##0.00";
            tb.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            projectProductsTransportList.Columns.Add(col);

            DataGridViewCheckBoxColumn fixedColumn = new DataGridViewCheckBoxColumn();
            fixedColumn.Name = "colFixedPrice";
            fixedColumn.HeaderText = "FixedPrice";
            // The checkbox under the FixedPrice header reads and writes the bound IncludeTransport
            // field.
            fixedColumn.DataPropertyName = "IncludeTransport";
            fixedColumn.Width = 74;
            fixedColumn.CellTemplate = new DataGridViewCheckBoxCell();
            projectProductsTransportList.Columns.Add(fixedColumn);

            col = new DataGridViewColumn();
            col.Name = "colID";
            col.HeaderText = "ID";
            col.DataPropertyName = "ID";
            col.CellTemplate = tb = new DataGridViewTextBoxCell();
            col.Width = col.MinimumWidth;
            col.ReadOnly = true;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            col.Visible = false;
            projectProductsTransportList.Columns.Add(col);
            
            col = new DataGridViewColumn();
            col.Name = "colDepartmentIDID";
            col.HeaderText = "departmentID";
            col.DataPropertyName = "ID";
            col.CellTemplate = tb = new DataGridViewTextBoxCell();
            col.Width = col.MinimumWidth;
            col.ReadOnly = true;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            col.Visible = false;
            projectProductsTransportList.Columns.Add(col);

            projectVehicleTypesList.AutoGenerateColumns = false;
            projectVehicleTypesList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Like the product grid, vehicle types can be added through the grid's new row and
            // removed through the "X" button column below.
            projectVehicleTypesList.AllowUserToAddRows = true;
            deleteColumn = new DataGridViewButtonColumn();
            deleteColumn.Name = "colDelete";
            deleteColumn.HeaderText = " ";
            deleteColumn.Width = 22;
            deleteColumn.Text = "X";
            deleteColumn.UseColumnTextForButtonValue = true;
            projectVehicleTypesList.Columns.Add(deleteColumn);

            col = new DataGridViewColumn();
            col.Name = "colVehicleType";
            col.HeaderText = "VehicleType";
            col.DataPropertyName = "VehicleTypeID";
            cbecell = new DataGridViewComboBoxCell();
            cbecell.DataSource = GetBinding(m_VehicleTypes);
            cbecell.ValueMember = "ItemValue";
            cbecell.DisplayMember = "ItemText";
            cbecell.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            col.CellTemplate = cbecell;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            projectVehicleTypesList.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "colTransportPrice";
            col.HeaderText = "Transport price";
            col.DataPropertyName = "TransportPrice";
            col.Width = 75;
            col.CellTemplate = tb = new DataGridViewTextBoxCell();
            tb.Style.Format = "###,##0.00";
            tb.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            projectVehicleTypesList.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "colCostPrice";
            col.HeaderText = "Cost price";
            col.DataPropertyName = "CostPrice";
            col.Width = 75;
            col.CellTemplate = tb = new DataGridViewTextBoxCell();
            tb.Style.Format = "###,##0.00";
            tb.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            projectVehicleTypesList.Columns.Add(col);

            DataGridViewCheckBoxColumn addProductColumn = new DataGridViewCheckBoxColumn();
            addProductColumn.Name = "colAddProduct";
            addProductColumn.HeaderText = "Add product";
            // Checked state is stored in the bound AddProduct field of each vehicle type row.
            addProductColumn.DataPropertyName = "AddProduct";
            addProductColumn.Width = 85;
            addProductColumn.CellTemplate = new DataGridViewCheckBoxCell();
            projectVehicleTypesList.Columns.Add(addProductColumn);
            
            #region Cost price type as strings
            col = new DataGridViewColumn();
            col.Name = "colCostPriceType";
            col.HeaderText = "CostPriceType";
            col.DataPropertyName = "CostPriceType";
            cbecell = new DataGridViewComboBoxCell();
            // Fixed two-item list rather than a GetBinding list: the bound CostPriceType must hold
            // 0 (shown with the Percent resource text) or 1 (the Value resource text), and this
            // list has no blank entry.
            ArrayList costPriceTypes = new ArrayList();
            costPriceTypes.Add(new ACComboBoxItem(0, Properties.Resources.Percent));
            costPriceTypes.Add(new ACComboBoxItem(1, Properties.Resources.Value));
            cbecell.DataSource = costPriceTypes;
            cbecell.ValueMember = "ItemValue";
            cbecell.DisplayMember = "ItemText";
            cbecell.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            col.CellTemplate = cbecell;

            col.Width = 70;
            projectVehicleTypesList.Columns.Add(col);
            #endregion

            col = new DataGridViewColumn();
            col.Name = "colID";
            col.HeaderText = "ID";
            col.DataPropertyName = "ID";
            col.CellTemplate = tb = new DataGridViewTextBoxCell();
            col.Width = col.MinimumWidth;
            col.ReadOnly = true;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            col.Visible = false;
            projectVehicleTypesList.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "colDepartmentIDID";
            col.HeaderText = "departmentID";
            col.DataPropertyName = "ID";
            col.CellTemplate = tb = new DataGridViewTextBoxCell();
            col.Width = col.MinimumWidth;
            col.ReadOnly = true;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            col.Visible = false;
            projectVehicleTypesList.Columns.Add(col);
            #endregion Transport list

            #region Price list tab
            // Department price list grid: each department row picks its price list through the
            // combo bound to PriceListID_Dep.
            projectDepartmentsPriceListsList.AutoGenerateColumns = false;
            projectDepartmentsPriceListsList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            col = new DataGridViewColumn();
            col.Name = "colDepartmentName";
            col.HeaderText = "Department";
            col.DataPropertyName = "Name";
            col.Width = 200;
            col.ReadOnly = true;
            col.CellTemplate = tb = new DataGridViewTextBoxCell();
            projectDepartmentsPriceListsList.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "colPriceListID";
            col.HeaderText = "PriceList";
            col.DataPropertyName = "PriceListID_Dep";
            cbecell = new DataGridViewComboBoxCell();
            cbecell.DataSource = GetBinding(m_PriceLists);
            cbecell.ValueMember = "ItemValue";
            cbecell.DisplayMember = "ItemText";
            cbecell.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            // The drop-down opens 350 pixels wide, wider than the cell, so the padded "RefNo -
            // Name" texts from GetBinding fit.
            cbecell.DropDownWidth = 350;
            col.CellTemplate = cbecell;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            projectDepartmentsPriceListsList.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "colID";
            col.HeaderText = "ID";
            col.DataPropertyName = "ID";
            col.CellTemplate = tb = new DataGridViewTextBoxCell();
            col.Width = col.MinimumWidth;
            col.ReadOnly = true;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            col.Visible = false;
            projectDepartmentsPriceListsList.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "colDepartmentID";
            col.HeaderText = "departmentID";
            col.DataPropertyName = "ID";
            col.CellTemplate = tb = new DataGridViewTextBoxCell();
            col.Width = col.MinimumWidth;
            col.ReadOnly = true;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            col.Visible = false;
            projectDepartmentsPriceListsList.Columns.Add(col);
            #endregion Price list tab

            #region Restriction tab
            // DepartementProjectRestrictionsList
            departementProjectRestrictionsList.AutoGenerateColumns = false;

                // The Restricted checkboxes can also be set for all rows at once by
                // DepartementProjectRestrictionsList_ColumnHeaderMouseClick.
                DataGridViewCheckBoxColumn restrCol = new DataGridViewCheckBoxColumn();
                restrCol.Name = "colRestricted";
                restrCol.HeaderText = "Restricted";
                restrCol.DataPropertyName = "Restricted";
                restrCol.Width = 70;
                restrCol.CellTemplate = new DataGridViewCheckBoxCell();
                departementProjectRestrictionsList.Columns.Add(restrCol);

                col = new DataGridViewColumn();
                col.Name = "colDepartmentRefNo";
                col.HeaderText = "Department ref no";
                col.DataPropertyName = "RefNo";
                col.Width = 100;
                tb = new DataGridViewTextBoxCell();
                // Whole numbers without grouping or decimals: 1234 shows as 1234 and 0 shows as 0.
                tb.Style.Format = "########0";
                col.CellTemplate = tb;
                col.ReadOnly = true;
                departementProjectRestrictionsList.Columns.Add(col);

                col = new DataGridViewColumn();
                col.Name = "colDepartmentName";
                col.HeaderText = "Department name";
                col.DataPropertyName = "Name";
                col.Width = 140;
                tb = new DataGridViewTextBoxCell();
                col.CellTemplate = tb;
                col.ReadOnly = true;
                departementProjectRestrictionsList.Columns.Add(col);
            
                col = new DataGridViewColumn();
                col.Name = "colCompanyName";
                col.HeaderText = "Company name";
                col.DataPropertyName = "Company";
                tb = new DataGridViewTextBoxCell();
                col.CellTemplate = tb;
                col.ReadOnly = true;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                departementProjectRestrictionsList.Columns.Add(col);
                // Hidden after being added; the column stays in the collection, bound to Company,
                // and can still be reached by name.
                col.Visible = false;  
            
                col = new DataGridViewColumn();
                col.Name = "colRemarks";
                col.HeaderText = "Remarks";
                col.DataPropertyName = "Remarks";
                tb = new DataGridViewTextBoxCell();
                col.CellTemplate = tb;
                // Remarks is the only text column the user can edit in this grid; the others are
                // read-only.
                col.ReadOnly = false;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                departementProjectRestrictionsList.Columns.Add(col);
            
            // The handler is attached on every call, so a second call to PrepareGrid would make
            // each header click run it twice.
            departementProjectRestrictionsList.ColumnHeaderMouseClick +=new DataGridViewCellMouseEventHandler(DepartementProjectRestrictionsList_ColumnHeaderMouseClick);
            #endregion Restrictions

            #region Filter tab
           //ProjectsList
            projectsFilterList.AutoGenerateColumns = false;
            projectsFilterList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            col = new DataGridViewColumn();
            col.Name = "colID";
            col.HeaderText = "ID";
            col.DataPropertyName = "ID";
            col.CellTemplate = tb = new DataGridViewTextBoxCell();

            col.Width = col.MinimumWidth;
            col.ReadOnly = true;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            col.Visible = false;
            projectsFilterList.Columns.Add(col);

            col = new DataGridViewColumn();
            // Unbound image column, 20 pixels wide; its image has to be supplied by code because
            // no data field feeds it.
            col.Name = "colImage";
            col.HeaderText = "";
            DataGridViewImageCell imgCell = new DataGridViewImageCell();

            col.CellTemplate = imgCell;
            col.Width = 20;
            col.ReadOnly = true;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            col.Visible = true;
            projectsFilterList.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "colProjectID";
            col.HeaderText = "ProjectID";
            col.DataPropertyName = "ProjectID";
            col.CellTemplate = tb = new DataGridViewTextBoxCell();

            col.Width = col.MinimumWidth;
            col.ReadOnly = true;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            col.Visible = false;
            projectsFilterList.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "colProductID";
            col.HeaderText = "ProductID";
            col.DataPropertyName = "ProductID";
            col.CellTemplate = tb = new DataGridViewTextBoxCell();

            col.Width = col.MinimumWidth;
            col.ReadOnly = true;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            col.Visible = false;
            projectsFilterList.Columns.Add(col);

            // RefNo and Name have no DataPropertyName, so with auto generation off their cells
            // stay empty unless code fills them.
            col = new DataGridViewColumn();
            col.Name = "colRefNo";
            col.HeaderText = "RefNo";
            tb = new DataGridViewTextBoxCell();
            tb.Style.Format = "########0";
            col.CellTemplate = tb;
            col.Width = 80;
            col.ReadOnly = true;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            col.Visible = true;
            projectsFilterList.Columns.Add(col);

            col = new DataGridViewColumn();
            col.Name = "colName";
            col.HeaderText = "Name";
            tb = new DataGridViewTextBoxCell();
            col.CellTemplate = tb;
            col.Width = 40;
            col.ReadOnly = true;
            col.SortMode = DataGridViewColumnSortMode.Programmatic;
            col.Visible = true;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            projectsFilterList.Columns.Add(col);

            // The Recipe column exists only when the current department's SpecialType is
            // FoodPickup, so the filter grid has one more column for those departments.
            if (BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.FoodPickup)
            {
                col = new DataGridViewColumn();
                col.Name = "colRecipe";
                col.HeaderText = "Recipe";
                tb = new DataGridViewTextBoxCell();
                col.CellTemplate = tb;
                col.Width = 90;
                col.ReadOnly = true;
                col.SortMode = DataGridViewColumnSortMode.Programmatic;
                col.Visible = true;

                projectsFilterList.Columns.Add(col);
            }

            // Display values of the filter grid are produced by ProjectsFilterList_CellFormatting
            // as each cell is drawn.
            projectsFilterList.CellFormatting +=new DataGridViewCellFormattingEventHandler(ProjectsFilterList_CellFormatting);
            #endregion Filter tab

            // Together with full row selection, lets the user select several filter rows at once.
            projectsFilterList.MultiSelect = true;
        }



        /// <summary>
        /// Checks or clears the Restricted box of every department row in one step when the header
        /// at column index 2 is clicked.
        /// </summary>
        void DepartementProjectRestrictionsList_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 2)// Restrict
            {
                // Each click inverts the shared flag, so if m_AllRestricted starts false, the
                // first click checks every row and the second clears them all.
                m_AllRestricted = !m_AllRestricted;
                foreach (DataGridViewRow r in departementProjectRestrictionsList.Rows)
                    r.Cells["colRestricted"].Value = m_AllRestricted;
                // Refreshes the cell being edited from its underlying value, so a checkbox in edit
                // mode shows the new state.
                departementProjectRestrictionsList.RefreshEdit();
            }
        }

        /// <summary>
        /// Turns a collection's table into combo items: a blank first entry, then one item per row
        /// with the row's ID as value and "RefNo - Name" as text. Two passes are needed because the
        /// padding of each RefNo depends on the longest RefNo. An empty table yields a list holding
        /// only the blank entry.
        /// </summary>
        private ArrayList GetBinding(GenericCollection m_Coll)
        {
            ArrayList coll = new ArrayList();
            // The blank first entry lets a combo cell show an empty choice; its value is
            // Int32.MinValue.
            coll.Add(new ACComboBoxItem(Int32.MinValue, string.Empty));

            int max = 0;

            // First pass finds the length of the longest RefNo text.
            foreach (DataRow r in m_Coll.TableValue.Rows)
                if (r["RefNo"].ToString().Length > max)
                    max = r["RefNo"].ToString().Length;

            foreach (DataRow r in m_Coll.TableValue.Rows)
            {
                // A shorter RefNo is padded to two characters per missing character plus two,
                // while one of the longest length is padded to its own length, which changes
                // nothing. With RefNos "7" and "123", max is 3: "7" gets (3 - 1) * 2 + 2 = 6 and
                // becomes "7" followed by five spaces, while "123" stays "123".
                int lngt = r["RefNo"].ToString().Length < max ? (max - r["RefNo"].ToString().Length) * 2 + 2 : max;
                // The ID column is converted to an int for the item value; the text joins the
                // padded RefNo, " - " and Name.
                coll.Add(new ACComboBoxItem(Convert.ToInt32(r["ID"]), r["RefNo"].ToString().PadRight(lngt, ' ') + " - " + r["Name"].ToString()));
            }

            return coll;
        }

        /// <summary>
        /// Replaces the displayed values of the subproject grid at draw time, picking the
        /// conversion by column index from the order set in PrepareGrid. The weights are converted
        /// from the default unit to the project's unit m_ProjectMU. Delivered, Missing and progress
        /// come from the matching Project in m_ColSubprojects instead of the bound cell value.
        /// </summary>
        private void dgSubprojects_CellFormatting(object sender,DataGridViewCellFormattingEventArgs e)
        {
            // Any exception inside, such as no Project under the computed key, is caught and
            // dropped, and the cell then shows the value it already had.
            try
            {
                // Row index -1 is the header row; an empty m_ColSubprojects means there is no
                // Project to look up.
                if (e.RowIndex > -1 && m_ColSubprojects.Count > 0)
                {
                    if (e.ColumnIndex == 2)
                    { //Ordered
                        // Ordered is the only column converted from its own bound value.
                        e.Value = BOLibrary.WeightFromDefaultToUnit(Convert.ToDecimal(e.Value), m_ProjectMU);
                    }
                    else if (e.ColumnIndex == 3)
                    {// Delivered
                        // The key is "k" followed by the row's hidden colID, so a row with ID 42
                        // reads m_ColSubprojects["k42"].
                        e.Value = BOLibrary.WeightFromDefaultToUnit((m_ColSubprojects["k" + ((int)(dgSubprojects.Rows[e.RowIndex].Cells["colID"].Value)).ToString()] as Project).DeliveredQuantity, m_ProjectMU);
                    }
                    else if (e.ColumnIndex == 4)
                    {//Missing
                        // Missing is ordered minus delivered before conversion: ordered 1000 and
                        // delivered 250 in the default unit give 750, which is then converted to
                        // m_ProjectMU.
                        e.Value = BOLibrary.WeightFromDefaultToUnit((m_ColSubprojects["k" + ((int)(dgSubprojects.Rows[e.RowIndex].Cells["colID"].Value)).ToString()] as Project).OrderedQuantity -
                                                         (m_ColSubprojects["k" + ((int)(dgSubprojects.Rows[e.RowIndex].Cells["colID"].Value)).ToString()] as Project).DeliveredQuantity, m_ProjectMU);
                    }
                    else if (e.ColumnIndex == 5)
                    {//Progress
                        // The progress cell is set up directly rather than through e.Value, taking
                        // the unconverted quantities.
                        DataGridViewProgressBarCell cell = (this.dgSubprojects[e.ColumnIndex, e.RowIndex] as DataGridViewProgressBarCell);
                        Project proj = m_ColSubprojects["k" + ((int)(dgSubprojects.Rows[e.RowIndex].Cells["colID"].Value)).ToString()] as Project;
                        // Convert.ToInt32 rounds the decimal to the nearest whole number, halves
                        // to even, so 12.5 ordered gives a Maximum of 12 and 13.5 gives 14.
                        cell.Maximum = Convert.ToInt32(proj.OrderedQuantity);
                        cell.Value = Convert.ToInt32(proj.DeliveredQuantity);
                    }
                }
            }
            catch 
            { 
            }
            
        }

        private void dgSubprojects_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
        }

        /// <summary>
        /// Shows the details only when the tab named tpDetails becomes the selected one; a null
        /// SelectedTab is skipped.
        /// </summary>
        private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl2.SelectedTab != null && tabControl2.SelectedTab.Name == "tpDetails")
            {
                // The tab control is redrawn before ShowDetails runs.
                tabControl2.Refresh();
                this.ShowDetails();
            }
        }

        private void EnableChildObjectsControls()
        {
            // The projects selector is enabled only when the edited project is not new and its
            // ParentProject reports IsNew.
            projectsSelector.Enabled = !m_Project.IsNew && m_Project.ParentProject.IsNew ;
        }
        
        /// <summary>
        /// Runs after a save: the first time a project is saved it loads the department and
        /// restriction lists, updates the selector state and shows the filter tab.
        /// </summary>
        private void ProjectEditorControl_ObjectSaved(object sender, EventArgs e)
        {
            // An empty restrictions table is taken as the sign that the project had not been saved
            // before.
            if ((departementProjectRestrictionsList.DataSource as DataTable).Rows.Count == 0) // If new
            {
                LoadDepartments();
                LoadRestrictions();
                EnableChildObjectsControls();
                // The Contains check keeps tpFilters from being added twice.
                if (!tabControl2.TabPages.Contains(tpFilters))
                    tabControl2.TabPages.Add(tpFilters);
            }
        }
        #endregion 

        /// <summary>
        /// Fills the project type combo from the non-deleted QuickProjectTypes rows, showing
        /// QuickDescription and storing ID.
        /// </summary>
        private void LoadProjectTypes()
        {
            colProjectTypes = new GenericCollection("QuickProjectTypes");
            colProjectTypes.Criteria  = "RecordDeleted = 0" ;
            colProjectTypes.ReadCollection();
            cmbProjectType.DataSource = colProjectTypes.TableValue;
            cmbProjectType.DisplayMember = "QuickDescription";
            cmbProjectType.ValueMember = "ID";
        }

        // Summary:
        //     Validates the current user input.
        // Returns:
        //     True if input is OK, or false if otherwise.
        public override bool ValidateInput()
        {
            // An empty name switches to the general tab and fails without a message; base
            // validation runs only when a name is set.
            if (string.IsNullOrEmpty(m_Project.Name))
            {
                tabControl2.SelectedTab = tpGeneral;
                return false;
            }
            else if (!base.ValidateInput())
                return false;

            // Doubles each single quote so the text can sit inside the quoted SQL literal: O'Neil
            // becomes O''Neil; a null Text becomes an empty RefNo.
            string refNo = (txtRefNo.Text ?? string.Empty).Replace("'", "''");

            GenericCollection existing = new GenericCollection("Projects");
            // Excludes deleted rows and the project itself, then scopes the check by client when
            // ParentProject is new, otherwise by parent project. For project 15 of client 3 with
            // RefNo A1: "RecordDeleted = 0 AND ID <> 15 AND RefNo = 'A1' AND ClientID = 3".
            existing.Criteria = "RecordDeleted = 0 AND ID <> " + m_Project.ID.ToString() + " AND RefNo = '" + refNo + "'" +
                (m_Project.ParentProject.IsNew ?
                " AND ClientID = " + m_Project.Client.ID.ToString() :
                " AND ProjectID = " + m_Project.ParentProject.ID.ToString());
            
            existing.ReadCollection(false);
            
            // Any other matching project means the reference number is taken; the user is warned
            // and the input is rejected.
            if (existing.Count > 0)
            {
                MessageBox.Show(Properties.Resources.ReferenceNumberDuplicated, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

    }
}
