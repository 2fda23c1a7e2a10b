// Stand-in for SQL Server: the T-SQL built-in functions, registered as SQLite functions on each connection.
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

static class Functions
{
    public const string Version = "Microsoft SQL Server 2019 (RTM) - 15.0.2000.5 (X64) (stand-in on SQLite)";
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public static string Now() => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
    static string Fmt(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
    static DateTime? Date(object v) => v switch
    {
        null or DBNull => null,
        string s => DateTime.Parse(s, Inv),
        long l => new DateTime(1900, 1, 1).AddDays(l),
        double d => new DateTime(1900, 1, 1).AddDays(d),
        _ => null,
    };

    public static void Register(SqliteConnection con, Catalog cat, Session s)
    {
        con.CreateFunction("STANDIN_GETDATE", () => Now(), false);
        con.CreateFunction("GETUTCDATE", () => Fmt(DateTime.UtcNow), false);
        con.CreateFunction("SYSUTCDATETIME", () => Fmt(DateTime.UtcNow), false);
        con.CreateFunction("NEWID", () => Guid.NewGuid().ToString().ToUpperInvariant(), false);
        // NEWSEQUENTIALID returns a random GUID here, as NEWID does; SQL Server gives increasing
        // values and allows the function only in a DEFAULT constraint.
        con.CreateFunction("NEWSEQUENTIALID", () => Guid.NewGuid().ToString().ToUpperInvariant(), false);
        con.CreateFunction("STANDIN_DATETIME", (object v) => Date(v) is DateTime d ? Fmt(d) : null, true);
        con.CreateFunction("STANDIN_LEN", (string v) => v == null ? (long?)null : v.TrimEnd(' ').Length, true);
        // A string counts two bytes per character here even if it came from varchar, and any other
        // non-null value counts 8; SQL Server returns the stored size, such as 1 byte per varchar
        // character or 4 for an int.
        con.CreateFunction("DATALENGTH", (object v) => v switch { null => (long?)null, byte[] b => b.Length, string t => t.Length * 2, _ => 8 }, true);
        con.CreateFunction("STANDIN_LEFT", (string v, long n) => v == null ? null : v.Substring(0, (int)Math.Min(Math.Max(n, 0), v.Length)), true);
        con.CreateFunction("STANDIN_RIGHT", (string v, long n) => v == null ? null : v.Substring(v.Length - (int)Math.Min(Math.Max(n, 0), v.Length)), true);
        con.CreateFunction("STANDIN_CEILING", (double v) => Math.Ceiling(v), true);
        con.CreateFunction("FLOOR", (double v) => Math.Floor(v), true);
        con.CreateFunction("POWER", (double a, double b) => Math.Pow(a, b), true);
        con.CreateFunction("SQUARE", (double a) => a * a, true);
        con.CreateFunction("SQRT", (double a) => Math.Sqrt(a), true);
        // Matching ignores case here whatever the data; SQL Server follows the input's collation,
        // so a case-sensitive collation matches case.
        con.CreateFunction("CHARINDEX", (string find, string s1) => find == null || s1 == null ? (long?)null : s1.IndexOf(find, StringComparison.OrdinalIgnoreCase) + 1, true);
        con.CreateFunction("CHARINDEX", (string find, string s1, long start) =>
            find == null || s1 == null ? (long?)null : s1.IndexOf(find, (int)Math.Clamp(start - 1, 0, s1.Length), StringComparison.OrdinalIgnoreCase) + 1, true);
        con.CreateFunction("SPACE", (long n) => new string(' ', (int)Math.Max(0, n)), true);
        con.CreateFunction("REPLICATE", (string v, long n) => v == null ? null : string.Concat(Enumerable.Repeat(v, (int)Math.Max(0, n))), true);
        con.CreateFunction("REVERSE", (string v) => v == null ? null : new string(v.Reverse().ToArray()), true);
        con.CreateFunction("STR", (double v) => v.ToString("0", Inv).PadLeft(10), true);
        con.CreateFunction("ISNUMERIC", (object v) => v is long or double ? 1L : v is string t && double.TryParse(t, NumberStyles.Float, Inv, out _) ? 1L : 0L, true);
        con.CreateFunction("ISDATE", (object v) => v is string t && DateTime.TryParse(t, Inv, DateTimeStyles.None, out _) ? 1L : 0L, true);
        con.CreateFunction("YEAR", (object v) => Date(v)?.Year, true);
        con.CreateFunction("MONTH", (object v) => Date(v)?.Month, true);
        con.CreateFunction("DAY", (object v) => Date(v)?.Day, true);
        con.CreateFunction("EOMONTH", (object v) => Date(v) is DateTime d ? Fmt(new DateTime(d.Year, d.Month, DateTime.DaysInMonth(d.Year, d.Month))) : null, true);
        con.CreateFunction("STANDIN_DATEADD", (string part, long n, object v) => Date(v) is DateTime d ? Fmt(AddPart(d, part, n)) : null, true);
        con.CreateFunction("STANDIN_DATEDIFF", (string part, object a, object b) => Date(a) is DateTime x && Date(b) is DateTime y ? Diff(part, x, y) : (long?)null, true);
        con.CreateFunction("STANDIN_DATEPART", (string part, object v) => Date(v) is DateTime d ? Part(part, d) : (long?)null, true);
        con.CreateFunction("STANDIN_DATENAME", (string part, object v) => Date(v) is DateTime d
            ? part.StartsWith("m") && part != "minute" && part != "mi" ? d.ToString("MMMM", Inv) : part.StartsWith("dw") || part == "weekday" ? d.DayOfWeek.ToString() : Part(part, d).ToString(Inv)
            : null, true);
        con.CreateFunction("FORMAT", (object v, string f) => v is string t && DateTime.TryParse(t, Inv, DateTimeStyles.None, out var d) ? d.ToString(f, Inv)
            : v is long l ? l.ToString(f, Inv) : v is double x ? x.ToString(f, Inv) : v?.ToString(), true);
        con.CreateFunction("QUOTENAME", (string v) => v == null ? null : "[" + v.Replace("]", "]]") + "]", true);
        con.CreateFunction("DB_NAME", () => s?.Database ?? cat.Name, false);
        con.CreateFunction("DB_NAME", (object id) => id is long l && l >= 1 && l <= Catalog.Names().Count ? Catalog.Names()[(int)l - 1] : null, false);
        con.CreateFunction("DB_ID", () => (long)Catalog.Names().FindIndex(n => n.Equals(s?.Database ?? cat.Name, StringComparison.OrdinalIgnoreCase)) + 1, false);
        con.CreateFunction("DB_ID", (string n) => Catalog.Names().FindIndex(x => x.Equals(n, StringComparison.OrdinalIgnoreCase)) is int i and >= 0 ? i + 1L : (long?)null, false);
        con.CreateFunction("SCHEMA_NAME", () => "dbo", true);
        con.CreateFunction("SCHEMA_NAME", (object id) => id is long l && l == 4 ? "sys" : "dbo", true);
        con.CreateFunction("SCHEMA_ID", () => 1L, true);
        con.CreateFunction("SUSER_SNAME", () => s?.User ?? "sa", false);
        con.CreateFunction("SUSER_NAME", () => s?.User ?? "sa", false);
        con.CreateFunction("USER_NAME", () => "dbo", false);
        con.CreateFunction("CURRENT_USER", () => "dbo", false);
        con.CreateFunction("HOST_NAME", () => Environment.MachineName, false);
        con.CreateFunction("APP_NAME", () => s?.AppName ?? "", false);
        // These checks return 1 for any role or database; SQL Server returns 0 where the login
        // lacks the membership or access.
        con.CreateFunction("IS_SRVROLEMEMBER", (string r) => 1L, false);
        con.CreateFunction("IS_MEMBER", (string r) => 1L, false);
        con.CreateFunction("HAS_DBACCESS", (string r) => 1L, false);
        con.CreateFunction("SCOPE_IDENTITY", () => s?.LastIdentity, false);
        // The table name is ignored and the session's last identity is returned; SQL Server gives
        // the last identity made for that table by any session.
        con.CreateFunction("IDENT_CURRENT", (string t) => s?.LastIdentity, false);
        con.CreateFunction("OBJECT_ID", (string n) => s?.ObjectId(n), false);
        con.CreateFunction("OBJECT_ID", (string n, string type) => s?.ObjectId(n), false);
        con.CreateFunction("OBJECT_NAME", (long id) => s?.ObjectName(id), false);
        con.CreateFunction("CONNECTIONPROPERTY", (string p) => p?.ToLowerInvariant() switch
        {
            "net_transport" => "TCP", "protocol_type" => "TSQL", "auth_scheme" => "SQL", "local_net_address" or "client_net_address" => "127.0.0.1", _ => null,
        }, false);
        con.CreateFunction("SERVERPROPERTY", (string p) => ServerProperty(p), false);
        con.CreateFunction("DATABASEPROPERTYEX", (string db, string p) => p.Equals("Collation", StringComparison.OrdinalIgnoreCase) ? "SQL_Latin1_General_CP1_CI_AS"
            : p.Equals("Status", StringComparison.OrdinalIgnoreCase) ? "ONLINE" : p.Equals("Updateability", StringComparison.OrdinalIgnoreCase) ? "READ_WRITE" : (object)0L, false);
        con.CreateFunction("CONCAT", (object[] a) => string.Concat(a.Select(x => x is double d ? d.ToString(Inv) : Convert.ToString(x, Inv))), true);
        con.CreateFunction("CONCAT_WS", (object[] a) => string.Join(Convert.ToString(a[0], Inv), a.Skip(1).Where(x => x != null && x is not DBNull).Select(x => Convert.ToString(x, Inv))), true);
    }

    public static object ServerProperty(string p) => p?.ToLowerInvariant() switch
    {
        "productversion" => "15.0.2000.5",
        "productlevel" => "RTM",
        "edition" => "Developer Edition (64-bit)",
        "editionid" => 1493598291L,
        "engineedition" => 3L,
        "machinename" or "servername" or "computernamephysicalnetbios" => Environment.MachineName,
        "instancename" => null,
        "collation" => "SQL_Latin1_General_CP1_CI_AS",
        "isintegratedsecurityonly" or "isclustered" or "isfulltextinstalled" or "issingleuser" or "ishadrenabled" or "isxtpsupported" or "ispolybaseinstalled" => 0L,
        "productmajorversion" => "15",
        "productminorversion" => "0",
        "productbuild" => "2000",
        "resourceversion" => "15.00.2000",
        "lcid" or "sqlsortorder" => 1033L,
        "processid" => (long)Environment.ProcessId,
        _ => null,
    };

    static DateTime AddPart(DateTime d, string part, long n) => part switch
    {
        "year" or "yy" or "yyyy" => d.AddYears((int)n),
        "quarter" or "qq" or "q" => d.AddMonths((int)n * 3),
        "month" or "mm" or "m" => d.AddMonths((int)n),
        "week" or "wk" or "ww" => d.AddDays(7 * n),
        "hour" or "hh" => d.AddHours(n),
        "minute" or "mi" or "n" => d.AddMinutes(n),
        "second" or "ss" or "s" => d.AddSeconds(n),
        "millisecond" or "ms" => d.AddMilliseconds(n),
        _ => d.AddDays(n),
    };

    /// <summary>
    /// Weeks and seconds come from elapsed time here, where SQL Server counts boundaries crossed:
    /// 23:59:59.900 to 00:00:00.100 the next day gives 0 seconds here and 1 in SQL Server.
    /// </summary>
    static long Diff(string part, DateTime a, DateTime b) => part switch
    {
        "year" or "yy" or "yyyy" => b.Year - a.Year,
        "quarter" or "qq" or "q" => (b.Year - a.Year) * 4 + (b.Month - 1) / 3 - (a.Month - 1) / 3,
        "month" or "mm" or "m" => (b.Year - a.Year) * 12 + b.Month - a.Month,
        "week" or "wk" or "ww" => (long)Math.Floor((b.Date - a.Date).TotalDays / 7),
        "hour" or "hh" => (long)(new DateTime(b.Year, b.Month, b.Day, b.Hour, 0, 0) - new DateTime(a.Year, a.Month, a.Day, a.Hour, 0, 0)).TotalHours,
        "minute" or "mi" or "n" => (long)(b.AddSeconds(-b.Second) - a.AddSeconds(-a.Second)).TotalMinutes,
        "second" or "ss" or "s" => (long)(b - a).TotalSeconds,
        "millisecond" or "ms" => (long)(b - a).TotalMilliseconds,
        _ => (long)(b.Date - a.Date).TotalDays,
    };

    static long Part(string part, DateTime d) => part switch
    {
        "year" or "yy" or "yyyy" => d.Year,
        "quarter" or "qq" or "q" => (d.Month - 1) / 3 + 1,
        "month" or "mm" or "m" => d.Month,
        "dayofyear" or "dy" or "y" => d.DayOfYear,
        "weekday" or "dw" => (int)d.DayOfWeek + 1,
        "week" or "wk" or "ww" => CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday),
        "hour" or "hh" => d.Hour,
        "minute" or "mi" or "n" => d.Minute,
        "second" or "ss" or "s" => d.Second,
        "millisecond" or "ms" => d.Millisecond,
        _ => d.Day,
    };
}
