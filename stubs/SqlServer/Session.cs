// Stand-in for SQL Server: one client connection: login, SQL batches, RPC calls, and running T-SQL statements on SQLite.
using System.Data;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>A T-SQL failure to report to the client as an ERROR token.</summary>
sealed class SqlError : Exception
{
    public readonly int Number;
    public SqlError(int number, string message) : base(message) { Number = number; }
}

/// <summary>Variables of a batch or procedure call.</summary>
sealed class Scope
{
    public readonly Dictionary<string, object> Vars = new(StringComparer.OrdinalIgnoreCase);
    public readonly Dictionary<string, Column> Types = new(StringComparer.OrdinalIgnoreCase);
    public int? Return;
}

sealed partial class Session
{
    public static string Login = "sbxadmin", Password = "Cybe!Vel2026";
    public static X509Certificate2 Certificate;
    static int _nextSpid = 51;

    readonly Tds _tds;
    public string User, AppName, HostName, Database = "master";
    public DateTime LoginTime;
    /// <summary>The logged-in connections by spid (sys.dm_exec_sessions).</summary>
    public static readonly System.Collections.Concurrent.ConcurrentDictionary<int, Session> Live = new();
    public int Spid => _spid;
    public long? LastIdentity;
    public Catalog ScriptCatalog;
    public SqliteConnection ScriptConnection;
    Catalog _cat;
    SqliteConnection _con;
    readonly int _spid = Interlocked.Increment(ref _nextSpid);
    long _rowCount;
    bool _noCount, _fmtOnly, _browse, _noExec, _inTran;
    string _loginDatabase;
    readonly Dictionary<int, string> _prepared = new();
    int _lastHandle;

    public Session(Tds tds) { _tds = tds; }

    Catalog Cat => ScriptCatalog ?? _cat;
    SqliteConnection Con => ScriptConnection ?? _con;

    // ================================================================ connection loop

    public void Run()
    {
        try
        {
            var pre = _tds.ReadMessage();
            if (pre == null) return;
            if (pre.Value.type == TdsType.PreLogin) { _tds.PreLogin(pre.Value.data, Certificate); pre = _tds.ReadMessage(); }
            if (pre == null || pre.Value.type != TdsType.Login7) return;
            _tds.EndLoginTls();
            if (!DoLogin(pre.Value.data)) return;
            Live[_spid] = this;
            _tds.Mars = _tds.MarsAgreed;
            while (true)
            {
                var m = _tds.ReadMessage();
                if (m == null) break;
                var w = new TokenWriter();
                if (_tds.ResetConnection) Reset(w);
                switch (m.Value.type)
                {
                    case TdsType.SqlBatch: Batch(m.Value.data, w); break;
                    case TdsType.Rpc: Rpc(m.Value.data, w); break;
                    case TdsType.TransactionManager: TransactionRequest(m.Value.data, w); break;
                    case TdsType.Attention: w.Done(0xFD, TokenWriter.DoneAttn, 0, 0); break;
                    default: Error(w, 0, 16, $"The stand-in does not take TDS message type {m.Value.type}."); w.Done(0xFD, TokenWriter.DoneError, 0, 0); break;
                }
                if (TraceLevel >= 2) Log("reply " + Convert.ToHexString(w.ToArray()));
                _tds.WriteMessage(TdsType.Reply, w.ToArray());
            }
        }
        catch (Exception e) when (e is IOException or EndOfStreamException or System.Security.Authentication.AuthenticationException or ObjectDisposedException)
        {
            Log($"connection {_spid} closed: {e.Message}");
        }
        finally { Live.TryRemove(_spid, out _); _con?.Dispose(); }
    }

    /// <summary>A pooled connection handed out again: session options and database go back to the login's.</summary>
    void Reset(TokenWriter w)
    {
        _noCount = _fmtOnly = _browse = _noExec = false;
        if (_inTran) { try { Exec("ROLLBACK"); } catch (SqliteException) { } _inTran = false; }
        if (!Database.Equals(_loginDatabase, StringComparison.OrdinalIgnoreCase)) UseDatabase(_loginDatabase, w, Database);
    }

