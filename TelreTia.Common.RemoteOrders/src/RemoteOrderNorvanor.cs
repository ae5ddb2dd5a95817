/*
 * Writes an XML weighing receipt for each finished order into a local folder and moves those
 * receipts on to the working path on a timer. EndWeighing builds the receipt from the order's
 * first line and its totals, keeps a dated copy under Succeded\Out, and on failure deletes the
 * partial file and marks the external order erroneous. Every 15 seconds the timer handler starts a
 * new thread running TransferExternalOrders when WorkingPath differs from WorkingPathEx. A lock
 * around a recorded Win32 thread id lets only one transfer run at a time. Dispose stops the timer
 * and unhooks its handler.
 */
namespace TelreTia.Common.RemoteOrders
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Timers;
    using System.Threading;
    using System.Diagnostics;
    using TelreTia.Common.BusinessObjects;
	using TelreTia.Common.AppManagement;
    using System.Runtime.InteropServices;

    public class RemoteOrderNorvanor : RemoteOrder
	{
        /// <summary>
        /// Returns the operating system id of the calling thread, which is what ProcessThread.Id
        /// reports; a managed thread id would never match it.
        /// </summary>
        [DllImport("Kernel32", EntryPoint = "GetCurrentThreadId", ExactSpelling = true)]
        public static extern int GetCurrentWin32ThreadId();
        #region Variables

        /// <summary>
        /// Interval is 15000 ms; with the default AutoReset the timer keeps firing, each time on a
        /// thread pool thread.
        /// </summary>
        System.Timers.Timer m_NewFileTimer = new System.Timers.Timer(15000);
        string m_LocalWorkingPath = AppDomain.CurrentDomain.BaseDirectory + @"ExternalOrders";
        /// <summary>
        /// OS id of the thread currently transferring, 0 when none; it is read and written only
        /// under m_TransferLock.
        /// </summary>
        int executingThreadID = 0;
        readonly object m_TransferLock = new object();

        #endregion

        #region Constructor

		public RemoteOrderNorvanor(Department department, bool importLocally) : base(department, importLocally)
        {
            this.OutExtension = ".XML";
            
            // The local folder is needed only when the two paths differ; when they are equal it is
            // replaced by WorkingPathEx below, so receipts are written straight there and nothing
            // is transferred.
            if (!Directory.Exists(m_LocalWorkingPath) && WorkingPath != WorkingPathEx)
                Directory.CreateDirectory(m_LocalWorkingPath);

            this.ImportLocally = importLocally;

            if (WorkingPath == WorkingPathEx)
                m_LocalWorkingPath = WorkingPathEx; 

            if (Directory.Exists(m_LocalWorkingPath) || WorkingPath == WorkingPathEx)
            {
                // Removing before adding keeps the handler from being attached twice, and removing
                // a handler that is not attached does nothing.
                m_NewFileTimer.Elapsed -= new ElapsedEventHandler(NewFileTimer_Elapsed);
                m_NewFileTimer.Elapsed += new ElapsedEventHandler(NewFileTimer_Elapsed);
                m_NewFileTimer.Start();
            }
        }

        #endregion

        #region Events
        /// <summary>
        /// Ticks can overlap a transfer that takes longer than 15 seconds, so each new thread
        /// relies on the guard in TransferExternalOrders to stop a second copy pass.
        /// </summary>
        void NewFileTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (ImportLocally) ReadRemoteOrders();

            if (WorkingPathEx != WorkingPath)
            {
                ThreadStart thread = new ThreadStart(TransferExternalOrders);
                System.Threading.Thread copy_thread = new System.Threading.Thread(thread);
                copy_thread.Name = "TransferExternalOrders Thread";
                copy_thread.Start();
            }
        }

        /// <summary>
        /// Scans every thread of this process for the given OS id; together with the reset to 0 in
        /// TransferExternalOrders' finally block, a match means the recorded transfer thread is
        /// still alive.
        /// </summary>
        private bool ThreadAlreadyRunning(int win32ThreadID)
        {
            foreach (ProcessThread thread in Process.GetCurrentProcess().Threads)
                if (thread.Id == win32ThreadID)
                    return true;
            return false;
        }

        private void TransferExternalOrders()
		{
            // Only the thread that claimed the transfer resets executingThreadID in finally; a
            // thread that returns early leaves the running transfer's id in place.
            bool ownsTransfer = false;
            try
            {
                // On the first run executingThreadID is 0, and no thread in the list has that id,
                // so the transfer goes ahead. Later runs return early while the thread that last
                // recorded its id is still transferring.
                lock (m_TransferLock)
                {
                    if (ThreadAlreadyRunning(executingThreadID))
                        return;

                    executingThreadID = GetCurrentWin32ThreadId();
                    ownsTransfer = true;
                }

                DirectoryInfo directory = new DirectoryInfo(m_LocalWorkingPath);
                FileInfo[] list = directory.GetFiles("*" + OutExtension);

                foreach (FileInfo file in list)
                {
                    try
                    {
                        // A file is moved only once it is over 30 seconds old, so one created at
                        // 10:00:00 is skipped until a tick after 10:00:30.
                        if (file.CreationTime.AddSeconds(30) < DateTime.Now)
                        {
                            // The overwrite flag replaces a same-named file already at the
                            // destination.
                            File.Copy(file.FullName, Path.Combine(WorkingPath, file.Name), true);

                            // The source is deleted only when both copies exist, so a failed copy
                            // leaves it in place for the next tick.
                            if (File.Exists(file.FullName) && File.Exists(Path.Combine(WorkingPath, file.Name)))
                                File.Delete(file.FullName);
                        }
                    }
                    catch (Exception ex)
                    {
                        //no action to be taken - file can be locked and we would try to copy next time.
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached when the folder itself cannot be listed; per-file failures are absorbed
                // by the inner catch.
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Norvanor",
                    "Error at files transfer", ex.Message, 
                    BOLibrary.CurrentDepartment, null, string.Empty);
            }
            finally
            {
                if (ownsTransfer)
                    lock (m_TransferLock)
                        executingThreadID = 0;
            }
		}

        public override void ReadRemoteOrders()
        {
        }

        #endregion

        #region Methods

        protected override void BuildFields()
        {
        }

        protected override ExternalOrder ProcessInput
        	(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }

        protected override void ProcessOutput()
        {
        }

        /// <summary>
        /// Forces separate start and end tags, so an empty or null value gives an element with both
        /// tags, where WriteElementString with an empty value writes a self-closing tag.
        /// </summary>
        void WriteFullElementString(XmlTextWriter writer, string localName, string value)
        {
            writer.WriteStartElement(localName);
            writer.WriteString(value);
            writer.WriteFullEndElement();
        }

        #endregion

        #region RemoteOrder Overriden Methods

        /// <summary>
        /// Returns false when the order is skipped (a cash order while ExportCashWeighings is off,
        /// or a non-exportable haulier while ExportOnlySelected is on) or when writing fails, and
        /// true once the receipt is written.
        /// </summary>
        public override bool EndWeighing(Order order)
        {
            order.Reload();

            if (order.Payment && !ExportCashWeighings)
                return false;
            else if (ExportOnlySelected && !order.Haulier.Exportable)
                return false;
            else
            {
                XmlTextWriter xml = null;
                string fileName = null;
                try
                {
                    // The name is the running number padded to nine digits, e.g. 1234 gives
                    // 000001234.XML in the local folder.
                    fileName = m_LocalWorkingPath + "\\" + order.DepRunningNo.ToString("000000000") + OutExtension;
                    FileInfo finfo = new FileInfo(fileName);
                    
                    // On a clash the current date is inserted before the extension, e.g. 000001234
                    // - yyyyMMdd.XML.
                    if (finfo.Exists)
                        fileName = fileName.Replace(OutExtension, " - " + System.DateTime.Now.ToString("yyyyMMdd") + OutExtension);
                    

                    xml = new XmlTextWriter(fileName, Encoding.UTF8);
                    xml.Formatting = Formatting.Indented;
                    xml.WriteStartDocument();

                    xml.WriteStartElement("vejekvittering");
                    xml.WriteAttributeString("version", "1.0");

                    xml.WriteElementString("vejested", order.Department.Name);
                    xml.WriteElementString("vejebilagsnr", order.DepRunningNo.ToString());
                    
                    xml.WriteStartElement("kunde");
                    xml.WriteElementString("kundenr", order.ClientRefNo.ToString());
                    xml.WriteElementString("kundebeskrivelse", order.ClientName);
                    xml.WriteEndElement();

                    WriteFullElementString(xml, "transportoer", order.Haulier.Name);
                    xml.WriteElementString("regnr", order.Notes);
                    WriteFullElementString(xml, "containernr", order.Notes2);

                    xml.WriteStartElement("producent");
                    xml.WriteElementString("producentnr", order.Supplier.TradeRegNo);
                    xml.WriteElementString("producentbeskrivelse", order.SupplierName);
                    xml.WriteEndElement();

                    xml.WriteStartElement("vare");
                    // Product and weighings come from the first order line only, while net weight
                    // and total price are summed over all lines; an order with no lines throws
                    // here and takes the error path.
                    xml.WriteElementString("varenr", order.Lines[0].ProductRefNo.ToString());
                    xml.WriteElementString("varebeskrivelse", order.Lines[0].ProductName);
                    xml.WriteEndElement();

                    xml.WriteStartElement("kommune");
                    xml.WriteElementString("kommunenr", order.CountyNo);
                    xml.WriteElementString("kommunenavn", order.PostCode.CountyName);
                    xml.WriteEndElement();

                    WriteFullElementString(xml, "transportnr", string.Empty);

                    xml.WriteStartElement("vejninger");
                    xml.WriteStartElement("foerstevejning");
                    xml.WriteElementString("foerstevejningstidspunkt", order.Lines[0].S1_Datetime.ToString("yyyy-MM-dd HH:mm:ss"));
                    // The format gives at least one integer digit and two decimals without
                    // grouping, so the only comma is a culture decimal separator, turned into a
                    // point: 12345,5 becomes 12345.50.
                    xml.WriteElementString("foerstevejningsvaegt", order.Lines[0].S1_Weight.ToString("#####0.00").Replace(",","."));
                    xml.WriteEndElement();
                    xml.WriteStartElement("andenvejning");
                    xml.WriteElementString("andenvejningstidspunkt", order.Lines[0].S2_Datetime.ToString("yyyy-MM-dd HH:mm:ss"));
                    xml.WriteElementString("andenvejningsvaegt", order.Lines[0].S2_Weight.ToString("#####0.00").Replace(",","."));
                    xml.WriteEndElement();

                    // Writes M for a manual tare and otherwise an empty element with both tags.
                    WriteFullElementString(xml, "manueltaravaegt", 
                        order.Lines[0].ManualTare ? "M" : string.Empty);

                    xml.WriteElementString("nettovaegt", order.Lines.TotalNet().ToString("#####0.00").Replace(",", "."));
                    xml.WriteEndElement();

                    xml.WriteStartElement("Priser");
                    xml.WriteElementString("Enhedspris", order.Lines[0].ProdUnitPrice.ToString("#####0.00").Replace(",", "."));
                    xml.WriteElementString("Totalpris", order.Lines.TotalNetPrice().ToString("#####0.00").Replace(",", "."));
                    xml.WriteEndElement();
                    

                    xml.WriteStartElement("Bemaerkninger");
                    xml.WriteElementString("BEM1", order.Notes);
                    xml.WriteElementString("BEM2", order.Notes2);
                    xml.WriteEndElement();
                                        
                    xml.WriteEndDocument();
                    xml.Flush();
                    xml.Close();

                    //save copy of created file
                    try
                    {
                        // Removing \Buffer from d's full name gives back the local path, so d1 is
                        // <local>\Succeded\Out\yyyyMMdd and the stripped file name, which starts
                        // with a backslash, lands directly inside it.
                        DirectoryInfo d = new DirectoryInfo(m_LocalWorkingPath + "\\Buffer");
                        DirectoryInfo d1 = new DirectoryInfo(d.FullName.Replace("\\Buffer", string.Empty) + @"\Succeded\Out\"
                        + System.DateTime.Now.ToString("yyyyMMdd"));
                        if (!d1.Exists)
                            d1.Create();

                        FileInfo f = new FileInfo(d1.FullName + fileName.Replace(m_LocalWorkingPath, string.Empty));
                        // An existing backup gets a second copy with a ddMMyyyyhhmmss suffix after
                        // the extension; any failure in this backup step is ignored and the
                        // receipt still counts as written.
                        if (f.Exists)
                            File.Copy(fileName,
                                d1.FullName + fileName.Replace(m_LocalWorkingPath, string.Empty) + @"." +
                                System.DateTime.Now.ToString("ddMMyyyyhhmmss"));
                        else
                            File.Copy(fileName,
                                d1.FullName + fileName.Replace(m_LocalWorkingPath, string.Empty));

                    }
                    catch { }
                    

                }
                catch (Exception ex)
                {
                    // The half-written receipt is closed and removed, so it is never transferred.
                    if (xml != null)
                    {
                        // Closing first releases the file handle so the delete can succeed; if the
                        // writer's constructor threw, xml is null and no file is touched.
                        xml.Close();
                        File.Delete(fileName);
                    }

                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Norvanor",
                        "Error creating file", ex.Message,
                        BOLibrary.CurrentDepartment, order, string.Empty);

                    // The external order is saved as erroneous before the base class notification
                    // is raised, so the saved state is already updated when it fires.
                    order.ExternalOrder.Processed = ProcessStates.Erroneous;
                    order.ExternalOrder.Write();

                    OnNewRemoteOrders();

                    return false;
                }
                finally
                {
                    try
                    {
                        // Runs after both the success and the error return; any exception from
                        // saving the order is swallowed so it cannot replace the method's result.
                        if (string.IsNullOrEmpty(order.ExternalOrder.OrderNo))
                        {
                            order.ExternalOrder = order.ExternalOrder;
                            order.Write();
                        }
                    }
                    catch { }
                }

                return true;
            }
        }



        public override void Dispose()
        {
            // A tick or transfer thread already started can still run to completion after this;
            // the new delegate compares equal to the attached one, so the removal works.
            m_NewFileTimer.Stop();
            m_NewFileTimer.Elapsed -= new ElapsedEventHandler(NewFileTimer_Elapsed);
        }
        
        #endregion
	}
}
