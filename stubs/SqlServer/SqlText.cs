// Stand-in for SQL Server: reads T-SQL text (tokens, statements) and rewrites it for SQLite.
using System.Text;

namespace SqlServerStandIn;

enum TokKind { Word, Quoted, String, Number, Var, Op }

/// <summary>One T-SQL token. <see cref="Space"/> is the whitespace before it (comments become a space).</summary>
sealed class Tok
{
    public TokKind Kind;
    public string Text;      // as written ([x], N'..', @x, ...)
    public string Space = "";
    public Tok(TokKind k, string t, string sp = "") { Kind = k; Text = t; Space = sp; }

    /// <summary>Identifier without brackets/quotes, or the word itself.</summary>
    public string Name => Kind == TokKind.Quoted ? Text.Substring(1, Text.Length - 2).Replace("]]", "]") : Text;
    public bool Is(string word) => (Kind == TokKind.Word && Text.Equals(word, StringComparison.OrdinalIgnoreCase))
                                   || (Kind == TokKind.Op && Text == word);
    public bool IsName => Kind is TokKind.Word or TokKind.Quoted;
    /// <summary>Value of a string literal.</summary>
    public string StringValue => Text.Substring(Text[0] == '\'' ? 1 : 2, Text.Length - (Text[0] == '\'' ? 2 : 3)).Replace("''", "'");
    public override string ToString() => Text;
}

