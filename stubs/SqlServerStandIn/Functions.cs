// Stands in for Microsoft SQL Server: the T-SQL built-in functions that SQLite lacks, registered on each
// connection (string/number "+", CONVERT/CAST, DATEADD, DATEDIFF, DATEPART, LEN, CHARINDEX, RIGHT...).
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

static class Functions
{
    static bool IsNull(object v) => v == null || v is DBNull;

    public static void Register(SqliteConnection c, Session s)
    {
        c.CreateFunction("tsql_db_name", () => s.Database);
        c.CreateFunction("tsql_host_name", () => s.HostName);
        c.CreateFunction("tsql_udf", (object[] a) => s.CallFunction(a[0].ToString(), a[1..]));
        c.CreateFunction("tsql_add", (object a, object b) => Add(a, b));
        c.CreateFunction("tsql_convert", (object type, object v, object style) => Convert(type.ToString(), v, style));
        c.CreateFunction("tsql_dateadd", (string unit, object n, object d) => IsNull(n) || IsNull(d) ? null : Values.DateText(DateAdd(unit, Values.ToDouble(n), Values.ToDate(d))));
        c.CreateFunction("tsql_datediff", (string unit, object a, object b) => IsNull(a) || IsNull(b) ? null : (object)DateDiff(unit, Values.ToDate(a), Values.ToDate(b)));
        c.CreateFunction("tsql_datepart", (string unit, object d) => IsNull(d) ? null : (object)DatePart(unit, Values.ToDate(d)));
        c.CreateFunction("tsql_len", (object v) => IsNull(v) ? null : (object)(long)Values.ToText(v).TrimEnd(' ').Length);
        c.CreateFunction("tsql_right", (object v, object n) => IsNull(v) || IsNull(n) ? null : Right(Values.ToText(v), (int)Values.ToLong(n)));
        c.CreateFunction("tsql_charindex", (object[] a) => IsNull(a[0]) || IsNull(a[1]) ? null : (object)(long)(Values.ToText(a[1]).IndexOf(Values.ToText(a[0]),
            a.Length > 2 && !IsNull(a[2]) ? Math.Max(0, (int)Values.ToLong(a[2]) - 1) : 0, StringComparison.OrdinalIgnoreCase) + 1));
        c.CreateFunction("tsql_reverse", (object v) => IsNull(v) ? null : new string(Values.ToText(v).Reverse().ToArray()));
        // A negative count throws an ArgumentOutOfRangeException from the string constructor here,
        // while SQL Server's SPACE returns NULL.
        c.CreateFunction("tsql_space", (object n) => IsNull(n) ? null : new string(' ', (int)Values.ToLong(n)));
        // A negative count throws from Enumerable.Repeat here, while SQL Server's REPLICATE
        // returns NULL.
        c.CreateFunction("tsql_replicate", (object v, object n) => IsNull(v) || IsNull(n) ? null : string.Concat(Enumerable.Repeat(Values.ToText(v), (int)Values.ToLong(n))));
        c.CreateFunction("tsql_ceiling", (object v) => IsNull(v) ? null : (object)Math.Ceiling(Values.ToDouble(v)));
        c.CreateFunction("tsql_floor", (object v) => IsNull(v) ? null : (object)Math.Floor(Values.ToDouble(v)));
        c.CreateFunction("tsql_newid", () => Guid.NewGuid().ToString().ToUpperInvariant());
        c.CreateFunction("tsql_isdate", (object v) => IsNull(v) ? 0L : v is string t && Values.TryDate(t, out _) ? 1L : 0L);
        // This accepts only what double.TryParse reads, so strings SQL Server's ISNUMERIC counts
        // as numeric, such as a lone currency sign, give 0 here.
        c.CreateFunction("tsql_isnumeric", (object v) => IsNull(v) ? 0L : v is long or double ? 1L : double.TryParse(v.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out _) ? 1L : 0L);
    }

    /// <summary>
    /// A negative length gives an empty string in this stub, while SQL Server's RIGHT raises an
    /// invalid length error.
    /// </summary>
    static string Right(string s, int n) => n >= s.Length ? s : s.Substring(s.Length - Math.Max(0, n));

    static bool IsNumber(object v, out double d)
    {
        d = 0;
        if (v is long l) { d = l; return true; }
        if (v is double x) { d = x; return true; }
        return double.TryParse(v.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
    }

    /// <summary>T-SQL "+": strings concatenate, numbers add, a date plus a number adds days.</summary>
    static object Add(object a, object b)
    {
        if (IsNull(a) || IsNull(b)) return null;
        if (a is string sa && b is string sb) return sa + sb;
        if (a is long la && b is long lb) return la + lb;
        if (a is string da && !IsNumberText(da) && Values.TryDate(da, out var d1) && IsNumber(b, out var nb)) return Values.DateText(d1.AddDays(nb));
        if (b is string db && !IsNumberText(db) && Values.TryDate(db, out var d2) && IsNumber(a, out var na)) return Values.DateText(d2.AddDays(na));
        if (!IsNumber(a, out var x) || !IsNumber(b, out var y))
            throw new SqliteException($"Conversion failed when converting the nvarchar value '{(IsNumber(a, out _) ? b : a)}' to data type int.", 1);
        return (a is long || a is string) && (b is long || b is string) && x % 1 == 0 && y % 1 == 0 ? (object)(long)(x + y) : x + y;
    }

    static bool IsNumberText(string s) => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _);

