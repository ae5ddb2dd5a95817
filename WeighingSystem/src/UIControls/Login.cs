using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Cryptography;

namespace TelreTia.Common.UIControls
{
    /// <summary>
    /// Logs a user in: the name and password are checked against the users of the database
    /// DBAccess points at (passwords are kept encrypted). User is the logged-in user after OK.
    /// </summary>
    public class Login : Form
    {
        private Label lblUser;
        private Label lblPassword;
        private TextBox txtUser;
        private TextBox txtPassword;
        private Label lblError;
        private Button btnOK;
        private Button btnCancel;

        private User m_User;
        private bool m_AutoLogon;
        private string m_ConnectionName;

        public Login(string connectionName)
        {
            m_ConnectionName = connectionName;
            Text = string.IsNullOrEmpty(connectionName) ? "Login" : "Login - " + connectionName;
            ClientSize = new Size(320, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;

            lblUser = new Label();
            lblUser.Text = "User name";
            lblUser.SetBounds(12, 15, 90, 20);
            txtUser = new TextBox();
            txtUser.SetBounds(110, 12, 195, 20);

            lblPassword = new Label();
            lblPassword.Text = "Password";
            lblPassword.SetBounds(12, 43, 90, 20);
            txtPassword = new TextBox();
            txtPassword.UseSystemPasswordChar = true;
            txtPassword.SetBounds(110, 40, 195, 20);

            lblError = new Label();
            lblError.ForeColor = Color.Red;
            lblError.SetBounds(12, 70, 293, 35);

            btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.SetBounds(149, 113, 75, 25);
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(230, 113, 75, 25);

            Controls.AddRange(new Control[] { lblUser, txtUser, lblPassword, txtPassword, lblError, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            Shown += new EventHandler(Login_Shown);
        }

        /// <summary>
        /// The logged-in user; null until a login succeeded.
        /// </summary>
        public User User
        {
            get { return m_User; }
        }

        /// <summary>
        /// Fills in the name and password; the login is then tried as soon as the form shows.
        /// </summary>
        public void SetLogon(string userName, string password)
        {
            txtUser.Text = userName;
            txtPassword.Text = password;
            m_AutoLogon = true;
        }

        private void Login_Shown(object sender, EventArgs e)
        {
            if (m_AutoLogon)
                btnOK_Click(this, EventArgs.Empty);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                m_User = FindUser(txtUser.Text.Trim(), txtPassword.Text);
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
                return;
            }

            if (m_User == null)
            {
                lblError.Text = "Wrong user name or password.";
                txtPassword.SelectAll();
                txtPassword.Focus();
                return;
            }
            // The connection logged in to is the one the program validates next.
            TelreTia.Common.DBEngine.Engine.EngineInformation.ConnectionName = m_ConnectionName;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The user not marked deleted whose name (any case) and password match, or null.
        /// </summary>
        private static User FindUser(string userName, string password)
        {
            GenericCollection users = new GenericCollection("Users");
            users.Criteria = "RecordDeleted = 0";
            users.ReadCollection();

            Encryptor encryptor = new Encryptor();
            foreach (User user in users)
            {
                if (!string.Equals(user.Name, userName, StringComparison.OrdinalIgnoreCase))
                    continue;
                string stored = string.IsNullOrEmpty(user.Password) ? string.Empty : encryptor.Decrypt(user.Password);
                if (stored == password)
                    return user;
            }
            return null;
        }
    }
}
