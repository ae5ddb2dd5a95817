/*
 * Binds one CustomField to four inputs on a single tab. ObjectToControl copies the field into the
 * controls, and every text or selection change copies all the controls back through
 * ControlToObject and flags the parent form's title as changed. The type list is built in code as
 * value and text pairs: the enum value selects an item and the item's text is what gets stored on
 * the field, so the two directions meet through CustomField.CustomType.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    #region "CustomField"

    /// <summary>
    /// Editor of a custom field of the current department: its number (the order of the fields on
    /// a ticket), the caption, the kind of input (CustomField.CustomType) and its value.
    /// </summary>
    public class CustomFieldEditorControl : EditorControl
    {
        private CustomField m_CustomField;
        private TabControl tab;
        private TabPage tpGeneral;
        private InputTextBox txtRefNo;
        private InputTextBox txtName;
        private ACComboBox cmbType;
        private InputTextBox txtValue;
        private Label lblRefNo;
        private Label lblName;
        private Label lblType;
        private Label lblValue;
        private System.ComponentModel.IContainer components = null;

        public CustomFieldEditorControl(object customField) : base(customField)
        {
            InitializeComponent();
            // The cast throws if the object handed to the base constructor is not a CustomField.
            m_CustomField = (CustomField)customField;
            // A new field belongs to the department it is made in, as the tickets read the fields
            // of their own department.
            if (m_CustomField.IsNew) m_CustomField.Department = BOLibrary.CurrentDepartment;
            // Has to follow InitializeComponent, which creates cmbType.
            LoadTypes();
            // Set last, so the change events raised while the controls are filled are ignored.
            this.IsLoaded = true;
        }

        public override void ObjectToControl()
        {
            txtRefNo.Text = m_CustomField.RefNo.ToString();
            txtName.Text = m_CustomField.Name;
            // An empty or unknown stored type reads as a text box, as CustomField.CustomType does.
            cmbType.SelectedValue = (int)m_CustomField.CustomType();
            txtValue.Text = m_CustomField.Value;
        }

        public override void ControlToObject()
        {
            // Empty text becomes 0, and any other non-integer text makes int.Parse throw.
            m_CustomField.RefNo = txtRefNo.Text.Length == 0 ? 0 : int.Parse(txtRefNo.Text);
            m_CustomField.Name = txtName.Text;
            // The type is stored as the item's text, the names CustomField.CustomType compares with.
            m_CustomField.Type = cmbType.SelectedItem == null ? string.Empty : ((ACComboBoxItem)cmbType.SelectedItem).ItemText;
            m_CustomField.Value = txtValue.Text;
        }

        private void ObjectChanged(object sender, EventArgs e)
        {
            if (this.IsLoaded)
            {
                // All four controls are copied back on any change, not only the one that raised
                // the event. Example for the title below: "Field" becomes "Field*", and "Field*"
                // stays "Field*".
                ControlToObject();
                // Trimming before appending keeps exactly one trailing asterisk.
                if (ParentForm != null)
                    ParentForm.Text = ParentForm.Text.TrimEnd(new char[] { '*' }) + "*";
            }
        }

        private void LoadTypes()
        {
            // The item values are the CustomFieldType members and the texts the stored names.
            ArrayList types = new ArrayList();
            types.Add(new ACComboBoxItem((int)CustomFieldType.Textbox, "TextBox"));
            types.Add(new ACComboBoxItem((int)CustomFieldType.Date, "Date"));
            types.Add(new ACComboBoxItem((int)CustomFieldType.DateTime, "DateTime"));
            types.Add(new ACComboBoxItem((int)CustomFieldType.Numeric, "Numeric"));
            types.Add(new ACComboBoxItem((int)CustomFieldType.Checkbox, "CheckBox"));
            types.Add(new ACComboBoxItem((int)CustomFieldType.DropDown, "DropDown List"));
            types.Add(new ACComboBoxItem((int)CustomFieldType.UniqueID, "UniqueID"));
            cmbType.DataSource = types;
            // ItemText and ItemValue are the ACComboBoxItem members that the shown text and
            // SelectedValue come from, which ObjectToControl and ControlToObject both depend on.
            cmbType.DisplayMember = "ItemText";
            cmbType.ValueMember = "ItemValue";
        }

        public override void UpdateLanguage()
        {
            // Overwrites the fixed English captions set in InitializeComponent with the localized
            // resource strings.
            tpGeneral.Text = Properties.Resources.General;
            lblRefNo.Text = Properties.Resources.RefNo;
            lblName.Text = Properties.Resources.Name;
            lblType.Text = Properties.Resources.Type;
            lblValue.Text = Properties.Resources.Value;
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
        /// Each text box's TextChanged and the combo box's SelectedIndexChanged are wired to
        /// ObjectChanged. Reference number, name and type are set Required, while the multiline
        /// value box is not.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.cmbType = new TelreTia.Common.UIControls.ACComboBox();
            this.txtValue = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.lblValue = new System.Windows.Forms.Label();
            this.tab.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab
            // 
            this.tab.Controls.Add(this.tpGeneral);
            this.tab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab.Location = new System.Drawing.Point(0, 0);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(385, 180);
            this.tab.TabIndex = 0;
            this.tab.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.lblType);
            this.tpGeneral.Controls.Add(this.cmbType);
            this.tpGeneral.Controls.Add(this.lblValue);
            this.tpGeneral.Controls.Add(this.txtValue);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(377, 154);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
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
            this.txtRefNo.Location = new System.Drawing.Point(87, 6);
            this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Required = true;
            this.txtRefNo.Size = new System.Drawing.Size(124, 20);
            this.txtRefNo.TabIndex = 1;
            this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 32);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 41;
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.Location = new System.Drawing.Point(87, 29);
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(274, 20);
            this.txtName.TabIndex = 2;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(6, 55);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(31, 13);
            this.lblType.TabIndex = 42;
            this.lblType.Text = "Type";
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.Location = new System.Drawing.Point(87, 52);
            this.cmbType.Name = "cmbType";
            this.cmbType.Required = true;
            this.cmbType.Size = new System.Drawing.Size(174, 21);
            this.cmbType.TabIndex = 3;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Location = new System.Drawing.Point(6, 79);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(34, 13);
            this.lblValue.TabIndex = 43;
            this.lblValue.Text = "Value";
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(87, 76);
            this.txtValue.Multiline = true;
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(274, 70);
            this.txtValue.TabIndex = 4;
            this.txtValue.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // CustomFieldEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tab);
            this.Name = "CustomFieldEditorControl";
            this.Size = new System.Drawing.Size(385, 180);
            this.tab.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }

    #endregion // of CustomField
}
