namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// Values are explicit, so reordering members keeps each number unchanged.
    /// </summary>
    public enum CardProcessingFeeType 
    {
        FlatFee = 0,
        Percentage = 1,
    }
}
