/*
 * Runs a terminal over a serial port. Port data events are forwarded to this class's own
 * DataReceived subscribers, Read returns whatever text is buffered, and Write sends an object's
 * string form. When UseGardiane is set, Start skips the base start and only reports Idle. A
 * TimeoutException in Read or Write goes through RestartDevice. A timeout inside a DataReceived
 * handler instead disposes the port and calls Start directly.
 */
using System;
using System.IO.Ports;
using System.Diagnostics;
using TelreTia.Common.AppManagement;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    public class TerminalHardwareSerialCommunicator : HardwareSerialCommunicator
    {
        private bool m_UseGardiane = false;
        public bool UseGardiane
        {
            get { return m_UseGardiane; }
            set { m_UseGardiane = value; }
        }

        #region Events

        public override event EventHandler DataReceived;
        protected override void SerialPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                // Subscribers get the serial port itself as sender and an empty EventArgs, not the
                // received data.
                if (DataReceived != null)
                    DataReceived(m_SerialPort, new EventArgs());
            }
            catch (TimeoutException)
            {
                System.Diagnostics.Debug.WriteLine("Terminal on port " + PortName + "  timeout");
                m_SerialPort.Dispose();
                // This calls the Start override below, so with UseGardiane set the disposed port
                // is not started again.
                this.Start();
            }
        }

        public override event EventHandler DataSent;

        #endregion

        #region Read and Write

        public override object Read()
        {
            try
            {
                // ReadExisting returns everything currently buffered as a string, which can be
                // empty.
                return m_SerialPort.ReadExisting();
            }
            catch (TimeoutException)
            {
                RestartDevice();
                // After a restart the caller gets an empty string instead of the exception.
                return string.Empty;
            }
        }

        public override void Write(object objectToWrite)
        {
            try
            {
                // When the port is closed, the write is dropped without any error.
                if (m_SerialPort.IsOpen)
                    m_SerialPort.Write(objectToWrite.ToString());
            }
            catch (TimeoutException)
            {
                RestartDevice();
            }
        }

        #endregion

        public override void Start()
        {
            if (m_UseGardiane)
                m_Status = DeviceStatus.Idle;
            else
                base.Start();
        }
        private void RestartDevice()
        {
            try
            {
                // The path is relative, so the log lands in the process's current directory;
                // AppendText creates the file if it is missing.
                System.IO.FileInfo file = new System.IO.FileInfo("Devices timeout.txt");
                System.IO.StreamWriter newText = file.AppendText();

                // Each entry is the device type, name and local time, followed by a blank line.
                newText.WriteLine(Device.DeviceType.ToString() + " " + Device.Name + " " + DateTime.Now.ToString());
                newText.Write(newText.NewLine);
                newText.Close();
            }
            catch
            {
            }
            // Logging failures are swallowed above so that the Stop then Start restart always
            // runs.
            this.Stop();
            this.Start();
        }

    }
}
