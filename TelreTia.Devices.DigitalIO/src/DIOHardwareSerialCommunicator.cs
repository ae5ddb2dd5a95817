/*
 * Talks to a digital I/O module over a serial port with request/reply text lines. Every exchange
 * goes through Command, which clears stale input, sends one command ending in a carriage return
 * and blocks until the reply line. ReadStatus checks the status reply that GetPortValue and
 * GetINPortValue cut apart, and SetPortValue sends the output byte. The port must already be open,
 * and m_Address selects the module on the line.
 */
using System;
using System.IO.Ports;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    /// <summary>
    /// Digital I/O module on a serial line, read and written with DCON ASCII commands:
    /// "@AA" answers "&gt;OOII" (outputs and inputs as hex), "@AAOO" sets the outputs.
    /// </summary>
    public class DIOHardwareSerialCommunicator : HardwareSerialCommunicator
    {
        /// <summary>
        /// Two-character module address put after "@" in every command.
        /// </summary>
        private string m_Address = "01";

        public override event EventHandler DataReceived;
        public override event EventHandler DataSent;

        public DIOHardwareSerialCommunicator()
        {
            Newline = "\r";
        }

        protected override void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
        }

        public override object Read()
        {
            return m_SerialPort.ReadExisting();
        }

        public override void Write(object objectToWrite)
        {
            m_SerialPort.Write(objectToWrite.ToString());
        }

        public int GetPortValue()
        {
            // Characters 1-2 of the reply are the output byte in hex; for ">0F03" this returns 15.
            return Convert.ToInt32(ReadStatus().Substring(1, 2), 16);
        }

        public int GetINPortValue()
        {
            // Characters 3-4 are the input byte; for ">0F03" this returns 3.
            return Convert.ToInt32(ReadStatus().Substring(3, 2), 16);
        }

        public void SetPortValue(int value)
        {
            // Only the low 8 bits are sent, as two hex digits, so 300 becomes "2C" and the command
            // "@012C"; any reply not starting with ">" counts as a refusal.
            string reply = Command("@" + m_Address + (value & 0xFF).ToString("X2"));
            if (!reply.StartsWith(">"))
                throw new Exception("Digital I/O on " + PortName + " refused the output value (" + reply + ").");
        }

        private string ReadStatus()
        {
            string reply = Command("@" + m_Address);
            // A ">" and four hex digits are needed, or the Substring calls in the callers would
            // throw.
            if (!reply.StartsWith(">") || reply.Length < 5)
                throw new Exception("Digital I/O on " + PortName + " gave no valid status (" + reply + ").");
            return reply;
        }

        private string Command(string command)
        {
            if (!m_SerialPort.IsOpen)
                throw new Exception("Digital I/O on " + PortName + " is not connected.");

            // The lock keeps one command and its reply together when several threads use the port.
            lock (m_SerialPort)
            {
                // Discarding buffered input first makes ReadTo return this command's reply rather
                // than an older line; ReadTo blocks for up to the port's ReadTimeout and drops the
                // "\r".
                m_SerialPort.DiscardInBuffer();
                m_SerialPort.Write(command + "\r");
                return m_SerialPort.ReadTo("\r");
            }
        }
    }
}
