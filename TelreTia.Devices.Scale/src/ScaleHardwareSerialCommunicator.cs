/*
 * Serial communicator for a scale. Incoming serial text is passed to a ScaleStream that parses it
 * for the owning Scale, and outgoing commands come from the Samples of the scale class's stream
 * definition. Start must run before data is parsed, since it binds the device as a Scale. A read
 * or write timeout appends a line to a log file and restarts the port through Stop and Start.
 */
using System;
using System.IO;
using System.IO.Ports;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    /// <summary>
    /// Scale indicator on a serial line. Received data is read as the scale class's stream
    /// defines it; QueryGross and AcquireWeight send the class's commands.
    /// </summary>
    public class ScaleHardwareSerialCommunicator : HardwareSerialCommunicator
    {
        private Scale m_Scale;
        private ScaleStream m_Stream = new ScaleStream();

        public override event EventHandler DataReceived;
        public override event EventHandler DataSent;

        /// <summary>
        /// The command that makes the scale acquire (store) the weight; empty when the class has
        /// none.
        /// </summary>
        public string AcquireWeightCmd
        {
            get { return Command(ScaleStreamProperties.AcquireWeight); }
        }

        public override void Start()
        {
            // A device that is not a Scale leaves m_Scale null, and received data is then read but
            // ignored.
            m_Scale = Device as Scale;
            m_Stream = new ScaleStream();
            base.Start();
        }

        public override object Read()
        {
            return m_SerialPort.ReadExisting();
        }

        public override void Write(object objectToWrite)
        {
            try
            {
                // A closed port sends nothing and raises no DataSent.
                if (m_SerialPort.IsOpen)
                {
                    m_SerialPort.Write(objectToWrite.ToString());
                    if (DataSent != null) DataSent(this, new EventArgs());
                }
            }
            catch (TimeoutException)
            {
                RestartDevice();
            }
        }

        public void QueryGross()
        {
            string command = Command(ScaleStreamProperties.QueryGross);
            if (command.Length > 0)
                Write(command);
        }

        public void AcquireWeight()
        {
            string command = AcquireWeightCmd;
            if (command.Length > 0)
                Write(command);
        }

        protected override void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                string data = m_SerialPort.ReadExisting();
                // The status becomes Idle and DataReceived fires only when ScaleStream.Read
                // returns true for this chunk.
                if (m_Scale != null && m_Stream.Read(m_Scale, data))
                {
                    m_Status = DeviceStatus.Idle;
                    if (DataReceived != null) DataReceived(this, new EventArgs());
                }
            }
            catch (TimeoutException)
            {
                RestartDevice();
            }
        }

        /// <summary>
        /// Returns empty when there is no device or its class is not a ScaleClass. Callers skip
        /// empty commands, so such a class sends nothing.
        /// </summary>
        private string Command(ScaleStreamProperties property)
        {
            ScaleClass scaleClass = Device == null ? null : Device.DeviceClass as ScaleClass;
            return scaleClass == null ? string.Empty : ScaleStream.Unescape(scaleClass.Stream[property].Samples);
        }

        /// <summary>
        /// The log file is relative to the current directory, and each entry is device type, name
        /// and time followed by an empty line. Logging errors never block the restart.
        /// </summary>
        private void RestartDevice()
        {
            try
            {
                FileInfo fi = new FileInfo("Devices timeout.txt");
                StreamWriter sw = fi.AppendText();
                sw.WriteLine(Device.DeviceType + " " + Device.Name + " " + DateTime.Now);
                sw.Write(sw.NewLine);
                sw.Close();
            }
            catch { }

            Stop();
            Start();
        }
    }
}
