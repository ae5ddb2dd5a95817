/*
 * Shows the lines of one order as a vertical stack of per-line editor controls inside a scrolling
 * flow panel, with a caption strip above and a totals strip below. Setting the Order property
 * rebuilds the stack: each non-deleted line gets one line control, plus assay controls when the
 * order's department is a laboratory. Events from those child controls are handled here to
 * recompute totals, column captions and derived prices, and are then raised again to the host.
 * Shared static state on EDLibrary and BOLibrary, notably the ticket direction strings, is read
 * and reset whenever an order is shown. Most methods read m_Order, so the Order property must be
 * set before they run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.Drawing;

namespace TelreTia.Common.Editors
{
    public partial class OrderLinesListScrap : UserControl, IUICustomize
    {
        /// <summary>
        /// Raised with this control as sender, passing on the message arguments received from an
        /// assay control.
        /// </summary>
        public event MessageEventHandler ShowMessage;

        /// <summary>
        /// Raised after a line is added or deleted, and after any child control reports a change.
        /// </summary>
        public event EventHandler LinesChanged;

        /// <summary>
        /// Raised with this control as sender whenever any line or assay control asks to finish.
        /// </summary>
        public event EventHandler FinishRequest;

        /// <summary>
        /// Raised with the child control as sender rather than this control, so the host can tell
        /// which line asked for a weight.
        /// </summary>
        public event EventHandler WeightRequest;

        public event EventHandler LinesAssayChanged;

        /// <summary>
        /// Raised again with the originating line control as sender.
        /// </summary>
        public event EventHandler DepartmentChanged;

        /// <summary>
        /// Raised again with the originating line control as sender.
        /// </summary>
        public event EventHandler LineProductChanged;

        /// <summary>
        /// Set to true by AddNewOrderLine when EDLibrary.SaveTicketWithNewLineItem is on; within
        /// this class only the setter can set it back to false.
        /// </summary>
        public bool SaveMe { get { return m_SaveMe; } set { m_SaveMe = value; } }
        /// <summary>
        /// Kept so that line controls created later by NewLineControl also start with their inputs
        /// disabled.
        /// </summary>
        bool m_ControlIsReadOnly = false;
        Order m_Order = null;
        /// <summary>
        /// Running tab order for controls added to the panel; reset to 0 whenever the panel is
        /// cleared or rebuilt, and increased once for each control added.
        /// </summary>
        int tabIndex = 0;
        bool m_SaveMe = false;

        /// <summary>
        /// UpdatePrices runs while m_Order is still null, so it sets column visibility and decimals
        /// but skips the totals; UpdateMU runs on an empty panel, so the unit label gets the
        /// current unit symbol.
        /// </summary>
        public OrderLinesListScrap()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            UpdatePrices();
            UpdateMU();

            // The totals boxes take the totals panel's Highlight background so they blend into the
            // strip and show their white text.
            txtTotalNetPrice.TextAlign =
                txtTotalVAT.TextAlign =
                txtTotalInclVAT.TextAlign = HorizontalAlignment.Right;
            txtTotalNet.BackColor = txtTotalVAT.BackColor =
                txtTotalNetPrice.BackColor =
                txtTotalInclVAT.BackColor = SystemColors.Highlight;
            // In the weighing system the captions turn black and the incoming/outgoing button
            // takes the place of the Product caption; the Description column appears only for
            // Scrap departments.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                lblProduct.ForeColor = Color.Black;
                lblWh1.ForeColor = Color.Black;
                lblWh2.ForeColor = Color.Black;
                lblCorr.ForeColor = Color.Black;
                lblNet.ForeColor = Color.Black;
                lblPrice.ForeColor = Color.Black;
                lblUnitPrice.ForeColor = Color.Black;
                lblDiscount.ForeColor = Color.Black;
                lblDescription.ForeColor = Color.Black;
                lblQuantity.ForeColor = Color.Black;
                btnInOut.Visible = true;
                lblProduct.Visible = false;
                if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Scrap)
                    lblDescription.Visible = true;
            }
            else
            {
                btnInOut.Visible = false;
                lblProduct.Visible = true;
            }
        }

        /// <summary>
        /// The setter must receive a non-null order, since its Lines are read at once.
        /// </summary>
        public Order Order
        {
            get { return m_Order; }
            set
            {
                // An order with no undeleted lines first gets a blank product line, so the user
                // always has one editable line. That call already adds a control to the panel,
                // which the clear and rebuild below dispose and recreate from m_Order.Lines.
                m_Order = value;
                if (m_Order.Lines.CountNotDeleted == 0)
                    AddNewOrderLine(false);

                // Records the client's Payment flag as the price override for this order;
                // RefreshLayoutPrices later compares the shown prices against this flag.
                if (EDLibrary.ShowPricesOverride)
                    EDLibrary.ShowPricesOverrideOnOrder = m_Order.Client.Payment;

                ClearOrderLinesControls();
                RefreshOrderLines();
                // Closed orders skip the product refresh, and with it the UpdatePrices call that
                // RefreshProducts makes.
                if (m_Order.Status != OrderStatuses.Closed)
                    RefreshProducts();
                // Runs after the controls exist, so the direction texts it sets are the last word
                // on the captions.
                ObjectToControl();
            }
        }

        /// <summary>
        /// Decides the ticket direction and shows it on the button and Product caption; Direction
        /// true means Incoming and false means Outgoing. For a new order the order of preference is
        /// a pending NewTicketDirection, then CurrentTicketDirection, then the
        /// BuyAsDefaultTicketDirection setting. For example, with NewTicketDirection empty and
        /// CurrentTicketDirection "Outgoing", Direction becomes false and CurrentTicketDirection is
        /// cleared.
        /// </summary>
        private void ObjectToControl()
        {
            // setting in/out button
            if (m_Order.IsNew)
            {
                // A pending choice wins and is copied into CurrentTicketDirection, so it is also
                // the one used for the next order.
                if (BOLibrary.NewTicketDirection == "Incoming")
                {
                    lblProduct.Text =
                        btnInOut.Text = "Incoming Product";
                    m_Order.Direction = true;
                    BOLibrary.CurrentTicketDirection = BOLibrary.NewTicketDirection;
                }
                else if (BOLibrary.NewTicketDirection == "Outgoing")
                {
                    lblProduct.Text =
                        btnInOut.Text = "Outgoing Product";
                    m_Order.Direction = false;
                    BOLibrary.CurrentTicketDirection = BOLibrary.NewTicketDirection;
                }
                else
                {
                    // A direction carried over in CurrentTicketDirection is used once and then
                    // cleared.
                    if (BOLibrary.CurrentTicketDirection == "Incoming")
                    {
                        lblProduct.Text =
                        btnInOut.Text = "Incoming Product";
                        m_Order.Direction = true;
                        BOLibrary.CurrentTicketDirection = string.Empty;
                    }
                    else if (BOLibrary.CurrentTicketDirection == "Outgoing")
                    {
                        lblProduct.Text =
                        btnInOut.Text = "Outgoing Product";
                        m_Order.Direction = false;
                        BOLibrary.CurrentTicketDirection = string.Empty;
                    }
                    else if (BOLibrary.BuyAsDefaultTicketDirection)
                    {
                        // With no pending or carried direction, the configured default applies and
                        // is stored as the current direction.
                        lblProduct.Text =
                            btnInOut.Text = "Incoming Product";
                        m_Order.Direction = true;
                        BOLibrary.CurrentTicketDirection = "Incoming";
                    }
                    else
                    {
                        lblProduct.Text =
                            btnInOut.Text = "Outgoing Product";
                        m_Order.Direction = false;
                        BOLibrary.CurrentTicketDirection = "Outgoing";
                    }
                }
            }
            else
            {
                // se citeste directional din data
                if (m_Order.Direction)
                {
                    // Saved orders keep the direction held in their data, and any carried
                    // direction is dropped.
                    lblProduct.Text =
                    btnInOut.Text = "Incoming Product";
                }
                else
                {
                    lblProduct.Text =
                    btnInOut.Text = "Outgoing Product";
                }
                BOLibrary.CurrentTicketDirection = string.Empty;
            }
            // Cleared in every case, so a pending direction applies to one order only.
            BOLibrary.NewTicketDirection = string.Empty;
        }

        /// <summary>
        /// Keeps each line and assay control 20 pixels narrower than the control, the same inset
        /// used when they are created.
        /// </summary>
        private void OrderLinesList_Resize(object sender, EventArgs e)
        {
            foreach (Control control in listPanel.Controls)
            {
                if (control is OrderLineControlScrap | control is OrderLineAssayControl)
                {
                    control.Width = this.Width - 20;
                }
            }
        }

        private void newLineControl_FinishRequest(object sender, EventArgs e)
        {
            if (FinishRequest != null)
                FinishRequest(this, new EventArgs());

        }

        /// <summary>
        /// The sender must be a line control, since its OrderLine is read without a check. A line
        /// never saved is removed from the collection outright; a saved line is looked up by its
        /// "k" key, flagged deleted and its media flagged too, so the deletion can be stored.
        /// </summary>
        private void newLineControl_DeleteLineRequest(object sender, EventArgs e)
        {
            OrderLineControlScrap lineControl = sender as OrderLineControlScrap;
            OrderLine line = lineControl.OrderLine;
            if (line.IsNew)
                m_Order.Lines.RemoveLine(line);
            else
            {
                m_Order.Lines["k" + line.FakeID].IsDeleted = true;
                foreach (OrderMedia media in line.Media)
                    media.IsDeleted = true;
            }

            lineControl.LineChanged -= new EventHandler(newLineControl_LineChanged);
            lineControl.NewLineRequest -= new EventHandler(newLineControl_NewLineRequest);
            lineControl.DeleteLineRequest -= new EventHandler(newLineControl_DeleteLineRequest);

            listPanel.Controls.Remove(lineControl);
            // The first remaining control, which must be a line control, is told whether more than
            // one undeleted line is left.
            if (listPanel.Controls.Count > 0)
                ((OrderLineControlScrap)listPanel.Controls[0]).SetDeleteAction(m_Order.Lines.CountNotDeleted > 1);

            if (LinesChanged != null)
                LinesChanged(this, new EventArgs());

            // Totals are recomputed and the corrected line is refreshed, since removing a weighing
            // can change both.
            UpdatePrices();
            RefreshCorrectedLine();
        }

        /// <summary>
        /// Same as the add button: appends a blank product line and focuses the panel's last
        /// control.
        /// </summary>
        private void newLineControl_NewLineRequest(object sender, System.EventArgs e)
        {
            AddNewOrderLine(true);
        }

        private void newLineControl_WeightRequest(object sender, EventArgs e)
        {
            if (WeightRequest != null)
                WeightRequest(sender, new EventArgs());
        }

        private void newLineControl_DepartmentChanged(object sender, EventArgs e)
        {
            if (DepartmentChanged != null)
                DepartmentChanged(sender, new EventArgs());
        }

        private void newLineControl_LineProductChanged(object sender, EventArgs e)
        {
            if (LineProductChanged != null)
                LineProductChanged(sender, new EventArgs());
        }

        /// <summary>
        /// Called by both line and assay controls. An assay change first copies the moisture into
        /// the line's HumidityPercent and, when that is not zero, derives the unit price from the
        /// product's base price list entry. Then product lines may bring in transport lines, totals
        /// are recomputed, and the Corr caption is set from the changed line's unit.
        /// </summary>
        private void newLineControl_LineChanged(object sender, EventArgs e)
        {
            if (sender is OrderLineAssayControl)
            {
                ((OrderLineAssayControl)sender).OrderLine.HumidityPercent = ((OrderLineAssayControl)sender).MoistureContent;
                OrderLine line = ((OrderLineAssayControl)sender).OrderLine;
                if (line.HumidityPercent != 0)
                {
                    PriceListDetail prls = line.Product.ProductBasePriceList(line.Order.Client, line.Order.Project, line.Order.Department, DateTime.Now);
                    decimal basePrice = BOLibrary.PriceToDefaultMU(prls.Value, line.Product.Unit);
                    decimal basePriceCorr = prls.Correction;
                    try
                    {
                        line.DiscountCorrection = basePriceCorr;
                        // Price = base × (corr × (100 − h) − 2.443 × h) / (corr × 100). With base
                        // 10, corr 1 and h 10: (90 − 24.43) / 100 = 0.6557, giving 6.557. A
                        // correction of 0 throws a divide-by-zero that the catch swallows, leaving
                        // the old price with DiscountCorrection already set to 0.
                        line.ProdUnitPrice = basePrice * (basePriceCorr * (100.0m - line.HumidityPercent) - Convert.ToDecimal(2.443) * line.HumidityPercent) / (basePriceCorr * 100.0m);
                    }
                    catch { }
                    // Every line control then reloads weighing data, prices and totals, so the new
                    // price shows on the lines.
                    foreach (Control c in listPanel.Controls)
                    {
                        if (c is OrderLineControlScrap)
                        {
                            OrderLineControlScrap orc = (OrderLineControlScrap)c;
                            orc.RefreshWeighingData();
                            orc.RefreshPrices();
                            orc.RefreshTotals();
                        }
                    }
                }
            }

            // Only a change on a product line can trigger transport lines, since those depend on
            // the chosen product.
            if (sender is OrderLineControlScrap && ((OrderLineControlScrap)sender).OrderLine.Product.Category == ProductCategory.Product)
                RefreshTransportOrderLines();

            RefreshTotals();
            // The Corr caption follows the unit of the changed line: a piece count or a unit other
            // than weight shows that unit's symbol in the weighing system and "n/m³" elsewhere.
            // Otherwise NTEP mode shows the current unit in brackets.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                if (EDLibrary.UseCorrectionAsPiecesCount || (sender is OrderLineControlScrap && ((OrderLineControlScrap)sender).OrderLine.Product.Unit.Category != (int)UnitCategory.Weight))
                {
                    lblCorr.Text = ((OrderLineControlScrap)sender).OrderLine.Product.Unit.Symbol;
                }
                else
                {
                    if (EDLibrary.UseNTEP)
                        lblCorr.Text = "Corr(" + BOLibrary.CurrentMU.Symbol + ")";
                    else
                        lblCorr.Text = Properties.Resources.Corr;
                }
            }
            else
            {
                if (EDLibrary.UseCorrectionAsPiecesCount || (sender is OrderLineControlScrap && ((OrderLineControlScrap)sender).OrderLine.Product.Unit.Category != (int)UnitCategory.Weight))
                    lblCorr.Text = "n/m³";
                else
                    lblCorr.Text = Properties.Resources.Corr;
            }

            if (LinesChanged != null)
                LinesChanged(this, new EventArgs());
        }

        /// <summary>
        /// Raised again with this control as sender so the host sees messages as coming from the
        /// list.
        /// </summary>
        void lineAssayControl_ShowMessage(object sender, MessageEventArgs e)
        {
            if (ShowMessage != null)
                ShowMessage(this, e);

        }

        /// <summary>
        /// Also wired to the Add Line menu item, and called by the menu handlers with null
        /// arguments.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddNewOrderLine(true);
        }

        /// <summary>
        /// Walks backwards so that removing a control does not shift the ones still to visit; each
        /// control is disposed, and order data is left alone.
        /// </summary>
        public void ClearOrderLinesControls()
        {
            for (int i = listPanel.Controls.Count - 1; i >= 0; i--)
            {
                Control c = listPanel.Controls[i];
                listPanel.Controls.Remove(c);
                c.Dispose();
            }
            tabIndex = 0;
        }

        /// <summary>
        /// Removes the automatically added lines from the order first, deleting saved ones with
        /// Delete(true) before dropping them from the collection. Their controls are removed
        /// afterwards, which still works because each control keeps its own OrderLine reference.
        /// </summary>
        public void ClearAutoAddLinesControls()
        {
            listPanel.SuspendLayout();

            for (int i = m_Order.Lines.Count - 1; i >= 0; i--)
                if (m_Order.Lines[i].Product.AutoAddProduct)
                {
                    if (!m_Order.Lines[i].IsNew)
                        m_Order.Lines[i].Delete(true);
                    m_Order.Lines.RemoveLine(m_Order.Lines[i]);
                }

            // The panel holds line controls and assay controls; both go with their auto-add line.
            for (int i = listPanel.Controls.Count - 1; i >= 0; i--)
            {
                Control c = listPanel.Controls[i];
                OrderLine line = (c is OrderLineAssayControl) ? ((OrderLineAssayControl)c).OrderLine : ((OrderLineControlScrap)c).OrderLine;
                if (!line.Product.AutoAddProduct) continue;
                listPanel.Controls.Remove(c);
                c.Dispose();
            }
            listPanel.ResumeLayout();
            tabIndex = 0;
        }

        /// <summary>
        /// Does nothing when no order is set. Existing controls are reused, so calling this without
        /// clearing first only appends controls for lines not yet shown, and only those get fresh
        /// tab indexes.
        /// </summary>
        public void RefreshOrderLines()
        {
            if (m_Order == null) return;

            tabIndex = 0;
            listPanel.SuspendLayout();
            foreach (OrderLine line in m_Order.Lines)
                OrderLineToList(line);
            listPanel.ResumeLayout();
            RefreshTotals();
        }

        /// <summary>
        /// Fills the totals in one of three modes. With the cash machine the cash and grand totals
        /// are rounded to whole numbers by Math.Round, which rounds halves to even, so 12.5 shows
        /// 12. For scrap departments the order's cash and check amounts replace the net price and
        /// VAT boxes. The net weight is always converted from the default unit.
        /// </summary>
        private void RefreshTotals()
        {
            txtTotalVAT.Text = m_Order.Lines.TotalVAT().ToString();

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && EDLibrary.UseCashMachine)
            {
                txtTotalNetPrice.Text = Math.Round(m_Order.Lines.TotalNetPrice()).ToString();
                txtTotalInclVAT.Text = Math.Round(m_Order.Lines.TotalOrder()).ToString();
            }
            else if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Scrap)
            {
                m_Order.UpdateTotalsForScrap();
                txtTotalNetPrice.Text = m_Order.AmountPaidCash.ToString();
                txtTotalVAT.Text = m_Order.AmountPaidCheck.ToString();
                txtTotalInclVAT.Text = m_Order.Lines.TotalOrder().ToString();
            }
            else
            {
                txtTotalNetPrice.Text = m_Order.Lines.TotalNetPrice().ToString();
                txtTotalInclVAT.Text = m_Order.Lines.TotalOrder().ToString();
            }

            txtTotalNet.Text = BOLibrary.WeightFromDefaultMU(m_Order.Lines.TotalNet()).ToString();
        }

        /// <summary>
        /// Rebuilds the lines only when the prices shown disagree with the client's Payment flag:
        /// shown prices with Payment false, or hidden prices with Payment true. The new flag is
        /// recorded before the rebuild so the line controls pick it up.
        /// </summary>
        internal void RefreshLayoutPrices()
        {
            if (EDLibrary.ShowPricesOverride && listPanel.Controls.Count > 0)
            {
                bool pricesVisible = false;
                foreach (Control c in listPanel.Controls)
                    if (c is OrderLineControlScrap)
                        if (((OrderLineControlScrap)c).PricesShown)
                        {
                            pricesVisible = true;
                            break;
                        }
                if (pricesVisible && !m_Order.Client.Payment ||
                    !pricesVisible && m_Order.Client.Payment)
                {
                    EDLibrary.ShowPricesOverrideOnOrder = m_Order.Client.Payment;
                    ClearOrderLinesControls();
                    RefreshOrderLines();
                }
            }
        }

        /// <summary>
        /// Deleted lines are skipped. The line's control is reused when already present; otherwise
        /// it is sized, given the next tab index, laid out and appended.
        /// </summary>
        private void OrderLineToList(OrderLine line)
        {
            if (line.IsDeleted) return;
            OrderLineControlScrap lc = GetLineControl(line);
            if (!listPanel.Controls.Contains(lc))
            {
                listPanel.SuspendLayout();
                lc.Width = listPanel.Width - 20;
                lc.TabIndex = tabIndex++;
                lc.RefreshLayout();
                listPanel.Controls.Add(lc);
            }

            // Assay controls come after the line control, either in the laboratory application or
            // when samples are made for a closed order, in both cases only for laboratory
            // departments.
            if (m_Order.Department.SpecialType == SpecialTypes.Laboratory &&
                (EDLibrary.CurrentApplication == TelreTiaApplications.TelreTiaLaboratory ||
                (EDLibrary.MakeSamples && m_Order.Status == OrderStatuses.Closed)))
            {
                OrderLineAssayControl lac = GetLineAssayControl(line, 1);
                lac.Width = listPanel.Width - 20;
                lac.TabIndex = tabIndex++;
                lac.RefreshLayout();
                listPanel.Controls.Add(lac);

                // Assay 1 is always shown; further assays are added only while the previous one is
                // not valid.
                GetValidAssayRecursive(lac, line, 2);
            }

            listPanel.ResumeLayout();
        }

        /// <summary>
        /// Appends the next numbered assay while the one given is not valid, and stops at the first
        /// valid one. For example, with assay 1 invalid and assay 2 valid, controls for assays 1
        /// and 2 are shown, and assay 2 gets focus if the line is the first weighing.
        /// </summary>
        private void GetValidAssayRecursive(OrderLineAssayControl compareWith, OrderLine line, int currentAssay)
        {
            if (!compareWith.IsValidAssay)
            {
                OrderLineAssayControl lac = GetLineAssayControl(line, currentAssay);
                lac.Width = listPanel.Width - 20;
                lac.TabIndex = tabIndex++;
                lac.RefreshLayout();
                listPanel.Controls.Add(lac);
                currentAssay++;
                GetValidAssayRecursive(lac, line, currentAssay);
            }
            else
            {
                if (line.WheighingNo == 1)
                    compareWith.Focus();
            }
        }

        /// <summary>
        /// Matches on both the line reference and the assay number; a new control returned here is
        /// wired but not yet in the panel.
        /// </summary>
        private OrderLineAssayControl GetLineAssayControl(OrderLine line, int assayNo)
        {
            OrderLineAssayControl lac = null;

            foreach (Control c in listPanel.Controls)
            {
                if (!(c is OrderLineAssayControl)) continue;
                lac = (OrderLineAssayControl)c;
                if (lac.OrderLine == line && lac.AssayNo == assayNo)
                    return lac;
            }
            return NewLineAssayControl(line, assayNo);
        }

        /// <summary>
        /// Matches by OrderLine reference, not by ID, so the same line object must be passed each
        /// time.
        /// </summary>
        private OrderLineControlScrap GetLineControl(OrderLine line)
        {
            OrderLineControlScrap olc = null;

            foreach (Control c in listPanel.Controls)
            {
                if (!(c is OrderLineControlScrap)) continue;
                olc = (OrderLineControlScrap)c;
                if (olc.OrderLine == line)
                    return olc;
            }
            return NewLineControl(line);
        }

        /// <summary>
        /// Assay controls only get change, finish, weight and message handlers; they have no
        /// new-line or delete requests.
        /// </summary>
        private OrderLineAssayControl NewLineAssayControl(OrderLine line, int assayNo)
        {
            OrderLineAssayControl lac = new OrderLineAssayControl();
            lac.AssayNo = assayNo;
            lac.OrderLine = line;
            lac.LineChanged += new EventHandler(newLineControl_LineChanged);
            lac.FinishRequest += new EventHandler(newLineControl_FinishRequest);
            lac.WeightRequest += new EventHandler(newLineControl_WeightRequest);
            lac.ShowMessage += new MessageEventHandler(lineAssayControl_ShowMessage);
            return lac;
        }

        /// <summary>
        /// The line is linked to the current order before binding, so the control reads the right
        /// client and department, and a read-only list disables the new control at once.
        /// </summary>
        private OrderLineControlScrap NewLineControl(OrderLine line)
        {
            OrderLineControlScrap olc = new OrderLineControlScrap();
            line.Order = m_Order;
            olc.OrderLine = line;
            olc.LineChanged += new EventHandler(newLineControl_LineChanged);
            olc.NewLineRequest += new EventHandler(newLineControl_NewLineRequest);
            olc.DeleteLineRequest += new EventHandler(newLineControl_DeleteLineRequest);
            olc.FinishRequest += new EventHandler(newLineControl_FinishRequest);
            olc.WeightRequest += new EventHandler(newLineControl_WeightRequest);
            olc.DepartmentChanged += new EventHandler(newLineControl_DepartmentChanged);
            olc.LineProductChanged += new EventHandler(newLineControl_LineProductChanged);
            if (m_ControlIsReadOnly) olc.DisableInputControls(true);
            return olc;
        }

        /// <summary>
        /// Acts on the first panel control, which must be a line control.
        /// </summary>
        internal void SetVehicleTara(decimal tara)
        {
            ((OrderLineControlScrap)listPanel.Controls[0]).SetTara(tara);
        }

        internal void SetVehicleTara(VehicleWeight tara)
        {
            ((OrderLineControlScrap)listPanel.Controls[0]).SetTara(tara);
        }

        internal void ClearTara()
        {
            ((OrderLineControlScrap)listPanel.Controls[0]).ClearTara();
        }

        /// <summary>
        /// Creates a blank product line, shows it and focuses the panel's last control, which is
        /// the new line unless laboratory assay controls were appended after it. The first
        /// control's delete action is then refreshed for the new line count.
        /// </summary>
        public void AddNewOrderLine(bool focusOnNewLine)
        {
            SuspendLayout();
            OrderLine line = NewProductOrderLine();
            OrderLineToList(line);
            GetLineControl(line).RefreshLayout();
            listPanel.Controls[listPanel.Controls.Count - 1].Focus();
            ((OrderLineControlScrap)listPanel.Controls[0]).SetDeleteAction(m_Order.Lines.CountNotDeleted > 1);
            if (EDLibrary.SaveTicketWithNewLineItem)
                m_SaveMe = true;
            ResumeLayout();

            if (LinesChanged != null)
                LinesChanged(this, new EventArgs());
        }

        /// <summary>
        /// Does nothing unless ZoneKm holds a number. Transport lines are added only for a
        /// transport vehicle group with a chosen product, a zone other than "0", and no automatic
        /// line yet, so they are added once until ClearAutoAddLinesControls removes them. Each
        /// automatic product of the current company plus each transport product from the order's
        /// projects becomes one new line.
        /// </summary>
        public void RefreshTransportOrderLines()
        {
            if (String.IsNullOrEmpty(m_Order.ZoneKm) || !EDLibrary.IsNumericFromInvariant(m_Order.ZoneKm)) return;

            OrderLine olProd = null;
            bool asAutoAdd = false;

            // olProd ends up as the last undeleted product line, and asAutoAdd records whether any
            // automatic non-product line exists.
            foreach (OrderLine ol in m_Order.Lines)
                if (!ol.IsDeleted)
                {
                    if (ol.Product.Category == ProductCategory.Product)
                        olProd = ol;
                    else if (ol.Product.Category != ProductCategory.Product && ol.Product.AutoAddProduct)
                        asAutoAdd = true;
                }

            if (m_Order.Vehicle.VehicleGroup.Transport && !olProd.Product.IsNew &&
                !asAutoAdd &&
                (!String.IsNullOrEmpty(m_Order.ZoneKm) && m_Order.ZoneKm != "0"))
            {
                listPanel.SuspendLayout();
                GenericCollection rpLst = new GenericCollection("Products");
                rpLst.Criteria = "RecordDeleted = 0 AND AutoAddProduct = 1 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
                rpLst.ReadCollection();
                foreach (Product rp in m_Order.GetTransportFromProjects())
                    rpLst.Add(rp);

                foreach (Product p in rpLst)
                {
                    OrderLine ol = NewTransportOrderLine(p);
                    OrderLineToList(ol);
                    OrderLineControlScrap olc = GetLineControl(ol);
                    olc.RefreshTransportAndServiceData();
                }
                listPanel.ResumeLayout();
            }

            // Every line control then reloads its transport and service data, whether or not lines
            // were added.
            foreach (Control c in listPanel.Controls)
            {
                if (c is OrderLineControlScrap)
                {
                    ((OrderLineControlScrap)c).RefreshTransportAndServiceData();
                }
            }
        }

        /// <summary>
        /// The new line takes the next weighing number and starts with no product and formula 0; it
        /// is added to the order, which is marked dirty.
        /// </summary>
        private OrderLine NewProductOrderLine()
        {
            OrderLine line = new OrderLine();
            line.Order = Order;
            line.Category = ProductCategory.Product;
            line.WheighingNo = m_Order.Lines.GetNextWheighingNo();
            if (line.Category == ProductCategory.Product)
            {
                // Only the first weighing, or any weighing when correction lines are off, sets a
                // first weight: 0 for scrap in the weighing system, otherwise the previous
                // weighing's weight carried over.
                if (line.WheighingNo == 1 || !EDLibrary.UseCorrectionLines)
                {
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Scrap)
                        line.S1_Weight = 0;
                    else
                        line.S1_Weight = m_Order.Lines.GetPreviousWeight();
                }
                line.S1_Datetime = DateTime.Now;
            }
            line.CalcFormula = 0;
            line.Product = null;
            m_Order.Lines.AddLine(line);
            m_Order.IsDirty = true;
            return line;
        }

        /// <summary>
        /// Prices the transport line from the product's base price converted to the default unit,
        /// and its discount from the product price list; a percent discount stays percent and any
        /// other type becomes a value discount.
        /// </summary>
        private OrderLine NewTransportOrderLine(Product product)
        {
            OrderLine line = new OrderLine();
            line.Order = Order;
            line.Product = product;
            line.Category = product.Category;
            line.WheighingNo = m_Order.Lines.GetNextWheighingNo();
            if (line.Category == ProductCategory.Product)
                line.S1_Weight = m_Order.Lines.GetPreviousWeight();
            line.CalcFormula = product.CalcFormulaId;
            line.S1_Datetime = line.S2_Datetime = DateTime.Now;
            line.VATPercent = product.VATPercent;
            line.ProdUnitPrice = BOLibrary.PriceToDefaultMU(line.Product.ProductBasePrice(line.Order.Client, line.Order.Project, line.Order.Department, DateTime.Now), line.Product.Unit);
            PriceListDetail pld = product.ProductPriceList(Order.Client, Order.Project, Order.Department, DateTime.Now);
            line.DiscountValue = pld.Value;
            line.DiscountType = pld.Type == DiscountType.Procent ? DiscountType.Procent : DiscountType.Value;
            m_Order.Lines.AddLine(line);
            m_Order.IsDirty = true;
            return line;
        }

        /// <summary>
        /// Each line is linked to the current Order again before its control recomputes prices, so
        /// a changed client or project is used.
        /// </summary>
        internal void UpdateLinePrices()
        {
            foreach (Control c in listPanel.Controls)
            {
                if (c is OrderLineControlScrap)
                {
                    ((OrderLineControlScrap)c).OrderLine.Order = Order;
                    ((OrderLineControlScrap)c).UpdateLinePrices();
                }
            }
        }

        /// <summary>
        /// Stored so later line controls start disabled; only line controls are changed here, and
        /// assay controls are left as they are.
        /// </summary>
        internal void DisableInputControls(bool disabled)
        {
            m_ControlIsReadOnly = disabled;
            btnAdd.Enabled = !disabled;
            btnInOut.Enabled = !disabled;
            foreach (Control c in listPanel.Controls)
            {
                if (c is OrderLineControlScrap)
                {
                    OrderLineControlScrap olc = (OrderLineControlScrap)c;
                    olc.DisableInputControls(disabled);
                    olc.TabStop = !disabled;
                }
            }
        }

        internal void RefreshProducts()
        {
            RefreshProducts(false);
        }

        /// <summary>
        /// Passes the flag to each line control and then refreshes price visibility and totals.
        /// </summary>
        internal void RefreshProducts(bool updateProduct)
        {
            foreach (Control c in listPanel.Controls)
            {
                if (c is OrderLineControlScrap)
                {
                    OrderLineControlScrap olc = (OrderLineControlScrap)c;
                    olc.RefreshProduct(updateProduct);
                }
            }
            UpdatePrices();
        }

        /// <summary>
        /// Walks backwards because the delete handler removes the control; every line whose product
        /// is still new, meaning none was chosen, is deleted.
        /// </summary>
        internal void DeleteEmptyLines()
        {
            for (int i = listPanel.Controls.Count - 1; i >= 0; i--)
            {
                if (listPanel.Controls[i] is OrderLineControlScrap)
                {
                    OrderLineControlScrap olc = (OrderLineControlScrap)listPanel.Controls[i];
                    if (olc.OrderLine.Product.IsNew)
                        newLineControl_DeleteLineRequest(olc, new EventArgs());
                }
            }
        }

        internal void SetFocusOnLastLine()
        {
            if (listPanel.Controls.Count > 0)
                listPanel.Controls[listPanel.Controls.Count - 1].Focus();
        }

        /// <summary>
        /// Picks the last product line in panel order and moves focus to its second weighing.
        /// </summary>
        internal void SetFocusOnLastLineSecondWeighing()
        {
            OrderLineControlScrap line = null;
            foreach (Control c in listPanel.Controls)
            {
                if (c is OrderLineControlScrap && ((OrderLineControlScrap)c).OrderLine.Product.Category == ProductCategory.Product)
                    line = (OrderLineControlScrap)c;
            }

            if (line != null)
                line.SetFocusOnSecondWeighing();
        }

        internal void RefreshWeighingData()
        {
            foreach (Control c in listPanel.Controls)
            {
                if (c is OrderLineControlScrap)
                    ((OrderLineControlScrap)c).RefreshWeighingData();
            }
        }

        /// <summary>
        /// Does nothing unless correction lines are used; after the order recomputes them, only
        /// first-weighing line controls are refreshed.
        /// </summary>
        internal void RefreshCorrectedLine()
        {
            if (!EDLibrary.UseCorrectionLines) return;

            m_Order.Lines.ProcessCorrectionLines();
            foreach (Control c in listPanel.Controls)
            {
                if (c is OrderLineControlScrap && ((OrderLineControlScrap)c).OrderLine.WheighingNo == 1)
                    ((OrderLineControlScrap)c).RefreshCorrectedLine();
            }
        }

        #region IUICustomize Members

        /// <summary>
        /// Every panel control must implement IUICustomize, since each is cast and called without a
        /// check. Captions are set from resources, then overridden for Verifier departments, for
        /// scrap totals and for NTEP mode; the NTEP block runs last so its unit captions win. The
        /// Corr caption uses the first order line's unit.
        /// </summary>
        public void UpdateLanguage()
        {
            foreach (Control ctrl in listPanel.Controls)
                (ctrl as IUICustomize).UpdateLanguage();

            // In the transit system the direction button is restyled and moved, and the Product
            // caption is left unchanged.
            if (BOLibrary.CurrentApplication == TelreTiaApps.TransitSystem)
            {
                btnInOut.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold);
                btnInOut.Left = 20;
            }
            else
                lblProduct.Text = Properties.Resources.Product;

            lblUnitPrice.Text = Properties.Resources.UnitPrice;
            lblDiscount.Text = Properties.Resources.Discount;
            lblWh1.Text = Properties.Resources.Wh1;
            lblWh2.Text = Properties.Resources.Wh2;
            lblDescription.Text = Properties.Resources.Description;
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                lblCorr.Text = EDLibrary.UseCorrectionAsPiecesCount || ((m_Order.Lines.Count > 0) && m_Order.Lines[0].Product.Unit.Category != (int)UnitCategory.Weight) ? "n/yrd³" : Properties.Resources.Corr;
                if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Verifier)
                {
                    lblWh1.Text = Properties.Resources.Tare;
                    lblWh2.Text = "Gross";
                }

            }
            else
            {
                lblCorr.Text = EDLibrary.UseCorrectionAsPiecesCount || ((m_Order.Lines.Count > 0) && m_Order.Lines[0].Product.Unit.Category != (int)UnitCategory.Weight) ? "n/m³" : Properties.Resources.Corr;
            }
            lblNet.Text = Properties.Resources.Net;
            lblPrice.Text = Properties.Resources.Price;
            lblTotalNetPrice.Text = Properties.Resources.TotalNetPrice + ":";
            lblTotalVAT.Text = (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? Properties.Resources.TotalTaxes : Properties.Resources.TotalVAT) + ":";
            lblTotal.Text = Properties.Resources.Total.ToUpper() + ":";
            lblTotalNet.Text = Properties.Resources.Net.ToUpper() + ":";

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Scrap)
            {
                lblTotalVAT.Text = Properties.Resources.Total + " " + Properties.Resources.Check;
                lblTotalNetPrice.Text = Properties.Resources.Total + " Cash";
                lblTotalVAT.Location = new Point(lblTotalVAT.Location.X - 15, lblTotalVAT.Location.Y);
            }

            if (EDLibrary.UseNTEP)
            {
                lblNet.Text = "Net(" + BOLibrary.CurrentMU.Symbol + ")";
                lblCorr.Text = "Corr(" + BOLibrary.CurrentMU.Symbol + ")";
                lblWh1.Text = "Tare(" + BOLibrary.CurrentMU.Symbol + ")";
                lblWh2.Text = "Gross(" + BOLibrary.CurrentMU.Symbol + ")";
            }

            //context menu
            tsmiSelect.Text = Properties.Resources.Select;
            tsmiAddNew.Text = Properties.Resources.Add;
            tsmiNewLine.Text = Properties.Resources.AddLine;
            tsmiEdit.Text = Properties.Resources.Modify;
            tsmiClearProduct.Text = Properties.Resources.Clear;
            tsmiClearWeighing.Text = Properties.Resources.NewWeighing;
            tsmiMediaAdd.Text = Properties.Resources.AddAttachment;
            tsmiMediaScan.Text = Properties.Resources.AddScannedDocument;
            tsmiMediaView.Text = Properties.Resources.ViewAttachments; 
        }

        /// <summary>
        /// The unit label is emptied when any line's product is not weight-based, since the net
        /// total then mixes units. Assay controls are skipped by the cast, so only line controls
        /// get their unit updated.
        /// </summary>
        public void UpdateMU()
        {
            bool isUnitSet = false;

            foreach (Control control in listPanel.Controls)
            {
                OrderLineControlScrap c = control as OrderLineControlScrap;

                if (c == null) continue;

                if (c.OrderLine.Product.Unit.Category != (int)UnitCategory.Weight)
                    isUnitSet = true;

                (control as IUICustomize).UpdateMU();
            }
            lblMU.Text = isUnitSet ? string.Empty : "[" + BOLibrary.CurrentMU.Symbol + "]";
        }

        /// <summary>
        /// Price columns and money totals follow EDLibrary.ShowPrices. Money boxes use the currency
        /// decimals when below 3 and 2 otherwise, so 0 gives 0, 2 gives 2 and 4 gives 2.
        /// </summary>
        public void UpdatePrices()
        {
            lblPrice.Visible = lblDiscount.Visible = lblUnitPrice.Visible = lblTotalNetPrice.Visible = txtTotalNetPrice.Visible = lblTotalVAT.Visible = txtTotalVAT.Visible = lblTotal.Visible = txtTotalInclVAT.Visible = label10.Visible = EDLibrary.ShowPrices;

            foreach (Control control in listPanel.Controls)
                (control as IUICustomize).UpdatePrices();

            txtTotalNetPrice.MaskedDecimalDigits =
                txtTotalVAT.MaskedDecimalDigits =
                txtTotalInclVAT.MaskedDecimalDigits = EDLibrary.DefaultCurrencyDecimals < 3 ? EDLibrary.DefaultCurrencyDecimals : 2;

            txtTotalNet.MaskedDecimalDigits = EDLibrary.DefaultUnitDecimals;

            // Totals are recomputed only once an order is set; the constructor calls this before
            // that.
            if (m_Order != null)
                RefreshTotals();

            label10.Text = "[" + EDLibrary.DefaultCurrencySymbol + "]";
        }

        public void UpdateSecurity()
        { }
        #endregion

        /// <summary>
        /// Opens product selection on the first line control with no product name. When none
        /// exists, a blank line is added and the handler runs again, finding that line on the
        /// second pass.
        /// </summary>
        private void tsmiSelect_Click(object sender, EventArgs e)
        {
            int i = 0;
            for (i = 0; i < listPanel.Controls.Count; i++)
            {
                if (listPanel.Controls[i] is OrderLineControlScrap)
                {
                    OrderLineControlScrap c = (OrderLineControlScrap)listPanel.Controls[i];
                    if (c.OrderLine.ProductName == string.Empty)
                    {
                        c.SelectProductFromContext();
                        break;
                    }
                }
            }
            if (i == listPanel.Controls.Count)
            {
                btnAdd_Click(null, null);
                tsmiSelect_Click(null, null);
            }
        }

        /// <summary>
        /// Same search as Select, but opens a new product on the first line without a product,
        /// adding a blank line first when none is empty.
        /// </summary>
        private void tsmiAddNew_Click(object sender, EventArgs e)
        {
            int i = 0;
            for (i = 0; i < listPanel.Controls.Count; i++)
            {
                if (listPanel.Controls[i] is OrderLineControlScrap)
                {
                    OrderLineControlScrap c = (OrderLineControlScrap)listPanel.Controls[i];
                    if (c.OrderLine.ProductName == string.Empty)
                    {
                        c.AddProductFromContext();
                        break;
                    }
                }
            }
            if (i == listPanel.Controls.Count)
            {
                btnAdd_Click(null, null);
                tsmiAddNew_Click(null, null);
            }
        }

        /// <summary>
        /// With several lines and a named first line, the user picks from the products on the named
        /// lines, whose IDs are joined with commas and the last comma removed, so "5,7," becomes
        /// "5,7". Otherwise the first line's product is used. Every line control whose product name
        /// matches then opens the editor and reloads its product.
        /// </summary>
        private void tsmiEdit_Click(object sender, EventArgs e)
        {
            Product p = null;
            int i = 0;
            string cond = "";
            if (m_Order.Lines.Count > 1 && m_Order.Lines[0].ProductName != string.Empty)
            {
                for (i = 0; i < m_Order.Lines.Count; i++)
                {
                    if (m_Order.Lines[i].ProductName != string.Empty)
                        cond = cond + m_Order.Lines[i].Product.ID.ToString() + ",";
                }
                cond = cond.Remove(cond.Length - 1);
                p = (Product)Selector.ShowSelector(Editors.Products, null, null, true, false, true, "ID in (" + cond + ")");
            }
            else
            {
                p = m_Order.Lines[0].Product;
            }

            if (p != null)
            {
                i = 0;
                for (; i < listPanel.Controls.Count; i++)
                {
                    if (listPanel.Controls[i] is OrderLineControlScrap)
                    {
                        OrderLineControlScrap c = (OrderLineControlScrap)listPanel.Controls[i];
                        if (c.OrderLine.ProductName == p.Name)
                        {
                            p = (Product)Editor.EditObject(Editors.Products, c.OrderLine.Product, this.FindForm());
                            c.RefreshProduct(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every line loses its product, the now empty lines are deleted, and one blank line is
        /// added back.
        /// </summary>
        private void tsmiClearProduct_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listPanel.Controls.Count; i++)
            {
                if (listPanel.Controls[i] is OrderLineControlScrap)
                {
                    OrderLineControlScrap c = (OrderLineControlScrap)listPanel.Controls[i];
                    c.ClearProductFromContext();
                }
            }
            DeleteEmptyLines();
            btnAdd_Click(null, null);
        }

        /// <summary>
        /// Starts a new order in the edited orders collection; any exception is shown as a warning
        /// instead of propagating.
        /// </summary>
        private void tsmiClearWeighing_Click(object sender, EventArgs e)
        {
            try
            {
                EDLibrary.EditedOrdersCollections.AddNewOrder();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Chooses the product as the Edit item does, then opens the file dialog for it. On OK each
        /// line control with that product name toggles its attachment icon, depending on whether a
        /// non-deleted Media record exists for the name, with single quotes doubled.
        /// </summary>
        private void tsmiMediaAdd_Click(object sender, EventArgs e)
        {
            Product p = null;
            int i = 0;
            string cond = "";
            if (m_Order.Lines.Count > 1 && m_Order.Lines[0].ProductName != string.Empty)
            {
                for (i = 0; i < m_Order.Lines.Count; i++)
                {
                    if (m_Order.Lines[i].ProductName != string.Empty)
                        cond = cond + m_Order.Lines[i].Product.ID.ToString() + ",";
                }
                cond = cond.TrimEnd(',');
                p = (Product)Selector.ShowSelector(Editors.Products, null, null, true, false, true, "ID IN (" + cond + ")");
            }
            else
            {
                p = m_Order.Lines[0].Product;
            }

            if (p != null)
            {
                FileSaver fs = new FileSaver(m_Order, p);
                DialogResult dr = fs.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    EDLibrary.AttachmentsUsed = true;
                    for (i = listPanel.Controls.Count - 1; i >= 0; i--)
                    {
                        if (listPanel.Controls[i] is OrderLineControlScrap)
                        {
                            OrderLineControlScrap c = (OrderLineControlScrap)listPanel.Controls[i];
                            if (c.OrderLine.ProductName == p.Name)
                                c.ToggelImage(Engine.Exists("Media", "RecordDeleted = 0 AND RelateType = 'Product' AND RelateName = '" + p.Name.Replace("'", "''") + "'"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The scanner SDK is unloaded before loading so each use starts fresh. Names are joined as
        /// quoted SQL strings and the last three characters removed: names A and O'B give
        /// "A','O''B", wrapped as Name in ('A','O''B').
        /// </summary>
        private void tsmiMediaScan_Click(object sender, EventArgs e)
        {
            Product p = null;
            int i = 0;
            string cond = "";
            TelreTia.Common.Scanners.Scanner myScanner = new TelreTia.Common.Scanners.Scanner();
            myScanner.UnLoadSdk();
            if (myScanner.LoadSDK())
            {
                if (myScanner.GetScannerName() != string.Empty)
                {
                    if (m_Order.Lines.Count > 1 && m_Order.Lines[0].ProductName != string.Empty)
                    {
                        for (i = 0; i < m_Order.Lines.Count; i++)
                        {
                            if (m_Order.Lines[i].ProductName != string.Empty)
                                cond = cond + m_Order.Lines[i].ProductName.Replace("'", "''") + "','";
                        }
                        cond = cond.Remove(cond.Length - 3);
                        p = (Product)Selector.ShowSelector(Editors.Products, null, null, true, false, true, "Name in ('" + cond + "')");
                    }
                    else
                    {
                        p = m_Order.Lines[0].Product;
                    }

                    if (p != null)
                    {
                        TelreTia.Common.Scanners.ScannerForm scanForm = new TelreTia.Common.Scanners.ScannerForm("Product", p.Name);
                        // The scan dialog is placed at fixed screen bounds before it opens.
                        scanForm.BoundsEx = new Rectangle(new Point(500, 100), new Size(465, 282));
                        DialogResult dr = scanForm.ShowDialog(this);
                        if (dr == DialogResult.OK)
                        {
                            EDLibrary.AttachmentsUsed = true;
                            for (i = listPanel.Controls.Count - 1; i >= 0; i--)
                            {
                                if (listPanel.Controls[i] is OrderLineControlScrap)
                                {
                                    OrderLineControlScrap c = (OrderLineControlScrap)listPanel.Controls[i];
                                    if (c.OrderLine.ProductName == p.Name)
                                        c.ToggelImage(Engine.Exists("Media", "RecordDeleted = 0 AND RelateType = 'Product' AND RelateName = '" + p.Name.Replace("'", "''") + "'"));
                                }
                            }
                        }
                    }

                }
                else
                {
                    MessageBox.Show("Scanner not found!", "Scanner", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Lists media for the products of all named lines; nothing opens when no line has a
        /// product name.
        /// </summary>
        private void tsmiMediaView_Click(object sender, EventArgs e)
        {
            string cond = "";
            for (int i = 0; i < m_Order.Lines.Count; i++)
            {
                if (m_Order.Lines[i].ProductName != string.Empty)
                    cond = cond + m_Order.Lines[i].ProductName.Replace("'", "''") + "','";
            }
            if (cond != string.Empty)
            {
                cond = cond.Remove(cond.Length - 3);
                Selector.ShowSelector(Editors.Media, null, null, true, false, true, "RelateType = 'Product' AND RelateName in ('" + cond + "')");
            }
        }

        /// <summary>
        /// Also wired to the caption panel and several caption labels. Add and select items need an
        /// open order; edit and clear also need a chosen product on the first line; media view is
        /// enabled only when Media records exist for the named products. The menu opens only on a
        /// right click, at the click position.
        /// </summary>
        private void listPanel_MouseClick(object sender, MouseEventArgs e)
        {
            string cond = "";
            for (int i = 0; i < m_Order.Lines.Count; i++)
            {
                if (m_Order.Lines[i].ProductName != string.Empty)
                    cond = cond + m_Order.Lines[i].ProductName.Replace("'", "''") + "','";
            }
            tsmiAddNew.Enabled = tsmiNewLine.Enabled = tsmiSelect.Enabled = m_Order.Status != OrderStatuses.Closed;
            tsmiEdit.Enabled = tsmiClearProduct.Enabled = m_Order.Status != OrderStatuses.Closed && m_Order.Lines.Count > 0 && !m_Order.Lines[0].Product.IsNew;
            tsmiMediaAdd.Enabled = tsmiMediaScan.Enabled = m_Order.Lines.Count > 0 && !m_Order.Lines[0].Product.IsNew;
            tsmiMediaView.Enabled = false;
            if (cond != string.Empty)
            {
                cond = cond.Remove(cond.Length - 3);
                tsmiMediaView.Enabled = Engine.Exists("Media", "RecordDeleted = 0 AND RelateType = 'Product' AND RelateName in ('" + cond + "')");
            }

            if (e.Button == MouseButtons.Right)
                cmProduct.Show(this, e.X, e.Y);
        }

        /// <summary>
        /// A right click toggles the direction on the order and stores it as the current direction
        /// for the next order; other buttons do nothing here.
        /// </summary>
        private void btnInOut_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (btnInOut.Text == "Incoming Product")
                {
                    btnInOut.Text = "Outgoing Product";
                    m_Order.Direction = false;
                    BOLibrary.CurrentTicketDirection = "Outgoing";
                }
                else
                {
                    btnInOut.Text = "Incoming Product";
                    m_Order.Direction = true;
                    BOLibrary.CurrentTicketDirection = "Incoming";
                }
            }
        }
    }
}
