/*
 * Runs the BrivoMex service's own entry points. The private static Main is invoked by reflection
 * with console output captured. ConfigManager is built over a settings file written beside the
 * test binaries. SQLConnectionHelper backs up a database made on the shared SQL Server fixture.
 * Private members (the helper's connection properties and the backup command constant) are reached
 * by name through reflection, so renaming them breaks these tests at run time rather than at
 * compile time. The "SqlServer" collection keeps these tests from running in parallel with the
 * other classes in it, which matters because Console.Out is process-wide.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml;
using BrivoMex;
using BrivoMex.Helpers;
using Xunit;

namespace Tests.BrivoMex
{
    [Collection("SqlServer")]
    public class BrivoMexTests
    {
        private readonly SqlServerFixture m_Server;

        public BrivoMexTests(SqlServerFixture server)
        {
            m_Server = server;
        }

        // The service's command line: one flag is handled, two arguments are refused.
        [Theory]
        [InlineData(new[] { "-h" }, "-install")]
        [InlineData(new[] { "-x" }, "Invalid flag")]
        [InlineData(new[] { "a", "b" }, "Invalid number of arguments")]
        public void Main_HandlesFlags_AndRejectsWrongArgumentCounts(string[] args, string expected)
        {
            // Main is looked up as a non-public static method; if its name or visibility changes,
            // main is null and Invoke throws a NullReferenceException instead of failing an
            // assertion.
            MethodInfo main = typeof(ServiceSetup).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            TextWriter stdout = Console.Out;
            StringWriter output = new StringWriter();
            // The writer is restored in finally so that a Main that throws (wrapped by Invoke in a
            // TargetInvocationException) does not leave later tests writing into this
            // StringWriter.
            Console.SetOut(output);
            try { main.Invoke(null, new object[] { args }); }
            finally { Console.SetOut(stdout); }

            // A substring match over everything Main printed, so for example the help output for
            // -h only has to mention -install somewhere.
            Assert.Contains(expected, output.ToString());
        }

        // The settings file repairs itself: missing keys are added with their defaults and a value that
        // does not parse falls back to the default, while valid values are kept.
        [Fact]
        public void ConfigManager_FillsMissingKeys_AndFallsBackOnBadValues()
        {
            // ConfigManager reads userSettings.xml from the application base folder. SyncInterval
            // 15 is valid and must be kept, "often" cannot be parsed as BackupInterval, and
            // DBSavePath is absent so it must be added to the file.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string user = Path.Combine(dir, "userSettings.xml");
            string backup = Path.Combine(dir, "backupSettings.xml");
            File.WriteAllText(user, "<settings><SyncInterval>15</SyncInterval><BackupInterval>often</BackupInterval></settings>");
            try
            {
                EventLog log = new EventLog();
                SQLConnectionHelper sql = new SQLConnectionHelper(ref log);
                ConfigManager config = new ConfigManager(ref sql, ref log);

                Assert.Equal(15, config.SyncInterval);
                // "often" did not parse, so the default of 1440 is used in its place.
                Assert.Equal(1440, config.BackupInverval);
                // FirstSync is absent from the file, so this true comes from its default.
                Assert.True(config.FirstSync);
                XmlDocument doc = new XmlDocument();
                doc.Load(user);
                Assert.NotNull(doc.DocumentElement.SelectSingleNode("DBSavePath"));
                Assert.True(File.Exists(backup));
            }
            finally
            {
                // Both files are removed even when an assertion fails, so the next run starts
                // again from the partial file; File.Delete does not throw for a file that is not
                // there.
                File.Delete(user);
                File.Delete(backup);
            }
        }

        // The backup the worker runs behind the licence check (the service's command, through its SQL helper)
        // writes into the server's default backup folder a copy that the server opens as the database.
        [Fact]
        public void Backup_WritesIntoTheDefaultBackupFolder_ACopyThatOpensAsTheDatabase()
        {
            // The builder is kept so that InitialCatalog, the new database's name, can be handed
            // to the helper below.
            SqlConnectionStringBuilder db = new SqlConnectionStringBuilder(m_Server.NewDatabase("Backup"));
            using (SqlConnection c = new SqlConnection(db.ConnectionString))
            using (SqlCommand cmd = new SqlCommand("CREATE TABLE Orders (ID int NOT NULL PRIMARY KEY); INSERT INTO Orders VALUES (42)", c))
            {
                c.Open();
                cmd.ExecuteNonQuery();
            }
            EventLog log = new EventLog();
            SQLConnectionHelper sql = new SQLConnectionHelper(ref log);
            // The helper is pointed at the fresh database through reflection, replacing whatever
            // connection it set up from its own configuration.
            typeof(SQLConnectionHelper).GetProperty("SQLConnectionString").SetValue(sql, db.ConnectionString);
            typeof(SQLConnectionHelper).GetProperty("SQLDatabaseName").SetValue(sql, db.InitialCatalog);
            // Reads the service's own backup command from the internal StringLibrary so the test
            // runs exactly what the service runs, not a copy of the SQL.
            string command = (string)typeof(SQLConnectionHelper).Assembly.GetType("BrivoMex.StringLibrary").GetField("SQL_BACKUP_CMD", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

            Assert.True(sql.BackupDatabase(command));

            string restored = "Restored" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The backup is copied one folder above BackupPath as "<name>.db", and the next lines
            // expect the server to open it as database <name>. The random eight-hex-digit suffix
            // keeps repeated runs from colliding.
            File.Copy(Path.Combine(sql.BackupPath, sql.BackupFile), Path.Combine(Path.GetDirectoryName(sql.BackupPath), restored + ".db"));
            using (SqlConnection c = new SqlConnection(m_Server.ConnectionString(restored)))
            using (SqlCommand cmd = new SqlCommand("SELECT ID FROM Orders", c))
            {
                c.Open();
                Assert.Equal(42, cmd.ExecuteScalar());
            }
        }
    }
}
