using System;
using System.Data.SqlClient;
using System.IO;
using TelreTia.Common.Exporter;
using Xunit;

namespace Tests.Exporter
{
    /// <summary>Transaction export of orders read from the SQL Server stand-in, through 024's own classes.</summary>
    [Collection("SqlServer")]
    public class TransactionExportDbTests
    {
        readonly SqlServerFixture server;
        public TransactionExportDbTests(SqlServerFixture server) { this.server = server; }

        // The columns of ViewNewOrderSum the shipped format and the export's selection read; the view
        // stands on one Orders table so that marking orders exported shows in it.
        const string Schema =
            "CREATE TABLE Orders (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, DepartmentID int NOT NULL, DepRunningNo int NULL, Status int NOT NULL, " +
            "Payment bit NOT NULL, S2_DateTime datetime NULL, ClientRef int NULL, ProductRef int NULL, BaseSum decimal(18, 2) NULL, " +
            "CalcFormulaID int NULL, ExportedID int NULL, TempExportedID int NULL, CreditFromId int NULL)\n" +
            "CREATE TABLE ExportedData (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, ToID int NULL, Logged datetime NULL, FromDate datetime NULL, " +
            "ToDate datetime NULL, UndoneAt datetime NULL)";

        const string View =
            "CREATE VIEW ViewNewOrderSum AS SELECT ID AS OrderNo, DepartmentID, DepRunningNo, Status, Payment, S2_DateTime, ClientRef, ProductRef, " +
            "BaseSum, CalcFormulaID, ExportedID, TempExportedID, CreditFromId FROM Orders";

        const string Rows =
            "INSERT INTO Orders (DepartmentID, DepRunningNo, Status, Payment, S2_DateTime, ClientRef, ProductRef, BaseSum) VALUES " +
            "(3, 11, 2, 0, '2026-05-02 08:30:00', 10, 100, 12.5), " +   // finished, on credit: exported
            "(3, 12, 2, 1, '2026-05-02 09:00:00', 10, 100, 7), " +      // paid cash: left out
            "(3, 13, 1, 0, '2026-05-02 09:30:00', 10, 100, 7), " +      // not finished: left out
            "(4, 14, 2, 0, '2026-05-02 10:00:00', 10, 100, 7), " +      // other department: left out
            "(3, 15, 2, 0, '2026-05-02 11:45:00', 20, 200, 1234)";      // exported

        static object Scalar(SqlConnection c, string sql)
        {
            using (var cmd = new SqlCommand(sql, c)) return cmd.ExecuteScalar();
        }

        // Job 35 (order list "export", and the export dialog): the finished credit orders of the
        // department go to the file in the shipped "Orders" format, and are marked exported.
        [Fact]
        public void Export_WritesTheDepartmentsFinishedCreditOrders_AndMarksThemExported()
        {
            string cs = server.NewDatabase("Export");
            using (var c = new SqlConnection(cs))
            {
                c.Open();
                Scalar(c, Schema);
                Scalar(c, View);
                Scalar(c, Rows);
            }

            string file = Path.GetTempFileName();
            try
            {
                var te = new TransactionExporter();
                te.ConnectionString = cs;
                te.GetFormats(AppDomain.CurrentDomain.BaseDirectory + "\\Export\\Formats\\Transaction",
                              Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Export", "Formats", "Transaction", "Orders.xml"));
                te.DptNo = 3;
                te.Date2 = new DateTime(2026, 5, 2);
                te.Export("Orders", file);

                Assert.Equal(new[] { "1;11;2026-05-02 08:30;10;100;12.50", "5;15;2026-05-02 11:45;20;200;1234.00" }, File.ReadAllLines(file));
                Assert.Equal(2, te.RecordsAffected);

                using (var c = new SqlConnection(cs))
                {
                    c.Open();
                    object exportID = Scalar(c, "SELECT MAX(ID) FROM ExportedData");
                    Assert.Equal(1, Convert.ToInt32(exportID));
                    Assert.Equal(2, Convert.ToInt32(Scalar(c, "SELECT COUNT(*) FROM Orders WHERE ExportedID = 1")));
                    Assert.Equal(3, Convert.ToInt32(Scalar(c, "SELECT COUNT(*) FROM Orders WHERE ExportedID IS NULL")));
                }

                // Exported orders are not exported again.
                te.Export("Orders", file);
                Assert.Equal(0, te.RecordsAffected);
                Assert.Empty(File.ReadAllLines(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
