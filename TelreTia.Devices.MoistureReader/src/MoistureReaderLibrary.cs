using System.Collections;
using TelreTia.Common.AppManagement;

namespace TelreTia.Devices
{
	public class MoistureReaderLibrary
	{
		public static Hashtable MoistureReaders = new Hashtable();

		public MoistureReaderLibrary()
		{
		}

		/// <summary>
		/// Attaches the handler only to the pooled socket whose address and port match. The
		/// delegate is also kept in EventBandler so DeinitializeSockets can detach this same
		/// instance.
		/// </summary>
		internal static void InitializeSockets(SocketMessageEventHandler handler, string ipAddress, int tcpPort, string delimiter)
		{
			ManagerLibrary.InitializeSocketClients("MoistureReaderIPs", ipAddress + ":" + tcpPort, delimiter);

			foreach (SocketClient socket in ManagerLibrary.SocketClients.Values)
			{
				if (socket.SocketIPAddress == ipAddress && socket.SocketTCPPort == tcpPort) socket.DataReceived += socket.EventBandler = new SocketMessageEventHandler(handler);
			}
		}

		internal static void DeinitializeSockets(SocketMessageEventHandler handler, string ipAddress, int tcpPort)
		{
			foreach (SocketClient socket in ManagerLibrary.SocketClients.Values)
			{
				if (socket.SocketIPAddress == ipAddress && socket.SocketTCPPort == tcpPort)
				{
					// Stops first, then detaches through the stored EventBandler delegate.
					socket.Stop();
					socket.DataReceived -= socket.EventBandler;
				}
			}
		}
	}
}
