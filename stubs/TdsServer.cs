// Stand-in for SQL Server on the wire: a TDS 7.4 listener that answers PRELOGIN (no encryption)
// and LOGIN7, runs SQL batches and sp_executesql RPCs on SqlEngine, and answers with result sets,
// row counts and ERROR tokens, as System.Data.SqlClient expects them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace stubs
{
    public class TdsServer
    {
        readonly SqlEngine engine;
        readonly TcpListener listener;
        // Chinese_PRC_CI_AS: LCID 0x0804, code page 936
        static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };

        public TdsServer(SqlEngine engine, int port)
        {
            this.engine = engine;
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient c = listener.AcceptTcpClient();
                    new Thread(() => Serve(c)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream ns = client.GetStream();
                try
                {
                    while (true)
                    {
                        byte type;
                        byte[] msg = ReadMessage(ns, out type);
                        if (msg == null) return;
                        var w = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
                        try
                        {
                            // Any other request type, such as a transaction manager request, gets
                            // only a final DONE token, so no transaction is begun, committed or
                            // rolled back, unlike SQL Server.
                            if (type == 0x12) PreLogin(w);
                            else if (type == 0x10) Login(w);
                            else if (type == 0x01) Batch(w, Encoding.Unicode.GetString(msg, AllHeaders(msg), msg.Length - AllHeaders(msg)), null, false);
                            else if (type == 0x03) Rpc(w, msg);
                            else if (type == 0x06) Done(w, 0xFD, 0x20, 0, 0);
                            else Done(w, 0xFD, 0, 0, 0);
                        }
                        catch (Exception e) when (!(e is IOException))
                        {
                            w = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
                            Error(w, e.Message);
                            Done(w, 0xFD, 0x02, 0, 0);
                        }
                        Send(ns, ((MemoryStream)w.BaseStream).ToArray());
                    }
                }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
            }
        }

        static byte[] ReadMessage(NetworkStream ns, out byte type)
        {
            var body = new MemoryStream();
            type = 0;
            while (true)
            {
                byte[] h = ReadExact(ns, 8);
                if (h == null) return null;
                type = h[0];
                int len = (h[2] << 8) | h[3];
                byte[] data = ReadExact(ns, len - 8);
                if (data == null) return null;
                body.Write(data, 0, data.Length);
                if ((h[1] & 0x01) != 0) return body.ToArray();
            }
        }

        static byte[] ReadExact(Stream s, int n)
        {
            byte[] b = new byte[n];
            int got = 0;
            while (got < n)
            {
                int r = s.Read(b, got, n - got);
                if (r <= 0) return null;
                got += r;
            }
            return b;
        }

        static void Send(NetworkStream ns, byte[] data)
        {
            const int size = 4096 - 8;
            int off = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(size, data.Length - off);
                bool last = off + n >= data.Length;
                byte[] p = new byte[n + 8];
                p[0] = 0x04;
                p[1] = (byte)(last ? 1 : 0);
                p[2] = (byte)((n + 8) >> 8);
                p[3] = (byte)(n + 8);
                p[6] = id++;
                Buffer.BlockCopy(data, off, p, 8, n);
                ns.Write(p, 0, p.Length);
                off += n;
            } while (off < data.Length);
        }

        static int AllHeaders(byte[] msg)
        {
            return BitConverter.ToInt32(msg, 0);
        }

        static void PreLogin(BinaryWriter w)
        {
            // option table: VERSION, ENCRYPTION, INSTOPT, THREADID, MARS, terminator
            byte[][] values = { new byte[] { 16, 0, 0x10, 0x00, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            // ENCRYPTION value 2 tells the client that encryption is not supported, so no TLS
            // handshake follows; SQL Server, when it supports encryption, encrypts at least the
            // login packet.
            int off = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                w.Write((byte)i);
                w.Write((byte)(off >> 8)); w.Write((byte)off);
                w.Write((byte)(values[i].Length >> 8)); w.Write((byte)values[i].Length);
                off += values[i].Length;
            }
            w.Write((byte)0xFF);
            foreach (var v in values) w.Write(v);
        }

        static void Login(BinaryWriter w)
        {
            // The LOGIN7 message is not read, so any user name, password or requested database is
            // accepted, and the session always reports the database pos, where SQL Server
            // authenticates and switches to the requested database.
            EnvChange(w, 1, "pos", "master");
            var ms = new MemoryStream();
            ms.WriteByte(7); ms.WriteByte(5); ms.Write(Collation, 0, 5); ms.WriteByte(0);
            w.Write((byte)0xE3); w.Write((ushort)ms.Length); w.Write(ms.ToArray());
            // The packet size is always reported as 4096, whatever size the client asked for in
            // LOGIN7; SQL Server negotiates it.
            EnvChange(w, 4, "4096", "4096");
            string prog = "SQL Server stand-in";
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + 1 + prog.Length * 2 + 4));
            w.Write((byte)1);
            // LOGINACK always claims TDS 7.4, whatever version the client asked for, where SQL
            // Server answers with a version both sides support.
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            BVarChar(w, prog);
            w.Write(new byte[] { 16, 0, 0, 0 });
            Done(w, 0xFD, 0, 0, 0);
        }

        static void EnvChange(BinaryWriter w, byte type, string nv, string old)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(1 + 1 + nv.Length * 2 + 1 + old.Length * 2));
            w.Write(type);
            BVarChar(w, nv);
            BVarChar(w, old);
        }

        static void BVarChar(BinaryWriter w, string s)
        {
            w.Write((byte)s.Length);
            w.Write(Encoding.Unicode.GetBytes(s));
        }

        static void Done(BinaryWriter w, byte token, ushort status, ushort cmd, long count)
        {
            w.Write(token); w.Write(status); w.Write(cmd); w.Write(count);
        }

        void Batch(BinaryWriter w, string sql, Dictionary<string, object> pars, bool inProc)
        {
            byte done = inProc ? (byte)0xFF : (byte)0xFD;
            List<SqlResult> results;
            try
            {
                results = engine.Execute(sql, pars);
            }
            catch (Exception e)
            {
                Error(w, e.Message);
                Done(w, done, 0x02, 0, 0);
                return;
            }
            for (int i = 0; i < results.Count; i++)
            {
                SqlResult r = results[i];
                if (r.IsQuery) ResultSet(w, r);
                ushort more = (ushort)(i < results.Count - 1 ? 0x01 : 0);
                Done(w, done, (ushort)(more | 0x10), (ushort)(r.IsQuery ? 0xC1 : 0xC3), r.IsQuery ? r.Rows.Count : r.RowCount);
            }
            if (results.Count == 0) Done(w, done, 0, 0, 0);
        }

        static void Error(BinaryWriter w, string msg)
        {
            string server = "stubs";
            w.Write((byte)0xAA);
            w.Write((ushort)(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + server.Length * 2 + 1 + 4));
            w.Write(50000); w.Write((byte)1); w.Write((byte)16);
            w.Write((ushort)msg.Length); w.Write(Encoding.Unicode.GetBytes(msg));
            BVarChar(w, server);
            BVarChar(w, "");
            w.Write(1);
        }

        enum Kind { Int, BigInt, Dec, Date, DateTime, Text }

        static Kind KindOf(SqlResult r, int col, out int scale)
        {
            string decl = r.DeclTypes[col].ToUpperInvariant();
            scale = 0;
            if (decl.Contains("DEC") || decl.Contains("NUM") || decl.Contains("MONEY"))
            {
                var m = System.Text.RegularExpressions.Regex.Match(decl, @",\s*(\d+)");
                scale = m.Success ? int.Parse(m.Groups[1].Value) : 2;
                return Kind.Dec;
            }
            if (decl.Contains("BIGINT")) return Kind.BigInt;
            if (decl.Contains("INT")) return Kind.Int;
            if (decl.Contains("DATETIME")) return Kind.DateTime;
            if (decl.Contains("DATE")) return Kind.Date;
            if (decl.Length > 0) return Kind.Text;
            Kind k = Kind.Int;
            bool any = false;
            foreach (object[] row in r.Rows)
            {
                object v = row[col];
                if (v is DBNull || v == null) continue;
                any = true;
                if (v is string) return Kind.Text;
                if (v is double || v is decimal)
                {
                    k = Kind.Dec;
                    decimal d = Math.Round(System.Convert.ToDecimal(v), 6) / 1.000000000000000000000000000000000m;
                    scale = Math.Max(scale, Math.Max(2, (decimal.GetBits(d)[3] >> 16) & 0xFF));
                }
                else if (k == Kind.Int && (System.Convert.ToInt64(v) > int.MaxValue || System.Convert.ToInt64(v) < int.MinValue)) k = Kind.BigInt;
                else if (v is DateTime) return Kind.DateTime;
            }
            return any ? k : Kind.Text;
        }

        static void ResultSet(BinaryWriter w, SqlResult r)
        {
            int n = r.Names.Count;
            var kinds = new Kind[n];
            var scales = new int[n];
            w.Write((byte)0x81);
            w.Write((ushort)n);
            for (int i = 0; i < n; i++)
            {
                kinds[i] = KindOf(r, i, out scales[i]);
                w.Write(0u);
                w.Write((ushort)0x0009);
                // Column types are guessed from the declared SQLite type or from the values, and
                // all text goes out as NVARCHAR(MAX) and all decimals with precision 38, where SQL
                // Server sends each column's declared type, length and precision.
                switch (kinds[i])
                {
                    case Kind.Int: w.Write((byte)0x26); w.Write((byte)4); break;
                    case Kind.BigInt: w.Write((byte)0x26); w.Write((byte)8); break;
                    case Kind.Dec: w.Write((byte)0x6A); w.Write((byte)17); w.Write((byte)38); w.Write((byte)scales[i]); break;
                    case Kind.Date: w.Write((byte)0x28); break;
                    case Kind.DateTime: w.Write((byte)0x6F); w.Write((byte)8); break;
                    default: w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); break;
                }
                BVarChar(w, r.Names[i]);
            }
            foreach (object[] row in r.Rows)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < n; i++) Value(w, kinds[i], scales[i], row[i]);
            }
        }

        static void Value(BinaryWriter w, Kind k, int scale, object v)
        {
            bool isNull = v == null || v is DBNull;
            if (!isNull && k != Kind.Text && v is string && k != Kind.Date && k != Kind.DateTime)
            {
                decimal parsed;
                if (!decimal.TryParse((string)v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out parsed)) isNull = true;
                else v = parsed;
            }
            switch (k)
            {
                case Kind.Int:
                case Kind.BigInt:
                    if (isNull) { w.Write((byte)0); break; }
                    long l = (long)Math.Round(System.Convert.ToDecimal(v));
                    if (k == Kind.Int) { w.Write((byte)4); w.Write((int)l); } else { w.Write((byte)8); w.Write(l); }
                    break;
                case Kind.Dec:
                    if (isNull) { w.Write((byte)0); break; }
                    decimal d = Math.Round(System.Convert.ToDecimal(v), scale, MidpointRounding.AwayFromZero);
                    decimal unscaled = Math.Abs(d);
                    for (int i = 0; i < scale; i++) unscaled *= 10;
                    int[] bits = decimal.GetBits(decimal.Truncate(unscaled));
                    w.Write((byte)17);
                    w.Write((byte)(d < 0 ? 0 : 1));
                    w.Write(bits[0]); w.Write(bits[1]); w.Write(bits[2]); w.Write(0);
                    break;
                case Kind.Date:
                case Kind.DateTime:
                    DateTime t = v is DateTime ? (DateTime)v : default(DateTime);
                    if (isNull || !(v is DateTime) && !DateTime.TryParse(v.ToString(), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out t))
                    {
                        w.Write((byte)0); break;
                    }
                    if (k == Kind.Date)
                    {
                        int days = (int)(t.Date - DateTime.MinValue).TotalDays;
                        w.Write((byte)3); w.Write((byte)days); w.Write((byte)(days >> 8)); w.Write((byte)(days >> 16));
                    }
                    else
                    {
                        w.Write((byte)8);
                        w.Write((int)(t.Date - new DateTime(1900, 1, 1)).TotalDays);
                        w.Write((uint)Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3));
                    }
                    break;
                default:
                    if (isNull) { w.Write(ulong.MaxValue); break; }
                    string s = v is DateTime ? SqlEngine.FormatDate((DateTime)v) : System.Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
                    byte[] b = Encoding.Unicode.GetBytes(s);
                    w.Write((ulong)b.Length);
                    if (b.Length > 0) { w.Write(b.Length); w.Write(b); }
                    w.Write(0);
                    break;
            }
        }

        /// <summary>sp_executesql (and any other RPC, taken as sp_executesql's form).</summary>
        void Rpc(BinaryWriter w, byte[] msg)
        {
            var r = new BinaryReader(new MemoryStream(msg, AllHeaders(msg), msg.Length - AllHeaders(msg)), Encoding.Unicode);
            ushort nameLen = r.ReadUInt16();
            if (nameLen == 0xFFFF) r.ReadUInt16(); else r.ReadBytes(nameLen * 2);
            r.ReadUInt16();
            string sql = null;
            var pars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            int index = 0;
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                // The status flags are skipped, so output parameters get no RETURNVALUE tokens
                // back, unlike SQL Server.
                r.ReadByte();
                object v = ReadParam(r);
                if (index == 0) sql = (string)v;
                else if (index > 1) pars[name] = v;
                index++;
            }
            Batch(w, sql, pars, true);
            w.Write((byte)0x79); w.Write(0);
            Done(w, 0xFE, 0, 0xE0, 0);
        }

        /// <summary>One RPC parameter: TYPE_INFO, then the value, for the types SqlClient sends for
        /// int, decimal, DateTime and string values and for long statements.</summary>
        static object ReadParam(BinaryReader r)
        {
            byte type = r.ReadByte();
            switch (type)
            {
                case 0x26: case 0x6F:
                    {
                        r.ReadByte();
                        int len = r.ReadByte();
                        if (len == 0) return DBNull.Value;
                        byte[] b = r.ReadBytes(len);
                        if (type == 0x26) return len == 1 ? b[0] : len == 2 ? BitConverter.ToInt16(b, 0) : len == 4 ? BitConverter.ToInt32(b, 0) : BitConverter.ToInt64(b, 0);
                        DateTime d = new DateTime(1900, 1, 1).AddDays(len == 4 ? BitConverter.ToUInt16(b, 0) : BitConverter.ToInt32(b, 0));
                        d = d.AddMilliseconds(len == 4 ? BitConverter.ToUInt16(b, 2) * 60000.0 : Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
                        return SqlEngine.FormatDate(d);
                    }
                case 0x6A: case 0x6C:
                    {
                        r.ReadByte(); r.ReadByte();
                        int scale = r.ReadByte();
                        int len = r.ReadByte();
                        if (len == 0) return DBNull.Value;
                        bool pos = r.ReadByte() == 1;
                        byte[] b = new byte[16];
                        Array.Copy(r.ReadBytes(len - 1), b, len - 1);
                        return new decimal(BitConverter.ToInt32(b, 0), BitConverter.ToInt32(b, 4), BitConverter.ToInt32(b, 8), !pos, (byte)scale);
                    }
                case 0xE7: case 0xA7:
                    {
                        ushort max = r.ReadUInt16();
                        Encoding enc = Text(type, r.ReadBytes(5));
                        byte[] data;
                        if (max == 0xFFFF)
                        {
                            ulong total = r.ReadUInt64();
                            if (total == ulong.MaxValue) return DBNull.Value;
                            var ms = new MemoryStream();
                            for (uint chunk; (chunk = r.ReadUInt32()) != 0;) ms.Write(r.ReadBytes((int)chunk), 0, (int)chunk);
                            data = ms.ToArray();
                        }
                        else
                        {
                            ushort len = r.ReadUInt16();
                            if (len == 0xFFFF) return DBNull.Value;
                            data = r.ReadBytes(len);
                        }
                        return enc.GetString(data);
                    }
                case 0x63: case 0x23:
                    {
                        r.ReadInt32();
                        Encoding enc = Text(type, r.ReadBytes(5));
                        int len = r.ReadInt32();
                        return len == -1 ? (object)DBNull.Value : enc.GetString(r.ReadBytes(len));
                    }
                default:
                    // Parameters of other types, such as bit, float, binary or date, are not read
                    // here, and the whole request fails with an error token, while SQL Server
                    // accepts them.
                    throw new NotSupportedException("TDS type 0x" + type.ToString("X2"));
            }
        }

        /// <summary>UTF-16 for N types, else the code page of the collation (936 for Chinese_PRC).</summary>
        static Encoding Text(byte type, byte[] collation)
        {
            if (type == 0xE7 || type == 0x63) return Encoding.Unicode;
            // Any collation other than LCID 0x0804 is read with code page 1252, where SQL Server
            // uses the code page that belongs to that collation.
            return Encoding.GetEncoding((collation[0] | collation[1] << 8) == 0x0804 ? 936 : 1252);
        }
    }
}
