// Stand-in for Microsoft SQL Server, which can't be had here. It speaks as much TDS as Mono's
// SqlClient needs and hands each statement, translated from T-SQL, to MariaDB.
//   serve --port N --mariadb "Server=/path/to/socket;Protocol=Unix"
//       listens on 127.0.0.1:N; each SQL login is passed on to MariaDB as its own account.
//   load --mariadb "<MariaDB connection string>" --database NAME file.sql ...
//       makes NAME a new, empty database and runs each file's GO-separated batches in it,
//       through the same translation.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SqlServerStandIn;

public static class Program
{
    public static int Main(string[] args)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        var options = new Dictionary<string, string>();
        var files = new List<string>();
        for (int i = 1; i < args.Length; i++)
        {
            if (args[i].StartsWith("--") && i + 1 < args.Length) options[args[i][2..]] = args[++i];
            else files.Add(args[i]);
        }
        string mode = args.Length > 0 ? args[0] : "";
        if (mode == "serve" && options.ContainsKey("port") && options.ContainsKey("mariadb"))
        {
            Serve(int.Parse(options["port"]), options["mariadb"]);
            return 0;
        }
        if (mode == "load" && options.ContainsKey("mariadb") && options.ContainsKey("database"))
        {
            return Load(options["mariadb"], options["database"], files);
        }
        Console.Error.WriteLine("usage: serve --port N --mariadb CONN | load --mariadb CONN --database NAME FILE...");
        return 2;
    }

    private static void Serve(int port, string mariadb)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("listening on 127.0.0.1:" + port);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => new TdsSession(client, mariadb).Run()) { IsBackground = true }.Start();
        }
    }

    private static int Load(string mariadb, string database, List<string> files)
    {
        using var conn = new MySqlConnection(TdsSession.ConnectionOptions(mariadb));
        conn.Open();
        Execute(conn, "DROP DATABASE IF EXISTS `" + database + "`");
        Execute(conn, "CREATE DATABASE `" + database + "`");
        conn.ChangeDatabase(database);
        var translator = new Translator();
        foreach (string file in files)
        {
            string text = File.ReadAllText(file);
            foreach (string batch in Regex.Split(text, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                foreach (Statement st in translator.Translate(batch, null))
                {
                    if (st.Kind == StatementKind.Skip) continue;
                    try
                    {
                        Execute(conn, st.Sql);
                    }
                    catch (MySqlException e)
                    {
                        Console.Error.WriteLine(file + ": " + e.Message + "\n" + st.Sql);
                        return 1;
                    }
                }
            }
        }
        return 0;
    }

    private static void Execute(MySqlConnection conn, string sql)
    {
        using var cmd = new MySqlCommand(sql, conn);
        cmd.ExecuteNonQuery();
    }
}
