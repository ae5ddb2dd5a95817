namespace TelreTia.Common.Editors
{
    partial class OrderSimpleProject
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderSimpleProject));
            this.pnlProjects = new System.Windows.Forms.Panel();
            this.pbScan = new System.Windows.Forms.PictureBox();
            this.cmbProjectType = new TelreTia.Common.UIControls.ACComboBox();
            this.lblProject = new System.Windows.Forms.Label();
            this.tsOrder = new System.Windows.Forms.ToolStrip();
            this.tsbExtraInfo = new System.Windows.Forms.ToolStripButton();
            this.txtProjectName = new TelreTia.Common.UIControls.InputTextBox();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.cmProjects = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiClearProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiMediaAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMediaScan = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMediaView = new System.Windows.Forms.ToolStripMenuItem();
            this.txtProjectRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.lblProjectRemarks = new System.Windows.Forms.Label();
            this.projectQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.pnlProjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbScan)).BeginInit();
            this.tsOrder.SuspendLayout();
            this.cmProjects.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlProjects
            // 
            this.pnlProjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProjects.Controls.Add(this.lblProjectRemarks);
            this.pnlProjects.Controls.Add(this.txtProjectRemarks);
            this.pnlProjects.Controls.Add(this.pbScan);
            this.pnlProjects.Controls.Add(this.cmbProjectType);
            this.pnlProjects.Controls.Add(this.projectQuickSelector);
            this.pnlProjects.Controls.Add(this.lblProject);
            this.pnlProjects.Controls.Add(this.tsOrder);
            this.pnlProjects.Controls.Add(this.txtProjectName);
            this.pnlProjects.Controls.Add(this.lblProjectName);
            this.pnlProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProjects.Location = new System.Drawing.Point(0, 0);
            this.pnlProjects.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.pnlProjects.Name = "pnlProjects";
            this.pnlProjects.Size = new System.Drawing.Size(395, 148);
            this.pnlProjects.TabIndex = 4;
            this.pnlProjects.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlProjects_MouseClick);
            // 
            // pbScan
            // 
            this.pbScan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbScan.Image = global::TelreTia.Common.Editors.Properties.Resources.document_icon_sm;
            this.pbScan.Location = new System.Drawing.Point(75, 4);
            this.pbScan.Name = "pbScan";
            this.pbScan.Size = new System.Drawing.Size(15, 17);
            this.pbScan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbScan.TabIndex = 136;
            this.pbScan.TabStop = false;
            this.pbScan.Visible = false;
            this.pbScan.Click += new System.EventHandler(this.pbScan_Click);
            // 
            // cmbProjectType
            // 
            this.cmbProjectType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbProjectType.AutoComplete = true;
            this.cmbProjectType.BackColor = System.Drawing.SystemColors.Window;
            this.cmbProjectType.DisplayMember = "ItemText";
            this.cmbProjectType.FormattingEnabled = true;
            this.cmbProjectType.GroupMember = "";
            this.cmbProjectType.Location = new System.Drawing.Point(192, 1);
            this.cmbProjectType.MaskColor = System.Drawing.Color.Yellow;
            this.cmbProjectType.MaxDropDownItems = 20;
            this.cmbProjectType.Name = "cmbProjectType";
            this.cmbProjectType.Required = false;
            this.cmbProjectType.Size = new System.Drawing.Size(185, 21);
            this.cmbProjectType.TabIndex = 1;
            this.cmbProjectType.ValueMember = "ItemValue";
            // 
            // lblProject
            // 
            this.lblProject.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblProject.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProject.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblProject.Location = new System.Drawing.Point(0, 0);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(120, 24);
            this.lblProject.TabIndex = 1;
            this.lblProject.Text = "Projects";
            this.lblProject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProject.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlProjects_MouseClick);
            // 
            // tsOrder
            // 
            this.tsOrder.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.tsOrder.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbExtraInfo});
            this.tsOrder.Location = new System.Drawing.Point(0, 0);
            this.tsOrder.Name = "tsOrder";
            this.tsOrder.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsOrder.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tsOrder.Size = new System.Drawing.Size(393, 25);
            this.tsOrder.TabIndex = 129;
            this.tsOrder.Text = "toolStrip1";
            this.tsOrder.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlProjects_MouseClick);
            // 
            // tsbExtraInfo
            // 
            this.tsbExtraInfo.ForeColor = System.Drawing.Color.White;
            this.tsbExtraInfo.Image = ((System.Drawing.Image)(resources.GetObject("tsbExtraInfo.Image")));
            this.tsbExtraInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExtraInfo.Name = "tsbExtraInfo";
            this.tsbExtraInfo.Size = new System.Drawing.Size(48, 22);
            this.tsbExtraInfo.Text = "Info";
            this.tsbExtraInfo.Click += new System.EventHandler(this.tsbExtraInfo_Click);
            // 
            // txtProjectName
            // 
            this.txtProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProjectName.BackColor = System.Drawing.SystemColors.Window;
            this.txtProjectName.DisplayMask = null;
            this.txtProjectName.ErrorIconOnLeft = false;
            this.txtProjectName.Location = new System.Drawing.Point(93, 28);
            this.txtProjectName.MaskColor = System.Drawing.Color.Yellow;
            this.txtProjectName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtProjectName.MaskedDecimalDigits = 0;
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.ReadOnly = true;
            this.txtProjectName.Required = false;
            this.txtProjectName.Size = new System.Drawing.Size(284, 20);
            this.txtProjectName.TabIndex = 2;
            this.txtProjectName.TabStop = false;
            // 
            // lblProjectName
            // 
            this.lblProjectName.AutoSize = true;
            this.lblProjectName.Location = new System.Drawing.Point(5, 31);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(35, 13);
            this.lblProjectName.TabIndex = 86;
            this.lblProjectName.Text = "Name";
            // 
            // cmProjects
            // 
            this.cmProjects.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSelect,
            this.tsmiAdd,
            this.tsmiEdit,
            this.toolStripSeparator1,
            this.tsmiClearProject,
            this.tsmiClearAll,
            this.toolStripSeparator2,
            this.tsmiMediaAdd,
            this.tsmiMediaScan,
            this.tsmiMediaView});
            this.cmProjects.Name = "cmProjects";
            this.cmProjects.Size = new System.Drawing.Size(156, 192);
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
            // tsmiClearProject
            // 
            this.tsmiClearProject.Image = global::TelreTia.Common.Editors.Properties.Resources.clear1;
            this.tsmiClearProject.Name = "tsmiClearProject";
            this.tsmiClearProject.Size = new System.Drawing.Size(155, 22);
            this.tsmiClearProject.Text = "Clear Project";
            this.tsmiClearProject.Click += new System.EventHandler(this.tsmiClearProject_Click);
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
            // txtProjectRemarks
            // 
            this.txtProjectRemarks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProjectRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtProjectRemarks.DisplayMask = null;
            this.txtProjectRemarks.ErrorIconOnLeft = false;
            this.txtProjectRemarks.Location = new System.Drawing.Point(93, 54);
            this.txtProjectRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtProjectRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtProjectRemarks.MaskedDecimalDigits = 0;
            this.txtProjectRemarks.Multiline = true;
            this.txtProjectRemarks.Name = "txtProjectRemarks";
            this.txtProjectRemarks.ReadOnly = true;
            this.txtProjectRemarks.Required = false;
            this.txtProjectRemarks.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtProjectRemarks.Size = new System.Drawing.Size(284, 85);
            this.txtProjectRemarks.TabIndex = 137;
            this.txtProjectRemarks.TabStop = false;
            // 
            // lblProjectRemarks
            // 
            this.lblProjectRemarks.AutoSize = true;
            this.lblProjectRemarks.Location = new System.Drawing.Point(5, 54);
            this.lblProjectRemarks.Name = "lblProjectRemarks";
            this.lblProjectRemarks.Size = new System.Drawing.Size(49, 13);
            this.lblProjectRemarks.TabIndex = 138;
            this.lblProjectRemarks.Text = "Remarks";
            // 
            // projectQuickSelector
            // 
            this.projectQuickSelector.AutoShowSelector = true;
            this.projectQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.projectQuickSelector.Criteria = "";
            this.projectQuickSelector.DisplayMask = null;
            this.projectQuickSelector.ErrorIconOnLeft = true;
            this.projectQuickSelector.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.projectQuickSelector.KeyPressDisabled = false;
            this.projectQuickSelector.Location = new System.Drawing.Point(93, 1);
            this.projectQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.projectQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.projectQuickSelector.MaskedDecimalDigits = 0;
            this.projectQuickSelector.Name = "projectQuickSelector";
            this.projectQuickSelector.ObjectType = Editors.Projects;
            this.projectQuickSelector.ParentObject = null;
            this.projectQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.projectQuickSelector.Required = false;
            this.projectQuickSelector.SelectedObject = null;
            this.projectQuickSelector.SelectedObjects = null;
            this.projectQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.projectQuickSelector.ShowOnlyRefNo = true;
            this.projectQuickSelector.Size = new System.Drawing.Size(93, 22);
            this.projectQuickSelector.TabIndex = 0;
            this.projectQuickSelector.TextColumn = null;
            this.projectQuickSelector.TextChanged += new System.EventHandler(this.projectQuickSelector_TextChanged);
            // 
            // OrderSimpleProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlProjects);
            this.Name = "OrderSimpleProject";
            this.Size = new System.Drawing.Size(395, 148);
            this.pnlProjects.ResumeLayout(false);
            this.pnlProjects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbScan)).EndInit();
            this.tsOrder.ResumeLayout(false);
            this.tsOrder.PerformLayout();
            this.cmProjects.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
