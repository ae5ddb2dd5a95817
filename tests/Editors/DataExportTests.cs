/*
 * Tests drive the data export window against a database made from the shipped schema. Each test
 * first puts settings or orders in with SQL. It then logs in, which sets the static current
 * company, department, application and user, and opens the window. Dispose clears that static
 * state after every test. Message boxes would block the test thread, so a WinForms timer closes
 * every other open form every 50 ms and notes its caption. The timer ticks inside the box's own
 * message loop, so closing a box lets the blocked call return.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors;
using Tests.Database;
using Xunit;

namespace Tests.Editors
{
    /// <summary>Actions > Administration > Data export (the Editors' DataExportUSA) on a database made from the shipped schema.</summary>
    [Collection("SqlServer")]
    public class DataExportTests : IDisposable
    {
        readonly SqlServerFixture server;
        public DataExportTests(SqlServerFixture server) { this.server = server; }

        /// <summary>
        /// xUnit calls this after each test, so the next test does not start with this one's user,
        /// department or settings.
        /// </summary>
        public void Dispose()
        {
            BOLibrary.CurrentDepartment = null;
            BOLibrary.CurrentCompany = null;
            BOLibrary.AppSettings = null;
            EDLibrary.CurrentApplication = default(TelreTiaApplications);
            EDLibrary.CurrentUser = null;
        }

        private void OpenShippedDatabase()
        {
            Engine.ConnectionString = SchemaTests.ShippedDatabase(server);
            LogIn();
        }

        /// <summary>The first start's company, department and user current in the weighing system.</summary>
        static void LogIn()
        {
            // Cleared so no settings from an earlier database are still in place.
            BOLibrary.AppSettings = null;
            BOLibrary.CurrentCompany = new Company();
            BOLibrary.CurrentCompany.Read(1);
            BOLibrary.CurrentDepartment = new Department();
            BOLibrary.CurrentDepartment.Read(1);
            EDLibrary.CurrentApplication = TelreTiaApplications.WeighingSystem;
            EDLibrary.CurrentUser = new User();
            EDLibrary.CurrentUser.Read(1);
        }

        // Export with no ticket selected (nothing left to export) tells so and leaves the window open.
        [Fact]
        public void ExportWithNothingSelected_SaysNoTicketsToExport()
        {
            OpenShippedDatabase();

            var captions = new List<string>();
            // A WinForms timer ticks only while messages are pumped, here inside each modal box.
            using (var answer = new Timer { Interval = 50 })
            using (var form = new DataExportUSA())
            {
                answer.Tick += (s, e) =>
                {
                    // ToList copies the open forms first, because Close changes
                    // Application.OpenForms during the loop.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                    {
                        captions.Add(box.Text);
                        box.Close();
                    }
                };
                answer.Start();
                form.Show();
                ComboBox format = (ComboBox)form.Controls.Find("ddlFormat", true)[0];
                // FindStringExact gives -1 when the text is missing, which would leave nothing
                // selected.
                format.SelectedIndex = format.FindStringExact("Caselle");

                ((Button)form.Controls.Find("btnExport", true)[0]).PerformClick();
                Assert.True(form.Visible);
            }

            // Exactly one box, captioned "Export", must have been shown.
            Assert.Equal(new[] { "Export" }, captions);
        }

        // The Auto Data Direct password typed in the window is kept encrypted in the settings and shown again as typed.
        [Fact]
        public void AutoDataDirectPassword_IsStoredEncryptedAndShownAgain()
        {
            OpenShippedDatabase();
            using (var form = new DataExportUSA())
            {
                form.Show();
                ComboBox format = (ComboBox)form.Controls.Find("ddlFormat", true)[0];
                TextBox password = (TextBox)form.Controls.Find("passwordADD", true)[0];
                format.SelectedIndex = format.FindStringExact("Auto Data Direct");
                password.Text = "s3cret";
                // The stored setting read back must differ from the typed text.
                Assert.NotEqual("s3cret", Engine.GetMax("AppSettings", "Value", "Name = 'add123password'"));

                // Switching to another format and back reloads the password box from the stored
                // setting.
                format.SelectedIndex = format.FindStringExact("Caselle");
                format.SelectedIndex = format.FindStringExact("Auto Data Direct");
                Assert.Equal("s3cret", password.Text);
            }
        }

        // The department's export type picks its own format; a law export type set beside it wins.
        [Fact]
        public void DepartmentExportType_PicksItsOwnFormat()
        {
            Engine.ConnectionString = SchemaTests.ShippedDatabase(server);
            Setting("ExportType", ExportTypes.FINDER);
            Assert.Equal("FINDER Daily Upload", FormatPicked());
            Setting("LawExportType", ExportTypes.OhioDPS);
            // With LawExportType set beside ExportType, the law type wins.
            Assert.Equal("Ohio DPS", FormatPicked());
        }

        // The daily JSO run over twelve of today's tickets whose export marks none (no seller is exportable)
        // tries them once in a batch and once all together, then ends.
        [Fact]
        public void DailyRun_WhoseExportMarksNoTicket_Ends()
        {
            Engine.ConnectionString = SchemaTests.ShippedDatabase(server);
            Setting("ExportType", ExportTypes.JsoDaily);
            // A unique temp folder serves as the export path and is deleted once the run ends.
            string folder = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "jso-" + Guid.NewGuid().ToString("N").Substring(0, 8))).FullName;
            var path = new SqlCommand("INSERT INTO AppSettings (Name, Value, DepartmentID, RecordDeleted) VALUES ('LawExportPath', @v, 1, 0)");
            path.Parameters.AddWithValue("@v", folder);
            Engine.ExecuteCommand(path);
            for (int i = 0; i < 12; i++)
                Engine.ExecuteCommand(new SqlCommand("INSERT INTO Orders (DepartmentID, Status, RecordDeleted, S2_DateTime) VALUES (1, 2, 0, GETDATE())"));
            // Logging in comes after the inserts so the run sees the new settings.
            LogIn();

            int exports = 0;
            using (var answer = new Timer { Interval = 50 })
            using (var form = new DataExportUSA())
            {
                answer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                    {
                        // Counts "Data export" boxes; on a sixth, all orders are marked deleted so
                        // a run that kept repeating would end, while the assertion expects only 2.
                        if (box.Text == "Data export" && ++exports == 6)
                            Engine.ExecuteCommand(new SqlCommand("UPDATE Orders SET RecordDeleted = 1"));
                        box.Close();
                    }
                };
                answer.Start();
                // Runs on the test thread, and the timer closes each box it shows.
                form.AutoExportDaily();
            }
            System.IO.Directory.Delete(folder, true);

            Assert.Equal(2, exports);
        }

        /// <summary>
        /// Saves an export type for department 1 as its integer value.
        /// </summary>
        static void Setting(string name, ExportTypes value)
        {
            var cmd = new SqlCommand("INSERT INTO AppSettings (Name, Value, DepartmentID, RecordDeleted) VALUES (@n, @v, 1, 0)");
            cmd.Parameters.AddWithValue("@n", name);
            cmd.Parameters.AddWithValue("@v", ((int)value).ToString());
            Engine.ExecuteCommand(cmd);
        }

        static string FormatPicked()
        {
            // Logs in again before each window so the newly inserted settings are read.
            LogIn();
            using (var form = new DataExportUSA())
            {
                form.Show();
                return ((ComboBox)form.Controls.Find("ddlFormat", true)[0]).Text;
            }
        }
    }
}
