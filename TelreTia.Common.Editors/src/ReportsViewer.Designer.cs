namespace TelreTia.Common.Editors
{
    partial class ReportsViewer
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportsViewer));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.lblReport = new System.Windows.Forms.ToolStripLabel();
            this.cmbReports1 = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbShow = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbsFilter = new System.Windows.Forms.ToolStripSplitButton();
            this.mnuDateAndTime = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCompanyAndDepartment = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVehicle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCustomer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSupplier = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHaulier = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProjectSubproject = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStockPoints = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProduct = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWeighingDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSecurity = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWeighing = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdvanced = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPayment = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExternalOrders = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowSortingWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbClearFilter = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClose = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.rptPreview = new Stimulsoft.Report.Viewer.StiViewerControl();
            this.grpDateTime = new System.Windows.Forms.GroupBox();
            this.chkOnlyInsideInterval = new System.Windows.Forms.CheckBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.timeTo = new System.Windows.Forms.DateTimePicker();
            this.dateTo = new System.Windows.Forms.DateTimePicker();
            this.timeFrom = new System.Windows.Forms.DateTimePicker();
            this.dateFrom = new System.Windows.Forms.DateTimePicker();
            this.lblFrom = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlOnlyInsideInterval = new System.Windows.Forms.Panel();
            this.grpCompanyDepartment = new System.Windows.Forms.GroupBox();
            this.cmbDepartment = new TelreTia.Common.UIControls.ACComboBox();
            this.cmbCompany = new TelreTia.Common.UIControls.ACComboBox();
            this.departmentsQuickSelectorControl = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.grpVehicle = new System.Windows.Forms.GroupBox();
            this.vehicleQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.cmbVehicleGroup = new TelreTia.Common.UIControls.ACComboBox();
            this.lblVehicleGroup = new System.Windows.Forms.Label();
            this.lblVehicle = new System.Windows.Forms.Label();
            this.grpCustomer = new System.Windows.Forms.GroupBox();
            this.customerQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.cmbCustomerGroup = new TelreTia.Common.UIControls.ACComboBox();
            this.lblCustomerGroup = new System.Windows.Forms.Label();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.grpSupplier = new System.Windows.Forms.GroupBox();
            this.supplierQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.cmbSuplierGroup = new TelreTia.Common.UIControls.ACComboBox();
            this.lblSupplierGroup = new System.Windows.Forms.Label();
            this.lblSupplier = new System.Windows.Forms.Label();
            this.grpHaulier = new System.Windows.Forms.GroupBox();
            this.haulierQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.cmbHaulierGroup = new TelreTia.Common.UIControls.ACComboBox();
            this.lblHaulierGroup = new System.Windows.Forms.Label();
            this.lblHaulier = new System.Windows.Forms.Label();
            this.grpProject = new System.Windows.Forms.GroupBox();
            this.subprojectQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.projectQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblSubproject = new System.Windows.Forms.Label();
            this.lblProject = new System.Windows.Forms.Label();
            this.grpStockPoints = new System.Windows.Forms.GroupBox();
            this.toPlaceQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.fromPlaceQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblToPlace = new System.Windows.Forms.Label();
            this.lblFromPlace = new System.Windows.Forms.Label();
            this.grpProduct = new System.Windows.Forms.GroupBox();
            this.cmbProductType = new TelreTia.Common.UIControls.ACComboBox();
            this.cmbProductGroup = new TelreTia.Common.UIControls.ACComboBox();
            this.productQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblProductGroup = new System.Windows.Forms.Label();
            this.lblProduct = new System.Windows.Forms.Label();
            this.grpWeighingDetails = new System.Windows.Forms.GroupBox();
            this.cmbDirection = new TelreTia.Common.UIControls.ACComboBox();
            this.storageQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblDirection = new System.Windows.Forms.Label();
            this.lblStorage = new System.Windows.Forms.Label();
            this.grpAdvanced = new System.Windows.Forms.GroupBox();
            this.routeQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblRoute = new System.Windows.Forms.Label();
            this.cardQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblCard = new System.Windows.Forms.Label();
            this.grpSecurity = new System.Windows.Forms.GroupBox();
            this.user2QuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblUser2nd = new System.Windows.Forms.Label();
            this.user1QuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblUser1st = new System.Windows.Forms.Label();
            this.grpWeighing = new System.Windows.Forms.GroupBox();
            this.txtNotes = new TelreTia.Common.UIControls.InputTextBox();
            this.lblManual = new System.Windows.Forms.Label();
            this.chkManual = new System.Windows.Forms.CheckBox();
            this.lblTareUsed = new System.Windows.Forms.Label();
            this.chkTareUsed = new System.Windows.Forms.CheckBox();
            this.weighingQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblWeighingNo = new System.Windows.Forms.Label();
            this.grpPayment = new System.Windows.Forms.GroupBox();
            this.lblExported = new System.Windows.Forms.Label();
            this.chkExported = new System.Windows.Forms.CheckBox();
            this.lblNotExported = new System.Windows.Forms.Label();
            this.chkNotExported = new System.Windows.Forms.CheckBox();
            this.lblCash = new System.Windows.Forms.Label();
            this.chkShowCash = new System.Windows.Forms.CheckBox();
            this.lblCredit = new System.Windows.Forms.Label();
            this.chkShowCredit = new System.Windows.Forms.CheckBox();
            this.grpExternalOrders = new System.Windows.Forms.GroupBox();
            this.lblWithExternalOrders = new System.Windows.Forms.Label();
            this.chkWithExternalOrders = new System.Windows.Forms.CheckBox();
            this.lblWithoutExternalOrders = new System.Windows.Forms.Label();
            this.chkWithoutExternalOrders = new System.Windows.Forms.CheckBox();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbReportDesigner = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRestoreDefaultReports = new System.Windows.Forms.ToolStripMenuItem();
            this.cmbReports = new TelreTia.Common.UIControls.ACComboBox();
            this.tsbAdvanced = new System.Windows.Forms.ToolStripSplitButton();
            this.tsbNewReport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSearchForNotes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMultipleDepartmentSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.grpDateTime.SuspendLayout();
            this.grpCompanyDepartment.SuspendLayout();
            this.grpVehicle.SuspendLayout();
            this.grpCustomer.SuspendLayout();
            this.grpSupplier.SuspendLayout();
            this.grpHaulier.SuspendLayout();
            this.grpProject.SuspendLayout();
            this.grpStockPoints.SuspendLayout();
            this.grpProduct.SuspendLayout();
            this.grpWeighingDetails.SuspendLayout();
            this.grpAdvanced.SuspendLayout();
            this.grpSecurity.SuspendLayout();
            this.grpWeighing.SuspendLayout();
            this.grpPayment.SuspendLayout();
            this.grpExternalOrders.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tableLayoutPanel1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(961, 759);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(961, 784);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.toolStripContainer1.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripContainer1.TopToolStripPanel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblReport,
            this.cmbReports1,
            this.toolStripSeparator7,
            this.tsbShow,
            this.toolStripSeparator1,
            this.tsbAdvanced,
            this.toolStripSeparator2,
            this.tbsFilter,
            this.tsbClearFilter,
            this.toolStripSeparator4,
            this.tsbHelp,
            this.toolStripSeparator3,
            this.tsbClose});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(961, 25);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 0;
            // 
            // lblReport
            // 
            this.lblReport.AutoSize = false;
            this.lblReport.Name = "lblReport";
            this.lblReport.Size = new System.Drawing.Size(80, 22);
            this.lblReport.Text = "Report";
            this.lblReport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbReports1
            // 
            this.cmbReports1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReports1.Enabled = false;
            this.cmbReports1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbReports1.MaxDropDownItems = 40;
            this.cmbReports1.Name = "cmbReports1";
            this.cmbReports1.Size = new System.Drawing.Size(370, 25);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbShow
            // 
            this.tsbShow.ForeColor = System.Drawing.Color.Black;
            this.tsbShow.Image = ((System.Drawing.Image)(resources.GetObject("tsbShow.Image")));
            this.tsbShow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbShow.Name = "tsbShow";
            this.tsbShow.Size = new System.Drawing.Size(68, 22);
            this.tsbShow.Text = "Show";
            this.tsbShow.ToolTipText = "Show";
            this.tsbShow.ButtonClick += new System.EventHandler(this.tsbShow_ButtonClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tbsFilter
            // 
            this.tbsFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDateAndTime,
            this.mnuCompanyAndDepartment,
            this.mnuVehicle,
            this.mnuCustomer,
            this.mnuSupplier,
            this.mnuHaulier,
            this.mnuProjectSubproject,
            this.mnuStockPoints,
            this.mnuProduct,
            this.mnuWeighingDetails,
            this.mnuSecurity,
            this.mnuWeighing,
            this.mnuAdvanced,
            this.mnuPayment,
            this.mnuExternalOrders,
            this.mnuShowSortingWindow,
            this.mnuSearchForNotes,
            this.mnuMultipleDepartmentSelection});
            this.tbsFilter.Image = ((System.Drawing.Image)(resources.GetObject("tbsFilter.Image")));
            this.tbsFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbsFilter.Name = "tbsFilter";
            this.tbsFilter.Size = new System.Drawing.Size(65, 22);
            this.tbsFilter.Text = "Filter";
            this.tbsFilter.ButtonClick += new System.EventHandler(this.tbsFilter_ButtonClick);
            // 
            // mnuDateAndTime
            // 
            this.mnuDateAndTime.Checked = true;
            this.mnuDateAndTime.CheckOnClick = true;
            this.mnuDateAndTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuDateAndTime.Name = "mnuDateAndTime";
            this.mnuDateAndTime.Size = new System.Drawing.Size(233, 22);
            this.mnuDateAndTime.Text = "Date and time";
            this.mnuDateAndTime.CheckStateChanged += new System.EventHandler(this.ShowHide_Filters);
            // 
            // mnuCompanyAndDepartment
            // 
            this.mnuCompanyAndDepartment.Checked = true;
            this.mnuCompanyAndDepartment.CheckOnClick = true;
            this.mnuCompanyAndDepartment.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuCompanyAndDepartment.Name = "mnuCompanyAndDepartment";
            this.mnuCompanyAndDepartment.Size = new System.Drawing.Size(233, 22);
            this.mnuCompanyAndDepartment.Text = "Company and department";
            this.mnuCompanyAndDepartment.CheckStateChanged += new System.EventHandler(this.ShowHide_Filters);
            // 
            // mnuVehicle
            // 
            this.mnuVehicle.Checked = true;
            this.mnuVehicle.CheckOnClick = true;
            this.mnuVehicle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuVehicle.Name = "mnuVehicle";
            this.mnuVehicle.Size = new System.Drawing.Size(233, 22);
            this.mnuVehicle.Text = "Vehicle";
            this.mnuVehicle.CheckStateChanged += new System.EventHandler(this.ShowHide_Filters);
            // 
            // mnuCustomer
            // 
            this.mnuCustomer.Checked = true;
            this.mnuCustomer.CheckOnClick = true;
            this.mnuCustomer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuCustomer.Name = "mnuCustomer";
            this.mnuCustomer.Size = new System.Drawing.Size(233, 22);
            this.mnuCustomer.Text = "Customer";
            this.mnuCustomer.CheckStateChanged += new System.EventHandler(this.ShowHide_Filters);
            // 
            // mnuSupplier
            // 
            this.mnuSupplier.Checked = true;
            this.mnuSupplier.CheckOnClick = true;
            this.mnuSupplier.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuSupplier.Name = "mnuSupplier";
            this.mnuSupplier.Size = new System.Drawing.Size(233, 22);
            this.mnuSupplier.Text = "Supplier";
            this.mnuSupplier.CheckStateChanged += new System.EventHandler(this.ShowHide_Filters);
            // 
            // mnuHaulier
            // 
            this.mnuHaulier.Checked = true;
            this.mnuHaulier.CheckOnClick = true;
            this.mnuHaulier.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuHaulier.Name = "mnuHaulier";
            this.mnuHaulier.Size = new System.Drawing.Size(233, 22);
            this.mnuHaulier.Text = "Haulier";
            this.mnuHaulier.CheckStateChanged += new System.EventHandler(this.ShowHide_Filters);
            // 
            // mnuProjectSubproject
            // 
            this.mnuProjectSubproject.Checked = true;
            this.mnuProjectSubproject.CheckOnClick = true;
            this.mnuProjectSubproject.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuProjectSubproject.Name = "mnuProjectSubproject";
            this.mnuProjectSubproject.Size = new System.Drawing.Size(233, 22);
            this.mnuProjectSubproject.Text = "Project / subproject";
            this.mnuProjectSubproject.CheckStateChanged += new System.EventHandler(this.ShowHide_Filters);
            // 
            // mnuStockPoints
            // 
            this.mnuStockPoints.Checked = true;
            this.mnuStockPoints.CheckOnClick = true;
            this.mnuStockPoints.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuStockPoints.Name = "mnuStockPoints";
            this.mnuStockPoints.Size = new System.Drawing.Size(233, 22);
            this.mnuStockPoints.Text = "Stock points";
            this.mnuStockPoints.CheckStateChanged += new System.EventHandler(this.ShowHide_Filters);
            // 
            // mnuProduct
            // 
            this.mnuProduct.Checked = true;
            this.mnuProduct.CheckOnClick = true;
            this.mnuProduct.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuProduct.Name = "mnuProduct";
            this.mnuProduct.Size = new System.Drawing.Size(233, 22);
            this.mnuProduct.Text = "Product";
            this.mnuProduct.CheckStateChanged += new System.EventHandler(this.ShowHide_Filters);
            // 
            // mnuWeighingDetails
            // 
            this.mnuWeighingDetails.Checked = true;
            this.mnuWeighingDetails.CheckOnClick = true;
            this.mnuWeighingDetails.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuWeighingDetails.Name = "mnuWeighingDetails";
            this.mnuWeighingDetails.Size = new System.Drawing.Size(233, 22);
            this.mnuWeighingDetails.Text = "Weighing details";
            this.mnuWeighingDetails.CheckStateChanged += new System.EventHandler(this.ShowHide_Filters);
            // 
            // mnuSecurity
            // 
            this.mnuSecurity.Checked = true;
            this.mnuSecurity.CheckOnClick = true;
            this.mnuSecurity.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuSecurity.Name = "mnuSecurity";
            this.mnuSecurity.Size = new System.Drawing.Size(233, 22);
            this.mnuSecurity.Text = "Security";
            this.mnuSecurity.CheckStateChanged += new System.EventHandler(this.ShowHide_Filters);
            // 
            // mnuWeighing
            // 
            this.mnuWeighing.Checked = true;
            this.mnuWeighing.CheckOnClick = true;
            this.mnuWeighing.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuWeighing.Name = "mnuWeighing";
            this.mnuWeighing.Size = new System.Drawing.Size(233, 22);
            this.mnuWeighing.Text = "Weighing";
            this.mnuWeighing.CheckStateChanged += new System.EventHandler(this.ShowHide_Filters);
            // 
            // mnuAdvanced
            // 
            this.mnuAdvanced.Checked = true;
            this.mnuAdvanced.CheckOnClick = true;
            this.mnuAdvanced.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuAdvanced.Name = "mnuAdvanced";
            this.mnuAdvanced.Size = new System.Drawing.Size(233, 22);
            this.mnuAdvanced.Text = "Advanced";
            this.mnuAdvanced.CheckStateChanged += new System.EventHandler(this.ShowHide_Filters);
            // 
            // mnuPayment
            // 
            this.mnuPayment.Checked = true;
            this.mnuPayment.CheckOnClick = true;
            this.mnuPayment.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuPayment.Name = "mnuPayment";
            this.mnuPayment.Size = new System.Drawing.Size(233, 22);
            this.mnuPayment.Text = "Payment";
            this.mnuPayment.CheckStateChanged += new System.EventHandler(this.ShowHide_Filters);
            // 
            // mnuExternalOrders
            // 
            this.mnuExternalOrders.Checked = true;
            this.mnuExternalOrders.CheckOnClick = true;
            this.mnuExternalOrders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuExternalOrders.Name = "mnuExternalOrders";
            this.mnuExternalOrders.Size = new System.Drawing.Size(233, 22);
            this.mnuExternalOrders.Text = "ExternalOrders";
            this.mnuExternalOrders.CheckStateChanged += new System.EventHandler(this.ShowHide_Filters);
            // 
            // mnuShowSortingWindow
            // 
            this.mnuShowSortingWindow.CheckOnClick = true;
            this.mnuShowSortingWindow.Name = "mnuShowSortingWindow";
            this.mnuShowSortingWindow.Size = new System.Drawing.Size(233, 22);
            this.mnuShowSortingWindow.Text = "Show Sorting Window";
            this.mnuShowSortingWindow.Click += new System.EventHandler(this.ShowHide_Filters);
            // 
            // tsbClearFilter
            // 
            this.tsbClearFilter.Image = ((System.Drawing.Image)(resources.GetObject("tsbClearFilter.Image")));
            this.tsbClearFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClearFilter.Name = "tsbClearFilter";
            this.tsbClearFilter.Size = new System.Drawing.Size(83, 22);
            this.tsbClearFilter.Text = "Clear Filter";
            this.tsbClearFilter.Click += new System.EventHandler(this.tsbClearFilter_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbHelp
            // 
            this.tsbHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsbHelp.Image")));
            this.tsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Size = new System.Drawing.Size(52, 22);
            this.tsbHelp.Text = "Help";
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbClose
            // 
            this.tsbClose.Image = ((System.Drawing.Image)(resources.GetObject("tsbClose.Image")));
            this.tsbClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClose.Name = "tsbClose";
            this.tsbClose.Size = new System.Drawing.Size(56, 22);
            this.tsbClose.Text = "Close";
            this.tsbClose.Click += new System.EventHandler(this.tsbClose_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.rptPreview, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 57.31225F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 42.68775F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(961, 759);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.grpDateTime);
            this.flowLayoutPanel1.Controls.Add(this.grpCompanyDepartment);
            this.flowLayoutPanel1.Controls.Add(this.grpVehicle);
            this.flowLayoutPanel1.Controls.Add(this.grpCustomer);
            this.flowLayoutPanel1.Controls.Add(this.grpSupplier);
            this.flowLayoutPanel1.Controls.Add(this.grpHaulier);
            this.flowLayoutPanel1.Controls.Add(this.grpProject);
            this.flowLayoutPanel1.Controls.Add(this.grpStockPoints);
            this.flowLayoutPanel1.Controls.Add(this.grpProduct);
            this.flowLayoutPanel1.Controls.Add(this.grpWeighingDetails);
            this.flowLayoutPanel1.Controls.Add(this.grpAdvanced);
            this.flowLayoutPanel1.Controls.Add(this.grpSecurity);
            this.flowLayoutPanel1.Controls.Add(this.grpWeighing);
            this.flowLayoutPanel1.Controls.Add(this.grpPayment);
            this.flowLayoutPanel1.Controls.Add(this.grpExternalOrders);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(957, 430);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // rptPreview
            // 
            this.rptPreview.AllowDrop = true;
            this.rptPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rptPreview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rptPreview.Location = new System.Drawing.Point(3, 437);
            this.rptPreview.Name = "rptPreview";
            this.rptPreview.PageViewMode = Stimulsoft.Report.Viewer.StiPageViewMode.Single;
            this.rptPreview.Report = null;
            this.rptPreview.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.rptPreview.ShowBookmarksPanel = false;
            this.rptPreview.ShowDotMatrixModeButton = false;
            this.rptPreview.ShowOpen = false;
            this.rptPreview.ShowZoom = true;
            this.rptPreview.Size = new System.Drawing.Size(955, 319);
            this.rptPreview.TabIndex = 1;
            // 
            // grpDateTime
            // 
            this.grpDateTime.Controls.Add(this.chkOnlyInsideInterval);
            this.grpDateTime.Controls.Add(this.lblTo);
            this.grpDateTime.Controls.Add(this.timeTo);
            this.grpDateTime.Controls.Add(this.dateTo);
            this.grpDateTime.Controls.Add(this.timeFrom);
            this.grpDateTime.Controls.Add(this.dateFrom);
            this.grpDateTime.Controls.Add(this.lblFrom);
            this.grpDateTime.Controls.Add(this.panel2);
            this.grpDateTime.Controls.Add(this.pnlOnlyInsideInterval);
            this.grpDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpDateTime.Location = new System.Drawing.Point(3, 3);
            this.grpDateTime.Name = "grpDateTime";
            this.grpDateTime.Size = new System.Drawing.Size(244, 78);
            this.grpDateTime.TabIndex = 0;
            this.grpDateTime.TabStop = false;
            this.grpDateTime.Text = "Date and Time";
            // 
            // chkOnlyInsideInterval
            // 
            this.chkOnlyInsideInterval.Location = new System.Drawing.Point(228, 36);
            this.chkOnlyInsideInterval.Name = "chkOnlyInsideInterval";
            this.chkOnlyInsideInterval.Size = new System.Drawing.Size(13, 13);
            this.chkOnlyInsideInterval.TabIndex = 6;
            this.chkOnlyInsideInterval.UseVisualStyleBackColor = true;
            this.chkOnlyInsideInterval.Visible = false;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.ForeColor = System.Drawing.Color.Black;
            this.lblTo.Location = new System.Drawing.Point(6, 48);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(20, 13);
            this.lblTo.TabIndex = 5;
            this.lblTo.Text = "To";
            // 
            // timeTo
            // 
            this.timeTo.Checked = false;
            this.timeTo.CustomFormat = "HH:mm";
            this.timeTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timeTo.Location = new System.Drawing.Point(156, 45);
            this.timeTo.Name = "timeTo";
            this.timeTo.ShowCheckBox = true;
            this.timeTo.ShowUpDown = true;
            this.timeTo.Size = new System.Drawing.Size(70, 20);
            this.timeTo.TabIndex = 3;
            this.timeTo.Value = new System.DateTime(2008, 5, 29, 0, 0, 0, 0);
            this.timeTo.ValueChanged += new System.EventHandler(this.TimeIntervalChanged);
            // 
            // dateTo
            // 
            this.dateTo.CustomFormat = "dd/MM/yyyy";
            this.dateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTo.Location = new System.Drawing.Point(53, 45);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(97, 20);
            this.dateTo.TabIndex = 1;
            // 
            // timeFrom
            // 
            this.timeFrom.Checked = false;
            this.timeFrom.CustomFormat = "HH:mm";
            this.timeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timeFrom.Location = new System.Drawing.Point(156, 19);
            this.timeFrom.Name = "timeFrom";
            this.timeFrom.ShowCheckBox = true;
            this.timeFrom.ShowUpDown = true;
            this.timeFrom.Size = new System.Drawing.Size(70, 20);
            this.timeFrom.TabIndex = 2;
            this.timeFrom.Value = new System.DateTime(2008, 5, 29, 0, 0, 0, 0);
            this.timeFrom.ValueChanged += new System.EventHandler(this.TimeIntervalChanged);
            // 
            // dateFrom
            // 
            this.dateFrom.CustomFormat = "dd/MM/yyyy";
            this.dateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateFrom.Location = new System.Drawing.Point(53, 19);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new System.Drawing.Size(97, 20);
            this.dateFrom.TabIndex = 0;
            this.dateFrom.ValueChanged += new System.EventHandler(this.dateFrom_ValueChanged);
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.ForeColor = System.Drawing.Color.Black;
            this.lblFrom.Location = new System.Drawing.Point(6, 25);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(30, 13);
            this.lblFrom.TabIndex = 0;
            this.lblFrom.Text = "From";
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(154, 32);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(17, 16);
            this.panel2.TabIndex = 8;
            // 
            // pnlOnlyInsideInterval
            // 
            this.pnlOnlyInsideInterval.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlOnlyInsideInterval.Location = new System.Drawing.Point(156, 25);
            this.pnlOnlyInsideInterval.Name = "pnlOnlyInsideInterval";
            this.pnlOnlyInsideInterval.Size = new System.Drawing.Size(78, 33);
            this.pnlOnlyInsideInterval.TabIndex = 7;
            this.pnlOnlyInsideInterval.Visible = false;
            // 
            // grpCompanyDepartment
            // 
            this.grpCompanyDepartment.Controls.Add(this.departmentsQuickSelectorControl);
            this.grpCompanyDepartment.Controls.Add(this.cmbDepartment);
            this.grpCompanyDepartment.Controls.Add(this.cmbCompany);
            this.grpCompanyDepartment.Controls.Add(this.lblDepartment);
            this.grpCompanyDepartment.Controls.Add(this.lblCompany);
            this.grpCompanyDepartment.Location = new System.Drawing.Point(253, 3);
            this.grpCompanyDepartment.Name = "grpCompanyDepartment";
            this.grpCompanyDepartment.Size = new System.Drawing.Size(244, 78);
            this.grpCompanyDepartment.TabIndex = 1;
            this.grpCompanyDepartment.TabStop = false;
            this.grpCompanyDepartment.Text = "Company and Department";
            // 
            // cmbDepartment
            // 
            this.cmbDepartment.AutoComplete = true;
            this.cmbDepartment.BackColor = System.Drawing.SystemColors.Window;
            this.cmbDepartment.DisplayMember = "ItemText";
            this.cmbDepartment.FormattingEnabled = true;
            this.cmbDepartment.GroupMember = "";
            this.cmbDepartment.Location = new System.Drawing.Point(87, 45);
            this.cmbDepartment.MaskColor = System.Drawing.Color.Yellow;
            this.cmbDepartment.MaxDropDownItems = 20;
            this.cmbDepartment.Name = "cmbDepartment";
            this.cmbDepartment.Required = false;
            this.cmbDepartment.Size = new System.Drawing.Size(144, 21);
            this.cmbDepartment.TabIndex = 1;
            this.cmbDepartment.ValueMember = "ItemValue";
            this.cmbDepartment.SelectedValueChanged += new System.EventHandler(this.cmbDepartment_SelectedValueChanged);
            // 
            // cmbCompany
            // 
            this.cmbCompany.AutoComplete = true;
            this.cmbCompany.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCompany.DisplayMember = "ItemText";
            this.cmbCompany.FormattingEnabled = true;
            this.cmbCompany.GroupMember = "";
            this.cmbCompany.Location = new System.Drawing.Point(87, 22);
            this.cmbCompany.MaskColor = System.Drawing.Color.Yellow;
            this.cmbCompany.MaxDropDownItems = 20;
            this.cmbCompany.Name = "cmbCompany";
            this.cmbCompany.Required = false;
            this.cmbCompany.Size = new System.Drawing.Size(144, 21);
            this.cmbCompany.TabIndex = 0;
            this.cmbCompany.ValueMember = "ItemValue";
            this.cmbCompany.SelectedIndexChanged += new System.EventHandler(this.cmbCompany_SelectedIndexChanged);
            // 
            // departmentsQuickSelectorControl
            // 
            this.departmentsQuickSelectorControl.AutoShowSelector = true;
            this.departmentsQuickSelectorControl.BackColor = System.Drawing.SystemColors.Window;
            this.departmentsQuickSelectorControl.Criteria = "";
            this.departmentsQuickSelectorControl.DisplayMask = null;
            this.departmentsQuickSelectorControl.ErrorIconOnLeft = false;
            this.departmentsQuickSelectorControl.KeyPressDisabled = false;
            this.departmentsQuickSelectorControl.Location = new System.Drawing.Point(87, 46);
            this.departmentsQuickSelectorControl.MaskColor = System.Drawing.Color.Yellow;
            this.departmentsQuickSelectorControl.Masked = TelreTia.Common.UIControls.Mask.None;
            this.departmentsQuickSelectorControl.MaskedDecimalDigits = 0;
            this.departmentsQuickSelectorControl.Name = "departmentsQuickSelectorControl";
            this.departmentsQuickSelectorControl.ObjectType = Editors.Departments;
            this.departmentsQuickSelectorControl.ParentObject = null;
            this.departmentsQuickSelectorControl.QuickFilterColumns = "RefNo:int,Name:string";
            this.departmentsQuickSelectorControl.Required = false;
            this.departmentsQuickSelectorControl.SelectedObject = null;
            this.departmentsQuickSelectorControl.SelectedObjects = null;
            this.departmentsQuickSelectorControl.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.MultipleObjects;
            this.departmentsQuickSelectorControl.ShowOnlyRefNo = false;
            this.departmentsQuickSelectorControl.Size = new System.Drawing.Size(144, 20);
            this.departmentsQuickSelectorControl.TabIndex = 6;
            this.departmentsQuickSelectorControl.TextColumn = null;
            this.departmentsQuickSelectorControl.Visible = false;
            // 
            // lblDepartment
            // 
            this.lblDepartment.AutoSize = true;
            this.lblDepartment.ForeColor = System.Drawing.Color.Black;
            this.lblDepartment.Location = new System.Drawing.Point(6, 48);
            this.lblDepartment.Name = "lblDepartment";
            this.lblDepartment.Size = new System.Drawing.Size(62, 13);
            this.lblDepartment.TabIndex = 5;
            this.lblDepartment.Text = "Department";
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.ForeColor = System.Drawing.Color.Black;
            this.lblCompany.Location = new System.Drawing.Point(6, 25);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(51, 13);
            this.lblCompany.TabIndex = 0;
            this.lblCompany.Text = "Company";
            // 
            // grpVehicle
            // 
            this.grpVehicle.Controls.Add(this.vehicleQuickSelector);
            this.grpVehicle.Controls.Add(this.cmbVehicleGroup);
            this.grpVehicle.Controls.Add(this.lblVehicleGroup);
            this.grpVehicle.Controls.Add(this.lblVehicle);
            this.grpVehicle.Location = new System.Drawing.Point(503, 3);
            this.grpVehicle.Name = "grpVehicle";
            this.grpVehicle.Size = new System.Drawing.Size(244, 78);
            this.grpVehicle.TabIndex = 2;
            this.grpVehicle.TabStop = false;
            this.grpVehicle.Text = "Vehicle";
            // 
            // vehicleQuickSelector
            // 
            this.vehicleQuickSelector.AutoShowSelector = true;
            this.vehicleQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.vehicleQuickSelector.Criteria = "";
            this.vehicleQuickSelector.DisplayMask = null;
            this.vehicleQuickSelector.ErrorIconOnLeft = false;
            this.vehicleQuickSelector.KeyPressDisabled = false;
            this.vehicleQuickSelector.Location = new System.Drawing.Point(87, 22);
            this.vehicleQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.vehicleQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.vehicleQuickSelector.MaskedDecimalDigits = 0;
            this.vehicleQuickSelector.Name = "vehicleQuickSelector";
            this.vehicleQuickSelector.ObjectType = Editors.Vehicles;
            this.vehicleQuickSelector.ParentObject = null;
            this.vehicleQuickSelector.QuickFilterColumns = "RefNo:int,RegNo:string";
            this.vehicleQuickSelector.Required = false;
            this.vehicleQuickSelector.SelectedObject = null;
            this.vehicleQuickSelector.SelectedObjects = null;
            this.vehicleQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.MultipleObjects;
            this.vehicleQuickSelector.ShowOnlyRefNo = false;
            this.vehicleQuickSelector.Size = new System.Drawing.Size(144, 20);
            this.vehicleQuickSelector.TabIndex = 0;
            this.vehicleQuickSelector.TextColumn = null;
            // 
            // cmbVehicleGroup
            // 
            this.cmbVehicleGroup.AutoComplete = true;
            this.cmbVehicleGroup.BackColor = System.Drawing.SystemColors.Window;
            this.cmbVehicleGroup.DisplayMember = "ItemText";
            this.cmbVehicleGroup.FormattingEnabled = true;
            this.cmbVehicleGroup.GroupMember = "";
            this.cmbVehicleGroup.Location = new System.Drawing.Point(87, 45);
            this.cmbVehicleGroup.MaskColor = System.Drawing.Color.Yellow;
            this.cmbVehicleGroup.MaxDropDownItems = 20;
            this.cmbVehicleGroup.Name = "cmbVehicleGroup";
            this.cmbVehicleGroup.Required = false;
            this.cmbVehicleGroup.Size = new System.Drawing.Size(144, 21);
            this.cmbVehicleGroup.TabIndex = 1;
            this.cmbVehicleGroup.ValueMember = "ItemValue";
            // 
            // lblVehicleGroup
            // 
            this.lblVehicleGroup.AutoSize = true;
            this.lblVehicleGroup.ForeColor = System.Drawing.Color.Black;
            this.lblVehicleGroup.Location = new System.Drawing.Point(6, 48);
            this.lblVehicleGroup.Name = "lblVehicleGroup";
            this.lblVehicleGroup.Size = new System.Drawing.Size(36, 13);
            this.lblVehicleGroup.TabIndex = 5;
            this.lblVehicleGroup.Text = "Group";
            // 
            // lblVehicle
            // 
            this.lblVehicle.AutoSize = true;
            this.lblVehicle.ForeColor = System.Drawing.Color.Black;
            this.lblVehicle.Location = new System.Drawing.Point(4, 25);
            this.lblVehicle.Name = "lblVehicle";
            this.lblVehicle.Size = new System.Drawing.Size(42, 13);
            this.lblVehicle.TabIndex = 0;
            this.lblVehicle.Text = "Vehicle";
            // 
            // grpCustomer
            // 
            this.grpCustomer.Controls.Add(this.customerQuickSelector);
            this.grpCustomer.Controls.Add(this.cmbCustomerGroup);
            this.grpCustomer.Controls.Add(this.lblCustomerGroup);
            this.grpCustomer.Controls.Add(this.lblCustomer);
            this.grpCustomer.Location = new System.Drawing.Point(3, 87);
            this.grpCustomer.Name = "grpCustomer";
            this.grpCustomer.Size = new System.Drawing.Size(244, 78);
            this.grpCustomer.TabIndex = 3;
            this.grpCustomer.TabStop = false;
            this.grpCustomer.Text = "Customer";
            // 
            // customerQuickSelector
            // 
            this.customerQuickSelector.AutoShowSelector = true;
            this.customerQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.customerQuickSelector.Criteria = "Status IN (1, 3, 5, 7)";
            this.customerQuickSelector.DisplayMask = null;
            this.customerQuickSelector.ErrorIconOnLeft = false;
            this.customerQuickSelector.KeyPressDisabled = false;
            this.customerQuickSelector.Location = new System.Drawing.Point(87, 22);
            this.customerQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.customerQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.customerQuickSelector.MaskedDecimalDigits = 0;
            this.customerQuickSelector.Name = "customerQuickSelector";
            this.customerQuickSelector.ObjectType = Editors.Clients;
            this.customerQuickSelector.ParentObject = null;
            this.customerQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.customerQuickSelector.Required = false;
            this.customerQuickSelector.SelectedObject = null;
            this.customerQuickSelector.SelectedObjects = null;
            this.customerQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.MultipleObjects;
            this.customerQuickSelector.ShowOnlyRefNo = false;
            this.customerQuickSelector.Size = new System.Drawing.Size(144, 20);
            this.customerQuickSelector.TabIndex = 0;
            this.customerQuickSelector.TextColumn = null;
            // 
            // cmbCustomerGroup
            // 
            this.cmbCustomerGroup.AutoComplete = true;
            this.cmbCustomerGroup.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCustomerGroup.DisplayMember = "ItemText";
            this.cmbCustomerGroup.FormattingEnabled = true;
            this.cmbCustomerGroup.GroupMember = "";
            this.cmbCustomerGroup.Location = new System.Drawing.Point(87, 45);
            this.cmbCustomerGroup.MaskColor = System.Drawing.Color.Yellow;
            this.cmbCustomerGroup.MaxDropDownItems = 20;
            this.cmbCustomerGroup.Name = "cmbCustomerGroup";
            this.cmbCustomerGroup.Required = false;
            this.cmbCustomerGroup.Size = new System.Drawing.Size(144, 21);
            this.cmbCustomerGroup.TabIndex = 1;
            this.cmbCustomerGroup.ValueMember = "ItemValue";
            // 
            // lblCustomerGroup
            // 
            this.lblCustomerGroup.AutoSize = true;
            this.lblCustomerGroup.ForeColor = System.Drawing.Color.Black;
            this.lblCustomerGroup.Location = new System.Drawing.Point(6, 48);
            this.lblCustomerGroup.Name = "lblCustomerGroup";
            this.lblCustomerGroup.Size = new System.Drawing.Size(36, 13);
            this.lblCustomerGroup.TabIndex = 5;
            this.lblCustomerGroup.Text = "Group";
            // 
            // lblCustomer
            // 
            this.lblCustomer.AutoSize = true;
            this.lblCustomer.ForeColor = System.Drawing.Color.Black;
            this.lblCustomer.Location = new System.Drawing.Point(6, 25);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(51, 13);
            this.lblCustomer.TabIndex = 0;
            this.lblCustomer.Text = "Customer";
            // 
            // grpSupplier
            // 
            this.grpSupplier.Controls.Add(this.supplierQuickSelector);
            this.grpSupplier.Controls.Add(this.cmbSuplierGroup);
            this.grpSupplier.Controls.Add(this.lblSupplierGroup);
            this.grpSupplier.Controls.Add(this.lblSupplier);
            this.grpSupplier.Location = new System.Drawing.Point(253, 87);
            this.grpSupplier.Name = "grpSupplier";
            this.grpSupplier.Size = new System.Drawing.Size(244, 78);
            this.grpSupplier.TabIndex = 4;
            this.grpSupplier.TabStop = false;
            this.grpSupplier.Text = "Seller";
            // 
            // supplierQuickSelector
            // 
            this.supplierQuickSelector.AutoShowSelector = true;
            this.supplierQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.supplierQuickSelector.Criteria = "Status IN (2, 3, 6, 7)";
            this.supplierQuickSelector.DisplayMask = null;
            this.supplierQuickSelector.ErrorIconOnLeft = false;
            this.supplierQuickSelector.KeyPressDisabled = false;
            this.supplierQuickSelector.Location = new System.Drawing.Point(87, 22);
            this.supplierQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.supplierQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.supplierQuickSelector.MaskedDecimalDigits = 0;
            this.supplierQuickSelector.Name = "supplierQuickSelector";
            this.supplierQuickSelector.ObjectType = Editors.Clients;
            this.supplierQuickSelector.ParentObject = null;
            this.supplierQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.supplierQuickSelector.Required = false;
            this.supplierQuickSelector.SelectedObject = null;
            this.supplierQuickSelector.SelectedObjects = null;
            this.supplierQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.MultipleObjects;
            this.supplierQuickSelector.ShowOnlyRefNo = false;
            this.supplierQuickSelector.Size = new System.Drawing.Size(144, 20);
            this.supplierQuickSelector.TabIndex = 0;
            this.supplierQuickSelector.TextColumn = null;
            // 
            // cmbSuplierGroup
            // 
            this.cmbSuplierGroup.AutoComplete = true;
            this.cmbSuplierGroup.BackColor = System.Drawing.SystemColors.Window;
            this.cmbSuplierGroup.DisplayMember = "ItemText";
            this.cmbSuplierGroup.FormattingEnabled = true;
            this.cmbSuplierGroup.GroupMember = "";
            this.cmbSuplierGroup.Location = new System.Drawing.Point(87, 45);
            this.cmbSuplierGroup.MaskColor = System.Drawing.Color.Yellow;
            this.cmbSuplierGroup.MaxDropDownItems = 20;
            this.cmbSuplierGroup.Name = "cmbSuplierGroup";
            this.cmbSuplierGroup.Required = false;
            this.cmbSuplierGroup.Size = new System.Drawing.Size(144, 21);
            this.cmbSuplierGroup.TabIndex = 1;
            this.cmbSuplierGroup.ValueMember = "ItemValue";
            // 
            // lblSupplierGroup
            // 
            this.lblSupplierGroup.AutoSize = true;
            this.lblSupplierGroup.ForeColor = System.Drawing.Color.Black;
            this.lblSupplierGroup.Location = new System.Drawing.Point(6, 48);
            this.lblSupplierGroup.Name = "lblSupplierGroup";
            this.lblSupplierGroup.Size = new System.Drawing.Size(36, 13);
            this.lblSupplierGroup.TabIndex = 5;
            this.lblSupplierGroup.Text = "Group";
            // 
            // lblSupplier
            // 
            this.lblSupplier.AutoSize = true;
            this.lblSupplier.ForeColor = System.Drawing.Color.Black;
            this.lblSupplier.Location = new System.Drawing.Point(6, 25);
            this.lblSupplier.Name = "lblSupplier";
            this.lblSupplier.Size = new System.Drawing.Size(33, 13);
            this.lblSupplier.TabIndex = 0;
            this.lblSupplier.Text = "Seller";
            // 
            // grpHaulier
            // 
            this.grpHaulier.Controls.Add(this.haulierQuickSelector);
            this.grpHaulier.Controls.Add(this.cmbHaulierGroup);
            this.grpHaulier.Controls.Add(this.lblHaulierGroup);
            this.grpHaulier.Controls.Add(this.lblHaulier);
            this.grpHaulier.Location = new System.Drawing.Point(503, 87);
            this.grpHaulier.Name = "grpHaulier";
            this.grpHaulier.Size = new System.Drawing.Size(244, 78);
            this.grpHaulier.TabIndex = 5;
            this.grpHaulier.TabStop = false;
            this.grpHaulier.Text = "Haulier";
            // 
            // haulierQuickSelector
            // 
            this.haulierQuickSelector.AutoShowSelector = true;
            this.haulierQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.haulierQuickSelector.Criteria = "Status IN (4, 5, 6, 7)";
            this.haulierQuickSelector.DisplayMask = null;
            this.haulierQuickSelector.ErrorIconOnLeft = false;
            this.haulierQuickSelector.KeyPressDisabled = false;
            this.haulierQuickSelector.Location = new System.Drawing.Point(87, 22);
            this.haulierQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.haulierQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.haulierQuickSelector.MaskedDecimalDigits = 0;
            this.haulierQuickSelector.Name = "haulierQuickSelector";
            this.haulierQuickSelector.ObjectType = Editors.Clients;
            this.haulierQuickSelector.ParentObject = null;
            this.haulierQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.haulierQuickSelector.Required = false;
            this.haulierQuickSelector.SelectedObject = null;
            this.haulierQuickSelector.SelectedObjects = null;
            this.haulierQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.MultipleObjects;
            this.haulierQuickSelector.ShowOnlyRefNo = false;
            this.haulierQuickSelector.Size = new System.Drawing.Size(144, 20);
            this.haulierQuickSelector.TabIndex = 0;
            this.haulierQuickSelector.TextColumn = null;
            // 
            // cmbHaulierGroup
            // 
            this.cmbHaulierGroup.AutoComplete = true;
            this.cmbHaulierGroup.BackColor = System.Drawing.SystemColors.Window;
            this.cmbHaulierGroup.DisplayMember = "ItemText";
            this.cmbHaulierGroup.FormattingEnabled = true;
            this.cmbHaulierGroup.GroupMember = "";
            this.cmbHaulierGroup.Location = new System.Drawing.Point(87, 45);
            this.cmbHaulierGroup.MaskColor = System.Drawing.Color.Yellow;
            this.cmbHaulierGroup.MaxDropDownItems = 20;
            this.cmbHaulierGroup.Name = "cmbHaulierGroup";
            this.cmbHaulierGroup.Required = false;
            this.cmbHaulierGroup.Size = new System.Drawing.Size(144, 21);
            this.cmbHaulierGroup.TabIndex = 1;
            this.cmbHaulierGroup.ValueMember = "ItemValue";
            // 
            // lblHaulierGroup
            // 
            this.lblHaulierGroup.AutoSize = true;
            this.lblHaulierGroup.ForeColor = System.Drawing.Color.Black;
            this.lblHaulierGroup.Location = new System.Drawing.Point(6, 48);
            this.lblHaulierGroup.Name = "lblHaulierGroup";
            this.lblHaulierGroup.Size = new System.Drawing.Size(36, 13);
            this.lblHaulierGroup.TabIndex = 5;
            this.lblHaulierGroup.Text = "Group";
            // 
            // lblHaulier
            // 
            this.lblHaulier.AutoSize = true;
            this.lblHaulier.ForeColor = System.Drawing.Color.Black;
            this.lblHaulier.Location = new System.Drawing.Point(6, 25);
            this.lblHaulier.Name = "lblHaulier";
            this.lblHaulier.Size = new System.Drawing.Size(40, 13);
            this.lblHaulier.TabIndex = 0;
            this.lblHaulier.Text = "Haulier";
            // 
            // grpProject
            // 
            this.grpProject.Controls.Add(this.subprojectQuickSelector);
            this.grpProject.Controls.Add(this.projectQuickSelector);
            this.grpProject.Controls.Add(this.lblSubproject);
            this.grpProject.Controls.Add(this.lblProject);
            this.grpProject.Location = new System.Drawing.Point(3, 171);
            this.grpProject.Name = "grpProject";
            this.grpProject.Size = new System.Drawing.Size(244, 78);
            this.grpProject.TabIndex = 6;
            this.grpProject.TabStop = false;
            this.grpProject.Text = "Project / Subproject";
            // 
            // subprojectQuickSelector
            // 
            this.subprojectQuickSelector.AutoShowSelector = true;
            this.subprojectQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.subprojectQuickSelector.Criteria = "";
            this.subprojectQuickSelector.DisplayMask = null;
            this.subprojectQuickSelector.ErrorIconOnLeft = false;
            this.subprojectQuickSelector.KeyPressDisabled = false;
            this.subprojectQuickSelector.Location = new System.Drawing.Point(87, 45);
            this.subprojectQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.subprojectQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.subprojectQuickSelector.MaskedDecimalDigits = 0;
            this.subprojectQuickSelector.Name = "subprojectQuickSelector";
            this.subprojectQuickSelector.ObjectType = Editors.Projects;
            this.subprojectQuickSelector.ParentObject = null;
            this.subprojectQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.subprojectQuickSelector.Required = false;
            this.subprojectQuickSelector.SelectedObject = null;
            this.subprojectQuickSelector.SelectedObjects = null;
            this.subprojectQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.MultipleObjects;
            this.subprojectQuickSelector.ShowOnlyRefNo = false;
            this.subprojectQuickSelector.Size = new System.Drawing.Size(144, 20);
            this.subprojectQuickSelector.TabIndex = 1;
            this.subprojectQuickSelector.TextColumn = null;
            this.subprojectQuickSelector.Enter += new System.EventHandler(this.subprojectQuickSelector_Enter);
            // 
            // projectQuickSelector
            // 
            this.projectQuickSelector.AutoShowSelector = true;
            this.projectQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.projectQuickSelector.Criteria = "";
            this.projectQuickSelector.DisplayMask = null;
            this.projectQuickSelector.ErrorIconOnLeft = false;
            this.projectQuickSelector.KeyPressDisabled = false;
            this.projectQuickSelector.Location = new System.Drawing.Point(87, 22);
            this.projectQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.projectQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.projectQuickSelector.MaskedDecimalDigits = 0;
            this.projectQuickSelector.Name = "projectQuickSelector";
            this.projectQuickSelector.ObjectType = Editors.Projects;
            this.projectQuickSelector.ParentObject = null;
            this.projectQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.projectQuickSelector.Required = false;
            this.projectQuickSelector.SelectedObject = null;
            this.projectQuickSelector.SelectedObjects = null;
            this.projectQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.MultipleObjects;
            this.projectQuickSelector.ShowOnlyRefNo = false;
            this.projectQuickSelector.Size = new System.Drawing.Size(144, 20);
            this.projectQuickSelector.TabIndex = 0;
            this.projectQuickSelector.TextColumn = null;
            this.projectQuickSelector.Enter += new System.EventHandler(this.projectQuickSelector_Enter);
            // 
            // lblSubproject
            // 
            this.lblSubproject.AutoSize = true;
            this.lblSubproject.ForeColor = System.Drawing.Color.Black;
            this.lblSubproject.Location = new System.Drawing.Point(6, 48);
            this.lblSubproject.Name = "lblSubproject";
            this.lblSubproject.Size = new System.Drawing.Size(58, 13);
            this.lblSubproject.TabIndex = 5;
            this.lblSubproject.Text = "Subproject";
            // 
            // lblProject
            // 
            this.lblProject.AutoSize = true;
            this.lblProject.ForeColor = System.Drawing.Color.Black;
            this.lblProject.Location = new System.Drawing.Point(6, 25);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(40, 13);
            this.lblProject.TabIndex = 0;
            this.lblProject.Text = "Project";
            // 
            // grpStockPoints
            // 
            this.grpStockPoints.Controls.Add(this.toPlaceQuickSelector);
            this.grpStockPoints.Controls.Add(this.fromPlaceQuickSelector);
            this.grpStockPoints.Controls.Add(this.lblToPlace);
            this.grpStockPoints.Controls.Add(this.lblFromPlace);
            this.grpStockPoints.Location = new System.Drawing.Point(253, 171);
            this.grpStockPoints.Name = "grpStockPoints";
            this.grpStockPoints.Size = new System.Drawing.Size(244, 78);
            this.grpStockPoints.TabIndex = 7;
            this.grpStockPoints.TabStop = false;
            this.grpStockPoints.Text = "Stock Points";
            // 
            // toPlaceQuickSelector
            // 
            this.toPlaceQuickSelector.AutoShowSelector = true;
            this.toPlaceQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.toPlaceQuickSelector.Criteria = "ClientGroupFlag = 1";
            this.toPlaceQuickSelector.DisplayMask = null;
            this.toPlaceQuickSelector.ErrorIconOnLeft = false;
            this.toPlaceQuickSelector.KeyPressDisabled = false;
            this.toPlaceQuickSelector.Location = new System.Drawing.Point(87, 45);
            this.toPlaceQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.toPlaceQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.toPlaceQuickSelector.MaskedDecimalDigits = 0;
            this.toPlaceQuickSelector.Name = "toPlaceQuickSelector";
            this.toPlaceQuickSelector.ObjectType = Editors.Clients;
            this.toPlaceQuickSelector.ParentObject = null;
            this.toPlaceQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.toPlaceQuickSelector.Required = false;
            this.toPlaceQuickSelector.SelectedObject = null;
            this.toPlaceQuickSelector.SelectedObjects = null;
            this.toPlaceQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.MultipleObjects;
            this.toPlaceQuickSelector.ShowOnlyRefNo = false;
            this.toPlaceQuickSelector.Size = new System.Drawing.Size(144, 20);
            this.toPlaceQuickSelector.TabIndex = 1;
            this.toPlaceQuickSelector.TextColumn = null;
            // 
            // fromPlaceQuickSelector
            // 
            this.fromPlaceQuickSelector.AutoShowSelector = true;
            this.fromPlaceQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.fromPlaceQuickSelector.Criteria = "ClientGroupFlag = 1";
            this.fromPlaceQuickSelector.DisplayMask = null;
            this.fromPlaceQuickSelector.ErrorIconOnLeft = false;
            this.fromPlaceQuickSelector.KeyPressDisabled = false;
            this.fromPlaceQuickSelector.Location = new System.Drawing.Point(87, 22);
            this.fromPlaceQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.fromPlaceQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.fromPlaceQuickSelector.MaskedDecimalDigits = 0;
            this.fromPlaceQuickSelector.Name = "fromPlaceQuickSelector";
            this.fromPlaceQuickSelector.ObjectType = Editors.Clients;
            this.fromPlaceQuickSelector.ParentObject = null;
            this.fromPlaceQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.fromPlaceQuickSelector.Required = false;
            this.fromPlaceQuickSelector.SelectedObject = null;
            this.fromPlaceQuickSelector.SelectedObjects = null;
            this.fromPlaceQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.MultipleObjects;
            this.fromPlaceQuickSelector.ShowOnlyRefNo = false;
            this.fromPlaceQuickSelector.Size = new System.Drawing.Size(144, 20);
            this.fromPlaceQuickSelector.TabIndex = 0;
            this.fromPlaceQuickSelector.TextColumn = null;
            // 
            // lblToPlace
            // 
            this.lblToPlace.AutoSize = true;
            this.lblToPlace.ForeColor = System.Drawing.Color.Black;
            this.lblToPlace.Location = new System.Drawing.Point(6, 48);
            this.lblToPlace.Name = "lblToPlace";
            this.lblToPlace.Size = new System.Drawing.Size(50, 13);
            this.lblToPlace.TabIndex = 5;
            this.lblToPlace.Text = "To Place";
            // 
            // lblFromPlace
            // 
            this.lblFromPlace.AutoSize = true;
            this.lblFromPlace.ForeColor = System.Drawing.Color.Black;
            this.lblFromPlace.Location = new System.Drawing.Point(6, 25);
            this.lblFromPlace.Name = "lblFromPlace";
            this.lblFromPlace.Size = new System.Drawing.Size(60, 13);
            this.lblFromPlace.TabIndex = 0;
            this.lblFromPlace.Text = "From Place";
            // 
            // grpProduct
            // 
            this.grpProduct.Controls.Add(this.cmbProductType);
            this.grpProduct.Controls.Add(this.cmbProductGroup);
            this.grpProduct.Controls.Add(this.productQuickSelector);
            this.grpProduct.Controls.Add(this.lblProductGroup);
            this.grpProduct.Controls.Add(this.lblProduct);
            this.grpProduct.Location = new System.Drawing.Point(503, 171);
            this.grpProduct.Name = "grpProduct";
            this.grpProduct.Size = new System.Drawing.Size(244, 78);
            this.grpProduct.TabIndex = 8;
            this.grpProduct.TabStop = false;
            this.grpProduct.Text = "Product";
            // 
            // cmbProductType
            // 
            this.cmbProductType.AutoComplete = true;
            this.cmbProductType.BackColor = System.Drawing.SystemColors.Window;
            this.cmbProductType.DisplayMember = "ItemText";
            this.cmbProductType.DropDownWidth = 70;
            this.cmbProductType.FormattingEnabled = true;
            this.cmbProductType.GroupMember = "";
            this.cmbProductType.Location = new System.Drawing.Point(161, 45);
            this.cmbProductType.MaskColor = System.Drawing.Color.Yellow;
            this.cmbProductType.MaxDropDownItems = 20;
            this.cmbProductType.Name = "cmbProductType";
            this.cmbProductType.Required = false;
            this.cmbProductType.Size = new System.Drawing.Size(70, 21);
            this.cmbProductType.TabIndex = 6;
            this.cmbProductType.ValueMember = "ItemValue";
            // 
            // cmbProductGroup
            // 
            this.cmbProductGroup.AutoComplete = true;
            this.cmbProductGroup.BackColor = System.Drawing.SystemColors.Window;
            this.cmbProductGroup.DisplayMember = "ItemText";
            this.cmbProductGroup.DropDownWidth = 70;
            this.cmbProductGroup.FormattingEnabled = true;
            this.cmbProductGroup.GroupMember = "";
            this.cmbProductGroup.Location = new System.Drawing.Point(87, 45);
            this.cmbProductGroup.MaskColor = System.Drawing.Color.Yellow;
            this.cmbProductGroup.MaxDropDownItems = 20;
            this.cmbProductGroup.Name = "cmbProductGroup";
            this.cmbProductGroup.Required = false;
            this.cmbProductGroup.Size = new System.Drawing.Size(70, 21);
            this.cmbProductGroup.TabIndex = 1;
            this.cmbProductGroup.ValueMember = "ItemValue";
            // 
            // productQuickSelector
            // 
            this.productQuickSelector.AutoShowSelector = true;
            this.productQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.productQuickSelector.Criteria = "";
            this.productQuickSelector.DisplayMask = null;
            this.productQuickSelector.ErrorIconOnLeft = false;
            this.productQuickSelector.KeyPressDisabled = false;
            this.productQuickSelector.Location = new System.Drawing.Point(87, 22);
            this.productQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.productQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.productQuickSelector.MaskedDecimalDigits = 0;
            this.productQuickSelector.Name = "productQuickSelector";
            this.productQuickSelector.ObjectType = Editors.Products;
            this.productQuickSelector.ParentObject = null;
            this.productQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.productQuickSelector.Required = false;
            this.productQuickSelector.SelectedObject = null;
            this.productQuickSelector.SelectedObjects = null;
            this.productQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.MultipleObjects;
            this.productQuickSelector.ShowOnlyRefNo = false;
            this.productQuickSelector.Size = new System.Drawing.Size(144, 20);
            this.productQuickSelector.TabIndex = 0;
            this.productQuickSelector.TextColumn = null;
            // 
            // lblProductGroup
            // 
            this.lblProductGroup.AutoSize = true;
            this.lblProductGroup.ForeColor = System.Drawing.Color.Black;
            this.lblProductGroup.Location = new System.Drawing.Point(6, 48);
            this.lblProductGroup.Name = "lblProductGroup";
            this.lblProductGroup.Size = new System.Drawing.Size(71, 13);
            this.lblProductGroup.TabIndex = 5;
            this.lblProductGroup.Text = "Group / Type";
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.ForeColor = System.Drawing.Color.Black;
            this.lblProduct.Location = new System.Drawing.Point(6, 25);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(44, 13);
            this.lblProduct.TabIndex = 0;
            this.lblProduct.Text = "Product";
            // 
            // grpWeighingDetails
            // 
            this.grpWeighingDetails.Controls.Add(this.cmbDirection);
            this.grpWeighingDetails.Controls.Add(this.storageQuickSelector);
            this.grpWeighingDetails.Controls.Add(this.lblDirection);
            this.grpWeighingDetails.Controls.Add(this.lblStorage);
            this.grpWeighingDetails.Location = new System.Drawing.Point(3, 255);
            this.grpWeighingDetails.Name = "grpWeighingDetails";
            this.grpWeighingDetails.Size = new System.Drawing.Size(244, 78);
            this.grpWeighingDetails.TabIndex = 9;
            this.grpWeighingDetails.TabStop = false;
            this.grpWeighingDetails.Text = "Weighing Details";
            // 
            // cmbDirection
            // 
            this.cmbDirection.AutoComplete = true;
            this.cmbDirection.BackColor = System.Drawing.SystemColors.Window;
            this.cmbDirection.DisplayMember = "ItemText";
            this.cmbDirection.FormattingEnabled = true;
            this.cmbDirection.GroupMember = "";
            this.cmbDirection.Location = new System.Drawing.Point(87, 45);
            this.cmbDirection.MaskColor = System.Drawing.Color.Yellow;
            this.cmbDirection.MaxDropDownItems = 20;
            this.cmbDirection.Name = "cmbDirection";
            this.cmbDirection.Required = false;
            this.cmbDirection.Size = new System.Drawing.Size(144, 21);
            this.cmbDirection.TabIndex = 1;
            this.cmbDirection.ValueMember = "ItemValue";
            // 
            // storageQuickSelector
            // 
            this.storageQuickSelector.AutoShowSelector = true;
            this.storageQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.storageQuickSelector.Criteria = "";
            this.storageQuickSelector.DisplayMask = null;
            this.storageQuickSelector.ErrorIconOnLeft = false;
            this.storageQuickSelector.KeyPressDisabled = false;
            this.storageQuickSelector.Location = new System.Drawing.Point(87, 22);
            this.storageQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.storageQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.storageQuickSelector.MaskedDecimalDigits = 0;
            this.storageQuickSelector.Name = "storageQuickSelector";
            this.storageQuickSelector.ObjectType = Editors.StoragesView;
            this.storageQuickSelector.ParentObject = null;
            this.storageQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.storageQuickSelector.Required = false;
            this.storageQuickSelector.SelectedObject = null;
            this.storageQuickSelector.SelectedObjects = null;
            this.storageQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.MultipleObjects;
            this.storageQuickSelector.ShowOnlyRefNo = false;
            this.storageQuickSelector.Size = new System.Drawing.Size(144, 20);
            this.storageQuickSelector.TabIndex = 0;
            this.storageQuickSelector.TextColumn = null;
            // 
            // lblDirection
            // 
            this.lblDirection.AutoSize = true;
            this.lblDirection.ForeColor = System.Drawing.Color.Black;
            this.lblDirection.Location = new System.Drawing.Point(6, 48);
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Size = new System.Drawing.Size(49, 13);
            this.lblDirection.TabIndex = 5;
            this.lblDirection.Text = "Direction";
            // 
            // lblStorage
            // 
            this.lblStorage.AutoSize = true;
            this.lblStorage.ForeColor = System.Drawing.Color.Black;
            this.lblStorage.Location = new System.Drawing.Point(6, 25);
            this.lblStorage.Name = "lblStorage";
            this.lblStorage.Size = new System.Drawing.Size(44, 13);
            this.lblStorage.TabIndex = 0;
            this.lblStorage.Text = "Storage";
            // 
            // grpAdvanced
            // 
            this.grpAdvanced.Controls.Add(this.routeQuickSelector);
            this.grpAdvanced.Controls.Add(this.lblRoute);
            this.grpAdvanced.Controls.Add(this.cardQuickSelector);
            this.grpAdvanced.Controls.Add(this.lblCard);
            this.grpAdvanced.Location = new System.Drawing.Point(253, 255);
            this.grpAdvanced.Name = "grpAdvanced";
            this.grpAdvanced.Size = new System.Drawing.Size(244, 78);
            this.grpAdvanced.TabIndex = 10;
            this.grpAdvanced.TabStop = false;
            this.grpAdvanced.Text = "Advanced";
            // 
            // routeQuickSelector
            // 
            this.routeQuickSelector.AutoShowSelector = true;
            this.routeQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.routeQuickSelector.Criteria = "";
            this.routeQuickSelector.DisplayMask = null;
            this.routeQuickSelector.ErrorIconOnLeft = false;
            this.routeQuickSelector.KeyPressDisabled = false;
            this.routeQuickSelector.Location = new System.Drawing.Point(87, 46);
            this.routeQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.routeQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.routeQuickSelector.MaskedDecimalDigits = 0;
            this.routeQuickSelector.Name = "routeQuickSelector";
            this.routeQuickSelector.ObjectType = Editors.TransportRoutes;
            this.routeQuickSelector.ParentObject = null;
            this.routeQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.routeQuickSelector.Required = false;
            this.routeQuickSelector.SelectedObject = null;
            this.routeQuickSelector.SelectedObjects = null;
            this.routeQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.MultipleObjects;
            this.routeQuickSelector.ShowOnlyRefNo = false;
            this.routeQuickSelector.Size = new System.Drawing.Size(144, 20);
            this.routeQuickSelector.TabIndex = 2;
            this.routeQuickSelector.TextColumn = null;
            // 
            // lblRoute
            // 
            this.lblRoute.AutoSize = true;
            this.lblRoute.ForeColor = System.Drawing.Color.Black;
            this.lblRoute.Location = new System.Drawing.Point(6, 53);
            this.lblRoute.Name = "lblRoute";
            this.lblRoute.Size = new System.Drawing.Size(36, 13);
            this.lblRoute.TabIndex = 1;
            this.lblRoute.Text = "Route";
            // 
            // cardQuickSelector
            // 
            this.cardQuickSelector.AutoShowSelector = true;
            this.cardQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.cardQuickSelector.Criteria = "";
            this.cardQuickSelector.DisplayMask = null;
            this.cardQuickSelector.ErrorIconOnLeft = false;
            this.cardQuickSelector.KeyPressDisabled = false;
            this.cardQuickSelector.Location = new System.Drawing.Point(87, 22);
            this.cardQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.cardQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.cardQuickSelector.MaskedDecimalDigits = 0;
            this.cardQuickSelector.Name = "cardQuickSelector";
            this.cardQuickSelector.ObjectType = Editors.CardsView;
            this.cardQuickSelector.ParentObject = null;
            this.cardQuickSelector.QuickFilterColumns = "RefNo:int";
            this.cardQuickSelector.Required = false;
            this.cardQuickSelector.SelectedObject = null;
            this.cardQuickSelector.SelectedObjects = null;
            this.cardQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.MultipleObjects;
            this.cardQuickSelector.ShowOnlyRefNo = false;
            this.cardQuickSelector.Size = new System.Drawing.Size(144, 20);
            this.cardQuickSelector.TabIndex = 0;
            this.cardQuickSelector.TextColumn = null;
            // 
            // lblCard
            // 
            this.lblCard.AutoSize = true;
            this.lblCard.ForeColor = System.Drawing.Color.Black;
            this.lblCard.Location = new System.Drawing.Point(6, 25);
            this.lblCard.Name = "lblCard";
            this.lblCard.Size = new System.Drawing.Size(29, 13);
            this.lblCard.TabIndex = 0;
            this.lblCard.Text = "Card";
            // 
            // grpSecurity
            // 
            this.grpSecurity.Controls.Add(this.user2QuickSelector);
            this.grpSecurity.Controls.Add(this.lblUser2nd);
            this.grpSecurity.Controls.Add(this.user1QuickSelector);
            this.grpSecurity.Controls.Add(this.lblUser1st);
            this.grpSecurity.Location = new System.Drawing.Point(503, 255);
            this.grpSecurity.Name = "grpSecurity";
            this.grpSecurity.Size = new System.Drawing.Size(244, 78);
            this.grpSecurity.TabIndex = 11;
            this.grpSecurity.TabStop = false;
            this.grpSecurity.Text = "Security";
            // 
            // user2QuickSelector
            // 
            this.user2QuickSelector.AutoShowSelector = true;
            this.user2QuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.user2QuickSelector.Criteria = "";
            this.user2QuickSelector.DisplayMask = null;
            this.user2QuickSelector.ErrorIconOnLeft = false;
            this.user2QuickSelector.KeyPressDisabled = false;
            this.user2QuickSelector.Location = new System.Drawing.Point(87, 45);
            this.user2QuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.user2QuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.user2QuickSelector.MaskedDecimalDigits = 0;
            this.user2QuickSelector.Name = "user2QuickSelector";
            this.user2QuickSelector.ObjectType = Editors.Users;
            this.user2QuickSelector.ParentObject = null;
            this.user2QuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.user2QuickSelector.Required = false;
            this.user2QuickSelector.SelectedObject = null;
            this.user2QuickSelector.SelectedObjects = null;
            this.user2QuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.user2QuickSelector.ShowOnlyRefNo = false;
            this.user2QuickSelector.Size = new System.Drawing.Size(144, 20);
            this.user2QuickSelector.TabIndex = 2;
            this.user2QuickSelector.TextColumn = null;
            // 
            // lblUser2nd
            // 
            this.lblUser2nd.AutoSize = true;
            this.lblUser2nd.ForeColor = System.Drawing.Color.Black;
            this.lblUser2nd.Location = new System.Drawing.Point(6, 48);
            this.lblUser2nd.Name = "lblUser2nd";
            this.lblUser2nd.Size = new System.Drawing.Size(45, 13);
            this.lblUser2nd.TabIndex = 1;
            this.lblUser2nd.Text = "2nd Wh";
            // 
            // user1QuickSelector
            // 
            this.user1QuickSelector.AutoShowSelector = true;
            this.user1QuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.user1QuickSelector.Criteria = "";
            this.user1QuickSelector.DisplayMask = null;
            this.user1QuickSelector.ErrorIconOnLeft = false;
            this.user1QuickSelector.KeyPressDisabled = false;
            this.user1QuickSelector.Location = new System.Drawing.Point(87, 22);
            this.user1QuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.user1QuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.user1QuickSelector.MaskedDecimalDigits = 0;
            this.user1QuickSelector.Name = "user1QuickSelector";
            this.user1QuickSelector.ObjectType = Editors.Users;
            this.user1QuickSelector.ParentObject = null;
            this.user1QuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.user1QuickSelector.Required = false;
            this.user1QuickSelector.SelectedObject = null;
            this.user1QuickSelector.SelectedObjects = null;
            this.user1QuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.user1QuickSelector.ShowOnlyRefNo = false;
            this.user1QuickSelector.Size = new System.Drawing.Size(144, 20);
            this.user1QuickSelector.TabIndex = 0;
            this.user1QuickSelector.TextColumn = null;
            // 
            // lblUser1st
            // 
            this.lblUser1st.AutoSize = true;
            this.lblUser1st.ForeColor = System.Drawing.Color.Black;
            this.lblUser1st.Location = new System.Drawing.Point(6, 25);
            this.lblUser1st.Name = "lblUser1st";
            this.lblUser1st.Size = new System.Drawing.Size(41, 13);
            this.lblUser1st.TabIndex = 0;
            this.lblUser1st.Text = "1st Wh";
            // 
            // grpWeighing
            // 
            this.grpWeighing.Controls.Add(this.txtNotes);
            this.grpWeighing.Controls.Add(this.lblManual);
            this.grpWeighing.Controls.Add(this.chkManual);
            this.grpWeighing.Controls.Add(this.lblTareUsed);
            this.grpWeighing.Controls.Add(this.chkTareUsed);
            this.grpWeighing.Controls.Add(this.weighingQuickSelector);
            this.grpWeighing.Controls.Add(this.lblWeighingNo);
            this.grpWeighing.Location = new System.Drawing.Point(3, 339);
            this.grpWeighing.Name = "grpWeighing";
            this.grpWeighing.Size = new System.Drawing.Size(244, 78);
            this.grpWeighing.TabIndex = 12;
            this.grpWeighing.TabStop = false;
            this.grpWeighing.Text = "Weighing";
            // 
            // txtNotes
            // 
            this.txtNotes.BackColor = System.Drawing.SystemColors.Window;
            this.txtNotes.DisplayMask = null;
            this.txtNotes.ErrorIconOnLeft = false;
            this.txtNotes.Location = new System.Drawing.Point(87, 21);
            this.txtNotes.MaskColor = System.Drawing.Color.Yellow;
            this.txtNotes.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtNotes.MaskedDecimalDigits = 0;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Required = false;
            this.txtNotes.Size = new System.Drawing.Size(144, 20);
            this.txtNotes.TabIndex = 18;
            this.txtNotes.TabStop = false;
            this.txtNotes.Visible = false;
            // 
            // lblManual
            // 
            this.lblManual.AutoSize = true;
            this.lblManual.ForeColor = System.Drawing.Color.Black;
            this.lblManual.Location = new System.Drawing.Point(168, 50);
            this.lblManual.Name = "lblManual";
            this.lblManual.Size = new System.Drawing.Size(42, 13);
            this.lblManual.TabIndex = 17;
            this.lblManual.Text = "Manual";
            // 
            // chkManual
            // 
            this.chkManual.AutoSize = true;
            this.chkManual.Location = new System.Drawing.Point(216, 49);
            this.chkManual.Name = "chkManual";
            this.chkManual.Size = new System.Drawing.Size(15, 14);
            this.chkManual.TabIndex = 2;
            this.chkManual.UseVisualStyleBackColor = true;
            // 
            // lblTareUsed
            // 
            this.lblTareUsed.AutoSize = true;
            this.lblTareUsed.ForeColor = System.Drawing.Color.Black;
            this.lblTareUsed.Location = new System.Drawing.Point(6, 49);
            this.lblTareUsed.Name = "lblTareUsed";
            this.lblTareUsed.Size = new System.Drawing.Size(57, 13);
            this.lblTareUsed.TabIndex = 5;
            this.lblTareUsed.Text = "Tare Used";
            // 
            // chkTareUsed
            // 
            this.chkTareUsed.AutoSize = true;
            this.chkTareUsed.Location = new System.Drawing.Point(87, 50);
            this.chkTareUsed.Name = "chkTareUsed";
            this.chkTareUsed.Size = new System.Drawing.Size(15, 14);
            this.chkTareUsed.TabIndex = 1;
            this.chkTareUsed.UseVisualStyleBackColor = true;
            // 
            // weighingQuickSelector
            // 
            this.weighingQuickSelector.AutoShowSelector = true;
            this.weighingQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.weighingQuickSelector.Criteria = "";
            this.weighingQuickSelector.DisplayMask = null;
            this.weighingQuickSelector.ErrorIconOnLeft = false;
            this.weighingQuickSelector.KeyPressDisabled = false;
            this.weighingQuickSelector.Location = new System.Drawing.Point(87, 22);
            this.weighingQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.weighingQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.weighingQuickSelector.MaskedDecimalDigits = 0;
            this.weighingQuickSelector.Name = "weighingQuickSelector";
            this.weighingQuickSelector.ObjectType = Editors.OrdersView;
            this.weighingQuickSelector.ParentObject = null;
            this.weighingQuickSelector.QuickFilterColumns = "";
            this.weighingQuickSelector.Required = false;
            this.weighingQuickSelector.SelectedObject = null;
            this.weighingQuickSelector.SelectedObjects = null;
            this.weighingQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.MultipleObjects;
            this.weighingQuickSelector.ShowOnlyRefNo = false;
            this.weighingQuickSelector.Size = new System.Drawing.Size(144, 20);
            this.weighingQuickSelector.TabIndex = 0;
            this.weighingQuickSelector.TextColumn = null;
            // 
            // lblWeighingNo
            // 
            this.lblWeighingNo.AutoSize = true;
            this.lblWeighingNo.ForeColor = System.Drawing.Color.Black;
            this.lblWeighingNo.Location = new System.Drawing.Point(6, 25);
            this.lblWeighingNo.Name = "lblWeighingNo";
            this.lblWeighingNo.Size = new System.Drawing.Size(72, 13);
            this.lblWeighingNo.TabIndex = 0;
            this.lblWeighingNo.Text = "Weighing No.";
            // 
            // grpPayment
            // 
            this.grpPayment.Controls.Add(this.lblExported);
            this.grpPayment.Controls.Add(this.chkExported);
            this.grpPayment.Controls.Add(this.lblNotExported);
            this.grpPayment.Controls.Add(this.chkNotExported);
            this.grpPayment.Controls.Add(this.lblCash);
            this.grpPayment.Controls.Add(this.chkShowCash);
            this.grpPayment.Controls.Add(this.lblCredit);
            this.grpPayment.Controls.Add(this.chkShowCredit);
            this.grpPayment.Location = new System.Drawing.Point(253, 339);
            this.grpPayment.Name = "grpPayment";
            this.grpPayment.Size = new System.Drawing.Size(244, 78);
            this.grpPayment.TabIndex = 13;
            this.grpPayment.TabStop = false;
            this.grpPayment.Text = "Payment";
            // 
            // lblExported
            // 
            this.lblExported.AutoSize = true;
            this.lblExported.ForeColor = System.Drawing.Color.Black;
            this.lblExported.Location = new System.Drawing.Point(135, 25);
            this.lblExported.Name = "lblExported";
            this.lblExported.Size = new System.Drawing.Size(49, 13);
            this.lblExported.TabIndex = 21;
            this.lblExported.Text = "Exported";
            // 
            // chkExported
            // 
            this.chkExported.AutoSize = true;
            this.chkExported.Checked = true;
            this.chkExported.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkExported.Location = new System.Drawing.Point(216, 25);
            this.chkExported.Name = "chkExported";
            this.chkExported.Size = new System.Drawing.Size(15, 14);
            this.chkExported.TabIndex = 19;
            this.chkExported.UseVisualStyleBackColor = true;
            // 
            // lblNotExported
            // 
            this.lblNotExported.AutoSize = true;
            this.lblNotExported.ForeColor = System.Drawing.Color.Black;
            this.lblNotExported.Location = new System.Drawing.Point(135, 49);
            this.lblNotExported.Name = "lblNotExported";
            this.lblNotExported.Size = new System.Drawing.Size(69, 13);
            this.lblNotExported.TabIndex = 20;
            this.lblNotExported.Text = "Not Exported";
            // 
            // chkNotExported
            // 
            this.chkNotExported.AutoSize = true;
            this.chkNotExported.Checked = true;
            this.chkNotExported.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNotExported.Location = new System.Drawing.Point(216, 50);
            this.chkNotExported.Name = "chkNotExported";
            this.chkNotExported.Size = new System.Drawing.Size(15, 14);
            this.chkNotExported.TabIndex = 18;
            this.chkNotExported.UseVisualStyleBackColor = true;
            // 
            // lblCash
            // 
            this.lblCash.AutoSize = true;
            this.lblCash.ForeColor = System.Drawing.Color.Black;
            this.lblCash.Location = new System.Drawing.Point(6, 25);
            this.lblCash.Name = "lblCash";
            this.lblCash.Size = new System.Drawing.Size(31, 13);
            this.lblCash.TabIndex = 17;
            this.lblCash.Text = "Cash";
            // 
            // chkShowCash
            // 
            this.chkShowCash.AutoSize = true;
            this.chkShowCash.Checked = true;
            this.chkShowCash.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowCash.Location = new System.Drawing.Point(87, 25);
            this.chkShowCash.Name = "chkShowCash";
            this.chkShowCash.Size = new System.Drawing.Size(15, 14);
            this.chkShowCash.TabIndex = 2;
            this.chkShowCash.UseVisualStyleBackColor = true;
            // 
            // lblCredit
            // 
            this.lblCredit.AutoSize = true;
            this.lblCredit.ForeColor = System.Drawing.Color.Black;
            this.lblCredit.Location = new System.Drawing.Point(6, 49);
            this.lblCredit.Name = "lblCredit";
            this.lblCredit.Size = new System.Drawing.Size(34, 13);
            this.lblCredit.TabIndex = 5;
            this.lblCredit.Text = "Credit";
            // 
            // chkShowCredit
            // 
            this.chkShowCredit.AutoSize = true;
            this.chkShowCredit.Checked = true;
            this.chkShowCredit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowCredit.Location = new System.Drawing.Point(87, 50);
            this.chkShowCredit.Name = "chkShowCredit";
            this.chkShowCredit.Size = new System.Drawing.Size(15, 14);
            this.chkShowCredit.TabIndex = 1;
            this.chkShowCredit.UseVisualStyleBackColor = true;
            // 
            // grpExternalOrders
            // 
            this.grpExternalOrders.Controls.Add(this.lblWithExternalOrders);
            this.grpExternalOrders.Controls.Add(this.chkWithExternalOrders);
            this.grpExternalOrders.Controls.Add(this.lblWithoutExternalOrders);
            this.grpExternalOrders.Controls.Add(this.chkWithoutExternalOrders);
            this.grpExternalOrders.Location = new System.Drawing.Point(503, 339);
            this.grpExternalOrders.Name = "grpExternalOrders";
            this.grpExternalOrders.Size = new System.Drawing.Size(244, 78);
            this.grpExternalOrders.TabIndex = 14;
            this.grpExternalOrders.TabStop = false;
            this.grpExternalOrders.Text = "External orders";
            // 
            // lblWithExternalOrders
            // 
            this.lblWithExternalOrders.AutoSize = true;
            this.lblWithExternalOrders.ForeColor = System.Drawing.Color.Black;
            this.lblWithExternalOrders.Location = new System.Drawing.Point(6, 25);
            this.lblWithExternalOrders.Name = "lblWithExternalOrders";
            this.lblWithExternalOrders.Size = new System.Drawing.Size(104, 13);
            this.lblWithExternalOrders.TabIndex = 17;
            this.lblWithExternalOrders.Text = "With External Orders";
            // 
            // chkWithExternalOrders
            // 
            this.chkWithExternalOrders.AutoSize = true;
            this.chkWithExternalOrders.Checked = true;
            this.chkWithExternalOrders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWithExternalOrders.Location = new System.Drawing.Point(216, 24);
            this.chkWithExternalOrders.Name = "chkWithExternalOrders";
            this.chkWithExternalOrders.Size = new System.Drawing.Size(15, 14);
            this.chkWithExternalOrders.TabIndex = 2;
            this.chkWithExternalOrders.UseVisualStyleBackColor = true;
            // 
            // lblWithoutExternalOrders
            // 
            this.lblWithoutExternalOrders.AutoSize = true;
            this.lblWithoutExternalOrders.ForeColor = System.Drawing.Color.Black;
            this.lblWithoutExternalOrders.Location = new System.Drawing.Point(6, 50);
            this.lblWithoutExternalOrders.Name = "lblWithoutExternalOrders";
            this.lblWithoutExternalOrders.Size = new System.Drawing.Size(119, 13);
            this.lblWithoutExternalOrders.TabIndex = 5;
            this.lblWithoutExternalOrders.Text = "Without External Orders";
            // 
            // chkWithoutExternalOrders
            // 
            this.chkWithoutExternalOrders.AutoSize = true;
            this.chkWithoutExternalOrders.Checked = true;
            this.chkWithoutExternalOrders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWithoutExternalOrders.Location = new System.Drawing.Point(216, 48);
            this.chkWithoutExternalOrders.Name = "chkWithoutExternalOrders";
            this.chkWithoutExternalOrders.Size = new System.Drawing.Size(15, 14);
            this.chkWithoutExternalOrders.TabIndex = 1;
            this.chkWithoutExternalOrders.UseVisualStyleBackColor = true;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(194, 6);
            // 
            // tsbReportDesigner
            // 
            this.tsbReportDesigner.Image = ((System.Drawing.Image)(resources.GetObject("tsbReportDesigner.Image")));
            this.tsbReportDesigner.Name = "tsbReportDesigner";
            this.tsbReportDesigner.Size = new System.Drawing.Size(197, 22);
            this.tsbReportDesigner.Text = "Report Designer";
            this.tsbReportDesigner.Click += new System.EventHandler(this.tsbAdvanced_ButtonClick);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(194, 6);
            // 
            // tsbRestoreDefaultReports
            // 
            this.tsbRestoreDefaultReports.Image = ((System.Drawing.Image)(resources.GetObject("tsbRestoreDefaultReports.Image")));
            this.tsbRestoreDefaultReports.Name = "tsbRestoreDefaultReports";
            this.tsbRestoreDefaultReports.Size = new System.Drawing.Size(197, 22);
            this.tsbRestoreDefaultReports.Text = "Restore Default Reports";
            this.tsbRestoreDefaultReports.Click += new System.EventHandler(this.tsbAdvanced_ButtonClick);
            // 
            // cmbReports
            // 
            this.cmbReports.AutoComplete = true;
            this.cmbReports.BackColor = System.Drawing.SystemColors.Window;
            this.cmbReports.DisplayMember = "ItemText";
            this.cmbReports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReports.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbReports.FormattingEnabled = true;
            this.cmbReports.GroupMember = "";
            this.cmbReports.Location = new System.Drawing.Point(92, 2);
            this.cmbReports.MaskColor = System.Drawing.Color.Yellow;
            this.cmbReports.MaxDropDownItems = 20;
            this.cmbReports.Name = "cmbReports";
            this.cmbReports.Required = false;
            this.cmbReports.Size = new System.Drawing.Size(367, 21);
            this.cmbReports.TabIndex = 18;
            this.cmbReports.ValueMember = "ItemValue";
            this.cmbReports.SelectedValueChanged += new System.EventHandler(this.cmbReports_SelectedValueChanged);
            // 
            // tsbAdvanced
            // 
            this.tsbAdvanced.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNewReport,
            this.toolStripSeparator5,
            this.tsbReportDesigner,
            this.toolStripSeparator6,
            this.tsbRestoreDefaultReports});
            this.tsbAdvanced.Image = ((System.Drawing.Image)(resources.GetObject("tsbAdvanced.Image")));
            this.tsbAdvanced.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdvanced.Name = "tsbAdvanced";
            this.tsbAdvanced.Size = new System.Drawing.Size(92, 22);
            this.tsbAdvanced.Text = "Advanced";
            this.tsbAdvanced.ButtonClick += new System.EventHandler(this.tsbAdvanced_ButtonClick);
            // 
            // tsbNewReport
            // 
            this.tsbNewReport.Image = ((System.Drawing.Image)(resources.GetObject("tsbNewReport.Image")));
            this.tsbNewReport.Name = "tsbNewReport";
            this.tsbNewReport.Size = new System.Drawing.Size(197, 22);
            this.tsbNewReport.Text = "New Report";
            this.tsbNewReport.Click += new System.EventHandler(this.tsbAdvanced_ButtonClick);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.AutoSize = false;
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(10, 25);
            // 
            // mnuSearchForNotes
            // 
            this.mnuSearchForNotes.CheckOnClick = true;
            this.mnuSearchForNotes.Name = "mnuSearchForNotes";
            this.mnuSearchForNotes.Size = new System.Drawing.Size(233, 22);
            this.mnuSearchForNotes.Text = "Search in notes";
            this.mnuSearchForNotes.Click += new System.EventHandler(this.ShowHide_Filters);
            // 
            // mnuMultipleDepartmentSelection
            // 
            this.mnuMultipleDepartmentSelection.CheckOnClick = true;
            this.mnuMultipleDepartmentSelection.Name = "mnuMultipleDepartmentSelection";
            this.mnuMultipleDepartmentSelection.Size = new System.Drawing.Size(233, 22);
            this.mnuMultipleDepartmentSelection.Text = "Multiple department selection";
            this.mnuMultipleDepartmentSelection.Click += new System.EventHandler(this.ShowHide_Filters);
            // 
            // ReportsViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(961, 784);
            this.Controls.Add(this.cmbReports);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReportsViewer";
            this.ShowHint = TelreTia.Common.UIControls.DockState.Document;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TabText = "Reports";
            this.Text = "Reports";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReportsViewer_FormClosing);
            this.Load += new System.EventHandler(this.ReportsViewer_Load);
            this.Resize += new System.EventHandler(this.ReportsViewer_Resize);
            this.Deactivate += new System.EventHandler(this.ReportsViewer_Deactivate);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.grpDateTime.ResumeLayout(false);
            this.grpDateTime.PerformLayout();
            this.grpCompanyDepartment.ResumeLayout(false);
            this.grpCompanyDepartment.PerformLayout();
            this.grpVehicle.ResumeLayout(false);
            this.grpVehicle.PerformLayout();
            this.grpCustomer.ResumeLayout(false);
            this.grpCustomer.PerformLayout();
            this.grpSupplier.ResumeLayout(false);
            this.grpSupplier.PerformLayout();
            this.grpHaulier.ResumeLayout(false);
            this.grpHaulier.PerformLayout();
            this.grpProject.ResumeLayout(false);
            this.grpProject.PerformLayout();
            this.grpStockPoints.ResumeLayout(false);
            this.grpStockPoints.PerformLayout();
            this.grpProduct.ResumeLayout(false);
            this.grpProduct.PerformLayout();
            this.grpWeighingDetails.ResumeLayout(false);
            this.grpWeighingDetails.PerformLayout();
            this.grpAdvanced.ResumeLayout(false);
            this.grpAdvanced.PerformLayout();
            this.grpSecurity.ResumeLayout(false);
            this.grpSecurity.PerformLayout();
            this.grpWeighing.ResumeLayout(false);
            this.grpWeighing.PerformLayout();
            this.grpPayment.ResumeLayout(false);
            this.grpPayment.PerformLayout();
            this.grpExternalOrders.ResumeLayout(false);
            this.grpExternalOrders.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
