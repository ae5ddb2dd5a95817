/*
 * Shows the storage's last inventory amount and lets the user set a new document date and remark
 * for it, saved through the StorageInformation passed in. DocumentDateClosed fires once the window
 * has closed, whether it was saved, cancelled or closed from its frame, so a listener can reload
 * what it shows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors.Forms
{
    /// <summary>
    /// Moves the storage's last inventory count to another document date (with a remark). The
    /// storage tree is refreshed through DocumentDateClosed when the window closes.
    /// </summary>
    public class InventoryDocumentDate : Form
    {
        /// <summary>
        /// Raised after the base FormClosed handling, so ordinary FormClosed subscribers run first.
        /// </summary>
        public event EventHandler<EventArgs> DocumentDateClosed;

        private readonly StorageInformation m_StorageInfo;
        private DateTimePicker dtDocumentDate;
        private TextBox txtRemarks;

        public InventoryDocumentDate(StorageInformation storageInfo)
        {
            m_StorageInfo = storageInfo;
            // Must run before InventoryAmount and InventoryDate are read for the label and the
            // picker below.
            m_StorageInfo.Calculate();

            Text = "Inventory document date";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(340, 150);

            Controls.Add(new Label { Text = "Last inventory: " + m_StorageInfo.InventoryAmount.ToString("N2"), Location = new Point(12, 12), AutoSize = true });
            Controls.Add(new Label { Text = "Document date", Location = new Point(12, 42), AutoSize = true });
            // Starts at the last inventory's date, with seconds shown so the time can be kept or
            // changed exactly.
            dtDocumentDate = new DateTimePicker { Location = new Point(120, 38), Width = 205, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Value = m_StorageInfo.InventoryDate };
            Controls.Add(dtDocumentDate);
            Controls.Add(new Label { Text = Properties.Resources.Remarks, Location = new Point(12, 72), AutoSize = true });
            txtRemarks = new TextBox { Location = new Point(120, 69), Width = 205 };
            Controls.Add(txtRemarks);

            Button btnSave = new Button { Text = Properties.Resources.Save, Location = new Point(169, 110), Width = 75 };
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(250, 110), Width = 75 };
            btnSave.Click += delegate
            {
                // Cancel skips this call, so only Save changes the stored inventory.
                m_StorageInfo.UpdateLastInventory(dtDocumentDate.Value, txtRemarks.Text);
                Close();
            };
            btnCancel.Click += delegate { Close(); };
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (DocumentDateClosed != null) DocumentDateClosed(this, new EventArgs());
        }
    }
}
