/*
 * Checks ProductLimit.TotalWeightUsed, the weight a client has already used against a product
 * limit. The tables are created by each instance's constructor on Engine's static connection. The
 * data differs from the one counted order in exactly one way per excluded order, so a wrong filter
 * shows up as a specific extra amount. Net weights come from S1 minus S2, because adjustment and
 * rejection default to 0.
 */
using System;
using System.Data.SqlClient;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using Xunit;

namespace Tests.BusinessObjects
{
    /// <summary>ProductLimit (BusinessObjects) against the SQL Server stand-in.</summary>
    [Collection("SqlServer")]
    public class ProductLimitTests
    {
        const string Common = "ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RecordVersion timestamp NULL, RecordCreated datetime NULL DEFAULT (getdate()), " +
            "RecordEdited datetime NULL, RecordDeleted bit NOT NULL DEFAULT ((0))";

        /// <summary>
        /// AdjustmentWeight and RejectedPercent default to 0, so the lines inserted below count
        /// their plain weighed difference.
        /// </summary>
        static readonly string[] Tables =
        {
            "Orders (" + Common + ", DepartmentID int NULL, ClientID int NULL, ClientRefNo int NULL, S2_DateTime datetime NULL)",
            "OrderLines (" + Common + ", OrderID int NULL, ProductID int NULL, WheighingNo int NULL, S1_Weight decimal(18, 4) NULL, " +
                "S2_Weight decimal(18, 4) NULL, AdjustmentWeight decimal(18, 4) NULL DEFAULT ((0)), RejectedPercent decimal(18, 4) NULL DEFAULT ((0)))",
            "Departments (" + Common + ", Name nvarchar(50) NULL, LastRunningNo int NULL, SQLServerName nvarchar(50) NULL)",
            "Clients (" + Common + ", RefNo int NULL, Name nvarchar(50) NULL, Status int NULL)",
            "Products (" + Common + ", Name nvarchar(50) NULL, Direction int NULL)",
            "ProductLimits (" + Common + ", RefNo int NULL, Name nvarchar(50) NULL, CompanyID int NULL, ProductID int NULL, Limit decimal(18, 4) NULL, " +
                "Price decimal(18, 4) NULL, Reset int NULL, ResetDate datetime NULL, NbrDays int NULL, Action int NULL, Remarks nvarchar(255) NULL)",
        };

        public ProductLimitTests(SqlServerFixture server)
        {
            Engine.ConnectionString = server.NewDatabase("Limits");
            foreach (string table in Tables)
                Engine.ExecuteCommand(new SqlCommand("CREATE TABLE " + table));
        }

        static void Exec(string sql) { Engine.ExecuteCommand(new SqlCommand(sql)); }

        // Waste limits: the weight used against a client's product limit counts only the limit's
        // product, only this year's (reset period's) weighings of that client in that department, and
        // not the order being weighed.
        [Fact]
        public void TotalWeightUsed_CountsTheClientsOtherOrdersOfTheProductInThePeriod()
        {
            // A year back from today always falls in the previous calendar year, outside the
            // yearly period that ends on ResetDate.
            string thisYear = DateTime.Today.ToString("yyyy-MM-dd");
            string lastYear = DateTime.Today.AddYears(-1).ToString("yyyy-MM-dd");
            Exec("INSERT INTO Departments (Name) VALUES ('Yard'), ('Other yard')");
            Exec("INSERT INTO Clients (RefNo, Name) VALUES (7, 'Client'), (8, 'Someone else')");
            Exec("INSERT INTO Products (Name) VALUES ('Limited'), ('Other')");
            // 1: counted; 2: last year; 3: another client; 4: another department; 5: the order itself
            Exec("INSERT INTO Orders (DepartmentID, ClientID, ClientRefNo, S2_DateTime) VALUES " +
                "(1, 1, 7, '" + thisYear + "'), (1, 1, 7, '" + lastYear + "'), (1, 2, 8, '" + thisYear + "'), (2, 1, 7, '" + thisYear + "'), (1, 1, 7, '" + thisYear + "')");
            // Order 1 holds 1000 and 200 of product 1 and 500 of product 2. The product-1 lines of
            // orders 2 to 5 weigh 300, 200, 100 and 400, and each would change the sum by that
            // amount if counted.
            Exec("INSERT INTO OrderLines (OrderID, ProductID, WheighingNo, S1_Weight, S2_Weight) VALUES " +
                "(1, 1, 1, 3000, 2000), (1, 2, 2, 1500, 1000), (1, 1, 3, 800, 600), (2, 1, 1, 1300, 1000), (3, 1, 1, 1200, 1000), " +
                "(4, 1, 1, 1100, 1000), (5, 1, 1, 1400, 1000)");

            Product product = new Product();
            product.Read(1);
            ProductLimit limit = new ProductLimit();
            limit.Product = product;
            limit.Limit = 5000;
            limit.Reset = (int)BreakPointResets.Year;
            // A yearly reset with ResetDate on next 1 January makes the current calendar year the
            // period.
            limit.ResetDate = new DateTime(DateTime.Today.Year + 1, 1, 1);

            Order order = new Order();
            // Order 5 supplies the client and the department, and is itself left out of the sum.
            order.Read(5);

            // 1000 + 200 from order 1's lines of the product
            Assert.Equal(1200m, limit.TotalWeightUsed(order));

            // A limit for all products counts every line of those orders
            limit.Product = null;
            // With no product, all of order 1 counts: 1000 + 500 + 200 = 1700. Orders 2 to 5 are
            // still excluded.
            Assert.Equal(1700m, limit.TotalWeightUsed(order));
        }
    }
}