    bool DoLogin(byte[] d)
    {
        int packetSize = BitConverter.ToInt32(d, 8);
        string Field(int at, bool password = false)
        {
            int off = BitConverter.ToUInt16(d, at), len = BitConverter.ToUInt16(d, at + 2);
            var b = new byte[len * 2];
            Array.Copy(d, off, b, 0, b.Length);
            if (password) for (int i = 0; i < b.Length; i++) { int x = b[i] ^ 0xA5; b[i] = (byte)(((x & 0x0F) << 4) | (x >> 4)); }
            return Encoding.Unicode.GetString(b);
        }
        HostName = Field(36);
        User = Field(40);
        var pwd = Field(44, true);
        AppName = Field(48);
        var db = Field(68);
        var w = new TokenWriter();
        if (!User.Equals(Login, StringComparison.OrdinalIgnoreCase) || pwd != Password)
        {
            w.Message(true, 18456, 1, 14, $"Login failed for user '{User}'.", ServerName, "", 1);
            w.Done(0xFD, TokenWriter.DoneError, 0, 0);
            _tds.WriteMessage(TdsType.Reply, w.ToArray());
            Log($"login refused for '{User}'");
            return false;
        }
        if (string.IsNullOrEmpty(db)) db = "master";
        _loginDatabase = db;
        try { UseDatabase(db, w, "master"); }
        catch (Exception e)
        {
            w.Message(true, 4060, 1, 11, $"Cannot open database \"{db}\" requested by the login. The login failed. ({e.Message})", ServerName, "", 1);
            w.Message(true, 18456, 1, 14, $"Login failed for user '{User}'.", ServerName, "", 1);
            w.Done(0xFD, TokenWriter.DoneError, 0, 0);
            _tds.WriteMessage(TdsType.Reply, w.ToArray());
            Log($"login: catalog {db} failed: {e}");
            return false;
        }
        w.EnvChange(2, "us_english", "");                           // language
        w.EnvChangeBytes(7, TokenWriter.Collation, Array.Empty<byte>());
        w.LoginAck();
        if (packetSize >= 512 && packetSize <= 32767)
        {
            w.EnvChange(4, packetSize.ToString(CultureInfo.InvariantCulture), "4096");
        }
        w.Done(0xFD, 0, 0, 0);
        _tds.WriteMessage(TdsType.Reply, w.ToArray());
        if (packetSize >= 512 && packetSize <= 32767) _tds.PacketSize = packetSize;
        LoginTime = DateTime.Now;
        Log($"login ok: user {User}, catalog {Database}, spid {_spid}");
        return true;
    }

    public static string ServerName => Environment.MachineName;
    public static void Log(string s) => Console.Error.WriteLine($"[standin] {s}");

    void UseDatabase(string db, TokenWriter w, string old)
    {
        var cat = Catalog.Get(db);
        _con?.Dispose();
        _cat = cat;
        _con = cat.Open(this);
        Database = cat.Name;
        w?.EnvChange(1, Database, old);
        w?.Message(false, 5701, 2, 0, $"Changed database context to '{Database}'.", ServerName, "", 1);
    }

    void Error(TokenWriter w, int number, int cls, string msg, string proc = "")
    {
        w.Message(true, number == 0 ? 50000 : number, 1, (byte)cls, msg, ServerName, proc, 1);
    }

    // ================================================================ messages

    void Batch(byte[] data, TokenWriter w)
    {
        var r = new TdsReader(data);
        r.SkipAllHeaders();
        var text = Encoding.Unicode.GetString(data, r.Pos, data.Length - r.Pos);
        if (TraceLevel >= 1) Log("batch: " + text);
        var scope = new Scope();
        var stmts = SqlText.Statements(SqlText.Lex(text));
        // As SQL Server does, a batch whose first statement starts with a procedure's name runs it as EXEC.
        if (stmts.Count > 0 && stmts[0][0].IsName && Cat.FindProc(Translate.StripPrefixes(stmts[0].TakeWhile(t => t.IsName || t.Is(".")).ToList()).Last().Name) != null)
            stmts[0].Insert(0, new Tok(TokKind.Word, "EXEC"));
        RunStatements(stmts, scope, w, 0xFD, out _);
        w.Done(0xFD, 0, 0, 0);
    }

    /// <summary>Runs statements, writing results; stops at RETURN or the first error. Returns false on error.
    /// IF/ELSE, WHILE and BEGIN...END blocks are followed here; every other statement runs on its own.</summary>
    bool RunStatements(List<List<Tok>> stmts, Scope scope, TokenWriter w, byte doneToken, out bool failed)
    {
        failed = false;
        int i = 0;
        while (i < stmts.Count && !failed && !scope.Return.HasValue) RunOne(stmts, ref i, scope, w, doneToken, ref failed, false);
        return !failed;
    }

