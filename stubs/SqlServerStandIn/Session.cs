// Stands in for Microsoft SQL Server: one client connection. Answers PRELOGIN, LOGIN7, SQL batches, RPC,
// transaction-manager requests and attention, and runs the parsed T-SQL statements one by one on SQLite.
using System.Buffers.Binary;
using System.Data;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

sealed partial class Session
{
    public readonly Server Server;
    readonly TcpClient client;
    TdsStream io;
    TokenWriter w = new();
    SqliteConnection db;
    string loginDb;
    static int spids = 50;
    public readonly int Spid = Interlocked.Increment(ref spids);
    public string Database { get; private set; }
    public string HostName = Environment.MachineName;
    public long? ScopeIdentity;
    public long RowCount;
    public int TranCount;
    long descriptor;
    bool inProc, noCount;
    Dictionary<string, (SqlType Type, object Value)> vars = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, Dictionary<string, SqlType>> tempTypes = new(StringComparer.OrdinalIgnoreCase);
    readonly HashSet<string> tableVars = new(StringComparer.OrdinalIgnoreCase);
    Dictionary<string, Dictionary<string, SqlType>> catalog;
    HashSet<string> identityTables;
    int catalogVersion = -1;
    readonly HashSet<string> attached = new(StringComparer.OrdinalIgnoreCase);

    static readonly bool Trace = Environment.GetEnvironmentVariable("SQLSERVER_STANDIN_TRACE") == "1";

    public Session(Server server, TcpClient client) { Server = server; this.client = client; }

    public void Run()
    {
        io = new TdsStream(client.GetStream());
        try
        {
            while (io.Read() is var (type, status, data))
            {
                w = new TokenWriter();
                if (Trace) Console.Error.WriteLine($"session {Spid}: message 0x{type:X2} status {status} length {data.Length}");
                // Reset restores only NOCOUNT among the session's SET options. SQL Server's
                // connection reset returns every SET option to its default.
                if ((status & 0x18) != 0 && db != null) { Reset((status & 0x10) != 0); w.EnvChangeBytes(18, Array.Empty<byte>(), Array.Empty<byte>()); }
                switch (type)
                {
                    case 0x12: io.Write(0x04, PreLogin()); continue;
                    case 0x10: if (!Login(data)) { Send(); return; } break;
                    case 0x01: Batch(data); break;
                    case 0x03: Rpc(data); break;
                    case 0x0E: TransactionManager(data); break;
                    case 0x06: w.Done(0xFD, TokenWriter.Attn, 0); break;
                    default: Fail(new SqlError(4002, "The incoming tabular data stream (TDS) protocol stream is incorrect.")); w.Done(0xFD, TokenWriter.Error, 0); break;
                }
                Send();
            }
        }
        catch (Exception e) { Console.Error.WriteLine($"session {Spid}: {e}"); }
        finally
        {
            try { db?.Dispose(); } catch { }
            client.Close();
        }
    }

    void Send() { if (w.ToArray().Length > 0) io.Write(0x04, w.ToArray()); }

    static byte[] PreLogin()
    {
        // VERSION 12.0.4000, ENCRYPTION = not supported, INSTOPT = ok, MARS = off.
        var data = new byte[] { 12, 0, 0x0F, 0xA0, 0, 0, 0x02, 0x00, 0x00 };
        var opts = new (byte Token, int Off, int Len)[] { (0, 0, 6), (1, 6, 1), (2, 7, 1), (4, 8, 1) };
        int head = opts.Length * 5 + 1;
        var r = new byte[head + data.Length];
        for (int i = 0; i < opts.Length; i++)
        {
            r[i * 5] = opts[i].Token;
            BinaryPrimitives.WriteUInt16BigEndian(r.AsSpan(i * 5 + 1), (ushort)(head + opts[i].Off));
            BinaryPrimitives.WriteUInt16BigEndian(r.AsSpan(i * 5 + 3), (ushort)opts[i].Len);
        }
        r[head - 1] = 0xFF; data.CopyTo(r, head);
        return r;
    }

