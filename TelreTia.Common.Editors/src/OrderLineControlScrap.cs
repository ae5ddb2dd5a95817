/*
 * Edits one order line as a row of text boxes: it shows the line's weights, count, net, unit
 * price, discount and notes, and writes user edits back into the line. Assigning OrderLine runs
 * OrderLineToControl, which builds a PriceManager over the line, applies the decimal settings and
 * calls the Refresh methods that fill the boxes. Those Refresh methods set
 * m_DontTriggerChangeEvents while they write, so ObjectChanged, the TextChanged handler, does not
 * copy programmatic text back into the line. User edits go through ObjectChanged, which rewrites
 * the line, recomputes totals and raises LineChanged. Picking a product runs ProductChanged, which
 * checks department and date validity, sets VAT, unit, tare and base price, and then refreshes the
 * row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors.Properties;
using System.Globalization;

namespace TelreTia.Common.Editors
{
    public partial class OrderLineControlScrap : UserControl, IUICustomize
    {
        public event MessageEventHandler ShowMessage;
        /// <summary>
        /// Host notifications. LineChanged follows any edit written back. NewLineRequest and
        /// FinishRequest come from Enter in the quantity or net box, DeleteLineRequest from a
        /// confirmed delete, and WeightRequest from a weight box asking the scale.
        /// DepartmentChanged fires when a product choice moves the order to another department, and
        /// LineProductChanged fires after a product change completes.
        /// </summary>
        public event EventHandler LineChanged;
        public event EventHandler NewLineRequest;
        public event EventHandler DeleteLineRequest;
        public event EventHandler FinishRequest;
        public event EventHandler WeightRequest;
        public event EventHandler DepartmentChanged;
        public event EventHandler LineProductChanged;
        
        /// <summary>
        /// Created by OrderLineToControl for each assigned line. RefreshTotals calls GetPrice on it
        /// in the weighing system, so RefreshTotals cannot run there before a line has been
        /// assigned.
        /// </summary>
        PriceManager PriceManager;
        OrderLine m_OrderLine;
        /// <summary>
        /// Lets ObjectChanged add an existing order's line to BOLibrary.InventoryAdjustmentList
        /// only on the first edit it handles. Nothing in this class sets it back to zero.
        /// </summary>
        private int counter;
        /// <summary>
        /// Whether the next weight typed counts as manual. RequestWeight, SetTara and
        /// ResetInputControls clear it before text comes from the scale or a tare, and
        /// ObjectChanged copies it into Manuel_S1 or Manuel_S2 when txtWh1 or txtWh2 changes.
        /// </summary>
        bool m_ManualWeight = true;
        /// <summary>
        /// Set by each Refresh method while it writes boxes, so that ObjectChanged returns at once
        /// instead of treating the write as a user edit.
        /// </summary>
        bool m_DontTriggerChangeEvents = false;
        /// <summary>
        /// Set by txtUnitPrice_KeyPress on any key other than Enter. ObjectChanged copies it into
        /// Manual_UP when txtUnitPrice raised the change, and ProductChanged clears it for a new
        /// product.
        /// </summary>
        bool m_ManualUnitPrice = false;
        /// <summary>
        /// Armed by txtUnitPrice_Enter when BOLibrary.RequireAdminPasswordUP is on. Cleared after
        /// the login dialog returns anything but No, so the password is asked once per entry into
        /// the box.
        /// </summary>
        bool m_AskForPassword = false;
        /// <summary>
        /// Set to true by GetProductUnitPrice when the line's net or count crosses the threshold
        /// and the bulk price is applied.
        /// </summary>
        bool wholesaleUsed = false;
        /// <summary>
        /// Lets ProductChanged add an existing order's line to the inventory adjustment list only
        /// once. ResetInventoryCounter sets it back to zero.
        /// </summary>
        int m_Counter = 0;
      

        public OrderLineControlScrap()
        {
            InitializeComponent();
            // Paints through an off-screen buffer, which limits flicker while the Refresh methods
            // rewrite many boxes in a row.
            DoubleBuffered = true;
        }

       

        /// <summary>
        /// A null value is stored but nothing is refreshed. The layout, price and weighing methods
        /// all dereference m_OrderLine, so they must not run while it is null.
        /// </summary>
        public OrderLine OrderLine
        {
            get { return m_OrderLine; }
            set
            {
                m_OrderLine = value;
                if (m_OrderLine != null) OrderLineToControl();
            }
        }
      
        /// <summary>
        /// Follows the visibility that RefreshLayout sets from EDLibrary.ShowPrices or
        /// ShowPricesOverrideOnOrder.
        /// </summary>
        public bool PricesShown { get { return txtUnitPrice.Visible; } }
        
        private void OrderLineToControl()
        {
            // This is built after m_OrderLine holds the new line, because it takes the field by
            // ref, and before UpdatePrices, whose RefreshTotals prices the line with it.
            this.PriceManager = new PriceManager(ref m_OrderLine);      
            // Sets the weight and correction decimal digits first. Because m_OrderLine is already
            // set, it also refreshes prices and weighing data.
            UpdateMU();         
            // Sets currency decimal digits and then runs RefreshPrices and RefreshTotals, which
            // needs the PriceManager built just above.
            UpdatePrices();      
            UpdateLanguage();
            // RefreshProduct(bool) detaches ProductChanged before making this same assignment.
            // Here the handler stays attached.
            productQuickSelector.SelectedObject = m_OrderLine.Product;
            RefreshLayout();
            RefreshPrices();
            RefreshWeighingData();
            // Runs last so that txtNet and txtNetPrice reflect the weights and prices loaded by
            // the calls before it.
            RefreshTotals();
        }
       

        /// <summary>
        /// RefreshLayout later overwrites btnDelete.Enabled from the count of lines, so a call made
        /// before a layout refresh does not last.
        /// </summary>
        public void SetDeleteAction(bool enabled)
        {
            btnDelete.Enabled = enabled;
        }

        /// <summary>
        /// Weight, correction, quantity and unit boxes are shown only for material products. Among
        /// those, the two weight boxes stay visible only when the product unit's Category is 0. For
        /// other categories the count goes through txtCorr instead, as RefreshWeighingData and
        /// ObjectChanged show.
        /// </summary>
        public void RefreshLayout()
        {
            if (m_OrderLine.Category == ProductCategory.MaterialProduct)
                txtQuantity.Visible = lblUnit.Visible = txtCorr.Visible = txtWh2.Visible = txtWh1.Visible = true;
            else txtQuantity.Visible = lblUnit.Visible = txtCorr.Visible = txtWh2.Visible = txtWh1.Visible = false;

            if(m_OrderLine.Category == ProductCategory.MaterialProduct)
                txtWh1.Visible = txtWh2.Visible = m_OrderLine.Product.Unit.Category == 0;

            // The net box is typed into only for non-material lines. ObjectChanged reads their
            // M3stk from it, while material lines get their net from the line.
            txtNet.ReadOnly = m_OrderLine.Category == ProductCategory.MaterialProduct ? true : false;
            txtNet.TabStop = !txtNet.ReadOnly;
            
            // A line that is the only one not deleted cannot be deleted. For example, a count of 1
            // leaves the button disabled and 2 enables it.
            btnDelete.Enabled = m_OrderLine.Order.Lines.CountNotDeleted > 1;

            txtNetPrice.Visible = txtUnitPrice.Visible = txtDiscount.Visible = EDLibrary.ShowPrices | EDLibrary.ShowPricesOverrideOnOrder;
            lblDiscountType.Visible = EDLibrary.ShowPrices | EDLibrary.ShowPricesOverrideOnOrder;
            // Puts the discount label 2 px right of the discount box. With the designer values
            // this is 317 + 49 + 2 = 368.
            lblDiscountType.Left = txtDiscount.Left + txtDiscount.Width + 2;
            lblPercent.Visible = m_OrderLine.Order.Department.SpecialType == SpecialTypes.SupplierDepartment;

            // Applies only to supplier departments. A new client disables product selection, and
            // an existing client on an order that is not closed enables it. Any other combination
            // leaves Enabled as it was.
            if (m_OrderLine.Order.Department.SpecialType == SpecialTypes.SupplierDepartment &&
                m_OrderLine.Order.Client.IsNew) productQuickSelector.Enabled = false;
            else if (m_OrderLine.Order.Department.SpecialType == SpecialTypes.SupplierDepartment &&
                     !m_OrderLine.Order.Client.IsNew && !(m_OrderLine.Order.Status == OrderStatuses.Closed)) productQuickSelector.Enabled = true;

            // MediaEnabled runs an Engine.Exists lookup, so every layout refresh queries the Media
            // table.
            pbScan.Visible = MediaEnabled;

            ShowHideNotes();

            // Runs after the category rule above. Without UseNTEP, lblUnit is therefore shown for
            // every product category.
            if (EDLibrary.UseNTEP) lblUnit.Visible = false; else lblUnit.Visible = true;

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                if (m_OrderLine.Product.EnableVIN)
                {
                    pbVIN.Visible = true;
                }
                else
                {
                    pbVIN.Visible = false;
                }

                // Called directly because a change to pbVIN.Visible does not raise Resize, and the
                // selector width depends on which icons are visible.
                OrderLineControl_Resize(null, null);

                // In the weighing system this overrides what UpdateMU set from Products and
                // PriceLists permissions, because OrderLineToControl calls RefreshLayout after
                // UpdateMU.
                if (EDLibrary.CurrentUser.AllowManualPriceAdjustments)
                {
                    txtUnitPrice.Enabled = true;
                    txtDiscount.Enabled = true;
                }
                else
                {
                    txtUnitPrice.Enabled = false;
                    txtDiscount.Enabled = false;
                }
            }

            // Only ever sets ReadOnly to true. A box made read-only stays so for later lines shown
            // by this control.
            if (EDLibrary.DisableCorrectionField) txtCorr.ReadOnly = true;

        }

        /// <summary>
        /// Material lines take net from OrderLine.Net, converted to the display unit. In the
        /// weighing system, a product whose unit Category is not 0 shows the count from txtCorr in
        /// txtNet instead. Other lines read their quantity back from txtNet. The amount then comes
        /// from PriceManager in the weighing system and is stored in BaseAmount. Otherwise the
        /// line's own BaseAmount is shown.
        /// </summary>
        public void RefreshTotals()
        {
            m_DontTriggerChangeEvents = true;
            decimal net;
            net = 0;
            if (m_OrderLine.Category == ProductCategory.MaterialProduct)
            {
                net = m_OrderLine.Net;
                txtNet.Text = BOLibrary.WeightFromDefaultMU(net).ToString();

                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && m_OrderLine.Product.Unit.Category != 0)
                { 
                   if (EDLibrary.IsNumeric(txtCorr.Text)) txtNet.Text = txtCorr.Text;
                }
            }
            else if (EDLibrary.IsNumeric(txtNet.Text)) net = BOLibrary.WeightToDefaultMU(Convert.ToDecimal(txtNet.Text));
            
            // For threshold products in sales or purchase departments, prices are refreshed first.
            // This lets GetProductUnitPrice switch between unit and bulk price as the net crosses
            // PriceThreshold, before GetPrice uses ProdUnitPrice.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && (m_OrderLine.Product.UseThreshold) && (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Sales || BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Purchase))
                RefreshPrices();  
          if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
          {
              m_OrderLine.BaseAmount = PriceManager.GetPrice();
              txtNetPrice.Text = m_OrderLine.BaseAmount.ToString();
          }
          else txtNetPrice.Text = m_OrderLine.BaseAmount.ToString();
            m_DontTriggerChangeEvents = false;
        }

        /// <summary>
        /// In the weighing system a zero weight is shown empty unless it was entered manually. A
        /// manual zero therefore shows as "0" and an unweighed side stays blank. In other
        /// applications every zero is blank.
        /// </summary>
        public void RefreshWeighingData()
        {
            m_DontTriggerChangeEvents = true;

            if(EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            { 
                txtWh1.Text = m_OrderLine.S1_Weight == decimal.Zero & !m_OrderLine.Manuel_S1 ? string.Empty : BOLibrary.WeightFromDefaultMU(m_OrderLine.S1_Weight).ToString();
                txtWh2.Text = m_OrderLine.S2_Weight == decimal.Zero & !m_OrderLine.Manuel_S2 ? string.Empty : BOLibrary.WeightFromDefaultMU(m_OrderLine.S2_Weight).ToString();
            }
            else
            { 
                txtWh1.Text = m_OrderLine.S1_Weight == decimal.Zero ? string.Empty : BOLibrary.WeightFromDefaultMU(m_OrderLine.S1_Weight).ToString();
                txtWh2.Text = m_OrderLine.S2_Weight == decimal.Zero ? string.Empty : BOLibrary.WeightFromDefaultMU(m_OrderLine.S2_Weight).ToString();
            }
            // Runs after the texts are set because it reads whether txtWh1 and txtWh2 are empty.
            SetWeighingInfo();

            // On closed orders with AquireZeroFromScale, both weights are shown even when zero.
            if (EDLibrary.AquireZeroFromScale && EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && m_OrderLine.Order.Status == OrderStatuses.Closed) 
            {
                 txtWh1.Text = BOLibrary.WeightFromDefaultMU(m_OrderLine.S1_Weight).ToString();
                 txtWh2.Text = BOLibrary.WeightFromDefaultMU(m_OrderLine.S2_Weight).ToString();
            }

            // The correction box holds the piece count (M3stk) when UseCorrectionAsPiecesCount is
            // on or the unit Category is not 0. A count of zero or less leaves the previous text
            // in place. Otherwise the box holds the adjustment weight in the display unit and is
            // blank for zero.
            if (EDLibrary.UseCorrectionAsPiecesCount | m_OrderLine.Product.Unit.Category != 0)
            {
               if (m_OrderLine.M3stk > decimal.Zero) txtCorr.Text = m_OrderLine.M3stk.ToString();
            }
            else txtCorr.Text = m_OrderLine.AdjustmentWeight == decimal.Zero ? string.Empty : BOLibrary.WeightFromDefaultMU(m_OrderLine.AdjustmentWeight).ToString();

            // Non-material lines keep their quantity in M3stk and show it in txtNet.
            if (m_OrderLine.Category != ProductCategory.MaterialProduct) txtNet.Text = m_OrderLine.M3stk == decimal.Zero ? string.Empty : BOLibrary.WeightFromDefaultMU(m_OrderLine.M3stk).ToString();

            txtNotes.Text = m_OrderLine.Notes2;
            txtNotes1.Text = m_OrderLine.Notes;
            // Shows M3stk as stored, with no unit conversion, unlike the weight boxes.
            txtQuantity.Text = m_OrderLine.M3stk == decimal.Zero ? string.Empty : m_OrderLine.M3stk.ToString();

            m_DontTriggerChangeEvents = false;
        }

        /// <summary>
        /// In the weighing system the price comes from GetProductUnitPrice, which may also rewrite
        /// ProdUnitPrice. It uses the database unit when either Unit or Unit2 has a Category above
        /// 0, and otherwise the product unit or DiplayUnitPriceUnit, depending on
        /// UseProductUnitPriceUnit. Other applications convert the stored ProdUnitPrice with the
        /// database unit or the current unit.
        /// </summary>
        public void RefreshPrices()
        {
            m_DontTriggerChangeEvents = true;
            decimal unitPrice;
            unitPrice = 0;

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                if (BOLibrary.UseProductUnitPriceUnit) 
                {
                    unitPrice = BOLibrary.PriceToDisplayMU(GetProductUnitPrice(m_OrderLine),
                    !(m_OrderLine.Product.Unit.Category <= 0 && m_OrderLine.Product.Unit2.Category <= 0) ? BOLibrary.DatabaseMU : m_OrderLine.Product.Unit);
                }
                else
                {
                    unitPrice = BOLibrary.PriceToDisplayMU(GetProductUnitPrice(m_OrderLine),
                    !(m_OrderLine.Product.Unit.Category <= 0 && m_OrderLine.Product.Unit2.Category <= 0) ? BOLibrary.DatabaseMU : BOLibrary.DiplayUnitPriceUnit);
                }
            }
            else unitPrice = BOLibrary.PriceFromDefaultMU(m_OrderLine.ProdUnitPrice,
            m_OrderLine.Product.Unit.Category > 0 ? BOLibrary.DatabaseMU : BOLibrary.CurrentMU);

            // A percent discount is shown as stored. An amount discount is converted from the
            // default unit to the current unit like a price.
            decimal discountValue = m_OrderLine.DiscountType == DiscountType.Percent ?
                m_OrderLine.DiscountValue : BOLibrary.PriceFromDefaultMU(m_OrderLine.DiscountValue, BOLibrary.CurrentMU);

            // Decimal digits are chosen before Text is set, so each box is set up for as many
            // decimals as its value needs.
            txtUnitPrice.MaskedDecimalDigits = GetExactDecimals(unitPrice, EDLibrary.DefaultCurrencyDecimals);
            txtDiscount.MaskedDecimalDigits = GetExactDecimals(discountValue, EDLibrary.DefaultCurrencyDecimals);
            txtUnitPrice.Text = unitPrice.ToString();
            txtDiscount.Text = discountValue.ToString();
            // Shows "[%]" for percent discounts and otherwise the currency symbol in brackets.
            lblDiscountType.Text = m_OrderLine.DiscountType == DiscountType.Percent ? "[%]" : "[" + EDLibrary.DefaultCurrencySymbol + "]";
            // Products with unit Category 0 show the current measurement unit, and others show
            // their own unit symbol.
            lblUnit.Text = "[" + (m_OrderLine.Product.Unit.Category == 0 ? BOLibrary.CurrentMU.Symbol : m_OrderLine.Product.Unit.Symbol) + "]";
            m_DontTriggerChangeEvents = false;
        }

        /// <summary>
        /// Only threshold products without a manual price are repriced here. Net is compared with
        /// PriceThreshold converted to the default unit, and for unit categories other than 0 the
        /// count is compared with the raw threshold. Both tests are strict: with threshold 1000, a
        /// net of 1200 takes BulkPrice and a net of exactly 1000 keeps UnitPrice. The chosen price
        /// is also written into ProdUnitPrice. Every other line returns its stored ProdUnitPrice
        /// unchanged.
        /// </summary>
        private decimal GetProductUnitPrice(OrderLine orderLine)
        {
            decimal unitPrice;
            unitPrice = 0;
            if (m_OrderLine.Product.UseThreshold && !m_OrderLine.Manual_UP)
            {
                decimal value;
                if (m_OrderLine.Net > BOLibrary.WeightToDefaultMU(orderLine.Product.PriceThreshold, orderLine.Product.Unit) ||
                    (m_OrderLine.Product.Unit.Category != 0 && m_OrderLine.M3stk > m_OrderLine.Product.PriceThreshold))
                {
                    orderLine.ProdUnitPrice = value = BOLibrary.PriceToDefaultMU(orderLine.Product.BulkPrice, orderLine.Product.Unit);
                    unitPrice = value;
                    wholesaleUsed = true;
                }
                else
                {
                    orderLine.ProdUnitPrice = value = BOLibrary.PriceToDefaultMU(orderLine.Product.UnitPrice, orderLine.Product.Unit);
                    unitPrice = value;
                }
            }
            else
            {
                return orderLine.ProdUnitPrice;
            }

            return unitPrice;
        }

        /// <summary>
        /// Sets quantity and price for transport and service products from their CalcFormulaId.
        /// Formulas 100 and 200 use the order's total net, and formulas 102 and 202 use a single
        /// unit. The boxes are then rewritten with change events suppressed.
        /// </summary>
        internal void RefreshTransportAndServiceData()
        {
            m_DontTriggerChangeEvents = true;
            if (m_OrderLine.Product.Category == ProductCategory.TransportProduct |
                m_OrderLine.Product.Category == ProductCategory.ServiceProduct)
            {
                decimal stock = m_OrderLine.Order.Lines.TotalNet();
                if (m_OrderLine.Product.CalcFormulaId == 100 |
                    m_OrderLine.Product.CalcFormulaId == 200)
                {
                    // The | binds tighter than &&, so the quantity is 1 when (the order or the
                    // product has a fixed price) and the product is auto-added. Otherwise it is
                    // the order's total net.
                    m_OrderLine.M3stk = m_OrderLine.Order.FixedPrice | m_OrderLine.Product.FixedPrice && m_OrderLine.Product.AutoAddProduct  ?
                        1 : stock;

                    // Tops up to the minimum transport weight on orders without a fixed price,
                    // even after a quantity of 1 above. For example, a stock of 500 with a minimum
                    // of 1000 gives 1000.
                    if (stock < EDLibrary.MinTransportWeight && !m_OrderLine.Order.FixedPrice) m_OrderLine.M3stk = EDLibrary.MinTransportWeight;

                    // The price changes only when ZoneKm parses as an invariant number. Auto-added
                    // products without a fixed price take ZoneKm itself as the unit price, and the
                    // others take the product unit price converted to the default unit.
                    if (EDLibrary.IsNumericFromInvariant(m_OrderLine.Order.ZoneKm))
                        m_OrderLine.ProdUnitPrice = m_OrderLine.Product.AutoAddProduct & !m_OrderLine.Product.FixedPrice ?
                            Convert.ToDecimal(m_OrderLine.Order.ZoneKm, CultureInfo.InvariantCulture) :
                            BOLibrary.PriceToDefaultMU(m_OrderLine.Product.UnitPrice, m_OrderLine.Product.Unit);
                }
                else if (m_OrderLine.Product.CalcFormulaId == 102 |
                         m_OrderLine.Product.CalcFormulaId == 202)
                {
                    m_OrderLine.M3stk = 1;
                    // The product price is used as stored, with no unit conversion.
                    m_OrderLine.ProdUnitPrice = m_OrderLine.Product.UnitPrice;
                }

                txtNet.Text = BOLibrary.WeightFromDefaultMU(m_OrderLine.M3stk).ToString();
                txtUnitPrice.Text = BOLibrary.PriceFromDefaultMU(m_OrderLine.ProdUnitPrice, BOLibrary.CurrentMU).ToString();
                txtNetPrice.Text = m_OrderLine.BaseAmount.ToString();
            }
            m_DontTriggerChangeEvents = false;
        }

        private int GetExactDecimals(decimal number, int startDecimals)
        {
            // Precedence is: the number has more decimals than startDecimals &&
            // (TelreTiaLaboratory | MakeSamples). Each call adds one digit until rounding is
            // exact. Example: 1.2345 starting from 2 ends at 4. It stops at 28 at the latest, the
            // largest decimal scale.
            if (number != Math.Round(number, startDecimals) && EDLibrary.CurrentApplication == TelreTiaApplications.TelreTiaLaboratory |
                EDLibrary.MakeSamples)
                return GetExactDecimals(number, startDecimals += 1);
            else return startDecimals;
        }

        /// <summary>
        /// A height of 57 exposes the notes row, which starts at y 23, and 21 hides it. Notes show
        /// only when ShowLinesNotes is on and the order is either not closed or closed with
        /// non-empty Notes2.
        /// </summary>
        private void ShowHideNotes()
        {
            Height = EDLibrary.ShowLinesNotes && (m_OrderLine.Order.Status != OrderStatuses.Closed |
                m_OrderLine.Order.Status == OrderStatuses.Closed & !String.IsNullOrEmpty(m_OrderLine.Notes2)) ? 57 : 21;
        }

        /// <summary>
        /// Sets the small markers on the boxes: "M" in red for manual weights or a manual unit
        /// price, and "T" in green for a tare from a saved vehicle weight on the first weighing. In
        /// the weighing system, &amp; binds tighter than |, so a marker is cleared when the weight
        /// is zero and not manual, or when its box is empty. Non-material lines keep whatever
        /// markers they had.
        /// </summary>
        private void SetWeighingInfo()
        {
            if (m_OrderLine.Product.Category == ProductCategory.MaterialProduct)
            {
             if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)           
             {
                    if (m_OrderLine.S1_Weight == decimal.Zero & !m_OrderLine.Manuel_S1 | txtWh1.Text == string.Empty) txtWh1.ClearInfo();
                    else if (m_OrderLine.Manuel_S1) txtWh1.SetInfo("M", Color.Red);
                    else if (m_OrderLine.TareUsed && !m_OrderLine.Order.VehicleWeight.IsNew && m_OrderLine.WheighingNo == 1) txtWh1.SetInfo("T", Color.Green);

                    if (m_OrderLine.S2_Weight == decimal.Zero & !m_OrderLine.Manuel_S2 | txtWh2.Text == string.Empty) txtWh2.ClearInfo(); else if (m_OrderLine.Manuel_S2) txtWh2.SetInfo("M", Color.Red);

                    if (m_OrderLine.Manual_UP) txtUnitPrice.SetInfo("M", Color.Red); else txtUnitPrice.ClearInfo();
                }
                else
                 {
                     if (m_OrderLine.S1_Weight == decimal.Zero) txtWh1.ClearInfo(); else if (m_OrderLine.Manuel_S1) txtWh1.SetInfo("M", Color.Red);
                     else if (m_OrderLine.TareUsed && !m_OrderLine.Order.VehicleWeight.IsNew && m_OrderLine.WheighingNo == 1) txtWh1.SetInfo("T", Color.Green);
                     if (m_OrderLine.S2_Weight == decimal.Zero) txtWh2.ClearInfo(); else if (m_OrderLine.Manuel_S2) txtWh2.SetInfo("M", Color.Red);

                    if (m_OrderLine.Manual_UP) txtUnitPrice.SetInfo("M", Color.Red); else txtUnitPrice.ClearInfo();

                }
            }
        }

        /// <summary>
        /// The delimiter is the right edge available to the product selector: the unit price box
        /// when prices are shown, 36 px left of txtWh1 otherwise, and txtNotes1 in weighing-system
        /// purchase departments. The selector starts after the delete button and any visible icons,
        /// at x 22, 40, 44 or 62. For example, with the unit price at 266 and no icons, its width
        /// is 266 - 2 - 22 = 242.
        /// </summary>
        private void OrderLineControl_Resize(object sender, EventArgs e)
        {
            int delimiter = EDLibrary.ShowPrices|EDLibrary.ShowPricesOverrideOnOrder ? txtUnitPrice.Left : txtWh1.Left - 36;
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Purchase)
                delimiter = txtNotes1.Left; 
            if (pbScan.Visible && pbVIN.Visible)
            {
                productQuickSelector.Location = new Point(62, 0);
                productQuickSelector.Width = delimiter - 2 - 62;
                pbScan.Location = new Point(22, 2);
                pbVIN.Location = new Point(40, 0);
            }
            else if (!pbScan.Visible && pbVIN.Visible)
            {
                productQuickSelector.Location = new Point(44, 0);
                productQuickSelector.Width = delimiter - 2 - 44;
                pbVIN.Location = new Point(22, 0);
            }
            else if (pbScan.Visible && !pbVIN.Visible)
            {
                productQuickSelector.Location = new Point(40, 0);
                productQuickSelector.Width = delimiter - 2 - 40;

            }
            else
            {
                productQuickSelector.Location = new Point(22, 0);
                productQuickSelector.Width = delimiter - 2 - 22;
            }

            txtNotes.Left = productQuickSelector.Left;
            // This reduces to txtNetPrice.Left + txtNetPrice.Width - txtNotes.Left, so the notes
            // box ends flush with the net price box. With the designer values and the selector at
            // 22, it is 758 + 82 - 22 = 818.
            txtNotes.Width = Width - txtNotes.Left - (Width - txtNetPrice.Left - txtNetPrice.Width);
        }

        private void OrderLineControl_Enter(object sender, EventArgs e)
        {

            // Points the selector at the order's company, or for supplier departments at that
            // client's supplier products. Any exception here is caught and ignored, so the
            // ReadOnly step below still runs.
            try 
            {
                productQuickSelector.ParentObject = m_OrderLine.Order.Department.Company;
                if (m_OrderLine.Order.Department.SpecialType == SpecialTypes.SupplierDepartment)
                {
                    productQuickSelector.ObjectType = Editors.ProductSuppliersView;
                    productQuickSelector.Criteria = " SupplierID = " + m_OrderLine.Order.Client.ID.ToString();
                    productQuickSelector.ParentObject = m_OrderLine.Order.Client;
                }
            }
            catch { }
            // Reapplied on each entry, so the weight boxes follow the current LegalForTrade
            // setting.
            txtWh1.ReadOnly = txtWh2.ReadOnly = EDLibrary.LegalForTrade;
        }

        /// <summary>
        /// Shared TextChanged handler for the editable boxes. It reads every box, not only the
        /// sender, and rewrites the matching line fields. Writes made by the Refresh methods are
        /// ignored through m_DontTriggerChangeEvents. Text that does not parse as a number is
        /// stored as zero.
        /// </summary>
        private void ObjectChanged(object sender, EventArgs e)
        {
            if (m_DontTriggerChangeEvents) return;

            m_OrderLine.ProdUnitPrice = !EDLibrary.IsNumeric(txtUnitPrice.Text) ? 0 :
                    BOLibrary.PriceToDefaultMU(decimal.Parse(txtUnitPrice.Text), m_OrderLine.Product.Unit.Category > 0 ? BOLibrary.DatabaseMU : BOLibrary.CurrentMU);

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Purchase)
                m_OrderLine.Notes = txtNotes1.Text;

            if (!EDLibrary.IsNumeric(txtDiscount.Text)) m_OrderLine.DiscountValue = 0;
            else
            {
                if (m_OrderLine.DiscountType == DiscountType.Percent) m_OrderLine.DiscountValue = decimal.Parse(txtDiscount.Text);
                else m_OrderLine.DiscountValue = BOLibrary.PriceToDefaultMU(decimal.Parse(txtDiscount.Text), BOLibrary.CurrentMU);
            }

            // For a saved order, the first edit of a line that has a product queues the line's
            // current amounts for inventory adjustment.
            if (m_OrderLine.Product.Category == ProductCategory.MaterialProduct)
            {
                if (m_OrderLine.Product.ID !=0)
                {
                    if (!m_OrderLine.Order.IsNew && counter == 0)
                    {
                        AddLineToInvtryAdjList();
                        counter++;
                    }
                }
                 
                m_OrderLine.S1_Weight = !EDLibrary.IsNumeric(txtWh1.Text) ? decimal.Zero : BOLibrary.WeightToDefaultMU(Convert.ToDecimal(txtWh1.Text));
                m_OrderLine.S2_Weight = !EDLibrary.IsNumeric(txtWh2.Text) ? decimal.Zero : BOLibrary.WeightToDefaultMU(Convert.ToDecimal(txtWh2.Text));
            }
            else m_OrderLine.S2_Weight = m_OrderLine.S1_Weight = decimal.MinValue;

            // The correction box holds the piece count in this mode, so any adjustment weight is
            // reset to zero.
            if (EDLibrary.UseCorrectionAsPiecesCount | m_OrderLine.Product.Unit.Category != 0)
            {
                m_OrderLine.M3stk = !EDLibrary.IsNumeric(txtCorr.Text) ? decimal.Zero : Convert.ToDecimal(txtCorr.Text);
                m_OrderLine.AdjustmentWeight = decimal.Zero;
                
            }
            else
            {
                m_OrderLine.M3stk = !EDLibrary.IsNumeric(txtQuantity.Text) ? decimal.Zero : Convert.ToDecimal(txtQuantity.Text);
                decimal adjustmentWeight = !EDLibrary.IsNumeric(txtCorr.Text) ? decimal.Zero :
                BOLibrary.WeightToDefaultMU(Convert.ToDecimal(txtCorr.Text));
                // A correction above the line's net is refused. Setting txtCorr.Text raises
                // TextChanged, so ObjectChanged runs again nested, with an empty correction,
                // before this call goes on.
                if (BOLibrary.ShowCorrectionWarning && adjustmentWeight > m_OrderLine.Net)
                {
                    MessageBox.Show("Can't have a correction that's more than the net weight", "Correction too high", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtCorr.Text = "";
                    m_OrderLine.AdjustmentWeight = decimal.Zero;
                }
                else
                {
                    m_OrderLine.AdjustmentWeight = adjustmentWeight;
                }
            }

            // For non-material lines the net box overrides the M3stk taken from the quantity or
            // correction box above.
            if (m_OrderLine.Category != ProductCategory.MaterialProduct)
                m_OrderLine.M3stk = !EDLibrary.IsNumeric(txtNet.Text) ? decimal.Zero : Convert.ToDecimal(txtNet.Text);

            if (EDLibrary.UseCorrectionLines)
            {
                // From the second weighing on, correction lines are recomputed and the list is
                // refreshed. The list is expected to be this control's grandparent, an
                // OrderLinesList.
                if (m_OrderLine.WheighingNo > 1)
                {
                    m_OrderLine.Order.Lines.ProcessCorrectionLines();
                    (Parent.Parent as OrderLinesList).RefreshCorrectedLine();
                }
            }


            m_OrderLine.Notes2 = txtNotes.Text;

            // Manual_UP changes only when the unit price box itself raised the event. Edits
            // elsewhere keep the flag.
            if (sender == txtUnitPrice)
            {
                if (m_ManualUnitPrice) m_OrderLine.Manual_UP = true;
                else m_OrderLine.Manual_UP = false;
            }

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // In the weighing system, the cost unit price and total cost are recomputed from
                // the product's cost price on every edit.
                m_OrderLine.CostUnitPrice = BOLibrary.PriceFromDefaultMU(m_OrderLine.Product.CostPrice, BOLibrary.CurrentMU);
                m_OrderLine.CostPrice = m_OrderLine.TotalCostPrice();
            }

            if ((sender as Control).Name == "txtHumidityPercent" && EDLibrary.CalculatePriceUsingMC)
            {
                // Recomputes the price from the base price list and the detail's Correction value
                // as price × (mc × (100 − H) − 2.443 × H) / (mc × 100). For example, a base of 100
                // with mc 80 and H 10 gives 100 × 7175.57 / 8000 ≈ 89.69. An exception such as
                // division by zero when mc is 0 is caught and the price is left as it was.
                if (m_OrderLine.HumidityPercent >= 0)
                {
                    PriceListDetail detail = m_OrderLine.Product.ProductBasePriceList(m_OrderLine.Order.Client, m_OrderLine.Order.Project, m_OrderLine.Order.Department, DateTime.Now);
                    decimal productPrice = BOLibrary.PriceToDefaultMU(detail.Value, m_OrderLine.Product.Unit);
                    decimal mc = detail.Correction;
                    try
                    {
                        m_OrderLine.DiscountCorrection = mc;
                        m_OrderLine.ProdUnitPrice = productPrice * (mc * (100 - m_OrderLine.HumidityPercent) - Convert.ToDecimal(2.443) * m_OrderLine.HumidityPercent) / (mc * 100);
                        txtUnitPrice.MaskedDecimalDigits = GetExactDecimals(m_OrderLine.ProdUnitPrice, EDLibrary.DefaultCurrencyDecimals);
                        txtUnitPrice.MaskedDecimalDigits = GetExactDecimals(m_OrderLine.ProdUnitPrice, EDLibrary.DefaultCurrencyDecimals);
                        txtUnitPrice.Text = BOLibrary.PriceFromDefaultMU(m_OrderLine.ProdUnitPrice, BOLibrary.CurrentMU).ToString();
                    }
                    catch {}
                }                
            }

            // Typing a first weight stamps the time, while clearing it resets the time to
            // MinValue. In the weighing system an empty box is never marked manual. Any edit drops
            // the tare flag and records the current user.
            if (sender == txtWh1)
            {
                m_OrderLine.S1_Datetime = txtWh1.Text.Length > 0 ? DateTime.Now : DateTime.MinValue;
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && txtWh1.Text == string.Empty) m_OrderLine.Manuel_S1 = false;
                else m_OrderLine.Manuel_S1 = m_ManualWeight;
                m_OrderLine.TareUsed = false;
                m_OrderLine.S1_User = EDLibrary.CurrentUser;
                if (m_ManualWeight && m_OrderLine.TareUsed) m_OrderLine.TareUsed = false;
            }

            if (sender == txtWh2)
            {
                // Same rules as the first weight for the second weighing, without touching
                // TareUsed.
                m_OrderLine.S2_Datetime = txtWh2.Text.Length > 0 ? DateTime.Now : DateTime.MinValue;
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && txtWh2.Text == string.Empty) m_OrderLine.Manuel_S2 = false; 
                else m_OrderLine.Manuel_S2 = m_ManualWeight;
                m_OrderLine.S2_User = EDLibrary.CurrentUser;
            }

            // For count-based units SetTara(VehicleWeight) fills txtCorr, so editing the
            // correction drops the tare flag.
            if (sender == txtCorr && m_OrderLine.Product.Unit.Category != 0 && m_OrderLine.TareUsed) m_OrderLine.TareUsed = false;

            RefreshTotals();
            // Markers are refreshed only while one of this control's children has focus.
            if (ActiveControl != null) SetWeighingInfo();
            if (LineChanged != null) LineChanged(this, new EventArgs());
        }

        /// <summary>
        /// Runs from the selector with a sender, or with a null sender from UpdateLinePrices and
        /// RefreshProduct to recompute without resetting the boxes or touching the inventory list.
        /// The weights are saved first because ResetInputControls clears the boxes without
        /// suppression, and ObjectChanged then rewrites the line's weights from the empty boxes.
        /// </summary>
        private void ProductChanged(object sender, EventArgs e)
        {
            decimal S1_Weight = m_OrderLine.S1_Weight;
            decimal S2_Weight = m_OrderLine.S2_Weight;
            DateTime S1_Datetime = m_OrderLine.S1_Datetime;

            // Only new lines that have no second weighing yet lose their typed values when a
            // product is picked.
            if (sender != null && m_OrderLine.IsNew && m_OrderLine.S2_Datetime == DateTime.MinValue)
                ResetInputControls();

            // Single-weight mode fixes the first weight at zero and locks its box.
            if (EDLibrary.SingleWeightMode)
            {
                m_OrderLine.S1_Weight = new decimal();
                txtWh1.Text = "0";
                txtWh1.Enabled = false;
            }

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Purchase)
            {
                // The | binds tighter than &&. A saved second weight is restored when it is not
                // zero and the box is empty or the order is new.
                if (S2_Weight != 0 && txtWh2.Text.Trim().Length == 0 | m_OrderLine.Order.IsNew)
                    txtWh2.Text = BOLibrary.WeightFromDefaultMU(S2_Weight).ToString();
            }

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                if (sender != null) 
                {
                    // The first product change on a saved order queues the line for inventory
                    // adjustment. Without a product, a bare entry with RefNo 0 is queued.
                    if (m_OrderLine.Product.ID !=0)
                    {
                        if (!m_OrderLine.Order.IsNew && m_Counter == 0)
                        {
                            AddLineToInvtryAdjList();
                            m_Counter++;
                        }
                    }
                    else
                    {
                        if (!m_OrderLine.Order.IsNew && m_Counter == 0)
                        {
                            Inventory inventory = new Inventory();
                            inventory.OrderLine = m_OrderLine.ID;
                            inventory.RefNo = 0;
                            BOLibrary.InventoryAdjustmentList.Add(inventory);
                            m_Counter++;
                        }
                    }
                }
            }


            // Records whether the line's product was IsNew before the selection replaces it. It is
            // used later for the department check and the percent discount.
            bool dummy = m_OrderLine.Product.IsNew;
            
            // In supplier departments a plain Product is replaced by its ProductSupplier row for
            // this client, the first match, so the line takes the supplier's product code. Other
            // departments take the selection as a Product, and any other type becomes null.
            if (m_OrderLine.Order.Department.SpecialType == SpecialTypes.SupplierDepartment)
                if (productQuickSelector.SelectedObject == null)
                {
                    m_OrderLine.Product = null;
                    m_OrderLine.ProductCode = string.Empty;
                }
                else
                {
                    if (productQuickSelector.SelectedObject is Product)
                    {
                        GenericCollection productSupplier = new GenericCollection("ProductSuppliers");
                        productSupplier.Criteria = "ProductID = " + (productQuickSelector.SelectedObject as Product).ID.ToString() + " AND SupplierID = " + m_OrderLine.Order.Client.ID.ToString() + " AND RecordDeleted = 0";
                        productSupplier.ReadCollection();
                        productQuickSelector.SelectedObject = (productSupplier[0] as ProductSupplier);
                        m_OrderLine.Product = (productSupplier[0] as ProductSupplier).Product;
                        m_OrderLine.ProductCode = (productQuickSelector.SelectedObject as ProductSupplier).Code;
                    }
                    else
                    {
                        m_OrderLine.Product = (productQuickSelector.SelectedObject as ProductSupplier).Product;
                        m_OrderLine.ProductCode = (productQuickSelector.SelectedObject as ProductSupplier).Code; 
                    }
                }

            else m_OrderLine.Product = productQuickSelector.SelectedObject as Product;
            
            // A product not valid on the open order's department is refused when the previous
            // product was not new, when no department is valid, or when the second weighing is
            // already done. Otherwise the order moves to the first valid department the user has
            // any OrdersView permission on.
            if (m_OrderLine.Order.Status == OrderStatuses.Open && !m_OrderLine.Product.IsNew && !m_OrderLine.Product.IsValidOnDepartment(m_OrderLine.Order.Department))
            {
                GenericCollection departments = EDLibrary.ShareDataBetweenCompanies | EDLibrary.ShareProductsBetweenCompanies ?
                    m_OrderLine.Product.ValidDepartments() : m_OrderLine.Product.ValidDepartments(m_OrderLine.Order.Department.Company);
                if (!dummy | departments.Count == 0 | m_OrderLine.S2_Datetime != DateTime.MinValue)
                {
                    MessageBox.Show(m_OrderLine.Product.ToString() + " - " + Resources.InvalidSelectionOnDepartment,
                                    Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    m_OrderLine.Product = null;
                    productQuickSelector.SelectedObject = null;
                    return;
                }
                bool changeArea = false;
                // The first department in collection order with a permission other than None wins.
                // Focus then moves to the active editor's weighing and back to this control.
                foreach (Department d in departments)
                {
                    Permissions perm = EDLibrary.GetPermission(Editors.OrdersView, d);
                    if (perm != Permissions.None)
                    {
                        m_OrderLine.Order.Department = d;
                        
                        if (DepartmentChanged != null) DepartmentChanged(this, new EventArgs());
                        EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditorControl.SetFocusOnWeighing();
                        Focus();
                        changeArea = true;
                        break;
                    }
                }
                if (!changeArea)
                {
                    MessageBox.Show(m_OrderLine.Product.ToString() + " - " + Resources.InvalidSelectionOnDepartment,
                                    Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    m_OrderLine.Product = null;
                    productQuickSelector.SelectedObject = null;
                    return;
                }
            }

            // A product outside its valid schedule is cleared with a warning, and the rest of the
            // update, including LineChanged, is skipped.
            if (!m_OrderLine.Product.IsNew && !m_OrderLine.Product.IsValidOnDate(DateTime.Now))
            {
                m_OrderLine.Product = null;
                productQuickSelector.SelectedObject = null;
                MessageBox.Show(Resources.InvalidSelectionCheckSchedule,
                                Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // New products leave the unit null. The weighing system uses the current
                // measurement unit, and other applications use the product's unit.
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem) m_OrderLine.Unit = m_OrderLine.Product.IsNew ? null : BOLibrary.CurrentMU;
                else m_OrderLine.Unit = m_OrderLine.Product.IsNew ? null : m_OrderLine.Product.Unit;

                // Tax-exempt client or project gives 0. Otherwise a non-zero client rate wins over
                // the product rate, so client 0 with product 25 gives 25.
                if (m_OrderLine.Order.Client.TaxExempt || m_OrderLine.Order.Project.TaxExempt)
                    m_OrderLine.VATPercent = 0;
                else if (m_OrderLine.Order.Client.VATPercent != 0) m_OrderLine.VATPercent = m_OrderLine.Order.Client.VATPercent;
                else m_OrderLine.VATPercent = m_OrderLine.Product.VATPercent;

                m_OrderLine.Category = m_OrderLine.Product.Category;
                m_OrderLine.CalcFormula = m_OrderLine.Product.CalcFormulaId;

                // For weight-based material products the saved first weight is restored as tare.
                // SetTara(decimal) fills txtWh1 only when it is empty or the order is new, so on a
                // saved order the first source that fills the box wins, and on a new order later
                // calls overwrite earlier ones.
                if (m_OrderLine.Category == ProductCategory.MaterialProduct & m_OrderLine.Product.Unit.Category == 0)
                {
                    if (!EDLibrary.SingleWeightMode)
                    {
                        SetTara(S1_Weight);
                        if(S1_Weight != 0) m_OrderLine.S1_Datetime = S1_Datetime;

                        if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        {
                            if (BOLibrary.CurrentDepartment.BusinessType != BusinessTypes.Purchase && BOLibrary.SetTareFromPreviousGross)
                                SetTara(m_OrderLine.Order.Lines.GetPreviousWeight(m_OrderLine.WheighingNo));
                        }
                        else SetTara(m_OrderLine.Order.Lines.GetPreviousWeight(m_OrderLine.WheighingNo));
                    }

                    // For a new product, zero weights that were not entered manually also lose
                    // their timestamps.
                    if (m_OrderLine.Product.IsNew)
                    {
                        if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        {
                            if (m_OrderLine.S1_Weight == decimal.Zero && !EDLibrary.SingleWeightMode && !m_OrderLine.Manuel_S1) m_OrderLine.S1_Datetime = DateTime.MinValue;
                            if (m_OrderLine.S2_Weight == decimal.Zero && !m_OrderLine.Manuel_S2) m_OrderLine.S2_Datetime = DateTime.MinValue;
                        }
                        else
                        {
                            if (m_OrderLine.S1_Weight == decimal.Zero && !EDLibrary.SingleWeightMode) m_OrderLine.S1_Datetime = DateTime.MinValue;
                            if (m_OrderLine.S2_Weight == decimal.Zero) m_OrderLine.S2_Datetime = DateTime.MinValue;
                        }
                    }
                }
                else
                {
                    // The boxes are cleared before the line fields are set. The TextChanged writes
                    // from clearing happen first, and MinValue with the current time then stays as
                    // the line's no-weighing state.
                    txtWh1.Text = txtWh2.Text = string.Empty;
                    SetWeighingInfo();

                    m_OrderLine.S2_Weight = m_OrderLine.S1_Weight = decimal.MinValue;
                    m_OrderLine.S1_Datetime = m_OrderLine.S2_Datetime = DateTime.Now;
                }

                // Prices are looked up only when the line has no price or the product is new. In
                // weighing-system purchase departments with a supplier, the supplier's base price
                // and price list replace the client's.
                if (m_OrderLine.ProdUnitPrice == 0 | m_OrderLine.Product.IsNew)
                {
                    m_OrderLine.ProdUnitPrice = BOLibrary.PriceToDefaultMU(m_OrderLine.Product.ProductBasePrice(m_OrderLine.Order.Client,
                    m_OrderLine.Order.Project, m_OrderLine.Order.Department, DateTime.Now), m_OrderLine.Product.Unit);

                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Purchase && m_OrderLine.Order.Supplier != null)
                        m_OrderLine.ProdUnitPrice = BOLibrary.PriceToDefaultMU(m_OrderLine.Product.ProductBasePrice(m_OrderLine.Order.Supplier,
                        m_OrderLine.Order.SupplierProject, m_OrderLine.Order.Department, DateTime.Now), m_OrderLine.Product.Unit);

                    PriceListDetail detail = m_OrderLine.Product.ProductPriceList(m_OrderLine.Order.Client, m_OrderLine.Order.Project, m_OrderLine.Order.Department, DateTime.Now);
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Purchase && m_OrderLine.Order.Supplier != null)
                        detail = m_OrderLine.Product.ProductPriceList(m_OrderLine.Order.Supplier, m_OrderLine.Order.SupplierProject,
                        m_OrderLine.Order.Department, DateTime.Now);

                    // A percent discount is stored as is. In the weighing system it is taken only
                    // when the previous product was new or the product name is empty. Other
                    // discount types are converted to the default unit and stored as a UnitPrice
                    // discount.
                    if (detail.Type == DiscountType.Percent)
                    {
                        if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        {
                            if (dummy || m_OrderLine.Product.Name == string.Empty)
                                m_OrderLine.DiscountValue = detail.Value;
                        }
                        else m_OrderLine.DiscountValue = detail.Value;
                        m_OrderLine.DiscountType = DiscountType.Percent;
                    }
                    else
                    {
                        m_OrderLine.DiscountValue = BOLibrary.PriceToDefaultMU(detail.Value, m_OrderLine.Product.Unit);
                        m_OrderLine.DiscountType = DiscountType.UnitPrice;
                    }
                }

                if (m_OrderLine.Product.IsNew)
                {
                    m_ManualUnitPrice = false;
                    m_OrderLine.Manual_UP = false;
                }

                if (!m_OrderLine.Manual_UP) txtUnitPrice.ClearInfo();

                // Transport and service data come last so that their quantity and price overwrite
                // what the refreshes above wrote into the boxes.
                RefreshLayout();
                RefreshPrices();
                RefreshTotals();
                RefreshTransportAndServiceData();

                if (LineChanged != null) LineChanged(this, new EventArgs());
                if (LineProductChanged != null) LineProductChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Clearing the boxes raises TextChanged for all except txtNetPrice. Because m_ManualWeight
        /// is cleared first, ObjectChanged records the cleared weights as not manual.
        /// </summary>
        private void ResetInputControls()
        {
            m_ManualWeight = false;
            txtCorr.Text = txtWh2.Text = txtWh1.Text = txtNet.Text = txtNetPrice.Text = string.Empty;
        }

        /// <summary>
        /// Reruns the product update with a null sender, which keeps the typed values and the
        /// inventory list untouched.
        /// </summary>
        public void UpdateLinePrices()
        {
            ProductChanged(null, null);
        }
        
        /// <summary>
        /// Re-lays out the row because the selector's start position depends on pbScan's
        /// visibility.
        /// </summary>
        public void ToggelImage(bool show)
        {
            pbScan.Visible = show;
            OrderLineControl_Resize(null, null);
        }

        public void SelectProductFromContext()
        {
            productQuickSelector.SelectFromContextMenu();
        }

        public void AddProductFromContext()
        {
            productQuickSelector.AddFromContextMenu();
        }

        public void ClearProductFromContext()
        {
            productQuickSelector.ClearData();
        }

        /// <summary>
        /// The confirmation text depends on whether the line has media attached, and No is the
        /// default button. Only after a confirmed delete is a saved line with a product queued for
        /// inventory adjustment.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (m_OrderLine.Media.Count > 0)
            {
                if (MessageBox.Show(Resources.DoYouWantToDeleteThisLineWithPictures, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    DeleteLineRequest(this, new EventArgs());
                else return;
            }
            else
            {
                if (MessageBox.Show(Resources.DoYouWantToDeleteThisLine, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    DeleteLineRequest(this, new EventArgs());
                else return;
            }
            if (m_OrderLine.Product.ID != 0 && !m_OrderLine.IsNew) AddLineToInvtryAdjList();
        }

        /// <summary>
        /// Attached to the net and quantity boxes. The | binds tighter than &amp;&amp;, so Enter
        /// acts when this is the last line or the last line's product is auto-added, and only while
        /// NewLineRequest has a subscriber. With the AskForAddMoreLines setting on and the order
        /// valid to close, Yes adds a line, No finishes and Cancel does nothing. Otherwise Enter
        /// finishes.
        /// </summary>
        private void txtCorr_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (m_OrderLine.WheighingNo == this.Parent.Controls.Count | m_OrderLine.Order.Lines[this.Parent.Controls.Count - 1].Product.AutoAddProduct &&
                e.KeyChar == '\r' && NewLineRequest != null)
            {
                if (Convert.ToBoolean(DBAccess.GetAppSetting("AskForAddMoreLines", false,
                    null, m_OrderLine.Order.Department).Value) && m_OrderLine.Order.IsValidToClose)
                {
                    switch (MessageBox.Show(Resources.DoYouWantToAddNewLine, string.Empty, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        case DialogResult.Yes: NewLineRequest(this, new EventArgs());
                            break;

                        case DialogResult.No: if (FinishRequest != null) FinishRequest(this, new EventArgs());
                            break;
                    }
                }
                else
                {
                    if (FinishRequest != null) FinishRequest(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// With a password pending, users whose profile ID is not 1 get a login dialog. A No result
        /// swallows the key and keeps the prompt armed.
        /// </summary>
        private void txtUnitPrice_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (m_AskForPassword && !(EDLibrary.CurrentUser.Profile.ID==1))
            {
                SimpleLogin depPassword = new SimpleLogin(true);
                DialogResult result = depPassword.ShowDialog();
                if (result == DialogResult.No)
                {
                    e.Handled = true;
                    return;
                }
                m_AskForPassword = false;
            }
         
       
            // Any key except Enter marks the next unit price change as manual.
            if (e.KeyChar != '\r') 
            { 
                m_ManualUnitPrice = true;
            }


        }
      
        /// <summary>
        /// Affects only InputTextBox children, the delete button and the selector. Labels and icons
        /// keep their state, and the notes height is re-evaluated.
        /// </summary>
        internal void DisableInputControls(bool disabled)
        {
            btnDelete.Enabled = productQuickSelector.Enabled = !disabled;
            
            foreach (Control c in Controls)
            {
                if (c is InputTextBox ) (c as InputTextBox).Enabled = !disabled;
            }

            ShowHideNotes();
        }

        /// <summary>
        /// The | binds tighter than &amp;&amp;: a non-zero tare is written when txtWh1 is empty or
        /// the order is new. The text raises ObjectChanged, which clears TareUsed, so the flag is
        /// set again afterwards.
        /// </summary>
        internal void SetTara(decimal tara)
        {
            if (tara != 0 && txtWh1.Text.Trim().Length == 0 | m_OrderLine.Order.IsNew)
            {
                m_ManualWeight = false;
                txtWh1.Text = BOLibrary.WeightFromDefaultMU(tara).ToString();
                m_OrderLine.TareUsed = true;
            }
        }

        internal void SetTara(VehicleWeight tara)
        {

          // Under UseNTEP no vehicle tare is applied.
          if (!EDLibrary.UseNTEP)
           {
            if (tara.TaraWeight != 0 && txtWh1.Text.Trim().Length == 0 | m_OrderLine.Order.IsNew)
            {
                m_ManualWeight = false;
                // Units with Category 1 or 2 receive the vehicle's volume in the correction box.
                // Others receive the tare weight in txtWh1.
                if (m_OrderLine.Product.Unit.Category == 2 | m_OrderLine.Product.Unit.Category == 1)
                    txtCorr.Text = tara.Volume.ToString();
                else txtWh1.Text = BOLibrary.WeightFromDefaultMU(tara.TaraWeight).ToString();
                m_OrderLine.S1_Datetime = tara.TaraDate;
                if (tara.User != null && !tara.User.IsNew) m_OrderLine.S1_User = tara.User;
                m_OrderLine.TareUsed = true;
            }
        }
        }

        /// <summary>
        /// Resets tare state on the line, and then clears txtWh1. Clearing the box raises
        /// TextChanged, so ObjectChanged runs again.
        /// </summary>
        internal void ClearTara()
        {
                m_OrderLine.TareUsed = false;
                m_OrderLine.S1_Datetime = DateTime.MinValue;
                m_OrderLine.S1_Weight = decimal.MinValue;
                txtWh1.Text = string.Empty;
        }

        /// <summary>
        /// KeyPress handler for both weight boxes. Enter on an empty box or '+' on a filled one
        /// asks the host for a scale weight and marks it as not manual. The other branches decide
        /// whether a typed key is accepted as a manual weight, depending on NTEP, scale stability
        /// and the user's AllowManualWeightEntry.
        /// </summary>
        private void RequestWeight(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && (sender as TextBox).Text.Trim() == string.Empty)
            {
                m_ManualWeight = false;
                (sender as Control).Focus();
                if (WeightRequest != null) WeightRequest(sender, new EventArgs());
            }
            else if (e.KeyChar == '+' && (sender as TextBox).Text.Trim() != string.Empty)
            {
                m_ManualWeight = false;
                (sender as Control).Focus();
                if (WeightRequest != null) WeightRequest(sender, new EventArgs());
            }
            else if (e.KeyChar == '\b' && EDLibrary.UseNTEP && EDLibrary.CurrentUser.AllowManualWeightEntry && EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                MessageBox.Show("No manual entries allowed! Press 'Enter' to aquire weight from scale.", "Weight Entry", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Handled = true;
            }
            else if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && EDLibrary.UseNTEP)
            {
                bool nonStable = false;
                ScaleAquiredData data = ((IScaleWeightsManager)EDLibrary.ScaleWeightsManager.ScalesForm).GetScaleAquiredData();

                // Typing under NTEP is refused while the active editor's scale reports anything
                // but NoMotion. With no current scale the key is accepted as manual.
                if (EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditorControl.CurrentScale != null && EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditorControl.CurrentScale.Stability != (int)Stability.NoMotion) nonStable = true;
                if (nonStable)
                {
                    MessageBox.Show("No manual entries allowed! Press 'Enter' to aquire weight from scale.", "Weight Entry", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Handled = true;
                }
                else m_ManualWeight = true;
            }
            else if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && !EDLibrary.CurrentUser.AllowManualWeightEntry)
            {
                MessageBox.Show("No manual entries allowed! Press 'Enter' to aquire weight from scale.", "Weight Entry", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Handled = true;
            }
            else m_ManualWeight = true;
        }

        /// <summary>
        /// In the weighing system, when manual entry is not allowed or NTEP is on, every key except
        /// Enter, Backspace and Delete is suppressed. Backspace is suppressed as well, and Delete
        /// empties the box. RequestWeight then only sees Enter from these boxes.
        /// </summary>
        private void KeyDownEvent(object sender, KeyEventArgs e)
        {
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                if (!EDLibrary.CurrentUser.AllowManualWeightEntry || EDLibrary.UseNTEP)
                {
                    if (e.KeyCode == Keys.Back)
                    {
                        e.SuppressKeyPress = true; ;
                    }
                    else if (e.KeyCode == Keys.Delete)
                    {
                        e.SuppressKeyPress = true;
                        (sender as TextBox).Text = string.Empty;
                        if (EDLibrary.UseNTEP)
                        {
                            bool nonStable = false;
                            ScaleAquiredData data = ((IScaleWeightsManager)EDLibrary.ScaleWeightsManager.ScalesForm).GetScaleAquiredData();

                            if (EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditorControl.CurrentScale != null && EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditorControl.CurrentScale.Stability != (int)Stability.NoMotion) nonStable = true;
                            if (nonStable) e.Handled = true;
                        }
                        else if (!EDLibrary.CurrentUser.AllowManualWeightEntry) e.Handled = true;
                    }
                    else if (e.KeyCode != Keys.Enter)
                    {
                        e.SuppressKeyPress = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reruns the product update with a null sender, the same path as UpdateLinePrices.
        /// </summary>
        internal void RefreshProduct()
        {
            ProductChanged(null, null);
        }

        /// <summary>
        /// Detaches the handler around the assignment, so any SelectedObjectChanged it raises does
        /// not run ProductChanged with a sender. The single null-sender update follows.
        /// </summary>
        internal void RefreshProduct(bool updateProduct)
        {
            if (updateProduct)
            {
                productQuickSelector.SelectedObjectChanged -= new EventHandler(ProductChanged);
                productQuickSelector.SelectedObject = m_OrderLine.Product;
                productQuickSelector.SelectedObjectChanged += new EventHandler(ProductChanged);
            }
            RefreshProduct();
        }

        /// <summary>
        /// Weight units go to txtWh1 while it is empty and to txtWh2 afterwards. Other units go to
        /// the correction box.
        /// </summary>
        internal void SetFocusOnSecondWeighing()
        {
            if (m_OrderLine.Product.Unit.Category == 0)
            {
                if (string.IsNullOrEmpty(txtWh1.Text)) txtWh1.Focus();
                else txtWh2.Focus();
            }
            else txtCorr.Focus();
        }

        /// <summary>
        /// Reloads the weight boxes and totals from the line after its values were changed
        /// elsewhere.
        /// </summary>
        internal void RefreshCorrectedLine()
        {
            RefreshWeighingData();
            RefreshTotals();
        }

        public void UpdateLanguage()
        {
        }

        /// <summary>
        /// Without a line, only digits, unit label and permissions are applied.
        /// </summary>
        public void UpdateMU()
        {
            txtWh1.MaskedDecimalDigits = txtWh2.MaskedDecimalDigits = txtNet.MaskedDecimalDigits = EDLibrary.DefaultUnitDecimals;
            txtCorr.MaskedDecimalDigits = EDLibrary.DefaultUnitDecimals;
            if (m_OrderLine != null)
            {
                RefreshPrices();
                RefreshWeighingData();
            }

            if (EDLibrary.UseNTEP) lblUnit.Visible = false; else lblUnit.Visible = true;


            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // Disables the unit price box without full Products permission and the discount
                // box without full PriceLists permission. Nothing here re-enables them, but
                // RefreshLayout may.
                if (!(EDLibrary.GetPermission(Editors.Products) == Permissions.Full)) 
                {
                    txtUnitPrice.Enabled = false;
                }
                if (!(EDLibrary.GetPermission(Editors.PriceLists) == Permissions.Full))
                {
                    txtDiscount.Enabled = false;
                }
               
            }

           
        }

        public void UpdatePrices()
        {
            txtUnitPrice.MaskedDecimalDigits = txtDiscount.MaskedDecimalDigits = EDLibrary.DefaultCurrencyDecimals;
            
            // The net price shows the currency decimals up to 2. For example, 3 gives 2, and 0
            // stays 0.
            if (EDLibrary.DefaultCurrencyDecimals < 3)
                txtNetPrice.MaskedDecimalDigits = EDLibrary.DefaultCurrencyDecimals;
            else txtNetPrice.MaskedDecimalDigits = 2;

            if (m_OrderLine != null) 
            {
                RefreshPrices();
                RefreshTotals();
            }
        }

        public void UpdateSecurity()
        {

        }

        /// <summary>
        /// Refuses non-empty values above 100 or below 0 and sets an error message on the box. Text
        /// that Convert.ToDecimal cannot parse throws.
        /// </summary>
        private void ValidatePercent(object sender, CancelEventArgs e)
        {
            InputTextBox v = sender as InputTextBox;
            if (v.Text.Length > 0 && Convert.ToDecimal(v.Text) > 100 | Convert.ToDecimal(v.Text) < 0)
            {
                e.Cancel = true;
                v.SetErrorWithCustomMessage(Resources.InvalidInput);
            }
            else v.ClearErrorCustomMessage();
        }

        /// <summary>
        /// The name is the selector text without its "RefNo - " prefix. LineChanged fires only when
        /// a saved product ends up with a name different from its own.
        /// </summary>
        private void productQuickSelector_Leave(object sender, EventArgs e)
        {
            m_OrderLine.ProductName = productQuickSelector.Text.Replace(m_OrderLine.Product.RefNo.ToString() + " - ", string.Empty);
            if (!m_OrderLine.Product.IsNew && m_OrderLine.ProductName != m_OrderLine.Product.Name)
            {
                if (LineChanged != null) LineChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Single quotes in the product name are doubled for the filter. After the selector closes,
        /// the icon is shown or hidden again by whether media still exist.
        /// </summary>
        private void pbScan_Click(object sender, EventArgs e)
        {
            Selector.ShowSelector(Editors.Media, null, null, true, false, true, "RelateType = 'Product' AND RelateName = '" + m_OrderLine.ProductName.Replace("'", "''") + "'");
            pbScan.Visible = MediaEnabled;
            OrderLineControl_Resize(null, null);
        }

        /// <summary>
        /// The weighing system checks for media even on unsaved lines. Other applications require a
        /// saved line.
        /// </summary>
        private bool MediaEnabled
        {
            get
            {
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem) return EDLibrary.AttachmentsUsed && Engine.Exists("Media", "RecordDeleted = 0 AND RelateType = 'Product' AND RelateName = '" + m_OrderLine.ProductName.Replace("'", "''") + "'");
                return EDLibrary.AttachmentsUsed && !m_OrderLine.IsNew && Engine.Exists("Media", "RecordDeleted = 0 AND RelateType = 'Product' AND RelateName = '" + m_OrderLine.ProductName.Replace("'", "''") + "'");
            }
        }

        /// <summary>
        /// Queues the line's product and amount. Products whose unit is named "Count" record M3stk,
        /// and the others record Net.
        /// </summary>
        private void AddLineToInvtryAdjList()
        {
            Inventory inventory = new Inventory();
            inventory.OrderLine = m_OrderLine.ID;
            inventory.RefNo = m_OrderLine.Product.RefNo;
            inventory.Name = m_OrderLine.Product.Name;
            inventory.ID = m_OrderLine.Product.ID;
            if (m_OrderLine.Product.Unit.Name == "Count") inventory.InventoryAmount = m_OrderLine.M3stk;
            else inventory.InventoryAmount = m_OrderLine.Net;
            BOLibrary.InventoryAdjustmentList.Add(inventory);
        }
     
        /// <summary>
        /// Resets only m_Counter, used by ProductChanged, and not counter, used by ObjectChanged.
        /// </summary>
        public void ResetInventoryCounter()
        {
            m_Counter = 0;
        }
   
        /// <summary>
        /// Arms the password prompt on each entry, so it is asked again after the user leaves and
        /// returns.
        /// </summary>
        private void txtUnitPrice_Enter(object sender, EventArgs e)
        {
            if (BOLibrary.RequireAdminPasswordUP)
                m_AskForPassword = true;

        }
    }

}
