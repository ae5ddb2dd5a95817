/*
 * Adapts the base serial communicator for the radiation monitor. Port notifications are forwarded
 * as DataReceived, Read returns whatever text is buffered, and Write sends text only on an open
 * port. Read and Write recover from timeouts through RestartDevice, which appends a line to a log
 * file and then stops and restarts the communicator.
 */
using System;
using System.IO.Ports;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    public class RadiationMonitorHardwareSerialCommunicator : HardwareSerialCommunicator
    {
        public override event EventHandler DataReceived;
        public override event EventHandler DataSent;

        protected override void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                if (DataReceived != null)
                {
                    // The serial port is the sender; RadiationMonitor ignores it and calls Read.
                    DataReceived(m_SerialPort, new EventArgs());
                }
            }
            catch (TimeoutException)
            {
                System.Diagnostics.Debug.WriteLine("Radiation Monitor on port " + PortName + "  timeout");
                // On timeout the port is disposed, and Start is called to bring it back.
                m_SerialPort.Dispose();
                Start();
            }
        }

        public override object Read()
        {
            try
            {
                return m_SerialPort.ReadExisting();
            }
            catch (TimeoutException)
            {
                RestartDevice();
                // Returning an empty string lets the caller append nothing.
                return string.Empty;
            }
        }

        public override void Write(object objectToWrite)
        {
            try
            {
                // Writes to a closed port are dropped without error.
                if (m_SerialPort.IsOpen)
                {
                    m_SerialPort.Write(objectToWrite.ToString());
                }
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
                // A relative path, so the file lands in the process working directory; AppendText
                // creates it if absent.
                System.IO.FileInfo fileInfo = new System.IO.FileInfo("Devices timeout.txt");
                System.IO.StreamWriter writer = fileInfo.AppendText();
                writer.WriteLine(Device.DeviceType.ToString() + " " + Device.Name + " " + DateTime.Now.ToString());
                writer.Write(writer.NewLine);
                writer.Close();
            }
            catch{};
            // Logging failures are ignored above, so the stop and restart still happen.
            this.Stop();
            this.Start();  // return to aqcuisition mode
        }
    }
}
