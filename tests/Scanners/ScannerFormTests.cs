/*
 * Opens the scanner form for a supplier on a small database holding only the tables it touches,
 * with no scanner attached. It checks what the form shows and that a scan attempt stores nothing
 * in Media. A WinForms timer closes every other window that appears and records its caption, so
 * messages raised while the form opens or during the scan click do not block the test.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Scanners;
using Xunit;

namespace Tests.Scanners
{
    /// <summary>
    /// The collection shares the SQL Server fixture that creates the database used here.
    /// </summary>
    [Collection("SqlServer")]
    public class ScannerFormTests
    {
        readonly SqlServerFixture server;
        public ScannerFormTests(SqlServerFixture server) { this.server = server; }

        /// <summary>
        /// Audit columns added to every table; RecordDeleted defaults to 0.
        /// </summary>
        const string Record = "RecordCreated datetime NULL DEFAULT (getdate()), RecordEdited datetime NULL, RecordDeleted bit NOT NULL DEFAULT ((0))";

        // A register opens the scanner window for one of its records (the supplier editor passes
        // "Supplier"); the window lists that kind of record and tags the scan with it. Without a scanner
        // it says so, and a scan stores nothing.
        [Fact]
        public void OpenedForASupplier_TagsTheScanWithTheSeller_AndWithoutAScannerStoresNothing()
        {
            // Two clients, "Gravel AS" with Status 2 and "Buyer AS" with Status 1; only one of
            // them may end up in the entity list.
            string cs = server.NewDatabase("Scan");
            using (var c = new SqlConnection(cs))
            using (var cmd = new SqlCommand(
                "CREATE TABLE Clients (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(255) NULL, Status int NULL, " + Record + ");" +
                "CREATE TABLE AppSettings (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(255) NULL, Value nvarchar(max) NULL, " +
                "ValueEx nvarchar(max) NULL, Type nvarchar(50) NULL, CompanyID int NULL, DepartmentID int NULL, UserID int NULL, MachineID nvarchar(255) NULL, " +
                "Remarks nvarchar(255) NULL, " + Record + ");" +
                "CREATE TABLE Media (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Path nvarchar(255) NULL, " + Record + ");" +
                "CREATE TABLE Companies (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(255) NULL, " + Record + ");" +
                "CREATE TABLE Departments (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(255) NULL, " + Record + ");" +
                "CREATE TABLE Users (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(255) NULL, " + Record + ");" +
                "INSERT INTO Clients (Name, Status) VALUES ('Gravel AS', 2), ('Buyer AS', 1)", c))
            {
                c.Open();
                cmd.ExecuteNonQuery();
            }
            // Engine is static and must point at the new database before the form is constructed.
            Engine.ConnectionString = cs;

            var captions = new List<string>();
            // Started before Show and the click, because the windows they raise may wait for their
            // user, and only this timer ticking on the UI thread closes them.
            using (var answer = new Timer { Interval = 50 })
            using (var form = new ScannerForm("Supplier", "Gravel AS"))
            {
                // Each message the window shows is read and closed, as its user would.
                answer.Tick += (s, e) =>
                {
                    // Copied with ToList first, since closing a form changes Application.OpenForms
                    // while it is enumerated; the scanner form itself stays open.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                    {
                        captions.Add(box.Text);
                        box.Close();
                    }
                };
                answer.Start();
                form.Show();

                // For "Supplier" the tag type reads "Seller", and the entity list holds only the
                // record named in the constructor.
                Assert.Equal("Seller", form.Controls.Find("cbTagType", true)[0].Text);
                ComboBox entity = (ComboBox)form.Controls.Find("cbTagEntity", true)[0];
                Assert.Equal("Gravel AS", entity.Text);
                Assert.Equal(1, entity.Items.Count);

                ((ComboBox)form.Controls.Find("cbScanDocumentType", true)[0]).SelectedIndex = 0;
                ((Button)form.Controls.Find("button1", true)[0]).PerformClick();
            }

            // The timer filled the caption list: "Scanner Error" was shown and no Media row was
            // written.
            Assert.Contains("Scanner Error", captions);
            Assert.Equal("0", Engine.ExtecuteSQLReturnResult("SELECT COUNT(*) FROM Media"));
        }
    }
}
