/*
 * Exchanges orders and master data with a remote order system through XML files placed in folders.
 * A 15-second timer drives the cycle, or the exporter assembly does through
 * StartProcessPrimaryData. When ImportLocally is set, files are pulled from the remote UT folder
 * into a local working folder. Batches of up to 50 are then moved into a Buffer subfolder, and
 * ReadRemoteOrders turns each buffered file into an ExternalOrder row. When a weighing ends,
 * EndWeighing writes an outgoing .XML_OUT file locally, and a later TransferExternalOrders run
 * copies it into the remote INN folder. Client, project and product files arrive in their own
 * folders and become business objects, and imported files are archived in dated Succeded folders
 * or moved to Failed.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Xml;
using System.Diagnostics;
using System.Threading;
using System.Timers;
using System.Runtime.InteropServices;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;

namespace TelreTia.Common.RemoteOrders
{
	/// <summary>
	/// Holds the per-department state that every stage shares: the local working folder, the
	/// reference collections loaded during master-data import, and the text parameters read once at
	/// construction. The timer and the executingThreadID guard let transfers run on background
	/// threads without two of them overlapping.
	/// </summary>
	public class RemoteOrderUnitransXML : RemoteOrder
	{
        /// <summary>
        /// Post codes loaded by ProcessClients and also read by ProcessProjects. Each business
        /// object is fetched by the key "k" plus its row ID.
        /// </summary>
        private GenericCollection m_PostCodes;
        /// <summary>
        /// Client groups of the current company, reloaded on every ProcessClients call; a newly
        /// created client gets the first one.
        /// </summary>
        private GenericCollection m_ClientGroups;
        /// <summary>
        /// Product groups of the current company, loaded by ProcessProducts only when there are
        /// files to import.
        /// </summary>
        private GenericCollection m_ProductGroups;
        /// <summary>
        /// Product types of the current company, loaded together with m_ProductGroups.
        /// </summary>
        private GenericCollection m_ProductTypes;
        /// <summary>
        /// Interval of 15 * 1000 ms. System.Timers.Timer raises Elapsed on a thread-pool thread, so
        /// its handler runs alongside whatever else uses this instance.
        /// </summary>
        private System.Timers.Timer m_NewFileTimer = new System.Timers.Timer((15 * 1000));
        /// <summary>
        /// Starts as the application base folder plus ExternalOrders. The constructor appends the
        /// department RefNo, or replaces the whole path with WorkingPathEx.
        /// </summary>
        private String m_LocalWorkingPath = System.AppDomain.CurrentDomain.BaseDirectory + "ExternalOrders";

		//DO NOT REMOVE!
		[System.Runtime.InteropServices.DllImport("Kernel32", EntryPoint = "GetCurrentThreadId", ExactSpelling = true)]
		public static extern Int32 GetCurrentWin32ThreadId();

		/// <summary>
		/// Operating-system id of the thread that has claimed TransferExternalOrders, or 0 when no
		/// thread holds the claim. Before each run it is compared with the live threads of the
		/// process.
		/// </summary>
		private Int32 executingThreadID = 0;

		private String m_Tekst1 = string.Empty;
		private String m_Tekst2 = string.Empty;
		private String m_Tekst3 = string.Empty;
		/// <summary>
		/// Defaults to "3" and is written by EndWeighing as the FeltNr of the outgoing Melding
		/// element. ReadParameters overwrites it, and leaves it empty when the file has no Melding
		/// row.
		/// </summary>
		private String m_Melding = "3";
        private string m_GruppeNr = "103";
        private string m_AvdelingsNr = string.Empty;

        /// <summary>
        /// Read from the WSNoSaveDirectly setting. When it is true the timer is never subscribed,
        /// EndWeighing writes no file and only updates the external order status, and
        /// TransferExternalOrders sends outgoing files without the 30-second wait.
        /// </summary>
        private bool m_DontExportDirectly = false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="department">Department that the RemoteOrder class will handle</param>
        /// <param name="importLocally">Specifies if this object will import they files in Unitrans folder.</param>
        public RemoteOrderUnitransXML(Department department, bool importLocally)
			: base(department, importLocally)
		{
            // Runs first, so the parameter defaults are already replaced before any export can use
            // them.
            ReadParameters();

            // The stored setting, which defaults to "false", is converted with Convert.ToBoolean.
            m_DontExportDirectly = Convert.ToBoolean(DBEngine.Engine.GetDBSettings(department.ID, "WSNoSaveDirectly", "false"));

            // Each department gets its own subfolder. For example, department RefNo 12 gives
            // ...\ExternalOrders\12.
            m_LocalWorkingPath = m_LocalWorkingPath + "\\" + department.RefNo.ToString();
            // The folder is created only when the local and external paths differ. When they
            // match, the local path is replaced with WorkingPathEx just below, so no separate
            // folder is needed.
            if (!System.IO.Directory.Exists(m_LocalWorkingPath) && WorkingPath != WorkingPathEx) System.IO.Directory.CreateDirectory(m_LocalWorkingPath);

            ImportLocally = importLocally;

            // With equal paths, all staging happens directly in the external folder. The timer
            // then never starts TransferExternalOrders.
            if (WorkingPath == WorkingPathEx)
                m_LocalWorkingPath = WorkingPathEx;

			// Removing a handler that is not attached has no effect. This keeps the handler from
			// being attached twice to this timer.
			m_NewFileTimer.Elapsed -= new ElapsedEventHandler(NewFileTimer_Elapsed);

            // The single | evaluates both sides. The timer is wired only when direct export is on
            // and either the local folder exists or it is the external folder itself.
            if (!m_DontExportDirectly && (System.IO.Directory.Exists(m_LocalWorkingPath) | WorkingPath == WorkingPathEx))
            {
                m_NewFileTimer.Elapsed += new ElapsedEventHandler(NewFileTimer_Elapsed);
                // GetCallingAssembly names the assembly that called this constructor. The exporter
                // assembly does not start the timer; it runs the transfer and the import itself
                // from StartProcessPrimaryData.
                if (System.Reflection.Assembly.GetCallingAssembly().GetName().Name != "TelreTia.Common.RemoteOrdersExporter") m_NewFileTimer.Start();
            }

            ProcessPrimaryData = true;
        }

        /// <summary>
        /// Loads name/value rows from RemoteOrderUnitransXML.xml. The relative path is resolved
        /// against the process's current directory, not the base directory. A failure, such as a
        /// missing file, keeps the defaults of every field not yet assigned. A successful read
        /// overwrites each field, with an empty string for any name absent from the file.
        /// </summary>
        private void ReadParameters()
        {
            try
            {
                DataSet parameters = new DataSet();
                parameters.ReadXml("RemoteOrderUnitransXML.xml");

                m_Tekst1 = GetParameter(parameters, "Tekst1");
                m_Tekst2 = GetParameter(parameters, "Tekst2");
                m_Tekst3 = GetParameter(parameters, "Tekst3");
                m_Melding = GetParameter(parameters, "Melding");
                m_GruppeNr = GetParameter(parameters, "GruppeNr");
                m_AvdelingsNr = GetParameter(parameters, "AvdelingsNr");
            }
            catch
            {
                //Exception. Nothing to do.
            }
        }

        /// <summary>
        /// Searches the first table linearly for a row whose Name equals the parameter exactly,
        /// case-sensitively. It returns that row's Value, or empty when no row matches. A DataSet
        /// without a table or without those columns throws, and ReadParameters swallows that.
        /// </summary>
        private string GetParameter(DataSet ds, string parameter)
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
                if (dr["Name"].ToString() == parameter) return dr["Value"].ToString();

            return string.Empty;
        }

        /// <summary>
        /// Each tick first imports buffered files on the timer thread. It then starts a new named
        /// thread for the transfer, so the tick does not wait on file copying. The timer keeps
        /// firing every 15 seconds, so a transfer may be started while an earlier one still runs;
        /// TransferExternalOrders guards against that itself.
        /// </summary>
        private void NewFileTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			if (ImportLocally) ReadRemoteOrders();
			if (WorkingPathEx != WorkingPath)
			{
				ThreadStart mt = new ThreadStart(this.TransferExternalOrders);
				Thread t = new Thread(mt);
				t.Name = "TransferExternalOrders Thread";
				t.Start();
			}
		}

		#region Private methods

		/// <summary>
		/// Looks for the id among the current process's threads. ProcessThread.Id is an
		/// operating-system thread id, which is why GetCurrentWin32ThreadId is used rather than a
		/// managed thread id. The method returns false once that thread has exited, so a leftover
		/// id does not block later runs.
		/// </summary>
		Boolean ThreadAlreadyRunning(Int32 win32ThreadID)
		{
			foreach (ProcessThread pt in Process.GetCurrentProcess().Threads)
				if (pt.Id == win32ThreadID)
					return true;

			return false;
		}

		/// <summary>
		/// Runs three stages in order. First it pulls incoming files from WorkingPath\UT into the
		/// local folder. Then it pushes finished outgoing files to WorkingPath\INN. Finally it
		/// refills the Buffer folder that ReadRemoteOrders consumes. Each file operation has its
		/// own try, so one locked file does not stop the rest; any other error is logged once.
		/// </summary>
		private void TransferExternalOrders()
        {
            try
            {
                try
                {
					// Another transfer whose thread is still alive owns the run, so this one
					// returns. The finally block then leaves that thread's id in place, because it
					// does not match the current thread.
					if (ThreadAlreadyRunning(executingThreadID)) return;

					// Claims the run for this thread until the finally block releases it.
					executingThreadID = GetCurrentWin32ThreadId();

					//Take file and put to local folder for processing
					if (ImportLocally)
					{
						// The UT subfolder of the external working path acts as the inbox. Only
						// files with InExtension are taken, which is .XML once BuildFields has
						// run.
						DirectoryInfo di = new DirectoryInfo(WorkingPath + "\\UT");
						FileInfo[] fiArr = di.GetFiles("*" + InExtension);
						foreach (FileInfo fi in fiArr)
						{
							try
							{
								// A move fails while the sender still holds the file; the file is
								// picked up again on a later tick.
								File.Move(fi.FullName, m_LocalWorkingPath + "\\" + fi.Name);
							}
							catch
							//File already in use, moving on...
							{ }
						}
					}

					//Transfer file from local folder to working folder
					DirectoryInfo diShadow = new DirectoryInfo(m_LocalWorkingPath);
					// Outgoing files written by EndWeighing into the local folder.
					FileInfo[] fiaShadowArr = diShadow.GetFiles("*" + OutExtension);
					foreach (FileInfo fi in fiaShadowArr)
					{
                        try
                        {
                            // A file is sent only once it is more than 30 seconds old, or at once
                            // when m_DontExportDirectly is set. For example, a file created at
                            // 10:00:00 is skipped at 10:00:20 and sent on the first tick after
                            // 10:00:30.
                            if (fi.CreationTime.AddSeconds(30) < DateTime.Now | m_DontExportDirectly)
                            {
                                // Copies to INN with .XML_OUT replaced by .XML, overwriting any
                                // file of the same name. For example, U000004711.XML_OUT becomes
                                // U000004711.XML. The Replace is case-sensitive.
                                File.Copy(fi.FullName, WorkingPath + "\\INN\\" + fi.Name.Replace(".XML_OUT", ".XML"), true);
                                try
                                {
                                    // Sends a second copy to INN\Avvik when the text contains
                                    // "<FeltNr>35". Any read or copy error here is ignored, so it
                                    // does not undo the main copy.
                                    using (StreamReader sr = new StreamReader(fi.FullName))
                                    {
                                        string txt = sr.ReadToEnd();
                                        sr.Close();
                                        if (txt.Contains("<FeltNr>35")) File.Copy(fi.FullName, WorkingPath + "\\INN\\Avvik\\" + fi.Name.Replace(".XML_OUT", ".XML"), true);
                                    }
                                }
                                catch { }
                                //Identical files is failing copy command..
                                if (File.Exists(fi.FullName) && File.Exists(WorkingPath + "\\INN\\" + fi.Name.Replace(".XML_OUT", ".XML"))) File.Delete(fi.FullName);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logged once per file. The file stays in the local folder and is
                            // tried again on the next run.
                            ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Unitrans", "Error moving out files", ex.ToString(), BOLibrary.CurrentDepartment, null, string.Empty);
                        }
					}

					// Buffer holds the batch that ReadRemoteOrders imports; it is created here if
					// missing.
					DirectoryInfo diBuffer_out = new DirectoryInfo(m_LocalWorkingPath + "\\Buffer");
					if (!diBuffer_out.Exists) diBuffer_out.Create();
					FileInfo[] fiaBufferArr = diBuffer_out.GetFiles("*" + InExtension);
					// New files are moved in only after the previous batch has been fully
					// consumed, so Buffer never holds two batches at once.
					if (fiaBufferArr.Length == 0)
					{
						int writtenFiles = 0;
						DirectoryInfo diShadow_out = new DirectoryInfo(m_LocalWorkingPath);
						FileInfo[] fiaShadowArr_out = diShadow_out.GetFiles("*" + InExtension);
						foreach (FileInfo fi in fiaShadowArr_out)
						{
							// Skips outgoing files, so only incoming files enter the Buffer.
							if (fi.Extension.ToLower().Contains("_out"))
                                continue;

							// Caps a batch at 50 files. The rest wait for a later run, once Buffer
							// is empty again.
							if (writtenFiles >= 50)
                                break;

							try
							{
								File.Move(fi.FullName, m_LocalWorkingPath + "\\Buffer\\" + fi.Name);
								writtenFiles++;
							}
							catch
							//File already in use, moving on...
							{ }
						}
					}
				}
				catch (Exception ex)
				{
					// This outer handler logs only the exception message. The per-file handler
					// above logs the full exception text.
					ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Unitrans", "Error at files transfer", ex.Message, BOLibrary.CurrentDepartment, null, string.Empty);
				}
			}
			finally
			{
				// Releases the claim only if this thread made it. A second thread that returned
				// early therefore leaves the first thread's id untouched.
				if (executingThreadID != 0 && executingThreadID == GetCurrentWin32ThreadId())
					executingThreadID = 0;
			}
		}

		#endregion

		#region RemoteOrder overriden methods
        /// <summary>
        /// Imports master data by moving matching files from the remote Kunde, Anlegg and Artikkel
        /// folders into local subfolders and processing each kind. Clients come before projects,
        /// because ProcessProjects needs the client to exist and reads the post codes loaded by
        /// ProcessClients. The remote root is WorkingPathEx, or WorkingPath when WorkingPathEx is
        /// empty.
        /// </summary>
        public override void StartProcessPrimaryData()
		{
            try
            {
                // The local subfolders are created up front, so the moves below always have a
                // target.
                System.IO.DirectoryInfo diKunde = new System.IO.DirectoryInfo(m_LocalWorkingPath + "\\Kunde");
                if (!diKunde.Exists) System.IO.Directory.CreateDirectory(m_LocalWorkingPath + "\\Kunde");

                System.IO.DirectoryInfo diArtikkel = new System.IO.DirectoryInfo(m_LocalWorkingPath + "\\Artikkel");
                if (!diArtikkel.Exists) System.IO.Directory.CreateDirectory(m_LocalWorkingPath + "\\Artikkel");

                System.IO.DirectoryInfo diPlass = new System.IO.DirectoryInfo(m_LocalWorkingPath + "\\Anlegg");
                if (!diPlass.Exists) System.IO.Directory.CreateDirectory(m_LocalWorkingPath + "\\Anlegg");

                string remoteOrdersPath = string.IsNullOrEmpty(WorkingPathEx) ? WorkingPath : WorkingPathEx;

                DirectoryInfo diKundeRemote = new DirectoryInfo(remoteOrdersPath + "\\Kunde");
                if (diKundeRemote.Exists)
                {
                    // Only file names containing Kunde with the incoming extension are taken. A
                    // failed move is skipped silently and retried on the next call.
                    System.IO.FileInfo[] fiKundeArr = diKundeRemote.GetFiles("*Kunde*" + InExtension);
                    foreach (System.IO.FileInfo fi in fiKundeArr)
                    {
                        try
                        {
                            System.IO.File.Move(fi.FullName, m_LocalWorkingPath + "\\Kunde\\" + fi.Name);
                        }
                        catch
                        { }
                    }
                    // Runs whenever the remote folder exists, so files left in the local folder by
                    // earlier calls are processed too.
                    ProcessClients();
                }

                DirectoryInfo diPlassRemote = new DirectoryInfo(remoteOrdersPath + "\\Anlegg");
                if (diPlassRemote.Exists)
                {
                    System.IO.FileInfo[] fiPlassArr = diPlassRemote.GetFiles("*Anlegg*" + InExtension);
                    foreach (System.IO.FileInfo fi in fiPlassArr)
                    {
                        try
                        {
                            System.IO.File.Move(fi.FullName, m_LocalWorkingPath + "\\Anlegg\\" + fi.Name);
                        }
                        catch
                        { }
                    }
                    // Runs after ProcessClients, so projects can find clients imported in this
                    // same call.
                    ProcessProjects();
                }

                DirectoryInfo diArtikkelRemote = new DirectoryInfo(remoteOrdersPath + "\\Artikkel");
                if (diArtikkelRemote.Exists)
                {
                    System.IO.FileInfo[] fiArtikkelArr = diArtikkelRemote.GetFiles("*Artikkel*" + InExtension);
                    foreach (System.IO.FileInfo fi in fiArtikkelArr)
                    {
                        try
                        {
                            System.IO.File.Move(fi.FullName, m_LocalWorkingPath + "\\Artikkel\\" + fi.Name);
                        }
                        catch
                        { }
                    }
                    // Products depend on neither clients nor projects.
                    ProcessProducts();
                }

                // The exporter assembly never started the timer, so it runs the transfer and the
                // import synchronously here. The transfer comes first, so files it has just
                // buffered are read in the same call.
                if (System.Reflection.Assembly.GetCallingAssembly().GetName().Name == "TelreTia.Common.RemoteOrdersExporter")
                {
                    TransferExternalOrders();
                    ReadRemoteOrders();
                }

            }
            catch (Exception ex)
            {
                // An error outside the per-file handlers stops the remaining kinds for this call.
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Unitrans", "Error processing primary data", ex.ToString(), BOLibrary.CurrentDepartment, null, string.Empty);
            }
        }

        /// <summary>
        /// Creates or updates one Client per file in the local Kunde folder, keyed by KundeNr
        /// within the current company. Field values come from the first row of the Kunde and Sted
        /// tables. Each file then moves to Succeded\Kunde\yyyyMMdd, or to Failed with the error
        /// logged.
        /// </summary>
        void ProcessClients()
        {
            System.IO.DirectoryInfo diIn = new System.IO.DirectoryInfo(m_LocalWorkingPath + "\\Kunde");
            // Finds the parent local folder by removing \Kunde from the path. For example,
            // ...\12\Kunde gives ...\12\Succeded\Kunde\ plus today's yyyyMMdd folder.
            System.IO.DirectoryInfo diBuffer = new System.IO.DirectoryInfo(diIn.FullName.Replace("\\Kunde", string.Empty) + "\\Succeded\\Kunde\\" + System.DateTime.Now.ToString("yyyyMMdd"));
            if (!diBuffer.Exists) diBuffer.Create();
            System.IO.FileInfo[] fiArr = diIn.GetFiles("*" + InExtension);
            
            // Both collections load before the empty check, so m_PostCodes is set for
            // ProcessProjects even when there are no client files.
            m_ClientGroups = new GenericCollection("ClientGroups");
            m_ClientGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
            m_ClientGroups.ReadCollection();

            m_PostCodes = new GenericCollection("PostCodes");
            m_PostCodes.Criteria = "RecordDeleted = 0";
            m_PostCodes.ReadCollection(false);

            // GetUpperBound(0) is -1 for an empty array, so an empty folder returns here.
            if (fiArr.GetUpperBound(0) < 0) return;
            
            foreach (System.IO.FileInfo fi in fiArr)
            {
                try
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(fi.FullName);

                    GenericCollection clients = new GenericCollection("Clients");
                    // KundeNr is converted to Int64 before it goes into the filter. A non-numeric
                    // value therefore throws, and the file goes to Failed.
                    clients.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND RefNo = " + Convert.ToInt64(ds.Tables["Kunde"].Rows[0]["KundeNr"]).ToString();
                    clients.ReadCollection();

                    Client client;
                    // A new client defaults to a cash client without the payment flag, in the
                    // current company and the first client group. An existing client keeps those
                    // values; only the fields below are overwritten.
                    if (clients.Count == 0)
                    {
                        client = new Client();
                        client.RefNo = Convert.ToInt64(ds.Tables["Kunde"].Rows[0]["KundeNr"]);
                        client.Payment = false;
                        client.ClientType = ClientType.Cash;
                        client.Company = BOLibrary.CurrentCompany;
                        client.ClientGroup = m_ClientGroups[0] as ClientGroup;
                    }
                    else client = clients[0] as Client;

                    // Name, e-mail and phone come from Sted, the rest from Kunde. A missing table
                    // or column throws and sends the file to Failed.
                    client.Name = ds.Tables["Sted"].Rows[0]["Navn"].ToString();
                    client.OrgNo = ds.Tables["Kunde"].Rows[0]["OrganisasjonsNr"].ToString();
                    client.Address1 = ds.Tables["Kunde"].Rows[0]["Adresse1"].ToString();
                    client.Email = ds.Tables["Sted"].Rows[0]["EPost"].ToString();
                    client.Tel1 = ds.Tables["Sted"].Rows[0]["TelefonNr"].ToString();
                    client.IBAN = ds.Tables["Kunde"].Rows[0]["IBAN"].ToString();
                    client.Remarks = ds.Tables["Kunde"].Rows[0]["Melding"].ToString();

                    client.RecordEdited = System.DateTime.Now;

                    // A value of 0 from ROLibrary.NumericValue skips the lookup, so the client's
                    // post code stays unchanged.
                    int IntNo = TelreTia.Common.RemoteOrders.ROLibrary.NumericValue(ds.Tables["Kunde"].Rows[0]["PostStedNr"].ToString());
                    if (IntNo != 0)
                    {
                        try
                        {
                            // The Select filter compares the code as text. The loop re-checks
                            // equality, takes the first match and fetches its business object from
                            // m_PostCodes. Any lookup failure is swallowed, so the client is still
                            // written.
                            DataRow[] foundPC = m_PostCodes.TableValue.Select("PostCode = '" + IntNo.ToString() + "'");
                            foreach (DataRow foundRow in foundPC)
                            {
                                if (foundRow["PostCode"].ToString() == IntNo.ToString())
                                {
                                    client.PostCode = m_PostCodes["k" + foundRow["ID"].ToString()] as TelreTia.Common.BusinessObjects.PostCode;
                                    client.PostOffice = client.PostCode.PostOffice;
                                    break;
                                }
                            }
                        }
                        catch
                        {
                            //Exceptions - Do nothing.
                        }
                    }

                    // The client is saved before its file is moved, so a write failure sends the
                    // file through the Failed branch.
                    client.Write();

                    // If a file of that name was already archived today, a ddMMyyyyhhmmss stamp is
                    // appended so both are kept.
                    if (new FileInfo(diBuffer.FullName + "\\" + fi.Name).Exists) fi.MoveTo(diBuffer.FullName + "\\" + fi.Name + "." + System.DateTime.Now.ToString("ddMMyyyyhhmmss"));
                    else fi.MoveTo(diBuffer.FullName + "\\" + fi.Name);
                }
                catch (Exception ex)
                {
                    // The file leaves Kunde in either case, so a bad file is not retried.
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Calleren", "Error importing client", ex.ToString(), BOLibrary.CurrentDepartment, null, string.Empty);
                    DirectoryInfo diFailed = new DirectoryInfo(m_LocalWorkingPath + "\\Failed");
                    if (!diFailed.Exists) diFailed.Create();
                    if (new System.IO.FileInfo(diFailed.FullName + "\\" + fi.Name).Exists)
                        fi.MoveTo(diFailed.FullName + "\\" + fi.Name + "." + System.DateTime.Now.ToString("ddMMyyyyhhmmss"));
                    else fi.MoveTo(diFailed.FullName + "\\" + fi.Name);
                }
            }
        }

        /// <summary>
        /// Creates or updates one Project per file in the local Anlegg folder, under the client
        /// named by KundeNr. A missing client throws and sends the file to Failed, so clients must
        /// be imported first. Post codes are looked up in m_PostCodes as loaded by ProcessClients.
        /// </summary>
        void ProcessProjects()
        {
            System.IO.DirectoryInfo diIn = new System.IO.DirectoryInfo(m_LocalWorkingPath + "\\Anlegg");
            System.IO.DirectoryInfo diBuffer = new System.IO.DirectoryInfo(diIn.FullName.Replace("\\Anlegg", string.Empty) + "\\Succeded\\Anlegg\\" + System.DateTime.Now.ToString("yyyyMMdd"));
            if (!diBuffer.Exists) diBuffer.Create(); 
            System.IO.FileInfo[] fiArr = diIn.GetFiles("*" + InExtension);
            foreach (System.IO.FileInfo fi in fiArr)
            {
                try
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(fi.FullName);

                    GenericCollection clients = new GenericCollection("Clients");
                    // KundeNr must convert to Int64, otherwise the file goes to Failed.
                    clients.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND  RefNo = " + Convert.ToInt64(ds.Tables["Anlegg"].Rows[0]["KundeNr"]).ToString();
                    clients.ReadCollection();
                    if (clients.Count == 0) throw new Exception("Client not found!");
                    Client client = clients[0] as Client;

                    GenericCollection projects = new GenericCollection("Projects");
                    // A project is matched by AnleggsNr within that client only, so the same
                    // number may exist under other clients.
                    projects.Criteria = "RecordDeleted = 0 AND ClientID = " + client.ID.ToString() + " AND RefNo = " + Convert.ToInt64(ds.Tables["Anlegg"].Rows[0]["AnleggsNr"]).ToString();
                    projects.ReadCollection();
                    TelreTia.Common.BusinessObjects.Project project;

                    if (projects.Count == 0)
                    {
                        project = new TelreTia.Common.BusinessObjects.Project();
                        // A new project converts AnleggsNr to Int32 for its RefNo and is attached
                        // to the client found above.
                        project.RefNo = System.Convert.ToInt32(ds.Tables["Anlegg"].Rows[0]["AnleggsNr"]);
                        project.Client = client;
                    }
                    else project = projects[0] as TelreTia.Common.BusinessObjects.Project;

                    project.Name = ds.Tables["Anlegg"].Rows[0]["Navn"].ToString();
                    project.Address1 = ds.Tables["Sted"].Rows[0]["Adresse"].ToString();

                    // The post code comes from the Sted table, like the address. If m_PostCodes
                    // was never loaded, the lookup throws inside the try and the project is
                    // written with its post code unchanged.
                    int IntNo = TelreTia.Common.RemoteOrders.ROLibrary.NumericValue(ds.Tables["Sted"].Rows[0]["PostStedNr"].ToString());
                    if (IntNo != 0)
                    {
                        try
                        {
                            DataRow[] foundPC = m_PostCodes.TableValue.Select("PostCode = '" + IntNo.ToString() + "'");
                            foreach (DataRow foundRow in foundPC)
                            {
                                if (foundRow["PostCode"].ToString() == IntNo.ToString())
                                {
                                    project.PostCode = m_PostCodes["k" + foundRow["ID"].ToString()] as TelreTia.Common.BusinessObjects.PostCode;
                                    project.PostOffice = project.PostCode.PostOffice;
                                    break;
                                }
                            }
                        }
                        catch
                        {
                            //Exceptions - Do nothing.
                        }
                    }

                    project.Write();

                    // Archived like client files, with a ddMMyyyyhhmmss stamp when the name
                    // already exists today.
                    if (new System.IO.FileInfo(diBuffer.FullName + "\\" + fi.Name).Exists) fi.MoveTo(diBuffer.FullName + "\\" + fi.Name + "." + System.DateTime.Now.ToString("ddMMyyyyhhmmss"));
                    else fi.MoveTo(diBuffer.FullName + "\\" + fi.Name);
                }
                catch (Exception ex)
                {
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Calleren", "Error importing project", ex.ToString(), BOLibrary.CurrentDepartment, null, string.Empty);
                    DirectoryInfo diFailed = new DirectoryInfo(m_LocalWorkingPath + "\\Failed");
                    if (!diFailed.Exists) diFailed.Create();
                    if (new System.IO.FileInfo(diFailed.FullName + "\\" + fi.Name).Exists)
                        fi.MoveTo(diFailed.FullName + "\\" + fi.Name + "." + System.DateTime.Now.ToString("ddMMyyyyhhmmss"));
                    else fi.MoveTo(diFailed.FullName + "\\" + fi.Name);
                }
            }
        }

        /// <summary>
        /// Creates or updates one Product per file in the local Artikkel folder, keyed by
        /// ArtikkelNr in the current company. Only articles whose Statistikk is "1" are imported;
        /// the others are archived unchanged.
        /// </summary>
        void ProcessProducts()
        {
            System.IO.DirectoryInfo diIn = new System.IO.DirectoryInfo(m_LocalWorkingPath + "\\Artikkel");
            System.IO.DirectoryInfo diBuffer = new System.IO.DirectoryInfo(diIn.FullName.Replace("\\Artikkel", string.Empty) + "\\Succeded\\Artikkel\\" + System.DateTime.Now.ToString("yyyyMMdd"));
            if (!diBuffer.Exists) diBuffer.Create(); 
            System.IO.FileInfo[] fiArr = diIn.GetFiles("*" + InExtension);

            // Returns before loading groups and types when there is nothing to import.
            if (fiArr.GetUpperBound(0) < 0) return;

            m_ProductGroups = new GenericCollection("ProductGroups");
            m_ProductGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
            m_ProductGroups.ReadCollection();

            m_ProductTypes = new GenericCollection("ProductTypes");
            m_ProductTypes.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
            m_ProductTypes.ReadCollection();

            foreach (FileInfo fi in fiArr)
            {
                try
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(fi.FullName);

                    // Non-statistics articles are moved without the stamp check used below. If a
                    // file of the same name is already in today's folder, MoveTo throws and the
                    // catch sends the file to Failed.
                    if (ds.Tables["Artikkel"].Rows[0]["Statistikk"].ToString() != "1")
                    {
                        fi.MoveTo(diBuffer.FullName + "\\" + fi.Name);
                        continue;
                    }

                    GenericCollection products = new GenericCollection("Products");
                    products.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND RefNo = " + Convert.ToInt64(ds.Tables["Artikkel"].Rows[0]["ArtikkelNr"]).ToString();
                    products.ReadCollection();
                    TelreTia.Common.BusinessObjects.Product product = null;
                    // Matched by RefNo; when there are several matches the first one wins.
                    if (products.Count > 0) product = products[0] as TelreTia.Common.BusinessObjects.Product;
                    else product = new Product();

                    // The fields below are set on new and existing products alike. Every import
                    // therefore overwrites Direction, company, calc formula, VAT of 25 percent,
                    // group, type and unit.
                    product.Direction = 3;
                    product.RefNo = Convert.ToInt32(ds.Tables["Artikkel"].Rows[0]["ArtikkelNr"].ToString());
                    product.Name = ds.Tables["Artikkel"].Rows[0]["Navn"].ToString();
                    product.Company = BOLibrary.CurrentCompany;
                    product.CalcFormulaId = 0;
                    product.VATPercent = 25;

                    // Every imported product gets the first group and the first type of the
                    // company.
                    product.ProductGroup = m_ProductGroups[0] as TelreTia.Common.BusinessObjects.ProductGroup;
                    product.ProductType = m_ProductTypes[0] as TelreTia.Common.BusinessObjects.ProductType;

                    // Unit text containing stk, in any letter case, selects UnitID 6, and any
                    // other text selects 2. A missing Enhet column throws.
                    if (ds.Tables["Artikkel"].Rows[0]["Enhet"].ToString().ToString().ToLower().Contains("stk"))
                        product["UnitID"].Value = 6;
                    else
                        product["UnitID"].Value = 2;

                    product.Write();

                    if (new System.IO.FileInfo(diBuffer.FullName + "\\" + fi.Name).Exists) fi.MoveTo(diBuffer.FullName + "\\" + fi.Name + "." + System.DateTime.Now.ToString("ddMMyyyyhhmmss"));
                    else fi.MoveTo(diBuffer.FullName + "\\" + fi.Name);
                }
                catch (Exception ex)
                {
                    // The file is moved out of Artikkel either way, so it is not retried.
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Calleren", "Error importing product", ex.ToString(), BOLibrary.CurrentDepartment, null, string.Empty);
                    DirectoryInfo diFailed = new DirectoryInfo(m_LocalWorkingPath + "\\Failed");
                    if (!diFailed.Exists) diFailed.Create();
                    if (new System.IO.FileInfo(diFailed.FullName + "\\" + fi.Name).Exists)
                        fi.MoveTo(diFailed.FullName + "\\" + fi.Name + "." + System.DateTime.Now.ToString("ddMMyyyyhhmmss"));
                    else fi.MoveTo(diFailed.FullName + "\\" + fi.Name);
                }
            }
        }

        /// <summary>
        /// Imports each file in the Buffer folder as one ExternalOrder. The field queue is filled
        /// from the XML, written by WriteToDatabase, then cleared and rebuilt, so no value carries
        /// over to the next file. lock (Fields) covers only the try statement. OnNewRemoteOrders
        /// runs after the lock is released, and only when at least one file succeeded.
        /// </summary>
        public override void ReadRemoteOrders()
		{
            bool ordersRead = false;
            TextReader reader = null;
            lock (Fields)
            try
            {
                Thread.Sleep(100);
                DirectoryInfo diFolder = new DirectoryInfo(m_LocalWorkingPath + "\\Buffer");
                if (!diFolder.Exists) diFolder.Create();
                DirectoryInfo failedFolder = new DirectoryInfo(m_LocalWorkingPath + "\\Failed");
                if (!failedFolder.Exists) failedFolder.Create();
                // Replacing \Buffer yields the local root, so successful files land in
                // Succeded\In\yyyyMMdd beside Buffer.
                DirectoryInfo diBuffer = new DirectoryInfo(diFolder.FullName.Replace("\\Buffer", string.Empty) + "\\Succeded\\In\\" + System.DateTime.Now.ToString("yyyyMMdd"));
                if (!diBuffer.Exists) diBuffer.Create();

                // Clearing and rebuilding gives the first file a fresh set of empty fields.
                Fields.Clear();
                BuildFields();

                System.IO.FileInfo[] fiArr = diFolder.GetFiles("*" + InExtension);

                foreach (System.IO.FileInfo fi in fiArr)
                {
                    try
                    {
                        DataSet ds = new DataSet();
                        ds.ReadXml(fi.FullName);

                        // LøpeNr is stored in OrderComments, and ProcessInput copies it back from
                        // there. LineNo is always 1, because each file is stored as a single order
                        // line.
                        this[RemoteOrderFields.OrderComments].FieldValue = ds.Tables["OrdreHode"].Rows[0]["LøpeNr"].ToString();
                        this[RemoteOrderFields.OrderNo].FieldValue = ds.Tables["OrdreHode"].Rows[0]["OrdreNr"].ToString();
                        this[RemoteOrderFields.LineNo].FieldValue = "1";
                        this[RemoteOrderFields.DeliveryDate].FieldValue = ds.Tables["OrdreHode"].Rows[0]["LasteDato"].ToString();
                        // Vehicle and driver come from the first Distanse row. A missing Distanse
                        // table throws and sends the file to Failed.
                        this[RemoteOrderFields.VehicleRegNo].FieldValue = ds.Tables["Distanse"].Rows[0]["BilNr"].ToString();
                        this[RemoteOrderFields.DriverName].FieldValue = ds.Tables["Distanse"].Rows[0]["SjåførNr"].ToString();
                        this[RemoteOrderFields.ClientRefNo].FieldValue = ds.Tables["OrdreHode"].Rows[0]["KundeNr"].ToString();
                        this[RemoteOrderFields.ClientName].FieldValue = ds.Tables["OrdreHode"].Rows[0]["KundeNavn"].ToString();
                        this[RemoteOrderFields.ClientAddress1].FieldValue = ds.Tables["OrdreHode"].Rows[0]["Adresse1"].ToString();
                        this[RemoteOrderFields.ClientPostNo].FieldValue = ds.Tables["OrdreHode"].Rows[0]["PostStedNr"].ToString();
                        this[RemoteOrderFields.ClientPostOffice].FieldValue = ds.Tables["OrdreHode"].Rows[0]["PostStedNavn"].ToString();
                        this[RemoteOrderFields.ClientProjectRefNo].FieldValue = ds.Tables["OrdreHode"].Rows[0]["AnleggsNr"].ToString();
                        this[RemoteOrderFields.ClientProjectName].FieldValue = ds.Tables["OrdreHode"].Rows[0]["AnleggsNavn"].ToString();
                        // The ContainerRefNo, ContainerType and ContainerDescription slots carry
                        // OrdreBehandling, DeresRef and VårRef. ProcessOtherInputFields later
                        // turns the OrdreBehandling code into a label.
                        this[RemoteOrderFields.ContainerRefNo].FieldValue = ds.Tables["OrdreHode"].Rows[0]["OrdreBehandling"].ToString();
                        this[RemoteOrderFields.ContainerType].FieldValue = ds.Tables["OrdreHode"].Rows[0]["DeresRef"].ToString();
                        this[RemoteOrderFields.ContainerDescription].FieldValue = ds.Tables["OrdreHode"].Rows[0]["VårRef"].ToString();
                        this[RemoteOrderFields.LineComments].FieldValue = ds.Tables["OrdreHode"].Rows[0]["Tekst3"].ToString();
                        // Only the first Gods row is read.
                        this[RemoteOrderFields.ProductRefNo].FieldValue = ds.Tables["Gods"].Rows[0]["GodsSlag"].ToString();
                        this[RemoteOrderFields.ProductName].FieldValue = ds.Tables["Gods"].Rows[0]["Beskrivelse"].ToString();

                        // Built in its own try, so a missing optional table loses only this field;
                        // the error is logged and the order is still written. If the expression
                        // throws, nothing is assigned and the field stays empty. The result is 16
                        // semicolon-separated positions plus a trailing semicolon. Positions 5 and
                        // 6 hold the FeltNr of the first two Melding rows, while 14 and 15 hold
                        // the Tekst of the rows whose FeltNr is 11 and 12.
                        try
                        {
                            /* GroupOrderComments
                             * Indeks 0 = Ordrehode/Operatør
                             * Indeks 1 = Ordrehode/AvtaleNr
                             * Indeks 2 = ContainerId/ContainerNr
                             * Indeks 3 = BilGods/Navn
                             * Indeks 4 = Gods/Tekst3
                             * Indeks 5 = Melding FeltNr 0
                             * Indeks 6 = Melding FeltNr 1
                             * Indeks 7 = Ordrehode/VårRef
                             * Indeks 8 = Ordrehode/DeresRef
                             * Indeks 9 = 
                             * Indeks 10 = 
                             * Indeks 11 = Ordrehode/FraGateNavn + Ordrehode/FraGateNr
                             * Indeks 12 = Ordrehode/FraPostStedNr + Ordrehode/FraPostStedNavn
                             * Indeks 13 = ContainerId/ContainerNr 1
                             * Indeks 14 = Melding FeltNr 11
                             * Indeks 15 = Melding FeltNr 12 - Notat i Unitrans
                             */
                            this[RemoteOrderFields.GroupOrderComments].FieldValue = ds.Tables["OrdreHode"].Rows[0]["Operatør"].ToString() + ";"
                                + ds.Tables["OrdreHode"].Rows[0]["AvtaleNr"].ToString() + ";"
                                + (ds.Tables["ContainerId"] != null ? ds.Tables["ContainerId"].Rows[0]["ContainerNr"].ToString() : string.Empty) + ";"
                                + ds.Tables["BilGods"].Rows[0]["Navn"].ToString() + ";"
                                + (ds.Tables["Gods"].Columns.Contains("Tekst3") ? ds.Tables["Gods"].Rows[0]["Tekst3"].ToString() : string.Empty) + ";"
                                + (ds.Tables["Melding"] != null ? ds.Tables["Melding"].Rows[0]["FeltNr"].ToString() : string.Empty) + ";"
                                + ((ds.Tables["Melding"] != null && ds.Tables["Melding"].Rows.Count > 1) ? ds.Tables["Melding"].Rows[1]["FeltNr"].ToString() : string.Empty) + ";"
                                + ds.Tables["OrdreHode"].Rows[0]["VårRef"].ToString() + ";"
                                + ds.Tables["OrdreHode"].Rows[0]["DeresRef"].ToString() + ";;;"
                                + ds.Tables["OrdreHode"].Rows[0]["FraGateNavn"].ToString() + " " + ds.Tables["OrdreHode"].Rows[0]["FraGateNr"].ToString() + ";"
                                + ds.Tables["OrdreHode"].Rows[0]["FraPostStedNr"].ToString() + " " + ds.Tables["OrdreHode"].Rows[0]["FraPostStedNavn"].ToString() + ";"
                                + ((ds.Tables["ContainerId"] != null && ds.Tables["ContainerId"].Rows.Count > 1) ? ds.Tables["ContainerId"].Rows[1]["ContainerNr"].ToString() : string.Empty) + ";"
                                + GetExternalField(ds.Tables["Melding"], "FeltNr", "11") + ";"
                                + GetExternalField(ds.Tables["Melding"], "FeltNr", "12") + ";";
                        }
                        catch (Exception ex)
                        {
                            // The file name is included so the faulty file can be found.
                            ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Unitrans", "Error reading receipt fields from " + fi.Name, ex.ToString(), BOLibrary.CurrentDepartment, null, string.Empty);
                        }

                        // Writes the filled fields as a new ExternalOrder unless the same order
                        // line was already processed.
                        WriteToDatabase();

                        // Rebuilding right after the write gives the next file empty fields.
                        Fields.Clear();
                        BuildFields();

                        // Set on each success, but OnNewRemoteOrders still fires only once per
                        // call.
                        ordersRead = true;

                        // Archived with a ddMMyyyyhhmmss stamp when a file of that name is already
                        // in today's folder.
                        if (new FileInfo(diBuffer.FullName + "\\" + fi.Name).Exists) fi.MoveTo(diBuffer.FullName + "\\" + fi.Name + "." + System.DateTime.Now.ToString("ddMMyyyyhhmmss"));
                        else fi.MoveTo(diBuffer.FullName + "\\" + fi.Name);
                    }
                    catch (Exception ex)
                    {
                        if (reader != null)
                        {
                            reader.Close();
                            reader.Dispose();
                        }

                        // Resets the fields, so the half-filled values of the failed file never
                        // reach the next one.
                        Fields.Clear();
                        BuildFields();

                        ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Unitrans", "Error importing file " + fi.Name, ex.ToString(), BOLibrary.CurrentDepartment, null, string.Empty);
                        // Files with _out in the extension stay in Buffer instead of moving to
                        // Failed.
                        if (fi.Extension.ToLower().Contains("_out"))
                            /* Do nothing. This only happens when files have already been moved but task is started again and files are still needed */
                            continue;

                        // Moves the failed file to Failed, stamped when a file of that name
                        // already exists there.
                        if (new System.IO.FileInfo(failedFolder.FullName + "\\" + fi.Name).Exists) fi.MoveTo(failedFolder.FullName + "\\" + fi.Name + "." + System.DateTime.Now.ToString("ddMMyyyyhhmmss"));
                        else fi.MoveTo(failedFolder.FullName + "\\" + fi.Name);
                    }
                }
            }
            catch(Exception)
			{
				
			}
            finally
            {
                // Always leaves an empty field set behind, including after an error that escapes
                // the per-file handler. Such errors are swallowed by the empty catch above.
                Fields.Clear();
                BuildFields();
            }

            if (ordersRead) OnNewRemoteOrders();
		}
        /// <summary>
        /// Returns the Tekst of the first row whose fieldName column equals fieldValue as text. It
        /// returns empty when the table is null or nothing matches. For example, Melding rows with
        /// FeltNr 0, 11 and 12 and a fieldValue of "11" return the second row's Tekst. A table
        /// without the named column throws, and the caller's try catches that.
        /// </summary>
        private string GetExternalField(DataTable notes, string fieldName, string fieldValue)
        {
            if (notes == null) return string.Empty;

            foreach (DataRow dr in notes.Rows)
            {
                if (dr[fieldName].ToString() == fieldValue)
                    return dr["Tekst"].ToString();
            }
            return string.Empty;
        }

		/// <summary>
		/// Sets the extensions that every folder scan in this class depends on. It then enqueues
		/// the fields in a fixed order, each with its width and left padding. ReadRemoteOrders
		/// calls this after every Fields.Clear. LineNo pads with '0', and GroupOrderComments allows
		/// 2048 characters for its joined string.
		/// </summary>
		protected override void BuildFields()
		{
			InExtension = ".XML";
			OutExtension = ".XML_OUT";

			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderComments, 9, PadDirection.PadLeft)); //LøpeNr
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderNo, 9, PadDirection.PadLeft)); //OrdreNr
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
			
			Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineComments, 30, PadDirection.PadLeft));

            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductRefNo, 20, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductName, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.NetWeight, 10, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DateOut, 8, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TimeOut, 8, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.GroupOrderComments, 2048, PadDirection.PadLeft));
        }

		/// <summary>
		/// Finds a pending ExternalOrder for the given group, order and optional line number.
		/// Pending means Processed below 2, not deleted, status N and info 1, and either no company
		/// or the current department's company. The first match is copied into the fields, marked
		/// IsProcessed, written, and listeners are notified. Without a match the method returns
		/// null and changes nothing.
		/// </summary>
		protected override TelreTia.Common.BusinessObjects.ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
		{
			GenericCollection externalOrders = new GenericCollection("ExternalOrders");
			// Every input goes through EscapeSql because it is concatenated into the filter. An
			// empty line number drops that condition.
			externalOrders.Criteria = "GroupOrderNo = '" + EscapeSql(remoteOrderGroupNumber) +
                "' AND Processed < 2 AND RecordDeleted = 0 AND OrderNo = '" + EscapeSql(remoteOrderNumber) + "'" +
				(string.IsNullOrEmpty(remoteOrderLineNumber) ? string.Empty : " AND OrderLineNo = '" + EscapeSql(remoteOrderLineNumber) + "'") +
				" AND RecordStatus = 'N' AND RecordInfo = '1'";
			// Rows without a CompanyID are accepted for any company.
			externalOrders.Criteria += " AND (CompanyID IS NULL OR CompanyID = " + TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment.Company.ID.ToString() + ")";
			externalOrders.ReadCollection();

			ExternalOrder externalOrder = null;
			if (externalOrders.Count > 0) externalOrder = externalOrders[0] as ExternalOrder;
			else return null;

            this[RemoteOrderFields.RecordStatus].FieldValue = externalOrder.RecordStatus;
            this[RemoteOrderFields.RecordInfo].FieldValue = externalOrder.RecordInfo;
            this[RemoteOrderFields.OrderComments].FieldValue = externalOrder.OrderComments;
            this[RemoteOrderFields.OrderNo].FieldValue = externalOrder.OrderNo;
            this[RemoteOrderFields.LineNo].FieldValue = externalOrder.LineNo;
            this[RemoteOrderFields.ClientRefNo].FieldValue = externalOrder.ClientRefNo.ToString();
            this[RemoteOrderFields.ClientName].FieldValue = externalOrder.ClientName;
            // A ClientAddress1 of "?" is passed on as empty.
            this[RemoteOrderFields.ClientAddress1].FieldValue = externalOrder.ClientAddress1 != "?" ? externalOrder.ClientAddress1 : string.Empty;
            // A project RefNo of 0 or less leaves that field untouched.
            if (externalOrder.ClientProjectRefNo > 0) this[RemoteOrderFields.ClientProjectRefNo].FieldValue = externalOrder.ClientProjectRefNo.ToString();
            this[RemoteOrderFields.ClientProjectName].FieldValue = externalOrder.ClientProjectName;
            // Reverses the mapping in WriteToDatabase: TrailerNo, ChamberNo and Transport go back
            // into the three container fields.
            this[RemoteOrderFields.ContainerRefNo].FieldValue = externalOrder.TrailerNo;
            this[RemoteOrderFields.ContainerType].FieldValue = externalOrder.ChamberNo;
            this[RemoteOrderFields.ContainerDescription].FieldValue = externalOrder.Transport;
            this[RemoteOrderFields.LineComments].FieldValue = externalOrder.LineComments;
            this[RemoteOrderFields.ProductRefNo].FieldValue = externalOrder.ProductRefNo.ToString();
            this[RemoteOrderFields.ProductName].FieldValue = externalOrder.ProductName.ToString();
            this[RemoteOrderFields.VehicleRegNo].FieldValue = externalOrder.VehicleRegNo.ToString();
            this[RemoteOrderFields.DriverName].FieldValue = externalOrder.DriverName.ToString();
            this[RemoteOrderFields.ClientPostNo].FieldValue = externalOrder.ClientPostNo;
            this[RemoteOrderFields.ClientPostOffice].FieldValue = externalOrder.ClientPostOffice;
            this[RemoteOrderFields.GroupOrderComments].FieldValue = externalOrder.GroupOrderComments;
            // The order is marked and saved before listeners are notified.
            externalOrder.Processed = ProcessStates.IsProcessed;
            externalOrder.Write();

            OnNewRemoteOrders();

            return externalOrder;
        }

        /// <summary>
        /// Outgoing data is produced by EndWeighing, so this override does nothing.
        /// </summary>
        protected override void ProcessOutput()
        {
            return;
        }

        /// <summary>
        /// Finds or creates the vehicle named by VehicleRegNo, and attaches it to Order when
        /// Order's vehicle is still new. An empty value or "0" means no vehicle. Registration
        /// numbers are matched with spaces and hyphens removed on both sides, so "AB 12-345"
        /// matches a stored "AB12-345".
        /// </summary>
        protected override void ProcessVehicle()
        {
			if (this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed == "0" | String.IsNullOrEmpty(this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed)) return;

            GenericCollection vehicles = new GenericCollection("Vehicles");
			vehicles.Criteria = "RecordDeleted = 0 AND CompanyID = " + Order.Department.Company.ID.ToString() +
				" AND replace(replace(regno, ' ', ''), '-', '') = '" + EscapeSql(this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed.Replace(" ", "").Replace("-", "")) + "'";
			vehicles.ReadCollection();

			TelreTia.Common.BusinessObjects.Vehicle vehicle = null;
			if (vehicles.Count > 0) vehicle = (TelreTia.Common.BusinessObjects.Vehicle)vehicles[0];
			else
			{
				vehicle = new TelreTia.Common.BusinessObjects.Vehicle();
				// A new vehicle takes the next Vehicles RefNo for the company before the second
				// empty check. It is put in the current company and in vehicle group 1.
				vehicle.RefNo = (int)DBEngine.Engine.GetNextRefNo("Vehicles", Order.Department.Company.ID);
				if(String.IsNullOrEmpty(this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed) | (this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed == "0")) return;
				vehicle.RegNo = this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed;
				vehicle.Company = TelreTia.Common.BusinessObjects.BOLibrary.CurrentCompany;
				VehicleGroup vg = new VehicleGroup();
				vg.Read(1);
				vehicle.VehicleGroup = vg;
			}

			// Existing vehicles are written again as well.
			vehicle.Write();

			// An order that already has a saved vehicle keeps it.
			if (Order != null && Order.Vehicle.IsNew) Order.Vehicle = vehicle;
		}

		/// <summary>
		/// Copies the container and comment fields into the order's Custom1 to Custom5. Custom1
		/// gets a fixed label for the codes 11, 12, 13, 18 and 19 found in ContainerRefNo. Any
		/// other code leaves Custom1 unchanged.
		/// </summary>
		protected override void ProcessOtherInputFields(TelreTia.Common.BusinessObjects.Order order)
		{
			switch (this[RemoteOrderFields.ContainerRefNo].FieldValueTrimmed)
			{
				case "11":
					order.Custom1 = "Tømming";
					break;
				case "12":
					order.Custom1 = "Bytte";
					break;
				case "13":
					order.Custom1 = "Innhenting";
					break;
				case "18":
					order.Custom1 = "Ekstra tømming";
					break;
				case "19":
					order.Custom1 = "Abonnement";
					break;
			}
			// Custom2 to Custom4 receive what ReadRemoteOrders took from DeresRef, VårRef and
			// Tekst3. Custom5 receives the semicolon-joined string.
			order.Custom2 = this[RemoteOrderFields.ContainerType].FieldValueTrimmed; //ContainerType
			order.Custom3 = this[RemoteOrderFields.ContainerDescription].FieldValueTrimmed; //ContainerDescription
			order.Custom4 = this[RemoteOrderFields.LineComments].FieldValueTrimmed; //LineComments
			order.Custom5 = this[RemoteOrderFields.GroupOrderComments].FieldValueTrimmed; //GroupOrderComments
		}

		/// <summary>
		/// Builds the outgoing XML file for a finished or deleted weighing and updates the linked
		/// external order. directImport means the order came from a saved external order that has
		/// an OrderNo. It returns false without a file when direct saving is off, the order is
		/// unfinished, cash weighings are excluded, selective export rejects the client or first
		/// product, or a manual order is already in balancing mode. It also returns false on a
		/// build error, and true once the file and state are saved.
		/// </summary>
		public override Boolean EndWeighing(TelreTia.Common.BusinessObjects.Order order)
		{
			// Reloads the order, so the checks below see its stored state.
			order.Reload();

			Boolean directImport = (!order.ExternalOrder.IsNew & !String.IsNullOrEmpty(order.ExternalOrder.OrderNo));

            // With direct saving disabled and no selective export, no file is written. A linked
            // external order is set to IsNotProcessed when the weighing was deleted, and to
            // IsClosed otherwise.
            if (!ExportOnlySelected & m_DontExportDirectly)
            {
                if (directImport)
                {
                    if (order.IsDeleted) order.ExternalOrder.Processed = ProcessStates.IsNotProcessed;
                    else order.ExternalOrder.Processed = ProcessStates.IsClosed;
                    order.ExternalOrder.Write();
                }
                return false;
            }
            else if (order.Finish_DateTime == DateTime.MinValue) return false;
			else if (order.Payment & !ExportCashWeighings) return false;
			else if (ExportOnlySelected && (!order.Client.Exportable || !order.Lines[0].Product.Exportable)) return false;
			else
			{
				try
				{
					// A manual order whose external order is already in IsClosedBalancingMode is
					// not exported again.
					if (!directImport & order.ExternalOrder.Processed == ProcessStates.IsClosedBalancingMode)
						return false;

					// OrderNo must convert to Int32, otherwise the catch below handles the
					// failure. For example, OrderNo "4711" gives U000004711.XML_OUT, and a manual
					// order with DepRunningNo 123 gives V000000123.XML_OUT.
					String filePath = m_LocalWorkingPath + "\\" +
						(directImport ? "U" : "V") + 
						(!directImport ? order.DepRunningNo.ToString("000000000") : Convert.ToInt32(order.ExternalOrder.OrderNo).ToString("000000000")) + 
						OutExtension;

                    // A name clash inserts today's date before the extension, as in V000000123 -
                    // yyyyMMdd.XML_OUT.
                    if (new System.IO.FileInfo(filePath).Exists) filePath = filePath.Replace(OutExtension, " - " + System.DateTime.Now.ToString("yyyyMMdd") + OutExtension);

					// Written in Windows code page 1252, which covers letters such as ø in the
					// element names.
					XmlTextWriter tw = new XmlTextWriter(filePath, System.Text.Encoding.GetEncoding(1252));
					tw.Formatting = Formatting.Indented;
					
					tw.WriteStartDocument();
					tw.WriteStartElement("Ordre");

					tw.WriteStartElement("Identifisering");
                    // True once any line has an ExportedID; the line loops below set that on every
                    // export.
                    bool isSecondSend = order.Lines.ToList<OrderLine>().FirstOrDefault(l => l.ExportedID != DateTime.MinValue)!=null;
					// TransaksjonsType is 103 for deleted orders, and 101 for direct imports and
					// for repeat sends of manual orders. A manual order's first send gets 100.
					if (order.IsDeleted) tw.WriteElementString("TransaksjonsType", "103");
                    else if (directImport) tw.WriteElementString("TransaksjonsType", "101");
                    else tw.WriteElementString("TransaksjonsType", isSecondSend ? "101" : "100");
					
					tw.WriteElementString("Sender", "TelreTia");
					tw.WriteEndElement();
					tw.Flush();

					tw.WriteStartElement("OrdreHode");

					// Deleted orders get only the OrdreNr in OrdreHode. Other orders get the
					// operator, FraktBrevNr from DepRunningNo, the fixed status 58 and a date.
					if (!order.IsDeleted)
					{
						//Operatør
						tw.WriteElementString("Operatør", "TelreTia");
						if (directImport)
						{
							//OrdreNr
							tw.WriteElementString("OrdreNr", order.ExternalOrder.OrderNo);
						}
						tw.WriteElementString("FraktBrevNr", order.DepRunningNo.ToString());
						tw.WriteElementString("OrdreStatus", "58");

						//Date and Time
						DateTime d = order.DeliveryDate > DateTime.MinValue ? order.DeliveryDate : order.S2_Datetime;
						// The date is DeliveryDate when set, otherwise S2_Datetime. Manual orders
						// send client number and name plus LasteDato and LasteTid. Direct imports
						// send LosseDato and LosseTid instead, so a time of 14:05:09 becomes
						// 140509 in either case.
						if (!directImport)
						{
							//KundeNr
							tw.WriteElementString("KundeNr", order.ClientRefNo.ToString());
							//KundeNavn
							tw.WriteElementString("KundeNavn", order.ClientName);
							//LasteDato
							tw.WriteElementString("LasteDato", d.ToString("yyyyMMdd"));
							//LasteTid
							tw.WriteElementString("LasteTid", d.ToString("HHmmss"));
						}
						else
						{
							//LosseDato
							tw.WriteElementString("LosseDato", d.ToString("yyyyMMdd"));
							//LosseTid
							tw.WriteElementString("LosseTid", d.ToString("HHmmss"));
						}
					}
					else tw.WriteElementString("OrdreNr", order.ExternalOrder.OrderNo);

					tw.WriteEndElement();

					// Lines are written for every non-deleted order that gets this far.
					if (!order.IsDeleted && (directImport | (!directImport & !(order.ExternalOrder.Processed == ProcessStates.IsClosedBalancingMode))))
                    {
                        int itemCount = 0;
                        string itemNumber = string.Empty;
                        for (int i = 0; i < order.Lines.Count; i++)
                        {
                            OrderLine ol = order.Lines[i];
                            if (ol.Product.Category != ProductCategory.Normal) continue;
                            if (i == 0)
                            {
                                itemCount = 1;
                                itemNumber = itemCount.ToString();
                            }
                            else if (ol.ExportedID != DateTime.MinValue)
                            {
                                itemCount++;
                                itemNumber = itemCount.ToString();
                            }
                            else itemNumber = string.Empty; //LinjeNr
                            tw.WriteStartElement("Gods");
                            tw.WriteElementString("LinjeNr", itemNumber);
                            tw.WriteElementString("GodsSlag", ol.ProductRefNo.ToString());
                            // Vekt is Net when the unit category is 0 and there is no calc
                            // formula, otherwise M3stk. It is formatted with two decimals and a
                            // comma, so 1234.5 gives 1234,50. When the current culture already
                            // uses a comma, the Replace changes nothing.
                            if (order.IsDeleted & directImport) tw.WriteElementString("Vekt", "0,00");
                            else tw.WriteElementString("Vekt", ol.Product.Unit.Category == 0 && ol.CalcFormula == 0 ? ol.Net.ToString("#####0.00").Replace(".", ",").Replace(" ", "") : ol.M3stk.ToString("#####0.00").Replace(".", ",").Replace(" ", ""));
                            tw.WriteEndElement();
                            // Stamped right after writing, so later lines in this loop are not yet
                            // marked when their LinjeNr is chosen.
                            ol.ExportedID = System.DateTime.Now;
                        }
                        // The second loop writes every non-Normal line as BilGods, with an empty
                        // LinjeNr and the same amount rule under Mengde.
                        for (int i = 0; i < order.Lines.Count; i++)
                        {
                            OrderLine ol = order.Lines[i];
                            if (ol.Product.Category == ProductCategory.Normal)
                                continue;

                            tw.WriteStartElement("BilGods");
                            tw.WriteElementString("LinjeNr", string.Empty);
                            tw.WriteElementString("ArtikkelNr", ol.ProductRefNo.ToString());
                            if (order.IsDeleted & directImport) tw.WriteElementString("Mengde", "0,00");
                            else tw.WriteElementString("Mengde", ol.Product.Unit.Category == 0 && ol.CalcFormula == 0 ? ol.Net.ToString("#####0.00").Replace(".", ",").Replace(" ", "") : ol.M3stk.ToString("#####0.00").Replace(".", ",").Replace(" ", ""));
                            tw.WriteEndElement();
                        }
                        // Stamps all lines, BilGods lines included, so the next send counts as a
                        // repeat.
                        for (int i = 0; i < order.Lines.Count; i++) order.Lines[i].ExportedID = System.DateTime.Now;
                    }

                    // Notes are sent as a Melding element, with FeltNr taken from m_Melding and
                    // the text prefixed with a fixed label.
                    if (!String.IsNullOrEmpty(order.Notes) & !order.IsDeleted)
					{
						//Write Note (aka Melding from remote)
						tw.WriteStartElement("Melding");
						//FeltNr
						tw.WriteElementString("FeltNr", m_Melding);
						//Tekst
						tw.WriteElementString("Tekst", "Notat fra vekt: " + order.Notes);
						tw.WriteEndElement();
					}

                    // Both settings are read per department, and the Objekter element is added
                    // only when both are set and the order is not deleted. The name is the
                    // department RefNo in four digits followed by DepRunningNo in eight. For
                    // example, department 7 and number 123 give 000700000123, and the URL is
                    // pdfPath\000700000123.pdf.
                    string pdfPath = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("PDFTicketsPath", string.Empty, null, order.Department, null, null).Value;
                    string secondTicketTemplate = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("SecondTicketTemplate", string.Empty, null, order.Department, null, null).Value;
                    if (!order.IsDeleted && !string.IsNullOrEmpty(pdfPath) && !string.IsNullOrEmpty(secondTicketTemplate))
                    {
                        tw.WriteStartElement("Objekter");
                        tw.WriteElementString("ObjektNavn", order.Department.RefNo.ToString("0000") + order.DepRunningNo.ToString("00000000"));
                        tw.WriteElementString("ObjektUrl", pdfPath + "\\" + order.Department.RefNo.ToString("0000") + order.DepRunningNo.ToString("00000000") + ".pdf");
                        tw.WriteElementString("ArkivMappe", "Fraktbrev");
                        tw.WriteEndElement();
                    }

					// Closes the Ordre root element before the file is flushed and closed.
					tw.WriteEndElement();
					tw.Flush();
					tw.Close();

					// After a successful write, a direct import moves its external order to
					// IsClosedBalancingMode, or back to IsNotProcessed when the weighing was
					// deleted.
					if (directImport)
					{
						if (order.IsDeleted) order.ExternalOrder.Processed = ProcessStates.IsNotProcessed;
						else order.ExternalOrder.Processed = ProcessStates.IsClosedBalancingMode;
						order.ExternalOrder.Write();
					}
                    // Saves the ExportedID stamps set above.
                    order.Write();
                    OnNewRemoteOrders();

					// Keeps a copy of the outgoing file in Succeded\Out\yyyyMMdd and ignores any
					// copy error. The original stays in the local folder for
					// TransferExternalOrders.
					try
					{
						DirectoryInfo diFolder = new DirectoryInfo(m_LocalWorkingPath + "\\Buffer");
						DirectoryInfo diBuffer = new DirectoryInfo(diFolder.FullName.Replace("\\Buffer", string.Empty) + "\\Succeded\\Out\\" + System.DateTime.Now.ToString("yyyyMMdd"));
						if (!diBuffer.Exists) diBuffer.Create();
                        // Stripping the local root leaves \name, so the copy keeps the file name.
                        // An existing copy gets a ddMMyyyyhhmmss suffix.
                        if (new System.IO.FileInfo(diBuffer.FullName + filePath.Replace(m_LocalWorkingPath, string.Empty)).Exists) System.IO.File.Copy(filePath, diBuffer.FullName + filePath.Replace(m_LocalWorkingPath, string.Empty) + "." + System.DateTime.Now.ToString("ddMMyyyyhhmmss"));
                        else System.IO.File.Copy(filePath, diBuffer.FullName + filePath.Replace(m_LocalWorkingPath, string.Empty));
					}
					catch
					{ }
				}
				catch(Exception ex)
				{
                    // A failure while building the file is logged by message only. A direct
                    // import's external order is returned to IsClosed, and listeners are notified
                    // before the method returns false.
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Unitrans", "Error creating file", ex.Message, BOLibrary.CurrentDepartment, order, string.Empty);
					if (directImport)
					{
						order.ExternalOrder.Processed = ProcessStates.IsClosed;
						order.ExternalOrder.Write();
					}
					OnNewRemoteOrders();
					return false;
				}
				finally
				{
					// Runs on every path through the try, including the early return for balancing
					// mode. An external order without an OrderNo is reassigned to the order and
					// the order is written. Errors here are ignored.
					try
					{
						if (String.IsNullOrEmpty(order.ExternalOrder.OrderNo))
						{
							order.ExternalOrder = order.ExternalOrder;
							order.Write();
						}
					}
					catch { }
				}
			}

			// Reached only after the file was written and all states were saved.
			return true;
		}

		/// <summary>
		/// Deletion goes through the same export path; EndWeighing reads IsDeleted to choose the
		/// deletion transaction and the status changes.
		/// </summary>
		public override Boolean WeighingDeleted(TelreTia.Common.BusinessObjects.Order order)
		{
			return EndWeighing(order);
        }

        /// <summary>
        /// Stops the timer and detaches the handler, so no new ticks reach this instance. A tick
        /// already running is not waited for.
        /// </summary>
        public override void Dispose()
        {
            m_NewFileTimer.Stop();
            m_NewFileTimer.Elapsed -= new ElapsedEventHandler(NewFileTimer_Elapsed);
        }
        #endregion

        #region Auxiliary methods
        /// <summary>
        /// Turns the current field values into a new ExternalOrder with status N and info 1. Before
        /// saving, every not-yet-processed row with the same GroupOrderNo is flagged deleted, so a
        /// re-sent order replaces its pending copy. The new row is written only if no non-deleted
        /// row with the same OrderNo and line has a Processed value other than 0.
        /// </summary>
        void WriteToDatabase()
		{
			
			ExternalOrder newOrder = new ExternalOrder();

			newOrder.RecordStatus = "N";
			newOrder.RecordInfo = "1";
			newOrder.OrderComments = this[RemoteOrderFields.OrderComments].FieldValueTrimmed;
            // Group and order number get the same value here; ProcessInput filters on both.
            newOrder.GroupOrderNo = newOrder.OrderNo = this[RemoteOrderFields.OrderNo].FieldValueTrimmed;
			newOrder.LineNo = this[RemoteOrderFields.LineNo].FieldValueTrimmed;
            // Falls back to the order number when the line number is empty.
            if (string.IsNullOrEmpty(newOrder.LineNo)) newOrder.LineNo = newOrder.OrderNo;
            // The numeric fields are set only when ROLibrary.NumericValue gives a non-zero value;
            // otherwise they keep the ExternalOrder defaults.
            if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed) != 0) newOrder.ClientRefNo = Convert.ToInt32(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed);
			// Name, address and project name are cut to 30 characters by TrimTo.
			newOrder.ClientName = TrimTo(this[RemoteOrderFields.ClientName].FieldValueTrimmed, 30);
			newOrder.ClientAddress1 = TrimTo(this[RemoteOrderFields.ClientAddress1].FieldValueTrimmed, 30);
			newOrder.ClientPostNo = this[RemoteOrderFields.ClientPostNo].FieldValueTrimmed;
			newOrder.ClientPostOffice = this[RemoteOrderFields.ClientPostOffice].FieldValueTrimmed;
            if (ROLibrary.NumericValue(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed) != 0) newOrder.ProductRefNo = Convert.ToInt32(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed);
            newOrder.ProductName = this[RemoteOrderFields.ProductName].FieldValueTrimmed;
            newOrder.VehicleRegNo = this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed;
			if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed) != 0) newOrder.ClientProjectRefNo = Convert.ToInt32(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed);
			newOrder.ClientProjectName = TrimTo(this[RemoteOrderFields.ClientProjectName].FieldValueTrimmed, 30);
			newOrder.TrailerNo = this[RemoteOrderFields.ContainerRefNo].FieldValueTrimmed;
			newOrder.ChamberNo = this[RemoteOrderFields.ContainerType].FieldValueTrimmed;
			newOrder.Transport = this[RemoteOrderFields.ContainerDescription].FieldValueTrimmed;
			newOrder.LineComments = this[RemoteOrderFields.LineComments].FieldValueTrimmed;
			newOrder.GroupOrderComments = this[RemoteOrderFields.GroupOrderComments].FieldValueTrimmed;
            newOrder.DriverName = this[RemoteOrderFields.DriverName].FieldValueTrimmed;
            string sql = "Update ExternalOrders SET RecordDeleted = 1 WHERE Processed = 0 AND GroupOrderNo = '" + EscapeSql(newOrder.GroupOrderNo) + "'";
            TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnResult(sql);
            string alreadyProcessed = TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnResult("IF EXISTS (SELECT * FROM ExternalOrders WHERE OrderNo = '" + EscapeSql(newOrder.OrderNo) + "' AND OrderLineNo = '" + EscapeSql(newOrder.LineNo) + "' AND Processed <> 0 AND RecordDeleted = 0) SELECT 1 ELSE SELECT 0");
            // The query returns the text 1 or 0, and anything other than 1 counts as not
            // processed.
            if (alreadyProcessed != "1") newOrder.Write();
		}

        /// <summary>
        /// Doubles single quotes for SQL string literals and treats null as empty, so it's becomes
        /// it''s.
        /// </summary>
        static string EscapeSql(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

		/// <summary>
		/// Reads the first eight characters as year, month and day (yyyyMMdd) and ignores the rest.
		/// Null, short, non-numeric or impossible input returns DateTime.MinValue.
		/// </summary>
		DateTime GetDateTime(string dateTime)
		{
			try
			{
				return new DateTime(Convert.ToInt32(dateTime.Substring(0, 4)), Convert.ToInt32(dateTime.Substring(4, 2)), Convert.ToInt32(dateTime.Substring(6, 2)));
			}
			catch (Exception)
			{
				return DateTime.MinValue;
			}
		}
		#endregion
	}
}
