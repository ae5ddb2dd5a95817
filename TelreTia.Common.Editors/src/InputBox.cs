/*
 * Shows a small modal dialog with a prompt, one text box, OK and Cancel, and returns how it was
 * closed; the caller's string is both the starting text and, only on OK, the trimmed result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
    /// <summary>Asks for one line of text; on OK the text is returned through the ref argument.</summary>
    public class InputBox
    {
        public DialogResult Show(string title, string prompt, ref string value, int width, int height)
        {
            using (Form form = new Form())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                // The size is at least 180 by 110; at that minimum OK sits at x 18 and Cancel at x
                // 97, both at y 78, leaving 8 pixels to the right of Cancel.
                form.ClientSize = new Size(System.Math.Max(width, 180), System.Math.Max(height, 110));

                Label label = new Label { Text = prompt, Location = new Point(8, 8), AutoSize = true };
                TextBox text = new TextBox { Text = value, Location = new Point(8, 30), Width = form.ClientSize.Width - 16 };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Width = 75, Location = new Point(form.ClientSize.Width - 162, form.ClientSize.Height - 32) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 75, Location = new Point(form.ClientSize.Width - 83, form.ClientSize.Height - 32) };
                form.Controls.AddRange(new Control[] { label, text, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;

                // Enter and Esc act as OK and Cancel through AcceptButton and CancelButton.
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                    value = text.Text.Trim();
                return result;
            }
        }
    }
}
