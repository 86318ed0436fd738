// Part of the Microsoft SQL Server stand-in (tests and the example): one SQLite database per catalog,
// in memory for the life of the process, created from db/sqlserver/<Catalog>.sql on first use; it runs
// T-SQL batches, statements and the stored procedures that the schema file defines.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

class SqlError : Exception
{
    public int Number;
    public SqlError(string message, int number = 50000) : base(message) { Number = number; }
}

// One statement's outcome: a result set (Names != null) and/or a row count (Count >= 0).
class Result
{
    public List<string> Names, Decls;
    public List<object[]> Rows;
    public ushort Command;
    public long Count = -1;
}

class Proc
{
    public List<(string Name, string Type, string Default)> Params = new();
    public string Body;
}

class Catalog
{
    const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
    static readonly Dictionary<string, Catalog> All = new(StringComparer.OrdinalIgnoreCase);
    public static string SchemaDir;
    [ThreadStatic] static List<Catalog> held;

    public readonly string Name;
    public readonly object Gate = new();
    readonly SqliteConnection conn;
    readonly Dictionary<string, Proc> procs = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, string> identity = new(StringComparer.OrdinalIgnoreCase);
    readonly HashSet<string> attached = new(StringComparer.OrdinalIgnoreCase);

    Catalog(string name)
    {
        Name = name;
        conn = new SqliteConnection("Data Source=file:standin_" + name + "?mode=memory&cache=shared");
        conn.Open();
        TSql.Register(conn);
    }

    // The catalog of that name, created from its schema file the first time; null when there is no file.
    public static Catalog Get(string name)
    {
        lock (All)
        {
            if (All.TryGetValue(name, out var c)) return c;
            string file = Path.Combine(SchemaDir, name + ".sql");
            if (!File.Exists(file)) return null;
            c = new Catalog(name);
            try
            {
                c.Load(File.ReadAllText(file), file);
            }
            catch
            {
                c.conn.Dispose();                                   // frees the in-memory database: the next login starts anew
                throw;
            }
            All[name] = c;
            return c;
        }
    }

    void Load(string text, string file)
    {
        foreach (string batch in Regex.Split(text, @"^\s*GO\s*$", RegexOptions.Multiline | I))
        {
            string b = Split(batch).Count == 0 ? "" : batch;
            try
            {
                var p = Regex.Match(Strip(b), @"^\s*CREATE\s+PROC(?:EDURE)?\s+(?<n>[\[\]\w\.]+)\s*(?<p>.*?)\bAS\b(?<b>.*)$", I | RegexOptions.Singleline);
                if (p.Success) AddProc(p.Groups["n"].Value, p.Groups["p"].Value, p.Groups["b"].Value);
                else if (b != "") Execute(Regex.Replace(b, @"^(?=\s*(CREATE|INSERT|ALTER)\b)", ";", RegexOptions.Multiline | I), new(StringComparer.OrdinalIgnoreCase), new List<Result>(), true);
            }
            catch (SqlError e)
            {
                throw new SqlError(file + ": " + e.Message);
            }
        }
    }

    void AddProc(string name, string parameters, string body)
    {
        var p = new Proc();
        parameters = parameters.Trim();
        if (parameters.StartsWith("(") && parameters.EndsWith(")")) parameters = parameters[1..^1];
        foreach (string part in TopLevel(parameters, ','))
        {
            var m = Regex.Match(part.Trim(), @"^@(?<n>\w+)\s+(?:AS\s+)?(?<t>\w+(?:\s*\([^)]*\))?)(?:\s*=\s*(?<d>.+?))?(?:\s+(?:OUTPUT|OUT))?(?:\s+READONLY)?$", I | RegexOptions.Singleline);
            if (!m.Success) throw new SqlError("Cannot read the parameter '" + part.Trim() + "' of procedure " + name);
            p.Params.Add((m.Groups["n"].Value, m.Groups["t"].Value, m.Groups["d"].Success ? m.Groups["d"].Value : null));
        }
        var be = Regex.Match(body, @"^\s*BEGIN\b(?<b>.*)\bEND\s*;?\s*$", I | RegexOptions.Singleline);
        p.Body = be.Success ? be.Groups["b"].Value : body;
        procs[Bare(name)] = p;
    }

    static string Bare(string name) => name.Split('.').Last().Trim('[', ']', '"', ' ');

