/*
 * A single-row Windows Forms editor for one order line: it has client, vehicle and product
 * selectors, two weighing boxes, a correction box and a net box. Assigning OrderLine copies the
 * line into the controls through OrderLineToControl and the Refresh methods. These methods set
 * m_DontTriggerChangeEvents while they write text, so the writes are not read back. User edits go
 * the other way: ObjectChanged and the selector handlers write the values into the line and then
 * raise LineChanged. The remaining events hand weight, new-line, delete and finish requests to the
 * owner.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    public partial class OrderLineControlEx2 : UserControl, IUICustomize
    {
        private OrderLine m_OrderLine;
        /// <summary>
        /// Copied into Manuel_S1 or Manuel_S2 whenever a weight box changes. SetTara,
        /// ResetInputControls and an Enter in an empty weight box clear it before the box changes,
        /// and any other key press sets it.
        /// </summary>
        private bool m_ManualWeight = true;
        /// <summary>
        /// Set by the Refresh methods while they write box text, so that ObjectChanged ignores
        /// those writes and does not store rounded display values back into the line.
        /// </summary>
        private bool m_DontTriggerChangeEvents = false;

        public event EventHandler LineChanged;
        public event EventHandler NewLineRequest;
        public event EventHandler DeleteLineRequest;
        public event EventHandler FinishRequest;
        /// <summary>
        /// Raised by RequestWeight with the weighing or correction box itself as sender, so a
        /// handler can tell which box to fill.
        /// </summary>
        public event EventHandler WeightRequest;
        public event MessageEventHandler ShowMessage;

        public OrderLineControlEx2()
        {
            InitializeComponent();
        }

        public OrderLine OrderLine
        {
            get { return m_OrderLine; }
            set
            {
                m_OrderLine = value;
                if (m_OrderLine != null)
                    OrderLineToControl();

                // With this setting on, pressing Enter in an empty correction box also asks for a
                // weight, just as in the weighing boxes.
                if (EDLibrary.UseCorrectionAsTara)
                    txtCorr.KeyPress += new KeyPressEventHandler(RequestWeight);
            }
        }

        private void OrderLineToControl()
        {
            UpdateMU();
            UpdatePrices();
            UpdateLanguage();
            SetCustomersCriteria();

            clientQuickSelector.SelectedObject = m_OrderLine.Client;
            vehicleQuickSelector.SelectedObject = m_OrderLine.Vehicle;
            productQuickSelector.SelectedObject = m_OrderLine.Product;

            // A saved product is shown as "RefNo - name". The line's own ProductName is used when
            // it is set, otherwise the product's name. productQuickSelector_Leave strips this
            // prefix off again.
            if (!m_OrderLine.Product.IsNew)
                productQuickSelector.Text = m_OrderLine.ProductRefNo.ToString() + " - " + (string.IsNullOrEmpty(m_OrderLine.ProductName) ? m_OrderLine.Product.Name : m_OrderLine.ProductName);

            RefreshLayout();
            RefreshWeighingData();
            RefreshTotals();
        }

        /// <summary>
        /// Rebuilds the client filter from the fixed status list on every call, so route IDs are
        /// never appended twice. For example, a saved route whose details have clients 4 and 9
        /// gives "Status IN (1, 3, 5, 7) AND ID IN (4,9)".
        /// </summary>
        private void SetCustomersCriteria()
        {
            clientQuickSelector.Criteria = "Status IN (1, 3, 5, 7)";
            string routeClients = string.Empty;

            if (!m_OrderLine.Order.TransportRoute.IsNew && m_OrderLine.Order.TransportRoute.RouteDetails.Count > 0)
            {
                routeClients = " AND ID IN (";
                foreach (TransportRouteDetail detail in m_OrderLine.Order.TransportRoute.RouteDetails)
                    routeClients = routeClients + detail.Client.ID.ToString() + ",";
                // Removes the trailing comma left by the loop before the list is closed.
                routeClients = routeClients.TrimEnd(',') + ")";
            }

            clientQuickSelector.Criteria += routeClients;
        }

        /// <summary>
        /// A zero tara is ignored and keeps the current first weight. Setting txtWh1 runs
        /// ObjectChanged, which parses the box again and overwrites S1_Weight with the converted
        /// value. It also stamps S1_Datetime and records Manuel_S1 as false, and it leaves TareUsed
        /// untouched.
        /// </summary>
        internal void SetTara(decimal tara)
        {
            if (tara != decimal.Zero)
            {
                m_OrderLine.S1_Weight = tara;
                // Cleared before the text, whose change records the flag on the line.
                m_ManualWeight = false;
                txtWh1.Text = BOLibrary.WeightFromDefaultMU(tara).ToString();
            }
        }

        #region Layout/Prices/Security
        public void UpdateLanguage()
        {
        }

        public void UpdateMU()
        {
            // All four boxes follow the default unit's decimal count. The weights are then written
            // out again, so the shown text matches the new precision.
            txtNet.MaskedDecimalDigits = txtWh1.MaskedDecimalDigits = txtWh2.MaskedDecimalDigits = txtCorr.MaskedDecimalDigits = EDLibrary.DefaultUnitDecimals;
            if (m_OrderLine != null)
                RefreshWeighingData();
        }

        public void UpdatePrices()
        {
        }

        public void UpdateSecurity()
        {
        }

        public void SetDeleteAction(bool enabled)
        {
            btnDelete.Enabled = enabled;
        }

        public void RefreshLayout()
        {
            InputTextBox firstWeighing = txtWh1;
            bool visible;
            // The weighing boxes and the unit label are shown only for weight-category products.
            // Other categories enter their quantity directly in the net box, which is why the net
            // box is editable only for them.
            lblUnit.Visible = visible = txtWh2.Visible = m_OrderLine.Category == ProductCategory.Weight;
            firstWeighing.Visible = visible;
            txtNet.ReadOnly = m_OrderLine.Category == ProductCategory.Weight;
            // The delete button stays disabled while this is the order's only non-deleted line.
            btnDelete.Enabled = m_OrderLine.Order.Lines.CountNotDeleted > 1;

            // This only ever switches the correction box to read-only. Nothing here switches it
            // back.
            if (EDLibrary.DisableCorrectionField)
                txtCorr.ReadOnly = true;
        }
        #endregion

        #region Refresh
        public void RefreshTotals()
        {
            m_DontTriggerChangeEvents = true;
            decimal number;
            number = new decimal();

            // For weight products the net is read from the line and shown in the current unit.
            if (m_OrderLine.Category == ProductCategory.Weight)
            {
                number = m_OrderLine.Net;
                txtNet.Text = BOLibrary.WeightFromDefaultMU(number).ToString();
            }
            else if (EDLibrary.IsNumeric(txtNet.Text))
                number = BOLibrary.WeightToDefaultMU(Convert.ToDecimal(txtNet.Text));

            m_DontTriggerChangeEvents = false;
        }

        public void RefreshWeighingData()
        {
            m_DontTriggerChangeEvents = true;
            lblUnit.Text = "[" + BOLibrary.CurrentMU.Symbol + "]";
            // A zero weight is shown as an empty box rather than "0".
            txtWh1.Text = m_OrderLine.S1_Weight == decimal.Zero ? string.Empty : BOLibrary.WeightFromDefaultMU(m_OrderLine.S1_Weight).ToString();
            txtWh2.Text = m_OrderLine.S2_Weight == decimal.Zero ? string.Empty : BOLibrary.WeightFromDefaultMU(m_OrderLine.S2_Weight).ToString();

            // In this mode the correction box shows M3stk unconverted, and only when it is
            // positive. Otherwise the box keeps its previous text.
            if (EDLibrary.UseCorrectionAsTara)
            {
                if (m_OrderLine.M3stk > decimal.Zero)
                    txtCorr.Text = m_OrderLine.M3stk.ToString();
            }
            else
                txtCorr.Text = m_OrderLine.AdjustmentWeight == decimal.Zero ? string.Empty : BOLibrary.WeightFromDefaultMU(m_OrderLine.AdjustmentWeight).ToString();

            if (m_OrderLine.Category != ProductCategory.Weight)
                txtNet.Text = m_OrderLine.M3stk == decimal.Zero ? string.Empty : m_OrderLine.M3stk.ToString();

            m_DontTriggerChangeEvents = false;
        }

        /// <summary>
        /// Raises the decimal count one step at a time until rounding no longer changes the number.
        /// For example, 1.234 starting at 1 fails at 1 (1.2) and at 2 (1.23), and returns 3.
        /// </summary>
        private int GetExactDecimals(decimal number, int startDecimals)
        {
            if (number != Math.Round(number, startDecimals))            
                return GetExactDecimals(number, ++startDecimals);            
            else
                return startDecimals;
        }
        #endregion

        private void OrderLineControlEx2_Enter(object sender, EventArgs e)
        {
            try
            {
                // Gives the product selector the order's company as its parent object. Any
                // exception along this chain is swallowed, so entering the row still goes on.
                productQuickSelector.ParentObject = m_OrderLine.Order.Department.Company;
            }
            catch { }
            // In legal-for-trade mode the weights cannot be typed. They arrive only through weight
            // requests or tara.
            txtWh1.ReadOnly = txtWh2.ReadOnly = EDLibrary.LegalForTrade;
        }

        /// <summary>
        /// All three boxes are read back on every change, not only the sender. Empty or non-numeric
        /// text counts as zero.
        /// </summary>
        private void ObjectChanged(object sender, EventArgs e)
        {
            if (m_DontTriggerChangeEvents)
                return;

            m_OrderLine.S1_Weight = !EDLibrary.IsNumeric(txtWh1.Text) ? decimal.Zero : BOLibrary.WeightToDefaultMU(Convert.ToDecimal(txtWh1.Text));
            m_OrderLine.S2_Weight = !EDLibrary.IsNumeric(txtWh2.Text) ? decimal.Zero : BOLibrary.WeightToDefaultMU(Convert.ToDecimal(txtWh2.Text));

            if (EDLibrary.UseCorrectionAsTara)
            {
                m_OrderLine.M3stk = !EDLibrary.IsNumeric(txtCorr.Text) ? decimal.Zero : Convert.ToDecimal(txtCorr.Text);
                m_OrderLine.AdjustmentWeight = decimal.Zero;
            }
            else
            {
                decimal corrValue = !EDLibrary.IsNumeric(txtCorr.Text) ? decimal.Zero : BOLibrary.WeightToDefaultMU(Convert.ToDecimal(txtCorr.Text));
                // For example, with a net of 500 a correction of 600 is refused. Clearing txtCorr
                // raises this handler again with an empty box, which stores a zero adjustment and
                // raises LineChanged once more.
                if (BOLibrary.ShowCorrectionWarning && corrValue > m_OrderLine.Net)
                {
                    MessageBox.Show("Can't have a correction that's more than the net weight", "Correction too high", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    txtCorr.Text = "";
                    m_OrderLine.AdjustmentWeight = decimal.Zero;
                }
                else
                {
                    m_OrderLine.AdjustmentWeight = corrValue;
                }
            }

            if (sender == txtWh1)
            {
                // The timestamp records when a weight was entered, and it is reset to MinValue
                // when the box is emptied.
                m_OrderLine.S1_Datetime = txtWh1.Text.Length > 0 ? DateTime.Now : DateTime.MinValue;
                m_OrderLine.Manuel_S1 = m_ManualWeight;

                // A first weight typed by hand replaces any tara that was applied, so the tara
                // flag is dropped.
                if (m_ManualWeight && m_OrderLine.TareUsed)
                    m_OrderLine.TareUsed = false;
            }

            if (sender == txtWh2)
            {
                m_OrderLine.S2_Datetime = txtWh2.Text.Length > 0 ? DateTime.Now : DateTime.MinValue;
                m_OrderLine.Manuel_S2 = m_ManualWeight;
            }

            RefreshTotals();

            if (LineChanged != null)
                LineChanged(this, new EventArgs());
        }

        private void ClientChanged(object sender, EventArgs e)
        {
            // A selection that is not a Client becomes null through the cast.
            m_OrderLine.Client = clientQuickSelector.SelectedObject as Client;
            if (LineChanged != null)
                LineChanged(this, new EventArgs());
        }

        private void VehicleChanged(object sender, EventArgs e)
        {
            var value = vehicleQuickSelector.SelectedObject as Vehicle;
            // A vehicle that is already on another line of this order is refused. The selector is
            // cleared and a short AlreadyScanned message is sent through ShowMessage.
            if (!m_OrderLine.Order.Lines.VehicleExists(value))
            {

            
            m_OrderLine.Vehicle = value;

            GenericCollection weights = m_OrderLine.Vehicle.VehicleWeights;

            // Only the vehicle's first weight record supplies the tara.
            if (weights.Count > 0)
                SetTara((weights[0] as VehicleWeight).TaraWeight);

            if (LineChanged != null)
                LineChanged(this, new EventArgs());
            }
            else
            {
                vehicleQuickSelector.SelectedObject = null;
                if (ShowMessage != null)
                    ShowMessage(this, new MessageEventArgs(Properties.Resources.AlreadyScanned, 2000));
            }
        }

        private void ProductChanged(object sender, EventArgs e)
        {
            // Captured before ResetInputControls, because clearing txtWh1 runs ObjectChanged and
            // sets S1_Weight to zero.
            decimal oldWeight = m_OrderLine.S1_Weight;
            // Inputs are reset only for a selection made in the selector on a new line.
            // RefreshProduct passes a null sender, so it keeps them.
            if(sender != null && m_OrderLine.IsNew)
                ResetInputControls();

            m_OrderLine.Product = productQuickSelector.SelectedObject as Product;

            // Checks the department first and then today's date. Either failure clears the product
            // from the line and the selector, and no pricing is done.
            if (!m_OrderLine.Product.IsNew && !m_OrderLine.Product.IsValidOnDepartment(m_OrderLine.Order.Department))
            {
                MessageBox.Show(m_OrderLine.Product.ToString() + " - " + Properties.Resources.InvalidSelectionOnDepartment, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                m_OrderLine.Product = null;
                productQuickSelector.SelectedObject = null;
                productQuickSelector.Focus();
            }
            else if (!m_OrderLine.Product.IsNew && !m_OrderLine.Product.IsValidOnDate(DateTime.Now))
            {
                m_OrderLine.Product = null;
                productQuickSelector.SelectedObject = null;
                MessageBox.Show(Properties.Resources.InvalidSelectionCheckSchedule, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                m_OrderLine.Unit = m_OrderLine.Product.IsNew ? null : m_OrderLine.Product.Unit;
                m_OrderLine.VATPercent = m_OrderLine.Product.VATPercent;
                m_OrderLine.Category = m_OrderLine.Product.Category;
                m_OrderLine.CalcFormula = m_OrderLine.Product.CalcFormulaId;                

                if (oldWeight != decimal.Zero)
                {
                    // Writes the earlier first weight back into the box. ObjectChanged stores it
                    // again and records Manuel_S1 from the current m_ManualWeight.
                    txtWh1.Text = BOLibrary.WeightFromDefaultMU(oldWeight).ToString();
                }

                // The base price and the price-list entry depend on the client, project,
                // department and today's date. A percent discount is stored as it is, while an
                // amount is converted to the default unit like the price.
                m_OrderLine.ProdUnitPrice = BOLibrary.PriceToDefaultMU(m_OrderLine.Product.ProductBasePrice(m_OrderLine.Client, m_OrderLine.Order.Project, m_OrderLine.Order.Department, DateTime.Now), m_OrderLine.Product.Unit);
                PriceListDetail priceDetail = m_OrderLine.Product.ProductPriceList(m_OrderLine.Client, m_OrderLine.Order.Project, m_OrderLine.Order.Department, DateTime.Now);
                if (priceDetail.Type == DiscountType.Percent)
                {
                    m_OrderLine.DiscountValue = priceDetail.Value;
                    m_OrderLine.DiscountType = DiscountType.Percent;
                }
                else
                {
                    m_OrderLine.DiscountValue = BOLibrary.PriceToDefaultMU(priceDetail.Value, m_OrderLine.Product.Unit);
                    m_OrderLine.DiscountType = DiscountType.Amount;
                }

                // Runs the layout again because the new category can show or hide the weighing
                // boxes.
                RefreshLayout();
                RefreshTotals();
            
                if (LineChanged != null)
                    LineChanged(this, new EventArgs());
            }
        }

        private void ResetInputControls()
        {
            // Cleared first so that the empty weights are recorded on the line as not manual. Each
            // cleared box that has a change handler runs ObjectChanged.
            m_ManualWeight = false;
            txtCorr.Text = txtNet.Text = string.Empty;
            txtWh2.Text = string.Empty;
            txtWh1.Text = string.Empty;

        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The confirmation defaults to No, and only Yes passes the request on.
            if (MessageBox.Show(Properties.Resources.DoYouWantToDeleteThisLine, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            DeleteLineRequest(this, new EventArgs());
        }

        private void txtNet_KeyPress(object sender, KeyPressEventArgs e)
        {
			// Acts only on Enter in the last row, judged by its TabIndex against the parent's
			// control count, and only when a new-line handler exists. For example, with 3 rows
			// only TabIndex 2 proceeds.
			if (TabIndex < this.Parent.Controls.Count - 1 || (e.KeyChar != '\r' || NewLineRequest == null))
				return;
			// When the department setting asks for more lines, Yes requests a new line, No
			// finishes and Cancel does nothing. Without the setting, Enter finishes straight away.
			if (Convert.ToBoolean(DBAccess.GetAppSetting("AskForAddMoreLines", false, null, m_OrderLine.Order.Department, null).Value))
			{
				switch (MessageBox.Show(Properties.Resources.DoYouWantToAddNewLine, string.Empty, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
				{
                    case DialogResult.Yes:
                        NewLineRequest(this, new EventArgs());
                        break;
                    case DialogResult.No:
					{
						if (FinishRequest != null)
							FinishRequest(this, new EventArgs());
						break;
					}
					default:
					{	
						return;
					}
				}
				return;
			}
			if (FinishRequest == null)
				return;
			FinishRequest(this, new EventArgs());
        }

        internal void DisableInputControls(bool disabled)
        {
            // Covers the delete button, the product selector and every direct child that is an
            // InputTextBox.
            btnDelete.Enabled = productQuickSelector.Enabled = !disabled;
            foreach (Control cntrl in this.Controls)
                if (cntrl is InputTextBox)
                    (cntrl as InputTextBox).Enabled = !disabled;
        }

        private void RequestWeight(object sender, KeyPressEventArgs e)
        {
            // Enter in an empty box means a weight is wanted from outside. The box is focused and
            // the request is marked as not manual. Any other key, including Enter in a filled box,
            // marks the next change as manual.
            if (e.KeyChar == '\r' && (sender as Control).Text.Trim() == String.Empty)
            {
                m_ManualWeight = false;
                (sender as Control).Focus();
                if(WeightRequest!=null)
                    WeightRequest(sender, new EventArgs());
            }
            else
                m_ManualWeight = true;
        }

        /// <summary>
        /// Runs the product handler again with a null sender. It derives unit, category and prices
        /// again without clearing the inputs.
        /// </summary>
        internal void RefreshProduct()
        {
            ProductChanged(null, null);
        }

        internal void RefreshProduct(bool updateProduct)
        {
            if (updateProduct)
            {
                // The handler is unhooked while the selector is set. Otherwise ProductChanged
                // would run with a non-null sender and clear a new line's inputs. It then runs
                // once through RefreshProduct.
                productQuickSelector.SelectedObjectChanged -= new System.EventHandler(ProductChanged);
                productQuickSelector.SelectedObject = m_OrderLine.Product;
                productQuickSelector.SelectedObjectChanged += new System.EventHandler(ProductChanged);
            }
            RefreshProduct();
        }

        internal void SetFocusOnSecondWeighing()
        {
            txtWh2.Focus();
        }

        private void productQuickSelector_Leave(object sender, EventArgs e)
        {
            // Takes the typed name without its "RefNo - " prefix. For example, "42 - Gravel" with
            // RefNo 42 gives "Gravel". LineChanged is raised only when this name differs from a
            // saved product's own name.
            m_OrderLine.ProductName = productQuickSelector.Text.Replace(m_OrderLine.Product.RefNo.ToString() + " - ", string.Empty);
            if (!m_OrderLine.Product.IsNew && m_OrderLine.ProductName != m_OrderLine.Product.Name)
            {
                if (LineChanged != null)
                    LineChanged(this, new EventArgs());
            }
        }
    }
}
