// Stand-in for Microsoft SQL Server, for the tests and the example (SQL Server can't be had here).
// It listens on loopback and speaks the part of the TDS protocol that System.Data.SqlClient uses:
// pre-login without encryption, login (Initial Catalog picks the database; any user and password),
// SQL batches, RPC calls (sp_executesql and stored procedures by name, with output parameters),
// result sets, row counts and errors. The SQL itself runs on SQLite: see Catalog.cs and TSql.cs.
// Usage: dotnet run --project stubs/SqlServerStandIn [port]   (else env SQLSERVER_STANDIN_PORT, else 1433)
// The schema files come from db/sqlserver (env SQLSERVER_STANDIN_SCHEMA, else found above this folder).
using System.Net;
using System.Net.Sockets;
using System.Text;

static class Program
{
    static void Main(string[] args)
    {
        int port = int.Parse(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SQLSERVER_STANDIN_PORT") ?? "1433");
        Catalog.SchemaDir = Environment.GetEnvironmentVariable("SQLSERVER_STANDIN_SCHEMA") ?? FindSchema();
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + port + " with schema from " + Catalog.SchemaDir);
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }

    static string FindSchema()
    {
        foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "db", "sqlserver"))) return Path.Combine(d.FullName, "db", "sqlserver");
        return Path.Combine("db", "sqlserver");
    }
}

// One client connection: reads TDS messages and answers them.
class Session
{
    readonly TcpClient client;
    readonly NetworkStream stream;
    Catalog cat;
    int packetSize = 4096;
    byte packetId;

    public Session(TcpClient c)
    {
        client = c;
        stream = c.GetStream();
    }

    public void Run()
    {
        try
        {
            while (Read(out byte type, out byte[] data))
            {
                var w = new TdsWriter();
                switch (type)
                {
                    case 0x12: PreLogin(w); break;
                    case 0x10: Login(w, data); break;
                    case 0x01: Request(w, data, false); break;
                    case 0x03: Request(w, data, true); break;
                    case 0x06: w.Done(0xFD, 0x20, 0, 0); break;             // attention: acknowledged
                    // Transaction manager requests only get a bare DONE here, so no transaction
                    // begins or commits and no transaction descriptor comes back, unlike SQL
                    // Server, which answers them with an ENVCHANGE carrying that descriptor.
                    default: w.Done(0xFD, 0, 0, 0); break;                  // transaction requests: nothing to do
                }
                Write(w.ToArray());
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { client.Close(); }
    }

    // One message: packets up to the one marked end-of-message. The reset-connection bit is ignored.
    bool Read(out byte type, out byte[] data)
    {
        var ms = new MemoryStream();
        var header = new byte[8];
        type = 0;
        while (true)
        {
            if (!Fill(header)) { data = null; return false; }
            type = header[0];
            var body = new byte[((header[2] << 8) | header[3]) - 8];
            if (!Fill(body)) { data = null; return false; }
            ms.Write(body);
            if ((header[1] & 1) != 0) break;
        }
        data = ms.ToArray();
        return true;
    }

    bool Fill(byte[] b)
    {
        for (int n = 0; n < b.Length;)
        {
            int k = stream.Read(b, n, b.Length - n);
            if (k <= 0) return false;
            n += k;
        }
        return true;
    }

    void Write(byte[] data)
    {
        int max = packetSize - 8;
        for (int off = 0; off < data.Length || off == 0; off += max)
        {
            int len = Math.Min(max, data.Length - off);
            bool last = off + len >= data.Length;
            stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((len + 8) >> 8), (byte)(len + 8), 0, 0, ++packetId, 0 });
            stream.Write(data, off, len);
            if (last) break;
        }
    }

    static void PreLogin(TdsWriter w)
    {
        // VERSION, ENCRYPTION (ENCRYPT_NOT_SUP), INSTOPT, THREADID, MARS; then their data.
        byte[] options = { 0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF };
        w.Bytes(options);
        w.Bytes(new byte[] { 15, 0, 0x07, 0xD0, 0, 0, 2, 0, 0 });
    }

