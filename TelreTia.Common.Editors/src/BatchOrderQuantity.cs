/*
 * Modal dialog that collects the settings for starting a batch: a quantity, an optional storage
 * holding the product, and a keep-inflight flag. The constructor lays out the controls, picks the
 * starting quantity and fills the storage list. The caller reads Quantity, Storage and
 * KeepInflight after the dialog closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Asked before a batch is started from a weight box: the quantity to load, the storage (silo)
    /// it is loaded from, and whether the material in flight is kept. The quantity starts at the
    /// order's ordered quantity, else at the vehicle's payload (maximum less tare).
    /// </summary>
    public class BatchOrderQuantity : Form
    {
        private NumericUpDown txtQuantity;
        private ComboBox cmbStorage;
        private CheckBox chkKeepInflight;

        public BatchOrderQuantity(VehicleWeight vehicleWeight, ScaleAquiredData aquiredData, Product product, decimal orderedQuantity)
        {
            Text = aquiredData.Name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(300, 150);

            Controls.Add(new Label { Text = Properties.Resources.OrderedQuantity, Location = new Point(12, 15), AutoSize = true });
            txtQuantity = new NumericUpDown { Location = new Point(140, 12), Width = 145, DecimalPlaces = EDLibrary.DefaultUnitDecimals, Maximum = 100000000m, ThousandsSeparator = true };
            Controls.Add(txtQuantity);

            Controls.Add(new Label { Text = Properties.Resources.Storage, Location = new Point(12, 45), AutoSize = true });
            cmbStorage = new ComboBox { Location = new Point(140, 42), Width = 145, DropDownStyle = ComboBoxStyle.DropDownList };
            Controls.Add(cmbStorage);

            chkKeepInflight = new CheckBox { Text = "Keep inflight", Location = new Point(140, 72), AutoSize = true };
            Controls.Add(chkKeepInflight);

            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(129, 110), Width = 75 };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(210, 110), Width = 75 };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            // Example: ordered 0, vehicle maximum 40,000 and tare 15,000 in the default unit give
            // 25,000 converted by WeightFromDefaultMU; a negative ordered quantity falls back the
            // same way, and a maximum not above tare leaves the box at 0.
            decimal quantity = orderedQuantity;
            if (quantity <= 0 && vehicleWeight != null && vehicleWeight.MaxWeight > vehicleWeight.TaraWeight)
                quantity = BOLibrary.WeightFromDefaultMU(vehicleWeight.MaxWeight - vehicleWeight.TaraWeight);
            // Math.Min keeps the value within Maximum, since NumericUpDown throws when Value is
            // set outside its range.
            if (quantity > 0) txtQuantity.Value = Math.Min(quantity, txtQuantity.Maximum);

            // The storages holding the line's product; "(none)" starts the batch without one.
            cmbStorage.Items.Add("(none)");
            cmbStorage.SelectedIndex = 0;
            // A missing or unsaved product lists no storages, leaving only "(none)".
            if (product != null && !product.IsNew)
            {
                GenericCollection storages = new GenericCollection("Storages");
                storages.Criteria = "RecordDeleted = 0";
                storages.ReadCollection();
                foreach (Storage storage in storages)
                {
                    // Every non-deleted storage is read, then filtered here by product ID and by
                    // validity on the current department.
                    if (storage.Product.ID != product.ID || !storage.IsValidOnDepartment(BOLibrary.CurrentDepartment)) continue;
                    cmbStorage.Items.Add(storage);
                    // The first storage that passes replaces "(none)" as the selection, because
                    // SelectedIndex is 0 only until then; later ones are listed but not selected.
                    if (cmbStorage.SelectedIndex == 0) cmbStorage.SelectedItem = storage;
                }
            }
        }

        public decimal Quantity { get { return txtQuantity.Value; } }

        /// <summary>
        /// Null when "(none)" is selected, since that item is a string.
        /// </summary>
        public Storage Storage { get { return cmbStorage.SelectedItem as Storage; } }

        public bool KeepInflight { get { return chkKeepInflight.Checked; } }
    }
}
