/*
 * Builds a small fixed-size dialog entirely in code and puts a party's balance against its credit
 * limit into the info label through one of two Initialize methods. On OK it copies the trimmed
 * reason and approver onto the order that method stored. One of the two Initialize methods has to
 * run before the dialog is shown, since the OK handler writes through that stored order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Asked when an order goes over the client's (or seller's) credit limit: it shows the
    /// balance against the limit and takes the reason and who approved it. OK, with a reason
    /// given, keeps both on the order (CreditReason, CreditApproval) and lets it through.
    /// </summary>
    public class CreditLimitReason : Form
    {
        private Order m_Order;
        private readonly Label lblInfo;
        private readonly TextBox txtReason;
        private readonly TextBox txtApproval;
        private readonly Button btnOK;

        public CreditLimitReason()
        {
            Text = Properties.Resources.CreditLimitReason;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 170);

            lblInfo = new Label { Location = new Point(10, 10), Size = new Size(360, 40) };
            Label lblReason = new Label { Text = Properties.Resources.Reason, Location = new Point(10, 58), AutoSize = true };
            txtReason = new TextBox { Location = new Point(110, 55), Width = 260 };
            Label lblApproval = new Label { Text = "Approved by", Location = new Point(10, 88), AutoSize = true };
            txtApproval = new TextBox { Location = new Point(110, 85), Width = 260 };
            // OK has no DialogResult of its own, so neither a click nor Enter (through
            // AcceptButton) closes the form until btnOK_Click has checked the reason and set
            // DialogResult.OK itself.
            btnOK = new Button { Text = Properties.Resources.OK, Location = new Point(214, 130), Width = 75 };
            // Cancel closes through its DialogResult alone, including Escape through CancelButton,
            // so the order's reason and approval stay as they were.
            Button btnCancel = new Button { Text = Properties.Resources.Cancel, DialogResult = DialogResult.Cancel, Location = new Point(295, 130), Width = 75 };
            btnOK.Click += new EventHandler(btnOK_Click);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblInfo, lblReason, txtReason, lblApproval, txtApproval, btnOK, btnCancel });
        }

        /// <summary>For the order's client; includeOrder counts this order's total in the balance.</summary>
        public void Initialize(Order order, bool includeOrder)
        {
            m_Order = order;
            // Example: with a balance of 1,000, an unexported balance of 200 and an order
            // totalling 300 (gross when BalanceIncludesVAT is set, net otherwise), the label shows
            // 1,500.00 when includeOrder is true and 1,200.00 when false, formatted as N2 in the
            // current culture.
            decimal balance = order.Client.Balance + order.Client.BalanceOnDateNotExported
                + (includeOrder ? (BOLibrary.BalanceIncludesVAT ? order.Lines.TotalOrder() : order.Lines.TotalNetPrice()) : 0);
            lblInfo.Text = order.Client.Name + ": " + Properties.Resources.Balance + " " + balance.ToString("N2")
                + " / " + Properties.Resources.CreditLimit + " " + order.Client.CreditLimit.Limit.ToString("N2");
        }

        /// <summary>For the order's seller.</summary>
        public void InitializeSupplier(Order order)
        {
            m_Order = order;
            // Unlike Initialize, only the seller's stored balance is shown; neither an unexported
            // balance nor this order's total is added.
            lblInfo.Text = order.Supplier.Name + ": " + Properties.Resources.Balance + " " + order.Supplier.Balance.ToString("N2")
                + " / " + Properties.Resources.CreditLimit + " " + order.Supplier.CreditLimit.Limit.ToString("N2");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A reason of only spaces counts as blank, so focus returns to the reason box and the
            // dialog stays open with the order unchanged.
            if (txtReason.Text.Trim().Length == 0)
            {
                txtReason.Focus();
                return;
            }
            m_Order.CreditReason = txtReason.Text.Trim();
            m_Order.CreditApproval = txtApproval.Text.Trim();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
