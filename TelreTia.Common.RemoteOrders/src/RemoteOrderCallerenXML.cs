/*
 * Imports and exports order data for a weighing department through XML files and an optional SQL
 * view. Incoming order files pass through a Buffer folder, are parsed into the inherited field
 * queue and stored as ExternalOrder rows, which ProcessInput later hands to a weighing. Kunde,
 * Anlegg and Artikkel files update Client, Project and Product records. EndWeighing writes each
 * finished weighing as an .XML_OUT file in the local folder, and TransferExternalOrders later
 * copies it to the shared INN folder. A 15-second timer drives the transfer and import unless the
 * exporter assembly drives them through StartProcessPrimaryData.
 */
using System;
using System.Linq;
using System.Xml;
using System.Data;
using TelreTia.Common;
using System.IO;
using System.Timers;
using System.Threading;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Data.SqlClient;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Summary description for RemoteOrderCallerenXML.
    /// </summary>
    public class RemoteOrderCallerenXML : RemoteOrder
    {
        /// <summary>
        /// Period is 15000 ms, so 15 seconds. System.Timers.Timer raises Elapsed on thread-pool
        /// threads and repeats by default, so a tick can start while the previous one is still
        /// running; the handler's callees guard against that themselves.
        /// </summary>
        private System.Timers.Timer m_NewFileTimer = new System.Timers.Timer(15000);

        /// <summary>
        /// Base of the local working folder. The constructor appends the department RefNo, or
        /// replaces the whole path with WorkingPathEx when WorkingPath and WorkingPathEx are equal.
        /// </summary>
        private string m_LocalWorkingPath = System.AppDomain.CurrentDomain.BaseDirectory + "ExternalOrders";

        // Exporter parameters
        private string m_Tekst1 = string.Empty, m_Tekst2 = string.Empty, m_Tekst3 = string.Empty;
        /// <summary>
        /// m_Melding becomes the FeltNr of the extra Melding element written when m_MeldingMedBil
        /// is "1". m_GruppeNr fills OrdreGruppe/GruppeNr for orders that have no external order
        /// behind them. Both are replaced by ReadParameters once the parameter file loads.
        /// </summary>
        private string m_Melding = "36", m_GruppeNr = "103";
        private string m_AvdelingsNr = string.Empty, m_AnleggsNr = string.Empty;
        /// <summary>
        /// Filled from the parameter named "Distanse" and used as the element name that carries the
        /// vehicle reg no inside Distanse; when empty, EndWeighing writes no Distanse element.
        /// </summary>
        private string m_RegNo = string.Empty;
        private string m_Operator = string.Empty;
        private bool m_SkipClientRemarks = true;
        /// <summary>
        /// Compared with "1" in EndWeighing; stays null when ReadParameters fails before reaching
        /// it, and a null simply means no extra Melding element.
        /// </summary>
        private string m_MeldingMedBil;
        private bool m_UpdatePrices = false;
        /// <summary>
        /// Combined with BOLibrary.DatabaseMU.ID in EndWeighing to scale exported weights: 2 with
        /// MU 1 multiplies by 1000, 1 with MU 2 divides by 1000, anything else exports the stored
        /// value.
        /// </summary>
        private int m_ExportUnitID = 0;
        /// <summary>
        /// UnitID given to imported products whose Enhet contains neither "stk" nor "m3"; 0 leaves
        /// the "ton" check and the final fallback in charge.
        /// </summary>
        private int m_ImportUnitID = 0;
        /// <summary>
        /// When true, the timer is never started, TransferExternalOrders copies out files without
        /// the 30-second age wait, and EndWeighing only updates the external order state unless
        /// ExportOnlySelected is set.
        /// </summary>
        private bool m_DontExportDirectly = false;
        private Department m_Department = null;

        /// <summary>
        /// Returns the native OS thread id, which is the id Process.Threads reports in
        /// ProcessThread.Id; ManagedThreadId would never match those entries.
        /// </summary>
        [DllImport("Kernel32", EntryPoint = "GetCurrentThreadId", ExactSpelling = true)]
        public static extern Int32 GetCurrentWin32ThreadId();

        /// <summary>
        /// Native id of the thread that last started TransferExternalOrders, or 0 once that run has
        /// finished; ThreadAlreadyRunning checks it so overlapping ticks do not transfer the same
        /// files twice.
        /// </summary>
        private int executingThreadID = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteOrderCallerenXML"/> class.
        /// </summary>
        /// <param name="department">The department.</param>
        /// <param name="importLocally">if set to <c>true</c> [import locally].</param>
        public RemoteOrderCallerenXML(Department department, bool importLocally) : base(department, importLocally)
        {
            m_Department         = department;

            this.ReadParameters();

            // Read per department from the database settings, defaulting to "false";
            // Convert.ToBoolean throws on text other than true or false in any case, and that
            // would fail the constructor.
            m_DontExportDirectly = System.Convert.ToBoolean(Engine.GetDBSettings(department.ID, "WSNoSaveDirectly", "false"));

            // Gives each department its own folder, for example base directory "C:\App\" and RefNo
            // 7 give "C:\App\ExternalOrders\7".
            m_LocalWorkingPath = m_LocalWorkingPath + "\\" + department.RefNo.ToString();

            // The per-department folder is only needed when the shared paths differ; when they are
            // equal the next lines switch the local path to WorkingPathEx instead.
            if (!Directory.Exists(m_LocalWorkingPath) && this.WorkingPath != this.WorkingPathEx)
                Directory.CreateDirectory(m_LocalWorkingPath);

            this.ImportLocally   = importLocally;

            // With equal paths the files are read and written directly in the shared folder, and
            // NewFileTimer_Elapsed then skips the transfer thread.
            if (this.WorkingPath == this.WorkingPathEx) m_LocalWorkingPath = this.WorkingPathEx;

            // Delegates compare equal by target and method, so this removal detaches any earlier
            // subscription of this handler and is a no-op otherwise, keeping a single subscription
            // before the add below.
            m_NewFileTimer.Elapsed -= new ElapsedEventHandler(NewFileTimer_Elapsed);

            // The handler is attached only when direct export is on and there is a folder to work
            // in, either the created local one or the shared one.
            if(!m_DontExportDirectly && (Directory.Exists(m_LocalWorkingPath) | this.WorkingPath == this.WorkingPathEx))
            {
                m_NewFileTimer.Elapsed += new ElapsedEventHandler(NewFileTimer_Elapsed);
                // GetCallingAssembly names the assembly whose code called this constructor; the
                // exporter assembly gets no timer because it calls StartProcessPrimaryData, which
                // runs the transfer and import itself.
                if (System.Reflection.Assembly.GetCallingAssembly().GetName().Name != "TelreTia.Common.RemoteOrdersExporter") m_NewFileTimer.Start();
            }

            // Connection string and view name for ImportOrderFromCalleren; if either setting is
            // empty that method returns at once.
            m_SQLConnectionString = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("ExportSQL", string.Empty, null, BOLibrary.CurrentDepartment).Value;
            m_OrdersViewName = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("ExportClientView", string.Empty, null, BOLibrary.CurrentDepartment).Value;

            base.ProcessPrimaryData = true;
        }

        /// <summary>
        /// Reads exporter settings from RemoteOrderCallerenXML.xml beside the executable. Any read or
        /// parse error is swallowed, so fields read before the failure keep their new values and
        /// the rest keep their defaults.
        /// </summary>
        private void ReadParameters()
        {
            try
            {
                System.Data.DataSet parameters = new System.Data.DataSet();
                parameters.ReadXml(System.Windows.Forms.Application.StartupPath + "\\RemoteOrderCallerenXML.xml");

                // Each field is assigned even when its entry is missing, since GetParameter then
                // returns an empty string, so the field defaults survive only when the file itself
                // fails to load.
                m_Tekst1 = GetParameter(parameters, "Tekst1");
                m_Tekst2 = GetParameter(parameters, "Tekst2");
                m_Tekst3 = GetParameter(parameters, "Tekst3");
                m_Melding = GetParameter(parameters, "Melding");
                m_GruppeNr = GetParameter(parameters, "GruppeNr");
                m_AvdelingsNr = GetParameter(parameters, "AvdelingsNr");
                m_AnleggsNr = GetParameter(parameters, "AnleggsNr");
                // The parameter name differs from the field name on purpose of the code's use: the
                // value is an element name written under Distanse, not a registration number.
                m_RegNo = GetParameter(parameters, "Distanse");
                m_SkipClientRemarks = GetParameter(parameters, "SkipClientRemarks").ToLower() == "false";
                m_UpdatePrices = GetParameter(parameters, "UpdatePrices").ToLower() == "true";
                m_Operator = GetParameter(parameters, "Operatør");
                m_MeldingMedBil = GetParameter(parameters, "MeldingMedBil");

                string exportUnitIDString = GetParameter(parameters, "ExportUnitID");
                // A non-numeric value makes Convert.ToInt32 throw into the empty catch, so
                // ImportUnitID is then never read and keeps 0.
                if (!string.IsNullOrEmpty(exportUnitIDString)) m_ExportUnitID = Convert.ToInt32(exportUnitIDString);

                string importUnitIDString = GetParameter(parameters, "ImportUnitID");
                if (!string.IsNullOrEmpty(importUnitIDString)) m_ImportUnitID = Convert.ToInt32(importUnitIDString);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Scans only the first table of the loaded DataSet and returns the Value of the first row
        /// whose Name matches exactly, case-sensitive; a missing Name or Value column throws, which
        /// ReadParameters swallows.
        /// </summary>
        private string GetParameter(DataSet ds, string parameter)
        {
            foreach (DataRow row in ds.Tables[0].Rows)
                if (row["Name"].ToString() == parameter)
                    return row["Value"].ToString();

            return string.Empty;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, for example
        /// O'Brien becomes O''Brien; a null stays null and concatenates as an empty string.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region NewFileTimer_Elapsed
        /// <summary>
        /// Runs on a thread-pool thread every 15 seconds: first the optional local import, then a
        /// separate transfer thread, so a slow file copy never delays the next import.
        /// </summary>
        private void NewFileTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // ReadRemoteOrders returns at once while a previous import is still running, so
            // overlapping ticks are harmless here.
            if(this.ImportLocally)
                this.ReadRemoteOrders();

            // With separate paths, files have to be moved between the shared and local folders;
            // the new thread returns early if an earlier transfer thread is still alive.
            if(this.WorkingPathEx != this.WorkingPath)
            {
                ThreadStart ExecuteThread = new ThreadStart(TransferExternalOrders);
                Thread thread = new Thread(ExecuteThread);
                thread.Name = "TransferExternalOrders Thread";
                thread.Start();
            }

        }
        #endregion

        /// <summary>
        /// Walks the OS threads of the current process and reports whether one has the given native
        /// id; 0 matches no listed thread, so an idle state always returns false.
        /// </summary>
        private bool ThreadAlreadyRunning(int win32ThreadID)
        {
            foreach (System.Diagnostics.ProcessThread s1 in System.Diagnostics.Process.GetCurrentProcess().Threads)
                if (s1.Id == win32ThreadID) return true;

            return false;
        }

        #region TransferExternalOrders
        /// <summary>
        /// Moves files between the shared folder and the local working folder in three steps: pull
        /// incoming files from UT when importing locally, push exported .XML_OUT files to INN, then
        /// refill the Buffer that ReadRemoteOrders reads. Each file is handled in its own try so
        /// one locked file does not stop the rest.
        /// </summary>
        private void TransferExternalOrders()
        {
            try
            {
                // Check and set are not atomic, so two ticks arriving together can still both
                // pass; the usual case of a long-running earlier transfer is caught here.
                if (this.ThreadAlreadyRunning(this.executingThreadID)) return;

                this.executingThreadID = GetCurrentWin32ThreadId();

                if (this.ImportLocally)
                {
                    DirectoryInfo externalOrdersDirectory = new DirectoryInfo(this.WorkingPath + "\\UT");
                    // A search pattern with a three-letter extension such as "*.XML" also matches
                    // longer extensions beginning with it, so .XML_OUT files can be picked up by
                    // in-file patterns; the later "_out" checks exist for that.
                    FileInfo[] externalOrdersDirectoryFilesNotification = externalOrdersDirectory.GetFiles("*" + InExtension);
                    foreach (FileInfo externalOrderFileInfo in externalOrdersDirectoryFilesNotification)
                    {
                        try
                        {
                            // A failed move, for example a file still being written, is ignored
                            // and retried on the next tick because the file stays in UT.
                            System.IO.File.Move(externalOrderFileInfo.FullName, this.m_LocalWorkingPath + "\\" + externalOrderFileInfo.Name);
                        }
                        catch { }
                    }
                }

                // Move files out
                DirectoryInfo projectsLocalDirectory = new DirectoryInfo(this.m_LocalWorkingPath);
                // Export files written by EndWeighing; they are only deleted after the copy in INN
                // is confirmed to exist.
                FileInfo[] projectsLocalDirectoryFiles = projectsLocalDirectory.GetFiles("*" + OutExtension);
                foreach (FileInfo file in projectsLocalDirectoryFiles)
                {
                    try
                    {
                        // Files younger than 30 seconds wait for a later tick unless direct export
                        // is off; for example a file created at 10:00:00 is sent by the first tick
                        // after 10:00:30.
                        if (file.CreationTime.AddSeconds(30) < DateTime.Now | this.m_DontExportDirectly)
                        {
                            // Sent under the plain .XML extension and overwriting any same-named
                            // file, for example U000004711_1405.XML_OUT arrives as
                            // U000004711_1405.XML.
                            System.IO.File.Copy(file.FullName, this.WorkingPath + "\\INN\\" + file.Name.Replace(".XML_OUT", ".XML"), true);

                            try
                            {
                                using (StreamReader sr = new StreamReader(file.FullName))
                                {
                                    String content = sr.ReadToEnd();
                                    sr.Close();
                                    // FeltNr 35 is the Melding that EndWeighing writes for a
                                    // non-empty Notes2, so orders carrying such a note also get a
                                    // copy in INN\Avvik; a failure here is ignored and does not
                                    // stop the main copy.
                                    if (content.Contains("<FeltNr>35")) System.IO.File.Copy(file.FullName, this.WorkingPath + "\\INN\\Avvik\\" + file.Name.Replace(".XML_OUT", ".XML"), true);
                                }
                            }
                            catch { }

                            // Deleting only after both files exist keeps the local file for a
                            // retry whenever the copy did not land.
                            if (System.IO.File.Exists(file.FullName) && System.IO.File.Exists(this.WorkingPath + "\\INN\\" + file.Name.Replace(".XML_OUT", ".XML")))
                                System.IO.File.Delete(file.FullName);
                        }
                    }
                    catch (Exception e)
                    {
                        ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Calleren", "Error moving out files", e.ToString(), BOLibrary.CurrentDepartment);
                    }
                }

                #region Buffer

                // Buffer holds the batch ReadRemoteOrders parses; it is created here too so
                // GetFiles below never fails on a fresh folder.
                DirectoryInfo bufferDirectory = new DirectoryInfo(m_LocalWorkingPath + "\\Buffer");
                if (!bufferDirectory.Exists) bufferDirectory.Create();

                FileInfo[] bufferDirectoryFiles = bufferDirectory.GetFiles("*" + InExtension);
                // A new batch is only moved in once ReadRemoteOrders has emptied the Buffer into
                // Succeded or Failed, so each batch is fully handled before the next one arrives.
                if (bufferDirectoryFiles.Length == 0)
                {
                    int counter = 0;
                    DirectoryInfo externalOrdersDirectory = new DirectoryInfo(m_LocalWorkingPath);
                    FileInfo[] externalOrdersDirectoryFiles = externalOrdersDirectory.GetFiles("*" + InExtension);

                    foreach (FileInfo externalOrdersFileInfo in externalOrdersDirectoryFiles)
                    {
                        // Skips .XML_OUT export files that the "*.XML" pattern also returns, so
                        // exports are never imported as orders.
                        if (externalOrdersFileInfo.Extension.ToLower().Contains("_out")) continue;
                        // At most 50 files per batch; the counter rises only on a successful move,
                        // so files that fail to move do not use up the batch.
                        if (counter >= 50) break;
                        try
                        {
                            System.IO.File.Move(externalOrdersFileInfo.FullName, m_LocalWorkingPath + "\\Buffer\\" + externalOrdersFileInfo.Name);
                            counter += 1;
                        }
                        catch { }
                    }
                }

                #endregion
            }
            catch (Exception e)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Calleren", "Error at files transfer", e.Message, BOLibrary.CurrentDepartment);
            }
            finally
            {
                // Cleared in finally so an exception in the transfer does not block every later
                // tick. A tick that found another transfer running leaves that transfer's id.
                if (this.executingThreadID != 0 && this.executingThreadID == GetCurrentWin32ThreadId())
                    this.executingThreadID = 0;
            }
        }
        #endregion

        #region StarProcessPrimaryData

        /// <summary>
        /// Handles master data: in the exporter process it first runs the transfer and order import
        /// synchronously, then pulls Kunde, Anlegg and Artikkel files from the shared root into
        /// local subfolders and imports them. Any exception that escapes a step is logged and ends
        /// the remaining steps of this run.
        /// </summary>
        public override void StartProcessPrimaryData()
        {
            try
            {
                // Only the exporter assembly calls in here to do the work the timer does
                // elsewhere, since the constructor does not start the timer for that caller.
                if (System.Reflection.Assembly.GetCallingAssembly().GetName().Name == "TelreTia.Common.RemoteOrdersExporter")
                {
                    this.TransferExternalOrders();
                    this.ReadRemoteOrders();
                }

                // The local subfolders must exist before files are moved into them and before the
                // Process methods list them.
                if (!new System.IO.DirectoryInfo(m_LocalWorkingPath + "\\Kunde").Exists) System.IO.Directory.CreateDirectory(m_LocalWorkingPath + "\\Kunde");
                if (!new System.IO.DirectoryInfo(m_LocalWorkingPath + "\\Artikkel").Exists) System.IO.Directory.CreateDirectory(m_LocalWorkingPath + "\\Artikkel");
                if (!new System.IO.DirectoryInfo(m_LocalWorkingPath + "\\Anlegg").Exists) System.IO.Directory.CreateDirectory(m_LocalWorkingPath + "\\Anlegg");

                // Master data is read from WorkingPathEx when it is set, otherwise from
                // WorkingPath.
                string rootPath = string.IsNullOrEmpty(WorkingPathEx) ? this.WorkingPath : this.WorkingPathEx;

                #region Kunde
                DirectoryInfo kundeDirectory = new DirectoryInfo(rootPath + "\\Kunde");
                if (kundeDirectory.Exists)
                {
                    // Only file names containing Kunde with the in extension are taken from the
                    // shared folder; files already in the local Kunde folder from earlier runs are
                    // processed as well.
                    FileInfo[] kundeFilesRaw = kundeDirectory.GetFiles("*Kunde*" + InExtension);
                    foreach (FileInfo file in kundeFilesRaw)
                    {
                        try
                        {
                            System.IO.File.Move(file.FullName, m_LocalWorkingPath + "\\Kunde\\" + file.Name);
                        }
                        catch { }
                    }

                    // Runs whenever the shared Kunde folder exists, even if no file was moved, and
                    // it also loads m_PostCodes, which ProcessProjects relies on.
                    this.ProcessClients();
                }
                #endregion

                #region Anlegg
                DirectoryInfo anleggDirectory = new DirectoryInfo(rootPath + "\\Anlegg");
                if (anleggDirectory.Exists)
                {
                    FileInfo[] projectsFilesRaw = anleggDirectory.GetFiles("*Anlegg*" + InExtension);
                    foreach (FileInfo file in projectsFilesRaw)
                    {
                        try
                        {
                            System.IO.File.Move(file.FullName, m_LocalWorkingPath + "\\Anlegg\\" + file.Name);
                        }
                        catch { }
                    }

                    // Runs after the clients, because a project file fails when its KundeNr has no
                    // client yet.
                    this.ProcessProjects();
                }
                #endregion

                #region Artikkel
                DirectoryInfo artikkelDirectory = new DirectoryInfo(rootPath + "\\Artikkel");
                if (artikkelDirectory.Exists)
                {
                    FileInfo[] artikkelFilesRaw = artikkelDirectory.GetFiles("*Artikkel*" + InExtension);
                    foreach (FileInfo file in artikkelFilesRaw)
                    {
                        try
                        {
                            System.IO.File.Move(file.FullName, m_LocalWorkingPath + "\\Artikkel\\" + file.Name);
                        }
                        catch { }
                    }

                    // Products do not depend on clients or projects, so their place last only
                    // affects timing.
                    this.ProcessProducts();
                }
                #endregion

            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Calleren", "Error processing primary data", ex.ToString(), BOLibrary.CurrentDepartment);
            }
        }
        #endregion

        #region ProcessClients
        /// <summary>
        /// Lookup collections filled per run by ProcessClients and ProcessProducts; m_PostCodes is
        /// also read by ProcessProjects, which finds it empty of data or unset if ProcessClients
        /// did not run first, and then leaves post codes unchanged because its lookup is wrapped in
        /// a try.
        /// </summary>
        private GenericCollection m_PostCodes;
        private GenericCollection m_ClientGroups;
        private GenericCollection m_ProductGroups;
        private GenericCollection m_ProductTypes;

        /// <summary>
        /// Imports each Kunde file in the local folder as a Client of the current company, creating
        /// it by KundeNr when missing, then moves the file to a dated Succeded folder or, on any
        /// exception, to Failed.
        /// </summary>
        private void ProcessClients()
        {
            DirectoryInfo clientDirectory = new DirectoryInfo(m_LocalWorkingPath + "\\Kunde");
            // Replacing "\Kunde" with nothing yields the local working folder, so files land in
            // <local>\Succeded\Kunde\<yyyyMMdd>, one folder per day.
            DirectoryInfo clientSucceded = new DirectoryInfo(clientDirectory.FullName.Replace("\\Kunde", string.Empty) + "\\Succeded\\Kunde\\" + System.DateTime.Now.ToString("yyyyMMdd"));
            if (!clientSucceded.Exists) clientSucceded.Create();

            FileInfo[] clientFiles = clientDirectory.GetFiles("*" + InExtension);

            this.m_ClientGroups = new GenericCollection("ClientGroups");
            // Client groups of the current company, used to resolve KundeGruppe; the first one is
            // the fallback group.
            this.m_ClientGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
            this.m_ClientGroups.ReadCollection();

            this.m_PostCodes = new GenericCollection("PostCodes");
            this.m_PostCodes.Criteria = "RecordDeleted = 0";
            // Post codes are loaded before the empty-folder check so ProcessProjects can use them
            // even when no Kunde file arrived in this run.
            this.m_PostCodes.ReadCollection(false);

            // GetUpperBound(0) is -1 for an empty array, so this returns when no client files are
            // present.
            if (clientFiles.GetUpperBound(0) < 0) return;

            foreach (FileInfo file in clientFiles)
            {
                try
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(file.FullName);

                    string clientGroupNo = null;

                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(file.FullName);

                        // Takes the first KundeGruppe whose text is neither empty nor "0"; any XML
                        // or XPath error leaves clientGroupNo null and the client gets the
                        // fallback group.
                        clientGroupNo = doc.SelectNodes("/Kunder/Kunde/KundeGruppe")
                            .OfType<XmlNode>()
                            .Where(i => !string.IsNullOrEmpty(i.InnerText) && i.InnerText != "0")
                            .FirstOrDefault()?.InnerText;
                    }
                    catch { }

                    ClientGroup clientGroup = null;
                    // Matches on the group's RefNo, not its database ID; a number with no matching
                    // group also falls back to the first group.
                    if (clientGroupNo != null && ROLibrary.NumericValue(clientGroupNo) > 0)
                        clientGroup = this.m_ClientGroups.OfType<ClientGroup>().FirstOrDefault(group => group.RefNo == ROLibrary.NumericValue(clientGroupNo));

                    if(clientGroup == null)
                        clientGroup = this.m_ClientGroups[0] as ClientGroup;

                    GenericCollection clients = new GenericCollection("Clients");
                    // Looks up by company and KundeNr without a RecordDeleted filter, so a deleted
                    // client is found and updated rather than duplicated; a non-numeric KundeNr
                    // throws and sends the file to Failed.
                    clients.Criteria = "CompanyID = " + BOLibrary.CurrentCompany.ID.ToString()
                        + " AND RefNo = " + System.Convert.ToInt64(ds.Tables["Kunde"].Rows[0]["KundeNr"]).ToString();
                    clients.ReadCollection();

                    Client c;
                    // The group, type and payment flag are only set on new clients; existing
                    // clients keep theirs and only get the fields below refreshed.
                    if (clients.Count == 0)
                    {
                        c = new Client();
                        c.RefNo                 = System.Convert.ToInt64(ds.Tables["Kunde"].Rows[0]["KundeNr"]);
                        c.Payment               = false;
                        c.ClientType            = ClientType.ClientCompany;
                        c.Company               = BOLibrary.CurrentCompany;
                        c.ClientGroup           = clientGroup;
                    }
                    else c = clients[0] as Client;

                    // Name, e-mail and phone come from the Sted table, the rest from Kunde; only
                    // the first row of each table is read, and a missing table or column throws
                    // and fails the whole file.
                    c.Name              = ds.Tables["Sted"].Rows[0]["Navn"].ToString();
                    c.OrgNo             = ds.Tables["Kunde"].Rows[0]["OrganisasjonsNr"].ToString();
                    c.Address1          = ds.Tables["Kunde"].Rows[0]["Adresse1"].ToString();
                    c.Email             = ds.Tables["Sted"].Rows[0]["EPost"].ToString();
                    c.Tel1              = ds.Tables["Sted"].Rows[0]["TelefonNr"].ToString();
                    c.IBAN              = ds.Tables["Kunde"].Rows[0]["IBAN"].ToString();
                    c.Remarks           = ds.Tables["Kunde"].Rows[0]["Melding"].ToString();
                    if(!m_SkipClientRemarks) 
                        c.Remarks           = ds.Tables["Kunde"].Rows[0]["Melding"].ToString();
                    c.RecordEdited      = System.DateTime.Now;

                    // 0 means no usable post code; the lookup below first filters the table by the
                    // code's text, then confirms an exact string match before fetching the
                    // PostCode object.
                    int postcodeNo      = ROLibrary.NumericValue(ds.Tables["Kunde"].Rows[0]["PostStedNr"].ToString());
                    if (postcodeNo != 0)
                    {
                        try
                        {
                            // postcodeNo is an int, so its text form carries no leading zeros, and
                            // only stored codes written the same way match.
                            DataRow[] selectedRows = this.m_PostCodes.TableValue.Select("PostCode = '" + postcodeNo.ToString() + "'");
                            foreach (DataRow row in selectedRows)
                            {
                                if(row["PostCode"].ToString() == postcodeNo.ToString())
                                {
                                    // The collection is indexed by "k" followed by the row ID; a
                                    // failed lookup or a null PostCode is swallowed and leaves the
                                    // client's post code as it was.
                                    c.PostCode      = m_PostCodes["k"+row["ID"].ToString()] as PostCode;
                                    c.PostOffice    = c.PostCode.PostOffice;
                                    break;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // Utgått is optional; when present, "1" marks the client deleted and any other
                    // value restores it.
                    if (ds.Tables["Kunde"].Columns.Contains("Utgått"))
                        c.IsDeleted = ds.Tables["Kunde"].Rows[0]["Utgått"].ToString() == "1";

                    // Write runs before the file move, so a file that fails to move after a
                    // successful write goes through the catch to Failed even though the client was
                    // saved.
                    c.Write();

                    // An existing same-named file gets a timestamp suffix ddMMyyyyhhmmss instead
                    // of being overwritten, which MoveTo would refuse.
                    if (new FileInfo(clientSucceded.FullName + "\\" + file.Name).Exists) file.MoveTo(clientSucceded.FullName + "\\" + file.Name + "." + System.DateTime.Now.ToString("ddMMyyyyhhmmss"));
                    else file.MoveTo(clientSucceded.FullName + "\\" + file.Name);
                }
                catch (Exception e)
                {
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Calleren", "Error importing client", e.ToString(), BOLibrary.CurrentDepartment);

                    // Failed is shared by all file kinds; if the move here throws as well, the
                    // exception leaves this method and StartProcessPrimaryData logs it and skips
                    // the later steps.
                    DirectoryInfo clientFailed = new DirectoryInfo(m_LocalWorkingPath + "\\Failed");
                    if (!clientFailed.Exists) clientFailed.Create();

                    if (new FileInfo(clientFailed.FullName + "\\" + file.Name).Exists) file.MoveTo(clientFailed.FullName + "\\" + file.Name + "." + System.DateTime.Now.ToString("ddMMyyyyhhmmss"));
                    else file.MoveTo(clientFailed.FullName + "\\" + file.Name);
                }
            }
        }
        #endregion

        #region ProcessProjects
        /// <summary>
        /// Imports each Anlegg file as a Project under an existing, non-deleted client of the
        /// current company, keyed by client and AnleggsNr, and moves the file to Succeded or Failed
        /// like ProcessClients does.
        /// </summary>
        private void ProcessProjects()
        {
            DirectoryInfo projectDirectory = new DirectoryInfo(m_LocalWorkingPath + "\\Anlegg");
            DirectoryInfo projectSucceded = new DirectoryInfo(projectDirectory.FullName.Replace("\\Anlegg", string.Empty) + "\\Succeded\\Anlegg\\" + System.DateTime.Now.ToString("yyyyMMdd"));
            if (!projectSucceded.Exists) projectSucceded.Create();

            FileInfo[] projectFiles = projectDirectory.GetFiles("*" + InExtension);

            foreach (FileInfo file in projectFiles)
            {
                try
                {
                    System.Data.DataSet ds = new System.Data.DataSet();
                    ds.ReadXml(file.FullName);

                    GenericCollection clients = new GenericCollection("Clients");
                    // Unlike the client import, this requires RecordDeleted = 0, so a project for
                    // a deleted client fails.
                    clients.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + " AND  RefNo = " + System.Convert.ToInt64(ds.Tables["Anlegg"].Rows[0]["KundeNr"]).ToString();
                    clients.ReadCollection();

                    // Throwing routes the file through the catch into Failed, where it stays until
                    // moved back by hand.
                    if (clients.Count == 0) throw new Exception("Client not found!");

                    Client client = clients[0] as Client;

                    GenericCollection projects = new GenericCollection("Projects");
                    // AnleggsNr goes through Convert.ToInt32, so a value outside the int range or
                    // non-numeric text fails the file.
                    projects.Criteria = "ClientID = " + client.ID.ToString() + " AND RefNo = " + System.Convert.ToInt32(ds.Tables["Anlegg"].Rows[0]["AnleggsNr"]).ToString();
                    projects.ReadCollection();

                    Project p;
                    if (projects.Count == 0)
                    {
                        p = new Project();
                        p.RefNo = System.Convert.ToInt32(ds.Tables["Anlegg"].Rows[0]["AnleggsNr"]);
                        p.Client = client;
                    }
                    else p = projects[0] as Project;

                    p.Name = ds.Tables["Anlegg"].Rows[0]["Navn"].ToString();

                    // Sted is required as a table, but its address and post code columns are
                    // optional; a missing Sted table throws and fails the file.
                    if(ds.Tables["Sted"].Columns.Contains("Adresse"))
                        p.Address1 = ds.Tables["Sted"].Rows[0]["Adresse"].ToString();

                    if (ds.Tables["Sted"].Columns.Contains("PostStedNr"))
                    {
                        // Uses m_PostCodes from ProcessClients; when that was not loaded, the
                        // Select throws into the empty catch and the project keeps its post code.
                        int postcodeNo = ROLibrary.NumericValue(ds.Tables["Sted"].Rows[0]["PostStedNr"].ToString());
                        if (postcodeNo != 0)
                        {
                            try
                            {
                                DataRow[] selectedRows = this.m_PostCodes.TableValue.Select("PostCode = '" + postcodeNo.ToString() + "'");
                                foreach (DataRow row in selectedRows)
                                {
                                    if (row["PostCode"].ToString() == postcodeNo.ToString())
                                    {
                                        p.PostCode = m_PostCodes["k" + row["ID"].ToString()] as PostCode;
                                        p.PostOffice = p.PostCode.PostOffice;
                                        break;
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                    // When the Utgått column is present, "1" marks the project deleted and any
                    // other value restores it.
                    if (ds.Tables["Anlegg"].Columns.Contains("Utgått"))
                        p.IsDeleted = ds.Tables["Anlegg"].Rows[0]["Utgått"].ToString() == "1";

                    p.Write();

                    // Same duplicate-name rule as the client files: an existing target gets a
                    // ddMMyyyyhhmmss suffix.
                    if (new FileInfo(projectSucceded.FullName + "\\" + file.Name).Exists) file.MoveTo(projectSucceded.FullName + "\\" + file.Name + "." + System.DateTime.Now.ToString("ddMMyyyyhhmmss"));
                    else file.MoveTo(projectSucceded.FullName + "\\" + file.Name);
                }
                catch (Exception e)
                {
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Calleren", "Error importing project", e.ToString(), BOLibrary.CurrentDepartment);

                    DirectoryInfo projectFailed = new DirectoryInfo(m_LocalWorkingPath + "\\Failed");
                    if (!projectFailed.Exists) projectFailed.Create();

                    if (new FileInfo(projectFailed.FullName + "\\" + file.Name).Exists) file.MoveTo(projectFailed.FullName + "\\" + file.Name + "." + System.DateTime.Now.ToString("ddMMyyyyhhmmss"));
                    else file.MoveTo(projectFailed.FullName + "\\" + file.Name);
                }
            }
        }
        #endregion

        #region ProcessProducts
        /// <summary>
        /// Imports each Artikkel file as a Product of the current company keyed by ArtikkelNr,
        /// setting group, type and unit, and moves the file to Succeded or Failed.
        /// </summary>
        private void ProcessProducts()
        {
            DirectoryInfo productDirectory = new DirectoryInfo(m_LocalWorkingPath + "\\Artikkel");
            DirectoryInfo productSucceded = new DirectoryInfo(productDirectory.FullName.Replace("\\Artikkel", string.Empty) + "\\Succeded\\Artikkel\\" + System.DateTime.Now.ToString("yyyyMMdd"));
            if (!productSucceded.Exists) productSucceded.Create();

            FileInfo[] productFiles = productDirectory.GetFiles("*" + InExtension);
            // Unlike ProcessClients, this returns before loading lookups, so groups and types are
            // only read when a file is waiting.
            if (productFiles.GetUpperBound(0) < 0) return;

            // Every imported product gets the first product group and first product type of the
            // company, including products that already existed.
            this.m_ProductGroups = new GenericCollection("ProductGroups");
            this.m_ProductGroups.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
            this.m_ProductGroups.ReadCollection();

            this.m_ProductTypes = new GenericCollection("ProductTypes");
            this.m_ProductTypes.Criteria = "RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
            this.m_ProductTypes.ReadCollection();

            foreach (FileInfo file in productFiles)
            {
                try
                {
                    System.Data.DataSet ds = new System.Data.DataSet();
                    ds.ReadXml(file.FullName);

                    // Articles whose Statistikk is not "1" are moved to Succeded without any
                    // Product being written.
                    if (ds.Tables["Artikkel"].Rows[0]["Statistikk"].ToString() != "1")
                    {
                        file.MoveTo(productSucceded.FullName + "\\" + file.Name);
                        continue;
                    }

                    GenericCollection products = new GenericCollection("Products");
                    products.Criteria = "CompanyID = " + BOLibrary.CurrentCompany.ID.ToString()
                        + " AND RefNo = " + System.Convert.ToInt64(ds.Tables["Artikkel"].Rows[0]["ArtikkelNr"].ToString()).ToString();
                    products.ReadCollection();

                    Product m;
                    if (products.Count > 0) m = products[0] as Product;
                    else
                    {
                        m = new Product();
                        // Direction, RefNo and VAT are set only on new products; existing ones
                        // keep their values.
                        m.Direction = 3;
                        m.RefNo = System.Convert.ToInt64(ds.Tables["Artikkel"].Rows[0]["ArtikkelNr"].ToString());
                        m.VATPercent = 25;
                    }

                    m.Name = ds.Tables["Artikkel"].Rows[0]["Navn"].ToString();
                    m.Company = BOLibrary.CurrentCompany;
                    m.CalcFormulaId = 0;
                    m.ProductGroup = this.m_ProductGroups[0] as ProductGroup;
                    m.ProductType = this.m_ProductTypes[0] as ProductType;

                    // Unit is chosen from the Enhet text, lowercased: "stk" gives 6, "m3" gives 7,
                    // otherwise m_ImportUnitID when above 0, then "ton" gives 1 and anything else
                    // 2. For example "Tonn" gives 1, or 4 when m_ImportUnitID is 4.
                    if (ds.Tables["Artikkel"].Rows[0]["Enhet"].ToString().ToString().ToLower().Contains("stk")) m["UnitID"].Value = 6;
                    else if (ds.Tables["Artikkel"].Rows[0]["Enhet"].ToString().ToString().ToLower().Contains("m3")) m["UnitID"].Value = 7;
                    else
                    {
                        if (m_ImportUnitID > 0) m["UnitID"].Value = m_ImportUnitID;
                        else if (ds.Tables["Artikkel"].Rows[0]["Enhet"].ToString().ToString().ToLower().Contains("ton")) m["UnitID"].Value = 1;
                        else m["UnitID"].Value = 2;
                    }

                    // When the Utgått column exists, "1" marks the product deleted and any other
                    // value restores it.
                    if (ds.Tables["Artikkel"].Columns.Contains("Utgått"))
                        m.IsDeleted = ds.Tables["Artikkel"].Rows[0]["Utgått"].ToString() == "1";

                    m.Write();

                    if (new FileInfo(productSucceded.FullName + "\\" + file.Name).Exists) file.MoveTo(productSucceded.FullName + "\\" + file.Name + "." + System.DateTime.Now.ToString("ddMMyyyyhhmmss"));
                    else file.MoveTo(productSucceded.FullName + "\\" + file.Name);
                }
                catch (Exception e)
                {
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Calleren", "Error importing product", e.ToString(), BOLibrary.CurrentDepartment);

                    DirectoryInfo productFailed = new DirectoryInfo(m_LocalWorkingPath + "\\Failed");
                    if (!productFailed.Exists) productFailed.Create();

                    if (new FileInfo(productFailed.FullName + "\\" + file.Name).Exists) file.MoveTo(productFailed.FullName + "\\" + file.Name + "." + System.DateTime.Now.ToString("ddMMyyyyhhmmss"));
                    else file.MoveTo(productFailed.FullName + "\\" + file.Name);
                }
            }
        }
        #endregion

        #region ReadRemoteOrders
        /// <summary>
        /// Set while ReadRemoteOrders runs so a second caller returns at once; it is cleared after
        /// the lock ends, and every exception inside is caught first, so it never stays set.
        /// </summary>
        private bool m_ImportInProgress = false;

        /// <summary>
        /// Parses each order file in Buffer into the field queue, stores it through
        /// WriteToDatabase, then moves the file to Succeded\In\&lt;yyyyMMdd&gt; or to Failed.
        /// OnNewRemoteOrders is raised once at the end when at least one file was stored.
        /// </summary>
        public override void ReadRemoteOrders()
        {
            bool newOrders = false;
            if (this.m_ImportInProgress) return;
            Debug.WriteLine(string.Format("{0:HH:mm:ss} - Importing Calleren XML orders started on {1} / thread: {2}", DateTime.Now, this.m_Department.Name, Thread.CurrentThread.ManagedThreadId));
            this.m_ImportInProgress = true;

            // The lock covers the whole try statement; ImportOrderFromCalleren takes the same
            // lock, so the two never fill the shared field queue at the same time.
            lock (Fields)
            try
            {
                // A short pause before listing the Buffer, giving files just moved in by the
                // transfer time to settle.
                Thread.Sleep(100);
                #region DownLoad xml files
                DirectoryInfo externalOrdersDirectory = new DirectoryInfo(m_LocalWorkingPath + "\\Buffer");
                if (!externalOrdersDirectory.Exists) externalOrdersDirectory.Create();

                DirectoryInfo externalOrdersDirectoryFailed = new DirectoryInfo(m_LocalWorkingPath + "\\Failed");
                if (!externalOrdersDirectoryFailed.Exists) externalOrdersDirectoryFailed.Create();

                DirectoryInfo externalOrdersDirectorySucceded = new DirectoryInfo(externalOrdersDirectory.FullName.Replace("\\Buffer", string.Empty) + "\\Succeded\\In\\" + System.DateTime.Now.ToString("yyyyMMdd"));
                if (!externalOrdersDirectorySucceded.Exists) externalOrdersDirectorySucceded.Create();
                #endregion

                #region Parse orders from files
                // Resets the field queue so no value from an earlier order or from ProcessInput is
                // carried into the first file.
                this.Fields.Clear();
                this.BuildFields();

                // "*.XML" also returns .XML_OUT files, which the catch below leaves in place
                // rather than moving them to Failed.
                FileInfo[] externalOrdersDirectoryFiles = externalOrdersDirectory.GetFiles("*" + InExtension);

                foreach (FileInfo externalOrdersFileInfo in externalOrdersDirectoryFiles)
                {
                    try
                    {
                        DataSet ds = new DataSet();
                        ds.ReadXml(externalOrdersFileInfo.FullName);

                        #region Read Orderfields
                        // Only the first row of each table is read, so each file carries one
                        // order; a missing required table or column throws and sends the file to
                        // Failed.
                        this[RemoteOrderFields.OrderComments].FieldValue = ds.Tables["OrdreHode"].Rows[0]["LøpeNr"].ToString();
                        this[RemoteOrderFields.OrderNo].FieldValue = ds.Tables["OrdreHode"].Rows[0]["OrdreNr"].ToString();
                        // Every imported order is stored as line "1"; WriteToDatabase uses OrderNo
                        // only when this is empty.
                        this[RemoteOrderFields.LineNo].FieldValue = "1";
                        this[RemoteOrderFields.DeliveryDate].FieldValue = ds.Tables["OrdreHode"].Rows[0]["LasteDato"].ToString();
                        this[RemoteOrderFields.VehicleRegNo].FieldValue = ds.Tables["Distanse"].Rows[0]["BilNr"].ToString();
                        this[RemoteOrderFields.DriverName].FieldValue = ds.Tables["Distanse"].Rows[0]["SjåførNr"].ToString();
                        this[RemoteOrderFields.ClientRefNo].FieldValue = ds.Tables["OrdreHode"].Rows[0]["KundeNr"].ToString();
                        this[RemoteOrderFields.ClientName].FieldValue = ds.Tables["OrdreHode"].Rows[0]["KundeNavn"].ToString();
                        this[RemoteOrderFields.ClientAddress1].FieldValue = ds.Tables["OrdreHode"].Rows[0]["Adresse1"].ToString();
                        this[RemoteOrderFields.ClientPostNo].FieldValue = ds.Tables["OrdreHode"].Rows[0]["PostStedNr"].ToString();
                        this[RemoteOrderFields.ClientPostOffice].FieldValue = ds.Tables["OrdreHode"].Rows[0]["PostStedNavn"].ToString();
                        this[RemoteOrderFields.ClientProjectRefNo].FieldValue = ds.Tables["OrdreHode"].Rows[0]["AnleggsNr"].ToString();
                        this[RemoteOrderFields.ClientProjectName].FieldValue = ds.Tables["OrdreHode"].Rows[0]["AnleggsNavn"].ToString();
                        this[RemoteOrderFields.ContainerRefNo].FieldValue = ds.Tables["OrdreHode"].Rows[0]["OrdreBehandling"].ToString();
                        this[RemoteOrderFields.ContainerType].FieldValue = ds.Tables["OrdreHode"].Rows[0]["DeresRef"].ToString();
                        this[RemoteOrderFields.ContainerDescription].FieldValue = ds.Tables["OrdreHode"].Rows[0]["VårRef"].ToString();
                        this[RemoteOrderFields.LineComments].FieldValue = ds.Tables["OrdreHode"].Rows[0]["Tekst3"].ToString();
                        this[RemoteOrderFields.ProductRefNo].FieldValue = ds.Tables["Gods"].Rows[0]["GodsSlag"].ToString();
                        this[RemoteOrderFields.ProductName].FieldValue = ds.Tables["Gods"].Rows[0]["Beskrivelse"].ToString();
                        #endregion

                        try
                        {
                            // Builds 17 semicolon-separated values in a fixed order that
                            // downstream readers rely on: Operatør, AvtaleNr, first ContainerNr,
                            // BilGods Navn, Gods Tekst3, first and second Melding FeltNr, VårRef,
                            // DeresRef, UtsettDato, AvsluttDato, from street, from post place,
                            // second ContainerNr, Melding texts for FeltNr 11 and 12,
                            // SisteTømmeDato. Dates are shown as dd/MM/yyyy, where "/" is the
                            // culture's date separator; a missing table stops the string, which
                            // stays empty while the order is still stored.
                            this[RemoteOrderFields.GroupOrderComments].FieldValue = ds.Tables["OrdreHode"].Rows[0]["Operatør"].ToString() + ";"
                            + ds.Tables["OrdreHode"].Rows[0]["AvtaleNr"].ToString() + ";"
                            + (ds.Tables["ContainerId"] != null ? ds.Tables["ContainerId"].Rows[0]["ContainerNr"].ToString() : string.Empty) + ";"
                            + ds.Tables["BilGods"].Rows[0]["Navn"].ToString() + ";"
                            + ds.Tables["Gods"].Rows[0]["Tekst3"].ToString() + ";"
                            + (ds.Tables["Melding"] != null ? ds.Tables["Melding"].Rows[0]["FeltNr"].ToString() : string.Empty) + ";"
                            + (ds.Tables["Melding"] != null && ds.Tables["Melding"].Rows.Count > 1 ? ds.Tables["Melding"].Rows[1]["FeltNr"].ToString() : string.Empty) + ";"
                            + ds.Tables["OrdreHode"].Rows[0]["VårRef"].ToString() + ";"
                            + ds.Tables["OrdreHode"].Rows[0]["DeresRef"].ToString() + ";"
                            + (this.GetDateTime(ds.Tables["ContainerAvtale"].Rows[0]["UtsettDato"].ToString()) > DateTime.MinValue ? this.GetDateTime(ds.Tables["ContainerAvtale"].Rows[0]["UtsettDato"].ToString()).ToString("dd/MM/yyyy") : string.Empty) + ";"
                            + (this.GetDateTime(ds.Tables["ContainerAvtale"].Rows[0]["AvsluttDato"].ToString()) > DateTime.MinValue ? this.GetDateTime(ds.Tables["ContainerAvtale"].Rows[0]["AvsluttDato"].ToString()).ToString("dd/MM/yyyy") : string.Empty) + ";"
                            + ds.Tables["OrdreHode"].Rows[0]["FraGateNavn"].ToString() + " " + ds.Tables["OrdreHode"].Rows[0]["FraGateNr"].ToString() + ";"
                            + ds.Tables["OrdreHode"].Rows[0]["FraPostStedNr"].ToString() + " " + ds.Tables["OrdreHode"].Rows[0]["FraPostStedNavn"].ToString() + ";"
                            + (ds.Tables["ContainerId"] != null && ds.Tables["ContainerId"].Rows.Count > 1 ? ds.Tables["ContainerId"].Rows[1]["ContainerNr"].ToString() : string.Empty) + ";"
                            + this.GetExternalField(ds.Tables["Melding"], "FeltNr", "11") + ";"
                            + this.GetExternalField(ds.Tables["Melding"], "FeltNr", "12") + ";"
                            + (this.GetDateTime(ds.Tables["ContainerAvtale"].Rows[0]["SisteTømmeDato"].ToString()) > DateTime.MinValue ? this.GetDateTime(ds.Tables["ContainerAvtale"].Rows[0]["SisteTømmeDato"].ToString()).ToString("dd/MM/yyyy") : string.Empty);
                        }
                        catch (Exception e)
                        {
                            ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Calleren", "Error reading receipt fields from " + externalOrdersFileInfo.Name, e.ToString(), BOLibrary.CurrentDepartment);
                        }

                        // Stores the current field values; a conversion error in it fails the file
                        // and moves it to Failed.
                        this.WriteToDatabase();

                        // Reset before the next file so its missing values do not inherit this
                        // file's values.
                        this.Fields.Clear();
                        this.BuildFields();

                        newOrders = true;

                        // A same-named file already in today's Succeded folder gets a
                        // ddMMyyyyhhmmss suffix instead of blocking the move.
                        if (new FileInfo(externalOrdersDirectorySucceded.FullName + "\\" + externalOrdersFileInfo.Name).Exists) externalOrdersFileInfo.MoveTo(externalOrdersDirectorySucceded.FullName + "\\" + externalOrdersFileInfo.Name + "." + System.DateTime.Now.ToString("ddMMyyyyhhmmss"));
                        else externalOrdersFileInfo.MoveTo(externalOrdersDirectorySucceded.FullName + "\\" + externalOrdersFileInfo.Name);

                    }
                    catch (Exception e)
                    {
                        this.Fields.Clear();
                        this.BuildFields();

                        ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Calleren", "Error importing file " + externalOrdersFileInfo.Name, e.ToString(), BOLibrary.CurrentDepartment);

                        // Export files matched by the in pattern are left where they are;
                        // ReadRemoteOrders does not handle them.
                        if (externalOrdersFileInfo.Extension.ToLower().Contains("_out")) continue;

                        if (new FileInfo(externalOrdersDirectoryFailed.FullName + "\\" + externalOrdersFileInfo.Name).Exists) externalOrdersFileInfo.MoveTo(externalOrdersDirectoryFailed.FullName + "\\" + externalOrdersFileInfo.Name + "." + System.DateTime.Now.ToString("ddMMyyyyhhmmss"));
                        else externalOrdersFileInfo.MoveTo(externalOrdersDirectoryFailed.FullName + "\\" + externalOrdersFileInfo.Name);
                    }
                }

                #endregion
            }
            catch (Exception)
            {

            }
            finally
            {
                // Leaves the field queue empty and rebuilt for whichever method fills it next.
                this.Fields.Clear();
                this.BuildFields();
            }

            this.m_ImportInProgress = false;
            // Raised after the lock and the flag are released, so handlers can start a new import.
            if (newOrders) OnNewRemoteOrders();
        }

        /// <summary>
        /// Returns the Tekst of the first row whose fieldName column equals fieldValue, or an empty
        /// string when the table is null or no row matches.
        /// </summary>
        private string GetExternalField(DataTable notes, string fieldName, string fieldValue)
        {
            if (notes == null) return string.Empty;
            foreach (DataRow note in notes.Rows)
            {
                if (note[fieldName].ToString() == fieldValue)
                    return note["Tekst"].ToString();
            }

            return string.Empty;
        }
        #endregion

        #region ExternalOrderFields

        /// <summary>
        /// Fixes the file extensions and the order, width and padding of each field; because it
        /// also sets the extensions, InExtension and OutExtension are only valid after the first
        /// call.
        /// </summary>
        protected override void BuildFields()
        {
            #region Field setup
            base.InExtension = ".XML";
            base.OutExtension = ".XML_OUT";

            // Fields are queued in this order; the width and padding values are read by the base
            // class, not here.
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderComments, 9, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderNo, 9, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineNo, 9, PadDirection.PadLeft, '0'));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DeliveryDate, 30, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeighingNo, 9, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.VehicleRegNo, 15, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DriverName, 9, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientRefNo, 9, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientName, 30, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientAddress1, 30, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPostNo, 10, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPostOffice, 30, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectRefNo, 9, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectName, 30, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ContainerRefNo, 20, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ContainerType, 20, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ContainerDescription, 30, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineComments, 30, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductRefNo, 20, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductName, 30, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.NetWeight, 10, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DateOut, 8, PadDirection.PadLeft));
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TimeOut, 8, PadDirection.PadLeft));
            // The grouped comment string can reach 2048 characters, the widest field, because it
            // joins 17 values.
            this.Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.GroupOrderComments, 2048, PadDirection.PadLeft));
            #endregion
        }

        /// <summary>
        /// Finds the first pending ExternalOrder for the given order number, copies it into the
        /// field queue, marks it Electronic_recieved and returns it; returns null and changes
        /// nothing when no row matches.
        /// </summary>
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            GenericCollection externalOrders = new GenericCollection("ExternalOrders");
            // GroupOrderNo and OrderNo are both compared with their own arguments; WriteToDatabase
            // stores the same value in both. The line number filter applies only when one is
            // given, and Processed < 2 keeps orders already further along out of the match.
            externalOrders.Criteria = "GroupOrderNo = '"+ SqlEscape(remoteOrderGroupNumber) +"' AND Processed < 2 AND RecordDeleted = 0 AND OrderNo = '" + SqlEscape(remoteOrderNumber) + "'" + (string.IsNullOrEmpty(remoteOrderLineNumber) ? string.Empty : " AND OrderLineNo = '" + SqlEscape(remoteOrderLineNumber) + "'") + " AND RecordStatus = 'N' AND RecordInfo = '1'";
            // Rows with no company still match, so orders stored without a company are offered to
            // every company.
            externalOrders.Criteria += " AND (CompanyID IS NULL OR CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString() + ")";
            externalOrders.ReadCollection();

            ExternalOrder list = null;
            if (externalOrders.Count > 0) list = externalOrders[0] as ExternalOrder;
            else return null;

            // The mapping reverses WriteToDatabase: TrailerNo, ChamberNo and Transport go back
            // into ContainerRefNo, ContainerType and ContainerDescription.
            this[RemoteOrderFields.RecordStatus].FieldValue = list.RecordStatus;
            this[RemoteOrderFields.RecordInfo].FieldValue = list.RecordInfo;
            this[RemoteOrderFields.OrderComments].FieldValue = list.OrderComments;
            this[RemoteOrderFields.OrderNo].FieldValue = list.OrderNo;
            this[RemoteOrderFields.LineNo].FieldValue = list.LineNo;
            this[RemoteOrderFields.ClientRefNo].FieldValue = list.ClientRefNo.ToString();
            this[RemoteOrderFields.ClientName].FieldValue = list.ClientName;
            // A stored address of exactly "?" is passed on as empty.
            this[RemoteOrderFields.ClientAddress1].FieldValue = list.ClientAddress1 != "?"? list.ClientAddress1: string.Empty;
            // A project number of 0 or less leaves the field at its previous value, which is empty
            // after BuildFields.
            if(list.ClientProjectRefNo > 0)
                this[RemoteOrderFields.ClientProjectRefNo].FieldValue = list.ClientProjectRefNo.ToString();
            this[RemoteOrderFields.ClientProjectName].FieldValue = list.ClientProjectName;
            this[RemoteOrderFields.ContainerRefNo].FieldValue = list.TrailerNo;
            this[RemoteOrderFields.ContainerType].FieldValue = list.ChamberNo;
            this[RemoteOrderFields.ContainerDescription].FieldValue = list.Transport;
            this[RemoteOrderFields.LineComments].FieldValue = list.LineComments;
            this[RemoteOrderFields.ProductRefNo].FieldValue = list.ProductRefNo.ToString();
            this[RemoteOrderFields.ProductName].FieldValue = list.ProductName.ToString();
            this[RemoteOrderFields.VehicleRegNo].FieldValue = list.VehicleRegNo.ToString();
            this[RemoteOrderFields.DriverName].FieldValue = list.DriverName.ToString();
            this[RemoteOrderFields.ClientPostNo].FieldValue = list.ClientPostNo;
            this[RemoteOrderFields.ClientPostOffice].FieldValue = list.ClientPostOffice;
            this[RemoteOrderFields.GroupOrderComments].FieldValue = list.GroupOrderComments;

            // Marking the row received keeps this method from returning the same order again, as
            // long as that state is not below 2.
            list.Processed = ProcessStates.Electronic_recieved;
            list.Write();

            OnNewRemoteOrders();

            return list;
        }

        protected override void ProcessOutput()
        {

        }
        #endregion

        #region ProcessVehicle
        /// <summary>
        /// Finds the order's vehicle by reg no, creating one in vehicle group 1 when none matches,
        /// and sets it on the order only when the order has no saved vehicle yet.
        /// </summary>
        protected override void ProcessVehicle()
        {
            // "0" and empty mean no vehicle; non-short-circuit | still evaluates both sides, which
            // is harmless here.
            if (this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed == "0" | string.IsNullOrEmpty(this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed)) return;

            GenericCollection vehicles = new GenericCollection("Vehicles");
            // Spaces and hyphens are removed on both sides, so "AB 12-345" matches a stored
            // "AB-12345".
            vehicles.Criteria = "RecordDeleted = 0 AND CompanyID = " + Order.Department.Company.ID.ToString() + " AND replace(replace(regno, ' ', ''), '-', '') = '" + SqlEscape(this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed.Replace(" ", "").Replace("-", "")) + "'";
            vehicles.ReadCollection();

            Vehicle v = null;
            if (vehicles.Count > 0) v = (Vehicle)vehicles[0];
            else
            {
                v = new Vehicle();
                // The RefNo is requested before the reg no check below, so a number is drawn even
                // when that check returns.
                v.RefNo = (int)Engine.GetNextRefNo("Vehicles", Order.Department.Company.ID);
                if (string.IsNullOrEmpty(this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed) | this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed == "0") return;
                v.RegNo = this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed;
                v.Company = BOLibrary.CurrentCompany;

                VehicleGroup vgRO = new VehicleGroup();
                // New vehicles are put in the group with ID 1.
                vgRO.Read(1);
                v.VehicleGroup = vgRO;
            }

            v.Write();

            // An order whose vehicle is already saved keeps it; the found or new vehicle is still
            // written either way.
            if (Order != null && Order.Vehicle.IsNew)
                this.Order.Vehicle = v;
        }
        #endregion

        #region Process Other Input Fields
        /// <summary>
        /// Copies order attributes into Custom1 to Custom5: the OrdreBehandling code becomes a text
        /// in Custom1 and the raw values of DeresRef, VårRef, Tekst3 and the grouped comment string
        /// fill the rest.
        /// </summary>
        protected override void ProcessOtherInputFields(Order order)
        {
            // ContainerRefNo holds the imported OrdreBehandling value; codes outside the five
            // listed leave Custom1 unchanged.
            switch (this[RemoteOrderFields.ContainerRefNo].FieldValueTrimmed)
            {
                case "11": order.Custom1 = "Tømming"; break;
                case "12": order.Custom1 = "Bytte"; break;
                case "13": order.Custom1 = "Innhenting"; break;
                case "18": order.Custom1 = "Ekstra tømming"; break;
                case "19": order.Custom1 = "Abonnement"; break;
            }

            order.Custom2 = this[RemoteOrderFields.ContainerType].FieldValueTrimmed;
            order.Custom3 = this[RemoteOrderFields.ContainerDescription].FieldValueTrimmed;
            order.Custom4 = this[RemoteOrderFields.LineComments].FieldValueTrimmed;
            order.Custom5 = this[RemoteOrderFields.GroupOrderComments].FieldValueTrimmed;
        }
        #endregion

        #region EndWeighing
        /// <summary>
        /// Writes a finished or deleted weighing as an .XML_OUT file, updates the external order's
        /// state and stamps the lines as exported. Returns true only when a file was written;
        /// filtered orders, direct-export-off orders and failures return false.
        /// </summary>
        public override bool EndWeighing(Order order)
        {
            order.Reload();
            // An order counts as original when it is linked to a saved external order that has an
            // order number; this choice drives the file name, transaction type, line numbering and
            // weights below.
            bool originalOrder = !(order.ExternalOrder.IsNew | string.IsNullOrEmpty(order.ExternalOrder.OrderNo));

            // Non-short-circuit & has the same result as && here. With direct export off and no
            // selection mode, only the external order's state changes and no file is written.
            if (!this.ExportOnlySelected & this.m_DontExportDirectly)
            {
                if (originalOrder)
                {
                    if (order.IsDeleted)
                        order.ExternalOrder.Processed = ProcessStates.Ready_to_syncronize;
                    else
                        order.ExternalOrder.Processed = ProcessStates.In_edit;
                    order.ExternalOrder.Write();
                }

                return false;
            }

            // A deleted order whose first line was never exported needs no cancellation file,
            // since nothing was sent.
            if (order.IsDeleted && order.Lines.Count > 0 && order.Lines[0].ExportedID == DateTime.MinValue)
            {
                return false;
            }

            // Export works only on undeleted lines in weighing order; ols[0] is the first weighing
            // and carries the main product and weight of an original order.
            OrderLine[] ols = order.Lines.ToList<OrderLine>().Where(l => !l.IsDeleted).OrderBy(l => l.WheighingNo).ToArray();

            #region Filters
            if (order.Finish_DateTime == DateTime.MinValue) return false;
            // Cash orders are skipped unless ExportCashWeighings is set.
            if (order.Payment & !this.ExportCashWeighings) return false;
            // In selection mode both the client and the first line's product must be marked
            // Exportable.
            if (this.ExportOnlySelected && (!order.Client.Exportable | !ols[0].Product.Exportable)) return false;
            #endregion

            try
            {
                #region file preparation
                // Name is U for original or V otherwise, nine digits and the time as HHmm. For
                // example an original order with OrderNo 4711 at 14:05 gives
                // U000004711_1405.XML_OUT; a non-numeric OrderNo throws and is handled by the
                // catch.
                string fileName = m_LocalWorkingPath + "\\" + (originalOrder ? "U" : "V") + (!originalOrder ? order.DepRunningNo.ToString("000000000") : System.Convert.ToInt32(order.ExternalOrder.OrderNo).ToString("000000000")) + "_" + System.DateTime.Now.ToString("HHmm") + OutExtension;

                // A second export in the same minute gets " - yyyyMMdd" before the extension; if
                // that name exists too, XmlTextWriter overwrites it.
                if (new FileInfo(fileName).Exists) fileName = fileName.Replace(OutExtension, " - " + System.DateTime.Now.ToString("yyyyMMdd") + OutExtension);

                // Windows-1252 encoding, so element names and values with ø and å are written as
                // single bytes.
                XmlTextWriter textWriter = new XmlTextWriter(fileName, Encoding.GetEncoding(1252));

                textWriter.Formatting = Formatting.Indented;

                textWriter.WriteStartDocument();
                textWriter.WriteStartElement("Ordreliste");

                textWriter.WriteStartElement("Ordre");

                #region Identification
                textWriter.WriteStartElement("Identifisering");

                // Computed before the lines are stamped further down, so it tells whether an
                // earlier export already sent this order.
                bool exported = order.Lines.ToList<OrderLine>().FirstOrDefault(l => l.ExportedID != DateTime.MinValue) != null;

                // Original orders always send "101"; other orders send "103" when deleted, "101"
                // when exported before and "104" otherwise.
                if (originalOrder) textWriter.WriteElementString("TransaksjonsType", "101");
                else textWriter.WriteElementString("TransaksjonsType", order.IsDeleted ? "103" : exported ? "101" : "104");

                textWriter.WriteElementString("Sender", "TelreTia");
                // Same three-way choice in another form: "3" deleted, "2" exported before, "1"
                // first export.
                textWriter.WriteElementString("iQubes", order.IsDeleted ? "3" : exported ? "2" : "1");
                textWriter.WriteEndElement();
                #endregion

                textWriter.Flush();

                #region OrderHead
                textWriter.WriteStartElement("OrdreHode");

                // Only fast-scale weighings carry Operatør, with the configured operator or a
                // fixed text when none is set.
                if (ols[0].TypeOfWeighing == WeighingType.FastScaleWeighing)
                    textWriter.WriteElementString("Operatør", string.IsNullOrEmpty(m_Operator) ? "Fast vekt TalbevoApp" : m_Operator);

                // A deleted non-original order gets only OppOrdreId and the texts in its head;
                // every other case writes the full head.
                if (!order.IsDeleted | (order.IsDeleted & originalOrder))
                {
                    if (originalOrder)
                        textWriter.WriteElementString("OrdreNr", order.ExternalOrder.OrderNo);

                    textWriter.WriteElementString("FraktBrevNr", order.DepRunningNo.ToString());
                    textWriter.WriteElementString("KundeNr", order.ClientRefNo.ToString());

                    // With a configured AnleggsNr, orders without a saved project or with project
                    // RefNo 1 are sent under that number with an empty name; without one, the
                    // project is only sent when it is saved.
                    if (!string.IsNullOrEmpty(m_AnleggsNr))
                    {
                        if (order.Project.IsNew | (!order.Project.IsNew && order.Project.RefNo == 1))
                        {
                            textWriter.WriteElementString("AnleggsNr", m_AnleggsNr);
                            textWriter.WriteElementString("AnleggsNavn", string.Empty);
                        }
                        else
                        {
                            textWriter.WriteElementString("AnleggsNr", order.ProjectRefNo.ToString());
                            textWriter.WriteElementString("AnleggsNavn", order.ProjectName.ToString());
                        }
                    }
                    else
                    {
                        if (!order.Project.IsNew)
                        {
                            textWriter.WriteElementString("AnleggsNr", order.ProjectRefNo.ToString());
                            textWriter.WriteElementString("AnleggsNavn", order.ProjectName.ToString());
                        }
                    }

                    #region LoadOrder

                    // Only non-original orders send OrdreBehandling "17".
                    if (!originalOrder)
                    {
                        textWriter.WriteElementString("OrdreBehandling", "17");
                    }
                    #endregion

                    // The delivery date is used when set, otherwise the second weighing's time.
                    DateTime getDateTime = order.DeliveryDate > DateTime.MinValue ? order.DeliveryDate : order.S2_Datetime;

                    // Non-original orders not yet Weighed_at_scale report LasteDato and LasteTid;
                    // originals and already weighed orders report LosseDato and LosseTid.
                    if (!originalOrder & order.ExternalOrder.Processed != ProcessStates.Weighed_at_scale)
                    {
                        textWriter.WriteElementString("LasteDato", getDateTime.ToString("yyyyMMdd"));
                        textWriter.WriteElementString("LasteTid", getDateTime.ToString("HHmmss"));
                    }
                    else
                    {
                        textWriter.WriteElementString("LosseDato", getDateTime.ToString("yyyyMMdd"));
                        textWriter.WriteElementString("LosseTid", getDateTime.ToString("HHmmss"));
                    }
                }

                //Unique ID
                textWriter.WriteElementString("OppOrdreId", order.DepRunningNo.ToString());

                // With no invoice reference the configured texts are sent, each only when not
                // empty.
                if (string.IsNullOrEmpty(order.InvoiceRef))
                {
                    if (!string.IsNullOrEmpty(m_Tekst1)) textWriter.WriteElementString("Tekst1", m_Tekst1);
                    if (!string.IsNullOrEmpty(m_Tekst2)) textWriter.WriteElementString("Tekst2", m_Tekst2);
                    if (!string.IsNullOrEmpty(m_Tekst3)) textWriter.WriteElementString("Tekst3", m_Tekst3);
                }
                else
                {
                    // Split on ";" always gives at least one part. For "PO-1;Site;x", DeresRef is
                    // "PO-1" and Tekst1 is "Site", each cut to 30 characters.
                    string[] invoiceRefs = order.InvoiceRef.Split(';');
                    textWriter.WriteElementString("VårRef", "TalbevoApp");

                    if (invoiceRefs.Length > 0)
                        textWriter.WriteElementString("DeresRef", TrimTo(invoiceRefs[0], 30));

                    if (invoiceRefs.Length > 1)
                        textWriter.WriteElementString("Tekst1", TrimTo(invoiceRefs[1], 30));

                    // With three or more parts, Tekst3 takes the order's Notes, not the third
                    // part.
                    if (invoiceRefs.Length > 2)
                        textWriter.WriteElementString("Tekst3", TrimTo(order.Notes, 30));
                }

                textWriter.WriteEndElement();
                #endregion

                // The Distanse element appears only when a name for its element is configured.
                if (!string.IsNullOrEmpty(m_RegNo))
                {
                    #region Distance
                    textWriter.WriteStartElement("Distanse");

                    // The configured text is the element name, and the vehicle reg no is its
                    // value.
                    textWriter.WriteElementString(m_RegNo, order.VehicleRegNo);

                    textWriter.WriteEndElement();
                    #endregion
                }

                #region Goods
                // Gods and BilGods are written for original orders and for other orders not yet
                // Weighed_at_scale.
                if (originalOrder | (!originalOrder & order.ExternalOrder.Processed != ProcessStates.Weighed_at_scale))
                {
                    textWriter.WriteStartElement("Gods");

                    textWriter.WriteElementString("LinjeNr", originalOrder ? "1" : (ols[0].ExportedID != DateTime.MinValue? "1": string.Empty));
                    textWriter.WriteElementString("GodsSlag", ols[0].ProductRefNo.ToString());

                    // A cancelled original order sends weight zero, as "0" for the ×1000 case and
                    // "0,00" in the others.
                    if (order.IsDeleted & originalOrder)
                    {
                        if (this.m_ExportUnitID == 2 && BOLibrary.DatabaseMU.ID == 1) 
                            textWriter.WriteElementString("Vekt", "0");
                        else
                        if (this.m_ExportUnitID == 1 && BOLibrary.DatabaseMU.ID == 2) 
                            textWriter.WriteElementString("Vekt", "0,00");
                        else
                        textWriter.WriteElementString("Vekt", "0,00");
                    }
                    else
                    if (!originalOrder)
                    {
                        // Non-original orders send the total net of all lines. For a total of
                        // 12.346: ×1000 gives "12346", ÷1000 gives "0,01" and unchanged gives
                        // "12,35"; dots become commas and spaces are removed.
                        if (this.m_ExportUnitID == 2 && BOLibrary.DatabaseMU.ID == 1) textWriter.WriteElementString("Vekt", (order.Lines.TotalNet() * 1000).ToString("#####0"));
                        else if (this.m_ExportUnitID == 1 && BOLibrary.DatabaseMU.ID == 2) textWriter.WriteElementString("Vekt", (order.Lines.TotalNet() / Convert.ToDecimal(1000)).ToString("#####0.00").Replace(".", ",").Replace(" ", ""));
                        else
                        textWriter.WriteElementString("Vekt", order.Lines.TotalNet().ToString("#####0.00").Replace(".", ",").Replace(" ", ""));
                    }
                    else
                    {
                        // Original orders send the first line only: Net when its unit category and
                        // calc formula are 0, otherwise M3stk, with the same unit scaling and
                        // comma format.
                        if (this.m_ExportUnitID == 2 && BOLibrary.DatabaseMU.ID == 1) textWriter.WriteElementString("Vekt", ols[0].Product.Unit.Category == 0 & ols[0].CalcFormula == 0 ? (ols[0].Net * 1000).ToString("#####0") : ols[0].M3stk.ToString("#####0.00").Replace(".", ",").Replace(" ", ""));
                        else if (this.m_ExportUnitID == 1 && BOLibrary.DatabaseMU.ID == 2) textWriter.WriteElementString("Vekt", (ols[0].Product.Unit.Category == 0 & ols[0].CalcFormula == 0 ? ols[0].Net / Convert.ToDecimal(1000) : ols[0].M3stk).ToString("#####0.00").Replace(".", ",").Replace(" ", ""));
                        else textWriter.WriteElementString("Vekt", (ols[0].Product.Unit.Category == 0 & ols[0].CalcFormula == 0 ? ols[0].Net : ols[0].M3stk).ToString("#####0.00").Replace(".", ",").Replace(" ", ""));
                    }

                    textWriter.WriteEndElement();

                    // Counts line numbers only for lines exported before, so new lines get an
                    // empty LinjeNr.
                    int olNo = 1;
                    // Originals start at index 1 because their first line was already sent as
                    // Gods; other orders list every line, while Gods carried their total.
                    for (int i = originalOrder ? 1 : 0; i < ols.Count(); i++)
                    {
                        OrderLine ol = ols[i];
                        if (ol.IsDeleted) continue;

                        textWriter.WriteStartElement("BilGods");

                        // For lines A exported before and B new, A gets "1" and B gets an empty
                        // number.
                        textWriter.WriteElementString("LinjeNr", ol.ExportedID != DateTime.MinValue ? olNo++.ToString() : string.Empty);
                        textWriter.WriteElementString("ArtikkelNr", ol.ProductRefNo.ToString());
                        textWriter.WriteElementString("ArtikkelNavn", ol.ProductName);
                        if (!string.IsNullOrEmpty(m_AvdelingsNr)) textWriter.WriteElementString("AvdelingsNr", m_AvdelingsNr);

                        if (order.IsDeleted & originalOrder)
                        {
                            if (this.m_ExportUnitID == 2 && BOLibrary.DatabaseMU.ID == 1) textWriter.WriteElementString("Mengde", "0");
                            else
                            if (this.m_ExportUnitID == 1 && BOLibrary.DatabaseMU.ID == 2) textWriter.WriteElementString("Mengde", "0,00");
                            else
                            textWriter.WriteElementString("Mengde", "0,00");
                        }
                        else
                        {
                            // Same unit choice and scaling as the Gods weight, applied to each
                            // line's own Net or M3stk.
                            if (this.m_ExportUnitID == 2 && BOLibrary.DatabaseMU.ID == 1) textWriter.WriteElementString("Mengde", ol.Product.Unit.Category == 0 & ol.CalcFormula == 0 ? (ol.Net * 1000).ToString("#####0").Replace(".", ",").Replace(" ", "") : ol.M3stk.ToString("#####0.00").Replace(".", ",").Replace(" ", ""));
                            else if (this.m_ExportUnitID == 1 && BOLibrary.DatabaseMU.ID == 2) textWriter.WriteElementString("Mengde", (ol.Product.Unit.Category == 0 & ol.CalcFormula == 0 ? ol.Net / Convert.ToDecimal(1000) : ol.M3stk).ToString("#####0.00").Replace(".", ",").Replace(" ", ""));
                            else textWriter.WriteElementString("Mengde", (ol.Product.Unit.Category == 0 & ol.CalcFormula == 0 ? ol.Net : ol.M3stk).ToString("#####0.00").Replace(".", ",").Replace(" ", ""));
                        }

                        textWriter.WriteEndElement();
                    }

                    // Every line is stamped with the current time, deleted ones included, so the
                    // next export sees the order as exported; order.Write below saves the stamps.
                    for (int i = 0; i < order.Lines.Count; i++)
                        order.Lines[i].ExportedID = DateTime.Now;
                }

                #endregion

                // Notes2 goes out as Melding FeltNr 35, which makes TransferExternalOrders also
                // copy the file to INN\Avvik.
                if (!string.IsNullOrEmpty(order.Notes2))
                {
                    textWriter.WriteStartElement("Melding");

                    textWriter.WriteElementString("FeltNr", "35");
                    textWriter.WriteElementString("Tekst", order.Notes2);

                    textWriter.WriteEndElement();
                }

                // The vehicle note is added only when the parameter is exactly "1", and Notes is
                // appended after " / " when present.
                if (m_MeldingMedBil == "1")
                {
                    textWriter.WriteStartElement("Melding");

                    textWriter.WriteElementString("FeltNr", m_Melding);
                    textWriter.WriteElementString("Tekst", "Notat fra vekt: " + order.VehicleRegNo + (!string.IsNullOrEmpty(order.Notes) ? " / " + order.Notes : string.Empty));

                    textWriter.WriteEndElement();
                }

                // Only orders without an external order are put into the configured order group.
                if (!originalOrder)
                {
                    textWriter.WriteStartElement("OrdreGruppe");

                    textWriter.WriteElementString("GruppeNr", this.m_GruppeNr);

                    textWriter.WriteEndElement();
                }

                // A PDF reference is only added when both the PDF folder and the second ticket
                // template are configured for the department.
                bool findDocuments = !string.IsNullOrEmpty(TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("PDFTicketsPath", string.Empty, null, order.Department).Value)
                                    && !string.IsNullOrEmpty(TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("SecondTicketTemplate", string.Empty, null, order.Department).Value);

                if (findDocuments)
                {
                    textWriter.WriteStartElement("Objekter");

                    // Name is the department RefNo in four digits plus the running number in
                    // eight, for example department 7 and running number 123 give 000700000123.
                    textWriter.WriteElementString("ObjektNavn", order.Department.RefNo.ToString("0000") + order.DepRunningNo.ToString("00000000"));
                    textWriter.WriteElementString("ObjektUrl", TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("PDFTicketsPath", string.Empty, null, order.Department).Value + "\\" + order.Department.RefNo.ToString("0000") + order.DepRunningNo.ToString("00000000") + ".pdf");
                    textWriter.WriteElementString("ArkivMappe", "Fraktbrev");

                    textWriter.WriteEndElement();
                }

                textWriter.WriteEndElement();
                textWriter.WriteEndElement();

                textWriter.WriteEndDocument();
                textWriter.Flush();
                textWriter.Close();
                #endregion

                #region Post Processing

                // Originals move to Weighed_at_scale, or Ready_to_syncronize when deleted, so
                // ProcessInput no longer picks them once the state is 2 or more.
                if (originalOrder)
                {
                    if (order.IsDeleted)
                        order.ExternalOrder.Processed = ProcessStates.Ready_to_syncronize;
                    else
                        order.ExternalOrder.Processed = ProcessStates.Weighed_at_scale;
                    order.ExternalOrder.Write();
                }
                // Saves the order, including the ExportedID stamps set while writing the lines.
                order.Write();
                OnNewRemoteOrders();

                try
                {
                    DirectoryInfo externalOrdersBufferDirectory = new DirectoryInfo(this.m_LocalWorkingPath + "\\Buffer");
                    DirectoryInfo externalOrdersBufferDirectorySucceded = new DirectoryInfo(externalOrdersBufferDirectory.FullName.Replace("\\Buffer", string.Empty) + "\\Succeded\\Out\\" + System.DateTime.Now.ToString("yyyyMMdd"));
                    if (!externalOrdersBufferDirectorySucceded.Exists) externalOrdersBufferDirectorySucceded.Create();

                    if (new FileInfo(externalOrdersBufferDirectorySucceded.FullName + fileName.Replace(this.m_LocalWorkingPath, string.Empty)).Exists)
                        System.IO.File.Copy(fileName, externalOrdersBufferDirectorySucceded.FullName + fileName.Replace(this.m_LocalWorkingPath, string.Empty) + "." + System.DateTime.Now.ToString("ddMMyyyyhhmmss"));
                    else
                        System.IO.File.Copy(fileName, externalOrdersBufferDirectorySucceded.FullName + fileName.Replace(this.m_LocalWorkingPath, string.Empty));
                }
                catch { }

                #endregion
            }
            catch (Exception e)
            {
                // Any failure while writing sends the original order back to In_edit, so it can be
                // exported again, and returns false.
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Calleren", "Error creating file", e.Message, BOLibrary.CurrentDepartment, order);
                if (originalOrder)
                {
                    order.ExternalOrder.Processed = ProcessStates.In_edit;
                    order.ExternalOrder.Write();
                }

                OnNewRemoteOrders();
                return false;
            }
            finally
            {
                try   ///This will give us some visibility at weither order is exported or not.
                {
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

        /// <summary>
        /// Deletions go through the same export, where the IsDeleted branches of EndWeighing
        /// produce the cancellation.
        /// </summary>
        public override bool WeighingDeleted(Order order)
        {
            return EndWeighing(order);
        }

        #endregion

        #region IDisposable Members
        /// <summary>
        /// Stops the timer and detaches the handler, so no new tick starts; a tick already running
        /// still completes.
        /// </summary>
        public override void Dispose()
        {
            m_NewFileTimer.Stop();
            m_NewFileTimer.Elapsed -= new ElapsedEventHandler(NewFileTimer_Elapsed);
        }
        #endregion
        #region Write2DB & DateTime Convert
        /// <summary>
        /// Stores the current field values as a new ExternalOrder with RecordStatus "N" and
        /// RecordInfo "1", first soft-deleting unprocessed rows of the same group and skipping the
        /// insert when a processed row for the same order and line exists.
        /// </summary>
        private void WriteToDatabase()
        {
            ExternalOrder list = new ExternalOrder();

            list.RecordStatus   = "N";
            list.RecordInfo     = "1";
            list.OrderComments  = this[RemoteOrderFields.OrderComments].FieldValueTrimmed;
            // Group and order number are the same value, which is why ProcessInput's two filters
            // hit one number.
            list.GroupOrderNo   = list.OrderNo = this[RemoteOrderFields.OrderNo].FieldValueTrimmed;
            list.LineNo         = this[RemoteOrderFields.LineNo].FieldValueTrimmed;
            if (string.IsNullOrEmpty(list.LineNo)) list.LineNo = list.OrderNo;

            // Numbers are only set when NumericValue is not 0; text too large for Convert.ToInt32
            // throws to the caller, which fails the file or rolls back the SQL import.
            if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed) != 0) list.ClientRefNo = System.Convert.ToInt32(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed);
            list.ClientName     = TrimTo(this[RemoteOrderFields.ClientName].FieldValueTrimmed, 30);
            list.ClientAddress1 = TrimTo(this[RemoteOrderFields.ClientAddress1].FieldValueTrimmed, 30);
            list.ClientPostNo   = this[RemoteOrderFields.ClientPostNo].FieldValueTrimmed;
            list.ClientPostOffice = this[RemoteOrderFields.ClientPostOffice].FieldValueTrimmed;

            if(ROLibrary.NumericLongValue(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed) != 0) list.ProductRefNo = System.Convert.ToInt64(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed);
            list.ProductName    = this[RemoteOrderFields.ProductName].FieldValueTrimmed;
            list.VehicleRegNo     = this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed;

            if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed) != 0) list.ClientProjectRefNo = System.Convert.ToInt32(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed);
            list.ClientProjectName = TrimTo(this[RemoteOrderFields.ClientProjectName].FieldValueTrimmed, 30);
            list.TrailerNo        = this[RemoteOrderFields.ContainerRefNo].FieldValueTrimmed;
            list.ChamberNo        = this[RemoteOrderFields.ContainerType].FieldValueTrimmed;
            list.Transport        = this[RemoteOrderFields.ContainerDescription].FieldValueTrimmed;
            list.LineComments     = this[RemoteOrderFields.LineComments].FieldValueTrimmed;
            list.GroupOrderComments = this[RemoteOrderFields.GroupOrderComments].FieldValueTrimmed;
            list.DriverName       = this[RemoteOrderFields.DriverName].FieldValueTrimmed;

            // Only Processed = 0 rows are replaced, so a resent order supersedes a pending one.
            // For example order 500 sent twice before pickup leaves only the newer row active.
            Engine.ExtecuteSQLReturnResult("Update ExternalOrders SET RecordDeleted = 1 WHERE Processed = 0 AND GroupOrderNo = '" + SqlEscape(list.GroupOrderNo) + "' AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString());

            // If the order has already been picked up, Processed is not 0, this returns "1" and
            // the new copy is not written, so a weighed order is never duplicated.
            string checkOrder = Engine.ExtecuteSQLReturnResult("IF EXISTS (SELECT * FROM ExternalOrders WHERE OrderNo = '" + SqlEscape(list.OrderNo) + "' AND OrderLineNo = '" + SqlEscape(list.LineNo) + "' AND Processed <> 0 AND RecordDeleted = 0 AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString() + ") SELECT 1 ELSE SELECT 0");
            if (checkOrder != "1") list.Write();
        }

        /// <summary>
        /// Reads the first eight characters as year, month and day, ignoring any time that follows;
        /// null, short, non-numeric or impossible dates all fall into the catch.
        /// </summary>
        private DateTime GetDateTime(string dateTime)
        {
            try
            {
                return new DateTime(
                    Convert.ToInt32(dateTime.Substring(0, 4)),
                    Convert.ToInt32(dateTime.Substring(4, 2)),
                    Convert.ToInt32(dateTime.Substring(6, 2)));
            }
            catch (Exception)
            {
                // MinValue stands for no date; callers write an empty value when the result is not
                // above it.
                return DateTime.MinValue;
            }
        }
        #endregion

        #region ImportOrderFromCalleren
        /// <summary>
        /// Both are set from app settings in the constructor; either one empty disables
        /// ImportOrderFromCalleren.
        /// </summary>
        private string m_SQLConnectionString = string.Empty;
        private string m_OrdersViewName = string.Empty;

        /// <summary>
        /// Reads one order number from the configured SQL view and stores each returned row through
        /// WriteToDatabase inside one Engine transaction, which is rolled back if anything throws.
        /// </summary>
        public void ImportOrderFromCalleren(string remoteOrderNumber)
        {
            if(string.IsNullOrEmpty(this.m_SQLConnectionString) | string.IsNullOrEmpty(this.m_OrdersViewName)) return;
            // Same lock as ReadRemoteOrders, since both fill the shared field queue.
            lock (Fields)
            try
            {
                // The three-second connection timeout is appended to the configured string, so an
                // unreachable server fails fast into the rollback.
                using (SqlConnection connection = new SqlConnection(this.m_SQLConnectionString + ";Connection Timeout=3"))
                {
                    DataTable dataTable = new DataTable();

                    // The order number is passed as a parameter, while the view name comes from
                    // configuration and is inserted as text.
                    SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM " + this.m_OrdersViewName + " WHERE OrdreNr = @OrdreNr", connection);
                    dataAdapter.SelectCommand.Parameters.AddWithValue("@OrdreNr", remoteOrderNumber ?? string.Empty);
                    dataAdapter.Fill(dataTable);

                    // Started after the view read, so the remote query is not held inside the
                    // local transaction.
                    Engine.BeginTransaction();
                    foreach (DataRow row in dataTable.Rows)
                    {
                        this.Fields.Clear();
                        this.BuildFields();

                        #region Read Orderfields
                        this[RemoteOrderFields.OrderComments].FieldValue = row["LøpeNr"].ToString();
                        this[RemoteOrderFields.OrderNo].FieldValue = row["OrdreNr"].ToString();
                        this[RemoteOrderFields.LineNo].FieldValue = "1";
                        this[RemoteOrderFields.DeliveryDate].FieldValue = row["LasteDato"].ToString();
                        this[RemoteOrderFields.VehicleRegNo].FieldValue = row["BilNr"].ToString();
                        this[RemoteOrderFields.DriverName].FieldValue = row["SjåførNr"].ToString();
                        this[RemoteOrderFields.ClientRefNo].FieldValue = row["KundeNr"].ToString();
                        this[RemoteOrderFields.ClientName].FieldValue = row["KundeNavn"].ToString();
                        this[RemoteOrderFields.ClientAddress1].FieldValue = row["Adresse1"].ToString();
                        this[RemoteOrderFields.ClientPostNo].FieldValue = row["PostStedNr"].ToString();
                        this[RemoteOrderFields.ClientPostOffice].FieldValue = row["PostStedNavn"].ToString();
                        this[RemoteOrderFields.ClientProjectRefNo].FieldValue = row["AnleggsNr"].ToString();
                        this[RemoteOrderFields.ClientProjectName].FieldValue = row["AnleggsNavn"].ToString();
                        this[RemoteOrderFields.ContainerRefNo].FieldValue = row["OrdreBehandling"].ToString();
                        this[RemoteOrderFields.ContainerType].FieldValue = row["DeresRef"].ToString();
                        this[RemoteOrderFields.ContainerDescription].FieldValue = row["VårRef"].ToString();
                        this[RemoteOrderFields.LineComments].FieldValue = row["Tekst3"].ToString();
                        this[RemoteOrderFields.ProductRefNo].FieldValue = row["GodsSlag"].ToString();
                        this[RemoteOrderFields.ProductName].FieldValue = row["Beskrivelse"].ToString();
                        #endregion

                        try
                        {
                            // Keeps the 17-position layout of the file import but reads view
                            // columns: Beskrivelse takes the BilGods place, Melding11 and
                            // Melding12 take both FeltNr places and the text places, and
                            // ContainerNr appears twice. A missing column throws, is logged, and
                            // leaves the field empty.
                            this[RemoteOrderFields.GroupOrderComments].FieldValue = 
                                row["Operatør"].ToString() + ";"
                                + row["AvtaleNr"].ToString() + ";"
                                + (row["ContainerNr"] != null ? row["ContainerNr"].ToString() : string.Empty) + ";"
                                + row["Beskrivelse"].ToString() + ";"
                                + row["Tekst3"].ToString() + ";"
                                + (row["Melding11"] != null ? row["Melding11"].ToString() : string.Empty) + ";"
                                + (row["Melding12"] != null ? row["Melding12"].ToString() : string.Empty) + ";"
                                + row["VårRef"].ToString() + ";"
                                + row["DeresRef"].ToString() + ";"
                                + (this.GetDateTime(row["UtsettDato"].ToString()) > DateTime.MinValue ? this.GetDateTime(row["UtsettDato"].ToString()).ToString("dd/MM/yyyy") : string.Empty) + ";"
                                + (this.GetDateTime(row["AvsluttDato"].ToString()) > DateTime.MinValue ? this.GetDateTime(row["AvsluttDato"].ToString()).ToString("dd/MM/yyyy") : string.Empty) + ";"
                                + row["FraGateNavn"].ToString() + " " + row["FraGateNr"].ToString() + ";"
                                + row["FraPostStedNr"].ToString() + " " + row["FraPostStedNavn"].ToString() + ";"
                                + (row["ContainerNr"] != null ? row["ContainerNr"].ToString() : string.Empty) + ";"
                                + (row["Melding11"] != null ? row["Melding11"].ToString() : string.Empty) + ";"
                                + (row["Melding12"] != null ? row["Melding12"].ToString() : string.Empty) + ";"
                                + (this.GetDateTime(row["SisteTømmeDato"].ToString()) > DateTime.MinValue ? this.GetDateTime(row["SisteTømmeDato"].ToString()).ToString("dd/MM/yyyy") : string.Empty);
                        }
                        catch (Exception e)
                        {
                            ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Interface Calleren", "Error reading order fields for order " + remoteOrderNumber, e.ToString(), BOLibrary.CurrentDepartment);
                        }

                        try
                        {
                            // Removes this order's rows with Processed below 2 that no Orders row
                            // refers to, so an order in use by a weighing is kept; errors here are
                            // ignored and the write still runs.
                            Engine.ExtecuteSQLReturnResult("DELETE ExternalOrders WHERE Processed < 2 AND OrderNo = '" + SqlEscape(remoteOrderNumber) + "' AND NOT EXISTS (SELECT * FROM Orders WHERE ExternalOrderID = ExternalOrders.ID) AND CompanyID = " + BOLibrary.CurrentDepartment.Company.ID.ToString());
                        }
                        catch { }

                        // Goes through the same checks as file imports, including the replace and
                        // duplicate rules.
                        this.WriteToDatabase();

                        this.Fields.Clear();
                        this.BuildFields();
                    }

                    // Committed only after every row was written; the connection is then closed,
                    // which the using block would also do.
                    Engine.CommitTransaction();
                    connection.Close();
                }
            }
            catch (Exception)
            {
                // Resets the field queue before the rollback, so no partly filled order stays
                // behind for the next caller.
                this.Fields.Clear();
                this.BuildFields();

                Engine.RollbackTransaction();
            }
        }
        #endregion
    }
}
