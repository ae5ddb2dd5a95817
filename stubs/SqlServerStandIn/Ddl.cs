// Stands in for Microsoft SQL Server: CREATE/ALTER/DROP TABLE on SQLite, keeping the declared SQL Server
// column types, defaults (in SQL Server's text form), identity and keys in the side tables the catalog views read.
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using static SqlServerStandIn.Sql;

namespace SqlServerStandIn;

sealed partial class Session
{
    void Meta(string sql, params object[] args)
    {
        using var cmd = db.CreateCommand(); cmd.CommandText = sql;
        for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
        cmd.ExecuteNonQuery();
    }

    long AddObject(string name, string xtype, long parent, string definition)
    {
        Meta("INSERT INTO __objects(name, xtype, parent_obj, crdate, definition) VALUES (@p0, @p1, @p2, @p3, @p4)", name, xtype, parent, Values.DateText(DateTime.Now), definition);
        return Values.ToLong(Scalar("SELECT last_insert_rowid()"));
    }

    void DropObject(string name)
    {
        Meta("DELETE FROM __objects WHERE parent_obj IN (SELECT id FROM __objects WHERE name = @p0 AND xtype = 'U')", name);
        Meta("DELETE FROM __objects WHERE name = @p0", name);
        Server.DdlChanged(Database);
    }

    bool TableExists(string name, bool temp)
    {
        using var cmd = db.CreateCommand();
        cmd.CommandText = $"SELECT count(*) FROM {(temp ? "temp." : "")}sqlite_master WHERE type = 'table' AND name = $n COLLATE NOCASE";
        cmd.Parameters.AddWithValue("$n", name);
        return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
    }

    /// <summary>A default as SQL Server keeps it in syscomments: ((0)), (getdate()), (N'x').</summary>
    static string DefaultText(ScalarExpression e)
    {
        while (e is ParenthesisExpression p) e = p.Expression;
        return e switch
        {
            IntegerLiteral or NumericLiteral or MoneyLiteral or UnaryExpression => "((" + Text(e) + "))",
            StringLiteral s => "(" + (s.IsNational ? "N" : "") + "'" + s.Value.Replace("'", "''") + "')",
            NullLiteral => "(NULL)",
            FunctionCall or ParameterlessCall => "(" + Text(e).ToLowerInvariant() + ")",
            _ => "(" + Text(e) + ")"
        };
    }

    string ColumnSql(ColumnDefinition c, Sql x, bool identity, bool primaryKey, out SqlType type, out bool nullable)
    {
        if (c.DataType == null) throw new SqlError(40000, "Computed columns are not supported by the SQL Server stand-in.");
        type = SqlType.Parse(x.TypeText(c.DataType));
        if (type.Name is "nvarchar" or "varchar" or "nchar" or "char" or "binary" or "varbinary" && !x.TypeText(c.DataType).Contains('(')) type.Length = 1;
        bool notNull = c.Constraints.OfType<NullableConstraintDefinition>().Any(n => !n.Nullable);
        bool pk = primaryKey || c.Constraints.OfType<UniqueConstraintDefinition>().Any(u => u.IsPrimaryKey);
        nullable = !notNull && !pk && !identity;
        // Any identity column becomes SQLite's INTEGER PRIMARY KEY AUTOINCREMENT here, whatever
        // its declared type, so it is always the table's key and always steps by 1, whereas SQL
        // Server does not make an identity a key and uses the declared increment.
        if (identity) return Quote(c.ColumnIdentifier.Value) + " INTEGER PRIMARY KEY AUTOINCREMENT";
        var sb = new System.Text.StringBuilder(Quote(c.ColumnIdentifier.Value) + " " + type.ToString().Replace("(max)", "(-1)"));
        if (type.IsString || type.Name == "uniqueidentifier") sb.Append(" COLLATE NOCASE");
        if (!nullable) sb.Append(" NOT NULL");
        if (c.DefaultConstraint != null) sb.Append(" DEFAULT (" + x.R(c.DefaultConstraint.Expression) + ")");
        if (c.Constraints.OfType<UniqueConstraintDefinition>().Any(u => !u.IsPrimaryKey)) sb.Append(" UNIQUE");
        return sb.ToString();
    }

