/*
 * Links a batch controller to a serial port, handing each received line to DataReceived
 * subscribers and logging every message read or written. On a failed Read or Write, it appends the
 * device type, name and time to "Devices timeout.txt", then stops and restarts the communicator.
 */
using System;
using TelreTia.Devices.Common;
using System.IO.Ports;
using System.IO;

namespace TelreTia.Devices
{
    /// <summary>
    /// Summary description for BatchControllerHardwareSerialCommunicator.
    /// </summary>
    public class BatchControllerHardwareSerialCommunicator : HardwareSerialCommunicator
    { 
        public override event EventHandler DataReceived;
        public override event EventHandler DataSent;

        protected override void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                if (!m_SerialPort.IsOpen)
                    return;
                // ReadLine waits for the port's NewLine; any exception, including a closed port,
                // is swallowed, so neither the event nor the log fires.
                string RecievedMessage = m_SerialPort.ReadLine();
                if (DataReceived != null) //raise event
                    DataReceived(RecievedMessage + m_SerialPort.NewLine, new EventArgs());//to be consistent with the rest of the protocol messages that end with /n

                BatchControllerLibrary.LogCommunication("R: " + RecievedMessage);
            }
            catch (Exception)
            { }
        }

        public override object Read()
        {
            try
            {
                // Returns whatever is buffered, which may be an empty string.
                return m_SerialPort.ReadExisting();
            }
            catch (Exception)
            {
                RestartDevice();
                // After a restart, callers get an empty string, indistinguishable from no data.
                return String.Empty;
            }
        }
        #region Write
        public override void Write(object objectToWrite)
        {//get message from queue in parent class and send it
            try
            {
                // When the port is closed nothing is sent, yet the message is still logged as
                // written.
                if (m_SerialPort.IsOpen)
                    m_SerialPort.Write(objectToWrite.ToString());
                BatchControllerLibrary.LogCommunication("W: " + objectToWrite);
            }
            catch (Exception)
            {
                RestartDevice();
            }
        }
        #endregion // Write

        public override void Start()
        {
            base.Start();
        }

        private void RestartDevice()
        {
            try
            {
                FileInfo theSourceFile = new FileInfo("Devices timeout.txt");
                StreamWriter sw = theSourceFile.AppendText();
                sw.WriteLine(base.Device.DeviceType.ToString() + " " + base.Device.Name + " " + DateTime.Now.ToString());
                sw.Write(sw.NewLine);
                sw.Close();
            }
            catch
            { }
            // Stop must run before Start so the restart begins from a stopped state.
            this.Stop();
            this.Start();
        }
    }
}