    static bool Alone(List<Tok> st, string word) => st.Count == 1 && st[0].Is(word);

    void RunOne(List<List<Tok>> s, ref int i, Scope sc, TokenWriter w, byte done, ref bool failed, bool skip)
    {
        var st = s[i];
        skip |= failed || sc.Return.HasValue;
        if (Alone(st, "BEGIN"))
        {
            i++;
            while (i < s.Count && !Alone(s[i], "END")) RunOne(s, ref i, sc, w, done, ref failed, skip);
            i++;
            return;
        }
        if (st[0].Is("IF") || st[0].Is("WHILE"))
        {
            int start = i, rounds = 0;
            while (true)
            {
                i = start + 1;
                bool cond = !skip && Condition(st, sc, w, done, ref failed);
                if (i < s.Count) RunOne(s, ref i, sc, w, done, ref failed, skip || !cond);
                if (st[0].Is("IF"))
                {
                    if (i < s.Count && Alone(s[i], "ELSE")) { i++; if (i < s.Count) RunOne(s, ref i, sc, w, done, ref failed, skip || cond || failed); }
                    return;
                }
                // A WHILE loop ends without any error after 100000 rounds here; SQL Server keeps
                // looping until the condition is false.
                if (!cond || failed || sc.Return.HasValue || ++rounds > 100000) return;
            }
        }
        i++;
        if (skip || Alone(st, "ELSE")) return;
        Simple(st, sc, w, done, ref failed);
    }

    bool Condition(List<Tok> st, Scope sc, TokenWriter w, byte done, ref bool failed)
    {
        var expr = new List<Tok> { new(TokKind.Word, "CASE"), new(TokKind.Word, "WHEN", " ") };
        expr.AddRange(st.Skip(1));
        expr.AddRange(SqlText.Lex(" THEN 1 ELSE 0 END"));
        try { return Convert.ToInt64(Eval(expr, sc) ?? 0L) != 0; }
        catch (Exception e) { Fail(st, e, w, done); failed = true; return false; }
    }

    void Simple(List<Tok> st, Scope scope, TokenWriter w, byte doneToken, ref bool failed)
    {
        try
        {
            long? count = Statement(st, scope, w);
            // the client adds up counts of INSERT/UPDATE/DELETE only (RecordsAffected), so name the command
            int curCmd = st[0].Is("INSERT") ? 0xC3 : st[0].Is("DELETE") || st[0].Is("TRUNCATE") ? 0xC4 : st[0].Is("UPDATE") ? 0xC5
                : st[0].Is("EXEC") || st[0].Is("EXECUTE") ? 0xE0 : st[0].Is("SELECT") || st[0].Is("WITH") ? 0xC1 : 0xB9;
            w.Done(doneToken, TokenWriter.DoneMore | (count.HasValue && !_noCount ? TokenWriter.DoneCount : 0), curCmd, count ?? 0);
        }
        catch (Exception e) { Fail(st, e, w, doneToken); failed = true; }
    }

    void Fail(List<Tok> st, Exception e, TokenWriter w, byte doneToken)
    {
        var (num, msg) = Describe(e);
        Log($"cannot run: {SqlText.Join(st)}\n           -> {num}: {msg}");
        Error(w, num, 16, msg);
        w.Done(doneToken, TokenWriter.DoneMore | TokenWriter.DoneError, 0xC1, 0);
    }

