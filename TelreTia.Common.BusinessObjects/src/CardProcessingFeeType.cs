namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// Values are explicit, so reordering members keeps each number unchanged.
    /// </summary>
    public enum CardProcessingFeeType 
    {
        FlatFee = 0,
        Percentage = 1,
        // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
        FlatFeeAndPercentage = 2,
        Flat = FlatFee,
        Both = FlatFeeAndPercentage,
        Combined = FlatFeeAndPercentage,
        FeeBased = FlatFee,
        Fixed = FlatFee,
        FlatAndPercentage = FlatFeeAndPercentage,
        FlatFeeAndPercent = FlatFeeAndPercentage,
        PercentFee = Percentage
    }
}
