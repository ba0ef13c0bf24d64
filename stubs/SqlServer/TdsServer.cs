// Stand-in for SQL Server, used by the tests and the example; not part of the BrabeNix product.
// A small TDS 7.x server (written from the MS-TDS specification) for what Mono's System.Data.SqlClient
// sends: PRELOGIN (no encryption), LOGIN7, SQL batches and RPC calls (sp_executesql and stored
// procedures). Every statement is run by Engine (TSql.cs) on SQLite.
//   mono SqlServerStub.exe <port> <database-file> <schema.sql>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStub
{
    public class TdsServer
    {
        readonly TcpListener listener;
        readonly Engine engine;
        readonly List<TcpClient> clients = new List<TcpClient>();
        volatile bool stopped;

        /// <summary>The port it listens on (127.0.0.1).</summary>
        public int Port { get; private set; }

        TdsServer(int port, string dbFile, string schemaFile)
        {
            engine = new Engine(dbFile, schemaFile);
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        /// <summary>Starts serving on 127.0.0.1:port (0 picks a free port). A database file that does not exist yet
        /// is created by running the schema file, batch by batch (batches separated by GO lines).</summary>
        public static TdsServer Start(int port, string dbFile, string schemaFile)
        {
            var s = new TdsServer(port, dbFile, schemaFile);
            new Thread(s.Accept) { IsBackground = true }.Start();
            return s;
        }

        public void Stop()
        {
            stopped = true;
            listener.Stop();
            lock (clients) foreach (var c in clients) c.Close();
            engine.Dispose();
        }

        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: mono SqlServerStub.exe <port> <database-file> <schema.sql>");
                return 2;
            }
            var s = Start(int.Parse(args[0]), args[1], args[2]);
            Console.WriteLine("SqlServerStub listening on 127.0.0.1:" + s.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        void Accept()
        {
            while (!stopped)
            {
                TcpClient c;
                try { c = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                lock (clients) clients.Add(c);
                new Thread(() =>
                {
                    try { Serve(c); }
                    catch (Exception) { }
                    finally { lock (clients) clients.Remove(c); c.Close(); }
                }) { IsBackground = true }.Start();
            }
        }

        void Serve(TcpClient c)
        {
            c.NoDelay = true;
            var st = c.GetStream();
            int packetSize = 4096;
            while (true)
            {
                int type;
                var m = Read(st, out type);
                if (m == null) return;
                var w = new W();
                SqlError err;
                switch (type)
                {
                    case 0x12: Prelogin(w); break;
                    case 0x10: packetSize = Login(m, w); break;
                    case 0x01: // SQL batch: ALL_HEADERS, then the text
                        int h = BitConverter.ToInt32(m, 0);
                        Reply(w, engine.Batch(Encoding.Unicode.GetString(m, h, m.Length - h), out err), err, false);
                        break;
                    case 0x03: Rpc(m, w); break;
                    // SQL Server would cancel a running request on attention; here each request
                    // has finished before the next message is read, so only a DONE with status
                    // 0x20 (attention acknowledged) is sent.
                    case 0x06: w.Done(0xFD, 0x20, 0, 0); break; // attention: the request already ran to its end
                    default: Reply(w, new List<Outcome>(), new SqlError(40000, "Unsupported TDS message type " + type), false); break;
                }
                Write(st, w.ToArray(), packetSize);
            }
        }

        static byte[] Read(Stream s, out int type)
        {
            var ms = new MemoryStream();
            var h = new byte[8];
            type = 0;
            while (true)
            {
                if (!Fill(s, h, 8)) return null;
                type = h[0]; // status bit 0x08 (reset connection, sent by pooled connections) needs nothing here
                var b = new byte[((h[2] << 8) | h[3]) - 8];
                if (!Fill(s, b, b.Length)) return null;
                ms.Write(b, 0, b.Length);
                if ((h[1] & 1) != 0) return ms.ToArray();
            }
        }

        static bool Fill(Stream s, byte[] b, int n)
        {
            for (int o = 0, k; o < n; o += k)
                if ((k = s.Read(b, o, n - o)) <= 0) return false;
            return true;
        }

        static void Write(Stream s, byte[] data, int size)
        {
            int o = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(size - 8, data.Length - o);
                s.Write(new byte[] { 4, (byte)(o + n >= data.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 }, 0, 8);
                s.Write(data, o, n);
                o += n;
            } while (o < data.Length);
            s.Flush();
        }

        static void Prelogin(W w)
        {
            // VERSION, ENCRYPTION = ENCRYPT_NOT_SUP, INSTOPT, MARS off
            byte[] ids = { 0, 1, 2, 4 };
            byte[][] data = { new byte[] { 10, 50, 6, 64, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
            int off = ids.Length * 5 + 1;
            for (int i = 0; i < ids.Length; i++) { w.B(ids[i]); w.BE16(off); w.BE16(data[i].Length); off += data[i].Length; }
            w.B(0xFF);
            foreach (var d in data) w.Bytes(d);
        }

        static int Login(byte[] m, W w)
        {
            // Unlike SQL Server, the login's user name and password are never read, so any
            // credentials are accepted. The requested database is reported as current without any
            // check that it exists.
            int version = BitConverter.ToInt32(m, 4), size = BitConverter.ToInt32(m, 8);
            size = Math.Max(512, Math.Min(size == 0 ? 4096 : size, 32767));
            string database = Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, 68), BitConverter.ToUInt16(m, 70) * 2);
            w.EnvChange(1, database == "" ? "master" : database, "master");
            // default collation Chinese_PRC_CI_AS: varchar parameters arrive in code page 936
            w.B(0xE3); w.U16(8); w.B(7); w.B(5); w.Bytes(W.Collation); w.B(0);
            w.EnvChange(4, size.ToString(CultureInfo.InvariantCulture), "4096");
            var ack = new W();
            ack.B(1);
            // The LOGINACK echoes the client's own TDS version instead of one picked by the
            // server, and it always gives the same server name and version bytes.
            ack.Bytes(new[] { (byte)(version >> 24), (byte)(version >> 16), (byte)(version >> 8), (byte)version });
            ack.BVar("Microsoft SQL Server");
            ack.Bytes(new byte[] { 10, 50, 6, 64 });
            w.B(0xAD); w.U16(ack.Length); w.Bytes(ack.ToArray());
            w.Done(0xFD, 0, 0, 0);
            return size;
        }

        void Rpc(byte[] m, W w)
        {
            int p = BitConverter.ToInt32(m, 0);
            int nl = BitConverter.ToUInt16(m, p);
            p += 2;
            string name;
            // Of the numbered procedures only id 10 (sp_executesql) is recognised; SQL Server also
            // accepts others such as sp_prepexec, which here end in error 2812.
            if (nl == 0xFFFF) { int id = BitConverter.ToUInt16(m, p); p += 2; name = id == 10 ? "sp_executesql" : "procid " + id; }
            else { name = Encoding.Unicode.GetString(m, p, nl * 2); p += nl * 2; }
            p += 2; // option flags
            var args = new List<KeyValuePair<string, object>>();
            SqlError err = null;
            try
            {
                while (p < m.Length && m[p] != 0x80 && m[p] != 0xFF)
                {
                    int len = m[p++];
                    string pn = Encoding.Unicode.GetString(m, p, len * 2);
                    p += len * 2;
                    byte status = m[p++];
                    // The status byte's output flag (0x01) is ignored: SQL Server would send
                    // output parameter values back in RETURNVALUE tokens, and none are ever
                    // written here.
                    object v = Param(m, ref p);
                    // status 0x02: no value given (a null Value in SqlClient): "not supplied"
                    args.Add(new KeyValuePair<string, object>(pn, (status & 2) != 0 ? null : v ?? DBNull.Value));
                }
            }
            catch (SqlError e) { err = e; }
            if (name.StartsWith("procid ")) err = new SqlError(2812, "Could not find stored procedure '" + name + "'.");
            Reply(w, err == null ? engine.Rpc(name, args, out err) : new List<Outcome>(), err, true);
        }

        /// <summary>Reads one parameter's TYPE_INFO and value.</summary>
        static object Param(byte[] m, ref int p)
        {
            byte t = m[p++];
            int len, at;
            switch (t)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: // INTN BITN FLTN MONEYN DATETIMN
                    p++;
                    len = m[p++];
                    at = p;
                    p += len;
                    if (len == 0) return null;
                    if (t == 0x26) return len == 1 ? m[at] : len == 2 ? BitConverter.ToInt16(m, at) : len == 4 ? BitConverter.ToInt32(m, at) : (object)BitConverter.ToInt64(m, at);
                    if (t == 0x68) return m[at] != 0;
                    if (t == 0x6D) return len == 4 ? BitConverter.ToSingle(m, at) : BitConverter.ToDouble(m, at);
                    if (t == 0x6E) return (len == 4 ? BitConverter.ToInt32(m, at) : (long)BitConverter.ToInt32(m, at) << 32 | BitConverter.ToUInt32(m, at + 4)) / 10000m;
                    return len == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(m, at)).AddMinutes(BitConverter.ToUInt16(m, at + 2))
                        : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(m, at)).AddTicks((long)Math.Round(BitConverter.ToUInt32(m, at + 4) * (TimeSpan.TicksPerSecond / 300.0)));
                case 0x6A: case 0x6C: // DECIMALN NUMERICN
                    byte scale = m[p + 2];
                    p += 3;
                    len = m[p++];
                    at = p;
                    p += len;
                    if (len == 0) return null;
                    var bits = new int[3];
                    for (int k = 0; k < 3 && 1 + 4 * k < len; k++) bits[k] = BitConverter.ToInt32(m, at + 1 + 4 * k);
                    return new decimal(bits[0], bits[1], bits[2], m[at] == 0, scale);
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: // BIGVARCHR BIGCHAR NVARCHAR NCHAR
                    int max = BitConverter.ToUInt16(m, p);
                    at = p + 2;
                    p += 7;
                    byte[] data;
                    if (max == 0xFFFF) data = Plp(m, ref p);
                    else { len = BitConverter.ToUInt16(m, p); p += 2; data = len == 0xFFFF ? null : Sub(m, ref p, len); }
                    return data == null ? null : Text(t >= 0xE7, m, at, data);
                case 0x23: case 0x63: // TEXT NTEXT
                    at = p + 4;
                    p += 9;
                    len = BitConverter.ToInt32(m, p);
                    p += 4;
                    return len == -1 ? null : Text(t == 0x63, m, at, Sub(m, ref p, len));
                default: throw new SqlError(8009, "Parameter type 0x" + t.ToString("X2") + " is not supported here.");
            }
        }

        static byte[] Sub(byte[] m, ref int p, int len)
        {
            var r = new byte[len];
            Array.Copy(m, p, r, 0, len);
            p += len;
            return r;
        }

        static byte[] Plp(byte[] m, ref int p)
        {
            if (BitConverter.ToUInt64(m, p) == ulong.MaxValue) { p += 8; return null; }
            p += 8;
            var ms = new MemoryStream();
            for (int n; (n = BitConverter.ToInt32(m, p)) != 0; p += n) { p += 4; ms.Write(m, p, n); }
            p += 4;
            return ms.ToArray();
        }

        static string Text(bool unicode, byte[] m, int collation, byte[] data)
        {
            if (unicode) return Encoding.Unicode.GetString(data);
            int lcid = BitConverter.ToInt32(m, collation) & 0xFFFFF;
            int cp = m[collation + 4] != 0 ? 1252 : new CultureInfo(lcid).TextInfo.ANSICodePage;
            return Encoding.GetEncoding(cp).GetString(data);
        }

        static void Reply(W w, List<Outcome> outs, SqlError err, bool rpc)
        {
            foreach (var o in outs)
            {
                if (o.Rs != null) w.Rows(o.Rs);
                else w.Done(o.InProc ? 0xFF : 0xFD, 0x01 | (o.Count >= 0 ? 0x10 : 0), o.CurCmd, Math.Max(0, o.Count));
            }
            if (err != null)
            {
                var e = new W();
                e.I32(err.Number); e.B(1); e.B(16);
                e.U16(err.Message.Length); e.Bytes(Encoding.Unicode.GetBytes(err.Message));
                e.BVar("SqlServerStub"); e.BVar(""); e.I32(1);
                w.B(0xAA); w.U16(e.Length); w.Bytes(e.ToArray());
            }
            else if (rpc) { w.B(0x79); w.I32(0); }
            w.Done(rpc ? 0xFE : 0xFD, err != null ? 2 : 0, 0, 0);
        }
    }

    /// <summary>Writes TDS tokens (little-endian).</summary>
    class W
    {
        public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
        readonly MemoryStream ms = new MemoryStream();
        readonly BinaryWriter b;

        public W() { b = new BinaryWriter(ms); }
        public int Length { get { b.Flush(); return (int)ms.Length; } }
        public byte[] ToArray() { b.Flush(); return ms.ToArray(); }
        public void B(int x) { b.Write((byte)x); }
        public void U16(int x) { b.Write((ushort)x); }
        public void I32(int x) { b.Write(x); }
        public void BE16(int x) { B(x >> 8); B(x); }
        public void Bytes(byte[] x) { b.Write(x); }
        public void BVar(string s) { B(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(int type, string now, string old)
        {
            B(0xE3); U16(3 + 2 * (now.Length + old.Length)); B(type); BVar(now); BVar(old);
        }

        public void Done(int token, int status, int curCmd, long count)
        {
            B(token); U16(status); U16(curCmd); b.Write(count);
        }

        static int Num(string type, int k) { return int.Parse(type.Split('(', ',', ')')[k + 1], CultureInfo.InvariantCulture); }

        /// <summary>COLMETADATA, then one ROW per row.</summary>
        public void Rows(ResultSet rs)
        {
            B(0x81); U16(rs.Names.Length);
            for (int i = 0; i < rs.Names.Length; i++)
            {
                string ty = rs.Types[i];
                I32(0); U16(1); // user type; flags: nullable
                switch (ty.Split('(')[0])
                {
                    case "int": B(0x26); B(4); break;
                    case "bigint": B(0x26); B(8); break;
                    case "bit": B(0x68); B(1); break;
                    case "float": B(0x6D); B(8); break;
                    case "datetime": B(0x6F); B(8); break;
                    case "decimal": B(0x6A); B(17); B(Num(ty, 0)); B(Num(ty, 1)); break;
                    case "nchar": B(0xEF); U16(2 * Num(ty, 0)); Bytes(Collation); break;
                    case "ntext": B(0x63); I32(0x7FFFFFFE); Bytes(Collation); B(0); break;
                    default: B(0xE7); U16(8000); Bytes(Collation); break;
                }
                BVar(rs.Names[i]);
            }
            foreach (var row in rs.Rows)
            {
                B(0xD1);
                for (int i = 0; i < row.Length; i++) Value(rs.Types[i], row[i]);
            }
        }

        void Value(string ty, object v)
        {
            string t = ty.Split('(')[0];
            if (v == null) { if (t == "nvarchar" || t == "nchar") U16(0xFFFF); else B(0); return; }
            switch (t)
            {
                case "int": B(4); I32((int)v); break;
                case "bigint": B(8); b.Write((long)v); break;
                case "bit": B(1); B((bool)v ? 1 : 0); break;
                case "float": B(8); b.Write((double)v); break;
                case "datetime":
                    var d = (DateTime)v;
                    B(8); I32((d.Date - new DateTime(1900, 1, 1)).Days);
                    I32((int)Math.Min(25919999, Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond)));
                    break;
                case "decimal":
                    decimal x = (decimal)v, scaled = Math.Abs(x);
                    for (int k = 0; k < Num(ty, 1); k++) scaled *= 10;
                    var bits = decimal.GetBits(decimal.Truncate(scaled));
                    B(17); B(x >= 0 ? 1 : 0); I32(bits[0]); I32(bits[1]); I32(bits[2]); I32(0);
                    break;
                case "ntext":
                    var n = Encoding.Unicode.GetBytes((string)v);
                    B(16); Bytes(new byte[24]); I32(n.Length); Bytes(n);
                    break;
                default:
                    var s = Encoding.Unicode.GetBytes((string)v);
                    U16(s.Length); Bytes(s);
                    break;
            }
        }
    }
}
