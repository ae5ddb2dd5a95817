/*
 * Builds the dialogs for storage movements on one base. The base constructor shows the storage and
 * a document date. A subclass then adds its amount and storage rows with AddRow and calls Finish,
 * which adds the remark and buttons and sizes the window. On OK the subclass turns the input into
 * StorageHistory rows with NewHistory, and the base writes either all of them in one database
 * transaction or none. Check, adjustment, transfer and process differ only in their rows and in
 * how their amounts become amounts in and out.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// The dialog the storage movements share: the storage with its stock, a date, an amount, a
    /// remark and (for transfer and process) the other storage. Each movement writes its
    /// StorageHistory rows in one transaction.
    /// </summary>
    public abstract class InventoryDocumentForm : Form
    {
        protected readonly Storage m_Storage;
        protected DateTimePicker dtDocumentDate;
        protected NumericUpDown txtAmount, txtAmount2;
        protected ComboBox cmbStorage;
        protected TextBox txtRemarks;
        /// <summary>
        /// Top of the next row; starts below the storage label and grows by 30 with each AddRow.
        /// </summary>
        private int m_Top = 40;

        protected InventoryDocumentForm(Storage storage, string title)
        {
            m_Storage = storage;
            Text = title + " - " + storage.ToString();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;

            Controls.Add(new Label { Text = Properties.Resources.Storage + ": " + storage.ToString() + "   (" + storage.AvailableStock.ToString("N2") + ")", Location = new Point(12, 12), AutoSize = true });
            dtDocumentDate = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Value = DateTime.Now };
            AddRow("Document date", dtDocumentDate);
        }

        protected void AddRow(string caption, Control input)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(12, m_Top + 3), AutoSize = true });
            input.Location = new Point(150, m_Top);
            input.Width = 200;
            Controls.Add(input);
            m_Top += 30;
        }

        protected NumericUpDown NewAmount()
        {
            // Decimal places follow the default unit decimals; the range is plus or minus one
            // billion.
            return new NumericUpDown { DecimalPlaces = EDLibrary.DefaultUnitDecimals, Minimum = -1000000000m, Maximum = 1000000000m, ThousandsSeparator = true };
        }

        /// <summary>The other storages of the company that hold a product.</summary>
        protected ComboBox NewStorageList()
        {
            ComboBox list = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            GenericCollection storages = new GenericCollection("Storages");
            // Only undeleted storages are read. Left out after that are this storage, storages
            // whose product is new and storages of other companies.
            storages.Criteria = "RecordDeleted = 0";
            storages.ReadCollection();
            foreach (Storage s in storages)
                if (s.ID != m_Storage.ID && !s.Product.IsNew && s.Company.ID == m_Storage.Company.ID) list.Items.Add(s);
            return list;
        }

        /// <summary>Adds the remark box and the buttons; call last in the constructor.</summary>
        protected void Finish()
        {
            txtRemarks = new TextBox();
            AddRow(Properties.Resources.Remarks, txtRemarks);
            Button btnOK = new Button { Text = "OK", Location = new Point(194, m_Top + 10), Width = 75 };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(275, m_Top + 10), Width = 75 };
            // OK has no DialogResult, unlike Cancel, so the dialog stays open until btnOK_Click
            // sets one after a successful write.
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            // The height follows the rows added: the inventory check has date, counted and remarks
            // rows at 40, 70 and 100, so m_Top ends at 130, the buttons sit at 140 and the window
            // is 175 high.
            ClientSize = new Size(362, m_Top + 45);
        }

        protected StorageHistory NewHistory(Storage storage, MovementType type, decimal amountIn, decimal amountOut)
        {
            StorageHistory history = new StorageHistory();
            history.Storage = storage;
            history.RefNo = history.RefNo;
            history.DocumentType = type;
            // The picked date and time are stored as chosen, on every row of the movement.
            history.DocumentDate = dtDocumentDate.Value;
            // Each row is related to the product of its own storage, so the two rows of a transfer
            // or process can point to different products.
            history.RelatedID = storage.Product.ID;
            history.User = EDLibrary.CurrentUser;
            history.AmountIn = amountIn;
            history.AmountOut = amountOut;
            history.Remarks = txtRemarks.Text;
            return history;
        }

        /// <summary>The history rows of the movement, or null when the input is not complete.</summary>
        protected abstract StorageHistory[] CreateHistory();

        private void btnOK_Click(object sender, EventArgs e)
        {
            StorageHistory[] rows = CreateHistory();
            // Incomplete input leaves the dialog open with no message.
            if (rows == null) return;
            try
            {
                Engine.BeginTransaction();
                foreach (StorageHistory row in rows)
                    if (!row.Write()) throw new Exception(Properties.Resources.Error);
                Engine.CommitTransaction();
                // Closes the modal dialog with OK only after the commit.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    /// <summary>A stock count: the counted amount becomes the storage's stock from the date on.</summary>
    public class InventoryCheck : InventoryDocumentForm
    {
        public InventoryCheck(Storage storage) : base(storage, "Inventory")
        {
            txtAmount = NewAmount();
            // Clamped to the range because setting Value outside Minimum and Maximum throws; a
            // stock of 2 billion shows as 1 billion.
            txtAmount.Value = Math.Max(txtAmount.Minimum, Math.Min(txtAmount.Maximum, storage.AvailableStock));
            AddRow("Counted", txtAmount);
            Finish();
        }

        protected override StorageHistory[] CreateHistory()
        {
            return new StorageHistory[] { NewHistory(m_Storage, MovementType.Inventory, txtAmount.Value, 0m) };
        }
    }

    /// <summary>Adds to (positive amount) or takes from (negative amount) the storage's stock.</summary>
    public class InventoryAdjustment : InventoryDocumentForm
    {
        public InventoryAdjustment(Storage storage) : base(storage, "Adjustment")
        {
            txtAmount = NewAmount();
            AddRow("Adjustment (+/-)", txtAmount);
            Finish();
        }

        protected override StorageHistory[] CreateHistory()
        {
            if (txtAmount.Value == 0) return null;
            decimal amount = txtAmount.Value;
            // A positive amount is stock in and a negative one stock out, both stored as positive
            // numbers; for example, -5 gives in 0 and out 5.
            return new StorageHistory[] { NewHistory(m_Storage, MovementType.Adjustment, amount > 0 ? amount : 0m, amount < 0 ? -amount : 0m) };
        }
    }

    /// <summary>Moves an amount from this storage to another one.</summary>
    public class InventoryTransfer : InventoryDocumentForm
    {
        public InventoryTransfer(Storage storage) : base(storage, "Transfer")
        {
            txtAmount = NewAmount();
            // Negative amounts are not allowed, since the direction is fixed by the two rows.
            txtAmount.Minimum = 0;
            AddRow("Amount", txtAmount);
            cmbStorage = NewStorageList();
            AddRow("To storage", cmbStorage);
            Finish();
        }

        protected override StorageHistory[] CreateHistory()
        {
            Storage target = cmbStorage.SelectedItem as Storage;
            if (target == null || txtAmount.Value == 0) return null;
            // The same amount leaves this storage and enters the target.
            return new StorageHistory[] {
                NewHistory(m_Storage, MovementType.Transfer, 0m, txtAmount.Value),
                NewHistory(target, MovementType.Transfer, txtAmount.Value, 0m) };
        }
    }

    /// <summary>
    /// Processes material: an amount taken from this storage gives the produced amount in another
    /// storage (its product).
    /// </summary>
    public class InventoryProcess : InventoryDocumentForm
    {
        public InventoryProcess(Storage storage) : base(storage, "Process")
        {
            txtAmount = NewAmount();
            txtAmount.Minimum = 0;
            AddRow("Amount used", txtAmount);
            cmbStorage = NewStorageList();
            AddRow("Into storage", cmbStorage);
            txtAmount2 = NewAmount();
            txtAmount2.Minimum = 0;
            AddRow("Amount produced", txtAmount2);
            // Fills the produced amount with the used amount only while it is still 0; entering 10
            // used sets produced to 10, and later changes to used leave it alone.
            txtAmount.ValueChanged += delegate { if (txtAmount2.Value == 0) txtAmount2.Value = txtAmount.Value; };
            Finish();
        }

        protected override StorageHistory[] CreateHistory()
        {
            Storage target = cmbStorage.SelectedItem as Storage;
            if (target == null || txtAmount.Value == 0) return null;
            // The used amount leaves this storage, and the produced amount, which may differ,
            // enters the target.
            return new StorageHistory[] {
                NewHistory(m_Storage, MovementType.Process, 0m, txtAmount.Value),
                NewHistory(target, MovementType.Process, txtAmount2.Value, 0m) };
        }
    }
}
