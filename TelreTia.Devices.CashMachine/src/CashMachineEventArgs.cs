/*
 * Wraps one CashMachineEvents value, set in the constructor, so event handlers can read it.
 */
using System;

namespace TelreTia.Devices
{
    public class CashMachineEventArgs : EventArgs
    {
        private CashMachineEvents m_CashMachineEvent;
        public CashMachineEventArgs(CashMachineEvents se)
        {
            m_CashMachineEvent = se;
        }
        /// <summary>
        /// Read-only, so the value stays fixed after construction.
        /// </summary>
        public CashMachineEvents Event
        {
            get
            {
                return m_CashMachineEvent;
            }
        }

    }
}
