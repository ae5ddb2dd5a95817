using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UpdaterClass = TelreTia.Common.Updater.Updater;
using Xunit;

namespace Tests.Updater
{
    public class UpdaterTests
    {
        // Job 44: an update package made by the updater's own compression is applied by the
        // four-argument update from a local folder (the caller is stopped, the file replaced, the old
        // one kept), and the one-argument rollback puts the old file back.
        [Fact]
        public void Update_FromLocalFolder_ReplacesFile_AndRollbackRestoresIt()
        {
            string root = Path.Combine(Path.GetTempPath(), "updater-test-" + Guid.NewGuid().ToString("N"));
            string app = Path.Combine(root, "app");
            string server = Path.Combine(root, "server");
            Directory.CreateDirectory(app);
            Directory.CreateDirectory(server);
            try
            {
                string bin = AppDomain.CurrentDomain.BaseDirectory;
                foreach (string f in new[] { "TelreTia.Common.Updater.exe", "TelreTia.Common.Cryptography.dll", "TelreTia.Common.DBEngine.dll", "BouncyCastle.Cryptography.dll" })
                    if (File.Exists(Path.Combine(bin, f))) File.Copy(Path.Combine(bin, f), Path.Combine(app, f));

                File.WriteAllText(Path.Combine(app, "App.dll"), "version 1");
                File.WriteAllText(Path.Combine(app, "App.exe"), "#!/bin/sh\nexit 0\n");
                Run("chmod", "+x \"" + Path.Combine(app, "App.exe") + "\"", root);

                // The package: the compressed file and version.txt (new version, then the files).
                File.WriteAllText(Path.Combine(root, "App.dll"), "version 2");
                UpdaterClass.CompressFile(Path.Combine(root, "App.dll"), Path.Combine(server, "App.dll.upd"));
                File.WriteAllText(Path.Combine(server, "version.txt"), "1.0.0.1\r\nApp.dll.upd\r\n");

                Process caller = Process.Start(new ProcessStartInfo("sleep", "120") { UseShellExecute = false });
                RunUpdater(app, "App.exe \"" + new Uri(server).AbsoluteUri + "\" " + caller.Id + " 1.0.0.0");

                Assert.True(caller.WaitForExit(5000));
                Assert.Equal("version 2", File.ReadAllText(Path.Combine(app, "App.dll")));
                string updateFolder = Directory.GetDirectories(app, "Update*").Single();
                Assert.Equal("version 1", File.ReadAllText(Path.Combine(updateFolder, "App.dll.old")));
                Assert.Contains("Updated from 1.0.0.0 to 1.0.0.1", File.ReadAllText(Path.Combine(app, "Logs", "Update.txt")));

                RunUpdater(app, Path.GetFileName(updateFolder));

                Assert.Equal("version 1", File.ReadAllText(Path.Combine(app, "App.dll")));
            }
            finally
            {
                try { Directory.Delete(root, true); } catch { }
            }
        }

        private static void RunUpdater(string app, string arguments)
        {
            ProcessStartInfo psi = new ProcessStartInfo("xvfb-run", "-a mono TelreTia.Common.Updater.exe " + arguments)
            {
                UseShellExecute = false,
                WorkingDirectory = app
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";

            using (Process p = Process.Start(psi))
                Assert.True(p.WaitForExit(120000), "updater did not finish");
        }

        private static void Run(string file, string arguments, string dir)
        {
            using (Process p = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, WorkingDirectory = dir }))
                p.WaitForExit();
        }
    }
}
