// Stands in for Microsoft SQL Server: TDS packet framing, tokens and type codecs, written from the published
// MS-TDS protocol description for what System.Data.SqlClient sends and reads.
using System.Buffers.Binary;
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>Reads whole messages (packets up to EOM) and writes responses split into packets.</summary>
sealed class TdsStream
{
    readonly Stream s;
    public int PacketSize = 4096;
    public TdsStream(Stream s) { this.s = s; }

    void ReadExact(byte[] b, int n)
    {
        int got = 0;
        while (got < n) { int r = s.Read(b, got, n - got); if (r <= 0) throw new EndOfStreamException(); got += r; }
    }

    /// <summary>Returns the message type, the status of its first packet and its payload, or null at end of stream.</summary>
    public (byte Type, byte Status, byte[] Data)? Read()
    {
        var ms = new MemoryStream(); byte type = 0, first = 0; bool start = true; var h = new byte[8];
        try
        {
            while (true)
            {
                ReadExact(h, 8);
                int len = (h[2] << 8) | h[3];
                var body = new byte[len - 8]; ReadExact(body, body.Length);
                if (start) { type = h[0]; first = h[1]; start = false; }
                ms.Write(body);
                if ((h[1] & 1) != 0) return (type, first, ms.ToArray());
            }
        }
        catch (EndOfStreamException) { return null; }
        catch (IOException) { return null; }
    }

    public void Write(byte type, byte[] data)
    {
        int max = PacketSize - 8, off = 0; byte id = 1;
        do
        {
            int n = Math.Min(max, data.Length - off);
            var p = new byte[n + 8];
            p[0] = type; p[1] = (byte)(off + n >= data.Length ? 1 : 0);
            // Header bytes 4 and 5 stay zero. SQL Server puts the session's SPID there in every
            // packet it sends.
            p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[6] = id++;
            Buffer.BlockCopy(data, off, p, 8, n);
            s.Write(p); off += n;
        } while (off < data.Length);
        s.Flush();
    }
}

/// <summary>A SQL Server column or parameter type: name plus length (characters or bytes), precision and scale.</summary>
sealed class SqlType
{
    public string Name = "int"; public int Length; public byte Prec, Scale;
    public static readonly SqlType Int = new() { Name = "int" };

    public static SqlType Parse(string text)
    {
        if (string.IsNullOrWhiteSpace(text)) return null;
        var t = new SqlType(); text = text.Trim().ToLowerInvariant();
        int p = text.IndexOf('(');
        t.Name = (p < 0 ? text : text[..p]).Trim().Trim('[', ']', '"');
        if (t.Name == "integer") t.Name = "int";
        // Character and binary types without a length always get 30 here. SQL Server uses 30 only
        // in CAST and CONVERT, and 1 in declarations such as DECLARE @v varchar or a column
        // definition.
        if (p >= 0)
        {
            var args = text[(p + 1)..].TrimEnd(')').Split(',');
            if (args[0].Trim() == "max") t.Length = -1;
            else if (int.TryParse(args[0].Trim(), out int a))
            {
                if (t.Name is "decimal" or "numeric") { t.Prec = (byte)a; t.Scale = args.Length > 1 ? byte.Parse(args[1].Trim()) : (byte)0; }
                else t.Length = a;
            }
        }
        else if (t.Name is "decimal" or "numeric") { t.Prec = 18; t.Scale = 0; }
        else if (t.Name is "nvarchar" or "varchar" or "nchar" or "char" or "varbinary" or "binary") t.Length = t.Name.EndsWith("char") ? 30 : 30;
        if (t.Name == "sysname") { t.Name = "nvarchar"; t.Length = 128; }
        return t;
    }

    public bool IsString => Name is "nvarchar" or "varchar" or "nchar" or "char" or "ntext" or "text" or "xml";
    public bool IsDate => Name is "datetime" or "smalldatetime" or "date" or "datetime2";
    public bool IsInteger => Name is "int" or "bigint" or "smallint" or "tinyint";
    public bool IsDecimal => Name is "decimal" or "numeric" or "money" or "smallmoney";

