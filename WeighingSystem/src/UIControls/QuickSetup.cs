/*
 * Collects a user name and a password typed twice and, on OK, creates a user modelled on the first
 * non-deleted user the Users collection yields. That user gets the same profile and default
 * department, the password passed through Encryptor, and a copy of each of the model user's
 * non-deleted ProfilePermissions rows, with the new user in its place. Input checks run before the
 * database is touched. Any exception while reading or writing is shown and keeps the dialog open,
 * and only full success sets DialogResult to OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Cryptography;

namespace TelreTia.Common.UIControls
{
    /// <summary>
    /// First start: the database holds its one initial user. A new user is created with the
    /// administrator's name and password, the initial user's profile and default department, and
    /// the same access rights; the program then logs in with it.
    /// </summary>
    public class QuickSetup : Form
    {
        private Label lblInfo;
        private Label lblUser;
        private Label lblPassword;
        private Label lblConfirm;
        private TextBox txtUser;
        private TextBox txtPassword;
        private TextBox txtConfirm;
        private Button btnOK;
        private Button btnCancel;

        public QuickSetup()
        {
            Text = "Quick setup";
            ClientSize = new Size(340, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;

            lblInfo = new Label();
            lblInfo.Text = "Choose the administrator's user name and password.";
            lblInfo.SetBounds(12, 12, 316, 30);

            lblUser = new Label(); lblUser.Text = "User name"; lblUser.SetBounds(12, 53, 110, 20);
            txtUser = new TextBox(); txtUser.SetBounds(130, 50, 198, 20);
            lblPassword = new Label(); lblPassword.Text = "Password"; lblPassword.SetBounds(12, 81, 110, 20);
            txtPassword = new TextBox(); txtPassword.UseSystemPasswordChar = true; txtPassword.SetBounds(130, 78, 198, 20);
            lblConfirm = new Label(); lblConfirm.Text = "Confirm password"; lblConfirm.SetBounds(12, 109, 110, 20);
            txtConfirm = new TextBox(); txtConfirm.UseSystemPasswordChar = true; txtConfirm.SetBounds(130, 106, 198, 20);

            btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.SetBounds(172, 153, 75, 25);
            // OK has no DialogResult of its own, so the dialog closes only through btnOK_Click
            // after success, while Cancel closes it through its DialogResult with no code of its
            // own.
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(253, 153, 75, 25);

            Controls.AddRange(new Control[] { lblInfo, lblUser, txtUser, lblPassword, txtPassword, lblConfirm, txtConfirm, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public string UserName
        {
            // The name is trimmed, so " admin " is stored as "admin" and a name of only spaces
            // becomes empty and is refused by btnOK_Click.
            get { return txtUser.Text.Trim(); }
        }

        public string Password
        {
            get { return txtPassword.Text; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (UserName.Length == 0)
            {
                MessageBox.Show("Please enter a user name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The raw texts are compared, so spaces and case count, and an empty password passes
            // when the confirmation is empty too.
            if (txtPassword.Text != txtConfirm.Text)
            {
                MessageBox.Show("The passwords do not match.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                GenericCollection users = new GenericCollection("Users");
                users.Criteria = "RecordDeleted = 0";
                users.ReadCollection();
                User initial = null;
                // Keeps the first user the collection yields and stops.
                foreach (User user in users)
                {
                    initial = user;
                    break;
                }

                // create
                User admin = new User();
                admin.Name = UserName;
                admin.Password = new Encryptor().Encrypt(Password);
                // With no user found, the new user keeps the profile and department a new User
                // starts with, and no permissions are copied below.
                if (initial != null)
                {
                    admin.Profile = initial.Profile;
                    admin.DefaultDepartment = initial.DefaultDepartment;
                }
                // The user is written before the permissions are copied, since each copy takes
                // admin as its user. If a later step throws, this record and any copies already
                // written stay, because nothing here removes them.
                admin.Write();

                // add access: the rights the initial user holds
                if (initial != null)
                {
                    GenericCollection permissions = new GenericCollection("ProfilePermissions");
                    permissions.Criteria = "RecordDeleted = 0 AND UserID = " + initial.ID;
                    permissions.ReadCollection();
                    // Each copy keeps module, profile, department and permission value but has
                    // admin as its user; a Module or Department whose IsNew is true goes in as
                    // null instead of the object.
                    foreach (ProfilePermission permission in permissions)
                        new ProfilePermission(permission.Module.IsNew ? null : permission.Module, permission.Profile,
                            permission.Department.IsNew ? null : permission.Department, admin, permission.Permission).Write();
                }
            }
            catch (Exception ex)
            {
                // Returns without closing, so the input stays for another try or for Cancel.
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
