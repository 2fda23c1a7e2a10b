// Stand-in for SQL Server: catalogs (one SQLite file each), column types, procedures and the sys/INFORMATION_SCHEMA views.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>
/// Emulates a SQL Server catalog layer on SQLite. Column maps declared T-SQL types to SqlKind
/// values and converts values between SQLite storage and client types. Procedure splits CREATE
/// PROCEDURE text into parameters and body tokens. Catalog keeps one SQLite file per database,
/// cached in a shared dictionary guarded by a lock. Get runs the scripts folder only when a
/// non-master file lacks the __standin_procs table, then loads stored procedures from that table.
/// Open gives each connection registered functions and empty in-memory sys and INFORMATION_SCHEMA
/// schemas, which RefreshCatalogViews rebuilds from SQLite's schema.
/// </summary>
enum SqlKind { TinyInt, SmallInt, Int, BigInt, Bit, Float, Real, Money, DateTime, Date, DateTime2, Guid, Decimal, NVarChar, VarChar, VarBinary, Timestamp }

/// <summary>A result column (or parameter) with its SQL Server type and, for browse mode, where it comes from.</summary>
sealed class Column
{
    public string Name = "";
    public SqlKind Kind = SqlKind.NVarChar;
    public int MaxLen = -1;             // characters/bytes; -1 = max
    public byte Precision = 18, Scale;
    public bool Nullable = true, Updatable, Identity, Key, Hidden;
    public string BaseTable, BaseColumn;

    /// <summary>Parses a declared T-SQL type ("nvarchar(50)", "decimal(18,2)", "timestamp", ...); null if unknown.</summary>
    public static Column FromDeclared(string name, string decl)
    {
        if (string.IsNullOrWhiteSpace(decl)) return null;
        var m = Regex.Match(decl.Trim(), @"^\[?(\w+)\]?\s*(?:\(\s*(-?\d+|max)\s*(?:,\s*(\d+)\s*)?\))?", RegexOptions.IgnoreCase);
        if (!m.Success) return null;
        var c = new Column { Name = name };
        string a1 = m.Groups[2].Value;
        int n = a1.Length == 0 ? 0 : a1.Equals("max", StringComparison.OrdinalIgnoreCase) ? -1 : int.Parse(a1);
        switch (m.Groups[1].Value.ToLowerInvariant())
        {
            case "tinyint": c.Kind = SqlKind.TinyInt; break;
            case "smallint": c.Kind = SqlKind.SmallInt; break;
            case "int": case "integer": c.Kind = SqlKind.Int; break;
            case "bigint": c.Kind = SqlKind.BigInt; break;
            case "bit": c.Kind = SqlKind.Bit; break;
            case "float": c.Kind = SqlKind.Float; break;
            case "real": c.Kind = SqlKind.Real; break;
            case "money": case "smallmoney": c.Kind = SqlKind.Money; break;
            case "datetime": case "smalldatetime": c.Kind = SqlKind.DateTime; break;
            // datetimeoffset is read as datetime2 in this stub, so its offset and its own type
            // name are lost, whereas SQL Server keeps datetimeoffset as a distinct type.
            case "datetime2": case "datetimeoffset": c.Kind = SqlKind.DateTime2; break;
            case "date": c.Kind = SqlKind.Date; break;
            case "uniqueidentifier": c.Kind = SqlKind.Guid; break;
            case "decimal": case "numeric":
                c.Kind = SqlKind.Decimal; c.Precision = (byte)(a1.Length == 0 ? 18 : n);
                c.Scale = (byte)(m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0); break;
            case "nvarchar": case "nchar": case "sysname": c.Kind = SqlKind.NVarChar; c.MaxLen = a1.Length == 0 ? (decl.StartsWith("sysname", StringComparison.OrdinalIgnoreCase) ? 128 : 1) : n; break;
            case "varchar": case "char": c.Kind = SqlKind.VarChar; c.MaxLen = a1.Length == 0 ? 1 : n; break;
            // time becomes nvarchar(max) here, unlike SQL Server, where time is its own type with
            // a fixed size.
            case "ntext": case "xml": case "text": case "time": c.Kind = SqlKind.NVarChar; c.MaxLen = -1; break;
            case "varbinary": case "binary": c.Kind = SqlKind.VarBinary; c.MaxLen = a1.Length == 0 ? 1 : n; break;
            case "image": c.Kind = SqlKind.VarBinary; c.MaxLen = -1; break;
            case "timestamp": case "rowversion": c.Kind = SqlKind.Timestamp; c.MaxLen = 8; break;
            default: return null;
        }
        return c;
    }

    /// <summary>The T-SQL name of this type, as sys.types / INFORMATION_SCHEMA show it.</summary>
    public string TypeName => Kind switch
    {
        SqlKind.Guid => "uniqueidentifier", SqlKind.NVarChar => "nvarchar", SqlKind.VarChar => "varchar", SqlKind.VarBinary => "varbinary",
        SqlKind.Timestamp => "timestamp", _ => Kind.ToString().ToLowerInvariant(),
    };

