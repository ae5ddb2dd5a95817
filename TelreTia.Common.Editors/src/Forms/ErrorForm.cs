/*
 * Builds an error window from an exception. Its title is chosen by the error kind, the message
 * runs across the top and an OK button sits along the bottom. Only when details are asked for and
 * an exception is given, the full exception text fills the rest in a scrolling box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.Editors.Forms
{
    /// <summary>
    /// Shows an error: its message on top and, in detail mode, the full exception text below,
    /// with a caption telling what failed (report, ticket print or other).
    /// </summary>
    public class ErrorForm : Form
    {
        /// <summary>
        /// Message only, with the generic title.
        /// </summary>
        public ErrorForm(Exception error)
            : this(error, ErrorType.Generic, false)
        {
        }

        public ErrorForm(Exception error, ErrorType type, bool showDetails)
        {
            Text = type == ErrorType.Stimulsoft ? "Report error" : type == ErrorType.TicketPrint ? "Ticket print error" : "Error";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(560, showDetails ? 380 : 180);
            MinimizeBox = MaximizeBox = false;

            Label message = new Label();
            message.Dock = DockStyle.Top;
            message.Height = 60;
            message.Padding = new Padding(10);
            message.Text = error == null ? string.Empty : error.Message;

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Height = 30 };
            AcceptButton = ok;

            // A null error shows an empty message and never the detail box.
            if (showDetails && error != null)
            {
                TextBox details = new TextBox();
                details.Multiline = true;
                details.ReadOnly = true;
                details.ScrollBars = ScrollBars.Both;
                details.Dock = DockStyle.Fill;
                details.Text = error.ToString();
                // Added before the docked label and button, so it is laid out last and fills only
                // the space they leave.
                Controls.Add(details);
            }
            Controls.Add(message);
            Controls.Add(ok);
        }
    }
}
