/*
 * Builds a client editor in code, fills it from a Client and writes the edits back before saving.
 * Build lays out every row once, from the constructors, moving a shared vertical cursor down as it
 * adds controls. ObjectToControl copies the client's fields into the controls and refills the
 * group and price list boxes from the database each time it runs. ControlToObject copies the
 * edited values onto the same Client object, and SaveObject calls it just before the base save.
 * The contact list is bound to the client and is enabled only while the client is not new, checked
 * again after each save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Editor of a client (customer, supplier and/or haulier): number, name, address, contact
    /// details, client group, kind, remarks and its contact persons (once the client is saved).
    /// Its resources also hold the fingerprint reader control state the fingerprint part reads.
    /// </summary>
    public class ClientEditorControl : EditorControl
    {
        /// <summary>
        /// The edited client. Both constructors cast the given object, so any other type throws
        /// InvalidCastException.
        /// </summary>
        private Client m_Client;
        private InputTextBox txtRefNo, txtName, txtAddress1, txtAddress2, txtPostOffice, txtTel1, txtEmail, txtRemarks;
        private ComboBox cmbClientGroup, cmbPriceList;
        private CheckBox chkCustomer, chkSupplier, chkHaulier, chkExportable, chkPrintTicket;
        private SelectorControl contactsSelector;
        /// <summary>
        /// Layout cursor: the y position of the next row, which Build and AddText move down as they
        /// add controls, so the order of calls in Build is the order of the rows on screen.
        /// </summary>
        private int m_Top = 10;

        public ClientEditorControl(object client) : base(client)
        {
            m_Client = (Client)client;
            Build();
            IsLoaded = true;
        }

        /// <summary>A new client takes the company it is made for.</summary>
        public ClientEditorControl(object client, object company) : base(client)
        {
            m_Client = (Client)client;
            // The company is set only on a new client and only when a Company is passed; anything
            // else leaves the client's own company as it is.
            if (m_Client.IsNew && company is Company) m_Client.Company = (Company)company;
            Build();
            IsLoaded = true;
        }

        private void Build()
        {
            // RefNo is read-only and out of the tab order, and ControlToObject never writes it
            // back.
            txtRefNo = AddText(Properties.Resources.RefNo, true);
            txtName = AddText(Properties.Resources.Name, false);
            txtName.Required = true;
            txtAddress1 = AddText(Properties.Resources.Address1, false);
            txtAddress2 = AddText(Properties.Resources.Address2, false);
            txtPostOffice = AddText(Properties.Resources.PostOffice, false);
            txtTel1 = AddText(Properties.Resources.Phone, false);
            txtEmail = AddText(Properties.Resources.Email, false);

            Controls.Add(new Label { Text = Properties.Resources.ClientGroup, Location = new Point(10, m_Top + 3), AutoSize = true });
            cmbClientGroup = new ComboBox { Location = new Point(130, m_Top), Width = 250, DropDownStyle = ComboBoxStyle.DropDownList };
            Controls.Add(cmbClientGroup);
            m_Top += 28;

            // The price list whose lines price the client's tickets (Client.PriceList)
            Controls.Add(new Label { Text = Properties.Resources.PriceList, Location = new Point(10, m_Top + 3), AutoSize = true });
            cmbPriceList = new ComboBox { Location = new Point(130, m_Top), Width = 250, DropDownStyle = ComboBoxStyle.DropDownList };
            Controls.Add(cmbPriceList);
            m_Top += 28;

            chkCustomer = new CheckBox { Text = Properties.Resources.Customer, Location = new Point(130, m_Top), AutoSize = true };
            chkSupplier = new CheckBox { Text = Properties.Resources.Supplier, Location = new Point(220, m_Top), AutoSize = true };
            chkHaulier = new CheckBox { Text = Properties.Resources.Haulier, Location = new Point(310, m_Top), AutoSize = true };
            Controls.AddRange(new Control[] { chkCustomer, chkSupplier, chkHaulier });
            m_Top += 28;
            // Whether the client's tickets go to the exports, as the product editor offers it for a product
            chkExportable = new CheckBox { Text = Properties.Resources.Export, Location = new Point(130, m_Top), AutoSize = true };
            // Whether the client's tickets are printed and mailed, as the product editor offers it for a product
            chkPrintTicket = new CheckBox { Text = Properties.Resources.PrintTicket, Location = new Point(220, m_Top), AutoSize = true };
            Controls.AddRange(new Control[] { chkExportable, chkPrintTicket });
            m_Top += 28;

            txtRemarks = AddText(Properties.Resources.Remarks, false);
            txtRemarks.Multiline = true;
            txtRemarks.Height = 60;
            // AddText already moved the cursor 28 for the remarks row; 40 more gives the
            // 60-pixel-high box 68 pixels, so it does not overlap the contacts label.
            m_Top += 40;

            Controls.Add(new Label { Text = Properties.Resources.ClientContacts, Location = new Point(10, m_Top + 3), AutoSize = true });
            m_Top += 20;
            contactsSelector = new SelectorControl { Location = new Point(10, m_Top), Size = new Size(370, 190), DisplayStyle = ToolStripItemDisplayStyle.Text };
            Controls.Add(contactsSelector);
            contactsSelector.ObjectType = Editors.ClientContacts;
            contactsSelector.ParentObject = m_Client;
            contactsSelector.LoadOnShow = true;
            // Contacts belong to a saved client, so they are enabled once the client has an ID.
            contactsSelector.Enabled = !m_Client.IsNew;
            // Runs after each save, so the contacts follow IsNew as it stands once the save is
            // done.
            ObjectSaved += (s, e) => contactsSelector.Enabled = !m_Client.IsNew;
            m_Top += 200;

            // The height fits the last row: the cursor plus a 10-pixel margin.
            Size = new Size(400, m_Top + 10);
        }

        /// <summary>
        /// Adds one captioned text row: the label at x 10, 3 pixels lower to line up with the box
        /// text, the box at x 130, then moves the cursor down 28.
        /// </summary>
        private InputTextBox AddText(string caption, bool readOnly)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(10, m_Top + 3), AutoSize = true });
            InputTextBox box = new InputTextBox { Location = new Point(130, m_Top), Width = 250, ReadOnly = readOnly, TabStop = !readOnly };
            Controls.Add(box);
            m_Top += 28;
            return box;
        }

        public override void ObjectToControl()
        {
            txtRefNo.Text = m_Client.RefNo.ToString();
            txtName.Text = m_Client.Name;
            txtAddress1.Text = m_Client.Address1;
            txtAddress2.Text = m_Client.Address2;
            txtPostOffice.Text = m_Client.PostOffice;
            txtTel1.Text = m_Client.Tel1;
            txtEmail.Text = m_Client.Email;
            txtRemarks.Text = m_Client.Remarks;
            chkCustomer.Checked = (m_Client.ClientType & ClientType.Customer) != 0;
            chkSupplier.Checked = (m_Client.ClientType & ClientType.Supplier) != 0;
            chkHaulier.Checked = (m_Client.ClientType & ClientType.Haulier) != 0;
            // A new client always starts with both options checked, whatever the object holds; the
            // non-short-circuit | still reads both properties.
            chkExportable.Checked = m_Client.IsNew | m_Client.Exportable;
            chkPrintTicket.Checked = m_Client.IsNew | m_Client.PrintTicket;

            cmbClientGroup.Items.Clear();
            // The empty first item stands for no group and stays selected unless a group's ID
            // matches; ControlToObject turns it into null through its as-cast.
            cmbClientGroup.Items.Add(string.Empty);
            cmbClientGroup.SelectedIndex = 0;
            GenericCollection groups = new GenericCollection("ClientGroups");
            groups.Criteria = "RecordDeleted = 0";
            groups.ReadCollection();
            foreach (ClientGroup group in groups)
            {
                // A group is hidden only when both its company and the client's company are saved
                // and differ, so groups of a new company are always listed, and all groups are
                // listed for a client whose company is new.
                if (!group.Company.IsNew && !m_Client.Company.IsNew && group.Company.ID != m_Client.Company.ID) continue;
                cmbClientGroup.Items.Add(group);
                if (group.ID == m_Client.ClientGroup.ID) cmbClientGroup.SelectedItem = group;
            }

            cmbPriceList.Items.Clear();
            cmbPriceList.Items.Add(string.Empty);
            cmbPriceList.SelectedIndex = 0;
            GenericCollection lists = new GenericCollection("PriceLists");
            lists.Criteria = "RecordDeleted = 0";
            lists.ReadCollection();
            // Price lists are filtered only by RecordDeleted, not by company.
            foreach (PriceList list in lists)
            {
                cmbPriceList.Items.Add(list);
                if (list.ID == m_Client.PriceList.ID) cmbPriceList.SelectedItem = list;
            }
        }

        public override void ControlToObject()
        {
            // Name and Email are trimmed; the other texts are stored exactly as typed.
            m_Client.Name = txtName.Text.Trim();
            m_Client.Address1 = txtAddress1.Text;
            m_Client.Address2 = txtAddress2.Text;
            m_Client.PostOffice = txtPostOffice.Text;
            m_Client.Tel1 = txtTel1.Text;
            m_Client.Email = txtEmail.Text.Trim();
            m_Client.Remarks = txtRemarks.Text;
            // Clears only the three role bits and keeps any other flags, then adds the checked
            // roles; e.g. Customer plus another flag, with only Haulier checked, becomes that flag
            // plus Haulier.
            ClientType type = m_Client.ClientType & ~(ClientType.Customer | ClientType.Supplier | ClientType.Haulier);
            if (chkCustomer.Checked) type |= ClientType.Customer;
            if (chkSupplier.Checked) type |= ClientType.Supplier;
            if (chkHaulier.Checked) type |= ClientType.Haulier;
            m_Client.ClientType = type;
            m_Client.Exportable = chkExportable.Checked;
            m_Client.PrintTicket = chkPrintTicket.Checked;
            // The empty placeholder item is a string, so as gives null for either link when
            // nothing is chosen.
            m_Client.ClientGroup = cmbClientGroup.SelectedItem as ClientGroup;
            m_Client.PriceList = cmbPriceList.SelectedItem as PriceList;
        }

        public override bool SaveObject()
        {
            // Copies the controls onto the client first, so the base save works on what is on
            // screen.
            ControlToObject();
            return base.SaveObject();
        }
    }
}
