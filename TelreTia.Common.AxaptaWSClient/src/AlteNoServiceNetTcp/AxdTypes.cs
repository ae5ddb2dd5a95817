#pragma warning disable 1591

namespace TelreTia.Common.AxaptaWSClient.AlteNoServiceNetTcp {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_ABC {
        None,
        A,
        B,
        C,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_AxdEntityAction {
        create,
        update,
        replace,
        delete,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_BankDocumentType {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_CompanyType_MX {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_CustAccountStatement {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_CustWhtContributionType_BR {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_DocumentStatus {
        None,
        Quotation,
        PurchaseOrder,
        Confirmation,
        PickingList,
        PackingSlip,
        ReceiptsList,
        Invoice,
        ApproveJournal,
        ProjectInvoice,
        ProjectPackingSlip,
        CRMQuotation,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_ECPsalesOrdersViewType {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_EFDocPresenceType_BR {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_ItemReservation {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_LegalNature_IT {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_LessorCompanyDutyZoneCode_N {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_NatureOfAssessee_IN {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_NoYes {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_OMInternalOrganizationType {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_OMOperatingUnitType {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_PlFiscalDocType {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_ReturnStatusHeader {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_SalesDeliveryDateControlType {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_SalesInvoicePostingType_RU {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_SalesStatus {
        None,
        Backorder,
        Delivered,
        Invoiced,
        Canceled,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_SalesType {
        Journal,
        Subscription,
        Sales,
        ReturnItem,
        ItemReq,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_ShipCarrierDlvType {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_Timezone {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_UseCashDisc {
        Normal,
        Always,
        Never,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_ValidTimeStateUpdate {
        Correction,
        CreateNewTimePeriod,
        EffectiveBased,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_WHSReleaseStatus {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_boolean {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_CustBlocked {
        No,
        Invoice,
        All,
        Payment,
        Requisition,
        Never,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_CustConsTarget_JP {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_CustExcludeCollectionFee {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_CustExcludeInterestCharges {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_CustFreightSlipType {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_CustInvoiceAddress {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_CustSuframa_BR {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_CustVendFinalUser_BR {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_DirPartyIsLocationOwner {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_EInvoiceLineSpecific {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_EntryCertificateRequired_W {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_ForecastDMPInclude {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_ForeignResident_RU {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_GenerateIncomingFiscalDocument_BR {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_ICMSContributor_BR {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_InclTax {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_InterCompanyAllowIndirectCreation {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_InterCompanyAutoCreateOrders {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_InterCompanyCustomer {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_InterCompanyDirectDelivery {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_IssueOwnEntryCertificate_W {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_ListcodeId {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_LogisticsIsPrimaryAddress {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_LogisticsIsPrimaryTaxRegistrationAddress {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_LogisticsIsPrivate {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_LtInvoiceAutoNumbering {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_LtPackingSlipAutoNumbering {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_MCROrderStopped {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_MandatoryCreditLimit {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_NoYesId {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_OneTimeCustomer {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_PaymentStubAccountStatementId {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_PaymentStubCollectionId {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_PaymentStubInterestId {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_PaymentStubInvoiceId {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_PaymentStubProjId {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_PdsBatchAttribAutoRes {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_PdsFreightAccrued {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_PlExportSales {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_PlMandatoryVatDate {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_PlPackageDepositExcempt {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_PrintCorrInvoiceLabel_DE {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_PrintINNKPPInAddress_RU {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_ReturnReplacementCreated {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_SalesSettlementType {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_SelnoviaIntegrationEmmaTvinn {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_ShipCarrierBlindShipment {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_ShipCarrierExpeditedShipment {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_ShipCarrierFuelSurcharge {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_ShipCarrierResidentialDest {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_TMSExpressBillofLading {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_Tax1099ForeignEntityIndicator {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_Tax1099LastFilingIndicator {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_TaxServiceCodeOnDlvAddress_BR {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_TaxWithholdCalculate_TH {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdExtType_UnitedVATInvoice_LT {
        No,
        Yes,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/SalesOrder")]
    public partial class AxdEntity_SalesLine : object, System.ComponentModel.INotifyPropertyChanged {

        private System.Nullable<int> customerLineNumField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<int> CustomerLineNum {
            get { return this.customerLineNumField; }
            set { this.customerLineNumField = value; this.RaisePropertyChanged("CustomerLineNum"); }
        }

        private bool customerLineNumSpecifiedField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustomerLineNumSpecified {
            get { return this.customerLineNumSpecifiedField; }
            set { this.customerLineNumSpecifiedField = value; this.RaisePropertyChanged("CustomerLineNumSpecified"); }
        }

        private string deliveryNameField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string DeliveryName {
            get { return this.deliveryNameField; }
            set { this.deliveryNameField = value; this.RaisePropertyChanged("DeliveryName"); }
        }

        private string dlvModeField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string DlvMode {
            get { return this.dlvModeField; }
            set { this.dlvModeField = value; this.RaisePropertyChanged("DlvMode"); }
        }

        private string dlvTermField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string DlvTerm {
            get { return this.dlvTermField; }
            set { this.dlvTermField = value; this.RaisePropertyChanged("DlvTerm"); }
        }

        private string itemIdField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string ItemId {
            get { return this.itemIdField; }
            set { this.itemIdField = value; this.RaisePropertyChanged("ItemId"); }
        }

        private string nameField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string Name {
            get { return this.nameField; }
            set { this.nameField = value; this.RaisePropertyChanged("Name"); }
        }

        private decimal salesQtyField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public decimal SalesQty {
            get { return this.salesQtyField; }
            set { this.salesQtyField = value; this.RaisePropertyChanged("SalesQty"); }
        }

        private string salesUnitField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string SalesUnit {
            get { return this.salesUnitField; }
            set { this.salesUnitField = value; this.RaisePropertyChanged("SalesUnit"); }
        }

        private string serviceOrderIdField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string ServiceOrderId {
            get { return this.serviceOrderIdField; }
            set { this.serviceOrderIdField = value; this.RaisePropertyChanged("ServiceOrderId"); }
        }

        private string taxGroupField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string TaxGroup {
            get { return this.taxGroupField; }
            set { this.taxGroupField = value; this.RaisePropertyChanged("TaxGroup"); }
        }

        private AxdEntity_InventDim[] inventDimField;

        [System.Xml.Serialization.XmlElementAttribute("InventDim", Order=11)]
        public AxdEntity_InventDim[] InventDim {
            get { return this.inventDimField; }
            set { this.inventDimField = value; this.RaisePropertyChanged("InventDim"); }
        }

        private string classField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @class {
            get { return this.classField; }
            set { this.classField = value; this.RaisePropertyChanged("class"); }
        }

        private AxdEnum_AxdEntityAction actionField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AxdEnum_AxdEntityAction action {
            get { return this.actionField; }
            set { this.actionField = value; this.RaisePropertyChanged("action"); }
        }

        private bool actionSpecifiedField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actionSpecified {
            get { return this.actionSpecifiedField; }
            set { this.actionSpecifiedField = value; this.RaisePropertyChanged("actionSpecified"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/SalesOrder")]
    public partial class AxdEntity_InventDim : object, System.ComponentModel.INotifyPropertyChanged {

        private string inventBatchIdField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string InventBatchId {
            get { return this.inventBatchIdField; }
            set { this.inventBatchIdField = value; this.RaisePropertyChanged("InventBatchId"); }
        }

        private string inventLocationIdField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string InventLocationId {
            get { return this.inventLocationIdField; }
            set { this.inventLocationIdField = value; this.RaisePropertyChanged("InventLocationId"); }
        }

        private string inventSiteIdField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string InventSiteId {
            get { return this.inventSiteIdField; }
            set { this.inventSiteIdField = value; this.RaisePropertyChanged("InventSiteId"); }
        }

        private string wMSLocationIdField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string WMSLocationId {
            get { return this.wMSLocationIdField; }
            set { this.wMSLocationIdField = value; this.RaisePropertyChanged("WMSLocationId"); }
        }

        private string classField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @class {
            get { return this.classField; }
            set { this.classField = value; this.RaisePropertyChanged("class"); }
        }

        private AxdEnum_AxdEntityAction actionField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AxdEnum_AxdEntityAction action {
            get { return this.actionField; }
            set { this.actionField = value; this.RaisePropertyChanged("action"); }
        }

        private bool actionSpecifiedField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actionSpecified {
            get { return this.actionSpecifiedField; }
            set { this.actionSpecifiedField = value; this.RaisePropertyChanged("actionSpecified"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/SalesOrder")]
    public partial class AxdEntity_SalesTable_BR : object, System.ComponentModel.INotifyPropertyChanged {

        private string classField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @class {
            get { return this.classField; }
            set { this.classField = value; this.RaisePropertyChanged("class"); }
        }

        private AxdEnum_AxdEntityAction actionField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AxdEnum_AxdEntityAction action {
            get { return this.actionField; }
            set { this.actionField = value; this.RaisePropertyChanged("action"); }
        }

        private bool actionSpecifiedField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actionSpecified {
            get { return this.actionSpecifiedField; }
            set { this.actionSpecifiedField = value; this.RaisePropertyChanged("actionSpecified"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/SalesOrder")]
    public partial class AxdEntity_SalesTable_RU : object, System.ComponentModel.INotifyPropertyChanged {

        private string classField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @class {
            get { return this.classField; }
            set { this.classField = value; this.RaisePropertyChanged("class"); }
        }

        private AxdEnum_AxdEntityAction actionField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AxdEnum_AxdEntityAction action {
            get { return this.actionField; }
            set { this.actionField = value; this.RaisePropertyChanged("action"); }
        }

        private bool actionSpecifiedField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actionSpecified {
            get { return this.actionSpecifiedField; }
            set { this.actionSpecifiedField = value; this.RaisePropertyChanged("actionSpecified"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/SalesOrder")]
    public partial class AxdEntity_TableCarrierAddr : object, System.ComponentModel.INotifyPropertyChanged {

        private string classField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @class {
            get { return this.classField; }
            set { this.classField = value; this.RaisePropertyChanged("class"); }
        }

        private AxdEnum_AxdEntityAction actionField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AxdEnum_AxdEntityAction action {
            get { return this.actionField; }
            set { this.actionField = value; this.RaisePropertyChanged("action"); }
        }

        private bool actionSpecifiedField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actionSpecified {
            get { return this.actionSpecifiedField; }
            set { this.actionSpecifiedField = value; this.RaisePropertyChanged("actionSpecified"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/SalesOrder")]
    public partial class AxdEntity_TableDlvAddr : object, System.ComponentModel.INotifyPropertyChanged {

        private string classField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @class {
            get { return this.classField; }
            set { this.classField = value; this.RaisePropertyChanged("class"); }
        }

        private AxdEnum_AxdEntityAction actionField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AxdEnum_AxdEntityAction action {
            get { return this.actionField; }
            set { this.actionField = value; this.RaisePropertyChanged("action"); }
        }

        private bool actionSpecifiedField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actionSpecified {
            get { return this.actionSpecifiedField; }
            set { this.actionSpecifiedField = value; this.RaisePropertyChanged("actionSpecified"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/SalesOrder")]
    public partial class AxdEntity_TaxServiceTariffHeader : object, System.ComponentModel.INotifyPropertyChanged {

        private string classField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @class {
            get { return this.classField; }
            set { this.classField = value; this.RaisePropertyChanged("class"); }
        }

        private AxdEnum_AxdEntityAction actionField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AxdEnum_AxdEntityAction action {
            get { return this.actionField; }
            set { this.actionField = value; this.RaisePropertyChanged("action"); }
        }

        private bool actionSpecifiedField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actionSpecified {
            get { return this.actionSpecifiedField; }
            set { this.actionSpecifiedField = value; this.RaisePropertyChanged("actionSpecified"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/SalesOrder")]
    public partial class AxdEntity_DocuRefHeader : object, System.ComponentModel.INotifyPropertyChanged {

        private string classField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @class {
            get { return this.classField; }
            set { this.classField = value; this.RaisePropertyChanged("class"); }
        }

        private AxdEnum_AxdEntityAction actionField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AxdEnum_AxdEntityAction action {
            get { return this.actionField; }
            set { this.actionField = value; this.RaisePropertyChanged("action"); }
        }

        private bool actionSpecifiedField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actionSpecified {
            get { return this.actionSpecifiedField; }
            set { this.actionSpecifiedField = value; this.RaisePropertyChanged("actionSpecified"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/SalesOrder")]
    public partial class AxdEntity_MarkupTransHeader : object, System.ComponentModel.INotifyPropertyChanged {

        private string classField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @class {
            get { return this.classField; }
            set { this.classField = value; this.RaisePropertyChanged("class"); }
        }

        private AxdEnum_AxdEntityAction actionField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AxdEnum_AxdEntityAction action {
            get { return this.actionField; }
            set { this.actionField = value; this.RaisePropertyChanged("action"); }
        }

        private bool actionSpecifiedField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actionSpecified {
            get { return this.actionSpecifiedField; }
            set { this.actionSpecifiedField = value; this.RaisePropertyChanged("actionSpecified"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/SalesOrder")]
    public partial class AxdEntity_CreditCardAuthTrans : object, System.ComponentModel.INotifyPropertyChanged {

        private string classField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @class {
            get { return this.classField; }
            set { this.classField = value; this.RaisePropertyChanged("class"); }
        }

        private AxdEnum_AxdEntityAction actionField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AxdEnum_AxdEntityAction action {
            get { return this.actionField; }
            set { this.actionField = value; this.RaisePropertyChanged("action"); }
        }

        private bool actionSpecifiedField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actionSpecified {
            get { return this.actionSpecifiedField; }
            set { this.actionSpecifiedField = value; this.RaisePropertyChanged("actionSpecified"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Customer")]
    public partial class AxdEntity_DirPartyContactInfoView : object, System.ComponentModel.INotifyPropertyChanged {

        private string classField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @class {
            get { return this.classField; }
            set { this.classField = value; this.RaisePropertyChanged("class"); }
        }

        private AxdEnum_AxdEntityAction actionField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AxdEnum_AxdEntityAction action {
            get { return this.actionField; }
            set { this.actionField = value; this.RaisePropertyChanged("action"); }
        }

        private bool actionSpecifiedField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actionSpecified {
            get { return this.actionSpecifiedField; }
            set { this.actionSpecifiedField = value; this.RaisePropertyChanged("actionSpecified"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Customer")]
    public partial class AxdEntity_OrganizationName : object, System.ComponentModel.INotifyPropertyChanged {

        private string classField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @class {
            get { return this.classField; }
            set { this.classField = value; this.RaisePropertyChanged("class"); }
        }

        private AxdEnum_AxdEntityAction actionField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AxdEnum_AxdEntityAction action {
            get { return this.actionField; }
            set { this.actionField = value; this.RaisePropertyChanged("action"); }
        }

        private bool actionSpecifiedField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actionSpecified {
            get { return this.actionSpecifiedField; }
            set { this.actionSpecifiedField = value; this.RaisePropertyChanged("actionSpecified"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Customer")]
    public partial class AxdEntity_DirParty_DirPerson : AxdEntity_DirParty_DirPartyTable {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public partial class AxdExtType_EffectiveDateTime : object, System.ComponentModel.INotifyPropertyChanged {

        private System.DateTime localDateTimeField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime localDateTime {
            get { return this.localDateTimeField; }
            set { this.localDateTimeField = value; this.RaisePropertyChanged("localDateTime"); }
        }

        private AxdEnum_Timezone timezoneField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AxdEnum_Timezone timezone {
            get { return this.timezoneField; }
            set { this.timezoneField = value; this.RaisePropertyChanged("timezone"); }
        }

        private System.DateTime valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public System.DateTime Value {
            get { return this.valueField; }
            set { this.valueField = value; this.RaisePropertyChanged("Value"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public partial class AxdExtType_ExpirationDateTime : object, System.ComponentModel.INotifyPropertyChanged {

        private System.DateTime localDateTimeField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime localDateTime {
            get { return this.localDateTimeField; }
            set { this.localDateTimeField = value; this.RaisePropertyChanged("localDateTime"); }
        }

        private AxdEnum_Timezone timezoneField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AxdEnum_Timezone timezone {
            get { return this.timezoneField; }
            set { this.timezoneField = value; this.RaisePropertyChanged("timezone"); }
        }

        private System.DateTime valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public System.DateTime Value {
            get { return this.valueField; }
            set { this.valueField = value; this.RaisePropertyChanged("Value"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public partial class AxdType_DimensionAttributeValueSet : object, System.ComponentModel.INotifyPropertyChanged {

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public partial class AxdEntityKey_LogisticsPostalAddress : object, System.ComponentModel.INotifyPropertyChanged {

        private string location_LocationIdField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Location_LocationId {
            get { return this.location_LocationIdField; }
            set { this.location_LocationIdField = value; this.RaisePropertyChanged("Location_LocationId"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
