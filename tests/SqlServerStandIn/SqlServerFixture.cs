// Starts the SQL Server stand-in (stubs/SqlServerStandIn) on a free port for the tests that need a database.
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>One stand-in process for a test run; each caller takes a fresh database from <see cref="NewDatabase"/>.</summary>
    public sealed class SqlServerFixture : IDisposable
    {
        /// <summary>
        /// Started once in the constructor and killed in Dispose; its redirected output is drained
        /// but never inspected.
        /// </summary>
        readonly Process process;
        readonly string dataDir;
        public int Port { get; }

        public SqlServerFixture()
        {
            string dll = FindStandIn();
            dataDir = Path.Combine(Path.GetTempPath(), "sqlstandin-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dataDir);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            process = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" {Port} \"{dataDir}\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, CreateNoWindow = true
            });
            // Empty handlers plus asynchronous reads keep draining the redirected pipes, so the
            // child never blocks writing to a full one.
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            // Polls every 100 ms until a TCP connect succeeds; the exception filter stops
            // swallowing refusals after 30 seconds or once the process has exited, and the
            // constructor then throws the SocketException.
            for (var until = DateTime.Now.AddSeconds(30); ; Thread.Sleep(100))
            {
                try { using (var c = new TcpClient()) { c.Connect(IPAddress.Loopback, Port); break; } }
                catch (SocketException) when (DateTime.Now < until && !process.HasExited) { }
            }
        }

        /// <summary>
        /// Walks up from the test binary folder to the first ancestor holding
        /// stubs/SqlServerStandIn, and returns the most recently written build of the DLL under its
        /// bin folder, whatever configuration produced it.
        /// </summary>
        static string FindStandIn()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                var project = Path.Combine(dir.FullName, "stubs", "SqlServerStandIn");
                if (!Directory.Exists(project)) continue;
                var found = Directory.GetFiles(Path.Combine(project, "bin"), "SqlServerStandIn.dll", SearchOption.AllDirectories)
                    .OrderByDescending(File.GetLastWriteTimeUtc).FirstOrDefault();
                if (found == null) throw new FileNotFoundException("Build stubs/SqlServerStandIn first (dotnet build stubs/SqlServerStandIn).");
                return found;
            }
            throw new DirectoryNotFoundException("stubs/SqlServerStandIn not found above " + AppDomain.CurrentDomain.BaseDirectory);
        }

        public string ConnectionString(string database) =>
            $"Data Source=127.0.0.1,{Port};Initial Catalog={database};User ID=sa;Password=x;";

        /// <summary>Creates an empty database and returns a connection string for it.</summary>
        public string NewDatabase(string prefix = "Test")
        {
            // Ten hex characters of a GUID keep names unique across tests; for example, prefix
            // Test gives Test followed by ten hex digits. The brackets quote the name in CREATE
            // DATABASE.
            string name = prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
            using (var c = new SqlConnection(ConnectionString("master")))
            using (var cmd = new SqlCommand("CREATE DATABASE [" + name + "]", c))
            {
                c.Open();
                cmd.ExecuteNonQuery();
            }
            return ConnectionString(name);
        }

        public void Dispose()
        {
            // Pooled connections are cleared first so none stay open against the process that is
            // about to be killed.
            SqlConnection.ClearAllPools();
            // InvalidOperationException from the process calls is ignored so that the data folder
            // is still removed.
            try { if (!process.HasExited) process.Kill(); process.WaitForExit(5000); } catch (InvalidOperationException) { }
            try { Directory.Delete(dataDir, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Test classes marked [Collection("SqlServer")] share one fixture, created before the first of
    /// them runs and disposed after the last.
    /// </summary>
    [CollectionDefinition("SqlServer")]
    public sealed class SqlServerCollection : ICollectionFixture<SqlServerFixture> { }
}
