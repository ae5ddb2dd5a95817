/*
 * Prices an order line by walking a chain of pricing rules and taking the first rule that reports
 * it applies. The chain is built from the order's PriceStructure and keeps its order. Each rule
 * returns a flag and a price, and a rule that applies records its PricingMethod on the line, so
 * the line ends up naming the rule that priced it. Lines of closed orders skip the chain and keep
 * their stored base amount. The chain is built by the constructor, and GetPrice does not rebuild
 * it, so a changed PriceStructure takes effect only after CreatePricingFunctions runs again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;

using TelreTia.Common.DBEngine;

using TelreTia.Common.Localization;
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
    public class PriceManager
    {
        /// <summary>
        /// Position in the list is priority: earlier rules win.
        /// </summary>
        private List<Func<Tuple<bool, decimal>>> PricingFunctions;
        private OrderLine orderline;

        public PriceManager(ref OrderLine m_OrderLine)
        {
            // The ref parameter is read once; the field keeps the object that was passed at
            // construction.
            orderline = m_OrderLine;
            CreatePricingFunctions();
        }

        public decimal GetPrice()
        {
            return GetPrice(PricingFunctions);
        }

        /// <summary>
        /// CalculateOrderMinimumPrice also calls this with a shorter list; the result is 0 when the
        /// list is empty or no rule applies.
        /// </summary>
        private decimal GetPrice(List<Func<Tuple<bool, decimal>>> functions)
        {
            if (orderline.Order.Status == OrderStatuses.Closed)
                return orderline.BaseAmount; //return old base amount

            foreach (var function in functions)
            {
                Tuple<bool, decimal> result = function.Invoke();
                if (result.Item1)
                {
                    return result.Item2;
                }
            }
            return 0;
        }

        private Tuple<bool, decimal> CalculateManualPrice()
        {
            var result = new Tuple<bool, decimal>(false, 0);
            //Manual override
            if (orderline.Manual_UP)
            {
                result = CalculatePrice(orderline.ProdUnitPrice);
                if (result.Item1) orderline.PricingMethod = PricingMethod.Manual;
            }
            return result;
        }

        public Tuple<bool, decimal> CalculateProductLimitPrice()
        {
            var result = new Tuple<bool, decimal>(false, 0);
            if (IsValidProductLimit())
            {
                bool minTotalCheckExists = false;
                // Checks by method name whether the MinTotal rule is in the chain; the product's
                // minimum total below is applied only when it is.
                foreach (Delegate del in PricingFunctions)
                    if (del.Method.Name == "CalculateMinTotalPrice")
                        minTotalCheckExists = true;

                decimal taxPercentage;

                if (BOLibrary.ProductMinTotalExcludesTax)
                    taxPercentage = 0.0M;
                else
                    taxPercentage = orderline.VATPercent;

                // Example: DepositFee 10, VAT 25 and MinTotalPrice 15 give 10 × 1.25 = 12.5, which
                // is below 15, so the price becomes 15 / 1.25 = 12.00. A zero fee, or a chain
                // without the MinTotal rule, uses the fee unchanged. The tax percentage is a whole
                // percent divided by 100, and it is 0 when ProductMinTotalExcludesTax is set.
                if (orderline.DepositFee == 0 || !minTotalCheckExists)
                    result = new Tuple<bool, decimal>(true, Math.Round(orderline.DepositFee, 2, MidpointRounding.AwayFromZero));            // Use limit
                else if ((orderline.DepositFee * (1 + taxPercentage / 100)) < orderline.Product.MinTotalPrice)
                    result = new Tuple<bool, decimal>(true, Math.Round(orderline.Product.MinTotalPrice / (1 + taxPercentage / 100), 2, MidpointRounding.AwayFromZero)); // Use product min total price
                else
                    result = new Tuple<bool, decimal>(true, Math.Round(orderline.DepositFee, 2, MidpointRounding.AwayFromZero));            // Use limit

                // Every branch above reports the rule as applying, so for a line with a valid
                // product limit, rules after this one in the chain are not reached.
                orderline.PricingMethod = PricingMethod.ProductLimit;
            }
            return result;
        }

        public Tuple<bool, decimal> CalculateMinTotalPrice()
        {
            var result = new Tuple<bool, decimal>(false, 0);
            decimal minAmount = orderline.ProductPriceListMinTotal();
            // A zero minimum, or a line with FreeDelivery, leaves this rule not applying.
            if (minAmount != 0 && !orderline.FreeDelivery)
            {
                decimal taxPercentage;

                if (BOLibrary.ProductMinTotalExcludesTax)
                    taxPercentage = 0.0M;
                else
                    taxPercentage = orderline.VATPercent;

                // Example: minimum 50, VAT 25 and a standard price of 30 give 30 × 1.25 = 37.5,
                // which is below 50, so the price is 50 / 1.25 = 40.00. Calling
                // CalculateStandardPrice sets PricingMethod to Normal when that rule applies, and
                // this value stays unless a later step sets another method.
                if (IsValidProductLimit())
                {
                    if ((orderline.DepositFee * (1 + taxPercentage / 100)) < minAmount)
                        result = new Tuple<bool, decimal>(true, Math.Round(minAmount / (1 + taxPercentage / 100), 2, MidpointRounding.AwayFromZero));
                }
                else if (CalculateStandardPrice().Item2 * (1 + taxPercentage / 100) < minAmount)
                    result = new Tuple<bool, decimal>(true, Math.Round(minAmount / (1 + taxPercentage / 100), 2, MidpointRounding.AwayFromZero));
                if (result.Item1) orderline.PricingMethod = PricingMethod.MinTotal;
            }
            return result;
        }

        private Tuple<bool, decimal> CalculateStandardPrice()
        {
            // Starts from the product's discounted price. When the unit price was set by hand and
            // equals that price, the product's UnitPrice is used instead, passed through
            // PriceToDefaultMU with Unit2 when PriceOnSecondUnit is set and with Unit otherwise.
            decimal price = orderline.ProductDiscountedPrice();
            //Calculate price if manually edit
            if (orderline.Manual_UP)
                if (price == orderline.ProdUnitPrice)
                    if (orderline.Product.PriceOnSecondUnit)
                        price = BOLibrary.PriceToDefaultMU(orderline.Product.UnitPrice, orderline.Product.Unit2);
                    else
                        price = BOLibrary.PriceToDefaultMU(orderline.Product.UnitPrice, orderline.Product.Unit);

            var result = CalculatePrice(price);
            if (result.Item1) orderline.PricingMethod = PricingMethod.Normal;
            return result;
        }

        private Tuple<bool, decimal> CalculateOrderMinimumPrice()
        {
            var result = new Tuple<bool, decimal>(false, 0);
            if(orderline.Order != null && orderline.Order.Department != null)
            {
                // A nonzero OrderMinCharge only decides that this rule applies. Its price comes
                // from the rules that follow it, evaluated by GetPrice, and it reports as applying
                // even when that price is 0.
                decimal minAmount = BOLibrary.OrderMinCharge;
                if (minAmount != 0)
                {
                    //Remove this method from functions and recalculate
                    var functions = new List<Func<Tuple<bool, decimal>>>();
                    // IndexOf finds this rule's own entry because delegates for the same method on
                    // the same instance compare equal. Example: the chain Manual, OrderMinimum,
                    // Normal yields a sublist holding only Normal.
                    for (int i = (PricingFunctions.IndexOf(CalculateOrderMinimumPrice) + 1); i < PricingFunctions.Count; i++)
                        functions.Add(PricingFunctions[i]);

                    result = new Tuple<bool, decimal>(true, GetPrice(functions));
                }
            }
            return result;
        }

        private Tuple<bool, decimal> CalculatePrice(decimal unitPrice)
        {
            // Turns a unit price into a line amount according to the line's formula; an unknown
            // formula reports not applying, so the chain moves on to the next rule.
            switch (orderline.CalcFormula)
            {
                // Formula 0 chooses which unit to price by: the chosen unit when its ID is
                // nonzero, otherwise the product's Unit2 or Unit. A net-weight unit multiplies the
                // price by Net, and any other unit multiplies it by M3stk.
                case 0: if (orderline.ChosenUnit.ID != 0)
                    {
                        if (((UnitCategory)orderline.ChosenUnit.Category) == UnitCategory.NetWeight)
                            return new Tuple<bool, decimal>(true, (orderline.Net * unitPrice));
                        else
                            return new Tuple<bool, decimal>(true, (orderline.M3stk * unitPrice));
                        
                    }
                    else if (orderline.Product.PriceOnSecondUnit)
                    {
                        if (((UnitCategory)orderline.Product.Unit2.Category) == UnitCategory.NetWeight)
                            return new Tuple<bool, decimal>(true, (orderline.Net * unitPrice));
                        else
                            return new Tuple<bool, decimal>(true, (orderline.M3stk * unitPrice));

                    }
                    else
                    {
                        if (((UnitCategory)orderline.Product.Unit.Category) == UnitCategory.NetWeight)
                            return new Tuple<bool, decimal>(true, (orderline.Net * unitPrice));
                        else
                            return new Tuple<bool, decimal>(true, (orderline.M3stk * unitPrice));
                    }
                case (int)OrderLineCalcFormulas.UnitPricePerMeasuringUnitAdjustingWeight:
                case (int)OrderLineCalcFormulas.UnitPricePerMeasuringUnit:
                case (int)OrderLineCalcFormulas.UnitPricePerMeasuringUnitFixed:
                case (int)OrderLineCalcFormulas.UnitPricePerMeasuringUnitAdjustingWeightFixed:
                    // All per-measuring-unit formulas multiply the unit price by the quantity in
                    // M3stk.
                    return new Tuple<bool, decimal>(true,  (orderline.M3stk * unitPrice));
                case (int)OrderLineCalcFormulas.FixedUnitPrice:
                case (int)OrderLineCalcFormulas.FixedUnitPriceFixed:
                    // Fixed formulas take the unit price as the whole amount.
                    return new Tuple<bool, decimal>(true, unitPrice);
                case (int)OrderLineCalcFormulas.FixedUnitPriceAdjustingWeight:
                case (int)OrderLineCalcFormulas.FixedUnitPriceAdjustingWeightFixed:
                    // Multiplies the unit price by M3stk and also by AdjustmentWeight.
                    return new Tuple<bool, decimal>(true, (unitPrice * orderline.M3stk * orderline.AdjustmentWeight));
                case (int)OrderLineCalcFormulas.PercentageDiscount:
                case (int)OrderLineCalcFormulas.PercentageDiscountFixed:
                    decimal totalAmount = 0;
                    // Example: non-deleted Normal lines with base amounts 200 and 100 and a unit
                    // price of 5 give 300 × 5 / 100 = 15; deleted lines add nothing.
                    foreach (OrderLine s in orderline.Order.Lines)
                        if (s.Category == ProductCategory.Normal)
                            totalAmount += ((s.IsDeleted) ? 0 : s.BaseAmount);
                    return new Tuple<bool, decimal>(true, totalAmount * (unitPrice / 100));
                default: 
                    return new Tuple<bool,decimal>(false,0);
            }
        }

        public void CreatePricingFunctions()
        {
            // The list is replaced, not added to, so calling this again rebuilds the chain from
            // scratch.
            PricingFunctions = new List<Func<Tuple<bool, decimal>>>();
            foreach (PricingMethod method in orderline.Order.PriceStructure)
            {
                // Each PriceStructure entry adds its rule in order; entries that match no case are
                // skipped, and a repeated entry adds its rule twice.
                switch (method)
                {
                    case PricingMethod.Manual: PricingFunctions.Add(CalculateManualPrice); break;
                    case PricingMethod.ProductLimit: PricingFunctions.Add(CalculateProductLimitPrice ); break;
                    case PricingMethod.MinTotal: PricingFunctions.Add(CalculateMinTotalPrice); break;
                    case PricingMethod.OrderMinimum: PricingFunctions.Add(CalculateOrderMinimumPrice); break;
                    case PricingMethod.Normal: PricingFunctions.Add(CalculateStandardPrice); break;
                    default: break;
                }
            }
        }

        private bool IsValidProductLimit()
        {
            // A product limit applies only to Normal products priced in a net-weight main unit and
            // not on the second unit, on orders whose department's business type is Sales and
            // which carry a limit with a nonzero ID; a limit whose product ID is 0 covers every
            // product.
            return (orderline.Order != null &&
                orderline.Order.ProductLimit != null &&
                orderline.Order.ProductLimit.ID != 0 &&
                orderline.Product.Category == ProductCategory.Normal &&
                (UnitCategory)orderline.Product.Unit.Category == UnitCategory.NetWeight && 
                !orderline.Product.PriceOnSecondUnit &&
                orderline.Order.Department.BusinessType == BusinessTypes.Sales &&
                (orderline.Order.ProductLimit.Product.ID == 0 || orderline.Order.ProductLimit.Product.ID == orderline.Product.ID)
            );
        }
    }
}
