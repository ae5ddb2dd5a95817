// Stand-in for Microsoft.SqlServer.Management.Common.ServerConnection (SQL Server ConnectionInfo).
// SQL Server management connections cannot be had here: Connect always reports the server unreachable.
using System;

namespace Microsoft.SqlServer.Management.Common
{
    public class ServerConnection
    {
        public ServerConnection(string serverInstance)
        {
            ServerInstance = serverInstance;
        }

        public ServerConnection(string serverInstance, string userName, string password)
        {
            ServerInstance = serverInstance;
            Login = userName;
            Password = password;
        }

        public string ServerInstance { get; private set; }
        public string Login { get; private set; }
        public string Password { get; private set; }
        public bool IsOpen { get; private set; }

        public void Connect()
        {
            // Connect always throws in this stub and IsOpen stays false, whereas the real
            // ServerConnection opens the connection.
            throw new ConnectionFailureException("Failed to connect to server " + ServerInstance + ": SQL Server management connections are not available on this machine.");
        }

        public void Disconnect()
        {
            IsOpen = false;
        }
    }

    public class ConnectionFailureException : Exception
    {
        public ConnectionFailureException(string message) : base(message) { }
    }
}