    // Runs a stored procedure with the caller's values; its output values are left in vars.
    public void Call(string name, List<(string Name, object Value)> args, Dictionary<string, object> vars, List<Result> results)
    {
        if (!procs.TryGetValue(Bare(name), out var p)) throw new SqlError("Could not find stored procedure '" + name + "'.", 2812);
        foreach (var (n, type, def) in p.Params)
        {
            // An argument that names no parameter is ignored here, unlike SQL Server, which
            // rejects the call.
            var a = args.FindIndex(x => x.Name.TrimStart('@').Equals(n, StringComparison.OrdinalIgnoreCase));
            if (a >= 0) vars[n] = Coerce(args[a].Value, type);
            else if (def != null) vars[n] = Coerce(Scalar(def, vars), type);
            else throw new SqlError("Procedure or function '" + Bare(name) + "' expects parameter '@" + n + "', which was not supplied.", 201);
        }
        var all = new List<Result>();
        try
        {
            Execute(p.Body, vars, all);
        }
        finally
        {
            // Only the last result set is kept here, unlike SQL Server, which returns every result
            // set a procedure produces; all row counts still pass through.
            int last = all.FindLastIndex(r => r.Names != null);   // a procedure returns its last SELECT's rows
            results.AddRange(all.Where((r, i) => r.Names == null || i == last));
        }
    }

    // Runs the statements of a batch or body (separated by ;), adding what each returns to results.
    public void Execute(string sql, Dictionary<string, object> vars, List<Result> results, bool schema = false)
    {
        foreach (string st in Split(sql))
        {
            Match m;
            // These statements are skipped here. USE does not switch the catalog, PRINT sends no
            // message, and SET NOCOUNT ON still leaves row counts reported. SQL Server applies
            // each of them.
            if (Regex.IsMatch(st, @"^(SET\s+(NOCOUNT|ANSI_\w+|QUOTED_IDENTIFIER|XACT_ABORT|ARITHABORT|DATEFORMAT|LANGUAGE)\b|USE\b|PRINT\b)", I)) continue;
            // A RETURN value is dropped here, unlike SQL Server, which passes it back to the
            // caller.
            if (Regex.IsMatch(st, @"^RETURN\b", I)) return;
            if ((m = Regex.Match(st, @"^DECLARE\s+(.*)$", I | RegexOptions.Singleline)).Success)
            {
                foreach (string d in TopLevel(m.Groups[1].Value, ','))
                {
                    var dm = Regex.Match(d.Trim(), @"^@(\w+)\s+(?:AS\s+)?(\w+(?:\s*\([^)]*\))?)(?:\s*=\s*(.+))?$", I | RegexOptions.Singleline);
                    vars[dm.Groups[1].Value] = dm.Groups[3].Success ? Coerce(Scalar(dm.Groups[3].Value, vars), dm.Groups[2].Value) : null;
                }
            }
            else if ((m = Regex.Match(st, @"^SET\s+@(\w+)\s*=\s*(.*)$", I | RegexOptions.Singleline)).Success)
                vars[m.Groups[1].Value] = Scalar(m.Groups[2].Value, vars);
            else if (Regex.IsMatch(st, @"^SELECT\s+@\w+\s*=", I))
            {
                string rest = st.Substring(6);
                int from = TopLevelWord(rest, "FROM");
                string list = from < 0 ? rest : rest[..from];
                var sets = TopLevel(list, ',').Select(a => Regex.Match(a.Trim(), @"^@(\w+)\s*=\s*(.*)$", RegexOptions.Singleline)).ToList();
                var r = Query("SELECT " + string.Join(", ", sets.Select(s => s.Groups[2].Value)) + " " + (from < 0 ? "" : rest[from..]), vars);
                if (r.Rows.Count > 0)
                    for (int i = 0; i < sets.Count; i++) vars[sets[i].Groups[1].Value] = r.Rows[^1][i];
            }
            else
            {
                string s = st, table = null;
                if (schema && Regex.IsMatch(s, @"^CREATE\s+TABLE\b", I))
                {
                    s = TSql.Translate(s, this, TSql.SchemaRules);
                    table = Bare(TSql.Translate(Regex.Match(s, @"^CREATE\s+TABLE\s+([\[\]""\w\.]+)", I).Groups[1].Value, this, TSql.Rules));
                    var id = Regex.Match(s, @"([\[\]""\w]+)\s+INTEGER PRIMARY KEY AUTOINCREMENT");
                    if (id.Success) identity[table] = id.Groups[1].Value.Trim('[', ']', '"');
                }
                results.Add(Query(s, vars));
                if (table != null) CanonDates(table);
            }
        }
    }

