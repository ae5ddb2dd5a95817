// Stands in for Microsoft SQL Server: renders parsed T-SQL fragments (ScriptDom) as SQLite text and works out
// the SQL Server type of result expressions.
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

sealed class Sql : TSqlFragmentVisitor
{
    readonly Session s;
    readonly IList<TSqlParserToken> T;
    readonly Dictionary<TSqlFragment, Func<string>> rewrite = new(ReferenceEqualityComparer.Instance);
    readonly Dictionary<int, List<TSqlFragment>> starts = new();
    public readonly HashSet<int> Skip = new();
    public bool UsesSysDatabases;

    public Sql(Session s, TSqlFragment root)
    {
        this.s = s; T = root.ScriptTokenStream;
        root.Accept(this);
    }

    void Add(TSqlFragment f, Func<string> r)
    {
        if (f == null || f.FirstTokenIndex < 0 || rewrite.ContainsKey(f)) return;
        rewrite[f] = r;
        if (!starts.TryGetValue(f.FirstTokenIndex, out var l)) starts[f.FirstTokenIndex] = l = new();
        l.Add(f);
    }

    /// <summary>Drops a fragment and the keyword before it (e.g. "INTO #t").</summary>
    public void SkipWithKeyword(TSqlFragment f)
    {
        for (int i = f.FirstTokenIndex; i <= f.LastTokenIndex; i++) Skip.Add(i);
        int k = f.FirstTokenIndex - 1;
        while (k >= 0 && (T[k].TokenType is TSqlTokenType.WhiteSpace or TSqlTokenType.SingleLineComment or TSqlTokenType.MultilineComment)) k--;
        if (k >= 0) Skip.Add(k);
    }

    readonly HashSet<TSqlFragment> active = new(ReferenceEqualityComparer.Instance);

    public string R(TSqlFragment f) => f == null ? "" : rewrite.ContainsKey(f) && !active.Contains(f) ? Rewrite(f) : Range(f.FirstTokenIndex, f.LastTokenIndex, null);

    string Rewrite(TSqlFragment f)
    {
        active.Add(f);
        try { return rewrite[f](); } finally { active.Remove(f); }
    }

    string Range(int a, int b, TSqlFragment self)
    {
        var sb = new StringBuilder();
        for (int i = a; i <= b; i++)
        {
            if (Skip.Contains(i)) continue;
            if (T[i].TokenType == TSqlTokenType.Exists) continue; // written by the ExistsPredicate rewrite
            if (T[i].TokenType == TSqlTokenType.Collate)
            {
                // COLLATE name: comparisons already follow the column's own (case-insensitive) collation
                i++; while (i <= b && T[i].TokenType == TSqlTokenType.WhiteSpace) i++;
                continue;
            }
            if (starts.TryGetValue(i, out var l))
            {
                TSqlFragment best = null;
                foreach (var f in l)
                    if (f != self && !active.Contains(f) && f.LastTokenIndex <= b && (best == null || f.LastTokenIndex > best.LastTokenIndex)) best = f;
                if (best != null) { sb.Append(' ').Append(Rewrite(best)).Append(' '); i = best.LastTokenIndex; continue; }
            }
            sb.Append(Token(i));
            // SQL Server reads "0AND" as a number and a keyword; SQLite needs them apart.
            if (T[i].TokenType is TSqlTokenType.Integer or TSqlTokenType.Numeric && i < b && T[i + 1].TokenType != TSqlTokenType.WhiteSpace) sb.Append(' ');
        }
        return sb.ToString();
    }

    string Self(TSqlFragment f) => Range(f.FirstTokenIndex, f.LastTokenIndex, f);

