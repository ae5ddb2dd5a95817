/*
 * Connects a cash machine to a serial port and passes its replies on as hex text. Start gets the
 * device as a CashMachine and lets the base class open the port. Each received chunk is read after
 * a short pause, turned back into raw bytes and formatted as spaced uppercase hex for
 * CashMachine.DataRecieved. On a write timeout the event is logged to a file and the link is
 * restarted with Stop then Start.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.IO;
using System.Timers;
using System.Collections;
using System.Globalization;
using TelreTia.Devices.Common;
namespace TelreTia.Devices
{
    public class CashMachineSerialCommunicator : HardwareSerialCommunicator
    {

        #region override members
        private CashMachine m_cashMachine;
        private Queue m_StabilityCollection;
        private NumberFormatInfo nfi;
        public override event EventHandler DataReceived;
        public override event EventHandler DataSent;

        public override void Start()
        {
            // SerialPort_DataReceived uses this field, so Start must run before any data arrives.
            m_cashMachine = Device as CashMachine;
            base.Start();
            // The protocol is binary: each byte is read and written as the one char of the same
            // value, so bytes above 0x7F are kept.
            m_SerialPort.Encoding = Encoding.GetEncoding(28591);


        }
        public override void Stop()
        {
            m_Status = DeviceStatus.Disconnected;
            base.Stop();
        }
        public override object Read()
        {
            // Returns only the chars already buffered, which may be an empty string.
            return m_SerialPort.ReadExisting();
        }
        public override void Write(object objectToWrite)
        {
            try
            {
                if (m_SerialPort.IsOpen)
                {
                    // When the port is closed the value is dropped without error.
                    m_SerialPort.Write(objectToWrite.ToString());
                }
            }
            catch (TimeoutException)
            {
                this.RestartDevice();
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            m_SerialPort.Write(buffer, offset, count);
        }

        /// <summary>
        /// Runs for each received chunk, handing the bytes on to the cash machine.
        /// </summary>
        protected override void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // The half-second pause lets more bytes reach the buffer before ReadExisting takes
            // them.
            Thread.Sleep(500);

            string inData = m_SerialPort.ReadExisting();
            // The single-byte encoding set in Start makes GetBytes give back the exact bytes
            // received.
            byte[] byteData = m_SerialPort.Encoding.GetBytes(inData);
            string readCode = ByteToHex(byteData);
            m_cashMachine.DataRecieved(readCode);
        }

        //Convert Hex code to ASCII
        private string HexAsciiConvert(string hex)
        {

            StringBuilder stringBuilder = new StringBuilder();
            // Takes two chars at a time, so "4142" gives 0x41 then 0x42, that is "AB". A lone last
            // char is skipped.
            for (int n = 0; n <= hex.Length - 2; n += 2)
            {
                // Convert the number expresed in base-16 to
                // an integer.
                // Then cast this integer to char because this its ASCII value.
                // Finally attach this to the Output string
                stringBuilder.Append(Convert.ToString(Convert.ToChar
                (int.Parse(hex.Substring(n, 2), NumberStyles.HexNumber))));
            }
            return stringBuilder.ToString();

        }
        private string ByteToHex(byte[] data)
        {
            StringBuilder hex = new StringBuilder(data.Length * 3);
            foreach (byte b in data)
                hex.Append(Convert.ToString(b, 16).PadLeft(2, '0').PadRight(3, ' '));
            return hex.ToString().ToUpper();
        }
        #endregion

        #region Methods
        private DateTime m_LastRead = DateTime.Now;
        private string m_data = string.Empty;


        /// <summary>
        /// Logs the device type, name and time to a file in the working directory. A failed log is
        /// ignored so the restart still runs.
        /// </summary>
        private void RestartDevice()
        {
            try
            {
                //write to text of restating device
                FileInfo fi1 = new FileInfo("Devices timeout.txt");
                StreamWriter sw = fi1.AppendText();
                sw.WriteLine(Device.DeviceType.ToString() + " " + Device.Name + " " + DateTime.Now.ToString());
                sw.Write(sw.NewLine);
                sw.Close();
            }
            catch { }
            Stop();
            Start();

        }
        #endregion

        #region Event Handlers
        private void ReadTimer_Elapsed(object sender, ElapsedEventArgs e)
        {

        }


        #endregion
    }
}
