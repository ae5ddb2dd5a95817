/*
 * A base for TCP/IP communicators that stores an address and a port and sets the channel kind to
 * TCPIP. Write(object) broadcasts the object's text to every socket client held in
 * ManagerLibrary.SocketClients, without using IPAddress or TCPPort. Start and Stop do nothing, and
 * Read throws. Subclasses must supply SocketClient_DataReceived and the byte-buffer Write.
 */
using System;
using TelreTia.Common.AppManagement;

namespace TelreTia.Devices.Common
{
    public abstract class HardwareTCPIPCommunicator : HardwareCommunicator
    {
        private string m_IPAddress;
        private int m_TCPPort; 
        
        public string IPAddress
        {
            get { return m_IPAddress; }
            set { m_IPAddress = value; }
        }

        public int TCPPort
        {
            get { return m_TCPPort; }
            set { m_TCPPort = value; }
        }

        public override event EventHandler DataReceived;

        public override event EventHandler DataSent;

        public HardwareTCPIPCommunicator()
            : base()
        {
            this.CommunicationType = TelreTia.Devices.Common.CommunicationType.TCPIP;
        }

        public override void Start()
        {
        }

        public override void Stop()
        {
        }

        public override object Read()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void Write(object objectToWrite)
        {
            // With no socket clients the loop sends nothing. With at least one client, a null
            // objectToWrite throws at ToString.
            foreach (SocketClient socketClient in ManagerLibrary.SocketClients.Values)
                socketClient.Send(objectToWrite.ToString());
        }

        /// <summary>
        /// Has the standard event-handler shape, so a subclass can attach it to a socket client's
        /// data event.
        /// </summary>
        protected abstract void SocketClient_DataReceived(object sender, SocketMessageEventArgs e); 
    }
}
