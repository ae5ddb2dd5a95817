namespace TelreTia.Common.Editors
{
    partial class AddCardToFile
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddCardToFile));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblAddCardToSelection = new System.Windows.Forms.Label();
            this.cmbAddCardToSelection = new System.Windows.Forms.ComboBox();
            this.flp = new System.Windows.Forms.FlowLayoutPanel();
            this.panelAddCardToSelection = new System.Windows.Forms.Panel();
            this.panelClient = new System.Windows.Forms.Panel();
            this.clientSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblClient = new System.Windows.Forms.Label();
            this.panelClientContact = new System.Windows.Forms.Panel();
            this.clientContactSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblClientContact = new System.Windows.Forms.Label();
            this.panelProject = new System.Windows.Forms.Panel();
            this.projectSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblProject = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.lblCaptureCard = new System.Windows.Forms.Label();
            this.btnHostedPayment = new System.Windows.Forms.Button();
            this.btnIDTech = new System.Windows.Forms.Button();
            this.panelNameAndZip = new System.Windows.Forms.Panel();
            this.lblZip = new System.Windows.Forms.Label();
            this.txtZip = new System.Windows.Forms.MaskedTextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.pbCancel = new System.Windows.Forms.PictureBox();
            this.panelAddCardToFile = new System.Windows.Forms.Panel();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.panelMainPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.flp.SuspendLayout();
            this.panelAddCardToSelection.SuspendLayout();
            this.panelClient.SuspendLayout();
            this.panelClientContact.SuspendLayout();
            this.panelProject.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.panelNameAndZip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancel)).BeginInit();
            this.panelAddCardToFile.SuspendLayout();
            this.panelStatus.SuspendLayout();
            this.panelMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::TelreTia.Common.Editors.Properties.Resources.Telretia_Pay;
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(149, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(485, 133);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // lblAddCardToSelection
            // 
            this.lblAddCardToSelection.AutoSize = true;
            this.lblAddCardToSelection.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lblAddCardToSelection.Location = new System.Drawing.Point(3, 10);
            this.lblAddCardToSelection.Name = "lblAddCardToSelection";
            this.lblAddCardToSelection.Size = new System.Drawing.Size(91, 20);
            this.lblAddCardToSelection.TabIndex = 2;
            this.lblAddCardToSelection.Text = "Add card to:";
            // 
            // cmbAddCardToSelection
            // 
            this.cmbAddCardToSelection.DataSource = ((object)(resources.GetObject("cmbAddCardToSelection.DataSource")));
            this.cmbAddCardToSelection.FormattingEnabled = true;
            this.cmbAddCardToSelection.Location = new System.Drawing.Point(120, 9);
            this.cmbAddCardToSelection.Name = "cmbAddCardToSelection";
            this.cmbAddCardToSelection.Size = new System.Drawing.Size(338, 21);
            this.cmbAddCardToSelection.TabIndex = 3;
            this.cmbAddCardToSelection.SelectedIndexChanged += new System.EventHandler(this.cmbAddCardToSelection_SelectedIndexChanged);
            // 
            // flp
            // 
            this.flp.Controls.Add(this.panelAddCardToSelection);
            this.flp.Controls.Add(this.panelClient);
            this.flp.Controls.Add(this.panelClientContact);
            this.flp.Controls.Add(this.panelProject);
            this.flp.Controls.Add(this.panelButtons);
            this.flp.Controls.Add(this.panelNameAndZip);
            this.flp.Location = new System.Drawing.Point(159, 175);
            this.flp.Name = "flp";
            this.flp.Size = new System.Drawing.Size(485, 218);
            this.flp.TabIndex = 4;
            // 
            // panelAddCardToSelection
            // 
            this.panelAddCardToSelection.Controls.Add(this.cmbAddCardToSelection);
            this.panelAddCardToSelection.Controls.Add(this.lblAddCardToSelection);
            this.panelAddCardToSelection.Location = new System.Drawing.Point(3, 3);
            this.panelAddCardToSelection.Name = "panelAddCardToSelection";
            this.panelAddCardToSelection.Size = new System.Drawing.Size(475, 37);
            this.panelAddCardToSelection.TabIndex = 3;
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.clientSelector);
            this.panelClient.Controls.Add(this.lblClient);
            this.panelClient.Location = new System.Drawing.Point(3, 46);
            this.panelClient.Name = "panelClient";
            this.panelClient.Size = new System.Drawing.Size(475, 37);
            this.panelClient.TabIndex = 1;
            // 
            // clientSelector
            // 
            this.clientSelector.AutoShowSelector = true;
            this.clientSelector.BackColor = System.Drawing.SystemColors.Info;
            this.clientSelector.Criteria = "";
            this.clientSelector.DisplayMask = null;
            this.clientSelector.ErrorIconOnLeft = false;
            this.clientSelector.KeyPressDisabled = false;
            this.clientSelector.Location = new System.Drawing.Point(120, 8);
            this.clientSelector.MaskColor = System.Drawing.Color.Yellow;
            this.clientSelector.Masked = TelreTia.Common.UIControls.Mask.Disabled;
            this.clientSelector.MaskedDecimalDigits = 0;
            this.clientSelector.Name = "clientSelector";
            this.clientSelector.ObjectType = Editors.Clients;
            this.clientSelector.ParentObject = null;
            this.clientSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.clientSelector.Required = false;
            this.clientSelector.SelectedObject = null;
            this.clientSelector.SelectedObjects = null;
            this.clientSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.clientSelector.ShowOnlyRefNo = false;
            this.clientSelector.Size = new System.Drawing.Size(338, 20);
            this.clientSelector.TabIndex = 4;
            this.clientSelector.TextColumn = null;
            this.clientSelector.SelectedObjectChanged += new System.EventHandler(this.clientSelectorControl_SelectedObjectChanged);
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lblClient.Location = new System.Drawing.Point(3, 8);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(47, 20);
            this.lblClient.TabIndex = 3;
            this.lblClient.Text = "Client";
            // 
            // panelClientContact
            // 
            this.panelClientContact.Controls.Add(this.clientContactSelector);
            this.panelClientContact.Controls.Add(this.lblClientContact);
            this.panelClientContact.Location = new System.Drawing.Point(3, 89);
            this.panelClientContact.Name = "panelClientContact";
            this.panelClientContact.Size = new System.Drawing.Size(475, 37);
            this.panelClientContact.TabIndex = 0;
            // 
            // clientContactSelector
            // 
            this.clientContactSelector.AutoShowSelector = true;
            this.clientContactSelector.BackColor = System.Drawing.SystemColors.Info;
            this.clientContactSelector.Criteria = "";
            this.clientContactSelector.DisplayMask = null;
            this.clientContactSelector.ErrorIconOnLeft = false;
            this.clientContactSelector.KeyPressDisabled = false;
            this.clientContactSelector.Location = new System.Drawing.Point(120, 8);
            this.clientContactSelector.MaskColor = System.Drawing.Color.Yellow;
            this.clientContactSelector.Masked = TelreTia.Common.UIControls.Mask.Disabled;
            this.clientContactSelector.MaskedDecimalDigits = 0;
            this.clientContactSelector.Name = "clientContactSelector";
            this.clientContactSelector.ObjectType = Editors.ClientContacts;
            this.clientContactSelector.ParentObject = null;
            this.clientContactSelector.QuickFilterColumns = "Surname:string,Name:string";
            this.clientContactSelector.Required = false;
            this.clientContactSelector.SelectedObject = null;
            this.clientContactSelector.SelectedObjects = null;
            this.clientContactSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.clientContactSelector.ShowOnlyRefNo = false;
            this.clientContactSelector.Size = new System.Drawing.Size(338, 20);
            this.clientContactSelector.TabIndex = 5;
            this.clientContactSelector.TextColumn = null;
            // 
            // lblClientContact
            // 
            this.lblClientContact.AutoSize = true;
            this.lblClientContact.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lblClientContact.Location = new System.Drawing.Point(3, 8);
            this.lblClientContact.Name = "lblClientContact";
            this.lblClientContact.Size = new System.Drawing.Size(102, 20);
            this.lblClientContact.TabIndex = 4;
            this.lblClientContact.Text = "Client Contact";
            // 
            // panelProject
            // 
            this.panelProject.Controls.Add(this.projectSelector);
            this.panelProject.Controls.Add(this.lblProject);
            this.panelProject.Location = new System.Drawing.Point(3, 132);
            this.panelProject.Name = "panelProject";
            this.panelProject.Size = new System.Drawing.Size(475, 37);
            this.panelProject.TabIndex = 2;
            // 
            // projectSelector
            // 
            this.projectSelector.AutoShowSelector = true;
            this.projectSelector.BackColor = System.Drawing.SystemColors.Info;
            this.projectSelector.Criteria = "";
            this.projectSelector.DisplayMask = null;
            this.projectSelector.ErrorIconOnLeft = false;
            this.projectSelector.KeyPressDisabled = false;
            this.projectSelector.Location = new System.Drawing.Point(120, 10);
            this.projectSelector.MaskColor = System.Drawing.Color.Yellow;
            this.projectSelector.Masked = TelreTia.Common.UIControls.Mask.Disabled;
            this.projectSelector.MaskedDecimalDigits = 0;
            this.projectSelector.Name = "projectSelector";
            this.projectSelector.ObjectType = Editors.Projects;
            this.projectSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.projectSelector.ParentObject = null;
            this.projectSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.projectSelector.Required = false;
            this.projectSelector.SelectedObject = null;
            this.projectSelector.SelectedObjects = null;
            this.projectSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.projectSelector.ShowOnlyRefNo = false;
            this.projectSelector.Size = new System.Drawing.Size(338, 20);
            this.projectSelector.TabIndex = 6;
            this.projectSelector.TextColumn = null;
            // 
            // lblProject
            // 
            this.lblProject.AutoSize = true;
            this.lblProject.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lblProject.Location = new System.Drawing.Point(3, 10);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(55, 20);
            this.lblProject.TabIndex = 5;
            this.lblProject.Text = "Project";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.lblCaptureCard);
            this.panelButtons.Controls.Add(this.btnHostedPayment);
            this.panelButtons.Controls.Add(this.btnIDTech);
            this.panelButtons.Enabled = false;
            this.panelButtons.Location = new System.Drawing.Point(3, 175);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(475, 37);
            this.panelButtons.TabIndex = 3;
            this.panelButtons.Visible = false;
            // 
            // lblCaptureCard
            // 
            this.lblCaptureCard.AutoSize = true;
            this.lblCaptureCard.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lblCaptureCard.Location = new System.Drawing.Point(3, 9);
            this.lblCaptureCard.Name = "lblCaptureCard";
            this.lblCaptureCard.Size = new System.Drawing.Size(77, 20);
            this.lblCaptureCard.TabIndex = 3;
            this.lblCaptureCard.Text = "Card Entry";
            // 
            // btnHostedPayment
            // 
            this.btnHostedPayment.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnHostedPayment.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnHostedPayment.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnHostedPayment.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnHostedPayment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHostedPayment.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnHostedPayment.ForeColor = System.Drawing.Color.Black;
            this.btnHostedPayment.Location = new System.Drawing.Point(298, 3);
            this.btnHostedPayment.Name = "btnHostedPayment";
            this.btnHostedPayment.Size = new System.Drawing.Size(160, 31);
            this.btnHostedPayment.TabIndex = 2;
            this.btnHostedPayment.Text = "Manual Entry";
            this.btnHostedPayment.UseVisualStyleBackColor = false;
            this.btnHostedPayment.Click += new System.EventHandler(this.btnHostedPayment_Click);
            // 
            // btnIDTech
            // 
            this.btnIDTech.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnIDTech.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnIDTech.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnIDTech.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnIDTech.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIDTech.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnIDTech.ForeColor = System.Drawing.Color.Black;
            this.btnIDTech.Location = new System.Drawing.Point(120, 3);
            this.btnIDTech.Name = "btnIDTech";
            this.btnIDTech.Size = new System.Drawing.Size(160, 31);
            this.btnIDTech.TabIndex = 1;
            this.btnIDTech.Text = "Swipe / Chip";
            this.btnIDTech.UseVisualStyleBackColor = false;
            this.btnIDTech.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnIDTech_Click);
            // 
            // panelNameAndZip
            // 
            this.panelNameAndZip.Controls.Add(this.lblZip);
            this.panelNameAndZip.Controls.Add(this.txtZip);
            this.panelNameAndZip.Controls.Add(this.txtName);
            this.panelNameAndZip.Controls.Add(this.lblName);
            this.panelNameAndZip.Location = new System.Drawing.Point(3, 218);
            this.panelNameAndZip.Name = "panelNameAndZip";
            this.panelNameAndZip.Size = new System.Drawing.Size(475, 37);
            this.panelNameAndZip.TabIndex = 4;
            this.panelNameAndZip.Visible = false;
            // 
            // lblZip
            // 
            this.lblZip.AutoSize = true;
            this.lblZip.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblZip.Location = new System.Drawing.Point(272, 10);
            this.lblZip.Name = "lblZip";
            this.lblZip.Size = new System.Drawing.Size(31, 20);
            this.lblZip.TabIndex = 6;
            this.lblZip.Text = "Zip";
            // 
            // txtZip
            // 
            this.txtZip.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtZip.Location = new System.Drawing.Point(329, 9);
            this.txtZip.Name = "txtZip";
            this.txtZip.Size = new System.Drawing.Size(129, 27);
            this.txtZip.TabIndex = 5;
            this.txtZip.TextChanged += new System.EventHandler(this.nameAndZip_TextChanged);
            // 
            // txtName
            // 
            this.txtName.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.txtName.Location = new System.Drawing.Point(120, 9);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(133, 27);
            this.txtName.TabIndex = 4;
            this.txtName.TextChanged += new System.EventHandler(this.nameAndZip_TextChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblName.Location = new System.Drawing.Point(3, 10);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(105, 20);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "Name on Card";
            // 
            // pbCancel
            // 
            this.pbCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbCancel.BackColor = System.Drawing.Color.Transparent;
            this.pbCancel.Image = global::TelreTia.Common.Editors.Properties.Resources.delete_sign_25x25;
            this.pbCancel.Location = new System.Drawing.Point(756, 11);
            this.pbCancel.Margin = new System.Windows.Forms.Padding(0);
            this.pbCancel.Name = "pbCancel";
            this.pbCancel.Size = new System.Drawing.Size(25, 25);
            this.pbCancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbCancel.TabIndex = 5;
            this.pbCancel.TabStop = false;
            this.pbCancel.Click += new System.EventHandler(this.pbCancel_Click);
            // 
            // panelAddCardToFile
            // 
            this.panelAddCardToFile.Controls.Add(this.panelStatus);
            this.panelAddCardToFile.Controls.Add(this.btnConfirm);
            this.panelAddCardToFile.Controls.Add(this.pictureBox1);
            this.panelAddCardToFile.Controls.Add(this.pbCancel);
            this.panelAddCardToFile.Controls.Add(this.flp);
            this.panelAddCardToFile.Location = new System.Drawing.Point(5, 5);
            this.panelAddCardToFile.Name = "panelAddCardToFile";
            this.panelAddCardToFile.Size = new System.Drawing.Size(792, 442);
            this.panelAddCardToFile.TabIndex = 6;
            // 
            // panelStatus
            // 
            this.panelStatus.Controls.Add(this.lblStatus);
            this.panelStatus.Location = new System.Drawing.Point(4, 149);
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Size = new System.Drawing.Size(785, 22);
            this.panelStatus.TabIndex = 8;
            // 
            // lblStatus
            // 
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lblStatus.Location = new System.Drawing.Point(0, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(785, 22);
            this.lblStatus.TabIndex = 7;
            this.lblStatus.Text = "     ";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConfirm
            // 
            this.btnConfirm.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnConfirm.Enabled = false;
            this.btnConfirm.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnConfirm.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnConfirm.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnConfirm.ForeColor = System.Drawing.Color.Black;
            this.btnConfirm.Location = new System.Drawing.Point(316, 399);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(149, 42);
            this.btnConfirm.TabIndex = 6;
            this.btnConfirm.Text = "Add Card";
            this.btnConfirm.UseVisualStyleBackColor = false;
            this.btnConfirm.Visible = false;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // panelMainPanel
            // 
            this.panelMainPanel.Controls.Add(this.panelAddCardToFile);
            this.panelMainPanel.Location = new System.Drawing.Point(0, 0);
            this.panelMainPanel.Name = "panelMainPanel";
            this.panelMainPanel.Size = new System.Drawing.Size(800, 450);
            this.panelMainPanel.TabIndex = 7;
            // 
            // AddCardToFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.panelMainPanel);
            this.Name = "AddCardToFile";
            this.Size = new System.Drawing.Size(800, 450);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.flp.ResumeLayout(false);
            this.panelAddCardToSelection.ResumeLayout(false);
            this.panelAddCardToSelection.PerformLayout();
            this.panelClient.ResumeLayout(false);
            this.panelClient.PerformLayout();
            this.panelClientContact.ResumeLayout(false);
            this.panelClientContact.PerformLayout();
            this.panelProject.ResumeLayout(false);
            this.panelProject.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.panelNameAndZip.ResumeLayout(false);
            this.panelNameAndZip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancel)).EndInit();
            this.panelAddCardToFile.ResumeLayout(false);
            this.panelStatus.ResumeLayout(false);
            this.panelMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblAddCardToSelection;
        private System.Windows.Forms.ComboBox cmbAddCardToSelection;
        private System.Windows.Forms.FlowLayoutPanel flp;
        private System.Windows.Forms.Panel panelAddCardToSelection;
        private System.Windows.Forms.Panel panelClient;
        private System.Windows.Forms.Panel panelClientContact;
        private System.Windows.Forms.Panel panelProject;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Label lblClientContact;
        private System.Windows.Forms.Label lblProject;
        private System.Windows.Forms.PictureBox pbCancel;
        private System.Windows.Forms.Button btnIDTech;
        private System.Windows.Forms.Label lblCaptureCard;
        private System.Windows.Forms.Button btnHostedPayment;
        private System.Windows.Forms.Panel panelAddCardToFile;
        private System.Windows.Forms.Panel panelMainPanel;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Panel panelNameAndZip;
        private System.Windows.Forms.Label lblZip;
        private System.Windows.Forms.MaskedTextBox txtZip;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Panel panelStatus;
        private QuickSelectorControl clientSelector;
        private QuickSelectorControl clientContactSelector;
        private QuickSelectorControl projectSelector;
    }
}
