// Stand-in for Microsoft SQL Server (TDS server over PostgreSQL) for this project:
// serves TDS 7.4 on 127.0.0.1, or (--load file.sql --database name [--fresh]) runs a T-SQL script into a database.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using Npgsql;

/// <summary>
/// Accepts TDS connections on the loopback port from sqlserver.json or --port, one background
/// thread per client. Each message is read whole and dispatched by type to a Session opened at
/// login: SQL batches, sp_executesql calls and transaction requests. The reply built in a W is
/// split into packets of the negotiated size. With --load it instead creates the database if needed
/// and runs the script batch by batch, split on GO lines, stopping with exit code 1 at the first
/// failing batch.
/// </summary>
static class Server
{
    static string pgConn;

    static int Main(string[] args)
    {
        string Arg(string n) { int i = Array.IndexOf(args, n); return i >= 0 && i + 1 < args.Length ? args[i + 1] : null; }
        var cfgPath = Arg("--config") ?? Path.Combine(AppContext.BaseDirectory, "sqlserver.json");
        if (!File.Exists(cfgPath)) cfgPath = Path.Combine(Directory.GetCurrentDirectory(), "sqlserver.json");
        using var cfg = JsonDocument.Parse(File.ReadAllText(cfgPath));
        int port = int.Parse(Arg("--port") ?? cfg.RootElement.GetProperty("port").GetInt32().ToString());
        pgConn = cfg.RootElement.GetProperty("postgres").GetString();
        if (Arg("--load") is { } file) return Load(file, Arg("--database") ?? throw new ArgumentException("--database is needed"), args.Contains("--fresh"));
        var l = new TcpListener(IPAddress.Loopback, port);
        l.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}");
        while (true)
        {
            var c = l.AcceptTcpClient();
            new Thread(() => Serve(c)) { IsBackground = true }.Start();
        }
    }

    static int Load(string file, string db, bool fresh)
    {
        using (var admin = new NpgsqlConnection(new NpgsqlConnectionStringBuilder(pgConn) { Database = "postgres", Pooling = false }.ConnectionString))
        {
            admin.Open();
            var q = Translation.Q(db);
            if (fresh) new NpgsqlCommand($"DROP DATABASE IF EXISTS {q} WITH (FORCE)", admin).ExecuteNonQuery();
            var exists = new NpgsqlCommand($"SELECT 1 FROM pg_database WHERE datname = '{db.ToLowerInvariant().Replace("'", "''")}'", admin).ExecuteScalar();
            if (exists == null) new NpgsqlCommand($"CREATE DATABASE {q}", admin).ExecuteNonQuery();
        }
        using var s = Session.Open(pgConn, db);
        foreach (var batch in Regex.Split(File.ReadAllText(file), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
        {
            if (batch.Trim().Length == 0) continue;
            s.Out = new W();
            if (!s.Batch(batch, null, false))
            {
                Console.Error.WriteLine($"{file}: error {s.LastError.Number}: {s.LastError.Message}\nin batch:\n{batch.Trim()}");
                return 1;
            }
        }
        Console.WriteLine($"{file} loaded into {db}");
        return 0;
    }

    // ---- TDS ----
    static (int type, int status, byte[] data) ReadMessage(Stream s)
    {
        var ms = new MemoryStream(); var h = new byte[8]; int type = 0, status = 0;
        do
        {
            s.ReadExactly(h);
            type = h[0]; status = h[1];
            int len = h[2] << 8 | h[3];
            var p = new byte[len - 8]; s.ReadExactly(p); ms.Write(p);
        } while ((status & 1) == 0);
        return (type, status, ms.ToArray());
    }

    static void Send(Stream s, W w, int packetSize, int type = 4)
    {
        var data = w.M.ToArray(); int max = packetSize - 8, off = 0; byte id = 1;
        do
        {
            int n = Math.Min(max, data.Length - off);
            var p = new byte[n + 8];
            p[0] = (byte)type; p[1] = (byte)(off + n >= data.Length ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
            p[4] = 0; p[5] = 51; p[6] = id++;
            Array.Copy(data, off, p, 8, n); s.Write(p); off += n;
        } while (off < data.Length);
        s.Flush();
    }

    static void Serve(TcpClient client)
    {
        Session ses = null; int packetSize = 4096;
        try
        {
            using var _ = client; var s = client.GetStream();
            while (true)
            {
                var (type, status, data) = ReadMessage(s);
                var w = new W();
                switch (type)
                {
                    case 0x12: // PRELOGIN: version, encryption not supported, no instance, thread id, no MARS
                        {
                            int[] lens = { 6, 1, 1, 4, 1 }; int off = 5 * 5 + 1;
                            for (int i = 0; i < 5; i++) { w.B(i); w.B(off >> 8); w.B(off); w.B(0); w.B(lens[i]); off += lens[i]; }
                            w.B(0xFF);
                            w.B(16); w.B(0); w.B(0x07); w.B(0xD0); w.B(0); w.B(0);
                            w.B(2); w.B(0); w.I32(51); w.B(0);
                            break;
                        }
                    case 0x10: // LOGIN7
                        {
                            var r = new Rd(data);
                            r.P = 8; packetSize = Math.Clamp(r.I32(), 512, 32767);
                            // Only the packet size and database name are read from LOGIN7; the
                            // user name and password are never checked, so any login is accepted,
                            // unlike SQL Server.
                            r.P = 68; int dbOff = r.U16(), dbLen = r.U16();
                            var db = dbLen > 0 ? Encoding.Unicode.GetString(data, dbOff, dbLen * 2) : "postgres";
                            try { ses = Session.Open(pgConn, db); }
                            catch (Exception ex) when (ex is TsqlError or NpgsqlException)
                            {
                                var e = ex as TsqlError ?? new TsqlError(4060, "Cannot open database \"" + db + "\": " + ex.Message);
                                w.Error(e.Number, e.Message, 1, 14); w.Done(0xFD, 2, 0, 0); Send(s, w, packetSize); return;
                            }
                            w.Env(1, db, "master"); w.EnvCollation(); w.Env(2, "us_english", "");
                            w.LoginAck(); w.Env(4, packetSize.ToString(), "4096"); w.Done(0xFD, 0, 0, 0);
                            break;
                        }
                    case 0x01: // SQL batch
                        {
                            if ((status & 0x08) != 0) ses.Reset();
                            var r = new Rd(data); r.SkipAllHeaders();
                            ses.Out = w;
                            bool ok = ses.Batch(Encoding.Unicode.GetString(data, r.P, data.Length - r.P), null, false);
                            w.Done(0xFD, ok ? 0 : 2, 0, 0);
                            break;
                        }
                    case 0x03: if ((status & 0x08) != 0) ses.Reset(); Rpc(ses, data, w); break;
                    case 0x06: w.Done(0xFD, 0x20, 0, 0); break; // attention
                    case 0x0E: // transaction manager request
                        {
                            if ((status & 0x08) != 0) ses.Reset();
                            var r = new Rd(data); r.SkipAllHeaders(); ses.Out = w;
                            try
                            {
                                int req = r.U16();
                                if (req == 5) ses.Begin();
                                else if (req is 7 or 8)
                                {
                                    r.BVar(); int flags = r.B();
                                    if (req == 7) ses.Commit(); else ses.Rollback();
                                    if ((flags & 1) != 0) ses.Begin();
                                }
                                w.Done(0xFD, 0, 0, 0);
                            }
                            catch (TsqlError e) { w.Error(e.Number, e.Message, 1); w.Done(0xFD, 2, 0, 0); }
                            break;
                        }
                    default: throw new IOException($"unsupported TDS packet type {type}");
                }
                Send(s, w, packetSize);
            }
        }
        catch (EndOfStreamException) { }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine("connection error: " + e); }
        finally { ses?.Dispose(); }
    }

    // RPC: sp_executesql (by name or proc id 10) with typed parameters, OUTPUT parameters returned
    static void Rpc(Session ses, byte[] data, W w)
    {
        var r = new Rd(data); r.SkipAllHeaders(); ses.Out = w;
        while (!r.End)
        {
            int nl = r.U16(); string proc = nl == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.Str(nl);
            r.U16();
            var ps = new List<(string name, int status, Col col, object val)>();
            while (!r.End && r.B() is var b && b != 0x80 && b != 0xFF)
            {
                r.P--;
                var name = r.BVar(); int st = r.B(); var col = r.TypeInfo(); var val = r.Value(col);
                ps.Add((name, st, col, val));
            }
            bool ok;
            if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || ps.Count == 0)
            {
                // Any procedure other than sp_executesql, or sp_executesql without parameters,
                // gets error 2812 here, where SQL Server would run the named procedure.
                w.Error(2812, $"Could not find stored procedure '{proc}'.", 1); ok = false;
            }
            else
            {
                var vars = new Dictionary<string, Var>();
                foreach (var p in ps.Skip(2)) vars[p.name.ToLowerInvariant()] = Session.FromValue(p.val, p.col);
                ok = ses.Batch(ps[0].val as string ?? "", vars, true);
                int ord = 0;
                foreach (var p in ps)
                {
                    if ((p.status & 1) != 0 && ses.Var(p.name) is { } v)
                        try { w.ReturnValue(ord, p.name, p.col, v.Val); } catch (Exception) { w.ReturnValue(ord, p.name, p.col, null); }
                    ord++;
                }
            }
            w.B(0x79); w.I32(0);
            w.Done(0xFE, ok ? 0 : 2, 0, 0);
        }
    }
}
