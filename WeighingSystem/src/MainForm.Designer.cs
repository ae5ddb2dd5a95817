namespace Weighing_System
{
    partial class MainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.dockManager = new TelreTia.Common.UIControls.DockManager();
            this.ordersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showOrdersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.saveOrderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAndPrintOrderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveOrderNoPrintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAllOrdersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.finishOrderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unfinishOrderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.printOrderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printOrderAndSendEmailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printInvoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printShippingNotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printCheckToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendReceiptByEmailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendReceiptBySMSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendMediaByEmailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMediaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.externalOrdersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorOrdersList = new System.Windows.Forms.ToolStripSeparator();
            this.closeAllOrdersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clientsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vehiclesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.productsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cardsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ordersToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmOrderWindows = new System.Windows.Forms.ToolStripMenuItem();
            this.InvoicetoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InventoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VehiclesPurchasedStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.scalesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moistureReadersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.logToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showWelcomeScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.units1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clientGroupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clientGroups1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vehicleGroupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vehicleGroups1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.productGroupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.productGroups1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.productTypesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.productTypes1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.priceListsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.priceLists1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.creditLimitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.creditLimits1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.postRegionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.postRegions1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transportZonesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transportZones1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transportRoutesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transportRoutesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.storagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.storagesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.projectTypesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectTypesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.generalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.companiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.currentCompanyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.currentDepartmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modulesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customFieldsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ticketRequirementsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCashDrawers = new System.Windows.Forms.ToolStripMenuItem();
            this.advancedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.profilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importFromSMSTurboToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.securityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adminToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tssAdmin = new System.Windows.Forms.ToolStripSeparator();
            this.tssSqlQuery = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
            this.tssSyncronize = new System.Windows.Forms.ToolStripSeparator();
            this.sqlQueryAnalyserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replicationToolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.syncronizeWithCetralDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.switchUsersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpContentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reciptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reciptDesignerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renewSubscriptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeToNTEPVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.endUserLicenseAgreementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.softwareSupportAgreementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.launchTeamViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAddOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbAddOrder = new System.Windows.Forms.ToolStripSplitButton();
            this.tsbOpenOrder = new System.Windows.Forms.ToolStripButton();
            this.tsbSaveOrder = new System.Windows.Forms.ToolStripButton();
            this.tsbSaveAllOrders = new System.Windows.Forms.ToolStripButton();
            this.tsbCloseOrder = new System.Windows.Forms.ToolStripButton();
            this.tsbCloseAll = new System.Windows.Forms.ToolStripButton();
            this.sendReceiptByEmailToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.sendReceiptBySMSToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.sendMediaByEmailToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbPrintOrder = new System.Windows.Forms.ToolStripSplitButton();
            this.tsbPrintOrderAndSendEmail = new System.Windows.Forms.ToolStripButton();
            this.tsbOrders = new System.Windows.Forms.ToolStripButton();
            this.tsbShowClients = new System.Windows.Forms.ToolStripButton();
            this.tsbShowVehicles = new System.Windows.Forms.ToolStripButton();
            this.tsbShowProducts = new System.Windows.Forms.ToolStripButton();
            this.tsbShowCards = new System.Windows.Forms.ToolStripButton();
            this.tsbShowProjects = new System.Windows.Forms.ToolStripButton();
            this.tsbReports = new System.Windows.Forms.ToolStripButton();
            this.tsbPayment = new System.Windows.Forms.ToolStripButton();
            this.tsbDailyTotals = new System.Windows.Forms.ToolStripButton();
            this.tsbFileSync = new System.Windows.Forms.ToolStripButton();
            this.tsbScan = new System.Windows.Forms.ToolStripButton();
            this.tsddSettings = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbHelpContents = new System.Windows.Forms.ToolStripButton();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tslCompany = new System.Windows.Forms.ToolStripLabel();
            this.cmbCompany = new System.Windows.Forms.ToolStripComboBox();
            this.tslDepartment = new System.Windows.Forms.ToolStripLabel();
            this.cmbDepartment = new System.Windows.Forms.ToolStripComboBox();
            this.tslCurrentUser = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.syncProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.tslCamera = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslNTEP = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblCashMachine = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.windowsToolStripMenuItem,
                this.viewToolStripMenuItem,
                this.generalToolStripMenuItem,
                this.advancedToolStripMenuItem,
                this.testToolStripMenuItem,
                this.helpToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // tsMain
            // 
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tsbAddOrder,
                this.tsbOpenOrder,
                this.tsbSaveOrder,
                this.tsbSaveAllOrders,
                this.tsbCloseOrder,
                this.tsbCloseAll,
                this.tsbPrintOrder,
                this.tsbPrintOrderAndSendEmail,
                this.toolStripSeparator6,
                this.tsbOrders,
                this.tsbShowClients,
                this.tsbShowVehicles,
                this.tsbShowProducts,
                this.tsbShowCards,
                this.tsbShowProjects,
                this.tsbReports,
                this.tsbPayment,
                this.tsbDailyTotals,
                this.tsbFileSync,
                this.tsbScan,
                this.tsddSettings,
                this.tsbHelpContents,
                this.tsbExit,
                this.toolStripSeparator7,
                this.tslCompany,
                this.cmbCompany,
                this.tslDepartment,
                this.cmbDepartment});
            this.tsMain.Name = "tsMain";
            this.tsMain.MouseEnter += new System.EventHandler(this.toolStrip1_MouseEnter);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tslCurrentUser,
                this.tslMessage,
                this.syncProgress,
                this.tslCamera,
                this.tslNTEP,
                this.lblCashMachine});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // ordersToolStripMenuItem
            // 
            this.ordersToolStripMenuItem.Name = "ordersToolStripMenuItem";
            this.ordersToolStripMenuItem.Text = "Add new order";
            this.ordersToolStripMenuItem.Click += new System.EventHandler(this.ordersToolStripMenuItem_Click);
            // 
            // showOrdersToolStripMenuItem
            // 
            this.showOrdersToolStripMenuItem.Name = "showOrdersToolStripMenuItem";
            this.showOrdersToolStripMenuItem.Text = "Show orders";
            this.showOrdersToolStripMenuItem.Click += new System.EventHandler(this.showOrdersToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // saveOrderToolStripMenuItem
            // 
            this.saveOrderToolStripMenuItem.Name = "saveOrderToolStripMenuItem";
            this.saveOrderToolStripMenuItem.Text = "Save order";
            this.saveOrderToolStripMenuItem.Click += new System.EventHandler(this.saveOrderToolStripMenuItem_Click);
            // 
            // saveAndPrintOrderToolStripMenuItem
            // 
            this.saveAndPrintOrderToolStripMenuItem.Name = "saveAndPrintOrderToolStripMenuItem";
            this.saveAndPrintOrderToolStripMenuItem.Text = "Save and print order";
            this.saveAndPrintOrderToolStripMenuItem.Click += new System.EventHandler(this.tsmSaveAndPrint_Click);
            // 
            // saveOrderNoPrintToolStripMenuItem
            // 
            this.saveOrderNoPrintToolStripMenuItem.Name = "saveOrderNoPrintToolStripMenuItem";
            this.saveOrderNoPrintToolStripMenuItem.Text = "Save order without printing";
            this.saveOrderNoPrintToolStripMenuItem.Click += new System.EventHandler(this.saveOrderNoPrintToolStripMenuItem_Click);
            // 
            // saveAllOrdersToolStripMenuItem
            // 
            this.saveAllOrdersToolStripMenuItem.Name = "saveAllOrdersToolStripMenuItem";
            this.saveAllOrdersToolStripMenuItem.Text = "Save all orders";
            this.saveAllOrdersToolStripMenuItem.Click += new System.EventHandler(this.saveAllOrdersToolStripMenuItem_Click);
            // 
            // finishOrderToolStripMenuItem
            // 
            this.finishOrderToolStripMenuItem.Name = "finishOrderToolStripMenuItem";
            this.finishOrderToolStripMenuItem.Text = "Finish order";
            this.finishOrderToolStripMenuItem.Click += new System.EventHandler(this.finishOrderToolStripMenuItem_Click);
            // 
            // unfinishOrderToolStripMenuItem
            // 
            this.unfinishOrderToolStripMenuItem.Name = "unfinishOrderToolStripMenuItem";
            this.unfinishOrderToolStripMenuItem.Text = "Unfinish order";
            this.unfinishOrderToolStripMenuItem.Click += new System.EventHandler(this.unfinishOrderToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // printOrderToolStripMenuItem
            // 
            this.printOrderToolStripMenuItem.Name = "printOrderToolStripMenuItem";
            this.printOrderToolStripMenuItem.Text = "Print order";
            this.printOrderToolStripMenuItem.Click += new System.EventHandler(this.printOrderToolStripMenuItem_Click);
            // 
            // printOrderAndSendEmailToolStripMenuItem
            // 
            this.printOrderAndSendEmailToolStripMenuItem.Name = "printOrderAndSendEmailToolStripMenuItem";
            this.printOrderAndSendEmailToolStripMenuItem.Text = "Print order and send e-mail";
            this.printOrderAndSendEmailToolStripMenuItem.Click += new System.EventHandler(this.printAndOrderSendEmailToolStripMenuItem_Click);
            // 
            // printInvoiceToolStripMenuItem
            // 
            this.printInvoiceToolStripMenuItem.Name = "printInvoiceToolStripMenuItem";
            this.printInvoiceToolStripMenuItem.Text = "Print invoice";
            this.printInvoiceToolStripMenuItem.Click += new System.EventHandler(this.printInvoiceToolStripMenuItem_Click);
            // 
            // printShippingNotesToolStripMenuItem
            // 
            this.printShippingNotesToolStripMenuItem.Name = "printShippingNotesToolStripMenuItem";
            this.printShippingNotesToolStripMenuItem.Text = "Print shipping notes";
            this.printShippingNotesToolStripMenuItem.Click += new System.EventHandler(this.printShippingNotesToolStripMenuItem_Click);
            // 
            // printCheckToolStripMenuItem
            // 
            this.printCheckToolStripMenuItem.Name = "printCheckToolStripMenuItem";
            this.printCheckToolStripMenuItem.Text = "Print check";
            this.printCheckToolStripMenuItem.Click += new System.EventHandler(this.printCheckToolStripMenuItem_Click);
            // 
            // sendReceiptByEmailToolStripMenuItem
            // 
            this.sendReceiptByEmailToolStripMenuItem.Name = "sendReceiptByEmailToolStripMenuItem";
            this.sendReceiptByEmailToolStripMenuItem.Text = "Send receipt by e-mail";
            this.sendReceiptByEmailToolStripMenuItem.Click += new System.EventHandler(this.sendReceiptByEmailToolStripMenuItem_Click);
            // 
            // sendReceiptBySMSToolStripMenuItem
            // 
            this.sendReceiptBySMSToolStripMenuItem.Name = "sendReceiptBySMSToolStripMenuItem";
            this.sendReceiptBySMSToolStripMenuItem.Text = "Send receipt by SMS";
            this.sendReceiptBySMSToolStripMenuItem.Click += new System.EventHandler(this.sendReceiptBySMSToolStripMenuItem_Click);
            // 
            // sendMediaByEmailToolStripMenuItem
            // 
            this.sendMediaByEmailToolStripMenuItem.Name = "sendMediaByEmailToolStripMenuItem";
            this.sendMediaByEmailToolStripMenuItem.Text = "Send media by e-mail";
            this.sendMediaByEmailToolStripMenuItem.Click += new System.EventHandler(this.sendMedialByEmailToolStripMenuItem_Click);
            // 
            // viewMediaToolStripMenuItem
            // 
            this.viewMediaToolStripMenuItem.Name = "viewMediaToolStripMenuItem";
            this.viewMediaToolStripMenuItem.Text = "View media";
            this.viewMediaToolStripMenuItem.Click += new System.EventHandler(this.viewMediaToolStripMenuItem_Click);
            // 
            // externalOrdersToolStripMenuItem
            // 
            this.externalOrdersToolStripMenuItem.Name = "externalOrdersToolStripMenuItem";
            this.externalOrdersToolStripMenuItem.Text = "External orders";
            this.externalOrdersToolStripMenuItem.Click += new System.EventHandler(this.externalOrdersToolStripMenuItem_Click);
            // 
            // toolStripSeparatorOrdersList
            // 
            this.toolStripSeparatorOrdersList.Name = "toolStripSeparatorOrdersList";
            // 
            // closeAllOrdersToolStripMenuItem
            // 
            this.closeAllOrdersToolStripMenuItem.Name = "closeAllOrdersToolStripMenuItem";
            this.closeAllOrdersToolStripMenuItem.Text = "Close all orders";
            this.closeAllOrdersToolStripMenuItem.Click += new System.EventHandler(this.closeAllOrdersToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // windowsToolStripMenuItem
            // 
            this.windowsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.ordersToolStripMenuItem,
                this.showOrdersToolStripMenuItem,
                this.toolStripSeparator5,
                this.saveOrderToolStripMenuItem,
                this.saveAndPrintOrderToolStripMenuItem,
                this.saveOrderNoPrintToolStripMenuItem,
                this.saveAllOrdersToolStripMenuItem,
                this.finishOrderToolStripMenuItem,
                this.unfinishOrderToolStripMenuItem,
                this.toolStripSeparator1,
                this.printOrderToolStripMenuItem,
                this.printOrderAndSendEmailToolStripMenuItem,
                this.printInvoiceToolStripMenuItem,
                this.printShippingNotesToolStripMenuItem,
                this.printCheckToolStripMenuItem,
                this.sendReceiptByEmailToolStripMenuItem,
                this.sendReceiptBySMSToolStripMenuItem,
                this.sendMediaByEmailToolStripMenuItem,
                this.viewMediaToolStripMenuItem,
                this.externalOrdersToolStripMenuItem,
                this.toolStripSeparatorOrdersList,
                this.closeAllOrdersToolStripMenuItem,
                this.toolStripSeparator2,
                this.exitToolStripMenuItem});
            this.windowsToolStripMenuItem.Name = "windowsToolStripMenuItem";
            this.windowsToolStripMenuItem.Text = "Orders";
            // 
            // clientsToolStripMenuItem
            // 
            this.clientsToolStripMenuItem.Name = "clientsToolStripMenuItem";
            this.clientsToolStripMenuItem.Text = "Clients";
            this.clientsToolStripMenuItem.Click += new System.EventHandler(this.clientsToolStripMenuItem_Click);
            // 
            // vehiclesToolStripMenuItem
            // 
            this.vehiclesToolStripMenuItem.Name = "vehiclesToolStripMenuItem";
            this.vehiclesToolStripMenuItem.Text = "Vehicles";
            this.vehiclesToolStripMenuItem.Click += new System.EventHandler(this.vehiclesToolStripMenuItem_Click);
            // 
            // productsToolStripMenuItem
            // 
            this.productsToolStripMenuItem.Name = "productsToolStripMenuItem";
            this.productsToolStripMenuItem.Text = "Products";
            this.productsToolStripMenuItem.Click += new System.EventHandler(this.productsToolStripMenuItem_Click);
            // 
            // cardsToolStripMenuItem
            // 
            this.cardsToolStripMenuItem.Name = "cardsToolStripMenuItem";
            this.cardsToolStripMenuItem.Text = "Cards";
            this.cardsToolStripMenuItem.Click += new System.EventHandler(this.cardsToolStripMenuItem_Click);
            // 
            // projectsToolStripMenuItem
            // 
            this.projectsToolStripMenuItem.Name = "projectsToolStripMenuItem";
            this.projectsToolStripMenuItem.Text = "Projects";
            this.projectsToolStripMenuItem.Click += new System.EventHandler(this.projectsToolStripMenuItem_Click);
            // 
            // ordersToolStripMenuItem1
            // 
            this.ordersToolStripMenuItem1.Name = "ordersToolStripMenuItem1";
            this.ordersToolStripMenuItem1.Text = "Orders";
            this.ordersToolStripMenuItem1.Click += new System.EventHandler(this.ordersToolStripMenuItem1_Click);
            // 
            // tsmOrderWindows
            // 
            this.tsmOrderWindows.Name = "tsmOrderWindows";
            this.tsmOrderWindows.Text = "Order windows";
            this.tsmOrderWindows.Click += new System.EventHandler(this.tsmOrderWindows_Click);
            // 
            // InvoicetoolStripMenuItem
            // 
            this.InvoicetoolStripMenuItem.Name = "InvoicetoolStripMenuItem";
            this.InvoicetoolStripMenuItem.Text = "Invoices";
            this.InvoicetoolStripMenuItem.Click += new System.EventHandler(this.InvoicetoolStripMenuItem_Click);
            // 
            // InventoryToolStripMenuItem
            // 
            this.InventoryToolStripMenuItem.Name = "InventoryToolStripMenuItem";
            this.InventoryToolStripMenuItem.Text = "Inventory";
            this.InventoryToolStripMenuItem.Click += new System.EventHandler(this.InventoryToolStripMenuItem_Click);
            // 
            // VehiclesPurchasedStripMenuItem
            // 
            this.VehiclesPurchasedStripMenuItem.Name = "VehiclesPurchasedStripMenuItem";
            this.VehiclesPurchasedStripMenuItem.Text = "Vehicles purchased";
            this.VehiclesPurchasedStripMenuItem.Click += new System.EventHandler(this.VehiclesPurchasedStripMenuItem_Click);
            // 
            // reportsToolStripMenuItem
            // 
            this.reportsToolStripMenuItem.Name = "reportsToolStripMenuItem";
            this.reportsToolStripMenuItem.Text = "Reports";
            this.reportsToolStripMenuItem.Click += new System.EventHandler(this.reportsToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // scalesToolStripMenuItem
            // 
            this.scalesToolStripMenuItem.Name = "scalesToolStripMenuItem";
            this.scalesToolStripMenuItem.Text = "Scales";
            this.scalesToolStripMenuItem.Click += new System.EventHandler(this.scalesToolStripMenuItem_Click);
            // 
            // moistureReadersToolStripMenuItem
            // 
            this.moistureReadersToolStripMenuItem.Name = "moistureReadersToolStripMenuItem";
            this.moistureReadersToolStripMenuItem.Text = "Moisture readers";
            this.moistureReadersToolStripMenuItem.Click += new System.EventHandler(this.moistureReadersToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "RFID readers";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // logToolStripMenuItem
            // 
            this.logToolStripMenuItem.Name = "logToolStripMenuItem";
            this.logToolStripMenuItem.Text = "Log";
            this.logToolStripMenuItem.Click += new System.EventHandler(this.logToolStripMenuItem_Click);
            // 
            // showWelcomeScreenToolStripMenuItem
            // 
            this.showWelcomeScreenToolStripMenuItem.Name = "showWelcomeScreenToolStripMenuItem";
            this.showWelcomeScreenToolStripMenuItem.Text = "Welcome screen";
            this.showWelcomeScreenToolStripMenuItem.Click += new System.EventHandler(this.showWelcomeScreenToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.clientsToolStripMenuItem,
                this.vehiclesToolStripMenuItem,
                this.productsToolStripMenuItem,
                this.cardsToolStripMenuItem,
                this.projectsToolStripMenuItem,
                this.ordersToolStripMenuItem1,
                this.tsmOrderWindows,
                this.InvoicetoolStripMenuItem,
                this.InventoryToolStripMenuItem,
                this.VehiclesPurchasedStripMenuItem,
                this.reportsToolStripMenuItem,
                this.toolStripSeparator3,
                this.scalesToolStripMenuItem,
                this.moistureReadersToolStripMenuItem,
                this.toolStripMenuItem2,
                this.logToolStripMenuItem,
                this.showWelcomeScreenToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Text = "View";
            // 
            // unitsToolStripMenuItem
            // 
            this.unitsToolStripMenuItem.Name = "unitsToolStripMenuItem";
            this.unitsToolStripMenuItem.Text = "Units";
            this.unitsToolStripMenuItem.Click += new System.EventHandler(this.unitsToolStripMenuItem_Click);
            // 
            // units1ToolStripMenuItem
            // 
            this.units1ToolStripMenuItem.Name = "units1ToolStripMenuItem";
            this.units1ToolStripMenuItem.Text = "Units";
            this.units1ToolStripMenuItem.Click += new System.EventHandler(this.unitsToolStripMenuItem_Click);
            // 
            // clientGroupsToolStripMenuItem
            // 
            this.clientGroupsToolStripMenuItem.Name = "clientGroupsToolStripMenuItem";
            this.clientGroupsToolStripMenuItem.Text = "Client groups";
            this.clientGroupsToolStripMenuItem.Click += new System.EventHandler(this.clientGroupsToolStripMenuItem_Click);
            // 
            // clientGroups1ToolStripMenuItem
            // 
            this.clientGroups1ToolStripMenuItem.Name = "clientGroups1ToolStripMenuItem";
            this.clientGroups1ToolStripMenuItem.Text = "Client groups";
            this.clientGroups1ToolStripMenuItem.Click += new System.EventHandler(this.clientGroupsToolStripMenuItem_Click);
            // 
            // vehicleGroupsToolStripMenuItem
            // 
            this.vehicleGroupsToolStripMenuItem.Name = "vehicleGroupsToolStripMenuItem";
            this.vehicleGroupsToolStripMenuItem.Text = "Vehicle groups";
            this.vehicleGroupsToolStripMenuItem.Click += new System.EventHandler(this.vehicleGroupsToolStripMenuItem_Click);
            // 
            // vehicleGroups1ToolStripMenuItem
            // 
            this.vehicleGroups1ToolStripMenuItem.Name = "vehicleGroups1ToolStripMenuItem";
            this.vehicleGroups1ToolStripMenuItem.Text = "Vehicle groups";
            this.vehicleGroups1ToolStripMenuItem.Click += new System.EventHandler(this.vehicleGroupsToolStripMenuItem_Click);
            // 
            // productGroupsToolStripMenuItem
            // 
            this.productGroupsToolStripMenuItem.Name = "productGroupsToolStripMenuItem";
            this.productGroupsToolStripMenuItem.Text = "Product groups";
            this.productGroupsToolStripMenuItem.Click += new System.EventHandler(this.productGroupsToolStripMenuItem_Click);
            // 
            // productGroups1ToolStripMenuItem
            // 
            this.productGroups1ToolStripMenuItem.Name = "productGroups1ToolStripMenuItem";
            this.productGroups1ToolStripMenuItem.Text = "Product groups";
            this.productGroups1ToolStripMenuItem.Click += new System.EventHandler(this.productGroupsToolStripMenuItem_Click);
            // 
            // productTypesToolStripMenuItem
            // 
            this.productTypesToolStripMenuItem.Name = "productTypesToolStripMenuItem";
            this.productTypesToolStripMenuItem.Text = "Product types";
            this.productTypesToolStripMenuItem.Click += new System.EventHandler(this.productTypesToolStripMenuItem_Click);
            // 
            // productTypes1ToolStripMenuItem
            // 
            this.productTypes1ToolStripMenuItem.Name = "productTypes1ToolStripMenuItem";
            this.productTypes1ToolStripMenuItem.Text = "Product types";
            this.productTypes1ToolStripMenuItem.Click += new System.EventHandler(this.productTypesToolStripMenuItem_Click);
            // 
            // priceListsToolStripMenuItem
            // 
            this.priceListsToolStripMenuItem.Name = "priceListsToolStripMenuItem";
            this.priceListsToolStripMenuItem.Text = "Price lists";
            this.priceListsToolStripMenuItem.Click += new System.EventHandler(this.priceListsToolStripMenuItem_Click);
            // 
            // priceLists1ToolStripMenuItem
            // 
            this.priceLists1ToolStripMenuItem.Name = "priceLists1ToolStripMenuItem";
            this.priceLists1ToolStripMenuItem.Text = "Price lists";
            this.priceLists1ToolStripMenuItem.Click += new System.EventHandler(this.priceListsToolStripMenuItem_Click);
            // 
            // creditLimitsToolStripMenuItem
            // 
            this.creditLimitsToolStripMenuItem.Name = "creditLimitsToolStripMenuItem";
            this.creditLimitsToolStripMenuItem.Text = "Credit limits";
            this.creditLimitsToolStripMenuItem.Click += new System.EventHandler(this.creditLimitsToolStripMenuItem_Click);
            // 
            // creditLimits1ToolStripMenuItem
            // 
            this.creditLimits1ToolStripMenuItem.Name = "creditLimits1ToolStripMenuItem";
            this.creditLimits1ToolStripMenuItem.Text = "Credit limits";
            this.creditLimits1ToolStripMenuItem.Click += new System.EventHandler(this.creditLimitsToolStripMenuItem_Click);
            // 
            // postRegionsToolStripMenuItem
            // 
            this.postRegionsToolStripMenuItem.Name = "postRegionsToolStripMenuItem";
            this.postRegionsToolStripMenuItem.Text = "Post regions";
            this.postRegionsToolStripMenuItem.Click += new System.EventHandler(this.postRegionsToolStripMenuItem_Click);
            // 
            // postRegions1ToolStripMenuItem
            // 
            this.postRegions1ToolStripMenuItem.Name = "postRegions1ToolStripMenuItem";
            this.postRegions1ToolStripMenuItem.Text = "Post regions";
            this.postRegions1ToolStripMenuItem.Click += new System.EventHandler(this.postRegionsToolStripMenuItem_Click);
            // 
            // transportZonesToolStripMenuItem
            // 
            this.transportZonesToolStripMenuItem.Name = "transportZonesToolStripMenuItem";
            this.transportZonesToolStripMenuItem.Text = "Transport zones";
            this.transportZonesToolStripMenuItem.Click += new System.EventHandler(this.transportZonesToolStripMenuItem_Click);
            // 
            // transportZones1ToolStripMenuItem
            // 
            this.transportZones1ToolStripMenuItem.Name = "transportZones1ToolStripMenuItem";
            this.transportZones1ToolStripMenuItem.Text = "Transport zones";
            this.transportZones1ToolStripMenuItem.Click += new System.EventHandler(this.transportZonesToolStripMenuItem_Click);
            // 
            // transportRoutesToolStripMenuItem
            // 
            this.transportRoutesToolStripMenuItem.Name = "transportRoutesToolStripMenuItem";
            this.transportRoutesToolStripMenuItem.Text = "Transport routes";
            this.transportRoutesToolStripMenuItem.Click += new System.EventHandler(this.transportRoutesToolStripMenuItem_Click);
            // 
            // transportRoutesToolStripMenuItem1
            // 
            this.transportRoutesToolStripMenuItem1.Name = "transportRoutesToolStripMenuItem1";
            this.transportRoutesToolStripMenuItem1.Text = "Transport routes";
            this.transportRoutesToolStripMenuItem1.Click += new System.EventHandler(this.transportRoutesToolStripMenuItem_Click);
            // 
            // storagesToolStripMenuItem
            // 
            this.storagesToolStripMenuItem.Name = "storagesToolStripMenuItem";
            this.storagesToolStripMenuItem.Text = "Storages";
            this.storagesToolStripMenuItem.Click += new System.EventHandler(this.storagesToolStripMenuItem_Click);
            // 
            // storagesToolStripMenuItem1
            // 
            this.storagesToolStripMenuItem1.Name = "storagesToolStripMenuItem1";
            this.storagesToolStripMenuItem1.Text = "Storages";
            this.storagesToolStripMenuItem1.Click += new System.EventHandler(this.storagesToolStripMenuItem1_Click);
            // 
            // projectTypesToolStripMenuItem
            // 
            this.projectTypesToolStripMenuItem.Name = "projectTypesToolStripMenuItem";
            this.projectTypesToolStripMenuItem.Text = "Project types";
            this.projectTypesToolStripMenuItem.Click += new System.EventHandler(this.projectTypesToolStripMenuItem_Click);
            // 
            // projectTypesToolStripMenuItem1
            // 
            this.projectTypesToolStripMenuItem1.Name = "projectTypesToolStripMenuItem1";
            this.projectTypesToolStripMenuItem1.Text = "Project types";
            this.projectTypesToolStripMenuItem1.Click += new System.EventHandler(this.projectTypesToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem1
            // 
            this.settingsToolStripMenuItem1.Name = "settingsToolStripMenuItem1";
            this.settingsToolStripMenuItem1.Text = "Settings";
            this.settingsToolStripMenuItem1.Click += new System.EventHandler(this.configurationToolStripMenuItem_Click);
            // 
            // generalToolStripMenuItem
            // 
            this.generalToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.unitsToolStripMenuItem,
                this.clientGroupsToolStripMenuItem,
                this.vehicleGroupsToolStripMenuItem,
                this.productGroupsToolStripMenuItem,
                this.productTypesToolStripMenuItem,
                this.priceListsToolStripMenuItem,
                this.creditLimitsToolStripMenuItem,
                this.postRegionsToolStripMenuItem,
                this.transportZonesToolStripMenuItem,
                this.transportRoutesToolStripMenuItem,
                this.storagesToolStripMenuItem,
                this.projectTypesToolStripMenuItem});
            this.generalToolStripMenuItem.Name = "generalToolStripMenuItem";
            this.generalToolStripMenuItem.Text = "General";
            // 
            // configurationToolStripMenuItem
            // 
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            this.configurationToolStripMenuItem.Text = "Parameters";
            this.configurationToolStripMenuItem.Click += new System.EventHandler(this.configurationToolStripMenuItem_Click);
            // 
            // companiesToolStripMenuItem
            // 
            this.companiesToolStripMenuItem.Name = "companiesToolStripMenuItem";
            this.companiesToolStripMenuItem.Text = "Companies";
            this.companiesToolStripMenuItem.Click += new System.EventHandler(this.companiesToolStripMenuItem_Click);
            // 
            // currentCompanyToolStripMenuItem
            // 
            this.currentCompanyToolStripMenuItem.Name = "currentCompanyToolStripMenuItem";
            this.currentCompanyToolStripMenuItem.Text = "Current company";
            this.currentCompanyToolStripMenuItem.Click += new System.EventHandler(this.currentCompanyToolStripMenuItem_Click);
            // 
            // currentDepartmentToolStripMenuItem
            // 
            this.currentDepartmentToolStripMenuItem.Name = "currentDepartmentToolStripMenuItem";
            this.currentDepartmentToolStripMenuItem.Text = "Current department";
            this.currentDepartmentToolStripMenuItem.Click += new System.EventHandler(this.currentDepartmentToolStripMenuItem_Click);
            // 
            // modulesToolStripMenuItem
            // 
            this.modulesToolStripMenuItem.Name = "modulesToolStripMenuItem";
            this.modulesToolStripMenuItem.Text = "Modules";
            this.modulesToolStripMenuItem.Click += new System.EventHandler(this.modulesToolStripMenuItem_Click);
            // 
            // customFieldsToolStripMenuItem
            // 
            this.customFieldsToolStripMenuItem.Name = "customFieldsToolStripMenuItem";
            this.customFieldsToolStripMenuItem.Text = "Custom fields";
            this.customFieldsToolStripMenuItem.Click += new System.EventHandler(this.customFieldsToolStripMenuItem_Click);
            // 
            // ticketRequirementsMenuItem
            // 
            this.ticketRequirementsMenuItem.Name = "ticketRequirementsMenuItem";
            this.ticketRequirementsMenuItem.Text = "Ticket requirements";
            this.ticketRequirementsMenuItem.Click += new System.EventHandler(this.ticketRequirementsMenuItem_Click);
            // 
            // tsmiCashDrawers
            // 
            this.tsmiCashDrawers.Name = "tsmiCashDrawers";
            this.tsmiCashDrawers.Text = "Cash drawers";
            this.tsmiCashDrawers.Click += new System.EventHandler(this.tsmiCashDrawers_Click);
            // 
            // advancedToolStripMenuItem
            // 
            this.advancedToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.configurationToolStripMenuItem,
                this.companiesToolStripMenuItem,
                this.currentCompanyToolStripMenuItem,
                this.currentDepartmentToolStripMenuItem,
                this.modulesToolStripMenuItem,
                this.customFieldsToolStripMenuItem,
                this.ticketRequirementsMenuItem,
                this.tsmiCashDrawers});
            this.advancedToolStripMenuItem.Name = "advancedToolStripMenuItem";
            this.advancedToolStripMenuItem.Text = "Advanced";
            // 
            // usersToolStripMenuItem
            // 
            this.usersToolStripMenuItem.Name = "usersToolStripMenuItem";
            this.usersToolStripMenuItem.Text = "Users";
            this.usersToolStripMenuItem.Click += new System.EventHandler(this.usersToolStripMenuItem_Click);
            // 
            // profilesToolStripMenuItem
            // 
            this.profilesToolStripMenuItem.Name = "profilesToolStripMenuItem";
            this.profilesToolStripMenuItem.Text = "Profiles";
            this.profilesToolStripMenuItem.Click += new System.EventHandler(this.profilesToolStripMenuItem_Click);
            // 
            // connectionsToolStripMenuItem
            // 
            this.connectionsToolStripMenuItem.Name = "connectionsToolStripMenuItem";
            this.connectionsToolStripMenuItem.Text = "Connections";
            this.connectionsToolStripMenuItem.Click += new System.EventHandler(this.connectionsToolStripMenuItem_Click);
            // 
            // backupToolStripMenuItem
            // 
            this.backupToolStripMenuItem.Name = "backupToolStripMenuItem";
            this.backupToolStripMenuItem.Text = "Backup";
            this.backupToolStripMenuItem.Click += new System.EventHandler(this.backupToolStripMenuItem_Click);
            // 
            // communicationTestToolStripMenuItem
            // 
            this.communicationTestToolStripMenuItem.Name = "communicationTestToolStripMenuItem";
            this.communicationTestToolStripMenuItem.Text = "Communication test";
            this.communicationTestToolStripMenuItem.Click += new System.EventHandler(this.communicationTestToolStripMenuItem_Click);
            // 
            // dataExportToolStripMenuItem
            // 
            this.dataExportToolStripMenuItem.Name = "dataExportToolStripMenuItem";
            this.dataExportToolStripMenuItem.Text = "Data export";
            this.dataExportToolStripMenuItem.Click += new System.EventHandler(this.dataExportToolStripMenuItem_Click);
            // 
            // dataImportToolStripMenuItem
            // 
            this.dataImportToolStripMenuItem.Name = "dataImportToolStripMenuItem";
            this.dataImportToolStripMenuItem.Text = "Data import";
            this.dataImportToolStripMenuItem.Click += new System.EventHandler(this.dataImportToolStripMenuItem_Click);
            // 
            // importFromSMSTurboToolStripMenuItem
            // 
            this.importFromSMSTurboToolStripMenuItem.Name = "importFromSMSTurboToolStripMenuItem";
            this.importFromSMSTurboToolStripMenuItem.Text = "Import from SMS Turbo";
            this.importFromSMSTurboToolStripMenuItem.Click += new System.EventHandler(this.importFromSMSTurboToolStripMenuItem_Click);
            // 
            // securityToolStripMenuItem
            // 
            this.securityToolStripMenuItem.Name = "securityToolStripMenuItem";
            this.securityToolStripMenuItem.Text = "Security";
            // 
            // adminToolStripMenuItem
            // 
            this.adminToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.usersToolStripMenuItem,
                this.profilesToolStripMenuItem,
                this.securityToolStripMenuItem,
                this.connectionsToolStripMenuItem,
                this.backupToolStripMenuItem,
                this.communicationTestToolStripMenuItem,
                this.dataExportToolStripMenuItem,
                this.dataImportToolStripMenuItem,
                this.importFromSMSTurboToolStripMenuItem});
            this.adminToolStripMenuItem.Name = "adminToolStripMenuItem";
            this.adminToolStripMenuItem.Text = "Administration";
            // 
            // tssAdmin
            // 
            this.tssAdmin.Name = "tssAdmin";
            // 
            // tssSqlQuery
            // 
            this.tssSqlQuery.Name = "tssSqlQuery";
            // 
            // toolStripSeparator33
            // 
            this.toolStripSeparator33.Name = "toolStripSeparator33";
            // 
            // tssSyncronize
            // 
            this.tssSyncronize.Name = "tssSyncronize";
            // 
            // sqlQueryAnalyserToolStripMenuItem
            // 
            this.sqlQueryAnalyserToolStripMenuItem.Name = "sqlQueryAnalyserToolStripMenuItem";
            this.sqlQueryAnalyserToolStripMenuItem.Text = "SQL query analyzer";
            this.sqlQueryAnalyserToolStripMenuItem.Click += new System.EventHandler(this.sqlQueryAnalyserToolStripMenuItem_Click);
            // 
            // replicationToolsToolStripMenuItem
            // 
            this.replicationToolsToolStripMenuItem.Name = "replicationToolsToolStripMenuItem";
            this.replicationToolsToolStripMenuItem.Text = "Replication tools";
            this.replicationToolsToolStripMenuItem.Click += new System.EventHandler(this.replicationToolsToolStripMenuItem_Click);
            // 
            // syncronizeWithCetralDatabaseToolStripMenuItem
            // 
            this.syncronizeWithCetralDatabaseToolStripMenuItem.Name = "syncronizeWithCetralDatabaseToolStripMenuItem";
            this.syncronizeWithCetralDatabaseToolStripMenuItem.Text = "Synchronize with central database";
            this.syncronizeWithCetralDatabaseToolStripMenuItem.Click += new System.EventHandler(this.syncronizeWithCetralDatabaseToolStripMenuItem_Click);
            // 
            // switchUsersToolStripMenuItem
            // 
            this.switchUsersToolStripMenuItem.Name = "switchUsersToolStripMenuItem";
            this.switchUsersToolStripMenuItem.Text = "Switch users";
            this.switchUsersToolStripMenuItem.Click += new System.EventHandler(this.switchUsersToolStripMenuItem_Click);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tssAdmin,
                this.adminToolStripMenuItem,
                this.tssSqlQuery,
                this.sqlQueryAnalyserToolStripMenuItem,
                this.toolStripSeparator33,
                this.replicationToolsToolStripMenuItem,
                this.tssSyncronize,
                this.syncronizeWithCetralDatabaseToolStripMenuItem,
                this.switchUsersToolStripMenuItem});
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Text = "Actions";
            // 
            // helpContentsToolStripMenuItem
            // 
            this.helpContentsToolStripMenuItem.Name = "helpContentsToolStripMenuItem";
            this.helpContentsToolStripMenuItem.Text = "Contents";
            this.helpContentsToolStripMenuItem.Click += new System.EventHandler(this.helpContentsToolStripMenuItem_Click);
            // 
            // reciptToolStripMenuItem
            // 
            this.reciptToolStripMenuItem.Name = "reciptToolStripMenuItem";
            this.reciptToolStripMenuItem.Text = "Ticket";
            this.reciptToolStripMenuItem.Click += new System.EventHandler(this.reciptToolStripMenuItem_Click);
            // 
            // reciptDesignerToolStripMenuItem
            // 
            this.reciptDesignerToolStripMenuItem.Name = "reciptDesignerToolStripMenuItem";
            this.reciptDesignerToolStripMenuItem.Text = "Ticket designer";
            this.reciptDesignerToolStripMenuItem.Click += new System.EventHandler(this.reciptDesignerToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Text = "What's new";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Text = "Check for updates";
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // registerToolStripMenuItem
            // 
            this.registerToolStripMenuItem.Name = "registerToolStripMenuItem";
            this.registerToolStripMenuItem.Text = "Register";
            this.registerToolStripMenuItem.Click += new System.EventHandler(this.registerToolStripMenuItem_Click);
            // 
            // renewSubscriptionToolStripMenuItem
            // 
            this.renewSubscriptionToolStripMenuItem.Name = "renewSubscriptionToolStripMenuItem";
            this.renewSubscriptionToolStripMenuItem.Text = "Renew subscription";
            this.renewSubscriptionToolStripMenuItem.Click += new System.EventHandler(this.renewSubscriptionToolStripMenuItem_Click);
            // 
            // upgradeToNTEPVersionToolStripMenuItem
            // 
            this.upgradeToNTEPVersionToolStripMenuItem.Name = "upgradeToNTEPVersionToolStripMenuItem";
            this.upgradeToNTEPVersionToolStripMenuItem.Text = "Upgrade to NTEP version";
            this.upgradeToNTEPVersionToolStripMenuItem.Click += new System.EventHandler(this.upgradeToNTEPVersionToolStripMenuItem_Click);
            // 
            // endUserLicenseAgreementToolStripMenuItem
            // 
            this.endUserLicenseAgreementToolStripMenuItem.Name = "endUserLicenseAgreementToolStripMenuItem";
            this.endUserLicenseAgreementToolStripMenuItem.Text = "End user licence agreement";
            this.endUserLicenseAgreementToolStripMenuItem.Click += new System.EventHandler(this.endUserLicenseAgreementToolStripMenuItem_Click);
            // 
            // softwareSupportAgreementToolStripMenuItem
            // 
            this.softwareSupportAgreementToolStripMenuItem.Name = "softwareSupportAgreementToolStripMenuItem";
            this.softwareSupportAgreementToolStripMenuItem.Text = "Software support agreement";
            this.softwareSupportAgreementToolStripMenuItem.Click += new System.EventHandler(this.softwareSupportAgreementToolStripMenuItem_Click);
            // 
            // launchTeamViewerToolStripMenuItem
            // 
            this.launchTeamViewerToolStripMenuItem.Name = "launchTeamViewerToolStripMenuItem";
            this.launchTeamViewerToolStripMenuItem.Text = "Remote support";
            this.launchTeamViewerToolStripMenuItem.Click += new System.EventHandler(this.launchTeamViewerToolStripMenuItem_Click);
            // 
            // aboToolStripMenuItem
            // 
            this.aboToolStripMenuItem.Name = "aboToolStripMenuItem";
            this.aboToolStripMenuItem.Text = "About";
            this.aboToolStripMenuItem.Click += new System.EventHandler(this.aboToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.helpContentsToolStripMenuItem,
                this.reciptToolStripMenuItem,
                this.reciptDesignerToolStripMenuItem,
                this.toolStripMenuItem3,
                this.toolStripSeparator4,
                this.checkForUpdatesToolStripMenuItem,
                this.registerToolStripMenuItem,
                this.renewSubscriptionToolStripMenuItem,
                this.upgradeToNTEPVersionToolStripMenuItem,
                this.endUserLicenseAgreementToolStripMenuItem,
                this.softwareSupportAgreementToolStripMenuItem,
                this.launchTeamViewerToolStripMenuItem,
                this.aboToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // tsmAddOrder
            // 
            this.tsmAddOrder.Name = "tsmAddOrder";
            this.tsmAddOrder.Text = "Buy";
            this.tsmAddOrder.Click += new System.EventHandler(this.tsmAddOrder_Click);
            // 
            // tsbAddOrder
            // 
            this.tsbAddOrder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tsmAddOrder});
            this.tsbAddOrder.Name = "tsbAddOrder";
            this.tsbAddOrder.Text = "Add";
            this.tsbAddOrder.Image = Weighing_System.Properties.Resources.AddOrder;
            this.tsbAddOrder.ButtonClick += new System.EventHandler(this.tsbAddOrder_ButtonClick);
            // 
            // tsbOpenOrder
            // 
            this.tsbOpenOrder.Name = "tsbOpenOrder";
            this.tsbOpenOrder.Text = "Unfinish";
            this.tsbOpenOrder.Click += new System.EventHandler(this.tsbOpenOrder_Click);
            // 
            // tsbSaveOrder
            // 
            this.tsbSaveOrder.Name = "tsbSaveOrder";
            this.tsbSaveOrder.Text = "Save";
            this.tsbSaveOrder.Click += new System.EventHandler(this.tsbSaveOrder_Click);
            // 
            // tsbSaveAllOrders
            // 
            this.tsbSaveAllOrders.Name = "tsbSaveAllOrders";
            this.tsbSaveAllOrders.Text = "Save all";
            this.tsbSaveAllOrders.Click += new System.EventHandler(this.tsbSaveAllOrders_Click);
            // 
            // tsbCloseOrder
            // 
            this.tsbCloseOrder.Name = "tsbCloseOrder";
            this.tsbCloseOrder.Text = "Finish";
            this.tsbCloseOrder.Image = Weighing_System.Properties.Resources._031;
            this.tsbCloseOrder.Click += new System.EventHandler(this.tsbCloseOrder_Click);
            // 
            // tsbCloseAll
            // 
            this.tsbCloseAll.Name = "tsbCloseAll";
            this.tsbCloseAll.Text = "Close all";
            this.tsbCloseAll.Click += new System.EventHandler(this.tsbCloseAll_Click);
            // 
            // sendReceiptByEmailToolStripMenuItem1
            // 
            this.sendReceiptByEmailToolStripMenuItem1.Name = "sendReceiptByEmailToolStripMenuItem1";
            this.sendReceiptByEmailToolStripMenuItem1.Text = "Send receipt by e-mail";
            this.sendReceiptByEmailToolStripMenuItem1.Click += new System.EventHandler(this.sendReceiptByEmailToolStripMenuItem_Click);
            // 
            // sendReceiptBySMSToolStripMenuItem1
            // 
            this.sendReceiptBySMSToolStripMenuItem1.Name = "sendReceiptBySMSToolStripMenuItem1";
            this.sendReceiptBySMSToolStripMenuItem1.Text = "Send receipt by SMS";
            this.sendReceiptBySMSToolStripMenuItem1.Click += new System.EventHandler(this.sendReceiptBySMSToolStripMenuItem_Click);
            // 
            // sendMediaByEmailToolStripMenuItem1
            // 
            this.sendMediaByEmailToolStripMenuItem1.Name = "sendMediaByEmailToolStripMenuItem1";
            this.sendMediaByEmailToolStripMenuItem1.Text = "Send media by e-mail";
            this.sendMediaByEmailToolStripMenuItem1.Click += new System.EventHandler(this.sendMedialByEmailToolStripMenuItem_Click);
            // 
            // tsbPrintOrder
            // 
            this.tsbPrintOrder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.sendReceiptByEmailToolStripMenuItem1,
                this.sendReceiptBySMSToolStripMenuItem1,
                this.sendMediaByEmailToolStripMenuItem1});
            this.tsbPrintOrder.Name = "tsbPrintOrder";
            this.tsbPrintOrder.Text = "Print";
            this.tsbPrintOrder.ButtonClick += new System.EventHandler(this.tsbPrintOrder_Click);
            // 
            // tsbPrintOrderAndSendEmail
            // 
            this.tsbPrintOrderAndSendEmail.Name = "tsbPrintOrderAndSendEmail";
            this.tsbPrintOrderAndSendEmail.Text = "Print and send e-mail";
            this.tsbPrintOrderAndSendEmail.Click += new System.EventHandler(this.tsbPrintOrderAndSendEmail_Click);
            // 
            // tsbOrders
            // 
            this.tsbOrders.Name = "tsbOrders";
            this.tsbOrders.Text = "Orders";
            this.tsbOrders.Click += new System.EventHandler(this.tsbOrders_Click);
            // 
            // tsbShowClients
            // 
            this.tsbShowClients.Name = "tsbShowClients";
            this.tsbShowClients.Text = "Parties";
            this.tsbShowClients.Click += new System.EventHandler(this.tsbShowClients_Click);
            // 
            // tsbShowVehicles
            // 
            this.tsbShowVehicles.Name = "tsbShowVehicles";
            this.tsbShowVehicles.Text = "Vehicles";
            this.tsbShowVehicles.Click += new System.EventHandler(this.tsbShowVehicles_Click);
            // 
            // tsbShowProducts
            // 
            this.tsbShowProducts.Name = "tsbShowProducts";
            this.tsbShowProducts.Text = "Products";
            this.tsbShowProducts.Click += new System.EventHandler(this.tsbShowProducts_Click);
            // 
            // tsbShowCards
            // 
            this.tsbShowCards.Name = "tsbShowCards";
            this.tsbShowCards.Text = "Cards";
            this.tsbShowCards.Click += new System.EventHandler(this.tsbShowCards_Click);
            // 
            // tsbShowProjects
            // 
            this.tsbShowProjects.Name = "tsbShowProjects";
            this.tsbShowProjects.Text = "Projects";
            this.tsbShowProjects.Click += new System.EventHandler(this.tsbShowProjects_Click);
            // 
            // tsbReports
            // 
            this.tsbReports.Name = "tsbReports";
            this.tsbReports.Text = "Reports";
            this.tsbReports.Click += new System.EventHandler(this.tsbReports_Click);
            // 
            // tsbPayment
            // 
            this.tsbPayment.Name = "tsbPayment";
            this.tsbPayment.Text = "Payment";
            this.tsbPayment.Click += new System.EventHandler(this.tsbPayment_Click);
            // 
            // tsbDailyTotals
            // 
            this.tsbDailyTotals.Name = "tsbDailyTotals";
            this.tsbDailyTotals.Text = "Daily totals";
            this.tsbDailyTotals.CheckOnClick = true;
            this.tsbDailyTotals.Click += new System.EventHandler(this.tsbDailyTotals_Click);
            // 
            // tsbFileSync
            // 
            this.tsbFileSync.Name = "tsbFileSync";
            this.tsbFileSync.Text = "File sync";
            this.tsbFileSync.Click += new System.EventHandler(this.tsbFileSync_Click);
            // 
            // tsbScan
            // 
            this.tsbScan.Name = "tsbScan";
            this.tsbScan.Text = "Scan";
            this.tsbScan.Click += new System.EventHandler(this.tsbScan_Click);
            // 
            // tsddSettings
            // 
            this.tsddSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.settingsToolStripMenuItem1,
                this.units1ToolStripMenuItem,
                this.clientGroups1ToolStripMenuItem,
                this.vehicleGroups1ToolStripMenuItem,
                this.productGroups1ToolStripMenuItem,
                this.productTypes1ToolStripMenuItem,
                this.priceLists1ToolStripMenuItem,
                this.creditLimits1ToolStripMenuItem,
                this.postRegions1ToolStripMenuItem,
                this.transportZones1ToolStripMenuItem,
                this.transportRoutesToolStripMenuItem1,
                this.storagesToolStripMenuItem1,
                this.projectTypesToolStripMenuItem1});
            this.tsddSettings.Name = "tsddSettings";
            this.tsddSettings.Text = "Settings";
            // 
            // tsbHelpContents
            // 
            this.tsbHelpContents.Name = "tsbHelpContents";
            this.tsbHelpContents.Text = "Help";
            this.tsbHelpContents.Click += new System.EventHandler(this.tsbHelpContents_Click);
            // 
            // tsbExit
            // 
            this.tsbExit.Name = "tsbExit";
            this.tsbExit.Text = "Exit";
            this.tsbExit.Click += new System.EventHandler(this.tsbExit_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // tslCompany
            // 
            this.tslCompany.Name = "tslCompany";
            this.tslCompany.Text = "Company";
            // 
            // cmbCompany
            // 
            this.cmbCompany.Name = "cmbCompany";
            this.cmbCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCompany.Sorted = true;
            this.cmbCompany.Enter += new System.EventHandler(this.EnterCombo);
            this.cmbCompany.Leave += new System.EventHandler(this.LeaveCombo);
            this.cmbCompany.SelectedIndexChanged += new System.EventHandler(this.cmbCompany_SelectedValueChanged);
            // 
            // tslDepartment
            // 
            this.tslDepartment.Name = "tslDepartment";
            this.tslDepartment.Text = "Department";
            // 
            // cmbDepartment
            // 
            this.cmbDepartment.Name = "cmbDepartment";
            this.cmbDepartment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDepartment.Enter += new System.EventHandler(this.EnterCombo);
            this.cmbDepartment.Leave += new System.EventHandler(this.LeaveCombo);
            this.cmbDepartment.SelectedIndexChanged += new System.EventHandler(this.cmbDepartment_SelectedValueChanged);
            // 
            // tslCurrentUser
            // 
            this.tslCurrentUser.Name = "tslCurrentUser";
            this.tslCurrentUser.Text = "";
            // 
            // tslMessage
            // 
            this.tslMessage.Name = "tslMessage";
            this.tslMessage.Text = "";
            this.tslMessage.Spring = true;
            this.tslMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // syncProgress
            // 
            this.syncProgress.Name = "syncProgress";
            this.syncProgress.Visible = false;
            // 
            // tslCamera
            // 
            this.tslCamera.Name = "tslCamera";
            this.tslCamera.Text = "Camera";
            this.tslCamera.Visible = false;
            this.tslCamera.Image = Weighing_System.Properties.Resources.videocamera;
            // 
            // tslNTEP
            // 
            this.tslNTEP.Name = "tslNTEP";
            this.tslNTEP.Text = "NTEP";
            this.tslNTEP.Visible = false;
            this.tslNTEP.Click += new System.EventHandler(this.tslNTEP_Click);
            // 
            // lblCashMachine
            // 
            this.lblCashMachine.Name = "lblCashMachine";
            this.lblCashMachine.Text = "";
            this.lblCashMachine.Click += new System.EventHandler(this.lblCashMachine_Click);
            this.lblCashMachine.MouseHover += new System.EventHandler(this.lblCashMachine_MouseHover);
            this.lblCashMachine.MouseLeave += new System.EventHandler(this.lblCashMachine_MouseLeave);
            // 
            // dockManager
            // 
            this.dockManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockManager.Name = "dockManager";
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(1024, 738);
            this.Controls.Add(this.dockManager);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "Weighing System";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private TelreTia.Common.UIControls.DockManager dockManager;
        private System.Windows.Forms.ToolStripMenuItem ordersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showOrdersToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem saveOrderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAndPrintOrderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveOrderNoPrintToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAllOrdersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem finishOrderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unfinishOrderToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem printOrderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printOrderAndSendEmailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printInvoiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printShippingNotesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printCheckToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendReceiptByEmailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendReceiptBySMSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendMediaByEmailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMediaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem externalOrdersToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorOrdersList;
        private System.Windows.Forms.ToolStripMenuItem closeAllOrdersToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clientsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vehiclesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem productsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cardsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem projectsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ordersToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsmOrderWindows;
        private System.Windows.Forms.ToolStripMenuItem InvoicetoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem InventoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem VehiclesPurchasedStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem scalesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moistureReadersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem logToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showWelcomeScreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unitsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem units1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clientGroupsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clientGroups1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vehicleGroupsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vehicleGroups1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem productGroupsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem productGroups1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem productTypesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem productTypes1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem priceListsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem priceLists1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem creditLimitsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem creditLimits1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem postRegionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem postRegions1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transportZonesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transportZones1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transportRoutesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transportRoutesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem storagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem storagesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem projectTypesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem projectTypesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem generalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem companiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem currentCompanyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem currentDepartmentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modulesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem customFieldsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ticketRequirementsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiCashDrawers;
        private System.Windows.Forms.ToolStripMenuItem advancedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem profilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem communicationTestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataExportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataImportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importFromSMSTurboToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem securityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem adminToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator tssAdmin;
        private System.Windows.Forms.ToolStripSeparator tssSqlQuery;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator33;
        private System.Windows.Forms.ToolStripSeparator tssSyncronize;
        private System.Windows.Forms.ToolStripMenuItem sqlQueryAnalyserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem replicationToolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem syncronizeWithCetralDatabaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem switchUsersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpContentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reciptToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reciptDesignerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renewSubscriptionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem upgradeToNTEPVersionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem endUserLicenseAgreementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem softwareSupportAgreementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem launchTeamViewerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmAddOrder;
        private System.Windows.Forms.ToolStripSplitButton tsbAddOrder;
        private System.Windows.Forms.ToolStripButton tsbOpenOrder;
        private System.Windows.Forms.ToolStripButton tsbSaveOrder;
        private System.Windows.Forms.ToolStripButton tsbSaveAllOrders;
        private System.Windows.Forms.ToolStripButton tsbCloseOrder;
        private System.Windows.Forms.ToolStripButton tsbCloseAll;
        private System.Windows.Forms.ToolStripMenuItem sendReceiptByEmailToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem sendReceiptBySMSToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem sendMediaByEmailToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSplitButton tsbPrintOrder;
        private System.Windows.Forms.ToolStripButton tsbPrintOrderAndSendEmail;
        private System.Windows.Forms.ToolStripButton tsbOrders;
        private System.Windows.Forms.ToolStripButton tsbShowClients;
        private System.Windows.Forms.ToolStripButton tsbShowVehicles;
        private System.Windows.Forms.ToolStripButton tsbShowProducts;
        private System.Windows.Forms.ToolStripButton tsbShowCards;
        private System.Windows.Forms.ToolStripButton tsbShowProjects;
        private System.Windows.Forms.ToolStripButton tsbReports;
        private System.Windows.Forms.ToolStripButton tsbPayment;
        private System.Windows.Forms.ToolStripButton tsbDailyTotals;
        private System.Windows.Forms.ToolStripButton tsbFileSync;
        private System.Windows.Forms.ToolStripButton tsbScan;
        private System.Windows.Forms.ToolStripDropDownButton tsddSettings;
        private System.Windows.Forms.ToolStripButton tsbHelpContents;
        private System.Windows.Forms.ToolStripButton tsbExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripLabel tslCompany;
        private System.Windows.Forms.ToolStripComboBox cmbCompany;
        private System.Windows.Forms.ToolStripLabel tslDepartment;
        private System.Windows.Forms.ToolStripComboBox cmbDepartment;
        private System.Windows.Forms.ToolStripStatusLabel tslCurrentUser;
        private System.Windows.Forms.ToolStripStatusLabel tslMessage;
        private System.Windows.Forms.ToolStripProgressBar syncProgress;
        internal System.Windows.Forms.ToolStripStatusLabel tslCamera;
        private System.Windows.Forms.ToolStripStatusLabel tslNTEP;
        private System.Windows.Forms.ToolStripStatusLabel lblCashMachine;
    }
}
