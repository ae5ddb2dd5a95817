using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors.Properties;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using System.Collections.Generic;
namespace TelreTia.Common.Editors {
	partial class ProfileEditorControl {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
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
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.tabProfile = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.txtName = new TelreTia.Common.UIControls.InputTextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.tabPermissions = new System.Windows.Forms.TabControl();
            this.tpDepartmentPermissions = new System.Windows.Forms.TabPage();
            this.dgvPermissions = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabProfile.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tabPermissions.SuspendLayout();
            this.tpDepartmentPermissions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPermissions)).BeginInit();
            this.SuspendLayout();
            // 
            // tabProfile
            // 
            this.tabProfile.Controls.Add(this.tpGeneral);
            this.tabProfile.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabProfile.Location = new System.Drawing.Point(0, 0);
            this.tabProfile.Name = "tabProfile";
            this.tabProfile.SelectedIndex = 0;
            this.tabProfile.Size = new System.Drawing.Size(340, 131);
            this.tabProfile.TabIndex = 2;
            this.tabProfile.TabStop = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.txtRemarks);
            this.tpGeneral.Controls.Add(this.txtName);
            this.tpGeneral.Controls.Add(this.lblRemarks);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(332, 105);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "general";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRemarks.BackColor = System.Drawing.SystemColors.Window;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(77, 29);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRemarks.MaskedDecimalDigits = 0;
            this.txtRemarks.MaxLength = 255;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = false;
            this.txtRemarks.Size = new System.Drawing.Size(237, 70);
            this.txtRemarks.TabIndex = 2;
            this.txtRemarks.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.BackColor = System.Drawing.Color.LightPink;
            this.txtName.DisplayMask = null;
            this.txtName.ErrorIconOnLeft = false;
            this.txtName.Location = new System.Drawing.Point(77, 6);
            this.txtName.MaskColor = System.Drawing.Color.Yellow;
            this.txtName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtName.MaskedDecimalDigits = 0;
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.Size = new System.Drawing.Size(237, 20);
            this.txtName.TabIndex = 0;
            this.txtName.TextChanged += new System.EventHandler(this.ObjectChanged);
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(6, 32);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(47, 13);
            this.lblRemarks.TabIndex = 10;
            this.lblRemarks.Text = "remarks:";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(36, 13);
            this.lblName.TabIndex = 6;
            this.lblName.Text = "name:";
            // 
            // tabPermissions
            // 
            this.tabPermissions.Controls.Add(this.tpDepartmentPermissions);
            this.tabPermissions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabPermissions.Location = new System.Drawing.Point(0, 132);
            this.tabPermissions.Name = "tabPermissions";
            this.tabPermissions.SelectedIndex = 0;
            this.tabPermissions.Size = new System.Drawing.Size(340, 274);
            this.tabPermissions.TabIndex = 3;
            this.tabPermissions.TabStop = false;
            // 
            // tpDepartmentPermissions
            // 
            this.tpDepartmentPermissions.Controls.Add(this.dgvPermissions);
            this.tpDepartmentPermissions.Location = new System.Drawing.Point(4, 22);
            this.tpDepartmentPermissions.Name = "tpDepartmentPermissions";
            this.tpDepartmentPermissions.Padding = new System.Windows.Forms.Padding(3);
            this.tpDepartmentPermissions.Size = new System.Drawing.Size(332, 248);
            this.tpDepartmentPermissions.TabIndex = 0;
            this.tpDepartmentPermissions.Text = "department permission";
            this.tpDepartmentPermissions.UseVisualStyleBackColor = true;
            // 
            // dgvPermissions
            // 
            this.dgvPermissions.AllowUserToAddRows = false;
            this.dgvPermissions.AllowUserToDeleteRows = false;
            this.dgvPermissions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPermissions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID});
            this.dgvPermissions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPermissions.Location = new System.Drawing.Point(3, 3);
            this.dgvPermissions.Margin = new System.Windows.Forms.Padding(0);
            this.dgvPermissions.MultiSelect = false;
            this.dgvPermissions.Name = "dgvPermissions";
            this.dgvPermissions.RowHeadersVisible = false;
            this.dgvPermissions.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvPermissions.RowTemplate.DefaultCellStyle.Format = "N0";
            this.dgvPermissions.RowTemplate.DefaultCellStyle.NullValue = null;
            this.dgvPermissions.RowTemplate.Height = 18;
            this.dgvPermissions.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPermissions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPermissions.Size = new System.Drawing.Size(326, 242);
            this.dgvPermissions.TabIndex = 15;
            this.dgvPermissions.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvPermissions_ColumnHeaderMouseClick);
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            dataGridViewCellStyle1.Format = "N0";
            dataGridViewCellStyle1.NullValue = null;
            this.ID.DefaultCellStyle = dataGridViewCellStyle1;
            this.ID.Frozen = true;
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ID.Visible = false;
            this.ID.Width = 5;
            // 
            // ProfileEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tabPermissions);
            this.Controls.Add(this.tabProfile);
            this.Name = "ProfileEditorControl";
            this.Size = new System.Drawing.Size(340, 406);
            this.tabProfile.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tabPermissions.ResumeLayout(false);
            this.tpDepartmentPermissions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPermissions)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
