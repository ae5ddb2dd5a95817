namespace TelreTia.Common.Editors
{
    partial class OrderProductLimit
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
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.txtLimit = new TelreTia.Common.UIControls.InputTextBox();
            this.txtTotal = new TelreTia.Common.UIControls.InputTextBox();
            this.lblLimit = new System.Windows.Forms.Label();
            this.txtRemaining = new TelreTia.Common.UIControls.InputTextBox();
            this.lblOrder = new System.Windows.Forms.Label();
            this.tsOrder = new System.Windows.Forms.ToolStrip();
            this.pnlProjects = new System.Windows.Forms.Panel();
            this.productLimitQuickSelector = new QuickSelectorControl();
            this.lblRemaining = new System.Windows.Forms.Label();
            this.pnlProjects.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtName
            // 
            this.txtName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtName.BackColor = System.Drawing.SystemColors.Window;
            this.txtName.DisplayMask = null;
            this.txtName.Enabled = false;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new System.Drawing.Point(113, 28);
            this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Required = false;
            this.txtName.Size = new System.Drawing.Size(110, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TabStop = false;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(5, 31);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 86;
            this.lblName.Text = "Name";
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(5, 77);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(31, 13);
            this.lblTotal.TabIndex = 126;
            this.lblTotal.Text = "Total";
            // 
            // txtLimit
            // 
            this.txtLimit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtLimit.BackColor = System.Drawing.SystemColors.Window;
            this.txtLimit.DisplayMask = null;
            this.txtLimit.Enabled = false;
            this.txtLimit.ErrorIconOnLeft = false;
            this.txtLimit.Location = new System.Drawing.Point(113, 51);
            this.txtLimit.MaskColor = System.Drawing.Color.Yellow;
            this.txtLimit.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtLimit.MaskedDecimalDigits = 0;
            this.txtLimit.Name = "txtLimit";
            this.txtLimit.ReadOnly = true;
            this.txtLimit.Required = false;
            this.txtLimit.Size = new System.Drawing.Size(110, 20);
            this.txtLimit.TabIndex = 2;
            this.txtLimit.TabStop = false;
            this.txtLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotal
            // 
            this.txtTotal.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtTotal.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotal.DisplayMask = null;
            this.txtTotal.Enabled = false;
            this.txtTotal.ErrorIconOnLeft = false;
            this.txtTotal.Location = new System.Drawing.Point(113, 74);
            this.txtTotal.MaskColor = System.Drawing.Color.Yellow;
            this.txtTotal.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtTotal.MaskedDecimalDigits = 0;
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Required = false;
            this.txtTotal.Size = new System.Drawing.Size(110, 20);
            this.txtTotal.TabIndex = 3;
            this.txtTotal.TabStop = false;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblLimit
            // 
            this.lblLimit.AutoSize = true;
            this.lblLimit.Location = new System.Drawing.Point(5, 54);
            this.lblLimit.Name = "lblLimit";
            this.lblLimit.Size = new System.Drawing.Size(28, 13);
            this.lblLimit.TabIndex = 125;
            this.lblLimit.Text = "Limit";
            // 
            // txtRemaining
            // 
            this.txtRemaining.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtRemaining.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemaining.DisplayMask = null;
            this.txtRemaining.Enabled = false;
            this.txtRemaining.ErrorIconOnLeft = false;
            this.txtRemaining.Location = new System.Drawing.Point(113, 97);
            this.txtRemaining.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemaining.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtRemaining.MaskedDecimalDigits = 0;
            this.txtRemaining.Name = "txtRemaining";
            this.txtRemaining.ReadOnly = true;
            this.txtRemaining.Required = false;
            this.txtRemaining.Size = new System.Drawing.Size(110, 20);
            this.txtRemaining.TabIndex = 1;
            this.txtRemaining.TabStop = false;
            this.txtRemaining.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblOrder
            // 
            this.lblOrder.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblOrder.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblOrder.Location = new System.Drawing.Point(0, 0);
            this.lblOrder.Name = "lblOrder";
            this.lblOrder.Size = new System.Drawing.Size(120, 24);
            this.lblOrder.TabIndex = 1;
            this.lblOrder.Text = "Product Limit";
            this.lblOrder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsOrder
            // 
            this.tsOrder.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.tsOrder.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsOrder.Location = new System.Drawing.Point(0, 0);
            this.tsOrder.Name = "tsOrder";
            this.tsOrder.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsOrder.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tsOrder.Size = new System.Drawing.Size(239, 25);
            this.tsOrder.TabIndex = 129;
            this.tsOrder.Text = "toolStrip1";
            // 
            // pnlProjects
            // 
            this.pnlProjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProjects.Controls.Add(this.productLimitQuickSelector);
            this.pnlProjects.Controls.Add(this.lblOrder);
            this.pnlProjects.Controls.Add(this.tsOrder);
            this.pnlProjects.Controls.Add(this.lblRemaining);
            this.pnlProjects.Controls.Add(this.txtRemaining);
            this.pnlProjects.Controls.Add(this.txtName);
            this.pnlProjects.Controls.Add(this.lblName);
            this.pnlProjects.Controls.Add(this.lblTotal);
            this.pnlProjects.Controls.Add(this.txtLimit);
            this.pnlProjects.Controls.Add(this.txtTotal);
            this.pnlProjects.Controls.Add(this.lblLimit);
            this.pnlProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProjects.Location = new System.Drawing.Point(0, 0);
            this.pnlProjects.Margin = new System.Windows.Forms.Padding(1);
            this.pnlProjects.Name = "pnlProjects";
            this.pnlProjects.Size = new System.Drawing.Size(241, 128);
            this.pnlProjects.TabIndex = 5;
            // 
            // productLimitQuickSelector
            // 
            this.productLimitQuickSelector.AutoShowSelector = true;
            this.productLimitQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.productLimitQuickSelector.Criteria = "RecordDeleted = 0";
            this.productLimitQuickSelector.DisplayMask = null;
            this.productLimitQuickSelector.ErrorIconOnLeft = true;
            this.productLimitQuickSelector.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.productLimitQuickSelector.KeyPressDisabled = false;
            this.productLimitQuickSelector.Location = new System.Drawing.Point(113, 2);
            this.productLimitQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.productLimitQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.productLimitQuickSelector.MaskedDecimalDigits = 0;
            this.productLimitQuickSelector.Name = "productLimitQuickSelector";
            this.productLimitQuickSelector.ObjectType = Editors.ProductLimits;
            this.productLimitQuickSelector.ParentObject = null;
            this.productLimitQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.productLimitQuickSelector.Required = false;
            this.productLimitQuickSelector.SelectedObject = null;
            this.productLimitQuickSelector.SelectedObjects = null;
            this.productLimitQuickSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.productLimitQuickSelector.ShowOnlyRefNo = false;
            this.productLimitQuickSelector.Size = new System.Drawing.Size(110, 22);
            this.productLimitQuickSelector.TabIndex = 0;
            this.productLimitQuickSelector.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.productLimitQuickSelector.TextColumn = null;
            // 
            // lblRemaining
            // 
            this.lblRemaining.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblRemaining.AutoSize = true;
            this.lblRemaining.Location = new System.Drawing.Point(5, 99);
            this.lblRemaining.Name = "lblRemaining";
            this.lblRemaining.Size = new System.Drawing.Size(57, 13);
            this.lblRemaining.TabIndex = 128;
            this.lblRemaining.Text = "Remaining";
            // 
            // OrderProductLimit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlProjects);
            this.Name = "OrderProductLimit";
            this.Size = new System.Drawing.Size(241, 128);
            this.pnlProjects.ResumeLayout(false);
            this.pnlProjects.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private TelreTia.Common.UIControls.InputTextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblTotal;
        private TelreTia.Common.UIControls.InputTextBox txtLimit;
        private TelreTia.Common.UIControls.InputTextBox txtTotal;
        private System.Windows.Forms.Label lblLimit;
        private TelreTia.Common.UIControls.InputTextBox txtRemaining;
        private System.Windows.Forms.Label lblOrder;
        private System.Windows.Forms.ToolStrip tsOrder;
        private System.Windows.Forms.Panel pnlProjects;
        private QuickSelectorControl productLimitQuickSelector;
        private System.Windows.Forms.Label lblRemaining;
    }
}
