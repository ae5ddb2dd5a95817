namespace TelreTia.Common.Editors
{
	partial class PaymentEditorControl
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
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tpGeneral = new System.Windows.Forms.TabPage();
			this.txtClientBalance = new TelreTia.Common.UIControls.InputTextBox();
			this.lblClientBalance = new System.Windows.Forms.Label();
			this.txtRemaining = new TelreTia.Common.UIControls.InputTextBox();
			this.lblRemaining = new System.Windows.Forms.Label();
			this.txtInvoiceNums = new TelreTia.Common.UIControls.InputTextBox();
			this.lblInvoice = new System.Windows.Forms.Label();
			this.lblBalance = new System.Windows.Forms.Label();
			this.txtBalance = new TelreTia.Common.UIControls.InputTextBox();
			this.txtAmount = new TelreTia.Common.UIControls.InputTextBox();
			this.lblAmount = new System.Windows.Forms.Label();
			this.cmbType = new System.Windows.Forms.ComboBox();
			this.lblType = new System.Windows.Forms.Label();
			this.lblDate = new System.Windows.Forms.Label();
			this.dtDateFrom = new System.Windows.Forms.DateTimePicker();
			this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
			this.clientQuickSelectorControl = new TelreTia.Common.Editors.QuickSelectorControl();
			this.lblRemarks = new System.Windows.Forms.Label();
			this.lblClientName = new System.Windows.Forms.Label();
			this.txtRefNo = new TelreTia.Common.UIControls.InputTextBox();
			this.lblRefNo = new System.Windows.Forms.Label();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.tabControl.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tpGeneral);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(390, 400);
			this.tabControl.TabIndex = 0;
			this.tabControl.TabStop = false;
			// 
			// tpGeneral
			// 
			this.tpGeneral.Controls.Add(this.txtClientBalance);
			this.tpGeneral.Controls.Add(this.lblClientBalance);
			this.tpGeneral.Controls.Add(this.txtRemaining);
			this.tpGeneral.Controls.Add(this.lblRemaining);
			this.tpGeneral.Controls.Add(this.txtInvoiceNums);
			this.tpGeneral.Controls.Add(this.lblInvoice);
			this.tpGeneral.Controls.Add(this.lblBalance);
			this.tpGeneral.Controls.Add(this.txtBalance);
			this.tpGeneral.Controls.Add(this.txtAmount);
			this.tpGeneral.Controls.Add(this.lblAmount);
			this.tpGeneral.Controls.Add(this.cmbType);
			this.tpGeneral.Controls.Add(this.lblType);
			this.tpGeneral.Controls.Add(this.lblDate);
			this.tpGeneral.Controls.Add(this.dtDateFrom);
			this.tpGeneral.Controls.Add(this.txtRemarks);
			this.tpGeneral.Controls.Add(this.clientQuickSelectorControl);
			this.tpGeneral.Controls.Add(this.lblRemarks);
			this.tpGeneral.Controls.Add(this.lblClientName);
			this.tpGeneral.Controls.Add(this.txtRefNo);
			this.tpGeneral.Controls.Add(this.lblRefNo);
			this.tpGeneral.Location = new System.Drawing.Point(4, 22);
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tpGeneral.Size = new System.Drawing.Size(382, 374);
			this.tpGeneral.TabIndex = 0;
			this.tpGeneral.Text = "General";
			this.tpGeneral.UseVisualStyleBackColor = true;
			// 
			// txtClientBalance
			// 
			this.txtClientBalance.BackColor = System.Drawing.SystemColors.Window;
			this.txtClientBalance.DisplayMask = null;
			this.txtClientBalance.Enabled = false;
			this.txtClientBalance.ErrorIconOnLeft = false;
			this.txtClientBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular,
				System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtClientBalance.Location = new System.Drawing.Point(85, 152);
			this.txtClientBalance.MaskColor = System.Drawing.Color.Yellow;
			this.txtClientBalance.Masked = TelreTia.Common.UIControls.Mask.Decimal;
			this.txtClientBalance.MaskedDecimalDigits = 2;
			this.txtClientBalance.Name = "txtClientBalance";
			this.txtClientBalance.ReadOnly = true;
			this.txtClientBalance.Required = false;
			this.txtClientBalance.Size = new System.Drawing.Size(100, 31);
			this.txtClientBalance.TabIndex = 5;
			this.txtClientBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblClientBalance
			// 
			this.lblClientBalance.Location = new System.Drawing.Point(7, 152);
			this.lblClientBalance.Name = "lblClientBalance";
			this.lblClientBalance.Size = new System.Drawing.Size(72, 26);
			this.lblClientBalance.TabIndex = 250;
			this.lblClientBalance.Text = "Client Balance";
			// 
			// txtRemaining
			// 
			this.txtRemaining.BackColor = System.Drawing.SystemColors.Window;
			this.txtRemaining.DisplayMask = null;
			this.txtRemaining.Enabled = false;
			this.txtRemaining.ErrorIconOnLeft = false;
			this.txtRemaining.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular,
				System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRemaining.Location = new System.Drawing.Point(85, 226);
			this.txtRemaining.MaskColor = System.Drawing.Color.Yellow;
			this.txtRemaining.Masked = TelreTia.Common.UIControls.Mask.Decimal;
			this.txtRemaining.MaskedDecimalDigits = 2;
			this.txtRemaining.Name = "txtRemaining";
			this.txtRemaining.ReadOnly = true;
			this.txtRemaining.Required = false;
			this.txtRemaining.Size = new System.Drawing.Size(274, 31);
			this.txtRemaining.TabIndex = 8;
			this.txtRemaining.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblRemaining
			// 
			this.lblRemaining.Location = new System.Drawing.Point(7, 226);
			this.lblRemaining.Name = "lblRemaining";
			this.lblRemaining.Size = new System.Drawing.Size(57, 31);
			this.lblRemaining.TabIndex = 248;
			this.lblRemaining.Text = "Remaining Balance";
			// 
			// txtInvoiceNums
			// 
			this.txtInvoiceNums.BackColor = System.Drawing.SystemColors.Info;
			this.txtInvoiceNums.DisplayMask = null;
			this.txtInvoiceNums.ErrorIconOnLeft = false;
			this.txtInvoiceNums.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular,
				System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtInvoiceNums.Location = new System.Drawing.Point(85, 115);
			this.txtInvoiceNums.MaskColor = System.Drawing.Color.Yellow;
			this.txtInvoiceNums.Masked = TelreTia.Common.UIControls.Mask.AlphabeticOnly;
			this.txtInvoiceNums.MaskedDecimalDigits = 0;
			this.txtInvoiceNums.Name = "txtInvoiceNums";
			this.txtInvoiceNums.ReadOnly = true;
			this.txtInvoiceNums.Required = true;
			this.txtInvoiceNums.Size = new System.Drawing.Size(274, 31);
			this.txtInvoiceNums.TabIndex = 4;
			this.txtInvoiceNums.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtInvoiceNums.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtInvoiceNums_DoubleClick);
			// 
			// lblInvoice
			// 
			this.lblInvoice.AutoSize = true;
			this.lblInvoice.Location = new System.Drawing.Point(7, 120);
			this.lblInvoice.Name = "lblInvoice";
			this.lblInvoice.Size = new System.Drawing.Size(42, 13);
			this.lblInvoice.TabIndex = 246;
			this.lblInvoice.Text = "Invoice";
			// 
			// lblBalance
			// 
			this.lblBalance.Location = new System.Drawing.Point(203, 152);
			this.lblBalance.Name = "lblBalance";
			this.lblBalance.Size = new System.Drawing.Size(50, 26);
			this.lblBalance.TabIndex = 245;
			this.lblBalance.Text = "Total Due";
			// 
			// txtBalance
			// 
			this.txtBalance.BackColor = System.Drawing.SystemColors.Window;
			this.txtBalance.DisplayMask = null;
			this.txtBalance.Enabled = false;
			this.txtBalance.ErrorIconOnLeft = false;
			this.txtBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular,
				System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtBalance.Location = new System.Drawing.Point(259, 152);
			this.txtBalance.MaskColor = System.Drawing.Color.Yellow;
			this.txtBalance.Masked = TelreTia.Common.UIControls.Mask.Decimal;
			this.txtBalance.MaskedDecimalDigits = 2;
			this.txtBalance.Name = "txtBalance";
			this.txtBalance.ReadOnly = true;
			this.txtBalance.Required = false;
			this.txtBalance.Size = new System.Drawing.Size(100, 31);
			this.txtBalance.TabIndex = 6;
			this.txtBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtAmount
			// 
			this.txtAmount.BackColor = System.Drawing.SystemColors.Window;
			this.txtAmount.DisplayMask = null;
			this.txtAmount.Enabled = false;
			this.txtAmount.ErrorIconOnLeft = false;
			this.txtAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular,
				System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtAmount.Location = new System.Drawing.Point(85, 189);
			this.txtAmount.MaskColor = System.Drawing.Color.Yellow;
			this.txtAmount.Masked = TelreTia.Common.UIControls.Mask.Decimal;
			this.txtAmount.MaskedDecimalDigits = 2;
			this.txtAmount.Name = "txtAmount";
			this.txtAmount.ReadOnly = true;
			this.txtAmount.Required = true;
			this.txtAmount.Size = new System.Drawing.Size(274, 31);
			this.txtAmount.TabIndex = 7;
			this.txtAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtAmount.TextChanged += new System.EventHandler(this.txtAmount_TextChanged);
			// 
			// lblAmount
			// 
			this.lblAmount.AutoSize = true;
			this.lblAmount.Location = new System.Drawing.Point(7, 189);
			this.lblAmount.Name = "lblAmount";
			this.lblAmount.Size = new System.Drawing.Size(48, 13);
			this.lblAmount.TabIndex = 242;
			this.lblAmount.Text = "Payment";
			// 
			// cmbType
			// 
			this.cmbType.FormattingEnabled = true;
			this.cmbType.Items.AddRange(new object[] { "Cash", "Card", "Check" });
			this.cmbType.Location = new System.Drawing.Point(85, 85);
			this.cmbType.Name = "cmbType";
			this.cmbType.Size = new System.Drawing.Size(274, 21);
			this.cmbType.TabIndex = 3;
			this.cmbType.SelectedIndexChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// lblType
			// 
			this.lblType.AutoSize = true;
			this.lblType.Location = new System.Drawing.Point(7, 88);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(31, 13);
			this.lblType.TabIndex = 240;
			this.lblType.Text = "Type";
			this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblDate
			// 
			this.lblDate.AutoSize = true;
			this.lblDate.Location = new System.Drawing.Point(7, 64);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(30, 13);
			this.lblDate.TabIndex = 239;
			this.lblDate.Text = "Date";
			this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtDateFrom
			// 
			this.dtDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtDateFrom.Location = new System.Drawing.Point(85, 58);
			this.dtDateFrom.Name = "dtDateFrom";
			this.dtDateFrom.Size = new System.Drawing.Size(274, 20);
			this.dtDateFrom.TabIndex = 2;
			this.dtDateFrom.ValueChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// txtRemarks
			// 
			this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
			this.txtRemarks.DisplayMask = null;
			this.txtRemarks.ErrorIconOnLeft = false;
			this.txtRemarks.Location = new System.Drawing.Point(85, 263);
			this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
			this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.AlphabeticOnly;
			this.txtRemarks.MaskedDecimalDigits = 0;
			this.txtRemarks.Multiline = true;
			this.txtRemarks.Name = "txtRemarks";
			this.txtRemarks.Required = false;
			this.txtRemarks.Size = new System.Drawing.Size(274, 72);
			this.txtRemarks.TabIndex = 9;
			this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// clientQuickSelectorControl
			// 
			this.clientQuickSelectorControl.AutoShowSelector = true;
			this.clientQuickSelectorControl.BackColor = System.Drawing.Color.LightPink;
			this.clientQuickSelectorControl.Criteria = "";
			this.clientQuickSelectorControl.DisplayMask = null;
			this.clientQuickSelectorControl.ErrorIconOnLeft = false;
			this.clientQuickSelectorControl.KeyPressDisabled = false;
			this.clientQuickSelectorControl.Location = new System.Drawing.Point(85, 32);
			this.clientQuickSelectorControl.MaskColor = System.Drawing.Color.Yellow;
			this.clientQuickSelectorControl.Masked = TelreTia.Common.UIControls.Mask.AlphabeticOnly;
			this.clientQuickSelectorControl.MaskedDecimalDigits = 0;
			this.clientQuickSelectorControl.Name = "clientQuickSelectorControl";
			this.clientQuickSelectorControl.ObjectType = Editors.Clients;
			this.clientQuickSelectorControl.ParentObject = null;
			this.clientQuickSelectorControl.QuickFilterColumns = "RefNo:int,Name:string";
			this.clientQuickSelectorControl.Required = true;
			this.clientQuickSelectorControl.SelectedObject = null;
			this.clientQuickSelectorControl.SelectedObjects = null;
			this.clientQuickSelectorControl.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
			this.clientQuickSelectorControl.ShowOnlyRefNo = false;
			this.clientQuickSelectorControl.Size = new System.Drawing.Size(274, 20);
			this.clientQuickSelectorControl.TabIndex = 1;
			this.clientQuickSelectorControl.TextColumn = null;
			this.clientQuickSelectorControl.SelectedObjectChanged += new System.EventHandler(this.clientQuickSelectorControl_SelectedObjectChanged_1);
			// 
			// lblRemarks
			// 
			this.lblRemarks.AutoSize = true;
			this.lblRemarks.Location = new System.Drawing.Point(7, 266);
			this.lblRemarks.Name = "lblRemarks";
			this.lblRemarks.Size = new System.Drawing.Size(49, 13);
			this.lblRemarks.TabIndex = 236;
			this.lblRemarks.Text = "Remarks";
			// 
			// lblClientName
			// 
			this.lblClientName.AutoSize = true;
			this.lblClientName.Location = new System.Drawing.Point(7, 35);
			this.lblClientName.Name = "lblClientName";
			this.lblClientName.Size = new System.Drawing.Size(64, 13);
			this.lblClientName.TabIndex = 235;
			this.lblClientName.Text = "Client Name";
			this.lblClientName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtRefNo
			// 
			this.txtRefNo.BackColor = System.Drawing.SystemColors.Window;
			this.txtRefNo.DisplayMask = null;
			this.txtRefNo.Enabled = false;
			this.txtRefNo.ErrorIconOnLeft = false;
			this.txtRefNo.Location = new System.Drawing.Point(85, 6);
			this.txtRefNo.MaskColor = System.Drawing.Color.Yellow;
			this.txtRefNo.Masked = TelreTia.Common.UIControls.Mask.Integer;
			this.txtRefNo.MaskedDecimalDigits = 0;
			this.txtRefNo.Name = "txtRefNo";
			this.txtRefNo.ReadOnly = true;
			this.txtRefNo.Required = true;
			this.txtRefNo.Size = new System.Drawing.Size(124, 20);
			this.txtRefNo.TabIndex = 0;
			this.txtRefNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtRefNo.TextChanged += new System.EventHandler(this.ObjectChanged);
			// 
			// lblRefNo
			// 
			this.lblRefNo.AutoSize = true;
			this.lblRefNo.Location = new System.Drawing.Point(7, 9);
			this.lblRefNo.Name = "lblRefNo";
			this.lblRefNo.Size = new System.Drawing.Size(44, 13);
			this.lblRefNo.TabIndex = 68;
			this.lblRefNo.Text = "Ref No.";
			// 
			// PaymentEditorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.tabControl);
			this.Name = "PaymentEditorControl";
			this.Size = new System.Drawing.Size(390, 400);
			this.tabControl.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this.tpGeneral.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tpGeneral;
		private TelreTia.Common.UIControls.InputTextBox txtRefNo;
		private System.Windows.Forms.Label lblRefNo;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.Label lblBalance;
		private TelreTia.Common.UIControls.InputTextBox txtBalance;
		private TelreTia.Common.UIControls.InputTextBox txtAmount;
		private System.Windows.Forms.Label lblAmount;
		private System.Windows.Forms.ComboBox cmbType;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.DateTimePicker dtDateFrom;
		private TelreTia.Common.UIControls.InputTextBox txtRemarks;
		private QuickSelectorControl clientQuickSelectorControl;
		private System.Windows.Forms.Label lblRemarks;
		private System.Windows.Forms.Label lblClientName;
		private System.Windows.Forms.Label lblInvoice;
		private TelreTia.Common.UIControls.InputTextBox txtInvoiceNums;
		private System.Windows.Forms.Label lblRemaining;
		private TelreTia.Common.UIControls.InputTextBox txtRemaining;
		private System.Windows.Forms.Label lblClientBalance;
		private UIControls.InputTextBox txtClientBalance;

	}
}
