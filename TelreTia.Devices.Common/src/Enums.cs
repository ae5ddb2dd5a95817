/*
 * Lists device lifecycle event kinds and the delegate that handlers use, which receives the
 * raising Device and its arguments.
 */
namespace TelreTia.Devices.Common
{
    public enum DeviceEvents
    {
        DeviceAdded,
        DeviceUpdated,
        DeviceRemoved,
        DeviceStarted,
        DeviceStopped,
        DeviceError
    }

    public delegate void DeviceEventHandler(Device sender, DeviceEventArgs e);
}