static class SqlText
{
    public static List<Tok> Lex(string s)
    {
        var list = new List<Tok>();
        int i = 0;
        var space = new StringBuilder();
        while (i < s.Length)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) { space.Append(c); i++; continue; }
            if (c == '-' && i + 1 < s.Length && s[i + 1] == '-') { while (i < s.Length && s[i] != '\n') i++; space.Append(' '); continue; }
            if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
            {
                int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                i = e < 0 ? s.Length : e + 2; space.Append(' '); continue;
            }
            int st = i;
            TokKind k;
            if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\''))
            {
                i += c == '\'' ? 1 : 2;
                while (i < s.Length) { if (s[i] == '\'') { if (i + 1 < s.Length && s[i + 1] == '\'') i += 2; else break; } else i++; }
                i++; k = TokKind.String;
            }
            else if (c == '[')
            {
                i++;
                while (i < s.Length) { if (s[i] == ']') { if (i + 1 < s.Length && s[i + 1] == ']') i += 2; else break; } else i++; }
                i++; k = TokKind.Quoted;
            }
            else if (c == '"') { i = s.IndexOf('"', i + 1); i = i < 0 ? s.Length : i + 1; k = TokKind.Quoted; }
            else if (c == '@') { i++; if (i < s.Length && s[i] == '@') i++; while (i < s.Length && IsWordChar(s[i])) i++; k = TokKind.Var; }
            else if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
            {
                if (c == '0' && i + 1 < s.Length && (s[i + 1] == 'x' || s[i + 1] == 'X')) { i += 2; while (i < s.Length && Uri.IsHexDigit(s[i])) i++; }
                else
                {
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < s.Length && (s[i] == 'e' || s[i] == 'E')) { i++; if (i < s.Length && (s[i] == '+' || s[i] == '-')) i++; while (i < s.Length && char.IsDigit(s[i])) i++; }
                }
                k = TokKind.Number;
            }
            else if (IsWordChar(c)) { while (i < s.Length && IsWordChar(s[i])) i++; k = TokKind.Word; }
            else
            {
                i++;
                // Only '<=', '>=', '!=', '<>' and '||' are read as two-character operators. So
                // T-SQL's compound assignments such as '+=' and the operators '!<' and '!>' come
                // out as two separate Op tokens, where SQL Server reads each as one operator.
                if (i < s.Length && ((c is '<' or '>' or '!') && s[i] == '=' || c == '<' && s[i] == '>' || c == '|' && s[i] == '|')) i++;
                k = TokKind.Op;
            }
            if (i > s.Length) i = s.Length;
            list.Add(new Tok(k, s.Substring(st, i - st), space.ToString()));
            space.Clear();
        }
        return list;
    }

    static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$';

    public static string Join(IEnumerable<Tok> toks)
    {
        var sb = new StringBuilder();
        foreach (var t in toks) { sb.Append(sb.Length == 0 ? "" : (t.Space.Length > 0 ? " " : "")).Append(t.Text); }
        return sb.ToString();
    }

    /// <summary>Index of the parenthesis closing the one at <paramref name="open"/>.</summary>
    public static int Close(List<Tok> t, int open)
    {
        int d = 0;
        for (int i = open; i < t.Count; i++)
        {
            if (t[i].Is("(")) d++;
            else if (t[i].Is(")") && --d == 0) return i;
        }
        return t.Count - 1;
    }

    /// <summary>Splits at top-level commas between <paramref name="from"/> and <paramref name="to"/> (exclusive).</summary>
    public static List<List<Tok>> SplitCommas(List<Tok> t, int from, int to)
    {
        var parts = new List<List<Tok>> { new() };
        int d = 0;
        for (int i = from; i < to; i++)
        {
            if (t[i].Is("(")) d++; else if (t[i].Is(")")) d--;
            if (d == 0 && t[i].Is(",")) { parts.Add(new List<Tok>()); continue; }
            parts[^1].Add(t[i]);
        }
        if (parts.Count == 1 && parts[0].Count == 0) parts.Clear();
        return parts;
    }

    static readonly HashSet<string> Starters = new(StringComparer.OrdinalIgnoreCase)
    {
        "SELECT", "INSERT", "UPDATE", "DELETE", "SET", "DECLARE", "EXEC", "EXECUTE", "RETURN", "USE", "PRINT",
        "CREATE", "DROP", "ALTER", "BEGIN", "COMMIT", "ROLLBACK", "IF", "WHILE", "TRUNCATE", "WITH", "END", "GRANT", "RAISERROR", "THROW", "ELSE",
    };

    /// <summary>Splits a batch into statements: at ';' and where a statement keyword starts a new one.</summary>
    public static List<List<Tok>> Statements(List<Tok> toks)
    {
        var res = new List<List<Tok>>();
        var cur = new List<Tok>();
        int depth = 0, caseDepth = 0;
        void Flush() { if (cur.Count > 0) res.Add(cur); cur = new List<Tok>(); }
        for (int i = 0; i < toks.Count; i++)
        {
            var t = toks[i];
            // SQL Server rejects CREATE PROCEDURE, VIEW, FUNCTION or TRIGGER unless it is the
            // first statement in its batch. Here such a CREATE (or ALTER) starts a module wherever
            // a new statement begins, and that module takes every remaining token of the batch.
            if (cur.Count == 0 && IsModuleStart(toks, i))
            {
                // CREATE PROCEDURE / VIEW / FUNCTION / TRIGGER takes the rest of the batch
                cur.AddRange(toks.Skip(i));
                while (cur.Count > 0 && cur[^1].Is(";")) cur.RemoveAt(cur.Count - 1);
                break;
            }
            if (depth == 0 && t.Is(";")) { Flush(); continue; }
            // SET <option> ON|OFF ends there: a following word starts the next statement
            if (cur.Count == 3 && cur[0].Is("SET") && cur[1].Kind == TokKind.Word && (cur[2].Is("ON") || cur[2].Is("OFF"))) Flush();
            if (t.Is("(")) depth++;
            else if (t.Is(")")) depth--;
            else if (t.Is("CASE")) caseDepth++;
            else if (t.Is("END") && caseDepth > 0) { caseDepth--; cur.Add(t); continue; }
            if (depth == 0 && caseDepth == 0 && t.Kind == TokKind.Word && Starters.Contains(t.Text) && cur.Count > 0 && !ContinuesStatement(cur, t, i > 0 ? toks[i - 1] : null))
                Flush();
            cur.Add(t);
        }
        Flush();
        return res;
    }

    static bool IsModuleStart(List<Tok> t, int i)
    {
        if (!(t[i].Is("CREATE") || t[i].Is("ALTER"))) return false;
        int j = i + 1;
        if (j + 1 < t.Count && t[j].Is("OR") && t[j + 1].Is("ALTER")) j += 2;
        return j < t.Count && (t[j].Is("PROCEDURE") || t[j].Is("PROC") || t[j].Is("VIEW") || t[j].Is("FUNCTION") || t[j].Is("TRIGGER"));
    }

    static bool ContinuesStatement(List<Tok> cur, Tok t, Tok prev)
    {
        var first = cur[0];
        if (prev != null && (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT") || prev.Is("(")))
            return true;
        if (first.Is("ALTER") && (t.Is("ALTER") || t.Is("DROP") || t.Is("SET"))) return true;   // ALTER TABLE t ALTER COLUMN / DROP COLUMN
        if (t.Is("IF") && first.Is("DROP")) return true;                           // DROP TABLE IF EXISTS
        if (t.Is("SELECT") && (first.Is("INSERT") || first.Is("WITH")) && !cur.Any(x => x.Is("SELECT") || x.Is("VALUES"))) return true;
        if (t.Is("SELECT") && first.Is("INSERT") && cur.Any(x => x.Is("OUTPUT"))) return !cur.Any(x => x.Is("VALUES"));
        if ((t.Is("EXEC") || t.Is("EXECUTE")) && first.Is("INSERT")) return true;
        if (t.Is("SET") && first.Is("UPDATE") && !cur.Any(x => x.Is("SET"))) return true;
        if (t.Is("DELETE") || t.Is("INSERT") || t.Is("UPDATE")) return prev != null && (prev.Is("ON") || prev.Is("FOR") || prev.Is(","));
        if (t.Is("WITH")) return true;     // table hints WITH (NOLOCK); a CTE after another statement needs ';' as in T-SQL
        return false;
    }
}

/// <summary>Rewrites one T-SQL statement's tokens into SQLite text.</summary>
static class Translate
{
    static readonly Dictionary<string, string> Renames = new(StringComparer.OrdinalIgnoreCase)
    {
        ["ISNULL"] = "ifnull", ["LEN"] = "STANDIN_LEN", ["SUBSTRING"] = "substr", ["CEILING"] = "STANDIN_CEILING",
        ["GETDATE"] = "STANDIN_GETDATE", ["CURRENT_TIMESTAMP"] = "STANDIN_GETDATE()", ["SYSDATETIME"] = "STANDIN_GETDATE",
        ["LEFT"] = "STANDIN_LEFT", ["RIGHT"] = "STANDIN_RIGHT", ["IIF"] = "iif",
    };

    static readonly HashSet<string> DatePartFuncs = new(StringComparer.OrdinalIgnoreCase) { "DATEADD", "DATEDIFF", "DATEPART", "DATENAME" };
    static readonly HashSet<string> TableHints = new(StringComparer.OrdinalIgnoreCase)
    { "NOLOCK", "ROWLOCK", "UPDLOCK", "HOLDLOCK", "READPAST", "READUNCOMMITTED", "TABLOCK", "TABLOCKX", "PAGLOCK", "XLOCK", "NOWAIT", "READCOMMITTED", "SERIALIZABLE", "REPEATABLEREAD" };

    static bool IsComparison(Tok t) => t.Kind == TokKind.Op && t.Text is "=" or "<>" or "!=" or "<" or ">" or "<=" or ">=";

    static readonly string[] MdyFormats = { "M-d-yyyy", "M/d/yyyy", "M-d-yyyy H:mm:ss", "M/d/yyyy H:mm:ss" };
    static string MdyDate(string s) => DateTime.TryParseExact(s, MdyFormats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var d)
        ? d.ToString("yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) : null;

    /// <summary>SQLite type for CAST/CONVERT targets.</summary>
    public static string CastType(string tsqlType)
    {
        var k = Column.FromDeclared("", tsqlType)?.Kind;
        return k switch
        {
            SqlKind.TinyInt or SqlKind.SmallInt or SqlKind.Int or SqlKind.BigInt or SqlKind.Bit => "INTEGER",
            SqlKind.Float or SqlKind.Real => "REAL",
            SqlKind.Decimal or SqlKind.Money => "NUMERIC",
            SqlKind.VarBinary or SqlKind.Timestamp => "BLOB",
            _ => "TEXT",
        };
    }

    /// <summary>Removes database and schema prefixes: [db].[dbo].[T], dbo.T, db..T, master.sys.x -> T / sys.x.</summary>
    public static List<Tok> StripPrefixes(List<Tok> t)
    {
        var r = new List<Tok>(t.Count);
        for (int i = 0; i < t.Count; i++)
        {
            // name . name . name  (database . schema . object)
            if (t[i].IsName && i + 4 < t.Count && t[i + 1].Is(".") && t[i + 3].Is(".") && (t[i + 2].IsName) && t[i + 4].IsName
                && (i == 0 || !t[i - 1].Is(".")))
            {
                var schema = t[i + 2].Name;
                if (schema.Equals("sys", StringComparison.OrdinalIgnoreCase) || schema.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase))
                { r.Add(new Tok(TokKind.Word, schema, t[i].Space)); r.Add(t[i + 3]); }
                else { var o = t[i + 4]; r.Add(new Tok(o.Kind, o.Text, t[i].Space)); i++; }
                i += 3; continue;
            }
            if (t[i].IsName && i + 3 < t.Count && t[i + 1].Is(".") && t[i + 2].Is(".") && t[i + 3].IsName && (i == 0 || !t[i - 1].Is(".")))
            { var o = t[i + 3]; r.Add(new Tok(o.Kind, o.Text, t[i].Space)); i += 3; continue; }
            if (t[i].IsName && t[i].Name.Equals("dbo", StringComparison.OrdinalIgnoreCase) && i + 2 < t.Count && t[i + 1].Is(".") && t[i + 2].IsName
                && (i == 0 || !t[i - 1].Is(".")))
            { var o = t[i + 2]; r.Add(new Tok(o.Kind, o.Text, t[i].Space)); i += 2; continue; }
            r.Add(t[i]);
        }
        return r;
    }

    /// <summary>T-SQL expression/statement tokens to SQLite text. Variables stay as @name (SQLite parameters).</summary>
    public static string ToSqlite(List<Tok> input)
    {
        var t = StripPrefixes(input);
        var sb = new StringBuilder();
        Emit(t, 0, t.Count, sb);
        return sb.ToString();
    }

    static void Emit(List<Tok> t, int from, int to, StringBuilder sb)
    {
        var pendingLimits = new Stack<(int closeAt, string limit)>();
        for (int i = from; i < to; i++)
        {
            var k = t[i];
            string sp = k.Space.Length > 0 || sb.Length == 0 ? " " : "";
            if (sb.Length == 0) sp = "";
            while (pendingLimits.Count > 0 && pendingLimits.Peek().closeAt == i) sb.Append(" LIMIT ").Append(pendingLimits.Pop().limit);

            // SELECT [DISTINCT] TOP (n) / TOP n [PERCENT] [WITH TIES]
            if (k.Is("TOP") && i > 0 && (t[i - 1].Is("SELECT") || t[i - 1].Is("DISTINCT")) )
            {
                int j = i + 1;
                string limit;
                if (t[j].Is("(")) { int c = SqlText.Close(t, j); var lb = new StringBuilder(); Emit(t, j + 1, c, lb); limit = lb.ToString(); j = c + 1; }
                else { limit = t[j].Kind == TokKind.Var ? t[j].Text : t[j].Text; j++; }
                // SQL Server returns that percentage of the rows. Here no LIMIT is pushed at all,
                // so a TOP n PERCENT query returns every row.
                if (j < to && t[j].Is("PERCENT")) { j++; limit = null; }       // TOP n PERCENT: no limit here
                // WITH TIES is only skipped. SQL Server also returns rows that tie with the last
                // one in the ORDER BY, but here the plain LIMIT n cuts them off.
                if (j + 1 < to && t[j].Is("WITH") && t[j + 1].Is("TIES")) j += 2;
                // the LIMIT goes where this SELECT ends: the ')' closing its enclosing parenthesis, or the statement end
                int d = 0, end = to;
                for (int x = i; x < to; x++)
                {
                    if (t[x].Is("(")) d++;
                    else if (t[x].Is(")")) { if (d == 0) { end = x; break; } d--; }
                    else if (d == 0 && (t[x].Is("UNION") || t[x].Is("EXCEPT") || t[x].Is("INTERSECT"))) { end = x; break; }
                }
                if (limit != null) pendingLimits.Push((end >= to ? int.MaxValue : end, limit));
                i = j - 1;
                continue;
            }
            // '{GUID}' literals: SQL Server converts them to uniqueidentifier; stored GUIDs carry no braces
            if (k.Kind == TokKind.String && k.StringValue.Length == 38 && k.StringValue[0] == '{' && k.StringValue[37] == '}' && Guid.TryParse(k.StringValue, out _))
            { sb.Append(sp).Append('\'').Append(k.StringValue.Substring(1, 36).ToUpperInvariant()).Append('\''); continue; }
            // A 'MM-dd-yyyy' (or MM/dd/yyyy) literal compared with something is a date as SQL Server reads it under the
            // session's us_english DATEFORMAT (mdy): it is written in the stored form so that it compares as a date.
            if (k.Kind == TokKind.String && (i > from && IsComparison(t[i - 1]) || i + 1 < to && IsComparison(t[i + 1])) && MdyDate(k.StringValue) is string iso)
            { sb.Append(sp).Append('\'').Append(iso).Append('\''); continue; }
            if (k.Kind == TokKind.String && (k.Text[0] == 'N' || k.Text[0] == 'n')) { sb.Append(sp).Append(k.Text.Substring(1)); continue; }
            if (k.Kind == TokKind.Number && k.Text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            { sb.Append(sp).Append("X'").Append(k.Text.Length == 2 ? "" : k.Text.Substring(2)).Append('\''); continue; }
            if (k.Kind == TokKind.Var && k.Text.StartsWith("@@")) { sb.Append(sp).Append("@_at_").Append(k.Text.Substring(2).ToLowerInvariant()); continue; }
            // A '+' becomes '||' only next to a string literal or a listed string function.
            // Between two string columns or variables it stays '+', which SQLite evaluates as
            // numeric addition, while SQL Server concatenates two string operands.
            if (k.Is("+") && IsStringy(t, i - 1, true) | IsStringy(t, i + 1, false)) { sb.Append(" ||"); continue; }
            // table hints WITH (NOLOCK ...)
            if (k.Is("WITH") && i + 2 < to && t[i + 1].Is("(") && TableHints.Contains(t[i + 2].Text)) { i = SqlText.Close(t, i + 1); continue; }
            if (k.Is("FOR") && i + 1 < to && t[i + 1].Is("BROWSE")) { i++; continue; }
            if (k.Kind == TokKind.Word && i + 1 < to && t[i + 1].Is("("))
            {
                int close = SqlText.Close(t, i + 1);
                if (k.Is("CAST"))
                {
                    int asAt = LastTopLevel(t, i + 2, close, "AS");
                    if (asAt > 0)
                    {
                        var type = SqlText.Join(t.GetRange(asAt + 1, close - asAt - 1));
                        var inner = new StringBuilder(); Emit(t, i + 2, asAt, inner);
                        sb.Append(sp).Append(CastExpr(inner.ToString(), type));
                        i = close; continue;
                    }
                }
                if (k.Is("CONVERT") || k.Is("TRY_CONVERT"))
                {
                    var args = SqlText.SplitCommas(t, i + 2, close);
                    var inner = new StringBuilder(); Emit(args[1], 0, args[1].Count, inner);
                    sb.Append(sp).Append(CastExpr(inner.ToString(), SqlText.Join(args[0])));
                    i = close; continue;
                }
                if (DatePartFuncs.Contains(k.Text) && t[i + 2].Kind == TokKind.Word)
                {
                    sb.Append(sp).Append("STANDIN_").Append(k.Text.ToUpperInvariant()).Append("('").Append(t[i + 2].Text.ToLowerInvariant()).Append('\'');
                    i += 2; continue;
                }
                if (Renames.TryGetValue(k.Text, out var rn)) { sb.Append(sp).Append(rn); continue; }
            }
            if (k.Is("CURRENT_TIMESTAMP")) { sb.Append(sp).Append("STANDIN_GETDATE()"); continue; }
            sb.Append(sp).Append(k.Text);
        }
        while (pendingLimits.Count > 0) sb.Append(" LIMIT ").Append(pendingLimits.Pop().limit);
    }

    static string CastExpr(string inner, string type)
    {
        var k = Column.FromDeclared("", type)?.Kind;
        if (k == SqlKind.Date) return $"date({inner})";
        if (k == SqlKind.Guid) return $"upper({inner})";
        if (k is SqlKind.DateTime or SqlKind.DateTime2) return $"STANDIN_DATETIME({inner})";
        // SQL Server converts the strings 'TRUE' and 'FALSE' to bit 1 and 0. SQLite casts a
        // non-numeric string to integer 0, so CAST('TRUE' AS bit) gives false here.
        if (k == SqlKind.Bit) return $"(CAST({inner} AS INTEGER) <> 0)";
        var c = Column.FromDeclared("", type);
        if (c?.Kind is SqlKind.NVarChar or SqlKind.VarChar && c.MaxLen > 0) return $"substr(CAST({inner} AS TEXT), 1, {c.MaxLen})";
        return $"CAST({inner} AS {CastType(type)})";
    }

    static int LastTopLevel(List<Tok> t, int from, int to, string word)
    {
        int d = 0, found = -1;
        for (int i = from; i < to; i++)
        {
            if (t[i].Is("(")) d++; else if (t[i].Is(")")) d--;
            else if (d == 0 && t[i].Is(word)) found = i;
        }
        return found;
    }

    /// <summary>Whether the operand next to a '+' is plainly a string (a literal, or a string function's result).</summary>
    static bool IsStringy(List<Tok> t, int i, bool left)
    {
        if (i < 0 || i >= t.Count) return false;
        if (t[i].Kind == TokKind.String) return true;
        if (left && t[i].Is(")"))
        {
            int d = 0;
            for (int j = i; j >= 0; j--)
            {
                if (t[j].Is(")")) d++;
                else if (t[j].Is("(") && --d == 0)
                {
                    if (j > 0 && IsStringFunc(t[j - 1])) return true;
                    if (j > 0 && (t[j - 1].Is("CAST") || t[j - 1].Is("CONVERT")))
                        return t.Skip(j).Take(i - j).Any(x => x.Kind == TokKind.Word && x.Text.Contains("char", StringComparison.OrdinalIgnoreCase));
                    return false;
                }
            }
        }
        if (!left && i + 1 < t.Count && t[i + 1].Is("("))
        {
            if (IsStringFunc(t[i])) return true;
            if (t[i].Is("CAST") || t[i].Is("CONVERT"))
            {
                int c = SqlText.Close(t, i + 1);
                return t.Skip(i).Take(c - i).Any(x => x.Kind == TokKind.Word && x.Text.Contains("char", StringComparison.OrdinalIgnoreCase));
            }
        }
        return false;
    }

    static bool IsStringFunc(Tok t) => t.Kind == TokKind.Word && (t.Is("LTRIM") || t.Is("RTRIM") || t.Is("UPPER") || t.Is("LOWER")
        || t.Is("REPLACE") || t.Is("SUBSTRING") || t.Is("LEFT") || t.Is("RIGHT") || t.Is("CONCAT") || t.Is("DB_NAME") || t.Is("REPLICATE") || t.Is("SPACE"));
}
