namespace TelreTia.Devices.Common
{
    partial class OPCCommunicationControl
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
            this.cmbEndpoints = new TelreTia.Common.UIControls.ACComboBox();
            this.txtReadIPAddress = new TelreTia.Common.UIControls.InputTextBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.lblEndpoint = new System.Windows.Forms.Label();
            this.grp.SuspendLayout();
            this.SuspendLayout();
            // 
            // grp
            // 
            this.grp.Controls.Add(this.cmbEndpoints);
            this.grp.Controls.Add(this.txtReadIPAddress);
            this.grp.Controls.Add(this.lblIPAddress);
            this.grp.Controls.Add(this.lblEndpoint);
            this.grp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grp.Location = new System.Drawing.Point(0, 0);
            this.grp.Name = "grp";
            this.grp.Size = new System.Drawing.Size(440, 81);
            this.grp.TabIndex = 29;
            this.grp.TabStop = false;
            this.grp.Text = "Communication details";
            // 
            // cmbEndpoints
            // 
            this.cmbEndpoints.AutoComplete = true;
            this.cmbEndpoints.BackColor = System.Drawing.Color.LightPink;
            this.cmbEndpoints.DisplayMember = "ItemText";
            this.cmbEndpoints.FormattingEnabled = true;
            this.cmbEndpoints.GroupMember = "";
            this.cmbEndpoints.Location = new System.Drawing.Point(106, 45);
            this.cmbEndpoints.MaskColor = System.Drawing.Color.Yellow;
            this.cmbEndpoints.MaxDropDownItems = 20;
            this.cmbEndpoints.Name = "cmbEndpoints";
            this.cmbEndpoints.Required = true;
            this.cmbEndpoints.Size = new System.Drawing.Size(310, 21);
            this.cmbEndpoints.TabIndex = 24;
            this.cmbEndpoints.ValueMember = "ItemValue";
            this.cmbEndpoints.DropDown += new System.EventHandler(this.cmbEndpoints_DropDown);
            // 
            // txtReadIPAddress
            // 
            this.txtReadIPAddress.BackColor = System.Drawing.Color.LightPink;
            this.txtReadIPAddress.DisplayMask = null;
            this.txtReadIPAddress.ErrorIconOnLeft = false;
            this.txtReadIPAddress.Location = new System.Drawing.Point(106, 19);
            this.txtReadIPAddress.MaskColor = System.Drawing.Color.Yellow;
            this.txtReadIPAddress.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtReadIPAddress.MaskedDecimalDigits = 0;
            this.txtReadIPAddress.Name = "txtReadIPAddress";
            this.txtReadIPAddress.Required = true;
            this.txtReadIPAddress.Size = new System.Drawing.Size(310, 20);
            this.txtReadIPAddress.TabIndex = 22;
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.Location = new System.Drawing.Point(8, 22);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(57, 13);
            this.lblIPAddress.TabIndex = 21;
            this.lblIPAddress.Text = "IP address";
            // 
            // lblEndpoint
            // 
            this.lblEndpoint.AutoSize = true;
            this.lblEndpoint.Location = new System.Drawing.Point(8, 48);
            this.lblEndpoint.Name = "lblEndpoint";
            this.lblEndpoint.Size = new System.Drawing.Size(49, 13);
            this.lblEndpoint.TabIndex = 23;
            this.lblEndpoint.Text = "Endpoint";
            // 
            // OPCCommunicationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grp);
            this.Name = "OPCCommunicationControl";
            this.Size = new System.Drawing.Size(440, 81);
            this.grp.ResumeLayout(false);
            this.grp.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grp;
        private TelreTia.Common.UIControls.InputTextBox txtReadIPAddress;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.Label lblEndpoint;
        private TelreTia.Common.UIControls.ACComboBox cmbEndpoints;
    }
}
