/*
 * The abstract base for a device communication channel: subclasses supply Start, Stop, Read, the
 * two Write overloads and the two data events. The base holds only the channel kind, the owning
 * device and a status that starts as Disconnected. It sets no channel kind itself, so each
 * subclass assigns CommunicationType in its constructor.
 */
using System;

namespace TelreTia.Devices.Common
{
    public abstract class HardwareCommunicator
    {     
        /// <summary>
        /// Protected so that subclasses can change the status directly as well as through the
        /// public setter.
        /// </summary>
        protected DeviceStatus m_Status = DeviceStatus.Disconnected;         
        private Device m_Device;      
        private CommunicationType m_CommunicationType;

        public abstract event EventHandler DataReceived;

        public abstract event EventHandler DataSent;

        public abstract void Start();

        public abstract void Stop();

        public abstract object Read();

        public abstract void Write(object objectToWrite);

        public abstract void Write(byte[] buffer, int offset, int count);

        public CommunicationType CommunicationType
        {
            get { return m_CommunicationType; }
            set { m_CommunicationType = value; }
        }

        public DeviceStatus Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }

        public Device Device
        {
            get { return m_Device; }
            set { m_Device = value; }
        }

        protected HardwareCommunicator()
        {

        }

    }
}
