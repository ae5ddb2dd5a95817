namespace TelreTia.Common.Editors.Picker
{
    partial class PickerEditorControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.txtPostOffice = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPostOffice = new System.Windows.Forms.Label();
            this.txtPostCode = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPostCode = new System.Windows.Forms.Label();
            this.txtAddress2 = new TelreTia.Common.UIControls.InputTextBox();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.cmbClientGroup = new TelreTia.Common.UIControls.ACComboBox();
            this.lblGroup = new System.Windows.Forms.Label();
            this.txtEmail = new TelreTia.Common.UIControls.InputTextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtPhone = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPhone = new System.Windows.Forms.Label();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.chkDisabledForThisSeason = new System.Windows.Forms.CheckBox();
            this.txtPassport = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPassport = new System.Windows.Forms.Label();
            this.txtAddress = new TelreTia.Common.UIControls.InputTextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtCountry = new TelreTia.Common.UIControls.InputTextBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.txtBarcode = new TelreTia.Common.UIControls.InputTextBox();
            this.lblBarcode = new System.Windows.Forms.Label();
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
            this.tab.Size = new System.Drawing.Size(497, 345);
            this.tab.TabIndex = 0;
            this.tab.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.txtPostOffice);
            this.tpGeneral.Controls.Add(this.lblPostOffice);
            this.tpGeneral.Controls.Add(this.txtPostCode);
            this.tpGeneral.Controls.Add(this.lblPostCode);
            this.tpGeneral.Controls.Add(this.txtAddress2);
            this.tpGeneral.Controls.Add(this.lblAddress2);
            this.tpGeneral.Controls.Add(this.cmbClientGroup);
            this.tpGeneral.Controls.Add(this.lblGroup);
            this.tpGeneral.Controls.Add(this.txtEmail);
            this.tpGeneral.Controls.Add(this.lblEmail);
            this.tpGeneral.Controls.Add(this.txtPhone);
            this.tpGeneral.Controls.Add(this.lblPhone);
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Controls.Add(this.chkDisabledForThisSeason);
            this.tpGeneral.Controls.Add(this.txtPassport);
            this.tpGeneral.Controls.Add(this.lblPassport);
            this.tpGeneral.Controls.Add(this.txtAddress);
            this.tpGeneral.Controls.Add(this.lblAddress);
            this.tpGeneral.Controls.Add(this.txtCountry);
            this.tpGeneral.Controls.Add(this.lblCountry);
            this.tpGeneral.Controls.Add(this.txtBarcode);
            this.tpGeneral.Controls.Add(this.lblBarcode);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(489, 319);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // txtPostOffice
            // 
            this.txtPostOffice.BackColor = System.Drawing.SystemColors.Window;
            this.txtPostOffice.DisplayMask = null;
            this.txtPostOffice.ErrorIconOnLeft = false;
            this.txtPostOffice.Location = new System.Drawing.Point(280, 144);
            this.txtPostOffice.MaskColor = System.Drawing.Color.Yellow;
            this.txtPostOffice.Masked = TelreTia.Common.UIControls.Mask.Simple;
            this.txtPostOffice.MaskedDecimalDigits = 0;
            this.txtPostOffice.MaxLength = 30;
            this.txtPostOffice.Name = "txtPostOffice";
            this.txtPostOffice.Required = false;
            this.txtPostOffice.Size = new System.Drawing.Size(179, 20);
            this.txtPostOffice.TabIndex = 10;
            this.txtPostOffice.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblPostOffice
            // 
            this.lblPostOffice.AutoSize = true;
            this.lblPostOffice.Location = new System.Drawing.Point(217, 147);
            this.lblPostOffice.Name = "lblPostOffice";
            this.lblPostOffice.Size = new System.Drawing.Size(57, 13);
            this.lblPostOffice.TabIndex = 81;
            this.lblPostOffice.Text = "Post office";
            // 
            // txtPostCode
            // 
            this.txtPostCode.BackColor = System.Drawing.SystemColors.Window;
            this.txtPostCode.DisplayMask = null;
            this.txtPostCode.ErrorIconOnLeft = false;
            this.txtPostCode.Location = new System.Drawing.Point(62, 144);
            this.txtPostCode.MaskColor = System.Drawing.Color.Yellow;
            this.txtPostCode.Masked = TelreTia.Common.UIControls.Mask.Simple;
            this.txtPostCode.MaskedDecimalDigits = 0;
            this.txtPostCode.MaxLength = 30;
            this.txtPostCode.Name = "txtPostCode";
            this.txtPostCode.Required = false;
            this.txtPostCode.Size = new System.Drawing.Size(149, 20);
            this.txtPostCode.TabIndex = 9;
            this.txtPostCode.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblPostCode
            // 
            this.lblPostCode.AutoSize = true;
            this.lblPostCode.Location = new System.Drawing.Point(5, 147);
            this.lblPostCode.Name = "lblPostCode";
            this.lblPostCode.Size = new System.Drawing.Size(53, 13);
            this.lblPostCode.TabIndex = 79;
            this.lblPostCode.Text = "PostCode";
            // 
            // txtAddress2
            // 
            this.txtAddress2.BackColor = System.Drawing.SystemColors.Window;
            this.txtAddress2.DisplayMask = null;
            this.txtAddress2.ErrorIconOnLeft = false;
            this.txtAddress2.Location = new System.Drawing.Point(62, 114);
            this.txtAddress2.MaskColor = System.Drawing.Color.Yellow;
            this.txtAddress2.Masked = TelreTia.Common.UIControls.Mask.Simple;
            this.txtAddress2.MaskedDecimalDigits = 0;
            this.txtAddress2.MaxLength = 30;
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Required = false;
            this.txtAddress2.Size = new System.Drawing.Size(397, 20);
            this.txtAddress2.TabIndex = 8;
            this.txtAddress2.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblAddress2
            // 
            this.lblAddress2.AutoSize = true;
            this.lblAddress2.Location = new System.Drawing.Point(6, 117);
            this.lblAddress2.Name = "lblAddress2";
            this.lblAddress2.Size = new System.Drawing.Size(54, 13);
            this.lblAddress2.TabIndex = 77;
            this.lblAddress2.Text = "Address 1";
            // 
            // cmbClientGroup
            // 
            this.cmbClientGroup.AutoComplete = true;
            this.cmbClientGroup.BackColor = System.Drawing.Color.LightPink;
            this.cmbClientGroup.DisplayMember = "ItemText";
            this.cmbClientGroup.FormattingEnabled = true;
            this.cmbClientGroup.Location = new System.Drawing.Point(62, 57);
            this.cmbClientGroup.MaskColor = System.Drawing.Color.Yellow;
            this.cmbClientGroup.Name = "cmbClientGroup";
            this.cmbClientGroup.Required = true;
            this.cmbClientGroup.Size = new System.Drawing.Size(397, 21);
            this.cmbClientGroup.TabIndex = 6;
            this.cmbClientGroup.ValueMember = "ItemValue";
            this.cmbClientGroup.SelectedValueChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new System.Drawing.Point(6, 60);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(36, 13);
            this.lblGroup.TabIndex = 76;
            this.lblGroup.Text = "Group";
            // 
            // txtEmail
            // 
            this.txtEmail.BackColor = System.Drawing.SystemColors.Window;
            this.txtEmail.DisplayMask = null;
            this.txtEmail.ErrorIconOnLeft = false;
            this.txtEmail.Location = new System.Drawing.Point(280, 170);
            this.txtEmail.MaskColor = System.Drawing.Color.Yellow;
            this.txtEmail.Masked = TelreTia.Common.UIControls.Mask.Simple;
            this.txtEmail.MaskedDecimalDigits = 0;
            this.txtEmail.MaxLength = 30;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Required = false;
            this.txtEmail.Size = new System.Drawing.Size(179, 20);
            this.txtEmail.TabIndex = 12;
            this.txtEmail.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtEmail.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(217, 173);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(32, 13);
            this.lblEmail.TabIndex = 75;
            this.lblEmail.Text = "Email";
            // 
            // txtPhone
            // 
            this.txtPhone.BackColor = System.Drawing.SystemColors.Window;
            this.txtPhone.DisplayMask = null;
            this.txtPhone.ErrorIconOnLeft = false;
            this.txtPhone.Location = new System.Drawing.Point(62, 170);
            this.txtPhone.MaskColor = System.Drawing.Color.Yellow;
            this.txtPhone.Masked = TelreTia.Common.UIControls.Mask.IntegerPositive;
            this.txtPhone.MaskedDecimalDigits = 0;
            this.txtPhone.MaxLength = 20;
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Required = false;
            this.txtPhone.Size = new System.Drawing.Size(149, 20);
            this.txtPhone.TabIndex = 11;
            this.txtPhone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPhone.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.Location = new System.Drawing.Point(5, 173);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(38, 13);
            this.lblPhone.TabIndex = 73;
            this.lblPhone.Text = "Phone";
            // 
            // txtRemarks
            // 
            this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(62, 222);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.Simple;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new System.Drawing.Size(397, 51);
            this.txtRemarks.TabIndex = 15;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkDisabledForThisSeason
            // 
            this.chkDisabledForThisSeason.AutoSize = true;
            this.chkDisabledForThisSeason.Location = new System.Drawing.Point(62, 279);
            this.chkDisabledForThisSeason.Name = "chkDisabledForThisSeason";
            this.chkDisabledForThisSeason.Size = new System.Drawing.Size(138, 17);
            this.chkDisabledForThisSeason.TabIndex = 16;
            this.chkDisabledForThisSeason.TabStop = false;
            this.chkDisabledForThisSeason.Text = "Disabled for this season";
            this.chkDisabledForThisSeason.UseVisualStyleBackColor = true;
            this.chkDisabledForThisSeason.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtPassport
            // 
            this.txtPassport.BackColor = System.Drawing.SystemColors.Window;
            this.txtPassport.DisplayMask = null;
            this.txtPassport.ErrorIconOnLeft = false;
            this.txtPassport.Location = new System.Drawing.Point(280, 195);
            this.txtPassport.MaskColor = System.Drawing.Color.Yellow;
            this.txtPassport.Masked = TelreTia.Common.UIControls.Mask.IntegerPositive;
            this.txtPassport.MaskedDecimalDigits = 0;
            this.txtPassport.MaxLength = 50;
            this.txtPassport.Name = "txtPassport";
            this.txtPassport.Required = false;
            this.txtPassport.Size = new System.Drawing.Size(179, 20);
            this.txtPassport.TabIndex = 14;
            this.txtPassport.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPassport.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblPassport
            // 
            this.lblPassport.AutoSize = true;
            this.lblPassport.Location = new System.Drawing.Point(217, 199);
            this.lblPassport.Name = "lblPassport";
            this.lblPassport.Size = new System.Drawing.Size(48, 13);
            this.lblPassport.TabIndex = 10;
            this.lblPassport.Text = "Passport";
            // 
            // txtAddress
            // 
            this.txtAddress.BackColor = System.Drawing.SystemColors.Window;
            this.txtAddress.DisplayMask = null;
            this.txtAddress.ErrorIconOnLeft = false;
            this.txtAddress.Location = new System.Drawing.Point(62, 85);
            this.txtAddress.MaskColor = System.Drawing.Color.Yellow;
            this.txtAddress.Masked = TelreTia.Common.UIControls.Mask.Simple;
            this.txtAddress.MaskedDecimalDigits = 0;
            this.txtAddress.MaxLength = 30;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Required = false;
            this.txtAddress.Size = new System.Drawing.Size(397, 20);
            this.txtAddress.TabIndex = 7;
            this.txtAddress.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(5, 88);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(45, 13);
            this.lblAddress.TabIndex = 6;
            this.lblAddress.Text = "Address";
            // 
            // txtCountry
            // 
            this.txtCountry.BackColor = System.Drawing.SystemColors.Window;
            this.txtCountry.DisplayMask = null;
            this.txtCountry.ErrorIconOnLeft = false;
            this.txtCountry.Location = new System.Drawing.Point(62, 196);
            this.txtCountry.MaskColor = System.Drawing.Color.Yellow;
            this.txtCountry.Masked = TelreTia.Common.UIControls.Mask.Simple;
            this.txtCountry.MaskedDecimalDigits = 0;
            this.txtCountry.MaxLength = 250;
            this.txtCountry.Name = "txtCountry";
            this.txtCountry.Required = false;
            this.txtCountry.Size = new System.Drawing.Size(149, 20);
            this.txtCountry.TabIndex = 13;
            this.txtCountry.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblCountry
            // 
            this.lblCountry.AutoSize = true;
            this.lblCountry.Location = new System.Drawing.Point(6, 199);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(43, 13);
            this.lblCountry.TabIndex = 8;
            this.lblCountry.Text = "Country";
            // 
            // txtBarcode
            // 
            this.txtBarcode.BackColor = System.Drawing.SystemColors.Window;
            this.txtBarcode.DisplayMask = null;
            this.txtBarcode.ErrorIconOnLeft = false;
            this.txtBarcode.Location = new System.Drawing.Point(310, 6);
            this.txtBarcode.MaskColor = System.Drawing.Color.Yellow;
            this.txtBarcode.Masked = TelreTia.Common.UIControls.Mask.IntegerPositive;
            this.txtBarcode.MaskedDecimalDigits = 0;
            this.txtBarcode.MaxLength = 10;
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Required = false;
            this.txtBarcode.Size = new System.Drawing.Size(149, 20);
            this.txtBarcode.TabIndex = 3;
            this.txtBarcode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBarcode.Visible = false;
            this.txtBarcode.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblBarcode
            // 
            this.lblBarcode.AutoSize = true;
            this.lblBarcode.Location = new System.Drawing.Point(257, 9);
            this.lblBarcode.Name = "lblBarcode";
            this.lblBarcode.Size = new System.Drawing.Size(47, 13);
            this.lblBarcode.TabIndex = 2;
            this.lblBarcode.Text = "Barcode";
            this.lblBarcode.Visible = false;
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new System.Drawing.Point(62, 31);
            this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = TelreTia.Common.UIControls.Mask.Simple;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(397, 20);
            this.txtName.TabIndex = 5;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtRefNo
            // 
            this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
            this.txtRefNo.DisplayMask = null;
            this.txtRefNo.ErrorIconOnLeft = false;
            this.txtRefNo.Location = new System.Drawing.Point(62, 6);
            this.txtRefNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.IntegerPositive;
            this.txtRefNo.MaskedDecimalDigits = 0;
            this.txtRefNo.MaxLength = 10;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Required = true;
            this.txtRefNo.Size = new System.Drawing.Size(149, 20);
            this.txtRefNo.TabIndex = 1;
            this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(5, 248);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 13);
            this.lblRemarks.TabIndex = 12;
            this.lblRemarks.Text = "Remarks";
            // 
            // lblRefNo
            // 
            this.lblRefNo.AutoSize = true;
            this.lblRefNo.Location = new System.Drawing.Point(6, 9);
            this.lblRefNo.Name = "lblRefNo";
            this.lblRefNo.Size = new System.Drawing.Size(44, 13);
            this.lblRefNo.TabIndex = 0;
            this.lblRefNo.Text = "Ref No.";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 34);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 4;
            this.lblName.Text = "Name";
            // 
            // PickerEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tab);
            this.Name = "PickerEditorControl";
            this.Size = new System.Drawing.Size(497, 345);
            this.tab.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tab;
        private System.Windows.Forms.TabPage tpGeneral;
        private UIControls.InputTextBox txtName;
        private UIControls.InputTextBox txtRefNo;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.Label lblRefNo;
        private System.Windows.Forms.Label lblName;
        private UIControls.InputTextBox txtAddress;
        private System.Windows.Forms.Label lblAddress;
        private UIControls.InputTextBox txtCountry;
        private System.Windows.Forms.Label lblCountry;
        private UIControls.InputTextBox txtBarcode;
        private System.Windows.Forms.Label lblBarcode;
        private UIControls.InputTextBox txtPassport;
        private System.Windows.Forms.Label lblPassport;
        private System.Windows.Forms.CheckBox chkDisabledForThisSeason;
        private UIControls.InputTextBox txtRemarks;
        private UIControls.InputTextBox txtEmail;
        private System.Windows.Forms.Label lblEmail;
        private UIControls.InputTextBox txtPhone;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.Label lblGroup;
        private UIControls.ACComboBox cmbClientGroup;
        private UIControls.InputTextBox txtAddress2;
        private System.Windows.Forms.Label lblAddress2;
        private System.Windows.Forms.Label lblPostCode;
        private UIControls.InputTextBox txtPostOffice;
        private System.Windows.Forms.Label lblPostOffice;
        private UIControls.InputTextBox txtPostCode;
    }
}
