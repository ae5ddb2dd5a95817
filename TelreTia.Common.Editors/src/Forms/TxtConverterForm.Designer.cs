namespace TelreTia.Common.Editors.Forms
{
    partial class TxtConverterForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TxtConverterForm));
            this.lblSelect = new System.Windows.Forms.Label();
            this.cmbFilePath = new TelreTia.Common.UIControls.ACComboBox();
            this.btnConvert = new System.Windows.Forms.Button();
            this.infoConverter = new System.Windows.Forms.PictureBox();
            this.infoConverterTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.infoConverter)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSelect
            // 
            this.lblSelect.AutoSize = true;
            this.lblSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblSelect.Location = new System.Drawing.Point(8, 9);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new System.Drawing.Size(167, 16);
            this.lblSelect.TabIndex = 2;
            this.lblSelect.Text = "Select a file for conversion:";
            // 
            // cmbFilePath
            // 
            this.cmbFilePath.AutoComplete = true;
            this.cmbFilePath.BackColor = System.Drawing.SystemColors.Window;
            this.cmbFilePath.DisplayMember = "ItemText";
            this.cmbFilePath.FormattingEnabled = true;
            this.cmbFilePath.GroupMember = "";
            this.cmbFilePath.Location = new System.Drawing.Point(11, 28);
            this.cmbFilePath.MaskColor = System.Drawing.Color.Yellow;
            this.cmbFilePath.MaxDropDownItems = 20;
            this.cmbFilePath.Name = "cmbFilePath";
            this.cmbFilePath.Required = false;
            this.cmbFilePath.Size = new System.Drawing.Size(250, 21);
            this.cmbFilePath.TabIndex = 3;
            this.cmbFilePath.ValueMember = "ItemValue";
            // 
            // btnConvert
            // 
            this.btnConvert.Location = new System.Drawing.Point(268, 28);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(73, 21);
            this.btnConvert.TabIndex = 4;
            this.btnConvert.Text = "Convert";
            this.btnConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // infoConverter
            // 
            this.infoConverter.Image = ((System.Drawing.Image)(resources.GetObject("infoConverter.Image")));
            this.infoConverter.Location = new System.Drawing.Point(325, 9);
            this.infoConverter.Name = "infoConverter";
            this.infoConverter.Size = new System.Drawing.Size(16, 17);
            this.infoConverter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.infoConverter.TabIndex = 140;
            this.infoConverter.TabStop = false;
            this.infoConverterTip.SetToolTip(this.infoConverter, "Select a file from the list and click the convert button, \nthis will change the variables on the file from EU variables to US variables.");
            // 
            // TxtConverterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 61);
            this.Controls.Add(this.infoConverter);
            this.Controls.Add(this.btnConvert);
            this.Controls.Add(this.cmbFilePath);
            this.Controls.Add(this.lblSelect);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(369, 99);
            this.Name = "TxtConverterForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = ".txt Converter";
            ((System.ComponentModel.ISupportInitialize)(this.infoConverter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblSelect;
        private TelreTia.Common.UIControls.ACComboBox cmbFilePath;
        private System.Windows.Forms.Button btnConvert;
        private System.Windows.Forms.PictureBox infoConverter;
        private System.Windows.Forms.ToolTip infoConverterTip;
    }
}