    string Token(int i)
    {
        var t = T[i];
        switch (t.TokenType)
        {
            case TSqlTokenType.WhiteSpace: case TSqlTokenType.SingleLineComment: case TSqlTokenType.MultilineComment: return " ";
            case TSqlTokenType.QuotedIdentifier: return Quote(t.Text.Substring(1, t.Text.Length - 2).Replace("]]", "]").Replace("\"\"", "\""));
            case TSqlTokenType.Identifier:
                {
                    int k = i + 1; while (k < T.Count && T[k].TokenType == TSqlTokenType.WhiteSpace) k++;
                    return k < T.Count && T[k].TokenType == TSqlTokenType.LeftParenthesis ? t.Text : Quote(t.Text);
                }
            case TSqlTokenType.Variable: return t.Text.ToLowerInvariant();
            case TSqlTokenType.AsciiStringLiteral: case TSqlTokenType.UnicodeStringLiteral:
                return Literal(t.Text.Substring(t.Text.IndexOf('\'') + 1, t.Text.Length - t.Text.IndexOf('\'') - 2).Replace("''", "'"));
            default:
                return t.Text;
        }
    }

    public static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

    static readonly Regex DateLike = new(@"^(\d{4}-\d{1,2}-\d{1,2}([ T]\d{1,2}:\d{1,2}(:\d{1,2}(\.\d+)?)?)?|\d{1,2}/\d{1,2}/\d{4}( \d{1,2}:\d{1,2}(:\d{1,2}(\.\d+)?)?( ?[AP]M)?)?)$", RegexOptions.IgnoreCase);

    /// <summary>A string literal; date-shaped ones become the stored date form, as SQL Server converts them implicitly.</summary>
    public static string Literal(string v)
    {
        if (DateLike.IsMatch(v) && Values.TryDate(v, out var d)) v = Values.DateText(d);
        return "'" + v.Replace("'", "''") + "'";
    }

    public static string Name(SchemaObjectName n)
    {
        string b = n.BaseIdentifier.Value, sc = n.SchemaIdentifier?.Value?.ToLowerInvariant();
        if (sc == "information_schema") return "INFORMATION_SCHEMA_" + b.ToUpperInvariant();
        if (sc == "sys" && b.Equals("databases", StringComparison.OrdinalIgnoreCase)) return "sysdatabases";
        if (sc == "sys" && b.Equals("objects", StringComparison.OrdinalIgnoreCase)) return "sysobjects";
        if (sc == "sys" && b.Equals("master_files", StringComparison.OrdinalIgnoreCase)) return "sysmasterfiles";
        return b;
    }

    // ---- fragments that need rewriting ----

    public override void Visit(SchemaObjectName n)
    {
        if (Name(n).ToLowerInvariant() is "sysdatabases" or "sysmasterfiles") UsesSysDatabases = true;
        // OtherDb..Table and OtherDb.dbo.Table read the named database, attached to this connection under its name.
        string other = n.DatabaseIdentifier?.Value;
        Add(n, () => other != null && !other.Equals(s.Database, StringComparison.OrdinalIgnoreCase) ? Quote(s.Attach(other)) + "." + Quote(Name(n)) : Quote(Name(n)));
    }

    public override void Visit(ColumnReferenceExpression c)
    {
        if (c.MultiPartIdentifier == null)
        {
            if (c.ColumnType == Microsoft.SqlServer.TransactSql.ScriptDom.ColumnType.Wildcard) Add(c, () => "*");
            return;
        }
        var ids = c.MultiPartIdentifier.Identifiers;
        Add(c, () =>
        {
            var parts = ids.Skip(Math.Max(0, ids.Count - 2)).Select(x => Quote(x.Value)).ToList();
            if (c.ColumnType == Microsoft.SqlServer.TransactSql.ScriptDom.ColumnType.Wildcard) parts.Add("*");
            return string.Join(".", parts);
        });
    }

    public override void Visit(ExistsPredicate e) => Add(e, () => "EXISTS " + R(e.Subquery));
    public override void Visit(SelectSetVariable v) => Add(v, () => R(v.Expression));
    public override void Visit(VariableTableReference v) => Add(v, () => Quote(v.Variable.Name.ToLowerInvariant()) + (v.Alias == null ? "" : " AS " + Quote(v.Alias.Value)));

    public override void Visit(LeftFunctionCall f) => Add(f, () => $"substr({R(f.Parameters[0])}, 1, {R(f.Parameters[1])})");
    public override void Visit(RightFunctionCall f) => Add(f, () => $"tsql_right({R(f.Parameters[0])}, {R(f.Parameters[1])})");

