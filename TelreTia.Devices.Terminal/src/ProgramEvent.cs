/*
 * Pairs a handler signature taking ProgramEventArgs with four event kinds, numbered implicitly
 * from ProgramStart = 0 to StepComplete = 3.
 */
namespace TelreTia.Devices
{
    public delegate void ProgramEventHandler(object sender, ProgramEventArgs e);

    public enum ProgramEvents
    {
        ProgramStart,
        ProgramEnd,
        StepStart,
        StepComplete
    }
}
