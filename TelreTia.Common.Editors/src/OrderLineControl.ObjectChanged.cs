/*
 * Copies whatever the user typed into this order line editor back into m_OrderLine, converting
 * prices, weights and discounts into the default measurement units. The steps run in a fixed
 * order: unit price, discount, tare weights, correction or pieces count, M3stk, correction lines,
 * percentages, moisture-based price, cost price, weighing times, the manual price flag and the
 * deposit fee. RefreshTotals and SetWeighingInfo run only after all fields are written, so they
 * see the updated line. The LineChanged event follows, and last comes the optional weight ticket
 * print. The handler shares m_DontTriggerChangeEvents, m_ManualWeight, m_ManualUnitPrice,
 * m_Counter, m_goodToPrint and m_goodToSave with the rest of the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common;
using TelreTia.Common.DBEngine;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using TelreTia.Common.UIControls;


namespace TelreTia.Common.Editors
{
    public partial class OrderLineControl : UserControl, IUICustomize
    {
        #region Events Methods

        /// <summary>
        /// Shared change handler for the editor's input controls. sender must be a Control, because
        /// it is cast to Control when the moisture field is checked; any other sender throws
        /// InvalidCastException. Raising m_DontTriggerChangeEvents turns the whole handler into a
        /// no-op, so the control can fill its boxes without writing back into the line.
        /// </summary>
        private void ObjectChanged(object sender, EventArgs e)
        {

            // Return if change events are not to be triggered.
            if (m_DontTriggerChangeEvents) return;

            // In the weighing system the typed price can be expressed in several units, and the
            // branches below decide which unit it is converted from before it is stored as
            // ProdUnitPrice.
            if (EDLibrary.CurrentApplication== TelreTiaApplications.WeighingSystem)
            {
                if (BOLibrary.UseProductUnitPriceUnit)
                {
                    // If either product unit has a category number above Weight, the typed price
                    // is read in DatabaseMU; otherwise it is read in the product's own unit.
                    // Non-numeric text stores 0.
                    m_OrderLine.ProdUnitPrice = !EDLibrary.IsNumeric(txtUnitPrice.Text) ? 0 :
                                                        BOLibrary.PriceToDefaultMU(decimal.Parse(txtUnitPrice.Text), m_OrderLine.Product.Unit.Category > (int)UnitCategory.Weight || m_OrderLine.Product.Unit2.Category > (int)UnitCategory.Weight
                                                                                                ? BOLibrary.DatabaseMU : m_OrderLine.Product.Unit);
                }
                else
                {
                    // With ChooseUnit on, the price is converted from the line's ChosenUnit.
                    // Non-numeric text leaves ProdUnitPrice at its previous value, because this
                    // path has no else branch.
                    if (BOLibrary.ChooseUnit)
                    {
                        if (EDLibrary.IsNumeric(txtUnitPrice.Text))
                            m_OrderLine.ProdUnitPrice = BOLibrary.PriceFromChosenUnit(decimal.Parse(txtUnitPrice.Text), BOLibrary.DatabaseMU, m_OrderLine.ChosenUnit);

                    }
                    else
                    {
                        if (EDLibrary.IsNumeric(txtUnitPrice.Text))
                        {
                            // PriceOnSecondUnit decides whether Unit2 or Unit drives the choice
                            // between DatabaseMU (category above Weight) and DiplayUnitPriceUnit
                            // (Weight or below).
                            if (m_OrderLine.Product.PriceOnSecondUnit)
                            {
                                if (m_OrderLine.Product.Unit2.Category > (int)UnitCategory.Weight)
                                    m_OrderLine.ProdUnitPrice = BOLibrary.PriceToDefaultMU(decimal.Parse(txtUnitPrice.Text), BOLibrary.DatabaseMU);
                                else
                                    m_OrderLine.ProdUnitPrice = BOLibrary.PriceToDefaultMU(decimal.Parse(txtUnitPrice.Text), BOLibrary.DiplayUnitPriceUnit);

                            }
                            else
                            {
                                if (m_OrderLine.Product.Unit.Category > (int)UnitCategory.Weight)
                                    m_OrderLine.ProdUnitPrice = BOLibrary.PriceToDefaultMU(decimal.Parse(txtUnitPrice.Text), BOLibrary.DatabaseMU);
                                else
                                    m_OrderLine.ProdUnitPrice = BOLibrary.PriceToDefaultMU(decimal.Parse(txtUnitPrice.Text), BOLibrary.DiplayUnitPriceUnit);
                            }
                        }
                        else
                            m_OrderLine.ProdUnitPrice = 0;
                    }
                }
            }
            else
            {
                // Outside the weighing system, prices for units up to the Weight category are read
                // in CurrentMU, and prices for higher categories are read in DatabaseMU.
                m_OrderLine.ProdUnitPrice = !EDLibrary.IsNumeric(txtUnitPrice.Text) ? 0 :
                                                    BOLibrary.PriceToDefaultMU(decimal.Parse(txtUnitPrice.Text), m_OrderLine.Product.Unit.Category > (int)UnitCategory.Weight ? BOLibrary.DatabaseMU : BOLibrary.CurrentMU);
            }

            {
                // Notes1 is copied only for cleaning departments in the weighing system. Other
                // setups leave Notes untouched here.
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Cleaning)
                    m_OrderLine.Notes = txtNotes1.Text;

                // Set Discount Value
                if (!EDLibrary.IsNumeric(txtDiscount.Text) && (!EDLibrary.InverseDiscountPercentage || m_OrderLine.DiscountType != DiscountType.Percentage)) m_OrderLine.DiscountValue = 0;
                else
                {
                    // The else branch is reached when the text is numeric, or when inverse
                    // percentage is on and the type is Percentage. So the decimal.Parse calls for
                    // non-percentage discounts always get text that passed IsNumeric.
                    if (m_OrderLine.DiscountType == DiscountType.Percentage)
                    {
                        decimal input;
                        
                        // With inverse percentage on, the user types the share that is kept, so
                        // typing 15 stores a discount of 85. If TryParse fails, the next test also
                        // fails and the discount becomes 0.
                        if (EDLibrary.InverseDiscountPercentage && decimal.TryParse(txtDiscount.Text, out input))
                        {
                            m_OrderLine.DiscountValue = 100 - input;
                        }
                        else if (EDLibrary.IsNumeric(txtDiscount.Text) && (decimal.TryParse(txtDiscount.Text, out input)))
                        {
                            m_OrderLine.DiscountValue = input;
                        }
                        else
                        {
                            m_OrderLine.DiscountValue = 0;
                        }
                    }
                    else if (BOLibrary.CurrentApplication == TelreTiaApps.AdminConsole)
                        m_OrderLine.DiscountValue = BOLibrary.PriceToDefaultMU(decimal.Parse(txtDiscount.Text), m_OrderLine.Product.Unit);
                    else
                        m_OrderLine.DiscountValue = BOLibrary.PriceToDefaultMU(decimal.Parse(txtDiscount.Text), BOLibrary.CurrentMU);
                }
                // Set S1 and S2 Weights
                if (m_OrderLine.Product.Category == ProductCategory.Tarra)
                {
                    // In the admin console, a tare product line with a saved product on an
                    // existing order is added to the inventory adjustment list. m_Counter limits
                    // this to the first change while the counter stays non-zero.
                    if (BOLibrary.CurrentApplication == TelreTiaApps.AdminConsole)
                    {
                        if (m_OrderLine.Product.ID != 0)
                        {
                            if (!m_OrderLine.Order.IsNew)
                            {
                                if (m_Counter == 0)
                                {
                                    AddLineToInvtryAdjList();
                                    m_Counter++;
                                }
                            }
                        }
                    }
                    // Tare weights are converted to the default weight unit, and empty or
                    // non-numeric boxes give 0. Non-tare products get decimal.MinValue for both
                    // weights instead.
                    m_OrderLine.S1_Weight = !EDLibrary.IsNumeric(txtWh1.Text) ? 0 : BOLibrary.WeightToDefaultMU(Convert.ToDecimal(txtWh1.Text));
                    m_OrderLine.S2_Weight = !EDLibrary.IsNumeric(txtWh2.Text) ? 0 : BOLibrary.WeightToDefaultMU(Convert.ToDecimal(txtWh2.Text));
                }
                else
                    m_OrderLine.S2_Weight = m_OrderLine.S1_Weight = decimal.MinValue;

                // Set M3 or Pieces Count 
                if (EDLibrary.UseCorrectionAsPiecesCount
                    | m_OrderLine.Product.Unit.Category != (int)UnitCategory.Weight
                    | (!m_OrderLine.Product.Unit2.IsNew && m_OrderLine.Product.PriceOnSecondUnit))
                {

                    // This block runs when the correction box counts pieces, the unit is not a
                    // weight, or the price is on an existing second unit. The non-short-circuit |
                    // evaluates all three conditions. RecyleIT auction products take the count
                    // from the net box, and all other products take it from the correction box.
                    if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.RecyleIT && m_OrderLine.Product.Category == ProductCategory.Auction)
                        m_OrderLine.M3stk = !EDLibrary.IsNumeric(txtNet.Text) ? 0 : Convert.ToDecimal(txtNet.Text);
                    else
                        m_OrderLine.M3stk = !EDLibrary.IsNumeric(txtCorr.Text) ? 0 : Convert.ToDecimal(txtCorr.Text);

                    // Here the correction box holds a count rather than a weight, so no weight
                    // adjustment is applied.
                    m_OrderLine.AdjustmentWeight = 0;
                }
                else if (EDLibrary.UseCorrectionAsSupplyWeight)
                {
                    // The correction box holds the supplied weight. That weight is compared below
                    // with the measured Net, and no adjustment is applied.
                    m_OrderLine.SupplyWeight = !EDLibrary.IsNumeric(txtCorr.Text) ? 0 : BOLibrary.WeightToDefaultMU(Convert.ToDecimal(txtCorr.Text));
                    m_OrderLine.AdjustmentWeight = 0;

                    // The SupplyWeight > 0 test keeps the division from running on zero. With
                    // supply 1000 and net 1008 the deviation is 0.8%, so the text turns blue and
                    // regular; with net 1020 it is 2%, so the text turns red and bold.
                    if (m_OrderLine.SupplyWeight > 0 && (Math.Abs(m_OrderLine.SupplyWeight - m_OrderLine.Net) * 100 / m_OrderLine.SupplyWeight) <= 1)
                    {
                        txtCorr.ForeColor = System.Drawing.Color.Blue;
                        txtCorr.Font = new System.Drawing.Font(txtCorr.Font, System.Drawing.FontStyle.Regular);
                    }
                    else
                    {
                        txtCorr.ForeColor = System.Drawing.Color.Red;
                        txtCorr.Font = new System.Drawing.Font(txtCorr.Font, System.Drawing.FontStyle.Bold);
                    }
                }
                else if (BOLibrary.PercentageBasedWeightReduction)
                {
                    // Percentage mode: the converted correction must lie between 0 and 100
                    // inclusive. Out-of-range input shows an error, empties the correction box and
                    // clears the adjustment.
                    decimal cor = !EDLibrary.IsNumeric(txtCorr.Text) ? 0 : BOLibrary.CurrentCorrection(Convert.ToDecimal(txtCorr.Text));

                    if (cor > 100 || cor < 0)
                    {
                        MessageBox.Show("Can't have a negative value or a value above 100 percent ", "Wrong percentage input", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtCorr.Text = "";
                        m_OrderLine.AdjustmentWeight = 0;
                    }
                    else
                    {
                        // The adjustment weight is computed from the correction together with both
                        // weighings. If any of the three boxes fails IsNumeric, the adjustment is
                        // 0.
                        decimal res = !EDLibrary.IsNumeric(txtCorr.Text, txtWh1.Text, txtWh2.Text) ? 0 : BOLibrary.WeightToDefaultMU(Convert.ToDecimal(txtCorr.Text), Convert.ToDecimal(txtWh1.Text), Convert.ToDecimal(txtWh2.Text));
                        m_OrderLine.AdjustmentWeight = res;
                    }
                }
                else
                {
                    decimal res = !EDLibrary.IsNumeric(txtCorr.Text) ? 0 : BOLibrary.WeightToDefaultMU(Convert.ToDecimal(txtCorr.Text));
                    // With ShowCorrectionWarning on, a correction larger than Net is rejected. For
                    // example, net 500 with correction 600 shows the error, empties the box and
                    // stores 0.
                    if (BOLibrary.ShowCorrectionWarning && res > m_OrderLine.Net)
                    {
                        MessageBox.Show("Can't have a correction that's more than the net weight", "Correction too high", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtCorr.Text = "";
                        m_OrderLine.AdjustmentWeight = 0;
                    }
                    else
                    {
                        m_OrderLine.AdjustmentWeight = res;
                    }
                }

                // For non-tare products, M3stk is set again here and overwrites any value from the
                // pieces-count block above. Formulas 100 and 200 convert the net box to the
                // default weight unit, formula 104 takes the raw correction box, and every other
                // formula takes the raw net box.
                if (m_OrderLine.Category != ProductCategory.Tarra)
                {
                    if (m_OrderLine.Product.CalcFormulaId == 100 || m_OrderLine.Product.CalcFormulaId == 200)
                        m_OrderLine.M3stk = BOLibrary.WeightToDefaultMU(!EDLibrary.IsNumeric(txtNet.Text) ? 0 : Convert.ToDecimal(txtNet.Text));
                    else if (m_OrderLine.Product.CalcFormulaId == 104)
                        m_OrderLine.M3stk = !EDLibrary.IsNumeric(txtCorr.Text) ? 0 : Convert.ToDecimal(txtCorr.Text);
                    else
                        m_OrderLine.M3stk = !EDLibrary.IsNumeric(txtNet.Text) ? 0 : Convert.ToDecimal(txtNet.Text);
                    
                }

                else if (!EDLibrary.UseCorrectionAsPiecesCount && m_OrderLine.Product.Unit.Category == (int)UnitCategory.Weight && (m_OrderLine.Product.Unit2.IsNew || !m_OrderLine.Product.PriceOnSecondUnit))
                {
                    // Tare lines priced by weight, with no priced second unit and no pieces-count
                    // correction, take the correction as M3stk only when the chosen unit is a
                    // length or an area. Otherwise M3stk is reset to 0.
                    if (BOLibrary.ChooseUnit == true && (m_OrderLine.ChosenUnit.Category == (int)UnitCategory.Length || m_OrderLine.ChosenUnit.Category == (int)UnitCategory.Area))
                    {
                        m_OrderLine.M3stk = !EDLibrary.IsNumeric(txtCorr.Text) ? 0 : Convert.ToDecimal(txtCorr.Text);
                        m_OrderLine.AdjustmentWeight = 0;
                    }
                    else
                        m_OrderLine.M3stk = 0;
                }
                // Correction lines are reprocessed only once the line has more than one weighing.
                // The refresh requires this control to sit two parents below an OrderLinesList;
                // otherwise the as-cast gives null and the call throws.
                if (EDLibrary.UseCorrectionLines|(m_OrderLine.Order.Department.BusinessType==BusinessTypes.Hazardous && EDLibrary.LicenseHazardousWasteEnabled))
                {
                    if (m_OrderLine.WheighingNo > 1)
                    {
                        m_OrderLine.Order.Lines.ProcessCorrectionLines();
                        (this.Parent.Parent as OrderLinesList).RefreshCorrectedLine();
                    }
                }

                // Rejected and moisture percentages store 0 when the box is empty or non-numeric.
                m_OrderLine.RejectedPercent = !EDLibrary.IsNumeric(txtRejectedPercent.Text) ? 0 : Convert.ToDecimal(txtRejectedPercent.Text);
                m_OrderLine.HumidityPercent = !EDLibrary.IsNumeric(txtHumidityPercent.Text) ? 0 : Convert.ToDecimal(txtHumidityPercent.Text);
                m_OrderLine.Notes2 = txtNotes.Text;
                m_OrderLine.IncludeTransport = chkIncludeTransport.Checked;

                // Editing the moisture box reprices the line from the base price list when
                // CalculatePriceUsingMC is on. With correction 1, moisture 10 and base price 100,
                // the price is 100 × (1 × 90 − 2.443 × 10) / 100 = 65.557. A correction of 0 makes
                // the division throw; the empty catch swallows this, leaving DiscountCorrection
                // already set but the price unchanged.
                if (((Control)sender).Name == "txtHumidityPercent" && EDLibrary.CalculatePriceUsingMC)
                {
                    if (m_OrderLine.HumidityPercent >= 0)
                    {
                        // The base price is looked up for the order's client, project and
                        // department as of the current time, then converted from the product's
                        // unit.
                        PriceListDetail basePLD = m_OrderLine.Product.ProductBasePriceList(m_OrderLine.Order.Client, m_OrderLine.Order.Project, m_OrderLine.Order.Department, DateTime.Now);
                        decimal priceMU = BOLibrary.PriceToDefaultMU(basePLD.Value, m_OrderLine.Product.Unit);
                        decimal correction = basePLD.Correction;

                        try
                        {
                            m_OrderLine.DiscountCorrection = correction;
                            m_OrderLine.ProdUnitPrice = priceMU * (correction * (100 - m_OrderLine.HumidityPercent) - (decimal)2.443 * m_OrderLine.HumidityPercent) / (correction * 100);
                            txtUnitPrice.MaskedDecimalDigits = GetExactDecimals(m_OrderLine.ProdUnitPrice, EDLibrary.DefaultCurrencyDecimals);


                            txtUnitPrice.MaskedDecimalDigits = GetExactDecimals(m_OrderLine.ProdUnitPrice, EDLibrary.DefaultCurrencyDecimals);
                            // The recomputed price is written back to the unit price box in
                            // CurrentMU, so the box shows what was stored.
                            txtUnitPrice.Text = BOLibrary.PriceFromDefaultMU(m_OrderLine.ProdUnitPrice, BOLibrary.CurrentMU).ToString();

                        }
                        catch { }
                    }

                }

                // Set Cost Unit Price
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem
                    && BOLibrary.CurrentDepartment.BusinessType != BusinessTypes.Transportation)
                {
                    // Weighing system, non-transport departments: the cost unit price comes from
                    // the product's cost price in CurrentMU, and TotalCostPrice then derives the
                    // line cost from it.
                    m_OrderLine.CostUnitPrice = BOLibrary.PriceFromDefaultMU(m_OrderLine.Product.CostPrice, BOLibrary.CurrentMU);
                    m_OrderLine.CostPrice = m_OrderLine.TotalCostPrice();
                }

                // Set Weighing Time
                if (sender == txtWh1)
                {
                    // Typing a first weight stamps the current time and user; clearing the box
                    // resets the time to DateTime.MinValue. In the weighing system an empty box
                    // also clears the manual flag; otherwise the flag follows m_ManualWeight.
                    m_OrderLine.S1_Datetime = txtWh1.Text.Length > 0 ? DateTime.Now : DateTime.MinValue;
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && txtWh1.Text == string.Empty)
                        m_OrderLine.Manuel_S1 = false;
                    else
                        m_OrderLine.Manuel_S1 = m_ManualWeight;
                    // Any edit of the first weight marks the line as no longer using a stored
                    // tare.
                    m_OrderLine.TareUsed = false;
                    m_OrderLine.S1_User = EDLibrary.CurrentUser;

                    if (m_ManualWeight && m_OrderLine.TareUsed == true)
                        m_OrderLine.TareUsed = false;
                }

                if (sender == txtWh2)
                {
                    // The second weight gets the same time, user and manual-flag handling as the
                    // first, but TareUsed is not touched.
                    m_OrderLine.S2_Datetime = txtWh2.Text.Length > 0 ? DateTime.Now : DateTime.MinValue;
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && txtWh2.Text == string.Empty)
                        m_OrderLine.Manuel_S2 = false;
                    else
                        m_OrderLine.Manuel_S2 = m_ManualWeight;
                    m_OrderLine.S2_User = EDLibrary.CurrentUser;
                }
                
                // Set Manual_UP field
                if (sender == txtUnitPrice)
                {
                    decimal userPrice;
                    // The manual price flag is re-evaluated only when the box parses as a decimal.
                    // Unparsable text leaves Manual_UP as it was.
                    bool parsed = decimal.TryParse(txtUnitPrice.Text,out userPrice);
                    if (parsed)
                    {
                        {
                            PriceListDetail basePLD = m_OrderLine.Product.ProductBasePriceList(m_OrderLine.Order.Client, m_OrderLine.Order.Project, m_OrderLine.Order.Department, DateTime.Now);
                            if (!basePLD.IsNew)
                            {
                                // A price equal to the base price list value, or to the product's
                                // own UnitPrice when no price list entry exists, counts as not
                                // manual. m_ManualUnitPrice is only ever cleared here, never set,
                                // so otherwise it keeps its earlier value.
                                if ((txtUnitPrice.Text == "" ? 0 : userPrice) == basePLD.Value)
                                {
                                    m_ManualUnitPrice = false;
                                }
                            }
                            else if ((txtUnitPrice.Text == "" ? 0 : userPrice) == m_OrderLine.Product.UnitPrice)
                                m_ManualUnitPrice = false;

                            if(txtUnitPrice.Text == string.Empty)
                            {
                                m_ManualUnitPrice = false;
                                cmb_DoNotRun = false;
                            }
                            // Manual_UP mirrors m_ManualUnitPrice after the checks above.
                            if (m_ManualUnitPrice) m_OrderLine.Manual_UP = true; else m_OrderLine.Manual_UP = false;

                            // With advanced transport, the cost is recomputed from GetCostPrice
                            // and the quantity and shown in both cost boxes. For example, 2.5 per
                            // unit × 40 gives a cost price of 100.
                            if (EDLibrary.UseAdvancedTransport)
                            {
                                // Set Cost Unit Price
                                m_OrderLine.CostUnitPrice = m_OrderLine.GetCostPrice();
                                m_OrderLine.CostPrice = m_OrderLine.CostUnitPrice * m_OrderLine.M3stk;

                                txtCostUnitPrice.Text = m_OrderLine.CostUnitPrice.ToString();
                                txtCostPrice.Text = m_OrderLine.CostPrice.ToString();
                            }
                        }
                    }
                }

                // A correction on a line whose unit is not a weight clears TareUsed.
                if (sender == txtCorr && m_OrderLine.Product.Unit.Category != (int)UnitCategory.Weight && m_OrderLine.TareUsed == true)
                    m_OrderLine.TareUsed = false;

                // Set Cost Unit price and price on change of N
                if (sender == txtCostUnitPrice | sender == txtNet)
                {
                    // Editing the cost unit price or the net box recomputes the cost as cost unit
                    // price × M3stk. Because M3stk was already updated above, the new net value
                    // takes effect here.
                    m_OrderLine.CostUnitPrice = !EDLibrary.IsNumeric(txtCostUnitPrice.Text) ? 0 : Convert.ToDecimal(txtCostUnitPrice.Text);
                    m_OrderLine.CostPrice = m_OrderLine.CostUnitPrice * m_OrderLine.M3stk;
                    txtCostPrice.Text = m_OrderLine.CostPrice.ToString();
                }

               

                // A deposit fee is calculated only in the weighing system, for a Waste department,
                // with a product limit on the order, an order that is not invoiced and a product
                // unit whose ID is not 6.
                if (EDLibrary.CurrentApplication==TelreTiaApplications.WeighingSystem&& BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Waste && m_OrderLine.Order.ProductLimit.ID != 0 && m_OrderLine.Order.Status != OrderStatuses.Invoiced && m_OrderLine.Product.Unit.ID != 6)
                {
                    CalculateDepositFee();
                }
                else if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem  && m_OrderLine.Order.ProductLimit.ID != 0 && BOLibrary.CurrentDepartment.BusinessType != BusinessTypes.Waste)
                {
                    // A product limit on a department that is not a waste department is reported,
                    // then removed from the order.
                    MessageBox.Show("Product limit set on a Non-Waste department. Removing product limit from order.", "Product Limit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_OrderLine.Order.ProductLimit = null;
                }

                // Refresh the totals
                RefreshTotals(true);

                // Set all the weighing Information
                if (this.ActiveControl != null)
                    SetWeighingInfo();

                 // check if weight template is set to true

                if(EDLibrary.CurrentApplication==TelreTiaApplications.WeighingSystem)
                {
                    // With a weight template, edits coming from the correction, unit price,
                    // discount or notes1 boxes block both saving and printing. Edits from any
                    // other control allow saving, and a manual weight always blocks saving.
                    // m_goodToPrint is never set to true in this handler.
                    if (BOLibrary.WeightTemplate==true)
                    {
                        if(!(sender != txtCorr && sender != txtUnitPrice && sender != txtDiscount) || sender==txtNotes1)
                        {
                            m_goodToPrint=false;
                            m_goodToSave=false;
                        }
                        else 
                            m_goodToSave =true;
                        if(m_ManualWeight)
                            m_goodToSave = false;
                    
                    }
                }


            }
            // Update UI
            if (LineChanged != null) LineChanged(this, new EventArgs());


               // check if weight template is set to true to print
 #region Print with Stimulsoft

            if (BOLibrary.CurrentApplication == TelreTiaApps.AdminConsole && BOLibrary.WeightTemplate==true && !m_ManualWeight && m_goodToPrint)
            {
                       
                        // The weight ticket is printed only after LineChanged has fired, so
                        // listeners have already seen the updated line.
                        PrintOrderInStimulSoftFormatWeightTicket(m_OrderLine.Order);


            }

#endregion

        }

        /// <summary>
        /// Splits a waste line's net weight between the order's product limit and the normal unit
        /// price. For example, with limit 1000, 800 already used, limit price 0.5 and unit price 2,
        /// a net of 300 costs 200 × 0.5 + 100 × 2 = 300, while a net of 150 costs 150 × 0.5 = 75.
        /// Once the limit is used up, the whole net is charged at ProdUnitPrice.
        /// </summary>
        private void CalculateDepositFee()
        {
            if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Waste)
            {
                
                // Fees are computed only for orders that are not invoiced and products measured in
                // a weight unit. Other lines keep their current DepositFee.
                if (m_OrderLine.Order.Status != OrderStatuses.Invoiced && m_OrderLine.Product.Unit.Category == (int)UnitCategory.Weight)
                {
                    decimal usedUpLimit = 0;
                    decimal remainingAmt = 0;
                    // The weight already used is converted out of the default unit and subtracted
                    // from Limit, and the difference is converted back into the default unit
                    // before it is compared with Net.
                    usedUpLimit = BOLibrary.WeightFromDefaultMU(m_OrderLine.Order.ProductLimit.TotalWeightUsed(m_OrderLine.Order));
                    remainingAmt = BOLibrary.WeightToDefaultMU((m_OrderLine.Order.ProductLimit.Limit) - usedUpLimit);
                    if (remainingAmt > 0)
                    {
                        // A net weight that fits inside what is left of the limit is billed
                        // entirely at the limit price; a zero net weight carries no fee.
                        if (remainingAmt >= m_OrderLine.Net || m_OrderLine.Net == 0)
                        {
                            // The whole net fits within the remaining limit, or the net is zero,
                            // so everything is charged at the limit price.
                            m_OrderLine.DepositFee = m_OrderLine.Net * m_OrderLine.Order.ProductLimit.Price;
                        }
                        else
                        {
                            // netAmt is the part of the net weight that exceeds the limit. Only
                            // that part is charged at the line's unit price, and the rest at the
                            // limit price.
                            decimal netAmt = m_OrderLine.Net - remainingAmt;
                            decimal feeAmt = remainingAmt * m_OrderLine.Order.ProductLimit.Price;
                            decimal costAmt = netAmt * m_OrderLine.ProdUnitPrice;
                            m_OrderLine.DepositFee = feeAmt + costAmt;
                        }
                    }
                    else
                    {
                        // A limit with nothing left, or with a negative remainder, charges the
                        // full net at the line's unit price.
                        m_OrderLine.DepositFee = m_OrderLine.Net * m_OrderLine.ProdUnitPrice;
                        remainingAmt = 0;
                    }
                }
            }

            else
            {
                 // Product limits are only supported for waste departments, so any other
                 // department gets an informational message and no fee is calculated.
                 MessageBox.Show("Product Limits are restricted to waste business. Please change business types to utilize this feature.", "Product Limit Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion
    }

}
