/*
 * Fills the export window's company and department pickers from the current user's department
 * permissions, then loads what belongs to the chosen department. Choosing a company reloads the
 * departments. Choosing a department runs SetupExportHistoryTicketColumns, SetExportDetails,
 * LoadHistoryInvoiceTransfer and, once ddlFormat has items, LoadGrid, in that order. Selecting a
 * single export history row fills the second grid with that export's orders. The methods share the
 * two combo boxes, ddlFormat, m_File and the two history grids, and show errors in a message box,
 * except SetExportDetails, which ignores them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    public partial class DataExportUSA : Form
    {
        /// <summary>
        /// The companies that have a department the user holds permissions on (the same rule as
        /// the other data export window). A single company is selected at once.
        /// </summary>
        private void LoadCompany()
        {
            try
            {
                // The query returns only IDs, so each company is then loaded with its own
                // Company.Read call, one per row.
                DataTable rows = EDLibrary.ReadTable("SELECT ID FROM Companies WHERE RecordDeleted = 0 AND ID IN (SELECT CompanyID FROM Departments WHERE Departments.ID IN (SELECT DepartmentID FROM ProfilePermissions WHERE UserID = @p0)) ORDER BY Name", EDLibrary.CurrentUser.ID);
                cmbCompany.Items.Clear();
                foreach (DataRow row in rows.Rows)
                {
                    Company company = new Company();
                    company.Read(Convert.ToInt32(row[0]));
                    cmbCompany.Items.Add(company);
                }
                // Sorted reorders the items by their display text, so the final order comes from
                // the combo box rather than from the ORDER BY.
                cmbCompany.Sorted = true;
                // Index -1 clears any selection. With exactly one company it is then picked
                // automatically, which raises SelectedIndexChanged and loads that company's
                // departments without a click.
                if (cmbCompany.Items.Count > 0) cmbCompany.SelectedIndex = -1;
                if (cmbCompany.Items.Count == 1) cmbCompany.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void cmbCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadDepartment();
        }

        /// <summary>The selected company's departments the user holds permissions on.</summary>
        private void LoadDepartment()
        {
            try
            {
                // With no company selected the method returns before clearing, so the department
                // list keeps whatever it held before.
                if (cmbCompany.SelectedIndex == -1) return;
                // @p0 is the selected company's ID and @p1 the current user's ID, so only
                // departments of that company with a ProfilePermissions row for the user are
                // returned.
                DataTable rows = EDLibrary.ReadTable("SELECT ID FROM Departments WHERE RecordDeleted = 0 AND CompanyID = @p0 AND ID IN (SELECT DepartmentID FROM ProfilePermissions WHERE UserID = @p1) ORDER BY Name", ((Company)cmbCompany.SelectedItem).ID, EDLibrary.CurrentUser.ID);
                cmbDepartment.Items.Clear();
                foreach (DataRow row in rows.Rows)
                {
                    Department department = new Department();
                    department.Read(Convert.ToInt32(row[0]));
                    cmbDepartment.Items.Add(department);
                }
                cmbDepartment.Sorted = true;
                if (cmbDepartment.Items.Count > 0) cmbDepartment.SelectedIndex = -1;
                // As with companies, a single department is auto-selected, which chains on to
                // cmbDepartment_SelectedIndexChanged.
                if (cmbDepartment.Items.Count == 1) cmbDepartment.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// A department change sets its export file and format, its history and (once the formats
        /// are loaded) the tickets to export.
        /// </summary>
        private void cmbDepartment_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex -1 raises this handler with a null item, so nothing is loaded until a
            // real department is chosen.
            if (cmbDepartment.SelectedItem == null) return;
            SetupExportHistoryTicketColumns();
            SetExportDetails();
            LoadHistoryInvoiceTransfer();
            // LoadGrid is skipped while ddlFormat is still empty.
            if (ddlFormat.Items.Count > 0) LoadGrid();
        }

        /// <summary>
        /// The department's export file (StaticExportFile, else Export\Orders.txt) and its format
        /// (StaticExportFormat, matched on the format's value).
        /// </summary>
        private void SetExportDetails()
        {
            try
            {
                Department department = cmbDepartment.SelectedItem as Department;
                if (department == null) return;
                AppSetting format = DBAccess.GetAppSetting("StaticExportFormat", string.Empty, null, department, null);
                AppSetting file = DBAccess.GetAppSetting("StaticExportFile", string.Empty, null, department, null);

                // An empty StaticExportFile falls back to the application folder. For a base
                // directory of C:\App\ this gives C:\App\\Export\Orders.txt, since BaseDirectory
                // normally ends in a separator and the double backslash is tolerated in Windows
                // paths.
                m_File = !string.IsNullOrEmpty(file.Value) ? file.Value : AppDomain.CurrentDomain.BaseDirectory + "\\Export\\Orders.txt";

                if (!string.IsNullOrEmpty(format.Value))
                {
                    // The first ddlFormat item whose ItemValue equals the setting is selected. If
                    // no item matches, or the setting is empty, the current format selection is
                    // left as it was.
                    for (int i = 0; i < ddlFormat.Items.Count; i++)
                    {
                        ListItemNew item = ddlFormat.Items[i] as ListItemNew;
                        if (item != null && item.ItemValue == format.Value)
                        {
                            ddlFormat.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>The department's exports, newest first; undone ones are drawn red.</summary>
        private void LoadHistoryInvoiceTransfer()
        {
            Department department = cmbDepartment.SelectedItem as Department;
            if (department == null) return;
            try
            {
                Cursor = Cursors.WaitCursor;
                // Columns are added only on the first load, so later department changes reuse them
                // instead of adding duplicates.
                if (dgvExportHistory.Columns.Count == 0)
                {
                    dgvExportHistory.AutoGenerateColumns = false;
                    AddHistoryColumn("colID", "ID", "ID");
                    AddHistoryColumn("colExportType", "Export type", "ExportType");
                    AddHistoryColumn("colFromDate", Properties.Resources.From, "FromDate");
                    AddHistoryColumn("colToDate", "To", "ToDate");
                    AddHistoryColumn("colLogged", "Exported", "Logged");
                    AddHistoryColumn("colFileName", "File", "FileName");
                    AddHistoryColumn("colUndoneAt", "Undone", "UndoneAt");
                }
                // ToID holds the department ID. Sorting by descending ID puts the most recent
                // export rows first.
                dgvExportHistory.DataSource = EDLibrary.ReadTable("SELECT ID, ExportType, FileName, FromDate, ToDate, Logged, UndoneAt FROM ExportedData WHERE ToID = @p0 ORDER BY ID DESC", department.ID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // The cursor is restored even when the query fails.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Because AutoGenerateColumns is off, each column is bound to its DataTable field through
        /// DataPropertyName.
        /// </summary>
        private void AddHistoryColumn(string name, string header, string property)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.Name = name;
            column.HeaderText = header;
            column.DataPropertyName = property;
            dgvExportHistory.Columns.Add(column);
        }

        /// <summary>The tickets of the selected export (exported or law-exported with it).</summary>
        private void dgvExportHistory_SelectionChanged(object sender, EventArgs e)
        {
            Department department = cmbDepartment.SelectedItem as Department;
            // The handler acts only when exactly one row is selected; no selection or a multi-row
            // selection leaves the ticket grid unchanged.
            if (department == null || dgvExportHistory.SelectedRows.Count != 1) return;
            try
            {
                // The export ID is read from the colID cell of the selected row.
                int exportID = Convert.ToInt32(dgvExportHistory.SelectedRows[0].Cells["colID"].Value);
                DataTable tickets = new DataTable();
                // S2_DateTime is typed DateTime, DepRunningNo, ID and ClientID are typed int, and
                // the remaining text fields are typed string.
                foreach (string column in new string[] { "DepRunningNo", "ID", "ClientID", "S2_DateTime", "ClientName", "SupplierName", "ProjectName", "VehicleRegNo", "ProductName" })
                    tickets.Columns.Add(column, column == "S2_DateTime" ? typeof(DateTime) : column == "DepRunningNo" || column == "ID" || column == "ClientID" ? typeof(int) : typeof(string));
                foreach (string column in new string[] { "AmountPaidCash", "AmountPaidCheck", "TicketAmount" })
                    tickets.Columns.Add(column, typeof(decimal));

                // @p1 is used twice, so an order matches if either its ExportedID or its
                // LawExportedID equals the selected export.
                DataTable rows = EDLibrary.ReadTable("SELECT ID FROM Orders WHERE RecordDeleted = 0 AND DepartmentID = @p0 AND (ExportedID = @p1 OR LawExportedID = @p1) ORDER BY DepRunningNo", department.ID, exportID);
                foreach (DataRow row in rows.Rows)
                {
                    Order order = new Order();
                    order.Read(Convert.ToInt32(row[0]));
                    // Values are passed in the same order as the columns above. A
                    // DateTime.MinValue S2 time becomes DBNull so the cell shows empty.
                    // ProductName comes from the first order line, or is empty when the order has
                    // no lines. TicketAmount is TotalOrder().
                    tickets.Rows.Add(order.DepRunningNo, order.ID, order.Client.ID,
                        order.S2_Datetime == DateTime.MinValue ? DBNull.Value : order.S2_Datetime,
                        order.ClientName, order.SupplierName, order.ProjectName, order.VehicleRegNo,
                        order.Lines.Count > 0 ? order.Lines[0].Product.Name : string.Empty,
                        order.AmountPaidCash, order.AmountPaidCheck, order.TotalOrder());
                }
                // The grid is rebound to a new table on every selection, replacing the previous
                // export's tickets.
                dgvExportHistoryTickets.DataSource = tickets;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
