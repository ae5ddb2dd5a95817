// Stands in for Microsoft SQL Server: the database files (one SQLite file per database), the SQL 2000
// catalog views (sysobjects, syscolumns, systypes, syscomments) and the side table of declared column types.
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

sealed class Server
{
    public readonly string DataDir;
    /// <summary>The default backup folder (SERVERPROPERTY('InstanceDefaultBackupPath')), where relative BACKUP paths go.</summary>
    public readonly string BackupDir;
    public readonly string Name = Environment.MachineName.ToUpperInvariant();
    long nextDescriptor;
    static readonly Dictionary<string, int> ddlVersions = new(StringComparer.OrdinalIgnoreCase);

    public Server(string dir)
    {
        DataDir = dir; Directory.CreateDirectory(dir);
        BackupDir = Path.Combine(dir, "Backup"); Directory.CreateDirectory(BackupDir);
        if (!Exists("master")) Create("master");
    }

    public long NextDescriptor() => Interlocked.Increment(ref nextDescriptor);

    public string PathOf(string db)
    {
        foreach (var c in Path.GetInvalidFileNameChars()) db = db.Replace(c, '_');
        // Drop removes the database files without checking whether any session still has the
        // database open. SQL Server refuses with error 3702 while a database is in use.
        return Directory.GetFiles(DataDir, "*.db").FirstOrDefault(f => Path.GetFileNameWithoutExtension(f).Equals(db, StringComparison.OrdinalIgnoreCase))
            ?? Path.Combine(DataDir, db + ".db");
    }

    public bool Exists(string db) => File.Exists(PathOf(db));

    public int DdlVersion(string db) { lock (ddlVersions) return ddlVersions.GetValueOrDefault(db); }
    public void DdlChanged(string db) { lock (ddlVersions) ddlVersions[db] = ddlVersions.GetValueOrDefault(db) + 1; }

    public List<string> Databases() => Directory.GetFiles(DataDir, "*.db").Select(f => Path.GetFileNameWithoutExtension(f)).OrderBy(n => n).ToList();

    public SqliteConnection Open(string db, Session session)
    {
        var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = PathOf(db), Pooling = false, DefaultTimeout = 30 }.ToString());
        c.Open();
        using (var cmd = c.CreateCommand()) { cmd.CommandText = "PRAGMA busy_timeout=30000;"; cmd.ExecuteNonQuery(); }
        Functions.Register(c, session);
        return c;
    }

    public void Create(string db)
    {
        if (Exists(db)) throw new SqlError(1801, $"Database '{db}' already exists. Choose a different database name.");
        using var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = PathOf(db), Pooling = false }.ToString());
        c.Open();
        using var cmd = c.CreateCommand();
        // The catalog made here differs from SQL Server's in a few ways. Every sysobjects row has
        // uid 1 and status 0. A column default's cdefault and its syscomments id are 100000000
        // plus the __columns rowid, not the id of a default object in sysobjects. The
        // INFORMATION_SCHEMA_* objects are views with underscored names, not views in an
        // INFORMATION_SCHEMA schema.
        cmd.CommandText = CatalogSql; cmd.ExecuteNonQuery();
    }

    public void Drop(string db)
    {
        if (!Exists(db)) throw new SqlError(3701, $"Cannot drop the database '{db}', because it does not exist or you do not have permission.");
        SqliteConnection.ClearAllPools();
        foreach (var suffix in new[] { "", "-wal", "-shm", "-journal" }) File.Delete(PathOf(db) + suffix);
    }

    // Type codes are those of SQL Server's systypes (xtype, xusertype and the older "type" byte).
    const string CatalogSql = @"
PRAGMA journal_mode=WAL;
CREATE TABLE __objects(id INTEGER PRIMARY KEY AUTOINCREMENT, name nvarchar(128) COLLATE NOCASE, xtype char(2), parent_obj int, crdate datetime, definition ntext);
UPDATE sqlite_sequence SET seq = 0;
INSERT INTO sqlite_sequence(name, seq) VALUES ('__objects', 1000);
CREATE TABLE __columns(tbl nvarchar(128) COLLATE NOCASE, colid smallint, name nvarchar(128) COLLATE NOCASE, type nvarchar(128), length smallint,
  prec smallint, scale tinyint, isnullable int, ident int, deftext nvarchar(4000));
CREATE TABLE __rv(v bigint);
INSERT INTO __rv VALUES (2000);
CREATE TABLE systypes(name nvarchar(128), xtype tinyint, xusertype smallint, type tinyint, length smallint, prec smallint, scale tinyint, usertype smallint);
INSERT INTO systypes VALUES ('image',34,34,34,16,0,0,20),('text',35,35,35,16,0,0,19),('uniqueidentifier',36,36,37,16,0,0,0),('tinyint',48,48,48,1,3,0,5),
 ('smallint',52,52,52,2,5,0,6),('int',56,56,56,4,10,0,7),('smalldatetime',58,58,58,4,16,0,22),('real',59,59,59,4,24,0,23),('money',60,60,60,8,19,4,11),
 ('datetime',61,61,61,8,23,3,12),('float',62,62,62,8,53,0,8),('ntext',99,99,35,16,0,0,0),('bit',104,104,50,1,1,0,16),('decimal',106,106,55,17,38,38,24),
 ('numeric',108,108,63,17,38,38,10),('smallmoney',122,122,122,4,10,4,21),('bigint',127,127,63,8,19,0,0),('varbinary',165,165,37,8000,0,0,4),
 ('varchar',167,167,39,8000,0,0,2),('binary',173,173,45,8000,0,0,3),('char',175,175,47,8000,0,0,1),('timestamp',189,189,45,8,0,0,80),
 ('nvarchar',231,231,39,8000,0,0,0),('nchar',239,239,47,8000,0,0,0),('sysname',231,256,39,256,0,0,18);
