namespace TelreTia.Common.Editors
{
    partial class PickerOrderLinesFilter
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.chkShowOnlyDuplicated = new System.Windows.Forms.CheckBox();
            this.btnAdvanced = new System.Windows.Forms.Button();
            this.cmbMinutes = new TelreTia.Common.UIControls.ACComboBox();
            this.cmbHour = new TelreTia.Common.UIControls.ACComboBox();
            this.txtValue = new TelreTia.Common.UIControls.InputTextBox();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.SuspendLayout();
            // 
            // chkShowDeleted
            // 
            this.chkShowDeleted.TabIndex = 0;
            // 
            // chkShowOnlyDuplicated
            // 
            this.chkShowOnlyDuplicated.AutoSize = true;
            this.chkShowOnlyDuplicated.Location = new System.Drawing.Point(3, 22);
            this.chkShowOnlyDuplicated.Name = "chkShowOnlyDuplicated";
            this.chkShowOnlyDuplicated.Size = new System.Drawing.Size(125, 17);
            this.chkShowOnlyDuplicated.TabIndex = 1;
            this.chkShowOnlyDuplicated.Text = "show only duplicated";
            this.chkShowOnlyDuplicated.UseVisualStyleBackColor = true;
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnAdvanced.AutoSize = true;
            this.btnAdvanced.Location = new System.Drawing.Point(152, 16);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.Size = new System.Drawing.Size(75, 23);
            this.btnAdvanced.TabIndex = 2;
            this.btnAdvanced.Text = "advanced";
            this.btnAdvanced.UseVisualStyleBackColor = true;
            this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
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
            // 
            // txtRemarks
            // 
            this.txtRemarks.BackColor = System.Drawing.Color.LightPink;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(83, 94);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.MaxLength = 250;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = true;
            this.txtRemarks.Size = new System.Drawing.Size(212, 84);
            this.txtRemarks.TabIndex = 10;
            // 
            // PickerOrderLinesFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.chkShowOnlyDuplicated);
            this.Controls.Add(this.btnAdvanced);
            this.Name = "PickerOrderLinesFilter";
            this.Size = new System.Drawing.Size(227, 53);
            this.Controls.SetChildIndex(this.btnAdvanced, 0);
            this.Controls.SetChildIndex(this.chkShowOnlyDuplicated, 0);
            this.Controls.SetChildIndex(this.chkShowDeleted, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TelreTia.Common.UIControls.ACComboBox cmbMinutes;
        private TelreTia.Common.UIControls.ACComboBox cmbHour;
        private QuickSelectorControl pickerQuickSelectorControl;
        private TelreTia.Common.UIControls.InputTextBox txtValue;
        private TelreTia.Common.UIControls.InputTextBox txtRemarks;
        private System.Windows.Forms.CheckBox chkShowOnlyDuplicated;
        private System.Windows.Forms.Button btnAdvanced;
    }
}
