// Part of the Microsoft SQL Server stand-in (tests and the example): the TDS tokens it writes and the
// RPC parameters it reads, with the SQL Server types that SqlClient maps to .NET types.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

// A TDS type: the type byte, its length and, for decimals, precision and scale.
class TdsType
{
    public byte Tds, Prec, Scale;
    public int Len;
    public byte[] Collation;
    static readonly byte[] Latin1General = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // SQL_Latin1_General_CP1_CI_AS

    public static TdsType Int(int len) => new() { Tds = 0x26, Len = len };
    /// <summary>
    /// String is an NVARCHAR(MAX)-style type sent in PLP form for every text column, unlike SQL
    /// Server, which reports each column's declared type and length, such as VARCHAR(50).
    /// </summary>
    public static readonly TdsType Bit = new() { Tds = 0x68, Len = 1 }, DateTime = new() { Tds = 0x6F, Len = 8 },
        Float = new() { Tds = 0x6D, Len = 8 }, Real = new() { Tds = 0x6D, Len = 4 },
        String = new() { Tds = 0xE7, Len = 0xFFFF, Collation = Latin1General }, Binary = new() { Tds = 0xA5, Len = 0xFFFF };
    /// <summary>
    /// Precision is always 38 and only the scale follows the declaration, whereas SQL Server
    /// reports the column's declared precision too.
    /// </summary>
    public static TdsType Decimal(int scale) => new() { Tds = 0x6A, Len = 17, Prec = 38, Scale = (byte)scale };

    // The type SQL Server would give a column: from the declared type of the table or view column,
    // else from the values (integers that fit -> INT, as COUNT(*) gives).
    public static TdsType Of(string decl, IEnumerable<object> values)
    {
        var m = Regex.Match(decl ?? "", @"^\s*(\w+)(?:\s*\(\s*\d+\s*(?:,\s*(\d+)\s*)?\))?");
        switch (m.Groups[1].Value.ToUpperInvariant())
        {
            case "INT": return Int(4);
            case "SMALLINT": return Int(2);
            case "TINYINT": return Int(1);
            case "BIGINT": return Int(8);
            case "BIT": return Bit;
            // DATE, DATETIME2 and SMALLDATETIME columns all go out as the 8-byte DATETIME type,
            // whereas SQL Server sends each as its own TDS type.
            case "DATETIME": case "DATETIME2": case "SMALLDATETIME": case "DATE": return DateTime;
            case "DECIMAL": case "NUMERIC": return Decimal(m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0);
            case "MONEY": case "SMALLMONEY": return Decimal(4);
            case "FLOAT": case "DOUBLE": return Float;
            case "REAL": return Real;
            // UNIQUEIDENTIFIER columns come back as text, not as the GUID type SQL Server sends,
            // so readers get a string rather than a Guid.
            case "CHAR": case "VARCHAR": case "NCHAR": case "NVARCHAR": case "TEXT": case "NTEXT": case "UNIQUEIDENTIFIER": return String;
            case "VARBINARY": case "BINARY": case "IMAGE": case "BLOB": return Binary;
        }
        var v = values.Where(x => x != null).ToList();
        if (v.Count > 0 && v.All(x => x is long)) return v.All(x => (long)x >= int.MinValue && (long)x <= int.MaxValue) ? Int(4) : Int(8);
        if (v.Count > 0 && v.All(x => x is long || x is double)) return Float;
        if (v.Count > 0 && v.All(x => x is string s && Regex.IsMatch(s, @"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3}$"))) return DateTime;
        if (v.Count > 0 && v.All(x => x is byte[])) return Binary;
        return String;
    }
}

// An RPC parameter as SqlClient sends it.
class TdsParam
{
    public string Name;
    public bool Output;
    public TdsType Type;
    public object Value;

