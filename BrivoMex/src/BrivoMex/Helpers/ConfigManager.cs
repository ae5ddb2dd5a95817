/*
 * Keeps the service's settings in an XML file next to the executable, copies them into typed
 * fields, and writes changes back one key at a time. The constructor fixes the order: SetSettings
 * makes sure the file exists and holds every default key, UpdateSQLConnection writes any SQL
 * connection values that differ from the file, and ValidateSettings parses the stored text into
 * the fields. The result is then copied to a backup file, which ResetConfig prefers over the
 * shipped template. Every read and write reloads the file from disk rather than keeping an
 * XmlDocument, so the file is the only state shared between calls.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;

namespace BrivoMex.Helpers
{
    /// <summary>
    /// class responsible for reading writing to the backup application config
    /// </summary>
    public class ConfigManager
    {
        private SQLConnectionHelper _SQLConnectionHelper;

        private double _syncInterval;
        private double _backupInterval;
        private double _databaseSize;
        private double _diskSpace;
        private DateTime _lastBackup;
        private DateTime _lastSync;
        private string _dbSavePath;
        private bool _firstSync;
        private bool _useCompression;

        internal double MediaSize;

        private ExeConfigurationFileMap exeMap;

        private EventLog EventLogger;

        /// <summary>
        /// sql connection variables encapsulation
        /// </summary>
        private SQLConnectionHelper SQLConnectionHelper
        {
            get { return _SQLConnectionHelper; }
            // A null assignment is ignored, so the previous helper stays in place.
            set { if (value != null) _SQLConnectionHelper = value; }
        }
        /// <summary>
        /// connection string associated with current project through SQL connection
        /// </summary>
        public string ConnectionString { get { return SQLConnectionHelper.SQLConnectionString; } }
        /// <summary>
        /// the database name assosciated with the current project through SQL connection
        /// </summary>
        public string DatabaseName { get { return SQLConnectionHelper.SQLDatabaseName; } }
        /// <summary>
        /// the path for the media associated with this project
        /// </summary>
        public string MediaPath { get { return SQLConnectionHelper.SQLMediaPath; } }
        /// <summary>
        /// the license user for this project
        /// </summary>
        public string LicenseKey { get { return SQLConnectionHelper.SQLDBLicense; } }
        public string Secret { get => "<SECRET_PLACEHOLDER>"; }

        /// <summary>
        /// time between syncs
        /// </summary>
        public double SyncInterval { get { return _syncInterval; } set { _syncInterval = value; } }
        /// <summary>
        /// time between backups
        /// </summary>
        public double BackupInverval { get { return _backupInterval; } set { _backupInterval = value; } }
        /// <summary>
        /// database size in GB
        /// </summary>
        public double DatabaseSize { get { return _databaseSize; } set { _databaseSize = value; } }
        /// <summary>
        /// system management space in GB
        /// </summary>
        public double Diskspace { get { return _diskSpace; } set { _diskSpace = value; } }
        /// <summary>
        /// timestamp of last database backup
        /// </summary>
        public DateTime LastBackup { get { return _lastBackup; } set { var dt = true; _lastBackup = value; } }
        /// <summary>
        /// timestamp of last sync
        /// </summary>
        public DateTime LastSync { get { return _lastSync; } set { var dt = true; _lastSync = value; } }


        /// <summary>
        /// Never returns null: a null, empty or whitespace stored value reads back as an empty
        /// string, and assigning null is ignored. ValidateSettings fills it from key 12, and a
        /// missing key stores the literal "Not Found".
        /// </summary>
        public string DBSavePath
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_dbSavePath))
                    return string.Empty;
                else
                    return _dbSavePath;
            }
            set
            {
                if (value != null)
                    _dbSavePath = value;
            }
        }

        public bool FirstSync { get { return _firstSync; } set { _firstSync = value; } }
        public bool UseCompression { get { return _useCompression; } set { _useCompression = value; } }
        /// <summary>
        /// Resolved from the app domain's base directory when the object is built, before the
        /// constructor body runs. The backup and template paths are derived from it by replacing
        /// the file name.
        /// </summary>
        private string configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "userSettings.xml");
        public ConfigManager(ref SQLConnectionHelper SQLConnectionHelper, ref EventLog EventLogger)
        {
            this.EventLogger = EventLogger;
            this.SQLConnectionHelper = SQLConnectionHelper;
            // SetSettings must run first, because ReadSetting is used by the next two calls and
            // loads the file without catching errors.
            SetSettings();

            UpdateSQLConnection();
            ValidateSettings();

            try
            {
                // Snapshots the settings that just loaded and validated as backupSettings.xml,
                // overwriting any earlier copy. A failure here is swallowed, so construction still
                // completes.
                File.Copy(configPath, configPath.Replace("userSettings.xml", "backupSettings.xml"), true);
            }
            catch (Exception)
            {
                Console.Write("hello");
            }
        }
        private void SetSettings()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlNodeList xmlNodeList = null;
                XmlElement root = null;

                // Replacing the file name leaves the base directory path, so this makes sure the
                // folder exists before any file is read or copied into it.
                if (!Directory.Exists(configPath.Replace("userSettings.xml", "")))
                    Directory.CreateDirectory(configPath.Replace("userSettings.xml", ""));

                bool doReset = false;
                // A missing file, or a root element with no children, counts as unusable and
                // triggers a reset before the defaults pass.
                if (!File.Exists(configPath))
                    doReset = true;
                else
                {
                    doc.Load($"{configPath}");
                    root = doc.DocumentElement;
                    xmlNodeList = root.ChildNodes;

                    if (xmlNodeList.Count == 0)
                        doReset = true;
                }
                if (doReset)
                {
                    ResetConfig();
                    doc.Load($"{configPath}");
                    root = doc.DocumentElement;
                    xmlNodeList = root.SelectNodes("setting");
                }
                // Walks every ConfigSettingDefaults member and, when no element named after the
                // member exists, adds the default key and value at that member's index. For
                // example, a file lacking SyncInterval gets DefaultKeys[2] with DefaultValues[2].
                // Existing elements keep their values. AddConfigSetting reloads and saves the file
                // itself, so root here is not refreshed.
                foreach (object val in Enum.GetValues(typeof(Enumerators.ConfigSettingDefaults)))
                {
                    XmlNode i = root.SelectSingleNode(val.ToString());
                    if (root.SelectSingleNode(val.ToString()) == null)
                        AddConfigSetting(StringLibrary.ConfigSettings_DefaultKeys[Convert.ToInt32(val)], StringLibrary.ConfigSettings_DefaultValues[Convert.ToInt32(val)]);
                }
            }
            catch (Exception)
            {
                // Any failure, such as malformed XML, falls back to a reset, and the defaults pass
                // is not repeated afterwards.
                ResetConfig();
            }
        }
        /// <summary>
        /// Replaces the settings file with the last backup if one exists, and otherwise with
        /// settings.xml from the base directory. The current file is deleted first because
        /// File.Copy is called here without overwrite.
        /// </summary>
        private void ResetConfig()
        {
            if (File.Exists(configPath))
                File.Delete(configPath);

            if (File.Exists(configPath.Replace("userSettings.xml", "backupSettings.xml")))
                File.Copy(configPath.Replace("userSettings.xml", "backupSettings.xml"), configPath);
            else
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.xml"), configPath);
            

            EventLogger.WriteEntry("Config reset to: " + configPath, EventLogEntryType.Information);
        }

        /// <summary>
        /// Each TryParse writes straight into its backing field. When the stored text is missing
        /// (ReadSetting returns "Not Found") or unparsable, the field gets a fallback instead:
        /// numbers take the parsed default at the same key index, times take DateTime.MinValue
        /// (zero ticks), and both flags take true. Parsing uses the current culture, matching the
        /// ToString calls in WriteChanges.
        /// </summary>
        public void ValidateSettings()
        {
            if (!double.TryParse(ReadSetting(StringLibrary.ConfigSettings_DefaultKeys[2]), out _syncInterval))
                SyncInterval = double.Parse(StringLibrary.ConfigSettings_DefaultValues[2]);

            if (!double.TryParse(ReadSetting(StringLibrary.ConfigSettings_DefaultKeys[3]), out _backupInterval))
                BackupInverval = double.Parse(StringLibrary.ConfigSettings_DefaultValues[3]);

            if (!double.TryParse(ReadSetting(StringLibrary.ConfigSettings_DefaultKeys[4]), out _databaseSize))
                DatabaseSize = double.Parse(StringLibrary.ConfigSettings_DefaultValues[4]);

            if (!double.TryParse(ReadSetting(StringLibrary.ConfigSettings_DefaultKeys[5]), out _diskSpace))
                Diskspace = double.Parse(StringLibrary.ConfigSettings_DefaultValues[5]);

            if (!DateTime.TryParse(ReadSetting(StringLibrary.ConfigSettings_DefaultKeys[9]), out _lastBackup))
                LastBackup = new DateTime(0);

            if (!DateTime.TryParse(ReadSetting(StringLibrary.ConfigSettings_DefaultKeys[8]), out _lastSync))
                LastSync = new DateTime(0);

            if (!bool.TryParse(ReadSetting(StringLibrary.ConfigSettings_DefaultKeys[10]), out _firstSync))
                FirstSync = true;

            if (!bool.TryParse(ReadSetting(StringLibrary.ConfigSettings_DefaultKeys[11]), out _useCompression))
                UseCompression = true;

            DBSavePath = ReadSetting(StringLibrary.ConfigSettings_DefaultKeys[12]);
        }

        /// <summary>
        /// Compares the four values held by the SQL connection helper with what the file holds and
        /// rewrites only those that differ, so the file follows the helper and not the other way
        /// round. A missing key reads as "Not Found" and so is rewritten.
        /// </summary>
        internal void UpdateSQLConnection()
        {
            if (SQLConnectionHelper.SQLConnectionString != ReadSetting(StringLibrary.ConfigSettings_DefaultKeys[0]))
                WriteChanges(Enumerators.ConfigSettingDefaults.ConnString);

            if (SQLConnectionHelper.SQLDatabaseName != ReadSetting(StringLibrary.ConfigSettings_DefaultKeys[6]))
                WriteChanges(Enumerators.ConfigSettingDefaults.DatabaseName);

            if (SQLConnectionHelper.SQLMediaPath != ReadSetting(StringLibrary.ConfigSettings_DefaultKeys[1]))
                WriteChanges(Enumerators.ConfigSettingDefaults.MediaPath);

            if (SQLConnectionHelper.SQLDBLicense != ReadSetting(StringLibrary.ConfigSettings_DefaultKeys[7]))
                WriteChanges(Enumerators.ConfigSettingDefaults.LicenseKey);
        }


        /// <summary>
        /// Persists the current in-memory value of one setting under the key at the same index as
        /// the enum member. Connection values come from the SQL helper and the rest from this
        /// object's properties. DBSavePath has no case, so passing it writes nothing.
        /// </summary>
        public void WriteChanges(Enumerators.ConfigSettingDefaults setting)
        {
            switch (setting)
            {
                case Enumerators.ConfigSettingDefaults.ConnString:
                    AddConfigSetting(StringLibrary.ConfigSettings_DefaultKeys[0], SQLConnectionHelper.SQLConnectionString);
                    break;
                case Enumerators.ConfigSettingDefaults.MediaPath:
                    AddConfigSetting(StringLibrary.ConfigSettings_DefaultKeys[1], SQLConnectionHelper.SQLMediaPath);

                    break;
                case Enumerators.ConfigSettingDefaults.SyncInterval:
                    AddConfigSetting(StringLibrary.ConfigSettings_DefaultKeys[2], SyncInterval.ToString());
                    break;
                case Enumerators.ConfigSettingDefaults.BackupInterval:
                    AddConfigSetting(StringLibrary.ConfigSettings_DefaultKeys[3], BackupInverval.ToString());
                    break;
                case Enumerators.ConfigSettingDefaults.DatabaseSize:
                    AddConfigSetting(StringLibrary.ConfigSettings_DefaultKeys[4], DatabaseSize.ToString());
                    break;
                case Enumerators.ConfigSettingDefaults.DiskSpace:
                    AddConfigSetting(StringLibrary.ConfigSettings_DefaultKeys[5], Diskspace.ToString());
                    break;
                case Enumerators.ConfigSettingDefaults.DatabaseName:
                    AddConfigSetting(StringLibrary.ConfigSettings_DefaultKeys[6], SQLConnectionHelper.SQLDatabaseName);
                    break;
                case Enumerators.ConfigSettingDefaults.LicenseKey:
                    AddConfigSetting(StringLibrary.ConfigSettings_DefaultKeys[7], SQLConnectionHelper.SQLDBLicense);
                    break;
                case Enumerators.ConfigSettingDefaults.LastSync:
                    AddConfigSetting(StringLibrary.ConfigSettings_DefaultKeys[8], LastSync.ToString());
                    break;
                case Enumerators.ConfigSettingDefaults.LastBackup:
                    AddConfigSetting(StringLibrary.ConfigSettings_DefaultKeys[9], LastBackup.ToString());
                    break;
                case Enumerators.ConfigSettingDefaults.FirstSync:
                    AddConfigSetting(StringLibrary.ConfigSettings_DefaultKeys[10], FirstSync.ToString());
                    break;
                case Enumerators.ConfigSettingDefaults.UseCompression:
                    AddConfigSetting(StringLibrary.ConfigSettings_DefaultKeys[11], UseCompression.ToString());
                    break;
            }
        }
        /// <summary>
        /// Loads the file, then either updates the element's text or appends a new element under
        /// the root, and saves the whole document back. The key is used as an XPath relative to the
        /// root, so it must be a plain element name. Only ConfigurationErrorsException is logged
        /// here; XML and IO errors reach the caller.
        /// </summary>
        private void AddConfigSetting(string key, string value)
        {
            try
            {
                var doc = new XmlDocument();
                doc.Load(configPath);

                var rootNode = doc.DocumentElement;
                if (rootNode.SelectSingleNode(key) == null)
                {
                    var e = doc.CreateElement(key);
                    e.InnerText = value;
                    rootNode.AppendChild(e);
                }
                else
                {
                    rootNode.SelectSingleNode(key).InnerText = value;
                }
                doc.Save(configPath);
            }
            catch (ConfigurationErrorsException e)
            {
                EventLogger.WriteEntry("Error adding config setting:\n" + key + "\n" + e.Message, EventLogEntryType.Information);
            }
        }

        /// <summary>
        /// Returns the text of the root's child element named by key, or the sentinel "Not Found"
        /// when there is none; callers compare against it or fail to parse it. The file is reloaded
        /// on every call and load errors are not caught.
        /// </summary>
        private string ReadSetting(string key)
        {
            var result = string.Empty;

            //grab the specific config setting from xml doc
            XmlDocument doc = new XmlDocument();
            doc.Load(configPath);
            XmlNode rootNode = doc.DocumentElement;
            if (rootNode.SelectSingleNode(key) == null)
            {
                result = "Not Found";
            }
            else
            {
                result = rootNode.SelectSingleNode(key).InnerText;
            }
            return result;
        }
    }
}
