/*
 * On Load, fills a read-only box from WhatsNew.txt in the application base directory and, when a
 * user is logged in, loads that user's ShowWhatsNew setting into the check box. The CheckedChanged
 * handler is attached only after that, so setting the box from the stored value does not write it
 * back. Each later toggle writes the setting at once. With no current user, m_ShowWhatsNew stays
 * null and toggling changes nothing stored.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;

namespace Weighing_System
{
    /// <summary>
    /// Shows the release notes (WhatsNew.txt beside the program) at start-up. The check box
    /// writes the user's ShowWhatsNew setting, which the main window reads before showing it.
    /// </summary>
    public class WhatsNew : Form
    {
        private TextBox txtNotes;
        private CheckBox chkShowAtStartup;
        private Button btnClose;
        private AppSetting m_ShowWhatsNew = null;

        public WhatsNew()
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            Text = "What's new - Version " + version.Major + "." + version.Minor;
            ClientSize = new Size(520, 360);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = MaximizeBox = false;

            txtNotes = new TextBox();
            txtNotes.Multiline = true;
            txtNotes.ReadOnly = true;
            txtNotes.ScrollBars = ScrollBars.Vertical;
            txtNotes.SetBounds(12, 12, 496, 295);
            // Anchored on all sides, the notes box grows with the form, while the check box and
            // Close button stay in their bottom corners.
            txtNotes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            chkShowAtStartup = new CheckBox();
            chkShowAtStartup.Text = "Show at startup";
            chkShowAtStartup.Checked = true;
            chkShowAtStartup.SetBounds(12, 322, 200, 20);
            chkShowAtStartup.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            btnClose = new Button();
            btnClose.Text = "Close";
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.SetBounds(433, 318, 75, 25);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Click += new EventHandler(btnClose_Click);

            Controls.Add(txtNotes);
            Controls.Add(chkShowAtStartup);
            Controls.Add(btnClose);
            CancelButton = btnClose;

            Load += new EventHandler(WhatsNew_Load);
        }

        private void WhatsNew_Load(object sender, EventArgs e)
        {
            string notesFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WhatsNew.txt");
            // A missing file leaves the box empty instead of raising an error.
            txtNotes.Text = File.Exists(notesFile) ? File.ReadAllText(notesFile) : string.Empty;

            if (EDLibrary.CurrentUser != null)
            {
                m_ShowWhatsNew = DBAccess.GetAppSetting("ShowWhatsNew", true, null, null, EDLibrary.CurrentUser);
                // The value as written by the handler below, "True" or "False", sets the box; with
                // no current user the box stays checked as set in the constructor.
                chkShowAtStartup.Checked = Convert.ToBoolean(m_ShowWhatsNew.Value);
            }
            chkShowAtStartup.CheckedChanged += new EventHandler(chkShowAtStartup_CheckedChanged);
        }

        private void chkShowAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            // Null when Load found no current user; toggling then changes only the box.
            if (m_ShowWhatsNew == null)
                return;
            m_ShowWhatsNew.Value = chkShowAtStartup.Checked.ToString();
            m_ShowWhatsNew.Write();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
