/*
 * A fixed dialog that edits a SQL Server connection through SqlConnectionStringBuilder. Test opens
 * a connection to prove the fields work. OK saves the encrypted string in the DBConnection
 * setting, and when a schema file is configured and the database is missing, has DatabaseManager
 * validate it before closing.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.Cryptography;
using TelreTia.Common.DDL;

namespace TelreTia.Common.UIControls
{
    /// <summary>
    /// Edits the SQL Server connection of the program. OK stores it, encrypted, in the
    /// DBConnection setting as "name:encrypted connection string", and creates the database
    /// from the schema beside the program when the server does not have it yet.
    /// </summary>
    public class ConnectionStringEditor : Form
    {
        /// <summary>
        /// This is the caller's object. OK overwrites its ConnectionString in place.
        /// </summary>
        private readonly ConnectionStringSettings m_Settings;
        private Label lblServer;
        private Label lblDatabase;
        private Label lblUser;
        private Label lblPassword;
        private TextBox txtServer;
        private TextBox txtDatabase;
        private CheckBox chkIntegratedSecurity;
        private TextBox txtUser;
        private TextBox txtPassword;
        private Button btnTest;
        private Button btnOK;
        private Button btnCancel;

        public ConnectionStringEditor(ConnectionStringSettings settings)
        {
            m_Settings = settings;

            Text = "Database connection";
            ClientSize = new Size(360, 215);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;

            lblServer = new Label(); lblServer.Text = "Server"; lblServer.SetBounds(12, 15, 100, 20);
            txtServer = new TextBox(); txtServer.SetBounds(120, 12, 228, 20);
            lblDatabase = new Label(); lblDatabase.Text = "Database"; lblDatabase.SetBounds(12, 43, 100, 20);
            txtDatabase = new TextBox(); txtDatabase.SetBounds(120, 40, 228, 20);
            chkIntegratedSecurity = new CheckBox(); chkIntegratedSecurity.Text = "Windows authentication"; chkIntegratedSecurity.SetBounds(120, 66, 228, 20);
            // The handler is attached before the fields are prefilled, so loading a
            // Windows-authentication string disables the user and password boxes.
            chkIntegratedSecurity.CheckedChanged += new EventHandler(chkIntegratedSecurity_CheckedChanged);
            lblUser = new Label(); lblUser.Text = "User"; lblUser.SetBounds(12, 95, 100, 20);
            txtUser = new TextBox(); txtUser.SetBounds(120, 92, 228, 20);
            lblPassword = new Label(); lblPassword.Text = "Password"; lblPassword.SetBounds(12, 123, 100, 20);
            txtPassword = new TextBox(); txtPassword.UseSystemPasswordChar = true; txtPassword.SetBounds(120, 120, 228, 20);

            btnTest = new Button(); btnTest.Text = "Test"; btnTest.SetBounds(12, 178, 75, 25);
            btnTest.Click += new EventHandler(btnTest_Click);
            btnOK = new Button(); btnOK.Text = "OK"; btnOK.SetBounds(192, 178, 75, 25);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel = new Button(); btnCancel.Text = "Cancel"; btnCancel.DialogResult = DialogResult.Cancel; btnCancel.SetBounds(273, 178, 75, 25);

            Controls.AddRange(new Control[] { lblServer, txtServer, lblDatabase, txtDatabase, chkIntegratedSecurity, lblUser, txtUser, lblPassword, txtPassword, btnTest, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            // With an empty string, all fields stay blank and Windows authentication stays
            // unchecked.
            if (!string.IsNullOrEmpty(settings.ConnectionString))
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(settings.ConnectionString);
                txtServer.Text = builder.DataSource;
                txtDatabase.Text = builder.InitialCatalog;
                chkIntegratedSecurity.Checked = builder.IntegratedSecurity;
                txtUser.Text = builder.UserID;
                txtPassword.Text = builder.Password;
            }
        }

        /// <summary>
        /// Server, database and user are trimmed, but the password is not, so its spaces are kept.
        /// With Windows authentication, any typed user and password are left out. For example, "
        /// srv ", "Scale" and the box checked give "Data Source=srv;Initial
        /// Catalog=Scale;Integrated Security=True".
        /// </summary>
        private string BuildConnectionString()
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = txtServer.Text.Trim();
            builder.InitialCatalog = txtDatabase.Text.Trim();
            builder.IntegratedSecurity = chkIntegratedSecurity.Checked;
            if (!chkIntegratedSecurity.Checked)
            {
                builder.UserID = txtUser.Text.Trim();
                builder.Password = txtPassword.Text;
            }
            return builder.ConnectionString;
        }

        private void chkIntegratedSecurity_CheckedChanged(object sender, EventArgs e)
        {
            txtUser.Enabled = txtPassword.Enabled = !chkIntegratedSecurity.Checked;
        }

        /// <summary>
        /// Opens and immediately disposes a connection. Nothing is stored, and any error is shown
        /// as a warning.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                using (SqlConnection connection = new SqlConnection(BuildConnectionString()))
                    connection.Open();
                MessageBox.Show("The connection succeeded.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Switches to master on the same server with the same credentials and counts sysdatabases
        /// rows with that name. The name is passed as a parameter rather than written into the SQL
        /// text.
        /// </summary>
        private static bool DatabaseExists(string connectionString)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
            string database = builder.InitialCatalog;
            builder.InitialCatalog = "master";
            using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
            using (SqlCommand command = new SqlCommand("SELECT COUNT(*) FROM sysdatabases WHERE name = @name", connection))
            {
                command.Parameters.AddWithValue("@name", database);
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// The order is: require both fields, build the string, update m_Settings, save the
        /// encrypted setting, then check and create the database. The setting is saved before that
        /// check, so it persists even if creation fails and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtServer.Text.Trim().Length == 0 || txtDatabase.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter the server and the database.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string connectionString = BuildConnectionString();
            // An empty name becomes "default", so the stored value reads "default:" followed by
            // the encrypted string.
            string name = string.IsNullOrEmpty(m_Settings.Name) ? "default" : m_Settings.Name;
            m_Settings.ConnectionString = connectionString;

            Weighing_System.Properties.Settings.Default.DBConnection = name + ":" + new Encryptor().Encrypt(connectionString);
            Weighing_System.Properties.Settings.Default.Save();

            // Runs only when a schema file is configured. DatabaseExists sits outside the try
            // below, so its exceptions are not turned into the warning message.
            if (AppLibrary.DatabaseStructureFile != null && !DatabaseExists(connectionString))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    new DatabaseManager(new ConnectionStringSettings(name, connectionString, "System.Data.SqlClient")).Validate();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Returns without setting DialogResult, so the dialog stays open after a
                    // failed validation.
                    return;
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
