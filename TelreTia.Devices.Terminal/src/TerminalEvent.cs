/*
 * A handler signature whose sender is typed as Terminal, not object.
 */
namespace TelreTia.Devices
{
    public delegate void TerminalEventHandler(Terminal sender, TerminalEventArgs e);
}
