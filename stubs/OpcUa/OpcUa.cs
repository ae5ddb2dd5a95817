// Stand-in for the OPC Foundation UA stack (namespace Opc.Ua): only the types and members that the Devices.Common OPCClient
// uses. There is no OPC UA server and no UA transport here; the client side (Siemens.OpcUA.cs) fails as a
// client with no reachable server does.
using System;
using System.Collections.Generic;

namespace Opc.Ua
{
    /// <summary>Node identifier: a string identifier in a namespace of the server's namespace table.</summary>
    public class NodeId
    {
        private readonly object m_Identifier;
        private readonly ushort m_NamespaceIndex;

        public NodeId(string text, ushort namespaceIndex)
        {
            m_Identifier = text;
            m_NamespaceIndex = namespaceIndex;
        }

        public NodeId(uint value, ushort namespaceIndex)
        {
            m_Identifier = value;
            m_NamespaceIndex = namespaceIndex;
        }

        public object Identifier { get { return m_Identifier; } }
        public ushort NamespaceIndex { get { return m_NamespaceIndex; } }

        public override string ToString()
        {
            return "ns=" + m_NamespaceIndex + ";" + (m_Identifier is string ? "s=" : "i=") + m_Identifier;
        }
    }

    public class NodeIdCollection : List<NodeId> { }

    /// <summary>Well-known nodes of the UA address space.</summary>
    public static class Variables
    {
        /// <summary>Server_NamespaceArray, i=2255 in namespace 0.</summary>
        public static readonly NodeId Server_NamespaceArray = new NodeId(2255u, 0);
    }

    /// <summary>A value of any UA built-in type.</summary>
    public struct Variant
    {
        private readonly object m_Value;
        public Variant(object value) { m_Value = value; }
        public object Value { get { return m_Value; } }
    }

    public class DataValue
    {
        private object m_Value;

        public DataValue(Variant value) { m_Value = value.Value; }
        public DataValue(object value) { m_Value = value is Variant ? ((Variant)value).Value : value; }

        public object Value { get { return m_Value; } set { m_Value = value; } }
    }

    public class DataValueCollection : List<DataValue> { }

    /// <summary>UA status code: the two top bits give the severity (00 good, 01 uncertain, 10 bad).</summary>
    public struct StatusCode
    {
        private readonly uint m_Code;
        public StatusCode(uint code) { m_Code = code; }
        public uint Code { get { return m_Code; } }

        public static bool IsBad(StatusCode code)
        {
            return (code.m_Code & 0x80000000u) != 0;
        }
    }

    public class StatusCodeCollection : List<StatusCode> { }

    public class ApplicationDescription
    {
        private readonly List<string> m_DiscoveryUrls = new List<string>();
        public List<string> DiscoveryUrls { get { return m_DiscoveryUrls; } }
    }

    public class ApplicationDescriptionCollection : List<ApplicationDescription> { }

    public class EndpointDescription
    {
        public string EndpointUrl { get; set; }
        public string SecurityPolicyUri { get; set; }
    }

    public class EndpointDescriptionCollection : List<EndpointDescription> { }

    public class CertificateValidator { }

    public class CertificateValidationEventArgs : EventArgs
    {
        public bool Accept { get; set; }
    }
}