    public override void Visit(TopRowFilter t) => Add(t, () => "");

    public override void Visit(QuerySpecification q)
    {
        // The TOP expression becomes a plain LIMIT, so TOP n PERCENT and WITH TIES are ignored
        // here. SQL Server returns that percentage of the rows, or the tied rows as well.
        if (q.TopRowFilter != null) Add(q, () => Self(q) + " LIMIT " + R(q.TopRowFilter.Expression));
    }

    public override void Visit(GlobalVariableExpression g) => Add(g, () => g.Name.ToUpperInvariant() switch
    {
        "@@SERVERNAME" => Literal(s.Server.Name), "@@ROWCOUNT" => s.RowCount.ToString(), "@@IDENTITY" => s.ScopeIdentity?.ToString() ?? "NULL",
        "@@TRANCOUNT" => s.TranCount.ToString(), "@@VERSION" => Literal("Microsoft SQL Server 2014 (stand-in on SQLite)"), "@@SPID" => s.Spid.ToString(),
        "@@ERROR" => "0", "@@FETCH_STATUS" => "-1", _ => throw new SqlError(137, $"Must declare the scalar variable \"{g.Name}\".", 15)
    });

    /// <summary>
    /// Every parameterless call except CURRENT_TIMESTAMP (CURRENT_USER, SESSION_USER, SYSTEM_USER,
    /// USER) gives the fixed text 'dbo' here. SQL Server gives the current user or login, for
    /// example the login name for SYSTEM_USER.
    /// </summary>
    public override void Visit(ParameterlessCall p) => Add(p, () => p.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? Now : Literal("dbo"));

    const string Now = "strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')";

    public override void Visit(CastCall c) => Add(c, () => $"tsql_convert('{TypeText(c.DataType)}', {R(c.Parameter)}, NULL)");
    public override void Visit(TryCastCall c) => Add(c, () => $"tsql_convert('{TypeText(c.DataType)}', {R(c.Parameter)}, NULL)");
    public override void Visit(ConvertCall c) => Add(c, () => $"tsql_convert('{TypeText(c.DataType)}', {R(c.Parameter)}, {(c.Style == null ? "NULL" : R(c.Style))})");
    public override void Visit(IIfCall c) => Add(c, () => $"CASE WHEN {R(c.Predicate)} THEN {R(c.ThenExpression)} ELSE {R(c.ElseExpression)} END");

    public override void Visit(BinaryExpression b)
    {
        if (b.BinaryExpressionType == BinaryExpressionType.Add) Add(b, () => $"tsql_add({R(b.FirstExpression)}, {R(b.SecondExpression)})");
    }

    public string TypeText(DataTypeReference d) => string.Concat(Enumerable.Range(d.FirstTokenIndex, d.LastTokenIndex - d.FirstTokenIndex + 1)
        .Select(i => T[i].Text)).Replace("[", "").Replace("]", "").Replace("'", "");

