/*
 * TdsWriter appends little-endian TDS tokens to a memory buffer. Send cuts that buffer into
 * packets with 8-byte headers and then empties it, so one writer can build several responses in
 * turn. TdsReader walks a client message by advancing the public Pos and decodes each parameter by
 * its type byte.
 */
using System;
using System.IO;
using System.Text;

namespace SqlServer
{
    /// <summary>Builds a TDS response message (little-endian tokens).</summary>
    public class TdsWriter
    {
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private readonly MemoryStream ms = new MemoryStream();

        public void Byte(int b) { ms.WriteByte((byte)b); }
        public void UShort(int v) { Byte(v); Byte(v >> 8); }
        public void Int(int v) { UShort(v); UShort(v >> 16); }
        public void Long(long v) { Int((int)v); Int((int)(v >> 32)); }
        public void Bytes(byte[] b) { ms.Write(b, 0, b.Length); }
        public void BVarChar(string s) { Byte(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(int type, string value, string old)
        {
            Byte(0xE3); UShort(3 + 2 * (value.Length + old.Length)); Byte(type); BVarChar(value); BVarChar(old);
        }

        public void EnvChange(int type, byte[] value, byte[] old)
        {
            Byte(0xE3); UShort(3 + value.Length + old.Length); Byte(type);
            Byte(value.Length); Bytes(value); Byte(old.Length); Bytes(old);
        }

        /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF).</summary>
        public void Done(int token, int status, int curCmd, long count)
        {
            Byte(token); UShort(status); UShort(curCmd); Long(count);
        }

        public void Error(int number, string message)
        {
            Byte(0xAA);
            UShort(4 + 1 + 1 + 2 + 2 * message.Length + 1 + 1 + 4);
            Int(number); Byte(1); Byte(16); UsVarChar(message); BVarChar(""); BVarChar(""); Int(1);
        }

        /// <summary>TYPE_INFO of a column or value: I int, B bit, D datetime, F float, S nvarchar(max), X varbinary(max).</summary>
        public void TypeInfo(char type)
        {
            switch (type)
            {
                case 'I': Byte(0x26); Byte(4); break;
                case 'L': Byte(0x26); Byte(8); break;
                case 'B': Byte(0x68); Byte(1); break;
                case 'D': Byte(0x6F); Byte(8); break;
                case 'F': Byte(0x6D); Byte(8); break;
                case 'X': Byte(0xA5); UShort(0xFFFF); break;
                default: Byte(0xE7); UShort(0xFFFF); Bytes(Collation); break;
            }
        }

        public void Value(char type, object v)
        {
            if (v == null || v is DBNull)
            {
                if (type == 'S' || type == 'X') Long(-1); else Byte(0);
                return;
            }
            switch (type)
            {
                case 'I': Byte(4); Int(Convert.ToInt32(v)); break;
                case 'L': Byte(8); Long(Convert.ToInt64(v)); break;
                case 'B': Byte(1); Byte(Convert.ToBoolean(v) ? 1 : 0); break;
                case 'F': Byte(8); Long(BitConverter.DoubleToInt64Bits(Convert.ToDouble(v))); break;
                case 'D':
                    DateTime d = v is DateTime ? (DateTime)v : DateTime.Parse(v.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                    Byte(8); Int((d.Date - new DateTime(1900, 1, 1)).Days);
                    Int((int)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond));
                    break;
                default:
                    byte[] b = v as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                    Long(b.Length);
                    if (b.Length > 0) { Int(b.Length); Bytes(b); }
                    Int(0);
                    break;
            }
        }

        /// <summary>Sends the message as packets of type 4 (tabular result).</summary>
        public void Send(Stream s)
        {
            // Payloads are cut at a fixed 4088 bytes, which makes 4096-byte packets with the
            // header, whatever packet size the client asked for. An empty buffer still sends one
            // header-only packet marked last.
            byte[] data = ms.ToArray();
            int offset = 0;
            do
            {
                int n = Math.Min(4088, data.Length - offset);
                bool last = offset + n == data.Length;
                byte[] header = { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, 1, 0 };
                s.Write(header, 0, 8);
                s.Write(data, offset, n);
                offset += n;
            } while (offset < data.Length);
            s.Flush();
            ms.SetLength(0);
        }
    }

    /// <summary>Reads the fields of a client message.</summary>
    public class TdsReader
    {
        private readonly byte[] data;
        public int Pos;

        public TdsReader(byte[] data, int pos) { this.data = data; Pos = pos; }

