using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// Takes cash out of the current cash drawer (BOLibrary.CashDrawer): the drawer balance goes down by
    /// the amount entered and a CashDrawerDetails row logs the movement with the new balance. OK closes
    /// the dialog with DialogResult.OK once both are written.
    /// </summary>
    public class CashDrawerMovementForm : Form
    {
        private readonly string m_Movement;
        private readonly TextBox txtAmount = new TextBox();
        private readonly TextBox txtRemarks = new TextBox();

        protected CashDrawerMovementForm(string title, string movement)
        {
            m_Movement = movement;
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 120);

            Controls.Add(new Label { Text = "Amount", Location = new Point(10, 12), AutoSize = true });
            txtAmount.SetBounds(90, 10, 200, 20);
            Controls.Add(txtAmount);
            Controls.Add(new Label { Text = "Remarks", Location = new Point(10, 42), AutoSize = true });
            txtRemarks.SetBounds(90, 40, 200, 20);
            Controls.Add(txtRemarks);

            Button btnOK = new Button { Text = "OK", Location = new Point(130, 80) };
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(215, 80), DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            decimal amount;
            if (!decimal.TryParse(txtAmount.Text, out amount) || amount <= 0)
            {
                MessageBox.Show("Enter an amount above zero.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            TakeFromCashDrawer(BOLibrary.CashDrawer, amount, m_Movement + (txtRemarks.Text == string.Empty ? string.Empty : " - " + txtRemarks.Text));
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Lowers the drawer's balance by amount and logs it as a negative movement.
        /// </summary>
        public static void TakeFromCashDrawer(CashDrawer cashDrawer, decimal amount, string remarks)
        {
            cashDrawer.Reload();
            cashDrawer.Balance -= amount;
            cashDrawer.Write();

            CashDrawerDetails det = new CashDrawerDetails();
            det.CashDrawerID = cashDrawer.ID;
            det.Amount = amount * -1;
            det.Balance = cashDrawer.Balance;
            det.UserID = BOLibrary.CurrentUser.ID;
            det.Remarks = remarks;
            det.Write();
        }
    }

    /// <summary>
    /// Cash drop: cash taken out of the drawer to a safe.
    /// </summary>
    public class CashDrawerCashDrop : CashDrawerMovementForm
    {
        public CashDrawerCashDrop() : base("Cash Drop", "CASH DROP") { }
    }

    /// <summary>
    /// Payout: cash paid out of the drawer.
    /// </summary>
    public class CashDrawerPayout : CashDrawerMovementForm
    {
        public CashDrawerPayout() : base("Payout", "PAYOUT") { }
    }
}
