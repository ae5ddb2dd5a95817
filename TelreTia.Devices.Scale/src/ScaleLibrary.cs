using TelreTia.Common.AppManagement;
using System.Collections;

namespace TelreTia.Devices {
	public class ScaleLibrary {
		public static Hashtable DigitalIOs = new Hashtable();
		public static Hashtable Displays = new Hashtable();

		internal static void InitializeSockets(SocketMessageEventHandler handler, string ipAddress, int tcpPort, string delimiter) {
			// Connections are set up before the loop, so the loop can find the client for this
			// address and port.
			ManagerLibrary.InitializeSocketClients("ScaleIPs", $"{ipAddress}:{tcpPort}", delimiter);
			// Subscribe to the DataReceived event of the SocketClient
			foreach (SocketClient socket in ManagerLibrary.SocketClients.Values) {
				if (socket.SocketIPAddress == ipAddress && socket.SocketTCPPort == tcpPort)
					socket.DataReceived += socket.EventBandler = new SocketMessageEventHandler(handler);
			}
		}

		/// <summary>
		/// The client for the address and port is stopped and unsubscribed. The stored
		/// EventBandler is removed, not the handler passed in.
		/// </summary>
		internal static void DeinitializeSockets(SocketMessageEventHandler handler, string ipAddress, int tcpPort) {
			foreach (SocketClient socket in ManagerLibrary.SocketClients.Values) {
				if (socket.SocketIPAddress == ipAddress && socket.SocketTCPPort == tcpPort) {
					socket.Stop();
					// Unsubscribe from the DataReceived event when the client is done
					socket.DataReceived -= socket.EventBandler;
				}
			}
		}
	}
}
