namespace TelreTia.Devices
{
    partial class TerminalForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TerminalForm));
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
            this.sslTerminalStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblTerminalDisplay2 = new System.Windows.Forms.Label();
            this.tabDetails = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.chkAutoStart = new System.Windows.Forms.CheckBox();
            this.chkShowDevice = new System.Windows.Forms.CheckBox();
            this.txtTerminalDescription = new TelreTia.Common.UIControls.InputTextBox();
            this.txtTerminalName = new TelreTia.Common.UIControls.InputTextBox();
            this.cmbTerminalClasses = new TelreTia.Common.UIControls.ACComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tpRead = new System.Windows.Forms.TabPage();
            this.serialCommunicationControl = new TelreTia.Devices.Common.SerialCommunicationControl();
            this.cmbReadModes = new TelreTia.Common.UIControls.ACComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tcpipCommunicationControl = new TelreTia.Devices.Common.TCPIPCommunicationControl();
            this.opcCommunicationControl = new TelreTia.Devices.Common.OPCCommunicationControl();
            this.tpDetails = new System.Windows.Forms.TabPage();
            this.chkSplitWeighing = new System.Windows.Forms.CheckBox();
            this.chkUseCreditCard = new System.Windows.Forms.RadioButton();
            this.chkAutoWeighing = new System.Windows.Forms.CheckBox();
            this.chkHEXReader = new System.Windows.Forms.CheckBox();
            this.chkUseStartButton = new System.Windows.Forms.RadioButton();
            this.cmbDirection = new TelreTia.Common.UIControls.ACComboBox();
            this.lblDirection = new System.Windows.Forms.Label();
            this.cmbBatchController = new TelreTia.Common.UIControls.ACComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.chkUseCardReaderAndKeypad = new System.Windows.Forms.RadioButton();
            this.chkDoNotUseCardReader = new System.Windows.Forms.RadioButton();
            this.chkUseCardReader = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbScale = new TelreTia.Common.UIControls.ACComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tpLog = new System.Windows.Forms.TabPage();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.tpPayment = new System.Windows.Forms.TabPage();
            this.txtBankIPAddress = new TelreTia.Common.UIControls.InputTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtBax = new TelreTia.Common.UIControls.InputTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.txtMinimumCredit = new TelreTia.Common.UIControls.InputTextBox();
            this.lblMinimumCredit = new System.Windows.Forms.Label();
            this.chkEndWeighingWhenNoAmount = new System.Windows.Forms.CheckBox();
            this.lblNextSend = new System.Windows.Forms.Label();
            this.lblSendTransactions = new System.Windows.Forms.Label();
            this.cmdSendTransactions = new System.Windows.Forms.Button();
            this.dtSendTransactions = new System.Windows.Forms.DateTimePicker();
            this.txtBankIP = new TelreTia.Common.UIControls.InputTextBox();
            this.lblBankIP = new System.Windows.Forms.Label();
            this.cmbBankType = new TelreTia.Common.UIControls.ACComboBox();
            this.lblBankType = new System.Windows.Forms.Label();
            this.tpANPR = new System.Windows.Forms.TabPage();
            this.groupANPRTest = new System.Windows.Forms.GroupBox();
            this.btnANPRClear = new System.Windows.Forms.Button();
            this.listANPR = new System.Windows.Forms.ListBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.groupANPRParam = new System.Windows.Forms.GroupBox();
            this.lblANPRMinLoad = new System.Windows.Forms.Label();
            this.lblANPRStableTimer = new System.Windows.Forms.Label();
            this.lblANPRMinWeightUnit = new System.Windows.Forms.Label();
            this.nupANPRStableTimer = new System.Windows.Forms.NumericUpDown();
            this.txtANPRMinLoad = new TelreTia.Common.UIControls.InputTextBox();
            this.lblANPRStableTimerUnit = new System.Windows.Forms.Label();
            this.tpTest = new System.Windows.Forms.TabPage();
            this.lblTestConnection = new System.Windows.Forms.Label();
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.lblTerminalDisplay1 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.chkFreeTransactions = new System.Windows.Forms.CheckBox();
            this.chkFreeQuantity = new System.Windows.Forms.CheckBox();
            this.txtFreeQuantity = new TelreTia.Common.UIControls.InputTextBox();
            this.nupFreeTransactions = new System.Windows.Forms.NumericUpDown();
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
            this.tpLog.SuspendLayout();
            this.tpPayment.SuspendLayout();
            this.tpANPR.SuspendLayout();
            this.groupANPRTest.SuspendLayout();
            this.groupANPRParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupANPRStableTimer)).BeginInit();
            this.tpTest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupFreeTransactions)).BeginInit();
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
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.sStatus);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblTerminalDisplay2);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tabDetails);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblTerminalDisplay1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(457, 280);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(457, 333);
            this.toolStripContainer1.TabIndex = 9;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tsMenu);
            // 
            // sStatus
            // 
            this.sStatus.Dock = System.Windows.Forms.DockStyle.None;
            this.sStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sslCommunicationType,
            this.sslDeviceStatus,
            this.sslTerminalStatus});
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
            // sslTerminalStatus
            // 
            this.sslTerminalStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sslTerminalStatus.Name = "sslTerminalStatus";
            this.sslTerminalStatus.Size = new System.Drawing.Size(98, 17);
            this.sslTerminalStatus.Text = "Terminal status: -";
            this.sslTerminalStatus.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            // 
            // lblTerminalDisplay2
            // 
            this.lblTerminalDisplay2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTerminalDisplay2.BackColor = System.Drawing.Color.Black;
            this.lblTerminalDisplay2.Font = new System.Drawing.Font("Ozone", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTerminalDisplay2.ForeColor = System.Drawing.Color.Red;
            this.lblTerminalDisplay2.Location = new System.Drawing.Point(0, 50);
            this.lblTerminalDisplay2.Name = "lblTerminalDisplay2";
            this.lblTerminalDisplay2.Size = new System.Drawing.Size(457, 14);
            this.lblTerminalDisplay2.TabIndex = 1;
            this.lblTerminalDisplay2.Text = "User area";
            this.lblTerminalDisplay2.TextAlign = System.Drawing.ContentAlignment.TopRight;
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
            this.tabDetails.Controls.Add(this.tpPayment);
            this.tabDetails.Controls.Add(this.tpANPR);
            this.tabDetails.Controls.Add(this.tpTest);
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
            this.tpGeneral.Controls.Add(this.txtTerminalDescription);
            this.tpGeneral.Controls.Add(this.txtTerminalName);
            this.tpGeneral.Controls.Add(this.cmbTerminalClasses);
            this.tpGeneral.Controls.Add(this.label3);
            this.tpGeneral.Controls.Add(this.label2);
            this.tpGeneral.Controls.Add(this.label1);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(449, 197);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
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
            // txtTerminalDescription
            // 
            this.txtTerminalDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtTerminalDescription.DisplayMask = null;
            this.txtTerminalDescription.ErrorIconOnLeft = false;
            this.txtTerminalDescription.Location = new System.Drawing.Point(114, 59);
            this.txtTerminalDescription.MaskColor = System.Drawing.Color.Yellow;
            this.txtTerminalDescription.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtTerminalDescription.MaskedDecimalDigits = 0;
            this.txtTerminalDescription.Multiline = true;
            this.txtTerminalDescription.Name = "txtTerminalDescription";
            this.txtTerminalDescription.Required = false;
            this.txtTerminalDescription.Size = new System.Drawing.Size(313, 106);
            this.txtTerminalDescription.TabIndex = 2;
            // 
            // txtTerminalName
            // 
            this.txtTerminalName.BackColor = System.Drawing.Color.LightPink;
            this.txtTerminalName.DisplayMask = null;
            this.txtTerminalName.ErrorIconOnLeft = false;
            this.txtTerminalName.Location = new System.Drawing.Point(114, 33);
            this.txtTerminalName.MaskColor = System.Drawing.Color.Yellow;
            this.txtTerminalName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtTerminalName.MaskedDecimalDigits = 0;
            this.txtTerminalName.Name = "txtTerminalName";
            this.txtTerminalName.Required = true;
            this.txtTerminalName.Size = new System.Drawing.Size(313, 20);
            this.txtTerminalName.TabIndex = 1;
            // 
            // cmbTerminalClasses
            // 
            this.cmbTerminalClasses.AutoComplete = true;
            this.cmbTerminalClasses.BackColor = System.Drawing.Color.LightPink;
            this.cmbTerminalClasses.DisplayMember = "ItemText";
            this.cmbTerminalClasses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTerminalClasses.FormattingEnabled = true;
            this.cmbTerminalClasses.GroupMember = "";
            this.cmbTerminalClasses.Location = new System.Drawing.Point(114, 6);
            this.cmbTerminalClasses.MaskColor = System.Drawing.Color.Yellow;
            this.cmbTerminalClasses.MaxDropDownItems = 20;
            this.cmbTerminalClasses.Name = "cmbTerminalClasses";
            this.cmbTerminalClasses.Required = true;
            this.cmbTerminalClasses.Size = new System.Drawing.Size(313, 21);
            this.cmbTerminalClasses.TabIndex = 0;
            this.cmbTerminalClasses.ValueMember = "ItemValue";
            this.cmbTerminalClasses.Leave += new System.EventHandler(this.cmbTerminalClasses_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 62);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Description";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Name";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Class";
            // 
            // tpRead
            // 
            this.tpRead.Controls.Add(this.serialCommunicationControl);
            this.tpRead.Controls.Add(this.cmbReadModes);
            this.tpRead.Controls.Add(this.label4);
            this.tpRead.Controls.Add(this.tcpipCommunicationControl);
            this.tpRead.Controls.Add(this.opcCommunicationControl);
            this.tpRead.Location = new System.Drawing.Point(4, 22);
            this.tpRead.Name = "tpRead";
            this.tpRead.Padding = new System.Windows.Forms.Padding(3);
            this.tpRead.Size = new System.Drawing.Size(449, 197);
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
            this.serialCommunicationControl.Size = new System.Drawing.Size(432, 155);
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
            // opcCommunicationControl
            // 
            this.opcCommunicationControl.Endpoint = "";
            this.opcCommunicationControl.IPAddress = "";
            this.opcCommunicationControl.Location = new System.Drawing.Point(8, 33);
            this.opcCommunicationControl.Name = "opcCommunicationControl";
            this.opcCommunicationControl.Size = new System.Drawing.Size(431, 81);
            this.opcCommunicationControl.TabIndex = 10;
            // 
            // tpDetails
            // 
            this.tpDetails.Controls.Add(this.chkSplitWeighing);
            this.tpDetails.Controls.Add(this.chkUseCreditCard);
            this.tpDetails.Controls.Add(this.chkAutoWeighing);
            this.tpDetails.Controls.Add(this.chkHEXReader);
            this.tpDetails.Controls.Add(this.chkUseStartButton);
            this.tpDetails.Controls.Add(this.cmbDirection);
            this.tpDetails.Controls.Add(this.lblDirection);
            this.tpDetails.Controls.Add(this.cmbBatchController);
            this.tpDetails.Controls.Add(this.label9);
            this.tpDetails.Controls.Add(this.chkUseCardReaderAndKeypad);
            this.tpDetails.Controls.Add(this.chkDoNotUseCardReader);
            this.tpDetails.Controls.Add(this.chkUseCardReader);
            this.tpDetails.Controls.Add(this.label8);
            this.tpDetails.Controls.Add(this.cmbScale);
            this.tpDetails.Controls.Add(this.label5);
            this.tpDetails.Location = new System.Drawing.Point(4, 22);
            this.tpDetails.Name = "tpDetails";
            this.tpDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tpDetails.Size = new System.Drawing.Size(449, 197);
            this.tpDetails.TabIndex = 2;
            this.tpDetails.Text = "Details";
            this.tpDetails.UseVisualStyleBackColor = true;
            // 
            // chkSplitWeighing
            // 
            this.chkSplitWeighing.AutoSize = true;
            this.chkSplitWeighing.Location = new System.Drawing.Point(310, 126);
            this.chkSplitWeighing.Name = "chkSplitWeighing";
            this.chkSplitWeighing.Size = new System.Drawing.Size(91, 17);
            this.chkSplitWeighing.TabIndex = 22;
            this.chkSplitWeighing.Text = "Split weighing";
            this.chkSplitWeighing.UseVisualStyleBackColor = true;
            // 
            // chkUseCreditCard
            // 
            this.chkUseCreditCard.AutoSize = true;
            this.chkUseCreditCard.Location = new System.Drawing.Point(120, 167);
            this.chkUseCreditCard.Name = "chkUseCreditCard";
            this.chkUseCreditCard.Size = new System.Drawing.Size(97, 17);
            this.chkUseCreditCard.TabIndex = 21;
            this.chkUseCreditCard.Text = "Use credit card";
            this.chkUseCreditCard.UseVisualStyleBackColor = true;
            // 
            // chkAutoWeighing
            // 
            this.chkAutoWeighing.AutoSize = true;
            this.chkAutoWeighing.Location = new System.Drawing.Point(310, 103);
            this.chkAutoWeighing.Name = "chkAutoWeighing";
            this.chkAutoWeighing.Size = new System.Drawing.Size(118, 17);
            this.chkAutoWeighing.TabIndex = 20;
            this.chkAutoWeighing.Text = "Automatic weighing";
            this.chkAutoWeighing.UseVisualStyleBackColor = true;
            // 
            // chkHEXReader
            // 
            this.chkHEXReader.AutoSize = true;
            this.chkHEXReader.Location = new System.Drawing.Point(310, 82);
            this.chkHEXReader.Name = "chkHEXReader";
            this.chkHEXReader.Size = new System.Drawing.Size(81, 17);
            this.chkHEXReader.TabIndex = 19;
            this.chkHEXReader.Text = "HEX reader";
            this.chkHEXReader.UseVisualStyleBackColor = true;
            // 
            // chkUseStartButton
            // 
            this.chkUseStartButton.AutoSize = true;
            this.chkUseStartButton.Location = new System.Drawing.Point(120, 144);
            this.chkUseStartButton.Name = "chkUseStartButton";
            this.chkUseStartButton.Size = new System.Drawing.Size(175, 17);
            this.chkUseStartButton.TabIndex = 18;
            this.chkUseStartButton.Text = "Use button to start the weighing";
            this.chkUseStartButton.UseVisualStyleBackColor = true;
            // 
            // cmbDirection
            // 
            this.cmbDirection.AutoComplete = true;
            this.cmbDirection.BackColor = System.Drawing.Color.LightPink;
            this.cmbDirection.DisplayMember = "ItemText";
            this.cmbDirection.FormattingEnabled = true;
            this.cmbDirection.GroupMember = "";
            this.cmbDirection.Location = new System.Drawing.Point(120, 54);
            this.cmbDirection.MaskColor = System.Drawing.Color.Yellow;
            this.cmbDirection.MaxDropDownItems = 20;
            this.cmbDirection.Name = "cmbDirection";
            this.cmbDirection.Required = true;
            this.cmbDirection.Size = new System.Drawing.Size(117, 21);
            this.cmbDirection.TabIndex = 2;
            this.cmbDirection.ValueMember = "ItemValue";
            // 
            // lblDirection
            // 
            this.lblDirection.AutoSize = true;
            this.lblDirection.Location = new System.Drawing.Point(20, 57);
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Size = new System.Drawing.Size(49, 13);
            this.lblDirection.TabIndex = 17;
            this.lblDirection.Text = "Direction";
            // 
            // cmbBatchController
            // 
            this.cmbBatchController.AutoComplete = true;
            this.cmbBatchController.BackColor = System.Drawing.Color.LightPink;
            this.cmbBatchController.DisplayMember = "ItemText";
            this.cmbBatchController.FormattingEnabled = true;
            this.cmbBatchController.GroupMember = "";
            this.cmbBatchController.Location = new System.Drawing.Point(120, 30);
            this.cmbBatchController.MaskColor = System.Drawing.Color.Yellow;
            this.cmbBatchController.MaxDropDownItems = 20;
            this.cmbBatchController.Name = "cmbBatchController";
            this.cmbBatchController.Required = true;
            this.cmbBatchController.Size = new System.Drawing.Size(308, 21);
            this.cmbBatchController.TabIndex = 1;
            this.cmbBatchController.ValueMember = "ItemValue";
            this.cmbBatchController.SelectedValueChanged += new System.EventHandler(this.cmbBatchController_SelectedValueChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(20, 33);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 13);
            this.label9.TabIndex = 15;
            this.label9.Text = "BatchController";
            // 
            // chkUseCardReaderAndKeypad
            // 
            this.chkUseCardReaderAndKeypad.AutoSize = true;
            this.chkUseCardReaderAndKeypad.Location = new System.Drawing.Point(120, 123);
            this.chkUseCardReaderAndKeypad.Name = "chkUseCardReaderAndKeypad";
            this.chkUseCardReaderAndKeypad.Size = new System.Drawing.Size(184, 17);
            this.chkUseCardReaderAndKeypad.TabIndex = 5;
            this.chkUseCardReaderAndKeypad.Text = "Use both card reader and keypad";
            this.chkUseCardReaderAndKeypad.UseVisualStyleBackColor = true;
            // 
            // chkDoNotUseCardReader
            // 
            this.chkDoNotUseCardReader.AutoSize = true;
            this.chkDoNotUseCardReader.Location = new System.Drawing.Point(120, 102);
            this.chkDoNotUseCardReader.Name = "chkDoNotUseCardReader";
            this.chkDoNotUseCardReader.Size = new System.Drawing.Size(134, 17);
            this.chkDoNotUseCardReader.TabIndex = 4;
            this.chkDoNotUseCardReader.Text = "Do not use card reader";
            this.chkDoNotUseCardReader.UseVisualStyleBackColor = true;
            // 
            // chkUseCardReader
            // 
            this.chkUseCardReader.AutoSize = true;
            this.chkUseCardReader.Checked = true;
            this.chkUseCardReader.Location = new System.Drawing.Point(120, 81);
            this.chkUseCardReader.Name = "chkUseCardReader";
            this.chkUseCardReader.Size = new System.Drawing.Size(101, 17);
            this.chkUseCardReader.TabIndex = 3;
            this.chkUseCardReader.TabStop = true;
            this.chkUseCardReader.Text = "Use card reader";
            this.chkUseCardReader.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(20, 83);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "Card reader";
            // 
            // cmbScale
            // 
            this.cmbScale.AutoComplete = true;
            this.cmbScale.BackColor = System.Drawing.Color.LightPink;
            this.cmbScale.DisplayMember = "ItemText";
            this.cmbScale.FormattingEnabled = true;
            this.cmbScale.GroupMember = "";
            this.cmbScale.Location = new System.Drawing.Point(120, 6);
            this.cmbScale.MaskColor = System.Drawing.Color.Yellow;
            this.cmbScale.MaxDropDownItems = 20;
            this.cmbScale.Name = "cmbScale";
            this.cmbScale.Required = true;
            this.cmbScale.Size = new System.Drawing.Size(308, 21);
            this.cmbScale.TabIndex = 0;
            this.cmbScale.ValueMember = "ItemValue";
            this.cmbScale.SelectedValueChanged += new System.EventHandler(this.cmbScale_SelectedValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Scale";
            // 
            // tpLog
            // 
            this.tpLog.Controls.Add(this.txtLog);
            this.tpLog.Location = new System.Drawing.Point(4, 22);
            this.tpLog.Name = "tpLog";
            this.tpLog.Size = new System.Drawing.Size(449, 197);
            this.tpLog.TabIndex = 3;
            this.tpLog.Text = "Weighings log";
            this.tpLog.UseVisualStyleBackColor = true;
            // 
            // txtLog
            // 
            this.txtLog.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLog.Location = new System.Drawing.Point(3, 3);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(443, 185);
            this.txtLog.TabIndex = 0;
            this.txtLog.Text = " gdfgdfg dfgdf g\r\ndf gdfg dfg dg\r\ndf gfd fg dfg\r\n";
            // 
            // tpPayment
            // 
            this.tpPayment.Controls.Add(this.nupFreeTransactions);
            this.tpPayment.Controls.Add(this.txtFreeQuantity);
            this.tpPayment.Controls.Add(this.chkFreeQuantity);
            this.tpPayment.Controls.Add(this.chkFreeTransactions);
            this.tpPayment.Controls.Add(this.txtBankIPAddress);
            this.tpPayment.Controls.Add(this.label7);
            this.tpPayment.Controls.Add(this.txtBax);
            this.tpPayment.Controls.Add(this.label6);
            this.tpPayment.Controls.Add(this.lblCurrency);
            this.tpPayment.Controls.Add(this.txtMinimumCredit);
            this.tpPayment.Controls.Add(this.lblMinimumCredit);
            this.tpPayment.Controls.Add(this.chkEndWeighingWhenNoAmount);
            this.tpPayment.Controls.Add(this.lblNextSend);
            this.tpPayment.Controls.Add(this.lblSendTransactions);
            this.tpPayment.Controls.Add(this.cmdSendTransactions);
            this.tpPayment.Controls.Add(this.dtSendTransactions);
            this.tpPayment.Controls.Add(this.txtBankIP);
            this.tpPayment.Controls.Add(this.lblBankIP);
            this.tpPayment.Controls.Add(this.cmbBankType);
            this.tpPayment.Controls.Add(this.lblBankType);
            this.tpPayment.Location = new System.Drawing.Point(4, 22);
            this.tpPayment.Name = "tpPayment";
            this.tpPayment.Padding = new System.Windows.Forms.Padding(3);
            this.tpPayment.Size = new System.Drawing.Size(449, 197);
            this.tpPayment.TabIndex = 5;
            this.tpPayment.Text = "Payment";
            this.tpPayment.UseVisualStyleBackColor = true;
            // 
            // txtBankIPAddress
            // 
            this.txtBankIPAddress.BackColor = System.Drawing.SystemColors.Window;
            this.txtBankIPAddress.DisplayMask = null;
            this.txtBankIPAddress.ErrorIconOnLeft = false;
            this.txtBankIPAddress.Location = new System.Drawing.Point(128, 32);
            this.txtBankIPAddress.MaskColor = System.Drawing.Color.Yellow;
            this.txtBankIPAddress.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtBankIPAddress.MaskedDecimalDigits = 0;
            this.txtBankIPAddress.Name = "txtBankIPAddress";
            this.txtBankIPAddress.Required = false;
            this.txtBankIPAddress.Size = new System.Drawing.Size(106, 20);
            this.txtBankIPAddress.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 35);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(85, 13);
            this.label7.TabIndex = 39;
            this.label7.Text = "Bank IP address";
            // 
            // txtBax
            // 
            this.txtBax.BackColor = System.Drawing.SystemColors.Window;
            this.txtBax.DisplayMask = null;
            this.txtBax.ErrorIconOnLeft = false;
            this.txtBax.Location = new System.Drawing.Point(314, 32);
            this.txtBax.MaskColor = System.Drawing.Color.Yellow;
            this.txtBax.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtBax.MaskedDecimalDigits = 0;
            this.txtBax.Name = "txtBax";
            this.txtBax.Required = false;
            this.txtBax.Size = new System.Drawing.Size(111, 20);
            this.txtBax.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(252, 35);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(25, 13);
            this.label6.TabIndex = 37;
            this.label6.Text = "Bax";
            // 
            // lblCurrency
            // 
            this.lblCurrency.AutoSize = true;
            this.lblCurrency.Location = new System.Drawing.Point(252, 61);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(36, 13);
            this.lblCurrency.TabIndex = 35;
            this.lblCurrency.Text = "[CUR]";
            // 
            // txtMinimumCredit
            // 
            this.txtMinimumCredit.BackColor = System.Drawing.SystemColors.Window;
            this.txtMinimumCredit.DisplayMask = null;
            this.txtMinimumCredit.ErrorIconOnLeft = false;
            this.txtMinimumCredit.Location = new System.Drawing.Point(128, 58);
            this.txtMinimumCredit.MaskColor = System.Drawing.Color.Yellow;
            this.txtMinimumCredit.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtMinimumCredit.MaskedDecimalDigits = 2;
            this.txtMinimumCredit.Name = "txtMinimumCredit";
            this.txtMinimumCredit.Required = false;
            this.txtMinimumCredit.Size = new System.Drawing.Size(106, 20);
            this.txtMinimumCredit.TabIndex = 4;
            this.txtMinimumCredit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMinimumCredit
            // 
            this.lblMinimumCredit.AutoSize = true;
            this.lblMinimumCredit.Location = new System.Drawing.Point(17, 61);
            this.lblMinimumCredit.Name = "lblMinimumCredit";
            this.lblMinimumCredit.Size = new System.Drawing.Size(77, 13);
            this.lblMinimumCredit.TabIndex = 33;
            this.lblMinimumCredit.Text = "Minimum credit";
            // 
            // chkEndWeighingWhenNoAmount
            // 
            this.chkEndWeighingWhenNoAmount.AutoSize = true;
            this.chkEndWeighingWhenNoAmount.Location = new System.Drawing.Point(128, 84);
            this.chkEndWeighingWhenNoAmount.Name = "chkEndWeighingWhenNoAmount";
            this.chkEndWeighingWhenNoAmount.Size = new System.Drawing.Size(264, 17);
            this.chkEndWeighingWhenNoAmount.TabIndex = 5;
            this.chkEndWeighingWhenNoAmount.Text = "Weighing completion if there is no money available";
            this.chkEndWeighingWhenNoAmount.UseVisualStyleBackColor = true;
            // 
            // lblNextSend
            // 
            this.lblNextSend.AutoSize = true;
            this.lblNextSend.Location = new System.Drawing.Point(252, 111);
            this.lblNextSend.Name = "lblNextSend";
            this.lblNextSend.Size = new System.Drawing.Size(27, 13);
            this.lblNextSend.TabIndex = 31;
            this.lblNextSend.Text = "N/A";
            // 
            // lblSendTransactions
            // 
            this.lblSendTransactions.AutoSize = true;
            this.lblSendTransactions.Location = new System.Drawing.Point(17, 111);
            this.lblSendTransactions.Name = "lblSendTransactions";
            this.lblSendTransactions.Size = new System.Drawing.Size(92, 13);
            this.lblSendTransactions.TabIndex = 30;
            this.lblSendTransactions.Text = "Send transactions";
            // 
            // cmdSendTransactions
            // 
            this.cmdSendTransactions.Location = new System.Drawing.Point(350, 105);
            this.cmdSendTransactions.Name = "cmdSendTransactions";
            this.cmdSendTransactions.Size = new System.Drawing.Size(75, 23);
            this.cmdSendTransactions.TabIndex = 7;
            this.cmdSendTransactions.Text = "Send now";
            this.cmdSendTransactions.UseVisualStyleBackColor = true;
            this.cmdSendTransactions.Click += new System.EventHandler(this.cmdSendTransactions_Click);
            // 
            // dtSendTransactions
            // 
            this.dtSendTransactions.Checked = false;
            this.dtSendTransactions.CustomFormat = "HH:mm";
            this.dtSendTransactions.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtSendTransactions.Location = new System.Drawing.Point(128, 107);
            this.dtSendTransactions.Name = "dtSendTransactions";
            this.dtSendTransactions.ShowCheckBox = true;
            this.dtSendTransactions.ShowUpDown = true;
            this.dtSendTransactions.Size = new System.Drawing.Size(106, 20);
            this.dtSendTransactions.TabIndex = 6;
            this.dtSendTransactions.Value = new System.DateTime(2011, 5, 10, 22, 0, 0, 0);
            // 
            // txtBankIP
            // 
            this.txtBankIP.BackColor = System.Drawing.SystemColors.Window;
            this.txtBankIP.DisplayMask = null;
            this.txtBankIP.ErrorIconOnLeft = false;
            this.txtBankIP.Location = new System.Drawing.Point(314, 6);
            this.txtBankIP.MaskColor = System.Drawing.Color.Yellow;
            this.txtBankIP.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtBankIP.MaskedDecimalDigits = 0;
            this.txtBankIP.Name = "txtBankIP";
            this.txtBankIP.Required = false;
            this.txtBankIP.Size = new System.Drawing.Size(111, 20);
            this.txtBankIP.TabIndex = 1;
            // 
            // lblBankIP
            // 
            this.lblBankIP.AutoSize = true;
            this.lblBankIP.Location = new System.Drawing.Point(252, 9);
            this.lblBankIP.Name = "lblBankIP";
            this.lblBankIP.Size = new System.Drawing.Size(58, 13);
            this.lblBankIP.TabIndex = 25;
            this.lblBankIP.Text = "IP Address";
            // 
            // cmbBankType
            // 
            this.cmbBankType.AutoComplete = true;
            this.cmbBankType.BackColor = System.Drawing.Color.Yellow;
            this.cmbBankType.DisplayMember = "ItemText";
            this.cmbBankType.FormattingEnabled = true;
            this.cmbBankType.GroupMember = "";
            this.cmbBankType.Location = new System.Drawing.Point(128, 6);
            this.cmbBankType.MaskColor = System.Drawing.Color.Yellow;
            this.cmbBankType.MaxDropDownItems = 20;
            this.cmbBankType.Name = "cmbBankType";
            this.cmbBankType.Required = false;
            this.cmbBankType.Size = new System.Drawing.Size(106, 21);
            this.cmbBankType.TabIndex = 0;
            this.cmbBankType.ValueMember = "ItemValue";
            // 
            // lblBankType
            // 
            this.lblBankType.AutoSize = true;
            this.lblBankType.Location = new System.Drawing.Point(17, 9);
            this.lblBankType.Name = "lblBankType";
            this.lblBankType.Size = new System.Drawing.Size(87, 13);
            this.lblBankType.TabIndex = 24;
            this.lblBankType.Text = "Payment terminal";
            // 
            // tpANPR
            // 
            this.tpANPR.Controls.Add(this.groupANPRTest);
            this.tpANPR.Controls.Add(this.groupANPRParam);
            this.tpANPR.Location = new System.Drawing.Point(4, 22);
            this.tpANPR.Name = "tpANPR";
            this.tpANPR.Size = new System.Drawing.Size(449, 197);
            this.tpANPR.TabIndex = 6;
            this.tpANPR.Text = "ANPR";
            this.tpANPR.UseVisualStyleBackColor = true;
            // 
            // groupANPRTest
            // 
            this.groupANPRTest.Controls.Add(this.btnANPRClear);
            this.groupANPRTest.Controls.Add(this.listANPR);
            this.groupANPRTest.Controls.Add(this.btnTest);
            this.groupANPRTest.Location = new System.Drawing.Point(9, 94);
            this.groupANPRTest.Name = "groupANPRTest";
            this.groupANPRTest.Size = new System.Drawing.Size(432, 94);
            this.groupANPRTest.TabIndex = 32;
            this.groupANPRTest.TabStop = false;
            this.groupANPRTest.Text = "ANPR Test";
            // 
            // btnANPRClear
            // 
            this.btnANPRClear.Enabled = false;
            this.btnANPRClear.Location = new System.Drawing.Point(342, 46);
            this.btnANPRClear.Name = "btnANPRClear";
            this.btnANPRClear.Size = new System.Drawing.Size(82, 23);
            this.btnANPRClear.TabIndex = 32;
            this.btnANPRClear.Text = "Clear";
            this.btnANPRClear.UseVisualStyleBackColor = true;
            this.btnANPRClear.Click += new System.EventHandler(this.btnANPRClear_Click);
            // 
            // listANPR
            // 
            this.listANPR.FormattingEnabled = true;
            this.listANPR.Location = new System.Drawing.Point(9, 19);
            this.listANPR.Name = "listANPR";
            this.listANPR.Size = new System.Drawing.Size(327, 69);
            this.listANPR.TabIndex = 31;
            // 
            // btnTest
            // 
            this.btnTest.Enabled = false;
            this.btnTest.Location = new System.Drawing.Point(342, 19);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(82, 23);
            this.btnTest.TabIndex = 30;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // groupANPRParam
            // 
            this.groupANPRParam.Controls.Add(this.lblANPRMinLoad);
            this.groupANPRParam.Controls.Add(this.lblANPRStableTimer);
            this.groupANPRParam.Controls.Add(this.lblANPRMinWeightUnit);
            this.groupANPRParam.Controls.Add(this.nupANPRStableTimer);
            this.groupANPRParam.Controls.Add(this.txtANPRMinLoad);
            this.groupANPRParam.Controls.Add(this.lblANPRStableTimerUnit);
            this.groupANPRParam.Location = new System.Drawing.Point(9, 5);
            this.groupANPRParam.Name = "groupANPRParam";
            this.groupANPRParam.Size = new System.Drawing.Size(432, 85);
            this.groupANPRParam.TabIndex = 31;
            this.groupANPRParam.TabStop = false;
            this.groupANPRParam.Text = "ANPR Parameters";
            // 
            // lblANPRMinLoad
            // 
            this.lblANPRMinLoad.AutoSize = true;
            this.lblANPRMinLoad.Location = new System.Drawing.Point(6, 26);
            this.lblANPRMinLoad.Name = "lblANPRMinLoad";
            this.lblANPRMinLoad.Size = new System.Drawing.Size(71, 13);
            this.lblANPRMinLoad.TabIndex = 28;
            this.lblANPRMinLoad.Text = "Minimum load";
            // 
            // lblANPRStableTimer
            // 
            this.lblANPRStableTimer.AutoSize = true;
            this.lblANPRStableTimer.Location = new System.Drawing.Point(5, 51);
            this.lblANPRStableTimer.Name = "lblANPRStableTimer";
            this.lblANPRStableTimer.Size = new System.Drawing.Size(78, 13);
            this.lblANPRStableTimer.TabIndex = 25;
            this.lblANPRStableTimer.Text = "Stable duration";
            // 
            // lblANPRMinWeightUnit
            // 
            this.lblANPRMinWeightUnit.AutoSize = true;
            this.lblANPRMinWeightUnit.Location = new System.Drawing.Point(209, 26);
            this.lblANPRMinWeightUnit.Name = "lblANPRMinWeightUnit";
            this.lblANPRMinWeightUnit.Size = new System.Drawing.Size(12, 13);
            this.lblANPRMinWeightUnit.TabIndex = 29;
            this.lblANPRMinWeightUnit.Text = "s";
            // 
            // nupANPRStableTimer
            // 
            this.nupANPRStableTimer.Location = new System.Drawing.Point(126, 49);
            this.nupANPRStableTimer.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.nupANPRStableTimer.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nupANPRStableTimer.Name = "nupANPRStableTimer";
            this.nupANPRStableTimer.Size = new System.Drawing.Size(73, 20);
            this.nupANPRStableTimer.TabIndex = 24;
            this.nupANPRStableTimer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nupANPRStableTimer.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // txtANPRMinLoad
            // 
            this.txtANPRMinLoad.BackColor = System.Drawing.SystemColors.Window;
            this.txtANPRMinLoad.DisplayMask = null;
            this.txtANPRMinLoad.ErrorIconOnLeft = false;
            this.txtANPRMinLoad.Location = new System.Drawing.Point(126, 23);
            this.txtANPRMinLoad.MaskColor = System.Drawing.Color.Yellow;
            this.txtANPRMinLoad.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtANPRMinLoad.MaskedDecimalDigits = 2;
            this.txtANPRMinLoad.MaxLength = 10;
            this.txtANPRMinLoad.Name = "txtANPRMinLoad";
            this.txtANPRMinLoad.Required = false;
            this.txtANPRMinLoad.Size = new System.Drawing.Size(73, 20);
            this.txtANPRMinLoad.TabIndex = 27;
            this.txtANPRMinLoad.Text = "400.00";
            this.txtANPRMinLoad.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblANPRStableTimerUnit
            // 
            this.lblANPRStableTimerUnit.AutoSize = true;
            this.lblANPRStableTimerUnit.Location = new System.Drawing.Point(209, 51);
            this.lblANPRStableTimerUnit.Name = "lblANPRStableTimerUnit";
            this.lblANPRStableTimerUnit.Size = new System.Drawing.Size(12, 13);
            this.lblANPRStableTimerUnit.TabIndex = 26;
            this.lblANPRStableTimerUnit.Text = "s";
            // 
            // tpTest
            // 
            this.tpTest.Controls.Add(this.lblTestConnection);
            this.tpTest.Controls.Add(this.btnTestConnection);
            this.tpTest.Location = new System.Drawing.Point(4, 22);
            this.tpTest.Name = "tpTest";
            this.tpTest.Size = new System.Drawing.Size(449, 197);
            this.tpTest.TabIndex = 4;
            this.tpTest.Text = "Test";
            this.tpTest.UseVisualStyleBackColor = true;
            // 
            // lblTestConnection
            // 
            this.lblTestConnection.AutoSize = true;
            this.lblTestConnection.Location = new System.Drawing.Point(17, 54);
            this.lblTestConnection.Name = "lblTestConnection";
            this.lblTestConnection.Size = new System.Drawing.Size(195, 13);
            this.lblTestConnection.TabIndex = 1;
            this.lblTestConnection.Text = "Press button to start the connection test";
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.Location = new System.Drawing.Point(20, 19);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Size = new System.Drawing.Size(66, 23);
            this.btnTestConnection.TabIndex = 0;
            this.btnTestConnection.Text = "Start test";
            this.btnTestConnection.UseVisualStyleBackColor = true;
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // lblTerminalDisplay1
            // 
            this.lblTerminalDisplay1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTerminalDisplay1.BackColor = System.Drawing.Color.Black;
            this.lblTerminalDisplay1.Font = new System.Drawing.Font("Ozone", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTerminalDisplay1.ForeColor = System.Drawing.Color.Cyan;
            this.lblTerminalDisplay1.Location = new System.Drawing.Point(0, 0);
            this.lblTerminalDisplay1.Name = "lblTerminalDisplay1";
            this.lblTerminalDisplay1.Size = new System.Drawing.Size(457, 64);
            this.lblTerminalDisplay1.TabIndex = 0;
            this.lblTerminalDisplay1.Text = "Disconnected";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Tara.ico");
            // 
            // chkFreeTransactions
            // 
            this.chkFreeTransactions.AutoSize = true;
            this.chkFreeTransactions.Location = new System.Drawing.Point(128, 136);
            this.chkFreeTransactions.Name = "chkFreeTransactions";
            this.chkFreeTransactions.Size = new System.Drawing.Size(187, 17);
            this.chkFreeTransactions.TabIndex = 40;
            this.chkFreeTransactions.Text = "Number of free transactions / year";
            this.chkFreeTransactions.UseVisualStyleBackColor = true;
            this.chkFreeTransactions.CheckedChanged += new System.EventHandler(this.chkFreeTransactions_CheckedChanged);
            // 
            // chkFreeQuantity
            // 
            this.chkFreeQuantity.AutoSize = true;
            this.chkFreeQuantity.Location = new System.Drawing.Point(128, 159);
            this.chkFreeQuantity.Name = "chkFreeQuantity";
            this.chkFreeQuantity.Size = new System.Drawing.Size(118, 17);
            this.chkFreeQuantity.TabIndex = 42;
            this.chkFreeQuantity.Text = "Free quantity / year";
            this.chkFreeQuantity.UseVisualStyleBackColor = true;
            this.chkFreeQuantity.CheckedChanged += new System.EventHandler(this.chkFreeQuantity_CheckedChanged);
            // 
            // txtFreeQuantity
            // 
            this.txtFreeQuantity.BackColor = System.Drawing.SystemColors.Window;
            this.txtFreeQuantity.DisplayMask = null;
            this.txtFreeQuantity.Enabled = false;
            this.txtFreeQuantity.ErrorIconOnLeft = false;
            this.txtFreeQuantity.Location = new System.Drawing.Point(350, 159);
            this.txtFreeQuantity.MaskColor = System.Drawing.Color.Yellow;
            this.txtFreeQuantity.Masked = TelreTia.Common.UIControls.Mask.Decimal;
            this.txtFreeQuantity.MaskedDecimalDigits = 2;
            this.txtFreeQuantity.Name = "txtFreeQuantity";
            this.txtFreeQuantity.Required = false;
            this.txtFreeQuantity.Size = new System.Drawing.Size(75, 20);
            this.txtFreeQuantity.TabIndex = 43;
            this.txtFreeQuantity.Text = "0";
            this.txtFreeQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nupFreeTransactions
            // 
            this.nupFreeTransactions.Enabled = false;
            this.nupFreeTransactions.Location = new System.Drawing.Point(350, 133);
            this.nupFreeTransactions.Name = "nupFreeTransactions";
            this.nupFreeTransactions.Size = new System.Drawing.Size(75, 20);
            this.nupFreeTransactions.TabIndex = 44;
            // 
            // TerminalForm
            // 
            this.AllowedStates = TelreTia.Common.UIControls.ContentStates.Float;
            this.AllowRedocking = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 333);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "TerminalForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TabText = "Terminal";
            this.Text = "Terminal";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TerminalForm_FormClosing);
            this.Load += new System.EventHandler(this.TerminalForm_Load);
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
            this.tpLog.ResumeLayout(false);
            this.tpLog.PerformLayout();
            this.tpPayment.ResumeLayout(false);
            this.tpPayment.PerformLayout();
            this.tpANPR.ResumeLayout(false);
            this.groupANPRTest.ResumeLayout(false);
            this.groupANPRParam.ResumeLayout(false);
            this.groupANPRParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupANPRStableTimer)).EndInit();
            this.tpTest.ResumeLayout(false);
            this.tpTest.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupFreeTransactions)).EndInit();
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
        private System.Windows.Forms.ToolStripStatusLabel sslTerminalStatus;
        private System.Windows.Forms.Label lblTerminalDisplay1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TabControl tabDetails;
        private System.Windows.Forms.TabPage tpGeneral;
        private TelreTia.Common.UIControls.InputTextBox txtTerminalDescription;
        private TelreTia.Common.UIControls.InputTextBox txtTerminalName;
        private TelreTia.Common.UIControls.ACComboBox cmbTerminalClasses;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tpRead;
        private TelreTia.Devices.Common.SerialCommunicationControl serialCommunicationControl;
        private TelreTia.Common.UIControls.ACComboBox cmbReadModes;
        private System.Windows.Forms.Label label4;
        private TelreTia.Devices.Common.TCPIPCommunicationControl tcpipCommunicationControl;
        private System.Windows.Forms.TabPage tpDetails;
        private TelreTia.Common.UIControls.ACComboBox cmbScale;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblTerminalDisplay2;
        private System.Windows.Forms.TabPage tpLog;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.TabPage tpTest;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RadioButton chkUseCardReaderAndKeypad;
        private System.Windows.Forms.RadioButton chkDoNotUseCardReader;
        private System.Windows.Forms.RadioButton chkUseCardReader;
        private TelreTia.Common.UIControls.ACComboBox cmbBatchController;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox chkAutoStart;
        private System.Windows.Forms.CheckBox chkShowDevice;
        private TelreTia.Common.UIControls.ACComboBox cmbDirection;
        private System.Windows.Forms.Label lblDirection;
        private System.Windows.Forms.RadioButton chkUseStartButton;
        private System.Windows.Forms.TabPage tpPayment;
        private TelreTia.Common.UIControls.InputTextBox txtBankIP;
        private System.Windows.Forms.Label lblBankIP;
        private TelreTia.Common.UIControls.ACComboBox cmbBankType;
        private System.Windows.Forms.Label lblBankType;
        private System.Windows.Forms.Label lblSendTransactions;
        private System.Windows.Forms.Button cmdSendTransactions;
        private System.Windows.Forms.DateTimePicker dtSendTransactions;
        private System.Windows.Forms.Label lblNextSend;
        private TelreTia.Devices.Common.OPCCommunicationControl opcCommunicationControl;
        private System.Windows.Forms.CheckBox chkEndWeighingWhenNoAmount;
        private System.Windows.Forms.CheckBox chkHEXReader;
        private System.Windows.Forms.Label lblCurrency;
        private TelreTia.Common.UIControls.InputTextBox txtMinimumCredit;
        private System.Windows.Forms.Label lblMinimumCredit;
        private System.Windows.Forms.TabPage tpANPR;
        private System.Windows.Forms.Label lblANPRStableTimerUnit;
        private System.Windows.Forms.NumericUpDown nupANPRStableTimer;
        private System.Windows.Forms.Label lblANPRStableTimer;
        private TelreTia.Common.UIControls.InputTextBox txtANPRMinLoad;
        private System.Windows.Forms.Label lblANPRMinLoad;
        private System.Windows.Forms.Label lblANPRMinWeightUnit;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.GroupBox groupANPRParam;
        private System.Windows.Forms.GroupBox groupANPRTest;
        private System.Windows.Forms.ListBox listANPR;
        private System.Windows.Forms.Button btnANPRClear;
        private System.Windows.Forms.Label lblTestConnection;
        private System.Windows.Forms.Button btnTestConnection;
        private System.Windows.Forms.CheckBox chkAutoWeighing;
        private System.Windows.Forms.RadioButton chkUseCreditCard;
        private TelreTia.Common.UIControls.InputTextBox txtBankIPAddress;
        private System.Windows.Forms.Label label7;
        private TelreTia.Common.UIControls.InputTextBox txtBax;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkSplitWeighing;
        private System.Windows.Forms.CheckBox chkFreeQuantity;
        private System.Windows.Forms.CheckBox chkFreeTransactions;
        private TelreTia.Common.UIControls.InputTextBox txtFreeQuantity;
        private System.Windows.Forms.NumericUpDown nupFreeTransactions;
    }
}
