using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// The order's customer, as OrderSupplier is its seller: the customer is picked among the
    /// company's clients flagged as customers, and the name and address on the order can be
    /// typed over for customers marked editable.
    /// </summary>
    public class OrderCustomer : UserControl, IUICustomize
    {
        private Order m_Order = null;
        private Label lblClient;
        private QuickSelectorControl clientQuickSelector;
        private Label lblClientName;
        private Label lblClientAddress1;
        private Label lblClientAddress2;
        private Label lblClientPostNo;
        private Label lblClientPostOffice;
        private Label lblClientGroup;
        private InputTextBox txtClientName;
        private InputTextBox txtClientAddress1;
        private InputTextBox txtClientAddress2;
        private InputTextBox txtPostNo;
        private InputTextBox txtPostOffice;
        private InputTextBox txtClientGroup;

        public event EventHandler ObjectChanged;
        public event MessageEventHandler ShowMessage;

        public OrderCustomer()
        {
            lblClient = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.GradientActiveCaption };
            clientQuickSelector = new QuickSelectorControl { Location = new Point(93, 24), Width = 200, ObjectType = Editors.Clients, Criteria = "Status IN (1, 3, 5, 7)", QuickFilterColumns = "RefNo:int,Name:string,OrgNo:string" };
            Controls.Add(clientQuickSelector);
            int y = 50;
            txtClientName = AddRow(ref lblClientName, ref y);
            txtClientAddress1 = AddRow(ref lblClientAddress1, ref y);
            txtClientAddress2 = AddRow(ref lblClientAddress2, ref y);
            txtPostNo = AddRow(ref lblClientPostNo, ref y);
            txtPostOffice = AddRow(ref lblClientPostOffice, ref y);
            txtClientGroup = AddRow(ref lblClientGroup, ref y);
            txtPostNo.ReadOnly = txtPostOffice.ReadOnly = txtClientGroup.ReadOnly = true;
            txtPostNo.TabStop = txtPostOffice.TabStop = txtClientGroup.TabStop = false;
            Controls.Add(lblClient);
            Size = new Size(310, y + 4);
            UpdateLanguage();
        }

        private InputTextBox AddRow(ref Label label, ref int y)
        {
            label = new Label { AutoSize = true, Location = new Point(5, y + 3) };
            InputTextBox box = new InputTextBox { Location = new Point(93, y), Width = 200, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            Controls.Add(label);
            Controls.Add(box);
            y += 24;
            return box;
        }

        public Order Order
        {
            get { return m_Order; }
            set
            {
                m_Order = value;
                // Detached while the order is loaded, so filling the selector does not write
                // the customer back into the order.
                clientQuickSelector.SelectedObjectChanged -= new EventHandler(ClientChanged);
                clientQuickSelector.ParentObject = m_Order.Department.Company;
                ObjectToControl();
                clientQuickSelector.SelectedObjectChanged += new EventHandler(ClientChanged);
            }
        }

        private void ObjectToControl()
        {
            txtClientName.TextChanged -= new EventHandler(EditableChanged);
            txtClientAddress1.TextChanged -= new EventHandler(EditableChanged);
            txtClientAddress2.TextChanged -= new EventHandler(EditableChanged);

            clientQuickSelector.SelectedObject = m_Order.Client;
            txtClientName.Text = m_Order.ClientName;
            txtClientAddress1.Text = m_Order.ClientAddress1;
            txtClientAddress2.Text = m_Order.ClientAddress2;
            txtPostNo.Text = m_Order.Client.PostCode.Code;
            txtPostOffice.Text = m_Order.Client.PostOffice;
            txtClientGroup.Text = m_Order.Client.ClientGroup.Name;

            // Only customers marked editable can have the name and address typed over.
            txtClientName.ReadOnly = txtClientAddress1.ReadOnly = txtClientAddress2.ReadOnly = !m_Order.Client.Editable;
            txtClientName.TabStop = txtClientAddress1.TabStop = txtClientAddress2.TabStop = m_Order.Client.Editable;

            txtClientName.TextChanged += new EventHandler(EditableChanged);
            txtClientAddress1.TextChanged += new EventHandler(EditableChanged);
            txtClientAddress2.TextChanged += new EventHandler(EditableChanged);
        }

        /// <summary>
        /// A customer not valid on the order's department or not on today's schedule is refused;
        /// otherwise it goes on the order.
        /// </summary>
        private void ClientChanged(object sender, EventArgs e)
        {
            clientQuickSelector.SelectedObjectChanged -= new EventHandler(ClientChanged);
            m_Order.Client = (Client)clientQuickSelector.SelectedObject;
            if (!m_Order.Client.IsNew && !m_Order.Client.IsValidOnDepartment(m_Order.Department))
            {
                MessageBox.Show(m_Order.Client + " - " + Properties.Resources.InvalidSelectionOnDepartment, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_Order.Client = null;
                clientQuickSelector.SelectedObject = null;
                clientQuickSelector.Focus();
            }
            else if (!m_Order.Client.IsNew && !m_Order.Client.IsValidOnDate(DateTime.Now))
            {
                m_Order.Client = null;
                clientQuickSelector.SelectedObject = null;
                MessageBox.Show(Properties.Resources.InvalidSelectionCheckSchedule, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                clientQuickSelector.Focus();
            }
            else
            {
                ObjectToControl();
                if (ObjectChanged != null)
                    ObjectChanged(this, new EventArgs());
            }
            clientQuickSelector.SelectedObjectChanged += new EventHandler(ClientChanged);
        }

        private void EditableChanged(object sender, EventArgs e)
        {
            m_Order.ClientName = txtClientName.Text;
            m_Order.ClientAddress1 = txtClientAddress1.Text;
            m_Order.ClientAddress2 = txtClientAddress2.Text;
            if (ObjectChanged != null)
                ObjectChanged(this, new EventArgs());
        }

        internal void DisableInputControls(bool disabled)
        {
            clientQuickSelector.Enabled = !disabled;
            txtClientName.ReadOnly = txtClientAddress1.ReadOnly = txtClientAddress2.ReadOnly = disabled || !m_Order.Client.Editable;
        }

        /// <summary>A Text set on the control replaces the default caption.</summary>
        public void UpdateLanguage()
        {
            lblClient.Text = string.IsNullOrEmpty(Text) ? Properties.Resources.Customer : Text;
            lblClientName.Text = Properties.Resources.Name;
            lblClientAddress1.Text = Properties.Resources.Address1;
            lblClientAddress2.Text = Properties.Resources.Address2;
            lblClientPostNo.Text = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? Properties.Resources.ZIPCode : Properties.Resources.PostNo;
            lblClientPostOffice.Text = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? Properties.Resources.City : Properties.Resources.PostOffice;
            lblClientGroup.Text = Properties.Resources.ClientGroup;
        }

        public void UpdateMU() { }

        public void UpdatePrices() { }

        public void UpdateSecurity() { }
    }
}
