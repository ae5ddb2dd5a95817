/*
 * Exercises Order and OrderLine: weight arithmetic, discounts, VAT and total rounding, the minimum
 * charge, voiding, and reading orders back singly or as a GenericCollection. xUnit builds a new
 * instance for every test, so each test gets its own database, with the static
 * Engine.ConnectionString pointed at it by the constructor. Some tests change static BOLibrary
 * settings; Dispose puts them back so the next test starts from the defaults. Line and NewOrder
 * build the usual two-line order that most tests weigh and total.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using Xunit;

namespace Tests.BusinessObjects
{
    /// <summary>
    /// Order and OrderLine (BusinessObjects) against the SQL Server stand-in. Every PersistentObject reads its
    /// columns from the database when it is built (Engine.GetColumns), so the rule tests use a
    /// database too; they write nothing.
    /// </summary>
    [Collection("SqlServer")]
    public class OrderTests : IDisposable
    {
        // Columns every table of the application has.
        const string Common = "ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RecordVersion timestamp NULL, RecordCreated datetime NULL DEFAULT (getdate()), " +
            "RecordEdited datetime NULL, RecordDeleted bit NOT NULL DEFAULT ((0))";

        /// <summary>
        /// Columns the business objects read when they are built. There are no foreign keys, so the
        /// order in which the tables are created does not matter.
        /// </summary>
        static readonly string[] Tables =
        {
            "Orders (" + Common + ", DFD bit NULL, DepartmentID int NULL, DepRunningNo int NULL, Status int NULL, ClientID int NULL, ProjectID int NULL, " +
                "S1_DateTime datetime NULL, S2_DateTime datetime NULL, Payment bit NULL, Direction bit NULL, ReferenceNo nvarchar(30) NULL, " +
                "Notes nvarchar(255) NULL, Notes2 nvarchar(255) NULL, ExportedID int NULL, InvoiceNumber nvarchar(255) NULL, MinimumCharge decimal(18, 4) NULL, " +
                "CreditFromID int NULL, CreditReason nvarchar(30) NULL, CreditApproval nvarchar(30) NULL, UserID int NULL, UnFinished_DateTime datetime NULL)",
            "OrderLines (" + Common + ", OrderID int NULL, ProductID int NULL, ProductName nvarchar(100) NULL, UnitID int NULL, ChosenUnitID int NULL, " +
                "CustomerID int NULL, ContainerID int NULL, WheighingNo int NULL, TypeOfWeighing int NULL, S1_Weight decimal(18, 4) NULL, " +
                "S2_Weight decimal(18, 4) NULL, S1_DateTime datetime NULL, S2_DateTime datetime NULL, AdjustmentWeight decimal(18, 4) NULL DEFAULT ((0)), " +
                "RejectedPercent decimal(18, 4) NULL, M3Stk decimal(18, 4) NULL, ProdUnitPrice decimal(18, 4) NULL, DiscountValue decimal(18, 4) NULL, " +
                "DiscountType int NULL, BaseAmount decimal(18, 4) NULL, VATPercent decimal(18, 4) NULL, PricingMethod int NULL, Category int NULL, CalcFormula int NULL)",
            "Departments (" + Common + ", Name nvarchar(50) NULL, LastRunningNo int NULL, SQLServerName nvarchar(50) NULL)",
            "Companies (" + Common + ", Name nvarchar(50) NULL)",
            "Users (" + Common + ", Name nvarchar(50) NULL)",
            "AppSettings (" + Common + ", Name nvarchar(100) NULL, Value nvarchar(255) NULL, Type int NULL, CompanyID int NULL, DepartmentID int NULL, " +
                "UserID int NULL, MachineID nvarchar(50) NULL, Remarks nvarchar(255) NULL, ValueEx ntext NULL)",
        };

        /// <summary>
        /// Engine.ConnectionString is static, so these tests are only correct while the "SqlServer"
        /// collection keeps them from running in parallel.
        /// </summary>
        public OrderTests(SqlServerFixture server)
        {
            Engine.ConnectionString = server.NewDatabase("Orders");
            foreach (string table in Tables)
                Engine.ExecuteCommand(new SqlCommand("CREATE TABLE " + table));
        }

        public void Dispose()
        {
            // default(TelreTiaApps) is the enum's zero value; this undoes the WeighingSystem
            // choice made by the minimum-charge tests.
            BOLibrary.CurrentApplication = default(TelreTiaApps);
            BOLibrary.UseDocumentLevelRounding = false;
            BOLibrary.OrderMinCharge = 0;
        }

        /// <summary>
        /// The line is linked to its order before being added. WheighingNo is read after AddLine,
        /// so the first line gets 1 and the second gets 2.
        /// </summary>
        static OrderLine Line(Order order, decimal s1, decimal s2, decimal baseAmount, decimal vatPercent)
        {
            OrderLine line = new OrderLine();
            line.Order = order;
            order.Lines.AddLine(line);
            line.S1_Weight = s1;
            line.S2_Weight = s2;
            line.BaseAmount = baseAmount;
            line.VATPercent = vatPercent;
            line.WheighingNo = order.Lines.Count;
            return line;
        }

        /// <summary>
        /// Line one weighs 30000 and 10000 (net 20000) on a base of 9400; line two weighs 5000 and
        /// 15000 (net 10000) on 10.005, which exercises half-cent rounding. Both lines carry 25 %
        /// VAT.
        /// </summary>
        static Order NewOrder(Department department, string reference)
        {
            Order order = new Order();
            order.Department = department;
            order.ReferenceNo = reference;
            order.Status = OrderStatuses.Closed;
            Line(order, 30000, 10000, 9400m, 25);
            Line(order, 5000, 15000, 10.005m, 25);
            return order;
        }

        [Fact]
        public void OrderWithTwoLinesIsWrittenAndReadBackWithItsTotals()
        {
            Department department = new Department();
            department.Name = "Quarry";
            // LastRunningNo 41 makes the written order take 42 as its DepRunningNo, checked below.
            department.LastRunningNo = 41;
            department.Write();

            Order order = NewOrder(department, "A-1");
            order.Lines[0].AdjustmentWeight = 200;
            order.Lines[0].RejectedPercent = 5;
            Assert.True(order.Write());

            Order read = new Order();
            read.Read(order.ID);
            Assert.Equal(42, read.DepRunningNo);
            Assert.Equal(2, read.Lines.Count);
            // Lines read back from the database point to the order's ID, not to an unsaved order.
            Assert.Equal(new[] { order.ID, order.ID }, read.Lines.Cast<OrderLine>().Select(l => l.Order.ID));
            // 20000 weighed, less 200 adjustment and 5 % rejected: 18800; the second line 10000.
            Assert.Equal(28800m, read.Lines.TotalNet());
            // Outside the weighing system the VAT is summed unrounded; the total adds the lines
            // rounded one by one: 9400 + 2350 and 10.01 + 2.50.
            Assert.Equal(2352.50125m, read.Lines.TotalVAT());
            // 10.005 becomes 10.01, so rounding goes half away from zero; banker's rounding would
            // give 10.00 and a total of 11762.50.
            Assert.Equal(11762.51m, read.TotalOrder());
        }

        [Fact]
        public void OrdersAreReadAsCollectionByCriteria()
        {
            // A null Department still writes. Two of the three orders share B-2, so the criteria
            // below must find exactly those.
            NewOrder(null, "A-1").Write();
            NewOrder(null, "B-2").Write();
            NewOrder(null, "B-2").Write();

            GenericCollection orders = new GenericCollection("Orders");
            // Criteria is a SQL fragment; RecordDeleted = 0 keeps voided orders out of the result.
            orders.Criteria = "RecordDeleted = 0 AND ReferenceNo = 'B-2'";
            orders.ReadCollection();

            Assert.Equal(2, orders.Count);
            // Orders read as a collection come with their lines loaded, two live lines each.
            Assert.All(orders.ToList<Order>(), o => Assert.Equal(2, o.Lines.CountNotDeleted));
        }

        [Fact]
        public void VoidingAClosedOrderWritesACreditTicketWithItsLines()
        {
            Order order = NewOrder(null, "A-1");
            order.S1_Datetime = new DateTime(2026, 3, 1, 8, 0, 0);
            order.S2_Datetime = new DateTime(2026, 3, 1, 9, 0, 0);
            order.Write();

            Order credit;
            // A closed order gets a separate credit ticket, returned through the out parameter.
            BOLibrary.DeleteOrder(order, "Wrong client", "Void", "OK by office", null, false, out credit);

            Order read = new Order();
            read.Read(credit.ID);
            Assert.NotEqual(order.ID, read.ID);
            // The credit is a new record that points back through CreditFromID and is marked both
            // DFD and deleted. It carries the same lines and the same total as the original, not
            // negated ones.
            Assert.Equal(order.ID, read.CreditFromID);
            Assert.True(read.DFD && read.IsDeleted);
            Assert.Equal(OrderStatuses.Closed, read.Status);
            Assert.Equal(2, read.Lines.Count);
            Assert.Equal(order.TotalOrder(), read.TotalOrder());
            // The credit's S2 time is the original's plus 100 ms, so the two tickets do not share
            // a timestamp.
            Assert.Equal(order.S2_Datetime.AddMilliseconds(100), read.S2_Datetime);
        }

        [Fact]
        public void NetIsWeighedDifferenceLessAdjustmentAndRejectedShare()
        {
            // S2 is the heavier weight here, yet Brut is still the larger value and Tara the
            // smaller, so the order of the two weighings does not matter.
            OrderLine line = new OrderLine();
            line.S1_Weight = 10000;
            line.S2_Weight = 30000;
            line.AdjustmentWeight = 200;
            line.RejectedPercent = 5;

            Assert.Equal(30000m, line.Brut);
            Assert.Equal(10000m, line.Tara);
            // 20000 weighed, 5 % rejected (1000), less the 200 adjustment, gives 18800. Taking the
            // adjustment off first would give 18810, so the percentage applies to the weighed
            // difference.
            Assert.Equal(18800m, line.Net);
        }

        [Fact]
        public void DiscountIsAShareForPercentAndAnAmountOtherwise()
        {
            OrderLine line = new OrderLine();
            line.ProdUnitPrice = 80;
            line.DiscountValue = 10;
            line.DiscountType = DiscountType.Percent;
            // Percent gives 80 less 10 %, which is 72; Value subtracts the 10 itself, which gives
            // 70.
            Assert.Equal(72m, line.ProductDiscountedPrice());
            line.DiscountType = DiscountType.Value;
            Assert.Equal(70m, line.ProductDiscountedPrice());
        }

        [Fact]
        public void DocumentLevelRoundingRoundsTheSumOnce()
        {
            Order order = new Order();
            Line(order, 0, 0, 10.005m, 25);
            Line(order, 0, 0, 10.005m, 25);

            // Each line 10.01 + 2.50.
            Assert.Equal(25.02m, order.TotalOrder());
            // The flag is static; Dispose resets it for the next test.
            BOLibrary.UseDocumentLevelRounding = true;
            // 2 * 12.50625 = 25.0125.
            Assert.Equal(25.01m, order.TotalOrder());
        }

        [Fact]
        public void MinimumChargeReplacesASmallerTotal()
        {
            // The minimum applies here only with WeighingSystem as the current application and
            // OrderMinimum in the price structure.
            BOLibrary.CurrentApplication = TelreTiaApps.WeighingSystem;
            BOLibrary.OrderMinCharge = 50;
            Order order = new Order();
            order.PriceStructure = new[] { PricingMethod.OrderMinimum };
            Line(order, 0, 0, 10.005m, 25);

            // One line totals 10.01 + 2.50 = 12.51, below 50, so the total becomes 50 and
            // MinimumCharge records it.
            Assert.Equal(50m, order.TotalOrder());
            Assert.Equal(50m, order.MinimumCharge);

            Line(order, 0, 0, 100m, 25);
            // 100 + 25 + 12.51 = 137.51 exceeds 50, so the order's own total is used and
            // MinimumCharge goes back to 0.
            Assert.Equal(137.51m, order.TotalOrder());
            Assert.Equal(0m, order.MinimumCharge);
        }

        [Fact]
        public void MinimumChargeIsClearedWhenTheTotalGrowsUnderTheExcludeSetting()
        {
            Department department = new Department();
            department.Name = "Quarry";
            department.Write();
            // The setting is stored per department as a text value, so the order below must carry
            // this department.
            SqlCommand setting = new SqlCommand("INSERT AppSettings (Name, Value, DepartmentID) VALUES ('ExcludeFromMinimumTicketCharge', 'True', @DepartmentID)");
            setting.Parameters.AddWithValue("@DepartmentID", department.ID);
            Engine.ExecuteCommand(setting);
            BOLibrary.CurrentApplication = TelreTiaApps.WeighingSystem;
            BOLibrary.OrderMinCharge = 50;
            Order order = new Order();
            order.Department = department;
            order.PriceStructure = new[] { PricingMethod.OrderMinimum };
            Line(order, 0, 0, 10.005m, 25);
            // With the setting on, a single small line still totals the 50 minimum.
            Assert.Equal(50m, order.TotalOrder());

            Line(order, 0, 0, 100m, 25);
            Assert.Equal(137.51m, order.TotalOrder());
            Assert.Equal(0m, order.MinimumCharge);
        }

        [Fact]
        public void PreviousWeightAfterTheLastWeighingIsTheLastSecondWeight()
        {
            Order order = new Order();
            // Both lines are products. The second line's first weight repeats the first line's
            // second weight, as in consecutive weighings.
            Line(order, 0, 12000, 0, 25).Category = ProductCategory.Product;
            Line(order, 12000, 9000, 0, 25).Category = ProductCategory.Product;

            // The previous weight is the last line's S2, 9000, and not the first line's.
            Assert.Equal(9000m, order.Lines.GetPreviousWeight());
        }

        [Fact]
        public void VoidingAnOpenOrderWithNoLinesMarksItDeleted()
        {
            Order order = new Order();
            order.ReferenceNo = "A-1";
            // An open order with no lines: voiding it closes and deletes the order itself, which
            // is why it is read back by its own ID below.
            order.Status = OrderStatuses.NewOrder;
            order.Write();

            Order credit;
            BOLibrary.DeleteOrder(order, "Wrong client", "Void", "OK by office", null, false, out credit);

            Order read = new Order();
            read.Read(order.ID);
            Assert.True(read.IsDeleted);
            Assert.Equal(OrderStatuses.Closed, read.Status);
        }
    }
}
