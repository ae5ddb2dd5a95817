namespace TelreTia.Common.Editors
{
    partial class OrderLocationFrom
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.txtProjectName = new TelreTia.Common.UIControls.InputTextBox();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.lblProject = new System.Windows.Forms.Label();
            this.tsOrder = new System.Windows.Forms.ToolStrip();
            this.pnlProjects = new System.Windows.Forms.Panel();
            this.fromLocationQuickSelector = new QuickSelectorControl();
            this.pnlProjects.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtProjectName
            // 
            this.txtProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProjectName.BackColor = System.Drawing.SystemColors.Window;
            this.txtProjectName.DisplayMask = null;
            this.txtProjectName.ErrorIconOnLeft = false;
            this.txtProjectName.Location = new System.Drawing.Point(93, 28);
            this.txtProjectName.MaskColor = System.Drawing.Color.Yellow;
            this.txtProjectName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtProjectName.MaskedDecimalDigits = 0;
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.ReadOnly = true;
            this.txtProjectName.Required = false;
            this.txtProjectName.Size = new System.Drawing.Size(158, 20);
            this.txtProjectName.TabIndex = 1;
            this.txtProjectName.TabStop = false;
            // 
            // lblProjectName
            // 
            this.lblProjectName.AutoSize = true;
            this.lblProjectName.Location = new System.Drawing.Point(5, 31);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(35, 13);
            this.lblProjectName.TabIndex = 86;
            this.lblProjectName.Text = "Name";
            // 
            // lblProject
            // 
            this.lblProject.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblProject.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProject.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblProject.Location = new System.Drawing.Point(0, 0);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(120, 24);
            this.lblProject.TabIndex = 1;
            this.lblProject.Text = "From place";
            this.lblProject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsOrder
            // 
            this.tsOrder.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.tsOrder.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsOrder.Location = new System.Drawing.Point(0, 0);
            this.tsOrder.Name = "tsOrder";
            this.tsOrder.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsOrder.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tsOrder.Size = new System.Drawing.Size(267, 25);
            this.tsOrder.TabIndex = 129;
            this.tsOrder.Text = "toolStrip1";
            // 
            // pnlProjects
            // 
            this.pnlProjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProjects.Controls.Add(this.fromLocationQuickSelector);
            this.pnlProjects.Controls.Add(this.lblProject);
            this.pnlProjects.Controls.Add(this.tsOrder);
            this.pnlProjects.Controls.Add(this.txtProjectName);
            this.pnlProjects.Controls.Add(this.lblProjectName);
            this.pnlProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProjects.Location = new System.Drawing.Point(0, 0);
            this.pnlProjects.Margin = new System.Windows.Forms.Padding(1);
            this.pnlProjects.Name = "pnlProjects";
            this.pnlProjects.Size = new System.Drawing.Size(269, 60);
            this.pnlProjects.TabIndex = 5;
            // 
            // fromLocationQuickSelector
            // 
            this.fromLocationQuickSelector.AutoShowSelector = true;
            this.fromLocationQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.fromLocationQuickSelector.Criteria = "";
            this.fromLocationQuickSelector.DisplayMask = null;
            this.fromLocationQuickSelector.ErrorIconOnLeft = true;
            this.fromLocationQuickSelector.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fromLocationQuickSelector.Location = new System.Drawing.Point(93, 1);
            this.fromLocationQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.fromLocationQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.fromLocationQuickSelector.MaskedDecimalDigits = 0;
            this.fromLocationQuickSelector.Name = "fromLocationQuickSelector";
            this.fromLocationQuickSelector.ObjectType = Editors.Clients;
            this.fromLocationQuickSelector.ParentObject = null;
            this.fromLocationQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.fromLocationQuickSelector.Required = false;
            this.fromLocationQuickSelector.SelectedObject = null;
            this.fromLocationQuickSelector.SelectedObjects = null;
            this.fromLocationQuickSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.fromLocationQuickSelector.ShowOnlyRefNo = true;
            this.fromLocationQuickSelector.Size = new System.Drawing.Size(93, 22);
            this.fromLocationQuickSelector.TabIndex = 0;
            this.fromLocationQuickSelector.TextColumn = null;
            // 
            // OrderLocationFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlProjects);
            this.Name = "OrderLocationFrom";
            this.Size = new System.Drawing.Size(269, 60);
            this.pnlProjects.ResumeLayout(false);
            this.pnlProjects.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TelreTia.Common.UIControls.InputTextBox txtProjectName;
        private System.Windows.Forms.Label lblProjectName;
        private System.Windows.Forms.Label lblProject;
        private System.Windows.Forms.ToolStrip tsOrder;
        private System.Windows.Forms.Panel pnlProjects;
        private QuickSelectorControl fromLocationQuickSelector;
    }
}
