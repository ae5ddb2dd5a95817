namespace TelreTia.Common.Editors
{
    partial class OrderTransportZone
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
            this.pnlZone = new System.Windows.Forms.Panel();
            this.chkFixedPrice = new System.Windows.Forms.CheckBox();
            this.transportZonesQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.txtZoneName = new TelreTia.Common.UIControls.InputTextBox();
            this.lblZoneName = new System.Windows.Forms.Label();
            this.txtKm = new TelreTia.Common.UIControls.InputTextBox();
            this.lblKm = new System.Windows.Forms.Label();
            this.lblZone = new System.Windows.Forms.Label();
            this.pnlZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlZone
            // 
            this.pnlZone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlZone.Controls.Add(this.chkFixedPrice);
            this.pnlZone.Controls.Add(this.transportZonesQuickSelector);
            this.pnlZone.Controls.Add(this.txtZoneName);
            this.pnlZone.Controls.Add(this.lblZoneName);
            this.pnlZone.Controls.Add(this.txtKm);
            this.pnlZone.Controls.Add(this.lblKm);
            this.pnlZone.Controls.Add(this.lblZone);
            this.pnlZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlZone.Location = new System.Drawing.Point(0, 0);
            this.pnlZone.Margin = new System.Windows.Forms.Padding(1);
            this.pnlZone.Name = "pnlZone";
            this.pnlZone.Size = new System.Drawing.Size(313, 80);
            this.pnlZone.TabIndex = 18;
            // 
            // chkFixedPrice
            // 
            this.chkFixedPrice.AutoSize = true;
            this.chkFixedPrice.BackColor = System.Drawing.SystemColors.Control;
            this.chkFixedPrice.Location = new System.Drawing.Point(192, 54);
            this.chkFixedPrice.Name = "chkFixedPrice";
            this.chkFixedPrice.Size = new System.Drawing.Size(77, 17);
            this.chkFixedPrice.TabIndex = 131;
            this.chkFixedPrice.TabStop = false;
            this.chkFixedPrice.Text = "Fixed price";
            this.chkFixedPrice.UseVisualStyleBackColor = false;
            this.chkFixedPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chkFixedPrice_KeyPress);
            this.chkFixedPrice.CheckedChanged += new System.EventHandler(this.chkFixedPrice_CheckedChanged);
            // 
            // transportZonesQuickSelector
            // 
            this.transportZonesQuickSelector.AutoShowSelector = false;
            this.transportZonesQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.transportZonesQuickSelector.DisplayMask = null;
            this.transportZonesQuickSelector.ErrorIconOnLeft = true;
            this.transportZonesQuickSelector.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.transportZonesQuickSelector.KeyPressDisabled = false;
            this.transportZonesQuickSelector.Location = new System.Drawing.Point(93, 1);
            this.transportZonesQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.transportZonesQuickSelector.Masked = TelreTia.Common.UIControls.Mask.Default;
            this.transportZonesQuickSelector.MaskedDecimalDigits = 0;
            this.transportZonesQuickSelector.Name = "transportZonesQuickSelector";
            this.transportZonesQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.TransportZones;
            this.transportZonesQuickSelector.ParentObject = null;
            this.transportZonesQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.transportZonesQuickSelector.Required = false;
            this.transportZonesQuickSelector.SelectedObject = null;
            this.transportZonesQuickSelector.SelectedObjects = null;
            this.transportZonesQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.transportZonesQuickSelector.ShowOnlyRefNo = true;
            this.transportZonesQuickSelector.Size = new System.Drawing.Size(93, 22);
            this.transportZonesQuickSelector.TabIndex = 130;
            this.transportZonesQuickSelector.TextColumn = null;
            this.transportZonesQuickSelector.TextChanged += new System.EventHandler(this.transportZonesQuickSelector_TextChanged);
            // 
            // txtZoneName
            // 
            this.txtZoneName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtZoneName.BackColor = System.Drawing.SystemColors.Window;
            this.txtZoneName.DisplayMask = null;
            this.txtZoneName.ErrorIconOnLeft = false;
            this.txtZoneName.Location = new System.Drawing.Point(93, 29);
            this.txtZoneName.MaskColor = System.Drawing.Color.Yellow;
            this.txtZoneName.Masked = TelreTia.Common.UIControls.Mask.Default;
            this.txtZoneName.MaskedDecimalDigits = 0;
            this.txtZoneName.Name = "txtZoneName";
            this.txtZoneName.ReadOnly = true;
            this.txtZoneName.Required = false;
            this.txtZoneName.Size = new System.Drawing.Size(202, 20);
            this.txtZoneName.TabIndex = 126;
            this.txtZoneName.TabStop = false;
            // 
            // lblZoneName
            // 
            this.lblZoneName.AutoSize = true;
            this.lblZoneName.Location = new System.Drawing.Point(5, 32);
            this.lblZoneName.Name = "lblZoneName";
            this.lblZoneName.Size = new System.Drawing.Size(35, 13);
            this.lblZoneName.TabIndex = 128;
            this.lblZoneName.Text = "Name";
            // 
            // txtKm
            // 
            this.txtKm.BackColor = System.Drawing.SystemColors.Window;
            this.txtKm.DisplayMask = null;
            this.txtKm.ErrorIconOnLeft = false;
            this.txtKm.Location = new System.Drawing.Point(93, 52);
            this.txtKm.MaskColor = System.Drawing.Color.Yellow;
            this.txtKm.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtKm.MaskedDecimalDigits = 2;
            this.txtKm.Name = "txtKm";
            this.txtKm.ReadOnly = true;
            this.txtKm.Required = false;
            this.txtKm.Size = new System.Drawing.Size(93, 20);
            this.txtKm.TabIndex = 127;
            this.txtKm.TabStop = false;
            this.txtKm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblKm
            // 
            this.lblKm.AutoSize = true;
            this.lblKm.Location = new System.Drawing.Point(5, 55);
            this.lblKm.Name = "lblKm";
            this.lblKm.Size = new System.Drawing.Size(22, 13);
            this.lblKm.TabIndex = 129;
            this.lblKm.Text = "Km";
            // 
            // lblZone
            // 
            this.lblZone.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblZone.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblZone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZone.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblZone.Location = new System.Drawing.Point(0, 0);
            this.lblZone.Name = "lblZone";
            this.lblZone.Size = new System.Drawing.Size(311, 24);
            this.lblZone.TabIndex = 7;
            this.lblZone.Text = "Zone / km";
            this.lblZone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // OrderTransportZone
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlZone);
            this.Name = "OrderTransportZone";
            this.Size = new System.Drawing.Size(313, 80);
            this.pnlZone.ResumeLayout(false);
            this.pnlZone.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlZone;
        private QuickSelectorControl transportZonesQuickSelector;
        private UIControls.InputTextBox txtZoneName;
        private System.Windows.Forms.Label lblZoneName;
        private UIControls.InputTextBox txtKm;
        private System.Windows.Forms.Label lblKm;
        private System.Windows.Forms.Label lblZone;
        private System.Windows.Forms.CheckBox chkFixedPrice;

    }
}