    public override void Visit(FunctionCall f)
    {
        var p = f.Parameters;
        string name = f.FunctionName.Value.ToLowerInvariant();
        string Arg(int i) => R(p[i]);
        string Unit() => "'" + (p[0] switch { ColumnReferenceExpression cr => cr.MultiPartIdentifier.Identifiers.Last().Value, IdentifierLiteral il => il.Value, Literal l => l.Value, _ => "" }) + "'";
        if (f.CallTarget is MultiPartIdentifierCallTarget)
        {
            Add(f, () => $"tsql_udf('{f.FunctionName.Value.Replace("'", "''")}'{string.Concat(p.Select(a => ", " + R(a)))})");
            return;
        }
        if (f.CallTarget != null) return;
        // Several of these mappings do less than SQL Server. DATALENGTH uses SQLite length, which
        // counts characters rather than bytes. ROUND drops a third (truncate) argument. DB_NAME
        // ignores a database id and always names the current database. USER_NAME and SUSER_SNAME
        // always give 'dbo'. PERMISSIONS and FULLTEXTSERVICEPROPERTY give fixed values.
        // OBJECTPROPERTY gives NULL for every property but IsMsShipped. SERVERPROPERTY gives the
        // server name for every property but InstanceDefaultBackupPath. SQL Server computes each
        // of these from the actual object, property or session.
        Func<string> r = name switch
        {
            "isnull" => () => $"ifnull({Arg(0)}, {Arg(1)})",
            "getdate" or "sysdatetime" or "current_timestamp" => () => Now,
            "getutcdate" or "sysutcdatetime" => () => "strftime('%Y-%m-%d %H:%M:%f', 'now')",
            "dateadd" => () => $"tsql_dateadd({Unit()}, {Arg(1)}, {Arg(2)})",
            "datediff" => () => $"tsql_datediff({Unit()}, {Arg(1)}, {Arg(2)})",
            "datepart" => () => $"tsql_datepart({Unit()}, {Arg(1)})",
            "year" => () => $"tsql_datepart('yy', {Arg(0)})",
            "month" => () => $"tsql_datepart('mm', {Arg(0)})",
            "day" => () => $"tsql_datepart('dd', {Arg(0)})",
            "len" => () => $"tsql_len({Arg(0)})",
            "datalength" => () => $"length({Arg(0)})",
            "charindex" => () => $"tsql_charindex({string.Join(", ", p.Select(R))})",
            "left" => () => $"substr({Arg(0)}, 1, {Arg(1)})",
            "right" => () => $"tsql_right({Arg(0)}, {Arg(1)})",
            "substring" => () => $"substr({Arg(0)}, {Arg(1)}, {Arg(2)})",
            "space" => () => $"tsql_space({Arg(0)})",
            "replicate" => () => $"tsql_replicate({Arg(0)}, {Arg(1)})",
            "ceiling" => () => $"tsql_ceiling({Arg(0)})",
            "floor" => () => $"tsql_floor({Arg(0)})",
            "round" => () => $"round({Arg(0)}, {Arg(1)})",
            "newid" => () => "tsql_newid()",
            "isdate" => () => $"tsql_isdate({Arg(0)})",
            "isnumeric" => () => $"tsql_isnumeric({Arg(0)})",
            "count_big" => () => "count(" + (f.Parameters.Count == 0 ? "*" : Arg(0)) + ")",
            "scope_identity" => () => s.ScopeIdentity?.ToString() ?? "NULL",
            "ident_current" => () => s.IdentCurrent(StripName(Arg(0))),
            "db_name" => () => Literal(s.Database),
            "host_name" => () => "tsql_host_name()",
            "user_name" or "suser_sname" or "suser_name" => () => Literal("dbo"),
            "object_id" => () => $"(SELECT id FROM __objects WHERE name = {Literal(StripName(Arg(0)))})",
            "permissions" => () => "1",
            // Every object here is the user's own: none ships with the server.
            "objectproperty" => () => StripName(Arg(1)).Equals("IsMsShipped", StringComparison.OrdinalIgnoreCase) ? "0" : "NULL",
            "reverse" => () => $"tsql_reverse({Arg(0)})",
            "fulltextserviceproperty" => () => "0",
            "serverproperty" => () => StripName(Arg(0)).Equals("InstanceDefaultBackupPath", StringComparison.OrdinalIgnoreCase) ? Literal(s.Server.BackupDir) : Literal(s.Server.Name),
            _ => null
        };
        if (r != null) Add(f, r);
    }

    static string StripName(string lit)
    {
        var v = lit.Trim().Trim('\'').Replace("[", "").Replace("]", "");
        return v.Split('.').Last();
    }

    // A date-shaped literal is rewritten only where it meets a date column or no known column (not in nvarchar data).
    readonly Dictionary<StringLiteral, (string Table, string Column)> literalColumns = new(ReferenceEqualityComparer.Instance);
    readonly List<string> tables = new();

    public override void Visit(StringLiteral l) => Add(l, () => KeepAsText(l) ? "'" + l.Value.Replace("'", "''") + "'" : Literal(l.Value));

