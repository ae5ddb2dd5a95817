/*
 * Shared numeric limits and unit factors. Bytes_To_GB equals 2^30, so 2147483648 bytes divided by
 * it gives 2.
 */
namespace BrivoMex
{
    internal static class Constants
    {
        internal const int LicenseKeyLength = 32;
        internal const double Bytes_To_GB = 1.073741824e+9;
        internal const int KB = 1024;
        internal const double DiskspaceThreshold = 20;
        internal const double DBThreshold = 95;
        internal const double toPercent = 100.00;
    }
}
