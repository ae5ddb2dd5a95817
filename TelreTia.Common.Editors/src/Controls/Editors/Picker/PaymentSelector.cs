/*
 * Lists invoices or orders and their payment state from a database view, lets the user filter and
 * expand them, and records new payments against the selected rows. GetInstance keeps one shared
 * form, and every filter control ends in GetData(GetCriteria(...)), which rebinds the grid and
 * reloads the cached PaymentDetails rows. Clicking the first cell of a row overlays an
 * ObjectRelationalPaymentsControl under it, tracked by paymentListIndex, and an external
 * VScrollBar drives which row is shown first. Pay Now combines the selected rows and the checked
 * payment types held in a BitArray, asks PaymentAmountForm for amounts, and
 * CreatePaymentForInvoices or CreatePaymentForOrders writes Payment and PaymentDetails records
 * before statuses are updated and the grid reloaded.
 */
using CommonTools;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.BusinessObjects.Attributes;
using TelreTia.Common.BusinessObjects.Extensions;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TelreTia.Common.Editors.Controls.Editors.Picker
{
    public partial class PaymentSelector : Form
    {
        /// <summary>
        /// Shared instance handed out by the GetInstance overloads; PaymentSelector_FormClosed sets
        /// it back to null so the next call builds a new form.
        /// </summary>
        private static PaymentSelector paymentSelector;
        /// <summary>
        /// The one expanded payment panel at a time; it is added to the form's own Controls, not
        /// the grid, and is removed and disposed whenever the grid is rebuilt or reloaded.
        /// </summary>
        private ObjectRelationalPaymentsControl detailControl;
        /// <summary>
        /// Wraps the first table of the last query; it is replaced on every GetData call.
        /// </summary>
        private BindingSource bs;

        /// <summary>
        /// Every PaymentDetails row tied to an order (or to an invoice, depending on document
        /// type), loaded without the date or status filters; CellClick picks from it the payments
        /// of one document.
        /// </summary>
        private List<PaymentDetails> paymentDetails = new List<PaymentDetails>();
        /// <summary>
        /// Row index of the expanded row, or -1 when no row is expanded; CellClick and
        /// PaymentSelector_Scroll use it to collapse the open row before doing anything else.
        /// </summary>
        private int paymentListIndex = -1;

        /// <summary>
        /// One bit per payment type, sized to the number of PaymentTypes values minus one; a type
        /// with integer value v is stored at index Length - v, so value 1 sits at the highest
        /// index.
        /// </summary>
        private BitArray paymentTypes = new BitArray(Enum.GetValues(typeof(PaymentTypes)).Length - 1);

        /// <summary>
        /// Defaults the filters, builds the columns and loads data before the combo handlers are
        /// attached, so setting the initial indexes here does not trigger extra reloads.
        /// </summary>
        public PaymentSelector()
        {
            this.InitializeComponent();

            // The range runs from the first of the current month to today: on the 17th, Day - 1 is
            // 16 and subtracting 16 days gives the 1st.
            dtpTo.Value = DateTime.Now.Date;
            dtpFrom.Value = DateTime.Now.Date.AddDays((-1 * (DateTime.Now.Day - 1)));
            cmbDocumentType.SelectedIndex = 0;
            cmbDocumentStatus.SelectedIndex = 0;
            this.SetupDataGrid();
            // SetupDataGrid must run before GetData, because the grid's AutoGenerateColumns is
            // turned off there and only the declared columns bind to the view's fields.
            this.GetData(this.GetCriteria());
            // From here on, each change of either combo box rebuilds or reloads the grid.
            this.cmbDocumentType.SelectedIndexChanged += cmbDocumentType_SelectedIndexChanged;
            this.cmbDocumentStatus.SelectedIndexChanged += cmbDocumentStatus_SelectedIndexChanged;
            this.MouseWheel += PaymentSelector_MouseWheel;
            this.txtQuickSearch.GotFocus += TxtQuickSearch_GotFocus;
            this.txtQuickSearch.LostFocus += TxtQuickSearch_LostFocus;
        }

        /// <summary>
        /// Returns the shared form, creating it on first use; the caller decides how to show it.
        /// </summary>
        public static PaymentSelector GetInstance()
        {
            if (paymentSelector == null)
                paymentSelector = new PaymentSelector();

            return paymentSelector;
        }

        /// <summary>
        /// Opens the shared form on orders, chooses the paid or unpaid filter from the order's
        /// payment status and narrows the list to that order's number. Each SelectedIndex change
        /// fires its combo handler and so its own reload, before the final GetData with the
        /// quick-search text.
        /// </summary>
        public static PaymentSelector GetInstance(Order order)
        {
            if (paymentSelector == null)
                paymentSelector = new PaymentSelector();

            // Index 1 of cmbDocumentType is "Order" and index 0 is "Invoice", as filled in by
            // InitializeComponent.
            paymentSelector.cmbDocumentType.SelectedIndex = 1;

            // Authorized and Paid orders are listed under the second status entry, which
            // GetCriteria turns into PaidStatus in ('Paid', 'Authorized'); every other status uses
            // the unpaid list.
            if (order.PaymentStatus == OrderPaymentStatus.Authorized || order.PaymentStatus == OrderPaymentStatus.Paid)
                paymentSelector.cmbDocumentStatus.SelectedIndex = 1;
            else
                paymentSelector.cmbDocumentStatus.SelectedIndex = 0;

            // Wrapping the number in double quotes makes GetCriteria search for that exact
            // ObjectDocNum rather than a prefix; the black fore colour marks the text as real
            // input instead of the grey placeholder.
            paymentSelector.txtQuickSearch.Text = "\"" + order.DepRunningNo + "\"";
            paymentSelector.txtQuickSearch.ForeColor = Color.Black;
            paymentSelector.GetData(paymentSelector.GetCriteria());

            return paymentSelector;
        }

        /// <summary>
        /// Invoice counterpart of the Order overload: selects "Invoice", picks the status filter
        /// from the invoice status and searches for the exact invoice number.
        /// </summary>
        public static PaymentSelector GetInstance(Invoices invoices)
        {
            if (paymentSelector == null)
                paymentSelector = new PaymentSelector();

            paymentSelector.cmbDocumentType.SelectedIndex = 0;

            if (invoices.Status == InvoiceStatuses.Authorized || invoices.Status == InvoiceStatuses.Paid)
                paymentSelector.cmbDocumentStatus.SelectedIndex = 1;
            else
                paymentSelector.cmbDocumentStatus.SelectedIndex = 0;

            // Same quoting as in the Order overload, so only the matching InvoiceNumber is listed.
            paymentSelector.txtQuickSearch.Text = "\"" + invoices.InvoiceNumber + "\"";
            paymentSelector.txtQuickSearch.ForeColor = Color.Black;
            paymentSelector.GetData(paymentSelector.GetCriteria());
            return paymentSelector;
        }

        /// <summary>
        /// Rebuilds all grid columns from scratch; it is called from the constructor and each time
        /// the paid status changes, so it must not leave duplicate handlers or a stale expanded
        /// panel behind.
        /// </summary>
        private void SetupDataGrid()
        {
            this.dataGridView1.SuspendLayout();
            this.dataGridView1.Columns.Clear();
            // Detaching first keeps CellClick subscribed exactly once, since the same handler is
            // added again at the end.
            this.dataGridView1.CellClick -= this.dataGridView1_CellClick;
            // Any expanded panel belongs to the old columns and rows, so it is hidden and disposed
            // here.
            if (this.detailControl != null)
            {
                this.detailControl.Visible = false;
                this.detailControl.Dispose();
            }

            // Column 0 is the expand/collapse toggle: unbound cells show "+" through NullValue,
            // and CellClick switches the value between "+" and "-".
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.DefaultCellStyle.NullValue = "+";
            column.HeaderText = "";
            column.Width = 30;
            column.ReadOnly = true;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridView1.Columns.Add(column);

            // Column 1 holds the document ID; CellClick reads it by index 1, and GetRowIndexOf and
            // btnPayNow_MouseClick read it by the name "ObjectID".
            column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = "ID";
            column.Name = "ObjectID";
            column.Visible = false;
            this.dataGridView1.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = "ObjectType";
            column.Name = "Document Type";
            // Six data columns share the width left after the 30-pixel toggle column and some
            // margin: with the designer width of 816, (816 - 48) / 6 gives 128 pixels each.
            column.Width = (this.dataGridView1.Width - 48) / 6;
            this.dataGridView1.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = "ObjectDocNum";
            if (this.cmbDocumentType.SelectedIndex == 1)
                column.Name = "Order Number";
            else
                column.Name = "Invoice Number";
            column.Width = (this.dataGridView1.Width - 48) / 6;
            this.dataGridView1.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = "RecordCreated";
            column.Name = "Document Created";
            column.Width = (this.dataGridView1.Width - 48) / 6;
            DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
            cell.Style.Format = "yyyy/MM/dd";
            column.CellTemplate = cell;
            this.dataGridView1.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = "Amount";
            column.Name = "Amount";
            cell = new DataGridViewTextBoxCell();
            cell.Style.Format = "#######.#0";
            column.CellTemplate = cell;
            column.Width = (this.dataGridView1.Width - 48) / 6;
            this.dataGridView1.Columns.Add(column);

            // PaidStatus values from the view are mapped to display text through ComboItem pairs,
            // so a stored "Partially_Paid" is shown as "Partially Paid".
            DataGridViewComboBoxColumn paymentStatus = new DataGridViewComboBoxColumn();
            paymentStatus.DataPropertyName = "PaidStatus";
            paymentStatus.Name = "Payment Status";
            paymentStatus.Width = (this.dataGridView1.Width - 48) / 6;
            DataGridViewComboBoxCell cbcell = new DataGridViewComboBoxCell();
            ArrayList combos = new ArrayList();
            combos.Add(new ComboItem<string, string>("New", "New"));
            combos.Add(new ComboItem<string, string>("Unpaid", "Unpaid"));
            combos.Add(new ComboItem<string, string>("Partially_Paid", "Partially Paid"));
            combos.Add(new ComboItem<string, string>("Partially_Authorized", "Partially Authorized"));
            combos.Add(new ComboItem<string, string>("Authorized", "Authorized"));
            combos.Add(new ComboItem<string, string>("Paid", "Paid"));

            cbcell.DataSource = combos;
            cbcell.ValueMember = "ItemValue";
            cbcell.DisplayMember = "ItemText";

            // With DisplayStyle Nothing the cell shows only the mapped text, without a drop-down
            // button.
            cbcell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            paymentStatus.CellTemplate = cbcell;
            paymentStatus.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.dataGridView1.Columns.Add(paymentStatus);
            this.dataGridView1.Columns["Payment Status"].ReadOnly = true;

            column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = "NumberOfPayments";
            column.Name = "Number of Payments";
            column.Width = (this.dataGridView1.Width - 48) / 6;
            this.dataGridView1.Columns.Add(column);

            // The column list above is the complete layout, so the grid must not add its own
            // columns for the other fields of the view.
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.ScrollBars = ScrollBars.Vertical;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            //to disable sorting
            foreach (DataGridViewColumn col in this.dataGridView1.Columns)
                col.SortMode = DataGridViewColumnSortMode.NotSortable;

            this.dataGridView1.RowsDefaultCellStyle.SelectionBackColor = SystemColors.ControlLight;
            this.dataGridView1.DefaultCellStyle.SelectionBackColor = SystemColors.ControlLight;
            this.dataGridView1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
            this.dataGridView1.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
            this.dataGridView1.ColumnHeadersDefaultCellStyle.SelectionBackColor = this.dataGridView1.ColumnHeadersDefaultCellStyle.BackColor;
            // The handler is attached only after the columns exist, because CellClick reads the
            // "Number of Payments" column by name.
            this.dataGridView1.CellClick += this.dataGridView1_CellClick;

            this.dataGridView1.ResumeLayout();
        }

        /// <summary>
        /// Runs the view query for the current document type with the given WHERE fragment, reloads
        /// the PaymentDetails cache, rebinds the grid and resets scrolling and any expanded row.
        /// Criteria from GetCriteria starts with a space, so " WHERE" + criteria gives "WHERE
        /// RecordCreated ..."; an empty criteria drops the WHERE clause, and rows always come
        /// newest ID first.
        /// </summary>
        private void GetData(string criteria)
        {
            DataSet ds;

            GenericCollection gc;
            if (this.cmbDocumentType.SelectedIndex == 1)
            {
                // Orders are read from OrderPaymentRelationalView and invoices from
                // InvoicePaymentRelationalView; both must expose the fields the columns bind to
                // and the fields GetCriteria filters on.
                string sql = "SELECT * FROM OrderPaymentRelationalView" +
                    (string.IsNullOrEmpty(criteria) ? string.Empty : " WHERE" + criteria) + " ORDER BY ID DESC;";
                ds = DBEngine.Engine.ExtecuteSQLReturnDataset(sql);

                gc = new GenericCollection("PaymentDetails");
                // The cache holds every PaymentDetails row linked to an order; "Show Deleted"
                // affects only this cache, not the rows of the view.
                gc.Criteria += (!this.chkShowDeleted.Checked ? "RecordDeleted = 0 AND " : string.Empty) + "OrderID IS NOT NULL";
                gc.ReadCollection();
            }
            else
            {
                string sql = "SELECT * FROM InvoicePaymentRelationalView" +
                    (string.IsNullOrEmpty(criteria) ? string.Empty : " WHERE" + criteria) + " ORDER BY ID DESC;";
                ds = DBEngine.Engine.ExtecuteSQLReturnDataset(sql);

                gc = new GenericCollection("PaymentDetails");
                gc.Criteria += (!this.chkShowDeleted.Checked ? "RecordDeleted = 0 AND " : string.Empty) + "InvoiceID IS NOT NULL";
                gc.ReadCollection();
            }

            // Unbinding first clears the previous rows before the new table is attached.
            if (this.dataGridView1.DataSource != null)
                this.dataGridView1.DataSource = null;

            // The cache is replaced in full on every reload, so CellClick always works on the
            // latest payment rows.
            this.paymentDetails = gc.ToList<PaymentDetails>();

            this.bs = new BindingSource();
            this.bs.DataSource = ds.Tables[0];
            this.dataGridView1.DataSource = this.bs;

            this.dataGridView1.Invalidate();
            this.dataGridView1.Refresh();

            this.dataGridView1.ClearSelection();
            // The grid's own scroll bars are switched off; row scrolling goes through the separate
            // scrollBar and PaymentSelector_Scroll.
            this.dataGridView1.ScrollBars = ScrollBars.None;

            // One step per row plus one: 20 rows give a Maximum of 21, and the scroll value is
            // used directly as the first displayed row index.
            scrollBar.Maximum = ds.Tables[0].Rows.Count + 1;

            // The rows the panel was attached to are gone, so the panel is removed and disposed
            // and paymentListIndex goes back to -1.
            if (this.detailControl != null)
            {
                this.Controls.Remove(detailControl);
                this.detailControl.Dispose();
            }
            this.paymentListIndex = -1;
        }

        /// <summary>
        /// Toggles the payment panel under a row when its first cell is clicked: "+" expands and
        /// "-" collapses. Only one row is open at a time; clicking "+" while another row is open
        /// collapses that row through a recursive call and then repeats the click on the new row.
        /// Expanding grows the row by the panel's height and places the panel in form coordinates
        /// just under the clicked cell.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            #region events

            if (e.RowIndex < 0)
                return;

            // Documents without payments have nothing to show, so clicks on them are ignored in
            // every column.
            if (((int)this.dataGridView1["Number of Payments", e.RowIndex].Value) == 0)
                return;

            if (e.ColumnIndex == 0)
            {
                if (this.dataGridView1[e.ColumnIndex, e.RowIndex].Value == null)
                    this.dataGridView1[e.ColumnIndex, e.RowIndex].Value = "+";

                if (this.dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString().Trim() == "+")
                {
                    // First call closes the open row, which sets paymentListIndex back to -1; the
                    // second call then takes the normal expand path for the clicked row.
                    if (this.paymentListIndex >= 0)
                    {
                        this.dataGridView1_CellClick(this.dataGridView1[e.ColumnIndex, this.paymentListIndex], new DataGridViewCellEventArgs(e.ColumnIndex, this.paymentListIndex));
                        this.dataGridView1_CellClick(this.dataGridView1[e.ColumnIndex, e.RowIndex], new DataGridViewCellEventArgs(e.ColumnIndex, e.RowIndex));
                        return;
                    }

                    // Scrolls the clicked row to the top before expanding; paymentListIndex is
                    // still -1 here, so PaymentSelector_Scroll does not collapse anything.
                    this.scrollBar.Value = e.RowIndex;
                    this.PaymentSelector_Scroll(this.scrollBar, new ScrollEventArgs(ScrollEventType.SmallDecrement, this.scrollBar.Value));

                    int invoiceId;

                    try
                    {
                        // Reads the document ID from hidden column 1; if it cannot be parsed the
                        // click does nothing and no row is marked as expanded.
                        invoiceId = int.Parse(this.dataGridView1[1, e.RowIndex].Value.ToString());
                    }
                    catch { return; }

                    this.paymentListIndex = e.RowIndex;

                    if (this.cmbDocumentType.SelectedIndex == 1)
                    {
                        List<Payment> paymentList = new List<Payment>();

                        // Collects each Payment once, even when several PaymentDetails rows for
                        // the same document share a PaymentID.
                        foreach (PaymentDetails pd in this.paymentDetails)
                            if (!paymentList.Any(p => p.ID == pd.PaymentID) && pd.OrderID == invoiceId)
                                paymentList.Add(pd.Payment);

                        this.detailControl = new ObjectRelationalPaymentsControl(paymentList, invoiceId) { Visible = false };
                        this.detailControl.RefreshMe += this.RefreshDetailControl;
                    }
                    else
                    {
                        List<Payment> paymentList = new List<Payment>();

                        foreach (PaymentDetails pd in this.paymentDetails)
                            if (!paymentList.Any(p => p.ID == pd.PaymentID) && pd.InvoiceID == invoiceId)
                                paymentList.Add(pd.Payment);

                        this.detailControl = new ObjectRelationalPaymentsControl(paymentList, invoiceId) { Visible = false };
                        this.detailControl.RefreshMe += this.RefreshDetailControl;
                    }
                    this.detailControl.BackColor = Color.DarkGray;
                    this.Controls.Add(this.detailControl);
                    // Child index 0 puts the panel in front of the grid so it is drawn over the
                    // enlarged row.
                    this.Controls.SetChildIndex(this.detailControl, 0);

                    // The panel's top-left corner is the bottom-left of the clicked toggle cell,
                    // taken while the row still has its normal height.
                    Rectangle r = this.dataGridView1.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                    Point cellLoc = new Point(r.X, r.Y + r.Height);
                    // Adding the panel's height to the row leaves room inside it for the panel, so
                    // the next rows are pushed down rather than covered.
                    this.dataGridView1.Rows[e.RowIndex].Height += this.detailControl.Height;

                    this.dataGridView1.ClearSelection();
                    this.dataGridView1.Invalidate();

                    // The cell rectangle is relative to the grid; offsetting by the grid's
                    // location converts it to form coordinates, because the panel is a child of
                    // the form.
                    cellLoc.Offset(this.dataGridView1.Location);
                    this.detailControl.Location = cellLoc;
                    detailControl.Show();
                    this.dataGridView1[e.ColumnIndex, e.RowIndex].Value = "-";
                }
                else
                {
                    // Collapsing undoes the expand steps in reverse: shrink the row back, remove
                    // the panel, detach RefreshMe and dispose it.
                    this.paymentListIndex = -1;
                    this.dataGridView1.SuspendLayout();

                    this.dataGridView1.Rows[e.RowIndex].Height -= this.detailControl.Height;
                    this.Controls.Remove(this.detailControl);
                    this.detailControl.RefreshMe -= this.RefreshDetailControl;
                    this.detailControl.Dispose();
                    this.dataGridView1[e.ColumnIndex, e.RowIndex].Value = "+";

                    this.dataGridView1.Invalidate();
                    this.dataGridView1.Refresh();
                    this.dataGridView1.ClearSelection();

                    this.dataGridView1.ResumeLayout();
                }
            }

            #endregion
        }

        /// <summary>
        /// Runs when the expanded panel raises RefreshMe: switches to the unpaid filter, reloads,
        /// and reopens the row of the same document. Setting SelectedIndex fires
        /// cmbDocumentStatus_SelectedIndexChanged when the index really changes, which rebuilds the
        /// columns and reloads once more.
        /// </summary>
        private void RefreshDetailControl(object sender, EventArgs e)
        {
            this.cmbDocumentStatus.SelectedIndex = 0;
            this.GetData(this.GetCriteria());
            try
            {
                // If the document is no longer listed, GetRowIndexOf returns null, the call
                // throws, and the empty catch leaves every row collapsed.
                this.dataGridView1_CellClick(null, this.GetRowIndexOf((sender as ObjectRelationalPaymentsControl).objectID));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Finds the grid row whose hidden ObjectID equals objectID and returns click arguments for
        /// its toggle cell (column 0); returns null when no row matches.
        /// </summary>
        private DataGridViewCellEventArgs GetRowIndexOf(int objectID)
        {
            foreach (DataGridViewRow r in this.dataGridView1.Rows)
                if (int.Parse(r.Cells["ObjectID"].Value.ToString()) == objectID)
                    return new DataGridViewCellEventArgs(0, r.Index);

            return null;
        }

        /// <summary>
        /// Turns the mouse wheel over the grid into scroll-bar steps: a Delta of 120 per notch
        /// gives -1 per notch scrolled up and +1 per notch down, clamped to between 0 and Maximum.
        /// PaymentSelector_Scroll then applies the value to the grid.
        /// </summary>
        private void PaymentSelector_MouseWheel(object sender, MouseEventArgs e)
        {
            if (this.MouseIsOverControl(this.dataGridView1))
            {
                if (scrollBar.Value + (-1 * e.Delta / 120) < 0)
                    scrollBar.Value = 0;
                else if (scrollBar.Value + (-1 * e.Delta / 120) > scrollBar.Maximum)
                    scrollBar.Value = scrollBar.Maximum;
                else
                    scrollBar.Value += (-1 * e.Delta / 120);
                this.PaymentSelector_Scroll(scrollBar, new ScrollEventArgs(ScrollEventType.SmallDecrement, scrollBar.Value));
            }
        }

        /// <summary>
        /// Converts the screen cursor position into grid client coordinates and tests it against
        /// the grid's client rectangle.
        /// </summary>
        private bool MouseIsOverControl(DataGridView dgv)
        {
            return dgv.ClientRectangle.Contains(dgv.PointToClient(Cursor.Position));
        }

        /// <summary>
        /// Shared by the grid, the separate scroll bar and the form's Scroll events. An expanded
        /// panel sits at fixed form coordinates and would not follow the rows, so any open row is
        /// collapsed before the first displayed row is moved to scrollBar.Value. Exceptions are
        /// swallowed, for example when the value is past the last row.
        /// </summary>
        private void PaymentSelector_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                // Calling CellClick on the open row's toggle cell collapses it and resets
                // paymentListIndex.
                if (this.paymentListIndex >= 0)
                {
                    this.dataGridView1_CellClick(this.dataGridView1[0, this.paymentListIndex], new DataGridViewCellEventArgs(0, this.paymentListIndex));
                }

                this.dataGridView1.FirstDisplayedScrollingRowIndex = this.scrollBar.Value;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Switches the header of the number column to match the document type, then reloads from
        /// the other view.
        /// </summary>
        private void cmbDocumentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbDocumentType.SelectedIndex == 1)
                this.dataGridView1.Columns[3].HeaderText = "Order Number";
            else
                this.dataGridView1.Columns[3].HeaderText = "Invoice Number";

            this.GetData(this.GetCriteria());
        }

        /// <summary>
        /// Builds the WHERE fragment used by GetData from the date range, paid status, client,
        /// project, quick-search text and an optional payment type. Every part after the first
        /// starts with " AND", and the whole string begins with a space.
        /// </summary>
        private string GetCriteria(PaymentTypes pt = PaymentTypes.Default)
        {
            string criteria = string.Empty;

            // The range runs from midnight of the From date to 23:59:00 of the To date, in
            // "yyyy-MM-dd HH:mm:ss" text compared with RecordCreated.
            criteria += " RecordCreated BETWEEN ('" +
                this.dtpFrom.Value.ToString("yyyy-MM-dd") +
                " 00:00:00') AND ('" +
                this.dtpTo.Value.ToString("yyyy-MM-dd") + " 23:59:00')";

            // Index 0 ("Unpaid") matches every partly paid status, in both the underscore and the
            // spaced spelling; index 1 ("Paid") matches Paid and Authorized.
            if (this.cmbDocumentStatus.SelectedIndex != -1)
                if (this.cmbDocumentStatus.SelectedIndex == 0)
                    criteria += " AND PaidStatus in ('Unpaid', 'Partially Paid', 'Partially Authorized', 'Partially_Paid', 'Partially_Authorized')";
                else
                    criteria += " AND PaidStatus in ('Paid', 'Authorized')";

            // A selected client or project narrows the list by its ID.
            if (this.clientQuickSelector.SelectedObject != null)
                criteria += " AND ClientID = " + (this.clientQuickSelector.SelectedObject as Client).ID;
            if (this.projectQuickSelector.SelectedObject != null)
                criteria += " AND ProjectID = " + (this.projectQuickSelector.SelectedObject as Project).ID;

            // The grey placeholder text and an empty box add no search condition.
            if (this.txtQuickSearch.Text != "Quick Search..." && this.txtQuickSearch.Text != string.Empty)
            {
                string quicksearch = this.txtQuickSearch.Text.Replace("'", "''");
                // Single quotes are doubled before the text goes into the SQL string. Text in
                // double quotes, as set by the GetInstance overloads, is compared as a whole with
                // ObjectDocNum; any other text is a prefix that matches either a PaymentID of the
                // document's payments or the document number, so typing 12 matches 'PaymentID LIKE
                // 12%' or 'ObjectDocNum LIKE 12%'.
                if (quicksearch.StartsWith("\"") && quicksearch.EndsWith("\""))
                    criteria += " AND ObjectDocNum LIKE ('" + quicksearch.Replace("\"", "") + "')";
                else
                    criteria += " AND (ID IN (SELECT " + (this.cmbDocumentType.SelectedIndex == 1 ? "OrderID" : "InvoiceID") + " FROM PaymentDetails WHERE PaymentID LIKE '" + quicksearch + "%') OR ObjectDocNum LIKE ('" + quicksearch + "%'))";
            }

            // Every value other than None adds a payment-type condition. For orders only the four
            // listed cases do, each matching rows flagged for that type or rows with none of the
            // four flags set. For invoices any value, including the Default used by most callers,
            // compares PaymentType with 2 to the power of (value - 1), so a type with value 3
            // matches PaymentType = 4; Credit_Cart also accepts 0, and the other types accept 0 or
            // NULL.
            if (pt != PaymentTypes.None)
                if (this.cmbDocumentType.SelectedIndex == 1)
                    switch (pt)
                    {
                        case PaymentTypes.Cash:
                            criteria += " AND (Payment = 1 OR (Payment = 0 AND PaymentCheck = 0 AND PaymentCard = 0 AND PaymentClientBalance = 0))";
                            break;

                        case PaymentTypes.Cheque:
                            criteria += " AND (PaymentCheck = 1 OR (Payment = 0 AND PaymentCheck = 0 AND PaymentCard = 0 AND PaymentClientBalance = 0))";
                            break;

                        case PaymentTypes.Credit_Cart:
                            criteria += " AND (PaymentCard = 1 OR (Payment = 0 AND PaymentCheck = 0 AND PaymentCard = 0 AND PaymentClientBalance = 0))";
                            break;

                        case PaymentTypes.Client_Balance:
                            criteria += " AND (PaymentClientBalance = 1 OR (Payment = 0 AND PaymentCheck = 0 AND PaymentCard = 0 AND PaymentClientBalance = 0))";
                            break;
                    }
                else
                    if (pt == PaymentTypes.Credit_Cart)
                    criteria += " AND (PaymentType = " + ((int)Math.Pow(2, (int)pt - 1)) +
                            " OR PaymentType = 0)";
                    else
                        criteria += " AND (PaymentType = " + ((int)Math.Pow(2, (int)pt - 1)) +
                            " OR PaymentType = 0 OR PaymentType IS NULL)";

            return criteria;
        }

        /// <summary>
        /// With split payments enabled the search ignores the payment checkboxes. Otherwise the
        /// first checked box whose name, minus "chk", parses as a PaymentTypes name filters the
        /// list; boxes whose names do not parse are skipped, and with none usable the search runs
        /// without a type filter.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (EDLibrary.SplitPay)
                this.GetData(this.GetCriteria());
            else
            {
                bool toContinue = false;

                foreach (Control c in this.pnlPaymentCheckboxes.Controls)
                    if (c is CheckBox && (c as CheckBox).Checked)
                    {
                        PaymentTypes pt;
                        // Enum.TryParse here matches the stripped checkbox name against the enum
                        // names case-sensitively.
                        if (Enum.TryParse<PaymentTypes>((c as CheckBox).Name.Replace("chk", ""), out pt))
                        {
                            this.GetData(this.GetCriteria(pt));
                            toContinue = true;
                            break;
                        }
                    }

                if (toContinue)
                    return;

                this.GetData(this.GetCriteria());
            }
        }

        /// <summary>
        /// Keeps the project filter consistent with the chosen client, shows that client's balance,
        /// and allows paying from the balance only when it is positive; clearing the client undoes
        /// all of this. The list is reloaded in both cases.
        /// </summary>
        private void clientQuickSelector_SelectedObjectChanged(object sender, EventArgs e)
        {
            if (this.clientQuickSelector.SelectedObject != null)
            {
                // A project that belongs to another client is cleared so the two filters cannot
                // contradict each other.
                if (this.projectQuickSelector.SelectedObject != null && (this.projectQuickSelector.SelectedObject as Project).Client.ID != (this.clientQuickSelector.SelectedObject as Client).ID)
                {
                    this.projectQuickSelector.SelectedObject = null;
                }

                // The project picker then offers only projects of this client.
                this.projectQuickSelector.Criteria = " ClientID = " + (this.clientQuickSelector.SelectedObject as Client).ID;
                decimal clientBalance = (this.clientQuickSelector.SelectedObject as Client).Balance;
                // A balance of 0 or less keeps the Client Balance checkbox disabled, as its
                // tooltip says; the label shows the amount with two decimals, such as "Client
                // Balance" and then "12.50".
                this.chkClient_Balance.Enabled = clientBalance > 0;
                this.lblClientBalance.Text = "Client Balance\n" + clientBalance.ToString("0.00");
                this.lblClientBalance.Visible = true;
            }
            else
            {
                this.chkClient_Balance.Enabled = false;
                this.projectQuickSelector.Criteria = string.Empty;
                this.lblClientBalance.Visible = false;
            }

            this.GetData(this.GetCriteria());
        }

        /// <summary>
        /// The payment checkboxes and Pay Now are only offered while unpaid documents are listed.
        /// </summary>
        private void cmbDocumentStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbDocumentStatus.SelectedIndex == 0)
                this.pnlPaymentCheckboxes.Visible = true;
            else
                this.pnlPaymentCheckboxes.Visible = false;

            // The columns are rebuilt as well as the data, which also drops any expanded panel.
            this.SetupDataGrid();
            this.GetData(this.GetCriteria());
        }

        private void projectQuickSelector_SelectedObjectChanged(object sender, EventArgs e)
        {
            this.GetData(this.GetCriteria());
        }

        /// <summary>
        /// Creates payments for the selected rows. The checked types are read from the bits into a
        /// list, the selected documents are read from the database, and PaymentAmountForm collects
        /// an amount per type. Cancelling, an unreadable ID or a zero total stops before any
        /// payment is written; otherwise the CreatePaymentFor method for the current document type
        /// writes the records and the grid is reloaded.
        /// </summary>
        private void btnPayNow_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.dataGridView1.SelectedRows.Count == 0)
                return;

            List<PaymentTypes> pts = new List<PaymentTypes>();
            // Walks the bits from the highest index down, so values come out in ascending order:
            // the bit at index Length - i is turned back into PaymentTypes value Length - i.
            // Values 4 and 6 are never passed to the amount form.
            for (int i = this.paymentTypes.Count - 1; i >= 0; --i)
                if (this.paymentTypes[i] && this.paymentTypes.Length - i != 6 && this.paymentTypes.Length - i != 4)
                    pts.Add((PaymentTypes)(this.paymentTypes.Length - i));

            PaymentAmountForm paf;

            if (this.cmbDocumentType.SelectedIndex == 0)
            {
                List<Invoices> invs = new List<Invoices>();

                // Each selected row's ObjectID is read as a full Invoices object; the first
                // failure shows a message and aborts the whole payment.
                foreach (DataGridViewRow r in this.dataGridView1.SelectedRows)
                {
                    try
                    {
                        Invoices inv = new Invoices();
                        inv.Read(int.Parse(r.DataGridView["ObjectID", r.Index].Value.ToString()));
                        invs.Add(inv);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Invalid ID on object!");
                        return;
                    }
                }
                // The selected client, if any, is handed to the amount form together with the
                // documents and the allowed types.
                paf = new PaymentAmountForm(invs, pts, this.clientQuickSelector.SelectedObject as Client);
                if (paf.ShowDialog() == DialogResult.OK)
                {
                    List<PaymentTypes> remPts = new List<PaymentTypes>();
                    // A zero total over all types is rejected before anything is written.
                    if (paf.currentAmounts.Values.Sum() == 0)
                    {
                        new TelretiaMessageBox(
                            "Invalid payment value!",
                            "Payment cannot be equal to zero.",
                            TelretiaMessageBoxType.Ok).ShowDialog();
                        return;
                    }
                    // When the entered amount is more than is owed, the original types are kept in
                    // remPts, the form's CreateClientBalanceAndSwapPayment is called, and the bits
                    // are reduced to the single bit at index Length - 7 while the payments are
                    // written.
                    if (paf.OverageAmount > 0)
                    {
                        remPts.AddRange(pts);
                        paf.CreateClientBalanceAndSwapPayment();//modifies argument inside.
                        this.paymentTypes.SetAll(false);
                        this.paymentTypes[this.paymentTypes.Length - 7] = true;
                        pts.Clear();
                        pts.Add(PaymentTypes.Client_Balance);
                    }
                    this.CreatePaymentForInvoices(invs, paf.currentAmounts, paf.previousAmounts);

                    // After an overage, the bits of the originally checked types are set again, so
                    // the checkboxes and bits agree once more.
                    if (remPts.Count > 0)
                    {
                        this.paymentTypes.SetAll(false);
                        foreach (PaymentTypes pt in remPts)
                            this.paymentTypes[this.paymentTypes.Length - (int)pt] = true;
                    }
                }
                else
                    return;
            }

            // Order counterpart of the invoice branch. Unlike that branch, it handles an overage
            // before the zero-total test and does not put the earlier bits back afterwards.
            if (this.cmbDocumentType.SelectedIndex == 1)
            {
                List<Order> orders = new List<Order>();

                foreach (DataGridViewRow r in this.dataGridView1.SelectedRows)
                {
                    try
                    {
                        Order order = new Order();
                        order.Read(int.Parse(r.DataGridView["ObjectID", r.Index].Value.ToString()));
                        orders.Add(order);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Invalid ID on object!");
                        return;
                    }
                }

                paf = new PaymentAmountForm(orders, pts, this.clientQuickSelector.SelectedObject as Client);
                if (paf.ShowDialog() == DialogResult.OK)
                {
                    if (paf.OverageAmount > 0)
                    {
                        paf.CreateClientBalanceAndSwapPayment();//modifies argument inside.
                        this.paymentTypes.SetAll(false);
                        this.paymentTypes[this.paymentTypes.Length - 7] = true;
                        pts.Clear();
                        pts.Add(PaymentTypes.Client_Balance);
                    }
                    if (paf.currentAmounts.Values.Sum() == 0)
                    {
                        new TelretiaMessageBox(
                            "Invalid payment value!",
                            "Payment cannot be equal to zero.",
                            TelretiaMessageBoxType.Ok).ShowDialog();
                        return;
                    }
                    this.CreatePaymentForOrders(orders, paf.currentAmounts, paf.previousAmounts);
                }
                else
                    return;
            }

            // Reached only after a payment was attempted; both branches return early on cancel or
            // error.
            this.GetData(this.GetCriteria());
        }

        /// <summary>
        /// Spreads each entered amount over the orders, oldest first, as PaymentDetails rows linked
        /// to one Payment per type. A card amount is first charged through TelreTiaPayEditor; if
        /// that dialog fails nothing at all is written. The order's payment status and its
        /// invoice's status are updated afterwards. currentAmounts is changed in place: the
        /// Credit_Cart entry is removed once handled.
        /// </summary>
        private void CreatePaymentForOrders(List<Order> orders, Dictionary<PaymentTypes, decimal> currentAmounts, Dictionary<PaymentTypes, decimal> previouslyPaid)
        {
            string orderNumString = string.Join(",", orders.Select(i => i.ID));
            GenericCollection gc = new GenericCollection("PaymentDetails");
            gc.Criteria += "RecordDeleted = 0 AND OrderID in (" + orderNumString + ")";
            gc.ReadCollection();

            List<PaymentDetails> paidAlready = gc.ToList<PaymentDetails>();
            // OrderByDescending lists the newest first, and pushing them in that order leaves the
            // oldest order on top, so it is paid first.
            Stack<Order> orderStack = new Stack<Order>(orders.OrderByDescending(i => i.RecordCreated));

            #region TelreTiaPay Integration

            // A card amount is charged and distributed before the other types.
            if (currentAmounts.ContainsKey(PaymentTypes.Credit_Cart))
            {
                decimal creditCardPurchaseAmount = currentAmounts[PaymentTypes.Credit_Cart];
                if (creditCardPurchaseAmount != 0)
                {
                    TelreTiaPayEditor spe = TelreTiaPayEditor.CreateOrderPayEditor(orders, currentAmounts[PaymentTypes.Credit_Cart]);
                    if (spe.ShowDialog() == DialogResult.OK)
                    {
                        // The Payment is written first so it has an ID that the PaymentDetails
                        // rows below can reference; an authorization is stored as
                        // Proccessed_Credit_Card.
                        Payment payment = new Payment()
                        {
                            Type = spe.GetLastIsAuthorization() == true ? PaymentTypes.Proccessed_Credit_Card : PaymentTypes.Credit_Cart,
                            PaymentDateTime = DateTime.Now,
                            Value = (decimal)spe.GetLastTransactionAmount(),
                            ProcessingFee = (decimal)spe.GetLastProcessingFee(),
                            Remarks = spe.ResultsToString(),
                            TransactionID = spe.GetLastTransactionID().ToString(),
                            MerchantID = BOLibrary.CurrentDepartment.TelreTiaPayMerchantID
                        };
                        payment.Write();

                        // Each pass allocates as much as the top order still owes and pops it once
                        // it is fully paid. The amount must not exceed what the orders still owe,
                        // or Peek is reached on an empty stack. For example, with 50 owed on the
                        // oldest order, 80 on the next and 100 charged: 50 goes to the first,
                        // which is popped, then 50 goes to the second, which stays on the stack.
                        while (creditCardPurchaseAmount != 0)
                        {
                            orderStack.Peek().Notes += spe.ResultsToString();
                            // Only details already recorded for this order are passed, so its
                            // remaining balance includes the allocations made earlier in this
                            // call.
                            Tuple<bool, List<PaymentDetails>> remainder = this.CreateDetailsForPaymentType(orderStack.Peek(), creditCardPurchaseAmount, paidAlready.Where(p => p.OrderID == orderStack.Peek().ID).ToList());
                            if (remainder.Item1)
                                orderStack.Pop();
                            creditCardPurchaseAmount -= remainder.Item2.Sum(pd => pd.Amount);

                            foreach (PaymentDetails pd in remainder.Item2)
                            {
                                pd.PaymentID = payment.ID;
                                pd.Write();
                            }

                            // New details are added to paidAlready so later passes and later
                            // payment types see them as paid.
                            paidAlready.AddRange(remainder.Item2);
                        }
                        //saving proccesscode client
                        if (paidAlready.Select(pd => pd.ClientID).Distinct().Count() == 1)
                        {
                            // The payment is linked to a client only when every detail involved,
                            // old and new, has the same ClientID.
                            payment.ClientID = paidAlready.Select(pd => pd.ClientID).FirstOrDefault();
                            payment.Write();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Card transaction failed! Try again or choose different payment types.");
                        return;
                    }
                }
                // Removing the key keeps the loop below from handling the card amount a second
                // time.
                currentAmounts.Remove(PaymentTypes.Credit_Cart);
            }

            #endregion TelreTiaPay Integration

            #region other payment types

            // Every other type with a non-zero amount gets its own Payment record and is
            // distributed the same way, continuing from whichever order is on top of the stack
            // now.
            foreach (KeyValuePair<PaymentTypes, decimal> d in currentAmounts)
            {
                if (d.Value == 0)
                    continue;

                decimal purchaseAmount = d.Value;
                // Written before distributing so p.ID exists for the details.
                Payment p = new Payment() { Type = d.Key, PaymentDateTime = DateTime.Now, Value = purchaseAmount, ProcessingFee = 0 };
                p.Write();

                // Same distribution loop as for the card, with the same requirement that the
                // amount fit into what the remaining orders owe.
                while (purchaseAmount != 0)
                {
                    Tuple<bool, List<PaymentDetails>> remainder = this.CreateDetailsForPaymentType(orderStack.Peek(), purchaseAmount, paidAlready.Where(pd => pd.OrderID == orderStack.Peek().ID).ToList());
                    if (remainder.Item1)
                        orderStack.Pop();
                    purchaseAmount -= remainder.Item2.Sum(pd => pd.Amount);

                    foreach (PaymentDetails pd in remainder.Item2)
                    {
                        pd.PaymentID = p.ID;
                        pd.Write();
                    }

                    paidAlready.AddRange(remainder.Item2);
                }

                // For a cheque the user may enter a check number, entered as a double and stored
                // as text.
                if (d.Key == PaymentTypes.Cheque && currentAmounts[PaymentTypes.Cheque] > 0)
                {
                    TelretiaMessageBox sm =
                       new TelretiaMessageBox(
                           "Check Number",
                           "Would you like to provide a check number?",
                           new Dictionary<string, Type>() { { "Check Number", typeof(double) } },
                           TelretiaMessageBoxType.OkSkip);
                    if (sm.ShowDialog() == DialogResult.OK)
                        p.CheckNumber = sm.Data["Check Number"].ToString();
                }

                //saving proccesscode client
                if (paidAlready.Select(pd => pd.ClientID).Distinct().Count() == 1 && paidAlready.Select(pd => pd.ClientID).FirstOrDefault() != 0)
                {
                    // The client link needs one shared, non-zero ClientID across all details. For
                    // Client_Balance the amount is subtracted from that client's balance, the new
                    // balance is stored on the payment with the note "Balance Deduction", and the
                    // client is written: a balance of 100 and a payment of 30 leaves 70 on both.
                    p.ClientID = paidAlready.Select(pd => pd.ClientID).FirstOrDefault();
                    if (d.Key == PaymentTypes.Client_Balance)
                    {
                        Client c = paidAlready.Select(pd => pd.Client).FirstOrDefault();
                        // The payment is written again so the client, balance and check number set
                        // after the first Write are saved.
                        c.Balance -= d.Value;
                        p.Balance = c.Balance;
                        p.Info = "Balance Deduction";
                        c.Write();
                    }
                    p.Write();
                }
            }

            #endregion other payment types

            // The order left on top may be partly paid and is updated along with its invoice; all
            // orders still on the stack are then taken out of the list, so the loop below updates
            // only the orders that were popped as fully paid.
            if (orderStack.Count > 0)
            {
                (orderStack.Peek().UpdatePaymentStatus(true, true).GetInvoice()).UpdatePaymentStatus(true);
                while (orderStack.Count != 0)
                    orders.Remove(orderStack.Pop());
            }

            // For each remaining order, UpdatePaymentStatus returns the order, whose invoice is
            // then updated too.
            foreach (Order order in orders)
                (order.UpdatePaymentStatus(true, true).GetInvoice()).UpdatePaymentStatus(true);
        }

        /// <summary>
        /// Invoice counterpart of CreatePaymentForOrders: the same stack, card charge and per-type
        /// distribution, but amounts are split over each invoice's orders by
        /// CreateDetailsForPaymentType, and statuses are updated from the invoice down to its
        /// orders.
        /// </summary>
        private void CreatePaymentForInvoices(List<Invoices> invoices, Dictionary<PaymentTypes, decimal> currentAmounts, Dictionary<PaymentTypes, decimal> previouslyPaid)
        {
            string invoiceNumString = string.Join(",", invoices.Select(i => i.ID));
            GenericCollection gc = new GenericCollection("PaymentDetails");
            gc.Criteria += "RecordDeleted = 0 AND InvoiceID in (" + invoiceNumString + ")";
            gc.ReadCollection();

            List<PaymentDetails> paidAlready = gc.ToList<PaymentDetails>();
            Stack<Invoices> invoiceStack = new Stack<Invoices>(invoices.OrderByDescending(i => i.RecordCreated));

            #region TelreTiaPay Integration

            if (currentAmounts.ContainsKey(PaymentTypes.Credit_Cart))
            {
                decimal creditCardPurchaseAmount = currentAmounts[PaymentTypes.Credit_Cart];
                if (creditCardPurchaseAmount != 0)
                {
                    TelreTiaPayEditor spe = TelreTiaPayEditor.CreateInvoicePayEditor(invoices, currentAmounts[PaymentTypes.Credit_Cart]);
                    if (spe.ShowDialog() == DialogResult.OK)
                    {
                        Payment payment = new Payment()
                        {
                            Type = spe.GetLastIsAuthorization() == true ? PaymentTypes.Proccessed_Credit_Card : PaymentTypes.Credit_Cart,
                            PaymentDateTime = DateTime.Now,
                            Value = (decimal)spe.GetLastTransactionAmount(),
                            ProcessingFee = (decimal)spe.GetLastProcessingFee(),
                            Remarks = spe.ResultsToString(),
                            TransactionID = spe.GetLastTransactionID().ToString(),
                            MerchantID = BOLibrary.CurrentDepartment.TelreTiaPayMerchantID
                        };
                        payment.Write();

                        while (creditCardPurchaseAmount != 0)
                        {
                            // The card result replaces the invoice's Remarks, whereas the order
                            // version appends it to Notes.
                            invoiceStack.Peek().Remarks = spe.ResultsToString();

                            Tuple<bool, List<PaymentDetails>> remainder = this.CreateDetailsForPaymentType(invoiceStack.Peek(), creditCardPurchaseAmount, paidAlready.Where(p => p.InvoiceID == invoiceStack.Peek().ID).ToList());
                            if (remainder.Item1)
                                invoiceStack.Pop();
                            creditCardPurchaseAmount -= remainder.Item2.Sum(pd => pd.Amount);

                            foreach (PaymentDetails pd in remainder.Item2)
                            {
                                pd.PaymentID = payment.ID;
                                pd.Write();
                            }

                            paidAlready.AddRange(remainder.Item2);
                        }

                        //saving proccesscode client
                        if (paidAlready.Select(pd => pd.ClientID).Distinct().Count() == 1)
                        {
                            payment.ClientID = paidAlready.Select(pd => pd.ClientID).FirstOrDefault();
                            payment.Write();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Card transaction failed! Try again or choose different payment types.");
                        return;
                    }
                }
                currentAmounts.Remove(PaymentTypes.Credit_Cart);
            }

            #endregion TelreTiaPay Integration

            #region other payment types

            foreach (KeyValuePair<PaymentTypes, decimal> d in currentAmounts)
            {
                if (d.Value == 0)
                    continue;

                decimal purchaseAmount = d.Value;
                Payment p = new Payment() { Type = d.Key, PaymentDateTime = DateTime.Now, Value = purchaseAmount, ProcessingFee = 0 };
                p.Write();

                while (purchaseAmount != 0)
                {
                    Tuple<bool, List<PaymentDetails>> remainder = this.CreateDetailsForPaymentType(invoiceStack.Peek(), purchaseAmount, paidAlready.Where(pd => pd.InvoiceID == invoiceStack.Peek().ID).ToList());
                    if (remainder.Item1)
                        invoiceStack.Pop();
                    purchaseAmount -= remainder.Item2.Sum(pd => pd.Amount);

                    foreach (PaymentDetails pd in remainder.Item2)
                    {
                        pd.PaymentID = p.ID;
                        pd.Write();
                    }

                    paidAlready.AddRange(remainder.Item2);
                }

                if (d.Key == PaymentTypes.Cheque && currentAmounts[PaymentTypes.Cheque] > 0)
                {
                    TelretiaMessageBox sm =
                       new TelretiaMessageBox(
                           "Check Number",
                           "Would you like to provide a check number?",
                           new Dictionary<string, Type>() { { "Check Number", typeof(double) } },
                           TelretiaMessageBoxType.OkSkip);
                    if (sm.ShowDialog() == DialogResult.OK)
                        p.CheckNumber = sm.Data["Check Number"].ToString();
                }

                //saving proccesscode client
                if (paidAlready.Select(pd => pd.ClientID).Distinct().Count() == 1 && paidAlready.Select(pd => pd.ClientID).FirstOrDefault() != 0)
                {
                    p.ClientID = paidAlready.Select(pd => pd.ClientID).FirstOrDefault();
                    if (d.Key == PaymentTypes.Client_Balance)
                    {
                        Client c = paidAlready.Select(pd => pd.Client).FirstOrDefault();
                        c.Balance -= d.Value;
                        p.Balance = c.Balance;
                        p.Info = "Balance Deduction";
                        c.Write();
                    }
                    p.Write();
                }
            }

            #endregion other payment types

            // As for orders: the top invoice and its orders are updated, the invoices still on the
            // stack are removed, and the invoices that were fully paid are updated in the loop
            // below.
            if (invoiceStack.Count > 0)
            {
                invoiceStack.Peek().UpdatePaymentStatus(true).Orders.ForEach(o => o.UpdatePaymentStatus(true, true));
                while (invoiceStack.Count != 0)
                    invoices.Remove(invoiceStack.Pop());
            }
            foreach (Invoices inv in invoices)
                inv.UpdatePaymentStatus(true).Orders.ForEach(o => o.UpdatePaymentStatus(true, true));
        }

        /// <summary>
        /// Allocates up to paymentAmount to one order, or to the orders of one invoice, and returns
        /// whether the document is now fully paid along with the new unsaved PaymentDetails rows.
        /// Each order receives at most its remaining balance (its total minus the amounts in
        /// previouslyPaid for that order), and allocation stops when the amount runs out. For
        /// example, 100 over orders still owing 30 and 90 gives details of 30 and 70, and the
        /// invoice is not yet fully paid.
        /// </summary>
        private Tuple<bool, List<PaymentDetails>> CreateDetailsForPaymentType(PersistentObject obj, decimal paymentAmount, List<PaymentDetails> previouslyPaid)
        {
            List<Order> orders;

            if (obj is Order)
            {
                orders = new List<Order>() { obj as Order };
                // With a single order the sort does nothing; the same list shape is used for both
                // document types.
                orders = orders.OrderBy(o => o.TotalOrder()).ToList();
            }
            else
            {
                orders = (obj as Invoices).Orders;
                // An invoice's orders are paid smallest invoice total first, so small orders are
                // settled before the amount runs out.
                orders = orders.OrderBy(o => Invoices.GetOrderTotalForInvoice(o)).ToList();
            }

            #region create details

            List<PaymentDetails> ordersResult = new List<PaymentDetails>();

            foreach (Order order in orders)
            {
                // Order totals come from TotalOrder when paying an order directly and from
                // GetOrderTotalForInvoice when paying an invoice.
                decimal orderBalance = (obj is Order ? order.TotalOrder() : Invoices.GetOrderTotalForInvoice(order))
                    - previouslyPaid.Where(p => p.OrderID == order.ID).Sum(p => p.Amount);
                if (orderBalance == 0)
                    continue;

                PaymentDetails pd = new PaymentDetails();
                if (obj is Invoices)
                    pd.Invoice = obj as Invoices;
                else
                    pd.Invoice = order.GetInvoice();

                pd.ClientID = order.Client.ID;
                pd.OrderID = order.ID;

                // Once the amount is used up no more details are added; the detail being built for
                // this order is dropped.
                if (paymentAmount == 0)
                    break;

                // Amount is the smaller of what is left to pay and what the order still owes.
                if (paymentAmount > orderBalance)
                {
                    pd.Amount = orderBalance;
                }
                else
                {
                    pd.Amount = paymentAmount;
                }
                paymentAmount -= pd.Amount;

                pd.UserID = BOLibrary.CurrentUser.ID;
                ordersResult.Add(pd);
            }

            #endregion create details

            Tuple<bool, List<PaymentDetails>> result;

            // Fully paid means the document total minus everything paid, previous and new, equals
            // exactly zero; a partial or excess payment gives false, and the caller keeps the
            // document on its stack.
            if (obj is Order)
                result = new Tuple<bool, List<PaymentDetails>>(
                    (((obj as Order).TotalOrder()) - (previouslyPaid.Sum(p => p.Amount) + ordersResult.Sum(p => p.Amount))) == 0,
                    ordersResult);
            else
                result = new Tuple<bool, List<PaymentDetails>>(
                    ((obj as Invoices).InvoiceAmount - (previouslyPaid.Sum(p => p.Amount) + ordersResult.Sum(p => p.Amount))) == 0,
                    ordersResult);

            return result;
        }

        /// <summary>
        /// Keeps the payment-type bits in step with the checkboxes. Without split payments it
        /// behaves like a radio group: all boxes and bits are cleared, only the clicked type keeps
        /// its new state, and the list is filtered by that type. In every case Pay Now is enabled
        /// only when some box is checked and a row is selected.
        /// </summary>
        private void chkPaymentType_Checked(object sender, EventArgs e)
        {
            // The new state is read first because the loop below unchecks every box, the sender
            // included.
            bool check = (sender as CheckBox).Checked;

            if (!EDLibrary.SplitPay)
            {
                #region single payment

                // Handlers are detached while unchecking so these changes do not re-enter this
                // method; they are attached again further down.
                foreach (Control v in this.pnlPaymentCheckboxes.Controls)
                    if (v is CheckBox)
                    {
                        (v as CheckBox).CheckedChanged -= this.chkPaymentType_Checked;
                        (v as CheckBox).Checked = false;
                    }
            }

            PaymentTypes pt;
            if (Enum.TryParse<PaymentTypes>((sender as CheckBox).Name.Replace("chk", ""), out pt))
            {
                if (!EDLibrary.SplitPay)
                    this.paymentTypes.SetAll(false);
                // Stores the state at index Length - value, the same mapping btnPayNow_MouseClick
                // reads back, and restores the sender's Checked to the captured state.
                this.paymentTypes[this.paymentTypes.Length - (int)pt] = (sender as CheckBox).Checked = check;
            }
            else
                throw new Exception("Invalid Argument Exception: Checkbox cannot be parsed as PaymentType.");

            if (!EDLibrary.SplitPay)
            {
                foreach (Control v in this.pnlPaymentCheckboxes.Controls)
                    if (v is CheckBox)
                        (v as CheckBox).CheckedChanged += this.chkPaymentType_Checked;

                // The reload filters by the clicked type even when the box was just unchecked.
                this.GetData(this.GetCriteria(pt));

                #endregion single payment
            }

            bool toContinue = false;

            foreach (Control c in this.pnlPaymentCheckboxes.Controls)
                if (c is CheckBox && (c as CheckBox).Checked)
                    toContinue = true;

            // Recomputed after every change, mirroring dataGridView1_SelectionChanged.
            this.btnPayNow.Enabled = toContinue && this.dataGridView1.SelectedRows.Count > 0;
        }

        /// <summary>
        /// Clearing the shared field makes the next GetInstance create a fresh form.
        /// </summary>
        private void PaymentSelector_FormClosed(object sender, FormClosedEventArgs e)
        {
            paymentSelector = null;
        }

        private void chkShowDeleted_CheckedChanged(object sender, EventArgs e)
        {
            GetData(GetCriteria());
        }

        /// <summary>
        /// Returns 0 for invoices and 1 for orders, the cmbDocumentType order set in
        /// InitializeComponent.
        /// </summary>
        public int GetCurrentObjectType()
        {
            return cmbDocumentType.SelectedIndex;
        }

        /// <summary>
        /// Only Enter starts a search, and not while the box shows the placeholder.
        /// </summary>
        private void txtQuickSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            if (this.txtQuickSearch.Text != "Quick Search...")
                this.GetData(this.GetCriteria());
        }

        /// <summary>
        /// An empty box gets the grey placeholder back; GetCriteria ignores that exact text.
        /// </summary>
        private void TxtQuickSearch_LostFocus(object sender, EventArgs e)
        {
            if (this.txtQuickSearch.Text == string.Empty)
            {
                this.txtQuickSearch.ForeColor = Color.Gray;
                this.txtQuickSearch.Text = "Quick Search...";
            }
        }

        /// <summary>
        /// Clears the placeholder on focus so typing starts in an empty black box; text the user
        /// entered stays untouched.
        /// </summary>
        private void TxtQuickSearch_GotFocus(object sender, EventArgs e)
        {
            if (this.txtQuickSearch.Text == "Quick Search...")
            {
                this.txtQuickSearch.ForeColor = Color.Black;
                this.txtQuickSearch.Text = "";
            }
        }

        /// <summary>
        /// Pay Now needs at least one selected row and one checked payment type, the same rule
        /// chkPaymentType_Checked applies.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (this.dataGridView1.SelectedRows.Count == 0)
                this.btnPayNow.Enabled = false;
            else
            {
                bool toContinue = false;
                foreach (Control c in this.pnlPaymentCheckboxes.Controls)
                    if (c is CheckBox && (c as CheckBox).Checked)
                        toContinue = true;

                this.btnPayNow.Enabled = toContinue;
            }
        }
    }
}