    /// <summary>Guesses a type from values when no declared type is known.</summary>
    public static Column FromValues(string name, IEnumerable<object> values)
    {
        var nn = values.Where(v => v != null).ToList();
        var c = new Column { Name = name };
        if (nn.Count == 0) { c.Kind = SqlKind.NVarChar; c.MaxLen = 4000; }
        else if (nn.All(v => v is long)) c.Kind = nn.All(v => (long)v >= int.MinValue && (long)v <= int.MaxValue) ? SqlKind.Int : SqlKind.BigInt;
        else if (nn.All(v => v is long || v is double)) c.Kind = SqlKind.Float;
        else if (nn.All(v => v is byte[])) c.Kind = SqlKind.VarBinary;
        else if (nn.All(v => v is string s && s.Length == 36 && Guid.TryParse(s, out _))) c.Kind = SqlKind.Guid;
        else if (nn.All(v => v is string s && Regex.IsMatch(s, @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}$"))) c.Kind = SqlKind.DateTime;
        else { c.Kind = SqlKind.NVarChar; c.MaxLen = nn.Max(v => Str(v).Length) <= 4000 ? 4000 : -1; }
        return c;
    }

    static string Str(object v) => v switch
    {
        double d => d.ToString("R", CultureInfo.InvariantCulture),
        byte[] b => System.Convert.ToHexString(b),
        _ => System.Convert.ToString(v, CultureInfo.InvariantCulture),
    };

    /// <summary>Converts a SQLite (or parameter) value to the CLR value written for this column's type.</summary>
    public object Convert(object v)
    {
        if (v == null || v is DBNull) return null;
        var ci = CultureInfo.InvariantCulture;
        switch (Kind)
        {
            case SqlKind.TinyInt: case SqlKind.SmallInt: case SqlKind.Int: case SqlKind.BigInt:
                return v switch { long l => l, bool b => b ? 1L : 0L, double d => (long)d, decimal m => (long)m, _ => (long)decimal.Parse(Str(v), ci) };
            case SqlKind.Bit:
                // Any other value, such as the string 'abc', turns into false in this stub,
                // whereas SQL Server raises a conversion error when it converts such a string to
                // bit.
                return v switch
                {
                    bool b => b, long l => l != 0, double d => d != 0,
                    string s => s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase), _ => false,
                };
            case SqlKind.Float: case SqlKind.Real:
                return v switch { double d => d, long l => (double)l, decimal m => (double)m, _ => double.Parse(Str(v), ci) };
            case SqlKind.Money: case SqlKind.Decimal:
                return v switch { decimal m => m, long l => (decimal)l, double d => (decimal)d, _ => decimal.Parse(Str(v), NumberStyles.Float, ci) };
            case SqlKind.DateTime: case SqlKind.DateTime2: case SqlKind.Date:
                return v is DateTime dt ? dt : DateTime.Parse(Str(v), ci, DateTimeStyles.AllowWhiteSpaces);
            case SqlKind.Guid:
                return v switch { Guid g => g, byte[] b when b.Length == 16 => new Guid(b), _ => Guid.Parse(Str(v)) };
            case SqlKind.VarBinary: case SqlKind.Timestamp:
                return v switch { byte[] b => b, Guid g => g.ToByteArray(), _ => Encoding.UTF8.GetBytes(Str(v)) };
            default:
                return v switch { bool b => b ? "1" : "0", DateTime d => Store(d), Guid g => g.ToString().ToUpperInvariant(), _ => Str(v) };
        }
    }

    /// <summary>A client value as stored in SQLite (GUIDs upper-case text, dates ISO text, bits 0/1, decimals as REAL).</summary>
    public static object Store(object v) => v switch
    {
        null => DBNull.Value,
        DBNull => DBNull.Value,
        bool b => b ? 1L : 0L,
        Guid g => g.ToString().ToUpperInvariant(),
        DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
        TimeSpan ts => ts.ToString(),
        decimal m => (double)m,
        _ => v,
    };
}

/// <summary>A stored procedure parsed from its CREATE PROCEDURE text.</summary>
sealed class Procedure
{
    public string Name;
    public string Definition;
    public List<ProcParam> Params = new();
    public List<Tok> Body = new();

