namespace TelreTia.Common.Editors
{
    partial class EncryptedTerminalPayment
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EncryptedTerminalPayment));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlProcess = new System.Windows.Forms.Panel();
            this.btnAuthorize = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblZip = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtZip = new System.Windows.Forms.MaskedTextBox();
            this.txtNameOnAccount = new System.Windows.Forms.TextBox();
            this.btnProcess = new System.Windows.Forms.Button();
            this.pbCancel = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.pnlProcess.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightGray;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.pnlProcess);
            this.panel1.Controls.Add(this.pbCancel);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new System.Drawing.Point(5, 5);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(790, 440);
            this.panel1.TabIndex = 2;
            // 
            // pnlProcess
            // 
            this.pnlProcess.Controls.Add(this.btnAuthorize);
            this.pnlProcess.Controls.Add(this.lblStatus);
            this.pnlProcess.Controls.Add(this.lblZip);
            this.pnlProcess.Controls.Add(this.lblName);
            this.pnlProcess.Controls.Add(this.txtZip);
            this.pnlProcess.Controls.Add(this.txtNameOnAccount);
            this.pnlProcess.Controls.Add(this.btnProcess);
            this.pnlProcess.Location = new System.Drawing.Point(199, 201);
            this.pnlProcess.Name = "pnlProcess";
            this.pnlProcess.Size = new System.Drawing.Size(418, 234);
            this.pnlProcess.TabIndex = 5;
            // 
            // btnAuthorize
            // 
            this.btnAuthorize.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnAuthorize.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnAuthorize.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnAuthorize.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.btnAuthorize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAuthorize.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnAuthorize.ForeColor = System.Drawing.Color.Navy;
            this.btnAuthorize.Location = new System.Drawing.Point(64, 177);
            this.btnAuthorize.Name = "btnAuthorize";
            this.btnAuthorize.Size = new System.Drawing.Size(300, 40);
            this.btnAuthorize.TabIndex = 6;
            this.btnAuthorize.Text = "Authorize";
            this.btnAuthorize.UseVisualStyleBackColor = false;
            this.btnAuthorize.Click += new System.EventHandler(this.btnAuthorize_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F);
            this.lblStatus.Location = new System.Drawing.Point(39, 16);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(340, 46);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblZip
            // 
            this.lblZip.AutoSize = true;
            this.lblZip.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblZip.Location = new System.Drawing.Point(62, 99);
            this.lblZip.Name = "lblZip";
            this.lblZip.Size = new System.Drawing.Size(67, 13);
            this.lblZip.TabIndex = 5;
            this.lblZip.Text = "Zip on Card";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblName.Location = new System.Drawing.Point(49, 72);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(80, 13);
            this.lblName.TabIndex = 4;
            this.lblName.Text = "Name on Card";
            // 
            // txtZip
            // 
            this.txtZip.Location = new System.Drawing.Point(142, 96);
            this.txtZip.Name = "txtZip";
            this.txtZip.Size = new System.Drawing.Size(223, 20);
            this.txtZip.TabIndex = 3;
            // 
            // txtNameOnAccount
            // 
            this.txtNameOnAccount.Location = new System.Drawing.Point(142, 69);
            this.txtNameOnAccount.Name = "txtNameOnAccount";
            this.txtNameOnAccount.Size = new System.Drawing.Size(223, 20);
            this.txtNameOnAccount.TabIndex = 2;
            // 
            // btnProcess
            // 
            this.btnProcess.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnProcess.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnProcess.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnProcess.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.btnProcess.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProcess.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnProcess.ForeColor = System.Drawing.Color.Navy;
            this.btnProcess.Location = new System.Drawing.Point(64, 129);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(300, 40);
            this.btnProcess.TabIndex = 0;
            this.btnProcess.Text = "Process";
            this.btnProcess.UseVisualStyleBackColor = false;
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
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
            this.pbCancel.Click += new System.EventHandler(this.pbCancel_Click);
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
            // EncryptedTerminalPayment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "EncryptedTerminalPayment";
            this.Size = new System.Drawing.Size(800, 450);
            this.panel1.ResumeLayout(false);
            this.pnlProcess.ResumeLayout(false);
            this.pnlProcess.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pbCancel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel pnlProcess;
        private System.Windows.Forms.Label lblZip;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.MaskedTextBox txtZip;
        private System.Windows.Forms.TextBox txtNameOnAccount;
        private System.Windows.Forms.Button btnProcess;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnAuthorize;
    }
}
