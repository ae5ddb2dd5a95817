/*
 * Carries one ScaleEvents value with an event notification; it is set once in the constructor and
 * only read afterwards.
 */
using System;

namespace TelreTia.Devices
{
    public class ScaleEventArgs : EventArgs
    {
        private ScaleEvents m_ScaleEvent;

        public ScaleEventArgs(ScaleEvents se)
        {
            m_ScaleEvent = se;
        }

        public ScaleEvents Event 
        {
            get { return m_ScaleEvent; }
        }
    }
}
