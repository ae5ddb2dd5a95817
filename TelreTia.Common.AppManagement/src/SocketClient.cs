/*
 * Keeps a TCP client connection to SocketIPAddress:SocketTCPPort open and raises DataReceived for
 * each delimited message that arrives. Start creates the socket, wraps it in a ClientInfo that
 * splits incoming text, and enables a 2-second timer. On each tick the timer optionally sends a
 * "test" ping, probes the socket with an empty send, and runs Stop then Start when the probe
 * fails. m_LastReconnect is shared between Start and the timer so that only the first failure in a
 * run of failed reconnects is logged.
 */
namespace TelreTia.Common.AppManagement
{  
	using System;
	using System.Windows.Forms;
	using System.Net.Sockets;
	using System.Threading;


	public class SocketClient
	{
		private ClientInfo          client;
		public event SocketMessageEventHandler DataReceived;
		private String           m_IPAddress   = String.Empty;
		private Int32            m_TCPPort     = 8001;
		private Socket           m_clientSocket = null;
		private System.Timers.Timer   m_ReconnectTimer = new System.Timers.Timer(2000);
		private string m_Delimiter = null;
		public string Delimiter
		{
			get { return m_Delimiter; }
			set { m_Delimiter = value; }
		}

		private bool m_SocketPing = true;
		public bool SocketPing
		{
			get { return m_SocketPing; }
			set { m_SocketPing = value; }
		}
		
		public SocketMessageEventHandler EventBandler = null;

		public SocketMessageEventHandler EventBandler2 = null;
		public SocketClient()
		{
			m_ReconnectTimer.Elapsed -= new System.Timers.ElapsedEventHandler(ReconnectTimer_Elapsed);
			m_ReconnectTimer.Elapsed += new System.Timers.ElapsedEventHandler(ReconnectTimer_Elapsed);
		}
		
		public SocketClient(string delimiter) : this()
		{
			m_Delimiter = delimiter;
		}
		
		/// <summary>
		/// MinValue means no failed reconnect is pending. The timer sets it to Now after a
		/// reconnect fails, and a successful Start resets it, so Start's catch logs only the first
		/// failure in a sequence.
		/// </summary>
		private DateTime m_LastReconnect = DateTime.MinValue;
		public bool Connected
		{
			get { return m_clientSocket != null && m_clientSocket.Connected; }
		}
		public void Start()
		{
			try
			{
				// With port 0 no socket is created, but the finally block still enables the timer;
				// the timer handler then returns at once for port 0.
				if (SocketTCPPort == 0) return;
				m_clientSocket = Sockets.CreateTCPSocket(SocketIPAddress, SocketTCPPort);
				m_clientSocket.ReceiveTimeout = m_clientSocket.SendTimeout = 2000;

				client = new ClientInfo(m_clientSocket, false);
				client.OnRead += new ConnectionRead(ReadData);
				// Incoming text is split on Delimiter when one is set, otherwise on
				// ManagerLibrary.EOF.
				client.Delimiter = (Delimiter != null) ? Delimiter : ManagerLibrary.EOF;

				client.BeginReceive();

				m_LastReconnect = DateTime.MinValue;
			}
			catch (Exception Ex)
			{
				if (m_LastReconnect == DateTime.MinValue) ManagerLibrary.RecordException(Ex, System.Diagnostics.EventLogEntryType.Warning);
			}
			finally
			{
				// The timer is enabled even after a failed connect, so it keeps retrying every 2
				// seconds.
				if (!m_ReconnectTimer.Enabled) m_ReconnectTimer.Enabled = true;
			}
		}
		bool reconnectInProgress = false;


		void ReconnectTimer_Elapsed(Object sender, System.Timers.ElapsedEventArgs e)
		{
			// Prevents a new tick from starting a probe or reconnect while the previous one is
			// still running.
			if (reconnectInProgress | m_TCPPort == 0) return;
			reconnectInProgress = true;
			try
			{
				if (m_clientSocket != null && m_clientSocket.Connected && SocketPing)
					Send("test" + ManagerLibrary.EOF);

				bool connect = false;

				if (m_clientSocket != null)
				{
					try
					{
						// An empty send in non-blocking mode is used as a liveness probe; any
						// exception marks the socket as disconnected. Blocking mode is restored
						// afterwards.
						m_clientSocket.Blocking = false;
						m_clientSocket.Send(new byte[0]);
						connect = true;
					}
					catch
					{
						connect = false;
					}
					try
					{
						m_clientSocket.Blocking = true;
					}
					catch { }
				}

				if (m_clientSocket == null || !connect)
				{
					// Stop disables the timer, and Start's finally block enables it again.
					Stop();
					Start();
					GC.Collect(0, GCCollectionMode.Optimized);
					if (m_clientSocket == null || !m_clientSocket.Connected) 
						m_LastReconnect = DateTime.Now;
				}
			}
			catch (Exception)
			{
			}
			reconnectInProgress = false;
		}
		
		public void Stop()
		{
			try
			{
				if (m_clientSocket != null)
				{
					try
					{
						m_clientSocket.Close(); 
					}
					catch { }
					m_clientSocket = null;
				}

			}
			catch { }
			finally
			{
				if (m_ReconnectTimer.Enabled) m_ReconnectTimer.Enabled = false;
			}
		}
		
		public void Send(string toSend)
		{
			try
			{
				// Messages are dropped without error when there is no ClientInfo yet or it is
				// closed.
				if (client == null || client.Closed) return;
				client.Send(toSend);
			}
			catch { }
		}

		public string SocketIPAddress
		{
			get { return m_IPAddress; }
			set { m_IPAddress = value; }
		}

		public int SocketTCPPort
		{
			get { return m_TCPPort; }
			set { m_TCPPort = value; }
		}
		
		void ReadData(ClientInfo ci, String text)
		{
			try
			{
				// ManagerLibrary.EOF is appended to the received text, even when a custom
				// Delimiter was used for splitting.
				if (DataReceived != null) DataReceived(this, new SocketMessageEventArgs(text + ManagerLibrary.EOF));
			}
			catch { }
		}
	}

}
