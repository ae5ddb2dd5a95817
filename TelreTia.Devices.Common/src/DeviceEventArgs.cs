/*
 * Carries a single DeviceEvents value as event data; it is set once in the constructor and exposed
 * read-only through Event.
 */
using System;

namespace TelreTia.Devices.Common
{
    public class DeviceEventArgs : EventArgs
    {
        private DeviceEvents m_DeviceEvent;
        public DeviceEventArgs(DeviceEvents se)
        {
            m_DeviceEvent = se;
        }
        public DeviceEvents Event
        {
            get { return m_DeviceEvent; }
        }
    }
}
