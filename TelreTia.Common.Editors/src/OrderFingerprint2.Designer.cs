using System.Windows.Forms;
namespace TelreTia.Common.Editors
{
    partial class OrderFingerprint2
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

       

        private ToolStripButton tsbCapture;
        private PictureBox pictureBox1;
        private Label lblFingerprint;
        private ToolStrip tsOrder;
        private AxSigIDp.AxSigIDp1 axSigIDp11;

      
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderFingerprint2));
            this.tsbCapture = new System.Windows.Forms.ToolStripButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblFingerprint = new System.Windows.Forms.Label();
            this.tsOrder = new System.Windows.Forms.ToolStrip();
            this.axSigIDp11 = new AxSigIDp.AxSigIDp1();
            ((System.ComponentModel.ISupportInitialize)(this.axSigIDp11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tsOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsbCapture
            // 
            this.tsbCapture.CheckOnClick = true;
            this.tsbCapture.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsbCapture.ForeColor = System.Drawing.Color.White;
            this.tsbCapture.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCapture.Name = "tsbCapture";
            this.tsbCapture.Size = new System.Drawing.Size(55, 22);
            this.tsbCapture.Text = "Capture";
            this.tsbCapture.Click += new System.EventHandler(this.tsbCapture_Click);
            // 
            // axSigIDp11
            // 
            this.axSigIDp11.Enabled = true;
            this.axSigIDp11.Location = new System.Drawing.Point(258, 199);
            this.axSigIDp11.Name = "axSigIDp11";
            this.axSigIDp11.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axSigIDp11.OcxState")));
            this.axSigIDp11.Size = new System.Drawing.Size(49, 48);
            this.axSigIDp11.TabIndex = 19;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 25);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(148, 173);
            this.pictureBox1.TabIndex = 137;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
            // 
            // lblFingerprint
            // 
            this.lblFingerprint.AutoSize = true;
            this.lblFingerprint.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblFingerprint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFingerprint.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblFingerprint.Location = new System.Drawing.Point(0, 4);
            this.lblFingerprint.Name = "lblFingerprint";
            this.lblFingerprint.Size = new System.Drawing.Size(82, 16);
            this.lblFingerprint.TabIndex = 135;
            this.lblFingerprint.Text = "Fingerprint";
            this.lblFingerprint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsOrder
            // 
            this.tsOrder.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.tsOrder.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCapture});
            this.tsOrder.Location = new System.Drawing.Point(0, 0);
            this.tsOrder.Name = "tsOrder";
            this.tsOrder.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsOrder.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tsOrder.Size = new System.Drawing.Size(148, 25);
            this.tsOrder.TabIndex = 136;
            this.tsOrder.Text = "toolStrip1";
            // 
            // OrderFingerprint2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblFingerprint);
            this.Controls.Add(this.tsOrder);
            this.Controls.Add(this.axSigIDp11);
            this.Name = "OrderFingerprint2";
            this.Size = new System.Drawing.Size(148, 198);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tsOrder.ResumeLayout(false);
            this.tsOrder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axSigIDp11)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
