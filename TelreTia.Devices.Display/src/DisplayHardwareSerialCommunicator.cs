/*
 * Serial link for the display. It forwards the port's data-received notification with the port as
 * sender, reads whatever characters are buffered, and writes objects as strings only while the
 * port is open. A timeout during a read or write appends the device type, name and time to a text
 * file, then stops and restarts the link.
 */
using System;
namespace TelreTia.Devices
{
    public class DisplayHardwareSerialCommunicator : TelreTia.Devices.Common.HardwareSerialCommunicator
    {
        public override event EventHandler DataReceived;
        public override event EventHandler DataSent;

        protected override void SerialPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                // A timeout raised by a handler disposes the port and calls Start to reopen it.
                if (DataReceived != null)
                {
                    DataReceived(m_SerialPort, new EventArgs());
                }
            }
            catch (TimeoutException)
            {
                System.Diagnostics.Debug.WriteLine("Display on port " + base.PortName + "  timeout");
                m_SerialPort.Dispose();
                Start();
            }
        }

        public override object Read()
        {
            try
            {

                // Returns only characters already buffered; after a timeout and restart the result
                // is an empty string.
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

                // Writes to a closed port are dropped without error.
                if (m_SerialPort.IsOpen)
                    m_SerialPort.Write(objectToWrite.ToString());
            }
            catch (TimeoutException)
            {
                RestartDevice();
            }
        }

        public override void Start()
        {
            
            base.Start();
        }

        private void RestartDevice()
        {
            try
            {
                // The file path is relative to the working directory; logging failures are ignored
                // so the restart still happens.
                System.IO.FileInfo info = new System.IO.FileInfo("Devices timeout.txt");
                System.IO.StreamWriter writer = info.AppendText();
                writer.WriteLine(Device.DeviceType + " " + Device.Name + " " + DateTime.Now);
                writer.Write(writer.NewLine);
                writer.Close();
            }
            catch
            { }


            // Stop runs before Start so the link is closed before it is reopened.
            Stop();
            Start();
        }
}
}
