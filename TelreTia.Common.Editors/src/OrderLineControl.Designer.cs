namespace TelreTia.Common.Editors
{
    partial class OrderLineControl : IUICustomize
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderLineControl));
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
            this.txtHumidityPercent = new TelreTia.Common.UIControls.InputTextBox();
            this.txtRejectedPercent = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPercent = new System.Windows.Forms.Label();
            this.pbScan = new System.Windows.Forms.PictureBox();
            this.txtNotes = new TelreTia.Common.UIControls.InputTextBox();
            this.txtNotes1 = new TelreTia.Common.UIControls.InputTextBox();
            this.txtCostPrice = new TelreTia.Common.UIControls.InputTextBox();
            this.txtCostUnitPrice = new TelreTia.Common.UIControls.InputTextBox();
            this.lblCostPrice = new System.Windows.Forms.Label();
            this.chkIncludeTransport = new System.Windows.Forms.CheckBox();
            this.pbVIN = new System.Windows.Forms.PictureBox();
            this.OrderLineNumber = new System.Windows.Forms.Label();
            this.unitSymbol = new System.Windows.Forms.Label();
            this.cmbChooseUnit = new System.Windows.Forms.ComboBox();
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
            this.txtUnitPrice.Location = new System.Drawing.Point(230, 0);
            this.txtUnitPrice.MaskColor = System.Drawing.Color.Yellow;
            this.txtUnitPrice.Masked = TelreTia.Common.UIControls.Mask.Signed;
            this.txtUnitPrice.MaskedDecimalDigits = 2;
            this.txtUnitPrice.Name = "txtUnitPrice";
            this.txtUnitPrice.Required = false;
            this.txtUnitPrice.Size = new System.Drawing.Size(64, 20);
            this.txtUnitPrice.TabIndex = 2;
            this.txtUnitPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtUnitPrice.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtUnitPrice.Enter += new System.EventHandler(this.txtUnitPrice_Enter);
            this.txtUnitPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUnitPrice_KeyDown);
            this.txtUnitPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUnitPrice_KeyPress);
            this.txtUnitPrice.Leave += new System.EventHandler(this.TxtUnitPrice_Leave);
            // 
            // txtDiscount
            // 
            this.txtDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDiscount.BackColor = System.Drawing.SystemColors.Window;
            this.txtDiscount.DisplayMask = null;
            this.txtDiscount.ErrorIconOnLeft = false;
            this.txtDiscount.Location = new System.Drawing.Point(296, 0);
            this.txtDiscount.MaskColor = System.Drawing.Color.Yellow;
            this.txtDiscount.Masked = TelreTia.Common.UIControls.Mask.Signed;
            this.txtDiscount.MaskedDecimalDigits = 2;
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Required = false;
            this.txtDiscount.Size = new System.Drawing.Size(49, 20);
            this.txtDiscount.TabIndex = 4;
            this.txtDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiscount.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtDiscount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDiscount_KeyDown);
            this.txtDiscount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDiscount_KeyPress);
            // 
            // lblDiscountType
            // 
            this.lblDiscountType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDiscountType.Location = new System.Drawing.Point(346, 0);
            this.lblDiscountType.Name = "lblDiscountType";
            this.lblDiscountType.Size = new System.Drawing.Size(36, 20);
            this.lblDiscountType.TabIndex = 6;
            this.lblDiscountType.Text = "[kr]";
            this.lblDiscountType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtWh1
            // 
            this.txtWh1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWh1.BackColor = System.Drawing.SystemColors.Window;
            this.txtWh1.DisplayMask = null;
            this.txtWh1.ErrorIconOnLeft = false;
            this.txtWh1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWh1.Location = new System.Drawing.Point(384, 0);
            this.txtWh1.MaskColor = System.Drawing.Color.Yellow;
            this.txtWh1.Masked = TelreTia.Common.UIControls.Mask.Signed;
            this.txtWh1.MaskedDecimalDigits = 2;
            this.txtWh1.Name = "txtWh1";
            this.txtWh1.Required = false;
            this.txtWh1.Size = new System.Drawing.Size(48, 20);
            this.txtWh1.TabIndex = 7;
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
            this.txtWh2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWh2.Location = new System.Drawing.Point(434, 0);
            this.txtWh2.MaskColor = System.Drawing.Color.Yellow;
            this.txtWh2.Masked = TelreTia.Common.UIControls.Mask.Signed;
            this.txtWh2.MaskedDecimalDigits = 2;
            this.txtWh2.Name = "txtWh2";
            this.txtWh2.Required = false;
            this.txtWh2.Size = new System.Drawing.Size(48, 20);
            this.txtWh2.TabIndex = 8;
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
            this.txtCorr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCorr.Location = new System.Drawing.Point(484, 0);
            this.txtCorr.MaskColor = System.Drawing.Color.Yellow;
            this.txtCorr.Masked = TelreTia.Common.UIControls.Mask.Signed;
            this.txtCorr.MaskedDecimalDigits = 2;
            this.txtCorr.Name = "txtCorr";
            this.txtCorr.Required = false;
            this.txtCorr.Size = new System.Drawing.Size(48, 20);
            this.txtCorr.TabIndex = 9;
            this.txtCorr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCorr.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtCorr.Enter += new System.EventHandler(this.txtCorr_Enter);
            this.txtCorr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCorr_KeyDown);
            this.txtCorr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCorr_KeyPressAsync);
            // 
            // txtNet
            // 
            this.txtNet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNet.BackColor = System.Drawing.SystemColors.Window;
            this.txtNet.DisplayMask = null;
            this.txtNet.ErrorIconOnLeft = false;
            this.txtNet.Location = new System.Drawing.Point(534, 0);
            this.txtNet.MaskColor = System.Drawing.Color.Yellow;
            this.txtNet.Masked = TelreTia.Common.UIControls.Mask.Signed;
            this.txtNet.MaskedDecimalDigits = 2;
            this.txtNet.Name = "txtNet";
            this.txtNet.ReadOnly = true;
            this.txtNet.Required = false;
            this.txtNet.Size = new System.Drawing.Size(56, 20);
            this.txtNet.TabIndex = 10;
            this.txtNet.TabStop = false;
            this.txtNet.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNet.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtNet.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCorr_KeyPressAsync);
            this.txtNet.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNet_KeyUp);
            // 
            // lblUnit
            // 
            this.lblUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnit.Location = new System.Drawing.Point(593, 2);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(33, 15);
            this.lblUnit.TabIndex = 11;
            this.lblUnit.Text = "[m3]";
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNetPrice
            // 
            this.txtNetPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNetPrice.BackColor = System.Drawing.SystemColors.Window;
            this.txtNetPrice.DisplayMask = null;
            this.txtNetPrice.ErrorIconOnLeft = false;
            this.txtNetPrice.Location = new System.Drawing.Point(630, 0);
            this.txtNetPrice.MaskColor = System.Drawing.Color.Yellow;
            this.txtNetPrice.Masked = TelreTia.Common.UIControls.Mask.Signed;
            this.txtNetPrice.MaskedDecimalDigits = 2;
            this.txtNetPrice.Name = "txtNetPrice";
            this.txtNetPrice.ReadOnly = true;
            this.txtNetPrice.Required = false;
            this.txtNetPrice.Size = new System.Drawing.Size(82, 20);
            this.txtNetPrice.TabIndex = 12;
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
            this.btnDelete.TabIndex = 20;
            this.btnDelete.TabStop = false;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // txtHumidityPercent
            // 
            this.txtHumidityPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtHumidityPercent.BackColor = System.Drawing.SystemColors.Window;
            this.txtHumidityPercent.DisplayMask = null;
            this.txtHumidityPercent.ErrorIconOnLeft = false;
            this.txtHumidityPercent.Location = new System.Drawing.Point(296, 0);
            this.txtHumidityPercent.MaskColor = System.Drawing.Color.Yellow;
            this.txtHumidityPercent.Masked = TelreTia.Common.UIControls.Mask.Signed;
            this.txtHumidityPercent.MaskedDecimalDigits = 2;
            this.txtHumidityPercent.Name = "txtHumidityPercent";
            this.txtHumidityPercent.Required = false;
            this.txtHumidityPercent.Size = new System.Drawing.Size(49, 20);
            this.txtHumidityPercent.TabIndex = 5;
            this.txtHumidityPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtHumidityPercent.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtHumidityPercent.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatePercent);
            // 
            // txtRejectedPercent
            // 
            this.txtRejectedPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRejectedPercent.BackColor = System.Drawing.SystemColors.Window;
            this.txtRejectedPercent.DisplayMask = null;
            this.txtRejectedPercent.ErrorIconOnLeft = false;
            this.txtRejectedPercent.Location = new System.Drawing.Point(245, 0);
            this.txtRejectedPercent.MaskColor = System.Drawing.Color.Yellow;
            this.txtRejectedPercent.Masked = TelreTia.Common.UIControls.Mask.Signed;
            this.txtRejectedPercent.MaskedDecimalDigits = 2;
            this.txtRejectedPercent.Name = "txtRejectedPercent";
            this.txtRejectedPercent.Required = false;
            this.txtRejectedPercent.Size = new System.Drawing.Size(49, 20);
            this.txtRejectedPercent.TabIndex = 4;
            this.txtRejectedPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRejectedPercent.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtRejectedPercent.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatePercent);
            // 
            // lblPercent
            // 
            this.lblPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPercent.BackColor = System.Drawing.Color.Transparent;
            this.lblPercent.Location = new System.Drawing.Point(359, 0);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(26, 20);
            this.lblPercent.TabIndex = 21;
            this.lblPercent.Text = "[%]";
            this.lblPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbScan
            // 
            this.pbScan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbScan.Image = global::TelreTia.Common.Editors.Properties.Resources.document_icon_sm;
            this.pbScan.Location = new System.Drawing.Point(22, 0);
            this.pbScan.Name = "pbScan";
            this.pbScan.Size = new System.Drawing.Size(15, 17);
            this.pbScan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbScan.TabIndex = 129;
            this.pbScan.TabStop = false;
            this.pbScan.Visible = false;
            this.pbScan.Click += new System.EventHandler(this.pbScan_Click);
            // 
            // txtNotes
            // 
            this.txtNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNotes.BackColor = System.Drawing.SystemColors.Window;
            this.txtNotes.DisplayMask = null;
            this.txtNotes.ErrorIconOnLeft = false;
            this.txtNotes.Location = new System.Drawing.Point(40, 23);
            this.txtNotes.MaskColor = System.Drawing.Color.Yellow;
            this.txtNotes.Masked = TelreTia.Common.UIControls.Mask.Text;
            this.txtNotes.MaskedDecimalDigits = 0;
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Required = false;
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtNotes.Size = new System.Drawing.Size(342, 34);
            this.txtNotes.TabIndex = 10;
            this.txtNotes.TabStop = false;
            this.txtNotes.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtNotes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNotes_KeyUp);
            // 
            // txtNotes1
            // 
            this.txtNotes1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNotes1.BackColor = System.Drawing.SystemColors.Window;
            this.txtNotes1.DisplayMask = null;
            this.txtNotes1.ErrorIconOnLeft = false;
            this.txtNotes1.Location = new System.Drawing.Point(102, 0);
            this.txtNotes1.MaskColor = System.Drawing.Color.Yellow;
            this.txtNotes1.Masked = TelreTia.Common.UIControls.Mask.Text;
            this.txtNotes1.MaskedDecimalDigits = 0;
            this.txtNotes1.Name = "txtNotes1";
            this.txtNotes1.Required = false;
            this.txtNotes1.Size = new System.Drawing.Size(122, 20);
            this.txtNotes1.TabIndex = 1;
            this.txtNotes1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNotes1.Visible = false;
            this.txtNotes1.TextChanged += new System.EventHandler(this.ObjectChanged);
            this.txtNotes1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNotes1_KeyDown);
            // 
            // txtCostPrice
            // 
            this.txtCostPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCostPrice.BackColor = System.Drawing.SystemColors.Window;
            this.txtCostPrice.DisplayMask = null;
            this.txtCostPrice.ErrorIconOnLeft = false;
            this.txtCostPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCostPrice.Location = new System.Drawing.Point(630, 23);
            this.txtCostPrice.MaskColor = System.Drawing.Color.Yellow;
            this.txtCostPrice.Masked = TelreTia.Common.UIControls.Mask.Signed;
            this.txtCostPrice.MaskedDecimalDigits = 2;
            this.txtCostPrice.Name = "txtCostPrice";
            this.txtCostPrice.ReadOnly = true;
            this.txtCostPrice.Required = false;
            this.txtCostPrice.Size = new System.Drawing.Size(82, 20);
            this.txtCostPrice.TabIndex = 134;
            this.txtCostPrice.TabStop = false;
            this.txtCostPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCostPrice.Visible = false;
            // 
            // txtCostUnitPrice
            // 
            this.txtCostUnitPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCostUnitPrice.BackColor = System.Drawing.SystemColors.Window;
            this.txtCostUnitPrice.DisplayMask = null;
            this.txtCostUnitPrice.ErrorIconOnLeft = false;
            this.txtCostUnitPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCostUnitPrice.Location = new System.Drawing.Point(534, 23);
            this.txtCostUnitPrice.MaskColor = System.Drawing.Color.Yellow;
            this.txtCostUnitPrice.Masked = TelreTia.Common.UIControls.Mask.Signed;
            this.txtCostUnitPrice.MaskedDecimalDigits = 2;
            this.txtCostUnitPrice.Name = "txtCostUnitPrice";
            this.txtCostUnitPrice.Required = false;
            this.txtCostUnitPrice.Size = new System.Drawing.Size(56, 20);
            this.txtCostUnitPrice.TabIndex = 133;
            this.txtCostUnitPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCostUnitPrice.Visible = false;
            this.txtCostUnitPrice.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblCostPrice
            // 
            this.lblCostPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCostPrice.Location = new System.Drawing.Point(434, 22);
            this.lblCostPrice.Name = "lblCostPrice";
            this.lblCostPrice.Size = new System.Drawing.Size(94, 20);
            this.lblCostPrice.TabIndex = 135;
            this.lblCostPrice.Text = "Cost price";
            this.lblCostPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCostPrice.Visible = false;
            // 
            // chkIncludeTransport
            // 
            this.chkIncludeTransport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkIncludeTransport.AutoSize = true;
            this.chkIncludeTransport.Location = new System.Drawing.Point(594, 26);
            this.chkIncludeTransport.Name = "chkIncludeTransport";
            this.chkIncludeTransport.Size = new System.Drawing.Size(15, 14);
            this.chkIncludeTransport.TabIndex = 136;
            this.chkIncludeTransport.UseVisualStyleBackColor = true;
            this.chkIncludeTransport.CheckedChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // pbVIN
            // 
            this.pbVIN.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbVIN.BackgroundImage")));
            this.pbVIN.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbVIN.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbVIN.Location = new System.Drawing.Point(40, 0);
            this.pbVIN.Name = "pbVIN";
            this.pbVIN.Size = new System.Drawing.Size(20, 20);
            this.pbVIN.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbVIN.TabIndex = 137;
            this.pbVIN.TabStop = false;
            this.pbVIN.Visible = false;
            this.pbVIN.Click += new System.EventHandler(this.pbVIN_Click);
            // 
            // OrderLineNumber
            // 
            this.OrderLineNumber.AutoSize = true;
            this.OrderLineNumber.BackColor = System.Drawing.Color.Transparent;
            this.OrderLineNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OrderLineNumber.Location = new System.Drawing.Point(0, 4);
            this.OrderLineNumber.Name = "OrderLineNumber";
            this.OrderLineNumber.Size = new System.Drawing.Size(14, 13);
            this.OrderLineNumber.TabIndex = 138;
            this.OrderLineNumber.Text = "1";
            // 
            // unitSymbol
            // 
            this.unitSymbol.AutoSize = true;
            this.unitSymbol.ForeColor = System.Drawing.Color.Black;
            this.unitSymbol.Location = new System.Drawing.Point(388, 4);
            this.unitSymbol.Name = "unitSymbol";
            this.unitSymbol.Size = new System.Drawing.Size(31, 13);
            this.unitSymbol.TabIndex = 139;
            this.unitSymbol.Text = "[sym]";
            this.unitSymbol.Visible = false;
            // 
            // cmbChooseUnit
            // 
            this.cmbChooseUnit.FormattingEnabled = true;
            this.cmbChooseUnit.Location = new System.Drawing.Point(349, 0);
            this.cmbChooseUnit.Name = "cmbChooseUnit";
            this.cmbChooseUnit.Size = new System.Drawing.Size(70, 21);
            this.cmbChooseUnit.TabIndex = 3;
            this.cmbChooseUnit.Visible = false;
            this.cmbChooseUnit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbChooseUnit_KeyDown);
            // 
            // productQuickSelector
            // 
            this.productQuickSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.productQuickSelector.AutoShowSelector = true;
            this.productQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.productQuickSelector.Criteria = "";
            this.productQuickSelector.DisplayMask = null;
            this.productQuickSelector.ErrorIconOnLeft = false;
            this.productQuickSelector.KeyPressDisabled = false;
            this.productQuickSelector.Location = new System.Drawing.Point(40, 0);
            this.productQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.productQuickSelector.Masked = TelreTia.Common.UIControls.Mask.Text;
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
            this.productQuickSelector.Size = new System.Drawing.Size(188, 20);
            this.productQuickSelector.TabIndex = 0;
            this.productQuickSelector.TextColumn = null;
            this.productQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ProductChanged);
            this.productQuickSelector.KeyUp += new System.Windows.Forms.KeyEventHandler(this.productQuickSelector_KeyUp);
            this.productQuickSelector.Leave += new System.EventHandler(this.productQuickSelector_Leave);
            this.productQuickSelector.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.productQuickSelector_PreviewKeyDown);
            // 
            // OrderLineControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.OrderLineNumber);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.pbScan);
            this.Controls.Add(this.pbVIN);
            this.Controls.Add(this.productQuickSelector);
            this.Controls.Add(this.txtNotes1);
            this.Controls.Add(this.txtUnitPrice);
            this.Controls.Add(this.cmbChooseUnit);
            this.Controls.Add(this.txtDiscount);
            this.Controls.Add(this.txtWh1);
            this.Controls.Add(this.txtWh2);
            this.Controls.Add(this.txtCorr);
            this.Controls.Add(this.txtNet);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.txtNetPrice);
            this.Controls.Add(this.txtNotes);
            this.Controls.Add(this.lblDiscountType);
            this.Controls.Add(this.lblPercent);
            this.Controls.Add(this.unitSymbol);
            this.Controls.Add(this.chkIncludeTransport);
            this.Controls.Add(this.lblCostPrice);
            this.Controls.Add(this.txtCostPrice);
            this.Controls.Add(this.txtCostUnitPrice);
            this.Controls.Add(this.txtRejectedPercent);
            this.Controls.Add(this.txtHumidityPercent);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "OrderLineControl";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Size = new System.Drawing.Size(713, 57);
            this.Enter += new System.EventHandler(this.OrderLineControl_Enter);
            this.Resize += new System.EventHandler(this.OrderLineControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pbScan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVIN)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
