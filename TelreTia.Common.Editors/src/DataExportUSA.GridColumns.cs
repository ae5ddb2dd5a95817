/*
 * Builds the columns of the result grid dgResulstView by hand. It picks one of seven fixed layouts
 * from the view check boxes and, for line items and tickets, from the business type of the
 * department chosen in cmbDepartment. SetupColumns first removes all existing columns and turns
 * off automatic column generation, so any data source bound to the grid shows only the columns
 * added here, each matched to a property of the bound rows through its DataPropertyName. Every
 * column gets its own text box cell template carrying its display format, and programmatic
 * sorting. Names such as colID, colRefNo, colNumberOfTickets and colAmount recur across layouts,
 * but the bound property behind a given name can differ from view to view.
 */
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Localization;
using TelreTia.Common.UIControls;
using Stimulsoft.Report.Dictionary;

namespace TelreTia.Common.Editors
{
    public partial class DataExportUSA : Form
    {
        /// <summary>
        /// Rebuilds the grid columns for the current view. The check boxes are tested in a fixed
        /// order (customers, line items, products, projects, sellers, vehicles) and the first one
        /// checked decides the layout. If none is checked, the ticket layout is used. The columns
        /// reflect the controls only at the moment of the call, so a later change of check box or
        /// department leaves the columns as they are until this runs again.
        /// </summary>
        private void SetupColumns()
        {
            // Clearing first means each call starts from an empty grid. Switching views therefore
            // never leaves columns of the previous layout beside the new ones, and the column
            // order is exactly the order of the Add calls below.
            dgResulstView.Columns.Clear();
            // With AutoGenerateColumns false, binding a data source adds no columns of its own. A
            // property of the bound rows appears only if a column below names it in
            // DataPropertyName, and a DataPropertyName that matches no property leaves that
            // column's cells empty.
            dgResulstView.AutoGenerateColumns = false;

            // --- View by Customers ------------
            if (chkViewByCustomers.Checked)
            {
                // A plain DataGridViewColumn has no cell type of its own, so a CellTemplate must
                // be assigned before the column is added to the grid; Add throws
                // InvalidOperationException for a column without one. The template is cloned for
                // each row, so the style set on it becomes the style of every cell in the column.
                DataGridViewColumn newColumn = new DataGridViewColumn();
                newColumn.Name = "colID";
                newColumn.HeaderText = "ID";
                newColumn.DataPropertyName = "ID";
                DataGridViewTextBoxCell cellTemplate = new DataGridViewTextBoxCell();
                // In this custom numeric format each # is an optional digit and the final 0 forces
                // one digit, so 0 shows as "0" and 1234 as "1234", with no group separator. The
                // format only applies when the bound value is a number; a text value is shown as
                // it is.
                cellTemplate.Style.Format = "########0";
                newColumn.CellTemplate = cellTemplate;
                // Fill columns share the width that fixed-width columns leave over, in proportion
                // to FillWeight, which is 100 by default. Every visible column in this layout is
                // Fill, so they get equal shares; hidden columns take no width.
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // In programmatic sort mode, a header click does not reorder the rows by itself
                // and shows no sort glyph. The grid only raises its header click events, so any
                // sorting has to come from code that sorts the source and sets SortGlyphDirection.
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                // A hidden column is still bound, so each row keeps the record ID in its colID
                // cell, readable by column name, without showing it to the user.
                newColumn.Visible = false;
                this.dgResulstView.Columns.Add(newColumn);
                
                // The customer layout continues with visible reference number, name, first address
                // line, ticket count and amount columns after the hidden ID.
                newColumn = new DataGridViewColumn();
                newColumn.Name = "colRefNo";
                newColumn.HeaderText = "Ref.No.";
                newColumn.DataPropertyName = "RefNo";
                // A fresh template per column keeps the formats apart. The format is set on the
                // template object, so sharing one instance between columns would give them all the
                // last format set.
                cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "########0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                // The name column has no format, so the bound value is shown in its plain text
                // form.
                newColumn = new DataGridViewColumn();
                newColumn.Name = "colName";
                newColumn.HeaderText = "Name";
                newColumn.DataPropertyName = "Name";
                cellTemplate = new DataGridViewTextBoxCell();
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colAddress";
                newColumn.HeaderText = "Address";
                // The column is named colAddress, but it binds only the Address1 property of the
                // row.
                newColumn.DataPropertyName = "Address1";
                cellTemplate = new DataGridViewTextBoxCell();
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colNumberOfTickets";
                newColumn.HeaderText = "Ticket Count";
                newColumn.DataPropertyName = "NumberOfTickets";
                cellTemplate = new DataGridViewTextBoxCell();
                // "######0" behaves like "########0" with fewer optional digits. # placeholders
                // put no cap on length, so a count of 12345678 still shows in full as "12345678".
                cellTemplate.Style.Format = "######0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colAmount";
                newColumn.HeaderText = "Amount";
                newColumn.DataPropertyName = "TicketAmount";
                cellTemplate = new DataGridViewTextBoxCell();
                // The "#0" after the point always shows two decimal places, rounding the value to
                // them, so 1234.5 shows as "1234.50" and 7 as "7.00". The integer part has only #
                // placeholders, so a value below one shows no leading zero: 0.75 becomes ".75".
                // The point stands for the current culture's decimal separator.
                cellTemplate.Style.Format = "#######.#0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);
            }

            // --- View by Line Items ------------
            else if (chkViewByLineItems.Checked)
            {
                // Line item layout: hidden ID and order ID, then ticket number, date, a client or
                // seller name depending on the department, vehicle registration, product name and
                // amount.
                DataGridViewColumn newColumn = new DataGridViewColumn();
                newColumn.Name = "colID";
                newColumn.HeaderText = "ID";
                newColumn.DataPropertyName = "ID";
                DataGridViewTextBoxCell cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "########0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                newColumn.Visible = false;
                this.dgResulstView.Columns.Add(newColumn);

                // Order ID is kept hidden here and in the product layout. It is bound, so a row's
                // order can be read from its colOrderID cell.
                newColumn = new DataGridViewColumn();
                newColumn.Name = "colOrderID";
                newColumn.HeaderText = "Order ID";
                newColumn.DataPropertyName = "OrderID";
                cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "########0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                newColumn.Visible = false;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colTicketNumber";
                // The header text comes from the project's resources, so it follows the resource
                // culture, unlike the literal header strings used elsewhere in this method.
                newColumn.HeaderText = Properties.Resources.TicketNo;
                newColumn.DataPropertyName = "TicketNumber";
                cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "########0";
                newColumn.CellTemplate = cellTemplate;
                // Width is in pixels. This column sets no AutoSizeMode, so it inherits the grid's
                // AutoSizeColumnsMode, which decides whether this width is kept or overridden.
                newColumn.Width = 6;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colTicketDate";
                newColumn.HeaderText = Properties.Resources.Date;
                // Line items take their date from S2_DateTime, whereas the ticket layout below
                // binds Finished_DateTime to the same column name, colTicketDate.
                newColumn.DataPropertyName = "S2_DateTime";
                cellTemplate = new DataGridViewTextBoxCell();
                // This custom date format uses a 12-hour clock with an AM/PM designator and two
                // spaces between date and time, so a time of 14:05 shows as "02:05 PM". The / and
                // : are replaced by the current culture's date and time separators, and the format
                // only takes effect when the bound value is a DateTime.
                cellTemplate.Style.Format = "MM/dd/yyyy  hh:mm tt";
                newColumn.CellTemplate = cellTemplate;
                newColumn.Width = 18;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                // Alignment is set after the template is assigned to the column. It still takes
                // effect because the column holds this same template object, and the grid clones
                // it only as rows are created.
                cellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.dgResulstView.Columns.Add(newColumn);

                // The cast assumes a Department is selected in cmbDepartment. A selected item of
                // another type throws InvalidCastException, and with no selection the cast yields
                // null, so reading BusinessType throws NullReferenceException. Recycling centers
                // get a seller column instead of a client column.
                if (((Department)cmbDepartment.SelectedItem).BusinessType == BusinessTypes.RecyclingCenter)
                {
                    newColumn = new DataGridViewColumn();
                    // Both branches name the column colClientName, so code that finds the column
                    // by name gets it whichever department type is chosen. Only the header and the
                    // bound property, SellerName or ClientName, change.
                    newColumn.Name = "colClientName";
                    newColumn.HeaderText = "Seller Name";
                    newColumn.DataPropertyName = "SellerName";
                    newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    cellTemplate = new DataGridViewTextBoxCell();
                    newColumn.CellTemplate = cellTemplate;
                    newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                    this.dgResulstView.Columns.Add(newColumn);
                }
                else
                {
                    // For every other business type, the same colClientName column binds
                    // ClientName under a Client Name header.
                    newColumn = new DataGridViewColumn();
                    newColumn.Name = "colClientName";
                    newColumn.HeaderText = "Client Name";
                    newColumn.DataPropertyName = "ClientName";
                    newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    cellTemplate = new DataGridViewTextBoxCell();
                    newColumn.CellTemplate = cellTemplate;
                    newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                    this.dgResulstView.Columns.Add(newColumn);
                }
                newColumn = new DataGridViewColumn();
                newColumn.Name = "colVehicleRegNo";
                newColumn.HeaderText = "Vehicle Reg.No.";
                newColumn.DataPropertyName = "VehicleRegNo";
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cellTemplate = new DataGridViewTextBoxCell();
                // This numeric format only has an effect if VehicleRegNo holds a number; a
                // registration stored as text is shown unchanged.
                cellTemplate.Style.Format = "########0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                // Product name shares the leftover width with the client and vehicle columns,
                // while ticket number, date and amount keep their set widths.
                newColumn = new DataGridViewColumn();
                newColumn.Name = "colProductName";
                newColumn.HeaderText = "Product Name";
                newColumn.DataPropertyName = "ProductName";
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cellTemplate = new DataGridViewTextBoxCell();
                newColumn.CellTemplate = cellTemplate;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colAmount";
                newColumn.HeaderText = "Amount";
                // In this layout colAmount binds BaseAmount, while the other layouts bind
                // TicketAmount under the same column name. It also uses a fixed 70-pixel width
                // instead of Fill.
                newColumn.DataPropertyName = "BaseAmount";
                cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "#######.#0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.Width = 70;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);
            }

            // --- View by Products ------------
            else if (chkViewByProducts.Checked)
            {
                // In the product layout the only visible columns are product name, ticket count
                // and amount; the ID, order ID, product ID and reference number stay hidden.
                DataGridViewColumn newColumn = new DataGridViewColumn();
                newColumn.Name = "colID";
                newColumn.HeaderText = "ID";
                newColumn.DataPropertyName = "ID";
                DataGridViewTextBoxCell cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "########0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                newColumn.Visible = false;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colOrderID";
                newColumn.HeaderText = "Order ID";
                newColumn.DataPropertyName = "OrderID";
                cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "########0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                newColumn.Visible = false;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colProductID";
                newColumn.HeaderText = "Product ID";
                // colProductID binds the same ID property as colID, so both hidden cells of a row
                // hold the same value.
                newColumn.DataPropertyName = "ID";
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cellTemplate = new DataGridViewTextBoxCell();
                newColumn.CellTemplate = cellTemplate;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                newColumn.Visible = false;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colProductName";
                newColumn.HeaderText = "Product";
                // Here the product's name comes from the row's Name property, not ProductName as
                // in the line item and ticket layouts.
                newColumn.DataPropertyName = "Name";
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cellTemplate = new DataGridViewTextBoxCell();
                newColumn.CellTemplate = cellTemplate;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                // Unlike the customer and seller layouts, the product layout keeps the reference
                // number hidden.
                newColumn = new DataGridViewColumn();
                newColumn.Name = "colRefNo";
                newColumn.HeaderText = "Ref.No.";
                newColumn.DataPropertyName = "RefNo";
                cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "########0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                newColumn.Visible = false;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colNumberOfTickets";
                newColumn.HeaderText = "Ticket Count";
                newColumn.DataPropertyName = "NumberOfTickets";
                cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "######0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colAmount";
                newColumn.HeaderText = "Amount";
                newColumn.DataPropertyName = "TicketAmount";
                cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "#######.#0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);
            }

            // --- View by Projects ------------
            else if (chkViewByProjects.Checked)
            {
                // Project layout: hidden ID, client ID and reference number, then visible project
                // name, client name, first address line, order text, ticket count and amount.
                DataGridViewColumn newColumn = new DataGridViewColumn();
                newColumn.Name = "colID";
                newColumn.HeaderText = "ID";
                newColumn.DataPropertyName = "ID";
                DataGridViewTextBoxCell cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "########0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                newColumn.Visible = false;
                this.dgResulstView.Columns.Add(newColumn);

                // Client ID stays hidden and unformatted. It is kept in each row so the project's
                // client can be read by column name.
                newColumn = new DataGridViewColumn();
                newColumn.Name = "colClientID";
                newColumn.HeaderText = "Client ID";
                newColumn.DataPropertyName = "ClientID";
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cellTemplate = new DataGridViewTextBoxCell();
                newColumn.CellTemplate = cellTemplate;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                newColumn.Visible = false;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colName";
                newColumn.HeaderText = "Project Name";
                newColumn.DataPropertyName = "Name";
                cellTemplate = new DataGridViewTextBoxCell();
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colClientName";
                newColumn.HeaderText = "Client Name";
                newColumn.DataPropertyName = "ClientName";
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cellTemplate = new DataGridViewTextBoxCell();
                newColumn.CellTemplate = cellTemplate;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colRefNo";
                newColumn.HeaderText = "Ref.No.";
                newColumn.DataPropertyName = "RefNo";
                cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "########0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                newColumn.Visible = false;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colAddress1";
                newColumn.HeaderText = "Address";
                newColumn.DataPropertyName = "Address1";
                cellTemplate = new DataGridViewTextBoxCell();
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colOrderTxt";
                newColumn.HeaderText = "Text";
                newColumn.DataPropertyName = "OrderTxt";
                cellTemplate = new DataGridViewTextBoxCell();
                newColumn.CellTemplate = cellTemplate;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.dgResulstView.Columns.Add(newColumn);

                
                // Ticket count followed by amount closes the customer, product, project, seller
                // and vehicle layouts; the line item and ticket layouts have no count column.
                newColumn = new DataGridViewColumn();
                newColumn.Name = "colNumberOfTickets";
                newColumn.HeaderText = "Ticket Count";
                newColumn.DataPropertyName = "NumberOfTickets";
                cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "######0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colAmount";
                newColumn.HeaderText = "Amount";
                newColumn.DataPropertyName = "TicketAmount";
                cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "#######.#0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);
            }

            // --- View by Sellers ------------
            else if (chkViewBySellers.Checked)
            {
                // The seller layout uses the same columns, names, formats and bindings as the
                // customer layout above.
                DataGridViewColumn newColumn = new DataGridViewColumn();
                newColumn.Name = "colID";
                newColumn.HeaderText = "ID";
                newColumn.DataPropertyName = "ID";
                DataGridViewTextBoxCell cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "########0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                newColumn.Visible = false;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colRefNo";
                newColumn.HeaderText = "Ref.No.";
                newColumn.DataPropertyName = "RefNo";
                cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "########0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colName";
                newColumn.HeaderText = "Name";
                newColumn.DataPropertyName = "Name";
                cellTemplate = new DataGridViewTextBoxCell();
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colAddress";
                newColumn.HeaderText = "Address";
                newColumn.DataPropertyName = "Address1";
                cellTemplate = new DataGridViewTextBoxCell();
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colNumberOfTickets";
                newColumn.HeaderText = "Ticket Count";
                newColumn.DataPropertyName = "NumberOfTickets";
                cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "######0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colAmount";
                newColumn.HeaderText = "Amount";
                newColumn.DataPropertyName = "TicketAmount";
                cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "#######.#0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);
            }

            // --- View by Vehicles ------------
            else if (chkViewByVehicles.Checked)
            {
                // Vehicle layout: hidden ID, vehicle ID and reference number, then registration,
                // driver, ticket count and amount.
                DataGridViewColumn newColumn = new DataGridViewColumn();
                newColumn.Name = "colID";
                newColumn.HeaderText = "ID";
                newColumn.DataPropertyName = "ID";
                DataGridViewTextBoxCell cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "########0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                newColumn.Visible = false;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                // Vehicle ID is hidden and unformatted, kept in each row next to the record ID.
                newColumn.Name = "colVehicleID";
                newColumn.HeaderText = "Vehicle ID";
                newColumn.DataPropertyName = "VehicleID";
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cellTemplate = new DataGridViewTextBoxCell();
                newColumn.CellTemplate = cellTemplate;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                newColumn.Visible = false;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                // Here colName holds the registration from RegNo, and colClientName below holds
                // the driver from Name, so code reading these cells by name gets vehicle data in
                // this view.
                newColumn.Name = "colName";
                newColumn.HeaderText = "Vehicle Reg.No.";
                newColumn.DataPropertyName = "RegNo";
                cellTemplate = new DataGridViewTextBoxCell();
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colClientName";
                newColumn.HeaderText = "Driver";
                newColumn.DataPropertyName = "Name";
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cellTemplate = new DataGridViewTextBoxCell();
                newColumn.CellTemplate = cellTemplate;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colRefNo";
                newColumn.HeaderText = "Ref.No.";
                newColumn.DataPropertyName = "RefNo";
                cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "########0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                newColumn.Visible = false;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colNumberOfTickets";
                newColumn.HeaderText = "Ticket Count";
                newColumn.DataPropertyName = "NumberOfTickets";
                cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "######0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colAmount";
                newColumn.HeaderText = "Amount";
                newColumn.DataPropertyName = "TicketAmount";
                cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "#######.#0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);
            }

            // --- View by Tickets (Normal Mode) ------------
            else
            {
                // Ticket layout, used when no view check box is checked. ID, Status, CreditFromID
                // and ClientID are bound but hidden, ahead of the visible ticket number, date,
                // names, vehicle, product and amounts.
                DataGridViewColumn newColumn = new DataGridViewColumn();
                newColumn.Name = "colID";
                newColumn.HeaderText = "ID";
                newColumn.DataPropertyName = "ID";
                DataGridViewTextBoxCell cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "########0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                newColumn.Visible = false;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colStatus";
                newColumn.HeaderText = "Status";
                // Status and CreditFromID are hidden yet bound, so their values stay available in
                // each row's cells for code that reads them by column name.
                newColumn.DataPropertyName = "Status";
                cellTemplate = new DataGridViewTextBoxCell();
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                newColumn.Visible = false;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colCreditFromID";
                newColumn.HeaderText = "Credit";
                newColumn.DataPropertyName = "CreditFromID";
                cellTemplate = new DataGridViewTextBoxCell();
                newColumn.CellTemplate = cellTemplate;
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                newColumn.Visible = false;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colTicketNumber";
                newColumn.HeaderText = Properties.Resources.TicketNo;
                // The ticket number shown here comes from DepRunningNo, whereas the line item
                // layout binds TicketNumber under the same column name.
                newColumn.DataPropertyName = "DepRunningNo";
                cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "########0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.Width = 6;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                // Client ID is hidden in the ticket layout as well; in the project layout the same
                // column name binds the same ClientID property.
                newColumn.Name = "colClientID";
                newColumn.HeaderText = "Client ID";
                newColumn.DataPropertyName = "ClientID";
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cellTemplate = new DataGridViewTextBoxCell();
                newColumn.CellTemplate = cellTemplate;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                newColumn.Visible = false;
                this.dgResulstView.Columns.Add(newColumn);


                // The ticket date uses Finished_DateTime with the same 12-hour format, 18-pixel
                // width and right alignment as the line item date.
                newColumn = new DataGridViewColumn();
                newColumn.Name = "colTicketDate";
                newColumn.HeaderText = Properties.Resources.Date;
                newColumn.DataPropertyName = "Finished_DateTime";
                cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "MM/dd/yyyy  hh:mm tt";
                newColumn.CellTemplate = cellTemplate;
                newColumn.Width = 18;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                cellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.dgResulstView.Columns.Add(newColumn);

                // This uses the same Department cast as above and needs a Department to be
                // selected. Recycling centers show the supplier name under a Seller Name header;
                // other departments show client name and then project name.
                if (((Department)cmbDepartment.SelectedItem).BusinessType==BusinessTypes.RecyclingCenter)
                {
                    newColumn = new DataGridViewColumn();
                    newColumn.Name = "colClientName";
                    newColumn.HeaderText = "Seller Name";
                    // This binds SupplierName, not the SellerName used by the line item layout,
                    // even though the header text is the same.
                    newColumn.DataPropertyName = "SupplierName";
                    newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    cellTemplate = new DataGridViewTextBoxCell();
                    newColumn.CellTemplate = cellTemplate;
                    newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                    this.dgResulstView.Columns.Add(newColumn);
                }
                else
                {    
                    newColumn = new DataGridViewColumn();
                    newColumn.Name = "colClientName";
                    newColumn.HeaderText = "Client Name";
                    newColumn.DataPropertyName = "ClientName";
                    newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    cellTemplate = new DataGridViewTextBoxCell();
                    newColumn.CellTemplate = cellTemplate;
                    newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                    this.dgResulstView.Columns.Add(newColumn);

                    // Project name appears only for departments that are not recycling centers,
                    // right after client name.
                    newColumn = new DataGridViewColumn();
                    newColumn.Name = "colProjectName";
                    newColumn.HeaderText = "Project Name";
                    newColumn.DataPropertyName = "ProjectName";
                    newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    cellTemplate = new DataGridViewTextBoxCell();
                    newColumn.CellTemplate = cellTemplate;
                    newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                    this.dgResulstView.Columns.Add(newColumn);
                }
                // From here the ticket layout repeats the vehicle and product columns of the line
                // item layout, with the same names, formats and bindings.
                newColumn = new DataGridViewColumn();
                newColumn.Name = "colVehicleRegNo";
                newColumn.HeaderText = "Vehicle Reg.No.";
                newColumn.DataPropertyName = "VehicleRegNo";
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cellTemplate = new DataGridViewTextBoxCell();
                cellTemplate.Style.Format = "########0";
                newColumn.CellTemplate = cellTemplate;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

                newColumn = new DataGridViewColumn();
                newColumn.Name = "colProductName";
                newColumn.HeaderText = "Product Name";
                newColumn.DataPropertyName = "ProductName";
                newColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cellTemplate = new DataGridViewTextBoxCell();
                newColumn.CellTemplate = cellTemplate;
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgResulstView.Columns.Add(newColumn);

				// The business type is read a second time to pick the amount columns. Recycling
				// centers get separate cash and check amounts before the ticket amount, and other
				// departments get only the ticket amount. In both cases that last column is named
				// colAmount and binds TicketAmount.
				if (((Department)cmbDepartment.SelectedItem).BusinessType==BusinessTypes.RecyclingCenter){
					newColumn = new DataGridViewColumn();
                    newColumn.Name = "colCashAmount";
                    newColumn.HeaderText = "Cash Amount";
                    // The cash and check amounts use the same two-decimal format and fixed
                    // 70-pixel width as the ticket amount.
                    newColumn.DataPropertyName = "AmountPaidCash";
                    cellTemplate = new DataGridViewTextBoxCell();
                    cellTemplate.Style.Format = "#######.#0";
                    newColumn.CellTemplate = cellTemplate;
                    newColumn.Width = 70;
                    newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                    this.dgResulstView.Columns.Add(newColumn);
                    
                    newColumn = new DataGridViewColumn();
                    newColumn.Name = "colCheckAmount";
                    newColumn.HeaderText = "Check Amount";
                    newColumn.DataPropertyName = "AmountPaidCheck";
                    cellTemplate = new DataGridViewTextBoxCell();
                    cellTemplate.Style.Format = "#######.#0";
                    newColumn.CellTemplate = cellTemplate;
                    newColumn.Width = 70;
                    newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                    this.dgResulstView.Columns.Add(newColumn);

                    // The ticket amount comes last, so a recycling ticket row reads cash, check,
                    // then ticket amount from left to right.
                    newColumn = new DataGridViewColumn();
                    newColumn.Name = "colAmount";
                    newColumn.HeaderText = "Amount";
                    newColumn.DataPropertyName = "TicketAmount";
                    cellTemplate = new DataGridViewTextBoxCell();
                    cellTemplate.Style.Format = "#######.#0";
                    newColumn.CellTemplate = cellTemplate;
                    newColumn.Width = 70;
                    newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                    this.dgResulstView.Columns.Add(newColumn);
				} else {
	                // Other departments get a single amount column with the same name, binding,
	                // format and width as the recycling one, so code reading colAmount does not
	                // depend on the department type.
	                newColumn = new DataGridViewColumn();
                    newColumn.Name = "colAmount";
                    newColumn.HeaderText = "Amount";
                    newColumn.DataPropertyName = "TicketAmount";
                    cellTemplate = new DataGridViewTextBoxCell();
                    cellTemplate.Style.Format = "#######.#0";
                    newColumn.CellTemplate = cellTemplate;
                    newColumn.Width = 70;
                    newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                    this.dgResulstView.Columns.Add(newColumn);
				}
            }
            // ResumeLayout(true) runs any pending layout of the grid, and Refresh repaints it at
            // once, so the new column set is drawn without waiting for the next paint message.
            dgResulstView.ResumeLayout(true);
            dgResulstView.Refresh();
        }
    }
}
