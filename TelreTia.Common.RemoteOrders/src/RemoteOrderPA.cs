/*
 * Copies client and product master data into the local database from an external SQL Server
 * database, whose connection string comes from the ExportSQL setting, and flags clients listed in
 * KunderPAHI as deleted. StartProcessPrimaryData runs the client import, the deletion pass and the
 * product import one after another, while Timer_Elapsed starts each on its own thread. Each step
 * first reads its whole source into a DataTable, then writes every row through Engine inside a
 * single local transaction. The order-processing overrides are empty.
 */
using System;
using TelreTia.Common.BusinessObjects;
using System.Data.SqlClient;
using System.Data;
using System.Timers;
using System.Threading;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderPA : RemoteOrder
    {
        /// <summary>
        /// The interval is in milliseconds: 10 * 60 * 1000 = 600000.
        /// </summary>
        System.Timers.Timer m_Timer = new System.Timers.Timer(10 * 60 * 1000); //10 mins
        string m_SQLConnectionString = string.Empty;

        public RemoteOrderPA(TelreTia.Common.BusinessObjects.Department department, bool importLocally)
            : base(department, importLocally)
        {
            // Read once per instance, so a changed ExportSQL value is seen only by a new instance.
            // The setting is looked up for BOLibrary.CurrentDepartment, not for the department
            // passed in.
            m_SQLConnectionString = DBAccess.GetAppSetting("ExportSQL", string.Empty, null, BOLibrary.CurrentDepartment, null).Value;
            ProcessPrimaryData = true;

            if (!importLocally)
            {
            }
        }

        /// <summary>
        /// Runs the steps in this order on the caller's thread, and an exception from one stops the
        /// ones after it. Because the deletion pass runs after the import, an imported client that
        /// is also listed in KunderPAHI ends with RecordDeleted = 1.
        /// </summary>
        public override void StartProcessPrimaryData()
        {
            ImportClients();
            MarkClientsDeleted();
            ImportProducts();
        }

        public override void ReadRemoteOrders()
        {

        }

        protected override void BuildFields()
        {

        }

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return null;
        }

        protected override void ProcessOutput()
        {
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// Starts the three steps on separate named threads without waiting for them, so they may
        /// overlap and finish in any order.
        /// </summary>
        void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            ThreadStart job = new ThreadStart(ImportClients);
            Thread thread = new Thread(job);
            thread.Name = "ImportClients Thread";
            thread.Start();

            ThreadStart job1 = new ThreadStart(MarkClientsDeleted);
            Thread thread1 = new Thread(job1);
            thread1.Name = "Mark Clients Deleted Thread";
            thread1.Start();

            ThreadStart job2 = new ThreadStart(ImportProducts);
            Thread thread2 = new Thread(job2);
            thread2.Name = "Import Products Thread";
            thread2.Start();
        }

        /// <summary>
        /// Reads clients from the external database and passes every row to the ImportClientsPA
        /// procedure inside one local transaction; any failure rolls back the whole batch and the
        /// exception is passed on to the caller.
        /// </summary>
        private void ImportClients()
        {
            try
            {
                using (SqlConnection con = new SqlConnection(m_SQLConnectionString))
                {
                    //Import Clients
                    DataTable clients = new DataTable();
                    string selectCommand = string.Empty;
                    // An empty ExportClientView setting selects the nine fixed KunderPA columns.
                    // Otherwise every column of the named view is read.
                    string qry = DBAccess.GetAppSetting("ExportClientView", string.Empty, null, BOLibrary.CurrentDepartment, null).Value;
                    if (qry == string.Empty)
                    {
                        selectCommand = "SELECT KundeID, Navn, Adresse1, Adresse2, PostNr, Sted, Telefon, Fax, Mobil From KunderPA WHERE (Navn IS NOT NULL)";
                    }
                    else
                    {
                        selectCommand = "SELECT * FROM " + qry;
                    }
                    // Fill opens and closes the external connection itself. The local writes go
                    // through Engine.DBConnection instead, so the external read lies outside the
                    // local transaction.
                    SqlDataAdapter sqlAdapter1 = new SqlDataAdapter(selectCommand, con);
                    sqlAdapter1.Fill(clients);
                    TelreTia.Common.DBEngine.Engine.BeginTransaction();
                    // Each row gets a new command. An empty source still begins and commits an
                    // empty transaction.
                    foreach (DataRow client in clients.Rows)
                    {
                        SqlCommand command = new SqlCommand();
                        command.Connection = TelreTia.Common.DBEngine.Engine.DBConnection;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "ImportClientsPA";
                        // Columns are taken by position, not by name, so the source must list them
                        // in this order. Null cells arrive as DBNull and are passed on as SQL
                        // NULL.
                        command.Parameters.AddWithValue("@RefNo", client[0]);
                        command.Parameters.AddWithValue("@Name", client[1]);
                        command.Parameters.AddWithValue("@Address1", client[2]);
                        command.Parameters.AddWithValue("@Address2", client[3]);
                        command.Parameters.AddWithValue("@PostNr", client[4]);
                        command.Parameters.AddWithValue("@Sted", client[5]);
                        command.Parameters.AddWithValue("@Phone", client[6]);
                        command.Parameters.AddWithValue("@Fax", client[7]);
                        command.Parameters.AddWithValue("@Mobil", client[8]);
                        // With a configured view, columns 9 and 10 are sent as well, so the view
                        // needs at least eleven columns. The default query has only nine, which is
                        // why these two are added only in that case.
                        if (qry != string.Empty)
                        {
                            command.Parameters.AddWithValue("@Kundenavn", client[9]);
                            command.Parameters.AddWithValue("@Avtaletype", client[10]);
                        }
                        TelreTia.Common.DBEngine.Engine.ExecuteCommand(command);
                    }
                    TelreTia.Common.DBEngine.Engine.CommitTransaction();
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                // The rollback undoes every row already sent in this run, and the bare throw keeps
                // the original stack trace.
                TelreTia.Common.DBEngine.Engine.RollbackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Sets RecordDeleted = 1 on each local client whose RefNo matches a KundeID in KunderPAHI
        /// with a non-null name. IDs with no local match change nothing, and all updates commit or
        /// roll back together.
        /// </summary>
        private void MarkClientsDeleted()
        {
            try
            {
                using (SqlConnection con = new SqlConnection(m_SQLConnectionString))
                {
                    DataTable clients = new DataTable();
                    string selectCommand = string.Empty;
                    selectCommand = "SELECT KundeID From KunderPAHI WHERE (Navn IS NOT NULL)";
                    SqlDataAdapter sqlAdapter1 = new SqlDataAdapter(selectCommand, con);
                    sqlAdapter1.Fill(clients);
                    TelreTia.Common.DBEngine.Engine.BeginTransaction();
                    foreach (DataRow client in clients.Rows)
                    {
                        SqlCommand command = new SqlCommand();
                        command.Connection = TelreTia.Common.DBEngine.Engine.DBConnection;
                        command.CommandType = CommandType.Text;
                        // The external ID is sent as a parameter rather than pasted into the SQL
                        // text.
                        command.CommandText = "UPDATE Clients SET RecordDeleted = 1 WHERE RefNo = @RefNo";
                        command.Parameters.AddWithValue("@RefNo", client[0]);
                        TelreTia.Common.DBEngine.Engine.ExecuteCommand(command);
                    }
                    TelreTia.Common.DBEngine.Engine.CommitTransaction();
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                TelreTia.Common.DBEngine.Engine.RollbackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Same pattern as the client import: one local transaction per run, rolled back and
        /// passed on to the caller on any error.
        /// </summary>
        private void ImportProducts()
        {
            try
            {
                using (SqlConnection con = new SqlConnection(m_SQLConnectionString))
                {
                    //Import Products
                    DataTable products = new DataTable();
                    string selectCommand = string.Empty;
                    // An empty ExportProductView setting uses the eight fixed VarerPA columns.
                    // With a view, all of its columns are read, but only the first eight are
                    // passed on, by position.
                    string qry = DBAccess.GetAppSetting("ExportProductView", string.Empty, null, BOLibrary.CurrentDepartment, null).Value;
                    if (qry == string.Empty)
                    {
                        selectCommand = "SELECT Varenr, Varenavn, Enhetspris, Varegruppe, Enhet, Retning, Behandling, Moms From VarerPA";
                    }
                    else
                    {
                        selectCommand = "SELECT * FROM " + qry;
                    }
                    SqlDataAdapter sqlAdapter2 = new SqlDataAdapter(selectCommand, con);
                    sqlAdapter2.Fill(products);
                    TelreTia.Common.DBEngine.Engine.BeginTransaction();
                    foreach (DataRow product in products.Rows)
                    {
                        SqlCommand command = new SqlCommand();
                        command.Connection = TelreTia.Common.DBEngine.Engine.DBConnection;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "ImportProductsPA";
                        // The mapping is positional, from column 0 to @RefNo through column 7 to
                        // @Tax, so a configured view must keep this column order.
                        command.Parameters.AddWithValue("@RefNo", product[0]);
                        command.Parameters.AddWithValue("@Name", product[1]);
                        command.Parameters.AddWithValue("@UnitPrice1", product[2]);
                        command.Parameters.AddWithValue("@ProductGroup", product[3]);
                        command.Parameters.AddWithValue("@Unit", product[4]);
                        command.Parameters.AddWithValue("@Direction", product[5]);
                        command.Parameters.AddWithValue("@ProductType", product[6]);
                        command.Parameters.AddWithValue("@Tax", product[7]);
                        TelreTia.Common.DBEngine.Engine.ExecuteCommand(command);
                    }
                    TelreTia.Common.DBEngine.Engine.CommitTransaction();
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                TelreTia.Common.DBEngine.Engine.RollbackTransaction();
                throw;
            }
        }
    }
}
