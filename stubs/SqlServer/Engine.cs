// Stand-in for SQL Server: runs single T-SQL statements on SQLite (variables, SET options, EXEC, DDL, SELECT results).
using System.Data;
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

sealed partial class Session
{
    /// <summary>Runs one statement from a script file (no client); false if it failed.</summary>
    public bool RunScriptBatch(string text)
    {
        var w = new TokenWriter();
        RunStatements(SqlText.Statements(SqlText.Lex(text)), new Scope(), w, 0xFD, out bool failed);
        return !failed;
    }

    /// <summary>Runs one statement. Returns the row count to report (null: none).</summary>
    long? Statement(List<Tok> st, Scope sc, TokenWriter w)
    {
        _declCache.Clear();
        var f = st[0];
        if (f.Is("SET")) return SetStatement(st, sc);
        if (f.Is("DECLARE")) { Declare(st, sc); return null; }
        if (f.Is("USE")) { UseDatabase(st[1].Name, w, Database); return null; }
        if (f.Is("BEGIN") || f.Is("COMMIT") || f.Is("ROLLBACK") || f.Is("SAVE"))
        {
            // SAVE TRANSACTION is recognised here but makes no savepoint, unlike SQL Server, where
            // a later ROLLBACK to that name can undo work back to it.
            bool tran = st.Count > 1 && (st[1].Is("TRAN") || st[1].Is("TRANSACTION")) || !f.Is("BEGIN");
            if (!tran) return null;                       // BEGIN ... END block markers
            // Nested BEGIN TRAN only sets a flag, so @@TRANCOUNT never goes above 1, unlike SQL
            // Server, which counts each level. COMMIT or ROLLBACK with no open transaction is
            // silently ignored here, whereas SQL Server raises an error.
            if (f.Is("BEGIN")) { if (!_inTran) Exec("BEGIN"); _inTran = true; }
            else if (f.Is("COMMIT")) { if (_inTran) Exec("COMMIT"); _inTran = false; }
            else if (f.Is("ROLLBACK")) { if (_inTran) Exec("ROLLBACK"); _inTran = false; }
            return null;
        }
        // GRANT, DENY, REVOKE, CHECKPOINT and DBCC succeed here without doing anything. SQL Server
        // actually runs them.
        if (f.Is("END") || f.Is("GO") || f.Is("GRANT") || f.Is("DENY") || f.Is("REVOKE") || f.Is("CHECKPOINT") || f.Is("DBCC")) return null;
        if (f.Is("RETURN"))
        {
            sc.Return = st.Count > 1 ? Convert.ToInt32(Eval(st.GetRange(1, st.Count - 1), sc) ?? 0L, CultureInfo.InvariantCulture) : 0;
            return null;
        }
        if (f.Is("PRINT"))
        {
            w.Message(false, 0, 1, 0, Convert.ToString(Eval(st.GetRange(1, st.Count - 1), sc), CultureInfo.InvariantCulture) ?? "", ServerName, "", 1);
            return null;
        }
        if (f.Is("RAISERROR") || f.Is("THROW"))
        {
            var args = st.Count > 2 && st[1].Is("(") ? SqlText.SplitCommas(st, 2, SqlText.Close(st, 1)) : SqlText.SplitCommas(st, 1, st.Count);
            var msgArg = f.Is("THROW") ? args.ElementAtOrDefault(1) : args.ElementAtOrDefault(0);
            // Every RAISERROR and THROW ends the statement with error 50000. The given error
            // number and severity are ignored, and RAISERROR substitution arguments are not
            // applied. In SQL Server, THROW keeps its number, and RAISERROR with severity 10 or
            // lower only sends a message.
            throw new SqlError(50000, msgArg == null ? "Error." : Convert.ToString(Eval(msgArg, sc), CultureInfo.InvariantCulture));
        }
        if (f.Is("EXEC") || f.Is("EXECUTE")) return ExecStatement(st, sc, w);
        if (f.Is("CREATE") || f.Is("ALTER")) { Create(st, sc); return null; }
        if (f.Is("DROP")) { Drop(st); return null; }
        if (_noExec)
        {
            Explain(st, sc);
            return null;
        }
        if (f.Is("SELECT") || f.Is("WITH") || f.Is("("))
        {
            int from = FirstItem(st);
            if (from < st.Count - 1 && st[from].Kind == TokKind.Var && st[from + 1].Is("=")) { AssignSelect(st, from, sc); return null; }
            return Select(Translate.ToSqlite(st), sc, w, TypeHints(st, sc), st);
        }
        // TRUNCATE TABLE becomes a plain DELETE here. SQL Server's TRUNCATE also reseeds an
        // identity column.
        if (f.Is("TRUNCATE")) return Dml(new List<Tok> { new(TokKind.Word, "DELETE"), new(TokKind.Word, "FROM", " "), st[2] }, sc, w);
        if (f.Is("INSERT") || f.Is("UPDATE") || f.Is("DELETE") || f.Is("MERGE")) return Dml(st, sc, w);
        Run(Translate.ToSqlite(st), sc);
        return null;
    }

