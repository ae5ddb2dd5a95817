/*
 * Binds a Vehicle to a tabbed editor: ObjectToControl copies the vehicle's fields into the
 * controls and ControlToObject copies them back. Every input's change event runs ObjectChanged,
 * which, once IsLoaded is set, rebuilds the whole vehicle from the controls and marks the parent
 * form's title with an asterisk. The group combo is filled from a collection that ControlToObject
 * also uses to turn the selected ID back into a VehicleGroup. The weights tab stays disabled until
 * the vehicle is no longer new, and SaveObject checks for a duplicate reference number before the
 * base save.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    #region "Vehicle"

    /// <summary>
    /// Editor of a vehicle (or trailer): numbers, group, owner, driver, contact, make and model,
    /// and the vehicle's tare weights, which can be added once the vehicle is saved.
    /// </summary>
    public class VehicleEditorControl : EditorControl
    {
        /// <summary>
        /// The object handed to the base constructor, cast once; every binding method reads or
        /// writes it directly.
        /// </summary>
        private Vehicle m_Vehicle;
        /// <summary>
        /// Holds the group rows: its TableValue feeds the combo, and its "k"+ID keys resolve the
        /// selection in ControlToObject.
        /// </summary>
        private GenericCollection colVehicleGroups;
        private TabControl tab;
        private TabPage tpGeneral;
        private TabPage tpWeights;
        private InputTextBox txtRefNo;
        private InputTextBox txtRegNo;
        private InputTextBox txtName;
        private ACComboBox cmbVehicleGroup;
        private QuickSelectorControl ownerQuickSelector;
        private InputTextBox txtDriver;
        private InputTextBox txtEmail;
        private InputTextBox txtTelSMS;
        private InputTextBox txtYear;
        private InputTextBox txtMake;
        private InputTextBox txtModel;
        private InputTextBox txtColor;
        private InputTextBox txtState;
        private InputTextBox txtTarePainted;
        private InputTextBox txtRemarks;
        private CheckBox chkIsTrailer;
        private Label lblRefNo;
        private Label lblRegNo;
        private Label lblName;
        private Label lblVehicleGroup;
        private Label lblOwner;
        private Label lblDriver;
        private Label lblEmail;
        private Label lblTelSMS;
        private Label lblYear;
        private Label lblMake;
        private Label lblModel;
        private Label lblColor;
        private Label lblState;
        private Label lblTarePainted;
        private Label lblRemarks;
        private SelectorControl weightsSelector;
        private System.ComponentModel.IContainer components = null;

        public VehicleEditorControl(object vehicle) : base(vehicle)
        {
            // Must run first, because it creates the combo filled by LoadVehicleGroups and the
            // selector set up below, and it wires the change events.
            InitializeComponent();
            // A non-Vehicle argument throws InvalidCastException here.
            m_Vehicle = (Vehicle)vehicle;

            LoadVehicleGroups();

            weightsSelector.ObjectType = Editors.VehicleWeights;
            weightsSelector.ParentObject = m_Vehicle;
            weightsSelector.LoadOnShow = true;
            // Weights belong to a saved vehicle, so they are enabled once the vehicle has an ID.
            weightsSelector.Enabled = !m_Vehicle.IsNew;

            // Set last, so the change events raised while the controls are filled are ignored.
            this.IsLoaded = true;
        }

        public VehicleEditorControl(object vehicle, object company) : this(vehicle)
        {
            // Only a new vehicle takes the given company, so an existing vehicle keeps its own.
            if (m_Vehicle.IsNew) m_Vehicle.Company = (Company)company;
            this.IsLoaded = true;
        }

        public override void ObjectToControl()
        {
            // An unsaved company is replaced by the current company as the scope of the owner
            // lookup.
            ownerQuickSelector.ParentObject = m_Vehicle.Company.IsNew ? BOLibrary.CurrentCompany : m_Vehicle.Company;
            txtRefNo.Text = m_Vehicle.RefNo.ToString();
            txtRegNo.Text = m_Vehicle.RegNo;
            txtName.Text = m_Vehicle.Name;
            // Cleared first, so a vehicle without a group shows an empty combo rather than the
            // previous selection.
            cmbVehicleGroup.SelectedIndex = -1;
            if (!m_Vehicle.VehicleGroup.IsNew) cmbVehicleGroup.SelectedValue = m_Vehicle.VehicleGroup.ID;
            // An unsaved owner counts as none, so the selector shows empty.
            ownerQuickSelector.SelectedObject = m_Vehicle.Owner.IsNew ? null : m_Vehicle.Owner;
            txtDriver.Text = m_Vehicle.DriverText;
            txtEmail.Text = m_Vehicle.Email;
            txtTelSMS.Text = m_Vehicle.TelSMS;
            txtYear.Text = m_Vehicle.Year;
            txtMake.Text = m_Vehicle.Make;
            txtModel.Text = m_Vehicle.Model;
            txtColor.Text = m_Vehicle.Color;
            txtState.Text = m_Vehicle.State;
            // TarePainted is stored in the default unit and shown in the current one;
            // ControlToObject converts it back.
            txtTarePainted.Text = BOLibrary.WeightFromDefaultMU(m_Vehicle.TarePainted).ToString();
            txtRemarks.Text = m_Vehicle.Remarks;
            chkIsTrailer.Checked = m_Vehicle.IsTrailer;
        }

        public override void ControlToObject()
        {
            // Empty text becomes 0, and any other non-integer text makes int.Parse throw.
            m_Vehicle.RefNo = txtRefNo.Text.Length == 0 ? 0 : int.Parse(txtRefNo.Text);
            // Normalised before storing: " ab12 cd " becomes "AB12 CD".
            m_Vehicle.RegNo = txtRegNo.Text.Trim().ToUpper();
            m_Vehicle.Name = txtName.Text;
            // No group chosen leaves the vehicle's group as it is read, so an empty group is
            // never handed to Vehicle.Write.
            if (cmbVehicleGroup.SelectedValue != null)
                m_Vehicle.VehicleGroup = (VehicleGroup)colVehicleGroups["k" + cmbVehicleGroup.SelectedValue.ToString()];
            m_Vehicle.Owner = (Client)ownerQuickSelector.SelectedObject;
            // The selector's display text is kept beside the owner and cleared when no owner is
            // chosen.
            m_Vehicle.OwnerText = ownerQuickSelector.SelectedObject == null ? string.Empty : ownerQuickSelector.Text;
            m_Vehicle.DriverText = txtDriver.Text;
            m_Vehicle.Email = txtEmail.Text.Trim();
            m_Vehicle.TelSMS = txtTelSMS.Text;
            m_Vehicle.Year = txtYear.Text;
            m_Vehicle.Make = txtMake.Text;
            m_Vehicle.Model = txtModel.Text;
            m_Vehicle.Color = txtColor.Text;
            m_Vehicle.State = txtState.Text;
            // Entered in the current unit and stored in the default one, as the vehicle weights are.
            m_Vehicle.TarePainted = txtTarePainted.Text.Length == 0 ? 0 : BOLibrary.WeightToDefaultMU(decimal.Parse(txtTarePainted.Text));
            m_Vehicle.Remarks = txtRemarks.Text;
            m_Vehicle.IsTrailer = chkIsTrailer.Checked;
        }

        private void ObjectChanged(object sender, EventArgs e)
        {
            // Ignored while the constructor fills the controls. After that, every keystroke or
            // selection copies all controls into the vehicle, not just the one that changed.
            if (this.IsLoaded)
            {
                ControlToObject();
                // Trimming before appending keeps exactly one trailing asterisk.
                if (ParentForm != null)
                    ParentForm.Text = ParentForm.Text.TrimEnd(new char[] { '*' }) + "*";
            }
        }

        private void LoadVehicleGroups()
        {
            // Also called after a group is added, so the combo is rebuilt from a fresh read.
            colVehicleGroups = new GenericCollection("QuickVehicleGroups");
            colVehicleGroups.Criteria = "RecordDeleted = 0";
            // Both flags are evaluated, and the company filter is added only when neither sharing
            // option is on, e.g. "RecordDeleted = 0 AND CompanyID = 3"; otherwise groups of all
            // companies are listed.
            if (!EDLibrary.ShareDataBetweenCompanies & !EDLibrary.ShareVehiclesBetweenCompanies)
                colVehicleGroups.Criteria += " AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString();
            colVehicleGroups.OrderBy = "RefNo";
            colVehicleGroups.ReadCollection();

            cmbVehicleGroup.DataSource = colVehicleGroups.TableValue;
            cmbVehicleGroup.DisplayMember = "QuickDescription";
            cmbVehicleGroup.ValueMember = "ID";
        }

        private void cmbVehicleGroup_AddNewItem(object sender, EventArgs e)
        {
            // Opens the group editor for a new group under the vehicle's company, or with no
            // company when the vehicle's company is unsaved; on a null result the combo is left as
            // it is.
            VehicleGroup group = (VehicleGroup)Editor.AddNewObject(Editors.VehicleGroups, this.ParentForm, m_Vehicle.Company.IsNew ? null : m_Vehicle.Company);
            if (group != null)
            {
                // Reloaded before selecting, so the new group exists both as a combo row and as a
                // "k"+ID key for ControlToObject.
                LoadVehicleGroups();
                cmbVehicleGroup.SelectedValue = group.ID;
            }
        }

        private void VehicleEditorControl_ObjectSaved(object sender, EventArgs e)
        {
            // Re-evaluated after each save, so the weights selector becomes usable once the
            // vehicle is no longer new.
            weightsSelector.Enabled = !m_Vehicle.IsNew;
        }

        public override void UpdateMU()
        {
            // The label shows the current unit symbol, matching the converted value in
            // txtTarePainted.
            lblTarePainted.Text = Properties.Resources.TarePainted + " [" + BOLibrary.CurrentMU.Symbol + "]";
            txtTarePainted.MaskedDecimalDigits = EDLibrary.DefaultUnitDecimals;
        }

        public override void UpdateSecurity()
        {
            // The security refresh is passed on only to the weights selector.
            weightsSelector.UpdateSecurity();
        }

        public override void UpdateLanguage()
        {
            tpGeneral.Text = Properties.Resources.General;
            tpWeights.Text = Properties.Resources.VehicleWeights;
            lblRefNo.Text = Properties.Resources.RefNo;
            lblRegNo.Text = Properties.Resources.RegNo;
            lblName.Text = Properties.Resources.Name;
            lblVehicleGroup.Text = Properties.Resources.VehicleGroup;
            lblOwner.Text = Properties.Resources.Owner;
            lblDriver.Text = Properties.Resources.DriverText;
            lblEmail.Text = Properties.Resources.Email;
            lblTelSMS.Text = Properties.Resources.Mobile;
            lblYear.Text = Properties.Resources.Year;
            lblMake.Text = Properties.Resources.Make;
            lblModel.Text = Properties.Resources.Model;
            lblColor.Text = Properties.Resources.Color;
            lblState.Text = Properties.Resources.State;
            lblRemarks.Text = Properties.Resources.Remarks;
            chkIsTrailer.Text = Properties.Resources.TrailerContainer;
        }

        public override bool SaveObject()
        {
            // The check uses the typed text, not the stored RefNo.
            // An empty number is left to the required-field check of the base save.
            if (txtRefNo.Text.Length == 0 || !EDLibrary.DuplicatedRefNo(Editors.Vehicles, m_Vehicle, txtRefNo.Text))
            {
                return base.SaveObject();
            }
            else
            {
                MessageBox.Show(Properties.Resources.ReferenceNumberDuplicated, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returning false stops the save, so the vehicle keeps its unsaved edits.
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out the General and Vehicle weights tabs and wires every input's change event to
        /// ObjectChanged, the combo's AddNewItem and this control's ObjectSaved. It marks txtRefNo
        /// and txtRegNo as required and masks txtRefNo to integers.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.tpWeights = new System.Windows.Forms.TabPage();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.txtRegNo = new TelreTia.Common.UIControls.InputTextBox();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.cmbVehicleGroup = new TelreTia.Common.UIControls.ACComboBox();
            this.ownerQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.txtDriver = new TelreTia.Common.UIControls.InputTextBox();
            this.txtEmail = new TelreTia.Common.UIControls.InputTextBox();
            this.txtTelSMS = new TelreTia.Common.UIControls.InputTextBox();
            this.txtYear = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMake = new TelreTia.Common.UIControls.InputTextBox();
            this.txtModel = new TelreTia.Common.UIControls.InputTextBox();
            this.txtColor = new TelreTia.Common.UIControls.InputTextBox();
            this.txtState = new TelreTia.Common.UIControls.InputTextBox();
            this.txtTarePainted = new TelreTia.Common.UIControls.InputTextBox();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.chkIsTrailer = new System.Windows.Forms.CheckBox();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.lblRegNo = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblVehicleGroup = new System.Windows.Forms.Label();
            this.lblOwner = new System.Windows.Forms.Label();
            this.lblDriver = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lblTelSMS = new System.Windows.Forms.Label();
            this.lblYear = new System.Windows.Forms.Label();
            this.lblMake = new System.Windows.Forms.Label();
            this.lblModel = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.lblTarePainted = new System.Windows.Forms.Label();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.weightsSelector = new TelreTia.Common.Editors.SelectorControl();
            this.tab.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpWeights.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab
            // 
            this.tab.Controls.Add(this.tpGeneral);
            this.tab.Controls.Add(this.tpWeights);
            this.tab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab.Location = new System.Drawing.Point(0, 0);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(560, 330);
            this.tab.TabIndex = 0;
            this.tab.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.chkIsTrailer);
            this.tpGeneral.Controls.Add(this.lblRegNo);
            this.tpGeneral.Controls.Add(this.txtRegNo);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.lblVehicleGroup);
            this.tpGeneral.Controls.Add(this.cmbVehicleGroup);
            this.tpGeneral.Controls.Add(this.lblOwner);
            this.tpGeneral.Controls.Add(this.ownerQuickSelector);
            this.tpGeneral.Controls.Add(this.lblDriver);
            this.tpGeneral.Controls.Add(this.txtDriver);
            this.tpGeneral.Controls.Add(this.lblEmail);
            this.tpGeneral.Controls.Add(this.txtEmail);
            this.tpGeneral.Controls.Add(this.lblTelSMS);
            this.tpGeneral.Controls.Add(this.txtTelSMS);
            this.tpGeneral.Controls.Add(this.lblYear);
            this.tpGeneral.Controls.Add(this.txtYear);
            this.tpGeneral.Controls.Add(this.lblMake);
            this.tpGeneral.Controls.Add(this.txtMake);
            this.tpGeneral.Controls.Add(this.lblModel);
            this.tpGeneral.Controls.Add(this.txtModel);
            this.tpGeneral.Controls.Add(this.lblColor);
            this.tpGeneral.Controls.Add(this.txtColor);
            this.tpGeneral.Controls.Add(this.lblState);
            this.tpGeneral.Controls.Add(this.txtState);
            this.tpGeneral.Controls.Add(this.lblTarePainted);
            this.tpGeneral.Controls.Add(this.txtTarePainted);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(552, 304);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // tpWeights
            // 
            this.tpWeights.Controls.Add(this.weightsSelector);
            this.tpWeights.Location = new System.Drawing.Point(4, 22);
            this.tpWeights.Name = "tpWeights";
            this.tpWeights.Padding = new System.Windows.Forms.Padding(3);
            this.tpWeights.Size = new System.Drawing.Size(552, 304);
            this.tpWeights.TabIndex = 1;
            this.tpWeights.Text = "Vehicle weights";
            this.tpWeights.UseVisualStyleBackColor = true;
            // 
            // lblRefNo
            // 
            this.lblRefNo.AutoSize = true;
            this.lblRefNo.Location = new System.Drawing.Point(6, 9);
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Size = new System.Drawing.Size(44, 13);
            this.lblRefNo.TabIndex = 40;
            this.lblRefNo.Text = "Ref No.";
            // 
            // txtRefNo
            // 
            this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
            this.txtRefNo.Location = new System.Drawing.Point(100, 6);
            this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Required = true;
            this.txtRefNo.Size = new System.Drawing.Size(124, 20);
            this.txtRefNo.TabIndex = 1;
            this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkIsTrailer
            // 
            this.chkIsTrailer.Location = new System.Drawing.Point(280, 5);
            this.chkIsTrailer.Name = "chkIsTrailer";
            this.chkIsTrailer.Size = new System.Drawing.Size(260, 22);
            this.chkIsTrailer.TabIndex = 17;
            this.chkIsTrailer.Text = "Trailer";
            this.chkIsTrailer.UseVisualStyleBackColor = true;
            this.chkIsTrailer.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRegNo
            // 
            this.lblRegNo.AutoSize = true;
            this.lblRegNo.Location = new System.Drawing.Point(6, 32);
            this.lblRegNo.Name = "lblRegNo";
            this.lblRegNo.Size = new System.Drawing.Size(44, 13);
            this.lblRegNo.TabIndex = 41;
            this.lblRegNo.Text = "Reg No.";
            // 
            // txtRegNo
            // 
            this.txtRegNo.BackColor = System.Drawing.Color.LightPink;
            this.txtRegNo.Location = new System.Drawing.Point(100, 29);
            this.txtRegNo.Masked = TelreTia.Common.UIControls.Mask.UpperCase;
            this.txtRegNo.Name = "txtRegNo";
            this.txtRegNo.Required = true;
            this.txtRegNo.Size = new System.Drawing.Size(174, 20);
            this.txtRegNo.TabIndex = 3;
            this.txtRegNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 55);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 42;
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(100, 52);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(440, 20);
            this.txtName.TabIndex = 4;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblVehicleGroup
            // 
            this.lblVehicleGroup.AutoSize = true;
            this.lblVehicleGroup.Location = new System.Drawing.Point(6, 78);
            this.lblVehicleGroup.Name = "lblVehicleGroup";
            this.lblVehicleGroup.Size = new System.Drawing.Size(73, 13);
            this.lblVehicleGroup.TabIndex = 43;
            this.lblVehicleGroup.Text = "Vehicle group";
            // 
            // cmbVehicleGroup
            // 
            this.cmbVehicleGroup.AutoComplete = true;
            this.cmbVehicleGroup.Location = new System.Drawing.Point(100, 75);
            this.cmbVehicleGroup.MaxDropDownItems = 20;
            this.cmbVehicleGroup.Name = "cmbVehicleGroup";
            this.cmbVehicleGroup.Required = false;
            this.cmbVehicleGroup.Size = new System.Drawing.Size(440, 21);
            this.cmbVehicleGroup.TabIndex = 5;
            this.cmbVehicleGroup.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            this.cmbVehicleGroup.AddNewItem += new System.EventHandler(this.cmbVehicleGroup_AddNewItem);
            // 
            // lblOwner
            // 
            this.lblOwner.AutoSize = true;
            this.lblOwner.Location = new System.Drawing.Point(6, 102);
            this.lblOwner.Name = "lblOwner";
            this.lblOwner.Size = new System.Drawing.Size(38, 13);
            this.lblOwner.TabIndex = 44;
            this.lblOwner.Text = "Owner";
            // 
            // ownerQuickSelector
            // 
            this.ownerQuickSelector.AutoShowSelector = true;
            this.ownerQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.ownerQuickSelector.Criteria = "";
            this.ownerQuickSelector.Location = new System.Drawing.Point(100, 99);
            this.ownerQuickSelector.Name = "ownerQuickSelector";
            this.ownerQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Clients;
            this.ownerQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.ownerQuickSelector.Required = false;
            this.ownerQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.ownerQuickSelector.Size = new System.Drawing.Size(440, 20);
            this.ownerQuickSelector.TabIndex = 6;
            this.ownerQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblDriver
            // 
            this.lblDriver.AutoSize = true;
            this.lblDriver.Location = new System.Drawing.Point(6, 125);
            this.lblDriver.Name = "lblDriver";
            this.lblDriver.Size = new System.Drawing.Size(35, 13);
            this.lblDriver.TabIndex = 45;
            this.lblDriver.Text = "Driver";
            // 
            // txtDriver
            // 
            this.txtDriver.Location = new System.Drawing.Point(100, 122);
            this.txtDriver.Name = "txtDriver";
            this.txtDriver.Size = new System.Drawing.Size(440, 20);
            this.txtDriver.TabIndex = 7;
            this.txtDriver.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(6, 148);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(32, 13);
            this.lblEmail.TabIndex = 46;
            this.lblEmail.Text = "Email";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(100, 145);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(174, 20);
            this.txtEmail.TabIndex = 8;
            this.txtEmail.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblTelSMS
            // 
            this.lblTelSMS.AutoSize = true;
            this.lblTelSMS.Location = new System.Drawing.Point(280, 148);
            this.lblTelSMS.Name = "lblTelSMS";
            this.lblTelSMS.Size = new System.Drawing.Size(38, 13);
            this.lblTelSMS.TabIndex = 47;
            this.lblTelSMS.Text = "Mobile";
            // 
            // txtTelSMS
            // 
            this.txtTelSMS.Location = new System.Drawing.Point(366, 145);
            this.txtTelSMS.Name = "txtTelSMS";
            this.txtTelSMS.Size = new System.Drawing.Size(174, 20);
            this.txtTelSMS.TabIndex = 9;
            this.txtTelSMS.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblYear
            // 
            this.lblYear.AutoSize = true;
            this.lblYear.Location = new System.Drawing.Point(6, 171);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(29, 13);
            this.lblYear.TabIndex = 48;
            this.lblYear.Text = "Year";
            // 
            // txtYear
            // 
            this.txtYear.Location = new System.Drawing.Point(100, 168);
            this.txtYear.MaxLength = 4;
            this.txtYear.Name = "txtYear";
            this.txtYear.Size = new System.Drawing.Size(174, 20);
            this.txtYear.TabIndex = 10;
            this.txtYear.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblMake
            // 
            this.lblMake.AutoSize = true;
            this.lblMake.Location = new System.Drawing.Point(280, 171);
            this.lblMake.Name = "lblMake";
            this.lblMake.Size = new System.Drawing.Size(34, 13);
            this.lblMake.TabIndex = 49;
            this.lblMake.Text = "Make";
            // 
            // txtMake
            // 
            this.txtMake.Location = new System.Drawing.Point(366, 168);
            this.txtMake.Name = "txtMake";
            this.txtMake.Size = new System.Drawing.Size(174, 20);
            this.txtMake.TabIndex = 11;
            this.txtMake.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new System.Drawing.Point(6, 194);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(36, 13);
            this.lblModel.TabIndex = 50;
            this.lblModel.Text = "Model";
            // 
            // txtModel
            // 
            this.txtModel.Location = new System.Drawing.Point(100, 191);
            this.txtModel.Name = "txtModel";
            this.txtModel.Size = new System.Drawing.Size(174, 20);
            this.txtModel.TabIndex = 12;
            this.txtModel.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(280, 194);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(31, 13);
            this.lblColor.TabIndex = 51;
            this.lblColor.Text = "Color";
            // 
            // txtColor
            // 
            this.txtColor.Location = new System.Drawing.Point(366, 191);
            this.txtColor.Name = "txtColor";
            this.txtColor.Size = new System.Drawing.Size(174, 20);
            this.txtColor.TabIndex = 13;
            this.txtColor.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Location = new System.Drawing.Point(6, 217);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(32, 13);
            this.lblState.TabIndex = 52;
            this.lblState.Text = "State";
            // 
            // txtState
            // 
            this.txtState.Location = new System.Drawing.Point(100, 214);
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(174, 20);
            this.txtState.TabIndex = 14;
            this.txtState.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblTarePainted
            // 
            this.lblTarePainted.AutoSize = true;
            this.lblTarePainted.Location = new System.Drawing.Point(280, 217);
            this.lblTarePainted.Name = "lblTarePainted";
            this.lblTarePainted.Size = new System.Drawing.Size(68, 13);
            this.lblTarePainted.TabIndex = 53;
            this.lblTarePainted.Text = "Tare painted";
            // 
            // txtTarePainted
            // 
            this.txtTarePainted.Location = new System.Drawing.Point(366, 214);
            this.txtTarePainted.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtTarePainted.MaskedDecimalDigits = 2;
            this.txtTarePainted.Name = "txtTarePainted";
            this.txtTarePainted.Size = new System.Drawing.Size(174, 20);
            this.txtTarePainted.TabIndex = 15;
            this.txtTarePainted.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTarePainted.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(6, 240);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 13);
            this.lblRemarks.TabIndex = 54;
            this.lblRemarks.Text = "Remarks";
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(100, 237);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(440, 60);
            this.txtRemarks.TabIndex = 16;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // weightsSelector
            // 
            this.weightsSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.weightsSelector.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.weightsSelector.FilterVisible = false;
            this.weightsSelector.IsSelector = false;
            this.weightsSelector.Location = new System.Drawing.Point(3, 3);
            this.weightsSelector.Name = "weightsSelector";
            this.weightsSelector.Size = new System.Drawing.Size(546, 298);
            this.weightsSelector.TabIndex = 0;
            // 
            // VehicleEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tab);
            this.Name = "VehicleEditorControl";
            this.Size = new System.Drawing.Size(560, 330);
            this.ObjectSaved += new System.EventHandler(this.VehicleEditorControl_ObjectSaved);
            this.tab.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpWeights.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }

    #endregion // of Vehicle
}
