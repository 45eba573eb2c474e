// Part of the SQL Server stand-in (see Program.cs): the private MariaDB server, the schema and the
// listener.
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using MySqlConnector;

namespace SqlServerStandIn
{
    /// <summary>
    /// Starts a private MariaDB server, creates one database per db/&lt;Name&gt;.sql file and runs
    /// that file in it, then serves TDS on 127.0.0.1. Disposing stops MariaDB and removes its
    /// folder.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        readonly MariaDb mariaDb;
        readonly TcpListener listener;
        readonly ConcurrentBag<TcpClient> clients = new ConcurrentBag<TcpClient>();
        readonly string schemaDir;

        public int Port { get; }

        public IEnumerable<string> Databases =>
            Directory.GetFiles(schemaDir, "*.sql").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n);

        /// <param name="port">0 takes a free port.</param>
        /// <param name="schemaDir">The db folder; by default the first one found upward from this program.</param>
        public StandIn(int port = 1433, string schemaDir = null)
        {
            this.schemaDir = schemaDir ?? FindSchemaDir();
            mariaDb = new MariaDb();
            try
            {
                ResetDatabases();
                listener = new TcpListener(IPAddress.Loopback, port);
                listener.Start();
            }
            catch
            {
                mariaDb.Dispose();
                throw;
            }
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            _ = AcceptAsync();
        }

        /// <summary>
        /// Drops and creates every database anew from its schema file. Open client connections go
        /// on working.
        /// </summary>
        public void ResetDatabases()
        {
            using var cnn = mariaDb.Open();
            foreach (var name in Databases)
            {
                var ddl = TSql.RewriteSchema(File.ReadAllText(Path.Combine(schemaDir, name + ".sql")));
                using var cmd = new MySqlCommand($"drop database if exists `{name}`; create database `{name}`; use `{name}`; {ddl}", cnn);
                cmd.ExecuteNonQuery();
            }
        }

        async Task AcceptAsync()
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (ObjectDisposedException) { return; }
                catch (SocketException) { return; }

                clients.Add(client);
                _ = Task.Factory.StartNew(() => new TdsSession(client, mariaDb).Run(), TaskCreationOptions.LongRunning);
            }
        }

        static string FindSchemaDir()
        {
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                var candidate = Path.Combine(dir.FullName, "db");
                if (File.Exists(Path.Combine(candidate, "Regular.sql")))
                    return candidate;
            }
            throw new DirectoryNotFoundException("No db folder with the schema files above " + AppContext.BaseDirectory);
        }

        public void Dispose()
        {
            listener.Stop();
            foreach (var client in clients)
                client.Dispose();
            mariaDb.Dispose();
        }
    }

    /// <summary>
    /// A MariaDB server (Debian's mariadb-server) in a fresh folder under the temp folder, reached
    /// through a unix socket only.
    /// </summary>
    sealed class MariaDb : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "sqlserver-standin-" + Guid.NewGuid().ToString("N").Substring(0, 12));
        readonly Process server;

        public string ConnectionString => $"Server={dir}/sock;Protocol=Unix;User ID=root;Pooling=false;NoBackslashEscapes=true";

        public MariaDb()
        {
            // The tools are found before the folder is made, so a missing server leaves no folder.
            var installDb = Tool("mariadb-install-db", "/usr/bin");
            var mariadbd = Tool("mariadbd", "/usr/sbin");
            Directory.CreateDirectory(dir);
            var options = $"--no-defaults --user=root --datadir={dir} --lower-case-table-names=1";
            Run(installDb, options + " --skip-test-db");
            server = Process.Start(new ProcessStartInfo(mariadbd,
                options + $" --socket={dir}/sock --skip-networking --skip-grant-tables --log-error={dir}/error.log"));

            for (var started = Stopwatch.StartNew(); ; Thread.Sleep(100))
            {
                try
                {
                    // SQL Server keeps backslashes in string literals: MariaDB does too with
                    // NO_BACKSLASH_ESCAPES added to its default modes.
                    using (var cnn = Open())
                    using (var cmd = new MySqlCommand("set global sql_mode = concat(@@global.sql_mode, ',NO_BACKSLASH_ESCAPES')", cnn))
                        cmd.ExecuteNonQuery();
                    return;
                }
                catch (MySqlException) when (started.Elapsed < TimeSpan.FromSeconds(30) && !server.HasExited)
                {
                }
                catch
                {
                    var log = File.Exists($"{dir}/error.log") ? File.ReadAllText($"{dir}/error.log") : "";
                    Dispose();
                    throw new InvalidOperationException("MariaDB did not start: " + log);
                }
            }
        }

        public MySqlConnection Open()
        {
            var cnn = new MySqlConnection(ConnectionString);
            cnn.Open();
            return cnn;
        }

        /// <summary>
        /// The tool on the PATH, else in the folder where Debian's package puts it.
        /// </summary>
        static string Tool(string name, string debianDir)
        {
            var onPath = (Environment.GetEnvironmentVariable("PATH") ?? "").Split(':')
                .Any(d => d.Length > 0 && File.Exists(Path.Combine(d, name)));
            if (!onPath && !File.Exists(Path.Combine(debianDir, name)))
                throw new FileNotFoundException(name + " is missing: apt-get install mariadb-server");
            return onPath ? name : Path.Combine(debianDir, name);
        }

        static void Run(string file, string arguments)
        {
            var info = new ProcessStartInfo(file, arguments) { RedirectStandardOutput = true, RedirectStandardError = true };
            using var process = Process.Start(info);
            var error = process.StandardError.ReadToEndAsync();
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            if (process.ExitCode != 0)
                throw new InvalidOperationException($"{file} failed: {output}{error.Result}");
        }

        public void Dispose()
        {
            if (server != null && !server.HasExited)
            {
                server.Kill();
                server.WaitForExit();
            }
            Directory.Delete(dir, true);
        }
    }
}