    /// <summary>Types of select-list expressions SQLite can't type: CAST/CONVERT targets, GETDATE(), NEWID(), typed variables.</summary>
    List<Column> TypeHints(List<Tok> st, Scope sc)
    {
        if (!st[0].Is("SELECT")) return null;
        int first = FirstItem(st), end = st.Count, d = 0;
        for (int i = first; i < st.Count; i++)
        {
            if (st[i].Is("(")) d++; else if (st[i].Is(")")) d--;
            else if (d == 0 && (st[i].Is("FROM") || st[i].Is("WHERE") || st[i].Is("ORDER") || st[i].Is("GROUP") || st[i].Is("UNION") || st[i].Is("INTO"))) { end = i; break; }
        }
        var hints = new List<Column>();
        foreach (var item in SqlText.SplitCommas(st, first, end))
        {
            if (item[^1].Is("*") && (item.Count == 1 || item[^2].Is("."))) return null;    // * or t.*: columns unknown here
            var e = item;
            if (e.Count > 2 && e[^2].Is("AS")) e = e.GetRange(0, e.Count - 2);
            else if (e.Count > 1 && (e[^1].IsName || e[^1].Kind == TokKind.String) && (e[^2].Is(")") || e[^2].IsName || e[^2].Kind is TokKind.Var or TokKind.Number or TokKind.String)) e = e.GetRange(0, e.Count - 1);
            Column h = null;
            bool whole = e.Count > 2 && e[1].Is("(") && SqlText.Close(e, 1) == e.Count - 1;
            if (whole && e[0].Is("CAST"))
            {
                int asAt = e.FindLastIndex(t => t.Is("AS"));
                if (asAt > 0) h = Column.FromDeclared("", SqlText.Join(e.GetRange(asAt + 1, e.Count - asAt - 2)));
            }
            else if (whole && (e[0].Is("CONVERT") || e[0].Is("TRY_CONVERT")))
                h = Column.FromDeclared("", SqlText.Join(SqlText.SplitCommas(e, 2, e.Count - 1)[0]));
            else if (whole && (e[0].Is("GETDATE") || e[0].Is("GETUTCDATE") || e[0].Is("DATEADD") || e[0].Is("SYSDATETIME")))
                h = new Column { Kind = SqlKind.DateTime };
            else if (whole && (e[0].Is("NEWID") || e[0].Is("NEWSEQUENTIALID"))) h = new Column { Kind = SqlKind.Guid };
            else if (whole && (e[0].Is("COUNT"))) h = new Column { Kind = SqlKind.Int };
            else if (whole && (e[0].Is("SUM") || e[0].Is("MIN") || e[0].Is("MAX") || e[0].Is("AVG") || e[0].Is("ISNULL") || e[0].Is("COALESCE")))
            {
                // the type of the column the aggregate (or ISNULL/COALESCE's first argument) reads
                var arg = SqlText.SplitCommas(e, 2, e.Count - 1).FirstOrDefault();
                h = arg == null ? null : ColumnRefType(arg, st);
                if (h != null && e[0].Is("SUM") && h.Kind == SqlKind.Decimal) h.Precision = 38;
                if (h != null && (e[0].Is("SUM") || e[0].Is("AVG")) && h.Kind is SqlKind.TinyInt or SqlKind.SmallInt) h.Kind = SqlKind.Int;
                if (h != null && (e[0].Is("SUM") || e[0].Is("AVG")) && h.Kind is SqlKind.Bit or SqlKind.Guid or SqlKind.NVarChar or SqlKind.VarChar) h = null;
            }
            else if (e.Count == 1 && e[0].Kind == TokKind.Var && sc.Types.TryGetValue(e[0].Text, out var vt)) h = vt;
            else if (e.Count is 1 or 2 && e[^1].Kind == TokKind.Number && (e.Count == 1 || e[0].Is("-")))
                h = e[^1].Text.Contains('.') ? new Column { Kind = SqlKind.Decimal, Precision = 18, Scale = (byte)(e[^1].Text.Length - e[^1].Text.IndexOf('.') - 1) }
                    : new Column { Kind = long.TryParse(e[^1].Text, out var n) && n <= int.MaxValue ? SqlKind.Int : SqlKind.BigInt };
            else if (e.Count == 1 && e[0].Kind == TokKind.String)
                h = new Column { Kind = e[0].Text[0] == '\'' ? SqlKind.VarChar : SqlKind.NVarChar, MaxLen = Math.Max(1, e[0].StringValue.Length) };
            hints.Add(h);
        }
        return hints;
    }

