/*
 * Groups the enums used by the helpers. The integer order of ConfigSettingDefaults matters:
 * ConfigManager converts each member to an index into the StringLibrary default key and value
 * arrays, so inserting or reordering members shifts every lookup.
 */
namespace BrivoMex.Helpers
{
    public class Enumerators
    {
        public enum ConfigSettingDefaults
        {
            ConnString,
            MediaPath,
            SyncInterval,
            BackupInterval,
            DatabaseSize,
            DiskSpace,
            DatabaseName,
            LicenseKey,
            LastSync,
            LastBackup,
            FirstSync,
            UseCompression,
            DBSavePath,
        }

        public enum DirectoryType
        {
            Media,
            Reports
        }

        public enum GoogleFile
        {
            Database,
            Image,
            Report,
        }

        public enum EmailType
        {
            DatabaseSize,
            DiskSpace,
            DatabaseBackupError
        }
    }
}
