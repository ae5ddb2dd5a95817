namespace TelreTia.Common.Editors.Forms {
    partial class CustomerTotalsScreenDisplay {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.OrderLineFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.lblColumnProductName = new System.Windows.Forms.Label();
            this.lblColumnUnitPrice = new System.Windows.Forms.Label();
            this.lblColumnWeight = new System.Windows.Forms.Label();
            this.lblColumnNetPrice = new System.Windows.Forms.Label();
            this.lblColumnTax = new System.Windows.Forms.Label();
            this.lblColumnTotal = new System.Windows.Forms.Label();
            this.lblCustomerName = new System.Windows.Forms.Label();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // OrderLineFlowPanel
            // 
            this.OrderLineFlowPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OrderLineFlowPanel.AutoScroll = true;
            this.OrderLineFlowPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.OrderLineFlowPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.OrderLineFlowPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.OrderLineFlowPanel.Location = new System.Drawing.Point(5, 55);
            this.OrderLineFlowPanel.Name = "OrderLineFlowPanel";
            this.OrderLineFlowPanel.Size = new System.Drawing.Size(775, 458);
            this.OrderLineFlowPanel.TabIndex = 0;
            this.OrderLineFlowPanel.WrapContents = false;
            // 
            // lblColumnProductName
            // 
            this.lblColumnProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblColumnProductName.Location = new System.Drawing.Point(5, 31);
            this.lblColumnProductName.Name = "lblColumnProductName";
            this.lblColumnProductName.Size = new System.Drawing.Size(122, 20);
            this.lblColumnProductName.TabIndex = 1;
            this.lblColumnProductName.Text = "Product Name";
            this.lblColumnProductName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblColumnUnitPrice
            // 
            this.lblColumnUnitPrice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblColumnUnitPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblColumnUnitPrice.Location = new System.Drawing.Point(225, 32);
            this.lblColumnUnitPrice.Name = "lblColumnUnitPrice";
            this.lblColumnUnitPrice.Size = new System.Drawing.Size(87, 20);
            this.lblColumnUnitPrice.TabIndex = 2;
            this.lblColumnUnitPrice.Text = "Unit Price";
            this.lblColumnUnitPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblColumnWeight
            // 
            this.lblColumnWeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblColumnWeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblColumnWeight.Location = new System.Drawing.Point(340, 31);
            this.lblColumnWeight.Name = "lblColumnWeight";
            this.lblColumnWeight.Size = new System.Drawing.Size(97, 20);
            this.lblColumnWeight.TabIndex = 3;
            this.lblColumnWeight.Text = "Weight/Qty";
            this.lblColumnWeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblColumnNetPrice
            // 
            this.lblColumnNetPrice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblColumnNetPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblColumnNetPrice.Location = new System.Drawing.Point(476, 32);
            this.lblColumnNetPrice.Name = "lblColumnNetPrice";
            this.lblColumnNetPrice.Size = new System.Drawing.Size(82, 20);
            this.lblColumnNetPrice.TabIndex = 4;
            this.lblColumnNetPrice.Text = "Net Price";
            this.lblColumnNetPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblColumnTax
            // 
            this.lblColumnTax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblColumnTax.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblColumnTax.Location = new System.Drawing.Point(602, 32);
            this.lblColumnTax.Name = "lblColumnTax";
            this.lblColumnTax.Size = new System.Drawing.Size(37, 20);
            this.lblColumnTax.TabIndex = 5;
            this.lblColumnTax.Text = "Tax";
            this.lblColumnTax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblColumnTotal
            // 
            this.lblColumnTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblColumnTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblColumnTotal.Location = new System.Drawing.Point(707, 32);
            this.lblColumnTotal.Name = "lblColumnTotal";
            this.lblColumnTotal.Size = new System.Drawing.Size(49, 20);
            this.lblColumnTotal.TabIndex = 6;
            this.lblColumnTotal.Text = "Total";
            this.lblColumnTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCustomerName
            // 
            this.lblCustomerName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCustomerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCustomerName.Location = new System.Drawing.Point(112, 8);
            this.lblCustomerName.Name = "lblCustomerName";
            this.lblCustomerName.Size = new System.Drawing.Size(124, 20);
            this.lblCustomerName.TabIndex = 8;
            this.lblCustomerName.Text = "Customer Name";
            this.lblCustomerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCustomer
            // 
            this.lblCustomer.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCustomer.Location = new System.Drawing.Point(1, 8);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(91, 20);
            this.lblCustomer.TabIndex = 7;
            this.lblCustomer.Text = "Customer:";
            this.lblCustomer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CustomerTotalsScreenDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.lblCustomer);
            this.Controls.Add(this.lblCustomerName);
            this.Controls.Add(this.lblColumnProductName);
            this.Controls.Add(this.lblColumnUnitPrice);
            this.Controls.Add(this.lblColumnWeight);
            this.Controls.Add(this.lblColumnNetPrice);
            this.Controls.Add(this.lblColumnTax);
            this.Controls.Add(this.lblColumnTotal);
            this.Controls.Add(this.OrderLineFlowPanel);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "CustomerTotalsScreenDisplay";
            this.ShowIcon = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CustomerTotalsScreenDisplay_FormClosed);
            this.SizeChanged += new System.EventHandler(this.CustomerTotalsScreenDisplay_SizeChanged);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel OrderLineFlowPanel;
        private System.Windows.Forms.Label lblColumnProductName;
        private System.Windows.Forms.Label lblColumnUnitPrice;
        private System.Windows.Forms.Label lblColumnWeight;
        private System.Windows.Forms.Label lblColumnNetPrice;
        private System.Windows.Forms.Label lblColumnTax;
        private System.Windows.Forms.Label lblColumnTotal;
        private System.Windows.Forms.Label lblCustomerName;
        private System.Windows.Forms.Label lblCustomer;
    }
}