    public static TdsParam Read(BinaryReader r)
    {
        var p = new TdsParam { Name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2)) };
        p.Output = (r.ReadByte() & 1) != 0;
        var t = p.Type = new TdsType { Tds = r.ReadByte() };
        switch (t.Tds)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: t.Len = r.ReadByte(); break;
            case 0x6A: case 0x6C: t.Len = r.ReadByte(); t.Prec = r.ReadByte(); t.Scale = r.ReadByte(); break;
            case 0x28: break;
            case 0x29: case 0x2A: case 0x2B: t.Scale = r.ReadByte(); break;
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: t.Len = r.ReadUInt16(); t.Collation = r.ReadBytes(5); break;
            case 0xA5: case 0xAD: t.Len = r.ReadUInt16(); break;
            default: throw new SqlError("The SQL Server stand-in reads no parameter of TDS type 0x" + t.Tds.ToString("X2"));
        }
        p.Value = ReadValue(r, t);
        return p;
    }

    static object ReadValue(BinaryReader r, TdsType t)
    {
        if (t.Len == 0xFFFF)                                                    // PLP: varchar(max) and the like
        {
            ulong total = r.ReadUInt64();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            for (uint n; (n = r.ReadUInt32()) != 0;) ms.Write(r.ReadBytes((int)n));
            return Bytes(t, ms.ToArray());
        }
        if (t.Tds >= 0xA5)
        {
            ushort n = r.ReadUInt16();
            return n == 0xFFFF ? null : Bytes(t, r.ReadBytes(n));
        }
        int len = r.ReadByte();
        if (len == 0) return null;
        var b = r.ReadBytes(len);
        switch (t.Tds)
        {
            case 0x26: return len == 1 ? b[0] : len == 2 ? BitConverter.ToInt16(b) : len == 4 ? BitConverter.ToInt32(b) : BitConverter.ToInt64(b);
            case 0x68: return b[0] != 0;
            case 0x6D: return len == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
            case 0x6E: return (len == 4 ? BitConverter.ToInt32(b) : ((long)BitConverter.ToInt32(b) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m;
            case 0x6F:
                return len == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2))
                    : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) * 10 / 3.0));
            case 0x24: return new Guid(b);
            case 0x6A: case 0x6C:
                var bits = new int[4];
                for (int i = 0; i < 3 && 1 + 4 * i < len; i++) bits[i] = BitConverter.ToInt32(b, 1 + 4 * i);
                return new decimal(bits[0], bits[1], bits[2], b[0] == 0, t.Scale);
            case 0x28: return new DateTime(Days(b, 0) * TimeSpan.TicksPerDay);
            case 0x2A:
                int tl = len - 3;
                long units = 0;
                for (int i = tl - 1; i >= 0; i--) units = (units << 8) | b[i];
                return new DateTime(Days(b, tl) * TimeSpan.TicksPerDay + units * (long)Math.Pow(10, 7 - t.Scale));
            // TIME and DATETIMEOFFSET parameters, whose type headers are read in Read, give null
            // here, while SQL Server receives their values.
            default: return null;
        }
    }

    static long Days(byte[] b, int o) => b[o] | (b[o + 1] << 8) | (b[o + 2] << 16);

    static object Bytes(TdsType t, byte[] b) => t.Tds switch
    {
        0xE7 or 0xEF => Encoding.Unicode.GetString(b),
        0xA7 or 0xAF => Encoding.Latin1.GetString(b),
        _ => b,
    };
}

// The tokens of one response.
class TdsWriter
{
    readonly MemoryStream ms = new();
    readonly BinaryWriter w;

    public TdsWriter() { w = new BinaryWriter(ms); }
    public long Length { get => ms.Length; set { ms.SetLength(value); ms.Position = value; } }
    public byte[] ToArray() => ms.ToArray();
    public void Bytes(byte[] b) => w.Write(b);

