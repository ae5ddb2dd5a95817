/*
 * Runs the replication program as a separate Mono process under a virtual X display, from a fresh
 * temp directory holding copies of its binaries and a Subscriptions.xml with two subscriptions.
 * Each run is judged by its exit code, its standard error and the log files it writes in Logs.
 * Start launches the process and collects stderr through an event handler; RunToEnd and the tests
 * wait on it, and KillTree stops runs that keep a window open. Dispose deletes the directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests.Replication
{
    /// <summary>
    /// Runs TelreTia.Common.Replication.exe (Program.Main) under Xvfb with its arguments, in a copy of the program
    /// folder that holds a Subscriptions.xml. SQL Server replication is a stand-in here that cannot reach a server,
    /// so every synchronization fails and is written to the month's log in Logs.
    /// </summary>
    public class ReplicationProgramTests : IDisposable
    {
        /// <summary>
        /// Eight hex characters of a new GUID keep instances apart; xUnit constructs the class per
        /// test, so every test gets its own copy.
        /// </summary>
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "replication-" + Guid.NewGuid().ToString("N").Substring(0, 8));

        public ReplicationProgramTests()
        {
            // The test output folder, where the program and its dependencies are looked for.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(m_Dir);
            foreach (string file in new[] { "TelreTia.Common.Replication.exe", "TelreTia.Common.Replication.exe.config", "SqlServerReplication.dll",
                "System.Resources.Extensions.dll", "System.Memory.dll", "System.Buffers.dll", "System.Numerics.Vectors.dll", "System.Runtime.CompilerServices.Unsafe.dll" })
            {
                // Files missing from the output folder are skipped rather than failing the
                // constructor.
                if (File.Exists(Path.Combine(bin, file)))
                    File.Copy(Path.Combine(bin, file), Path.Combine(m_Dir, file));
            }
            // Two subscriptions, SubA/PubA/P1 and SubB/PubB/P2, so a test can tell whether one or
            // both were synchronized.
            File.WriteAllText(Path.Combine(m_Dir, "Subscriptions.xml"),
                "<Subscriptions>" + Row("SubA", "PubA", "P1") + Row("SubB", "PubB", "P2") + "</Subscriptions>");
        }

        private static string Row(string subscriberDb, string publisherDb, string publication)
        {
            return "<Subscriptions><Subscriber>127.0.0.1</Subscriber><SubscriberDatabase>" + subscriberDb + "</SubscriberDatabase>" +
                "<SubscriberUser>sa</SubscriberUser><SubscriberPassword>x</SubscriberPassword><Publisher>127.0.0.1</Publisher>" +
                "<PublisherDatabase>" + publisherDb + "</PublisherDatabase><PublisherUser>sa</PublisherUser><PublisherPassword>x</PublisherPassword>" +
                "<Publication>" + publication + "</Publication><WebUrl></WebUrl><WebSiteUser></WebSiteUser><WebSitePassword></WebSitePassword></Subscriptions>";
        }

        public void Dispose()
        {
            // Errors are swallowed so a file still held by a process being stopped does not fail
            // the test.
            try { Directory.Delete(m_Dir, true); } catch { }
        }

        private Process Start(string arguments, out StringWriter errors)
        {
            // xvfb-run -a picks a free display number, so the program's windows can be created
            // without a real display and parallel runs do not clash.
            ProcessStartInfo psi = new ProcessStartInfo("xvfb-run", "-a mono TelreTia.Common.Replication.exe " + arguments)
            {
                UseShellExecute = false,
                WorkingDirectory = m_Dir,
                RedirectStandardError = true
            };
            // MONO_IOMAP=all lets Mono resolve file paths without regard to case and with
            // backslashes.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process p = Process.Start(psi);
            // The writer is both returned and captured by the handler. ErrorDataReceived fires on
            // another thread, so every access, here and in the tests, locks on the writer.
            StringWriter err = errors = new StringWriter();
            // A null Data marks the end of the stream and is not written.
            p.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (err) err.WriteLine(e.Data); };
            p.BeginErrorReadLine();
            return p;
        }

        private string Log()
        {
            string logs = Path.Combine(m_Dir, "Logs");
            // Joins all .log files. It returns an empty string when Logs was never created, which
            // is how the help test shows that nothing was synchronized.
            return Directory.Exists(logs) ? string.Concat(Directory.GetFiles(logs, "*.log").Select(File.ReadAllText)) : string.Empty;
        }

        private void RunToEnd(string arguments)
        {
            StringWriter errors;
            using (Process p = Start(arguments, out errors))
            {
                // Two minutes before giving up.
                Assert.True(p.WaitForExit(120000), "the program did not finish");
                // The parameterless WaitForExit also waits for the asynchronous stderr reader to
                // finish, so errors is complete before it is read.
                p.WaitForExit();
                // A failed synchronization must still end with exit code 0; any other code fails
                // the test with the captured stderr in the message.
                lock (errors)
                    Assert.True(p.ExitCode == 0, "exit code " + p.ExitCode + ": " + errors);
            }
        }

        [Fact]
        public void SubscriptionArgument_SynchronisesOnlyThatSubscription_FailureIsLogged()
        {
            // The name is matched without regard to case.
            RunToEnd("\"[suba]-[127.0.0.1].[puba]:p1\"");

            // The argument names SubA/PubA/P1 in lower case. The log shows it with the stored
            // casing, and SubB never appears.
            string log = Log();
            Assert.Contains("Synchronization of [SubA]-[127.0.0.1].[PubA]:P1 on 127.0.0.1 failed", log);
            Assert.DoesNotContain("[SubB]", log);
        }

        [Fact]
        public void AllArgument_SynchronisesEverySubscription()
        {
            // With "all", both entries are attempted, and both fail and are logged.
            RunToEnd("all");

            string log = Log();
            Assert.Contains("[SubA]-[127.0.0.1].[PubA]:P1", log);
            Assert.Contains("[SubB]-[127.0.0.1].[PubB]:P2", log);
        }

        // A subscriptions file cut short cannot be read: the run says so and ends with an error code
        // instead of passing for a successful synchronization.
        [Fact]
        public void AllArgument_UnreadableSubscriptionsFile_EndsWithAnErrorCode()
        {
            // The root tag plus the first 60 characters of a row, which end inside the
            // SubscriberDatabase tag and leave the XML unclosed.
            File.WriteAllText(Path.Combine(m_Dir, "Subscriptions.xml"), "<Subscriptions>" + Row("SubA", "PubA", "P1").Substring(0, 60));

            StringWriter errors;
            using (Process p = Start("all", out errors))
            {
                Assert.True(p.WaitForExit(120000), "the program did not finish");
                p.WaitForExit();
                // Any non-zero code passes; only 0 would let the run pass for a success.
                Assert.NotEqual(0, p.ExitCode);
            }
            // Read after the process is disposed: the writer outlives it, and the parameterless
            // wait has already drained stderr.
            lock (errors)
                Assert.Contains("XmlException", errors.ToString());
        }

        /// <summary>
        /// Both "?" and an empty argument string must leave a window waiting for the user.
        /// </summary>
        [Theory]
        [InlineData("?")]
        [InlineData("")]
        public void HelpOrNoArgument_OpensAWindowAndSynchronisesNothing(string arguments)
        {
            StringWriter errors;
            using (Process p = Start(arguments, out errors))
            {
                // The window has to still be open after 8 seconds; finally stops the process tree
                // either way, so nothing outlives the test.
                try
                {
                    // The help box (with ?) or the monitor (no argument) waits for the user.
                    Assert.False(p.WaitForExit(8000), "the program ended without showing its window: " + errors);
                }
                finally
                {
                    // Only killed while still running; a process that already exited has already
                    // failed the assertion.
                    if (!p.HasExited)
                        KillTree(p.Id);
                }
            }
            // Even a run that had to be killed must not have written an exception to stderr before
            // that.
            lock (errors)
                Assert.DoesNotContain("Exception", errors.ToString());
            // No log file means no synchronization was attempted.
            Assert.Equal(string.Empty, Log());
        }

        /// <summary>
        /// The started process is xvfb-run, so killing only it would leave Xvfb and mono running.
        /// </summary>
        private static void KillTree(int pid)
        {
            // pkill -TERM -P sends SIGTERM to the direct children of pid, and the call waits for
            // pkill to finish.
            using (Process kill = Process.Start(new ProcessStartInfo("pkill", "-TERM -P " + pid) { UseShellExecute = false }))
                kill.WaitForExit();
            // Then the parent itself; an exception from a process that has already exited or is
            // gone is ignored.
            try { Process.GetProcessById(pid).Kill(); } catch { }
        }
    }
}
