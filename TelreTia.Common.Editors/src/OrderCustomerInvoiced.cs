using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// The customer the order is invoiced to, with its invoice number and invoice reference
    /// (Order.InvoiceRef), shown read only.
    /// </summary>
    public class OrderCustomerInvoiced : UserControl, IUICustomize
    {
        private Order m_Order = null;
        private Label lblCustomer, lblInvoiceNo, lblInvoiceRef;
        private TextBox txtCustomer, txtInvoiceNo, txtInvoiceRef;

        public event MessageEventHandler ShowMessage;

        public OrderCustomerInvoiced()
        {
            lblCustomer = new Label { Location = new Point(3, 6), AutoSize = true };
            txtCustomer = new TextBox { Location = new Point(100, 3), Width = 200, ReadOnly = true, TabStop = false };
            lblInvoiceNo = new Label { Location = new Point(3, 33), AutoSize = true };
            txtInvoiceNo = new TextBox { Location = new Point(100, 30), Width = 100, ReadOnly = true, TabStop = false };
            lblInvoiceRef = new Label { Location = new Point(3, 60), AutoSize = true };
            txtInvoiceRef = new TextBox { Location = new Point(100, 57), Width = 200, ReadOnly = true, TabStop = false };
            Controls.AddRange(new Control[] { lblCustomer, txtCustomer, lblInvoiceNo, txtInvoiceNo, lblInvoiceRef, txtInvoiceRef });
            Size = new Size(310, 85);
            UpdateLanguage();
        }

        public Order Order
        {
            get { return m_Order; }
            set
            {
                m_Order = value;
                txtCustomer.Text = m_Order.GetClient().IsNew ? string.Empty : m_Order.GetClient().ToString();
                txtInvoiceNo.Text = m_Order.InvoiceNumber == 0 ? string.Empty : m_Order.InvoiceNumber.ToString();
                txtInvoiceRef.Text = m_Order.InvoiceRef;
            }
        }

        internal void DisableInputControls(bool disabled)
        {
        }

        public void UpdateLanguage()
        {
            lblCustomer.Text = string.IsNullOrEmpty(Text) ? Properties.Resources.Customer : Text;
            lblInvoiceNo.Text = Properties.Resources.InvoiceNo;
            lblInvoiceRef.Text = Properties.Resources.Invoice;
        }

        public void UpdateMU() { }

        public void UpdatePrices() { }

        public void UpdateSecurity() { }
    }
}
