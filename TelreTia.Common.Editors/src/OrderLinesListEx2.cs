/*
 * A WinForms user control that shows an order's lines, each as an OrderLineControlEx2 stacked in a
 * top-down flow panel, above a totals strip with truck gross, tare and net weights. Assigning
 * Order rebuilds the line controls and the totals. Each line control's events are wired in
 * NewLineControl and passed on upward as LinesChanged, FinishRequest, WeightRequest and
 * ShowMessage. Truck gross is stored in Order.OrderedQuantity and tare in Order.OrderTxt as an
 * invariant-culture string; truck net is their difference. RefreshTotals detaches the gross and
 * tare TextChanged handlers while it writes those boxes, so filling them does not write back into
 * the order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors.Properties;
using TelreTia.Common.UIControls;
using TelreTia.Common.Updater;

namespace TelreTia.Common.Editors
{
    public partial class OrderLinesListEx2 : UserControl, IUICustomize
    {
        /// <summary>
        /// Child controls built by InitializeComponent: pnlCaptions docks at the top, pnlTotals at
        /// the bottom, and listPanel fills the space between them and holds the line controls.
        /// </summary>
        private Label lblWh1;
        private Label lblNet;
        private FlowLayoutPanel listPanel;
        private Button btnAdd;
        private Label lblWh2;
        private Label lblTotalNet;
        private Label lblClient;
        private Label lblMU;
        private Panel pnlCaptions;
        private InputTextBox txtTotalNet;
        private Panel pnlTotals;
        private Label lblProduct;
        private Label lblVehicle;
        private Label lblCorr;
        private Label lblTruckNet;
        private InputTextBox txtTruckNet;
        private CheckBox chkCorrections;
        private InputTextBox txtCorrections;
        private Label lblTruckGross;
        private InputTextBox txtTruckGross;
        private Label lblTruckTare;
        private InputTextBox txtTruckTare;

        /// <summary>
        /// Raised after a line is added, deleted or changed, and whenever the gross or tare box
        /// text changes.
        /// </summary>
        public event EventHandler LinesChanged;
        public event EventHandler FinishRequest;
        /// <summary>
        /// Unlike LinesChanged and FinishRequest, WeightRequest passes on the original sender,
        /// which is the line control or text box that asked, not this control.
        /// </summary>
        public event EventHandler WeightRequest;
        public event EventHandler LinesAssayChanged;

        /// <summary>
        /// The four weight boxes take the Highlight colour so that they blend into pnlTotals, which
        /// uses the same background.
        /// </summary>
        public OrderLinesListEx2() {
            InitializeComponent();
            txtTotalNet.BackColor = txtTruckNet.BackColor =  txtTruckGross.BackColor = txtTruckTare.BackColor = SystemColors.Highlight;
        }

        /// <summary>
        /// Stored so that line controls created later by NewLineControl also start disabled.
        /// </summary>
        private bool m_ControlIsReadOnly = false;
        private Order m_Order = null;

        /// <summary>
        /// The value must not be null, because its Lines are read at once. When no non-deleted line
        /// exists, a blank one is added first. Its control is then disposed by
        /// ClearOrderLinesControls and rebuilt from m_Order.Lines by RefreshOrderLines.
        /// </summary>
        public Order Order {
            get { return m_Order; }
            set {
                m_Order = value;
                if (m_Order.Lines.CountNotDeleted == 0)
                    AddNewOrderLine(false);
                txtTotalNet.MaskedDecimalDigits = txtTruckNet.MaskedDecimalDigits = txtTruckGross.MaskedDecimalDigits = txtTruckTare.MaskedDecimalDigits = EDLibrary.DefaultUnitDecimals;
                ClearOrderLinesControls();
                RefreshOrderLines();
                // A white gross or tare box marks a missing value, and Highlight marks a stored
                // one; Paint, the key handlers and the Leave handlers repeat this rule.
                if (m_Order.OrderedQuantity == 0)
                    txtTruckGross.BackColor = Color.White;
                else
                    txtTruckGross.BackColor = SystemColors.Highlight;
                if (String.IsNullOrEmpty(m_Order.OrderTxt))
                    txtTruckTare.BackColor = Color.White;
                else
                    txtTruckTare.BackColor = SystemColors.Highlight;
            }
        }

        /// <summary>
        /// Keeps each line control 10 pixels narrower than the control, the same margin that
        /// OrderLineToList applies.
        /// </summary>
        private void OrderLinesListEx2_Resize(object sender, EventArgs e) {
            foreach (Control c in listPanel.Controls) {
                if (c is OrderLineControlEx2 ) {
                    c.Width = this.Width - 10;
                }
            }
        }

        #region Handling OrderLines

        private void newLineControl_FinishRequest(object sender, EventArgs e) {
            if (this.FinishRequest != null)
                this.FinishRequest(this, new EventArgs());
        }

        /// <summary>
        /// A new line is removed from the collection outright. A saved line is only flagged
        /// IsDeleted, and it is looked up under the key "k" followed by its FakeID.
        /// </summary>
        private void newLineControl_DeleteLineRequest(object sender, EventArgs e) {
            OrderLineControlEx2 olc = sender as OrderLineControlEx2;
            OrderLine ol = olc.OrderLine;
            if (ol.IsNew)
                m_Order.Lines.RemoveLine(ol);
            else
                m_Order.Lines["k" + ol.FakeID.ToString()].IsDeleted = true;
            olc.LineChanged -= newLineControl_LineChanged;
            olc.NewLineRequest -= newLineControl_NewLineRequest;
            olc.DeleteLineRequest -= newLineControl_DeleteLineRequest;
            listPanel.Controls.Remove(olc);
            // Passes true to SetDeleteAction on the first remaining control only while more than
            // one non-deleted line is left.
            if (listPanel.Controls.Count > 0)
                ((OrderLineControlEx2)listPanel.Controls[0]).SetDeleteAction(m_Order.Lines.CountNotDeleted > 1);
            if (LinesChanged != null)
                LinesChanged(this, new EventArgs());
            UpdatePrices();
        }

        private void newLineControl_NewLineRequest(object sender, EventArgs e) {
            AddNewOrderLine(true);
        }

        private void newLineControl_WeightRequest(object sender, EventArgs e) {
            if (WeightRequest != null)
                WeightRequest(sender, new EventArgs());
        }

        private void newLineControl_ShowMessage(object sender, MessageEventArgs e) {
            if (ShowMessage != null)
                ShowMessage(sender, e);
        }

        /// <summary>
        /// Totals are recomputed before listeners are told, so handlers of LinesChanged see current
        /// totals.
        /// </summary>
        private void newLineControl_LineChanged(object sender, EventArgs e) {
            RefreshTotals();
            if (LinesChanged != null)
                LinesChanged(this, new EventArgs());
        }

        private void btnAdd_Click(object sender, EventArgs e) {
            AddNewOrderLine(true);
        }

        #endregion

        #region List Functions

        /// <summary>
        /// Walks backwards so that removing a control does not shift the indexes still to be
        /// visited. It disposes each control and resets the tab counter for the next rebuild.
        /// </summary>
        public void ClearOrderLinesControls() {
            for (int i = listPanel.Controls.Count - 1; i >= 0; i--) {
                Control c = listPanel.Controls[i];
                listPanel.Controls.Remove(c);
                c.Dispose();
            }
            tabIndex = 0;
        }

        /// <summary>
        /// Reuses an existing control for each line where one exists. The truck weight fields and
        /// the corrections toggle are shown only when the order's TransportRoute is not new. Tab
        /// indexes 1001 and 1002 place gross and tare after the line controls, which are numbered
        /// from 0.
        /// </summary>
        public void RefreshOrderLines() {
            if (m_Order == null)
                return;
            tabIndex = 0;
            foreach (OrderLine ol in m_Order.Lines) {
                OrderLineToList(ol);
            }
            RefreshTotals();
            bool isExit = !m_Order.TransportRoute.IsNew;
            chkCorrections.Visible = lblTruckGross.Visible = txtTruckGross.Visible= lblTruckTare.Visible=  txtTruckTare.Visible = lblTruckNet.Visible = isExit;
            txtTruckGross.TabIndex = 1001;
            txtTruckTare.TabIndex = 1002;
        }

        /// <summary>
        /// Gross is shown empty when OrderedQuantity is not above zero, and tare is shown empty
        /// when OrderTxt is empty. The tare handler is not wired in the designer, so the first
        /// call's -= does nothing and its += attaches it for the first time.
        /// </summary>
        private void RefreshTotals() {
            txtTruckNet.Text = GetTruckNet().ToString();
            txtTotalNet.Text = BOLibrary.WeightFromDefaultMU(m_Order.Lines.TotalNet()).ToString();
            txtTruckGross.TextChanged -= txtTruckNet_TextChanged;
            txtTruckTare.TextChanged -= txtTruckTare_TextChanged;
            txtTruckGross.Text = m_Order.OrderedQuantity > decimal.Zero ? BOLibrary.WeightFromDefaultMU(m_Order.OrderedQuantity).ToString() : string.Empty;
            txtTruckTare.Text = !string.IsNullOrEmpty(m_Order.OrderTxt) ? BOLibrary.WeightFromDefaultMU(Convert.ToDecimal(m_Order.OrderTxt, CultureInfo.InvariantCulture)).ToString() : string.Empty;
            txtTruckGross.TextChanged += txtTruckNet_TextChanged;
            txtTruckTare.TextChanged += txtTruckTare_TextChanged;
        }

        /// <summary>
        /// Subtracts the tare (OrderTxt, or 0 when empty) from OrderedQuantity and converts the
        /// result from the default unit. For example, gross 30000 and tare 12000 give 18000 before
        /// conversion. Math.Abs keeps the result non-negative when the tare is larger.
        /// </summary>
        private decimal GetTruckNet()
        {
            return Math.Abs(BOLibrary.WeightFromDefaultMU(m_Order.OrderedQuantity - Convert.ToDecimal(string.IsNullOrEmpty(m_Order.OrderTxt) ? "0" : m_Order.OrderTxt, CultureInfo.InvariantCulture)));
        }


        /// <summary>
        /// Running tab order for line controls, reset by ClearOrderLinesControls and
        /// RefreshOrderLines.
        /// </summary>
        int tabIndex = 0;
        private void OrderLineToList(OrderLine line) {
            OrderLineControlEx2 olc = GetLineControl(line);
            listPanel.SuspendLayout();
            olc.Width = listPanel.Width - 10;
            olc.TabIndex = tabIndex++;
            olc.RefreshLayout();
            listPanel.Controls.Add(olc);
            listPanel.ResumeLayout();
        }

        /// <summary>
        /// Matches by reference equality on OrderLine, and creates a new wired control when no
        /// existing one holds the line.
        /// </summary>
        private OrderLineControlEx2 GetLineControl(OrderLine line) {
            OrderLineControlEx2 olc = null;
            foreach (Control c in listPanel.Controls) {
                if (!(c is OrderLineControlEx2))
                    continue;
                olc = c as OrderLineControlEx2;
                if (olc.OrderLine == line)
                    return olc;
            }
            return NewLineControl(line);
        }

        /// <summary>
        /// Wires six line events to this control's relays, and disables input at once if the list
        /// is read-only.
        /// </summary>
        private OrderLineControlEx2 NewLineControl(OrderLine line) {
            OrderLineControlEx2 olc = new OrderLineControlEx2();
            olc.OrderLine = line;
            olc.LineChanged += newLineControl_LineChanged;
            olc.NewLineRequest += newLineControl_NewLineRequest;
            olc.DeleteLineRequest += newLineControl_DeleteLineRequest;
            olc.FinishRequest += newLineControl_FinishRequest;
            olc.WeightRequest += newLineControl_WeightRequest;
            olc.ShowMessage += newLineControl_ShowMessage;
            if (m_ControlIsReadOnly)
                olc.DisableInputControls(true);
            return olc;
        }

        /// <summary>
        /// Applies only to the first line control, so at least one line must be present.
        /// </summary>
        internal void SetVehicleTara(decimal tara)
        {
            ((OrderLineControlEx2) listPanel.Controls[0]).SetTara(tara);
        }

        /// <summary>
        /// The new line's control ends up last in listPanel, so it is the one refreshed and
        /// focused. The first control's delete action is then recalculated, because the count of
        /// non-deleted lines has grown.
        /// </summary>
        public void AddNewOrderLine(bool focusOnNewLine) {
            this.SuspendLayout();
            OrderLine line = NewProductOrderLine();
            OrderLineToList(line);
            ((OrderLineControlEx2)listPanel.Controls[listPanel.Controls.Count - 1]).RefreshLayout();
            listPanel.Controls[listPanel.Controls.Count - 1].Focus();
            ((OrderLineControlEx2)listPanel.Controls[0]).SetDeleteAction(m_Order.Lines.CountNotDeleted > 1);
            this.ResumeLayout();
            if (LinesChanged != null)
                LinesChanged(this, new EventArgs());
        }

        /// <summary>
        /// Creates an empty line with an undefined category and no product, takes the next weighing
        /// number from the collection, adds the line, and marks the order dirty.
        /// </summary>
        private OrderLine NewProductOrderLine() {
            OrderLine line = new OrderLine();
            line.Order = this.Order;
            line.Category = ProductCategory.Indefinido;
            line.WheighingNo = m_Order.Lines.GetNextWheighingNo();
            line.CalcFormula = 0;
            line.Product = null;
            m_Order.Lines.AddLine(line);
            m_Order.IsDirty = true;
            return line;
        }

        #endregion

        #region lineControls code

        /// <summary>
        /// Disables or enables the add button, the corrections toggle and the gross and tare boxes.
        /// It also passes the flag to every line control and takes each one out of the tab order.
        /// </summary>
        internal void DisableInputControls(bool disabled)
        {
            m_ControlIsReadOnly = disabled;
            btnAdd.Enabled  = chkCorrections.Enabled =  txtTruckGross.Enabled= txtTruckTare.Enabled = !disabled;
            foreach (Control c in listPanel.Controls) {
                if (!(c is OrderLineControlEx2))
                    continue;
                OrderLineControlEx2 olc = c as OrderLineControlEx2;
                olc.DisableInputControls(disabled);
                olc.TabStop = false;
            }
        }

        internal void RefreshProducts() {
            RefreshProducts(false);
        }

        /// <summary>
        /// Refreshes every line's product, then recomputes the totals.
        /// </summary>
        internal void RefreshProducts(bool updateProduct) {
            foreach (Control c in listPanel.Controls) {
                if (!(c is OrderLineControlEx2))
                    continue;
                OrderLineControlEx2 olc = c as OrderLineControlEx2;
                olc.RefreshProduct(updateProduct);
            }
            UpdatePrices();
        }

        /// <summary>
        /// Walks backwards because deleting removes the control from listPanel. A line counts as
        /// empty when its Product reports IsNew.
        /// </summary>
        internal void DeleteEmptyLines() {
            for (int i = listPanel.Controls.Count - 1; i >= 0; i--) {
                if (!(listPanel.Controls[i] is OrderLineControlEx2))
                    continue;
                OrderLineControlEx2 l = (OrderLineControlEx2)listPanel.Controls[i];
                if (l.OrderLine.Product.IsNew)
                    newLineControl_DeleteLineRequest(l, new EventArgs());
            }
        }

        internal void SetFocusOnLastLine() {
            if (listPanel.Controls.Count > 0)
                listPanel.Controls[listPanel.Controls.Count - 1].Focus();
        }

        internal void SetFocusOnLastLineSecondWeighing() {
            if (listPanel.Controls.Count > 0)
                (listPanel.Controls[listPanel.Controls.Count - 1] as OrderLineControlEx2).SetFocusOnSecondWeighing();
        }

        #endregion

        #region IUICustomize Members

        public event MessageEventHandler ShowMessage;

        /// <summary>
        /// Every child of listPanel is cast to IUICustomize. The "Truck NET:" caption is fixed
        /// text, and lblCorr shows Tare or Corr depending on EDLibrary.UseCorrectionAsTara.
        /// </summary>
        public void UpdateLanguage() {
            foreach (Control ctrl in listPanel.Controls) {
                (ctrl as IUICustomize).UpdateLanguage();
            }
            UpdateMU();
            lblProduct.Text = Resources.Product;
            lblWh1.Text = Resources.Wh1;
            lblWh2.Text = Resources.Wh2;
            lblNet.Text = Resources.Net;
            lblTotalNet.Text = Resources.Net.ToUpper() + ":";
            lblTruckNet.Text = "Truck NET:";
            lblCorr.Text = EDLibrary.UseCorrectionAsTara ? Resources.Tare : Resources.Corr;
            chkCorrections.Text = Resources.Correction;
        }

        public void UpdateMU() {
            foreach (Control ctrl in listPanel.Controls) {
                (ctrl as IUICustomize).UpdateMU();
            }
            // Shows the current unit symbol in brackets, such as "[kg]".
            lblMU.Text = "[" + BOLibrary.CurrentMU.Symbol + "]";
        }

        /// <summary>
        /// Skipped until an order is assigned, since RefreshTotals reads m_Order.
        /// </summary>
        public void UpdatePrices() {
            if (m_Order != null)
                RefreshTotals();
        }

        public void UpdateSecurity() {
        }

        #endregion

        #region Control Correction

        /// <summary>
        /// Each toggle clears the correction box and hands it focus.
        /// </summary>
        private void chkCorrections_CheckedChanged(object sender, EventArgs e)
        {
            txtCorrections.Visible = chkCorrections.Checked;
            txtCorrections.Text = string.Empty;
            txtCorrections.Focus();
        }

        /// <summary>
        /// While corrections are on, focus is pulled back into the box. It is released only when
        /// the toggle is cleared, which OrderLinesListEx2_Leave does.
        /// </summary>
        private void txtCorrections_Leave(object sender, EventArgs e)
        {
            if(chkCorrections.Checked)
                txtCorrections.Focus();
        }

        /// <summary>
        /// Acts only on Enter with non-empty text. The text is matched against each line's
        /// Vehicle.RegNo, and the first match raises WeightRequest.
        /// </summary>
        private void txtCorrections_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode != System.Windows.Forms.Keys.Return || String.IsNullOrEmpty(txtCorrections.Text))
                    return;
                string target = txtCorrections.Text;
                int intTarget = 0;
                try
                {
                    // intTarget stays 0 when the text is not an integer.
                    intTarget = Convert.ToInt32(target);
                }
                catch { }
                foreach (OrderLine ol in m_Order.Lines)
                {
                    if (ol.Vehicle.RegNo == target)
                    {
                        if (this.WeightRequest != null)
                            WeightRequest(sender, new EventArgs());
                        try
                        {
                            // The same text is also read as a correction weight. For "1500",
                            // intTarget is 1500, and if WeightToDefaultMU(1500) also equals 1500
                            // the handler returns without writing. For "ABC123", ToDecimal throws,
                            // and only the adjustment is skipped, so the line is still written and
                            // refreshed.
                            decimal corr = BOLibrary.WeightToDefaultMU(Convert.ToDecimal(txtCorrections.Text));
                            if (corr == intTarget)
                                return;
                            ol.AdjustmentWeight = ol.Brut - corr;
                        }
                        catch { }
                        ol.Write();
                        OrderLineControlEx2 olc = GetLineControl(ol);
                        olc.RefreshWeighingData();
                        olc.RefreshTotals();
                        RefreshTotals();
                        break;
                    }
                }
                // The box is cleared after the loop, whether or not a line matched, but not on the
                // early return.
                txtCorrections.Text = string.Empty;
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString());
            }
        }

        private void OrderLinesListEx2_Leave(object sender, EventArgs e)
        {
            // Clearing the toggle also hides the box through chkCorrections_CheckedChanged.
            chkCorrections.Checked = false;
        }

        #endregion

        

        /// <summary>
        /// Wired to txtTruckGross.KeyPress. Enter in an empty gross box raises WeightRequest with
        /// the text box as sender, recolours the box, recomputes net, and swallows the key.
        /// Backspace (char 8) zeroes OrderedQuantity and clears both gross and net. Exceptions are
        /// ignored.
        /// </summary>
        private void txtTruckNet_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r' && string.IsNullOrEmpty(txtTruckGross.Text))
                {
                    if (WeightRequest != null)
                        WeightRequest(sender, new EventArgs());
                    if (m_Order.OrderedQuantity == decimal.Zero)
                        txtTruckGross.BackColor = Color.White;
                    else
                        txtTruckGross.BackColor = SystemColors.Highlight;
                    txtTruckNet.Text = GetTruckNet().ToString();
                    e.Handled = true;
                }
                else if (e.KeyChar == 8)
                {
                    m_Order.OrderedQuantity = decimal.Zero;
                    txtTruckGross.Clear();
                    txtTruckNet.Clear();
                }
            }
            catch (Exception){}
        }

        /// <summary>
        /// Same as the gross handler, but for tare: Backspace empties OrderTxt.
        /// </summary>
        private void txtTruckTare_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r' && string.IsNullOrEmpty(txtTruckTare.Text))
                {
                    if (WeightRequest != null)
                        WeightRequest(sender, new EventArgs());
                    if (string.IsNullOrEmpty(m_Order.OrderTxt))
                        txtTruckTare.BackColor = Color.White;
                    else
                        txtTruckTare.BackColor = SystemColors.Highlight;
                    txtTruckNet.Text = GetTruckNet().ToString();
                    e.Handled = true;
                }
                else if (e.KeyChar == 8)
                {
                    m_Order.OrderTxt = string.Empty;
                    txtTruckTare.Clear();
                    txtTruckNet.Clear();
                }
            }
            catch (Exception){}
        }
        /// <summary>
        /// Raises LinesChanged before parsing, so it fires even for text that cannot be read. The
        /// box text is parsed in the current culture and converted to the default unit. Zero leaves
        /// OrderTxt unchanged. Any other value is stored as an invariant string, so a value such as
        /// 12000.5 is kept as "12000.5" whatever the UI decimal separator is.
        /// </summary>
        private void txtTruckTare_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtTruckTare.TextChanged -= txtTruckTare_TextChanged;
                if (LinesChanged != null)
                    LinesChanged(this, new EventArgs());
                decimal truckTare = BOLibrary.WeightToDefaultMU(Convert.ToDecimal(txtTruckTare.Text));
                if (truckTare == decimal.Zero) 
                    return;
                m_Order.OrderTxt = truckTare.ToString(CultureInfo.InvariantCulture);
            }
            catch {}
            finally 
            {
                if (string.IsNullOrEmpty(m_Order.OrderTxt))
                    txtTruckTare.BackColor = Color.White;
                else
                    txtTruckTare.BackColor = SystemColors.Highlight;
                txtTruckTare.TextChanged += txtTruckTare_TextChanged;
            }
        }

        /// <summary>
        /// Wired to txtTruckGross.TextChanged, and stores the converted gross in OrderedQuantity.
        /// An empty box fails to parse and is caught, so clearing the text alone does not zero the
        /// order; the Backspace branch in txtTruckNet_KeyPress does that.
        /// </summary>
        private void txtTruckNet_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtTruckGross.TextChanged -= txtTruckNet_TextChanged;
                if (LinesChanged != null)
                    LinesChanged(this, new EventArgs());
                decimal truckGross = BOLibrary.WeightToDefaultMU(Convert.ToDecimal(txtTruckGross.Text));
                if (truckGross == decimal.Zero)
                    return;
                m_Order.OrderedQuantity = truckGross;
                if (m_Order.OrderedQuantity == decimal.Zero)
                    txtTruckGross.BackColor = Color.White;
                else
                    txtTruckGross.BackColor = SystemColors.Highlight;
            }
            catch { }
            finally
            {
                if (m_Order.OrderedQuantity == decimal.Zero)
                    txtTruckGross.BackColor = Color.White;
                else
                    txtTruckGross.BackColor = SystemColors.Highlight;
                txtTruckGross.TextChanged += txtTruckNet_TextChanged;
            }
        }

        /// <summary>
        /// Focus moves on to tare first. A non-empty box is then rewritten from the stored
        /// OrderedQuantity, so it shows the value the order actually holds, and net is recomputed.
        /// </summary>
        private void txtTruckGross_Leave(object sender, EventArgs e)
        {
            txtTruckTare.Focus();
            if(string.IsNullOrEmpty(txtTruckGross.Text))
                return;
            txtTruckGross.Text = BOLibrary.WeightFromDefaultMU(m_Order.OrderedQuantity).ToString();
            txtTruckNet.Text = GetTruckNet().ToString();
            if (m_Order.OrderedQuantity == decimal.Zero)
                txtTruckGross.BackColor = Color.White;
            else
                txtTruckGross.BackColor = SystemColors.Highlight;
        }

        /// <summary>
        /// Focus moves to the read-only net box, then the tare text is rebuilt from OrderTxt in the
        /// same way as gross.
        /// </summary>
        private void txtTruckTare_Leave(object sender, EventArgs e)
        {
            txtTruckNet.Focus();
            if (string.IsNullOrEmpty(txtTruckTare.Text))
                return;
            txtTruckTare.Text = !string.IsNullOrEmpty(m_Order.OrderTxt)  ? BOLibrary.WeightFromDefaultMU(Convert.ToDecimal(m_Order.OrderTxt, CultureInfo.InvariantCulture)).ToString(): string.Empty;
            txtTruckNet.Text = GetTruckNet().ToString();
            if (string.IsNullOrEmpty(m_Order.OrderTxt))
                txtTruckTare.BackColor = Color.White;
            else
                txtTruckTare.BackColor = SystemColors.Highlight;
        }


        /// <summary>
        /// Recolours both boxes from the order on every paint, so an order must be assigned before
        /// the control is first drawn.
        /// </summary>
        private void OrderLinesListEx2_Paint(object sender, PaintEventArgs e)
        {
            if (m_Order.OrderedQuantity == decimal.Zero)
                txtTruckGross.BackColor = Color.White;
            else
                txtTruckGross.BackColor = SystemColors.Highlight;
            if (string.IsNullOrEmpty(m_Order.OrderTxt))
                txtTruckTare.BackColor = Color.White;
            else
                txtTruckTare.BackColor = SystemColors.Highlight;
        }

        /// <summary>
        /// Fires on every change of the net text, including writes from RefreshTotals and the Leave
        /// handlers. It shows the summary only when both gross and tare are stored.
        /// </summary>
        private void txtTruckNet_TextChanged_1(object sender, EventArgs e)
        {
            if(m_Order.OrderedQuantity == 0 | String.IsNullOrEmpty(m_Order.OrderTxt)) return;
            // Builds a format with group separators and DefaultUnitDecimals zeros. With 2 decimals
            // this gives "###,###,##0.00", and 18000 prints as 18,000.00 in a culture that groups
            // with commas.
            string s = "###,###,##0." + new String(Convert.ToChar("0"), EDLibrary.DefaultUnitDecimals);
            // Difference is delivered minus expected. For example, a line total of 17950 against a
            // truck net of 18000 prints -50.00.
            MessageBox.Show(Resources.DeliveredWeight + ": " + BOLibrary.WeightFromDefaultMU(m_Order.Lines.TotalNet()).ToString(s) + " " + BOLibrary.CurrentMU.Symbol + "\r\n" + Resources.ExpectedWeight + ": " + GetTruckNet().ToString(s) + " " + BOLibrary.CurrentMU.Symbol + "\r\n" + Resources.Difference + " (" + Resources.DeliveredWeight + " - " + Resources.ExpectedWeight + "): " + (BOLibrary.WeightFromDefaultMU(m_Order.Lines.TotalNet()) - GetTruckNet()).ToString(s) + " " + BOLibrary.CurrentMU.Symbol, "Weighing System", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

    }
}