    bool KeepAsText(StringLiteral l)
    {
        if (!literalColumns.TryGetValue(l, out var c)) return false;
        var t = c.Table != null ? s.ColumnType(c.Table, c.Column) : tables.Select(x => s.ColumnType(x, c.Column)).FirstOrDefault(x => x != null);
        return t != null && !t.IsDate;
    }

    public void Pair(ScalarExpression a, ScalarExpression b, string table = null)
    {
        if (a is ColumnReferenceExpression { MultiPartIdentifier: not null } c && b is StringLiteral l) literalColumns[l] = (table, c.MultiPartIdentifier.Identifiers.Last().Value);
        else if (b is ColumnReferenceExpression && a is StringLiteral) Pair(b, a, table);
    }

    public override void Visit(NamedTableReference n) => tables.Add(Name(n.SchemaObject));
    public override void Visit(BooleanComparisonExpression b) => Pair(b.FirstExpression, b.SecondExpression);
    public override void Visit(BooleanTernaryExpression b) { Pair(b.FirstExpression, b.SecondExpression); Pair(b.FirstExpression, b.ThirdExpression); }
    public override void Visit(InPredicate p) { foreach (var v in p.Values) Pair(p.Expression, v); }
    public override void Visit(AssignmentSetClause a) { if (a.Column != null) Pair(a.Column, a.NewValue); }

    // ---- SQL Server types of result expressions ----

