/*
 * Runs the selector's toolbar actions on the records picked in the list: printing order tickets,
 * finishing orders, copying price lists, adjusting prices, merging records, setting one field on
 * many records and choosing the list's columns. Each handler reads SelectedObjects, checks that it
 * fits the current m_objectType, and in most cases asks the user first through a dialog built in
 * code. Writes that touch several records run between Engine.BeginTransaction and
 * CommitTransaction, and any exception rolls them back and is shown in a message box. Most
 * handlers end with FindObjects so the list is reloaded. m_SystemColumns keeps the id and
 * record-tracking columns out of copies and batch changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
    public partial class SelectorControl : UserControl, IUICustomize
    {
        // Columns a copy or a batch change never takes over.
        private static readonly string[] m_SystemColumns = { "id", "recordversion", "recordcreated", "recordedited", "recorddeleted", "refno" };

        /// <summary>
        /// Compares the lower-cased name with the list, so "ID" and "RecordVersion" both match; the
        /// name must not be null.
        /// </summary>
        private static bool IsSystemColumn(string name)
        {
            return Array.IndexOf(m_SystemColumns, name.ToLower()) >= 0;
        }

        #region Print / Finish (orders)

        /// <summary>
        /// Prints the ticket of each selected order: with its department's TicketTemplate, a
        /// report template (*.mrt) goes through the ticket viewer, a text template through the
        /// text printer, on the department's printer.
        /// </summary>
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            List<PersistentObject> selected = SelectedObjects;
            // Returns without any message unless the list shows orders.
            if (selected == null || !(m_objectType == Editors.OrdersView || m_objectType == Editors.Orders)) return;
            foreach (PersistentObject obj in selected)
            {
                Order order = obj as Order;
                if (order == null) continue;
                // Both settings are looked up for each order's own department, so one selection
                // can print through different templates and printers.
                string template = DBAccess.GetAppSetting("TicketTemplate", string.Empty, null, order.Department).Value;
                string printer = DBAccess.GetAppSetting("printerName", string.Empty, null, order.Department).Value;
                // An order whose department has no template is skipped without a message.
                if (string.IsNullOrEmpty(template)) continue;
                // The extension check ignores case, so "Ticket.MRT" also goes to the viewer.
                if (template.ToLower().EndsWith(".mrt"))
                {
                    OrderTicketViewer viewer = new OrderTicketViewer();
                    viewer.Registered = ManagerLibrary.LicenseManagerEx.Purchased > 0;
                    viewer.Order = order;
                    viewer.Printer = printer;
                    viewer.MustPrint = true;
                    viewer.TicketTemplatePath = template;
                    viewer.Copies = 1;
                    // For an order with running number 12 and registration AB123 the caption is
                    // "[12] AB123".
                    viewer.Text = viewer.TabText = "[" + order.DepRunningNo.ToString() + "] " + order.VehicleRegNo;
                    viewer.ShowReport();
                    // Each order gets its own viewer, which is disposed as soon as its report has
                    // been shown.
                    viewer.Dispose();
                }
                else
                    new OrderPrint(order).PrintOrder(template, printer);
            }
        }

        /// <summary>
        /// Finishes the selected orders that have all their weighings (status Closed, finish time
        /// and user); the others are left and counted in the message.
        /// </summary>
        private void tsbFinsih_Click(object sender, EventArgs e)
        {
            List<PersistentObject> selected = SelectedObjects;
            if (selected == null) return;
            int finished = 0, skipped = 0;
            foreach (PersistentObject obj in selected)
            {
                Order order = obj as Order;
                // Orders that are already closed are counted neither as finished nor as skipped.
                if (order == null || order.Status == OrderStatuses.Closed) continue;
                if (!order.IsValidToClose)
                {
                    skipped++;
                    continue;
                }
                order.Status = OrderStatuses.Closed;
                order.Finish_DateTime = DateTime.Now;
                order.FinishedById = EDLibrary.CurrentUser;
                // An order whose Write returns false is counted in neither total.
                if (order.Write()) finished++;
            }
            // The message appears only when something was skipped, for example "3 finished, 2 not
            // finished" from the resource texts.
            if (skipped > 0)
                MessageBox.Show(finished.ToString() + " " + Properties.Resources.Finished + ", " + skipped.ToString() + " " + Properties.Resources.NotFinished, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
            FindObjects();
        }

        #endregion

        #region Copy / Adjust (price lists and products)

        /// <summary>Copies each selected price list with its details as a new list.</summary>
        private void tsbCopy_Click(object sender, EventArgs e)
        {
            List<PersistentObject> selected = SelectedObjects;
            // Only price lists can be copied; for other types the button does nothing.
            if (selected == null || m_objectType != Editors.PriceLists) return;
            foreach (PersistentObject obj in selected)
            {
                PriceList source = obj as PriceList;
                if (source == null) continue;
                PriceList copy = new PriceList();
                // Every non-system column is copied, so the new list gets its own id and
                // record-tracking values.
                CopyColumns(source, copy);
                // A list named "Retail" is copied as "Retail (2)"; copying it again gives a second
                // "Retail (2)", because the suffix is not counted up.
                copy.Name = source.Name + " (2)";
                copy.RefNo = copy.RefNo;
                try
                {
                    // Each list is copied with its details in its own transaction, so lists copied
                    // before a failing one stay committed.
                    Engine.BeginTransaction();
                    // A false return from Write becomes an exception, so the catch rolls back the
                    // list and any details already written.
                    if (!copy.Write()) throw new Exception(Properties.Resources.Error);
                    // Deleted details are left out, and ordering by ID writes the copies in the
                    // same order as the source details.
                    foreach (DataRow row in EDLibrary.ReadTable("SELECT ID FROM PriceListDetails WHERE RecordDeleted = 0 AND PriceListID = @p0 ORDER BY ID", source.ID).Rows)
                    {
                        PriceListDetail detail = new PriceListDetail();
                        // The detail is read in full so that CopyColumns sees all of its columns.
                        detail.Read(Convert.ToInt32(row[0]));
                        PriceListDetail detailCopy = new PriceListDetail();
                        CopyColumns(detail, detailCopy);
                        // CopyColumns also copied the source list's link, so it is set to the new
                        // list afterwards.
                        detailCopy.PriceList = copy;
                        if (!detailCopy.Write()) throw new Exception(Properties.Resources.Error);
                    }
                    Engine.CommitTransaction();
                }
                catch (Exception ex)
                {
                    Engine.RollbackTransaction();
                    MessageBox.Show(ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // After a failure the remaining lists are not copied, and the list is not
                    // reloaded.
                    return;
                }
            }
            FindObjects();
        }

        /// <summary>
        /// Copies values by column name, so the target must have every non-system column of the
        /// source.
        /// </summary>
        private static void CopyColumns(PersistentObject from, PersistentObject to)
        {
            foreach (Column column in from.Columns)
                if (!IsSystemColumn(column.ColumnName))
                    to[column.ColumnName].Value = column.Value;
        }

        /// <summary>
        /// Raises or lowers by a percentage the unit price of the selected products, or every
        /// price of the selected price lists (lists marked "no price adjust" are left).
        /// </summary>
        private void tsbAdjust_Click(object sender, EventArgs e)
        {
            List<PersistentObject> selected = SelectedObjects;
            if (selected == null || selected.Count == 0) return;

            // A null result means the dialog was cancelled, the input was invalid or the user
            // declined the confirmation.
            PriceAdjuster adjuster = AskAdjustment();
            if (adjuster == null) return;

            try
            {
                // One transaction covers the whole selection, so a single failed write undoes
                // every price already changed.
                Engine.BeginTransaction();
                foreach (PersistentObject obj in selected)
                {
                    // Selected records that are neither products nor price lists are passed over.
                    if (obj is Product)
                    {
                        Product product = obj as Product;
                        // The same adjuster is reused for every price: unitPrice is set first, and
                        // AdjustedPrice is read after it.
                        adjuster.unitPrice = product.UnitPrice;
                        product.UnitPrice = adjuster.AdjustedPrice;
                        if (!product.Write()) throw new Exception(Properties.Resources.Error);
                    }
                    else if (obj is PriceList && !(obj as PriceList).NoPriceAdjust)
                    {
                        foreach (DataRow row in EDLibrary.ReadTable("SELECT ID FROM PriceListDetails WHERE RecordDeleted = 0 AND PriceListID = @p0", obj.ID).Rows)
                        {
                            PriceListDetail detail = new PriceListDetail();
                            detail.Read(Convert.ToInt32(row[0]));
                            adjuster.unitPrice = detail.Value;
                            detail.Value = adjuster.AdjustedPrice;
                            if (!detail.Write()) throw new Exception(Properties.Resources.Error);
                        }
                    }
                }
                Engine.CommitTransaction();
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                MessageBox.Show(ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The list is reloaded after a rollback as well, so it shows the prices that were
            // kept.
            FindObjects();
        }

        /// <summary>The percentage and direction of a price change, or null when cancelled.</summary>
        private PriceAdjuster AskAdjustment()
        {
            // The form and its child controls are disposed when the using block ends.
            using (Form dialog = new Form())
            {
                dialog.Text = tsbAdjust.Text;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MinimizeBox = dialog.MaximizeBox = false;
                dialog.ClientSize = new Size(260, 110);
                ComboBox cmbType = new ComboBox { Location = new Point(12, 12), Width = 50, DropDownStyle = ComboBoxStyle.DropDownList };
                cmbType.Items.AddRange(new object[] { "+", "-" });
                // The direction starts at "+", which raises the prices.
                cmbType.SelectedIndex = 0;
                TextBox txtPercent = new TextBox { Location = new Point(70, 12), Width = 100 };
                Label lblPercent = new Label { Text = "%", Location = new Point(175, 15), AutoSize = true };
                Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(92, 70), Width = 75 };
                Button btnCancel = new Button { Text = Properties.Resources.Cancel, DialogResult = DialogResult.Cancel, Location = new Point(173, 70), Width = 75 };
                dialog.Controls.AddRange(new Control[] { cmbType, txtPercent, lblPercent, btnOK, btnCancel });
                dialog.AcceptButton = btnOK;
                dialog.CancelButton = btnCancel;
                if (dialog.ShowDialog(this) != DialogResult.OK) return null;

                PriceAdjuster adjuster = new PriceAdjuster();
                // The trimmed text is parsed by the adjuster; invalid input returns null below
                // without any message.
                adjuster.SetInputValue(txtPercent.Text.Trim());
                adjuster.adjustmentType = cmbType.SelectedIndex == 0 ? AdjustmentType.Add : AdjustmentType.Subtract;
                if (!adjuster.hasValidInput) return null;
                // The question joins the direction, the percentage and " %?"; any answer except
                // Yes cancels the adjustment.
                if (MessageBox.Show(adjuster.AdjustmentDisplayType + adjuster.AdjustmentDisplayPercent.ToString() + " %?", dialog.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return null;
                return adjuster;
            }
        }

        #endregion

        #region Merge / batch data amending

        /// <summary>
        /// Merges the selected clients, vehicles or products into the first selected one (users
        /// with the UserAllowMerge setting): the weighings that name one of the others are pointed
        /// at it, and the others are deleted.
        /// </summary>
        private void tsbMerge_Click(object sender, EventArgs e)
        {
            List<PersistentObject> selected = SelectedObjects;
            if (selected == null || selected.Count < 2) return;
            // The setting is read for the current user; without it the merge returns silently.
            if (!Convert.ToBoolean(DBAccess.GetAppSetting("UserAllowMerge", false, null, null, EDLibrary.CurrentUser).Value)) return;

            string[] statements;
            // Each statement takes the kept record's id as @p0 and the id of the record being
            // merged away as @p1; a client's id is replaced in the client, supplier and haulier
            // columns of the orders.
            switch (m_objectType)
            {
                case Editors.Clients:
                    statements = new string[] {
                        "UPDATE Orders SET ClientID = @p0 WHERE ClientID = @p1",
                        "UPDATE Orders SET SupplierID = @p0 WHERE SupplierID = @p1",
                        "UPDATE Orders SET HaulierID = @p0 WHERE HaulierID = @p1" };
                    break;
                case Editors.Vehicles:
                    statements = new string[] { "UPDATE Orders SET VehicleID = @p0 WHERE VehicleID = @p1" };
                    break;
                case Editors.Products:
                    statements = new string[] { "UPDATE OrderLines SET ProductID = @p0 WHERE ProductID = @p1" };
                    break;
                default:
                    return;
            }

            // The first selected record survives, so the order of SelectedObjects decides which
            // record is kept.
            PersistentObject keep = selected[0];
            // No is the default button; merging into X with two others asks "Merge: X (2)?", using
            // the button text.
            if (MessageBox.Show(tsbMerge.Text + ": " + keep.ToString() + " (" + (selected.Count - 1).ToString() + ")?", tsbMerge.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

            try
            {
                // The updates and deletions for all records share one transaction, so any failure
                // leaves every record as it was.
                Engine.BeginTransaction();
                // Starts at 1 so the kept record is neither updated nor deleted.
                for (int i = 1; i < selected.Count; i++)
                {
                    foreach (string sql in statements)
                        EDLibrary.ReadTable(sql, keep.ID, selected[i].ID);
                    // Each record is deleted only after its orders have been pointed at the kept
                    // record.
                    selected[i].Delete();
                }
                Engine.CommitTransaction();
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                MessageBox.Show(ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            FindObjects();
        }

        /// <summary>
        /// Sets one field to one value on every selected record (the field is picked from the
        /// record's columns), with the change logged per record.
        /// </summary>
        private void tsbBatchDataAmending_Click(object sender, EventArgs e)
        {
            List<PersistentObject> selected = SelectedObjects;
            if (selected == null || selected.Count == 0) return;

            using (Form dialog = new Form())
            {
                dialog.Text = tsbBatchDataAmending.Text;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MinimizeBox = dialog.MaximizeBox = false;
                dialog.ClientSize = new Size(320, 110);
                ComboBox cmbColumn = new ComboBox { Location = new Point(12, 12), Width = 296, DropDownStyle = ComboBoxStyle.DropDownList };
                // The column names offered come from the first selected record, so the other
                // selected records need columns with the same names.
                foreach (Column column in selected[0].Columns)
                    if (!IsSystemColumn(column.ColumnName)) cmbColumn.Items.Add(column.ColumnName);
                TextBox txtValue = new TextBox { Location = new Point(12, 40), Width = 296 };
                Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(152, 75), Width = 75 };
                Button btnCancel = new Button { Text = Properties.Resources.Cancel, DialogResult = DialogResult.Cancel, Location = new Point(233, 75), Width = 75 };
                dialog.Controls.AddRange(new Control[] { cmbColumn, txtValue, btnOK, btnCancel });
                dialog.AcceptButton = btnOK;
                dialog.CancelButton = btnCancel;
                // Pressing OK without choosing a column closes the dialog with no change and no
                // reload.
                if (dialog.ShowDialog(this) != DialogResult.OK || cmbColumn.SelectedItem == null) return;

                string columnName = cmbColumn.SelectedItem.ToString();
                try
                {
                    Engine.BeginTransaction();
                    foreach (PersistentObject obj in selected)
                    {
                        Column column = obj[columnName];
                        // Empty text on a column that allows null stores DBNull; on a non-null Int
                        // column, "" reaches Convert.ToInt32, which throws, and the whole batch is
                        // rolled back.
                        column.Value = string.IsNullOrEmpty(txtValue.Text) && column.AllowNull ? DBNull.Value : ConvertValue(txtValue.Text, column.ColumnType);
                        // The changes are taken before Write, and the log is written only after
                        // the record itself has been saved.
                        ChangeLog changes = BOLibrary.GetObjectChanges(obj);
                        if (!obj.Write()) throw new Exception(Properties.Resources.Error);
                        if (changes != null) changes.Write();
                    }
                    Engine.CommitTransaction();
                }
                catch (Exception ex)
                {
                    Engine.RollbackTransaction();
                    MessageBox.Show(ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            FindObjects();
        }

        /// <summary>
        /// Parses the text with the Convert methods in the current culture. For Bit, only "1" or
        /// "true" in any case gives true, so "yes" gives false. Any other type keeps the text as it
        /// is.
        /// </summary>
        private static object ConvertValue(string text, SqlDbType type)
        {
            switch (type)
            {
                case SqlDbType.Int: case SqlDbType.SmallInt: case SqlDbType.TinyInt: return Convert.ToInt32(text);
                case SqlDbType.BigInt: return Convert.ToInt64(text);
                case SqlDbType.Decimal: case SqlDbType.Money: case SqlDbType.Float: case SqlDbType.Real: return Convert.ToDecimal(text);
                case SqlDbType.Bit: return text == "1" || text.Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase);
                case SqlDbType.DateTime: case SqlDbType.SmallDateTime: case SqlDbType.Date: case SqlDbType.DateTime2: return Convert.ToDateTime(text);
                default: return text;
            }
        }

        #endregion

        #region Columns

        /// <summary>
        /// Picks the list's columns from the columns the object type offers; the choice is kept as
        /// the selector's column layout.
        /// </summary>
        private void columnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The column layout is created on first use and then kept for later calls.
            if (m_SelectorColumns == null)
                m_SelectorColumns = new SelectorColumns(m_objectType, dgList);

            using (Form dialog = new Form())
            {
                dialog.Text = columnsToolStripMenuItem.Text.Replace("...", string.Empty);
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MinimizeBox = dialog.MaximizeBox = false;
                dialog.ClientSize = new Size(260, 360);
                CheckedListBox lstColumns = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                // The offered columns are the defaults plus any current column whose ColumnType is
                // not among them, so nothing currently shown is missing from the list.
                List<SelectorColumn> offered = new List<SelectorColumn>(m_SelectorColumns.DefaultColumns);
                foreach (SelectorColumn column in m_SelectorColumns.CurrentColumns)
                    if (!offered.Exists(c => c.ColumnType == column.ColumnType)) offered.Add(column);
                foreach (SelectorColumn column in offered)
                    lstColumns.Items.Add(column.ColumnType, m_SelectorColumns.CurrentColumns.Exists(c => c.ColumnType == column.ColumnType));
                Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
                Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(92, 6), Width = 75 };
                Button btnCancel = new Button { Text = Properties.Resources.Cancel, DialogResult = DialogResult.Cancel, Location = new Point(173, 6), Width = 75 };
                buttons.Controls.Add(btnOK);
                buttons.Controls.Add(btnCancel);
                dialog.Controls.Add(lstColumns);
                dialog.Controls.Add(buttons);
                dialog.AcceptButton = btnOK;
                dialog.CancelButton = btnCancel;
                if (dialog.ShowDialog(this) != DialogResult.OK) return;

                // Kept columns stay in their order; newly ticked ones are added at the end.
                List<SelectorColumn> current = new List<SelectorColumn>();
                foreach (SelectorColumn column in m_SelectorColumns.CurrentColumns)
                    if (lstColumns.CheckedItems.Contains(column.ColumnType)) current.Add(column);
                foreach (SelectorColumn column in offered)
                    if (lstColumns.CheckedItems.Contains(column.ColumnType) && !current.Exists(c => c.ColumnType == column.ColumnType))
                        current.Add(new SelectorColumn(column.ColumnType, column.ColumnWidth));
                // If every column is unticked, the layout stays as it was.
                if (current.Count == 0) return;

                // The current columns are replaced in place, the grid is refreshed, the layout is
                // saved and then the list is reloaded.
                m_SelectorColumns.CurrentColumns.Clear();
                m_SelectorColumns.CurrentColumns.AddRange(current);
                m_SelectorColumns.Refresh();
                m_SelectorColumns.Save();
                FindObjects();
            }
        }

        #endregion
    }
}
