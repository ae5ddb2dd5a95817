/*
 * Builds a fixed-size dialog entirely in the constructor, with a read-only notice, an agree button
 * and a cancel button. Agreeing writes one department setting and restarts the application.
 * Cancelling closes the dialog and writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace Weighing_System
{
    /// <summary>
    /// Switches the current department to the NTEP (legal for trade) mode: agreeing stores
    /// UseNTEP = True for the department and restarts the program, which starts again in that
    /// mode (the help menu switches it off the same way).
    /// </summary>
    public class NTEPAgreementForm : Form
    {
        private Label lblTitle;
        private RichTextBox richTextBox1;
        private Button btnAgree;
        private Button btnCancel;

        public NTEPAgreementForm()
        {
            Text = "NTEP";
            ClientSize = new Size(536, 330);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;

            lblTitle = new Label();
            lblTitle.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold);
            lblTitle.Text = "Upgrade to the NTEP version";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            lblTitle.SetBounds(12, 9, 512, 36);

            richTextBox1 = new RichTextBox();
            richTextBox1.ReadOnly = true;
            richTextBox1.BackColor = SystemColors.Window;
            richTextBox1.SetBounds(12, 50, 512, 220);
            richTextBox1.Text = "The NTEP version is switched on for the current department. "
                + "The program restarts to apply it.";

            btnAgree = new Button();
            btnAgree.Text = "I AGREE";
            btnAgree.SetBounds(318, 285, 100, 30);
            btnAgree.Click += new EventHandler(btnAgree_Click);

            btnCancel = new Button();
            btnCancel.Text = "Cancel";
            // Pressing Esc also triggers this button, because it is set as the form's CancelButton
            // below. When the dialog is shown modally, this DialogResult closes it even without
            // the Click handler's Close call.
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(424, 285, 100, 30);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            Controls.AddRange(new Control[] { lblTitle, richTextBox1, btnAgree, btnCancel });
            CancelButton = btnCancel;
        }

        private void btnAgree_Click(object sender, EventArgs e)
        {
            // Reads the UseNTEP setting scoped to BOLibrary.CurrentDepartment, so the change
            // applies only to that department. The value is stored as the string "True", not as a
            // bool.
            AppSetting setting = DBAccess.GetAppSetting("UseNTEP", false, null, BOLibrary.CurrentDepartment, null);
            setting.Value = "True";
            // The setting must be written before Restart. The new instance picks up the mode only
            // from what is stored, so restarting first would come back in the old mode.
            setting.Write();
            Application.Restart();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
