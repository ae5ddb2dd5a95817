/*
 * Polls a department's order exchange folder on a timer, imports tab-separated order files into
 * ExternalOrders rows, and writes one tab-separated result file per finished weighing. Each tick
 * first imports the files already waiting in the local Buffer folder, then starts a background
 * thread that moves new input files into the local folder, sends result files back out, and
 * refills Buffer with a batch of up to 50 files, so a newly arrived file is imported on a later
 * tick. Import and export share the positional Fields queue and both lock on it. Whenever Fields
 * is cleared, BuildFields must run straight after so that the indexer again finds one fresh field
 * per column. executingThreadID lets only one transfer pass run at a time, and
 * m_ClearedGroupOrderNos tracks which order groups have already been reset while the current file
 * is read.
 */
#define DEBUG

using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Timers;
using System.Net.Sockets;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.Runtime.InteropServices;
using System.Threading;
using TelreTia.Common.AppManagement;
using System.Diagnostics;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Order exchange through files, with two layouts. In the separate layout, files are moved
    /// between the shared WorkingPath and a local per-department folder. In the shared layout,
    /// WorkingPath equals WorkingPathEx and that folder is used directly.
    /// </summary>
    public class RemoteOrderFileInFileOutCalleren : RemoteOrder
    {
        /// <summary>
        /// Polling interval of 200,000 ms, which is 200 seconds between ticks. The timer is started
        /// only by the constructor.
        /// </summary>
        private System.Timers.Timer m_NewFileTimer = new System.Timers.Timer(200000);
        /// <summary>
        /// The constructor appends the department RefNo, giving for example "&lt;app
        /// folder&gt;ExternalOrders\7" for RefNo 7. In the shared layout the constructor replaces
        /// it with WorkingPathEx.
        /// </summary>
        private string m_LocalWorkingPath = AppDomain.CurrentDomain.BaseDirectory + @"ExternalOrders";
        /// <summary>
        /// OS thread id of the transfer pass that currently owns the file moves. Zero means that no
        /// pass holds the claim.
        /// </summary>
        private int executingThreadID = 0;
        /// <summary>
        /// Read from the WSNoSaveDirectly setting. Together with ExportOnlySelected it decides
        /// whether EndWeighing writes a file or only marks the external order as done.
        /// </summary>
        private bool m_DontExportDirectly = false;
        /// <summary>
        /// Read from the WSCompany setting. EndWeighing compares it case-insensitively to one value
        /// that selects a fixed output layout.
        /// </summary>
        private string m_WSCompany;
        /// <summary>
        /// Group order numbers whose older unprocessed rows have already been marked deleted while
        /// the current file is read. It is emptied at the start of each file.
        /// </summary>
        private List<string> m_ClearedGroupOrderNos = new List<string>();

        public RemoteOrderFileInFileOutCalleren(Department department, bool importLocally)
            : base(department, importLocally)
        {
            m_LocalWorkingPath = m_LocalWorkingPath + @"\" + department.RefNo.ToString();

            // Convert.ToBoolean accepts only "true" or "false" in any casing, so any other stored
            // value throws here and the object is not built.
            m_DontExportDirectly = Convert.ToBoolean(Engine.GetDBSettings(department.ID, "WSNoSaveDirectly", "false"));

            // The local folder is created only in the separate layout. In the shared layout the
            // path is replaced just below, so nothing local is needed.
            if (!Directory.Exists(m_LocalWorkingPath) && WorkingPath != WorkingPathEx)
                Directory.CreateDirectory(m_LocalWorkingPath);

            ImportLocally = importLocally;

            if (WorkingPath == WorkingPathEx)
                m_LocalWorkingPath = WorkingPathEx;

            // If the local folder still does not exist and the layout is separate, the timer is
            // never started and the department is never polled.
            if (Directory.Exists(m_LocalWorkingPath) | WorkingPath == WorkingPathEx)
            {
                // Removing the handler before adding it keeps exactly one subscription, so one
                // tick runs NewFileTimer_Elapsed only once.
                m_NewFileTimer.Elapsed -= new System.Timers.ElapsedEventHandler(NewFileTimer_Elapsed);
                m_NewFileTimer.Elapsed += new System.Timers.ElapsedEventHandler(NewFileTimer_Elapsed);
                m_NewFileTimer.Start();
            }

            m_WSCompany = Engine.GetDBSettings(department.ID, "WSCompany", string.Empty);
        }

        /// <summary>
        /// Runs on a thread-pool thread. The import runs synchronously on it, and the transfer runs
        /// on a new thread that fills Buffer for the next tick. Overlapping ticks are held apart by
        /// lock(Fields) in ReadRemoteOrders.
        /// </summary>
        private void NewFileTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (ImportLocally)
                ReadRemoteOrders();

            // In the separate layout the transfer thread starts on every tick, even when importing
            // is off, so result files still get sent out. In the shared layout it starts only when
            // importing is on.
            if (WorkingPathEx != WorkingPath)
            {
                ThreadStart transferOrdersThreadStart = new ThreadStart(TransferExternalOrders);
                Thread transferOrdersThread = new Thread(transferOrdersThreadStart);
                transferOrdersThread.Name = "TransferExternalOrders Thread";
                transferOrdersThread.Start();
            }
            else
                if (ImportLocally)
            {
                ThreadStart transferOrdersThreadStart = new ThreadStart(TransferExternalOrdersEx);
                Thread transferOrdersThread = new Thread(transferOrdersThreadStart);
                transferOrdersThread.Name = "TransferExternalOrdersEx Thread";
                transferOrdersThread.Start();
            }
        }

        /// <summary>
        /// The check compares OS thread ids, because the id stored in executingThreadID comes from
        /// the Win32 call below. At start the stored id is 0, so the first pass always goes ahead.
        /// A later pass is skipped while the thread that claimed the work is still on it; each pass
        /// clears its claim when it ends.
        /// </summary>
        private bool ThreadAlreadyRunning(int win32ThreadID)
        {
            ProcessThreadCollection threads = Process.GetCurrentProcess().Threads;
            foreach (ProcessThread t in threads)
                if (t.Id == win32ThreadID)
                    return true;
            return false;
        }
        /// <summary>
        /// Separate-layout transfer. It pulls input files from WorkingPath into the local folder,
        /// pushes result files from the local folder to WorkingPath, then refills Buffer.
        /// </summary>
        private void TransferExternalOrders()
        {
            try
            {
                if (ThreadAlreadyRunning(executingThreadID))
                    return;

                // Stores the OS id, not the managed id, because ThreadAlreadyRunning matches it
                // against ProcessThread.Id.
                executingThreadID = GetCurrentWin32ThreadId();

                if (ImportLocally)
                {
                    // Moves every input file in the shared folder. A file that cannot be moved,
                    // for example because it is still open or its name already exists locally,
                    // stays where it is and is tried again on a later tick.
                    DirectoryInfo importDir = new DirectoryInfo(WorkingPath);
                    FileInfo[] inFiles = importDir.GetFiles("*" + InExtension);
                    foreach (FileInfo file in inFiles)
                    {
                        try
                        {
                            file.MoveTo(m_LocalWorkingPath + @"\" + file.Name);
                        }
                        catch
                        {
                        }
                    }
                }

                // Copies with overwrite, and deletes the local result file only when both copies
                // exist afterwards. A failed copy therefore keeps the file for the next tick, and
                // the error goes only to the debug output that #define DEBUG enables.
                DirectoryInfo outDir = new DirectoryInfo(m_LocalWorkingPath);
                FileInfo[] outFiles = outDir.GetFiles("*" + OutExtension);
                foreach (FileInfo file in outFiles)
                {
                    try
                    {
                        File.Copy(file.FullName, this.WorkingPath + @"\" + file.Name, true);

                        if (File.Exists(file.FullName) && File.Exists(this.WorkingPath + @"\" + file.Name))
                            File.Delete(file.FullName);
                    }
                    catch (Exception exception)
                    {
                        Debug.WriteLine(exception.Message);
                    }
                }

                DirectoryInfo bufferDir = new DirectoryInfo(m_LocalWorkingPath + @"\Buffer");
                if (!bufferDir.Exists)
                    bufferDir.Create();

                FileInfo[] bufferFiles = bufferDir.GetFiles("*" + InExtension);
                // Buffer is refilled only once it has been emptied by the import, so
                // ReadRemoteOrders never sees more than one batch at a time. For example, 120
                // waiting files are taken as 50, 50 and then 20 over three ticks.
                if (bufferFiles.Length == 0)
                {
                    int i = 0;
                    DirectoryInfo inputDir = new DirectoryInfo(m_LocalWorkingPath);
                    FileInfo[] inputFiles = inputDir.GetFiles("*" + InExtension);
                    foreach (FileInfo file in inputFiles)
                    {
                        // Only successful moves count, so files that fail to move do not use up
                        // the 50-file batch.
                        if (i >= 50) { break; }

                        try
                        {
                            file.MoveTo(m_LocalWorkingPath + @"\Buffer\" + file.Name);
                            i++;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any unexpected error in the pass is logged to the database against the current
                // department. The claim is still released below.
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Calleren", "Error at files transfer", ex.Message, BOLibrary.CurrentDepartment, null, string.Empty);
            }
            finally
            {
                // The claim is cleared only by the thread that holds it. A pass that returned
                // early because another pass was running leaves that pass's claim untouched.
                if (executingThreadID != 0 && executingThreadID == GetCurrentWin32ThreadId())
                    executingThreadID = 0;
            }
        }
        /// <summary>
        /// Shared-layout transfer. Files already sit in m_LocalWorkingPath, which equals
        /// WorkingPathEx, so the only work is refilling Buffer in the same 50-file batches.
        /// </summary>
        private void TransferExternalOrdersEx()
        {
            try
            {
                if (ThreadAlreadyRunning(executingThreadID))
                    return;

                executingThreadID = GetCurrentWin32ThreadId();

                DirectoryInfo bufferDir = new DirectoryInfo(m_LocalWorkingPath + @"\Buffer");
                if (!bufferDir.Exists)
                    bufferDir.Create();

                FileInfo[] bufferFiles = bufferDir.GetFiles("*" + InExtension);
                if (bufferFiles.Length == 0)
                {
                    int i = 0;
                    DirectoryInfo inputDir = new DirectoryInfo(m_LocalWorkingPath);
                    FileInfo[] inputFiles = inputDir.GetFiles("*" + InExtension);
                    foreach (FileInfo file in inputFiles)
                    {
                        if (i >= 50) { break; }

                        try
                        {
                            file.MoveTo(m_LocalWorkingPath + @"\Buffer\" + file.Name);
                            i++;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Calleren", "Error at files transfer", ex.Message, BOLibrary.CurrentDepartment, null, string.Empty);
            }
            finally
            {
                if (executingThreadID != 0 && executingThreadID == GetCurrentWin32ThreadId())
                    executingThreadID = 0;
            }
        }

        /// <summary>
        /// Imports every input file in Buffer, one line at a time, into ExternalOrders. Each file
        /// is then archived under Succeded\In or moved to Failed. NewRemoteOrders is raised once if
        /// at least one file was read completely.
        /// </summary>
        public override void ReadRemoteOrders()
        {
            bool collectionChanged = false;
            TextReader reader = null;
            // The lock covers the whole try statement below, so EndWeighing cannot reuse Fields
            // while a file is being parsed.
            lock (Fields)
            try
            {
                Thread.Sleep(100);
                DirectoryInfo importDir = new DirectoryInfo(m_LocalWorkingPath + @"\Buffer");
                if (!importDir.Exists)
                    importDir.Create();

                DirectoryInfo failureDir = new DirectoryInfo(m_LocalWorkingPath + @"\Failed");
                if (!failureDir.Exists)
                    failureDir.Create();

                // Removing "\Buffer" from the buffer path gives the local folder again. The
                // archive is therefore "<local>\Succeded\In\" followed by today's date as
                // yyyyMMdd.
                DirectoryInfo successDir = new DirectoryInfo(importDir.FullName.Replace(@"\Buffer", string.Empty) + @"\Succeded\In\" + DateTime.Now.ToString("yyyyMMdd"));
                if (!successDir.Exists)
                    successDir.Create();

                Fields.Clear();
                BuildFields();

                FileInfo[] inFiles = importDir.GetFiles("*" + InExtension);
                foreach (FileInfo file in inFiles)
                {
                    try
                    {
                        // Reset for each file, so the first line of each order group in every file
                        // clears that group's older unprocessed rows once.
                        m_ClearedGroupOrderNos.Clear();
                        // Code page 1252, the Western European Windows encoding. The output files
                        // use the same code page.
                        Encoding encoding = Encoding.GetEncoding(1252);
                        reader = new StreamReader(file.FullName, encoding);

                        string line = string.Empty;

                        while ((line = reader.ReadLine()) != null)
                        {
                            // Skips empty lines and lines that hold only a NUL character, so
                            // padded file endings do not create empty orders.
                            if (line == "\0" | string.IsNullOrEmpty(line))
                                continue;

                            // Columns are matched to Fields by position in BuildFields order:
                            // column 0 is OrderComments, column 1 is OrderNo, and so on. A short
                            // line, for example one with 5 columns, makes the index go out of
                            // range for fields 6 through 23, and each of those gets "?".
                            string[] recStringArray = line.Split('\t');
                            int i = 0;
                            foreach (RemoteOrderField fld in Fields)
                            {
                                try
                                {
                                    fld.FieldValue = recStringArray[i];
                                }
                                catch
                                {
                                    fld.FieldValue = "?";
                                }
                                i++;
                            }

                            // WriteToDatabase reads the values just assigned, through the indexer.
                            WriteToDatabase();

                            // A fresh set of fields for each line keeps values from one line out
                            // of the next.
                            Fields.Clear();
                            BuildFields();
                        }

                        reader.Close();
                        reader.Dispose();

                        // Set only after the whole file has been read. The moves below can still
                        // fail, and the catch then moves the file to Failed.
                        collectionChanged = true;

                        // If a file with the same name was already archived today, the timestamp
                        // is added as a suffix so the earlier copy is not overwritten.
                        if (new FileInfo(successDir.FullName + @"\" + file.Name).Exists)
                            file.MoveTo(successDir.FullName + @"\" + file.Name + "." + DateTime.Now.ToString("ddMMyyyyhhmmss"));
                        else
                            file.MoveTo(successDir.FullName + @"\" + file.Name);
                    }
                    catch (Exception)
                    {
                        // The reader must be closed before the move, because an open file cannot
                        // be moved. Lines written to the database before the error stay there.
                        if (reader != null)
                        {
                            reader.Close();
                            reader.Dispose();
                        }

                        Fields.Clear();
                        BuildFields();

                        // If this move throws, the error leaves the loop through the outer catch.
                        // The remaining files stay in Buffer, and because Buffer is not empty, no
                        // new batch is pulled until they are gone.
                        if (new FileInfo(failureDir.FullName + @"\" + file.Name).Exists)
                            file.MoveTo(failureDir.FullName + @"\" + file.Name + "." + DateTime.Now.ToString("ddMMyyyyhhmmss"));
                        else
                            file.MoveTo(failureDir.FullName + @"\" + file.Name);
                    }
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // Leaves Fields in its empty state, whatever happened above, ready for the next
                // import or export.
                Fields.Clear();
                BuildFields();
            }

            // Raised outside the lock and at most once for each call, however many files were
            // imported.
            if (collectionChanged)
                OnNewRemoteOrders();
        }

        /// <summary>
        /// Defines the file extensions and the 23 columns in the order they appear in input files
        /// and in default output lines. Since it only adds to the queue, callers must clear Fields
        /// first.
        /// </summary>
        protected override void BuildFields()
        {
            InExtension = ".INN";
            OutExtension = ".UT";

            // The widths and pad directions are stored on each field. Only LineNo pads with '0'
            // instead of the default character.
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderComments, 9, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderNo, 9, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineNo, 9, PadDirection.PadLeft, '0'));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeighingNo, 9, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientRefNo, 9, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientName, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectRefNo, 9, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectName, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ContainerRefNo, 20, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ContainerType, 20, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ContainerDescription, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductRefNo, 20, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductName, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.NetWeight, 10, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.VehicleRegNo, 15, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DriverName, 9, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DateOut, 8, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TimeOut, 8, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TransporterValue, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPostNo, 10, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPostOffice, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineComments, 10, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientAddress1, 30, PadDirection.PadLeft));
        }

        /// <summary>
        /// Finds the first open ExternalOrders row for the given group, order and optional line,
        /// where Processed &lt; 2, it is not deleted, RecordStatus is 'N' and RecordInfo is '1'. It
        /// copies that row into Fields, marks it InProcess, and returns it. It returns null when no
        /// row matches.
        /// </summary>
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            GenericCollection externalOrderCollection = new GenericCollection("ExternalOrders");
            // Each value goes through SqlText, which doubles single quotes inside the literals. An
            // empty line number drops the OrderLineNo condition.
            externalOrderCollection.Criteria = "GroupOrderNo = '" + SqlText(remoteOrderGroupNumber) + "' " +
                "AND Processed < 2 " +
                "AND RecordDeleted = 0 " +
                "AND OrderNo = '" + SqlText(remoteOrderNumber) + "'" +
                (string.IsNullOrEmpty(remoteOrderLineNumber) ? string.Empty : " AND OrderLineNo = '" + SqlText(remoteOrderLineNumber) + "'") +
                " AND RecordStatus = 'N' " +
                "AND RecordInfo = '1'";
            externalOrderCollection.ReadCollection();

            ExternalOrder externalOrder = null;

            if (externalOrderCollection.Count > 0)
                externalOrder = externalOrderCollection[0] as ExternalOrder;
            else
                return null;

            this[RemoteOrderFields.RecordStatus].FieldValue = externalOrder.RecordStatus;
            this[RemoteOrderFields.RecordInfo].FieldValue = externalOrder.RecordInfo;
            this[RemoteOrderFields.OrderComments].FieldValue = externalOrder.OrderComments;
            this[RemoteOrderFields.OrderNo].FieldValue = externalOrder.OrderNo;
            this[RemoteOrderFields.LineNo].FieldValue = externalOrder.LineNo;
            this[RemoteOrderFields.ClientRefNo].FieldValue = externalOrder.ClientRefNo.ToString();
            this[RemoteOrderFields.ClientName].FieldValue = externalOrder.ClientName;
            // "?" is the value an import gives to a missing column. Here it is turned back into an
            // empty address.
            this[RemoteOrderFields.ClientAddress1].FieldValue = externalOrder.ClientAddress1 != "?" ? externalOrder.ClientAddress1 : string.Empty;
            // The project reference is set only when it is positive. Otherwise the field keeps
            // whatever it held before.
            if (externalOrder.ClientProjectRefNo > 0)
                this[RemoteOrderFields.ClientProjectRefNo].FieldValue = externalOrder.ClientProjectRefNo.ToString();
            this[RemoteOrderFields.ClientProjectName].FieldValue = externalOrder.ClientProjectName;
            // Reverses the import mapping: TrailerNo, ChamberNo and Transport came from the three
            // container columns.
            this[RemoteOrderFields.ContainerRefNo].FieldValue = externalOrder.TrailerNo;
            this[RemoteOrderFields.ContainerType].FieldValue = externalOrder.ChamberNo;
            this[RemoteOrderFields.ContainerDescription].FieldValue = externalOrder.Transport;
            this[RemoteOrderFields.ProductRefNo].FieldValue = externalOrder.ProductRefNo.ToString();
            this[RemoteOrderFields.ProductName].FieldValue = externalOrder.ProductName.ToString();
            this[RemoteOrderFields.VehicleRegNo].FieldValue = externalOrder.VehicleRegNo.ToString();
            this[RemoteOrderFields.DriverName].FieldValue = externalOrder.DriverName.ToString();
            this[RemoteOrderFields.ClientPostNo].FieldValue = externalOrder.ClientPostNo;
            this[RemoteOrderFields.ClientPostOffice].FieldValue = externalOrder.ClientPostOffice;
            this[RemoteOrderFields.LineComments].FieldValue = externalOrder.LineComments;
            // Marking the row InProcess and writing it records that this row has been taken up by
            // a weighing.
            externalOrder.Processed = ProcessStates.InProcess;
            externalOrder.Write();

            OnNewRemoteOrders();

            return externalOrder;
        }

        protected override void ProcessOutput()
        {
            // Nothing to Process here
        }

        /// <summary>
        /// Links a vehicle from the VehicleRegNo field to the order. It uses a matching vehicle of
        /// the order's company, or creates one in vehicle group 1. An empty value or "0" means that
        /// no vehicle is handled.
        /// </summary>
        protected override void ProcessVehicle()
        {
            if (this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed == "0" | string.IsNullOrEmpty(this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed))
                return;

            GenericCollection vehicleCollection = new GenericCollection("Vehicles");
            // Spaces and hyphens are removed on both sides before comparing, so "AB 12-345"
            // matches a stored "AB12345".
            vehicleCollection.Criteria = "RecordDeleted = 0 AND CompanyID = " + Order.Department.Company.ID.ToString() +
                " AND replace(replace(regno, ' ', ''), '-', '') = '" + SqlText(this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed.Replace(" ", "").Replace("-", "")) + "'";
            vehicleCollection.ReadCollection();

            Vehicle vehicle = null;
            if (vehicleCollection.Count > 0)
                vehicle = (Vehicle)vehicleCollection[0];
            else
            {
                vehicle = new Vehicle();
                // The reference number is taken from Engine's counter for the company's Vehicles.
                vehicle.RefNo = (int)Engine.GetNextRefNo("Vehicles", Order.Department.Company.ID);
                if (string.IsNullOrEmpty(this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed) | this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed == "0")
                    return;
                vehicle.RegNo = this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed;
                vehicle.Company = BOLibrary.CurrentCompany;
                VehicleGroup defVehicleGroup = new VehicleGroup();
                defVehicleGroup.Read(1);
                vehicle.VehicleGroup = defVehicleGroup;
            }
            // Written in both cases, so a vehicle that already exists is saved again as well.
            vehicle.Write();

            // An order that already has a saved vehicle keeps it. Only an unset vehicle is
            // replaced.
            if (Order != null && Order.Vehicle.IsNew)
                Order.Vehicle = vehicle;
        }

        /// <summary>
        /// For a concrete-handler department that has a quarry number, the client is the company's
        /// client whose RefNo equals that number. If no such client exists, Order.Client stays
        /// unchanged. All other departments use the base behaviour.
        /// </summary>
        protected override void ProcessClient()
        {
            if (Order.Department.BusinessType == BusinessTypes.ConcreteHandler && Order.Department.QuarryNo > 0)
            {
                GenericCollection quarryCollection = new GenericCollection("Clients");
                quarryCollection.Criteria = "RecordDeleted = 0 AND CompanyID = " + (Order == null ? BOLibrary.CurrentDepartment.Company.ID : Order.Department.Company.ID).ToString() + " AND RefNo = '" + Order.Department.QuarryNo.ToString() + "'";
                quarryCollection.ReadCollection();
                if (quarryCollection.Count > 0)
                    Order.Client = quarryCollection[0] as Client;
            }
            else
                base.ProcessClient();
        }

        /// <summary>
        /// Writes the result file for a finished weighing and marks its external order Exported. It
        /// returns true only when the file was written. It returns false when an export filter
        /// rejects the order, when only the external order status was updated, or when writing
        /// failed.
        /// </summary>
        public override bool EndWeighing(TelreTia.Common.BusinessObjects.Order order)
        {
            // Shares the lock with ReadRemoteOrders, because both fill the same Fields.
            lock (Fields)
            {
            if (order.Payment & !ExportCashWeighings)
                return false;
            else if (ExportOnlySelected && !order.Client.IsNew & !order.Client.Exportable | !order.Lines[0].Product.Exportable)
                return false;
            else if (ExportOnlyExternal && order.ExternalOrder.IsNew)
                return false;
            else if (!ExportOnlySelected & m_DontExportDirectly)
            {
                if (!order.ExternalOrder.IsNew)
                {
                    if (order.IsDeleted)
                        order.ExternalOrder.Processed = ProcessStates.UnProcessed;
                    else
                        order.ExternalOrder.Processed = ProcessStates.Processed;
                    order.ExternalOrder.Write();
                }
                return false;
            }

            // Product values come only from the first order line. The weight below uses either
            // that line or the total of all lines.
            OrderLine orderLine = order.Lines[0];

            this[RemoteOrderFields.OrderNo].FieldValue = order.ExternalOrder.OrderNo;
            this[RemoteOrderFields.LineNo].FieldValue = order.ExternalOrder.LineNo;
            this[RemoteOrderFields.WeighingNo].FieldValue = order.DepRunningNo.ToString();
            // When the order has a project type and a supplier, the supplier's details fill the
            // client columns. Otherwise the client's details are used.
            if (!order.ProjectType.IsNew && !order.Supplier.IsNew)
            {
                this[RemoteOrderFields.ClientRefNo].FieldValue = order.Supplier.RefNo.ToString();
                this[RemoteOrderFields.ClientName].FieldValue = order.Supplier.Name;
                this[RemoteOrderFields.ClientAddress1].FieldValue = order.Supplier.Address1;
                this[RemoteOrderFields.ClientPostNo].FieldValue = order.Supplier.PostCode.Code;
                this[RemoteOrderFields.ClientPostOffice].FieldValue = order.Supplier.PostOffice;
            }
            else
            {
                this[RemoteOrderFields.ClientRefNo].FieldValue = order.Client.RefNo.ToString();
                this[RemoteOrderFields.ClientName].FieldValue = order.Client.Name;
                this[RemoteOrderFields.ClientAddress1].FieldValue = order.Client.Address1;
                this[RemoteOrderFields.ClientPostNo].FieldValue = order.Client.PostCode.Code;
                this[RemoteOrderFields.ClientPostOffice].FieldValue = order.Client.PostOffice;
            }
            this[RemoteOrderFields.ProductRefNo].FieldValue = orderLine.Product.RefNo.ToString();
            this[RemoteOrderFields.ProductName].FieldValue = orderLine.Product.Name.ToString();
            // A product unit with Category > 0 exports the first line's M3stk, and any other unit
            // exports the total net. "####00.00" keeps at least two integer digits and two
            // decimals: 5 becomes "05.00" and 1234.5 becomes "1234.50".
            this[RemoteOrderFields.NetWeight].FieldValue = (order.Lines[0].Product.Unit.Category > 0 ? order.Lines[0].M3stk : order.Lines.TotalNet()).ToString("####00.00");
            this[RemoteOrderFields.VehicleRegNo].FieldValue = order.Vehicle.RegNo;
            if (!order.ProjectType.IsNew && !order.Supplier.IsNew)
            {
                if (!order.SupplierProject.IsNew)
                    this[RemoteOrderFields.ClientProjectRefNo].FieldValue = order.SupplierProject.RefNo.ToString();
                this[RemoteOrderFields.ClientProjectName].FieldValue = order.SupplierProject.Name;
            }
            else
            {
                if (!order.Project.IsNew)
                    this[RemoteOrderFields.ClientProjectRefNo].FieldValue = order.Project.RefNo.ToString();
                this[RemoteOrderFields.ClientProjectName].FieldValue = order.Project.Name;
            }
            this[RemoteOrderFields.ContainerRefNo].FieldValue = order.ExternalOrder.TrailerNo;
            this[RemoteOrderFields.ContainerType].FieldValue = order.ExternalOrder.ChamberNo;
            this[RemoteOrderFields.ContainerDescription].FieldValue = order.ExternalOrder.Transport;

            // DeliveryDate is used when it is set, and S2_Datetime when it is DateTime.MinValue.
            DateTime weighDate = order.DeliveryDate == DateTime.MinValue ? order.S2_Datetime : order.DeliveryDate;

            this[RemoteOrderFields.OrderComments].FieldValue = string.Empty;
            this[RemoteOrderFields.LineComments].FieldValue = ("T.nr.: " + order.DepRunningNo.ToString() + " Veietidspunkt: " + weighDate.ToString("dd.MM.yyyy HH:mm:ss") + " Merknad:" + order.Notes);
            // HH is the 24-hour clock, so 14:05:09 is written as "140509".
            this[RemoteOrderFields.DateOut].FieldValue = weighDate.ToString("yyyyMMdd");
            this[RemoteOrderFields.TimeOut].FieldValue = weighDate.ToString("HHmmss");

            try
            {
                // The file name starts with "V" plus the running number when there is no external
                // order number, and with "U" plus the order number otherwise, padded to nine
                // digits. Running number 4521 gives "V000004521.UT", and order number "123" gives
                // "U000000123.UT". A non-numeric order number makes Convert.ToInt32 throw, which
                // leads to the catch below.
                string outputFilePath = m_LocalWorkingPath + @"\" + ((order.ExternalOrder.IsNew | string.IsNullOrEmpty(order.ExternalOrder.OrderNo)) ? "V" : "U") +
                    ((order.ExternalOrder.IsNew | string.IsNullOrEmpty(order.ExternalOrder.OrderNo)) ? order.DepRunningNo.ToString("000000000") : Convert.ToInt32(order.ExternalOrder.OrderNo).ToString("000000000")) +
                    OutExtension;
                Encoding encoding = Encoding.GetEncoding(1252);
                // append is false, so an earlier file with the same name is overwritten.
                TextWriter writer = new StreamWriter(outputFilePath, false, encoding);

                string line = string.Empty;
                // Every field is written trimmed and followed by a tab, in BuildFields order,
                // except TransporterValue, ClientPostNo, ClientPostOffice and ClientAddress1. That
                // gives 19 columns.
                foreach (RemoteOrderField fld in Fields)
                {
                    if (fld.FieldName != RemoteOrderFields.TransporterValue &
                        fld.FieldName != RemoteOrderFields.ClientPostNo &
                        fld.FieldName != RemoteOrderFields.ClientPostOffice &
                        fld.FieldName != RemoteOrderFields.ClientAddress1)
                        line += fld.FieldValue.Trim() + "\t";
                }

                // For this one WSCompany value the default line is replaced by a fixed layout. An
                // order without a saved vehicle produces no file, and the half-created file is
                // deleted.
                if (m_WSCompany.ToLower() == "telmetia")
                {
                    if (order.Vehicle.IsNew)
                    {
                        writer.Close();
                        File.Delete(outputFilePath);
                        return false;
                    }

                    // In the fixed layout, counted from 0, column 2 holds the running number, 8
                    // the registration, 11 the product reference, 13 the net weight rounded to a
                    // whole number, 16 and 17 the date and time of the line's second weighing, and
                    // 23 the department RefNo. All other columns are empty.
                    line = "\t\t" + order.DepRunningNo.ToString() + "\t\t" +
                        "\t\t" +
                        "\t\t" + order.VehicleRegNo +
                        "\t\t" +
                        "\t" +
                        orderLine.ProductRefNo.ToString() +
                        "\t\t" + orderLine.Net.ToString("####0") +
                        "\t\t" + "\t" +
                        orderLine.S2_Datetime.ToString("yyyyMMdd") + "\t" +
                        orderLine.S2_Datetime.ToString("HHmmss") + "\t\t\t" +
                        "\t\t" +
                        "\t" +
                        order.Department.RefNo.ToString() + "\t" + "\r\n";
                }

                // This removes the final separator from a default line. A fixed-layout line ends
                // in "\r\n", so its last tab stays.
                writer.Write(line.TrimEnd('\t'));
                writer.Flush();
                writer.Close();

                // Every line gets the same export time stamp in ExportedID.
                for (int i = 0; i < order.Lines.Count; i++)
                    order.Lines[i].ExportedID = DateTime.Now;
                order.ExternalOrder.Processed = ProcessStates.Exported;
                order.ExternalOrder.Write();
                order.Write();

                OnNewRemoteOrders();

                // The archive copy goes to "<local>\Succeded\Out\" plus today's yyyyMMdd. Removing
                // the local path from the file path leaves "\" plus the file name, for example
                // "\V000004521.UT". Errors here are ignored, so a failed archive copy does not
                // undo the export.
                try
                {
                    DirectoryInfo importDir = new DirectoryInfo(m_LocalWorkingPath + @"\Buffer");
                    DirectoryInfo successDir = new DirectoryInfo(importDir.FullName.Replace(@"\Buffer", string.Empty) + @"\Succeded\Out\" + DateTime.Now.ToString("yyyyMMdd"));
                    if (!successDir.Exists)
                        successDir.Create();

                    if (new FileInfo(successDir.FullName + outputFilePath.Replace(m_LocalWorkingPath, string.Empty)).Exists)
                        File.Copy(outputFilePath, successDir.FullName + outputFilePath.Replace(m_LocalWorkingPath, string.Empty) + "." + DateTime.Now.ToString("ddMMyyyyhhmmss"));
                    else
                        File.Copy(outputFilePath, successDir.FullName + outputFilePath.Replace(m_LocalWorkingPath, string.Empty));
                }
                catch
                {
                }

                // On this path the new file and any other waiting result files are sent to
                // WorkingPath at once, instead of waiting for the next transfer pass. The same
                // copy-then-delete rule applies.
                if (m_DontExportDirectly)
                {
                    DirectoryInfo outDir = new DirectoryInfo(m_LocalWorkingPath);
                    FileInfo[] outFiles = outDir.GetFiles("*" + OutExtension);
                    foreach (FileInfo file in outFiles)
                    {
                        try
                        {
                            File.Copy(file.FullName, this.WorkingPath + @"\" + file.Name, true);

                            if (File.Exists(file.FullName) && File.Exists(this.WorkingPath + @"\" + file.Name))
                                File.Delete(file.FullName);
                        }
                        catch (Exception exception)
                        {
                            Debug.WriteLine(exception.Message);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // When writing fails, the external order is marked Processed instead of Exported,
                // and the method returns false. The finally block still runs.
                order.ExternalOrder.Processed = ProcessStates.Processed;
                order.ExternalOrder.Write();
                OnNewRemoteOrders();
                return false;
            }
            finally
            {
                try
                {
                    if (string.IsNullOrEmpty(order.ExternalOrder.OrderNo))
                    {
                        order.ExternalOrder = order.ExternalOrder;
                        order.Write();
                    }
                }
                catch
                {
                }
            }
            return true;
            }
        }

        /// <summary>
        /// Stops further ticks and detaches the handler. A tick that is already running still
        /// finishes.
        /// </summary>
        public override void Dispose()
        {
            m_NewFileTimer.Stop();
            m_NewFileTimer.Elapsed -= new System.Timers.ElapsedEventHandler(NewFileTimer_Elapsed);
        }

        /// <summary>
        /// Calls the Win32 GetCurrentThreadId function in kernel32. It returns the OS thread id,
        /// the same value that ProcessThread.Id reports, which managed thread ids are not.
        /// </summary>
        [DllImport("Kernel32", EntryPoint = "GetCurrentThreadId", ExactSpelling = true)]
        public static extern int GetCurrentWin32ThreadId();

        /// <summary>
        /// Saves one parsed input line as a new ExternalOrder with status "N" and info "1". Before
        /// that, it clears the group's older unprocessed rows once for each file, and it skips the
        /// insert when this order number has already been taken up.
        /// </summary>
        private void WriteToDatabase()
        {
            ExternalOrder eo = new ExternalOrder();
            eo.RecordStatus = "N";
            eo.RecordInfo = "1";
            eo.OrderComments = this[RemoteOrderFields.OrderComments].FieldValueTrimmed;
            // The group number and the order number are the same value. An empty line number falls
            // back to the order number, so each order has a line key.
            eo.GroupOrderNo = eo.OrderNo = this[RemoteOrderFields.OrderNo].FieldValueTrimmed;
            eo.LineNo = this[RemoteOrderFields.LineNo].FieldValueTrimmed;
            if (string.IsNullOrEmpty(eo.LineNo))
                eo.LineNo = eo.OrderNo;
            // The number is converted only when ROLibrary.NumericValue gives something nonzero. If
            // the conversion throws anyway, the error reaches the per-file catch and the file goes
            // to Failed.
            if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed) != 0)
                eo.ClientRefNo = Convert.ToInt32(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed);
            // 30 matches the width that BuildFields gives ClientName, ClientAddress1 and
            // ClientProjectName.
            eo.ClientName = TrimTo(this[RemoteOrderFields.ClientName].FieldValueTrimmed, 30);
            eo.ClientAddress1 = TrimTo(this[RemoteOrderFields.ClientAddress1].FieldValueTrimmed, 30);
            eo.ClientPostNo = this[RemoteOrderFields.ClientPostNo].FieldValueTrimmed;
            eo.ClientPostOffice = this[RemoteOrderFields.ClientPostOffice].FieldValueTrimmed;
            if (ROLibrary.NumericValue(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed) != 0)
                eo.ProductRefNo = Convert.ToInt32(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed);
            eo.ProductName = this[RemoteOrderFields.ProductName].FieldValueTrimmed;
            eo.VehicleRegNo = this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed;
            if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed) != 0)
                eo.ClientProjectRefNo = Convert.ToInt32(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed);
            eo.ClientProjectName = TrimTo(this[RemoteOrderFields.ClientProjectName].FieldValueTrimmed, 30);
            eo.LineComments = this[RemoteOrderFields.LineComments].FieldValueTrimmed;
            eo.DriverName = this[RemoteOrderFields.DriverName].FieldValueTrimmed;
            eo.TrailerNo = this[RemoteOrderFields.ContainerRefNo].FieldValueTrimmed;
            eo.ChamberNo = this[RemoteOrderFields.ContainerType].FieldValueTrimmed;
            eo.Transport = this[RemoteOrderFields.ContainerDescription].FieldValueTrimmed;

            long numericOrderNo;
            // A numeric order number also matches its form without leading zeros, so "00123" matches a stored 123.
            string orderNoCriteria = long.TryParse(eo.OrderNo, out numericOrderNo) ? "'" + SqlText(eo.OrderNo) + "', '" + numericOrderNo.ToString() + "'" : "'" + SqlText(eo.OrderNo) + "'";

            // A group seen for the first time in this file marks its unprocessed rows deleted, so
            // a re-sent order replaces its earlier open lines. Later lines of the same group in
            // the same file are kept, because the group is already in the list.
            if (!m_ClearedGroupOrderNos.Contains(eo.GroupOrderNo))
            {
                m_ClearedGroupOrderNos.Add(eo.GroupOrderNo);
                Engine.ExtecuteSQLReturnResult("Update ExternalOrders SET RecordDeleted = 1 WHERE Processed = 0 AND GroupOrderNo = '" + SqlText(eo.GroupOrderNo) + "'");
            }
            // Any non-deleted row with this order number and Processed <> 0 means the order is
            // already in process or finished, and then the new line is not stored.
            string eoExists = Engine.ExtecuteSQLReturnResult("IF EXISTS (SELECT * FROM ExternalOrders WHERE OrderNo IN (" + orderNoCriteria + ") AND Processed <> 0 AND RecordDeleted = 0) SELECT 1 ELSE SELECT 0");
            if (eoExists != "1")
                eo.Write();
        }

        /// <summary>
        /// Doubles each single quote, so O'Brien becomes O''Brien inside an SQL literal. null
        /// becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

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