    void Login(TdsWriter w, byte[] d)
    {
        packetSize = Math.Clamp((int)BitConverter.ToUInt32(d, 8), 512, 32767);
        string db = Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, 68), BitConverter.ToUInt16(d, 70) * 2);
        // An empty Initial Catalog falls back to master here, whereas SQL Server uses the default
        // database configured for the login.
        if (db == "") db = "master";
        try
        {
            cat = Catalog.Get(db) ?? throw new SqlError("Cannot open database \"" + db + "\" requested by the login. The login failed. (No file " + Path.Combine(Catalog.SchemaDir, db + ".sql") + ")", 4060);
        }
        catch (SqlError e)
        {
            Console.Error.WriteLine(e.Message);
            w.Error(e.Number, e.Message, 14);
            w.Done(0xFD, 2, 0, 0);
            return;
        }
        w.EnvChange(1, db, "master");
        w.EnvCollation();
        w.LoginAck();
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.Done(0xFD, 0, 0, 0);
    }

    // A SQL batch, or an RPC: sp_executesql (text with parameters) or a stored procedure by name.
    void Request(TdsWriter w, byte[] d, bool rpc)
    {
        var results = new List<Result>();
        var vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        var ps = new List<TdsParam>();
        string error = null;
        int number = 0;
        // Requests on the same catalog run one at a time under this lock, unlike SQL Server, which
        // runs sessions concurrently and isolates them with its own locking.
        lock (cat.Gate)
        {
            try
            {
                var r = new BinaryReader(new MemoryStream(d, BitConverter.ToInt32(d, 0), d.Length - BitConverter.ToInt32(d, 0)));
                if (!rpc) cat.Execute(Encoding.Unicode.GetString(r.ReadBytes(d.Length)), vars, results);
                else
                {
                    ushort len = r.ReadUInt16();
                    string proc = len == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "?") : Encoding.Unicode.GetString(r.ReadBytes(len * 2));
                    // The RPC option flags are read and ignored, so options such as recompile or
                    // no-metadata have no effect here, unlike SQL Server, which honours them.
                    r.ReadUInt16();
                    while (r.BaseStream.Position < r.BaseStream.Length && d[d.Length - r.BaseStream.Length + r.BaseStream.Position] != 0x80) ps.Add(TdsParam.Read(r));
                    if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || proc.EndsWith(".sp_executesql", StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (var p in ps.Skip(2)) vars[p.Name.TrimStart('@')] = p.Value;
                        cat.Execute((string)ps[0].Value, vars, results);
                    }
                    else cat.Call(proc, ps.Select(p => (p.Name, p.Value)).ToList(), vars, results);
                }
            }
            catch (SqlError e) { error = e.Message; number = e.Number; }
            catch (Exception e) { error = e.Message; number = 50000; }
            finally { Catalog.ReleaseHeld(); }
        }
        byte done = rpc ? (byte)0xFF : (byte)0xFD;
        for (int i = 0; i < results.Count; i++)
        {
            var res = results[i];
            bool last = i == results.Count - 1 && error == null && !rpc;
            long mark = w.Length;
            try
            {
                if (res.Names != null) w.Rows(res);
            }
            catch (Exception e)
            {
                w.Length = mark;
                error = "Conversion failed in column values: " + e.Message;
                number = 245;
                break;
            }
            w.Done(done, (ushort)((last ? 0 : 1) | (res.Count >= 0 ? 0x10 : 0)), res.Command, res.Count < 0 ? 0 : res.Count);
        }
        if (error != null)
        {
            Console.Error.WriteLine(error);
            w.Error(number, error, 16);
        }
        if (rpc)
        {
            if (error == null)
            {
                // The return status is always 0, whatever the procedure does, unlike SQL Server,
                // which sends the value of the procedure's RETURN statement.
                w.ReturnStatus(0);
                for (int i = 0; i < ps.Count; i++)
                    if (ps[i].Output) w.ReturnValue(i, ps[i], vars.TryGetValue(ps[i].Name.TrimStart('@'), out var v) ? v : null);
            }
            w.Done(0xFE, (ushort)(error != null ? 2 : 0), 0, 0);
        }
        else if (error != null || results.Count == 0) w.Done(0xFD, (ushort)(error != null ? 2 : 0), 0, 0);
    }
}
