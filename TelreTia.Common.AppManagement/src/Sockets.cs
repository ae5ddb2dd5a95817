/*
 * Provides TCP plumbing for text messages: a helper that opens an outgoing connection, a
 * per-connection reader and writer, and a listening server. Server accepts sockets asynchronously
 * and lets the ClientEvent callback accept or refuse each one. For accepted clients it starts the
 * ClientInfo receive loop, which decodes UTF-8, splits the text on Delimiter and raises OnRead
 * once per message. Each receive callback queues the next read, so a connection has at most one
 * read pending. Socket failures close the connection instead of throwing, and closed clients are
 * pruned during Broadcast.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace TelreTia.Common.AppManagement
{
	/// <summary>
	/// Raised with each complete message (delimiter removed) a connection receives
	/// </summary>
	public delegate void ConnectionRead(ClientInfo ci, string text);

	/// <summary>
	/// Raised when a server accepts a client; returning false refuses it
	/// </summary>
	public delegate bool ClientEvent(Server server, ClientInfo newClient);

	public static class Sockets
	{
		/// <summary>
		/// Opens a TCP connection to the given address and port
		/// </summary>
		public static Socket CreateTCPSocket(string address, int port)
		{
			Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			try
			{
				socket.Connect(address, port);
			}
			catch
			{
				// Closing before rethrowing releases the socket when Connect fails, so callers
				// only ever get a connected socket.
				socket.Close();
				throw;
			}
			return socket;
		}
	}

	/// <summary>
	/// One TCP connection: reads UTF-8 text split on a delimiter, sends text
	/// </summary>
	public class ClientInfo
	{
		private readonly Socket m_Socket;
		private readonly byte[] m_Buffer = new byte[4096];
		private readonly StringBuilder m_Received = new StringBuilder();
		/// <summary>
		/// The decoder keeps state between reads, so a multi-byte UTF-8 character split across two
		/// reads is completed on the second read.
		/// </summary>
		private readonly Decoder m_Decoder = Encoding.UTF8.GetDecoder();
		private bool m_Closed;

		public event ConnectionRead OnRead;

		/// <summary>
		/// Pass false when handlers must be attached before any data can arrive, as Server does.
		/// </summary>
		public ClientInfo(Socket socket, bool startReceiving)
		{
			m_Socket = socket;
			if (startReceiving)
				BeginReceive();
		}

		/// <summary>
		/// Gets/sets the text that ends each message
		/// </summary>
		public string Delimiter { get; set; }

		public bool Closed
		{
			get { return m_Closed; }
		}

		public void BeginReceive()
		{
			try
			{
				m_Socket.BeginReceive(m_Buffer, 0, m_Buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), null);
			}
			catch (Exception)
			{
				Close();
			}
		}

		private void ReceiveCallback(IAsyncResult ar)
		{
			int read;
			try
			{
				read = m_Socket.EndReceive(ar);
			}
			catch (Exception)
			{
				read = 0;
			}
			// Zero bytes means the peer closed the connection, and EndReceive failures are handled
			// the same way.
			if (read <= 0)
			{
				Close();
				return;
			}

			char[] chars = new char[m_Decoder.GetCharCount(m_Buffer, 0, read)];
			m_Decoder.GetChars(m_Buffer, 0, read, chars, 0);
			m_Received.Append(chars);

			// With no delimiter, each read's text is raised as one message, however it was
			// fragmented on the wire.
			if (string.IsNullOrEmpty(Delimiter))
			{
				string text = m_Received.ToString();
				m_Received.Length = 0;
				if (OnRead != null) OnRead(this, text);
			}
			else
			{
				string all = m_Received.ToString();
				int start = 0, end;
				// Example: with Delimiter "\n" and buffer "a\nb\nc", this raises "a" and "b",
				// start ends at 4, and "c" stays buffered for the next read.
				while ((end = all.IndexOf(Delimiter, start, StringComparison.Ordinal)) >= 0)
				{
					if (OnRead != null) OnRead(this, all.Substring(start, end - start));
					start = end + Delimiter.Length;
				}
				m_Received.Remove(0, start);
			}
			// The next read is queued only after the handlers return, so OnRead calls for one
			// connection never overlap.
			BeginReceive();
		}

		public void Send(string text)
		{
			Send(Encoding.UTF8.GetBytes(text));
		}

		public void Send(byte[] data)
		{
			if (m_Closed) return;
			try
			{
				m_Socket.Send(data);
			}
			catch (Exception)
			{
				Close();
			}
		}

		public void Close()
		{
			if (m_Closed) return;
			m_Closed = true;
			try
			{
				m_Socket.Close();
			}
			catch (Exception) { }
		}
	}

	/// <summary>
	/// Listens on a TCP port and keeps the clients it accepts
	/// </summary>
	public class Server
	{
		private readonly Socket m_Listener;
		private readonly ClientEvent m_ClientEvent;
		/// <summary>
		/// Synchronized because AcceptCallback adds clients on a thread-pool thread while Broadcast
		/// and Close may run on other threads.
		/// </summary>
		private readonly ArrayList m_Clients = ArrayList.Synchronized(new ArrayList());

		public Server(int port, ClientEvent clientEvent)
		{
			m_ClientEvent = clientEvent;
			m_Listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			m_Listener.Bind(new IPEndPoint(IPAddress.Any, port));
			m_Listener.Listen(10);
			m_Listener.BeginAccept(new AsyncCallback(AcceptCallback), null);
		}

		public IEnumerable Clients
		{
			// Returns a snapshot, so Broadcast can remove entries from m_Clients while iterating
			// over the snapshot.
			get { return (ArrayList)m_Clients.Clone(); }
		}

		private void AcceptCallback(IAsyncResult ar)
		{
			Socket socket;
			try
			{
				socket = m_Listener.EndAccept(ar);
			}
			catch (Exception)
			{
				// EndAccept fails once the listener is closed, and returning here ends the accept
				// loop.
				return; // closed
			}

			ClientInfo client = new ClientInfo(socket, false);
			// A client is listed and starts receiving only after the callback approves it, or when
			// there is no callback.
			if (m_ClientEvent == null || m_ClientEvent(this, client))
			{
				m_Clients.Add(client);
				client.BeginReceive();
			}
			else
				client.Close();

			try
			{
				// Re-arms accept for the next client, and fails quietly if Close ran in the
				// meantime.
				m_Listener.BeginAccept(new AsyncCallback(AcceptCallback), null);
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Sends the data to every open client
		/// </summary>
		public void Broadcast(byte[] data)
		{
			foreach (ClientInfo client in Clients)
			{
				if (client.Closed)
					m_Clients.Remove(client);
				else
					client.Send(data);
			}
		}

		public void Close()
		{
			try
			{
				// Closing the listener first stops new accepts before the existing clients are
				// closed.
				m_Listener.Close();
			}
			catch (Exception) { }
			foreach (ClientInfo client in Clients)
				client.Close();
			m_Clients.Clear();
		}
	}
}