    /// <summary>Bytes a value takes in syscolumns.length.</summary>
    public int StorageLength => Name switch
    {
        "int" or "real" or "smalldatetime" or "smallmoney" => 4, "bigint" or "float" or "datetime" or "money" or "timestamp" => 8,
        "smallint" => 2, "tinyint" or "bit" => 1, "uniqueidentifier" => 16, "ntext" or "text" or "image" => 16,
        "nvarchar" or "nchar" => Length < 0 ? -1 : Length * 2, "varchar" or "char" or "varbinary" or "binary" => Length,
        "decimal" or "numeric" => Prec <= 9 ? 5 : Prec <= 19 ? 9 : Prec <= 28 ? 13 : 17, _ => 8
    };

    public override string ToString() => Name switch
    {
        "decimal" or "numeric" => $"{Name}({Prec},{Scale})",
        "nvarchar" or "varchar" or "nchar" or "char" or "varbinary" or "binary" => $"{Name}({(Length < 0 ? "max" : Length.ToString())})",
        _ => Name
    };
}

/// <summary>Builds a token stream (little-endian, UCS-2 strings).</summary>
sealed class TokenWriter
{
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly DateTime Base = new(1900, 1, 1);
    readonly MemoryStream m = new();
    public byte[] ToArray() => m.ToArray();
    public void B(byte b) => m.WriteByte(b);
    public void U16(int v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, (ushort)v); m.Write(b); }
    public void I32(int v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, v); m.Write(b); }
    public void I64(long v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, v); m.Write(b); }
    public void Bytes(byte[] b) => m.Write(b);
    public void BVarchar(string s) { s ??= ""; B((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVarchar(string s) { s ??= ""; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    static byte[] Token(byte tok, Action<TokenWriter> body)
    {
        var t = new TokenWriter(); body(t); var d = t.ToArray();
        var r = new byte[d.Length + 3]; r[0] = tok; r[1] = (byte)d.Length; r[2] = (byte)(d.Length >> 8);
        Buffer.BlockCopy(d, 0, r, 3, d.Length); return r;
    }

    public void EnvChange(byte type, string newValue, string oldValue) =>
        Bytes(Token(0xE3, t => { t.B(type); t.BVarchar(newValue); t.BVarchar(oldValue); }));

    public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue) =>
        Bytes(Token(0xE3, t => { t.B(type); t.B((byte)newValue.Length); t.Bytes(newValue); t.B((byte)oldValue.Length); t.Bytes(oldValue); }));

    public void LoginAck() => Bytes(Token(0xAD, t =>
    {
        t.B(1); t.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); t.BVarchar("Microsoft SQL Server");
        t.Bytes(new byte[] { 12, 0, 0x0F, 0xA0 });
    }));

    public void Message(bool error, int number, byte cls, string text, string server, int line = 1) =>
        Bytes(Token(error ? (byte)0xAA : (byte)0xAB, t =>
        {
            // The state byte is always 1 and the procedure name is always empty. SQL Server sends
            // the actual state of the error and the name of the procedure it was raised in.
            t.I32(number); t.B(1); t.B(cls); t.UsVarchar(text); t.BVarchar(server); t.BVarchar(""); t.I32(line);
        }));

    public const int More = 1, Error = 2, Count = 0x10, Attn = 0x20;
    public void Done(byte tok, int status, long count, int curCmd = 0) { B(tok); U16(status); U16(curCmd); I64(count); }
    public void ReturnStatus(int v) { B(0x79); I32(v); }

    public void ReturnValue(int ordinal, string name, SqlType t, object v)
    {
        B(0xAC); U16(ordinal); BVarchar(name); B(1); I32(0); U16(0x09); TypeInfo(t); Value(t, v);
    }

    public void ColMetadata(IList<(string Name, SqlType Type)> cols)
    {
        B(0x81); U16(cols.Count);
        foreach (var (name, type) in cols)
        {
            I32(type.Name == "timestamp" ? 0x50 : 0); U16(type.Name == "timestamp" ? 0x08 : 0x09);
            TypeInfo(type); BVarchar(name);
        }
    }

    void TypeInfo(SqlType t)
    {
        switch (t.Name)
        {
            case "int": B(0x26); B(4); break;
            case "bigint": B(0x26); B(8); break;
            case "smallint": B(0x26); B(2); break;
            case "tinyint": B(0x26); B(1); break;
            case "bit": B(0x68); B(1); break;
            case "decimal": case "numeric": B(0x6A); B(17); B(t.Prec == 0 ? (byte)38 : t.Prec); B(t.Scale); break;
            case "money": B(0x6E); B(8); break;
            case "smallmoney": B(0x6E); B(4); break;
            case "float": B(0x6D); B(8); break;
            case "real": B(0x6D); B(4); break;
            // date and datetime2 go out as an 8-byte DATETIMN, so the client reads them as
            // datetime. SQL Server sends them as their own DATE and DATETIME2 types to clients
            // that negotiated TDS 7.3 or later.
            case "datetime": case "date": case "datetime2": B(0x6F); B(8); break;
            case "smalldatetime": B(0x6F); B(4); break;
            case "uniqueidentifier": B(0x24); B(16); break;
            case "timestamp": B(0xAD); U16(8); break;
            case "binary": case "varbinary": case "image":
                B(0xA5); U16(t.Name == "image" || t.Length < 0 || t.Length > 8000 ? 0xFFFF : Math.Max(1, t.Length)); break;
            default:
                // Every other type goes out as NVARCHAR with one fixed collation, including
                // varchar, char, text, ntext, xml and any unknown name. SQL Server sends varchar
                // and char as single-byte types with the column's collation, and xml as its own
                // XML type.
                B(0xE7); U16(IsPlp(t) ? 0xFFFF : Math.Max(1, t.Length) * 2); Bytes(Collation); break;
        }
    }

    static bool IsPlp(SqlType t) => t.Name is "ntext" or "text" or "xml" || t.Length < 0 || t.Length > 4000;

    public void Row(IList<(string Name, SqlType Type)> cols, object[] values)
    {
        B(0xD1);
        for (int i = 0; i < cols.Count; i++) Value(cols[i].Type, values[i]);
    }

    void Value(SqlType t, object v)
    {
        bool nul = v == null || v is DBNull;
        switch (t.Name)
        {
            case "int": case "bigint": case "smallint": case "tinyint":
                if (nul) { B(0); break; }
                long l = Values.ToLong(v);
                if (t.Name == "int") { B(4); I32((int)l); } else if (t.Name == "bigint") { B(8); I64(l); }
                else if (t.Name == "smallint") { B(2); U16((short)l); } else { B(1); B((byte)l); }
                break;
            case "bit": if (nul) B(0); else { B(1); B((byte)(Values.ToLong(v) != 0 ? 1 : 0)); } break;
            case "decimal": case "numeric":
                if (nul) { B(0); break; }
                {
                    decimal d = Math.Round(Values.ToDecimal(v), t.Scale, MidpointRounding.AwayFromZero);
                    var bits = decimal.GetBits(d); int sc = (bits[3] >> 16) & 0xFF;
                    var mant = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
                    mant *= BigInteger.Pow(10, t.Scale - sc);
                    B(17); B((byte)(d < 0 ? 0 : 1));
                    var mb = new byte[16]; var raw = mant.ToByteArray(); Array.Copy(raw, mb, Math.Min(16, raw.Length)); Bytes(mb);
                }
                break;
            case "money": case "smallmoney":
                if (nul) { B(0); break; }
                {
                    long units = (long)Math.Round(Values.ToDecimal(v) * 10000m);
                    if (t.Name == "money") { B(8); I32((int)(units >> 32)); I32((int)units); } else { B(4); I32((int)units); }
                }
                break;
            case "float": if (nul) B(0); else { B(8); I64(BitConverter.DoubleToInt64Bits(Values.ToDouble(v))); } break;
            case "real": if (nul) B(0); else { B(4); I32(BitConverter.SingleToInt32Bits((float)Values.ToDouble(v))); } break;
            case "datetime": case "date": case "datetime2": case "smalldatetime":
                if (nul) { B(0); break; }
                {
                    var dt = Values.ToDate(v);
                    int days = (int)(dt.Date - Base).TotalDays;
                    // The seconds of a smalldatetime are truncated here, because the cast from
                    // TotalMinutes drops the fraction. SQL Server rounds to the nearest minute, so
                    // 10:00:45 becomes 10:01 rather than 10:00.
                    if (t.Name == "smalldatetime") { B(4); U16(days); U16((int)dt.TimeOfDay.TotalMinutes); }
                    else { B(8); I32(days); I32((int)Math.Round(dt.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0))); }
                }
                break;
            case "uniqueidentifier":
                if (nul) B(0); else { B(16); Bytes((v is byte[] gb && gb.Length == 16 ? new Guid(gb) : Guid.Parse(v.ToString())).ToByteArray()); }
                break;
            case "timestamp":
                if (nul) { U16(0xFFFF); break; }
                { U16(8); var b = new byte[8]; BinaryPrimitives.WriteInt64BigEndian(b, Values.ToLong(v)); Bytes(b); }
                break;
            case "binary": case "varbinary": case "image":
                {
                    // A value that is not already a byte array is encoded as UTF-8. SQL Server
                    // converting nvarchar to varbinary gives the UTF-16 bytes instead.
                    byte[] b = nul ? null : v as byte[] ?? Encoding.UTF8.GetBytes(v.ToString());
                    if (t.Name == "image" || t.Length < 0 || t.Length > 8000) Plp(b);
                    else if (b == null) U16(0xFFFF); else { U16(b.Length); Bytes(b); }
                }
                break;
            default:
                {
                    byte[] b = nul ? null : Encoding.Unicode.GetBytes(Values.ToText(v));
                    if (IsPlp(t)) Plp(b); else if (b == null) U16(0xFFFF); else { U16(b.Length); Bytes(b); }
                }
                break;
        }
    }

    void Plp(byte[] b)
    {
        if (b == null) { I64(-1); return; }
        I64(b.Length); if (b.Length > 0) { I32(b.Length); Bytes(b); } I32(0);
    }
}

