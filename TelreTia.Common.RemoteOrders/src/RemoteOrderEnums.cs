namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Calculation formula of an order line (OrderLine.CalcFormula); None prices the line by its net weight.
    /// </summary>
    public enum CalcFormulas
    {
        None = 0,
    }

    /// <summary>
    /// Unit IDs (Units table) the exports single out: ID 6 is the unit priced per load.
    /// </summary>
    public enum ProductMassUnit
    {
        Load = 6,
    }
}
