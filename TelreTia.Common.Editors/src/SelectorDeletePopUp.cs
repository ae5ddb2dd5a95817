/*
 * A modal dialog that collects a reason, remarks and a copy flag before an order or invoice is
 * deleted; the caller reads Reason, Remarks and CreateACopy after the dialog closes with
 * DialogResult.OK. The two-argument constructor stores the editor mode and attaches the matching
 * Load handler. In invoice mode that handler hides the reason combo. In orders mode it fills the
 * combo from resource lists or from the "DeleteReasons" app setting. Adding a new reason lets the
 * user edit that setting's text, saves it and rebinds the combo. OK closes the dialog only when
 * validation passes, while Cancel closes through its designer-set DialogResult.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
    public partial class SelectorDeletePopUp : Form
    {
        /// <summary>
        /// Assigned only in the orders-view Load handler. It holds the reasons as one text with
        /// entries separated by \r\n, and cmbReason_AddNewItem reads and rewrites that text.
        /// </summary>
        AppSetting m_Reasons = null;

        public Editors Editor { get; set; }
        /// <summary>
        /// These setters write straight into the controls, so they take effect whenever they are
        /// called, including before the dialog is shown.
        /// </summary>
        public string OrderNo { set { txtSelection.Text = value; } }
        public bool CopyEnabled { set { chkCreateCopy.Enabled = value; } }
        public bool CopyChecked { set { chkCreateCopy.Checked = value; } }

        public string Reason
        {
            get { return cmbReason.Text; }
        }

        public string Remarks
        {
            get { return txtRemarks.Text; }
        }

        public bool CreateACopy
        {
            get { return chkCreateCopy.Checked; }
        }

        internal static List<string> DelOrders
        {
            get
            {
                // Every read builds a new ten-entry list from the localized resources, so it
                // reflects the resource culture at the time of the call.
                return new List<string>()
                {
                    Properties.Resources.DelOrderR1,
                    Properties.Resources.DelOrderR2,
                    Properties.Resources.DelOrderR3,
                    Properties.Resources.DelOrderR4,
                    Properties.Resources.DelOrderR5,
                    Properties.Resources.DelOrderR6,
                    Properties.Resources.DelOrderR7,
                    Properties.Resources.DelOrderR8,
                    Properties.Resources.DelOrderR9,
                    Properties.Resources.DelOrderR10                   
                };
            }
        }

        internal static List<string> DelOrdersUSA
        {
            get
            {
                return new List<string>()
                {
                    Properties.Resources.DelOrderUSAR1,
                    Properties.Resources.DelOrderUSAR2,
                    Properties.Resources.DelOrderUSAR3,
                    Properties.Resources.DelOrderUSAR4,
                    Properties.Resources.DelOrderUSAR5,
                    Properties.Resources.DelOrderUSAR6,
                    Properties.Resources.DelOrderUSAR7,
                    Properties.Resources.DelOrderUSAR8,
                    Properties.Resources.DelOrderUSAR9,
                    Properties.Resources.DelOrderUSAR10
                };
            }
        }


        public SelectorDeletePopUp()
        {
            InitializeComponent();
        }

        public SelectorDeletePopUp(Editors editor, string str) :this()
        {
            this.txtSelection.Text = str;
            this.Editor = editor;

            // Any other Editors value gets no Load handler, so the designer title stays and the
            // reason combo is never bound.
            switch (editor)
            {
                case Editors.Invoices:
                    InvoiceConstructorSetup();
                    break;
                case Editors.OrdersView:
                    OrdersViewConstructorSetup();
                    break;
            }
        }

        private void InvoiceConstructorSetup()
        {
            this.Name = "InvoiceDelete";
            this.Text = "InvoiceDelete";
            this.Load += new EventHandler(SelectorDeletePopUp_LoadInvoice);
        }

        private void OrdersViewConstructorSetup()
        {
            this.Name = "OrdersDelete";
            this.Text = "OrdersDelete";
            this.Load += new EventHandler(SelectorDeletePopUp_LoadOrdersView);
        }
        /// <summary>
        /// Checks recursively if all the controls in the container (passed as function parameter) have valid input (controls of type 
        /// InputTextBox and ACComboBox). Combo boxes are not checked when deleting invoices.
        /// </summary>
        /// <param name="container">collection of control elements of a user control or form .</param>
        /// <returns> boolean value 'true' if all elements got valid input </returns>
        private bool HasValidControls(Control.ControlCollection container)
        {
            // ret starts true and is only ever cleared, and `&=` keeps the loop going after a
            // failure, so every control is still checked.
            bool ret = true;
            foreach (Control c in container)
            {
                // A control that has children is recursed into and is not checked itself, so only
                // leaf controls are validated.
                if (c.HasChildren)
                {
                    ret &= HasValidControls(c.Controls);
                }
                else
                {
                    if (c is InputTextBox)
                    {
                        if (!((InputTextBox)c).HasValidInput) ret = false;
                    }
                    else if (c is ACComboBox)
                    {
                        // The invoice Load handler hides this combo, so it is skipped here.
                        // Otherwise its Required flag could block OK.
                        if (Editor == Editors.Invoices) continue;
                        if (!((ACComboBox)c).HasValidSelection) ret = false;
                    }
                }
            }
            return ret;
        }

        private void UpdateLanguage()
        {
            this.Text = Properties.Resources.Delete;
            lblReason.Text = Properties.Resources.Reason;
            lblRemarks.Text = Properties.Resources.Remarks;
            lblWeighingNo.Text = Properties.Resources.TicketNo;
            chkCreateCopy.Text = Properties.Resources.CreateCopyOfDeletedWeighing;
        }

        void SelectorDeletePopUp_LoadInvoice(object sender, EventArgs e)
        {
            lblReason.Visible = false;
            cmbReason.Visible = false;
            cmbReason.SelectedIndex = -1;
            lblWeighingNo.Text = "Invoice No";
        }

        void SelectorDeletePopUp_LoadOrdersView(object sender, EventArgs e)
        {
            // The setting is read on every orders-view load, before the combo is filled.
            // cmbReason_AddNewItem depends on this value.
            m_Reasons = DBAccess.GetAppSetting("DeleteReasons", string.Empty, null, null, null);

            // Only the orders path relabels the controls. The invoice path keeps the designer
            // texts, apart from the label it sets explicitly.
            UpdateLanguage();

            // Delete Order Reasons
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // For this application the combo always starts from the resource list, even when
                // the stored setting has text.
                List<string> delReasons = DelOrdersUSA;
                ArrayList items = new ArrayList();

                // Every item gets value 0, so items can only be told apart by their text, which is
                // what Reason returns.
                foreach(var item in delReasons ) items.Add( new ACComboBoxItem(0,item));

                this.cmbReason.DataSource = items;
                this.cmbReason.SelectedIndex = -1;
            }
            else
            {                
                ArrayList items = new ArrayList();
                if (!string.IsNullOrEmpty(m_Reasons.ValueEx))
                {
                    // For example, "Wrong goods\r\n\r\nDuplicate" gives two items, because
                    // RemoveEmptyEntries drops the blank line.
                    string[] delReasonsBaseStrings = m_Reasons.ValueEx.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (var item in delReasonsBaseStrings) items.Add(new ACComboBoxItem(0, item));
                }
                else
                {
                    List<string> delReasonsHardcodeStrings = DelOrders;
                    foreach (var item in delReasonsHardcodeStrings) items.Add(new ACComboBoxItem(0, item));

                }

                this.cmbReason.DataSource = items;
                this.cmbReason.SelectedIndex = -1;
            }            
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // If validation fails, DialogResult stays unset and the form remains open for
            // correction.
            if( HasValidControls(this.Controls) ) DialogResult = DialogResult.OK;
        }

        private void cmbReason_AddNewItem(object sender, EventArgs e)
        {
            // When the setting is empty, the current combo items are saved into it first, so the
            // editor opens showing what the user sees. For example, items A and B become
            // "A\r\nB\r\n", which is trimmed to "A\r\nB".
            if( string.IsNullOrEmpty(m_Reasons.ValueEx) )
            {
                foreach( ACComboBoxItem item in cmbReason.Items )
                {
                    m_Reasons.ValueEx += item.ItemText + "\r\n";
                }

                m_Reasons.ValueEx = m_Reasons.ValueEx.TrimEnd(new[] { '\r', '\n' }); // Remove last \r\n

                m_Reasons.Write();
            }

            // The text is still empty here only if the combo had no items, and in that case no
            // editor opens.
            if (!string.IsNullOrEmpty(m_Reasons.ValueEx))
            {
                string userInput = m_Reasons.ValueEx;

                UserTextInput myInput = new UserTextInput("TelreTia", Properties.Resources.Reason);
                myInput.Size = new Size(360, 240);
                myInput.UserInput = userInput;
                if (myInput.ShowDialog() == DialogResult.OK)
                {
                    // Trailing line breaks are trimmed before saving, so the split below yields no
                    // blank entries. If the user cancels, both the setting and the combo stay as
                    // they were.
                    m_Reasons.ValueEx = myInput.UserInput.TrimEnd(new[] { '\r', '\n' });
                    m_Reasons.Write();

                    string[] items1 = m_Reasons.ValueEx.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    ArrayList items = new ArrayList();

                    foreach (var item in items1) items.Add(new ACComboBoxItem(0, item));

                    this.cmbReason.DataSource = items;
                    // After rebinding, no reason is selected, so the user has to choose one again
                    // before OK passes validation.
                    this.cmbReason.SelectedIndex = -1;
                }
            }
        }
    }
}
