/*
 * Binds one Storage object to a WinForms panel and writes edits back to it. The constructor builds
 * the controls and fills the storage type, unit and controller lists; IsLoaded is set only after
 * that, so the change events the loading raises are ignored. After that, most input events go to
 * ObjectChanged, which copies every control into the storage through ControlToObject and adds an
 * asterisk to the parent form title. The storage type picks which of two panels is shown, and
 * SetAsphaltLayout then swaps the controller combo for a free-text box for AsphaltSC silos.
 * SaveObject refuses to save when the typed reference number is a duplicate.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using System.Drawing;
using TelreTia.Common.Localization;
using TelreTia.Common.Editors.Properties;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Editor panel for one Storage. Silo fields sit in pnlSilo and light and barrier outputs in
    /// pnlLocation; only one of the two panels is shown, chosen by the storage type.
    /// </summary>
    public class StorageEditorControl : EditorControl
    {
        private TabControl tab; private TabPage tpGeneral; private InputTextBox txtName; private Label lblName; private Label lblInflight; private InputTextBox txtInflight; private Label lblType; private ACComboBox cmbStorageType;
        private QuickSelectorControl productQuickSelector; private Label lblProduct;
        /// <summary>
        /// m_Storage is the object every handler reads and writes. colUnits keeps the loaded units,
        /// so ControlToObject can turn the unit combo's ID back into a Unit object.
        /// </summary>
        private Storage m_Storage; private GenericCollection colUnits; private ACComboBox cmbUnit; private Label lblUnit; private InputTextBox txtControllerIO;
        private Label lblControllerIO; private Label label1; private InputTextBox txtRefNo;
        private Label lblRefNo;
        private ACComboBox cmbControllers; private Label lblController;
        CheckBox chkAllowEdit;
        Panel pnlSilo; Panel pnlLocation; private Label lblLightOut1; private InputTextBox txtControllerIO1; private Label lblLightOut2; private InputTextBox txtControllerIO2;
        private Label label4; private Label label2; private Label label5; private Label label6; private Label lblBarrierOut2; private InputTextBox txtControllerIO4; private Label lblBarrierOut1; private InputTextBox txtControllerIO3;
        private InputTextBox txtController;
        private System.ComponentModel.IContainer components = null;
        #region Public Methods

        /// <summary>
        /// The cast throws InvalidCastException if the argument is not a Storage. The order
        /// matters: the controls must exist before the lists are bound, and IsLoaded must stay
        /// false until both lists are loaded.
        /// </summary>
        public StorageEditorControl(object storage):base(storage)
        {
            InitializeComponent();
            m_Storage = (Storage)storage;
            productQuickSelector.ParentObject = BOLibrary.CurrentCompany;
            LoadCombo();
            LoadBatchers();
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem) cmbControllers.Required = false;
            // this is to prevent that Controller is marked as required. It has to be "false" for weighing app.
            IsLoaded = true;
        }

        /// <summary>
        /// Copies the storage into the controls.
        /// </summary>
        public override void ObjectToControl()
        {
            txtRefNo.Text = m_Storage.RefNo.ToString();
            txtName.Text = m_Storage.Name;
            // The value is cast to int because LoadCombo stores the enum values as ints. Setting
            // it raises cmbStorageType_SelectedValueChanged, which switches the panels and sets
            // Enabled. The txtControllerIO.Enabled assignment further down runs after that
            // handler, so for it IsNew decides.
            cmbStorageType.SelectedValue = (int)m_Storage.StorageType;
            // For a new unit the combo keeps the default unit that LoadCombo selected.
            if (!m_Storage.Unit.IsNew) cmbUnit.SelectedValue = m_Storage.Unit.ID;
            productQuickSelector.SelectedObject = m_Storage.Product;
            txtInflight.Text = m_Storage.Inflight.ToString();
            // AsphaltSC departments keep the controller as free text; other departments pick a
            // RefID from the combo.
            if (m_Storage.StorageType == StorageTypes.Silo)
                if(BOLibrary.CurrentDepartment.SpecialType==SpecialTypes.AsphaltSC) txtController.Text = m_Storage.Controller;
                else cmbControllers.SelectedValue = m_Storage.Controller;
            txtControllerIO.Text = m_Storage.ControllerIO.ToString();
            // These boxes are filled only when the column holds a value, so an unset output shows
            // as an empty box.
            if (m_Storage["ControllerIO1"].Value != System.DBNull.Value) txtControllerIO1.Text = m_Storage.LightOut1.ToString();
            if (m_Storage["ControllerIO2"].Value != System.DBNull.Value) txtControllerIO2.Text = m_Storage.LightOut2.ToString();
            if (m_Storage["ControllerIO3"].Value != System.DBNull.Value) txtControllerIO3.Text = m_Storage.BarrierOut1.ToString();
            if (m_Storage["ControllerIO4"].Value != System.DBNull.Value) txtControllerIO4.Text = m_Storage.BarrierOut2.ToString();
            // ControllerIO can only be edited for new storages unless chkAllowEdit is ticked.
            txtControllerIO.Enabled = m_Storage.IsNew;
            // A storage named "*" may be saved without a product.
            productQuickSelector.Required = m_Storage.Name != "*";
            // Runs after the storage type has been set, so the controller layout matches the
            // loaded type.
            SetAsphaltLayout();
        }

        /// <summary>
        /// Rebuilds the storage fields from the controls. ObjectChanged calls it on every edit, so
        /// a half-typed value is converted at once.
        /// </summary>
        public override void ControlToObject()
        {
            // An empty box gives 0. Non-numeric text makes int.Parse throw.
            m_Storage.RefNo = txtRefNo.Text.Length == 0 ? 0 : int.Parse(txtRefNo.Text);
            m_Storage.Name = txtName.Text;
            // SelectedValue holds a boxed int, which unboxes straight to the enum.
            m_Storage.StorageType = (StorageTypes)cmbStorageType.SelectedValue;
            // Units are looked up by "k" plus the ID, e.g. ID 5 gives key "k5".
            m_Storage.Unit = cmbUnit.SelectedValue != null ? (Unit)colUnits["k" + cmbUnit.SelectedValue.ToString()] : null;
            // Conversion uses the current culture's decimal separator; an empty box gives 0.
            m_Storage.Inflight = txtInflight.Text.Length > 0 ? Convert.ToDecimal(txtInflight.Text) : 0;
            // ControllerIO is written for every storage type, even when its box is on the hidden
            // silo panel.
            m_Storage.ControllerIO = txtControllerIO.Text.Length > 0 ? Convert.ToInt32(txtControllerIO.Text) : 0;
            // An empty box stores int.MinValue, unlike ControllerIO, which falls back to 0. This
            // keeps an unset light or barrier output apart from output 0.
            m_Storage.LightOut1 = txtControllerIO1.Text.Length > 0 ? Convert.ToInt32(txtControllerIO1.Text) : int.MinValue;
            m_Storage.LightOut2 = txtControllerIO2.Text.Length > 0 ? Convert.ToInt32(txtControllerIO2.Text) : int.MinValue;
            m_Storage.BarrierOut1 = txtControllerIO3.Text.Length > 0 ? Convert.ToInt32(txtControllerIO3.Text) : int.MinValue;
            m_Storage.BarrierOut2 = txtControllerIO4.Text.Length > 0 ? Convert.ToInt32(txtControllerIO4.Text) : int.MinValue;
            // Company is always set to the current company, whatever the storage held before.
            m_Storage.Company = BOLibrary.CurrentCompany;
            // This is checked again on every edit, so typing "*" as the name lifts the product
            // requirement at once.
            productQuickSelector.Required = m_Storage.Name != "*";
            // Outside the AsphaltSC silo case, Controller is written by
            // cmbControllers_SelectedValueChanged instead.
            if (m_Storage.StorageType == StorageTypes.Silo && BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.AsphaltSC) m_Storage.Controller = txtController.Text;
        }

        private void ObjectChanged(object sender, EventArgs e)
        {
            // The designer wires most inputs to this handler, so the guard stops ControlToObject
            // from running while the constructor is still building and loading the controls.
            if (IsLoaded)
            {
                ControlToObject();
                // Trimming before appending keeps exactly one trailing asterisk, however many
                // edits are made.
                this.ParentForm.Text = this.ParentForm.Text.TrimEnd('*') + "*";
            }
        }

        /// <summary>
        /// Each enum name becomes one item whose value is that member's int. For example, the name
        /// Silo gives an item with text "Silo" and value (int)StorageTypes.Silo. The item text is
        /// the raw enum name.
        /// </summary>
        private void LoadCombo()
        {
            ArrayList tbSource = new ArrayList();
            foreach (string item in Enum.GetNames(typeof(StorageTypes)))
                tbSource.Add(new ACComboBoxItem((int)Enum.Parse(typeof(StorageTypes), item), item));
            cmbStorageType.DataSource = tbSource;
            // The handler is attached after DataSource is set, so the first selection made by the
            // binding does not switch the panels.
            cmbStorageType.SelectedValueChanged += new EventHandler(cmbStorageType_SelectedValueChanged);

            // Only units with RecordDeleted = 0 are loaded, sorted by Name.
            colUnits = new GenericCollection("Units");
            colUnits.Criteria = "RecordDeleted = 0";
            colUnits.OrderBy = "Name";
            colUnits.ReadCollection();

            // The combo's value is the row ID, and ControlToObject uses it to build the colUnits
            // key.
            cmbUnit.DataSource = colUnits.TableValue;
            cmbUnit.DisplayMember = "Name";
            cmbUnit.ValueMember = "ID";
            // This is the default for new storages; ObjectToControl replaces it when the storage
            // already has a saved unit.
            cmbUnit.SelectedValue = BOLibrary.CurrentMU.ID;
        }

        /// <summary>
        /// Keeps the fields in step with the storage type. Silo fields are required and enabled
        /// only for silos, and each non-silo type shows the location panel.
        /// </summary>
        private void cmbStorageType_SelectedValueChanged(object sender, EventArgs e)
        {
            bool b = (StorageTypes)cmbStorageType.SelectedValue == StorageTypes.Silo;
            cmbControllers.Required = txtControllerIO.Required = cmbUnit.Required = txtInflight.Required = b;
            cmbControllers.Enabled = txtControllerIO.Enabled = cmbUnit.Enabled = txtInflight.Enabled = b;

            // The two panels sit at almost the same spot on the tab page, so the code shows
            // exactly one of them at a time.
            pnlSilo.Visible = b;
            pnlLocation.Visible = !b;
            // For an AsphaltSC silo, this clears the Required flag that was just set on
            // cmbControllers.
            SetAsphaltLayout();
            // This must follow the Required assignment above, which would otherwise set it back to
            // true for silos.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem) cmbControllers.Required = false;
            // this is to prevent that Controller is marked as required. It has to be "false" for weighing app.
        }

        /// <summary>
        /// Chooses between the controller combo and the free-text controller box, and relabels the
        /// controller field to match.
        /// </summary>
        void SetAsphaltLayout()
        {
            // The weighing app always keeps the combo layout.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem) return;
            if ((StorageTypes)cmbStorageType.SelectedValue == StorageTypes.Silo && BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.AsphaltSC)
            {
                // The combo is hidden here, so it must not stay required.
                cmbControllers.Required = false; cmbControllers.Visible = false;
                // The text box takes the hidden combo's place.
                txtController.Location = cmbControllers.Location;
                txtController.Visible = true;
                lblController.Text = TelreTia.Common.Editors.Properties.Resources.Clients;
            }
            else
            {
                // This branch makes the combo visible again but leaves its Required flag as the
                // caller set it.
                cmbControllers.Visible = true;
                txtController.Visible = false;
                lblController.Text = TelreTia.Common.Editors.Properties.Resources.Controller;
            }
        }

        /// <summary>
        /// Fills the controller combo with devices from EDLibrary.Devices.
        /// </summary>
        private void LoadBatchers()
        {
            ArrayList l = new ArrayList();
            // Only ScaleReader devices whose Weight equals decimal.MinValue are listed. If none
            // qualify, the combo is empty and its SelectedValue is null.
            foreach (object device in EDLibrary.Devices.Values)
                if (device is ScaleReader reader && reader.Weight == decimal.MinValue) l.Add(reader);

            cmbControllers.DisplayMember = "Name";
            // The designer set these to ItemText and ItemValue; they are replaced before binding
            // so the list shows Name and stores RefID.
            cmbControllers.ValueMember = "RefID";
            cmbControllers.DataSource = l;
            // Attached after DataSource, so the first item picked by the binding does not
            // overwrite m_Storage.Controller.
            cmbControllers.SelectedValueChanged += new EventHandler(cmbControllers_SelectedValueChanged);
        }

        /// <summary>
        /// Writes the chosen controller straight into the storage. The RefID is stored as a string.
        /// </summary>
        private void cmbControllers_SelectedValueChanged(object sender, EventArgs e)
        {
            // No selection stores an empty string, never null.
            m_Storage.Controller = cmbControllers.SelectedValue == null ? string.Empty : cmbControllers.SelectedValue.ToString();
        }

        /// <summary>
        /// Sets the label texts from the resource strings.
        /// </summary>
        public override void UpdateLanguage()
        {
            tpGeneral.Text = Resources.General;
            lblRefNo.Text = Resources.RefNo;
            lblName.Text = Resources.Name;
            lblType.Text = Resources.Type;
            lblProduct.Text = Resources.Product;
            lblUnit.Text = Resources.Unit;
            lblInflight.Text = Resources.Inflight;
            // Uses the same test as SetAsphaltLayout: Clients for an AsphaltSC silo, Controller
            // otherwise.
            lblController.Text = (StorageTypes)cmbStorageType.SelectedValue == StorageTypes.Silo && BOLibrary.CurrentDepartment.SpecialType == SpecialTypes.AsphaltSC ? Resources.Clients : Resources.Controller;
            lblControllerIO.Text = Resources.IOOutput;
        }

        /// <summary>
        /// Unlike ObjectChanged, this writes only Product and does not add the asterisk to the form
        /// title.
        /// </summary>
        private void QuickSelectorValueChanged(object sender, EventArgs e)
        {
            m_Storage.Product = (Product)productQuickSelector.SelectedObject;
        }

        /// <summary>
        /// The duplicate test uses txtRefNo.Text, not m_Storage.RefNo.
        /// </summary>
        public override bool SaveObject()
        {
            // Duplicates are checked against the typed text. On a duplicate the user is warned and
            // false is returned, so nothing is saved.
            if (!EDLibrary.DuplicatedRefNo(Editors.StoragesView, m_Storage, txtRefNo.Text, true))
                return base.SaveObject();
            else
            {
                MessageBox.Show(Resources.ReferenceNumberDuplicated, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Unticking disables the box even for a new storage, which reverses what ObjectToControl
        /// set.
        /// </summary>
        private void chkAllowEdit_CheckedChanged(object sender, EventArgs e)
        {
            txtControllerIO.Enabled = chkAllowEdit.Checked;
        }

        #endregion
        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components stays null unless the designer adds components to it. base.Dispose
            // releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.txtController = new TelreTia.Common.UIControls.InputTextBox();
            this.pnlLocation = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblBarrierOut2 = new System.Windows.Forms.Label();
            this.txtControllerIO4 = new TelreTia.Common.UIControls.InputTextBox();
            this.lblBarrierOut1 = new System.Windows.Forms.Label();
            this.txtControllerIO3 = new TelreTia.Common.UIControls.InputTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblLightOut2 = new System.Windows.Forms.Label();
            this.txtControllerIO2 = new TelreTia.Common.UIControls.InputTextBox();
            this.lblLightOut1 = new System.Windows.Forms.Label();
            this.txtControllerIO1 = new TelreTia.Common.UIControls.InputTextBox();
            this.pnlSilo = new System.Windows.Forms.Panel();
            this.txtInflight = new TelreTia.Common.UIControls.InputTextBox();
            this.chkAllowEdit = new System.Windows.Forms.CheckBox();
            this.lblInflight = new System.Windows.Forms.Label();
            this.cmbControllers = new TelreTia.Common.UIControls.ACComboBox();
            this.lblController = new System.Windows.Forms.Label();
            this.lblControllerIO = new System.Windows.Forms.Label();
            this.txtControllerIO = new TelreTia.Common.UIControls.InputTextBox();
            this.cmbUnit = new TelreTia.Common.UIControls.ACComboBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.productQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblProduct = new System.Windows.Forms.Label();
            this.cmbStorageType = new TelreTia.Common.UIControls.ACComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.tab.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.pnlLocation.SuspendLayout();
            this.pnlSilo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab
            // 
            this.tab.Controls.Add(this.tpGeneral);
            this.tab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab.Location = new System.Drawing.Point(0, 0);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(386, 225);
            this.tab.TabIndex = 1;
            this.tab.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.pnlLocation);
            this.tpGeneral.Controls.Add(this.pnlSilo);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Controls.Add(this.productQuickSelector);
            this.tpGeneral.Controls.Add(this.lblProduct);
            this.tpGeneral.Controls.Add(this.cmbStorageType);
            this.tpGeneral.Controls.Add(this.lblType);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(378, 199);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // txtController
            // 
            this.txtController.DisplayMask = null;
            this.txtController.ErrorIconOnLeft = false;
            this.txtController.Location = new System.Drawing.Point(95, 24);
            this.txtController.MaskColor = System.Drawing.Color.Yellow;
            this.txtController.Masked = TelreTia.Common.UIControls.Mask.NoMask;
            this.txtController.MaskedDecimalDigits = 0;
            this.txtController.Name = "txtController";
            this.txtController.Size = new System.Drawing.Size(252, 20);
            this.txtController.TabIndex = 112;
            this.txtController.Visible = false;
            this.txtController.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // pnlLocation
            // 
            this.pnlLocation.Controls.Add(this.label5);
            this.pnlLocation.Controls.Add(this.label6);
            this.pnlLocation.Controls.Add(this.lblBarrierOut2);
            this.pnlLocation.Controls.Add(this.txtControllerIO4);
            this.pnlLocation.Controls.Add(this.lblBarrierOut1);
            this.pnlLocation.Controls.Add(this.txtControllerIO3);
            this.pnlLocation.Controls.Add(this.label4);
            this.pnlLocation.Controls.Add(this.label2);
            this.pnlLocation.Controls.Add(this.lblLightOut2);
            this.pnlLocation.Controls.Add(this.txtControllerIO2);
            this.pnlLocation.Controls.Add(this.lblLightOut1);
            this.pnlLocation.Controls.Add(this.txtControllerIO1);
            this.pnlLocation.Location = new System.Drawing.Point(0, 101);
            this.pnlLocation.Name = "pnlLocation";
            this.pnlLocation.Size = new System.Drawing.Size(378, 92);
            this.pnlLocation.TabIndex = 111;
            this.pnlLocation.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(208, 72);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(140, 13);
            this.label5.TabIndex = 116;
            this.label5.Text = "DIO output for 2nd weighing";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(208, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(136, 13);
            this.label6.TabIndex = 115;
            this.label6.Text = "DIO output for 1st weighing";
            // 
            // lblBarrierOut2
            // 
            this.lblBarrierOut2.AutoSize = true;
            this.lblBarrierOut2.Location = new System.Drawing.Point(14, 72);
            this.lblBarrierOut2.Name = "lblBarrierOut2";
            this.lblBarrierOut2.Size = new System.Drawing.Size(76, 13);
            this.lblBarrierOut2.TabIndex = 114;
            this.lblBarrierOut2.Text = "Barrier out 2nd";
            // 
            // txtControllerIO4
            // 
            this.txtControllerIO4.BackColor = System.Drawing.SystemColors.Window;
            this.txtControllerIO4.DisplayMask = null;
            this.txtControllerIO4.ErrorIconOnLeft = false;
            this.txtControllerIO4.Location = new System.Drawing.Point(106, 69);
            this.txtControllerIO4.MaskColor = System.Drawing.Color.Yellow;
            this.txtControllerIO4.Masked = TelreTia.Common.UIControls.Mask.IntegerNumber;
            this.txtControllerIO4.MaskedDecimalDigits = 0;
            this.txtControllerIO4.Name = "txtControllerIO4";
            this.txtControllerIO4.Required = false;
            this.txtControllerIO4.Size = new System.Drawing.Size(83, 20);
            this.txtControllerIO4.TabIndex = 113;
            this.txtControllerIO4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtControllerIO4.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblBarrierOut1
            // 
            this.lblBarrierOut1.AutoSize = true;
            this.lblBarrierOut1.Location = new System.Drawing.Point(14, 49);
            this.lblBarrierOut1.Name = "lblBarrierOut1";
            this.lblBarrierOut1.Size = new System.Drawing.Size(72, 13);
            this.lblBarrierOut1.TabIndex = 112;
            this.lblBarrierOut1.Text = "Barrier out 1st";
            // 
            // txtControllerIO3
            // 
            this.txtControllerIO3.BackColor = System.Drawing.SystemColors.Window;
            this.txtControllerIO3.DisplayMask = null;
            this.txtControllerIO3.ErrorIconOnLeft = false;
            this.txtControllerIO3.Location = new System.Drawing.Point(106, 46);
            this.txtControllerIO3.MaskColor = System.Drawing.Color.Yellow;
            this.txtControllerIO3.Masked = TelreTia.Common.UIControls.Mask.IntegerNumber;
            this.txtControllerIO3.MaskedDecimalDigits = 0;
            this.txtControllerIO3.Name = "txtControllerIO3";
            this.txtControllerIO3.Required = false;
            this.txtControllerIO3.Size = new System.Drawing.Size(83, 20);
            this.txtControllerIO3.TabIndex = 111;
            this.txtControllerIO3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtControllerIO3.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(208, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(140, 13);
            this.label4.TabIndex = 110;
            this.label4.Text = "DIO output for 2nd weighing";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(208, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 13);
            this.label2.TabIndex = 109;
            this.label2.Text = "DIO output for 1st weighing";
            // 
            // lblLightOut2
            // 
            this.lblLightOut2.AutoSize = true;
            this.lblLightOut2.Location = new System.Drawing.Point(14, 26);
            this.lblLightOut2.Name = "lblLightOut2";
            this.lblLightOut2.Size = new System.Drawing.Size(69, 13);
            this.lblLightOut2.TabIndex = 108;
            this.lblLightOut2.Text = "Light out 2nd";
            // 
            // txtControllerIO2
            // 
            this.txtControllerIO2.BackColor = System.Drawing.SystemColors.Window;
            this.txtControllerIO2.DisplayMask = null;
            this.txtControllerIO2.ErrorIconOnLeft = false;
            this.txtControllerIO2.Location = new System.Drawing.Point(106, 23);
            this.txtControllerIO2.MaskColor = System.Drawing.Color.Yellow;
            this.txtControllerIO2.Masked = TelreTia.Common.UIControls.Mask.IntegerNumber;
            this.txtControllerIO2.MaskedDecimalDigits = 0;
            this.txtControllerIO2.Name = "txtControllerIO2";
            this.txtControllerIO2.Required = false;
            this.txtControllerIO2.Size = new System.Drawing.Size(83, 20);
            this.txtControllerIO2.TabIndex = 107;
            this.txtControllerIO2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtControllerIO2.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblLightOut1
            // 
            this.lblLightOut1.AutoSize = true;
            this.lblLightOut1.Location = new System.Drawing.Point(14, 3);
            this.lblLightOut1.Name = "lblLightOut1";
            this.lblLightOut1.Size = new System.Drawing.Size(65, 13);
            this.lblLightOut1.TabIndex = 105;
            this.lblLightOut1.Text = "Light out 1st";
            // 
            // txtControllerIO1
            // 
            this.txtControllerIO1.BackColor = System.Drawing.SystemColors.Window;
            this.txtControllerIO1.DisplayMask = null;
            this.txtControllerIO1.ErrorIconOnLeft = false;
            this.txtControllerIO1.Location = new System.Drawing.Point(106, 0);
            this.txtControllerIO1.MaskColor = System.Drawing.Color.Yellow;
            this.txtControllerIO1.Masked = TelreTia.Common.UIControls.Mask.IntegerNumber;
            this.txtControllerIO1.MaskedDecimalDigits = 0;
            this.txtControllerIO1.Name = "txtControllerIO1";
            this.txtControllerIO1.Required = false;
            this.txtControllerIO1.Size = new System.Drawing.Size(83, 20);
            this.txtControllerIO1.TabIndex = 7;
            this.txtControllerIO1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtControllerIO1.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // pnlSilo
            // 
            this.pnlSilo.Controls.Add(this.txtController);
            this.pnlSilo.Controls.Add(this.txtInflight);
            this.pnlSilo.Controls.Add(this.chkAllowEdit);
            this.pnlSilo.Controls.Add(this.lblInflight);
            this.pnlSilo.Controls.Add(this.cmbControllers);
            this.pnlSilo.Controls.Add(this.lblController);
            this.pnlSilo.Controls.Add(this.lblControllerIO);
            this.pnlSilo.Controls.Add(this.txtControllerIO);
            this.pnlSilo.Controls.Add(this.cmbUnit);
            this.pnlSilo.Controls.Add(this.lblUnit);
            this.pnlSilo.Location = new System.Drawing.Point(0, 102);
            this.pnlSilo.Name = "pnlSilo";
            this.pnlSilo.Size = new System.Drawing.Size(378, 70);
            this.pnlSilo.TabIndex = 110;
            // 
            // txtInflight
            // 
            this.txtInflight.BackColor = System.Drawing.Color.LightPink;
            this.txtInflight.DisplayMask = null;
            this.txtInflight.ErrorIconOnLeft = false;
            this.txtInflight.Location = new System.Drawing.Point(106, 0);
            this.txtInflight.MaskColor = System.Drawing.Color.Yellow;
            this.txtInflight.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtInflight.MaskedDecimalDigits = 2;
            this.txtInflight.Name = "txtInflight";
            this.txtInflight.Required = true;
            this.txtInflight.Size = new System.Drawing.Size(83, 20);
            this.txtInflight.TabIndex = 4;
            this.txtInflight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtInflight.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkAllowEdit
            // 
            this.chkAllowEdit.AutoSize = true;
            this.chkAllowEdit.Location = new System.Drawing.Point(195, 52);
            this.chkAllowEdit.Name = "chkAllowEdit";
            this.chkAllowEdit.Size = new System.Drawing.Size(15, 14);
            this.chkAllowEdit.TabIndex = 2;
            this.chkAllowEdit.TabStop = false;
            this.chkAllowEdit.UseVisualStyleBackColor = true;
            this.chkAllowEdit.CheckedChanged += new System.EventHandler(this.chkAllowEdit_CheckedChanged);
            // 
            // lblInflight
            // 
            this.lblInflight.AutoSize = true;
            this.lblInflight.Location = new System.Drawing.Point(14, 3);
            this.lblInflight.Name = "lblInflight";
            this.lblInflight.Size = new System.Drawing.Size(38, 13);
            this.lblInflight.TabIndex = 9;
            this.lblInflight.Text = "Inflight";
            // 
            // cmbControllers
            // 
            this.cmbControllers.AutoComplete = true;
            this.cmbControllers.BackColor = System.Drawing.Color.LightPink;
            this.cmbControllers.DisplayMember = "ItemText";
            this.cmbControllers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbControllers.FormattingEnabled = true;
            this.cmbControllers.GroupMember = "";
            this.cmbControllers.Location = new System.Drawing.Point(106, 23);
            this.cmbControllers.MaskColor = System.Drawing.Color.Yellow;
            this.cmbControllers.MaxDropDownItems = 20;
            this.cmbControllers.Name = "cmbControllers";
            this.cmbControllers.Required = true;
            this.cmbControllers.Size = new System.Drawing.Size(252, 21);
            this.cmbControllers.TabIndex = 6;
            this.cmbControllers.ValueMember = "ItemValue";
            // 
            // lblController
            // 
            this.lblController.AutoSize = true;
            this.lblController.Location = new System.Drawing.Point(14, 26);
            this.lblController.Name = "lblController";
            this.lblController.Size = new System.Drawing.Size(51, 13);
            this.lblController.TabIndex = 103;
            this.lblController.Text = "Controller";
            // 
            // lblControllerIO
            // 
            this.lblControllerIO.AutoSize = true;
            this.lblControllerIO.Location = new System.Drawing.Point(14, 52);
            this.lblControllerIO.Name = "lblControllerIO";
            this.lblControllerIO.Size = new System.Drawing.Size(51, 13);
            this.lblControllerIO.TabIndex = 105;
            this.lblControllerIO.Text = "IO output";
            // 
            // txtControllerIO
            // 
            this.txtControllerIO.BackColor = System.Drawing.Color.LightPink;
            this.txtControllerIO.DisplayMask = null;
            this.txtControllerIO.ErrorIconOnLeft = false;
            this.txtControllerIO.Location = new System.Drawing.Point(106, 49);
            this.txtControllerIO.MaskColor = System.Drawing.Color.Yellow;
            this.txtControllerIO.Masked = TelreTia.Common.UIControls.Mask.IntegerNumber;
            this.txtControllerIO.MaskedDecimalDigits = 0;
            this.txtControllerIO.Name = "txtControllerIO";
            this.txtControllerIO.Required = true;
            this.txtControllerIO.Size = new System.Drawing.Size(83, 20);
            this.txtControllerIO.TabIndex = 7;
            this.txtControllerIO.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtControllerIO.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // cmbUnit
            // 
            this.cmbUnit.AutoComplete = true;
            this.cmbUnit.BackColor = System.Drawing.Color.LightPink;
            this.cmbUnit.DisplayMember = "ItemText";
            this.cmbUnit.FormattingEnabled = true;
            this.cmbUnit.GroupMember = "";
            this.cmbUnit.Location = new System.Drawing.Point(262, 0);
            this.cmbUnit.MaskColor = System.Drawing.Color.Yellow;
            this.cmbUnit.MaxDropDownItems = 20;
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Required = true;
            this.cmbUnit.Size = new System.Drawing.Size(96, 21);
            this.cmbUnit.TabIndex = 5;
            this.cmbUnit.ValueMember = "ItemValue";
            this.cmbUnit.SelectedValueChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(208, 3);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(26, 13);
            this.lblUnit.TabIndex = 107;
            this.lblUnit.Text = "Unit";
            // 
            // txtRefNo
            // 
            this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
            this.txtRefNo.DisplayMask = null;
            this.txtRefNo.ErrorIconOnLeft = false;
            this.txtRefNo.Location = new System.Drawing.Point(106, 6);
            this.txtRefNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.IntegerNumber;
            this.txtRefNo.MaskedDecimalDigits = 0;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Required = true;
            this.txtRefNo.Size = new System.Drawing.Size(83, 20);
            this.txtRefNo.TabIndex = 0;
            this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRefNo
            // 
            this.lblRefNo.AutoSize = true;
            this.lblRefNo.Location = new System.Drawing.Point(14, 9);
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Size = new System.Drawing.Size(44, 13);
            this.lblRefNo.TabIndex = 109;
            this.lblRefNo.Text = "Ref No.";
            // 
            // productQuickSelector
            // 
            this.productQuickSelector.AutoShowSelector = true;
            this.productQuickSelector.BackColor = System.Drawing.Color.LightPink;
            this.productQuickSelector.Criteria = "";
            this.productQuickSelector.DisplayMask = null;
            this.productQuickSelector.ErrorIconOnLeft = false;
            this.productQuickSelector.KeyPressDisabled = false;
            this.productQuickSelector.Location = new System.Drawing.Point(106, 76);
            this.productQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.productQuickSelector.Masked = TelreTia.Common.UIControls.Mask.NoMask;
            this.productQuickSelector.MaskedDecimalDigits = 0;
            this.productQuickSelector.Name = "productQuickSelector";
            this.productQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Products;
            this.productQuickSelector.ParentObject = null;
            this.productQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.productQuickSelector.Required = true;
            this.productQuickSelector.SelectedObject = null;
            this.productQuickSelector.SelectedObjects = null;
            this.productQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.productQuickSelector.ShowOnlyRefNo = false;
            this.productQuickSelector.Size = new System.Drawing.Size(252, 20);
            this.productQuickSelector.TabIndex = 3;
            this.productQuickSelector.TextColumn = null;
            this.productQuickSelector.SelectedObjectChanged += new System.EventHandler(this.QuickSelectorValueChanged);
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(14, 79);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(44, 13);
            this.lblProduct.TabIndex = 101;
            this.lblProduct.Text = "Product";
            // 
            // cmbStorageType
            // 
            this.cmbStorageType.AutoComplete = true;
            this.cmbStorageType.BackColor = System.Drawing.Color.LightPink;
            this.cmbStorageType.DisplayMember = "ItemText";
            this.cmbStorageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStorageType.FormattingEnabled = true;
            this.cmbStorageType.GroupMember = "";
            this.cmbStorageType.Location = new System.Drawing.Point(106, 52);
            this.cmbStorageType.MaskColor = System.Drawing.Color.Yellow;
            this.cmbStorageType.MaxDropDownItems = 20;
            this.cmbStorageType.Name = "cmbStorageType";
            this.cmbStorageType.Required = true;
            this.cmbStorageType.Size = new System.Drawing.Size(252, 21);
            this.cmbStorageType.TabIndex = 2;
            this.cmbStorageType.ValueMember = "ItemValue";
            this.cmbStorageType.SelectedValueChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(14, 55);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(31, 13);
            this.lblType.TabIndex = 12;
            this.lblType.Text = "Type";
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new System.Drawing.Point(106, 29);
            this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = TelreTia.Common.UIControls.Mask.NoMask;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(252, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(14, 32);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 6;
            this.lblName.Text = "Name";
            // 
            // StorageEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tab);
            this.Name = "StorageEditorControl";
            this.Size = new System.Drawing.Size(386, 225);
            this.tab.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.pnlLocation.ResumeLayout(false);
            this.pnlLocation.PerformLayout();
            this.pnlSilo.ResumeLayout(false);
            this.pnlSilo.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
