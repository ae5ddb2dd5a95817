/*
 * Modal password check: OK compares the typed text with the AdminPassword app setting. A match
 * closes the dialog with DialogResult.OK; otherwise it warns and stays open. Cancel returns
 * DialogResult.Cancel.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace TelreTia.Common.Replication
{
    /// <summary>
    /// Asks for the administrator password (AdminPassword in the configuration) before a publication
    /// or subscription is created. Without a configured password every entry is refused.
    /// </summary>
    public class Password : Form
    {
        private Label lblPassword;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;

        public Password()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string password = ConfigurationManager.AppSettings["AdminPassword"];

            // The == comparison is exact and case-sensitive, so "Secret" does not match "secret".
            if (!string.IsNullOrEmpty(password) && txtPassword.Text == password)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show("Wrong password.", "Password", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Selecting the text and refocusing lets the user retype at once.
                txtPassword.SelectAll();
                txtPassword.Focus();
            }
        }

        private void InitializeComponent()
        {
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 15);
            this.lblPassword.Text = "Password:";
            this.txtPassword.Location = new System.Drawing.Point(80, 12);
            this.txtPassword.Size = new System.Drawing.Size(180, 20);
            this.txtPassword.UseSystemPasswordChar = true;
            this.btnOK.Location = new System.Drawing.Point(104, 44);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(185, 44);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(274, 79);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Password";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
