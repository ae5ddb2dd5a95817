namespace TelreTia.Devices
{
    partial class CameraForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CameraForm));
            this.tsbReset = new System.Windows.Forms.ToolStripButton();
            this.tsMenu = new System.Windows.Forms.ToolStrip();
            this.tsbStartStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDetails = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.lblName = new System.Windows.Forms.Label();
            this.tabDetails = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.cmbClasses = new TelreTia.Common.UIControls.ACComboBox();
            this.lblClass = new System.Windows.Forms.Label();
            this.chkAutoStart = new System.Windows.Forms.CheckBox();
            this.chkShowDevice = new System.Windows.Forms.CheckBox();
            this.txtCameraDescription = new TelreTia.Common.UIControls.InputTextBox();
            this.txtCameraName = new TelreTia.Common.UIControls.InputTextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.tpDetails = new System.Windows.Forms.TabPage();
            this.txtSavePath = new TelreTia.Common.UIControls.InputTextBox();
            this.lblSavePath = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.nupRefresh = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblQuality = new System.Windows.Forms.Label();
            this.cmbSizes = new TelreTia.Common.UIControls.ACComboBox();
            this.cmbQualities = new TelreTia.Common.UIControls.ACComboBox();
            this.txtPassword = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtUserName = new TelreTia.Common.UIControls.InputTextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtIPAddress = new TelreTia.Common.UIControls.InputTextBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.tpScales = new System.Windows.Forms.TabPage();
            this.cmbScale4 = new TelreTia.Common.UIControls.ACComboBox();
            this.chkUseCamera4 = new System.Windows.Forms.CheckBox();
            this.cmbScale3 = new TelreTia.Common.UIControls.ACComboBox();
            this.chkUseCamera3 = new System.Windows.Forms.CheckBox();
            this.cmbScale2 = new TelreTia.Common.UIControls.ACComboBox();
            this.chkUseCamera2 = new System.Windows.Forms.CheckBox();
            this.cmbScale1 = new TelreTia.Common.UIControls.ACComboBox();
            this.chkUseCamera1 = new System.Windows.Forms.CheckBox();
            this.tpTest = new System.Windows.Forms.TabPage();
            this.lblDone = new System.Windows.Forms.Label();
            this.nupCameraNoTest = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.nupCompressionTest = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.btnCapture = new System.Windows.Forms.Button();
            this.txtPathTest = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cboFormat = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblCamera1 = new System.Windows.Forms.Label();
            this.lblCamera2 = new System.Windows.Forms.Label();
            this.lblCamera3 = new System.Windows.Forms.Label();
            this.lblCamera4 = new System.Windows.Forms.Label();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.sStatus = new System.Windows.Forms.StatusStrip();
            this.sslCommunicationType = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslDeviceStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.picCamera4 = new System.Windows.Forms.PictureBox();
            this.picCamera3 = new System.Windows.Forms.PictureBox();
            this.picCamera2 = new System.Windows.Forms.PictureBox();
            this.picCamera1 = new System.Windows.Forms.PictureBox();
            this.lblCameraDisplay1 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tsMenu.SuspendLayout();
            this.tabDetails.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupRefresh)).BeginInit();
            this.tpScales.SuspendLayout();
            this.tpTest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupCameraNoTest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupCompressionTest)).BeginInit();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.sStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCamera4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCamera3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCamera2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCamera1)).BeginInit();
            this.SuspendLayout();
            // 
            // tsbReset
            // 
            this.tsbReset.Enabled = false;
            this.tsbReset.Image = global::TelreTia.Devices.Properties.Resources.Reset;
            this.tsbReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReset.Name = "tsbReset";
            this.tsbReset.Size = new System.Drawing.Size(63, 28);
            this.tsbReset.Text = "Reset";
            this.tsbReset.Click += new System.EventHandler(this.tsbReset_Click);
            // 
            // tsMenu
            // 
            this.tsMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.tsMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbReset,
            this.tsbStartStop,
            this.toolStripSeparator1,
            this.tsbDetails,
            this.tsbSave,
            this.toolStripSeparator3,
            this.tsbClose});
            this.tsMenu.Location = new System.Drawing.Point(3, 0);
            this.tsMenu.Name = "tsMenu";
            this.tsMenu.Size = new System.Drawing.Size(339, 31);
            this.tsMenu.TabIndex = 1;
            this.tsMenu.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            // 
            // tsbStartStop
            // 
            this.tsbStartStop.CheckOnClick = true;
            this.tsbStartStop.Image = global::TelreTia.Devices.Properties.Resources.Start;
            this.tsbStartStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStartStop.Name = "tsbStartStop";
            this.tsbStartStop.Size = new System.Drawing.Size(59, 28);
            this.tsbStartStop.Text = "Start";
            this.tsbStartStop.Click += new System.EventHandler(this.tsbStartStop_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbDetails
            // 
            this.tsbDetails.CheckOnClick = true;
            this.tsbDetails.Image = global::TelreTia.Devices.Properties.Resources.Configuration;
            this.tsbDetails.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDetails.Name = "tsbDetails";
            this.tsbDetails.Size = new System.Drawing.Size(70, 28);
            this.tsbDetails.Text = "Details";
            this.tsbDetails.Click += new System.EventHandler(this.tsbDetails_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.Image = global::TelreTia.Devices.Properties.Resources.Save;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(59, 28);
            this.tsbSave.Text = "Save";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbClose
            // 
            this.tsbClose.Image = global::TelreTia.Devices.Properties.Resources.Close;
            this.tsbClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Size = new System.Drawing.Size(64, 28);
            this.tsbClose.Text = "Close";
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(18, 36);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Name";
            // 
            // tabDetails
            // 
            this.tabDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabDetails.Controls.Add(this.tpGeneral);
            this.tabDetails.Controls.Add(this.tpDetails);
            this.tabDetails.Controls.Add(this.tpScales);
            this.tabDetails.Controls.Add(this.tpTest);
            this.tabDetails.Location = new System.Drawing.Point(0, 66);
            this.tabDetails.Name = "tabDetails";
            this.tabDetails.SelectedIndex = 0;
            this.tabDetails.Size = new System.Drawing.Size(457, 178);
            this.tabDetails.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.cmbClasses);
            this.tpGeneral.Controls.Add(this.lblClass);
            this.tpGeneral.Controls.Add(this.chkAutoStart);
            this.tpGeneral.Controls.Add(this.chkShowDevice);
            this.tpGeneral.Controls.Add(this.txtCameraDescription);
            this.tpGeneral.Controls.Add(this.txtCameraName);
            this.tpGeneral.Controls.Add(this.lblDescription);
            this.tpGeneral.Controls.Add(this.lblName);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(449, 152);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // cmbClasses
            // 
            this.cmbClasses.AutoComplete = true;
            this.cmbClasses.BackColor = System.Drawing.Color.LightPink;
            this.cmbClasses.DisplayMember = "ItemText";
            this.cmbClasses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClasses.FormattingEnabled = true;
            this.cmbClasses.GroupMember = "";
            this.cmbClasses.Location = new System.Drawing.Point(117, 6);
            this.cmbClasses.MaskColor = System.Drawing.Color.Yellow;
            this.cmbClasses.MaxDropDownItems = 20;
            this.cmbClasses.Name = "cmbClasses";
            this.cmbClasses.Required = true;
            this.cmbClasses.Size = new System.Drawing.Size(313, 21);
            this.cmbClasses.TabIndex = 0;
            this.cmbClasses.ValueMember = "ItemValue";
            this.cmbClasses.SelectedIndexChanged += new System.EventHandler(this.cmbClasses_SelectedIndexChanged);
            this.cmbClasses.Leave += new System.EventHandler(this.cmbClasses_Leave);
            // 
            // lblClass
            // 
            this.lblClass.AutoSize = true;
            this.lblClass.Location = new System.Drawing.Point(18, 9);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new System.Drawing.Size(32, 13);
            this.lblClass.TabIndex = 12;
            this.lblClass.Text = "Class";
            // 
            // chkAutoStart
            // 
            this.chkAutoStart.AutoSize = true;
            this.chkAutoStart.Checked = true;
            this.chkAutoStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoStart.Location = new System.Drawing.Point(238, 119);
            this.chkAutoStart.Name = "chkAutoStart";
            this.chkAutoStart.Size = new System.Drawing.Size(103, 17);
            this.chkAutoStart.TabIndex = 4;
            this.chkAutoStart.Text = "Autostart device";
            this.chkAutoStart.UseVisualStyleBackColor = true;
            // 
            // chkShowDevice
            // 
            this.chkShowDevice.AutoSize = true;
            this.chkShowDevice.Checked = true;
            this.chkShowDevice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowDevice.Location = new System.Drawing.Point(117, 119);
            this.chkShowDevice.Name = "chkShowDevice";
            this.chkShowDevice.Size = new System.Drawing.Size(88, 17);
            this.chkShowDevice.TabIndex = 3;
            this.chkShowDevice.Text = "Show device";
            this.chkShowDevice.UseVisualStyleBackColor = true;
            // 
            // txtCameraDescription
            // 
            this.txtCameraDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtCameraDescription.DisplayMask = null;
            this.txtCameraDescription.ErrorIconOnLeft = false;
            this.txtCameraDescription.Location = new System.Drawing.Point(117, 59);
            this.txtCameraDescription.MaskColor = System.Drawing.Color.Yellow;
            this.txtCameraDescription.Masked = TelreTia.Common.UIControls.Mask.NoMask;
            this.txtCameraDescription.MaskedDecimalDigits = ((byte)(0));
            this.txtCameraDescription.Multiline = true;
            this.txtCameraDescription.Name = "txtCameraDescription";
            this.txtCameraDescription.Required = false;
            this.txtCameraDescription.Size = new System.Drawing.Size(313, 54);
            this.txtCameraDescription.TabIndex = 2;
            // 
            // txtCameraName
            // 
            this.txtCameraName.BackColor = System.Drawing.Color.LightPink;
            this.txtCameraName.DisplayMask = null;
            this.txtCameraName.ErrorIconOnLeft = false;
            this.txtCameraName.Location = new System.Drawing.Point(117, 33);
            this.txtCameraName.MaskColor = System.Drawing.Color.Yellow;
            this.txtCameraName.Masked = TelreTia.Common.UIControls.Mask.NoMask;
            this.txtCameraName.MaskedDecimalDigits = ((byte)(0));
            this.txtCameraName.Name = "txtCameraName";
            this.txtCameraName.Required = true;
            this.txtCameraName.Size = new System.Drawing.Size(313, 20);
            this.txtCameraName.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(18, 62);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(60, 13);
            this.lblDescription.TabIndex = 4;
            this.lblDescription.Text = "Description";
            // 
            // tpDetails
            // 
            this.tpDetails.Controls.Add(this.txtSavePath);
            this.tpDetails.Controls.Add(this.lblSavePath);
            this.tpDetails.Controls.Add(this.label2);
            this.tpDetails.Controls.Add(this.nupRefresh);
            this.tpDetails.Controls.Add(this.label1);
            this.tpDetails.Controls.Add(this.lblSize);
            this.tpDetails.Controls.Add(this.lblQuality);
            this.tpDetails.Controls.Add(this.cmbSizes);
            this.tpDetails.Controls.Add(this.cmbQualities);
            this.tpDetails.Controls.Add(this.txtPassword);
            this.tpDetails.Controls.Add(this.lblPassword);
            this.tpDetails.Controls.Add(this.txtUserName);
            this.tpDetails.Controls.Add(this.lblUserName);
            this.tpDetails.Controls.Add(this.txtIPAddress);
            this.tpDetails.Controls.Add(this.lblIPAddress);
            this.tpDetails.Location = new System.Drawing.Point(4, 22);
            this.tpDetails.Name = "tpDetails";
            this.tpDetails.Size = new System.Drawing.Size(449, 152);
            this.tpDetails.TabIndex = 2;
            this.tpDetails.Text = "Details";
            this.tpDetails.UseVisualStyleBackColor = true;
            // 
            // txtSavePath
            // 
            this.txtSavePath.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtSavePath.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.txtSavePath.BackColor = System.Drawing.Color.LightPink;
            this.txtSavePath.DisplayMask = null;
            this.txtSavePath.ErrorIconOnLeft = false;
            this.txtSavePath.Location = new System.Drawing.Point(112, 111);
            this.txtSavePath.MaskColor = System.Drawing.Color.Yellow;
            this.txtSavePath.Masked = TelreTia.Common.UIControls.Mask.NoMask;
            this.txtSavePath.MaskedDecimalDigits = ((byte)(0));
            this.txtSavePath.Name = "txtSavePath";
            this.txtSavePath.Required = true;
            this.txtSavePath.Size = new System.Drawing.Size(314, 20);
            this.txtSavePath.TabIndex = 17;
            this.txtSavePath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSavePath_KeyDown);
            // 
            // lblSavePath
            // 
            this.lblSavePath.AutoSize = true;
            this.lblSavePath.Location = new System.Drawing.Point(15, 114);
            this.lblSavePath.Name = "lblSavePath";
            this.lblSavePath.Size = new System.Drawing.Size(56, 13);
            this.lblSavePath.TabIndex = 18;
            this.lblSavePath.Text = "Save path";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(183, 87);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "[ms]";
            // 
            // nupRefresh
            // 
            this.nupRefresh.Location = new System.Drawing.Point(112, 85);
            this.nupRefresh.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nupRefresh.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nupRefresh.Name = "nupRefresh";
            this.nupRefresh.Size = new System.Drawing.Size(65, 20);
            this.nupRefresh.TabIndex = 15;
            this.nupRefresh.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 87);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Refresh";
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point(247, 62);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(27, 13);
            this.lblSize.TabIndex = 13;
            this.lblSize.Text = "Size";
            // 
            // lblQuality
            // 
            this.lblQuality.AutoSize = true;
            this.lblQuality.Location = new System.Drawing.Point(247, 35);
            this.lblQuality.Name = "lblQuality";
            this.lblQuality.Size = new System.Drawing.Size(39, 13);
            this.lblQuality.TabIndex = 12;
            this.lblQuality.Text = "Quality";
            // 
            // cmbSizes
            // 
            this.cmbSizes.AutoComplete = true;
            this.cmbSizes.BackColor = System.Drawing.Color.LightPink;
            this.cmbSizes.DisplayMember = "ItemText";
            this.cmbSizes.FormattingEnabled = true;
            this.cmbSizes.GroupMember = "";
            this.cmbSizes.Location = new System.Drawing.Point(318, 59);
            this.cmbSizes.MaskColor = System.Drawing.Color.Yellow;
            this.cmbSizes.MaxDropDownItems = 20;
            this.cmbSizes.Name = "cmbSizes";
            this.cmbSizes.Required = true;
            this.cmbSizes.Size = new System.Drawing.Size(108, 21);
            this.cmbSizes.TabIndex = 4;
            this.cmbSizes.ValueMember = "ItemValue";
            // 
            // cmbQualities
            // 
            this.cmbQualities.AutoComplete = true;
            this.cmbQualities.BackColor = System.Drawing.Color.LightPink;
            this.cmbQualities.DisplayMember = "ItemText";
            this.cmbQualities.FormattingEnabled = true;
            this.cmbQualities.GroupMember = "";
            this.cmbQualities.Location = new System.Drawing.Point(318, 32);
            this.cmbQualities.MaskColor = System.Drawing.Color.Yellow;
            this.cmbQualities.MaxDropDownItems = 20;
            this.cmbQualities.Name = "cmbQualities";
            this.cmbQualities.Required = true;
            this.cmbQualities.Size = new System.Drawing.Size(108, 21);
            this.cmbQualities.TabIndex = 3;
            this.cmbQualities.ValueMember = "ItemValue";
            // 
            // txtPassword
            // 
            this.txtPassword.BackColor = System.Drawing.Color.LightPink;
            this.txtPassword.DisplayMask = null;
            this.txtPassword.ErrorIconOnLeft = false;
            this.txtPassword.Location = new System.Drawing.Point(112, 58);
            this.txtPassword.MaskColor = System.Drawing.Color.Yellow;
            this.txtPassword.Masked = TelreTia.Common.UIControls.Mask.NoMask;
            this.txtPassword.MaskedDecimalDigits = ((byte)(0));
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Required = true;
            this.txtPassword.Size = new System.Drawing.Size(108, 20);
            this.txtPassword.TabIndex = 2;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(15, 61);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 8;
            this.lblPassword.Text = "Password";
            // 
            // txtUserName
            // 
            this.txtUserName.BackColor = System.Drawing.Color.LightPink;
            this.txtUserName.DisplayMask = null;
            this.txtUserName.ErrorIconOnLeft = false;
            this.txtUserName.Location = new System.Drawing.Point(112, 32);
            this.txtUserName.MaskColor = System.Drawing.Color.Yellow;
            this.txtUserName.Masked = TelreTia.Common.UIControls.Mask.NoMask;
            this.txtUserName.MaskedDecimalDigits = ((byte)(0));
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Required = true;
            this.txtUserName.Size = new System.Drawing.Size(108, 20);
            this.txtUserName.TabIndex = 1;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(15, 35);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(58, 13);
            this.lblUserName.TabIndex = 6;
            this.lblUserName.Text = "User name";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.BackColor = System.Drawing.Color.LightPink;
            this.txtIPAddress.DisplayMask = null;
            this.txtIPAddress.ErrorIconOnLeft = false;
            this.txtIPAddress.Location = new System.Drawing.Point(112, 6);
            this.txtIPAddress.MaskColor = System.Drawing.Color.Yellow;
            this.txtIPAddress.Masked = TelreTia.Common.UIControls.Mask.NoMask;
            this.txtIPAddress.MaskedDecimalDigits = ((byte)(0));
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Required = true;
            this.txtIPAddress.Size = new System.Drawing.Size(314, 20);
            this.txtIPAddress.TabIndex = 0;
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.Location = new System.Drawing.Point(15, 9);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(57, 13);
            this.lblIPAddress.TabIndex = 4;
            this.lblIPAddress.Text = "IP address";
            // 
            // tpScales
            // 
            this.tpScales.Controls.Add(this.cmbScale4);
            this.tpScales.Controls.Add(this.chkUseCamera4);
            this.tpScales.Controls.Add(this.cmbScale3);
            this.tpScales.Controls.Add(this.chkUseCamera3);
            this.tpScales.Controls.Add(this.cmbScale2);
            this.tpScales.Controls.Add(this.chkUseCamera2);
            this.tpScales.Controls.Add(this.cmbScale1);
            this.tpScales.Controls.Add(this.chkUseCamera1);
            this.tpScales.Location = new System.Drawing.Point(4, 22);
            this.tpScales.Name = "tpScales";
            this.tpScales.Size = new System.Drawing.Size(449, 152);
            this.tpScales.TabIndex = 3;
            this.tpScales.Text = "Scales";
            this.tpScales.UseVisualStyleBackColor = true;
            // 
            // cmbScale4
            // 
            this.cmbScale4.AutoComplete = true;
            this.cmbScale4.BackColor = System.Drawing.SystemColors.Window;
            this.cmbScale4.DisplayMember = "ItemText";
            this.cmbScale4.FormattingEnabled = true;
            this.cmbScale4.GroupMember = "";
            this.cmbScale4.Location = new System.Drawing.Point(138, 87);
            this.cmbScale4.MaskColor = System.Drawing.Color.Yellow;
            this.cmbScale4.MaxDropDownItems = 20;
            this.cmbScale4.Name = "cmbScale4";
            this.cmbScale4.Required = false;
            this.cmbScale4.Size = new System.Drawing.Size(287, 21);
            this.cmbScale4.TabIndex = 3;
            this.cmbScale4.ValueMember = "ItemValue";
            // 
            // chkUseCamera4
            // 
            this.chkUseCamera4.AutoSize = true;
            this.chkUseCamera4.Location = new System.Drawing.Point(25, 89);
            this.chkUseCamera4.Name = "chkUseCamera4";
            this.chkUseCamera4.Size = new System.Drawing.Size(92, 17);
            this.chkUseCamera4.TabIndex = 14;
            this.chkUseCamera4.Text = "Use camera 4";
            this.chkUseCamera4.UseVisualStyleBackColor = true;
            this.chkUseCamera4.CheckedChanged += new System.EventHandler(this.UseCameraChanged);
            // 
            // cmbScale3
            // 
            this.cmbScale3.AutoComplete = true;
            this.cmbScale3.BackColor = System.Drawing.SystemColors.Window;
            this.cmbScale3.DisplayMember = "ItemText";
            this.cmbScale3.FormattingEnabled = true;
            this.cmbScale3.GroupMember = "";
            this.cmbScale3.Location = new System.Drawing.Point(138, 60);
            this.cmbScale3.MaskColor = System.Drawing.Color.Yellow;
            this.cmbScale3.MaxDropDownItems = 20;
            this.cmbScale3.Name = "cmbScale3";
            this.cmbScale3.Required = false;
            this.cmbScale3.Size = new System.Drawing.Size(287, 21);
            this.cmbScale3.TabIndex = 2;
            this.cmbScale3.ValueMember = "ItemValue";
            // 
            // chkUseCamera3
            // 
            this.chkUseCamera3.AutoSize = true;
            this.chkUseCamera3.Location = new System.Drawing.Point(25, 62);
            this.chkUseCamera3.Name = "chkUseCamera3";
            this.chkUseCamera3.Size = new System.Drawing.Size(92, 17);
            this.chkUseCamera3.TabIndex = 12;
            this.chkUseCamera3.Text = "Use camera 3";
            this.chkUseCamera3.UseVisualStyleBackColor = true;
            this.chkUseCamera3.CheckedChanged += new System.EventHandler(this.UseCameraChanged);
            // 
            // cmbScale2
            // 
            this.cmbScale2.AutoComplete = true;
            this.cmbScale2.BackColor = System.Drawing.SystemColors.Window;
            this.cmbScale2.DisplayMember = "ItemText";
            this.cmbScale2.FormattingEnabled = true;
            this.cmbScale2.GroupMember = "";
            this.cmbScale2.Location = new System.Drawing.Point(138, 33);
            this.cmbScale2.MaskColor = System.Drawing.Color.Yellow;
            this.cmbScale2.MaxDropDownItems = 20;
            this.cmbScale2.Name = "cmbScale2";
            this.cmbScale2.Required = false;
            this.cmbScale2.Size = new System.Drawing.Size(287, 21);
            this.cmbScale2.TabIndex = 1;
            this.cmbScale2.ValueMember = "ItemValue";
            // 
            // chkUseCamera2
            // 
            this.chkUseCamera2.AutoSize = true;
            this.chkUseCamera2.Location = new System.Drawing.Point(25, 35);
            this.chkUseCamera2.Name = "chkUseCamera2";
            this.chkUseCamera2.Size = new System.Drawing.Size(92, 17);
            this.chkUseCamera2.TabIndex = 10;
            this.chkUseCamera2.Text = "Use camera 2";
            this.chkUseCamera2.UseVisualStyleBackColor = true;
            this.chkUseCamera2.CheckedChanged += new System.EventHandler(this.UseCameraChanged);
            // 
            // cmbScale1
            // 
            this.cmbScale1.AutoComplete = true;
            this.cmbScale1.BackColor = System.Drawing.SystemColors.Window;
            this.cmbScale1.DisplayMember = "ItemText";
            this.cmbScale1.FormattingEnabled = true;
            this.cmbScale1.GroupMember = "";
            this.cmbScale1.Location = new System.Drawing.Point(138, 6);
            this.cmbScale1.MaskColor = System.Drawing.Color.Yellow;
            this.cmbScale1.MaxDropDownItems = 20;
            this.cmbScale1.Name = "cmbScale1";
            this.cmbScale1.Required = false;
            this.cmbScale1.Size = new System.Drawing.Size(287, 21);
            this.cmbScale1.TabIndex = 0;
            this.cmbScale1.ValueMember = "ItemValue";
            // 
            // chkUseCamera1
            // 
            this.chkUseCamera1.AutoSize = true;
            this.chkUseCamera1.Location = new System.Drawing.Point(25, 8);
            this.chkUseCamera1.Name = "chkUseCamera1";
            this.chkUseCamera1.Size = new System.Drawing.Size(92, 17);
            this.chkUseCamera1.TabIndex = 0;
            this.chkUseCamera1.Text = "Use camera 1";
            this.chkUseCamera1.UseVisualStyleBackColor = true;
            this.chkUseCamera1.CheckedChanged += new System.EventHandler(this.UseCameraChanged);
            // 
            // tpTest
            // 
            this.tpTest.Controls.Add(this.lblDone);
            this.tpTest.Controls.Add(this.nupCameraNoTest);
            this.tpTest.Controls.Add(this.label6);
            this.tpTest.Controls.Add(this.nupCompressionTest);
            this.tpTest.Controls.Add(this.label5);
            this.tpTest.Controls.Add(this.btnCapture);
            this.tpTest.Controls.Add(this.txtPathTest);
            this.tpTest.Controls.Add(this.label4);
            this.tpTest.Controls.Add(this.cboFormat);
            this.tpTest.Controls.Add(this.label3);
            this.tpTest.Location = new System.Drawing.Point(4, 22);
            this.tpTest.Name = "tpTest";
            this.tpTest.Padding = new System.Windows.Forms.Padding(3);
            this.tpTest.Size = new System.Drawing.Size(449, 152);
            this.tpTest.TabIndex = 4;
            this.tpTest.Text = "Test";
            this.tpTest.UseVisualStyleBackColor = true;
            // 
            // lblDone
            // 
            this.lblDone.AutoSize = true;
            this.lblDone.Location = new System.Drawing.Point(373, 118);
            this.lblDone.Name = "lblDone";
            this.lblDone.Size = new System.Drawing.Size(42, 13);
            this.lblDone.TabIndex = 9;
            this.lblDone.Text = "Done...";
            this.lblDone.Visible = false;
            // 
            // nupCameraNoTest
            // 
            this.nupCameraNoTest.Location = new System.Drawing.Point(102, 68);
            this.nupCameraNoTest.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nupCameraNoTest.Name = "nupCameraNoTest";
            this.nupCameraNoTest.Size = new System.Drawing.Size(56, 20);
            this.nupCameraNoTest.TabIndex = 8;
            this.nupCameraNoTest.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 71);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(43, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "Camera";
            // 
            // nupCompressionTest
            // 
            this.nupCompressionTest.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nupCompressionTest.Location = new System.Drawing.Point(102, 42);
            this.nupCompressionTest.Name = "nupCompressionTest";
            this.nupCompressionTest.Size = new System.Drawing.Size(56, 20);
            this.nupCompressionTest.TabIndex = 6;
            this.nupCompressionTest.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Compression";
            // 
            // btnCapture
            // 
            this.btnCapture.Location = new System.Drawing.Point(355, 92);
            this.btnCapture.Name = "btnCapture";
            this.btnCapture.Size = new System.Drawing.Size(75, 23);
            this.btnCapture.TabIndex = 4;
            this.btnCapture.Text = "Capture";
            this.btnCapture.UseVisualStyleBackColor = true;
            this.btnCapture.Click += new System.EventHandler(this.btnCapture_Click);
            // 
            // txtPathTest
            // 
            this.txtPathTest.Location = new System.Drawing.Point(102, 94);
            this.txtPathTest.Name = "txtPathTest";
            this.txtPathTest.Size = new System.Drawing.Size(247, 20);
            this.txtPathTest.TabIndex = 3;
            this.txtPathTest.Text = "C:\\";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Save to";
            // 
            // cboFormat
            // 
            this.cboFormat.FormattingEnabled = true;
            this.cboFormat.Items.AddRange(new object[] {
            "Jpeg",
            "Bmp"});
            this.cboFormat.Location = new System.Drawing.Point(102, 15);
            this.cboFormat.Name = "cboFormat";
            this.cboFormat.Size = new System.Drawing.Size(121, 21);
            this.cboFormat.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Format";
            // 
            // lblCamera1
            // 
            this.lblCamera1.AutoSize = true;
            this.lblCamera1.BackColor = System.Drawing.Color.Black;
            this.lblCamera1.ForeColor = System.Drawing.Color.Cyan;
            this.lblCamera1.Location = new System.Drawing.Point(103, 50);
            this.lblCamera1.Name = "lblCamera1";
            this.lblCamera1.Size = new System.Drawing.Size(13, 13);
            this.lblCamera1.TabIndex = 35;
            this.lblCamera1.Text = "1";
            this.lblCamera1.Visible = false;
            // 
            // lblCamera2
            // 
            this.lblCamera2.AutoSize = true;
            this.lblCamera2.BackColor = System.Drawing.Color.Black;
            this.lblCamera2.ForeColor = System.Drawing.Color.Cyan;
            this.lblCamera2.Location = new System.Drawing.Point(209, 50);
            this.lblCamera2.Name = "lblCamera2";
            this.lblCamera2.Size = new System.Drawing.Size(13, 13);
            this.lblCamera2.TabIndex = 34;
            this.lblCamera2.Text = "2";
            this.lblCamera2.Visible = false;
            // 
            // lblCamera3
            // 
            this.lblCamera3.AutoSize = true;
            this.lblCamera3.BackColor = System.Drawing.Color.Black;
            this.lblCamera3.ForeColor = System.Drawing.Color.Cyan;
            this.lblCamera3.Location = new System.Drawing.Point(315, 51);
            this.lblCamera3.Name = "lblCamera3";
            this.lblCamera3.Size = new System.Drawing.Size(13, 13);
            this.lblCamera3.TabIndex = 33;
            this.lblCamera3.Text = "3";
            this.lblCamera3.Visible = false;
            // 
            // lblCamera4
            // 
            this.lblCamera4.AutoSize = true;
            this.lblCamera4.BackColor = System.Drawing.Color.Black;
            this.lblCamera4.ForeColor = System.Drawing.Color.Cyan;
            this.lblCamera4.Location = new System.Drawing.Point(421, 50);
            this.lblCamera4.Name = "lblCamera4";
            this.lblCamera4.Size = new System.Drawing.Size(13, 13);
            this.lblCamera4.TabIndex = 32;
            this.lblCamera4.Text = "4";
            this.lblCamera4.Visible = false;
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.sStatus);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblCamera4);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblCamera3);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblCamera2);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblCamera1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.picCamera4);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.picCamera3);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.picCamera2);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.picCamera1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tabDetails);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblCameraDisplay1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(457, 234);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(457, 287);
            this.toolStripContainer1.TabIndex = 9;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tsMenu);
            // 
            // sStatus
            // 
            this.sStatus.Dock = System.Windows.Forms.DockStyle.None;
            this.sStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sslCommunicationType,
            this.sslDeviceStatus});
            this.sStatus.Location = new System.Drawing.Point(0, 0);
            this.sStatus.Name = "sStatus";
            this.sStatus.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.sStatus.Size = new System.Drawing.Size(457, 22);
            this.sStatus.TabIndex = 0;
            // 
            // sslCommunicationType
            // 
            this.sslCommunicationType.Name = "sslCommunicationType";
            this.sslCommunicationType.Size = new System.Drawing.Size(131, 17);
            this.sslCommunicationType.Text = "Communication type: -";
            // 
            // sslDeviceStatus
            // 
            this.sslDeviceStatus.Name = "sslDeviceStatus";
            this.sslDeviceStatus.Size = new System.Drawing.Size(87, 17);
            this.sslDeviceStatus.Text = "Device status: -";
            // 
            // picCamera4
            // 
            this.picCamera4.BackColor = System.Drawing.Color.Black;
            this.picCamera4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picCamera4.Location = new System.Drawing.Point(338, 0);
            this.picCamera4.Name = "picCamera4";
            this.picCamera4.Size = new System.Drawing.Size(96, 64);
            this.picCamera4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picCamera4.TabIndex = 13;
            this.picCamera4.TabStop = false;
            this.picCamera4.Visible = false;
            this.picCamera4.DoubleClick += new System.EventHandler(this.picCamera4_DoubleClick);
            // 
            // picCamera3
            // 
            this.picCamera3.BackColor = System.Drawing.Color.Black;
            this.picCamera3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picCamera3.Location = new System.Drawing.Point(232, 0);
            this.picCamera3.Name = "picCamera3";
            this.picCamera3.Size = new System.Drawing.Size(96, 64);
            this.picCamera3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picCamera3.TabIndex = 12;
            this.picCamera3.TabStop = false;
            this.picCamera3.Visible = false;
            this.picCamera3.DoubleClick += new System.EventHandler(this.picCamera3_DoubleClick);
            // 
            // picCamera2
            // 
            this.picCamera2.BackColor = System.Drawing.Color.Black;
            this.picCamera2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picCamera2.Location = new System.Drawing.Point(126, 0);
            this.picCamera2.Name = "picCamera2";
            this.picCamera2.Size = new System.Drawing.Size(96, 64);
            this.picCamera2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picCamera2.TabIndex = 11;
            this.picCamera2.TabStop = false;
            this.picCamera2.Visible = false;
            this.picCamera2.DoubleClick += new System.EventHandler(this.picCamera2_DoubleClick);
            // 
            // picCamera1
            // 
            this.picCamera1.BackColor = System.Drawing.Color.Black;
            this.picCamera1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picCamera1.Location = new System.Drawing.Point(20, 0);
            this.picCamera1.Name = "picCamera1";
            this.picCamera1.Size = new System.Drawing.Size(96, 64);
            this.picCamera1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picCamera1.TabIndex = 10;
            this.picCamera1.TabStop = false;
            this.picCamera1.Visible = false;
            this.picCamera1.DoubleClick += new System.EventHandler(this.picCamera1_DoubleClick);
            // 
            // lblCameraDisplay1
            // 
            this.lblCameraDisplay1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCameraDisplay1.BackColor = System.Drawing.Color.Black;
            this.lblCameraDisplay1.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCameraDisplay1.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lblCameraDisplay1.Location = new System.Drawing.Point(-101, 0);
            this.lblCameraDisplay1.Name = "lblCameraDisplay1";
            this.lblCameraDisplay1.Size = new System.Drawing.Size(558, 64);
            this.lblCameraDisplay1.TabIndex = 0;
            this.lblCameraDisplay1.Text = "Disconnected";
            this.lblCameraDisplay1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Tara.ico");
            // 
            // CameraForm
            // 
            this.AllowedStates = TelreTia.Common.UIControls.ContentStates.ContentWindow;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 287);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "CameraForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TabText = "Camera";
            this.Text = "Camera";
            this.Load += new System.EventHandler(this.CameraForm_Load);
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            this.tabDetails.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpDetails.ResumeLayout(false);
            this.tpDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupRefresh)).EndInit();
            this.tpScales.ResumeLayout(false);
            this.tpScales.PerformLayout();
            this.tpTest.ResumeLayout(false);
            this.tpTest.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupCameraNoTest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupCompressionTest)).EndInit();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.sStatus.ResumeLayout(false);
            this.sStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCamera4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCamera3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCamera2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCamera1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ToolStripButton tsbReset;
        private System.Windows.Forms.ToolStrip tsMenu;
        private System.Windows.Forms.ToolStripButton tsbStartStop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbDetails;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TabControl tabDetails;
        private System.Windows.Forms.TabPage tpGeneral;
        private TelreTia.Common.UIControls.InputTextBox txtCameraDescription;
        private TelreTia.Common.UIControls.InputTextBox txtCameraName;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.StatusStrip sStatus;
        private System.Windows.Forms.ToolStripStatusLabel sslCommunicationType;
        private System.Windows.Forms.ToolStripStatusLabel sslDeviceStatus;
        private System.Windows.Forms.Label lblCameraDisplay1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lblCamera1;
        private System.Windows.Forms.Label lblCamera2;
        private System.Windows.Forms.Label lblCamera3;
        private System.Windows.Forms.Label lblCamera4;
        private System.Windows.Forms.TabPage tpDetails;
        private System.Windows.Forms.TabPage tpScales;
		private TelreTia.Common.UIControls.InputTextBox txtPassword;
		private System.Windows.Forms.Label lblPassword;
		private TelreTia.Common.UIControls.InputTextBox txtUserName;
		private System.Windows.Forms.Label lblUserName;
		private TelreTia.Common.UIControls.InputTextBox txtIPAddress;
		private System.Windows.Forms.Label lblIPAddress;
		private System.Windows.Forms.CheckBox chkUseCamera1;
		private TelreTia.Common.UIControls.ACComboBox cmbScale4;
		private System.Windows.Forms.CheckBox chkUseCamera4;
		private TelreTia.Common.UIControls.ACComboBox cmbScale3;
		private System.Windows.Forms.CheckBox chkUseCamera3;
		private TelreTia.Common.UIControls.ACComboBox cmbScale2;
		private System.Windows.Forms.CheckBox chkUseCamera2;
		private TelreTia.Common.UIControls.ACComboBox cmbScale1;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblQuality;
        private TelreTia.Common.UIControls.ACComboBox cmbSizes;
        private TelreTia.Common.UIControls.ACComboBox cmbQualities;
        private System.Windows.Forms.PictureBox picCamera1;
        private System.Windows.Forms.PictureBox picCamera4;
        private System.Windows.Forms.PictureBox picCamera3;
        private System.Windows.Forms.PictureBox picCamera2;
        private System.Windows.Forms.CheckBox chkAutoStart;
        private System.Windows.Forms.CheckBox chkShowDevice;
        private TelreTia.Common.UIControls.ACComboBox cmbClasses;
        private System.Windows.Forms.Label lblClass;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nupRefresh;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tpTest;
        private System.Windows.Forms.NumericUpDown nupCompressionTest;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnCapture;
        private System.Windows.Forms.TextBox txtPathTest;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboFormat;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nupCameraNoTest;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblDone;
        private TelreTia.Common.UIControls.InputTextBox txtSavePath;
        private System.Windows.Forms.Label lblSavePath;
		
}
}
