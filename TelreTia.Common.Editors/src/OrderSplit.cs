/*
 * Lets the user split one weighed order into several orders, each with its own client and a
 * delivered quantity, where the quantities together must equal the original net weight. The
 * constructor places the main order at key 0 and any stored linked splits after it in m_Splits. It
 * mirrors them row for row in m_SplitsTable, which the grid shows. Edits in the detail controls
 * flow through ObjectChanged into the order of the current grid row, Delivered edits rebalance
 * later rows, and CheckValidSplit decides whether OK is enabled. On OK the main order is replaced
 * through BOLibrary.DeleteOrder and the parts are written with their transports in one
 * transaction, after which receipts are printed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using System.Globalization;
using System.Data;
using System.Reflection;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Keeps the main order, its splits and the grid table as form state, and the handlers below
    /// read and write these three together.
    /// </summary>
    public class OrderSplit : System.Windows.Forms.Form
    {
        /// <summary>
        /// The order being split. It stays at key 0 of m_Splits until OK moves its replacement to
        /// the end, and its S1/S2 weights give the total that every quantity check compares
        /// against.
        /// </summary>
        Order m_MainOrder = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox grpSplitLoadDetails;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblDelivered;
        private InputTextBox txtDelivered;
        private InputTextBox txtRemarks;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.CheckBox chkFixedPrice;
        private InputTextBox txtKm;
        private QuickSelectorControl zoneKmQuickSelector;
        private System.Windows.Forms.Label lblZoneKm;
        private QuickSelectorControl productQuickSelector;
        private QuickSelectorControl projectQuickSelector;
        private QuickSelectorControl clientQuickSelector;
        private QuickSelectorControl vehicleQuickSelector;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lblProject;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Label lblVehicle;
        private System.Windows.Forms.Label lblSplitLoads;
        private System.Windows.Forms.GroupBox groupBox1;
        protected System.Windows.Forms.DataGridView dgSplits;
        private System.Windows.Forms.Label lblUnit1;
        private System.Windows.Forms.Label lblTotalQuantity;
        private InputTextBox txtTotalQuantity;
        private System.Windows.Forms.Label lblLoadDetails;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblSplitIn;
        private System.Windows.Forms.NumericUpDown nupSplit;
        private System.Windows.Forms.Label lblSplitDetails;
        private System.Windows.Forms.GroupBox groupBox4;
        /// <summary>
        /// Orders by position: key 0 is the main order and keys 1..n are the parts. AddSplit and
        /// RemoveSplit only work at the end, so the keys stay 0..Count-1 and double as row indices.
        /// </summary>
        SortedList<int, Order> m_Splits = new SortedList<int, Order>();
        /// <summary>
        /// Backing table of the grid. Its Delivered column holds each part's quantity in display
        /// units, and edited quantities live only here until OK converts them back into the orders.
        /// </summary>
        DataTable m_SplitsTable = new DataTable("Splits");
        /// <summary>
        /// Number format for the Delivered column, built in Load from the configured unit decimals.
        /// </summary>
        string m_WeightsFormat = string.Empty;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Only builds the controls. m_MainOrder stays null here, and Load reads its lines and
        /// department, so the Order overload is the one that sets the form up for use.
        /// </summary>
        public OrderSplit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Collects the main order and its stored splits, sets the spinner to their count and fills
        /// the table. Handlers are not yet attached, so none of this writes back into the orders.
        /// </summary>
        public OrderSplit(Order order) : this()
        {
            m_MainOrder = order;
            // Key 0 always holds the main order. Keys 1..n are its splits, and each key equals the
            // row index in m_SplitsTable and in the grid.
            m_Splits.Add(0, m_MainOrder);
            // Reads the non-deleted orders already linked to this one, so reopening the dialog on
            // an order that was split before shows its earlier parts.
            GenericCollection splits = new GenericCollection("Orders");
            splits.Criteria = "RecordDeleted = 0 AND LinkedOrderID = " + m_MainOrder.ID.ToString();
            splits.ReadCollection();
            // With no stored parts, one blank copy is added, which gives two entries and matches
            // the spinner's designer value and minimum of 2.
            if (splits.Count == 0)
                m_Splits.Add(1, GetNewOrder());
            else
            {
                // Ends one past the last key, which equals the entry count with the main order
                // included. Example: 3 stored parts use keys 1..3 and leave index at 4.
                int index = 1;
                foreach (Order splitOrder in splits)
                    m_Splits.Add(index++, splitOrder);

                // Minimum is assigned before Value, so splits already stored cannot be removed by
                // lowering the count. This runs before the ValueChanged handler is attached in
                // Load, so it adds no rows.
                nupSplit.Value = nupSplit.Minimum = index;
            }
            // Code reads these columns by position (0 ID, 1 weighing, 2 client, 3 delivered), so
            // their order must not change.
            m_SplitsTable.Columns.Add("ID", Type.GetType("System.Int32"));
            // ID is Int32, weighing and client are text, and Delivered is Decimal, which the
            // Convert.ToDecimal reads of column 3 rely on.
            m_SplitsTable.Columns.Add("DepRunningNo", Type.GetType("System.String"));
            m_SplitsTable.Columns.Add("ClientName", Type.GetType("System.String"));
            m_SplitsTable.Columns.Add("Delivered", Type.GetType("System.Decimal"));
            // Adds one row per entry in key order, so row i describes m_Splits[i].
            SetSplitsTable();
        }

        /// <summary>
        /// Fills the controls from the main order and then wires the change handlers. This order
        /// keeps the setup from counting as user edits.
        /// </summary>
        private void OrderSplit_Load(object sender, System.EventArgs e)
        {
            // Built before PrepareGrid, which copies it into the Delivered column. Example: 2
            // decimals gives "###,###,##0.00".
            m_WeightsFormat = "###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultUnitDecimals);
            // Mass units show the current measurement unit's symbol, because weights are displayed
            // converted into it. Other units show the product's own symbol.
            lblUnit.Text = lblUnit1.Text = "[" + (m_MainOrder.Lines[0].Product.Unit.Category == (int)UnitCategory.Mass ? BOLibrary.CurrentMU.Symbol : m_MainOrder.Lines[0].Product.Unit.Symbol) + "]";
            // Both quantity boxes use the same number of decimals as m_WeightsFormat.
            this.txtTotalQuantity.MaskedDecimalDigits = this.txtDelivered.MaskedDecimalDigits = EDLibrary.DefaultUnitDecimals;
            PrepareGrid();
            // Limits the client and zone pickers to the main order's company.
            this.clientQuickSelector.ParentObject = this.m_MainOrder.Department.Company;
            this.zoneKmQuickSelector.ParentObject = this.m_MainOrder.Department.Company;
            // Vehicle and product are shared by all parts, and their pickers are disabled in the
            // designer, so they are set once here.
            this.vehicleQuickSelector.SelectedObject = m_MainOrder.Vehicle;
            this.productQuickSelector.SelectedObject = m_MainOrder.Lines[0].Product;
            // The absolute difference is taken because either weighing may be the heavier one.
            txtTotalQuantity.Text = BOLibrary.WeightFromDefaultMU(Math.Abs(m_MainOrder.Lines[0].S1_Weight - m_MainOrder.Lines[0].S2_Weight)).ToString();
            // Binding after PrepareGrid makes the grid use those four columns, because automatic
            // column generation is off.
            this.dgSplits.DataSource = m_SplitsTable;
            // Starts on row 0, the main order, whose client-side fields ShowOrderDetails leaves
            // disabled.
            ShowOrderDetails(0);
            // Handlers are attached only after the grid and controls are filled, so loading does
            // not write back into the orders.
            this.nupSplit.ValueChanged += new EventHandler(nupSplit_ValueChanged);
            this.dgSplits.CurrentCellChanged += new EventHandler(dgSplits_CurrentCellChanged);
            // Attaches ObjectChanged once. Later code only detaches and reattaches it in pairs.
            ManageEventHandlers(false);
            UpdateLanguage();
        }

        /// <summary>
        /// Defines the four bound columns by hand, with the ID column hidden. All of them are
        /// read-only, so clients and quantities change only through the detail controls below the
        /// grid.
        /// </summary>
        private void PrepareGrid()
        {
            this.dgSplits.Columns.Clear();
            this.dgSplits.AutoGenerateColumns = false;

            System.Windows.Forms.DataGridViewColumn col;
            System.Windows.Forms.DataGridViewTextBoxCell cell;
            col = new System.Windows.Forms.DataGridViewColumn();
            col.Name = "colID"; col.HeaderText = "ID"; col.DataPropertyName = "ID";
            cell = new System.Windows.Forms.DataGridViewTextBoxCell();
            col.CellTemplate = cell; col.ReadOnly = true;
            col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            col.Visible = false;
            this.dgSplits.Columns.Add(col);
            col = new System.Windows.Forms.DataGridViewColumn();
            col.Name = "colDeprunningNo"; col.HeaderText = "Weighing"; col.DataPropertyName = "DepRunningNo";
            cell = new System.Windows.Forms.DataGridViewTextBoxCell();
            col.CellTemplate = cell; col.Width = 80; col.ReadOnly = true;
            col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dgSplits.Columns.Add(col);
            col = new System.Windows.Forms.DataGridViewColumn();
            col.Name = "colClientName"; col.HeaderText = "Client"; col.DataPropertyName = "ClientName";
            col.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            cell = new System.Windows.Forms.DataGridViewTextBoxCell();
            col.CellTemplate = cell; col.ReadOnly = true;
            this.dgSplits.Columns.Add(col);
            col = new System.Windows.Forms.DataGridViewColumn();
            col.Name = "colDelivered"; col.HeaderText = "Delivered"; col.DataPropertyName = "Delivered";
            cell = new System.Windows.Forms.DataGridViewTextBoxCell();
            cell.Style.Format = m_WeightsFormat;
            cell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            col.CellTemplate = cell; col.ReadOnly = true; col.Width = 80;
            this.dgSplits.Columns.Add(col);
        }

        /// <summary>
        /// Appends one part at the next key and a matching table row, then moves the grid to it.
        /// </summary>
        private void AddSplit()
        {
            Order newOrder = GetNewOrder();
            // Using Count as the key keeps the keys consecutive and in step with the table rows.
            m_Splits.Add(m_Splits.Count, newOrder);
            System.Data.DataRow row = m_SplitsTable.NewRow();
            row[0] = newOrder.ID;
            // Unsaved parts show a placeholder in the weighing column because they have no running
            // number yet.
            row[1] = newOrder.IsNew ? Properties.Resources.NewWeighing : newOrder.DepRunningNo.ToString();
            row[2] = newOrder.ClientName;
            row[3] = newOrder.IsNew ? 0 : newOrder.Lines.TotalNet();
            m_SplitsTable.Rows.Add(row);
            // Column 1 is used because column 0 is hidden and DataGridView does not accept an
            // invisible cell as current. Setting it raises CurrentCellChanged, which also loads
            // the row.
            this.dgSplits.CurrentCell = dgSplits[1, m_Splits.Count - 1];
            ShowOrderDetails(m_Splits.Count - 1);
        }
        private void RemoveSplit()
        {
            // Always drops the last part. The main order at key 0 is never reached, because the
            // spinner minimum is at least 2.
            m_Splits.RemoveAt(m_Splits.Count - 1);
            // After the removal, Count is the index of the last table row.
            m_SplitsTable.Rows.RemoveAt(m_Splits.Count);
            // Moves the selection to the new last row so the detail controls follow it.
            dgSplits.Rows[dgSplits.Rows.Count - 1].Selected = true;
            this.dgSplits.CurrentCell = dgSplits[1, m_SplitsTable.Rows.Count - 1];
            ShowOrderDetails(m_Splits.Count - 1);
        }

        /// <summary>
        /// Called once from the constructor to fill the table from m_Splits.
        /// </summary>
        private void SetSplitsTable()
        {
            foreach (Order order in m_Splits.Values)
            {
                System.Data.DataRow row = m_SplitsTable.NewRow();
                row[0] = order.ID;
                row[1] = order.IsNew ? Properties.Resources.NewWeighing : order.DepRunningNo.ToString();
                row[2] = order.ClientName;
                // Stored parts show their net converted from the default unit into the display
                // unit, and new parts start at 0.
                row[3] = order.IsNew ? 0 : BOLibrary.WeightFromDefaultMU(order.Lines.TotalNet());
                m_SplitsTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// Loads the split at splitIndex into the detail controls. dgSplits_CurrentCellChanged
        /// detaches ObjectChanged around this call so the loaded values are not written back.
        /// </summary>
        private void ShowOrderDetails(int splitIndex)
        {
            Order order = m_Splits[splitIndex];
            this.clientQuickSelector.SelectedObject = order.Client;
            this.projectQuickSelector.SelectedObject = order.Project;
            this.zoneKmQuickSelector.SelectedObject = order.Zone;
            // A stored "0" is shown as an empty box.
            this.txtKm.Text = order.ZoneKm == "0" ? string.Empty : order.ZoneKm;
            this.chkFixedPrice.Checked = order.FixedPrice;
            this.txtRemarks.Text = order.Notes;
            // Delivered is read from the table rather than the order, because typed and rebalanced
            // quantities are held only there.
            this.txtDelivered.Text = m_SplitsTable.Rows[splitIndex][3].ToString();
            // The main order's own client, project, zone and notes are read-only. Only its
            // Delivered quantity can be changed.
            this.clientQuickSelector.Enabled = this.projectQuickSelector.Enabled = this.zoneKmQuickSelector.Enabled = this.txtKm.Enabled = this.chkFixedPrice.Enabled = this.txtRemarks.Enabled = order.ID != m_MainOrder.ID;

        }

        /// <summary>
        /// Builds a blank part, both for the first part in the constructor and for each AddSplit.
        /// </summary>
        private Order GetNewOrder()
        {
            // A copy of the main order with client-specific fields cleared, so each part must get
            // its own client.
            Order order = m_MainOrder.CreateCopyOrder();
            order.Client = null;
            order.Project = null;
            order.Zone = null;
            order.FixedPrice = false;
            order.Notes = string.Empty;
            return order;
        }

        /// <summary>
        /// Raised when the user changes the part count. The range is 2 to 10 from the designer,
        /// with a higher minimum when stored parts exist. Example: going from 2 to 4 runs AddSplit
        /// twice, and going back to 3 runs RemoveSplit once.
        /// </summary>
        private void nupSplit_ValueChanged(object sender, EventArgs e)
        {
            // Splits are added or removed, always at the end of the list, until the count matches.
            while (nupSplit.Value > m_Splits.Count) AddSplit();
            while (nupSplit.Value < m_Splits.Count) RemoveSplit();
        }

        /// <summary>
        /// Uses CurrentRow.Index as the key into m_Splits, which works because rows and keys share
        /// positions.
        /// </summary>
        private void dgSplits_CurrentCellChanged(object sender, EventArgs e)
        {
            // Handlers are detached while a split is loaded into the controls. Otherwise setting
            // the project would refill zone, km and fixed price from the project defaults and
            // write them over the stored values, and setting Delivered would rebalance the
            // quantities.
            this.ManageEventHandlers(true);
            ShowOrderDetails(dgSplits.CurrentRow.Index);
            this.ManageEventHandlers(false);
            // Puts the cursor in the client picker, the required field of each part.
            clientQuickSelector.Focus();
        }

        /// <summary>
        /// Attaches or detaches ObjectChanged on all seven detail controls. The -= with a new
        /// delegate works because delegates match by target and method. Calls must stay paired,
        /// since a second attach would run ObjectChanged twice per change.
        /// </summary>
        private void ManageEventHandlers(bool remove)
        {
            if (remove)
            {
                clientQuickSelector.SelectedObjectChanged -= new EventHandler(ObjectChanged);
                projectQuickSelector.SelectedObjectChanged -= new EventHandler(ObjectChanged);
                zoneKmQuickSelector.SelectedObjectChanged -= new EventHandler(ObjectChanged);
                txtKm.TextChanged -= new EventHandler(ObjectChanged);
                chkFixedPrice.CheckedChanged -= new EventHandler(ObjectChanged);
                txtRemarks.TextChanged -= new EventHandler(ObjectChanged);
                txtDelivered.TextChanged -= new EventHandler(ObjectChanged);
            }
            else
            {
                clientQuickSelector.SelectedObjectChanged += new EventHandler(ObjectChanged);
                projectQuickSelector.SelectedObjectChanged += new EventHandler(ObjectChanged);
                zoneKmQuickSelector.SelectedObjectChanged += new EventHandler(ObjectChanged);
                txtKm.TextChanged += new EventHandler(ObjectChanged);
                chkFixedPrice.CheckedChanged += new EventHandler(ObjectChanged);
                txtRemarks.TextChanged += new EventHandler(ObjectChanged);
                txtDelivered.TextChanged += new EventHandler(ObjectChanged);
            }
        }

        /// <summary>
        /// Shared handler for every detail control. It first applies the side effects of the
        /// control that changed, then copies all the controls into the order of the current row and
        /// rechecks the split.
        /// </summary>
        private void ObjectChanged(object sender, EventArgs e)
        {
            // Controls are told apart by Name, so each detail control must keep a distinct name.
            if ((sender as System.Windows.Forms.Control).Name == clientQuickSelector.Name)
            {
                // SelectedObject is null when the picker is cleared. The blank Client fallback
                // keeps the ID read below from failing.
                Client client = clientQuickSelector.SelectedObject as Client;
                if (client == null) client = new Client();
                // Limits the project list to the chosen client. Without a client, a blank Client's
                // ID is used.
                projectQuickSelector.Criteria = "ClientID = " + client.ID.ToString();
            }
            else if ((sender as System.Windows.Forms.Control).Name == projectQuickSelector.Name)
            {
                Project project = projectQuickSelector.SelectedObject as Project;
                if (project == null) project = new Project();
                // Zone is set before km, so the project's km is the final value even if the zone
                // change also fills the km box. Without a project, a blank Project clears these
                // fields.
                zoneKmQuickSelector.SelectedObject = project.Zone;
                txtKm.Text = project.ZoneKm;
                chkFixedPrice.Checked = project.FixedPrice;
            }
            else if ((sender as System.Windows.Forms.Control).Name == zoneKmQuickSelector.Name)
            {
                // The zone's UnitPrice, as text, fills the km box.
                TransportZone transportZone = zoneKmQuickSelector.SelectedObject as TransportZone;
                // With no zone selected this throws, and the km box is cleared.
                try { txtKm.Text = transportZone.UnitPrice.ToString(); }
                catch { txtKm.Text = string.Empty; }
            }
            else if ((sender as System.Windows.Forms.Control).Name == txtDelivered.Name)
            {
                // Stores the typed quantity in the current row, then rebalances the rows after it.
                try
                {
                    // Convert.ToDecimal parses with the current culture, so the decimal separator
                    // the user types must match it.
                    m_SplitsTable.Rows[this.dgSplits.CurrentRow.Index][3] = Convert.ToDecimal(txtDelivered.Text);
                    SetSplitsQuantity();
                }
                catch
                {
                    // Text that is not a number counts as 0 for this part.
                    m_SplitsTable.Rows[this.dgSplits.CurrentRow.Index][3] = 0;
                }
            }

            // From here on, every change writes the whole control state back. Example: editing the
            // notes of part 2 also rewrites its client, project, zone, km and fixed price from the
            // controls.
            Order order = m_Splits[dgSplits.CurrentRow.Index];
            // All fields are copied back on every change, whichever control raised it.
            order.Client = clientQuickSelector.SelectedObject as Client;
            order.Project = projectQuickSelector.SelectedObject as Project;
            order.Zone = zoneKmQuickSelector.SelectedObject as TransportZone;
            // Stored with the invariant culture, so "12,5" typed under a comma culture is saved as
            // "12.5". Empty or invalid text is saved as an empty string.
            try { order.ZoneKm = Convert.ToDecimal(txtKm.Text).ToString(CultureInfo.InvariantCulture); }
            catch { order.ZoneKm = string.Empty; }
            order.FixedPrice = chkFixedPrice.Checked;
            order.Notes = txtRemarks.Text;

            // Keeps the grid's client column in step with the edited order.
            m_SplitsTable.Rows[dgSplits.CurrentRow.Index][2] = order.ClientName;
            // Runs after every change so the OK button follows the current state.
            CheckValidSplit();
        }

        /// <summary>
        /// Rebalances the table after a Delivered edit. The total comes from the main order's
        /// weighings, converted to the display unit so it can be compared with the table values.
        /// </summary>
        private void SetSplitsQuantity()
        {
            decimal deliveredValue = BOLibrary.WeightFromDefaultMU(Math.Abs(m_MainOrder.Lines[0].S1_Weight - m_MainOrder.Lines[0].S2_Weight));
            decimal splitValue = 0;
            decimal splitValue1 = 0;
            decimal totalSplit = 0;
            // The loop ends when Rows[i + 1] goes past the last row. The exception raised there is
            // caught by the empty catch below, and CheckValidSplit still runs.
            try
            {
                // Rebalances the rows after the edited one so the parts add up to the total.
                // Earlier rows and the edited row keep their values. The row after the edited one
                // takes what is left, and rows after that keep their value until the running sum
                // reaches the total; from then on they get 0. Example: total 1000 with rows [400,
                // 0, 0] and row 0 edited gives [400, 600, 0]. Negative remainders are stored as 0.
                for (int i = 0; i <= m_Splits.Count; i++)
                {
                    splitValue = Convert.ToDecimal(m_SplitsTable.Rows[i][3]);
                    totalSplit += splitValue;
                    // Example of a later edit: total 1000, rows [400, 600, 0], and row 1 set to
                    // 700. Row 0 keeps 400, the running sum at row 1 is 1100, and row 2 gets 1000
                    // - 1100, which is stored as 0. The sum stays 1100, so OK remains disabled
                    // until a row is lowered.
                    splitValue1 = (i != dgSplits.CurrentRow.Index && totalSplit < deliveredValue) ? Convert.ToDecimal(m_SplitsTable.Rows[i + 1][3]) : deliveredValue - totalSplit;
                    m_SplitsTable.Rows[i + 1][3] = splitValue1 > 0 ? splitValue1 : 0;
                }
            }
            catch (Exception) { }
            CheckValidSplit();
        }

        /// <summary>
        /// Recomputes whether OK is enabled from the table and the orders. It is called after each
        /// control change and each rebalance.
        /// </summary>
        private void CheckValidSplit()
        {
            decimal deliveredValue = BOLibrary.WeightFromDefaultMU(Math.Abs(m_MainOrder.Lines[0].S1_Weight - m_MainOrder.Lines[0].S2_Weight));
            decimal splitValue = 0;
            bool splitCompleted = true,
                 splitValide = true;
            // Covers every row, the main order included, so row 0's client and quantity count too.
            for (int i = 0; i <= m_Splits.Count - 1; i++)
            {
                splitValue += Convert.ToDecimal(m_SplitsTable.Rows[i][3]);
                splitValide &= Convert.ToDecimal(m_SplitsTable.Rows[i][3]) > 0;
                splitCompleted &= !m_Splits[i].Client.IsNew;
            }
            // OK is enabled only when the parts equal the total exactly as decimals, every part is
            // above zero, and every split, the main order included, has a client that is not new.
            this.btnOK.Enabled = deliveredValue == splitValue && splitCompleted && splitValide;
        }

        /// <summary>
        /// Asks for confirmation, then writes everything in one transaction. Cancelling the
        /// question leaves the dialog and the orders untouched.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // The question shows the part count from the spinner, formatted without decimals.
            if (MessageBox.Show(string.Format(Properties.Resources.LoadWillBeSplittedContinue, nupSplit.Value.ToString("#0")),
                "TelreTia", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                try
                {
                    // Replacing the main order, writing each part and generating transports all
                    // happen in one transaction.
                    Engine.BeginTransaction();
                    Order original, linked;
                    System.DateTime s2_datetime;
                    // DeleteOrder takes out the main order with the split-load reason and an info
                    // text holding its running number and the current time. It returns, as linked,
                    // the order that carries row 0's quantity.
                    linked = BOLibrary.DeleteOrder(m_MainOrder, Properties.Resources.SplitLoad, Properties.Resources.SplitLoad,
                        Properties.Resources.DelOrderInfo + " " + m_MainOrder.DepRunningNo.ToString() + "\r\n" +
                        Properties.Resources.DelOrderDate + " " + DateTime.Now.ToString(), EDLibrary.CurrentUser, true, out original);
                    // The part loop below applies the same settings, so row 0 and rows 1..n differ
                    // only in the calculated-line cleanup.
                    linked.Lines[0].TareUsed = false;
                    linked.Lines[0].Manuel_S1 = linked.Lines[0].Manuel_S2 = true;
                    linked.Lines[0].S1_Weight = m_MainOrder.Lines[0].S1_Weight;
                    linked.Lines[0].S2_Weight = m_MainOrder.Lines[0].S2_Weight;
                    // Every part keeps the full S1/S2 of the original weighing; only
                    // AdjustmentWeight differs, and it holds the net not delivered on this part.
                    // Example: net 1000 with a part of 400 gives an adjustment of 600. Table
                    // values are display units, so they are converted back to the default unit
                    // first.
                    linked.Lines[0].AdjustmentWeight = m_MainOrder.Lines.TotalNet() - BOLibrary.WeightToDefaultMU(Convert.ToDecimal(m_SplitsTable.Rows[0][3]));
                    linked.S2_Datetime = linked.Lines[0].S2_Datetime = s2_datetime = DateTime.Now;
                    linked.Notes2 = Properties.Resources.SplitLoad + " - " + m_MainOrder.DepRunningNo.ToString();
                    // The order written here and every part below are linked to the main order.
                    linked.LinkedOrder = m_MainOrder;
                    linked.Status = OrderStatuses.Completed;
                    // Written and given its transports before the parts, inside the same
                    // transaction.
                    linked.Write();
                    BOLibrary.GenerateTransport(linked);

                    // Keys 1..Count-1 are the parts. Key 0 was handled above through linked.
                    for (int i = 1; i <= m_Splits.Count - 1; i++)
                    {
                        m_Splits[i].Lines[0].TareUsed = false;
                        m_Splits[i].Lines[0].Manuel_S1 = m_Splits[i].Lines[0].Manuel_S2 = true;
                        m_Splits[i].Lines[0].S1_Weight = m_MainOrder.Lines[0].S1_Weight;
                        m_Splits[i].Lines[0].S2_Weight = m_MainOrder.Lines[0].S2_Weight;
                        m_Splits[i].Lines[0].AdjustmentWeight = m_MainOrder.Lines.TotalNet() - BOLibrary.WeightToDefaultMU(Convert.ToDecimal(m_SplitsTable.Rows[i][3]));
                        m_Splits[i].S2_Datetime = m_Splits[i].Lines[0].S2_Datetime = s2_datetime = DateTime.Now;
                        m_Splits[i].Notes2 = Properties.Resources.SplitLoad + " - " + m_MainOrder.DepRunningNo.ToString();
                        m_Splits[i].LinkedOrder = m_MainOrder;
                        m_Splits[i].Status = OrderStatuses.Completed;
                        // Walks backwards so removing a line does not shift lines that are still
                        // to be visited. Lines with a CalcFormula are dropped: new ones leave the
                        // collection and stored ones are flagged deleted.
                        for (int l = m_Splits[i].Lines.Count - 1; l >= 0; l--)
                        {
                            if (m_Splits[i].Lines[l].CalcFormula > 0)
                            {
                                if (m_Splits[i].Lines[l].IsNew) m_Splits[i].Lines.RemoveLine(m_Splits[i].Lines[l]);
                                else m_Splits[i].Lines[l].IsDeleted = true;
                            }
                        }
                        m_Splits[i].Write();
                        BOLibrary.GenerateTransport(m_Splits[i]);
                    }
                    // Moves the replacement for the main order to the end for printing. Example:
                    // keys 0,1,2 become 1,2 and the linked order is added at key 3.
                    m_Splits.Remove(0);
                    m_Splits.Add(m_Splits.Count + 1, linked);

                    // Receipts print only after the commit, so a printing problem cannot undo the
                    // split. PrintReceipts handles its own errors.
                    Engine.CommitTransaction();
                    PrintReceipts();
                    // Setting DialogResult on a modal form closes it with OK.
                    DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    // Any failure while writing undoes every change in the transaction and leaves
                    // the dialog open.
                    Engine.RollbackTransaction();
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Hands the written orders to the main program for printing. It is called after the
        /// commit, with m_Splits holding the parts at keys 1.. and the replacement order last.
        /// </summary>
        private void PrintReceipts()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                object obj;
                // Loads the main executable from the application folder and calls
                // MainForm.PrintReceipts by reflection with the ordered splits. Any failure is
                // ignored, and the cursor is always restored.
                Assembly a = Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + "TelreTia.exe", AppDomain.CurrentDomain.Evidence);
                Type t = a.GetType("TelreTia.MainForm");
                // If the type is not found, nothing is printed and no error is shown.
                if (t != null)
                {
                    // The false argument asks for a public parameterless constructor only.
                    obj = Activator.CreateInstance(t, false);
                    // Passes the whole SortedList as the single argument.
                    t.InvokeMember("PrintReceipts", BindingFlags.InvokeMethod, null, obj, new object[] { this.m_Splits });
                }
                obj = null;
            }
            catch { }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Replaces the designer texts with localized resources. It runs at the end of Load, after
        /// PrepareGrid has created the columns it renames.
        /// </summary>
        private void UpdateLanguage()
        {
            this.Text = Properties.Resources.SplitLoad;
            grpSplitLoadDetails.Text = Properties.Resources.SplitLoadDetails;
            lblLoadDetails.Text = Properties.Resources.General;
            lblVehicle.Text = Properties.Resources.Vehicle;
            lblProduct.Text = Properties.Resources.Product;
            lblTotalQuantity.Text = Properties.Resources.Total;

            lblSplitIn.Text = Properties.Resources.SplitIn;
            lblSplitLoads.Text = Properties.Resources.SplitLoads;
            lblSplitDetails.Text = Properties.Resources.SplitDetails;
            lblClient.Text = Properties.Resources.Client;
            lblProject.Text = Properties.Resources.Project;
            lblZoneKm.Text = Properties.Resources.ZoneKM;
            chkFixedPrice.Text = Properties.Resources.FixedPrice;
            lblNotes.Text = Properties.Resources.Notes;
            lblDelivered.Text = Properties.Resources.Delivered;
            btnOK.Text = Properties.Resources.OK;
            btnCancel.Text = Properties.Resources.Cancel;
            // Column indices follow the order set up in PrepareGrid.
            dgSplits.Columns[1].HeaderText = Properties.Resources.TicketNo;
            dgSplits.Columns[2].HeaderText = Properties.Resources.ClientName;
            dgSplits.Columns[3].HeaderText = Properties.Resources.Delivered;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components. The controls themselves are disposed
            // by base.Dispose through the form's Controls collection.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpSplitLoadDetails = new System.Windows.Forms.GroupBox();
            this.lblSplitDetails = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblSplitIn = new System.Windows.Forms.Label();
            this.nupSplit = new System.Windows.Forms.NumericUpDown();
            this.lblLoadDetails = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblUnit1 = new System.Windows.Forms.Label();
            this.lblTotalQuantity = new System.Windows.Forms.Label();
            this.txtTotalQuantity = new TelreTia.Common.UIControls.InputTextBox();
            this.dgSplits = new System.Windows.Forms.DataGridView();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblDelivered = new System.Windows.Forms.Label();
            this.txtDelivered = new TelreTia.Common.UIControls.InputTextBox();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.lblNotes = new System.Windows.Forms.Label();
            this.chkFixedPrice = new System.Windows.Forms.CheckBox();
            this.txtKm = new TelreTia.Common.UIControls.InputTextBox();
            this.zoneKmQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblZoneKm = new System.Windows.Forms.Label();
            this.productQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.projectQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.clientQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.vehicleQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblProject = new System.Windows.Forms.Label();
            this.lblClient = new System.Windows.Forms.Label();
            this.lblVehicle = new System.Windows.Forms.Label();
            this.lblSplitLoads = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.grpSplitLoadDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupSplit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSplits)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(461, 484);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(380, 484);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpSplitLoadDetails
            // 
            this.grpSplitLoadDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSplitLoadDetails.Controls.Add(this.lblSplitDetails);
            this.grpSplitLoadDetails.Controls.Add(this.groupBox4);
            this.grpSplitLoadDetails.Controls.Add(this.lblSplitIn);
            this.grpSplitLoadDetails.Controls.Add(this.nupSplit);
            this.grpSplitLoadDetails.Controls.Add(this.lblLoadDetails);
            this.grpSplitLoadDetails.Controls.Add(this.groupBox3);
            this.grpSplitLoadDetails.Controls.Add(this.lblUnit1);
            this.grpSplitLoadDetails.Controls.Add(this.lblTotalQuantity);
            this.grpSplitLoadDetails.Controls.Add(this.txtTotalQuantity);
            this.grpSplitLoadDetails.Controls.Add(this.dgSplits);
            this.grpSplitLoadDetails.Controls.Add(this.lblUnit);
            this.grpSplitLoadDetails.Controls.Add(this.lblDelivered);
            this.grpSplitLoadDetails.Controls.Add(this.txtDelivered);
            this.grpSplitLoadDetails.Controls.Add(this.txtRemarks);
            this.grpSplitLoadDetails.Controls.Add(this.lblNotes);
            this.grpSplitLoadDetails.Controls.Add(this.chkFixedPrice);
            this.grpSplitLoadDetails.Controls.Add(this.txtKm);
            this.grpSplitLoadDetails.Controls.Add(this.zoneKmQuickSelector);
            this.grpSplitLoadDetails.Controls.Add(this.lblZoneKm);
            this.grpSplitLoadDetails.Controls.Add(this.productQuickSelector);
            this.grpSplitLoadDetails.Controls.Add(this.projectQuickSelector);
            this.grpSplitLoadDetails.Controls.Add(this.clientQuickSelector);
            this.grpSplitLoadDetails.Controls.Add(this.vehicleQuickSelector);
            this.grpSplitLoadDetails.Controls.Add(this.lblProduct);
            this.grpSplitLoadDetails.Controls.Add(this.lblProject);
            this.grpSplitLoadDetails.Controls.Add(this.lblClient);
            this.grpSplitLoadDetails.Controls.Add(this.lblVehicle);
            this.grpSplitLoadDetails.Controls.Add(this.lblSplitLoads);
            this.grpSplitLoadDetails.Controls.Add(this.groupBox1);
            this.grpSplitLoadDetails.Location = new System.Drawing.Point(12, 12);
            this.grpSplitLoadDetails.Name = "grpSplitLoadDetails";
            this.grpSplitLoadDetails.Size = new System.Drawing.Size(524, 466);
            this.grpSplitLoadDetails.TabIndex = 0;
            this.grpSplitLoadDetails.TabStop = false;
            this.grpSplitLoadDetails.Text = "Split load details";
            // 
            // lblSplitDetails
            // 
            this.lblSplitDetails.AutoSize = true;
            this.lblSplitDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSplitDetails.Location = new System.Drawing.Point(28, 298);
            this.lblSplitDetails.Name = "lblSplitDetails";
            this.lblSplitDetails.Size = new System.Drawing.Size(73, 13);
            this.lblSplitDetails.TabIndex = 191;
            this.lblSplitDetails.Text = "Split details";
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(130, 298);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(369, 7);
            this.groupBox4.TabIndex = 190;
            this.groupBox4.TabStop = false;
            // 
            // lblSplitIn
            // 
            this.lblSplitIn.AutoSize = true;
            this.lblSplitIn.Location = new System.Drawing.Point(38, 119);
            this.lblSplitIn.Name = "lblSplitIn";
            this.lblSplitIn.Size = new System.Drawing.Size(38, 13);
            this.lblSplitIn.TabIndex = 188;
            this.lblSplitIn.Text = "Split in";
            // 
            // nupSplit
            // 
            this.nupSplit.Location = new System.Drawing.Point(130, 117);
            this.nupSplit.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nupSplit.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nupSplit.Name = "nupSplit";
            this.nupSplit.Size = new System.Drawing.Size(75, 20);
            this.nupSplit.TabIndex = 187;
            this.nupSplit.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // lblLoadDetails
            // 
            this.lblLoadDetails.AutoSize = true;
            this.lblLoadDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoadDetails.Location = new System.Drawing.Point(28, 26);
            this.lblLoadDetails.Name = "lblLoadDetails";
            this.lblLoadDetails.Size = new System.Drawing.Size(76, 13);
            this.lblLoadDetails.TabIndex = 186;
            this.lblLoadDetails.Text = "Load details";
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(130, 26);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(369, 7);
            this.groupBox3.TabIndex = 185;
            this.groupBox3.TabStop = false;
            // 
            // lblUnit1
            // 
            this.lblUnit1.AutoSize = true;
            this.lblUnit1.Location = new System.Drawing.Point(211, 94);
            this.lblUnit1.Name = "lblUnit1";
            this.lblUnit1.Size = new System.Drawing.Size(25, 13);
            this.lblUnit1.TabIndex = 184;
            this.lblUnit1.Text = "[kg]";
            // 
            // lblTotalQuantity
            // 
            this.lblTotalQuantity.AutoSize = true;
            this.lblTotalQuantity.Location = new System.Drawing.Point(38, 94);
            this.lblTotalQuantity.Name = "lblTotalQuantity";
            this.lblTotalQuantity.Size = new System.Drawing.Size(71, 13);
            this.lblTotalQuantity.TabIndex = 183;
            this.lblTotalQuantity.Text = "Total quantity";
            // 
            // txtTotalQuantity
            // 
            this.txtTotalQuantity.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotalQuantity.DisplayMask = null;
            this.txtTotalQuantity.Enabled = false;
            this.txtTotalQuantity.ErrorIconOnLeft = false;
            this.txtTotalQuantity.Location = new System.Drawing.Point(130, 91);
            this.txtTotalQuantity.MaskColor = System.Drawing.Color.Yellow;
            this.txtTotalQuantity.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtTotalQuantity.MaskedDecimalDigits = ((uint)(2u));
            this.txtTotalQuantity.Name = "txtTotalQuantity";
            this.txtTotalQuantity.Required = false;
            this.txtTotalQuantity.Size = new System.Drawing.Size(75, 20);
            this.txtTotalQuantity.TabIndex = 182;
            this.txtTotalQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // dgSplits
            // 
            this.dgSplits.AllowUserToAddRows = false;
            this.dgSplits.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.GhostWhite;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dgSplits.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgSplits.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgSplits.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SunkenVertical;
            this.dgSplits.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.DodgerBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgSplits.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgSplits.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgSplits.Location = new System.Drawing.Point(130, 169);
            this.dgSplits.MultiSelect = false;
            this.dgSplits.Name = "dgSplits";
            this.dgSplits.RowHeadersVisible = false;
            this.dgSplits.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgSplits.RowTemplate.DefaultCellStyle.Format = "N0";
            this.dgSplits.RowTemplate.DefaultCellStyle.NullValue = null;
            this.dgSplits.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.dgSplits.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgSplits.RowTemplate.Height = 16;
            this.dgSplits.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgSplits.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgSplits.Size = new System.Drawing.Size(369, 116);
            this.dgSplits.TabIndex = 7;
            this.dgSplits.TabStop = false;
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(220, 432);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(25, 13);
            this.lblUnit.TabIndex = 181;
            this.lblUnit.Text = "[kg]";
            // 
            // lblDelivered
            // 
            this.lblDelivered.AutoSize = true;
            this.lblDelivered.Location = new System.Drawing.Point(55, 432);
            this.lblDelivered.Name = "lblDelivered";
            this.lblDelivered.Size = new System.Drawing.Size(52, 13);
            this.lblDelivered.TabIndex = 180;
            this.lblDelivered.Text = "Delivered";
            // 
            // txtDelivered
            // 
            this.txtDelivered.BackColor = System.Drawing.Color.LightPink;
            this.txtDelivered.DisplayMask = null;
            this.txtDelivered.ErrorIconOnLeft = false;
            this.txtDelivered.Location = new System.Drawing.Point(130, 429);
            this.txtDelivered.MaskColor = System.Drawing.Color.Yellow;
            this.txtDelivered.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtDelivered.MaskedDecimalDigits = ((uint)(2u));
            this.txtDelivered.Name = "txtDelivered";
            this.txtDelivered.Required = true;
            this.txtDelivered.Size = new System.Drawing.Size(84, 20);
            this.txtDelivered.TabIndex = 6;
            this.txtDelivered.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtRemarks
            // 
            this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(130, 386);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRemarks.MaskedDecimalDigits = ((uint)(0u));
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new System.Drawing.Size(369, 40);
            this.txtRemarks.TabIndex = 5;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(55, 389);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(35, 13);
            this.lblNotes.TabIndex = 178;
            this.lblNotes.Text = "Notes";
            // 
            // chkFixedPrice
            // 
            this.chkFixedPrice.AutoSize = true;
            this.chkFixedPrice.Location = new System.Drawing.Point(402, 365);
            this.chkFixedPrice.Name = "chkFixedPrice";
            this.chkFixedPrice.Size = new System.Drawing.Size(77, 17);
            this.chkFixedPrice.TabIndex = 4;
            this.chkFixedPrice.TabStop = false;
            this.chkFixedPrice.Text = "Fixed price";
            this.chkFixedPrice.UseVisualStyleBackColor = true;
            // 
            // txtKm
            // 
            this.txtKm.BackColor = System.Drawing.SystemColors.Window;
            this.txtKm.DisplayMask = null;
            this.txtKm.ErrorIconOnLeft = false;
            this.txtKm.Location = new System.Drawing.Point(309, 363);
            this.txtKm.MaskColor = System.Drawing.Color.Yellow;
            this.txtKm.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtKm.MaskedDecimalDigits = ((uint)(2u));
            this.txtKm.Name = "txtKm";
            this.txtKm.Required = false;
            this.txtKm.Size = new System.Drawing.Size(87, 20);
            this.txtKm.TabIndex = 3;
            this.txtKm.TabStop = false;
            this.txtKm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // zoneKmQuickSelector
            // 
            this.zoneKmQuickSelector.AutoShowSelector = false;
            this.zoneKmQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.zoneKmQuickSelector.Criteria = "";
            this.zoneKmQuickSelector.DisplayMask = null;
            this.zoneKmQuickSelector.ErrorIconOnLeft = false;
            this.zoneKmQuickSelector.KeyPressDisabled = false;
            this.zoneKmQuickSelector.Location = new System.Drawing.Point(130, 363);
            this.zoneKmQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.zoneKmQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.zoneKmQuickSelector.MaskedDecimalDigits = ((uint)(0u));
            this.zoneKmQuickSelector.Name = "zoneKmQuickSelector";
            this.zoneKmQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.TransportZones;
            this.zoneKmQuickSelector.ParentObject = null;
            this.zoneKmQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.zoneKmQuickSelector.Required = false;
            this.zoneKmQuickSelector.SelectedObject = null;
            this.zoneKmQuickSelector.SelectedObjects = null;
            this.zoneKmQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.zoneKmQuickSelector.ShowOnlyRefNo = false;
            this.zoneKmQuickSelector.Size = new System.Drawing.Size(170, 20);
            this.zoneKmQuickSelector.TabIndex = 2;
            this.zoneKmQuickSelector.TextColumn = null;
            // 
            // lblZoneKm
            // 
            this.lblZoneKm.AutoSize = true;
            this.lblZoneKm.Location = new System.Drawing.Point(55, 366);
            this.lblZoneKm.Name = "lblZoneKm";
            this.lblZoneKm.Size = new System.Drawing.Size(57, 13);
            this.lblZoneKm.TabIndex = 176;
            this.lblZoneKm.Text = "Zone / km";
            // 
            // productQuickSelector
            // 
            this.productQuickSelector.AutoShowSelector = true;
            this.productQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.productQuickSelector.Criteria = "";
            this.productQuickSelector.DisplayMask = null;
            this.productQuickSelector.Enabled = false;
            this.productQuickSelector.ErrorIconOnLeft = false;
            this.productQuickSelector.KeyPressDisabled = false;
            this.productQuickSelector.Location = new System.Drawing.Point(130, 68);
            this.productQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.productQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.productQuickSelector.MaskedDecimalDigits = ((uint)(0u));
            this.productQuickSelector.Name = "productQuickSelector";
            this.productQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Products;
            this.productQuickSelector.ParentObject = null;
            this.productQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.productQuickSelector.Required = false;
            this.productQuickSelector.SelectedObject = null;
            this.productQuickSelector.SelectedObjects = null;
            this.productQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.productQuickSelector.ShowOnlyRefNo = false;
            this.productQuickSelector.Size = new System.Drawing.Size(369, 20);
            this.productQuickSelector.TabIndex = 168;
            this.productQuickSelector.TextColumn = null;
            // 
            // projectQuickSelector
            // 
            this.projectQuickSelector.AutoShowSelector = true;
            this.projectQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.projectQuickSelector.Criteria = "ClientID < 0";
            this.projectQuickSelector.DisplayMask = null;
            this.projectQuickSelector.ErrorIconOnLeft = false;
            this.projectQuickSelector.KeyPressDisabled = false;
            this.projectQuickSelector.Location = new System.Drawing.Point(130, 340);
            this.projectQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.projectQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.projectQuickSelector.MaskedDecimalDigits = ((uint)(0u));
            this.projectQuickSelector.Name = "projectQuickSelector";
            this.projectQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Projects;
            this.projectQuickSelector.ParentObject = null;
            this.projectQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.projectQuickSelector.Required = false;
            this.projectQuickSelector.SelectedObject = null;
            this.projectQuickSelector.SelectedObjects = null;
            this.projectQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.projectQuickSelector.ShowOnlyRefNo = false;
            this.projectQuickSelector.Size = new System.Drawing.Size(369, 20);
            this.projectQuickSelector.TabIndex = 1;
            this.projectQuickSelector.TextColumn = null;
            // 
            // clientQuickSelector
            // 
            this.clientQuickSelector.AutoShowSelector = true;
            this.clientQuickSelector.BackColor = System.Drawing.Color.LightPink;
            this.clientQuickSelector.Criteria = "";
            this.clientQuickSelector.DisplayMask = null;
            this.clientQuickSelector.ErrorIconOnLeft = false;
            this.clientQuickSelector.KeyPressDisabled = false;
            this.clientQuickSelector.Location = new System.Drawing.Point(130, 317);
            this.clientQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.clientQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.clientQuickSelector.MaskedDecimalDigits = ((uint)(0u));
            this.clientQuickSelector.Name = "clientQuickSelector";
            this.clientQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Clients;
            this.clientQuickSelector.ParentObject = null;
            this.clientQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.clientQuickSelector.Required = true;
            this.clientQuickSelector.SelectedObject = null;
            this.clientQuickSelector.SelectedObjects = null;
            this.clientQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.clientQuickSelector.ShowOnlyRefNo = false;
            this.clientQuickSelector.Size = new System.Drawing.Size(369, 20);
            this.clientQuickSelector.TabIndex = 0;
            this.clientQuickSelector.TextColumn = null;
            // 
            // vehicleQuickSelector
            // 
            this.vehicleQuickSelector.AutoShowSelector = true;
            this.vehicleQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.vehicleQuickSelector.Criteria = "";
            this.vehicleQuickSelector.DisplayMask = null;
            this.vehicleQuickSelector.Enabled = false;
            this.vehicleQuickSelector.ErrorIconOnLeft = false;
            this.vehicleQuickSelector.KeyPressDisabled = false;
            this.vehicleQuickSelector.Location = new System.Drawing.Point(130, 45);
            this.vehicleQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.vehicleQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.vehicleQuickSelector.MaskedDecimalDigits = ((uint)(0u));
            this.vehicleQuickSelector.Name = "vehicleQuickSelector";
            this.vehicleQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Vehicles;
            this.vehicleQuickSelector.ParentObject = null;
            this.vehicleQuickSelector.QuickFilterColumns = "RefNo:int,RegNo:string";
            this.vehicleQuickSelector.Required = false;
            this.vehicleQuickSelector.SelectedObject = null;
            this.vehicleQuickSelector.SelectedObjects = null;
            this.vehicleQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.vehicleQuickSelector.ShowOnlyRefNo = false;
            this.vehicleQuickSelector.Size = new System.Drawing.Size(369, 20);
            this.vehicleQuickSelector.TabIndex = 165;
            this.vehicleQuickSelector.TextColumn = null;
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(38, 71);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(44, 13);
            this.lblProduct.TabIndex = 172;
            this.lblProduct.Text = "Product";
            // 
            // lblProject
            // 
            this.lblProject.AutoSize = true;
            this.lblProject.Location = new System.Drawing.Point(55, 343);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(40, 13);
            this.lblProject.TabIndex = 171;
            this.lblProject.Text = "Project";
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.Location = new System.Drawing.Point(55, 320);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(33, 13);
            this.lblClient.TabIndex = 170;
            this.lblClient.Text = "Client";
            // 
            // lblVehicle
            // 
            this.lblVehicle.AutoSize = true;
            this.lblVehicle.Location = new System.Drawing.Point(38, 48);
            this.lblVehicle.Name = "lblVehicle";
            this.lblVehicle.Size = new System.Drawing.Size(42, 13);
            this.lblVehicle.TabIndex = 169;
            this.lblVehicle.Text = "Vehicle";
            // 
            // lblSplitLoads
            // 
            this.lblSplitLoads.AutoSize = true;
            this.lblSplitLoads.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSplitLoads.Location = new System.Drawing.Point(28, 150);
            this.lblSplitLoads.Name = "lblSplitLoads";
            this.lblSplitLoads.Size = new System.Drawing.Size(66, 13);
            this.lblSplitLoads.TabIndex = 164;
            this.lblSplitLoads.Text = "Split loads";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(130, 150);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(369, 7);
            this.groupBox1.TabIndex = 163;
            this.groupBox1.TabStop = false;
            // 
            // OrderSplit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 519);
            this.Controls.Add(this.grpSplitLoadDetails);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "OrderSplit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Split load";
            this.Load += new System.EventHandler(this.OrderSplit_Load);
            this.grpSplitLoadDetails.ResumeLayout(false);
            this.grpSplitLoadDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupSplit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSplits)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
