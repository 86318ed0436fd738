// Part of the Microsoft SQL Server stand-in (tests and the example): the T-SQL that the DAOs send,
// rewritten for SQLite. Every rewrite lives in Rules, in order; every T-SQL function that SQLite
// lacks is registered in Register. Add one line per new form a DAO sends.
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

static class TSql
{
    const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;

    static (Regex, Func<Match, Catalog, string>) R(string pattern, string replacement) => (new Regex(pattern, I), (m, c) => m.Result(replacement));
    static (Regex, Func<Match, Catalog, string>) R(string pattern, Func<Match, Catalog, string> f) => (new Regex(pattern, I), f);

    // Applied in order to each statement; each rule is repeated until it changes nothing more.
    public static readonly List<(Regex, Func<Match, Catalog, string>)> Rules = new()
    {
        R(@"\[?(\w+)\]?\.\[?dbo\]?\.", (m, c) => c.Use(m.Groups[1].Value)),                // [aspnetdb].[dbo].[X]: another catalog, attached
        R(@"(\[dbo\]|\bdbo)\s*\.", ""),                                                      // [dbo].[X], dbo.X
        R(@"'(?:[^']|'')*'|\bN(?=')", (m, c) => m.Length == 1 ? "" : m.Value),                // N'...': the prefix goes, a literal's text stays
        R(@"'(true|false)'", (m, c) => m.Groups[1].Value.ToLowerInvariant() == "true" ? "1" : "0"), // 'True' into a BIT
        R(@"\bISNULL\s*\(", "IFNULL("),
        R(@"\bDATEADD\s*\(\s*(\w+)\s*,(?<a>(?:[^()']|'[^']*'|\((?<d>)|\)(?<-d>))*?)(?(d)(?!))\)", "(dateadd('$1',${a}) COLLATE tsql_date)"), // a date: compares with date text as a date
        R(@"\b(DATEDIFF|DATEPART)\s*\(\s*(\w+)\s*,", "$1('$2',"),                             // the date part as text
        R(@"\bCAST\s*\((?<e>(?:[^()]|\((?<d>)|\)(?<-d>))*?)(?(d)(?!))\s+AS\s+(?<t>\w+)(?:\s*\([^()]*\))?\s*\)", (m, c) => Cast(m.Groups["e"].Value, m.Groups["t"].Value)),
        R(@"\bSCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY", "last_insert_rowid()"),
        R(@"\bSELECT(\s+DISTINCT)?\s+TOP\s*\(?\s*(\d+)\s*\)?(?<rest>(?:[^()']|'[^']*'|\((?<d>)|\)(?<-d>))*)(?(d)(?!))", "SELECT$1 ${rest} LIMIT $2"),
        R(@"'\s*\+", "' ||"),                                                       // 'a' + x: string concatenation
        R(@"\+\s*'", "|| '"),
        R(@"^\s*insert\s+into\s+([\w\[\]""]+)\s+values\s*\(", (m, c) => "insert into " + m.Groups[1].Value + c.InsertColumns(m.Groups[1].Value) + " values("),
    };

    // Only for the CREATE TABLE statements of db/sqlserver/<Catalog>.sql, before Rules.
    public static readonly List<(Regex, Func<Match, Catalog, string>)> SchemaRules = new()
    {
        R(@"\s\[?(?:int|bigint|smallint)\]?\s+(?:NOT\s+NULL\s+)?IDENTITY\s*(?:\(\s*\d+\s*,\s*\d+\s*\))?(?:\s+NOT\s+NULL)?(?:\s+PRIMARY\s+KEY)?", " INTEGER PRIMARY KEY AUTOINCREMENT"),
        R(@"(?<=AUTOINCREMENT[\s\S]*)\bPRIMARY\s+KEY", "UNIQUE"),                             // one key only: the identity
        R(@"\b(NON)?CLUSTERED\b", ""),
        R(@"\(\s*MAX\s*\)", ""),
        R(@"DEFAULT\s*\(*\s*GETDATE\s*\(\s*\)\s*\)*", "DEFAULT (strftime('%Y-%m-%d %H:%M:%f','now','localtime'))"),
        R(@"(?<=[\w\]""]\s+)(DATETIME2?|SMALLDATETIME|DATE)\b(?!\s+COLLATE)", "$1 COLLATE tsql_date"), // a date column compares with date text as a date
    };

    public static string Translate(string sql, Catalog cat, List<(Regex, Func<Match, Catalog, string>)> rules)
    {
        foreach (var (re, f) in rules)
        {
            for (int n = 0; n < 10; n++)
            {
                string next = re.Replace(sql, m => f(m, cat));
                if (next == sql) break;
                sql = next;
            }
        }
        return sql;
    }

