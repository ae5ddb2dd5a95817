namespace TelreTia.Devices.Common
{
    partial class DatabaseCommunicationControl
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.grp = new System.Windows.Forms.GroupBox();
            this.cmbWriteServer = new TelreTia.Common.UIControls.ACComboBox();
            this.txtWritePassword = new TelreTia.Common.UIControls.InputTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtWriteUserName = new TelreTia.Common.UIControls.InputTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbWriteDepartment = new TelreTia.Common.UIControls.ACComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbWriteCompany = new TelreTia.Common.UIControls.ACComboBox();
            this.cmbWriteDatabase = new TelreTia.Common.UIControls.ACComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.grp.SuspendLayout();
            this.SuspendLayout();
            // 
            // grp
            //         
            this.grp.Controls.Add(this.cmbWriteServer);
            this.grp.Controls.Add(this.txtWritePassword);
            this.grp.Controls.Add(this.label16);
            this.grp.Controls.Add(this.txtWriteUserName);
            this.grp.Controls.Add(this.label15);
            this.grp.Controls.Add(this.cmbWriteDepartment);
            this.grp.Controls.Add(this.label14);
            this.grp.Controls.Add(this.label19);
            this.grp.Controls.Add(this.label18);
            this.grp.Controls.Add(this.cmbWriteCompany);
            this.grp.Controls.Add(this.cmbWriteDatabase);
            this.grp.Controls.Add(this.label17);
            this.grp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grp.Location = new System.Drawing.Point(0, 0);
            this.grp.Name = "grp";
            this.grp.Size = new System.Drawing.Size(471, 111);
            this.grp.TabIndex = 30;
            this.grp.TabStop = false;
            this.grp.Text = "Communication details";
            // 
            // cmbWriteServer
            // 
            this.cmbWriteServer.AutoComplete = true;
            this.cmbWriteServer.BackColor = System.Drawing.Color.LightPink;
            this.cmbWriteServer.DisplayMember = "ItemText";
            this.cmbWriteServer.FormattingEnabled = true;
            this.cmbWriteServer.Location = new System.Drawing.Point(108, 19);
            this.cmbWriteServer.MaskColor = System.Drawing.Color.Yellow;
            this.cmbWriteServer.Name = "cmbWriteServer";
            this.cmbWriteServer.Required = true;
            this.cmbWriteServer.Size = new System.Drawing.Size(125, 21);
            this.cmbWriteServer.TabIndex = 16;
            this.cmbWriteServer.ValueMember = "ItemValue";
            // 
            // txtWritePassword
            // 
            this.txtWritePassword.BackColor = System.Drawing.Color.LightPink;
            this.txtWritePassword.ErrorIconOnLeft = false;
            this.txtWritePassword.Location = new System.Drawing.Point(108, 74);
            this.txtWritePassword.MaskColor = System.Drawing.Color.Yellow;
            this.txtWritePassword.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtWritePassword.MaskedDecimalDigits = 0;
            this.txtWritePassword.Name = "txtWritePassword";
            this.txtWritePassword.Required = true;
            this.txtWritePassword.Size = new System.Drawing.Size(125, 20);
            this.txtWritePassword.TabIndex = 28;            
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(9, 23);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(38, 13);
            this.label16.TabIndex = 15;
            this.label16.Text = "Server";
            // 
            // txtWriteUserName
            // 
            this.txtWriteUserName.BackColor = System.Drawing.Color.LightPink;
            this.txtWriteUserName.ErrorIconOnLeft = false;
            this.txtWriteUserName.Location = new System.Drawing.Point(108, 47);
            this.txtWriteUserName.MaskColor = System.Drawing.Color.Yellow;
            this.txtWriteUserName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtWriteUserName.MaskedDecimalDigits = 0;
            this.txtWriteUserName.Name = "txtWriteUserName";
            this.txtWriteUserName.Required = true;
            this.txtWriteUserName.Size = new System.Drawing.Size(125, 20);
            this.txtWriteUserName.TabIndex = 27;            
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(9, 50);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(58, 13);
            this.label15.TabIndex = 17;
            this.label15.Text = "User name";
            // 
            // cmbWriteDepartment
            // 
            this.cmbWriteDepartment.AutoComplete = true;
            this.cmbWriteDepartment.BackColor = System.Drawing.Color.LightPink;
            this.cmbWriteDepartment.DisplayMember = "ItemText";
            this.cmbWriteDepartment.FormattingEnabled = true;
            this.cmbWriteDepartment.Location = new System.Drawing.Point(323, 74);
            this.cmbWriteDepartment.MaskColor = System.Drawing.Color.Yellow;
            this.cmbWriteDepartment.Name = "cmbWriteDepartment";
            this.cmbWriteDepartment.Required = true;
            this.cmbWriteDepartment.Size = new System.Drawing.Size(125, 21);
            this.cmbWriteDepartment.TabIndex = 26;
            this.cmbWriteDepartment.ValueMember = "ItemValue";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(9, 77);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 13);
            this.label14.TabIndex = 19;
            this.label14.Text = "Password";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(248, 77);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(62, 13);
            this.label19.TabIndex = 25;
            this.label19.Text = "Department";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(248, 22);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 13);
            this.label18.TabIndex = 21;
            this.label18.Text = "Database";
            // 
            // cmbWriteCompany
            // 
            this.cmbWriteCompany.AutoComplete = true;
            this.cmbWriteCompany.BackColor = System.Drawing.Color.LightPink;
            this.cmbWriteCompany.DisplayMember = "ItemText";
            this.cmbWriteCompany.FormattingEnabled = true;
            this.cmbWriteCompany.Location = new System.Drawing.Point(323, 47);
            this.cmbWriteCompany.MaskColor = System.Drawing.Color.Yellow;
            this.cmbWriteCompany.Name = "cmbWriteCompany";
            this.cmbWriteCompany.Required = true;
            this.cmbWriteCompany.Size = new System.Drawing.Size(125, 21);
            this.cmbWriteCompany.TabIndex = 24;
            this.cmbWriteCompany.ValueMember = "ItemValue";
            // 
            // cmbWriteDatabase
            // 
            this.cmbWriteDatabase.AutoComplete = true;
            this.cmbWriteDatabase.BackColor = System.Drawing.Color.LightPink;
            this.cmbWriteDatabase.DisplayMember = "ItemText";
            this.cmbWriteDatabase.FormattingEnabled = true;
            this.cmbWriteDatabase.Location = new System.Drawing.Point(323, 19);
            this.cmbWriteDatabase.MaskColor = System.Drawing.Color.Yellow;
            this.cmbWriteDatabase.Name = "cmbWriteDatabase";
            this.cmbWriteDatabase.Required = true;
            this.cmbWriteDatabase.Size = new System.Drawing.Size(125, 21);
            this.cmbWriteDatabase.TabIndex = 22;
            this.cmbWriteDatabase.ValueMember = "ItemValue";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(248, 50);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(51, 13);
            this.label17.TabIndex = 23;
            this.label17.Text = "Company";
            // 
            // SerialCommunicationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grp);
            this.Name = "SerialCommunicationControl";
            this.Size = new System.Drawing.Size(471, 111);
            this.grp.ResumeLayout(false);
            this.grp.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grp;
        private TelreTia.Common.UIControls.ACComboBox cmbWriteServer;
        private TelreTia.Common.UIControls.InputTextBox txtWritePassword;
        private System.Windows.Forms.Label label16;
        private TelreTia.Common.UIControls.InputTextBox txtWriteUserName;
        private System.Windows.Forms.Label label15;
        private TelreTia.Common.UIControls.ACComboBox cmbWriteDepartment;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private TelreTia.Common.UIControls.ACComboBox cmbWriteCompany;
        private TelreTia.Common.UIControls.ACComboBox cmbWriteDatabase;
        private System.Windows.Forms.Label label17;
    }
}
