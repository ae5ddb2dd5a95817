/*
 * Holds one department's configuration as a long list of private AppSetting fields, plus a
 * GenericCollection and a Unit that are created with the object, and binds it to a resource
 * manager, a culture and a department. The constructor only assigns the inherited Culture and
 * ResMan and stores the department. It leaves every AppSetting field at null, so each one has to
 * be assigned before it is read. The fields sit side by side as independent references: printing,
 * export, mail, SMS, required-field, weighing and accounting entries each have their own field.
 * Setting one of them changes no other.
 */
using System.Resources;
using System.Globalization;
using TelreTia.Common.Editors;
using TelreTia.Common.Localization;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Payments;

namespace TelreTia.Common.Settings
{
	public partial class DepartmentSettings : GlobalizedObject
	{
        /// <summary>
        /// Built with the text "AppSetting", the same name as the type of the fields below. Nothing
        /// in this code adds to it, and apart from unit it is the only field here with an
        /// initializer, so it exists as soon as the object is constructed.
        /// </summary>
        GenericCollection m_DepartmentSettings = new GenericCollection("AppSetting");
        /// <summary>
        /// A new Unit is made for each DepartmentSettings instance, so two settings objects never
        /// share one through this field.
        /// </summary>
        Unit unit = new Unit();

        /// <summary>
        /// None of the AppSetting fields from here on has an initializer, and the constructor sets
        /// none of them, so each holds null until something assigns it. They also carry no access
        /// modifier, which makes them private to this class under C# rules.
        /// </summary>
        AppSetting m_PrinterName;
        AppSetting m_MediaPrinterName;
        AppSetting m_TicketTemplate;
        AppSetting m_SMSTicketTemplate;
        /// <summary>
        /// The account ID, token and phone number are three separate fields. This code handles them
        /// like any other AppSetting and does nothing to their values.
        /// </summary>
        AppSetting m_TwilioAuthToken;
        AppSetting m_TwilioAccountID;
        AppSetting m_TwilioPhoneNumber;
        AppSetting m_UseProjectMeasurementUnit;
        AppSetting m_ProjectMeasurementUnit;
        AppSetting m_WeightTemplateCheck;
        AppSetting m_PrintCashDrawer;
        /// <summary>
        /// The second printer's status, name, template and copy count are four distinct fields, so
        /// a value in one says nothing about the others.
        /// </summary>
        AppSetting m_SecondPrinterStatus;
        AppSetting m_SecondPrinterName;
        AppSetting m_SecondTicketTemplate;
        AppSetting m_SecondPrinterTicketCopies;
        AppSetting m_IDCardPrinterStatus;
        AppSetting m_MediaTicketTemplate;
        /// <summary>
        /// Kept as an AppSetting like the rest. The culture that the GlobalizedObject base uses
        /// comes from the constructor argument, not from this field.
        /// </summary>
        AppSetting m_Language;
        AppSetting m_PrintStatus;
        AppSetting m_MediaPrintStatus;
        AppSetting m_ShowPrices;
        AppSetting m_PrintPrices;
        AppSetting m_LogOption;
        AppSetting m_BusinessType;
        AppSetting m_ExportType;
        AppSetting m_SpecialType;
        AppSetting m_VAT;
        AppSetting m_MinimumTicketCharge;
        AppSetting m_ExcludeFromMinimumTicketCharge;
        AppSetting m_MinTransportWeight;
        AppSetting m_MaxWeightAllowed;
        AppSetting m_MaxWeightWarning;
        AppSetting m_DeliveryDateWithTime;
        AppSetting m_ShowCompanyName;
        AppSetting m_ShowDeliveredField;
        AppSetting m_ShowSignatureField;
        AppSetting m_FeedLength;
        /// <summary>
        /// ExportPath and ExportPathEx are two unrelated fields here. Nothing in this code derives
        /// one from the other.
        /// </summary>
        AppSetting m_ExportPath;
        AppSetting m_ExportPathEx;
        AppSetting m_PDFTicketsPath;        
        AppSetting m_ExportSQL;
        AppSetting m_ExportOnlySelected;
        AppSetting m_ExportOnlyExternal;
        AppSetting m_ExportCashWeighings;
        AppSetting m_WSURL;
        AppSetting m_WSLogin;
        AppSetting m_WSUserType;
        AppSetting m_WSPassword;
        AppSetting m_WSCompany;
        AppSetting m_WSNoSaveDirectly;
        AppSetting m_WSCheckCreditLocaly;
        AppSetting m_WSDepartment;
        AppSetting m_WSDateFormat;
        AppSetting m_WSAttachmentsTemplate;
        AppSetting m_SearchProjectFirst;
        AppSetting m_ReciptCopies;
        AppSetting m_UnfinishedTicketCopies;
        AppSetting m_TerminalTicketTemplate;
        AppSetting m_ProductRequired;
        AppSetting m_CustomerRequired;
        AppSetting m_CustomerVATRegRequired;
        AppSetting m_CardPaymentTerminalType;
        AppSetting m_CardPaymentTerminalIP;
        AppSetting m_VehicleRequired;
        AppSetting m_VehicleRequiredOnCards;
        AppSetting m_NotesRequired;
        AppSetting m_SignatureRequired;
        AppSetting m_FingerprintRequired;
        AppSetting m_FacialImageRequired;        
        AppSetting m_LockCashPayWeighings;
        AppSetting m_LockExportedWeighings;        
        AppSetting m_DeductBalance;
        AppSetting m_AskForAddMoreLines;
        AppSetting m_AskForOnHold;
        AppSetting m_SendMail;        
        AppSetting m_SendMailOnlyToContacts;
        AppSetting m_SendMailOnlyToClients;
        AppSetting m_SendMailToProjects;
        AppSetting m_SendMailToVehicles;
        AppSetting m_SendMailToCustomers;
        AppSetting m_SendMailToSuppliers;
        AppSetting m_SendMailToHaulers;
        AppSetting m_SendMailToDepartment;
        /// <summary>
        /// These daily-mail fields are separate from the SendMailTo fields above, so the per-ticket
        /// and daily targets can hold different values for the same kind of recipient.
        /// </summary>
        AppSetting m_SendDailyMailToProjects;
        AppSetting m_SendDailyMailToVehicles;
        AppSetting m_SendDailyMailToCustomers;
        AppSetting m_SendDailyMailToSuppliers;
        AppSetting m_SendDailyMailToHaulers;
        AppSetting m_SendDailyMailToDepartment;
        AppSetting m_SendMediaByMail;
        AppSetting m_ExchangePassword;
        AppSetting m_ExchangeUser;
        AppSetting m_MailFrom;
        AppSetting m_EmailDisplayName;        
        AppSetting m_UseSSL;
        /// <summary>
        /// The secondary mail account has its own user, password, sender, display name, SSL flag,
        /// server and port fields, declared apart from the primary ones. Changing the primary set
        /// leaves these untouched.
        /// </summary>
        AppSetting m_UseSecondaryEmailForInvoicing;
        AppSetting m_SecondaryExchangePassword;
        AppSetting m_SecondaryExchangeUser;
        AppSetting m_SecondaryMailFrom;
        AppSetting m_SecondaryEmailDisplayName;        
        AppSetting m_SecondaryUseSSL;