    void CreateTable(string name, TableDefinition def, bool temp)
    {
        var x = new Sql(this, def);
        if (!temp && TableExists(name, false)) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
        var identity = def.ColumnDefinitions.FirstOrDefault(c => c.IdentityOptions != null);
        var keys = def.TableConstraints.OfType<UniqueConstraintDefinition>().ToList();
        var colKeys = def.ColumnDefinitions.SelectMany(c => c.Constraints.OfType<UniqueConstraintDefinition>().Where(u => u.IsPrimaryKey).Select(u => (c, u))).ToList();
        var pk = keys.FirstOrDefault(k => k.IsPrimaryKey);
        var pkCols = pk?.Columns.Select(k => k.Column.MultiPartIdentifier.Identifiers.Last().Value).ToList() ?? colKeys.Select(k => k.c.ColumnIdentifier.Value).ToList();
        var parts = new List<string>(); var types = new Dictionary<string, SqlType>(StringComparer.OrdinalIgnoreCase);
        var meta = new List<object[]>();
        int colid = 0;
        foreach (var c in def.ColumnDefinitions)
        {
            bool isId = c == identity;
            bool inPk = pkCols.Count == 1 && pkCols[0].Equals(c.ColumnIdentifier.Value, StringComparison.OrdinalIgnoreCase) && identity == null;
            string sql = ColumnSql(c, x, isId, inPk || pkCols.Contains(c.ColumnIdentifier.Value, StringComparer.OrdinalIgnoreCase), out var t, out bool nullable);
            if (inPk) sql += " PRIMARY KEY";
            parts.Add(sql); types[c.ColumnIdentifier.Value] = t;
            meta.Add(new object[] { name, ++colid, c.ColumnIdentifier.Value, t.Name, t.StorageLength, (int)t.Prec, (int)t.Scale, nullable ? 1 : 0, isId ? 1 : 0,
                c.DefaultConstraint == null ? null : DefaultText(c.DefaultConstraint.Expression) });
        }
        foreach (var k in keys)
        {
            var cols = k.Columns.Select(col => col.Column.MultiPartIdentifier.Identifiers.Last().Value).ToList();
            if (k.IsPrimaryKey && (identity != null && cols.Count == 1 && cols[0].Equals(identity.ColumnIdentifier.Value, StringComparison.OrdinalIgnoreCase) || cols.Count == 1 && identity == null)) continue;
            parts.Add((k.IsPrimaryKey && identity == null ? "PRIMARY KEY (" : "UNIQUE (") + string.Join(", ", cols.Select(Quote)) + ")");
        }
        NonQuery($"CREATE {(temp ? "TEMP " : "")}TABLE {Quote(name)} ({string.Join(", ", parts)})");
        if (temp) { tempTypes[name] = types; return; }
        long id = AddObject(name, "U", 0, null);
        foreach (var m in meta) Meta("INSERT INTO __columns VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)", m);
        foreach (var k in keys.Where(k => k.ConstraintIdentifier != null)) AddObject(k.ConstraintIdentifier.Value, k.IsPrimaryKey ? "PK" : "UQ", id, null);
        foreach (var (_, u) in colKeys.Where(k => k.u.ConstraintIdentifier != null)) AddObject(u.ConstraintIdentifier.Value, "PK", id, null);
        // Foreign keys and CHECK constraints are never added to the SQLite table, so they are not
        // enforced here as they are in SQL Server; a named foreign key is only recorded as an F
        // object.
        foreach (var f in def.TableConstraints.OfType<ForeignKeyConstraintDefinition>().Where(f => f.ConstraintIdentifier != null)) AddObject(f.ConstraintIdentifier.Value, "F", id, null);
        if (identity?.IdentityOptions.IdentitySeed is ScalarExpression seed && Values.ToLong(Eval(seed)) != 1)
            Meta("INSERT INTO sqlite_sequence(name, seq) VALUES (@p0, @p1)", name, Values.ToLong(Eval(seed)) - 1);
        Triggers(name);
        Server.DdlChanged(Database);
    }

