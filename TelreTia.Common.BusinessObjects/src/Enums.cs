/*
 * Shared enumerations and string codes used by the business objects for payment tokens, invoice
 * and order payment states, order statuses, record types, processing fees, surtax, currency
 * rounding, limit resets and application setting names.
 */
namespace TelreTia.Common.BusinessObjects
{
    public enum TokenType
    {
        Card,
        ACH
    }

    /// <summary>
    /// InvoiceStatuses and OrderPaymentStatus list the same six names in the same order, so their
    /// underlying values match one for one, from New = 0 to Paid = 5; any code that converts
    /// between them by value relies on both being kept in step.
    /// </summary>
    public enum InvoiceStatuses
    {
        New,
        Unpaid,
        Partially_Paid,
        Partially_Authorized,
        Authorized,
        Paid
    }

    /// <summary>
    /// Values are explicit and not contiguous (1, 2, 10, 11), so casting an integer such as 3 gives
    /// an unnamed value that Enum.IsDefined rejects, and a new member needs a number that doesn't
    /// clash with these.
    /// </summary>
    public enum DOTOrderStatuses
    {
        NewOrder = 1,
        Closed = 2,
        OnHold = 10,
        PreOrdered = 11
    }

    public enum OrderPaymentStatus
    {
        New,
        Unpaid,
        Partially_Paid,
        Partially_Authorized,
        Authorized,
        Paid
    }

    /// <summary>
    /// Record types are kept as text codes rather than enum values, so a record type held as a
    /// number has to be turned into its string form, "1" to "5", before it can match these
    /// constants.
    /// </summary>
    public static class RecordTypes
    {
        public const string ReturnOrDelivery = "1";
        public const string Emptying = "2";
        public const string Return = "3";
        public const string Changing = "4";
        public const string QuotePreOrder = "5";
    }

    public enum ProcessingFeeType
    {
        FlatFee,
        Percentage,
        FlatAndPercentage
    }

    /// <summary>
    /// RefundPartialPayment tags each detail row it writes with Refund.
    /// </summary>
    public enum PaymentDetailsType
    {
        Payment,
        Refund,
        ProcessingFee
    }

    public enum SurtaxType
    {
        None,
        UpTo,
        After
    }

    /// <summary>
    /// The members aren't in order of size, so underlying values 0 to 5 can't be compared to find a
    /// larger or smaller rounding unit; for example, Cent is 2 but Nickel is 3 and Dollar is 0.
    /// </summary>
    public enum RoundToCurrencyType
    {
        Dollar,
        Dime,
        Cent,
        Nickel,
        Quarter,
        HalfDollar
    }

    /// <summary>
    /// Reset period of a ProductLimit. The values are the positions in the limit editor's list.
    /// </summary>
    public enum BreakPointResets
    {
        /// <summary>
        /// Day is 0 and Days is 4, so new members only keep the existing positions when they are
        /// appended after Days.
        /// </summary>
        Day,
        Week,
        Month,
        Year,
        Days
    }

    /// <summary>
    /// Names of AppSettings rows; callers pass Enum.GetName(typeof(AppSettingsItems), item) to
    /// DBAccess.GetAppSetting.
    /// </summary>
    public enum AppSettingsItems
    {
        /// <summary>
        /// Since lookups go by member name, each name has to be spelled exactly as its settings row
        /// is named, underscores included, as in DM_Printer; the numeric order plays no part, so
        /// renaming a member breaks its lookup while reordering doesn't.
        /// </summary>
        ANPRServerIP,
        AllowMultiplePayments,
        AppCurrencyDecimals,
        AppCurrencySymbol,
        AppDBUnit,
        AppDBVersion,
        AppUnit,
        AppUnitDecimals,
        AppUnitPriceUnit,
        BillingPriceOption,
        ChecksSequence,
        ComputerName,
        CustomDateFormat,
        DMRecipt,
        DM_Printer,
        DatabaseUnit,
        DefaultPrinter,
        DefaultSortOrder,
        DepartmentSharedPrinter,
        DeviceManagerUseANPR1,
        DeviceManagerUseCamera1,
        DisableMandatoryFieldCheck,
        DisplayCurrencySymbol,
        DisplayPriceDecimals,
        DualReceiptPrint,
        EditPreference,
        ExportClientStandard,
        Farmer,
        FarmerAddress,
        HWGroups,
        IDCardPrinterStatus,
        LPRServerIP1,
        Language,
        LoadOnShow,
        LogType,
        MachineName,
        MaxImageSize,
        MediaTicketTemplate,
        NewOrderDepartmentFocus,
        NewOrderOrderFocus,
        OldStyleReports,
        PickerBarcodeLength,
        PickerFastWeighingEnabled,
        PickerMaximumNumberOfLabels,
        PickerWeighingsRefreshRate,
        PickerWeighingsSavingRate,
        PrepaidMethod1,
        PrintAfterEndOrderCheckSitos,
        PrintCustomerBalance1,
        PrintReceipt,
        PrintStatus,
        PrinterName,
        QBExportAR,
        QBExportCash,
        QuickBooksOnline,
        REC_DefaultPrinter,
        ReceiptPrinterName,
        ReceiptPrinterNameDM,
        ReportsURL,
        Reuse,
        SalesTaxMethod,
        Script,
        SecondPrinterName,
        SecondPrinterStatus,
        SecondPrinterTicketTemplate,
        SecondTicketTemplate,
        SelectedTicketPrintoutFormat,
        SendEmailTo,
        ShowDepRunningNo,
        ShowPrices,
        SignatureOption,
        SignatureOption2,
        StorageFreeTime,
        TaxRegistrationNoLabel,
        TicketCopies,
        TicketNormalPrinterName,
        TicketNormalTemplate,
        TicketPrinter2,
        TicketPrinter2_ID,
        TicketTemplate,
        TicketTemplatePath,
        TimeZoneName,
        TimeZoneOffset,
        TransportPricingMode,
        UseAttachments,
        UseWebServiceForData,
        UserFullDepartment,
        WSDateFormat,
        WSURL,
        WebServicesURL,
        WeighingPrinter,
        WeighingReceiptPrint,
        WeightTemplateCheck
    }
}
