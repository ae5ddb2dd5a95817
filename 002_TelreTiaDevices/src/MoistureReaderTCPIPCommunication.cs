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
    /// TCP/IP counterpart of the serial communicator. Start, Stop, Write and the receive handler do
    /// nothing, so no data is sent or received over this link.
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
        /// The 200 ms read timer is created but never started or wired to ReadTimer_Elapsed.
        /// </summary>
        protected System.Timers.Timer m_ReadTimer = new System.Timers.Timer(200);
        private DateTime m_LastRead = DateTime.Now;
        private NumberFormatInfo nfi;
        #endregion
        #region SocketClient_DataReceived()
        protected override void SocketClient_DataReceived(object sender, SocketMessageEventArgs e)
        {

        }
        #endregion
        #region RestartDevice()
        private string m_data = string.Empty;
        /// <summary>
        /// Same timeout log and Stop/Start cycle as the serial communicator. Because Start and Stop
        /// are empty here, only the log line has any effect.
        /// </summary>
        private void RestartDevice()
        {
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

        }
        #endregion
        #region Stop()
        public override void Stop()
        {
        }
        #endregion
        #region Write()
        public override void Write(object objectToWrite)
        {

        }

        public override void Write(byte[] buffer, int offset, int count)
        {


        }
        #endregion
        #region ReadTimer_Elapsed()
        private void ReadTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
        }
        #endregion
    }
}
