/*
 * Runs as a Windows service that regularly backs up a SQL database, copies media folders to Google
 * Drive and reports status to a registration web service. The constructor prepares a custom event
 * log and registers a scheduled watchdog task that runs a batch file from the Resources folder.
 * OnStart builds the SQL helper, the configuration manager and the Drive syncer in that order,
 * then starts one worker thread. Every five minutes that thread asks the registration service
 * whether backup is enabled for the license key. If so, it checks disk and database space, runs a
 * backup or a sync when its interval has passed, measures media size and posts an encrypted status
 * line. The configuration manager is the shared state: the checks write values into it and later
 * steps read them back.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ServiceProcess;
using BrivoMex.Helpers;
using BrivoMex.GoogleAPI;
using BrivoMex.Registration;
using System.IO;
using System.Diagnostics;
using TelreTia.Common.AppManagement.Classes;
using System.Security.Principal;
using static BrivoMex.Helpers.Enumerators;
using System.Linq;
using System.Xml;
using TelreTia.Common.Cryptography;
using System.Reflection;

namespace BrivoMex
{
    public class BackupService : ServiceBase
    {
        #region Class Members
        /// <summary>
        /// Built in OnStart from the SQL helper. It holds the intervals, timestamps, sizes, paths
        /// and secret that the worker reads, and the check methods persist updated values through
        /// WriteChanges.
        /// </summary>
        private ConfigManager ConfigManager;
        private SQLConnectionHelper SQLConnectionHelper;
        private GoogleDriveSyncer Syncer;
        private EventLog EventLogger;

        /// <summary>
        /// Time of the last low-disk email. OnStart sets it to the start time, so the first such
        /// email can go out only a day after the service starts.
        /// </summary>
        DateTime diskSpaceEmail;
        /// <summary>
        /// Same once-a-day throttle as diskSpaceEmail, but for the database-size email.
        /// </summary>
        DateTime databaseSizeEmail;

        private Thread workerThread;
        /// <summary>
        /// Read by the worker loop at the top of each pass. OnStart sets it and OnStop clears it.
        /// </summary>
        private bool running;

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructor
        public BackupService()
        {
            InitializeComponent();
            CanStop = true;
            CanPauseAndContinue = true;

            // With AutoLog off, ServiceBase writes no start/stop entries of its own; all logging
            // goes through EventLogger.
            AutoLog = false;
            this.ServiceName = "BrivoMex and Sync";
            // Must run before SetupWatchDog, because SetupWatchDog and its catch block both write
            // to EventLogger.
            SetupServiceLogging();
            SetupWatchDog();
        }
        #endregion

        #region Setup Methods
        /// <summary>
        /// Sets up watchdog to check for backup service and restart it if it goes down
        /// </summary>
        private void SetupWatchDog()
        {
            // Every scheduler error is caught and logged, so a failure to register the watchdog
            // does not stop the service from being constructed.
            try
            {
                TaskScheduler.ITaskService taskService;
                taskService = new TaskScheduler.TaskScheduler();
                taskService.Connect(System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);

                TaskScheduler.ITaskFolder directory = taskService.GetFolder(@"\");

                // The task is created only when no task in the root folder carries the watchdog
                // name, so repeated service starts do not add copies.
                if (!WatchDogExists(directory.GetTasks(0)))
                {
                    TaskScheduler.ITaskDefinition dailyTask = taskService.NewTask(0);
                    dailyTask.RegistrationInfo.Author = "TelretiaUSA";
                    // The task runs at the highest run level under a service-account logon for the
                    // SID set below.
                    dailyTask.Principal.RunLevel = TaskScheduler._TASK_RUNLEVEL.TASK_RUNLEVEL_HIGHEST;
                    dailyTask.Principal.LogonType = TaskScheduler._TASK_LOGON_TYPE.TASK_LOGON_SERVICE_ACCOUNT;
                    dailyTask.Principal.UserId = "S-1-5-18";
                    dailyTask.Settings.Compatibility = TaskScheduler._TASK_COMPATIBILITY.TASK_COMPATIBILITY_V2_1;
                    TimeSpan limit = new TimeSpan(0, 30, 0);
                    // Task Scheduler takes durations as ISO 8601 strings, and XmlConvert.ToString
                    // gives that form; for example, 30 minutes becomes PT30M.
                    dailyTask.Settings.ExecutionTimeLimit = XmlConvert.ToString(limit);

                    TaskScheduler.IDailyTrigger dailyTrigger = (TaskScheduler.IDailyTrigger)dailyTask.Triggers.Create(TaskScheduler._TASK_TRIGGER_TYPE2.TASK_TRIGGER_DAILY);
                    // Together with the 30-minute repetition over 12 hours, the task fires daily
                    // at 09:00, 09:30, 10:00 and so on until the 12-hour window ends.
                    dailyTrigger.StartBoundary = "2001-01-01T09:00:00";
                    dailyTrigger.EndBoundary = "2100-01-01T09:00:00";
                    dailyTrigger.DaysInterval = 1;
                    dailyTrigger.Repetition.Interval = XmlConvert.ToString(new TimeSpan(0, 30, 0));
                    dailyTrigger.Repetition.Duration = XmlConvert.ToString(new TimeSpan(12, 0, 0));
                    dailyTrigger.Enabled = true;

                    TaskScheduler.IActionCollection actionCollection = dailyTask.Actions;
                    TaskScheduler.IAction action = actionCollection.Create(TaskScheduler._TASK_ACTION_TYPE.TASK_ACTION_EXEC);
                    TaskScheduler.IExecAction exec = action as TaskScheduler.IExecAction;
                    // Resolved from the executing assembly's folder, so the batch file must be
                    // installed in a Resources subfolder next to the service executable.
                    exec.Path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Resources\\AutoStartBackup.bat";
                    
                    //Task Folder is used to call 'RegisterTask' method
                    TaskScheduler.ITaskFolder taskFolder = taskService.GetFolder(@"\");
                    // TASK_CREATE_OR_UPDATE replaces any task with the same name instead of
                    // failing.
                    taskFolder.RegisterTaskDefinition("Telretia AutoStartBackup", dailyTask, (int)TaskScheduler._TASK_CREATION.TASK_CREATE_OR_UPDATE, null, null, TaskScheduler._TASK_LOGON_TYPE.TASK_LOGON_NONE, null);
                    EventLogger.WriteEntry("Watchdog Added", EventLogEntryType.Information);

                }
                else
                {
                    EventLogger.WriteEntry("Watchdog Exists -- Skipping", EventLogEntryType.Information);
                }
            }
            catch (System.Exception e)
            {
                EventLogger.WriteEntry(e.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Checks if the watchdog has already been added to the scheduler
        /// </summary>
        /// <param name="registeredTaskCollection"></param>
        /// <returns></returns>
        private bool WatchDogExists(TaskScheduler.IRegisteredTaskCollection registeredTaskCollection)
        {
            // The match is on the exact task name, so a task with a renamed or differently cased
            // name counts as absent.
            foreach (TaskScheduler.IRegisteredTask task in registeredTaskCollection)
                if (task.Name == "Telretia AutoStartBackup")
                    return true;

            return false;
        }

        #region Logging Setup
        /// <summary>
        /// Sets up the logging to the windows event log
        /// </summary>
        private void SetupServiceLogging()
        {
            EventLogger = new EventLog();
            // The source and the log share one name, so entries go to a separate log with that
            // name rather than to the Application log.
            if (!EventLog.SourceExists("BrivoMex Source"))
            {
                EventLog.CreateEventSource("BrivoMex Source", "BrivoMex Source");
            }
            EventLogger.Source = "BrivoMex Source";

            EventLogger.Log = "BrivoMex Source";
        }
        #endregion
        #endregion

        #region Event Methods
        /// <summary>
        /// Called when the service is started
        /// Sets up SQLConnectionHelper, ConfigManager, and Google API connection
        /// sets syncer directories
        /// starts worker thread
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            EventLogger.WriteEntry("OnStart reached...", EventLogEntryType.Information);

            EventLogger.WriteEntry("Setting up SQL Connection", EventLogEntryType.Information);
            // The order matters: the configuration manager takes the SQL helper, and the syncer
            // takes the license key and first-sync flag from the configuration manager.
            SQLConnectionHelper = new SQLConnectionHelper(ref EventLogger);

            EventLogger.WriteEntry("Setting up Configuration Manager", EventLogEntryType.Information);
            ConfigManager = new ConfigManager(ref SQLConnectionHelper, ref EventLogger);

            EventLogger.WriteEntry("Setting up Google Driver Syncer", EventLogEntryType.Information);
            // The syncer receives FirstSync before the flag is cleared below, so it sees the value
            // stored before this start.
            Syncer = new GoogleDriveSyncer(ConfigManager.LicenseKey, ref EventLogger, 
                ConfigManager.FirstSync);

            diskSpaceEmail = databaseSizeEmail = DateTime.Now;

            // Clearing and persisting the flag means every later start passes false to the syncer.
            if (ConfigManager.FirstSync)
            {
                ConfigManager.FirstSync = false;
                ConfigManager.WriteChanges(ConfigSettingDefaults.FirstSync);
            }

            EventLogger.WriteEntry("Finished onstart!", EventLogEntryType.Information);

            ThreadStart threadFunction = new ThreadStart(WorkerFunction);
            workerThread = new Thread(threadFunction);
            // Set before Start, so the loop's first check already sees true.
            running = true;
            workerThread.Start();
        }

        /// <summary>
        /// Stops the service. Forces thread close.
        /// </summary>
        protected override void OnStop()
        {
            running = false;
            // Waits at most one second. The worker sleeps five minutes between passes, so it may
            // still be asleep when OnStop returns.
            workerThread.Join(TimeSpan.FromMilliseconds(1000));
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Main thread function. 
        /// Runs the service.
        /// </summary>
        private void WorkerFunction()
        {

            //Keep this thread running while running flag is true
            while (running)
            {
                //Main work for this thread
                try
                {
                    EventLogger.WriteEntry("Running worker thread", EventLogEntryType.Information);
                    // A new SOAP client is created on each pass and disposed when the pass ends.
                    using (RegistrationSoapClient registrationService = new RegistrationSoapClient())
                    {
                        // When backup is disabled for the key, the pass skips every check and the
                        // status write. It still refreshes the connections and directories after
                        // the try.
                        if (registrationService.BackupEnabled(ConfigManager.LicenseKey))
                        {
                            CheckDiskSpace();
                            CheckDBSpace();
                            //Check when last db backup was.
                            //If last backup was more than ConfigManager.BackupInterval mins ago, 
                            //do another backup
                            //Otherwise, skip backup
                            if (ConfigManager.LastBackup.AddMinutes(ConfigManager.BackupInverval) < DateTime.Now)
                                DatabaseBackup();
                            
                            // The media size is measured on every enabled pass and stored for
                            // WriteToCRM, whether or not the sync runs.
                            CheckMediaSize();
                            //Check when last sync was
                            //If last sync was more than ConfigManager.SyncInterval mins ago, 
                            //do another sync
                            //Otherwise, skip sync.
                            if (ConfigManager.LastSync.AddMinutes(ConfigManager.SyncInterval) < DateTime.Now)
                                FileSync();

                            // Runs on every enabled pass, even when neither backup nor sync ran,
                            // and reports the latest stored values.
                            WriteToCRM(registrationService);
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception ends the rest of this pass but not the loop.
                    EventLogger.WriteEntry(e.Message + "\n" + e.StackTrace, EventLogEntryType.Error);
                }

                // These calls sit after the try, so a failed pass still refreshes the SQL
                // connection, the config connection and the syncer directories. Exceptions thrown
                // here are not caught by this loop.
                SQLConnectionHelper.Update();
                ConfigManager.UpdateSQLConnection();
                Syncer.SetDirectories(ConfigManager.LicenseKey);

                //Sleep the thread for 5 minutes. I.E. every 5 minutes, check disk space etc.
                //The sleep time can be adjusted if we need to check more often or less often.
                Thread.Sleep(new TimeSpan(0, 5, 0));
            }

            //Stop the worker thread before closing the thread
            Thread.CurrentThread.Abort();
        }

        /// <summary>
        /// Writes to Telretia CRM for the dashboard.
        /// Value format: 23.22563352|2019-12-11 17:37:25|12.0.5590.26|12.51523331|LicenseKey
        /// </summary>
        /// <param name="registrationService"></param>
        private void WriteToCRM(RegistrationSoapClient registrationService)
        {
            try
            {
                // The fields are database percent used, last backup time, SQL version cut to at
                // most 250 characters, media size in GB and license key, joined with pipes.
                // DateTime.ToString follows the current culture.
                string value = ConfigManager.DatabaseSize.ToString() + "|"
                + ConfigManager.LastBackup.ToString() + "|"
                + SQLConnectionHelper.SQLVersion.Substring(0, Math.Min(250, SQLConnectionHelper.SQLVersion.Length)) + "|"
                + ConfigManager.MediaSize.ToString() + "|" + ConfigManager.LicenseKey;
                // The whole pipe-joined line is encrypted before it is sent.
                value = new Encryptor("ENCRYPTION_KEY_PLACEHOLDER").Encrypt(value);
                registrationService.BackupAndSync(value);
                EventLogger.WriteEntry("CRM write successful.", EventLogEntryType.Information);
            }
            catch (Exception e)
            {
                EventLogger.WriteEntry("CRM write failed.\n" + e.Message + "\n" + e.StackTrace, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Backs up the SQL database.
        /// </summary>
        private void DatabaseBackup()
        {
            // DBSavePath counts as usable unless it is empty or the literal text "Not Found";
            // otherwise the helper's own backup command picks the location.
            bool _sqlBackup = false;
            //Use our user provided path, if possible. Otherwise use the path we determine
            //from from our SQL command.
            if (ConfigManager.DBSavePath != string.Empty && ConfigManager.DBSavePath != "Not Found")
                _sqlBackup = SQLConnectionHelper.BackupDatabaseToPath(StringLibrary.SQL_BACKUP_CMD_WITH_PATH, ConfigManager.DBSavePath);
            else
                _sqlBackup = SQLConnectionHelper.BackupDatabase(StringLibrary.SQL_BACKUP_CMD);


            if (_sqlBackup)
            {
                EventLogger.WriteEntry("Database backup successful.\n");

                // BackupPath is read from the SQL helper after the backup, since the backup call
                // determines it.
                DirectoryInfo backupDirectory = new DirectoryInfo(SQLConnectionHelper.BackupPath);

                // Local backup limits are checked before the upload.
                SQLConnectionHelper.CheckLocalDBLimits();

                // LastBackup moves forward only when both the backup and the upload succeed.
                // Otherwise the interval is still exceeded, so the next pass about five minutes
                // later tries again.
                if (Syncer.SyncDatabase(backupDirectory, SQLConnectionHelper.BackupFile,
                    ConfigManager.UseCompression, ConfigManager.Secret))
                {
                    EventLogger.WriteEntry("Database sync succeeded.");
                    ConfigManager.LastBackup = DateTime.Now;
                    ConfigManager.WriteChanges(ConfigSettingDefaults.LastBackup);
                    // Drive-side limits are checked only after a successful upload.
                    Syncer.CheckDriveDBLimits();
                }
                else
                    EventLogger.WriteEntry("Database sync failed.", EventLogEntryType.Information);
            }
            else
            {
                EventLogger.WriteEntry("Database backup failed.\n", EventLogEntryType.Information);
            }
        }

        /// <summary>
        /// Uploads all the folders containing media to google drive.
        /// </summary>
        private void FileSync()
        {           
            // Starts at zero so the finally block can close it even when no logon took place.
            IntPtr handle = IntPtr.Zero;
            try
            {   
                //If we have to log in to access the media path.
                string[] str = SQLConnectionHelper.SQLMediaPath.Split('\\');
                bool sync;                
                // A path beginning with two backslashes splits into two empty leading parts; for
                // example, \\srv\share\media gives "", "", "srv" and so on. str[2] is then the
                // server name, used as the logon domain. A path with no backslash throws here, and
                // the catch logs it.
                if (str[0] == string.Empty && str[1] == string.Empty)
                {
                    // A NEW_CREDENTIALS logon applies the given credentials only to outgoing
                    // network access and leaves the local identity unchanged.
                    ServiceImpersonate.LogonUser("username", str[2], "password",
                        ServiceImpersonate.LogonType.LOGON32_LOGON_NEW_CREDENTIALS,
                        ServiceImpersonate.LogonProvider.LOGON32_PROVIDER_DEFAULT, out handle);
                    // Impersonation ends when this using block exits, before the sync result is
                    // handled.
                    using (WindowsIdentity.Impersonate(handle))
                    {
                        DirectoryInfo mediaDirectory = new DirectoryInfo(SQLConnectionHelper.SQLMediaPath);
                        // Read-only flags are cleared only on the network-path branch.
                        RemoveReadOnly(mediaDirectory);
                        // The list holds the media path's immediate subdirectories, not the media
                        // path itself, so files sitting directly in it are not listed.
                        List<DirectoryInfo> directories = mediaDirectory.EnumerateDirectories().ToList();
                        // The same fixed local receipts folder is added on both branches and
                        // synced along with the media subfolders.
                        directories.Add(new DirectoryInfo(@"C:\Program Files\Weighing System\Recipts"));
                        sync = Syncer.SyncDirectories(directories, ConfigManager.Secret);
                    }
                }
                else
                {
                    DirectoryInfo mediaDirectory = new DirectoryInfo(SQLConnectionHelper.SQLMediaPath);
                    List<DirectoryInfo> directories = mediaDirectory.EnumerateDirectories().ToList();
                    directories.Add(new DirectoryInfo(@"C:\Program Files\Weighing System\Recipts"));
                    sync = Syncer.SyncDirectories(directories, ConfigManager.Secret);
                }

                if (sync)
                {
                    EventLogger.WriteEntry("All folders synced.", EventLogEntryType.Information);
                    // LastSync moves forward only when SyncDirectories reports success; otherwise
                    // the next pass retries.
                    ConfigManager.LastSync = DateTime.Now;
                    ConfigManager.WriteChanges(ConfigSettingDefaults.LastSync);
                }
                else
                    EventLogger.WriteEntry("Error with sync", EventLogEntryType.Information);
            }
            catch (Exception e)
            {
                EventLogger.WriteEntry("Error with sync" + '\n' +
                    SQLConnectionHelper.SQLMediaPath + '\n'
                 + e.Message + '\n' + e.StackTrace, EventLogEntryType.Error);
            }          
            finally 
            {                
                ServiceImpersonate.CloseHandle(handle);
            }
        }

        /// <summary>
        /// Clears the read-only flag from a directory, its files and all subdirectories.
        /// </summary>
        /// <param name="directory">Directory node to start from</param>
        private void RemoveReadOnly(DirectoryInfo directory)
        {
            // Children are handled before their parent. Assigning Normal replaces every other
            // attribute too, so hidden or archive flags are cleared as well.
            foreach (DirectoryInfo subDirectory in directory.GetDirectories())
                RemoveReadOnly(subDirectory);

            foreach (FileInfo file in directory.GetFiles())
                file.Attributes = FileAttributes.Normal;

            directory.Attributes = FileAttributes.Normal;
        }

        /// <summary>
        /// Checks the total size of the media folder. Used to update CRM dashboard for user info.
        /// </summary>
        private void CheckMediaSize()
        {
            IntPtr handle = IntPtr.Zero;
            try
            {
                double res;
                string[] str = SQLConnectionHelper.SQLMediaPath.Split('\\');
                // Uses the same leading-double-backslash test as FileSync to decide whether a
                // network logon is needed.
                if (str[0] == string.Empty && str[1] == string.Empty)
                {
                    ServiceImpersonate.LogonUser("username", str[2], "pass",
                        ServiceImpersonate.LogonType.LOGON32_LOGON_NEW_CREDENTIALS,
                        ServiceImpersonate.LogonProvider.LOGON32_PROVIDER_DEFAULT, out handle);
                    // This path wraps the handle in a WindowsIdentity and impersonates explicitly;
                    // both are disposed when their blocks exit.
                    using (WindowsIdentity newId = new WindowsIdentity(handle))
                    {
                        using (WindowsImpersonationContext impersonatedUser =
                            newId.Impersonate())
                        {
                            DirectoryInfo mediaDirectory = new DirectoryInfo(
                                SQLConnectionHelper.SQLMediaPath);
                            res = CalcDirectorySize(mediaDirectory);
                        }
                    }
                }
                else
                    res = CalcDirectorySize(new DirectoryInfo(SQLConnectionHelper.SQLMediaPath));

                EventLogger.WriteEntry("Media size calculated successfully.", EventLogEntryType.Information);
                // Bytes are divided by Bytes_To_GB and rounded to six decimals. If measuring
                // fails, MediaSize keeps its previous value.
                ConfigManager.MediaSize = Math.Round(res / Constants.Bytes_To_GB, 6);
            }
            catch (Exception e)
            {
                EventLogger.WriteEntry("Error when calculating media size.\n" +
                    SQLConnectionHelper.SQLMediaPath + '\n'
                 + e.Message + '\n' + e.StackTrace, EventLogEntryType.Error);
            }
            finally
            {
                ServiceImpersonate.CloseHandle(handle);
            }
        }
        #region Utility methods
        /// <summary>
        /// Calculates a directory size by default by adding all files sizes for all subdirectories
        /// </summary>
        /// <param name="directory">Directory node to start calculations from</param>
        /// <returns></returns>
        private double CalcDirectorySize(DirectoryInfo directory)
        {
            //https://stackoverflow.com/questions/468119/whats-the-best-way-to-calculate-the-size-of-a-directory-in-net
            double acc = 0;

            // Sums file lengths in this folder and then recurses into every subfolder. Any
            // unreadable folder throws up to CheckMediaSize, which catches it.
            FileInfo[] files = directory.GetFiles();
            foreach (FileInfo file in files)
                acc += file.Length;

            DirectoryInfo[] dis = directory.GetDirectories();
            foreach (DirectoryInfo di in dis)
                acc += CalcDirectorySize(di);

            return acc;
        }

        /// <summary>
        /// Checks the avaialble diskspace on the machine. Emails customer if it is low.
        /// </summary>
        private void CheckDiskSpace()
        {
            // Only a ready drive named C:\ is checked. If none is found, Diskspace keeps its
            // previous value.
            DriveInfo[] allDrives = DriveInfo.GetDrives();
            foreach (DriveInfo drive in allDrives)
                if (drive.IsReady && drive.Name == @"C:\")
                {
                    ConfigManager.Diskspace = drive.AvailableFreeSpace / Constants.Bytes_To_GB;
                    ConfigManager.WriteChanges(ConfigSettingDefaults.DiskSpace);
                    if (ConfigManager.Diskspace < Constants.DiskspaceThreshold)
                    {
                        EventLogger.WriteEntry("Diskspace is low. " + "\n" + $"Amount remaining: {ConfigManager.Diskspace}");
                        // The email goes out only if the last one was more than a day ago.
                        // Example: an email at 08:00 Monday blocks the next until after 08:00
                        // Tuesday.
                        if (diskSpaceEmail.AddDays(1).CompareTo(DateTime.Now) < 0)
                        {
                            Emailer.SendEmail(ConfigManager, EmailType.DiskSpace);
                            diskSpaceEmail = DateTime.Now;
                            // Local database limits are also checked, but only when a low-disk
                            // email is actually sent.
                            SQLConnectionHelper.CheckLocalDBLimits();
                        }
                    }
                    else
                        EventLogger.WriteEntry("Diskspace is acceptable. " + "\n" + $"Amount remaining: {ConfigManager.Diskspace}", EventLogEntryType.Information);
                }
        }

        private void CheckDBSpace()
        {
            // The helper's result is scaled by toPercent and rounded to six decimals, then
            // persisted before it is compared with the threshold.
            ConfigManager.DatabaseSize = Math.Round(SQLConnectionHelper.CalculateDBSpace() * Constants.toPercent, 6);
            ConfigManager.WriteChanges(ConfigSettingDefaults.DatabaseSize);
        
            // Condition to see if the percentage of the DB files are over the 95% threshold
            // and if so will notify user of required cleaning of manual backups and media
            if (ConfigManager.DatabaseSize > Constants.DBThreshold)
            {
                EventLogger.WriteEntry("Database space is low. " + "\n" + $"Percent Used: {ConfigManager.DatabaseSize}");
                // Uses the same once-a-day throttle as the disk-space email, with its own
                // timestamp.
                if (databaseSizeEmail.AddDays(1).CompareTo(DateTime.Now) < 0)
                {
                    Emailer.SendEmail(ConfigManager, EmailType.DatabaseSize);
                    databaseSizeEmail = DateTime.Now;
                }
            }
            else
                EventLogger.WriteEntry("Database space is acceptable. " + "\n" + $"Percent Used: {ConfigManager.DatabaseSize}");
        }
        #endregion
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components stays null in this class, so normally only the base dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ServiceName = "BrivoMex and Sync";
        }
    }
}
