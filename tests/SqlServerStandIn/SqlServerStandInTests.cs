using System;
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace Tests.SqlServerStandIn
{
    /// <summary>Plain SqlClient calls in the shapes the data layer (021 Engine, PersistentObject) sends.</summary>
    [Collection("SqlServer")]
    public class SqlServerStandInTests
    {
        const string CreateTable = "CREATE TABLE Products (ID int IDENTITY(1,1) NOT NULL, Name nvarchar(20) NOT NULL, Price decimal(18, 2) NULL DEFAULT ((0)), " +
            "Active bit NOT NULL DEFAULT ((1)), RecordCreated datetime NULL DEFAULT (getdate()), RecordVersion timestamp NULL, RecordDeleted bit NOT NULL DEFAULT ((0)), " +
            "CONSTRAINT PK_Products PRIMARY KEY (ID))";

        readonly SqlServerFixture server;
        public SqlServerStandInTests(SqlServerFixture server) { this.server = server; }

        static object Scalar(SqlConnection c, string sql, SqlTransaction tx = null)
        {
            using (var cmd = new SqlCommand(sql, c, tx)) return cmd.ExecuteScalar();
        }

        static DataTable Fill(SqlConnection c, string sql)
        {
            var dt = new DataTable();
            using (var a = new SqlDataAdapter(new SqlCommand(sql, c))) a.Fill(dt);
            return dt;
        }

        static int Insert(SqlConnection c, string name, decimal price, SqlTransaction tx = null)
        {
            using (var cmd = new SqlCommand("INSERT Products (Name,Price,Active) VALUES (@Name,@Price,@Active) SELECT SCOPE_IDENTITY()", c, tx))
            {
                cmd.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar) { Value = name });
                cmd.Parameters.Add(new SqlParameter("@Price", SqlDbType.Decimal) { Value = price });
                cmd.Parameters.Add(new SqlParameter("@Active", SqlDbType.Bit) { Value = true });
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        SqlConnection Open()
        {
            var c = new SqlConnection(server.NewDatabase());
            c.Open();
            Scalar(c, CreateTable);
            return c;
        }

        [Fact]
        public void InsertGivesScopeIdentityAndReadsBackDeclaredTypes()
        {
            using (var c = Open())
            {
                Assert.Equal(1, Insert(c, "Gravel", 12.5m));
                Assert.Equal(2, Insert(c, "Sand", 3m));
                var row = Fill(c, "SELECT ID,Name,Price,Active,RecordCreated,CAST (RecordVersion AS int),RecordDeleted FROM Products WHERE ID = 2").Rows[0];
                Assert.Equal(2, (int)row["ID"]);
                Assert.Equal("Sand", (string)row["Name"]);
                Assert.Equal(3.00m, (decimal)row["Price"]);
                Assert.True((bool)row["Active"]);
                Assert.InRange((DateTime)row["RecordCreated"], DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5));
                Assert.IsType<int>(row[5]);
                Assert.False((bool)row["RecordDeleted"]);
            }
        }

        [Fact]
        public void CatalogViewsDescribeColumnsAsGetColumnsReadsThem()
        {
            using (var c = Open())
            {
                var dt = Fill(c, "SELECT syscolumns.name AS Name, systypes.type AS Type, syscolumns.length AS Length, " +
                    " cast(syscolumns.isnullable as bit) AS AllowNull, CAST((CASE syscolumns.status WHEN 128 THEN 1 ELSE 0 END) AS bit) AS [Identity], syscomments.text AS [Default] " +
                    " FROM syscolumns INNER JOIN  systypes ON syscolumns.xusertype = systypes.xusertype INNER JOIN  sysobjects ON syscolumns.id = sysobjects.id LEFT OUTER JOIN " +
                    " syscomments ON cdefault = syscomments.id  WHERE sysobjects.name = 'Products' AND syscolumns.name <> 'rowversion' AND syscolumns.name <> 'rowguid' AND syscolumns.name <> 'hostname'" +
                    " ORDER BY syscolumns.colid");
                Assert.Equal(7, dt.Rows.Count);
                Assert.Equal(new object[] { "ID", 56, 4, false, true, DBNull.Value }, Row(dt, 0));
                Assert.Equal(new object[] { "Name", 39, 40, false, false, DBNull.Value }, Row(dt, 1));
                Assert.Equal(new object[] { "Price", 55, 9, true, false, "((0))" }, Row(dt, 2));
                Assert.Equal(new object[] { "RecordCreated", 61, 8, true, false, "(getdate())" }, Row(dt, 4));
                Assert.Equal(45, Convert.ToInt32(dt.Rows[5][1]));
            }
        }

        static object[] Row(DataTable dt, int i)
        {
            var r = dt.Rows[i];
            return new object[] { r[0], Convert.ToInt32(r[1]), Convert.ToInt32(r[2]), r[3], r[4], r[5] };
        }

        [Fact]
        public void UpdateCountAndExistsFollowTheRows()
        {
            using (var c = Open())
            {
                Insert(c, "Gravel", 1m);
                Insert(c, "Sand", 2m);
                using (var cmd = new SqlCommand("UPDATE Products SET RecordDeleted = @RecordDeleted WHERE ID = 1", c))
                {
                    cmd.Parameters.AddWithValue("@RecordDeleted", true);
                    Assert.Equal(1, cmd.ExecuteNonQuery());
                }
                Assert.Equal(1, Convert.ToInt32(Scalar(c, "SELECT count(*) FROM Products WHERE RecordDeleted = 0")));
                Assert.Equal("true", Scalar(c, "IF EXISTS (SELECT * FROM Products WHERE name = 'SAND') SELECT 'true' ELSE SELECT 'false'"));
                Assert.Equal("false", Scalar(c, "IF EXISTS (SELECT * FROM Products WHERE RecordDeleted = 0 AND Name LIKE 'grav%') SELECT 'true' ELSE SELECT 'false'"));
                Assert.Equal(2m, Scalar(c, "SELECT isnull(sum(Price),0) FROM Products WHERE RecordDeleted = 0"));
            }
        }

        [Fact]
        public void RolledBackTransactionLeavesNoRow()
        {
            using (var c = Open())
            {
                var tx = c.BeginTransaction();
                Insert(c, "Gravel", 1m, tx);
                Assert.Equal(1, Convert.ToInt32(Scalar(c, "SELECT count(*) FROM Products", tx)));
                tx.Rollback();
                Assert.Equal(0, Convert.ToInt32(Scalar(c, "SELECT count(*) FROM Products")));
                tx = c.BeginTransaction();
                Insert(c, "Sand", 1m, tx);
                tx.Commit();
                Assert.Equal(1, Convert.ToInt32(Scalar(c, "SELECT count(*) FROM Products")));
            }
        }

        [Fact]
        public void BadStatementsRaiseSqlException()
        {
            using (var c = Open())
            {
                Assert.Equal(208, Assert.Throws<SqlException>(() => Scalar(c, "SELECT * FROM Missing")).Number);
                Assert.Equal(102, Assert.Throws<SqlException>(() => Scalar(c, "SELECT Name FROM Products WHERE")).Number);
                var e = Assert.Throws<SqlException>(() => Insert(c, new string('x', 21), 1m));
                Assert.Contains("String or binary data would be truncated", e.Message);
                Assert.Equal(1, Convert.ToInt32(Scalar(c, "SELECT 1")));
            }
        }

        [Fact]
        public void BatchesWithVariablesTempTablesAndOutputRun()
        {
            using (var c = Open())
            {
                for (int i = 1; i <= 5; i++) Insert(c, "P" + i, i);
                Scalar(c, "ALTER TABLE Products ADD RunningNo int NOT NULL DEFAULT ((7))");
                Assert.Equal(8, Convert.ToInt32(Scalar(c, "Declare @outputTable table (RunningNo Int); UPDATE Products SET RunningNo = RunningNo + 1 " +
                    "OUTPUT INSERTED.RunningNo INTO @outputTable WHERE ID = 2 SELECT RunningNo from @outputTable")));
                var page = Fill(c, "DECLARE @topMin int, @topMax int, @minrefno int, @maxrefno int SET @topMin = 2 SET @topMax = 4 " +
                    "SELECT TOP(@topMin) ID INTO #tmpListMin FROM Products WHERE RecordDeleted = 0 ORDER BY ID " +
                    "SELECT TOP(@topMax) ID INTO #tmpListMax FROM Products WHERE RecordDeleted = 0 ORDER BY ID " +
                    "SELECT @minrefno = isnull(max(ID), 0) + 1 FROM #tmpListMin SELECT @maxrefno = isnull(max(ID), 0) FROM #tmpListMax " +
                    "SELECT *, CAST(ID AS nvarchar(10)) + ' - ' + Name AS Product FROM Products WHERE RecordDeleted = 0 AND ID between @minrefno AND @maxrefno ORDER BY ID");
                Assert.Equal(2, page.Rows.Count);
                Assert.Equal("3 - P3", page.Rows[0]["Product"]);
                Assert.Equal(1, Convert.ToInt32(Scalar(c, "SELECT count(*) FROM Products WHERE RecordCreated > '01/31/2000 13:00:00' AND " +
                    "CONVERT(VARCHAR, RecordCreated, 120) LIKE '____-__-__ __:__:__' AND DATEDIFF(d, RecordCreated, GETDATE()) = 0 AND ID = 1")));
                Assert.False(string.IsNullOrEmpty((string)Scalar(c, "SELECT @@SERVERNAME")));
            }
        }

        [Fact]
        public void ScalarFunctionsRunInSelectAndWhere_HostNameAndTimestampsFillOnWrite()
        {
            using (var c = Open())
            {
                Insert(c, "Gravel", 12.5m);
                Insert(c, "Sand", 3m);
                Scalar(c, "CREATE FUNCTION dbo.PriceTimes (@ID int, @Factor int) RETURNS decimal(18, 2) AS BEGIN DECLARE @p decimal(18, 2) " +
                    "SELECT @p = Price FROM Products WHERE ID = @ID IF @p IS NULL RETURN 0 RETURN @p * @Factor END");
                Assert.Equal(25m, Scalar(c, "SELECT dbo.PriceTimes(1, 2)"));
                Assert.Equal(0m, Scalar(c, "SELECT dbo.PriceTimes(9, 2)"));
                Assert.Equal("Sand", Scalar(c, "SELECT Name FROM Products WHERE dbo.PriceTimes(ID, 10) = 30"));
                Assert.Equal(Environment.MachineName, Scalar(c, "SELECT host_name()"));
                var inserted = (byte[])Scalar(c, "SELECT RecordVersion FROM Products WHERE ID = 2");
                Scalar(c, "UPDATE Products SET Price = 4 WHERE ID = 2");
                Assert.NotEqual(inserted, (byte[])Scalar(c, "SELECT RecordVersion FROM Products WHERE ID = 2"));
            }
        }
    }
}
