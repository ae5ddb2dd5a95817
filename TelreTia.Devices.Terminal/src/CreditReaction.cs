namespace TelreTia.Devices
{
    /// <summary>
    /// Values of CreditLimit.Reaction (an int column): 0 lets an order over the limit through,
    /// 1 warns, 2 is a full stop.
    /// </summary>
    internal static class CreditReaction
    {
        public const int Warning = 1;
        public const int Prohibited = 2;
    }
}
