// Stand-in part: the Moxa PCI digital I/O cards (CP-7230/7250/7260) are reached through the card
// vendor's driver, which is not on this machine. No card is found: Start fails as on a computer
// without the card, and no port value is ever read or written.
using System;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    /// <summary>
    /// Digital I/O on a PCI card, addressed by card number and port group.
    /// </summary>
    public class DIOHardwareHardCommunicator : HardwareHardCommunicator
    {
        private short m_CardNumber = 0;

        public short CardNumber
        {
            get { return m_CardNumber; }
            set { m_CardNumber = value; }
        }

        public override void Start()
        {
            m_Status = DeviceStatus.Disconnected;
            throw NoCard(m_CardNumber);
        }

        public override void Stop()
        {
            m_Status = DeviceStatus.Disconnected;
        }

        public int GetPortValue(short cardNumber, short portNumber)
        {
            throw NoCard(cardNumber);
        }

        public int GetINPortValue(short cardNumber, short portNumber)
        {
            throw NoCard(cardNumber);
        }

        public void SetPortValue(short cardNumber, short portNumber, int value)
        {
            throw NoCard(cardNumber);
        }

        private static Exception NoCard(short cardNumber)
        {
            return new Exception("Digital I/O card " + cardNumber + " not found: the PCI card driver is not installed.");
        }
    }
}
