/*
 * Shows a one-time notice that backups are written to the database server's disk and, when the
 * user agrees, records that agreement before opening the backup window. The constructor builds the
 * layout in code. btnAgree_Click first writes the per-user setting, then closes this window and
 * opens BackupForm. Cancel only closes the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;

namespace Weighing_System
{
    /// <summary>
    /// Asked once per user before the first backup. Agreeing stores BackupAgreement = "1" for the
    /// user (the backup menu then opens the backup window directly) and opens the backup window.
    /// </summary>
    public class BackupAgreementForm : Form
    {
        private Label lblTitle;
        private RichTextBox richTextBox1;
        private Button btnAgree;
        private Button btnCancel;

        public BackupAgreementForm()
        {
            Text = "Backup";
            ClientSize = new Size(536, 330);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;

            lblTitle = new Label();
            lblTitle.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold);
            lblTitle.Text = "Database backup";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            lblTitle.SetBounds(12, 9, 512, 36);

            richTextBox1 = new RichTextBox();
            richTextBox1.ReadOnly = true;
            richTextBox1.BackColor = SystemColors.Window;
            richTextBox1.SetBounds(12, 50, 512, 220);
            richTextBox1.Text = "The backup is written by the database server into a file on the server's disk. "
                + "Keeping the backup files and copying them to a safe place is the user's responsibility.";

            btnAgree = new Button();
            btnAgree.Text = "I AGREE";
            btnAgree.SetBounds(318, 285, 100, 30);
            btnAgree.Click += new EventHandler(btnAgree_Click);

            btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(424, 285, 100, 30);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            Controls.AddRange(new Control[] { lblTitle, richTextBox1, btnAgree, btnCancel });
            // Escape presses btnCancel, so it closes the window the same way a click on Cancel
            // does.
            CancelButton = btnCancel;
        }

        private void btnAgree_Click(object sender, EventArgs e)
        {
            // The key is looked up for EDLibrary.CurrentUser with "0" as its default value.
            // Whatever was stored before is then overwritten with "1".
            AppSetting setting = DBAccess.GetAppSetting("BackupAgreement", "0", null, null, EDLibrary.CurrentUser);
            setting.Value = "1";
            setting.RecordEdited = DateTime.Now;
            // The setting is written before the window closes. If Write throws, the backup window
            // is never opened and no agreement is recorded.
            setting.Write();
            Close();
            // The backup window opens without an owner and is not modal, so it stays open after
            // this form has closed.
            new BackupForm().Show();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
