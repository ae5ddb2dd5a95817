namespace TelreTia.Common.CompetitorImport
{
    partial class SMSTurboImport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SMSTurboImport ) );
            this.databaseBox = new System.Windows.Forms.GroupBox();
            this.importBox = new System.Windows.Forms.GroupBox();
            this.customersBox = new System.Windows.Forms.CheckBox();
            this.vehiclesBox = new System.Windows.Forms.CheckBox();
            this.productsBox = new System.Windows.Forms.CheckBox();
            this.importProgress = new System.Windows.Forms.ProgressBar();
            this.logBox = new System.Windows.Forms.ListBox();
            this.importButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.importWorker = new System.ComponentModel.BackgroundWorker();
            this.serverBox = new System.Windows.Forms.TextBox();
            this.serverLabel = new System.Windows.Forms.Label();
            this.userLabel = new System.Windows.Forms.Label();
            this.userBox = new System.Windows.Forms.TextBox();
            this.passwordBox = new System.Windows.Forms.TextBox();
            this.wsdatabaseBox = new System.Windows.Forms.TextBox();
            this.smsdatabaseBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.wsLabel = new System.Windows.Forms.Label();
            this.smsturboLabel = new System.Windows.Forms.Label();
            this.integratedsecurityBox = new System.Windows.Forms.CheckBox();
            this.databaseBox.SuspendLayout();
            this.importBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // databaseBox
            // 
            this.databaseBox.Controls.Add( this.integratedsecurityBox );
            this.databaseBox.Controls.Add( this.smsturboLabel );
            this.databaseBox.Controls.Add( this.wsLabel );
            this.databaseBox.Controls.Add( this.passwordLabel );
            this.databaseBox.Controls.Add( this.smsdatabaseBox );
            this.databaseBox.Controls.Add( this.wsdatabaseBox );
            this.databaseBox.Controls.Add( this.passwordBox );
            this.databaseBox.Controls.Add( this.userBox );
            this.databaseBox.Controls.Add( this.userLabel );
            this.databaseBox.Controls.Add( this.serverLabel );
            this.databaseBox.Controls.Add( this.serverBox );
            this.databaseBox.Location = new System.Drawing.Point( 12, 12 );
            this.databaseBox.Name = "databaseBox";
            this.databaseBox.Size = new System.Drawing.Size( 346, 183 );
            this.databaseBox.TabIndex = 0;
            this.databaseBox.TabStop = false;
            this.databaseBox.Text = "Database connection:";
            // 
            // importBox
            // 
            this.importBox.Controls.Add( this.productsBox );
            this.importBox.Controls.Add( this.vehiclesBox );
            this.importBox.Controls.Add( this.customersBox );
            this.importBox.Location = new System.Drawing.Point( 12, 200 );
            this.importBox.Name = "importBox";
            this.importBox.Size = new System.Drawing.Size( 346, 51 );
            this.importBox.TabIndex = 1;
            this.importBox.TabStop = false;
            this.importBox.Text = "Import:";
            // 
            // customersBox
            // 
            this.customersBox.AutoSize = true;
            this.customersBox.Checked = true;
            this.customersBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.customersBox.Location = new System.Drawing.Point( 15, 21 );
            this.customersBox.Name = "customersBox";
            this.customersBox.Size = new System.Drawing.Size( 75, 17 );
            this.customersBox.TabIndex = 0;
            this.customersBox.Text = "Customers";
            this.customersBox.UseVisualStyleBackColor = true;
            // 
            // vehiclesBox
            // 
            this.vehiclesBox.AutoSize = true;
            this.vehiclesBox.Checked = true;
            this.vehiclesBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vehiclesBox.Location = new System.Drawing.Point( 106, 21 );
            this.vehiclesBox.Name = "vehiclesBox";
            this.vehiclesBox.Size = new System.Drawing.Size( 66, 17 );
            this.vehiclesBox.TabIndex = 1;
            this.vehiclesBox.Text = "Vehicles";
            this.vehiclesBox.UseVisualStyleBackColor = true;
            // 
            // productsBox
            // 
            this.productsBox.AutoSize = true;
            this.productsBox.Checked = true;
            this.productsBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.productsBox.Location = new System.Drawing.Point( 189, 21 );
            this.productsBox.Name = "productsBox";
            this.productsBox.Size = new System.Drawing.Size( 68, 17 );
            this.productsBox.TabIndex = 2;
            this.productsBox.Text = "Products";
            this.productsBox.UseVisualStyleBackColor = true;
            // 
            // importProgress
            // 
            this.importProgress.Location = new System.Drawing.Point( 12, 258 );
            this.importProgress.Name = "importProgress";
            this.importProgress.Size = new System.Drawing.Size( 346, 23 );
            this.importProgress.TabIndex = 2;
            // 
            // logBox
            // 
            this.logBox.FormattingEnabled = true;
            this.logBox.Location = new System.Drawing.Point( 12, 287 );
            this.logBox.Name = "logBox";
            this.logBox.Size = new System.Drawing.Size( 346, 95 );
            this.logBox.TabIndex = 3;
            // 
            // importButton
            // 
            this.importButton.Location = new System.Drawing.Point( 202, 389 );
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size( 75, 23 );
            this.importButton.TabIndex = 4;
            this.importButton.Text = "Import";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new System.EventHandler( this.importButton_Click );
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point( 283, 389 );
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size( 75, 23 );
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // importWorker
            // 
            this.importWorker.WorkerReportsProgress = true;
            this.importWorker.DoWork += new System.ComponentModel.DoWorkEventHandler( this.importWorker_DoWork );
            this.importWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler( this.importWorker_RunWorkerCompleted );
            this.importWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler( this.importWorker_ProgressChanged );
            // 
            // serverBox
            // 
            this.serverBox.Location = new System.Drawing.Point( 157, 23 );
            this.serverBox.Name = "serverBox";
            this.serverBox.Size = new System.Drawing.Size( 167, 20 );
            this.serverBox.TabIndex = 0;
            this.serverBox.Text = ".\\sqlexpress";
            // 
            // serverLabel
            // 
            this.serverLabel.AutoSize = true;
            this.serverLabel.Location = new System.Drawing.Point( 12, 26 );
            this.serverLabel.Name = "serverLabel";
            this.serverLabel.Size = new System.Drawing.Size( 41, 13 );
            this.serverLabel.TabIndex = 1;
            this.serverLabel.Text = "Server:";
            // 
            // userLabel
            // 
            this.userLabel.AutoSize = true;
            this.userLabel.Location = new System.Drawing.Point( 12, 51 );
            this.userLabel.Name = "userLabel";
            this.userLabel.Size = new System.Drawing.Size( 32, 13 );
            this.userLabel.TabIndex = 2;
            this.userLabel.Text = "User:";
            // 
            // userBox
            // 
            this.userBox.Location = new System.Drawing.Point( 157, 48 );
            this.userBox.Name = "userBox";
            this.userBox.Size = new System.Drawing.Size( 167, 20 );
            this.userBox.TabIndex = 3;
            this.userBox.Text = "sa";
            // 
            // passwordBox
            // 
            this.passwordBox.Location = new System.Drawing.Point( 157, 74 );
            this.passwordBox.Name = "passwordBox";
            this.passwordBox.Size = new System.Drawing.Size( 167, 20 );
            this.passwordBox.TabIndex = 4;
            this.passwordBox.Text = "<password>";
            this.passwordBox.UseSystemPasswordChar = true;
            // 
            // wsdatabaseBox
            // 
            this.wsdatabaseBox.Location = new System.Drawing.Point( 157, 100 );
            this.wsdatabaseBox.Name = "wsdatabaseBox";
            this.wsdatabaseBox.Size = new System.Drawing.Size( 167, 20 );
            this.wsdatabaseBox.TabIndex = 5;
            this.wsdatabaseBox.Text = "WeighingSystem";
            // 
            // smsdatabaseBox
            // 
            this.smsdatabaseBox.Location = new System.Drawing.Point( 157, 126 );
            this.smsdatabaseBox.Name = "smsdatabaseBox";
            this.smsdatabaseBox.Size = new System.Drawing.Size( 167, 20 );
            this.smsdatabaseBox.TabIndex = 6;
            this.smsdatabaseBox.Text = "SMSDATA";
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point( 12, 77 );
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size( 56, 13 );
            this.passwordLabel.TabIndex = 7;
            this.passwordLabel.Text = "Password:";
            // 
            // wsLabel
            // 
            this.wsLabel.AutoSize = true;
            this.wsLabel.Location = new System.Drawing.Point( 12, 103 );
            this.wsLabel.Name = "wsLabel";
            this.wsLabel.Size = new System.Drawing.Size( 139, 13 );
            this.wsLabel.TabIndex = 8;
            this.wsLabel.Text = "Weighing System database:";
            // 
            // smsturboLabel
            // 
            this.smsturboLabel.AutoSize = true;
            this.smsturboLabel.Location = new System.Drawing.Point( 12, 129 );
            this.smsturboLabel.Name = "smsturboLabel";
            this.smsturboLabel.Size = new System.Drawing.Size( 111, 13 );
            this.smsturboLabel.TabIndex = 9;
            this.smsturboLabel.Text = "SMS Turbo database:";
            // 
            // integratedsecurityBox
            // 
            this.integratedsecurityBox.AutoSize = true;
            this.integratedsecurityBox.Location = new System.Drawing.Point( 157, 152 );
            this.integratedsecurityBox.Name = "integratedsecurityBox";
            this.integratedsecurityBox.Size = new System.Drawing.Size( 113, 17 );
            this.integratedsecurityBox.TabIndex = 10;
            this.integratedsecurityBox.Text = "Integrated security";
            this.integratedsecurityBox.UseVisualStyleBackColor = true;
            // 
            // SMSTurboImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 370, 424 );
            this.Controls.Add( this.cancelButton );
            this.Controls.Add( this.importButton );
            this.Controls.Add( this.logBox );
            this.Controls.Add( this.importProgress );
            this.Controls.Add( this.importBox );
            this.Controls.Add( this.databaseBox );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject( "$this.Icon" )));
            this.MaximizeBox = false;
            this.Name = "SMSTurboImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SMS Turbo Import";
            this.databaseBox.ResumeLayout( false );
            this.databaseBox.PerformLayout();
            this.importBox.ResumeLayout( false );
            this.importBox.PerformLayout();
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.GroupBox databaseBox;
        private System.Windows.Forms.GroupBox importBox;
        private System.Windows.Forms.CheckBox productsBox;
        private System.Windows.Forms.CheckBox vehiclesBox;
        private System.Windows.Forms.CheckBox customersBox;
        private System.Windows.Forms.ProgressBar importProgress;
        private System.Windows.Forms.ListBox logBox;
        private System.Windows.Forms.Button importButton;
        private System.Windows.Forms.Button cancelButton;
        private System.ComponentModel.BackgroundWorker importWorker;
        private System.Windows.Forms.Label smsturboLabel;
        private System.Windows.Forms.Label wsLabel;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.TextBox smsdatabaseBox;
        private System.Windows.Forms.TextBox wsdatabaseBox;
        private System.Windows.Forms.TextBox passwordBox;
        private System.Windows.Forms.TextBox userBox;
        private System.Windows.Forms.Label userLabel;
        private System.Windows.Forms.Label serverLabel;
        private System.Windows.Forms.TextBox serverBox;
        private System.Windows.Forms.CheckBox integratedsecurityBox;
    }
}
