/*
 * Runs a terminal over TCP/IP. Start picks a mode from the configured port number, and only in the
 * default mode registers SocketClient_DataReceived with TerminalLibrary for this address and port.
 * Incoming socket messages are re-raised as DataReceived. Writing scans the shared
 * ManagerLibrary.SocketClients collection for the client matching this terminal's address and
 * port.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using TelreTia.Devices.Common;
using TelreTia.Common.AppManagement;

namespace TelreTia.Devices
{
    public class TerminalHardwareTCPIPCommunication : HardwareTCPIPCommunicator
    {

        #region Events

        public override event EventHandler DataReceived;
        public override event EventHandler DataSent;

        #endregion


        #region Communication member functions
        protected override void SocketClient_DataReceived(object sender, SocketMessageEventArgs e)
        {
            // The sender passed on is e.Message, not this communicator.
            if (DataReceived != null)
                DataReceived(e.Message, new EventArgs());

        }

        #endregion

        #region Start and Stop

        /// <summary>
        /// Start only ever sets these flags to true in its try block, so once set they stay set
        /// across later Start calls.
        /// </summary>
        private bool m_UseActivex = false;
        private bool m_UsePreciaTCP = false;
        private string m_ReceivedMessage = string.Empty;
        public override void Start()
        {
            try
            {
                // Example: port 10 sets the first flag and port 9000 sets the second, while port
                // 8000 sets neither, so sockets are initialized.
                if (TCPPort < 15)
                    m_UseActivex = true;
                if (TCPPort > 8020)
                    m_UsePreciaTCP = true;
            }
            catch (Exception)
            {
                // If reading TCPPort throws, both flags fall back to false, which selects the
                // socket mode.
                m_UseActivex = false;
                m_UsePreciaTCP = false;
            }
            // With bools, & evaluates both sides and gives the same result as && here.
            if (!m_UseActivex & !m_UsePreciaTCP )
                TerminalLibrary.InitializeSockets(new SocketMessageEventHandler(this.SocketClient_DataReceived), this.IPAddress, this.TCPPort);

            m_Status = DeviceStatus.Idle;

        }

        public override void Stop()
        {

            // Deinitialization runs even when Start skipped initialization because one of the
            // flags was set.
            TerminalLibrary.DeinitializeSockets(new SocketMessageEventHandler(this.SocketClient_DataReceived), this.IPAddress, this.TCPPort);
            m_Status = DeviceStatus.Disconnected;
        }


        #endregion

        #region Read and Write Functionality

        public override void Write(object objectToWrite)
        {
            // Sends only to the client on this terminal's own address and port.
            foreach (SocketClient socketClient in ManagerLibrary.SocketClients.Values)
                if (socketClient.SocketIPAddress == IPAddress && socketClient.SocketTCPPort == TCPPort)
                    socketClient.Send(objectToWrite.ToString());
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
        }

        #endregion
    }
}
