namespace TelreTia.Common.Editors
{
    public partial class OrderAlaska : System.Windows.Forms.UserControl, TelreTia.Common.Editors.IUICustomize
    {
        private void InitializeComponentPart3()
        {
            // 
            // txtCompanyName
            // 
            txtCompanyName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtCompanyName.DisplayMask = null;
            txtCompanyName.Dock = System.Windows.Forms.DockStyle.Fill;
            txtCompanyName.ErrorIconOnLeft = false;
            txtCompanyName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtCompanyName.Location = new System.Drawing.Point(69, 28);
            txtCompanyName.MaskColor = System.Drawing.Color.Yellow;
            txtCompanyName.Masked = TelreTia.Common.UIControls.Mask.NONE;
            txtCompanyName.MaskedDecimalDigits = 0;
            txtCompanyName.MaxLength = 120;
            txtCompanyName.Name = "txtCompanyName";
            txtCompanyName.Required = true;
            txtCompanyName.Size = new System.Drawing.Size(223, 21);
            txtCompanyName.SpecialType = 0;
            txtCompanyName.TabIndex = 3;
            txtCompanyName.TextChanged += new System.EventHandler(this.txtCompanyName_TextChanged);
            txtCompanyName.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // txtComments
            // 
            txtComments.AcceptsReturn = true;
            txtComments.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtComments.AutoFocus = true;
            txtComments.BackColor = System.Drawing.SystemColors.Window;
            txtComments.DisplayMask = null;
            txtComments.ErrorIconOnLeft = false;
            txtComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtComments.Location = new System.Drawing.Point(69, 53);
            txtComments.MaskColor = System.Drawing.Color.Yellow;
            txtComments.Masked = TelreTia.Common.UIControls.Mask.NONE;
            txtComments.MaskedDecimalDigits = 0;
            txtComments.MaxLength = 2048;
            txtComments.Multiline = true;
            txtComments.Name = "txtComments";
            txtComments.Required = false;
            txtComments.Size = new System.Drawing.Size(223, 106);
            txtComments.SpecialType = 6;
            txtComments.TabIndex = 5;
            txtComments.Leave += new System.EventHandler(this.ObjectChanged);
            // 
            // lblComments
            // 
            lblComments.AutoSize = true;
            lblComments.Dock = System.Windows.Forms.DockStyle.Fill;
            lblComments.Location = new System.Drawing.Point(3, 50);
            lblComments.Name = "lblComments";
            lblComments.Size = new System.Drawing.Size(60, 113);
            lblComments.TabIndex = 4;
            lblComments.Text = "Comments";
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanel4.ColumnCount = 2;
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel4.Controls.Add(lblClass, 0, 0);
            tableLayoutPanel4.Controls.Add(txtClass, 1, 0);
            tableLayoutPanel4.Location = new System.Drawing.Point(3, 87);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 1;
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            tableLayoutPanel4.Size = new System.Drawing.Size(296, 25);
            tableLayoutPanel4.TabIndex = 1;
            // 
            // lblClass
            // 
            lblClass.AutoSize = true;
            lblClass.Dock = System.Windows.Forms.DockStyle.Fill;
            lblClass.Location = new System.Drawing.Point(3, 0);
            lblClass.Name = "lblClass";
            lblClass.Size = new System.Drawing.Size(79, 31);
            lblClass.TabIndex = 0;
            lblClass.Text = "Class";
            // 
            // txtClass
            // 
            txtClass.AutoFocus = true;
            txtClass.BackColor = System.Drawing.Color.LightPink;
            txtClass.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtClass.DisplayMask = null;
            txtClass.Dock = System.Windows.Forms.DockStyle.Fill;
            txtClass.ErrorIconOnLeft = false;
            txtClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtClass.Location = new System.Drawing.Point(88, 3);
            txtClass.MaskColor = System.Drawing.Color.Yellow;
            txtClass.Masked = TelreTia.Common.UIControls.Mask.NONE;
            txtClass.MaskedDecimalDigits = 0;
            txtClass.MaxLength = 50;
            txtClass.Name = "txtClass";
            txtClass.Required = true;
            txtClass.Size = new System.Drawing.Size(205, 21);
            txtClass.SpecialType = 0;
            txtClass.TabIndex = 1;
            txtClass.TextChanged += new System.EventHandler(this.txtClass_TextChanged);
            txtClass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtClass_KeyDown);
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanel3.ColumnCount = 4;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            tableLayoutPanel3.Controls.Add(label16, 0, 0);
            tableLayoutPanel3.Controls.Add(cmbInterstate, 1, 0);
            tableLayoutPanel3.Controls.Add(chkEmpty, 2, 0);
            tableLayoutPanel3.Controls.Add(chkNoPlate, 3, 0);
            tableLayoutPanel3.Location = new System.Drawing.Point(3, 31);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel3.Size = new System.Drawing.Size(296, 26);
            tableLayoutPanel3.TabIndex = 0;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Dock = System.Windows.Forms.DockStyle.Fill;
            label16.Location = new System.Drawing.Point(3, 0);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(52, 26);
            label16.TabIndex = 0;
            label16.Text = "Interstate";
            // 
            // cmbInterstate
            // 
            cmbInterstate.AutoComplete = true;
            cmbInterstate.BackColor = System.Drawing.SystemColors.Window;
            cmbInterstate.DisplayMember = "ItemText";
            cmbInterstate.Dock = System.Windows.Forms.DockStyle.Fill;
            cmbInterstate.FormattingEnabled = true;
            cmbInterstate.GroupMember = "";
            cmbInterstate.Items.AddRange(new object[] {
            "",
            "Domestic",
            "Foreign",
            "No"});
            cmbInterstate.Location = new System.Drawing.Point(61, 3);
            cmbInterstate.MaskColor = System.Drawing.Color.Yellow;
            cmbInterstate.MaxDropDownItems = 20;
            cmbInterstate.Name = "cmbInterstate";
            cmbInterstate.Required = false;
            cmbInterstate.Size = new System.Drawing.Size(96, 21);
            cmbInterstate.TabIndex = 1;
            cmbInterstate.ValueMember = "ItemValue";
            cmbInterstate.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbState_DrawItem);
            cmbInterstate.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
            cmbInterstate.Leave += new System.EventHandler(this.OnControlResized);
            // 
            // chkEmpty
            // 
            chkEmpty.AutoSize = true;
            chkEmpty.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkEmpty.Location = new System.Drawing.Point(163, 3);
            chkEmpty.Name = "chkEmpty";
            chkEmpty.Size = new System.Drawing.Size(55, 17);
            chkEmpty.TabIndex = 7;
            chkEmpty.Text = "Empty";
            chkEmpty.UseVisualStyleBackColor = true;
            chkEmpty.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // chkNoPlate
            // 
            chkNoPlate.AutoSize = true;
            chkNoPlate.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkNoPlate.Location = new System.Drawing.Point(225, 3);
            chkNoPlate.Name = "chkNoPlate";
            chkNoPlate.Size = new System.Drawing.Size(67, 17);
            chkNoPlate.TabIndex = 8;
            chkNoPlate.Text = "No Plate";
            chkNoPlate.UseVisualStyleBackColor = true;
            chkNoPlate.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblVehicleForm
            // 
            lblVehicleForm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            lblVehicleForm.AutoEllipsis = true;
            lblVehicleForm.BackColor = System.Drawing.Color.Azure;
            lblVehicleForm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lblVehicleForm.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.25F);
            lblVehicleForm.Location = new System.Drawing.Point(4, 4);
            lblVehicleForm.Name = "lblVehicleForm";
            lblVehicleForm.Size = new System.Drawing.Size(292, 25);
            lblVehicleForm.TabIndex = 194;
            lblVehicleForm.Text = "Vehicle Form";
            lblVehicleForm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            toolTip2.SetToolTip(lblVehicleForm, "A");
            lblVehicleForm.MouseHover += new System.EventHandler(this.lblVehicleForm_MouseHover);
            // 
            // panel3
            // 
            panel3.BackColor = System.Drawing.SystemColors.Control;
            panel3.Controls.Add(tableLayoutPanel10);
            panel3.Controls.Add(tableLayoutPanel9);
            panel3.Controls.Add(tableLayoutPanel8);
            panel3.Controls.Add(tableLayoutPanel7);
            panel3.Controls.Add(lblScaleForm);
            panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            panel3.Location = new System.Drawing.Point(309, 3);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(708, 284);
            panel3.TabIndex = 1003;
            // 
            // tableLayoutPanel10
            // 
            tableLayoutPanel10.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanel10.ColumnCount = 4;
            tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.50802F));
            tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 51.15865F));
            tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel10.Controls.Add(lblTotalWeight, 0, 0);
            tableLayoutPanel10.Controls.Add(txtTotalWeight, 1, 0);
            tableLayoutPanel10.Controls.Add(lblUnit, 2, 0);
            tableLayoutPanel10.Controls.Add(btnClearWeights, 3, 0);
            tableLayoutPanel10.Location = new System.Drawing.Point(4, 235);
            tableLayoutPanel10.Name = "tableLayoutPanel10";
            tableLayoutPanel10.RowCount = 1;
            tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            tableLayoutPanel10.Size = new System.Drawing.Size(705, 39);
            tableLayoutPanel10.TabIndex = 199;
            // 
            // lblTotalWeight
            // 
            lblTotalWeight.AutoEllipsis = true;
            lblTotalWeight.BackColor = System.Drawing.Color.Transparent;
            lblTotalWeight.Dock = System.Windows.Forms.DockStyle.Right;
            lblTotalWeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            lblTotalWeight.Location = new System.Drawing.Point(40, 0);
            lblTotalWeight.Name = "lblTotalWeight";
            lblTotalWeight.Size = new System.Drawing.Size(58, 39);
            lblTotalWeight.TabIndex = 121;
            lblTotalWeight.Text = "Total:";
            lblTotalWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTotalWeight
            // 
            txtTotalWeight.AutoFocus = true;
            txtTotalWeight.BackColor = System.Drawing.SystemColors.Window;
            txtTotalWeight.DisplayMask = null;
            txtTotalWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            txtTotalWeight.ErrorIconOnLeft = false;
            txtTotalWeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Bold);
            txtTotalWeight.Location = new System.Drawing.Point(104, 3);
            txtTotalWeight.MaskColor = System.Drawing.Color.Yellow;
            txtTotalWeight.Masked = TelreTia.Common.UIControls.Mask.E2I2;
            txtTotalWeight.MaskedDecimalDigits = 0;
            txtTotalWeight.Multiline = true;
            txtTotalWeight.Name = "txtTotalWeight";
            txtTotalWeight.ReadOnly = true;
            txtTotalWeight.Required = false;
            txtTotalWeight.Size = new System.Drawing.Size(329, 33);
            txtTotalWeight.SpecialType = 0;
            txtTotalWeight.TabIndex = 20;
            txtTotalWeight.TabStop = false;
            txtTotalWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblUnit
            // 
            lblUnit.Dock = System.Windows.Forms.DockStyle.Bottom;
            lblUnit.Location = new System.Drawing.Point(439, 22);
            lblUnit.Name = "lblUnit";
            lblUnit.Size = new System.Drawing.Size(44, 17);
            lblUnit.TabIndex = 123;
            lblUnit.Text = "[lbs]";
            lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClearWeights
            // 
            btnClearWeights.Dock = System.Windows.Forms.DockStyle.Fill;
            btnClearWeights.Location = new System.Drawing.Point(489, 3);
            btnClearWeights.Name = "btnClearWeights";
            btnClearWeights.Size = new System.Drawing.Size(213, 33);
            btnClearWeights.TabIndex = 28;
            btnClearWeights.Text = "Clear Weights";
            btnClearWeights.UseVisualStyleBackColor = true;
            btnClearWeights.Click += new System.EventHandler(this.btnClearWeights_Click);
            // 
            // tableLayoutPanel9
            // 
            tableLayoutPanel9.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanel9.ColumnCount = 6;
            tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel9.Controls.Add(lblSubtotal1, 0, 0);
            tableLayoutPanel9.Controls.Add(txtSubtotal1, 1, 0);
            tableLayoutPanel9.Controls.Add(label9, 2, 0);
            tableLayoutPanel9.Controls.Add(txtSubtotal2, 3, 0);
            tableLayoutPanel9.Controls.Add(label10, 4, 0);
            tableLayoutPanel9.Controls.Add(txtSubtotal3, 5, 0);
            tableLayoutPanel9.Location = new System.Drawing.Point(3, 205);
            tableLayoutPanel9.Name = "tableLayoutPanel9";
            tableLayoutPanel9.RowCount = 1;
            tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            tableLayoutPanel9.Size = new System.Drawing.Size(705, 28);
            tableLayoutPanel9.TabIndex = 198;
            // 
            // lblSubtotal1
            // 
            lblSubtotal1.Dock = System.Windows.Forms.DockStyle.Fill;
            lblSubtotal1.Location = new System.Drawing.Point(3, 0);
            lblSubtotal1.Name = "lblSubtotal1";
            lblSubtotal1.Size = new System.Drawing.Size(59, 37);
            lblSubtotal1.TabIndex = 143;
            lblSubtotal1.Text = "Subtotal";
            lblSubtotal1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSubtotal1
            // 
            txtSubtotal1.AutoFocus = true;
            txtSubtotal1.BackColor = System.Drawing.SystemColors.Window;
            txtSubtotal1.DisplayMask = null;
            txtSubtotal1.Dock = System.Windows.Forms.DockStyle.Fill;
            txtSubtotal1.ErrorIconOnLeft = false;
            txtSubtotal1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtSubtotal1.Location = new System.Drawing.Point(68, 3);
            txtSubtotal1.MaskColor = System.Drawing.Color.Yellow;
            txtSubtotal1.Masked = TelreTia.Common.UIControls.Mask.E2I2;
            txtSubtotal1.MaskedDecimalDigits = 0;
            txtSubtotal1.Name = "txtSubtotal1";
            txtSubtotal1.ReadOnly = true;
            txtSubtotal1.Required = false;
            txtSubtotal1.Size = new System.Drawing.Size(164, 21);
            txtSubtotal1.SpecialType = 0;
            txtSubtotal1.TabIndex = 142;
            txtSubtotal1.TabStop = false;
            txtSubtotal1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            label9.Dock = System.Windows.Forms.DockStyle.Fill;
            label9.Location = new System.Drawing.Point(238, 0);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(59, 37);
            label9.TabIndex = 145;
            label9.Text = "Subtotal";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSubtotal2
            // 
            txtSubtotal2.AutoFocus = true;
            txtSubtotal2.BackColor = System.Drawing.SystemColors.Window;
            txtSubtotal2.DisplayMask = null;
            txtSubtotal2.Dock = System.Windows.Forms.DockStyle.Fill;
            txtSubtotal2.ErrorIconOnLeft = false;
            txtSubtotal2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtSubtotal2.Location = new System.Drawing.Point(303, 3);
            txtSubtotal2.MaskColor = System.Drawing.Color.Yellow;
            txtSubtotal2.Masked = TelreTia.Common.UIControls.Mask.E2I2;
            txtSubtotal2.MaskedDecimalDigits = 0;
            txtSubtotal2.Name = "txtSubtotal2";
            txtSubtotal2.ReadOnly = true;
            txtSubtotal2.Required = false;
            txtSubtotal2.Size = new System.Drawing.Size(164, 21);
            txtSubtotal2.SpecialType = 0;
            txtSubtotal2.TabIndex = 144;
            txtSubtotal2.TabStop = false;
            txtSubtotal2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            label10.Dock = System.Windows.Forms.DockStyle.Fill;
            label10.Location = new System.Drawing.Point(473, 0);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(59, 37);
            label10.TabIndex = 147;
            label10.Text = "Subtotal";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSubtotal3
            // 
            txtSubtotal3.AutoFocus = true;
            txtSubtotal3.BackColor = System.Drawing.SystemColors.Window;
            txtSubtotal3.DisplayMask = null;
            txtSubtotal3.Dock = System.Windows.Forms.DockStyle.Fill;
            txtSubtotal3.ErrorIconOnLeft = false;
            txtSubtotal3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtSubtotal3.Location = new System.Drawing.Point(538, 3);
            txtSubtotal3.MaskColor = System.Drawing.Color.Yellow;
            txtSubtotal3.Masked = TelreTia.Common.UIControls.Mask.E2I2;
            txtSubtotal3.MaskedDecimalDigits = 0;
            txtSubtotal3.Name = "txtSubtotal3";
            txtSubtotal3.ReadOnly = true;
            txtSubtotal3.Required = false;
            txtSubtotal3.Size = new System.Drawing.Size(164, 21);
            txtSubtotal3.SpecialType = 0;
            txtSubtotal3.TabIndex = 146;
            txtSubtotal3.TabStop = false;
            txtSubtotal3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tableLayoutPanel8
            // 
            tableLayoutPanel8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanel8.BackColor = System.Drawing.SystemColors.Control;
            tableLayoutPanel8.ColumnCount = 3;
            tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33322F));
            tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33389F));
            tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33289F));
            tableLayoutPanel8.Controls.Add(groupBox7, 1, 0);
            tableLayoutPanel8.Controls.Add(groupBox8, 2, 0);
            tableLayoutPanel8.Controls.Add(groupBox5, 0, 0);
            tableLayoutPanel8.Location = new System.Drawing.Point(3, 62);
            tableLayoutPanel8.Name = "tableLayoutPanel8";
            tableLayoutPanel8.RowCount = 1;
            tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel8.Size = new System.Drawing.Size(705, 140);
            tableLayoutPanel8.TabIndex = 197;
            // 
            // groupBox7
            // 
            groupBox7.Controls.Add(btnScaleGroup2);
            groupBox7.Controls.Add(tableLayoutPanel13);
            groupBox7.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox7.Location = new System.Drawing.Point(237, 3);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new System.Drawing.Size(229, 134);
            groupBox7.TabIndex = 139;
            groupBox7.TabStop = false;
            groupBox7.Text = "Group 3 - Group 5";
            // 
            // btnScaleGroup2
            // 
            btnScaleGroup2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            btnScaleGroup2.Location = new System.Drawing.Point(9, 103);
            btnScaleGroup2.Name = "btnScaleGroup2";
            btnScaleGroup2.Size = new System.Drawing.Size(213, 23);
            btnScaleGroup2.TabIndex = 26;
            btnScaleGroup2.Text = "Group 3 - Group 5";
            btnScaleGroup2.UseVisualStyleBackColor = true;
            btnScaleGroup2.Click += new System.EventHandler(this.btnScaleGroup2_Click);
            // 
            // tableLayoutPanel13
            // 
            tableLayoutPanel13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            tableLayoutPanel13.ColumnCount = 5;
            tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 44.34783F));
            tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55.65217F));
            tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            tableLayoutPanel13.Controls.Add(btn6c, 4, 2);
            tableLayoutPanel13.Controls.Add(label3, 0, 0);
            tableLayoutPanel13.Controls.Add(txtAxle4, 1, 0);
            tableLayoutPanel13.Controls.Add(btn6b, 3, 2);
            tableLayoutPanel13.Controls.Add(btn4a, 2, 0);
            tableLayoutPanel13.Controls.Add(btn6a, 2, 2);
            tableLayoutPanel13.Controls.Add(label5, 0, 2);
            tableLayoutPanel13.Controls.Add(txtAxle6, 1, 2);
            tableLayoutPanel13.Controls.Add(btn4b, 3, 0);
            tableLayoutPanel13.Controls.Add(btn4c, 4, 0);
            tableLayoutPanel13.Controls.Add(btn5c, 4, 1);
            tableLayoutPanel13.Controls.Add(label4, 0, 1);
            tableLayoutPanel13.Controls.Add(btn5b, 3, 1);
            tableLayoutPanel13.Controls.Add(txtAxle5, 1, 1);
            tableLayoutPanel13.Controls.Add(btn5a, 2, 1);
            tableLayoutPanel13.Location = new System.Drawing.Point(1, 20);
            tableLayoutPanel13.Name = "tableLayoutPanel13";
            tableLayoutPanel13.RowCount = 3;
            tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel13.Size = new System.Drawing.Size(222, 78);
            tableLayoutPanel13.TabIndex = 1005;
            // 
            // btn6c
            // 
            btn6c.Location = new System.Drawing.Point(152, 53);
            btn6c.Name = "btn6c";
            btn6c.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btn6c.Size = new System.Drawing.Size(22, 22);
            btn6c.TabIndex = 159;
            btn6c.TabStop = false;
            btn6c.Text = "C";
            btn6c.UseVisualStyleBackColor = true;
            btn6c.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // label3
            // 
            label3.Dock = System.Windows.Forms.DockStyle.Fill;
            label3.Location = new System.Drawing.Point(3, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(35, 25);
            label3.TabIndex = 142;
            label3.Text = "Group 3";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAxle4
            // 
            txtAxle4.AutoFocus = true;
            txtAxle4.BackColor = System.Drawing.SystemColors.Window;
            txtAxle4.DisplayMask = null;
            txtAxle4.Dock = System.Windows.Forms.DockStyle.Fill;
            txtAxle4.ErrorIconOnLeft = false;
            txtAxle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtAxle4.Location = new System.Drawing.Point(44, 3);
            txtAxle4.MaskColor = System.Drawing.Color.Yellow;
            txtAxle4.Masked = TelreTia.Common.UIControls.Mask.E2I2;
            txtAxle4.MaskedDecimalDigits = 0;
            txtAxle4.Name = "txtAxle4";
            txtAxle4.Required = false;
            txtAxle4.Size = new System.Drawing.Size(46, 21);
            txtAxle4.SpecialType = 0;
            txtAxle4.TabIndex = 19;
            txtAxle4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtAxle4.TextChanged += new System.EventHandler(this.ObjectChanged);
            txtAxle4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AxleKeyDownEvent);
            txtAxle4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RequestWeight);
            // 
            // btn6b
            // 
            btn6b.Dock = System.Windows.Forms.DockStyle.Fill;
            btn6b.Location = new System.Drawing.Point(124, 53);
            btn6b.Name = "btn6b";
            btn6b.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btn6b.Size = new System.Drawing.Size(22, 22);
            btn6b.TabIndex = 158;
            btn6b.TabStop = false;
            btn6b.Text = "B";
            btn6b.UseVisualStyleBackColor = true;
            btn6b.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // btn4a
            // 
            btn4a.Dock = System.Windows.Forms.DockStyle.Fill;
            btn4a.Location = new System.Drawing.Point(96, 3);
            btn4a.Name = "btn4a";
            btn4a.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btn4a.Size = new System.Drawing.Size(22, 19);
            btn4a.TabIndex = 151;
            btn4a.TabStop = false;
            btn4a.Text = "A";
            btn4a.UseVisualStyleBackColor = true;
            btn4a.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // btn6a
            // 
            btn6a.Dock = System.Windows.Forms.DockStyle.Fill;
            btn6a.Location = new System.Drawing.Point(96, 53);
            btn6a.Name = "btn6a";
            btn6a.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btn6a.Size = new System.Drawing.Size(22, 22);
            btn6a.TabIndex = 157;
            btn6a.TabStop = false;
            btn6a.Text = "A";
            btn6a.UseVisualStyleBackColor = true;
            btn6a.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // label5
            // 
            label5.Dock = System.Windows.Forms.DockStyle.Fill;
            label5.Location = new System.Drawing.Point(3, 50);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(35, 28);
            label5.TabIndex = 144;
            label5.Text = "Group 5";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAxle6
            // 
            txtAxle6.AutoFocus = true;
            txtAxle6.BackColor = System.Drawing.SystemColors.Window;
            txtAxle6.DisplayMask = null;
            txtAxle6.Dock = System.Windows.Forms.DockStyle.Fill;
            txtAxle6.ErrorIconOnLeft = false;
            txtAxle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtAxle6.Location = new System.Drawing.Point(44, 53);
            txtAxle6.MaskColor = System.Drawing.Color.Yellow;
            txtAxle6.Masked = TelreTia.Common.UIControls.Mask.E2I2;
            txtAxle6.MaskedDecimalDigits = 0;
            txtAxle6.Name = "txtAxle6";
            txtAxle6.Required = false;
            txtAxle6.Size = new System.Drawing.Size(46, 21);
            txtAxle6.SpecialType = 0;
            txtAxle6.TabIndex = 21;
            txtAxle6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtAxle6.TextChanged += new System.EventHandler(this.ObjectChanged);
            txtAxle6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AxleKeyDownEvent);
            txtAxle6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RequestWeight);
            // 
            // btn4b
            // 
            btn4b.Dock = System.Windows.Forms.DockStyle.Fill;
            btn4b.Location = new System.Drawing.Point(124, 3);
            btn4b.Name = "btn4b";
            btn4b.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btn4b.Size = new System.Drawing.Size(22, 19);
            btn4b.TabIndex = 152;
            btn4b.TabStop = false;
            btn4b.Text = "B";
            btn4b.UseVisualStyleBackColor = true;
            btn4b.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // btn4c
            // 
            btn4c.Location = new System.Drawing.Point(152, 3);
            btn4c.Name = "btn4c";
            btn4c.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btn4c.Size = new System.Drawing.Size(22, 19);
            btn4c.TabIndex = 153;
            btn4c.TabStop = false;
            btn4c.Text = "C";
            btn4c.UseVisualStyleBackColor = true;
            btn4c.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // btn5c
            // 
            btn5c.Location = new System.Drawing.Point(152, 28);
            btn5c.Name = "btn5c";
            btn5c.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btn5c.Size = new System.Drawing.Size(22, 19);
            btn5c.TabIndex = 156;
            btn5c.TabStop = false;
            btn5c.Text = "C";
            btn5c.UseVisualStyleBackColor = true;
            btn5c.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // label4
            // 
            label4.Dock = System.Windows.Forms.DockStyle.Fill;
            label4.Location = new System.Drawing.Point(3, 25);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(35, 25);
            label4.TabIndex = 143;
            label4.Text = "Group 4";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn5b
            // 
            btn5b.Dock = System.Windows.Forms.DockStyle.Fill;
            btn5b.Location = new System.Drawing.Point(124, 28);
            btn5b.Name = "btn5b";
            btn5b.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btn5b.Size = new System.Drawing.Size(22, 19);
            btn5b.TabIndex = 155;
            btn5b.TabStop = false;
            btn5b.Text = "B";
            btn5b.UseVisualStyleBackColor = true;
            btn5b.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // txtAxle5
            // 
            txtAxle5.AutoFocus = true;
            txtAxle5.BackColor = System.Drawing.SystemColors.Window;
            txtAxle5.DisplayMask = null;
            txtAxle5.Dock = System.Windows.Forms.DockStyle.Fill;
            txtAxle5.ErrorIconOnLeft = false;
            txtAxle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtAxle5.Location = new System.Drawing.Point(44, 28);
            txtAxle5.MaskColor = System.Drawing.Color.Yellow;
            txtAxle5.Masked = TelreTia.Common.UIControls.Mask.E2I2;
            txtAxle5.MaskedDecimalDigits = 0;
            txtAxle5.Name = "txtAxle5";
            txtAxle5.Required = false;
            txtAxle5.Size = new System.Drawing.Size(46, 21);
            txtAxle5.SpecialType = 0;
            txtAxle5.TabIndex = 20;
            txtAxle5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtAxle5.TextChanged += new System.EventHandler(this.ObjectChanged);
            txtAxle5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AxleKeyDownEvent);
            txtAxle5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RequestWeight);
            // 
            // btn5a
            // 
            btn5a.Dock = System.Windows.Forms.DockStyle.Fill;
            btn5a.Location = new System.Drawing.Point(96, 28);
            btn5a.Name = "btn5a";
            btn5a.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btn5a.Size = new System.Drawing.Size(22, 19);
            btn5a.TabIndex = 154;
            btn5a.TabStop = false;
            btn5a.Text = "A";
            btn5a.UseVisualStyleBackColor = true;
            btn5a.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // groupBox8
            // 
            groupBox8.Controls.Add(tableLayoutPanel14);
            groupBox8.Controls.Add(btnScaleGroup3);
            groupBox8.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox8.Location = new System.Drawing.Point(472, 3);
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new System.Drawing.Size(230, 134);
            groupBox8.TabIndex = 140;
            groupBox8.TabStop = false;
            groupBox8.Text = "Group 6 - Group 8";
            // 
            // tableLayoutPanel14
            // 
            tableLayoutPanel14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            tableLayoutPanel14.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel14.ColumnCount = 5;
            tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 44.34783F));
            tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55.65217F));
            tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            tableLayoutPanel14.Controls.Add(btn9c, 4, 2);
            tableLayoutPanel14.Controls.Add(label6, 0, 0);
            tableLayoutPanel14.Controls.Add(txtAxle7, 1, 0);
            tableLayoutPanel14.Controls.Add(btn9b, 3, 2);
            tableLayoutPanel14.Controls.Add(btn7a, 2, 0);
            tableLayoutPanel14.Controls.Add(btn9a, 2, 2);
            tableLayoutPanel14.Controls.Add(label8, 0, 2);
            tableLayoutPanel14.Controls.Add(txtAxle9, 1, 2);
            tableLayoutPanel14.Controls.Add(btn7b, 3, 0);
            tableLayoutPanel14.Controls.Add(btn7c, 4, 0);
            tableLayoutPanel14.Controls.Add(label7, 0, 1);
            tableLayoutPanel14.Controls.Add(btn8c, 4, 1);
            tableLayoutPanel14.Controls.Add(txtAxle8, 1, 1);
            tableLayoutPanel14.Controls.Add(btn8a, 2, 1);
            tableLayoutPanel14.Controls.Add(btn8b, 3, 1);
            tableLayoutPanel14.Location = new System.Drawing.Point(2, 20);
            tableLayoutPanel14.Name = "tableLayoutPanel14";
            tableLayoutPanel14.RowCount = 3;
            tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel14.Size = new System.Drawing.Size(224, 78);
            tableLayoutPanel14.TabIndex = 1006;
            // 
            // btn9c
            // 
            btn9c.Location = new System.Drawing.Point(154, 53);
            btn9c.Name = "btn9c";
            btn9c.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btn9c.Size = new System.Drawing.Size(22, 22);
            btn9c.TabIndex = 168;
            btn9c.TabStop = false;
            btn9c.Text = "C";
            btn9c.UseVisualStyleBackColor = true;
            btn9c.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // label6
            // 
            label6.Dock = System.Windows.Forms.DockStyle.Fill;
            label6.Location = new System.Drawing.Point(3, 0);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(36, 25);
            label6.TabIndex = 145;
            label6.Text = "Group 6";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAxle7
            // 
            txtAxle7.AutoFocus = true;
            txtAxle7.BackColor = System.Drawing.SystemColors.Window;
            txtAxle7.DisplayMask = null;
            txtAxle7.Dock = System.Windows.Forms.DockStyle.Fill;
            txtAxle7.ErrorIconOnLeft = false;
            txtAxle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtAxle7.Location = new System.Drawing.Point(45, 3);
            txtAxle7.MaskColor = System.Drawing.Color.Yellow;
            txtAxle7.Masked = TelreTia.Common.UIControls.Mask.E2I2;
            txtAxle7.MaskedDecimalDigits = 0;
            txtAxle7.Name = "txtAxle7";
            txtAxle7.Required = false;
            txtAxle7.Size = new System.Drawing.Size(47, 21);
            txtAxle7.SpecialType = 0;
            txtAxle7.TabIndex = 22;
            txtAxle7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtAxle7.TextChanged += new System.EventHandler(this.ObjectChanged);
            txtAxle7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AxleKeyDownEvent);
            txtAxle7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RequestWeight);
            // 
            // btn9b
            // 
            btn9b.Dock = System.Windows.Forms.DockStyle.Fill;
            btn9b.Location = new System.Drawing.Point(126, 53);
            btn9b.Name = "btn9b";
            btn9b.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btn9b.Size = new System.Drawing.Size(22, 22);
            btn9b.TabIndex = 167;
            btn9b.TabStop = false;
            btn9b.Text = "B";
            btn9b.UseVisualStyleBackColor = true;
            btn9b.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // btn7a
            // 
            btn7a.Dock = System.Windows.Forms.DockStyle.Fill;
            btn7a.Location = new System.Drawing.Point(98, 3);
            btn7a.Name = "btn7a";
            btn7a.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btn7a.Size = new System.Drawing.Size(22, 19);
            btn7a.TabIndex = 160;
            btn7a.TabStop = false;
            btn7a.Text = "A";
            btn7a.UseVisualStyleBackColor = true;
            btn7a.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // btn9a
            // 
            btn9a.Dock = System.Windows.Forms.DockStyle.Fill;
            btn9a.Location = new System.Drawing.Point(98, 53);
            btn9a.Name = "btn9a";
            btn9a.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btn9a.Size = new System.Drawing.Size(22, 22);
            btn9a.TabIndex = 166;
            btn9a.TabStop = false;
            btn9a.Text = "A";
            btn9a.UseVisualStyleBackColor = true;
            btn9a.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // label8
            // 
            label8.Dock = System.Windows.Forms.DockStyle.Fill;
            label8.Location = new System.Drawing.Point(3, 50);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(36, 28);
            label8.TabIndex = 147;
            label8.Text = "Group 8";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAxle9
            // 
            txtAxle9.AutoFocus = true;
            txtAxle9.BackColor = System.Drawing.SystemColors.Window;
            txtAxle9.DisplayMask = null;
            txtAxle9.Dock = System.Windows.Forms.DockStyle.Fill;
            txtAxle9.ErrorIconOnLeft = false;
            txtAxle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtAxle9.Location = new System.Drawing.Point(45, 53);
            txtAxle9.MaskColor = System.Drawing.Color.Yellow;
            txtAxle9.Masked = TelreTia.Common.UIControls.Mask.E2I2;
            txtAxle9.MaskedDecimalDigits = 0;
            txtAxle9.Name = "txtAxle9";
            txtAxle9.Required = false;
            txtAxle9.Size = new System.Drawing.Size(47, 21);
            txtAxle9.SpecialType = 0;
            txtAxle9.TabIndex = 24;
            txtAxle9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtAxle9.TextChanged += new System.EventHandler(this.ObjectChanged);
            txtAxle9.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AxleKeyDownEvent);
            txtAxle9.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RequestWeight);
            // 
            // btn7b
            // 
            btn7b.Dock = System.Windows.Forms.DockStyle.Fill;
            btn7b.Location = new System.Drawing.Point(126, 3);
            btn7b.Name = "btn7b";
            btn7b.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btn7b.Size = new System.Drawing.Size(22, 19);
            btn7b.TabIndex = 161;
            btn7b.TabStop = false;
            btn7b.Text = "B";
            btn7b.UseVisualStyleBackColor = true;
            btn7b.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // btn7c
            // 
            btn7c.Location = new System.Drawing.Point(154, 3);
            btn7c.Name = "btn7c";
            btn7c.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btn7c.Size = new System.Drawing.Size(22, 19);
            btn7c.TabIndex = 162;
            btn7c.TabStop = false;
            btn7c.Text = "C";
            btn7c.UseVisualStyleBackColor = true;
            btn7c.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // label7
            // 
            label7.Dock = System.Windows.Forms.DockStyle.Fill;
            label7.Location = new System.Drawing.Point(3, 25);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(36, 25);
            label7.TabIndex = 146;
            label7.Text = "Group 7";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn8c
            // 
            btn8c.Location = new System.Drawing.Point(154, 28);
            btn8c.Name = "btn8c";
            btn8c.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btn8c.Size = new System.Drawing.Size(22, 19);
            btn8c.TabIndex = 165;
            btn8c.TabStop = false;
            btn8c.Text = "C";
            btn8c.UseVisualStyleBackColor = true;
            btn8c.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // txtAxle8
            // 
            txtAxle8.AutoFocus = true;
            txtAxle8.BackColor = System.Drawing.SystemColors.Window;
            txtAxle8.DisplayMask = null;
            txtAxle8.Dock = System.Windows.Forms.DockStyle.Fill;
            txtAxle8.ErrorIconOnLeft = false;
            txtAxle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtAxle8.Location = new System.Drawing.Point(45, 28);
            txtAxle8.MaskColor = System.Drawing.Color.Yellow;
            txtAxle8.Masked = TelreTia.Common.UIControls.Mask.E2I2;
            txtAxle8.MaskedDecimalDigits = 0;
            txtAxle8.Name = "txtAxle8";
            txtAxle8.Required = false;
            txtAxle8.Size = new System.Drawing.Size(47, 21);
            txtAxle8.SpecialType = 0;
            txtAxle8.TabIndex = 23;
            txtAxle8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtAxle8.TextChanged += new System.EventHandler(this.ObjectChanged);
            txtAxle8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AxleKeyDownEvent);
            txtAxle8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RequestWeight);
            // 
            // btn8a
            // 
            btn8a.Dock = System.Windows.Forms.DockStyle.Fill;
            btn8a.Location = new System.Drawing.Point(98, 28);
            btn8a.Name = "btn8a";
            btn8a.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btn8a.Size = new System.Drawing.Size(22, 19);
            btn8a.TabIndex = 163;
            btn8a.TabStop = false;
            btn8a.Text = "A";
            btn8a.UseVisualStyleBackColor = true;
            btn8a.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // btn8b
            // 
            btn8b.Dock = System.Windows.Forms.DockStyle.Fill;
            btn8b.Location = new System.Drawing.Point(126, 28);
            btn8b.Name = "btn8b";
            btn8b.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btn8b.Size = new System.Drawing.Size(22, 19);
            btn8b.TabIndex = 164;
            btn8b.TabStop = false;
            btn8b.Text = "B";
            btn8b.UseVisualStyleBackColor = true;
            btn8b.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // btnScaleGroup3
            // 
            btnScaleGroup3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            btnScaleGroup3.Location = new System.Drawing.Point(6, 103);
            btnScaleGroup3.Name = "btnScaleGroup3";
            btnScaleGroup3.Size = new System.Drawing.Size(209, 23);
            btnScaleGroup3.TabIndex = 27;
            btnScaleGroup3.Text = "Group 6 - Group 8";
            btnScaleGroup3.UseVisualStyleBackColor = true;
            btnScaleGroup3.Click += new System.EventHandler(this.btnScaleGroup3_Click);
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(tableLayoutPanel12);
            groupBox5.Controls.Add(btnScaleGroup1);
            groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox5.Location = new System.Drawing.Point(3, 3);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(228, 134);
            groupBox5.TabIndex = 138;
            groupBox5.TabStop = false;
            groupBox5.Text = "Steering - Group 2";
            // 
            // tableLayoutPanel12
            // 
            tableLayoutPanel12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            tableLayoutPanel12.ColumnCount = 5;
            tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 44.34783F));
            tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55.65217F));
            tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            tableLayoutPanel12.Controls.Add(btn3c, 4, 2);
            tableLayoutPanel12.Controls.Add(lblAxle1, 0, 0);
            tableLayoutPanel12.Controls.Add(btn3b, 3, 2);
            tableLayoutPanel12.Controls.Add(txtAxle1, 1, 0);
            tableLayoutPanel12.Controls.Add(btn3a, 2, 2);
            tableLayoutPanel12.Controls.Add(btn1a, 2, 0);
            tableLayoutPanel12.Controls.Add(btn2c, 4, 1);
            tableLayoutPanel12.Controls.Add(txtAxle3, 1, 2);
            tableLayoutPanel12.Controls.Add(label2, 0, 2);
            tableLayoutPanel12.Controls.Add(btn1b, 3, 0);
            tableLayoutPanel12.Controls.Add(btn2b, 3, 1);
            tableLayoutPanel12.Controls.Add(btn1c, 4, 0);
            tableLayoutPanel12.Controls.Add(btn2a, 2, 1);
            tableLayoutPanel12.Controls.Add(label1, 0, 1);
            tableLayoutPanel12.Controls.Add(txtAxle2, 1, 1);
            tableLayoutPanel12.Location = new System.Drawing.Point(4, 19);
            tableLayoutPanel12.Name = "tableLayoutPanel12";
            tableLayoutPanel12.RowCount = 3;
            tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel12.Size = new System.Drawing.Size(220, 78);
            tableLayoutPanel12.TabIndex = 1004;
            // 
            // btn3c
            // 
            btn3c.Location = new System.Drawing.Point(150, 53);
            btn3c.Name = "btn3c";
            btn3c.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btn3c.Size = new System.Drawing.Size(22, 22);
            btn3c.TabIndex = 150;
            btn3c.TabStop = false;
            btn3c.Text = "C";
            btn3c.UseVisualStyleBackColor = true;
            btn3c.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // lblAxle1
            // 
            lblAxle1.Dock = System.Windows.Forms.DockStyle.Fill;
            lblAxle1.Location = new System.Drawing.Point(3, 0);
            lblAxle1.Name = "lblAxle1";
            lblAxle1.Size = new System.Drawing.Size(34, 25);
            lblAxle1.TabIndex = 106;
            lblAxle1.Text = "Steering";
            lblAxle1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn3b
            // 
            btn3b.Location = new System.Drawing.Point(122, 53);
            btn3b.Name = "btn3b";
            btn3b.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btn3b.Size = new System.Drawing.Size(22, 22);
            btn3b.TabIndex = 149;
            btn3b.TabStop = false;
            btn3b.Text = "B";
            btn3b.UseVisualStyleBackColor = true;
            btn3b.Click += new System.EventHandler(this.CaptureWeight_Click);
            // 
            // txtAxle1
            // 
            txtAxle1.AutoFocus = true;
            txtAxle1.BackColor = System.Drawing.SystemColors.Window;
            txtAxle1.DisplayMask = null;
            txtAxle1.Dock = System.Windows.Forms.DockStyle.Fill;
            txtAxle1.ErrorIconOnLeft = false;
            txtAxle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtAxle1.Location = new System.Drawing.Point(43, 3);
            txtAxle1.MaskColor = System.Drawing.Color.Yellow;
            txtAxle1.Masked = TelreTia.Common.UIControls.Mask.E2I2;
            txtAxle1.MaskedDecimalDigits = 0;
            txtAxle1.Name = "txtAxle1";
            txtAxle1.Required = false;
            txtAxle1.Size = new System.Drawing.Size(45, 21);
            txtAxle1.SpecialType = 0;
            txtAxle1.TabIndex = 16;
            txtAxle1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtAxle1.TextChanged += new System.EventHandler(this.ObjectChanged);
        }
    }
}