        public bool AtEnd { get { return Pos >= data.Length; } }
        public int Byte() { return data[Pos++]; }
        public int UShort() { int v = data[Pos] | data[Pos + 1] << 8; Pos += 2; return v; }
        public int Int() { int v = BitConverter.ToInt32(data, Pos); Pos += 4; return v; }
        public long Long() { long v = BitConverter.ToInt64(data, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { byte[] b = new byte[n]; Array.Copy(data, Pos, b, 0, n); Pos += n; return b; }
        public string Unicode(int chars) { return Encoding.Unicode.GetString(Bytes(2 * chars)); }

        /// <summary>Skips ALL_HEADERS (TDS 7.2 and later).</summary>
        public void SkipHeaders() { int p = Pos; Pos = p + Int(); }

        /// <summary>Reads a parameter's TYPE_INFO and value.</summary>
        public object Value()
        {
            int type = Byte();
            switch (type)
            {
                case 0x30: return (byte)Byte();
                case 0x32: return Byte() != 0;
                case 0x34: return (short)UShort();
                case 0x38: return Int();
                case 0x7F: return Long();
                case 0x3E: return BitConverter.Int64BitsToDouble(Long());
                case 0x3D: return DateTimeValue(8);
                case 0x24: case 0x26: case 0x68: case 0x6F: case 0x6D:
                    Byte();
                    int len = Byte();
                    if (len == 0) return DBNull.Value;
                    if (type == 0x24) return new Guid(Bytes(16));
                    if (type == 0x68) return Byte() != 0;
                    if (type == 0x6F) return DateTimeValue(len);
                    if (type == 0x6D) return len == 4 ? (double)BitConverter.ToSingle(Bytes(4), 0) : BitConverter.Int64BitsToDouble(Long());
                    return len == 1 ? Byte() : len == 2 ? (short)UShort() : len == 4 ? Int() : (object)Long();
                case 0x6A: case 0x6C:
                    Byte(); Byte(); int scale = Byte();
                    int dlen = Byte();
                    if (dlen == 0) return DBNull.Value;
                    bool positive = Byte() == 1;
                    byte[] m = new byte[12];
                    Array.Copy(Bytes(dlen - 1), m, Math.Min(12, dlen - 1));
                    return new decimal(BitConverter.ToInt32(m, 0), BitConverter.ToInt32(m, 4), BitConverter.ToInt32(m, 8), !positive, (byte)scale);
                case 0x28:
                    return Byte() == 0 ? (object)DBNull.Value : new DateTime(1, 1, 1).AddDays(Day3());
                case 0x2A:
                    int s = Byte(), tlen = Byte();
                    if (tlen == 0) return DBNull.Value;
                    byte[] t = new byte[8];
                    Array.Copy(Bytes(tlen - 3), t, tlen - 3);
                    long ticks = BitConverter.ToInt64(t, 0) * (long)Math.Pow(10, 7 - s);
                    return new DateTime(1, 1, 1).AddDays(Day3()).AddTicks(ticks);
                case 0xA5: case 0xA7: case 0xAD: case 0xAF: case 0xE7: case 0xEF:
                    int max = UShort();
                    if (type != 0xA5 && type != 0xAD) Bytes(5);
                    byte[] b;
                    if (max == 0xFFFF)
                    {
                        long total = Long();
                        if (total == -1) return DBNull.Value;
                        MemoryStream ms = new MemoryStream();
                        for (int n = Int(); n > 0; n = Int()) ms.Write(Bytes(n), 0, n);
                        b = ms.ToArray();
                    }
                    else
                    {
                        int n = UShort();
                        if (n == 0xFFFF) return DBNull.Value;
                        b = Bytes(n);
                    }
                    if (type == 0xA5 || type == 0xAD) return b;
                    return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(b) : Encoding.GetEncoding(1252).GetString(b);
                case 0x63: case 0x23:
                    Int(); Bytes(5);
                    int tl = Int();
                    if (tl == -1) return DBNull.Value;
                    return type == 0x63 ? Encoding.Unicode.GetString(Bytes(tl)) : Encoding.GetEncoding(1252).GetString(Bytes(tl));
                default:
                    // Type bytes not listed above throw here, while SQL Server accepts the full
                    // set of TDS parameter types.
                    throw new NotSupportedException("TDS type 0x" + type.ToString("X2") + " is not supported by this stand-in");
            }
        }

        private int Day3() { return Byte() | Byte() << 8 | Byte() << 16; }

        private object DateTimeValue(int len)
        {
            if (len == 4) return new DateTime(1900, 1, 1).AddDays(UShort()).AddMinutes(UShort());
            int days = Int();
            long ticks = (uint)Int();
            return new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(ticks * (double)TimeSpan.TicksPerSecond / 300 / 10000) * 10000);
        }
    }
}
