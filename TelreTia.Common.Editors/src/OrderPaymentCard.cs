/*
 * Shows an order's five payment flags as checkboxes under a caption label and writes every change
 * straight back to the order. Assigning Order loads the flags with write-back suppressed, then
 * refreshes the texts so each box carries the amount paid that way. Any user toggle copies all
 * five boxes into the order and raises ObjectChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// How the ticket is paid: the payment flags of the order (cash, card, check, ACH, client
    /// balance), with the amount paid with each shown next to it.
    /// </summary>
    public class OrderPaymentCard : UserControl, IUICustomize
    {
        private Order m_Order = null;
        private Label lblPayment;
        private CheckBox chkCash, chkCard, chkCheck, chkACH, chkClientBalance;
        /// <summary>
        /// True only while the Order setter copies flags into the boxes. Without it, the first
        /// assignment would fire the handler and copy the other boxes, which still show the
        /// previous order, over the new order's flags.
        /// </summary>
        private bool m_Loading = false;

        public event EventHandler ObjectChanged;
        public event MessageEventHandler ShowMessage;

        public OrderPaymentCard()
        {
            lblPayment = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.GradientActiveCaption };
            FlowLayoutPanel flags = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            chkCash = new CheckBox { AutoSize = true };
            chkCard = new CheckBox { AutoSize = true };
            chkCheck = new CheckBox { AutoSize = true };
            chkACH = new CheckBox { AutoSize = true };
            chkClientBalance = new CheckBox { AutoSize = true };
            foreach (CheckBox chk in new CheckBox[] { chkCash, chkCard, chkCheck, chkACH, chkClientBalance })
            {
                chk.CheckedChanged += new EventHandler(Payment_CheckedChanged);
                flags.Controls.Add(chk);
            }
            Controls.Add(flags);
            // Added after the Fill panel so the label is docked first and keeps the top strip;
            // swapping the two adds lets the panel cover it.
            Controls.Add(lblPayment);
            Size = new Size(220, 140);
            UpdateLanguage();
        }

        public Order Order
        {
            get { return m_Order; }
            set
            {
                m_Order = value;
                m_Loading = true;
                // Expects a non-null order, since its flags are read at once.
                chkCash.Checked = m_Order.Payment;
                chkCard.Checked = m_Order.PaymentCard;
                chkCheck.Checked = m_Order.PaymentCheck;
                chkACH.Checked = m_Order.PaymentACH;
                chkClientBalance.Checked = m_Order.PaymentClientBalance;
                m_Loading = false;
                // Runs after the flags so the box texts pick up this order's amounts.
                UpdateLanguage();
            }
        }

        private void Payment_CheckedChanged(object sender, EventArgs e)
        {
            if (m_Loading || m_Order == null) return;
            // All five flags are rewritten whichever box changed, so the order always mirrors the
            // whole panel.
            m_Order.Payment = chkCash.Checked;
            m_Order.PaymentCard = chkCard.Checked;
            m_Order.PaymentCheck = chkCheck.Checked;
            m_Order.PaymentACH = chkACH.Checked;
            m_Order.PaymentClientBalance = chkClientBalance.Checked;
            if (ObjectChanged != null) ObjectChanged(this, new EventArgs());
        }

        internal void DisableInputControls(bool disabled)
        {
            chkCash.Enabled = chkCard.Enabled = chkCheck.Enabled = chkACH.Enabled = chkClientBalance.Enabled = !disabled;
        }

        private string Amount(decimal amount)
        {
            // Zero or no order gives an empty suffix; otherwise N2 formatting, e.g. 12.5 becomes "
            // (12.50)" under a culture using a point as decimal separator.
            return m_Order == null || amount == 0 ? string.Empty : " (" + amount.ToString("N2") + ")";
        }

        public void UpdateLanguage()
        {
            lblPayment.Text = string.IsNullOrEmpty(Text) ? Properties.Resources.Payment : Text;
            chkCash.Text = "Cash" + (m_Order == null ? string.Empty : Amount(m_Order.AmountPaidCash));
            chkCard.Text = Properties.Resources.Card + (m_Order == null ? string.Empty : Amount(m_Order.AmountPaidCard));
            chkCheck.Text = Properties.Resources.Check + (m_Order == null ? string.Empty : Amount(m_Order.AmountPaidCheck));
            chkACH.Text = "ACH" + (m_Order == null ? string.Empty : Amount(m_Order.AmountPaidACH));
            chkClientBalance.Text = "Client balance" + (m_Order == null ? string.Empty : Amount(m_Order.AmountPaidClientBalance));
        }

        public void UpdateMU() { }

        public void UpdatePrices() { }

        public void UpdateSecurity() { }
    }
}
