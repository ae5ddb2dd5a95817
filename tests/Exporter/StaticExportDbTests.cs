/*
 * Exports master-data clients to a file with StaticExporter, using the KUNDER format loaded from
 * the output folder. The test builds a Clients table with four rows that differ by company, backup
 * time and deleted flag. It expects only the one new, undeleted client of company 1 to be written.
 * A second export must find nothing, so the first run changes what counts as changed since the
 * last backup.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using TelreTia.Common.Exporter;
using Xunit;

namespace Tests.Exporter
{
    /// <summary>Master-data export (StaticExporter) from the SQL Server stand-in.</summary>
    [Collection("SqlServer")]
    public class StaticExportDbTests
    {
        readonly SqlServerFixture server;
        public StaticExportDbTests(SqlServerFixture server) { this.server = server; }

        /// <summary>
        /// ExecuteScalar also runs DDL and INSERT statements; the return value is ignored at those
        /// calls.
        /// </summary>
        static object Scalar(SqlConnection c, string sql)
        {
            using (var cmd = new SqlCommand(sql, c)) return cmd.ExecuteScalar();
        }

        // The export dialog's "new/updated clients": the company's clients edited since their last
        // backup go to the file in the shipped KUNDER format; a second run finds nothing new.
        [Fact]
        public void Export_WritesTheCompanysClientsChangedSinceLastBackup_Once()
        {
            string cs = server.NewDatabase("Static");
            using (var c = new SqlConnection(cs))
            {
                c.Open();
                Scalar(c, "CREATE TABLE Clients (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, CompanyID int NOT NULL, RefNo int NULL, Name nvarchar(50) NULL, " +
                          "Address1 nvarchar(255) NULL, Address2 nvarchar(255) NULL, PostOffice nvarchar(50) NULL, LastBackup datetime NULL, " +
                          "RecordEdited datetime NOT NULL, RecordDeleted bit NOT NULL)");
                // Only the first row qualifies. Row two was backed up after its last edit, row
                // three is deleted, and row four belongs to company 2.
                Scalar(c, "INSERT INTO Clients (CompanyID, RefNo, Name, Address1, Address2, PostOffice, LastBackup, RecordEdited, RecordDeleted) VALUES " +
                          "(1, 7, 'Hauler AS', 'Road 1', NULL, 'Town', NULL, '2026-01-01 10:00:00', 0), " +                    // new
                          "(1, 8, 'Old Client', 'Road 2', NULL, 'Town', '2026-02-01 10:00:00', '2026-01-01 10:00:00', 0), " + // backed up since
                          "(1, 9, 'Gone', 'Road 3', NULL, 'Town', NULL, '2026-01-01 10:00:00', 1), " +                         // deleted
                          "(2, 7, 'Other Company', 'Road 4', NULL, 'City', NULL, '2026-01-01 10:00:00', 0)");
            }

            string file = Path.GetTempFileName();
            try
            {
                var se = new StaticExporter();
                se.ConnectionString = cs;
                se.GetFormats(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Export", "Formats", "Static"));
                // The third argument, 1, selects the company whose clients are exported, matching
                // CompanyID.
                se.Export("KUNDER", file, 1);

                // Fields are joined by semicolons in the order RefNo, Name, Address1, Address2,
                // PostOffice. The NULL Address2 becomes an empty field, which gives ";;".
                Assert.Equal(new[] { "7;Hauler AS;Road 1;;Town" }, File.ReadAllLines(file));
                Assert.Equal(1, se.RecordsAffected);

                se.Export("KUNDER", file, 1);
                // Zero records on the repeat run shows the first export changed the data, so the
                // row no longer qualifies.
                Assert.Equal(0, se.RecordsAffected);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
