/*
 * Three terminal states, numbered implicitly: Ready = 0, Printing = 1, Working = 2.
 */
namespace TelreTia.Devices
{
    public enum TerminalStatuses
    {
        Ready,
        Printing,
        Working
    }
}