CREATE VIEW sysobjects AS SELECT name, id, xtype, xtype AS type, parent_obj, crdate, 1 AS uid, 0 AS status FROM __objects;
CREATE VIEW syscolumns AS SELECT o.id AS id, c.name AS name, c.colid AS colid, t.xtype AS xtype, t.xusertype AS xusertype, c.length AS length,
  c.prec AS prec, c.scale AS scale, c.isnullable AS isnullable, CASE WHEN c.ident = 1 THEN 128 ELSE 0 END AS status,
  CASE WHEN c.deftext IS NULL THEN 0 ELSE 100000000 + c.rowid END AS cdefault
  FROM __columns c JOIN __objects o ON o.name = c.tbl AND o.xtype IN ('U', 'V') JOIN systypes t ON t.name = c.type;
CREATE VIEW syscomments AS SELECT 100000000 + rowid AS id, 1 AS colid, deftext AS text FROM __columns WHERE deftext IS NOT NULL
  UNION ALL SELECT id, 1, definition FROM __objects WHERE definition IS NOT NULL;
CREATE VIEW INFORMATION_SCHEMA_TABLES AS SELECT tsql_db_name() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME,
  CASE xtype WHEN 'V' THEN 'VIEW' ELSE 'BASE TABLE' END AS TABLE_TYPE FROM __objects WHERE xtype IN ('U', 'V');
CREATE VIEW INFORMATION_SCHEMA_VIEWS AS SELECT tsql_db_name() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME, 'NONE' AS CHECK_OPTION, 'NO' AS IS_UPDATABLE FROM __objects WHERE xtype = 'V';
CREATE VIEW INFORMATION_SCHEMA_ROUTINES AS SELECT tsql_db_name() AS SPECIFIC_CATALOG, 'dbo' AS SPECIFIC_SCHEMA, name AS SPECIFIC_NAME, tsql_db_name() AS ROUTINE_CATALOG,
  'dbo' AS ROUTINE_SCHEMA, name AS ROUTINE_NAME, 'PROCEDURE' AS ROUTINE_TYPE, crdate AS CREATED, crdate AS LAST_ALTERED FROM __objects WHERE xtype = 'P';
CREATE VIEW INFORMATION_SCHEMA_TABLE_CONSTRAINTS AS SELECT tsql_db_name() AS CONSTRAINT_CATALOG, 'dbo' AS CONSTRAINT_SCHEMA, k.name AS CONSTRAINT_NAME,
  tsql_db_name() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, t.name AS TABLE_NAME, CASE k.xtype WHEN 'F' THEN 'FOREIGN KEY' WHEN 'PK' THEN 'PRIMARY KEY' ELSE 'UNIQUE' END AS CONSTRAINT_TYPE,
  'NO' AS IS_DEFERRABLE, 'NO' AS INITIALLY_DEFERRED FROM __objects k JOIN __objects t ON t.id = k.parent_obj WHERE k.xtype IN ('F', 'PK', 'UQ');
CREATE VIEW INFORMATION_SCHEMA_COLUMNS AS SELECT tsql_db_name() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, tbl AS TABLE_NAME, name AS COLUMN_NAME, colid AS ORDINAL_POSITION,
  deftext AS COLUMN_DEFAULT, CASE isnullable WHEN 1 THEN 'YES' ELSE 'NO' END AS IS_NULLABLE, type AS DATA_TYPE,
  CASE WHEN type LIKE '%char' THEN CASE WHEN length < 0 THEN -1 WHEN type LIKE 'n%' THEN length / 2 ELSE length END WHEN type LIKE '%text' THEN 1073741823 END AS CHARACTER_MAXIMUM_LENGTH,
  CASE WHEN type LIKE '%char' THEN length END AS CHARACTER_OCTET_LENGTH, CASE WHEN type IN ('decimal', 'numeric') THEN prec END AS NUMERIC_PRECISION,
  CASE WHEN type IN ('decimal', 'numeric') THEN 10 END AS NUMERIC_PRECISION_RADIX, CASE WHEN type IN ('decimal', 'numeric') THEN scale END AS NUMERIC_SCALE,
  CASE WHEN type LIKE '%datetime' THEN 3 END AS DATETIME_PRECISION, NULL AS CHARACTER_SET_CATALOG, NULL AS CHARACTER_SET_SCHEMA, NULL AS CHARACTER_SET_NAME,
  NULL AS COLLATION_CATALOG FROM __columns;
";
}

/// <summary>An error reported to the client as an ERROR token.</summary>
sealed class SqlError : Exception
{
    public readonly int Number; public readonly byte Class;
    public SqlError(int number, string message, byte cls = 16) : base(message) { Number = number; Class = cls; }
}
