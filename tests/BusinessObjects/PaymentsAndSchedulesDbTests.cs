using System;
using System.Data.SqlClient;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.BusinessObjects.Extensions;
using TelreTia.Common.DBEngine;
using Xunit;

namespace Tests.BusinessObjects
{
    /// <summary>Business rules read and written through the DBEngine's Engine against the SQL Server stand-in.</summary>
    [Collection("SqlServer")]
    public class PaymentsAndSchedulesDbTests
    {
        /// <summary>
        /// Audit columns added to every table the tests create; RecordDeleted defaults to 0, which
        /// the collection criteria below filter on.
        /// </summary>
        const string Record = "RecordCreated datetime NULL DEFAULT (getdate()), RecordEdited datetime NULL, RecordDeleted bit NOT NULL DEFAULT ((0))";

        readonly SqlServerFixture server;
        public PaymentsAndSchedulesDbTests(SqlServerFixture server) { this.server = server; }

        static void Exec(SqlConnection c, string sql)
        {
            using (var cmd = new SqlCommand(sql, c)) cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Builds a new database, runs each statement in order on one open connection, and then
        /// sets Engine.ConnectionString. Every test must call this before it creates any business
        /// object.
        /// </summary>
        string NewDatabase(params string[] sql)
        {
            string cs = server.NewDatabase("BO");
            using (var c = new SqlConnection(cs))
            {
                c.Open();
                foreach (string s in sql) Exec(c, s);
            }
            Engine.ConnectionString = cs;
            return cs;
        }

        // Invoices: paying an invoice sets its status from its payment lines; a part paid is
        // Partially_Paid, and the full amount with a not yet captured card authorization is Authorized.
        [Fact]
        public void UpdatePaymentStatus_SetsInvoiceStatusFromItsPayments()
        {
            // The invoice is 100 and its single payment line is 60, which is less than the amount,
            // so the first status update is expected to give Partially_Paid.
            string cs = NewDatabase(
                "CREATE TABLE Invoices (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, InvoiceNumber nvarchar(255) NULL, Type int NULL, ClientID int NULL, ProjectID int NULL, " +
                "Status nvarchar(50) NULL, InvoiceAmount decimal(18, 2) NULL, PaymentType nvarchar(50) NULL, InvoiceDate datetime NULL, DueDate datetime NULL, " +
                "CompletedDate datetime NULL, Remarks nvarchar(255) NULL, " + Record + ")",
                "CREATE TABLE Payments (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, ClientID int NULL, OrderID int NULL, PaymentDateTime datetime NULL, Value decimal(18, 2) NULL, " +
                "ValueFromClientBalance decimal(18, 2) NULL, Balance decimal(18, 2) NULL, Remarks nvarchar(255) NULL, Info nvarchar(255) NULL, Type int NULL, " +
                "ProcessingFee decimal(18, 2) NULL, TransactionID nvarchar(50) NULL, CheckNumber nvarchar(50) NULL, MerchantID nvarchar(50) NULL, RefundForID int NULL, " + Record + ")",
                "CREATE TABLE PaymentDetails (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, InvoiceID int NULL, OrderID int NULL, PaymentID int NULL, ClientID int NULL, " +
                "Amount decimal(18, 2) NULL, UserID int NULL, Type int NULL, " + Record + ")",
                "INSERT INTO Invoices (InvoiceNumber, InvoiceAmount, Status) VALUES ('1001', 100, 'Unpaid')",
                "INSERT INTO Payments (Value, Type) VALUES (60, 1)",
                "INSERT INTO PaymentDetails (InvoiceID, PaymentID, Amount) VALUES (1, 1, 60)");

            var invoice = new Invoices();
            invoice.Read(1);
            invoice.UpdatePaymentStatus(true);
            // A fresh object is read so the check sees the status that was written to the table,
            // not the in-memory value.
            var reread = new Invoices();
            reread.Read(1);
            Assert.Equal(InvoiceStatuses.Partially_Paid, reread.Status);

            using (var c = new SqlConnection(cs))
            {
                c.Open();
                // A second line of 40 brings the total to 100; its payment type is a card
                // authorization not yet captured, which is expected to turn the status into
                // Authorized.
                Exec(c, "INSERT INTO Payments (Value, Type) VALUES (40, " + (int)PaymentTypes.CardAuthorization_NotCaptured + ")");
                Exec(c, "INSERT INTO PaymentDetails (InvoiceID, PaymentID, Amount) VALUES (1, 2, 40)");
            }
            reread.UpdatePaymentStatus(true);

            // Looks the invoice up by the status string in the table, so this also checks how the
            // status is stored; a set CompletedDate shows that the full amount was reached.
            var authorized = new GenericCollection("Invoices");
            authorized.Criteria = "RecordDeleted = 0 AND Status = 'Authorized'";
            authorized.ReadCollection();
            Invoices found = Assert.Single(authorized.ToList<Invoices>());
            Assert.Equal("1001", found.InvoiceNumber);
            Assert.NotEqual(DateTime.MinValue, found.CompletedDate);
        }

        // Cards sharing a reference number may not have overlapping time windows.
        [Fact]
        public void IsValidScheduled_RefusesACardWhoseWindowOverlapsAnotherWithTheSameRefNo()
        {
            // For RefNo 5 the date ranges share the 3rd and 4th and the times 08:00-12:00 and
            // 11:00-14:00 share 11:00-12:00. RefNo 6 uses the same dates, but 08:00-12:00 and
            // 13:00-16:00 do not touch.
            NewDatabase(
                "CREATE TABLE Cards (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RefNo int NULL, ValidFromDate datetime NULL, ValidToDate datetime NULL, " +
                "ValidDays int NULL, ValidFromTime nvarchar(10) NULL, ValidToTime nvarchar(10) NULL, " + Record + ")",
                "INSERT INTO Cards (RefNo, ValidFromDate, ValidToDate, ValidDays, ValidFromTime, ValidToTime) VALUES " +
                "(5, '2026-03-02', '2026-03-04', 0, '08:00', '12:00'), (5, '2026-03-03', '2026-03-04', 0, '11:00', '14:00'), " +
                "(6, '2026-03-02', '2026-03-04', 0, '08:00', '12:00'), (6, '2026-03-02', '2026-03-04', 0, '13:00', '16:00')");

            var overlapping = new Card();
            overlapping.Read(1);
            var apart = new Card();
            apart.Read(3);

            Assert.False(TimeScheduler.IsValidScheduled(overlapping));
            Assert.True(TimeScheduler.IsValidScheduled(apart));
        }

        // A payment saved with a new client is linked to the client's new ID.
        [Fact]
        public void PaymentWrite_LinksANewClientByItsID()
        {
            // Client 1 already exists, so the client saved with the payment gets identity 2. A
            // ClientID of 2 proves the payment took the new ID rather than 0 or the earlier row.
            string cs = NewDatabase(
                "CREATE TABLE Clients (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RefNo int NULL, Name nvarchar(255) NULL, Status int NULL, " + Record + ")",
                "CREATE TABLE Payments (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, ClientID int NULL, OrderID int NULL, PaymentDateTime datetime NULL, Value decimal(18, 2) NULL, " +
                "ValueFromClientBalance decimal(18, 2) NULL, Balance decimal(18, 2) NULL, Remarks nvarchar(255) NULL, Info nvarchar(255) NULL, Type int NULL, " +
                "ProcessingFee decimal(18, 2) NULL, TransactionID nvarchar(50) NULL, CheckNumber nvarchar(50) NULL, MerchantID nvarchar(50) NULL, RefundForID int NULL, " + Record + ")",
                "INSERT INTO Clients (Name) VALUES ('Earlier client')");

            var payment = new Payment();
            payment.Client = new Client { Name = "Walk-in" };
            payment.Value = 25;
            payment.Write();

            using (var c = new SqlConnection(cs))
            using (var cmd = new SqlCommand("SELECT ClientID FROM Payments", c))
            {
                c.Open();
                Assert.Equal(2, Convert.ToInt32(cmd.ExecuteScalar()));
            }
        }

        // A price list is valid through the whole of its last day, and an end left open
        // does not lift the start date.
        [Fact]
        public void PriceListIsValid_HoldsThroughTheLastDayAndKeepsTheStartOfAnOpenList()
        {
            NewDatabase(
                "CREATE TABLE PriceLists (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RefNo int NULL, Name nvarchar(255) NULL, ValidFromDate datetime NULL, ValidToDate datetime NULL, " +
                "ValidDays int NULL, ValidFromTime nvarchar(10) NULL, ValidToTime nvarchar(10) NULL, " + Record + ")",
                "INSERT INTO PriceLists (Name, ValidFromDate, ValidToDate, ValidDays) VALUES ('March', '2026-03-01', '2026-03-31', 0), ('From April', '2026-04-01', NULL, 0)");

            var march = new PriceList();
            march.Read(1);
            var fromApril = new PriceList();
            fromApril.Read(2);

            // ValidToDate is stored as midnight of the 31st, so 14:00 that day passes only if the
            // whole last day counts.
            Assert.True(march.IsValid(new DateTime(2026, 3, 31, 14, 0, 0)));
            // The April list has no end date and starts after 15 March, so it must still be
            // invalid then.
            Assert.False(fromApril.IsValid(new DateTime(2026, 3, 15, 14, 0, 0)));
        }

        // A list limited to weekdays with only a start time is valid from that time to the end of
        // the day.
        [Fact]
        public void PriceListIsValid_TakesAnEmptyEndTimeAsTheEndOfTheDay()
        {
            NewDatabase(
                "CREATE TABLE PriceLists (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RefNo int NULL, Name nvarchar(255) NULL, ValidFromDate datetime NULL, ValidToDate datetime NULL, " +
                "ValidDays int NULL, ValidFromTime nvarchar(10) NULL, ValidToTime nvarchar(10) NULL, " + Record + ")",
                "INSERT INTO PriceLists (Name, ValidDays, ValidFromTime, ValidToTime) VALUES ('Mornings off', 255, '08:00', '')");

            var list = new PriceList();
            list.Read(1);

            // 14:00 comes after the 08:00 start and is accepted with the empty end; 07:00 falls
            // before the start and is refused.
            Assert.True(list.IsValid(new DateTime(2026, 3, 4, 14, 0, 0)));
            Assert.False(list.IsValid(new DateTime(2026, 3, 4, 7, 0, 0)));
        }

        // With campaign prices on, a product without a valid campaign price keeps its own
        // unit price; an expired campaign price does not apply.
        [Fact]
        public void ProductBasePrice_KeepsTheUnitPriceWhenTheCampaignHasExpired()
        {
            // The campaign dates are built from last year so that the campaign has expired
            // whatever day the test runs.
            string lastYear = DateTime.Today.Year - 1 + "-";
            NewDatabase(
                "CREATE TABLE AppSettings (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(255) NULL, Value nvarchar(255) NULL, DepartmentID int NULL, " + Record + ")",
                "CREATE TABLE ProductGroups (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RefNo int NULL, Name nvarchar(255) NULL, " + Record + ")",
                "CREATE TABLE Products (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RefNo int NULL, Name nvarchar(255) NULL, Direction int NULL, UnitPrice decimal(18, 4) NULL, " +
                "ProductGroupID int NULL, " + Record + ")",
                "CREATE TABLE Departments (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(255) NULL, PriceListID int NULL, CampaignID int NULL, " + Record + ")",
                "CREATE TABLE PriceLists (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RefNo int NULL, Name nvarchar(255) NULL, ValidFromDate datetime NULL, ValidToDate datetime NULL, " +
                "ValidDays int NULL, ValidFromTime nvarchar(10) NULL, ValidToTime nvarchar(10) NULL, " + Record + ")",
                "CREATE TABLE PriceListDetails (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, PriceListID int NULL, DepartmentID int NULL, ProductGroupID int NULL, ProductID int NULL, " +
                "Type int NULL, Value decimal(18, 4) NULL, " + Record + ")",
                "INSERT INTO Products (Name, Direction, UnitPrice) VALUES ('Gravel', 3, 50)",
                "INSERT INTO PriceLists (Name, ValidFromDate, ValidToDate, ValidDays) VALUES ('Spring campaign', '" + lastYear + "03-01', '" + lastYear + "03-31', 0)",
                "INSERT INTO Departments (Name, CampaignID) VALUES ('Yard', 1)",
                "INSERT INTO PriceListDetails (PriceListID, ProductID, Type, Value) VALUES (1, 1, 1, 30)");

            var product = new Product();
            product.Read(1);
            product.UseCampaignPrices = true;
            var department = new Department();
            department.Read(1);

            // Expecting 50, the product's UnitPrice, shows that the expired campaign price of 30
            // was skipped.
            Assert.Equal(50m, product.ProductBasePrice(null, null, department, DateTime.Now));
        }

        // A card without a time window is valid all day, so it is checked against the
        // other cards with its reference number instead of failing on the empty time.
        [Fact]
        public void IsValidScheduled_ChecksCardsWithoutATimeWindow()
        {
            NewDatabase(
                "CREATE TABLE Cards (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RefNo int NULL, ValidFromDate datetime NULL, ValidToDate datetime NULL, " +
                "ValidDays int NULL, ValidFromTime nvarchar(10) NULL, ValidToTime nvarchar(10) NULL, " + Record + ")",
                "INSERT INTO Cards (RefNo, ValidFromDate, ValidToDate, ValidDays) VALUES (5, '2026-03-02', '2026-03-04', 0), (5, '2026-03-04', '2026-03-06', 0)");

            var card = new Card();
            card.Read(1);

            Assert.False(TimeScheduler.IsValidScheduled(card));
        }
    }
}
