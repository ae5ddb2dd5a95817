/*
 * Writes each weighed order to a fixed-width text file in a per-department local folder, then
 * moves those files to the remote WorkingPath. EndWeighing writes a header line and one line per
 * order line, stamps the lines as exported, saves the order, copies the file into a dated backup
 * folder and calls TransferExternalOrders. A five-second timer also starts TransferExternalOrders
 * on a new thread while WorkingPath differs from WorkingPathEx, so files left by a failed copy are
 * tried again. Transfers share m_TransferLock, and a caller that cannot take it returns at once.
 * The import overrides do nothing.
 */
using System;
using System.Text;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using static TelreTia.Common.BusinessObjects.BOLibrary;
using TelreTia.Common.AppManagement;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderConcorde : RemoteOrder
    {
        private System.Timers.Timer m_NewFileTimer = new System.Timers.Timer(5000);
       /// <summary>
       /// The constructor appends the department RefNo, so department 12 writes to
       /// "...\ExternalOrders\12".
       /// </summary>
       private string m_LocalWorkingPath = AppDomain.CurrentDomain.BaseDirectory + @"ExternalOrders";
        /// <summary>
        /// Read from the WSNoSaveDirectly setting; when true and ExportOnlySelected is false,
        /// EndWeighing writes no file.
        /// </summary>
        private bool m_DontExportDirectly = false;
        /// <summary>
        /// Returns the OS thread id, the same kind of id that ProcessThread.Id reports, so
        /// ThreadAlreadyRunning can compare the two.
        /// </summary>
        [DllImport("Kernel32", EntryPoint = "GetCurrentThreadId",
            ExactSpelling = true)]
        public static extern int GetCurrentWin32ThreadId();
        /// <summary>
        /// OS id of the thread running a transfer; the finally block in TransferExternalOrders
        /// resets it to 0.
        /// </summary>
        private int executingThreadID = 0;
        private readonly object m_TransferLock = new object();

        public RemoteOrderConcorde(Department department, bool importLocally) : base(department,importLocally)
        {
            OutExtension = ".DAT";
            m_LocalWorkingPath = m_LocalWorkingPath + @"\" + department.RefNo.ToString();
            // Convert.ToBoolean accepts only "true" or "false" in any case and throws on other
            // text.
            m_DontExportDirectly = Convert.ToBoolean(Engine.GetDBSettings(department.ID, "WSNoSaveDirectly", "false"));
            // The folder is created only when the two paths differ; when they are equal, the timer
            // starts but its handler does nothing.
            if (!Directory.Exists(m_LocalWorkingPath) && WorkingPath != WorkingPathEx) Directory.CreateDirectory(m_LocalWorkingPath);
            if (Directory.Exists(m_LocalWorkingPath) || WorkingPath == WorkingPathEx)
            {
                // Removing the handler before adding it keeps a single subscription.
                m_NewFileTimer.Elapsed -= NewFileTimer_Elapsed;
                m_NewFileTimer.Elapsed += NewFileTimer_Elapsed;
                m_NewFileTimer.Start();
            }
        }
        protected override void BuildFields()
        {
        }
        public override void ReadRemoteOrders()
		{
		}
		protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
			return null;
		}
		protected override void ProcessOutput()
		{

		}
		public override bool StartWeighing(Order order)
		{
            return true;
		}
		public override bool EndWeighing(Order order)
		{
            if (!ExportOnlySelected && m_DontExportDirectly)
                return true;
            else
            {
                // force reload of order
                order.Reload();
                // DepRunningNo 1234 gives "00001234.DAT" in the local folder; false overwrites an
                // earlier file for the same order.
                string fileName = m_LocalWorkingPath + "\\" + order.DepRunningNo.ToString().PadLeft(8, '0') + ".DAT";

                // Code page 1252 stores one byte per character, so the padded widths are also byte
                // widths.
                Encoding encoding = Encoding.GetEncoding(1252);
                TextWriter textWriter = new StreamWriter(fileName, false, encoding);
                try
                {

                // Header fields are padded and cut to 8, 30, 30, 30, 30, 8 (date), 8 and 50
                // characters, 194 in all.
                textWriter.Write(TrimTo(order.ClientRefNo.ToString("00000000").PadRight(8), 8));
                textWriter.Write(TrimTo(order.ClientName.PadRight(30), 30));
                textWriter.Write(TrimTo(order.Client.Address1.PadRight(30), 30));
                textWriter.Write(TrimTo(order.Client.Address2.PadRight(30), 30));
                textWriter.Write(TrimTo((order.Client.PostCode?.ToString() + order.Client.PostOffice).PadRight(30), 30));
                // When there is no delivery date, the S2 timestamp date is written instead.
                textWriter.Write(order.DeliveryDate != DateTime.MinValue ? order.DeliveryDate.ToString("ddMMyyyy") : order.S2_Datetime.ToString("ddMMyyyy"));
                textWriter.Write(TrimTo(order.ProjectRefNo.ToString("00000000").PadRight(8), 8));
                textWriter.Write(TrimTo(order.ProjectName.PadRight(50), 50));
                textWriter.Write("\r\n");

                Unit unitOfCorrectDepartment = new Unit();
                //BaseFactor is like 1000g - DatabaseBaseFactor is based on what MU we read. kg->0.001 - g -> 1
                unitOfCorrectDepartment.Read(2);

                foreach (OrderLine oLine in order.Lines)
                {
                    // Each order line record has 2+8+30+4×8+1+8+8 = 89 characters.
                    textWriter.Write(TrimTo(oLine.WheighingNo.ToString("00").PadRight(2), 2));
                    textWriter.Write(TrimTo(oLine.ProductRefNo.ToString("00000000").PadRight(8), 8));
                    textWriter.Write(TrimTo(oLine.ProductName.PadRight(30), 30));
                    //BaseFactor is like 1000g - DatabaseBaseFactor is based on what MU we read. kg->0.001 - g -> 1. MU-> Measuring unit
                    textWriter.Write(((oLine.S1_Weight / unitOfCorrectDepartment.BaseFactor * BOLibrary.DatabaseMU.BaseFactor)).ToString("00000000"));
                    textWriter.Write(((oLine.S2_Weight / unitOfCorrectDepartment.BaseFactor * BOLibrary.DatabaseMU.BaseFactor)).ToString("00000000"));
                    textWriter.Write(((oLine.AdjustmentWeight / unitOfCorrectDepartment.BaseFactor * BOLibrary.DatabaseMU.BaseFactor)).ToString("00000000"));
                    textWriter.Write(((oLine.Net / unitOfCorrectDepartment.BaseFactor * BOLibrary.DatabaseMU.BaseFactor)).ToString("00000000"));
                    // "I" when the project type RefNo is 1, otherwise "U".
                    textWriter.Write(order.ProjectType.RefNo == 1 ? "I" : "U");
                    textWriter.Write(order.DeliveryDate != DateTime.MinValue ? order.DeliveryDate.ToString("ddMMyyyy") : order.S2_Datetime.ToString("ddMMyyyy"));
                    textWriter.Write(TrimTo(Environment.MachineName.PadRight(8), 8));
                    textWriter.Write("\r\n");
                }
                
                // Character 26 follows the last record.
                textWriter.Write((char)26);

                textWriter.Flush();
                }
                finally { textWriter.Close(); }
                // Lines are stamped only after the file is closed, and order.Write saves them.
                foreach (OrderLine line in order.Lines)
                    line.ExportedID = DateTime.Now;
                order.Write();

                // Backup failures are swallowed so the transfer still runs. "...\12\00001234.DAT"
                // is copied to "...\12\Succeded\Out\yyyyMMdd\00001234.DAT". If that copy already
                // exists, a ddMMyyyyhhmmss suffix is added.
                try
                {
                    DirectoryInfo backupFolder = new DirectoryInfo(m_LocalWorkingPath + "\\Succeded\\Out\\" + DateTime.Now.ToString("yyyyMMdd"));
                    if (!backupFolder.Exists)
                        backupFolder.Create();
                    if (new FileInfo(backupFolder.FullName + fileName.Replace(m_LocalWorkingPath, string.Empty)).Exists)
                        File.Copy(fileName, backupFolder.FullName + fileName.Replace(m_LocalWorkingPath, string.Empty) + "." + DateTime.Now.ToString("ddMMyyyyhhmmss"));
                    else
                        File.Copy(fileName, backupFolder.FullName + fileName.Replace(m_LocalWorkingPath, string.Empty));
                }
                catch
                { }

                // Runs on the calling thread; if a timer thread holds the lock, this call returns
                // and the next tick moves the file.
                TransferExternalOrders();

                return true;
            }
        }

        public override void Dispose()
        {
            // Stopping the timer and removing the handler ends new transfer threads; a thread
            // already started keeps running.
            m_NewFileTimer.Stop();
            m_NewFileTimer.Elapsed -= NewFileTimer_Elapsed;
        }
        private void NewFileTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
            if (WorkingPathEx != WorkingPath)
            {           //Start Export file to externalPO
                // A new thread for each tick; ticks that overlap a running transfer return at
                // TryEnter.
                ThreadStart ts = new ThreadStart(TransferExternalOrders);
                Thread th = new Thread(ts);
                th.Name = "TransferExternalOrders Thread";
                th.Start();
            }     //End Export file to externalPO
        }

        private void TransferExternalOrders()
        {
            if (!Monitor.TryEnter(m_TransferLock))
                return;
            try
            {
                // Returns early when the recorded OS thread id still belongs to a thread of this
                // process.
                if (ThreadAlreadyRunning(executingThreadID))
                    return;
                executingThreadID = GetCurrentWin32ThreadId();
                Debug.WriteLine(string.Format("Thread ID: {0}", executingThreadID));
                DirectoryInfo localFolder = new DirectoryInfo(m_LocalWorkingPath);

                FileInfo[] outFiles = localFolder.GetFiles("*" + OutExtension);
                foreach (FileInfo f in outFiles)
                {
                    try
                    {
                        // Overwrites a remote file of the same name. The local file is deleted
                        // only when both lengths match; otherwise the remote copy is deleted, and
                        // the local file stays for the next attempt.
                        File.Copy(f.FullName, WorkingPath + "\\" + f.Name, true);
                        if (File.Exists(WorkingPath + "\\" + f.Name))
                        {
                            if ((new FileInfo(f.FullName).Length) == (new FileInfo(WorkingPath + "\\" + f.Name).Length))
                                File.Delete(f.FullName);
                            else
                                File.Delete(WorkingPath + "\\" + f.Name);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one file is written only to debug output, and the loop goes
                        // on with the next file.
                        Debug.WriteLine(ex.Message);
                    }
                }
            }
            catch (Exception ex) { ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Concorde", "Error at files transfer", ex.Message, BOLibrary.CurrentDepartment); }
            finally { executingThreadID = 0; Monitor.Exit(m_TransferLock); }
        }

        /// <summary>
        /// A linear scan of the current process's threads for the given OS id.
        /// </summary>
        private bool ThreadAlreadyRunning(int win32ThreadID)
        {
            foreach (ProcessThread thread in Process.GetCurrentProcess().Threads)
            {
                if (thread.Id == win32ThreadID)
                    return true;
            }
            return false;
        }
    }
}
