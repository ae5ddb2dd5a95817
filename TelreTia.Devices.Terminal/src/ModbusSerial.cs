/*
 * Speaks Modbus RTU as a master over a SerialPort, with function 0x03 to read holding registers
 * and 0x10 to write multiple registers. Port settings live in fields and are copied onto the port
 * only inside Open, so changes made while the port is open take effect after the next Close and
 * Open. Each request clears the port buffers, builds a frame whose last two bytes hold the CRC,
 * writes it, reads a reply of exactly the expected length byte by byte, and accepts the reply only
 * if its CRC matches. The class holds no lock, so callers that share one instance must serialise
 * their calls, as GardianeTerminal does.
 */
using System.IO.Ports;

namespace TelreTia.Devices
{
    public class ModbusSerial
    {
        private SerialPort m_SerialPort = new SerialPort();
        private string m_PortName = "COM1";
        private int m_BaudRate = 9600;
        private int m_DataBits = 8;
        private Parity m_Parity = Parity.None;
        private StopBits m_StopBits = StopBits.One;
        private Handshake m_Handshake = Handshake.None;
        /// <summary>
        /// Milliseconds, applied to each ReadByte in GetResponse, so a reply that stops arriving
        /// fails after this long on the missing byte.
        /// </summary>
        private int m_ReadTimeout = 300;
        private int m_WriteTimeout = 300;

        /// <summary>
        /// Open overwrites the port name, baud rate and other settings from the fields, so values
        /// set directly on this port are lost at the next Open.
        /// </summary>
        public SerialPort SerialPort { get { return m_SerialPort; } }
        public string PortName { get { return m_PortName; } set { m_PortName = value; } }
        public int BaudRate { get { return m_BaudRate; } set { m_BaudRate = value; } }
        public int DataBits { get { return m_DataBits; } set { m_DataBits = value; } }
        public Parity Parity { get { return m_Parity; } set { m_Parity = value; } }
        public StopBits StopBits { get { return m_StopBits; } set { m_StopBits = value; } }
        public Handshake Handshake { get { return m_Handshake; } set { m_Handshake = value; } }
        public bool isOpen { get { return m_SerialPort.IsOpen; } }

        public int ReadTimeout { get { return m_ReadTimeout; } set { m_ReadTimeout = value; } }
        public int WriteTimeout { get { return m_WriteTimeout; } set { m_WriteTimeout = value; } }

