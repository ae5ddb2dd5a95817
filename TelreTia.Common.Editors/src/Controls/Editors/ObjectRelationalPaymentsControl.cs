using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors.Controls.Editors
{
    /// <summary>
    /// The payments made against one invoice or order, shown under its row in the payment
    /// selector. objectID is the invoice (or order) the payments belong to; RefreshMe asks the
    /// selector to read its data again.
    /// </summary>
    public class ObjectRelationalPaymentsControl : UserControl
    {
        private readonly DataGridView dgPayments;

        public event EventHandler RefreshMe;

        public int objectID { get; private set; }

        public ObjectRelationalPaymentsControl(List<Payment> payments, int objectId)
        {
            objectID = objectId;

            dgPayments = new DataGridView();
            dgPayments.Dock = DockStyle.Fill;
            dgPayments.ReadOnly = true;
            dgPayments.AllowUserToAddRows = false;
            dgPayments.AllowUserToDeleteRows = false;
            dgPayments.RowHeadersVisible = false;
            dgPayments.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgPayments.Columns.Add("colDate", Properties.Resources.Date);
            dgPayments.Columns.Add("colType", Properties.Resources.Type);
            dgPayments.Columns.Add("colValue", Properties.Resources.Amount);
            dgPayments.Columns.Add("colRemarks", Properties.Resources.Remarks);
            dgPayments.Columns["colValue"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgPayments.Columns["colValue"].DefaultCellStyle.Format = "N" + EDLibrary.DefaultCurrencyDecimals;

            foreach (Payment p in payments)
                dgPayments.Rows.Add(p.PaymentDateTime, p.Type, p.Value, p.Remarks);

            Controls.Add(dgPayments);
            // One header row and one row per payment, at most eight rows before the grid scrolls.
            Height = dgPayments.ColumnHeadersHeight + dgPayments.RowTemplate.Height * Math.Min(Math.Max(payments.Count, 1), 8) + 4;
            Width = 600;
        }

    }
}
