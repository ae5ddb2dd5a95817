/*
 * Reads and sets eight digital outputs, and reads eight digital inputs, of a network I/O module
 * over one Modbus/TCP connection. Start opens the socket with 3-second timeouts and must run
 * before any port call; Stop closes it and nulls the stream, so later calls fail at once. Each
 * public port method builds its function's data and passes it to Request, which frames and writes
 * it, then reads the reply back through ReadExactly under m_Lock.
 */
using System;
using System.Net.Sockets;
using TelreTia.Common.AppManagement;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    /// <summary>
    /// Digital I/O module on the network (Moxa ioLogik E1212/E1214, Adam 6052), read and written
    /// with Modbus/TCP: coils 0-7 are the outputs, discrete inputs 0-7 the inputs.
    /// </summary>
    public class DIOHardwareTCPIPCommunication : HardwareTCPIPCommunicator
    {
        private const byte ReadCoils = 1;
        private const byte ReadDiscreteInputs = 2;
        private const byte WriteMultipleCoils = 15;

        private string m_DeviceAddress = string.Empty;
        private TcpClient m_Client = null;
        private NetworkStream m_Stream = null;
        /// <summary>
        /// Incremented for each request and sent as the Modbus transaction identifier; it is never
        /// compared with the reply.
        /// </summary>
        private ushort m_TransactionID = 0;
        private readonly object m_Lock = new object();

        public string DeviceAddress
        {
            get { return m_DeviceAddress; }
            set { m_DeviceAddress = value; }
        }

        public override void Start()
        {
            m_Client = new TcpClient();
            m_Client.ReceiveTimeout = m_Client.SendTimeout = 3000;
            m_Client.Connect(IPAddress, TCPPort);
            m_Stream = m_Client.GetStream();
            m_Status = DeviceStatus.Idle;
        }

        public override void Stop()
        {
            if (m_Client != null)
                m_Client.Close();

            m_Client = null;
            m_Stream = null;
            m_Status = DeviceStatus.Disconnected;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            m_Stream.Write(buffer, offset, count);
        }

        protected override void SocketClient_DataReceived(object sender, SocketMessageEventArgs e)
        {
        }

        public int GetPortValue()
        {
            // The data is start address 0 and quantity 8; after the function code the reply holds
            // a byte count and then one status byte, so [1] carries coils 0-7 as bits.
            return Request(ReadCoils, new byte[] { 0, 0, 0, 8 })[1];
        }

        public int GetINPortValue()
        {
            return Request(ReadDiscreteInputs, new byte[] { 0, 0, 0, 8 })[1];
        }

        public void SetPortValue(int value)
        {
            // The data is start 0, quantity 8, byte count 1 and the coil byte; the cast keeps only
            // the low 8 bits of value.
            Request(WriteMultipleCoils, new byte[] { 0, 0, 0, 8, 1, (byte)value });
        }

        /// <summary>
        /// Sends one Modbus/TCP request to unit 1 and returns the reply's data after the function
        /// code; an exception reply (function code + 0x80) throws.
        /// </summary>
        private byte[] Request(byte function, byte[] data)
        {
            if (m_Stream == null)
                throw new Exception("Digital I/O " + IPAddress + ":" + TCPPort + " is not connected.");

            lock (m_Lock)
            {
                // The header is the transaction id, a zero protocol id (bytes 2-3 stay 0 from the
                // new array), the length and the unit id. The length counts unit id, function code
                // and data, so a 4-byte read request gives length 6 and a 12-byte frame.
                ushort id = ++m_TransactionID;
                byte[] frame = new byte[8 + data.Length];
                frame[0] = (byte)(id >> 8);
                frame[1] = (byte)id;
                frame[4] = (byte)((data.Length + 2) >> 8);
                frame[5] = (byte)(data.Length + 2);
                frame[6] = 1;
                frame[7] = function;
                Array.Copy(data, 0, frame, 8, data.Length);
                m_Stream.Write(frame, 0, frame.Length);

                byte[] header = ReadExactly(7);
                // The reply length includes the unit id already read in the 7-byte header, hence
                // the -1; a coil-read reply of length 4 reads 3 bytes here: function, byte count
                // and status.
                int length = (header[4] << 8) + header[5] - 1;
                byte[] reply = ReadExactly(length);
                // An exception reply carries the function code with its high bit set, followed by
                // one exception-code byte.
                if (reply[0] != function)
                    throw new Exception("Digital I/O " + IPAddress + " refused the request (Modbus exception " + (length > 1 ? reply[1] : 0) + ").");

                byte[] result = new byte[reply.Length - 1];
                Array.Copy(reply, 1, result, 0, result.Length);
                return result;
            }
        }

        private byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                // Stream.Read may return fewer bytes than asked for, so the loop keeps reading; 0
                // means the peer closed the socket.
                int n = m_Stream.Read(buffer, read, count - read);
                if (n == 0)
                    throw new Exception("Digital I/O " + IPAddress + " closed the connection.");
                read += n;
            }
            return buffer;
        }
    }
}
