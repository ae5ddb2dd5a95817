namespace TelreTia.Common.Payments
{
    partial class EPadVisionForm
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

        private void InitializeComponent()
        {
            this.picSignature = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picSignature)).BeginInit();
            this.SuspendLayout();
            // 
            // picSignature
            // 
            this.picSignature.BackColor = System.Drawing.Color.White;
            this.picSignature.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picSignature.Location = new System.Drawing.Point(144, 26);
            this.picSignature.Name = "picSignature";
            this.picSignature.Size = new System.Drawing.Size(221, 140);
            this.picSignature.TabIndex = 11;
            this.picSignature.TabStop = false;
            // 
            // EPadVisionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 189);
            this.Controls.Add(this.picSignature);
            this.Name = "EPadVisionForm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "EPadVisionForm";
            ((System.ComponentModel.ISupportInitialize)(this.picSignature)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox picSignature;
    }
}
