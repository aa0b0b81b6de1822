/*
 * Gives every test class in the "Database" collection one shared database for the run. The
 * constructor finds the solution root, builds the server if its DLL is missing, picks a free port,
 * and starts the server on a new temp database file initialised from the database folder. It then
 * waits for the server's readiness line and opens a connection into SqlHelper._connection, which
 * the tests use. Dispose reverses these steps: it closes the shared connection, clears the
 * connection pools, stops the process and deletes the file.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Talsanix.Core;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// xUnit creates the fixture once and shares it with every class carrying this collection name;
    /// classes in one collection do not run in parallel.
    /// </summary>
    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }

    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer) on a free port with a fresh database made from
    /// database/*.sql, and puts a connection to it in SqlHelper._connection, behind the hidden connection settings.
    /// </summary>
    public class DatabaseFixture : IDisposable
    {
        private readonly Process _server;
        private readonly string _dbFile;
        private readonly StringBuilder _errors = new StringBuilder();

        public string ConnectionString { get; private set; }

        public DatabaseFixture()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output folder until reaching the folder that holds Talsanix.sln.
            while (!File.Exists(Path.Combine(root, "Talsanix.sln")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string dll = Path.Combine(root, "stubs", "SqlServer", "bin", "Talsanix.SqlServerStub.dll");
            if (!File.Exists(dll))
                Run(root, "build stubs/SqlServer/SqlServer.csproj");

            // Binding port 0 lets the OS choose a free port; the probe is stopped at once so the
            // server can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _dbFile = Path.Combine(Path.GetTempPath(), "talsanix-test-" + Guid.NewGuid().ToString("N") + ".db");

            var info = new ProcessStartInfo("dotnet", string.Format("\"{0}\" --port {1} --db \"{2}\" --init database", dll, port, _dbFile))
            {
                WorkingDirectory = root,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            _server = Process.Start(info);
            var ready = new ManualResetEvent(false);
            bool clean = false;
            // Readiness is the first output line containing "listening"; the start counts as clean
            // only if that line also reports zero script errors.
            _server.OutputDataReceived += (s, e) =>
            {
                if (e.Data == null || !e.Data.Contains("listening")) return;
                clean = e.Data.Contains("(script errors: 0)");
                ready.Set();
            };
            _server.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (_errors) _errors.AppendLine(e.Data); };
            _server.BeginOutputReadLine();
            _server.BeginErrorReadLine();
            var started = DateTime.Now;
            // Waits up to 60 seconds in 100 ms steps, and stops early if the process exits.
            while (!ready.WaitOne(100) && !_server.HasExited && DateTime.Now - started < TimeSpan.FromSeconds(60))
            {
            }
            if (!ready.WaitOne(0) || !clean)
            {
                // The short pause lets the asynchronous stderr reader collect the last lines
                // before they go into the exception message.
                Thread.Sleep(500);
                Dispose();
                throw new InvalidOperationException("SQL Server stand-in did not start cleanly:\n" + _errors);
            }

            ConnectionString = string.Format("Data Source=127.0.0.1,{0};Initial Catalog=Talsanix;User ID=sa;Password=sa;", port);
            SqlHelper._connection = new SqlConnection(ConnectionString);
            SqlHelper._connection.Open();
        }

        private static void Run(string root, string args)
        {
            var p = Process.Start(new ProcessStartInfo("dotnet", args) { WorkingDirectory = root, UseShellExecute = false });
            p.WaitForExit();
        }

        public void Dispose()
        {
            if (SqlHelper._connection != null)
            {
                SqlHelper._connection.Dispose();
                SqlHelper._connection = null;
            }
            // Clearing the pools leaves no pooled connection to the server when it is killed.
            SqlConnection.ClearAllPools();
            if (!_server.HasExited)
                _server.Kill();
            // Waits up to 5 seconds for exit so that the database file is released before it is
            // deleted.
            _server.WaitForExit(5000);
            if (File.Exists(_dbFile))
                File.Delete(_dbFile);
        }
    }
}
