/*
 * Copies data one way, from a server database into the local database, using a sync scope named
 * TelretiaScope over a fixed list of tables on both sides. The server connection string is built
 * once by InitializeConnectionStrings, from a settings template and a row returned by a licensing
 * web service. ProvisioningNeeded attaches the background worker's handler.
 * SetupSyncAndProvisionDatabases then runs that handler: it removes and re-creates the scope on
 * both databases, first backing up and emptying the server tables when the provisioning flag is
 * set. Sync downloads changes through the shared orchestrator and reports counts through
 * ProgressChanged.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data.SqlServer;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data;
using System.IO;
using System.Data;
using System.Configuration;
using System.Reflection;
using System.ComponentModel;
using TelreTia.Common.Cryptography;

namespace TelreTia.Common.iW8Sync
{
    public class iW8Sync
    {
        /// <summary>
        /// Inside this class the name EventHandler means this non-generic delegate; the
        /// EventHandler&lt;T&gt; subscriptions below still bind to the generic system type because
        /// the arity differs.
        /// </summary>
        public delegate void EventHandler(int totalChanges, int totalApplied);
        /// <summary>
        /// Raised with the scope's total and applied change counts during a sync, and with (0, 0)
        /// when the orchestrator returns to Ready. It is invoked directly, so a handler must be
        /// attached before Sync runs.
        /// </summary>
        public event EventHandler ProgressChanged;
        /// <summary>
        /// A single orchestrator shared by SetupProvidersAndOrchestrator and Sync; it only has
        /// providers after one of the setup paths has run.
        /// </summary>
        private SyncOrchestrator m_Sync = new SyncOrchestrator();
        
        /// <summary>
        /// These server details stay empty until InitializeConnectionStrings fills them from the
        /// first row of the web service result.
        /// </summary>
        private string iW8_IP_Address = string.Empty;
        private string iW8_Username = string.Empty;
        private string iW8_Password = string.Empty;
        /// <summary>
        /// Folder on the server that receives the backup file; the worker appends a trailing
        /// backslash if it is missing.
        /// </summary>
        private string iW8_Server_BackupLocation = string.Empty;
        private string iW8_Server_DatabaseLocation = string.Empty;
        private string iW8_ServerName = string.Empty;
        private string iW8_InstanceName = string.Empty;
        private string iW8_ServerPort = string.Empty;

        /// <summary>
        /// Starts as a template containing [iW8_IP], [DATABASE], [UserName] and [Password];
        /// InitializeConnectionStrings overwrites it with the filled-in string, which every later
        /// connection to the server uses.
        /// </summary>
        private string iW8_Conn = TelreTia.Common.iW8Sync.Properties.Settings.Default.iW8_ConnectionString;
        private string m_WSUrl = "https://www.licensing.example/licenses/registration.asmx";
        public string TotalUpdates = string.Empty;
        public string TotalComplete = string.Empty;


        /// <summary>
        /// Shared by both providers as their transaction size and memory cache size.
        /// </summary>
        private static uint BatchSize = 50000;
        private static uint MemorySize = 100000;

        /// <summary>
        /// Used by the worker to run SQLValidate_iW8 against the server connection right after the
        /// backup.
        /// </summary>
        DDL.DatabaseManager dbManager = new DDL.DatabaseManager();

        /// <summary>
        /// Runs IW8BackGroundWorker_DoWork once ProvisioningNeeded has attached it. Sync checks
        /// IsBusy so it never starts while provisioning is still running.
        /// </summary>
        BackgroundWorker iW8BackGroundWorker = new BackgroundWorker();

        public iW8Sync()
        {
          
        }
        /// <summary>
        /// Reports whether the current server connection string can be opened. Any exception,
        /// including a malformed string that still holds placeholders, yields false instead of
        /// propagating.
        /// </summary>
        public bool GoodConnection()
        {
            try
            {
                SqlConnection objConn = new SqlConnection(iW8_Conn);
                objConn.Open();

                // Open either succeeds or throws, so in practice the else branch is reached only
                // by an unexpected state; the open connection is closed before returning true.
                if (objConn.State == ConnectionState.Open)
                {
                    objConn.Close();
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                return false;
            }

        }

        /// <summary>
        /// Asks the licensing service for this license's server, fills the placeholders of iW8_Conn
        /// and returns whether the result opens. Because iW8_Conn is overwritten, the placeholders
        /// are gone after the first pass, and a second call on the same instance leaves the target
        /// unchanged.
        /// </summary>
        public bool InitializeConnectionStrings(string license)
        {
            bool RetVal = false;

            TelreTia.Common.Updater.licensing.Registration objLicensing = new TelreTia.Common.Updater.licensing.Registration();
            objLicensing.Url = m_WSUrl;

            // call the token generator, passing your license key and your client's system ID
            System.Data.DataSet ds = objLicensing.IW8Server(license);
            // No tables in the result means no server is registered for the license, so sync is
            // switched off globally and false is returned.
            if (ds.Tables.Count == 0)
            {
                TelreTia.Common.Editors.EDLibrary.TelretiaSyncEnabled = false;
                RetVal = false;
            }
            else
            {
                // Only the first row of the first table is read.
                iW8_InstanceName = ds.Tables[0].Rows[0]["InstanceName"].ToString();
                iW8_Server_BackupLocation = ds.Tables[0].Rows[0]["BackupLocation"].ToString();
                iW8_Server_DatabaseLocation = ds.Tables[0].Rows[0]["DatabaseLocation"].ToString();
                iW8_Username = ds.Tables[0].Rows[0]["Username"].ToString();
                iW8_Password = ds.Tables[0].Rows[0]["Password"].ToString();
                iW8_ServerName = ds.Tables[0].Rows[0]["Name"].ToString();
                iW8_IP_Address = ds.Tables[0].Rows[0]["IPAddress"].ToString();
                iW8_ServerPort = ds.Tables[0].Rows[0]["Port"].ToString();

                if (iW8_ServerPort == string.Empty)
                {
                    if (iW8_InstanceName != string.Empty && iW8_InstanceName != iW8_ServerName)
                        iW8_Conn = iW8_Conn.Replace("[iW8_IP]", iW8_IP_Address + "\\" + iW8_InstanceName);
                    else
                        iW8_Conn = iW8_Conn.Replace("[iW8_IP]", iW8_IP_Address);
                }
                else
                {
                    if (iW8_InstanceName != string.Empty && iW8_InstanceName != iW8_ServerName)
                        iW8_Conn = iW8_Conn.Replace("[iW8_IP]", iW8_IP_Address + "," + iW8_ServerPort + "\\" + iW8_InstanceName);
                    else
                        iW8_Conn = iW8_Conn.Replace("[iW8_IP]", iW8_IP_Address + "," + iW8_ServerPort);
                }

                // The database name combines the current company's ids. Company 12 and location 3
                // give WeighingSystem_12_3. The backup in the worker uses the same pattern.
                iW8_Conn = iW8_Conn.Replace("[DATABASE]", "WeighingSystem_" + BusinessObjects.BOLibrary.CurrentCompany.iW8_CompanyId + "_" + BusinessObjects.BOLibrary.CurrentCompany.iW8_LocationId);
                iW8_Conn = iW8_Conn.Replace("[UserName]", iW8_Username);
                // The stored password is decrypted before it goes into the connection string.
                iW8_Conn = iW8_Conn.Replace("[Password]", new Encryptor().DecryptCRM(iW8_Password));

                // The result reflects whether the finished string actually connects, not just
                // whether the service answered.
                RetVal = GoodConnection();
                
              
                
            }

            return RetVal;

            

            
        }


        /// <summary>
        /// Returns true when either database lacks TelretiaScope, and false when both have it. It
        /// also returns false when the check itself throws, for example because the server is
        /// unreachable.
        /// </summary>
        public bool ProvisioningNeeded()
        {
            try
            {

                SqlConnection cliConn = new SqlConnection(BusinessObjects.DBAccess.ConnectionString);
                SqlConnection srvConn = new SqlConnection(iW8_Conn);

                SqlSyncScopeProvisioning cliConfig = new SqlSyncScopeProvisioning(cliConn);
                SqlSyncScopeProvisioning srvConfig = new SqlSyncScopeProvisioning(srvConn);
                // The background worker's DoWork is attached only here.
                // SetupSyncAndProvisionDatabases does nothing useful until this has run; repeated
                // calls keep a single handler.
                iW8BackGroundWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler(IW8BackGroundWorker_DoWork);
                iW8BackGroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(IW8BackGroundWorker_DoWork);
                // Both sides must hold the scope; a scope present on only one side still counts as
                // needing provisioning.
                if (cliConfig.ScopeExists("TelretiaScope") && srvConfig.ScopeExists("TelretiaScope"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {

                return false;
            }

        }

        /// <summary>
        /// Removes TelretiaScope from the local database first and then from the server, each only
        /// if it exists. A missing scope on either side is skipped rather than treated as an error.
        /// </summary>
        public void Deprovision()
        {
            SqlConnection cliConn = new SqlConnection(BusinessObjects.DBAccess.ConnectionString);
            SqlConnection srvConn = new SqlConnection(iW8_Conn);
            SqlSyncScopeProvisioning cliConfig = new SqlSyncScopeProvisioning(cliConn);
            SqlSyncScopeProvisioning srvConfig = new SqlSyncScopeProvisioning(srvConn);

            if (cliConfig.ScopeExists("TelretiaScope"))
            {
                SqlSyncScopeDeprovisioning cd = new SqlSyncScopeDeprovisioning(cliConn);
                // Deprovisioning can take long on large databases, hence the 10000-second timeout.
                cd.CommandTimeout = 10000;
                cd.DeprovisionScope("TelretiaScope");
            }

            if (srvConfig.ScopeExists("TelretiaScope"))
            {
                SqlSyncScopeDeprovisioning sd = new SqlSyncScopeDeprovisioning(srvConn);
                sd.CommandTimeout = 10000;
                sd.DeprovisionScope("TelretiaScope");
            }
        }


        /// <summary>
        /// Wires the providers and orchestrator without touching either schema. It assumes both
        /// databases already hold TelretiaScope, for example when ProvisioningNeeded returned
        /// false.
        /// </summary>
        public void SetupSync()
        {
            SqlConnection cliConn = new SqlConnection(BusinessObjects.DBAccess.ConnectionString);
            SqlConnection srvConn = new SqlConnection(iW8_Conn);
            SqlSyncScopeProvisioning cliConfig = new SqlSyncScopeProvisioning(cliConn);
            SqlSyncScopeProvisioning srvConfig = new SqlSyncScopeProvisioning(srvConn);
            SetupProvidersAndOrchestrator(cliConn, srvConn);
        }

        /// <summary>
        /// Starts the background work that provisions the databases and sets up the client and server sync providers.
        /// </summary>
        public void SetupSyncAndProvisionDatabases()
        {
            // A call made while the worker is still running is ignored, so provisioning is never
            // started twice at once.
            if(!iW8BackGroundWorker.IsBusy)
                iW8BackGroundWorker.RunWorkerAsync();
            
            
        }

        /// <summary>
        /// Runs on the worker thread. Both scopes are always dropped, the server's first. When the
        /// provisioning flag is set, the server database is backed up, validated and emptied. Both
        /// databases are then reprovisioned and the orchestrator is wired, so a later Sync can
        /// start.
        /// </summary>
        private void IW8BackGroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
                    SqlConnection cliConn = new SqlConnection(BusinessObjects.DBAccess.ConnectionString);
                    SqlConnection srvConn = new SqlConnection(iW8_Conn);

                    SqlSyncScopeProvisioning cliConfig = new SqlSyncScopeProvisioning(cliConn);
                    SqlSyncScopeProvisioning srvConfig = new SqlSyncScopeProvisioning(srvConn);

                    if (srvConfig.ScopeExists("TelretiaScope"))
                    {
                        SqlSyncScopeDeprovisioning sd = new SqlSyncScopeDeprovisioning(srvConn);
                        sd.CommandTimeout = 10000;
                        sd.DeprovisionScope("TelretiaScope");
                    }

                    if (cliConfig.ScopeExists("TelretiaScope"))
                    {
                        SqlSyncScopeDeprovisioning cd = new SqlSyncScopeDeprovisioning(cliConn);
                        cd.CommandTimeout = 10000;
                        cd.DeprovisionScope("TelretiaScope");
                    }


                    // Only this branch backs up and clears the server; without the flag the scopes
                    // are simply rebuilt over the existing data.
                    if (BusinessObjects.BOLibrary.iW8ProvisioningNeeded)
                    {
                        string DB_Conn = BusinessObjects.DBAccess.ConnectionString;

                        // Keeps the disk path well formed when the file name is appended directly
                        // after the folder.
                        if (!iW8_Server_BackupLocation.EndsWith("\\"))
                            iW8_Server_BackupLocation += "\\";

                        // Single quotes in the folder are doubled so the path stays one SQL string
                        // literal; the [DATABASE] and [DATABASEBACKUP] markers are filled in next.
                        string m_SQLCommand = @"BACKUP DATABASE [DATABASE] TO  DISK = '" + iW8_Server_BackupLocation.Replace("'", "''") + "[DATABASEBACKUP]' WITH  INIT ,  NOUNLOAD ,  NAME = N'[DATABASEBACKUP]',  NOSKIP ,  STATS = 10,  NOFORMAT";
                        m_SQLCommand = m_SQLCommand.Replace("[DATABASE]", "WeighingSystem_" + BusinessObjects.BOLibrary.CurrentCompany.iW8_CompanyId + "_" + BusinessObjects.BOLibrary.CurrentCompany.iW8_LocationId);
                        // The file name adds a timestamp in month-day-year-hour-minute-second
                        // order, so each backup gets its own file and WITH INIT only overwrites a
                        // file of the same name.
                        m_SQLCommand = m_SQLCommand.Replace("[DATABASEBACKUP]", "WeighingSystem_" + BusinessObjects.BOLibrary.CurrentCompany.iW8_CompanyId + "_" + BusinessObjects.BOLibrary.CurrentCompany.iW8_LocationId + "_" + DateTime.Now.ToString("MMddyyyyHHmmss") + ".bak");
                        SqlCommand cmd = new SqlCommand(m_SQLCommand);

                        //backup
                        srvConn.Open();
                        // Zero means no timeout for SqlCommand, which matters because the backup
                        // can run long.
                        cmd.CommandTimeout = 0;
                        cmd.Connection = srvConn;
                        cmd.ExecuteNonQuery();
                        dbManager.SQLValidate_iW8(iW8_Conn);

                        List<string> tableNames = new List<string>();
                        // Collects every base table except the sync framework's own metadata
                        // tables, so the scope bookkeeping is not deleted with the data.
                        cmd.CommandText = "SELECT table_name FROM information_schema.tables WHERE TABLE_TYPE = 'Base Table' AND TABLE_NAME NOT in ('scope_info','scope_config','schema_info')";
                        SqlDataReader dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            tableNames.Add(dr[0].ToString());
                        }
                        dr.Close();
                        // disable all constraints
                        cmd.CommandText = "EXEC sp_msforeachtable \"ALTER TABLE ? NOCHECK CONSTRAINT all\";";
                        cmd.ExecuteNonQuery();

                        foreach (string tableName in tableNames)
                        {
                            // Closing brackets in a table name are doubled so the bracketed
                            // identifier stays intact.
                            cmd.CommandText = "DELETE FROM [" + tableName.Replace("]", "]]") + "];";
                            cmd.ExecuteNonQuery();
                        }

                        // re-enable all constraints
                        cmd.CommandText = "EXEC sp_msforeachtable \"ALTER TABLE ? WITH CHECK CHECK CONSTRAINT all\";";
                        cmd.ExecuteNonQuery();


                        srvConn.Close();
                        // Puts back the local connection string captured before the backup, so the
                        // client side keeps pointing at the same database.
                        BusinessObjects.DBAccess.ConnectionString = DB_Conn;


                    }
                    //End Provisioning

                    ProvisionDatabase(cliConn);
                    // Each side gets a scope description built from its own schema, and the client
                    // is provisioned before the server.
                    ProvisionDatabase(srvConn);

                    // Runs last, so Sync sees providers only after both scopes exist.
                    SetupProvidersAndOrchestrator(cliConn, srvConn);
        }


        /// <summary>
        /// Connects the client and server synchronization providers to the orchestrator, sets the synchronization 
        /// direction, and subscribes to events that are fired by the providers. Synchronization should not be 
        /// started until after this method has been called.
        /// </summary>
        /// <param name="localConn">The local database connection.</param>
        /// <param name="serverConn">The database server connection.</param>
        private void SetupProvidersAndOrchestrator(SqlConnection localConn, SqlConnection serverConn)
        {
            // Create the SqlSyncProvider objects.
            SqlSyncProvider localProvider = new SqlSyncProvider();
            localProvider.Connection = localConn;
            localProvider.ApplicationTransactionSize = BatchSize;
            localProvider.MemoryDataCacheSize = MemorySize;
            // Lets the provider remove its temporary batch files after the session.
            localProvider.CleanupBatchingDirectory = true;
            localProvider.CommandTimeout = 0;
            localProvider.SyncProgress += new EventHandler<DbSyncProgressEventArgs>(localProvider_SyncProgress);
            localProvider.ApplyChangeFailed += new EventHandler<DbApplyChangeFailedEventArgs>(localProvider_ApplyChangeFailed);

            // Must match the name provisioned by ProvisionDatabase, or the provider will not find
            // its scope.
            localProvider.ScopeName = "TelretiaScope";

            SqlSyncProvider serverClientProvider = new SqlSyncProvider();
            serverClientProvider.Connection = serverConn;
            serverClientProvider.MemoryDataCacheSize = MemorySize;
            serverClientProvider.ApplicationTransactionSize = BatchSize;
            serverClientProvider.CleanupBatchingDirectory = true;
            serverClientProvider.CommandTimeout = 0;
            serverClientProvider.SyncProgress += new EventHandler<DbSyncProgressEventArgs>(serverProvider_SyncProgress);
            serverClientProvider.ApplyChangeFailed += new EventHandler<DbApplyChangeFailedEventArgs>(serverProvider_ApplyChangeFailed);

            serverClientProvider.ScopeName = "TelretiaScope";



         // Set the primary provider and secondary provider
            m_Sync.LocalProvider = localProvider;
            m_Sync.RemoteProvider = serverClientProvider;
            // Download sends changes only from the remote, server-side provider to the local one;
            // local edits are not sent back.
            m_Sync.Direction = SyncDirectionOrder.Download;

            m_Sync.StateChanged += new EventHandler<SyncOrchestratorStateChangedEventArgs>(m_Sync_StateChanged); 
            m_Sync.SessionProgress += new EventHandler<SyncStagedProgressEventArgs>(m_Sync_SessionProgress); 
        }

      

      

        /// <summary>
        /// Server-side failure handler. When the iW8Logging setting is on, it writes an error event
        /// with the conflict message or the error text, plus the stage, host and user. It always
        /// tells the framework to continue, so a failed row is skipped rather than stopping the
        /// session.
        /// </summary>
        private void serverProvider_ApplyChangeFailed(object sender, DbApplyChangeFailedEventArgs e)
        {
          bool LoggingEnabled = System.Convert.ToBoolean(BusinessObjects.DBAccess.GetAppSetting("iW8Logging", false, BusinessObjects.BOLibrary.CurrentCompany, null, null).Value);
          if (LoggingEnabled)
          {
            BusinessObjects.Event ev = new BusinessObjects.Event();
            ev.ApplicationName = "Weighing System";
            ev.Department = BusinessObjects.BOLibrary.CurrentDepartment;
            ev.Description = "IW8 Sync Error - Server Provider";
            ev.EventDate = DateTime.Now;
            ev.EventType = System.Diagnostics.EventLogEntryType.Error;
            // The conflict's own message takes priority; the stage is appended in either case.
            if (e.Conflict.ErrorMessage != null && e.Conflict.ErrorMessage != string.Empty)
              ev.ExtraInfo = e.Conflict.ErrorMessage;
            else if (e.Error !=null && e.Error.Message != null && ev.ExtraInfo != string.Empty)
              ev.ExtraInfo = e.Error.Message;
            ev.ExtraInfo += " | Stage: " + e.Conflict.Stage.ToString();
            System.Net.IPAddress[] ipaddresses = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostEntry("LocalHost").HostName).AddressList;
            String strIp = String.Empty;
            foreach (System.Net.IPAddress ip in ipaddresses)
              if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                strIp = ip.ToString();
            ev.Host = System.Net.Dns.GetHostEntry("LocalHost").HostName + " (" + strIp + ")  ";
            ev.UserName = TelreTia.Common.Editors.EDLibrary.CurrentUser.Name;
            ev.Module = "Sync";
            ev.Write();
          }
          // Setting Continue means the session goes on after the row fails; changing it would make
          // failures abort the sync.
          e.Action = ApplyAction.Continue;
        }

        /// <summary>
        /// Same handling as the server-side handler, except that the event description names the
        /// local provider.
        /// </summary>
        private void localProvider_ApplyChangeFailed(object sender, DbApplyChangeFailedEventArgs e)
        {
          bool LoggingEnabled = System.Convert.ToBoolean(BusinessObjects.DBAccess.GetAppSetting("iW8Logging", false, BusinessObjects.BOLibrary.CurrentCompany, null, null).Value);
          if (LoggingEnabled)
          {
            BusinessObjects.Event ev = new BusinessObjects.Event();
            ev.ApplicationName = "Weighing System";
            ev.Department = BusinessObjects.BOLibrary.CurrentDepartment;
            ev.Description = "IW8 Sync Error - Local Provider";
            ev.EventDate = DateTime.Now;
            ev.EventType = System.Diagnostics.EventLogEntryType.Error;
            if (e.Conflict.ErrorMessage != null && e.Conflict.ErrorMessage != string.Empty)
              ev.ExtraInfo = e.Conflict.ErrorMessage;
            else if (e.Error != null && e.Error.Message != null && ev.ExtraInfo != string.Empty)
              ev.ExtraInfo = e.Error.Message;
            ev.ExtraInfo += " | Stage: " + e.Conflict.Stage.ToString();
            System.Net.IPAddress[] ipaddresses = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostEntry("LocalHost").HostName).AddressList;
            String strIp = String.Empty;
            foreach (System.Net.IPAddress ip in ipaddresses)
              if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                strIp = ip.ToString();
            ev.Host = System.Net.Dns.GetHostEntry("LocalHost").HostName + " (" + strIp + ")  ";
            ev.UserName = TelreTia.Common.Editors.EDLibrary.CurrentUser.Name;
            ev.Module = "Sync";
            ev.Write();
          }
          e.Action = ApplyAction.Continue;
        }
        /// <summary>
        /// Call Synchronize on the SyncOrchestrator to start the synchronization process.
        /// </summary>
        public void Sync()
        {
            try
            {

                if (!iW8BackGroundWorker.IsBusy)
                {
                    if (m_Sync.State == SyncOrchestratorState.Ready)
                    {

                        m_Sync.Synchronize();
                    }
                }
            }
            catch (Exception ex)
            {
              bool LoggingEnabled = System.Convert.ToBoolean(BusinessObjects.DBAccess.GetAppSetting("iW8Logging", false, BusinessObjects.BOLibrary.CurrentCompany, null, null).Value);
              if (LoggingEnabled)
              {
                BusinessObjects.Event ev = new BusinessObjects.Event();
                ev.ApplicationName = "Weighing System";
                ev.Department = BusinessObjects.BOLibrary.CurrentDepartment;
                ev.Description = "IW8 Sync Error - Sync";
                ev.EventDate = DateTime.Now;
                ev.EventType = System.Diagnostics.EventLogEntryType.Error;
                ev.ExtraInfo = ex.Message;
                System.Net.IPAddress[] ipaddresses = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostEntry("LocalHost").HostName).AddressList;
                String strIp = String.Empty;
                foreach (System.Net.IPAddress ip in ipaddresses)
                  if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    strIp = ip.ToString();
                ev.Host = System.Net.Dns.GetHostEntry("LocalHost").HostName + " (" + strIp + ")  ";
                ev.UserName = TelreTia.Common.Editors.EDLibrary.CurrentUser.Name;
                ev.Module = "Sync";
                ev.Write();
              }
            }
        }

        /// <summary>
        /// Raises nothing; subscribers hear progress only through the server provider's handler and
        /// the state-change handler.
        /// </summary>
        private void localProvider_SyncProgress(object sender, DbSyncProgressEventArgs e)
        {
            string str = "";
            if (e.ScopeProgress.TotalChangesFailed > 0)
                str = e.ScopeProgress.TotalChangesFailed.ToString();
            
        }

        /// <summary>
        /// Each progress step on the server provider forwards the scope-wide totals, so subscribers
        /// see running counts rather than per-table figures.
        /// </summary>
        private void serverProvider_SyncProgress(object sender, DbSyncProgressEventArgs e)
        {
            ProgressChanged(e.ScopeProgress.TotalChanges, e.ScopeProgress.TotalChangesApplied);
            string str = "";
            if (e.TableProgress.ChangesFailed > 0)
                str = e.TableProgress.TableName;

        }

        private void m_Sync_SessionProgress(object sender, SyncStagedProgressEventArgs e)
        {
         
            }

        
        /// <summary>
        /// A return to Ready reports (0, 0), which subscribers can use to reset their progress
        /// display after a session.
        /// </summary>
        private void m_Sync_StateChanged(object sender, SyncOrchestratorStateChangedEventArgs e)
        {
            if (e.NewState == SyncOrchestratorState.Ready)
                ProgressChanged(0, 0);
        }



        /// <summary>
        /// Builds the TelretiaScope description from the tables as they exist on the given
        /// connection, then applies it to that same database. Adding a table here changes the scope
        /// on both sides. If any table is missing, the lookup throws before Apply runs, and the
        /// database is left without the scope.
        /// </summary>
        private void ProvisionDatabase(SqlConnection conn)
        {
            DbSyncScopeDescription scopeDesc = new DbSyncScopeDescription("TelretiaScope"); //The sync scope name must match the name defined in the server sync provider
            DbSyncTableDescription tableDesc = new DbSyncTableDescription();



            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("Companies", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("PostRegions", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("PostCodes", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("Modules", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("Units", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("PriceLists", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("Departments", conn);
            scopeDesc.Tables.Add(tableDesc);


            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("Profiles", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("Users", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("ProfilePermissions", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("AppSettings", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("ProductTypes", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("ProductGroups", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("Products", conn);
            scopeDesc.Tables.Add(tableDesc);


            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("PriceListDetails", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("CashDrawer", conn);
            scopeDesc.Tables.Add(tableDesc);


            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("ProductLimits", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("CreditLimits", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("ClientGroups", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("DriversLicenses", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("Clients", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("ContainerWeights", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("CustomFields", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("DepartmentClientRestrictions", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("ExportedData", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("ImportedData", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("Invoices", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("ProductSuppliers", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("ProductPriceHistory", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("DepartmentProductRestrictions", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("ProjectTypes", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("Projects", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("ClientsProjectsPriceLists", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("ProjectsTransportProducts", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("TransportZones", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("ProjectsTransportZones", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("DepartmentProjectRestrictions", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("Storages", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("TransportRoutes", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("TransportRouteDetails", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("VehicleGroups", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("VehicleTypes", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("ProjectsVehicleTypes", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("Vehicles", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("VehicleWeights", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("TransportZonesVehicleTypes", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("VINData", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("Cards", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("Orders", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("OrderLines", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("OrderLineAssay", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("OrderLineMedia", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("Payments", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("BatchPayment", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("Activities", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("ClientContacts", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("ClientContactsCreditCards", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("CashDrawerDetails", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("Events", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("Media", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("PrintHelper", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("DepartmentStorageRestrictions", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("DepartmentVehicleRestrictions", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("RemarksHistory", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("ScheduledEmails", conn);
            scopeDesc.Tables.Add(tableDesc);

            tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("StorageHistory", conn);
            scopeDesc.Tables.Add(tableDesc);

              tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("CTC_Applications", conn);
              scopeDesc.Tables.Add(tableDesc);

              tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("ChangesLog", conn);
              scopeDesc.Tables.Add(tableDesc);

              tableDesc = SqlSyncDescriptionBuilder.GetDescriptionForTable("ExternalOrders", conn);
              scopeDesc.Tables.Add(tableDesc);
            // Declare a SqlSyncScopeProvisioning object and pass the connection into the constructor
            SqlSyncScopeProvisioning serverConfig = new SqlSyncScopeProvisioning(conn, scopeDesc);
            // Tables that already exist are reused instead of being created, so provisioning adds
            // the sync tracking objects around the existing data.
            serverConfig.SetCreateTableDefault(DbSyncCreationOption.CreateOrUseExisting);
            serverConfig.Apply();
        }


      /// <summary>
      /// Loads the DDL assembly from the folder of the running assembly and drives its
      /// DatabaseManager through reflection against the server connection string. It first
      /// re-attaches any database files that are found but not attached, then validates the
      /// structure. It returns false on any exception, and true when the type is not found, with
      /// nothing done in that case.
      /// </summary>
      private bool CreateDatabase()
        {
            try
            {
                string exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // check whether sync Database not exits; if not: call The Database Manager

                Assembly DDLAssembly = Assembly.LoadFrom(exePath + "\\TelreTia.Common.DDL.dll");
                Type DDLIntializer = DDLAssembly.GetType("TelreTia.Common.DDL.DatabaseManager");
                if (DDLIntializer != null)
                {
                    object Instance = Activator.CreateInstance(DDLIntializer, false);
                    ConnectionStringSettings csSettings = new ConnectionStringSettings("default", iW8_Conn, "System.Data.SqlClient");
                    // Both properties must be set before the calls below, since they tell the
                    // manager where to find the schema file and the SQL statement scripts.
                    DDLIntializer.InvokeMember("DatabaseStructureFile", BindingFlags.SetProperty, null, Instance, new object[] { exePath + "\\DBStructure.xsd" });
                    DDLIntializer.InvokeMember("SQLStatementPath", BindingFlags.SetProperty, null, Instance, new object[] { exePath });
                    object returnValue = DDLIntializer.InvokeMember("GetExistingDatabaseFilesNotAttached", BindingFlags.InvokeMethod, null, Instance, new object[] { csSettings });
                    // Resolution runs only when the lookup returned something; the result is
                    // passed on as a string array.
                    if (returnValue != null)
                    {
                        DDLIntializer.InvokeMember("ResolveExistingDatabaseFileNotAttached", BindingFlags.InvokeMethod, null, Instance, new object[] { csSettings, returnValue as string[], false });
                    }
                    DDLIntializer.InvokeMember("Validate", BindingFlags.InvokeMethod, null, Instance, new object[] { csSettings });
                }
            }

            catch
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// Looks up a database id on the server by name; any id above zero means the database
        /// exists. A null name is sent as an empty string, and any failure, such as a connection
        /// error, returns false.
        /// </summary>
        private bool CheckDatabaseExists(string databaseName)
        {
            string commandText;
            bool RetVal = false;
            try
            {
                SqlConnection mConnection = new SqlConnection(iW8_Conn);

                commandText = "SELECT database_id FROM sys.databases WHERE Name = @Name";

                using (mConnection)
                {
                    using (SqlCommand command = new SqlCommand(commandText, mConnection))
                    {
                        // The name is passed as a parameter, not joined into the SQL text.
                        command.Parameters.AddWithValue("@Name", (object)databaseName ?? string.Empty);
                        mConnection.Open();
                        object result = command.ExecuteScalar();
                        int databaseID = 0;
                        if (result != null)
                        {
                            // A result that does not parse leaves the id at 0, which counts as not
                            // found.
                            Int32.TryParse(result.ToString(), out databaseID);
                        }
                        mConnection.Close();
                        RetVal = (databaseID > 0);
                    }
                }
            }
            catch (Exception ex)
            {
                RetVal = false;
            }
            return RetVal;
        }
    }
}
