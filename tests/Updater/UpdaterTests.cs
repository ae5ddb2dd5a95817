/*
 * Exercises the updater two ways: a direct read of its auto-update flag, and whole update runs
 * started under mono. For a run, the updater executable and its libraries are copied into a
 * temporary app folder. A package is made either by the updater's own dialog or by hand with
 * CompressFile and a version.txt listing, then applied while a sleep process's id stands as the
 * caller. The results are then checked on disk. Updater builds the mono start info, RunUpdater
 * waits up to two minutes and asserts that it finished, and Run drives an outside tool without a
 * time limit.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using Xunit;

namespace Tests.Updater
{
    public class UpdaterTests
    {
        // The first read of the auto-update flag, which writes the flag file, reads as the later reads of
        // that file do.
        [Fact]
        public void AutoUpdateEnabled_FirstRead_ReadsAsTheFlagItWrites()
        {
            string flag = Path.Combine(System.Windows.Forms.Application.StartupPath, "Logs", "Update.txt");
            // Starting without the file makes the first read the one that writes it; the finally
            // deletes it again so a later run also starts without it.
            if (File.Exists(flag)) File.Delete(flag);
            try
            {
                bool first = TelreTia.Common.Updater.Updater.AutoUpdateEnabled;
                Assert.Equal(first, TelreTia.Common.Updater.Updater.AutoUpdateEnabled);
            }
            finally
            {
                if (File.Exists(flag)) File.Delete(flag);
            }
        }

        // A package made by the updater itself (no arguments: the selection dialog, accepted as it opens)
        // from a folder with a sub-folder is applied by the four-argument update from a local folder (the
        // caller is stopped, the files replaced, the old ones kept), and the one-argument rollback puts them back.
        [Fact]
        public void Package_WithSubFolder_IsApplied_AndRolledBack()
        {
            // A GUID-named folder keeps parallel or repeated runs from sharing files, and the
            // finally removes it whatever the outcome.
            string root = Path.Combine(Path.GetTempPath(), "updater-test-" + Guid.NewGuid().ToString("N"));
            string app = Path.Combine(root, "app");
            string build = Path.Combine(root, "build");
            Directory.CreateDirectory(Path.Combine(app, "Reports"));
            Directory.CreateDirectory(Path.Combine(build, "Reports"));
            try
            {
                string bin = AppDomain.CurrentDomain.BaseDirectory;
                // Both folders get the updater and its libraries because mono is given the updater
                // by bare name from the working directory; a file missing from the test output is
                // skipped here rather than failing.
                foreach (string dir in new[] { app, build })
                    foreach (string f in new[] { "TelreTia.Common.Updater.exe", "TelreTia.Common.Cryptography.dll", "TelreTia.Common.DBEngine.dll", "BouncyCastle.Cryptography.dll" })
                        if (File.Exists(Path.Combine(bin, f))) File.Copy(Path.Combine(bin, f), Path.Combine(dir, f));

                File.WriteAllText(Path.Combine(app, "App.dll"), "version 1");
                File.WriteAllText(Path.Combine(app, "Locked"), "not a folder");
                File.WriteAllText(Path.Combine(app, "Reports", "Ticket.txt"), "ticket 1");
                File.WriteAllText(Path.Combine(build, "App.dll"), "version 2");
                File.WriteAllText(Path.Combine(build, "Reports", "Ticket.txt"), "ticket 2");
                // The new version's program: its assembly version heads version.txt.
                CompilerResults exe = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(build, "App.exe") },
                    "[assembly: System.Reflection.AssemblyVersion(\"1.0.0.1\")] class P { static void Main() { } }");
                Assert.Empty(exe.Errors);

                // Empty arguments open the package-creation dialog; xdotool waits for the visible
                // "Create update" window, focuses it and presses Return, accepting it as it opens.
                using (Process create = Process.Start(Updater(build, "")))
                {
                    Run("xdotool", "search --sync --onlyvisible --name \"Create update\" windowfocus --sync key Return", build);
                    Assert.True(create.WaitForExit(120000), "package not created");
                }
                // Single fails the test if the dialog made no folder starting with "New update",
                // or more than one.
                string package = Directory.GetDirectories(build, "New update*").Single();

                // The sleep lasts 120 seconds, far beyond the 5000 ms wait below, so its exit can
                // only come from the updater stopping it.
                Process caller = Process.Start(new ProcessStartInfo("sleep", "120") { UseShellExecute = false });
                RunUpdater(app, "App.exe \"" + new Uri(package).AbsoluteUri + "\" " + caller.Id + " 1.0.0.0");

                Assert.True(caller.WaitForExit(5000));
                Assert.Equal("version 2", File.ReadAllText(Path.Combine(app, "App.dll")));
                Assert.Equal("ticket 2", File.ReadAllText(Path.Combine(app, "Reports", "Ticket.txt")));
                // The replaced files are kept in one folder starting with "Update", each under its
                // old name plus ".old", with the sub-folder layout preserved.
                string updateFolder = Directory.GetDirectories(app, "Update*").Single();
                Assert.Equal("ticket 1", File.ReadAllText(Path.Combine(updateFolder, "Reports", "Ticket.txt.old")));
                Assert.Contains("Updated from 1.0.0.0 to 1.0.0.1", File.ReadAllText(Path.Combine(app, "Logs", "Update.txt")));

                // The rollback is given only the update folder's name, which resolves against the
                // app folder set as working directory.
                RunUpdater(app, Path.GetFileName(updateFolder));

                Assert.Equal("version 1", File.ReadAllText(Path.Combine(app, "App.dll")));
                Assert.Equal("ticket 1", File.ReadAllText(Path.Combine(app, "Reports", "Ticket.txt")));
            }
            finally
            {
                try { Directory.Delete(root, true); } catch { }
            }
        }

        // A file of the package that cannot be put in place (here a report whose folder's
        // place a file takes) fails the update: the files already replaced are put back and the update is not registered.
        [Fact]
        public void Package_WithAFileThatCannotBePutInPlace_IsRolledBack_AndNotRegistered()
        {
            string root = Path.Combine(Path.GetTempPath(), "updater-test-" + Guid.NewGuid().ToString("N"));
            string app = Path.Combine(root, "app");
            string package = Path.Combine(root, "package");
            Directory.CreateDirectory(app);
            // The package holds a Locked folder while the app holds a file named Locked, so
            // Locked/Report.txt cannot be created.
            Directory.CreateDirectory(Path.Combine(package, "Locked"));
            try
            {
                string bin = AppDomain.CurrentDomain.BaseDirectory;
                foreach (string f in new[] { "TelreTia.Common.Updater.exe", "TelreTia.Common.Cryptography.dll", "TelreTia.Common.DBEngine.dll", "BouncyCastle.Cryptography.dll" })
                    if (File.Exists(Path.Combine(bin, f))) File.Copy(Path.Combine(bin, f), Path.Combine(app, f));
                File.WriteAllText(Path.Combine(app, "App.dll"), "version 1");
                File.WriteAllText(Path.Combine(app, "Locked"), "not a folder");
                File.WriteAllText(Path.Combine(root, "App.dll"), "version 2");
                File.WriteAllText(Path.Combine(root, "Report.txt"), "report 2");
                // App.dll comes first in version.txt, so it is replaced before the report fails,
                // and the version 1 check below shows it was put back.
                TelreTia.Common.Updater.Updater.CompressFile(Path.Combine(root, "App.dll"), Path.Combine(package, "App.dll.upd"));
                TelreTia.Common.Updater.Updater.CompressFile(Path.Combine(root, "Report.txt"), Path.Combine(package, "Locked", "Report.txt.upd"));
                // version.txt holds the new version on its first line, then one compressed entry
                // per line, with a forward slash for the sub-folder.
                File.WriteAllText(Path.Combine(package, "version.txt"), "1.0.0.1\nApp.dll.upd\nLocked/Report.txt.upd\n");

                Process caller = Process.Start(new ProcessStartInfo("sleep", "120") { UseShellExecute = false });
                RunUpdater(app, "App.exe \"" + new Uri(package).AbsoluteUri + "\" " + caller.Id + " 1.0.0.0");

                Assert.True(caller.WaitForExit(5000));
                Assert.False(File.Exists(Path.Combine(app, "Locked", "Report.txt")));
                Assert.Equal("version 1", File.ReadAllText(Path.Combine(app, "App.dll")));
                string log = Path.Combine(app, "Logs", "Update.txt");
                // When nothing is registered the log may not exist, so a missing file is read as
                // empty text.
                Assert.DoesNotContain("Updated from", File.Exists(log) ? File.ReadAllText(log) : String.Empty);
            }
            finally
            {
                try { Directory.Delete(root, true); } catch { }
            }
        }

        private static ProcessStartInfo Updater(string app, string arguments)
        {
            // MONO_IOMAP=all makes mono tolerate case and path-separator differences in the
            // updater's file paths.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "TelreTia.Common.Updater.exe " + arguments) { UseShellExecute = false, WorkingDirectory = app };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            return psi;
        }

        private static void RunUpdater(string app, string arguments)
        {
            using (Process p = Process.Start(Updater(app, arguments)))
                Assert.True(p.WaitForExit(120000), "updater did not finish");
        }

        private static void Run(string file, string arguments, string dir)
        {
            // No timeout here, so a tool that never exits blocks the test.
            using (Process p = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, WorkingDirectory = dir }))
                p.WaitForExit();
        }
    }
}