    void BVarChar(string s) { w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

    public void EnvChange(byte type, string value, string old)
    {
        w.Write((byte)0xE3);
        w.Write((ushort)(3 + 2 * (value.Length + old.Length)));
        w.Write(type);
        BVarChar(value);
        BVarChar(old);
    }

    public void EnvCollation()
    {
        w.Write((byte)0xE3);
        w.Write((ushort)8);
        w.Write((byte)7);
        w.Write((byte)5);
        w.Write(TdsType.String.Collation);
        w.Write((byte)0);
    }

    public void LoginAck()
    {
        const string name = "Microsoft SQL Server";
        w.Write((byte)0xAD);
        w.Write((ushort)(1 + 4 + 1 + 2 * name.Length + 4));
        w.Write((byte)1);
        w.Write(new byte[] { 0x74, 0, 0, 0x04 });                              // TDS 7.4
        BVarChar(name);
        w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
    }

    public void Done(byte token, ushort status, ushort command, long count)
    {
        w.Write(token);
        w.Write(status);
        w.Write(command);
        w.Write((ulong)count);
    }

    public void Error(int number, string message, byte severity)
    {
        const string server = "standin";
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + 2 * message.Length + 1 + 2 * server.Length + 1 + 4));
        w.Write(number);
        w.Write((byte)1);
        w.Write(severity);
        w.Write((ushort)message.Length);
        w.Write(Encoding.Unicode.GetBytes(message));
        BVarChar(server);
        // The procedure name is left empty and the line number is always 1, whereas SQL Server
        // reports the procedure and line where the error was raised.
        w.Write((byte)0);
        w.Write(1);
    }

    public void ReturnStatus(int value)
    {
        w.Write((byte)0x79);
        w.Write(value);
    }

    public void ReturnValue(int ordinal, TdsParam p, object value)
    {
        w.Write((byte)0xAC);
        w.Write((ushort)ordinal);
        BVarChar(p.Name);
        w.Write((byte)1);
        w.Write(0u);
        w.Write((ushort)1);
        TypeInfo(p.Type);
        Value(p.Type, value);
    }

    // COLMETADATA and one ROW per row.
    public void Rows(Result r)
    {
        var types = r.Names.Select((n, i) => TdsType.Of(r.Decls[i], r.Rows.Select(row => row[i]))).ToList();
        w.Write((byte)0x81);
        w.Write((ushort)types.Count);
        for (int i = 0; i < types.Count; i++)
        {
            w.Write(0u);
            // Every column is flagged nullable, with no identity or updatable flags, unlike SQL
            // Server, which sets these flags per column.
            w.Write((ushort)1);                                                 // nullable
            TypeInfo(types[i]);
            BVarChar(r.Names[i]);
        }
        foreach (var row in r.Rows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < types.Count; i++) Value(types[i], row[i]);
        }
    }

    void TypeInfo(TdsType t)
    {
        w.Write(t.Tds);
        switch (t.Tds)
        {
            case 0x6A: case 0x6C: w.Write((byte)t.Len); w.Write(t.Prec); w.Write(t.Scale); break;
            case 0x28: break;
            case 0x29: case 0x2A: case 0x2B: w.Write(t.Scale); break;
            case >= 0xA5: w.Write((ushort)t.Len); if (t.Collation != null) w.Write(t.Collation); break;
            default: w.Write((byte)t.Len); break;
        }
    }

    void Value(TdsType t, object v)
    {
        if (t.Len == 0xFFFF)
        {
            if (v == null) { w.Write(ulong.MaxValue); return; }
            var b = Data(t, v);
            w.Write((ulong)b.Length);
            if (b.Length > 0) { w.Write((uint)b.Length); w.Write(b); }
            w.Write(0u);
            return;
        }
        if (t.Tds >= 0xA5)
        {
            if (v == null) { w.Write((ushort)0xFFFF); return; }
            var b = Data(t, v);
            w.Write((ushort)b.Length);
            w.Write(b);
            return;
        }
        // Text that does not parse as a date is sent as NULL for a DATETIME column, where SQL
        // Server would fail the conversion with an error.
        if (v == null || t.Tds == 0x6F && TSql.Date(v) == null) { w.Write((byte)0); return; }
        var c = CultureInfo.InvariantCulture;
        switch (t.Tds)
        {
            case 0x26:
                long n = v is string s ? long.Parse(s, c) : Convert.ToInt64(v, c);
                w.Write((byte)t.Len);
                w.Write(BitConverter.GetBytes(n), 0, t.Len);
                break;
            case 0x68:
                w.Write((byte)1);
                w.Write((byte)(v is string bs ? (bs.Equals("true", StringComparison.OrdinalIgnoreCase) || bs == "1" ? 1 : 0) : Convert.ToDouble(v, c) != 0 ? 1 : 0));
                break;
            case 0x6D:
                double x = v is string fs ? double.Parse(fs, c) : Convert.ToDouble(v, c);
                w.Write((byte)t.Len);
                if (t.Len == 4) w.Write((float)x); else w.Write(x);
                break;
            case 0x6F:
                var d = TSql.Date(v).Value;
                long ticks = (long)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3);
                int days = (d.Date - new DateTime(1900, 1, 1)).Days;
                if (ticks >= 300L * 86400) { ticks = 0; days++; }
                w.Write((byte)8);
                w.Write(days);
                w.Write((uint)ticks);
                break;
            case 0x28:
                int dd = (int)(TSql.Date(v).Value.Ticks / TimeSpan.TicksPerDay);
                w.Write((byte)3);
                w.Write(new[] { (byte)dd, (byte)(dd >> 8), (byte)(dd >> 16) });
                break;
            case 0x6A: case 0x6C:
                decimal m = Math.Round(v is string ms ? decimal.Parse(ms, NumberStyles.Float, c) : Convert.ToDecimal(v, c), t.Scale);
                var bits = decimal.GetBits(decimal.Truncate(Math.Abs(m) * (decimal)Math.Pow(10, t.Scale)));
                w.Write((byte)17);
                w.Write((byte)(m < 0 ? 0 : 1));
                w.Write(bits[0]); w.Write(bits[1]); w.Write(bits[2]); w.Write(0);
                break;
            default:
                w.Write((byte)0);
                break;
        }
    }

    static byte[] Data(TdsType t, object v)
    {
        if (v is byte[] b) return b;
        string s = v is double x ? x.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);
        return t.Tds == 0xA7 || t.Tds == 0xAF ? Encoding.Latin1.GetBytes(s) : t.Tds >= 0xE7 ? Encoding.Unicode.GetBytes(s) : Encoding.UTF8.GetBytes(s);
    }
}
