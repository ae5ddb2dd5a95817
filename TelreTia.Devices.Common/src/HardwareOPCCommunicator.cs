/*
 * Puts an OPCClient behind the communicator interface. Start first discovers endpoints at
 * IPAddress and then connects to Endpoint, so both properties must be set before Start is called;
 * Stop disconnects. Variable access goes through ReadVariable, WriteVariable and AddMonitoredItem,
 * which pass straight to the one client created with each instance. Read and Write(object) throw,
 * and the byte-buffer Write is left to subclasses.
 */
using System;

namespace TelreTia.Devices.Common
{
    public abstract class HardwareOPCCommunicator : HardwareCommunicator
    {
        private string m_IPAddress;
        private string m_Endpoint;
        public string IPAddress
        {
            get { return m_IPAddress; }
            set { m_IPAddress = value; }
        }

        public string Endpoint
        {
            get { return m_Endpoint; }
            set { m_Endpoint = value; }
        }

        public override event EventHandler DataReceived;

        public override event EventHandler DataSent;

        private bool m_Connected = false;
        private ushort m_NameSpaceIndex = 0;
        /// <summary>
        /// One client per communicator, created when the instance is constructed and reused across
        /// Start and Stop.
        /// </summary>
        private OPCClient m_OPCClient = new OPCClient();
       
        public HardwareOPCCommunicator()
            : base()
        {
            this.CommunicationType = TelreTia.Devices.Common.CommunicationType.OPC;            
        }

        public override void Start()
        {
            // Discovery runs before connecting, against the stored address; the endpoint used to
            // connect is the separately set Endpoint value.
            DiscoverEndpoints(m_IPAddress);
            Connect(m_Endpoint);
        }

        public override void Stop()
        {
            Disconnect();
        }

        public override object Read()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void Write(object objectToWrite)
        {
            throw new Exception("The method or operation is not implemented.");
        }
               
        private void Connect(string endpoint)
        {
            m_OPCClient.Connect(endpoint);
            // Copies the client's Connected flag after the call, so the field reflects the state
            // right after connecting.
            m_Connected = m_OPCClient.Connected;
        }

        private void Disconnect()
        {
            m_OPCClient.Disconnect();
            // Copies the client's Connected flag again after disconnecting.
            m_Connected = m_OPCClient.Connected;
        }

        private void DiscoverEndpoints(string opcAddress)
        {
            m_OPCClient.DiscoverEndpoints(opcAddress);
        }

        private void ReadNamespaces()
        {
        }

        public object ReadVariable(string variableName)
        {
            return m_OPCClient.ReadVariable(variableName);
        }

        public bool WriteVariable(string variableName, object valueToWrite)
        {
            // Reads the variable's current value first and passes it to the client as a third
            // argument, so each write costs one read followed by one write.
            return m_OPCClient.WriteVariable(variableName, valueToWrite, m_OPCClient.ReadVariable(variableName));
        }

        public void AddSubscription()
        {
        }

        public void AddMonitoredItem(string variableName, object output)
        {
            // The output object goes to the client unchanged.
            m_OPCClient.AddMonitoredItem(variableName, output);
        }
    }
}
