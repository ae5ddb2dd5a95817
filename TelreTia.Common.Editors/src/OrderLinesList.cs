/*
 * A user control that shows an order's lines as one OrderLineControl row per line, plus assay rows
 * for sunflower departments, in a scrolling top-down panel between a caption strip and a totals
 * strip. Assigning Order rebuilds everything: it lays out the totals, makes sure one line exists,
 * then builds a row for each undeleted line through OrderLineToList. OrderLineToList reuses a row
 * found by GetLineControl or builds and wires one in NewLineControl. Row events come back to
 * newLineControl_LineChanged and the delete handler, which recompute totals, add transport or
 * scheduled lines, relabel the correction column and pass LinesChanged and the other events on to
 * the host. Layout, captions and which controls are visible depend mostly on global settings read
 * from EDLibrary and BOLibrary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Localization;
using TelreTia.Common.Scanners;
using TelreTia.Common.Exporter;


namespace TelreTia.Common.Editors
{
    public partial class OrderLinesList : UserControl, IUICustomize
    {
        #region Public events
        /// <summary>
        /// Raised with this control as sender whenever any line or assay row asks to finish.
        /// </summary>
        public event EventHandler FinishRequest;
        /// <summary>
        /// Raised after a line is added, deleted or edited, so the host can react to any change in
        /// the order's lines.
        /// </summary>
        public event EventHandler LinesChanged;
        /// <summary>
        /// Passed on with the requesting row as sender rather than this control, so a handler can
        /// tell which line wants a weight.
        /// </summary>
        public event EventHandler WeightRequest;
        public event EventHandler LinesAssayChanged;
        /// <summary>
        /// Like WeightRequest, the originating row is kept as sender.
        /// </summary>
        public event EventHandler DepartmentChanged;
        /// <summary>
        /// Passed on from a row whose product changed; the sender is that row.
        /// </summary>
        public event EventHandler LineProductChanged;
        #endregion

        #region Private fields
        /// <summary>
        /// Set by DisableInputControls. NewLineControl reads it, so rows created later start
        /// disabled as well.
        /// </summary>
        private bool m_ControlIsReadOnly = false;
        /// <summary>
        /// Assigned only through the Order setter. Most members use it without a null check, so
        /// Order must be set before they run; RefreshOrderLines and UpdatePrices are the
        /// exceptions.
        /// </summary>
        private Order m_Order = null;
        /// <summary>
        /// Running tab order counter. Every row or assay control added takes the next value. It is
        /// reset to 0 when rows are cleared or rebuilt.
        /// </summary>
        private int tabIndex = 0;
        /// <summary>
        /// This class only ever sets the flag to true: when a row reports GoodToSave, or when a
        /// line is added while SaveTicketWithNewLineItem is on. Clearing it is left to callers of
        /// the SaveMe setter.
        /// </summary>
        private bool m_SaveMe = false;
        #endregion

        #region Public properties
        public bool SaveMe
        {
            get
            {
                return m_SaveMe;
            }
            set
            {
                m_SaveMe = value;
            }
        }

        #endregion
        #region Public methods
        /// <summary>
        /// Builds the controls, then moves the caption labels for the current application and
        /// settings. The positions set here are later adjusted by RefreshOrderLines and
        /// RefreshLayoutPrices.
        /// </summary>
        public OrderLinesList()
        {
            InitializeComponent();

            // Double buffering cuts flicker while many rows are laid out and repainted.
            DoubleBuffered = true;

            // No Order is set yet, so UpdatePrices skips RefreshTotals and only sets visibility,
            // decimal digits and the currency label. With an empty panel, UpdateMU simply shows
            // the current MU symbol.
            UpdatePrices();
            UpdateMU();

            // The total boxes take the same background as the totals panel so the read-only values
            // look like part of the strip. SetTotalsLayout later recolors all of them red for DFD
            // orders.
            txtTotalInclVAT.BackColor = txtTotalNetPrice.BackColor = txtTransportPrice.BackColor = txtCostPrice.BackColor = txtTotalGross.BackColor = txtTotalTare.BackColor = txtTotalVAT.BackColor = txtTotalNet.BackColor = SystemColors.Highlight;

            // Shown again only by the ShowWeight2Units layout in SetTotalsLayout.
            lblMUUnit2.Visible = false;

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // When prices are hidden both globally and for this order, the weighing columns
                // move 122 pixels right into the space the price columns would use. The single &
                // evaluates both flags.
                if (!EDLibrary.ShowPrices & !EDLibrary.ShowPricesOverrideOnOrder)
                {
                    lblWh1.Left = lblWh1.Left + 122;
                    lblWh2.Left = lblWh2.Left + 122;
                    lblCorr.Left = lblCorr.Left + 122;
                    lblNet.Left = lblNet.Left + 122;

                    lblRejected.Left = lblRejected.Left + 96;
                    lblMoisture.Left = lblMoisture.Left + 88;
                }
                // All three layouts chain leftward from lblPrice at Width - 100. They differ only
                // in the gap between discount and unit price (145, 60 or 90), and the first also
                // places lblChooseUnit. Because the positions are absolute, they overwrite the
                // 122-pixel shifts made just above for the net, correction and weighing labels.
                // Example with Width 737 and the middle layout: price 637, net 532, corr 462, wh2
                // 387, wh1 302, discount 199, unit price 139, description 19.
                if (BOLibrary.ChooseUnit)
                {
                    lblChooseUnit.Visible = true;
                    lblPrice.Left = this.Width - 100;
                    lblNet.Left = lblPrice.Left - 105;
                    lblCorr.Left = lblNet.Left - 70;
                    lblWh2.Left = lblCorr.Left - 75;
                    lblWh1.Left = lblWh2.Left - 85;
                    lblDiscount.Left = lblWh1.Left - 103;
					lblUnitPrice.Left = lblDiscount.Left - 145;
					lblChooseUnit.Left = lblDiscount.Left - 80;
					// Scrap centers pack description and storage closer to the unit price column
					// (100 and 80 pixels) than other business types do (120 and 160).
					lblDescription.Left = BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.ScrapCenter ? lblUnitPrice.Left - 100 : lblUnitPrice.Left - 120;
					lblStorage.Left = BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.ScrapCenter ? lblDescription.Left - 80 : lblDescription.Left - 160;
                }
                else if (!BOLibrary.UseProductUnitPriceUnit)
                {
                    lblPrice.Left = this.Width - 100;
                    lblNet.Left = lblPrice.Left - 105;
                    lblCorr.Left = lblNet.Left - 70;
                    lblWh2.Left = lblCorr.Left - 75;
                    lblWh1.Left = lblWh2.Left - 85;
                    lblDiscount.Left = lblWh1.Left - 103;
                    lblUnitPrice.Left = lblDiscount.Left - 60;
                    lblDescription.Left = lblUnitPrice.Left - 120;
                    lblStorage.Left = lblDescription.Left - 80;
                }
                else
                {
                    lblPrice.Left = this.Width - 100;
                    lblNet.Left = lblPrice.Left - 105;
                    lblCorr.Left = lblNet.Left - 70;
                    lblWh2.Left = lblCorr.Left - 75;
                    lblWh1.Left = lblWh2.Left - 85;
                    lblDiscount.Left = lblWh1.Left - 103;
                    lblUnitPrice.Left = lblDiscount.Left - 90;
                    lblDescription.Left = lblUnitPrice.Left - 120;
                    lblStorage.Left = lblDescription.Left - 80;
                }

                // The storage caption appears only when inventory is in use.
                if (EDLibrary.UseInventory)
                    lblStorage.Visible = true;

                // In this application the clickable direction button takes the place of the plain
                // product caption. Right-clicking it toggles the order's direction in
                // btnInOut_MouseUp.
                btnInOut.Visible = true;
                lblProduct.Visible = false;
                btnInOut.Font = new Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
                btnInOut.Left = 20;

                // For shortened product lines (except Crane departments), both buttons move
                // relative to lblStorage and are anchored right, so they follow the right-anchored
                // captions when the control is resized. The offsets depend on business type and on
                // ChooseUnit.
                if (BOLibrary.ShortenedProductLine && (BOLibrary.CurrentDepartment.BusinessType != BusinessTypes.Crane))
                {
                    if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.ScrapCenter)
                    {
                        btnInOut.Location = new Point(lblStorage.Left - 295, 0);
                        btnAdd.Location = new Point(lblStorage.Left - 320, 0);
                    }
                    else
                    {
                        btnInOut.Location = new Point(BOLibrary.ChooseUnit ? lblStorage.Left - 90 : lblStorage.Left - 175, 0);
                        btnAdd.Location = new Point(BOLibrary.ChooseUnit ? lblStorage.Left - 115 : lblStorage.Left - 200, 0);
                    }

                    btnInOut.Anchor = AnchorStyles.Right;
                    btnAdd.Anchor = AnchorStyles.Right;
                }

                // Only scrap centers show the description caption. Other business types instead
                // put storage 85 pixels left of unit price, replacing the position computed above.
                if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.ScrapCenter)
                    lblDescription.Visible = true;

                else                
                {
                    lblStorage.Left = lblUnitPrice.Left - 85;
                }

            }
            else
            {
                // Applications other than WeighingSystem show the localized product caption and
                // keep the designer positions, apart from the same shift used when prices are
                // hidden.
                btnInOut.Visible = false;
                lblProduct.Visible = true;
                lblProduct.Text = Properties.Resources.Product;
                if (!EDLibrary.ShowPrices & !EDLibrary.ShowPricesOverrideOnOrder)
                {
                    lblWh1.Left = lblWh1.Left + 122;
                    lblWh2.Left = lblWh2.Left + 122;
                    lblCorr.Left = lblCorr.Left + 122;
                    lblNet.Left = lblNet.Left + 122;

                    lblRejected.Left = lblRejected.Left + 96;
                    lblMoisture.Left = lblMoisture.Left + 88;
                }
            }

            // Controls[2] is pnlCaptions, because the designer adds listPanel, pnlTotals and
            // pnlCaptions in that order. The exact-type test recolors plain Labels only, so the
            // buttons keep their own color.
            foreach (Control c in Controls[2].Controls)
            {
                if (c.GetType() == typeof(Label))
                    c.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// The setter rebuilds every row for the new order. The value is dereferenced immediately,
        /// so null is not accepted.
        /// </summary>
        public Order Order
        {
            get
            {
                return m_Order;
            }
            set
            {
                m_Order = value;

                // Runs first because it reads m_Order.DFD to color the totals strip and positions
                // the totals for the active layout.
                SetTotalsLayout();

                // An empty order gets one blank goods line so there is always a row to type into.
                // The row this creates is discarded by the clear just below and rebuilt from the
                // line by RefreshOrderLines.
                if (m_Order.Lines.CountNotDeleted == 0)
                    AddNewOrderLine(false);

                // With the override on, per-order price visibility follows the client's Payment
                // flag. It must be set before the rows are rebuilt so that the new rows pick it
                // up.
                if (EDLibrary.ShowPricesOverride)
                    EDLibrary.ShowPricesOverrideOnOrder = m_Order.Client.Payment;

                // Rows belonging to the previous order are disposed, and a fresh row is built for
                // each undeleted line.
                ClearOrderLinesControls();
                RefreshOrderLines();
                // Products are refreshed only while the order can still be edited. Finished orders
                // keep the product data they were saved with.
                if (m_Order.Status != OrderStatuses.Finished)
                    RefreshProducts();

                if (BOLibrary.CurrentApplication == TelreTiaApps.TruckSight)
                    ObjectToControl();

            }
        }
        /// <summary>
        /// Sets the direction caption and m_Order.Direction (true for incoming). For a new order
        /// the choice is taken, in priority order, from NewTicketDirection, then
        /// CurrentTicketDirection, then BuyAsDefaultTicketDirection. Saved orders show their stored
        /// direction. NewTicketDirection is always cleared at the end, so it affects only one
        /// order.
        /// </summary>
        private void ObjectToControl()
        {
            if (m_Order.IsNew)
            {
                if (BOLibrary.NewTicketDirection == "Incoming")
                {
                    btnInOut.Text = lblProduct.Text = "Incoming Product";
                    m_Order.Direction = true;
                    BOLibrary.CurrentTicketDirection = BOLibrary.NewTicketDirection;
                }
                else if (BOLibrary.NewTicketDirection == "Outgoing")
                {
                    btnInOut.Text = lblProduct.Text = "Outgoing Product";
                    m_Order.Direction = false;
                    BOLibrary.CurrentTicketDirection = BOLibrary.NewTicketDirection;
                }
                else
                {
                    // A pending CurrentTicketDirection is used once and cleared. The default
                    // branches below instead store their choice there.
                    if (BOLibrary.CurrentTicketDirection == "Incoming")
                    {
                        btnInOut.Text = lblProduct.Text = "Incoming Product";
                        m_Order.Direction = true;
                        BOLibrary.CurrentTicketDirection = string.Empty;
                    }
                    else if (BOLibrary.CurrentTicketDirection == "Outgoing")
                    {
                        btnInOut.Text = lblProduct.Text = "Outgoing Product";
                        m_Order.Direction = false;
                        BOLibrary.CurrentTicketDirection = string.Empty;
                    }
                    else if (BOLibrary.BuyAsDefaultTicketDirection)
                    {
                        btnInOut.Text = lblProduct.Text = "Incoming Product";
                        m_Order.Direction = true;
                        BOLibrary.CurrentTicketDirection = "Incoming";
                    }
                    else
                    {
                        btnInOut.Text = lblProduct.Text = "Outgoing Product";
                        m_Order.Direction = false;
                        BOLibrary.CurrentTicketDirection = "Outgoing";
                    }
                }
            }
            else
            {
                if (m_Order.Direction)
                    btnInOut.Text = lblProduct.Text = "Incoming Product";
                else
                    btnInOut.Text = lblProduct.Text = "Outgoing Product";

                BOLibrary.CurrentTicketDirection = string.Empty;
            }
            BOLibrary.NewTicketDirection = string.Empty;
            // Outside WeighingSystem the caption goes back to the localized product text, while
            // btnInOut keeps the direction text.
            if (EDLibrary.CurrentApplication != TelreTiaApplications.WeighingSystem)
                lblProduct.Text = Properties.Resources.Product;
        }

        /// <summary>
        /// Also wired to lblProduct.Resize. It keeps each line and assay row 20 pixels narrower
        /// than the control, the same margin OrderLineToList uses against the panel width.
        /// </summary>
        private void OrderLinesList_Resize(object sender, EventArgs e)
        {
            foreach (Control c in listPanel.Controls)
            {
                if (c is OrderLineControl || c is OrderLineAssayControl)
                {
                    c.Width = this.Width - 20;
                }
            }
        }

        private void newLineControl_FinishRequest(object sender, EventArgs e)
        {
            if (FinishRequest != null)
                FinishRequest(this, new EventArgs());
        }

        /// <summary>
        /// Handles a row's delete request and DeleteEmptyLines. A line never saved is taken out of
        /// the collection. A saved line is found by its "k" + FakeID key and flagged deleted
        /// together with its media, so the deletion can reach storage. The row's handlers are
        /// detached before it leaves the panel.
        /// </summary>
        private void newLineControl_DeleteLineRequest(object sender, EventArgs e)
        {
            OrderLineControl lc = sender as OrderLineControl;
            OrderLine ol = lc.OrderLine;

            if (ol.IsNew)
                m_Order.Lines.RemoveLine(ol);
            else
            {
                m_Order.Lines["k" + ol.FakeID.ToString()].IsDeleted = true;
                foreach (OrderMedia om in ol.Media)
                    om.IsDeleted = true;
            }

            lc.LineChanged -= new EventHandler(newLineControl_LineChanged);
            lc.NewLineRequest -= new EventHandler(newLineControl_NewLineRequest);
            lc.DeleteLineRequest -= new EventHandler(newLineControl_DeleteLineRequest);
            listPanel.Controls.Remove(lc);
            // Re-decides whether the first row may be deleted: only while more than one undeleted
            // line remains. Example: two lines, one deleted, CountNotDeleted becomes 1, so the
            // remaining row's delete action is turned off.
            if (listPanel.Controls.Count > 0) ((OrderLineControl)listPanel.Controls[0]).SetDeleteAction(m_Order.Lines.CountNotDeleted > 1);
            if (LinesChanged != null)
                LinesChanged(this, new EventArgs());

            // UpdatePrices also calls RefreshTotals, so the totals stop counting the removed line.
            UpdatePrices();

            // Removing a line can change which line carries the correction, so correction lines
            // are processed again.
            RefreshCorrectedLine();

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                UpdateLineNumbers();
        }
        /// <summary>
        /// Numbers rows 1, 2, 3… in panel order. Every control is cast to OrderLineControl, so the
        /// panel must hold only line rows when this runs.
        /// </summary>
        public void UpdateLineNumbers()
        {
            int lineIndex = 1;
            foreach (Control c in listPanel.Controls)
            {                
                ((OrderLineControl)c).SetLineNumber(lineIndex.ToString());
                lineIndex++;
            }
        }
        private void newLineControl_NewLineRequest(object sender, EventArgs e)
        {
            AddNewOrderLine(true);
        }

        /// <summary>
        /// The original row is kept as sender so the host knows which line asked for a weight.
        /// </summary>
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
        /// Central handler for every row's LineChanged. It reprices assay-driven lines, adds
        /// transport lines, refreshes totals and scheduled prices, relabels the correction column,
        /// sets the save flag and raises LinesChanged, in that order.
        /// </summary>
        private void newLineControl_LineChanged(object sender, EventArgs e)
        {
            // An assay row copies its moisture reading into the line's HumidityPercent. A nonzero
            // value reprices the line from the base price list detail as of now.
            if (sender is OrderLineAssayControl)
            {
                (sender as OrderLineAssayControl).OrderLine.HumidityPercent = (sender as OrderLineAssayControl).MoistureContent;
                OrderLine ol = (sender as OrderLineAssayControl).OrderLine;

                if (ol.HumidityPercent != 0)
                {
                    PriceListDetail pld = ol.Product.ProductBasePriceList(ol.Order.Client, ol.Order.Project, ol.Order.Department, DateTime.Now);

                    decimal unitPrice = BOLibrary.PriceToDefaultMU(pld.Value, ol.Product.Unit);
                    decimal spMax = pld.Correction;

                    try
                    {
                        ol.DiscountCorrection = spMax;
                        // The correction from the price list scales the unit price down with
                        // humidity. Example: unit price 10, spMax 14, humidity 10 gives 10 × (14 ×
                        // 90 − 2.443 × 10) / 1400 = 10 × 1235.57 / 1400 ≈ 8.83.
                        ol.ProdUnitPrice =
                            unitPrice *
                            (spMax * (100 - ol.HumidityPercent) - Convert.ToDecimal(2.443) * ol.HumidityPercent) /
                            (spMax * 100);

                            // BaseAmount is the net weight times the discounted product price, so
                            // it follows the new unit price.
                            ol.BaseAmount = ol.Net * ol.ProductDiscountedPrice();
                    }
                    catch { }

                    // Every line row redraws its weighing data, prices and totals, since the assay
                    // has changed the underlying line.
                    foreach (Control c in listPanel.Controls)
                    {
                        if (c is OrderLineControl)
                        {
                            OrderLineControl olc = c as OrderLineControl;
                            olc.RefreshWeighingData();
                            olc.RefreshPrices();
                            olc.RefreshTotals(true);
                        }
                    }
                }
            }
            // Editing a goods line that has a chosen product may add transport lines;
            // RefreshTransportOrderLines decides whether it does.
            if (sender is OrderLineControl && (sender as OrderLineControl).OrderLine.Product.Category == ProductCategory.Goods && !(sender as OrderLineControl).OrderLine.Product.IsNew && m_Order.Lines.Count != 0)
                 RefreshTransportOrderLines();

            // In TruckSight, a goods change reprices rows whose formula id is 100 or more, since
            // their amounts can depend on other lines.
            if (sender is OrderLineControl && (sender as OrderLineControl).OrderLine.Product.Category == ProductCategory.Goods && BOLibrary.CurrentApplication == TelreTiaApps.TruckSight)
            {
                foreach (Control item in listPanel.Controls)
                    if (item is OrderLineControl)
                        if (((item as OrderLineControl).OrderLine.Product.CalcFormulaId >= 100))
                        {
                            (item as OrderLineControl).RefreshPrices();
                            (item as OrderLineControl).RefreshTotals(false);
                        }
            }
            // Totals are recomputed first, then scheduled auto-added lines are repriced against
            // them.
            RefreshTotals();

            RefreshAutoAddedBySchedulePrices();

            // The correction caption follows the sender's product. In WeighingSystem it shows a
            // unit symbol: Unit2 when the product is priced on a set second unit, otherwise Unit.
            // The FDLE report forces "QTY". Because & binds tighter than |, the test reads
            // "non-weight unit, or (Unit2 set and priced on second unit)".
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                if (EDLibrary.UseCorrectionAsPiecesCount || (sender is OrderLineControl && ((sender as OrderLineControl).OrderLine.Product.Unit.Category != (int)UnitCategory.Weight | !(sender as OrderLineControl).OrderLine.Product.Unit2.IsNew & (sender as OrderLineControl).OrderLine.Product.PriceOnSecondUnit)))
                {
                    if (!(sender as OrderLineControl).OrderLine.Product.Unit2.IsNew & (sender as OrderLineControl).OrderLine.Product.PriceOnSecondUnit)
                        lblCorr.Text = (sender as OrderLineControl).OrderLine.Product.Unit2.Symbol;
                    else
                        lblCorr.Text = (sender as OrderLineControl).OrderLine.Product.Unit.Symbol;

                    if (EDLibrary.PrintFDLEReport)
                        lblCorr.Text = "QTY";
                }
                else
                {
                    if (!EDLibrary.UseNTEP)
                        lblCorr.Text = Properties.Resources.Corr;
                    else
                        lblCorr.Visible = false;
                }

                // A chosen unit of category 1 or 2 replaces the caption with that unit's symbol,
                // unless NTEP is on.
                if (!EDLibrary.UseNTEP && BOLibrary.ChooseUnit && (((sender as OrderLineControl).OrderLine.ChosenUnit.Category == 1) || (((sender as OrderLineControl).OrderLine.ChosenUnit.Category==2))))
                {
                    Unit unit = new Unit();
                    Unit newUnit = (sender as OrderLineControl).OrderLine.ChosenUnit;
                    unit = newUnit;
                    lblCorr.Text = unit.Symbol;  
                }
            }
            else if (EDLibrary.UseCorrectionAsPiecesCount || (sender is OrderLineControl && ((sender as OrderLineControl).OrderLine.Product.Unit.Category != (int)UnitCategory.Weight | !(sender as OrderLineControl).OrderLine.Product.Unit2.IsNew & (sender as OrderLineControl).OrderLine.Product.PriceOnSecondUnit)))
                lblCorr.Text = Properties.Resources.CountOrVolume;
            else if (EDLibrary.UseCorrectionAsSupplyWeight)
                lblCorr.Text = Properties.Resources.SupplyWeight;
            else
                lblCorr.Text = Properties.Resources.Corr;

            // Only line rows can ask to be saved; assay rows never set the flag.
            if (sender is OrderLineControl && (sender as OrderLineControl).GoodToSave)
               m_SaveMe = true;

            if (LinesChanged != null)
                LinesChanged(this, new EventArgs());
        }

        /// <summary>
        /// Messages from assay rows are passed on with this control as sender.
        /// </summary>
        private void lineAssayControl_ShowMessage(object sender, MessageEventArgs e)
        {
            if (ShowMessage != null)
                ShowMessage(this, e);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddNewOrderLine(true);
        }

        /// <summary>
        /// Removes rows last to first so the indexes still to be visited do not shift, and disposes
        /// each one. The order's lines are left untouched.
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
        /// Two backward passes. The first removes auto-added lines from the order: saved ones are
        /// deleted with Delete(true) before leaving the collection, unsaved ones are just removed.
        /// The second removes the matching rows; these still hold their OrderLine objects, so the
        /// test works after the first pass. Every panel control is treated as an OrderLineControl.
        /// </summary>
        public void ClearAutoAddLinesControls()
        {
            listPanel.SuspendLayout();
            for (int i = m_Order.Lines.Count - 1; i >= 0; i--)
                if (m_Order.Lines[i].Product.AutoAddProduct || m_Order.Lines[i].AddProduct)
                {
                    if (!m_Order.Lines[i].IsNew)
                        m_Order.Lines[i].Delete(true);
                    m_Order.Lines.RemoveLine(m_Order.Lines[i]);
                }

            for (int i = listPanel.Controls.Count - 1; i >= 0; i--)
                {
                Control c = listPanel.Controls[i];
                if (!((c as OrderLineControl).OrderLine.Product.AutoAddProduct || (c as OrderLineControl).OrderLine.AddProduct))
                    continue;
                listPanel.Controls.Remove(c);
                c.Dispose();
            }
            listPanel.ResumeLayout();
            tabIndex = 0;
        }

        /// <summary>
        /// Adds rows for lines that have none. Lines already shown keep their rows, because
        /// OrderLineToList reuses them, so calling this without clearing first does not duplicate
        /// line rows. Returns quietly when no order is set.
        /// </summary>
        public void RefreshOrderLines()
        {
            if (m_Order == null)
                return;

            tabIndex = 0;

            listPanel.SuspendLayout();

            foreach (OrderLine ol in m_Order.Lines)
                OrderLineToList(ol);

            listPanel.ResumeLayout();

            RefreshTotals();

            // Moisture and rejected columns exist only for sunflower departments. Their positions
            // then depend on whether prices are shown.
            lblMoisture.Visible = lblRejected.Visible = (m_Order.Department.SpecialType == SpecialTypes.SunFlower);

            if ((m_Order.Department.SpecialType == SpecialTypes.SunFlower) && (!EDLibrary.ShowPrices))
            {
                lblRejected.Left = lblWh1.Left - 184;
                lblMoisture.Left = lblWh1.Left - 128;
            }
            else if ((m_Order.Department.SpecialType == SpecialTypes.SunFlower) && (EDLibrary.ShowPrices))
            {
                lblUnitPrice.Left = lblRejected.Left - 144;
                lblDiscount.Left = lblRejected.Left - 80;
            }
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                UpdateLineNumbers();
            }
        }

        /// <summary>
        /// Fills the totals strip. DFD orders show amounts negated, for example a total net price
        /// of 150 is shown as -150. Which boxes show which amounts depends on application, cash
        /// machine use and business type.
        /// </summary>
        private void RefreshTotals()
        {
            txtTotalVAT.Text = (m_Order.Lines.TotalVAT() * (m_Order.DFD ? -1 : 1)).ToString();

            // With a cash machine, the cash amounts are rounded to whole units away from zero
            // (12.5 becomes 13, 12.49 becomes 12). For scrap centers the three price boxes are
            // reused as cash, check, and cash plus check. UpdateTotalsForScrap must run first to
            // fill AmountPaidCash and AmountPaidCheck. These branches do not negate for DFD.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && EDLibrary.UseCashMachine)
            {

				if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.ScrapCenter)
				{
					m_Order.UpdateTotalsForScrap();
					txtTotalNetPrice.Text = Math.Round(m_Order.AmountPaidCash, MidpointRounding.AwayFromZero).ToString();
					txtTotalVAT.Text = m_Order.AmountPaidCheck.ToString();
					txtTotalInclVAT.Text = (Math.Round(m_Order.AmountPaidCash, MidpointRounding.AwayFromZero) + m_Order.AmountPaidCheck).ToString();
				}
				else
				{
					txtTotalNetPrice.Text = Math.Round(m_Order.Lines.TotalNetPrice(), MidpointRounding.AwayFromZero).ToString();
					txtTotalInclVAT.Text = Math.Round(m_Order.Lines.TotalOrder(), MidpointRounding.AwayFromZero).ToString();
				}
            }
			else if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.ScrapCenter)
			{
				m_Order.UpdateTotalsForScrap();
				txtTotalNetPrice.Text = m_Order.AmountPaidCash.ToString();
				txtTotalVAT.Text = m_Order.AmountPaidCheck.ToString();
				txtTotalInclVAT.Text = m_Order.Lines.TotalOrder().ToString();
			}
			else if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Agriculture)
			{
				txtTotalNetPrice.Text = (m_Order.Lines.TotalNetPrice() * (m_Order.DFD ? -1 : 1)).ToString();
				txtTotalVAT.Text = (m_Order.Lines.TotalVAT() * (m_Order.DFD ? -1 : 1)).ToString();
				txtTotalInclVAT.Text = (m_Order.Lines.TotalOrder() * (m_Order.DFD ? -1 : 1)).ToString();
			}
			else
			{
				txtTotalNetPrice.Text = (m_Order.Lines.TotalNetPrice() * (m_Order.DFD ? -1 : 1)).ToString();
				txtTotalInclVAT.Text = (m_Order.Lines.TotalOrder() * (m_Order.DFD ? -1 : 1)).ToString();
			}
			

            // Converts the total net from the default MU into six units. The factors are picked by
            // CurrentMU.ID, and the ShowWeight2UnitsUnit setting decides which result goes into
            // txtTotalGross. Example: with ID 2 and 500, lb = 500 × 2.20462 = 1102.31 and tonn =
            // 0.5. An unlisted ID leaves all six at zero, and an unlisted unit name leaves the box
            // unchanged.
            if (EDLibrary.ShowWeight2Units)
            {
                decimal w1Unit = BOLibrary.WeightFromDefaultMU(m_Order.Lines.TotalNet());

                decimal kg = 0.0M;
                decimal g = 0.0M;
                decimal lb = 0.0M;
                decimal oz = 0.0M;
                decimal ton = 0.0M;
                decimal tonn = 0.0M;
                
                switch (BOLibrary.CurrentMU.ID)
                {
                    case 1:
                        kg = w1Unit * 1000M;
                        g = w1Unit * 1000000M;
                        lb = w1Unit * 2204.62M;
                        oz = w1Unit * 35274M;
                        ton = w1Unit * 1.10231M;
                        tonn = w1Unit * 1M;
                        break;
                    case 2:
                        kg = w1Unit;
                        g = w1Unit * 1000M;
                        lb = w1Unit * 2.20462M;
                        oz = w1Unit * 35.274M;
                        ton = w1Unit / 907M;
                        tonn = w1Unit / 1000M;
                        break;
                    case 3:
                        kg = w1Unit / 1000M;
                        g = w1Unit;
                        lb = w1Unit / 454M;
                        oz = w1Unit / 28.35M;
                        ton = w1Unit / 907185M;
                        tonn = w1Unit * 0.000001M;
                        break;
                    case 8:
                        kg = w1Unit * 0.453592M;
                        g = w1Unit * 453.592M ;
                        lb = w1Unit;
                        oz = w1Unit * 16;
                        ton = w1Unit / 2000M;
                        tonn = w1Unit / 2204.6M;
                        break;
                    case 9:
                        kg = w1Unit / 35.274M;
                        g = w1Unit * 28.3495M;
                        lb = w1Unit / 16M;
                        oz = w1Unit;
                        ton = w1Unit / 32000;
                        tonn = w1Unit / 35274;
                        break;
                    case 12:
                        kg = w1Unit * 907.185M;
                        g = w1Unit * 907185M;
                        lb = w1Unit * 2000;
                        oz = w1Unit * 32000;
                        ton = w1Unit;
                        tonn = w1Unit * 0.907185M;
                        break;
                    case 13:
                        kg = w1Unit*1000;
                        g = w1Unit * 1000000M;
                        lb = w1Unit * 2204.62M;
                        oz = w1Unit * 35274M;
                        ton = w1Unit * 1.10231M;
                        tonn = w1Unit;
                        break;

                }

                switch (EDLibrary.ShowWeight2UnitsUnit)
                {
                    case "Kilogram":
                        txtTotalGross.Text = String.Format("{0:0.0##}", kg.ToString());
                        break;
                    case "Gram":
                        txtTotalGross.Text = String.Format("{0:0.0##}", g.ToString());
                        break;
                    case "Pound":
                        txtTotalGross.Text = String.Format("{0:0.0##}", lb.ToString());
                        break;
                    case "Ounce":
                        txtTotalGross.Text = String.Format("{0:0.0##}", oz.ToString());
                        break;
                    case "Ton (US)":
                        txtTotalGross.Text = String.Format("{0:0.0##}", ton.ToString());
                        break;
                    case "Tonn":
                        txtTotalGross.Text = String.Format("{0:0.0##}", tonn.ToString());
                        break;
                }
            }

            // Tare is shown as gross minus net, converted from the default MU. Example: gross
            // 12000 and net 9000 give a tare of 3000 before conversion.
            txtTotalNet.Text = BOLibrary.WeightFromDefaultMU(m_Order.Lines.TotalNet()).ToString();
            txtTotalTare.Text = BOLibrary.WeightFromDefaultMU(m_Order.Lines.TotalBrut() - m_Order.Lines.TotalNet()).ToString();
            // With advanced transport the gross box shows the true gross, overwriting any
            // second-unit value written above.
            if(EDLibrary.UseAdvancedTransport)
                txtTotalGross.Text = BOLibrary.WeightFromDefaultMU(m_Order.Lines.TotalBrut()).ToString();

            // Transport is the total of lines whose product category is Transport, negated for DFD
            // like the other amounts.
            txtTransportPrice.Text = (m_Order.Lines.TotalOnCategory(ProductCategory.Transport) * (m_Order.DFD ? -1 : 1)).ToString();

            txtCostPrice.Text = (m_Order.Lines.TotalCostPrice() * (m_Order.DFD ? -1 : 1)).ToString();
        }

        /// <summary>
        /// When the price override is on, it checks whether the visible rows agree with the
        /// client's Payment flag. On a mismatch either way, it updates the override and rebuilds
        /// all rows. It then places the weighing captions against lblPrice. Example without prices:
        /// lblPrice at 641 and width 67 with lblNet width 52 gives lblNet at 641 + 67 − 2 − 52 =
        /// 654.
        /// </summary>
        internal void RefreshLayoutPrices()
        {
            if (EDLibrary.ShowPricesOverride && listPanel.Controls.Count > 0)
            {
                bool pricesShown = false;
                foreach (Control c in listPanel.Controls)
                    if (c is OrderLineControl)
                        if ((c as OrderLineControl).PricesShown)
                        {
                            pricesShown = true;
                            break;
                        }

                if ((pricesShown && !m_Order.Client.Payment) | (!pricesShown && m_Order.Client.Payment))
                {
                    EDLibrary.ShowPricesOverrideOnOrder = m_Order.Client.Payment;
                    ClearOrderLinesControls();
                    RefreshOrderLines();
                }
            }

            if (EDLibrary.ShowPrices | EDLibrary.ShowPricesOverrideOnOrder)
            {
                lblNet.Left = lblPrice.Left - 96;
                lblCorr.Left = lblNet.Left - 55;
                lblWh2.Left = lblCorr.Left - 55;
                lblWh1.Left = lblWh2.Left - 52;
            }
            else
            {
                lblNet.Left = lblPrice.Left + lblPrice.Width - 2 - lblNet.Width;
                lblCorr.Left = lblNet.Left - 50;
                lblWh2.Left = lblCorr.Left - 50;
                lblWh1.Left = lblWh2.Left - 50;
            }
        }

        // Adds a new order line
        private void OrderLineToList(OrderLine line)
        {
            // Deleted lines stay in the collection but never get a row.
            if (line.IsDeleted) 
                return;

            // Builds and wires a new row when the line has none.
            OrderLineControl olControl = GetLineControl(line);

            // Only new rows are sized, numbered for tabbing and added. Existing rows keep their
            // place and tab index.
            if (!listPanel.Controls.Contains(olControl))
            {
                listPanel.SuspendLayout();

                olControl.Width = listPanel.Width - 20;
                olControl.TabIndex = tabIndex++;
                olControl.RefreshLayout();
                listPanel.Controls.Add(olControl);
            }
            // Assay rows appear for sunflower departments in the laboratory application, or when
            // samples are made and the order is finished. Both sides of | and & are evaluated.
            if (m_Order.Department.SpecialType == SpecialTypes.SunFlower && (EDLibrary.CurrentApplication == TelreTiaApplications.TelreTiaLaboratory | (EDLibrary.MakeSamples & m_Order.Status == OrderStatuses.Finished)))
            {
                OrderLineAssayControl assayControl1 = GetLineAssayControl(line, 1);
                assayControl1.Width = listPanel.Width - 20;
                assayControl1.TabIndex = tabIndex++;
                assayControl1.RefreshLayout();
                listPanel.Controls.Add(assayControl1);

                // Further assay rows follow assay 1 until one of them is valid.
                GetValidAssayRecursive(assayControl1, line, 2);
            }

            listPanel.ResumeLayout();
        }

        /// <summary>
        /// Keeps adding assay rows, numbered upward, while the previous one is invalid, and stops
        /// at the first valid one. Example: assays 1 and 2 invalid and assay 3 valid give three
        /// rows. The recursion is one level deep per invalid assay. On stopping, the valid row gets
        /// focus only for the first weighing line.
        /// </summary>
        private void GetValidAssayRecursive(OrderLineAssayControl compareWith, OrderLine line, int currentAssay)
        {
            if (!compareWith.IsValidAssay)
            {
                OrderLineAssayControl assayControlX = GetLineAssayControl(line, currentAssay);
                assayControlX.Width = listPanel.Width - 20;
                assayControlX.TabIndex = tabIndex++;
                assayControlX.RefreshLayout();
                listPanel.Controls.Add(assayControlX);

                currentAssay++;

                GetValidAssayRecursive(assayControlX, line, currentAssay);
            }
            else
            {
                if(line.WheighingNo == 1)
                    compareWith.Focus();
            }
        }

        /// <summary>
        /// Finds an existing assay row by line reference and assay number. Otherwise it returns a
        /// new, wired row that is not yet in the panel; the caller adds it.
        /// </summary>
        private OrderLineAssayControl GetLineAssayControl(OrderLine line, int assayNo)
        {
            OrderLineAssayControl assayControl = null;
            foreach (Control c in listPanel.Controls)
            {
                if (!(c is OrderLineAssayControl))
                    continue;

                assayControl = c as OrderLineAssayControl;
                if (assayControl.OrderLine == line)
                    if (assayControl.AssayNo == assayNo)
                        return assayControl;
            }
            return NewLineAssayControl(line, assayNo);
        }
        /// <summary>
        /// Rows are matched to lines by reference, not by ID, so a copied line object would get a
        /// row of its own.
        /// </summary>
        private OrderLineControl GetLineControl(OrderLine line)
        {
            OrderLineControl olControl = null;
            foreach (Control c in listPanel.Controls)
            {
                if (!(c is OrderLineControl))
                    continue;

                olControl = c as OrderLineControl;
                if (olControl.OrderLine == line)
                    return olControl;
            }
            return NewLineControl(line);
        }

        /// <summary>
        /// Assay rows are not wired for new-line or delete requests, so they cannot add or remove
        /// lines.
        /// </summary>
        private OrderLineAssayControl NewLineAssayControl(OrderLine line, int assayNo)
        {
            OrderLineAssayControl assayControl = new OrderLineAssayControl();

            assayControl.AssayNo = assayNo;

            assayControl.OrderLine = line;
            assayControl.LineChanged += new EventHandler(newLineControl_LineChanged);
            assayControl.FinishRequest += new EventHandler(newLineControl_FinishRequest);
            assayControl.WeightRequest += new EventHandler(newLineControl_WeightRequest);
            assayControl.ShowMessage += new MessageEventHandler(lineAssayControl_ShowMessage);
            return assayControl;
        }
        /// <summary>
        /// The line is pointed at m_Order before it is handed to the row, so every line shown
        /// belongs to the current order.
        /// </summary>
        private OrderLineControl NewLineControl(OrderLine line)
        {
            OrderLineControl lineControl = new OrderLineControl();
            line.Order = m_Order;
            lineControl.OrderLine = line;
            lineControl.LineChanged += new EventHandler(newLineControl_LineChanged);
            lineControl.NewLineRequest += new EventHandler(newLineControl_NewLineRequest);
            lineControl.DeleteLineRequest += new EventHandler(newLineControl_DeleteLineRequest);
            lineControl.FinishRequest += new EventHandler(newLineControl_FinishRequest);
            lineControl.WeightRequest += new EventHandler(newLineControl_WeightRequest);
            lineControl.DepartmentChanged += new EventHandler(newLineControl_DepartmentChanged);
            lineControl.LineProductChanged += new EventHandler(newLineControl_LineProductChanged);
            // Rows created while the control is read-only start disabled, matching rows that
            // already existed.
            if(m_ControlIsReadOnly)
                lineControl.DisableInputControls(true);
            return lineControl;
        }
        
        /// <summary>
        /// Applies a vehicle tare to the first row, which is expected to be a line row. It applies
        /// when that line has no first weighing time yet. With combined vehicle and container tares
        /// in WeighingSystem, it applies anyway and stamps the first weighing time with now.
        /// </summary>
        internal void SetVehicleTara(decimal tara)
        {
            OrderLine firstOrderLine = (listPanel.Controls[0] as OrderLineControl).OrderLine;

            if (firstOrderLine.S1_Datetime == DateTime.MinValue)
                (listPanel.Controls[0] as OrderLineControl).SetTara(tara);
            else if (BOLibrary.CombineVehicleContainerTares && EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                (listPanel.Controls[0] as OrderLineControl).SetTara(tara);
                firstOrderLine.S1_Datetime = System.DateTime.Now;
            }
        }
        /// <summary>
        /// Does nothing on an empty panel. Otherwise the tare goes to the first row when that line
        /// is unweighed, counted by pieces, or in WeighingSystem, and only while its M3stk count is
        /// zero.
        /// </summary>
        internal void SetVehicleTara(VehicleWeight tara)
        {
            if (listPanel.Controls.Count == 0)
                return;
            OrderLine firstOrderLine = (listPanel.Controls[0] as OrderLineControl).OrderLine;

            if (firstOrderLine.S1_Datetime == DateTime.MinValue || firstOrderLine.Product.Unit.Category == (int)UnitCategory.Count || EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                if (firstOrderLine.M3stk == 0)
                    (listPanel.Controls[0] as OrderLineControl).SetTara(tara);
        }

        internal void ClearTara()
        {
            (listPanel.Controls[0] as OrderLineControl).ClearTara();
        }

        /// <summary>
        /// Adds a blank goods line with the given product already set. The last panel control gets
        /// focus, the first row's delete action is re-decided, and LinesChanged is raised after
        /// layout resumes.
        /// </summary>
        public void AddNewOrderLine(bool focusOnNewLine, Product product)
        {
            this.SuspendLayout();
            OrderLine line = NewProductOrderLine();
            OrderLineToList(line);

            GetLineControl(line).SetProduct(product);
            GetLineControl(line).RefreshLayout();
            listPanel.Controls[listPanel.Controls.Count - 1].Focus();
            (listPanel.Controls[0] as OrderLineControl).SetDeleteAction(m_Order.Lines.CountNotDeleted > 1);
            if (EDLibrary.SaveTicketWithNewLineItem)
              m_SaveMe  = true;
            this.ResumeLayout();

            if (LinesChanged != null)
                LinesChanged(this, new EventArgs());

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                UpdateLineNumbers();
        }
        /// <summary>
        /// Same as the overload above, without presetting a product.
        /// </summary>
        public void AddNewOrderLine(bool focusOnNewLine)
        {
            this.SuspendLayout();
            OrderLine line = NewProductOrderLine();
            OrderLineToList(line);
            GetLineControl(line).RefreshLayout();
            listPanel.Controls[listPanel.Controls.Count - 1].Focus();
            (listPanel.Controls[0] as OrderLineControl).SetDeleteAction(m_Order.Lines.CountNotDeleted > 1);

            if (EDLibrary.SaveTicketWithNewLineItem)
                m_SaveMe = true; 
            this.ResumeLayout();

            if (LinesChanged != null)
                LinesChanged(this, new EventArgs());

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                UpdateLineNumbers();
        }

        /// <summary>
        /// Adds one transport line for each auto-add product. The guard returns unless the zone
        /// distance is a number, or ExternalOrdersAdvanced is on. It expects at least one undeleted
        /// goods line, because that line's product is read below.
        /// </summary>
        public void RefreshTransportOrderLines()
        {
            if ((String.IsNullOrEmpty(m_Order.ZoneKm) | !EDLibrary.IsNumericFromInvariant(m_Order.ZoneKm)) && !BOLibrary.ExternalOrdersAdvanced)
                return;

            // could be more than one - either by mistake or the newest version
            OrderLine line = null;
            // The last undeleted goods line in collection order is kept. The flag records any
            // non-goods line that was auto-added or marked AddProduct, which blocks adding more
            // transport lines.
            bool goodsOtherThanTransportExists = false;
            foreach (OrderLine ol in m_Order.Lines)
            {
                if (ol.IsDeleted)
                    continue;
                else if (ol.Product.Category == ProductCategory.Goods)
                    line = ol;
                else if (ol.Product.Category != ProductCategory.Goods && (ol.Product.AutoAddProduct || ol.AddProduct))
                    goodsOtherThanTransportExists = true;
            }

            // Auto-add products are read from the database, limited to the current company unless
            // products or data are shared. The order's project transport products are then
            // appended.
            GenericCollection transportProductCollection = new GenericCollection("Products");
            transportProductCollection.Criteria = "RecordDeleted = 0 AND AutoAddProduct = 1";
            if (!EDLibrary.ShareDataBetweenCompanies & !EDLibrary.ShareProductsBetweenCompanies)
                transportProductCollection.Criteria += " AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
            transportProductCollection.ReadCollection();

            GenericCollection transportFromProjects = m_Order.GetTransportFromProjects();
            foreach (Product p in transportFromProjects)
            {
                 transportProductCollection.Add(p);
            }

            // Because | binds tighter than &&, ExternalOrdersAdvanced only replaces the nonzero
            // ZoneKm test. The vehicle group still has to allow transport, a goods product must be
            // chosen, and no auto-added non-goods line may exist.
            if (m_Order.Vehicle.VehicleGroup.Transport && !line.Product.IsNew && !goodsOtherThanTransportExists && (!String.IsNullOrEmpty(m_Order.ZoneKm) && m_Order.ZoneKm != "0") | BOLibrary.ExternalOrdersAdvanced)
            {
                listPanel.SuspendLayout();
                foreach (Product transportProduct in transportProductCollection)
                {
                    OrderLine transportOrderLine = NewTransportOrderLine(transportProduct);
                    OrderLineToList(transportOrderLine);
                    OrderLineControl olc1 = GetLineControl(transportOrderLine);
                    olc1.RefreshTransportAndServiceData();
                }

                listPanel.ResumeLayout();
            }

			// Project prices are copied onto matching lines' products and IsDirty is cleared, so
			// the copied prices do not mark the product as edited.
			foreach (Product p in transportFromProjects)
			{
				foreach (OrderLine line2 in m_Order.Lines)
				{
					if (!line2.IsDeleted && line2.Product.ID == p.ID)
					{
						line2.Product.UnitPrice = p.UnitPrice;
						line2.Product.FixedPrice = p.FixedPrice;
						line2.Product.IsDirty = false;
					}
				}
			}

            foreach (Control c in listPanel.Controls)
            {
                if (c is OrderLineControl)
                {
                    (c as OrderLineControl).RefreshTransportAndServiceData();
                }
            }
        }

        /// <summary>
        /// Adds one line for each product scheduled for now. It returns when nothing is scheduled,
        /// or when any line already has a scheduled product, so the scheduled lines are added at
        /// most once per order.
        /// </summary>
        public void RefreshAutoAddByScheduleOrderLines()
        {
            GenericCollection automaticProducts = m_Order.GetAutoAddScheduledProducts(DateTime.Now);
            
            if (automaticProducts.CountElements == 0)
                return;

            //special case that should not happen, but happened...
            foreach (OrderLine ol in m_Order.Lines)
                if (ol.Product.AutoAddBySchedule)
                    return;

            listPanel.SuspendLayout();
            foreach (Product product in automaticProducts)
            {
                OrderLine scheduledLine = NewAutoAddByScheduleOrderLine(product);
                OrderLineToList(scheduledLine);
                OrderLineControl olc = GetLineControl(scheduledLine);
                olc.RefreshWeighingData();
            }
            UpdateLineNumbers();
            listPanel.ResumeLayout();
        }

        private void RefreshAutoAddedBySchedulePrices()
        {
            foreach (Control c in listPanel.Controls)
            {
                if (c is OrderLineControl)
                {
                    (c as OrderLineControl).RefreshAutoAddedBySchedulePrices();
                }
            }
        }

        /// <summary>
        /// Creates a blank goods line and adds it to the order. The first weight is zero for
        /// WeighingSystem scrap centers; otherwise it is the previous line's weight. It is left
        /// unset only for a later weighing in a LivingAnimals department that uses correction
        /// lines. The order is marked dirty.
        /// </summary>
        private OrderLine NewProductOrderLine()
        {
            OrderLine line = new OrderLine();
            line.Order = Order;
            line.Category = ProductCategory.Goods;
            line.WheighingNo = m_Order.Lines.GetNextWheighingNo();
            if (line.Category == ProductCategory.Goods)
            {
                if (line.WheighingNo == 1 || !EDLibrary.UseCorrectionLines || !(line.Order.Department.BusinessType == BusinessTypes.LivingAnimals))
				{
					if(EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.ScrapCenter)
						line.S1_Weight = 0;
					else
						line.S1_Weight = m_Order.Lines.GetPreviousWeight();
				}

                line.S1_Datetime = System.DateTime.Now;
            }
            line.CalcFormula = 0;
            line.Product = null;

            m_Order.Lines.AddLine(line);

            m_Order.IsDirty = true;
            return line;
        }

        /// <summary>
        /// Builds a finished transport line: both weighing times are now, the price comes from the
        /// base price list in the default MU, and a price list discount applies when its list is
        /// not deleted. Percent discounts stay percent; any other type becomes fixed. AddProduct
        /// marks it for ClearAutoAddLinesControls.
        /// </summary>
        private OrderLine NewTransportOrderLine(Product product)
        {
            OrderLine line = new OrderLine();
            line.Order = Order;
            line.Product = product;
            line.Category = product.Category;
            line.WheighingNo = m_Order.Lines.GetNextWheighingNo();
            if (line.Category == ProductCategory.Goods)
                line.S1_Weight = m_Order.Lines.GetPreviousWeight();
            line.CalcFormula = product.CalcFormulaId;
            line.S1_Datetime = line.S2_Datetime = System.DateTime.Now;
            line.VATPercent = product.VATPercent;
            if (BOLibrary.CurrentApplication == TelreTiaApps.TruckSight)
                line.ProdUnitPrice = BOLibrary.TryPriceToDefaultMU(line.Product.ProductBasePrice(line.Order.Client, line.Order.Project, line.Order.Department, DateTime.Now), line.Product.Unit);
            else
                line.ProdUnitPrice = BOLibrary.PriceToDefaultMU(line.Product.ProductBasePrice(line.Order.Client, line.Order.Project, line.Order.Department, DateTime.Now), line.Product.Unit);
            line.AddProduct = true;

            #region specialDiscounts
            PriceListDetail priceLine = product.ProductPriceList(Order.Client, Order.Project, Order.Department, DateTime.Now);
            if (!priceLine.PriceList.IsDeleted)
            {
                line.DiscountValue = priceLine.Value;
                line.DiscountType = priceLine.Type == DiscountType.Percent ? DiscountType.Percent : DiscountType.Fixed;
            }
            #endregion

            m_Order.Lines.AddLine(line);

            m_Order.IsDirty = true;
            return line;
        }

        /// <summary>
        /// Builds a single-weighing scheduled line. Example with a base price of 100: a 10 percent
        /// discount keeps 100 and DiscountValue 10, and a fixed 5 keeps 100 with 5 converted to the
        /// default MU. Any other type folds the discount into the price (95) with DiscountValue 0.
        /// </summary>
        private OrderLine NewAutoAddByScheduleOrderLine(Product scheduledProduct)
        {
            OrderLine line = new OrderLine();
            line.Order = Order;
            line.Product = scheduledProduct;
            line.Direction = 1;
            line.ProductDirection = 1;

            decimal prodUnitPrice = BOLibrary.PriceToDefaultMU(line.Product.ProductBasePrice(m_Order.Client, m_Order.Project, m_Order.Department, DateTime.Now), line.Product.Unit);
            PriceListDetail pld = line.Product.ProductPriceList(m_Order.Client, m_Order.Project, m_Order.Department, DateTime.Now);

            // get unit price with discount
            decimal unitPrice =0;
            if (pld.Type == DiscountType.Percent)
            {
                line.ProdUnitPrice = prodUnitPrice;
                line.DiscountValue = pld.Value;
                unitPrice = prodUnitPrice - prodUnitPrice * pld.Value / 100; 
            }
            else if (pld.Type == DiscountType.Fixed)
            {
                line.ProdUnitPrice = prodUnitPrice;
                line.DiscountValue = BOLibrary.PriceToDefaultMU(pld.Value, line.Product.Unit);
                unitPrice = prodUnitPrice - pld.Value;
            }
            else
            {
                line.ProdUnitPrice = prodUnitPrice - pld.Value;
                line.DiscountValue = 0.0M;
                unitPrice = prodUnitPrice - pld.Value;
            }            

            line.DiscountType = pld.Type;

            // Goods measured by weight take as weight the order's TotalNet(1), and BaseAmount is
            // price times that weight. Everything else counts as one piece, priced once.
            if (scheduledProduct.Unit.Category == (int)UnitCategory.Weight && (scheduledProduct.Category == ProductCategory.Goods))
            {
                line.S2_Weight = 0;
                line.S1_Weight = m_Order.Lines.TotalNet(1);
                line.BaseAmount = line.ProdUnitPrice * line.S1_Weight;
                                
            }
            else
            {
                line.M3stk = 1;
                line.BaseAmount = line.ProdUnitPrice;
            }

            line.WheighingNo = m_Order.Lines.GetNextWheighingNo();
            line.TypeOfWeighing = TelreTia.Common.BusinessObjects.WeighingType.Single;
            // VAT rate precedence: a tax-exempt project gives 0; a tax-exempt client gives the
            // project rate if nonzero, else 0; otherwise a nonzero project rate, then a nonzero
            // client rate, then the product rate. Example: project 0 and client 19 give 19.
            if (line.Order.Project.TaxExempt)
                line.VATPercent = 0;
            else if (line.Order.Client.TaxExempt)
            {
                if (line.Order.Project.VATPercent != 0)
                    line.VATPercent = line.Order.Project.VATPercent;
                else
                    line.VATPercent = 0;
            }
            else if (line.Order.Project.VATPercent != 0)
                line.VATPercent = line.Order.Project.VATPercent;
            else if (line.Order.Client.VATPercent != 0)
                line.VATPercent = line.Order.Client.VATPercent;
            else
                line.VATPercent = line.Product.VATPercent;

            line.Category = scheduledProduct.Category;
            line.CalcFormula = scheduledProduct.CalcFormulaId;
            line.S1_Datetime = line.S2_Datetime = System.DateTime.Now;
            line.AddProduct = true;

            m_Order.Lines.AddLine(line);
            m_Order.IsDirty = true;
            return line;
        }

        /// <summary>
        /// Each line is re-linked to the current order before its row recomputes prices, so prices
        /// use the current client and project.
        /// </summary>
        internal void UpdateLinePrices()
        {
            foreach (Control c in listPanel.Controls)
            {
                if (c is OrderLineControl)
                {
                    (c as OrderLineControl).OrderLine.Order = Order;
                    (c as OrderLineControl).UpdateLinePrices();
                }
            }
        }

        /// <summary>
        /// Stores the pricing methods on the order, passes them to every line row, then refreshes
        /// rows without clearing them, so totals are recomputed.
        /// </summary>
        public void RefreshPriceManager(PricingMethod[] array, bool refreshPrice)
        {
            Order.PriceStructure = array;

            foreach (Control c in listPanel.Controls)
            {
                if (c is OrderLineControl)
                {
                    (c as OrderLineControl).RefreshPriceManager(array, refreshPrice);
                }
            }

            RefreshOrderLines();
        }
        /// <summary>
        /// The flag is stored so that later rows are created disabled too. Existing line rows also
        /// drop out of the tab order.
        /// </summary>
        internal void DisableInputControls(bool disabled)
        {
            m_ControlIsReadOnly = disabled;
            btnAdd.Enabled = !disabled;
            btnInOut.Enabled = !disabled;
            foreach (Control c in listPanel.Controls)
            {
                if (c is OrderLineControl)
                {
                    OrderLineControl olc = c as OrderLineControl;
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
        /// After the rows reload their products, UpdatePrices redoes price visibility and totals.
        /// </summary>
        internal void RefreshProducts(bool updateProduct)
        {
            foreach (Control c in listPanel.Controls)
            {
                if (c is OrderLineControl)
                {
                    OrderLineControl olc = c as OrderLineControl;
                    olc.RefreshProduct(updateProduct);
                }
            }

            UpdatePrices();
        }

        /// <summary>
        /// Goes backwards because the delete handler removes the row from the panel. Rows with no
        /// chosen product go through the same path as a user delete.
        /// </summary>
        internal void DeleteEmptyLines()
        {
            for (int i = listPanel.Controls.Count - 1; i >= 0; --i)
            {
                if (listPanel.Controls[i] is OrderLineControl)
                {
                    OrderLineControl olc = (OrderLineControl)listPanel.Controls[i];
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
        /// Focuses the second weighing of the last goods row in panel order. Nothing happens if
        /// there is none.
        /// </summary>
        internal void SetFocusOnLastLineSecondWeighing()
        {
            OrderLineControl olc = null;
            foreach (Control c in listPanel.Controls)
            {
                if (c is OrderLineControl && (c as OrderLineControl).OrderLine.Product.Category == ProductCategory.Goods)
                    olc = c as OrderLineControl;
            }
            if (olc != null)
                olc.SetFocusOnSecondWeighing();
        }

        internal void RefreshWeighingData()
        {
            foreach (Control c in listPanel.Controls)
            {
                if (c is OrderLineControl)
                    (c as OrderLineControl).RefreshWeighingData();
            }
        }

        internal void UpdateSingleWeightLines()
        {
            foreach (Control c in listPanel.Controls)
            {
                if (c is OrderLineControl)
                    (c as OrderLineControl).UpdateSingleWeightControls();
            }
        }

        /// <summary>
        /// Runs only when correction lines are on or the department keeps living animals; the
        /// single &amp; evaluates both flags. Only rows for the first weighing are refreshed after
        /// the collection recomputes its correction lines.
        /// </summary>
        internal void RefreshCorrectedLine()
        {
            if (!EDLibrary.UseCorrectionLines & !(m_Order.Department.BusinessType == BusinessTypes.LivingAnimals))
                return;

            m_Order.Lines.ProcessCorrectionLines();
            foreach (Control c in listPanel.Controls)
            {
                if (c is OrderLineControl && (c as OrderLineControl).OrderLine.WheighingNo == 1)
                    (c as OrderLineControl).RefreshCorrectedLine();
            }
        }
        #endregion

        #region IUICustomize implementation
        public event MessageEventHandler ShowMessage;

        /// <summary>
        /// Every control in the panel must implement IUICustomize, because each is cast and called.
        /// The captions depend on application, unit settings and the first line's product.
        /// </summary>
        public void UpdateLanguage()
        {
            foreach (Control c in listPanel.Controls)
            {
                (c as IUICustomize).UpdateLanguage();
            }

            lblUnitPrice.Text = Properties.Resources.UnitPrice;
            if(BOLibrary.UseProductUnitPriceUnit || BOLibrary.ChooseUnit)
                lblUnitPrice.Text = "Unit Price";
            else if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.DiplayUnitPriceUnit.Name != BOLibrary.CurrentMU.Name)
            {
                lblUnitPrice.Text = "PP [" + BOLibrary.DiplayUnitPriceUnit.Symbol + "]";
            }
            if (EDLibrary.InverseDiscountPercentage)
                lblDiscount.Text = Properties.Resources.Percent;
            else
                lblDiscount.Text = Properties.Resources.Discount;
            lblRejected.Text = Properties.Resources.Rejected;
            lblMoisture.Text = Properties.Resources.Humidity;
            lblWh1.Text = Properties.Resources.Wh1;
            lblWh2.Text = Properties.Resources.Wh2;
            lblDescription.Text = Properties.Resources.Description;

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // If pieces count is on, or the first product has a non-weight unit or second
                // unit, the caption shows a symbol: Unit's if Unit is not weight, otherwise
                // Unit2's. Otherwise it shows the localized correction text.
                lblCorr.Text = EDLibrary.UseCorrectionAsPiecesCount || (Order.Lines.Count > 0 && (Order.Lines[0].Product.Unit.Category != (int)UnitCategory.Weight | Order.Lines[0].Product.Unit2.Category != (int)UnitCategory.Weight)) ? (Order.Lines[0].Product.Unit.Category != (int)UnitCategory.Weight ? Order.Lines[0].Product.Unit.Symbol : Order.Lines[0].Product.Unit2.Symbol) : Properties.Resources.Corr;
                if (EDLibrary.PrintFDLEReport)
                    lblCorr.Text = "QTY";
                // Grab departments relabel the two weighing columns as tare and gross.
                if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Grab)
                {
                    lblWh1.Text = Properties.Resources.Tare;
                    lblWh2.Text = "Gross";
                }
            }
            else
            {
                lblCorr.Text = EDLibrary.UseCorrectionAsPiecesCount || (Order.Lines.Count > 0 && (Order.Lines[0].Product.Unit.Category != (int)UnitCategory.Weight | !Order.Lines[0].Product.Unit2.IsNew & Order.Lines[0].Product.PriceOnSecondUnit)) ? Properties.Resources.CountOrVolume : Properties.Resources.Corr;
                if (EDLibrary.UseCorrectionAsSupplyWeight)
                    lblCorr.Text = Properties.Resources.SupplyWeight;
            }

            lblNet.Text = Properties.Resources.Net;
            lblPrice.Text = Properties.Resources.Price;
            lblTotalNetPrice.Text = Properties.Resources.TotalNetPrice + ":";
            lblTotalVAT.Text = (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? Properties.Resources.TotalTaxes : Properties.Resources.TotalVAT) + ":";
            lblTotal.Text = Properties.Resources.Total.ToUpper() + ":";
            lblTotalNet.Text = Properties.Resources.Net.ToUpper() + ":";
            lblTransportPrice.Text = Properties.Resources.Transport + ":";
            lblCostPrice.Text = Properties.Resources.CostPrice + ":";
            lblTare.Text = Properties.Resources.Tare + ":";
            lblGross.Text = Properties.Resources.Brutt + ":";

            // NTEP captions carry the MU symbol, for example "Net(lb)" when the symbol is "lb".
            if(EDLibrary.UseNTEP)
            {
                lblNet.Text = "Net(" + BOLibrary.CurrentMU.Symbol + ")";
                lblCorr.Text = "Corr(" + BOLibrary.CurrentMU.Symbol + ")";
                lblWh1.Text = "Tare(" + BOLibrary.CurrentMU.Symbol + ")";
                lblWh2.Text = "Gross(" + BOLibrary.CurrentMU.Symbol + ")";
            }

            // The offsets are relative to the current positions, so they add up with each call.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.ScrapCenter)
            {
				lblTotalVAT.Text = Properties.Resources.Check;
				lblTotalNetPrice.Text = "Cash";
				txtTotalNetPrice.Location = new Point(txtTotalNetPrice.Location.X - 25, txtTotalNetPrice.Location.Y);
				lblTotalVAT.Location = new Point(lblTotalVAT.Location.X - 15, lblTotalVAT.Location.Y);
            }

            // "Ton (US)", "Tonn" and any unlisted setting all show "[tn]".
            if (EDLibrary.ShowWeight2Units)
            {
                lblGross.Text = Properties.Resources.Net.ToUpper();

                switch (EDLibrary.ShowWeight2UnitsUnit)
                {
                    case "Kilogram":
                        lblMUUnit2.Text = "[kg]";
                        break;
                    case "Gram":
                        lblMUUnit2.Text = "[gm]";
                        break;
                    case "Pound":
                        lblMUUnit2.Text = "[lb]";
                        break;
                    case "Ounce":
                        lblMUUnit2.Text = "[oz]";
                        break;
                    case "Ton (US)":
                        lblMUUnit2.Text = "[tn]";
                        break;
                    case "Tonn":
                    default:
                        lblMUUnit2.Text = "[tn]";
                        break;
                }

                
            }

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
        /// Clears the MU label when any row's product is not weighed by weight; otherwise it shows
        /// the current symbol, for example "[kg]". Non-line rows are skipped.
        /// </summary>
        public void UpdateMU()
        {
            bool hideMU = false;
            foreach (Control c in listPanel.Controls)
            {
                OrderLineControl olc = c as OrderLineControl;
                if (olc == null)
                    continue;
                if (olc.OrderLine.Product.Unit.Category != (int)UnitCategory.Weight)
                    hideMU = true;
                (c as IUICustomize).UpdateMU();
            }

            lblMU.Text = hideMU ? string.Empty : "[" + BOLibrary.CurrentMU.Symbol + "]";
        }

        /// <summary>
        /// Shows or hides every price caption and box from ShowPrices or the per-order override,
        /// and passes the change to every row. Currency decimals below 3 are used as is, anything
        /// else becomes 2: 0 stays 0, 4 becomes 2.
        /// </summary>
        public void UpdatePrices()
        {
			lblUnitPrice.Visible = lblDiscount.Visible = lblPrice.Visible = lblTotalNetPrice.Visible = txtTotalNetPrice.Visible = lblTotalVAT.Visible = txtTotalVAT.Visible = lblTotal.Visible = txtTotalInclVAT.Visible = label10.Visible = lblTransportPrice.Visible = lblCostPrice.Visible = txtCostPrice.Visible = txtTransportPrice.Visible = EDLibrary.ShowPrices | EDLibrary.ShowPricesOverrideOnOrder; 
            foreach (Control c in listPanel.Controls)
            {
                (c as IUICustomize).UpdatePrices();
            }
            txtTotalNetPrice.MaskedDecimalDigits = txtTotalVAT.MaskedDecimalDigits = txtTotalInclVAT.MaskedDecimalDigits = (EDLibrary.DefaultCurrencyDecimals < 3) ? (uint) EDLibrary.DefaultCurrencyDecimals : 2;
            txtTotalNet.MaskedDecimalDigits = txtTotalGross.MaskedDecimalDigits = txtTotalTare.MaskedDecimalDigits = (uint)EDLibrary.DefaultUnitDecimals;

            // Before an order is set, only visibility and formats change.
            if(m_Order != null)
                RefreshTotals();
			label10.Text = "[" + EDLibrary.DefaultCurrencySymbol + "]";
        }

        /// <summary>
        /// There is no security-dependent state in this control, so the method does nothing.
        /// </summary>
        public void UpdateSecurity()
        {
        }
        #endregion

        #region Control event handlers

        /// <summary>
        /// Opens the selector on the first line row without a product name. If none is found, the
        /// loop ends with c equal to the count; then a line is added and the method runs again to
        /// find that new empty row.
        /// </summary>
        private void tsmiSelect_Click(object sender, EventArgs e)
        {
			int c = 0;
			for (c = 0; c < listPanel.Controls.Count; c++)
				if (listPanel.Controls[c] is OrderLineControl)
				{
					OrderLineControl olc = (OrderLineControl)listPanel.Controls[c];
					if (olc.OrderLine.ProductName == String.Empty)
					{
						olc.SelectProductFromContext();
						break;
					}
				}
			if (c == listPanel.Controls.Count)
			{
				btnAdd_Click(null, null);
				tsmiSelect_Click(null, null);
			}
        }

        /// <summary>
        /// Same search and fallback as tsmiSelect_Click, but opens the add-product form instead of
        /// the selector.
        /// </summary>
        private void tsmiAddNew_Click(object sender, EventArgs e)
        {
            int c = 0;
            for (c = 0; c < listPanel.Controls.Count; c++)
                if (listPanel.Controls[c] is OrderLineControl)
                {
                    OrderLineControl olc = (OrderLineControl)listPanel.Controls[c];
                    if (olc.OrderLine.ProductName == String.Empty)
                    {
                        olc.AddProductFromContext();
                        break;
                    }
                }
            if (c == listPanel.Controls.Count)
            {
                btnAdd_Click(null, null);
                tsmiAddNew_Click(null, null);
            }
        }

        /// <summary>
        /// With more than one line and a named first line, the user picks among this order's
        /// products. Example: IDs 4 and 9 build "ID in (4,9)" after the trailing comma is removed.
        /// Otherwise the first line's product is used. The editor then opens once for each row
        /// whose product name matches.
        /// </summary>
        private void tsmiEdit_Click(object sender, EventArgs e)
        {
            Product p = null;

            int c = 0;
			string idsToInclude = String.Empty;

            if (m_Order.Lines.Count > 1 && m_Order.Lines[0].ProductName != String.Empty)
            {
                for (int i = 0; i < m_Order.Lines.Count; i++)
                {
                    if (m_Order.Lines[i].ProductName != String.Empty)
                        idsToInclude += m_Order.Lines[i].Product.ID.ToString() + ",";
                }
                idsToInclude = idsToInclude.Remove(idsToInclude.Length - 1);
				p = (Product)Selector.ShowSelector(Editors.Products, null, null, true, false, true, "ID in (" + idsToInclude + ")");
            }
            else
            {
                p = m_Order.Lines[0].Product;
            }

            if (p != null)
            {
                for (c = 0; c < listPanel.Controls.Count; c++)
                    if (listPanel.Controls[c] is OrderLineControl)
                    {
                        OrderLineControl olc = (OrderLineControl)listPanel.Controls[c];
                        if (olc.OrderLine.ProductName == p.Name)
                        {
                            p = (Product)Editor.EditObject(Editors.Products, olc.OrderLine.Product, FindForm());
                            olc.RefreshProduct(true);
                        }
                    }
            }
        }

        /// <summary>
        /// Clears the product on every line row, deletes the rows left empty, then adds one fresh
        /// blank line.
        /// </summary>
        private void tsmiClearProduct_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listPanel.Controls.Count; i++)
                if (listPanel.Controls[i] is OrderLineControl)
                {
                    OrderLineControl olc = (OrderLineControl)listPanel.Controls[i];
                    olc.ClearProductFromContext();
                }
            DeleteEmptyLines();
            btnAdd_Click(null, null);
        }

        /// <summary>
        /// Starts a new order through the shared collection of edited orders. Any failure is shown
        /// as a warning box instead of propagating.
        /// </summary>
        private void tsmiClearWeighing_Click(object sender, EventArgs e)
        {
            try
            {
                EDLibrary.EditedOrdersCollections.AddNewOrder();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Picks the product as in tsmiEdit_Click, then opens FileSaver. On OK, the attachment icon
        /// of matching rows is set from whether undeleted Media rows exist for that product ID.
        /// </summary>
        private void tsmiMediaAdd_Click(object sender, EventArgs e)
        {
            Product p = null;

            string idsToInclude = String.Empty;

            if (m_Order.Lines.Count > 1 && m_Order.Lines[0].ProductName != String.Empty)
            {
                for (int i = 0; i < m_Order.Lines.Count; i++)
                {
                    if (m_Order.Lines[i].ProductName != String.Empty)
                        idsToInclude += m_Order.Lines[i].Product.ID.ToString() + ",";
                }

                idsToInclude = idsToInclude.TrimEnd(new char[] { ',' });
                 p = (Product)Selector.ShowSelector(Editors.Products, null, null, true, false, true, "ID IN (" + idsToInclude + ")");
      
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
                    for (int i = listPanel.Controls.Count - 1; i >= 0; i--)
                        if (listPanel.Controls[i] is OrderLineControl)
                        {
                            OrderLineControl olc = (OrderLineControl)listPanel.Controls[i];
                            if (olc.OrderLine.ProductName == p.Name)
                                olc.ToggelImage(Engine.Exists("Media", "RecordDeleted = 0 AND RelateType = 'Product' AND RelateID = '" + p.ID.ToString() + "'"));
                        }
                }
            }
        }

        /// <summary>
        /// The scanner SDK is unloaded and loaded again. Without a scanner name, a message is
        /// shown; if loading fails, nothing happens. Names are quoted with single quotes doubled: A
        /// and O'B build "A','O''B','", and removing the last three characters leaves "A','O''B"
        /// inside "Name in ('…')".
        /// </summary>
        private void tsmiMediaScan_Click(object sender, EventArgs e)
        {
            Product p = null;
            string idsToInclude = String.Empty;

            Scanner scanner = new Scanner();
            scanner.UnLoadSdk();
            if (scanner.LoadSDK())
            {
                if (scanner.GetScannerName() != String.Empty)
                {
                    if (m_Order.Lines.Count > 1 && m_Order.Lines[0].ProductName != String.Empty)
                    {
                        for (int i = 0; i < m_Order.Lines.Count; i++)
                        {
                            if (m_Order.Lines[i].ProductName != String.Empty)
                                idsToInclude += m_Order.Lines[i].ProductName.Replace("'", "''") + "','";
                        }
                        idsToInclude = idsToInclude.Remove(idsToInclude.Length - 3);
                        p = (Product)Selector.ShowSelector(Editors.Products, null, null, true, false, true, "Name in ('" + idsToInclude + "')");
                    }
                    else
                    {
                        p = m_Order.Lines[0].Product;
                    }

                    if (p != null)
                    {
                        ScannerForm sf = new ScannerForm("Product", p.Name);
                        // The scan dialog opens at fixed screen bounds.
                        sf.BoundsEx = new Rectangle(new Point(500, 100), new Size(465, 282));
                        DialogResult dr = sf.ShowDialog(this);
                        if (dr == DialogResult.OK)
                        {
                            EDLibrary.AttachmentsUsed = true;
                            for (int i = listPanel.Controls.Count - 1; i >= 0; i--)
                                if (listPanel.Controls[i] is OrderLineControl)
                                {
                                    OrderLineControl olc = (OrderLineControl)listPanel.Controls[i];
                                    if (olc.OrderLine.ProductName == p.Name)
                                        olc.ToggelImage(Engine.Exists("Media", "RecordDeleted = 0 AND RelateType = 'Product' AND RelateID = '" + p.ID.ToString() + "'"));
                                }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Scanner not found!", "Scanner", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Opens the media list for products named on the order's lines. If no line has a product
        /// name, nothing opens.
        /// </summary>
        private void tsmiMediaView_Click(object sender, EventArgs e)
        {
            string idsToInclude = String.Empty;
            for (int i = 0; i < m_Order.Lines.Count; i++)
            {
                if (m_Order.Lines[i].ProductName != String.Empty) idsToInclude += m_Order.Lines[i].ProductName.Replace("'", "''") + "','";
            }
            if (idsToInclude != String.Empty)
            {
                idsToInclude = idsToInclude.Remove(idsToInclude.Length - 3);
                Selector.ShowSelector(Editors.Media, null, null, true, false, true, "RelateType = 'Product' AND RelateName in ('" + idsToInclude + "')");
            }
        }

        /// <summary>
        /// Also wired to the caption panel and several caption labels. It updates the context menu
        /// before a right click shows it. tsmiClearProduct is assigned twice; the second assignment
        /// wins, enabling it only when the order has more than one line and is not finished. Media
        /// viewing is enabled only if stored media exist for the named products.
        /// </summary>
        private void listPanel_MouseClick(object sender, MouseEventArgs e)
        {
            string idsToInclude = String.Empty;
            for (int i = 0; i < m_Order.Lines.Count; i++)
            {
                if (m_Order.Lines[i].ProductName != String.Empty)
                    idsToInclude += m_Order.Lines[i].ProductName.Replace("'", "''") + "','";
            }

            tsmiAddNew.Enabled = tsmiNewLine.Enabled = tsmiSelect.Enabled = m_Order.Status != OrderStatuses.Finished;
            tsmiEdit.Enabled = tsmiClearProduct.Enabled = (m_Order.Status != OrderStatuses.Finished && m_Order.Lines.Count > 0 && !m_Order.Lines[0].Product.IsNew);
            tsmiClearProduct.Enabled = m_Order.Lines.Count > 1 && !(m_Order.Status == OrderStatuses.Finished);

            tsmiMediaAdd.Enabled = tsmiMediaScan.Enabled = (m_Order.Lines.Count > 0 && !m_Order.Lines[0].Product.IsNew);
            tsmiMediaView.Enabled = false;
            if (idsToInclude != String.Empty)
            {
                idsToInclude = idsToInclude.Remove(idsToInclude.Length - 3);
                tsmiMediaView.Enabled = Engine.Exists("Media", "RecordDeleted = 0 AND RelateType = 'Product' AND RelateName in ('" + idsToInclude + "')");
            }
            if (e.Button == MouseButtons.Right)
                cmProduct.Show(this, e.X, e.Y);
        }

        #endregion

        /// <summary>
        /// extraX is how far the strip is wider than its designed 737 pixels, for example 163 at
        /// width 900, so every total keeps its distance from the right edge. Advanced transport
        /// uses three rows (height 49), second-unit weights two (38), and the default one row with
        /// left-aligned amounts.
        /// </summary>
        private void SetTotalsLayout()
        {
            int extraX = pnlTotals.Width - 737;
            if(EDLibrary.UseAdvancedTransport)
            {
                pnlTotals.Height = 49;
                lblTransportPrice.Location = new Point(extraX + 8, 3);
                txtTransportPrice.Location = new Point(extraX + 117, 4);
                lblCostPrice.Location = new Point(extraX + 8, 18);
                txtCostPrice.Location = new Point(extraX + 117, 20);

                lblTotalNetPrice.Location = new Point(extraX + 255, 3);
                txtTotalNetPrice.Location = new Point(extraX + 369, 4);
                lblTotalVAT.Location = new Point(extraX + 255, 18);
                txtTotalVAT.Location = new Point(extraX + 369, 20);
                lblTotal.Location = new Point(extraX + 255, 34);
                txtTotalInclVAT.Location = new Point(extraX + 369, 36);
                label10.Location = new Point(extraX + 455, 36);

                lblTare.Location = new Point(extraX + 565, 3);
                txtTotalTare.Location = new Point(extraX + 629, 4);
                lblGross.Location = new Point(extraX + 565, 19);
                txtTotalGross.Location = new Point(extraX + 629, 20);
                lblTotalNet.Location = new Point(extraX + 565, 35);
                txtTotalNet.Location = new Point(extraX + 629, 36);
                lblMU.Location = new Point(extraX + 695, 36);
            }

            else if (EDLibrary.ShowWeight2Units)
            {
                pnlTotals.Height = 38;
                lblMUUnit2.Visible = true;
                
                lblTotalNetPrice.Location = new Point(extraX + 40, 2);
                txtTotalNetPrice.Location = new Point(extraX + 120, 4);

                lblTotalVAT.Location = new Point(extraX + 250, 2);
                txtTotalVAT.Location = new Point(extraX + 270, 4);
                lblTotal.Location = new Point(extraX + 380, 2);
                txtTotalInclVAT.Location = new Point(extraX + 420, 4);
                label10.Location = new Point(extraX + 520, 4);

                lblTotalNet.Location = new Point(extraX + 565, 2);
                txtTotalNet.Location = new Point(extraX + 629, 4);
                lblMU.Location = new Point(extraX + 695, 4);

                lblGross.Location = new Point(extraX + 565, 21);
                txtTotalGross.Location = new Point(extraX + 629, 23);
                lblMUUnit2.Location = new Point(extraX + 695, 23);
            }

            else
            {
                pnlTotals.Height = 23;
                txtTotalInclVAT.TextAlign = txtTotalVAT.TextAlign = txtTotalNetPrice.TextAlign = HorizontalAlignment.Left;
            }

            // DFD orders turn the whole strip and all its controls red; other orders use the
            // highlight color.
            pnlTotals.SuspendLayout();
            foreach (Control c in pnlTotals.Controls)
                c.BackColor = m_Order.DFD ? Color.Red : SystemColors.Highlight;
            pnlTotals.BackColor = m_Order.DFD ? Color.Red : SystemColors.Highlight;
            pnlTotals.ResumeLayout();
        }

        public void UpdateOrderLineControlCounter()
        {
             foreach (Control c in listPanel.Controls)
            {
                if (c is OrderLineControl)
                {
                    OrderLineControl olc = c as OrderLineControl;
                    olc.ResetInventoryCounter();
                }
            }
        }

        /// <summary>
        /// A right click toggles between incoming and outgoing, updating the order and the global
        /// current direction. The comparison uses the literal text set by this class.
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