    static (int, string) Describe(Exception e)
    {
        if (e is SqlError se) return (se.Number, se.Message);
        if (e is SqliteException q)
        {
            var m = q.Message;
            var g = Regex.Match(m, @"no such table: (?:\w+\.)?([\w\[\]]+)");
            if (g.Success) return (208, $"Invalid object name '{g.Groups[1].Value}'.");
            g = Regex.Match(m, @"no such column: ([\w.\[\]]+)");
            if (g.Success) return (207, $"Invalid column name '{g.Groups[1].Value.Split('.').Last()}'.");
            g = Regex.Match(m, @"UNIQUE constraint failed: ([\w.,\s]+)");
            // Every UNIQUE failure is reported as a primary key violation here; SQL Server names
            // the constraint or index, and a unique index gives error 2601 instead.
            if (g.Success) return (2627, $"Violation of PRIMARY KEY constraint. Cannot insert duplicate key ({g.Groups[1].Value}).");
            g = Regex.Match(m, @"NOT NULL constraint failed: (\w+)\.(\w+)");
            if (g.Success) return (515, $"Cannot insert the value NULL into column '{g.Groups[2].Value}', table '{g.Groups[1].Value}'; column does not allow nulls.");
            g = Regex.Match(m, @"near ""([^""]*)"": syntax error");
            if (g.Success) return (102, $"Incorrect syntax near '{g.Groups[1].Value}'.");
            return (50000, m.Replace("SQLite Error ", "").Trim());
        }
        return (50000, e.Message);
    }

    void TransactionRequest(byte[] data, TokenWriter w)
    {
        var r = new TdsReader(data);
        r.SkipAllHeaders();
        int type = r.U16();
        var desc = BitConverter.GetBytes((long)_spid);
        try
        {
            switch (type)
            {
                case 5:  // begin
                    Exec("BEGIN"); _inTran = true;
                    w.EnvChangeBytes(8, desc, Array.Empty<byte>());
                    break;
                case 7:  // commit
                case 8:  // rollback
                    if (_inTran) Exec(type == 7 ? "COMMIT" : "ROLLBACK");
                    _inTran = false;
                    w.EnvChangeBytes(type == 7 ? 9 : 10, Array.Empty<byte>(), desc);
                    break;
                // A save point request only returns DONE here; SQL Server records a savepoint that
                // a later rollback can return to.
                case 9: break; // save point
            }
            w.Done(0xFD, 0, 0, 0);
        }
        catch (Exception e) { Error(w, 0, 16, e.Message); w.Done(0xFD, TokenWriter.DoneError, 0, 0); }
    }

    void Exec(string sql)
    {
        using var c = Con.CreateCommand();
        c.CommandText = sql;
        c.ExecuteNonQuery();
    }

    // ================================================================ RPC

    sealed class RpcParam { public string Name; public object Value; public bool Output, Default; public Column Type; }

    void Rpc(byte[] data, TokenWriter w)
    {
        var r = new TdsReader(data);
        r.SkipAllHeaders();
        while (!r.Eof)
        {
            string name;
            int nameLen = r.U16();
            if (nameLen == 0xFFFF)
            {
                int id = r.U16();
                // Procedure ids other than these five, such as those of the cursor procedures SQL
                // Server runs, get a made-up name that the default branch of RpcCall cannot find,
                // so the call fails with error 2812.
                name = id switch { 10 => "sp_executesql", 11 => "sp_prepare", 12 => "sp_execute", 13 => "sp_prepexec", 15 => "sp_unprepare", _ => "procid" + id };
            }
            else name = r.UStr(nameLen);
            r.U16();  // option flags
            var ps = new List<RpcParam>();
            while (!r.Eof && r.Buf[r.Pos] != 0xFF && r.Buf[r.Pos] != 0x80 && r.Buf[r.Pos] != 0xFE)
            {
                var p = new RpcParam { Name = r.BVarChar() };
                int status = r.U8();
                p.Output = (status & 1) != 0;
                p.Default = (status & 2) != 0;
                var ti = r.TypeInfo();
                p.Type = ColumnOf(ti);
                p.Value = r.Value(ti);
                ps.Add(p);
            }
            if (!r.Eof) r.Pos++;   // batch separator
            if (TraceLevel >= 1)
                Log($"rpc {name}(" + string.Join(", ", ps.Select(p => $"{p.Name}={p.Value}")) + ")");
            // the DONEPROC of every call but the last carries MORE
            RpcCall(name, ps, w, r.Eof ? 0 : TokenWriter.DoneMore);
        }
    }

