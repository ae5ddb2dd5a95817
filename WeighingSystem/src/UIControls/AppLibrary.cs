using System;
using System.Configuration;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Cryptography;
using TelreTia.Common.Editors;

namespace TelreTia.Common.UIControls
{
    /// <summary>
    /// State and helpers of the main program: the main dock panel, the current company and
    /// department, the schema file and the settings applied after login or a department change.
    /// </summary>
    public static class AppLibrary
    {
        private static DockManager m_MainDockManager;
        private static string m_DatabaseStructureFile;

        /// <summary>
        /// The dock panel of the main window.
        /// </summary>
        public static DockManager MainDockManager
        {
            get { return m_MainDockManager; }
            set { m_MainDockManager = value; }
        }

        /// <summary>
        /// Full path of DBStructure.xsd beside the program, or null when the file is missing.
        /// </summary>
        public static string DatabaseStructureFile
        {
            get { return m_DatabaseStructureFile; }
            set { m_DatabaseStructureFile = value; }
        }

        public static Company CurrentCompany
        {
            get { return BOLibrary.CurrentCompany; }
            set { BOLibrary.CurrentCompany = value; }
        }

        public static Department CurrentDepartment
        {
            get { return BOLibrary.CurrentDepartment; }
            set { BOLibrary.CurrentDepartment = value; }
        }

        /// <summary>
        /// Address of the web reports, empty when none is set for the company or application.
        /// </summary>
        public static string ReportsURL
        {
            get { return EDLibrary.GetAppSetting(AppSettingsItems.ReportsURL).Value ?? string.Empty; }
        }

        /// <summary>
        /// Picks the company and department the logged-in user works in: the one used last, else
        /// the user's default department, else the first one the user has rights in.
        /// </summary>
        public static void LoadSettings()
        {
            User user = EDLibrary.CurrentUser;
            Department department = new Department();
            if (user.CurrentDepartmentID.HasValue && user.CurrentDepartmentID.Value > 0)
                department.Read(user.CurrentDepartmentID.Value);
            if (department.IsNew && !user.DefaultDepartment.IsNew)
                department = user.DefaultDepartment;
            // Else the first department of the first company the user has rights in.
            GenericCollection companies = department.IsNew ? User.GetCompanies(user.ID) : null;
            GenericCollection departments = companies == null ? null : User.GetDepartments(user.ID, ((Company)companies[0]).ID);
            if (departments != null)
                department = (Department)departments[0];

            if (!department.IsNew)
            {
                CurrentDepartment = department;
                CurrentCompany = department.Company;
            }
        }