    public static Procedure Parse(string definition)
    {
        var t = SqlText.Lex(definition);
        int i = 0;
        while (i < t.Count && !(t[i].Is("PROCEDURE") || t[i].Is("PROC"))) i++;
        i++;
        var nameParts = new List<string>();
        while (i < t.Count && t[i].IsName) { nameParts.Add(t[i].Name); i++; if (i < t.Count && t[i].Is(".")) i++; else break; }
        var p = new Procedure { Name = nameParts[^1], Definition = definition };
        int asAt = i;
        int d = 0;
        while (asAt < t.Count && !(d == 0 && t[asAt].Is("AS"))) { if (t[asAt].Is("(")) d++; else if (t[asAt].Is(")")) d--; asAt++; }
        int from = i, to = asAt;
        if (from < to && t[from].Is("(") && SqlText.Close(t, from) == to - 1) { from++; to--; }
        int withAt = to;
        for (int w = from; w < to; w++) if (t[w].Is("WITH") && (w == from || !t[w - 1].Is("("))) { withAt = w; break; }
        foreach (var part in SqlText.SplitCommas(t, from, withAt))
        {
            var pp = new ProcParam { Name = part[0].Text };
            int j = 1;
            if (j < part.Count && part[j].Is("AS")) j++;
            var type = new List<Tok>();
            while (j < part.Count && !part[j].Is("=") && !part[j].Is("OUTPUT") && !part[j].Is("OUT") && !part[j].Is("READONLY")) type.Add(part[j++]);
            pp.TypeText = SqlText.Join(type);
            pp.Type = Column.FromDeclared(pp.Name, pp.TypeText) ?? new Column { Name = pp.Name };
            if (j < part.Count && part[j].Is("="))
            {
                j++;
                var def = new List<Tok>();
                while (j < part.Count && !part[j].Is("OUTPUT") && !part[j].Is("OUT") && !part[j].Is("READONLY")) def.Add(part[j++]);
                pp.Default = def;
            }
            pp.Output = part.Skip(j).Any(x => x.Is("OUTPUT") || x.Is("OUT"));
            p.Params.Add(pp);
        }
        int b = asAt + 1, e = t.Count;
        if (b < e && t[b].Is("BEGIN") && !(b + 1 < e && (t[b + 1].Is("TRAN") || t[b + 1].Is("TRANSACTION"))))
        {
            int last = e - 1;
            while (last > b && t[last].Is(";")) last--;
            if (t[last].Is("END")) { b++; e = last; }
        }
        p.Body = t.GetRange(b, e - b);
        return p;
    }
}

sealed class ProcParam
{
    public string Name, TypeText;
    public Column Type;
    public List<Tok> Default;       // null = no default
    public bool Output;
}

/// <summary>One catalog: a SQLite file built from the scripts on first use, plus its parsed procedures.</summary>
sealed class Catalog
{
    public static string DataDir = "sqlstandin-data", ScriptsDir;
    static readonly Dictionary<string, Catalog> All = new(StringComparer.OrdinalIgnoreCase);

    public readonly string Name, File;
    readonly Dictionary<string, Procedure> Procs = new(StringComparer.OrdinalIgnoreCase);
    Catalog(string name) { Name = name; File = Path.Combine(DataDir, name + ".db"); }

    /// <summary>Names of all catalogs: master plus each SQLite file in the data folder.</summary>
    public static List<string> Names()
    {
        // Only master and the .db files are listed, so there is no tempdb, model or msdb as on SQL
        // Server. Other catalogs get ids 2, 3, ... in alphabetical order, not SQL Server's
        // database ids.
        var l = new List<string> { "master" };
        if (Directory.Exists(DataDir))
            l.AddRange(Directory.GetFiles(DataDir, "*.db").Select(Path.GetFileNameWithoutExtension).Where(n => !n.Equals("master", StringComparison.OrdinalIgnoreCase)).OrderBy(n => n));
        return l;
    }

    public static Catalog Get(string name)
    {
        if (string.IsNullOrEmpty(name)) name = "master";
        lock (All)
        {
            if (All.TryGetValue(name, out var c)) return c;
            c = new Catalog(name);
            Directory.CreateDirectory(DataDir);
            using (var con = c.Open(null))
            {
                bool fresh;
                using (var cmd = con.CreateCommand())
                {
                    // a catalog is made once: the side table of procedures marks it as made
                    cmd.CommandText = "SELECT count(*) FROM main.sqlite_master WHERE name = '__standin_procs'";
                    fresh = (long)cmd.ExecuteScalar() == 0;
                    cmd.CommandText = "PRAGMA journal_mode=WAL; CREATE TABLE IF NOT EXISTS __standin_procs(name TEXT PRIMARY KEY COLLATE NOCASE, definition TEXT, created TEXT)";
                    cmd.ExecuteNonQuery();
                }
                if (fresh && !name.Equals("master", StringComparison.OrdinalIgnoreCase)) c.RunScripts(con);
                using (var cmd = con.CreateCommand())
                {
                    cmd.CommandText = "SELECT definition FROM __standin_procs";
                    using var r = cmd.ExecuteReader();
                    while (r.Read()) { var p = Procedure.Parse(r.GetString(0)); c.Procs[p.Name] = p; }
                }
            }
            All[name] = c;
            return c;
        }
    }

    void RunScripts(SqliteConnection con)
    {
        if (ScriptsDir == null || !Directory.Exists(ScriptsDir)) { Session.Log($"no scripts folder for catalog {Name}"); return; }
        var session = new Session(null) { ScriptCatalog = this, ScriptConnection = con };
        foreach (var f in Directory.GetFiles(ScriptsDir, "*.sql").OrderBy(x => x, StringComparer.Ordinal))
        {
            int ok = 0, bad = 0;
            foreach (var batch in Regex.Split(System.IO.File.ReadAllText(f), @"^\s*GO\s*;?\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                if (string.IsNullOrWhiteSpace(batch)) continue;
                if (session.RunScriptBatch(batch)) ok++; else bad++;
            }
            Session.Log($"catalog {Name}: {Path.GetFileName(f)}: {ok} batches ran, {bad} failed");
        }
    }

    /// <summary>Opens a connection with the T-SQL functions the rewriting relies on.</summary>
    public SqliteConnection Open(Session s)
    {
        var con = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = File, DefaultTimeout = 30 }.ToString());
        con.Open();
        Functions.Register(con, this, s);
        using var cmd = con.CreateCommand();
        cmd.CommandText = "PRAGMA busy_timeout=30000; ATTACH DATABASE ':memory:' AS sys; ATTACH DATABASE ':memory:' AS INFORMATION_SCHEMA;";
        cmd.ExecuteNonQuery();
        return con;
    }

