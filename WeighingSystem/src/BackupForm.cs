/*
 * Runs a SQL Server BACKUP DATABASE of the program's database into a file path that the server
 * itself resolves. The constructor proposes a file name built from the database name and the
 * current minute. btnBackup_Click sends the command through Engine.ExecuteCommand and shows either
 * success or the error text in lblStatus. The command runs on the UI thread, and the button is
 * disabled only while it runs.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace Weighing_System
{
    /// <summary>
    /// Backs up the program's database into a file on the database server.
    /// </summary>
    public class BackupForm : Form
    {
        private Label lblFile;
        private TextBox txtFile;
        private Label lblStatus;
        private Button btnBackup;
        private Button btnClose;

        public BackupForm()
        {
            Text = "Backup";
            ClientSize = new Size(520, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;

            lblFile = new Label();
            lblFile.Text = "Backup file (on the server)";
            lblFile.SetBounds(12, 15, 160, 20);
            txtFile = new TextBox();
            txtFile.SetBounds(175, 12, 333, 20);
            // The name follows DatabaseName_yyyyMMdd_HHmm.bak, so two windows opened in the same
            // minute propose the same file. The name has no folder, so the server puts it in its
            // own default backup directory.
            txtFile.Text = DBAccess.DatabaseName + "_" + DateTime.Now.ToString("yyyyMMdd_HHmm") + ".bak";

            lblStatus = new Label();
            lblStatus.SetBounds(12, 45, 496, 40);

            btnBackup = new Button();
            btnBackup.Text = "Backup";
            btnBackup.SetBounds(352, 93, 75, 25);
            btnBackup.Click += new EventHandler(btnBackup_Click);
            btnClose = new Button();
            btnClose.Text = "Close";
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.SetBounds(433, 93, 75, 25);
            btnClose.Click += new EventHandler(btnClose_Click);

            Controls.AddRange(new Control[] { lblFile, txtFile, lblStatus, btnBackup, btnClose });
            AcceptButton = btnBackup;
            CancelButton = btnClose;
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name does nothing and leaves the status text unchanged.
            if (txtFile.Text.Trim().Length == 0)
                return;
            try
            {
                Cursor = Cursors.WaitCursor;
                btnBackup.Enabled = false;
                SqlCommand command = new SqlCommand();
                // A timeout of 0 means no time limit. A large database can take longer to back up
                // than the default command timeout.
                command.CommandTimeout = 0;
                // INIT overwrites any backup sets already in the file, so reusing a name replaces
                // the earlier backup instead of appending to it. Both the database name and the
                // path are passed as parameters.
                command.CommandText = "BACKUP DATABASE @database TO DISK = @file WITH NAME = 'Weighing System Backup', INIT";
                command.Parameters.AddWithValue("@database", DBAccess.DatabaseName);
                command.Parameters.AddWithValue("@file", txtFile.Text.Trim());
                Engine.ExecuteCommand(command);
                lblStatus.Text = "The backup was written to " + txtFile.Text.Trim() + ".";
            }
            catch (Exception ex)
            {
                // Any failure, such as a path the server cannot write, is shown as its message
                // instead of being rethrown.
                lblStatus.Text = ex.Message;
            }
            finally
            {
                // The button and cursor are restored whether the backup succeeded or failed.
                btnBackup.Enabled = true;
                Cursor = Cursors.Default;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
