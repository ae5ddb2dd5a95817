/*
 * Reads a moisture reader over TCP/IP. Start passes SocketClient_DataReceived and this device's
 * address and port to MoistureReaderLibrary.InitializeSockets, and starts a 200 ms timer. Each
 * incoming line is appended to a shared buffer under a lock, and the arrival time is stamped. Once
 * the buffer holds data and a second has passed with no new line, ReadTimer_Elapsed takes the
 * whole buffer and hands it to MoistureReaderHardwareSerialCommunicator.ReadReply. If ReadReply
 * succeeds, DataReceived is raised.
 */
using System;
using System.Timers;
using System.Threading;
using System.Globalization;
using System.IO;

using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors;
using TelreTia.Devices;
using TelreTia.Devices.Common;

namespace TelreTia.Devices
{
    /// <summary>
    /// TCP/IP counterpart of the serial communicator: the reader is reached through the application's
    /// socket clients (MoistureReaderLibrary); its lines are gathered into one reply, read as the
    /// serial communicator reads it once the reader has been quiet for a second.
    /// </summary>
    public class MoistureReaderTCPIPCommunication : HardwareTCPIPCommunicator
    {
        #region Class initializers
        public MoistureReaderTCPIPCommunication()
        {

        }
        #endregion
        #region Declarations
        public override event EventHandler DataReceived;
        public override event EventHandler DataSent;
        private MoistureReader m_MoistureReader;
        private MoistureReaderClass m_MoistureReaderClass;
        /// <summary>
        /// Every 200 ms ReadTimer_Elapsed looks whether a whole reply has arrived.
        /// </summary>
        protected System.Timers.Timer m_ReadTimer = new System.Timers.Timer(200);
        private DateTime m_LastRead = DateTime.Now;
        private NumberFormatInfo nfi;
        #endregion
        #region SocketClient_DataReceived()
        protected override void SocketClient_DataReceived(object sender, SocketMessageEventArgs e)
        {
            // The socket client cuts the data at each line break and hands on each line with the
            // end-of-message marker.
            string line = e.Message.EndsWith(ManagerLibrary.EOF) ? e.Message.Substring(0, e.Message.Length - ManagerLibrary.EOF.Length) : e.Message;
            // The timer fires on another thread, so appending here and taking the buffer in
            // ReadTimer_Elapsed share this lock and never interleave.
            lock (m_ReadTimer)
            {
                m_data += line + "\r\n";
                // Each line restarts the quiet window. For example, lines at 0.0 s and 0.5 s are
                // released at the first tick after 1.5 s.
                m_LastRead = DateTime.Now;
            }
        }
        #endregion
        #region RestartDevice()
        private string m_data = string.Empty;
        /// <summary>
        /// Same timeout log and Stop/Start cycle as the serial communicator.
        /// </summary>
        private void RestartDevice()
        {
            // Writes a timeout entry to a file in the working directory. Any failure to write it
            // is swallowed, so the Stop/Start cycle still runs.
            try
            {
                FileInfo saveFile = new FileInfo("Devices timeout.txt");
                StreamWriter newTask = saveFile.AppendText();
                newTask.WriteLine(Device.DeviceType + " " + Device.Name + " " + DateTime.Now);
                newTask.Write(newTask.NewLine);
                newTask.Close();
            }
            catch
            { }
            Stop();

            Start();
        }
        #endregion
        #region Start()
        public override void Start()
        {
            m_MoistureReader = Device as MoistureReader;
            // Drops any partial reply left from before the restart.
            m_data = string.Empty;
            // Removing the handler before adding it keeps exactly one handler when Start runs
            // again, for example from RestartDevice.
            m_ReadTimer.Elapsed -= new ElapsedEventHandler(ReadTimer_Elapsed);
            m_ReadTimer.Elapsed += new ElapsedEventHandler(ReadTimer_Elapsed);
            m_ReadTimer.Start();
            MoistureReaderLibrary.InitializeSockets(SocketClient_DataReceived, IPAddress, TCPPort, "\r\n");
            m_Status = DeviceStatus.Idle;
        }
        #endregion
        #region Stop()
        public override void Stop()
        {
            m_ReadTimer.Stop();
            MoistureReaderLibrary.DeinitializeSockets(SocketClient_DataReceived, IPAddress, TCPPort);
            m_Status = DeviceStatus.Disconnected;
        }
        #endregion
        #region Write()
        public override void Write(object objectToWrite)
        {
            // The text goes to every socket client with a matching address and port. If none
            // matches, nothing is sent.
            foreach (SocketClient socketClient in ManagerLibrary.SocketClients.Values)
                if (socketClient.SocketIPAddress == IPAddress && socketClient.SocketTCPPort == TCPPort)
                    socketClient.Send(objectToWrite.ToString());
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // The bytes are decoded as ASCII before being sent as text.
            Write(System.Text.Encoding.ASCII.GetString(buffer, offset, count));
        }
        #endregion
        #region ReadTimer_Elapsed()
        private void ReadTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            string data;
            lock (m_ReadTimer)
            {
                // With an empty buffer, or less than a second of quiet, this tick does nothing and
                // the next tick checks again.
                if (m_data.Length == 0 || DateTime.Now - m_LastRead < TimeSpan.FromSeconds(1))
                    return;
                // The buffer is taken and cleared under the lock. ReadReply then runs outside it,
                // so new lines are not blocked while a reply is parsed.
                data = m_data;
                m_data = string.Empty;
            }
            if (MoistureReaderHardwareSerialCommunicator.ReadReply(m_MoistureReader, data) && DataReceived != null)
                DataReceived(this, new EventArgs());
        }
        #endregion
    }
}
