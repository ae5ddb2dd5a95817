using System;
using System.Data.SqlClient;
using System.IO;
using TelreTia.Common.Exporter;
using Xunit;

namespace Tests.Exporter
{
    /// <summary>Transaction export of orders read from the SQL Server stand-in, through the Exporter's own classes.</summary>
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
            "CalcFormulaID int NULL, ExportedID int NULL, TempExportedID int NULL, CreditFromId int NULL, ClientName nvarchar(50) NULL)\n" +
            "CREATE TABLE ExportedData (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, ToID int NULL, Logged datetime NULL, FromDate datetime NULL, " +
            "ToDate datetime NULL, UndoneAt datetime NULL)";

        const string View =
            "CREATE VIEW ViewNewOrderSum AS SELECT ID AS OrderNo, DepartmentID, DepRunningNo, Status, Payment, S2_DateTime, ClientRef, ProductRef, " +
            "BaseSum, CalcFormulaID, ExportedID, TempExportedID, CreditFromId, ClientName FROM Orders";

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

        string NewDatabase(string rows)
        {
            string cs = server.NewDatabase("Export");
            using (var c = new SqlConnection(cs))
            {
                c.Open();
                Scalar(c, Schema);
                Scalar(c, View);
                Scalar(c, rows);
            }
            return cs;
        }