    static string Cast(string e, string type)
    {
        switch (type.ToLowerInvariant())
        {
            case "date": return "(tsql_date(" + e + ") COLLATE tsql_date)";
            case "datetime": case "datetime2": case "smalldatetime": return "(tsql_datetime(" + e + ") COLLATE tsql_date)";
            case "int": case "integer": case "bigint": case "smallint": case "tinyint": case "bit": return "CAST(" + e + " AS INTEGER)";
            case "decimal": case "numeric": case "float": case "real": case "money": return "CAST(" + e + " AS REAL)";
            default: return "CAST(" + e + " AS TEXT)";
        }
    }

    // The T-SQL functions that SQLite lacks.
    public static void Register(SqliteConnection c)
    {
        c.CreateFunction("getdate", () => Canon(DateTime.Now), false);
        c.CreateFunction("year", (object d) => Date(d)?.Year);
        c.CreateFunction("month", (object d) => Date(d)?.Month);
        c.CreateFunction("day", (object d) => Date(d)?.Day);
        c.CreateFunction("tsql_date", (object d) => Date(d) is DateTime x ? Canon(x.Date) : null);
        c.CreateFunction("tsql_datetime", (object d) => Date(d) is DateTime x ? Canon(x) : null);
        c.CreateFunction("dateadd", (string part, object n, object d) => Date(d) is DateTime x && n != null ? Canon(Add(part, Convert.ToInt64(n), x)) : null);
        c.CreateFunction("datediff", (string part, object a, object b) => Date(a) is DateTime x && Date(b) is DateTime y ? Diff(part, x, y) : (long?)null);
        c.CreateFunction("datepart", (string part, object d) => Date(d) is DateTime x ? Part(part, x) : (long?)null);
        c.CreateCollation("tsql_date", (a, b) => string.CompareOrdinal(Canon(a), Canon(b)));
        c.CreateFunction("charindex", (string find, string s) => find == null || s == null ? (long?)null : s.IndexOf(find, StringComparison.OrdinalIgnoreCase) + 1);
    }

    static DateTime Add(string part, long n, DateTime d) => part.ToLowerInvariant() switch
    {
        "year" or "yy" or "yyyy" => d.AddYears((int)n),
        "month" or "mm" or "m" => d.AddMonths((int)n),
        "week" or "wk" or "ww" => d.AddDays(7 * n),
        "hour" or "hh" => d.AddHours(n),
        "minute" or "mi" or "n" => d.AddMinutes(n),
        "second" or "ss" or "s" => d.AddSeconds(n),
        "millisecond" or "ms" => d.AddMilliseconds(n),
        _ => d.AddDays(n),
    };

    static long Diff(string part, DateTime a, DateTime b) => part.ToLowerInvariant() switch
    {
        "year" or "yy" or "yyyy" => b.Year - a.Year,
        "month" or "mm" or "m" => (b.Year - a.Year) * 12 + b.Month - a.Month,
        "hour" or "hh" => (long)((b.Date.AddHours(b.Hour) - a.Date.AddHours(a.Hour)).TotalHours),
        "minute" or "mi" or "n" => (long)((b.AddTicks(-(b.Ticks % TimeSpan.TicksPerMinute)) - a.AddTicks(-(a.Ticks % TimeSpan.TicksPerMinute))).TotalMinutes),
        "second" or "ss" or "s" => (long)((b.AddTicks(-(b.Ticks % TimeSpan.TicksPerSecond)) - a.AddTicks(-(a.Ticks % TimeSpan.TicksPerSecond))).TotalSeconds),
        _ => (b.Date - a.Date).Days,
    };

    static long Part(string part, DateTime d) => part.ToLowerInvariant() switch
    {
        "year" or "yy" or "yyyy" => d.Year,
        "month" or "mm" or "m" => d.Month,
        "hour" or "hh" => d.Hour,
        "minute" or "mi" or "n" => d.Minute,
        "weekday" or "dw" => (int)d.DayOfWeek + 1,
        _ => d.Day,
    };

    // DATETIME values are kept as text in one form (Catalog's triggers), so that they compare and sort as SQL Server's do.
    public const string Format = "yyyy-MM-dd HH:mm:ss.fff";
    static readonly Regex DateLike = new(@"^(\d{4}-\d{2}-\d{2}(?:[ T]\d{2}:\d{2}(?::\d{2}(?:\.\d{1,7})?)?)?|\d{1,2}/\d{1,2}/\d{4}(?: \d{1,2}:\d{2}:\d{2}(?: [AP]M)?)?)$");

    public static string Canon(DateTime d) => d.ToString(Format, CultureInfo.InvariantCulture);
    public static string Canon(string s) => DateLike.IsMatch(s) && Date(s) is DateTime d ? Canon(d) : s;

    public static DateTime? Date(object v)
    {
        switch (v)
        {
            case null: return null;
            case DateTime d: return d;
            case long n: return new DateTime(1900, 1, 1).AddDays(n);            // SQL Server: a number is days since 1900-01-01
            case double x: return new DateTime(1900, 1, 1).AddDays(x);
            case string s:
                if (DateTime.TryParseExact(s, new[] { Format, "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyyMMdd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.FFFFFFF" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out var e)) return e;
                return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out var f) ? f : null;
            default: return null;
        }
    }
}