    /// <summary>Declared type of a column reference (col, alias.col, table.col) among the statement's FROM tables.</summary>
    Column ColumnRefType(List<Tok> e, List<Tok> st)
    {
        if (e.Count > 0 && e[0].Is("DISTINCT")) e = e.Skip(1).ToList();
        if (!(e.Count == 1 && e[0].IsName) && !(e.Count == 3 && e[0].IsName && e[1].Is(".") && e[2].IsName)) return null;
        string qualifier = e.Count == 3 ? e[0].Name : null, col = e[^1].Name;
        var t = Translate.StripPrefixes(st);
        for (int i = 1; i < t.Count; i++)
        {
            if (!(t[i - 1].Is("FROM") || t[i - 1].Is("JOIN")) || !t[i].IsName) continue;
            string table = t[i].Name, alias = table;
            int a = i + 1;
            if (a < t.Count && t[a].Is("AS")) a++;
            if (a < t.Count && t[a].IsName && !IsClauseWord(t[a])) alias = t[a].Name;
            if (qualifier != null && !qualifier.Equals(alias, StringComparison.OrdinalIgnoreCase) && !qualifier.Equals(table, StringComparison.OrdinalIgnoreCase)) continue;
            var decl = DeclaredType("main", table, col);
            if (decl != null) return Column.FromDeclared("", decl);
        }
        return null;
    }

    static int FirstItem(List<Tok> st)
    {
        int i = 1;
        if (i < st.Count && (st[i].Is("DISTINCT") || st[i].Is("ALL"))) i++;
        if (i < st.Count && st[i].Is("TOP")) { i++; i = st[i].Is("(") ? SqlText.Close(st, i) + 1 : i + 1; }
        return i;
    }

    // ---------------------------------------------------------------- SET / DECLARE / assignment

    long? SetStatement(List<Tok> st, Scope sc)
    {
        if (st.Count > 2 && st[1].Kind == TokKind.Var && (st[2].Is("=") || (st.Count > 3 && st[3].Is("="))))
        {
            var name = st[1].Text;
            if (!sc.Vars.ContainsKey(name)) throw new SqlError(137, $"Must declare the scalar variable \"{name}\".");
            if (st[2].Is("="))
                sc.Vars[name] = Eval(st.GetRange(3, st.Count - 3), sc);
            else
            {
                var op = st[2].Text;          // SET @x += expr
                var expr = new List<Tok> { st[1], new(TokKind.Op, op, " ") };
                expr.AddRange(st.GetRange(4, st.Count - 4));
                sc.Vars[name] = Eval(expr, sc);
            }
            return null;
        }
        var opt = st.Count > 1 ? st[1].Text.ToUpperInvariant() : "";
        bool on = st.Count > 2 && st[^1].Is("ON");
        // SET options not named below are accepted and have no effect, for example XACT_ABORT or
        // ROWCOUNT. SQL Server applies them. PARSEONLY is handled the same as NOEXEC here,
        // although SQL Server only parses under PARSEONLY.
        switch (opt)
        {
            case "NOCOUNT": _noCount = on; break;
            case "FMTONLY": _fmtOnly = on; break;
            case "NO_BROWSETABLE": _browse = on; break;
            case "PARSEONLY": case "NOEXEC": _noExec = on; break;
        }
        return null;
    }

    void Declare(List<Tok> st, Scope sc)
    {
        foreach (var part in SqlText.SplitCommas(st, 1, st.Count))
        {
            var name = part[0].Text;
            int j = 1;
            if (j < part.Count && part[j].Is("AS")) j++;
            // Table variables raise an error here, while SQL Server supports DECLARE @t TABLE.
            if (j < part.Count && part[j].Is("TABLE")) throw new SqlError(50000, "The SQL Server stand-in does not support table variables.");
            int eq = part.FindIndex(t => t.Is("="));
            var type = SqlText.Join(part.GetRange(j, (eq < 0 ? part.Count : eq) - j));
            sc.Types[name] = Column.FromDeclared(name, type) ?? new Column { Name = name };
            sc.Vars[name] = eq < 0 ? null : Eval(part.GetRange(eq + 1, part.Count - eq - 1), sc);
        }
    }

