namespace TelreTia.Devices
{
    /// <summary>
    /// Kinds of radiation monitor events: a test passed, a test raised a warning, or reading the
    /// test failed.
    /// </summary>
    public enum RadiationMonitorEvents
    {
        RadiationTestPassed,
        RadiationTestWarning,
        RadiationTestError
    }

    /// <summary>
    /// Raised with the monitor that fired it; the event kind and text are carried in the args.
    /// </summary>
    public delegate void RadiationMonitorEventHandler(RadiationMonitor sender, RadiationMonitorEventArgs e);
}
