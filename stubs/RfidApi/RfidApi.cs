// Stand-in for RfidApiLib.RfidApi (RFID reader SDK): there is no reader here. Opening a COM port or a
// TCP connection fails, and every reader command answers "not connected" (error code 4); the call
// sites treat any nonzero code as a failure and code 4 in a poll as a lost connection.
using System;

namespace RfidApiLib
{
    public class RfidApi
    {
        /// <summary>Error code returned while no reader is connected.</summary>
        public const int NotConnected = 4;

        private bool m_Opened;

        public bool Opened
        {
            get { return m_Opened; }
        }

        public int OpenCommPort(string port)
        {
            m_Opened = false;
            return NotConnected;
        }

        public int CloseCommPort()
        {
            m_Opened = false;
            return 0;
        }

        public int TcpConnectReader(string address, int port)
        {
            m_Opened = false;
            return NotConnected;
        }

        public int TcpCloseConnect()
        {
            m_Opened = false;
            return 0;
        }

        public int GetFirmwareVersion(ref byte major, ref byte minor)
        {
            return NotConnected;
        }

        public int GetRf(ref byte power, ref byte freq)
        {
            return NotConnected;
        }

        public int SetRf(byte power, byte freq)
        {
            return NotConnected;
        }

        public int ClearIdBuf()
        {
            return NotConnected;
        }

        public int IsoMultiTagIdentify(ref byte[,] cardIds, ref byte tagCount)
        {
            tagCount = 0;
            return NotConnected;
        }

        public int IsoRead(byte address, ref byte[] data)
        {
            return NotConnected;
        }

        public int EpcMultiTagIdentify(ref byte[,] cardIds, ref byte tagCount, ref byte idLength)
        {
            tagCount = 0;
            idLength = 0;
            return NotConnected;
        }

        public int EpcRead(byte memBank, byte wordPtr, byte wordCount, ref byte[] data)
        {
            return NotConnected;
        }
    }
}
