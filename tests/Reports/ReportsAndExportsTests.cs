using System;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.UIControls;
using Tests.Database;
using Xunit;

namespace Tests.Reports
{
    /// <summary>
    /// Reports (the Editors' ReportsViewer with the templates WeighingSystem ships) and the data export's files (RemoteOrders), on a database made
    /// from the shipped schema holding two finished tickets of two customers and two products.
    /// </summary>
    [Collection("SqlServer")]
    public class ReportsAndExportsTests : IDisposable
    {
        readonly string m_Folder = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));
        readonly Department m_Department;

        public ReportsAndExportsTests(SqlServerFixture server)
        {
            Directory.CreateDirectory(m_Folder);
            Engine.ConnectionString = SchemaTests.ShippedDatabase(server);
            BOLibrary.AppSettings = null;
            var user = new User();
            user.Read(1);
            EDLibrary.CurrentUser = user;
            AppLibrary.LoadSettings();
            m_Department = BOLibrary.CurrentDepartment;
            Ticket("Hill Contractors", 501, "Gravel 8-16", 101, 38650, 12400);
            Ticket("Lake Builders", 502, "Sand 0-4", 102, 29100, 11050);
        }

        public void Dispose()
        {
            EDLibrary.CurrentUser = null;
            BOLibrary.CurrentDepartment = null;
            BOLibrary.CurrentCompany = null;
            BOLibrary.AppSettings = null;
            Directory.Delete(m_Folder, true);
        }

        void Ticket(string client, int clientRef, string product, int productRef, decimal s1, decimal s2)
        {
            var c = new Client { Name = client, RefNo = clientRef };
            c["Exportable"].Value = true;
            c.Write();
            var p = new Product { Name = product, RefNo = productRef };
            p["Exportable"].Value = true;
            p.Write();
            var order = new Order { Department = m_Department, Client = c, Status = OrderStatuses.Closed };
            var line = new OrderLine { Order = order };
            order.Lines.AddLine(line);
            line.Product = p;
            line.WheighingNo = 1;
            line.S1_Weight = s1;
            line.S2_Weight = s2;
            line.S1_Datetime = order.S1_Datetime = DateTime.Today.AddHours(7);
            line.S2_Datetime = order.S2_Datetime = order.Finish_DateTime = DateTime.Today.AddHours(8);
            line.BaseAmount = (s1 - s2) / 1000m * 12.5m;
            Assert.True(order.Write());
        }

        // Puts the tickets' lines a day back, at unit prices 10 and 20.
        void LinesOfYesterday()
        {
            using (var connection = new SqlConnection(Engine.ConnectionString))
            using (var command = new SqlCommand("UPDATE OrderLines SET S2_DateTime = @Yesterday, ProdUnitPrice = 10 * OrderID", connection))
            {
                command.Parameters.AddWithValue("@Yesterday", DateTime.Today.AddDays(-1).AddHours(8));
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        // A report template with the one data source and the variables given.
        static string Template(string source, string sql, params string[] variables)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><StiSerializer version=\"1.02\" type=\"Net\" application=\"StiReport\"><Dictionary>" +
                "<Databases><Connection><Name>Connection</Name><ConnectionString /></Connection></Databases>" +
                "<DataSources><" + source + "><Name>" + source + "</Name><NameInSource>Connection</NameInSource><SqlCommand>" + sql + "</SqlCommand></" + source + "></DataSources>" +
                "<Variables>" + string.Concat(variables.Select(v => "<value>," + v + "," + v + ",,System.String,,False,False</value>")) + "</Variables>" +
                "</Dictionary><Pages><Page1><Alias>Page1</Alias></Page1></Pages></StiSerializer>";
        }

        static string PdfText(string pdf)
        {
            var reader = new iTextSharp.text.pdf.PdfReader(pdf);
            string text = string.Concat(Enumerable.Range(1, reader.NumberOfPages).Select(n => Encoding.GetEncoding(1252).GetString(reader.GetPageContent(n))));
            reader.Close();
            return text;
        }

        // Runs the given template as a weekly scheduled report up to tomorrow, with the viewer's own dates a week back and
        // the culture given, and returns the text of the PDF it exports.
        string Scheduled(string template, string culture)
        {
            Directory.CreateDirectory(Path.Combine(m_Folder, "Reports"));
            File.WriteAllText(Path.Combine(m_Folder, "Reports", "Scheduled.mrt"), template);
            string mediaPath = BOLibrary.MediaPath;
            TelreTiaApplications application = EDLibrary.CurrentApplication;
            CultureInfo current = Thread.CurrentThread.CurrentCulture;
            BOLibrary.MediaPath = m_Folder;
            int contact = new Random().Next(100000, 999999);
            var main = new Form();
            EDLibrary.MainDockManager = new DockManager { Dock = DockStyle.Fill };
            main.Controls.Add(EDLibrary.MainDockManager);
            main.Show();
            try
            {
                var viewer = new ReportsViewer();
                viewer.Show();
                viewer.DateFromDataExport = DateTime.Today.AddDays(-8);
                viewer.DateToFromDataExport = DateTime.Today.AddDays(-7);
                EDLibrary.CurrentApplication = TelreTiaApplications.WeighingSystem;
                Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
                // The mailing step, after the PDF is written, reads the entry assembly, which the test host lacks.
                Assert.IsType<NullReferenceException>(Xunit.Record.Exception(() => viewer.AutoRunReport("Scheduled.mrt", null, null, null, string.Empty, contact, 1, DateTime.Today.AddDays(1))));
                viewer.Close();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = current;
                main.Close();
                EDLibrary.MainDockManager = null;
                EDLibrary.CurrentApplication = application;
                BOLibrary.MediaPath = mediaPath;
            }
            string pdf = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports", "ScheduledReports"), "Scheduled.mrt_*_" + contact + ".pdf").Single();
            string text = PdfText(pdf);
            File.Delete(pdf);
            return text;
        }

        // A shipped weighings list, exported to PDF for the tickets as the PDF export window asks for it, holds the
        // report's name, the dates the viewer set and both tickets' customer and product.
        [Fact]
        public void WeighingsListOfTheTicketsIsExportedAsPdfWithTheirValues()
        {
            var main = new Form();
            EDLibrary.MainDockManager = new DockManager { Dock = DockStyle.Fill };
            main.Controls.Add(EDLibrary.MainDockManager);
            main.Show();
            var orders = new GenericCollection("Orders") { Criteria = "RecordDeleted = 0" };
            orders.ReadCollection();
            string pdf = Path.Combine(m_Folder, "Weighings.pdf");
            try
            {
                var viewer = new ReportsViewer();
                viewer.Show();
                viewer.ExportOrdersToPDF("WeighingsList_Weighings.mrt", pdf, orders, m_Department);
                viewer.Close();
            }
            finally
            {
                main.Close();
                EDLibrary.MainDockManager = null;
            }

            var reader = new iTextSharp.text.pdf.PdfReader(pdf);
            string text = string.Concat(Enumerable.Range(1, reader.NumberOfPages).Select(n => Encoding.GetEncoding(1252).GetString(reader.GetPageContent(n))));
            Assert.Contains("(WeighingsList_Weighings)", text);
            Assert.Contains("StartDate: 01/01/2000 00:00:00", text);
            foreach (string value in new[] { "ClientName=Hill", "ClientName=Lake", "ProductName=Gravel", "ProductName=Sand" })
                Assert.Contains(value, text);
        }

        // A scheduled run of a weighings list whose file name holds "inventory" fetches the day's tickets through
        // the OrdersDetails call it builds, and exports them to the PDF it mails.
        [Fact]
        public void ScheduledInventoryReportExportsTheTicketsOfTheDay()
        {
            Directory.CreateDirectory(Path.Combine(m_Folder, "Reports"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports", "WeighingsList_Weighings.mrt"), Path.Combine(m_Folder, "Reports", "Inventory.mrt"));
            string mediaPath = BOLibrary.MediaPath;
            TelreTiaApplications application = EDLibrary.CurrentApplication;
            BOLibrary.MediaPath = m_Folder;
            int contact = new Random().Next(100000, 999999);
            var main = new Form();
            EDLibrary.MainDockManager = new DockManager { Dock = DockStyle.Fill };
            main.Controls.Add(EDLibrary.MainDockManager);
            main.Show();
            try
            {
                var viewer = new ReportsViewer();
                viewer.Show();
                EDLibrary.CurrentApplication = TelreTiaApplications.WeighingSystem;
                // The mailing step, after the PDF is written, reads the entry assembly, which the test host lacks.
                Assert.IsType<NullReferenceException>(Xunit.Record.Exception(() => viewer.AutoRunReport("Inventory.mrt", null, null, null, string.Empty, contact, 0, DateTime.Today.AddDays(1))));
                viewer.Close();
            }
            finally
            {
                main.Close();
                EDLibrary.MainDockManager = null;
                EDLibrary.CurrentApplication = application;
                BOLibrary.MediaPath = mediaPath;
            }

            string pdf = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports", "ScheduledReports"), "Inventory.mrt_*_" + contact + ".pdf").Single();
            var reader = new iTextSharp.text.pdf.PdfReader(pdf);
            string text = string.Concat(Enumerable.Range(1, reader.NumberOfPages).Select(n => Encoding.GetEncoding(1252).GetString(reader.GetPageContent(n))));
            reader.Close();
            File.Delete(pdf);
            foreach (string value in new[] { "ClientName=Hill", "ClientName=Lake" })
                Assert.Contains(value, text);
        }

        // A weighings list asking for the average product price and the inventory, run where dates are written in the
        // Thai calendar, shows the mean unit price of the period's ticket lines and gives each product the average price
        // of its last 30 days' lines.
        [Fact]
        public void WeighingsListShowsTheAverageUnitPriceAndTheInventorysAveragePrices()
        {
            LinesOfYesterday();
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports", "AveragePrices.mrt");
            File.WriteAllText(template, Template("DataSource1", "EXEC OrdersDetails", "AverageProductPrice", "INVENTORY"));
            CultureInfo current = Thread.CurrentThread.CurrentCulture;
            var main = new Form();
            EDLibrary.MainDockManager = new DockManager { Dock = DockStyle.Fill };
            main.Controls.Add(EDLibrary.MainDockManager);
            main.Show();
            var orders = new GenericCollection("Orders") { Criteria = "RecordDeleted = 0" };
            orders.ReadCollection();
            string pdf = Path.Combine(m_Folder, "AveragePrices.pdf");
            try
            {
                var viewer = new ReportsViewer();
                viewer.Show();
                Thread.CurrentThread.CurrentCulture = new CultureInfo("th-TH");
                viewer.ExportOrdersToPDF("AveragePrices.mrt", pdf, orders, m_Department);
                viewer.Close();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = current;
                main.Close();
                EDLibrary.MainDockManager = null;
                File.Delete(template);
            }

            Assert.Contains("AverageProductPrice: 15", PdfText(pdf));
            Assert.Equal(0.0125m, DBAccess.GetSum("Products", "AveragePrice", "RefNo = 101"));
        }

        // A scheduled report whose data source is a procedure taking the end date gets the end of the scheduled period,
        // not the viewer's own end date, and its average product price is the mean unit price of the period's lines.
        [Fact]
        public void ScheduledProcedureReportRunsToTheScheduledEndDate()
        {
            LinesOfYesterday();
            using (var connection = new SqlConnection(Engine.ConnectionString))
            using (var command = new SqlCommand("CREATE PROCEDURE LinesUntil @EndDate datetime AS SELECT ProductName FROM OrderLines WHERE S2_DateTime < @EndDate", connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }

            string text = Scheduled(Template("DataSourceSP", "EXEC LinesUntil @EndDate", "AverageProductPrice"), "en-US");

            Assert.Contains("ProductName=Gravel", text);
            Assert.Contains("AverageProductPrice: 15", text);
        }

        // A scheduled inventory report, run where dates are written in the Thai calendar, gives each product the average
        // price of its last 30 days' lines.
        [Fact]
        public void ScheduledInventoryGivesTheProductsTheAveragePriceOfTheirLines()
        {
            LinesOfYesterday();

            Scheduled(Template("DataSource1", "EXEC OrdersDetails", "INVENTORY"), "th-TH");

            Assert.Equal(0.0125m, DBAccess.GetSum("Products", "AveragePrice", "RefNo = 101"));
        }

        // Data export in the Caselle format: one comma-separated line per order line, with the ticket number and
        // date, the customer's and the product's number and name, and the amount.
        [Fact]
        public void CaselleExportWritesALinePerOrderLine()
        {
            var setting = DBAccess.GetAppSetting("InterfacePath", string.Empty, null, m_Department, null);
            setting.Value = m_Folder;
            setting.Write();

            var caselle = new RemoteOrderCaselle(m_Department, false);
            Assert.Equal(2, caselle.ExportTransactionsWithIDs(m_Department, DateTime.Today, DateTime.Today.AddDays(1), 0, "1,2", 1));

            string date = DateTime.Today.ToString("MM/dd/yyyy");
            Assert.Equal(new[] { "1," + date + ",501,Hill Contractors,101,Gravel 8-16,328.13,", "2," + date + ",502,Lake Builders,102,Sand 0-4,225.63," },
                File.ReadAllLines(Directory.GetFiles(m_Folder, "Caselle_*.txt").Single()));
        }

        // Data export in the Foundations format: a customer's two tickets without a project, of different products,
        // make one invoice header with both tickets' detail lines.
        [Fact]
        public void FoundationsExportWritesOneInvoiceForACustomersTicketsWithoutProject()
        {
            var setting = DBAccess.GetAppSetting("InterfacePath", string.Empty, null, m_Department, null);
            setting.Value = m_Folder;
            setting.Write();
            Order hill = new Order(), lake = new Order();
            hill.Read(1);
            lake.Read(2);
            var order = new Order { Department = m_Department, Client = hill.Client, Status = OrderStatuses.Closed };
            var line = new OrderLine { Order = order };
            order.Lines.AddLine(line);
            line.Product = lake.Lines[0].Product;
            line.WheighingNo = 1;
            line.S1_Weight = 30000;
            line.S2_Weight = 11000;
            line.S2_Datetime = order.S2_Datetime = order.Finish_DateTime = DateTime.Today.AddHours(9);
            Assert.True(order.Write());

            var foundations = new RemoteOrderFoundations(m_Department, false);
            Assert.Equal(3, foundations.ExportTransactionsWithIDs(m_Department, DateTime.Today, DateTime.Today.AddDays(1), 0, "1,2,3", 1));

            Assert.Equal(new[] { "501", "502" }, File.ReadAllLines(Directory.GetFiles(m_Folder, "Foundations_InvoiceHeader_*.txt").Single()).Select(l => l.Split(',')[1]));
            Assert.Equal(3, File.ReadAllLines(Directory.GetFiles(m_Folder, "Foundations_InvoiceDetails_*.txt").Single()).Length);
        }

        // Data export in the Keystone accounting format: the two customers' tickets give one row each.
        [Fact]
        public void KeystoneAccountingExportWritesARowPerTicket()
        {
            var setting = DBAccess.GetAppSetting("InterfacePath", string.Empty, null, m_Department, null);
            setting.Value = m_Folder;
            setting.Write();

            var keystone = new RemoteOrderKeystoneAccounting(m_Department, false);
            Assert.Equal(2, keystone.ExportTransactionsWithIDs(m_Department, DateTime.Today, DateTime.Today.AddDays(1), 0, "1,2", 1));

            Assert.Equal(new[] { "Hill Contr", "Lake Build" },
                File.ReadAllLines(Directory.GetFiles(m_Folder, "Telretia_Tickets_*.csv").Single()).Select(l => l.Split(',')[3]));
        }
    }
}
