
namespace TelreTia.Common.Editors.Picker
{
    partial class PaymentEditorControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.cmbMinutes = new TelreTia.Common.UIControls.ACComboBox();
            this.cmbHour = new TelreTia.Common.UIControls.ACComboBox();
            this.pickerQuickSelectorControl = new QuickSelectorControl();
            this.lblValue = new System.Windows.Forms.Label();
            this.txtValue = new TelreTia.Common.UIControls.InputTextBox();
            this.lblColon = new System.Windows.Forms.Label();
            this.dtpDateTime = new System.Windows.Forms.DateTimePicker();
            this.lblPaymentDateTime = new System.Windows.Forms.Label();
            this.chkDisabledForThisSeason = new System.Windows.Forms.CheckBox();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.lblClientRefNo = new System.Windows.Forms.Label();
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
            this.tab.Size = new System.Drawing.Size(321, 211);
            this.tab.TabIndex = 1;
            this.tab.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.cmbMinutes);
            this.tpGeneral.Controls.Add(this.cmbHour);
            this.tpGeneral.Controls.Add(this.pickerQuickSelectorControl);
            this.tpGeneral.Controls.Add(this.lblValue);
            this.tpGeneral.Controls.Add(this.txtValue);
            this.tpGeneral.Controls.Add(this.lblColon);
            this.tpGeneral.Controls.Add(this.dtpDateTime);
            this.tpGeneral.Controls.Add(this.lblPaymentDateTime);
            this.tpGeneral.Controls.Add(this.chkDisabledForThisSeason);
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.lblClientRefNo);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(313, 185);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // cmbMinutes
            // 
            this.cmbMinutes.AutoComplete = true;
            this.cmbMinutes.BackColor = System.Drawing.Color.LightPink;
            this.cmbMinutes.DisplayMember = "ItemText";
            this.cmbMinutes.FormattingEnabled = true;
            this.cmbMinutes.Location = new System.Drawing.Point(250, 28);
            this.cmbMinutes.MaskColor = System.Drawing.Color.Yellow;
            this.cmbMinutes.Name = "cmbMinutes";
            this.cmbMinutes.Required = true;
            this.cmbMinutes.Size = new System.Drawing.Size(45, 21);
            this.cmbMinutes.TabIndex = 5;
            this.cmbMinutes.ValueMember = "ItemValue";
            this.cmbMinutes.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // cmbHour
            // 
            this.cmbHour.AutoComplete = true;
            this.cmbHour.BackColor = System.Drawing.Color.LightPink;
            this.cmbHour.DisplayMember = "ItemText";
            this.cmbHour.FormattingEnabled = true;
            this.cmbHour.Location = new System.Drawing.Point(191, 28);
            this.cmbHour.MaskColor = System.Drawing.Color.Yellow;
            this.cmbHour.Name = "cmbHour";
            this.cmbHour.Required = true;
            this.cmbHour.Size = new System.Drawing.Size(45, 21);
            this.cmbHour.TabIndex = 4;
            this.cmbHour.ValueMember = "ItemValue";
            this.cmbHour.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // pickerQuickSelectorControl
            // 
            this.pickerQuickSelectorControl.AutoShowSelector = true;
            this.pickerQuickSelectorControl.BackColor = System.Drawing.Color.LightPink;
            this.pickerQuickSelectorControl.Criteria = "";
            this.pickerQuickSelectorControl.DisplayMask = null;
            this.pickerQuickSelectorControl.ErrorIconOnLeft = false;
            this.pickerQuickSelectorControl.Location = new System.Drawing.Point(83, 6);
            this.pickerQuickSelectorControl.MaskColor = System.Drawing.Color.Yellow;
            this.pickerQuickSelectorControl.Masked = TelreTia.Common.UIControls.Mask.None;
            this.pickerQuickSelectorControl.MaskedDecimalDigits = 0;
            this.pickerQuickSelectorControl.MaxLength = 100;
            this.pickerQuickSelectorControl.Name = "pickerQuickSelectorControl";
            this.pickerQuickSelectorControl.ObjectType = TelreTia.Common.Editors.Editors.Clients;
            this.pickerQuickSelectorControl.ParentObject = null;
            this.pickerQuickSelectorControl.QuickFilterColumns = "RefNo:int,Name:string";
            this.pickerQuickSelectorControl.Required = true;
            this.pickerQuickSelectorControl.SelectedObject = null;
            this.pickerQuickSelectorControl.SelectedObjects = null;
            this.pickerQuickSelectorControl.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.pickerQuickSelectorControl.ShowOnlyRefNo = false;
            this.pickerQuickSelectorControl.Size = new System.Drawing.Size(212, 20);
            this.pickerQuickSelectorControl.TabIndex = 1;
            this.pickerQuickSelectorControl.TextColumn = "Name";
            this.pickerQuickSelectorControl.SelectedObjectChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Location = new System.Drawing.Point(6, 55);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(34, 13);
            this.lblValue.TabIndex = 6;
            this.lblValue.Text = "Value";
            // 
            // txtValue
            // 
            this.txtValue.BackColor = System.Drawing.Color.LightPink;
            this.txtValue.DisplayMask = null;
            this.txtValue.ErrorIconOnLeft = false;
            this.txtValue.Location = new System.Drawing.Point(83, 52);
            this.txtValue.MaskColor = System.Drawing.Color.Yellow;
            this.txtValue.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtValue.MaskedDecimalDigits = 2;
            this.txtValue.MaxLength = 12;
            this.txtValue.Name = "txtValue";
            this.txtValue.Required = true;
            this.txtValue.Size = new System.Drawing.Size(212, 20);
            this.txtValue.TabIndex = 7;
            this.txtValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValue.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblColon
            // 
            this.lblColon.AutoSize = true;
            this.lblColon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblColon.Location = new System.Drawing.Point(237, 32);
            this.lblColon.Name = "lblColon";
            this.lblColon.Size = new System.Drawing.Size(11, 13);
            this.lblColon.TabIndex = 6;
            this.lblColon.Text = ":";
            // 
            // dtpDateTime
            // 
            this.dtpDateTime.Checked = false;
            this.dtpDateTime.CustomFormat = "dd/MM/yyyy";
            this.dtpDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateTime.Location = new System.Drawing.Point(83, 29);
            this.dtpDateTime.Name = "dtpDateTime";
            this.dtpDateTime.Size = new System.Drawing.Size(97, 20);
            this.dtpDateTime.TabIndex = 3;
            this.dtpDateTime.ValueChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblPaymentDateTime
            // 
            this.lblPaymentDateTime.AutoSize = true;
            this.lblPaymentDateTime.Location = new System.Drawing.Point(6, 33);
            this.lblPaymentDateTime.Name = "lblPaymentDateTime";
            this.lblPaymentDateTime.Size = new System.Drawing.Size(70, 13);
            this.lblPaymentDateTime.TabIndex = 2;
            this.lblPaymentDateTime.Text = "Payment time";
            // 
            // chkDisabledForThisSeason
            // 
            this.chkDisabledForThisSeason.AutoSize = true;
            this.chkDisabledForThisSeason.Location = new System.Drawing.Point(83, 76);
            this.chkDisabledForThisSeason.Name = "chkDisabledForThisSeason";
            this.chkDisabledForThisSeason.Size = new System.Drawing.Size(127, 17);
            this.chkDisabledForThisSeason.TabIndex = 8;
            this.chkDisabledForThisSeason.Text = "Client is checking out";
            this.chkDisabledForThisSeason.UseVisualStyleBackColor = true;
            this.chkDisabledForThisSeason.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtRemarks
            // 
            this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(83, 94);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.MaxLength = 250;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new System.Drawing.Size(212, 84);
            this.txtRemarks.TabIndex = 10;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(6, 97);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 13);
            this.lblRemarks.TabIndex = 9;
            this.lblRemarks.Text = "Remarks";
            // 
            // lblClientRefNo
            // 
            this.lblClientRefNo.AutoSize = true;
            this.lblClientRefNo.Location = new System.Drawing.Point(6, 9);
            this.lblClientRefNo.Name = "lblClientRefNo";
            this.lblClientRefNo.Size = new System.Drawing.Size(66, 13);
            this.lblClientRefNo.TabIndex = 0;
            this.lblClientRefNo.Text = "Client ref no.";
            // 
            // PaymentEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tab);
            this.Name = "PaymentEditorControl";
            this.Size = new System.Drawing.Size(321, 211);
            this.tab.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tab;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.CheckBox chkDisabledForThisSeason;
        private TelreTia.Common.UIControls.InputTextBox txtRemarks;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.Label lblClientRefNo;
        private System.Windows.Forms.Label lblColon;
        private System.Windows.Forms.DateTimePicker dtpDateTime;
        private System.Windows.Forms.Label lblPaymentDateTime;
        private TelreTia.Common.UIControls.InputTextBox txtValue;
        private System.Windows.Forms.Label lblValue;
        private QuickSelectorControl pickerQuickSelectorControl;
        private TelreTia.Common.UIControls.ACComboBox cmbHour;
        private TelreTia.Common.UIControls.ACComboBox cmbMinutes;
    }
}