        public bool Open()
        {
            try
            {
                // Returns false when the port is already open, without changing its settings.
                if (m_SerialPort.IsOpen) return false;

                m_SerialPort.PortName = m_PortName;
                m_SerialPort.BaudRate = m_BaudRate;
                m_SerialPort.DataBits = m_DataBits;
                m_SerialPort.Parity = m_Parity;
                m_SerialPort.StopBits = m_StopBits;
                m_SerialPort.Handshake = m_Handshake;
                m_SerialPort.ReadTimeout = m_ReadTimeout;
                m_SerialPort.WriteTimeout = m_WriteTimeout;
                m_SerialPort.Open();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool Close()
        {
            try
            {
                if (m_SerialPort.IsOpen)
                {
                    m_SerialPort.Close();
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Standard Modbus CRC-16: it starts at 0xFFFF, XORs each byte in, then shifts right eight
        /// times, XORing 0xA001 whenever the bit shifted out was 1. The loop stops two bytes before
        /// the end, so the array's last two bytes are never included; outgoing frames reserve them
        /// for the CRC, and a reply can be checked against its own trailing bytes with the same
        /// call. The low byte goes in CRC[0] and the high byte in CRC[1], the order Modbus sends
        /// them.
        /// </summary>
        private void GetCRC(byte[] message, ref byte[] CRC)
        {
             //Function expects a modbus message of any length as well as a 2 byte CRC array in which to   
             //return the CRC values: 
             //The function returns the CRC as a value in the array. 
            
             ushort CRCFull = 0XFFFF; 
             byte CRCHigh = 0XFF, CRCLow = 0XFF; 
             char CRCLSB; 
             int i = 0; 
             for (; i < (message.Length) - 2 ; i++)  
             { 
                 CRCFull = (ushort)(CRCFull ^ message[i]);  
        
                 for (int j = 0; j < 8; j++)  
                 { 
                     CRCLSB = (char)(CRCFull & 0x0001);  
                     CRCFull = (ushort)((CRCFull >> 1) & 0x7FFF);  
        
                     if (CRCLSB == 1)  
                         CRCFull = (ushort)(CRCFull ^ 0xA001);  
                 } 
             } 
             CRC[1] = CRCHigh = (byte)((CRCFull >> 8) & 0xFF);  
             CRC[0] = CRCLow = (byte)(CRCFull & 0xFF); 
        }

        /// <summary>
        /// Fills bytes 0 to 5 (address, function, then start and count, each high byte first) and
        /// puts the CRC in the last two bytes. Example: start 5770 is 0x168A, stored as 0x16 then
        /// 0x8A.
        /// </summary>
        private void BuildMessage(byte address, byte type, ushort start, ushort registers, ref byte[] message)
        {
            byte[] CRC = new byte[2];

            message[0] = address;
            message[1] = type;
            message[2] = (byte)(start >> 8);
            message[3] = (byte)start;
            message[4] = (byte)(registers >> 8);
            message[5] = (byte)registers;

            GetCRC(message, ref CRC);
            message[message.Length - 2] = CRC[0];
            message[message.Length - 1] = CRC[1];
        }

        /// <summary>
        /// The reply counts as valid when the CRC recomputed over all but its last two bytes equals
        /// those two bytes.
        /// </summary>
        private bool CheckResponse(byte[] response)
        {
            byte[] CRC = new byte[2];
            GetCRC(response, ref CRC);
            if ((CRC[0] == response[response.Length - 2]) && (CRC[1] == response[response.Length - 1])) return true;
            return false;
        }

        /// <summary>
        /// Blocks until exactly response.Length bytes arrive; ReadByte throws TimeoutException when
        /// a byte misses ReadTimeout, and the callers catch it and return false.
        /// </summary>
        private void GetResponse(ref byte[] response)
        {
            for (int i = 0; i < response.Length; i++)
            {
                response[i] = (byte)m_SerialPort.ReadByte();
            }
        }

        public bool WriteMultipleRegisters(byte address, ushort start, ushort registers, short[] values)
        {
            if (m_SerialPort.IsOpen)
            {
                // Dropping stale bytes first keeps leftovers from an earlier exchange from being
                // read as this reply.
                m_SerialPort.DiscardOutBuffer();
                m_SerialPort.DiscardInBuffer();
                // The frame is 7 header bytes (address, function, start, count, byte count), 2
                // bytes per register and 2 CRC bytes, so 16 registers give 41 bytes; the reply
                // echoes address, function, start and count plus the CRC, 8 bytes in all.
                byte[] message = new byte[9 + 2 * registers];
                byte[] response = new byte[8];

                message[6] = (byte)(registers * 2);
                for (int i = 0; i < registers; i++)
                {
                    // values must hold at least registers entries, and each one is sent high byte
                    // first.
                    message[7 + 2 * i] = (byte)(values[i] >> 8);
                    message[8 + 2 * i] = (byte)values[i];
                }

                // This call comes after the data is copied in, because BuildMessage computes the
                // CRC over the whole frame.
                BuildMessage(address, 0x10, start, registers, ref message);
                try
                {
                    m_SerialPort.Write(message, 0, message.Length);
                    GetResponse(ref response);
                }
                catch
                {
                    return false;
                }
                if (CheckResponse(response)) return true;
                else return false;
            }
            return false;
        }

        public bool ReadRegisters(byte address, ushort start, ushort registers, ref short[] values)
        {
            if (m_SerialPort.IsOpen)
            {
                m_SerialPort.DiscardOutBuffer();
                m_SerialPort.DiscardInBuffer();
                byte[] message = new byte[8];
                // The reply is address, function, byte count, 2 bytes per register and 2 CRC
                // bytes, so 12 registers give 29 bytes.
                byte[] response = new byte[5 + 2 * registers];

                BuildMessage(address, 0x03, start, registers, ref message);
                try
                {
                    m_SerialPort.Write(message, 0, message.Length);
                    GetResponse(ref response);
                }
                catch
                {
                    return false;
                }
                if (CheckResponse(response))
                {
                    // (Length - 5) / 2 equals registers; data starts at index 3, high byte first,
                    // and goes into the caller's array, which must hold at least that many
                    // entries.
                    for (int i = 0; i < (response.Length - 5) / 2; i++)
                    {
                        values[i] = response[2 * i + 3];
                        values[i] <<= 8;
                        values[i] += response[2 * i + 4];
                    }
                    return true;
                }
                else return false;
            }
            return false;
        }
    }
}