    public SqlType TypeOf(ScalarExpression e, QuerySpecification q)
    {
        switch (e)
        {
            case ParenthesisExpression p: return TypeOf(p.Expression, q);
            case CastCall c: return SqlType.Parse(TypeText(c.DataType));
            case ConvertCall c: return SqlType.Parse(TypeText(c.DataType));
            // An integer literal above int.MaxValue is typed bigint here, whereas SQL Server types
            // such a constant as decimal (numeric).
            case IntegerLiteral i: return long.TryParse(i.Value, out var v) && v > int.MaxValue ? SqlType.Parse("bigint") : SqlType.Int;
            case NumericLiteral n: { var parts = n.Value.Split('.'); int sc = parts.Length > 1 ? parts[1].Length : 0; return new SqlType { Name = "decimal", Prec = (byte)Math.Max(n.Value.Replace(".", "").Length, sc + 1), Scale = (byte)sc }; }
            // Every string literal is typed nvarchar, even without an N prefix. SQL Server types a
            // plain '...' literal as varchar.
            case StringLiteral l: return new SqlType { Name = "nvarchar", Length = Math.Max(1, l.Value.Length) };
            case VariableReference r: return s.VarType(r.Name);
            case GlobalVariableExpression g: return g.Name.ToUpperInvariant() is "@@SERVERNAME" or "@@VERSION" ? SqlType.Parse("nvarchar(128)") : g.Name.ToUpperInvariant() == "@@IDENTITY" ? SqlType.Parse("numeric(38,0)") : SqlType.Int;
            case ParameterlessCall: return SqlType.Parse("datetime");
            case UnaryExpression u: return TypeOf(u.Expression, q);
            case SearchedCaseExpression sc: return sc.WhenClauses.Select(w => TypeOf(w.ThenExpression, q)).FirstOrDefault(x => x != null) ?? (sc.ElseExpression == null ? null : TypeOf(sc.ElseExpression, q));
            case SimpleCaseExpression sc: return sc.WhenClauses.Select(w => TypeOf(w.ThenExpression, q)).FirstOrDefault(x => x != null) ?? (sc.ElseExpression == null ? null : TypeOf(sc.ElseExpression, q));
            case CoalesceExpression co: return co.Expressions.Select(x => TypeOf(x, q)).FirstOrDefault(x => x != null);
            case NullIfExpression ni: return TypeOf(ni.FirstExpression, q);
            case IIfCall ii: return TypeOf(ii.ThenExpression, q) ?? TypeOf(ii.ElseExpression, q);
            case ScalarSubquery sq when sq.QueryExpression is QuerySpecification qs && qs.SelectElements.Count == 1 && qs.SelectElements[0] is SelectScalarExpression se:
                return TypeOf(se.Expression, qs);
            case ColumnReferenceExpression cr: return ColumnType(cr, q);
            case BinaryExpression b:
                {
                    var l = TypeOf(b.FirstExpression, q); var r = TypeOf(b.SecondExpression, q);
                    if (b.BinaryExpressionType == BinaryExpressionType.Add && (l?.IsString == true || r?.IsString == true) && !(l?.IsDate == true || r?.IsDate == true))
                        return new SqlType { Name = "nvarchar", Length = -1 };
                    if (l == null) return r; if (r == null) return l;
                    if (l.IsDate) return l; if (r.IsDate) return r;
                    int Rank(SqlType t) => t.Name switch { "float" or "real" => 6, "money" => 5, "decimal" or "numeric" => 4, "bigint" => 3, "int" => 2, _ => 1 };
                    return Rank(l) >= Rank(r) ? l : r;
                }
            case FunctionCall f:
                {
                    var n = f.FunctionName.Value.ToLowerInvariant(); var p = f.Parameters;
                    if (f.CallTarget is MultiPartIdentifierCallTarget) return s.FunctionType(f.FunctionName.Value);
                    SqlType A(int i) => p.Count > i ? TypeOf(p[i], q) : null;
                    return n switch
                    {
                        "count" or "len" or "charindex" or "datediff" or "datepart" or "year" or "month" or "day" or "datalength" or "isdate" or "isnumeric" => SqlType.Int,
                        "count_big" => SqlType.Parse("bigint"),
                        "getdate" or "getutcdate" or "sysdatetime" or "dateadd" => SqlType.Parse("datetime"),
                        "scope_identity" or "ident_current" => SqlType.Parse("numeric(38,0)"),
                        "isnull" => A(0) ?? A(1),
                        "max" or "min" or "abs" or "round" or "ceiling" or "floor" => A(0),
                        "sum" => A(0) is SqlType t && t.IsInteger && t.Name != "bigint" ? SqlType.Int : A(0) is SqlType d && d.Name is "decimal" or "numeric" ? new SqlType { Name = "decimal", Prec = 38, Scale = A(0).Scale } : A(0),
                        "avg" => A(0) is SqlType t && t.Name is "decimal" or "numeric" ? new SqlType { Name = "decimal", Prec = 38, Scale = (byte)Math.Max(6, (int)t.Scale) } : A(0),
                        "left" or "right" or "substring" or "upper" or "lower" or "ltrim" or "rtrim" or "replace" or "space" or "replicate" or "db_name" or "host_name" or "newid" => SqlType.Parse("nvarchar(4000)"),
                        _ => null
                    };
                }
            default: return null;
        }
    }

    SqlType ColumnType(ColumnReferenceExpression cr, QuerySpecification q)
    {
        if (cr.MultiPartIdentifier == null) return null;
        var ids = cr.MultiPartIdentifier.Identifiers;
        string col = ids[^1].Value, qual = ids.Count > 1 ? ids[^2].Value : null;
        foreach (var (table, alias) in Tables(q?.FromClause?.TableReferences))
        {
            if (qual != null && !qual.Equals(alias, StringComparison.OrdinalIgnoreCase) && !qual.Equals(table, StringComparison.OrdinalIgnoreCase)) continue;
            var t = s.ColumnType(table, col);
            if (t != null) return t;
        }
        return null;
    }

    public static IEnumerable<(string Table, string Alias)> Tables(IEnumerable<TableReference> refs)
    {
        if (refs == null) yield break;
        foreach (var r in refs)
            switch (r)
            {
                case NamedTableReference n: yield return (Name(n.SchemaObject), n.Alias?.Value); break;
                case JoinTableReference j:
                    foreach (var x in Tables(new[] { j.FirstTableReference, j.SecondTableReference })) yield return x;
                    break;
                case JoinParenthesisTableReference p: foreach (var x in Tables(new[] { p.Join })) yield return x; break;
            }
    }
}
