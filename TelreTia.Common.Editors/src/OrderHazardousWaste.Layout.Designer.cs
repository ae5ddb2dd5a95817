namespace TelreTia.Common.Editors
{
    partial class OrderHazardousWaste
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlNotes = new System.Windows.Forms.Panel();
            this.btnNewControl = new System.Windows.Forms.Button();
            this.btnControl = new System.Windows.Forms.Button();
            this.btnReject = new System.Windows.Forms.Button();
            this.btnReceive = new System.Windows.Forms.Button();
            this.btnDeclarationSend = new System.Windows.Forms.Button();
            this.btnDeclarationClear = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tabHW = new System.Windows.Forms.TabControl();
            this.tpWasteSpec = new System.Windows.Forms.TabPage();
            this.txtPlantNo = new TelreTia.Common.UIControls.InputTextBox();
            this.btnPrintLabel = new System.Windows.Forms.Button();
            this.chklProperties = new System.Windows.Forms.CheckedListBox();
            this.chklTypesOfPackaging = new System.Windows.Forms.CheckedListBox();
            this.btnEWLCode = new System.Windows.Forms.Button();
            this.btnNOWasteCode = new System.Windows.Forms.Button();
            this.label35 = new System.Windows.Forms.Label();
            this.txtFlashPoint = new TelreTia.Common.UIControls.InputTextBox();
            this.txtNoOfPackages = new TelreTia.Common.UIControls.InputTextBox();
            this.txtAmount = new TelreTia.Common.UIControls.InputTextBox();
            this.lblFlashPoint = new System.Windows.Forms.Label();
            this.lblHeatResistant = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.rbHRDontk = new System.Windows.Forms.RadioButton();
            this.rbHRNo = new System.Windows.Forms.RadioButton();
            this.rbHRYes = new System.Windows.Forms.RadioButton();
            this.lblFrostSafe = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.rbFSDontk = new System.Windows.Forms.RadioButton();
            this.rbFSNo = new System.Windows.Forms.RadioButton();
            this.rbFSYes = new System.Windows.Forms.RadioButton();
            this.lblContainsHalogen = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.rbCHDontk = new System.Windows.Forms.RadioButton();
            this.rbCHNo = new System.Windows.Forms.RadioButton();
            this.rbCHYes = new System.Windows.Forms.RadioButton();
            this.lblContainsHeavyMetals = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rbCHMDontk = new System.Windows.Forms.RadioButton();
            this.rbCHMNo = new System.Windows.Forms.RadioButton();
            this.rbCHMYes = new System.Windows.Forms.RadioButton();
            this.lblProperties = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.lblAdditionalInformation = new System.Windows.Forms.Label();
            this.txtAdditionalInformation = new TelreTia.Common.UIControls.InputTextBox();
            this.lblAdditional = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.lblTypeOfPackaging = new System.Windows.Forms.Label();
            this.lblNoOfPackages = new System.Windows.Forms.Label();
            this.cboUnit = new TelreTia.Common.UIControls.ACComboBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblAmount = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.lblAmount1 = new System.Windows.Forms.Label();
            this.lblComesFrom = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbHouseholds = new System.Windows.Forms.RadioButton();
            this.rbBusinessActivities = new System.Windows.Forms.RadioButton();
            this.txtCountyName = new TelreTia.Common.UIControls.InputTextBox();
            this.countyQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblOrigin = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblCounty = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbHazardousRadioactive = new System.Windows.Forms.RadioButton();
            this.rbRadioactive = new System.Windows.Forms.RadioButton();
            this.rbHazardous = new System.Windows.Forms.RadioButton();
            this.lblProducer = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.producerQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblProducerName = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtAddress = new TelreTia.Common.UIControls.InputTextBox();
            this.lblOrgNo = new System.Windows.Forms.Label();
            this.txtOrgNo = new TelreTia.Common.UIControls.InputTextBox();
            this.txtPostNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPostNo = new System.Windows.Forms.Label();
            this.lblPostOffice = new System.Windows.Forms.Label();
            this.txtPostOffice = new TelreTia.Common.UIControls.InputTextBox();
            this.contactQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblContactPerson = new System.Windows.Forms.Label();
            this.txtContactPhone = new TelreTia.Common.UIControls.InputTextBox();
            this.txtEWLCode = new TelreTia.Common.UIControls.InputTextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblWaste = new System.Windows.Forms.Label();
            this.lblEWLCode = new System.Windows.Forms.Label();
            this.lblEWLDescription = new System.Windows.Forms.Label();
            this.txtEWLDescription = new TelreTia.Common.UIControls.InputTextBox();
            this.lblNOWasteCode = new System.Windows.Forms.Label();
            this.txtNOWasteCode = new TelreTia.Common.UIControls.InputTextBox();
            this.lblNODescription = new System.Windows.Forms.Label();
            this.txtNODescription = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPhysicalProp20 = new System.Windows.Forms.Label();
            this.tpClassification = new System.Windows.Forms.TabPage();
            this.lblADRClassification = new System.Windows.Forms.Label();
            this.chk_A_M = new System.Windows.Forms.CheckBox();
            this.chk_A_9 = new System.Windows.Forms.CheckBox();
            this.chk_A_8 = new System.Windows.Forms.CheckBox();
            this.chk_A_7 = new System.Windows.Forms.CheckBox();
            this.chk_A_61 = new System.Windows.Forms.CheckBox();
            this.chk_A_52 = new System.Windows.Forms.CheckBox();
            this.chk_A_51 = new System.Windows.Forms.CheckBox();
            this.chk_A_43 = new System.Windows.Forms.CheckBox();
            this.chk_A_42 = new System.Windows.Forms.CheckBox();
            this.chk_A_41 = new System.Windows.Forms.CheckBox();
            this.chk_A_3 = new System.Windows.Forms.CheckBox();
            this.chk_A_23 = new System.Windows.Forms.CheckBox();
            this.chk_A_22 = new System.Windows.Forms.CheckBox();
            this.chk_A_21 = new System.Windows.Forms.CheckBox();
            this.chk_A_2 = new System.Windows.Forms.CheckBox();
            this.lblFurtherInfo = new System.Windows.Forms.Label();
            this.txtFurtherInfo = new TelreTia.Common.UIControls.InputTextBox();
            this.cboADRClass = new TelreTia.Common.UIControls.ACComboBox();
            this.chkPGIII = new System.Windows.Forms.CheckBox();
            this.chkPGII = new System.Windows.Forms.CheckBox();
            this.lblPackingGroup = new System.Windows.Forms.Label();
            this.chkPGI = new System.Windows.Forms.CheckBox();
            this.chkPGNone = new System.Windows.Forms.CheckBox();
            this.lblADRClass = new System.Windows.Forms.Label();
            this.chkIMDG = new System.Windows.Forms.CheckBox();
            this.lblTransport = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkRID = new System.Windows.Forms.CheckBox();
            this.lblClassification = new System.Windows.Forms.Label();
            this.chkADR = new System.Windows.Forms.CheckBox();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblDate = new System.Windows.Forms.Label();
            this.chkNotClassified = new System.Windows.Forms.CheckBox();
            this.txtEMSNumber = new TelreTia.Common.UIControls.InputTextBox();
            this.lblEMSNumber = new System.Windows.Forms.Label();
            this.txtMFAGNumber = new TelreTia.Common.UIControls.InputTextBox();
            this.lblMFAGNumber = new System.Windows.Forms.Label();
            this.txtIMOClass = new TelreTia.Common.UIControls.InputTextBox();
            this.lblIMOClass = new System.Windows.Forms.Label();
            this.txtUNNumber = new TelreTia.Common.UIControls.InputTextBox();
            this.lblUNNumber = new System.Windows.Forms.Label();
            this.tpWasteReception = new System.Windows.Forms.TabPage();
            this.wasteFacilityPlantNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblTransporterName = new System.Windows.Forms.Label();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.transporterAddress = new TelreTia.Common.UIControls.InputTextBox();
            this.lblOrgNo2 = new System.Windows.Forms.Label();
            this.transporterOrgNo = new TelreTia.Common.UIControls.InputTextBox();
            this.transporterPostNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPostNo2 = new System.Windows.Forms.Label();
            this.lblPostOffice2 = new System.Windows.Forms.Label();
            this.transporterPostOffice = new TelreTia.Common.UIControls.InputTextBox();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.wasteFacilityAddress = new TelreTia.Common.UIControls.InputTextBox();
            this.lblOrgNo1 = new System.Windows.Forms.Label();
            this.wasteFacilityOrgNo = new TelreTia.Common.UIControls.InputTextBox();
            this.wasteFacilityPostNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPostNo1 = new System.Windows.Forms.Label();
            this.lblPostOffice1 = new System.Windows.Forms.Label();
            this.wasteFacilityPostOffice = new TelreTia.Common.UIControls.InputTextBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.rbOther = new System.Windows.Forms.RadioButton();
            this.rbWasteReception = new System.Windows.Forms.RadioButton();
            this.rbWasteProducer = new System.Windows.Forms.RadioButton();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.lblTransporter = new System.Windows.Forms.Label();
            this.lblWasteFacility = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lblName = new System.Windows.Forms.Label();
            this.wasteFacilityQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.transporterQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.tpDeclarations = new System.Windows.Forms.TabPage();
            this.lblTotal = new System.Windows.Forms.Label();
            this.btnSelectNone = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.declarationsList = new System.Windows.Forms.DataGridView();
            this.IDr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecordDeletedr = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.lblWazardousWaste = new System.Windows.Forms.Label();
            this.btnDeclarationAdd = new System.Windows.Forms.Button();
            this.btnDeclarationSelect = new System.Windows.Forms.Button();
            this.txtDeclarationNumber = new TelreTia.Common.UIControls.InputTextBox();
            this.lblDeclarationNumber = new System.Windows.Forms.Label();
            this.mnuDeclarations = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlNotes.SuspendLayout();
            this.tabHW.SuspendLayout();
            this.tpWasteSpec.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tpClassification.SuspendLayout();
            this.tpWasteReception.SuspendLayout();
            this.panel7.SuspendLayout();
            this.tpDeclarations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.declarationsList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlNotes
            // 
            this.pnlNotes.BackColor = System.Drawing.Color.White;
            this.pnlNotes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlNotes.Controls.Add(this.btnNewControl);
            this.pnlNotes.Controls.Add(this.btnControl);
            this.pnlNotes.Controls.Add(this.btnReject);
            this.pnlNotes.Controls.Add(this.btnReceive);
            this.pnlNotes.Controls.Add(this.btnDeclarationSend);
            this.pnlNotes.Controls.Add(this.btnDeclarationClear);
            this.pnlNotes.Controls.Add(this.lblStatus);
            this.pnlNotes.Controls.Add(this.tabHW);
            this.pnlNotes.Controls.Add(this.lblWazardousWaste);
            this.pnlNotes.Controls.Add(this.btnDeclarationAdd);
            this.pnlNotes.Controls.Add(this.btnDeclarationSelect);
            this.pnlNotes.Controls.Add(this.txtDeclarationNumber);
            this.pnlNotes.Controls.Add(this.lblDeclarationNumber);
            this.pnlNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNotes.Location = new System.Drawing.Point(0, 0);
            this.pnlNotes.Margin = new System.Windows.Forms.Padding(1);
            this.pnlNotes.Name = "pnlNotes";
            this.pnlNotes.Size = new System.Drawing.Size(997, 562);
            this.pnlNotes.TabIndex = 17;
            // 
            // btnNewControl
            // 
            this.btnNewControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNewControl.Location = new System.Drawing.Point(759, 31);
            this.btnNewControl.Name = "btnNewControl";
            this.btnNewControl.Size = new System.Drawing.Size(66, 26);
            this.btnNewControl.TabIndex = 245;
            this.btnNewControl.Text = "Ny kontroll";
            this.btnNewControl.UseVisualStyleBackColor = true;
            this.btnNewControl.Click += new System.EventHandler(this.btnNewControl_Click);
            // 
            // btnControl
            // 
            this.btnControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnControl.Location = new System.Drawing.Point(687, 31);
            this.btnControl.Name = "btnControl";
            this.btnControl.Size = new System.Drawing.Size(66, 26);
            this.btnControl.TabIndex = 244;
            this.btnControl.Text = "Kontroller";
            this.btnControl.UseVisualStyleBackColor = true;
            this.btnControl.Click += new System.EventHandler(this.btnControl_Click);
            // 
            // btnReject
            // 
            this.btnReject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReject.Location = new System.Drawing.Point(543, 31);
            this.btnReject.Name = "btnReject";
            this.btnReject.Size = new System.Drawing.Size(66, 26);
            this.btnReject.TabIndex = 243;
            this.btnReject.Text = "Avvise";
            this.btnReject.UseVisualStyleBackColor = true;
            this.btnReject.Click += new System.EventHandler(this.btnReject_Click);
            // 
            // btnReceive
            // 
            this.btnReceive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReceive.Location = new System.Drawing.Point(615, 31);
            this.btnReceive.Name = "btnReceive";
            this.btnReceive.Size = new System.Drawing.Size(66, 26);
            this.btnReceive.TabIndex = 242;
            this.btnReceive.Text = "Motta";
            this.btnReceive.UseVisualStyleBackColor = true;
            this.btnReceive.Click += new System.EventHandler(this.btnReceive_Click);
            // 
            // btnDeclarationSend
            // 
            this.btnDeclarationSend.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeclarationSend.Location = new System.Drawing.Point(473, 31);
            this.btnDeclarationSend.Name = "btnDeclarationSend";
            this.btnDeclarationSend.Size = new System.Drawing.Size(64, 26);
            this.btnDeclarationSend.TabIndex = 241;
            this.btnDeclarationSend.Text = "Send";
            this.btnDeclarationSend.UseVisualStyleBackColor = true;
            this.btnDeclarationSend.Click += new System.EventHandler(this.btnDeclarationSend_Click);
            // 
            // btnDeclarationClear
            // 
            this.btnDeclarationClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeclarationClear.Location = new System.Drawing.Point(342, 31);
            this.btnDeclarationClear.Name = "btnDeclarationClear";
            this.btnDeclarationClear.Size = new System.Drawing.Size(30, 26);
            this.btnDeclarationClear.TabIndex = 240;
            this.btnDeclarationClear.Text = "x";
            this.btnDeclarationClear.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDeclarationClear.UseVisualStyleBackColor = true;
            this.btnDeclarationClear.Click += new System.EventHandler(this.btnDeclarationClear_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(842, 36);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(138, 16);
            this.lblStatus.TabIndex = 239;
            this.lblStatus.Text = "Status: Ikke begynt";
            this.lblStatus.DoubleClick += new System.EventHandler(this.lblStatus_DoubleClick);
            // 
            // tabHW
            // 
            this.tabHW.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabHW.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabHW.Controls.Add(this.tpWasteSpec);
            this.tabHW.Controls.Add(this.tpClassification);
            this.tabHW.Controls.Add(this.tpWasteReception);
            this.tabHW.Controls.Add(this.tpDeclarations);
            this.tabHW.Location = new System.Drawing.Point(0, 67);
            this.tabHW.Margin = new System.Windows.Forms.Padding(0);
            this.tabHW.Name = "tabHW";
            this.tabHW.SelectedIndex = 0;
            this.tabHW.Size = new System.Drawing.Size(995, 490);
            this.tabHW.TabIndex = 205;
            // 
            // tpWasteSpec
            // 
            this.tpWasteSpec.BackColor = System.Drawing.Color.White;
            this.tpWasteSpec.Controls.Add(this.txtPlantNo);
            this.tpWasteSpec.Controls.Add(this.btnPrintLabel);
            this.tpWasteSpec.Controls.Add(this.chklProperties);
            this.tpWasteSpec.Controls.Add(this.chklTypesOfPackaging);
            this.tpWasteSpec.Controls.Add(this.btnEWLCode);
            this.tpWasteSpec.Controls.Add(this.btnNOWasteCode);
            this.tpWasteSpec.Controls.Add(this.label35);
            this.tpWasteSpec.Controls.Add(this.txtFlashPoint);
            this.tpWasteSpec.Controls.Add(this.txtNoOfPackages);
            this.tpWasteSpec.Controls.Add(this.txtAmount);
            this.tpWasteSpec.Controls.Add(this.lblFlashPoint);
            this.tpWasteSpec.Controls.Add(this.lblHeatResistant);
            this.tpWasteSpec.Controls.Add(this.panel6);
            this.tpWasteSpec.Controls.Add(this.lblFrostSafe);
            this.tpWasteSpec.Controls.Add(this.panel5);
            this.tpWasteSpec.Controls.Add(this.lblContainsHalogen);
            this.tpWasteSpec.Controls.Add(this.panel4);
            this.tpWasteSpec.Controls.Add(this.lblContainsHeavyMetals);
            this.tpWasteSpec.Controls.Add(this.panel3);
            this.tpWasteSpec.Controls.Add(this.lblProperties);
            this.tpWasteSpec.Controls.Add(this.groupBox8);
            this.tpWasteSpec.Controls.Add(this.lblAdditionalInformation);
            this.tpWasteSpec.Controls.Add(this.txtAdditionalInformation);
            this.tpWasteSpec.Controls.Add(this.lblAdditional);
            this.tpWasteSpec.Controls.Add(this.groupBox7);
            this.tpWasteSpec.Controls.Add(this.lblTypeOfPackaging);
            this.tpWasteSpec.Controls.Add(this.lblNoOfPackages);
            this.tpWasteSpec.Controls.Add(this.cboUnit);
            this.tpWasteSpec.Controls.Add(this.lblUnit);
            this.tpWasteSpec.Controls.Add(this.lblAmount);
            this.tpWasteSpec.Controls.Add(this.groupBox6);
            this.tpWasteSpec.Controls.Add(this.lblAmount1);
            this.tpWasteSpec.Controls.Add(this.lblComesFrom);
            this.tpWasteSpec.Controls.Add(this.panel2);
            this.tpWasteSpec.Controls.Add(this.txtCountyName);
            this.tpWasteSpec.Controls.Add(this.countyQuickSelector);
            this.tpWasteSpec.Controls.Add(this.lblOrigin);
            this.tpWasteSpec.Controls.Add(this.groupBox2);
            this.tpWasteSpec.Controls.Add(this.lblCounty);
            this.tpWasteSpec.Controls.Add(this.panel1);
            this.tpWasteSpec.Controls.Add(this.lblProducer);
            this.tpWasteSpec.Controls.Add(this.groupBox1);
            this.tpWasteSpec.Controls.Add(this.producerQuickSelector);
            this.tpWasteSpec.Controls.Add(this.lblProducerName);
            this.tpWasteSpec.Controls.Add(this.lblAddress);
            this.tpWasteSpec.Controls.Add(this.txtAddress);
            this.tpWasteSpec.Controls.Add(this.lblOrgNo);
            this.tpWasteSpec.Controls.Add(this.txtOrgNo);
            this.tpWasteSpec.Controls.Add(this.txtPostNo);
            this.tpWasteSpec.Controls.Add(this.lblPostNo);
            this.tpWasteSpec.Controls.Add(this.lblPostOffice);
            this.tpWasteSpec.Controls.Add(this.txtPostOffice);
            this.tpWasteSpec.Controls.Add(this.contactQuickSelector);
            this.tpWasteSpec.Controls.Add(this.lblContactPerson);
            this.tpWasteSpec.Controls.Add(this.txtContactPhone);
            this.tpWasteSpec.Controls.Add(this.txtEWLCode);
            this.tpWasteSpec.Controls.Add(this.groupBox4);
            this.tpWasteSpec.Controls.Add(this.lblWaste);
            this.tpWasteSpec.Controls.Add(this.lblEWLCode);
            this.tpWasteSpec.Controls.Add(this.lblEWLDescription);
            this.tpWasteSpec.Controls.Add(this.txtEWLDescription);
            this.tpWasteSpec.Controls.Add(this.lblNOWasteCode);
            this.tpWasteSpec.Controls.Add(this.txtNOWasteCode);
            this.tpWasteSpec.Controls.Add(this.lblNODescription);
            this.tpWasteSpec.Controls.Add(this.txtNODescription);
            this.tpWasteSpec.Controls.Add(this.lblPhysicalProp20);
            this.tpWasteSpec.Location = new System.Drawing.Point(4, 25);
            this.tpWasteSpec.Name = "tpWasteSpec";
            this.tpWasteSpec.Padding = new System.Windows.Forms.Padding(3);
            this.tpWasteSpec.Size = new System.Drawing.Size(987, 461);
            this.tpWasteSpec.TabIndex = 0;
            this.tpWasteSpec.Text = "Waste specification";
            // 
            // txtPlantNo
            // 
            this.txtPlantNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtPlantNo.DisplayMask = null;
            this.txtPlantNo.Enabled = false;
            this.txtPlantNo.ErrorIconOnLeft = false;
            this.txtPlantNo.Location = new System.Drawing.Point(315, 62);
            this.txtPlantNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtPlantNo.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.txtPlantNo.MaskedDecimalDigits = 0;
            this.txtPlantNo.Name = "txtPlantNo";
            this.txtPlantNo.ReadOnly = true;
            this.txtPlantNo.Required = false;
            this.txtPlantNo.Size = new System.Drawing.Size(117, 20);
            this.txtPlantNo.TabIndex = 245;
            this.txtPlantNo.TabStop = false;
            // 
            // btnPrintLabel
            // 
            this.btnPrintLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintLabel.Location = new System.Drawing.Point(480, 87);
            this.btnPrintLabel.Name = "btnPrintLabel";
            this.btnPrintLabel.Size = new System.Drawing.Size(91, 26);
            this.btnPrintLabel.TabIndex = 244;
            this.btnPrintLabel.Text = "Skriv etikett";
            this.btnPrintLabel.UseVisualStyleBackColor = true;
            this.btnPrintLabel.Visible = false;
            this.btnPrintLabel.Click += new System.EventHandler(this.btnPrintLabel_Click);
            // 
            // chklProperties
            // 
            this.chklProperties.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chklProperties.CheckOnClick = true;
            this.chklProperties.ColumnWidth = 150;
            this.chklProperties.FormattingEnabled = true;
            this.chklProperties.Items.AddRange(new object[] {
            "Solid",
            "Liquid",
            "Viscous",
            "Sludge",
            "Power / dust",
            "Gas"});
            this.chklProperties.Location = new System.Drawing.Point(599, 288);
            this.chklProperties.MultiColumn = true;
            this.chklProperties.Name = "chklProperties";
            this.chklProperties.Size = new System.Drawing.Size(301, 45);
            this.chklProperties.TabIndex = 12;
            this.chklProperties.SelectedIndexChanged += new System.EventHandler(this.chklProperties_SelectedIndexChanged);
            // 
            // chklTypesOfPackaging
            // 
            this.chklTypesOfPackaging.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chklTypesOfPackaging.CheckOnClick = true;
            this.chklTypesOfPackaging.ColumnWidth = 150;
            this.chklTypesOfPackaging.FormattingEnabled = true;
            this.chklTypesOfPackaging.Items.AddRange(new object[] {
            "SmallPackages",
            "Barrel",
            "BarrellWithSmallPackages",
            "Tank",
            "IBC",
            "IBCWithSmallPackages",
            "Container",
            "ContainerWithSmallPackages",
            "Bigbag",
            "BigbagWithSmallPackages",
            "Pallet",
            "PalletWithSmallPackages",
            "GasTank",
            "BulkCar",
            "BulkBoatShip",
            "OtherTypesOfPackaging"});
            this.chklTypesOfPackaging.Location = new System.Drawing.Point(599, 70);
            this.chklTypesOfPackaging.MultiColumn = true;
            this.chklTypesOfPackaging.Name = "chklTypesOfPackaging";
            this.chklTypesOfPackaging.Size = new System.Drawing.Size(301, 105);
            this.chklTypesOfPackaging.TabIndex = 10;
            this.chklTypesOfPackaging.SelectedIndexChanged += new System.EventHandler(this.chklTypesOfPackaging_SelectedIndexChanged);
            // 
            // btnEWLCode
            // 
            this.btnEWLCode.Location = new System.Drawing.Point(234, 301);
            this.btnEWLCode.Name = "btnEWLCode";
            this.btnEWLCode.Size = new System.Drawing.Size(24, 20);
            this.btnEWLCode.TabIndex = 5;
            this.btnEWLCode.TabStop = false;
            this.btnEWLCode.Text = "...";
            this.btnEWLCode.UseVisualStyleBackColor = true;
            this.btnEWLCode.Click += new System.EventHandler(this.btnEWLCode_Click);
            // 
            // btnNOWasteCode
            // 
            this.btnNOWasteCode.Location = new System.Drawing.Point(234, 243);
            this.btnNOWasteCode.Name = "btnNOWasteCode";
            this.btnNOWasteCode.Size = new System.Drawing.Size(24, 20);
            this.btnNOWasteCode.TabIndex = 3;
            this.btnNOWasteCode.TabStop = false;
            this.btnNOWasteCode.Text = "...";
            this.btnNOWasteCode.UseVisualStyleBackColor = true;
            this.btnNOWasteCode.Click += new System.EventHandler(this.btnNOWasteCode_Click);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(659, 430);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(18, 13);
            this.label35.TabIndex = 232;
            this.label35.Text = "°C";
            // 
            // txtFlashPoint
            // 
            this.txtFlashPoint.BackColor = System.Drawing.SystemColors.Window;
            this.txtFlashPoint.DisplayMask = null;
            this.txtFlashPoint.ErrorIconOnLeft = false;
            this.txtFlashPoint.Location = new System.Drawing.Point(599, 427);
            this.txtFlashPoint.MaskColor = System.Drawing.Color.Yellow;
            this.txtFlashPoint.Masked = TelreTia.Common.UIControls.Mask.TextDigitNum;
            this.txtFlashPoint.MaskedDecimalDigits = 0;
            this.txtFlashPoint.Name = "txtFlashPoint";
            this.txtFlashPoint.Required = false;
            this.txtFlashPoint.Size = new System.Drawing.Size(54, 20);
            this.txtFlashPoint.TabIndex = 13;
            this.txtFlashPoint.TabStop = false;
            this.txtFlashPoint.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFlashPoint.TextChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // txtNoOfPackages
            // 
            this.txtNoOfPackages.BackColor = System.Drawing.SystemColors.Window;
            this.txtNoOfPackages.DisplayMask = null;
            this.txtNoOfPackages.ErrorIconOnLeft = false;
            this.txtNoOfPackages.Location = new System.Drawing.Point(746, 41);
            this.txtNoOfPackages.MaskColor = System.Drawing.Color.Yellow;
            this.txtNoOfPackages.Masked = TelreTia.Common.UIControls.Mask.DigitOnly;
            this.txtNoOfPackages.MaskedDecimalDigits = 0;
            this.txtNoOfPackages.Name = "txtNoOfPackages";
            this.txtNoOfPackages.Required = false;
            this.txtNoOfPackages.Size = new System.Drawing.Size(54, 20);
            this.txtNoOfPackages.TabIndex = 8;
            this.txtNoOfPackages.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNoOfPackages.TextChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // txtAmount
            // 
            this.txtAmount.BackColor = System.Drawing.SystemColors.Window;
            this.txtAmount.DisplayMask = null;
            this.txtAmount.ErrorIconOnLeft = false;
            this.txtAmount.Location = new System.Drawing.Point(599, 41);
            this.txtAmount.MaskColor = System.Drawing.Color.Yellow;
            this.txtAmount.Masked = TelreTia.Common.UIControls.Mask.TextDigitNum;
            this.txtAmount.MaskedDecimalDigits = 0;
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Required = false;
            this.txtAmount.Size = new System.Drawing.Size(54, 20);
            this.txtAmount.TabIndex = 7;
            this.txtAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmount.TextChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // lblFlashPoint
            // 
            this.lblFlashPoint.AutoSize = true;
            this.lblFlashPoint.Location = new System.Drawing.Point(477, 430);
            this.lblFlashPoint.Name = "lblFlashPoint";
            this.lblFlashPoint.Size = new System.Drawing.Size(58, 13);
            this.lblFlashPoint.TabIndex = 227;
            this.lblFlashPoint.Text = "Flash point";
            // 
            // lblHeatResistant
            // 
            this.lblHeatResistant.AutoSize = true;
            this.lblHeatResistant.Location = new System.Drawing.Point(477, 407);
            this.lblHeatResistant.Name = "lblHeatResistant";
            this.lblHeatResistant.Size = new System.Drawing.Size(72, 13);
            this.lblHeatResistant.TabIndex = 226;
            this.lblHeatResistant.Text = "Heat resistant";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.rbHRDontk);
            this.panel6.Controls.Add(this.rbHRNo);
            this.panel6.Controls.Add(this.rbHRYes);
            this.panel6.Location = new System.Drawing.Point(599, 406);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(301, 19);
            this.panel6.TabIndex = 225;
            // 
            // rbHRDontk
            // 
            this.rbHRDontk.AutoSize = true;
            this.rbHRDontk.Location = new System.Drawing.Point(221, 1);
            this.rbHRDontk.Name = "rbHRDontk";
            this.rbHRDontk.Size = new System.Drawing.Size(83, 17);
            this.rbHRDontk.TabIndex = 2;
            this.rbHRDontk.Text = "I don\'t know";
            this.rbHRDontk.UseVisualStyleBackColor = true;
            this.rbHRDontk.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // rbHRNo
            // 
            this.rbHRNo.AutoSize = true;
            this.rbHRNo.Location = new System.Drawing.Point(102, 1);
            this.rbHRNo.Name = "rbHRNo";
            this.rbHRNo.Size = new System.Drawing.Size(39, 17);
            this.rbHRNo.TabIndex = 1;
            this.rbHRNo.Text = "No";
            this.rbHRNo.UseVisualStyleBackColor = true;
            this.rbHRNo.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // rbHRYes
            // 
            this.rbHRYes.AutoSize = true;
            this.rbHRYes.Location = new System.Drawing.Point(0, -1);
            this.rbHRYes.Name = "rbHRYes";
            this.rbHRYes.Size = new System.Drawing.Size(43, 17);
            this.rbHRYes.TabIndex = 0;
            this.rbHRYes.Text = "Yes";
            this.rbHRYes.UseVisualStyleBackColor = true;
            this.rbHRYes.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // lblFrostSafe
            // 
            this.lblFrostSafe.AutoSize = true;
            this.lblFrostSafe.Location = new System.Drawing.Point(477, 386);
            this.lblFrostSafe.Name = "lblFrostSafe";
            this.lblFrostSafe.Size = new System.Drawing.Size(53, 13);
            this.lblFrostSafe.TabIndex = 224;
            this.lblFrostSafe.Text = "Frost safe";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.rbFSDontk);
            this.panel5.Controls.Add(this.rbFSNo);
            this.panel5.Controls.Add(this.rbFSYes);
            this.panel5.Location = new System.Drawing.Point(599, 385);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(301, 19);
            this.panel5.TabIndex = 223;
            // 
            // rbFSDontk
            // 
            this.rbFSDontk.AutoSize = true;
            this.rbFSDontk.Location = new System.Drawing.Point(221, 1);
            this.rbFSDontk.Name = "rbFSDontk";
            this.rbFSDontk.Size = new System.Drawing.Size(83, 17);
            this.rbFSDontk.TabIndex = 2;
            this.rbFSDontk.Text = "I don\'t know";
            this.rbFSDontk.UseVisualStyleBackColor = true;
            this.rbFSDontk.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // rbFSNo
            // 
            this.rbFSNo.AutoSize = true;
            this.rbFSNo.Location = new System.Drawing.Point(102, 1);
            this.rbFSNo.Name = "rbFSNo";
            this.rbFSNo.Size = new System.Drawing.Size(39, 17);
            this.rbFSNo.TabIndex = 1;
            this.rbFSNo.Text = "No";
            this.rbFSNo.UseVisualStyleBackColor = true;
            this.rbFSNo.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // rbFSYes
            // 
            this.rbFSYes.AutoSize = true;
            this.rbFSYes.Location = new System.Drawing.Point(0, -1);
            this.rbFSYes.Name = "rbFSYes";
            this.rbFSYes.Size = new System.Drawing.Size(43, 17);
            this.rbFSYes.TabIndex = 0;
            this.rbFSYes.Text = "Yes";
            this.rbFSYes.UseVisualStyleBackColor = true;
            this.rbFSYes.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // lblContainsHalogen
            // 
            this.lblContainsHalogen.AutoSize = true;
            this.lblContainsHalogen.Location = new System.Drawing.Point(477, 367);
            this.lblContainsHalogen.Name = "lblContainsHalogen";
            this.lblContainsHalogen.Size = new System.Drawing.Size(94, 13);
            this.lblContainsHalogen.TabIndex = 222;
            this.lblContainsHalogen.Text = "Contains halogens";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.rbCHDontk);
            this.panel4.Controls.Add(this.rbCHNo);
            this.panel4.Controls.Add(this.rbCHYes);
            this.panel4.Location = new System.Drawing.Point(599, 364);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(301, 19);
            this.panel4.TabIndex = 221;
            // 
            // rbCHDontk
            // 
            this.rbCHDontk.AutoSize = true;
            this.rbCHDontk.Location = new System.Drawing.Point(221, 1);
            this.rbCHDontk.Name = "rbCHDontk";
            this.rbCHDontk.Size = new System.Drawing.Size(83, 17);
            this.rbCHDontk.TabIndex = 2;
            this.rbCHDontk.Text = "I don\'t know";
            this.rbCHDontk.UseVisualStyleBackColor = true;
            this.rbCHDontk.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // rbCHNo
            // 
            this.rbCHNo.AutoSize = true;
            this.rbCHNo.Location = new System.Drawing.Point(102, 1);
            this.rbCHNo.Name = "rbCHNo";
            this.rbCHNo.Size = new System.Drawing.Size(39, 17);
            this.rbCHNo.TabIndex = 1;
            this.rbCHNo.Text = "No";
            this.rbCHNo.UseVisualStyleBackColor = true;
            this.rbCHNo.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // rbCHYes
            // 
            this.rbCHYes.AutoSize = true;
            this.rbCHYes.Location = new System.Drawing.Point(0, -1);
            this.rbCHYes.Name = "rbCHYes";
            this.rbCHYes.Size = new System.Drawing.Size(43, 17);
            this.rbCHYes.TabIndex = 0;
            this.rbCHYes.Text = "Yes";
            this.rbCHYes.UseVisualStyleBackColor = true;
            this.rbCHYes.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // lblContainsHeavyMetals
            // 
            this.lblContainsHeavyMetals.AutoSize = true;
            this.lblContainsHeavyMetals.Location = new System.Drawing.Point(477, 345);
            this.lblContainsHeavyMetals.Name = "lblContainsHeavyMetals";
            this.lblContainsHeavyMetals.Size = new System.Drawing.Size(113, 13);
            this.lblContainsHeavyMetals.TabIndex = 220;
            this.lblContainsHeavyMetals.Text = "Contains heavy metals";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rbCHMDontk);
            this.panel3.Controls.Add(this.rbCHMNo);
            this.panel3.Controls.Add(this.rbCHMYes);
            this.panel3.Location = new System.Drawing.Point(599, 344);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(301, 19);
            this.panel3.TabIndex = 219;
            // 
            // rbCHMDontk
            // 
            this.rbCHMDontk.AutoSize = true;
            this.rbCHMDontk.Location = new System.Drawing.Point(221, 1);
            this.rbCHMDontk.Name = "rbCHMDontk";
            this.rbCHMDontk.Size = new System.Drawing.Size(83, 17);
            this.rbCHMDontk.TabIndex = 2;
            this.rbCHMDontk.Text = "I don\'t know";
            this.rbCHMDontk.UseVisualStyleBackColor = true;
            this.rbCHMDontk.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // rbCHMNo
            // 
            this.rbCHMNo.AutoSize = true;
            this.rbCHMNo.Location = new System.Drawing.Point(102, 1);
            this.rbCHMNo.Name = "rbCHMNo";
            this.rbCHMNo.Size = new System.Drawing.Size(39, 17);
            this.rbCHMNo.TabIndex = 1;
            this.rbCHMNo.Text = "No";
            this.rbCHMNo.UseVisualStyleBackColor = true;
            this.rbCHMNo.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // rbCHMYes
            // 
            this.rbCHMYes.AutoSize = true;
            this.rbCHMYes.Location = new System.Drawing.Point(0, -1);
            this.rbCHMYes.Name = "rbCHMYes";
            this.rbCHMYes.Size = new System.Drawing.Size(43, 17);
            this.rbCHMYes.TabIndex = 0;
            this.rbCHMYes.Text = "Yes";
            this.rbCHMYes.UseVisualStyleBackColor = true;
            this.rbCHMYes.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // lblProperties
            // 
            this.lblProperties.AutoSize = true;
            this.lblProperties.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProperties.Location = new System.Drawing.Point(468, 260);
            this.lblProperties.Name = "lblProperties";
            this.lblProperties.Size = new System.Drawing.Size(79, 16);
            this.lblProperties.TabIndex = 218;
            this.lblProperties.Text = "Properties";
            // 
            // groupBox8
            // 
            this.groupBox8.Location = new System.Drawing.Point(564, 269);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(336, 7);
            this.groupBox8.TabIndex = 217;
            this.groupBox8.TabStop = false;
            // 
            // lblAdditionalInformation
            // 
            this.lblAdditionalInformation.AutoSize = true;
            this.lblAdditionalInformation.Location = new System.Drawing.Point(477, 203);
            this.lblAdditionalInformation.Name = "lblAdditionalInformation";
            this.lblAdditionalInformation.Size = new System.Drawing.Size(107, 13);
            this.lblAdditionalInformation.TabIndex = 216;
            this.lblAdditionalInformation.Text = "Additional information";
            // 
            // txtAdditionalInformation
            // 
            this.txtAdditionalInformation.BackColor = System.Drawing.SystemColors.Window;
            this.txtAdditionalInformation.DisplayMask = null;
            this.txtAdditionalInformation.ErrorIconOnLeft = false;
            this.txtAdditionalInformation.Location = new System.Drawing.Point(599, 206);
            this.txtAdditionalInformation.MaskColor = System.Drawing.Color.Yellow;
            this.txtAdditionalInformation.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.txtAdditionalInformation.MaskedDecimalDigits = 0;
            this.txtAdditionalInformation.Multiline = true;
            this.txtAdditionalInformation.Name = "txtAdditionalInformation";
            this.txtAdditionalInformation.Required = false;
            this.txtAdditionalInformation.Size = new System.Drawing.Size(301, 57);
            this.txtAdditionalInformation.TabIndex = 11;
            this.txtAdditionalInformation.TabStop = false;
            this.txtAdditionalInformation.TextChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // lblAdditional
            // 
            this.lblAdditional.AutoSize = true;
            this.lblAdditional.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdditional.Location = new System.Drawing.Point(468, 178);
            this.lblAdditional.Name = "lblAdditional";
            this.lblAdditional.Size = new System.Drawing.Size(77, 16);
            this.lblAdditional.TabIndex = 214;
            this.lblAdditional.Text = "Additional";
            // 
            // groupBox7
            // 
            this.groupBox7.Location = new System.Drawing.Point(564, 187);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(336, 7);
            this.groupBox7.TabIndex = 213;
            this.groupBox7.TabStop = false;
            // 
            // lblTypeOfPackaging
            // 
            this.lblTypeOfPackaging.AutoSize = true;
            this.lblTypeOfPackaging.Location = new System.Drawing.Point(477, 67);
            this.lblTypeOfPackaging.Name = "lblTypeOfPackaging";
            this.lblTypeOfPackaging.Size = new System.Drawing.Size(96, 13);
            this.lblTypeOfPackaging.TabIndex = 211;
            this.lblTypeOfPackaging.Text = "Type of packaging";
            // 
            // lblNoOfPackages
            // 
            this.lblNoOfPackages.AutoSize = true;
            this.lblNoOfPackages.Location = new System.Drawing.Point(659, 44);
            this.lblNoOfPackages.Name = "lblNoOfPackages";
            this.lblNoOfPackages.Size = new System.Drawing.Size(83, 13);
            this.lblNoOfPackages.TabIndex = 209;
            this.lblNoOfPackages.Text = "No of packages";
            // 
            // cboUnit
            // 
            this.cboUnit.AutoComplete = true;
            this.cboUnit.BackColor = System.Drawing.SystemColors.Window;
            this.cboUnit.DisplayMember = "ItemText";
            this.cboUnit.FormattingEnabled = true;
            this.cboUnit.GroupMember = "";
            this.cboUnit.Location = new System.Drawing.Point(851, 41);
            this.cboUnit.MaskColor = System.Drawing.Color.Yellow;
            this.cboUnit.MaxDropDownItems = 20;
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Required = false;
            this.cboUnit.Size = new System.Drawing.Size(49, 21);
            this.cboUnit.TabIndex = 9;
            this.cboUnit.ValueMember = "ItemValue";
            this.cboUnit.SelectedIndexChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(806, 44);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(26, 13);
            this.lblUnit.TabIndex = 207;
            this.lblUnit.Text = "Unit";
            // 
            // lblAmount
            // 
            this.lblAmount.AutoSize = true;
            this.lblAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmount.Location = new System.Drawing.Point(468, 12);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(58, 16);
            this.lblAmount.TabIndex = 203;
            this.lblAmount.Text = "Amount";
            // 
            // groupBox6
            // 
            this.groupBox6.Location = new System.Drawing.Point(564, 21);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(336, 7);
            this.groupBox6.TabIndex = 202;
            this.groupBox6.TabStop = false;
            // 
            // lblAmount1
            // 
            this.lblAmount1.AutoSize = true;
            this.lblAmount1.Location = new System.Drawing.Point(477, 44);
            this.lblAmount1.Name = "lblAmount1";
            this.lblAmount1.Size = new System.Drawing.Size(43, 13);
            this.lblAmount1.TabIndex = 204;
            this.lblAmount1.Text = "Amount";
            // 
            // lblComesFrom
            // 
            this.lblComesFrom.AutoSize = true;
            this.lblComesFrom.Location = new System.Drawing.Point(44, 413);
            this.lblComesFrom.Name = "lblComesFrom";
            this.lblComesFrom.Size = new System.Drawing.Size(62, 13);
            this.lblComesFrom.TabIndex = 201;
            this.lblComesFrom.Text = "Comes from";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbHouseholds);
            this.panel2.Controls.Add(this.rbBusinessActivities);
            this.panel2.Location = new System.Drawing.Point(131, 412);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(301, 35);
            this.panel2.TabIndex = 6;
            // 
            // rbHouseholds
            // 
            this.rbHouseholds.AutoSize = true;
            this.rbHouseholds.Checked = true;
            this.rbHouseholds.Location = new System.Drawing.Point(0, 16);
            this.rbHouseholds.Name = "rbHouseholds";
            this.rbHouseholds.Size = new System.Drawing.Size(81, 17);
            this.rbHouseholds.TabIndex = 1;
            this.rbHouseholds.TabStop = true;
            this.rbHouseholds.Text = "Households";
            this.rbHouseholds.UseVisualStyleBackColor = true;
            this.rbHouseholds.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // rbBusinessActivities
            // 
            this.rbBusinessActivities.AutoSize = true;
            this.rbBusinessActivities.Location = new System.Drawing.Point(0, -1);
            this.rbBusinessActivities.Name = "rbBusinessActivities";
            this.rbBusinessActivities.Size = new System.Drawing.Size(111, 17);
            this.rbBusinessActivities.TabIndex = 0;
            this.rbBusinessActivities.Text = "Business activities";
            this.rbBusinessActivities.UseVisualStyleBackColor = true;
            this.rbBusinessActivities.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // txtCountyName
            // 
            this.txtCountyName.BackColor = System.Drawing.SystemColors.Window;
            this.txtCountyName.DisplayMask = null;
            this.txtCountyName.ErrorIconOnLeft = false;
            this.txtCountyName.Location = new System.Drawing.Point(230, 385);
            this.txtCountyName.MaskColor = System.Drawing.Color.Yellow;
            this.txtCountyName.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.txtCountyName.MaskedDecimalDigits = 0;
            this.txtCountyName.Name = "txtCountyName";
            this.txtCountyName.Required = false;
            this.txtCountyName.Size = new System.Drawing.Size(202, 20);
            this.txtCountyName.TabIndex = 199;
            this.txtCountyName.TabStop = false;
            // 
            // countyQuickSelector
            // 
            this.countyQuickSelector.AutoShowSelector = true;
            this.countyQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.countyQuickSelector.Criteria = "";
            this.countyQuickSelector.DisplayMask = null;
            this.countyQuickSelector.ErrorIconOnLeft = true;
            this.countyQuickSelector.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.countyQuickSelector.KeyPressDisabled = false;
            this.countyQuickSelector.Location = new System.Drawing.Point(131, 384);
            this.countyQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.countyQuickSelector.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.countyQuickSelector.MaskedDecimalDigits = 0;
            this.countyQuickSelector.Name = "countyQuickSelector";
            this.countyQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.PostCodes;
            this.countyQuickSelector.ParentObject = null;
            this.countyQuickSelector.QuickFilterColumns = "CountyNo:int";
            this.countyQuickSelector.Required = false;
            this.countyQuickSelector.SelectedObject = null;
            this.countyQuickSelector.SelectedObjects = null;
            this.countyQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.countyQuickSelector.ShowOnlyRefNo = true;
            this.countyQuickSelector.Size = new System.Drawing.Size(93, 22);
            this.countyQuickSelector.TabIndex = 6;
            this.countyQuickSelector.TextColumn = "CalculatedCountyNo";
            this.countyQuickSelector.SelectedObjectChanged += new System.EventHandler(this.countyQuickSelector_SelectedObjectChanged);
            // 
            // lblOrigin
            // 
            this.lblOrigin.AutoSize = true;
            this.lblOrigin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrigin.Location = new System.Drawing.Point(35, 356);
            this.lblOrigin.Name = "lblOrigin";
            this.lblOrigin.Size = new System.Drawing.Size(48, 16);
            this.lblOrigin.TabIndex = 187;
            this.lblOrigin.Text = "Origin";
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(131, 365);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(301, 7);
            this.groupBox2.TabIndex = 186;
            this.groupBox2.TabStop = false;
            // 
            // lblCounty
            // 
            this.lblCounty.AutoSize = true;
            this.lblCounty.Location = new System.Drawing.Point(44, 388);
            this.lblCounty.Name = "lblCounty";
            this.lblCounty.Size = new System.Drawing.Size(40, 13);
            this.lblCounty.TabIndex = 192;
            this.lblCounty.Text = "County";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbHazardousRadioactive);
            this.panel1.Controls.Add(this.rbRadioactive);
            this.panel1.Controls.Add(this.rbHazardous);
            this.panel1.Location = new System.Drawing.Point(131, 179);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(301, 52);
            this.panel1.TabIndex = 2;
            // 
            // rbHazardousRadioactive
            // 
            this.rbHazardousRadioactive.AutoSize = true;
            this.rbHazardousRadioactive.Enabled = false;
            this.rbHazardousRadioactive.Location = new System.Drawing.Point(0, 33);
            this.rbHazardousRadioactive.Name = "rbHazardousRadioactive";
            this.rbHazardousRadioactive.Size = new System.Drawing.Size(152, 17);
            this.rbHazardousRadioactive.TabIndex = 2;
            this.rbHazardousRadioactive.Text = "Hazardous and radioactive";
            this.rbHazardousRadioactive.UseVisualStyleBackColor = true;
            this.rbHazardousRadioactive.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // rbRadioactive
            // 
            this.rbRadioactive.AutoSize = true;
            this.rbRadioactive.Enabled = false;
            this.rbRadioactive.Location = new System.Drawing.Point(0, 16);
            this.rbRadioactive.Name = "rbRadioactive";
            this.rbRadioactive.Size = new System.Drawing.Size(82, 17);
            this.rbRadioactive.TabIndex = 1;
            this.rbRadioactive.Text = "Radioactive";
            this.rbRadioactive.UseVisualStyleBackColor = true;
            this.rbRadioactive.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // rbHazardous
            // 
            this.rbHazardous.AutoSize = true;
            this.rbHazardous.Checked = true;
            this.rbHazardous.Location = new System.Drawing.Point(0, -1);
            this.rbHazardous.Name = "rbHazardous";
            this.rbHazardous.Size = new System.Drawing.Size(76, 17);
            this.rbHazardous.TabIndex = 0;
            this.rbHazardous.TabStop = true;
            this.rbHazardous.Text = "Hazardous";
            this.rbHazardous.UseVisualStyleBackColor = true;
            this.rbHazardous.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // lblProducer
            // 
            this.lblProducer.AutoSize = true;
            this.lblProducer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProducer.Location = new System.Drawing.Point(35, 12);
            this.lblProducer.Name = "lblProducer";
            this.lblProducer.Size = new System.Drawing.Size(70, 16);
            this.lblProducer.TabIndex = 64;
            this.lblProducer.Text = "Producer";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(131, 21);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(301, 7);
            this.groupBox1.TabIndex = 63;
            this.groupBox1.TabStop = false;
            // 
            // producerQuickSelector
            // 
            this.producerQuickSelector.AutoShowSelector = true;
            this.producerQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.producerQuickSelector.Criteria = "";
            this.producerQuickSelector.DisplayMask = null;
            this.producerQuickSelector.ErrorIconOnLeft = true;
            this.producerQuickSelector.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.producerQuickSelector.KeyPressDisabled = false;
            this.producerQuickSelector.Location = new System.Drawing.Point(131, 38);
            this.producerQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.producerQuickSelector.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.producerQuickSelector.MaskedDecimalDigits = 0;
            this.producerQuickSelector.Name = "producerQuickSelector";
            this.producerQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Clients;
            this.producerQuickSelector.ParentObject = null;
            this.producerQuickSelector.QuickFilterColumns = "RefNo:int,Name:string,OrgNo:string";
            this.producerQuickSelector.Required = false;
            this.producerQuickSelector.SelectedObject = null;
            this.producerQuickSelector.SelectedObjects = null;
            this.producerQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.producerQuickSelector.ShowOnlyRefNo = false;
            this.producerQuickSelector.Size = new System.Drawing.Size(301, 22);
            this.producerQuickSelector.TabIndex = 0;
            this.producerQuickSelector.TextColumn = null;
            this.producerQuickSelector.SelectedObjectChanged += new System.EventHandler(this.producerQuickSelector_SelectedObjectChanged);
            // 
            // lblProducerName
            // 
            this.lblProducerName.AutoSize = true;
            this.lblProducerName.Location = new System.Drawing.Point(44, 42);
            this.lblProducerName.Name = "lblProducerName";
            this.lblProducerName.Size = new System.Drawing.Size(35, 13);
            this.lblProducerName.TabIndex = 125;
            this.lblProducerName.Text = "Name";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(44, 87);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(45, 13);
            this.lblAddress.TabIndex = 126;
            this.lblAddress.Text = "Address";
            // 
            // txtAddress
            // 
            this.txtAddress.BackColor = System.Drawing.SystemColors.Window;
            this.txtAddress.DisplayMask = null;
            this.txtAddress.ErrorIconOnLeft = false;
            this.txtAddress.Location = new System.Drawing.Point(131, 84);
            this.txtAddress.MaskColor = System.Drawing.Color.Yellow;
            this.txtAddress.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.txtAddress.MaskedDecimalDigits = 0;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.ReadOnly = true;
            this.txtAddress.Required = false;
            this.txtAddress.Size = new System.Drawing.Size(301, 20);
            this.txtAddress.TabIndex = 122;
            this.txtAddress.TabStop = false;
            // 
            // lblOrgNo
            // 
            this.lblOrgNo.AutoSize = true;
            this.lblOrgNo.Location = new System.Drawing.Point(44, 65);
            this.lblOrgNo.Name = "lblOrgNo";
            this.lblOrgNo.Size = new System.Drawing.Size(45, 13);
            this.lblOrgNo.TabIndex = 130;
            this.lblOrgNo.Text = "Org. no.";
            // 
            // txtOrgNo
            // 
            this.txtOrgNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtOrgNo.DisplayMask = null;
            this.txtOrgNo.ErrorIconOnLeft = false;
            this.txtOrgNo.Location = new System.Drawing.Point(131, 62);
            this.txtOrgNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtOrgNo.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.txtOrgNo.MaskedDecimalDigits = 0;
            this.txtOrgNo.Name = "txtOrgNo";
            this.txtOrgNo.ReadOnly = true;
            this.txtOrgNo.Required = false;
            this.txtOrgNo.Size = new System.Drawing.Size(178, 20);
            this.txtOrgNo.TabIndex = 129;
            this.txtOrgNo.TabStop = false;
            // 
            // txtPostNo
            // 
            this.txtPostNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtPostNo.DisplayMask = null;
            this.txtPostNo.ErrorIconOnLeft = false;
            this.txtPostNo.Location = new System.Drawing.Point(131, 106);
            this.txtPostNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtPostNo.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.txtPostNo.MaskedDecimalDigits = 0;
            this.txtPostNo.Name = "txtPostNo";
            this.txtPostNo.ReadOnly = true;
            this.txtPostNo.Required = false;
            this.txtPostNo.Size = new System.Drawing.Size(99, 20);
            this.txtPostNo.TabIndex = 123;
            this.txtPostNo.TabStop = false;
            // 
            // lblPostNo
            // 
            this.lblPostNo.AutoSize = true;
            this.lblPostNo.Location = new System.Drawing.Point(44, 109);
            this.lblPostNo.Name = "lblPostNo";
            this.lblPostNo.Size = new System.Drawing.Size(45, 13);
            this.lblPostNo.TabIndex = 127;
            this.lblPostNo.Text = "Post No";
            // 
            // lblPostOffice
            // 
            this.lblPostOffice.Location = new System.Drawing.Point(236, 109);
            this.lblPostOffice.Name = "lblPostOffice";
            this.lblPostOffice.Size = new System.Drawing.Size(73, 13);
            this.lblPostOffice.TabIndex = 128;
            this.lblPostOffice.Text = "Post office";
            this.lblPostOffice.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtPostOffice
            // 
            this.txtPostOffice.BackColor = System.Drawing.SystemColors.Window;
            this.txtPostOffice.DisplayMask = null;
            this.txtPostOffice.ErrorIconOnLeft = false;
            this.txtPostOffice.Location = new System.Drawing.Point(315, 106);
            this.txtPostOffice.MaskColor = System.Drawing.Color.Yellow;
            this.txtPostOffice.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.txtPostOffice.MaskedDecimalDigits = 0;
            this.txtPostOffice.Name = "txtPostOffice";
            this.txtPostOffice.ReadOnly = true;
            this.txtPostOffice.Required = false;
            this.txtPostOffice.Size = new System.Drawing.Size(117, 20);
            this.txtPostOffice.TabIndex = 124;
            this.txtPostOffice.TabStop = false;
            // 
            // contactQuickSelector
            // 
            this.contactQuickSelector.AutoShowSelector = true;
            this.contactQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.contactQuickSelector.Criteria = "";
            this.contactQuickSelector.DisplayMask = null;
            this.contactQuickSelector.ErrorIconOnLeft = true;
            this.contactQuickSelector.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contactQuickSelector.KeyPressDisabled = false;
            this.contactQuickSelector.Location = new System.Drawing.Point(131, 128);
            this.contactQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.contactQuickSelector.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.contactQuickSelector.MaskedDecimalDigits = 0;
            this.contactQuickSelector.Name = "contactQuickSelector";
            this.contactQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.ClientContacts;
            this.contactQuickSelector.ParentObject = null;
            this.contactQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.contactQuickSelector.Required = false;
            this.contactQuickSelector.SelectedObject = null;
            this.contactQuickSelector.SelectedObjects = null;
            this.contactQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.contactQuickSelector.ShowOnlyRefNo = false;
            this.contactQuickSelector.Size = new System.Drawing.Size(178, 22);
            this.contactQuickSelector.TabIndex = 1;
            this.contactQuickSelector.TextColumn = null;
            this.contactQuickSelector.SelectedObjectChanged += new System.EventHandler(this.contactQuickSelector_SelectedObjectChanged);
            // 
            // lblContactPerson
            // 
            this.lblContactPerson.AutoSize = true;
            this.lblContactPerson.Location = new System.Drawing.Point(44, 132);
            this.lblContactPerson.Name = "lblContactPerson";
            this.lblContactPerson.Size = new System.Drawing.Size(79, 13);
            this.lblContactPerson.TabIndex = 132;
            this.lblContactPerson.Text = "Contact person";
            // 
            // txtContactPhone
            // 
            this.txtContactPhone.BackColor = System.Drawing.SystemColors.Window;
            this.txtContactPhone.DisplayMask = null;
            this.txtContactPhone.ErrorIconOnLeft = false;
            this.txtContactPhone.Location = new System.Drawing.Point(315, 129);
            this.txtContactPhone.MaskColor = System.Drawing.Color.Yellow;
            this.txtContactPhone.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.txtContactPhone.MaskedDecimalDigits = 0;
            this.txtContactPhone.Name = "txtContactPhone";
            this.txtContactPhone.ReadOnly = true;
            this.txtContactPhone.Required = false;
            this.txtContactPhone.Size = new System.Drawing.Size(117, 20);
            this.txtContactPhone.TabIndex = 133;
            this.txtContactPhone.TabStop = false;
            // 
            // txtEWLCode
            // 
            this.txtEWLCode.BackColor = System.Drawing.SystemColors.Window;
            this.txtEWLCode.DisplayMask = null;
            this.txtEWLCode.ErrorIconOnLeft = false;
            this.txtEWLCode.Location = new System.Drawing.Point(131, 301);
            this.txtEWLCode.MaskColor = System.Drawing.Color.Yellow;
            this.txtEWLCode.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.txtEWLCode.MaskedDecimalDigits = 0;
            this.txtEWLCode.Name = "txtEWLCode";
            this.txtEWLCode.Required = false;
            this.txtEWLCode.Size = new System.Drawing.Size(99, 20);
            this.txtEWLCode.TabIndex = 4;
            this.txtEWLCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEWLCode_KeyDown);
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(131, 168);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(301, 7);
            this.groupBox4.TabIndex = 149;
            this.groupBox4.TabStop = false;
            // 
            // lblWaste
            // 
            this.lblWaste.AutoSize = true;
            this.lblWaste.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWaste.Location = new System.Drawing.Point(35, 159);
            this.lblWaste.Name = "lblWaste";
            this.lblWaste.Size = new System.Drawing.Size(51, 16);
            this.lblWaste.TabIndex = 150;
            this.lblWaste.Text = "Waste";
            // 
            // lblEWLCode
            // 
            this.lblEWLCode.AutoSize = true;
            this.lblEWLCode.Location = new System.Drawing.Point(44, 304);
            this.lblEWLCode.Name = "lblEWLCode";
            this.lblEWLCode.Size = new System.Drawing.Size(58, 13);
            this.lblEWLCode.TabIndex = 152;
            this.lblEWLCode.Text = "EWL code";
            // 
            // lblEWLDescription
            // 
            this.lblEWLDescription.AutoSize = true;
            this.lblEWLDescription.Location = new System.Drawing.Point(44, 327);
            this.lblEWLDescription.Name = "lblEWLDescription";
            this.lblEWLDescription.Size = new System.Drawing.Size(60, 13);
            this.lblEWLDescription.TabIndex = 154;
            this.lblEWLDescription.Text = "Description";
            // 
            // txtEWLDescription
            // 
            this.txtEWLDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtEWLDescription.DisplayMask = null;
            this.txtEWLDescription.ErrorIconOnLeft = false;
            this.txtEWLDescription.Location = new System.Drawing.Point(131, 324);
            this.txtEWLDescription.MaskColor = System.Drawing.Color.Yellow;
            this.txtEWLDescription.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.txtEWLDescription.MaskedDecimalDigits = 0;
            this.txtEWLDescription.Multiline = true;
            this.txtEWLDescription.Name = "txtEWLDescription";
            this.txtEWLDescription.ReadOnly = true;
            this.txtEWLDescription.Required = false;
            this.txtEWLDescription.Size = new System.Drawing.Size(301, 33);
            this.txtEWLDescription.TabIndex = 153;
            this.txtEWLDescription.TabStop = false;
            // 
            // lblNOWasteCode
            // 
            this.lblNOWasteCode.AutoSize = true;
            this.lblNOWasteCode.Location = new System.Drawing.Point(44, 246);
            this.lblNOWasteCode.Name = "lblNOWasteCode";
            this.lblNOWasteCode.Size = new System.Drawing.Size(81, 13);
            this.lblNOWasteCode.TabIndex = 156;
            this.lblNOWasteCode.Text = "NO waste code";
            // 
            // txtNOWasteCode
            // 
            this.txtNOWasteCode.BackColor = System.Drawing.SystemColors.Window;
            this.txtNOWasteCode.DisplayMask = null;
            this.txtNOWasteCode.ErrorIconOnLeft = false;
            this.txtNOWasteCode.Location = new System.Drawing.Point(131, 243);
            this.txtNOWasteCode.MaskColor = System.Drawing.Color.Yellow;
            this.txtNOWasteCode.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.txtNOWasteCode.MaskedDecimalDigits = 0;
            this.txtNOWasteCode.Name = "txtNOWasteCode";
            this.txtNOWasteCode.Required = false;
            this.txtNOWasteCode.Size = new System.Drawing.Size(99, 20);
            this.txtNOWasteCode.TabIndex = 2;
            this.txtNOWasteCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNOWasteCode_KeyDown);
            // 
            // lblNODescription
            // 
            this.lblNODescription.AutoSize = true;
            this.lblNODescription.Location = new System.Drawing.Point(44, 269);
            this.lblNODescription.Name = "lblNODescription";
            this.lblNODescription.Size = new System.Drawing.Size(60, 13);
            this.lblNODescription.TabIndex = 158;
            this.lblNODescription.Text = "Description";
            // 
            // txtNODescription
            // 
            this.txtNODescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtNODescription.DisplayMask = null;
            this.txtNODescription.ErrorIconOnLeft = false;
            this.txtNODescription.Location = new System.Drawing.Point(131, 266);
            this.txtNODescription.MaskColor = System.Drawing.Color.Yellow;
            this.txtNODescription.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.txtNODescription.MaskedDecimalDigits = 0;
            this.txtNODescription.Multiline = true;
            this.txtNODescription.Name = "txtNODescription";
            this.txtNODescription.ReadOnly = true;
            this.txtNODescription.Required = false;
            this.txtNODescription.Size = new System.Drawing.Size(301, 33);
            this.txtNODescription.TabIndex = 159;
            this.txtNODescription.TabStop = false;
            // 
            // lblPhysicalProp20
            // 
            this.lblPhysicalProp20.AutoSize = true;
            this.lblPhysicalProp20.Location = new System.Drawing.Point(477, 288);
            this.lblPhysicalProp20.Name = "lblPhysicalProp20";
            this.lblPhysicalProp20.Size = new System.Drawing.Size(107, 13);
            this.lblPhysicalProp20.TabIndex = 169;
            this.lblPhysicalProp20.Text = "Physical prop. at 20C";
            // 
            // tpClassification
            // 
            this.tpClassification.BackColor = System.Drawing.Color.White;
            this.tpClassification.Controls.Add(this.lblADRClassification);
            this.tpClassification.Controls.Add(this.chk_A_M);
            this.tpClassification.Controls.Add(this.chk_A_9);
            this.tpClassification.Controls.Add(this.chk_A_8);
            this.tpClassification.Controls.Add(this.chk_A_7);
            this.tpClassification.Controls.Add(this.chk_A_61);
            this.tpClassification.Controls.Add(this.chk_A_52);
            this.tpClassification.Controls.Add(this.chk_A_51);
            this.tpClassification.Controls.Add(this.chk_A_43);
            this.tpClassification.Controls.Add(this.chk_A_42);
            this.tpClassification.Controls.Add(this.chk_A_41);
            this.tpClassification.Controls.Add(this.chk_A_3);
            this.tpClassification.Controls.Add(this.chk_A_23);
            this.tpClassification.Controls.Add(this.chk_A_22);
            this.tpClassification.Controls.Add(this.chk_A_21);
            this.tpClassification.Controls.Add(this.chk_A_2);
            this.tpClassification.Controls.Add(this.lblFurtherInfo);
            this.tpClassification.Controls.Add(this.txtFurtherInfo);
            this.tpClassification.Controls.Add(this.cboADRClass);
            this.tpClassification.Controls.Add(this.chkPGIII);
            this.tpClassification.Controls.Add(this.chkPGII);
            this.tpClassification.Controls.Add(this.lblPackingGroup);
            this.tpClassification.Controls.Add(this.chkPGI);
            this.tpClassification.Controls.Add(this.chkPGNone);
            this.tpClassification.Controls.Add(this.lblADRClass);
            this.tpClassification.Controls.Add(this.chkIMDG);
            this.tpClassification.Controls.Add(this.lblTransport);
            this.tpClassification.Controls.Add(this.groupBox3);
            this.tpClassification.Controls.Add(this.chkRID);
            this.tpClassification.Controls.Add(this.lblClassification);
            this.tpClassification.Controls.Add(this.chkADR);
            this.tpClassification.Controls.Add(this.dtpDate);
            this.tpClassification.Controls.Add(this.lblDate);
            this.tpClassification.Controls.Add(this.chkNotClassified);
            this.tpClassification.Controls.Add(this.txtEMSNumber);
            this.tpClassification.Controls.Add(this.lblEMSNumber);
            this.tpClassification.Controls.Add(this.txtMFAGNumber);
            this.tpClassification.Controls.Add(this.lblMFAGNumber);
            this.tpClassification.Controls.Add(this.txtIMOClass);
            this.tpClassification.Controls.Add(this.lblIMOClass);
            this.tpClassification.Controls.Add(this.txtUNNumber);
            this.tpClassification.Controls.Add(this.lblUNNumber);
            this.tpClassification.Location = new System.Drawing.Point(4, 25);
            this.tpClassification.Name = "tpClassification";
            this.tpClassification.Padding = new System.Windows.Forms.Padding(3);
            this.tpClassification.Size = new System.Drawing.Size(987, 461);
            this.tpClassification.TabIndex = 1;
            this.tpClassification.Text = "Transport classification";
            // 
            // lblADRClassification
            // 
            this.lblADRClassification.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblADRClassification.Location = new System.Drawing.Point(569, 14);
            this.lblADRClassification.Name = "lblADRClassification";
            this.lblADRClassification.Size = new System.Drawing.Size(330, 16);
            this.lblADRClassification.TabIndex = 278;
            this.lblADRClassification.Text = "ADR classification";
            this.lblADRClassification.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // chk_A_M
            // 
            this.chk_A_M.BackColor = System.Drawing.Color.White;
            this.chk_A_M.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chk_A_M.Image = global::TelreTia.Common.Editors.Properties.Resources.M;
            this.chk_A_M.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chk_A_M.Location = new System.Drawing.Point(793, 369);
            this.chk_A_M.Name = "chk_A_M";
            this.chk_A_M.Size = new System.Drawing.Size(106, 84);
            this.chk_A_M.TabIndex = 29;
            this.chk_A_M.Text = "M";
            this.chk_A_M.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.chk_A_M.UseVisualStyleBackColor = false;
            this.chk_A_M.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // chk_A_9
            // 
            this.chk_A_9.BackColor = System.Drawing.Color.White;
            this.chk_A_9.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chk_A_9.Image = global::TelreTia.Common.Editors.Properties.Resources._9;
            this.chk_A_9.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chk_A_9.Location = new System.Drawing.Point(681, 369);
            this.chk_A_9.Name = "chk_A_9";
            this.chk_A_9.Size = new System.Drawing.Size(106, 84);
            this.chk_A_9.TabIndex = 28;
            this.chk_A_9.Text = "9";
            this.chk_A_9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.chk_A_9.UseVisualStyleBackColor = false;
            this.chk_A_9.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // chk_A_8
            // 
            this.chk_A_8.BackColor = System.Drawing.Color.White;
            this.chk_A_8.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chk_A_8.Image = global::TelreTia.Common.Editors.Properties.Resources._8;
            this.chk_A_8.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chk_A_8.Location = new System.Drawing.Point(569, 369);
            this.chk_A_8.Name = "chk_A_8";
            this.chk_A_8.Size = new System.Drawing.Size(106, 84);
            this.chk_A_8.TabIndex = 27;
            this.chk_A_8.Text = "8";
            this.chk_A_8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.chk_A_8.UseVisualStyleBackColor = false;
            this.chk_A_8.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // chk_A_7
            // 
            this.chk_A_7.BackColor = System.Drawing.Color.White;
            this.chk_A_7.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chk_A_7.Image = global::TelreTia.Common.Editors.Properties.Resources._7;
            this.chk_A_7.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chk_A_7.Location = new System.Drawing.Point(793, 285);
            this.chk_A_7.Name = "chk_A_7";
            this.chk_A_7.Size = new System.Drawing.Size(106, 84);
            this.chk_A_7.TabIndex = 26;
            this.chk_A_7.Text = "7";
            this.chk_A_7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.chk_A_7.UseVisualStyleBackColor = false;
            this.chk_A_7.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // chk_A_61
            // 
            this.chk_A_61.BackColor = System.Drawing.Color.White;
            this.chk_A_61.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chk_A_61.Image = global::TelreTia.Common.Editors.Properties.Resources._6_1;
            this.chk_A_61.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chk_A_61.Location = new System.Drawing.Point(681, 285);
            this.chk_A_61.Name = "chk_A_61";
            this.chk_A_61.Size = new System.Drawing.Size(106, 84);
            this.chk_A_61.TabIndex = 25;
            this.chk_A_61.Text = "6.1";
            this.chk_A_61.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.chk_A_61.UseVisualStyleBackColor = false;
            this.chk_A_61.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // chk_A_52
            // 
            this.chk_A_52.BackColor = System.Drawing.Color.White;
            this.chk_A_52.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chk_A_52.Image = global::TelreTia.Common.Editors.Properties.Resources._5_2;
            this.chk_A_52.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chk_A_52.Location = new System.Drawing.Point(569, 285);
            this.chk_A_52.Name = "chk_A_52";
            this.chk_A_52.Size = new System.Drawing.Size(106, 84);
            this.chk_A_52.TabIndex = 24;
            this.chk_A_52.Text = "5.2";
            this.chk_A_52.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.chk_A_52.UseVisualStyleBackColor = false;
            this.chk_A_52.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // chk_A_51
            // 
            this.chk_A_51.BackColor = System.Drawing.Color.White;
            this.chk_A_51.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chk_A_51.Image = global::TelreTia.Common.Editors.Properties.Resources._5_1;
            this.chk_A_51.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chk_A_51.Location = new System.Drawing.Point(793, 201);
            this.chk_A_51.Name = "chk_A_51";
            this.chk_A_51.Size = new System.Drawing.Size(106, 84);
            this.chk_A_51.TabIndex = 23;
            this.chk_A_51.Text = "5.1";
            this.chk_A_51.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.chk_A_51.UseVisualStyleBackColor = false;
            this.chk_A_51.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // chk_A_43
            // 
            this.chk_A_43.BackColor = System.Drawing.Color.White;
            this.chk_A_43.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chk_A_43.Image = global::TelreTia.Common.Editors.Properties.Resources._4_3;
            this.chk_A_43.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chk_A_43.Location = new System.Drawing.Point(681, 201);
            this.chk_A_43.Name = "chk_A_43";
            this.chk_A_43.Size = new System.Drawing.Size(106, 84);
            this.chk_A_43.TabIndex = 22;
            this.chk_A_43.Text = "4.3";
            this.chk_A_43.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.chk_A_43.UseVisualStyleBackColor = false;
            this.chk_A_43.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // chk_A_42
            // 
            this.chk_A_42.BackColor = System.Drawing.Color.White;
            this.chk_A_42.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chk_A_42.Image = global::TelreTia.Common.Editors.Properties.Resources._4_2;
            this.chk_A_42.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chk_A_42.Location = new System.Drawing.Point(569, 201);
            this.chk_A_42.Name = "chk_A_42";
            this.chk_A_42.Size = new System.Drawing.Size(106, 84);
            this.chk_A_42.TabIndex = 21;
            this.chk_A_42.Text = "4.2";
            this.chk_A_42.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.chk_A_42.UseVisualStyleBackColor = false;
            this.chk_A_42.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // chk_A_41
            // 
            this.chk_A_41.BackColor = System.Drawing.Color.White;
            this.chk_A_41.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chk_A_41.Image = global::TelreTia.Common.Editors.Properties.Resources._4_1;
            this.chk_A_41.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chk_A_41.Location = new System.Drawing.Point(793, 117);
            this.chk_A_41.Name = "chk_A_41";
            this.chk_A_41.Size = new System.Drawing.Size(106, 84);
            this.chk_A_41.TabIndex = 20;
            this.chk_A_41.Text = "4.1";
            this.chk_A_41.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.chk_A_41.UseVisualStyleBackColor = false;
            this.chk_A_41.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // chk_A_3
            // 
            this.chk_A_3.BackColor = System.Drawing.Color.White;
            this.chk_A_3.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chk_A_3.Image = global::TelreTia.Common.Editors.Properties.Resources._3;
            this.chk_A_3.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chk_A_3.Location = new System.Drawing.Point(681, 117);
            this.chk_A_3.Name = "chk_A_3";
            this.chk_A_3.Size = new System.Drawing.Size(106, 84);
            this.chk_A_3.TabIndex = 19;
            this.chk_A_3.Text = "3";
            this.chk_A_3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.chk_A_3.UseVisualStyleBackColor = false;
            this.chk_A_3.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // chk_A_23
            // 
            this.chk_A_23.BackColor = System.Drawing.Color.White;
            this.chk_A_23.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chk_A_23.Image = global::TelreTia.Common.Editors.Properties.Resources._2_3;
            this.chk_A_23.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chk_A_23.Location = new System.Drawing.Point(569, 117);
            this.chk_A_23.Name = "chk_A_23";
            this.chk_A_23.Size = new System.Drawing.Size(106, 84);
            this.chk_A_23.TabIndex = 18;
            this.chk_A_23.Text = "2.3";
            this.chk_A_23.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.chk_A_23.UseVisualStyleBackColor = false;
            this.chk_A_23.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // chk_A_22
            // 
            this.chk_A_22.BackColor = System.Drawing.Color.White;
            this.chk_A_22.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chk_A_22.Image = global::TelreTia.Common.Editors.Properties.Resources._2_2;
            this.chk_A_22.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chk_A_22.Location = new System.Drawing.Point(793, 33);
            this.chk_A_22.Name = "chk_A_22";
            this.chk_A_22.Size = new System.Drawing.Size(106, 84);
            this.chk_A_22.TabIndex = 17;
            this.chk_A_22.Text = "2.2";
            this.chk_A_22.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.chk_A_22.UseVisualStyleBackColor = false;
            this.chk_A_22.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // chk_A_21
            // 
            this.chk_A_21.BackColor = System.Drawing.Color.White;
            this.chk_A_21.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chk_A_21.Image = global::TelreTia.Common.Editors.Properties.Resources._2_1;
            this.chk_A_21.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chk_A_21.Location = new System.Drawing.Point(681, 33);
            this.chk_A_21.Name = "chk_A_21";
            this.chk_A_21.Size = new System.Drawing.Size(106, 84);
            this.chk_A_21.TabIndex = 16;
            this.chk_A_21.Text = "2.1";
            this.chk_A_21.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.chk_A_21.UseVisualStyleBackColor = false;
            this.chk_A_21.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // chk_A_2
            // 
            this.chk_A_2.BackColor = System.Drawing.Color.White;
            this.chk_A_2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chk_A_2.Image = global::TelreTia.Common.Editors.Properties.Resources._2;
            this.chk_A_2.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chk_A_2.Location = new System.Drawing.Point(569, 33);
            this.chk_A_2.Name = "chk_A_2";
            this.chk_A_2.Size = new System.Drawing.Size(106, 84);
            this.chk_A_2.TabIndex = 15;
            this.chk_A_2.Text = "2";
            this.chk_A_2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.chk_A_2.UseVisualStyleBackColor = false;
            this.chk_A_2.CheckedChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // lblFurtherInfo
            // 
            this.lblFurtherInfo.AutoSize = true;
            this.lblFurtherInfo.Location = new System.Drawing.Point(43, 285);
            this.lblFurtherInfo.Name = "lblFurtherInfo";
            this.lblFurtherInfo.Size = new System.Drawing.Size(94, 13);
            this.lblFurtherInfo.TabIndex = 260;
            this.lblFurtherInfo.Text = "Further information";
            // 
            // txtFurtherInfo
            // 
            this.txtFurtherInfo.BackColor = System.Drawing.SystemColors.Window;
            this.txtFurtherInfo.DisplayMask = null;
            this.txtFurtherInfo.ErrorIconOnLeft = false;
            this.txtFurtherInfo.Location = new System.Drawing.Point(148, 282);
            this.txtFurtherInfo.MaskColor = System.Drawing.Color.Yellow;
            this.txtFurtherInfo.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.txtFurtherInfo.MaskedDecimalDigits = 0;
            this.txtFurtherInfo.Multiline = true;
            this.txtFurtherInfo.Name = "txtFurtherInfo";
            this.txtFurtherInfo.Required = false;
            this.txtFurtherInfo.Size = new System.Drawing.Size(336, 121);
            this.txtFurtherInfo.TabIndex = 13;
            this.txtFurtherInfo.TabStop = false;
            this.txtFurtherInfo.TextChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // cboADRClass
            // 
            this.cboADRClass.AutoComplete = true;
            this.cboADRClass.BackColor = System.Drawing.SystemColors.Window;
            this.cboADRClass.DisplayMember = "ItemText";
            this.cboADRClass.FormattingEnabled = true;
            this.cboADRClass.GroupMember = "";
            this.cboADRClass.Location = new System.Drawing.Point(148, 132);
            this.cboADRClass.MaskColor = System.Drawing.Color.Yellow;
            this.cboADRClass.MaxDropDownItems = 20;
            this.cboADRClass.Name = "cboADRClass";
            this.cboADRClass.Required = false;
            this.cboADRClass.Size = new System.Drawing.Size(336, 21);
            this.cboADRClass.TabIndex = 5;
            this.cboADRClass.TabStop = false;
            this.cboADRClass.ValueMember = "ItemValue";
            this.cboADRClass.SelectedIndexChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // chkPGIII
            // 
            this.chkPGIII.AutoSize = true;
            this.chkPGIII.Location = new System.Drawing.Point(183, 192);
            this.chkPGIII.Name = "chkPGIII";
            this.chkPGIII.Size = new System.Drawing.Size(35, 17);
            this.chkPGIII.TabIndex = 8;
            this.chkPGIII.Text = "III";
            this.chkPGIII.UseVisualStyleBackColor = true;
            this.chkPGIII.CheckedChanged += new System.EventHandler(this.PackagingChanged);
            // 
            // chkPGII
            // 
            this.chkPGII.AutoSize = true;
            this.chkPGII.Location = new System.Drawing.Point(183, 175);
            this.chkPGII.Name = "chkPGII";
            this.chkPGII.Size = new System.Drawing.Size(32, 17);
            this.chkPGII.TabIndex = 7;
            this.chkPGII.Text = "II";
            this.chkPGII.UseVisualStyleBackColor = true;
            this.chkPGII.CheckedChanged += new System.EventHandler(this.PackagingChanged);
            // 
            // lblPackingGroup
            // 
            this.lblPackingGroup.AutoSize = true;
            this.lblPackingGroup.Location = new System.Drawing.Point(43, 159);
            this.lblPackingGroup.Name = "lblPackingGroup";
            this.lblPackingGroup.Size = new System.Drawing.Size(76, 13);
            this.lblPackingGroup.TabIndex = 254;
            this.lblPackingGroup.Text = "Packing group";
            // 
            // chkPGI
            // 
            this.chkPGI.AutoSize = true;
            this.chkPGI.Location = new System.Drawing.Point(183, 158);
            this.chkPGI.Name = "chkPGI";
            this.chkPGI.Size = new System.Drawing.Size(29, 17);
            this.chkPGI.TabIndex = 6;
            this.chkPGI.Text = "I";
            this.chkPGI.UseVisualStyleBackColor = true;
            this.chkPGI.CheckedChanged += new System.EventHandler(this.PackagingChanged);
            // 
            // chkPGNone
            // 
            this.chkPGNone.AutoSize = true;
            this.chkPGNone.Location = new System.Drawing.Point(297, 158);
            this.chkPGNone.Name = "chkPGNone";
            this.chkPGNone.Size = new System.Drawing.Size(52, 17);
            this.chkPGNone.TabIndex = 9;
            this.chkPGNone.Text = "None";
            this.chkPGNone.UseVisualStyleBackColor = true;
            this.chkPGNone.CheckedChanged += new System.EventHandler(this.PackagingChanged);
            // 
            // lblADRClass
            // 
            this.lblADRClass.AutoSize = true;
            this.lblADRClass.Location = new System.Drawing.Point(43, 135);
            this.lblADRClass.Name = "lblADRClass";
            this.lblADRClass.Size = new System.Drawing.Size(57, 13);
            this.lblADRClass.TabIndex = 252;
            this.lblADRClass.Text = "ADR class";
            // 
            // chkIMDG
            // 
            this.chkIMDG.AutoSize = true;
            this.chkIMDG.Location = new System.Drawing.Point(183, 87);
            this.chkIMDG.Name = "chkIMDG";
            this.chkIMDG.Size = new System.Drawing.Size(54, 17);
            this.chkIMDG.TabIndex = 2;
            this.chkIMDG.Text = "IMDG";
            this.chkIMDG.UseVisualStyleBackColor = true;
            this.chkIMDG.CheckedChanged += new System.EventHandler(this.ClassificationChanged);
            // 
            // lblTransport
            // 
            this.lblTransport.AutoSize = true;
            this.lblTransport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTransport.Location = new System.Drawing.Point(34, 26);
            this.lblTransport.Name = "lblTransport";
            this.lblTransport.Size = new System.Drawing.Size(74, 16);
            this.lblTransport.TabIndex = 249;
            this.lblTransport.Text = "Transport";
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(148, 35);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(336, 7);
            this.groupBox3.TabIndex = 248;
            this.groupBox3.TabStop = false;
            // 
            // chkRID
            // 
            this.chkRID.AutoSize = true;
            this.chkRID.Location = new System.Drawing.Point(183, 70);
            this.chkRID.Name = "chkRID";
            this.chkRID.Size = new System.Drawing.Size(45, 17);
            this.chkRID.TabIndex = 1;
            this.chkRID.Text = "RID";
            this.chkRID.UseVisualStyleBackColor = true;
            this.chkRID.CheckedChanged += new System.EventHandler(this.ClassificationChanged);
            // 
            // lblClassification
            // 
            this.lblClassification.AutoSize = true;
            this.lblClassification.Location = new System.Drawing.Point(43, 54);
            this.lblClassification.Name = "lblClassification";
            this.lblClassification.Size = new System.Drawing.Size(68, 13);
            this.lblClassification.TabIndex = 245;
            this.lblClassification.Text = "Classification";
            // 
            // chkADR
            // 
            this.chkADR.AutoSize = true;
            this.chkADR.Location = new System.Drawing.Point(183, 53);
            this.chkADR.Name = "chkADR";
            this.chkADR.Size = new System.Drawing.Size(49, 17);
            this.chkADR.TabIndex = 0;
            this.chkADR.Text = "ADR";
            this.chkADR.UseVisualStyleBackColor = true;
            this.chkADR.CheckedChanged += new System.EventHandler(this.ClassificationChanged);
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd/MM/yyyy HH:mm";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(148, 409);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(126, 20);
            this.dtpDate.TabIndex = 14;
            this.dtpDate.ValueChanged += new System.EventHandler(this.DeclarationChanged);
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(43, 412);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(30, 13);
            this.lblDate.TabIndex = 243;
            this.lblDate.Text = "Date";
            // 
            // chkNotClassified
            // 
            this.chkNotClassified.AutoSize = true;
            this.chkNotClassified.Location = new System.Drawing.Point(297, 53);
            this.chkNotClassified.Name = "chkNotClassified";
            this.chkNotClassified.Size = new System.Drawing.Size(187, 17);
            this.chkNotClassified.TabIndex = 3;
            this.chkNotClassified.Text = "Not classified as dangerous waste";
            this.chkNotClassified.UseVisualStyleBackColor = true;
            this.chkNotClassified.CheckedChanged += new System.EventHandler(this.ClassificationChanged);
            // 
            // txtEMSNumber
            // 
            this.txtEMSNumber.BackColor = System.Drawing.SystemColors.Window;
            this.txtEMSNumber.DisplayMask = null;
            this.txtEMSNumber.Enabled = false;
            this.txtEMSNumber.ErrorIconOnLeft = false;
            this.txtEMSNumber.Location = new System.Drawing.Point(148, 259);
            this.txtEMSNumber.MaskColor = System.Drawing.Color.Yellow;
            this.txtEMSNumber.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.txtEMSNumber.MaskedDecimalDigits = 0;
            this.txtEMSNumber.Name = "txtEMSNumber";
            this.txtEMSNumber.Required = false;
            this.txtEMSNumber.Size = new System.Drawing.Size(126, 20);
            this.txtEMSNumber.TabIndex = 12;
            this.txtEMSNumber.TabStop = false;
            // 
            // lblEMSNumber
            // 
            this.lblEMSNumber.AutoSize = true;
            this.lblEMSNumber.Location = new System.Drawing.Point(43, 262);
            this.lblEMSNumber.Name = "lblEMSNumber";
            this.lblEMSNumber.Size = new System.Drawing.Size(68, 13);
            this.lblEMSNumber.TabIndex = 241;
            this.lblEMSNumber.Text = "EMS number";
            // 
            // txtMFAGNumber
            // 
            this.txtMFAGNumber.BackColor = System.Drawing.SystemColors.Window;
            this.txtMFAGNumber.DisplayMask = null;
            this.txtMFAGNumber.Enabled = false;
            this.txtMFAGNumber.ErrorIconOnLeft = false;
            this.txtMFAGNumber.Location = new System.Drawing.Point(148, 237);
            this.txtMFAGNumber.MaskColor = System.Drawing.Color.Yellow;
            this.txtMFAGNumber.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.txtMFAGNumber.MaskedDecimalDigits = 0;
            this.txtMFAGNumber.Name = "txtMFAGNumber";
            this.txtMFAGNumber.Required = false;
            this.txtMFAGNumber.Size = new System.Drawing.Size(126, 20);
            this.txtMFAGNumber.TabIndex = 11;
            this.txtMFAGNumber.TabStop = false;
            // 
            // lblMFAGNumber
            // 
            this.lblMFAGNumber.AutoSize = true;
            this.lblMFAGNumber.Location = new System.Drawing.Point(43, 240);
            this.lblMFAGNumber.Name = "lblMFAGNumber";
            this.lblMFAGNumber.Size = new System.Drawing.Size(75, 13);
            this.lblMFAGNumber.TabIndex = 239;
            this.lblMFAGNumber.Text = "MFAG number";
            // 
            // txtIMOClass
            // 
            this.txtIMOClass.BackColor = System.Drawing.SystemColors.Window;
            this.txtIMOClass.DisplayMask = null;
            this.txtIMOClass.Enabled = false;
            this.txtIMOClass.ErrorIconOnLeft = false;
            this.txtIMOClass.Location = new System.Drawing.Point(148, 215);
            this.txtIMOClass.MaskColor = System.Drawing.Color.Yellow;
            this.txtIMOClass.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.txtIMOClass.MaskedDecimalDigits = 0;
            this.txtIMOClass.Name = "txtIMOClass";
            this.txtIMOClass.Required = false;
            this.txtIMOClass.Size = new System.Drawing.Size(126, 20);
            this.txtIMOClass.TabIndex = 10;
            this.txtIMOClass.TabStop = false;
            // 
            // lblIMOClass
            // 
            this.lblIMOClass.AutoSize = true;
            this.lblIMOClass.Location = new System.Drawing.Point(43, 218);
            this.lblIMOClass.Name = "lblIMOClass";
            this.lblIMOClass.Size = new System.Drawing.Size(54, 13);
            this.lblIMOClass.TabIndex = 237;
            this.lblIMOClass.Text = "IMO class";
            // 
            // txtUNNumber
            // 
            this.txtUNNumber.BackColor = System.Drawing.SystemColors.Window;
            this.txtUNNumber.DisplayMask = null;
            this.txtUNNumber.ErrorIconOnLeft = false;
            this.txtUNNumber.Location = new System.Drawing.Point(148, 110);
            this.txtUNNumber.MaskColor = System.Drawing.Color.Yellow;
            this.txtUNNumber.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.txtUNNumber.MaskedDecimalDigits = 0;
            this.txtUNNumber.Name = "txtUNNumber";
            this.txtUNNumber.Required = false;
            this.txtUNNumber.Size = new System.Drawing.Size(126, 20);
            this.txtUNNumber.TabIndex = 4;
            this.txtUNNumber.TabStop = false;
            // 
            // lblUNNumber
            // 
            this.lblUNNumber.AutoSize = true;
            this.lblUNNumber.Location = new System.Drawing.Point(43, 113);
            this.lblUNNumber.Name = "lblUNNumber";
            this.lblUNNumber.Size = new System.Drawing.Size(67, 13);
            this.lblUNNumber.TabIndex = 228;
            this.lblUNNumber.Text = "UN - number";
            // 
            // tpWasteReception
            // 
            this.tpWasteReception.BackColor = System.Drawing.Color.White;
            this.tpWasteReception.Controls.Add(this.wasteFacilityPlantNo);
            this.tpWasteReception.Controls.Add(this.lblTransporterName);
            this.tpWasteReception.Controls.Add(this.lblAddress2);
            this.tpWasteReception.Controls.Add(this.transporterAddress);
            this.tpWasteReception.Controls.Add(this.lblOrgNo2);
            this.tpWasteReception.Controls.Add(this.transporterOrgNo);
            this.tpWasteReception.Controls.Add(this.transporterPostNo);
            this.tpWasteReception.Controls.Add(this.lblPostNo2);
            this.tpWasteReception.Controls.Add(this.lblPostOffice2);
            this.tpWasteReception.Controls.Add(this.transporterPostOffice);
            this.tpWasteReception.Controls.Add(this.lblAddress1);
            this.tpWasteReception.Controls.Add(this.wasteFacilityAddress);
            this.tpWasteReception.Controls.Add(this.lblOrgNo1);
            this.tpWasteReception.Controls.Add(this.wasteFacilityOrgNo);
            this.tpWasteReception.Controls.Add(this.wasteFacilityPostNo);
            this.tpWasteReception.Controls.Add(this.lblPostNo1);
            this.tpWasteReception.Controls.Add(this.lblPostOffice1);
            this.tpWasteReception.Controls.Add(this.wasteFacilityPostOffice);
            this.tpWasteReception.Controls.Add(this.panel7);
            this.tpWasteReception.Controls.Add(this.groupBox9);
            this.tpWasteReception.Controls.Add(this.lblTransporter);
            this.tpWasteReception.Controls.Add(this.lblWasteFacility);
            this.tpWasteReception.Controls.Add(this.groupBox5);
            this.tpWasteReception.Controls.Add(this.lblName);
            this.tpWasteReception.Controls.Add(this.wasteFacilityQuickSelector);
            this.tpWasteReception.Controls.Add(this.transporterQuickSelector);
            this.tpWasteReception.Location = new System.Drawing.Point(4, 25);
            this.tpWasteReception.Name = "tpWasteReception";
            this.tpWasteReception.Size = new System.Drawing.Size(987, 461);
            this.tpWasteReception.TabIndex = 2;
            this.tpWasteReception.Text = "Waste reception and transporter";
            // 
            // wasteFacilityPlantNo
            // 
            this.wasteFacilityPlantNo.BackColor = System.Drawing.SystemColors.Window;
            this.wasteFacilityPlantNo.DisplayMask = null;
            this.wasteFacilityPlantNo.Enabled = false;
            this.wasteFacilityPlantNo.ErrorIconOnLeft = false;
            this.wasteFacilityPlantNo.Location = new System.Drawing.Point(338, 73);
            this.wasteFacilityPlantNo.MaskColor = System.Drawing.Color.Yellow;
            this.wasteFacilityPlantNo.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.wasteFacilityPlantNo.MaskedDecimalDigits = 0;
            this.wasteFacilityPlantNo.Name = "wasteFacilityPlantNo";
            this.wasteFacilityPlantNo.ReadOnly = true;
            this.wasteFacilityPlantNo.Required = false;
            this.wasteFacilityPlantNo.Size = new System.Drawing.Size(113, 20);
            this.wasteFacilityPlantNo.TabIndex = 282;
            this.wasteFacilityPlantNo.TabStop = false;
            // 
            // lblTransporterName
            // 
            this.lblTransporterName.AutoSize = true;
            this.lblTransporterName.Location = new System.Drawing.Point(42, 243);
            this.lblTransporterName.Name = "lblTransporterName";
            this.lblTransporterName.Size = new System.Drawing.Size(35, 13);
            this.lblTransporterName.TabIndex = 281;
            this.lblTransporterName.Text = "Name";
            // 
            // lblAddress2
            // 
            this.lblAddress2.AutoSize = true;
            this.lblAddress2.Location = new System.Drawing.Point(42, 288);
            this.lblAddress2.Name = "lblAddress2";
            this.lblAddress2.Size = new System.Drawing.Size(45, 13);
            this.lblAddress2.TabIndex = 276;
            this.lblAddress2.Text = "Address";
            // 
            // transporterAddress
            // 
            this.transporterAddress.BackColor = System.Drawing.SystemColors.Window;
            this.transporterAddress.DisplayMask = null;
            this.transporterAddress.Enabled = false;
            this.transporterAddress.ErrorIconOnLeft = false;
            this.transporterAddress.Location = new System.Drawing.Point(150, 285);
            this.transporterAddress.MaskColor = System.Drawing.Color.Yellow;
            this.transporterAddress.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.transporterAddress.MaskedDecimalDigits = 0;
            this.transporterAddress.Name = "transporterAddress";
            this.transporterAddress.ReadOnly = true;
            this.transporterAddress.Required = false;
            this.transporterAddress.Size = new System.Drawing.Size(301, 20);
            this.transporterAddress.TabIndex = 273;
            this.transporterAddress.TabStop = false;
            // 
            // lblOrgNo2
            // 
            this.lblOrgNo2.AutoSize = true;
            this.lblOrgNo2.Location = new System.Drawing.Point(42, 266);
            this.lblOrgNo2.Name = "lblOrgNo2";
            this.lblOrgNo2.Size = new System.Drawing.Size(45, 13);
            this.lblOrgNo2.TabIndex = 280;
            this.lblOrgNo2.Text = "Org. no.";
            // 
            // transporterOrgNo
            // 
            this.transporterOrgNo.BackColor = System.Drawing.SystemColors.Window;
            this.transporterOrgNo.DisplayMask = null;
            this.transporterOrgNo.Enabled = false;
            this.transporterOrgNo.ErrorIconOnLeft = false;
            this.transporterOrgNo.Location = new System.Drawing.Point(150, 263);
            this.transporterOrgNo.MaskColor = System.Drawing.Color.Yellow;
            this.transporterOrgNo.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.transporterOrgNo.MaskedDecimalDigits = 0;
            this.transporterOrgNo.Name = "transporterOrgNo";
            this.transporterOrgNo.ReadOnly = true;
            this.transporterOrgNo.Required = false;
            this.transporterOrgNo.Size = new System.Drawing.Size(301, 20);
            this.transporterOrgNo.TabIndex = 279;
            this.transporterOrgNo.TabStop = false;
            // 
            // transporterPostNo
            // 
            this.transporterPostNo.BackColor = System.Drawing.SystemColors.Window;
            this.transporterPostNo.DisplayMask = null;
            this.transporterPostNo.Enabled = false;
            this.transporterPostNo.ErrorIconOnLeft = false;
            this.transporterPostNo.Location = new System.Drawing.Point(150, 307);
            this.transporterPostNo.MaskColor = System.Drawing.Color.Yellow;
            this.transporterPostNo.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.transporterPostNo.MaskedDecimalDigits = 0;
            this.transporterPostNo.Name = "transporterPostNo";
            this.transporterPostNo.ReadOnly = true;
            this.transporterPostNo.Required = false;
            this.transporterPostNo.Size = new System.Drawing.Size(99, 20);
            this.transporterPostNo.TabIndex = 274;
            this.transporterPostNo.TabStop = false;
            // 
            // lblPostNo2
            // 
            this.lblPostNo2.AutoSize = true;
            this.lblPostNo2.Location = new System.Drawing.Point(42, 310);
            this.lblPostNo2.Name = "lblPostNo2";
            this.lblPostNo2.Size = new System.Drawing.Size(45, 13);
            this.lblPostNo2.TabIndex = 277;
            this.lblPostNo2.Text = "Post No";
            // 
            // lblPostOffice2
            // 
            this.lblPostOffice2.Location = new System.Drawing.Point(255, 310);
            this.lblPostOffice2.Name = "lblPostOffice2";
            this.lblPostOffice2.Size = new System.Drawing.Size(73, 13);
            this.lblPostOffice2.TabIndex = 278;
            this.lblPostOffice2.Text = "Post office";
            this.lblPostOffice2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // transporterPostOffice
            // 
            this.transporterPostOffice.BackColor = System.Drawing.SystemColors.Window;
            this.transporterPostOffice.DisplayMask = null;
            this.transporterPostOffice.Enabled = false;
            this.transporterPostOffice.ErrorIconOnLeft = false;
            this.transporterPostOffice.Location = new System.Drawing.Point(334, 307);
            this.transporterPostOffice.MaskColor = System.Drawing.Color.Yellow;
            this.transporterPostOffice.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.transporterPostOffice.MaskedDecimalDigits = 0;
            this.transporterPostOffice.Name = "transporterPostOffice";
            this.transporterPostOffice.ReadOnly = true;
            this.transporterPostOffice.Required = false;
            this.transporterPostOffice.Size = new System.Drawing.Size(117, 20);
            this.transporterPostOffice.TabIndex = 275;
            this.transporterPostOffice.TabStop = false;
            // 
            // lblAddress1
            // 
            this.lblAddress1.AutoSize = true;
            this.lblAddress1.Location = new System.Drawing.Point(42, 98);
            this.lblAddress1.Name = "lblAddress1";
            this.lblAddress1.Size = new System.Drawing.Size(45, 13);
            this.lblAddress1.TabIndex = 268;
            this.lblAddress1.Text = "Address";
            // 
            // wasteFacilityAddress
            // 
            this.wasteFacilityAddress.BackColor = System.Drawing.SystemColors.Window;
            this.wasteFacilityAddress.DisplayMask = null;
            this.wasteFacilityAddress.ErrorIconOnLeft = false;
            this.wasteFacilityAddress.Location = new System.Drawing.Point(150, 95);
            this.wasteFacilityAddress.MaskColor = System.Drawing.Color.Yellow;
            this.wasteFacilityAddress.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.wasteFacilityAddress.MaskedDecimalDigits = 0;
            this.wasteFacilityAddress.Name = "wasteFacilityAddress";
            this.wasteFacilityAddress.ReadOnly = true;
            this.wasteFacilityAddress.Required = false;
            this.wasteFacilityAddress.Size = new System.Drawing.Size(301, 20);
            this.wasteFacilityAddress.TabIndex = 265;
            this.wasteFacilityAddress.TabStop = false;
            // 
            // lblOrgNo1
            // 
            this.lblOrgNo1.AutoSize = true;
            this.lblOrgNo1.Location = new System.Drawing.Point(42, 76);
            this.lblOrgNo1.Name = "lblOrgNo1";
            this.lblOrgNo1.Size = new System.Drawing.Size(45, 13);
            this.lblOrgNo1.TabIndex = 272;
            this.lblOrgNo1.Text = "Org. no.";
            // 
            // wasteFacilityOrgNo
            // 
            this.wasteFacilityOrgNo.BackColor = System.Drawing.SystemColors.Window;
            this.wasteFacilityOrgNo.DisplayMask = null;
            this.wasteFacilityOrgNo.ErrorIconOnLeft = false;
            this.wasteFacilityOrgNo.Location = new System.Drawing.Point(150, 73);
            this.wasteFacilityOrgNo.MaskColor = System.Drawing.Color.Yellow;
            this.wasteFacilityOrgNo.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.wasteFacilityOrgNo.MaskedDecimalDigits = 0;
            this.wasteFacilityOrgNo.Name = "wasteFacilityOrgNo";
            this.wasteFacilityOrgNo.ReadOnly = true;
            this.wasteFacilityOrgNo.Required = false;
            this.wasteFacilityOrgNo.Size = new System.Drawing.Size(182, 20);
            this.wasteFacilityOrgNo.TabIndex = 271;
            this.wasteFacilityOrgNo.TabStop = false;
            // 
            // wasteFacilityPostNo
            // 
            this.wasteFacilityPostNo.BackColor = System.Drawing.SystemColors.Window;
            this.wasteFacilityPostNo.DisplayMask = null;
            this.wasteFacilityPostNo.ErrorIconOnLeft = false;
            this.wasteFacilityPostNo.Location = new System.Drawing.Point(150, 117);
            this.wasteFacilityPostNo.MaskColor = System.Drawing.Color.Yellow;
            this.wasteFacilityPostNo.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.wasteFacilityPostNo.MaskedDecimalDigits = 0;
            this.wasteFacilityPostNo.Name = "wasteFacilityPostNo";
            this.wasteFacilityPostNo.ReadOnly = true;
            this.wasteFacilityPostNo.Required = false;
            this.wasteFacilityPostNo.Size = new System.Drawing.Size(99, 20);
            this.wasteFacilityPostNo.TabIndex = 266;
            this.wasteFacilityPostNo.TabStop = false;
            // 
            // lblPostNo1
            // 
            this.lblPostNo1.AutoSize = true;
            this.lblPostNo1.Location = new System.Drawing.Point(42, 120);
            this.lblPostNo1.Name = "lblPostNo1";
            this.lblPostNo1.Size = new System.Drawing.Size(45, 13);
            this.lblPostNo1.TabIndex = 269;
            this.lblPostNo1.Text = "Post No";
            // 
            // lblPostOffice1
            // 
            this.lblPostOffice1.Location = new System.Drawing.Point(255, 120);
            this.lblPostOffice1.Name = "lblPostOffice1";
            this.lblPostOffice1.Size = new System.Drawing.Size(73, 13);
            this.lblPostOffice1.TabIndex = 270;
            this.lblPostOffice1.Text = "Post office";
            this.lblPostOffice1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // wasteFacilityPostOffice
            // 
            this.wasteFacilityPostOffice.BackColor = System.Drawing.SystemColors.Window;
            this.wasteFacilityPostOffice.DisplayMask = null;
            this.wasteFacilityPostOffice.ErrorIconOnLeft = false;
            this.wasteFacilityPostOffice.Location = new System.Drawing.Point(334, 117);
            this.wasteFacilityPostOffice.MaskColor = System.Drawing.Color.Yellow;
            this.wasteFacilityPostOffice.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.wasteFacilityPostOffice.MaskedDecimalDigits = 0;
            this.wasteFacilityPostOffice.Name = "wasteFacilityPostOffice";
            this.wasteFacilityPostOffice.ReadOnly = true;
            this.wasteFacilityPostOffice.Required = false;
            this.wasteFacilityPostOffice.Size = new System.Drawing.Size(117, 20);
            this.wasteFacilityPostOffice.TabIndex = 267;
            this.wasteFacilityPostOffice.TabStop = false;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.rbOther);
            this.panel7.Controls.Add(this.rbWasteReception);
            this.panel7.Controls.Add(this.rbWasteProducer);
            this.panel7.Location = new System.Drawing.Point(150, 181);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(301, 52);
            this.panel7.TabIndex = 262;
            // 
            // rbOther
            // 
            this.rbOther.AutoSize = true;
            this.rbOther.Location = new System.Drawing.Point(0, 33);
            this.rbOther.Name = "rbOther";
            this.rbOther.Size = new System.Drawing.Size(51, 17);
            this.rbOther.TabIndex = 2;
            this.rbOther.Text = "Other";
            this.rbOther.UseVisualStyleBackColor = true;
            this.rbOther.CheckedChanged += new System.EventHandler(this.TransporterChanged);
            // 
            // rbWasteReception
            // 
            this.rbWasteReception.AutoSize = true;
            this.rbWasteReception.Location = new System.Drawing.Point(0, 16);
            this.rbWasteReception.Name = "rbWasteReception";
            this.rbWasteReception.Size = new System.Drawing.Size(135, 17);
            this.rbWasteReception.TabIndex = 1;
            this.rbWasteReception.Text = "Waste reception facility";
            this.rbWasteReception.UseVisualStyleBackColor = true;
            this.rbWasteReception.CheckedChanged += new System.EventHandler(this.TransporterChanged);
            // 
            // rbWasteProducer
            // 
            this.rbWasteProducer.AutoSize = true;
            this.rbWasteProducer.Checked = true;
            this.rbWasteProducer.Location = new System.Drawing.Point(0, -1);
            this.rbWasteProducer.Name = "rbWasteProducer";
            this.rbWasteProducer.Size = new System.Drawing.Size(101, 17);
            this.rbWasteProducer.TabIndex = 0;
            this.rbWasteProducer.TabStop = true;
            this.rbWasteProducer.Text = "Waste producer";
            this.rbWasteProducer.UseVisualStyleBackColor = true;
            this.rbWasteProducer.CheckedChanged += new System.EventHandler(this.TransporterChanged);
            // 
            // groupBox9
            // 
            this.groupBox9.Location = new System.Drawing.Point(150, 170);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(301, 7);
            this.groupBox9.TabIndex = 260;
            this.groupBox9.TabStop = false;
            // 
            // lblTransporter
            // 
            this.lblTransporter.AutoSize = true;
            this.lblTransporter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTransporter.Location = new System.Drawing.Point(33, 161);
            this.lblTransporter.Name = "lblTransporter";
            this.lblTransporter.Size = new System.Drawing.Size(88, 16);
            this.lblTransporter.TabIndex = 261;
            this.lblTransporter.Text = "Transporter";
            // 
            // lblWasteFacility
            // 
            this.lblWasteFacility.AutoSize = true;
            this.lblWasteFacility.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWasteFacility.Location = new System.Drawing.Point(33, 23);
            this.lblWasteFacility.Name = "lblWasteFacility";
            this.lblWasteFacility.Size = new System.Drawing.Size(100, 16);
            this.lblWasteFacility.TabIndex = 236;
            this.lblWasteFacility.Text = "Waste facility";
            // 
            // groupBox5
            // 
            this.groupBox5.Location = new System.Drawing.Point(150, 32);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(301, 7);
            this.groupBox5.TabIndex = 235;
            this.groupBox5.TabStop = false;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(42, 53);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 241;
            this.lblName.Text = "Name";
            // 
            // wasteFacilityQuickSelector
            // 
            this.wasteFacilityQuickSelector.AutoShowSelector = true;
            this.wasteFacilityQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.wasteFacilityQuickSelector.Criteria = "";
            this.wasteFacilityQuickSelector.DisplayMask = null;
            this.wasteFacilityQuickSelector.ErrorIconOnLeft = true;
            this.wasteFacilityQuickSelector.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wasteFacilityQuickSelector.KeyPressDisabled = false;
            this.wasteFacilityQuickSelector.Location = new System.Drawing.Point(150, 49);
            this.wasteFacilityQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.wasteFacilityQuickSelector.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.wasteFacilityQuickSelector.MaskedDecimalDigits = 0;
            this.wasteFacilityQuickSelector.Name = "wasteFacilityQuickSelector";
            this.wasteFacilityQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Clients;
            this.wasteFacilityQuickSelector.ParentObject = null;
            this.wasteFacilityQuickSelector.QuickFilterColumns = "RefNo:int,Name:string,OrgNo:string";
            this.wasteFacilityQuickSelector.Required = false;
            this.wasteFacilityQuickSelector.SelectedObject = null;
            this.wasteFacilityQuickSelector.SelectedObjects = null;
            this.wasteFacilityQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.wasteFacilityQuickSelector.ShowOnlyRefNo = false;
            this.wasteFacilityQuickSelector.Size = new System.Drawing.Size(301, 22);
            this.wasteFacilityQuickSelector.TabIndex = 0;
            this.wasteFacilityQuickSelector.TextColumn = null;
            this.wasteFacilityQuickSelector.SelectedObjectChanged += new System.EventHandler(this.wasteFacilityQuickSelector_SelectedObjectChanged);
            // 
            // transporterQuickSelector
            // 
            this.transporterQuickSelector.AutoShowSelector = true;
            this.transporterQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.transporterQuickSelector.Criteria = "";
            this.transporterQuickSelector.DisplayMask = null;
            this.transporterQuickSelector.Enabled = false;
            this.transporterQuickSelector.ErrorIconOnLeft = true;
            this.transporterQuickSelector.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.transporterQuickSelector.KeyPressDisabled = false;
            this.transporterQuickSelector.Location = new System.Drawing.Point(150, 239);
            this.transporterQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.transporterQuickSelector.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.transporterQuickSelector.MaskedDecimalDigits = 0;
            this.transporterQuickSelector.Name = "transporterQuickSelector";
            this.transporterQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Clients;
            this.transporterQuickSelector.ParentObject = null;
            this.transporterQuickSelector.QuickFilterColumns = "RefNo:int,Name:string,OrgNo:string";
            this.transporterQuickSelector.Required = false;
            this.transporterQuickSelector.SelectedObject = null;
            this.transporterQuickSelector.SelectedObjects = null;
            this.transporterQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.transporterQuickSelector.ShowOnlyRefNo = false;
            this.transporterQuickSelector.Size = new System.Drawing.Size(301, 22);
            this.transporterQuickSelector.TabIndex = 1;
            this.transporterQuickSelector.TextColumn = null;
            this.transporterQuickSelector.SelectedObjectChanged += new System.EventHandler(this.transporterQuickSelector_SelectedObjectChanged);
            // 
            // tpDeclarations
            // 
            this.tpDeclarations.Controls.Add(this.lblTotal);
            this.tpDeclarations.Controls.Add(this.btnSelectNone);
            this.tpDeclarations.Controls.Add(this.btnSelectAll);
            this.tpDeclarations.Controls.Add(this.declarationsList);
            this.tpDeclarations.Location = new System.Drawing.Point(4, 25);
            this.tpDeclarations.Name = "tpDeclarations";
            this.tpDeclarations.Padding = new System.Windows.Forms.Padding(3);
            this.tpDeclarations.Size = new System.Drawing.Size(987, 461);
            this.tpDeclarations.TabIndex = 3;
            this.tpDeclarations.Text = "Deklarasjoner i samledeklarasjon";
            this.tpDeclarations.UseVisualStyleBackColor = true;
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.Location = new System.Drawing.Point(755, 13);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(213, 23);
            this.lblTotal.TabIndex = 244;
            this.lblTotal.Text = "*";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSelectNone
            // 
            this.btnSelectNone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectNone.Location = new System.Drawing.Point(93, 13);
            this.btnSelectNone.Name = "btnSelectNone";
            this.btnSelectNone.Size = new System.Drawing.Size(70, 23);
            this.btnSelectNone.TabIndex = 243;
            this.btnSelectNone.Text = "Velg ingen";
            this.btnSelectNone.UseVisualStyleBackColor = true;
            this.btnSelectNone.Click += new System.EventHandler(this.btnSelectNone_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectAll.Location = new System.Drawing.Point(17, 13);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(70, 23);
            this.btnSelectAll.TabIndex = 242;
            this.btnSelectAll.Text = "Velg alle";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // declarationsList
            // 
            this.declarationsList.AllowUserToAddRows = false;
            this.declarationsList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.GhostWhite;
            this.declarationsList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.declarationsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.declarationsList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SunkenVertical;
            this.declarationsList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.declarationsList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IDr,
            this.RecordDeletedr});
            this.declarationsList.Location = new System.Drawing.Point(17, 42);
            this.declarationsList.MultiSelect = false;
            this.declarationsList.Name = "declarationsList";
            this.declarationsList.RowHeadersVisible = false;
            this.declarationsList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.declarationsList.RowTemplate.DefaultCellStyle.Format = "N0";
            this.declarationsList.RowTemplate.DefaultCellStyle.NullValue = null;
            this.declarationsList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.declarationsList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
            this.declarationsList.RowTemplate.Height = 18;
            this.declarationsList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.declarationsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.declarationsList.Size = new System.Drawing.Size(951, 399);
            this.declarationsList.TabIndex = 9;
            this.declarationsList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.declarationsList_CellFormatting);
            this.declarationsList.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.declarationsList_CellMouseUp);
            this.declarationsList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.declarationsList_DataError);
            // 
            // IDr
            // 
            this.IDr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.IDr.DataPropertyName = "ID";
            this.IDr.Frozen = true;
            this.IDr.HeaderText = "ID";
            this.IDr.Name = "IDr";
            this.IDr.Visible = false;
            this.IDr.Width = 5;
            // 
            // RecordDeletedr
            // 
            this.RecordDeletedr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.RecordDeletedr.DataPropertyName = "RecordDeleted";
            this.RecordDeletedr.Frozen = true;
            this.RecordDeletedr.HeaderText = "RecordDeleted";
            this.RecordDeletedr.Name = "RecordDeletedr";
            this.RecordDeletedr.Visible = false;
            this.RecordDeletedr.Width = 5;
            // 
            // lblWazardousWaste
            // 
            this.lblWazardousWaste.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblWazardousWaste.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblWazardousWaste.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWazardousWaste.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblWazardousWaste.Location = new System.Drawing.Point(0, 0);
            this.lblWazardousWaste.Name = "lblWazardousWaste";
            this.lblWazardousWaste.Size = new System.Drawing.Size(995, 24);
            this.lblWazardousWaste.TabIndex = 7;
            this.lblWazardousWaste.Text = "Hazardous waste";
            this.lblWazardousWaste.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDeclarationAdd
            // 
            this.btnDeclarationAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeclarationAdd.Location = new System.Drawing.Point(403, 31);
            this.btnDeclarationAdd.Name = "btnDeclarationAdd";
            this.btnDeclarationAdd.Size = new System.Drawing.Size(64, 26);
            this.btnDeclarationAdd.TabIndex = 238;
            this.btnDeclarationAdd.Text = "Lagre";
            this.btnDeclarationAdd.UseVisualStyleBackColor = true;
            this.btnDeclarationAdd.Click += new System.EventHandler(this.btnDeclarationAdd_Click);
            // 
            // btnDeclarationSelect
            // 
            this.btnDeclarationSelect.Location = new System.Drawing.Point(306, 31);
            this.btnDeclarationSelect.Name = "btnDeclarationSelect";
            this.btnDeclarationSelect.Size = new System.Drawing.Size(30, 26);
            this.btnDeclarationSelect.TabIndex = 237;
            this.btnDeclarationSelect.Text = "...";
            this.btnDeclarationSelect.UseVisualStyleBackColor = true;
            this.btnDeclarationSelect.Click += new System.EventHandler(this.btnDeclarationSelect_Click);
            // 
            // txtDeclarationNumber
            // 
            this.txtDeclarationNumber.BackColor = System.Drawing.SystemColors.Window;
            this.txtDeclarationNumber.DisplayMask = null;
            this.txtDeclarationNumber.ErrorIconOnLeft = false;
            this.txtDeclarationNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDeclarationNumber.Location = new System.Drawing.Point(190, 32);
            this.txtDeclarationNumber.MaskColor = System.Drawing.Color.Yellow;
            this.txtDeclarationNumber.Masked = TelreTia.Common.UIControls.Mask.TextAll;
            this.txtDeclarationNumber.MaskedDecimalDigits = 0;
            this.txtDeclarationNumber.Name = "txtDeclarationNumber";
            this.txtDeclarationNumber.ReadOnly = true;
            this.txtDeclarationNumber.Required = false;
            this.txtDeclarationNumber.Size = new System.Drawing.Size(110, 26);
            this.txtDeclarationNumber.TabIndex = 233;
            this.txtDeclarationNumber.TabStop = false;
            // 
            // lblDeclarationNumber
            // 
            this.lblDeclarationNumber.AutoSize = true;
            this.lblDeclarationNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeclarationNumber.Location = new System.Drawing.Point(9, 33);
            this.lblDeclarationNumber.Name = "lblDeclarationNumber";
            this.lblDeclarationNumber.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblDeclarationNumber.Size = new System.Drawing.Size(166, 20);
            this.lblDeclarationNumber.TabIndex = 234;
            this.lblDeclarationNumber.Text = "Declaration number";
            // 
            // mnuDeclarations
            // 
            this.mnuDeclarations.Name = "mnuDeclarations";
            this.mnuDeclarations.Size = new System.Drawing.Size(61, 4);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "ID";
            this.dataGridViewTextBoxColumn1.Frozen = true;
            this.dataGridViewTextBoxColumn1.HeaderText = "ID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 5;
            // 
            // OrderHazardousWaste
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlNotes);
            this.Name = "OrderHazardousWaste";
            this.Size = new System.Drawing.Size(997, 562);
            this.pnlNotes.ResumeLayout(false);
            this.pnlNotes.PerformLayout();
            this.tabHW.ResumeLayout(false);
            this.tpWasteSpec.ResumeLayout(false);
            this.tpWasteSpec.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tpClassification.ResumeLayout(false);
            this.tpClassification.PerformLayout();
            this.tpWasteReception.ResumeLayout(false);
            this.tpWasteReception.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.tpDeclarations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.declarationsList)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion
    }
}
