// Stand-in for Tamir.SharpSsh (a legacy SFTP library with no package): only the Sftp members RemoteOrders calls. The work
// is done for real by the served SSH.NET package (Renci.SshNet.SftpClient).
using System;
using System.IO;
using System.Net.Sockets;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace Tamir.SharpSsh
{
    /// <summary>An SFTP session with password login.</summary>
    public class Sftp
    {
        private readonly string m_Host;
        private readonly string m_User;
        private readonly string m_Password;
        private SftpClient m_Client;

        public Sftp(string sftpHost, string user, string password)
        {
            m_Host = sftpHost;
            m_User = user;
            m_Password = password;
        }

        /// <summary>True once Connect has opened the session and until Close.</summary>
        public bool Connected
        {
            get { return m_Client != null && m_Client.IsConnected; }
        }

        /// <summary>
        /// Opens the session on the given port. A host that cannot be reached or a refused login leaves the
        /// session unconnected (Connected stays false), which the callers check.
        /// </summary>
        public void Connect(int tcpPort)
        {
            Close();
            var client = new SftpClient(m_Host, tcpPort, m_User, m_Password);
            try
            {
                client.Connect();
                m_Client = client;
            }
            catch (Exception ex) when (ex is SocketException || ex is SshException || ex is TimeoutException)
            {
                client.Dispose();
            }
        }

        /// <summary>Uploads a local file to the given remote path, replacing a file already there.</summary>
        public void Put(string fromFilePath, string toFilePath)
        {
            if (!Connected)
                throw new SshConnectionException("The SFTP session is not connected.");
            using (FileStream stream = File.OpenRead(fromFilePath))
            {
                m_Client.UploadFile(stream, toFilePath, true);
            }
        }

        public void Close()
        {
            if (m_Client == null)
                return;
            if (m_Client.IsConnected)
                m_Client.Disconnect();
            m_Client.Dispose();
            m_Client = null;
        }
    }
}
