/*
 * Wraps a Siemens OPC UA client. DiscoverEndpoints fills a numbered endpoint list from the
 * server's discovery service on port 4840. Connect picks one endpoint by its string form and then
 * finds the "S7:" namespace index, which reads, writes and monitored items combine with a variable
 * name to build node ids. Discovery must therefore run before Connect, and Connect before any
 * other call.
 */
using System;
using System.Collections.Generic;
using Opc.Ua;
using Siemens.OpcUA;
using System.Security.Cryptography.X509Certificates;

namespace TelreTia.Devices.Common
{
	public class OPCClient
	{
		private Server m_Server = new Server();
		private valueChanged m_ValueChanged;
		private Subscription m_Subscription;
		private bool m_Connected = false;
		/// <summary>
		/// Keys run from 0 in discovery order, so Connect can use its loop index as the key.
		/// </summary>
		private SortedList<int, EndpointWrapper> m_EndPoints = null;
		private ushort m_NameSpaceIndex = 0;

		public event valueChanged ValueChanged
		{
			add { m_ValueChanged += value; }
			remove { m_ValueChanged -= value; }
		}

		public OPCClient()
		{
			m_Server.CertificateEvent += new certificateValidation(m_Server_CertificateEvent);
		}

		public bool Connected { get { return m_Connected; } }

		public SortedList<int, EndpointWrapper> EndPoints { get { return m_EndPoints; } set { m_EndPoints = value; } }

		public void DiscoverEndpoints(string opcAddress)
		{
			// use the server's discovery service to find the set of endpoints
			Uri discoveryUrl = new Uri("opc.tcp://" + opcAddress + ":4840");
			// The counter spans all servers, so two servers with 3 and 2 endpoints give keys 0 to
			// 4.
			int counter = 0;
			ApplicationDescriptionCollection servers = null;
			Discovery disc = new Discovery();
			disc.FindServers(discoveryUrl, ref servers);

			// Replaced on every call, so earlier entries are discarded.
			m_EndPoints = new SortedList<int, EndpointWrapper>();

			for (int i = 0; i < servers.Count; i++)
			{
				EndpointDescriptionCollection endpoints = null;

				// Only the first discovery URL of each server is queried.
				string localUrl = servers[i].DiscoveryUrls[0];
				discoveryUrl = new Uri(localUrl);
				disc.GetEndpoints(discoveryUrl, ref endpoints);
				for (int y = 0; y < endpoints.Count; y++)
				{
					m_EndPoints.Add(counter++, new EndpointWrapper(endpoints[y]));
				}
			}
		}

		public void Connect(string endpoint)
		{
			try
			{
				if (m_EndPoints == null || m_EndPoints.Count == 0)
					throw new Exception("No available endpoints to connect!");
				for (int i = 0; i < m_EndPoints.Count; i++)
				{
					// Matches on the wrapper's ToString, the same text a caller sees in EndPoints,
					// and the first match wins.
					if (m_EndPoints[i].ToString() == endpoint)
					{
						m_Server.Connect(m_EndPoints[i].Endpoint);
						m_Connected = true;
						break;
					}
				}
				ReadNamespaces();
			}
			catch (Exception exc)
			{
				// Disconnects only if the session was opened, so a namespace failure does not
				// leave it open before the exception is rethrown.
				if (m_Connected)
					Disconnect();
				m_Connected = false;
				throw exc;
			}
		}

		public void Disconnect()
		{
			m_Subscription = null;
			// The flag stays true when the server's Disconnect returns nonzero.
			m_Connected = m_Server.Disconnect() != 0;
		}

		private void m_Server_CertificateEvent(CertificateValidator validator, CertificateValidationEventArgs e)
		{
			e.Accept = true;
		}

		public void AddMonitoredItem(string variableName, object output)
		{
			// Each call creates a new 100 ms subscription and overwrites the reference to the
			// previous one.
			m_Subscription = m_Server.AddSubscription(100);
			object clientHandle = null;
			m_Subscription.AddDataMonitoredItem(new NodeId(variableName, m_NameSpaceIndex), output, ClientApi_ValueChanged, 100, out clientHandle);
		}

		private void ClientApi_ValueChanged(object clientHandle, DataValue value)
		{
			if (m_ValueChanged != null)
				m_ValueChanged(clientHandle, value);
		}

		public object ReadVariable(string variableName)
		{
			NodeIdCollection nodesToRead = new NodeIdCollection();
			nodesToRead.Add(new NodeId(variableName, m_NameSpaceIndex));

			DataValueCollection readResults;

			m_Server.ReadValues(nodesToRead, out readResults);
			return readResults[0].Value;
		}

		public bool WriteVariable(string variableName, object valueToWrite, object currentValue)
		{
			NodeIdCollection nodesToWrite = new NodeIdCollection();
			DataValueCollection writeValues = new DataValueCollection();
			StatusCodeCollection writeResults;
			// Converts to the runtime type of currentValue, so the string "5" becomes an Int32
			// when currentValue is an int.
			Variant writeValue = new Variant(Convert.ChangeType(valueToWrite, currentValue.GetType()));

			nodesToWrite.Add(new NodeId(variableName, m_NameSpaceIndex));
			writeValues.Add(new DataValue(writeValue));
			m_Server.WriteValues(nodesToWrite, writeValues, out writeResults);
			return !StatusCode.IsBad(writeResults[0]);
		}

		private void ReadNamespaces()
		{
			NodeIdCollection nodesToRead = new NodeIdCollection();
			nodesToRead.Add(Variables.Server_NamespaceArray);

			DataValueCollection readResults;
			m_Server.ReadValues(nodesToRead, out readResults);

			if (readResults.Count != 1 || readResults[0].Value.GetType() != typeof(string[]))
			{
				throw new Exception("Reading namespace table returned unexptected result");
			}
			string[] namespaces = (string[])readResults[0].Value;
			// Scans the whole table, so the last "S7:" entry wins.
			for (ushort i = 0; i < namespaces.Length; i++)
			{
				if (namespaces[i] == "S7:")
				{
					m_NameSpaceIndex = i;
				}
			}

			// Zero is also the starting value, so it is treated as no match.
			if (m_NameSpaceIndex == 0)
			{
				throw new Exception("Namespace S7: not found in server namespace table");
			}
		}
	}
}

