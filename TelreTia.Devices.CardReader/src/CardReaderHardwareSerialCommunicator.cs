/*
 * Raises its own DataReceived event, with the serial port as sender, whenever the port reports
 * incoming data, and leaves reading to the handler, which calls Read to take whatever text is
 * waiting. Write sends an object's text only while the port is open and then raises DataSent. A
 * timeout while reading or writing appends a line to a log file and restarts the communicator with
 * Stop and then Start.
 */
using System;
using System.IO.Ports;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    /// <summary>
    /// Serial communicator of a card reader: raises DataReceived for every chunk the port delivers;
    /// CardReader collects the chunks until the carriage return that ends a card number.
    /// </summary>
    public class CardReaderHardwareSerialCommunicator : HardwareSerialCommunicator
    {
        public override event EventHandler DataReceived;
        public override event EventHandler DataSent;

        protected override void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                if (DataReceived != null)
                {
                    DataReceived(m_SerialPort, new EventArgs());
                }
            }
            catch (TimeoutException)
            {
                // A timeout thrown from a handler ends up here: the port is disposed and Start is
                // called, without the log line that RestartDevice writes.
                System.Diagnostics.Debug.WriteLine("Card Reader on port " + PortName + "  timeout");
                m_SerialPort.Dispose();
                Start();
            }
        }

        public override object Read()
        {
            try
            {
                // ReadExisting returns every character already buffered, which may be part of a
                // card number or more than one; after a timeout an empty string is returned
                // instead.
                return m_SerialPort.ReadExisting();
            }
            catch (TimeoutException)
            {
                RestartDevice();
                return string.Empty;
            }
        }

        public override void Write(object objectToWrite)
        {
            try
            {
                if (m_SerialPort.IsOpen)
                {
                    m_SerialPort.Write(objectToWrite.ToString());
                    if (DataSent != null) DataSent(m_SerialPort, new EventArgs());
                }
            }
            catch (TimeoutException)
            {
                RestartDevice();
            }
        }

        private void RestartDevice()
        {
            try
            {
                // The relative path puts the log file in the process's current directory. Each
                // timeout adds the device type, name and time, followed by a blank line. A failure
                // to write the log is ignored, so the restart below still runs.
                System.IO.FileInfo fileInfo = new System.IO.FileInfo("Devices timeout.txt");
                System.IO.StreamWriter writer = fileInfo.AppendText();
                writer.WriteLine(Device.DeviceType.ToString() + " " + Device.Name + " " + DateTime.Now.ToString());
                writer.Write(writer.NewLine);
                writer.Close();
            }
            catch { };
            this.Stop();
            this.Start();
        }
    }
}
