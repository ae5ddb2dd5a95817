/*
 * Builds the modal dialog in which one business object is edited. The constructor picks an editor
 * control by the object's runtime type through CreateEditorControl, sizes the form around it and
 * docks an OK/Cancel panel below it. OK asks the control to save, and only when SaveObject returns
 * true does it set DialogResult.OK and close; Cancel closes through its own DialogResult. When no
 * control matches, the form is still built, and OnLoad shows a warning and closes with Cancel, so
 * a caller using ShowDialog sees Cancel. EditedObject reads the object back from the control after
 * the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// The dialog an object is added or edited in: it hosts the editor control of the object's
    /// type. OK saves through the editor control and closes only when the save succeeds; Cancel
    /// closes without saving. A type with no editor control is refused with a message.
    /// </summary>
    public class ObjectEditorForm : Form
    {
        /// <summary>
        /// Kept so EditedObject still has a value when no editor control exists for the type.
        /// </summary>
        private readonly object m_EditedObject;
        /// <summary>
        /// Null when CreateEditorControl finds no match; OnLoad and btnOK_Click both test for that.
        /// </summary>
        private readonly EditorControl m_EditorControl;
        private readonly Button btnOK;
        private readonly Button btnCancel;

        public ObjectEditorForm(object editedObject)
            : this(editedObject, null)
        {
        }

        public ObjectEditorForm(object editedObject, Editors editor)
            : this(editedObject, null)
        {
            ObjectType = editor;
        }

        public ObjectEditorForm(object editedObject, object parentObject)
        {
            m_EditedObject = editedObject;
            m_EditorControl = CreateEditorControl(editedObject, parentObject);

            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;

            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            btnCancel = new Button { Text = Properties.Resources.Cancel, DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Top | AnchorStyles.Right, Size = new Size(90, 26) };
            // Unlike Cancel, OK has no DialogResult of its own, so a click alone never closes the
            // dialog; btnOK_Click sets it only after a successful save.
            btnOK = new Button { Text = "OK", Anchor = AnchorStyles.Top | AnchorStyles.Right, Size = new Size(90, 26) };
            btnOK.Click += new EventHandler(btnOK_Click);
            buttons.Controls.Add(btnOK);
            buttons.Controls.Add(btnCancel);
            // Keeps both buttons right-aligned each time the panel is resized: at a width of 300,
            // Cancel sits at x 202 (300 - 90 - 8) and OK at x 106 (202 - 90 - 6).
            buttons.Resize += (s, e) =>
            {
                btnCancel.Location = new Point(buttons.Width - btnCancel.Width - 8, 5);
                btnOK.Location = new Point(btnCancel.Left - btnOK.Width - 6, 5);
            };
            // Escape presses Cancel, which closes the dialog with DialogResult.Cancel.
            CancelButton = btnCancel;

            if (m_EditorControl != null)
            {
                // The editor's own size sets the first client size, widened to at least 300: a 250
                // by 400 editor gives 300 by 436, the extra 36 being the button panel.
                ClientSize = new Size(Math.Max(m_EditorControl.Width, 300), m_EditorControl.Height + buttons.Height);
                m_EditorControl.Dock = DockStyle.Fill;
                Controls.Add(m_EditorControl);
            }
            // Added after the editor, so the bottom panel is docked first and the Fill-docked
            // editor takes only the space left above it.
            Controls.Add(buttons);
            // The runtime type name also fills the OnLoad warning; a null object gives an empty
            // title.
            Text = editedObject == null ? string.Empty : editedObject.GetType().Name;
        }

        public Editors ObjectType { get; set; }

        /// <summary>The object as the editor control holds it.</summary>
        public object EditedObject
        {
            get { return m_EditorControl != null ? m_EditorControl.EditedObject : m_EditedObject; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A failed save leaves DialogResult unset and the dialog open, with the user's input
            // still in the control.
            if (m_EditorControl != null && m_EditorControl.SaveObject())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The check runs once the form loads, so the warning appears over the shown dialog and
            // ShowDialog returns Cancel.
            if (m_EditorControl == null)
            {
                MessageBox.Show(this, "No editor is available for " + Text + ".", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>The editor control of the object's type; null for a type without one.</summary>
        private static EditorControl CreateEditorControl(object obj, object parent)
        {
            // The first matching type test decides, so an object whose type derives from a listed
            // type gets the control of the earliest test it passes; with no match, null is
            // returned.
            if (obj is Unit) return new UnitEditorControl(obj);
            if (obj is Company) return new CompanyEditorControl(obj);
            // Its second constructor takes the product a list is made for (picker price lists) and gives a new
            // list the current company; a list made in the price lists has no product.
            if (obj is PriceList) return new Picker.PriceListEditorControl(obj, parent as Product);
            // Most types take the one-argument control when there is no parent and the
            // two-argument one when there is.
            if (obj is VehicleGroup) return parent == null ? new VehicleGroupEditorControl(obj) : new VehicleGroupEditorControl(obj, parent);
            if (obj is VehicleType) return parent == null ? new VehicleTypeEditorControl(obj) : new VehicleTypeEditorControl(obj, parent);
            if (obj is VehicleWeight) return parent == null ? new VehicleWeightEditorControl(obj) : new VehicleWeightEditorControl(obj, parent);
            if (obj is Product) return parent == null ? new ProductEditorControl(obj) : new ProductEditorControl(obj, parent);
            if (obj is ProductType) return parent == null ? new ProductTypeEditorControl(obj) : new ProductTypeEditorControl(obj, parent);
            // ProductGroup and Department always receive the parent, even when it is null.
            if (obj is ProductGroup) return new ProductGroupEditorControl(obj, parent);
            if (obj is ClientGroup) return parent == null ? new ClientGroupEditorControl(obj) : new ClientGroupEditorControl(obj, parent);
            if (obj is Client) return parent == null ? new ClientEditorControl(obj) : new ClientEditorControl(obj, parent);
            if (obj is ProductLimit) return parent == null ? new ProductLimitEditorControl(obj) : new ProductLimitEditorControl(obj, parent);
            if (obj is ClientContactCreditCard) return parent == null ? new ClientContactTokenEditorControl(obj) : new ClientContactTokenEditorControl(obj, parent);
            if (obj is Project) return parent == null ? new ProjectEditorControl(obj) : new ProjectEditorControl(obj, parent);
            if (obj is PostRegion) return new PostRegionEditorControl(obj);
            if (obj is PostCode) return parent == null ? new PostCodeEditorControl(obj) : new PostCodeEditorControl(obj, parent);
            if (obj is TransportZone) return parent == null ? new TransportZoneEditorControl(obj) : new TransportZoneEditorControl(obj, parent);
            if (obj is Profile) return new ProfileEditorControl(obj);
            if (obj is User) return new UserPermissionsEditorControl(obj);
            if (obj is ProductSupplier) return parent == null ? new ProductSupplierEditorControl(obj) : new ProductSupplierEditorControl(obj, parent);
            if (obj is Payment) return parent == null ? new PaymentEditorControl(obj) : new PaymentEditorControl(obj, parent);
            // A Storage with a parent gets the inventory control instead of the plain storage
            // editor.
            if (obj is Storage) return parent == null ? new StorageEditorControl(obj) : new StorageInventoryEditorControl(obj, parent);
            if (obj is ExternalOrder) return new ExternalOrderEditorControlSelnovia(obj);
            if (obj is TransportRoute) return parent == null ? new TransportRouteEditorControl(obj) : new TransportRouteEditorControl(obj, parent);
            if (obj is TransportRouteDetail) return parent == null ? new TransportRouteDetEditorControl(obj) : new TransportRouteDetEditorControl(obj, parent);
            if (obj is ProjectType) return new ProjectTypeEditorControl(obj);
            if (obj is CashDrawer) return new CashDrawerEditorControl(obj);
            if (obj is Vehicle) return parent == null ? new VehicleEditorControl(obj) : new VehicleEditorControl(obj, parent);
            if (obj is Card) return parent == null ? new CardEditorControl(obj) : new CardEditorControl(obj, parent);
            if (obj is Department) return new DepartmentEditorControl(obj, parent);
            if (obj is CustomField) return new CustomFieldEditorControl(obj);
            if (obj is Invoices) return new InvoicesEditorControl(obj);
            if (obj is CreditLimit) return parent == null ? new CreditLimitEditorControl(obj) : new CreditLimitEditorControl(obj, parent);
            if (obj is ClientContact) return parent == null ? new ClientContactEditorControl(obj) : new ClientContactEditorControl(obj, parent);
            if (obj is Inventory) return new InventoryEditorControl(obj);
            return null;
        }
    }
}
