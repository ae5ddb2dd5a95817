using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// Asks which cash drawer action to run. ret is 1 for a cash drop, 2 for a payout and 0 when the
    /// dialog is closed without a choice.
    /// </summary>
    public class CashDrawerOptions : Form
    {
        public int ret = 0;

        public CashDrawerOptions()
        {
            Text = "Cash Drawer";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new Size(180, 75);

            Button btnCashDrop = new Button { Text = "Cash Drop", Bounds = new Rectangle(10, 10, 160, 25) };
            Button btnPayout = new Button { Text = "Payout", Bounds = new Rectangle(10, 40, 160, 25) };
            btnCashDrop.Click += (s, e) => { ret = 1; Close(); };
            btnPayout.Click += (s, e) => { ret = 2; Close(); };
            Controls.Add(btnCashDrop);
            Controls.Add(btnPayout);
        }
    }
}
