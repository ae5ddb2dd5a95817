/*
 * Drives one Modbus terminal, the slave at address TerminalId, over a ModbusSerial link: it writes
 * two 16-character text lines, reads and sets four output bits, and polls a badge area once per
 * second. Start opens the port and starts a thread-pool timer whose callback reads the badge,
 * clears it and raises BadgeAquired with the parsed number; Stop closes the port and disposes the
 * timer. Every register exchange runs inside a lock on m_SyncRoot, and the polling callback takes
 * that lock without waiting, so timer ticks and caller threads never interleave frames on the one
 * port. Public methods report failure as false or an empty string instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace TelreTia.Devices
{
    public class GardianeTerminal
    {
        /// <summary>
        /// Register start addresses on the terminal: the badge area spans 12 registers, the outputs
        /// one register, and each text line is written from its own start address.
        /// </summary>
        private const ushort BADGE_ADDRESS = 5810;
        private const ushort OUTPUTS_ADDRESS = 5770;
        private const ushort TOP_LINE_ADDRESS = 5418;
        private const ushort BOTTOM_LINE_ADDRESS = 5546;

        /// <summary>
        /// Raised on a thread-pool thread by the polling timer; the sender argument is the badge
        /// number as a decimal string, not this object.
        /// </summary>
        public event EventHandler BadgeAquired;

        /// <summary>
        /// Used as the Modbus slave address; Convert.ToByte throws for values outside 0..255, and
        /// every caller catches that and returns false or an empty string.
        /// </summary>
        public int TerminalId { get { return m_TerminalId; } set { m_TerminalId = value; } }
        public ModbusSerial Modbus { get { return m_Modbus; } }
        /// <summary>
        /// While true, the polling callback returns at once, so a badge stays in the terminal's
        /// registers until polling resumes.
        /// </summary>
        public bool LockCardReader { get { return m_LockCardReader; } set { m_LockCardReader = value; } }

        ModbusSerial m_Modbus = new ModbusSerial();
        int m_TerminalId = 1;
        bool m_LockCardReader = false;
        /// <summary>
        /// Cached state of outputs 1 to 4 at indexes 0 to 3; SetOutput sends the whole register
        /// built from this cache.
        /// </summary>
        bool[] m_Outputs = new bool[4];
        System.Threading.Timer m_StatusTimer = null;
        // Serialises every exchange on the shared serial link.
        private readonly object m_SyncRoot = new object();

        /// <summary>
        /// Centres source in a field of the given width. Example: "12 kg" in 16 gives spaces = 11
        /// and padLeft = 11/2 + 5 = 10, so 5 spaces go on the left and PadRight adds 6 on the
        /// right. A source longer than length comes back unchanged, because both pads are then
        /// no-ops.
        /// </summary>
        public string PadCenter(string source, int length)
        {
            int spaces = length - source.Length;
            int padLeft = spaces / 2 + source.Length;
            return source.PadLeft(padLeft).PadRight(length);
        }

        //Convert byte array to register array
        private void ByteToSort(byte[] bytes, ref short[] values)
        {
            // The ref array passed in is replaced, so its previous length does not matter; an odd
            // trailing byte is dropped by the integer division.
            values = new short[bytes.Length / 2];
            int byteIndex = 0;
            for (int i = 0; i < bytes.Length / 2; i++)
            {
                // Big-endian packing: "AB" gives 0x41 then 0x42, so the register becomes 0x4142.
                values[i] = bytes[byteIndex];
                values[i] <<= 8;
                values[i] += bytes[byteIndex + 1];
                byteIndex += 2;
            }
        }

        //Convert register array to byte array
        private void ShortToBytes(short[] values, ref byte[] bytes)
        {
            bytes = new byte[values.Length * 2];
            int valueIndex = 0;
            // The loop writes exactly 24 bytes from the first 12 registers, matching the
            // 12-register badge read in GetBadge.
            for (int i = 0; i < 24; i += 2)
            {
                // High byte first, the reverse of ByteToSort.
                bytes[i] = (byte)(values[valueIndex] >> 8);
                bytes[i + 1] = (byte)values[valueIndex];
                valueIndex++;
            }
        }

        /// <summary>
        /// Refreshes m_Outputs from the outputs register; if the port is closed or a step throws,
        /// the cached flags keep their previous values.
        /// </summary>
        private void ReadOutputs()
        {
            try
            {
                byte address = Convert.ToByte(m_TerminalId);
                short[] values = new short[1];

                // The lock covers the whole if statement, so the isOpen check and the exchange
                // happen as one step.
                lock (m_SyncRoot)
                if (m_Modbus.isOpen)
                {
                    m_Modbus.ReadRegisters(address, OUTPUTS_ADDRESS, 1, ref values);
                    // Bits are read from the right of the binary text: a value of 5 gives "0101",
                    // so outputs 1 and 3 become true and outputs 2 and 4 false; only the lowest
                    // four bits are used.
                    string outputs = Convert.ToString(values[0], 2).PadLeft(4, '0');
                    if (outputs[outputs.Length - 1] == '1') m_Outputs[0] = true; else m_Outputs[0] = false;
                    if (outputs[outputs.Length - 2] == '1') m_Outputs[1] = true; else m_Outputs[1] = false;
                    if (outputs[outputs.Length - 3] == '1') m_Outputs[2] = true; else m_Outputs[2] = false;
                    if (outputs[outputs.Length - 4] == '1') m_Outputs[3] = true; else m_Outputs[3] = false;
                }
            }
            catch
            {

            }
        }

        public bool Start()
        {
            try
            {
                m_Modbus.Open();
                // A due time of 0 makes the first badge poll run immediately, and later polls
                // follow every 1000 ms.
                m_StatusTimer = new Timer(CheckTerminalStatusThread, null, 0, 1000);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool Stop()
        {
            try
            {
                m_Modbus.Close();
                // If Start never ran, m_StatusTimer is null and this throws; the exception is
                // caught and false is returned after the port has already been closed.
                m_StatusTimer.Dispose();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool GetOutput(int output)
        {
            // The device is read first, so the result reflects the register rather than the cache
            // alone; an out-of-range number still triggers the read.
            ReadOutputs();

            if (output > 0 && output <= 4) return m_Outputs[output - 1];
            else return false;
        }

        public bool SetOutput(int output, bool activated)
        {
            try
            {
                byte address = Convert.ToByte(m_TerminalId);
                short[] values = new short[1];
                // An out-of-range output number leaves the cache unchanged, but the current mask
                // is still written.
                if (output > 0 && output <= 4) m_Outputs[output - 1] = activated;

                // Output n maps to bit n-1, so outputs 1 and 4 on give 1 + 8 = 9; values[0] starts
                // at 0, so the plain assignment here acts the same as adding.
                if (m_Outputs[0]) values[0] = Convert.ToInt16(Math.Pow(2, 0));
                if (m_Outputs[1]) values[0] += Convert.ToInt16(Math.Pow(2, 1));
                if (m_Outputs[2]) values[0] += Convert.ToInt16(Math.Pow(2, 2));
                if (m_Outputs[3]) values[0] += Convert.ToInt16(Math.Pow(2, 3));

                lock (m_SyncRoot)
                if (m_Modbus.isOpen) return m_Modbus.WriteMultipleRegisters(address, OUTPUTS_ADDRESS, (ushort)values.Length, values);
                return false;
            }
            catch
            {
                return false;
            }
        }

        public bool WriteTopMessage(string topMessage, string bottomMessage)
        {
            try
            {
                byte address = Convert.ToByte(m_TerminalId);
                // Each line is padded to 16 characters and the two are joined, giving 32 ASCII
                // bytes and 16 registers; longer text is not cut and sends more registers, and
                // characters outside ASCII become '?'.
                byte[] stringToSend = Encoding.ASCII.GetBytes(topMessage.PadRight(16, ' ') + bottomMessage.PadRight(16, ' ')); //Concat messages and convert them to byte array
                short[] registersToSend = new short[stringToSend.Length / 2];
                ByteToSort(stringToSend, ref registersToSend);
                lock (m_SyncRoot)
                if (m_Modbus.isOpen) return m_Modbus.WriteMultipleRegisters(address, TOP_LINE_ADDRESS, (ushort)registersToSend.Length, registersToSend);
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same encoding as WriteTopMessage, but the 32 characters are written starting at
        /// BOTTOM_LINE_ADDRESS.
        /// </summary>
        public bool WriteBottomMessage(string topMessage, string bottomMessage)
        {
            try
            {
                byte address = Convert.ToByte(m_TerminalId);
                byte[] stringToSend = Encoding.ASCII.GetBytes(topMessage.PadRight(16, ' ') + bottomMessage.PadRight(16, ' ')); //Concat messages and convert them to byte array
                short[] registersToSend = new short[stringToSend.Length / 2];
                ByteToSort(stringToSend, ref registersToSend);
                lock (m_SyncRoot)
                if (m_Modbus.isOpen) return m_Modbus.WriteMultipleRegisters(address, BOTTOM_LINE_ADDRESS, (ushort)registersToSend.Length, registersToSend);
                return false;
            }
            catch
            {
                return false;
            }
        }

        public bool ClearBadge()
        {
            try
            {
                byte address = Convert.ToByte(m_TerminalId);

                //Clear register's 5810 badge registers by writing 0
                short[] values = new short[12];

                // A new short array is all zeros, so this writes 12 zero registers over the badge
                // area.
                lock (m_SyncRoot)
                if (m_Modbus.isOpen) return m_Modbus.WriteMultipleRegisters(address, BADGE_ADDRESS, 12, values);
                return false;
            }
            catch
            {
                return false;
            }
        }

        public string GetBadge()
        {
            try
            {
                byte address = Convert.ToByte(m_TerminalId);
                short[] values = new short[12];

                // Monitor locks are re-entrant, so when CheckTerminalStatusThread already holds
                // m_SyncRoot, the same thread takes it again here without blocking.
                lock (m_SyncRoot)
                if (m_Modbus.isOpen)
                {
                    m_Modbus.ReadRegisters(address, BADGE_ADDRESS, 12, ref values);
                    byte[] badgeBytes = new byte[values.Length * 2];
                    ShortToBytes(values, ref badgeBytes);
                    // The 24 bytes decode to 24 characters, and everything from the first 'm'
                    // onward is cut, so "1234m..." becomes "1234"; without an 'm', all 24
                    // characters are returned, padding included.
                    string Badge = System.Text.Encoding.ASCII.GetString(badgeBytes);
                    if (Badge.Contains("m")) return Badge.Remove(Badge.ToString().IndexOf("m"));
                    return Badge;
                }
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        private void CheckTerminalStatusThread(object obj)
        {
            if (!m_LockCardReader)
            {
                // A poll that finds the link busy is skipped; the next tick reads the badge.
                if (!Monitor.TryEnter(m_SyncRoot)) return;
                EventHandler handler;
                int badgeNumber = 0;
                try
                {
                    string badge = GetBadge();

                    // The event is copied to a local so an unsubscribe between the null check and
                    // the call cannot leave a null delegate.
                    handler = BadgeAquired;
                    // The badge is cleared only when it parses as an int and a handler is
                    // attached, so with no subscribers it stays in the registers; a return inside
                    // try still runs finally and releases the lock.
                    if (badge == string.Empty || handler == null || !int.TryParse(badge, out badgeNumber)) return;
                    // Clearing after a successful read keeps the next tick from raising the same
                    // badge again.
                    ClearBadge();
                }
                finally
                {
                    Monitor.Exit(m_SyncRoot);
                }
                // The handler runs after the lock is released, so other threads can use the link
                // while it executes.
                handler(badgeNumber.ToString(), new EventArgs());
            }
        }

        public void OnWeightChanged(Scale sender, ScaleEventArgs e)
        {
            // The centred weight fills the first 16 characters and the second line is blank, both
            // sent in one write from TOP_LINE_ADDRESS.
            WriteTopMessage(PadCenter(sender.Weight.ToString() + " " + sender.MeasurementUnit.ToString(), 16), " ");
        }
    }
}
