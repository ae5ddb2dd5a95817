namespace TelreTia.Common.Editors
{
    partial class ProductTypeEditorControl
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
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.chkFlag2 = new System.Windows.Forms.CheckBox();
            this.chkAccumulateProjectDelivered = new System.Windows.Forms.CheckBox();
            this.lblHoldDays = new System.Windows.Forms.Label();
            this.cmbPaymentType = new TelreTia.Common.UIControls.ACComboBox();
            this.txtHoldDays = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPaymentType = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.chkFlag1 = new System.Windows.Forms.CheckBox();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.lblRefNo = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.tpDelivery = new System.Windows.Forms.TabPage();
            this.txtWeighingsDone = new TelreTia.Common.UIControls.InputTextBox();
            this.lblWeighingsDone = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.lblWeighingsTrigger = new System.Windows.Forms.Label();
            this.nupWeighingsWarning = new System.Windows.Forms.NumericUpDown();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.tabControl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpDelivery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupWeighingsWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Controls.Add(this.tpDelivery);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(385, 200);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.chkFlag2);
            this.tpGeneral.Controls.Add(this.chkAccumulateProjectDelivered);
            this.tpGeneral.Controls.Add(this.lblHoldDays);
            this.tpGeneral.Controls.Add(this.cmbPaymentType);
            this.tpGeneral.Controls.Add(this.txtHoldDays);
            this.tpGeneral.Controls.Add(this.lblPaymentType);
            this.tpGeneral.Controls.Add(this.lblColor);
            this.tpGeneral.Controls.Add(this.pnlColor);
            this.tpGeneral.Controls.Add(this.chkFlag1);
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.txtRefNo);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.lblRefNo);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(377, 174);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // chkFlag2
            // 
            this.chkFlag2.AutoSize = true;
            this.chkFlag2.Location = new System.Drawing.Point(85, 153);
            this.chkFlag2.Name = "chkFlag2";
            this.chkFlag2.Size = new System.Drawing.Size(133, 17);
            this.chkFlag2.TabIndex = 77;
            this.chkFlag2.TabStop = false;
            this.chkFlag2.Text = "Restricted on terminals";
            this.chkFlag2.UseVisualStyleBackColor = true;
            this.chkFlag2.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkAccumulateProjectDelivered
            // 
            this.chkAccumulateProjectDelivered.AutoSize = true;
            this.chkAccumulateProjectDelivered.Location = new System.Drawing.Point(85, 114);
            this.chkAccumulateProjectDelivered.Name = "chkAccumulateProjectDelivered";
            this.chkAccumulateProjectDelivered.Size = new System.Drawing.Size(166, 17);
            this.chkAccumulateProjectDelivered.TabIndex = 76;
            this.chkAccumulateProjectDelivered.Text = "Accumulate Project Delivered";
            this.chkAccumulateProjectDelivered.UseVisualStyleBackColor = true;
            this.chkAccumulateProjectDelivered.Visible = false;
            this.chkAccumulateProjectDelivered.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblHoldDays
            // 
            this.lblHoldDays.AutoSize = true;
            this.lblHoldDays.Location = new System.Drawing.Point(249, 58);
            this.lblHoldDays.Name = "lblHoldDays";
            this.lblHoldDays.Size = new System.Drawing.Size(56, 13);
            this.lblHoldDays.TabIndex = 75;
            this.lblHoldDays.Text = "Hold Days";
            this.lblHoldDays.Visible = false;
            // 
            // cmbPaymentType
            // 
            this.cmbPaymentType.AutoComplete = true;
            this.cmbPaymentType.BackColor = System.Drawing.SystemColors.Window;
            this.cmbPaymentType.DisplayMember = "ItemText";
            this.cmbPaymentType.FormattingEnabled = true;
            this.cmbPaymentType.GroupMember = "";
            this.cmbPaymentType.Items.AddRange(new object[] {
            "None",
            "Cash Only",
            "Check Only",
            "Check with Hold",
            "Cash and Check",
            "Cash and Check with Hold"});
            this.cmbPaymentType.Location = new System.Drawing.Point(85, 55);
            this.cmbPaymentType.MaskColor = System.Drawing.Color.Yellow;
            this.cmbPaymentType.MaxDropDownItems = 20;
            this.cmbPaymentType.Name = "cmbPaymentType";
            this.cmbPaymentType.Required = false;
            this.cmbPaymentType.Size = new System.Drawing.Size(158, 21);
            this.cmbPaymentType.TabIndex = 2;
            this.cmbPaymentType.ValueMember = "ItemValue";
            this.cmbPaymentType.Visible = false;
            this.cmbPaymentType.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtHoldDays
            // 
            this.txtHoldDays.BackColor = System.Drawing.SystemColors.Window;
            this.txtHoldDays.DisplayMask = null;
            this.txtHoldDays.ErrorIconOnLeft = false;
            this.txtHoldDays.Location = new System.Drawing.Point(311, 55);
            this.txtHoldDays.MaskColor = System.Drawing.Color.Yellow;
            this.txtHoldDays.Masked = TelreTia.Common.UIControls.Mask.Digit;
            this.txtHoldDays.MaskedDecimalDigits = 0;
            this.txtHoldDays.Name = "txtHoldDays";
            this.txtHoldDays.Required = false;
            this.txtHoldDays.Size = new System.Drawing.Size(48, 20);
            this.txtHoldDays.TabIndex = 3;
            this.txtHoldDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtHoldDays.Visible = false;
            this.txtHoldDays.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblPaymentType
            // 
            this.lblPaymentType.AutoSize = true;
            this.lblPaymentType.Location = new System.Drawing.Point(6, 58);
            this.lblPaymentType.Name = "lblPaymentType";
            this.lblPaymentType.Size = new System.Drawing.Size(75, 13);
            this.lblPaymentType.TabIndex = 72;
            this.lblPaymentType.Text = "Payment Type";
            this.lblPaymentType.Visible = false;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(272, 9);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(31, 13);
            this.lblColor.TabIndex = 71;
            this.lblColor.Text = "Color";
            // 
            // pnlColor
            // 
            this.pnlColor.BackColor = System.Drawing.Color.White;
            this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlColor.Location = new System.Drawing.Point(332, 6);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(27, 20);
            this.pnlColor.TabIndex = 60;
            this.pnlColor.BackColorChanged += new System.EventHandler(this.ObjectChanged);
            this.pnlColor.Click += new System.EventHandler(this.pnlColor_Click);
            // 
            // chkFlag1
            // 
            this.chkFlag1.AutoSize = true;
            this.chkFlag1.Location = new System.Drawing.Point(85, 133);
            this.chkFlag1.Name = "chkFlag1";
            this.chkFlag1.Size = new System.Drawing.Size(162, 17);
            this.chkFlag1.TabIndex = 62;
            this.chkFlag1.TabStop = false;
            this.chkFlag1.Text = "Restricted on mobile devices";
            this.chkFlag1.UseVisualStyleBackColor = true;
            this.chkFlag1.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtRemarks
            // 
            this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(85, 55);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new System.Drawing.Size(274, 76);
            this.txtRemarks.TabIndex = 4;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new System.Drawing.Point(85, 29);
            this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(274, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtRefNo
            // 
            this.txtRefNo.BackColor = System.Drawing.Color.LightPink;
            this.txtRefNo.DisplayMask = null;
            this.txtRefNo.ErrorIconOnLeft = false;
            this.txtRefNo.Location = new System.Drawing.Point(85, 6);
            this.txtRefNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.Digit;
            this.txtRefNo.MaskedDecimalDigits = 0;
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Required = true;
            this.txtRefNo.Size = new System.Drawing.Size(124, 20);
            this.txtRefNo.TabIndex = 0;
            this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(6, 58);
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
            // tpDelivery
            // 
            this.tpDelivery.Controls.Add(this.txtWeighingsDone);
            this.tpDelivery.Controls.Add(this.lblWeighingsDone);
            this.tpDelivery.Controls.Add(this.btnReset);
            this.tpDelivery.Controls.Add(this.lblWeighingsTrigger);
            this.tpDelivery.Controls.Add(this.nupWeighingsWarning);
            this.tpDelivery.Location = new System.Drawing.Point(4, 22);
            this.tpDelivery.Name = "tpDelivery";
            this.tpDelivery.Padding = new System.Windows.Forms.Padding(3);
            this.tpDelivery.Size = new System.Drawing.Size(377, 174);
            this.tpDelivery.TabIndex = 1;
            this.tpDelivery.Text = "Delivery";
            this.tpDelivery.UseVisualStyleBackColor = true;
            // 
            // txtWeighingsDone
            // 
            this.txtWeighingsDone.BackColor = System.Drawing.SystemColors.Window;
            this.txtWeighingsDone.DisplayMask = null;
            this.txtWeighingsDone.ErrorIconOnLeft = false;
            this.txtWeighingsDone.Location = new System.Drawing.Point(210, 40);
            this.txtWeighingsDone.MaskColor = System.Drawing.Color.Yellow;
            this.txtWeighingsDone.Masked = TelreTia.Common.UIControls.Mask.Digit;
            this.txtWeighingsDone.MaskedDecimalDigits = 0;
            this.txtWeighingsDone.Name = "txtWeighingsDone";
            this.txtWeighingsDone.ReadOnly = true;
            this.txtWeighingsDone.Required = false;
            this.txtWeighingsDone.Size = new System.Drawing.Size(69, 20);
            this.txtWeighingsDone.TabIndex = 97;
            this.txtWeighingsDone.Text = "0";
            this.txtWeighingsDone.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblWeighingsDone
            // 
            this.lblWeighingsDone.AutoSize = true;
            this.lblWeighingsDone.Location = new System.Drawing.Point(15, 43);
            this.lblWeighingsDone.Name = "lblWeighingsDone";
            this.lblWeighingsDone.Size = new System.Drawing.Size(84, 13);
            this.lblWeighingsDone.TabIndex = 96;
            this.lblWeighingsDone.Text = "Weighings done";
            this.lblWeighingsDone.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(288, 38);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 94;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // lblWeighingsTrigger
            // 
            this.lblWeighingsTrigger.AutoSize = true;
            this.lblWeighingsTrigger.Location = new System.Drawing.Point(15, 16);
            this.lblWeighingsTrigger.Name = "lblWeighingsTrigger";
            this.lblWeighingsTrigger.Size = new System.Drawing.Size(119, 13);
            this.lblWeighingsTrigger.TabIndex = 95;
            this.lblWeighingsTrigger.Text = "Weighings count trigger";
            this.lblWeighingsTrigger.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // nupWeighingsWarning
            // 
            this.nupWeighingsWarning.Location = new System.Drawing.Point(210, 14);
            this.nupWeighingsWarning.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nupWeighingsWarning.Name = "nupWeighingsWarning";
            this.nupWeighingsWarning.Size = new System.Drawing.Size(69, 20);
            this.nupWeighingsWarning.TabIndex = 93;
            // 
            // ProductTypeEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tabControl);
            this.Name = "ProductTypeEditorControl";
            this.Size = new System.Drawing.Size(385, 200);
            this.tabControl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpDelivery.ResumeLayout(false);
            this.tpDelivery.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupWeighingsWarning)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.Panel pnlColor;
        private System.Windows.Forms.CheckBox chkFlag1;
        private TelreTia.Common.UIControls.InputTextBox txtRemarks;
        private TelreTia.Common.UIControls.InputTextBox txtName;
        private TelreTia.Common.UIControls.InputTextBox txtRefNo;
        private System.Windows.Forms.Label lblRemarks;
        private System.Windows.Forms.Label lblRefNo;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.ColorDialog colorDialog;
        private TelreTia.Common.UIControls.InputTextBox txtHoldDays;
        private System.Windows.Forms.Label lblPaymentType;
        private TelreTia.Common.UIControls.ACComboBox cmbPaymentType;
        private System.Windows.Forms.Label lblHoldDays;
        private System.Windows.Forms.CheckBox chkAccumulateProjectDelivered;
        private System.Windows.Forms.CheckBox chkFlag2;
        private System.Windows.Forms.TabPage tpDelivery;
        private TelreTia.Common.UIControls.InputTextBox txtWeighingsDone;
        private System.Windows.Forms.Label lblWeighingsDone;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Label lblWeighingsTrigger;
        private System.Windows.Forms.NumericUpDown nupWeighingsWarning;
    }
}
