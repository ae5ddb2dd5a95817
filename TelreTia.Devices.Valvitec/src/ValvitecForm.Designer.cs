namespace TelreTia.Devices
{
    partial class ValvitecForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValvitecForm));
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDetails = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
            this.tsbReset = new System.Windows.Forms.ToolStripButton();
            this.tsbStartStop = new System.Windows.Forms.ToolStripButton();
            this.tsMenu = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.sStatus = new System.Windows.Forms.StatusStrip();
            this.sslCommunicationType = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslDeviceStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslValvitecStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblValvitecDisplayReceive = new System.Windows.Forms.Label();
            this.lblValvitecDisplaySend = new System.Windows.Forms.Label();
            this.lblValvitecDisplay = new System.Windows.Forms.Label();
            this.tabDetails = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.chkAutoStart = new System.Windows.Forms.CheckBox();
            this.chkShowDevice = new System.Windows.Forms.CheckBox();
            this.txtValvitecDescription = new TelreTia.Common.UIControls.InputTextBox();
            this.txtValvitecName = new TelreTia.Common.UIControls.InputTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tpRead = new System.Windows.Forms.TabPage();
            this.serialCommunicationControl = new TelreTia.Devices.Common.SerialCommunicationControl();
            this.cmbReadModes = new TelreTia.Common.UIControls.ACComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tcpipCommunicationControl = new TelreTia.Devices.Common.TCPIPCommunicationControl();
            this.tpDetails = new System.Windows.Forms.TabPage();
            this.nupRetries = new System.Windows.Forms.NumericUpDown();
            this.lblRetries = new System.Windows.Forms.Label();
            this.txtPhoneNumber = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPhoneNumber = new System.Windows.Forms.Label();
            this.txtPassword = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtUserName = new TelreTia.Common.UIControls.InputTextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtHangUp = new TelreTia.Common.UIControls.InputTextBox();
            this.lblHangUp = new System.Windows.Forms.Label();
            this.txtDial = new TelreTia.Common.UIControls.InputTextBox();
            this.lblDial = new System.Windows.Forms.Label();
            this.txtInitializeString = new TelreTia.Common.UIControls.InputTextBox();
            this.lblInitializeString = new System.Windows.Forms.Label();
            this.chkUseModem = new System.Windows.Forms.CheckBox();
            this.tpLog = new System.Windows.Forms.TabPage();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tsMenu.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.sStatus.SuspendLayout();
            this.tabDetails.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpRead.SuspendLayout();
            this.tpDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupRetries)).BeginInit();
            this.tpLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbDetails
            // 
            this.tsbDetails.CheckOnClick = true;
            this.tsbDetails.Image = ((System.Drawing.Image)(resources.GetObject("tsbDetails.Image")));
            this.tsbDetails.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDetails.Name = "tsbDetails";
            this.tsbDetails.Size = new System.Drawing.Size(70, 28);
            this.tsbDetails.Text = "Details";
            this.tsbDetails.Click += new System.EventHandler(this.tsbDetails_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(59, 28);
            this.tsbSave.Text = "Save";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tsbClose
            // 
            this.tsbClose.Image = ((System.Drawing.Image)(resources.GetObject("tsbClose.Image")));
            this.tsbClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Size = new System.Drawing.Size(64, 28);
            this.tsbClose.Text = "Close";
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // tsbReset
            // 
            this.tsbReset.Enabled = false;
            this.tsbReset.Image = ((System.Drawing.Image)(resources.GetObject("tsbReset.Image")));
            this.tsbReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReset.Name = "tsbReset";
            this.tsbReset.Size = new System.Drawing.Size(63, 28);
            this.tsbReset.Text = "Reset";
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
            this.tsbStartStop.Click += new System.EventHandler(this.tsbStartStop_Click);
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
            this.tsMenu.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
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
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblValvitecDisplayReceive);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblValvitecDisplaySend);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblValvitecDisplay);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tabDetails);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(457, 280);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(457, 333);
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
            this.sslDeviceStatus,
            this.sslValvitecStatus});
            this.sStatus.Location = new System.Drawing.Point(0, 0);
            this.sStatus.Name = "sStatus";
            this.sStatus.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.sStatus.Size = new System.Drawing.Size(457, 22);
            this.sStatus.TabIndex = 0;
            // 
            // sslCommunicationType
            // 
            this.sslCommunicationType.Name = "sslCommunicationType";
            this.sslCommunicationType.Size = new System.Drawing.Size(0, 17);
            // 
            // sslDeviceStatus
            // 
            this.sslDeviceStatus.Name = "sslDeviceStatus";
            this.sslDeviceStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // sslValvitecStatus
            // 
            this.sslValvitecStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sslValvitecStatus.Name = "sslValvitecStatus";
            this.sslValvitecStatus.Size = new System.Drawing.Size(0, 17);
            this.sslValvitecStatus.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            // 
            // lblValvitecDisplayReceive
            // 
            this.lblValvitecDisplayReceive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblValvitecDisplayReceive.BackColor = System.Drawing.Color.Black;
            this.lblValvitecDisplayReceive.Font = new System.Drawing.Font("Ozone", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValvitecDisplayReceive.ForeColor = System.Drawing.Color.DeepPink;
            this.lblValvitecDisplayReceive.Location = new System.Drawing.Point(229, 50);
            this.lblValvitecDisplayReceive.Name = "lblValvitecDisplayReceive";
            this.lblValvitecDisplayReceive.Size = new System.Drawing.Size(228, 14);
            this.lblValvitecDisplayReceive.TabIndex = 4;
            this.lblValvitecDisplayReceive.Text = "RECEIVE:";
            // 
            // lblValvitecDisplaySend
            // 
            this.lblValvitecDisplaySend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblValvitecDisplaySend.BackColor = System.Drawing.Color.Black;
            this.lblValvitecDisplaySend.Font = new System.Drawing.Font("Ozone", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValvitecDisplaySend.ForeColor = System.Drawing.Color.Yellow;
            this.lblValvitecDisplaySend.Location = new System.Drawing.Point(8, 50);
            this.lblValvitecDisplaySend.Name = "lblValvitecDisplaySend";
            this.lblValvitecDisplaySend.Size = new System.Drawing.Size(220, 14);
            this.lblValvitecDisplaySend.TabIndex = 3;
            this.lblValvitecDisplaySend.Text = "SEND:";
            // 
            // lblValvitecDisplay
            // 
            this.lblValvitecDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblValvitecDisplay.BackColor = System.Drawing.Color.Black;
            this.lblValvitecDisplay.Font = new System.Drawing.Font("Ozone", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValvitecDisplay.ForeColor = System.Drawing.Color.MediumSpringGreen;
            this.lblValvitecDisplay.Location = new System.Drawing.Point(0, 0);
            this.lblValvitecDisplay.Name = "lblValvitecDisplay";
            this.lblValvitecDisplay.Size = new System.Drawing.Size(457, 64);
            this.lblValvitecDisplay.TabIndex = 2;
            this.lblValvitecDisplay.Text = "Disconnected\r\n";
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
            this.tabDetails.Location = new System.Drawing.Point(0, 66);
            this.tabDetails.Name = "tabDetails";
            this.tabDetails.SelectedIndex = 0;
            this.tabDetails.Size = new System.Drawing.Size(457, 224);
            this.tabDetails.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.chkAutoStart);
            this.tpGeneral.Controls.Add(this.chkShowDevice);
            this.tpGeneral.Controls.Add(this.txtValvitecDescription);
            this.tpGeneral.Controls.Add(this.txtValvitecName);
            this.tpGeneral.Controls.Add(this.label3);
            this.tpGeneral.Controls.Add(this.label2);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(449, 198);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // chkAutoStart
            // 
            this.chkAutoStart.AutoSize = true;
            this.chkAutoStart.Checked = true;
            this.chkAutoStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoStart.Location = new System.Drawing.Point(244, 172);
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
            this.chkShowDevice.Location = new System.Drawing.Point(114, 172);
            this.chkShowDevice.Name = "chkShowDevice";
            this.chkShowDevice.Size = new System.Drawing.Size(88, 17);
            this.chkShowDevice.TabIndex = 10;
            this.chkShowDevice.Text = "Show device";
            this.chkShowDevice.UseVisualStyleBackColor = true;
            // 
            // txtValvitecDescription
            // 
            this.txtValvitecDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtValvitecDescription.DisplayMask = null;
            this.txtValvitecDescription.ErrorIconOnLeft = false;
            this.txtValvitecDescription.Location = new System.Drawing.Point(114, 41);
            this.txtValvitecDescription.MaskColor = System.Drawing.Color.Yellow;
            this.txtValvitecDescription.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtValvitecDescription.MaskedDecimalDigits = 0;
            this.txtValvitecDescription.Multiline = true;
            this.txtValvitecDescription.Name = "txtValvitecDescription";
            this.txtValvitecDescription.Required = false;
            this.txtValvitecDescription.Size = new System.Drawing.Size(313, 125);
            this.txtValvitecDescription.TabIndex = 2;
            // 
            // txtValvitecName
            // 
            this.txtValvitecName.BackColor = System.Drawing.Color.LightPink;
            this.txtValvitecName.DisplayMask = null;
            this.txtValvitecName.ErrorIconOnLeft = false;
            this.txtValvitecName.Location = new System.Drawing.Point(114, 15);
            this.txtValvitecName.MaskColor = System.Drawing.Color.Yellow;
            this.txtValvitecName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtValvitecName.MaskedDecimalDigits = 0;
            this.txtValvitecName.Name = "txtValvitecName";
            this.txtValvitecName.Required = true;
            this.txtValvitecName.Size = new System.Drawing.Size(313, 20);
            this.txtValvitecName.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 44);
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
            // tpRead
            // 
            this.tpRead.Controls.Add(this.serialCommunicationControl);
            this.tpRead.Controls.Add(this.cmbReadModes);
            this.tpRead.Controls.Add(this.label4);
            this.tpRead.Controls.Add(this.tcpipCommunicationControl);
            this.tpRead.Location = new System.Drawing.Point(4, 22);
            this.tpRead.Name = "tpRead";
            this.tpRead.Padding = new System.Windows.Forms.Padding(3);
            this.tpRead.Size = new System.Drawing.Size(449, 198);
            this.tpRead.TabIndex = 1;
            this.tpRead.Text = "Hardware setup";
            this.tpRead.UseVisualStyleBackColor = true;
            // 
            // serialCommunicationControl
            // 
            this.serialCommunicationControl.BaudRates = TelreTia.Devices.Common.BaudRates.Br300;
            this.serialCommunicationControl.DataBits = TelreTia.Devices.Common.DataBits.Db5;
            this.serialCommunicationControl.DTREnabled = false;
            this.serialCommunicationControl.Handshake = System.IO.Ports.Handshake.None;
            this.serialCommunicationControl.Location = new System.Drawing.Point(9, 33);
            this.serialCommunicationControl.Name = "serialCommunicationControl";
            this.serialCommunicationControl.Parity = System.IO.Ports.Parity.None;
            this.serialCommunicationControl.PortName = "COM3";
            this.serialCommunicationControl.ReadTimeout = 0;
            this.serialCommunicationControl.RTSEnabled = false;
            this.serialCommunicationControl.Size = new System.Drawing.Size(432, 156);
            this.serialCommunicationControl.StopBits = System.IO.Ports.StopBits.None;
            this.serialCommunicationControl.TabIndex = 1;
            this.serialCommunicationControl.WriteTimeout = 0;
            // 
            // cmbReadModes
            // 
            this.cmbReadModes.AutoComplete = true;
            this.cmbReadModes.BackColor = System.Drawing.Color.LightPink;
            this.cmbReadModes.DisplayMember = "ItemText";
            this.cmbReadModes.FormattingEnabled = true;
            this.cmbReadModes.Location = new System.Drawing.Point(117, 6);
            this.cmbReadModes.MaskColor = System.Drawing.Color.Yellow;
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
            // tpDetails
            // 
            this.tpDetails.Controls.Add(this.nupRetries);
            this.tpDetails.Controls.Add(this.lblRetries);
            this.tpDetails.Controls.Add(this.txtPhoneNumber);
            this.tpDetails.Controls.Add(this.lblPhoneNumber);
            this.tpDetails.Controls.Add(this.txtPassword);
            this.tpDetails.Controls.Add(this.lblPassword);
            this.tpDetails.Controls.Add(this.txtUserName);
            this.tpDetails.Controls.Add(this.lblUserName);
            this.tpDetails.Controls.Add(this.txtHangUp);
            this.tpDetails.Controls.Add(this.lblHangUp);
            this.tpDetails.Controls.Add(this.txtDial);
            this.tpDetails.Controls.Add(this.lblDial);
            this.tpDetails.Controls.Add(this.txtInitializeString);
            this.tpDetails.Controls.Add(this.lblInitializeString);
            this.tpDetails.Controls.Add(this.chkUseModem);
            this.tpDetails.Location = new System.Drawing.Point(4, 22);
            this.tpDetails.Name = "tpDetails";
            this.tpDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tpDetails.Size = new System.Drawing.Size(449, 198);
            this.tpDetails.TabIndex = 2;
            this.tpDetails.Text = "Valvitec details";
            this.tpDetails.UseVisualStyleBackColor = true;
            // 
            // nupRetries
            // 
            this.nupRetries.Location = new System.Drawing.Point(314, 114);
            this.nupRetries.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nupRetries.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nupRetries.Name = "nupRetries";
            this.nupRetries.Size = new System.Drawing.Size(62, 20);
            this.nupRetries.TabIndex = 7;
            this.nupRetries.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nupRetries.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblRetries
            // 
            this.lblRetries.AutoSize = true;
            this.lblRetries.Location = new System.Drawing.Point(241, 116);
            this.lblRetries.Name = "lblRetries";
            this.lblRetries.Size = new System.Drawing.Size(40, 13);
            this.lblRetries.TabIndex = 25;
            this.lblRetries.Text = "Retries";
            // 
            // txtPhoneNumber
            // 
            this.txtPhoneNumber.BackColor = System.Drawing.SystemColors.Window;
            this.txtPhoneNumber.DisplayMask = null;
            this.txtPhoneNumber.Enabled = false;
            this.txtPhoneNumber.ErrorIconOnLeft = false;
            this.txtPhoneNumber.Location = new System.Drawing.Point(109, 44);
            this.txtPhoneNumber.MaskColor = System.Drawing.Color.Yellow;
            this.txtPhoneNumber.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtPhoneNumber.MaskedDecimalDigits = 0;
            this.txtPhoneNumber.MaxLength = 15;
            this.txtPhoneNumber.Name = "txtPhoneNumber";
            this.txtPhoneNumber.Required = false;
            this.txtPhoneNumber.Size = new System.Drawing.Size(116, 20);
            this.txtPhoneNumber.TabIndex = 1;
            // 
            // lblPhoneNumber
            // 
            this.lblPhoneNumber.AutoSize = true;
            this.lblPhoneNumber.Location = new System.Drawing.Point(11, 47);
            this.lblPhoneNumber.Name = "lblPhoneNumber";
            this.lblPhoneNumber.Size = new System.Drawing.Size(76, 13);
            this.lblPhoneNumber.TabIndex = 19;
            this.lblPhoneNumber.Text = "Phone number";
            // 
            // txtPassword
            // 
            this.txtPassword.BackColor = System.Drawing.SystemColors.Window;
            this.txtPassword.DisplayMask = null;
            this.txtPassword.ErrorIconOnLeft = false;
            this.txtPassword.Location = new System.Drawing.Point(314, 67);
            this.txtPassword.MaskColor = System.Drawing.Color.Yellow;
            this.txtPassword.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtPassword.MaskedDecimalDigits = 0;
            this.txtPassword.MaxLength = 15;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Required = false;
            this.txtPassword.Size = new System.Drawing.Size(116, 20);
            this.txtPassword.TabIndex = 6;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(241, 70);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 17;
            this.lblPassword.Text = "Password";
            // 
            // txtUserName
            // 
            this.txtUserName.BackColor = System.Drawing.SystemColors.Window;
            this.txtUserName.DisplayMask = null;
            this.txtUserName.ErrorIconOnLeft = false;
            this.txtUserName.Location = new System.Drawing.Point(314, 44);
            this.txtUserName.MaskColor = System.Drawing.Color.Yellow;
            this.txtUserName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtUserName.MaskedDecimalDigits = 0;
            this.txtUserName.MaxLength = 15;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Required = false;
            this.txtUserName.Size = new System.Drawing.Size(116, 20);
            this.txtUserName.TabIndex = 5;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(241, 47);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(58, 13);
            this.lblUserName.TabIndex = 15;
            this.lblUserName.Text = "User name";
            // 
            // txtHangUp
            // 
            this.txtHangUp.BackColor = System.Drawing.SystemColors.Window;
            this.txtHangUp.DisplayMask = null;
            this.txtHangUp.Enabled = false;
            this.txtHangUp.ErrorIconOnLeft = false;
            this.txtHangUp.Location = new System.Drawing.Point(109, 113);
            this.txtHangUp.MaskColor = System.Drawing.Color.Yellow;
            this.txtHangUp.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtHangUp.MaskedDecimalDigits = 0;
            this.txtHangUp.MaxLength = 15;
            this.txtHangUp.Name = "txtHangUp";
            this.txtHangUp.Required = false;
            this.txtHangUp.Size = new System.Drawing.Size(116, 20);
            this.txtHangUp.TabIndex = 4;
            this.txtHangUp.Text = "ATH0";
            // 
            // lblHangUp
            // 
            this.lblHangUp.AutoSize = true;
            this.lblHangUp.Location = new System.Drawing.Point(11, 116);
            this.lblHangUp.Name = "lblHangUp";
            this.lblHangUp.Size = new System.Drawing.Size(48, 13);
            this.lblHangUp.TabIndex = 13;
            this.lblHangUp.Text = "Hang up";
            // 
            // txtDial
            // 
            this.txtDial.BackColor = System.Drawing.SystemColors.Window;
            this.txtDial.DisplayMask = null;
            this.txtDial.Enabled = false;
            this.txtDial.ErrorIconOnLeft = false;
            this.txtDial.Location = new System.Drawing.Point(109, 90);
            this.txtDial.MaskColor = System.Drawing.Color.Yellow;
            this.txtDial.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtDial.MaskedDecimalDigits = 0;
            this.txtDial.MaxLength = 15;
            this.txtDial.Name = "txtDial";
            this.txtDial.Required = false;
            this.txtDial.Size = new System.Drawing.Size(116, 20);
            this.txtDial.TabIndex = 3;
            this.txtDial.Text = "ATDT";
            // 
            // lblDial
            // 
            this.lblDial.AutoSize = true;
            this.lblDial.Location = new System.Drawing.Point(11, 93);
            this.lblDial.Name = "lblDial";
            this.lblDial.Size = new System.Drawing.Size(63, 13);
            this.lblDial.TabIndex = 11;
            this.lblDial.Text = "Dial number";
            // 
            // txtInitializeString
            // 
            this.txtInitializeString.BackColor = System.Drawing.SystemColors.Window;
            this.txtInitializeString.DisplayMask = null;
            this.txtInitializeString.Enabled = false;
            this.txtInitializeString.ErrorIconOnLeft = false;
            this.txtInitializeString.Location = new System.Drawing.Point(109, 67);
            this.txtInitializeString.MaskColor = System.Drawing.Color.Yellow;
            this.txtInitializeString.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtInitializeString.MaskedDecimalDigits = 0;
            this.txtInitializeString.MaxLength = 15;
            this.txtInitializeString.Name = "txtInitializeString";
            this.txtInitializeString.Required = false;
            this.txtInitializeString.Size = new System.Drawing.Size(116, 20);
            this.txtInitializeString.TabIndex = 2;
            this.txtInitializeString.Text = "ATH";
            // 
            // lblInitializeString
            // 
            this.lblInitializeString.AutoSize = true;
            this.lblInitializeString.Location = new System.Drawing.Point(11, 70);
            this.lblInitializeString.Name = "lblInitializeString";
            this.lblInitializeString.Size = new System.Drawing.Size(81, 13);
            this.lblInitializeString.TabIndex = 9;
            this.lblInitializeString.Text = "Initialize modem";
            // 
            // chkUseModem
            // 
            this.chkUseModem.AutoSize = true;
            this.chkUseModem.Location = new System.Drawing.Point(14, 21);
            this.chkUseModem.Name = "chkUseModem";
            this.chkUseModem.Size = new System.Drawing.Size(140, 17);
            this.chkUseModem.TabIndex = 0;
            this.chkUseModem.Text = "Connect using a modem";
            this.chkUseModem.UseVisualStyleBackColor = true;
            this.chkUseModem.CheckedChanged += new System.EventHandler(this.chkUseModem_CheckedChanged);
            // 
            // tpLog
            // 
            this.tpLog.Controls.Add(this.txtLog);
            this.tpLog.Location = new System.Drawing.Point(4, 22);
            this.tpLog.Name = "tpLog";
            this.tpLog.Size = new System.Drawing.Size(449, 198);
            this.tpLog.TabIndex = 3;
            this.tpLog.Text = "Device log";
            this.tpLog.UseVisualStyleBackColor = true;
            // 
            // txtLog
            // 
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLog.Location = new System.Drawing.Point(0, 0);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(449, 198);
            this.txtLog.TabIndex = 1;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Tara.ico");
            // 
            // ValvitecForm
            // 
            this.AllowedStates = TelreTia.Common.UIControls.ContentStates.Float;
            this.AllowRedocking = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 333);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "ValvitecForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TabText = "Valvitec";
            this.Text = "Valvitec";
            this.Load += new System.EventHandler(this.ValvitecForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ValvitecForm_FormClosing);
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.sStatus.ResumeLayout(false);
            this.sStatus.PerformLayout();
            this.tabDetails.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpRead.ResumeLayout(false);
            this.tpRead.PerformLayout();
            this.tpDetails.ResumeLayout(false);
            this.tpDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupRetries)).EndInit();
            this.tpLog.ResumeLayout(false);
            this.tpLog.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbDetails;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.ToolTip ttInfo;
        private System.Windows.Forms.ToolStripButton tsbReset;
        private System.Windows.Forms.ToolStripButton tsbStartStop;
        private System.Windows.Forms.ToolStrip tsMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.StatusStrip sStatus;
        private System.Windows.Forms.ToolStripStatusLabel sslCommunicationType;
        private System.Windows.Forms.ToolStripStatusLabel sslDeviceStatus;
        private System.Windows.Forms.ToolStripStatusLabel sslValvitecStatus;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TabControl tabDetails;
        private System.Windows.Forms.TabPage tpGeneral;
        private TelreTia.Common.UIControls.InputTextBox txtValvitecDescription;
        private TelreTia.Common.UIControls.InputTextBox txtValvitecName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tpRead;
        private TelreTia.Devices.Common.SerialCommunicationControl serialCommunicationControl;
        private TelreTia.Common.UIControls.ACComboBox cmbReadModes;
        private System.Windows.Forms.Label label4;
        private TelreTia.Devices.Common.TCPIPCommunicationControl tcpipCommunicationControl;
        private System.Windows.Forms.TabPage tpDetails;
        private System.Windows.Forms.CheckBox chkUseModem;
        private TelreTia.Common.UIControls.InputTextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private TelreTia.Common.UIControls.InputTextBox txtUserName;
        private System.Windows.Forms.Label lblUserName;
        private TelreTia.Common.UIControls.InputTextBox txtHangUp;
        private System.Windows.Forms.Label lblHangUp;
        private TelreTia.Common.UIControls.InputTextBox txtDial;
        private System.Windows.Forms.Label lblDial;
        private TelreTia.Common.UIControls.InputTextBox txtInitializeString;
        private System.Windows.Forms.Label lblInitializeString;
        private TelreTia.Common.UIControls.InputTextBox txtPhoneNumber;
        private System.Windows.Forms.Label lblPhoneNumber;
        private System.Windows.Forms.NumericUpDown nupRetries;
        private System.Windows.Forms.Label lblRetries;
        private System.Windows.Forms.TabPage tpLog;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Label lblValvitecDisplaySend;
        private System.Windows.Forms.Label lblValvitecDisplay;
        private System.Windows.Forms.Label lblValvitecDisplayReceive;
        private System.Windows.Forms.CheckBox chkAutoStart;
        private System.Windows.Forms.CheckBox chkShowDevice;
    }
}
