using TelreTia.Common.UIControls;
namespace TelreTia.Common.Editors
{
    partial class SelectorDeletePopUp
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.cmbReason = new TelreTia.Common.UIControls.ACComboBox();
            this.lblReason = new System.Windows.Forms.Label();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.txtRemarks = new TelreTia.Common.UIControls.InputTextBox();
            this.txtSelection = new System.Windows.Forms.TextBox();
            this.lblWeighingNo = new System.Windows.Forms.Label();
            this.chkCreateCopy = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(262, 147);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(181, 147);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cmbReason
            // 
            this.cmbReason.AutoComplete = true;
            this.cmbReason.BackColor = System.Drawing.Color.LightPink;
            this.cmbReason.DisplayMember = "ItemText";
            this.cmbReason.FormattingEnabled = true;
            this.cmbReason.GroupMember = "";
            this.cmbReason.Location = new System.Drawing.Point(102, 37);
            this.cmbReason.MaskColor = System.Drawing.Color.Yellow;
            this.cmbReason.MaxDropDownItems = 20;
            this.cmbReason.Name = "cmbReason";
            this.cmbReason.Required = true;
            this.cmbReason.Size = new System.Drawing.Size(235, 21);
            this.cmbReason.TabIndex = 0;
            this.cmbReason.ValueMember = "ItemValue";
            this.cmbReason.AddNewItem += new System.EventHandler(this.cmbReason_AddNewItem);
            // 
            // lblReason
            // 
            this.lblReason.AutoSize = true;
            this.lblReason.Location = new System.Drawing.Point(12, 40);
            this.lblReason.Name = "lblReason";
            this.lblReason.Size = new System.Drawing.Size(44, 13);
            this.lblReason.TabIndex = 79;
            this.lblReason.Text = "Reason";
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(12, 64);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(49, 13);
            this.lblRemarks.TabIndex = 80;
            this.lblRemarks.Text = "Remarks";
            // 
            // txtRemarks
            // 
            this.txtRemarks.BackColor = System.Drawing.Color.LightPink;
            this.txtRemarks.DisplayMask = null;
            this.txtRemarks.ErrorIconOnLeft = false;
            this.txtRemarks.Location = new System.Drawing.Point(102, 61);
            this.txtRemarks.MaskColor = System.Drawing.Color.Yellow;
            this.txtRemarks.Masked = TelreTia.Common.UIControls.Mask.NoMask;
            this.txtRemarks.MaskedDecimalDigits = ((short)(0));
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Required = true;
            this.txtRemarks.Size = new System.Drawing.Size(235, 54);
            this.txtRemarks.TabIndex = 1;
            // 
            // txtSelection
            // 
            this.txtSelection.Location = new System.Drawing.Point(102, 12);
            this.txtSelection.Name = "txtSelection";
            this.txtSelection.ReadOnly = true;
            this.txtSelection.Size = new System.Drawing.Size(235, 20);
            this.txtSelection.TabIndex = 82;
            // 
            // lblWeighingNo
            // 
            this.lblWeighingNo.AutoSize = true;
            this.lblWeighingNo.Location = new System.Drawing.Point(12, 15);
            this.lblWeighingNo.Name = "lblWeighingNo";
            this.lblWeighingNo.Size = new System.Drawing.Size(33, 13);
            this.lblWeighingNo.TabIndex = 81;
            this.lblWeighingNo.Text = "Order";
            // 
            // chkCreateCopy
            // 
            this.chkCreateCopy.AutoSize = true;
            this.chkCreateCopy.Location = new System.Drawing.Point(102, 121);
            this.chkCreateCopy.Name = "chkCreateCopy";
            this.chkCreateCopy.Size = new System.Drawing.Size(187, 17);
            this.chkCreateCopy.TabIndex = 83;
            this.chkCreateCopy.Text = "Create a copy of deleted weighing";
            this.chkCreateCopy.UseVisualStyleBackColor = true;
            // 
            // SelectorDeletePopUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 177);
            this.Controls.Add(this.chkCreateCopy);
            this.Controls.Add(this.txtSelection);
            this.Controls.Add(this.lblWeighingNo);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.lblRemarks);
            this.Controls.Add(this.cmbReason);
            this.Controls.Add(this.lblReason);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SelectorDeletePopUp";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private ACComboBox cmbReason;
        private System.Windows.Forms.Label lblReason;
        private System.Windows.Forms.Label lblRemarks;
        private InputTextBox txtRemarks;
        private System.Windows.Forms.TextBox txtSelection;
        private System.Windows.Forms.Label lblWeighingNo;
        private System.Windows.Forms.CheckBox chkCreateCopy;



    }
}