    /// <summary>SELECT @a = x, @b = y FROM ...: the variables take the last row's values (unchanged when no rows).</summary>
    void AssignSelect(List<Tok> st, int first, Scope sc)
    {
        int end = st.Count, d = 0;
        for (int i = first; i < st.Count; i++)
        {
            if (st[i].Is("(")) d++; else if (st[i].Is(")")) d--;
            else if (d == 0 && (st[i].Is("FROM") || st[i].Is("WHERE") || st[i].Is("ORDER") || st[i].Is("GROUP") || st[i].Is("UNION"))) { end = i; break; }
        }
        var items = SqlText.SplitCommas(st, first, end);
        var q = st.GetRange(0, first);
        var names = new List<string>();
        for (int k = 0; k < items.Count; k++)
        {
            if (k > 0) q.Add(new Tok(TokKind.Op, ","));
            names.Add(items[k][0].Text);
            if (!sc.Vars.ContainsKey(items[k][0].Text)) throw new SqlError(137, $"Must declare the scalar variable \"{items[k][0].Text}\".");
            q.Add(new Tok(TokKind.Op, "(", " "));
            q.AddRange(items[k].Skip(2));
            q.Add(new Tok(TokKind.Op, ")"));
        }
        q.AddRange(st.Skip(end));
        using var cmd = Command(Translate.ToSqlite(q), sc);
        using var r = cmd.ExecuteReader();
        long n = 0;
        while (r.Read())
        {
            n++;
            for (int k = 0; k < names.Count; k++) sc.Vars[names[k]] = r.IsDBNull(k) ? null : r.GetValue(k);
        }
        _rowCount = n;
    }

    /// <summary>Value of a T-SQL expression (run as SELECT expr on SQLite).</summary>
    object Eval(List<Tok> expr, Scope sc)
    {
        if (expr.Count == 1 && expr[0].Is("NULL")) return null;
        if (expr.Count == 1 && expr[0].Kind == TokKind.Var && !expr[0].Text.StartsWith("@@") && sc.Vars.TryGetValue(expr[0].Text, out var v)) return v;
        using var cmd = Command("SELECT " + Translate.ToSqlite(expr), sc);
        var r = cmd.ExecuteScalar();
        return r is DBNull ? null : r;
    }

    // ---------------------------------------------------------------- commands on SQLite

