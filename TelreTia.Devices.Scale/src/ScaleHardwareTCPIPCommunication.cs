using System;
using TelreTia.Common.AppManagement;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    /// <summary>
    /// Scale indicator on the network, reached through the application's socket clients
    /// (ScaleLibrary). Received messages are read as the scale class's stream defines it.
    /// </summary>
    public class ScaleHardwareTCPIPCommunication : HardwareTCPIPCommunicator
    {
        private Scale m_Scale;
        private ScaleStream m_Stream = new ScaleStream();
        /// <summary>
        /// Precia Molen TCP link of the indicator (PreciaMolen.PreciaMolenTCP), shared with a terminal
        /// on the same indicator. Held as object because this part does not reference PreciaMolen;
        /// nothing here opens it, so it stays null.
        /// </summary>
        public object m_PreciaTCP;

        public override event EventHandler DataReceived;
        public override event EventHandler DataSent;

        public override void Start()
        {
            m_Scale = Device as Scale;
            m_Stream = new ScaleStream();
            ScaleLibrary.InitializeSockets(SocketClient_DataReceived, IPAddress, TCPPort, "\r\n");
            m_Status = DeviceStatus.Idle;
        }

        public override void Stop()
        {
            ScaleLibrary.DeinitializeSockets(SocketClient_DataReceived, IPAddress, TCPPort);
            m_Status = DeviceStatus.Disconnected;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            Write(System.Text.Encoding.ASCII.GetString(buffer, offset, count));
        }

        public void QueryGross()
        {
            ScaleClass scaleClass = Device == null ? null : Device.DeviceClass as ScaleClass;
            string command = scaleClass == null ? string.Empty : ScaleStream.Unescape(scaleClass.Stream[ScaleStreamProperties.QueryGross].Samples);
            if (command.Length > 0)
            {
                Write(command);
                if (DataSent != null) DataSent(this, new EventArgs());
            }
        }

        protected override void SocketClient_DataReceived(object sender, SocketMessageEventArgs e)
        {
            // The socket client cuts the data at the delimiter and hands over each message with the
            // end-of-message marker; each message is one frame, read here as one line.
            string message = e.Message;
            if (message.EndsWith(ManagerLibrary.EOF))
                message = message.Substring(0, message.Length - ManagerLibrary.EOF.Length);
            if (m_Scale != null && m_Stream.Read(m_Scale, message + "\r\n"))
            {
                if (DataReceived != null) DataReceived(this, new EventArgs());
            }
        }
    }
}
