using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BrivoMex.BackupSettingConfiguration;

namespace BrivoMex
{
    /// <summary>
    /// The weighing database the service backs up: its connection (from the "backupSettings" section of
    /// the service's config file), its name, server version, media folder and licence (AppSettings
    /// MediaPath and DBLicense), and the backup commands run on it.
    /// </summary>
    public class SQLConnectionHelper
    {
        private const string SQL_APPSETTING = "SELECT TOP 1 Value FROM AppSettings WHERE RecordDeleted = 0 AND Name = @name AND Value <> '' ORDER BY ID";
        private const string SQL_DATA_SIZE = "SELECT SUM(CAST(size AS bigint)) * 8192 FROM sys.database_files WHERE type = 0";
        /// <summary>Size limit of the database edition the service watches (SQL Server Express, 10 GB).</summary>
        private const double DatabaseLimitGB = 10;
        /// <summary>Local backup files kept in the backup folder.</summary>
        private const int LocalBackupsKept = 10;

        private EventLog EventLogger;

        public string SQLConnectionString { get; private set; } = string.Empty;
        public string SQLDatabaseName { get; private set; } = string.Empty;
        public string SQLMediaPath { get; private set; } = string.Empty;
        public string SQLDBLicense { get; private set; } = string.Empty;
        public string SQLVersion { get; private set; } = string.Empty;

        /// <summary>Folder of the last backup.</summary>
        public string BackupPath { get; private set; } = string.Empty;
        /// <summary>File name (in BackupPath) of the last backup.</summary>
        public string BackupFile { get; private set; } = string.Empty;

        public SQLConnectionHelper(ref EventLog EventLogger)
        {
            this.EventLogger = EventLogger;
            Update();
        }

        /// <summary>
        /// Re-reads the connection setting and, through it, the database name, version, media path and
        /// licence. Values that cannot be read are left as they were.
        /// </summary>
        public void Update()
        {
            try
            {
                BackupSettingsSection section = ConfigurationManager.GetSection("backupSettings") as BackupSettingsSection;
                string[] connection = section == null ? null : section.BackupSettings.GetValues("ConnectionString");
                if (connection == null) return;
                SQLConnectionString = string.Join(",", connection);

                using (SqlConnection conn = new SqlConnection(SQLConnectionString))
                {
                    conn.Open();
                    SQLDatabaseName = conn.Database;
                    using (SqlCommand cmd = new SqlCommand("SELECT @@VERSION", conn))
                        SQLVersion = Convert.ToString(cmd.ExecuteScalar());
                    SQLMediaPath = ReadAppSetting(conn, "MediaPath") ?? SQLMediaPath;
                    SQLDBLicense = ReadAppSetting(conn, "DBLicense") ?? SQLDBLicense;
                }
            }
            catch (Exception e)
            {
                EventLogger.WriteEntry("SQL connection update failed.\n" + e.Message, EventLogEntryType.Error);
            }
        }

        private static string ReadAppSetting(SqlConnection conn, string name)
        {
            using (SqlCommand cmd = new SqlCommand(SQL_APPSETTING, conn))
            {
                cmd.Parameters.AddWithValue("@name", name);
                object value = cmd.ExecuteScalar();
                return value == null || value == DBNull.Value ? null : value.ToString();
            }
        }

        /// <summary>Backs up into the server's default backup folder (command: StringLibrary.SQL_BACKUP_CMD).</summary>
        public bool BackupDatabase(string command)
        {
            return RunBackup(command, null);
        }

        /// <summary>Backs up into the given folder (command: StringLibrary.SQL_BACKUP_CMD_WITH_PATH).</summary>
        public bool BackupDatabaseToPath(string command, string path)
        {
            return RunBackup(command, path);
        }

        private bool RunBackup(string command, string path)
        {
            string file = SQLDatabaseName + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bak";
            try
            {
                using (SqlConnection conn = new SqlConnection(SQLConnectionString))
                using (SqlCommand cmd = new SqlCommand(command, conn))
                {
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@database", SQLDatabaseName);
                    cmd.Parameters.AddWithValue("@file", file);
                    if (path != null) cmd.Parameters.AddWithValue("@dir", path.TrimEnd('\\'));
                    conn.Open();
                    BackupPath = Convert.ToString(cmd.ExecuteScalar());
                    BackupFile = file;
                    return true;
                }
            }
            catch (Exception e)
            {
                EventLogger.WriteEntry("Database backup failed.\n" + e.Message, EventLogEntryType.Error);
                return false;
            }
        }

        /// <summary>
        /// Keeps the newest local backups of this database in the backup folder and deletes older ones.
        /// </summary>
        public void CheckLocalDBLimits()
        {
            try
            {
                if (string.IsNullOrEmpty(BackupPath) || !Directory.Exists(BackupPath)) return;
                FileInfo[] old = new DirectoryInfo(BackupPath).GetFiles(SQLDatabaseName + "_*.bak")
                    .OrderByDescending(f => f.Name).Skip(LocalBackupsKept).ToArray();
                foreach (FileInfo f in old) f.Delete();
            }
            catch (Exception e)
            {
                EventLogger.WriteEntry("Cleaning local backups failed.\n" + e.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>Share of the edition's size limit the data files use (0.5 = half).</summary>
        public double CalculateDBSpace()
        {
            using (SqlConnection conn = new SqlConnection(SQLConnectionString))
            using (SqlCommand cmd = new SqlCommand(SQL_DATA_SIZE, conn))
            {
                conn.Open();
                double bytes = Convert.ToDouble(cmd.ExecuteScalar());
                return bytes / (DatabaseLimitGB * Constants.Bytes_To_GB);
            }
        }
    }
}
