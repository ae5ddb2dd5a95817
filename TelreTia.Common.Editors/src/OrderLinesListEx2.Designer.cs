using TelreTia.Common.Editors;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    partial class OrderLinesListEx2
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderLinesListEx2));
            this.lblWh1 = new System.Windows.Forms.Label();
            this.lblNet = new System.Windows.Forms.Label();
            this.listPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblWh2 = new System.Windows.Forms.Label();
            this.lblTotalNet = new System.Windows.Forms.Label();
            this.lblClient = new System.Windows.Forms.Label();
            this.lblMU = new System.Windows.Forms.Label();
            this.pnlCaptions = new System.Windows.Forms.Panel();
            this.lblCorr = new System.Windows.Forms.Label();
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblVehicle = new System.Windows.Forms.Label();
            this.txtTotalNet = new TelreTia.Common.UIControls.InputTextBox();
            this.pnlTotals = new System.Windows.Forms.Panel();
            this.txtTruckTare = new TelreTia.Common.UIControls.InputTextBox();
            this.lblTruckTare = new System.Windows.Forms.Label();
            this.lblTruckGross = new System.Windows.Forms.Label();
            this.txtTruckGross = new TelreTia.Common.UIControls.InputTextBox();
            this.txtCorrections = new TelreTia.Common.UIControls.InputTextBox();
            this.chkCorrections = new System.Windows.Forms.CheckBox();
            this.lblTruckNet = new System.Windows.Forms.Label();
            this.txtTruckNet = new TelreTia.Common.UIControls.InputTextBox();
            this.pnlCaptions.SuspendLayout();
            this.pnlTotals.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblWh1
            // 
            this.lblWh1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWh1.ForeColor = System.Drawing.Color.White;
            this.lblWh1.Location = new System.Drawing.Point(655, 0);
            this.lblWh1.Name = "lblWh1";
            this.lblWh1.Size = new System.Drawing.Size(56, 20);
            this.lblWh1.TabIndex = 3;
            this.lblWh1.Text = "1st wh.";
            this.lblWh1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNet
            // 
            this.lblNet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNet.ForeColor = System.Drawing.Color.White;
            this.lblNet.Location = new System.Drawing.Point(819, 0);
            this.lblNet.Name = "lblNet";
            this.lblNet.Size = new System.Drawing.Size(52, 20);
            this.lblNet.TabIndex = 6;
            this.lblNet.Text = "Net";
            this.lblNet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listPanel
            // 
            this.listPanel.AutoScroll = true;
            this.listPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.listPanel.Location = new System.Drawing.Point(0, 23);
            this.listPanel.Name = "listPanel";
            this.listPanel.Size = new System.Drawing.Size(915, 117);
            this.listPanel.TabIndex = 7;
            this.listPanel.WrapContents = false;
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
            this.lblWh2.Location = new System.Drawing.Point(706, 0);
            this.lblWh2.Name = "lblWh2";
            this.lblWh2.Size = new System.Drawing.Size(47, 20);
            this.lblWh2.TabIndex = 4;
            this.lblWh2.Text = "2nd wh.";
            this.lblWh2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotalNet
            // 
            this.lblTotalNet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalNet.AutoSize = true;
            this.lblTotalNet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalNet.ForeColor = System.Drawing.Color.White;
            this.lblTotalNet.Location = new System.Drawing.Point(772, 3);
            this.lblTotalNet.Name = "lblTotalNet";
            this.lblTotalNet.Size = new System.Drawing.Size(38, 15);
            this.lblTotalNet.TabIndex = 34;
            this.lblTotalNet.Text = "NET:";
            // 
            // lblClient
            // 
            this.lblClient.ForeColor = System.Drawing.Color.White;
            this.lblClient.Location = new System.Drawing.Point(3, 0);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(123, 20);
            this.lblClient.TabIndex = 0;
            this.lblClient.Text = "Client";
            this.lblClient.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMU
            // 
            this.lblMU.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMU.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMU.ForeColor = System.Drawing.Color.White;
            this.lblMU.Location = new System.Drawing.Point(882, 5);
            this.lblMU.Name = "lblMU";
            this.lblMU.Size = new System.Drawing.Size(30, 13);
            this.lblMU.TabIndex = 33;
            this.lblMU.Text = "[kg]";
            this.lblMU.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlCaptions
            // 
            this.pnlCaptions.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.pnlCaptions.Controls.Add(this.lblCorr);
            this.pnlCaptions.Controls.Add(this.lblProduct);
            this.pnlCaptions.Controls.Add(this.lblVehicle);
            this.pnlCaptions.Controls.Add(this.lblNet);
            this.pnlCaptions.Controls.Add(this.btnAdd);
            this.pnlCaptions.Controls.Add(this.lblWh2);
            this.pnlCaptions.Controls.Add(this.lblWh1);
            this.pnlCaptions.Controls.Add(this.lblClient);
            this.pnlCaptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCaptions.Location = new System.Drawing.Point(0, 0);
            this.pnlCaptions.Name = "pnlCaptions";
            this.pnlCaptions.Size = new System.Drawing.Size(915, 23);
            this.pnlCaptions.TabIndex = 5;
            // 
            // lblCorr
            // 
            this.lblCorr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCorr.ForeColor = System.Drawing.Color.White;
            this.lblCorr.Location = new System.Drawing.Point(759, 1);
            this.lblCorr.Name = "lblCorr";
            this.lblCorr.Size = new System.Drawing.Size(47, 20);
            this.lblCorr.TabIndex = 23;
            this.lblCorr.Text = "Corr.";
            this.lblCorr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblProduct
            // 
            this.lblProduct.ForeColor = System.Drawing.Color.White;
            this.lblProduct.Location = new System.Drawing.Point(313, 1);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(123, 20);
            this.lblProduct.TabIndex = 22;
            this.lblProduct.Text = "Product";
            this.lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVehicle
            // 
            this.lblVehicle.ForeColor = System.Drawing.Color.White;
            this.lblVehicle.Location = new System.Drawing.Point(160, 1);
            this.lblVehicle.Name = "lblVehicle";
            this.lblVehicle.Size = new System.Drawing.Size(123, 20);
            this.lblVehicle.TabIndex = 21;
            this.lblVehicle.Text = "Container";
            this.lblVehicle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.txtTotalNet.Location = new System.Drawing.Point(816, 5);
            this.txtTotalNet.MaskColor = System.Drawing.Color.Yellow;
            this.txtTotalNet.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtTotalNet.MaskedDecimalDigits = 2;
            this.txtTotalNet.Name = "txtTotalNet";
            this.txtTotalNet.ReadOnly = true;
            this.txtTotalNet.Required = false;
            this.txtTotalNet.Size = new System.Drawing.Size(60, 13);
            this.txtTotalNet.TabIndex = 4;
            this.txtTotalNet.TabStop = false;
            this.txtTotalNet.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // pnlTotals
            // 
            this.pnlTotals.BackColor = System.Drawing.SystemColors.Highlight;
            this.pnlTotals.Controls.Add(this.txtTruckTare);
            this.pnlTotals.Controls.Add(this.lblTruckTare);
            this.pnlTotals.Controls.Add(this.lblTruckGross);
            this.pnlTotals.Controls.Add(this.txtTruckGross);
            this.pnlTotals.Controls.Add(this.txtCorrections);
            this.pnlTotals.Controls.Add(this.chkCorrections);
            this.pnlTotals.Controls.Add(this.lblTruckNet);
            this.pnlTotals.Controls.Add(this.txtTruckNet);
            this.pnlTotals.Controls.Add(this.lblTotalNet);
            this.pnlTotals.Controls.Add(this.lblMU);
            this.pnlTotals.Controls.Add(this.txtTotalNet);
            this.pnlTotals.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTotals.Location = new System.Drawing.Point(0, 140);
            this.pnlTotals.Name = "pnlTotals";
            this.pnlTotals.Size = new System.Drawing.Size(915, 23);
            this.pnlTotals.TabIndex = 6;
            // 
            // txtTruckTare
            // 
            this.txtTruckTare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTruckTare.BackColor = System.Drawing.SystemColors.Window;
            this.txtTruckTare.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTruckTare.DisplayMask = null;
            this.txtTruckTare.ErrorIconOnLeft = false;
            this.txtTruckTare.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTruckTare.ForeColor = System.Drawing.Color.White;
            this.txtTruckTare.Location = new System.Drawing.Point(515, 5);
            this.txtTruckTare.MaskColor = System.Drawing.Color.Yellow;
            this.txtTruckTare.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtTruckTare.MaskedDecimalDigits = 2;
            this.txtTruckTare.Name = "txtTruckTare";
            this.txtTruckTare.Required = false;
            this.txtTruckTare.Size = new System.Drawing.Size(77, 13);
            this.txtTruckTare.TabIndex = 2;
            this.txtTruckTare.TabStop = false;
            this.txtTruckTare.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTruckTare.Leave += new System.EventHandler(this.txtTruckTare_Leave);
            this.txtTruckTare.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTruckTare_KeyPress);
            // 
            // lblTruckTare
            // 
            this.lblTruckTare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTruckTare.AutoSize = true;
            this.lblTruckTare.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTruckTare.ForeColor = System.Drawing.Color.White;
            this.lblTruckTare.Location = new System.Drawing.Point(424, 3);
            this.lblTruckTare.Name = "lblTruckTare";
            this.lblTruckTare.Size = new System.Drawing.Size(85, 15);
            this.lblTruckTare.TabIndex = 42;
            this.lblTruckTare.Text = "Truck TARE:";
            // 
            // lblTruckGross
            // 
            this.lblTruckGross.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTruckGross.AutoSize = true;
            this.lblTruckGross.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTruckGross.ForeColor = System.Drawing.Color.White;
            this.lblTruckGross.Location = new System.Drawing.Point(237, 4);
            this.lblTruckGross.Name = "lblTruckGross";
            this.lblTruckGross.Size = new System.Drawing.Size(98, 15);
            this.lblTruckGross.TabIndex = 40;
            this.lblTruckGross.Text = "Truck GROSS:";
            // 
            // txtTruckGross
            // 
            this.txtTruckGross.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTruckGross.BackColor = System.Drawing.SystemColors.Window;
            this.txtTruckGross.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTruckGross.DisplayMask = null;
            this.txtTruckGross.ErrorIconOnLeft = false;
            this.txtTruckGross.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTruckGross.ForeColor = System.Drawing.Color.White;
            this.txtTruckGross.Location = new System.Drawing.Point(341, 5);
            this.txtTruckGross.MaskColor = System.Drawing.Color.Yellow;
            this.txtTruckGross.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtTruckGross.MaskedDecimalDigits = 2;
            this.txtTruckGross.Name = "txtTruckGross";
            this.txtTruckGross.Required = false;
            this.txtTruckGross.Size = new System.Drawing.Size(77, 13);
            this.txtTruckGross.TabIndex = 1;
            this.txtTruckGross.TabStop = false;
            this.txtTruckGross.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTruckGross.TextChanged += new System.EventHandler(this.txtTruckNet_TextChanged);
            this.txtTruckGross.Leave += new System.EventHandler(this.txtTruckGross_Leave);
            this.txtTruckGross.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTruckNet_KeyPress);
            // 
            // txtCorrections
            // 
            this.txtCorrections.BackColor = System.Drawing.SystemColors.Window;
            this.txtCorrections.DisplayMask = null;
            this.txtCorrections.ErrorIconOnLeft = false;
            this.txtCorrections.Location = new System.Drawing.Point(82, 2);
            this.txtCorrections.MaskColor = System.Drawing.Color.Yellow;
            this.txtCorrections.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtCorrections.MaskedDecimalDigits = 0;
            this.txtCorrections.Name = "txtCorrections";
            this.txtCorrections.Required = false;
            this.txtCorrections.Size = new System.Drawing.Size(135, 20);
            this.txtCorrections.TabIndex = 0;
            this.txtCorrections.Visible = false;
            this.txtCorrections.Leave += new System.EventHandler(this.txtCorrections_Leave);
            this.txtCorrections.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCorrections_KeyUp);
            // 
            // chkCorrections
            // 
            this.chkCorrections.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkCorrections.AutoSize = true;
            this.chkCorrections.BackColor = System.Drawing.Color.Red;
            this.chkCorrections.ForeColor = System.Drawing.Color.White;
            this.chkCorrections.Location = new System.Drawing.Point(6, 1);
            this.chkCorrections.Name = "chkCorrections";
            this.chkCorrections.Size = new System.Drawing.Size(70, 23);
            this.chkCorrections.TabIndex = 37;
            this.chkCorrections.TabStop = false;
            this.chkCorrections.Text = "Corrections";
            this.chkCorrections.UseVisualStyleBackColor = false;
            this.chkCorrections.CheckedChanged += new System.EventHandler(this.chkCorrections_CheckedChanged);
            // 
            // lblTruckNet
            // 
            this.lblTruckNet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTruckNet.AutoSize = true;
            this.lblTruckNet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTruckNet.ForeColor = System.Drawing.Color.White;
            this.lblTruckNet.Location = new System.Drawing.Point(598, 3);
            this.lblTruckNet.Name = "lblTruckNet";
            this.lblTruckNet.Size = new System.Drawing.Size(77, 15);
            this.lblTruckNet.TabIndex = 36;
            this.lblTruckNet.Text = "Truck NET:";
            // 
            // txtTruckNet
            // 
            this.txtTruckNet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTruckNet.BackColor = System.Drawing.SystemColors.Window;
            this.txtTruckNet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTruckNet.DisplayMask = null;
            this.txtTruckNet.ErrorIconOnLeft = false;
            this.txtTruckNet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTruckNet.ForeColor = System.Drawing.Color.White;
            this.txtTruckNet.Location = new System.Drawing.Point(676, 5);
            this.txtTruckNet.MaskColor = System.Drawing.Color.Yellow;
            this.txtTruckNet.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtTruckNet.MaskedDecimalDigits = 2;
            this.txtTruckNet.Name = "txtTruckNet";
            this.txtTruckNet.ReadOnly = true;
            this.txtTruckNet.Required = false;
            this.txtTruckNet.Size = new System.Drawing.Size(77, 13);
            this.txtTruckNet.TabIndex = 3;
            this.txtTruckNet.TabStop = false;
            this.txtTruckNet.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTruckNet.TextChanged += new System.EventHandler(this.txtTruckNet_TextChanged_1);
            // 
            // OrderLinesListEx2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listPanel);
            this.Controls.Add(this.pnlCaptions);
            this.Controls.Add(this.pnlTotals);
            this.Name = "OrderLinesListEx2";
            this.Size = new System.Drawing.Size(915, 163);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OrderLinesListEx2_Paint);
            this.Leave += new System.EventHandler(this.OrderLinesListEx2_Leave);
            this.Resize += new System.EventHandler(this.OrderLinesListEx2_Resize);
            this.pnlCaptions.ResumeLayout(false);
            this.pnlTotals.ResumeLayout(false);
            this.pnlTotals.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
