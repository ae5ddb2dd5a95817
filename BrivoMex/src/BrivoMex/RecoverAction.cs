/*
 * Recovery choices with fixed integer values, with None as the zero default.
 */
namespace BrivoMex
{
    public enum RecoverAction
    {
        None = 0,
        Restart = 1,
        Reboot = 2,
        RunCommand = 3
    }
}
