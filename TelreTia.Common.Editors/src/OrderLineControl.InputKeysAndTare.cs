/*
 * Handles keyboard and mouse input on one order-line row, together with applying and clearing tare
 * weights for that row. Key handlers on the correction, unit price and discount boxes ask for
 * confirmation before a value is changed by hand. They record the answer in the m_Manual* flags so
 * the question is not asked again. Enter on the last row can add a line, put the order on hold or
 * finish it. Arrow keys move focus between fields and between sibling rows in the parent
 * container. The tare methods copy vehicle tare data into m_OrderLine and the first-weight box,
 * then refresh the weighing display through SetWeighingInfo.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using TelreTia.Common.Editors.Classes;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.DBEngine;

using Twilio.Rest.Lookups.V1;
using TelreTia.Common.Editors.Properties;
using System.Threading.Tasks;
using System.Drawing.Printing;
using PT = TelreTia.Common.Editors.Editors;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Summary description for OrderLineControl
    /// </summary>
    public partial class OrderLineControl : UserControl, IUICustomize
    {
        #region Methods

        /// <summary>
        /// Clearing m_ManualWeight first means later weights are not treated as typed by hand.
        /// SetWeighingInfo then redraws from the emptied weight, correction and net boxes.
        /// </summary>
        void ResetInputControls()
        {
            this.m_ManualWeight = false;

            this.txtWh1.Text = this.txtWh2.Text = this.txtCorr.Text = this.txtNet.Text = this.txtNetPrice.Text = string.Empty;
            this.SetWeighingInfo();

        }

        public void UpdateLinePrices()
        {
            // Recalculates prices by running the product-change handler with a null sender and
            // null args, as if the product had been chosen again.
            this.ProductChanged(null, null);
        }

        public void ToggelImage(bool show)
        {
            // The resize handler runs again so the row layout reflects the scan picture being
            // shown or hidden.
            pbScan.Visible = show;
            OrderLineControl_Resize(null, null);
        }

        //Event context menu 
        public void SelectProductFromContext()
        {
            // The context-menu actions are passed straight to productQuickSelector.
            this.productQuickSelector.SelectFromContextMenu();
        }
        public void AddProductFromContext()
        {
            this.productQuickSelector.AddFromContextMenu();
        }
        public void ClearProductFromContext()
        {
            this.productQuickSelector.ClearData();
        }
        #endregion Methods

        #region Event Handling

        /// <summary>
        /// The prompt text depends on whether the line has media attached. Button2 (No) is the
        /// default, so pressing Enter on the dialog does not delete. Answering No returns before
        /// the inventory step below.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.m_OrderLine.Media.Count > 0)
            {
                if (System.Windows.Forms.MessageBox.Show(Resources.DoYouWantToDeleteThisLineWithPictures, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    DeleteLineRequest.Invoke(this, new EventArgs());
                }
                else return;
            }
            else
            {
                if (System.Windows.Forms.MessageBox.Show(Resources.DoYouWantToDeleteThisLine, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    DeleteLineRequest.Invoke(this, new EventArgs());
                }
                else return;
            }
            // In WeighingSystem mode, an existing line with a product goes onto the inventory
            // adjustment list once its deletion is confirmed.
            if (EDLibrary.CurrentApplication == TelreTia.Common.Editors.TelreTiaApplications.WeighingSystem)
            {
                if (m_OrderLine.Product.ID != 0 && !m_OrderLine.IsNew) AddLineToInvtryAdjList();
            }
        }

        /// <summary>
        /// Enter-key handling for the correction field. In TelreTia mode, the first digit or
        /// control key asks for confirmation once; m_ManualCorrection then suppresses the question.
        /// Enter on the last row, or on an auto-add product row, either asks to add a line, puts
        /// the ticket on hold, or finishes it.
        /// </summary>
        private async void txtCorr_KeyPressAsync(object sender, KeyPressEventArgs e)
        {
            // A minus sign is swallowed unless negative net weights are allowed. The key still
            // goes through the remaining checks.
            if (e.KeyChar == '-' && !BOLibrary.AllowNegativeNetWeights) e.Handled = true;

            if (EDLibrary.CurrentApplication == TelreTiaApplications.TelreTia)
            {
                this.txtCorr.ReadOnly = false;

                // The warning applies only to weight-unit products, and only until
                // m_ManualCorrection is set. Digits and control keys trigger it, but Enter does
                // not.
                if (EDLibrary.WarnUnitPriceChanges && m_OrderLine.Product.Unit.Category == (int)UnitCategory.Weight && !this.m_ManualCorrection && (char.IsNumber(e.KeyChar) | char.IsControl(e.KeyChar)) && e.KeyChar != '\r')
                {
                    // The question is skipped when the product is priced on a second unit that is
                    // already saved (Unit2 not new).
                    if ((!m_OrderLine.Product.Unit2.IsNew && m_OrderLine.Product.PriceOnSecondUnit) == false)
                    {
                        if (System.Windows.Forms.MessageBox.Show(Resources.DoYouWantChangeValue, Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            e.Handled = true;
                            return;
                        }
                        this.m_ManualCorrection = true;
                    }
                }


                // Enter is rejected when the two weighings differ by less than AdjustmentWeight.
                // Example: S1 1000, S2 995 and AdjustmentWeight 10 give a difference of 5, which
                // is below 10, so a warning appears and focus stays here.
                if (e.KeyChar == '\r' && m_OrderLine.Product.Unit.Category == (int)UnitCategory.Weight && Math.Abs(m_OrderLine.S1_Weight - m_OrderLine.S2_Weight) < m_OrderLine.AdjustmentWeight && !BOLibrary.AllowNegativeNetWeights)
                {
                    MessageBox.Show(Resources.InvalidInput, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txtCorr.Focus();
                    return;
                }
            }
            // This is a last-row test: WheighingNo equals the number of rows in the parent, or the
            // last line's product auto-adds, or that line is AddProduct. Because | does not
            // short-circuit, Lines is always indexed at Parent.Controls.Count - 1. It needs at
            // least that many lines, and the test only passes for Enter with a NewLineRequest
            // subscriber.
            if ((m_OrderLine.WheighingNo == this.Parent.Controls.Count |
                 m_OrderLine.Order.Lines[this.Parent.Controls.Count - 1].Product.AutoAddProduct | m_OrderLine.Order.Lines[this.Parent.Controls.Count - 1].AddProduct) && e.KeyChar == '\r' && this.NewLineRequest != null)
            {
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                {
                    // AskForAddMoreLines is read per department. Yes asks for a new line, No may
                    // put the order on hold and then checks ticket status, and Cancel does
                    // nothing.
                    if (Convert.ToBoolean(DBAccess.GetAppSetting("AskForAddMoreLines", false, null, m_OrderLine.Order.Department, null).Value))
                    {
                        DialogResult mbResult = MessageBox.Show(Resources.DoYouWantToAddNewLine, string.Empty, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                        switch (mbResult)
                        {
                            case DialogResult.Yes:
                                this.NewLineRequest.Invoke(this, new EventArgs());
                                break;
                            case DialogResult.No:

                                if (EDLibrary.AskForOnHold)
                                {
                                    if (MessageBox.Show(Resources.DoYouWantToPutOnHold, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                                        m_OrderLine.Order.Status = OrderStatuses.OnHold;
                                }

                                CheckTicketStatus();

                                break;
                        }
                    }
                    else
                    {
                        CheckTicketStatus();
                    }
                }
                else
                {
                    // && binds tighter than |, so this returns for formula 103 from any sender. It
                    // returns for formula 104 only when the sender is txtCorr.
                    if (m_OrderLine.Product.CalcFormulaId == 103 | m_OrderLine.Product.CalcFormulaId == 104 && (sender as Control).Name == "txtCorr") return;

                    // In this mode the add-line question is asked only when the order can already
                    // be closed; otherwise the order is finished directly.
                    if (Convert.ToBoolean(DBAccess.GetAppSetting("AskForAddMoreLines", false, null, m_OrderLine.Order.Department, null).Value) && m_OrderLine.Order.IsValidToClose)
                    {
                        DialogResult mbResult = MessageBox.Show(Resources.DoYouWantToAddNewLine, string.Empty, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                        switch (mbResult)
                        {
                            case DialogResult.Yes:

                                this.NewLineRequest.Invoke(this, new EventArgs());
                                break;
                            case DialogResult.No:

                                if (EDLibrary.AskForOnHold)
                                {
                                    if (MessageBox.Show(Resources.DoYouWantToPutOnHold, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                                        m_OrderLine.Order.Status = OrderStatuses.OnHold;
                                }

                                if (this.FinishRequest != null) this.FinishRequest.Invoke(this, new EventArgs());
                                break;
                        }
                    }
                    else
                    {
                        // Only the correction box waits, giving pictures taken on entering the
                        // field time to arrive before the finish request.
                        if((sender as Control).Name == "txtCorr") await WaitForPictures();
                        if (FinishRequest != null) FinishRequest.Invoke(this, new EventArgs());
                    }

                }
            }

            // In WeighingSystem mode, Enter sets the global UpdateTransportServiceNet flag. It is
            // set when the second line is a transport or sorting product and this line's M3stk is
            // non-zero, and LineChanged is raised only in that case.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && e.KeyChar == '\r')
            {
                if (m_OrderLine.Order.Lines.Count > 1)
                {
                    if ((m_OrderLine.Order.Lines[1].Product.Category == ProductCategory.Transport || m_OrderLine.Order.Lines[1].Product.Category == ProductCategory.Sorting)
                        && m_OrderLine.M3stk != decimal.Zero)
                    {
                        BOLibrary.UpdateTransportServiceNet = true;
                        if (LineChanged != null) LineChanged(this, new EventArgs());
                    }
                    else
                    {
                        BOLibrary.UpdateTransportServiceNet = false;
                    }
                }
            }
        }

        /// <summary>
        /// Waits only if the control was entered less than 500 ms ago. Example: entered 200 ms ago
        /// gives a 1000 ms wait with the wait cursor; entered 700 ms ago returns at once. The
        /// awaiting handler returns to the message loop meanwhile, and the finish request runs
        /// after the delay.
        /// </summary>
        private async Task WaitForPictures()
        {
            var delay = DateTime.Now.Subtract(m_ControlEnter).TotalMilliseconds;
            if (delay < 500)
            {
                this.Cursor = Cursors.WaitCursor;
                Debug.WriteLine($"Waiting for pictures ({delay} ms)");
                await Task.Delay(1000);
                this.Cursor = Cursors.Default;
                Debug.WriteLine($"Waiting for pictures ending");
            }
        }

        private void CheckTicketStatus()
        {
            // Any entries in m_RequiredList are shown in a dialog and the order is not finished.
            // Otherwise the order finishes only if it is valid to close or already on hold.
            CheckTicketStatus ts = new CheckTicketStatus(m_OrderLine.Order);
            if (ts.m_RequiredList.Count > 0)
            {
                TicketStatusForm onHold = new TicketStatusForm(ts.m_RequiredList);
                onHold.ShowDialog();
            }
            else if (FinishRequest != null && (m_OrderLine.Order.IsValidToClose || m_OrderLine.Order.Status == OrderStatuses.OnHold)) FinishRequest.Invoke(this, new EventArgs());
        }

        private void txtUnitPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Users whose profile ID is not 1 must pass a login dialog before editing. A No result
            // drops the key. A successful login clears m_AskForPassword, so the check is not
            // repeated for this control.
            if (m_AskForPassword && !(EDLibrary.CurrentUser.Profile.ID == 1))
            {
                SimpleLogin passChk = new SimpleLogin(true);
                DialogResult dr = passChk.ShowDialog();

                if (dr == DialogResult.No)
                {
                    e.Handled = true;
                    return;
                }

                m_AskForPassword = false;
            }

            // KeyDown may have made the box read-only; it is reopened here before the character is
            // let through or dropped.
            this.txtUnitPrice.ReadOnly = false;

            // Unlike the correction and discount boxes, no local flag is set after confirming.
            // Whether the question repeats depends only on m_OrderLine.Manual_UP and
            // ProdUnitPrice.
            if (EDLibrary.WarnUnitPriceChanges && !m_OrderLine.Manual_UP && m_OrderLine.ProdUnitPrice != decimal.Zero && (char.IsNumber(e.KeyChar) | char.IsControl(e.KeyChar)) && e.KeyChar != '\r')
            {

                if (System.Windows.Forms.MessageBox.Show(Resources.DoYouWantChangeUnitPrice, Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    e.Handled = true;
                    return;
                }

            }

            // Any accepted key except Enter marks the unit price as typed by hand.
            if (e.KeyChar != '\r')
                m_ManualUnitPrice = true;
        }

        private void txtUnitPrice_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown also sets the flag for non-character keys such as arrows, Delete and Insert.
            if (e.KeyCode != Keys.Return)
                m_ManualUnitPrice = true;

            // With warnings on, the box is locked on each key down. Character keys unlock it again
            // in KeyPress, after its checks.
            if (EDLibrary.WarnUnitPriceChanges) this.txtUnitPrice.ReadOnly = true;

            // Delete raises no KeyPress, so its confirmation must happen here. Insert instead
            // recalculates prices from the product.
            if (e.KeyCode == Keys.Delete)
            {
                this.txtUnitPrice.ReadOnly = false;
                if (EDLibrary.WarnUnitPriceChanges && !m_OrderLine.Manual_UP && m_OrderLine.ProdUnitPrice != decimal.Zero)
                {
                    if (System.Windows.Forms.MessageBox.Show(Resources.DoYouWantChangeUnitPrice, Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }
            else if (e.KeyCode == Keys.Insert)
                this.UpdateLinePrices();

            // Arrow keys are passed to the shared navigation routine.
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up || e.KeyCode == Keys.Right || e.KeyCode == Keys.Left) this.FormNavigation(sender, e);
        }

        /// <summary>
        /// Moves focus by index: 'control' is this row's position among the parent's rows, and
        /// 'item' is the sender's position inside the row. Rows are expected to share one control
        /// order, so the same index on another row is the same field. Any exception, such as an
        /// unparseable OrderLineNumber, is shown in a message box.
        /// </summary>
        private void FormNavigation(object sender, KeyEventArgs e)
        {

            int control = this.Parent.Controls.IndexOf(this);
            int item = (this.Controls.IndexOf(sender as Control));
            var controlsCount = this.Controls.Count - 1;
            // Senders that are not InputTextBox count as caret 0 and length 0, so both the Left
            // and Right caret tests pass for them.
            var selectionStart = (sender.GetType() == typeof(InputTextBox)) ? (sender as InputTextBox).SelectionStart : 0;
            var textLength = (sender.GetType() == typeof(InputTextBox)) ? (sender as InputTextBox).Text.Length : 0;
            var selectedText = (sender.GetType() == typeof(InputTextBox)) ? (sender as InputTextBox).SelectionLength : 0;

            try
            {
                // Without a selection, Up and Down skip rows whose field at this index is hidden
                // or disabled. Left and Right act only when the caret is at the text's edge.
                if (selectedText == 0)
                {
                    // OrderLineNumber holds the 1-based row number. Down is allowed only below the
                    // last row, which guarantees at least one following row.
                    if (e.KeyCode == Keys.Down && Int32.Parse(OrderLineNumber.Text) < this.Parent.Controls.Count)
                    {
                        int cnt = 1;
                        bool wasFocused = false; ;
                        do
                        {
                            if (this.Parent.Controls[control + cnt].Controls[item].Visible && this.Parent.Controls[control + cnt].Controls[item].Enabled)
                            {
                                wasFocused = true;
                                break;
                            }

                            cnt++;
                        }
                        while (this.Parent.Controls.Count > control + cnt);

                        if (wasFocused)
                            this.Parent.Controls[control + cnt].Controls[item].Focus();
                    }
                    else if (e.KeyCode == Keys.Up && Int32.Parse(OrderLineNumber.Text) > 1)
                    {
                        int cnt = 1;
                        bool wasFocused = false; ;
                        do
                        {
                            // Up scans earlier rows the same way, stopping at the first visible
                            // and enabled field at this index.
                            if (this.Parent.Controls[control - cnt].Controls[item].Visible && this.Parent.Controls[control - cnt].Controls[item].Enabled)
                            {
                                wasFocused = true;
                                break;
                            }

                            cnt++;
                        }
                        while (0 <= control - cnt);
                        if (wasFocused)
                            this.Parent.Controls[control - cnt].Controls[item].Focus();
                    }
                    else if (e.KeyCode == Keys.Right && item != this.Controls.Count && selectionStart == textLength)
                    {
                        var done = false;

                        var cnt = 1;
                        do
                        {
                            if (this.Controls[item + cnt].Visible && this.Controls[item + cnt].Enabled && this.Controls[item + cnt].GetType() != typeof(System.Windows.Forms.Label) && this.Controls[item + cnt].GetType() != typeof(System.Windows.Forms.Button) && this.Controls[item + cnt].GetType() != typeof(System.Windows.Forms.PictureBox) && this.Controls[item + cnt].Name != "txtNetPrice" && this.Controls[item + cnt].Name != "txtNet")
                            {
                                done = true;
                            }
                            else
                            {
                                cnt++;
                            }
                        } while (!done && !(item + cnt == controlsCount));

                        if (done)
                            this.Controls[item + cnt].Focus();
                    }
                    else if (e.KeyCode == Keys.Left && item != 0 && selectionStart == 0)
                    {
                        var done = false;
                        var cnt = 1;

                        do
                        {
                            if (this.Controls[item - cnt].Visible && this.Controls[item - cnt].Enabled && this.Controls[item - cnt].GetType() != typeof(System.Windows.Forms.Label) && this.Controls[item - cnt].GetType() != typeof(System.Windows.Forms.Button) && this.Controls[item - cnt].GetType() != typeof(System.Windows.Forms.PictureBox) && this.Controls[item - cnt].Name != "txtNetPrice" && this.Controls[item - cnt].Name != "txtNet")
                            {
                                done = true;
                            }
                            else
                            {
                                cnt++;
                            }
                        } while (!done && !(item - cnt < 0));

                        if (done)
                            this.Controls[item - cnt].Focus();
                    }
                    else
                    {
                        // At a boundary, such as Down on the last row, focus simply returns to the
                        // same field.
                        this.Parent.Controls[control].Controls[item].Focus();
                    }
                }
                else
                {
                    // With text selected, Left and Right keep focus in place, and Up and Down move
                    // exactly one row without checking visibility.
                    if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                        this.Parent.Controls[control].Controls[item].Focus();
                    else if (e.KeyCode == Keys.Up && Int32.Parse(OrderLineNumber.Text) > 1)
                        this.Parent.Controls[control - 1].Controls[item].Focus();
                    else if (e.KeyCode == Keys.Down && Int32.Parse(OrderLineNumber.Text) < this.Parent.Controls.Count)
                        this.Parent.Controls[control + 1].Controls[item].Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "OrderLine Navigation Error", MessageBoxButtons.OK);
            }
        }

        private void txtDiscount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the TelreTia application guards discounts. The first digit or control key asks
            // once, and confirming sets m_ManualDiscount.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.TelreTia)
            {
                this.txtDiscount.ReadOnly = false;
                if (EDLibrary.WarnUnitPriceChanges && !this.m_ManualDiscount && (char.IsNumber(e.KeyChar) | char.IsControl(e.KeyChar)) && e.KeyChar != '\r')
                {
                    if (System.Windows.Forms.MessageBox.Show(Resources.DoYouWantChangeValue, Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        e.Handled = true;
                        return;
                    }
                    this.m_ManualDiscount = true;
                }
            }
        }

        private void txtDiscount_KeyDown(object sender, KeyEventArgs e)
        {
            if (EDLibrary.CurrentApplication == TelreTiaApplications.TelreTia)
            {
                // Same lock pattern as the unit price: the box is locked on key down and unlocked
                // by KeyPress. Delete, which has no KeyPress, is confirmed here.
                if (EDLibrary.WarnUnitPriceChanges) this.txtDiscount.ReadOnly = true;
                if (e.KeyCode == Keys.Delete)
                {
                    this.txtDiscount.ReadOnly = false;
                    if (EDLibrary.WarnUnitPriceChanges && !m_ManualDiscount)
                    {
                        if (System.Windows.Forms.MessageBox.Show(Resources.DoYouWantChangeValue, Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            e.Handled = true;
                            return;
                        }
                        this.m_ManualDiscount = true;
                    }
                }

            }
            // Navigation runs in every application mode, not only in TelreTia.
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up || e.KeyCode == Keys.Right || e.KeyCode == Keys.Left) this.FormNavigation(sender, e);

        }

        private void txtCorr_KeyDown(object sender, KeyEventArgs e)
        {
            // Shares m_ManualCorrection with txtCorr_KeyPressAsync, so confirming in either
            // handler stops both from asking again.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.TelreTia)
            {
                if (EDLibrary.WarnUnitPriceChanges) this.txtCorr.ReadOnly = true;
                if (e.KeyCode == Keys.Delete)
                {
                    this.txtCorr.ReadOnly = false;
                    if (EDLibrary.WarnUnitPriceChanges && !this.m_ManualCorrection)
                    {
                        if (System.Windows.Forms.MessageBox.Show(Resources.DoYouWantChangeValue, Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            e.Handled = true;
                            return;
                        }
                        this.m_ManualCorrection = true;
                    }
                }
            }
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up || e.KeyCode == Keys.Right || e.KeyCode == Keys.Left) this.FormNavigation(sender, e);
        }

        private void m_InventoryLabel_Click(object sender, EventArgs e)
        {
            // Lists storages holding this product in the current company, leaving out storages
            // restricted for the current department.
            string filter = "RecordDeleted = 0 AND ProductID = " + this.m_OrderLine.Product.ID.ToString() + " AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND ID NOT IN (SELECT StorageID FROM DepartmentStorageRestrictions WHERE RecordDeleted = 0 AND DepartmentID = " + BOLibrary.CurrentDepartment.ID.ToString() + ")";
            Storage stg = Selector.ShowSelector(PT.StoragesView, this,  BOLibrary.CurrentCompany, true, false, true, filter) as Storage;
            // Cancelling the selector keeps the line's storage.
            if (stg == null) return;
            // After a storage is picked, the inventory display is refreshed and listeners are told
            // the line changed.
            this.m_OrderLine.Storage = stg;
            this.SetInventoryStatus();
            if (this.LineChanged != null) this.LineChanged(this, new EventArgs());
        }
        #endregion Event Handling
        #region Public Methods

        internal void DisableInputControls(bool disabled)
        {
            // Only the delete button, the transport checkbox, direct InputTextBox children and the
            // inventory label (when created) are toggled. The notes display is re-evaluated after
            // the change.
            this.btnDelete.Enabled = this.chkIncludeTransport.Enabled = !disabled;
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is InputTextBox) ((InputTextBox)ctrl).Enabled = !disabled;
            }
            this.ShowHideNotes();

            if (m_InventoryLabel != null) m_InventoryLabel.Enabled = !disabled;
        }

        internal void SetTara(decimal tara)
        {
            // && binds tighter than |, so this reads as (non-zero tare and empty first-weight box)
            // or (new order not in a Logistics department). A new non-logistics order therefore
            // gets the tare even when it is zero or the box is filled.
            if (tara != decimal.Zero && this.txtWh1.Text.Trim().Length == 0 | this.m_OrderLine.Order.IsNew && this.m_OrderLine.Order.Department.BusinessType != BusinessTypes.Logistics)
            {
                this.m_ManualWeight = false;
                // The tare is converted from the default measurement unit before display, and
                // m_ManualWeight is cleared so it counts as a tare, not a typed weight.
                this.txtWh1.Text = BOLibrary.WeightFromDefaultMU(tara).ToString();
                this.m_OrderLine.TareUsed = true;

                // When the vehicle has more than one weight record, the first record's user
                // becomes the first-weighing user.
                if (this.m_OrderLine.Vehicle != null && this.m_OrderLine.Vehicle.VehicleWeights.Count > 1)
                {
                    VehicleWeight vw = new VehicleWeight();
                    vw = (VehicleWeight)this.m_OrderLine.Vehicle.VehicleWeights[0];
                    this.m_OrderLine.S1_User = vw.User;
                }

                this.SetWeighingInfo();
            }
        }

        internal void SetTara(VehicleWeight tara)
        {
            // && binds tighter than |, so the NTEP and zero-tare checks guard only the empty-box
            // case. A new order, or an S1 weight that differs from the converted tare, applies the
            // tare on its own.
            if (!EDLibrary.UseNTEP && tara.TaraWeight != decimal.Zero && this.txtWh1.Text.Trim().Length == 0 | this.m_OrderLine.Order.IsNew | this.m_OrderLine.S1_Weight != BOLibrary.WeightFromDefaultMU(tara.TaraWeight))
            {
                this.m_ManualWeight = false;
                // Category 2 units take the record's volume into the correction box when UseVolume
                // is on, and otherwise clear it. Weight units get the converted tare in the
                // first-weight box.
                if (m_OrderLine.Product.Unit.Category == 2)
                    this.txtCorr.Text = (EDLibrary.UseVolume) ? tara.Volume.ToString() : string.Empty;
                else if (m_OrderLine.Product.Unit.Category == (int)UnitCategory.Weight) this.txtWh1.Text = BOLibrary.WeightFromDefaultMU(tara.TaraWeight).ToString();
                this.m_OrderLine.S1_Datetime = tara.TaraDate;
                // The record's user replaces S1_User only if it exists and is already saved.
                if (tara.User != null && !tara.User.IsNew) this.m_OrderLine.S1_User = tara.User;
                this.m_OrderLine.TareUsed = true;
                this.SetWeighingInfo();
            }
        }

        internal void SetTareWeight(object sender, decimal prevTare)
        {
            // Tare is applied only when the vehicle uses fast tare for the order's department.
            if(this.m_OrderLine.Order.Vehicle.UseFastTaraOnDepartment(this.m_OrderLine.Order.Department.ID))
            {
                VehicleWeight vehWeight = null;
                int lastWeightCount = this.m_OrderLine.Order.Vehicle.VehicleWeights.Count;
                // With one weight record, its last tare is used. With CombineVehicleContainerTares
                // set, the first line's vehicle tare is added: 8000 plus 2000 gives 10000.
                if (lastWeightCount == 1)
                    if (BOLibrary.CombineVehicleContainerTares) SetTara(m_OrderLine.Order.Vehicle.LastVehicleWeight.TaraWeight + m_OrderLine.Order.Lines[0].Vehicle.LastVehicleWeight.TaraWeight);
                    else SetTara(m_OrderLine.Order.Vehicle.LastVehicleWeight.TaraWeight);
                else if (lastWeightCount > 1 && this.m_OrderLine.Order.Lines.Count > 1)
                {
                    // With several records and more than one line, the user may pick a record.
                    // This happens only when the product selector triggered the call and no
                    // previous tare exists; a cancelled pick reapplies prevTare.
                    if (sender == this.productQuickSelector && prevTare == decimal.Zero) vehWeight = (VehicleWeight) Selector.ShowSelector(PT.VehicleWeights, null, m_OrderLine.Order.Vehicle, true, false, true);

                    if (vehWeight != null) SetTara(vehWeight.TaraWeight);
                    else SetTara(prevTare);
                }
            }
        }

        internal void ClearTara()
        {
            // DateTime.MinValue and decimal.MinValue mark empty values. Both the first weight and
            // M3stk are reset, and both matching boxes are cleared.
            this.m_OrderLine.TareUsed = false;
            this.m_OrderLine.S1_Datetime = DateTime.MinValue;
            this.m_OrderLine.S1_Weight = this.m_OrderLine.M3stk = decimal.MinValue;
            this.txtWh1.Text = this.txtCorr.Text = string.Empty;
            this.SetWeighingInfo();
        }

        internal void ClearTaraOnly()
        {
            // Like ClearTara, but M3stk and the correction box are kept.
            this.m_OrderLine.TareUsed = false;
            this.m_OrderLine.S1_Datetime = DateTime.MinValue;
            this.m_OrderLine.S1_Weight = decimal.MinValue;
            this.txtWh1.Text = string.Empty;
            this.SetWeighingInfo();
        }

        #endregion Public Methods
    }

}
