using System;

namespace TelreTia.Common.AppManagement
{
	/// <summary>
	/// Carries a message received on a socket
	/// </summary>
	public class SocketMessageEventArgs : EventArgs
	{
		public SocketMessageEventArgs(string message)
		{
			Message = message;
		}

		public string Message { get; private set; }
	}

	public delegate void SocketMessageEventHandler(object sender, SocketMessageEventArgs e);
}
