/*
 * Handles keystrokes in an order line's weight boxes, prints a weight ticket, and drives the
 * unit-selection combo and its price conversions for a WinForms order-line control. RequestWeight
 * and KeyDownEvent decide whether a key asks the scale for a weight, is a manual entry, or is
 * blocked. That decision depends on global settings in EDLibrary and BOLibrary and on scale
 * stability, and it records the outcome in m_ManualWeight and m_goodToPrint. InitializeChooseUnit
 * fills the combo and attaches its handler last. When the handler fires, it saves the unit being
 * replaced in previousChosenUnit, sends weight-priced products through one of two calculation
 * helpers, and then SetPricesUsingValues writes m_OrderLine.ProdUnitPrice and the unit price box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors.Forms;

namespace TelreTia.Common.Editors
{
    public partial class OrderLineControl : UserControl, IUICustomize
    {
        #region Events
        /// <summary>
        /// Processes a KeyPress in a weight box in two passes. The first chain handles '-', Enter
        /// and '+' and can return early. The second chain then applies the weighing-system and NTEP
        /// rules to every key that did not return. Outside the weighing system, any key that
        /// reaches the second chain ends in the final else, which sets m_ManualWeight to true. That
        /// includes an Enter that has just requested a weight.
        /// </summary>
        private void RequestWeight(object sender, KeyPressEventArgs e)
        {
            // Cleared on every key so that only the '+' branch further down leaves it set.
            EDLibrary.AddToCurrentWeight = false;
            // Minus is swallowed so the weight box never receives a negative sign.
            if (e.KeyChar == '-')
            {
                e.Handled = true;
                return;
            }
            else if (e.KeyChar == (char)Keys.Enter && ((Control)sender).Text.Trim() == string.Empty)
            {
                // Enter on an empty box is debounced against the previous accepted request.
                TimeSpan span = DateTime.Now.Subtract(m_LastWeightrequest);

                // For example, a second Enter 300 ms after the first is swallowed and only
                // restores focus, so the scale is not queried twice.
                if (span.TotalMilliseconds < 500.0)
                {
                    e.Handled = true;
                    ((Control)sender).Focus();
                    return;
                }
                // A weight that comes from the scale is not manual and may be printed.
                this.m_ManualWeight = false;
                this.m_goodToPrint = true;
                ((Control)sender).Focus();

                // The timestamp is updated only when a request actually goes out, so swallowed
                // presses don't extend the 500 ms window.
                m_LastWeightrequest = DateTime.Now;

                // Raises the request only when something has subscribed to WeightRequest.
                if (this.WeightRequest != null)
                    this.WeightRequest(sender, new EventArgs());
            }
            else if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem
                && ((e.KeyChar == '+') || (e.KeyChar == '='))
                && (((Control)sender).Text.Trim() != string.Empty))
            {
                // In the weighing system, '+' or '=' on a non-empty box also asks for the scale
                // weight, and AddToCurrentWeight stays false.
                this.m_ManualWeight = false;
                this.m_goodToPrint = true;
                ((Control)sender).Focus();
                if (this.WeightRequest != null)
                    this.WeightRequest(sender, new EventArgs());
            }
            else if ((e.KeyChar == '+')
                && (((Control)sender).Text.Trim() != string.Empty))
            {
                try
                {
                    // Outside the weighing system, '+' on a non-empty box raises the request with
                    // AddToCurrentWeight set to true.
                    EDLibrary.AddToCurrentWeight = true;
                    this.m_ManualWeight = false;
                    this.m_goodToPrint = true;
                    ((Control)sender).Focus();

                    if (this.WeightRequest != null)
                        this.WeightRequest(sender, new EventArgs());
                }
                finally
                {
                }
            }

            // In the weighing system, Enter only re-evaluates the transport flag here. It does not
            // reach the manual-entry checks below.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && (e.KeyChar == '\r'))
            {
                // The order's second line is inspected, so an order with one line skips this.
                if (m_OrderLine.Order.Lines.Count > 1)
                {
                    // Both weighings on this line must be nonzero, and the second line must be a
                    // Transport or TransportingService product. Only then is the transport service
                    // net flagged for update and LineChanged raised.
                    if ((m_OrderLine.Order.Lines[1].Product.Category == ProductCategory.Transport &&
                        m_OrderLine.S1_Weight != 0 && m_OrderLine.S2_Weight != 0) ||
                        (m_OrderLine.Order.Lines[1].Product.Category == ProductCategory.TransportingService &&
                        m_OrderLine.S1_Weight != 0 && m_OrderLine.S2_Weight != 0))
                    {
                        BOLibrary.UpdateTransportServiceNet = true;
                        if (this.LineChanged != null)
                            this.LineChanged(this, new EventArgs());
                    }
                    else
                        BOLibrary.UpdateTransportServiceNet = false;
                }
            }
            else if ((e.KeyChar == (char)Keys.Back) && (EDLibrary.UseNTEP && EDLibrary.CurrentUser.AllowManualWeightEntry && EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem))
            {
                // Under NTEP, Backspace is refused even for a user who is allowed manual weight
                // entry.
                MessageBox.Show("No manual entries allowed! Press 'Enter' to aquire weight from scale.", "Weight Entry", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Handled = true;
            }
            else if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && EDLibrary.UseNTEP)
            {
                bool flag = false;
                // Both conditions check the same scale. A missing CurrentScale leaves flag false,
                // so the key is taken as manual entry.
                ScaleAquiredData state = ((IScaleWeightsManager)EDLibrary.ScaleWeightsManager.ScalesForm).GetScaleAquiredData();

                if (EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditorControl.CurrentScale != null
                    && EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditorControl.CurrentScale.Stability != (int)Stability.NoMotion)
                    flag = true;

                // Any stability value other than NoMotion means the scale is moving, so typing is
                // refused.
                if (flag)
                {
                    MessageBox.Show("No manual entries allowed! Press 'Enter' to aquire weight from scale.", "Weight Entry",
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Asterisk);
                    e.Handled = true;
                }
                else
                {
                    // A stable or absent scale lets the typed character through as a manual
                    // weight.
                    this.m_ManualWeight = true;
                }
            }
            else if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && !EDLibrary.CurrentUser.AllowManualWeightEntry)
            {
                // Without NTEP, only users who have AllowManualWeightEntry may type weights in the
                // weighing system.
                MessageBox.Show("No manual entries allowed! Press 'Enter' to aquire weight from scale.", "Weight Entry",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                e.Handled = true;
            }
            else
            {
                // Every remaining key counts as manual entry.
                this.m_ManualWeight = true;
            }
        }

        /// <summary>
        /// Builds an OrderTicketViewer from the WeightTicket.mrt template under the application's
        /// Recipts folder. The printer comes from the order department's settings. The optional
        /// print popup can change the printer, the copy count and the template, or cancel printing
        /// altogether.
        /// </summary>
        private void PrintOrderInStimulSoftFormatWeightTicket(Order order)
        {
            Department reference = BOLibrary.CurrentDepartment;
            BOLibrary.CurrentDepartment = order.Department;
            BOLibrary.CurrentDepartment = reference;



            // Both settings are looked up for the order's department. Without the popup, the
            // stored copy count is not used.
            AppSetting ticketCopies = DBAccess.GetAppSetting("TicketCopies", 1, null, order.Department, null);
            AppSetting printerName = DBAccess.GetAppSetting("printerName", 1, null, order.Department, null);


            OrderTicketViewer frm = new OrderTicketViewer();
            frm.TicketTemplatePath = Application.StartupPath + @"\Recipts\WeightTicket.mrt";
            // One copy unless the popup supplies a number.
            frm.Copies = 1;
            frm.Printer = printerName.Value;

            if (EDLibrary.ShowPrintPopup)
            {
                PrintPopup ps = new PrintPopup(printerName, ticketCopies, new AppSetting
                {
                    Value = System.Windows.Forms.Application.StartupPath + @"\Recipts\WeightTicket.mrt",
                });
                // Cancelling the popup ends the method before any viewer is shown.
                ps.ShowDialog();
                if (ps.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                    return;
                frm.Printer = ps.printerName.Value;
                short copies;
                // A copy count that is not a valid Int16 falls back to 1. For example, "abc" or
                // "40000" (above 32767) both print one copy.
                if (!short.TryParse(ps.ticketCopies.Value, out copies))
                {
                    copies = 1;
                }
                frm.Copies = copies;
                frm.TicketTemplatePath = ps.templateFileName.Value;
            }


            // MustPrint is set and MustSendEmails cleared before Show, so the viewer is configured
            // only to print.
            frm.Order = order;
            frm.MustSendEmails = false;

            frm.MustPrint = true;
            // The caption is the department running number in brackets followed by the vehicle
            // registration, for example "[12] " plus the plate.
            frm.Text = frm.TabText = "[" + order.DepRunningNo.ToString() + "] " + order.VehicleRegNo;
            frm.Show();
            frm.Close();
        }

        /// <summary>
        /// Handles KeyDown in the weight boxes. Arrow keys go to form navigation. In the weighing
        /// system, keys are blocked or allowed by the manual-entry and NTEP settings. Return fills
        /// in transport quantities and can forward itself to the correction box.
        /// </summary>
        private void KeyDownEvent(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Right) || (e.KeyCode == Keys.Left))
                FormNavigation(sender, e);

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // This branch applies when manual entry is forbidden or NTEP is on. Except for
                // Back and Delete handled first, every key other than Return is suppressed.
                if (!EDLibrary.CurrentUser.AllowManualWeightEntry || EDLibrary.UseNTEP)
                {
                    //back key
                    if (e.KeyCode == Keys.Back)
                    {
                        // Backspace is suppressed, so it never reaches RequestWeight as a
                        // KeyPress.
                        e.SuppressKeyPress = true;
                    }
                    else if (e.KeyCode == Keys.Delete)
                    {
                        // Delete empties the box entirely instead of removing one character.
                        e.SuppressKeyPress = true;
                        (sender as TextBox).Text = string.Empty;

                        if (EDLibrary.UseNTEP)
                        {
                            bool flag = false;

                            ScaleAquiredData state = ((IScaleWeightsManager)EDLibrary.ScaleWeightsManager.ScalesForm).GetScaleAquiredData();

                            if (EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditorControl.CurrentScale != null
                                && EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditorControl.CurrentScale.Stability != (int)Stability.NoMotion)
                                flag = true;

                            // Under NTEP, a moving scale also marks the key as handled. A missing
                            // CurrentScale does not.
                            if (flag)
                            {
                                e.Handled = true;
                            }
                        }
                        else if (!EDLibrary.CurrentUser.AllowManualWeightEntry)
                            e.Handled = true;
                    }
                    else if (e.KeyCode != Keys.Return)
                    {
                        // Suppressing every other key forces weights to come from the scale
                        // through Return.
                        e.SuppressKeyPress = true;
                    }
                }
                else
                {
                    // When manual entry is allowed, editing a weight with Delete or Back clears
                    // m_goodToPrint until a scale weight is requested again.
                    if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
                        m_goodToPrint = false;
                }
            }

            if (e.KeyCode == Keys.Return)
            {
                // Runs only on an Order-category line in an order that has more than one line.
                if (m_OrderLine.Category == ProductCategory.Order && m_OrderLine.Order.Lines.Count > 1)
                {
                    foreach (OrderLine ol in m_OrderLine.Order.Lines)
                    {
                        // Transport and TransportingService lines are included unless their
                        // calculation formula ID is 104, 105 or 205.
                        if ((ol.Product.Category == ProductCategory.Transport || ol.Product.Category == ProductCategory.TransportingService) &&
                                (ol.Product.CalcFormulaId != 104 && ol.Product.CalcFormulaId != 105) && 
                                !(ol.Product.CalcFormulaId == 205))
                        {
                            // An empty quantity is seeded from the first line's Net, and a
                            // quantity already entered is kept. For example, M3stk 0 with
                            // Lines[0].Net 1250 becomes 1250.
                            if (ol.M3stk == 0)
                                ol.M3stk = m_OrderLine.Order.Lines[0].Net;
                        }
                    }
                }

                // When the correction field is disabled, Return in the second weight box calls the
                // correction box's Enter handling directly, so the line is still completed.
                if ((sender as TextBox).Name == "txtWh2" && EDLibrary.DisableCorrectionField)
                {
                    KeyPressEventArgs w = new KeyPressEventArgs('\r');
                    txtCorr_KeyPressAsync(sender, w);
                }
            }
        }

        public event MessageEventHandler ShowMessage;
        #endregion

        #region Methods

        /// <summary>
        /// Re-runs the product-changed logic with null sender and arguments, using the product
        /// already on the line.
        /// </summary>
        internal void RefreshProduct()
        {
            ProductChanged(null, null);
        }

        internal void RefreshProduct(bool updateProduct)
        {
            if (updateProduct)
            {
                // The handler is detached while the selector is set, so the assignment doesn't
                // fire ProductChanged. RefreshProduct then runs it exactly once.
                productQuickSelector.SelectedObjectChanged -= new EventHandler(ProductChanged);
                productQuickSelector.SelectedObject = m_OrderLine.Product;
                productQuickSelector.SelectedObjectChanged += new EventHandler(ProductChanged);
            }
            RefreshProduct();
        }

        /// <summary>
        /// Use to set the focus to correct input no based on the unit category
        /// </summary>
        internal void SetFocusOnSecondWeighing()
        {
            // Weight-unit products focus the first weight box while it is empty and the second box
            // afterwards. Any other unit focuses the correction box.
            if (m_OrderLine.Product.Unit.Category == (int)UnitCategory.Weight)
            {
                if (string.IsNullOrEmpty(txtWh1.Text))
                    txtWh1.Focus();
                else
                    txtWh2.Focus();
            }
            else
                txtCorr.Focus();
        }

        /// <summary>
        /// Use after correction was made (CorrectWeighing) in OrderEditorControl.
        /// </summary>
        internal void RefreshCorrectedLine()
        {
            // Weighing data is refreshed before totals, so the totals are computed from the
            // corrected weights.
            RefreshWeighingData();
            RefreshTotals(true);
        }

        private bool MediaEnabled
        {
            // Reports true only when attachments are in use and a non-deleted Media record is
            // related to this line's product. Outside the weighing system, the line must also
            // already be saved.
            get
            {
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    return EDLibrary.AttachmentsUsed && Engine.Exists("Media", "RecordDeleted = 0 AND RelateType = 'Product' AND RelateID = '" + m_OrderLine.Product.ID.ToString() + "'");
                else
                    return EDLibrary.AttachmentsUsed && !m_OrderLine.IsNew && Engine.Exists("Media", "RecordDeleted = 0 AND RelateType = 'Product' AND RelateID = '" + m_OrderLine.Product.ID.ToString() + "'");
            }
        }

        /// <summary>
        /// Reapplies culture-dependent texts. The shortened product layout is set only when that
        /// option is on.
        /// </summary>
        public void UpdateLanguage()
        {
            if (BOLibrary.ShortenedProductLine)
            {
                SetShortenedProductLine();
            }

            lblCostPrice.Text = Properties.Resources.CostPrice;

            // A new ToolTip is created on each call to attach the add-product hint to the
            // include-transport checkbox.
            ToolTip tt = new ToolTip();
            tt.SetToolTip(chkIncludeTransport, Properties.Resources.AddProduct);
        }



        public void UpdateMU()
        {
            // The weight and net boxes use the default unit decimals. The correction box uses 2
            // decimals for non-metric units and the default for any other unit.
            txtNet.MaskedDecimalDigits = txtWh1.MaskedDecimalDigits = txtWh2.MaskedDecimalDigits = EDLibrary.DefaultUnitDecimals;
            txtCorr.MaskedDecimalDigits = m_OrderLine.Product.Unit.Category == (int)UnitCategory.NonMetric ? 2 : EDLibrary.DefaultUnitDecimals;
            if (m_OrderLine != null)
            {
                RefreshPrices();
                RefreshWeighingData();
            }
            // The unit label is hidden when NTEP is on and shown otherwise.
            if (EDLibrary.UseNTEP)
                lblUnit.Visible = false;
            else
                lblUnit.Visible = true;
        }

        public void UpdatePrices()
        {
            txtCostUnitPrice.MaskedDecimalDigits = txtCostPrice.MaskedDecimalDigits = txtUnitPrice.MaskedDecimalDigits = txtDiscount.MaskedDecimalDigits = EDLibrary.DefaultCurrencyDecimals;
            // Net price shows at most 2 decimals. For example, 4 currency decimals give 2, and 0
            // give 0.
            if (EDLibrary.DefaultCurrencyDecimals < 3)
                txtNetPrice.MaskedDecimalDigits = EDLibrary.DefaultCurrencyDecimals;
            else
                txtNetPrice.MaskedDecimalDigits = 2;
            if (m_OrderLine != null)
            {
                RefreshPrices();
                // Closed orders refresh totals with false and open orders with true.
                if (m_OrderLine.Order.Status == OrderStatuses.Closed)
                    RefreshTotals(false);
                else
                    RefreshTotals(true);
            }
        }

        public void UpdateSecurity()
        {


        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// An input box requires percent validations
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValidatePercent(object sender, CancelEventArgs e)
        {
            // Accepts an empty box or a value from 0 to 100 inclusive. For example, 100 passes and
            // 100.5 or -1 cancels validation and shows the error.
            InputTextBox txtBox = sender as InputTextBox;
            if (txtBox.Text.Length > 0 && (Convert.ToDecimal(txtBox.Text) > 100 | Convert.ToDecimal(txtBox.Text) < 0))
            {
                e.Cancel = true;
                txtBox.SetErrorWithCustomMessage(Properties.Resources.InvalidInput);
            }
            else
                txtBox.ClearErrorCustomMessage();


        }

        private void productQuickSelector_Leave(object sender, EventArgs e)
        {
            // The selector shows "RefNo - Name", so removing that prefix leaves the name the user
            // typed or kept.
            m_OrderLine.ProductName = productQuickSelector.Text.Replace(m_OrderLine.Product.RefNo.ToString() + " - ", string.Empty);
            // LineChanged is raised only for an existing product whose line name now differs from
            // its catalog name.
            if (!m_OrderLine.Product.IsNew && m_OrderLine.ProductName != m_OrderLine.Product.Name)
            {
                if (this.LineChanged != null)
                    this.LineChanged(this, new EventArgs());
            }
        }

        private void pbScan_Click(object sender, EventArgs e)
        {
            // Opens the media selector filtered to this product. Afterwards the scan icon's
            // visibility is re-evaluated and the layout is redone, because attachments may have
            // been added or removed.
            Selector.ShowSelector(Editors.Media, null, null, true, false, true, "RelateType = 'Product' AND RelateID = " + m_OrderLine.Product.ID.ToString());
            pbScan.Visible = MediaEnabled;
            OrderLineControl_Resize(null, null);
        }

        /// <summary>
        /// To add the orderline to 'altered inventory catch all collection'.
        /// </summary>
        private void AddLineToInvtryAdjList()
        {
            // Records the line's product and quantity in the shared
            // BOLibrary.InventoryAdjustmentList.
            Inventory invtry = new Inventory();
            invtry.OrderLine = m_OrderLine.ID;
            invtry.RefNo = m_OrderLine.Product.RefNo;
            invtry.Name = m_OrderLine.Product.Name;
            invtry.ID = m_OrderLine.Product.ID;

            // A product whose unit is named "Count" contributes its M3stk quantity. Any other unit
            // contributes the line's Net.
            if (m_OrderLine.Product.Unit.Name == "Count")
                invtry.InventoryAmount = m_OrderLine.M3stk;
            else
                invtry.InventoryAmount = m_OrderLine.Net;

            BOLibrary.InventoryAdjustmentList.Add(invtry);
        }

        /// <summary>
        /// To reset the scanned inventory counter.
        /// </summary>
        public void ResetInventoryCounter()
        {
            m_Counter = 0;
        }

        private void pbVIN_Click(object sender, EventArgs e)
        {
            // After the VIN dialog closes, the icon turns green if the line now has a VIN ID.
            // Nothing here changes the icon when the ID is empty.
            VINDataForm frm = new VINDataForm(m_OrderLine);
            DialogResult result = frm.ShowDialog();
            if (m_OrderLine.VIN_ID != null && m_OrderLine.VIN_ID != string.Empty)
                pbVIN.BackgroundImage = TelreTia.Common.Editors.Properties.Resources.car_icon_green;
        }

        public string CustomFieldsReturns(int x)
        {
            // Looks up a custom field by reference number within the current department.
            GenericCollection uc = new GenericCollection("CustomFields");
            uc.Criteria = "RefNo = " + x + " AND DepartmentID = " + BOLibrary.CurrentDepartment.ID;
            uc.ReadCollection();
            // Returns an empty string when nothing matches, and the Name of the first matching row
            // otherwise.
            if (uc.Count == 0)
                return string.Empty;
            else
                return uc.TableValue.Rows[0]["Name"].ToString();
        }

        private void txtUnitPrice_Enter(object sender, EventArgs e)
        {
            // Entering the unit price box arms a password prompt only when the admin-password
            // setting is on. It never clears the flag.
            if (BOLibrary.RequireAdminPasswordUP)
                m_AskForPassword = true;
        }

        /// <summary>
        /// Fills the unit combo and, for a saved line, restores its chosen unit from the newest
        /// OrderLines row (highest ID) with the same order and weighing number.
        /// </summary>
        private void InitializeChooseUnit()
        {
            Init_ChooseUnitCmbBox_DataSource();
            if (!m_OrderLine.IsNew)
            {
                var ds = Engine.ExtecuteSQLReturnDataset("SELECT TOP 1 * FROM OrderLines WHERE OrderID = " + m_OrderLine.Order.ID + " AND WheighingNo = " + m_OrderLine.WheighingNo + " ORDER BY ID DESC");
                Unit setChosenUnit = new Unit();

                // Restoring happens only when the line already holds a ChosenUnit. The stored
                // ChosenUnitID wins, and UnitID is the fallback.
                if (m_OrderLine.ChosenUnit != null)
                {
                    if (Convert.IsDBNull(ds.Tables[0].Rows[0]["ChosenUnitID"]))
                    {
                        if (!Convert.IsDBNull(ds.Tables[0].Rows[0]["UnitID"]))
                        {
                            setChosenUnit.Read(Convert.ToInt32(ds.Tables[0].Rows[0]["UnitID"]));
                            m_OrderLine.ChosenUnit = setChosenUnit;
                            // The combo selects the row whose value is the unit ID; index 0 is
                            // the blank row.
                            cmbChooseUnit.SelectedValue = setChosenUnit.ID;
                        }
                        else
                            return;

                    }
                    else if (!Convert.IsDBNull(ds.Tables[0].Rows[0]["ChosenUnitID"]))
                    {
                        // A stored ChosenUnitID is read and both assigned to the line and selected
                        // in the combo.
                        setChosenUnit.Read(Convert.ToInt32(ds.Tables[0].Rows[0]["ChosenUnitID"]));
                        m_OrderLine.ChosenUnit = setChosenUnit;
                        cmbChooseUnit.SelectedValue = setChosenUnit.ID;
                    }
                }
            }
            // The handler is attached only after the initial selection, so restoring a unit
            // doesn't trigger price recalculation. The early return above skips this attachment.
            cmbChooseUnit.SelectedIndexChanged += new EventHandler(cmbChooseUnit_SelectedIndex);
        }

        void Init_ChooseUnitCmbBox_DataSource()
        {
            // Loads every non-deleted unit as the combo's data.
            GenericCollection uc = new GenericCollection("Units");
            uc.Criteria = "RecordDeleted = 0";
            uc.ReadCollection();

            // A blank row with ID 0 is inserted at index 0, so "no unit" can be selected and
            // SelectedIndex 0 means no choice.
            DataRow row = uc.TableValue.NewRow();
            row["ID"] = 0;
            uc.TableValue.Rows.InsertAt(row, 0);

            cmbChooseUnit.DataSource = uc.TableValue;
            cmbChooseUnit.DisplayMember = "Name";
            cmbChooseUnit.ValueMember = "ID";
            cmbChooseUnit.Visible = true;
            // Places the combo 4 pixels to the right of the unit price box.
            cmbChooseUnit.Left = this.txtUnitPrice.Left + this.txtUnitPrice.Width + 4;

        }

        /// <summary>
        /// Handles a change of chosen unit. It saves the outgoing unit, reads the new one, and
        /// recalculates the unit price for weight-priced products. Otherwise it locks the combo to
        /// the product's own unit. It then raises LineChanged and refreshes totals.
        /// </summary>
        private void cmbChooseUnit_SelectedIndex(object sender, EventArgs e)
        {
            Unit curUnit = new Unit();
            // The outgoing unit must be saved before ChosenUnit is replaced, because the
            // manual-price conversions start from it.
            previousChosenUnit = m_OrderLine.ChosenUnit;
            // Index 0 is the blank row, so no unit is read and ChosenUnit keeps its value.
            if (((ComboBox)sender).SelectedIndex > 0)
            {
                // The selected row's unit ID (the value member) is read, not its position.
                curUnit.Read(Convert.ToInt32(cmbChooseUnit.SelectedValue));
                OrderLine.ChosenUnit = curUnit;
            }

            // Only products priced on their primary unit, where that unit is a weight unit, are
            // re-priced by the chosen unit.
            if (!m_OrderLine.Product.PriceOnSecondUnit && m_OrderLine.Product.Unit.Category == (int)UnitCategory.Weight)
            {
                decimal tmpProdUnitPrice = 0, displayValue = 0;
                // A weight-type chosen unit takes the list-price path, or the manual-price path
                // when the price was entered by hand.
                if (curUnit.ID > 0 && curUnit.Category != (int)UnitCategory.NonMetric && curUnit.Category != (int)UnitCategory.Count)
                {
                    if (!m_OrderLine.Manual_UP)
                    {
                        var qtyConversionTuple = CalculateValuesUsingChooseUnitAndDefaultPriceOrPriceList(curUnit);
                        tmpProdUnitPrice = qtyConversionTuple.Item1;
                        displayValue = qtyConversionTuple.Item2;

                    }
                    else
                    {
                        var qtyConversionTuple = CalculateValuesUsingChooseUnitAndManualPrice(curUnit);
                        tmpProdUnitPrice = qtyConversionTuple.Item1;
                        displayValue = qtyConversionTuple.Item2;

                    }
                }
                // Count and non-metric units don't use the two weighings, so those boxes are
                // hidden and cleared.
                if (curUnit.Category == (int)UnitCategory.NonMetric || curUnit.Category == (int)UnitCategory.Count)
                {
                    txtWh1.Visible = txtWh2.Visible = false;
                    txtWh1.Clear();
                    txtWh2.Clear();
                    // A manual price is converted from the previous weight unit, or else taken
                    // from the box when it is numeric. Without a manual price, the product's
                    // catalog unit price is used.
                    if (m_OrderLine.Manual_UP)
                        if (previousChosenUnit.Category == (int)UnitCategory.Weight)
                            tmpProdUnitPrice = displayValue = BOLibrary.PriceFromChosenUnit(Convert.ToDecimal(txtUnitPrice.Text), m_OrderLine.Product.Unit, previousChosenUnit);
                        else
                            tmpProdUnitPrice = displayValue = (EDLibrary.IsNumeric(txtUnitPrice.Text) ? Convert.ToDecimal(txtUnitPrice.Text) : m_OrderLine.ProdUnitPrice);
                    else
                        tmpProdUnitPrice = displayValue = m_OrderLine.Product.UnitPrice;
                }
                else
                {
                    txtWh1.Visible = txtWh2.Visible = true;
                }
                // Stores the converted price and shows displayValue in the unit price box.
                SetPricesUsingValues(curUnit, tmpProdUnitPrice, displayValue);

            }
            else
                SetPricesForM3StksProducts();
            // Listeners are notified before totals are refreshed.
            if (this.LineChanged != null)
                this.LineChanged(this, new EventArgs());

            RefreshTotals(true);


        }

        /// <summary>
        /// Fixes the combo to the product's pricing unit: Unit2 when the product is priced on its
        /// second unit, otherwise Unit. The handler is detached first, so the selection made here
        /// doesn't re-enter the selection logic. It stays detached after this method returns.
        /// </summary>
        private void SetPricesForM3StksProducts()
        {
            cmbChooseUnit.Enabled = false;
            cmbChooseUnit.SelectedIndexChanged -= new EventHandler(cmbChooseUnit_SelectedIndex);

            if (m_OrderLine.Product.PriceOnSecondUnit)
            {
                cmbChooseUnit.SelectedValue = m_OrderLine.Product.Unit2.ID;
                m_OrderLine.ChosenUnit = m_OrderLine.Product.Unit2;

            }
            else
            {
                cmbChooseUnit.SelectedValue = m_OrderLine.Product.Unit.ID;
                m_OrderLine.ChosenUnit = m_OrderLine.Product.Unit;
            }
            // This is zero with eight decimal places, rounded to the currency decimals. With 2
            // decimals it prints as "0.00".
            Decimal roundedWithCblMU = Math.Round(new Decimal(0, 0, 0, false, 8), EDLibrary.DefaultCurrencyDecimals);
            // A numeric box text that differs from that zero string replaces the stored price. A
            // box showing exactly the zero string keeps the stored price.
            if (EDLibrary.IsNumeric(txtUnitPrice.Text) && txtUnitPrice.Text != roundedWithCblMU.ToString())
                m_OrderLine.ProdUnitPrice = Convert.ToDecimal(txtUnitPrice.Text);
            // The box is rewritten from the stored price, so the two agree afterwards.
            txtUnitPrice.Text = m_OrderLine.ProdUnitPrice.ToString();
        }

        /// <summary>
        /// Returns the line price converted to the default unit and the value to show for the
        /// chosen unit. The price passes through the display unit and back to the default unit for
        /// the product's unit.
        /// </summary>
        private Tuple<decimal, decimal> CalculateValuesUsingChooseUnitAndDefaultPriceOrPriceList(Unit chosenUnit)
        {
            decimal tmpProdUnitPrice = 0, displayValue = 0;

            displayValue = BOLibrary.PriceFromDisplayMU(m_OrderLine.ProdUnitPrice, m_OrderLine.Product.Unit);
            tmpProdUnitPrice = BOLibrary.PriceToDefaultMU(BOLibrary.PriceToDisplayMU(m_OrderLine.ProdUnitPrice, m_OrderLine.Product.Unit), m_OrderLine.Product.Unit);
            // When the chosen unit is the database unit, the default-unit price is shown
            // unchanged. Otherwise it is converted to the chosen unit.
            if (chosenUnit.ID == BOLibrary.DatabaseMU.ID)
                displayValue = tmpProdUnitPrice;
            else
                displayValue = BOLibrary.PriceFromChosenUnit(tmpProdUnitPrice, chosenUnit);

            return Tuple.Create(tmpProdUnitPrice, displayValue);
        }

        /// <summary>
        /// Works out the manual price for the new chosen unit, starting from previousChosenUnit.
        /// The first item is the price to store and the second is the value to show.
        /// </summary>
        private Tuple<decimal, decimal> CalculateValuesUsingChooseUnitAndManualPrice(Unit chosenUnit)
        {
            decimal tmpProdUnitPrice = 0, displayValue = 0;
            if (previousChosenUnit.Category == (int)UnitCategory.Weight)
            {
                // Prefers the typed price. If the box is not numeric, the stored price is
                // converted to the chosen unit instead.
                if (EDLibrary.IsNumeric(txtUnitPrice.Text))
                    m_OrderLine.ProdUnitPrice = Convert.ToDecimal(txtUnitPrice.Text);
                else
                    m_OrderLine.ProdUnitPrice = BOLibrary.PriceFromChosenUnit(m_OrderLine.ProdUnitPrice, chosenUnit);



                // When the previous unit differs from the product unit, the stored price is
                // converted from that unit to the database unit. tmpProdUnitPrice stays 0 here and
                // takes the stored price below.
                if (previousChosenUnit.ID != m_OrderLine.Product.Unit.ID)
                    m_OrderLine.ProdUnitPrice = BOLibrary.PriceFromChosenUnit(m_OrderLine.ProdUnitPrice, BOLibrary.DatabaseMU, previousChosenUnit);
                else if (m_OrderLine.Product.Unit.ID != BOLibrary.DatabaseMU.ID && previousChosenUnit.ID != BOLibrary.DatabaseMU.ID)
                    tmpProdUnitPrice = BOLibrary.PriceToDefaultMU(m_OrderLine.ProdUnitPrice, m_OrderLine.Product.Unit);
                else if (m_OrderLine.Product.Unit.ID == BOLibrary.DatabaseMU.ID)
                    tmpProdUnitPrice = m_OrderLine.ProdUnitPrice;
                // Zero means no branch above produced a value, or the result was 0, so the stored
                // price is used.
                if (tmpProdUnitPrice == 0)
                    tmpProdUnitPrice = m_OrderLine.ProdUnitPrice;

                // The price is shown unchanged only when the chosen unit, the product unit and the
                // database unit are all the same unit.
                if (chosenUnit.ID == m_OrderLine.Product.Unit.ID && m_OrderLine.Product.Unit.ID == BOLibrary.DatabaseMU.ID)
                    displayValue = tmpProdUnitPrice;
                else
                    displayValue = BOLibrary.PriceFromChosenUnit(tmpProdUnitPrice, chosenUnit);
            }
            else
            {
                // A previous non-weight unit means the stored price is in the product's unit, so
                // it is converted to the database unit and rounded to the currency decimals.
                if (previousChosenUnit.Category != (int)UnitCategory.Weight)
                    tmpProdUnitPrice = Math.Round(
                        BOLibrary.PriceFromChosenUnit(m_OrderLine.ProdUnitPrice, BOLibrary.DatabaseMU, m_OrderLine.Product.Unit),
                        EDLibrary.DefaultCurrencyDecimals);
                else
                    tmpProdUnitPrice = m_OrderLine.ProdUnitPrice;

                // Shown as-is for the database unit, and converted for any other chosen unit.
                if (chosenUnit.ID == BOLibrary.DatabaseMU.ID)
                    displayValue = tmpProdUnitPrice;
                else
                    displayValue = BOLibrary.PriceFromChosenUnit(tmpProdUnitPrice, chosenUnit);
            }

            return Tuple.Create(tmpProdUnitPrice, displayValue);
        }

        private void SetPricesUsingValues(Unit chosenUnit, decimal tmpProdUnitPrice, decimal displayValue)
        {
            // Weight units store the price with 8 decimals and clear the correction box. Other
            // units round to the currency decimals. For example, 1.234567891 is stored as
            // 1.23456789 for a weight unit and as 1.23 with 2 currency decimals.
            if (chosenUnit.Category == (int)UnitCategory.Weight)
            {
                txtCorr.Text = "";

                m_OrderLine.ProdUnitPrice = Math.Round(tmpProdUnitPrice, 8);
                cmbChooseUnit.Enabled = true;
            }
            else
                m_OrderLine.ProdUnitPrice = Math.Round(tmpProdUnitPrice, EDLibrary.DefaultCurrencyDecimals);
            // The box shows the unrounded display value, not the stored price.
            txtUnitPrice.Text = displayValue.ToString();
        }

        private void TxtUnitPrice_Leave(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
