/*
 * Moves XML order files between folders, imports them as external orders, and writes finished
 * order lines out as XML files. A 30-second timer drives the cycle. On each tick, ReadRemoteOrders
 * parses every file waiting in the Buffer folder into the shared Fields queue. WriteToDatabase
 * then stores each file as an ExternalOrder and passes it to ReadRemoteOrder. On the same tick,
 * TransferExternalOrders runs on its own thread and moves incoming files into the local folder and
 * then into Buffer, 50 at a time. It also copies outgoing .XML_OUT files to WorkingPathEx.
 * EndWeighings writes the outgoing file inside a database transaction and then calls
 * TransferExternalOrders directly. Fields must be cleared and rebuilt with BuildFields before each
 * use of the indexer, and importing holds a lock on Fields.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO;
using System.Data;
using System.Threading;
using System.Xml;
using System.Timers;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Reads incoming files with DataSet.ReadXml and writes outgoing files with XmlTextWriter. All
    /// state lives in the timer, the working folder path and the two flags that stop runs from
    /// overlapping.
    /// </summary>
    public class RemoteOrderSAPXML : RemoteOrder
    {
        #region P/Invoke
        /// <summary>
        /// Returns the operating system thread id rather than the managed one. ThreadAlreadyRunning
        /// compares against ProcessThread.Id, which holds the same kind of id, so the managed id
        /// would never match.
        /// </summary>
        [DllImport("Kernel32", EntryPoint = "GetCurrentThreadId", ExactSpelling = true)]
        public static extern Int32 GetCurrentWin32ThreadId();
        #endregion

        /// <summary>
        /// The interval is 30 * 1000 ms, which is 30 seconds. System.Timers.Timer raises Elapsed on
        /// pool threads, so a slow tick can overlap the next one; m_ImportRunning and
        /// executingThreadID exist to handle that.
        /// </summary>
        private System.Timers.Timer m_NewFileTimer = new System.Timers.Timer(30 * 1000);
        /// <summary>
        /// Holds the local folder that contains Buffer, Failed and Succeded. The constructor
        /// replaces it with WorkingPathEx when WorkingPath equals WorkingPathEx.
        /// </summary>
        private string m_LocalWorkingPath = AppDomain.CurrentDomain.BaseDirectory + "ExternalOrders";
        /// <summary>
        /// Holds the Win32 id of the thread now inside TransferExternalOrders, or 0 when no thread
        /// holds it.
        /// </summary>
        private int executingThreadID = 0;
        /// <summary>
        /// Works as a flag: 1 while ReadRemoteOrders runs from a timer tick and 0 otherwise. It is
        /// only changed through Interlocked calls.
        /// </summary>
        private int m_ImportRunning = 0;
        private bool m_WSNoSaveDirectly = false;

        /// <summary>
        /// When WorkingPath equals WorkingPathEx, no separate local folder is made, and imports and
        /// exports share WorkingPathEx.
        /// </summary>
        public RemoteOrderSAPXML(Department department, bool importLocally)
            : base(department, importLocally)
        {
            // Creates the local folder only when the two configured paths differ. When they are
            // equal, the next step redirects the local path instead.
            if (!Directory.Exists(m_LocalWorkingPath) && WorkingPath != WorkingPathEx)
                Directory.CreateDirectory(m_LocalWorkingPath);

            ImportLocally = importLocally;

            if (WorkingPath == WorkingPathEx) m_LocalWorkingPath = WorkingPathEx;
            // The single | evaluates both sides. The timer starts if the local folder now exists
            // or if the paths are equal. If neither holds, no polling happens at all.
            if (Directory.Exists(m_LocalWorkingPath) | WorkingPath == WorkingPathEx)
            {
                // Removing the handler before adding it means the handler ends up attached exactly
                // once. Removing a delegate that was never attached does nothing.
                m_NewFileTimer.Elapsed -= new System.Timers.ElapsedEventHandler(NewFileTimer_Elapsed);
                m_NewFileTimer.Elapsed += new System.Timers.ElapsedEventHandler(NewFileTimer_Elapsed);

                // The first tick comes one interval after construction, not immediately.
                m_NewFileTimer.Start();
            }

            // Only the exact text "True" turns this on. "true", "TRUE" or the default "False" all
            // leave it false.
            m_WSNoSaveDirectly = 
                Engine.GetDBSettings(department.ID, "WSNoSaveDirectly", "False") == "True" ? true : false;
        }

        /// <summary>
        /// Doubles single quotes so values can sit inside quoted SQL literals. For example, O'Neil
        /// becomes O''Neil. A null input returns null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs on a thread-pool thread each time the timer fires. Import and transfer are decided
        /// independently on every tick.
        /// </summary>
        private void NewFileTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Import files into TelreTia database
            if (ImportLocally && Interlocked.CompareExchange(ref m_ImportRunning, 1, 0) == 0)
            {
                // The finally block clears the flag even when ReadRemoteOrders throws, so a single
                // failure does not block all later imports.
                try { ReadRemoteOrders(); }
                finally { Interlocked.Exchange(ref m_ImportRunning, 0); }
            }

            // Transfer orders out of TelreTia database
            if (WorkingPathEx != WorkingPath)
            {
                // Starts a new thread every tick whenever the paths differ. Overlapping transfers
                // are stopped inside TransferExternalOrders, not here.
                ThreadStart external = new ThreadStart(TransferExternalOrders);
                Thread externalThread = new Thread(external);
                externalThread.Name = "TransferExternalOrders Thread";
                externalThread.Start();
            }
        }

        /// <summary>
        /// Returns true if any thread currently in this process has the given OS id, and false
        /// otherwise, including when the id matches no thread.
        /// </summary>
        private bool ThreadAlreadyRunning(int win32ThreadID)
        {
            foreach (ProcessThread pt in Process.GetCurrentProcess().Threads)
            {
                if (pt.Id == win32ThreadID) return true;
            }
            return false;
        }

        /// <summary>
        /// Runs in three steps: it pulls input files into the local folder, pushes .XML_OUT files
        /// to WorkingPathEx, and refills Buffer. It is called both from timer threads and
        /// synchronously at the end of EndWeighings.
        /// </summary>
        private void TransferExternalOrders()
        {
            try
            {
                // If the thread recorded by an earlier call is still alive, this call returns at
                // once. The finally block then leaves executingThreadID alone, because the current
                // thread does not own it.
                if (ThreadAlreadyRunning(executingThreadID)) return;
                executingThreadID = GetCurrentWin32ThreadId();

                if (ImportLocally)
                {
                    DirectoryInfo externalOrdersWorkingPath = new DirectoryInfo(WorkingPath);
                    // With a three-letter extension such as ".XML", Directory.GetFiles also
                    // matches longer extensions that start with it. So "*.XML" picks up ".XML_OUT"
                    // files as well.
                    FileInfo[] fiExternalOrderFiles = externalOrdersWorkingPath.GetFiles("*" + InExtension);
                    foreach (FileInfo fileInfo in fiExternalOrderFiles)
                    {
                        try
                        {
                            // A failed move, such as a locked file or an existing target, is
                            // ignored. The file stays in WorkingPath and is retried on the next
                            // tick.
                            File.Move(fileInfo.FullName, m_LocalWorkingPath + "\\" + fileInfo.Name);
                        }
                        catch { }
                    }
                }

                DirectoryInfo di = new DirectoryInfo(m_LocalWorkingPath);
                // Collects the outgoing files that EndWeighings writes into the local folder.
                FileInfo[] fiExternalOrderFilesReady = di.GetFiles("*.XML_OUT");
                foreach (FileInfo fileInfo in fiExternalOrderFilesReady)
                {
                    try
                    {
                        // Overwrites any file of the same name in WorkingPathEx and renames the
                        // extension on the way. For example, NAME.XML_OUT arrives as NAME.XML.
                        File.Copy(fileInfo.FullName, WorkingPathEx + "\\" + fileInfo.Name.Replace(".XML_OUT", ".XML"), true);
                        // Deletes the local copy only after both the source and the target are
                        // confirmed to exist. If the copy failed, the .XML_OUT file stays and is
                        // sent again next time.
                        if (File.Exists(fileInfo.FullName) && File.Exists(WorkingPathEx + "\\" + fileInfo.Name.Replace(".XML_OUT", ".XML")))
                            File.Delete(fileInfo.FullName);
                    }
                    catch (Exception) { }
                }

                // If IN folder is empty then move 50 files out of TelreTia folder, so ImportLocally can import them again
                DirectoryInfo externalOrdersInPath = new DirectoryInfo(m_LocalWorkingPath + "\\Buffer");
                // Buffer is the folder that ReadRemoteOrders imports from.
                if (!externalOrdersInPath.Exists) externalOrdersInPath.Create();
                FileInfo[] fiExternalOrdersInFiles = externalOrdersInPath.GetFiles("*" + InExtension);
                // Refills Buffer only when it holds no input files. Importing empties Buffer by
                // moving each file to Succeded or Failed, so the next refill comes after the
                // previous batch is handled.
                if (fiExternalOrdersInFiles.Length == 0)
                {
                    int fileCounter = 0;
                    DirectoryInfo externalOrdersWorkingPath = new DirectoryInfo(m_LocalWorkingPath);
                    FileInfo[] fiExternalOrdersFiles = externalOrdersWorkingPath.GetFiles("*" + InExtension);
                    foreach (FileInfo fileInfo in fiExternalOrdersFiles)
                    {
                        // Skips .XML_OUT files, which the "*.XML" pattern also matches. This test
                        // comes before the counter check, so skipped files do not count toward the
                        // limit.
                        if (fileInfo.Extension.ToLower().Contains("_out")) continue;
                        // Caps each refill at 50 files. For example, 120 waiting files reach
                        // Buffer as 50, 50 and then 20 over three passes.
                        if (fileCounter >= 50) break;
                        try
                        {
                            File.Move(fileInfo.FullName, m_LocalWorkingPath + "\\Buffer\\" + fileInfo.Name);
                            fileCounter++;
                        }
                        catch { }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and nothing is thrown back to the timer
                // thread or to EndWeighings.
                AppManagement.ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface SAP", "Error at files transfer", ex.Message, BOLibrary.CurrentDepartment, null, String.Empty);
            }
            finally
            {
                // Clears the marker only when the current thread set it. An early return caused by
                // another running thread leaves that thread's id in place.
                if (executingThreadID != 0 && executingThreadID == GetCurrentWin32ThreadId()) executingThreadID = 0;
            }
        }

        /// <summary>
        /// For every input file in Buffer, it fills Fields from the XML, calls WriteToDatabase, and
        /// moves the file to Succeded\In\&lt;yyyyMMdd&gt;, or to Failed when an error occurs. The
        /// lock on Fields covers the whole try/finally block, but the new-orders event is raised
        /// after the lock is released.
        /// </summary>
        public override void ReadRemoteOrders()
        {
            bool newRemoteOrders = false;
            TextReader reader = null;

            // Without braces, the lock statement applies to the try/catch/finally that follows it.
            lock (Fields)
            try
            {
                #region Create directories
                System.Threading.Thread.Sleep(100);
                DirectoryInfo externalOrdersInPath = new DirectoryInfo(m_LocalWorkingPath + "\\Buffer");
                if (!externalOrdersInPath.Exists) externalOrdersInPath.Create();

                DirectoryInfo failedOrdersPath = new DirectoryInfo(m_LocalWorkingPath + "\\Failed");
                if (!failedOrdersPath.Exists) failedOrdersPath.Create();

                // Removing "\Buffer" from Buffer's full path gives back the local folder. A new
                // subfolder is created for each calendar day.
                DirectoryInfo succededOrdersInPath = new DirectoryInfo(externalOrdersInPath.FullName.Replace("\\Buffer", string.Empty) + "\\Succeded\\In\\" + DateTime.Now.ToString("yyyyMMdd"));
                if (!succededOrdersInPath.Exists) succededOrdersInPath.Create();
                #endregion

                // Fields is rebuilt before parsing so that every indexer lookup below finds an
                // empty field for this file.
                Fields.Clear();
                BuildFields();
                // The pattern also matches .XML_OUT files, which the error path below leaves in
                // place.
                FileInfo[] fiExternalOrderFiles = externalOrdersInPath.GetFiles("*" + InExtension);
                foreach (FileInfo fileInfo in fiExternalOrderFiles)
                {
                    try
                    {
                        #region Read value, write it in variables and write them into table
                        // ReadXml infers a table for each element name and a row for each
                        // occurrence, so repeated elements become Rows[0], Rows[1], and so on.
                        DataSet ds = new DataSet();
                        ds.ReadXml(fileInfo.FullName);

                        // A file without an E1EDK01 table or a BELNR column throws here, and the
                        // file is moved to Failed.
                        this[RemoteOrderFields.OrderNo].FieldValue = ds.Tables["E1EDK01"].Rows[0]["BELNR"].ToString();
                        this[RemoteOrderFields.LineNo].FieldValue = "1";
                        // The first E1EDKA1 row supplies the client fields.
                        this[RemoteOrderFields.ClientRefNo].FieldValue = ds.Tables["E1EDKA1"].Rows[0]["PARTN"].ToString();
                        this[RemoteOrderFields.ClientName].FieldValue = ds.Tables["E1EDKA1"].Rows[0]["NAME1"].ToString();
                        this[RemoteOrderFields.ClientAddress1].FieldValue = ds.Tables["E1EDKA1"].Rows[0]["STRAS"].ToString();
                        this[RemoteOrderFields.ClientPostNo].FieldValue = ds.Tables["E1EDKA1"].Rows[0]["PSTLZ"].ToString();
                        this[RemoteOrderFields.ClientPostOffice].FieldValue = ds.Tables["E1EDKA1"].Rows[0]["ORT01"].ToString();
                        // TELF1 is optional. When the column is absent, ClientPhone keeps the
                        // empty value it got from BuildFields.
                        if (ds.Tables["E1EDKA1"].Columns.Contains("TELF1"))
                            this[RemoteOrderFields.ClientPhone].FieldValue = ds.Tables["E1EDKA1"].Rows[0]["TELF1"].ToString();
                        // E1EDKA3 is optional, and only its first row's STDPN is read, into
                        // ClientOrgNo.
                        if (ds.Tables.Contains("E1EDKA3"))
                            this[RemoteOrderFields.ClientOrgNo].FieldValue = ds.Tables["E1EDKA3"].Rows[0]["STDPN"].ToString();
                        // The second E1EDKA1 row supplies the project fields. A file with only one
                        // E1EDKA1 row throws here, after the client fields were set, and the file
                        // goes to Failed without anything being written.
                        this[RemoteOrderFields.ClientProjectName].FieldValue = ds.Tables["E1EDKA1"].Rows[1]["NAME1"].ToString();
                        this[RemoteOrderFields.ClientProjectAddress1].FieldValue = ds.Tables["E1EDKA1"].Rows[1]["STRAS"].ToString();
                        this[RemoteOrderFields.ClientProjectPostNo].FieldValue = ds.Tables["E1EDKA1"].Rows[1]["PSTLZ"].ToString();
                        this[RemoteOrderFields.ClientProjectPostOffice].FieldValue = ds.Tables["E1EDKA1"].Rows[1]["ORT01"].ToString();
                        this[RemoteOrderFields.ClientProjectCode].FieldValue = ds.Tables["E1EDKA1"].Rows[1]["PARTN"].ToString();

                        // The database write happens before the file is moved. If the move then
                        // fails, the order is already stored and the file ends up handled by the
                        // error path.
                        WriteToDatabase();
                        #endregion

                        // Clears the values of this file so they cannot leak into the next file's
                        // fields.
                        Fields.Clear();
                        BuildFields();

                        newRemoteOrders = true;

                        // Move file out of input path - transfer from client to server
                        if (new FileInfo(succededOrdersInPath.FullName + "\\" + fileInfo.Name).Exists) 
                            fileInfo.MoveTo(succededOrdersInPath.FullName + "\\" + fileInfo.Name + "." + DateTime.Now.ToString("ddMMyyyyhhmmss"));
                        else fileInfo.MoveTo(succededOrdersInPath.FullName + "\\" + fileInfo.Name);
                    }
                    catch (Exception ex)
                    {
                        if (reader != null)
                        {
                            reader.Close();
                            reader.Dispose();
                        }

                        // Resets Fields so that partly filled values from the failed file do not
                        // carry over.
                        Fields.Clear();
                        BuildFields();
                        // Logs the full exception text, including the stack trace, unlike the
                        // transfer error log, which records only the message.
                        AppManagement.ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface SAP", "Error importing file " + fileInfo.Name, ex.ToString(), BOLibrary.CurrentDepartment, null, String.Empty);
                        // .XML_OUT files are logged but not moved, so they stay in Buffer.
                        if (fileInfo.Extension.ToLower().Contains("_out")) continue;
                        // Uses the same duplicate-name suffix rule as the success path. If this
                        // move throws, the outer catch ends the loop, and the remaining files wait
                        // for the next tick.
                        if (new FileInfo(failedOrdersPath.FullName + "\\" + fileInfo.Name).Exists) 
                            fileInfo.MoveTo(failedOrdersPath.FullName + "\\" + fileInfo.Name + "." + DateTime.Now.ToString("ddMMyyyyhhmmss"));
                        else fileInfo.MoveTo(failedOrdersPath.FullName + "\\" + fileInfo.Name);
                    }
                }
            }
            catch (Exception) { }
            finally
            {
                // Leaves Fields freshly built, whether the loop finished or not.
                Fields.Clear();
                BuildFields();
            }

            #region Raise event for new remote orders if needed
            // Raised at most once per call, and only if at least one file was imported
            // successfully.
            if (newRemoteOrders) OnNewRemoteOrders();
            #endregion
        }

        /// <summary>
        /// Sets the file extensions used for matching and refills the Fields queue with the field
        /// definitions and their widths, all padded on the left. Callers clear Fields first,
        /// because this only adds entries.
        /// </summary>
        protected override void BuildFields()
        {
            InExtension = ".XML";
            OutExtension = ".XML_OUT";
            #region Build fields
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderComments, 9, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderNo, 9, PadDirection.PadLeft));
            // (char)48 is '0', so LineNo is padded on the left with zeros, while the other fields
            // use the default padding.
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineNo, 9, PadDirection.PadLeft, (char)48));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DeliveryDate, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeighingNo, 9, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.VehicleRegNo, 15, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DriverName, 9, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientRefNo, 9, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientName, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientAddress1, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPostNo, 10, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPostOffice, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectRefNo, 9, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectName, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectAddress1, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectPostNo, 10, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectPostOffice, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectCode, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ContainerRefNo, 20, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ContainerType, 20, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ContainerDescription, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineComments, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductRefNo, 20, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductName, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.NetWeight, 10, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DateOut, 8, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TimeOut, 8, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientOrgNo, 30, PadDirection.PadLeft));
            #endregion
        }

        /// <summary>
        /// Finds the first external order with the given group and order number that is still
        /// unprocessed (Processed &lt; 2), not deleted, and has status 'N' and info '1'. It copies
        /// that order into Fields and marks it read. Returns null when nothing matches.
        /// </summary>
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            #region Read order details from external orders table
            GenericCollection externalOrders = new GenericCollection("ExternalOrders");
            // The line-number filter is added only when a line number is given. With an empty one,
            // any line of the order can match.
            externalOrders.Criteria = "GroupOrderNo = '" + SqlEscape(remoteOrderGroupNumber) + "' AND Processed < 2 AND RecordDeleted = 0 AND OrderNo = '" + SqlEscape(remoteOrderNumber) + "'" +
                (String.IsNullOrEmpty(remoteOrderLineNumber)? String.Empty : " AND OrderLineNo = '" + SqlEscape(remoteOrderLineNumber) + "'") + " AND RecordStatus = 'N' AND RecordInfo = '1'";
            externalOrders.ReadCollection();
            ExternalOrder externalOrder = null;
            if (externalOrders.Count > 0)
                externalOrder = externalOrders[0] as ExternalOrder;
            else return null;
            #endregion

            #region Fill in fields for reading
            this[RemoteOrderFields.RecordStatus].FieldValue = externalOrder.RecordStatus;
            this[RemoteOrderFields.RecordInfo].FieldValue = externalOrder.RecordInfo;
            this[RemoteOrderFields.OrderNo].FieldValue = externalOrder.OrderNo;
            this[RemoteOrderFields.LineNo].FieldValue = externalOrder.LineNo;
            this[RemoteOrderFields.ClientRefNo].FieldValue = externalOrder.ClientRefNo.ToString();
            this[RemoteOrderFields.ClientName].FieldValue = externalOrder.ClientName;
            // An address of exactly "?" is treated as having no address.
            this[RemoteOrderFields.ClientAddress1].FieldValue = externalOrder.ClientAddress1 != "?"? externalOrder.ClientAddress1 : String.Empty;
            this[RemoteOrderFields.ClientPostNo].FieldValue = externalOrder.ClientPostNo;
            this[RemoteOrderFields.ClientPostOffice].FieldValue = externalOrder.ClientPostOffice;
            this[RemoteOrderFields.ClientPhone].FieldValue = externalOrder.ClientPhone;
            // The org number is read from the ClientFax column, which is where WriteToDatabase
            // stores it.
            this[RemoteOrderFields.ClientOrgNo].FieldValue = externalOrder.ClientFax;
            // Copies the project ref number only when it is positive or exactly -1. A value of 0
            // or any other negative number leaves the field as BuildFields left it.
            if (externalOrder.ClientProjectRefNo > 0 | externalOrder.ClientProjectRefNo == -1)
                this[RemoteOrderFields.ClientProjectRefNo].FieldValue = externalOrder.ClientProjectRefNo.ToString();
            this[RemoteOrderFields.ClientProjectName].FieldValue = externalOrder.ClientProjectName;
            this[RemoteOrderFields.ClientProjectAddress1].FieldValue = externalOrder.ClientProjectAddress1;
            this[RemoteOrderFields.ClientProjectPostNo].FieldValue = externalOrder.ClientProjectPostNo;
            this[RemoteOrderFields.ClientProjectPostOffice].FieldValue = externalOrder.ClientProjectPostOffice;
            // The project code comes from ClientProjectFax, which is the column WriteToDatabase
            // fills from ClientProjectCode.
            this[RemoteOrderFields.ClientProjectCode].FieldValue = externalOrder.ClientProjectFax;
            #endregion

            // Set Processed to "read"
            externalOrder.Processed = ProcessStates.Read;
            // The order is written as read before the event fires, so handlers already see the
            // updated state.
            externalOrder.Write();

            OnNewRemoteOrders();

            return externalOrder;
        }

        /// <summary>
        /// Does nothing here. This class produces outgoing files through EndWeighings.
        /// </summary>
        protected override void ProcessOutput()
        {
        }

        /// <summary>
        /// Finds or creates the project that belongs to the order's client, updates it from Fields,
        /// and attaches it to Order. It runs only for an existing client with a non-empty project
        /// name and a project code whose numeric value is not zero.
        /// </summary>
        protected override void ProcessClientProject()
        {
            #region Get project values from input
            string projectRefNoString = this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed;
            string projectCodeString = this[RemoteOrderFields.ClientProjectCode].FieldValueTrimmed;
            #endregion

            if (!Order.Client.IsNew && !String.IsNullOrEmpty(this[RemoteOrderFields.ClientProjectName].FieldValueTrimmed) && ROLibrary.NumericValue(projectCodeString) != 0)
            {
                #region Get project from external data
                GenericCollection projects = new GenericCollection("Projects");
                // Matches projects that belong to this client or to no client at all, then narrows
                // by the numeric code and by OrderTxt equal to the order number.
                projects.Criteria = "RecordDeleted = 0 AND (ClientID IS NULL OR ClientID = " + Order.Client.ID.ToString() + ")";
                projects.Criteria += " AND Code = " + ROLibrary.NumericValue(projectCodeString).ToString() + " AND OrderTxt = '" + SqlEscape(this[RemoteOrderFields.OrderNo].FieldValueTrimmed) + "'";
                projects.ReadCollection();
                Project project = null;
                if (projects.Count > 0) project = projects[0] as Project;
                else
                {
                    // A new project takes its RefNo from a leading number in the name when there
                    // is one. Otherwise it takes the next ref number for the client.
                    project = new Project();
                    project.Client = Order.Client;
                    int projectRefNo = GetProjectRefNoFromName(this[RemoteOrderFields.ClientProjectName].FieldValueTrimmed);
                    // A next ref number of 0 is replaced by 1.
                    if (projectRefNo == -1) project.RefNo = (int)(DBAccess.GetNextRefNo("Projects", Order.Client) == 0 ? 1 : DBAccess.GetNextRefNo("Projects", Order.Client));
                    else project.RefNo = projectRefNo;
                }
                // The name is always overwritten. Address lines and email are overwritten only
                // when the input supplies them, so a found project keeps its stored values
                // otherwise.
                project.Name = this[RemoteOrderFields.ClientProjectName].FieldValueTrimmed;
                if (!String.IsNullOrEmpty(this[RemoteOrderFields.ClientProjectAddress1].FieldValueTrimmed)) project.Address1 = this[RemoteOrderFields.ClientProjectAddress1].FieldValueTrimmed;
                if (!String.IsNullOrEmpty(this[RemoteOrderFields.ClientProjectAddress2].FieldValueTrimmed)) project.Address2 = this[RemoteOrderFields.ClientProjectAddress2].FieldValueTrimmed;
                if (!String.IsNullOrEmpty(this[RemoteOrderFields.ClientProjectEmail].FieldValueTrimmed)) project.Email = this[RemoteOrderFields.ClientProjectEmail].FieldValueTrimmed;
                // A post number whose numeric value is 0 skips the lookup, and the project keeps
                // its current post code and office.
                int externalPostCode = ROLibrary.NumericValue(this[RemoteOrderFields.ClientProjectPostNo].FieldValueTrimmed);
                if (externalPostCode != 0)
                {
                    try
                    {
                        GenericCollection postCodes = new GenericCollection("PostCodes");
                        // Appends to Criteria on a freshly created collection. TopCount 1 limits
                        // the read to a single row.
                        postCodes.Criteria += "PostCode = " + externalPostCode.ToString();
                        postCodes.TopCount = 1;
                        postCodes.ReadCollection();
                        if (postCodes.Count > 0)
                        {
                            project.PostCode = postCodes[0] as PostCode;
                            // Uses the post office from the post code table first. The office from
                            // the input is used only when that lookup gives no office.
                            project.PostOffice = project.PostCode.PostOffice;
                        }
                        if (String.IsNullOrEmpty(project.PostOffice)) 
                            project.PostOffice = this[RemoteOrderFields.ClientProjectPostOffice].FieldValueTrimmed;
                    }
                    catch { }
                }
                project.Write();
                if (Order != null) Order.Project = project;

                // Runs only when the project has no Code yet. It copies OrderTxt and Code from the
                // external order, and also the org number stored in ClientFax onto the client.
                if (String.IsNullOrEmpty(Order.Project.Code))
                {
                    Order.Project.OrderTxt = Order.ExternalOrder.OrderNo;
                    Order.Project.Code = Order.ExternalOrder.ClientProjectFax;
                    Order.Project.Write();

                    Order.Client.OrgNo = Order.ExternalOrder.ClientFax;
                    Order.Client.Write();
                }
                #endregion
            }
        }

        /// <summary>
        /// Reads a number from the start of a project name, first split on spaces and then on
        /// hyphens. The name must split into at least two parts and its first part must be numeric
        /// and above zero. For example, "250 Site" or "250-Site" gives the value of "250", while
        /// "Site" or "250" alone gives -1. A null name throws inside the try and also returns -1.
        /// </summary>
        private int GetProjectRefNoFromName(string name)
        {
            try
            {
                string[] arr = name.Split(new Char[] { ' ' });
                if (arr.GetUpperBound(0) > 0 && ROLibrary.NumericValue(arr[0]) > 0) return ROLibrary.NumericValue(arr[0]);
                arr = name.Split(new Char[] { '-' });
                if (arr.GetUpperBound(0) > 0 && ROLibrary.NumericValue(arr[0]) > 0) return ROLibrary.NumericValue(arr[0]);
                return -1;
            }
            catch { return -1; }
        }

        /// <summary>
        /// Always returns false. Single-order export is not done by this class, and WeighingDeleted
        /// shares this result.
        /// </summary>
        public override bool EndWeighing(Order order)
        {
            return false;
        }

        /// <summary>
        /// Writes one XML file holding an IDOC element for each row of dsContracts.Tables[0], where
        /// row[0] is a project's OrderTxt. Each IDOC lists that project's order lines in this
        /// department that have not been exported yet, narrowed by criteria when it is given. The
        /// file and the exported flags are committed together. The method returns true on success
        /// and false after a rollback.
        /// </summary>
        public bool EndWeighings(DataSet dsContracts, Department department, string criteria)
        {
            XmlTextWriter writer = null;
            string fileName = string.Empty;

            try
            {
                // Everything up to the commit below is rolled back if any step throws, including
                // writing the file.
                DBAccess.BeginTransaction();

                // The file name is the department reference number padded to three digits,
                // followed by the time as yyMMddHHmm. For example, department 7 gives "007"
                // followed by ten digits and then ".XML_OUT". Two exports in the same minute get
                // the same name; while the first file is still here, the second export fails and
                // its lines stay unexported.
                fileName = m_LocalWorkingPath + "\\" + department.RefNo.ToString("000") + DateTime.Now.ToString("yyMMddHHmm") + OutExtension;
                // CreateNew throws if the file already exists. The catch below then deletes
                // nothing, because writer is still null, so the earlier file survives.
                writer = new XmlTextWriter(new FileStream(fileName, FileMode.CreateNew), System.Text.Encoding.UTF8);
                writer.Formatting = System.Xml.Formatting.Indented;

                writer.WriteStartDocument();
                writer.WriteStartElement("ORDERS05"); // Root

                // Each row adds one IDOC. The writer is flushed after each row, so a failure
                // partway leaves complete IDOC elements in a file that the catch then deletes.
                foreach (DataRow row in dsContracts.Tables[0].Rows)
                {
                    OrderLines orderLines = new OrderLines();
                    // The ExportedID IS NULL condition keeps lines exported by an earlier
                    // successful run out of the file.
                    orderLines.Criteria = "ExportedID IS NULL AND OrderID IN (SELECT ID FROM Orders WHERE DepartmentID = "
                        + department.ID.ToString()
                        + " AND ProjectID IN (SELECT ID FROM Projects WHERE OrderTxt = '"
                        + SqlEscape(Convert.ToString(row[0]))
                        + "')) "
                        + (string.IsNullOrEmpty(criteria) ? string.Empty : " AND " + criteria);
                    orderLines.ReadCollection();

                    // The header segments below take order, client and project data from the first
                    // matched line only.
                    OrderLine ol = orderLines[0];

                    writer.WriteStartElement("IDOC"); // IDOC
                    writer.WriteAttributeString("BEGIN", "1");

                    writer.WriteStartElement("EDI_DC40"); // EDI_DC40
                    writer.WriteAttributeString("SEGMENT", "1");
                    writer.WriteElementString("TABNAM", "EDI_DC40"); // TABNAM = EDI_DC40
                    writer.WriteElementString("MANDT", "100"); // MANDT = 100
                    writer.WriteElementString("DOCREL", "731"); // DOCREL = 731
                    writer.WriteElementString("DIRECT", "1"); // DIRECT = 1
                    writer.WriteElementString("IDOCTYP", "ORDERS05"); // IDOCTYP = ORDERS05
                    writer.WriteElementString("CIMTYP", "ZORDERS05"); // CIMTYP = ZORDERS05
                    writer.WriteElementString("MESTYP", "ORDERS"); // MESTYP = ORDERS
                    writer.WriteElementString("SNDPOR", "TELRETIA_IN"); // SNDPOR = TELRETIA_IN
                    writer.WriteElementString("SNDPRT", "LS"); // SNDPRT = LS
                    writer.WriteElementString("SNDPRN", "TELRETIA"); // SNDPRN = TELRETIA
                    writer.WriteElementString("RCVPOR", "OXUCLNT100"); // RCVPOR = OXUCLNT100
                    writer.WriteElementString("RCVPRT", "IN"); // RCVPRT = IN
                    writer.WriteElementString("RCVPFC", "LS"); // RCVPFC = LS
                    writer.WriteElementString("RCVPRN", "000000"); // RCVPRN = 000000
                    writer.WriteEndElement(); // EDI_DC40

                    writer.WriteStartElement("E1EDK01"); // E1EDK01 - Document Header General Data
                    writer.WriteAttributeString("SEGMENT", "1");
                    writer.WriteElementString("ACTION", "000"); // ACTION = 000
                    writer.WriteElementString("CURCY", String.Empty); // CURCY = (Blank)
                    writer.WriteElementString("WKURS", String.Empty); // WKURS = (Blank)
                    writer.WriteElementString("BELNR", String.Empty); // BELNR = (Blank)
                    writer.WriteEndElement(); // E1EDK01

                    writer.WriteStartElement("E1EDK14"); // E1EDK14
                    writer.WriteAttributeString("SEGMENT", "1");
                    writer.WriteElementString("QUALF", "006"); // QUALF = 006
                    writer.WriteElementString("ORGID", "01"); // ORGID = 01
                    writer.WriteEndElement(); // E1EDK14

                    writer.WriteStartElement("E1EDK14"); // E1EDK14
                    writer.WriteAttributeString("SEGMENT", "1");
                    writer.WriteElementString("QUALF", "007"); // QUALF = 007
                    writer.WriteElementString("ORGID", "01"); // ORGID = 01
                    writer.WriteEndElement(); // E1EDK14

                    writer.WriteStartElement("E1EDK14"); // E1EDK14
                    writer.WriteAttributeString("SEGMENT", "1");
                    writer.WriteElementString("QUALF", "008"); // QUALF = 008
                    writer.WriteElementString("ORGID", "720"); // ORGID = 720
                    writer.WriteEndElement(); // E1EDK14

                    writer.WriteStartElement("E1EDK14"); // E1EDK14
                    writer.WriteAttributeString("SEGMENT", "1");
                    writer.WriteElementString("QUALF", "012"); // QUALF = 012
                    writer.WriteElementString("ORGID", "ZLV"); // ORGID = ZLV
                    writer.WriteEndElement(); // E1EDK14

                    writer.WriteStartElement("E1EDK14"); // E1EDK14
                    writer.WriteAttributeString("SEGMENT", "1");
                    writer.WriteElementString("QUALF", "016"); // QUALF = 016
                    writer.WriteElementString("ORGID", "720"); // ORGID = 720
                    writer.WriteEndElement(); // E1EDK14

                    writer.WriteStartElement("E1EDK03"); // E1EDK03
                    writer.WriteAttributeString("SEGMENT", "1");
                    writer.WriteElementString("IDDAT", "027"); // IDDAT = 027
                    // Falls back to S2_Datetime when the delivery date is unset
                    // (DateTime.MinValue).
                    writer.WriteElementString("DATUM", (ol.Order.DeliveryDate != DateTime.MinValue ? ol.Order.DeliveryDate : ol.Order.S2_Datetime).ToString("yyyyMMdd")); // DATUM = (ol.Order.DeliveryDate != DateTime.MinValue ? ol.Order.DeliveryDate : ol.Order.S2_Datetime).ToString("yyyyMMdd")
                    writer.WriteEndElement(); // E1EDK03

                    writer.WriteStartElement("E1EDKA1"); // E1EDKA1
                    writer.WriteAttributeString("SEGMENT", "1");
                    writer.WriteElementString("PARVW", "AG"); // PARVW = AG
                    writer.WriteElementString("PARTN", ol.Order.ClientRefNo.ToString()); // PARTN = ol.Order.ClientRefNo
                    writer.WriteEndElement(); // E1EDKA1

                    writer.WriteStartElement("E1EDK02"); // E1EDK02
                    writer.WriteAttributeString("SEGMENT", "1");
                    writer.WriteElementString("QUALF", "043"); // QUALF = 043
                    writer.WriteElementString("BELNR", ol.Order.Project.OrderTxt); // BELNR = ol.Order.Project.OrderTxt
                    writer.WriteEndElement(); // E1EDK02

                    writer.WriteStartElement("E1EDK02"); // E1EDK02
                    writer.WriteAttributeString("SEGMENT", "1");
                    writer.WriteElementString("QUALF", "001"); // QUALF = 001
                    writer.WriteElementString("BELNR", string.Empty); // BELNR = (Blank)
                    writer.WriteElementString("DATUM", "00000000"); // DATUM = 00000000
                    writer.WriteEndElement(); // E1EDK02

                    writer.WriteStartElement("E1EDK02"); // E1EDK02
                    writer.WriteAttributeString("SEGMENT", "1");
                    writer.WriteElementString("QUALF", "011"); // QUALF = 011
                    // Joins the project ref number and the department remarks with a space. For
                    // example, 250 and "North" give "250 North".
                    writer.WriteElementString("BELNR", ol.Order.Project.RefNo.ToString() + " " + ol.Order.Department.Remarks); // BELNR = ol.Order.Project.RefNo + " " + ol.Order.Department.Remarks
                    writer.WriteEndElement(); // E1EDK02

                    writer.WriteStartElement("E1EDKT1"); // E1EDKT1
                    writer.WriteAttributeString("SEGMENT", "1");
                    writer.WriteElementString("TDID", "Z001"); // TDID = Z001
                    writer.WriteElementString("TSSPRAS", "O"); // TSSPRAS = O
                    writer.WriteElementString("TSSPRAS_ISO", "NO"); // TSSPRAS_ISO = NO

                    writer.WriteStartElement("E1EDKT2"); // E1EDKT2
                    writer.WriteAttributeString("SEGMENT", "1");
                    writer.WriteElementString("TDLINE", string.Empty); // TDLINE = (Blank)
                    writer.WriteElementString("TDFORMAT", "*"); // TDFORMAT = *
                    writer.WriteEndElement(); // E1EDKT2

                    writer.WriteEndElement(); // E1EDKT1

                    #region Add lines
                    // Line positions start at 20 and go up by 10, so three lines get 20, 30 and
                    // 40.
                    int positionNumber = 20;
                    foreach (OrderLine orderLine in orderLines)
                    {
                        #region Order Line
                        writer.WriteStartElement("E1EDP01"); // E1EDP01
                        writer.WriteAttributeString("SEGMENT", "1");
                        writer.WriteElementString("POSEX", positionNumber.ToString()); // POSEX = positionNumber
                        // For mass units, Net is multiplied by 1000 and written with no decimals.
                        // For example, Net 2.5 gives 2500. Other units write M3stk with two
                        // decimals. In both cases DFD makes the value negative, so 2.5 becomes
                        // -2500.
                        if (orderLine.Product.Unit.Category == (int)UnitCategory.Mass) writer.WriteElementString("MENGE",
                                            (orderLine.Net * 1000 * (orderLine.Order.DFD ? -1 : 1)).ToString("######0"));
                        else writer.WriteElementString("MENGE", (orderLine.M3stk * (orderLine.Order.DFD ? -1 : 1)).ToString("######0.00").Replace(",", "."));

                        writer.WriteStartElement("ZE1EDP01"); // ZE1EDP01
                        writer.WriteAttributeString("SEGMENT", "1");
                        writer.WriteElementString("QUALF", "WBS"); // QUALF = WBS
                        writer.WriteElementString("SDATA", orderLine.Order.Department.Certificate); // SDATA = orderLine.Order.Department.Certificate
                        writer.WriteEndElement(); // ZE1EDP01

                        writer.WriteStartElement("E1EDP02"); // E1EDP02
                        writer.WriteAttributeString("SEGMENT", "1");
                        writer.WriteElementString("QUALF", "019"); // QUALF = 019
                        writer.WriteElementString("BSARK", "SCA"); // BSARK = SCA
                        writer.WriteEndElement(); // E1EDP02

                        writer.WriteStartElement("E1EDP05"); // E1EDP05
                        writer.WriteAttributeString("SEGMENT", "1");
                        writer.WriteElementString("ALCKZ", "+"); // ALCKZ = +
                        writer.WriteElementString("KSCHL", "ZPRK"); // KSCHL = ZPRK
                        // The price uses the same two-decimal, dot-separated formatting as the
                        // non-mass quantity.
                        writer.WriteElementString("KRATE", orderLine.ProdUnitPrice.ToString("#####0.00").Replace(",", ".")); // KRATE = orderLine.ProdUnitPrice
                        writer.WriteElementString("UPRBS", orderLine.Product.Unit.Category == (int)UnitCategory.Mass ? "1000" : "1"); // UPRBS = orderLine.Product.Unit.Category == (int)UnitCategory.Mass ? "1000" : "1"
                        writer.WriteElementString("MEAUN", orderLine.Product.Unit.Category == (int)UnitCategory.Mass ? "KG" : "ST"); // MEAUN = orderLine.Product.Unit.Category == (int)UnitCategory.Mass ? "KG" : "ST"
                        writer.WriteElementString("KOEIN", "NOK"); // KOEIN = NOK
                        writer.WriteEndElement(); // E1EDP05

                        writer.WriteStartElement("E1EDP19"); // E1EDP19
                        writer.WriteAttributeString("SEGMENT", "1");
                        writer.WriteElementString("QUALF", "002"); // QUALF = 002
                        // Falls back to the product ref number when the product has no account
                        // number.
                        writer.WriteElementString("IDTNR", !String.IsNullOrEmpty(orderLine.Product.AccountNo) ? orderLine.Product.AccountNo : orderLine.ProductRefNo.ToString()); // IDTNR = orderLine.Product.AccountNo, or orderLine.ProductRefNo if empty
                        writer.WriteEndElement(); // E1EDP19

                        writer.WriteStartElement("E1EDPT1"); // E1EDPT1
                        writer.WriteAttributeString("SEGMENT", "1");
                        writer.WriteElementString("TDID", "ZP"); // TDID = ZP
                        writer.WriteElementString("TSSPRAS", "O"); // TSSPRAS = O
                        writer.WriteElementString("TSSPRAS_ISO", "NO"); // TSSPRAS_ISO = NO

                        writer.WriteStartElement("E1EDPT2"); // E1EDPT2
                        writer.WriteAttributeString("SEGMENT", "1");
                        // The text combines the running number, the vehicle reg number and the
                        // same delivery-or-S2 date used in the header.
                        writer.WriteElementString("TDLINE", "Veieseddel: " + orderLine.Order.DepRunningNo.ToString() +
                            " - Bil: " + orderLine.Order.VehicleRegNo + " - Dato: " +
                            (orderLine.Order.DeliveryDate != DateTime.MinValue ? orderLine.Order.DeliveryDate : orderLine.Order.S2_Datetime).ToString("yyyyMMdd")); // TDLINE = "Veieseddel: " + orderLine.Order.DepRunningNo + " - Bil: " + orderLine.Order.VehicleRegNo + " - Dato: " + (DeliveryDate, or S2_Datetime if not set).ToString("yyyyMMdd")
                        writer.WriteElementString("TDFORMAT", "*"); // TDFORMAT = *
                        writer.WriteEndElement(); // E1EDPT2

                        writer.WriteEndElement(); // E1EDPT1

                        writer.WriteEndElement(); // E1EDP01

                        // The line gets the current time as ExportedID, so after commit later runs
                        // skip it.
                        orderLine.ExportedID = DateTime.Now;
                        orderLine.Write();
                        // Stores today's date on the order as a yyyyMMdd number through a direct
                        // SQL statement.
                        Engine.ExtecuteSQLReturnResult("UPDATE Orders SET ExportedID = " + DateTime.Now.ToString("yyyyMMdd") + " WHERE ID = " + orderLine.Order.ID.ToString());
                        #endregion

                        positionNumber += 10;
                    }
                    #endregion

                    writer.WriteEndElement(); //IDOC
                    writer.Flush();
                }

                // Closes the ORDERS05 root. The file is complete on disk only after Close.
                writer.WriteEndDocument();

                writer.Flush();
                writer.Close();

                // Save out file also in the backup folder
                #region Move sucedded local order to local backup folder
                try
                {
                    // Builds the path Succeded\Out\<yyyyMMdd> beside Buffer by removing "\Buffer"
                    // from Buffer's full path.
                    DirectoryInfo externalOrdersOutPath = new DirectoryInfo(m_LocalWorkingPath + "\\Buffer");
                    DirectoryInfo succededOrdersOutPath = new DirectoryInfo(externalOrdersOutPath.FullName.Replace("\\Buffer", string.Empty)
                        + "\\Succeded\\Out\\" + DateTime.Now.ToString("yyyyMMdd"));
                    if (!succededOrdersOutPath.Exists) succededOrdersOutPath.Create();

                    // Removing the local folder path from fileName leaves "\NAME.XML_OUT", and the
                    // leading backslash joins it onto the archive folder. An existing copy gets
                    // the same time suffix used for imports.
                    if (new FileInfo(succededOrdersOutPath.FullName + fileName.Replace(m_LocalWorkingPath, string.Empty)).Exists)
                        File.Copy(fileName, succededOrdersOutPath.FullName + fileName.Replace(m_LocalWorkingPath, string.Empty)
                            + "." + DateTime.Now.ToString("ddMMyyyyhhmmss"));
                    else File.Copy(fileName, succededOrdersOutPath.FullName + fileName.Replace(m_LocalWorkingPath, string.Empty));
                }
                catch { }
                #endregion

                // Commits only after the file is fully written and closed, so the database never
                // marks lines exported without a finished file.
                DBAccess.CommitTransaction();

                // Sends the new file to WorkingPathEx right away instead of waiting for the next
                // timer tick. The running-thread guard in TransferExternalOrders still applies to
                // this call.
                TransferExternalOrders();
            }
            catch (Exception ex)
            {
                // The rollback clears every ExportedID set in this call, so the same lines are
                // picked up again on the next export.
                DBAccess.RollbackTransaction();
                AppManagement.ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface SAP", "Error creating file", ex.Message, BOLibrary.CurrentDepartment, null, String.Empty);
                try
                {
                    // Deletes the half-written file so that it is neither sent nor left blocking a
                    // later CreateNew with the same name.
                    if (writer != null && !string.IsNullOrEmpty(fileName))
                    {
                        writer.Close();
                        File.Delete(fileName);
                    }
                }
                catch { }

                return false;
            }

            return true;
        }

        public override bool WeighingDeleted(Order order)
        {
            return EndWeighing(order);
        }

        /// <summary>
        /// Stops the timer and detaches the handler. A tick that is already running still finishes.
        /// </summary>
        public override void Dispose()
        {
            m_NewFileTimer.Stop();
            m_NewFileTimer.Elapsed -= new System.Timers.ElapsedEventHandler(NewFileTimer_Elapsed);
        }

        /// <summary>
        /// Builds an ExternalOrder from Fields with status 'N' and info '1' and saves it. It then
        /// calls ReadRemoteOrder with the order number as both group and order number. Finally it
        /// marks every ExternalOrders row with that order number as deleted.
        /// </summary>
        private void WriteToDatabase()
        {
            ExternalOrder externalOrder = new ExternalOrder();
            externalOrder.RecordStatus = "N";
            externalOrder.RecordInfo = "1";
            externalOrder.OrderComments = this[RemoteOrderFields.OrderComments].FieldValueTrimmed;
            // GroupOrderNo is set equal to OrderNo, which matches the arguments passed to
            // ReadRemoteOrder below.
            externalOrder.GroupOrderNo = externalOrder.OrderNo = this[RemoteOrderFields.OrderNo].FieldValueTrimmed;
            externalOrder.LineNo = this[RemoteOrderFields.LineNo].FieldValueTrimmed;
            // Converts only when the numeric value is not zero. Otherwise ClientRefNo keeps its
            // default.
            if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed) != 0)
                externalOrder.ClientRefNo = Convert.ToInt32(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed);
            // Client name, client address and project name are cut to 30 characters, the same
            // width that BuildFields gives them.
            externalOrder.ClientName = this.TrimTo(this[RemoteOrderFields.ClientName].FieldValueTrimmed, 30);
            externalOrder.ClientAddress1 = this.TrimTo(this[RemoteOrderFields.ClientAddress1].FieldValueTrimmed, 30);
            externalOrder.ClientPostNo = this[RemoteOrderFields.ClientPostNo].FieldValueTrimmed;
            externalOrder.ClientPostOffice = this[RemoteOrderFields.ClientPostOffice].FieldValueTrimmed;
            externalOrder.ClientPhone = this[RemoteOrderFields.ClientPhone].FieldValueTrimmed;
            // The org number is stored in the ClientFax column, and ProcessInput reads it back
            // from there.
            externalOrder.ClientFax = this[RemoteOrderFields.ClientOrgNo].FieldValueTrimmed;
            if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed) != 0)
                externalOrder.ClientProjectRefNo = Convert.ToInt32(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed);
            externalOrder.ClientProjectName = this.TrimTo(this[RemoteOrderFields.ClientProjectName].FieldValueTrimmed, 30);
            externalOrder.ClientProjectAddress1 = this[RemoteOrderFields.ClientProjectAddress1].FieldValueTrimmed;
            externalOrder.ClientProjectPostNo = this[RemoteOrderFields.ClientProjectPostNo].FieldValueTrimmed;
            externalOrder.ClientProjectPostOffice = this[RemoteOrderFields.ClientProjectPostOffice].FieldValueTrimmed;
            externalOrder.ClientProjectFax = this[RemoteOrderFields.ClientProjectCode].FieldValueTrimmed;
            externalOrder.Write();

            // Runs while the row is still not deleted. ProcessInput only finds rows with
            // RecordDeleted = 0, so the delete below must come after this call.
            ReadRemoteOrder(externalOrder.OrderNo, externalOrder.OrderNo, externalOrder.LineNo);
            // Marks every row with this order number as deleted, including rows from earlier
            // imports of the same order.
            Engine.ExtecuteSQLReturnResult("UPDATE ExternalOrders SET RecordDeleted = 1 WHERE OrderNo = '" + SqlEscape(externalOrder.OrderNo) + "'");
        }

        /// <summary>
        /// Reads three two-digit numbers at offsets 0, 2 and 4 and passes them to the DateTime
        /// constructor as year, month and day. Any string shorter than six characters, any
        /// non-digit or any out-of-range value returns DateTime.MinValue.
        /// </summary>
        private DateTime GetDateTime(string dateTime)
        {
            try
            {
                return new DateTime(Convert.ToInt32(dateTime.Substring(0, 2)), Convert.ToInt32(dateTime.Substring(2, 2)), Convert.ToInt32(dateTime.Substring(4, 2)));
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }
    }
}
