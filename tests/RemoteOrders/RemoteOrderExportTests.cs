/*
 * Runs the RemoteOrders exporters and order links against a fresh SQL Server database or the
 * shipped one, and checks the files, database stamps and HTTP requests they produce. Each test
 * builds clients, products and finished tickets through the business objects. It points an
 * exporter's WorkingPath, or the InterfacePath setting, at a temporary folder for that test, runs
 * an export or EndWeighing, then reads the written files or queries the database. Tests that call
 * a web service start a FakeRestServer on a free loopback port, store its address in the WSUrl
 * setting and afterwards inspect the requests it recorded. Engine.ConnectionString and the
 * BOLibrary current objects are static, so the constructor connects each test and Dispose clears
 * the current objects and the folder.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.RemoteOrders;
using Xunit;

namespace Tests.RemoteOrders
{
    /// <summary>
    /// A server on 127.0.0.1 that answers the given bodies in turn (as ContentType) and records each
    /// request's raw URL, Authorization header and body.
    /// </summary>
    internal sealed class FakeRestServer : IDisposable
    {
        /// <summary>
        /// Accepts requests only under BaseUrl; it is started in the constructor and closed by
        /// Dispose once the serving task has ended or timed out.
        /// </summary>
        private readonly HttpListener m_Listener = new HttpListener();
        /// <summary>
        /// Background loop that serves one request per answer passed to the constructor and then
        /// finishes; a request beyond that count is not read by this loop.
        /// </summary>
        private readonly Task m_Serve;

        public string BaseUrl { get; }
        /// <summary>
        /// Filled in request order. Urls is also the lock for all three lists, so readers should
        /// lock it while the serving task may still be adding entries.
        /// </summary>
        public readonly List<string> Urls = new List<string>();
        public readonly List<string> Authorizations = new List<string>();
        /// <summary>
        /// Each entry is the whole request body read as text, empty when nothing was sent.
        /// </summary>
        public readonly List<string> Bodies = new List<string>();
        /// <summary>
        /// Read as each reply is written, so a change made after construction still applies to
        /// replies not yet sent.
        /// </summary>
        public string ContentType = "application/json";

        public FakeRestServer(params string[] answers)
        {
            // Binding to port 0 lets the operating system pick a free loopback port; the probe is
            // stopped at once so the HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // HttpListener prefixes must end in a slash, and the listener then accepts any path
            // below it, such as BaseUrl + "htws".
            BaseUrl = "http://127.0.0.1:" + port + "/";
            m_Listener.Prefixes.Add(BaseUrl);
            m_Listener.Start();
            m_Serve = Task.Run(() =>
            {
                foreach (string answer in answers)
                {
                    // Blocks until the next request arrives; answers are handed out in the order
                    // they were passed.
                    HttpListenerContext ctx = m_Listener.GetContext();
                    lock (Urls)
                    {
                        Urls.Add(ctx.Request.RawUrl);
                        // Null when the request carries no Authorization header.
                        Authorizations.Add(ctx.Request.Headers["Authorization"]);
                        // The body is read in full before the reply is written.
                        Bodies.Add(new StreamReader(ctx.Request.InputStream).ReadToEnd());
                    }
                    byte[] body = Encoding.UTF8.GetBytes(answer);
                    ctx.Response.ContentType = ContentType;
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    // Closing the response completes it, so the client's read can finish.
                    ctx.Response.Close();
                }
            });
        }

        public void Dispose()
        {
            // Waits at most 5 seconds for the loop to serve all its answers; if fewer requests
            // came, closing the listener stops a loop still waiting in GetContext.
            m_Serve.Wait(5000);
            m_Listener.Close();
        }
    }

    /// <summary>
    /// Remote order integrations (RemoteOrders) against the SQL Server stand-in: the text export of a
    /// finished weighing (RemoteOrderDrareno), the undo of an export (RemoteOrderComputerEase) and
    /// the request building of the InforM3 REST link.
    /// </summary>
    [Collection("SqlServer")]
    public class RemoteOrderExportTests : IDisposable
    {
        /// <summary>
        /// Columns shared by every table: an identity key, a timestamp, created and edited times,
        /// and a soft-delete flag that defaults to 0.
        /// </summary>
        const string Common = "ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RecordVersion timestamp NULL, RecordCreated datetime NULL DEFAULT (getdate()), " +
            "RecordEdited datetime NULL, RecordDeleted bit NOT NULL DEFAULT ((0))";

        /// <summary>
        /// Schema created in each fresh database; the constructor puts "CREATE TABLE " in front of
        /// each entry.
        /// </summary>
        static readonly string[] Tables =
        {
            "Orders (" + Common + ", DFD bit NULL, DepartmentID int NULL, DepRunningNo int NULL, Status int NULL, ClientID int NULL, ProjectID int NULL, " +
                "S1_DateTime datetime NULL, S2_DateTime datetime NULL, Payment bit NULL, Direction bit NULL, ReferenceNo nvarchar(30) NULL, " +
                "Notes nvarchar(255) NULL, ExportedID int NULL, LawExportedID int NULL, UserID int NULL, VehicleRefNo int NULL, VehicleRegNo nvarchar(20) NULL, " +
                "ClientRefNo bigint NULL, ClientName nvarchar(100) NULL)",
            "OrderLines (" + Common + ", OrderID int NULL, ProductID int NULL, ProductName nvarchar(100) NULL, UnitID int NULL, WheighingNo int NULL, " +
                "TypeOfWeighing int NULL, S1_Weight decimal(18, 4) NULL, S2_Weight decimal(18, 4) NULL, S1_DateTime datetime NULL, S2_DateTime datetime NULL, " +
                "AdjustmentWeight decimal(18, 4) NULL DEFAULT ((0)), RejectedPercent decimal(18, 4) NULL, M3Stk decimal(18, 4) NULL, BaseAmount decimal(18, 4) NULL, " +
                "VATPercent decimal(18, 4) NULL)",
            "Departments (" + Common + ", Name nvarchar(50) NULL, LastRunningNo int NULL)",
            "Projects (" + Common + ", RefNo int NULL, Name nvarchar(100) NULL)",
            "Companies (" + Common + ", Name nvarchar(50) NULL)",
            "Users (" + Common + ", Name nvarchar(50) NULL)",
            "AppSettings (" + Common + ", Name nvarchar(100) NULL, Value nvarchar(255) NULL, Type int NULL, CompanyID int NULL, DepartmentID int NULL, " +
                "UserID int NULL, MachineID nvarchar(50) NULL, Remarks nvarchar(255) NULL, ValueEx ntext NULL)",
        };

        /// <summary>
        /// A unique folder for each test instance. It is created only by ShippedDepartment or by
        /// the code under test, so its absence shows that nothing was written.
        /// </summary>
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "remoteorders-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Written to the fresh database by the constructor with LastRunningNo 41.
        /// </summary>
        private readonly Department m_Department;
        private readonly SqlServerFixture m_Server;

        public RemoteOrderExportTests(SqlServerFixture server)
        {
            m_Server = server;
            // The connection string is static, so this switch affects every business object the
            // test uses afterwards.
            Engine.ConnectionString = server.NewDatabase("RemoteOrders");
            foreach (string table in Tables)
                Engine.ExecuteCommand(new SqlCommand("CREATE TABLE " + table));
            m_Department = new Department();
            m_Department.Name = "Quarry";
            // The Drareno line test expects its first field to be 42, one above this value.
            m_Department.LastRunningNo = 41;
            m_Department.Write();
        }

        public void Dispose()
        {
            if (Directory.Exists(m_Folder))
                Directory.Delete(m_Folder, true);
            // These current objects are static and are set by ShippedDepartment or by tests;
            // clearing them keeps one test's company, department, settings or unit from reaching
            // the next.
            BOLibrary.CurrentDepartment = null;
            BOLibrary.CurrentCompany = null;
            BOLibrary.AppSettings = null;
            BOLibrary.CurrentMU = null;
        }

        /// <summary>The shipped database, with the first start's company and department current.</summary>
        private Department ShippedDepartment()
        {
            // From here on, objects are read and written in the shipped database instead of the
            // fresh one.
            Engine.ConnectionString = Tests.Database.SchemaTests.ShippedDatabase(m_Server);
            BOLibrary.AppSettings = null;
            BOLibrary.CurrentCompany = new Company();
            // Record 1 of Companies and of Departments become the current company and department.
            BOLibrary.CurrentCompany.Read(1);
            BOLibrary.CurrentDepartment = new Department();
            BOLibrary.CurrentDepartment.Read(1);
            // Created here because the exporters in these tests write into it.
            Directory.CreateDirectory(m_Folder);
            return BOLibrary.CurrentDepartment;
        }

        private static Client NewClient(string name)
        {
            Client client = new Client();
            client.Name = name;
            // Fails the test at once if the write is refused.
            Assert.True(client.Write());
            return client;
        }

        private static Product NewProduct(string name, ProductCategory category)
        {
            Product product = new Product();
            product.Name = name;
            product.Category = category;
            product.QBIncomeAccount = "Sales";
            Assert.True(product.Write());
            return product;
        }

        /// <summary>A finished, unpaid ticket of one line: 26.25 t of the product for 100.00 plus 7 % VAT.</summary>
        private static Order Ticket(Department department, Client client, Client supplier, Product product)
        {
            Order order = new Order();
            order.Department = department;
            order.Status = OrderStatuses.CompletelyDone;
            order.Client = client;
            // A null supplier leaves the order's Supplier unset.
            if (supplier != null)
                order.Supplier = supplier;
            order.Payment = false;
            order.PaymentCard = false;
            order.PaymentCheck = false;
            OrderLine line = new OrderLine();
            line.Order = order;
            order.Lines.AddLine(line);
            line.WheighingNo = 1;
            line.Product = product;
            // The net weight is 38650 - 12400 = 26250, which later tests read back as 26250 or as
            // 13.125 tons.
            line.S1_Weight = 12400;
            line.S2_Weight = 38650;
            // At 7 % of 100.00, each ticket carries 7.00 of VAT.
            line.BaseAmount = 100m;
            line.VATPercent = 7m;
            Assert.True(order.Write());
            return order;
        }

        [Fact]
        public void QuickBooksExportOfASupplierTicketWithoutProjectWritesItsInvoice()
        {
            Department department = ShippedDepartment();
            Order order = Ticket(department, NewClient("Hill Contractors"), NewClient("Ridge Aggregates"), NewProduct("Gravel", ProductCategory.Item));

            RemoteOrderQuickBooksDrareLor export = new RemoteOrderQuickBooksDrareLor(department, false);
            export.WorkingPath = m_Folder;
            // The ID list is a comma-separated string of order IDs, and the return value is
            // compared with the number of orders in it.
            Assert.Equal(1, export.ExportTransactionsWithIDs(department, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), 0, order.ID.ToString(), 1));

            // Reads the first IIF file found in the folder.
            string[] lines = File.ReadAllLines(Directory.GetFiles(m_Folder, "*.IIF")[0]);
            // The file must hold exactly one line that starts with TRNS and a tab, and exactly one
            // ENDTRNS line.
            Assert.Single(lines, l => l.StartsWith("TRNS\t"));
            Assert.Single(lines, l => l == "ENDTRNS");
        }

        /// <summary>Gives the order an invoice of the given number.</summary>
        private static void Invoice(Order order, int number)
        {
            // The invoice record stores the number as text under the order's client, and the order
            // keeps it as an int; both writes must succeed.
            Invoices invoice = new Invoices();
            invoice.InvoiceNumber = number.ToString();
            invoice.ClientID = order.Client.ID;
            Assert.True(invoice.Write());
            order.InvoiceNumber = number;
            Assert.True(order.Write());
        }

        [Fact]
        public void QuickBooksDradeVelExportOfASupplierTicketOnAProjectWritesItsInvoice()
        {
            Department department = ShippedDepartment();
            Client client = NewClient("Hill Contractors");
            client.Fax2 = "Hill Contractors";
            Assert.True(client.Write());
            Order order = Ticket(department, client, NewClient("Ridge Aggregates"), NewProduct("Gravel", ProductCategory.Item));
            Project project = new Project();
            project.Name = "North Pit";
            project.Client = client;
            Assert.True(project.Write());
            // Assigned only in memory; Invoice writes the order again and so saves the project
            // along with the invoice number.
            order.Project = project;
            Invoice(order, 5001);

            RemoteOrderDradeVel export = new RemoteOrderDradeVel(department, false);
            export.WorkingPath = m_Folder;
            Assert.Equal(1, export.ExportTransactionsWithIDs(department, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), 0, order.ID.ToString(), 1));

            string[] lines = File.ReadAllLines(Directory.GetFiles(m_Folder, "*.IIF")[0]);
            Assert.Single(lines, l => l.StartsWith("TRNS\t"));
        }

        [Fact]
        public void SageValtaroExportWithAutoAssignedInvoiceNumbersStoresTheFirstAndLastInvoiceNumber()
        {
            Department department = ShippedDepartment();
            Product product = NewProduct("Gravel", ProductCategory.Item);
            Order first = Ticket(department, NewClient("Hill Contractors"), null, product);
            Order second = Ticket(department, NewClient("Ridge Aggregates"), null, product);
            Invoice(first, 5001);
            Invoice(second, 5002);
            // Written straight into AppSettings for the current department to turn on
            // AutoAssignInvoiceNumbers.
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO AppSettings (Name, Value, DepartmentID) VALUES ('AutoAssignInvoiceNumbers', 'True', " + department.ID + ")"));

            RemoteOrderSageValtaro export = new RemoteOrderSageValtaro(department, false);
            export.WorkingPath = m_Folder;
            Assert.Equal(2, export.ExportTransactionsWithIDs(department, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), 0, first.ID + "," + second.ID, 1));

            // ExportedData must hold 5001-5002, the first and last of the two invoice numbers,
            // joined by the query into one string.
            Assert.Equal("5001-5002", Engine.ExtecuteSQLReturnResult("SELECT CAST(FirstInvoiceNumber AS nvarchar) + '-' + CAST(LastInvoiceNumber AS nvarchar) FROM ExportedData"));
        }

        [Fact]
        public void QuickBooksFenviVioExportWithAutoAssignedInvoiceNumbersStoresTheFirstAndLastInvoiceNumber()
        {
            Department department = ShippedDepartment();
            Product product = NewProduct("Gravel", ProductCategory.Item);
            Order first = Ticket(department, NewClient("Hill Contractors"), null, product);
            Order second = Ticket(department, NewClient("Ridge Aggregates"), null, product);
            Invoice(first, 5001);
            Invoice(second, 5002);
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO AppSettings (Name, Value, DepartmentID) VALUES ('AutoAssignInvoiceNumbers', 'True', " + department.ID + ")"));
            // A second department setting, SalesTax with the value 'NO TAX', is also needed by
            // this export.
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO AppSettings (Name, Value, DepartmentID) VALUES ('SalesTax', 'NO TAX', " + department.ID + ")"));

            RemoteOrderQuickBooksFenviVio export = new RemoteOrderQuickBooksFenviVio(department, false);
            export.WorkingPath = m_Folder;
            // Only the stored invoice range is checked here, not the returned count.
            export.ExportTransactionsWithIDs(department, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), 0, first.ID + "," + second.ID, 1);

            Assert.Equal("5001-5002", Engine.ExtecuteSQLReturnResult("SELECT CAST(FirstInvoiceNumber AS nvarchar) + '-' + CAST(LastInvoiceNumber AS nvarchar) FROM ExportedData"));
        }

        [Fact]
        public void TranswideExportThatFailsOnAnOrderWithoutLinesLeavesNoTransactionOpen()
        {
            Department department = ShippedDepartment();
            // An order with a status and Custom1 but no lines, the case the export is expected to
            // throw on.
            Order order = new Order();
            order.Department = department;
            order.Status = OrderStatuses.CompletelyDone;
            order.Custom1 = "4711";
            Assert.True(order.Write());

            RemoteOrderTranswide export = new RemoteOrderTranswide(department, false);
            export.WorkingPath = m_Folder;
            Assert.ThrowsAny<Exception>(() => export.ExportTransactionsWithIDs(department, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), 0, order.ID.ToString(), 1));

            // After the exception, no database transaction may be left open on the shared Engine.
            Assert.False(Engine.TransactionInProgress);
        }

        [Fact]
        public void TranswideExportOfTwoOrdersCommitsItsRegistration()
        {
            Department department = ShippedDepartment();
            Product product = NewProduct("Gravel", ProductCategory.Item);
            Order first = Ticket(department, NewClient("Hill Contractors"), null, product);
            Order second = Ticket(department, NewClient("Ridge Aggregates"), null, product);
            // Each order gets its own Custom1 value, 4711 and 4712.
            first.Custom1 = "4711";
            second.Custom1 = "4712";
            Assert.True(first.Write());
            Assert.True(second.Write());

            RemoteOrderTranswide export = new RemoteOrderTranswide(department, false);
            export.WorkingPath = m_Folder;
            Assert.Equal(2, export.ExportTransactionsWithIDs(department, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), 0, first.ID + "," + second.ID, 1));

            // Once the export has finished, no transaction may still be in progress.
            Assert.False(Engine.TransactionInProgress);
        }

        private static string CreateWeightAnswer(string result)
        {
            // Wraps result in a SOAP envelope as the CreateWeightResult value; "OK" and an error
            // text are the two kinds of result used below.
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                "<CreateWeightResponse xmlns=\"http://www.transport-ws.example/transport/htws\"><CreateWeightResult>" + result +
                "</CreateWeightResult></CreateWeightResponse></soap:Body></soap:Envelope>";
        }

        [Fact]
        public void AxaptaV2WeighingSentAgainAfterARejectedLineSendsOnlyTheLinesNotYetAccepted()
        {
            Department department = ShippedDepartment();
            Product product = NewProduct("Gravel", ProductCategory.Item);
            Order order = Ticket(department, NewClient("Hill Contractors"), null, product);
            OrderLine second = new OrderLine();
            second.Order = order;
            order.Lines.AddLine(second);
            second.WheighingNo = 2;
            second.Product = product;
            second.S1_Weight = 10000;
            second.S2_Weight = 30000;
            // The order now has two lines, weighing numbers 1 and 2.
            Assert.True(order.Write());

            // Replies in order: line one accepted, line two refused, then two more accepted
            // answers. Only three are used, so Dispose waits up to its 5-second limit before
            // closing.
            FakeRestServer server = new FakeRestServer(CreateWeightAnswer("OK"), CreateWeightAnswer("error: line refused"), CreateWeightAnswer("OK"), CreateWeightAnswer("OK"));
            // Set before any request arrives, so every reply is sent as XML.
            server.ContentType = "text/xml; charset=utf-8";
            using (server)
            {
                // The service address is the fake server's BaseUrl followed by htws.
                Engine.ExecuteCommand(new SqlCommand("INSERT INTO AppSettings (Name, Value, DepartmentID) VALUES ('WSUrl', '" + server.BaseUrl + "htws', " + department.ID + ")"));
                RemoteOrderAxaptaInAxaptaOutV2 remoteOrder = new RemoteOrderAxaptaInAxaptaOutV2(department, false);
                // The refusal of the second line makes the first EndWeighing throw.
                Assert.ThrowsAny<Exception>(() => remoteOrder.EndWeighing(order));

                Order again = new Order();
                // Read back from the database, so the retry works from what was stored after the
                // first attempt.
                again.Read(order.ID);
                // The retry succeeds on the third reply; with two requests in the first call,
                // three bodies in total mean one request in the second.
                Assert.True(remoteOrder.EndWeighing(again));
                // The first line, accepted the first time, is not sent again.
                lock (server.Urls)
                    Assert.Equal(3, server.Bodies.Count);
            }
        }

        [Fact]
        public void SageSoftwareSalesRowQuotesAProductNameWithACommaAndKeepsItsColumns()
        {
            Department department = ShippedDepartment();
            // The product name contains a comma, so the CSV has to quote it.
            Order order = Ticket(department, NewClient("Hill Contractors"), null, NewProduct("Gravel, washed", ProductCategory.Item));

            RemoteOrderSageSoftware export = new RemoteOrderSageSoftware(department, false);
            export.WorkingPath = m_Folder;
            Assert.Equal(1, export.ExportTransactionsWithIDs(department, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), 0, order.ID.ToString(), 1));

            // Header, tax row, sales row; the quoted name counts as one of the header's 23 columns.
            string[] lines = File.ReadAllLines(Directory.GetFiles(m_Folder, "SALES_*.csv")[0]);
            Assert.Equal(3, lines.Length);
            // Replacing the quoted name with a token that has no comma lets a plain Split count
            // columns the same way as for the header.
            string[] fields = lines[2].Replace("\"Gravel, washed\"", "Gravel").Split(',');
            Assert.Equal(lines[0].Split(',').Length, fields.Length);
            // Index 17, the 18th column, holds the product name.
            Assert.Equal("Gravel", fields[17]);
        }

        [Fact]
        public void SageSoftwareCustomerInvoiceOfBelnevioWritesTheOrderTextUnderInvoiceNote()
        {
            Department department = ShippedDepartment();
            // The current company is renamed and saved before the export runs.
            BOLibrary.CurrentCompany.Name = "Belnevio";
            Assert.True(BOLibrary.CurrentCompany.Write());
            Client client = NewClient("Hill Contractors");
            Order order = Ticket(department, client, null, NewProduct("Gravel", ProductCategory.Item));
            Project project = new Project();
            project.Name = "North Pit";
            project.Client = client;
            // The order text contains a comma, so it must be quoted in the CSV.
            project.OrderTxt = "PO 77, phase 2";
            Assert.True(project.Write());
            order.Project = project;
            Assert.True(order.Write());

            RemoteOrderSageSoftwareCustomerInvoice export = new RemoteOrderSageSoftwareCustomerInvoice(department, false);
            export.WorkingPath = m_Folder;
            Assert.Equal(1, export.ExportTransactionsWithIDs(department, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), 0, order.ID.ToString(), 1));

            // Header, tax row, sales row: the quoted order text under Invoice Note, Sales Tax ID
            // empty, and the header's columns.
            string[] lines = File.ReadAllLines(Directory.GetFiles(m_Folder, "SALES_*.csv")[0]);
            string[] header = lines[0].Split(',');
            // Column index of Invoice Note in the header; both data rows are checked at that
            // position and at the one before it.
            int note = Array.IndexOf(header, "Invoice Note");
            foreach (string row in new[] { lines[1], lines[2] })
            {
                string[] fields = row.Replace("\"PO 77, phase 2\"", "PO 77").Split(',');
                Assert.Equal(header.Length, fields.Length);
                Assert.Equal("PO 77", fields[note]);
                Assert.Equal(string.Empty, fields[note - 1]);
            }
        }

        [Fact]
        public void QuickBooksOnlineProductInvoiceCarriesTheWholeTaxOnItsFirstLine()
        {
            Department department = ShippedDepartment();
            Client client = NewClient("Hill Contractors");
            Product product = NewProduct("Gravel", ProductCategory.OrdinaryArticle);
            Order first = Ticket(department, client, null, product);
            // Both tickets are for the same client, so they are expected to land on a single
            // invoice.
            Order second = Ticket(department, client, null, product);

            RemoteOrderQuickBooksOnlineProductInvoice export = new RemoteOrderQuickBooksOnlineProductInvoice(department, false);
            export.WorkingPath = m_Folder;
            Assert.Equal(2, export.ExportTransactionsWithIDs(department, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), 0, first.ID + "," + second.ID, 1));

            // TaxAmt is the 32nd column: the invoice's 2 x 7.00 on its first line only.
            string[] lines = File.ReadAllLines(Directory.GetFiles(m_Folder, "*.csv")[0]);
            // Three lines in total: one for the header and one for each ticket.
            Assert.Equal(3, lines.Length);
            Assert.Equal("14.00", lines[1].Split(',')[31]);
            Assert.Equal(string.Empty, lines[2].Split(',')[31]);
        }

        [Fact]
        public void XeroWritesEachOrderOnceWhenTwoClientsShareAName()
        {
            Department department = ShippedDepartment();
            Product product = NewProduct("Gravel", ProductCategory.OrdinaryArticle);
            List<int> ids = new List<int>();
            foreach (string site in new[] { "North Pit", "South Pit" })
            {
                // Each pass creates a new client with the same name, its own project, and one
                // ticket on that project.
                Client client = NewClient("Hill Contractors");
                Project project = new Project();
                project.Name = site;
                project.Client = client;
                Assert.True(project.Write());
                Order order = Ticket(department, client, null, product);
                order.Project = project;
                Assert.True(order.Write());
                ids.Add(order.ID);
            }

            RemoteOrderXero export = new RemoteOrderXero(department, false);
            export.WorkingPath = m_Folder;
            Assert.Equal(2, export.ExportTransactionsWithIDs(department, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), 0, string.Join(",", ids), 1));

            string[] lines = File.ReadAllLines(Directory.GetFiles(m_Folder, "*.csv")[0]);
            // Three lines are expected for the two orders; any more would mean an order was
            // written twice.
            Assert.Equal(3, lines.Length);
        }

        [Fact]
        public void ComputerEaseInvoiceWritesTheOrdersOfEachOfTwoClientsThatShareAName()
        {
            Department department = ShippedDepartment();
            Product product = NewProduct("Gravel", ProductCategory.OrdinaryArticle);
            Order first = Ticket(department, NewClient("Hill Contractors"), null, product);
            // Two separate clients share the name Hill Contractors.
            Order second = Ticket(department, NewClient("Hill Contractors"), null, product);

            RemoteOrderComputerEaseCustomerInvoice export = new RemoteOrderComputerEaseCustomerInvoice(department, false);
            export.WorkingPath = m_Folder;
            Assert.Equal(2, export.ExportTransactionsWithIDs(department, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), 0, first.ID + "," + second.ID, 1));

            // Both orders must appear as invoice elements in the single XML file.
            Assert.Equal(2, System.Xml.Linq.XDocument.Load(Directory.GetFiles(m_Folder, "*.xml")[0]).Descendants("invoice").Count());
        }

        [Fact]
        public void SageJallaRixPerTonLineAmountIsThePriceTimesTheTons()
        {
            Department department = ShippedDepartment();
            // IDENTITY_INSERT allows unit 12 to be inserted with an explicit ID, so the product
            // can read it back by that ID.
            Engine.ExecuteCommand(new SqlCommand("SET IDENTITY_INSERT Units ON; INSERT Units (ID, Name, Symbol, Factor, BaseFactor, BaseIndex, Category) " +
                "VALUES (12, N'Short ton', N'ton', 1, 907185, 0, 0); SET IDENTITY_INSERT Units OFF"));
            Product product = NewProduct("Gravel", ProductCategory.Item);
            Unit perTon = new Unit();
            perTon.Read(12);
            product.Unit = perTon;
            // A price of 12 for each unit of the per-ton unit assigned above.
            product.UnitPrice = 12m;
            Assert.True(product.Write());
            Order order = Ticket(department, NewClient("Hill Contractors"), null, product);

            RemoteOrderSageSoftwareJallaRix export = new RemoteOrderSageSoftwareJallaRix(department, false);
            export.WorkingPath = m_Folder;
            Assert.Equal(1, export.ExportTransactionsWithIDs(department, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), 0, order.ID.ToString(), 1));

            // 26250 lb is 13.125 tons, quantity "13.13"; at 12.00 a ton the amount is 157.50.
            string[] fields = File.ReadAllLines(Directory.GetFiles(m_Folder, "*.Dat")[0])[0].Split(',');
            // Positions are counted from the end of the first line: the quantity is 11th from last
            // and the amount 2nd from last.
            Assert.Equal("13.13", fields[fields.Length - 11]);
            Assert.Equal("157.50", fields[fields.Length - 2]);
        }

        [Fact]
        public void SageAccpacNewExportCarriesItsOwnBatchNumberAndLeavesOutDeletedLines()
        {
            Department department = ShippedDepartment();
            // BOLibrary.CurrentMU is set to a new, empty Unit before the exports run.
            BOLibrary.CurrentMU = new Unit();
            Client client = NewClient("Hill Contractors");
            Product product = NewProduct("Gravel", ProductCategory.Item);
            Order first = Ticket(department, client, null, product);
            Order second = Ticket(department, client, null, product);
            // A second line on the second order with an amount of 80.00; it is soft-deleted
            // directly in SQL below.
            OrderLine deleted = new OrderLine();
            deleted.Order = second;
            second.Lines.AddLine(deleted);
            deleted.WheighingNo = 2;
            deleted.Product = product;
            deleted.S1_Weight = 10000;
            deleted.S2_Weight = 30000;
            deleted.BaseAmount = 80m;
            Assert.True(second.Write());
            // Setting RecordDeleted in SQL bypasses the business objects, so the export has to
            // skip the line because of the stored flag.
            Engine.ExecuteCommand(new SqlCommand("UPDATE OrderLines SET RecordDeleted = 1 WHERE ID = " + deleted.ID));

            // Each order is exported in its own run, with a new exporter writing to the same
            // folder.
            Assert.Equal(1, new RemoteOrderSageERPAccpac500(department, false) { WorkingPath = m_Folder }
                .ExportTransactionsWithIDs(department, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), 0, first.ID.ToString(), 1));
            Assert.Equal(1, new RemoteOrderSageERPAccpac500(department, false) { WorkingPath = m_Folder }
                .ExportTransactionsWithIDs(department, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), 0, second.ID.ToString(), 1));

            // CNTBTCH, the first column of every row, is the batch the orders were stamped with.
            string batch = Engine.ExtecuteSQLReturnResult("SELECT ExportedID FROM Orders WHERE ID = " + second.ID);
            // The two runs must stamp the orders with different ExportedID values.
            Assert.NotEqual(Engine.ExtecuteSQLReturnResult("SELECT ExportedID FROM Orders WHERE ID = " + first.ID), batch);
            // The second run's files are the ones left in the folder, so their rows must carry the
            // second order's batch.
            string[] invoices = File.ReadAllLines(Directory.GetFiles(m_Folder, "Invoices.csv")[0]);
            string[] details = File.ReadAllLines(Directory.GetFiles(m_Folder, "Invoice_Details.csv")[0]);
            // A header and one row in each file: one invoice, and one detail line because the
            // deleted line is left out.
            Assert.Equal(2, invoices.Length);
            Assert.Equal(batch, invoices[1].Split(',')[0]);
            Assert.Equal(2, details.Length);
            Assert.Equal(batch, details[1].Split(',')[0]);
        }

        [Fact]
        public void SageRalroMexPurchaseOfADiscountedLineCarriesTheDiscountedUnitPrice()
        {
            Department department = ShippedDepartment();
            Product product = NewProduct("Copper", ProductCategory.Item);
            // The product is marked Exportable before the ticket is built.
            product.Exportable = true;
            Assert.True(product.Write());
            // Giving a supplier makes this a purchase, which is written to the PURCHASES file.
            Order order = Ticket(department, NewClient("Hill Contractors"), NewClient("Ridge Metals"), product);
            OrderLine line = order.Lines[0];
            // A unit price of 20 with a 10 percent discount.
            line.ProdUnitPrice = 20m;
            line.DiscountType = DiscountType.Percent;
            line.DiscountValue = 10m;
            Assert.True(order.Write());

            RemoteOrderSageSoftwareRalroMex export = new RemoteOrderSageSoftwareRalroMex(department, false);
            export.WorkingPath = m_Folder;
            Assert.Equal(1, export.ExportTransactionsWithIDs(department, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), 0, order.ID.ToString(), 1));

            // UnitPrice is the 9th column: 20.00 less 10 % is 18.00.
            string[] lines = File.ReadAllLines(Directory.GetFiles(m_Folder, "PURCHASES_*.csv")[0]);
            // A header and the one purchase row.
            Assert.Equal(2, lines.Length);
            // Parsed with the invariant culture, so the decimal point is read the same on any
            // machine.
            Assert.Equal(18m, decimal.Parse(lines[1].Split(',')[8], System.Globalization.CultureInfo.InvariantCulture));
        }

        [Fact]
        public void SaltWorksExportWritesTheLoadLimitInTheTonnesItWasImportedIn()
        {
            Department department = ShippedDepartment();
            // Both interface paths point at the test folder, where the .txt_OUT record is
            // expected.
            Setting("InterfacePath", m_Folder);
            Setting("InterfacePathEx", m_Folder);
            ExternalOrder external = new ExternalOrder();
            external.OrderNo = "4711";
            // The order was imported with 25.5 as both WeightOut and ordered quantity.
            external.WeightOut = 25.5m;
            external.OrderedQuantity = 25.5m;
            Assert.True(external.Write());
            Order order = Ticket(department, NewClient("Hill Contractors"), null, NewProduct("Salt", ProductCategory.OrdinaryArticle));
            order.ExternalOrder = external;
            order.Finish_DateTime = new DateTime(2026, 3, 2, 7, 40, 0);
            Assert.True(order.Write());

            // The link is disposed once EndWeighing returns.
            using (RemoteOrderSaltWorks remoteOrder = new RemoteOrderSaltWorks(department, false))
                Assert.True(remoteOrder.EndWeighing(order));

            // The record is "#RegNo#WeightOut#OrderNo#...".
            string record = File.ReadAllText(Directory.GetFiles(m_Folder, "*.txt_OUT")[0], Encoding.GetEncoding(1252));
            Assert.Equal("25.50", record.Split('#')[2]);
        }

        private void Setting(string name, string value)
        {
            // The values are passed as parameters, so paths with quotes or backslashes are stored
            // unchanged; the row is tied to m_Department's ID.
            SqlCommand command = new SqlCommand("INSERT INTO AppSettings (Name, Value, DepartmentID) VALUES (@name, @value, @department)");
            command.Parameters.AddWithValue("@name", name);
            command.Parameters.AddWithValue("@value", value);
            command.Parameters.AddWithValue("@department", m_Department.ID);
            Engine.ExecuteCommand(command);
        }

        /// <summary>
        /// Builds and writes an order in m_Department with vehicle and client values set directly
        /// on Orders columns, and one line weighed 12400 at 07:05 and 38650 at 07:40.
        /// </summary>
        private Order Weighing(OrderStatuses status)
        {
            Order order = new Order();
            order.Department = m_Department;
            order.Status = status;
            // The indexer sets raw column values by name; these columns exist in the Orders table
            // created by the constructor.
            order["VehicleRefNo"].Value = 17;
            order["VehicleRegNo"].Value = "AB 12345";
            order["ClientRefNo"].Value = 5001L;
            order["ClientName"].Value = "Hill Contractors";
            OrderLine line = new OrderLine();
            line.Order = order;
            order.Lines.AddLine(line);
            line.WheighingNo = 1;
            line.S1_Weight = 12400;
            line.S1_Datetime = new DateTime(2026, 3, 2, 7, 5, 0);
            line.S2_Weight = 38650;
            line.S2_Datetime = new DateTime(2026, 3, 2, 7, 40, 0);
            Assert.True(order.Write());
            return order;
        }

        [Fact]
        public void FinishedWeighingIsAppendedAsACommaSeparatedLineToTheMonthFile()
        {
            Setting("InterfacePath", m_Folder);
            Order order = Weighing(OrderStatuses.CompletelyDone);

            using (RemoteOrderDrareno remoteOrder = new RemoteOrderDrareno(m_Department, false))
                Assert.True(remoteOrder.EndWeighing(order));

            // The file name comes from the current month, not from the weighing date.
            string[] lines = File.ReadAllLines(Path.Combine(m_Folder, DateTime.Now.ToString("yyyyMM") + ".txt"), Encoding.GetEncoding(1252));
            // The expected line: 42, vehicle 17 and AB 12345, two empty fields, client 5001 and
            // its name, 38650 with its time, 12400 with its time, net 26250 = 38650 - 12400, and
            // 0. Dates are written day first.
            Assert.Equal(new[] { "42,17,AB 12345,,,5001,Hill Contractors,38650,02/03/2026 07:40,12400,02/03/2026 07:05,26250,0" }, lines);
        }

        [Fact]
        public void UnfinishedWeighingCountsAsDoneWithoutWritingAFile()
        {
            Setting("InterfacePath", m_Folder);
            // A NewOrder status means the weighing is not finished.
            Order order = Weighing(OrderStatuses.NewOrder);

            using (RemoteOrderDrareno remoteOrder = new RemoteOrderDrareno(m_Department, false))
                Assert.True(remoteOrder.EndWeighing(order));

            // m_Folder is never created in this test, so its absence shows no file was written.
            Assert.False(Directory.Exists(m_Folder));
        }

        [Fact]
        public void UndoingAnExportClearsTheExportStampOfItsOrders()
        {
            // ExportedData is not among Tables, so this test creates it with an UndoneAt column.
            Engine.ExecuteCommand(new SqlCommand("CREATE TABLE ExportedData (" + Common + ", UndoneAt datetime NULL)"));
            // The first row gets identity 1, the export number the order is then stamped with.
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO ExportedData (UndoneAt) VALUES (NULL)"));
            Order order = Weighing(OrderStatuses.CompletelyDone);
            order.ExportedID = 1;
            Assert.True(order.Write());

            using (RemoteOrderComputerEase remoteOrder = new RemoteOrderComputerEase(m_Department, false))
                remoteOrder.UndoExportTransactions(1);

            // The stamp must be gone, which the query returns as an empty string.
            Assert.Equal(string.Empty, Engine.ExtecuteSQLReturnResult("SELECT ExportedID FROM Orders WHERE ID = " + order.ID));
        }

        /// <summary>
        /// Two records for RIDN 1001: one with SOFT 0, and one with SOFT 1 whose WHLO and ITNO
        /// values end in a space.
        /// </summary>
        const string PickList = "{\"Program\":\"DRS100MI\",\"Transaction\":\"LstShipPickDet\",\"MIRecord\":[" +
            "{\"RowIndex\":0,\"NameValue\":[{\"Name\":\"RIDN\",\"Value\":\"1001\"},{\"Name\":\"SOFT\",\"Value\":\"0\"},{\"Name\":\"WHLO\",\"Value\":\"W9 \"},{\"Name\":\"ITNO\",\"Value\":\"OLD\"},{\"Name\":\"SLTP\",\"Value\":\"X\"}]}," +
            "{\"RowIndex\":1,\"NameValue\":[{\"Name\":\"RIDN\",\"Value\":\"1001\"},{\"Name\":\"SOFT\",\"Value\":\"1\"},{\"Name\":\"WHLO\",\"Value\":\"W01 \"},{\"Name\":\"ITNO\",\"Value\":\"GRAVEL-8 \"},{\"Name\":\"SLTP\",\"Value\":\"B1\"}]}]}";

        [Fact]
        public void PickListAndStockRequestsAreBuiltFromTheSettingsAndTheChosenRecord()
        {
            // Two replies: the pick list, then an empty MMS060MI record list for the stock
            // request.
            FakeRestServer server = new FakeRestServer(PickList, "{\"Program\":\"MMS060MI\",\"MIRecord\":[]}");
            using (server)
            {
                Setting("WSUrl", server.BaseUrl + "m3api-rest/execute");
                Setting("WSLogin", "M3USER");
                Setting("WSPassword", "secret");
                // WSCompany 200 appears as cono=200 in the first URL; divi=100 does not come from
                // these settings.
                Setting("WSCompany", "200");
                RemoteOrderInforM3 remoteOrder = new RemoteOrderInforM3(m_Department, false);

                // ORD77 is sent as the CONN query value.
                Assert.True(remoteOrder.CheckRemoteOrder(string.Empty, "ORD77", string.Empty));
                // The SOFT "0" record is dropped; the one left is line 0 of order 1001.
                Assert.Single(remoteOrder.m_DRS100MI.MIRecord);
                // JSONData keeps the reply text exactly as received.
                Assert.Equal(PickList, remoteOrder.JSONData);
                remoteOrder.SetCurrentLoad(1001, 0);
            }

            // The trailing spaces of W01 and GRAVEL-8 are gone, and B1 is passed on as SLTP.
            Assert.Equal(new[]
            {
                "/m3api-rest/execute/DRS100MI/LstShipPickDet;cono=200;divi=100;maxrecs=100?CONN=ORD77",
                "/m3api-rest/execute/MMS060MI/LstBalID?WHLO=W01&ITNO=GRAVEL-8&SLTP=B1",
            }, server.Urls);
            // Basic authentication built from WSLogin:WSPassword, expected on both requests.
            string basic = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("M3USER:secret"));
            Assert.Equal(new[] { basic, basic }, server.Authorizations);
        }

        [Fact]
        public void AnErrorReplyFromTheServerFailsTheCheckWithTheRequestAsInnerException()
        {
            // A single reply of type ServerReturnedNOK carrying a message.
            FakeRestServer server = new FakeRestServer("{\"@type\":\"ServerReturnedNOK\",\"Message\":\"Order not found\"}");
            using (server)
            {
                // Only WSUrl is set, and the expected URL shows cono=100 when WSCompany is absent.
                Setting("WSUrl", server.BaseUrl + "m3");
                RemoteOrderInforM3 remoteOrder = new RemoteOrderInforM3(m_Department, false);

                Exception error = Assert.ThrowsAny<Exception>(() => remoteOrder.CheckRemoteOrder(string.Empty, "ORD78", string.Empty));
                Assert.Contains("Order not found", error.Message);
                // The inner exception's message ends with the request path and query.
                Assert.EndsWith("/m3/DRS100MI/LstShipPickDet;cono=100;divi=100;maxrecs=100?CONN=ORD78", error.InnerException.Message);
            }
        }
    }
}
