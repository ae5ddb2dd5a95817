namespace TelreTia.Common.Editors
{
    partial class OrderScanCTC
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
            this.lblScan = new System.Windows.Forms.Label();
            this.tsOrder = new System.Windows.Forms.ToolStrip();
            this.tsbStartScan = new System.Windows.Forms.ToolStripButton();
            this.pnlProjects = new System.Windows.Forms.Panel();
            this.lblInit = new System.Windows.Forms.Label();
            this.picScan = new System.Windows.Forms.PictureBox();
            this.tsOrder.SuspendLayout();
            this.pnlProjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picScan)).BeginInit();
            this.SuspendLayout();
            // 
            // lblScan
            // 
            this.lblScan.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblScan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScan.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblScan.Location = new System.Drawing.Point(0, 0);
            this.lblScan.Name = "lblScan";
            this.lblScan.Size = new System.Drawing.Size(94, 24);
            this.lblScan.TabIndex = 1;
            this.lblScan.Text = "CTC Scan";
            this.lblScan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsOrder
            // 
            this.tsOrder.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.tsOrder.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbStartScan});
            this.tsOrder.Location = new System.Drawing.Point(0, 0);
            this.tsOrder.Name = "tsOrder";
            this.tsOrder.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsOrder.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tsOrder.Size = new System.Drawing.Size(248, 25);
            this.tsOrder.TabIndex = 129;
            this.tsOrder.Text = "toolStrip1";
            // 
            // tsbStartScan
            // 
            this.tsbStartScan.CheckOnClick = true;
            this.tsbStartScan.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsbStartScan.ForeColor = System.Drawing.Color.White;
            this.tsbStartScan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStartScan.Name = "tsbStartScan";
            this.tsbStartScan.Size = new System.Drawing.Size(37, 22);
            this.tsbStartScan.Text = "Scan";
            this.tsbStartScan.Click += new System.EventHandler(this.tsbStart_Click);
            // 
            // pnlProjects
            // 
            this.pnlProjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProjects.Controls.Add(this.lblInit);
            this.pnlProjects.Controls.Add(this.picScan);
            this.pnlProjects.Controls.Add(this.lblScan);
            this.pnlProjects.Controls.Add(this.tsOrder);
            this.pnlProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProjects.Location = new System.Drawing.Point(0, 0);
            this.pnlProjects.Margin = new System.Windows.Forms.Padding(1);
            this.pnlProjects.Name = "pnlProjects";
            this.pnlProjects.Size = new System.Drawing.Size(250, 151);
            this.pnlProjects.TabIndex = 5;
            // 
            // lblInit
            // 
            this.lblInit.BackColor = System.Drawing.Color.White;
            this.lblInit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInit.Location = new System.Drawing.Point(0, 25);
            this.lblInit.Name = "lblInit";
            this.lblInit.Size = new System.Drawing.Size(248, 124);
            this.lblInit.TabIndex = 6;
            this.lblInit.Text = "Initializing...";
            this.lblInit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblInit.Visible = false;
            // 
            // picScan
            // 
            this.picScan.BackColor = System.Drawing.Color.White;
            this.picScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picScan.Location = new System.Drawing.Point(0, 25);
            this.picScan.Name = "picScan";
            this.picScan.Size = new System.Drawing.Size(248, 124);
            this.picScan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picScan.TabIndex = 130;
            this.picScan.TabStop = false;
            this.picScan.DoubleClick += new System.EventHandler(this.picScan_DoubleClick);
            // 
            // OrderScanCTC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlProjects);
            this.Name = "OrderScanCTC";
            this.Size = new System.Drawing.Size(250, 151);
            this.tsOrder.ResumeLayout(false);
            this.tsOrder.PerformLayout();
            this.pnlProjects.ResumeLayout(false);
            this.pnlProjects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picScan)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblScan;
        private System.Windows.Forms.ToolStrip tsOrder;
        private System.Windows.Forms.ToolStripButton tsbStartScan;
        private System.Windows.Forms.Panel pnlProjects;
        private System.Windows.Forms.PictureBox picScan;
        private System.Windows.Forms.Label lblInit;
    }
}
