/*
 * Fills the order-line editor's text boxes from m_OrderLine and, for transport and service lines,
 * recomputes that line's quantity (M3stk), unit price, discount and cost before showing them.
 * RefreshWeighingData shows weights, correction, net and percentages. RefreshPrices works out the
 * unit price and discount in display units, using GetProductUnitPrice for threshold (bulk)
 * pricing. CalculateWholeSale and GetProductUnitPrice share the wholesaleUsed field, which
 * RefreshPrices reads to force a repaint. Every refresh method sets m_DontTriggerChangeEvents to
 * true while it writes to controls and resets it to false as its last step.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors;

public partial class OrderLineControl:UserControl, IUICustomize
{
	#region methods
	/// <summary>
	/// Fills the weight, correction, net, percentage, notes and transport controls from
	/// m_OrderLine, with branches chosen by EDLibrary.CurrentApplication and several library
	/// settings.
	/// </summary>
	public void RefreshWeighingData()
	{
        // Stays true until the final line of the method, so every text assignment in between
        // happens while the flag is raised.
        m_DontTriggerChangeEvents = true;
        // In the weighing system, a zero weight shows as empty only when its manual flag is off,
        // so a zero that was entered by hand stays visible as "0".
        if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
        {
            txtWh1.Text = ((m_OrderLine.S1_Weight == decimal.Zero) && m_OrderLine.Manuel_S1 == false) ? string.Empty : BOLibrary.WeightFromDefaultMU(m_OrderLine.S1_Weight).ToString();
            txtWh2.Text = ((m_OrderLine.S2_Weight == decimal.Zero) && m_OrderLine.Manuel_S2 == false) ? string.Empty : BOLibrary.WeightFromDefaultMU(m_OrderLine.S2_Weight).ToString();
        }
        else
        {
            txtWh1.Text = (m_OrderLine.S1_Weight == decimal.Zero) ? string.Empty : BOLibrary.WeightFromDefaultMU(m_OrderLine.S1_Weight).ToString();
            txtWh2.Text = (m_OrderLine.S2_Weight == decimal.Zero) ? string.Empty : BOLibrary.WeightFromDefaultMU(m_OrderLine.S2_Weight).ToString();
        }

        // SetWeighingInfo runs between the first weight display and the zero-from-scale override
        // below, so that override has the final say on both weight boxes.
        SetWeighingInfo();

        // While the order is under edition and zeros are taken from the scale, both weights are
        // shown even when they are zero, which replaces the empty text set above.
        if (EDLibrary.AquireZeroFromScale && EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && m_OrderLine.Order.Status == TelreTia.Common.BusinessObjects.OrderStatuses.UnderEdition)
        {
            txtWh1.Text = BOLibrary.WeightFromDefaultMU(m_OrderLine.S1_Weight).ToString();
            txtWh2.Text = BOLibrary.WeightFromDefaultMU(m_OrderLine.S2_Weight).ToString();
        }

        //refreshing correction/count
        if (EDLibrary.UseCorrectionAsPiecesCount || m_OrderLine.Product.Unit.Category != (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass || !m_OrderLine.Product.Unit2.IsNew && m_OrderLine.Product.PriceOnSecondUnit)
        {
            // Piece counts of zero or below stay hidden unless negative net weights are allowed.
            // When hidden, txtCorr keeps whatever text it already had.
            if (m_OrderLine.M3stk > decimal.Zero || BOLibrary.AllowNegativeNetWeights)
                txtCorr.Text = m_OrderLine.M3stk.ToString();
        }
        else if (EDLibrary.UseCorrectionAsSupplyWeight)
        {
            // Supply weight is compared with the line's net weight. Example: supply 1000 and net
            // 995 give 5*100/1000 = 0.5%, which is within the 1% limit, so the text is blue and
            // regular. A net of 980 gives 2%, so the text is red and bold.
            if (m_OrderLine.SupplyWeight > decimal.Zero)
            {
                txtCorr.Text = BOLibrary.WeightFromDefaultMU(m_OrderLine.SupplyWeight).ToString();

                //color difference between supply weight in order and net weight in orderline
                if (m_OrderLine.SupplyWeight > decimal.Zero && Math.Abs(m_OrderLine.SupplyWeight - m_OrderLine.Net) * 100 / m_OrderLine.SupplyWeight <= 1)
                {
                    txtCorr.ForeColor = Color.Blue;
                    txtCorr.Font = new Font(txtCorr.Font, FontStyle.Regular);
                }
                else
                {
                    txtCorr.ForeColor = Color.Red;
                    txtCorr.Font = new Font(txtCorr.Font, FontStyle.Bold);
                }
            }
            else txtCorr.ForeColor = SystemColors.ControlText;
        }
        else
        {
            // With unit choice on and a volume or length chosen unit, the correction box shows
            // M3stk. Otherwise it shows the adjustment weight, left empty when zero.
            if (BOLibrary.ChooseUnit && (m_OrderLine.ChosenUnit.Category == (int)TelreTia.Common.BusinessObjects.UnitCategory.Volume || m_OrderLine.ChosenUnit.Category == (int)TelreTia.Common.BusinessObjects.UnitCategory.Length))
                txtCorr.Text = m_OrderLine.M3stk.ToString();
            else txtCorr.Text = (m_OrderLine.AdjustmentWeight == decimal.Zero) ? string.Empty : BOLibrary.WeightFromDefaultMU(m_OrderLine.AdjustmentWeight).ToString();
        }

        // Only lines whose product category is not Normal get txtNet and the cost boxes refreshed
        // here. The weighing branch tests the product's category, while the other branch tests the
        // line's own Category.
        if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
        {
            if (m_OrderLine.Product.Category != TelreTia.Common.BusinessObjects.ProductCategory.Normal)
            {
                // A mass-unit quantity is converted out of the default measure unit. Any other
                // unit shows M3stk unchanged.
                txtNet.Text = m_OrderLine.Product.Unit.Category == (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass ? BOLibrary.WeightFromDefaultMU(m_OrderLine.M3stk).ToString() : m_OrderLine.M3stk.ToString();

                if (EDLibrary.UseAdvancedTransport)
                {
                    txtCostUnitPrice.Text = m_OrderLine.CostUnitPrice.ToString();
                    txtCostPrice.Text = m_OrderLine.CostPrice.ToString();
                }
            }
        }
        else
        {
            if (m_OrderLine.Category != TelreTia.Common.BusinessObjects.ProductCategory.Normal)
            {
                // Outside the weighing system a zero quantity shows as empty, and conversion
                // applies to the Weight unit category rather than Mass.
                txtNet.Text = m_OrderLine.M3stk == decimal.Zero ? string.Empty : (m_OrderLine.Product.Unit.Category == (int)TelreTia.Common.BusinessObjects.UnitCategory.Weight ? BOLibrary.WeightFromDefaultMU(m_OrderLine.M3stk).ToString() : m_OrderLine.M3stk.ToString());
                if (EDLibrary.UseAdvancedTransport)
                {
                    txtCostUnitPrice.Text = m_OrderLine.CostUnitPrice.ToString();
                    txtCostPrice.Text = m_OrderLine.CostPrice.ToString();
                }
            }
        }
        // The constructor with all three parts set to -1, negative and scale 0, gives
        // decimal.MinValue. That value is shown as empty, the same as zero.
        txtRejectedPercent.Text = (m_OrderLine.RejectedPercent == decimal.Zero || m_OrderLine.RejectedPercent == new decimal(-1, -1, -1, true, 0)) ? string.Empty : m_OrderLine.RejectedPercent.ToString();
        txtHumidityPercent.Text = (m_OrderLine.HumidityPercent == decimal.Zero) ? string.Empty : m_OrderLine.HumidityPercent.ToString();
        txtNotes.Text = m_OrderLine.Notes2;
        txtNotes1.Text = m_OrderLine.Notes;
        chkIncludeTransport.Checked = m_OrderLine.IncludeTransport;

        // In single-weight mode, S1 is cleared on the business object itself once the order has
        // left UnderEdition. The first weight box always shows the value, including "0", and is
        // disabled.
        if (EDLibrary.SingleWeightMode)
        {
            if (m_OrderLine.Order.Status != TelreTia.Common.BusinessObjects.OrderStatuses.UnderEdition)
                m_OrderLine.S1_Weight = decimal.Zero;
            txtWh1.Text = m_OrderLine.S1_Weight.ToString();
            txtWh1.Enabled = false;
        }
        m_DontTriggerChangeEvents = false;		
	}

	/// <summary>
	/// Repeats only the display half of the single-weight step in RefreshWeighingData and never
	/// changes S1_Weight.
	/// </summary>
	internal void UpdateSingleWeightControls()
	{
		txtWh1.Text = m_OrderLine.S1_Weight.ToString();
		txtWh1.Enabled = false;
	}

	/// <summary>
	/// Works out prodUnitPrice and discountValue for display, then writes txtUnitPrice, txtDiscount
	/// and the unit and discount labels. Several of its branches call GetProductUnitPrice, which
	/// can write ProdUnitPrice back to the line and set wholesaleUsed.
	/// </summary>
	public void RefreshPrices()
	{
		m_DontTriggerChangeEvents = true;
		decimal prodUnitPrice = 0;
		// A percentage discount is kept as stored. An amount discount is first converted from the
		// default measure unit to BOLibrary.CurrentMU.
		decimal discountValue = (m_OrderLine.DiscountType == TelreTia.Common.BusinessObjects.DiscountType.Percentage) ?
			m_OrderLine.DiscountValue : BOLibrary.PriceFromDefaultMU(m_OrderLine.DiscountValue, BOLibrary.CurrentMU);

		// Within every weighing-system branch, a product whose first or second unit category is
		// above Mass uses BOLibrary.DatabaseMU as the price unit instead of a mass-based unit.
		if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
		{
			if (!BOLibrary.ChooseUnit)
			{
				if (BOLibrary.UseProductUnitPriceUnit)
				{
					// With product price units in use, the threshold-aware price from
					// GetProductUnitPrice is shown per the product's own unit.
					prodUnitPrice = BOLibrary.PriceToDisplayMU(GetProductUnitPrice(m_OrderLine), (m_OrderLine.Product.Unit.Category > (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass ||
						m_OrderLine.Product.Unit2.Category > (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass) ? BOLibrary.DatabaseMU : m_OrderLine.Product.Unit);

					if (m_OrderLine.DiscountType != TelreTia.Common.BusinessObjects.DiscountType.Percentage)
						discountValue = BOLibrary.PriceToDisplayMU(discountValue, (m_OrderLine.Product.Unit.Category > (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass
							|| m_OrderLine.Product.Unit2.Category > (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass) ? BOLibrary.DatabaseMU : m_OrderLine.Product.Unit);
				}
				else
				{
					// Without product price units, the price is shown per
					// BOLibrary.DiplayUnitPriceUnit.
					prodUnitPrice = BOLibrary.PriceToDisplayMU(GetProductUnitPrice(m_OrderLine), (m_OrderLine.Product.Unit.Category > (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass ||
						m_OrderLine.Product.Unit2.Category > (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass) ? BOLibrary.DatabaseMU : BOLibrary.DiplayUnitPriceUnit);

					if (m_OrderLine.DiscountType != TelreTia.Common.BusinessObjects.DiscountType.Percentage)
						discountValue = BOLibrary.PriceToDisplayMU(discountValue, (m_OrderLine.Product.Unit.Category > (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass
							|| m_OrderLine.Product.Unit2.Category > (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass) ? BOLibrary.DatabaseMU : BOLibrary.DiplayUnitPriceUnit);
				}
			}
			else
			{
				if (BOLibrary.UseProductUnitPriceUnit)
				{
					// With unit choice on, the line's stored ProdUnitPrice is shown as is, and
					// only the amount discount is converted.
					prodUnitPrice = m_OrderLine.ProdUnitPrice;
					if (m_OrderLine.DiscountType != TelreTia.Common.BusinessObjects.DiscountType.Percentage)
						discountValue = BOLibrary.PriceToDisplayMU(discountValue, (m_OrderLine.Product.Unit.Category > (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass
							|| m_OrderLine.Product.Unit2.Category > (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass) ? BOLibrary.DatabaseMU : m_OrderLine.Product.Unit);
				}
				else
				{
					// The threshold-aware product price is used only when the first entry of
					// cmbChooseUnit is selected. Any other entry keeps the stored line price.
					if (cmbChooseUnit.SelectedIndex != 0)
						prodUnitPrice = m_OrderLine.ProdUnitPrice;
					else prodUnitPrice = BOLibrary.PriceToDisplayMU(GetProductUnitPrice(m_OrderLine), (m_OrderLine.Product.Unit.Category > (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass || m_OrderLine.Product.Unit2.Category > (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass) ? BOLibrary.DatabaseMU : m_OrderLine.Product.Unit);

					if (m_OrderLine.DiscountType != TelreTia.Common.BusinessObjects.DiscountType.Percentage)
						discountValue = BOLibrary.PriceToDisplayMU(discountValue, (m_OrderLine.Product.Unit.Category > (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass
							|| m_OrderLine.Product.Unit2.Category > (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass) ? BOLibrary.DatabaseMU : BOLibrary.DiplayUnitPriceUnit);
				}
			}
		}
		else
		{
			// Because | binds tighter than &&, this reads as "formula 100 or 200, and a
			// fixed-price order". In that case the stored price is shown without conversion.
			if (m_OrderLine.Product.CalcFormulaId == 100 | m_OrderLine.Product.CalcFormulaId == 200 && m_OrderLine.Order.FixedPrice)
			{
				prodUnitPrice = m_OrderLine.ProdUnitPrice;
			}
			else
			{

				// An empty price field counts as zero; otherwise Convert.ToDecimal parses with the
				// current culture and throws on non-numeric text.
				if (BOLibrary.ChooseUnit)
					prodUnitPrice = string.IsNullOrWhiteSpace(txtUnitPrice.Text) ? 0 : Convert.ToDecimal(txtUnitPrice.Text);
				else
				{
					// Non-mass units above the Mass category convert with DatabaseMU, and mass
					// units convert with CurrentMU.
					prodUnitPrice = BOLibrary.PriceFromDefaultMU(m_OrderLine.ProdUnitPrice,
						m_OrderLine.Product.Unit.Category > (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass ? BOLibrary.DatabaseMU : BOLibrary.CurrentMU);
				}

			}
		}

		// The decimal digits of the masked boxes are set from the computed values before their
		// text is assigned below.
		txtUnitPrice.MaskedDecimalDigits = GetExactDecimals(prodUnitPrice, EDLibrary.DefaultCurrencyDecimals); 
		txtDiscount.MaskedDecimalDigits = GetExactDecimals(discountValue, EDLibrary.DefaultCurrencyDecimals); 


        // wholesaleUsed is set by GetProductUnitPrice and CalculateWholeSale. When it is true,
        // both price boxes are repainted at once.
        if (wholesaleUsed)
        {
            txtUnitPrice.Refresh();
            txtNetPrice.Refresh();
        }

		//sostituzione prezzo unitario con prezzo Unitario manuale se presente in quanto parzialmente caricato in tutte le righe dell' ordine
		if (BOLibrary.ChooseUnit && (m_OrderLine.Order.Status == TelreTia.Common.BusinessObjects.OrderStatuses.UnderEdition || m_OrderLine.Order.Status == TelreTia.Common.BusinessObjects.OrderStatuses.CameraWeighing))
		{
			// Only a manually set unit price on an order under edition or in camera weighing looks
			// up the database row.
			if (m_OrderLine.Manual_UP)
			{
				// Reads the newest row (highest ID) for this order and weighing number. A missing
				// row or a NULL price falls back to the line's own
				// price.
				DataSet results = Engine.ExtecuteSQLReturnDataset("SELECT TOP 1 * FROM OrderLines WHERE OrderID = " + m_OrderLine.Order.ID.ToString() + " AND WheighingNo = " + m_OrderLine.WheighingNo.ToString() + " ORDER BY ID DESC");
				decimal op = (results.Tables[0].Rows.Count == 0 || System.DBNull.Value.Equals(results.Tables[0].Rows[0]["ProductUnitPrice"])) ? m_OrderLine.ProdUnitPrice : Convert.ToDecimal(results.Tables[0].Rows[0]["ProductUnitPrice"]);

				// The fetched price replaces prodUnitPrice only for volume or length chosen units,
				// rounded to 8 decimals. For other units the fetched value is read but not used.
				if (m_OrderLine.ChosenUnit.Category == (int)TelreTia.Common.BusinessObjects.UnitCategory.Volume || m_OrderLine.ChosenUnit.Category == (int)TelreTia.Common.BusinessObjects.UnitCategory.Length)
				{
					prodUnitPrice = Math.Round(op, 8);
				}
			}
		}

        // For a mass product priced on its first unit, the price is converted to the chosen unit.
        // A chosen unit with ID 0 or below falls back to the product's own unit.
        if (BOLibrary.ChooseUnit && m_OrderLine.ChosenUnit != null)
        {
            if (m_OrderLine.Product.Unit.Category == (int)UnitCategory.Mass && !m_OrderLine.Product.PriceOnSecondUnit)
            {
                if (m_OrderLine.ChosenUnit.ID > 0)
                    txtUnitPrice.Text = (BOLibrary.PriceFromChosenUnit(prodUnitPrice, m_OrderLine.ChosenUnit)).ToString();
                else txtUnitPrice.Text = (BOLibrary.PriceFromChosenUnit(prodUnitPrice, m_OrderLine.Product.Unit)).ToString();
            }
            else txtUnitPrice.Text = prodUnitPrice.ToString();
        }
        else
            txtUnitPrice.Text = prodUnitPrice.ToString();

		// The inversion is applied only to percentage discounts. Example: a stored 15 shows as 85,
		// and a stored 100 shows as a literal "0".
		if (EDLibrary.InverseDiscountPercentage && m_OrderLine.DiscountType == TelreTia.Common.BusinessObjects.DiscountType.Percentage)
		{
			if (discountValue != 100)
			{
				txtDiscount.Text = (100 - discountValue).ToString();
			}
			else
			{
				txtDiscount.Text = "0";
			}
		}
		else
			txtDiscount.Text = discountValue.ToString();

		// The discount label shows "[%]" for percentages, or the default currency symbol in
		// brackets for amounts.
		lblDiscountType.Text = (m_OrderLine.DiscountType == TelreTia.Common.BusinessObjects.DiscountType.Percentage) ? "[%]" : "[" + EDLibrary.DefaultCurrencySymbol + "]";
		// With unit choice on, the label always shows the current measure unit. Otherwise a mass
		// product shows the current measure unit, and any other product shows its own unit symbol.
		if (BOLibrary.ChooseUnit)
		{
			lblUnit.Text = "[" + BOLibrary.CurrentMU.Symbol + "]";
		}
		else lblUnit.Text = "[" + (m_OrderLine.Product.Unit.Category == (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass ? BOLibrary.CurrentMU.Symbol : m_OrderLine.Product.Unit.Symbol) + "]";
		m_DontTriggerChangeEvents = false;
	}

	/// <summary>
	/// Returns the line's stored ProdUnitPrice unless the product uses a price threshold and the
	/// price was not entered manually. In that case it writes either BulkPrice or UnitPrice,
	/// converted to the default measure unit, into orderLine.ProdUnitPrice and returns it.
	/// </summary>
	private decimal GetProductUnitPrice(OrderLine orderLine)
	{
		decimal prodUnitPrice = 0;

		if (m_OrderLine.Product.UseThreshold && !m_ManualUnitPrice)
		{
			// The threshold is passed when the net weight is above the threshold converted from
			// the product unit, or when a non-mass product's M3stk is above the raw threshold.
			// Example: with a threshold of 500 on a non-mass unit, M3stk 600 selects BulkPrice,
			// while exactly 500 does not, because the test is strict.
			if (m_OrderLine.Net > BOLibrary.WeightToDefaultMU(orderLine.Product.PriceThreshold, orderLine.Product.Unit)
				|| (m_OrderLine.Product.Unit.Category != (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass && m_OrderLine.M3stk > m_OrderLine.Product.PriceThreshold))
			{
				orderLine.ProdUnitPrice = prodUnitPrice = BOLibrary.TryPriceToDefaultMU(orderLine.Product.BulkPrice, orderLine.Product.Unit);
				// Only this method's bulk branch sets wholesaleUsed to true here. Resetting it to
				// false is done in CalculateWholeSale.
				wholesaleUsed = true;
			}
			else if (!m_ManualUnitPrice)
			{
				orderLine.ProdUnitPrice = prodUnitPrice = BOLibrary.TryPriceToDefaultMU(orderLine.Product.UnitPrice, orderLine.Product.Unit);
			}
			else return orderLine.ProdUnitPrice;
		}
		else
		{
			return orderLine.ProdUnitPrice;
		}

		return prodUnitPrice;
	}

	/// <summary>
	/// Applies the same threshold test as GetProductUnitPrice and calls RefreshPrices in both
	/// outcomes. Above the threshold, wholesaleUsed is set to true after the refresh; below it, the
	/// flag is cleared before the refresh. Without a threshold, or with a manual price, nothing
	/// runs.
	/// </summary>
	private void CalculateWholeSale()
	{
		if (m_OrderLine.Product.UseThreshold && !m_ManualUnitPrice)
		{
			if (m_OrderLine.Net > BOLibrary.WeightToDefaultMU(m_OrderLine.Product.PriceThreshold, m_OrderLine.Product.Unit)
				|| (m_OrderLine.Product.Unit.Category != (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass && m_OrderLine.M3stk > m_OrderLine.Product.PriceThreshold))
			{

				RefreshPrices();
				wholesaleUsed = true;
			}
			else
			{
				wholesaleUsed = false;
				RefreshPrices();
			}
		}
	}

	/// <summary>
	/// Recomputes and shows quantity, unit price, discount and cost for Transport or Service lines,
	/// based on the order's other lines, the product's CalcFormulaId and the order's zone value.
	/// Other product categories only toggle the change-event flag.
	/// </summary>
	internal void RefreshTransportAndServiceData()
	{
		m_DontTriggerChangeEvents = true;
		if (m_OrderLine.Product.Category == TelreTia.Common.BusinessObjects.ProductCategory.Transport | m_OrderLine.Product.Category == TelreTia.Common.BusinessObjects.ProductCategory.Service)
		{
			decimal netToCalculate = 0;

			// The weighing system bases the transport quantity on the first line only, using its
			// net weight for a mass unit or its M3stk otherwise. Other applications use totals
			// over all lines, chosen by the unit of line number 1.
			if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
				netToCalculate = m_OrderLine.Order.Lines[0].Product.Unit.Category == (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass ?
				m_OrderLine.Order.Lines[0].Net : m_OrderLine.Order.Lines[0].M3stk;
			else netToCalculate = m_OrderLine.Order.Lines.GetSafeLineByNumber(1).Product.Unit.Category == (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass ?
				m_OrderLine.Order.Lines.TotalNet() : m_OrderLine.Order.Lines.TotalM3stk();

			// For formulas 100 and 200, the quantity becomes 1 when the order or product has a
			// fixed price and the product is auto-added or marked as added. Otherwise the quantity
			// is the net computed above.
			if (m_OrderLine.Product.CalcFormulaId == 100 | m_OrderLine.Product.CalcFormulaId == 200)
			{
				if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
				{
					// In the weighing system, the mass case updates the quantity only once both
					// weighings of the first line are non-zero. The non-mass case updates it only
					// once that line has a non-zero M3stk.
					if (m_OrderLine.Order.Lines[0].Product.Unit.Category == (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass && m_OrderLine.Product.Unit.Category == (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass)
					{
						if (m_OrderLine.Order.Lines[0].S1_Weight != decimal.Zero && m_OrderLine.Order.Lines[0].S2_Weight != decimal.Zero)
							m_OrderLine.M3stk = ((m_OrderLine.Order.FixedPrice || m_OrderLine.Product.FixedPrice) && (m_OrderLine.Product.AutoAddProduct | m_OrderLine.AddProduct)) ? 1 : netToCalculate;
					}
					else if (m_OrderLine.Order.Lines[0].M3stk != decimal.Zero)
						m_OrderLine.M3stk = ((m_OrderLine.Order.FixedPrice || m_OrderLine.Product.FixedPrice) && (m_OrderLine.Product.AutoAddProduct | m_OrderLine.AddProduct)) ? 1 : netToCalculate;


					// The minimum test looks at netToCalculate, not the M3stk just set, so a
					// quantity of 1 is also raised when the net is below the minimum. Example: net
					// 3 with a minimum of 5 gives M3stk 5. An order with a fixed price skips this.
					if (netToCalculate < EDLibrary.MinTransportWeight && !m_OrderLine.Order.FixedPrice)
						m_OrderLine.M3stk = EDLibrary.MinTransportWeight;
				}
				else
				{
					m_OrderLine.M3stk = ((m_OrderLine.Order.FixedPrice || m_OrderLine.Product.FixedPrice) && (m_OrderLine.Product.AutoAddProduct | m_OrderLine.AddProduct)) ? 1 : netToCalculate;
					if (netToCalculate < EDLibrary.MinTransportWeight && !m_OrderLine.Order.FixedPrice)
						m_OrderLine.M3stk = EDLibrary.MinTransportWeight;
				}

				// Prices are set only when ZoneKm parses as a number in the invariant culture, and
				// the same culture is used by the conversions below.
				if (EDLibrary.IsNumericFromInvariant(m_OrderLine.Order.ZoneKm))
				{
					ProjectVehicleType currentProjectVehicleType = null;

					if (EDLibrary.UseAdvancedTransport && m_OrderLine.Product.AutoAddProduct)
						currentProjectVehicleType = m_OrderLine.GetTransportPriceFromProjectVehicleTypes();

					// A non-zero transport price from the project vehicle type overrides
					// everything, including a manual price. Without one, a manual price is left
					// untouched.
					if (currentProjectVehicleType != null && currentProjectVehicleType.TransportPrice != decimal.Zero)
						m_OrderLine.ProdUnitPrice = currentProjectVehicleType.TransportPrice;
					else if (!m_OrderLine.Manual_UP)
					{
						// On a fixed-price order, the zone value itself becomes the unit price,
						// without unit conversion.
						if (m_OrderLine.Order.FixedPrice)
							m_OrderLine.ProdUnitPrice = Convert.ToDecimal(m_OrderLine.Order.ZoneKm, CultureInfo.InvariantCulture);
						else
						{
							// For the one BOLibrary.CurrentApplication value tested here, an
							// auto-added product without a fixed price takes the zone value as its
							// price. Any other product is priced through SetUnitPrice with the
							// order's client and project.
							if (BOLibrary.CurrentApplication == TelreTia.Common.BusinessObjects.TelreTiaApps.Laboratorios_Daldetra)
							{
								if (m_OrderLine.Product.AutoAddProduct & !m_OrderLine.Product.FixedPrice)
								{
									m_OrderLine.ProdUnitPrice = BOLibrary.TryPriceToDefaultMU(Convert.ToDecimal(m_OrderLine.Order.ZoneKm, CultureInfo.InvariantCulture), m_OrderLine.Product.Unit);
								}
								else
								{
									SetUnitPrice(m_OrderLine.Order.Client, m_OrderLine.Order.Project);
								}
							}
							else
							{
								m_OrderLine.ProdUnitPrice = (m_OrderLine.Product.AutoAddProduct & !m_OrderLine.Product.FixedPrice) ? BOLibrary.PriceToDefaultMU(Convert.ToDecimal(m_OrderLine.Order.ZoneKm, CultureInfo.InvariantCulture), m_OrderLine.Product.Unit) : BOLibrary.PriceToDefaultMU(m_OrderLine.Product.UnitPrice, m_OrderLine.Product.Unit);
							}
						}
					}
				}
			}
			else if (m_OrderLine.Product.CalcFormulaId == 102 | m_OrderLine.Product.CalcFormulaId == 202 | m_OrderLine.Product.CalcFormulaId == 101 | m_OrderLine.Product.CalcFormulaId == 201)
			{
				// Formulas 101, 102, 201 and 202 default an empty quantity to 1, or to
				// AdjustPriceByAmount when advanced external orders are on and that amount is
				// positive.
				if (m_OrderLine.M3stk == decimal.Zero)
					m_OrderLine.M3stk = BOLibrary.ExternalOrdersAdvanced && m_OrderLine.Product.AdjustPriceByAmount > decimal.Zero ? m_OrderLine.Product.AdjustPriceByAmount : 1;

				if (!m_OrderLine.Manual_UP & !BOLibrary.ExternalOrdersAdvanced)
					m_OrderLine.ProdUnitPrice = m_OrderLine.Product.UnitPrice;
			}
			else if (m_OrderLine.Product.CalcFormulaId == 105 | m_OrderLine.Product.CalcFormulaId == 205)
			{
				if (m_OrderLine.M3stk == decimal.Zero)
				{
					if (BOLibrary.ExternalOrdersAdvanced)
					{
						// The day count runs up to the order's delivery date, or up to now when
						// the delivery date is DateTime.MinValue, formatted for the SQL DateDiff
						// call.
						string upperDate = (m_OrderLine.Order.DeliveryDate != DateTime.MinValue ? m_OrderLine.Order.DeliveryDate : DateTime.Now).ToString("yyyy-MM-dd HH:mm");
                        string firstWeighindDate = Engine.ExtecuteSQLReturnResult("SELECT TOP 1 ISNULL(DateDiff(d, timout, '" + upperDate + "'), 0) FROM ExternalOrders " +
                                                                                    string.Format("WHERE CompanyID = {0} AND OrderNo = '{1}' ", m_OrderLine.Order.Department.Company.ID, (m_OrderLine.Order.ExternalOrder.OrderNo ?? string.Empty).Replace("'", "''")) +
                                                                                    "AND RecordDeleted = 0  AND NOT Timout IS NULL ORDER BY RecordCreated DESC");

						// Both boundary days are counted by adding 1, and an empty or "0" result
						// becomes 1. Example: a 3-day difference with an AdjustPriceByAmount of 2
						// gives (3+1)*2 = 8.
						if (String.IsNullOrEmpty(firstWeighindDate) || firstWeighindDate == "0")
                            firstWeighindDate = "1";
                        else firstWeighindDate = (Convert.ToInt32(firstWeighindDate) + 1).ToString();

						m_OrderLine.M3stk = Convert.ToInt32(firstWeighindDate) * (m_OrderLine.Product.AdjustPriceByAmount > decimal.Zero ? m_OrderLine.Product.AdjustPriceByAmount : 1);
					}
					else m_OrderLine.M3stk = 1;
				}
				if (!m_OrderLine.Manual_UP & !BOLibrary.ExternalOrdersAdvanced)
					m_OrderLine.ProdUnitPrice = m_OrderLine.Product.UnitPrice;
			}
			else if (m_OrderLine.Product.CalcFormulaId == 103 | m_OrderLine.Product.CalcFormulaId == 203)
			{
				// Formulas 103 and 203 always overwrite the quantity with the net, subject to the
				// same minimum as above. A zero adjustment weight becomes 1 and is shown in
				// txtCorr.
				m_OrderLine.M3stk = netToCalculate;
				if (netToCalculate < EDLibrary.MinTransportWeight && !m_OrderLine.Order.FixedPrice)
					m_OrderLine.M3stk = EDLibrary.MinTransportWeight;

				if (!m_OrderLine.Manual_UP & !BOLibrary.ExternalOrdersAdvanced)
					m_OrderLine.ProdUnitPrice = m_OrderLine.Product.UnitPrice;
				if (m_OrderLine.AdjustmentWeight == decimal.Zero)
				{
					m_OrderLine.AdjustmentWeight = 1;
					txtCorr.Text = "1";
				}
			}
			else if (m_OrderLine.Product.CalcFormulaId == 104)
			{
				// Formula 104 clears the adjustment weight. Its display is overridden further down
				// in the weighing-system branch.
				m_OrderLine.AdjustmentWeight = decimal.Zero;
			}

			// A transport price list entry overrides the line's discount value and type only when
			// the entry exists and its list is not deleted.
			if (BOLibrary.UseTransportPriceLists)
			{
				PriceListDetail tariff = m_OrderLine.Product.ProductPriceList(m_OrderLine.Order.Client, m_OrderLine.Order.Project, m_OrderLine.Order.Department, DateTime.Now);
				if (!tariff.IsNew && !tariff.PriceList.IsDeleted)
				{
					m_OrderLine.DiscountValue = tariff.Value;
					m_OrderLine.DiscountType = tariff.Type;
				}
			}

			// In the weighing system, a mass-based first line shows this line's converted
			// quantity, while a non-mass first line shows the first line's raw M3stk.
			if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
			{
				if (m_OrderLine.Order.Lines[0].Product.Unit.Category == (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass)
					txtNet.Text = BOLibrary.WeightFromDefaultMU(m_OrderLine.M3stk).ToString();
				else
					txtNet.Text = m_OrderLine.Order.Lines[0].M3stk.ToString();

				if (BOLibrary.UseProductUnitPriceUnit)
					txtUnitPrice.Text = BOLibrary.PriceToDisplayMU(m_OrderLine.ProdUnitPrice, m_OrderLine.Product.Unit.Category > (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass ? BOLibrary.DatabaseMU : m_OrderLine.Product.Unit).ToString();
				else
					txtUnitPrice.Text = BOLibrary.PriceToDisplayMU(m_OrderLine.ProdUnitPrice, m_OrderLine.Product.Unit.Category > (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass ? BOLibrary.DatabaseMU : BOLibrary.DiplayUnitPriceUnit).ToString();

				// txtNetPrice is filled only after RefreshTotals(true) has run, and it reads
				// BaseAmount from this line or from the first line, on the same mass test as
				// txtNet.
				RefreshTotals(true);

				if (m_OrderLine.Order.Lines[0].Product.Unit.Category == (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass)
					txtNetPrice.Text = m_OrderLine.BaseAmount.ToString();
				else
					txtNetPrice.Text = m_OrderLine.Order.Lines[0].BaseAmount.ToString();

				// Formula 104 shows the raw quantity and price and hides the unit label.
				if (m_OrderLine.Product.CalcFormulaId == 104)
				{
					txtNet.Text = m_OrderLine.M3stk.ToString();
					txtUnitPrice.Text = m_OrderLine.ProdUnitPrice.ToString();
					lblUnit.Visible = false;
				}
			}
			else
			{
				// A fixed-price order with formula 100 or 200 also shows raw values without the
				// unit label. Other formulas get converted values with the label visible.
				if (m_OrderLine.Product.CalcFormulaId == 100 | m_OrderLine.Product.CalcFormulaId == 200 && m_OrderLine.Order.FixedPrice)
				{
					txtNet.Text = m_OrderLine.M3stk.ToString();
					txtUnitPrice.Text = m_OrderLine.ProdUnitPrice.ToString();
					lblUnit.Visible = false;
				}
				else
				{
					txtNet.Text = (m_OrderLine.Product.Unit.Category > (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass ? m_OrderLine.M3stk : BOLibrary.WeightFromDefaultMU(m_OrderLine.M3stk)).ToString();

					txtUnitPrice.Text = BOLibrary.PriceFromDefaultMU(m_OrderLine.ProdUnitPrice,
						m_OrderLine.Product.Unit.Category > (int)TelreTia.Common.BusinessObjects.UnitCategory.Mass ? BOLibrary.DatabaseMU : BOLibrary.CurrentMU).ToString();

					lblUnit.Visible = true;
				}
				txtNetPrice.Text = m_OrderLine.BaseAmount.ToString();
			}

			// Cost is the cost unit price times the quantity. Example: 2.5 per unit over M3stk 8
			// gives 20.
			if (EDLibrary.UseAdvancedTransport)
			{
				m_OrderLine.CostUnitPrice = m_OrderLine.GetCostPrice();
				m_OrderLine.CostPrice = m_OrderLine.CostUnitPrice * m_OrderLine.M3stk;

				txtCostUnitPrice.Text = m_OrderLine.CostUnitPrice.ToString();
				txtCostPrice.Text = m_OrderLine.CostPrice.ToString();

				chkIncludeTransport.Checked = m_OrderLine.IncludeTransport;
			}
		}
		m_DontTriggerChangeEvents = false;
	}

	#endregion

}
