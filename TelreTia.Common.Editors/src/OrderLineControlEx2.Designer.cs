namespace TelreTia.Common.Editors
{
    partial class OrderLineControlEx2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private QuickSelectorControl clientQuickSelector;
        private QuickSelectorControl vehicleQuickSelector;
        private QuickSelectorControl productQuickSelector;
        private TelreTia.Common.UIControls.InputTextBox txtCorr;
        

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderLineControlEx2));
            this.btnDelete = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblUnit = new System.Windows.Forms.Label();
            this.txtNet = new TelreTia.Common.UIControls.InputTextBox();
            this.txtWh2 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtWh1 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtCorr = new TelreTia.Common.UIControls.InputTextBox();
            this.productQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.vehicleQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.clientQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.ImageIndex = 0;
            this.btnDelete.ImageList = this.imageList1;
            this.btnDelete.Location = new System.Drawing.Point(0, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(20, 20);
            this.btnDelete.TabIndex = 0;
            this.btnDelete.TabStop = false;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "delete2.ico");
            // 
            // lblUnit
            // 
            this.lblUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnit.Location = new System.Drawing.Point(710, 0);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(35, 20);
            this.lblUnit.TabIndex = 7;
            this.lblUnit.Text = "[m3]";
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNet
            // 
            this.txtNet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNet.BackColor = System.Drawing.SystemColors.Window;
            this.txtNet.DisplayMask = null;
            this.txtNet.ErrorIconOnLeft = false;
            this.txtNet.Location = new System.Drawing.Point(653, 0);
            this.txtNet.MaskColor = System.Drawing.Color.Yellow;
            this.txtNet.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtNet.MaskedDecimalDigits = 2;
            this.txtNet.Name = "txtNet";
            this.txtNet.ReadOnly = true;
            this.txtNet.Required = false;
            this.txtNet.Size = new System.Drawing.Size(56, 20);
            this.txtNet.TabIndex = 6;
            this.txtNet.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNet.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNet_KeyPress);
            // 
            // txtWh2
            // 
            this.txtWh2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWh2.BackColor = System.Drawing.SystemColors.Window;
            this.txtWh2.DisplayMask = null;
            this.txtWh2.ErrorIconOnLeft = false;
            this.txtWh2.Location = new System.Drawing.Point(545, 0);
            this.txtWh2.MaskColor = System.Drawing.Color.Yellow;
            this.txtWh2.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtWh2.MaskedDecimalDigits = 2;
            this.txtWh2.Name = "txtWh2";
            this.txtWh2.Required = false;
            this.txtWh2.Size = new System.Drawing.Size(48, 20);
            this.txtWh2.TabIndex = 4;
            this.txtWh2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWh2.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtWh2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RequestWeight);
            // 
            // txtWh1
            // 
            this.txtWh1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWh1.BackColor = System.Drawing.SystemColors.Window;
            this.txtWh1.DisplayMask = null;
            this.txtWh1.ErrorIconOnLeft = false;
            this.txtWh1.Location = new System.Drawing.Point(495, 0);
            this.txtWh1.MaskColor = System.Drawing.Color.Yellow;
            this.txtWh1.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtWh1.MaskedDecimalDigits = 2;
            this.txtWh1.Name = "txtWh1";
            this.txtWh1.Required = false;
            this.txtWh1.Size = new System.Drawing.Size(48, 20);
            this.txtWh1.TabIndex = 3;
            this.txtWh1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWh1.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtWh1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RequestWeight);
            // 
            // txtCorr
            // 
            this.txtCorr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCorr.BackColor = System.Drawing.SystemColors.Window;
            this.txtCorr.DisplayMask = null;
            this.txtCorr.ErrorIconOnLeft = false;
            this.txtCorr.Location = new System.Drawing.Point(599, 0);
            this.txtCorr.MaskColor = System.Drawing.Color.Yellow;
            this.txtCorr.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtCorr.MaskedDecimalDigits = 2;
            this.txtCorr.Name = "txtCorr";
            this.txtCorr.Required = false;
            this.txtCorr.Size = new System.Drawing.Size(48, 20);
            this.txtCorr.TabIndex = 5;
            this.txtCorr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCorr.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // productQuickSelector
            // 
            this.productQuickSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.productQuickSelector.AutoShowSelector = true;
            this.productQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.productQuickSelector.Criteria = "";
            this.productQuickSelector.DisplayMask = null;
            this.productQuickSelector.ErrorIconOnLeft = false;
            this.productQuickSelector.Location = new System.Drawing.Point(343, 0);
            this.productQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.productQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.productQuickSelector.MaskedDecimalDigits = 0;
            this.productQuickSelector.Name = "productQuickSelector";
            this.productQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Products;
            this.productQuickSelector.ParentObject = null;
            this.productQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.productQuickSelector.Required = false;
            this.productQuickSelector.SelectedObject = null;
            this.productQuickSelector.SelectedObjects = null;
            this.productQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.productQuickSelector.ShowOnlyRefNo = false;
            this.productQuickSelector.Size = new System.Drawing.Size(146, 20);
            this.productQuickSelector.TabIndex = 2;
            this.productQuickSelector.TextColumn = null;
            this.productQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ProductChanged);
            this.productQuickSelector.Leave += new System.EventHandler(this.productQuickSelector_Leave);
            // 
            // vehicleQuickSelector
            // 
            this.vehicleQuickSelector.AutoShowSelector = true;
            this.vehicleQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.vehicleQuickSelector.Criteria = "IsTrailer = 1";
            this.vehicleQuickSelector.DisplayMask = null;
            this.vehicleQuickSelector.ErrorIconOnLeft = false;
            this.vehicleQuickSelector.Location = new System.Drawing.Point(191, 0);
            this.vehicleQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.vehicleQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.vehicleQuickSelector.MaskedDecimalDigits = 0;
            this.vehicleQuickSelector.Name = "vehicleQuickSelector";
            this.vehicleQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Vehicles;
            this.vehicleQuickSelector.ParentObject = null;
            this.vehicleQuickSelector.QuickFilterColumns = "RefNo:int,RegNo:string";
            this.vehicleQuickSelector.Required = false;
            this.vehicleQuickSelector.SelectedObject = null;
            this.vehicleQuickSelector.SelectedObjects = null;
            this.vehicleQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.vehicleQuickSelector.ShowOnlyRefNo = false;
            this.vehicleQuickSelector.Size = new System.Drawing.Size(146, 20);
            this.vehicleQuickSelector.TabIndex = 1;
            this.vehicleQuickSelector.TextColumn = null;
            this.vehicleQuickSelector.SelectedObjectChanged += new System.EventHandler(this.VehicleChanged);
            // 
            // clientQuickSelector
            // 
            this.clientQuickSelector.AutoShowSelector = true;
            this.clientQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.clientQuickSelector.Criteria = "Status IN (1, 3, 5, 7)";
            this.clientQuickSelector.DisplayMask = null;
            this.clientQuickSelector.ErrorIconOnLeft = false;
            this.clientQuickSelector.Location = new System.Drawing.Point(22, 0);
            this.clientQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.clientQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.clientQuickSelector.MaskedDecimalDigits = 0;
            this.clientQuickSelector.Name = "clientQuickSelector";
            this.clientQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Clients;
            this.clientQuickSelector.ParentObject = null;
            this.clientQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.clientQuickSelector.Required = false;
            this.clientQuickSelector.SelectedObject = null;
            this.clientQuickSelector.SelectedObjects = null;
            this.clientQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.clientQuickSelector.ShowOnlyRefNo = false;
            this.clientQuickSelector.Size = new System.Drawing.Size(163, 20);
            this.clientQuickSelector.TabIndex = 0;
            this.clientQuickSelector.TextColumn = null;
            this.clientQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ClientChanged);
            // 
            // OrderLineControlEx2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtCorr);
            this.Controls.Add(this.productQuickSelector);
            this.Controls.Add(this.vehicleQuickSelector);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.txtNet);
            this.Controls.Add(this.txtWh2);
            this.Controls.Add(this.txtWh1);
            this.Controls.Add(this.clientQuickSelector);
            this.Name = "OrderLineControlEx2";
            this.Size = new System.Drawing.Size(748, 20);
            this.Enter += new System.EventHandler(this.OrderLineControlEx2_Enter);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lblUnit;
        private TelreTia.Common.UIControls.InputTextBox txtNet;
        private TelreTia.Common.UIControls.InputTextBox txtWh2;
        private TelreTia.Common.UIControls.InputTextBox txtWh1;
    }
}
