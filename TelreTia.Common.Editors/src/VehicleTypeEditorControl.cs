/*
 * A WinForms editor panel that binds a VehicleType's RefNo, Name and Remarks to three text boxes
 * on one tab. ObjectToControl copies the object into the boxes. Each box's TextChanged runs
 * ObjectChanged, which, while IsLoaded is true, copies all three values back through
 * ControlToObject and marks the parent form's caption as modified.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    public class VehicleTypeEditorControl : EditorControl
	{
        private VehicleType m_VehicleType;
		private System.Windows.Forms.TabControl tab;
		private System.Windows.Forms.TabPage tpGeneral;
		private UIControls.InputTextBox txtRemarks;
		private UIControls.InputTextBox txtName;
		private UIControls.InputTextBox txtRefNo;
		private System.Windows.Forms.Label lblRemarks;
		private System.Windows.Forms.Label lblRefNo;
		private System.Windows.Forms.Label lblName;
        private System.ComponentModel.IContainer components = null;

        public VehicleTypeEditorControl(object vehicleType) : base(vehicleType)
        {            
			InitializeComponent();
            // The cast throws if the argument is not a VehicleType. InitializeComponent has
            // already wired the TextChanged handlers before this field is set.
            m_VehicleType = (VehicleType)vehicleType;
            IsLoaded = true;
        }

      	/// <summary>
      	/// The company argument is not used; only the single-argument constructor's work applies.
      	/// </summary>
      	public VehicleTypeEditorControl(object vehicleType, object company) : this(vehicleType)
        {
            IsLoaded = true;
        }

        public override void ObjectToControl()
        {
            txtRefNo.Text = m_VehicleType.RefNo.ToString();
            txtName.Text = m_VehicleType.Name;
            txtRemarks.Text = m_VehicleType.Remarks;
        }
        
        public override void ControlToObject()
        {
            // Empty text maps to 0. Other text goes to int.Parse, so "42" gives 42 and "12a"
            // throws FormatException.
            m_VehicleType.RefNo = txtRefNo.Text.Length == 0 ? 0 : int.Parse(txtRefNo.Text);
            m_VehicleType.Name = txtName.Text;
            m_VehicleType.Remarks = txtRemarks.Text;
        }
        
        private void ObjectChanged(object sender, EventArgs e)
        {
            if (IsLoaded)
            {
                ControlToObject();
                // TrimEnd removes any trailing asterisks before one is appended, so repeated edits
                // keep "Vehicle" as "Vehicle*".
                ParentForm.Text = ParentForm.Text.TrimEnd(new char[] {'*'}) + "*";
            }
        }
       
        public override void UpdateLanguage()
        {
            tpGeneral.Text = Properties.Resources.General;
            lblRefNo.Text = Properties.Resources.RefNo;
            lblName.Text = Properties.Resources.Name;          
            lblRemarks.Text = Properties.Resources.Remarks;            
        }      
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tab = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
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
            this.tab.Size = new System.Drawing.Size(385, 173);
            this.tab.TabIndex = 2;
            this.tab.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(377, 147);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // txtRemarks
            // 
            this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(87, 52);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new System.Drawing.Size(274, 84);
            this.txtRemarks.TabIndex = 66;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new System.Drawing.Point(87, 29);
            this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(274, 20);
            this.txtName.TabIndex = 61;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtRefNo
            // 
            this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
            this.txtRefNo.DisplayMask = null;
            this.txtRefNo.ErrorIconOnLeft = false;
            this.txtRefNo.Location = new System.Drawing.Point(87, 6);
            this.txtRefNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.Integer;
            this.txtRefNo.MaskedDecimalDigits = 0;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Required = true;
            this.txtRefNo.Size = new System.Drawing.Size(124, 20);
            this.txtRefNo.TabIndex = 59;
            this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(6, 55);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 13);
            this.lblRemarks.TabIndex = 69;
            this.lblRemarks.Text = "Remarks";
            // 
            // lblRefNo
            // 
            this.lblRefNo.AutoSize = true;
            this.lblRefNo.Location = new System.Drawing.Point(6, 9);
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Size = new System.Drawing.Size(44, 13);
            this.lblRefNo.TabIndex = 68;
            this.lblRefNo.Text = "Ref No.";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 32);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 67;
            this.lblName.Text = "Name";
            // 
            // VehicleTypeEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tab);
            this.Name = "VehicleTypeEditorControl";
            this.Size = new System.Drawing.Size(385, 173);
            this.tab.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);

        }
	}
}
