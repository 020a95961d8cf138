// Stands in for SQL Server: rewrites the few T-SQL constructs that PostgreSQL lacks, so that the
// library's SQL Server text runs on PostgreSQL. String literals are left alone. The functions that
// PostgreSQL lacks (ISNULL, GETDATE, YEAR, LEN, text +, ...) come from compat.sql instead.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public static class TSqlRewriter
    {
        const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
        static readonly ConcurrentDictionary<string, string> cache = new ConcurrentDictionary<string, string>();
        static readonly Regex Placeholder = new Regex("\u0001(\\d+)\u0002");
        static readonly Regex NullTest = new Regex(@"(?<![\w@$#])@(\w+)\s+IS\s+(NOT\s+)?NULL\b", I);
        static readonly Regex Bracket = new Regex(@"\[([^\]\u0001\u0002]+)\]");
        static readonly Regex ThreePart = new Regex(@"(?<![\w.""])[A-Za-z_][\w$]*\.(?=dbo\.)", I);
        static readonly Regex Hint = new Regex(@"(\bWITH\s*)?\(\s*(NOLOCK|ROWLOCK|UPDLOCK|HOLDLOCK|READUNCOMMITTED|READPAST)(\s*,\s*(NOLOCK|ROWLOCK|UPDLOCK|HOLDLOCK|READUNCOMMITTED|READPAST))*\s*\)", I);
        static readonly Regex SplitOp = new Regex(@"([<>!])\s+(=)|(<)\s+(>)");
        static readonly Regex SelectInto = new Regex(@"\bINTO\s+(#{1,2}[A-Za-z_]\w*)", I);
        static readonly Regex CreateTemp = new Regex(@"\bCREATE\s+TABLE\s+(?=#)", I);
        static readonly Regex TempName = new Regex(@"(?<![\w@$#])#{1,2}(?=[A-Za-z_])");
        static readonly Regex Select = new Regex(@"\bSELECT\b", I);
        static readonly Regex NextStatement = new Regex(@";|\b(SELECT|INSERT|UPDATE|DELETE|DROP|CREATE|TRUNCATE)\b", I);
        static readonly Regex SetOp = new Regex(@"\b(UNION(\s+ALL)?|EXCEPT|INTERSECT|INSERT\s+INTO\s+[\w.]+(\s*\([^()]*\))?)\s*$", I);
        static readonly Regex Top = new Regex(@"\bSELECT(\s+(?:DISTINCT|ALL)\b)?\s+TOP\s*(?:\(\s*(\d+|@\w+)\s*\)|(\d+)\b)(?!\s*PERCENT)", I);
        static readonly Regex Convert = new Regex(@"\bCONVERT\s*\(", I);
        static readonly Regex DateDiff = new Regex(@"\bDATEDIFF\s*\(", I);
        static readonly Regex Update = new Regex(@"^(\s*UPDATE\s+)([\w.#""]+)(\s+SET\b)", I);
        static readonly Regex FromOrWhere = new Regex(@"\b(FROM|WHERE)\b", I);
        static readonly Regex Where = new Regex(@"\bWHERE\b", I);
        static readonly Regex Join = new Regex(@"\b(?:(INNER|LEFT|RIGHT|FULL|CROSS)(?:\s+OUTER)?\s+)?JOIN\b", I);
        static readonly Regex On = new Regex(@"\bON\b", I);
        static readonly Regex TableRef = new Regex(@"^\s*([\w.#""]+)(?:\s+(?:AS\s+)?(?!ON\b)(\w+))?\s*$", I);
        static readonly Regex QualifiedSet = new Regex(@"^(\s*)(?:[\w#""]+\.)+([\w""]+\s*=)");

        /// <summary>
        /// Only these CONVERT styles are known; with any other style, a conversion to varchar
        /// becomes a plain CAST that ignores the style, where SQL Server formats by it.
        /// </summary>
        static readonly Dictionary<string, string> Styles = new Dictionary<string, string>
        {
            ["1"] = "MM/DD/YY", ["3"] = "DD/MM/YY", ["5"] = "DD-MM-YY", ["23"] = "YYYY-MM-DD",
            ["20"] = "YYYY-MM-DD HH24:MI:SS", ["21"] = "YYYY-MM-DD HH24:MI:SS.MS",
            ["101"] = "MM/DD/YYYY", ["102"] = "YYYY.MM.DD", ["103"] = "DD/MM/YYYY", ["104"] = "DD.MM.YYYY",
            ["105"] = "DD-MM-YYYY", ["106"] = "DD Mon YYYY", ["107"] = "Mon DD, YYYY", ["108"] = "HH24:MI:SS",
            ["110"] = "MM-DD-YYYY", ["111"] = "YYYY/MM/DD", ["112"] = "YYYYMMDD",
            ["120"] = "YYYY-MM-DD HH24:MI:SS", ["121"] = "YYYY-MM-DD HH24:MI:SS.MS", ["126"] = "YYYY-MM-DD\"T\"HH24:MI:SS.MS",
        };

        public static string Rewrite(string sql)
        {
            if (string.IsNullOrEmpty(sql)) return sql;
            if (cache.TryGetValue(sql, out var done)) return done;
            var lits = new List<string>();
            string s = Mask(sql, lits);
            // A bracketed plain identifier loses its brackets and so folds to lower case in
            // PostgreSQL; any other bracketed name becomes a double-quoted, case-sensitive name.
            s = Bracket.Replace(s, m => Regex.IsMatch(m.Groups[1].Value, @"^[A-Za-z_]\w*$") ? m.Groups[1].Value : "\"" + m.Groups[1].Value + "\"");
            // The database part of db.dbo.table is dropped, so such a name reads the connection's
            // own database, where SQL Server reads the named one.
            s = ThreePart.Replace(s, "");
            // Table hints such as (NOLOCK) or WITH (UPDLOCK, ROWLOCK) are removed, so they change
            // no locking, unlike on SQL Server.
            s = Hint.Replace(s, " ");
            s = SplitOp.Replace(s, "$1$2$3$4");
            s = TempTables(s);
            s = Functions(s, Convert, lits, ConvertCall);
            s = Functions(s, DateDiff, lits, DateDiffCall);
            s = Limits(s);
            s = Updates(s);
            s = Placeholder.Replace(s, m => lits[int.Parse(m.Groups[1].Value)]);
            if (cache.Count > 10000) cache.Clear();
            return cache[sql] = s;
        }

        // "@p IS [NOT] NULL" -> (1=1) or (1=0), from the value of @p: PostgreSQL cannot type an untyped parameter there.
        public static string BindNullTests(string sql, Func<string, bool?> isNull)
        {
            var lits = new List<string>();
            string s = NullTest.Replace(Mask(sql, lits), m =>
            {
                bool? n = isNull(m.Groups[1].Value);
                return n == null ? m.Value : (n.Value != m.Groups[2].Success) ? "(1=1)" : "(1=0)";
            });
            return Placeholder.Replace(s, m => lits[int.Parse(m.Groups[1].Value)]);
        }

        // Literals and quoted names become \u0001n\u0002 (comments become a blank), so that no rewrite touches them.
        static string Mask(string sql, List<string> lits)
        {
            var sb = new StringBuilder(sql.Length);
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                int j;
                if (c == '\'')
                {
                    j = i + 1;
                    while (j < n && (sql[j] != '\'' || (j + 1 < n && sql[j + 1] == '\'' && ++j > 0))) j++;
                    j = Math.Min(j + 1, n);
                    int l = sb.Length; // N'...' -> '...'
                    // N'...' becomes '...', so the literal goes as plain text rather than as SQL
                    // Server's nvarchar.
                    if (l > 0 && (sb[l - 1] == 'N' || sb[l - 1] == 'n') && (l == 1 || !IsWord(sb[l - 2]))) sb.Length--;
                }
                else if (c == '"') { j = sql.IndexOf('"', i + 1); j = j < 0 ? n : j + 1; }
                else if (c == '-' && i + 1 < n && sql[i + 1] == '-') { j = sql.IndexOf('\n', i); i = j < 0 ? n : j; sb.Append(' '); continue; }
                else if (c == '/' && i + 1 < n && sql[i + 1] == '*') { j = sql.IndexOf("*/", i + 2); i = j < 0 ? n : j + 2; sb.Append(' '); continue; }
                else { sb.Append(c); i++; continue; }
                sb.Append(Lit(lits, sql.Substring(i, j - i)));
                i = j;
            }
            return sb.ToString();
        }

        static bool IsWord(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$';
        static string Lit(List<string> lits, string text) { lits.Add(text); return "\u0001" + (lits.Count - 1) + "\u0002"; }

        // The first match of re at paren depth 0 relative to from (none once the enclosing paren closes).
        static Match FindTop(string s, int from, Regex re, Func<Match, bool> accept = null)
        {
            int d = 0, pos = from;
            for (var m = re.Match(s, from); m.Success; m = m.NextMatch())
            {
                for (; pos < m.Index; pos++)
                    if (s[pos] == '(') d++;
                    else if (s[pos] == ')' && --d < 0) return null;
                if (d == 0 && (accept == null || accept(m))) return m;
            }
            return null;
        }

        // End of the statement or subquery that goes on at from: a ';' or ')' at depth 0, or the end.
        static int StatementEnd(string s, int from)
        {
            int d = 0;
            for (int i = from; i < s.Length; i++)
                if (s[i] == '(') d++;
                else if (s[i] == ')' && --d < 0) return i;
                else if (s[i] == ';' && d == 0) return i;
            return s.Length;
        }

        static List<string> SplitTop(string s, char sep)
        {
            var parts = new List<string>();
            int d = 0, start = 0;
            for (int i = 0; i < s.Length; i++)
                if (s[i] == '(') d++;
                else if (s[i] == ')') d--;
                else if (s[i] == sep && d == 0) { parts.Add(s.Substring(start, i - start)); start = i + 1; }
            parts.Add(s.Substring(start));
            return parts;
        }

        // SELECT ... INTO #t FROM ... [SELECT ...] -> DROP TABLE IF EXISTS pg_temp.t; CREATE TEMP TABLE t AS SELECT ... FROM ...; [SELECT ...]
        static string TempTables(string s)
        {
            if (s.IndexOf('#') < 0) return s;
            for (int from = 0; ;)
            {
                var into = SelectInto.Match(s, from);
                if (!into.Success) break;
                from = into.Index + into.Length;
                if (Regex.IsMatch(s.Substring(0, into.Index), @"\bINSERT\s+$", I)) continue;
                int start = -1, d = 0;
                for (int i = into.Index - 1; i >= 0 && d >= 0; i--) // the SELECT of this INTO, at the same depth
                {
                    if (s[i] == ')') d++;
                    else if (s[i] == '(') d--;
                    else if (d == 0 && (i == 0 || !IsWord(s[i - 1])) && string.Compare(s, i, "SELECT", 0, 6, true) == 0 && (i + 6 >= s.Length || !IsWord(s[i + 6]))) { start = i; break; }
                }
                if (start < 0) continue;
                var next = FindTop(s, from, NextStatement, m => m.Value == ";" || !SetOp.IsMatch(s.Substring(0, m.Index)));
                int end = next == null ? StatementEnd(s, from) : next.Index;
                string name = into.Groups[1].Value.TrimStart('#');
                string body = s.Substring(start, into.Index - start) + s.Substring(from, end - from);
                string head = s.Substring(0, start).TrimEnd();
                string tail = s.Substring(end);
                // An existing temp table of that name is dropped first, whereas SELECT INTO on SQL
                // Server fails when the table already exists.
                string stmt = "DROP TABLE IF EXISTS pg_temp." + name + "; CREATE TEMP TABLE " + name + " AS " + body.TrimEnd();
                s = head + (head.Length > 0 && !head.EndsWith(";") && !head.EndsWith("(") ? "; " : head.Length > 0 ? " " : "") + stmt
                    + (tail.Trim().Length > 0 && !tail.TrimStart().StartsWith(";") && !tail.TrimStart().StartsWith(")") ? "; " : " ") + tail.TrimStart();
                from = 0;
            }
            s = CreateTemp.Replace(s, "CREATE TEMP TABLE ");
            // Both # and ## prefixes are stripped, so a ## global temp table becomes a temp table
            // that only this session can see, not one shared with other connections as on SQL
            // Server.
            return TempName.Replace(s, "");
        }

        // Rewrites each call NAME( ... ), innermost first.
        static string Functions(string s, Regex name, List<string> lits, Func<List<string>, List<string>, string> rewrite)
        {
            int limit = s.Length;
            while (true)
            {
                Match last = null;
                for (var m = name.Match(s); m.Success && m.Index < limit; m = m.NextMatch()) last = m;
                if (last == null) return s;
                int open = last.Index + last.Length - 1, d = 0, close = -1;
                for (int i = open; i < s.Length && close < 0; i++)
                    if (s[i] == '(') d++;
                    else if (s[i] == ')' && --d == 0) close = i;
                string repl = close < 0 ? null : rewrite(SplitTop(s.Substring(open + 1, close - open - 1), ','), lits);
                if (repl == null) { limit = last.Index; continue; }
                s = s.Substring(0, last.Index) + repl + s.Substring(close + 1);
                limit = last.Index + repl.Length;
            }
        }

        static string ConvertCall(List<string> a, List<string> lits)
        {
            if (a.Count < 2) return null;
            string type = Regex.Replace(a[0].Trim(), @"\s+", "").ToLowerInvariant(), x = a[1].Trim();
            string style = a.Count > 2 ? a[2].Trim() : null;
            var tm = Regex.Match(type, @"^(n?varchar|n?char|varchar2)(?:\((\d+|max)\))?$");
            if (tm.Success)
            {
                // varchar with no length, or with max, becomes unbounded varchar, where SQL
                // Server's CONVERT(varchar, x) cuts the result to 30 characters.
                string len = tm.Groups[2].Value, target = len == "" || len == "max" ? "varchar" : "varchar(" + len + ")";
                if (style != null && Styles.TryGetValue(style, out var fmt))
                {
                    string call = "to_char(CAST(" + x + " AS timestamp), " + Lit(lits, "'" + fmt + "'") + ")";
                    return len == "" || len == "max" ? call : "CAST(" + call + " AS " + target + ")";
                }
                return "CAST(" + x + " AS " + target + ")";
            }
            string pg = Regex.Replace(type, @"^(datetime2?|smalldatetime)(\(\d+\))?$", "timestamp");
            pg = pg == "money" ? "numeric(19,4)" : pg == "float" ? "float8" : pg == "bit" || pg == "tinyint" ? "smallint" : pg == "uniqueidentifier" ? "uuid" : pg;
            if (style != null && Styles.TryGetValue(style, out var f) && (pg == "timestamp" || pg == "date"))
                return "CAST(to_timestamp(" + x + ", " + Lit(lits, "'" + f + "'") + ") AS " + pg + ")";
            return "CAST(" + x + " AS " + pg + ")";
        }

        static string DateDiffCall(List<string> a, List<string> lits)
        {
            // Only the day, month and year units are rewritten; DATEDIFF with any other unit or
            // argument count is left as written.
            if (a.Count != 3) return null;
            string unit = a[0].Trim().ToLowerInvariant(), from = a[1].Trim(), to = a[2].Trim();
            string Part(string p, string v) => "EXTRACT(" + p + " FROM CAST(" + v + " AS timestamp))";
            switch (unit)
            {
                case "day": case "dd": case "d":
                    return "(CAST(" + to + " AS date) - CAST(" + from + " AS date))";
                case "month": case "mm": case "m":
                    return "CAST((" + Part("YEAR", to) + " - " + Part("YEAR", from) + ") * 12 + " + Part("MONTH", to) + " - " + Part("MONTH", from) + " AS integer)";
                case "year": case "yy": case "yyyy":
                    return "CAST(" + Part("YEAR", to) + " - " + Part("YEAR", from) + " AS integer)";
                default: return null;
            }
        }

        // SELECT [DISTINCT] TOP n ... -> SELECT [DISTINCT] ... LIMIT n (at the end of that statement or subquery)
        static string Limits(string s)
        {
            for (var m = Top.Match(s); m.Success; m = Top.Match(s))
            {
                string n = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
                string head = "SELECT" + m.Groups[1].Value + " ";
                s = s.Substring(0, m.Index) + head + s.Substring(m.Index + m.Length);
                int end = StatementEnd(s, m.Index + head.Length);
                while (end > 0 && char.IsWhiteSpace(s[end - 1])) end--;
                // LIMIT goes at the end of the statement or subquery, so in SELECT TOP 5 a FROM t
                // UNION SELECT b FROM u it limits the whole union, where SQL Server limits only
                // the first SELECT.
                s = s.Substring(0, end) + " LIMIT " + n + s.Substring(end);
            }
            return s;
        }

        static string Updates(string s)
        {
            if (s.IndexOf("update", StringComparison.OrdinalIgnoreCase) < 0) return s;
            var stmts = SplitTop(s, ';');
            for (int k = 0; k < stmts.Count; k++) stmts[k] = UpdateStatement(stmts[k]);
            return string.Join(";", stmts);
        }

        // UPDATE t SET t.c = ... FROM a INNER JOIN t ON cond WHERE w -> UPDATE t SET c = ... FROM a WHERE (cond) AND (w)
        static string UpdateStatement(string st)
        {
            var u = Update.Match(st);
            if (!u.Success) return st;
            string target = u.Groups[2].Value, targetShort = Short(target);
            int setStart = u.Index + u.Length;
            var fw = FindTop(st, setStart, FromOrWhere);
            int setEnd = fw == null ? st.Length : fw.Index;
            var items = SplitTop(st.Substring(setStart, setEnd - setStart), ',');
            string set = string.Join(",", items.ConvertAll(x => QualifiedSet.Replace(x, "$1$2")));
            string rest = st.Substring(setEnd), update = u.Groups[1].Value + target;
            if (fw != null && fw.Value.Equals("FROM", StringComparison.OrdinalIgnoreCase))
            {
                var w = FindTop(rest, 4, Where);
                string from = w == null ? rest.Substring(4) : rest.Substring(4, w.Index - 4);
                string where = w == null ? null : rest.Substring(w.Index + w.Length);
                var parts = new List<(string kind, string table, string cond)>();
                int pos = 0; string kind = null; bool ok = true;
                for (Match j; ; )
                {
                    j = FindTop(from, pos, Join);
                    string piece = from.Substring(pos, (j == null ? from.Length : j.Index) - pos);
                    string table = piece, cond = null;
                    if (kind != null)
                    {
                        var on = FindTop(piece, 0, On);
                        if (on != null) { table = piece.Substring(0, on.Index); cond = piece.Substring(on.Index + on.Length); }
                    }
                    if (table.Contains(",")) ok = false;
                    parts.Add((kind, table, cond));
                    if (j == null) break;
                    kind = j.Groups[1].Success ? j.Groups[1].Value.ToUpperInvariant() : "INNER";
                    pos = j.Index + j.Length;
                }
                int hit = -1; string alias = null;
                for (int p = 0; ok && p < parts.Count && hit < 0; p++)
                {
                    var tr = TableRef.Match(parts[p].table);
                    if (tr.Success && (Short(tr.Groups[1].Value) == targetShort || tr.Groups[2].Value.ToLowerInvariant() == targetShort))
                    { hit = p; alias = tr.Groups[2].Success ? tr.Groups[2].Value : null; if (alias != null) target = tr.Groups[1].Value; }
                }
                bool inner(int p) => p < parts.Count && parts[p].kind == "INNER" && parts[p].cond != null;
                if (hit == 0 && parts.Count == 1) // UPDATE t SET ... FROM t [alias] WHERE ...
                {
                    update = u.Groups[1].Value + target + (alias != null ? " AS " + alias : "");
                    rest = where == null ? " " : " WHERE " + where;
                }
                else if (hit >= 0 && (hit == 0 ? inner(1) : inner(hit)))
                {
                    string cond = hit == 0 ? parts[1].cond : parts[hit].cond;
                    if (hit == 0) { parts.RemoveAt(0); parts[0] = (null, parts[0].table, null); }
                    else parts.RemoveAt(hit);
                    var sb = new StringBuilder();
                    foreach (var p in parts)
                        sb.Append(p.kind == null ? p.table : " " + p.kind + " JOIN " + p.table + " ON " + p.cond);
                    update = u.Groups[1].Value + target + (alias != null ? " AS " + alias : "");
                    rest = " FROM " + sb.ToString().Trim() + " WHERE (" + cond.Trim() + ")" + (where == null ? " " : " AND (" + where.Trim() + ") ");
                }
            }
            return update + u.Groups[3].Value + set + rest;
        }

        static string Short(string name)
        {
            name = name.Trim().Trim('"').ToLowerInvariant();
            int dot = name.LastIndexOf('.');
            return dot < 0 ? name : name.Substring(dot + 1).Trim('"');
        }
    }
}
