/*
 * Dialog that spreads one entered payment amount over a client's open invoices and hands the
 * result to its caller through public fields. The constructor reads the client's unpaid and partly
 * paid invoices, works out what is still open on each and lists the open ones in a grid, keeping
 * m_Open in the same order as the rows. OK walks the checked rows from top to bottom, paying each
 * open amount until the entered amount runs out. It builds one PaymentDetails per paid invoice,
 * sets each invoice's status and splits the applied total into Value and ValueFromClientBalance on
 * the payment. Nothing is written to the database here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors.Controls.Editors
{
    /// <summary>
    /// Picks the invoices a client's payment pays: the client's unpaid and partly paid invoices
    /// are listed with what is still open on each (amount less the details of payments that are
    /// not deleted). The checked invoices are paid in list order with the entered amount, part of
    /// which may come from the client's balance. OK leaves the new payment details (not yet
    /// written), the invoices with their new status, and the payment's value.
    /// </summary>
    public class PaymentDetailInvoicePicker : Form
    {
        public Payment m_Payment;
        public Client m_Client;
        public List<Invoices> finalInvoicesList = new List<Invoices>();
        public List<PaymentDetails> finalPaymentdetailsList = new List<PaymentDetails>();

        /// <summary>
        /// Open invoices in grid row order: row i of dgvInvoices is m_Open[i], which btnOK_Click
        /// relies on.
        /// </summary>
        private readonly List<Invoices> m_Open = new List<Invoices>();
        /// <summary>
        /// Open amount per invoice ID, rounded to 2 decimals and always above zero.
        /// </summary>
        private readonly Dictionary<int, decimal> m_OpenAmounts = new Dictionary<int, decimal>();
        private DataGridView dgvInvoices;
        private NumericUpDown txtAmount, txtFromBalance;

        public PaymentDetailInvoicePicker(Payment payment)
            : this(payment, new List<PaymentDetails>(), new List<Invoices>())
        {
        }

        /// <summary>
        /// invoices only decides which rows start checked, matched by ID; paymentDetails only gives
        /// a starting amount when the payment holds none.
        /// </summary>
        public PaymentDetailInvoicePicker(Payment payment, List<PaymentDetails> paymentDetails, List<Invoices> invoices)
        {
            m_Payment = payment;
            m_Client = payment.Client;
            Build();

            DataTable rows = EDLibrary.ReadTable("SELECT ID FROM Invoices WHERE RecordDeleted = 0 AND ClientID = @p0 AND Status IN (@p1, @p2) ORDER BY InvoiceDate, ID",
                m_Client.ID, InvoiceStatuses.Unpaid.ToString(), InvoiceStatuses.Partially_Paid.ToString());
            foreach (DataRow row in rows.Rows)
            {
                Invoices invoice = new Invoices();
                invoice.Read(Convert.ToInt32(row[0]));
                decimal paid = 0m;
                // Sums what earlier payments already put on this invoice, counting only details
                // whose payment is not deleted.
                foreach (DataRow detail in EDLibrary.ReadTable("SELECT d.Amount FROM PaymentDetails d JOIN Payments p ON p.ID = d.PaymentID WHERE d.InvoiceID = @p0 AND p.RecordDeleted = 0", invoice.ID).Rows)
                    paid += Convert.ToDecimal(detail[0]);
                // E.g. an invoice of 100.00 with details of 30.00 and 20.005 leaves 49.995, which
                // rounds away from zero to 50.00; an invoice with 0 or less left is not listed.
                decimal open = Math.Round(invoice.InvoiceAmount - paid, 2, MidpointRounding.AwayFromZero);
                if (open <= 0) continue;
                m_Open.Add(invoice);
                m_OpenAmounts[invoice.ID] = open;
                bool chosen = invoices.Any(i => i.ID == invoice.ID);
                dgvInvoices.Rows.Add(chosen, invoice.InvoiceNumber, invoice.InvoiceDate.ToShortDateString(), invoice.InvoiceAmount.ToString("N2"), open.ToString("N2"));
            }

            // Starts from the payment's total including the balance part; a zero total falls back
            // to the sum of the given details, and the result is clamped to 0 through Maximum
            // before it is set as Value.
            decimal amount = payment.Value + payment.ValueFromClientBalance;
            if (amount == 0) amount = paymentDetails.Sum(d => d.Amount);
            txtAmount.Value = Math.Min(Math.Max(amount, 0m), txtAmount.Maximum);
            // The balance part may be at most the size of the client's balance, whatever its sign:
            // -250 or 250 both allow up to 250. Maximum is set before Value so the clamp uses this
            // limit.
            txtFromBalance.Maximum = Math.Max(0m, m_Client.Balance < 0 ? -m_Client.Balance : m_Client.Balance);
            txtFromBalance.Value = Math.Min(payment.ValueFromClientBalance, txtFromBalance.Maximum);
        }

        private void Build()
        {
            Text = "Invoices";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 360);

            dgvInvoices = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            dgvInvoices.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Pay", HeaderText = "Pay", FillWeight = 15 });
            dgvInvoices.Columns.Add(new DataGridViewTextBoxColumn { Name = "InvoiceNumber", HeaderText = "Invoice", ReadOnly = true });
            dgvInvoices.Columns.Add(new DataGridViewTextBoxColumn { Name = "InvoiceDate", HeaderText = "Date", ReadOnly = true });
            dgvInvoices.Columns.Add(new DataGridViewTextBoxColumn { Name = "Amount", HeaderText = "Amount", ReadOnly = true });
            dgvInvoices.Columns.Add(new DataGridViewTextBoxColumn { Name = "Open", HeaderText = "Open", ReadOnly = true });

            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 70 };
            bottom.Controls.Add(new Label { Text = "Amount", Location = new Point(10, 10), AutoSize = true });
            txtAmount = new NumericUpDown { Location = new Point(140, 7), Width = 120, DecimalPlaces = 2, Maximum = 1000000000m, ThousandsSeparator = true };
            bottom.Controls.Add(txtAmount);
            bottom.Controls.Add(new Label { Text = "From client balance", Location = new Point(10, 38), AutoSize = true });
            txtFromBalance = new NumericUpDown { Location = new Point(140, 35), Width = 120, DecimalPlaces = 2, Maximum = 1000000000m, ThousandsSeparator = true };
            bottom.Controls.Add(txtFromBalance);
            Button btnOK = new Button { Text = "OK", Location = new Point(392, 35), Width = 75 };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(473, 35), Width = 75 };
            btnOK.Click += new EventHandler(btnOK_Click);
            bottom.Controls.Add(btnOK);
            bottom.Controls.Add(btnCancel);
            CancelButton = btnCancel;

            Controls.Add(dgvInvoices);
            Controls.Add(bottom);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits a checkbox edit still pending in the grid, so the last click counts.
            dgvInvoices.EndEdit();
            if (txtFromBalance.Value > txtAmount.Value)
            {
                MessageBox.Show("The part from the client balance cannot be more than the amount.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // New lists on each accepted OK, so they hold only this allocation.
            finalInvoicesList = new List<Invoices>();
            finalPaymentdetailsList = new List<PaymentDetails>();
            decimal left = txtAmount.Value;
            // Stops once the amount is used up, so later checked invoices get no detail and keep
            // their status.
            for (int i = 0; i < dgvInvoices.Rows.Count && left > 0; i++)
            {
                if (!Convert.ToBoolean(dgvInvoices.Rows[i].Cells["Pay"].Value)) continue;
                Invoices invoice = m_Open[i];
                decimal open = m_OpenAmounts[invoice.ID];
                // Example: an amount of 150 with checked invoices open 100 and 80 pays 100 (Paid),
                // then 50 (Partially_Paid), leaving 0.
                decimal pay = Math.Min(open, left);
                left -= pay;

                PaymentDetails detail = new PaymentDetails();
                detail.ClientID = m_Client.ID;
                detail.InvoiceID = invoice.ID;
                detail.Amount = pay;
                detail.Type = PaymentDetailsType.Payment;
                finalPaymentdetailsList.Add(detail);

                invoice.Status = pay >= open ? InvoiceStatuses.Paid : InvoiceStatuses.Partially_Paid;
                finalInvoicesList.Add(invoice);
            }

            // Only what went onto invoices counts: 150 entered against one checked invoice open
            // 100 applies 100 and leaves 50 out.
            decimal applied = txtAmount.Value - left;
            // The balance part is capped by the applied amount and the rest becomes the value;
            // with 100 applied and 30 from the balance, ValueFromClientBalance is 30 and Value is
            // 70.
            m_Payment.ValueFromClientBalance = Math.Min(txtFromBalance.Value, applied);
            m_Payment.Value = applied - m_Payment.ValueFromClientBalance;
            m_Payment.Client = m_Client;
            // Setting DialogResult closes the modal form, and the caller reads the lists and the
            // payment after ShowDialog returns.
            DialogResult = DialogResult.OK;
        }
    }
}
