// Stand-in for SQL Server's query engine: turns the T-SQL that the program sends into SQLite
// (Mono.Data.Sqlite over the system's libsqlite3) and runs it on one in-memory database that
// lives as long as the stand-in does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace stubs
{
    /// <summary>One statement's outcome: a result set (Names not null) or a row count.</summary>
    public class SqlResult
    {
        public List<string> Names;
        public List<string> DeclTypes;
        public List<object[]> Rows;
        public int RowCount;
        public bool IsQuery { get { return Names != null; } }
    }

    public class SqlEngine
    {
        readonly SqliteConnection conn;
        readonly object gate = new object();

        public SqlEngine(string file)
        {
            // Every batch from every client runs on this one connection with SQLite's default
            // binary text comparison, so `=` on strings is case-sensitive, unlike the
            // case-insensitive Chinese_PRC_CI_AS collation that TdsServer reports.
            conn = new SqliteConnection("Data Source=" + file + ";Version=3");
            conn.Open();
        }

        /// <summary>Runs a T-SQL batch; parameters are bound by name (@x).</summary>
        public List<SqlResult> Execute(string tsql, IDictionary<string, object> parameters)
        {
            var results = new List<SqlResult>();
            lock (gate)
            {
                foreach (string stmt in Translate(tsql))
                {
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = stmt;
                        if (parameters != null)
                            foreach (var p in parameters)
                                if (stmt.IndexOf(p.Key, StringComparison.OrdinalIgnoreCase) >= 0)
                                    cmd.Parameters.Add(new SqliteParameter(p.Key, p.Value ?? DBNull.Value));
                        using (var r = cmd.ExecuteReader())
                        {
                            var res = new SqlResult();
                            if (r.FieldCount > 0)
                            {
                                res.Names = new List<string>();
                                res.DeclTypes = new List<string>();
                                res.Rows = new List<object[]>();
                                for (int i = 0; i < r.FieldCount; i++)
                                {
                                    res.Names.Add(r.GetName(i));
                                    res.DeclTypes.Add(r.GetDataTypeName(i) ?? "");
                                }
                                while (r.Read())
                                {
                                    var row = new object[r.FieldCount];
                                    for (int i = 0; i < r.FieldCount; i++)
                                    {
                                        try { row[i] = r.GetValue(i); }
                                        catch (FormatException) { row[i] = r.GetString(i); }
                                    }
                                    res.Rows.Add(row);
                                }
                            }
                            else
                            {
                                while (r.Read()) { }
                                res.RowCount = Math.Max(r.RecordsAffected, 0);
                            }
                            results.Add(res);
                        }
                    }
                }
            }
            return results;
        }

        static readonly string[] TypeWords = { "VARCHAR", "NVARCHAR", "CHAR", "NCHAR", "INT", "BIGINT", "SMALLINT", "TINYINT",
            "DECIMAL", "NUMERIC", "MONEY", "DATE", "DATETIME", "DATETIME2", "BIT", "FLOAT", "REAL", "TEXT", "NTEXT" };

        /// <summary>T-SQL batch to SQLite statements.</summary>
        public static List<string> Translate(string tsql)
        {
            // 1. string literals out of the way (N'..' loses its N, date strings become ISO),
            //    [names] become "names", comments go
            var strings = new List<string>();
            var sb = new StringBuilder();
            for (int i = 0; i < tsql.Length; i++)
            {
                char c = tsql[i];
                if (c == '\'')
                {
                    int j = i + 1;
                    var lit = new StringBuilder();
                    while (j < tsql.Length)
                    {
                        if (tsql[j] == '\'' && j + 1 < tsql.Length && tsql[j + 1] == '\'') { lit.Append('\''); j += 2; continue; }
                        if (tsql[j] == '\'') break;
                        lit.Append(tsql[j++]);
                    }
                    if (sb.Length > 0 && (sb[sb.Length - 1] == 'N' || sb[sb.Length - 1] == 'n')
                        && (sb.Length == 1 || !char.IsLetterOrDigit(sb[sb.Length - 2]) && sb[sb.Length - 2] != '_'))
                        sb.Length--;
                    strings.Add("'" + NormalizeDate(lit.ToString()).Replace("'", "''") + "'");
                    sb.Append('\u0001').Append(strings.Count - 1).Append('\u0002');
                    i = j;
                }
                else if (c == '[')
                {
                    int j = tsql.IndexOf(']', i);
                    string name = tsql.Substring(i + 1, j - i - 1);
                    sb.Append(Array.IndexOf(TypeWords, name.ToUpperInvariant()) >= 0 ? name : "\"" + name + "\"");
                    i = j;
                }
                else if (c == '-' && i + 1 < tsql.Length && tsql[i + 1] == '-')
                {
                    while (i < tsql.Length && tsql[i] != '\n') i++;
                    sb.Append('\n');
                }
                else if (c == '/' && i + 1 < tsql.Length && tsql[i + 1] == '*')
                {
                    int j = tsql.IndexOf("*/", i + 2);
                    i = j < 0 ? tsql.Length : j + 1;
                    sb.Append(' ');
                }
                else sb.Append(c);
            }
            string s = sb.ToString();

            // 2. statement-level forms
            var opt = RegexOptions.IgnoreCase;
            s = Regex.Replace(s, @"IF\s+NOT\s+EXISTS\s*\(\s*SELECT\s+\*\s+FROM\s+sys\.objects\s+WHERE\s+object_id\s*=\s*OBJECT_ID\s*\([^)]*\)\s*AND\s+type\s+IN\s*\([^)]*\)\s*\)\s*CREATE\s+TABLE", "CREATE TABLE IF NOT EXISTS", opt);
            s = Regex.Replace(s, @"\)\s*ON\s+""?PRIMARY""?", ")", opt);
            s = Regex.Replace(s, @"(\b|"")dbo""?\.", "", opt);
            // The declared type becomes "DECIMAL REAL(p,s)", which gives the column REAL affinity
            // in SQLite, so DECIMAL and MONEY values are stored as floating-point numbers, not as
            // the exact fixed-point values SQL Server keeps.
            s = Regex.Replace(s, @"\b(DECIMAL|NUMERIC)\s*\(", "DECIMAL REAL(", opt);
            s = Regex.Replace(s, @"\bMONEY\b", "DECIMAL REAL(19,4)", opt);
            s = Regex.Replace(s, @"\bWITH\s*\(\s*NOLOCK\s*\)", "", opt);
            // SQLite's datetime() gives text to the whole second, while SQL Server's GETDATE
            // returns a datetime with fractions of a second.
            s = Regex.Replace(s, @"\bGETDATE\s*\(\s*\)", "datetime('now','localtime')", opt);
            s = Regex.Replace(s, @"\bISNULL\s*\(", "IFNULL(", opt);
            // SQLite's LENGTH counts trailing spaces, while SQL Server's LEN leaves them out, so
            // 'ab ' gives 3 here and 2 there.
            s = Regex.Replace(s, @"\bLEN\s*\(", "LENGTH(", opt);
            s = RewriteCalls(s, strings);

            // 3. statements, strings back in
            var list = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i <= s.Length; i++)
            {
                if (i < s.Length && s[i] == '(') depth++;
                else if (i < s.Length && s[i] == ')') depth--;
                else if (i == s.Length || s[i] == ';' && depth == 0)
                {
                    string stmt = s.Substring(start, i - start).Trim();
                    start = i + 1;
                    if (stmt.Length == 0) continue;
                    list.Add(Restore(stmt, strings));
                }
            }
            return list;
        }

        /// <summary>String literals, set aside by Translate, back in their places.</summary>
        static string Restore(string s, List<string> strings)
        {
            return Regex.Replace(s, "\u0001(\\d+)\u0002", m => strings[int.Parse(m.Groups[1].Value)]);
        }

        /// <summary>
        /// Function calls whose arguments must be seen whole: CONVERT, CAST, DATEDIFF and the
        /// database's own name functions.
        /// </summary>
        static string RewriteCalls(string s, List<string> strings)
        {
            var re = new Regex(@"\b(CONVERT|CAST|DATEDIFF|CONCAT|F_GET_NAME_BY_BH|F_GET_DA_YGDA_NAME|F_GET_HY_HYDA_NAME_BY_HYBH)\s*\(", RegexOptions.IgnoreCase);
            Match m;
            int from = 0;
            while ((m = re.Match(s, from)).Success)
            {
                int open = m.Index + m.Length - 1, close = open, depth = 0;
                for (; close < s.Length; close++)
                {
                    if (s[close] == '(') depth++;
                    else if (s[close] == ')' && --depth == 0) break;
                }
                var args = SplitArgs(RewriteCalls(s.Substring(open + 1, close - open - 1), strings));
                // The first DATEDIFF argument, the datepart, is dropped, so the rewrite always
                // counts calendar days; SQL Server counts boundaries of the given datepart, such
                // as month or hour.
                string name = m.Groups[1].Value.ToUpperInvariant(), rep;
                if (name == "CONVERT") rep = Convert(args[0], args[1], args.Count > 2 ? args[2] : null);
                else if (name == "CAST")
                {
                    var mm = Regex.Match(args[0], @"^(.*)\s+AS\s+(.+)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    rep = Convert(mm.Groups[2].Value, mm.Groups[1].Value, null);
                }
                else if (name == "DATEDIFF")
                    rep = "CAST(julianday(date(" + args[2] + ")) - julianday(date(" + args[1] + ")) AS INTEGER)";
                else if (name == "CONCAT") rep = "(" + string.Join(" || ", args.ConvertAll(a => "IFNULL(" + a + ", '')")) + ")";
                else if (name == "F_GET_NAME_BY_BH")
                    rep = "(SELECT mc FROM \"" + Restore(args[1], strings).Trim('\'') + "\" WHERE bh = " + args[0] + ")";
                else if (name == "F_GET_DA_YGDA_NAME") rep = "(SELECT ygmc FROM da_ygda WHERE ygbh = " + args[0] + ")";
                else rep = "(SELECT xm FROM da_hy_hyda WHERE hyh = " + args[0] + ")";
                s = s.Substring(0, m.Index) + rep + s.Substring(close + 1);
                from = m.Index + rep.Length;
            }
            return s;
        }

        static string Convert(string type, string expr, string style)
        {
            type = type.Trim().ToUpperInvariant();
            var len = Regex.Match(type, @"\(\s*(\d+)");
            if (type.StartsWith("DATETIME")) return "datetime(" + expr + ")";
            if (type.StartsWith("DATE")) return "date(" + expr + ")";
            if (type.Contains("INT")) return "CAST(" + expr + " AS INTEGER)";
            if (type.StartsWith("DECIMAL") || type.StartsWith("FLOAT") || type.StartsWith("REAL"))
            {
                var sc = Regex.Match(type, @",\s*(\d+)");
                return sc.Success ? "ROUND(CAST(" + expr + " AS REAL), " + sc.Groups[1].Value + ")" : "CAST(" + expr + " AS REAL)";
            }
            // CONVERT honours only styles 23 and 120; any other style gives a plain CAST to TEXT,
            // where SQL Server formats by that style (for example, 112 gives yyyymmdd).
            string text = style != null && style.Trim() == "23" ? "strftime('%Y-%m-%d', " + expr + ")"
                : style != null && style.Trim() == "120" ? "strftime('%Y-%m-%d %H:%M:%S', " + expr + ")"
                : "CAST(" + expr + " AS TEXT)";
            return len.Success ? "substr(" + text + ", 1, " + len.Groups[1].Value + ")" : text;
        }

        static List<string> SplitArgs(string s)
        {
            var args = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '(') depth++;
                else if (s[i] == ')') depth--;
                else if (s[i] == ',' && depth == 0) { args.Add(s.Substring(start, i - start)); start = i + 1; }
            }
            args.Add(s.Substring(start));
            for (int i = 0; i < args.Count; i++) args[i] = args[i].Trim();
            return args;
        }

        static readonly string[] DateForms = { "yyyy/M/d", "M/d/yyyy", "yyyy-M-d", "yyyy/M/d H:mm:ss", "M/d/yyyy H:mm:ss", "yyyy-M-d H:mm:ss", "yyyy-MM-ddTHH:mm:ss" };

        /// <summary>Date strings as SQL Server reads them, in the ISO form that the database stores.</summary>
        public static string NormalizeDate(string v)
        {
            DateTime d;
            if (!Regex.IsMatch(v, @"^\d{1,4}[-/]\d{1,2}[-/]\d{1,4}([ T]\d{1,2}:\d{2}:\d{2})?$")) return v;
            if (!DateTime.TryParseExact(v, DateForms, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return v;
            return FormatDate(d);
        }

        public static string FormatDate(DateTime d)
        {
            return d.TimeOfDay == TimeSpan.Zero ? d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                : d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
