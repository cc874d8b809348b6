// Stand-in for Microsoft SQL Server: entry point. Listens on 127.0.0.1 and serves each client connection
// on its own thread (TdsConnection), one SQLite file per database in the data folder.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    /// <summary>
    /// Reads --port, --data and --script; with scripts it runs each file's GO-separated batches in
    /// its database and exits, else it serves loopback TCP clients forever, one background thread
    /// each, all sharing one Server.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 1433;
            string data = Path.Combine(Directory.GetCurrentDirectory(), "data");
            var scripts = new System.Collections.Generic.List<string[]>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length)
                {
                    port = int.Parse(args[++i]);
                }
                else if (args[i] == "--data" && i + 1 < args.Length)
                {
                    data = args[++i];
                }
                else if (args[i] == "--script" && i + 2 < args.Length)
                {
                    // Runs a script's batches (split on GO lines) in a database and exits, as sqlcmd -i does.
                    scripts.Add(new[] { args[++i], args[++i] });
                }
                else
                {
                    Console.Error.WriteLine("usage: SqlServer [--port N] [--data DIR] [--script DATABASE FILE ...]");
                    return 2;
                }
            }
            Directory.CreateDirectory(data);
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            SQLitePCL.Batteries_V2.Init();
            var server = new Server(Path.GetFullPath(data));
            if (scripts.Count > 0)
            {
                foreach (string[] script in scripts)
                {
                    using (var session = new Session(server, script[0]))
                    {
                        foreach (string batch in System.Text.RegularExpressions.Regex.Split(File.ReadAllText(script[1]), @"^\s*GO\s*$", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                        {
                            if (batch.Trim().Length > 0)
                            {
                                // Results and errors are dropped here; sqlcmd prints them.
                                session.Execute(batch, null);
                            }
                        }
                    }
                }
                return 0;
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SqlServer stand-in listening on 127.0.0.1," + port + ", data in " + server.DataDir);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                client.NoDelay = true;
                var thread = new Thread(() => new TdsConnection(client, server).Run());
                thread.IsBackground = true;
                thread.Start();
            }
        }
    }
}
