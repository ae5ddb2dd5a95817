namespace TelreTia.Common.Editors
{
	partial class OrderHaulier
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
			this.components = new System.ComponentModel.Container();
			this.pnlHaulier = new System.Windows.Forms.Panel();
			this.pbScan = new System.Windows.Forms.PictureBox();
			this.txtHaulierAddress2 = new TelreTia.Common.UIControls.InputTextBox();
			this.lblAddress2 = new System.Windows.Forms.Label();
			this.txtHaulierAddress1 = new TelreTia.Common.UIControls.InputTextBox();
			this.lblAddress1 = new System.Windows.Forms.Label();
			this.txtHaulierName = new TelreTia.Common.UIControls.InputTextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.haulierQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
			this.lblHaulier = new System.Windows.Forms.Label();
			this.cmHauler = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiSelect = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiClearHauler = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiClearAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiMediaAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiMediaScan = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiMediaView = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlHaulier.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbScan)).BeginInit();
			this.cmHauler.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlHaulier
			// 
			this.pnlHaulier.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlHaulier.Controls.Add(this.pbScan);
			this.pnlHaulier.Controls.Add(this.txtHaulierAddress2);
			this.pnlHaulier.Controls.Add(this.lblAddress2);
			this.pnlHaulier.Controls.Add(this.txtHaulierAddress1);
			this.pnlHaulier.Controls.Add(this.lblAddress1);
			this.pnlHaulier.Controls.Add(this.txtHaulierName);
			this.pnlHaulier.Controls.Add(this.lblName);
			this.pnlHaulier.Controls.Add(this.haulierQuickSelector);
			this.pnlHaulier.Controls.Add(this.lblHaulier);
			this.pnlHaulier.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlHaulier.Location = new System.Drawing.Point(0, 0);
			this.pnlHaulier.Margin = new System.Windows.Forms.Padding(1);
			this.pnlHaulier.Name = "pnlHaulier";
			this.pnlHaulier.Size = new System.Drawing.Size(252, 149);
			this.pnlHaulier.TabIndex = 14;
			this.pnlHaulier.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlHaulier_MouseClick);
			// 
			// pbScan
			// 
			this.pbScan.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbScan.Image = global::TelreTia.Common.Editors.Properties.Resources.document_icon_sm;
			this.pbScan.Location = new System.Drawing.Point(74, 4);
			this.pbScan.Name = "pbScan";
			this.pbScan.Size = new System.Drawing.Size(15, 17);
			this.pbScan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbScan.TabIndex = 126;
			this.pbScan.TabStop = false;
			this.pbScan.Visible = false;
			this.pbScan.Click += new System.EventHandler(this.pbScan_Click);
			// 
			// txtHaulierAddress2
			// 
			this.txtHaulierAddress2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtHaulierAddress2.BackColor = System.Drawing.SystemColors.Window;
			this.txtHaulierAddress2.DisplayMask = null;
			this.txtHaulierAddress2.ErrorIconOnLeft = false;
			this.txtHaulierAddress2.Location = new System.Drawing.Point(93, 97);
			this.txtHaulierAddress2.MaskColor = System.Drawing.Color.Yellow;
			this.txtHaulierAddress2.Masked = TelreTia.Common.UIControls.Mask.NoMask;
			this.txtHaulierAddress2.MaskedDecimalDigits = 0;
			this.txtHaulierAddress2.Multiline = true;
			this.txtHaulierAddress2.Name = "txtHaulierAddress2";
			this.txtHaulierAddress2.ReadOnly = true;
			this.txtHaulierAddress2.Required = false;
			this.txtHaulierAddress2.Size = new System.Drawing.Size(139, 42);
			this.txtHaulierAddress2.TabIndex = 3;
			this.txtHaulierAddress2.TabStop = false;
			// 
			// lblAddress2
			// 
			this.lblAddress2.AutoSize = true;
			this.lblAddress2.Location = new System.Drawing.Point(3, 100);
			this.lblAddress2.Name = "lblAddress2";
			this.lblAddress2.Size = new System.Drawing.Size(54, 13);
			this.lblAddress2.TabIndex = 118;
			this.lblAddress2.Text = "Address 2";
			// 
			// txtHaulierAddress1
			// 
			this.txtHaulierAddress1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtHaulierAddress1.BackColor = System.Drawing.SystemColors.Window;
			this.txtHaulierAddress1.DisplayMask = null;
			this.txtHaulierAddress1.ErrorIconOnLeft = false;
			this.txtHaulierAddress1.Location = new System.Drawing.Point(93, 51);
			this.txtHaulierAddress1.MaskColor = System.Drawing.Color.Yellow;
			this.txtHaulierAddress1.Masked = TelreTia.Common.UIControls.Mask.NoMask;
			this.txtHaulierAddress1.MaskedDecimalDigits = 0;
			this.txtHaulierAddress1.Multiline = true;
			this.txtHaulierAddress1.Name = "txtHaulierAddress1";
			this.txtHaulierAddress1.ReadOnly = true;
			this.txtHaulierAddress1.Required = false;
			this.txtHaulierAddress1.Size = new System.Drawing.Size(139, 43);
			this.txtHaulierAddress1.TabIndex = 2;
			this.txtHaulierAddress1.TabStop = false;
			// 
			// lblAddress1
			// 
			this.lblAddress1.AutoSize = true;
			this.lblAddress1.Location = new System.Drawing.Point(5, 54);
			this.lblAddress1.Name = "lblAddress1";
			this.lblAddress1.Size = new System.Drawing.Size(54, 13);
			this.lblAddress1.TabIndex = 117;
			this.lblAddress1.Text = "Address 1";
			// 
			// txtHaulierName
			// 
			this.txtHaulierName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtHaulierName.BackColor = System.Drawing.SystemColors.Window;
			this.txtHaulierName.DisplayMask = null;
			this.txtHaulierName.ErrorIconOnLeft = false;
			this.txtHaulierName.Location = new System.Drawing.Point(93, 28);
			this.txtHaulierName.MaskColor = System.Drawing.Color.Yellow;
			this.txtHaulierName.Masked = TelreTia.Common.UIControls.Mask.NoMask;
			this.txtHaulierName.MaskedDecimalDigits = 0;
			this.txtHaulierName.Name = "txtHaulierName";
			this.txtHaulierName.ReadOnly = true;
			this.txtHaulierName.Required = false;
			this.txtHaulierName.Size = new System.Drawing.Size(139, 20);
			this.txtHaulierName.TabIndex = 1;
			this.txtHaulierName.TabStop = false;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(5, 31);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(35, 13);
			this.lblName.TabIndex = 116;
			this.lblName.Text = "Name";
			// 
			// haulierQuickSelector
			// 
			this.haulierQuickSelector.AutoShowSelector = true;
			this.haulierQuickSelector.BackColor = System.Drawing.SystemColors.Info;
			this.haulierQuickSelector.Criteria = "Status IN (4, 5, 6, 7)";
			this.haulierQuickSelector.DisplayMask = null;
			this.haulierQuickSelector.ErrorIconOnLeft = true;
			this.haulierQuickSelector.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.haulierQuickSelector.KeyPressDisabled = false;
			this.haulierQuickSelector.Location = new System.Drawing.Point(93, 1);
			this.haulierQuickSelector.MaskColor = System.Drawing.Color.Yellow;
			this.haulierQuickSelector.Masked = TelreTia.Common.UIControls.Mask.NoMask;
			this.haulierQuickSelector.MaskedDecimalDigits = 0;
			this.haulierQuickSelector.Name = "haulierQuickSelector";
			this.haulierQuickSelector.ObjectType = Editors.Clients;
			this.haulierQuickSelector.ParentObject = null;
			this.haulierQuickSelector.QuickFilterColumns = "RefNo:int,Name:string,OrgNo:string";
			this.haulierQuickSelector.Required = false;
			this.haulierQuickSelector.SelectedObject = null;
			this.haulierQuickSelector.SelectedObjects = null;
			this.haulierQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
			this.haulierQuickSelector.ShowOnlyRefNo = true;
			this.haulierQuickSelector.Size = new System.Drawing.Size(93, 22);
			this.haulierQuickSelector.TabIndex = 0;
			this.haulierQuickSelector.TextColumn = null;
			this.haulierQuickSelector.TextChanged += new System.EventHandler(this.haulierQuickSelector_TextChanged);
			// 
			// lblHaulier
			// 
			this.lblHaulier.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.lblHaulier.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblHaulier.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHaulier.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblHaulier.Location = new System.Drawing.Point(0, 0);
			this.lblHaulier.Name = "lblHaulier";
			this.lblHaulier.Size = new System.Drawing.Size(250, 24);
			this.lblHaulier.TabIndex = 7;
			this.lblHaulier.Text = "Haulier";
			this.lblHaulier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblHaulier.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlHaulier_MouseClick);
			// 
			// cmHauler
			// 
			this.cmHauler.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSelect,
            this.tsmiAdd,
            this.tsmiEdit,
            this.toolStripSeparator1,
            this.tsmiClearHauler,
            this.tsmiClearAll,
            this.toolStripSeparator2,
            this.tsmiMediaAdd,
            this.tsmiMediaScan,
            this.tsmiMediaView});
			this.cmHauler.Name = "cmHauler";
			this.cmHauler.Size = new System.Drawing.Size(156, 214);
			// 
			// tsmiSelect
			// 
			this.tsmiSelect.Image = global::TelreTia.Common.Editors.Properties.Resources.Documents_Down;
			this.tsmiSelect.Name = "tsmiSelect";
			this.tsmiSelect.Size = new System.Drawing.Size(155, 22);
			this.tsmiSelect.Text = "Select";
			this.tsmiSelect.Click += new System.EventHandler(this.tsmiSelect_Click);
			// 
			// tsmiAdd
			// 
			this.tsmiAdd.Image = global::TelreTia.Common.Editors.Properties.Resources.document_add;
			this.tsmiAdd.Name = "tsmiAdd";
			this.tsmiAdd.Size = new System.Drawing.Size(155, 22);
			this.tsmiAdd.Text = "Add New";
			this.tsmiAdd.Click += new System.EventHandler(this.tsmiAdd_Click);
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
			// tsmiClearHauler
			// 
			this.tsmiClearHauler.Image = global::TelreTia.Common.Editors.Properties.Resources.clear1;
			this.tsmiClearHauler.Name = "tsmiClearHauler";
			this.tsmiClearHauler.Size = new System.Drawing.Size(155, 22);
			this.tsmiClearHauler.Text = "Clear Hauler";
			this.tsmiClearHauler.Click += new System.EventHandler(this.tsmiClearHauler_Click);
			// 
			// tsmiClearAll
			// 
			this.tsmiClearAll.Image = global::TelreTia.Common.Editors.Properties.Resources.clear_weighing;
			this.tsmiClearAll.Name = "tsmiClearAll";
			this.tsmiClearAll.Size = new System.Drawing.Size(155, 22);
			this.tsmiClearAll.Text = "Clear Weighing";
			this.tsmiClearAll.Click += new System.EventHandler(this.tsmiClearAll_Click);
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
			// OrderHaulier
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlHaulier);
			this.Name = "OrderHaulier";
			this.Size = new System.Drawing.Size(252, 149);
			this.pnlHaulier.ResumeLayout(false);
			this.pnlHaulier.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbScan)).EndInit();
			this.cmHauler.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel pnlHaulier;
		private TelreTia.Common.UIControls.InputTextBox txtHaulierAddress2;
		private System.Windows.Forms.Label lblAddress2;
		private TelreTia.Common.UIControls.InputTextBox txtHaulierAddress1;
		private System.Windows.Forms.Label lblAddress1;
		private TelreTia.Common.UIControls.InputTextBox txtHaulierName;
		private System.Windows.Forms.Label lblName;
		private QuickSelectorControl haulierQuickSelector;
		private System.Windows.Forms.Label lblHaulier;
		private System.Windows.Forms.PictureBox pbScan;
		private System.Windows.Forms.ContextMenuStrip cmHauler;
		private System.Windows.Forms.ToolStripMenuItem tsmiSelect;
		private System.Windows.Forms.ToolStripMenuItem tsmiAdd;
		private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem tsmiClearHauler;
		private System.Windows.Forms.ToolStripMenuItem tsmiClearAll;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem tsmiMediaAdd;
		private System.Windows.Forms.ToolStripMenuItem tsmiMediaScan;
		private System.Windows.Forms.ToolStripMenuItem tsmiMediaView;
	}
}
