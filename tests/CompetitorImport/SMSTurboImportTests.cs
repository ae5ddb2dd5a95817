using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using TelreTia.Common.CompetitorImport;
using Xunit;

namespace Tests.CompetitorImport
{
    /// <summary>The SMS Turbo competitor import (Actions > Administration), filled in and started as a user does, against the SQL Server stand-in.</summary>
    [Collection("SqlServer")]
    public class SMSTurboImportTests
    {
        readonly SqlServerFixture server;
        public SMSTurboImportTests(SqlServerFixture server) { this.server = server; }

        static object Exec(string cs, string sql)
        {
            using (var c = new SqlConnection(cs))
            using (var cmd = new SqlCommand(sql, c)) { c.Open(); return cmd.ExecuteScalar(); }
        }

        /// <summary>The weighing database with one client of its own, and an SMS Turbo database with two.</summary>
        string[] Databases(string clientsTable)
        {
            string ws = server.NewDatabase("WS"), sms = server.NewDatabase("SMS");
            Exec(ws, "CREATE TABLE Clients (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RecordDeleted bit NOT NULL DEFAULT ((0)), RefNo int NULL, " +
                "Name nvarchar(100) NULL, Address1 nvarchar(100) NULL, PostOffice nvarchar(50) NULL, Remarks nvarchar(255) NULL, OrgNo nvarchar(50) NULL);" +
                "INSERT INTO Clients (RefNo, Name) VALUES (1, 'Own client')");
            Exec(sms, "CREATE TABLE " + clientsTable + " (KH_CODE int, KH_NEV nvarchar(100), KH_CIM nvarchar(100), KH_VAROS nvarchar(50), KH_MEGJ nvarchar(255), KH_ADOSZAM nvarchar(50));" +
                "INSERT INTO " + clientsTable + " VALUES (7, 'Kovacs Kft', 'Fo utca 1', 'Pecs', 'cash only', 'HU111'), (9, 'Toth Bt', 'Rakoczi ut 2', 'Gyor', NULL, 'HU222')");
            return new[] { ws, new SqlConnectionStringBuilder(ws).InitialCatalog, new SqlConnectionStringBuilder(sms).InitialCatalog };
        }

        /// <summary>Fills the form's connection, ticks customers only, presses Import and waits for the log to end.</summary>
        static string[] Import(string wsDatabase, string smsDatabase, int port, SMSTurboImport form = null)
        {
            using (form = form ?? new SMSTurboImport())
            {
                form.Show();
                Control Find(string name) => form.Controls.Find(name, true).Single();
                Find("serverBox").Text = "127.0.0.1," + port;
                Find("passwordBox").Text = "x";
                Find("wsdatabaseBox").Text = wsDatabase;
                Find("smsdatabaseBox").Text = smsDatabase;
                ((CheckBox)Find("vehiclesBox")).Checked = ((CheckBox)Find("productsBox")).Checked = false;
                ((CheckBox)Find("customersBox")).Checked = true;
                ((Button)Find("importButton")).PerformClick();
                var log = (ListBox)Find("logBox");
                for (var until = DateTime.Now.AddSeconds(30); !Find("importButton").Enabled && DateTime.Now < until; )
                    Application.DoEvents();
                return log.Items.Cast<string>().ToArray();
            }
        }

        static string Clients(string cs)
        {
            using (var c = new SqlConnection(cs))
            using (var cmd = new SqlCommand("SELECT ID, RefNo, Name, Address1, PostOffice, Remarks, OrgNo FROM Clients ORDER BY ID", c))
            {
                c.Open();
                using (var r = cmd.ExecuteReader())
                    return string.Join("|", Enumerable.Range(0, int.MaxValue).TakeWhile(i => r.Read())
                        .Select(i => string.Join(":", Enumerable.Range(0, r.FieldCount).Select(f => Convert.ToString(r[f])))));
            }
        }

        // The source database's two clients replace the weighing database's, keeping their codes.
        [Fact]
        public void ImportReplacesTheClientsWithTheSourceDatabasesClients()
        {
            string[] db = Databases("KH");
            string[] log = Import(db[1], db[2], server.Port);

            Assert.Equal("[Info] Done.", log.Last());
            Assert.Equal("7:7:Kovacs Kft:Fo utca 1:Pecs:cash only:HU111|9:9:Toth Bt:Rakoczi ut 2:Gyor::HU222", Clients(db[0]));
        }

        // With integrated security the import connects to the weighing database too, not the login's default one
        // (the login itself needs Kerberos, which is not here, so only the connection the form builds is checked).
        [Fact]
        public void ImportWithIntegratedSecurityConnectsToTheWeighingDatabase()
        {
            string[] db = Databases("KH");
            var form = new SMSTurboImport();
            ((CheckBox)form.Controls.Find("integratedsecurityBox", true).Single()).Checked = true;
            Import(db[1], db[2], server.Port, form);

            var built = new SqlConnectionStringBuilder((string)typeof(SMSTurboImport).GetField("connectionString", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form));
            Assert.True(built.IntegratedSecurity);
            Assert.Equal(db[1], built.InitialCatalog);
            Assert.Equal(30, built.ConnectTimeout);
        }

        // A source database without the clients table fails the import: the log names the clients and the weighing
        // database keeps its own client, though the script deletes them before it reads the source.
        [Fact]
        public void AFailingImportLeavesTheClientsAsTheyWere()
        {
            string[] db = Databases("Customers");
            string[] log = Import(db[1], db[2], server.Port);

            Assert.Equal("[Error] Error while importing clients", log.Last());
            Assert.Equal("1:1:Own client::::", Clients(db[0]));
        }
    }
}