        /// <summary>
        /// Applies the settings of the current department: the database unit (AppDBUnit), the
        /// display unit (AppUnit), this computer's cash drawer and the ticket requirements, and the
        /// switches the program reads from its application, company, machine, user and department settings.
        /// </summary>
        public static void SetApplicationSettings()
        {
            Unit databaseUnit = new Unit();
            databaseUnit.Read(Convert.ToInt32(DBAccess.GetDBSettings(0, "AppDBUnit", "1")));
            BOLibrary.DatabaseMU = databaseUnit;

            Unit currentUnit = new Unit();
            currentUnit.Read(Convert.ToInt32(DBAccess.GetAppSetting("AppUnit", databaseUnit.ID, null, CurrentDepartment, null).Value));
            BOLibrary.CurrentMU = currentUnit;
            // Weights are shown and typed with the department's DisplayUnitDecimals (AppUnitDecimals; -1 when
            // unset, then the 2 the setting declares as its default)
            int unitDecimals = Convert.ToInt32(DBAccess.GetAppSetting("AppUnitDecimals", -1, null, CurrentDepartment, null).Value);
            EDLibrary.DefaultUnitDecimals = unitDecimals < 0 ? 2 : unitDecimals;
            // Prices are shown and typed with the settings' DisplayPriceDecimals (AppCurrencyDecimals, 2 when unset)
            EDLibrary.DefaultCurrencyDecimals = Convert.ToInt32(EDLibrary.GetAppSetting(AppSettingsItems.AppCurrencyDecimals).Value);

            // The unit prices are shown per (AppUnitPriceUnit, as the settings' DisplayUnitPriceUnit), else per database unit.
            BOLibrary.DiplayUnitPriceUnit = new Unit();
            BOLibrary.DiplayUnitPriceUnit.Read(Convert.ToInt32(DBAccess.GetAppSetting("AppUnitPriceUnit", databaseUnit.ID, null, null, null).Value));

            // The cash drawer of this computer (machine setting CashDrawer, 0 for none); callers
            // test CashDrawer.ID != 0.
            BOLibrary.CashDrawer = new CashDrawer();
            int cashDrawerID = Convert.ToInt32(DBAccess.GetAppSetting("CashDrawer", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value);
            if (cashDrawerID > 0)
                BOLibrary.CashDrawer.Read(cashDrawerID);

            // What follows a finished ticket: receipt e-mail and SMS, the daily e-mail to the
            // department at its hour (from the last day sent), the FDLE report, split loads
            // (department settings), and this computer's invoice and shipping-note printing.
            EDLibrary.SendReceiptByEmail = Convert.ToBoolean(DBAccess.GetAppSetting("SendMail", false, null, CurrentDepartment, null).Value);
            EDLibrary.SendMediaByEmail = Convert.ToBoolean(DBAccess.GetAppSetting("SendMediaByMail", false, null, CurrentDepartment, null).Value);
            EDLibrary.SendReceiptBySMS = Convert.ToBoolean(DBAccess.GetAppSetting("SendSMS", false, null, CurrentDepartment, null).Value);
            EDLibrary.SendDailyEmail = DepartmentFlag("SendTicketsAtTheEndOfDay", 0);
            EDLibrary.SendEmailToDepartament = Convert.ToBoolean(DBAccess.GetAppSetting("SendDailyMailToDepartment", false, null, CurrentDepartment, null).Value);
            EDLibrary.HourToSendEmail = DBAccess.GetAppSetting("HourToSendEmail", "00:00", null, CurrentDepartment, null).Value;
            DateTime lastDateSent;
            EDLibrary.LastDateSent = DateTime.TryParse(DBAccess.GetAppSetting("LastDateSent", string.Empty, null, CurrentDepartment, null).Value, out lastDateSent) ? lastDateSent : new DateTime(2000, 1, 1, 12, 8, 26);
            EDLibrary.PrintFDLEReport = DepartmentFlag("PrintFDLEReport", 0);
            EDLibrary.UseSplitLoads = DepartmentFlag("UseSplitLoads", 0);
            EDLibrary.InvoicePrinterActivated = MachineFlag("InvoicePrintStatus", 0);
            EDLibrary.ShippingNotesPrinterActivated = MachineFlag("ShippingNotesPrintStatus", 0);
            // The lists' date columns, with the setting's own default.
            EDLibrary.CustomDateFormat = DBAccess.GetAppSetting("CustomDateFormat", "dd-MM-yyyy HH:mm", null, null, null).Value;
            // A saved register's Ref. No. is read-only when the application setting ReadOnlyRefNo is Yes (1).
            EDLibrary.ReadOnlyRefNo = ApplicationFlag("ReadOnlyRefNo", 0);

            // What a ticket needs before it can be finished: the department's *Required
            // settings, with the defaults the department settings use.
            BOLibrary.CustomerRequired = DepartmentFlag("CustomerRequired", 1);
            BOLibrary.FacialImageRequired = DepartmentFlag("FacialImageRequired", 0);
            BOLibrary.FingerprintRequired = DepartmentFlag("FingerprintRequired", 0);
            BOLibrary.NotesRequired = DepartmentFlag("NotesRequired", 0);
            BOLibrary.ProductDescRequired = DepartmentFlag("ProductDescRequired", 0);
            BOLibrary.ProductGroupRequired = DepartmentFlag("ProductGroupRequired", 0);
            BOLibrary.ProductImageRequired = DepartmentFlag("ProductImageRequired", 0);
            BOLibrary.ProductRequired = DepartmentFlag("ProductRequired", 1);
            BOLibrary.SellerAddressRequired = DepartmentFlag("SellerAddressRequired", 0);
            BOLibrary.SellerDOBRequired = DepartmentFlag("SellerDOBRequired", 0);
            BOLibrary.SellerDriversLicenseNumberRequired = DepartmentFlag("SellerDriversLicenseNumberRequired", 0);
            BOLibrary.SellerEmployerPhoneNumberRequired = DepartmentFlag("SellerEmployerPhoneNumberRequired", 0);
            BOLibrary.SellerEmployerRequired = DepartmentFlag("SellerEmployerRequired", 0);
            BOLibrary.SellerEthnicityRequired = DepartmentFlag("SellerEthnicityRequired", 0);
            BOLibrary.SellerEyeColorRequired = DepartmentFlag("SellerEyeColorRequired", 0);
            BOLibrary.SellerGenderRequired = DepartmentFlag("SellerGenderRequired", 0);
            BOLibrary.SellerHairColorRequired = DepartmentFlag("SellerHairColorRequired", 0);
            BOLibrary.SellerHeightRequired = DepartmentFlag("SellerHeightRequired", 0);
            BOLibrary.SellerMarksRequired = DepartmentFlag("SellerMarksRequired", 0);
            BOLibrary.SellerPhoneNumberRequired = DepartmentFlag("SellerPhoneNumberRequired", 0);
            BOLibrary.SellerRequired = DepartmentFlag("SellerRequired", 0);
            BOLibrary.SellerValidDriversLicenseRequired = DepartmentFlag("SellerValidDriversLicenseRequired", 0);
            BOLibrary.SellerWeightRequired = DepartmentFlag("SellerWeightRequired", 0);
            BOLibrary.SignatureRequired = DepartmentFlag("SignatureRequired", 0);
            BOLibrary.VehicleColorRequired = DepartmentFlag("VehicleColorRequired", 0);
            BOLibrary.VehicleGroupRequired = DepartmentFlag("VehicleGroupRequired", 0);
            BOLibrary.VehicleMakeRequired = DepartmentFlag("VehicleMakeRequired", 0);
            BOLibrary.VehicleModelRequired = DepartmentFlag("VehicleModelRequired", 0);
            BOLibrary.VehicleRequired = DepartmentFlag("VehicleRequired", 1);
            BOLibrary.VehicleStateRequired = DepartmentFlag("VehicleStateRequired", 0);
            BOLibrary.VehicleYearRequired = DepartmentFlag("VehicleYearRequired", 0);

            // The application settings: what the quick search does with a name it does not find, the scale's
            // legal-for-trade and zero switches, samples, the data the companies share, the open-weighings warning,
            // on-hold weighings, the orders a publication creates and the change trace.
            EDLibrary.AddWhenNotExist = ApplicationFlag("AddWhenNotExist", 0);
            EDLibrary.AddVehicleWhenNotExist = ApplicationFlag("AddVehicleWhenNotExist", 0);
            EDLibrary.SkipWhenNotExist = ApplicationFlag("SkipWhenNotExist", 0);
            EDLibrary.LegalForTrade = ApplicationFlag("LegalForTrade", 0);
            EDLibrary.AquireZeroFromScale = ApplicationFlag("AquireZeroFromScale", 0);
            EDLibrary.MakeSamples = ApplicationFlag("MakeSamples", 0);
            EDLibrary.ShareDataBetweenCompanies = ApplicationFlag("ShareDataBetweenCompanies", 0);
            EDLibrary.ShareClientsBetweenCompanies = ApplicationFlag("ShareClientsBetweenCompanies", 0);
            EDLibrary.ShareProductsBetweenCompanies = ApplicationFlag("ShareProductsBetweenCompanies", 0);
            EDLibrary.ShareVehiclesBetweenCompanies = ApplicationFlag("ShareVehiclesBetweenCompanies", 0);
            EDLibrary.ShareStoragesBetweenCompanies = ApplicationFlag("ShareStoragesBetweenCompanies", 1);
            EDLibrary.WeighingsWarnLevel = Convert.ToInt32(DBAccess.GetAppSetting("WeighingsWarnLevel", 10, null, null, null).Value);
            EDLibrary.IgnoreOnHoldWeighings = ApplicationFlag("IgnoreOnHoldWeighings", 1);
            BOLibrary.CreateOrdersOnPublication = ApplicationFlag("CreateOrdersOnPublication", 1);
            BOLibrary.TraceChanges = ApplicationFlag("TraceChanges", 1);
            // The currency symbol (AppCurrencySymbol, as the settings' DisplayCurrencySymbol; "kr" when unset).
            EDLibrary.DefaultCurrencySymbol = EDLibrary.GetAppSetting(AppSettingsItems.AppCurrencySymbol).Value;
            // The laboratory's unit and decimals (the laboratory settings' LabAppUnit, LabAppUnitDecimals).
            BOLibrary.CurrentLabMU = new Unit();
            BOLibrary.CurrentLabMU.Read(Convert.ToInt32(DBAccess.GetAppSetting("LabAppUnit", 1, null, null, null).Value));
            EDLibrary.DefaultUnitLabDecimals = Convert.ToInt32(DBAccess.GetAppSetting("LabAppUnitDecimals", 2, null, null, null).Value);

            // The company settings; prices are shown as the user, department, company and application settings
            // say (ShowPrices), and the attachments folder is the company's MediaPath (its AttachmentsPath).
            EDLibrary.CanChangeDepartment = CompanyFlag("CanChangeDepartment", 0);
            EDLibrary.AutoChangeDepartment = CompanyFlag("AutoChangeDepartment", 1);
            EDLibrary.WarnUnitPriceChanges = CompanyFlag("WarnUnitPriceChanges", 0);
            EDLibrary.RestrictedPriceLists = CompanyFlag("RestrictedPriceLists", 0);
            EDLibrary.RestrictedProjects = CompanyFlag("RestrictedProjects", 0);
            EDLibrary.LoadDataOnShow = CompanyFlag("LoadDataOnShow", 1);
            EDLibrary.DefaultCountry = DBAccess.GetAppSetting("DefaultCountry", string.Empty, CurrentCompany, null, null).Value;
            EDLibrary.UseEnvironmentalDocs = CompanyFlag("UseEnvironmentalDocs", 0);
            EDLibrary.UseInventory = CompanyFlag("UseInventory", 1);
            EDLibrary.ShowPrices = Convert.ToInt32(EDLibrary.GetAppSetting(AppSettingsItems.ShowPrices).Value) != 0;
            EDLibrary.ShowDepRunningNo = Convert.ToInt32(EDLibrary.GetAppSetting(AppSettingsItems.ShowDepRunningNo).Value) != 0;
            BOLibrary.UseAdvancedPriceLists = CompanyFlag("UseAdvancedPriceLists", 0);
            BOLibrary.RestrictedTransportZones = CompanyFlag("RestrictedTransportZones", 0);
            BOLibrary.BalanceIncludesVAT = CompanyFlag("BalanceIncludesVAT", 0);
            BOLibrary.AllowNegativeNetWeights = CompanyFlag("AllowNegativeNetWeights", 0);
            BOLibrary.AttachmentsPath = DBAccess.GetAppSetting("MediaPath", string.Empty, CurrentCompany, null, null).Value;

            // This computer's device-manager receipt printing (DMPrintStatus), ID card printer (from this computer
            // down to the application), fingerprint reader and scale sound; the user's law export login.
            EDLibrary.DMPrintActivated = MachineFlag("DMPrintStatus", 0);
            EDLibrary.IDCardPrinterStatus = Convert.ToBoolean(EDLibrary.GetAppSetting(AppSettingsItems.IDCardPrinterStatus).Value);
            BOLibrary.FingerprintReader = Convert.ToInt32(DBAccess.GetAppSetting("FingerprintReader", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value);
            BOLibrary.UseScaleAudio = Convert.ToBoolean(DBAccess.GetAppSetting("UseScaleAudio", false, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value);
            BOLibrary.ScaleAudioWeightThreshold = Convert.ToDecimal(DBAccess.GetAppSetting("ScaleAudioWeightThreshold", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value);
            BOLibrary.LawExportUserName = DBAccess.GetAppSetting("LawExportUserName", string.Empty, null, null, EDLibrary.CurrentUser).Value;
            BOLibrary.LawExportPassword = DBAccess.GetAppSetting("LawExportPassword", string.Empty, null, null, EDLibrary.CurrentUser).Value;

            // The department's further ticket requirements.
            BOLibrary.HaulerRequired = DepartmentFlag("HaulerRequired", 0);
            BOLibrary.SellerPhysicalAddressRequired = DepartmentFlag("SellerPhysicalAddressRequired", 0);
            BOLibrary.SellerMinimumAgeRequired = Convert.ToInt32(DBAccess.GetAppSetting("SellerMinimumAgeRequired", 0, null, CurrentDepartment, null).Value);
            BOLibrary.AccountEmailRequired = DepartmentFlag("AccountEmailRequired", 0);
            BOLibrary.Custom1Required = DepartmentFlag("Custom1Required", 0);
            BOLibrary.Custom2Required = DepartmentFlag("Custom2Required", 0);
            BOLibrary.Custom3Required = DepartmentFlag("Custom3Required", 0);
            BOLibrary.Custom4Required = DepartmentFlag("Custom4Required", 0);
            BOLibrary.Custom5Required = DepartmentFlag("Custom5Required", 0);
            BOLibrary.GrossLargerThanTare = DepartmentFlag("GrossLargerThanTare", 0);
            BOLibrary.HumidityPercentRequired = DepartmentFlag("HumidityPercentRequired", 0);
            BOLibrary.ProjectRequired = DepartmentFlag("ProjectRequired", 0);
            BOLibrary.ProjectPONumberRequired = DepartmentFlag("ProjectPONumberRequired", 0);
            BOLibrary.ProjectAddressRequired = DepartmentFlag("ProjectAddressRequired", 0);
            BOLibrary.ProjectZipRequired = DepartmentFlag("ProjectZipRequired", 0);
            BOLibrary.ProjectCityRequired = DepartmentFlag("ProjectCityRequired", 0);
            BOLibrary.ProjectStateRequired = DepartmentFlag("ProjectStateRequired", 0);
            BOLibrary.ProjectJobNumberRequired = DepartmentFlag("ProjectJobNumberRequired", 0);

            // The department's new tickets: what they take from the last weighing, the remarks they show, their
            // dates, names and searches, and the cameras.
            EDLibrary.ReuseDataFromLastWeighing = DepartmentFlag("ReuseDataFromLastWeighing", 1);
            EDLibrary.ReuseClientOnlyFromLastWeighing = DepartmentFlag("ReuseClientOnlyFromLastWeighing", 0);
            EDLibrary.ReuseCustomFieldsFromLastWeighing = DepartmentFlag("ReuseCustomFieldsFromLastWeighing", 0);
            EDLibrary.ReuseDataFromLastWeighingOfProject = DepartmentFlag("ReuseDataFromLastWeighingOfProject", 0);
            EDLibrary.ReuseUnitPriceFromLastWeighing = DepartmentFlag("ReuseUnitPriceFromLastWeighing", 0);
            EDLibrary.PopupClientRemarks = DepartmentFlag("PopupClientRemarks", 1);
            EDLibrary.UseProjectRemarks = DepartmentFlag("UseProjectRemarks", 0);
            EDLibrary.UseRemarksFromCards = DepartmentFlag("UseRemarksFromCards", 1);
            EDLibrary.ClearNotesOnChanges = DepartmentFlag("ClearNotesOnChanges", 0);
            EDLibrary.AllowMultipleOpenTicketsForVehicle = DepartmentFlag("AllowMultipleOpenTicketsForVehicle", 0);
            EDLibrary.DeliveryDateWithTime = DepartmentFlag("DeliveryDateWithTime", 0);
            BOLibrary.UseDeliveryDateAsWeighingDate = DepartmentFlag("UseDeliveryDateAsWeighingDate", 0);
            BOLibrary.UseFirstLineEndDate = DepartmentFlag("UseFirstLineEndDate", 1);
            EDLibrary.UseWeighingType = DepartmentFlag("UseWeighingType", 0);
            EDLibrary.UseFirstMiddleLastName = DepartmentFlag("UseFirstMiddleLastName", 0);
            BOLibrary.VehicleOwnerAsHauler = DepartmentFlag("VehicleOwnerAsHauler", 0);
            EDLibrary.UseContainers = DepartmentFlag("UseContainers", 0);
            BOLibrary.SearchPrjFirst = Convert.ToBoolean(DBAccess.GetAppSetting("SearchPrjFirst", false, null, CurrentDepartment, null).Value);
            BOLibrary.LimitSearchToRefNo = DepartmentFlag("LimitSearchToRefNo", 0);
            EDLibrary.DoNotBuyCheck = Convert.ToBoolean(DBAccess.GetAppSetting("DoNotBuyCheck", false, null, CurrentDepartment, null).Value);
            EDLibrary.AffirmationText = DBAccess.GetAppSetting("AffirmationText", string.Empty, null, CurrentDepartment, null).ValueEx;
            EDLibrary.DeviceManagerUseCamera = Convert.ToBoolean(DBAccess.GetAppSetting("DeviceManagerUseCamera", true, null, CurrentDepartment, null).Value);
            EDLibrary.DeviceManagerUseANPR = Convert.ToBoolean(DBAccess.GetAppSetting("DeviceManagerUseANPR", false, null, CurrentDepartment, null).Value);

            // The department's ticket lines: corrections, moisture and impurities, single weights, transport,
            // second units, tares and product lines.
            EDLibrary.UseCorrectionAsSupplyWeight = DepartmentFlag("UseCorrectionAsSupplyWeight", 0);
            EDLibrary.UseCorrectionAsTara = DepartmentFlag("UseCorrectionAsTara", 0);
            EDLibrary.UseCorrectionLines = DepartmentFlag("UseCorrectionLines", 0);
            EDLibrary.DisableCorrectionField = DepartmentFlag("DisableCorrectionField", 0);
            BOLibrary.ShowCorrectionWarning = DepartmentFlag("ShowCorrectionWarning", 0);
            EDLibrary.PublicWeighing = DepartmentFlag("PublicWeighing", 0);
            EDLibrary.CalculateNetUsingMC = DepartmentFlag("CalculateNetUsingMC", 0);
            EDLibrary.CalculateNetUsingImpurities = DepartmentFlag("CalculateNetUsingImpurities", 0);
            EDLibrary.CalculateNetWhenExceedStandard = DepartmentFlag("CalculateNetWhenExceedStandard", 0);
            EDLibrary.CalculatePriceUsingMC = DepartmentFlag("CalculatePriceUsingMC", 0);
            EDLibrary.SingleWeightMode = DepartmentFlag("SingleWeightMode", 0);
            EDLibrary.AskForOnHold = Convert.ToBoolean(DBAccess.GetAppSetting("AskForOnHold", false, null, CurrentDepartment, null).Value);
            EDLibrary.SaveTicketWithNewLineItem = DepartmentFlag("SaveTicketWithNewLineItem", 1);
            EDLibrary.ShowLinesNotes = DepartmentFlag("ShowLinesNotes", 0);
            EDLibrary.UseWeightFromPreviousLine = DepartmentFlag("UseWeightFromPreviousLine", 1);
            EDLibrary.UseAdvancedTransport = DepartmentFlag("UseAdvancedTransport", 0);
            EDLibrary.UseCostPrice = DepartmentFlag("UseCostPrice", 1);
            EDLibrary.UseVolume = DepartmentFlag("UseVolume", 1);
            EDLibrary.MinTransportWeight = Convert.ToDecimal(DBAccess.GetAppSetting("MinTransportWeight", 0, null, CurrentDepartment, null).Value);
            EDLibrary.ShowWeight2Units = DepartmentFlag("ShowWeight2Units", 0);
            EDLibrary.ShowWeight2UnitsUnit = DBAccess.GetAppSetting("ShowWeight2UnitsUnit", string.Empty, null, CurrentDepartment, null).Value;
            BOLibrary.ChooseUnit = DepartmentFlag("ChooseUnit", 0);
            BOLibrary.ShortenedProductLine = DepartmentFlag("ShortenedProductLine", 0);
            BOLibrary.CombineVehicleContainerTares = DepartmentFlag("CombineVehicleContainerTares", 0);
            BOLibrary.SetTareFromPreviousGross = DepartmentFlag("SetTareFromPreviousGross", 0);
            BOLibrary.PercentageBasedWeightReduction = DepartmentFlag("PercentageBasedWeightReduction", 0);
            BOLibrary.AllowZeroEntryForCountProducts = DepartmentFlag("AllowZeroEntryForCountProducts", 0);
            BOLibrary.RequireAdminPasswordUP = DepartmentFlag("RequireAdminPasswordUP", 0);
            BOLibrary.UseProductGroupDeliveryTrigger = DepartmentFlag("UseProductGroupDeliveryTrigger", 0);
            BOLibrary.UseProductTypeDeliveryTrigger = DepartmentFlag("UseProductTypeDeliveryTrigger", 0);

            // The department's prices, rounding and payments.
            EDLibrary.PrintPrices = DepartmentFlag("PrintPrices", 1);
            EDLibrary.InverseDiscountPercentage = DepartmentFlag("InverseDiscountPercentage", 0);
            EDLibrary.UpdatablePriceLists = DepartmentFlag("UpdatablePriceLists", 0);
            BOLibrary.UseTransportPriceLists = DepartmentFlag("UseTransportPriceLists", 0);
            BOLibrary.ProductMinTotalExcludesTax = DepartmentFlag("ProductMinTotalExcludesTax", 0);
            BOLibrary.UseDocumentLevelRounding = DepartmentFlag("UseDocumentLevelRounding", 0);
            BOLibrary.RoundCashOnly = DepartmentFlag("RoundCashOnly", 0);
            EDLibrary.SplitPay = DepartmentFlag("SplitPay", 0);
            BOLibrary.AllowMultiplePayments = DepartmentFlag("AllowMultiplePayments", 0);
            BOLibrary.DeductBalance = DepartmentFlag("DeductBalance", 0);
            EDLibrary.UseInvoicesForBalance = DepartmentFlag("UseInvoicesForBalance", 0);
            BOLibrary.CTCMagStripe = DepartmentFlag("CTCMagStripe", 0);

            // The department's lists, reports, printing (labels: LabelPrintStatus), e-mail and exports.
            EDLibrary.LabelPrinterActivated = DepartmentFlag("LabelPrintStatus", 0);
            EDLibrary.ShowOrdersFilter = DepartmentFlag("ShowOrdersFilter", 1);
            EDLibrary.DisableOrdersFilterForNonAdminUsers = DepartmentFlag("DisableOrdersFilterForNonAdminUsers", 0);
            EDLibrary.UseCurrentDepartmentOnReports = DepartmentFlag("UseCurrentDepartmentOnReports", 0);
            EDLibrary.ShowPrintPopup = Convert.ToBoolean(DBAccess.GetAppSetting("ShowPrintPopup", false, null, CurrentDepartment, null).Value);
            EDLibrary.PrintTicketOnVoid = Convert.ToBoolean(DBAccess.GetAppSetting("PrintTicketOnVoid", false, null, CurrentDepartment, null).Value);
            BOLibrary.AutoDeletePdfTicketFiles = DepartmentFlag("AutoDeletePdfTicketFiles", 1);
            EDLibrary.UseSecondaryEmailForInvoicing = Convert.ToBoolean(DBAccess.GetAppSetting("UseSecondaryEmailForInvoicing", false, null, CurrentDepartment, null).Value);
            EDLibrary.SendExport = DepartmentFlag("SendExport", 0);
            BOLibrary.ExportVoidedTickets = DepartmentFlag("ExportVoidedTickets", 0);
            BOLibrary.ExternalOrdersAdvancedMultipleUse = DBAccess.GetAppSetting("ExternalOrdersAdvancedMultipleUse", "False", null, CurrentDepartment, null).Value != "False";
            EDLibrary.AccountingServer = DBAccess.GetAppSetting("AccountingServer", string.Empty, null, CurrentDepartment, null).Value;
            EDLibrary.AccountingDatabase = DBAccess.GetAppSetting("AccountingDatabase", string.Empty, null, CurrentDepartment, null).Value;

            // The department's transaction export format and file (the order list's Export), the
            // shared media folder (reports), and the ERP integration its ExportType names, chosen
            // as the terminal chooses it (none for the types the terminal does not list).
            EDLibrary.StaticExportFormat = DBAccess.GetAppSetting("StaticExportFormat", string.Empty, null, CurrentDepartment, null).Value;
            EDLibrary.StaticExportFile = DBAccess.GetAppSetting("StaticExportFile", string.Empty, null, CurrentDepartment, null).Value;
            BOLibrary.MediaPath = BOLibrary.GetMediaPath(ManagerLibrary.ComputerNameInRealEnvironment);
            Order order = new Order { Department = CurrentDepartment };
            TelreTia.Common.RemoteOrders.RemoteOrder remoteOrder = null;
            TelreTia.Devices.TerminalProgram.SetProgramType(CurrentDepartment.ExportType, ref order, ref remoteOrder);
            EDLibrary.CurrentRemoteOrder = remoteOrder;
        }

        /// <summary>
        /// A Yes/No setting of the current department (stored as 0 or 1).
        /// </summary>
        internal static bool DepartmentFlag(string settingName, int defaultValue)
        {
            return Convert.ToInt32(DBAccess.GetAppSetting(settingName, defaultValue, null, CurrentDepartment, null).Value) != 0;
        }

        /// <summary>
        /// A Yes/No setting of the application (stored as 0 or 1).
        /// </summary>
        private static bool ApplicationFlag(string settingName, int defaultValue)
        {
            return Convert.ToInt32(DBAccess.GetAppSetting(settingName, defaultValue, null, null, null).Value) != 0;
        }

        /// <summary>
        /// A Yes/No setting of the current company (stored as 0 or 1).
        /// </summary>
        private static bool CompanyFlag(string settingName, int defaultValue)
        {
            return Convert.ToInt32(DBAccess.GetAppSetting(settingName, defaultValue, CurrentCompany, null, null).Value) != 0;
        }

        /// <summary>
        /// A Yes/No setting of this computer (stored as 0 or 1).
        /// </summary>
        private static bool MachineFlag(string settingName, int defaultValue)
        {
            return Convert.ToInt32(DBAccess.GetAppSetting(settingName, defaultValue, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value) != 0;
        }

        /// <summary>
        /// Lets every open window apply the current user's permissions.
        /// </summary>
        public static void SetApplicationSecurity()
        {
            if (m_MainDockManager == null)
                return;
            foreach (IDockContent content in m_MainDockManager.Contents)
            {
                if (content is IUICustomize)
                    ((IUICustomize)content).UpdateSecurity();
            }
        }

        /// <summary>
        /// Opens the list of the given editor as a docked window, under the parent the main window gives the
        /// list when it restores its layout (MainForm.GetContentFromPersistString): the current company, or the
        /// current department for the orders, the order list under each of its menu names and as the start's weighing queue. The lists' filters
        /// build their conditions only under a parent.
        /// </summary>
        public static void ShowSelector(TelreTia.Common.Editors.Editors selector)
        {
            // The barcode scanner has no list: it opens the scanner window, as the settings' Scan does.
            if (selector == TelreTia.Common.Editors.Editors.BarcodeScanner)
            {
                TelreTia.Common.Scanners.ScannerForm scannerForm = new TelreTia.Common.Scanners.ScannerForm();
                scannerForm.BoundsEx = new System.Drawing.Rectangle(new System.Drawing.Point(500, 100), new System.Drawing.Size(465, 282));
                scannerForm.Show(m_MainDockManager);
                return;
            }
            if (selector == TelreTia.Common.Editors.Editors.SearchOrders || selector == TelreTia.Common.Editors.Editors.Orders || selector == TelreTia.Common.Editors.Editors.Order
                || selector == TelreTia.Common.Editors.Editors.WeighingQueue)
                selector = TelreTia.Common.Editors.Editors.OrdersView;
            TelreTia.Common.DBEngine.PersistentObject parent = null;
            switch (selector)
            {
                case TelreTia.Common.Editors.Editors.Departments:
                case TelreTia.Common.Editors.Editors.PriceLists:
                case TelreTia.Common.Editors.Editors.VehicleGroups:
                case TelreTia.Common.Editors.Editors.Vehicles:
                case TelreTia.Common.Editors.Editors.CardsView:
                case TelreTia.Common.Editors.Editors.Products:
                case TelreTia.Common.Editors.Editors.ProductGroups:
                case TelreTia.Common.Editors.Editors.ProductTypes:
                case TelreTia.Common.Editors.Editors.ClientGroups:
                case TelreTia.Common.Editors.Editors.Clients:
                case TelreTia.Common.Editors.Editors.CreditLimits:
                case TelreTia.Common.Editors.Editors.TransportZones:
                    parent = CurrentCompany;
                    break;
                case TelreTia.Common.Editors.Editors.OrdersView:
                    parent = CurrentDepartment;
                    break;
            }
            Selector.ShowSelector(selector, m_MainDockManager, parent, false, true, true);
        }

        /// <summary>
        /// Reloads the open external orders list, if any.
        /// </summary>
        public static void RefreshExternalOrderList()
        {
            if (m_MainDockManager == null)
                return;
            foreach (IDockContent content in m_MainDockManager.Contents)
            {
                ObjectSelectorForm selectorForm = content as ObjectSelectorForm;
                if (selectorForm != null && selectorForm.SelectorControl.ObjectType == TelreTia.Common.Editors.Editors.ExternalOrders)
                    selectorForm.SelectorControl.RefreshFindObjects();
            }
        }

        /// <summary>
        /// Connects the device-manager socket clients of this computer and routes what they
        /// receive to the handler (kept in EventBandler so that it can be removed again). The
        /// clients the device libraries opened for their scales, terminals and readers keep their
        /// own handlers.
        /// </summary>
        public static void InitializeSockets(SocketMessageEventHandler handler)
        {
            System.Collections.ArrayList deviceClients = new System.Collections.ArrayList(ManagerLibrary.SocketClients.Values);
            ManagerLibrary.InitializeSocketClients("DeviceManagerIPs");
            foreach (SocketClient client in ManagerLibrary.SocketClients.Values)
            {
                if (deviceClients.Contains(client))
                    continue;
                if (client.EventBandler != null)
                    client.DataReceived -= client.EventBandler;
                client.DataReceived += client.EventBandler = handler;
            }
        }

        /// <summary>
        /// The connections the connectivity service returned, their connection strings decrypted.
        /// </summary>
        public static ConnectionStringSettingsCollection ConvertToConnectionStringSettingsCollection(SerializableConnectionString[] connections)
        {
            ConnectionStringSettingsCollection result = new ConnectionStringSettingsCollection();
            Encryptor encryptor = new Encryptor();
            foreach (SerializableConnectionString connection in connections)
                result.Add(new ConnectionStringSettings(connection.Name, encryptor.Decrypt(connection.ConnectionString), connection.ProviderName));
            return result;
        }
    }
}
