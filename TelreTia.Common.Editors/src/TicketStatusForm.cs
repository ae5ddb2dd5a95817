/*
 * Builds a small warning window that lists each required item on its own row, closed with an OK
 * button.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
    /// <summary>Lists what a ticket still lacks before it can be finished (CheckTicketStatus's list).</summary>
    public class TicketStatusForm : Form
    {
        /// <summary>
        /// Items are copied in once here, so later changes to requiredList do not show, and a null
        /// list throws at the foreach.
        /// </summary>
        public TicketStatusForm(List<string> requiredList)
        {
            Text = Properties.Resources.Warning;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 240);

            ListBox list = new ListBox { Dock = DockStyle.Fill };
            foreach (string required in requiredList)
                list.Items.Add(required);
            // The DialogResult closes the form when it is shown as a dialog, and AcceptButton lets
            // Enter do the same.
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Height = 30 };
            Controls.Add(list);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