    static Column ColumnOf(SqlTypeInfo t)
    {
        var c = new Column();
        switch (t.Tds)
        {
            case 0x26: case 0x30: case 0x34: case 0x38: case 0x7F:
                c.Kind = t.Len switch { 1 => SqlKind.TinyInt, 2 => SqlKind.SmallInt, 4 => SqlKind.Int, _ => SqlKind.BigInt }; break;
            case 0x68: case 0x32: c.Kind = SqlKind.Bit; break;
            case 0x6D: case 0x3B: case 0x3E: c.Kind = t.Len == 4 ? SqlKind.Real : SqlKind.Float; break;
            case 0x6E: case 0x3C: case 0x7A: c.Kind = SqlKind.Money; break;
            case 0x6F: case 0x3D: case 0x3A: c.Kind = SqlKind.DateTime; break;
            case 0x24: c.Kind = SqlKind.Guid; break;
            case 0x6A: case 0x6C: c.Kind = SqlKind.Decimal; c.Precision = t.Precision; c.Scale = t.Scale; break;
            case 0x28: c.Kind = SqlKind.Date; break;
            case 0x29: case 0x2A: case 0x2B: c.Kind = SqlKind.DateTime2; break;
            case 0xE7: case 0xEF: c.Kind = SqlKind.NVarChar; c.MaxLen = t.Len == 0xFFFF ? -1 : t.Len / 2; break;
            case 0xA7: case 0xAF: c.Kind = SqlKind.VarChar; c.MaxLen = t.Len == 0xFFFF ? -1 : t.Len; break;
            case 0xA5: case 0xAD: c.Kind = SqlKind.VarBinary; c.MaxLen = t.Len == 0xFFFF ? -1 : t.Len; break;
            case 0x22: c.Kind = SqlKind.VarBinary; c.MaxLen = -1; break;
            default: c.Kind = SqlKind.NVarChar; c.MaxLen = -1; break;
        }
        return c;
    }

