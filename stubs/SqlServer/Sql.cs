/*
 * Splits T-SQL scripts into statements and rewrites SQL Server syntax for SQLite. The rewrites
 * drop dbo prefixes, map the identity and date functions, and turn a leading TOP into a trailing
 * LIMIT. TranslateSchema also turns INT IDENTITY columns into INTEGER and makes character columns
 * case-insensitive.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer
{
    /// <summary>Splits T-SQL into statements and rewrites what SQLite doesn't take.</summary>
    public static class Sql
    {
        private static readonly Regex BlankLine = new Regex(@"\G[ \t\r]*\n");

        /// <summary>Splits on ';' and on blank lines outside quotes and brackets.</summary>
        public static List<string> Split(string sql)
        {
            List<string> statements = new List<string>();
            StringBuilder current = new StringBuilder();
            char quote = '\0';
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (quote != '\0')
                {
                    if (c == quote) quote = '\0';
                }
                else if (c == '\'' ) quote = '\'';
                else if (c == '[') quote = ']';
                else if (c == ';' || (c == '\n' && BlankLine.IsMatch(sql, i + 1)))
                {
                    Add(statements, current);
                    continue;
                }
                current.Append(c);
            }
            Add(statements, current);
            return statements;
        }

        private static void Add(List<string> statements, StringBuilder current)
        {
            string s = current.ToString().Trim();
            if (s.Length > 0) statements.Add(s);
            current.Length = 0;
        }

        public static string ProcedureName(string name)
        {
            name = name.Replace("[", "").Replace("]", "");
            return name.Substring(name.LastIndexOf('.') + 1);
        }

        public static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"(\[dbo\]|\bdbo)\.", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"CONVERT\s*\(\s*Int\s*,\s*SCOPE_IDENTITY\s*\(\s*\)\s*\)|SCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            Match top = Regex.Match(sql, @"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s*\(?\s*(\d+|@\w+)\s*\)?", RegexOptions.IgnoreCase);
            if (top.Success)
                sql = top.Groups[1].Value + sql.Substring(top.Length) + " LIMIT " + top.Groups[2].Value;
            return sql;
        }

        public static string TranslateSchema(string sql)
        {
            sql = Translate(sql);
            sql = Regex.Replace(sql, @"\bINT\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)", "INTEGER", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\((MAX)\)", "", RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"\b((?:N?VAR)?CHAR(\s*\(\s*\d+\s*\))?)", "$1 COLLATE NOCASE", RegexOptions.IgnoreCase);
        }
    }
}
