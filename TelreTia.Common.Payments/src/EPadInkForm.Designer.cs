namespace TelreTia.Common.Payments
{
    partial class EPadInkForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EPadInkForm));
            this.pad = new AxEpadInkLib.AxEpadInk();
            this.picSignature = new System.Windows.Forms.PictureBox();
            this.tmrDone = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSignature)).BeginInit();
            this.SuspendLayout();
            // 
            // pad
            // 
            this.pad.Enabled = true;
            this.pad.Location = new System.Drawing.Point(12, 12);
            this.pad.Name = "pad";
            this.pad.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("pad.OcxState")));
            this.pad.Size = new System.Drawing.Size(100, 50);
            this.pad.TabIndex = 1;
            // 
            // picSignature
            // 
            this.picSignature.BackColor = System.Drawing.Color.White;
            this.picSignature.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picSignature.Location = new System.Drawing.Point(132, 12);
            this.picSignature.Name = "picSignature";
            this.picSignature.Size = new System.Drawing.Size(207, 103);
            this.picSignature.TabIndex = 10;
            this.picSignature.TabStop = false;
            // 
            // tmrDone
            // 
            this.tmrDone.Interval = 3000;
            this.tmrDone.Tick += new System.EventHandler(this.tmrDone_Tick);
            // 
            // EPadInkForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 189);
            this.Controls.Add(this.picSignature);
            this.Controls.Add(this.pad);
            this.Name = "EPadInkForm";
            this.Text = "EPadInkForm";
            ((System.ComponentModel.ISupportInitialize)(this.pad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSignature)).EndInit();
            this.ResumeLayout(false);
        }

        private AxEpadInkLib.AxEpadInk pad;
        private System.Windows.Forms.PictureBox picSignature;
        private System.Windows.Forms.Timer tmrDone;
    }
}