    void RpcCall(string name, List<RpcParam> ps, TokenWriter w, int more)
    {
        var bare = Translate.StripPrefixes(SqlText.Lex(name)).Select(t => t.Name).Last();
        var scope = new Scope();
        int status = 0;
        bool failed;
        var outputs = new List<(int ord, RpcParam p, string var)>();
        try
        {
            switch (bare.ToLowerInvariant())
            {
                case "sp_executesql":
                case "sp_prepexec":
                case "sp_prepare":
                {
                    int k = bare.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) ? 0 : 1;
                    string stmt, defs;
                    if (k == 0) { stmt = (string)ps[0].Value; defs = ps.Count > 1 ? ps[1].Value as string : null; }
                    else { defs = ps[1].Value as string; stmt = (string)ps[2].Value; }
                    int handle = 0;
                    if (k == 1)
                    {
                        handle = ++_lastHandle;
                        _prepared[handle] = defs + "\n\u0001" + stmt;
                        w.ReturnValue(0, ps[0].Name, new Column { Kind = SqlKind.Int }, (long)handle);
                        if (bare.Equals("sp_prepare", StringComparison.OrdinalIgnoreCase)) { w.Done(0xFE, more, 0xE0, 0); return; }
                    }
                    BindDefinitions(scope, defs, ps.Skip(k == 0 ? 2 : 3).ToList(), outputs);
                    if (TraceLevel >= 1) Log("sql: " + stmt);
                    RunStatements(SqlText.Statements(SqlText.Lex(stmt)), scope, w, 0xFF, out failed);
                    break;
                }
                case "sp_execute":
                {
                    var handle = Convert.ToInt32(ps[0].Value);
                    var parts = _prepared[handle].Split("\n\u0001");
                    BindDefinitions(scope, parts[0], ps.Skip(1).ToList(), outputs);
                    RunStatements(SqlText.Statements(SqlText.Lex(parts[1])), scope, w, 0xFF, out failed);
                    break;
                }
                case "sp_unprepare": _prepared.Remove(Convert.ToInt32(ps[0].Value)); break;
                case "sp_procedure_params_100_managed":
                case "sp_procedure_params_managed":
                    ProcedureParams(ps.FirstOrDefault(p => p.Name.Equals("@procedure_name", StringComparison.OrdinalIgnoreCase))?.Value as string, w);
                    w.Done(0xFF, TokenWriter.DoneMore | TokenWriter.DoneCount, 0xC1, 0);
                    break;
                default:
                {
                    var proc = Cat.FindProc(bare) ?? throw new SqlError(2812, $"Could not find stored procedure '{bare}'.");
                    var args = new List<(string name, object value, bool output, bool isDefault)>();
                    // A parameter sent with a null value is treated as not given, so it takes the
                    // declared default; SQL Server binds an explicit NULL as NULL.
                    foreach (var p in ps) args.Add((p.Name, p.Value, p.Output, p.Default || p.Value == null));
                    status = CallProcedure(proc, args, w, out var outs, out failed);
                    for (int ord = 0; ord < ps.Count; ord++)
                    {
                        var p = ps[ord];
                        if (!p.Output) continue;
                        var key = string.IsNullOrEmpty(p.Name) && ord < proc.Params.Count ? proc.Params[ord].Name : p.Name;
                        WriteReturnValue(w, ord, p, outs.TryGetValue(key, out var v) ? v : null);
                    }
                    w.Done(0xFE, more | (failed ? TokenWriter.DoneError : 0), 0xE0, 0);
                    return;
                }
            }
        }
        catch (Exception e)
        {
            var (num, msg) = Describe(e);
            Log($"cannot run rpc {name}: {num}: {msg}");
            Error(w, num, 16, msg, bare);
            w.Done(0xFE, more | TokenWriter.DoneError, 0xE0, 0);
            return;
        }
        w.ReturnStatus(status);
        foreach (var (ord, p, var) in outputs) WriteReturnValue(w, ord, p, scope.Vars.TryGetValue(var, out var v) ? v : null);
        w.Done(0xFE, more, 0xE0, 0);
    }

    /// <summary>SQLSTANDIN_TRACE=1 logs every batch and RPC call, 2 also every reply's bytes.</summary>
    static readonly int TraceLevel = int.TryParse(Environment.GetEnvironmentVariable("SQLSTANDIN_TRACE"), out var t) ? t : 0;

    void WriteReturnValue(TokenWriter w, int ord, RpcParam p, object v)
    {
        object cv;
        try { cv = p.Type.Convert(v is DBNull ? null : v); } catch { cv = null; }
        if (cv is string s && p.Type.MaxLen > 0 && s.Length > p.Type.MaxLen) cv = s.Substring(0, p.Type.MaxLen);
        w.ReturnValue(ord, p.Name, p.Type, cv);
    }

    /// <summary>sp_executesql parameter definitions: declares every parameter, binds the values sent.</summary>
    void BindDefinitions(Scope scope, string defs, List<RpcParam> values, List<(int, RpcParam, string)> outputs)
    {
        var declared = new List<ProcParam>();
        if (!string.IsNullOrWhiteSpace(defs))
            declared = Procedure.Parse("CREATE PROCEDURE x " + defs + " AS RETURN").Params;
        foreach (var d in declared) { scope.Vars[d.Name] = null; scope.Types[d.Name] = d.Type; }
        int i = 0;
        foreach (var v in values)
        {
            var name = string.IsNullOrEmpty(v.Name) && i < declared.Count ? declared[i].Name : v.Name;
            scope.Vars[name] = v.Value;
            if (!scope.Types.ContainsKey(name)) scope.Types[name] = v.Type;
            if (v.Output) outputs.Add((i + 2, v, name));
            i++;
        }
    }

    /// <summary>The parameter rows SqlCommandBuilder.DeriveParameters reads (sys.sp_procedure_params_100_managed).</summary>
    void ProcedureParams(string procName, TokenWriter w)
    {
        var proc = procName == null ? null : Cat.FindProc(Translate.StripPrefixes(SqlText.Lex(procName)).Last().Name);
        var cols = new List<Column>
        {
            new() { Name = "PROCEDURE_CATALOG", Kind = SqlKind.NVarChar, MaxLen = 128 },
            new() { Name = "PROCEDURE_SCHEMA", Kind = SqlKind.NVarChar, MaxLen = 128 },
            new() { Name = "PROCEDURE_NAME", Kind = SqlKind.NVarChar, MaxLen = 128 },
            new() { Name = "PARAMETER_NAME", Kind = SqlKind.NVarChar, MaxLen = 128 },
            new() { Name = "ORDINAL_POSITION", Kind = SqlKind.SmallInt },
            new() { Name = "PARAMETER_TYPE", Kind = SqlKind.SmallInt },
            new() { Name = "MANAGED_DATA_TYPE", Kind = SqlKind.SmallInt },
            new() { Name = "CHARACTER_MAXIMUM_LENGTH", Kind = SqlKind.Int },
            new() { Name = "NUMERIC_PRECISION", Kind = SqlKind.SmallInt },
            new() { Name = "NUMERIC_SCALE", Kind = SqlKind.SmallInt },
            new() { Name = "TYPE_CATALOG_NAME", Kind = SqlKind.NVarChar, MaxLen = 128 },
            new() { Name = "TYPE_SCHEMA_NAME", Kind = SqlKind.NVarChar, MaxLen = 128 },
            new() { Name = "TYPE_NAME", Kind = SqlKind.NVarChar, MaxLen = 128 },
            new() { Name = "XML_CATALOGNAME", Kind = SqlKind.NVarChar, MaxLen = 128 },
            new() { Name = "XML_SCHEMANAME", Kind = SqlKind.NVarChar, MaxLen = 128 },
            new() { Name = "XML_SCHEMACOLLECTIONNAME", Kind = SqlKind.NVarChar, MaxLen = 128 },
            new() { Name = "SS_DATETIME_PRECISION", Kind = SqlKind.Int },
        };
        w.ColMetadata(cols);
        if (proc == null) return;
        object[] Row(string name, int ord, int dir, Column t) => new object[]
        {
            Database, "dbo", proc.Name, name, (long)ord, (long)dir, (long)ManagedType(t),
            t.Kind is SqlKind.NVarChar or SqlKind.VarChar or SqlKind.VarBinary ? (long)(t.MaxLen < 0 ? 0 : t.MaxLen) : null,
            (long)t.Precision, (long)t.Scale, null, null, t.TypeName, null, null, null,
            t.Kind is SqlKind.DateTime2 ? 7L : t.Kind == SqlKind.DateTime ? 3L : null,
        };
        w.Row(cols, Row("@RETURN_VALUE", 0, 4, new Column { Kind = SqlKind.Int, Precision = 10 }));
        int o = 0;
        foreach (var p in proc.Params) w.Row(cols, Row(p.Name, ++o, p.Output ? 2 : 1, p.Type));
    }

    static int ManagedType(Column c) => c.Kind switch
    {
        SqlKind.BigInt => 0, SqlKind.Bit => 2, SqlKind.DateTime => 4, SqlKind.Decimal => 5, SqlKind.Float => 6, SqlKind.Int => 8,
        SqlKind.Money => 9, SqlKind.NVarChar => 12, SqlKind.Real => 13, SqlKind.Guid => 14, SqlKind.SmallInt => 16, SqlKind.Timestamp => 19,
        SqlKind.TinyInt => 20, SqlKind.VarBinary => 21, SqlKind.VarChar => 22, SqlKind.Date => 31, SqlKind.DateTime2 => 33, _ => 12,
    };

    /// <summary>Runs a stored procedure: binds the arguments (missing/null ones take the declared default),
    /// runs the body's statements, returns the RETURN value and the OUTPUT parameters' final values.</summary>
    int CallProcedure(Procedure proc, List<(string name, object value, bool output, bool isDefault)> args, TokenWriter w,
                      out Dictionary<string, object> outs, out bool failed)
    {
        var scope = new Scope();
        for (int i = 0; i < proc.Params.Count; i++)
        {
            var p = proc.Params[i];
            scope.Types[p.Name] = p.Type;
            var arg = args.FirstOrDefault(a => p.Name.Equals(a.name, StringComparison.OrdinalIgnoreCase));
            if (arg.name == null && i < args.Count && string.IsNullOrEmpty(args[i].name)) arg = args[i];
            if (arg.name != null && !(arg.isDefault && p.Default != null)) scope.Vars[p.Name] = arg.value;
            else if (p.Default != null) scope.Vars[p.Name] = Eval(p.Default, scope);
            else if (arg.name != null) scope.Vars[p.Name] = null;
            else throw new SqlError(201, $"Procedure or function '{proc.Name}' expects parameter '{p.Name}', which was not supplied.");
        }
        foreach (var a in args)
            if (!string.IsNullOrEmpty(a.name) && !proc.Params.Any(p => p.Name.Equals(a.name, StringComparison.OrdinalIgnoreCase)))
                throw new SqlError(8145, $"{a.name} is not a parameter for procedure {proc.Name}.");
        bool noCount = _noCount;
        RunStatements(SqlText.Statements(proc.Body), scope, w, 0xFF, out failed);
        _noCount = noCount;
        outs = proc.Params.Where(p => p.Output).ToDictionary(p => p.Name, p => scope.Vars[p.Name], StringComparer.OrdinalIgnoreCase);
        int rs = scope.Return ?? 0;
        w.ReturnStatus(rs);
        return rs;
    }
}
