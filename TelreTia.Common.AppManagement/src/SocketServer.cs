/*
 * Runs a TCP listener on SocketTCPPort and sets each connecting client to split on
 * ManagerLibrary.EOF. Each received message is raised through DataReceived with EOF appended
 * again, and Send broadcasts a string to the connected clients as UTF-8. StartListen must be
 * called before Clients or Send have any effect.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;

namespace TelreTia.Common.AppManagement
{
	public class SocketServer
	{
		public event SocketMessageEventHandler DataReceived;
		private Server server;
		private int m_TCPPort = 8001;
		public int SocketTCPPort
		{
			get { return m_TCPPort; }
			set { m_TCPPort = value; }
		}

		/// <summary>
		/// Before StartListen, server is null, so reading this throws a NullReferenceException.
		/// </summary>
		public IEnumerable Clients => server.Clients;

		public void StartListen()
		{
			server = new Server(SocketTCPPort, new ClientEvent(ClientConnect));
		}

		public void StopListen()
		{
			if (server != null)
			{
				server.Close();
			}
		}

		public void Send(string toSend)
		{
			try
			{
				if (server == null) return;
				// Does nothing before StartListen, and any exception raised by the broadcast is
				// discarded.
				server.Broadcast(Encoding.UTF8.GetBytes(toSend));
			}
			catch { }
		}

		bool ClientConnect(Server serv, ClientInfo new_client)
		{
			new_client.Delimiter = ManagerLibrary.EOF;
			new_client.OnRead += new ConnectionRead(ReadData);
			return true;
		}

		void ReadData(ClientInfo ci, String text)
		{
			try
			{
				if (DataReceived != null) DataReceived(this, new SocketMessageEventArgs(text + ManagerLibrary.EOF));
			}
			catch { }
		}
	}
}
