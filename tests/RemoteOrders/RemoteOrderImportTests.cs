/*
 * Tests the remote-order import classes against a database built from the shipped schema by the
 * shared SqlServerFixture. Each test points Engine at that database and loads department 1 into
 * BOLibrary.CurrentDepartment. It then writes AppSettings rows for department 1, such as interface
 * folders or a service URL, and stages input files in a per-instance temp folder or behind a local
 * fake service. Finally it runs one import class and asserts on database rows or on where files
 * ended up. Dispose resets the static current department and company and removes the folder, so
 * one test's state does not reach the next.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.RemoteOrders.Classes;
using Tests.Database;
using Xunit;

namespace Tests.RemoteOrders
{
    /// <summary>Orders imported from an ERP file (RemoteOrderFileInFileOutG, RemoteOrderFileInFileOutCalleren) on a database made from the shipped schema.</summary>
    [Collection("SqlServer")]
    public class RemoteOrderImportTests : IDisposable
    {
        readonly SqlServerFixture server;
        /// <summary>
        /// The GUID in "N" form (32 hex digits) keeps each test instance's folder apart. The folder
        /// is only created by the tests that stage files.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "erpimport-" + Guid.NewGuid().ToString("N"));
        public RemoteOrderImportTests(SqlServerFixture server) { this.server = server; }

        public void Dispose()
        {
            // BOLibrary holds these as static state, so they are cleared here rather than left for
            // the next test.
            BOLibrary.CurrentDepartment = null;
            BOLibrary.CurrentCompany = null;
            // Several tests never create the folder, and Directory.Delete would throw for a
            // missing path.
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        static void Setting(string name, string value)
        {
            // Every setting is bound to DepartmentID 1, the department each test reads as current.
            var command = new SqlCommand("INSERT INTO AppSettings (Name, Value, DepartmentID) VALUES (@name, @value, 1)");
            command.Parameters.AddWithValue("@name", name);
            command.Parameters.AddWithValue("@value", value);
            Engine.ExecuteCommand(command);
        }

        /// <summary>One order in the file's fixed layout (433 characters): order number, line, client, product.</summary>
        static string Record(string orderNo, string client, string product)
        {
            // Indexes 1, 4 and 10 carry the order number, client and product. Index 0 and the
            // fields after index 13 stay blank.
            string[] values = { "", orderNo, "1", "5001", client, "", "", "", "", "10", product, "", "", "260302" };
            // The 23 widths add up to 433. For example, 3 + 10 + 7 + 15 covers the first four
            // fields in 35 characters.
            int[] widths = { 3, 10, 7, 15, 45, 45, 45, 20, 45, 30, 45, 6, 10, 6, 6, 22, 10, 10, 30, 10, 1, 6, 6 };
            // Each value is padded to its width, so "4711" fills columns 3–12 followed by six
            // spaces. PadRight never truncates, so a value longer than its width shifts every
            // later field.
            return string.Concat(widths.Select((w, i) => (i < values.Length ? values[i] : "").PadRight(w)));
        }

        // A file of two orders, read in, gives two external orders the ticket can take.
        [Fact]
        public void ImportedOrders_CanBeReadOntoATicket()
        {
            Engine.ConnectionString = SchemaTests.ShippedDatabase(server);
            var department = BOLibrary.CurrentDepartment = new Department();
            department.Read(1);
            // The same loop as Setting, written inline. Both interface paths point at the one temp
            // folder.
            foreach (string name in new[] { "InterfacePath", "InterfacePathEx" })
            {
                var command = new SqlCommand("INSERT INTO AppSettings (Name, Value, DepartmentID) VALUES (@name, @value, 1)");
                command.Parameters.AddWithValue("@name", name);
                command.Parameters.AddWithValue("@value", folder);
                Engine.ExecuteCommand(command);
            }
            // The order file goes into the Buffer subfolder of the interface path, with the INN
            // extension.
            Directory.CreateDirectory(Path.Combine(folder, "Buffer"));
            File.WriteAllLines(Path.Combine(folder, "Buffer", "orders.INN"),
                new[] { Record("4711", "Hill Contractors", "Gravel"), Record("4712", "Lake Farms", "Sand") }, Encoding.GetEncoding(1252));

            using (var remoteOrder = new RemoteOrderFileInFileOutG(department, true))
            {
                // The file has to be read in before ReadRemoteOrder can find either order.
                remoteOrder.ReadRemoteOrders();

                // The null-conditionals turn a missing order into an assertion failure against
                // null instead of a NullReferenceException.
                Assert.Equal("4711", remoteOrder.ReadRemoteOrder("4711", "4711", "")?.ExternalOrder?.OrderNo);
                Assert.Equal("4712", remoteOrder.ReadRemoteOrder("4712", "4712", "")?.ExternalOrder?.OrderNo);
            }
        }

        // A file named like one imported earlier the same day is still moved to the day's folder,
        // so it is not left behind to stop the import on every later run.
        [Fact]
        public void DaniitFileNamedLikeOneImportedEarlierTodayIsMovedOut()
        {
            Engine.ConnectionString = SchemaTests.ShippedDatabase(server);
            var department = BOLibrary.CurrentDepartment = new Department();
            department.Read(1);
            Setting("InterfacePath", folder);
            Directory.CreateDirectory(folder);
            // One instance serves both runs, so the second run meets a file name already handled
            // that same day.
            var remoteOrder = new RemoteOrderDaniit(department, true);

            for (int run = 1; run <= 2; run++)
            {
                // The file holds only a header line, and its name is the same on both runs.
                File.WriteAllText(Path.Combine(folder, "weighings.csv"), "Date;TicketId;Time\r\n");
                remoteOrder.StartProcessPrimaryData();
                // Only the top folder is checked, because moved files land in a subfolder.
                Assert.Empty(Directory.GetFiles(folder, "*.csv"));
            }
        }

        // A login that cannot reach the service leaves the sync date as it was, so the next run
        // asks for the same interval again.
        [Fact]
        public void MScalesFailedLoginKeepsTheSyncDate()
        {
            Engine.ConnectionString = SchemaTests.ShippedDatabase(server);
            var department = BOLibrary.CurrentDepartment = new Department();
            department.Read(1);
            // Port 0 lets the system pick a free port. Once the listener stops, nothing answers
            // there, so the login cannot connect.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Setting("WSUrl", "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port);
            probe.Stop();
            Setting("WSDateFormat", "2026-01-05");

            new RemoteOrderMScales(department, true).StartProcessPrimaryData();

            // The stored value must come back exactly as it was written before the run.
            Assert.Equal("2026-01-05", Engine.ExtecuteSQLReturnResult("SELECT Value FROM AppSettings WHERE Name = 'WSDateFormat'"));
        }

        // An order taken onto a ticket is first cleared with the ERP service, which is asked
        // about a weighing of the remote order's department.
        [Fact]
        public void BribefenAsksTheServiceAboutTheDepartmentOfTheOrder()
        {
            Engine.ConnectionString = SchemaTests.ShippedDatabase(server);
            var department = BOLibrary.CurrentDepartment = new Department();
            department.Read(1);
            // A canned SOAP reply whose CanChangeWeightResult element is empty.
            var service = new FakeRestServer("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" +
                "<CanChangeWeightResponse xmlns=\"http://tempuri.org/\"><CanChangeWeightResult/></CanChangeWeightResponse></s:Body></s:Envelope>");
            service.ContentType = "text/xml; charset=utf-8";
            using (service)
            {
                Setting("WSUrl", service.BaseUrl);
                var remoteOrder = new RemoteOrderBribefen(department, true);
                // The order number is passed as the second argument.
                Assert.True(remoteOrder.CheckRemoteOrder("", "4711", ""));

                Assert.Equal("4711", remoteOrder.ReadRemoteOrder("4711", "4711", "")?.ExternalOrder?.OrderNo);
            }
            // The request bodies are checked after the using block. Single also requires that
            // exactly one request reached the service.
            Assert.Contains("<department>1</department>", service.Bodies.Single());
        }

        // A product imported for its own department (the NK column) is not restricted there, even
        // when that department has an old, deleted restriction row for it.
        [Fact]
        public void BriretroProductStaysAllowedInItsOwnDepartment()
        {
            Engine.ConnectionString = SchemaTests.ShippedDatabase(server);
            var department = BOLibrary.CurrentDepartment = new Department();
            department.Read(1);
            // The imported product is looked up within the current company, so the company must be
            // set as well.
            BOLibrary.CurrentCompany = department.Company;
            Setting("InterfacePath", folder);
            // RefNo 7 matches the NK value 7 in the CSV row, making department 1 the product's own
            // department.
            Engine.ExecuteCommand(new SqlCommand("UPDATE Departments SET RefNo = 7 WHERE ID = 1"));
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO Products (Name, CompanyID, RefNo) VALUES ('Gravel', 1, 100)"));
            // The restriction row is already soft-deleted (RecordDeleted = 1).
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO DepartmentProductRestrictions (DepartmentID, ProductID, RecordDeleted) SELECT 1, ID, 1 FROM Products WHERE RefNo = 100"));
            Directory.CreateDirectory(folder);
            // Semicolon-separated with a decimal comma ("0,5"), written as code page 1252.
            File.WriteAllText(Path.Combine(folder, "resepter.csv"), "Nr;Navn;NK;Forurensning\r\n100;Gravel;7;0,5\r\n", Encoding.GetEncoding(1252));

            new RemoteOrderBriretro(department, true).StartProcessPrimaryData();

            // A count of zero means the old deleted row was not revived and no new restriction was
            // added.
            Assert.Equal("0", Engine.ExtecuteSQLReturnResult("SELECT COUNT(*) FROM DepartmentProductRestrictions WHERE RecordDeleted = 0 AND DepartmentID = 1"));
        }

        // A primary-data run soft-deletes the company's products that the run did not bring in.
        [Fact]
        public void KeystoneImportDeletesProductsTheServiceNoLongerSends()
        {
            Engine.ConnectionString = SchemaTests.ShippedDatabase(server);
            var department = BOLibrary.CurrentDepartment = new Department();
            department.Read(1);
            BOLibrary.CurrentCompany = department.Company;
            // The service never sends this product, so it is the row the run should soft-delete.
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO Products (Name, CompanyID, RecordEdited) VALUES ('Old gravel', 1, '2020-01-01')"));
            const string empty = "{\"status_code\":200,\"data\":[]}";
            // The first reply carries an access token and device id. The three replies after it
            // are empty data lists.
            using (var service = new FakeRestServer("{\"status_code\":200,\"access_token\":\"t\",\"device_id\":\"d\"}", empty, empty, empty))
            {
                Setting("WSUrl", service.BaseUrl);
                new RemoteOrderKeystone(department, true).StartProcessPrimaryData();
            }

            // The bit column reads back as the string "True".
            Assert.Equal("True", Engine.ExtecuteSQLReturnResult("SELECT RecordDeleted FROM Products WHERE Name = 'Old gravel'"));
        }

        // A complete XML file dropped into the watched folder (SynevelFileImport) becomes an
        // order, and the file moves to Successful.
        [Fact]
        public void SynevelFileDroppedIntoTheFolderBecomesAnOrder()
        {
            Engine.ConnectionString = SchemaTests.ShippedDatabase(server);
            var department = BOLibrary.CurrentDepartment = new Department();
            department.Read(1);
            Directory.CreateDirectory(folder);
            var import = new SynevelFileImport(folder, string.Empty);
            // Monitoring starts before the file exists. The returned task completes once an import
            // finishes.
            var imported = import.MonitorFolder();
            // The file is written outside the watched folder and then moved in. Both paths sit
            // under the temp path, so the move is a rename and the watcher never sees a partly
            // written file.
            string written = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(written, "<Truck><DotNumber>1234567</DotNumber><LicensePlate>AB 12345</LicensePlate><LicenseState>OH</LicenseState>" +
                "<Company>Hill Contractors</Company><UnitNumber>17</UnitNumber></Truck>");
            File.Move(written, Path.Combine(folder, "truck.xml"));

            // The test fails if no import finishes within 60 seconds.
            Assert.True(imported.Wait(60000));
            Assert.True(File.Exists(Path.Combine(folder, "Successful", "truck.xml")));
            // The order is found by its Notes, which hold the file name, and its Custom1 must hold
            // the DotNumber.
            Assert.Equal("1234567", Engine.ExtecuteSQLReturnResult("SELECT Custom1 FROM Orders WHERE Notes = 'truck.xml'"));
        }

        // A file with two lines of one order (RemoteOrderFileInFileOutCalleren) keeps both lines.
        [Fact]
        public void EveryLineOfAnOrderInTheFileIsKept()
        {
            Engine.ConnectionString = SchemaTests.ShippedDatabase(server);
            var department = BOLibrary.CurrentDepartment = new Department();
            department.Read(1);
            Setting("InterfacePath", folder);
            Setting("InterfacePathEx", folder);
            Directory.CreateDirectory(Path.Combine(folder, "Buffer"));
            File.WriteAllLines(Path.Combine(folder, "Buffer", "orders.INN"),
                new[] { "\t4711\t1\t\t5001\tHill Contractors", "\t4711\t2\t\t5001\tHill Contractors" }, Encoding.GetEncoding(1252));

            using (var remoteOrder = new RemoteOrderFileInFileOutCalleren(department, true))
                remoteOrder.ReadRemoteOrders();

            // Only rows that are not deleted are counted, so both lines must survive as live rows.
            Assert.Equal("2", Engine.ExtecuteSQLReturnResult("SELECT COUNT(*) FROM ExternalOrders WHERE OrderNo = '4711' AND RecordDeleted = 0"));
        }
    }
}
