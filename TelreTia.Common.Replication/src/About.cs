/*
 * Builds a fixed-size About dialog entirely in code: a centred label fills the form above an OK
 * button docked at the bottom.
 */
using System.Reflection;
using System.Windows.Forms;

namespace TelreTia.Common.Replication
{
    /// <summary>
    /// Name and version of the replication tools.
    /// </summary>
    public class About : Form
    {
        public About()
        {
            Label lblText = new Label();
            lblText.Dock = DockStyle.Fill;
            lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // The version is read from the executing assembly's metadata, so it follows the build
            // and not this text.
            lblText.Text = "TelreTia Replication Tools\r\nVersion " + Assembly.GetExecutingAssembly().GetName().Version;
            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.Dock = DockStyle.Bottom;
            // The button's DialogResult ends a modal ShowDialog with OK, and AcceptButton maps
            // Enter to the same button.
            btnOK.DialogResult = DialogResult.OK;
            Controls.Add(lblText);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            ClientSize = new System.Drawing.Size(300, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About";
        }
    }
}
