namespace TelreTia.Common.Editors
{
    partial class OrderLinesListScrap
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderLinesListScrap));
            this.pnlCaptions = new System.Windows.Forms.Panel();
            this.btnInOut = new System.Windows.Forms.Button();
            this.lblQuantity = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblPrice = new System.Windows.Forms.Label();
            this.lblNet = new System.Windows.Forms.Label();
            this.lblCorr = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblWh2 = new System.Windows.Forms.Label();
            this.lblWh1 = new System.Windows.Forms.Label();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.lblUnitPrice = new System.Windows.Forms.Label();
            this.lblProduct = new System.Windows.Forms.Label();
            this.pnlTotals = new System.Windows.Forms.Panel();
            this.lblTotalNet = new System.Windows.Forms.Label();
            this.lblMU = new System.Windows.Forms.Label();
            this.txtTotalNet = new TelreTia.Common.UIControls.InputTextBox();
            this.lblTotalVAT = new System.Windows.Forms.Label();
            this.lblTotalNetPrice = new System.Windows.Forms.Label();
            this.txtTotalNetPrice = new TelreTia.Common.UIControls.InputTextBox();
            this.txtTotalVAT = new TelreTia.Common.UIControls.InputTextBox();
            this.lblTotal = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtTotalInclVAT = new TelreTia.Common.UIControls.InputTextBox();
            this.listPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.cmProduct = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNewLine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiClearProduct = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClearWeighing = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiMediaAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMediaScan = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMediaView = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlCaptions.SuspendLayout();
            this.pnlTotals.SuspendLayout();
            this.cmProduct.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCaptions
            // 
            this.pnlCaptions.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.pnlCaptions.Controls.Add(this.btnInOut);
            this.pnlCaptions.Controls.Add(this.lblQuantity);
            this.pnlCaptions.Controls.Add(this.lblDescription);
            this.pnlCaptions.Controls.Add(this.lblPrice);
            this.pnlCaptions.Controls.Add(this.lblNet);
            this.pnlCaptions.Controls.Add(this.lblCorr);
            this.pnlCaptions.Controls.Add(this.btnAdd);
            this.pnlCaptions.Controls.Add(this.lblWh2);
            this.pnlCaptions.Controls.Add(this.lblWh1);
            this.pnlCaptions.Controls.Add(this.lblDiscount);
            this.pnlCaptions.Controls.Add(this.lblUnitPrice);
            this.pnlCaptions.Controls.Add(this.lblProduct);
            this.pnlCaptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCaptions.Location = new System.Drawing.Point(0, 0);
            this.pnlCaptions.Name = "pnlCaptions";
            this.pnlCaptions.Size = new System.Drawing.Size(737, 23);
            this.pnlCaptions.TabIndex = 1;
            this.pnlCaptions.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listPanel_MouseClick);
            // 
            // btnInOut
            // 
            this.btnInOut.FlatAppearance.BorderSize = 0;
            this.btnInOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInOut.Location = new System.Drawing.Point(52, 0);
            this.btnInOut.Name = "btnInOut";
            this.btnInOut.Size = new System.Drawing.Size(134, 23);
            this.btnInOut.TabIndex = 0;
            this.btnInOut.TabStop = false;
            this.btnInOut.Text = "Incoming Product";
            this.btnInOut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnInOut.UseVisualStyleBackColor = true;
            this.btnInOut.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnInOut_MouseUp);
            // 
            // lblQuantity
            // 
            this.lblQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblQuantity.ForeColor = System.Drawing.Color.White;
            this.lblQuantity.Location = new System.Drawing.Point(482, 1);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(47, 20);
            this.lblQuantity.TabIndex = 24;
            this.lblQuantity.Text = "Qty.";
            this.lblQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescription.ForeColor = System.Drawing.Color.White;
            this.lblDescription.Location = new System.Drawing.Point(102, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(37, 20);
            this.lblDescription.TabIndex = 23;
            this.lblDescription.Text = "Desc.";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDescription.Visible = false;
            // 
            // lblPrice
            // 
            this.lblPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrice.ForeColor = System.Drawing.Color.White;
            this.lblPrice.Location = new System.Drawing.Point(667, 1);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(67, 20);
            this.lblPrice.TabIndex = 7;
            this.lblPrice.Text = "Price";
            this.lblPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPrice.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listPanel_MouseClick);
            // 
            // lblNet
            // 
            this.lblNet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNet.ForeColor = System.Drawing.Color.White;
            this.lblNet.Location = new System.Drawing.Point(552, 1);
            this.lblNet.Name = "lblNet";
            this.lblNet.Size = new System.Drawing.Size(52, 20);
            this.lblNet.TabIndex = 6;
            this.lblNet.Text = "Net";
            this.lblNet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNet.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listPanel_MouseClick);
            // 
            // lblCorr
            // 
            this.lblCorr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCorr.ForeColor = System.Drawing.Color.White;
            this.lblCorr.Location = new System.Drawing.Point(434, 1);
            this.lblCorr.Name = "lblCorr";
            this.lblCorr.Size = new System.Drawing.Size(47, 20);
            this.lblCorr.TabIndex = 5;
            this.lblCorr.Text = "Corr.";
            this.lblCorr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCorr.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listPanel_MouseClick);
            // 
            // btnAdd
            // 
            this.btnAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.Location = new System.Drawing.Point(1, 1);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(20, 20);
            this.btnAdd.TabIndex = 20;
            this.btnAdd.TabStop = false;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblWh2
            // 
            this.lblWh2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWh2.ForeColor = System.Drawing.Color.White;
            this.lblWh2.Location = new System.Drawing.Point(368, 0);
            this.lblWh2.Name = "lblWh2";
            this.lblWh2.Size = new System.Drawing.Size(62, 20);
            this.lblWh2.TabIndex = 4;
            this.lblWh2.Text = "2nd wh.";
            this.lblWh2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWh2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listPanel_MouseClick);
            // 
            // lblWh1
            // 
            this.lblWh1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWh1.ForeColor = System.Drawing.Color.White;
            this.lblWh1.Location = new System.Drawing.Point(302, 1);
            this.lblWh1.Name = "lblWh1";
            this.lblWh1.Size = new System.Drawing.Size(56, 20);
            this.lblWh1.TabIndex = 3;
            this.lblWh1.Text = "1st wh.";
            this.lblWh1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWh1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listPanel_MouseClick);
            // 
            // lblDiscount
            // 
            this.lblDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDiscount.ForeColor = System.Drawing.Color.White;
            this.lblDiscount.Location = new System.Drawing.Point(192, 1);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(60, 20);
            this.lblDiscount.TabIndex = 2;
            this.lblDiscount.Text = "Discount";
            this.lblDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblUnitPrice
            // 
            this.lblUnitPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnitPrice.ForeColor = System.Drawing.Color.White;
            this.lblUnitPrice.Location = new System.Drawing.Point(133, 1);
            this.lblUnitPrice.Name = "lblUnitPrice";
            this.lblUnitPrice.Size = new System.Drawing.Size(66, 20);
            this.lblUnitPrice.TabIndex = 1;
            this.lblUnitPrice.Text = "Unit price";
            this.lblUnitPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblProduct
            // 
            this.lblProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProduct.ForeColor = System.Drawing.Color.White;
            this.lblProduct.Location = new System.Drawing.Point(18, 0);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(123, 20);
            this.lblProduct.TabIndex = 0;
            this.lblProduct.Text = "Product";
            this.lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblProduct.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listPanel_MouseClick);
            // 
            // pnlTotals
            // 
            this.pnlTotals.BackColor = System.Drawing.SystemColors.Highlight;
            this.pnlTotals.Controls.Add(this.lblTotalNet);
            this.pnlTotals.Controls.Add(this.lblMU);
            this.pnlTotals.Controls.Add(this.txtTotalNet);
            this.pnlTotals.Controls.Add(this.lblTotalVAT);
            this.pnlTotals.Controls.Add(this.lblTotalNetPrice);
            this.pnlTotals.Controls.Add(this.txtTotalNetPrice);
            this.pnlTotals.Controls.Add(this.txtTotalVAT);
            this.pnlTotals.Controls.Add(this.lblTotal);
            this.pnlTotals.Controls.Add(this.label10);
            this.pnlTotals.Controls.Add(this.txtTotalInclVAT);
            this.pnlTotals.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTotals.Location = new System.Drawing.Point(0, 140);
            this.pnlTotals.Name = "pnlTotals";
            this.pnlTotals.Size = new System.Drawing.Size(737, 23);
            this.pnlTotals.TabIndex = 3;
            // 
            // lblTotalNet
            // 
            this.lblTotalNet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalNet.AutoSize = true;
            this.lblTotalNet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalNet.ForeColor = System.Drawing.Color.White;
            this.lblTotalNet.Location = new System.Drawing.Point(594, 3);
            this.lblTotalNet.Name = "lblTotalNet";
            this.lblTotalNet.Size = new System.Drawing.Size(38, 15);
            this.lblTotalNet.TabIndex = 34;
            this.lblTotalNet.Text = "NET:";
            // 
            // lblMU
            // 
            this.lblMU.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMU.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMU.ForeColor = System.Drawing.Color.White;
            this.lblMU.Location = new System.Drawing.Point(704, 5);
            this.lblMU.Name = "lblMU";
            this.lblMU.Size = new System.Drawing.Size(30, 13);
            this.lblMU.TabIndex = 33;
            this.lblMU.Text = "[kg]";
            this.lblMU.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtTotalNet
            // 
            this.txtTotalNet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotalNet.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotalNet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTotalNet.DisplayMask = null;
            this.txtTotalNet.ErrorIconOnLeft = false;
            this.txtTotalNet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalNet.ForeColor = System.Drawing.Color.White;
            this.txtTotalNet.Location = new System.Drawing.Point(638, 5);
            this.txtTotalNet.MaskColor = System.Drawing.Color.Yellow;
            this.txtTotalNet.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtTotalNet.MaskedDecimalDigits = 2;
            this.txtTotalNet.Name = "txtTotalNet";
            this.txtTotalNet.ReadOnly = true;
            this.txtTotalNet.Required = false;
            this.txtTotalNet.Size = new System.Drawing.Size(60, 13);
            this.txtTotalNet.TabIndex = 32;
            this.txtTotalNet.TabStop = false;
            this.txtTotalNet.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalVAT
            // 
            this.lblTotalVAT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalVAT.AutoSize = true;
            this.lblTotalVAT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalVAT.ForeColor = System.Drawing.Color.White;
            this.lblTotalVAT.Location = new System.Drawing.Point(187, 3);
            this.lblTotalVAT.Name = "lblTotalVAT";
            this.lblTotalVAT.Size = new System.Drawing.Size(86, 15);
            this.lblTotalVAT.TabIndex = 31;
            this.lblTotalVAT.Text = "Total Check:";
            // 
            // lblTotalNetPrice
            // 
            this.lblTotalNetPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalNetPrice.AutoSize = true;
            this.lblTotalNetPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalNetPrice.ForeColor = System.Drawing.Color.White;
            this.lblTotalNetPrice.Location = new System.Drawing.Point(1, 3);
            this.lblTotalNetPrice.Name = "lblTotalNetPrice";
            this.lblTotalNetPrice.Size = new System.Drawing.Size(79, 15);
            this.lblTotalNetPrice.TabIndex = 30;
            this.lblTotalNetPrice.Text = "Total Cash:";
            // 
            // txtTotalNetPrice
            // 
            this.txtTotalNetPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotalNetPrice.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotalNetPrice.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTotalNetPrice.DisplayMask = null;
            this.txtTotalNetPrice.ErrorIconOnLeft = false;
            this.txtTotalNetPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalNetPrice.ForeColor = System.Drawing.Color.White;
            this.txtTotalNetPrice.Location = new System.Drawing.Point(81, 5);
            this.txtTotalNetPrice.MaskColor = System.Drawing.Color.Yellow;
            this.txtTotalNetPrice.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtTotalNetPrice.MaskedDecimalDigits = 2;
            this.txtTotalNetPrice.Name = "txtTotalNetPrice";
            this.txtTotalNetPrice.ReadOnly = true;
            this.txtTotalNetPrice.Required = false;
            this.txtTotalNetPrice.Size = new System.Drawing.Size(83, 13);
            this.txtTotalNetPrice.TabIndex = 29;
            this.txtTotalNetPrice.TabStop = false;
            this.txtTotalNetPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotalVAT
            // 
            this.txtTotalVAT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotalVAT.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotalVAT.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTotalVAT.DisplayMask = null;
            this.txtTotalVAT.ErrorIconOnLeft = false;
            this.txtTotalVAT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalVAT.ForeColor = System.Drawing.Color.White;
            this.txtTotalVAT.Location = new System.Drawing.Point(275, 5);
            this.txtTotalVAT.MaskColor = System.Drawing.Color.Yellow;
            this.txtTotalVAT.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtTotalVAT.MaskedDecimalDigits = 2;
            this.txtTotalVAT.Name = "txtTotalVAT";
            this.txtTotalVAT.ReadOnly = true;
            this.txtTotalVAT.Required = false;
            this.txtTotalVAT.Size = new System.Drawing.Size(73, 13);
            this.txtTotalVAT.TabIndex = 28;
            this.txtTotalVAT.TabStop = false;
            this.txtTotalVAT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.ForeColor = System.Drawing.Color.White;
            this.lblTotal.Location = new System.Drawing.Point(363, 3);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(53, 15);
            this.lblTotal.TabIndex = 27;
            this.lblTotal.Text = "TOTAL:";
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(512, 5);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(45, 13);
            this.label10.TabIndex = 26;
            this.label10.Text = "[RON]";
            // 
            // txtTotalInclVAT
            // 
            this.txtTotalInclVAT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotalInclVAT.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotalInclVAT.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTotalInclVAT.DisplayMask = null;
            this.txtTotalInclVAT.ErrorIconOnLeft = false;
            this.txtTotalInclVAT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalInclVAT.ForeColor = System.Drawing.Color.White;
            this.txtTotalInclVAT.Location = new System.Drawing.Point(426, 5);
            this.txtTotalInclVAT.MaskColor = System.Drawing.Color.Yellow;
            this.txtTotalInclVAT.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtTotalInclVAT.MaskedDecimalDigits = 2;
            this.txtTotalInclVAT.Name = "txtTotalInclVAT";
            this.txtTotalInclVAT.ReadOnly = true;
            this.txtTotalInclVAT.Required = false;
            this.txtTotalInclVAT.Size = new System.Drawing.Size(80, 13);
            this.txtTotalInclVAT.TabIndex = 25;
            this.txtTotalInclVAT.TabStop = false;
            this.txtTotalInclVAT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // listPanel
            // 
            this.listPanel.AutoScroll = true;
            this.listPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.listPanel.Location = new System.Drawing.Point(0, 23);
            this.listPanel.Name = "listPanel";
            this.listPanel.Size = new System.Drawing.Size(737, 117);
            this.listPanel.TabIndex = 4;
            this.listPanel.WrapContents = false;
            this.listPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listPanel_MouseClick);
            // 
            // cmProduct
            // 
            this.cmProduct.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSelect,
            this.tsmiAddNew,
            this.tsmiNewLine,
            this.tsmiEdit,
            this.toolStripSeparator1,
            this.tsmiClearProduct,
            this.tsmiClearWeighing,
            this.toolStripSeparator2,
            this.tsmiMediaAdd,
            this.tsmiMediaScan,
            this.tsmiMediaView});
            this.cmProduct.Name = "cmProduct";
            this.cmProduct.Size = new System.Drawing.Size(156, 214);
            // 
            // tsmiSelect
            // 
            this.tsmiSelect.Image = global::TelreTia.Common.Editors.Properties.Resources.Documents_Down;
            this.tsmiSelect.Name = "tsmiSelect";
            this.tsmiSelect.Size = new System.Drawing.Size(155, 22);
            this.tsmiSelect.Text = "Select";
            this.tsmiSelect.Click += new System.EventHandler(this.tsmiSelect_Click);
            // 
            // tsmiAddNew
            // 
            this.tsmiAddNew.Image = global::TelreTia.Common.Editors.Properties.Resources.document_add;
            this.tsmiAddNew.Name = "tsmiAddNew";
            this.tsmiAddNew.Size = new System.Drawing.Size(155, 22);
            this.tsmiAddNew.Text = "Add New";
            this.tsmiAddNew.Click += new System.EventHandler(this.tsmiAddNew_Click);
            // 
            // tsmiNewLine
            // 
            this.tsmiNewLine.Name = "tsmiNewLine";
            this.tsmiNewLine.Size = new System.Drawing.Size(155, 22);
            this.tsmiNewLine.Text = "Add Line";
            this.tsmiNewLine.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // tsmiEdit
            // 
            this.tsmiEdit.Image = global::TelreTia.Common.Editors.Properties.Resources.document_edit;
            this.tsmiEdit.Name = "tsmiEdit";
            this.tsmiEdit.Size = new System.Drawing.Size(155, 22);
            this.tsmiEdit.Text = "Edit";
            this.tsmiEdit.Click += new System.EventHandler(this.tsmiEdit_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(152, 6);
            // 
            // tsmiClearProduct
            // 
            this.tsmiClearProduct.Image = global::TelreTia.Common.Editors.Properties.Resources.clear1;
            this.tsmiClearProduct.Name = "tsmiClearProduct";
            this.tsmiClearProduct.Size = new System.Drawing.Size(155, 22);
            this.tsmiClearProduct.Text = "Clear Product";
            this.tsmiClearProduct.Click += new System.EventHandler(this.tsmiClearProduct_Click);
            // 
            // tsmiClearWeighing
            // 
            this.tsmiClearWeighing.Image = global::TelreTia.Common.Editors.Properties.Resources.clear_weighing;
            this.tsmiClearWeighing.Name = "tsmiClearWeighing";
            this.tsmiClearWeighing.Size = new System.Drawing.Size(155, 22);
            this.tsmiClearWeighing.Text = "Clear Weighing";
            this.tsmiClearWeighing.Click += new System.EventHandler(this.tsmiClearWeighing_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(152, 6);
            // 
            // tsmiMediaAdd
            // 
            this.tsmiMediaAdd.Image = global::TelreTia.Common.Editors.Properties.Resources.add_document;
            this.tsmiMediaAdd.Name = "tsmiMediaAdd";
            this.tsmiMediaAdd.Size = new System.Drawing.Size(155, 22);
            this.tsmiMediaAdd.Text = "Add Document";
            this.tsmiMediaAdd.Click += new System.EventHandler(this.tsmiMediaAdd_Click);
            // 
            // tsmiMediaScan
            // 
            this.tsmiMediaScan.Image = global::TelreTia.Common.Editors.Properties.Resources.add_scan;
            this.tsmiMediaScan.Name = "tsmiMediaScan";
            this.tsmiMediaScan.Size = new System.Drawing.Size(155, 22);
            this.tsmiMediaScan.Text = "Add Scan";
            this.tsmiMediaScan.Click += new System.EventHandler(this.tsmiMediaScan_Click);
            // 
            // tsmiMediaView
            // 
            this.tsmiMediaView.Image = global::TelreTia.Common.Editors.Properties.Resources.display;
            this.tsmiMediaView.Name = "tsmiMediaView";
            this.tsmiMediaView.Size = new System.Drawing.Size(155, 22);
            this.tsmiMediaView.Text = "View Media";
            this.tsmiMediaView.Click += new System.EventHandler(this.tsmiMediaView_Click);
            // 
            // OrderLinesListScrap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listPanel);
            this.Controls.Add(this.pnlTotals);
            this.Controls.Add(this.pnlCaptions);
            this.Name = "OrderLinesListScrap";
            this.Size = new System.Drawing.Size(737, 163);
            this.Resize += new System.EventHandler(this.OrderLinesList_Resize);
            this.pnlCaptions.ResumeLayout(false);
            this.pnlTotals.ResumeLayout(false);
            this.pnlTotals.PerformLayout();
            this.cmProduct.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlCaptions;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lblWh2;
        private System.Windows.Forms.Label lblWh1;
        private System.Windows.Forms.Label lblDiscount;
        private System.Windows.Forms.Label lblUnitPrice;
        private System.Windows.Forms.Label lblPrice;
        private System.Windows.Forms.Label lblNet;
        private System.Windows.Forms.Label lblCorr;
        private System.Windows.Forms.Panel pnlTotals;
        private System.Windows.Forms.FlowLayoutPanel listPanel;
        private System.Windows.Forms.Label lblTotalNetPrice;
        private TelreTia.Common.UIControls.InputTextBox txtTotalNetPrice;
        private TelreTia.Common.UIControls.InputTextBox txtTotalVAT;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label label10;
        private TelreTia.Common.UIControls.InputTextBox txtTotalInclVAT;
        private System.Windows.Forms.Label lblTotalVAT;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label lblTotalNet;
        private System.Windows.Forms.Label lblMU;
        private TelreTia.Common.UIControls.InputTextBox txtTotalNet;
        private System.Windows.Forms.ContextMenuStrip cmProduct;
        private System.Windows.Forms.ToolStripMenuItem tsmiSelect;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddNew;
        private System.Windows.Forms.ToolStripMenuItem tsmiNewLine;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiClearProduct;
        private System.Windows.Forms.ToolStripMenuItem tsmiClearWeighing;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiMediaAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmiMediaScan;
        private System.Windows.Forms.ToolStripMenuItem tsmiMediaView;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblQuantity;
        private System.Windows.Forms.Button btnInOut;
    }
}
