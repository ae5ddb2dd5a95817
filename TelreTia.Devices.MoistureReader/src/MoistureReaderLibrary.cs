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
		/// Attaches the handler only to pooled sockets whose address matches ipAddress. The
		/// delegate is also kept in EventBandler so DeinitializeSockets can detach this same
		/// instance.
		/// </summary>
		internal static void InitializeSockets(SocketMessageEventHandler handler, string ipAddress, int tcpPort, string delimiter)
		{
			ManagerLibrary.InitializeSocketClients("MoistureReaderIPs", ipAddress + ":" + tcpPort, delimiter);

			foreach (SocketClient socket in ManagerLibrary.SocketClients.Values)
			{
				if (socket.SocketIPAddress == ipAddress) socket.DataReceived += socket.EventBandler = new SocketMessageEventHandler(handler);
			}
		}

		internal static void DeinitializeSockets(SocketMessageEventHandler handler, string ipAddress, int tcpPort)
		{
			foreach (SocketClient socket in ManagerLibrary.SocketClients.Values)
			{
				if (socket.SocketIPAddress == ipAddress)
				{
					// Stops first, then detaches through the stored EventBandler delegate.
					socket.Stop();
					socket.DataReceived -= socket.EventBandler;
				}
			}
		}
	}
}
