// Stand-in for Microsoft SQL Server (TDS server over PostgreSQL) for this project:
// TDS 7.4 tokens and data types (writing results, reading RPC parameters).
using System.Globalization;
using System.Numerics;
using System.Text;

class Col
{
    public string Name = "";
    public byte T;          // TDS type
    public int Len;         // length byte / max length (0xFFFF = PLP max)
    public byte Prec, Scale;
    public bool Plp => Len == 0xFFFF && T is 0xE7 or 0xA7 or 0xA5 or 0xEF or 0xAF or 0xAD || T == 0xF1;
    public bool Wide => T is 0xE7 or 0xEF or 0x63 or 0xF1;
}

class W
{
    public readonly MemoryStream M = new();
    /// <summary>
    /// Every character column and the collation change are sent with this one collation, whereas
    /// SQL Server sends each column's own collation.
    /// </summary>
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };  // SQL_Latin1_General_CP1_CI_AS
    static readonly DateTime D1900 = new(1900, 1, 1);
    public void B(int b) => M.WriteByte((byte)b);
    public void U16(int v) { B(v); B(v >> 8); }
    public void I32(int v) { U16(v); U16(v >> 16); }
    public void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
    public void Bytes(byte[] b) => M.Write(b);
    public static byte[] U(string s) => Encoding.Unicode.GetBytes(s);
    public void BVar(string s) { B(s.Length); Bytes(U(s)); }
    public void UsVar(string s) { U16(s.Length); Bytes(U(s)); }

    public void Done(int token, int status, int cmd, long rows) { B(token); U16(status); U16(cmd); I64(rows); }

    public void Error(int number, string msg, int line, byte cls = 16, int token = 0xAA)
    {
        var body = new W();
        // The state is always 1, the server name is always "localhost" and the procedure name is
        // always empty, whereas SQL Server reports the real state, its own server name and the
        // procedure that raised the error.
        body.I32(number); body.B(1); body.B(cls); body.UsVar(msg); body.BVar("localhost"); body.BVar(""); body.I32(line);
        B(token); U16((int)body.M.Length); Bytes(body.M.ToArray());
    }

    public void Env(int type, string nv, string ov)
    {
        B(0xE3); U16(3 + 2 * (nv.Length + ov.Length)); B(type); BVar(nv); BVar(ov);
    }

    public void EnvBytes(int type, byte[] nv, byte[] ov)
    {
        B(0xE3); U16(3 + nv.Length + ov.Length); B(type); B(nv.Length); Bytes(nv); B(ov.Length); Bytes(ov);
    }

    public void EnvCollation() => EnvBytes(7, Collation, Array.Empty<byte>());

    public void LoginAck()
    {
        var name = "Microsoft SQL Server";
        // The product name and version bytes written here are fixed, unlike SQL Server, which
        // acknowledges a login with its own build version.
        B(0xAD); U16(1 + 4 + 1 + 2 * name.Length + 4); B(1);
        B(0x74); B(0); B(0); B(4);
        BVar(name); B(16); B(0); B(0); B(0);
    }

    public void TypeInfo(Col c)
    {
        B(c.T);
        switch (c.T)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: B(c.Len); break;
            case 0x6A: case 0x6C: B(c.Len); B(c.Prec); B(c.Scale); break;
            case 0x29: case 0x2A: case 0x2B: B(c.Scale); break;
            case 0xE7: case 0xA7: case 0xEF: case 0xAF: U16(c.Len); Bytes(Collation); break;
            case 0xA5: case 0xAD: U16(c.Len); break;
        }
    }

    public void ColMetadata(List<Col> cols)
    {
        B(0x81); U16(cols.Count);
        foreach (var c in cols) { I32(0); U16(0x0009); TypeInfo(c); BVar(c.Name); }  // flags: nullable, updateable unknown
    }

    public void Row(List<Col> cols, object[] vals)
    {
        B(0xD1);
        for (int i = 0; i < cols.Count; i++) Value(cols[i], vals[i]);
    }

    public void ReturnValue(int ordinal, string name, Col c, object v)
    {
        // Status is always 1, and user type and flags are always 0, so a function's return value
        // is marked like an output parameter, unlike SQL Server, which gives it its own status.
        B(0xAC); U16(ordinal); BVar(name); B(1); I32(0); U16(0); TypeInfo(c); Value(c, v);
    }

    void Plp(byte[] b)
    {
        if (b == null) { I64(-1); return; }
        I64(b.Length);
        if (b.Length > 0) { I32(b.Length); Bytes(b); }
        I32(0);
    }

    public void Value(Col c, object v)
    {
        if (v is DBNull) v = null;
        switch (c.T)
        {
            case 0x26:
                if (v == null) { B(0); return; }
                B(c.Len);
                if (c.Len == 1) B(Convert.ToByte(v)); else if (c.Len == 2) U16(Convert.ToInt16(v));
                else if (c.Len == 4) I32(Convert.ToInt32(v)); else I64(Convert.ToInt64(v));
                return;
            case 0x68: if (v == null) B(0); else { B(1); B(Convert.ToBoolean(v) ? 1 : 0); } return;
            case 0x6D:
                if (v == null) { B(0); return; }
                B(c.Len);
                if (c.Len == 4) I32(BitConverter.SingleToInt32Bits(Convert.ToSingle(v))); else I64(BitConverter.DoubleToInt64Bits(Convert.ToDouble(v)));
                return;
            case 0x6E:
                if (v == null) { B(0); return; }
                var mv = (long)(Convert.ToDecimal(v) * 10000m); B(8); I32((int)(mv >> 32)); I32((int)mv);
                return;
            case 0x6A: case 0x6C: Dec(c, v == null ? null : Convert.ToDecimal(v)); return;
            case 0x6F:
                if (v == null) { B(0); return; }
                var d = ToDateTime(v);
                int days = (d.Date - D1900).Days; long ticks = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                if (ticks >= 25920000) { days++; ticks = 0; }
                B(8); I32(days); I32((int)ticks);
                return;
            case 0x28:
                if (v == null) { B(0); return; }
                B(3); Int3((ToDateTime(v).Date - DateTime.MinValue).Days);
                return;
            case 0x29:
                if (v == null) { B(0); return; }
                long t = v is TimeSpan ts ? ts.Ticks : v is TimeOnly to ? to.Ticks : ToDateTime(v).TimeOfDay.Ticks;
                B(5); I32((int)t); B((int)(t >> 32));
                return;
            case 0x2A:
                if (v == null) { B(0); return; }
                var dt = ToDateTime(v); long tt = dt.TimeOfDay.Ticks;
                B(8); I32((int)tt); B((int)(tt >> 32)); Int3((dt.Date - DateTime.MinValue).Days);
                return;
            case 0x24: if (v == null) B(0); else { B(16); Bytes(v is Guid g ? g.ToByteArray() : Guid.Parse(v.ToString()).ToByteArray()); } return;
            case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                {
                    var b = v == null ? null : c.Wide ? U(AsString(v)) : Encoding.Latin1.GetBytes(AsString(v));
                    if (c.Plp) Plp(b); else if (b == null) U16(0xFFFF); else { U16(b.Length); Bytes(b); }
                    return;
                }
            case 0xA5: case 0xAD:
                {
                    var b = v == null ? null : v as byte[] ?? Encoding.UTF8.GetBytes(AsString(v));
                    if (c.Plp) Plp(b); else if (b == null) U16(0xFFFF); else { U16(b.Length); Bytes(b); }
                    return;
                }
            default: throw new InvalidOperationException("type " + c.T);
        }
    }

    void Int3(int v) { B(v); B(v >> 8); B(v >> 16); }

    void Dec(Col c, decimal? v)
    {
        if (v == null) { B(0); return; }
        var d = Math.Round(v.Value, Math.Min((int)c.Scale, 28));
        var bits = decimal.GetBits(d); int sc = (bits[3] >> 16) & 0xFF;
        var m = new BigInteger((uint)bits[0]) | new BigInteger((uint)bits[1]) << 32 | new BigInteger((uint)bits[2]) << 64;
        m *= BigInteger.Pow(10, c.Scale - sc);
        var mb = m.ToByteArray(true, false);
        B(c.Len); B(d < 0 ? 0 : 1);
        for (int i = 0; i < c.Len - 1; i++) B(i < mb.Length ? mb[i] : 0);
    }

    public static DateTime ToDateTime(object v) => v switch
    {
        DateTime d => d.Kind == DateTimeKind.Utc ? d.ToLocalTime() : d,
        DateOnly o => o.ToDateTime(TimeOnly.MinValue),
        DateTimeOffset o => o.LocalDateTime,
        string s => DateTime.Parse(s, CultureInfo.InvariantCulture),
        _ => Convert.ToDateTime(v)
    };

    public static string AsString(object v) => v switch
    {
        string s => s,
        DateTime d => d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
        bool b => b ? "1" : "0",
        byte[] b => Convert.ToHexString(b),
        Array a => string.Join(",", a.Cast<object>()),
        _ => Convert.ToString(v, CultureInfo.InvariantCulture)
    };
}