/// <summary>Reads the fields of a client message.</summary>
sealed class TdsReader
{
    readonly byte[] d; public int Pos;
    public TdsReader(byte[] d, int pos = 0) { this.d = d; Pos = pos; }
    public bool Eof => Pos >= d.Length;
    public byte B() => d[Pos++];
    public int U16() { int v = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(Pos)); Pos += 2; return v; }
    public int I32() { int v = BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(Pos)); Pos += 4; return v; }
    public long I64() { long v = BinaryPrimitives.ReadInt64LittleEndian(d.AsSpan(Pos)); Pos += 8; return v; }
    public byte[] Bytes(int n) { var r = d.AsSpan(Pos, n).ToArray(); Pos += n; return r; }
    public string Ucs2(int chars) { var s = Encoding.Unicode.GetString(d, Pos, chars * 2); Pos += chars * 2; return s; }
    public string BVarchar() => Ucs2(B());
    public string UsVarchar() => Ucs2(U16());
    public void SkipAllHeaders() { if (d.Length - Pos >= 4) { int n = BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(Pos)); if (n >= 4 && n <= d.Length - Pos) Pos += n; } }

    /// <summary>Reads one RPC parameter's TYPE_INFO and value (MS-TDS 2.2.5.4, 2.2.5.5).</summary>
    public (SqlType Type, object Value) Param()
    {
        byte tok = B();
        switch (tok)
        {
            case 0x30: return (new() { Name = "tinyint" }, (long)B());
            case 0x34: return (new() { Name = "smallint" }, (long)(short)U16());
            case 0x38: return (new() { Name = "int" }, (long)I32());
            case 0x7F: return (new() { Name = "bigint" }, I64());
            case 0x32: return (new() { Name = "bit" }, (long)B());
            case 0x3E: return (new() { Name = "float" }, BitConverter.Int64BitsToDouble(I64()));
            case 0x3B: return (new() { Name = "real" }, (double)BitConverter.Int32BitsToSingle(I32()));
            case 0x3D: return (new() { Name = "datetime" }, DateTime8());
            case 0x3A: return (new() { Name = "smalldatetime" }, DateTime4());
            case 0x3C: return (new() { Name = "money" }, Money8());
            case 0x7A: return (new() { Name = "smallmoney" }, I32() / 10000m);
            case 0x26:
                {
                    int max = B(), n = B();
                    var t = new SqlType { Name = max == 1 ? "tinyint" : max == 2 ? "smallint" : max == 8 ? "bigint" : "int" };
                    object v = n switch { 0 => null, 1 => (long)B(), 2 => (long)(short)U16(), 4 => (long)I32(), _ => I64() };
                    return (t, v);
                }
            case 0x68: { B(); int n = B(); return (new() { Name = "bit" }, n == 0 ? null : (long)B()); }
            case 0x6D: { B(); int n = B(); return (new() { Name = n == 4 ? "real" : "float" }, n == 0 ? null : n == 4 ? (double)BitConverter.Int32BitsToSingle(I32()) : BitConverter.Int64BitsToDouble(I64())); }
            case 0x6E: { int max = B(), n = B(); return (new() { Name = max == 4 ? "smallmoney" : "money" }, n == 0 ? null : n == 4 ? I32() / 10000m : Money8()); }
            case 0x6F: { int max = B(), n = B(); return (new() { Name = max == 4 ? "smalldatetime" : "datetime" }, n == 0 ? null : n == 4 ? DateTime4() : DateTime8()); }
            case 0x24: { B(); int n = B(); return (new() { Name = "uniqueidentifier" }, n == 0 ? null : new Guid(Bytes(16)).ToString().ToUpperInvariant()); }
            case 0x6A: case 0x6C:
                {
                    B(); byte prec = B(), scale = B(); int n = B();
                    var t = new SqlType { Name = "decimal", Prec = prec, Scale = scale };
                    if (n == 0) return (t, null);
                    bool pos = B() == 1; var mag = Bytes(n - 1);
                    var bi = new BigInteger(mag, isUnsigned: true);
                    decimal v = (decimal)bi / (decimal)Math.Pow(10, scale);
                    return (t, pos ? v : -v);
                }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                {
                    // The five collation bytes are read past and ignored. Below, single-byte
                    // varchar and char values are always decoded as Latin-1, where SQL Server uses
                    // the code page of the sent collation.
                    int max = U16(); Bytes(5);
                    bool uni = tok is 0xE7 or 0xEF;
                    var t = new SqlType { Name = (uni ? "n" : "") + (tok is 0xEF or 0xAF ? "char" : "varchar"), Length = max == 0xFFFF ? -1 : uni ? max / 2 : max };
                    byte[] b = max == 0xFFFF ? PlpBytes() : VarBytes16();
                    return (t, b == null ? null : uni ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b));
                }
            case 0xA5: case 0xAD:
                {
                    int max = U16();
                    var t = new SqlType { Name = tok == 0xAD ? "binary" : "varbinary", Length = max == 0xFFFF ? -1 : max };
                    return (t, max == 0xFFFF ? PlpBytes() : VarBytes16());
                }
            case 0x23: case 0x63: case 0x22:
                {
                    I32(); if (tok != 0x22) Bytes(5);
                    int n = I32(); byte[] b = n == -1 ? null : Bytes(n);
                    var t = new SqlType { Name = tok == 0x23 ? "text" : tok == 0x63 ? "ntext" : "image" };
                    return (t, b == null ? null : tok == 0x63 ? Encoding.Unicode.GetString(b) : tok == 0x23 ? Encoding.Latin1.GetString(b) : b);
                }
            case 0x28: { int n = B(); if (n == 0) return (new() { Name = "date" }, null); var b = Bytes(3); return (new() { Name = "date" }, new DateTime(1, 1, 1).AddDays(b[0] | b[1] << 8 | b[2] << 16)); }
            case 0x2A:
                {
                    int scale = B(), n = B(); if (n == 0) return (new() { Name = "datetime2" }, null);
                    var tb = Bytes(n - 3); long ticks = 0; for (int i = tb.Length - 1; i >= 0; i--) ticks = ticks << 8 | tb[i];
                    var db = Bytes(3);
                    var dt = new DateTime(1, 1, 1).AddDays(db[0] | db[1] << 8 | db[2] << 16).AddTicks(ticks * (long)Math.Pow(10, 7 - scale));
                    return (new() { Name = "datetime2" }, dt);
                }
            // Types with no case above throw here, among them time, datetimeoffset, sql_variant,
            // xml and table-valued parameters. SQL Server accepts these as RPC parameters.
            default: throw new NotSupportedException($"Parameter type 0x{tok:X2} is not supported by the stand-in.");
        }
    }

    byte[] VarBytes16() { int n = U16(); return n == 0xFFFF ? null : Bytes(n); }

    byte[] PlpBytes()
    {
        long total = I64(); if (total == -1) return null;
        var ms = new MemoryStream();
        while (true) { int n = I32(); if (n == 0) break; ms.Write(Bytes(n)); }
        return ms.ToArray();
    }

    DateTime DateTime8() { int days = I32(); uint ticks = (uint)I32(); return new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(ticks * (TimeSpan.TicksPerSecond / 300.0))); }
    DateTime DateTime4() { int days = U16(), mins = U16(); return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }
    decimal Money8() { long hi = I32(); long lo = (uint)I32(); return ((hi << 32) | lo) / 10000m; }
}

