using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Asks how much is paid with each chosen payment type for the selected invoices or orders.
    /// The amount due is their total less what their payment details already hold. An amount
    /// above the due one is the overage, which can be put on the client's balance.
    /// </summary>
    public class PaymentAmountForm : Form
    {
        /// <summary>The amounts entered, per payment type.</summary>
        public Dictionary<PaymentTypes, decimal> currentAmounts = new Dictionary<PaymentTypes, decimal>();
        /// <summary>What the documents were already paid with, per payment type.</summary>
        public Dictionary<PaymentTypes, decimal> previousAmounts = new Dictionary<PaymentTypes, decimal>();

        private readonly Client m_Client;
        private readonly decimal m_Due;
        private readonly Dictionary<PaymentTypes, NumericUpDown> m_Boxes = new Dictionary<PaymentTypes, NumericUpDown>();
        private Label lblOverage;

        public PaymentAmountForm(List<Invoices> invoices, List<PaymentTypes> paymentTypes, Client client)
            : this(invoices.SelectMany(i => i.Orders).ToList(), true, paymentTypes, client)
        {
        }

        public PaymentAmountForm(List<Order> orders, List<PaymentTypes> paymentTypes, Client client)
            : this(orders, false, paymentTypes, client)
        {
        }

        private PaymentAmountForm(List<Order> orders, bool onInvoice, List<PaymentTypes> paymentTypes, Client client)
        {
            m_Client = client;
            decimal total = 0m;
            foreach (Order order in orders)
            {
                total += onInvoice ? Invoices.GetOrderTotalForInvoice(order) : order.TotalOrder();
                foreach (KeyValuePair<PaymentTypes, decimal> paid in order.PreviouslyPaid)
                {
                    if (paid.Value == 0) continue;
                    previousAmounts[paid.Key] = (previousAmounts.ContainsKey(paid.Key) ? previousAmounts[paid.Key] : 0m) + paid.Value;
                }
            }
            m_Due = Math.Round(total - previousAmounts.Values.Sum(), 2, MidpointRounding.AwayFromZero);

            Text = "Payment";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;

            int y = 12;
            Controls.Add(new Label { Text = "Amount due: " + m_Due.ToString("N2"), Location = new Point(12, y), AutoSize = true });
            y += 28;
            foreach (PaymentTypes type in paymentTypes)
            {
                Controls.Add(new Label { Text = type.ToString().Replace("_", " "), Location = new Point(12, y + 3), AutoSize = true });
                NumericUpDown box = new NumericUpDown { Location = new Point(150, y), Width = 120, DecimalPlaces = 2, Maximum = 1000000000m, ThousandsSeparator = true };
                // The first type is offered the whole amount due.
                if (m_Boxes.Count == 0 && m_Due > 0) box.Value = m_Due;
                box.ValueChanged += delegate { ShowOverage(); };
                m_Boxes[type] = box;
                Controls.Add(box);
                y += 28;
            }
            lblOverage = new Label { Location = new Point(12, y + 3), AutoSize = true };
            Controls.Add(lblOverage);
            y += 30;

            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(114, y), Width = 75 };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(195, y), Width = 75 };
            btnOK.Click += delegate { ReadAmounts(); };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(284, y + 35);
            ShowOverage();
        }

        private void ReadAmounts()
        {
            currentAmounts.Clear();
            foreach (KeyValuePair<PaymentTypes, NumericUpDown> box in m_Boxes)
                currentAmounts[box.Key] = box.Value.Value;
        }

        private void ShowOverage()
        {
            decimal entered = m_Boxes.Values.Sum(b => b.Value);
            lblOverage.Text = entered > m_Due ? "Overage: " + (entered - m_Due).ToString("N2") : string.Empty;
        }

        /// <summary>What was entered above the amount due (0 when not more).</summary>
        public decimal OverageAmount
        {
            get
            {
                decimal entered = currentAmounts.Values.Sum();
                return entered > m_Due ? entered - m_Due : 0m;
            }
        }

        /// <summary>
        /// The whole amount entered goes on the client's balance as payments of the entered types;
        /// the documents are then paid from that balance: currentAmounts becomes the amount due
        /// as Client_Balance.
        /// </summary>
        public void CreateClientBalanceAndSwapPayment()
        {
            Client client = m_Client;
            if (client == null || client.IsNew) return;
            client.Reload();
            foreach (KeyValuePair<PaymentTypes, decimal> amount in currentAmounts)
            {
                if (amount.Value == 0) continue;
                client.Balance += amount.Value;
                Payment payment = new Payment();
                payment.Type = amount.Key;
                payment.PaymentDateTime = DateTime.Now;
                payment.Value = amount.Value;
                payment.Client = client;
                payment.Balance = client.Balance;
                payment.Info = "Balance Deposit";
                payment.Write();
            }
            client.Write();

            currentAmounts.Clear();
            currentAmounts[PaymentTypes.Client_Balance] = m_Due;
        }
    }
}
