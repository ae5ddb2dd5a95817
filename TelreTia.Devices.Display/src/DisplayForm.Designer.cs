namespace TelreTia.Devices
{
    partial class DisplayForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayForm));
            this.serialCommunicationControl = new TelreTia.Devices.Common.SerialCommunicationControl();
            this.cmbReadModes = new TelreTia.Common.UIControls.ACComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tcpipCommunicationControl = new TelreTia.Devices.Common.TCPIPCommunicationControl();
            this.txtSend = new System.Windows.Forms.TextBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblDisplayDisplay1 = new System.Windows.Forms.Label();
            this.btnSend = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.tpTest = new System.Windows.Forms.TabPage();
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
            this.txtDisplayDescription = new TelreTia.Common.UIControls.InputTextBox();
            this.txtDisplayName = new TelreTia.Common.UIControls.InputTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabDetails = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.tpDetails = new System.Windows.Forms.TabPage();
            this.txtResetMask = new TelreTia.Common.UIControls.ACComboBox();
            this.lblResetMask = new System.Windows.Forms.Label();
            this.txtMask = new TelreTia.Common.UIControls.ACComboBox();
            this.lblMask = new System.Windows.Forms.Label();
            this.nupMessageEndChar = new System.Windows.Forms.NumericUpDown();
            this.lblMessageEndChar = new System.Windows.Forms.Label();
            this.nupMessageStartChar = new System.Windows.Forms.NumericUpDown();
            this.lblMessageStartChar = new System.Windows.Forms.Label();
            this.nupStopChar = new System.Windows.Forms.NumericUpDown();
            this.lblStopChar = new System.Windows.Forms.Label();
            this.nupStartChar = new System.Windows.Forms.NumericUpDown();
            this.lblStartChar = new System.Windows.Forms.Label();
            this.sStatus = new System.Windows.Forms.StatusStrip();
            this.sslCommunicationType = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslDeviceStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.tpTest.SuspendLayout();
            this.tpRead.SuspendLayout();
            this.tsMenu.SuspendLayout();
            this.tabDetails.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupMessageEndChar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupMessageStartChar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupStopChar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupStartChar)).BeginInit();
            this.sStatus.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.SuspendLayout();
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
            // txtSend
            // 
            this.txtSend.Location = new System.Drawing.Point(116, 16);
            this.txtSend.Name = "txtSend";
            this.txtSend.Size = new System.Drawing.Size(105, 20);
            this.txtSend.TabIndex = 13;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Tara.ico");
            // 
            // lblDisplayDisplay1
            // 
            this.lblDisplayDisplay1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDisplayDisplay1.BackColor = System.Drawing.Color.Black;
            this.lblDisplayDisplay1.Font = new System.Drawing.Font("DS-Digital", 48F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDisplayDisplay1.ForeColor = System.Drawing.Color.Red;
            this.lblDisplayDisplay1.Location = new System.Drawing.Point(0, 0);
            this.lblDisplayDisplay1.Name = "lblDisplayDisplay1";
            this.lblDisplayDisplay1.Size = new System.Drawing.Size(457, 64);
            this.lblDisplayDisplay1.TabIndex = 0;
            this.lblDisplayDisplay1.Text = "Disconnected";
            this.lblDisplayDisplay1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(242, 16);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(82, 23);
            this.btnSend.TabIndex = 17;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(28, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "Text";
            // 
            // tpTest
            // 
            this.tpTest.Controls.Add(this.btnSend);
            this.tpTest.Controls.Add(this.label7);
            this.tpTest.Controls.Add(this.txtSend);
            this.tpTest.Location = new System.Drawing.Point(4, 22);
            this.tpTest.Name = "tpTest";
            this.tpTest.Size = new System.Drawing.Size(449, 197);
            this.tpTest.TabIndex = 4;
            this.tpTest.Text = "Test";
            this.tpTest.UseVisualStyleBackColor = true;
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
            // txtDisplayDescription
            // 
            this.txtDisplayDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtDisplayDescription.DisplayMask = null;
            this.txtDisplayDescription.ErrorIconOnLeft = false;
            this.txtDisplayDescription.Location = new System.Drawing.Point(114, 41);
            this.txtDisplayDescription.MaskColor = System.Drawing.Color.Yellow;
            this.txtDisplayDescription.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtDisplayDescription.MaskedDecimalDigits = 0;
            this.txtDisplayDescription.Multiline = true;
            this.txtDisplayDescription.Name = "txtDisplayDescription";
            this.txtDisplayDescription.Required = false;
            this.txtDisplayDescription.Size = new System.Drawing.Size(313, 124);
            this.txtDisplayDescription.TabIndex = 2;
            // 
            // txtDisplayName
            // 
            this.txtDisplayName.BackColor = System.Drawing.Color.LightPink;
            this.txtDisplayName.DisplayMask = null;
            this.txtDisplayName.ErrorIconOnLeft = false;
            this.txtDisplayName.Location = new System.Drawing.Point(114, 15);
            this.txtDisplayName.MaskColor = System.Drawing.Color.Yellow;
            this.txtDisplayName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtDisplayName.MaskedDecimalDigits = 0;
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.Required = true;
            this.txtDisplayName.Size = new System.Drawing.Size(313, 20);
            this.txtDisplayName.TabIndex = 1;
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
            this.tpGeneral.Controls.Add(this.txtDisplayDescription);
            this.tpGeneral.Controls.Add(this.txtDisplayName);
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
            // tpDetails
            // 
            this.tpDetails.Controls.Add(this.txtResetMask);
            this.tpDetails.Controls.Add(this.lblResetMask);
            this.tpDetails.Controls.Add(this.txtMask);
            this.tpDetails.Controls.Add(this.lblMask);
            this.tpDetails.Controls.Add(this.nupMessageEndChar);
            this.tpDetails.Controls.Add(this.lblMessageEndChar);
            this.tpDetails.Controls.Add(this.nupMessageStartChar);
            this.tpDetails.Controls.Add(this.lblMessageStartChar);
            this.tpDetails.Controls.Add(this.nupStopChar);
            this.tpDetails.Controls.Add(this.lblStopChar);
            this.tpDetails.Controls.Add(this.nupStartChar);
            this.tpDetails.Controls.Add(this.lblStartChar);
            this.tpDetails.Location = new System.Drawing.Point(4, 22);
            this.tpDetails.Name = "tpDetails";
            this.tpDetails.Size = new System.Drawing.Size(449, 197);
            this.tpDetails.TabIndex = 5;
            this.tpDetails.Text = "Details";
            this.tpDetails.UseVisualStyleBackColor = true;
            // 
            // txtResetMask
            // 
            this.txtResetMask.AutoComplete = false;
            this.txtResetMask.BackColor = System.Drawing.SystemColors.Window;
            this.txtResetMask.DisplayMember = "ItemText";
            this.txtResetMask.Items.AddRange(new object[] {
            "%0______    "});
            this.txtResetMask.Location = new System.Drawing.Point(31, 126);
            this.txtResetMask.MaskColor = System.Drawing.Color.Yellow;
            this.txtResetMask.Name = "txtResetMask";
            this.txtResetMask.Required = false;
            this.txtResetMask.Size = new System.Drawing.Size(394, 21);
            this.txtResetMask.TabIndex = 31;
            this.txtResetMask.ValueMember = "ItemValue";
            // 
            // lblResetMask
            // 
            this.lblResetMask.AutoSize = true;
            this.lblResetMask.Location = new System.Drawing.Point(28, 110);
            this.lblResetMask.Name = "lblResetMask";
            this.lblResetMask.Size = new System.Drawing.Size(63, 13);
            this.lblResetMask.TabIndex = 32;
            this.lblResetMask.Text = "Reset mask";
            // 
            // txtMask
            // 
            this.txtMask.AutoComplete = false;
            this.txtMask.BackColor = System.Drawing.SystemColors.Window;
            this.txtMask.DisplayMember = "ItemText";
            this.txtMask.Items.AddRange(new object[] {
            "%0<PING>_</PING>#####KGG<TL>RED:R,GREEN:G,TRESHOLD:400</TL>",
            "%0######KGG<TL>RED:R,GREEN:G,TRESHOLD:400</TL>",
            "%0<PING>_</PING>#####KGG ",
            "%0######KGG "});
            this.txtMask.Location = new System.Drawing.Point(31, 87);
            this.txtMask.MaskColor = System.Drawing.Color.Yellow;
            this.txtMask.Name = "txtMask";
            this.txtMask.Required = false;
            this.txtMask.Size = new System.Drawing.Size(394, 21);
            this.txtMask.TabIndex = 29;
            this.txtMask.ValueMember = "ItemValue";
            // 
            // lblMask
            // 
            this.lblMask.AutoSize = true;
            this.lblMask.Location = new System.Drawing.Point(28, 71);
            this.lblMask.Name = "lblMask";
            this.lblMask.Size = new System.Drawing.Size(33, 13);
            this.lblMask.TabIndex = 30;
            this.lblMask.Text = "Mask";
            // 
            // nupMessageEndChar
            // 
            this.nupMessageEndChar.Location = new System.Drawing.Point(385, 46);
            this.nupMessageEndChar.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nupMessageEndChar.Name = "nupMessageEndChar";
            this.nupMessageEndChar.Size = new System.Drawing.Size(40, 20);
            this.nupMessageEndChar.TabIndex = 27;
            this.nupMessageEndChar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMessageEndChar
            // 
            this.lblMessageEndChar.AutoSize = true;
            this.lblMessageEndChar.Location = new System.Drawing.Point(257, 48);
            this.lblMessageEndChar.Name = "lblMessageEndChar";
            this.lblMessageEndChar.Size = new System.Drawing.Size(119, 13);
            this.lblMessageEndChar.TabIndex = 28;
            this.lblMessageEndChar.Text = "Message end character";
            // 
            // nupMessageStartChar
            // 
            this.nupMessageStartChar.Location = new System.Drawing.Point(385, 20);
            this.nupMessageStartChar.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nupMessageStartChar.Name = "nupMessageStartChar";
            this.nupMessageStartChar.Size = new System.Drawing.Size(40, 20);
            this.nupMessageStartChar.TabIndex = 25;
            this.nupMessageStartChar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMessageStartChar
            // 
            this.lblMessageStartChar.AutoSize = true;
            this.lblMessageStartChar.Location = new System.Drawing.Point(257, 22);
            this.lblMessageStartChar.Name = "lblMessageStartChar";
            this.lblMessageStartChar.Size = new System.Drawing.Size(121, 13);
            this.lblMessageStartChar.TabIndex = 26;
            this.lblMessageStartChar.Text = "Message start character";
            // 
            // nupStopChar
            // 
            this.nupStopChar.Location = new System.Drawing.Point(156, 46);
            this.nupStopChar.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nupStopChar.Name = "nupStopChar";
            this.nupStopChar.Size = new System.Drawing.Size(40, 20);
            this.nupStopChar.TabIndex = 23;
            this.nupStopChar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblStopChar
            // 
            this.lblStopChar.AutoSize = true;
            this.lblStopChar.Location = new System.Drawing.Point(28, 48);
            this.lblStopChar.Name = "lblStopChar";
            this.lblStopChar.Size = new System.Drawing.Size(77, 13);
            this.lblStopChar.TabIndex = 24;
            this.lblStopChar.Text = "Stop character";
            // 
            // nupStartChar
            // 
            this.nupStartChar.Location = new System.Drawing.Point(156, 20);
            this.nupStartChar.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nupStartChar.Name = "nupStartChar";
            this.nupStartChar.Size = new System.Drawing.Size(40, 20);
            this.nupStartChar.TabIndex = 21;
            this.nupStartChar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblStartChar
            // 
            this.lblStartChar.AutoSize = true;
            this.lblStartChar.Location = new System.Drawing.Point(28, 22);
            this.lblStartChar.Name = "lblStartChar";
            this.lblStartChar.Size = new System.Drawing.Size(77, 13);
            this.lblStartChar.TabIndex = 22;
            this.lblStartChar.Text = "Start character";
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
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblDisplayDisplay1);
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
            // 
            // DisplayForm
            // 
            this.AllowedStates = TelreTia.Common.UIControls.ContentStates.Float;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 333);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "DisplayForm";
            this.ShowHint = TelreTia.Common.UIControls.DockState.Float;
            this.TabText = "Display";
            this.Text = "Display";
            this.Load += new System.EventHandler(this.DisplayForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DisplayForm_FormClosing);
            this.tpTest.ResumeLayout(false);
            this.tpTest.PerformLayout();
            this.tpRead.ResumeLayout(false);
            this.tpRead.PerformLayout();
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            this.tabDetails.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpDetails.ResumeLayout(false);
            this.tpDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupMessageEndChar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupMessageStartChar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupStopChar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupStartChar)).EndInit();
            this.sStatus.ResumeLayout(false);
            this.sStatus.PerformLayout();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TelreTia.Devices.Common.SerialCommunicationControl serialCommunicationControl;
        private TelreTia.Common.UIControls.ACComboBox cmbReadModes;
        private System.Windows.Forms.Label label4;
        private TelreTia.Devices.Common.TCPIPCommunicationControl tcpipCommunicationControl;
        private System.Windows.Forms.TextBox txtSend;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lblDisplayDisplay1;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TabPage tpTest;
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
        private TelreTia.Common.UIControls.InputTextBox txtDisplayDescription;
        private TelreTia.Common.UIControls.InputTextBox txtDisplayName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabControl tabDetails;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.StatusStrip sStatus;
        private System.Windows.Forms.ToolStripStatusLabel sslCommunicationType;
        private System.Windows.Forms.ToolStripStatusLabel sslDeviceStatus;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.TabPage tpDetails;
        private System.Windows.Forms.NumericUpDown nupMessageEndChar;
        private System.Windows.Forms.Label lblMessageEndChar;
        private System.Windows.Forms.NumericUpDown nupMessageStartChar;
        private System.Windows.Forms.Label lblMessageStartChar;
        private System.Windows.Forms.NumericUpDown nupStopChar;
        private System.Windows.Forms.Label lblStopChar;
        private System.Windows.Forms.NumericUpDown nupStartChar;
        private System.Windows.Forms.Label lblStartChar;
        private TelreTia.Common.UIControls.ACComboBox txtMask;
        private System.Windows.Forms.Label lblMask;
        private TelreTia.Common.UIControls.ACComboBox txtResetMask;
        private System.Windows.Forms.Label lblResetMask;
    }
}
