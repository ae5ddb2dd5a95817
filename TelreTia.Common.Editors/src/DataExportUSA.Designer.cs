namespace TelreTia.Common.Editors
{
    partial class DataExportUSA
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Метод, необходимый для поддержки конструктора - не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataExportUSA));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tbInvoiceTransfer = new System.Windows.Forms.TabPage();
            this.cbFilterBy = new System.Windows.Forms.ComboBox();
            this.txtFilterBy = new System.Windows.Forms.Label();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.lblSelected = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.dgResulstView = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkViewByProducts = new System.Windows.Forms.CheckBox();
            this.chkViewByProjects = new System.Windows.Forms.CheckBox();
            this.chkViewByVehicles = new System.Windows.Forms.CheckBox();
            this.chkViewBySellers = new System.Windows.Forms.CheckBox();
            this.chkViewByLineItems = new System.Windows.Forms.CheckBox();
            this.chkViewByCustomers = new System.Windows.Forms.CheckBox();
            this.chkViewByAmount = new System.Windows.Forms.CheckBox();
            this.btnShowInvoice = new System.Windows.Forms.Button();
            this.btnOpenInvoiceTransfer = new System.Windows.Forms.Button();
            this.btnUndo = new System.Windows.Forms.Button();
            this.btnRegenerateInvoiceTransferFile = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.pnlExportFileFormat = new System.Windows.Forms.GroupBox();
            this.chkExportAllProducts = new System.Windows.Forms.CheckBox();
            this.chkExcludeImages = new System.Windows.Forms.CheckBox();
            this.BWIPostCheck = new System.Windows.Forms.CheckBox();
            this.passwordLabelADD = new System.Windows.Forms.Label();
            this.usernameLabelADD = new System.Windows.Forms.Label();
            this.passwordADD = new System.Windows.Forms.TextBox();
            this.userNameADD = new System.Windows.Forms.TextBox();
            this.ddlFormat = new TelreTia.Common.UIControls.ACComboBox();
            this.lblFormat = new System.Windows.Forms.Label();
            this.grpDateTime = new System.Windows.Forms.GroupBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.timeTo = new System.Windows.Forms.DateTimePicker();
            this.dateTo = new System.Windows.Forms.DateTimePicker();
            this.timeFrom = new System.Windows.Forms.DateTimePicker();
            this.dateFrom = new System.Windows.Forms.DateTimePicker();
            this.lblFrom = new System.Windows.Forms.Label();
            this.grpCompanyDepartment = new System.Windows.Forms.GroupBox();
            this.cmbDepartment = new TelreTia.Common.UIControls.ACComboBox();
            this.cmbCompany = new TelreTia.Common.UIControls.ACComboBox();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.tbDataExport = new System.Windows.Forms.TabPage();
            this.btnOpenDataExportLog = new System.Windows.Forms.Button();
            this.lstHistoryDataExport = new System.Windows.Forms.ListBox();
            this.GetNewUpdatedClientsAndProducts = new System.Windows.Forms.Button();
            this.GetNewUpdatedClients = new System.Windows.Forms.Button();
            this.GetNewUpdatedProducts = new System.Windows.Forms.Button();
            this.tpExportHistory = new System.Windows.Forms.TabPage();
            this.btnOpenHistory = new System.Windows.Forms.Button();
            this.btnUndoHistory = new System.Windows.Forms.Button();
            this.btnRegenerateHistory = new System.Windows.Forms.Button();
            this.dgvExportHistoryTickets = new System.Windows.Forms.DataGridView();
            this.dgvExportHistory = new System.Windows.Forms.DataGridView();
            this.tabControl1.SuspendLayout();
            this.tbInvoiceTransfer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgResulstView)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.pnlExportFileFormat.SuspendLayout();
            this.grpDateTime.SuspendLayout();
            this.grpCompanyDepartment.SuspendLayout();
            this.tbDataExport.SuspendLayout();
            this.tpExportHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExportHistoryTickets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExportHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tbInvoiceTransfer);
            this.tabControl1.Controls.Add(this.tbDataExport);
            this.tabControl1.Controls.Add(this.tpExportHistory);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(784, 632);
            this.tabControl1.TabIndex = 0;
            // 
            // tbInvoiceTransfer
            // 
            this.tbInvoiceTransfer.Controls.Add(this.cbFilterBy);
            this.tbInvoiceTransfer.Controls.Add(this.txtFilterBy);
            this.tbInvoiceTransfer.Controls.Add(this.btnSelectAll);
            this.tbInvoiceTransfer.Controls.Add(this.lblSelected);
            this.tbInvoiceTransfer.Controls.Add(this.lblCount);
            this.tbInvoiceTransfer.Controls.Add(this.dgResulstView);
            this.tbInvoiceTransfer.Controls.Add(this.groupBox1);
            this.tbInvoiceTransfer.Controls.Add(this.btnShowInvoice);
            this.tbInvoiceTransfer.Controls.Add(this.btnOpenInvoiceTransfer);
            this.tbInvoiceTransfer.Controls.Add(this.btnUndo);
            this.tbInvoiceTransfer.Controls.Add(this.btnRegenerateInvoiceTransferFile);
            this.tbInvoiceTransfer.Controls.Add(this.btnExport);
            this.tbInvoiceTransfer.Controls.Add(this.pnlExportFileFormat);
            this.tbInvoiceTransfer.Controls.Add(this.grpDateTime);
            this.tbInvoiceTransfer.Controls.Add(this.grpCompanyDepartment);
            this.tbInvoiceTransfer.Location = new System.Drawing.Point(4, 22);
            this.tbInvoiceTransfer.Name = "tbInvoiceTransfer";
            this.tbInvoiceTransfer.Padding = new System.Windows.Forms.Padding(3);
            this.tbInvoiceTransfer.Size = new System.Drawing.Size(776, 606);
            this.tbInvoiceTransfer.TabIndex = 0;
            this.tbInvoiceTransfer.Text = "Invoice Transfer";
            this.tbInvoiceTransfer.UseVisualStyleBackColor = true;
            // 
            // cbFilterBy
            // 
            this.cbFilterBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFilterBy.FormattingEnabled = true;
            this.cbFilterBy.Items.AddRange(new object[] {
            "None",
            "No Payment - Account",
            "Cash",
            "Check",
            "Card"});
            this.cbFilterBy.Location = new System.Drawing.Point(73, 186);
            this.cbFilterBy.Name = "cbFilterBy";
            this.cbFilterBy.Size = new System.Drawing.Size(121, 21);
            this.cbFilterBy.TabIndex = 17;
            this.cbFilterBy.SelectedIndex = 0;
            this.cbFilterBy.SelectedIndexChanged += new System.EventHandler(this.cbFilterBy_SelectedIndexChanged);
            // 
            // txtFilterBy
            // 
            this.txtFilterBy.AutoSize = true;
            this.txtFilterBy.Location = new System.Drawing.Point(14, 189);
            this.txtFilterBy.Name = "txtFilterBy";
            this.txtFilterBy.Size = new System.Drawing.Size(49, 13);
            this.txtFilterBy.TabIndex = 16;
            this.txtFilterBy.Text = "Filter by: ";
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(8, 575);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 14;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // lblSelected
            // 
            this.lblSelected.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblSelected.Location = new System.Drawing.Point(642, 204);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Size = new System.Drawing.Size(122, 13);
            this.lblSelected.TabIndex = 13;
            this.lblSelected.Text = "Selected";
            this.lblSelected.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCount
            // 
            this.lblCount.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblCount.Location = new System.Drawing.Point(640, 189);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(124, 13);
            this.lblCount.TabIndex = 12;
            this.lblCount.Text = "Counter";
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgResulstView
            // 
            this.dgResulstView.AllowUserToAddRows = false;
            this.dgResulstView.AllowUserToDeleteRows = false;
            this.dgResulstView.AllowUserToOrderColumns = true;
            this.dgResulstView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgResulstView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.Desktop;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgResulstView.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgResulstView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgResulstView.Location = new System.Drawing.Point(8, 220);
            this.dgResulstView.Name = "dgResulstView";
            this.dgResulstView.ReadOnly = true;
            this.dgResulstView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgResulstView.Size = new System.Drawing.Size(762, 349);
            this.dgResulstView.TabIndex = 11;
            this.dgResulstView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgResulstView_CellFormatting);
            this.dgResulstView.SelectionChanged += new System.EventHandler(this.dgResulstView_SelectionChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkViewByProducts);
            this.groupBox1.Controls.Add(this.chkViewByProjects);
            this.groupBox1.Controls.Add(this.chkViewByVehicles);
            this.groupBox1.Controls.Add(this.chkViewBySellers);
            this.groupBox1.Controls.Add(this.chkViewByLineItems);
            this.groupBox1.Controls.Add(this.chkViewByCustomers);
            this.groupBox1.Controls.Add(this.chkViewByAmount);
            this.groupBox1.Location = new System.Drawing.Point(389, 105);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(375, 75);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "View By";
            // 
            // chkViewByProducts
            // 
            this.chkViewByProducts.AutoSize = true;
            this.chkViewByProducts.Location = new System.Drawing.Point(100, 44);
            this.chkViewByProducts.Name = "chkViewByProducts";
            this.chkViewByProducts.Size = new System.Drawing.Size(68, 17);
            this.chkViewByProducts.TabIndex = 6;
            this.chkViewByProducts.Text = "Products";
            this.chkViewByProducts.UseVisualStyleBackColor = true;
            this.chkViewByProducts.CheckedChanged += new System.EventHandler(this.chkViewByProducts_CheckedChanged);
            // 
            // chkViewByProjects
            // 
            this.chkViewByProjects.AutoSize = true;
            this.chkViewByProjects.Location = new System.Drawing.Point(100, 18);
            this.chkViewByProjects.Name = "chkViewByProjects";
            this.chkViewByProjects.Size = new System.Drawing.Size(64, 17);
            this.chkViewByProjects.TabIndex = 5;
            this.chkViewByProjects.Text = "Projects";
            this.chkViewByProjects.UseVisualStyleBackColor = true;
            this.chkViewByProjects.CheckedChanged += new System.EventHandler(this.chkViewByProjects_CheckedChanged);
            // 
            // chkViewByVehicles
            // 
            this.chkViewByVehicles.AutoSize = true;
            this.chkViewByVehicles.Location = new System.Drawing.Point(206, 44);
            this.chkViewByVehicles.Name = "chkViewByVehicles";
            this.chkViewByVehicles.Size = new System.Drawing.Size(66, 17);
            this.chkViewByVehicles.TabIndex = 4;
            this.chkViewByVehicles.Text = "Vehicles";
            this.chkViewByVehicles.UseVisualStyleBackColor = true;
            this.chkViewByVehicles.CheckedChanged += new System.EventHandler(this.chkViewByVehicles_CheckedChanged);
            // 
            // chkViewBySellers
            // 
            this.chkViewBySellers.AutoSize = true;
            this.chkViewBySellers.Location = new System.Drawing.Point(10, 44);
            this.chkViewBySellers.Name = "chkViewBySellers";
            this.chkViewBySellers.Size = new System.Drawing.Size(57, 17);
            this.chkViewBySellers.TabIndex = 3;
            this.chkViewBySellers.Text = "Sellers";
            this.chkViewBySellers.UseVisualStyleBackColor = true;
            this.chkViewBySellers.CheckedChanged += new System.EventHandler(this.chkViewBySellers_CheckedChanged);
            // 
            // chkViewByLineItems
            // 
            this.chkViewByLineItems.AutoSize = true;
            this.chkViewByLineItems.Location = new System.Drawing.Point(206, 18);
            this.chkViewByLineItems.Name = "chkViewByLineItems";
            this.chkViewByLineItems.Size = new System.Drawing.Size(74, 17);
            this.chkViewByLineItems.TabIndex = 2;
            this.chkViewByLineItems.Text = "Line Items";
            this.chkViewByLineItems.UseVisualStyleBackColor = true;
            this.chkViewByLineItems.CheckedChanged += new System.EventHandler(this.chkViewByLineItems_CheckedChanged);
            // 
            // chkViewByCustomers
            // 
            this.chkViewByCustomers.AutoSize = true;
            this.chkViewByCustomers.Location = new System.Drawing.Point(10, 18);
            this.chkViewByCustomers.Name = "chkViewByCustomers";
            this.chkViewByCustomers.Size = new System.Drawing.Size(75, 17);
            this.chkViewByCustomers.TabIndex = 1;
            this.chkViewByCustomers.Text = "Customers";
            this.chkViewByCustomers.UseVisualStyleBackColor = true;
            this.chkViewByCustomers.CheckedChanged += new System.EventHandler(this.chkViewByCustomers_CheckedChanged);
            // 
            // chkViewByAmount
            // 
            this.chkViewByAmount.AutoSize = true;
            this.chkViewByAmount.Location = new System.Drawing.Point(312, 18);
            this.chkViewByAmount.Name = "chkViewByAmount";
            this.chkViewByAmount.Size = new System.Drawing.Size(62, 17);
            this.chkViewByAmount.TabIndex = 7;
            this.chkViewByAmount.Text = "Amount";
            this.chkViewByAmount.UseVisualStyleBackColor = true;
            this.chkViewByAmount.CheckedChanged += new System.EventHandler(this.chkViewByAmount_CheckedChanged);
            // 
            // btnShowInvoice
            // 
            this.btnShowInvoice.Location = new System.Drawing.Point(371, 575);
            this.btnShowInvoice.Name = "btnShowInvoice";
            this.btnShowInvoice.Size = new System.Drawing.Size(75, 23);
            this.btnShowInvoice.TabIndex = 10;
            this.btnShowInvoice.Text = "Invoice";
            this.btnShowInvoice.UseVisualStyleBackColor = true;
            this.btnShowInvoice.Click += new System.EventHandler(this.btnShowInvoice_Click);
            // 
            // btnOpenInvoiceTransfer
            // 
            this.btnOpenInvoiceTransfer.Location = new System.Drawing.Point(614, 575);
            this.btnOpenInvoiceTransfer.Name = "btnOpenInvoiceTransfer";
            this.btnOpenInvoiceTransfer.Size = new System.Drawing.Size(75, 23);
            this.btnOpenInvoiceTransfer.TabIndex = 9;
            this.btnOpenInvoiceTransfer.Text = "Open";
            this.btnOpenInvoiceTransfer.UseVisualStyleBackColor = true;
            this.btnOpenInvoiceTransfer.Click += new System.EventHandler(this.btnOpenInvoiceTransfer_Click);
            // 
            // btnUndo
            // 
            this.btnUndo.Location = new System.Drawing.Point(533, 575);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(75, 23);
            this.btnUndo.TabIndex = 8;
            this.btnUndo.Text = "Undo";
            this.btnUndo.UseVisualStyleBackColor = true;
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // btnRegenerateInvoiceTransferFile
            // 
            this.btnRegenerateInvoiceTransferFile.Location = new System.Drawing.Point(452, 575);
            this.btnRegenerateInvoiceTransferFile.Name = "btnRegenerateInvoiceTransferFile";
            this.btnRegenerateInvoiceTransferFile.Size = new System.Drawing.Size(75, 23);
            this.btnRegenerateInvoiceTransferFile.TabIndex = 7;
            this.btnRegenerateInvoiceTransferFile.Text = "Regenerate";
            this.btnRegenerateInvoiceTransferFile.UseVisualStyleBackColor = true;
            this.btnRegenerateInvoiceTransferFile.Click += new System.EventHandler(this.btnRegenerateInvoiceTransferFile_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(695, 575);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 6;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // pnlExportFileFormat
            // 
            this.pnlExportFileFormat.Controls.Add(this.chkExportAllProducts);
            this.pnlExportFileFormat.Controls.Add(this.chkExcludeImages);
            this.pnlExportFileFormat.Controls.Add(this.BWIPostCheck);
            this.pnlExportFileFormat.Controls.Add(this.passwordLabelADD);
            this.pnlExportFileFormat.Controls.Add(this.usernameLabelADD);
            this.pnlExportFileFormat.Controls.Add(this.passwordADD);
            this.pnlExportFileFormat.Controls.Add(this.userNameADD);
            this.pnlExportFileFormat.Controls.Add(this.ddlFormat);
            this.pnlExportFileFormat.Controls.Add(this.lblFormat);
            this.pnlExportFileFormat.Location = new System.Drawing.Point(389, 10);
            this.pnlExportFileFormat.Name = "pnlExportFileFormat";
            this.pnlExportFileFormat.Size = new System.Drawing.Size(375, 89);
            this.pnlExportFileFormat.TabIndex = 4;
            this.pnlExportFileFormat.TabStop = false;
            this.pnlExportFileFormat.Text = "Export File Format";
            this.pnlExportFileFormat.Enter += new System.EventHandler(this.pnlExportFileFormat_Enter);
            // 
            // chkExportAllProducts
            // 
            this.chkExportAllProducts.AutoSize = true;
            this.chkExportAllProducts.Location = new System.Drawing.Point(6, 43);
            this.chkExportAllProducts.Name = "chkExportAllProducts";
            this.chkExportAllProducts.Size = new System.Drawing.Size(123, 17);
            this.chkExportAllProducts.TabIndex = 9;
            this.chkExportAllProducts.Text = "Export ALL Products";
            this.chkExportAllProducts.UseVisualStyleBackColor = true;
            this.chkExportAllProducts.Visible = false;
            this.chkExportAllProducts.CheckedChanged += new System.EventHandler(this.chkExportAllProducts_CheckedChanged);
            // 
            // chkExcludeImages
            // 
            this.chkExcludeImages.AutoSize = true;
            this.chkExcludeImages.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkExcludeImages.Location = new System.Drawing.Point(274, 43);
            this.chkExcludeImages.Name = "chkExcludeImages";
            this.chkExcludeImages.Size = new System.Drawing.Size(101, 17);
            this.chkExcludeImages.TabIndex = 8;
            this.chkExcludeImages.Text = "Exclude Images";
            this.chkExcludeImages.UseVisualStyleBackColor = true;
            this.chkExcludeImages.Visible = false;
            this.chkExcludeImages.CheckedChanged += new System.EventHandler(this.ExcludeImages_CheckedChanged);
            // 
            // BWIPostCheck
            // 
            this.BWIPostCheck.AutoSize = true;
            this.BWIPostCheck.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.BWIPostCheck.Location = new System.Drawing.Point(130, 43);
            this.BWIPostCheck.Name = "BWIPostCheck";
            this.BWIPostCheck.Size = new System.Drawing.Size(142, 17);
            this.BWIPostCheck.TabIndex = 7;
            this.BWIPostCheck.Text = "Automatically Send Data";
            this.BWIPostCheck.UseVisualStyleBackColor = true;
            this.BWIPostCheck.Visible = false;
            this.BWIPostCheck.CheckedChanged += new System.EventHandler(this.BWIPostCheck_CheckedChanged);
            // 
            // passwordLabelADD
            // 
            this.passwordLabelADD.AutoSize = true;
            this.passwordLabelADD.ForeColor = System.Drawing.SystemColors.Desktop;
            this.passwordLabelADD.Location = new System.Drawing.Point(210, 66);
            this.passwordLabelADD.Name = "passwordLabelADD";
            this.passwordLabelADD.Size = new System.Drawing.Size(53, 13);
            this.passwordLabelADD.TabIndex = 6;
            this.passwordLabelADD.Text = "Password";
            this.passwordLabelADD.Visible = false;
            // 
            // usernameLabelADD
            // 
            this.usernameLabelADD.AutoSize = true;
            this.usernameLabelADD.ForeColor = System.Drawing.SystemColors.Desktop;
            this.usernameLabelADD.Location = new System.Drawing.Point(6, 66);
            this.usernameLabelADD.Name = "usernameLabelADD";
            this.usernameLabelADD.Size = new System.Drawing.Size(55, 13);
            this.usernameLabelADD.TabIndex = 5;
            this.usernameLabelADD.Text = "Username";
            this.usernameLabelADD.Visible = false;
            // 
            // passwordADD
            // 
            this.passwordADD.Location = new System.Drawing.Point(269, 63);
            this.passwordADD.Name = "passwordADD";
            this.passwordADD.Size = new System.Drawing.Size(100, 20);
            this.passwordADD.TabIndex = 4;
            this.passwordADD.Visible = false;
            this.passwordADD.TextChanged += new System.EventHandler(this.passwordADD_TextChanged);
            // 
            // userNameADD
            // 
            this.userNameADD.Location = new System.Drawing.Point(89, 63);
            this.userNameADD.Name = "userNameADD";
            this.userNameADD.Size = new System.Drawing.Size(85, 20);
            this.userNameADD.TabIndex = 3;
            this.userNameADD.Visible = false;
            this.userNameADD.TextChanged += new System.EventHandler(this.userNameADD_TextChanged);
            // 
            // ddlFormat
            // 
            this.ddlFormat.AutoComplete = true;
            this.ddlFormat.BackColor = System.Drawing.SystemColors.Window;
            this.ddlFormat.DisplayMember = "ItemText";
            this.ddlFormat.FormattingEnabled = true;
            this.ddlFormat.GroupMember = "";
            this.ddlFormat.Location = new System.Drawing.Point(89, 20);
            this.ddlFormat.MaskColor = System.Drawing.Color.Yellow;
            this.ddlFormat.MaxDropDownItems = 20;
            this.ddlFormat.Name = "ddlFormat";
            this.ddlFormat.Required = false;
            this.ddlFormat.Size = new System.Drawing.Size(280, 21);
            this.ddlFormat.TabIndex = 2;
            this.ddlFormat.ValueMember = "ItemValue";
            this.ddlFormat.SelectedIndexChanged += new System.EventHandler(this.ddlFormat_SelectedIndexChanged);
            // 
            // lblFormat
            // 
            this.lblFormat.AutoSize = true;
            this.lblFormat.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblFormat.Location = new System.Drawing.Point(6, 23);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(39, 13);
            this.lblFormat.TabIndex = 1;
            this.lblFormat.Text = "Format";
            // 
            // grpDateTime
            // 
            this.grpDateTime.Controls.Add(this.lblTo);
            this.grpDateTime.Controls.Add(this.timeTo);
            this.grpDateTime.Controls.Add(this.dateTo);
            this.grpDateTime.Controls.Add(this.timeFrom);
            this.grpDateTime.Controls.Add(this.dateFrom);
            this.grpDateTime.Controls.Add(this.lblFrom);
            this.grpDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpDateTime.Location = new System.Drawing.Point(8, 105);
            this.grpDateTime.Name = "grpDateTime";
            this.grpDateTime.Size = new System.Drawing.Size(375, 75);
            this.grpDateTime.TabIndex = 3;
            this.grpDateTime.TabStop = false;
            this.grpDateTime.Text = "Date and Time";
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblTo.Location = new System.Drawing.Point(6, 48);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(20, 13);
            this.lblTo.TabIndex = 5;
            this.lblTo.Text = "To";
            // 
            // timeTo
            // 
            this.timeTo.Checked = false;
            this.timeTo.CustomFormat = "hh:mm tt";
            this.timeTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timeTo.Location = new System.Drawing.Point(201, 44);
            this.timeTo.Name = "timeTo";
            this.timeTo.ShowCheckBox = true;
            this.timeTo.ShowUpDown = true;
            this.timeTo.Size = new System.Drawing.Size(105, 20);
            this.timeTo.TabIndex = 3;
            this.timeTo.Value = new System.DateTime(2008, 5, 29, 0, 0, 0, 0);
            this.timeTo.ValueChanged += new System.EventHandler(this.timeTo_ValueChanged);
            this.timeTo.EnabledChanged += new System.EventHandler(this.timeTo_EnabledChanged);
            // 
            // dateTo
            // 
            this.dateTo.CustomFormat = "dd/MM/yyyy";
            this.dateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTo.Location = new System.Drawing.Point(89, 44);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(97, 20);
            this.dateTo.TabIndex = 1;
            this.dateTo.ValueChanged += new System.EventHandler(this.dateTo_ValueChanged);
            // 
            // timeFrom
            // 
            this.timeFrom.Checked = false;
            this.timeFrom.CustomFormat = "hh:mm tt";
            this.timeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timeFrom.Location = new System.Drawing.Point(201, 18);
            this.timeFrom.Name = "timeFrom";
            this.timeFrom.ShowCheckBox = true;
            this.timeFrom.ShowUpDown = true;
            this.timeFrom.Size = new System.Drawing.Size(105, 20);
            this.timeFrom.TabIndex = 2;
            this.timeFrom.Value = new System.DateTime(2008, 5, 29, 0, 0, 0, 0);
            this.timeFrom.ValueChanged += new System.EventHandler(this.timeFrom_ValueChanged);
            this.timeFrom.EnabledChanged += new System.EventHandler(this.timeFrom_EnabledChanged);
            // 
            // dateFrom
            // 
            this.dateFrom.CustomFormat = "dd/MM/yyyy";
            this.dateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateFrom.Location = new System.Drawing.Point(89, 18);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new System.Drawing.Size(97, 20);
            this.dateFrom.TabIndex = 0;
            this.dateFrom.ValueChanged += new System.EventHandler(this.dateFrom_ValueChanged);
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblFrom.Location = new System.Drawing.Point(6, 25);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(30, 13);
            this.lblFrom.TabIndex = 0;
            this.lblFrom.Text = "From";
            // 
            // grpCompanyDepartment
            // 
            this.grpCompanyDepartment.Controls.Add(this.cmbDepartment);
            this.grpCompanyDepartment.Controls.Add(this.cmbCompany);
            this.grpCompanyDepartment.Controls.Add(this.lblDepartment);
            this.grpCompanyDepartment.Controls.Add(this.lblCompany);
            this.grpCompanyDepartment.Location = new System.Drawing.Point(8, 6);
            this.grpCompanyDepartment.Name = "grpCompanyDepartment";
            this.grpCompanyDepartment.Size = new System.Drawing.Size(375, 93);
            this.grpCompanyDepartment.TabIndex = 2;
            this.grpCompanyDepartment.TabStop = false;
            this.grpCompanyDepartment.Text = "Company and Department";
            // 
            // cmbDepartment
            // 
            this.cmbDepartment.AutoComplete = true;
            this.cmbDepartment.BackColor = System.Drawing.SystemColors.Window;
            this.cmbDepartment.DisplayMember = "ItemText";
            this.cmbDepartment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDepartment.FormattingEnabled = true;
            this.cmbDepartment.GroupMember = "";
            this.cmbDepartment.Location = new System.Drawing.Point(89, 53);
            this.cmbDepartment.MaskColor = System.Drawing.Color.Yellow;
            this.cmbDepartment.MaxDropDownItems = 20;
            this.cmbDepartment.Name = "cmbDepartment";
            this.cmbDepartment.Required = false;
            this.cmbDepartment.Size = new System.Drawing.Size(280, 21);
            this.cmbDepartment.TabIndex = 1;
            this.cmbDepartment.ValueMember = "ItemValue";
            this.cmbDepartment.SelectedIndexChanged += new System.EventHandler(this.cmbDepartment_SelectedIndexChanged);
            // 
            // cmbCompany
            // 
            this.cmbCompany.AutoComplete = true;
            this.cmbCompany.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCompany.DisplayMember = "ItemText";
            this.cmbCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCompany.FormattingEnabled = true;
            this.cmbCompany.GroupMember = "";
            this.cmbCompany.Location = new System.Drawing.Point(89, 24);
            this.cmbCompany.MaskColor = System.Drawing.Color.Yellow;
            this.cmbCompany.MaxDropDownItems = 20;
            this.cmbCompany.Name = "cmbCompany";
            this.cmbCompany.Required = false;
            this.cmbCompany.Size = new System.Drawing.Size(280, 21);
            this.cmbCompany.TabIndex = 0;
            this.cmbCompany.ValueMember = "ItemValue";
            this.cmbCompany.SelectedIndexChanged += new System.EventHandler(this.cmbCompany_SelectedIndexChanged);
            // 
            // lblDepartment
            // 
            this.lblDepartment.AutoSize = true;
            this.lblDepartment.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblDepartment.Location = new System.Drawing.Point(6, 55);
            this.lblDepartment.Name = "lblDepartment";
            this.lblDepartment.Size = new System.Drawing.Size(62, 13);
            this.lblDepartment.TabIndex = 5;
            this.lblDepartment.Text = "Department";
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblCompany.Location = new System.Drawing.Point(6, 27);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(51, 13);
            this.lblCompany.TabIndex = 0;
            this.lblCompany.Text = "Company";
            // 
            // tbDataExport
            // 
            this.tbDataExport.Controls.Add(this.btnOpenDataExportLog);
            this.tbDataExport.Controls.Add(this.lstHistoryDataExport);
            this.tbDataExport.Controls.Add(this.GetNewUpdatedClientsAndProducts);
            this.tbDataExport.Controls.Add(this.GetNewUpdatedClients);
            this.tbDataExport.Controls.Add(this.GetNewUpdatedProducts);
            this.tbDataExport.Location = new System.Drawing.Point(4, 22);
            this.tbDataExport.Name = "tbDataExport";
            this.tbDataExport.Padding = new System.Windows.Forms.Padding(3);
            this.tbDataExport.Size = new System.Drawing.Size(776, 606);
            this.tbDataExport.TabIndex = 1;
            this.tbDataExport.Text = "Data Export";
            this.tbDataExport.UseVisualStyleBackColor = true;
            // 
            // btnOpenDataExportLog
            // 
            this.btnOpenDataExportLog.Location = new System.Drawing.Point(693, 557);
            this.btnOpenDataExportLog.Name = "btnOpenDataExportLog";
            this.btnOpenDataExportLog.Size = new System.Drawing.Size(75, 23);
            this.btnOpenDataExportLog.TabIndex = 4;
            this.btnOpenDataExportLog.Text = "Open";
            this.btnOpenDataExportLog.UseVisualStyleBackColor = true;
            this.btnOpenDataExportLog.Click += new System.EventHandler(this.btnOpenDataExportLog_Click);
            // 
            // lstHistoryDataExport
            // 
            this.lstHistoryDataExport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstHistoryDataExport.FormattingEnabled = true;
            this.lstHistoryDataExport.Location = new System.Drawing.Point(19, 115);
            this.lstHistoryDataExport.Name = "lstHistoryDataExport";
            this.lstHistoryDataExport.Size = new System.Drawing.Size(749, 431);
            this.lstHistoryDataExport.TabIndex = 3;
            // 
            // GetNewUpdatedClientsAndProducts
            // 
            this.GetNewUpdatedClientsAndProducts.Location = new System.Drawing.Point(19, 73);
            this.GetNewUpdatedClientsAndProducts.Name = "GetNewUpdatedClientsAndProducts";
            this.GetNewUpdatedClientsAndProducts.Size = new System.Drawing.Size(749, 23);
            this.GetNewUpdatedClientsAndProducts.TabIndex = 2;
            this.GetNewUpdatedClientsAndProducts.Text = "Get new/updated clients and products";
            this.GetNewUpdatedClientsAndProducts.UseVisualStyleBackColor = true;
            this.GetNewUpdatedClientsAndProducts.Click += new System.EventHandler(this.GetNewUpdatedClientsAndProducts_Click);
            // 
            // GetNewUpdatedClients
            // 
            this.GetNewUpdatedClients.Location = new System.Drawing.Point(19, 44);
            this.GetNewUpdatedClients.Name = "GetNewUpdatedClients";
            this.GetNewUpdatedClients.Size = new System.Drawing.Size(749, 23);
            this.GetNewUpdatedClients.TabIndex = 1;
            this.GetNewUpdatedClients.Text = "Get new/updated clients";
            this.GetNewUpdatedClients.UseVisualStyleBackColor = true;
            this.GetNewUpdatedClients.Click += new System.EventHandler(this.GetNewUpdatedClients_Click);
            // 
            // GetNewUpdatedProducts
            // 
            this.GetNewUpdatedProducts.Location = new System.Drawing.Point(19, 15);
            this.GetNewUpdatedProducts.Name = "GetNewUpdatedProducts";
            this.GetNewUpdatedProducts.Size = new System.Drawing.Size(749, 23);
            this.GetNewUpdatedProducts.TabIndex = 0;
            this.GetNewUpdatedProducts.Text = "Get new/updated products";
            this.GetNewUpdatedProducts.UseVisualStyleBackColor = true;
            this.GetNewUpdatedProducts.Click += new System.EventHandler(this.GetNewUpdatedProducts_Click);
            // 
            // tpExportHistory
            // 
            this.tpExportHistory.Controls.Add(this.btnOpenHistory);
            this.tpExportHistory.Controls.Add(this.btnUndoHistory);
            this.tpExportHistory.Controls.Add(this.btnRegenerateHistory);
            this.tpExportHistory.Controls.Add(this.dgvExportHistoryTickets);
            this.tpExportHistory.Controls.Add(this.dgvExportHistory);
            this.tpExportHistory.Location = new System.Drawing.Point(4, 22);
            this.tpExportHistory.Name = "tpExportHistory";
            this.tpExportHistory.Size = new System.Drawing.Size(776, 606);
            this.tpExportHistory.TabIndex = 2;
            this.tpExportHistory.Text = "Export History";
            this.tpExportHistory.UseVisualStyleBackColor = true;
            // 
            // btnOpenHistory
            // 
            this.btnOpenHistory.Location = new System.Drawing.Point(8, 555);
            this.btnOpenHistory.Name = "btnOpenHistory";
            this.btnOpenHistory.Size = new System.Drawing.Size(75, 23);
            this.btnOpenHistory.TabIndex = 16;
            this.btnOpenHistory.Text = "Open";
            this.btnOpenHistory.UseVisualStyleBackColor = true;
            this.btnOpenHistory.Click += new System.EventHandler(this.btnOpenHistory_Click);
            // 
            // btnUndoHistory
            // 
            this.btnUndoHistory.Location = new System.Drawing.Point(612, 555);
            this.btnUndoHistory.Name = "btnUndoHistory";
            this.btnUndoHistory.Size = new System.Drawing.Size(75, 23);
            this.btnUndoHistory.TabIndex = 15;
            this.btnUndoHistory.Text = "Undo";
            this.btnUndoHistory.UseVisualStyleBackColor = true;
            this.btnUndoHistory.Click += new System.EventHandler(this.btnUndoHistory_Click);
            // 
            // btnRegenerateHistory
            // 
            this.btnRegenerateHistory.Location = new System.Drawing.Point(693, 555);
            this.btnRegenerateHistory.Name = "btnRegenerateHistory";
            this.btnRegenerateHistory.Size = new System.Drawing.Size(75, 23);
            this.btnRegenerateHistory.TabIndex = 14;
            this.btnRegenerateHistory.Text = "Regenerate";
            this.btnRegenerateHistory.UseVisualStyleBackColor = true;
            this.btnRegenerateHistory.Click += new System.EventHandler(this.btnRegenerateHistory_Click);
            // 
            // dgvExportHistoryTickets
            // 
            this.dgvExportHistoryTickets.AllowUserToAddRows = false;
            this.dgvExportHistoryTickets.AllowUserToDeleteRows = false;
            this.dgvExportHistoryTickets.AllowUserToOrderColumns = true;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dgvExportHistoryTickets.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvExportHistoryTickets.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvExportHistoryTickets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.InactiveBorder;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvExportHistoryTickets.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvExportHistoryTickets.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvExportHistoryTickets.Location = new System.Drawing.Point(6, 220);
            this.dgvExportHistoryTickets.MultiSelect = false;
            this.dgvExportHistoryTickets.Name = "dgvExportHistoryTickets";
            this.dgvExportHistoryTickets.ReadOnly = true;
            this.dgvExportHistoryTickets.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvExportHistoryTickets.Size = new System.Drawing.Size(762, 329);
            this.dgvExportHistoryTickets.TabIndex = 13;
            // 
            // dgvExportHistory
            // 
            this.dgvExportHistory.AllowUserToAddRows = false;
            this.dgvExportHistory.AllowUserToDeleteRows = false;
            this.dgvExportHistory.AllowUserToOrderColumns = true;
            this.dgvExportHistory.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvExportHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.Desktop;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvExportHistory.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvExportHistory.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvExportHistory.Location = new System.Drawing.Point(6, 3);
            this.dgvExportHistory.MultiSelect = false;
            this.dgvExportHistory.Name = "dgvExportHistory";
            this.dgvExportHistory.ReadOnly = true;
            this.dgvExportHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvExportHistory.Size = new System.Drawing.Size(762, 211);
            this.dgvExportHistory.TabIndex = 12;
            this.dgvExportHistory.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvExportHistory_DataBindingComplete);
            this.dgvExportHistory.SelectionChanged += new System.EventHandler(this.dgvExportHistory_SelectionChanged);
            // 
            // DataExportUSA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 632);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataExportUSA";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Data Export";
            this.Load += new System.EventHandler(this.DataExport_Load);
            this.tabControl1.ResumeLayout(false);
            this.tbInvoiceTransfer.ResumeLayout(false);
            this.tbInvoiceTransfer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgResulstView)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlExportFileFormat.ResumeLayout(false);
            this.pnlExportFileFormat.PerformLayout();
            this.grpDateTime.ResumeLayout(false);
            this.grpDateTime.PerformLayout();
            this.grpCompanyDepartment.ResumeLayout(false);
            this.grpCompanyDepartment.PerformLayout();
            this.tbDataExport.ResumeLayout(false);
            this.tpExportHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvExportHistoryTickets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExportHistory)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
