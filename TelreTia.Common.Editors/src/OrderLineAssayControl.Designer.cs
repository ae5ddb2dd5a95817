namespace TelreTia.Common.Editors
{
    partial class OrderLineAssayControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderLineAssayControl));
            this.txtWh11 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtWh12 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtSampleTrayID = new TelreTia.Common.UIControls.InputTextBox();
            this.lblUnit1 = new System.Windows.Forms.Label();
            this.lblSampleTrayID = new System.Windows.Forms.Label();
            this.lblWetSample = new System.Windows.Forms.Label();
            this.lblMoistureContent = new System.Windows.Forms.Label();
            this.txtNet1 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtNet2 = new TelreTia.Common.UIControls.InputTextBox();
            this.lblDrySample = new System.Windows.Forms.Label();
            this.txtWh22 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtWh21 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtMoistureContent = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPercent = new System.Windows.Forms.Label();
            this.lblUnit2 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnDelete = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtWh11
            // 
            this.txtWh11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWh11.BackColor = System.Drawing.SystemColors.Window;
            this.txtWh11.DisplayMask = null;
            this.txtWh11.ErrorIconOnLeft = false;
            this.txtWh11.Location = new System.Drawing.Point(342, 0);
            this.txtWh11.MaskColor = System.Drawing.Color.Yellow;
            this.txtWh11.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtWh11.MaskedDecimalDigits = 2;
            this.txtWh11.Name = "txtWh11";
            this.txtWh11.Required = false;
            this.txtWh11.Size = new System.Drawing.Size(48, 20);
            this.txtWh11.TabIndex = 1;
            this.txtWh11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWh11.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtWh11.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RequestWeight);
            this.txtWh11.Enter += new System.EventHandler(this.txtWh11_Enter);
            this.txtWh11.Validating += new System.ComponentModel.CancelEventHandler(this.txtWh11_Validating);
            // 
            // txtWh12
            // 
            this.txtWh12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWh12.BackColor = System.Drawing.SystemColors.Window;
            this.txtWh12.DisplayMask = null;
            this.txtWh12.ErrorIconOnLeft = false;
            this.txtWh12.Location = new System.Drawing.Point(392, 0);
            this.txtWh12.MaskColor = System.Drawing.Color.Yellow;
            this.txtWh12.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtWh12.MaskedDecimalDigits = 2;
            this.txtWh12.Name = "txtWh12";
            this.txtWh12.Required = false;
            this.txtWh12.Size = new System.Drawing.Size(48, 20);
            this.txtWh12.TabIndex = 2;
            this.txtWh12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWh12.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtWh12.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RequestWeight);
            this.txtWh12.Enter += new System.EventHandler(this.txtWh12_Enter);
            this.txtWh12.Validating += new System.ComponentModel.CancelEventHandler(this.txtWh12_Validating);
            // 
            // txtSampleTrayID
            // 
            this.txtSampleTrayID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSampleTrayID.BackColor = System.Drawing.SystemColors.Window;
            this.txtSampleTrayID.DisplayMask = null;
            this.txtSampleTrayID.ErrorIconOnLeft = false;
            this.txtSampleTrayID.Location = new System.Drawing.Point(109, 0);
            this.txtSampleTrayID.MaskColor = System.Drawing.Color.Yellow;
            this.txtSampleTrayID.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtSampleTrayID.MaskedDecimalDigits = 0;
            this.txtSampleTrayID.Name = "txtSampleTrayID";
            this.txtSampleTrayID.Required = false;
            this.txtSampleTrayID.Size = new System.Drawing.Size(88, 20);
            this.txtSampleTrayID.TabIndex = 0;
            this.txtSampleTrayID.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtSampleTrayID.Enter += new System.EventHandler(this.txtSampleTrayID_Enter);
            this.txtSampleTrayID.Validating += new System.ComponentModel.CancelEventHandler(this.txtSampleTrayID_Validating);
            // 
            // lblUnit1
            // 
            this.lblUnit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnit1.Location = new System.Drawing.Point(301, -1);
            this.lblUnit1.Name = "lblUnit1";
            this.lblUnit1.Size = new System.Drawing.Size(35, 20);
            this.lblUnit1.TabIndex = 11;
            this.lblUnit1.Text = "[kg]";
            this.lblUnit1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSampleTrayID
            // 
            this.lblSampleTrayID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSampleTrayID.Location = new System.Drawing.Point(22, 0);
            this.lblSampleTrayID.Name = "lblSampleTrayID";
            this.lblSampleTrayID.Size = new System.Drawing.Size(81, 20);
            this.lblSampleTrayID.TabIndex = 12;
            this.lblSampleTrayID.Text = "Sample tray ID";
            this.lblSampleTrayID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWetSample
            // 
            this.lblWetSample.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWetSample.Location = new System.Drawing.Point(218, 1);
            this.lblWetSample.Name = "lblWetSample";
            this.lblWetSample.Size = new System.Drawing.Size(77, 20);
            this.lblWetSample.TabIndex = 13;
            this.lblWetSample.Text = "Wet sample";
            this.lblWetSample.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMoistureContent
            // 
            this.lblMoistureContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMoistureContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMoistureContent.Location = new System.Drawing.Point(22, 22);
            this.lblMoistureContent.Name = "lblMoistureContent";
            this.lblMoistureContent.Size = new System.Drawing.Size(90, 20);
            this.lblMoistureContent.TabIndex = 14;
            this.lblMoistureContent.Text = "Moisture content";
            this.lblMoistureContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNet1
            // 
            this.txtNet1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNet1.BackColor = System.Drawing.SystemColors.Window;
            this.txtNet1.DisplayMask = null;
            this.txtNet1.Enabled = false;
            this.txtNet1.ErrorIconOnLeft = false;
            this.txtNet1.Location = new System.Drawing.Point(492, 0);
            this.txtNet1.MaskColor = System.Drawing.Color.Yellow;
            this.txtNet1.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtNet1.MaskedDecimalDigits = 2;
            this.txtNet1.Name = "txtNet1";
            this.txtNet1.Required = false;
            this.txtNet1.Size = new System.Drawing.Size(56, 20);
            this.txtNet1.TabIndex = 3;
            this.txtNet1.TabStop = false;
            this.txtNet1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtNet2
            // 
            this.txtNet2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNet2.BackColor = System.Drawing.SystemColors.Window;
            this.txtNet2.DisplayMask = null;
            this.txtNet2.Enabled = false;
            this.txtNet2.ErrorIconOnLeft = false;
            this.txtNet2.Location = new System.Drawing.Point(492, 22);
            this.txtNet2.MaskColor = System.Drawing.Color.Yellow;
            this.txtNet2.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtNet2.MaskedDecimalDigits = 2;
            this.txtNet2.Name = "txtNet2";
            this.txtNet2.Required = false;
            this.txtNet2.Size = new System.Drawing.Size(56, 20);
            this.txtNet2.TabIndex = 7;
            this.txtNet2.TabStop = false;
            this.txtNet2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDrySample
            // 
            this.lblDrySample.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDrySample.Location = new System.Drawing.Point(218, 21);
            this.lblDrySample.Name = "lblDrySample";
            this.lblDrySample.Size = new System.Drawing.Size(77, 20);
            this.lblDrySample.TabIndex = 19;
            this.lblDrySample.Text = "Dry sample";
            this.lblDrySample.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtWh22
            // 
            this.txtWh22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWh22.BackColor = System.Drawing.SystemColors.Window;
            this.txtWh22.DisplayMask = null;
            this.txtWh22.ErrorIconOnLeft = false;
            this.txtWh22.Location = new System.Drawing.Point(392, 22);
            this.txtWh22.MaskColor = System.Drawing.Color.Yellow;
            this.txtWh22.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtWh22.MaskedDecimalDigits = 2;
            this.txtWh22.Name = "txtWh22";
            this.txtWh22.Required = false;
            this.txtWh22.Size = new System.Drawing.Size(48, 20);
            this.txtWh22.TabIndex = 4;
            this.txtWh22.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWh22.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtWh22.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RequestWeight);
            this.txtWh22.Enter += new System.EventHandler(this.txtWh22_Enter);
            this.txtWh22.Validating += new System.ComponentModel.CancelEventHandler(this.txtWh22_Validating);
            // 
            // txtWh21
            // 
            this.txtWh21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWh21.BackColor = System.Drawing.SystemColors.Window;
            this.txtWh21.DisplayMask = null;
            this.txtWh21.ErrorIconOnLeft = false;
            this.txtWh21.Location = new System.Drawing.Point(342, 22);
            this.txtWh21.MaskColor = System.Drawing.Color.Yellow;
            this.txtWh21.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtWh21.MaskedDecimalDigits = 2;
            this.txtWh21.Name = "txtWh21";
            this.txtWh21.Required = false;
            this.txtWh21.Size = new System.Drawing.Size(48, 20);
            this.txtWh21.TabIndex = 3;
            this.txtWh21.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWh21.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtWh21.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RequestWeight);
            this.txtWh21.Enter += new System.EventHandler(this.txtWh11_Enter);
            this.txtWh21.Validating += new System.ComponentModel.CancelEventHandler(this.txtWh21_Validating);
            // 
            // txtMoistureContent
            // 
            this.txtMoistureContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMoistureContent.BackColor = System.Drawing.SystemColors.Window;
            this.txtMoistureContent.DisplayMask = null;
            this.txtMoistureContent.ErrorIconOnLeft = false;
            this.txtMoistureContent.Location = new System.Drawing.Point(109, 22);
            this.txtMoistureContent.MaskColor = System.Drawing.Color.Yellow;
            this.txtMoistureContent.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtMoistureContent.MaskedDecimalDigits = 2;
            this.txtMoistureContent.Name = "txtMoistureContent";
            this.txtMoistureContent.ReadOnly = true;
            this.txtMoistureContent.Required = false;
            this.txtMoistureContent.Size = new System.Drawing.Size(49, 20);
            this.txtMoistureContent.TabIndex = 5;
            this.txtMoistureContent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMoistureContent.Enter += new System.EventHandler(this.txtMoistureContent_Enter);
            // 
            // lblPercent
            // 
            this.lblPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPercent.Location = new System.Drawing.Point(164, 21);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(35, 20);
            this.lblPercent.TabIndex = 22;
            this.lblPercent.Text = "[%]";
            this.lblPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUnit2
            // 
            this.lblUnit2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnit2.Location = new System.Drawing.Point(301, 21);
            this.lblUnit2.Name = "lblUnit2";
            this.lblUnit2.Size = new System.Drawing.Size(35, 20);
            this.lblUnit2.TabIndex = 23;
            this.lblUnit2.Text = "[kg]";
            this.lblUnit2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "delete2.ico");
            // 
            // btnDelete
            // 
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelete.Enabled = false;
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.ImageIndex = 0;
            this.btnDelete.ImageList = this.imageList1;
            this.btnDelete.Location = new System.Drawing.Point(0, 10);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(20, 20);
            this.btnDelete.TabIndex = 24;
            this.btnDelete.TabStop = false;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // OrderLineAssayControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblUnit2);
            this.Controls.Add(this.lblPercent);
            this.Controls.Add(this.txtMoistureContent);
            this.Controls.Add(this.txtNet2);
            this.Controls.Add(this.lblDrySample);
            this.Controls.Add(this.txtWh22);
            this.Controls.Add(this.txtWh21);
            this.Controls.Add(this.txtNet1);
            this.Controls.Add(this.lblMoistureContent);
            this.Controls.Add(this.lblWetSample);
            this.Controls.Add(this.lblSampleTrayID);
            this.Controls.Add(this.lblUnit1);
            this.Controls.Add(this.txtSampleTrayID);
            this.Controls.Add(this.txtWh12);
            this.Controls.Add(this.txtWh11);
            this.Margin = new System.Windows.Forms.Padding(1, 1, 1, 3);
            this.Name = "OrderLineAssayControl";
            this.Size = new System.Drawing.Size(594, 43);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TelreTia.Common.UIControls.InputTextBox txtWh11;
        private TelreTia.Common.UIControls.InputTextBox txtWh12;
        private TelreTia.Common.UIControls.InputTextBox txtSampleTrayID;
        private System.Windows.Forms.Label lblUnit1;
        private System.Windows.Forms.Label lblSampleTrayID;
        private System.Windows.Forms.Label lblWetSample;
        private System.Windows.Forms.Label lblMoistureContent;
        private TelreTia.Common.UIControls.InputTextBox txtNet1;
        private TelreTia.Common.UIControls.InputTextBox txtNet2;
        private System.Windows.Forms.Label lblDrySample;
        private TelreTia.Common.UIControls.InputTextBox txtWh22;
        private TelreTia.Common.UIControls.InputTextBox txtWh21;
        private TelreTia.Common.UIControls.InputTextBox txtMoistureContent;
        private System.Windows.Forms.Label lblPercent;
        private System.Windows.Forms.Label lblUnit2;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnDelete;
    }
}
