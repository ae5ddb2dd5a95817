namespace TelreTia.Devices
{
    partial class RadiationMonitorForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RadiationMonitorForm));
            this.serialCommunicationControl = new TelreTia.Devices.Common.SerialCommunicationControl();
            this.cmbReadModes = new TelreTia.Common.UIControls.ACComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tcpipCommunicationControl = new TelreTia.Devices.Common.TCPIPCommunicationControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblRadiationMonitor = new System.Windows.Forms.Label();
            this.tpRead = new System.Windows.Forms.TabPage();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
            this.tsbDetails = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsMenu = new System.Windows.Forms.ToolStrip();
            this.tsbReset = new System.Windows.Forms.ToolStripButton();
            this.tsbStartStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.chkAutoStart = new System.Windows.Forms.CheckBox();
            this.chkShowDevice = new System.Windows.Forms.CheckBox();
            this.txtRadiationMonitorDescription = new TelreTia.Common.UIControls.InputTextBox();
            this.txtRadiationMonitorName = new TelreTia.Common.UIControls.InputTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabDetails = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.sStatus = new System.Windows.Forms.StatusStrip();
            this.sslCommunicationType = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslDeviceStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.tpDetails = new System.Windows.Forms.TabPage();
            this.cmbOutput2Failure = new TelreTia.Common.UIControls.ACComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cmbOutput2Success = new TelreTia.Common.UIControls.ACComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cmbOutput1Failure = new TelreTia.Common.UIControls.ACComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbOutput1Success = new TelreTia.Common.UIControls.ACComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.nupOutput1SuccessTime = new System.Windows.Forms.NumericUpDown();
            this.lblWaitTime = new System.Windows.Forms.Label();
            this.cmbDigitalIO = new TelreTia.Common.UIControls.ACComboBox();
            this.lblDigitalIO = new System.Windows.Forms.Label();
            this.nupOutput2FailureTime = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.nupOutput1FailureTime = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.nupOutput2SuccessTime = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.tpLog = new System.Windows.Forms.TabPage();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.tpRead.SuspendLayout();
            this.tsMenu.SuspendLayout();
            this.tabDetails.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.sStatus.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.tpDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupOutput2FailureTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupOutput1FailureTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupOutput2SuccessTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupOutput1SuccessTime)).BeginInit();
            this.tpLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialCommunicationControl
            // 
            this.serialCommunicationControl.BaudRates = TelreTia.Devices.Common.BaudRates.Br9600;
            this.serialCommunicationControl.DataBits = TelreTia.Devices.Common.DataBits.Db8;
            this.serialCommunicationControl.DTREnabled = false;
            this.serialCommunicationControl.Handshake = System.IO.Ports.Handshake.None;
            this.serialCommunicationControl.Location = new System.Drawing.Point(9, 33);
            this.serialCommunicationControl.Name = "serialCommunicationControl";
            this.serialCommunicationControl.Parity = System.IO.Ports.Parity.None;
            this.serialCommunicationControl.PortName = "COM3";
            this.serialCommunicationControl.ReadTimeout = 0;
            this.serialCommunicationControl.RTSEnabled = false;
            this.serialCommunicationControl.Size = new System.Drawing.Size(432, 155);
            this.serialCommunicationControl.StopBits = System.IO.Ports.StopBits.One;
            this.serialCommunicationControl.TabIndex = 1;
            this.serialCommunicationControl.WriteTimeout = 0;
            // 
            // cmbReadModes
            // 
            this.cmbReadModes.AutoComplete = true;
            this.cmbReadModes.BackColor = System.Drawing.Color.LightPink;
            this.cmbReadModes.DisplayMember = "ItemText";
            this.cmbReadModes.FormattingEnabled = true;
            this.cmbReadModes.GroupMember = "";
            this.cmbReadModes.Location = new System.Drawing.Point(117, 6);
            this.cmbReadModes.MaskColor = System.Drawing.Color.Yellow;
            this.cmbReadModes.MaxDropDownItems = 20;
            this.cmbReadModes.Name = "cmbReadModes";
            this.cmbReadModes.Required = true;
            this.cmbReadModes.Size = new System.Drawing.Size(308, 21);
            this.cmbReadModes.TabIndex = 0;
            this.cmbReadModes.ValueMember = "ItemValue";
            this.cmbReadModes.SelectedValueChanged += new System.EventHandler(this.cmbReadModes_SelectedValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Comm. type";
            // 
            // tcpipCommunicationControl
            // 
            this.tcpipCommunicationControl.IPAddress = "";
            this.tcpipCommunicationControl.Location = new System.Drawing.Point(9, 33);
            this.tcpipCommunicationControl.Name = "tcpipCommunicationControl";
            this.tcpipCommunicationControl.Size = new System.Drawing.Size(432, 81);
            this.tcpipCommunicationControl.TabIndex = 8;
            this.tcpipCommunicationControl.TCPPort = 0;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Tara.ico");
            // 
            // lblRadiationMonitor
            // 
            this.lblRadiationMonitor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRadiationMonitor.BackColor = System.Drawing.Color.Black;
            this.lblRadiationMonitor.Font = new System.Drawing.Font("Ozone", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRadiationMonitor.ForeColor = System.Drawing.Color.Red;
            this.lblRadiationMonitor.Location = new System.Drawing.Point(0, 0);
            this.lblRadiationMonitor.Name = "lblRadiationMonitor";
            this.lblRadiationMonitor.Size = new System.Drawing.Size(457, 64);
            this.lblRadiationMonitor.TabIndex = 0;
            this.lblRadiationMonitor.Text = "Disconnected";
            this.lblRadiationMonitor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tpRead
            // 
            this.tpRead.Controls.Add(this.serialCommunicationControl);
            this.tpRead.Controls.Add(this.cmbReadModes);
            this.tpRead.Controls.Add(this.label4);
            this.tpRead.Controls.Add(this.tcpipCommunicationControl);
            this.tpRead.Location = new System.Drawing.Point(4, 22);
            this.tpRead.Name = "tpRead";
            this.tpRead.Padding = new System.Windows.Forms.Padding(3);
            this.tpRead.Size = new System.Drawing.Size(449, 197);
            this.tpRead.TabIndex = 1;
            this.tpRead.Text = "Hardware setup";
            this.tpRead.UseVisualStyleBackColor = true;
            // 
            // tsbClose
            // 
            this.tsbClose.Image = ((System.Drawing.Image)(resources.GetObject("tsbClose.Image")));
            this.tsbClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Size = new System.Drawing.Size(64, 28);
            this.tsbClose.Text = "Close";
            this.tsbClose.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // tsbDetails
            // 
            this.tsbDetails.CheckOnClick = true;
            this.tsbDetails.Image = ((System.Drawing.Image)(resources.GetObject("tsbDetails.Image")));
            this.tsbDetails.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDetails.Name = "tsbDetails";
            this.tsbDetails.Size = new System.Drawing.Size(70, 28);
            this.tsbDetails.Text = "Details";
            this.tsbDetails.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.tsbDetails.Click += new System.EventHandler(this.tsbDetails_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(59, 28);
            this.tsbSave.Text = "Save";
            this.tsbSave.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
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
            this.tsMenu.TabIndex = 0;
            // 
            // tsbReset
            // 
            this.tsbReset.Enabled = false;
            this.tsbReset.Image = ((System.Drawing.Image)(resources.GetObject("tsbReset.Image")));
            this.tsbReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReset.Name = "tsbReset";
            this.tsbReset.Size = new System.Drawing.Size(63, 28);
            this.tsbReset.Text = "Reset";
            this.tsbReset.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.tsbReset.Click += new System.EventHandler(this.tsbReset_Click);
            // 
            // tsbStartStop
            // 
            this.tsbStartStop.CheckOnClick = true;
            this.tsbStartStop.Image = ((System.Drawing.Image)(resources.GetObject("tsbStartStop.Image")));
            this.tsbStartStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStartStop.Name = "tsbStartStop";
            this.tsbStartStop.Size = new System.Drawing.Size(59, 28);
            this.tsbStartStop.Text = "Start";
            this.tsbStartStop.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.tsbStartStop.Click += new System.EventHandler(this.tsbStartStop_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
            // 
            // chkAutoStart
            // 
            this.chkAutoStart.AutoSize = true;
            this.chkAutoStart.Checked = true;
            this.chkAutoStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoStart.Location = new System.Drawing.Point(244, 171);
            this.chkAutoStart.Name = "chkAutoStart";
            this.chkAutoStart.Size = new System.Drawing.Size(103, 17);
            this.chkAutoStart.TabIndex = 11;
            this.chkAutoStart.Text = "Autostart device";
            this.chkAutoStart.UseVisualStyleBackColor = true;
            // 
            // chkShowDevice
            // 
            this.chkShowDevice.AutoSize = true;
            this.chkShowDevice.Checked = true;
            this.chkShowDevice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowDevice.Location = new System.Drawing.Point(114, 171);
            this.chkShowDevice.Name = "chkShowDevice";
            this.chkShowDevice.Size = new System.Drawing.Size(88, 17);
            this.chkShowDevice.TabIndex = 10;
            this.chkShowDevice.Text = "Show device";
            this.chkShowDevice.UseVisualStyleBackColor = true;
            // 
            // txtRadiationMonitorDescription
            // 
            this.txtRadiationMonitorDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtRadiationMonitorDescription.DisplayMask = null;
            this.txtRadiationMonitorDescription.ErrorIconOnLeft = false;
            this.txtRadiationMonitorDescription.Location = new System.Drawing.Point(114, 41);
            this.txtRadiationMonitorDescription.MaskColor = System.Drawing.Color.Yellow;
            this.txtRadiationMonitorDescription.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRadiationMonitorDescription.MaskedDecimalDigits = ((byte)(0));
            this.txtRadiationMonitorDescription.Multiline = true;
            this.txtRadiationMonitorDescription.Name = "txtRadiationMonitorDescription";
            this.txtRadiationMonitorDescription.Required = false;
            this.txtRadiationMonitorDescription.Size = new System.Drawing.Size(313, 124);
            this.txtRadiationMonitorDescription.TabIndex = 2;
            // 
            // txtRadiationMonitorName
            // 
            this.txtRadiationMonitorName.BackColor = System.Drawing.Color.LightPink;
            this.txtRadiationMonitorName.DisplayMask = null;
            this.txtRadiationMonitorName.ErrorIconOnLeft = false;
            this.txtRadiationMonitorName.Location = new System.Drawing.Point(114, 15);
            this.txtRadiationMonitorName.MaskColor = System.Drawing.Color.Yellow;
            this.txtRadiationMonitorName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtRadiationMonitorName.MaskedDecimalDigits = ((byte)(0));
            this.txtRadiationMonitorName.Name = "txtRadiationMonitorName";
            this.txtRadiationMonitorName.Required = true;
            this.txtRadiationMonitorName.Size = new System.Drawing.Size(313, 20);
            this.txtRadiationMonitorName.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Description";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Name";
            // 
            // tabDetails
            // 
            this.tabDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabDetails.Controls.Add(this.tpGeneral);
            this.tabDetails.Controls.Add(this.tpRead);
            this.tabDetails.Controls.Add(this.tpDetails);
            this.tabDetails.Controls.Add(this.tpLog);
            this.tabDetails.Location = new System.Drawing.Point(0, 67);
            this.tabDetails.Name = "tabDetails";
            this.tabDetails.SelectedIndex = 0;
            this.tabDetails.Size = new System.Drawing.Size(457, 223);
            this.tabDetails.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.chkAutoStart);
            this.tpGeneral.Controls.Add(this.chkShowDevice);
            this.tpGeneral.Controls.Add(this.txtRadiationMonitorDescription);
            this.tpGeneral.Controls.Add(this.txtRadiationMonitorName);
            this.tpGeneral.Controls.Add(this.label3);
            this.tpGeneral.Controls.Add(this.label2);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(449, 197);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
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
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.sStatus);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tabDetails);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblRadiationMonitor);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(457, 280);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(457, 333);
            this.toolStripContainer1.TabIndex = 10;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tsMenu);
            this.toolStripContainer1.TopToolStripPanel.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            // 
            // tpDetails
            // 
            this.tpDetails.Controls.Add(this.nupOutput2FailureTime);
            this.tpDetails.Controls.Add(this.label6);
            this.tpDetails.Controls.Add(this.nupOutput1FailureTime);
            this.tpDetails.Controls.Add(this.label5);
            this.tpDetails.Controls.Add(this.nupOutput2SuccessTime);
            this.tpDetails.Controls.Add(this.label1);
            this.tpDetails.Controls.Add(this.cmbOutput2Failure);
            this.tpDetails.Controls.Add(this.label21);
            this.tpDetails.Controls.Add(this.cmbOutput2Success);
            this.tpDetails.Controls.Add(this.label20);
            this.tpDetails.Controls.Add(this.cmbOutput1Failure);
            this.tpDetails.Controls.Add(this.label19);
            this.tpDetails.Controls.Add(this.cmbOutput1Success);
            this.tpDetails.Controls.Add(this.label18);
            this.tpDetails.Controls.Add(this.nupOutput1SuccessTime);
            this.tpDetails.Controls.Add(this.lblWaitTime);
            this.tpDetails.Controls.Add(this.cmbDigitalIO);
            this.tpDetails.Controls.Add(this.lblDigitalIO);
            this.tpDetails.Location = new System.Drawing.Point(4, 22);
            this.tpDetails.Name = "tpDetails";
            this.tpDetails.Size = new System.Drawing.Size(449, 197);
            this.tpDetails.TabIndex = 5;
            this.tpDetails.Text = "Details";
            this.tpDetails.UseVisualStyleBackColor = true;
            // 
            // cmbOutput2Failure
            // 
            this.cmbOutput2Failure.AutoComplete = true;
            this.cmbOutput2Failure.BackColor = System.Drawing.SystemColors.Window;
            this.cmbOutput2Failure.DisplayMember = "ItemText";
            this.cmbOutput2Failure.FormattingEnabled = true;
            this.cmbOutput2Failure.GroupMember = "";
            this.cmbOutput2Failure.Location = new System.Drawing.Point(115, 122);
            this.cmbOutput2Failure.MaskColor = System.Drawing.Color.Yellow;
            this.cmbOutput2Failure.MaxDropDownItems = 20;
            this.cmbOutput2Failure.Name = "cmbOutput2Failure";
            this.cmbOutput2Failure.Required = false;
            this.cmbOutput2Failure.Size = new System.Drawing.Size(95, 21);
            this.cmbOutput2Failure.TabIndex = 7;
            this.cmbOutput2Failure.ValueMember = "ItemValue";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(16, 125);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(79, 13);
            this.label21.TabIndex = 42;
            this.label21.Text = "Output 2 failure";
            // 
            // cmbOutput2Success
            // 
            this.cmbOutput2Success.AutoComplete = true;
            this.cmbOutput2Success.BackColor = System.Drawing.SystemColors.Window;
            this.cmbOutput2Success.DisplayMember = "ItemText";
            this.cmbOutput2Success.FormattingEnabled = true;
            this.cmbOutput2Success.GroupMember = "";
            this.cmbOutput2Success.Location = new System.Drawing.Point(115, 68);
            this.cmbOutput2Success.MaskColor = System.Drawing.Color.Yellow;
            this.cmbOutput2Success.MaxDropDownItems = 20;
            this.cmbOutput2Success.Name = "cmbOutput2Success";
            this.cmbOutput2Success.Required = false;
            this.cmbOutput2Success.Size = new System.Drawing.Size(95, 21);
            this.cmbOutput2Success.TabIndex = 3;
            this.cmbOutput2Success.ValueMember = "ItemValue";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(16, 71);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(90, 13);
            this.label20.TabIndex = 41;
            this.label20.Text = "Output 2 success";
            // 
            // cmbOutput1Failure
            // 
            this.cmbOutput1Failure.AutoComplete = true;
            this.cmbOutput1Failure.BackColor = System.Drawing.SystemColors.Window;
            this.cmbOutput1Failure.DisplayMember = "ItemText";
            this.cmbOutput1Failure.FormattingEnabled = true;
            this.cmbOutput1Failure.GroupMember = "";
            this.cmbOutput1Failure.Location = new System.Drawing.Point(115, 95);
            this.cmbOutput1Failure.MaskColor = System.Drawing.Color.Yellow;
            this.cmbOutput1Failure.MaxDropDownItems = 20;
            this.cmbOutput1Failure.Name = "cmbOutput1Failure";
            this.cmbOutput1Failure.Required = false;
            this.cmbOutput1Failure.Size = new System.Drawing.Size(95, 21);
            this.cmbOutput1Failure.TabIndex = 5;
            this.cmbOutput1Failure.ValueMember = "ItemValue";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(16, 98);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(79, 13);
            this.label19.TabIndex = 40;
            this.label19.Text = "Output 1 failure";
            // 
            // cmbOutput1Success
            // 
            this.cmbOutput1Success.AutoComplete = true;
            this.cmbOutput1Success.BackColor = System.Drawing.SystemColors.Window;
            this.cmbOutput1Success.DisplayMember = "ItemText";
            this.cmbOutput1Success.FormattingEnabled = true;
            this.cmbOutput1Success.GroupMember = "";
            this.cmbOutput1Success.Location = new System.Drawing.Point(115, 41);
            this.cmbOutput1Success.MaskColor = System.Drawing.Color.Yellow;
            this.cmbOutput1Success.MaxDropDownItems = 20;
            this.cmbOutput1Success.Name = "cmbOutput1Success";
            this.cmbOutput1Success.Required = false;
            this.cmbOutput1Success.Size = new System.Drawing.Size(95, 21);
            this.cmbOutput1Success.TabIndex = 1;
            this.cmbOutput1Success.ValueMember = "ItemValue";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(16, 44);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(90, 13);
            this.label18.TabIndex = 39;
            this.label18.Text = "Output 1 success";
            // 
            // nupOutput1SuccessTime
            // 
            this.nupOutput1SuccessTime.Location = new System.Drawing.Point(369, 42);
            this.nupOutput1SuccessTime.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nupOutput1SuccessTime.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nupOutput1SuccessTime.Name = "nupOutput1SuccessTime";
            this.nupOutput1SuccessTime.Size = new System.Drawing.Size(59, 20);
            this.nupOutput1SuccessTime.TabIndex = 2;
            this.nupOutput1SuccessTime.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // lblWaitTime
            // 
            this.lblWaitTime.AutoSize = true;
            this.lblWaitTime.Location = new System.Drawing.Point(250, 44);
            this.lblWaitTime.Name = "lblWaitTime";
            this.lblWaitTime.Size = new System.Drawing.Size(83, 13);
            this.lblWaitTime.TabIndex = 38;
            this.lblWaitTime.Text = "Output time [ms]";
            // 
            // cmbDigitalIO
            // 
            this.cmbDigitalIO.AutoComplete = true;
            this.cmbDigitalIO.BackColor = System.Drawing.Color.LightPink;
            this.cmbDigitalIO.DisplayMember = "ItemText";
            this.cmbDigitalIO.FormattingEnabled = true;
            this.cmbDigitalIO.GroupMember = "";
            this.cmbDigitalIO.Location = new System.Drawing.Point(115, 14);
            this.cmbDigitalIO.MaskColor = System.Drawing.Color.Yellow;
            this.cmbDigitalIO.MaxDropDownItems = 20;
            this.cmbDigitalIO.Name = "cmbDigitalIO";
            this.cmbDigitalIO.Required = true;
            this.cmbDigitalIO.Size = new System.Drawing.Size(313, 21);
            this.cmbDigitalIO.TabIndex = 0;
            this.cmbDigitalIO.ValueMember = "ItemValue";
            this.cmbDigitalIO.SelectedValueChanged += new System.EventHandler(this.cmbDigitalIO_SelectedValueChanged);
            // 
            // lblDigitalIO
            // 
            this.lblDigitalIO.AutoSize = true;
            this.lblDigitalIO.Location = new System.Drawing.Point(16, 17);
            this.lblDigitalIO.Name = "lblDigitalIO";
            this.lblDigitalIO.Size = new System.Drawing.Size(47, 13);
            this.lblDigitalIO.TabIndex = 33;
            this.lblDigitalIO.Text = "DigitalIO";
            // 
            // nupOutput2FailureTime
            // 
            this.nupOutput2FailureTime.Location = new System.Drawing.Point(369, 123);
            this.nupOutput2FailureTime.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nupOutput2FailureTime.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nupOutput2FailureTime.Name = "nupOutput2FailureTime";
            this.nupOutput2FailureTime.Size = new System.Drawing.Size(59, 20);
            this.nupOutput2FailureTime.TabIndex = 8;
            this.nupOutput2FailureTime.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(250, 125);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(83, 13);
            this.label6.TabIndex = 48;
            this.label6.Text = "Output time [ms]";
            // 
            // nupOutput1FailureTime
            // 
            this.nupOutput1FailureTime.Location = new System.Drawing.Point(369, 96);
            this.nupOutput1FailureTime.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nupOutput1FailureTime.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nupOutput1FailureTime.Name = "nupOutput1FailureTime";
            this.nupOutput1FailureTime.Size = new System.Drawing.Size(59, 20);
            this.nupOutput1FailureTime.TabIndex = 6;
            this.nupOutput1FailureTime.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(250, 98);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 13);
            this.label5.TabIndex = 46;
            this.label5.Text = "Output time [ms]";
            // 
            // nupOutput2SuccessTime
            // 
            this.nupOutput2SuccessTime.Location = new System.Drawing.Point(369, 69);
            this.nupOutput2SuccessTime.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nupOutput2SuccessTime.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nupOutput2SuccessTime.Name = "nupOutput2SuccessTime";
            this.nupOutput2SuccessTime.Size = new System.Drawing.Size(59, 20);
            this.nupOutput2SuccessTime.TabIndex = 4;
            this.nupOutput2SuccessTime.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(250, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 44;
            this.label1.Text = "Output time [ms]";
            // 
            // tpLog
            // 
            this.tpLog.Controls.Add(this.txtLog);
            this.tpLog.Location = new System.Drawing.Point(4, 22);
            this.tpLog.Name = "tpLog";
            this.tpLog.Padding = new System.Windows.Forms.Padding(3);
            this.tpLog.Size = new System.Drawing.Size(449, 197);
            this.tpLog.TabIndex = 6;
            this.tpLog.Text = "Access log";
            this.tpLog.UseVisualStyleBackColor = true;
            // 
            // txtLog
            // 
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLog.Location = new System.Drawing.Point(3, 3);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(443, 191);
            this.txtLog.TabIndex = 1;
            this.txtLog.Text = " gdfgdfg dfgdf g\r\ndf gdfg dfg dg\r\ndf gfd fg dfg\r\n";
            // 
            // RadiationMonitorForm
            // 
            this.AllowedStates = TelreTia.Common.UIControls.ContentStates.Floating;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 333);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "RadiationMonitorForm";
            this.TabText = "Radiation monitor";
            this.Text = "Radiation monitor";
            this.Load += new System.EventHandler(this.RadiationMonitorForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RadiationMonitorForm_FormClosing);
            this.tpRead.ResumeLayout(false);
            this.tpRead.PerformLayout();
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            this.tabDetails.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.sStatus.ResumeLayout(false);
            this.sStatus.PerformLayout();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tpDetails.ResumeLayout(false);
            this.tpDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupOutput2FailureTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupOutput1FailureTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupOutput2SuccessTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupOutput1SuccessTime)).EndInit();
            this.tpLog.ResumeLayout(false);
            this.tpLog.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TelreTia.Devices.Common.SerialCommunicationControl serialCommunicationControl;
        private TelreTia.Common.UIControls.ACComboBox cmbReadModes;
        private System.Windows.Forms.Label label4;
        private TelreTia.Devices.Common.TCPIPCommunicationControl tcpipCommunicationControl;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lblRadiationMonitor;
        private System.Windows.Forms.TabPage tpRead;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.ToolTip ttInfo;
        private System.Windows.Forms.ToolStripButton tsbDetails;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStrip tsMenu;
        private System.Windows.Forms.ToolStripButton tsbReset;
        private System.Windows.Forms.ToolStripButton tsbStartStop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.CheckBox chkAutoStart;
        private System.Windows.Forms.CheckBox chkShowDevice;
        private TelreTia.Common.UIControls.InputTextBox txtRadiationMonitorDescription;
        private TelreTia.Common.UIControls.InputTextBox txtRadiationMonitorName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabControl tabDetails;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.StatusStrip sStatus;
        private System.Windows.Forms.ToolStripStatusLabel sslCommunicationType;
        private System.Windows.Forms.ToolStripStatusLabel sslDeviceStatus;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.TabPage tpDetails;
        private TelreTia.Common.UIControls.ACComboBox cmbOutput2Failure;
        private System.Windows.Forms.Label label21;
        private TelreTia.Common.UIControls.ACComboBox cmbOutput2Success;
        private System.Windows.Forms.Label label20;
        private TelreTia.Common.UIControls.ACComboBox cmbOutput1Failure;
        private System.Windows.Forms.Label label19;
        private TelreTia.Common.UIControls.ACComboBox cmbOutput1Success;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown nupOutput1SuccessTime;
        private System.Windows.Forms.Label lblWaitTime;
        private TelreTia.Common.UIControls.ACComboBox cmbDigitalIO;
        private System.Windows.Forms.Label lblDigitalIO;
        private System.Windows.Forms.NumericUpDown nupOutput2FailureTime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nupOutput1FailureTime;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nupOutput2SuccessTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tpLog;
        private System.Windows.Forms.TextBox txtLog;
    }
}