// Reads what clients send: LOGIN7, SQL batch text, RPC parameters.
class Rd
{
    readonly byte[] b; public int P;
    public Rd(byte[] data, int pos = 0) { b = data; P = pos; }
    public bool End => P >= b.Length;
    public byte B() => b[P++];
    public int U16() { int v = b[P] | b[P + 1] << 8; P += 2; return v; }
    public int I32() { int v = BitConverter.ToInt32(b, P); P += 4; return v; }
    public long I64() { long v = BitConverter.ToInt64(b, P); P += 8; return v; }
    public byte[] Bytes(int n) { var r = b.AsSpan(P, n).ToArray(); P += n; return r; }
    public string Str(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
    public string BVar() => Str(B());
    public void SkipAllHeaders() { if (b.Length >= 4) P += BitConverter.ToInt32(b, 0); }

    byte[] Plp()
    {
        ulong total = (ulong)I64();
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (int n; (n = I32()) != 0;) ms.Write(Bytes(n));
        return ms.ToArray();
    }

    public Col TypeInfo()
    {
        var c = new Col { T = B() };
        switch (c.T)
        {
            case 0x30: case 0x32: c.Len = 1; break;
            case 0x34: c.Len = 2; break;
            case 0x38: case 0x3B: case 0x7A: case 0x3A: c.Len = 4; break;
            case 0x7F: case 0x3E: case 0x3C: case 0x3D: c.Len = 8; break;
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: c.Len = B(); break;
            case 0x6A: case 0x6C: c.Len = B(); c.Prec = B(); c.Scale = B(); break;
            case 0x29: case 0x2A: case 0x2B: c.Scale = B(); break;
            case 0xE7: case 0xA7: case 0xEF: case 0xAF: c.Len = U16(); P += 5; break;
            case 0xA5: case 0xAD: c.Len = U16(); break;
            case 0x63: case 0x23: c.Len = I32(); P += 5; break;
            case 0x22: c.Len = I32(); break;
            case 0xF1: if (B() == 1) { BVar(); BVar(); Str(U16()); } break;
        }
        return c;
    }

    public object Value(Col c)
    {
        switch (c.T)
        {
            case 0x1F: return null;
            case 0x30: return (short)B();
            case 0x32: return B() != 0;
            case 0x34: return (short)U16();
            case 0x38: return I32();
            case 0x7F: return I64();
            case 0x3B: return BitConverter.Int32BitsToSingle(I32());
            case 0x3E: return BitConverter.Int64BitsToDouble(I64());
            case 0x3C: return Money(8);
            case 0x7A: return Money(4);
            case 0x3D: return DateTimeV(8);
            case 0x3A: return DateTimeV(4);
        }
        if (c.Plp) { var p = Plp(); return p == null ? null : c.T == 0xA5 || c.T == 0xAD ? p : c.Wide ? Encoding.Unicode.GetString(p) : Encoding.Latin1.GetString(p); }
        if (c.T is 0x63 or 0x23 or 0x22)
        {
            int n = I32(); if (n < 0) return null; var x = Bytes(n);
            return c.T == 0x22 ? x : c.T == 0x63 ? Encoding.Unicode.GetString(x) : Encoding.Latin1.GetString(x);
        }
        if (c.T is 0xE7 or 0xA7 or 0xEF or 0xAF or 0xA5 or 0xAD)
        {
            int n = U16(); if (n == 0xFFFF) return null; var x = Bytes(n);
            return c.T is 0xA5 or 0xAD ? x : c.Wide ? Encoding.Unicode.GetString(x) : Encoding.Latin1.GetString(x);
        }
        int len = B();
        if (len == 0) return null;
        switch (c.T)
        {
            case 0x26: return len == 1 ? (short)B() : len == 2 ? (short)U16() : len == 4 ? I32() : I64();
            case 0x68: return B() != 0;
            case 0x6D: return len == 4 ? BitConverter.Int32BitsToSingle(I32()) : BitConverter.Int64BitsToDouble(I64());
            case 0x6E: return Money(len);
            case 0x6F: return DateTimeV(len);
            case 0x24: return new Guid(Bytes(16));
            case 0x6A: case 0x6C:
                {
                    bool pos = B() == 1; var m = new BigInteger(Bytes(len - 1), true, false);
                    var d = (decimal)m / (decimal)BigInteger.Pow(10, c.Scale);
                    return pos ? d : -d;
                }
            case 0x28: return DateTime.MinValue.AddDays(Int3());
            case 0x29: return TimeSpan.FromTicks(Time(len, c.Scale));
            case 0x2A: { var t = Time(len - 3, c.Scale); return DateTime.MinValue.AddDays(Int3()).AddTicks(t); }
            case 0x2B:
                {
                    var t = Time(len - 5, c.Scale); var d = DateTime.MinValue.AddDays(Int3()).AddTicks(t); int off = (short)U16();
                    return d.AddMinutes(off);
                }
        }
        throw new TsqlError(8016, $"The incoming parameter type 0x{c.T:X2} is not supported.");
    }

    int Int3() { int v = b[P] | b[P + 1] << 8 | b[P + 2] << 16; P += 3; return v; }
    long Time(int n, int scale) { long v = 0; for (int i = 0; i < n; i++) v |= (long)B() << (8 * i); return v * (long)Math.Pow(10, 7 - scale); }
    decimal Money(int n) => n == 4 ? I32() / 10000m : (((long)I32() << 32) | (uint)I32()) / 10000m;
    DateTime DateTimeV(int n) => n == 4
        ? new DateTime(1900, 1, 1).AddDays(U16()).AddMinutes(U16())
        : new DateTime(1900, 1, 1).AddDays(I32()).AddTicks((long)Math.Round((uint)I32() * (TimeSpan.TicksPerSecond / 300.0)));
}
