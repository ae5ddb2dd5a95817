/*
 * Exercises the static Engine against its own database with a Products table made of identity,
 * row-version, created, edited and deleted-flag columns. Tests cover column metadata,
 * PersistentObject insert, read and update, a parameterised insert undone by rollback, re-reading
 * a PersistentCollection under new criteria, and a failing statement. Engine.ConnectionString and
 * the transaction state are static, so all tests share them and depend on the SqlServer collection
 * running them one at a time.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TelreTia.Common.DBEngine;
using Xunit;

namespace Tests.DBEngine
{
    /// <summary>
    /// The DBEngine's Engine and PersistentObject, as every business object uses them, against the SQL Server stand-in.
    /// </summary>
    [Collection("SqlServer")]
    public class EngineTests
    {
        /// <summary>
        /// xUnit creates an instance per test, so this runs before every test. Because
        /// ConnectionString is static, it redirects every Engine call to the database NewDatabase
        /// returns and creates the table there.
        /// </summary>
        public EngineTests(SqlServerFixture server)
        {
            Engine.ConnectionString = server.NewDatabase("Engine");
            Engine.ExecuteCommand(new SqlCommand("CREATE TABLE Products (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, " +
                "RecordVersion timestamp NULL, RecordCreated datetime NULL DEFAULT (getdate()), RecordEdited datetime NULL, " +
                "RecordDeleted bit NOT NULL DEFAULT ((0)), Name nvarchar(50) NULL, Price money NULL)"));
        }

        [Fact]
        public void PersistentObject_WritesReadsAndUpdatesARow()
        {
            // The table declares Price and ID, but lookup by lower-case names succeeds, so the
            // Columns indexer matches names regardless of case.
            Columns columns = Engine.GetColumns("Products");
            Assert.Equal(SqlDbType.Money, columns["price"].ColumnType);
            Assert.True(columns["id"].Identity);

            var product = new PersistentObject("Products");
            product["name"].Value = "Gravel";
            product["price"].Value = 12.5m;
            // Write on a new object inserts a row. Afterwards IsNew is false and ID holds the
            // identity value the database assigned, which starts at 1 and is therefore above 0.
            Assert.True(product.Write());
            Assert.False(product.IsNew);
            Assert.True(product.ID > 0);

            var read = new PersistentObject("Products");
            Assert.True(read.Read(product.ID));
            Assert.Equal("Gravel", read["name"].Value);
            Assert.Equal(12.5m, (decimal)read["price"].Value);

            read["price"].Value = 14m;
            Assert.True(read.Write());
            // Money comes back as text with four decimals, so 14 reads as "14.0000". A count of 1
            // for Gravel shows the second Write updated the row and did not insert another.
            Assert.Equal("14.0000", Engine.ExtecuteSQLReturnResult("SELECT Price FROM Products WHERE ID = " + product.ID));
            Assert.Equal(1, Engine.GetCount("Products", "Name = 'Gravel'"));
        }

        [Fact]
        public void ParameterisedStatementInARolledBackTransaction_LeavesNothing()
        {
            // Seeing 1 inside the transaction shows that GetCount reads through the open
            // transaction. After rollback, TransactionInProgress is false and the count drops to
            // 0.
            Engine.BeginTransaction();
            var insert = new SqlCommand("INSERT INTO Products (Name, Price) VALUES (@Name, @Price)");
            insert.Parameters.AddWithValue("@Name", "Sand");
            insert.Parameters.AddWithValue("@Price", 3m);
            Engine.ExecuteCommand(insert);
            Assert.Equal(1, Engine.GetCount("Products", "Name = 'Sand'"));
            Engine.RollbackTransaction();

            Assert.False(Engine.TransactionInProgress);
            Assert.Equal(0, Engine.GetCount("Products", "Name = 'Sand'"));
        }

        [Fact]
        public void PersistentCollection_ReadAgainWithOtherCriteria_HoldsOnlyTheNewRows()
        {
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO Products (Name, Price) VALUES ('Gravel', 1)"));
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO Products (Name, Price) VALUES ('Sand', 2)"));

            // Each ReadCollection replaces the rows held and does not append. After reading Gravel
            // and then Sand, Count is 1 and the only row is Sand.
            var products = new PersistentCollection("Products");
            products.Criteria = "Name = 'Gravel'";
            products.ReadCollection();
            products.Criteria = "Name = 'Sand'";
            products.ReadCollection();

            Assert.Equal(1, products.Count);
            Assert.Equal("Sand", products.TableValue.Rows[0]["Name"]);
        }

        [Fact]
        public void BadStatement_ReachesTheCallerAfterTheRetries()
        {
            // The missing table makes the statement fail. Whatever handling Engine applies, an
            // exception of some type must still reach the caller.
            Assert.ThrowsAny<Exception>(() => Engine.ExtecuteSQLReturnResult("SELECT Name FROM NoSuchTable"));
        }
    }
}
