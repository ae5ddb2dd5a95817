/*
 * Event data carrying one machine number, set once by the constructor and read-only afterwards.
 */
using System;

namespace TelreTia.Devices.PreciaMolen
{
    public class MachineEventArgs
       : EventArgs
    {   
        private short m_MachineID;        
              
        /// <summary>
        /// Any short value is accepted as given, including zero or negative numbers.
        /// </summary>
        public MachineEventArgs(short machineID)
        {
            m_MachineID = machineID;
        }

        public short MachineID { get { return m_MachineID; } }        
    }
}