/// <summary>Conversions between stored SQLite values and SQL Server values.</summary>
static class Values
{
    public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
    static readonly string[] Formats =
    {
        "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-M-d", "yyyy-M-d H:m:s", "yyyy-M-d H:m:s.FFFFFFF", "yyyy-M-d H:m",
        "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "M/d/yyyy", "M/d/yyyy H:m:s", "M/d/yyyy h:m:s tt", "M/d/yyyy H:m", "M/d/yyyy h:m tt",
        "M/d/yyyy H:m:s.FFF", "MMM d yyyy h:mmtt", "MMM d yyyy", "d.M.yyyy", "d.M.yyyy H:m:s"
    };

    /// <summary>
    /// Only this fixed list of invariant-culture formats is tried, so both M/d/yyyy and d.M.yyyy
    /// are always accepted. In SQL Server, how an ambiguous date string is read depends on the
    /// session's SET DATEFORMAT and language settings.
    /// </summary>
    public static bool TryDate(string s, out DateTime d) =>
        DateTime.TryParseExact(s.Trim(), Formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d);

    public static DateTime ToDate(object v) => v switch
    {
        DateTime d => d,
        long l => new DateTime(1900, 1, 1).AddDays(l),
        double x => new DateTime(1900, 1, 1).AddDays(x),
        _ => TryDate(v.ToString(), out var d) ? d : throw new FormatException("Conversion failed when converting date and/or time from character string.")
    };

