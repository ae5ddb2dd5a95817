namespace TelreTia.Common.Editors
{
    /// <summary>
    /// The price formulas an order line can be calculated with (the line's CalcFormula, taken from
    /// the product's CalcFormulaId); 0 is the product's own unit price on net weight or quantity.
    /// </summary>
    public enum OrderLineCalcFormulas
    {
        UnitPricePerMeasuringUnit = 1,
        UnitPricePerMeasuringUnitAdjustingWeight,
        UnitPricePerMeasuringUnitFixed,
        UnitPricePerMeasuringUnitAdjustingWeightFixed,
        FixedUnitPrice,
        FixedUnitPriceFixed,
        FixedUnitPriceAdjustingWeight,
        FixedUnitPriceAdjustingWeightFixed,
        PercentageDiscount,
        PercentageDiscountFixed
    }
}
