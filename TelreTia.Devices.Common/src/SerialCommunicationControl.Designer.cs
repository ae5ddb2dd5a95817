namespace TelreTia.Devices.Common
{
    partial class SerialCommunicationControl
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
            this.grp = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.nupWriteTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblWriteTimeout = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.nupReadTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblReadTimeout = new System.Windows.Forms.Label();
            this.chkDTREnable = new System.Windows.Forms.CheckBox();
            this.chkRTSEnable = new System.Windows.Forms.CheckBox();
            this.cmbCOMPorts = new TelreTia.Common.UIControls.ACComboBox();
            this.lblCOMPort = new System.Windows.Forms.Label();
            this.lblBitsPerSecond = new System.Windows.Forms.Label();
            this.cmbBytesPerSecond = new TelreTia.Common.UIControls.ACComboBox();
            this.lblDataBits = new System.Windows.Forms.Label();
            this.cmbDataBits = new TelreTia.Common.UIControls.ACComboBox();
            this.cmbHandshake = new TelreTia.Common.UIControls.ACComboBox();
            this.lblParity = new System.Windows.Forms.Label();
            this.lblHandshake = new System.Windows.Forms.Label();
            this.cmbParities = new TelreTia.Common.UIControls.ACComboBox();
            this.cmbStopBits = new TelreTia.Common.UIControls.ACComboBox();
            this.lblStopBits = new System.Windows.Forms.Label();
            this.grp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupWriteTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupReadTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // grp
            // 
            this.grp.Controls.Add(this.label1);
            this.grp.Controls.Add(this.nupWriteTimeout);
            this.grp.Controls.Add(this.lblWriteTimeout);
            this.grp.Controls.Add(this.label10);
            this.grp.Controls.Add(this.nupReadTimeout);
            this.grp.Controls.Add(this.lblReadTimeout);
            this.grp.Controls.Add(this.chkDTREnable);
            this.grp.Controls.Add(this.chkRTSEnable);
            this.grp.Controls.Add(this.cmbCOMPorts);
            this.grp.Controls.Add(this.lblCOMPort);
            this.grp.Controls.Add(this.lblBitsPerSecond);
            this.grp.Controls.Add(this.cmbBytesPerSecond);
            this.grp.Controls.Add(this.lblDataBits);
            this.grp.Controls.Add(this.cmbDataBits);
            this.grp.Controls.Add(this.cmbHandshake);
            this.grp.Controls.Add(this.lblParity);
            this.grp.Controls.Add(this.lblHandshake);
            this.grp.Controls.Add(this.cmbParities);
            this.grp.Controls.Add(this.cmbStopBits);
            this.grp.Controls.Add(this.lblStopBits);
            this.grp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grp.Location = new System.Drawing.Point(0, 0);
            this.grp.Name = "grp";
            this.grp.Size = new System.Drawing.Size(440, 158);
            this.grp.TabIndex = 27;
            this.grp.TabStop = false;
            this.grp.Text = "Communication details";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(180, 128);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 13);
            this.label1.TabIndex = 28;
            this.label1.Text = "ms";
            // 
            // nupWriteTimeout
            // 
            this.nupWriteTimeout.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nupWriteTimeout.Location = new System.Drawing.Point(100, 126);
            this.nupWriteTimeout.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.nupWriteTimeout.Name = "nupWriteTimeout";
            this.nupWriteTimeout.Size = new System.Drawing.Size(70, 20);
            this.nupWriteTimeout.TabIndex = 27;
            this.nupWriteTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblWriteTimeout
            // 
            this.lblWriteTimeout.AutoSize = true;
            this.lblWriteTimeout.Location = new System.Drawing.Point(9, 128);
            this.lblWriteTimeout.Name = "lblWriteTimeout";
            this.lblWriteTimeout.Size = new System.Drawing.Size(69, 13);
            this.lblWriteTimeout.TabIndex = 26;
            this.lblWriteTimeout.Text = "Write timeout";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(180, 102);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(20, 13);
            this.label10.TabIndex = 25;
            this.label10.Text = "ms";
            // 
            // nupReadTimeout
            // 
            this.nupReadTimeout.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nupReadTimeout.Location = new System.Drawing.Point(100, 100);
            this.nupReadTimeout.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.nupReadTimeout.Name = "nupReadTimeout";
            this.nupReadTimeout.Size = new System.Drawing.Size(70, 20);
            this.nupReadTimeout.TabIndex = 24;
            this.nupReadTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblReadTimeout
            // 
            this.lblReadTimeout.AutoSize = true;
            this.lblReadTimeout.Location = new System.Drawing.Point(9, 102);
            this.lblReadTimeout.Name = "lblReadTimeout";
            this.lblReadTimeout.Size = new System.Drawing.Size(70, 13);
            this.lblReadTimeout.TabIndex = 23;
            this.lblReadTimeout.Text = "Read timeout";
            // 
            // chkDTREnable
            // 
            this.chkDTREnable.AutoSize = true;
            this.chkDTREnable.Location = new System.Drawing.Point(319, 126);
            this.chkDTREnable.Name = "chkDTREnable";
            this.chkDTREnable.Size = new System.Drawing.Size(90, 17);
            this.chkDTREnable.TabIndex = 22;
            this.chkDTREnable.Text = "DTR enabled";
            this.chkDTREnable.UseVisualStyleBackColor = true;
            // 
            // chkRTSEnable
            // 
            this.chkRTSEnable.AutoSize = true;
            this.chkRTSEnable.Location = new System.Drawing.Point(319, 100);
            this.chkRTSEnable.Name = "chkRTSEnable";
            this.chkRTSEnable.Size = new System.Drawing.Size(89, 17);
            this.chkRTSEnable.TabIndex = 21;
            this.chkRTSEnable.Text = "RTS enabled";
            this.chkRTSEnable.UseVisualStyleBackColor = true;
            // 
            // cmbCOMPorts
            // 
            this.cmbCOMPorts.AutoComplete = true;
            this.cmbCOMPorts.BackColor = System.Drawing.Color.LightPink;
            this.cmbCOMPorts.DisplayMember = "ItemText";
            this.cmbCOMPorts.FormattingEnabled = true;
            this.cmbCOMPorts.Location = new System.Drawing.Point(100, 19);
            this.cmbCOMPorts.MaskColor = System.Drawing.Color.Yellow;
            this.cmbCOMPorts.Name = "cmbCOMPorts";
            this.cmbCOMPorts.Required = true;
            this.cmbCOMPorts.Size = new System.Drawing.Size(100, 21);
            this.cmbCOMPorts.TabIndex = 10;
            this.cmbCOMPorts.ValueMember = "ItemValue";
            // 
            // lblCOMPort
            // 
            this.lblCOMPort.AutoSize = true;
            this.lblCOMPort.Location = new System.Drawing.Point(9, 22);
            this.lblCOMPort.Name = "lblCOMPort";
            this.lblCOMPort.Size = new System.Drawing.Size(52, 13);
            this.lblCOMPort.TabIndex = 9;
            this.lblCOMPort.Text = "COM port";
            // 
            // lblBitsPerSecond
            // 
            this.lblBitsPerSecond.AutoSize = true;
            this.lblBitsPerSecond.Location = new System.Drawing.Point(9, 49);
            this.lblBitsPerSecond.Name = "lblBitsPerSecond";
            this.lblBitsPerSecond.Size = new System.Drawing.Size(80, 13);
            this.lblBitsPerSecond.TabIndex = 11;
            this.lblBitsPerSecond.Text = "Bits per second";
            // 
            // cmbBytesPerSecond
            // 
            this.cmbBytesPerSecond.AutoComplete = true;
            this.cmbBytesPerSecond.BackColor = System.Drawing.Color.LightPink;
            this.cmbBytesPerSecond.DisplayMember = "ItemText";
            this.cmbBytesPerSecond.FormattingEnabled = true;
            this.cmbBytesPerSecond.Location = new System.Drawing.Point(100, 46);
            this.cmbBytesPerSecond.MaskColor = System.Drawing.Color.Yellow;
            this.cmbBytesPerSecond.Name = "cmbBytesPerSecond";
            this.cmbBytesPerSecond.Required = true;
            this.cmbBytesPerSecond.Size = new System.Drawing.Size(100, 21);
            this.cmbBytesPerSecond.TabIndex = 12;
            this.cmbBytesPerSecond.ValueMember = "ItemValue";
            // 
            // lblDataBits
            // 
            this.lblDataBits.AutoSize = true;
            this.lblDataBits.Location = new System.Drawing.Point(9, 76);
            this.lblDataBits.Name = "lblDataBits";
            this.lblDataBits.Size = new System.Drawing.Size(49, 13);
            this.lblDataBits.TabIndex = 13;
            this.lblDataBits.Text = "Data bits";
            // 
            // cmbDataBits
            // 
            this.cmbDataBits.AutoComplete = true;
            this.cmbDataBits.BackColor = System.Drawing.Color.LightPink;
            this.cmbDataBits.DisplayMember = "ItemText";
            this.cmbDataBits.FormattingEnabled = true;
            this.cmbDataBits.Location = new System.Drawing.Point(100, 73);
            this.cmbDataBits.MaskColor = System.Drawing.Color.Yellow;
            this.cmbDataBits.Name = "cmbDataBits";
            this.cmbDataBits.Required = true;
            this.cmbDataBits.Size = new System.Drawing.Size(100, 21);
            this.cmbDataBits.TabIndex = 14;
            this.cmbDataBits.ValueMember = "ItemValue";
            // 
            // cmbHandshake
            // 
            this.cmbHandshake.AutoComplete = true;
            this.cmbHandshake.BackColor = System.Drawing.Color.LightPink;
            this.cmbHandshake.DisplayMember = "ItemText";
            this.cmbHandshake.FormattingEnabled = true;
            this.cmbHandshake.Location = new System.Drawing.Point(319, 73);
            this.cmbHandshake.MaskColor = System.Drawing.Color.Yellow;
            this.cmbHandshake.Name = "cmbHandshake";
            this.cmbHandshake.Required = true;
            this.cmbHandshake.Size = new System.Drawing.Size(100, 21);
            this.cmbHandshake.TabIndex = 20;
            this.cmbHandshake.ValueMember = "ItemValue";
            // 
            // lblParity
            // 
            this.lblParity.AutoSize = true;
            this.lblParity.Location = new System.Drawing.Point(231, 22);
            this.lblParity.Name = "lblParity";
            this.lblParity.Size = new System.Drawing.Size(33, 13);
            this.lblParity.TabIndex = 15;
            this.lblParity.Text = "Parity";
            // 
            // lblHandshake
            // 
            this.lblHandshake.AutoSize = true;
            this.lblHandshake.Location = new System.Drawing.Point(231, 76);
            this.lblHandshake.Name = "lblHandshake";
            this.lblHandshake.Size = new System.Drawing.Size(62, 13);
            this.lblHandshake.TabIndex = 19;
            this.lblHandshake.Text = "Handshake";
            // 
            // cmbParities
            // 
            this.cmbParities.AutoComplete = true;
            this.cmbParities.BackColor = System.Drawing.Color.LightPink;
            this.cmbParities.DisplayMember = "ItemText";
            this.cmbParities.FormattingEnabled = true;
            this.cmbParities.Location = new System.Drawing.Point(319, 19);
            this.cmbParities.MaskColor = System.Drawing.Color.Yellow;
            this.cmbParities.Name = "cmbParities";
            this.cmbParities.Required = true;
            this.cmbParities.Size = new System.Drawing.Size(100, 21);
            this.cmbParities.TabIndex = 16;
            this.cmbParities.ValueMember = "ItemValue";
            // 
            // cmbStopBits
            // 
            this.cmbStopBits.AutoComplete = true;
            this.cmbStopBits.BackColor = System.Drawing.Color.LightPink;
            this.cmbStopBits.DisplayMember = "ItemText";
            this.cmbStopBits.FormattingEnabled = true;
            this.cmbStopBits.Location = new System.Drawing.Point(319, 46);
            this.cmbStopBits.MaskColor = System.Drawing.Color.Yellow;
            this.cmbStopBits.Name = "cmbStopBits";
            this.cmbStopBits.Required = true;
            this.cmbStopBits.Size = new System.Drawing.Size(100, 21);
            this.cmbStopBits.TabIndex = 18;
            this.cmbStopBits.ValueMember = "ItemValue";
            // 
            // lblStopBits
            // 
            this.lblStopBits.AutoSize = true;
            this.lblStopBits.Location = new System.Drawing.Point(231, 49);
            this.lblStopBits.Name = "lblStopBits";
            this.lblStopBits.Size = new System.Drawing.Size(48, 13);
            this.lblStopBits.TabIndex = 17;
            this.lblStopBits.Text = "Stop bits";
            // 
            // SerialCommunicationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grp);
            this.Name = "SerialCommunicationControl";
            this.Size = new System.Drawing.Size(440, 158);
            this.grp.ResumeLayout(false);
            this.grp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupWriteTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupReadTimeout)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grp;
        private TelreTia.Common.UIControls.ACComboBox cmbCOMPorts;
        private System.Windows.Forms.Label lblCOMPort;
        private System.Windows.Forms.Label lblBitsPerSecond;
        private TelreTia.Common.UIControls.ACComboBox cmbBytesPerSecond;
        private System.Windows.Forms.Label lblDataBits;
        private TelreTia.Common.UIControls.ACComboBox cmbDataBits;
        private TelreTia.Common.UIControls.ACComboBox cmbHandshake;
        private System.Windows.Forms.Label lblParity;
        private System.Windows.Forms.Label lblHandshake;
        private TelreTia.Common.UIControls.ACComboBox cmbParities;
        private TelreTia.Common.UIControls.ACComboBox cmbStopBits;
        private System.Windows.Forms.Label lblStopBits;
        private System.Windows.Forms.CheckBox chkDTREnable;
        private System.Windows.Forms.CheckBox chkRTSEnable;
        private System.Windows.Forms.Label lblReadTimeout;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nupWriteTimeout;
        private System.Windows.Forms.Label lblWriteTimeout;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown nupReadTimeout;
    }
}
