/*
 * Imports pipe-delimited text orders from a watched folder and turns each one into an
 * ExternalOrders row plus a closed weighing order. A 200-second timer drives each cycle. Its
 * handler first runs ReadRemoteOrders on the files already staged in the Buffer subfolder, then
 * starts a thread that pulls new files from WorkingPath into the local folder and, once Buffer is
 * empty, stages up to 50 of them. Each staged file is parsed into the shared Fields queue, and
 * WriteToDatabase stores it in one engine transaction through CreateWeighing and AddAttachment.
 * The file then moves to Succeded\In\<day> or to Failed, and Fields is rebuilt after every file so
 * no values carry over.
 */
using System;

using System.Text;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;

using System.Timers;
using System.Threading;


using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using Logging = TelreTia.Common.AppManagement.ManagerLibrary;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderBenninghoven : RemoteOrder
    {

        /// <summary>
        /// Returns the native OS thread id. ThreadAlreadyRunning compares against ProcessThread.Id,
        /// which holds native ids, so a managed thread id would never match there.
        /// </summary>
        [DllImport("Kernel32",EntryPoint="GetCurrentThreadId", ExactSpelling=true)]
        public static extern Int32 GetCurrentWin32ThreadId();

        /// <summary>
        /// The interval is in milliseconds, so 200000 gives one cycle every 200 seconds. The timer
        /// repeats and raises Elapsed on pool threads, so a slow cycle can overlap the next one.
        /// </summary>
        System.Timers.Timer m_NewFileTimer = new System.Timers.Timer(200000);
        /// <summary>
        /// The local staging root. The constructor replaces it with WorkingPathEx when WorkingPath
        /// equals WorkingPathEx, and Buffer, Failed and Succeded are created beneath whichever path
        /// it holds.
        /// </summary>
        private string m_LocalWorkingPath = AppDomain.CurrentDomain.BaseDirectory + "ExternalOrders";

        /// <summary>
        /// The native id of the thread that last entered TransferExternalOrders, stored in the form
        /// ThreadAlreadyRunning can look up.
        /// </summary>
        Int32 executingThreadID = 0;

        /// <summary>
        /// Transfer guard flag: 0 means idle and 1 means a transfer is running. It changes only
        /// through Interlocked calls, so only one thread at a time can claim it.
        /// </summary>
        private int m_TransferRunning = 0;

        public RemoteOrderBenninghoven(Department department, bool importLocally)
            : base(department, importLocally)
        {
            // The local folder is created only when it is missing and the two paths differ. When
            // they are equal, the folder that is used is WorkingPathEx itself.
            if (!Directory.Exists(m_LocalWorkingPath) && WorkingPath != WorkingPathEx) Directory.CreateDirectory(m_LocalWorkingPath);
            ImportLocally = importLocally;

            if (WorkingPath == WorkingPathEx) m_LocalWorkingPath = WorkingPathEx;

            // The single | evaluates both operands. The timer is started only when the working
            // folder exists, or when WorkingPath and WorkingPathEx are the same folder.
            if (Directory.Exists(m_LocalWorkingPath) | WorkingPath == WorkingPathEx)
            {
                // Removing the handler before adding it keeps it attached exactly once, so a
                // single tick never triggers two imports.
                m_NewFileTimer.Elapsed -= new ElapsedEventHandler(NewFileTimer_Elapsed);
                m_NewFileTimer.Elapsed += new ElapsedEventHandler(NewFileTimer_Elapsed);
                m_NewFileTimer.Start();
            }

        }

        /// <summary>
        /// ReadRemoteOrders runs synchronously before the transfer thread starts. Its finally block
        /// calls BuildFields, which sets InExtension to ".txt" before the thread uses it in its
        /// file masks. The files read in a tick are therefore the ones staged by the previous
        /// tick's transfer.
        /// </summary>
        private void NewFileTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            //In this case - Local import will always be true, but the WorkingPathEx will be the folder
            if (ImportLocally) ReadRemoteOrders();
            // The transfer runs on its own thread. It also fills the Buffer folder when
            // WorkingPathEx equals WorkingPath.
            if (ImportLocally)
            {
                //delegate to check for new files to new thread
                ThreadStart job = new ThreadStart(TransferExternalOrders);

                // A new thread is created on every tick. The m_TransferRunning guard makes any
                // second concurrent thread exit at once. The thread is not marked as a background
                // thread, so an unfinished transfer keeps the process alive until it ends.
                Thread thread = new Thread(job);
                thread.Name = "TransferExternalOrders Thread";
                thread.Start();
            }
        }


        /// <summary>
        /// Check if an thread is currently running, this can be 
        /// done to avoid "hanging" threads. However if a thread "hangs",
        /// one of the threads will be gobling up your processasor...
        /// </summary>
        /// <param name="win32ThreadID">ThreadID to check if it's running</param>
        /// <returns>True if thread is running</returns>
        bool ThreadAlreadyRunning(int win32ThreadID)
        {
            // Scans the native threads of the current process. The id must come from
            // GetCurrentWin32ThreadId for a match to be possible.
            foreach (ProcessThread t in Process.GetCurrentProcess().Threads)
                if (t.Id == win32ThreadID)
                    return true;

            return false;
        }

        /// <summary>
        /// Works in two stages. First it moves every matching file from WorkingPath into the local
        /// folder. Then, only if Buffer holds no matching file, it moves up to 50 local files into
        /// Buffer, in the order set by DateCompareFileInfo.
        /// </summary>
        private void TransferExternalOrders()
        {
            //Ensure thread is comiong alone
            if (Interlocked.CompareExchange(ref m_TransferRunning, 1, 0) != 0) return;
            try
            {
                // This runs after the guard is claimed, so the recorded id belongs to the thread
                // that is actually transferring.
                executingThreadID = GetCurrentWin32ThreadId();

                if (ImportLocally)
                {
                    //Source
                    DirectoryInfo diSource = new DirectoryInfo(WorkingPath);
                    // An early return inside the try still passes through the finally block, which
                    // releases the transfer guard.
                    if (!diSource.Exists) return;
                    // Only files that end in InExtension are picked up. Other files in WorkingPath
                    // are left where they are.
                    FileInfo[] fSource = diSource.GetFiles("*" + InExtension);

                    foreach (FileInfo fi in fSource)
                    {
                        try
                        {
                            // A failed move, for example because the file is still locked or a
                            // file of that name is already in the target, is skipped. The file
                            // stays in the source and is tried again on the next tick.
                            File.Move(fi.FullName, m_LocalWorkingPath + "\\" + fi.Name);
                        }
                        catch
                        {
                            //file cannot be moved, will try it again later
                        }
                    }
                }
                else
                { return; }

                //Check for not processed files
                DirectoryInfo diDestination = new DirectoryInfo(m_LocalWorkingPath + "\\Buffer");
                // Buffer may not exist yet on the very first transfer, so it is created here
                // before its files are listed.
                if (!diDestination.Exists)
                { diDestination.Create(); }

                FileInfo[] fDestination = diDestination.GetFiles("*" + InExtension);

                // Buffer is refilled only when it is empty. A batch must therefore be fully moved
                // out to Succeded or Failed by ReadRemoteOrders before the next batch is staged.
                if (fDestination.Length == 0)
                {
                    //Get 50 files to the buffer
                    Int32 counter = 0;

                    DirectoryInfo diSource = new DirectoryInfo(m_LocalWorkingPath);
                    FileInfo[] fSource = diSource.GetFiles("*" + InExtension);

                    DateCompareFileInfo myFileCompare = new DateCompareFileInfo();
                    // DateCompareFileInfo orders the files by date, which decides which 50 files
                    // enter Buffer first.
                    Array.Sort(fSource,myFileCompare);

                    foreach (FileInfo fi in fSource)
                    {
                        // The counter counts only successful moves. With 70 local files and 3 that
                        // cannot be moved, 50 still reach Buffer when 50 of the remaining 67 move
                        // without error.
                        if (counter >= 50)
                        { break; }

                        try
                        {
                            File.Move(fi.FullName, m_LocalWorkingPath + "\\Buffer\\" + fi.Name);
                            counter += 1;
                        }
                        catch
                        {
                            //file cannot be moved, will try it again later
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any other failure is logged to the database instead of being rethrown, so the
                // thread ends quietly.
                Logging.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Benninghoven", "Error at files transfer", ex.Message, BOLibrary.CurrentDepartment, null, string.Empty);
            }
            finally
            {
                // This runs on every exit path, including the early returns, so the next tick can
                // claim the guard again.
                Interlocked.Exchange(ref m_TransferRunning, 0);
            }
        }


        /// <summary>
        /// Parses each file in Buffer, oldest first by DateCompareFileInfo, and stores it through
        /// WriteToDatabase. Each file is then moved to the dated Succeded folder or to Failed. A
        /// failure in one file does not stop the rest of the batch. OnNewRemoteOrders is raised
        /// once, outside the lock, if at least one file was imported.
        /// </summary>
        public override void ReadRemoteOrders()
        {
            bool hasNewImports = false;
            // Locking Fields serialises overlapping timer ticks and any other code that locks the
            // same queue, because every file's values pass through Fields.
            lock (Fields)
            try
            {
                // Without the database there is nothing to import into. The finally block still
                // rebuilds Fields, and hasNewImports stays false.
                if (BOLibrary.DatabaseMU == null)
                { return; }

                //Wait to let the external file be closed
                Thread.Sleep(100);

                // The staging folders are created here as well as in the transfer thread, because
                // either one may run first.
                DirectoryInfo diSource = new DirectoryInfo(m_LocalWorkingPath + "\\Buffer");

                if (!diSource.Exists)
                { diSource.Create(); }

                DirectoryInfo diFailed = new DirectoryInfo(m_LocalWorkingPath + "\\Failed");
                if (!diFailed.Exists)
                { diFailed.Create(); }

                // Removing "\Buffer" from the Buffer path gives the local root. Successful files
                // go into a folder for the current day, for example <root>\Succeded\In\ followed
                // by the yyyyMMdd stamp.
                DirectoryInfo diSucc = new DirectoryInfo(diSource.FullName.Replace("\\Buffer", string.Empty) + "\\Succeded\\In\\" + System.DateTime.Now.ToString("yyyyMMdd"));
                if (!diSucc.Exists)
                { diSucc.Create(); }

                //Load the supported filds
                Fields.Clear();
                // Fields holds values as well as definitions, so clearing and rebuilding it gives
                // every field its starting value again before the first file.
                BuildFields();

                FileInfo[] fSources = diSource.GetFiles("*" + InExtension);
                DateCompareFileInfo myFileCompare = new DateCompareFileInfo();
                Array.Sort(fSources, myFileCompare);

                //Read every file avaliable
                foreach (FileInfo fSource in fSources)
                {
                    try
                    {
                        //Read the input source
                        Encoding strConversion = Encoding.GetEncoding(1252);
                        // Code page 1252 is Windows-1252, so single-byte accented characters in
                        // the file are decoded as that code page.
                        TextReader myReader = new StreamReader(fSource.FullName, strConversion);

                        string theText = myReader.ReadToEnd().ToString();
                        myReader.Close();
                        // temp[1] is the second line, and the first line is never read. A file
                        // with only one line throws here, is logged, and is moved to Failed.
                        string[] temp = theText.Split(new string[]{"\n"}, StringSplitOptions.None);

                        // The record needs at least 14 '|'-separated parts, because index 13 is
                        // read. A shorter line throws IndexOutOfRangeException and the file goes
                        // to Failed.
                        string[] data = temp[1].Split('|');

                        // Every file holds one order line, so the line number is always "1".
                        // WriteToDatabase then uses it as OrderLineNo in its duplicate checks.
                        this[RemoteOrderFields.LineNo].FieldValue = "1";
                        this[RemoteOrderFields.OrderNo].FieldValue = data[4];
                        // The date is stored as an invariant-culture string so that
                        // WriteToDatabase can parse it back with the same culture. An unparseable
                        // source date arrives as DateTime.MinValue.
                        this[RemoteOrderFields.DeliveryDate].FieldValue = GetDateTime(data[3]).ToString(CultureInfo.InvariantCulture);
                        this[RemoteOrderFields.ClientRefNo].FieldValue = data[5];
                        this[RemoteOrderFields.ClientProjectName].FieldValue = data[8];
                        this[RemoteOrderFields.ProductName].FieldValue = data[6];
                        this[RemoteOrderFields.LineComments].FieldValue = data[7];
                        this[RemoteOrderFields.NetWeight].FieldValue = data[13];
                        this[RemoteOrderFields.OrderedQuantity].FieldValue = data[12];
                        // Builds a readable summary from parts 0, 3, 1 and 4. Parts "A" and "B", a
                        // date part giving 14:05 on some day, and order "77" give "A /
                        // <dd/MM/yyyy> 14:05 / B / 77".
                        this[RemoteOrderFields.OrderComments].FieldValue = data[0] + " / " + GetDateTime(data[3]).ToString("dd/MM/yyyy HH:mm") + " / " + data[1] + " / " + data[4];
                        this[RemoteOrderFields.VehicleRegNo].FieldValue = data[11];
                        this[RemoteOrderFields.GroupOrderComments].FieldValue = data[10];

                        // This runs before the file is moved, so AddAttachment still finds the
                        // file in Buffer under its current path.
                        WriteToDatabase(fSource);

                        //Get new fields
                        Fields.Clear();
                        // Resetting Fields after a successful write keeps this file's values out
                        // of the next file.
                        BuildFields();
                        hasNewImports = true;

                        // A file of the same name may already be in today's Succeded folder. In
                        // that case a ddMMyyyyhhmmss suffix is added so MoveTo does not fail on
                        // the existing name.
                        if ((new FileInfo(diSucc.FullName + "\\" + fSource.Name)).Exists)
                        { fSource.MoveTo(diSucc.FullName + "\\" + fSource.Name + "." + System.DateTime.Now.ToString("ddMMyyyyhhmmss")); }
                        else
                        { fSource.MoveTo(diSucc.FullName + "\\" + fSource.Name); }
                    }
                    catch (Exception ex)
                    {
                        // By this point WriteToDatabase has rolled back its transaction. The
                        // failure is logged and the loop continues with the next file.
                        Logging.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Benninghoven", "Error at files transfer", ex.Message, BOLibrary.CurrentDepartment, null, string.Empty);

                        Fields.Clear();
                        BuildFields();

                        // A name clash in Failed gets the same timestamp suffix as in Succeded. If
                        // this move still throws, the outer catch ends the whole batch.
                        if ((new FileInfo(diFailed.FullName + "\\" + fSource.Name)).Exists)
                        { fSource.MoveTo(diFailed.FullName + "\\" + fSource.Name + "." + System.DateTime.Now.ToString("ddMMyyyyhhmmss")); }
                        else
                        { fSource.MoveTo(diFailed.FullName + "\\" + fSource.Name); }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // This runs even after an early return or a swallowed error, so Fields always ends
                // up rebuilt and InExtension set.
                Fields.Clear();
                BuildFields();
            }

            // This runs after the lock is released, so listeners that call back into this object
            // do not run while Fields is locked.
            if (hasNewImports)
            { OnNewRemoteOrders(); }
        }

        /// <summary>
        /// Defines the fields as a queue, each with a width and left padding. LineNo pads with '0'
        /// instead of the default. Fields that ReadRemoteOrders never fills, such as ClientName,
        /// keep their starting values and arrive at WriteToDatabase that way.
        /// </summary>
        protected override void BuildFields()
        {
            // Setting the extension here ties the file mask to field setup. Every BuildFields
            // call, including the one in ReadRemoteOrders' finally block, sets it to ".txt" again.
            InExtension = ".txt";

            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderComments, 9, PadDirection.PadLeft));

            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderNo, 9, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineNo, 9, PadDirection.PadLeft, '0'));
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

            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ContainerRefNo, 20, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ContainerType, 20, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ContainerDescription, 30, PadDirection.PadLeft));

            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductRefNo, 20, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductName, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeightIn, 10, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeightOut, 10, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.NetWeight, 10, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DateOut, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TimeOut, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineComments, 10, PadDirection.PadLeft));

            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DepartmentRefNo, 10, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderedQuantity, 10, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.GroupOrderComments, 50, PadDirection.PadLeft));
        }

        /// <summary>
        /// Finds the first ExternalOrders row that is not deleted, has RecordStatus 'N' and
        /// RecordInfo '1', matches the group and order numbers (and the line number when one is
        /// given), and has not reached StackOut. It copies that row into Fields, moves the row to
        /// WeightIn, and raises OnNewRemoteOrders. Returns null when no row matches.
        /// </summary>
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            GenericCollection theOrders = new GenericCollection("ExternalOrders");

            // Each value is passed through EscapeSql because it is embedded in a quoted SQL
            // literal. An empty or null line number drops the OrderLineNo condition, so any line
            // of the order can match.
            theOrders.Criteria = "GroupOrderNo = '" + EscapeSql(remoteOrderGroupNumber) + "' "
                                    + "AND Processed < " + (int)ProcessStates.StackOut + " "
                                    + "AND RecordDeleted = 0 "
                                    + "AND OrderNo = '" + EscapeSql(remoteOrderNumber) + "'"
                                    + (string.IsNullOrEmpty(remoteOrderLineNumber) ? string.Empty : " AND OrderLineNo = '" + EscapeSql(remoteOrderLineNumber) + "'") + " AND RecordStatus = 'N' AND RecordInfo = '1'";
            theOrders.ReadCollection();

            ExternalOrder order = null;
            // Only the first returned row is used, even when several rows meet the criteria.
            if (theOrders.Count > 0)
                order = theOrders[0] as ExternalOrder;
            else
            { return null; }

            this[RemoteOrderFields.RecordStatus].FieldValue = order.RecordStatus;
            this[RemoteOrderFields.RecordInfo].FieldValue = order.RecordInfo;
            this[RemoteOrderFields.OrderComments].FieldValue = order.OrderComments;
            this[RemoteOrderFields.OrderNo].FieldValue = order.OrderNo;
            this[RemoteOrderFields.LineNo].FieldValue = order.LineNo;
            this[RemoteOrderFields.ClientRefNo].FieldValue = order.ClientRefNo.ToString();
            this[RemoteOrderFields.ClientName].FieldValue = order.ClientName;
            // A client address of "?" is stored as an empty string. Any other value is copied as
            // it is.
            this[RemoteOrderFields.ClientAddress1].FieldValue = order.ClientAddress1 != "?" ? order.ClientAddress1 : string.Empty;
            // Zero or a negative project number leaves the ClientProjectRefNo field at its
            // starting value instead of writing "0".
            if (order.ClientProjectRefNo > 0)
                this[RemoteOrderFields.ClientProjectRefNo].FieldValue = order.ClientProjectRefNo.ToString();
            this[RemoteOrderFields.ClientProjectName].FieldValue = order.ClientProjectName;
            this[RemoteOrderFields.ContainerRefNo].FieldValue = order.TrailerNo;
            this[RemoteOrderFields.ContainerType].FieldValue = order.ChamberNo;
            this[RemoteOrderFields.ContainerDescription].FieldValue = order.Transport;
            this[RemoteOrderFields.ProductRefNo].FieldValue = order.ProductRefNo.ToString();
            this[RemoteOrderFields.ProductName].FieldValue = order.ProductName.ToString();
            this[RemoteOrderFields.VehicleRegNo].FieldValue = order.VehicleRegNo.ToString();
            this[RemoteOrderFields.DriverName].FieldValue = order.DriverName.ToString();
            this[RemoteOrderFields.ClientPostNo].FieldValue = order.ClientPostNo;
            this[RemoteOrderFields.ClientPostOffice].FieldValue = order.ClientPostOffice;
            this[RemoteOrderFields.LineComments].FieldValue = order.LineComments;
            this[RemoteOrderFields.GroupOrderComments].FieldValue = order.GroupOrderComments;

            //Flag Order as processed
            order.Processed = ProcessStates.WeightIn;
            // The row is written as WeightIn before the event is raised, so listeners reading
            // ExternalOrders already see the new state.
            order.Write();

            OnNewRemoteOrders();

            return order;
        }

        /// <summary>
        /// This interface has no output, vehicle, client, product or project step of its own, so
        /// these overrides do nothing. CreateWeighing calls base.ProcessVehicle directly.
        /// </summary>
        protected override void ProcessOutput()
        {
        }

        protected override void ProcessVehicle()
        {
        }

        protected override void ProcessClient()
        {
        }

        protected override void ProcessProduct()
        {
        }

        protected override void ProcessClientProject()
        {
        }

        /// <summary>
        /// A weighing always counts as ended for this interface, whatever the order.
        /// </summary>
        public override bool EndWeighing(Order order)
        {
            return true;
        }

        /// <summary>
        /// Stopping the timer and removing the handler prevent new ticks. A transfer thread that
        /// has already started still runs until it finishes.
        /// </summary>
        public override void Dispose()
        {
            //Shutdown the time
            m_NewFileTimer.Stop();
            m_NewFileTimer.Elapsed -= new ElapsedEventHandler(NewFileTimer_Elapsed);
        }

        /// <summary>
        /// Builds an ExternalOrder from Fields and soft-deletes older rows of the same order and
        /// line that are not yet integrated. The new row is written only if no integrated row
        /// remains. CreateWeighing and AddAttachment then run, and the transaction commits. Any
        /// exception rolls back and is rethrown, which makes ReadRemoteOrders move the file to
        /// Failed.
        /// </summary>
        private void WriteToDatabase(FileInfo file)
        {
            try
            {
                Engine.BeginTransaction();

                ExternalOrder importOrder = new ExternalOrder();
                importOrder.RecordStatus = "N";
                importOrder.RecordInfo = "1";

                importOrder.OrderComments = this[RemoteOrderFields.OrderComments].FieldValueTrimmed;

                // GroupOrderNo is set equal to OrderNo. CreateWeighing relies on this when it
                // passes OrderNo as the group number to ReadRemoteOrder.
                importOrder.GroupOrderNo = importOrder.OrderNo = this[RemoteOrderFields.OrderNo].FieldValueTrimmed;
                importOrder.LineNo = this[RemoteOrderFields.LineNo].FieldValueTrimmed;
                // The line number is empty only if the LineNo field was never filled. In that case
                // OrderNo stands in as the line number.
                if (string.IsNullOrEmpty(importOrder.LineNo)) importOrder.LineNo = importOrder.OrderNo;
                // A reference that is zero or not numeric leaves the property at its default. Only
                // non-zero values are converted with Convert.ToInt32.
                if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed) != 0) importOrder.ClientRefNo = Convert.ToInt32(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed);
                importOrder.ClientName = TrimTo(this[RemoteOrderFields.ClientName].FieldValueTrimmed, 30);
                importOrder.ClientAddress1 = TrimTo(this[RemoteOrderFields.ClientAddress1].FieldValueTrimmed, 30);
                importOrder.ClientPostNo = this[RemoteOrderFields.ClientPostNo].FieldValueTrimmed;
                importOrder.ClientPostOffice = this[RemoteOrderFields.ClientPostOffice].FieldValueTrimmed;

                if (ROLibrary.NumericValue(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed) != 0) importOrder.ProductRefNo = Convert.ToInt32(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed);
                importOrder.ProductName = this[RemoteOrderFields.ProductName].FieldValueTrimmed;

                importOrder.VehicleRegNo = this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed;

                if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed) != 0) importOrder.ClientProjectRefNo = Convert.ToInt32(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed);
                importOrder.ClientProjectName = TrimTo(this[RemoteOrderFields.ClientProjectName].FieldValueTrimmed, 30);

                importOrder.LineComments = this[RemoteOrderFields.LineComments].FieldValueTrimmed;

                importOrder.DriverName = this[RemoteOrderFields.DriverName].FieldValueTrimmed;

                // The date is parsed with the same invariant culture that ReadRemoteOrders used to
                // format it, so the text converts back without loss.
                importOrder.DeliveryDate = Convert.ToDateTime(this[RemoteOrderFields.DeliveryDate].FieldValueTrimmed, CultureInfo.InvariantCulture);
                importOrder.GroupOrderComments = this[RemoteOrderFields.GroupOrderComments].FieldValueTrimmed;
                // Both quantities are parsed with the invariant culture, so the file must use '.'
                // as the decimal separator. A value such as "12,5" either throws or is read as a
                // different number, depending on the invariant group-separator rules.
                importOrder.OrderedQuantity = decimal.Parse(this[RemoteOrderFields.OrderedQuantity].FieldValueTrimmed, CultureInfo.InvariantCulture);

                //ATTENTION: The SCI only works with the 
                //NETWEIGHT, thats why we take this fiel value to the WeightIn field
                importOrder.WeightIn = Decimal.Parse(this[RemoteOrderFields.NetWeight].FieldValueTrimmed, CultureInfo.InvariantCulture);

                //REMOVE ALL NOT YET INTEGRATED ORDERS THAT HAVE THIS GROUP AND ORDER NO.
                Engine.ExtecuteSQLReturnResult("Update ExternalOrders SET RecordDeleted = 1 WHERE OrderNo = '" + EscapeSql(importOrder.OrderNo) + "' AND OrderLineNo = '" + EscapeSql(importOrder.LineNo) + "' AND Processed <> " + (int)ProcessStates.IntegrateSAGE);

                // Every non-integrated row of this order and line was just soft-deleted. A row
                // that remains must therefore be in the IntegrateSAGE state. The engine returns
                // "1" when such a row exists.
                string exists = Engine.ExtecuteSQLReturnResult("IF EXISTS (SELECT * FROM ExternalOrders WHERE OrderNo = '" + EscapeSql(importOrder.OrderNo) + "' AND OrderLineNo = '" + EscapeSql(importOrder.LineNo) + "' AND RecordDeleted = 0) SELECT 1 ELSE SELECT 0");

                // The new row is skipped when an integrated row remains. CreateWeighing then
                // throws on that integrated row, and the whole transaction rolls back.
                if (exists != "1")
                { importOrder.Write(); }

                // CreateWeighing sets Order, so AddAttachment must come after it to get the
                // order's ID for the media record.
                CreateWeighing(importOrder, file);
                AddAttachment(file, Order);

                Engine.CommitTransaction();
            }
            catch (Exception ex)
            {
                // The rollback happens before the rethrow, so the caller only has to log the error
                // and move the file.
                Engine.RollbackTransaction();
                throw ex;
            }
        }

        /// <summary>
        /// Loads Order through ReadRemoteOrder and rejects an order that is already integrated. It
        /// resolves or creates the client's project and the product, then sets the weights, prices
        /// and VAT. The external row is marked IntegrateSAGE before the order itself is written.
        /// </summary>
        private void CreateWeighing(ExternalOrder extOrder, FileInfo file)
        {
            // The order number is passed as both the group number and the order number, because
            // WriteToDatabase stores GroupOrderNo equal to OrderNo.
            ReadRemoteOrder(extOrder.OrderNo, extOrder.OrderNo, extOrder.LineNo);

            // One non-deleted row in the IntegrateSAGE state is enough to throw. This is how a
            // resent file for an order that is already integrated ends up in Failed.
            if (DBAccess.Exists("ExternalOrders", "RecordDeleted = 0 AND Processed = " + (int)ProcessStates.IntegrateSAGE + " AND OrderNo = '" + EscapeSql(extOrder.OrderNo) + "'"))
            { throw new Exception("Order " + extOrder.OrderNo + " already imported!"); }

            //Based on ProcessOutStackedWeight method
            Order.Status = OrderStatuses.Closed;

            //ADD TO INTERNAL ORDERS
            Order.Department = BOLibrary.CurrentDepartment;
            // Vehicle handling is left to the base class, because this class's own ProcessVehicle
            // does nothing.
            base.ProcessVehicle();

            GenericCollection clients = new GenericCollection("Clients");
            clients.Criteria = "RecordDeleted = 0 AND CompanyID = " + Order.Department.Company.ID + " AND RefNo = '" + EscapeSql(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed) + "'";
            clients.ReadCollection();

            // When no client matches the company and RefNo, Order.Client is left unchanged and the
            // project lookup below uses its ID.
            if (clients.Count > 0) Order.Client = clients[0] as Client;

            //  Project
            GenericCollection projects = new GenericCollection("Projects");
            projects.Criteria = "RecordDeleted = 0 AND ClientID = " + Order.Client.ID + " AND Name = '" + EscapeSql(this[RemoteOrderFields.ClientProjectName].FieldValueTrimmed) + "'";
            projects.ReadCollection();

            // A missing project is created only for a client that is already stored and only when
            // a project name was given. Otherwise Order.Project keeps its current value.
            if (projects.Count > 0) Order.Project = projects[0] as Project; 
            else if (!Order.Client.IsNew && !string.IsNullOrEmpty(this[RemoteOrderFields.ClientProjectName].FieldValueTrimmed))
            {
                Project theProject = new Project();
                theProject.Client = Order.Client;
                theProject.RefNo = theProject.RefNo;
                theProject.Name = this[RemoteOrderFields.ClientProjectName].FieldValueTrimmed;

                theProject.Write();
                Order.Project = theProject;
            }

            GenericCollection products = new GenericCollection("Products");
            // Products are matched on Recipe against the LineComments field (part 7 of the file),
            // not on the product name.
            products.Criteria = "RecordDeleted = 0 AND CompanyID = " + Order.Department.Company.ID + " AND Recipe = '" + EscapeSql(this[RemoteOrderFields.LineComments].FieldValueTrimmed) + "'";
            products.ReadCollection();

            if (products.Count > 0) Order.Lines[0].Product = products[0] as Product; 
            else
            {
                // The new product gets its name from part 6 and its recipe from part 7. Group,
                // type and unit are the records read with id 1.
                Product theProduct = new Product();
                theProduct.Direction = 3;
                theProduct.RefNo = theProduct.RefNo;
                theProduct.Name = this[RemoteOrderFields.ProductName].FieldValueTrimmed;
                theProduct.Recipe = this[RemoteOrderFields.LineComments].FieldValueTrimmed;
                theProduct.Company = BOLibrary.CurrentCompany;
                theProduct.CalcFormulaId = 0;

                var proGroup = new ProductGroup();
                proGroup.Read(1);
                theProduct.ProductGroup = proGroup;

                var proType = new ProductType();
                proType.Read(1);
                theProduct.ProductType = proType;

                var proUnit = new Unit();
                proUnit.Read(1);
                theProduct.Unit = proUnit;

                theProduct.Write();

                Order.Lines[0].Product = theProduct;
            }

            OrderLine theOrderLine = Order.Lines[0];

            // S1 is 0 and S2 is the net weight, so |S1 - S2| below equals the net weight. Every
            // weighing timestamp is set to the delivery date from the file.
            Order.Lines[0].S1_Weight = 0;
            Order.Lines[0].S2_Weight = Decimal.Parse(this[RemoteOrderFields.NetWeight].FieldValueTrimmed, CultureInfo.InvariantCulture);
            Order.Lines[0].S1_Datetime = Order.Lines[0].S2_Datetime = Order.S2_Datetime = Order.S1_Datetime = extOrder.DeliveryDate;

            // A new line takes the product's base price, converted to the default unit, for the
            // client, project and department at the current time. An existing line keeps the
            // ProdUnitPrice it already has.
            decimal realBasePrice = theOrderLine.IsNew ? BOLibrary.PriceToDefaultMU(theOrderLine.Product.ProductBasePrice(Order.Client, Order.Project, Order.Department, DateTime.Now), theOrderLine.Product.Unit) : theOrderLine.ProdUnitPrice;
            PriceListDetail prodPriceRecord = theOrderLine.Product.ProductPriceList(Order.Client, Order.Project, Order.Department, System.DateTime.Now);
            decimal unitPrice = 0;

            // Percent discount: a base of 40 with a value of 10 gives a unit price of 40 -
            // 40*10/100 = 36, and the discount is stored as 10.
            if (prodPriceRecord.Type == DiscountType.Percent)
            {
                theOrderLine.ProdUnitPrice = realBasePrice;
                theOrderLine.DiscountValue = prodPriceRecord.Value;
                unitPrice = realBasePrice - (realBasePrice * prodPriceRecord.Value / 100);
            }
            else if (prodPriceRecord.Type == DiscountType.Value)
            {
                theOrderLine.ProdUnitPrice = realBasePrice;
                theOrderLine.DiscountValue = BOLibrary.PriceToDefaultMU(prodPriceRecord.Value, theOrderLine.Product.Unit);
                unitPrice = realBasePrice - theOrderLine.DiscountValue;
            }
            else
            {
                // Any other type lowers ProdUnitPrice itself by the value and records no discount.
                // A base of 40 with a value of 5 stores 35 as both ProdUnitPrice and the unit
                // price.
                theOrderLine.ProdUnitPrice = (realBasePrice - prodPriceRecord.Value);
                theOrderLine.DiscountValue = 0;
                unitPrice = realBasePrice - prodPriceRecord.Value;
            }

            theOrderLine.DiscountType = prodPriceRecord.Type;
            // The amount is net weight times unit price. For example, 25 × 36 gives 900.
            theOrderLine.BaseAmount = System.Math.Abs(theOrderLine.S1_Weight - theOrderLine.S2_Weight) * unitPrice;

            // VAT order: 0 if the client or the project is tax exempt, otherwise the client's own
            // rate when it is non-zero, otherwise the product's rate.
            if (Order.Client.TaxExempt || Order.Project.TaxExempt) theOrderLine.VATPercent = 0;
            else if (Order.Client.VATPercent != 0) theOrderLine.VATPercent = Order.Client.VATPercent;
            else theOrderLine.VATPercent = theOrderLine.Product.VATPercent;

            Order.Notes2 = "Benninghoven import";
            Order.Notes = extOrder.OrderComments;

            // The order starts as Closed and is raised to Invoiced only when the client, the
            // product and the vehicle all existed before this import.
            if (!Order.Client.IsNew & !Order.Lines[0].Product.IsNew & !Order.Vehicle.IsNew) Order.Status = OrderStatuses.Invoiced;

            Order.ExternalOrder = extOrder;
            // Marking the row IntegrateSAGE makes later imports of the same order hit the check in
            // CreateWeighing, and keeps the row out of WriteToDatabase's soft-delete.
            Order.ExternalOrder.Processed = ProcessStates.IntegrateSAGE;
            Order.ExternalOrder.Write();

            Order.Write();
        }

        /// <summary>
        /// Copies the source file into the attachments folder and adds a Media row that links it to
        /// the order by ID. Any error is swallowed so that a failed attachment does not roll back
        /// the import.
        /// </summary>
        private void AddAttachment(FileInfo file, Order order)
        {
            try
            {
                //BACKUP THE TEXT FILE
                string bkpFilePath = BOLibrary.AttachmentsPath;
                if (!Directory.Exists(bkpFilePath)) Directory.CreateDirectory(bkpFilePath);

                // The copy is named with a minute-level stamp in front of the original file name.
                // Copying a file of the same name twice in one minute makes File.Copy throw, and
                // no Media row is added.
                FileInfo bkpFile = new FileInfo(bkpFilePath + "\\" + DateTime.Now.ToString("yyyyMMddhhmmtt") + " - " + file.Name);
                File.Copy(file.FullName, bkpFile.FullName);

                //Create media entry
                Media media = new Media();
                media.Media1 = file.Name;
                media.DeviceName = "File System";
                media.DeviceType = "File";
                media.Path = bkpFile.FullName;
                media.Data1 = "No Data";
                media.ScanType = "Other";
                media.RelateType = "Weighing";
                // RelateType "Weighing" together with the order ID as text is what links this row
                // to the order.
                media.RelateName = order.ID.ToString();
                media.Write();
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Reads fixed positions: year from 0 to 3, then month, day, hour, minute and second from
        /// two characters each at 5, 8, 11, 14 and 17. The characters at 4, 7, 10, 13 and 16 are
        /// skipped as separators, for example yyyy-MM-dd HH:mm:ss. Any short or non-numeric input
        /// returns DateTime.MinValue.
        /// </summary>
        private DateTime GetDateTime(string dateTime)
        {
            try
            {
                return new DateTime(Convert.ToInt32(dateTime.Substring(0, 4)), 
                                    Convert.ToInt32(dateTime.Substring(5, 2)), 
                                    Convert.ToInt32(dateTime.Substring(8, 2)), 
                                    Convert.ToInt32(dateTime.Substring(11, 2)), 
                                    Convert.ToInt32(dateTime.Substring(14, 2)), 
                                    Convert.ToInt32(dateTime.Substring(17, 2)));
            }
            catch (Exception ex)
            { return DateTime.MinValue; }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal: a'b becomes a''b.
        /// A null value comes back as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