    // A date column keeps its values in TSql's one text form, however they were written, as SQL Server converts them.
    void CanonDates(string table)
    {
        var sets = Query("PRAGMA table_info(\"" + table + "\")", null, false).Rows.Where(r => Regex.IsMatch((string)r[2], @"^(DATETIME2?|SMALLDATETIME|DATE)\b", I))
            .Select(r => "\"" + r[1] + "\" = coalesce(tsql_datetime(\"" + r[1] + "\"), \"" + r[1] + "\")").ToList();
        if (sets.Count == 0) return;
        foreach (string ev in new[] { "INSERT", "UPDATE" })
            Query("CREATE TRIGGER \"" + table + "_" + ev + "\" AFTER " + ev + " ON \"" + table + "\" BEGIN UPDATE \"" + table + "\" SET " + string.Join(", ", sets) + " WHERE rowid = NEW.rowid; END", null, false);
    }

    object Scalar(string expr, Dictionary<string, object> vars)
    {
        var r = Query("SELECT " + expr, vars);
        return r.Rows.Count > 0 ? r.Rows[0][0] : null;
    }

    // Translates one statement, binds the variables it names and runs it on SQLite.
    public Result Query(string sql, Dictionary<string, object> vars, bool translate = true)
    {
        string q = translate ? TSql.Translate(sql, this, TSql.Rules) : sql;
        if (raw.sqlite3_prepare_v2(conn.Handle, q, out sqlite3_stmt stmt) != raw.SQLITE_OK) throw Fail(q);
        try
        {
            for (int i = 1; i <= raw.sqlite3_bind_parameter_count(stmt); i++)
            {
                string pn = raw.sqlite3_bind_parameter_name(stmt, i).utf8_to_string();
                if (pn == null || !vars.TryGetValue(pn.TrimStart('@', ':', '$'), out var v)) throw new SqlError("Must declare the scalar variable \"" + pn + "\".", 137);
                Bind(stmt, i, v);
            }
            var r = new Result();
            int cols = raw.sqlite3_column_count(stmt);
            if (cols > 0)
            {
                r.Names = Enumerable.Range(0, cols).Select(i => Label(raw.sqlite3_column_name(stmt, i).utf8_to_string())).ToList();
                r.Decls = Enumerable.Range(0, cols).Select(i => raw.sqlite3_column_decltype(stmt, i).utf8_to_string()).ToList();
                r.Rows = new List<object[]>();
            }
            int rc;
            while ((rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW)
                r.Rows?.Add(Enumerable.Range(0, cols).Select(i => Column(stmt, i)).ToArray());
            if (rc != raw.SQLITE_DONE) throw Fail(q);
            string verb = Regex.Match(q, @"^\s*(\w+)").Groups[1].Value.ToUpperInvariant();
            if (cols > 0) { r.Command = 0xC1; r.Count = r.Rows.Count; }
            else if (verb == "INSERT" || verb == "UPDATE" || verb == "DELETE")
            {
                r.Command = verb == "INSERT" ? (ushort)0xC3 : verb == "DELETE" ? (ushort)0xC4 : (ushort)0xC5;
                r.Count = raw.sqlite3_changes(conn.Handle);
            }
            return r;
        }
        finally
        {
            raw.sqlite3_finalize(stmt);
        }
    }

    SqlError Fail(string q) => new SqlError(raw.sqlite3_errmsg(conn.Handle).utf8_to_string() + " (the SQL Server stand-in ran: " + q + ")");

    // SQL Server gives an expression without an alias no column name.
    static string Label(string n) => Regex.IsMatch(n ?? "", @"^[A-Za-z_#@][\w#@$]*$") ? n : "";

    static object Column(sqlite3_stmt s, int i) => raw.sqlite3_column_type(s, i) switch
    {
        raw.SQLITE_INTEGER => raw.sqlite3_column_int64(s, i),
        raw.SQLITE_FLOAT => raw.sqlite3_column_double(s, i),
        raw.SQLITE_TEXT => raw.sqlite3_column_text(s, i).utf8_to_string(),
        raw.SQLITE_BLOB => raw.sqlite3_column_blob(s, i).ToArray(),
        _ => null,
    };

    static void Bind(sqlite3_stmt s, int i, object v)
    {
        switch (v)
        {
            case null: raw.sqlite3_bind_null(s, i); break;
            case bool b: raw.sqlite3_bind_int64(s, i, b ? 1 : 0); break;
            case long or int or short or byte: raw.sqlite3_bind_int64(s, i, Convert.ToInt64(v)); break;
            case double or float or decimal: raw.sqlite3_bind_double(s, i, Convert.ToDouble(v)); break;
            case DateTime d: raw.sqlite3_bind_text(s, i, TSql.Canon(d)); break;
            case byte[] a: raw.sqlite3_bind_blob(s, i, a); break;
            default: raw.sqlite3_bind_text(s, i, Convert.ToString(v, CultureInfo.InvariantCulture)); break;
        }
    }

    // A value given to a parameter or variable takes its declared type, as in SQL Server.
    static object Coerce(object v, string type)
    {
        string t = Regex.Match(type, @"^\w+").Value.ToLowerInvariant();
        if (v == null) return null;
        if (t == "date") return TSql.Date(v)?.Date;
        if (t.Contains("datetime")) return TSql.Date(v);
        // A string that does not parse stays a string here, unlike SQL Server, which raises a
        // conversion error.
        if (v is string s && (t.EndsWith("int") || t == "bit") && long.TryParse(s, out long n)) return n;
        if (v is string f && (t is "decimal" or "numeric" or "float" or "real" or "money") && double.TryParse(f, NumberStyles.Float, CultureInfo.InvariantCulture, out double x)) return x;
        return v;
    }

    // Another catalog named by a three-part name: attached to this connection and locked with this one.
    public string Use(string name)
    {
        if (name.Equals(Name, StringComparison.OrdinalIgnoreCase)) return "";
        var other = Get(name) ?? throw new SqlError("Database '" + name + "' does not exist. Make sure that the name is entered correctly.", 911);
        held ??= new List<Catalog>();
        if (!held.Contains(other)) { Monitor.Enter(other.Gate); held.Add(other); }
        if (attached.Add(name)) Query("ATTACH DATABASE 'file:standin_" + name + "?mode=memory&cache=shared' AS \"" + name + "\"", null, false);
        return "\"" + name + "\".";
    }

    public static void ReleaseHeld()
    {
        if (held == null) return;
        foreach (var c in held) Monitor.Exit(c.Gate);
        held.Clear();
    }

    // For `insert into T values(...)`: the column list without the IDENTITY column, which SQL Server skips.
    public string InsertColumns(string table)
    {
        if (!identity.TryGetValue(Bare(table), out string id)) return "";
        var cols = Query("PRAGMA table_info(\"" + Bare(table) + "\")", null, false).Rows.Select(r => (string)r[1]).Where(c => !c.Equals(id, StringComparison.OrdinalIgnoreCase));
        return " (" + string.Join(", ", cols.Select(c => "\"" + c + "\"")) + ")";
    }

    // Statements separated by ; outside quotes, brackets, parentheses; comments dropped.
    public static List<string> Split(string sql) => TopLevel(Strip(sql), ';').Select(s => s.Trim()).Where(s => s != "").ToList();

    static string Strip(string sql)
    {
        var sb = new StringBuilder();
        for (int i = 0; i < sql.Length; i++)
        {
            if (sql[i] == '-' && i + 1 < sql.Length && sql[i + 1] == '-') { while (i < sql.Length && sql[i] != '\n') i++; sb.Append('\n'); continue; }
            if (sql[i] == '/' && i + 1 < sql.Length && sql[i + 1] == '*') { int e = sql.IndexOf("*/", i + 2); i = e < 0 ? sql.Length : e + 1; sb.Append(' '); continue; }
            if (sql[i] == '\'' || sql[i] == '[' || sql[i] == '"')
            {
                char close = sql[i] == '[' ? ']' : sql[i];
                int e = sql.IndexOf(close, i + 1);
                e = e < 0 ? sql.Length - 1 : e;
                sb.Append(sql, i, e - i + 1);
                i = e;
                continue;
            }
            sb.Append(sql[i]);
        }
        return sb.ToString();
    }

    // Splits at sep where it stands outside quotes, brackets and parentheses.
    static List<string> TopLevel(string s, char sep)
    {
        var parts = new List<string>();
        int depth = 0, start = 0;
        for (int i = 0; i < s.Length; i++)
        {
            char ch = s[i];
            if (ch == '\'' || ch == '[' || ch == '"') { int e = s.IndexOf(ch == '[' ? ']' : ch, i + 1); i = e < 0 ? s.Length : e; }
            else if (ch == '(') depth++;
            else if (ch == ')') depth--;
            else if (ch == sep && depth == 0) { parts.Add(s[start..i]); start = i + 1; }
        }
        parts.Add(s[start..]);
        return parts.Where(p => p.Trim() != "").ToList();
    }

    static int TopLevelWord(string s, string word)
    {
        int depth = 0;
        for (int i = 0; i < s.Length; i++)
        {
            char ch = s[i];
            if (ch == '\'' || ch == '[' || ch == '"') { int e = s.IndexOf(ch == '[' ? ']' : ch, i + 1); i = e < 0 ? s.Length : e; }
            else if (ch == '(') depth++;
            else if (ch == ')') depth--;
            else if (depth == 0 && Regex.IsMatch(s.Substring(i), "^" + word + @"\b", I) && (i == 0 || !char.IsLetterOrDigit(s[i - 1]) && s[i - 1] != '_')) return i;
        }
        return -1;
    }
}