        /// <summary>
        /// The blank line above only separates the declarations; this field and those after it
        /// follow the same rule and stay null after construction.
        /// </summary>
        AppSetting m_AffirmationText;
        AppSetting m_WirelessPad;
        AppSetting m_UseFirstMiddleLastName;
        AppSetting m_PrintFDLEReport;
        AppSetting m_AllowMultipleOpenTicketsForVehicle;
        AppSetting m_SplitPay;
        AppSetting m_RequireAdminPasswordUP;
        AppSetting m_EnablePOSWindow;
        AppSetting m_AllowMultiplePayments;
        AppSetting m_SendExport;
        AppSetting m_SendExportHour;
        AppSetting m_SendDayEmail;
        AppSetting m_HourToSend;
        AppSetting m_ExchangeServer;
        AppSetting m_SecondaryExchangeServer;
        AppSetting m_ExchangeServerPort;
        AppSetting m_SecondaryExchangeServerPort;
        AppSetting m_RetaraInterval;
        AppSetting m_UseFastTara;
        AppSetting m_UseFastTaraByDefault;
        AppSetting m_UseVolume;
        AppSetting m_SWI;
        AppSetting m_ReuseDataFromLastWeighing;
        AppSetting m_ReuseDataFromLastWeighingOfProject;
        AppSetting m_ReuseUnitPriceFromLastWeighing;
        AppSetting m_ReuseCustomFieldsFromLastWeighing;
        AppSetting m_ReuseClientOnlyFromLastWeighing;
        AppSetting m_LabelTemplate;
        AppSetting m_LabelCopies;
        AppSetting m_LabelPrinterName;
        AppSetting m_LabelPrintStatus;
        AppSetting m_UseCorrectionAsPiecesCount;
        AppSetting m_UseSplitLoads;
        AppSetting m_UseCorrectionAsTara;
        AppSetting m_UseCorrectionAsSupplyWeight;
        AppSetting m_UseDeliveryDateAsWeighingDate;
        AppSetting m_UseAdvancedTransport;
        AppSetting m_UseCostPrice;
        AppSetting m_UseDeliveryDateLimits;
        /// <summary>
        /// Min and Max are independent fields next to the UseDeliveryDateLimits flag. This code
        /// neither orders nor compares their values.
        /// </summary>
        AppSetting m_UseDeliveryDateLimitsMin;
        AppSetting m_UseDeliveryDateLimitsMax;
        AppSetting m_PublicWeighing;
        AppSetting m_CalculateNetUsingMC;
        AppSetting m_CalculateNetUsingImpurities;
        AppSetting m_CalculateNetWhenExceedStandard;
        AppSetting m_CalculatePriceUsingMC;
        AppSetting m_CorrectionScale;
        AppSetting m_InverseDiscountPercentage;
        AppSetting m_PercentageBasedWeightReduction;
        AppSetting m_ShowWeight2Units;
        AppSetting m_ShowWeight2UnitsUnit;
        AppSetting m_SearchRefNoOnly;
        AppSetting m_ChooseUnit;
        AppSetting m_ShortenedProductLine;
        AppSetting m_PLCreationOnAccCreation;
        AppSetting m_TerminalPrinter;
        AppSetting m_StaticExportFile;
        AppSetting m_StaticExportFormat;
        AppSetting m_QuickBooksVendorPO;
        AppSetting m_QuickBooksStatementCharge;
        AppSetting m_QBVendorCheck;        
        AppSetting m_QBVendorCheckLineItems;
        AppSetting m_AutoAssignInvoiceNumbers;
        AppSetting m_AccountingServer;
        AppSetting m_AccountingDatabase;
        AppSetting m_QBSalesReceipts;
        AppSetting m_QBCheckLineItemsSDK;
        AppSetting m_GetInvoiceNumberFrom;
        AppSetting m_DisplayUnit;
        AppSetting m_DisplayUnitDecimals;
        AppSetting m_DeviceManagerUseCamera;
        AppSetting m_DeviceManagerUseANPR;
        AppSetting m_MediaPath;
        AppSetting m_UseRemarksFromCards;
        AppSetting m_UseWeighingType;
        AppSetting m_UseProductDeliveryTrigger;
        AppSetting m_UseProductGroupDeliveryTrigger;
        AppSetting m_UseProductTypeDeliveryTrigger; 
        AppSetting m_ExternalOrdersUseOnly;        
        AppSetting m_ExternalOrdersAdvancedMultipleUse;        
        AppSetting m_ShowLinesNotes;        
        AppSetting m_DisableOrdersFilterForNonAdminUsers;        
        AppSetting m_UseCorrectionLines;        
        AppSetting m_RoundUpDecimals;        
        AppSetting m_UseFirstLineEndDate;        
        AppSetting m_UseCurrentDateWhenDeleteWeighings;        
        AppSetting m_ShowRestricted;
        AppSetting m_UpdatablePriceLists;
        AppSetting m_SingleWeightMode;
        AppSetting m_GroupEmailType;
        AppSetting m_UseVehicleType;
        AppSetting m_SaveTicketWithNewLineItem;
        AppSetting m_LawExportPath;
        AppSetting m_LawExportType;
        AppSetting m_CustomerOrSellerRequired;
        /// <summary>
        /// Each seller, vehicle, product and project requirement below is a distinct AppSetting, so
        /// one required-field entry can be set or read without touching another.
        /// </summary>
        AppSetting m_SellerRequired;
        AppSetting m_SellerPhoneNumberRequired;
        AppSetting m_SellerAddressRequired;
        AppSetting m_SellerPhysicalAddressRequired;
        AppSetting m_SellerEmployerRequired;
        AppSetting m_SellerEmployerPhoneNumberRequired;
        AppSetting m_SellerDOBRequired;
        AppSetting m_SellerMinimumAgeRequired;
        AppSetting m_SellerValidDriversLicenseRequired;
        AppSetting m_SellerHairColorRequired;
        AppSetting m_SellerEyeColorRequired;
        AppSetting m_SellerWeightRequired;
        AppSetting m_SellerHeightRequired;
        AppSetting m_SellerGenderRequired;
        AppSetting m_Custom1Required;
        AppSetting m_Custom2Required;
        AppSetting m_Custom3Required;
        AppSetting m_Custom4Required;
        AppSetting m_Custom5Required;
        AppSetting m_AccountEmailRequired;
        AppSetting m_SellerMarksRequired;
        AppSetting m_SellerEthnicityRequired;
        AppSetting m_SellerDriversLicenseNumberRequired;
        AppSetting m_SellerIDTypeRequired;
        AppSetting m_GrossLargerThanTare;
        AppSetting m_HaulerRequired;
        AppSetting m_VehicleStateRequired;
        AppSetting m_VehicleYearRequired;
        AppSetting m_VehicleMakeRequired;
        AppSetting m_VehicleModelRequired;
        AppSetting m_VehicleColorRequired;
        AppSetting m_VehicleGroupRequired;
        AppSetting m_ProductDescRequired;
        AppSetting m_ProductGroupRequired;
        AppSetting m_HumidityPercentRequired;
        AppSetting m_ProductImageRequired;
        AppSetting m_VehicleImageRequired;
        AppSetting m_ProjectRequired;
        AppSetting m_ProjectJobNumberRequired;
        AppSetting m_ProjectPONumberRequired;
        AppSetting m_ProjectAddressRequired;
        AppSetting m_ProjectZipRequired;
        AppSetting m_ProjectCityRequired;
        AppSetting m_ProjectStateRequired;
        AppSetting m_NoScaleImageCapture;
        AppSetting m_UseDocumentLevelRounding;
        AppSetting m_DefaultTicketDirection;
        AppSetting m_SortOrderAlpha;
        AppSetting m_SortOrderVehicleAlpha;
        AppSetting m_SetTareFromPreviousGross;
        AppSetting m_UseTransportPriceLists;
        AppSetting m_RoundCashOnly;
        AppSetting m_SiloExportFile;
        AppSetting m_AutoDeletePdfTicketFiles;
        AppSetting m_CheckCreditOnTerminal;
        AppSetting m_ExcludeImages;
        AppSetting m_CashAccount;
        AppSetting m_CheckingAccount;
        AppSetting m_ARAccount;
        AppSetting m_APAccount;
        AppSetting m_COGSAccount;
        AppSetting m_OneInvoicePer;
        AppSetting m_GroupInvoiceLinesBy;
        AppSetting m_SalesTaxID;
        AppSetting m_SalesTax;
        AppSetting m_SalesTaxVendor;
        AppSetting m_SalesTaxAccount;
        AppSetting m_AccountingPeriod;
        AppSetting m_GLAccount;
        AppSetting m_ExportOnHold;
        AppSetting m_PaymentType;
        AppSetting m_GetProductNamesFrom;
        AppSetting m_GetClientNamesFrom;
        AppSetting m_DefaultTerms;
        AppSetting m_AllowZeroNetWeight;
        AppSetting m_CTCIDPrinterName;
        AppSetting m_CTCMagStripe;
        AppSetting m_CTCIDTemplate;
        AppSetting m_CTCApprovalSignature;
        AppSetting m_ExportVoidedTickets;
        AppSetting m_ShowCorrectionWarning;
        AppSetting m_DisableCorrectionField;
        AppSetting m_ExportClientView;
        AppSetting m_ExportProductView;
        AppSetting m_ExportParameters;
        AppSetting m_ShowPrintPopup;
        AppSetting m_UseInvoicesForBalance;
        AppSetting m_PrintTicketOnVoid;
        AppSetting m_DepartmentDisplayUnitPrice;
        AppSetting m_DepartmentMeasurementUnit;
        AppSetting m_DepartmentDisplayUnitDecimals;
        AppSetting m_UseContainers;
        AppSetting m_ValidCTCRequired;
        AppSetting m_UseWeightFromPreviousLine;
        AppSetting m_limitSearchToRefNo;
        AppSetting m_combineVehicleContainerTares;
        AppSetting m_AllowZeroEntryForCountProducts;
        AppSetting m_ProductMinTotalExcludesTax;
        AppSetting m_DisableDiscountField;
        AppSetting m_SaveDataOnImage;
        AppSetting m_EmailWithoutPrint;
        AppSetting m_VehicleOwnerAsHauler;
        AppSetting m_SendMailScheduled;        
        AppSetting m_EnableFolderMonitoring;
        AppSetting m_ImportFolderName;
        AppSetting m_ImportFolderFileName;
        AppSetting m_DoNotBuyCheck;
        AppSetting m_DisableQBCharLimits;
        AppSetting m_LockAllWeighings;
        AppSetting m_UseWeighingDeliveryDateLimits;
        /// <summary>
        /// These weighing delivery-date limits are declared separately from the
        /// UseDeliveryDateLimits trio above, so the two sets hold their values independently.
        /// </summary>
        AppSetting m_UseWeighingDeliveryDateLimitsMin;
        AppSetting m_UseWeighingDeliveryDateLimitsMax;
        AppSetting m_DeviceManager;
        AppSetting m_SendSMS;
        AppSetting m_SendSMSToProjects;
        AppSetting m_SendSMSToVehicles;
        AppSetting m_SMSModemPort;
        AppSetting m_SMSModemPIN;
        AppSetting m_SMSTemplate;
        AppSetting m_ClearNotesOnChanges;
        AppSetting m_UseCurrentDepartmentOnReports;
        AppSetting m_ShowOrdersFilter;
        AppSetting m_NewOrderWeighingFocus;
        AppSetting m_PopupClientRemarks;
        AppSetting m_UseProjectRemarks;
        AppSetting m_NewOrderDepartmentFocus;
        AppSetting m_NewOrderOrderFocus;
        /// <summary>
        /// The last AppSetting field; like all of them it is still null when the constructor
        /// returns.
        /// </summary>
        AppSetting m_SearchAnyhereInString;

        /// <summary>
        /// Takes the resource manager and culture for the GlobalizedObject base, and the department
        /// these settings belong to. None of the arguments is checked, so a null passed in is
        /// stored as null. The constructor loads no AppSetting values and touches neither the
        /// collection nor the unit.
        /// </summary>
        public DepartmentSettings(System.Resources.ResourceManager rm, CultureInfo culture, Department department)
		{
			// Assigned through base so that the inherited members are set. Culture comes first,
			// then ResMan, in the same order as the parameters.
			base.Culture = culture;
			base.ResMan = rm;
            // The department is stored as given; this object neither creates nor looks up a
            // department itself.
            m_Department = department;
        }
    }
}
