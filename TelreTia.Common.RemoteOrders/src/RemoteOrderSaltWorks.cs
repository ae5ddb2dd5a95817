/*
 * Moves '#'-delimited order files between a shared working path and a local folder, imports them
 * as ExternalOrders rows, and writes a result file for each finished or deleted weighing. The
 * constructor picks the local folder and starts a 15-second timer. Each tick runs ReadRemoteOrders
 * when ImportLocally is set. When WorkingPath differs from WorkingPathEx, each tick also starts a
 * TransferExternalOrders thread that pulls input from WorkingPath\Import, pushes result files to
 * WorkingPath\Export and feeds the local Buffer folder. ReadRemoteOrders parses each Buffer file
 * into Fields, stores it with WriteToDatabase and archives the file. EndWeighing writes the
 * outgoing file back into the local folder, where the next transfer picks it up. Fields is shared
 * state, locked while importing and cleared and rebuilt with BuildFields around every file.
 */
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;
using System.Runtime.InteropServices;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Supplies the file layout, the database lookups and the vehicle, card and weighing-end steps
    /// through the base class's overridable hooks.
    /// </summary>
    public class RemoteOrderSaltWorks : RemoteOrder
    {
        /// <summary>
        /// Returns the operating-system thread id, which is the id that Process.Threads reports, so
        /// it can be compared in ThreadAlreadyRunning; a managed thread id would not match.
        /// </summary>
        [DllImport("Kernel32", EntryPoint = "GetCurrentThreadId", ExactSpelling = true)]
        public static extern int GetCurrentWin32ThreadId();

        /// <summary>
        /// Fires every 15 seconds and repeats. Elapsed is raised on pool threads, so a slow tick
        /// can overlap the next one.
        /// </summary>
        System.Timers.Timer m_NewFileTimer = new System.Timers.Timer(15000);

        /// <summary>
        /// Plain concatenation relies on BaseDirectory ending in a path separator.
        /// </summary>
        string m_LocalWorkingPath = AppDomain.CurrentDomain.BaseDirectory + "ExternalOrders";

        /// <summary>
        /// Win32 id of the transfer thread currently running, or 0 when none is recorded.
        /// </summary>
        int executingThreadID = 0;

        public RemoteOrderSaltWorks(Department department, bool importLocally)
            : base(department, importLocally)
        {
            // When WorkingPath equals WorkingPathEx, no private folder is made, and the next step
            // points the local path at WorkingPathEx itself.
            if (!Directory.Exists(m_LocalWorkingPath) && WorkingPath != WorkingPathEx)
                Directory.CreateDirectory(m_LocalWorkingPath);

            ImportLocally = importLocally;
            if (WorkingPath == WorkingPathEx)
                m_LocalWorkingPath = WorkingPathEx;

            // Polling starts only if the folder exists or the shared path is used directly. The -=
            // before += keeps the handler subscribed at most once.
            if (Directory.Exists(m_LocalWorkingPath) | WorkingPath == WorkingPathEx)
            {
                m_NewFileTimer.Elapsed -= NewFileTimer_Elapsed;
                m_NewFileTimer.Elapsed += NewFileTimer_Elapsed;
                m_NewFileTimer.Start();
            }
        }

        /// <summary>
        /// Import runs on the timer thread itself. Transfer gets a fresh thread each tick and is
        /// skipped when the local and shared paths are the same folder, since then nothing needs
        /// copying.
        /// </summary>
        private void NewFileTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (ImportLocally)
                ReadRemoteOrders();

            if (WorkingPathEx != WorkingPath)
            {
                ThreadStart thInstance = new ThreadStart(TransferExternalOrders);
                Thread execTh = new Thread(thInstance);
                execTh.Name = "TransferExternalOrders Thread";
                execTh.Start();
            }
        }

        /// <summary>
        /// True when any thread of the current process has the given OS thread id.
        /// </summary>
        private bool ThreadAlreadyRunning(int win32ThreadID)
        {
            foreach (ProcessThread thd in Process.GetCurrentProcess().Threads)
                if (thd.Id == win32ThreadID)
                    return true;
            return false;
        }

        /// <summary>
        /// Runs three passes in order: shared Import to local folder, local result files to shared
        /// Export, then a batch from the local folder into Buffer for ReadRemoteOrders.
        /// </summary>
        private void TransferExternalOrders()
        {
            try
            {
                // The Win32 id of the last transfer thread is kept. If that id still belongs to a
                // live thread of this process, the new run exits, so a slow share cannot stack up
                // overlapping transfers every 15 seconds. A run clears the id when it ends, so an
                // unrelated thread that reuses the number does not block later runs.
                if (ThreadAlreadyRunning(executingThreadID))
                    return;

                executingThreadID = RemoteOrderSaltWorks.GetCurrentWin32ThreadId();

                if (ImportLocally)
                {
                    //Move Input files from WorkingPath to local cache
                    DirectoryInfo dirLocalInputFiles = new DirectoryInfo(WorkingPath + @"\" + "Import");
                    // On Windows a three-character pattern such as "*.txt" also matches longer
                    // extensions that begin with it, so ".txt_OUT" files are returned too.
                    FileInfo[] localInputFiles = dirLocalInputFiles.GetFiles("*" + InExtension);

                    foreach (FileInfo fiInputFile in localInputFiles)
                    {
                        try
                        {
                            // File.Move throws if the target exists, so a name already in the
                            // local folder stays in Import. Any failure is swallowed, and the file
                            // is retried on the next tick.
                            File.Move(fiInputFile.FullName, m_LocalWorkingPath + @"\" + fiInputFile.Name);
                        }
                        catch
                        {
                        }
                    }
                }

                //Transfer Output files to Working Path
                DirectoryInfo dirLocalOutputFiles = new DirectoryInfo(m_LocalWorkingPath);
                FileInfo[] localOutputFiles = dirLocalOutputFiles.GetFiles("*" + OutExtension);

                foreach (FileInfo fiOutputFile in localOutputFiles)
                {
                    try
                    {
                        // Skips files created in the last 30 seconds, so a file EndWeighing may
                        // still be writing is not copied half-done.
                        if (fiOutputFile.CreationTime.AddSeconds(30) < DateTime.Now)
                        {
                            // The copy overwrites any file of the same name in Export and drops
                            // the suffix: "A1.txt_OUT" becomes "A1.txt".
                            File.Copy(fiOutputFile.FullName, this.WorkingPath + @"\" + @"Export" + @"\" + fiOutputFile.Name.Replace(".txt_OUT", ".txt"), true);
                            // The local file is deleted only once both the source and the Export
                            // copy are seen, so a failed copy leaves it for the next tick.
                            if (File.Exists(fiOutputFile.FullName) && File.Exists((this.WorkingPath + @"\" + @"Export" + @"\" + fiOutputFile.Name.Replace(".txt_OUT", ".txt"))))
                                File.Delete(fiOutputFile.FullName);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                DirectoryInfo dirLocalBuffer = new DirectoryInfo(m_LocalWorkingPath + @"\" + "Buffer");
                if(!dirLocalBuffer.Exists)
                    dirLocalBuffer.Create();

                FileInfo[] localBufferFiles = dirLocalBuffer.GetFiles("*" + InExtension);

                // Buffer is refilled only after ReadRemoteOrders has emptied it. With 120 files
                // waiting, three refills move 50, 50 and then 20.
                if (localBufferFiles.Length == 0)
                {
                    int processedFiles = 0;
                    DirectoryInfo dirLocalExternal = new DirectoryInfo(m_LocalWorkingPath);
                    FileInfo[] localExternalFiles = dirLocalExternal.GetFiles("*" + InExtension);

                    foreach (FileInfo file in localExternalFiles)
                    {
                        // Extension of "A1.txt_OUT" is ".txt_OUT", which lowercases to contain
                        // "_out". These are result files matched by the pattern quirk and are
                        // never buffered.
                        if (file.Extension.ToLower().Contains("_out"))
                            continue;

                        // Skipped result files do not count toward the 50, and a failed move does
                        // not either.
                        if (processedFiles >= 50)
                            break;
                        try
                        {
                            File.Move(file.FullName, (m_LocalWorkingPath + @"\" + "Buffer" + @"\" + file.Name));
                            processedFiles++;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged here, not the stack trace.
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Saltworks", "Error at files transfer", ex.Message, BOLibrary.CurrentDepartment, null, String.Empty);
            }
            finally
            {
                // The finally also runs when a thread returns early because another transfer is
                // running. This check stops that thread from clearing the id still owned by the
                // running one.
                if (executingThreadID != 0 && executingThreadID == RemoteOrderSaltWorks.GetCurrentWin32ThreadId())
                    executingThreadID = 0;
            }
        }

        /// <summary>
        /// The lock covers the whole try statement that follows, so the Fields queue is not rebuilt
        /// by another caller mid-file. The event at the end is raised outside the lock.
        /// </summary>
        public override void ReadRemoteOrders()
        {
            bool newFilesFound = false;
            TextReader tr = null;
            lock (Fields)
            try
            {
                Thread.Sleep(100);
                DirectoryInfo dirLocPath = new DirectoryInfo(m_LocalWorkingPath + @"\" + "Buffer");

                if (!dirLocPath.Exists)
                    dirLocPath.Create();

                DirectoryInfo failedPath = new DirectoryInfo(m_LocalWorkingPath + @"\" + "Failed");
                if (!failedPath.Exists)
                    failedPath.Create();

                // Stripping "\Buffer" from Buffer's full path gives the local folder, so the
                // archive is <local>\Succeded\In\<yyyyMMdd>.
                DirectoryInfo succededPath = new DirectoryInfo(dirLocPath.FullName.Replace(@"\" + "Buffer", string.Empty) + @"\" + "Succeded" + @"\" + "In" + @"\" + DateTime.Now.ToString("yyyyMMdd"));
                if (!succededPath.Exists)
                    succededPath.Create();

                // Fields is cleared and rebuilt before, between and after files, so no value from
                // one file carries into the next.
                this.Fields.Clear();
                BuildFields();
                FileInfo[] strRemoteOrders = dirLocPath.GetFiles("*" + InExtension);
                foreach (FileInfo remoteOrder in strRemoteOrders)
                {
                    try
                    {
                        // Code page 1252 is used both here and in EndWeighing, so files round-trip
                        // with the same encoding.
                        Encoding enc = Encoding.GetEncoding(1252);
                        tr = new StreamReader(remoteOrder.FullName, enc);
                        string orderText = tr.ReadToEnd();
                        tr.Close();
                        tr.Dispose();
                        // Line breaks are dropped, outer '#' trimmed, then split.
                        // "#R1#40#1001#...#" gives fields[0]="R1", fields[1]="40",
                        // fields[2]="1001". Fewer than 12 fields throws IndexOutOfRangeException,
                        // which sends the file to Failed; extra fields are ignored.
                        string[] fields = orderText.Replace("\r", string.Empty).Replace("\n", string.Empty).TrimStart('#').TrimEnd('#').Split('#');
                        this[RemoteOrderFields.VehicleRegNo].FieldValue = fields[0].TrimEnd();
                        this[RemoteOrderFields.WeightOut].FieldValue = fields[1].TrimEnd();
                        this[RemoteOrderFields.OrderNo].FieldValue = fields[2].TrimEnd();
                        this[RemoteOrderFields.ClientRefNo].FieldValue = fields[3].TrimEnd();
                        this[RemoteOrderFields.ClientName].FieldValue = fields[4].TrimEnd();
                        this[RemoteOrderFields.ClientAddress1].FieldValue = fields[5].TrimEnd();
                        this[RemoteOrderFields.ProductRefNo].FieldValue = fields[6].TrimEnd();
                        this[RemoteOrderFields.ProductName].FieldValue = fields[7].TrimEnd();
                        this[RemoteOrderFields.DriverName].FieldValue = fields[8].TrimEnd();
                        this[RemoteOrderFields.SupplierAddress1].FieldValue = fields[9].TrimEnd();
                        this[RemoteOrderFields.SupplierAddress2].FieldValue = fields[10].TrimEnd();
                        this[RemoteOrderFields.OrderedQuantity].FieldValue = fields[11].TrimStart();
                        // The file name goes into DeliveryDate, and WriteToDatabase reads its
                        // first eight characters as yyyyMMdd through GetDateTime.
                        this[RemoteOrderFields.DeliveryDate].FieldValue = remoteOrder.Name;
                        this[RemoteOrderFields.LineNo].FieldValue = "1";

                        // WriteToDatabase stores GroupOrderNo equal to OrderNo and the line as
                        // "1", so the same OrderNo is passed as both group and order number to
                        // read back the row just stored.
                        this.WriteToDatabase();

                        this.ReadRemoteOrder(this[RemoteOrderFields.OrderNo].FieldValue,
                                             this[RemoteOrderFields.OrderNo].FieldValue, "1");

                        this.Fields.Clear();
                        BuildFields();
                        newFilesFound = true;

                        //Archive file
                        FileInfo fisucceeded = new FileInfo(succededPath.FullName + @"\" + remoteOrder.Name);
                        // A name already archived today gets a ".ddMMyyyyhhmmss" suffix, where hh
                        // is the 12-hour clock.
                        if (fisucceeded.Exists)
                            remoteOrder.MoveTo(succededPath.FullName + @"\" + remoteOrder.Name + "." + DateTime.Now.ToString("ddMMyyyyhhmmss"));
                        else
                            remoteOrder.MoveTo(succededPath.FullName + @"\" + remoteOrder.Name);
                    }
                    catch (Exception ex)
                    {
                        // The reader may still be open if reading or parsing failed after it was
                        // created.
                        if (tr != null)
                        {
                            tr.Close();
                            tr.Dispose();
                        }

                        this.Fields.Clear();
                        BuildFields();
                        ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Saltworks", "Error importing file " + remoteOrder.Name, ex.ToString(), BOLibrary.CurrentDepartment, null, String.Empty);

                        // A file whose extension contains "_out" is logged but left in Buffer
                        // rather than moved to Failed.
                        if (remoteOrder.Extension.ToLower().Contains("_out"))
                            continue;

                        //Move file to failed
                        FileInfo fifailed = new FileInfo(failedPath.FullName + @"\" + remoteOrder.Name);
                        if (fifailed.Exists)
                            remoteOrder.MoveTo(failedPath.FullName + @"\" + remoteOrder.Name + "." + DateTime.Now.ToString("ddMMyyyyhhmmss"));
                        else
                            remoteOrder.MoveTo(failedPath.FullName + @"\" + remoteOrder.Name);
                    }
                }
            }
            catch { }
            finally
            {
                this.Fields.Clear();
                BuildFields();
            }

            // Raised once per call, and only if at least one file was imported.
            if (newFilesFound)
                this.OnNewRemoteOrders();
        }

        /// <summary>
        /// Sets the file extensions as well as the fields, so code that uses InExtension or
        /// OutExtension depends on this having run. Each field has a name, a width and a pad
        /// direction; only LineNo names a pad character, '0'.
        /// </summary>
        protected override void BuildFields()
        {
            InExtension = ".txt";
            OutExtension = ".txt_OUT";

            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderNo, 9, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineNo, 9, PadDirection.PadLeft, '0'));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DeliveryDate, 30, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.VehicleRegNo, 15, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeightOut, 15, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientRefNo, 9, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientName, 30, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientAddress1, 30, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DriverName, 30, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.SupplierAddress1, 30, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.SupplierAddress2, 30, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductRefNo, 20, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductName, 30, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderedQuantity, 10, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderComments, 255, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DeliveryDate, 255, PadDirection.PadLeft));
        }

        /// <summary>
        /// Reads the first four characters as year, the next two as month and the next two as day.
        /// A null, a string shorter than eight characters, non-digits or an impossible date all end
        /// in DateTime.MinValue.
        /// </summary>
        private DateTime GetDateTime(string dateTime)
        {
            try
            {
                return new DateTime(Convert.ToInt32(dateTime.Substring(0, 4)),
                                    Convert.ToInt32(dateTime.Substring(4, 2)),
                                    Convert.ToInt32(dateTime.Substring(6, 2)));
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Returns null when no matching row exists. Otherwise it copies the first matching row
        /// into Fields, marks the row processed, writes it and raises the new-orders event.
        /// </summary>
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            GenericCollection extOrders = new GenericCollection("ExternalOrders");
            // Matches only rows that are live, Processed below 2, with RecordStatus 'N' and
            // RecordInfo '1', as WriteToDatabase stores them. The line number is filtered only
            // when one is given.
            extOrders.Criteria = "GroupOrderNo = '" + SqlText(remoteOrderGroupNumber) + "' AND Processed < 2 AND RecordDeleted = 0 AND OrderNo = '" + SqlText(remoteOrderNumber) + "'" + (string.IsNullOrEmpty(remoteOrderLineNumber) ? string.Empty : " AND OrderLineNo = '" + SqlText(remoteOrderLineNumber) + "'") + " AND RecordStatus = 'N' AND RecordInfo = '1'";
            extOrders.ReadCollection();

            ExternalOrder extOrder = null;

            if (extOrders.Count > 0)
                extOrder = extOrders[0] as ExternalOrder;
            else
                return null;

            this[RemoteOrderFields.RecordStatus].FieldValue = extOrder.RecordStatus;
            this[RemoteOrderFields.RecordInfo].FieldValue = extOrder.RecordInfo;
            this[RemoteOrderFields.OrderNo].FieldValue = extOrder.OrderNo;
            this[RemoteOrderFields.LineNo].FieldValue = extOrder.LineNo;
            this[RemoteOrderFields.ClientRefNo].FieldValue = extOrder.ClientRefNo.ToString();
            this[RemoteOrderFields.ClientName].FieldValue = extOrder.ClientName;
            // A ClientAddress1 of "?" is treated as no address.
            this[RemoteOrderFields.ClientAddress1].FieldValue = extOrder.ClientAddress1 != "?" ? extOrder.ClientAddress1 : String.Empty;
            this[RemoteOrderFields.ProductRefNo].FieldValue = extOrder.ProductRefNo.ToString();
            this[RemoteOrderFields.ProductName].FieldValue = extOrder.ProductName.ToString();
            this[RemoteOrderFields.VehicleRegNo].FieldValue = extOrder.VehicleRegNo.ToString();
            this[RemoteOrderFields.WeightOut].FieldValue = extOrder.WeightOut.ToString();
            this[RemoteOrderFields.OrderedQuantity].FieldValue = extOrder.OrderedQuantity.ToString();
            this[RemoteOrderFields.OrderComments].FieldValue = extOrder.OrderComments;
            this[RemoteOrderFields.DriverName].FieldValue = extOrder.DriverName;
            this[RemoteOrderFields.SupplierAddress1].FieldValue = extOrder.SupplierAddress1;
            this[RemoteOrderFields.SupplierAddress2].FieldValue = extOrder.SupplierAddress2;

            extOrder.Processed = ProcessStates.Processed;

            extOrder.Write();

            this.OnNewRemoteOrders();

            return extOrder;
        }

        protected override void ProcessOutput()
        {
        }

        /// <summary>
        /// A registration of "0" or empty means no vehicle, and the method leaves the order
        /// untouched.
        /// </summary>
        protected override void ProcessVehicle()
        {
            if (this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed == "0" | string.IsNullOrEmpty(this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed))
                return;

            GenericCollection vehicleCollection = new GenericCollection("Vehicles");
            // Spaces and hyphens are removed on both sides, so "AB 12-CD" matches a stored
            // "AB12-CD".
            vehicleCollection.Criteria = "RecordDeleted = 0 AND CompanyID = " + Order.Department.Company.ID.ToString() + " AND replace(replace(regno, ' ', ''), '-', '') = '" + SqlText(this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed.Replace(" ", "").Replace("-", "")) + "'";
            vehicleCollection.ReadCollection();

            Vehicle vehicle = null;

            if (vehicleCollection.Count > 0)
                vehicle = (Vehicle)vehicleCollection[0];
            else
            {
                vehicle = new Vehicle();
                // A new vehicle takes the next reference number for the department's company,
                // belongs to BOLibrary.CurrentCompany and joins the vehicle group read with id 1.
                vehicle.RefNo = (int)TelreTia.Common.DBEngine.Engine.GetNextRefNo("Vehicles", Order.Department.Company.ID);

                if (string.IsNullOrEmpty(this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed) | this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed == "0")
                    return;

                vehicle.RegNo = this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed;
                vehicle.Company = BOLibrary.CurrentCompany;

                VehicleGroup group = new VehicleGroup();
                group.Read(1);
                vehicle.VehicleGroup = group;
            }

            // Existing vehicles are written again as well.
            vehicle.Write();

            // Only an order whose vehicle is still unsaved gets the matched or created vehicle.
            if (Order != null && Order.Vehicle.IsNew)
                Order.Vehicle = vehicle;
        }

        /// <summary>
        /// Finds the department's card for the order's vehicle, matching the registration in the
        /// same space- and hyphen-insensitive way, or creates a new card. The card's client,
        /// vehicle and first product are set from the order, then the vehicle and client are
        /// updated from the imported fields.
        /// </summary>
        protected override void ProcessOtherInputFields(Order order)
        {
            GenericCollection cardCollection = new GenericCollection("Cards");
            cardCollection.Criteria = "RecordDeleted = 0 AND DepartmentID = " + order.Department.ID.ToString() + " AND VehicleID = (SELECT ID FROM Vehicles WHERE RecordDeleted = 0 AND CompanyID = " + order.Department.Company.ID.ToString() + " AND replace(replace(regno, ' ', ''), '-', '') = '" + SqlText(order.Vehicle.RegNo.Replace(" ", "").Replace("-", "")) + "')";
            cardCollection.ReadCollection();

            Card card = cardCollection.Count == 0 ? new Card() : cardCollection[0] as Card;

            card.RefNo = card.RefNo;
            card.Company = order.Department.Company;
            card.Department = order.Department;
            card.Vehicle = order.Vehicle;
            card.Client = order.Client;
            card.Product = order.Lines[0].Product;
            card.NoOfTickets = 0;
            card.TwoVehicles = false;
            card.Write();

            // Notes are overwritten only when the import carried a comment.
            if (!String.IsNullOrEmpty(this[RemoteOrderFields.OrderComments].FieldValueTrimmed))
                order.Notes = this[RemoteOrderFields.OrderComments].FieldValueTrimmed;

            // The driver name is stored both as the vehicle's name and as the order's driver. The
            // two supplier address fields go to the client's OrgNo and TradeRegNo.
            Order.Vehicle.Name = Order.VehicleDriver = this[RemoteOrderFields.DriverName].FieldValueTrimmed;
            Order.Client.OrgNo = this[RemoteOrderFields.SupplierAddress1].FieldValueTrimmed;
            Order.Client.TradeRegNo = this[RemoteOrderFields.SupplierAddress2].FieldValueTrimmed;

            Order.Vehicle.Write();
            Order.Client.Write();
        }

        /// <summary>
        /// Returns false without writing a file when the reloaded order is unfinished, when it is a
        /// cash weighing and ExportCashWeighings is off, or, with ExportOnlySelected, when the
        /// client or the first line's product is not exportable. It returns true once the file is
        /// written.
        /// </summary>
        public override bool EndWeighing(Order order)
        {
            order.Reload();
            if (order.Finish_DateTime == DateTime.MinValue)
                return false;

            if (order.Payment & !ExportCashWeighings)
                return false;

            if (ExportOnlySelected && (!order.Client.Exportable | !order.Lines[0].Product.Exportable))
                return false;

            try
            {
                try
                {
                    // True only for an external order that is saved and has an OrderNo.
                    bool update = !(order.ExternalOrder.IsNew | String.IsNullOrEmpty(order.ExternalOrder.OrderNo));
                    // For OrderNo "1001" the name is "<local>\<yyyyMMdd>1001.txt_OUT". If that
                    // exists, " - <yyyyMMdd>" is inserted before the extension.
                    string fileName = this.m_LocalWorkingPath + @"\" + DateTime.Now.ToString("yyyyMMdd") + order.ExternalOrder.OrderNo + this.OutExtension;
                    FileInfo fo = new FileInfo(fileName);
                    if (fo.Exists)
                        fileName = fileName.Replace(this.OutExtension, " - " + DateTime.Now.ToString("yyyyMMdd") + this.OutExtension);

                    Encoding enc = Encoding.GetEncoding(1252);
                    TextWriter tw = new StreamWriter(fileName, false, enc);
                    // The layout is '#'-separated: registration, weight out, order no, client ref,
                    // client name, address, product ref, product name, ordered quantity, net, then
                    // notes with no closing '#'. This differs from the twelve-field import layout.
                    tw.Write("#" + order.Vehicle.RegNo + "#");
                    // The net weight is in kilograms and is written in tonnes with two decimals and a
                    // '.' separator whatever the culture; 25500 becomes "25.50". WeightOut and
                    // OrderedQuantity are already in tonnes and are written unscaled.
                    tw.Write(order.ExternalOrder.WeightOut.ToString("##0.00").Replace(",", ".") + "#");
                    tw.Write(order.ExternalOrder.OrderNo + "#");
                    tw.Write(order.ClientRefNo.ToString() + "#");
                    tw.Write(order.ClientName + "#");
                    tw.Write(order.ClientAddress1 + "#");
                    tw.Write(order.Lines[0].ProductRefNo.ToString() + "#");
                    tw.Write(order.Lines[0].ProductName + "#");
                    tw.Write(order.ExternalOrder.OrderedQuantity.ToString("##0.00").Replace(",", ".") + "#");
                    tw.Write((order.Lines[0].Net / 1000).ToString("##0.00").Replace(",", ".") + "#");
                    tw.Write(order.Notes);
                    tw.Flush();
                    tw.Close();

                    // A deleted weighing of a saved external order is set back to NotProcessed.
                    // Every other case, including a normal finish, is set to Deleted.
                    if (order.IsDeleted & update)
                        order.ExternalOrder.Processed = ProcessStates.NotProcessed;
                    else
                        order.ExternalOrder.Processed = ProcessStates.Deleted;

                    order.ExternalOrder.Write();
                    order.Write();
                    this.OnNewRemoteOrders();

                    try
                    {
                        DirectoryInfo dirLocPath = new DirectoryInfo(m_LocalWorkingPath + @"\" + "Buffer");
                        // The archive is <local>\Succeded\Out\<yyyyMMdd>. Removing the local path
                        // from fileName leaves "\name.txt_OUT" to append.
                        DirectoryInfo succededPath = new DirectoryInfo(dirLocPath.FullName.Replace(@"\" + "Buffer", string.Empty) + @"\" + "Succeded" + @"\Out" + @"\" + DateTime.Now.ToString("yyyyMMdd"));

                        if (!succededPath.Exists)
                            succededPath.Create();

                        // The file is copied, not moved, so the original stays for
                        // TransferExternalOrders to send to Export. Copy failures are ignored.
                        FileInfo fisucceeded = new FileInfo(succededPath.FullName + fileName.Replace(m_LocalWorkingPath, string.Empty));
                        if (fisucceeded.Exists)
                            File.Copy(fileName, succededPath.FullName + fileName.Replace(m_LocalWorkingPath, string.Empty) + "." + DateTime.Now.ToString("ddMMyyyyhhmmss"));
                        else
                            File.Copy(fileName, succededPath.FullName + fileName.Replace(m_LocalWorkingPath, string.Empty));
                    }
                    catch
                    {
                    }
                }
                catch (Exception ex)
                {
                    // A failure while writing or saving marks the external order WeighingError and
                    // returns false.
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Saltworks", "Error creating file", ex.Message, BOLibrary.CurrentDepartment, order, String.Empty);
                    order.ExternalOrder.Processed = ProcessStates.WeighingError;
                    order.ExternalOrder.Write();
                    this.OnNewRemoteOrders();
                    return false;
                }
            }
            finally
            {
                try
                {
                    // Runs after both the success path and the error return. Only for an external
                    // order without an OrderNo, the property is set to its current value and the
                    // order written again, with any exception ignored.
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

        /// <summary>
        /// Deletions go through the same path; the IsDeleted check inside EndWeighing picks the
        /// processed state.
        /// </summary>
        public override bool WeighingDeleted(Order order)
        {
            return EndWeighing(order);
        }

        /// <summary>
        /// Stops future ticks only. A tick already running or a transfer thread already started is
        /// not waited for.
        /// </summary>
        public override void Dispose()
        {
            m_NewFileTimer.Stop();
            m_NewFileTimer.Elapsed -= NewFileTimer_Elapsed;
        }

        /// <summary>
        /// Builds one ExternalOrder from the parsed Fields, soft-deletes older and superseded rows,
        /// then saves it. RecordStatus "N" and RecordInfo "1" are what ProcessInput later searches
        /// for.
        /// </summary>
        private void WriteToDatabase()
        {
            ExternalOrder extOrder = new ExternalOrder();
            extOrder.RecordStatus = "N";
            extOrder.RecordInfo = "1";
            extOrder.OrderComments = this[RemoteOrderFields.OrderComments].FieldValueTrimmed;
            extOrder.GroupOrderNo = extOrder.OrderNo = this[RemoteOrderFields.OrderNo].FieldValueTrimmed;
            extOrder.LineNo = this[RemoteOrderFields.LineNo].FieldValueTrimmed;
            if (String.IsNullOrEmpty(extOrder.LineNo))
                extOrder.LineNo = extOrder.OrderNo;

            // Reference numbers are kept only when they read as non-zero. Convert.ToInt32 still
            // throws on a non-integer such as "12.5", which sends the file to Failed.
            if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed) != 0)
                extOrder.ClientRefNo = Convert.ToInt32(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed);

            extOrder.ClientName = TrimTo(this[RemoteOrderFields.ClientName].FieldValueTrimmed, 30);
            extOrder.ClientAddress1 = TrimTo(this[RemoteOrderFields.ClientAddress1].FieldValueTrimmed, 30);
            if (ROLibrary.NumericValue(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed) != 0)
                extOrder.ProductRefNo = Convert.ToInt32(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed);

            extOrder.ProductName = this[RemoteOrderFields.ProductName].FieldValueTrimmed;
            extOrder.VehicleRegNo = this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed;
            // A zero or unreadable weight becomes 0. Otherwise the value is parsed with '.' as
            // separator, so "40.5" gives 40.5. An empty or invalid OrderedQuantity throws.
            extOrder.WeightOut = ROLibrary.DecimalValue(this[RemoteOrderFields.WeightOut].FieldValueTrimmed) == decimal.Zero ? decimal.Zero : Convert.ToDecimal(this[RemoteOrderFields.WeightOut].FieldValueTrimmed, System.Globalization.CultureInfo.InvariantCulture);
            extOrder.OrderedQuantity = Convert.ToDecimal(this[RemoteOrderFields.OrderedQuantity].FieldValueTrimmed, System.Globalization.CultureInfo.InvariantCulture);
            extOrder.DeliveryDate = this.GetDateTime(this[RemoteOrderFields.DeliveryDate].FieldValueTrimmed);
            extOrder.DriverName = this[RemoteOrderFields.DriverName].FieldValueTrimmed;
            extOrder.SupplierAddress1 = this[RemoteOrderFields.SupplierAddress1].FieldValueTrimmed;
            extOrder.SupplierAddress2 = this[RemoteOrderFields.SupplierAddress2].FieldValueTrimmed;

            // With a weight limit set, an order above it is capped. Ordered 45 against a limit of
            // 40 becomes 40, and a comment records both values in current-culture format.
            if (extOrder.WeightOut > decimal.Zero & extOrder.OrderedQuantity > extOrder.WeightOut)
            {
                extOrder.OrderComments = "Cantitatea comandata depaseste incarcarea maxima admisa! Comandat: " + extOrder.OrderedQuantity.ToString("###,##0.00") +
                                         " / Maxim admis: " + extOrder.WeightOut.ToString("###,##0.00");
                extOrder.OrderedQuantity = extOrder.WeightOut;
            }

            // Soft-deletes every live row with Processed below 2 whose DeliveryDate falls on an
            // earlier day than this order's date.
            TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnResult("Update ExternalOrders SET RecordDeleted = 1 WHERE Processed < 2 AND datediff(d, DeliveryDate, '" + extOrder.DeliveryDate.ToString("yyyy-MM-dd") + "') > 0 AND RecordDeleted = 0");
            // A row for the same order and line on the same day with Processed not 0 is
            // soft-deleted so the new copy replaces it. Rows still at 0 are kept alongside the new
            // one.
            string extOrderExists = TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnResult("IF EXISTS (SELECT * FROM ExternalOrders WHERE OrderNo = '" + SqlText(extOrder.OrderNo) + "' AND OrderLineNo = '" + SqlText(extOrder.LineNo) + "' AND Processed <> 0 AND datediff(d, DeliveryDate, '" + extOrder.DeliveryDate.ToString("yyyy-MM-dd") + "') = 0 AND RecordDeleted = 0) SELECT 1 ELSE SELECT 0");
            if(extOrderExists == "1")
                TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnResult("Update ExternalOrders SET RecordDeleted = 1 WHERE OrderNo = '" + SqlText(extOrder.OrderNo) + "' AND OrderLineNo = '" + SqlText(extOrder.LineNo) + "' AND Processed <> 0 AND datediff(d, DeliveryDate, '" + extOrder.DeliveryDate.ToString("yyyy-MM-dd") + "') = 0 AND RecordDeleted = 0");

            extOrder.Write();
        }

        /// <summary>
        /// Doubles single quotes for use inside SQL string literals, so "A'B" becomes "A''B". Null
        /// stays null, which string concatenation turns into an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