    void AlterAdd(string table, TableDefinition def)
    {
        if (!TableExists(table, false)) throw new SqlError(4902, $"Cannot find the object \"{table}\" because it does not exist or you do not have permissions.");
        var x = new Sql(this, def);
        long id = Values.ToLong(Scalar($"SELECT id FROM __objects WHERE xtype = 'U' AND name = {Literal(table)}") ?? 0L);
        foreach (var c in def.ColumnDefinitions)
        {
            string sql = ColumnSql(c, x, false, false, out var t, out bool nullable);
            try { Raw($"ALTER TABLE {Quote(table)} ADD COLUMN {sql}"); }
            catch (SqliteException e) when (e.Message.Contains("non-constant default"))
            {
                // With the DEFAULT cut off, the SQLite column has no default, so later inserts
                // that leave the column out get NULL here, whereas SQL Server applies the default;
                // the deftext recorded below still shows it.
                Raw($"ALTER TABLE {Quote(table)} ADD COLUMN {sql[..sql.IndexOf(" DEFAULT (", StringComparison.Ordinal)]}");
            }
            long colid = Values.ToLong(Scalar($"SELECT ifnull(max(colid), 0) + 1 FROM __columns WHERE tbl = {Literal(table)}"));
            Meta("INSERT INTO __columns VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)", table, colid, c.ColumnIdentifier.Value, t.Name, t.StorageLength,
                (int)t.Prec, (int)t.Scale, nullable ? 1 : 0, 0, c.DefaultConstraint == null ? null : DefaultText(c.DefaultConstraint.Expression));
        }
        foreach (var k in def.TableConstraints)
        {
            string kname = k.ConstraintIdentifier?.Value;
            if (k is UniqueConstraintDefinition u)
            {
                var cols = u.Columns.Select(col => col.Column.MultiPartIdentifier.Identifiers.Last().Value).ToList();
                bool isIdentity = cols.Count == 1 && HasIdentity(table) && Values.ToLong(Scalar($"SELECT ident FROM __columns WHERE tbl = {Literal(table)} AND name = {Literal(cols[0])}") ?? 0L) == 1;
                if (!isIdentity) Raw($"CREATE UNIQUE INDEX {Quote(kname ?? table + "_" + string.Join("_", cols))} ON {Quote(table)} ({string.Join(", ", cols.Select(Quote))})");
                if (kname != null) AddObject(kname, u.IsPrimaryKey ? "PK" : "UQ", id, null);
            }
            else if (k is DefaultConstraintDefinition d && d.Column != null)
                Meta("UPDATE __columns SET deftext = @p0 WHERE tbl = @p1 AND name = @p2", DefaultText(d.Expression), table, d.Column.Value);
            else if (kname != null) AddObject(kname, k is ForeignKeyConstraintDefinition ? "F" : "C", id, null);
        }
        Triggers(table);
        Server.DdlChanged(Database);
    }

    void AlterDrop(string table, AlterTableDropTableElementStatement s)
    {
        foreach (var e in s.AlterTableDropTableElements)
        {
            if (e.TableElementType == TableElementType.Column)
            {
                Raw($"ALTER TABLE {Quote(table)} DROP COLUMN {Quote(e.Name.Value)}");
                Meta("DELETE FROM __columns WHERE tbl = @p0 AND name = @p1", table, e.Name.Value);
            }
            else
            {
                // A named default constraint is neither an index nor an __objects row here, so
                // dropping it leaves both the SQLite default and deftext in place, unlike SQL
                // Server.
                Raw($"DROP INDEX IF EXISTS {Quote(e.Name.Value)}");
                Meta("DELETE FROM __objects WHERE name = @p0 AND xtype <> 'U'", e.Name.Value);
            }
        }
        Triggers(table);
        Server.DdlChanged(Database);
    }

    /// <summary>Triggers that give timestamp columns a new value on each write and refuse strings longer than declared.</summary>
    void Triggers(string table)
    {
        foreach (var k in new[] { "ts_i", "ts_u", "len_i", "len_u" }) Raw($"DROP TRIGGER IF EXISTS {Quote("__" + k + "_" + table)}");
        var cols = new List<(string Name, string Type, int Length)>();
        using (var cmd = db.CreateCommand())
        {
            cmd.CommandText = "SELECT name, type, length FROM __columns WHERE tbl = $t";
            cmd.Parameters.AddWithValue("$t", table);
            using var rd = cmd.ExecuteReader();
            while (rd.Read()) cols.Add((rd.GetString(0), rd.GetString(1), rd.GetInt32(2)));
        }
        string t = Quote(table);
        foreach (var ts in cols.Where(c => c.Type == "timestamp").Take(1))
            foreach (var (k, ev) in new[] { ("ts_i", "INSERT"), ("ts_u", "UPDATE") })
                Raw($"CREATE TRIGGER {Quote("__" + k + "_" + table)} AFTER {ev} ON {t} BEGIN UPDATE __rv SET v = v + 1; " +
                    $"UPDATE {t} SET {Quote(ts.Name)} = (SELECT v FROM __rv) WHERE rowid = NEW.rowid; END");
        // Only character types are checked here: binary and varbinary values longer than declared
        // are accepted, whereas SQL Server raises the truncation error for them too.
        var checks = cols.Where(c => c.Type is "nvarchar" or "varchar" or "nchar" or "char" && c.Length > 0)
            .Select(c => $"length(NEW.{Quote(c.Name)}) > {(c.Type.StartsWith('n') ? c.Length / 2 : c.Length)}").ToList();
        if (checks.Count > 0)
            foreach (var (k, ev) in new[] { ("len_i", "INSERT"), ("len_u", "UPDATE") })
                Raw($"CREATE TRIGGER {Quote("__" + k + "_" + table)} BEFORE {ev} ON {t} WHEN {string.Join(" OR ", checks)} " +
                    "BEGIN SELECT RAISE(ABORT, 'String or binary data would be truncated.'); END");
    }
}
