/*
 * Drives the data copy form end to end. Two fresh databases get the same Customers table: the
 * source with three rows, the destination with one row that shares a key. The form logs into both,
 * the table is added with default options, and a script is generated. The script is read from the
 * result window's private view and run against the destination. The destination must then hold its
 * own row 1 unchanged plus the source's rows 2 and 3, including a quoted name and a NULL. Controls
 * and handlers are private, so they are reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelreTia.Common.ImportExport;
using Xunit;

namespace Tests.ImportExport
{
    /// <summary>
    /// The data copy form connects to a source and a destination database on the SQL Server stand-in, a table is
    /// chosen with its default options, and the generated script, run on the destination, copies the rows missing there.
    /// </summary>
    [Collection("SqlServer")]
    public class DataCopyTests
    {
        /// <summary>
        /// Covers public and non-public instance members, so both control fields and event handlers
        /// are found.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly SqlServerFixture m_Server;

        public DataCopyTests(SqlServerFixture server)
        {
            m_Server = server;
        }

        private static void Execute(string connectionString, string sql)
        {
            using (SqlConnection c = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(sql, c))
            {
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Throws NullReferenceException if no field has that name, and InvalidCastException if the
        /// field is not a T.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        /// <summary>
        /// Calls the named handler directly with a null sender and empty arguments, bypassing the
        /// control. The handlers used here must therefore not depend on the sender.
        /// </summary>
        private static void Click(Form form, string handler)
        {
            form.GetType().GetMethod(handler, Any).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Fills one side's four login boxes from the connection string. The side is "Source" or
        /// "Destination" and forms names such as txtSourceServerName. Only server, user, password
        /// and database are carried over, so the fixture's connection must use a SQL login.
        /// </summary>
        private static void Login(DataCopy form, string side, SqlConnectionStringBuilder db)
        {
            Field<TextBox>(form, "txt" + side + "ServerName").Text = db.DataSource;
            Field<TextBox>(form, "txt" + side + "UserName").Text = db.UserID;
            Field<TextBox>(form, "txt" + side + "Password").Text = db.Password;
            Field<TextBox>(form, "txt" + side + "Database").Text = db.InitialCatalog;
        }

        [Fact]
        public void GeneratedScript_WithDefaultOptions_CopiesTheRowsMissingInTheDestination()
        {
            const string table = "CREATE TABLE Customers (ID int NOT NULL PRIMARY KEY, Name nvarchar(50) NULL, Amount decimal(10,2) NULL)";
            SqlConnectionStringBuilder source = new SqlConnectionStringBuilder(m_Server.NewDatabase("Src"));
            SqlConnectionStringBuilder destination = new SqlConnectionStringBuilder(m_Server.NewDatabase("Dst"));
            // Row 2's name holds an escaped apostrophe and row 3 has a NULL name, so the script
            // must quote text and write NULL correctly.
            Execute(source.ConnectionString, table + "; INSERT INTO Customers VALUES (1, 'A', 5); INSERT INTO Customers VALUES (2, 'O''Brien', 12.5); INSERT INTO Customers VALUES (3, NULL, 3)");
            // The destination already has ID 1 with other values, which the script must leave
            // alone.
            Execute(destination.ConnectionString, table + "; INSERT INTO Customers VALUES (1, 'Old', 1)");

            using (DataCopy form = new DataCopy())
            {
                form.Show();
                Login(form, "Source", source);
                Login(form, "Destination", destination);
                Click(form, "btnConnect_Click");

                ListBox available = Field<ListBox>(form, "lstAvailableTables");
                Assert.Equal(new[] { "Customers" }, available.Items.Cast<object>().Select(o => o.ToString()));

                Click(form, "bntAdd_Click");
                // "Only rows missing in destination" is on: the source rows are read with a query that names the
                // destination database (Dst..Customers).
                Assert.True(Field<CheckBox>(form, "chkOnlyRowsMissing").Checked);
                Click(form, "btnGenerate_Click");

                // Generating opens a DataCopyViewResult window. Single fails if none, or more than
                // one, is open.
                Form result = Application.OpenForms.Cast<Form>().OfType<DataCopyViewResult>().Single();
                string script = Field<ViewScript>(result, "m_ScriptView").SourceScript;
                result.Close();

                // The script first switches to the destination database, so it targets that
                // database whatever the connection's default is.
                Assert.StartsWith("USE " + destination.InitialCatalog, script);
                Execute(destination.ConnectionString, script);
            }

            DataTable copied = new DataTable();
            using (SqlDataAdapter adapter = new SqlDataAdapter("SELECT ID, Name, Amount FROM Customers ORDER BY ID", destination.ConnectionString))
                adapter.Fill(copied);
            // Row 1 keeps "Old" and 1, which shows that existing keys are skipped rather than
            // overwritten.
            Assert.Equal(new object[] { 1, "Old", 1m }, copied.Rows[0].ItemArray);
            Assert.Equal(new object[] { 2, "O'Brien", 12.5m }, copied.Rows[1].ItemArray);
            Assert.Equal(new object[] { 3, DBNull.Value, 3m }, copied.Rows[2].ItemArray);
            Assert.Equal(3, copied.Rows.Count);
        }
    }
}
