/*
 * Wraps a serial port as a text device. Incoming data is read in the port's receive handler and
 * forwarded through this class's DataReceived event. Read and Write pass strings straight to the
 * port. A timeout in any of the three paths restarts the port; Read and Write go through
 * RestartDevice, which also logs the timeout.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Diagnostics;


using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    /// <summary>
    /// Serial communicator for a Valvitec scale that reads and writes Windows-1252 text and reopens
    /// the port after a read or write timeout.
    /// </summary>
    public class ValvitecHardwareSerialCommunicator : HardwareSerialCommunicator
    {
        public override event System.EventHandler DataReceived;
        public override event System.EventHandler DataSent;

        protected override void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                string receivedData = m_SerialPort.ReadExisting();
                // The received text is passed as the event's sender, not in the EventArgs, so
                // subscribers must cast sender to string.
                if (DataReceived != null)
                    DataReceived(receivedData, new EventArgs());
            }
            catch (TimeoutException)
            {
                // This path disposes the port and calls Start directly, so it skips
                // RestartDevice's file log.
                System.Diagnostics.Debug.WriteLine("Valvitec on port " + this.PortName + "  timeout");
                m_SerialPort.Dispose();
                this.Start();
            }
        }

        public override object Read()
        {
            try
            {
                // A timeout returns string.Empty, so callers cannot tell it apart from no buffered
                // data.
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
                // A closed port drops the text with no error.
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
            m_SerialPort.Encoding = Encoding.GetEncoding(1252);
        }

        private void RestartDevice()
        {
            try
            {
                // Create an instance of StreamWriter to write text to a file.
                FileInfo fileInfo = new FileInfo("Devices timeout.txt");
                 // The relative path resolves against the working directory. Any logging failure
                 // is swallowed so the restart below still runs.
                 StreamWriter streamWriter = fileInfo.AppendText();
                streamWriter.WriteLine(Device.DeviceType.ToString() + " " + Device.Name + " " + DateTime.Now.ToString());
                streamWriter.Write(streamWriter.NewLine);
                streamWriter.Close();
            }
            catch
            {
                // ignored
            }

            this.Stop();
            this.Start();
        }
    }
}
