namespace TelreTia.Common.Editors
{
    partial class OrdersFilter
    {
        private System.Windows.Forms.CheckBox chkAllDepartments;
        private System.Windows.Forms.CheckBox chkNotFinished;
        private System.Windows.Forms.CheckBox chkOnHold;
        private System.Windows.Forms.Label lblWeighingNo;
        private System.Windows.Forms.CheckBox chkTop100;
        private UIControls.InputTextBox txtWeighingNoFrom;
        private UIControls.InputTextBox txtWeighingNoTo;
        private UIControls.InputTextBox txtTicketNoTo;
        private UIControls.InputTextBox txtTicketNoFrom;
        private System.Windows.Forms.Label lblTicketNo;
        private System.Windows.Forms.CheckBox chkPredefined;
        private System.Windows.Forms.Label lblPeriod;
        private System.Windows.Forms.ComboBox cboPeriod;
        private UIControls.InputTextBox txtSearchBox;
        private System.Windows.Forms.Label lblSearch;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkAllDepartments = new System.Windows.Forms.CheckBox();
            this.chkNotFinished = new System.Windows.Forms.CheckBox();
            this.chkOnHold = new System.Windows.Forms.CheckBox();
            this.lblWeighingNo = new System.Windows.Forms.Label();
            this.chkTop100 = new System.Windows.Forms.CheckBox();
            this.txtWeighingNoFrom = new TelreTia.Common.UIControls.InputTextBox();
            this.txtWeighingNoTo = new TelreTia.Common.UIControls.InputTextBox();
            this.txtTicketNoTo = new TelreTia.Common.UIControls.InputTextBox();
            this.txtTicketNoFrom = new TelreTia.Common.UIControls.InputTextBox();
            this.lblTicketNo = new System.Windows.Forms.Label();
            this.chkPredefined = new System.Windows.Forms.CheckBox();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.cboPeriod = new System.Windows.Forms.ComboBox();
            this.txtSearchBox = new TelreTia.Common.UIControls.InputTextBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chkShowDeleted
            // 
            this.chkShowDeleted.TabIndex = 0;
            this.chkShowDeleted.Visible = false;
            // 
            // chkAllDepartments
            // 
            this.chkAllDepartments.AutoSize = true;
            this.chkAllDepartments.Location = new System.Drawing.Point(3, 17);
            this.chkAllDepartments.Name = "chkAllDepartments";
            this.chkAllDepartments.Size = new System.Drawing.Size(98, 17);
            this.chkAllDepartments.TabIndex = 2;
            this.chkAllDepartments.Text = "All departments";
            this.chkAllDepartments.UseVisualStyleBackColor = true;
            this.chkAllDepartments.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // chkNotFinished
            // 
            this.chkNotFinished.AutoSize = true;
            this.chkNotFinished.Checked = true;
            this.chkNotFinished.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNotFinished.Location = new System.Drawing.Point(116, 2);
            this.chkNotFinished.Name = "chkNotFinished";
            this.chkNotFinished.Size = new System.Drawing.Size(82, 17);
            this.chkNotFinished.TabIndex = 3;
            this.chkNotFinished.Text = "Not finished";
            this.chkNotFinished.UseVisualStyleBackColor = true;
            this.chkNotFinished.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // chkOnHold
            // 
            this.chkOnHold.AutoSize = true;
            this.chkOnHold.Checked = true;
            this.chkOnHold.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOnHold.Location = new System.Drawing.Point(116, 17);
            this.chkOnHold.Name = "chkOnHold";
            this.chkOnHold.Size = new System.Drawing.Size(63, 17);
            this.chkOnHold.TabIndex = 4;
            this.chkOnHold.Text = "On hold";
            this.chkOnHold.UseVisualStyleBackColor = true;
            this.chkOnHold.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // lblWeighingNo
            // 
            this.lblWeighingNo.AutoSize = true;
            this.lblWeighingNo.Location = new System.Drawing.Point(23, 79);
            this.lblWeighingNo.Name = "lblWeighingNo";
            this.lblWeighingNo.Size = new System.Drawing.Size(70, 13);
            this.lblWeighingNo.TabIndex = 16;
            this.lblWeighingNo.Text = "Weighing no.";
            // 
            // chkTop100
            // 
            this.chkTop100.AutoSize = true;
            this.chkTop100.Checked = true;
            this.chkTop100.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTop100.Location = new System.Drawing.Point(3, 2);
            this.chkTop100.Name = "chkTop100";
            this.chkTop100.Size = new System.Drawing.Size(66, 17);
            this.chkTop100.TabIndex = 1;
            this.chkTop100.Text = "Top 100";
            this.chkTop100.UseVisualStyleBackColor = true;
            this.chkTop100.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // txtWeighingNoFrom
            // 
            this.txtWeighingNoFrom.BackColor = System.Drawing.SystemColors.Window;
            this.txtWeighingNoFrom.DisplayMask = null;
            this.txtWeighingNoFrom.ErrorIconOnLeft = false;
            this.txtWeighingNoFrom.Location = new System.Drawing.Point(116, 76);
            this.txtWeighingNoFrom.MaskColor = System.Drawing.Color.Yellow;
            this.txtWeighingNoFrom.Masked = TelreTia.Common.UIControls.Mask.PositiveInteger;
            this.txtWeighingNoFrom.MaskedDecimalDigits = 0;
            this.txtWeighingNoFrom.Name = "txtWeighingNoFrom";
            this.txtWeighingNoFrom.Required = false;
            this.txtWeighingNoFrom.Size = new System.Drawing.Size(56, 20);
            this.txtWeighingNoFrom.TabIndex = 7;
            this.txtWeighingNoFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWeighingNoFrom.TextChanged += new System.EventHandler(this.txtWeighingNoFrom_TextChanged);
            // 
            // txtWeighingNoTo
            // 
            this.txtWeighingNoTo.BackColor = System.Drawing.SystemColors.Window;
            this.txtWeighingNoTo.DisplayMask = null;
            this.txtWeighingNoTo.Enabled = false;
            this.txtWeighingNoTo.ErrorIconOnLeft = false;
            this.txtWeighingNoTo.Location = new System.Drawing.Point(174, 76);
            this.txtWeighingNoTo.MaskColor = System.Drawing.Color.Yellow;
            this.txtWeighingNoTo.Masked = TelreTia.Common.UIControls.Mask.PositiveInteger;
            this.txtWeighingNoTo.MaskedDecimalDigits = 0;
            this.txtWeighingNoTo.Name = "txtWeighingNoTo";
            this.txtWeighingNoTo.Required = false;
            this.txtWeighingNoTo.Size = new System.Drawing.Size(56, 20);
            this.txtWeighingNoTo.TabIndex = 8;
            this.txtWeighingNoTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTicketNoTo
            // 
            this.txtTicketNoTo.BackColor = System.Drawing.SystemColors.Window;
            this.txtTicketNoTo.DisplayMask = null;
            this.txtTicketNoTo.Enabled = false;
            this.txtTicketNoTo.ErrorIconOnLeft = false;
            this.txtTicketNoTo.Location = new System.Drawing.Point(174, 99);
            this.txtTicketNoTo.MaskColor = System.Drawing.Color.Yellow;
            this.txtTicketNoTo.Masked = TelreTia.Common.UIControls.Mask.PositiveInteger;
            this.txtTicketNoTo.MaskedDecimalDigits = 0;
            this.txtTicketNoTo.Name = "txtTicketNoTo";
            this.txtTicketNoTo.Required = false;
            this.txtTicketNoTo.Size = new System.Drawing.Size(56, 20);
            this.txtTicketNoTo.TabIndex = 10;
            this.txtTicketNoTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTicketNoFrom
            // 
            this.txtTicketNoFrom.BackColor = System.Drawing.SystemColors.Window;
            this.txtTicketNoFrom.DisplayMask = null;
            this.txtTicketNoFrom.ErrorIconOnLeft = false;
            this.txtTicketNoFrom.Location = new System.Drawing.Point(116, 99);
            this.txtTicketNoFrom.MaskColor = System.Drawing.Color.Yellow;
            this.txtTicketNoFrom.Masked = TelreTia.Common.UIControls.Mask.PositiveInteger;
            this.txtTicketNoFrom.MaskedDecimalDigits = 0;
            this.txtTicketNoFrom.Name = "txtTicketNoFrom";
            this.txtTicketNoFrom.Required = false;
            this.txtTicketNoFrom.Size = new System.Drawing.Size(56, 20);
            this.txtTicketNoFrom.TabIndex = 9;
            this.txtTicketNoFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTicketNoFrom.TextChanged += new System.EventHandler(this.txtTicketNoFrom_TextChanged);
            // 
            // lblTicketNo
            // 
            this.lblTicketNo.AutoSize = true;
            this.lblTicketNo.Location = new System.Drawing.Point(23, 102);
            this.lblTicketNo.Name = "lblTicketNo";
            this.lblTicketNo.Size = new System.Drawing.Size(55, 13);
            this.lblTicketNo.TabIndex = 26;
            this.lblTicketNo.Text = "Ticket no.";
            // 
            // chkPredefined
            // 
            this.chkPredefined.AutoSize = true;
            this.chkPredefined.Checked = true;
            this.chkPredefined.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPredefined.Location = new System.Drawing.Point(116, 32);
            this.chkPredefined.Name = "chkPredefined";
            this.chkPredefined.Size = new System.Drawing.Size(77, 17);
            this.chkPredefined.TabIndex = 5;
            this.chkPredefined.Text = "Predefined";
            this.chkPredefined.UseVisualStyleBackColor = true;
            this.chkPredefined.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // lblPeriod
            // 
            this.lblPeriod.AutoSize = true;
            this.lblPeriod.Location = new System.Drawing.Point(23, 55);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(37, 13);
            this.lblPeriod.TabIndex = 30;
            this.lblPeriod.Text = "Period";
            // 
            // cboPeriod
            // 
            this.cboPeriod.DisplayMember = "ItemText";
            this.cboPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPeriod.FormattingEnabled = true;
            this.cboPeriod.Location = new System.Drawing.Point(116, 52);
            this.cboPeriod.Name = "cboPeriod";
            this.cboPeriod.Size = new System.Drawing.Size(114, 21);
            this.cboPeriod.TabIndex = 6;
            this.cboPeriod.ValueMember = "ItemValue";
            this.cboPeriod.SelectedIndexChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // txtSearchBox
            // 
            this.txtSearchBox.BackColor = System.Drawing.SystemColors.Window;
            this.txtSearchBox.DisplayMask = null;
            this.txtSearchBox.ErrorIconOnLeft = false;
            this.txtSearchBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtSearchBox.Location = new System.Drawing.Point(116, 122);
            this.txtSearchBox.MaskColor = System.Drawing.Color.Yellow;
            this.txtSearchBox.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtSearchBox.MaskedDecimalDigits = 0;
            this.txtSearchBox.Name = "txtSearchBox";
            this.txtSearchBox.Required = false;
            this.txtSearchBox.Size = new System.Drawing.Size(114, 20);
            this.txtSearchBox.TabIndex = 31;
            this.txtSearchBox.TextChanged += new System.EventHandler(this.txtSearchBox_TextChanged);
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new System.Drawing.Point(23, 126);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(33, 13);
            this.lblSearch.TabIndex = 32;
            this.lblSearch.Text = "Other";
            // 
            // OrdersFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.lblSearch);
            this.Controls.Add(this.txtSearchBox);
            this.Controls.Add(this.chkAllDepartments);
            this.Controls.Add(this.cboPeriod);
            this.Controls.Add(this.lblPeriod);
            this.Controls.Add(this.chkPredefined);
            this.Controls.Add(this.txtTicketNoTo);
            this.Controls.Add(this.txtTicketNoFrom);
            this.Controls.Add(this.lblTicketNo);
            this.Controls.Add(this.txtWeighingNoTo);
            this.Controls.Add(this.txtWeighingNoFrom);
            this.Controls.Add(this.chkTop100);
            this.Controls.Add(this.lblWeighingNo);
            this.Controls.Add(this.chkOnHold);
            this.Controls.Add(this.chkNotFinished);
            this.Name = "OrdersFilter";
            this.Size = new System.Drawing.Size(252, 158);
            this.Controls.SetChildIndex(this.chkShowDeleted, 0);
            this.Controls.SetChildIndex(this.chkNotFinished, 0);
            this.Controls.SetChildIndex(this.chkOnHold, 0);
            this.Controls.SetChildIndex(this.lblWeighingNo, 0);
            this.Controls.SetChildIndex(this.chkTop100, 0);
            this.Controls.SetChildIndex(this.txtWeighingNoFrom, 0);
            this.Controls.SetChildIndex(this.txtWeighingNoTo, 0);
            this.Controls.SetChildIndex(this.lblTicketNo, 0);
            this.Controls.SetChildIndex(this.txtTicketNoFrom, 0);
            this.Controls.SetChildIndex(this.txtTicketNoTo, 0);
            this.Controls.SetChildIndex(this.chkPredefined, 0);
            this.Controls.SetChildIndex(this.lblPeriod, 0);
            this.Controls.SetChildIndex(this.cboPeriod, 0);
            this.Controls.SetChildIndex(this.chkAllDepartments, 0);
            this.Controls.SetChildIndex(this.txtSearchBox, 0);
            this.Controls.SetChildIndex(this.lblSearch, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
