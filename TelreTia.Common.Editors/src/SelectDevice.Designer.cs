namespace TelreTia.Common.Editors
{
    partial class SelectDevice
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectDevice));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblLoadingDevices = new System.Windows.Forms.Label();
            this.pbLoading = new System.Windows.Forms.PictureBox();
            this.pnlDeviceMethodSelection = new System.Windows.Forms.Panel();
            this.cmbTypeOfDevice = new System.Windows.Forms.ComboBox();
            this.cmbDeviceList = new System.Windows.Forms.ComboBox();
            this.btnChip = new System.Windows.Forms.Button();
            this.btnSwipe = new System.Windows.Forms.Button();
            this.pbCancel = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblTypeOfDevice = new System.Windows.Forms.Label();
            this.lblDevice = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnStartCloudTerminal = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoading)).BeginInit();
            this.pnlDeviceMethodSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightGray;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblLoadingDevices);
            this.panel1.Controls.Add(this.pbLoading);
            this.panel1.Controls.Add(this.pnlDeviceMethodSelection);
            this.panel1.Controls.Add(this.pbCancel);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new System.Drawing.Point(5, 5);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(790, 440);
            this.panel1.TabIndex = 2;
            // 
            // lblLoadingDevices
            // 
            this.lblLoadingDevices.AutoSize = true;
            this.lblLoadingDevices.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoadingDevices.ForeColor = System.Drawing.Color.Navy;
            this.lblLoadingDevices.Location = new System.Drawing.Point(352, 192);
            this.lblLoadingDevices.Name = "lblLoadingDevices";
            this.lblLoadingDevices.Size = new System.Drawing.Size(147, 18);
            this.lblLoadingDevices.TabIndex = 6;
            this.lblLoadingDevices.Text = "Loading Devices...";
            this.lblLoadingDevices.Visible = false;
            // 
            // pbLoading
            // 
            this.pbLoading.BackColor = System.Drawing.Color.Transparent;
            this.pbLoading.ErrorImage = global::TelreTia.Common.Editors.Properties.Resources.Loading;
            this.pbLoading.Image = global::TelreTia.Common.Editors.Properties.Resources.Loading;
            this.pbLoading.InitialImage = global::TelreTia.Common.Editors.Properties.Resources.Loading;
            this.pbLoading.Location = new System.Drawing.Point(320, 186);
            this.pbLoading.Name = "pbLoading";
            this.pbLoading.Size = new System.Drawing.Size(30, 30);
            this.pbLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbLoading.TabIndex = 5;
            this.pbLoading.TabStop = false;
            this.pbLoading.Visible = false;
            // 
            // pnlDeviceMethodSelection
            // 
            this.pnlDeviceMethodSelection.Controls.Add(this.flowLayoutPanel1);
            this.pnlDeviceMethodSelection.Controls.Add(this.lblDevice);
            this.pnlDeviceMethodSelection.Controls.Add(this.lblTypeOfDevice);
            this.pnlDeviceMethodSelection.Controls.Add(this.cmbTypeOfDevice);
            this.pnlDeviceMethodSelection.Controls.Add(this.cmbDeviceList);
            this.pnlDeviceMethodSelection.Location = new System.Drawing.Point(195, 220);
            this.pnlDeviceMethodSelection.Name = "pnlDeviceMethodSelection";
            this.pnlDeviceMethodSelection.Size = new System.Drawing.Size(418, 218);
            this.pnlDeviceMethodSelection.TabIndex = 4;
            // 
            // cmbTypeOfDevice
            // 
            this.cmbTypeOfDevice.Items.AddRange(new object[] {
            "Ingenico",
            "IDTech"});
            this.cmbTypeOfDevice.Location = new System.Drawing.Point(160, 18);
            this.cmbTypeOfDevice.Name = "cmbTypeOfDevice";
            this.cmbTypeOfDevice.Size = new System.Drawing.Size(205, 21);
            this.cmbTypeOfDevice.TabIndex = 4;
            this.cmbTypeOfDevice.SelectedIndexChanged += new System.EventHandler(this.cmbTypeOfDevice_SelectedIndexChanged);
            // 
            // cmbDeviceList
            // 
            this.cmbDeviceList.FormattingEnabled = true;
            this.cmbDeviceList.Location = new System.Drawing.Point(160, 53);
            this.cmbDeviceList.Name = "cmbDeviceList";
            this.cmbDeviceList.Size = new System.Drawing.Size(205, 21);
            this.cmbDeviceList.TabIndex = 3;
            this.cmbDeviceList.Text = "Select Device";
            this.cmbDeviceList.Visible = false;
            this.cmbDeviceList.SelectedValueChanged += new System.EventHandler(this.cmbDeviceList_SelectedValueChanged);
            // 
            // btnChip
            // 
            this.btnChip.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnChip.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnChip.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnChip.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnChip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChip.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChip.ForeColor = System.Drawing.Color.Navy;
            this.btnChip.Location = new System.Drawing.Point(3, 49);
            this.btnChip.Name = "btnChip";
            this.btnChip.Size = new System.Drawing.Size(300, 40);
            this.btnChip.TabIndex = 1;
            this.btnChip.Text = "Chip";
            this.btnChip.UseVisualStyleBackColor = false;
            this.btnChip.Visible = false;
            // 
            // btnSwipe
            // 
            this.btnSwipe.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnSwipe.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnSwipe.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnSwipe.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnSwipe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSwipe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSwipe.ForeColor = System.Drawing.Color.Navy;
            this.btnSwipe.Location = new System.Drawing.Point(3, 3);
            this.btnSwipe.Name = "btnSwipe";
            this.btnSwipe.Size = new System.Drawing.Size(300, 40);
            this.btnSwipe.TabIndex = 0;
            this.btnSwipe.Text = "Swipe";
            this.btnSwipe.UseVisualStyleBackColor = false;
            this.btnSwipe.Visible = false;
            // 
            // pbCancel
            // 
            this.pbCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbCancel.BackColor = System.Drawing.Color.Transparent;
            this.pbCancel.Image = global::TelreTia.Common.Editors.Properties.Resources.delete_sign_25x25;
            this.pbCancel.Location = new System.Drawing.Point(744, 5);
            this.pbCancel.Margin = new System.Windows.Forms.Padding(0);
            this.pbCancel.Name = "pbCancel";
            this.pbCancel.Size = new System.Drawing.Size(25, 25);
            this.pbCancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbCancel.TabIndex = 2;
            this.pbCancel.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::TelreTia.Common.Editors.Properties.Resources.Telretia_Pay;
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(160, 40);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(485, 140);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lblTypeOfDevice
            // 
            this.lblTypeOfDevice.AutoSize = true;
            this.lblTypeOfDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTypeOfDevice.ForeColor = System.Drawing.Color.Navy;
            this.lblTypeOfDevice.Location = new System.Drawing.Point(62, 18);
            this.lblTypeOfDevice.Name = "lblTypeOfDevice";
            this.lblTypeOfDevice.Size = new System.Drawing.Size(89, 18);
            this.lblTypeOfDevice.TabIndex = 5;
            this.lblTypeOfDevice.Text = "Device Type";
            // 
            // lblDevice
            // 
            this.lblDevice.AutoSize = true;
            this.lblDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDevice.ForeColor = System.Drawing.Color.Navy;
            this.lblDevice.Location = new System.Drawing.Point(62, 56);
            this.lblDevice.Name = "lblDevice";
            this.lblDevice.Size = new System.Drawing.Size(53, 18);
            this.lblDevice.TabIndex = 6;
            this.lblDevice.Text = "Device";
            this.lblDevice.Visible = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnSwipe);
            this.flowLayoutPanel1.Controls.Add(this.btnChip);
            this.flowLayoutPanel1.Controls.Add(this.btnStartCloudTerminal);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(65, 100);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(312, 100);
            this.flowLayoutPanel1.TabIndex = 7;
            // 
            // btnStartCloudTerminal
            // 
            this.btnStartCloudTerminal.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnStartCloudTerminal.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnStartCloudTerminal.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnStartCloudTerminal.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnStartCloudTerminal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStartCloudTerminal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartCloudTerminal.ForeColor = System.Drawing.Color.Navy;
            this.btnStartCloudTerminal.Location = new System.Drawing.Point(3, 95);
            this.btnStartCloudTerminal.Name = "btnStartCloudTerminal";
            this.btnStartCloudTerminal.Size = new System.Drawing.Size(300, 40);
            this.btnStartCloudTerminal.TabIndex = 2;
            this.btnStartCloudTerminal.Text = "Start Transaction";
            this.btnStartCloudTerminal.UseVisualStyleBackColor = false;
            this.btnStartCloudTerminal.Visible = false;
            this.btnStartCloudTerminal.Click += new System.EventHandler(this.btnStartCloudTerminal_Click);
            // 
            // SelectDevice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "SelectDevice";
            this.Size = new System.Drawing.Size(800, 450);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoading)).EndInit();
            this.pnlDeviceMethodSelection.ResumeLayout(false);
            this.pnlDeviceMethodSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pbCancel;
        private System.Windows.Forms.Button btnSwipe;
        private System.Windows.Forms.Button btnChip;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ComboBox cmbDeviceList;
        private System.Windows.Forms.Panel pnlDeviceMethodSelection;
        private System.Windows.Forms.PictureBox pbLoading;
        private System.Windows.Forms.Label lblLoadingDevices;
        private System.Windows.Forms.ComboBox cmbTypeOfDevice;
        private System.Windows.Forms.Label lblDevice;
        private System.Windows.Forms.Label lblTypeOfDevice;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnStartCloudTerminal;
    }
}
