/*
 * Runs a private PostgreSQL cluster for the tests. The constructor picks a free local port, starts
 * the cluster through tools/db.sh under a temp directory named after that port, and can restore
 * the CALLEMEX database from init.backup. Psql and Run call the command-line tools, and Dispose
 * stops the cluster and deletes its directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Tests
{
    /// <summary>
    /// A throw-away PostgreSQL cluster on 127.0.0.1 (tools/db.sh), optionally holding CALLEMEX restored from init.backup.
    /// </summary>
    public sealed class TestDb : IDisposable
    {
        public static readonly string Root = FindRoot();
        public static string InitBackup => Path.Combine(Root, "001_initCALLEMEX", "init.backup");
        public static string PgStubDir => Path.Combine(Root, "stubs", "PostgreSQL", "15");

        public int Port { get; }
        public string ConnectionString => $"Server=127.0.0.1;Port={Port};User Id=postgres;Password=x;Database=CALLEMEX;Pooling=false";
        private readonly string _dir;

        public TestDb(bool restore)
        {
            // Binding port 0 lets the OS choose a free port, which is read and then released for
            // the cluster to use.
            var l = new TcpListener(IPAddress.Loopback, 0); l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
            _dir = Path.Combine(Path.GetTempPath(), "callemex_test_" + Port);
            Run("bash", $"\"{Root}/tools/db.sh\" start \"{_dir}\" {Port}");
            if (restore)
            {
                // --create with -d postgres makes pg_restore recreate the backed-up database,
                // which Psql and ConnectionString reach as CALLEMEX.
                Run("pg_restore", $"-h 127.0.0.1 -p {Port} -U postgres --create -d postgres \"{InitBackup}\"");
            }
        }

        public static string Run(string file, string args)
        {
            var psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var p = Process.Start(psi))
            {
                string o = p.StandardOutput.ReadToEnd(), e = p.StandardError.ReadToEnd();
                p.WaitForExit();
                // A non-zero exit throws with the command and its standard error; otherwise
                // standard output is returned.
                if (p.ExitCode != 0) throw new Exception($"{file} {args}: {e}");
                return o;
            }
        }

        /// <summary>
        /// -X skips the startup file, and -A with -t prints unaligned rows without headers, so a
        /// single-value query returns just that value after Trim.
        /// </summary>
        public string Psql(string sql) => Run("psql", $"-X -A -t -h 127.0.0.1 -p {Port} -U postgres -d CALLEMEX -c \"{sql}\"").Trim();

        private static string FindRoot()
        {
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(d.FullName, "stubs"))) d = d.Parent;
            return d.FullName;
        }

        public void Dispose()
        {
            Run("bash", $"\"{Root}/tools/db.sh\" stop \"{_dir}\"");
            Directory.Delete(_dir, true);
        }
    }
}
