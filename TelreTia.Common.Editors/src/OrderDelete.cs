/*
 * Modal dialog for deleting an order. The caller sets the read-only order number and the copy
 * checkbox through the write-only properties, shows the form, and after an OK result reads the
 * chosen reason, the remarks and the copy flag. On load the form sets its captions from resources
 * and fills the reason list from a source that depends on the current application. OK closes the
 * form only when every required input control validates; Cancel closes it through the DialogResult
 * set in the designer.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.IO;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
	public partial class OrderDelete : Form
	{
        public OrderDelete()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The caption passed here is replaced when the form loads, because UpdateLanguage sets
        /// Text from resources.
        /// </summary>
        public OrderDelete(string text)
            : this()
        {
            Text = text;
        }

        /// <summary>
        /// These setters are write-only and take effect on the controls, so call them before
        /// showing the dialog.
        /// </summary>
        public string OrderNo
        { set { txtOrder.Text = value; } }

        public bool CopyEnabled
        { set { chkCreateCopy.Enabled = value; } }

        public bool CopyChecked
        { set { chkCreateCopy.Checked = value; } }

        /// <summary>
        /// This returns the combo's display text. Every item is built with value 0, so the text is
        /// the only thing that tells reasons apart.
        /// </summary>
        public string Reason
        { get { return cmbReason.Text; } }
        public string Remarks
        { get { return txtRemarks.Text; } }

        public bool CreateACopy
        { get { return chkCreateCopy.Checked; } }

        private void OrderDelete_Load(object sender, EventArgs e)
        {
            UpdateLanguage();
            // The weighing system always uses the fixed USAR resource list. Other applications use
            // a text file if one exists, and the DelOrderR resources otherwise.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                ArrayList arl = new ArrayList();
                arl.Add(new ACComboBoxItem(0, Properties.Resources.DelOrderUSAR1));
                arl.Add(new ACComboBoxItem(0, Properties.Resources.DelOrderUSAR2));
                arl.Add(new ACComboBoxItem(0, Properties.Resources.DelOrderUSAR3));
                arl.Add(new ACComboBoxItem(0, Properties.Resources.DelOrderUSAR4));
                arl.Add(new ACComboBoxItem(0, Properties.Resources.DelOrderUSAR5));
                arl.Add(new ACComboBoxItem(0, Properties.Resources.DelOrderUSAR6));
                arl.Add(new ACComboBoxItem(0, Properties.Resources.DelOrderUSAR7));
                arl.Add(new ACComboBoxItem(0, Properties.Resources.DelOrderUSAR8));
                arl.Add(new ACComboBoxItem(0, Properties.Resources.DelOrderUSAR9));
                arl.Add(new ACComboBoxItem(0, Properties.Resources.DelOrderUSAR10));
                cmbReason.DataSource = arl;
                // Clearing the selection means no reason is chosen up front, so the required combo
                // fails validation until the user picks one.
                cmbReason.SelectedIndex = -1;
            }
            else
            {
                ArrayList arl = new ArrayList(); 
                // This relative path is resolved against the process's current working directory.
                if (new FileInfo(@"Weighing layouts\DelOrder.txt").Exists)
                {
                    TextReader tr = new StreamReader(@"Weighing layouts\DelOrder.txt", Encoding.GetEncoding(1252));
                    string help = tr.ReadToEnd();
                    tr.Close();
                    // Only CRLF separates entries, and blank lines are dropped, so
                    // "A\r\n\r\nB\r\n" yields the items A and B. A file using bare LF line endings
                    // becomes a single item.
                    string[] lines = help.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string line in lines)
                        arl.Add(new ACComboBoxItem(0, line));
                }
                else
                {
                    arl.Add(new ACComboBoxItem(0, Properties.Resources.DelOrderR1));
                    arl.Add(new ACComboBoxItem(0, Properties.Resources.DelOrderR2));
                    arl.Add(new ACComboBoxItem(0, Properties.Resources.DelOrderR3));
                    arl.Add(new ACComboBoxItem(0, Properties.Resources.DelOrderR4));
                    arl.Add(new ACComboBoxItem(0, Properties.Resources.DelOrderR5));
                    arl.Add(new ACComboBoxItem(0, Properties.Resources.DelOrderR6));
                    arl.Add(new ACComboBoxItem(0, Properties.Resources.DelOrderR7));
                    arl.Add(new ACComboBoxItem(0, Properties.Resources.DelOrderR8));
                    arl.Add(new ACComboBoxItem(0, Properties.Resources.DelOrderR9));
                    arl.Add(new ACComboBoxItem(0, Properties.Resources.DelOrderR10));
                }
                cmbReason.DataSource = arl;
                cmbReason.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// A control that has children is only descended into and is not checked itself. Leaf
        /// controls are checked only if they are InputTextBox or ACComboBox, and all other controls
        /// count as valid.
        /// </summary>
        private bool HasValidControls(Control.ControlCollection container)
        {
            bool valid = true;
            foreach (Control c in container)
            {
                // The loop never stops early, so every control is checked even after one fails.
                if (c.HasChildren)
                    valid &= HasValidControls(c.Controls);
                else if (c is InputTextBox)
                {
                    if (!((InputTextBox)c).HasValidInput)
                        valid = false;
                }
                else if (c is ACComboBox)
                {
                    if (!((ACComboBox)c).HasValidSelection)
                        valid = false;
                }
            }
            return valid;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // When validation fails, DialogResult stays unset and the dialog remains open.
            if (HasValidControls(this.Controls))
                DialogResult = DialogResult.OK;
        }

        private void UpdateLanguage()
        {
            this.Text = Properties.Resources.Delete;
            lblReason.Text = Properties.Resources.Reason;
            lblRemarks.Text = Properties.Resources.Remarks;

            lblWeighingNo.Text = Properties.Resources.TicketNo;
            chkCreateCopy.Text = Properties.Resources.CreateCopyOfDeletedWeighing;
        }
    }
}
