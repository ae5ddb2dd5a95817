namespace TelreTia.Common.Editors
{
    partial class OrderDriversLicenseView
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

        private void InitializeComponent()
        {
            this.lblDLView = new System.Windows.Forms.Label();
            this.pnlProjects = new System.Windows.Forms.Panel();
            this.pbDriversLicense = new System.Windows.Forms.PictureBox();
            this.pnlProjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDriversLicense)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDLView
            // 
            this.lblDLView.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblDLView.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDLView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblDLView.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblDLView.Location = new System.Drawing.Point(0, 0);
            this.lblDLView.Name = "lblDLView";
            this.lblDLView.Size = new System.Drawing.Size(248, 24);
            this.lblDLView.TabIndex = 1;
            this.lblDLView.Text = "Drivers License";
            this.lblDLView.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pnlProjects
            // 
            this.pnlProjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProjects.Controls.Add(this.pbDriversLicense);
            this.pnlProjects.Controls.Add(this.lblDLView);
            this.pnlProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProjects.Location = new System.Drawing.Point(0, 0);
            this.pnlProjects.Margin = new System.Windows.Forms.Padding(1);
            this.pnlProjects.Name = "pnlProjects";
            this.pnlProjects.Size = new System.Drawing.Size(250, 151);
            this.pnlProjects.TabIndex = 5;
            // 
            // pbDriversLicense
            // 
            this.pbDriversLicense.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbDriversLicense.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbDriversLicense.Location = new System.Drawing.Point(0, 24);
            this.pbDriversLicense.Name = "pbDriversLicense";
            this.pbDriversLicense.Size = new System.Drawing.Size(248, 125);
            this.pbDriversLicense.TabIndex = 131;
            this.pbDriversLicense.TabStop = false;
            this.pbDriversLicense.DoubleClick += new System.EventHandler(this.pbDriversLicense_DoubleClick_1);
            // 
            // OrderDriversLicenseView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlProjects);
            this.Name = "OrderDriversLicenseView";
            this.Size = new System.Drawing.Size(250, 151);
            this.pnlProjects.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbDriversLicense)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblDLView;
        private System.Windows.Forms.Panel pnlProjects;
        private System.Windows.Forms.PictureBox pbDriversLicense;
    }
}