    bool Login(byte[] d)
    {
        // Only the packet size, host name and database are read from LOGIN7, so any user name and
        // password are accepted. SQL Server checks them and rejects a bad login with error 18456.
        int packet = BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(8));
        string Field(int at) => Encoding.Unicode.GetString(d, BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(at)), BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(at + 2)) * 2);
        string name = Field(68), host = Field(36);
        if (host.Length > 0) HostName = host;
        if (name.Length == 0) name = "master";
        if (!Server.Exists(name))
        {
            w.Message(true, 4060, 11, $"Cannot open database \"{name}\" requested by the login. The login failed.", Server.Name);
            w.Done(0xFD, TokenWriter.Error, 0);
            return false;
        }
        loginDb = Database = name;
        db = Server.Open(name, this);
        w.EnvChange(1, name, "master");
        w.EnvChangeBytes(7, TokenWriter.Collation, Array.Empty<byte>());
        w.LoginAck();
        packet = packet is >= 512 and <= 32767 ? packet : 4096;
        w.EnvChange(4, packet.ToString(), "4096");
        w.Done(0xFD, 0, 0);
        Send(); w = new TokenWriter();
        io.PacketSize = packet;
        return true;
    }

    void Reset(bool keepTransaction)
    {
        if (TranCount > 0 && !keepTransaction) { TranCount = 0; try { Raw("ROLLBACK"); } catch (SqliteException) { } }
        using (var cmd = db.CreateCommand())
        {
            cmd.CommandText = "SELECT name FROM temp.sqlite_master WHERE type = 'table'";
            var names = new List<string>();
            using (var rd = cmd.ExecuteReader()) while (rd.Read()) names.Add(rd.GetString(0));
            foreach (var n in names) Raw("DROP TABLE temp." + Sql.Quote(n));
        }
        tempTypes.Clear(); tableVars.Clear(); vars.Clear(); ScopeIdentity = null; noCount = false;
        if (!string.Equals(Database, loginDb, StringComparison.OrdinalIgnoreCase)) Switch(loginDb);
    }

    void Switch(string name)
    {
        var c = Server.Open(name, this);
        db.Dispose(); db = c; Database = name; catalogVersion = -1;
        tempTypes.Clear(); tableVars.Clear(); attached.Clear();
    }

    /// <summary>Attaches another database of this server to the connection under its own name (for three-part names).</summary>
    public string Attach(string name)
    {
        if (!Server.Exists(name)) throw new SqlError(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
        if (attached.Add(name))
        {
            using var cmd = db.CreateCommand();
            cmd.CommandText = "ATTACH DATABASE $f AS " + Sql.Quote(name);
            cmd.Parameters.AddWithValue("$f", Server.PathOf(name));
            cmd.ExecuteNonQuery();
        }
        return name;
    }

    // ---- requests ----

    void Batch(byte[] data)
    {
        var r = new TdsReader(data); r.SkipAllHeaders();
        string text = Encoding.Unicode.GetString(data, r.Pos, data.Length - r.Pos);
        try { RunScript(text); w.Done(0xFD, 0, 0); }
        catch (Exception e) { Fail(e); w.Done(0xFD, TokenWriter.Error, 0); }
        finally { EndBatch(); }
    }

    void Rpc(byte[] data)
    {
        try
        {
            var r = new TdsReader(data); r.SkipAllHeaders();
            int len = r.U16();
            string proc = len == 0xFFFF ? r.U16() switch { 10 => "sp_executesql", 12 => "sp_prepexec", 13 => "sp_execute", var id => "procid " + id } : r.Ucs2(len);
            r.U16();
            var args = new List<Arg>();
            while (!r.Eof)
            {
                if (data[r.Pos] is 0x80 or 0xFF) break;
                string name = r.BVarchar(); byte status = r.B();
                var (type, value) = r.Param();
                args.Add(new Arg { Name = name, Type = type, Value = value, Output = (status & 1) != 0 });
            }
            inProc = true;
            int ret = Call(proc, args);
            w.ReturnStatus(ret);
            for (int i = 0; i < args.Count; i++) if (args[i].Output) w.ReturnValue(i, args[i].Name, args[i].Type, args[i].Value);
            w.Done(0xFE, 0, 0);
        }
        catch (Exception e) { Fail(e); w.Done(0xFE, TokenWriter.Error, 0); }
        finally { inProc = false; EndBatch(); }
    }

    void TransactionManager(byte[] data)
    {
        var r = new TdsReader(data); r.SkipAllHeaders();
        int type = r.U16();
        try
        {
            switch (type)
            {
                case 5: BeginTran(); break;
                case 7: CommitTran(); break;
                case 8: RollbackTran(); break;
                // Savepoint and distributed-transaction requests fail here. SQL Server accepts a
                // save-transaction request.
                default: throw new SqlError(40000, "Distributed transactions and savepoints are not supported by the SQL Server stand-in.");
            }
            w.Done(0xFD, 0, 0);
        }
        catch (Exception e) { Fail(e); w.Done(0xFD, TokenWriter.Error, 0); }
    }

    byte[] Descriptor() { var b = new byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, descriptor); return b; }

    void BeginTran()
    {
        if (TranCount++ > 0) return;
        // BEGIN IMMEDIATE takes SQLite's write lock on the whole database file at once. Another
        // session's transaction or write then waits out the 30-second busy timeout and gets error
        // 1222. SQL Server locks only what each statement touches and, by default, waits without a
        // time limit.
        Raw("BEGIN IMMEDIATE");
        descriptor = Server.NextDescriptor();
        w.EnvChangeBytes(8, Descriptor(), Array.Empty<byte>());
    }

    void CommitTran()
    {
        if (TranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (--TranCount > 0) return;
        try { Raw("COMMIT"); } catch (SqliteException e) when (e.Message.Contains("no transaction")) { }
        w.EnvChangeBytes(9, Array.Empty<byte>(), Descriptor());
    }

    void RollbackTran()
    {
        if (TranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        TranCount = 0;
        try { Raw("ROLLBACK"); } catch (SqliteException e) when (e.Message.Contains("no transaction")) { }
        w.EnvChangeBytes(10, Array.Empty<byte>(), Descriptor());
    }

    void EndBatch()
    {
        foreach (var t in tableVars) { try { Raw("DROP TABLE IF EXISTS temp." + Sql.Quote(t)); } catch (SqliteException) { } tempTypes.Remove(t); }
        tableVars.Clear(); vars.Clear();
    }

    void Fail(Exception e)
    {
        var err = Map(e);
        w.Message(true, err.Number, err.Class, err.Message, Server.Name);
    }

    static SqlError Map(Exception e)
    {
        if (e is SqlError s) return s;
        if (e is SqliteException q)
        {
            var m = Regex.Match(q.Message, @"^SQLite Error \d+: '(.*)'\.?$", RegexOptions.Singleline);
            string msg = m.Success ? m.Groups[1].Value : q.Message, arg = msg.Contains(": ") ? msg[(msg.IndexOf(": ") + 2)..] : "";
            if (msg.Contains("String or binary data would be truncated")) return new SqlError(8152, "String or binary data would be truncated.");
            if (msg.StartsWith("Conversion failed")) return new SqlError(245, msg);
            if (msg.StartsWith("no such table: ")) return new SqlError(208, $"Invalid object name '{arg.Replace("temp.", "")}'.");
            if (msg.StartsWith("no such column: ")) return new SqlError(207, $"Invalid column name '{arg.Split('.').Last()}'.");
            if (msg.StartsWith("no such function: ")) return new SqlError(195, $"'{arg}' is not a recognized built-in function name.");
            if (msg.StartsWith("UNIQUE constraint failed")) return new SqlError(2627, $"Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key ({arg}).", 14);
            if (msg.StartsWith("NOT NULL constraint failed: "))
            {
                var p = arg.Split('.');
                return new SqlError(515, $"Cannot insert the value NULL into column '{p.Last()}', table '{p[0]}'; column does not allow nulls. INSERT fails.");
            }
            if (msg.Contains("database is locked")) return new SqlError(1222, "Lock request time out period exceeded.");
            if (msg.Contains("syntax error")) return new SqlError(102, "Incorrect syntax: " + msg, 15);
            return new SqlError(50000, msg);
        }
        // Every FormatException, InvalidCastException and OverflowException becomes error 241 with
        // the .NET message. SQL Server keeps 241 for date and time conversions and uses other
        // numbers elsewhere, such as 8115 for arithmetic overflow.
        if (e is FormatException or InvalidCastException or OverflowException) return new SqlError(241, e.Message);
        return new SqlError(50000, e.Message);
    }

    // ---- running T-SQL ----

    sealed class ReturnSignal : Exception { public object Result; public int Value => Result == null ? 0 : (int)Values.ToLong(Result); }

    void RunScript(string text)
    {
        var parser = new TSql160Parser(true);
        var tree = parser.Parse(new StringReader(text), out var errors);
        if (errors.Count > 0) throw new SqlError(102, errors[0].Message.StartsWith("Incorrect syntax") ? errors[0].Message : $"Incorrect syntax near line {errors[0].Line}: {errors[0].Message}", 15);
        // Batches separated by GO run one after another in one request, and variables and table
        // variables carry over between them until EndBatch. SQL Server does not know GO and
        // rejects it as a syntax error.
        foreach (var b in ((TSqlScript)tree).Batches) Exec(b.Statements);
    }

    void Exec(IList<TSqlStatement> list) { foreach (var st in list) ExecOne(st); }

    object Raw(string sql)
    {
        using var cmd = db.CreateCommand(); cmd.CommandText = sql;
        return cmd.ExecuteNonQuery();
    }

    static readonly Regex VarRef = new(@"@[\w@#$]+");
    static readonly Regex Quoted = new(@"'(?:[^']|'')*'|""(?:[^""]|"""")*""");

    SqliteCommand Cmd(string sql)
    {
        var cmd = db.CreateCommand(); cmd.CommandText = sql;
        if (Trace) Console.Error.WriteLine($"session {Spid}: {sql}");
        foreach (var name in VarRef.Matches(Quoted.Replace(sql, "''")).Select(m => m.Value.ToLowerInvariant()).Distinct())
        {
            if (!vars.TryGetValue(name, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{name}\".", 15);
            cmd.Parameters.AddWithValue(name, Values.ToStore(v.Value));
        }
        return cmd;
    }

    int NonQuery(string sql) { using var c = Cmd(sql); return c.ExecuteNonQuery(); }

    object Scalar(string sql)
    {
        using var c = Cmd(sql);
        var v = c.ExecuteScalar();
        return v is DBNull ? null : v;
    }

    List<object[]> Rows(string sql)
    {
        using var c = Cmd(sql); using var rd = c.ExecuteReader();
        var rows = new List<object[]>();
        while (rd.Read()) { var v = new object[rd.FieldCount]; rd.GetValues(v); rows.Add(v); }
        return rows;
    }

    void Done(long count, int curCmd = 0xC1)
    {
        RowCount = count;
        w.Done(inProc ? (byte)0xFF : (byte)0xFD, TokenWriter.More | (noCount ? 0 : TokenWriter.Count), count, curCmd);
    }

    /// <summary>Runs a query and sends its rows with the SQL Server types of the columns.</summary>
    void Results(string sql, Sql x, QueryExpression qe)
    {
        using var c = Cmd(sql); using var rd = c.ExecuteReader();
        int n = rd.FieldCount;
        var bases = new (string Table, string Column, string Decl)[n];
        try
        {
            var st = rd.GetSchemaTable();
            for (int i = 0; i < n; i++)
                bases[i] = (st.Rows[i]["BaseTableName"] as string, st.Rows[i]["BaseColumnName"] as string, st.Rows[i]["DataTypeName"] as string);
        }
        catch (Exception) { }
        var rows = new List<object[]>();
        while (rd.Read()) { var v = new object[n]; rd.GetValues(v); rows.Add(v); }

        // Select elements line up with result columns, except where a * stands.
        var elements = new SelectElement[n];
        var spec = qe as QuerySpecification ?? (qe as BinaryQueryExpression)?.FirstQueryExpression as QuerySpecification;
        if (spec != null)
        {
            var els = spec.SelectElements;
            int star = els.ToList().FindIndex(e => e is SelectStarExpression), lastStar = els.ToList().FindLastIndex(e => e is SelectStarExpression);
            if (star < 0) { if (els.Count == n) for (int i = 0; i < n; i++) elements[i] = els[i]; }
            else
            {
                for (int i = 0; i < star && i < n; i++) elements[i] = els[i];
                for (int k = els.Count - 1, i = n - 1; k > lastStar && i >= 0; k--, i--) elements[i] = els[k];
            }
        }
        var cols = new List<(string, SqlType)>();
        for (int i = 0; i < n; i++)
        {
            SqlType t = null; string name = rd.GetName(i);
            if (elements[i] is SelectScalarExpression se)
            {
                name = se.ColumnName?.Value ?? (se.Expression is ColumnReferenceExpression cr && cr.MultiPartIdentifier != null ? cr.MultiPartIdentifier.Identifiers.Last().Value : "");
                if (se.Expression is not ColumnReferenceExpression) t = x.TypeOf(se.Expression, spec);
            }
            if (t == null && !string.IsNullOrEmpty(bases[i].Table) && !string.IsNullOrEmpty(bases[i].Column)) t = ColumnType(bases[i].Table, bases[i].Column);
            if (t == null && elements[i] is SelectScalarExpression se2) t = x.TypeOf(se2.Expression, spec);
            if (t == null) t = ViewColumnType(spec, name);
            if (t == null && bases[i].Decl is string decl && Known.Contains(decl.ToLowerInvariant())) t = SqlType.Parse(decl);
            t ??= ByValue(rows, i);
            cols.Add((name, t));
        }
        w.ColMetadata(cols);
        foreach (var row in rows) w.Row(cols, row);
        Done(rows.Count);
    }

    static readonly HashSet<string> Known = new() { "int", "integer", "bigint", "smallint", "tinyint", "bit", "money", "smallmoney", "float", "real", "datetime",
        "smalldatetime", "date", "datetime2", "nvarchar", "varchar", "nchar", "char", "ntext", "text", "uniqueidentifier", "timestamp", "varbinary", "binary", "image" };

    /// <summary>
    /// This guesses a type only from the values, where SQL Server always sends a result column's
    /// declared type. A column with no rows or only nulls comes out as int. Integers come out as
    /// int, or as bigint once any value is outside the int range, so 3000000000 gives bigint. Text
    /// comes out as nvarchar(4000), or as nvarchar(max) when some value is longer than 4000
    /// characters.
    /// </summary>
    static SqlType ByValue(List<object[]> rows, int i)
    {
        var vals = rows.Select(r => r[i]).Where(v => v != null && v is not DBNull).ToList();
        if (vals.Count == 0) return SqlType.Int;
        if (vals.All(v => v is long)) return vals.All(v => (long)v is >= int.MinValue and <= int.MaxValue) ? SqlType.Int : SqlType.Parse("bigint");
        if (vals.All(v => v is long or double)) return SqlType.Parse("float");
        if (vals.All(v => v is byte[])) return SqlType.Parse("varbinary(max)");
        int max = vals.Max(v => Values.ToText(v).Length);
        return new SqlType { Name = "nvarchar", Length = max > 4000 ? -1 : 4000 };
    }

    // ---- declared types ----

    void LoadCatalog()
    {
        int v = Server.DdlVersion(Database);
        if (v == catalogVersion && catalog != null) return;
        catalog = new(StringComparer.OrdinalIgnoreCase); identityTables = new(StringComparer.OrdinalIgnoreCase);
        using var cmd = db.CreateCommand();
        cmd.CommandText = "SELECT tbl, name, type, length, prec, scale, ident FROM __columns";
        using var rd = cmd.ExecuteReader();
        while (rd.Read())
        {
            string tbl = rd.GetString(0);
            if (!catalog.TryGetValue(tbl, out var cols)) catalog[tbl] = cols = new(StringComparer.OrdinalIgnoreCase);
            cols[rd.GetString(1)] = FromCatalog(rd.GetString(2), rd.GetInt32(3), rd.GetInt32(4), rd.GetInt32(5));
            if (rd.GetInt32(6) == 1) identityTables.Add(tbl);
        }
        catalogVersion = v;
    }

    static SqlType FromCatalog(string type, int length, int prec, int scale) => new()
    {
        Name = type, Prec = (byte)prec, Scale = (byte)scale,
        Length = length < 0 ? -1 : type is "nvarchar" or "nchar" ? length / 2 : length
    };

    public SqlType ColumnType(string table, string column)
    {
        if (tempTypes.TryGetValue(table, out var tt)) return tt.GetValueOrDefault(column);
        LoadCatalog();
        return catalog.TryGetValue(table, out var ct) ? ct.GetValueOrDefault(column) : null;
    }

    bool HasIdentity(string table) { LoadCatalog(); return identityTables.Contains(table); }

    /// <summary>
    /// The type a column computed in a view has there (CAST(0 AS bit) AS Restricted is a bit), for a query that reads
    /// the view alone: SQLite keeps no type for such a column.
    /// </summary>
    SqlType ViewColumnType(QuerySpecification spec, string column)
    {
        if (spec?.FromClause?.TableReferences.Count != 1 || spec.FromClause.TableReferences[0] is not NamedTableReference nt) return null;
        if (Scalar($"SELECT definition FROM __objects WHERE xtype = 'V' AND name = {Sql.Literal(Sql.Name(nt.SchemaObject))}") is not string definition) return null;
        var tree = new TSql160Parser(true).Parse(new StringReader(definition), out var errors);
        var view = tree is TSqlScript script && errors.Count == 0 ? script.Batches.SelectMany(b => b.Statements).OfType<ViewStatementBody>().FirstOrDefault() : null;
        if (view?.SelectStatement.QueryExpression is not QuerySpecification q) return null;
        var element = q.SelectElements.OfType<SelectScalarExpression>().FirstOrDefault(e => string.Equals(e.ColumnName?.Value, column, StringComparison.OrdinalIgnoreCase));
        return element == null ? null : new Sql(this, view).TypeOf(element.Expression, q);
    }

    public SqlType VarType(string name) => vars.TryGetValue(name, out var v) ? v.Type : null;

    public string IdentCurrent(string table)
    {
        using var cmd = db.CreateCommand();
        cmd.CommandText = "SELECT seq FROM sqlite_sequence WHERE name = $n COLLATE NOCASE";
        cmd.Parameters.AddWithValue("$n", table);
        var v = cmd.ExecuteScalar();
        // A table with an identity column but no row inserted yet gives "1", whatever seed it was
        // declared with. SQL Server's IDENT_CURRENT gives the declared seed.
        return v == null || v is DBNull ? (HasIdentity(table) ? "1" : "NULL") : v.ToString();
    }

    /// <summary>A value as a variable or column of the given type holds it.</summary>
    static object Coerce(SqlType t, object v)
    {
        if (v == null || v is DBNull || t == null) return v is DBNull ? null : v;
        return Functions.Convert(t.ToString(), Values.ToStore(v), null);
    }
}

sealed class Arg { public string Name; public SqlType Type; public object Value; public bool Output; }
