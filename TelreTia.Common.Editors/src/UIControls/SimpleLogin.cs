using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Cryptography;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.UIControls
{
    /// <summary>
    /// Asks for a user name and password before a guarded action (editing payment terminals, cash
    /// machine details, a manual unit price). The name and password are checked against the users of
    /// the database, whose passwords are kept encrypted. With adminOnly the user must be an
    /// administrator (profile 1, the profile those actions never ask), and a refusal answers No;
    /// otherwise any user will do, and a refusal answers Cancel. A match answers OK.
    /// </summary>
    public class SimpleLogin : Form
    {
        private readonly bool m_AdminOnly;
        private readonly TextBox txtUser;
        private readonly TextBox txtPassword;
        private readonly Label lblError;

        public SimpleLogin()
            : this(false)
        {
        }

        public SimpleLogin(bool adminOnly)
        {
            m_AdminOnly = adminOnly;

            Text = Editors.Properties.Resources.Login;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(320, 130);

            Label lblUser = new Label();
            lblUser.Text = Editors.Properties.Resources.UserName;
            lblUser.SetBounds(12, 15, 90, 20);
            txtUser = new TextBox();
            txtUser.SetBounds(110, 12, 195, 20);

            Label lblPassword = new Label();
            lblPassword.Text = Editors.Properties.Resources.Password;
            lblPassword.SetBounds(12, 43, 90, 20);
            txtPassword = new TextBox();
            txtPassword.UseSystemPasswordChar = true;
            txtPassword.SetBounds(110, 40, 195, 20);

            lblError = new Label();
            lblError.ForeColor = Color.Red;
            lblError.SetBounds(12, 68, 293, 20);

            Button btnOK = new Button();
            btnOK.Text = Editors.Properties.Resources.OK;
            btnOK.SetBounds(149, 95, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = new Button();
            btnCancel.Text = Editors.Properties.Resources.Cancel;
            btnCancel.SetBounds(230, 95, 75, 23);
            btnCancel.DialogResult = adminOnly ? DialogResult.No : DialogResult.Cancel;

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblUser, txtUser, lblPassword, txtPassword, lblError, btnOK, btnCancel });
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            User user = FindUser(txtUser.Text.Trim(), txtPassword.Text);
            if (user == null || (m_AdminOnly && user.Profile.ID != 1))
            {
                lblError.Text = "Wrong user name or password.";
                txtPassword.SelectAll();
                txtPassword.Focus();
                return;
            }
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
