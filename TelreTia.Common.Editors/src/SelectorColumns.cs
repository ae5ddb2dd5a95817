/*
 * Builds the set of data-bound columns an editor's record grid shows, loads the user's saved
 * choice of columns and widths from an application setting, and writes that choice back. The
 * constructor runs the whole setup in a fixed order: it builds the built-in default list, reads
 * the setting (the current department's first, then the general one), picks the saved or default
 * list, and appends one grid column per entry. The selected list is exposed through
 * CurrentColumns, so a caller can edit it and then call Refresh to rebuild the grid or Save to
 * store it. The saved form is a comma-separated list of "type:width" pairs, where type is the
 * integer value of SelectorColumnTypes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Each instance is tied to one grid and one editor type for its whole life, because both are
    /// fixed by the constructor and the grid is changed in place. The class keeps no record of
    /// which grid columns it added. Refresh relies instead on the grid's own first four columns
    /// staying in front of the ones appended here.
    /// </summary>
    public class SelectorColumns
    {
        /// <summary>
        /// Picks which built-in default list BuildDefaultColumns fills. Its enum name also forms
        /// the setting key, "SC_" followed by the name.
        /// </summary>
        private Editors m_ObjectType;
        /// <summary>
        /// Ordered list of the columns to show, in display order, each with its type and pixel
        /// width. The empty list created here is kept only when a saved setting is parsed. When no
        /// setting is saved, the constructor replaces it with the default list itself, so both
        /// fields then refer to one list object.
        /// </summary>
        private List<SelectorColumn> m_SelectorColumns = new List<SelectorColumn>();
        /// <summary>
        /// Built once by the constructor from the editor type, the current department and the
        /// running application. It stays empty for any editor type other than OrdersView.
        /// </summary>
        private List<SelectorColumn> m_DefaultSelectorColumns = new List<SelectorColumn>();
        /// <summary>
        /// The grid this instance adds its columns to. Its columns are appended after whatever
        /// columns the grid already holds.
        /// </summary>
        private DataGridView m_DataGridView = null;
        /// <summary>
        /// Holds the setting row the columns were read from. Save reuses the same object, so what
        /// it writes goes through the row found at construction time.
        /// </summary>
        private AppSetting m_SelectorSettings = null;

        /// <summary>
        /// The order of steps matters. The defaults must exist before the setting is read, because
        /// an empty setting falls back to them. Columns are added to the grid only after
        /// m_SelectorColumns has its final content.
        /// </summary>
        public SelectorColumns(Editors objectType, DataGridView grid)
        {
            m_DataGridView = grid;
            // Turns on multi-row selection for the grid as a side effect of building its columns.
            m_DataGridView.MultiSelect = true;
            m_ObjectType = objectType;
            // Filled before any setting is read, so that the empty-setting branch below has a list
            // to fall back to.
            BuildDefaultColumns();

            // This placeholder is replaced by the result of the next line in every case, so no
            // code ever uses it.
            m_SelectorSettings = new AppSetting();
            // First looks for a setting stored for the current department. For Editors.OrdersView
            // the key is "SC_OrdersView", because Enum.GetName returns the member name.
            m_SelectorSettings = DBAccess.GetAppSetting("SC_" + Enum.GetName(typeof(Editors), objectType), string.Empty, null, BOLibrary.CurrentDepartment, null);
            // When no department-specific row exists yet (IsNew), this repeats the lookup with a
            // null department to get the general setting shared by all departments.
            if (m_SelectorSettings.IsNew)
                m_SelectorSettings = DBAccess.GetAppSetting("SC_" + Enum.GetName(typeof(Editors), objectType), string.Empty, null, null, null);

            // An empty or null value means nothing has been saved for either lookup. The default
            // list is then used by reference, so later edits through CurrentColumns also change
            // what DefaultColumns returns.
            if (string.IsNullOrEmpty(m_SelectorSettings.Value))
            {
                // default
                m_SelectorColumns = m_DefaultSelectorColumns;
            }
            else
            {
                // Splits the stored value into "type:width" entries. For example, "2:100,5:150"
                // gives two entries whose types have the integer values 2 and 5, with widths of
                // 100 and 150 pixels.
                string[] scStr = m_SelectorSettings.Value.Split(new char[] { ',' });
                foreach (string value in scStr)
                {
                    // Splits one entry at the colon. s[0] is the column type and s[1] is the
                    // width.
                    string[] s = value.Split(new char[] { ':' });
                    // The cast to SelectorColumnTypes accepts any integer, even one outside the
                    // enum. Such an entry stays in the list and is saved again, but the switch in
                    // AddColumnsToDatagridView adds no grid column for it. Text that is not a
                    // number makes Convert.ToInt32 throw FormatException. An entry with no colon
                    // makes s[1] throw IndexOutOfRangeException, and the constructor then fails.
                    m_SelectorColumns.Add(new SelectorColumn((SelectorColumnTypes)Convert.ToInt32(s[0]), Convert.ToInt32(s[1])));
                }
            }

            // Appends one grid column for each selected entry, in list order, after any columns
            // the grid already has.
            AddColumnsToDatagridView();

        } // SelectorColumns

        /// <summary>
        /// Returns the live default list, not a copy. When no setting was saved it is the same
        /// object as CurrentColumns, so changes to either one show in both.
        /// </summary>
        public List<SelectorColumn> DefaultColumns
        {
            get { return m_DefaultSelectorColumns; }
        }

        /// <summary>
        /// Returns the live list that Save serialises and Refresh rebuilds from. A caller edits
        /// this list directly, for example reordering entries or changing widths, then calls
        /// Refresh to update the grid and Save to keep the change.
        /// </summary>
        public List<SelectorColumn> CurrentColumns
        {
            get
            {
                return m_SelectorColumns;
            }
        }

        /// <summary>
        /// Serialises the current list into the "type:width" form the constructor parses and writes
        /// it through the setting object that was loaded. An empty list produces an empty value,
        /// which the next constructor call treats as "use the defaults".
        /// </summary>
        public void Save()
        {
            // Always stamps the current department before writing. The constructor's first lookup
            // uses that same department, so the next load in this department can find the saved
            // value even when it was first read from the general setting.
            m_SelectorSettings.Department = BOLibrary.CurrentDepartment;
            // Clears the old value so that the loop below builds the string from scratch instead
            // of adding to the loaded text.
            m_SelectorSettings.Value = string.Empty;
            foreach (SelectorColumn scItem in m_SelectorColumns)
            {
                // Appends each entry as its enum integer, a colon, its width and a comma. Two
                // entries with type values 2 and 5 and widths 100 and 150 build "2:100,5:150,".
                m_SelectorSettings.Value += Convert.ToInt32(scItem.ColumnType).ToString() + ":" + scItem.ColumnWidth.ToString() + ",";
            }
            // Drops the trailing comma left by the loop, so "2:100,5:150," becomes "2:100,5:150".
            // Without this, the constructor's split would produce an empty last entry that
            // Convert.ToInt32 could not parse.
            m_SelectorSettings.Value = (m_SelectorSettings.Value).TrimEnd(new char[] { ',' });

            // Stores the built value through the setting object's own Write method.
            m_SelectorSettings.Write();
        }

        /// <summary>
        /// Rebuilds the grid's columns from the current list, for example after a caller edits
        /// CurrentColumns. Because the data source is cleared, the caller must bind the grid again
        /// afterwards.
        /// </summary>
        internal void Refresh()
        {
            // Unbinds the grid before its columns are removed and re-added, so no bound rows are
            // left while the columns change.
            m_DataGridView.DataSource = null;
            // remove existing columns
            for (int i = m_DataGridView.ColumnCount; i > 4; i--)
                m_DataGridView.Columns.RemoveAt(i - 1);

            // Appends the columns again in the current list's order, with its current widths.
            AddColumnsToDatagridView();
        }


        /// <summary>
        /// Fills the default list for the current editor type. It reads the user's departments, the
        /// running application and the current department's business type, so the result depends on
        /// the session state at construction time.
        /// </summary>
        private void BuildDefaultColumns()
        {
            // Only Editors.OrdersView has a case. For any other type the default list stays empty,
            // and with no saved setting the grid gets no columns from this class.
            switch (m_ObjectType)
            {
                case Editors.OrdersView:
                    // Puts a department column first, ahead of every other default, but only when
                    // the current user has more than one department in the current company. With
                    // exactly one department the column is left out.
                    if (BOLibrary.CurrentCompany.GetDepartments(EDLibrary.CurrentUser).Count > 1)
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colDepartmentNo, 100));

                    // The weighing-system application gets one of two lists, depending on the
                    // department's business type. Every other application uses the list in the
                    // final else branch.
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        // Departments with business type SC02 get a list with supplier details
                        // near the front, plus VIN, check and driver's licence columns that the
                        // other lists do not have.
                        if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.SC02)
                        {
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colDepRunningNo, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colSupplierName, 130));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colVehicleRegNo, 120));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colProductName, 200));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colS1DateTime, 150));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colS2DateTime, 150));
                            // A width of 0 is stored for the status column. Its grid column is
                            // hidden and AddColumnsToDatagridView never applies its width, so the
                            // 0 never reaches the grid.
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colStatus, 0));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colVinNumber, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colClientRefNo, 110));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colClientName, 130));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colVehicleRefNo, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colSupplierRefNo, 110));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colProjectRefNo, 110));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colProjectName, 130));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colProductRefNo, 110));
                            // The DFD, linked order and trailer entries work like status: they are
                            // always added but hidden. Keeping them in the list keeps their values
                            // bound in the grid without showing them.
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colDFD, 0));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colLinkedOrderID, 0));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colTrailerID, 0));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colDeliveryDate, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colDriverName, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colProjectType, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colCheckIssuedDate, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colCheckNumber, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colNotes, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colCustom1, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colCustom2, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colCustom3, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colCustom4, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colCustom5, 100));
                            // Driver's licence is the last default for SC02 departments, so it is
                            // the rightmost visible column unless the saved setting changes the
                            // order.
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colDriversLicense, 100));
                        }
                        else
                        {
                            // Weighing departments of any other business type get this list. It
                            // shows client and product first and ends with haulier, minimum
                            // charge, product remarks and storage columns.
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colDepRunningNo, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colVehicleRegNo, 120));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colClientName, 130));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colProductName, 200));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colProjectName, 130));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colS1DateTime, 150));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colS2DateTime, 150));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colDeliveryDate, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colDriverName, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colStatus, 0));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colVehicleRefNo, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colClientRefNo, 110));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colProjectRefNo, 110));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colSupplierRefNo, 110));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colSupplierName, 130));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colProductRefNo, 110));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colDFD, 0));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colLinkedOrderID, 0));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colTrailerID, 0));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colProjectType, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colNotes, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colCustom1, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colCustom2, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colCustom3, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colCustom4, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colCustom5, 100));
                            // The four columns from here to the end of this branch appear only in
                            // this list. Of the three lists, only this one adds colHaulierName,
                            // colMinimumCharge, colProductRemarks and colStorageName.
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colHaulierName, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colMinimumCharge, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colProductRemarks, 100));
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colStorageName, 100));
                        }
                    }
                    else
                    {
                        // Used when the application is not the weighing system. Here each
                        // reference number sits next to its name, and the list adds project code,
                        // container type, weights, volume and export date.
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colDepRunningNo, 100));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colVehicleRefNo, 100));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colVehicleRegNo, 120));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colClientRefNo, 110));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colClientName, 130));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colSupplierRefNo, 110));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colSupplierName, 130));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colProjectRefNo, 110));
                        // Project code appears only in this list, placed between the project
                        // reference number and the project name.
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colProjectCode, 110));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colProjectName, 130));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colProductRefNo, 110));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colProductName, 200));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colS1DateTime, 150));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colS2DateTime, 150));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colStatus, 0));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colDFD, 0));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colLinkedOrderID, 0));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colTrailerID, 0));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colDeliveryDate, 100));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colDriverName, 100));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colProjectType, 100));
                        // Container type is a default only in this list.
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colContainerType, 100));
                        // The declaration column is added only when the current department's
                        // business type is OD03. It is placed between container type and the
                        // weight columns.
                        if(BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.OD03)
                            m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colDeclarationNumber, 100));
                        // The three weight columns and the volume column get narrow 50-pixel
                        // defaults. Their grid cells are right-aligned in
                        // AddColumnsToDatagridView.
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colS1Weight, 50));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colS2Weight, 50));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colNetWeight, 50));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colM3Stk, 50));
                        // Exported date appears by default only in this list, with the same
                        // 150-pixel width as the two weighing-date columns.
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colExportedDate, 150));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colCustom1, 100));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colCustom2, 100));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colCustom3, 100));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colCustom4, 100));
                        m_DefaultSelectorColumns.Add(new SelectorColumn(SelectorColumnTypes.colCustom5, 100));
                    }

                    // Ends the OrdersView case. No other case exists, so the default list stays
                    // empty for other editor types.
                    break;
            }
        } // BuildDefaultColumns

        /// <summary>
        /// Turns each entry of the current list into a bound text-box column and appends it to the
        /// grid, in list order. Calling it again without first removing columns, as Refresh does,
        /// would add a second copy of every column.
        /// </summary>
        private void AddColumnsToDatagridView()
        {
            // Reused for every entry. A fresh column object is created in each case before it is
            // set up and added.
            DataGridViewColumn tbCol;
            // The list order becomes the left-to-right order of the appended columns.
            foreach (SelectorColumn sc in m_SelectorColumns)
            {
                // Each case sets the column's Name to the enum member's name and binds it to a
                // data-source property through DataPropertyName. The property names do not always
                // match the column names. A plain DataGridViewColumn has no cell template, so
                // every case supplies a DataGridViewTextBoxCell before adding the column.
                switch (sc.ColumnType)
                {
                    // Running-number column, bound to the DepRunningNo property of the bound rows.
                    case SelectorColumnTypes.colDepRunningNo:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colDepRunningNo";
                        tbCol.HeaderText = "DepNr";
                        tbCol.DataPropertyName = "DepRunningNo";
                        DataGridViewTextBoxCell dtCell0 = new DataGridViewTextBoxCell();
                        // "########0" shows a whole number with no group separators and no
                        // decimals. The final 0 forces at least one digit, so 0 shows as "0" and
                        // 1234.6 shows as "1235". The format affects only numeric values; a string
                        // value is shown as it is.
                        dtCell0.Style.Format = "########0";
                        tbCol.CellTemplate = dtCell0;
                        // Applies the width taken from the saved setting or from the defaults.
                        tbCol.Width = sc.ColumnWidth;
                        // Programmatic sort mode keeps the grid from sorting by itself when the
                        // header is clicked, so any sorting has to be done in code.
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        // Appended after any columns already in the grid.
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Department number column, shown only when the department column was put in
                    // the defaults or the saved setting.
                    case SelectorColumnTypes.colDepartmentNo:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colDepartmentNo";
                        tbCol.HeaderText = "DepartmentNo";
                        tbCol.DataPropertyName = "DepartmentNo";
                        DataGridViewTextBoxCell dtCellD = new DataGridViewTextBoxCell();
                        dtCellD.Style.Format = "########0";
                        tbCol.CellTemplate = dtCellD;
                        tbCol.Width = sc.ColumnWidth;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Vehicle reference number, shown as a plain whole number.
                    case SelectorColumnTypes.colVehicleRefNo:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colVehicleRefNo";
                        tbCol.HeaderText = "Vehicle refno";
                        tbCol.DataPropertyName = "VehicleRefNo";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCellV = new DataGridViewTextBoxCell();
                        dtCellV.Style.Format = "########0";
                        tbCol.CellTemplate = dtCellV;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Registration number gets the same numeric format. If the bound value is a
                    // string, the format has no effect and the text is shown unchanged.
                    case SelectorColumnTypes.colVehicleRegNo:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colVehicleRegNo";
                        tbCol.HeaderText = "Vehicle regno";
                        tbCol.DataPropertyName = "VehicleRegNo";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCellVR = new DataGridViewTextBoxCell();
                        dtCellVR.Style.Format = "########0";
                        tbCol.CellTemplate = dtCellVR;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    case SelectorColumnTypes.colClientRefNo:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colClientRefNo";
                        tbCol.HeaderText = "Client refno";
                        tbCol.DataPropertyName = "ClientRefNo";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCellC = new DataGridViewTextBoxCell();
                        dtCellC.Style.Format = "########0";
                        tbCol.CellTemplate = dtCellC;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Name columns such as this one set no format, so the bound value is shown as
                    // its plain text.
                    case SelectorColumnTypes.colClientName:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colClientName";
                        tbCol.HeaderText = "Client name";
                        tbCol.DataPropertyName = "ClientName";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCellCN = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCellCN;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    case SelectorColumnTypes.colSupplierRefNo:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colSupplierRefNo";
                        tbCol.HeaderText = "Supplier refno";
                        tbCol.DataPropertyName = "SupplierRefNo";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCellS = new DataGridViewTextBoxCell();
                        dtCellS.Style.Format = "########0";
                        tbCol.CellTemplate = dtCellS;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    case SelectorColumnTypes.colSupplierName:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colSupplierName";
                        tbCol.HeaderText = "Supplier name";
                        tbCol.DataPropertyName = "SupplierName";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCellSN = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCellSN;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // The header text for this column is built from resources instead of being a
                    // fixed string.
                    case SelectorColumnTypes.colHaulierName:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colHaulierName";
                        // Joins the Haulier and Name resource strings with a single space, so the
                        // header follows the resource language.
                        tbCol.HeaderText = Properties.Resources.Haulier + " " + Properties.Resources.Name;
                        // Binds to the "HaulerName" property, which is spelled differently from
                        // the column name colHaulierName.
                        tbCol.DataPropertyName = "HaulerName";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCellHN = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCellHN;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    case SelectorColumnTypes.colProjectRefNo:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colProjectRefNo";
                        tbCol.HeaderText = "Project refno";
                        tbCol.DataPropertyName = "ProjectRefNo";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCellP = new DataGridViewTextBoxCell();
                        dtCellP.Style.Format = "########0";
                        tbCol.CellTemplate = dtCellP;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Project code uses the whole-number format, like the reference number
                    // columns.
                    case SelectorColumnTypes.colProjectCode:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colProjectCode";
                        tbCol.HeaderText = "Project Code";
                        tbCol.DataPropertyName = "ProjectCode";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCellPC = new DataGridViewTextBoxCell();
                        dtCellPC.Style.Format = "########0";
                        tbCol.CellTemplate = dtCellPC;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    case SelectorColumnTypes.colProjectName:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colProjectName";
                        tbCol.HeaderText = "Project name";
                        tbCol.DataPropertyName = "ProjectName";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCellPN = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCellPN;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    case SelectorColumnTypes.colProductRefNo:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colProductRefNo";
                        tbCol.HeaderText = "Product refno";
                        tbCol.DataPropertyName = "ProductRefNo";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCellPR = new DataGridViewTextBoxCell();
                        dtCellPR.Style.Format = "########0";
                        tbCol.CellTemplate = dtCellPR;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    case SelectorColumnTypes.colProductName:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colProductName";
                        tbCol.HeaderText = "Product name";
                        tbCol.DataPropertyName = "ProductName";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCellPRN = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCellPRN;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // First weighing date, shown in the application's custom date format.
                    case SelectorColumnTypes.colS1DateTime:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colS1DateTime";
                        tbCol.HeaderText = "1st wh. date";
                        // Binds to "S1_Date", while the second weighing date binds to
                        // "S2_DateTime". Each column reads whichever property it names.
                        tbCol.DataPropertyName = "S1_Date";
                        DataGridViewTextBoxCell dtCell4 = new DataGridViewTextBoxCell();
                        // EDLibrary.CustomDateFormat is read each time the columns are built, so a
                        // later change to it shows up after Refresh.
                        dtCell4.Style.Format = EDLibrary.CustomDateFormat;
                        tbCol.CellTemplate = dtCell4;
                        tbCol.Width = sc.ColumnWidth;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    case SelectorColumnTypes.colS2DateTime:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colS2DateTime";
                        tbCol.HeaderText = "2nd wh. date";
                        tbCol.DataPropertyName = "S2_DateTime";
                        DataGridViewTextBoxCell dtCell5 = new DataGridViewTextBoxCell();
                        dtCell5.Style.Format = EDLibrary.CustomDateFormat;
                        tbCol.CellTemplate = dtCell5;
                        tbCol.Width = sc.ColumnWidth;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Status is added as a hidden column. It sets neither a width nor a sort mode,
                    // so the stored width plays no part.
                    case SelectorColumnTypes.colStatus:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colStatus";
                        tbCol.HeaderText = "Status";
                        tbCol.DataPropertyName = "Status";
                        DataGridViewTextBoxCell dtCell6 = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCell6;
                        // Hidden columns keep the bound value in each row for code to read without
                        // showing it to the user.
                        tbCol.Visible = false;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Hidden like status, and bound to the "DFD" property.
                    case SelectorColumnTypes.colDFD:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colDFD";
                        tbCol.HeaderText = "DFD";
                        tbCol.DataPropertyName = "DFD";
                        DataGridViewTextBoxCell dtCell7 = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCell7;
                        tbCol.Visible = false;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Hidden column that holds the linked order id of each row.
                    case SelectorColumnTypes.colLinkedOrderID:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colLinkedOrderID";
                        tbCol.HeaderText = "LinkedOrderID";
                        tbCol.DataPropertyName = "LinkedOrderID";
                        DataGridViewTextBoxCell dtCell8 = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCell8;
                        tbCol.Visible = false;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Hidden column that holds the trailer id of each row.
                    case SelectorColumnTypes.colTrailerID:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colTrailerID";
                        tbCol.HeaderText = "TrailerID";
                        tbCol.DataPropertyName = "TrailerID";
                        DataGridViewTextBoxCell dtCellTR = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCellTR;
                        tbCol.Visible = false;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Delivery date uses the same custom date format as the weighing dates. Its
                    // header text comes from resources.
                    case SelectorColumnTypes.colDeliveryDate:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colDeliveryDate";
                        // The header text is the DeliveryDate resource string, so it follows the
                        // resource language.
                        tbCol.HeaderText = Properties.Resources.DeliveryDate;
                        tbCol.DataPropertyName = "DeliveryDate";
                        DataGridViewTextBoxCell dtCell9 = new DataGridViewTextBoxCell();
                        dtCell9.Style.Format = EDLibrary.CustomDateFormat;
                        tbCol.CellTemplate = dtCell9;
                        tbCol.Width = sc.ColumnWidth;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        // Sets the cell alignment to middle right, so dates line up against the
                        // right edge of the column.
                        dtCell9.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Driver name binds to the "VehicleDriver" property, not to a property named
                    // after the column.
                    case SelectorColumnTypes.colDriverName:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colDriverName";
                        tbCol.HeaderText = "Driver name";
                        tbCol.DataPropertyName = "VehicleDriver";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCell10 = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCell10;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    case SelectorColumnTypes.colProjectType:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colProjectType";
                        tbCol.HeaderText = "Project type";
                        tbCol.DataPropertyName = "ProjectType";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCell11 = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCell11;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Check issued date, shown in the custom date format.
                    case SelectorColumnTypes.colCheckIssuedDate:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colCheckIssuedDate";
                        tbCol.HeaderText = "Check Issued Date";
                        tbCol.DataPropertyName = "CheckIssuedDate";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCell12 = new DataGridViewTextBoxCell();
                        dtCell12.Style.Format = EDLibrary.CustomDateFormat;
                        tbCol.CellTemplate = dtCell12;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Check number, shown with the whole-number format.
                    case SelectorColumnTypes.colCheckNumber:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colCheckNumber";
                        tbCol.HeaderText = "Check Number";
                        tbCol.DataPropertyName = "CheckNumber";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCell13 = new DataGridViewTextBoxCell();
                        dtCell13.Style.Format = "########0";
                        tbCol.CellTemplate = dtCell13;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Notes text, shown with no format.
                    case SelectorColumnTypes.colNotes:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colNotes";
                        tbCol.HeaderText = "Notes";
                        tbCol.DataPropertyName = "Notes";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCell14 = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCell14;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // The five custom columns are built the same way, each bound to the matching
                    // property Custom1 to Custom5.
                    case SelectorColumnTypes.colCustom1:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colCustom1";
                        tbCol.HeaderText = "Custom 1";
                        tbCol.DataPropertyName = "Custom1";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCell15 = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCell15;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    case SelectorColumnTypes.colCustom2:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colCustom2";
                        tbCol.HeaderText = "Custom 2";
                        tbCol.DataPropertyName = "Custom2";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCell16 = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCell16;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    case SelectorColumnTypes.colCustom3:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colCustom3";
                        tbCol.HeaderText = "Custom 3";
                        tbCol.DataPropertyName = "Custom3";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCell17 = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCell17;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    case SelectorColumnTypes.colCustom4:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colCustom4";
                        tbCol.HeaderText = "Custom 4";
                        tbCol.DataPropertyName = "Custom4";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCell18 = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCell18;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    case SelectorColumnTypes.colCustom5:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colCustom5";
                        tbCol.HeaderText = "Custom 5";
                        tbCol.DataPropertyName = "Custom5";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCell19 = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCell19;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Container type, shown with no format.
                    case SelectorColumnTypes.colContainerType:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colContainerType";
                        tbCol.HeaderText = "Container Type";
                        tbCol.DataPropertyName = "ContainerType";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCell20 = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCell20;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Minimum charge is the only column here with a variable number of decimal
                    // places.
                    case SelectorColumnTypes.colMinimumCharge:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colMinimumCharge";
                        tbCol.HeaderText = "Minimum Charge";
                        tbCol.DataPropertyName = "MinimumCharge";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCell21 = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCell21;
                        // "0.00##" always shows at least two decimals and at most four. For
                        // example, 12.5 shows as "12.50" and 12.34567 as "12.3457".
                        dtCell21.Style.Format = "0.00##";
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Product remarks text, shown with no format.
                    case SelectorColumnTypes.colProductRemarks:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colProductRemarks";
                        tbCol.HeaderText = "Product Remarks";
                        tbCol.DataPropertyName = "ProductRemarks";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCell22 = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCell22;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Storage name text, shown with no format.
                    case SelectorColumnTypes.colStorageName:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colStorageName";
                        tbCol.HeaderText = "Storage Name";
                        tbCol.DataPropertyName = "StorageName";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCell23 = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCell23;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Binds to the "VINNumber" property, whose capital letters differ from the
                    // column name colVinNumber.
                    case SelectorColumnTypes.colVinNumber:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colVinNumber";
                        tbCol.HeaderText = "Vin Number";
                        tbCol.DataPropertyName = "VINNumber";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCell24 = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCell24;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Driver's licence text, shown with no format.
                    case SelectorColumnTypes.colDriversLicense:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colDriversLicense";
                        tbCol.HeaderText = "Drivers License";
                        tbCol.DataPropertyName = "DriversLicense";
                        tbCol.Width = sc.ColumnWidth;
                        DataGridViewTextBoxCell dtCell25 = new DataGridViewTextBoxCell();
                        tbCol.CellTemplate = dtCell25;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // The declaration column is named colDeclarationNumber but binds to the
                    // "DeclarationHW" property, shown with the whole-number format.
                    case SelectorColumnTypes.colDeclarationNumber:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colDeclarationNumber";
                        tbCol.HeaderText = "Declaration";
                        tbCol.DataPropertyName = "DeclarationHW";
                        DataGridViewTextBoxCell dtCellDn = new DataGridViewTextBoxCell();
                        dtCellDn.Style.Format = "########0";
                        tbCol.CellTemplate = dtCellDn;
                        tbCol.Width = sc.ColumnWidth;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // First weight, shown with two fixed decimals and aligned to the bottom right
                    // of the cell.
                    case SelectorColumnTypes.colS1Weight:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colS1Weight";
                        tbCol.HeaderText = "S1Weight";
                        tbCol.DataPropertyName = "S1_Weight";
                        DataGridViewTextBoxCell dtCell_2 = new DataGridViewTextBoxCell();
                        // "########0.00" always shows two decimals and no group separators. For
                        // example, 1500 shows as "1500.00" and 0.456 as "0.46".
                        dtCell_2.Style.Format = "########0.00";
                        tbCol.CellTemplate = dtCell_2;
                        tbCol.Width = sc.ColumnWidth;
                        // Bottom-right alignment lines up the decimal places of the weights in the
                        // column.
                        dtCell_2.Style.Alignment = DataGridViewContentAlignment.BottomRight;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Second weight, formatted and aligned like the first.
                    case SelectorColumnTypes.colS2Weight:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colS2Weight";
                        tbCol.HeaderText = "S2Weight";
                        tbCol.DataPropertyName = "S2_Weight";
                        DataGridViewTextBoxCell dtCell_3 = new DataGridViewTextBoxCell();
                        dtCell_3.Style.Format = "########0.00";
                        tbCol.CellTemplate = dtCell_3;
                        tbCol.Width = sc.ColumnWidth;
                        dtCell_3.Style.Alignment = DataGridViewContentAlignment.BottomRight;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Net weight, formatted and aligned like the other two weights.
                    case SelectorColumnTypes.colNetWeight:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colNetWeight";
                        tbCol.HeaderText = "NetWeight";
                        tbCol.DataPropertyName = "Net_Weight";
                        DataGridViewTextBoxCell dtCell_4 = new DataGridViewTextBoxCell();
                        dtCell_4.Style.Format = "########0.00";
                        tbCol.CellTemplate = dtCell_4;
                        tbCol.Width = sc.ColumnWidth;
                        dtCell_4.Style.Alignment = DataGridViewContentAlignment.BottomRight;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Unlike the weights, this volume column uses the whole-number format, so 12.7
                    // shows as "13". It is still bottom-right aligned like the weights.
                    case SelectorColumnTypes.colM3Stk:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colM3Stk";
                        tbCol.HeaderText = "M3Stk";
                        tbCol.DataPropertyName = "M3Stk";
                        DataGridViewTextBoxCell dtCell_5 = new DataGridViewTextBoxCell();
                        dtCell_5.Style.Format = "########0";
                        tbCol.CellTemplate = dtCell_5;
                        tbCol.Width = sc.ColumnWidth;
                        dtCell_5.Style.Alignment = DataGridViewContentAlignment.BottomRight;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // Export date, shown in the same custom date format as the other date columns.
                    case SelectorColumnTypes.colExportedDate:
                        tbCol = new DataGridViewColumn();
                        tbCol.Name = "colExportedDate";
                        tbCol.HeaderText = "Exported date";
                        tbCol.DataPropertyName = "ExportedDate";
                        DataGridViewTextBoxCell dtCell26 = new DataGridViewTextBoxCell();
                        dtCell26.Style.Format = EDLibrary.CustomDateFormat;
                        tbCol.CellTemplate = dtCell26;
                        tbCol.Width = sc.ColumnWidth;
                        tbCol.SortMode = DataGridViewColumnSortMode.Programmatic;
                        m_DataGridView.Columns.Add(tbCol);
                        break;
                    // A type with no case here, such as an integer from the setting outside the
                    // enum, adds no grid column. Its entry still stays in the list.
                    default:
                        break;
                }
            }
        }
    }
}
