namespace TelreTia.Common.ImportExport
{
    partial class ViewScript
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
            this.txtScript = new TelreTia.Common.UIControls.SyntaxHighlightingTextBox();
            this.SuspendLayout();
            // 
            // txtScript
            // 
            this.txtScript.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtScript.Location = new System.Drawing.Point(0, 0);
            this.txtScript.Name = "txtScript";
            this.txtScript.Size = new System.Drawing.Size(547, 369);
            this.txtScript.TabIndex = 0;
            this.txtScript.Text = "";
            // 
            // ViewScript
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 369);
            this.Controls.Add(this.txtScript);
            this.Name = "ViewScript";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "View Script";
            this.Load += new System.EventHandler(this.ViewScript_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private TelreTia.Common.UIControls.SyntaxHighlightingTextBox txtScript;
    }
}
