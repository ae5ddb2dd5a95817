/*
 * Builds a complete database as the program's first start does: DatabaseManager.Validate runs over
 * temporary copies of the structure file and SQL scripts. The test then checks tables, views and
 * first-start rows, and that a second Validate reports no changes. DatabaseManager needs an entry
 * assembly, so a tiny executable is emitted and run in a separate application domain, and
 * ValidationRun is created there and called through a proxy. Results come back as out parameters.
 * ShippedDatabase packages the same steps and returns the connection string of the finished
 * database.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using TelreTia.Common.DDL;
using Xunit;

namespace Tests.Database
{
    /// <summary>
    /// The DDL's DatabaseManager.Validate with the structure file and scripts WeighingSystem ships (DBStructure.xsd,
    /// CreateViewsProcFunc.sql, InsertDefaults.sql), against an empty SQL Server stand-in.
    /// </summary>
    [Collection("SqlServer")]
    public class SchemaTests
    {
        readonly SqlServerFixture server;
        public SchemaTests(SqlServerFixture server) { this.server = server; }

        /// <summary>A folder holding copies of the three files, as they stand beside the executable.</summary>
        internal static string CopyShippedFiles()
        {
            // Walks up from the output folder until a parent holds a WeighingSystem folder with
            // the three files. If the root is passed, dir becomes null and the assert fails.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "WeighingSystem")))
                dir = dir.Parent;
            Assert.NotNull(dir);
            // Each call copies into its own temp folder, named from eight hex digits of a new
            // GUID, so runs do not collide and the source files are never touched.
            string target = Path.Combine(Path.GetTempPath(), "wsschema-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(target);
            foreach (var name in new[] { "DBStructure.xsd", "CreateViewsProcFunc.sql", "InsertDefaults.sql" })
                File.Copy(Path.Combine(dir.FullName, "WeighingSystem", name), Path.Combine(target, name));
            return target;
        }

        /// <summary>
        /// Runs a single-value query on an already open connection and disposes the command
        /// afterwards.
        /// </summary>
        static object Scalar(SqlConnection c, string sql)
        {
            using (var cmd = new SqlCommand(sql, c)) return cmd.ExecuteScalar();
        }

        /// <summary>
        /// Runs DatabaseManager in an application domain that has an entry assembly, as the program has:
        /// its constructor reads Assembly.GetEntryAssembly(), which is null under the test host.
        /// </summary>
        public class ValidationRun : MarshalByRefObject
        {
            /// <summary>
            /// Executes inside the validation domain. Handlers collect failure text and count every
            /// object created or statement executed, and both go back as plain out values to the
            /// caller in the test domain.
            /// </summary>
            public bool Validate(string connectionString, string files, out int changes, out string failures)
            {
                string failed = string.Empty;
                int changed = 0;
                var manager = new DatabaseManager();
                manager.DatabaseStructureFile = Path.Combine(files, "DBStructure.xsd");
                manager.SQLStatementPath = files;
                // Failure messages become the assertion message. ObjectCreated and Executed are
                // summed, so an up-to-date database should give 0.
                manager.ExecutionFailed += (s, e) => failed += e.DBObject.Name + ": " + e.Message + "\n";
                manager.ValidationFailed += (s, e) => failed += e.Catalog + ": " + e.Exception + "\n";
                manager.ObjectCreated += (s, e) => changed++;
                manager.Executed += (s, e) => changed++;
                // The provider name selects SqlClient, and the settings are registered under the
                // name WeighingSystem.
                bool valid = manager.Validate(new ConnectionStringSettings("WeighingSystem", connectionString, "System.Data.SqlClient"));
                changes = changed;
                failures = failed;
                return valid;
            }
        }

        internal static AppDomain DomainWithEntryAssembly(string dir)
        {
            // Emits EntryHost.exe into dir: a public type whose static Main only returns, set as
            // the assembly's entry point and saved to disk.
            var builder = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("EntryHost"), AssemblyBuilderAccess.Save, dir);
            var type = builder.DefineDynamicModule("EntryHost", "EntryHost.exe").DefineType("EntryHost", TypeAttributes.Public);
            var main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
            main.GetILGenerator().Emit(OpCodes.Ret);
            type.CreateType();
            builder.SetEntryPoint(main);
            builder.Save("EntryHost.exe");
            // The new domain uses the test output folder as its base, so it can load this test
            // assembly and the DDL assembly when ValidationRun is created.
            var domain = AppDomain.CreateDomain("Validation", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            // ExecuteAssembly runs Main, which returns at once. From then on
            // Assembly.GetEntryAssembly() in that domain is EntryHost and no longer null.
            domain.ExecuteAssembly(Path.Combine(dir, "EntryHost.exe"));
            return domain;
        }

        /// <summary>A new database on the stand-in, made from the shipped files as the program's first start makes it.</summary>
        internal static string ShippedDatabase(SqlServerFixture server)
        {
            string files = CopyShippedFiles();
            // The database name is WS followed by ten hex digits of a GUID, so every call gets a
            // distinct database.
            string connectionString = server.ConnectionString("WS" + Guid.NewGuid().ToString("N").Substring(0, 10));
            var domain = DomainWithEntryAssembly(Directory.CreateDirectory(Path.Combine(files, "host")).FullName);
            try
            {
                // ValidationRun derives from MarshalByRefObject, so CreateInstanceAndUnwrap builds
                // it in the other domain and returns a proxy. Validate then executes over there.
                var run = (ValidationRun)domain.CreateInstanceAndUnwrap(typeof(ValidationRun).Assembly.FullName, typeof(ValidationRun).FullName);
                int changes;
                string failures;
                Assert.True(run.Validate(connectionString, files, out changes, out failures), failures);
            }
            finally
            {
                // Unloading in finally frees the domain even when validation fails. The database
                // stays, and its connection string is returned.
                AppDomain.Unload(domain);
            }
            return connectionString;
        }

        [Fact]
        public void ValidateCreatesTheDatabaseWithTablesViewsAndFirstStartRows_AndASecondValidateChangesNothing()
        {
            string files = CopyShippedFiles();
            string connectionString = server.ConnectionString("WS" + Guid.NewGuid().ToString("N").Substring(0, 10));
            var domain = DomainWithEntryAssembly(Directory.CreateDirectory(Path.Combine(files, "host")).FullName);
            try
            {
                var run = (ValidationRun)domain.CreateInstanceAndUnwrap(typeof(ValidationRun).Assembly.FullName, typeof(ValidationRun).FullName);
                int changes;
                string failures;

                // Validate returning true is not enough: the failure events must also have stayed
                // silent.
                Assert.True(run.Validate(connectionString, files, out changes, out failures), failures);
                Assert.True(failures.Length == 0, failures);

                var structure = new DataSet();
                structure.ReadXmlSchema(Path.Combine(files, "DBStructure.xsd"));
                using (var c = new SqlConnection(connectionString))
                {
                    c.Open();
                    // The count of user tables, xtype 'U' in sysobjects, must equal the number of
                    // tables the structure schema defines once read into a DataSet. Views, xtype
                    // 'V', are pinned at 35, so changing the views in the script means changing
                    // this number.
                    Assert.Equal(structure.Tables.Count, Convert.ToInt32(Scalar(c, "SELECT COUNT(*) FROM sysobjects WHERE xtype = 'U'")));
                    Assert.Equal(35, Convert.ToInt32(Scalar(c, "SELECT COUNT(*) FROM sysobjects WHERE xtype = 'V'")));
                    Assert.Equal(1, Convert.ToInt32(Scalar(c, "SELECT count(*) FROM Users")));
                    // After the first start there is exactly one user, so the subquery yields one
                    // ProfileID, and that profile must be Administrators.
                    Assert.Equal("Administrators", Scalar(c, "SELECT Name FROM Profiles WHERE ID = (SELECT ProfileID FROM Users)"));
                    // The first user's access to the department and his Full right to each module.
                    Assert.Equal(Convert.ToInt32(Scalar(c, "SELECT COUNT(*) FROM Modules")) + 1, Convert.ToInt32(Scalar(c, "SELECT COUNT(*) FROM QuickProfilePermissions WHERE UserID = 1 AND DepartmentID = 1 AND Permission = 2")));
                    // The first department must belong to company 1.
                    Assert.Equal(1, Convert.ToInt32(Scalar(c, "SELECT CompanyID FROM Departments WHERE ID = 1")));
                    // One module per editor, under the editor's value, which the rights are kept under.
                    Assert.Equal("Products", Scalar(c, "SELECT Name FROM Modules WHERE ID = " + (int)TelreTia.Common.Editors.Editors.Products));
                    // The version comment of the structure file is stored as AppDBVersion, in AppSettings row 1.
                    Assert.Equal("6.1", Scalar(c, "SELECT Value FROM AppSettings WHERE ID = 1 AND Name = 'AppDBVersion'"));
                }

                // A second Validate on the now-current database must succeed with changes at 0. It
                // must also leave a single Users row, so the first-start rows are not inserted
                // again.
                Assert.True(run.Validate(connectionString, files, out changes, out failures), failures);
                Assert.Equal(0, changes);
                using (var c = new SqlConnection(connectionString))
                {
                    c.Open();
                    Assert.Equal(1, Convert.ToInt32(Scalar(c, "SELECT count(*) FROM Users")));
                }
            }
            finally
            {
                AppDomain.Unload(domain);
                // Only the copied files are removed, and an IOException during removal is
                // swallowed so it cannot replace the test outcome.
                try { Directory.Delete(files, true); } catch (IOException) { }
            }
        }
    }
}
