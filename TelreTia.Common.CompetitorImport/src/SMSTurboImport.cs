/*
 * A Windows form that copies customers, vehicles and products from one SQL Server database into
 * another. Clicking Import locks the form and starts importWorker. Its DoWork handler builds a
 * connection string from the text boxes, opens one connection and one transaction, and runs each
 * checked section. A section runs a script from SqlResources with both database names filled in,
 * then some follow-up UPDATEs. Each step passes an int code to ReportProgress, and
 * importWorker_ProgressChanged turns that code into a log line. importWorker_RunWorkerCompleted
 * unlocks the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Data.SqlClient;

namespace TelreTia.Common.CompetitorImport
{
    public partial class SMSTurboImport : Form
    {
        // Report progress flags
        const int ConnectionOpened = 1;
        /// <summary>
        /// Error codes are negative and the others positive. Every value is distinct, so
        /// importWorker_ProgressChanged writes at most one log line per report.
        /// </summary>
        const int ConnectionError = -1;
        const int ConnectionClosed = 8;
        const int ImportingVehicles = 2;
        const int ImportingVehiclesOk = 3;
        const int ImportingVehiclesError = -2;
        const int ImportingClients = 4;
        const int ImportingClientsOk = 5;
        const int ImportingClientsError = -3;
        const int ImportingProducts = 6;
        const int ImportingProductsOk = 7;
        const int ImportingProductsError = -4;

        // Connection string
        string connectionString = string.Empty;

        public SMSTurboImport()
        {
            InitializeComponent();
        }

        private void importButton_Click( object sender, EventArgs e )
        {
            logBox.Items.Clear();

            // The inputs and both buttons stay disabled until importWorker_RunWorkerCompleted. The
            // settings can't change while DoWork reads them, and Import can't call RunWorkerAsync
            // again while the worker is busy, which would throw.
            databaseBox.Enabled = false;
            importBox.Enabled = false;
            importButton.Enabled = false;
            cancelButton.Enabled = false;

            importWorker.RunWorkerAsync();
        }

        /// <summary>
        /// DoWork catches every exception, so this runs after success and failure alike and
        /// re-enables the whole form.
        /// </summary>
        private void importWorker_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
        {
            databaseBox.Enabled = true;
            importBox.Enabled = true;
            importButton.Enabled = true;
            cancelButton.Enabled = true;
        }

        private void importWorker_ProgressChanged( object sender, ProgressChangedEventArgs e )
        {
            // DoWork reports only values from 10 to 100, which fit the progress bar's default 0 to
            // 100 range. For example, starting vehicles reports 50.
            importProgress.Value = e.ProgressPercentage;

            // UserState is cast to int without a check, because every ReportProgress call in
            // DoWork passes one of the constants above.
            if ((int)e.UserState == ConnectionOpened)
                logBox.Items.Add("[Info] Connection opened");
            if ((int)e.UserState == ConnectionError)
                logBox.Items.Add("[Error] Conenction error");

            if ((int)e.UserState == ImportingClients)
                logBox.Items.Add("[Info] Importing clients...");
            if ((int)e.UserState == ImportingClientsOk)
                logBox.Items.Add("[Info] Clients imported");
            if ((int)e.UserState == ImportingClientsError)
                logBox.Items.Add("[Error] Error while importing clients");

            if ((int)e.UserState == ImportingProducts)
                logBox.Items.Add("[Info] Importing products...");
            if ((int)e.UserState == ImportingProductsOk)
                logBox.Items.Add("[Info] Products imported");
            if ((int)e.UserState == ImportingProductsError)
                logBox.Items.Add("[Error] Error while importing products");

            if ((int)e.UserState == ImportingVehicles)
                logBox.Items.Add("[Info] Importing vehicles...");
            if ((int)e.UserState == ImportingVehiclesOk)
                logBox.Items.Add("[Info] Vehicles imported");
            if ((int)e.UserState == ImportingVehiclesError)
                logBox.Items.Add("[Error] Error while importing vehicles");

            if ((int)e.UserState == ConnectionClosed)
                logBox.Items.Add("[Info] Done.");

            // Selecting the last item keeps the newest message in view. A code with no message
            // leaves the last existing line selected.
            logBox.SelectedIndex = logBox.Items.Count - 1;
        }

        // Quote a database name so it can be placed into a SQL script
        private static string QuoteIdentifier( string name )
        {
            // Wraps the name in brackets and doubles any closing bracket. For example, "My]Db"
            // becomes "[My]]Db]", and null becomes "[]".
            return "[" + (name ?? string.Empty).Replace( "]", "]]" ) + "]";
        }

        // Start importing
        private void importWorker_DoWork( object sender, DoWorkEventArgs e )
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = serverBox.Text;
            if (integratedsecurityBox.Checked)
                builder.IntegratedSecurity = true;
            else
            {
                builder.UserID = userBox.Text;
                builder.Password = passwordBox.Text;
            }
            // The connection opens in the Weighing System database. The unqualified UPDATE
            // statements below therefore run there, unless a script changes the current database.
            builder.InitialCatalog = wsdatabaseBox.Text;
            builder.ConnectTimeout = 30;
            // Only this method sets the field, and it is rebuilt on every run.
            connectionString = builder.ConnectionString;

            SqlConnection conn = new SqlConnection( connectionString );
            SqlTransaction transaction = null;
            // The failure the catch reports: the connection's until a section starts.
            int failure = ConnectionError;
            // failure tracks which code the catch reports. If the vehicles script throws, failure
            // is already ImportingVehiclesError, so the log shows a vehicles error at 100%.
            try
            {
                conn.Open();
                // The sections run in one transaction, so a failure leaves the data as it was.
                transaction = conn.BeginTransaction();

                // Report progress
                importWorker.ReportProgress( 10, ConnectionOpened );

                // Import clients
                if (customersBox.Checked)
                {
                    importWorker.ReportProgress( 20, ImportingClients );
                    // Set before the script runs, so an exception from it is logged as a clients
                    // error rather than a connection error.
                    failure = ImportingClientsError;
                    string clientsSQL = SqlResources.SMSTurboClientsSQL;
                    // String.Replace is ordinal and case-sensitive. Each exact "WeighingSystem",
                    // then each exact "SMSData", in the script becomes the bracketed name typed in
                    // the form.
                    clientsSQL = clientsSQL.Replace( "WeighingSystem", QuoteIdentifier( wsdatabaseBox.Text ) );
                    clientsSQL = clientsSQL.Replace( "SMSData", QuoteIdentifier( smsdatabaseBox.Text ) );
                    SqlCommand clientsCmd = new SqlCommand( clientsSQL );
                    clientsCmd.Connection = conn;
                    clientsCmd.Transaction = transaction;
                    // ExecuteNonQuery returns -1 when no row count is reported. Here that only
                    // sends the error code and throws nothing, so later sections still run and the
                    // final commit still happens.
                    if (clientsCmd.ExecuteNonQuery() == -1)
                        importWorker.ReportProgress( 30, ImportingClientsError );
                    else
                    {
                        // Has no WHERE clause, so it copies Id into RefNo on every Clients row,
                        // not only on imported ones.
                        clientsCmd.CommandText = "UPDATE Clients SET RefNo = Id";
                        if (clientsCmd.ExecuteNonQuery() == -1)
                            importWorker.ReportProgress( 30, ImportingClientsError );
                        else
                            importWorker.ReportProgress( 30, ImportingClientsOk );
                    }
                }

                // Import vehicles
                if (vehiclesBox.Checked)
                {
                    importWorker.ReportProgress( 50, ImportingVehicles );
                    // Same pattern as clients: first the script, then a RefNo copy over the whole
                    // Vehicles table.
                    failure = ImportingVehiclesError;
                    string vehiclesSQL = SqlResources.SMSTurboVehiclesSQL;
                    vehiclesSQL = vehiclesSQL.Replace( "WeighingSystem", QuoteIdentifier( wsdatabaseBox.Text ) );
                    vehiclesSQL = vehiclesSQL.Replace( "SMSData", QuoteIdentifier( smsdatabaseBox.Text ) );
                    SqlCommand vehiclesCmd = new SqlCommand( vehiclesSQL );
                    vehiclesCmd.Connection = conn;
                    vehiclesCmd.Transaction = transaction;
                    if (vehiclesCmd.ExecuteNonQuery() == -1)
                        importWorker.ReportProgress( 60, ImportingVehiclesError );
                    else
                    {
                        vehiclesCmd.CommandText = "UPDATE Vehicles SET RefNo = ID";
                        if (vehiclesCmd.ExecuteNonQuery() == -1)
                            importWorker.ReportProgress( 60, ImportingVehiclesError );
                        else
                            importWorker.ReportProgress( 60, ImportingVehiclesOk );
                    }
                }

                // Import products
                if (productsBox.Checked)
                {
                    importWorker.ReportProgress( 70, ImportingProducts );
                    // Products have four steps. Each one runs only if the previous ExecuteNonQuery
                    // did not return -1, and the first -1 stops the chain with
                    // ImportingProductsError.
                    failure = ImportingProductsError;
                    string productsSQL = SqlResources.SMSTurboProductsSQL;
                    productsSQL = productsSQL.Replace( "WeighingSystem", QuoteIdentifier( wsdatabaseBox.Text ) );
                    productsSQL = productsSQL.Replace( "SMSData", QuoteIdentifier( smsdatabaseBox.Text ) );
                    SqlCommand productsCmd = new SqlCommand( productsSQL );
                    productsCmd.Connection = conn;
                    productsCmd.Transaction = transaction;
                    if (productsCmd.ExecuteNonQuery() == -1)
                        importWorker.ReportProgress( 80, ImportingProductsError );
                    else
                    {
                        productsCmd.CommandText = "UPDATE Products SET RefNo = ID";
                        if (productsCmd.ExecuteNonQuery() == -1)
                            importWorker.ReportProgress( 80, ImportingProductsError );
                        else
                        {
                            productsCmd.CommandText = "UPDATE Products SET Direction = 2, VATPercent = 7.5 WHERE Name = 'LPGAS'";
                            if (productsCmd.ExecuteNonQuery() == -1)
                                importWorker.ReportProgress( 80, ImportingProductsError );
                            else
                            {
                                productsCmd.CommandText = "UPDATE Products SET UnitID = 6 WHERE Name in ('LPGAS', 'BATTERY', 'BATTERY2', 'BATTERY3', 'CONVERTER')";
                                if (productsCmd.ExecuteNonQuery() == -1)
                                    importWorker.ReportProgress( 80, ImportingProductsError );
                                else
                                    importWorker.ReportProgress( 80, ImportingProductsOk );
                            }
                        }
                    }
                }

                // Commit comes before Close. After a commit, transaction.Connection is null, so if
                // a later line throws, the catch skips the rollback.
                transaction.Commit();
                conn.Close();

                importWorker.ReportProgress( 100, ConnectionClosed );
            }
            catch (Exception)
            {
                // Any exception ends up here, including one from a later section; the sections
                // that already ran are rolled back with it.
                if (transaction != null && transaction.Connection != null)
                    transaction.Rollback();
                // Close also runs when Open itself failed. The exception is swallowed here, so
                // RunWorkerCompleted sees no error and the log line is the only sign of failure.
                conn.Close();
                importWorker.ReportProgress( 100, failure );
            }
        }
    }
}