    /// <summary>CAST / CONVERT to a SQL Server type; style 120 is yyyy-mm-dd hh:mi:ss.</summary>
    public static object Convert(string typeText, object v, object style)
    {
        if (IsNull(v)) return null;
        var t = SqlType.Parse(typeText);
        if (t.IsInteger || t.Name == "bit")
        {
            long r;
            if (v is double d) r = (long)Math.Truncate(d);
            else if (v is string s && t.Name != "bit" && s.Contains('.') && decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var m))
                throw new SqliteException($"Conversion failed when converting the varchar value '{s}' to data type int.", 1);
            else r = Values.ToLong(v);
            return t.Name == "bit" ? (r != 0 ? 1L : 0L) : r;
        }
        if (t.IsDecimal) return (double)Math.Round(Values.ToDecimal(v), t.Name.Contains("money") ? 4 : t.Scale, MidpointRounding.AwayFromZero);
        if (t.Name is "float" or "real") return Values.ToDouble(v);
        if (t.IsDate)
        {
            var d = Values.ToDate(v);
            if (t.Name == "date") d = d.Date;
            return Values.DateText(d);
        }
        if (t.IsString)
        {
            string s;
            if (v is string text && !IsNumberText(text) && System.Text.RegularExpressions.Regex.IsMatch(text, @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}$") && Values.TryDate(text, out var dt))
            {
                int st = IsNull(style) ? 0 : (int)Values.ToLong(style);
                // The fallback formats the day and hour without SQL Server's space padding for its
                // default style, so a date shows as "Jan 5" where SQL Server writes "Jan  5".
                s = st switch
                {
                    120 or 20 => dt.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                    121 or 21 => dt.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
                    101 => dt.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), 103 => dt.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                    104 => dt.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture), 112 => dt.ToString("yyyyMMdd", CultureInfo.InvariantCulture),
                    108 => dt.ToString("HH:mm:ss", CultureInfo.InvariantCulture), 23 => dt.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                    _ => dt.ToString("MMM d yyyy h:mmtt", CultureInfo.InvariantCulture)
                };
            }
            else if (v is double x) s = x.ToString("0.############", CultureInfo.InvariantCulture);
            else s = Values.ToText(v);
            int max = t.Length > 0 ? t.Length : t.Length < 0 || t.Name.EndsWith("text") ? int.MaxValue : 30;
            return s.Length > max ? s[..max] : s;
        }
        if (t.Name == "uniqueidentifier") return Guid.Parse(v.ToString()).ToString().ToUpperInvariant();
        return v;
    }

    /// <summary>
    /// Microsecond, nanosecond and other dateparts SQL Server knows are not listed, so they throw
    /// here.
    /// </summary>
    static string Unit(string u) => u.ToLowerInvariant() switch
    {
        "yy" or "yyyy" or "year" => "y", "qq" or "q" or "quarter" => "q", "mm" or "m" or "month" => "m", "dy" or "y" or "dayofyear" => "dy",
        "dd" or "d" or "day" => "d", "wk" or "ww" or "week" => "w", "dw" or "w" or "weekday" => "dw", "hh" or "hour" => "h", "mi" or "n" or "minute" => "mi",
        "ss" or "s" or "second" => "s", "ms" or "millisecond" => "ms", var x => throw new SqliteException($"'{x}' is not a recognized datepart option.", 1)
    };

    static DateTime DateAdd(string unit, double n, DateTime d) => Unit(unit) switch
    {
        "y" => d.AddYears((int)n), "q" => d.AddMonths(3 * (int)n), "m" => d.AddMonths((int)n), "d" or "dy" or "dw" => d.AddDays((int)n),
        "w" => d.AddDays(7 * (int)n), "h" => d.AddHours((int)n), "mi" => d.AddMinutes((int)n), "s" => d.AddSeconds((int)n), _ => d.AddMilliseconds((int)n)
    };

    /// <summary>DATEDIFF counts boundaries crossed, as SQL Server does.</summary>
    static long DateDiff(string unit, DateTime a, DateTime b) => Unit(unit) switch
    {
        "y" => b.Year - a.Year, "q" => (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3, "m" => (b.Year - a.Year) * 12 + b.Month - a.Month,
        "d" or "dy" or "dw" => (long)(b.Date - a.Date).TotalDays,
        "w" => (long)((b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).TotalDays / 7),
        "h" => (Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour,
        "mi" => (Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute,
        "s" => (Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond,
        _ => (long)(b - a).TotalMilliseconds
    };

    static long Trunc(DateTime d, long unit) => d.Ticks - d.Ticks % unit;

    /// <summary>
    /// The weekday and week parts always treat Sunday as the first day and ignore SET DATEFIRST,
    /// which SQL Server honours.
    /// </summary>
    static long DatePart(string unit, DateTime d) => Unit(unit) switch
    {
        "y" => d.Year, "q" => (d.Month - 1) / 3 + 1, "m" => d.Month, "dy" => d.DayOfYear, "d" => d.Day, "dw" => (int)d.DayOfWeek + 1,
        "w" => (d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1, "h" => d.Hour, "mi" => d.Minute, "s" => d.Second, _ => d.Millisecond
    };
}
