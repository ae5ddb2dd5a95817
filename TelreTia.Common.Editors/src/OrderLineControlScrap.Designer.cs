namespace TelreTia.Common.Editors
{
    partial class OrderLineControlScrap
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderLineControlScrap));
            this.txtUnitPrice = new TelreTia.Common.UIControls.InputTextBox();
            this.txtDiscount = new TelreTia.Common.UIControls.InputTextBox();
            this.lblDiscountType = new System.Windows.Forms.Label();
            this.txtWh1 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtWh2 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtCorr = new TelreTia.Common.UIControls.InputTextBox();
            this.txtNet = new TelreTia.Common.UIControls.InputTextBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.txtNetPrice = new TelreTia.Common.UIControls.InputTextBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblPercent = new System.Windows.Forms.Label();
            this.pbScan = new System.Windows.Forms.PictureBox();
            this.txtNotes = new TelreTia.Common.UIControls.InputTextBox();
            this.txtNotes1 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtQuantity = new TelreTia.Common.UIControls.InputTextBox();
            this.pbVIN = new System.Windows.Forms.PictureBox();
            this.productQuickSelector = new QuickSelectorControl();
            ((System.ComponentModel.ISupportInitialize)(this.pbScan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVIN)).BeginInit();
            this.SuspendLayout();
            // 
            // txtUnitPrice
            // 
            this.txtUnitPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUnitPrice.BackColor = System.Drawing.SystemColors.Window;
            this.txtUnitPrice.DisplayMask = null;
            this.txtUnitPrice.ErrorIconOnLeft = false;
            this.txtUnitPrice.Location = new System.Drawing.Point(266, 0);
            this.txtUnitPrice.MaskColor = System.Drawing.Color.Yellow;
            this.txtUnitPrice.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtUnitPrice.MaskedDecimalDigits = 2;
            this.txtUnitPrice.Name = "txtUnitPrice";
            this.txtUnitPrice.Required = false;
            this.txtUnitPrice.Size = new System.Drawing.Size(45, 20);
            this.txtUnitPrice.TabIndex = 2;
            this.txtUnitPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtUnitPrice.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtUnitPrice.Enter += new System.EventHandler(this.txtUnitPrice_Enter);
            this.txtUnitPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUnitPrice_KeyPress);
            // 
            // txtDiscount
            // 
            this.txtDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDiscount.BackColor = System.Drawing.SystemColors.Window;
            this.txtDiscount.DisplayMask = null;
            this.txtDiscount.ErrorIconOnLeft = false;
            this.txtDiscount.Location = new System.Drawing.Point(317, 0);
            this.txtDiscount.MaskColor = System.Drawing.Color.Yellow;
            this.txtDiscount.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtDiscount.MaskedDecimalDigits = 2;
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Required = false;
            this.txtDiscount.Size = new System.Drawing.Size(49, 20);
            this.txtDiscount.TabIndex = 3;
            this.txtDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiscount.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblDiscountType
            // 
            this.lblDiscountType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDiscountType.Location = new System.Drawing.Point(372, -1);
            this.lblDiscountType.Name = "lblDiscountType";
            this.lblDiscountType.Size = new System.Drawing.Size(36, 20);
            this.lblDiscountType.TabIndex = 5;
            this.lblDiscountType.Text = "[kr]";
            this.lblDiscountType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtWh1
            // 
            this.txtWh1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWh1.BackColor = System.Drawing.SystemColors.Window;
            this.txtWh1.DisplayMask = null;
            this.txtWh1.ErrorIconOnLeft = false;
            this.txtWh1.Location = new System.Drawing.Point(419, 0);
            this.txtWh1.MaskColor = System.Drawing.Color.Yellow;
            this.txtWh1.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtWh1.MaskedDecimalDigits = 2;
            this.txtWh1.Name = "txtWh1";
            this.txtWh1.Required = false;
            this.txtWh1.Size = new System.Drawing.Size(63, 20);
            this.txtWh1.TabIndex = 4;
            this.txtWh1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWh1.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtWh1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownEvent);
            this.txtWh1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RequestWeight);
            // 
            // txtWh2
            // 
            this.txtWh2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWh2.BackColor = System.Drawing.SystemColors.Window;
            this.txtWh2.DisplayMask = null;
            this.txtWh2.ErrorIconOnLeft = false;
            this.txtWh2.Location = new System.Drawing.Point(488, 0);
            this.txtWh2.MaskColor = System.Drawing.Color.Yellow;
            this.txtWh2.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtWh2.MaskedDecimalDigits = 2;
            this.txtWh2.Name = "txtWh2";
            this.txtWh2.Required = false;
            this.txtWh2.Size = new System.Drawing.Size(63, 20);
            this.txtWh2.TabIndex = 5;
            this.txtWh2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWh2.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtWh2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownEvent);
            this.txtWh2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RequestWeight);
            // 
            // txtCorr
            // 
            this.txtCorr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCorr.BackColor = System.Drawing.SystemColors.Window;
            this.txtCorr.DisplayMask = null;
            this.txtCorr.ErrorIconOnLeft = false;
            this.txtCorr.Location = new System.Drawing.Point(557, 0);
            this.txtCorr.MaskColor = System.Drawing.Color.Yellow;
            this.txtCorr.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtCorr.MaskedDecimalDigits = 2;
            this.txtCorr.Name = "txtCorr";
            this.txtCorr.Required = false;
            this.txtCorr.Size = new System.Drawing.Size(42, 20);
            this.txtCorr.TabIndex = 6;
            this.txtCorr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCorr.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtNet
            // 
            this.txtNet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNet.BackColor = System.Drawing.SystemColors.Window;
            this.txtNet.DisplayMask = null;
            this.txtNet.ErrorIconOnLeft = false;
            this.txtNet.Location = new System.Drawing.Point(655, 0);
            this.txtNet.MaskColor = System.Drawing.Color.Yellow;
            this.txtNet.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtNet.MaskedDecimalDigits = 2;
            this.txtNet.Name = "txtNet";
            this.txtNet.ReadOnly = true;
            this.txtNet.Required = false;
            this.txtNet.Size = new System.Drawing.Size(58, 20);
            this.txtNet.TabIndex = 8;
            this.txtNet.TabStop = false;
            this.txtNet.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNet.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtNet.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCorr_KeyPress);
            // 
            // lblUnit
            // 
            this.lblUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnit.Location = new System.Drawing.Point(717, 1);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(35, 20);
            this.lblUnit.TabIndex = 10;
            this.lblUnit.Text = "[m3]";
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNetPrice
            // 
            this.txtNetPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNetPrice.BackColor = System.Drawing.SystemColors.Window;
            this.txtNetPrice.DisplayMask = null;
            this.txtNetPrice.ErrorIconOnLeft = false;
            this.txtNetPrice.Location = new System.Drawing.Point(758, 1);
            this.txtNetPrice.MaskColor = System.Drawing.Color.Yellow;
            this.txtNetPrice.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtNetPrice.MaskedDecimalDigits = 2;
            this.txtNetPrice.Name = "txtNetPrice";
            this.txtNetPrice.ReadOnly = true;
            this.txtNetPrice.Required = false;
            this.txtNetPrice.Size = new System.Drawing.Size(82, 20);
            this.txtNetPrice.TabIndex = 11;
            this.txtNetPrice.TabStop = false;
            this.txtNetPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "delete2.ico");
            // 
            // btnDelete
            // 
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.ImageIndex = 0;
            this.btnDelete.ImageList = this.imageList1;
            this.btnDelete.Location = new System.Drawing.Point(0, -1);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(20, 20);
            this.btnDelete.TabIndex = 19;
            this.btnDelete.TabStop = false;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblPercent
            // 
            this.lblPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPercent.Location = new System.Drawing.Point(372, 0);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(26, 20);
            this.lblPercent.TabIndex = 20;
            this.lblPercent.Text = "[%]";
            this.lblPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbScan
            // 
            this.pbScan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbScan.Image = global::TelreTia.Common.Editors.Properties.Resources.document_icon_sm;
            this.pbScan.Location = new System.Drawing.Point(22, 4);
            this.pbScan.Name = "pbScan";
            this.pbScan.Size = new System.Drawing.Size(15, 17);
            this.pbScan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbScan.TabIndex = 128;
            this.pbScan.TabStop = false;
            this.pbScan.Visible = false;
            this.pbScan.Click += new System.EventHandler(this.pbScan_Click);
            // 
            // txtNotes
            // 
            this.txtNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNotes.BackColor = System.Drawing.SystemColors.Window;
            this.txtNotes.DisplayMask = null;
            this.txtNotes.ErrorIconOnLeft = false;
            this.txtNotes.Location = new System.Drawing.Point(40, 23);
            this.txtNotes.MaskColor = System.Drawing.Color.Yellow;
            this.txtNotes.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtNotes.MaskedDecimalDigits = 0;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Required = false;
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtNotes.Size = new System.Drawing.Size(800, 20);
            this.txtNotes.TabIndex = 9;
            this.txtNotes.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtNotes1
            // 
            this.txtNotes1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNotes1.BackColor = System.Drawing.SystemColors.Window;
            this.txtNotes1.DisplayMask = null;
            this.txtNotes1.ErrorIconOnLeft = false;
            this.txtNotes1.Location = new System.Drawing.Point(87, 0);
            this.txtNotes1.MaskColor = System.Drawing.Color.Yellow;
            this.txtNotes1.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtNotes1.MaskedDecimalDigits = 0;
            this.txtNotes1.Name = "txtNotes1";
            this.txtNotes1.Required = false;
            this.txtNotes1.Size = new System.Drawing.Size(173, 20);
            this.txtNotes1.TabIndex = 1;
            this.txtNotes1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNotes1.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtQuantity
            // 
            this.txtQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtQuantity.BackColor = System.Drawing.SystemColors.Window;
            this.txtQuantity.DisplayMask = null;
            this.txtQuantity.ErrorIconOnLeft = false;
            this.txtQuantity.Location = new System.Drawing.Point(605, 0);
            this.txtQuantity.MaskColor = System.Drawing.Color.Yellow;
            this.txtQuantity.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtQuantity.MaskedDecimalDigits = 2;
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.Required = false;
            this.txtQuantity.Size = new System.Drawing.Size(42, 20);
            this.txtQuantity.TabIndex = 7;
            this.txtQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQuantity.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtQuantity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCorr_KeyPress);
            // 
            // pbVIN
            // 
            this.pbVIN.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbVIN.BackgroundImage")));
            this.pbVIN.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbVIN.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbVIN.Location = new System.Drawing.Point(40, 1);
            this.pbVIN.Name = "pbVIN";
            this.pbVIN.Size = new System.Drawing.Size(20, 20);
            this.pbVIN.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbVIN.TabIndex = 137;
            this.pbVIN.TabStop = false;
            this.pbVIN.Visible = false;
            // 
            // productQuickSelector
            // 
            this.productQuickSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.productQuickSelector.AutoShowSelector = true;
            this.productQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.productQuickSelector.Criteria = "";
            this.productQuickSelector.DisplayMask = null;
            this.productQuickSelector.ErrorIconOnLeft = false;
            this.productQuickSelector.KeyPressDisabled = false;
            this.productQuickSelector.Location = new System.Drawing.Point(40, 0);
            this.productQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.productQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.productQuickSelector.MaskedDecimalDigits = 0;
            this.productQuickSelector.Name = "productQuickSelector";
            this.productQuickSelector.ObjectType = Editors.Products;
            this.productQuickSelector.ParentObject = null;
            this.productQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.productQuickSelector.Required = false;
            this.productQuickSelector.SelectedObject = null;
            this.productQuickSelector.SelectedObjects = null;
            this.productQuickSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.productQuickSelector.ShowOnlyRefNo = false;
            this.productQuickSelector.Size = new System.Drawing.Size(41, 20);
            this.productQuickSelector.TabIndex = 0;
            this.productQuickSelector.TextColumn = null;
            this.productQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ProductChanged);
            this.productQuickSelector.Leave += new System.EventHandler(this.productQuickSelector_Leave);
            // 
            // OrderLineControlScrap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbVIN);
            this.Controls.Add(this.txtQuantity);
            this.Controls.Add(this.txtNotes1);
            this.Controls.Add(this.txtNotes);
            this.Controls.Add(this.pbScan);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.txtNetPrice);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.txtNet);
            this.Controls.Add(this.txtCorr);
            this.Controls.Add(this.txtWh2);
            this.Controls.Add(this.txtWh1);
            this.Controls.Add(this.lblDiscountType);
            this.Controls.Add(this.txtDiscount);
            this.Controls.Add(this.txtUnitPrice);
            this.Controls.Add(this.productQuickSelector);
            this.Controls.Add(this.lblPercent);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "OrderLineControlScrap";
            this.Size = new System.Drawing.Size(840, 48);
            this.Enter += new System.EventHandler(this.OrderLineControl_Enter);
            this.Resize += new System.EventHandler(this.OrderLineControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pbScan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVIN)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private QuickSelectorControl productQuickSelector;
        private TelreTia.Common.UIControls.InputTextBox txtUnitPrice;
        private TelreTia.Common.UIControls.InputTextBox txtDiscount;
        private System.Windows.Forms.Label lblDiscountType;
        private TelreTia.Common.UIControls.InputTextBox txtWh1;
        private TelreTia.Common.UIControls.InputTextBox txtWh2;
        private TelreTia.Common.UIControls.InputTextBox txtCorr;
        private TelreTia.Common.UIControls.InputTextBox txtNet;
        private System.Windows.Forms.Label lblUnit;
        private TelreTia.Common.UIControls.InputTextBox txtNetPrice;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Label lblPercent;
        private System.Windows.Forms.PictureBox pbScan;
        private TelreTia.Common.UIControls.InputTextBox txtNotes;
        private TelreTia.Common.UIControls.InputTextBox txtNotes1;
        private TelreTia.Common.UIControls.InputTextBox txtQuantity;
        private System.Windows.Forms.PictureBox pbVIN;
    }
}
