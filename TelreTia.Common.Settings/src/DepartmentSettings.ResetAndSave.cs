/*
 * Holds department-level settings as properties that each load one stored AppSetting on first use
 * and write changes back in one pass. A property's first get or set calls DBAccess.GetAppSetting
 * with the setting's key, a default and m_Department, caches the result in its m_ field and adds
 * it to m_DepartmentSettings; later accesses use only the cached object. Values travel as text:
 * enum properties store the enum's integer and parse it back. Save writes the dirty members of
 * that collection with their change logs and then reapplies the culture. Reset drops the
 * collection and every cache, so the next access rereads the database. IsDirty reads the
 * collection's own flag.
 */
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Localization;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing.Design;
using TelreTia.Common.Editors;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using TelreTia.Common.Payments;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Settings
{  
    public partial class DepartmentSettings : TelreTia.Common.Localization.GlobalizedObject
    {
        #region New Order Settings

        /// <summary>
        /// Browsable(true) shows this property in a property grid, while SearchAnyhereInString
        /// below is hidden by Browsable(false); the GlobalizedProperty arguments are key strings
        /// for the name, description and category, separate from the plain Category attribute.
        /// </summary>
        [Browsable(true), DefaultValue(BooleanExtendedNoInherited.Yes), GlobalizedProperty("ApplicationSettings_NewOrderOrderFocus_Name", Description = "ApplicationSettings_NewOrderOrderFocus_Description", Category = "ApplicationSettings_UserInterface_Category"), Category("ApplicationSettings")]
        public BooleanExtendedNoInherited NewOrderOrderFocus
        {
            // The first get costs a database call; every later get reads the cached AppSetting.
            get
            {
                // A null field means the setting has not been loaded since construction or since
                // the last Reset, which nulls it again.
                if (m_NewOrderOrderFocus == null)
                {
                    // Looks the setting up by the key "NewOrderOrderFocus" at the level of
                    // m_Department, with 1 as the default value passed to DBAccess.
                    m_NewOrderOrderFocus = DBAccess.GetAppSetting("NewOrderOrderFocus", 1, null, m_Department, null);
                    // Only settings that have been read or set at least once end up in the
                    // collection, so a setting that is never touched is never saved.
                    m_DepartmentSettings.Add(m_NewOrderOrderFocus);
                }
                // The stored text must be an integer: "1" parses to 1 and is cast to the enum,
                // while text such as "Yes" makes int.Parse throw a FormatException out of the
                // getter.
                return (BooleanExtendedNoInherited)int.Parse(m_NewOrderOrderFocus.Value);
            }
            // Assigning a value enrolls the setting just as a read does, so it comes under Save's
            // loop; whether it is then written depends on its IsDirty.
            set
            {
                // The setter loads and enrolls the setting first when it has not been read yet.
                if (m_NewOrderOrderFocus == null)
                {
                    // Same call and default as the getter, so whichever accessor runs first loads
                    // an identical setting.
                    m_NewOrderOrderFocus = DBAccess.GetAppSetting("NewOrderOrderFocus", 1, null, m_Department, null);
                    m_DepartmentSettings.Add(m_NewOrderOrderFocus);
                }
                // Writes the enum's integer as text, the form the getter parses; a member whose
                // integer is 0 is stored as "0".
                m_NewOrderOrderFocus.Value = Convert.ToString((int)value);
            }
        }

        #endregion New Order Settings

        #region User Interface

        /// <summary>
        /// Defaults to No in its attribute; the database default passed below is 0, where
        /// NewOrderOrderFocus passes 1.
        /// </summary>
        [Browsable(false), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No), GlobalizedProperty("UserSettings_SearchAnyhereInString_Name", Description = "UserSettings_SearchAnyhereInString_Description", Category = "ApplicationSettings_UserInterface_Category"), Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SearchAnyhereInString
        {
            get
            {
                // Same lazy load and enrollment as NewOrderOrderFocus, under the key
                // "SearchAnyhereInString" for m_Department.
                if (m_SearchAnyhereInString == null)
                {
                    m_SearchAnyhereInString = DBAccess.GetAppSetting("SearchAnyhereInString",0, null,m_Department, null);
                    m_DepartmentSettings.Add(m_SearchAnyhereInString);
                }
                // Parses the integer text back into the enum; non-numeric text throws here.
                return (BooleanExtendedNoInherited)int.Parse(m_SearchAnyhereInString.Value);
            }
            set
            {
                // The setting is loaded and enrolled here if the getter has not populated the
                // field yet.
                if (m_SearchAnyhereInString == null)
                {
                    // Keeps the default 0 the getter uses, so the first access loads the same
                    // setting either way.
                    m_SearchAnyhereInString = DBAccess.GetAppSetting("SearchAnyhereInString",0, null,m_Department, null);
                    m_DepartmentSettings.Add(m_SearchAnyhereInString);
                }
                // The new value lives only in the cached AppSetting until Save writes it.
                m_SearchAnyhereInString.Value = Convert.ToString((int)value);
            }
        }


        #endregion User Interface

        #region Export Parameters

        /// <summary>
        /// Discards all loaded state: the collection of enrolled settings is replaced by an empty
        /// one, so edits not yet saved are dropped and Save has nothing to write until properties
        /// are touched again. Each cache field is then nulled so its property reloads from the
        /// database and enrolls in the new collection. base.Reset runs last, after this class's own
        /// state is cleared.
        /// </summary>
        public override void Reset()
        {
            // The new collection exists before any field is cleared, so a property accessed
            // afterwards adds its freshly loaded setting here and not to the discarded collection.
            m_DepartmentSettings = new GenericCollection("AppSettings");

            // Each m_ field below caches one AppSetting for a property of this class; null makes
            // that property fetch it again on its next get or set.
            m_PercentageBasedWeightReduction = null;
            m_PrinterName = null;
            m_MediaPrinterName = null;
            m_TicketTemplate = null;
            m_SMSTicketTemplate = null;
            m_SendSMS = null;
            m_TwilioAccountID = null;
            m_TwilioPhoneNumber = null;
            m_TwilioAuthToken = null;
            m_SendSMSToVehicles = null;
            m_MediaTicketTemplate = null;
            m_Language = null;
            m_PrintStatus = null;
            m_MediaPrintStatus = null;
            m_ShowPrices = null;
            m_PrintPrices = null;
            m_LogOption = null;
            m_BusinessType = null;
            m_ExportType = null;
            m_SpecialType = null;
            m_VAT = null;
            m_MinTransportWeight = null;
            m_MaxWeightAllowed = null;
            m_MaxWeightWarning = null;
            m_DeliveryDateWithTime = null;
            m_DeliveryDateWithTime = null;
            m_ShowCompanyName = null;
            m_ShowDeliveredField = null;
            m_ShowSignatureField = null;
            m_FeedLength = null;
            m_ExportPath = null;
            m_ExportPathEx = null;
            m_PDFTicketsPath = null;
            m_ExportSQL = null;
            m_ExportOnlySelected = null;
            m_ExportOnlyExternal = null;
            m_ExportCashWeighings = null;
            m_WSURL = null;
            m_WSLogin = null;
            m_WSUserType = null;
            m_WSPassword = null;
            m_WSCompany = null;
            m_WSNoSaveDirectly = null;
            m_WSCheckCreditLocaly = null;
            m_WSDepartment = null;
            m_WSDateFormat = null;
            m_WSAttachmentsTemplate = null;
            m_SearchProjectFirst = null;
            m_TerminalTicketTemplate = null;
            m_DisplayUnit = null;
            // unit is replaced by a new Unit object instead of being set to null.
            unit = new Unit();
            m_DisplayUnitDecimals = null;
            m_ProductRequired = null;
            m_SellerRequired = null;
            m_HaulerRequired = null;
            m_CustomerOrSellerRequired = null;
            m_CustomerRequired = null;
            m_CustomerVATRegRequired = null;
            m_CardPaymentTerminalType = null;
            m_CardPaymentTerminalIP = null;
            m_VehicleRequired = null;
            m_VehicleRequiredOnCards = null;
            m_LockCashPayWeighings = null;
            m_LockExportedWeighings = null;
            m_DeductBalance = null;
            m_RequireAdminPasswordUP = null;
            m_DeviceManagerUseCamera = null;
            m_DeviceManagerUseANPR = null;
            m_UseRemarksFromCards = null;
            m_AskForAddMoreLines = null;
            m_AskForOnHold = null;
            m_SendMail = null;
            m_SendMailOnlyToContacts = null;
            m_SendMailOnlyToClients = null;
            m_SendMailToProjects = null;
            m_SendMailToVehicles = null;
            m_SendMailToCustomers = null;
            m_SendMailToHaulers = null;
            m_SendMailToSuppliers = null;
            m_SendMailToDepartment = null;
            m_SendMediaByMail = null;
            m_ExchangePassword = null;
            m_ExchangeUser = null;
            m_ExchangeServer = null;
            m_ExchangeServerPort = null;
            m_MailFrom = null;
            m_EmailDisplayName = null;
            m_UseSSL = null;
            m_RetaraInterval = null;
            m_UseFastTara = null;
            m_UseFastTaraByDefault = null;
            m_UseVolume = null;
            m_SWI = null;
            m_ReuseDataFromLastWeighing = null;
            m_ReuseCustomFieldsFromLastWeighing = null;
            m_ReuseUnitPriceFromLastWeighing = null;
            m_ReuseDataFromLastWeighingOfProject = null;
            m_LabelCopies = null;
            m_LabelPrinterName = null;
            m_LabelTemplate = null;
            m_LabelPrintStatus = null;
            m_UseCorrectionAsPiecesCount = null;
            m_UseCorrectionAsSupplyWeight = null;
            m_UseSplitLoads = null;
            m_UseCorrectionAsTara = null;
            m_UseDeliveryDateAsWeighingDate = null;
            m_UseAdvancedTransport = null;
            m_UseCostPrice = null;
            m_UseDeliveryDateLimits = null;
            m_UseDeliveryDateLimitsMin = null;
            m_UseDeliveryDateLimitsMax = null;
            m_PublicWeighing = null;
            m_CalculateNetUsingMC = null;
            m_CalculateNetUsingImpurities = null;
            m_CalculateNetWhenExceedStandard = null;
            m_CalculatePriceUsingMC = null;
            m_CorrectionScale = null;
            m_TerminalPrinter = null;
            m_StaticExportFile = null;
            m_StaticExportFormat = null;
            m_UseWeighingType = null;
            m_UseProductDeliveryTrigger = null;
            m_UseProductGroupDeliveryTrigger = null;
            m_UseProductTypeDeliveryTrigger = null;
            m_NotesRequired = null;
            m_SignatureRequired = null;
            m_FingerprintRequired = null;
            m_FacialImageRequired = null;
            m_UseFirstMiddleLastName = null;
            m_AllowMultipleOpenTicketsForVehicle = null;
            m_ExternalOrdersUseOnly = null;
            m_ExternalOrdersAdvancedMultipleUse = null;
            m_ShowLinesNotes = null;
            m_DisableOrdersFilterForNonAdminUsers = null;
            m_UseCorrectionLines = null;
            m_SaveTicketWithNewLineItem = null;
            m_SendDayEmail = null;
            m_HourToSend = null;
            m_RoundUpDecimals = null;
            m_UseFirstLineEndDate = null;
            m_UseCurrentDateWhenDeleteWeighings = null;
            m_ShowRestricted = null;
            m_AffirmationText = null;
            m_WirelessPad = null;
            m_QuickBooksVendorPO = null;
            m_QBVendorCheck = null;
            m_QBVendorCheckLineItems = null;
            m_QBCheckLineItemsSDK = null;
            m_QuickBooksStatementCharge = null;
            m_AutoAssignInvoiceNumbers = null;
            m_QBSalesReceipts = null;
            m_AllowZeroNetWeight = null;
            m_AccountingDatabase = null;
            m_AccountingServer = null;
            m_PrintCashDrawer = null;
            m_IDCardPrinterStatus = null;
            m_SecondPrinterStatus = null;
            m_SecondPrinterName = null;
            m_SecondTicketTemplate = null;
            m_SecondPrinterTicketCopies = null;
            m_GroupEmailType = null;
            m_UseVehicleType = null;
            m_LawExportPath = null;
            m_LawExportType = null;
            m_SendExport = null;
            m_SendExportHour = null;
            m_SellerRequired = null;
            m_UpdatablePriceLists = null;
            m_HaulerRequired = null;
            m_SingleWeightMode = null;
            m_SellerPhoneNumberRequired = null;
            m_SellerAddressRequired = null;
            m_SellerPhysicalAddressRequired = null;
            m_SellerEmployerRequired = null;
            m_SellerEmployerPhoneNumberRequired = null;
            m_SellerDOBRequired = null;
            m_SellerMinimumAgeRequired = null;
            m_SellerValidDriversLicenseRequired = null;
            m_SellerHairColorRequired = null;
            m_SellerEyeColorRequired = null;
            m_SellerWeightRequired = null;
            m_SellerHeightRequired = null;
            m_SellerGenderRequired = null;
            m_Custom1Required = null;
            m_Custom2Required = null;
            m_Custom3Required = null;
            m_Custom4Required = null;
            m_Custom5Required = null;
            m_AccountEmailRequired = null;
            m_SellerMarksRequired = null;
            m_SellerEthnicityRequired = null;
            m_SellerDriversLicenseNumberRequired = null;
            m_SellerIDTypeRequired = null;
            m_GrossLargerThanTare = null;
            m_VehicleStateRequired = null;
            m_VehicleYearRequired = null;
            m_VehicleMakeRequired = null;
            m_VehicleModelRequired = null;
            m_VehicleColorRequired = null;
            m_VehicleGroupRequired = null;
            m_ProductDescRequired = null;
            m_ProductGroupRequired = null;
            m_HumidityPercentRequired = null;
            m_WeightTemplateCheck = null;
            m_ProductImageRequired = null;
            m_VehicleImageRequired = null;
            m_SplitPay = null;
            m_NoScaleImageCapture = null;
            m_UseDocumentLevelRounding = null;
            m_DefaultTicketDirection = null;
            m_SortOrderAlpha = null;
            m_SetTareFromPreviousGross = null;
            m_UseTransportPriceLists = null;
            m_RoundCashOnly = null;
            m_SiloExportFile = null;
            m_AutoDeletePdfTicketFiles = null;
            m_CheckCreditOnTerminal = null;
            m_ExcludeImages = null;
            m_EnablePOSWindow = null;
            m_AllowMultiplePayments = null;
            m_CashAccount = null;
            m_CheckingAccount = null;
            m_ARAccount = null;
            m_APAccount = null;
            m_COGSAccount = null;
            m_GLAccount = null;
            m_SalesTaxID = null;
            m_SalesTax = null;
            m_SalesTaxVendor = null;
            m_SalesTaxAccount = null;
            m_OneInvoicePer = null;
            m_GroupInvoiceLinesBy = null;
            m_AccountingPeriod = null;
            m_ExportOnHold = null;

            m_PaymentType = null;
            m_GetProductNamesFrom = null;
            m_GetClientNamesFrom = null;
            m_DefaultTerms = null;
            m_GetInvoiceNumberFrom = null;

            m_CTCIDPrinterName = null;
            m_CTCMagStripe = null;
            m_CTCIDTemplate = null;
            m_CTCApprovalSignature = null;

            m_ExportVoidedTickets = null;

            m_ShowCorrectionWarning = null;
            m_DisableCorrectionField = null;

            m_InverseDiscountPercentage = null;

            m_MinimumTicketCharge = null;
            m_ExcludeFromMinimumTicketCharge = null;

            m_ExportClientView = null;
            m_ExportProductView = null;

            m_ShowWeight2Units = null;
            m_ShowWeight2UnitsUnit = null;
            m_SearchRefNoOnly = null;
            m_ChooseUnit = null;

            m_ShortenedProductLine = null;

            m_PrintTicketOnVoid = null;
            m_DepartmentDisplayUnitPrice = null;
            m_DepartmentDisplayUnitDecimals = null;
            m_DepartmentMeasurementUnit = null;

            m_UseContainers = null;

            m_ValidCTCRequired = null;

            m_UseWeightFromPreviousLine = null;

            m_SaveDataOnImage = null;
            m_combineVehicleContainerTares = null;

            m_SendMailScheduled = null;

            m_LockAllWeighings = null;

            m_UseWeighingDeliveryDateLimits = null;
            m_UseWeighingDeliveryDateLimitsMin = null;
            m_UseWeighingDeliveryDateLimitsMax = null;

            m_DeviceManager = null;
            m_SendSMS = null;
            m_SendSMSToProjects = null;
            m_SendSMSToVehicles = null;
            m_SMSModemPort = null;
            m_SMSModemPIN = null;
            m_SMSTemplate = null;

            m_ClearNotesOnChanges = null;

            m_UseCurrentDepartmentOnReports = null;

            m_ShowOrdersFilter = null;
            m_NewOrderWeighingFocus = null;
            m_PopupClientRemarks = null;
            m_UseProjectRemarks = null;
            m_NewOrderDepartmentFocus = null;
            // Clears the cache behind NewOrderOrderFocus, so its next access calls
            // DBAccess.GetAppSetting again.
            m_NewOrderOrderFocus = null;

            // Likewise clears the cache behind SearchAnyhereInString.
            m_SearchAnyhereInString = null;

            m_AllowZeroEntryForCountProducts = null;
            m_DisableDiscountField = null;
            m_DisableQBCharLimits = null;
            m_DoNotBuyCheck = null;
            m_EmailWithoutPrint = null;
            m_EnableFolderMonitoring = null;
            m_ImportFolderFileName = null;
            m_ImportFolderName = null;
            m_MediaPath = null;
            m_PLCreationOnAccCreation = null;
            m_PrintFDLEReport = null;
            m_ProductMinTotalExcludesTax = null;
            m_ProjectAddressRequired = null;
            m_ProjectCityRequired = null;
            m_ProjectJobNumberRequired = null;
            m_ProjectMeasurementUnit = null;
            m_ProjectPONumberRequired = null;
            m_ProjectRequired = null;
            m_ProjectStateRequired = null;
            m_ProjectZipRequired = null;
            m_ReciptCopies = null;
            m_ReuseClientOnlyFromLastWeighing = null;
            m_SecondaryEmailDisplayName = null;
            m_SecondaryExchangePassword = null;
            m_SecondaryExchangeServer = null;
            m_SecondaryExchangeServerPort = null;
            m_SecondaryExchangeUser = null;
            m_SecondaryMailFrom = null;
            m_SecondaryUseSSL = null;
            m_SendDailyMailToCustomers = null;
            m_SendDailyMailToDepartment = null;
            m_SendDailyMailToHaulers = null;
            m_SendDailyMailToProjects = null;
            m_SendDailyMailToSuppliers = null;
            m_SendDailyMailToVehicles = null;
            m_ShowPrintPopup = null;
            m_SortOrderVehicleAlpha = null;
            m_UnfinishedTicketCopies = null;
            m_UseInvoicesForBalance = null;
            m_UseProjectMeasurementUnit = null;
            m_UseSecondaryEmailForInvoicing = null;
            m_VehicleOwnerAsHauler = null;
            m_limitSearchToRefNo = null;

            m_ExportParameters = null;
            // Runs after every field of this class is cleared, so the base class resets last.
            base.Reset();
        }
        /// <summary>
        /// Writes back only settings enrolled in m_DepartmentSettings, that is, those read or set
        /// since construction or the last Reset; with an empty collection nothing is written but
        /// the culture is still reapplied.
        /// </summary>
        public override void Save()
        {
            foreach (AppSetting appSetting in m_DepartmentSettings)
            {
                // The change log is fetched before Write is called, for every enrolled setting,
                // dirty or not.
                ChangeLog changeLog = BOLibrary.GetObjectChanges(appSetting);
                if (appSetting.Name.Contains("ProjectMU"))
                {

                }
                // The && chain stops early: a clean setting is skipped without a write, and the
                // change log is written only when Write returned true and a log was found.
                // Example: a dirty setting whose Write returns false leaves its change log
                // unwritten.
                if (appSetting.IsDirty && appSetting.Write() && changeLog != null)
                    changeLog.Write();
            }
            // Calls InitializeCultureInfo, which sets LocLibrary.CultureInfo from the Language
            // setting as now stored; it runs even when nothing was written.
            SetLibrary.InitializeCultureInfo();
        }

        [Browsable(false)]
        public override bool IsDirty
        {
            // False when the collection is null; otherwise the collection's flag decides, so
            // settings never loaded cannot make the object dirty, and right after Reset the fresh
            // empty collection is what is reported.
            get { return m_DepartmentSettings != null && m_DepartmentSettings.IsDirty; }
        }

        #endregion Export Parameters
    }
}
