namespace TelreTia.Common.Editors.Controls.Editors.Picker
{
    partial class PaymentSelector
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaymentSelector));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.scrollBar = new System.Windows.Forms.VScrollBar();
            this.btnSearch = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbDocumentType = new System.Windows.Forms.ComboBox();
            this.cmbDocumentStatus = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlPaymentCheckboxes = new System.Windows.Forms.Panel();
            this.lblClientBalance = new System.Windows.Forms.Label();
            this.btnPayNow = new System.Windows.Forms.Button();
            this.chkCash = new System.Windows.Forms.CheckBox();
            this.chkClient_Balance = new System.Windows.Forms.CheckBox();
            this.chkeCheck = new System.Windows.Forms.CheckBox();
            this.chkCard = new System.Windows.Forms.CheckBox();
            this.chkExternal = new System.Windows.Forms.CheckBox();
            this.chkCheck = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtQuickSearch = new System.Windows.Forms.TextBox();
            this.chkShowDeleted = new System.Windows.Forms.CheckBox();
            this.projectQuickSelector = new QuickSelectorControl();
            this.clientQuickSelector = new QuickSelectorControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.pnlPaymentCheckboxes.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new System.Drawing.Point(12, 127);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView1.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(816, 372);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PaymentSelector_Scroll);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // scrollBar
            // 
            this.scrollBar.Location = new System.Drawing.Point(814, 127);
            this.scrollBar.Name = "scrollBar";
            this.scrollBar.Size = new System.Drawing.Size(17, 372);
            this.scrollBar.TabIndex = 1;
            this.scrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PaymentSelector_Scroll);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(490, 76);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Document Type";
            // 
            // cmbDocumentType
            // 
            this.cmbDocumentType.FormattingEnabled = true;
            this.cmbDocumentType.Items.AddRange(new object[] {
            "Invoice",
            "Order"});
            this.cmbDocumentType.Location = new System.Drawing.Point(92, 10);
            this.cmbDocumentType.Name = "cmbDocumentType";
            this.cmbDocumentType.Size = new System.Drawing.Size(157, 21);
            this.cmbDocumentType.TabIndex = 4;
            // 
            // cmbDocumentStatus
            // 
            this.cmbDocumentStatus.FormattingEnabled = true;
            this.cmbDocumentStatus.Items.AddRange(new object[] {
            "Unpaid",
            "Paid"});
            this.cmbDocumentStatus.Location = new System.Drawing.Point(322, 10);
            this.cmbDocumentStatus.Name = "cmbDocumentStatus";
            this.cmbDocumentStatus.Size = new System.Drawing.Size(153, 21);
            this.cmbDocumentStatus.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(255, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Paid Status";
            // 
            // dtpFrom
            // 
            this.dtpFrom.Location = new System.Drawing.Point(49, 77);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(200, 20);
            this.dtpFrom.TabIndex = 7;
            // 
            // dtpTo
            // 
            this.dtpTo.Location = new System.Drawing.Point(275, 77);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(200, 20);
            this.dtpTo.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(259, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(10, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "-";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Date";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 43);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Client";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(256, 43);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Project";
            // 
            // pnlPaymentCheckboxes
            // 
            this.pnlPaymentCheckboxes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPaymentCheckboxes.Controls.Add(this.lblClientBalance);
            this.pnlPaymentCheckboxes.Controls.Add(this.btnPayNow);
            this.pnlPaymentCheckboxes.Controls.Add(this.chkCash);
            this.pnlPaymentCheckboxes.Controls.Add(this.chkClient_Balance);
            this.pnlPaymentCheckboxes.Controls.Add(this.chkeCheck);
            this.pnlPaymentCheckboxes.Controls.Add(this.chkCard);
            this.pnlPaymentCheckboxes.Controls.Add(this.chkExternal);
            this.pnlPaymentCheckboxes.Controls.Add(this.chkCheck);
            this.pnlPaymentCheckboxes.Location = new System.Drawing.Point(619, 12);
            this.pnlPaymentCheckboxes.Name = "pnlPaymentCheckboxes";
            this.pnlPaymentCheckboxes.Size = new System.Drawing.Size(191, 109);
            this.pnlPaymentCheckboxes.TabIndex = 147;
            // 
            // lblClientBalance
            // 
            this.lblClientBalance.AutoSize = true;
            this.lblClientBalance.Location = new System.Drawing.Point(96, 73);
            this.lblClientBalance.Name = "lblClientBalance";
            this.lblClientBalance.Size = new System.Drawing.Size(75, 13);
            this.lblClientBalance.TabIndex = 147;
            this.lblClientBalance.Text = "Client Balance";
            this.lblClientBalance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblClientBalance.Visible = false;
            // 
            // btnPayNow
            // 
            this.btnPayNow.Enabled = false;
            this.btnPayNow.Image = global::TelreTia.Common.Editors.Properties.Resources.payment1;
            this.btnPayNow.Location = new System.Drawing.Point(5, 75);
            this.btnPayNow.Name = "btnPayNow";
            this.btnPayNow.Size = new System.Drawing.Size(56, 25);
            this.btnPayNow.TabIndex = 146;
            this.btnPayNow.UseVisualStyleBackColor = true;
            this.btnPayNow.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnPayNow_MouseClick);
            // 
            // chkCash
            // 
            this.chkCash.AutoSize = true;
            this.chkCash.Location = new System.Drawing.Point(5, 3);
            this.chkCash.Name = "chkCash";
            this.chkCash.Size = new System.Drawing.Size(50, 17);
            this.chkCash.TabIndex = 140;
            this.chkCash.Text = "Cash";
            this.chkCash.UseVisualStyleBackColor = true;
            this.chkCash.CheckedChanged += new System.EventHandler(this.chkPaymentType_Checked);
            // 
            // chkClient_Balance
            // 
            this.chkClient_Balance.AutoSize = true;
            this.chkClient_Balance.Enabled = false;
            this.chkClient_Balance.Location = new System.Drawing.Point(80, 42);
            this.chkClient_Balance.Name = "chkClient_Balance";
            this.chkClient_Balance.Size = new System.Drawing.Size(94, 17);
            this.chkClient_Balance.TabIndex = 144;
            this.chkClient_Balance.Text = "Client Balance";
            this.toolTip1.SetToolTip(this.chkClient_Balance, "Client selected must have balance greater than zero.");
            this.chkClient_Balance.UseVisualStyleBackColor = true;
            this.chkClient_Balance.CheckedChanged += new System.EventHandler(this.chkPaymentType_Checked);
            // 
            // chkeCheck
            // 
            this.chkeCheck.AutoSize = true;
            this.chkeCheck.Location = new System.Drawing.Point(80, 23);
            this.chkeCheck.Name = "chkeCheck";
            this.chkeCheck.Size = new System.Drawing.Size(63, 17);
            this.chkeCheck.TabIndex = 145;
            this.chkeCheck.Text = "eCheck";
            this.chkeCheck.UseVisualStyleBackColor = true;
            this.chkeCheck.CheckedChanged += new System.EventHandler(this.chkPaymentType_Checked);
            // 
            // chkCard
            // 
            this.chkCard.AutoSize = true;
            this.chkCard.Location = new System.Drawing.Point(5, 23);
            this.chkCard.Name = "chkCard";
            this.chkCard.Size = new System.Drawing.Size(48, 17);
            this.chkCard.TabIndex = 141;
            this.chkCard.Text = "Card";
            this.chkCard.UseVisualStyleBackColor = true;
            this.chkCard.CheckedChanged += new System.EventHandler(this.chkPaymentType_Checked);
            // 
            // chkExternal
            // 
            this.chkExternal.AutoSize = true;
            this.chkExternal.Location = new System.Drawing.Point(5, 42);
            this.chkExternal.Name = "chkExternal";
            this.chkExternal.Size = new System.Drawing.Size(64, 17);
            this.chkExternal.TabIndex = 143;
            this.chkExternal.Text = "External";
            this.chkExternal.UseVisualStyleBackColor = true;
            this.chkExternal.CheckedChanged += new System.EventHandler(this.chkPaymentType_Checked);
            // 
            // chkCheck
            // 
            this.chkCheck.AutoSize = true;
            this.chkCheck.Location = new System.Drawing.Point(80, 3);
            this.chkCheck.Name = "chkCheck";
            this.chkCheck.Size = new System.Drawing.Size(57, 17);
            this.chkCheck.TabIndex = 142;
            this.chkCheck.Text = "Check";
            this.chkCheck.UseVisualStyleBackColor = true;
            this.chkCheck.CheckedChanged += new System.EventHandler(this.chkPaymentType_Checked);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.txtQuickSearch);
            this.panel1.Controls.Add(this.chkShowDeleted);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cmbDocumentType);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.projectQuickSelector);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dtpTo);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.dtpFrom);
            this.panel1.Controls.Add(this.btnSearch);
            this.panel1.Controls.Add(this.cmbDocumentStatus);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.clientQuickSelector);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(601, 109);
            this.panel1.TabIndex = 148;
            // 
            // txtQuickSearch
            // 
            this.txtQuickSearch.ForeColor = System.Drawing.Color.Gray;
            this.txtQuickSearch.Location = new System.Drawing.Point(481, 10);
            this.txtQuickSearch.Name = "txtQuickSearch";
            this.txtQuickSearch.Size = new System.Drawing.Size(115, 20);
            this.txtQuickSearch.TabIndex = 16;
            this.txtQuickSearch.Text = "Quick Search...";
            this.txtQuickSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQuickSearch_KeyDown);
            // 
            // chkShowDeleted
            // 
            this.chkShowDeleted.AutoSize = true;
            this.chkShowDeleted.Checked = true;
            this.chkShowDeleted.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowDeleted.Location = new System.Drawing.Point(481, 43);
            this.chkShowDeleted.Name = "chkShowDeleted";
            this.chkShowDeleted.Size = new System.Drawing.Size(93, 17);
            this.chkShowDeleted.TabIndex = 15;
            this.chkShowDeleted.Text = "Show Deleted";
            this.chkShowDeleted.UseVisualStyleBackColor = true;
            this.chkShowDeleted.CheckedChanged += new System.EventHandler(this.chkShowDeleted_CheckedChanged);
            // 
            // projectQuickSelector
            // 
            this.projectQuickSelector.AutoFocus = true;
            this.projectQuickSelector.AutoShowSelector = true;
            this.projectQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.projectQuickSelector.Criteria = "";
            this.projectQuickSelector.DisplayMask = null;
            this.projectQuickSelector.ErrorIconOnLeft = false;
            this.projectQuickSelector.KeyPressDisabled = false;
            this.projectQuickSelector.Location = new System.Drawing.Point(322, 40);
            this.projectQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.projectQuickSelector.Masked = global::TelreTia.Common.UIControls.Mask.None;
            this.projectQuickSelector.MaskedDecimalDigits = 0;
            this.projectQuickSelector.Name = "projectQuickSelector";
            this.projectQuickSelector.ObjectType = global::TelreTia.Common.Editors.Editors.Projects;
            this.projectQuickSelector.ParentObject = null;
            this.projectQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.projectQuickSelector.Required = false;
            this.projectQuickSelector.SelectedObject = null;
            this.projectQuickSelector.SelectedObjects = null;
            this.projectQuickSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.projectQuickSelector.ShowOnlyRefNo = false;
            this.projectQuickSelector.Size = new System.Drawing.Size(153, 20);
            this.projectQuickSelector.TabIndex = 14;
            this.projectQuickSelector.TextColumn = null;
            this.projectQuickSelector.SelectedObjectChanged += new System.EventHandler(this.projectQuickSelector_SelectedObjectChanged);
            // 
            // clientQuickSelector
            // 
            this.clientQuickSelector.AutoFocus = true;
            this.clientQuickSelector.AutoShowSelector = true;
            this.clientQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.clientQuickSelector.Criteria = "";
            this.clientQuickSelector.DisplayMask = null;
            this.clientQuickSelector.ErrorIconOnLeft = false;
            this.clientQuickSelector.KeyPressDisabled = false;
            this.clientQuickSelector.Location = new System.Drawing.Point(92, 40);
            this.clientQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.clientQuickSelector.Masked = global::TelreTia.Common.UIControls.Mask.None;
            this.clientQuickSelector.MaskedDecimalDigits = 0;
            this.clientQuickSelector.Name = "clientQuickSelector";
            this.clientQuickSelector.ObjectType = global::TelreTia.Common.Editors.Editors.Clients;
            this.clientQuickSelector.ParentObject = null;
            this.clientQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.clientQuickSelector.Required = false;
            this.clientQuickSelector.SelectedObject = null;
            this.clientQuickSelector.SelectedObjects = null;
            this.clientQuickSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.clientQuickSelector.ShowOnlyRefNo = false;
            this.clientQuickSelector.Size = new System.Drawing.Size(157, 20);
            this.clientQuickSelector.TabIndex = 11;
            this.clientQuickSelector.TextColumn = null;
            this.clientQuickSelector.SelectedObjectChanged += new System.EventHandler(this.clientQuickSelector_SelectedObjectChanged);
            // 
            // PaymentSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 534);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlPaymentCheckboxes);
            this.Controls.Add(this.scrollBar);
            this.Controls.Add(this.dataGridView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(850, 573);
            this.MinimumSize = new System.Drawing.Size(850, 573);
            this.Name = "PaymentSelector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Payments";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PaymentSelector_FormClosed);
            this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PaymentSelector_Scroll);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.pnlPaymentCheckboxes.ResumeLayout(false);
            this.pnlPaymentCheckboxes.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.VScrollBar scrollBar;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbDocumentType;
        private System.Windows.Forms.ComboBox cmbDocumentStatus;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private QuickSelectorControl clientQuickSelector;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private QuickSelectorControl projectQuickSelector;
        private System.Windows.Forms.Panel pnlPaymentCheckboxes;
        private System.Windows.Forms.CheckBox chkCash;
        private System.Windows.Forms.CheckBox chkClient_Balance;
        private System.Windows.Forms.CheckBox chkeCheck;
        private System.Windows.Forms.CheckBox chkCard;
        private System.Windows.Forms.CheckBox chkExternal;
        private System.Windows.Forms.CheckBox chkCheck;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnPayNow;
        private System.Windows.Forms.CheckBox chkShowDeleted;
        private System.Windows.Forms.Label lblClientBalance;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox txtQuickSearch;
    }
}