        // The order list's "export", and the export dialog: the finished credit orders of the
        // department go to the file in the shipped "Orders" format, and are marked exported.
        [Fact]
        public void Export_WritesTheDepartmentsFinishedCreditOrders_AndMarksThemExported()
        {
            string cs = NewDatabase(Rows);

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

        // Each field is written in the shape its format gives it: the decimal mark and width of a
        // number (a minus sign takes a leading zero's place, null is zero), the length of a text,
        // a date's pattern and a logical's true/false texts.
        [Fact]
        public void Export_WritesEachFieldInTheShapeOfItsFormat()
        {
            string cs = NewDatabase(
                "INSERT INTO Orders (DepartmentID, DepRunningNo, Status, Payment, S2_DateTime, BaseSum, ClientName) VALUES " +
                "(3, 7, 2, 1, '2026-05-02 15:00:00', -5, 'ab'), (3, 42, 2, 0, '2026-05-02 14:05:09', 3.5, 'Weighbridge')");
            string folder = Path.Combine(Path.GetTempPath(), "ExpTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string format = Path.Combine(folder, "Shapes.xml");
            File.WriteAllText(format, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<!-- V2kExporter; Description: Shapes-->\n" +
                "<Format Grouped=\"gtNoGroup\" IncludeCash=\"True\" Exportable=\"False\">" +
                "<Field Name=\"BaseSum\" Type=\"ftNumeric\" Format=\"0,00\" PostSeparator=\";\" />" +
                "<Field Name=\"BaseSum\" Alias=\"Sum2\" Type=\"ftNumeric\" Format=\"000.00\" PostSeparator=\";\" />" +
                "<Field Name=\"CreditFromId\" Type=\"ftNumeric\" Format=\"0.00\" PostSeparator=\";\" />" +
                "<Field Name=\"DepRunningNo\" Type=\"ftNumeric\" Format=\"0\" Length=\"6\" Align=\"nfaLeadingZero\" PostSeparator=\";\" />" +
                "<Field Name=\"DepRunningNo\" Alias=\"No2\" Type=\"ftNumeric\" Format=\"0\" Length=\"6\" Align=\"nfaRight\" PostSeparator=\";\" />" +
                "<Field Name=\"ClientName\" Type=\"ftString\" Length=\"5\" PostSeparator=\";\" />" +
                "<Field Name=\"S2_DateTime\" Type=\"ftDate\" Format=\"dd.MM.yyyy HH:mm\" PostSeparator=\";\" />" +
                "<Field Name=\"Payment\" Type=\"ftLogical\" Format=\"J/N\" PostSeparator=\";\" />" +
                "<Field Name=\"Payment\" Alias=\"Paid2\" Type=\"ftLogical\" /></Format>");
            string file = Path.Combine(folder, "out.txt");
            try
            {
                var te = new TransactionExporter();
                te.ConnectionString = cs;
                te.GetFormats(folder, format);
                te.DptNo = 3;
                te.Export("Shapes", file);

                Assert.Equal(new[] { "-5,00;-05.00;0.00;000007;     7;ab   ;02.05.2026 15:00;J;1",
                                     "3,50;003.50;0.00;000042;    42;Weigh;02.05.2026 14:05;N;0" }, File.ReadAllLines(file));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        // Exports department 3's orders of the test rows in a format of the given grouping and fields.
        string[] ExportInFormat(string grouped, string fields)
        {
            string cs = NewDatabase(Rows);
            string folder = Path.Combine(Path.GetTempPath(), "ExpTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string format = Path.Combine(folder, "Grouped.xml");
            File.WriteAllText(format, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<!-- V2kExporter; Description: Grouped-->\n" +
                "<Format Grouped=\"" + grouped + "\" IncludeCash=\"False\" Exportable=\"False\">" + fields + "</Format>");
            string file = Path.Combine(folder, "out.txt");
            try
            {
                var te = new TransactionExporter();
                te.ConnectionString = cs;
                te.GetFormats(folder, format);
                te.DptNo = 3;
                te.Export("Grouped", file);
                return File.ReadAllLines(file);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        // An order file with one line per client and, below it, that client's orders numbered from 1.
        [Fact]
        public void Export_Ncc_NumbersTheOrderLinesUnderEachClient()
        {
            string[] lines = ExportInFormat("gtNCC",
                "<Field Name=\"ClientRef\" Type=\"ftNumeric\" Format=\"0\" KeyField=\"1\" />" +
                "<Field Name=\"{LINECOUNT1}\" Type=\"ftNumeric\" Format=\"0\" PostSeparator=\";\" NestLevel=\"1\" />" +
                "<Field Name=\"DepRunningNo\" Type=\"ftNumeric\" Format=\"0\" NestLevel=\"1\" />" +
                "<Field Name=\"OrderNo\" Length=\"-1\" NestLevel=\"1\" />");

            Assert.Equal(new[] { "1", "10", "1;11", "2;12", "20", "1;15", "SLUTT" }, lines);
        }

        // A line head (position 8888) repeated from the record before leaves out the field at
        // position 8889, from the second record on.
        [Fact]
        public void Export_Standard_ARepeatedLineHeadLeavesOutTheSecondLineField()
        {
            string[] lines = ExportInFormat("gtNoGroup",
                "<Field Name=\"DepartmentID\" Type=\"ftNumeric\" Format=\"0\" PostSeparator=\";\" Position=\"8888\" />" +
                "<Field Name=\"DepRunningNo\" Type=\"ftNumeric\" Format=\"0\" PostSeparator=\";\" Position=\"8889\" />");

            Assert.Equal(new[] { "3;11;", "3;;" }, lines);
        }

        // A placeholder this version does not know, here a short one, adds no text.
        [Fact]
        public void Export_GroupDetail_AShortUnknownPlaceholderAddsNoText()
        {
            string[] lines = ExportInFormat("gtGrpDet",
                "<Field Name=\"ClientRef\" Type=\"ftNumeric\" Format=\"0\" KeyField=\"1\" />" +
                "<Field Name=\"{CLIENT}\" Type=\"ftString\" />" +
                "<Field Name=\"DepRunningNo\" Type=\"ftNumeric\" Format=\"0\" NestLevel=\"1\" />" +
                "<Field Name=\"{ORDER}\" Type=\"ftString\" NestLevel=\"1\" />");

            Assert.Equal(new[] { "10", "11", "20", "15" }, lines);
        }
    }
}
