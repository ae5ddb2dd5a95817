namespace TelreTia.Common.Editors
{
    /// <summary>Whether the price adjuster adds the amount to the prices or subtracts it.</summary>
    public enum AdjustmentType
    {
        Add,
        Subtract
    }
}
