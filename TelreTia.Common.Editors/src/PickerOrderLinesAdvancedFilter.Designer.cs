namespace TelreTia.Common.Editors
{
    partial class PickerOrderLinesAdvancedFilter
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpAdvanced = new System.Windows.Forms.TabPage();
            this.cmbInterval = new System.Windows.Forms.ComboBox();
            this.lblPicker = new System.Windows.Forms.Label();
            this.clientQuickSelector = new QuickSelectorControl();
            this.grbInterval = new System.Windows.Forms.GroupBox();
            this.dtpDateTo = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.dtpDateFrom = new System.Windows.Forms.DateTimePicker();
            this.lblDateFrom = new System.Windows.Forms.Label();
            this.lblInterval = new System.Windows.Forms.Label();
            this.fieldQuickSelector = new QuickSelectorControl();
            this.lblField = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClearFilter = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tpAdvanced.SuspendLayout();
            this.grbInterval.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 286);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(411, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpAdvanced);
            this.tabControl1.Location = new System.Drawing.Point(5, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(403, 221);
            this.tabControl1.TabIndex = 0;
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.Controls.Add(this.cmbInterval);
            this.tpAdvanced.Controls.Add(this.lblPicker);
            this.tpAdvanced.Controls.Add(this.clientQuickSelector);
            this.tpAdvanced.Controls.Add(this.grbInterval);
            this.tpAdvanced.Controls.Add(this.lblInterval);
            this.tpAdvanced.Controls.Add(this.fieldQuickSelector);
            this.tpAdvanced.Controls.Add(this.lblField);
            this.tpAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdvanced.Size = new System.Drawing.Size(395, 195);
            this.tpAdvanced.TabIndex = 0;
            this.tpAdvanced.Text = "advanced";
            this.tpAdvanced.UseVisualStyleBackColor = true;
            // 
            // cmbInterval
            // 
            this.cmbInterval.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInterval.FormattingEnabled = true;
            this.cmbInterval.Location = new System.Drawing.Point(10, 31);
            this.cmbInterval.Name = "cmbInterval";
            this.cmbInterval.Size = new System.Drawing.Size(377, 21);
            this.cmbInterval.TabIndex = 1;
            // 
            // lblPicker
            // 
            this.lblPicker.AutoSize = true;
            this.lblPicker.Location = new System.Drawing.Point(8, 141);
            this.lblPicker.Name = "lblPicker";
            this.lblPicker.Size = new System.Drawing.Size(36, 13);
            this.lblPicker.TabIndex = 3;
            this.lblPicker.Text = "picker";
            // 
            // clientQuickSelector
            // 
            this.clientQuickSelector.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.clientQuickSelector.AutoShowSelector = true;
            this.clientQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.clientQuickSelector.Criteria = "";
            this.clientQuickSelector.DisplayMask = null;
            this.clientQuickSelector.ErrorIconOnLeft = false;
            this.clientQuickSelector.Location = new System.Drawing.Point(55, 138);
            this.clientQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.clientQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.clientQuickSelector.MaskedDecimalDigits = 0;
            this.clientQuickSelector.MaxLength = 100;
            this.clientQuickSelector.Name = "clientQuickSelector";
            this.clientQuickSelector.ObjectType = Editors.Clients;
            this.clientQuickSelector.ParentObject = null;
            this.clientQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.clientQuickSelector.Required = false;
            this.clientQuickSelector.SelectedObject = null;
            this.clientQuickSelector.SelectedObjects = null;
            this.clientQuickSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.clientQuickSelector.ShowOnlyRefNo = false;
            this.clientQuickSelector.Size = new System.Drawing.Size(332, 20);
            this.clientQuickSelector.TabIndex = 4;
            this.clientQuickSelector.TextColumn = "Name";
            // 
            // grbInterval
            // 
            this.grbInterval.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grbInterval.Controls.Add(this.dtpDateTo);
            this.grbInterval.Controls.Add(this.lblTo);
            this.grbInterval.Controls.Add(this.dtpDateFrom);
            this.grbInterval.Controls.Add(this.lblDateFrom);
            this.grbInterval.Location = new System.Drawing.Point(11, 58);
            this.grbInterval.Name = "grbInterval";
            this.grbInterval.Size = new System.Drawing.Size(376, 74);
            this.grbInterval.TabIndex = 2;
            this.grbInterval.TabStop = false;
            this.grbInterval.Text = "interval";
            // 
            // dtpDateTo
            // 
            this.dtpDateTo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dtpDateTo.Checked = false;
            this.dtpDateTo.CustomFormat = "dd/MM/yyyy";
            this.dtpDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateTo.Location = new System.Drawing.Point(44, 45);
            this.dtpDateTo.Name = "dtpDateTo";
            this.dtpDateTo.Size = new System.Drawing.Size(326, 20);
            this.dtpDateTo.TabIndex = 3;
            this.dtpDateTo.ValueChanged += new System.EventHandler(this.dtpDateTo_ValueChanged);
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(7, 45);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(16, 13);
            this.lblTo.TabIndex = 2;
            this.lblTo.Text = "to";
            // 
            // dtpDateFrom
            // 
            this.dtpDateFrom.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dtpDateFrom.CustomFormat = "dd/MM/yyyy";
            this.dtpDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateFrom.Location = new System.Drawing.Point(44, 19);
            this.dtpDateFrom.Name = "dtpDateFrom";
            this.dtpDateFrom.Size = new System.Drawing.Size(326, 20);
            this.dtpDateFrom.TabIndex = 1;
            this.dtpDateFrom.ValueChanged += new System.EventHandler(this.dtpDateFrom_ValueChanged);
            // 
            // lblDateFrom
            // 
            this.lblDateFrom.AutoSize = true;
            this.lblDateFrom.Location = new System.Drawing.Point(7, 19);
            this.lblDateFrom.Name = "lblDateFrom";
            this.lblDateFrom.Size = new System.Drawing.Size(27, 13);
            this.lblDateFrom.TabIndex = 0;
            this.lblDateFrom.Text = "from";
            // 
            // lblInterval
            // 
            this.lblInterval.AutoSize = true;
            this.lblInterval.Location = new System.Drawing.Point(8, 15);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(41, 13);
            this.lblInterval.TabIndex = 0;
            this.lblInterval.Text = "interval";
            // 
            // fieldQuickSelector
            // 
            this.fieldQuickSelector.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.fieldQuickSelector.AutoShowSelector = true;
            this.fieldQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.fieldQuickSelector.Criteria = "";
            this.fieldQuickSelector.DisplayMask = null;
            this.fieldQuickSelector.ErrorIconOnLeft = false;
            this.fieldQuickSelector.Location = new System.Drawing.Point(55, 164);
            this.fieldQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.fieldQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.fieldQuickSelector.MaskedDecimalDigits = 0;
            this.fieldQuickSelector.MaxLength = 100;
            this.fieldQuickSelector.Name = "fieldQuickSelector";
            this.fieldQuickSelector.ObjectType = Editors.Departments;
            this.fieldQuickSelector.ParentObject = null;
            this.fieldQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.fieldQuickSelector.Required = false;
            this.fieldQuickSelector.SelectedObject = null;
            this.fieldQuickSelector.SelectedObjects = null;
            this.fieldQuickSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.fieldQuickSelector.ShowOnlyRefNo = false;
            this.fieldQuickSelector.Size = new System.Drawing.Size(332, 20);
            this.fieldQuickSelector.TabIndex = 6;
            this.fieldQuickSelector.TextColumn = "Name";
            // 
            // lblField
            // 
            this.lblField.AutoSize = true;
            this.lblField.Location = new System.Drawing.Point(8, 167);
            this.lblField.Name = "lblField";
            this.lblField.Size = new System.Drawing.Size(26, 13);
            this.lblField.TabIndex = 5;
            this.lblField.Text = "field";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(332, 251);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(251, 251);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClearFilter
            // 
            this.btnClearFilter.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnClearFilter.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClearFilter.Location = new System.Drawing.Point(4, 251);
            this.btnClearFilter.Name = "btnClearFilter";
            this.btnClearFilter.Size = new System.Drawing.Size(75, 23);
            this.btnClearFilter.TabIndex = 4;
            this.btnClearFilter.Text = "clear filter";
            this.btnClearFilter.UseVisualStyleBackColor = true;
            this.btnClearFilter.Click += new System.EventHandler(this.btnClearFilter_Click);
            // 
            // PickerOrderLinesAdvancedFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 308);
            this.Controls.Add(this.btnClearFilter);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PickerOrderLinesAdvancedFilter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PickerOrderLinesAdvancedFilter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PickerOrderLinesAdvancedFilter_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tpAdvanced.ResumeLayout(false);
            this.tpAdvanced.PerformLayout();
            this.grbInterval.ResumeLayout(false);
            this.grbInterval.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpAdvanced;
        private System.Windows.Forms.ComboBox cmbInterval;
        private System.Windows.Forms.Label lblPicker;
        private QuickSelectorControl clientQuickSelector;
        private System.Windows.Forms.GroupBox grbInterval;
        private System.Windows.Forms.DateTimePicker dtpDateTo;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.DateTimePicker dtpDateFrom;
        private System.Windows.Forms.Label lblDateFrom;
        private System.Windows.Forms.Label lblInterval;
        private QuickSelectorControl fieldQuickSelector;
        private System.Windows.Forms.Label lblField;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnClearFilter;
    }
}
