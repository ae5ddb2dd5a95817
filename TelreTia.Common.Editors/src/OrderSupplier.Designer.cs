namespace TelreTia.Common.Editors
{
    partial class OrderSupplier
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
            this.pnlClient = new System.Windows.Forms.Panel();
            this.btnCTC = new System.Windows.Forms.Button();
            this.pbLicense = new System.Windows.Forms.PictureBox();
            this.btnScan = new System.Windows.Forms.Button();
            this.pbScan = new System.Windows.Forms.PictureBox();
            this.txtPostNo = new TelreTia.Common.UIControls.InputTextBox();
            this.picClientGroup = new System.Windows.Forms.PictureBox();
            this.txtClientGroup = new TelreTia.Common.UIControls.InputTextBox();
            this.lblClientGroup = new System.Windows.Forms.Label();
            this.txtPostOffice = new TelreTia.Common.UIControls.InputTextBox();
            this.lblClientPostOffice = new System.Windows.Forms.Label();
            this.lblClientPostNo = new System.Windows.Forms.Label();
            this.txtClientAddress2 = new TelreTia.Common.UIControls.InputTextBox();
            this.lblClientAddress2 = new System.Windows.Forms.Label();
            this.txtClientAddress1 = new TelreTia.Common.UIControls.InputTextBox();
            this.lblClientAddress1 = new System.Windows.Forms.Label();
            this.txtClientName = new TelreTia.Common.UIControls.InputTextBox();
            this.lblClientName = new System.Windows.Forms.Label();
            this.clientQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblClient = new System.Windows.Forms.Label();
            this.cmSupplier = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiClearSupplier = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiMediaAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMediaScan = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMediaView = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLicense)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbScan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picClientGroup)).BeginInit();
            this.cmSupplier.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlClient
            // 
            this.pnlClient.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlClient.Controls.Add(this.btnCTC);
            this.pnlClient.Controls.Add(this.pbLicense);
            this.pnlClient.Controls.Add(this.btnScan);
            this.pnlClient.Controls.Add(this.pbScan);
            this.pnlClient.Controls.Add(this.txtPostNo);
            this.pnlClient.Controls.Add(this.picClientGroup);
            this.pnlClient.Controls.Add(this.txtClientGroup);
            this.pnlClient.Controls.Add(this.lblClientGroup);
            this.pnlClient.Controls.Add(this.txtPostOffice);
            this.pnlClient.Controls.Add(this.lblClientPostOffice);
            this.pnlClient.Controls.Add(this.lblClientPostNo);
            this.pnlClient.Controls.Add(this.txtClientAddress2);
            this.pnlClient.Controls.Add(this.lblClientAddress2);
            this.pnlClient.Controls.Add(this.txtClientAddress1);
            this.pnlClient.Controls.Add(this.lblClientAddress1);
            this.pnlClient.Controls.Add(this.txtClientName);
            this.pnlClient.Controls.Add(this.lblClientName);
            this.pnlClient.Controls.Add(this.clientQuickSelector);
            this.pnlClient.Controls.Add(this.lblClient);
            this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlClient.Location = new System.Drawing.Point(0, 0);
            this.pnlClient.Margin = new System.Windows.Forms.Padding(1);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new System.Drawing.Size(426, 148);
            this.pnlClient.TabIndex = 3;
            this.pnlClient.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlClient_MouseClick);
            // 
            // btnCTC
            // 
            this.btnCTC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCTC.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnCTC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCTC.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnCTC.FlatAppearance.BorderSize = 0;
            this.btnCTC.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkBlue;
            this.btnCTC.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DodgerBlue;
            this.btnCTC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCTC.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCTC.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnCTC.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCTC.Location = new System.Drawing.Point(252, 1);
            this.btnCTC.Name = "btnCTC";
            this.btnCTC.Size = new System.Drawing.Size(43, 23);
            this.btnCTC.TabIndex = 129;
            this.btnCTC.Text = "CTC";
            this.btnCTC.UseVisualStyleBackColor = false;
            this.btnCTC.Visible = false;
            this.btnCTC.Click += new System.EventHandler(this.btnCTC_Click);
            // 
            // pbLicense
            // 
            this.pbLicense.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.pbLicense.BackgroundImage = global::TelreTia.Common.Editors.Properties.Resources._009;
            this.pbLicense.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbLicense.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbLicense.Location = new System.Drawing.Point(195, 0);
            this.pbLicense.Name = "pbLicense";
            this.pbLicense.Size = new System.Drawing.Size(51, 24);
            this.pbLicense.TabIndex = 128;
            this.pbLicense.TabStop = false;
            this.pbLicense.Visible = false;
            this.pbLicense.Click += new System.EventHandler(this.pbLicense_Click);
            this.pbLicense.MouseLeave += new System.EventHandler(this.pbLicense_MouseLeave);
            this.pbLicense.MouseHover += new System.EventHandler(this.pbLicense_MouseHover);
            // 
            // btnScan
            // 
            this.btnScan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnScan.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnScan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnScan.FlatAppearance.BorderColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnScan.FlatAppearance.BorderSize = 0;
            this.btnScan.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkBlue;
            this.btnScan.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DodgerBlue;
            this.btnScan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScan.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnScan.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnScan.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnScan.Location = new System.Drawing.Point(293, 0);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(132, 23);
            this.btnScan.TabIndex = 127;
            this.btnScan.Text = "Scan License";
            this.btnScan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnScan.UseVisualStyleBackColor = false;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // pbScan
            // 
            this.pbScan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbScan.Image = global::TelreTia.Common.Editors.Properties.Resources.document_icon_sm;
            this.pbScan.Location = new System.Drawing.Point(72, 4);
            this.pbScan.Name = "pbScan";
            this.pbScan.Size = new System.Drawing.Size(15, 17);
            this.pbScan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbScan.TabIndex = 126;
            this.pbScan.TabStop = false;
            this.pbScan.Visible = false;
            this.pbScan.Click += new System.EventHandler(this.pbScan_Click);
            // 
            // txtPostNo
            // 
            this.txtPostNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtPostNo.DisplayMask = null;
            this.txtPostNo.ErrorIconOnLeft = false;
            this.txtPostNo.Location = new System.Drawing.Point(90, 97);
            this.txtPostNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtPostNo.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtPostNo.MaskedDecimalDigits = 0;
            this.txtPostNo.Name = "txtPostNo";
            this.txtPostNo.ReadOnly = true;
            this.txtPostNo.Required = false;
            this.txtPostNo.Size = new System.Drawing.Size(99, 20);
            this.txtPostNo.TabIndex = 4;
            this.txtPostNo.TabStop = false;
            // 
            // picClientGroup
            // 
            this.picClientGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picClientGroup.BackColor = System.Drawing.Color.WhiteSmoke;
            this.picClientGroup.Location = new System.Drawing.Point(390, 123);
            this.picClientGroup.Name = "picClientGroup";
            this.picClientGroup.Size = new System.Drawing.Size(16, 16);
            this.picClientGroup.TabIndex = 123;
            this.picClientGroup.TabStop = false;
            // 
            // txtClientGroup
            // 
            this.txtClientGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtClientGroup.BackColor = System.Drawing.SystemColors.Window;
            this.txtClientGroup.DisplayMask = null;
            this.txtClientGroup.ErrorIconOnLeft = false;
            this.txtClientGroup.Location = new System.Drawing.Point(90, 120);
            this.txtClientGroup.MaskColor = System.Drawing.Color.Yellow;
            this.txtClientGroup.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtClientGroup.MaskedDecimalDigits = 0;
            this.txtClientGroup.Name = "txtClientGroup";
            this.txtClientGroup.ReadOnly = true;
            this.txtClientGroup.Required = false;
            this.txtClientGroup.Size = new System.Drawing.Size(294, 20);
            this.txtClientGroup.TabIndex = 6;
            this.txtClientGroup.TabStop = false;
            // 
            // lblClientGroup
            // 
            this.lblClientGroup.AutoSize = true;
            this.lblClientGroup.Location = new System.Drawing.Point(3, 123);
            this.lblClientGroup.Name = "lblClientGroup";
            this.lblClientGroup.Size = new System.Drawing.Size(63, 13);
            this.lblClientGroup.TabIndex = 121;
            this.lblClientGroup.Text = "Client group";
            // 
            // txtPostOffice
            // 
            this.txtPostOffice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPostOffice.BackColor = System.Drawing.SystemColors.Window;
            this.txtPostOffice.DisplayMask = null;
            this.txtPostOffice.ErrorIconOnLeft = false;
            this.txtPostOffice.Location = new System.Drawing.Point(289, 97);
            this.txtPostOffice.MaskColor = System.Drawing.Color.Yellow;
            this.txtPostOffice.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtPostOffice.MaskedDecimalDigits = 0;
            this.txtPostOffice.Name = "txtPostOffice";
            this.txtPostOffice.ReadOnly = true;
            this.txtPostOffice.Required = false;
            this.txtPostOffice.Size = new System.Drawing.Size(117, 20);
            this.txtPostOffice.TabIndex = 5;
            this.txtPostOffice.TabStop = false;
            // 
            // lblClientPostOffice
            // 
            this.lblClientPostOffice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClientPostOffice.Location = new System.Drawing.Point(210, 100);
            this.lblClientPostOffice.Name = "lblClientPostOffice";
            this.lblClientPostOffice.Size = new System.Drawing.Size(73, 13);
            this.lblClientPostOffice.TabIndex = 120;
            this.lblClientPostOffice.Text = "Post office";
            this.lblClientPostOffice.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblClientPostNo
            // 
            this.lblClientPostNo.AutoSize = true;
            this.lblClientPostNo.Location = new System.Drawing.Point(3, 100);
            this.lblClientPostNo.Name = "lblClientPostNo";
            this.lblClientPostNo.Size = new System.Drawing.Size(45, 13);
            this.lblClientPostNo.TabIndex = 119;
            this.lblClientPostNo.Text = "Post No";
            // 
            // txtClientAddress2
            // 
            this.txtClientAddress2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtClientAddress2.BackColor = System.Drawing.SystemColors.Window;
            this.txtClientAddress2.DisplayMask = null;
            this.txtClientAddress2.ErrorIconOnLeft = false;
            this.txtClientAddress2.Location = new System.Drawing.Point(90, 74);
            this.txtClientAddress2.MaskColor = System.Drawing.Color.Yellow;
            this.txtClientAddress2.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtClientAddress2.MaskedDecimalDigits = 0;
            this.txtClientAddress2.Name = "txtClientAddress2";
            this.txtClientAddress2.Required = false;
            this.txtClientAddress2.Size = new System.Drawing.Size(316, 20);
            this.txtClientAddress2.TabIndex = 3;
            this.txtClientAddress2.TabStop = false;
            // 
            // lblClientAddress2
            // 
            this.lblClientAddress2.AutoSize = true;
            this.lblClientAddress2.Location = new System.Drawing.Point(3, 77);
            this.lblClientAddress2.Name = "lblClientAddress2";
            this.lblClientAddress2.Size = new System.Drawing.Size(54, 13);
            this.lblClientAddress2.TabIndex = 118;
            this.lblClientAddress2.Text = "Address 2";
            // 
            // txtClientAddress1
            // 
            this.txtClientAddress1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtClientAddress1.BackColor = System.Drawing.SystemColors.Window;
            this.txtClientAddress1.DisplayMask = null;
            this.txtClientAddress1.ErrorIconOnLeft = false;
            this.txtClientAddress1.Location = new System.Drawing.Point(90, 51);
            this.txtClientAddress1.MaskColor = System.Drawing.Color.Yellow;
            this.txtClientAddress1.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtClientAddress1.MaskedDecimalDigits = 0;
            this.txtClientAddress1.Name = "txtClientAddress1";
            this.txtClientAddress1.Required = false;
            this.txtClientAddress1.Size = new System.Drawing.Size(316, 20);
            this.txtClientAddress1.TabIndex = 2;
            this.txtClientAddress1.TabStop = false;
            // 
            // lblClientAddress1
            // 
            this.lblClientAddress1.AutoSize = true;
            this.lblClientAddress1.Location = new System.Drawing.Point(3, 54);
            this.lblClientAddress1.Name = "lblClientAddress1";
            this.lblClientAddress1.Size = new System.Drawing.Size(54, 13);
            this.lblClientAddress1.TabIndex = 117;
            this.lblClientAddress1.Text = "Address 1";
            // 
            // txtClientName
            // 
            this.txtClientName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtClientName.BackColor = System.Drawing.SystemColors.Window;
            this.txtClientName.DisplayMask = null;
            this.txtClientName.ErrorIconOnLeft = false;
            this.txtClientName.Location = new System.Drawing.Point(90, 28);
            this.txtClientName.MaskColor = System.Drawing.Color.Yellow;
            this.txtClientName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtClientName.MaskedDecimalDigits = 0;
            this.txtClientName.Name = "txtClientName";
            this.txtClientName.Required = false;
            this.txtClientName.Size = new System.Drawing.Size(316, 20);
            this.txtClientName.TabIndex = 1;
            this.txtClientName.TabStop = false;
            // 
            // lblClientName
            // 
            this.lblClientName.AutoSize = true;
            this.lblClientName.Location = new System.Drawing.Point(3, 31);
            this.lblClientName.Name = "lblClientName";
            this.lblClientName.Size = new System.Drawing.Size(35, 13);
            this.lblClientName.TabIndex = 116;
            this.lblClientName.Text = "Name";
            // 
            // clientQuickSelector
            // 
            this.clientQuickSelector.AutoShowSelector = true;
            this.clientQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.clientQuickSelector.Criteria = "";
            this.clientQuickSelector.DisplayMask = null;
            this.clientQuickSelector.ErrorIconOnLeft = true;
            this.clientQuickSelector.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clientQuickSelector.KeyPressDisabled = false;
            this.clientQuickSelector.Location = new System.Drawing.Point(90, 1);
            this.clientQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.clientQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.clientQuickSelector.MaskedDecimalDigits = 0;
            this.clientQuickSelector.Name = "clientQuickSelector";
            this.clientQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Clients;
            this.clientQuickSelector.ParentObject = null;
            this.clientQuickSelector.QuickFilterColumns = "RefNo:int,Name:string,OrgNo:string";
            this.clientQuickSelector.Required = false;
            this.clientQuickSelector.SelectedObject = null;
            this.clientQuickSelector.SelectedObjects = null;
            this.clientQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.clientQuickSelector.ShowOnlyRefNo = true;
            this.clientQuickSelector.Size = new System.Drawing.Size(99, 22);
            this.clientQuickSelector.TabIndex = 0;
            this.clientQuickSelector.TextColumn = null;
            this.clientQuickSelector.TextChanged += new System.EventHandler(this.clientQuickSelector_TextChanged);
            // 
            // lblClient
            // 
            this.lblClient.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblClient.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClient.ForeColor = System.Drawing.SystemColors.MenuText;
            this.lblClient.Location = new System.Drawing.Point(0, 0);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(424, 24);
            this.lblClient.TabIndex = 7;
            this.lblClient.Text = "Supplier";
            this.lblClient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblClient.Click += new System.EventHandler(this.lblClient_Click);
            this.lblClient.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlClient_MouseClick);
            // 
            // cmSupplier
            // 
            this.cmSupplier.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSelect,
            this.tsmiAdd,
            this.tsmiEdit,
            this.toolStripSeparator2,
            this.tsmiClearSupplier,
            this.tsmiClearAll,
            this.toolStripSeparator1,
            this.tsmiMediaAdd,
            this.tsmiMediaScan,
            this.tsmiMediaView});
            this.cmSupplier.Name = "cmSupplier";
            this.cmSupplier.Size = new System.Drawing.Size(156, 192);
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
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(152, 6);
            // 
            // tsmiClearSupplier
            // 
            this.tsmiClearSupplier.Image = global::TelreTia.Common.Editors.Properties.Resources.clear1;
            this.tsmiClearSupplier.Name = "tsmiClearSupplier";
            this.tsmiClearSupplier.Size = new System.Drawing.Size(155, 22);
            this.tsmiClearSupplier.Text = "Clear Supplier";
            this.tsmiClearSupplier.Click += new System.EventHandler(this.tsmiClearSupplier_Click);
            // 
            // tsmiClearAll
            // 
            this.tsmiClearAll.Image = global::TelreTia.Common.Editors.Properties.Resources.clear_weighing;
            this.tsmiClearAll.Name = "tsmiClearAll";
            this.tsmiClearAll.Size = new System.Drawing.Size(155, 22);
            this.tsmiClearAll.Text = "Clear Weighing";
            this.tsmiClearAll.Click += new System.EventHandler(this.tsmiClearAll_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(152, 6);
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
            // OrderSupplier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlClient);
            this.Name = "OrderSupplier";
            this.Size = new System.Drawing.Size(426, 148);
            this.pnlClient.ResumeLayout(false);
            this.pnlClient.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLicense)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbScan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picClientGroup)).EndInit();
            this.cmSupplier.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlClient;
        private TelreTia.Common.UIControls.InputTextBox txtPostNo;
        private System.Windows.Forms.PictureBox picClientGroup;
        private TelreTia.Common.UIControls.InputTextBox txtClientGroup;
        private System.Windows.Forms.Label lblClientGroup;
        private TelreTia.Common.UIControls.InputTextBox txtPostOffice;
        private System.Windows.Forms.Label lblClientPostOffice;
        private System.Windows.Forms.Label lblClientPostNo;
        private TelreTia.Common.UIControls.InputTextBox txtClientAddress2;
        private System.Windows.Forms.Label lblClientAddress2;
        private TelreTia.Common.UIControls.InputTextBox txtClientAddress1;
        private System.Windows.Forms.Label lblClientAddress1;
        private TelreTia.Common.UIControls.InputTextBox txtClientName;
        private System.Windows.Forms.Label lblClientName;
        private TelreTia.Common.Editors.QuickSelectorControl clientQuickSelector;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.PictureBox pbScan;
        private System.Windows.Forms.ContextMenuStrip cmSupplier;
        private System.Windows.Forms.ToolStripMenuItem tsmiSelect;
        private System.Windows.Forms.ToolStripMenuItem tsmiAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiClearSupplier;
        private System.Windows.Forms.ToolStripMenuItem tsmiClearAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiMediaAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmiMediaScan;
        private System.Windows.Forms.ToolStripMenuItem tsmiMediaView;
        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.PictureBox pbLicense;
        private System.Windows.Forms.Button btnCTC;
    }
}
