// Stand-in for the Siemens.OpcUA client wrapper (Server, Subscription, Discovery, EndpointWrapper) over the
// OPC UA stack. No OPC UA server can be reached here: discovery and connecting fail as they do when no server
// answers, and a Server that never connected refuses reads, writes and subscriptions.
// The two delegates were in the Devices.Common OPCClient.cs (after the OPCClient class); they belong to this wrapper.
using System;
using Opc.Ua;

namespace Siemens.OpcUA
{
    public delegate void certificateValidation(CertificateValidator validator, CertificateValidationEventArgs e);
    public delegate void valueChanged(object clientHandle, DataValue value);

    /// <summary>Finds servers and their endpoints through a discovery URL.</summary>
    public class Discovery
    {
        public void FindServers(Uri discoveryUrl, ref ApplicationDescriptionCollection servers)
        {
            throw NoServer(discoveryUrl.ToString());
        }

        public void GetEndpoints(Uri discoveryUrl, ref EndpointDescriptionCollection endpoints)
        {
            throw NoServer(discoveryUrl.ToString());
        }

        internal static Exception NoServer(string url)
        {
            return new Exception("BadNotConnected: no OPC UA server could be reached at " + url + ".");
        }
    }

    /// <summary>One endpoint as shown in a list: its URL and security policy.</summary>
    public class EndpointWrapper
    {
        private readonly EndpointDescription m_Endpoint;

        public EndpointWrapper(EndpointDescription endpoint)
        {
            m_Endpoint = endpoint;
        }

        public EndpointDescription Endpoint { get { return m_Endpoint; } }

        public override string ToString()
        {
            return m_Endpoint.EndpointUrl + " - " + m_Endpoint.SecurityPolicyUri;
        }
    }

    /// <summary>A session with one OPC UA server.</summary>
    public class Server
    {
        private bool m_Connected = false;

        public event certificateValidation CertificateEvent;

        public void Connect(EndpointDescription endpoint)
        {
            throw Discovery.NoServer(endpoint == null ? string.Empty : endpoint.EndpointUrl);
        }

        /// <summary>Closes the session; returns 0 when no session is left open.</summary>
        public int Disconnect()
        {
            m_Connected = false;
            return 0;
        }

        public Subscription AddSubscription(int publishingInterval)
        {
            CheckConnected();
            return new Subscription();
        }

        public void ReadValues(NodeIdCollection nodesToRead, out DataValueCollection results)
        {
            CheckConnected();
            results = new DataValueCollection();
        }

        public void WriteValues(NodeIdCollection nodesToWrite, DataValueCollection values, out StatusCodeCollection results)
        {
            CheckConnected();
            results = new StatusCodeCollection();
        }

        private void CheckConnected()
        {
            if (!m_Connected)
                throw new Exception("BadNotConnected: the session is not connected to an OPC UA server.");
        }
    }

    /// <summary>A subscription of a connected session.</summary>
    public class Subscription
    {
        public void AddDataMonitoredItem(NodeId nodeId, object clientHandle, valueChanged callback, int samplingInterval, out object monitoredItem)
        {
            throw new Exception("BadNotConnected: the session is not connected to an OPC UA server.");
        }
    }
}
