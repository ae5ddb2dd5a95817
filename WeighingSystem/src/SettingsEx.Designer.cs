namespace Weighing_System
{
    partial class SettingsEx
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpApplication = new System.Windows.Forms.TabPage();
            this.tpDepartment = new System.Windows.Forms.TabPage();
            this.tpMachine = new System.Windows.Forms.TabPage();
            this.tpUser = new System.Windows.Forms.TabPage();
            this.tpOptions = new System.Windows.Forms.TabPage();
            this.tpPrinters = new System.Windows.Forms.TabPage();
            this.tpDevices = new System.Windows.Forms.TabPage();
            this.tpCameras = new System.Windows.Forms.TabPage();
            this.tpTerminals = new System.Windows.Forms.TabPage();
            this.tpRFID = new System.Windows.Forms.TabPage();
            this.tpMoistureReaders = new System.Windows.Forms.TabPage();
            this.tpPayments = new System.Windows.Forms.TabPage();
            this.tpOtherDevices = new System.Windows.Forms.TabPage();
            this.tpLicense = new System.Windows.Forms.TabPage();
            this.pgApplication = new System.Windows.Forms.PropertyGrid();
            this.pgDepartment = new System.Windows.Forms.PropertyGrid();
            this.pgMachine = new System.Windows.Forms.PropertyGrid();
            this.pgUser = new System.Windows.Forms.PropertyGrid();
            this.lblBusinessTypes = new System.Windows.Forms.Label();
            this.cboBusinessTypes = new System.Windows.Forms.ComboBox();
            this.lblMeasurementUnits = new System.Windows.Forms.Label();
            this.cboMeasurementUnits = new System.Windows.Forms.ComboBox();
            this.lblUnitPriceUnit = new System.Windows.Forms.Label();
            this.cmbUnitPriceMU = new System.Windows.Forms.ComboBox();
            this.lblTicketTemplate = new System.Windows.Forms.Label();
            this.cboTicketTemplate = new System.Windows.Forms.ComboBox();
            this.lblSecondTicketTemplate = new System.Windows.Forms.Label();
            this.cboSecondTicketTemplate = new System.Windows.Forms.ComboBox();
            this.lblMachineTicketTemplate = new System.Windows.Forms.Label();
            this.cboMachineTicketTemplate = new System.Windows.Forms.ComboBox();
            this.lblExportType = new System.Windows.Forms.Label();
            this.cboExportType = new System.Windows.Forms.ComboBox();
            this.lblLawExportType = new System.Windows.Forms.Label();
            this.cboLawExportType = new System.Windows.Forms.ComboBox();
            this.lblUserLanguage = new System.Windows.Forms.Label();
            this.cboUserLanguage = new System.Windows.Forms.ComboBox();
            this.lblGroupEmailTypes = new System.Windows.Forms.Label();
            this.cboGroupEmailTypes = new System.Windows.Forms.ComboBox();
            this.lblCashDrawer = new System.Windows.Forms.Label();
            this.cmbCashDrawer = new System.Windows.Forms.ComboBox();
            this.lblFingerprintReader = new System.Windows.Forms.Label();
            this.cmbFingerprintReader = new System.Windows.Forms.ComboBox();
            this.lblAdvancedRounding = new System.Windows.Forms.Label();
            this.cmbAdvancedRounding = new System.Windows.Forms.ComboBox();
            this.chkDefaultTicketDirection = new System.Windows.Forms.CheckBox();
            this.btnRunScript = new System.Windows.Forms.Button();
            this.lblPrinter = new System.Windows.Forms.Label();
            this.txtPrinter = new System.Windows.Forms.TextBox();
            this.btnSelectPrinter = new System.Windows.Forms.Button();
            this.lblSecondPrinter = new System.Windows.Forms.Label();
            this.txtSecondPrinter = new System.Windows.Forms.TextBox();
            this.btnSelectPrinter2 = new System.Windows.Forms.Button();
            this.lblUserPrinter = new System.Windows.Forms.Label();
            this.txtUserPrinter = new System.Windows.Forms.TextBox();
            this.btnSelectUserPrinter = new System.Windows.Forms.Button();
            this.lblPCPrinter = new System.Windows.Forms.Label();
            this.txtPCPrinter = new System.Windows.Forms.TextBox();
            this.btnSelectPCPrinter = new System.Windows.Forms.Button();
            this.lblExportFolder = new System.Windows.Forms.Label();
            this.txtExportFolder = new System.Windows.Forms.TextBox();
            this.btnSelectExportFolder = new System.Windows.Forms.Button();
            this.lblLawExportFolder = new System.Windows.Forms.Label();
            this.txtLawExportFolder = new System.Windows.Forms.TextBox();
            this.btnSelectLawExportFolder = new System.Windows.Forms.Button();
            this.lblMediaFolder = new System.Windows.Forms.Label();
            this.txtMediaFolder = new System.Windows.Forms.TextBox();
            this.btnMediaFolder = new System.Windows.Forms.Button();
            this.lblMediaTemplate = new System.Windows.Forms.Label();
            this.txtMediaTemplate = new System.Windows.Forms.TextBox();
            this.btnMediaTemplate = new System.Windows.Forms.Button();
            this.lvwScales = new System.Windows.Forms.ListView();
            this.tsScales = new System.Windows.Forms.ToolStrip();
            this.lvwScalesColumn1 = new System.Windows.Forms.ColumnHeader();
            this.lvwScalesColumn2 = new System.Windows.Forms.ColumnHeader();
            this.lvwScalesColumn3 = new System.Windows.Forms.ColumnHeader();
            this.tsbAddScale = new System.Windows.Forms.ToolStripButton();
            this.tsbAddScaleWizard = new System.Windows.Forms.ToolStripButton();
            this.tsbModifyScale = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteScale = new System.Windows.Forms.ToolStripButton();
            this.lvwCameras = new System.Windows.Forms.ListView();
            this.tsCameras = new System.Windows.Forms.ToolStrip();
            this.lvwCamerasColumn1 = new System.Windows.Forms.ColumnHeader();
            this.lvwCamerasColumn2 = new System.Windows.Forms.ColumnHeader();
            this.lvwCamerasColumn3 = new System.Windows.Forms.ColumnHeader();
            this.tsbAddCamera = new System.Windows.Forms.ToolStripButton();
            this.tsbModifyCamera = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteCamera = new System.Windows.Forms.ToolStripButton();
            this.lvwTerminals = new System.Windows.Forms.ListView();
            this.tsTerminals = new System.Windows.Forms.ToolStrip();
            this.lvwTerminalsColumn1 = new System.Windows.Forms.ColumnHeader();
            this.lvwTerminalsColumn2 = new System.Windows.Forms.ColumnHeader();
            this.lvwTerminalsColumn3 = new System.Windows.Forms.ColumnHeader();
            this.tsbAddTerminal = new System.Windows.Forms.ToolStripButton();
            this.tsbModifyTerminal = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteTerminal = new System.Windows.Forms.ToolStripButton();
            this.lvwRFID = new System.Windows.Forms.ListView();
            this.tsRFID = new System.Windows.Forms.ToolStrip();
            this.lvwRFIDColumn1 = new System.Windows.Forms.ColumnHeader();
            this.lvwRFIDColumn2 = new System.Windows.Forms.ColumnHeader();
            this.lvwRFIDColumn3 = new System.Windows.Forms.ColumnHeader();
            this.tsbAddRFID = new System.Windows.Forms.ToolStripButton();
            this.tsbModifyRFID = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteRFID = new System.Windows.Forms.ToolStripButton();
            this.lvwMoistureReaders = new System.Windows.Forms.ListView();
            this.tsMoistureReaders = new System.Windows.Forms.ToolStrip();
            this.lvwMoistureReadersColumn1 = new System.Windows.Forms.ColumnHeader();
            this.lvwMoistureReadersColumn2 = new System.Windows.Forms.ColumnHeader();
            this.lvwMoistureReadersColumn3 = new System.Windows.Forms.ColumnHeader();
            this.tsbAddMoistureReader = new System.Windows.Forms.ToolStripButton();
            this.tsbModifyMoistureReader = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteMoistureReader = new System.Windows.Forms.ToolStripButton();
            this.lvwPayments = new System.Windows.Forms.ListView();
            this.tsPayments = new System.Windows.Forms.ToolStrip();
            this.lvwPaymentsColumn1 = new System.Windows.Forms.ColumnHeader();
            this.lvwPaymentsColumn2 = new System.Windows.Forms.ColumnHeader();
            this.lvwPaymentsColumn3 = new System.Windows.Forms.ColumnHeader();
            this.tsbModifyPaymentTerminal = new System.Windows.Forms.ToolStripButton();
            this.tsbDeletePaymentTerminal = new System.Windows.Forms.ToolStripButton();
            this.tsddAddPayment = new System.Windows.Forms.ToolStripDropDownButton();
            this.cashMachineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnTerminalProgram = new System.Windows.Forms.Button();
            this.btnTerminalTicket = new System.Windows.Forms.Button();
            this.lblDLScanner = new System.Windows.Forms.Label();
            this.lblDLScannerName = new System.Windows.Forms.Label();
            this.btnCalibrate = new System.Windows.Forms.Button();
            this.btnScan = new System.Windows.Forms.Button();
            this.lblRegistrationInfo = new System.Windows.Forms.Label();
            this.lblPrepaidCode = new System.Windows.Forms.Label();
            this.txtPrepaidCode = new System.Windows.Forms.TextBox();
            this.btnPrepaidRegister = new System.Windows.Forms.Button();
            this.lnkRenewNow = new System.Windows.Forms.LinkLabel();
            this.tabControl1.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(640, 40);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(380, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(465, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(550, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpApplication);
            this.tabControl1.Controls.Add(this.tpDepartment);
            this.tabControl1.Controls.Add(this.tpMachine);
            this.tabControl1.Controls.Add(this.tpUser);
            this.tabControl1.Controls.Add(this.tpOptions);
            this.tabControl1.Controls.Add(this.tpPrinters);
            this.tabControl1.Controls.Add(this.tpDevices);
            this.tabControl1.Controls.Add(this.tpCameras);
            this.tabControl1.Controls.Add(this.tpTerminals);
            this.tabControl1.Controls.Add(this.tpRFID);
            this.tabControl1.Controls.Add(this.tpMoistureReaders);
            this.tabControl1.Controls.Add(this.tpPayments);
            this.tabControl1.Controls.Add(this.tpOtherDevices);
            this.tabControl1.Controls.Add(this.tpLicense);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // pgApplication
            // 
            this.pgApplication.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgApplication.Name = "pgApplication";
            this.pgApplication.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.ValueChanged);
            // 
            // pgDepartment
            // 
            this.pgDepartment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgDepartment.Name = "pgDepartment";
            this.pgDepartment.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.ValueChanged);
            // 
            // pgMachine
            // 
            this.pgMachine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgMachine.Name = "pgMachine";
            this.pgMachine.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.ValueChanged);
            // 
            // pgUser
            // 
            this.pgUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgUser.Name = "pgUser";
            this.pgUser.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.ValueChanged);
            // 
            // lblBusinessTypes
            // 
            this.lblBusinessTypes.Location = new System.Drawing.Point(12, 15);
            this.lblBusinessTypes.Name = "lblBusinessTypes";
            this.lblBusinessTypes.Size = new System.Drawing.Size(160, 20);
            this.lblBusinessTypes.Text = "Business type";
            // 
            // cboBusinessTypes
            // 
            this.cboBusinessTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBusinessTypes.Location = new System.Drawing.Point(180, 12);
            this.cboBusinessTypes.Name = "cboBusinessTypes";
            this.cboBusinessTypes.Size = new System.Drawing.Size(260, 21);
            this.cboBusinessTypes.DisplayMember = "ItemText";
            this.cboBusinessTypes.ValueMember = "Tag";
            this.cboBusinessTypes.SelectedValueChanged += new System.EventHandler(this.UpdateDefaultTicketDirection);
            // 
            // lblMeasurementUnits
            // 
            this.lblMeasurementUnits.Location = new System.Drawing.Point(12, 43);
            this.lblMeasurementUnits.Name = "lblMeasurementUnits";
            this.lblMeasurementUnits.Size = new System.Drawing.Size(160, 20);
            this.lblMeasurementUnits.Text = "Measurement unit";
            // 
            // cboMeasurementUnits
            // 
            this.cboMeasurementUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMeasurementUnits.Location = new System.Drawing.Point(180, 40);
            this.cboMeasurementUnits.Name = "cboMeasurementUnits";
            this.cboMeasurementUnits.Size = new System.Drawing.Size(260, 21);
            this.cboMeasurementUnits.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // lblUnitPriceUnit
            // 
            this.lblUnitPriceUnit.Location = new System.Drawing.Point(12, 71);
            this.lblUnitPriceUnit.Name = "lblUnitPriceUnit";
            this.lblUnitPriceUnit.Size = new System.Drawing.Size(160, 20);
            this.lblUnitPriceUnit.Text = "Unit price unit";
            // 
            // cmbUnitPriceMU
            // 
            this.cmbUnitPriceMU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnitPriceMU.Location = new System.Drawing.Point(180, 68);
            this.cmbUnitPriceMU.Name = "cmbUnitPriceMU";
            this.cmbUnitPriceMU.Size = new System.Drawing.Size(260, 21);
            this.cmbUnitPriceMU.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // lblTicketTemplate
            // 
            this.lblTicketTemplate.Location = new System.Drawing.Point(12, 99);
            this.lblTicketTemplate.Name = "lblTicketTemplate";
            this.lblTicketTemplate.Size = new System.Drawing.Size(160, 20);
            this.lblTicketTemplate.Text = "Ticket template";
            // 
            // cboTicketTemplate
            // 
            this.cboTicketTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTicketTemplate.Location = new System.Drawing.Point(180, 96);
            this.cboTicketTemplate.Name = "cboTicketTemplate";
            this.cboTicketTemplate.Size = new System.Drawing.Size(260, 21);
            this.cboTicketTemplate.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // lblSecondTicketTemplate
            // 
            this.lblSecondTicketTemplate.Location = new System.Drawing.Point(12, 127);
            this.lblSecondTicketTemplate.Name = "lblSecondTicketTemplate";
            this.lblSecondTicketTemplate.Size = new System.Drawing.Size(160, 20);
            this.lblSecondTicketTemplate.Text = "Second ticket template";
            // 
            // cboSecondTicketTemplate
            // 
            this.cboSecondTicketTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSecondTicketTemplate.Location = new System.Drawing.Point(180, 124);
            this.cboSecondTicketTemplate.Name = "cboSecondTicketTemplate";
            this.cboSecondTicketTemplate.Size = new System.Drawing.Size(260, 21);
            this.cboSecondTicketTemplate.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // lblMachineTicketTemplate
            // 
            this.lblMachineTicketTemplate.Location = new System.Drawing.Point(12, 155);
            this.lblMachineTicketTemplate.Name = "lblMachineTicketTemplate";
            this.lblMachineTicketTemplate.Size = new System.Drawing.Size(160, 20);
            this.lblMachineTicketTemplate.Text = "Machine ticket template";
            // 
            // cboMachineTicketTemplate
            // 
            this.cboMachineTicketTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMachineTicketTemplate.Location = new System.Drawing.Point(180, 152);
            this.cboMachineTicketTemplate.Name = "cboMachineTicketTemplate";
            this.cboMachineTicketTemplate.Size = new System.Drawing.Size(260, 21);
            this.cboMachineTicketTemplate.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // lblExportType
            // 
            this.lblExportType.Location = new System.Drawing.Point(12, 183);
            this.lblExportType.Name = "lblExportType";
            this.lblExportType.Size = new System.Drawing.Size(160, 20);
            this.lblExportType.Text = "Export type";
            // 
            // cboExportType
            // 
            this.cboExportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExportType.Location = new System.Drawing.Point(180, 180);
            this.cboExportType.Name = "cboExportType";
            this.cboExportType.Size = new System.Drawing.Size(260, 21);
            this.cboExportType.DisplayMember = "ItemText";
            this.cboExportType.ValueMember = "Tag";
            this.cboExportType.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // lblLawExportType
            // 
            this.lblLawExportType.Location = new System.Drawing.Point(12, 211);
            this.lblLawExportType.Name = "lblLawExportType";
            this.lblLawExportType.Size = new System.Drawing.Size(160, 20);
            this.lblLawExportType.Text = "Law export type";
            // 
            // cboLawExportType
            // 
            this.cboLawExportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLawExportType.Location = new System.Drawing.Point(180, 208);
            this.cboLawExportType.Name = "cboLawExportType";
            this.cboLawExportType.Size = new System.Drawing.Size(260, 21);
            this.cboLawExportType.DisplayMember = "ItemText";
            this.cboLawExportType.ValueMember = "Tag";
            this.cboLawExportType.SelectedValueChanged += new System.EventHandler(this.cboLawExportType_SelectedValueChanged);
            // 
            // lblUserLanguage
            // 
            this.lblUserLanguage.Location = new System.Drawing.Point(12, 239);
            this.lblUserLanguage.Name = "lblUserLanguage";
            this.lblUserLanguage.Size = new System.Drawing.Size(160, 20);
            this.lblUserLanguage.Text = "User language";
            // 
            // cboUserLanguage
            // 
            this.cboUserLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUserLanguage.Location = new System.Drawing.Point(180, 236);
            this.cboUserLanguage.Name = "cboUserLanguage";
            this.cboUserLanguage.Size = new System.Drawing.Size(260, 21);
            this.cboUserLanguage.DisplayMember = "ItemText";
            this.cboUserLanguage.ValueMember = "Tag";
            this.cboUserLanguage.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // lblGroupEmailTypes
            // 
            this.lblGroupEmailTypes.Location = new System.Drawing.Point(12, 267);
            this.lblGroupEmailTypes.Name = "lblGroupEmailTypes";
            this.lblGroupEmailTypes.Size = new System.Drawing.Size(160, 20);
            this.lblGroupEmailTypes.Text = "Group e-mail type";
            // 
            // cboGroupEmailTypes
            // 
            this.cboGroupEmailTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGroupEmailTypes.Location = new System.Drawing.Point(180, 264);
            this.cboGroupEmailTypes.Name = "cboGroupEmailTypes";
            this.cboGroupEmailTypes.Size = new System.Drawing.Size(260, 21);
            this.cboGroupEmailTypes.DisplayMember = "ItemText";
            this.cboGroupEmailTypes.ValueMember = "Tag";
            this.cboGroupEmailTypes.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // lblCashDrawer
            // 
            this.lblCashDrawer.Location = new System.Drawing.Point(12, 295);
            this.lblCashDrawer.Name = "lblCashDrawer";
            this.lblCashDrawer.Size = new System.Drawing.Size(160, 20);
            this.lblCashDrawer.Text = "Cash drawer";
            // 
            // cmbCashDrawer
            // 
            this.cmbCashDrawer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCashDrawer.Location = new System.Drawing.Point(180, 292);
            this.cmbCashDrawer.Name = "cmbCashDrawer";
            this.cmbCashDrawer.Size = new System.Drawing.Size(260, 21);
            this.cmbCashDrawer.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // lblFingerprintReader
            // 
            this.lblFingerprintReader.Location = new System.Drawing.Point(12, 323);
            this.lblFingerprintReader.Name = "lblFingerprintReader";
            this.lblFingerprintReader.Size = new System.Drawing.Size(160, 20);
            this.lblFingerprintReader.Text = "Fingerprint reader";
            // 
            // cmbFingerprintReader
            // 
            this.cmbFingerprintReader.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFingerprintReader.Location = new System.Drawing.Point(180, 320);
            this.cmbFingerprintReader.Name = "cmbFingerprintReader";
            this.cmbFingerprintReader.Size = new System.Drawing.Size(260, 21);
            this.cmbFingerprintReader.Items.AddRange(new object[] {
            "None"});
            this.cmbFingerprintReader.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // lblAdvancedRounding
            // 
            this.lblAdvancedRounding.Location = new System.Drawing.Point(12, 351);
            this.lblAdvancedRounding.Name = "lblAdvancedRounding";
            this.lblAdvancedRounding.Size = new System.Drawing.Size(160, 20);
            this.lblAdvancedRounding.Text = "Advanced rounding";
            // 
            // cmbAdvancedRounding
            // 
            this.cmbAdvancedRounding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAdvancedRounding.Location = new System.Drawing.Point(180, 348);
            this.cmbAdvancedRounding.Name = "cmbAdvancedRounding";
            this.cmbAdvancedRounding.Size = new System.Drawing.Size(260, 21);
            this.cmbAdvancedRounding.DisplayMember = "ItemText";
            this.cmbAdvancedRounding.ValueMember = "Tag";
            this.cmbAdvancedRounding.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // btnRunScript
            // 
            this.btnRunScript.Location = new System.Drawing.Point(450, 208);
            this.btnRunScript.Name = "btnRunScript";
            this.btnRunScript.Size = new System.Drawing.Size(90, 23);
            this.btnRunScript.Text = "Run script";
            this.btnRunScript.Visible = false;
            this.btnRunScript.Click += new System.EventHandler(this.btnRunScript_Click);
            // 
            // chkDefaultTicketDirection
            // 
            this.chkDefaultTicketDirection.Location = new System.Drawing.Point(180, 376);
            this.chkDefaultTicketDirection.Name = "chkDefaultTicketDirection";
            this.chkDefaultTicketDirection.Size = new System.Drawing.Size(260, 20);
            this.chkDefaultTicketDirection.Text = "Buy as default ticket direction";
            this.chkDefaultTicketDirection.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // lblPrinter
            // 
            this.lblPrinter.Location = new System.Drawing.Point(12, 15);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(140, 20);
            this.lblPrinter.Text = "Printer";
            // 
            // txtPrinter
            // 
            this.txtPrinter.Location = new System.Drawing.Point(160, 12);
            this.txtPrinter.Name = "txtPrinter";
            this.txtPrinter.Size = new System.Drawing.Size(320, 20);
            this.txtPrinter.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // btnSelectPrinter
            // 
            this.btnSelectPrinter.Location = new System.Drawing.Point(486, 11);
            this.btnSelectPrinter.Name = "btnSelectPrinter";
            this.btnSelectPrinter.Size = new System.Drawing.Size(30, 22);
            this.btnSelectPrinter.Text = "...";
            this.btnSelectPrinter.Click += new System.EventHandler(this.btnSelectPrinter_Click);
            // 
            // lblSecondPrinter
            // 
            this.lblSecondPrinter.Location = new System.Drawing.Point(12, 43);
            this.lblSecondPrinter.Name = "lblSecondPrinter";
            this.lblSecondPrinter.Size = new System.Drawing.Size(140, 20);
            this.lblSecondPrinter.Text = "Second printer";
            // 
            // txtSecondPrinter
            // 
            this.txtSecondPrinter.Location = new System.Drawing.Point(160, 40);
            this.txtSecondPrinter.Name = "txtSecondPrinter";
            this.txtSecondPrinter.Size = new System.Drawing.Size(320, 20);
            this.txtSecondPrinter.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // btnSelectPrinter2
            // 
            this.btnSelectPrinter2.Location = new System.Drawing.Point(486, 39);
            this.btnSelectPrinter2.Name = "btnSelectPrinter2";
            this.btnSelectPrinter2.Size = new System.Drawing.Size(30, 22);
            this.btnSelectPrinter2.Text = "...";
            this.btnSelectPrinter2.Click += new System.EventHandler(this.btnSelectPrinter2_Click);
            // 
            // lblUserPrinter
            // 
            this.lblUserPrinter.Location = new System.Drawing.Point(12, 71);
            this.lblUserPrinter.Name = "lblUserPrinter";
            this.lblUserPrinter.Size = new System.Drawing.Size(140, 20);
            this.lblUserPrinter.Text = "User printer";
            // 
            // txtUserPrinter
            // 
            this.txtUserPrinter.Location = new System.Drawing.Point(160, 68);
            this.txtUserPrinter.Name = "txtUserPrinter";
            this.txtUserPrinter.Size = new System.Drawing.Size(320, 20);
            this.txtUserPrinter.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // btnSelectUserPrinter
            // 
            this.btnSelectUserPrinter.Location = new System.Drawing.Point(486, 67);
            this.btnSelectUserPrinter.Name = "btnSelectUserPrinter";
            this.btnSelectUserPrinter.Size = new System.Drawing.Size(30, 22);
            this.btnSelectUserPrinter.Text = "...";
            this.btnSelectUserPrinter.Click += new System.EventHandler(this.btnSelectUserPrinter_Click);
            // 
            // lblPCPrinter
            // 
            this.lblPCPrinter.Location = new System.Drawing.Point(12, 99);
            this.lblPCPrinter.Name = "lblPCPrinter";
            this.lblPCPrinter.Size = new System.Drawing.Size(140, 20);
            this.lblPCPrinter.Text = "PC printer";
            // 
            // txtPCPrinter
            // 
            this.txtPCPrinter.Location = new System.Drawing.Point(160, 96);
            this.txtPCPrinter.Name = "txtPCPrinter";
            this.txtPCPrinter.Size = new System.Drawing.Size(320, 20);
            this.txtPCPrinter.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // btnSelectPCPrinter
            // 
            this.btnSelectPCPrinter.Location = new System.Drawing.Point(486, 95);
            this.btnSelectPCPrinter.Name = "btnSelectPCPrinter";
            this.btnSelectPCPrinter.Size = new System.Drawing.Size(30, 22);
            this.btnSelectPCPrinter.Text = "...";
            this.btnSelectPCPrinter.Click += new System.EventHandler(this.btnSelectPCPrinter_Click);
            // 
            // lblExportFolder
            // 
            this.lblExportFolder.Location = new System.Drawing.Point(12, 127);
            this.lblExportFolder.Name = "lblExportFolder";
            this.lblExportFolder.Size = new System.Drawing.Size(140, 20);
            this.lblExportFolder.Text = "Export folder";
            // 
            // txtExportFolder
            // 
            this.txtExportFolder.Location = new System.Drawing.Point(160, 124);
            this.txtExportFolder.Name = "txtExportFolder";
            this.txtExportFolder.Size = new System.Drawing.Size(320, 20);
            this.txtExportFolder.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // btnSelectExportFolder
            // 
            this.btnSelectExportFolder.Location = new System.Drawing.Point(486, 123);
            this.btnSelectExportFolder.Name = "btnSelectExportFolder";
            this.btnSelectExportFolder.Size = new System.Drawing.Size(30, 22);
            this.btnSelectExportFolder.Text = "...";
            this.btnSelectExportFolder.Click += new System.EventHandler(this.btnSelectExportFolder_Click);
            // 
            // lblLawExportFolder
            // 
            this.lblLawExportFolder.Location = new System.Drawing.Point(12, 155);
            this.lblLawExportFolder.Name = "lblLawExportFolder";
            this.lblLawExportFolder.Size = new System.Drawing.Size(140, 20);
            this.lblLawExportFolder.Text = "Law export folder";
            // 
            // txtLawExportFolder
            // 
            this.txtLawExportFolder.Location = new System.Drawing.Point(160, 152);
            this.txtLawExportFolder.Name = "txtLawExportFolder";
            this.txtLawExportFolder.Size = new System.Drawing.Size(320, 20);
            this.txtLawExportFolder.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // btnSelectLawExportFolder
            // 
            this.btnSelectLawExportFolder.Location = new System.Drawing.Point(486, 151);
            this.btnSelectLawExportFolder.Name = "btnSelectLawExportFolder";
            this.btnSelectLawExportFolder.Size = new System.Drawing.Size(30, 22);
            this.btnSelectLawExportFolder.Text = "...";
            this.btnSelectLawExportFolder.Click += new System.EventHandler(this.btnSelectLawExportFolder_Click);
            // 
            // lblMediaFolder
            // 
            this.lblMediaFolder.Location = new System.Drawing.Point(12, 183);
            this.lblMediaFolder.Name = "lblMediaFolder";
            this.lblMediaFolder.Size = new System.Drawing.Size(140, 20);
            this.lblMediaFolder.Text = "Media folder";
            // 
            // txtMediaFolder
            // 
            this.txtMediaFolder.Location = new System.Drawing.Point(160, 180);
            this.txtMediaFolder.Name = "txtMediaFolder";
            this.txtMediaFolder.Size = new System.Drawing.Size(320, 20);
            this.txtMediaFolder.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // btnMediaFolder
            // 
            this.btnMediaFolder.Location = new System.Drawing.Point(486, 179);
            this.btnMediaFolder.Name = "btnMediaFolder";
            this.btnMediaFolder.Size = new System.Drawing.Size(30, 22);
            this.btnMediaFolder.Text = "...";
            this.btnMediaFolder.Click += new System.EventHandler(this.btnMediaFolder_Click);
            // 
            // lblMediaTemplate
            // 
            this.lblMediaTemplate.Location = new System.Drawing.Point(12, 211);
            this.lblMediaTemplate.Name = "lblMediaTemplate";
            this.lblMediaTemplate.Size = new System.Drawing.Size(140, 20);
            this.lblMediaTemplate.Text = "Media template";
            // 
            // txtMediaTemplate
            // 
            this.txtMediaTemplate.Location = new System.Drawing.Point(160, 208);
            this.txtMediaTemplate.Name = "txtMediaTemplate";
            this.txtMediaTemplate.Size = new System.Drawing.Size(320, 20);
            this.txtMediaTemplate.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // btnMediaTemplate
            // 
            this.btnMediaTemplate.Location = new System.Drawing.Point(486, 207);
            this.btnMediaTemplate.Name = "btnMediaTemplate";
            this.btnMediaTemplate.Size = new System.Drawing.Size(30, 22);
            this.btnMediaTemplate.Text = "...";
            this.btnMediaTemplate.Click += new System.EventHandler(this.btnMediaTemplate_Click);
            // 
            // tsScales
            // 
            this.tsScales.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddScale,
            this.tsbAddScaleWizard,
            this.tsbModifyScale,
            this.tsbDeleteScale});
            this.tsScales.Name = "tsScales";
            // 
            // tsbAddScale
            // 
            this.tsbAddScale.Name = "tsbAddScale";
            this.tsbAddScale.Text = "Add";
            this.tsbAddScale.Click += new System.EventHandler(this.tsbAddScale_Click);
            // 
            // tsbAddScaleWizard
            // 
            this.tsbAddScaleWizard.Name = "tsbAddScaleWizard";
            this.tsbAddScaleWizard.Text = "Wizard";
            this.tsbAddScaleWizard.Click += new System.EventHandler(this.tsbAddScaleWizard_Click);
            // 
            // tsbModifyScale
            // 
            this.tsbModifyScale.Name = "tsbModifyScale";
            this.tsbModifyScale.Text = "Modify";
            this.tsbModifyScale.Click += new System.EventHandler(this.tsbModifyScale_Click);
            // 
            // tsbDeleteScale
            // 
            this.tsbDeleteScale.Name = "tsbDeleteScale";
            this.tsbDeleteScale.Text = "Delete";
            this.tsbDeleteScale.Click += new System.EventHandler(this.tsbDeleteScale_Click);
            // 
            // lvwScales
            // 
            this.lvwScales.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvwScalesColumn1,
            this.lvwScalesColumn2,
            this.lvwScalesColumn3});
            this.lvwScales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwScales.FullRowSelect = true;
            this.lvwScales.HideSelection = false;
            this.lvwScales.MultiSelect = false;
            this.lvwScales.Name = "lvwScales";
            this.lvwScales.View = System.Windows.Forms.View.Details;
            this.lvwScales.DoubleClick += new System.EventHandler(this.lvwScales_DoubleClick);
            this.lvwScalesColumn1.Text = "Name";
            this.lvwScalesColumn1.Width = 180;
            this.lvwScalesColumn2.Text = "Connection";
            this.lvwScalesColumn2.Width = 260;
            this.lvwScalesColumn3.Text = "Status";
            this.lvwScalesColumn3.Width = 120;
            // 
            // tsCameras
            // 
            this.tsCameras.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddCamera,
            this.tsbModifyCamera,
            this.tsbDeleteCamera});
            this.tsCameras.Name = "tsCameras";
            // 
            // tsbAddCamera
            // 
            this.tsbAddCamera.Name = "tsbAddCamera";
            this.tsbAddCamera.Text = "Add";
            this.tsbAddCamera.Click += new System.EventHandler(this.tsbAddCamera_Click);
            // 
            // tsbModifyCamera
            // 
            this.tsbModifyCamera.Name = "tsbModifyCamera";
            this.tsbModifyCamera.Text = "Modify";
            this.tsbModifyCamera.Click += new System.EventHandler(this.tsbModifyCamera_Click);
            // 
            // tsbDeleteCamera
            // 
            this.tsbDeleteCamera.Name = "tsbDeleteCamera";
            this.tsbDeleteCamera.Text = "Delete";
            this.tsbDeleteCamera.Click += new System.EventHandler(this.tsbDeleteCamera_Click);
            // 
            // lvwCameras
            // 
            this.lvwCameras.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvwCamerasColumn1,
            this.lvwCamerasColumn2,
            this.lvwCamerasColumn3});
            this.lvwCameras.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwCameras.FullRowSelect = true;
            this.lvwCameras.HideSelection = false;
            this.lvwCameras.MultiSelect = false;
            this.lvwCameras.Name = "lvwCameras";
            this.lvwCameras.View = System.Windows.Forms.View.Details;
            this.lvwCameras.DoubleClick += new System.EventHandler(this.lvwCameras_DoubleClick);
            this.lvwCamerasColumn1.Text = "Name";
            this.lvwCamerasColumn1.Width = 180;
            this.lvwCamerasColumn2.Text = "Connection";
            this.lvwCamerasColumn2.Width = 260;
            this.lvwCamerasColumn3.Text = "Status";
            this.lvwCamerasColumn3.Width = 120;
            // 
            // tsTerminals
            // 
            this.tsTerminals.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddTerminal,
            this.tsbModifyTerminal,
            this.tsbDeleteTerminal});
            this.tsTerminals.Name = "tsTerminals";
            // 
            // tsbAddTerminal
            // 
            this.tsbAddTerminal.Name = "tsbAddTerminal";
            this.tsbAddTerminal.Text = "Add";
            this.tsbAddTerminal.Click += new System.EventHandler(this.tsbAddTerminal_Click);
            // 
            // tsbModifyTerminal
            // 
            this.tsbModifyTerminal.Name = "tsbModifyTerminal";
            this.tsbModifyTerminal.Text = "Modify";
            this.tsbModifyTerminal.Click += new System.EventHandler(this.tsbModifyTerminal_Click);
            // 
            // tsbDeleteTerminal
            // 
            this.tsbDeleteTerminal.Name = "tsbDeleteTerminal";
            this.tsbDeleteTerminal.Text = "Delete";
            this.tsbDeleteTerminal.Click += new System.EventHandler(this.tsbDeleteTerminal_Click);
            // 
            // lvwTerminals
            // 
            this.lvwTerminals.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvwTerminalsColumn1,
            this.lvwTerminalsColumn2,
            this.lvwTerminalsColumn3});
            this.lvwTerminals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwTerminals.FullRowSelect = true;
            this.lvwTerminals.HideSelection = false;
            this.lvwTerminals.MultiSelect = false;
            this.lvwTerminals.Name = "lvwTerminals";
            this.lvwTerminals.View = System.Windows.Forms.View.Details;
            this.lvwTerminals.DoubleClick += new System.EventHandler(this.lvwTerminals_DoubleClick);
            this.lvwTerminalsColumn1.Text = "Name";
            this.lvwTerminalsColumn1.Width = 180;
            this.lvwTerminalsColumn2.Text = "Connection";
            this.lvwTerminalsColumn2.Width = 260;
            this.lvwTerminalsColumn3.Text = "Status";
            this.lvwTerminalsColumn3.Width = 120;
            // 
            // tsRFID
            // 
            this.tsRFID.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddRFID,
            this.tsbModifyRFID,
            this.tsbDeleteRFID});
            this.tsRFID.Name = "tsRFID";
            // 
            // tsbAddRFID
            // 
            this.tsbAddRFID.Name = "tsbAddRFID";
            this.tsbAddRFID.Text = "Add";
            this.tsbAddRFID.Click += new System.EventHandler(this.tsbAddRFID_Click);
            // 
            // tsbModifyRFID
            // 
            this.tsbModifyRFID.Name = "tsbModifyRFID";
            this.tsbModifyRFID.Text = "Modify";
            this.tsbModifyRFID.Click += new System.EventHandler(this.tsbModifyRFID_Click);
            // 
            // tsbDeleteRFID
            // 
            this.tsbDeleteRFID.Name = "tsbDeleteRFID";
            this.tsbDeleteRFID.Text = "Delete";
            this.tsbDeleteRFID.Click += new System.EventHandler(this.tsbDeleteRFID_Click);
            // 
            // lvwRFID
            // 
            this.lvwRFID.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvwRFIDColumn1,
            this.lvwRFIDColumn2,
            this.lvwRFIDColumn3});
            this.lvwRFID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwRFID.FullRowSelect = true;
            this.lvwRFID.HideSelection = false;
            this.lvwRFID.MultiSelect = false;
            this.lvwRFID.Name = "lvwRFID";
            this.lvwRFID.View = System.Windows.Forms.View.Details;
            this.lvwRFID.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvwRFID_MouseDoubleClick);
            this.lvwRFIDColumn1.Text = "Name";
            this.lvwRFIDColumn1.Width = 180;
            this.lvwRFIDColumn2.Text = "Connection";
            this.lvwRFIDColumn2.Width = 260;
            this.lvwRFIDColumn3.Text = "Status";
            this.lvwRFIDColumn3.Width = 120;
            // 
            // tsMoistureReaders
            // 
            this.tsMoistureReaders.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddMoistureReader,
            this.tsbModifyMoistureReader,
            this.tsbDeleteMoistureReader});
            this.tsMoistureReaders.Name = "tsMoistureReaders";
            // 
            // tsbAddMoistureReader
            // 
            this.tsbAddMoistureReader.Name = "tsbAddMoistureReader";
            this.tsbAddMoistureReader.Text = "Add";
            this.tsbAddMoistureReader.Click += new System.EventHandler(this.tsbAddMoistureReader_Click);
            // 
            // tsbModifyMoistureReader
            // 
            this.tsbModifyMoistureReader.Name = "tsbModifyMoistureReader";
            this.tsbModifyMoistureReader.Text = "Modify";
            this.tsbModifyMoistureReader.Click += new System.EventHandler(this.tsbModifyMoistureReader_Click);
            // 
            // tsbDeleteMoistureReader
            // 
            this.tsbDeleteMoistureReader.Name = "tsbDeleteMoistureReader";
            this.tsbDeleteMoistureReader.Text = "Delete";
            this.tsbDeleteMoistureReader.Click += new System.EventHandler(this.tsbDeleteMoistureReader_Click);
            // 
            // lvwMoistureReaders
            // 
            this.lvwMoistureReaders.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvwMoistureReadersColumn1,
            this.lvwMoistureReadersColumn2,
            this.lvwMoistureReadersColumn3});
            this.lvwMoistureReaders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwMoistureReaders.FullRowSelect = true;
            this.lvwMoistureReaders.HideSelection = false;
            this.lvwMoistureReaders.MultiSelect = false;
            this.lvwMoistureReaders.Name = "lvwMoistureReaders";
            this.lvwMoistureReaders.View = System.Windows.Forms.View.Details;
            this.lvwMoistureReaders.DoubleClick += new System.EventHandler(this.lvwMoistureReaders_DoubleClick);
            this.lvwMoistureReadersColumn1.Text = "Name";
            this.lvwMoistureReadersColumn1.Width = 180;
            this.lvwMoistureReadersColumn2.Text = "Connection";
            this.lvwMoistureReadersColumn2.Width = 260;
            this.lvwMoistureReadersColumn3.Text = "Status";
            this.lvwMoistureReadersColumn3.Width = 120;
            // 
            // tsPayments
            // 
            this.tsPayments.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsddAddPayment,
            this.tsbModifyPaymentTerminal,
            this.tsbDeletePaymentTerminal});
            this.tsPayments.Name = "tsPayments";
            // 
            // tsbModifyPaymentTerminal
            // 
            this.tsbModifyPaymentTerminal.Name = "tsbModifyPaymentTerminal";
            this.tsbModifyPaymentTerminal.Text = "Modify";
            this.tsbModifyPaymentTerminal.Click += new System.EventHandler(this.tsbModifyPaymentTerminal_Click);
            // 
            // tsbDeletePaymentTerminal
            // 
            this.tsbDeletePaymentTerminal.Name = "tsbDeletePaymentTerminal";
            this.tsbDeletePaymentTerminal.Text = "Delete";
            this.tsbDeletePaymentTerminal.Click += new System.EventHandler(this.tsbDeletePaymentTerminal_Click);
            // 
            // lvwPayments
            // 
            this.lvwPayments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvwPaymentsColumn1,
            this.lvwPaymentsColumn2,
            this.lvwPaymentsColumn3});
            this.lvwPayments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwPayments.FullRowSelect = true;
            this.lvwPayments.HideSelection = false;
            this.lvwPayments.MultiSelect = false;
            this.lvwPayments.Name = "lvwPayments";
            this.lvwPayments.View = System.Windows.Forms.View.Details;
            this.lvwPayments.DoubleClick += new System.EventHandler(this.lvwPayments_DoubleClick);
            this.lvwPaymentsColumn1.Text = "Name";
            this.lvwPaymentsColumn1.Width = 180;
            this.lvwPaymentsColumn2.Text = "Connection";
            this.lvwPaymentsColumn2.Width = 260;
            this.lvwPaymentsColumn3.Text = "Status";
            this.lvwPaymentsColumn3.Width = 120;
            // 
            // tsddAddPayment
            // 
            this.tsddAddPayment.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cashMachineToolStripMenuItem});
            this.tsddAddPayment.Name = "tsddAddPayment";
            this.tsddAddPayment.Text = "Add";
            // 
            // cashMachineToolStripMenuItem
            // 
            this.cashMachineToolStripMenuItem.Name = "cashMachineToolStripMenuItem";
            this.cashMachineToolStripMenuItem.Text = "Cash machine";
            this.cashMachineToolStripMenuItem.Click += new System.EventHandler(this.cashMachineToolStripMenuItem_Click);
            // 
            // btnTerminalProgram
            // 
            this.btnTerminalProgram.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnTerminalProgram.Name = "btnTerminalProgram";
            this.btnTerminalProgram.Size = new System.Drawing.Size(120, 25);
            this.btnTerminalProgram.Text = "Terminal program";
            this.btnTerminalProgram.Click += new System.EventHandler(this.btnTerminalProgram_Click);
            // 
            // btnTerminalTicket
            // 
            this.btnTerminalTicket.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnTerminalTicket.Name = "btnTerminalTicket";
            this.btnTerminalTicket.Size = new System.Drawing.Size(120, 25);
            this.btnTerminalTicket.Text = "Terminal ticket";
            this.btnTerminalTicket.Click += new System.EventHandler(this.btnTerminalTicket_Click);
            // 
            // lblDLScanner
            // 
            this.lblDLScanner.Location = new System.Drawing.Point(12, 15);
            this.lblDLScanner.Name = "lblDLScanner";
            this.lblDLScanner.Size = new System.Drawing.Size(160, 20);
            this.lblDLScanner.Text = "Driver licence scanner";
            // 
            // lblDLScannerName
            // 
            this.lblDLScannerName.Location = new System.Drawing.Point(180, 15);
            this.lblDLScannerName.Name = "lblDLScannerName";
            this.lblDLScannerName.Size = new System.Drawing.Size(260, 20);
            this.lblDLScannerName.Text = "No Scanner Found";
            // 
            // btnCalibrate
            // 
            this.btnCalibrate.Location = new System.Drawing.Point(180, 42);
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Size = new System.Drawing.Size(90, 25);
            this.btnCalibrate.Text = "Calibrate";
            this.btnCalibrate.Enabled = false;
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            // 
            // btnScan
            // 
            this.btnScan.Location = new System.Drawing.Point(276, 42);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(90, 25);
            this.btnScan.Text = "Scan";
            this.btnScan.Enabled = false;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // lblRegistrationInfo
            // 
            this.lblRegistrationInfo.Location = new System.Drawing.Point(12, 12);
            this.lblRegistrationInfo.Name = "lblRegistrationInfo";
            this.lblRegistrationInfo.Size = new System.Drawing.Size(500, 80);
            this.lblRegistrationInfo.Text = "";
            // 
            // lblPrepaidCode
            // 
            this.lblPrepaidCode.Location = new System.Drawing.Point(12, 103);
            this.lblPrepaidCode.Name = "lblPrepaidCode";
            this.lblPrepaidCode.Size = new System.Drawing.Size(100, 20);
            this.lblPrepaidCode.Text = "Prepaid code";
            // 
            // txtPrepaidCode
            // 
            this.txtPrepaidCode.Location = new System.Drawing.Point(120, 100);
            this.txtPrepaidCode.Name = "txtPrepaidCode";
            this.txtPrepaidCode.Size = new System.Drawing.Size(240, 20);
            this.txtPrepaidCode.Text = "";
            this.txtPrepaidCode.TextChanged += new System.EventHandler(this.txtPrepaidCode_TextChanged);
            // 
            // btnPrepaidRegister
            // 
            this.btnPrepaidRegister.Location = new System.Drawing.Point(366, 98);
            this.btnPrepaidRegister.Name = "btnPrepaidRegister";
            this.btnPrepaidRegister.Size = new System.Drawing.Size(90, 25);
            this.btnPrepaidRegister.Text = "Register";
            this.btnPrepaidRegister.Enabled = false;
            this.btnPrepaidRegister.Click += new System.EventHandler(this.btnPrepaidRegister_Click);
            // 
            // lnkRenewNow
            // 
            this.lnkRenewNow.Location = new System.Drawing.Point(12, 135);
            this.lnkRenewNow.Name = "lnkRenewNow";
            this.lnkRenewNow.Size = new System.Drawing.Size(200, 20);
            this.lnkRenewNow.Text = "Renew now";
            this.lnkRenewNow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRenewNow_LinkClicked);
            // 
            // tpApplication
            // 
            this.tpApplication.Controls.Add(this.pgApplication);
            this.tpApplication.Name = "tpApplication";
            this.tpApplication.Text = "Application";
            this.tpApplication.UseVisualStyleBackColor = true;
            // 
            // tpDepartment
            // 
            this.tpDepartment.Controls.Add(this.pgDepartment);
            this.tpDepartment.Name = "tpDepartment";
            this.tpDepartment.Text = "Department";
            this.tpDepartment.UseVisualStyleBackColor = true;
            // 
            // tpMachine
            // 
            this.tpMachine.Controls.Add(this.pgMachine);
            this.tpMachine.Name = "tpMachine";
            this.tpMachine.Text = "Machine";
            this.tpMachine.UseVisualStyleBackColor = true;
            // 
            // tpUser
            // 
            this.tpUser.Controls.Add(this.pgUser);
            this.tpUser.Name = "tpUser";
            this.tpUser.Text = "User";
            this.tpUser.UseVisualStyleBackColor = true;
            // 
            // tpOptions
            // 
            this.tpOptions.Controls.Add(this.lblBusinessTypes);
            this.tpOptions.Controls.Add(this.cboBusinessTypes);
            this.tpOptions.Controls.Add(this.lblMeasurementUnits);
            this.tpOptions.Controls.Add(this.cboMeasurementUnits);
            this.tpOptions.Controls.Add(this.lblUnitPriceUnit);
            this.tpOptions.Controls.Add(this.cmbUnitPriceMU);
            this.tpOptions.Controls.Add(this.lblTicketTemplate);
            this.tpOptions.Controls.Add(this.cboTicketTemplate);
            this.tpOptions.Controls.Add(this.lblSecondTicketTemplate);
            this.tpOptions.Controls.Add(this.cboSecondTicketTemplate);
            this.tpOptions.Controls.Add(this.lblMachineTicketTemplate);
            this.tpOptions.Controls.Add(this.cboMachineTicketTemplate);
            this.tpOptions.Controls.Add(this.lblExportType);
            this.tpOptions.Controls.Add(this.cboExportType);
            this.tpOptions.Controls.Add(this.lblLawExportType);
            this.tpOptions.Controls.Add(this.cboLawExportType);
            this.tpOptions.Controls.Add(this.lblUserLanguage);
            this.tpOptions.Controls.Add(this.cboUserLanguage);
            this.tpOptions.Controls.Add(this.lblGroupEmailTypes);
            this.tpOptions.Controls.Add(this.cboGroupEmailTypes);
            this.tpOptions.Controls.Add(this.lblCashDrawer);
            this.tpOptions.Controls.Add(this.cmbCashDrawer);
            this.tpOptions.Controls.Add(this.lblFingerprintReader);
            this.tpOptions.Controls.Add(this.cmbFingerprintReader);
            this.tpOptions.Controls.Add(this.lblAdvancedRounding);
            this.tpOptions.Controls.Add(this.cmbAdvancedRounding);
            this.tpOptions.Controls.Add(this.btnRunScript);
            this.tpOptions.Controls.Add(this.chkDefaultTicketDirection);
            this.tpOptions.Name = "tpOptions";
            this.tpOptions.Text = "Options";
            this.tpOptions.UseVisualStyleBackColor = true;
            // 
            // tpPrinters
            // 
            this.tpPrinters.Controls.Add(this.lblPrinter);
            this.tpPrinters.Controls.Add(this.txtPrinter);
            this.tpPrinters.Controls.Add(this.btnSelectPrinter);
            this.tpPrinters.Controls.Add(this.lblSecondPrinter);
            this.tpPrinters.Controls.Add(this.txtSecondPrinter);
            this.tpPrinters.Controls.Add(this.btnSelectPrinter2);
            this.tpPrinters.Controls.Add(this.lblUserPrinter);
            this.tpPrinters.Controls.Add(this.txtUserPrinter);
            this.tpPrinters.Controls.Add(this.btnSelectUserPrinter);
            this.tpPrinters.Controls.Add(this.lblPCPrinter);
            this.tpPrinters.Controls.Add(this.txtPCPrinter);
            this.tpPrinters.Controls.Add(this.btnSelectPCPrinter);
            this.tpPrinters.Controls.Add(this.lblExportFolder);
            this.tpPrinters.Controls.Add(this.txtExportFolder);
            this.tpPrinters.Controls.Add(this.btnSelectExportFolder);
            this.tpPrinters.Controls.Add(this.lblLawExportFolder);
            this.tpPrinters.Controls.Add(this.txtLawExportFolder);
            this.tpPrinters.Controls.Add(this.btnSelectLawExportFolder);
            this.tpPrinters.Controls.Add(this.lblMediaFolder);
            this.tpPrinters.Controls.Add(this.txtMediaFolder);
            this.tpPrinters.Controls.Add(this.btnMediaFolder);
            this.tpPrinters.Controls.Add(this.lblMediaTemplate);
            this.tpPrinters.Controls.Add(this.txtMediaTemplate);
            this.tpPrinters.Controls.Add(this.btnMediaTemplate);
            this.tpPrinters.Name = "tpPrinters";
            this.tpPrinters.Text = "Printers and folders";
            this.tpPrinters.UseVisualStyleBackColor = true;
            // 
            // tpDevices
            // 
            this.tpDevices.Controls.Add(this.lvwScales);
            this.tpDevices.Controls.Add(this.tsScales);
            this.tpDevices.Name = "tpDevices";
            this.tpDevices.Text = "Scales";
            this.tpDevices.UseVisualStyleBackColor = true;
            // 
            // tpCameras
            // 
            this.tpCameras.Controls.Add(this.lvwCameras);
            this.tpCameras.Controls.Add(this.tsCameras);
            this.tpCameras.Name = "tpCameras";
            this.tpCameras.Text = "Cameras";
            this.tpCameras.UseVisualStyleBackColor = true;
            // 
            // tpTerminals
            // 
            this.tpTerminals.Controls.Add(this.lvwTerminals);
            this.tpTerminals.Controls.Add(this.tsTerminals);
            this.tpTerminals.Controls.Add(this.btnTerminalProgram);
            this.tpTerminals.Controls.Add(this.btnTerminalTicket);
            this.tpTerminals.Name = "tpTerminals";
            this.tpTerminals.Text = "Terminals";
            this.tpTerminals.UseVisualStyleBackColor = true;
            // 
            // tpRFID
            // 
            this.tpRFID.Controls.Add(this.lvwRFID);
            this.tpRFID.Controls.Add(this.tsRFID);
            this.tpRFID.Name = "tpRFID";
            this.tpRFID.Text = "RFID readers";
            this.tpRFID.UseVisualStyleBackColor = true;
            // 
            // tpMoistureReaders
            // 
            this.tpMoistureReaders.Controls.Add(this.lvwMoistureReaders);
            this.tpMoistureReaders.Controls.Add(this.tsMoistureReaders);
            this.tpMoistureReaders.Name = "tpMoistureReaders";
            this.tpMoistureReaders.Text = "Moisture readers";
            this.tpMoistureReaders.UseVisualStyleBackColor = true;
            // 
            // tpPayments
            // 
            this.tpPayments.Controls.Add(this.lvwPayments);
            this.tpPayments.Controls.Add(this.tsPayments);
            this.tpPayments.Name = "tpPayments";
            this.tpPayments.Text = "Payments";
            this.tpPayments.UseVisualStyleBackColor = true;
            // 
            // tpOtherDevices
            // 
            this.tpOtherDevices.Controls.Add(this.lblDLScanner);
            this.tpOtherDevices.Controls.Add(this.lblDLScannerName);
            this.tpOtherDevices.Controls.Add(this.btnCalibrate);
            this.tpOtherDevices.Controls.Add(this.btnScan);
            this.tpOtherDevices.Name = "tpOtherDevices";
            this.tpOtherDevices.Text = "Other Devices";
            this.tpOtherDevices.UseVisualStyleBackColor = true;
            // 
            // tpLicense
            // 
            this.tpLicense.Controls.Add(this.lblRegistrationInfo);
            this.tpLicense.Controls.Add(this.lblPrepaidCode);
            this.tpLicense.Controls.Add(this.txtPrepaidCode);
            this.tpLicense.Controls.Add(this.btnPrepaidRegister);
            this.tpLicense.Controls.Add(this.lnkRenewNow);
            this.tpLicense.Name = "tpLicense";
            this.tpLicense.Text = "License";
            this.tpLicense.UseVisualStyleBackColor = true;
            this.tpLicense.Click += new System.EventHandler(this.tpLicense_Click);
            // 
            // SettingsEx
            // 
            this.ClientSize = new System.Drawing.Size(640, 520);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pnlButtons);
            this.Name = "Settings";
            this.TabText = "Settings";
            this.Text = "Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingsEx_FormClosing);
            this.Load += new System.EventHandler(this.SettingsEx_Load);
            this.tabControl1.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpApplication;
        private System.Windows.Forms.TabPage tpDepartment;
        private System.Windows.Forms.TabPage tpMachine;
        private System.Windows.Forms.TabPage tpUser;
        private System.Windows.Forms.TabPage tpOptions;
        private System.Windows.Forms.TabPage tpPrinters;
        private System.Windows.Forms.TabPage tpDevices;
        private System.Windows.Forms.TabPage tpCameras;
        private System.Windows.Forms.TabPage tpTerminals;
        private System.Windows.Forms.TabPage tpRFID;
        private System.Windows.Forms.TabPage tpMoistureReaders;
        private System.Windows.Forms.TabPage tpPayments;
        private System.Windows.Forms.TabPage tpOtherDevices;
        private System.Windows.Forms.TabPage tpLicense;
        private System.Windows.Forms.PropertyGrid pgApplication;
        private System.Windows.Forms.PropertyGrid pgDepartment;
        private System.Windows.Forms.PropertyGrid pgMachine;
        private System.Windows.Forms.PropertyGrid pgUser;
        private System.Windows.Forms.Label lblBusinessTypes;
        private System.Windows.Forms.ComboBox cboBusinessTypes;
        private System.Windows.Forms.Label lblMeasurementUnits;
        private System.Windows.Forms.ComboBox cboMeasurementUnits;
        private System.Windows.Forms.Label lblUnitPriceUnit;
        private System.Windows.Forms.ComboBox cmbUnitPriceMU;
        private System.Windows.Forms.Label lblTicketTemplate;
        private System.Windows.Forms.ComboBox cboTicketTemplate;
        private System.Windows.Forms.Label lblSecondTicketTemplate;
        private System.Windows.Forms.ComboBox cboSecondTicketTemplate;
        private System.Windows.Forms.Label lblMachineTicketTemplate;
        private System.Windows.Forms.ComboBox cboMachineTicketTemplate;
        private System.Windows.Forms.Label lblExportType;
        private System.Windows.Forms.ComboBox cboExportType;
        private System.Windows.Forms.Label lblLawExportType;
        private System.Windows.Forms.ComboBox cboLawExportType;
        private System.Windows.Forms.Label lblUserLanguage;
        private System.Windows.Forms.ComboBox cboUserLanguage;
        private System.Windows.Forms.Label lblGroupEmailTypes;
        private System.Windows.Forms.ComboBox cboGroupEmailTypes;
        private System.Windows.Forms.Label lblCashDrawer;
        private System.Windows.Forms.ComboBox cmbCashDrawer;
        private System.Windows.Forms.Label lblFingerprintReader;
        private System.Windows.Forms.ComboBox cmbFingerprintReader;
        private System.Windows.Forms.Label lblAdvancedRounding;
        private System.Windows.Forms.ComboBox cmbAdvancedRounding;
        private System.Windows.Forms.CheckBox chkDefaultTicketDirection;
        private System.Windows.Forms.Button btnRunScript;
        private System.Windows.Forms.Label lblPrinter;
        private System.Windows.Forms.TextBox txtPrinter;
        private System.Windows.Forms.Button btnSelectPrinter;
        private System.Windows.Forms.Label lblSecondPrinter;
        private System.Windows.Forms.TextBox txtSecondPrinter;
        private System.Windows.Forms.Button btnSelectPrinter2;
        private System.Windows.Forms.Label lblUserPrinter;
        private System.Windows.Forms.TextBox txtUserPrinter;
        private System.Windows.Forms.Button btnSelectUserPrinter;
        private System.Windows.Forms.Label lblPCPrinter;
        private System.Windows.Forms.TextBox txtPCPrinter;
        private System.Windows.Forms.Button btnSelectPCPrinter;
        private System.Windows.Forms.Label lblExportFolder;
        private System.Windows.Forms.TextBox txtExportFolder;
        private System.Windows.Forms.Button btnSelectExportFolder;
        private System.Windows.Forms.Label lblLawExportFolder;
        private System.Windows.Forms.TextBox txtLawExportFolder;
        private System.Windows.Forms.Button btnSelectLawExportFolder;
        private System.Windows.Forms.Label lblMediaFolder;
        private System.Windows.Forms.TextBox txtMediaFolder;
        private System.Windows.Forms.Button btnMediaFolder;
        private System.Windows.Forms.Label lblMediaTemplate;
        private System.Windows.Forms.TextBox txtMediaTemplate;
        private System.Windows.Forms.Button btnMediaTemplate;
        private System.Windows.Forms.ListView lvwScales;
        private System.Windows.Forms.ToolStrip tsScales;
        private System.Windows.Forms.ColumnHeader lvwScalesColumn1;
        private System.Windows.Forms.ColumnHeader lvwScalesColumn2;
        private System.Windows.Forms.ColumnHeader lvwScalesColumn3;
        private System.Windows.Forms.ToolStripButton tsbAddScale;
        private System.Windows.Forms.ToolStripButton tsbAddScaleWizard;
        private System.Windows.Forms.ToolStripButton tsbModifyScale;
        private System.Windows.Forms.ToolStripButton tsbDeleteScale;
        private System.Windows.Forms.ListView lvwCameras;
        private System.Windows.Forms.ToolStrip tsCameras;
        private System.Windows.Forms.ColumnHeader lvwCamerasColumn1;
        private System.Windows.Forms.ColumnHeader lvwCamerasColumn2;
        private System.Windows.Forms.ColumnHeader lvwCamerasColumn3;
        private System.Windows.Forms.ToolStripButton tsbAddCamera;
        private System.Windows.Forms.ToolStripButton tsbModifyCamera;
        private System.Windows.Forms.ToolStripButton tsbDeleteCamera;
        private System.Windows.Forms.ListView lvwTerminals;
        private System.Windows.Forms.ToolStrip tsTerminals;
        private System.Windows.Forms.ColumnHeader lvwTerminalsColumn1;
        private System.Windows.Forms.ColumnHeader lvwTerminalsColumn2;
        private System.Windows.Forms.ColumnHeader lvwTerminalsColumn3;
        private System.Windows.Forms.ToolStripButton tsbAddTerminal;
        private System.Windows.Forms.ToolStripButton tsbModifyTerminal;
        private System.Windows.Forms.ToolStripButton tsbDeleteTerminal;
        private System.Windows.Forms.ListView lvwRFID;
        private System.Windows.Forms.ToolStrip tsRFID;
        private System.Windows.Forms.ColumnHeader lvwRFIDColumn1;
        private System.Windows.Forms.ColumnHeader lvwRFIDColumn2;
        private System.Windows.Forms.ColumnHeader lvwRFIDColumn3;
        private System.Windows.Forms.ToolStripButton tsbAddRFID;
        private System.Windows.Forms.ToolStripButton tsbModifyRFID;
        private System.Windows.Forms.ToolStripButton tsbDeleteRFID;
        private System.Windows.Forms.ListView lvwMoistureReaders;
        private System.Windows.Forms.ToolStrip tsMoistureReaders;
        private System.Windows.Forms.ColumnHeader lvwMoistureReadersColumn1;
        private System.Windows.Forms.ColumnHeader lvwMoistureReadersColumn2;
        private System.Windows.Forms.ColumnHeader lvwMoistureReadersColumn3;
        private System.Windows.Forms.ToolStripButton tsbAddMoistureReader;
        private System.Windows.Forms.ToolStripButton tsbModifyMoistureReader;
        private System.Windows.Forms.ToolStripButton tsbDeleteMoistureReader;
        private System.Windows.Forms.ListView lvwPayments;
        private System.Windows.Forms.ToolStrip tsPayments;
        private System.Windows.Forms.ColumnHeader lvwPaymentsColumn1;
        private System.Windows.Forms.ColumnHeader lvwPaymentsColumn2;
        private System.Windows.Forms.ColumnHeader lvwPaymentsColumn3;
        private System.Windows.Forms.ToolStripButton tsbModifyPaymentTerminal;
        private System.Windows.Forms.ToolStripButton tsbDeletePaymentTerminal;
        private System.Windows.Forms.ToolStripDropDownButton tsddAddPayment;
        private System.Windows.Forms.ToolStripMenuItem cashMachineToolStripMenuItem;
        private System.Windows.Forms.Button btnTerminalProgram;
        private System.Windows.Forms.Button btnTerminalTicket;
        private System.Windows.Forms.Label lblDLScanner;
        private System.Windows.Forms.Label lblDLScannerName;
        private System.Windows.Forms.Button btnCalibrate;
        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.Label lblRegistrationInfo;
        private System.Windows.Forms.Label lblPrepaidCode;
        private System.Windows.Forms.TextBox txtPrepaidCode;
        private System.Windows.Forms.Button btnPrepaidRegister;
        private System.Windows.Forms.LinkLabel lnkRenewNow;
    }
}