    SqliteCommand Command(string sql, Scope sc)
    {
        var cmd = Con.CreateCommand();
        cmd.CommandText = sql;
        foreach (var (k, v) in sc.Vars) cmd.Parameters.AddWithValue(k, Column.Store(v));
        void Sys(string n, object v) => cmd.Parameters.AddWithValue("@_at_" + n, v ?? DBNull.Value);
        Sys("rowcount", _rowCount); Sys("identity", LastIdentity); Sys("version", Functions.Version); Sys("spid", (long)_spid);
        // @@ERROR is always 0, @@TRANCOUNT is at most 1, and @@NESTLEVEL and @@PROCID are always 0
        // here. In SQL Server these reflect the last error, the transaction depth and the calling
        // procedure.
        Sys("servername", ServerName); Sys("servicename", "MSSQLSERVER"); Sys("trancount", _inTran ? 1L : 0L); Sys("error", 0L);
        Sys("language", "us_english"); Sys("langid", 0L); Sys("microsoftversion", 251660240L); Sys("max_precision", 38L);
        Sys("datefirst", 7L); Sys("options", 5496L); Sys("textsize", 2147483647L); Sys("lock_timeout", -1L); Sys("procid", 0L);
        Sys("fetch_status", -1L); Sys("nestlevel", 0L); Sys("dbts", new byte[8]); Sys("packet_errors", 0L);
        if (sql.Contains("sys.", StringComparison.OrdinalIgnoreCase) || sql.Contains("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase))
            Cat.RefreshCatalogViews(Con);
        return cmd;
    }

    void Run(string sql, Scope sc)
    {
        using var cmd = Command(sql, sc);
        try { _rowCount = Math.Max(0, cmd.ExecuteNonQuery()); }
        catch (InvalidOperationException e) when (e.Message.Contains("Must add values")) { throw MissingVar(e); }
    }

    static SqlError MissingVar(Exception e)
    {
        var m = System.Text.RegularExpressions.Regex.Match(e.Message, @"parameters: (@\w+)");
        return new SqlError(137, $"Must declare the scalar variable \"{m.Groups[1].Value}\".");
    }

    void Explain(List<Tok> st, Scope sc)
    {
        using var cmd = Command("EXPLAIN " + Translate.ToSqlite(st), sc);
        try { using var r = cmd.ExecuteReader(); }
        catch (InvalidOperationException e) when (e.Message.Contains("Must add values")) { throw MissingVar(e); }
    }

    long? Dml(List<Tok> st, Scope sc, TokenWriter w)
    {
        if (_fmtOnly) return null;
        var t = new List<Tok>(st);
        if (t[0].Is("DELETE") && t.Count > 1 && !t[1].Is("FROM")) t.Insert(1, new Tok(TokKind.Word, "FROM", " "));
        if (t[0].Is("INSERT") && t.Count > 1 && !t[1].Is("INTO")) t.Insert(1, new Tok(TokKind.Word, "INTO", " "));
        // OUTPUT INSERTED.x, ... -> RETURNING x, ...
        int o = t.FindIndex(x => x.Is("OUTPUT"));
        if (o > 0)
        {
            int e = o + 1, d = 0;
            for (; e < t.Count; e++)
            {
                if (t[e].Is("(")) d++; else if (t[e].Is(")")) d--;
                else if (d == 0 && (t[e].Is("VALUES") || t[e].Is("SELECT") || t[e].Is("DEFAULT") || t[e].Is("FROM") || t[e].Is("WHERE"))) break;
            }
            var items = t.GetRange(o + 1, e - o - 1);
            var ret = new List<Tok>();
            for (int i = 0; i < items.Count; i++)
            {
                if ((items[i].Is("INSERTED") || items[i].Is("DELETED")) && i + 1 < items.Count && items[i + 1].Is(".")) { i++; continue; }
                ret.Add(items[i]);
            }
            t.RemoveRange(o, e - o);
            var sql = Translate.ToSqlite(t) + " RETURNING " + Translate.ToSqlite(ret);
            return Select(sql, sc, w);
        }
        var text = Translate.ToSqlite(t);
        Run(text, sc);
        if (t[0].Is("INSERT"))
        {
            using var c = Con.CreateCommand();
            c.CommandText = "SELECT last_insert_rowid()";
            var id = (long)c.ExecuteScalar();
            var table = Translate.StripPrefixes(t)[2].Name;
            c.CommandText = "SELECT sql FROM sqlite_master WHERE type='table' AND name = @n";
            c.Parameters.AddWithValue("@n", table);
            if ((c.ExecuteScalar() as string ?? "").Contains("AUTOINCREMENT", StringComparison.OrdinalIgnoreCase)) LastIdentity = id;
        }
        return _rowCount;
    }

    /// <summary>Runs a query and writes its result set (COLMETADATA typed from declared column types, then ROWs).</summary>
    long? Select(string sql, Scope sc, TokenWriter w, List<Column> hints = null, List<Tok> tsql = null, int hidden = 0)
    {
        using var cmd = Command(sql, sc);
        SqliteDataReader r;
        try { r = cmd.ExecuteReader(); }
        catch (InvalidOperationException e) when (e.Message.Contains("Must add values")) { throw MissingVar(e); }
        using (r)
        {
            var schema = r.GetSchemaTable();
            var rows = new List<object[]>();
            while (!_fmtOnly && r.Read())
            {
                var row = new object[r.FieldCount];
                for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                rows.Add(row);
            }
            var cols = new List<Column>();
            for (int i = 0; i < r.FieldCount; i++)
            {
                var s = schema.Rows[i];
                var name = r.GetName(i);
                if (name.StartsWith("@") || name.Contains('(') || name.Contains(' ')) name = "";
                var baseTable = s["BaseTableName"] as string;
                var baseColumn = s["BaseColumnName"] as string;
                var decl = string.IsNullOrEmpty(baseTable) || string.IsNullOrEmpty(baseColumn) ? null : DeclaredType(s["BaseCatalogName"] as string ?? "main", baseTable, baseColumn);
                var c = Column.FromDeclared(name, decl);
                if (c == null && hints != null && i < hints.Count && hints[i] != null)
                {
                    var h = hints[i];
                    c = new Column { Name = name, Kind = h.Kind, MaxLen = h.MaxLen, Precision = h.Precision, Scale = h.Scale };
                }
                if (c == null) c = Column.FromValues(name, rows.Select(x => x[i]));
                else
                {
                    c.BaseTable = s["BaseTableName"] as string;
                    c.BaseColumn = s["BaseColumnName"] as string;
                    if (string.IsNullOrEmpty(c.BaseTable) || c.BaseTable.StartsWith("__")) c.BaseTable = null;
                    c.Key = c.BaseTable != null && s["IsKey"] is true;
                    c.Nullable = !(s["AllowDBNull"] is false) || c.BaseTable == null || rows.Any(x => x[i] == null);
                    c.Identity = s["IsAutoIncrement"] is true;
                    c.Updatable = c.BaseTable != null && c.Kind != SqlKind.Timestamp && !c.Identity;
                }
                // SQLite does not hold strings to their declared length: widen when a value is longer
                if (c.Kind is SqlKind.NVarChar or SqlKind.VarChar or SqlKind.VarBinary && c.MaxLen > 0)
                {
                    int longest = rows.Select(x => x[i] switch { string v => v.Length, byte[] b => b.Length, null => 0, var o => Convert.ToString(o, CultureInfo.InvariantCulture).Length }).DefaultIfEmpty(0).Max();
                    if (longest > c.MaxLen) c.MaxLen = longest <= 4000 ? 4000 : -1;
                }
                cols.Add(c);
            }
            for (int i = cols.Count - hidden; i < cols.Count; i++) { cols[i].Hidden = true; cols[i].Key = true; }
            if (_browse && tsql != null && hidden == 0 && WithHiddenKeys(tsql, cols) is (List<Tok> more, int added))
            {
                r.Close();
                return Select(Translate.ToSqlite(more), sc, w, hints, tsql, added);
            }
            w.ColMetadata(cols);
            if (_browse) w.BrowseInfo(cols);
            foreach (var row in rows)
            {
                var vals = new object[cols.Count];
                for (int i = 0; i < vals.Length; i++)
                {
                    try { vals[i] = cols[i].Convert(row[i]); }
                    catch (Exception e) { Log($"value '{row[i]}' of column {cols[i].Name} is not {cols[i].Kind}: {e.Message}"); vals[i] = null; }
                }
                w.Row(cols, vals);
            }
            _rowCount = rows.Count;
            return rows.Count;
        }
    }

    /// <summary>Browse mode: the query with its base tables' missing primary key columns added at the end
    /// (sent as hidden columns), for single table references in FROM; null when nothing is missing.</summary>
    (List<Tok>, int)? WithHiddenKeys(List<Tok> st, List<Column> cols)
    {
        var t = Translate.StripPrefixes(st);
        int from = -1, d = 0;
        for (int i = 0; i < t.Count; i++)
        {
            if (t[i].Is("(")) d++; else if (t[i].Is(")")) d--;
            else if (d == 0 && t[i].Is("FROM")) { from = i; break; }
        }
        if (from < 0) return null;
        var extra = new List<Tok>();
        foreach (var table in cols.Where(c => c.BaseTable != null).Select(c => c.BaseTable).Distinct(StringComparer.OrdinalIgnoreCase))
        {
            // the table's reference in FROM and its alias
            int at = -1;
            for (int i = from + 1; i < t.Count; i++)
                if (t[i].IsName && t[i].Name.Equals(table, StringComparison.OrdinalIgnoreCase) && !t[i - 1].Is(".") && !(i + 1 < t.Count && t[i + 1].Is("."))) { at = i; break; }
            if (at < 0) continue;
            int a = at + 1;
            if (a < t.Count && t[a].Is("AS")) a++;
            string alias = a < t.Count && t[a].IsName && !IsClauseWord(t[a]) ? t[a].Text : "[" + table + "]";
            using var c = Con.CreateCommand();
            c.CommandText = "SELECT name FROM pragma_table_info(@t) WHERE pk > 0 ORDER BY pk";
            c.Parameters.AddWithValue("@t", table);
            using var r = c.ExecuteReader();
            while (r.Read())
            {
                var key = r.GetString(0);
                if (cols.Any(x => key.Equals(x.BaseColumn, StringComparison.OrdinalIgnoreCase) && table.Equals(x.BaseTable, StringComparison.OrdinalIgnoreCase))) continue;
                extra.AddRange(SqlText.Lex($", {alias}.[{key}]"));
            }
        }
        if (extra.Count == 0) return null;
        var res = new List<Tok>(t);
        res.InsertRange(from, extra);
        return (res, extra.Count(x => x.Is(",")));
    }

    static bool IsClauseWord(Tok t) => t.Kind == TokKind.Word && (t.Is("WHERE") || t.Is("JOIN") || t.Is("INNER") || t.Is("LEFT") || t.Is("RIGHT")
        || t.Is("FULL") || t.Is("CROSS") || t.Is("OUTER") || t.Is("ON") || t.Is("ORDER") || t.Is("GROUP") || t.Is("HAVING") || t.Is("UNION") || t.Is("WITH") || t.Is("FOR"));

    readonly Dictionary<string, string> _declCache = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>The declared T-SQL type of a table column (as kept in SQLite's schema), e.g. "nvarchar(50)".</summary>
    string DeclaredType(string schema, string table, string column)
    {
        var key = schema + "." + table + "\u0001" + column;
        if (_declCache.TryGetValue(key, out var t)) return t;
        using var c = Con.CreateCommand();
        c.CommandText = $"SELECT name, type FROM pragma_table_info(@t, @s)";
        c.Parameters.AddWithValue("@t", table);
        c.Parameters.AddWithValue("@s", schema);
        using var r = c.ExecuteReader();
        while (r.Read()) _declCache[schema + "." + table + "\u0001" + r.GetString(0)] = r.GetString(1);
        return _declCache.TryGetValue(key, out t) ? t : null;
    }

    // ---------------------------------------------------------------- EXEC

    long? ExecStatement(List<Tok> st, Scope sc, TokenWriter w)
    {
        int i = 1;
        string rcVar = null;
        if (st[i].Kind == TokKind.Var && i + 1 < st.Count && st[i + 1].Is("=")) { rcVar = st[i].Text; i += 2; }
        if (st[i].Is("("))
        {
            var sql = Convert.ToString(Eval(st.GetRange(i + 1, SqlText.Close(st, i) - i - 1), sc), CultureInfo.InvariantCulture);
            RunStatements(SqlText.Statements(SqlText.Lex(sql)), new Scope(), w, 0xFF, out bool failed);
            // A failure inside EXEC(...) surfaces as error 50000 here. SQL Server passes on the
            // inner statement's own error.
            if (failed) throw new SqlError(50000, "Dynamic SQL failed.");
            return null;
        }
        var nameToks = new List<Tok>();
        while (i < st.Count && (st[i].IsName || st[i].Is(".")) ) nameToks.Add(st[i++]);
        var name = Translate.StripPrefixes(nameToks).Last().Name;
        var args = new List<(string name, object value, bool output, bool isDefault, string var)>();
        foreach (var part in SqlText.SplitCommas(st, i, st.Count))
        {
            string pname = null;
            int j = 0;
            if (part.Count > 1 && part[0].Kind == TokKind.Var && part[1].Is("=")) { pname = part[0].Text; j = 2; }
            bool output = part.Count > 0 && (part[^1].Is("OUTPUT") || part[^1].Is("OUT"));
            var expr = part.GetRange(j, part.Count - j - (output ? 1 : 0));
            bool isDefault = expr.Count == 1 && expr[0].Is("DEFAULT");
            args.Add((pname, isDefault ? null : Eval(expr, sc), output, isDefault, output && expr.Count == 1 ? expr[0].Text : null));
        }
        if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            var inner = new Scope();
            var defs = args.Count > 1 ? args[1].value as string : null;
            var declared = string.IsNullOrWhiteSpace(defs) ? new List<ProcParam>() : Procedure.Parse("CREATE PROCEDURE x " + defs + " AS RETURN").Params;
            foreach (var d in declared) inner.Vars[d.Name] = null;
            for (int k = 2; k < args.Count; k++) inner.Vars[args[k].name ?? declared[k - 2].Name] = args[k].value;
            RunStatements(SqlText.Statements(SqlText.Lex((string)args[0].value)), inner, w, 0xFF, out bool failed);
            for (int k = 2; k < args.Count; k++) if (args[k].output && args[k].var != null) sc.Vars[args[k].var] = inner.Vars[args[k].name ?? declared[k - 2].Name];
            if (failed) throw new SqlError(50000, "sp_executesql failed.");
            return null;
        }
        var proc = Cat.FindProc(name) ?? throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
        int rc = CallProcedure(proc, args.Select(a => (a.name, a.value, a.output, a.isDefault)).ToList(), w, out var outs, out bool procFailed);
        for (int k = 0; k < args.Count; k++)
        {
            if (!args[k].output || args[k].var == null) continue;
            var pn = args[k].name ?? (k < proc.Params.Count ? proc.Params[k].Name : null);
            if (pn != null && outs.TryGetValue(pn, out var v)) sc.Vars[args[k].var] = v;
        }
        if (rcVar != null) sc.Vars[rcVar] = (long)rc;
        if (procFailed) throw new SqlError(50000, $"Procedure {proc.Name} failed.");
        return null;
    }

    // ---------------------------------------------------------------- DDL

    void Create(List<Tok> st, Scope sc)
    {
        int k = 1;
        if (st[k].Is("OR") && st[k + 1].Is("ALTER")) k += 2;
        while (st[k].Is("UNIQUE") || st[k].Is("CLUSTERED") || st[k].Is("NONCLUSTERED")) k++;
        var what = st[k].Text.ToUpperInvariant();
        switch (what)
        {
            case "TABLE":
                if (st[0].Is("ALTER")) { AlterTable(st, sc); return; }
                foreach (var sql in Catalog.CreateTable(st)) Run(sql, sc);
                return;
            case "VIEW":
            {
                var t = Translate.StripPrefixes(st);
                int asAt = t.FindIndex(x => x.Is("AS"));
                var name = t[asAt - 1].Name;
                // CREATE VIEW silently replaces an existing view of the same name. SQL Server
                // raises an error for an existing object unless ALTER or CREATE OR ALTER is used.
                Run($"DROP VIEW IF EXISTS [{name}]", sc);
                Run($"CREATE VIEW [{name}] AS " + Translate.ToSqlite(t.GetRange(asAt + 1, t.Count - asAt - 1)), sc);
                return;
            }
            case "PROCEDURE": case "PROC":
                Cat.SaveProcedure(Con, Procedure.Parse(SqlText.Join(st)));
                return;
            case "INDEX":
            {
                var t = Translate.StripPrefixes(st);
                int on = t.FindIndex(x => x.Is("ON"));
                int open = on + 2;
                var cols = SqlText.Join(t.GetRange(open, SqlText.Close(t, open) - open + 1));
                bool unique = t.Take(on).Any(x => x.Is("UNIQUE"));
                Run($"CREATE {(unique ? "UNIQUE " : "")}INDEX IF NOT EXISTS [{t[on + 1].Name}_{t[on - 1].Name}] ON [{t[on + 1].Name}] {cols}", sc);
                return;
            }
            case "DATABASE":
                Catalog.Get(st[k + 1].Name);
                return;
            default:
                // Other CREATE forms, such as FUNCTION, TRIGGER or SCHEMA, are logged and skipped.
                // SQL Server would create the object.
                Log($"ignored: {SqlText.Join(st.Take(6))} ...");
                return;
        }
    }

    void AlterTable(List<Tok> st, Scope sc)
    {
        var t = Translate.StripPrefixes(st);
        int add = t.FindIndex(x => x.Is("ADD"));
        // Only ALTER TABLE ... ADD of a column is carried out. Adding constraints, ALTER COLUMN
        // and DROP are logged and skipped, all of which SQL Server performs.
        if (add < 0 || t[add + 1].Is("CONSTRAINT") || t[add + 1].Is("PRIMARY") || t[add + 1].Is("FOREIGN"))
        { Log($"ignored: {SqlText.Join(st)}"); return; }
        var fake = SqlText.Lex($"CREATE TABLE x ({SqlText.Join(t.Skip(add + 1))})");
        var def = Catalog.CreateTable(fake)[0];
        var colDef = def.Substring(def.IndexOf('(') + 1).Trim();
        colDef = colDef.Substring(0, colDef.Length - 1).Trim();
        Run($"ALTER TABLE [{t[2].Name}] ADD COLUMN {colDef}", sc);
    }

    void Drop(List<Tok> st)
    {
        var t = Translate.StripPrefixes(st);
        var what = t[1].Text.ToUpperInvariant();
        bool ifExists = t.Count > 3 && t[2].Is("IF") && t[3].Is("EXISTS");
        var name = t[^1].Name;
        switch (what)
        {
            case "TABLE": case "VIEW":
                Exec($"DROP {what} {(ifExists ? "IF EXISTS " : "")}[{name}]"); break;
            case "PROCEDURE": case "PROC":
                Cat.DropProcedure(Con, name);
                break;
            // DROP of objects other than tables, views and procedures is logged and skipped,
            // unlike SQL Server.
            default: Log($"ignored: {SqlText.Join(st)}"); break;
        }
    }

    // ---------------------------------------------------------------- helpers for OBJECT_ID / OBJECT_NAME

    public long? ObjectId(string name)
    {
        var n = Translate.StripPrefixes(SqlText.Lex(name)).Last().Name;
        using var c = Con.CreateCommand();
        c.CommandText = "SELECT rowid + 100000 FROM main.sqlite_master WHERE name = @n COLLATE NOCASE AND type IN ('table','view')";
        c.Parameters.AddWithValue("@n", n);
        if (c.ExecuteScalar() is long id) return id;
        var procs = Cat.ProcNames();
        int i = procs.FindIndex(p => p.Equals(n, StringComparison.OrdinalIgnoreCase));
        return i < 0 ? null : 500001 + i;
    }

    public string ObjectName(long id)
    {
        if (id > 500000)
        {
            var procs = Cat.ProcNames();
            return id - 500001 < procs.Count ? procs[(int)(id - 500001)] : null;
        }
        using var c = Con.CreateCommand();
        c.CommandText = "SELECT name FROM main.sqlite_master WHERE rowid = @id";
        c.Parameters.AddWithValue("@id", id - 100000);
        return c.ExecuteScalar() as string;
    }
}
