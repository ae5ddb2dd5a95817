namespace TelreTia.Devices
{
    partial class DigitalIOForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DigitalIOForm));
            this.lblDigitalIODisplay1 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.sStatus = new System.Windows.Forms.StatusStrip();
            this.sslCommunicationType = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslDeviceStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.picPortIN0 = new System.Windows.Forms.PictureBox();
            this.btnShowInputs = new System.Windows.Forms.Button();
            this.lblCard0 = new System.Windows.Forms.Label();
            this.picPort0 = new System.Windows.Forms.PictureBox();
            this.tabDetails = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.cmbClasses = new TelreTia.Common.UIControls.ACComboBox();
            this.lblClass = new System.Windows.Forms.Label();
            this.chkAutoStart = new System.Windows.Forms.CheckBox();
            this.chkShowDevice = new System.Windows.Forms.CheckBox();
            this.txtDigitalIODescription = new TelreTia.Common.UIControls.InputTextBox();
            this.txtDigitalIOName = new TelreTia.Common.UIControls.InputTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tpRead = new System.Windows.Forms.TabPage();
            this.cmbReadModes = new TelreTia.Common.UIControls.ACComboBox();
            this.serialCommunicationControl = new TelreTia.Devices.Common.SerialCommunicationControl();
            this.label4 = new System.Windows.Forms.Label();
            this.tcpipCommunicationControl = new TelreTia.Devices.Common.TCPIPCommunicationControl();
            this.tpDetails = new System.Windows.Forms.TabPage();
            this.txtAddress = new TelreTia.Common.UIControls.InputTextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.nupContacts = new System.Windows.Forms.NumericUpDown();
            this.nupCardNumber = new System.Windows.Forms.NumericUpDown();
            this.lblPortsCount = new System.Windows.Forms.Label();
            this.lblCardNumber = new System.Windows.Forms.Label();
            this.tsMenu = new System.Windows.Forms.ToolStrip();
            this.tsbReset = new System.Windows.Forms.ToolStripButton();
            this.tsbStartStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDetails = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.toolTip0 = new System.Windows.Forms.ToolTip(this.components);
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.sStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPortIN0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPort0)).BeginInit();
            this.tabDetails.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpRead.SuspendLayout();
            this.tpDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupCardNumber)).BeginInit();
            this.tsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDigitalIODisplay1
            // 
            this.lblDigitalIODisplay1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDigitalIODisplay1.BackColor = System.Drawing.Color.Black;
            this.lblDigitalIODisplay1.Font = new System.Drawing.Font("DS-Digital", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDigitalIODisplay1.ForeColor = System.Drawing.Color.Gold;
            this.lblDigitalIODisplay1.Location = new System.Drawing.Point(-101, 0);
            this.lblDigitalIODisplay1.Name = "lblDigitalIODisplay1";
            this.lblDigitalIODisplay1.Size = new System.Drawing.Size(831, 64);
            this.lblDigitalIODisplay1.TabIndex = 0;
            this.lblDigitalIODisplay1.Text = "Disconnected";
            this.lblDigitalIODisplay1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Tara.ico");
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
            this.toolStripContainer1.ContentPanel.Controls.Add(this.picPortIN0);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.btnShowInputs);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblCard0);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.picPort0);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tabDetails);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lblDigitalIODisplay1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(730, 279);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(730, 332);
            this.toolStripContainer1.TabIndex = 8;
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
            this.sStatus.Size = new System.Drawing.Size(730, 22);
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
            // picPortIN0
            // 
            this.picPortIN0.BackColor = System.Drawing.Color.Black;
            this.picPortIN0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPortIN0.Image = global::TelreTia.Devices.Properties.Resources.LightOff;
            this.picPortIN0.Location = new System.Drawing.Point(676, 16);
            this.picPortIN0.Name = "picPortIN0";
            this.picPortIN0.Size = new System.Drawing.Size(32, 32);
            this.picPortIN0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPortIN0.TabIndex = 12;
            this.picPortIN0.TabStop = false;
            this.picPortIN0.Tag = "IN0";
            this.toolTip0.SetToolTip(this.picPortIN0, "IN 0");
            // 
            // btnShowInputs
            // 
            this.btnShowInputs.BackColor = System.Drawing.Color.Black;
            this.btnShowInputs.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnShowInputs.ForeColor = System.Drawing.Color.White;
            this.btnShowInputs.Location = new System.Drawing.Point(424, 40);
            this.btnShowInputs.Name = "btnShowInputs";
            this.btnShowInputs.Size = new System.Drawing.Size(20, 23);
            this.btnShowInputs.TabIndex = 10;
            this.btnShowInputs.Text = ">";
            this.btnShowInputs.UseVisualStyleBackColor = false;
            this.btnShowInputs.Click += new System.EventHandler(this.btnShowInputs_Click);
            // 
            // lblCard0
            // 
            this.lblCard0.AutoSize = true;
            this.lblCard0.BackColor = System.Drawing.Color.Black;
            this.lblCard0.ForeColor = System.Drawing.Color.Cyan;
            this.lblCard0.Location = new System.Drawing.Point(25, 25);
            this.lblCard0.Name = "lblCard0";
            this.lblCard0.Size = new System.Drawing.Size(80, 13);
            this.lblCard0.TabIndex = 9;
            this.lblCard0.Tag = "lbl";
            this.lblCard0.Text = "Card 0 [07 - 00]";
            // 
            // picPort0
            // 
            this.picPort0.BackColor = System.Drawing.Color.Black;
            this.picPort0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPort0.Image = global::TelreTia.Devices.Properties.Resources.LightOff;
            this.picPort0.Location = new System.Drawing.Point(386, 16);
            this.picPort0.Name = "picPort0";
            this.picPort0.Size = new System.Drawing.Size(32, 32);
            this.picPort0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPort0.TabIndex = 1;
            this.picPort0.TabStop = false;
            this.picPort0.Tag = "OUT0";
            this.toolTip0.SetToolTip(this.picPort0, "OUT 0");
            this.picPort0.Click += new System.EventHandler(this.PortsClicked);
            // 
            // tabDetails
            // 
            this.tabDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabDetails.Controls.Add(this.tpGeneral);
            this.tabDetails.Controls.Add(this.tpRead);
            this.tabDetails.Controls.Add(this.tpDetails);
            this.tabDetails.Location = new System.Drawing.Point(0, 66);
            this.tabDetails.Name = "tabDetails";
            this.tabDetails.SelectedIndex = 0;
            this.tabDetails.Size = new System.Drawing.Size(730, 223);
            this.tabDetails.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.cmbClasses);
            this.tpGeneral.Controls.Add(this.lblClass);
            this.tpGeneral.Controls.Add(this.chkAutoStart);
            this.tpGeneral.Controls.Add(this.chkShowDevice);
            this.tpGeneral.Controls.Add(this.txtDigitalIODescription);
            this.tpGeneral.Controls.Add(this.txtDigitalIOName);
            this.tpGeneral.Controls.Add(this.label3);
            this.tpGeneral.Controls.Add(this.label2);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(722, 197);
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
            this.cmbClasses.Items.AddRange(new object[] {
            "Moxa PCI 7250",
            "ICP CON 7188EA",
            "Moxa E1212 TCP",
            "Adam 6052",
            "Moxa PCI 7230",
            "Moxa PCI 7260",
            "Moxa E1214 TCP",
            "Artemis Serial"});
            this.cmbClasses.Location = new System.Drawing.Point(114, 6);
            this.cmbClasses.MaskColor = System.Drawing.Color.Yellow;
            this.cmbClasses.MaxDropDownItems = 20;
            this.cmbClasses.Name = "cmbClasses";
            this.cmbClasses.Required = true;
            this.cmbClasses.Size = new System.Drawing.Size(313, 21);
            this.cmbClasses.TabIndex = 0;
            this.cmbClasses.ValueMember = "ItemValue";
            this.cmbClasses.Leave += new System.EventHandler(this.cmbClasses_Leave);
            // 
            // lblClass
            // 
            this.lblClass.AutoSize = true;
            this.lblClass.Location = new System.Drawing.Point(15, 9);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new System.Drawing.Size(32, 13);
            this.lblClass.TabIndex = 14;
            this.lblClass.Text = "Class";
            // 
            // chkAutoStart
            // 
            this.chkAutoStart.AutoSize = true;
            this.chkAutoStart.Checked = true;
            this.chkAutoStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoStart.Location = new System.Drawing.Point(244, 171);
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
            this.chkShowDevice.Location = new System.Drawing.Point(114, 171);
            this.chkShowDevice.Name = "chkShowDevice";
            this.chkShowDevice.Size = new System.Drawing.Size(88, 17);
            this.chkShowDevice.TabIndex = 3;
            this.chkShowDevice.Text = "Show device";
            this.chkShowDevice.UseVisualStyleBackColor = true;
            // 
            // txtDigitalIODescription
            // 
            this.txtDigitalIODescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtDigitalIODescription.DisplayMask = null;
            this.txtDigitalIODescription.ErrorIconOnLeft = false;
            this.txtDigitalIODescription.Location = new System.Drawing.Point(114, 59);
            this.txtDigitalIODescription.MaskColor = System.Drawing.Color.Yellow;
            this.txtDigitalIODescription.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtDigitalIODescription.MaskedDecimalDigits = 0;
            this.txtDigitalIODescription.Multiline = true;
            this.txtDigitalIODescription.Name = "txtDigitalIODescription";
            this.txtDigitalIODescription.Required = false;
            this.txtDigitalIODescription.Size = new System.Drawing.Size(313, 106);
            this.txtDigitalIODescription.TabIndex = 2;
            // 
            // txtDigitalIOName
            // 
            this.txtDigitalIOName.BackColor = System.Drawing.Color.LightPink;
            this.txtDigitalIOName.DisplayMask = null;
            this.txtDigitalIOName.ErrorIconOnLeft = false;
            this.txtDigitalIOName.Location = new System.Drawing.Point(114, 33);
            this.txtDigitalIOName.MaskColor = System.Drawing.Color.Yellow;
            this.txtDigitalIOName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtDigitalIOName.MaskedDecimalDigits = 0;
            this.txtDigitalIOName.Name = "txtDigitalIOName";
            this.txtDigitalIOName.Required = true;
            this.txtDigitalIOName.Size = new System.Drawing.Size(313, 20);
            this.txtDigitalIOName.TabIndex = 1;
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
            // tpRead
            // 
            this.tpRead.Controls.Add(this.cmbReadModes);
            this.tpRead.Controls.Add(this.serialCommunicationControl);
            this.tpRead.Controls.Add(this.label4);
            this.tpRead.Controls.Add(this.tcpipCommunicationControl);
            this.tpRead.Location = new System.Drawing.Point(4, 22);
            this.tpRead.Name = "tpRead";
            this.tpRead.Padding = new System.Windows.Forms.Padding(3);
            this.tpRead.Size = new System.Drawing.Size(722, 197);
            this.tpRead.TabIndex = 2;
            this.tpRead.Text = "Hardware setup";
            this.tpRead.UseVisualStyleBackColor = true;
            // 
            // cmbReadModes
            // 
            this.cmbReadModes.AutoComplete = true;
            this.cmbReadModes.BackColor = System.Drawing.Color.LightPink;
            this.cmbReadModes.DisplayMember = "ItemText";
            this.cmbReadModes.FormattingEnabled = true;
            this.cmbReadModes.GroupMember = "";
            this.cmbReadModes.Location = new System.Drawing.Point(114, 5);
            this.cmbReadModes.MaskColor = System.Drawing.Color.Yellow;
            this.cmbReadModes.MaxDropDownItems = 20;
            this.cmbReadModes.Name = "cmbReadModes";
            this.cmbReadModes.Required = true;
            this.cmbReadModes.Size = new System.Drawing.Size(308, 21);
            this.cmbReadModes.TabIndex = 13;
            this.cmbReadModes.ValueMember = "ItemValue";
            this.cmbReadModes.SelectedValueChanged += new System.EventHandler(this.cmbReadModes_SelectedValueChanged);
            // 
            // serialCommunicationControl
            // 
            this.serialCommunicationControl.BaudRates = TelreTia.Devices.Common.BaudRates.Br300;
            this.serialCommunicationControl.DataBits = TelreTia.Devices.Common.DataBits.Db5;
            this.serialCommunicationControl.DTREnabled = false;
            this.serialCommunicationControl.Handshake = System.IO.Ports.Handshake.None;
            this.serialCommunicationControl.Location = new System.Drawing.Point(6, 32);
            this.serialCommunicationControl.Name = "serialCommunicationControl";
            this.serialCommunicationControl.Parity = System.IO.Ports.Parity.None;
            this.serialCommunicationControl.PortName = "COM3";
            this.serialCommunicationControl.ReadTimeout = 0;
            this.serialCommunicationControl.RTSEnabled = false;
            this.serialCommunicationControl.Size = new System.Drawing.Size(432, 156);
            this.serialCommunicationControl.StopBits = System.IO.Ports.StopBits.None;
            this.serialCommunicationControl.TabIndex = 11;
            this.serialCommunicationControl.WriteTimeout = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Comm. type";
            // 
            // tcpipCommunicationControl
            // 
            this.tcpipCommunicationControl.IPAddress = "";
            this.tcpipCommunicationControl.Location = new System.Drawing.Point(6, 32);
            this.tcpipCommunicationControl.Name = "tcpipCommunicationControl";
            this.tcpipCommunicationControl.Size = new System.Drawing.Size(432, 81);
            this.tcpipCommunicationControl.TabIndex = 9;
            this.tcpipCommunicationControl.TCPPort = 0;
            // 
            // tpDetails
            // 
            this.tpDetails.Controls.Add(this.txtAddress);
            this.tpDetails.Controls.Add(this.lblAddress);
            this.tpDetails.Controls.Add(this.nupContacts);
            this.tpDetails.Controls.Add(this.nupCardNumber);
            this.tpDetails.Controls.Add(this.lblPortsCount);
            this.tpDetails.Controls.Add(this.lblCardNumber);
            this.tpDetails.Location = new System.Drawing.Point(4, 22);
            this.tpDetails.Name = "tpDetails";
            this.tpDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tpDetails.Size = new System.Drawing.Size(722, 197);
            this.tpDetails.TabIndex = 1;
            this.tpDetails.Text = "Details";
            this.tpDetails.UseVisualStyleBackColor = true;
            // 
            // txtAddress
            // 
            this.txtAddress.BackColor = System.Drawing.SystemColors.Window;
            this.txtAddress.DisplayMask = null;
            this.txtAddress.ErrorIconOnLeft = false;
            this.txtAddress.Location = new System.Drawing.Point(114, 6);
            this.txtAddress.MaskColor = System.Drawing.Color.Yellow;
            this.txtAddress.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtAddress.MaskedDecimalDigits = 0;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Required = false;
            this.txtAddress.Size = new System.Drawing.Size(107, 20);
            this.txtAddress.TabIndex = 63;
            this.txtAddress.Text = "0000";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(15, 9);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(45, 13);
            this.lblAddress.TabIndex = 64;
            this.lblAddress.Text = "Address";
            // 
            // nupContacts
            // 
            this.nupContacts.Increment = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nupContacts.Location = new System.Drawing.Point(114, 58);
            this.nupContacts.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.nupContacts.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nupContacts.Name = "nupContacts";
            this.nupContacts.Size = new System.Drawing.Size(40, 20);
            this.nupContacts.TabIndex = 60;
            this.nupContacts.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nupContacts.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // nupCardNumber
            // 
            this.nupCardNumber.Location = new System.Drawing.Point(114, 32);
            this.nupCardNumber.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nupCardNumber.Name = "nupCardNumber";
            this.nupCardNumber.Size = new System.Drawing.Size(40, 20);
            this.nupCardNumber.TabIndex = 59;
            this.nupCardNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPortsCount
            // 
            this.lblPortsCount.AutoSize = true;
            this.lblPortsCount.Location = new System.Drawing.Point(15, 60);
            this.lblPortsCount.Name = "lblPortsCount";
            this.lblPortsCount.Size = new System.Drawing.Size(61, 13);
            this.lblPortsCount.TabIndex = 62;
            this.lblPortsCount.Text = "Ports count";
            // 
            // lblCardNumber
            // 
            this.lblCardNumber.AutoSize = true;
            this.lblCardNumber.Location = new System.Drawing.Point(15, 34);
            this.lblCardNumber.Name = "lblCardNumber";
            this.lblCardNumber.Size = new System.Drawing.Size(67, 13);
            this.lblCardNumber.TabIndex = 61;
            this.lblCardNumber.Text = "Card number";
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
            this.tsMenu.MouseEnter += new System.EventHandler(this.tsMenu_MouseEnter);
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
            // toolTip0
            // 
            this.toolTip0.IsBalloon = true;
            // 
            // DigitalIOForm
            // 
            this.AllowedStates = TelreTia.Common.UIControls.ContentStates.Float;
            this.AllowRedocking = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(730, 332);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "DigitalIOForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TabText = "Digital IO";
            this.Text = "Digital IO";
            this.Load += new System.EventHandler(this.DigitalIOForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DigitalIOForm_FormClosing);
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
            ((System.ComponentModel.ISupportInitialize)(this.picPortIN0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPort0)).EndInit();
            this.tabDetails.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpRead.ResumeLayout(false);
            this.tpRead.PerformLayout();
            this.tpDetails.ResumeLayout(false);
            this.tpDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupContacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupCardNumber)).EndInit();
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            this.ResumeLayout(false);

        }
        #region UI Elements
        private System.Windows.Forms.Label lblDigitalIODisplay1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.StatusStrip sStatus;
        private System.Windows.Forms.ToolStripButton tsbReset;
        private System.Windows.Forms.ToolStripButton tsbStartStop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbDetails;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.TabControl tabDetails;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private TelreTia.Common.UIControls.InputTextBox txtDigitalIODescription;
        private TelreTia.Common.UIControls.InputTextBox txtDigitalIOName;
        private System.Windows.Forms.PictureBox picPort0;
        private System.Windows.Forms.ToolStrip tsMenu;
        private System.Windows.Forms.ToolStripStatusLabel sslCommunicationType;
        private System.Windows.Forms.ToolStripStatusLabel sslDeviceStatus;
        private System.Windows.Forms.TabPage tpDetails;
        private System.Windows.Forms.NumericUpDown nupContacts, nupCardNumber;
        private System.Windows.Forms.Label lblPortsCount, lblCardNumber, lblCard0;
        private System.Windows.Forms.ToolTip toolTip0;
        private System.Windows.Forms.CheckBox chkAutoStart;
        private System.Windows.Forms.CheckBox chkShowDevice;
        private System.Windows.Forms.Button btnShowInputs;
        private System.Windows.Forms.PictureBox picPortIN0;
        private System.Drawing.Size m_DefaultContactSize = new System.Drawing.Size(0, 0);
        private System.Drawing.Point m_DefaultContactLocation = new System.Drawing.Point(0, 0);
        private System.Drawing.Point m_DefaultContactINLocation = new System.Drawing.Point(0, 0);
        private System.Windows.Forms.TabPage tpRead;
        private TelreTia.Devices.Common.TCPIPCommunicationControl tcpipCommunicationControl;
        private TelreTia.Devices.Common.SerialCommunicationControl serialCommunicationControl;
        private System.Windows.Forms.Label label4;
        private TelreTia.Common.UIControls.ACComboBox cmbReadModes;
        private TelreTia.Common.UIControls.InputTextBox txtAddress;
        private System.Windows.Forms.Label lblAddress;
        private TelreTia.Common.UIControls.ACComboBox cmbClasses;
        private System.Windows.Forms.Label lblClass;
        #endregion
    }
}