    public void SaveProcedure(SqliteConnection con, Procedure p)
    {
        using var cmd = con.CreateCommand();
        cmd.CommandText = "INSERT OR REPLACE INTO __standin_procs(name, definition, created) VALUES (@n, @d, @c)";
        cmd.Parameters.AddWithValue("@n", p.Name);
        cmd.Parameters.AddWithValue("@d", p.Definition);
        cmd.Parameters.AddWithValue("@c", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
        cmd.ExecuteNonQuery();
        lock (All) Procs[p.Name] = p;
    }

    public Procedure FindProc(string name) { lock (All) return Procs.TryGetValue(name, out var p) ? p : null; }

    /// <summary>Procedure names in object-id order (sys.objects ids 500001, 500002, ...).</summary>
    public List<string> ProcNames() { lock (All) return Procs.Keys.OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToList(); }

    public void DropProcedure(SqliteConnection con, string name)
    {
        using var cmd = con.CreateCommand();
        cmd.CommandText = "DELETE FROM __standin_procs WHERE name = @n";
        cmd.Parameters.AddWithValue("@n", name);
        cmd.ExecuteNonQuery();
        lock (All) Procs.Remove(name);
    }

    // ---------------------------------------------------------------- CREATE TABLE

    /// <summary>CREATE TABLE in T-SQL to SQLite: the declared types stay as SQLite column types (so result columns
    /// keep them), text and GUID columns compare case-insensitively, rowversion columns get triggers.</summary>
    public static List<string> CreateTable(List<Tok> stmt)
    {
        var t = Translate.StripPrefixes(stmt);
        int i = 2;
        var table = t[i].Name;
        int open = i + 1;
        while (!t[open].Is("(")) open++;
        int close = SqlText.Close(t, open);
        var defs = new List<string>();
        var rowversion = new List<string>();
        foreach (var part in SqlText.SplitCommas(t, open + 1, close))
        {
            var first = part[0];
            // Table-level FOREIGN KEY, CHECK and INDEX entries are dropped, and so are unnamed
            // ones after CONSTRAINT, so SQLite enforces none of them, unlike SQL Server.
            if (first.Is("CONSTRAINT") || first.Is("PRIMARY") || first.Is("UNIQUE") || first.Is("FOREIGN") || first.Is("CHECK") || first.Is("INDEX"))
            {
                int k = first.Is("CONSTRAINT") ? 2 : 0;
                if (part[k].Is("PRIMARY") || part[k].Is("UNIQUE"))
                {
                    int o = part.FindIndex(x => x.Is("("));
                    var cols = SqlText.SplitCommas(part, o + 1, SqlText.Close(part, o)).Select(c => "[" + c[0].Name + "]");
                    defs.Add((part[k].Is("PRIMARY") ? "PRIMARY KEY (" : "UNIQUE (") + string.Join(", ", cols) + ")");
                }
                continue;
            }
            var name = first.Name;
            int j = 1;
            var typeSb = new StringBuilder(part[j++].Name);
            if (j < part.Count && part[j].Is("("))
            {
                int c = SqlText.Close(part, j);
                var args = part.GetRange(j + 1, c - j - 1).Select(x => x.Is("max") ? "-1" : x.Text);
                typeSb.Append('(').Append(string.Join("", args)).Append(')');
                j = c + 1;
            }
            var type = typeSb.ToString();
            var col = Column.FromDeclared(name, type);
            var sb = new StringBuilder($"[{name}] {type}");
            if (col != null && (col.Kind is SqlKind.NVarChar or SqlKind.VarChar or SqlKind.Guid)) sb.Append(" COLLATE NOCASE");
            if (col?.Kind == SqlKind.Timestamp) rowversion.Add(name);
            bool identity = false, pk = false;
            // Column-level REFERENCES, CHECK and COLLATE clauses and the IDENTITY seed and
            // increment are skipped in this stub, so no foreign key or check is enforced, whereas
            // SQL Server applies all of them.
            for (; j < part.Count; j++)
            {
                var w = part[j];
                if (w.Is("NOT") && j + 1 < part.Count && part[j + 1].Is("NULL")) { sb.Append(" NOT NULL"); j++; }
                else if (w.Is("IDENTITY")) { identity = true; if (j + 1 < part.Count && part[j + 1].Is("(")) j = SqlText.Close(part, j + 1); }
                else if (w.Is("CONSTRAINT")) j++;
                else if (w.Is("PRIMARY")) { pk = true; j++; }
                else if (w.Is("UNIQUE")) sb.Append(" UNIQUE");
                else if (w.Is("DEFAULT"))
                {
                    List<Tok> expr;
                    if (part[j + 1].Is("(")) { int c = SqlText.Close(part, j + 1); expr = part.GetRange(j + 2, c - j - 2); j = c; }
                    else { expr = new List<Tok> { part[j + 1] }; j++; }
                    sb.Append(" DEFAULT (").Append(DefaultExpr(expr)).Append(')');
                }
                else if (w.Is("REFERENCES")) { j += 1; while (j + 1 < part.Count && (part[j + 1].Is(".") || part[j + 1].IsName && part[j].Is("."))) j++; if (j + 1 < part.Count && part[j + 1].Is("(")) j = SqlText.Close(part, j + 1); }
                else if (w.Is("CHECK") && j + 1 < part.Count && part[j + 1].Is("(")) j = SqlText.Close(part, j + 1);
                else if (w.Is("COLLATE")) j++;
            }
            // A rowversion column gets 8 random bytes on insert and, through the trigger below, on
            // update, unlike SQL Server, where rowversion values increase across the whole
            // database.
            if (col?.Kind == SqlKind.Timestamp) sb.Append(" DEFAULT (randomblob(8))");
            // IDENTITY takes effect only on an integer primary key. Elsewhere it is ignored and no
            // value is generated, whereas SQL Server fills any identity column.
            if (identity && pk && (col?.Kind is SqlKind.Int or SqlKind.BigInt or SqlKind.SmallInt))
                sb = new StringBuilder($"[{name}] INTEGER PRIMARY KEY AUTOINCREMENT");
            else if (pk) sb.Append(" PRIMARY KEY");
            defs.Add(sb.ToString());
        }
        var res = new List<string> { $"CREATE TABLE [{table}] (\n  {string.Join(",\n  ", defs)}\n)" };
        foreach (var rv in rowversion)
        {
            res.Add($"CREATE TRIGGER [__standin_rv_{table}_upd] AFTER UPDATE ON [{table}] BEGIN UPDATE [{table}] SET [{rv}] = randomblob(8) WHERE rowid = NEW.rowid; END");
        }
        return res;
    }

    /// <summary>DEFAULT expressions with built-in SQLite functions only (so any connection can insert).</summary>
    static string DefaultExpr(List<Tok> expr)
    {
        var text = SqlText.Join(expr).Trim();
        while (text.StartsWith("(") && text.EndsWith(")")) text = text[1..^1].Trim();
        if (Regex.IsMatch(text, @"^(newid|newsequentialid)\s*\(\s*\)$", RegexOptions.IgnoreCase))
            return "upper(hex(randomblob(4)) || '-' || hex(randomblob(2)) || '-4' || substr(hex(randomblob(2)),2) || '-' || substr('89AB', 1 + (abs(random()) % 4), 1) || substr(hex(randomblob(2)),2) || '-' || hex(randomblob(6)))";
        if (Regex.IsMatch(text, @"^(getdate|sysdatetime|getutcdate|current_timestamp)\s*(\(\s*\))?$", RegexOptions.IgnoreCase))
            return text.StartsWith("getutc", StringComparison.OrdinalIgnoreCase) ? "strftime('%Y-%m-%d %H:%M:%f','now')" : "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
        return Translate.ToSqlite(SqlText.Lex(text));
    }

    // ---------------------------------------------------------------- sys.* and INFORMATION_SCHEMA.*

    /// <summary>Fills the in-memory sys and INFORMATION_SCHEMA tables of this connection from SQLite's schema.</summary>
    public void RefreshCatalogViews(SqliteConnection con)
    {
        var objects = new List<(long id, string name, string type, string sql)>();
        using (var cmd = con.CreateCommand())
        {
            cmd.CommandText = "SELECT rowid, name, type, sql FROM main.sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite_%' AND name NOT LIKE '__standin%' ORDER BY rowid";
            using var r = cmd.ExecuteReader();
            while (r.Read()) objects.Add((r.GetInt64(0) + 100000, r.GetString(1), r.GetString(2), r.IsDBNull(3) ? "" : r.GetString(3)));
        }
        var cols = new List<(long objId, string table, int ord, Column c, bool pk, string dflt)>();
        foreach (var o in objects)
        {
            using var cmd = con.CreateCommand();
            cmd.CommandText = $"PRAGMA main.table_info([{o.name}])";
            using var r = cmd.ExecuteReader();
            while (r.Read())
            {
                var c = Column.FromDeclared(r.GetString(1), r.IsDBNull(2) ? "" : r.GetString(2)) ?? new Column { Name = r.GetString(1) };
                c.Nullable = r.GetInt64(3) == 0 && r.GetInt64(5) == 0;
                c.Identity = (r.IsDBNull(2) ? "" : r.GetString(2)).Equals("INTEGER", StringComparison.OrdinalIgnoreCase) && r.GetInt64(5) > 0;
                cols.Add((o.id, o.name, (int)r.GetInt64(0) + 1, c, r.GetInt64(5) > 0, r.IsDBNull(4) ? null : r.GetString(4)));
            }
        }
        List<Procedure> procs;
        lock (All) procs = Procs.Values.OrderBy(p => p.Name, StringComparer.OrdinalIgnoreCase).ToList();
        // sys.schemas holds only dbo, sys and INFORMATION_SCHEMA, and sys.dm_os_host_info is one
        // fixed Windows row rather than the real host, unlike SQL Server.
        var script = new StringBuilder(@"
DROP VIEW IF EXISTS sys.tables; DROP VIEW IF EXISTS sys.views; DROP TABLE IF EXISTS sys.objects; DROP VIEW IF EXISTS sys.procedures;
DROP TABLE IF EXISTS sys.columns; DROP TABLE IF EXISTS sys.types; DROP TABLE IF EXISTS sys.databases; DROP TABLE IF EXISTS sys.schemas;
DROP TABLE IF EXISTS sys.parameters; DROP VIEW IF EXISTS sys.all_objects; DROP VIEW IF EXISTS sys.all_columns;
DROP TABLE IF EXISTS INFORMATION_SCHEMA.TABLES; DROP TABLE IF EXISTS INFORMATION_SCHEMA.COLUMNS; DROP TABLE IF EXISTS INFORMATION_SCHEMA.ROUTINES;
DROP TABLE IF EXISTS INFORMATION_SCHEMA.PARAMETERS; DROP TABLE IF EXISTS INFORMATION_SCHEMA.VIEWS;
CREATE TABLE sys.objects(name nvarchar(128) COLLATE NOCASE, object_id int, principal_id int, schema_id int, parent_object_id int, type char(2) COLLATE NOCASE, type_desc nvarchar(60), create_date datetime, modify_date datetime, is_ms_shipped bit, is_published bit, is_schema_published bit);
CREATE TABLE sys.columns(object_id int, name nvarchar(128) COLLATE NOCASE, column_id int, system_type_id tinyint, user_type_id int, max_length smallint, precision tinyint, scale tinyint, collation_name nvarchar(128), is_nullable bit, is_ansi_padded bit, is_rowguidcol bit, is_identity bit, is_computed bit, is_filestream bit, is_replicated bit, is_sparse bit, default_object_id int);
CREATE TABLE sys.types(name nvarchar(128) COLLATE NOCASE, system_type_id tinyint, user_type_id int, schema_id int, principal_id int, max_length smallint, precision tinyint, scale tinyint, collation_name nvarchar(128), is_nullable bit, is_user_defined bit, is_assembly_type bit, default_object_id int, rule_object_id int, is_table_type bit);
CREATE TABLE sys.databases(name nvarchar(128) COLLATE NOCASE, database_id int, source_database_id int, owner_sid varbinary(85), create_date datetime, compatibility_level tinyint, collation_name nvarchar(128), user_access tinyint, user_access_desc nvarchar(60), is_read_only bit, is_auto_close_on bit, is_auto_shrink_on bit, state tinyint, state_desc nvarchar(60), is_in_standby bit, recovery_model tinyint, recovery_model_desc nvarchar(60), is_fulltext_enabled bit);
CREATE TABLE sys.schemas(name nvarchar(128) COLLATE NOCASE, schema_id int, principal_id int);
CREATE TABLE sys.parameters(object_id int, name nvarchar(128) COLLATE NOCASE, parameter_id int, system_type_id tinyint, user_type_id int, max_length smallint, precision tinyint, scale tinyint, is_output bit, has_default_value bit, default_value nvarchar(4000));
CREATE TABLE INFORMATION_SCHEMA.TABLES(TABLE_CATALOG nvarchar(128) COLLATE NOCASE, TABLE_SCHEMA nvarchar(128) COLLATE NOCASE, TABLE_NAME nvarchar(128) COLLATE NOCASE, TABLE_TYPE varchar(10) COLLATE NOCASE);
CREATE TABLE INFORMATION_SCHEMA.VIEWS(TABLE_CATALOG nvarchar(128) COLLATE NOCASE, TABLE_SCHEMA nvarchar(128) COLLATE NOCASE, TABLE_NAME nvarchar(128) COLLATE NOCASE, VIEW_DEFINITION nvarchar(4000), CHECK_OPTION varchar(7), IS_UPDATABLE varchar(2));
CREATE TABLE INFORMATION_SCHEMA.COLUMNS(TABLE_CATALOG nvarchar(128) COLLATE NOCASE, TABLE_SCHEMA nvarchar(128) COLLATE NOCASE, TABLE_NAME nvarchar(128) COLLATE NOCASE, COLUMN_NAME nvarchar(128) COLLATE NOCASE, ORDINAL_POSITION int, COLUMN_DEFAULT nvarchar(4000), IS_NULLABLE varchar(3), DATA_TYPE nvarchar(128) COLLATE NOCASE, CHARACTER_MAXIMUM_LENGTH int, CHARACTER_OCTET_LENGTH int, NUMERIC_PRECISION tinyint, NUMERIC_PRECISION_RADIX smallint, NUMERIC_SCALE int, DATETIME_PRECISION smallint, CHARACTER_SET_NAME nvarchar(128), COLLATION_NAME nvarchar(128));
CREATE TABLE INFORMATION_SCHEMA.ROUTINES(SPECIFIC_CATALOG nvarchar(128), SPECIFIC_SCHEMA nvarchar(128), SPECIFIC_NAME nvarchar(128) COLLATE NOCASE, ROUTINE_CATALOG nvarchar(128), ROUTINE_SCHEMA nvarchar(128) COLLATE NOCASE, ROUTINE_NAME nvarchar(128) COLLATE NOCASE, ROUTINE_TYPE nvarchar(20) COLLATE NOCASE, DATA_TYPE nvarchar(128), ROUTINE_BODY nvarchar(30), ROUTINE_DEFINITION nvarchar(4000), CREATED datetime, LAST_ALTERED datetime);
CREATE TABLE INFORMATION_SCHEMA.PARAMETERS(SPECIFIC_CATALOG nvarchar(128), SPECIFIC_SCHEMA nvarchar(128), SPECIFIC_NAME nvarchar(128) COLLATE NOCASE, ORDINAL_POSITION int, PARAMETER_MODE nvarchar(10), IS_RESULT nvarchar(10), AS_LOCATOR nvarchar(10), PARAMETER_NAME nvarchar(128) COLLATE NOCASE, DATA_TYPE nvarchar(128), CHARACTER_MAXIMUM_LENGTH int, CHARACTER_OCTET_LENGTH int, NUMERIC_PRECISION tinyint, NUMERIC_SCALE int);
CREATE VIEW sys.tables AS SELECT * FROM sys.objects WHERE type = 'U';
CREATE VIEW sys.views AS SELECT * FROM sys.objects WHERE type = 'V';
CREATE VIEW sys.procedures AS SELECT * FROM sys.objects WHERE type = 'P';
CREATE VIEW sys.all_objects AS SELECT * FROM sys.objects;
CREATE VIEW sys.all_columns AS SELECT * FROM sys.columns;
INSERT INTO sys.schemas VALUES ('dbo', 1, 1), ('sys', 4, 1), ('INFORMATION_SCHEMA', 3, 1);
DROP TABLE IF EXISTS sys.dm_os_host_info; DROP TABLE IF EXISTS sys.dm_exec_sessions;
CREATE TABLE sys.dm_exec_sessions(session_id smallint, login_time datetime, host_name nvarchar(128), program_name nvarchar(128), login_name nvarchar(128) COLLATE NOCASE, original_login_name nvarchar(128), status nvarchar(30), database_id smallint, authenticating_database_id int, is_user_process bit, language nvarchar(128));
CREATE TABLE sys.dm_os_host_info(host_platform nvarchar(256), host_distribution nvarchar(256), host_release nvarchar(256), host_service_pack_level nvarchar(256), host_sku int, os_language_version int);
INSERT INTO sys.dm_os_host_info VALUES ('Windows', 'Windows Server', '10.0', '', 7, 1033);
");
        var p = new List<object>();
        string P(object v) { p.Add(v); return "@p" + (p.Count - 1); }
        // create_date and modify_date are set to the time of this refresh for every object, not to
        // when the object was made or changed as in SQL Server.
        string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
        foreach (var o in objects)
        {
            var type = o.type == "view" ? "V" : "U";
            script.Append($"INSERT INTO sys.objects VALUES ({P(o.name)}, {o.id}, NULL, 1, 0, '{type}', '{(type == "V" ? "VIEW" : "USER_TABLE")}', '{now}', '{now}', 0, 0, 0);\n");
            script.Append($"INSERT INTO INFORMATION_SCHEMA.TABLES VALUES ({P(Name)}, 'dbo', {P(o.name)}, '{(type == "V" ? "VIEW" : "BASE TABLE")}');\n");
            if (type == "V") script.Append($"INSERT INTO INFORMATION_SCHEMA.VIEWS VALUES ({P(Name)}, 'dbo', {P(o.name)}, {P(o.sql)}, 'NONE', 'NO');\n");
        }
        foreach (var (objId, table, ord, c, pk, dflt) in cols)
        {
            var (tid, len) = TypeIds(c);
            // collation_name is always NULL here, whereas SQL Server reports the collation of
            // character columns.
            script.Append($"INSERT INTO sys.columns VALUES ({objId}, {P(c.Name)}, {ord}, {tid}, {tid}, {len}, {c.Precision}, {c.Scale}, NULL, {(c.Nullable ? 1 : 0)}, 1, 0, {(c.Identity ? 1 : 0)}, 0, 0, 0, 0, 0);\n");
            bool chars = c.Kind is SqlKind.NVarChar or SqlKind.VarChar or SqlKind.VarBinary;
            bool num = c.Kind is SqlKind.Int or SqlKind.BigInt or SqlKind.SmallInt or SqlKind.TinyInt or SqlKind.Decimal or SqlKind.Money or SqlKind.Float or SqlKind.Real;
            // DATETIME_PRECISION is 3 for date and datetime2 too, whereas SQL Server gives 0 for
            // date and 7 for a datetime2 without a declared scale.
            script.Append($"INSERT INTO INFORMATION_SCHEMA.COLUMNS VALUES ({P(Name)}, 'dbo', {P(table)}, {P(c.Name)}, {ord}, {P(dflt)}, '{(c.Nullable ? "YES" : "NO")}', '{c.TypeName}', " +
                $"{(chars ? c.MaxLen.ToString() : "NULL")}, {(chars ? (c.MaxLen < 0 ? -1 : c.Kind == SqlKind.NVarChar ? c.MaxLen * 2 : c.MaxLen).ToString() : "NULL")}, " +
                $"{(num ? c.Kind == SqlKind.Decimal ? c.Precision : NumPrecision(c.Kind) : "NULL")}, {(num ? "10" : "NULL")}, {(num ? c.Scale.ToString() : "NULL")}, {(c.Kind is SqlKind.DateTime or SqlKind.DateTime2 or SqlKind.Date ? "3" : "NULL")}, NULL, NULL);\n");
        }
        long pid = 500000;
        foreach (var pr in procs)
        {
            pid++;
            script.Append($"INSERT INTO sys.objects VALUES ({P(pr.Name)}, {pid}, NULL, 1, 0, 'P', 'SQL_STORED_PROCEDURE', '{now}', '{now}', 0, 0, 0);\n");
            script.Append($"INSERT INTO INFORMATION_SCHEMA.ROUTINES VALUES ({P(Name)}, 'dbo', {P(pr.Name)}, {P(Name)}, 'dbo', {P(pr.Name)}, 'PROCEDURE', NULL, 'SQL', {P(pr.Definition)}, '{now}', '{now}');\n");
            int ord = 0;
            foreach (var a in pr.Params)
            {
                ord++;
                var (tid, len) = TypeIds(a.Type);
                script.Append($"INSERT INTO sys.parameters VALUES ({pid}, {P(a.Name)}, {ord}, {tid}, {tid}, {len}, {a.Type.Precision}, {a.Type.Scale}, {(a.Output ? 1 : 0)}, {(a.Default != null ? 1 : 0)}, NULL);\n");
                script.Append($"INSERT INTO INFORMATION_SCHEMA.PARAMETERS VALUES ({P(Name)}, 'dbo', {P(pr.Name)}, {ord}, '{(a.Output ? "INOUT" : "IN")}', 'NO', 'NO', {P(a.Name)}, '{a.Type.TypeName}', " +
                    $"{(a.Type.Kind is SqlKind.NVarChar or SqlKind.VarChar or SqlKind.VarBinary ? a.Type.MaxLen.ToString() : "NULL")}, NULL, {a.Type.Precision}, {a.Type.Scale});\n");
            }
        }
        int dbid = 0;
        foreach (var db in Names())
        {
            dbid++;
            // Every database reports compatibility level 150, one fixed collation and SIMPLE
            // recovery, unlike SQL Server, where these are set per database.
            script.Append($"INSERT INTO sys.databases VALUES ({P(db)}, {dbid}, NULL, X'01', '{now}', 150, 'SQL_Latin1_General_CP1_CI_AS', 0, 'MULTI_USER', 0, 0, 0, 0, 'ONLINE', 0, 3, 'SIMPLE', 0);\n");
        }
        // sessions: SQL logins, so each authenticates at master (database 1)
        foreach (var s in Session.Live.Values.OrderBy(x => x.Spid))
            script.Append($"INSERT INTO sys.dm_exec_sessions VALUES ({s.Spid}, '{s.LoginTime:yyyy-MM-dd HH:mm:ss.fff}', {P(s.HostName)}, {P(s.AppName)}, {P(s.User)}, {P(s.User)}, 'running', {Names().FindIndex(n => n.Equals(s.Database, StringComparison.OrdinalIgnoreCase)) + 1}, 1, 1, 'us_english');\n");
        foreach (var (tn, id) in TypeTable)
        {
            var c = Column.FromDeclared("", tn);
            var (_, len) = TypeIds(c);
            script.Append($"INSERT INTO sys.types VALUES ('{tn}', {id}, {(tn == "sysname" ? 256 : id)}, 4, NULL, {len}, {c.Precision}, {c.Scale}, NULL, 1, 0, 0, 0, 0, 0);\n");
        }
        using var fill = con.CreateCommand();
        fill.CommandText = script.ToString();
        for (int i = 0; i < p.Count; i++) fill.Parameters.AddWithValue("@p" + i, p[i] ?? DBNull.Value);
        fill.ExecuteNonQuery();
    }

    static readonly (string name, int id)[] TypeTable =
    {
        ("image", 34), ("text", 35), ("uniqueidentifier", 36), ("date", 40), ("datetime2", 42), ("tinyint", 48), ("smallint", 52), ("int", 56),
        ("real", 59), ("money", 60), ("datetime", 61), ("float", 62), ("ntext", 99), ("bit", 104), ("decimal", 106), ("numeric", 108),
        ("bigint", 127), ("varbinary", 165), ("varchar", 167), ("binary", 173), ("char", 175), ("timestamp", 189), ("nvarchar", 231), ("nchar", 239), ("xml", 241), ("sysname", 231),
    };

    /// <summary>
    /// Decimal max_length is always 17 in this stub, whereas SQL Server uses 5, 9, 13 or 17 bytes
    /// by precision; decimal(18,2), for example, has max_length 9.
    /// </summary>
    static (int id, int len) TypeIds(Column c) => c.Kind switch
    {
        SqlKind.TinyInt => (48, 1), SqlKind.SmallInt => (52, 2), SqlKind.Int => (56, 4), SqlKind.BigInt => (127, 8), SqlKind.Bit => (104, 1),
        SqlKind.Float => (62, 8), SqlKind.Real => (59, 4), SqlKind.Money => (60, 8), SqlKind.DateTime => (61, 8), SqlKind.Date => (40, 3),
        SqlKind.DateTime2 => (42, 8), SqlKind.Guid => (36, 16), SqlKind.Decimal => (106, 17), SqlKind.Timestamp => (189, 8),
        SqlKind.NVarChar => (231, c.MaxLen < 0 ? -1 : c.MaxLen * 2), SqlKind.VarChar => (167, c.MaxLen), _ => (165, c.MaxLen),
    };

    static string NumPrecision(SqlKind k) => k switch
    {
        SqlKind.TinyInt => "3", SqlKind.SmallInt => "5", SqlKind.Int => "10", SqlKind.BigInt => "19", SqlKind.Money => "19", SqlKind.Real => "24", _ => "53",
    };
}
