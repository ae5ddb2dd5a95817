/*
 * Values are set explicitly and not in name order: Night is 3, Mode3 is 4.
 */
namespace VALMENO.LPR
{
    public enum PreciseModeEnum
    {
        Normal   = 0,
        Mode1    = 1,
        Mode2    = 2,
        Night    = 3,
        Mode3    = 4
    }
}
