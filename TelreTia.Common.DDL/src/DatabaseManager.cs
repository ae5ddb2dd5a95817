/*
 * Keeps SQL Server databases in line with a structure defined in an XSD file. For each connection
 * string it compares the version stored in the database with the version written in the XSD. When
 * an update is due, or ForceValidation is set, it creates a missing database, then adds missing
 * tables, columns, primary keys and foreign keys in one serializable transaction. After that it
 * runs the statement files found in a folder and stores the new version. Connection strings pass
 * through CheckConnectionStringSettings, which registers them in the shared collection that
 * Validate(), Shrink() and ExecuteSqlStatements walk in full, and GetDatabaseSchema closes its
 * connection after every read, so callers reopen it before the next command. Results are reported
 * mainly through the events; helpers also find the server's default file folders, reattach or set
 * aside orphaned database files, and shrink databases.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Reflection;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Xml;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.DDL
{
    /// <summary>
    /// Provides management for database: create database, tables, views...
    /// </summary>
    public class DatabaseManager
    {
        /// <summary>
        /// Every event in this class is raised through its protected virtual On method, which a
        /// subclass can override to observe or suppress it; the sender is always this manager,
        /// handlers run synchronously on the thread doing the database work, and an exception
        /// thrown by a handler propagates into the step that raised it.
        /// </summary>
        public event DatabaseManagerEventHandler DatabaseChanged;
        protected virtual void OnDatabaseChanged(DatabaseManagerEventArgs e)
        {
            if (DatabaseChanged != null)
                DatabaseChanged(this, e);
        }

        public event DatabaseManagerEventHandler DatabaseCreated;
        protected virtual void OnDatabaseCreated(DatabaseManagerEventArgs e)
        {
            if (DatabaseCreated != null)
                DatabaseCreated(this, e);
        }

        /// <summary>
        /// Raised before a whole database is validated, and again by CheckTables and CheckColumns
        /// carrying the number of tables or columns about to be checked.
        /// </summary>
        public event DatabaseManagerEventHandler Validating;
        protected virtual void OnValidating(DatabaseManagerEventArgs e)
        {
            if (Validating != null)
                Validating(this, e);
        }

        /// <summary>
        /// Raised when a whole database passes, once for every column that already exists, and by
        /// SQLValidate with ActionType.WrongVersion and the stored version text in place of a
        /// database name when the database is newer than the XSD.
        /// </summary>
        public event DatabaseManagerEventHandler Validated;
        protected virtual void OnValidated(DatabaseManagerEventArgs e)
        {
            if (Validated != null)
                Validated(this, e);
        }

        public event DatabaseManagerEventHandler ValidationFailed;
        protected virtual void OnValidationFailed(DatabaseManagerEventArgs e)
        {
            if (ValidationFailed != null)
                ValidationFailed(this, e);
        }

        public event DatabaseManagerEventHandler ObjectCreating;
        protected virtual void OnObjectCreating(DatabaseManagerEventArgs e)
        {
            if (ObjectCreating != null)
                ObjectCreating(this, e);
        }

        public event DatabaseManagerEventHandler ObjectCreated;
        protected virtual void OnObjectCreated(DatabaseManagerEventArgs e)
        {
            if (ObjectCreated != null)
                ObjectCreated(this, e);
        }

        public event DatabaseManagerEventHandler ObjectDropped;
        protected virtual void OnObjectDropped(DatabaseManagerEventArgs e)
        {
            if (ObjectDropped != null)
                ObjectDropped(this, e);
        }

        public event DatabaseManagerEventHandler Executed;
        protected virtual void OnExecuted(DatabaseManagerEventArgs e)
        {
            if (Executed != null)
                Executed(this, e);
        }

        public event DatabaseManagerEventHandler Executing;
        protected virtual void OnExecuting(DatabaseManagerEventArgs e)
        {
            if (Executing != null)
                Executing(this, e);
        }

        /// <summary>
        /// Raised when creating a database, running a statement batch, committing a statement
        /// transaction or dropping a half-built database fails; the arguments carry the exception
        /// or its message.
        /// </summary>
        public event DatabaseManagerEventHandler ExecutionFailed;
        protected virtual void OnExecutionFailed(DatabaseManagerEventArgs e)
        {
            if (ExecutionFailed != null)
                ExecutionFailed(this, e);
        }

        public event DatabaseManagerEventHandler Shrank;
        protected virtual void OnShrank(DatabaseManagerEventArgs e)
        {
            if (Shrank != null)
                Shrank(this, e);
        }

        /// <summary>
        /// Shrinking and Shrank are raised by SQLShrink around the DBCC SHRINKDATABASE command;
        /// Shrank only after the command succeeded.
        /// </summary>
        public event DatabaseManagerEventHandler Shrinking;
        protected virtual void OnShrinking(DatabaseManagerEventArgs e)
        {
            if (Shrinking != null)
                Shrinking(this, e);
        }
       /// <summary>
       /// Registered connections; Validate(), Shrink() and ExecuteSqlStatements walk every entry,
       /// and CheckConnectionStringSettings adds to it or updates it. Init replaces this first
       /// instance with a new empty collection.
       /// </summary>
       private ConnectionStringSettingsCollection _connectionStrings = new ConnectionStringSettingsCollection();
        private ConnectionStringSettings _connectionString = new ConnectionStringSettings();
        /// <summary>
        /// When true, SQLValidate runs the full update even when the stored version equals or
        /// exceeds the XSD version.
        /// </summary>
        private bool _forceValidation;
        /// <summary>
        /// The XSD is read twice over: as a DataSet schema for the wanted structure and, through
        /// its first comment, for the target version.
        /// </summary>
        private string _databaseStructureFile;
        /// <summary>
        /// Folder scanned by ExecuteSqlStatements and DeleteStatementFiles, kept without a trailing
        /// separator.
        /// </summary>
        private string _sqlStatementsPath;
        /// <summary>
        /// Stored without a dot and combined into the search pattern "*." plus this value.
        /// </summary>
        private string _sqlStatementExtension;

        #region Constructors
        /// <summary>
        /// Initializes a new instance of DatabaseManager class
        /// </summary>
        public DatabaseManager()
            : base()
        {
            // Init sets every default, including a fresh empty collection; the overloads that take
            // connection strings run after it, so whatever they add or assign survives.
            Init();
        }

        /// <summary>
        /// Initializes a new instance of DatabaseManager class with specified connection string.
        /// </summary>
        /// <param name="connectionString">A <see cref="ConnectionStringSettings"/> object.</param>
        public DatabaseManager(ConnectionStringSettings connectionString)
            : this()
        {
            // The single setting becomes the only entry of the collection Init just created.
            _connectionStrings.Add(connectionString);
        }

        /// <summary>
        /// Initializes a new instance of DatabaseManager class with specified connection string.
        /// </summary>
        /// <param name="connectionStrings">A <see cref="ConnectionStringSettingsCollection"/> of ConnectionStringSettings objects.</param>
        public DatabaseManager(ConnectionStringSettingsCollection connectionStrings)
            : this()
        {
            // The caller's collection object itself is kept, so settings added later by
            // CheckConnectionStringSettings land in it too.
            _connectionStrings = connectionStrings;
        }

        /// <summary>
        /// Initializes a new instance of DatabaseManager class with specified connection string.
        /// </summary>
        /// <param name="serializableConnectionStrings">An array of SerializableConnectionString objects.</param>
        public DatabaseManager(SerializableConnectionString[] serializableConnectionStrings)
            : this()
        {
            // A null or empty array leaves the collection empty; each element becomes a new
            // ConnectionStringSettings built from its name, connection string and provider name.
            if (serializableConnectionStrings != null && serializableConnectionStrings.Length > 0)
            {
                for (int i = 0; i < serializableConnectionStrings.Length; i++)
                {
                    _connectionStrings.Add(new ConnectionStringSettings(serializableConnectionStrings[i].Name, serializableConnectionStrings[i].ConnectionString, serializableConnectionStrings[i].ProviderName));
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Initializes the class.
        /// </summary>
        private void Init()
        {
            // Replaces the collection made by the field initializer, so every constructor starts
            // from an empty set.
            _connectionStrings = new System.Configuration.ConnectionStringSettingsCollection();
            // Default structure file is DBStructure.xsd in the folder of the assembly that
            // contains this class.
            _databaseStructureFile = new FileInfo(Assembly.GetExecutingAssembly().Location).Directory + "\\DBStructure.xsd";
            _forceValidation = false;
            _sqlStatementExtension = "sql";
            // Statement files are looked for by default in the folder of the process's entry
            // assembly, which can differ from the folder used for the XSD above.
            _sqlStatementsPath = new FileInfo(Assembly.GetEntryAssembly().Location).Directory.FullName;
        }	
		#endregion

        #region Public Properties
        #region Connection Strings
        /// <summary>
        /// Gets or sets the connection strings used by DatabaseManager class
        /// </summary>
        public ConnectionStringSettingsCollection ConnectionStrings
        {
            get { return _connectionStrings; }
            set
            {
                // Null is refused so the loops over this collection never meet a null reference.
                if (value == null)
                    throw new ArgumentNullException("ConnectionStrings");
                _connectionStrings = value;
            }
        }
        #endregion

        #region SQL statements extension
        /// <summary>
        /// Gets or sets the SQL statements file extension.
        /// </summary>
        public string SQLStatementExtension
        {
            get { return _sqlStatementExtension; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("SQLStatementExtension");
                // Every dot is removed, so ".sql" and "sql" both store "sql"; an empty string is
                // accepted and gives the pattern "*.".
                _sqlStatementExtension = value.Replace(".", "");
            }
        }
        #endregion

        #region SQL statements path
        /// <summary>
        /// Gets or sets the path of SQL statements.
        /// </summary>
        public string SQLStatementPath
        {
            get { return _sqlStatementsPath; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("SQLStatementPath");

                // Trimmed before checking, so surrounding spaces are accepted as long as the
                // trimmed folder exists; whitespace-only input fails the length test.
                value = value.Trim();

                if (value.Length == 0 || !(Directory.Exists(value)))
                    throw new Exception("SQLStatementPath is an invalid path!");

                // Drops one trailing backslash or slash, so Scripts\ becomes Scripts; only one
                // character is removed.
                _sqlStatementsPath = (value.LastIndexOf("\\") == value.Length - 1) || (value.LastIndexOf("/") == value.Length - 1) ? value.Substring(0, value.Length - 1) : value;
            }
        }
        #endregion

        #region Force validation
        /// <summary>
        /// Sets a value indicating if the validation process must be forced even if the Database version is higher than the version from file.
        /// </summary>
        public bool ForceValidation
        {
            get { return _forceValidation; }
            set
            { _forceValidation = value; }
        }
        #endregion

        #region Database structure file
        /// <summary>
        /// Gets or sets the database structure file.
        /// </summary>
        public string DatabaseStructureFile
        {
            get { return _databaseStructureFile; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("DatabaseStructureFile");
                // The file must exist at the moment it is assigned; a file removed later is met
                // only by UpdateVersion's File.Exists check or by the XML readers when they open
                // it.
                if (!File.Exists(value))
                    throw new Exception("File " + value + " doesn't exists!");

                _databaseStructureFile = value;
            }
        }
        #endregion
        #endregion

        #region Validate

        // ========================================
        /// <summary>
        /// Validates database regarding its connection string. 
        /// Databases and database objects will be created if they are missing.
        /// </summary>
        /// <remarks>
        /// This method will validate all databases existing in <see cref="ConnectionStrings"/> collection.
        /// If the database is invalid, the method will return <c>False</c>
        /// </remarks>
        // ========================================
        [Description("Validates database regarding its connection string. Databases and database objects will be created if they are missing.")]
        public bool Validate()
        {
            // Every connection is validated even after one fails, and the result is false if any
            // returned false; an exception thrown by one, such as a failed CREATE DATABASE, stops
            // the loop and reaches the caller.
            bool result = true;
            foreach (ConnectionStringSettings connectionString in _connectionStrings)
            {
                if (!Validate(connectionString))
                    result = false;
            }
            return result;
        }

        // ========================================
        /// <summary>
        /// Validates database regarding its connection string. 
        /// Database and database objects will be created if they are missing.
        /// </summary>
        /// <param name="name">A <see cref="string"/> as connection string's name .</param>
        /// <exception cref="ArgumentNullException">Argument <c>name</c> cannot be empty!</exception>      
        /// <remarks>
        /// This method will validate the database having as connection string <paramref name="name"/>.
        /// If the connection string <paramref name="name"/> doesn't exist, an ArgumentException is thrown.
        /// </remarks>        
        // ========================================
        [Description("Validates database regarding its connection string. Database and database objects will be created if they are missing.")]
        public bool Validate(string name)
        {
            bool result = true;

            if (name == null)
                throw new ArgumentNullException("name");

            // Names are matched after trimming both sides; an unknown name yields null, which
            // CheckConnectionStringSettings rejects with ArgumentNullException, a subclass of
            // ArgumentException.
            ConnectionStringSettings connectionString = GetConnectionSettings(name);

            result = Validate(connectionString);

            return result;
        }

        // ========================================
        /// <summary>
        /// Validates database regarding its connection string. 
        /// Database and database objects will be created if they are missing.
        /// </summary>
        /// <param name="connectionString">A <see cref="ConnectionStringSettings"/> as connection string's name .</param>
        /// <exception cref="ArgumentNullException">Connection string cannot be null! Settings must be valid!</exception>
        // ========================================
        public bool Validate(ConnectionStringSettings connectionString)
        {
            // Check if connection string has valid data
            bool result = false;

            // Rejects null or blank settings and registers or updates them in ConnectionStrings,
            // so validating a setting not yet listed also makes ExecuteSqlStatements run against
            // it.
            CheckConnectionStringSettings(connectionString);

            // The provider name is compared in lower case, so System.Data.SqlClient in any casing
            // selects SQL Server; any other provider throws before a connection is made.
            switch (connectionString.ProviderName.ToLower())
            {
                case "system.data.sqlclient":
                    // The extra keywords follow the caller's own; in a SqlClient connection string
                    // a repeated keyword takes its last value, so this timeout and these pool
                    // settings win over any given earlier.
                    result = SQLValidate(connectionString.ConnectionString + ";Connect Timeout=3600; pooling='true'; Max Pool Size=200");
                    break;
                default:
                    throw new Exception("The provider is not implemented.");
            }

            return result;
        }
        #endregion

        #region Shrink
        // ========================================
        /// <summary>
        /// Shrinks all databases regarding connection strings. 
        /// </summary>
        /// <remarks>
        /// This method will shrink all databases from all connection strings defined for this instance.
        /// </remarks>
        // ========================================
        public void Shrink()
        {
            // Shrinks each registered database in turn; the first failure throws and leaves the
            // remaining databases unshrunk.
            foreach (ConnectionStringSettings connectionString in _connectionStrings)
            {
                Shrink(connectionString);
            }
        }

        // ========================================
        /// <summary>
        /// Shrinks database regarding its connection string. 
        /// </summary>
        /// <param name="name">A <see cref="string"/> as connection string's name .</param>
        /// <exception cref="ArgumentNullException">Argument <c>name</c> cannot be empty!</exception>        
        /// <remarks>
        /// This method will shrink the database having as connection string <paramref name="name"/>.
        /// If the connection string <paramref name="name"/> doesn't exist, an ArgumentException is thrown.
        /// </remarks>
        // ========================================
        public void Shrink(string name)
        {
            if (name == null)
                throw new ArgumentNullException("name");

            // An unknown name yields null, which CheckConnectionStringSettings in the overload
            // below rejects.
            ConnectionStringSettings connectionString = GetConnectionSettings(name);

            Shrink(connectionString);
        }

        // ========================================
        /// <summary>
        /// Shrinks database regarding its connection string. 
        /// </summary>
        /// <param name="connectionString">A <see cref="ConnectionStringSettings"/> as connection string's name .</param>
        // ========================================
        public void Shrink(ConnectionStringSettings connectionString)
        {
            // Check if connection string has valid data
            CheckConnectionStringSettings(connectionString);

            switch (connectionString.ProviderName.ToLower())
            {
                case "system.data.sqlclient":
                    // Unlike Validate, the connection string is passed unchanged, without the
                    // extended timeout and pool settings.
                    SQLShrink(connectionString.ConnectionString);
                    break;
                default:
                    throw new Exception("The provider is not implemented.");
            }

        }
        #endregion

        #region Database check

        /// <summary>
        /// Returns the server's default data and log folders as a two-element array, each ending
        /// with a backslash, or null on any failure. It finds them by creating an empty scratch
        /// database, reading where the server placed its files and dropping it again, so the login
        /// needs the right to create and drop databases.
        /// </summary>
        public string[] GetDefaultDatabasesPath(ConnectionStringSettings connectionString)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString.ConnectionString))
                {
                    SqlConnectionStringBuilder csBuilder = new SqlConnectionStringBuilder(connectionString.ConnectionString);
                    var initCat = csBuilder.InitialCatalog;
                    // The catalog in the caller's string is swapped for master so the query works
                    // whether or not the target database exists.
                    csBuilder.InitialCatalog = "master";
                    conn.ConnectionString = csBuilder.ConnectionString;
                    conn.Open();

                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    cmd.CommandType = CommandType.Text;
                    // The batch drops a leftover scratch database, creates it, takes from
                    // sys.master_files the path of its data file (type 0) and log file (type 1),
                    // cuts each after the last backslash, drops it and returns both joined by a
                    // comma. Example: C:\Data\xxTempDBForDefaultPath.mdf has 34 characters and its
                    // reversed text has the backslash at position 27, so LEFT keeps 34 - 27 + 1 =
                    // 8 characters, C:\Data\.
                    cmd.CommandText = "IF EXISTS(SELECT 1 FROM [master].[sys].[databases] WHERE [name] = 'xxTempDBForDefaultPath')\r\n" +
                                        "   BEGIN\r\n" +
                                        "      DROP DATABASE xxTempDBForDefaultPath\r\n" +
                                        "   END;\r\n\r\n" +
                                        "CREATE DATABASE xxTempDBForDefaultPath;\r\n\r\n" +
                                        "DECLARE @Default_Data_Path VARCHAR(512),\r\n" +
                                        "           @Default_Log_Path VARCHAR(512);" +
                                        "SELECT @Default_Data_Path = \r\n"+
                                        "   (\r\n" +
                                        "   SELECT LEFT(physical_name,LEN(physical_name)-CHARINDEX('\\',REVERSE(physical_name))+1)\r\n" +
                                        "     FROM sys.master_files mf" +
                                        "   INNER JOIN sys.[databases] d\r\n" +
                                        "     ON mf.[database_id] = d.[database_id]" +
                                        "     WHERE d.[name] = 'xxTempDBForDefaultPath' AND type = 0);\r\n" +
                                        "SELECT @Default_Log_Path = \r\n" +
                                        "   (\r\n" +
                                        "   SELECT LEFT(physical_name,LEN(physical_name)-CHARINDEX('\\',REVERSE(physical_name))+1)\r\n" +
                                        "     FROM sys.master_files mf" +
                                        "   INNER JOIN sys.[databases] d\r\n" +
                                        "     ON mf.[database_id] = d.[database_id]" +
                                        "     WHERE d.[name] = 'xxTempDBForDefaultPath' AND type = 1);\r\n" +
                                        "IF EXISTS(SELECT 1 FROM [master].[sys].[databases] WHERE [name] = 'xxTempDBForDefaultPath')\r\n" +
                                        "   BEGIN\r\n" +
                                        "      DROP DATABASE xxTempDBForDefaultPath\r\n" +
                                        "   END" +
                                        " SELECT   @Default_Data_Path + ',' + @Default_Log_Path; ";
                    // ExecuteScalar returns the single comma-joined string selected at the end of
                    // the batch.
                    var res = cmd.ExecuteScalar();
                    conn.Close();
                    // Index 0 receives the data folder and index 1 the log folder.
                    return res.ToString().Split(',');
                }
            }
            catch (Exception ex)
            {
                // Connection, permission and any other errors all become null, so callers must
                // check for it before indexing.
                return null;
            }
        }

        /// <summary>
        /// Looks for database files left on disk for a catalog the server does not list. Returns
        /// null when the catalog is attached, when the default folders cannot be read or when
        /// either file is missing; otherwise it returns the data and log file paths in the shape
        /// ResolveExistingDatabaseFileNotAttached takes.
        /// </summary>
        public string[] GetExistingDatabaseFilesNotAttached(ConnectionStringSettings connectionString)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString.ConnectionString))
                {
                    SqlConnectionStringBuilder csBuilder = new SqlConnectionStringBuilder(connectionString.ConnectionString);
                    var initCat = csBuilder.InitialCatalog;
                    csBuilder.InitialCatalog = "master";
                    conn.ConnectionString = csBuilder.ConnectionString;
                    conn.Open();

                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    cmd.CommandType = CommandType.Text;
                    // The scalar is 0 when the catalog named in the caller's connection string is
                    // registered in sysdatabases and 1 when it is not; the name is passed as a
                    // parameter.
                    cmd.CommandText = "IF EXISTS (SELECT * FROM master..sysdatabases WHERE Name = @name) SELECT 0 ELSE SELECT 1";
                    cmd.Parameters.AddWithValue("@name", initCat);
                    var res = cmd.ExecuteScalar();

                    conn.Close();

                    // An attached database has nothing to resolve, so null is returned before any
                    // file is looked at.
                    if (res.ToString() == "0")
                        return null;

                    // A null result from GetDefaultDatabasesPath makes the indexing below throw,
                    // and the catch turns that into null.
                    var files = GetDefaultDatabasesPath(connectionString);

                    // With catalog Shop and folders C:\Data\ the paths become C:\Data\Shop.mdf and
                    // C:\Data\Shop_log.ldf, which are the names this code expects a new database
                    // of that name to use.
                    files[0] += initCat + ".mdf";
                    files[1] += initCat + "_log.ldf";

                    var file1 = new FileInfo(files[0]);
                    var file2 = new FileInfo(files[1]);

                    // FileInfo looks at the file system of the machine running this code, so the
                    // test finds the server's files only where both see the same paths; both files
                    // must exist for a non-null result.
                    if (file1.Exists && file2.Exists)
                        return new string[] { files[0], files[1] };
                    else
                        return null;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a null from GetDefaultDatabasesPath, is reported to the
                // caller only as null.
                return null;
            }
        }

        /// <summary>
        /// Handles the file pair from GetExistingDatabaseFilesNotAttached: when keepDatabase is
        /// false both files are renamed aside so a new database can take their names, and when true
        /// they are attached again under the catalog name from the connection string. Every
        /// exception is swallowed, so the caller gets no signal of success or failure.
        /// </summary>
        public void ResolveExistingDatabaseFileNotAttached(ConnectionStringSettings connectionString, string[] files, bool keepDatabase)
        {
            try
            {
                if (!keepDatabase)
                {
                    // Each file gets an extra dot and a fourteen-digit local timestamp in the
                    // format yyyyMMddHHmmss, so Shop.mdf becomes Shop.mdf followed by that suffix;
                    // DateTime.Now is read separately for each file.
                    System.IO.File.Move(files[0], files[0] + "." + DateTime.Now.ToString("yyyyMMddHHmmss"));
                    System.IO.File.Move(files[1], files[1] + "." + DateTime.Now.ToString("yyyyMMddHHmmss"));
                }
                else
                {
                    using (SqlConnection conn = new SqlConnection(connectionString.ConnectionString))
                    {
                        SqlConnectionStringBuilder csBuilder = new SqlConnectionStringBuilder(connectionString.ConnectionString);
                        var initCat = csBuilder.InitialCatalog;
                        csBuilder.InitialCatalog = "master";
                        conn.ConnectionString = csBuilder.ConnectionString;
                        conn.Open();

                        SqlCommand cmd = new SqlCommand();
                        cmd.Connection = conn;
                        cmd.CommandType = CommandType.Text;
                        // sp_attach_db registers the existing data and log files as a database;
                        // the connection points at master because the target catalog is not
                        // attached yet.
                        cmd.CommandText = "USE master EXEC sp_attach_db @dbname = @dbname, @filename1 = @filename1, @filename2 = @filename2";
                        cmd.Parameters.AddWithValue("@dbname", initCat);
                        cmd.Parameters.AddWithValue("@filename1", files[0]);
                        cmd.Parameters.AddWithValue("@filename2", files[1]);
                        cmd.ExecuteScalar();

                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        // ========================================
        /// <summary>
        /// Validates the database specified by connecting string. 
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        /// <remarks>
        /// Checks if database exists. 
        /// If the database doesn't exist it will be created. 
        /// Database objects (except <c>Database</c>) are injected in database.
        /// If database objects to be added failed, the created database is automatically dropped.
        /// </remarks>
        // ========================================
        private bool SQLValidate(string connectionString)
        {
            // Starts true and stays true when no update is due; it turns false when a step after
            // the database exists throws, while a failed CREATE DATABASE throws to the caller
            // instead.
            bool valid = true;

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                // DBAccess holds a connection string shared with GetAppSetting, UpdateVersion and
                // FixDatabaseInconsistencies, so it is pointed at this database first.
                DBAccess.ConnectionString = connectionString;
                Version dbVersion, xsdVersion;
                string dbVersionStr = "1.0";
                try
                {
                    // Reads the stored version from the AppDBVersion setting; any failure keeps
                    // 1.0, which treats the database as old.
                    dbVersionStr = DBAccess.GetAppSetting("AppDBVersion", "1.1").Value;
                }
                catch { }
                // The target version comes from the first comment in the XSD; if there is none it
                // is empty and the Version constructor below throws.
                string xsdVersionStr = GetDDLVersion();
                try
                {
                    // Stored text that does not parse as a version also falls back to 1.0.
                    dbVersion = new Version(dbVersionStr);
                }
                catch
                {
                    dbVersion = new Version("1.0");
                }
                xsdVersion = new Version(xsdVersionStr);

                // The non-short-circuit | and & always read Engine.IsReplicationSubscriber.
                // Example: stored 1.4 and XSD 1.5 on a non-subscriber give true; stored 1.5 and
                // XSD 1.5 give false unless ForceValidation is set; on a replication subscriber
                // only ForceValidation starts the update.
                bool force = this._forceValidation | (dbVersion < xsdVersion & !Engine.IsReplicationSubscriber);

                // A database newer than the XSD is reported through Validated with
                // ActionType.WrongVersion and is not treated as an error; without ForceValidation
                // nothing else happens and true is returned.
                if (dbVersion > xsdVersion)
                    OnValidated(new DatabaseManagerEventArgs(dbVersion.ToString(), null, ActionType.WrongVersion));

                if (force)
                {
                    // Set before any work starts, so it stays set even if the update later fails.
                    BOLibrary.iW8ProvisioningNeeded = true;

                    OnValidating(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(connection.Database, DatabaseObjectType.Database), ActionType.Validating));

                    SqlCommand command = new SqlCommand();
                    bool databaseErrors = false;
                    bool databaseCreated = false;

                    // Taken from the Initial Catalog before the connection string is switched to
                    // master below.
                    string databaseName = connection.Database;

                    // The existence check and CREATE DATABASE run on master because the target
                    // catalog may not exist yet; cs is kept for the DROP in the cleanup path.
                    SqlConnectionStringBuilder csBuilder = new SqlConnectionStringBuilder(connectionString);
                    csBuilder.InitialCatalog = "master";
                    var cs = csBuilder.ConnectionString;
                    connection.ConnectionString = cs;
                    connection.Open();
                    // GetDatabaseSchema closes the connection after reading, which is why it is
                    // opened again before CREATE DATABASE.
                    DataTable databasesSchema = GetDatabaseSchema(connection, SQLServerSchemaCollection.Databases);
                    // The Databases schema collection is filtered on its database_name column; no
                    // matching row means the database has to be created.
                    DataRow[] databasesFound = databasesSchema.Select("database_name='" + databaseName + "'");

                    string sqlExecute = string.Empty;


                    #region Create Database

                    if (databasesFound.Length == 0) // Create Database
                    {
                        try
                        {
                            #region Fulltext enable

                            // One batch creates the database and, only where full-text search is
                            // installed, enables it on the new database; ] in the name is doubled,
                            // so a name a]b becomes [a]]b].
                            sqlExecute = "CREATE DATABASE [" + databaseName.Replace("]", "]]") + "] " +
                                          " IF (1 = FULLTEXTSERVICEPROPERTY('IsFullTextInstalled')) begin " +
                                          " EXEC [" + databaseName.Replace("]", "]]") + "].[dbo].[sp_fulltext_database] @action = 'enable' end";

                            command.CommandText = sqlExecute;
                            command.Connection = connection;
                            // Needed because GetDatabaseSchema left the connection closed.
                            connection.Open();
                            command.ExecuteNonQuery();
                            connection.Close();
                            databaseCreated = true; //secures the newly created database wont be deletable if two computer in an network share one server
                            OnObjectCreated(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(databaseName, DatabaseObjectType.Database), ActionType.Created));

                            #endregion
                        }
                        catch (System.Exception exc)
                        {
                            valid = false;
                            OnExecutionFailed(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(databaseName, DatabaseObjectType.Database), ActionType.ExecuteFailed, exc.Message));
                            // A creation failure aborts the whole validation with an exception
                            // instead of returning false, so Validate() stops at this connection.
                            throw new System.Exception("Failed to create database " + databaseName + "! The validation process will be aborted.", exc.InnerException);
                        }
                        finally
                        {
                            if (connection.State != ConnectionState.Closed)
                                connection.Close();
                        }
                    }

                    // The master connection must be closed before its connection string is
                    // switched back to the target catalog.
                    if (connection.State != ConnectionState.Closed)
                        connection.Close();

                    #endregion

                    if (!databaseErrors)
                    {

                        // Declared outside the try so the catch can roll back a transaction that
                        // is still open.
                        SqlTransaction transaction = null;

                        #region Create Tables

                        // From here the connection targets the real catalog again; a database
                        // created in this call gets a five-second pause before its schema is read.
                        try
                        {
                            // get connection string settings
                            connection.ConnectionString = connectionString;

                            int delay = 0;
                            if (databaseCreated)
                                Thread.Sleep(5000);

                            // get the structure of the database to be validated
                            using (DataSet dbSchema = GetDatabaseCompleteSchema(connection))
                            {
                                // load database structure defined for validation
                                using (DataSet dsDatabaseStructure = new DataSet())
                                {
                                    // ReadXmlSchema turns the XSD into empty DataTables whose
                                    // columns, primary keys and relations describe the wanted
                                    // structure, while dbSchema, read just before, describes the
                                    // database as it stood before this run changed anything.
                                    dsDatabaseStructure.ReadXmlSchema(_databaseStructureFile);

                                    //correct structure to match old DBs
                                    FixDatabaseInconsistencies(connectionString); // Should be here, otherwise db open greats an error

                                    //Opening the connection
                                    connection.Open();

                                    // begin transaction
                                    transaction = connection.BeginTransaction(IsolationLevel.Serializable);

                                    #region Tables

                                    // check for tables existance
                                    CheckTables(dsDatabaseStructure, dbSchema, connection, transaction);
                                    #endregion

                                    #region Primary Key
                                    // CheckTables runs before CreateKeys in the same serializable
                                    // transaction, so keys can refer to tables and columns added a
                                    // moment before, and a failure in either undoes both.
                                    CreateKeys(dsDatabaseStructure, connection, transaction);

                                    // commit transaction
                                    transaction.Commit();

                                    // close the connection
                                    connection.Close();
                                    // Nulling the committed transaction keeps the catch block from
                                    // calling Rollback on it if a later step fails.
                                    transaction.Dispose();
                                    transaction = null;
                                    #endregion

                                    // Run sql statements
                                    ExecuteSqlStatements();

                                    // update the version of the database
                                    try
                                    {
                                        // Writes the XSD version into AppDBVersion so the next run
                                        // sees the database as current.
                                        UpdateVersion(connectionString);
                                    }
                                    catch (Exception exc)
                                    {
                                        // A failed version write is rethrown, and so counts as a
                                        // validation failure, only when
                                        // DBAccess.WebServiceAddrress is empty; otherwise it is
                                        // ignored.
                                        if (String.IsNullOrEmpty(DBAccess.WebServiceAddrress)) // We are offline, throw error. Obviously if we are online we don't need to worry about the versions, because the server will handle that.
                                            throw exc;
                                    }

                                    OnValidated(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(connection.Database, DatabaseObjectType.Database), ActionType.Validated));
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            // Do Rollback                        
                            OnValidationFailed(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(connection.Database, DatabaseObjectType.Database), ActionType.ValidationFailed, exc));
                            // Any failure after the database exists marks the result invalid; the
                            // exception goes out only through ValidationFailed and is not
                            // rethrown.
                            valid = false;
                            databaseErrors = true;

                            // Only a table and key transaction that is still open, that is a
                            // failure inside CheckTables or CreateKeys, is rolled back here.
                            if (transaction != null)
                                transaction.Rollback();

                            if (connection.State != ConnectionState.Closed)
                            {
                                connection.Close();
                            }

                            #region Drop database if was created at this step and the operation failed

                            // check if the database was created
                            if (databaseCreated)
                            {
                                // drop the created database
                                try
                                {
                                    // A database created in this same call is dropped again over
                                    // the master connection string, even when the failure came
                                    // after the table transaction was committed; a failed drop is
                                    // reported through ExecutionFailed.
                                    connection.ConnectionString = cs;
                                    command.CommandText = "DROP DATABASE [" + databaseName.Replace("]", "]]") + "]";
                                    command.Connection = connection;
                                    connection.Open();
                                    command.ExecuteNonQuery();
                                    connection.Close();
                                }
                                catch (System.Exception dropExc)
                                {
                                    OnExecutionFailed(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(connection.Database, DatabaseObjectType.Database), ActionType.Dropped, dropExc));
                                }
                                finally
                                {
                                    if (connection.State != ConnectionState.Closed)
                                        connection.Close();
                                }
                            }

                            #endregion
                        }
                        finally
                        {
                            if (connection.State != ConnectionState.Closed)
                                connection.Close();
                        }

                        #endregion
                    }
                }
            }

            return valid;
        }

        // this function is the exact old SQLValidate function with the only difference that you won't be prompted to overwrite database file on setup
        public bool SQLValidate_iW8(string connectionString)
        {
            // Runs the same creation and update steps as SQLValidate but with no version
            // comparison: it always runs them, does not set BOLibrary.iW8ProvisioningNeeded and
            // raises no WrongVersion notice. It returns false when a step after the database
            // exists throws, and throws itself when CREATE DATABASE fails.
            bool valid = true;
            Version dbVersion, xsdVersion;
            string dbVersionStr = "1.0";

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                DBAccess.ConnectionString = connectionString;
                // Validating is raised at once here, since no version check comes first.
                OnValidating(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(connection.Database, DatabaseObjectType.Database), ActionType.Validating));

                SqlCommand command = new SqlCommand();
                bool databaseErrors = false;
                bool databaseCreated = false;

                string databaseName = connection.Database;

                SqlConnectionStringBuilder csBuilder = new SqlConnectionStringBuilder(connectionString);
                csBuilder.InitialCatalog = "master";
                var cs = csBuilder.ConnectionString;
                connection.ConnectionString = cs;
                connection.Open();
                DataTable databasesSchema = GetDatabaseSchema(connection, SQLServerSchemaCollection.Databases);
                DataRow[] databasesFound = databasesSchema.Select("database_name='" + databaseName + "'");

                string sqlExecute = string.Empty;

                #region Create Database

                // As in SQLValidate, no row for the catalog among the server's databases means
                // CREATE DATABASE runs over master.
                if (databasesFound.Length == 0) // Create Database
                {
                    try
                    {
                        #region Fulltext enable

                        sqlExecute = "CREATE DATABASE [" + databaseName.Replace("]", "]]") + "] " +
                                      " IF (1 = FULLTEXTSERVICEPROPERTY('IsFullTextInstalled')) begin " +
                                      " EXEC [" + databaseName.Replace("]", "]]") + "].[dbo].[sp_fulltext_database] @action = 'enable' end";

                        command.CommandText = sqlExecute;
                        command.Connection = connection;
                        connection.Open();
                        command.ExecuteNonQuery();
                        connection.Close();
                        databaseCreated = true; //secures the newly created database wont be deletable if two computer in an network share one server
                        OnObjectCreated(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(databaseName, DatabaseObjectType.Database), ActionType.Created));

                        #endregion
                    }
                    catch (System.Exception exc)
                    {
                        valid = false;
                        OnExecutionFailed(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(databaseName, DatabaseObjectType.Database), ActionType.ExecuteFailed, exc.Message));
                        // Creation failure is rethrown, so the caller sees an exception rather
                        // than false.
                        throw new System.Exception("Failed to create database " + databaseName + "! The validation process will be aborted.", exc.InnerException);
                    }
                    finally
                    {
                        if (connection.State != ConnectionState.Closed)
                            connection.Close();
                    }
                }

                if (connection.State != ConnectionState.Closed)
                    connection.Close();

                #endregion

                if (!databaseErrors)
                {

                    SqlTransaction transaction = null;

                    #region Create Tables

                    try
                    {
                        // get connection string settings
                        connection.ConnectionString = connectionString;

                        int delay = 0;
                        // The five-second pause only follows a database created in this call.
                        if (databaseCreated)
                            Thread.Sleep(5000);

                        // get the structure of the database to be validated
                        using (DataSet dbSchema = GetDatabaseCompleteSchema(connection))
                        {

                            // load database structure defined for validation
                            using (DataSet dsDatabaseStructure = new DataSet())
                            {
                                dsDatabaseStructure.ReadXmlSchema(_databaseStructureFile);

                                //correct structure to match old DBs
                                FixDatabaseInconsistencies(connectionString); // Should be here, otherwise db open greats an error

                                //Opening the connection
                                connection.Open();

                                // begin transaction
                                transaction = connection.BeginTransaction(IsolationLevel.Serializable);

                                #region Tables

                                // check for tables existance
                                CheckTables(dsDatabaseStructure, dbSchema, connection, transaction);
                                #endregion

                                #region Primary Key
                                // Tables, columns and keys are committed or rolled back together.
                                CreateKeys(dsDatabaseStructure, connection, transaction);

                                // commit transaction
                                transaction.Commit();

                                // close the connection
                                connection.Close();
                                transaction.Dispose();
                                transaction = null;
                                #endregion

                                // Run sql statements
                                ExecuteSqlStatements();

                                // update the version of the database
                                try
                                {
                                    // Failure of the version write is handled with the same rule
                                    // on DBAccess.WebServiceAddrress as in SQLValidate.
                                    UpdateVersion(connectionString);
                                }
                                catch (Exception exc)
                                {
                                    if (String.IsNullOrEmpty(DBAccess.WebServiceAddrress)) // We are offline, throw error. Obviously if we are online we don't need to worry about the versions, because the server will handle that.
                                        throw exc;
                                }

                                OnValidated(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(connection.Database, DatabaseObjectType.Database), ActionType.Validated));
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // Do Rollback                        
                        OnValidationFailed(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(connection.Database, DatabaseObjectType.Database), ActionType.ValidationFailed, exc));
                        valid = false;
                        databaseErrors = true;

                        if (transaction != null)
                            transaction.Rollback();

                        if (connection.State != ConnectionState.Closed)
                        {
                            connection.Close();
                        }

                        #region Drop database if was created at this step and the operation failed

                        // check if the database was created
                        if (databaseCreated)
                        {
                            // drop the created database
                            try
                            {
                                // Only a database created in this call is dropped, using the
                                // master connection string kept in cs.
                                connection.ConnectionString = cs;
                                command.CommandText = "DROP DATABASE [" + databaseName.Replace("]", "]]") + "]";
                                command.Connection = connection;
                                connection.Open();
                                command.ExecuteNonQuery();
                                connection.Close();
                            }
                            catch (System.Exception dropExc)
                            {
                                OnExecutionFailed(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(connection.Database, DatabaseObjectType.Database), ActionType.Dropped, dropExc));
                            }
                            finally
                            {
                                if (connection.State != ConnectionState.Closed)
                                    connection.Close();
                            }
                        }

                        #endregion
                    }
                    finally
                    {
                        if (connection.State != ConnectionState.Closed)
                            connection.Close();
                    }


                    #endregion
                }

            }


            return valid;
        }

        /// <summary>
        /// Stores the XSD's version in the AppDBVersion setting through DBAccess, writing only when
        /// the text differs; nothing happens when the structure file no longer exists.
        /// </summary>
        private void UpdateVersion(string connectionString)
        {
            if (File.Exists(DatabaseStructureFile))
            {
                string xsdVersion = GetDDLVersion();
                DBAccess.ConnectionString = connectionString;
                // Uses the same second argument as the version read in SQLValidate.
                AppSetting sett = DBAccess.GetAppSetting("AppDBVersion", "1.1");
                if (sett.Value != xsdVersion)
                {
                    sett.Value = xsdVersion;
                    sett.Write();
                }
            }
        }

        /// <summary>
        /// Takes the version from the XSD's first XML comment: the text is lower-cased and every
        /// "version=" removed, so a comment whose text is Version=2.5 gives 2.5. Returns an empty
        /// string when the file has no such comment.
        /// </summary>
        private string GetDDLVersion()
        {
            string xsdVersion = string.Empty;
            using (XmlReader r = XmlReader.Create(DatabaseStructureFile))
            {
                // MoveToContent stops at the root element, so a comment placed before the root is
                // not seen; the loop then reads onward to the first comment at any depth.
                r.MoveToContent();
                while (r.Read())
                {
                    if (r.NodeType == XmlNodeType.Comment)
                    {
                        xsdVersion = r.Value.ToLower().Replace("version=", "");
                        break;
                    }
                }
            }
            return xsdVersion;
        }

        /// <summary>
        /// Brings older databases in line before tables and keys are checked: it deletes orphaned
        /// rows, drops one table and one foreign key when present, clears zero or dangling ids in
        /// Orders, makes one column nullable and copies a setting to company level. Each statement
        /// runs on its own through SafeRunRQL, so one failure does not stop the rest, and none of
        /// it is part of the serializable transaction, so these changes stay if validation later
        /// fails.
        /// </summary>
        private void FixDatabaseInconsistencies(string connString)
        {
            try
            {
                // Points the shared DBAccess connection string at the database being validated.
                TelreTia.Common.BusinessObjects.DBAccess.ConnectionString = connString;
                // Permission rows whose UserID no longer matches a user are deleted; rows with a
                // NULL UserID stay.
                SafeRunRQL("DELETE ProfilePermissions WHERE NOT UserID IS NULL AND UserID NOT IN (SELECT ID FROM Users); ");
                // Both drops are guarded by existence checks in sysobjects, so a database without
                // these objects runs them without error.
                SafeRunRQL("IF EXISTS (SELECT * FROM sysobjects WHERE xtype = 'U' AND Name = 'ClientProjectsConnect') DROP TABLE ClientProjectsConnect; ");
                SafeRunRQL("IF EXISTS (SELECT * FROM sysobjects WHERE Name = 'FK_PrintHelper_Orders') ALTER TABLE dbo.PrintHelper DROP CONSTRAINT FK_PrintHelper_Orders; ");
                // Zero becomes NULL in these id columns, and StorageID values with no Storages row
                // are cleared, so that a foreign key added WITH CHECK later in CreateKeys on such
                // a column does not fail on existing rows.
                SafeRunRQL(@"UPDATE Orders SET SupplierLocationID = null WHERE SupplierLocationID = 0; ");
                SafeRunRQL(@"UPDATE Orders SET CustomerLocationID = null WHERE CustomerLocationID = 0; ");
                SafeRunRQL(@"UPDATE Orders SET StorageID = null WHERE StorageID NOT IN (SELECT ID FROM Storages); ");
                SafeRunRQL(@"UPDATE Orders SET ProjectTypeID = null WHERE ProjectTypeID = 0; ");
                // Makes ProductID nullable; it is run on every validation without a check of the
                // current definition.
                SafeRunRQL(@"ALTER TABLE DepartmentProductRestrictions ALTER COLUMN ProductID int NULL; ");
                // When UseAdvancedPriceLists exists only per department, one company-level row
                // with value 1 is added per company: each row with no CompanyID is mapped through
                // Departments to its company and DISTINCT merges duplicates, so departments 3 and
                // 4 of company 1 yield a single row for company 1.
                SafeRunRQL(@"IF EXISTS (SELECT * FROM AppSettings WHERE Name = 'UseAdvancedPriceLists' AND NOT DepartmentID IS NULL) AND NOT EXISTS (SELECT * FROM AppSettings WHERE Name = 'UseAdvancedPriceLists' AND NOT CompanyID IS NULL)
                                INSERT AppSettings (Name, CompanyID, Value)
                                SELECT DISTINCT Name, (SELECT CompanyID FROM Departments WHERE Departments.ID = DepartmentID) AS CompanyID, 1 AS Value FROM AppSettings 
                                WHERE Name = 'UseAdvancedPriceLists' AND CompanyID IS NULL; ");
            }
            catch (Exception exc)
            {
                //because of security reasons maybe the SQL-Server-User has no CONTROL-Right on the database.. maybe better not to DROP possible corrupt objects
            }
        }

        /// <summary>
        /// Runs one statement through Engine and ignores any exception it throws.
        /// </summary>
        private void SafeRunRQL(string sqlExecute)
        {
            try
            {
                Engine.ExtecuteSQLReturnResult(sqlExecute);
            }
            catch
            { }
        }

        /// <summary>
        /// Runs every statement file in SQLStatementPath against every registered connection and
        /// returns false when any batch fails. Each connection gets one transaction covering all
        /// files, committed only when everything so far succeeded. When the result is true the
        /// files are deleted afterwards, apart from the two names DeleteStatementFiles keeps; with
        /// no files or no connections nothing runs and true is returned.
        /// </summary>
        public bool ExecuteSqlStatements()
        {
            bool valid = true;
            DirectoryInfo pathInfo = new DirectoryInfo(_sqlStatementsPath);
            // With extension sql the pattern is *.sql; files are taken in the order GetFiles
            // returns them.
            FileInfo[] files = pathInfo.GetFiles("*." + _sqlStatementExtension);

            if (files.Length > 0 && ConnectionStrings != null && ConnectionStrings.Count > 0)
            {
                // The raw connection string is used, without the extended timeout Validate adds,
                // and statements run on every registered connection, not only on the one being
                // validated.
                foreach (ConnectionStringSettings connectionString in ConnectionStrings)
                {
                    using (SqlConnection connection = new SqlConnection())
                    {
                        // Opening happens outside the try below, so a connection that cannot be
                        // opened throws straight to the caller.
                        connection.ConnectionString = connectionString.ConnectionString;
                        connection.Open();
                        // All files on this connection share this transaction, so a failing later
                        // file also undoes earlier files on the same connection.
                        using (SqlTransaction transaction = connection.BeginTransaction())
                        {
                            try
                            {
                                for (int sqlFile = 0; sqlFile < files.Length; sqlFile++)
                                {
                                    // valid is shared across files and connections: after the
                                    // first failure the remaining files are skipped, and on every
                                    // later connection the first pass breaks at once, so that
                                    // connection's empty transaction is rolled back.
                                    if (valid)
                                    {
                                        TextReader reader = files[sqlFile].OpenText();
                                        // Files must separate batches with upper-case GO followed
                                        // by CR LF; a GO in any other form stays inside its chunk
                                        // and is sent to the server as part of the text.
                                        string[] sqlStatements = reader.ReadToEnd().Split(new string[] { "GO" + "\r\n" }, StringSplitOptions.None);
                                        reader.Close();
                                        using (SqlCommand command = new SqlCommand())
                                        {
                                            // Each batch may run for up to 300 seconds.
                                            command.CommandTimeout = 300;
                                            command.Connection = connection;
                                            command.Transaction = transaction;

                                            for (int sqlCommandIndex = 0; sqlCommandIndex < sqlStatements.Length; sqlCommandIndex++)
                                            {
                                                command.CommandText = sqlStatements[sqlCommandIndex];

                                                try
                                                {
                                                    // The ALTER VIEW dbo.ViewNewOrderSum batch is
                                                    // skipped whenever Engine.Exists reports Companies;
                                                    // an error from that check is ignored and the batch
                                                    // then runs.
                                                    if (command.CommandText.Contains("ALTER VIEW dbo.ViewNewOrderSum") && TelreTia.Common.DBEngine.Engine.Exists("Companies", string.Empty))
                                                        continue;
                                                }
                                                catch
                                                {                                             

                                                }

                                                // Empty chunks, such as the one after a final GO and
                                                // line break, are skipped.
                                                if (string.IsNullOrEmpty(command.CommandText))
                                                    continue;

                                                // Reopens the connection if it was closed, so the
                                                // next batch still runs inside this connection's
                                                // transaction.
                                                if (connection.State != ConnectionState.Open)
                                                    connection.Open();

                                                try
                                                {
                                                    // Executing and Executed carry the file name, not
                                                    // the batch text, so a file with several batches
                                                    // raises them several times.
                                                    OnExecuting(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(files[sqlFile].Name, DatabaseObjectType.Statement), ActionType.Executing));
                                                    command.ExecuteNonQuery();
                                                    OnExecuted(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(files[sqlFile].Name, DatabaseObjectType.Statement), ActionType.Executed));

                                                }
                                                catch (System.Exception exc)
                                                {
                                                    // Rollback the existing transaction
                                                    if (valid) valid = false;
                                                    // The first failing batch ends this file, and valid
                                                    // being false then stops the file loop too;
                                                    // Executing has been raised for the failed batch but
                                                    // Executed has not.
                                                    OnExecutionFailed(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(files[sqlFile].Name, DatabaseObjectType.Statement), ActionType.ExecuteFailed, exc.Message));
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                // Each connection ends with its own commit or rollback, decided by
                                // valid after its last file.
                                if (valid)
                                    transaction.Commit();
                                else
                                    transaction.Rollback();
                            }
                            catch (System.Exception exc)
                            {
                                // Reached when reading a file or the commit itself throws; the
                                // transaction is rolled back and the failure reported with no
                                // object name.
                                valid = false;
                                transaction.Rollback();
                                OnExecutionFailed(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(null, DatabaseObjectType.Statement), ActionType.ExecuteFailed, exc.Message));
                            }
                        }
                    }
                }
                // Files are deleted only after every connection succeeded.
                if (valid)
                    DeleteStatementFiles();
            }

            return valid;
        }

        /// <summary>
        /// Checks and creates the tables.
        /// </summary>
        /// <param name="dbXSD"></param>
        /// <param name="dbSchema"></param>
        /// <param name="connection"></param>
        /// <param name="transaction"></param>
        private void CheckTables(DataSet dbXSD, DataSet dbSchema, SqlConnection connection, SqlTransaction transaction)
        {
            // These schema rows were read before this run changed anything, so the check never
            // sees tables created by earlier passes of this loop.
            using (DataTable tablesSchema = dbSchema.Tables["Tables"])
            {
                DataRow[] tableexists = null;
                // The count passed is the number of tables defined in the XSD.
                OnValidating(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(null, DatabaseObjectType.Table, dbXSD.Tables.Count), ActionType.Validating));

                foreach (DataTable dbTable in dbXSD.Tables)
                {
                    // Tables are matched by name alone over every schema in the database; a match
                    // leads to a column check and no match to CREATE TABLE.
                    tableexists = tablesSchema.Select("table_name='" + dbTable.TableName + "'");
                    if (tableexists.Length == 0) // Create table
                        CreateTable(dbTable, connection, transaction);
                    else
                        CheckColumns(dbTable, dbSchema.Tables["Columns"], connection, transaction);
                }
            }
        }


        /// <summary>
        /// Check and create the primary keys.
        /// </summary>
        /// <param name="dsXSD"></param>
        /// <param name="connection"></param>
        /// <param name="transaction"></param>
        private void CreateKeys(DataSet dsXSD, SqlConnection connection, SqlTransaction transaction)
        {
            // Collects XSD tables with a primary key and creates any missing PK_ plus table name
            // constraint, then reuses the same list for tables with foreign keys and adds each
            // missing foreign key; every command runs in the caller's transaction.
            List<DataTable> tablesWithPKs = new List<DataTable>();
            StringBuilder sb = null;

            // Primary Keys
            foreach (DataTable dbTable in dsXSD.Tables)
                if (dbTable.PrimaryKey != null && dbTable.PrimaryKey.Length > 0)
                    tablesWithPKs.Add(dbTable);

            // For table Orders with key column ID the command is IF NOT EXISTS (... Name =
            // 'PK_Orders') ALTER TABLE Orders ADD CONSTRAINT [PK_Orders] PRIMARY KEY ( [ID]). The
            // check is by constraint name only, so an existing primary key under another name
            // makes the ALTER fail and the whole transaction roll back.
            if (tablesWithPKs.Count > 0)
            {
                OnObjectCreating(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(null, DatabaseObjectType.PrimaryKey, tablesWithPKs.Count), ActionType.Creating));
                foreach (DataTable pkTable in tablesWithPKs)
                {
                    // Create all keys on existing tables

                    sb = new StringBuilder("IF NOT EXISTS (SELECT * FROM sysobjects WHERE xtype = 'PK' AND Name = 'PK_" + pkTable.TableName + "') " +
                        "ALTER TABLE " + pkTable.TableName + " ADD CONSTRAINT [PK_" + pkTable.TableName + "] PRIMARY KEY (");
                    // Find the primary keys
                    foreach (DataColumn pkColumn in pkTable.PrimaryKey)
                        sb.Append(" [" + pkColumn.ColumnName + "],");

                    // Cuts the comma left after the last key column before the list is closed.
                    string query = sb.ToString();
                    query = query.Substring(0, query.Length - 1) + ")";

                    using (SqlCommand command = new SqlCommand(query, connection, transaction))
                    {
                        if (connection.State != ConnectionState.Open)
                            connection.Open();
                        command.ExecuteNonQuery();
                        OnObjectCreated(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject("PK_" + pkTable.TableName, DatabaseObjectType.PrimaryKey), ActionType.Created));
                    }
                }
                // Emptied so the same list can collect the tables that carry foreign keys.
                tablesWithPKs.Clear();
            }

            foreach (DataTable dbTable in dsXSD.Tables)
                if (dbTable.Constraints != null && dbTable.Constraints.Count > 0)
                {
                    foreach (Constraint constraint in dbTable.Constraints)
                        if (constraint is ForeignKeyConstraint)
                        {
                            // A table is listed once however many foreign keys it has; the loop
                            // below visits all of them.
                            tablesWithPKs.Add(dbTable);
                            break;
                        }
                }
            if (tablesWithPKs.Count > 0)
            {
                OnObjectCreating(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(null, DatabaseObjectType.ForeignKey, tablesWithPKs.Count), ActionType.Creating));
                string constraintName = string.Empty;
                // Foreign Keys
                foreach (DataTable fkTable in tablesWithPKs)
                {
                    foreach (Constraint constraint in fkTable.Constraints)
                    {
                        if (constraint is ForeignKeyConstraint)
                        {
                            // Create all foreign keys on existing tables
                            ForeignKeyConstraint fkConstraint = ((ForeignKeyConstraint)constraint);
                            StringBuilder columnsNames = new StringBuilder();
                            StringBuilder relatedColumnsNames = new StringBuilder();

                            constraintName = fkConstraint.ConstraintName;

                            // Existence is checked by the constraint name from the XSD; WITH CHECK
                            // makes the server test existing rows, so data breaking the key fails
                            // the whole transaction. Example: FK_Orders_Storages on StorageID
                            // referencing Storages(ID) gives ALTER TABLE Orders WITH CHECK ADD
                            // CONSTRAINT [FK_Orders_Storages] FOREIGN KEY ( [StorageID])
                            // REFERENCES [Storages] ( [ID]).
                            sb = new StringBuilder("IF NOT EXISTS (SELECT * FROM sysobjects WHERE xtype = 'F' AND Name = '" + constraintName + "') " +
                        "ALTER TABLE " + fkTable.TableName + " WITH CHECK ADD CONSTRAINT [" + constraintName + "] FOREIGN KEY ("
                          );

                            foreach (DataColumn pkColumn in fkConstraint.Columns)
                                columnsNames.Append(" [" + pkColumn.ColumnName + "],");

                            // The trailing comma of the column list is cut before the parenthesis
                            // closes it; the related columns get the same treatment below.
                            sb.Append(columnsNames.ToString().Substring(0, columnsNames.Length - 1) + ")");

                            foreach (DataColumn pkColumn in fkConstraint.RelatedColumns)
                                relatedColumnsNames.Append(" [" + pkColumn.ColumnName + "],");

                            // RelatedTable is a DataTable, and its string form used here is its
                            // table name unless a DisplayExpression is set.
                            sb.Append(" REFERENCES [" + fkConstraint.RelatedTable + "] (" + relatedColumnsNames.ToString().Substring(0, relatedColumnsNames.Length - 1) + ")");

                            string query = sb.ToString();
                            query = query.Substring(0, query.Length);

                            // Runs inside the caller's transaction, like the primary keys above.
                            using (SqlCommand command = new SqlCommand(query, connection, transaction))
                            {
                                if (connection.State != ConnectionState.Open)
                                    connection.Open();
                                command.ExecuteNonQuery();
                                OnObjectCreated(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(constraintName, DatabaseObjectType.PrimaryKey), ActionType.Created));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a table.
        /// </summary>
        /// <param name="dtXSD"></param>
        /// <param name="connection"></param>
        private void CreateTable(DataTable dtXSD, SqlConnection connection, SqlTransaction transaction)
        {
            // Builds CREATE TABLE from the XSD columns and cuts the final ", ". Example: columns
            // ID and Name give CREATE TABLE Items(  [ID] [Int] NOT NULL,  [Name] [NVarChar] (50)
            // NULL).
            StringBuilder sbCreateTable = new StringBuilder(" CREATE TABLE " + dtXSD.TableName + "( ");
            OnObjectCreating(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(dtXSD.TableName, DatabaseObjectType.Table), ActionType.Created));
            foreach (DataColumn dc in dtXSD.Columns)
                sbCreateTable.Append(GetColumnDefinition(dc) + ", ");

            string query = sbCreateTable.ToString();
            // Removes the comma and space after the last column definition and closes the list.
            query = query.Substring(0, query.Length - 2) + ")";

            using (SqlCommand command = new SqlCommand(query, connection, transaction))
            {
                if (connection.State != ConnectionState.Open)
                    connection.Open();

                command.ExecuteNonQuery();
                OnObjectCreated(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(dtXSD.TableName, DatabaseObjectType.Table), ActionType.Created));
            }
        }

        /// <summary>
        /// Compares table's columns from xsd and database.
        /// </summary>
        /// <param name="dtXSD"></param>
        /// <param name="dtDbColumnsSchema"></param>
        /// <param name="connection"></param>
        /// <param name="transaction"></param>
        private void CheckColumns(DataTable dtXSD, DataTable dtDbColumnsSchema, SqlConnection connection, SqlTransaction transaction)
        {
            StringBuilder sbAlterTableColumns = null;

            // The count passed is the number of columns the XSD defines for this table.
            OnValidating(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(null, DatabaseObjectType.Column, dtXSD.Columns.Count), ActionType.Validating));

            DataRow[] columnExists = null;
            foreach (DataColumn dc in dtXSD.Columns)
            {
                // Table and column names are matched exactly in the Columns collection; only
                // absent columns are added, and existing ones are not compared for type, size or
                // nullability.
                columnExists = dtDbColumnsSchema.Select("table_name='" + dtXSD.TableName + "' AND column_name='" + dc.ColumnName + "'");
                if (columnExists.Length == 0)
                {
                    sbAlterTableColumns = new StringBuilder("ALTER TABLE " + dtXSD.TableName);
                    // Each missing column gets its own ALTER TABLE ADD using the same definition
                    // CreateTable builds; the server refuses a NOT NULL column without a default
                    // on a table that already has rows, which fails the transaction.
                    sbAlterTableColumns.Append("\r\n ADD " + GetColumnDefinition(dc));

                    using (SqlCommand command = new SqlCommand(sbAlterTableColumns.ToString(), connection, transaction))
                    {
                        if (connection.State != ConnectionState.Open)
                            connection.Open();
                        // Adding a column may take up to 300 seconds before the command times out.
                        command.CommandTimeout = 300;
                        command.ExecuteNonQuery();

                        OnObjectCreated(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(dc.ColumnName, DatabaseObjectType.Column), ActionType.Created));
                    }
                }
                else
                {
                    // Columns that already exist are only reported, one Validated event each.
                    OnValidated(new DatabaseManagerEventArgs(connection.Database, new DatabaseObject(dc.ColumnName, DatabaseObjectType.Column), ActionType.Validated));
                }
            }
        }

        /// <summary>
        /// Gets the definition of a column.
        /// </summary>
        /// <param name="dc"></param>
        /// <returns></returns>
        private string GetColumnDefinition(DataColumn dc)
        {
            bool isString;
            // Array types are recognised by the [] in the type name, such as Byte[].
            bool isArray = dc.DataType.Name.Contains("[]");
            // The element type's name must match a TypeCode member, case ignored, so a column type
            // such as Guid makes Enum.Parse throw.
            TypeCode tc = (TypeCode)Enum.Parse(typeof(TypeCode), dc.DataType.Name.Replace("[]", ""), true);
            // The SqlDbType name goes in brackets, such as [Int] or [NVarChar]; isString comes
            // back true for String and Char and chooses how a default is quoted below.
            StringBuilder sbColumnDefinition = new StringBuilder(" [" + dc.ColumnName + "] [" + SystemTypeToSqlDbType(tc, isArray, dc.MaxLength, out isString).ToString() + "]");

            string qr = null;
            switch (tc)
            {
                case TypeCode.Decimal:
                    // Every decimal column gets precision 38 and scale 8, whatever the XSD says.
                    qr = "( 38, 8)";
                    break;
                default:
                    // MaxLength -1, which DataColumn reports when no limit is set, or
                    // Int32.MaxValue gives no size, and so does a string over 4000, which maps to
                    // NText; a string with MaxLength 50 gives (50).
                    qr = dc.MaxLength == -1 || dc.MaxLength == Int32.MaxValue || (tc == TypeCode.String && dc.MaxLength > 4000) ? "" : (" (" + dc.MaxLength + ")");
                    break;
            }

            sbColumnDefinition.Append(qr);

            // IDENTITY takes seed and step from the XSD column, for example (1,1).
            if (dc.AutoIncrement)
                sbColumnDefinition.Append(" IDENTITY (" + dc.AutoIncrementSeed + "," + dc.AutoIncrementStep + ")");

            // Nullability follows AllowDBNull.
            sbColumnDefinition.Append(dc.AllowDBNull ? " NULL" : " NOT NULL");

            object defVal = dc.DefaultValue;
            if (defVal != DBNull.Value)
            {
                // Strings get a Unicode literal and other types a parenthesised value: default 0
                // on an int gives DEFAULT ((0)), default abc on a string gives DEFAULT (N'abc').
                sbColumnDefinition.Append(" DEFAULT (" + (isString ? "N'" + defVal + "'" : "(" + (defVal == null ? "" : defVal.ToString()) + ")") + ")");
            }
            else if (dc.Caption.ToLower() != dc.ColumnName.ToLower())
            {
                // Without a default value, a Caption that differs from the column name, case
                // ignored, is used as a raw SQL default expression, so caption getdate() gives
                // DEFAULT (getdate()).
                sbColumnDefinition.Append(" DEFAULT (" + dc.Caption + ")");
            }

            // UNIQUE is appended last, after any default.
            if (dc.Unique)
                sbColumnDefinition.Append(" UNIQUE");

            return sbColumnDefinition.ToString();
        }
        /// <summary>
        /// Reads six schema collections into one DataSet; GetSchema names each table after its
        /// collection, which is how CheckTables finds Tables and Columns. Each read opens the
        /// connection and closes it again.
        /// </summary>
        private DataSet GetDatabaseCompleteSchema(SqlConnection connection)
        {
            DataSet schema = new DataSet("DBSchema");
            // AddRange needs distinct table names, which the six different collection names
            // provide.
            schema.Tables.AddRange(new DataTable[] { 
				GetDatabaseSchema(connection,SQLServerSchemaCollection.Columns),
				GetDatabaseSchema(connection,SQLServerSchemaCollection.ForeignKeys),
				GetDatabaseSchema(connection,SQLServerSchemaCollection.Indexes),
				GetDatabaseSchema(connection,SQLServerSchemaCollection.Procedures),
				GetDatabaseSchema(connection, SQLServerSchemaCollection.Tables),
                GetDatabaseSchema(connection,SQLServerSchemaCollection.Views)});
            return schema;
        }

        /// <summary>
        /// Maps the enum to the SqlClient schema collection name and returns the table GetSchema
        /// builds; All and any unlisted value give MetaDataCollections.
        /// </summary>
        public static DataTable GetDatabaseSchema(SqlConnection connection, SQLServerSchemaCollection sQLServerSchemaCollection)
        {
            DataTable dtSchema = null;
            string collectionName;

            switch (sQLServerSchemaCollection)
            {
                case SQLServerSchemaCollection.All:
                    collectionName = "MetaDataCollections";
                    break;
                case SQLServerSchemaCollection.Columns:
                    collectionName = "Columns";
                    break;
                case SQLServerSchemaCollection.Databases:
                    collectionName = "Databases";
                    break;
                case SQLServerSchemaCollection.ForeignKeys:
                    collectionName = "ForeignKeys";
                    break;
                case SQLServerSchemaCollection.IndexColumns:
                    collectionName = "IndexColumns";
                    break;
                case SQLServerSchemaCollection.Indexes:
                    collectionName = "Indexes";
                    break;
                case SQLServerSchemaCollection.ProcedureParameters:
                    collectionName = "ProcedureParameters";
                    break;
                case SQLServerSchemaCollection.Procedures:
                    collectionName = "Procedures";
                    break;
                case SQLServerSchemaCollection.Tables:
                    collectionName = "Tables";
                    break;
                case SQLServerSchemaCollection.UserDefinedTypes:
                    collectionName = "UserDefinedTypes";
                    break;
                case SQLServerSchemaCollection.Users:
                    collectionName = "Users";
                    break;
                case SQLServerSchemaCollection.ViewColumns:
                    collectionName = "ViewColumns";
                    break;
                case SQLServerSchemaCollection.Views:
                    collectionName = "Views";
                    break;
                default:
                    collectionName = "MetaDataCollections";
                    break;
            }

            // Opens only when needed, so a caller's open connection is used as it is.
            if (connection.State != ConnectionState.Open)
                connection.Open();

            dtSchema = connection.GetSchema(collectionName);

            // Closed after a successful read even when it was open on entry, so callers must
            // reopen before further commands.
            connection.Close();
            return dtSchema;
        }
        #region Private Methods

        /// <summary>
        /// Checks if a connection string name exists in ConnectionStringsector.
        /// </summary>
        /// <param name="name">A <see cref="System.String"/> containing the connection string's name</param>
        /// <returns></returns>
        private bool ConnectionExists(string name)
        {
            // Trims the given name and each registered name, then compares them exactly, case
            // included; null throws.
            bool result = false;

            if (name == null)
                throw new ArgumentNullException("name");
            name = name.Trim();
            foreach (ConnectionStringSettings setting in _connectionStrings)
            {
                if (setting.Name.Trim() == name)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Checks if a connection string name exists in ConnectionStringsector.
        /// </summary>
        /// <param name="connectioString">A <see cref="ConnectionStringSettings"/> whose name is looked up</param>
        /// <returns></returns>
        private bool ConnectionExists(ConnectionStringSettings connectioString)
        {
            if (connectioString == null)
                throw new ArgumentNullException("connectioString");

            // Delegates to the name overload, so only the Name of the settings is compared.
            return ConnectionExists(connectioString.Name);
        }

        /// <summary>
        /// Returns a connection setting given its name from ConnectionStrings.
        /// </summary>
        /// <param name="name">A <see cref="System.String"/> containing the connection string's name</param>
        /// <returns></returns>
        private ConnectionStringSettings GetConnectionSettings(string name)
        {
            // Returns the first entry whose trimmed name equals the trimmed argument, or null when
            // none does.
            ConnectionStringSettings result = null;

            if (name == null)
                throw new ArgumentNullException("name");

            name = name.Trim();

            foreach (ConnectionStringSettings setting in _connectionStrings)
            {
                if (setting.Name.Trim() == name)
                {
                    result = setting;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Converts a system datatype to SqlDbType datatype.
        /// </summary>
        /// <param name="typeCode"></param>
        /// <param name="isArray"></param>
        /// <param name="length"></param>
        /// <param name="isString"></param>
        /// <returns></returns>
        private System.Data.SqlDbType SystemTypeToSqlDbType(TypeCode typeCode, bool isArray, int length, out bool isString)
        {
            // Int is only a starting value; each listed type code sets its own result and any
            // other throws.
            System.Data.SqlDbType result = SqlDbType.Int;
            isString = false;

            switch (typeCode)
            {
                case TypeCode.Boolean:
                    result = SqlDbType.Bit;
                    break;
                case TypeCode.Byte:
                case TypeCode.SByte:
                    // A byte array maps to timestamp (rowversion) and a single byte to tinyint.
                    result = isArray ? SqlDbType.Timestamp : SqlDbType.TinyInt;
                    break;
                case TypeCode.Char:
                    isString = true;
                    result = SqlDbType.Char;
                    break;
                case TypeCode.DateTime:
                    result = SqlDbType.DateTime;
                    break;
                case TypeCode.Decimal:
                    result = SqlDbType.Decimal;
                    break;
                case TypeCode.Double:
                    result = SqlDbType.Float;
                    break;
                case TypeCode.Int16:
                case TypeCode.UInt16:
                    result = SqlDbType.SmallInt;
                    break;
                case TypeCode.Int32:
                case TypeCode.UInt32:
                    // Unsigned type codes map to the signed SQL type of the same width.
                    result = SqlDbType.Int;
                    break;
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    result = SqlDbType.BigInt;
                    break;
                case TypeCode.Single:
                    result = SqlDbType.Real;
                    break;
                case TypeCode.String:
                    isString = true;
                    // Strings up to 4000 become nvarchar; longer ones become ntext.
                    result = length > 4000 ? SqlDbType.NText : SqlDbType.NVarChar;
                    break;
                default:
                    throw new Exception("Unknown data type!");
            }
            return result;
        }

        /// <summary>
        /// Validates if a ConnectionStringSetting is valid and it's not duplicate.
        /// </summary>
        /// <param name="settings"></param>
        private void CheckConnectionStringSettings(ConnectionStringSettings settings)
        {
            // Blank connection strings or provider names are rejected with ArgumentNullException
            // just like null ones.
            if (settings == null)
                throw new ArgumentNullException("settings");
            if (settings.ConnectionString == null || settings.ConnectionString.Trim().Length == 0)
                throw new ArgumentNullException("ConnectionString");
            if (settings.ProviderName == null || settings.ProviderName.Trim().Length == 0)
                throw new ArgumentNullException("ProviderName");

            // The name indexer returns null when no entry has that name, and then the settings
            // object itself is added; otherwise the registered entry takes over its provider and
            // connection string and stays the object held in the collection.
            if (ConnectionStrings[settings.Name] == null)
                ConnectionStrings.Add(settings);
            else
            {
                ConnectionStrings[settings.Name].ProviderName = settings.ProviderName;
                ConnectionStrings[settings.Name].ConnectionString = settings.ConnectionString;
            }
        }

        /// <summary>
        /// Shrink a SQL database.
        /// </summary>
        /// <param name="connectionString"></param>
        private void SQLShrink(string connectionString)
        {
            // Database is read from the connection string's Initial Catalog, so the events carry
            // the catalog name even before the connection opens.
            using (SqlConnection cnn = new SqlConnection(connectionString))
            {
                OnShrinking(new DatabaseManagerEventArgs(cnn.Database, new DatabaseObject(cnn.Database, DatabaseObjectType.Database), ActionType.Shrinking));

                cnn.Open();
                // The catalog name goes in as a quoted string with ' doubled, so a'b becomes
                // 'a''b'.
                using (SqlCommand command = new SqlCommand("DBCC SHRINKDATABASE ( '" + cnn.Database.Replace("'", "''") + "' )", cnn))
                {
                    try
                    {
                        command.ExecuteNonQuery();
                        // Shrank is raised only after the command finished and the connection was
                        // closed.
                        cnn.Close();
                        OnShrank(new DatabaseManagerEventArgs(cnn.Database, new DatabaseObject(cnn.Database, DatabaseObjectType.Database), ActionType.Shrank));
                    }
                    catch (Exception exc)
                    {
                        // A failure is rethrown as a general Exception naming the database, and
                        // Shrank is not raised.
                        throw new Exception("Failed to shrink database " + cnn.Database + "! The shrinking process will be aborted.", exc.InnerException);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Deletes all SQL file's from statement path.
        /// </summary>
        public void DeleteStatementFiles()
        {
            // Deletes every file matching the statement pattern except CreateViewsProcFunc.sql and
            // InsertDefaults.sql, compared by exact name, so those two run again on every later
            // ExecuteSqlStatements.
            DirectoryInfo sqlInfo = new DirectoryInfo(_sqlStatementsPath);
            FileInfo[] sqlFiles = sqlInfo.GetFiles("*." + _sqlStatementExtension);

            if (sqlFiles.Length > 0)
            {
                for (int i = 0; i < sqlFiles.Length; i++)
                {
                    if (sqlFiles[i].Name != "CreateViewsProcFunc.sql")
                    {
                        if (sqlFiles[i].Name != "InsertDefaults.sql")
                        {
                            // Attributes are reset to Normal first because a read-only file cannot
                            // be deleted.
                            FileAttributes fa = FileAttributes.Normal;
                            File.SetAttributes(sqlFiles[i].FullName, fa);
                            sqlFiles[i].Delete();
                        }
                    }

                }
            }
        }
        #endregion
    }
}