    public static string DateText(DateTime d) => d.ToString(DateFormat, CultureInfo.InvariantCulture);

    public static long ToLong(object v) => v switch
    {
        long l => l, int i => i, double d => (long)d, decimal m => (long)m, bool b => b ? 1 : 0, string { Length: 0 } => 0,
        string s => s.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1 : s.Equals("false", StringComparison.OrdinalIgnoreCase) ? 0 :
            long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var r) ? r :
            throw new FormatException($"Conversion failed when converting the nvarchar value '{s}' to data type int."),
        _ => Convert.ToInt64(v, CultureInfo.InvariantCulture)
    };

    public static decimal ToDecimal(object v) => v switch
    {
        long l => l, double d => (decimal)d, decimal m => m,
        string s => decimal.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture),
        _ => Convert.ToDecimal(v, CultureInfo.InvariantCulture)
    };

    public static double ToDouble(object v) => v is string s ? double.Parse(s.Trim(), CultureInfo.InvariantCulture) : Convert.ToDouble(v, CultureInfo.InvariantCulture);

    public static string ToText(object v) => v switch
    {
        double d => d.ToString("R", CultureInfo.InvariantCulture), byte[] b => Convert.ToHexString(b), DateTime d => DateText(d),
        _ => Convert.ToString(v, CultureInfo.InvariantCulture)
    };

    /// <summary>Value as bound to SQLite: dates as text, decimals as doubles, bits as integers.</summary>
    public static object ToStore(object v) => v switch
    {
        null => DBNull.Value, DateTime d => DateText(d), decimal m => (double)m, bool b => b ? 1L : 0L, Guid g => g.ToString().ToUpperInvariant(),
        int i => (long)i, _ => v
    };
}
