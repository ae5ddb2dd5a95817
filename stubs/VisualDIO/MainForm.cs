// Stand-in for the "Visual DIO" scale wizard (Visual_DIO.MainForm), a separate in-house tool that is not in
// the tree. The wizard cannot be had here: the form says so and closes with Cancel, so nothing is changed.
using System.Drawing;
using System.Windows.Forms;

namespace Visual_DIO
{
    public class MainForm : Form
    {
        public MainForm()
        {
            Text = "Visual DIO";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;

            Label message = new Label();
            message.Text = "The Visual DIO wizard is not installed on this computer.";
            message.SetBounds(12, 15, 336, 40);

            Button close = new Button();
            close.Text = "Close";
            close.DialogResult = DialogResult.Cancel;
            close.SetBounds(273, 70, 75, 25);

            Controls.Add(message);
            Controls.Add(close);
            AcceptButton = CancelButton = close;
        }
    }
}
