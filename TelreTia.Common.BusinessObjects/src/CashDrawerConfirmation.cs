using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// Confirms the cash in the drawer when work starts (mode 0) or ends (mode 1). The counted amount
    /// is prefilled with the stored balance; a different count becomes the drawer's balance and is
    /// logged as a BALANCE CHANGE row, as the cash drawer editor logs its balance changes.
    /// </summary>
    public class CashDrawerConfirmation : Form
    {
        private readonly CashDrawer m_CashDrawer;
        private readonly TextBox txtCounted = new TextBox();

        public CashDrawerConfirmation(CashDrawer cashDrawer, int mode)
        {
            m_CashDrawer = cashDrawer;
            Text = (mode == 0 ? "Opening" : "Closing") + " cash drawer " + cashDrawer.Name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 90);

            Controls.Add(new Label { Text = "Cash in drawer", Location = new Point(10, 12), AutoSize = true });
            txtCounted.SetBounds(110, 10, 180, 20);
            txtCounted.Text = Math.Round(cashDrawer.Balance, 2).ToString("0.00");
            Controls.Add(txtCounted);

            Button btnOK = new Button { Text = "OK", Location = new Point(130, 50) };
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(215, 50), DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            decimal counted;
            if (!decimal.TryParse(txtCounted.Text, out counted))
            {
                MessageBox.Show("Enter the cash counted in the drawer.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (counted != Math.Round(m_CashDrawer.Balance, 2))
            {
                m_CashDrawer.Balance = counted;
                m_CashDrawer.Write();

                CashDrawerDetails det = new CashDrawerDetails();
                det.Remarks = "BALANCE CHANGE";
                det.Balance = counted;
                det.UserID = BOLibrary.CurrentUser.ID;
                det.CashDrawerID = m_CashDrawer.ID;
                det.Write();
            }
            DialogResult = DialogResult.OK;
        }
    }
}
