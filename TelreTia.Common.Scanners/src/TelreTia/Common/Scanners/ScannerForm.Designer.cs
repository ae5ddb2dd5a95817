namespace TelreTia.Common.Scanners
{
    partial class ScannerForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScannerForm));
            this.pbScanFront = new System.Windows.Forms.PictureBox();
            this.lblScannerName = new System.Windows.Forms.Label();
            this.pbScanBack = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbScanType = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.rbScanBothSidesNo = new System.Windows.Forms.RadioButton();
            this.rbScanBothSidesYes = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.cbTagEntity = new System.Windows.Forms.ComboBox();
            this.cbTagType = new System.Windows.Forms.ComboBox();
            this.cbScanDocumentType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.llScanViewFull = new System.Windows.Forms.LinkLabel();
            this.pScanOneSide = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.pbScanOneSide = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbScanFront)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbScanBack)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.pScanOneSide.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbScanOneSide)).BeginInit();
            this.SuspendLayout();
            // 
            // pbScanFront
            // 
            this.pbScanFront.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pbScanFront.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbScanFront.Location = new System.Drawing.Point(6, 77);
            this.pbScanFront.Name = "pbScanFront";
            this.pbScanFront.Size = new System.Drawing.Size(315, 326);
            this.pbScanFront.TabIndex = 0;
            this.pbScanFront.TabStop = false;
            // 
            // lblScannerName
            // 
            this.lblScannerName.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblScannerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblScannerName.Font = new System.Drawing.Font("Cambria", 24F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScannerName.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblScannerName.Image = global::TelreTia.Common.Scanners.Properties.Resources.Scanner_bkgnd2;
            this.lblScannerName.Location = new System.Drawing.Point(-1, -4);
            this.lblScannerName.Name = "lblScannerName";
            this.lblScannerName.Size = new System.Drawing.Size(654, 53);
            this.lblScannerName.TabIndex = 1;
            this.lblScannerName.Text = "ScanShell 3000";
            this.lblScannerName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbScanBack
            // 
            this.pbScanBack.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pbScanBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbScanBack.Location = new System.Drawing.Point(331, 77);
            this.pbScanBack.Name = "pbScanBack";
            this.pbScanBack.Size = new System.Drawing.Size(315, 326);
            this.pbScanBack.TabIndex = 2;
            this.pbScanBack.TabStop = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(315, 23);
            this.label1.TabIndex = 3;
            this.label1.Text = "Front";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(331, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(315, 23);
            this.label2.TabIndex = 4;
            this.label2.Text = "Back";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbScanType);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.rbScanBothSidesNo);
            this.groupBox1.Controls.Add(this.rbScanBothSidesYes);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.cbTagEntity);
            this.groupBox1.Controls.Add(this.cbTagType);
            this.groupBox1.Controls.Add(this.cbScanDocumentType);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(12, 422);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(629, 156);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Scan Settings";
            // 
            // cbScanType
            // 
            this.cbScanType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbScanType.FormattingEnabled = true;
            this.cbScanType.Items.AddRange(new object[] {
            "Standard (As Image)",
            "OCR Scan - Read and Store Data (recomended for Drivers License)"});
            this.cbScanType.Location = new System.Drawing.Point(175, 93);
            this.cbScanType.Name = "cbScanType";
            this.cbScanType.Size = new System.Drawing.Size(365, 21);
            this.cbScanType.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(38, 96);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(62, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "Scan Type:";
            // 
            // rbScanBothSidesNo
            // 
            this.rbScanBothSidesNo.AutoSize = true;
            this.rbScanBothSidesNo.Checked = true;
            this.rbScanBothSidesNo.Location = new System.Drawing.Point(283, 130);
            this.rbScanBothSidesNo.Name = "rbScanBothSidesNo";
            this.rbScanBothSidesNo.Size = new System.Drawing.Size(39, 17);
            this.rbScanBothSidesNo.TabIndex = 10;
            this.rbScanBothSidesNo.TabStop = true;
            this.rbScanBothSidesNo.Text = "No";
            this.rbScanBothSidesNo.UseVisualStyleBackColor = true;
            this.rbScanBothSidesNo.CheckedChanged += new System.EventHandler(this.rbScanBothSidesNo_CheckedChanged);
            // 
            // rbScanBothSidesYes
            // 
            this.rbScanBothSidesYes.AutoSize = true;
            this.rbScanBothSidesYes.Location = new System.Drawing.Point(234, 130);
            this.rbScanBothSidesYes.Name = "rbScanBothSidesYes";
            this.rbScanBothSidesYes.Size = new System.Drawing.Size(43, 17);
            this.rbScanBothSidesYes.TabIndex = 9;
            this.rbScanBothSidesYes.Text = "Yes";
            this.rbScanBothSidesYes.UseVisualStyleBackColor = true;
            this.rbScanBothSidesYes.CheckedChanged += new System.EventHandler(this.rbScanBothSidesYes_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(38, 130);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(190, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Scan both sides of document at once?";
            // 
            // cbTagEntity
            // 
            this.cbTagEntity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTagEntity.FormattingEnabled = true;
            this.cbTagEntity.Location = new System.Drawing.Point(325, 60);
            this.cbTagEntity.Name = "cbTagEntity";
            this.cbTagEntity.Size = new System.Drawing.Size(215, 21);
            this.cbTagEntity.TabIndex = 7;
            // 
            // cbTagType
            // 
            this.cbTagType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTagType.FormattingEnabled = true;
            this.cbTagType.Items.AddRange(new object[] {
            "Customer",
            "Hauler",
            "Seller",
            "Vehicle",
            "Product",
            "Weighing",
            "Project",
            "Department",
            "User"});
            this.cbTagType.Location = new System.Drawing.Point(175, 60);
            this.cbTagType.Name = "cbTagType";
            this.cbTagType.Size = new System.Drawing.Size(143, 21);
            this.cbTagType.TabIndex = 6;
            this.cbTagType.SelectedIndexChanged += new System.EventHandler(this.cbTagType_SelectedIndexChanged);
            // 
            // cbScanDocumentType
            // 
            this.cbScanDocumentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbScanDocumentType.FormattingEnabled = true;
            this.cbScanDocumentType.Items.AddRange(new object[] {
            "Drivers License",
            "Document",
            "Check",
            "Passport",
            "Picture"});
            this.cbScanDocumentType.Location = new System.Drawing.Point(175, 24);
            this.cbScanDocumentType.Name = "cbScanDocumentType";
            this.cbScanDocumentType.Size = new System.Drawing.Size(365, 21);
            this.cbScanDocumentType.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(38, 63);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(109, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Attach Document To:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Document Type:";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(269, 584);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(112, 36);
            this.button1.TabIndex = 6;
            this.button1.Text = "Scan Document";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // llScanViewFull
            // 
            this.llScanViewFull.AutoSize = true;
            this.llScanViewFull.Location = new System.Drawing.Point(304, 409);
            this.llScanViewFull.Name = "llScanViewFull";
            this.llScanViewFull.Size = new System.Drawing.Size(49, 13);
            this.llScanViewFull.TabIndex = 7;
            this.llScanViewFull.TabStop = true;
            this.llScanViewFull.Text = "View Full";
            this.llScanViewFull.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llScanViewFull_LinkClicked);
            // 
            // pScanOneSide
            // 
            this.pScanOneSide.Controls.Add(this.label8);
            this.pScanOneSide.Controls.Add(this.pbScanOneSide);
            this.pScanOneSide.Location = new System.Drawing.Point(6, 52);
            this.pScanOneSide.Name = "pScanOneSide";
            this.pScanOneSide.Size = new System.Drawing.Size(640, 354);
            this.pScanOneSide.TabIndex = 8;
            this.pScanOneSide.Visible = false;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(3, 1);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(637, 23);
            this.label8.TabIndex = 1;
            this.label8.Text = "Front";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbScanOneSide
            // 
            this.pbScanOneSide.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pbScanOneSide.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbScanOneSide.Location = new System.Drawing.Point(0, 25);
            this.pbScanOneSide.Name = "pbScanOneSide";
            this.pbScanOneSide.Size = new System.Drawing.Size(640, 326);
            this.pbScanOneSide.TabIndex = 0;
            this.pbScanOneSide.TabStop = false;
            // 
            // ScannerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(652, 623);
            this.Controls.Add(this.pScanOneSide);
            this.Controls.Add(this.llScanViewFull);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pbScanBack);
            this.Controls.Add(this.lblScannerName);
            this.Controls.Add(this.pbScanFront);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ScannerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TabText = "Scan";
            this.Text = "Scan";
            this.Load += new System.EventHandler(this.ScannerForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbScanFront)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbScanBack)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pScanOneSide.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbScanOneSide)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pbScanFront;
        private System.Windows.Forms.Label lblScannerName;
        private System.Windows.Forms.PictureBox pbScanBack;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbScanDocumentType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbTagType;
        private System.Windows.Forms.RadioButton rbScanBothSidesNo;
        private System.Windows.Forms.RadioButton rbScanBothSidesYes;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbScanType;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.LinkLabel llScanViewFull;
        private System.Windows.Forms.Panel pScanOneSide;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox pbScanOneSide;
        private System.Windows.Forms.ComboBox cbTagEntity;


    }
}
