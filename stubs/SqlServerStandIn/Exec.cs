// Stands in for Microsoft SQL Server: the statements of a batch (queries, DML, variables, IF/WHILE, DDL,
// stored procedures, scalar functions), each translated to SQLite when it runs.
using Microsoft.SqlServer.TransactSql.ScriptDom;
using static SqlServerStandIn.Sql;

namespace SqlServerStandIn;

sealed partial class Session
{
    void ExecOne(TSqlStatement st)
    {
        switch (st)
        {
            case SelectStatement s: Select(s); break;
            case InsertStatement s: Insert(s); break;
            case UpdateStatement s: Update(s); break;
            case DeleteStatement s: Delete(s); break;
            case DeclareVariableStatement s:
                foreach (var d in s.Declarations)
                {
                    var t = SqlType.Parse(new Sql(this, d).TypeText(d.DataType));
                    vars[d.VariableName.Value.ToLowerInvariant()] = (t, d.Value == null ? null : Coerce(t, Eval(d.Value)));
                }
                break;
            case DeclareTableVariableStatement s:
                {
                    string name = s.Body.VariableName.Value.ToLowerInvariant();
                    CreateTable(name, s.Body.Definition, true);
                    tableVars.Add(name);
                    break;
                }
            case SetVariableStatement s:
                {
                    string name = s.Variable.Name.ToLowerInvariant();
                    if (!vars.TryGetValue(name, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{s.Variable.Name}\".", 15);
                    var x = new Sql(this, s.Expression);
                    object value = Scalar("SELECT " + (s.AssignmentKind == AssignmentKind.AddEquals ? $"tsql_add({name}, {x.R(s.Expression)})" : x.R(s.Expression)));
                    vars[name] = (v.Type, Coerce(v.Type, value));
                    break;
                }
            case IfStatement s:
                if (Predicate(s.Predicate)) ExecOne(s.ThenStatement);
                else if (s.ElseStatement != null) ExecOne(s.ElseStatement);
                break;
            case WhileStatement s:
                for (int i = 0; Predicate(s.Predicate); i++)
                {
                    // SQL Server has no such cap; here a WHILE that loops more than a million
                    // times fails with error 50000.
                    if (i > 1000000) throw new SqlError(50000, "WHILE loop ran too long.");
                    ExecOne(s.Statement);
                }
                break;
            case BeginEndBlockStatement s: Exec(s.StatementList.Statements); break;
            case ReturnStatement s: throw new ReturnSignal { Result = s.Expression == null ? null : Eval(s.Expression) };
            case PrintStatement s: w.Message(false, 0, 0, Values.ToText(Eval(s.Expression)) ?? "", Server.Name); break;
            case PredicateSetStatement s:
                if ((s.Options & SetOptions.NoCount) != 0) noCount = s.IsOn;
                break;
            // These SET statements do nothing here. Because IDENTITY_INSERT is ignored and the
            // identity is a plain INTEGER PRIMARY KEY, an explicit identity value is always
            // accepted, whereas SQL Server refuses it unless IDENTITY_INSERT is ON.
            case SetIdentityInsertStatement: case SetTransactionIsolationLevelStatement: case SetCommandStatement: case SetOnOffStatement: break;
            case BeginTransactionStatement: BeginTran(); break;
            case CommitTransactionStatement: CommitTran(); break;
            case RollbackTransactionStatement: RollbackTran(); break;
            case ExecuteStatement s: ExecStatement(s); break;
            case UseStatement s:
                {
                    string name = s.DatabaseName.Value, old = Database;
                    if (!Server.Exists(name)) throw new SqlError(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
                    Switch(name);
                    w.EnvChange(1, name, old);
                    break;
                }
            case CreateDatabaseStatement s: Server.Create(s.DatabaseName.Value); break;
            case BackupDatabaseStatement s: Backup(s); break;
            case DropDatabaseStatement s:
                foreach (var d in s.Databases)
                {
                    if (d.Value.Equals(Database, StringComparison.OrdinalIgnoreCase)) throw new SqlError(3702, $"Cannot drop database \"{d.Value}\" because it is currently in use.");
                    if (!s.IsIfExists || Server.Exists(d.Value)) Server.Drop(d.Value);
                }
                break;
            case CreateTableStatement s: CreateTable(Name(s.SchemaObjectName), s.Definition, Name(s.SchemaObjectName).StartsWith('#')); break;
            case AlterTableAddTableElementStatement s: AlterAdd(Name(s.SchemaObjectName), s.Definition); break;
            case AlterTableDropTableElementStatement s: AlterDrop(Name(s.SchemaObjectName), s); break;
            case AlterTableAlterColumnStatement s:
                {
                    var t = SqlType.Parse(new Sql(this, s).TypeText(s.DataType));
                    // Only the catalog row changes here: the SQLite column keeps its declared
                    // type, nullability and data, whereas SQL Server converts the stored values to
                    // the new type.
                    Meta("UPDATE __columns SET type = @p0, length = @p1, prec = @p2, scale = @p3 WHERE tbl = @p4 AND name = @p5",
                        t.Name, t.StorageLength, (int)t.Prec, (int)t.Scale, Name(s.SchemaObjectName), s.ColumnIdentifier.Value);
                    Server.DdlChanged(Database);
                    break;
                }
            // Enabling or disabling constraints is accepted and does nothing here.
            case AlterTableConstraintModificationStatement: break;
            case DropTableStatement s:
                foreach (var o in s.Objects)
                {
                    string name = Name(o);
                    bool temp = name.StartsWith('#');
                    if (!s.IsIfExists && !TableExists(name, temp)) throw new SqlError(3701, $"Cannot drop the table '{name}', because it does not exist or you do not have permission.");
                    Raw($"DROP TABLE IF EXISTS {(temp ? "temp." : "")}{Quote(name)}");
                    if (temp) tempTypes.Remove(name);
                    else { DropObject(name); Meta("DELETE FROM __columns WHERE tbl = @p0", name); }
                }
                break;
            // TRUNCATE runs as a DELETE here, so the identity counter in sqlite_sequence is kept
            // and numbering carries on, whereas SQL Server's TRUNCATE TABLE reseeds the identity.
            case TruncateTableStatement s: NonQuery("DELETE FROM " + Quote(Name(s.TableName))); break;
            case CreateIndexStatement s:
                {
                    // The sort order, INCLUDE columns and any filter of CREATE INDEX are not
                    // carried over to SQLite, and the index gets no __objects row, so
                    // sp_indexes_managed does not list it.
                    Raw($"CREATE {(s.Unique ? "UNIQUE " : "")}INDEX {Quote(s.Name.Value)} ON {Quote(Name(s.OnName))} ({string.Join(", ", s.Columns.Select(c => Quote(c.Column.MultiPartIdentifier.Identifiers.Last().Value)))})");
                    break;
                }
            case DropIndexStatement s:
                foreach (var c in s.DropIndexClauses.OfType<DropIndexClause>()) Raw($"DROP INDEX IF EXISTS {Quote(c.Index.Value)}");
                break;
            case ViewStatementBody s:
                {
                    string name = Name(s.SchemaObjectName);
                    if (s is not CreateViewStatement) { Raw($"DROP VIEW IF EXISTS {Quote(name)}"); DropObject(name); }
                    Raw($"CREATE VIEW {Quote(name)} AS {new Sql(this, s.SelectStatement).R(s.SelectStatement)}");
                    AddObject(name, "V", 0, Text(s));
                    break;
                }
            case DropViewStatement s:
                foreach (var o in s.Objects) { Raw($"DROP VIEW IF EXISTS {Quote(Name(o))}"); DropObject(Name(o)); }
                break;
            case ProcedureStatementBody s:
                {
                    string name = Name(s.ProcedureReference.Name);
                    if (s is not CreateProcedureStatement) DropObject(name);
                    AddObject(name, "P", 0, Text(s));
                    break;
                }
            case DropProcedureStatement s:
                foreach (var o in s.Objects) DropObject(Name(o));
                break;
            case FunctionStatementBody s:
                {
                    // Table-valued functions, which SQL Server allows, are refused here.
                    if (s.ReturnType is not ScalarFunctionReturnType) throw new SqlError(40000, "Only scalar functions are supported by the SQL Server stand-in.");
                    string name = Name(s.Name);
                    if (s is not CreateFunctionStatement) DropObject(name);
                    AddObject(name, "FN", 0, Text(s));
                    break;
                }
            case DropFunctionStatement s:
                foreach (var o in s.Objects) DropObject(Name(o));
                break;
            default: throw new SqlError(40000, $"The SQL Server stand-in does not run {st.GetType().Name} statements.");
        }
    }

    /// <summary>BACKUP DATABASE ... TO DISK: a consistent copy of the database file at each path given (Windows separators
    /// taken as '/', a relative path in the default backup folder), overwritten as WITH INIT does.</summary>
    void Backup(BackupDatabaseStatement st)
    {
        string name = st.DatabaseName.Identifier?.Value ?? Values.ToText(Eval(st.DatabaseName.ValueExpression));
        if (!Server.Exists(name)) throw new SqlError(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
        foreach (var d in st.Devices)
        {
            if (d.DeviceType != DeviceType.Disk || d.PhysicalDevice == null) throw new SqlError(40000, "The SQL Server stand-in backs up only TO DISK = '<file>'.");
            // The copy is a SQLite database file made by VACUUM INTO, not a SQL Server backup set.
            // Any file already at that path is deleted first, whereas SQL Server by default
            // (NOINIT) appends to it.
            string file = Path.Combine(Server.BackupDir, Values.ToText(Eval(d.PhysicalDevice)).Replace('\\', '/'));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.Delete(file);
            using var c = Server.Open(name, this);
            using var cmd = c.CreateCommand();
            cmd.CommandText = "VACUUM INTO $f";
            cmd.Parameters.AddWithValue("$f", file);
            cmd.ExecuteNonQuery();
        }
    }

    static string Text(TSqlFragment f) => string.Concat(Enumerable.Range(f.FirstTokenIndex, f.LastTokenIndex - f.FirstTokenIndex + 1).Select(i => f.ScriptTokenStream[i].Text));

    object Eval(ScalarExpression e)
    {
        var x = new Sql(this, e);
        return Scalar("SELECT " + x.R(e));
    }

    bool Predicate(BooleanExpression b)
    {
        var x = new Sql(this, b);
        if (x.UsesSysDatabases) RefreshSysDatabases();
        return Values.ToLong(Scalar($"SELECT CASE WHEN {x.R(b)} THEN 1 ELSE 0 END")) == 1;
    }

    void RefreshSysDatabases()
    {
        Raw("CREATE TEMP TABLE IF NOT EXISTS sysdatabases(name nvarchar(128), dbid smallint, database_id int, crdate datetime, create_date datetime, filename nvarchar(260))");
        Raw("CREATE TEMP TABLE IF NOT EXISTS sysmasterfiles(database_id int, file_id int, type tinyint, name nvarchar(128), physical_name nvarchar(260))");
        Raw("DELETE FROM temp.sysdatabases");
        Raw("DELETE FROM temp.sysmasterfiles");
        int id = 1;
        foreach (var n in Server.Databases())
        {
            using var cmd = db.CreateCommand();
            cmd.CommandText = "INSERT INTO temp.sysdatabases VALUES ($n, $i, $i, $c, $c, $f); INSERT INTO temp.sysmasterfiles VALUES ($i, 1, 0, $n, $f), ($i, 2, 1, $n || '_log', $f || '-wal')";
            cmd.Parameters.AddWithValue("$n", n); cmd.Parameters.AddWithValue("$i", id++);
            cmd.Parameters.AddWithValue("$c", Values.DateText(File.GetCreationTime(Server.PathOf(n)))); cmd.Parameters.AddWithValue("$f", Server.PathOf(n));
            cmd.ExecuteNonQuery();
        }
    }

    // ---- queries and DML ----

    void Select(SelectStatement st)
    {
        var x = new Sql(this, st);
        if (x.UsesSysDatabases) RefreshSysDatabases();
        var qe = st.QueryExpression;
        if (st.Into != null)
        {
            string name = Name(st.Into);
            bool temp = name.StartsWith('#');
            x.SkipWithKeyword(st.Into);
            if (TableExists(name, temp)) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
            // CREATE TABLE AS keeps only SQLite's column affinities and records no __columns rows,
            // so the new table loses the column types, nullability and identity that SQL Server's
            // SELECT INTO carries over.
            NonQuery($"CREATE {(temp ? "TEMP " : "")}TABLE {Quote(name)} AS {x.R(qe)}");
            if (!temp) AddObject(name, "U", 0, null);
            Done(Values.ToLong(Scalar($"SELECT count(*) FROM {(temp ? "temp." : "")}{Quote(name)}")));
            return;
        }
        if (qe is QuerySpecification qs && qs.SelectElements.Any(e => e is SelectSetVariable))
        {
            var sets = qs.SelectElements.OfType<SelectSetVariable>().ToList();
            var rows = Rows(x.R(qe));
            foreach (var row in rows)
                for (int i = 0; i < sets.Count; i++)
                {
                    string name = sets[i].Variable.Name.ToLowerInvariant();
                    if (!vars.TryGetValue(name, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{sets[i].Variable.Name}\".", 15);
                    vars[name] = (v.Type, Coerce(v.Type, row[i]));
                }
            RowCount = rows.Count;
            return;
        }
        Results(x.R(qe), x, qe);
    }

    static string TargetName(TableReference t) => t switch
    {
        NamedTableReference n => Name(n.SchemaObject),
        VariableTableReference v => v.Variable.Name.ToLowerInvariant(),
        _ => throw new SqlError(40000, "The SQL Server stand-in cannot write to this kind of target.")
    };

    static string ColumnName(ColumnReferenceExpression c) => Quote(c.MultiPartIdentifier.Identifiers.Last().Value);

    void Insert(InsertStatement st)
    {
        var spec = st.InsertSpecification; var x = new Sql(this, st);
        string target = TargetName(spec.Target);
        var columns = spec.Columns.ToList();
        if (columns.Count == 0 && spec.InsertSource is not ValuesInsertSource { IsDefaultValues: true } && !target.StartsWith('#') && !target.StartsWith('@'))
        {
            // Without a column list SQL Server leaves out the identity and timestamp columns.
            using var cmd = db.CreateCommand();
            cmd.CommandText = "SELECT name FROM __columns WHERE tbl = $t AND ident = 0 AND type <> 'timestamp' ORDER BY colid";
            cmd.Parameters.AddWithValue("$t", target);
            using var rd = cmd.ExecuteReader();
            while (rd.Read()) columns.Add(new ColumnReferenceExpression { MultiPartIdentifier = new MultiPartIdentifier { Identifiers = { new Identifier { Value = rd.GetString(0) } } } });
        }
        if (spec.InsertSource is ValuesInsertSource { RowValues.Count: 1 } one && columns.Count == one.RowValues[0].ColumnValues.Count)
        {
            // VALUES (..., DEFAULT, ...): the column is left out so that its default applies
            var values = one.RowValues[0].ColumnValues;
            for (int i = values.Count - 1; i >= 0; i--)
                if (values[i] is DefaultLiteral) { columns.RemoveAt(i); values.RemoveAt(i); }
            if (values.Count == 0) one.IsDefaultValues = true;
        }
        if (spec.InsertSource is ValuesInsertSource vs)
            foreach (var row in vs.RowValues)
                for (int i = 0; i < columns.Count && i < row.ColumnValues.Count; i++) x.Pair(columns[i], row.ColumnValues[i], target);
        string cols = columns.Count > 0 ? "(" + string.Join(", ", columns.Select(ColumnName)) + ")" : "";
        string src = spec.InsertSource switch
        {
            ValuesInsertSource v when v.IsDefaultValues => "DEFAULT VALUES",
            ValuesInsertSource v => "VALUES " + string.Join(", ", v.RowValues.Select(r => "(" + string.Join(", ", r.ColumnValues.Select(x.R)) + ")")),
            SelectInsertSource s => x.R(s.Select),
            _ => throw new SqlError(40000, "INSERT ... EXEC is not supported by the SQL Server stand-in.")
        };
        if (x.UsesSysDatabases) RefreshSysDatabases();
        string sql = $"INSERT INTO {Quote(target)} {cols} {src}";
        long n = Output(sql, x, spec.OutputClause?.SelectColumns ?? spec.OutputIntoClause?.SelectColumns, spec.OutputIntoClause, target);
        if (n > 0 && HasIdentity(target)) ScopeIdentity = Values.ToLong(Scalar("SELECT last_insert_rowid()"));
        Done(n, 0xC3);
    }

    void Update(UpdateStatement st)
    {
        var u = st.UpdateSpecification; var x = new Sql(this, st);
        string target = TargetName(u.Target), alias = null;
        var conds = new List<string>();
        string from = null;
        if (u.FromClause != null)
        {
            foreach (var (table, a) in Tables(u.FromClause.TableReferences))
                if (target.Equals(a, StringComparison.OrdinalIgnoreCase) || (a == null && target.Equals(table, StringComparison.OrdinalIgnoreCase))) { alias = a; target = table; break; }
            var parts = u.FromClause.TableReferences.Select(r => Strip(r, target, alias, conds, x)).Where(p => p != null).ToList();
            if (parts.Count > 0) from = string.Join(", ", parts);
        }
        string Set(SetClause c) => c switch
        {
            AssignmentSetClause a when a.Column != null => ColumnName(a.Column) + " = " + (a.AssignmentKind switch
            {
                AssignmentKind.AddEquals => $"tsql_add({ColumnName(a.Column)}, {x.R(a.NewValue)})",
                AssignmentKind.SubtractEquals => $"{ColumnName(a.Column)} - ({x.R(a.NewValue)})",
                _ => x.R(a.NewValue)
            }),
            _ => throw new SqlError(40000, "This SET form is not supported by the SQL Server stand-in.")
        };
        if (u.WhereClause != null) conds.Insert(0, x.R(u.WhereClause.SearchCondition));
        string sql = $"UPDATE {Quote(target)}{(alias != null ? " AS " + Quote(alias) : "")} SET {string.Join(", ", u.SetClauses.Select(Set))}" +
            (from != null ? " FROM " + from : "") + (conds.Count > 0 ? " WHERE " + string.Join(" AND ", conds.Select(c => "(" + c + ")")) : "");
        if (x.UsesSysDatabases) RefreshSysDatabases();
        Done(Output(sql, x, u.OutputClause?.SelectColumns ?? u.OutputIntoClause?.SelectColumns, u.OutputIntoClause, target), 0xC5);
    }

    /// <summary>A FROM part of UPDATE ... FROM without the target table, whose join conditions move to WHERE.</summary>
    static string Strip(TableReference r, string target, string alias, List<string> conds, Sql x)
    {
        switch (r)
        {
            case NamedTableReference n when Name(n.SchemaObject).Equals(target, StringComparison.OrdinalIgnoreCase) && string.Equals(n.Alias?.Value, alias, StringComparison.OrdinalIgnoreCase):
                return null;
            case QualifiedJoin j:
                {
                    var a = Strip(j.FirstTableReference, target, alias, conds, x); var b = Strip(j.SecondTableReference, target, alias, conds, x);
                    if (a == null || b == null) { conds.Add(x.R(j.SearchCondition)); return a ?? b; }
                    string kind = j.QualifiedJoinType switch { QualifiedJoinType.LeftOuter => "LEFT JOIN", QualifiedJoinType.RightOuter => "RIGHT JOIN", QualifiedJoinType.FullOuter => "FULL JOIN", _ => "JOIN" };
                    return $"{a} {kind} {b} ON {x.R(j.SearchCondition)}";
                }
            default: return x.R(r);
        }
    }

    void Delete(DeleteStatement st)
    {
        var d = st.DeleteSpecification; var x = new Sql(this, st);
        string target = TargetName(d.Target);
        string where = d.WhereClause == null ? "" : " WHERE " + x.R(d.WhereClause.SearchCondition);
        string sql;
        if (d.FromClause != null)
        {
            string qualifier = target;
            foreach (var (table, a) in Tables(d.FromClause.TableReferences))
                if (target.Equals(a, StringComparison.OrdinalIgnoreCase)) { target = table; break; }
            sql = $"DELETE FROM {Quote(target)} WHERE rowid IN (SELECT {Quote(qualifier)}.rowid FROM {string.Join(", ", d.FromClause.TableReferences.Select(x.R))}{where})";
        }
        else sql = $"DELETE FROM {Quote(target)}{where}";
        Done(Output(sql, x, d.OutputClause?.SelectColumns ?? d.OutputIntoClause?.SelectColumns, d.OutputIntoClause, target), 0xC4);
    }

    /// <summary>Runs DML; an OUTPUT clause becomes RETURNING, its rows go to the INTO table or to the client.</summary>
    long Output(string sql, Sql x, IList<SelectElement> output, OutputIntoClause into, string target)
    {
        if (output == null) return NonQuery(sql);
        var exprs = output.Select(e => e switch
        {
            SelectScalarExpression { Expression: ColumnReferenceExpression c } when c.MultiPartIdentifier?.Identifiers.Count > 1 => ColumnName(c),
            SelectScalarExpression s => x.R(s.Expression),
            SelectStarExpression => "*",
            _ => throw new SqlError(40000, "This OUTPUT form is not supported by the SQL Server stand-in.")
        }).ToList();
        var rows = Rows(sql + " RETURNING " + string.Join(", ", exprs));
        if (into != null)
        {
            string table = TargetName(into.IntoTable);
            string cols = into.IntoTableColumns.Count > 0 ? "(" + string.Join(", ", into.IntoTableColumns.Select(ColumnName)) + ")" : "";
            foreach (var row in rows)
            {
                using var cmd = db.CreateCommand();
                cmd.CommandText = $"INSERT INTO {Quote(table)} {cols} VALUES ({string.Join(", ", row.Select((_, i) => "$p" + i))})";
                for (int i = 0; i < row.Length; i++) cmd.Parameters.AddWithValue("$p" + i, row[i]);
                cmd.ExecuteNonQuery();
            }
        }
        else
        {
            var cols = output.Select((e, i) => ((e as SelectScalarExpression)?.ColumnName?.Value ?? ((e as SelectScalarExpression)?.Expression as ColumnReferenceExpression)?.MultiPartIdentifier.Identifiers.Last().Value ?? "",
                ((e as SelectScalarExpression)?.Expression as ColumnReferenceExpression) is { } c ? ColumnType(target, c.MultiPartIdentifier.Identifiers.Last().Value) ?? ByValue(rows, i) : ByValue(rows, i))).ToList();
            w.ColMetadata(cols);
            foreach (var row in rows) w.Row(cols, row);
        }
        return rows.Count;
    }

    // ---- procedures ----

    void ExecStatement(ExecuteStatement st)
    {
        var spec = st.ExecuteSpecification;
        if (spec.ExecutableEntity is not ExecutableProcedureReference p || p.ProcedureReference?.ProcedureReference == null)
            throw new SqlError(40000, "EXEC of a string is not supported by the SQL Server stand-in.");
        var args = new List<Arg>();
        foreach (var a in p.Parameters)
        {
            object v = a.ParameterValue is ColumnReferenceExpression { MultiPartIdentifier.Identifiers.Count: 1 } c ? c.MultiPartIdentifier.Identifiers[0].Value : Eval(a.ParameterValue);
            SqlType t = a.ParameterValue is VariableReference vr ? VarType(vr.Name) : null;
            args.Add(new Arg { Name = a.Variable?.Name, Value = v, Type = t ?? (v is long ? SqlType.Int : new SqlType { Name = "nvarchar", Length = 4000 }), Output = a.IsOutput });
        }
        bool was = inProc, count = noCount; inProc = true;
        int ret;
        try { ret = Call(Name(p.ProcedureReference.ProcedureReference.Name), args); }
        finally { inProc = was; noCount = count; }
        for (int i = 0; i < p.Parameters.Count; i++)
            if (p.Parameters[i].IsOutput && p.Parameters[i].ParameterValue is VariableReference v && vars.TryGetValue(v.Name, out var old))
                vars[v.Name.ToLowerInvariant()] = (old.Type, Coerce(old.Type, args[i].Value));
        if (spec.Variable != null) vars[spec.Variable.Name.ToLowerInvariant()] = (SqlType.Int, (long)ret);
        w.Done(0xFE, TokenWriter.More, 0);
    }

    int Call(string proc, List<Arg> args)
    {
        switch (proc.ToLowerInvariant())
        {
            case "sp_executesql":
                {
                    var saved = vars;
                    vars = new(StringComparer.OrdinalIgnoreCase);
                    // The second argument, the parameter definition list, is never read: each
                    // parameter after it takes the type of the value passed, whereas SQL Server
                    // takes the type from that definition list.
                    foreach (var a in args.Skip(2)) vars[a.Name.ToLowerInvariant()] = (a.Type, Coerce(a.Type, a.Value));
                    try { RunScript(args.Count > 0 ? args[0].Value?.ToString() ?? "" : ""); }
                    catch (ReturnSignal r) { return r.Value; }
                    finally
                    {
                        foreach (var a in args.Skip(2)) if (a.Output) a.Value = vars[a.Name.ToLowerInvariant()].Value;
                        vars = saved;
                    }
                    return 0;
                }
            // sp_fulltext_database does nothing here and reports success.
            case "sp_fulltext_database": return 0;
            case "sp_columns_managed":
                {
                    // @catalog and @owner are bound here but not used in the query.
                    Scope(args, new[] { "@catalog", "@owner", "@table", "@column" }, () =>
                        Results("SELECT *, 0 AS IS_SPARSE, 0 AS IS_COLUMN_SET, 0 AS IS_FILESTREAM FROM INFORMATION_SCHEMA_COLUMNS WHERE (@table IS NULL OR TABLE_NAME = @table) " +
                            "AND (@column IS NULL OR COLUMN_NAME = @column) ORDER BY TABLE_NAME, ORDINAL_POSITION", null, null));
                    return 0;
                }
            case "sp_indexes_managed":
                {
                    // Only named PRIMARY KEY and UNIQUE constraints appear, and every primary key
                    // is reported as CLUSTERED, whereas SQL Server also lists other indexes and
                    // reports each index's real type.
                    Scope(args, new[] { "@catalog", "@owner", "@table", "@name" }, () =>
                        Results("SELECT NULL AS constraint_catalog, 'dbo' AS constraint_schema, k.name AS constraint_name, NULL AS table_catalog, 'dbo' AS table_schema, " +
                            "t.name AS table_name, k.name AS index_name, CASE k.xtype WHEN 'PK' THEN 'CLUSTERED' ELSE 'NONCLUSTERED' END AS type_desc FROM __objects k " +
                            "JOIN __objects t ON t.id = k.parent_obj WHERE k.xtype IN ('PK', 'UQ') AND (@table IS NULL OR t.name = @table) AND (@name IS NULL OR k.name = @name)", null, null));
                    return 0;
                }
        }
        string text;
        using (var cmd = db.CreateCommand())
        {
            cmd.CommandText = "SELECT definition FROM __objects WHERE xtype = 'P' AND name = $n";
            cmd.Parameters.AddWithValue("$n", proc);
            text = cmd.ExecuteScalar() as string;
        }
        if (text == null) throw new SqlError(2812, $"Could not find stored procedure '{proc}'.");
        var body = Parse(text).Batches.SelectMany(b => b.Statements).OfType<ProcedureStatementBody>().First();
        var savedVars = vars;
        vars = new(StringComparer.OrdinalIgnoreCase);
        try
        {
            for (int i = 0; i < body.Parameters.Count; i++)
            {
                var pp = body.Parameters[i];
                string name = pp.VariableName.Value.ToLowerInvariant();
                var t = SqlType.Parse(new Sql(this, pp).TypeText(pp.DataType));
                var a = args.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase)) ?? (i < args.Count && string.IsNullOrEmpty(args[i].Name) ? args[i] : null);
                if (a == null && pp.Value == null) throw new SqlError(201, $"Procedure or function '{proc}' expects parameter '{pp.VariableName.Value}', which was not supplied.");
                vars[name] = (t, Coerce(t, a != null ? a.Value : Eval(pp.Value)));
            }
            try { Exec(body.StatementList.Statements); }
            catch (ReturnSignal r) { return r.Value; }
            finally
            {
                for (int i = 0; i < body.Parameters.Count; i++)
                {
                    var a = args.FirstOrDefault(x => string.Equals(x.Name, body.Parameters[i].VariableName.Value, StringComparison.OrdinalIgnoreCase)) ?? (i < args.Count ? args[i] : null);
                    if (a != null && a.Output) a.Value = vars[body.Parameters[i].VariableName.Value.ToLowerInvariant()].Value;
                }
            }
            return 0;
        }
        finally { vars = savedVars; }
    }

    // ---- scalar functions ----

    readonly Dictionary<string, (int Version, FunctionStatementBody Body)> functions = new(StringComparer.OrdinalIgnoreCase);

    FunctionStatementBody Function(string name)
    {
        int version = Server.DdlVersion(Database);
        if (functions.TryGetValue(name, out var f) && f.Version == version) return f.Body;
        string text;
        using (var cmd = db.CreateCommand())
        {
            cmd.CommandText = "SELECT definition FROM __objects WHERE xtype = 'FN' AND name = $n";
            cmd.Parameters.AddWithValue("$n", name);
            text = cmd.ExecuteScalar() as string;
        }
        var body = text == null ? null : Parse(text).Batches.SelectMany(b => b.Statements).OfType<FunctionStatementBody>().First();
        functions[name] = (version, body);
        return body;
    }

    public SqlType FunctionType(string name) =>
        Function(name)?.ReturnType is ScalarFunctionReturnType r ? SqlType.Parse(new Sql(this, r).TypeText(r.DataType)) : null;

    /// <summary>Runs a scalar function's body in a scope of its own, on the connection of the statement that calls it.</summary>
    public object CallFunction(string name, object[] args)
    {
        var body = Function(name) ?? throw new SqlError(4121, $"Cannot find either column \"dbo\" or the user-defined function or aggregate \"dbo.{name}\", or the name is ambiguous.");
        // Too many arguments also give error 313 here, whereas SQL Server raises error 8144 for
        // that case.
        if (args.Length != body.Parameters.Count)
            throw new SqlError(313, $"An insufficient number of arguments were supplied for the procedure or function dbo.{name}.");
        var savedVars = vars; long rowCount = RowCount;
        vars = new(StringComparer.OrdinalIgnoreCase);
        try
        {
            for (int i = 0; i < args.Length; i++)
            {
                var p = body.Parameters[i];
                var t = SqlType.Parse(new Sql(this, p).TypeText(p.DataType));
                vars[p.VariableName.Value.ToLowerInvariant()] = (t, Coerce(t, args[i]));
            }
            try { Exec(body.StatementList.Statements); }
            catch (ReturnSignal r) { return Values.ToStore(Coerce(FunctionType(name), r.Result)); }
            return DBNull.Value;
        }
        finally { vars = savedVars; RowCount = rowCount; }
    }

    void Scope(List<Arg> args, string[] names, Action run)
    {
        var saved = vars;
        vars = new(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < names.Length; i++) vars[names[i]] = (new SqlType { Name = "nvarchar", Length = 128 }, i < args.Count ? args[i].Value : null);
        try { run(); } finally { vars = saved; }
    }

    static TSqlScript Parse(string text)
    {
        var tree = new TSql160Parser(true).Parse(new StringReader(text), out var errors);
        if (errors.Count > 0) throw new SqlError(102, errors[0].Message, 15);
        return (TSqlScript)tree;
    }
}
