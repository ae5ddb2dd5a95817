using System;

namespace BrivoMex
{
    /// <summary>
    /// Texts of the backup service: command-line messages, the settings file keys and defaults, the Google
    /// Drive queries and file names, and the SQL backup commands.
    /// </summary>
    internal static class StringLibrary
    {
        #region Command line
        internal const string ARGS_INVALID_LENGTH = "Invalid number of arguments. Run with -h for help.";
        internal const string ARGS_INVALID_FLAG = "Invalid flag. Run with -h for help.";
        internal const string CMDLineHelp =
            "BrivoMex and Sync backup service\n" +
            "Usage: BrivoMex.exe [flag]\n" +
            "  -install     install the Windows service\n" +
            "  -uninstall   uninstall the Windows service\n" +
            "  -h           show this help\n" +
            "  (none)       run the service in this console until a key is pressed";
        #endregion

        #region Settings file
        /// <summary>
        /// Element names of userSettings.xml, indexed by Enumerators.ConfigSettingDefaults; each key is the
        /// member's own name so the file can be checked by member name.
        /// </summary>
        internal static readonly string[] ConfigSettings_DefaultKeys =
        {
            "ConnString",
            "MediaPath",
            "SyncInterval",
            "BackupInterval",
            "DatabaseSize",
            "DiskSpace",
            "DatabaseName",
            "LicenseKey",
            "LastSync",
            "LastBackup",
            "FirstSync",
            "UseCompression",
            "DBSavePath",
        };

        /// <summary>
        /// Default values at the same indexes. The intervals are in minutes (sync hourly, backup daily), the
        /// sizes are filled in by the service.
        /// </summary>
        internal static readonly string[] ConfigSettings_DefaultValues =
        {
            "",
            "",
            "60",
            "1440",
            "0",
            "0",
            "",
            "",
            "",
            "",
            "True",
            "True",
            "",
        };
        #endregion

        #region Google Drive
        internal const string GOOGLE_API_AND = " and ";
        internal const string GOOGLE_API_CONTENT_TYPE_OCTET = "application/octet-stream";
        internal const string GOOGLE_API_CONTENT_TYPE_ZIP = "application/zip";

        internal static string GOOGLE_API_NAME_QUERY(string name)
        {
            return "name = '" + name + "'";
        }

        internal static string GOOGLE_API_PARENT_QUERY(string parentId)
        {
            return "'" + parentId + "' in parents";
        }

        internal static string GOOGLE_API_DB_NAME_BAK(DateTime time)
        {
            return "Backup_" + time.ToString("yyyyMMdd_HHmmss") + ".bak";
        }

        internal static string GOOGLE_API_DB_NAME_ZIP(DateTime time)
        {
            return "Backup_" + time.ToString("yyyyMMdd_HHmmss") + ".zip";
        }
        #endregion

        #region SQL
        /// <summary>
        /// Full backup into the server's default backup folder. Parameters: @database, @file (file name).
        /// Returns the folder used.
        /// </summary>
        internal const string SQL_BACKUP_CMD =
            "DECLARE @dir nvarchar(4000) = CAST(SERVERPROPERTY('InstanceDefaultBackupPath') AS nvarchar(4000)); " +
            "DECLARE @disk nvarchar(4000) = @dir + N'\\' + @file; " +
            "BACKUP DATABASE @database TO DISK = @disk WITH INIT, CHECKSUM; " +
            "SELECT @dir";

        /// <summary>
        /// Full backup into a chosen folder. Parameters: @database, @file (file name), @dir (folder).
        /// Returns the folder used.
        /// </summary>
        internal const string SQL_BACKUP_CMD_WITH_PATH =
            "DECLARE @disk nvarchar(4000) = @dir + N'\\' + @file; " +
            "BACKUP DATABASE @database TO DISK = @disk WITH INIT, CHECKSUM; " +
            "SELECT @dir";
        #endregion
    }
}
