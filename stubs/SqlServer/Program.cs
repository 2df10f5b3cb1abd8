// Stand-in for Microsoft SQL Server, which can't run on these machines: a plain TDS 7.4 listener
// on 127.0.0.1 that speaks what RaidTracker sends (PRELOGIN and LOGIN7 without TLS, SQL batches,
// RPC: sp_executesql and the procedures of the schema file, transactions) and hands the SQL on to
// one SQLite database (Mono.Data.Sqlite), rewriting the T-SQL that SQLite doesn't take.
// Usage: mono SqlServer.exe PORT DATABASE-FILE SCHEMA-FILE
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServer
{
    /// <summary>A stored procedure read from the schema file.</summary>
    public class Procedure
    {
        public string[] Parameters;
        public string[] Statements;
    }

    public static class Program
    {
        public static readonly Dictionary<string, Procedure> Procedures = new Dictionary<string, Procedure>(StringComparer.OrdinalIgnoreCase);
        public static string ConnectionString;

        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            bool fresh = !File.Exists(args[1]);
            ConnectionString = "Data Source=" + args[1] + ";Version=3;Default Timeout=30";
            using (SqliteConnection db = Open())
            {
                using (SqliteCommand wal = new SqliteCommand("PRAGMA journal_mode = WAL", db))
                    wal.ExecuteNonQuery();
                foreach (string batch in Regex.Split(File.ReadAllText(args[2]), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    Match proc = Regex.Match(batch, @"CREATE\s+PROC(?:EDURE)?\s+((?:\[?dbo\]?\.)?\[?\w+\]?)(.*?)\bAS\s+BEGIN(.*)\bEND\s*$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                    if (proc.Success)
                    {
                        Procedure p = new Procedure();
                        List<string> names = new List<string>();
                        foreach (Match m in Regex.Matches(proc.Groups[2].Value, @"@\w+")) names.Add(m.Value);
                        p.Parameters = names.ToArray();
                        p.Statements = Sql.Split(proc.Groups[3].Value).ToArray();
                        Procedures[Sql.ProcedureName(proc.Groups[1].Value)] = p;
                    }
                    else if (fresh && batch.Trim().Length > 0)
                    {
                        using (SqliteCommand cmd = new SqliteCommand(Sql.TranslateSchema(batch), db))
                            cmd.ExecuteNonQuery();
                    }
                }
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread t = new Thread(() => new Session(client).Run());
                t.IsBackground = true;
                t.Start();
            }
        }

        public static SqliteConnection Open()
        {
            SqliteConnection db = new SqliteConnection(ConnectionString);
            db.Open();
            using (SqliteCommand cmd = new SqliteCommand("PRAGMA foreign_keys = ON; PRAGMA busy_timeout = 30000;", db))
                cmd.ExecuteNonQuery();
            return db;
        }
    }
}
