namespace TelreTia.Common.Editors
{
    partial class PriceListsFilter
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
            this.chkShowUnused = new System.Windows.Forms.CheckBox();
            this.chkShowExpired = new System.Windows.Forms.CheckBox();
            this.cmbDepartment = new TelreTia.Common.UIControls.ACComboBox();
            this.lblDepartement = new System.Windows.Forms.Label();
            this.clientQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblClient = new System.Windows.Forms.Label();
            this.txtFilter = new TelreTia.Common.UIControls.InputTextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chkShowDeleted
            // 
            this.chkShowDeleted.TabIndex = 3;
            // 
            // chkShowUnused
            // 
            this.chkShowUnused.AutoSize = true;
            this.chkShowUnused.Location = new System.Drawing.Point(3, 30);
            this.chkShowUnused.Name = "chkShowUnused";
            this.chkShowUnused.Size = new System.Drawing.Size(91, 17);
            this.chkShowUnused.TabIndex = 4;
            this.chkShowUnused.TabStop = false;
            this.chkShowUnused.Text = "Show unused";
            this.chkShowUnused.UseVisualStyleBackColor = true;
            this.chkShowUnused.CheckedChanged += new System.EventHandler(this.FilterDataChanged);
            // 
            // chkShowExpired
            // 
            this.chkShowExpired.AutoSize = true;
            this.chkShowExpired.Location = new System.Drawing.Point(3, 47);
            this.chkShowExpired.Name = "chkShowExpired";
            this.chkShowExpired.Size = new System.Drawing.Size(90, 17);
            this.chkShowExpired.TabIndex = 5;
            this.chkShowExpired.TabStop = false;
            this.chkShowExpired.Text = "Show expired";
            this.chkShowExpired.UseVisualStyleBackColor = true;
            this.chkShowExpired.CheckedChanged += new System.EventHandler(this.FilterDataChanged);
            // 
            // cmbDepartment
            // 
            this.cmbDepartment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDepartment.AutoComplete = true;
            this.cmbDepartment.BackColor = System.Drawing.SystemColors.Window;
            this.cmbDepartment.DisplayMember = "ItemText";
            this.cmbDepartment.FormattingEnabled = true;
            this.cmbDepartment.GroupMember = "";
            this.cmbDepartment.Location = new System.Drawing.Point(200, 24);
            this.cmbDepartment.MaskColor = System.Drawing.Color.Yellow;
            this.cmbDepartment.MaxDropDownItems = 20;
            this.cmbDepartment.Name = "cmbDepartment";
            this.cmbDepartment.Required = false;
            this.cmbDepartment.Size = new System.Drawing.Size(170, 21);
            this.cmbDepartment.TabIndex = 1;
            this.cmbDepartment.ValueMember = "ItemValue";
            // 
            // lblDepartement
            // 
            this.lblDepartement.AutoSize = true;
            this.lblDepartement.Location = new System.Drawing.Point(102, 27);
            this.lblDepartement.Name = "lblDepartement";
            this.lblDepartement.Size = new System.Drawing.Size(62, 13);
            this.lblDepartement.TabIndex = 6;
            this.lblDepartement.Text = "Department";
            // 
            // clientQuickSelector
            // 
            this.clientQuickSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clientQuickSelector.AutoShowSelector = true;
            this.clientQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.clientQuickSelector.Criteria = "";
            this.clientQuickSelector.DisplayMask = null;
            this.clientQuickSelector.ErrorIconOnLeft = true;
            this.clientQuickSelector.KeyPressDisabled = false;
            this.clientQuickSelector.Location = new System.Drawing.Point(200, 48);
            this.clientQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.clientQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.clientQuickSelector.MaskedDecimalDigits = 0;
            this.clientQuickSelector.Name = "clientQuickSelector";
            this.clientQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Clients;
            this.clientQuickSelector.ParentObject = null;
            this.clientQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.clientQuickSelector.Required = false;
            this.clientQuickSelector.SelectedObject = null;
            this.clientQuickSelector.SelectedObjects = null;
            this.clientQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.clientQuickSelector.ShowOnlyRefNo = false;
            this.clientQuickSelector.Size = new System.Drawing.Size(170, 20);
            this.clientQuickSelector.TabIndex = 2;
            this.clientQuickSelector.TextColumn = null;
            this.clientQuickSelector.SelectedObjectChanged += new System.EventHandler(this.clientQuickSelector_SelectedObjectChanged);
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.Location = new System.Drawing.Point(102, 51);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(33, 13);
            this.lblClient.TabIndex = 7;
            this.lblClient.Text = "Client";
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilter.BackColor = System.Drawing.SystemColors.Window;
            this.txtFilter.DisplayMask = null;
            this.txtFilter.ErrorIconOnLeft = false;
            this.txtFilter.Location = new System.Drawing.Point(98, 0);
            this.txtFilter.MaskColor = System.Drawing.Color.Yellow;
            this.txtFilter.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtFilter.MaskedDecimalDigits = 0;
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Required = false;
            this.txtFilter.Size = new System.Drawing.Size(272, 20);
            this.txtFilter.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(102, 209);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 97;
            this.lblName.Text = "Name";
            // 
            // PriceListsFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.clientQuickSelector);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.cmbDepartment);
            this.Controls.Add(this.lblDepartement);
            this.Controls.Add(this.chkShowExpired);
            this.Controls.Add(this.chkShowUnused);
            this.Name = "PriceListsFilter";
            this.Size = new System.Drawing.Size(373, 89);
            this.Controls.SetChildIndex(this.chkShowDeleted, 0);
            this.Controls.SetChildIndex(this.chkShowUnused, 0);
            this.Controls.SetChildIndex(this.chkShowExpired, 0);
            this.Controls.SetChildIndex(this.lblDepartement, 0);
            this.Controls.SetChildIndex(this.cmbDepartment, 0);
            this.Controls.SetChildIndex(this.lblClient, 0);
            this.Controls.SetChildIndex(this.clientQuickSelector, 0);
            this.Controls.SetChildIndex(this.txtFilter, 0);
            this.Controls.SetChildIndex(this.lblName, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkShowUnused;
        private System.Windows.Forms.CheckBox chkShowExpired;
        private TelreTia.Common.UIControls.ACComboBox cmbDepartment;
        private System.Windows.Forms.Label lblDepartement;
        private QuickSelectorControl clientQuickSelector;
        private System.Windows.Forms.Label lblClient;
        private TelreTia.Common.UIControls.InputTextBox txtFilter;
        private System.Windows.Forms.Label lblName;
    }
}
