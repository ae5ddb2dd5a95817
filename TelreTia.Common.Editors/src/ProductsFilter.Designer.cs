namespace TelreTia.Common.Editors
{
    partial class ProductsFilter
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
            this.txtFilter = new TelreTia.Common.UIControls.InputTextBox();
            this.SuspendLayout();
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilter.BackColor = System.Drawing.SystemColors.Window;
            this.txtFilter.DisplayMask = null;
            this.txtFilter.ErrorIconOnLeft = false;
            this.txtFilter.Location = new System.Drawing.Point(98, 2);
            this.txtFilter.MaskColor = System.Drawing.Color.Yellow;
            this.txtFilter.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtFilter.MaskedDecimalDigits = 0;
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Required = false;
            this.txtFilter.Size = new System.Drawing.Size(137, 20);
            this.txtFilter.TabIndex = 21;
            // 
            // ProductsFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtFilter);
            this.Name = "ProductsFilter";
            this.Size = new System.Drawing.Size(238, 36);
            this.Controls.SetChildIndex(this.txtFilter, 0);
            this.Controls.SetChildIndex(this.chkShowDeleted, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TelreTia.Common.UIControls.InputTextBox txtFilter;
    }
}
