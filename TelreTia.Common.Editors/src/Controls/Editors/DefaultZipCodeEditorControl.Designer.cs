namespace TelreTia.Common.Editors.Controls.Editors
{
    partial class DefaultZipCodeEditorControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView lvZipCodes;
        private System.Windows.Forms.CheckBox chkSelectAll;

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
            this.lvZipCodes = new System.Windows.Forms.ListView();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lvZipCodes
            // 
            this.lvZipCodes.AllowColumnReorder = true;
            this.lvZipCodes.CheckBoxes = true;
            this.lvZipCodes.FullRowSelect = true;
            this.lvZipCodes.GridLines = true;
            this.lvZipCodes.LabelEdit = true;
            this.lvZipCodes.Location = new System.Drawing.Point(0, 0);
            this.lvZipCodes.Name = "lvZipCodes";
            this.lvZipCodes.Size = new System.Drawing.Size(344, 372);
            this.lvZipCodes.TabIndex = 0;
            this.lvZipCodes.UseCompatibleStateImageBehavior = false;
            this.lvZipCodes.View = System.Windows.Forms.View.Details;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Location = new System.Drawing.Point(4, 372);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(70, 17);
            this.chkSelectAll.TabIndex = 1;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
            // 
            // DefaultZipCodeEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.lvZipCodes);
            this.Name = "DefaultZipCodeEditorControl";
            this.Size = new System.Drawing.Size(347, 387);
            this.Load += new System.EventHandler(this.DefaultZipCodeEditorControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
