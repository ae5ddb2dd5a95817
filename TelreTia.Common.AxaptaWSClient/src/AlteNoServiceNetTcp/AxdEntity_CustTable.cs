namespace TelreTia.Common.AxaptaWSClient.AlteNoServiceNetTcp {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Customer")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AxdEntity_CustTable : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string _DocumentHashField;
        
        private string accountNumField;
        
        private System.Nullable<AxdEnum_CustAccountStatement> accountStatementField;
        
        private bool accountStatementFieldSpecified;
        
        private System.Nullable<AxdExtType_SelnoviaIntegrationEmmaTvinn> selnoviaIntegrationEmmaTvinnField;
        
        private bool selnoviaIntegrationEmmaTvinnFieldSpecified;
        
        private string authorityOffice_ITField;
        
        private string bankAccountField;
        
        private string bankCentralBankPurposeCodeField;
        
        private string bankCentralBankPurposeTextField;
        
        private string bankCustPaymIdTableField;
        
        private string birthCountyCode_ITField;
        
        private System.Nullable<System.DateTime> birthDate_ITField;
        
        private bool birthDate_ITFieldSpecified;
        
        private string birthPlace_ITField;
        
        private System.Nullable<AxdExtType_CustBlocked> blockedField;
        
        private bool blockedFieldSpecified;
        
        private string cashDiscField;
        
        private System.Nullable<int> cashDiscBaseDaysField;
        
        private bool cashDiscBaseDaysFieldSpecified;
        
        private string cCMNum_BRField;
        
        private string clearingPeriodField;
        
        private string cNAE_BRField;
        
        private string cNPJCPFNum_BRField;
        
        private string commercialRegisterField;
        
        private string commercialRegisterInsetNumberField;
        
        private string commercialRegisterSectionField;
        
        private string commissionGroupField;
        
        private string companyChainIdField;
        
        private string companyIdSiretField;
        
        private string companyNAFCodeField;
        
        private System.Nullable<AxdEnum_CompanyType_MX> companyType_MXField;
        
        private bool companyType_MXFieldSpecified;
        
        private System.Nullable<int> consDay_JPField;
        
        private bool consDay_JPFieldSpecified;
        
        private string contactPersonIdField;
        
        private System.Nullable<decimal> creditMaxField;
        
        private bool creditMaxFieldSpecified;
        
        private string creditRatingField;
        
        private string curp_MXField;
        
        private string currencyField;
        
        private string custClassificationIdField;
        
        private System.Nullable<AxdExtType_CustExcludeCollectionFee> custExcludeCollectionFeeField;
        
        private bool custExcludeCollectionFeeFieldSpecified;
        
        private System.Nullable<AxdExtType_CustExcludeInterestCharges> custExcludeInterestChargesField;
        
        private bool custExcludeInterestChargesFieldSpecified;
        
        private System.Nullable<AxdExtType_CustVendFinalUser_BR> custFinalUser_BRField;
        
        private bool custFinalUser_BRFieldSpecified;
        
        private string custGroupField;
        
        private string custItemGroupIdField;
        
        private System.Nullable<AxdEnum_CustWhtContributionType_BR> custWhtContributionType_BRField;
        
        private bool custWhtContributionType_BRFieldSpecified;
        
        private string dAXIntegrationIdField;
        
        private AxdType_DimensionAttributeValueSet defaultDimensionField;
        
        private string defaultDirectDebitMandateField;
        
        private string defaultInventStatusIdField;
        
        private string destinationCodeIdField;
        
        private string dlvModeField;
        
        private string dlvReasonField;
        
        private string dlvTermField;
        
        private System.Nullable<AxdExtType_NoYesId> eInvoiceField;
        
        private bool eInvoiceFieldSpecified;
        
        private string einvoiceEANNumField;
        
        private System.Nullable<AxdExtType_NoYesId> eInvoiceRegister_ITField;
        
        private bool eInvoiceRegister_ITFieldSpecified;
        
        private string endDiscField;
        
        private string enterpriseCodeField;
        
        private string enterpriseNumberField;
        
        private System.Nullable<int> entityIdField;
        
        private bool entityIdFieldSpecified;
        
        private System.Nullable<AxdExtType_EntryCertificateRequired_W> entryCertificateRequired_WField;
        
        private bool entryCertificateRequired_WFieldSpecified;
        
        private System.Nullable<AxdExtType_PlExportSales> exportSales_PLField;
        
        private bool exportSales_PLFieldSpecified;
        
        private System.Nullable<AxdExtType_TMSExpressBillofLading> expressBillOfLadingField;
        
        private bool expressBillOfLadingFieldSpecified;
        
        private string factoringAccountField;
        
        private string fineCode_BRField;
        
        private string fiscalCodeField;
        
        private System.Nullable<AxdEnum_PlFiscalDocType> fiscalDocType_PLField;
        
        private bool fiscalDocType_PLFieldSpecified;
        
        private System.Nullable<AxdExtType_ForecastDMPInclude> forecastDMPIncludeField;
        
        private bool forecastDMPIncludeFieldSpecified;
        
        private string foreignerId_BRField;
        
        private System.Nullable<AxdExtType_ForeignResident_RU> foreignResident_RUField;
        
        private bool foreignResident_RUFieldSpecified;
        
        private string foreignTaxRegistration_MXField;
        
        private string freightZoneField;
        
        private System.Nullable<AxdExtType_GenerateIncomingFiscalDocument_BR> generateIncomingFiscalDocument_BRField;
        
        private bool generateIncomingFiscalDocument_BRFieldSpecified;
        
        private System.Nullable<AxdExtType_PaymentStubInvoiceId> giroTypeField;
        
        private bool giroTypeFieldSpecified;
        
        private System.Nullable<AxdExtType_PaymentStubAccountStatementId> giroTypeAccountStatementField;
        
        private bool giroTypeAccountStatementFieldSpecified;
        
        private System.Nullable<AxdExtType_PaymentStubCollectionId> giroTypeCollectionletterField;
        
        private bool giroTypeCollectionletterFieldSpecified;
        
        private System.Nullable<AxdExtType_PaymentStubInvoiceId> giroTypeFreeTextInvoiceField;
        
        private bool giroTypeFreeTextInvoiceFieldSpecified;
        
        private System.Nullable<AxdExtType_PaymentStubInterestId> giroTypeInterestNoteField;
        
        private bool giroTypeInterestNoteFieldSpecified;
        
        private System.Nullable<AxdExtType_PaymentStubProjId> giroTypeProjInvoiceField;
        
        private bool giroTypeProjInvoiceFieldSpecified;
        
        private System.Nullable<AxdExtType_ICMSContributor_BR> iCMSContributor_BRField;
        
        private bool iCMSContributor_BRFieldSpecified;
        
        private string identificationNumberField;
        
        private string iENum_BRField;
        
        private System.Nullable<AxdExtType_InclTax> inclTaxField;
        
        private bool inclTaxFieldSpecified;
        
        private string iNSSCEI_BRField;
        
        private string intBank_LVField;
        
        private System.Nullable<AxdExtType_InterCompanyAllowIndirectCreation> interCompanyAllowIndirectCreationField;
        
        private bool interCompanyAllowIndirectCreationFieldSpecified;
        
        private System.Nullable<AxdExtType_InterCompanyAutoCreateOrders> interCompanyAutoCreateOrdersField;
        
        private bool interCompanyAutoCreateOrdersFieldSpecified;
        
        private System.Nullable<AxdExtType_InterCompanyDirectDelivery> interCompanyDirectDeliveryField;
        
        private bool interCompanyDirectDeliveryFieldSpecified;
        
        private string interestCode_BRField;
        
        private string inventLocationField;
        
        private string inventSiteIdField;
        
        private string invoiceAccountField;
        
        private System.Nullable<AxdExtType_CustInvoiceAddress> invoiceAddressField;
        
        private bool invoiceAddressFieldSpecified;
        
        private System.Nullable<AxdEnum_SalesInvoicePostingType_RU> invoicePostingType_RUField;
        
        private bool invoicePostingType_RUFieldSpecified;
        
        private System.Nullable<AxdExtType_IssueOwnEntryCertificate_W> issueOwnEntryCertificate_WField;
        
        private bool issueOwnEntryCertificate_WFieldSpecified;
        
        private string issuerCountry_HUField;
        
        private string lineDiscField;
        
        private string lineOfBusinessIdField;
        
        private string lvPaymTransCodesField;
        
        private string mainContactPersonnelNumberField;
        
        private string mainContactWorkerField;
        
        private System.Nullable<AxdExtType_MandatoryCreditLimit> mandatoryCreditLimitField;
        
        private bool mandatoryCreditLimitFieldSpecified;
        
        private System.Nullable<AxdExtType_PlMandatoryVatDate> mandatoryVatDate_PLField;
        
        private bool mandatoryVatDate_PLFieldSpecified;
        
        private string markupGroupField;
        
        private string mCRMergedParentField;
        
        private string mCRMergedRootField;
        
        private string memoField;
        
        private string multiLineDiscField;
        
        private string nameField;
        
        private string nIT_BRField;
        
        private string numberSequenceGroupField;
        
        private System.Nullable<AxdExtType_OneTimeCustomer> oneTimeCustomerField;
        
        private bool oneTimeCustomerFieldSpecified;
        
        private string orderEntryDeadlineGroupIdField;
        
        private string orgIdField;
        
        private string ourAccountNumField;
        
        private System.Nullable<AxdExtType_PlPackageDepositExcempt> packageDepositExcempt_PLField;
        
        private bool packageDepositExcempt_PLFieldSpecified;
        
        private string packMaterialFeeLicenseNumField;
        
        private string partyField;
        
        private string partyCountryField;
        
        private string partyStateField;
        
        private string passportNo_HUField;
        
        private string paymDayIdField;
        
        private string paymentReference_EEField;
        
        private string paymModeField;
        
        private string paymSchedField;
        
        private string paymSpecField;
        
        private string paymTermIdField;
        
        private string pBACustGroupIdField;
        
        private string pdsCustRebateGroupIdField;
        
        private System.Nullable<AxdExtType_PdsFreightAccrued> pdsFreightAccruedField;
        
        private bool pdsFreightAccruedFieldSpecified;
        
        private string pdsRebateTMAGroupField;
        
        private System.Nullable<AxdEnum_EFDocPresenceType_BR> presenceType_BRField;
        
        private bool presenceType_BRFieldSpecified;
        
        private string priceGroupField;
        
        private System.Nullable<long> recIdField;
        
        private bool recIdFieldSpecified;
        
        private System.Nullable<int> recVersionField;
        
        private bool recVersionFieldSpecified;
        
        private string regNum_WField;
        
        private string residenceForeignCountryRegionId_ITField;
        
        private string rfc_MXField;
        
        private string salesCalendarIdField;
        
        private string salesDistrictIdField;
        
        private string salesGroupField;
        
        private string salesPoolIdField;
        
        private string scribeCRMKeyField;
        
        private string segmentIdField;
        
        private System.Nullable<AxdExtType_TaxServiceCodeOnDlvAddress_BR> serviceCodeOnDlvAddress_BRField;
        
        private bool serviceCodeOnDlvAddress_BRFieldSpecified;
        
        private string shipCarrierAccountField;
        
        private string shipCarrierAccountCodeField;
        
        private System.Nullable<AxdExtType_ShipCarrierBlindShipment> shipCarrierBlindShipmentField;
        
        private bool shipCarrierBlindShipmentFieldSpecified;
        
        private System.Nullable<AxdExtType_ShipCarrierFuelSurcharge> shipCarrierFuelSurchargeField;
        
        private bool shipCarrierFuelSurchargeFieldSpecified;
        
        private string shipCarrierIdField;
        
        private string stateInscription_MXField;
        
        private string statisticsGroupField;
        
        private string subsegmentIdField;
        
        private System.Nullable<AxdExtType_CustSuframa_BR> suframa_BRField;
        
        private bool suframa_BRFieldSpecified;
        
        private string suframaNumber_BRField;
        
        private System.Nullable<AxdEnum_NoYes> suframaPISCOFINS_BRField;
        
        private bool suframaPISCOFINS_BRFieldSpecified;
        
        private string suppItemGroupIdField;
        
        private string syncEntityIdField;
        
        private System.Nullable<long> syncVersionField;
        
        private bool syncVersionFieldSpecified;
        
        private string taxBorderNumber_FIField;
        
        private string taxGroupField;
        
        private string taxGSTReliefGroupHeading_MYField;
        
        private string taxLicenseNumField;
        
        private string taxPeriodPaymentCode_PLField;
        
        private System.Nullable<AxdExtType_NoYesId> taxWithholdCalculate_INField;
        
        private bool taxWithholdCalculate_INFieldSpecified;
        
        private System.Nullable<AxdExtType_TaxWithholdCalculate_TH> taxWithholdCalculate_THField;
        
        private bool taxWithholdCalculate_THFieldSpecified;
        
        private string taxWithholdGroup_THField;
        
        private System.Nullable<AxdExtType_UnitedVATInvoice_LT> unitedVATInvoice_LTField;
        
        private bool unitedVATInvoice_LTFieldSpecified;
        
        private System.Nullable<AxdEnum_UseCashDisc> useCashDiscField;
        
        private bool useCashDiscFieldSpecified;
        
        private string vATNumField;
        
        private string vendAccountField;
        
        private System.Nullable<AxdEnum_ECPsalesOrdersViewType> webSalesOrderDisplayField;
        
        private bool webSalesOrderDisplayFieldSpecified;
        
        private AxdEntity_DirParty_DirPartyTable[] dirPartyField;
        
        private string classField;
        
        private AxdEnum_AxdEntityAction actionField;
        
        private bool actionFieldSpecified;
        
        public AxdEntity_CustTable() {
            this.classField = "entity";
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string _DocumentHash {
            get {
                return this._DocumentHashField;
            }
            set {
                this._DocumentHashField = value;
                this.RaisePropertyChanged("_DocumentHash");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string AccountNum {
            get {
                return this.accountNumField;
            }
            set {
                this.accountNumField = value;
                this.RaisePropertyChanged("AccountNum");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public System.Nullable<AxdEnum_CustAccountStatement> AccountStatement {
            get {
                return this.accountStatementField;
            }
            set {
                this.accountStatementField = value;
                this.RaisePropertyChanged("AccountStatement");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AccountStatementSpecified {
            get {
                return this.accountStatementFieldSpecified;
            }
            set {
                this.accountStatementFieldSpecified = value;
                this.RaisePropertyChanged("AccountStatementSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<AxdExtType_SelnoviaIntegrationEmmaTvinn> SelnoviaIntegrationEmmaTvinn {
            get {
                return this.selnoviaIntegrationEmmaTvinnField;
            }
            set {
                this.selnoviaIntegrationEmmaTvinnField = value;
                this.RaisePropertyChanged("SelnoviaIntegrationEmmaTvinn");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SelnoviaIntegrationEmmaTvinnSpecified {
            get {
                return this.selnoviaIntegrationEmmaTvinnFieldSpecified;
            }
            set {
                this.selnoviaIntegrationEmmaTvinnFieldSpecified = value;
                this.RaisePropertyChanged("SelnoviaIntegrationEmmaTvinnSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string AuthorityOffice_IT {
            get {
                return this.authorityOffice_ITField;
            }
            set {
                this.authorityOffice_ITField = value;
                this.RaisePropertyChanged("AuthorityOffice_IT");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string BankAccount {
            get {
                return this.bankAccountField;
            }
            set {
                this.bankAccountField = value;
                this.RaisePropertyChanged("BankAccount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string BankCentralBankPurposeCode {
            get {
                return this.bankCentralBankPurposeCodeField;
            }
            set {
                this.bankCentralBankPurposeCodeField = value;
                this.RaisePropertyChanged("BankCentralBankPurposeCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string BankCentralBankPurposeText {
            get {
                return this.bankCentralBankPurposeTextField;
            }
            set {
                this.bankCentralBankPurposeTextField = value;
                this.RaisePropertyChanged("BankCentralBankPurposeText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string BankCustPaymIdTable {
            get {
                return this.bankCustPaymIdTableField;
            }
            set {
                this.bankCustPaymIdTableField = value;
                this.RaisePropertyChanged("BankCustPaymIdTable");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string BirthCountyCode_IT {
            get {
                return this.birthCountyCode_ITField;
            }
            set {
                this.birthCountyCode_ITField = value;
                this.RaisePropertyChanged("BirthCountyCode_IT");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=10)]
        public System.Nullable<System.DateTime> BirthDate_IT {
            get {
                return this.birthDate_ITField;
            }
            set {
                this.birthDate_ITField = value;
                this.RaisePropertyChanged("BirthDate_IT");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BirthDate_ITSpecified {
            get {
                return this.birthDate_ITFieldSpecified;
            }
            set {
                this.birthDate_ITFieldSpecified = value;
                this.RaisePropertyChanged("BirthDate_ITSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string BirthPlace_IT {
            get {
                return this.birthPlace_ITField;
            }
            set {
                this.birthPlace_ITField = value;
                this.RaisePropertyChanged("BirthPlace_IT");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public System.Nullable<AxdExtType_CustBlocked> Blocked {
            get {
                return this.blockedField;
            }
            set {
                this.blockedField = value;
                this.RaisePropertyChanged("Blocked");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlockedSpecified {
            get {
                return this.blockedFieldSpecified;
            }
            set {
                this.blockedFieldSpecified = value;
                this.RaisePropertyChanged("BlockedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string CashDisc {
            get {
                return this.cashDiscField;
            }
            set {
                this.cashDiscField = value;
                this.RaisePropertyChanged("CashDisc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public System.Nullable<int> CashDiscBaseDays {
            get {
                return this.cashDiscBaseDaysField;
            }
            set {
                this.cashDiscBaseDaysField = value;
                this.RaisePropertyChanged("CashDiscBaseDays");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CashDiscBaseDaysSpecified {
            get {
                return this.cashDiscBaseDaysFieldSpecified;
            }
            set {
                this.cashDiscBaseDaysFieldSpecified = value;
                this.RaisePropertyChanged("CashDiscBaseDaysSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public string CCMNum_BR {
            get {
                return this.cCMNum_BRField;
            }
            set {
                this.cCMNum_BRField = value;
                this.RaisePropertyChanged("CCMNum_BR");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string ClearingPeriod {
            get {
                return this.clearingPeriodField;
            }
            set {
                this.clearingPeriodField = value;
                this.RaisePropertyChanged("ClearingPeriod");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public string CNAE_BR {
            get {
                return this.cNAE_BRField;
            }
            set {
                this.cNAE_BRField = value;
                this.RaisePropertyChanged("CNAE_BR");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
        public string CNPJCPFNum_BR {
            get {
                return this.cNPJCPFNum_BRField;
            }
            set {
                this.cNPJCPFNum_BRField = value;
                this.RaisePropertyChanged("CNPJCPFNum_BR");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
        public string CommercialRegister {
            get {
                return this.commercialRegisterField;
            }
            set {
                this.commercialRegisterField = value;
                this.RaisePropertyChanged("CommercialRegister");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=20)]
        public string CommercialRegisterInsetNumber {
            get {
                return this.commercialRegisterInsetNumberField;
            }
            set {
                this.commercialRegisterInsetNumberField = value;
                this.RaisePropertyChanged("CommercialRegisterInsetNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=21)]
        public string CommercialRegisterSection {
            get {
                return this.commercialRegisterSectionField;
            }
            set {
                this.commercialRegisterSectionField = value;
                this.RaisePropertyChanged("CommercialRegisterSection");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=22)]
        public string CommissionGroup {
            get {
                return this.commissionGroupField;
            }
            set {
                this.commissionGroupField = value;
                this.RaisePropertyChanged("CommissionGroup");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=23)]
        public string CompanyChainId {
            get {
                return this.companyChainIdField;
            }
            set {
                this.companyChainIdField = value;
                this.RaisePropertyChanged("CompanyChainId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=24)]
        public string CompanyIdSiret {
            get {
                return this.companyIdSiretField;
            }
            set {
                this.companyIdSiretField = value;
                this.RaisePropertyChanged("CompanyIdSiret");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=25)]
        public string CompanyNAFCode {
            get {
                return this.companyNAFCodeField;
            }
            set {
                this.companyNAFCodeField = value;
                this.RaisePropertyChanged("CompanyNAFCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=26)]
        public System.Nullable<AxdEnum_CompanyType_MX> CompanyType_MX {
            get {
                return this.companyType_MXField;
            }
            set {
                this.companyType_MXField = value;
                this.RaisePropertyChanged("CompanyType_MX");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CompanyType_MXSpecified {
            get {
                return this.companyType_MXFieldSpecified;
            }
            set {
                this.companyType_MXFieldSpecified = value;
                this.RaisePropertyChanged("CompanyType_MXSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=27)]
        public System.Nullable<int> ConsDay_JP {
            get {
                return this.consDay_JPField;
            }
            set {
                this.consDay_JPField = value;
                this.RaisePropertyChanged("ConsDay_JP");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConsDay_JPSpecified {
            get {
                return this.consDay_JPFieldSpecified;
            }
            set {
                this.consDay_JPFieldSpecified = value;
                this.RaisePropertyChanged("ConsDay_JPSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=28)]
        public string ContactPersonId {
            get {
                return this.contactPersonIdField;
            }
            set {
                this.contactPersonIdField = value;
                this.RaisePropertyChanged("ContactPersonId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=29)]
        public System.Nullable<decimal> CreditMax {
            get {
                return this.creditMaxField;
            }
            set {
                this.creditMaxField = value;
                this.RaisePropertyChanged("CreditMax");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreditMaxSpecified {
            get {
                return this.creditMaxFieldSpecified;
            }
            set {
                this.creditMaxFieldSpecified = value;
                this.RaisePropertyChanged("CreditMaxSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=30)]
        public string CreditRating {
            get {
                return this.creditRatingField;
            }
            set {
                this.creditRatingField = value;
                this.RaisePropertyChanged("CreditRating");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=31)]
        public string Curp_MX {
            get {
                return this.curp_MXField;
            }
            set {
                this.curp_MXField = value;
                this.RaisePropertyChanged("Curp_MX");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=32)]
        public string Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("Currency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=33)]
        public string CustClassificationId {
            get {
                return this.custClassificationIdField;
            }
            set {
                this.custClassificationIdField = value;
                this.RaisePropertyChanged("CustClassificationId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=34)]
        public System.Nullable<AxdExtType_CustExcludeCollectionFee> CustExcludeCollectionFee {
            get {
                return this.custExcludeCollectionFeeField;
            }
            set {
                this.custExcludeCollectionFeeField = value;
                this.RaisePropertyChanged("CustExcludeCollectionFee");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustExcludeCollectionFeeSpecified {
            get {
                return this.custExcludeCollectionFeeFieldSpecified;
            }
            set {
                this.custExcludeCollectionFeeFieldSpecified = value;
                this.RaisePropertyChanged("CustExcludeCollectionFeeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=35)]
        public System.Nullable<AxdExtType_CustExcludeInterestCharges> CustExcludeInterestCharges {
            get {
                return this.custExcludeInterestChargesField;
            }
            set {
                this.custExcludeInterestChargesField = value;
                this.RaisePropertyChanged("CustExcludeInterestCharges");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustExcludeInterestChargesSpecified {
            get {
                return this.custExcludeInterestChargesFieldSpecified;
            }
            set {
                this.custExcludeInterestChargesFieldSpecified = value;
                this.RaisePropertyChanged("CustExcludeInterestChargesSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=36)]
        public System.Nullable<AxdExtType_CustVendFinalUser_BR> CustFinalUser_BR {
            get {
                return this.custFinalUser_BRField;
            }
            set {
                this.custFinalUser_BRField = value;
                this.RaisePropertyChanged("CustFinalUser_BR");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustFinalUser_BRSpecified {
            get {
                return this.custFinalUser_BRFieldSpecified;
            }
            set {
                this.custFinalUser_BRFieldSpecified = value;
                this.RaisePropertyChanged("CustFinalUser_BRSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public string CustGroup {
            get {
                return this.custGroupField;
            }
            set {
                this.custGroupField = value;
                this.RaisePropertyChanged("CustGroup");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=38)]
        public string CustItemGroupId {
            get {
                return this.custItemGroupIdField;
            }
            set {
                this.custItemGroupIdField = value;
                this.RaisePropertyChanged("CustItemGroupId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=39)]
        public System.Nullable<AxdEnum_CustWhtContributionType_BR> CustWhtContributionType_BR {
            get {
                return this.custWhtContributionType_BRField;
            }
            set {
                this.custWhtContributionType_BRField = value;
                this.RaisePropertyChanged("CustWhtContributionType_BR");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustWhtContributionType_BRSpecified {
            get {
                return this.custWhtContributionType_BRFieldSpecified;
            }
            set {
                this.custWhtContributionType_BRFieldSpecified = value;
                this.RaisePropertyChanged("CustWhtContributionType_BRSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=40)]
        public string DAXIntegrationId {
            get {
                return this.dAXIntegrationIdField;
            }
            set {
                this.dAXIntegrationIdField = value;
                this.RaisePropertyChanged("DAXIntegrationId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=41)]
        public AxdType_DimensionAttributeValueSet DefaultDimension {
            get {
                return this.defaultDimensionField;
            }
            set {
                this.defaultDimensionField = value;
                this.RaisePropertyChanged("DefaultDimension");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=42)]
        public string DefaultDirectDebitMandate {
            get {
                return this.defaultDirectDebitMandateField;
            }
            set {
                this.defaultDirectDebitMandateField = value;
                this.RaisePropertyChanged("DefaultDirectDebitMandate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=43)]
        public string DefaultInventStatusId {
            get {
                return this.defaultInventStatusIdField;
            }
            set {
                this.defaultInventStatusIdField = value;
                this.RaisePropertyChanged("DefaultInventStatusId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=44)]
        public string DestinationCodeId {
            get {
                return this.destinationCodeIdField;
            }
            set {
                this.destinationCodeIdField = value;
                this.RaisePropertyChanged("DestinationCodeId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=45)]
        public string DlvMode {
            get {
                return this.dlvModeField;
            }
            set {
                this.dlvModeField = value;
                this.RaisePropertyChanged("DlvMode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=46)]
        public string DlvReason {
            get {
                return this.dlvReasonField;
            }
            set {
                this.dlvReasonField = value;
                this.RaisePropertyChanged("DlvReason");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=47)]
        public string DlvTerm {
            get {
                return this.dlvTermField;
            }
            set {
                this.dlvTermField = value;
                this.RaisePropertyChanged("DlvTerm");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=48)]
        public System.Nullable<AxdExtType_NoYesId> EInvoice {
            get {
                return this.eInvoiceField;
            }
            set {
                this.eInvoiceField = value;
                this.RaisePropertyChanged("EInvoice");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EInvoiceSpecified {
            get {
                return this.eInvoiceFieldSpecified;
            }
            set {
                this.eInvoiceFieldSpecified = value;
                this.RaisePropertyChanged("EInvoiceSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=49)]
        public string EinvoiceEANNum {
            get {
                return this.einvoiceEANNumField;
            }
            set {
                this.einvoiceEANNumField = value;
                this.RaisePropertyChanged("EinvoiceEANNum");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=50)]
        public System.Nullable<AxdExtType_NoYesId> EInvoiceRegister_IT {
            get {
                return this.eInvoiceRegister_ITField;
            }
            set {
                this.eInvoiceRegister_ITField = value;
                this.RaisePropertyChanged("EInvoiceRegister_IT");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EInvoiceRegister_ITSpecified {
            get {
                return this.eInvoiceRegister_ITFieldSpecified;
            }
            set {
                this.eInvoiceRegister_ITFieldSpecified = value;
                this.RaisePropertyChanged("EInvoiceRegister_ITSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=51)]
        public string EndDisc {
            get {
                return this.endDiscField;
            }
            set {
                this.endDiscField = value;
                this.RaisePropertyChanged("EndDisc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=52)]
        public string EnterpriseCode {
            get {
                return this.enterpriseCodeField;
            }
            set {
                this.enterpriseCodeField = value;
                this.RaisePropertyChanged("EnterpriseCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=53)]
        public string EnterpriseNumber {
            get {
                return this.enterpriseNumberField;
            }
            set {
                this.enterpriseNumberField = value;
                this.RaisePropertyChanged("EnterpriseNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=54)]
        public System.Nullable<int> EntityId {
            get {
                return this.entityIdField;
            }
            set {
                this.entityIdField = value;
                this.RaisePropertyChanged("EntityId");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EntityIdSpecified {
            get {
                return this.entityIdFieldSpecified;
            }
            set {
                this.entityIdFieldSpecified = value;
                this.RaisePropertyChanged("EntityIdSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=55)]
        public System.Nullable<AxdExtType_EntryCertificateRequired_W> EntryCertificateRequired_W {
            get {
                return this.entryCertificateRequired_WField;
            }
            set {
                this.entryCertificateRequired_WField = value;
                this.RaisePropertyChanged("EntryCertificateRequired_W");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EntryCertificateRequired_WSpecified {
            get {
                return this.entryCertificateRequired_WFieldSpecified;
            }
            set {
                this.entryCertificateRequired_WFieldSpecified = value;
                this.RaisePropertyChanged("EntryCertificateRequired_WSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=56)]
        public System.Nullable<AxdExtType_PlExportSales> ExportSales_PL {
            get {
                return this.exportSales_PLField;
            }
            set {
                this.exportSales_PLField = value;
                this.RaisePropertyChanged("ExportSales_PL");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExportSales_PLSpecified {
            get {
                return this.exportSales_PLFieldSpecified;
            }
            set {
                this.exportSales_PLFieldSpecified = value;
                this.RaisePropertyChanged("ExportSales_PLSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=57)]
        public System.Nullable<AxdExtType_TMSExpressBillofLading> ExpressBillOfLading {
            get {
                return this.expressBillOfLadingField;
            }
            set {
                this.expressBillOfLadingField = value;
                this.RaisePropertyChanged("ExpressBillOfLading");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpressBillOfLadingSpecified {
            get {
                return this.expressBillOfLadingFieldSpecified;
            }
            set {
                this.expressBillOfLadingFieldSpecified = value;
                this.RaisePropertyChanged("ExpressBillOfLadingSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=58)]
        public string FactoringAccount {
            get {
                return this.factoringAccountField;
            }
            set {
                this.factoringAccountField = value;
                this.RaisePropertyChanged("FactoringAccount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=59)]
        public string FineCode_BR {
            get {
                return this.fineCode_BRField;
            }
            set {
                this.fineCode_BRField = value;
                this.RaisePropertyChanged("FineCode_BR");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=60)]
        public string FiscalCode {
            get {
                return this.fiscalCodeField;
            }
            set {
                this.fiscalCodeField = value;
                this.RaisePropertyChanged("FiscalCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=61)]
        public System.Nullable<AxdEnum_PlFiscalDocType> FiscalDocType_PL {
            get {
                return this.fiscalDocType_PLField;
            }
            set {
                this.fiscalDocType_PLField = value;
                this.RaisePropertyChanged("FiscalDocType_PL");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FiscalDocType_PLSpecified {
            get {
                return this.fiscalDocType_PLFieldSpecified;
            }
            set {
                this.fiscalDocType_PLFieldSpecified = value;
                this.RaisePropertyChanged("FiscalDocType_PLSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=62)]
        public System.Nullable<AxdExtType_ForecastDMPInclude> ForecastDMPInclude {
            get {
                return this.forecastDMPIncludeField;
            }
            set {
                this.forecastDMPIncludeField = value;
                this.RaisePropertyChanged("ForecastDMPInclude");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ForecastDMPIncludeSpecified {
            get {
                return this.forecastDMPIncludeFieldSpecified;
            }
            set {
                this.forecastDMPIncludeFieldSpecified = value;
                this.RaisePropertyChanged("ForecastDMPIncludeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=63)]
        public string ForeignerId_BR {
            get {
                return this.foreignerId_BRField;
            }
            set {
                this.foreignerId_BRField = value;
                this.RaisePropertyChanged("ForeignerId_BR");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=64)]
        public System.Nullable<AxdExtType_ForeignResident_RU> ForeignResident_RU {
            get {
                return this.foreignResident_RUField;
            }
            set {
                this.foreignResident_RUField = value;
                this.RaisePropertyChanged("ForeignResident_RU");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ForeignResident_RUSpecified {
            get {
                return this.foreignResident_RUFieldSpecified;
            }
            set {
                this.foreignResident_RUFieldSpecified = value;
                this.RaisePropertyChanged("ForeignResident_RUSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=65)]
        public string ForeignTaxRegistration_MX {
            get {
                return this.foreignTaxRegistration_MXField;
            }
            set {
                this.foreignTaxRegistration_MXField = value;
                this.RaisePropertyChanged("ForeignTaxRegistration_MX");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=66)]
        public string FreightZone {
            get {
                return this.freightZoneField;
            }
            set {
                this.freightZoneField = value;
                this.RaisePropertyChanged("FreightZone");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=67)]
        public System.Nullable<AxdExtType_GenerateIncomingFiscalDocument_BR> GenerateIncomingFiscalDocument_BR {
            get {
                return this.generateIncomingFiscalDocument_BRField;
            }
            set {
                this.generateIncomingFiscalDocument_BRField = value;
                this.RaisePropertyChanged("GenerateIncomingFiscalDocument_BR");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GenerateIncomingFiscalDocument_BRSpecified {
            get {
                return this.generateIncomingFiscalDocument_BRFieldSpecified;
            }
            set {
                this.generateIncomingFiscalDocument_BRFieldSpecified = value;
                this.RaisePropertyChanged("GenerateIncomingFiscalDocument_BRSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=68)]
        public System.Nullable<AxdExtType_PaymentStubInvoiceId> GiroType {
            get {
                return this.giroTypeField;
            }
            set {
                this.giroTypeField = value;
                this.RaisePropertyChanged("GiroType");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GiroTypeSpecified {
            get {
                return this.giroTypeFieldSpecified;
            }
            set {
                this.giroTypeFieldSpecified = value;
                this.RaisePropertyChanged("GiroTypeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=69)]
        public System.Nullable<AxdExtType_PaymentStubAccountStatementId> GiroTypeAccountStatement {
            get {
                return this.giroTypeAccountStatementField;
            }
            set {
                this.giroTypeAccountStatementField = value;
                this.RaisePropertyChanged("GiroTypeAccountStatement");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GiroTypeAccountStatementSpecified {
            get {
                return this.giroTypeAccountStatementFieldSpecified;
            }
            set {
                this.giroTypeAccountStatementFieldSpecified = value;
                this.RaisePropertyChanged("GiroTypeAccountStatementSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=70)]
        public System.Nullable<AxdExtType_PaymentStubCollectionId> GiroTypeCollectionletter {
            get {
                return this.giroTypeCollectionletterField;
            }
            set {
                this.giroTypeCollectionletterField = value;
                this.RaisePropertyChanged("GiroTypeCollectionletter");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GiroTypeCollectionletterSpecified {
            get {
                return this.giroTypeCollectionletterFieldSpecified;
            }
            set {
                this.giroTypeCollectionletterFieldSpecified = value;
                this.RaisePropertyChanged("GiroTypeCollectionletterSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=71)]
        public System.Nullable<AxdExtType_PaymentStubInvoiceId> GiroTypeFreeTextInvoice {
            get {
                return this.giroTypeFreeTextInvoiceField;
            }
            set {
                this.giroTypeFreeTextInvoiceField = value;
                this.RaisePropertyChanged("GiroTypeFreeTextInvoice");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GiroTypeFreeTextInvoiceSpecified {
            get {
                return this.giroTypeFreeTextInvoiceFieldSpecified;
            }
            set {
                this.giroTypeFreeTextInvoiceFieldSpecified = value;
                this.RaisePropertyChanged("GiroTypeFreeTextInvoiceSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=72)]
        public System.Nullable<AxdExtType_PaymentStubInterestId> GiroTypeInterestNote {
            get {
                return this.giroTypeInterestNoteField;
            }
            set {
                this.giroTypeInterestNoteField = value;
                this.RaisePropertyChanged("GiroTypeInterestNote");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GiroTypeInterestNoteSpecified {
            get {
                return this.giroTypeInterestNoteFieldSpecified;
            }
            set {
                this.giroTypeInterestNoteFieldSpecified = value;
                this.RaisePropertyChanged("GiroTypeInterestNoteSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=73)]
        public System.Nullable<AxdExtType_PaymentStubProjId> GiroTypeProjInvoice {
            get {
                return this.giroTypeProjInvoiceField;
            }
            set {
                this.giroTypeProjInvoiceField = value;
                this.RaisePropertyChanged("GiroTypeProjInvoice");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GiroTypeProjInvoiceSpecified {
            get {
                return this.giroTypeProjInvoiceFieldSpecified;
            }
            set {
                this.giroTypeProjInvoiceFieldSpecified = value;
                this.RaisePropertyChanged("GiroTypeProjInvoiceSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=74)]
        public System.Nullable<AxdExtType_ICMSContributor_BR> ICMSContributor_BR {
            get {
                return this.iCMSContributor_BRField;
            }
            set {
                this.iCMSContributor_BRField = value;
                this.RaisePropertyChanged("ICMSContributor_BR");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ICMSContributor_BRSpecified {
            get {
                return this.iCMSContributor_BRFieldSpecified;
            }
            set {
                this.iCMSContributor_BRFieldSpecified = value;
                this.RaisePropertyChanged("ICMSContributor_BRSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=75)]
        public string IdentificationNumber {
            get {
                return this.identificationNumberField;
            }
            set {
                this.identificationNumberField = value;
                this.RaisePropertyChanged("IdentificationNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=76)]
        public string IENum_BR {
            get {
                return this.iENum_BRField;
            }
            set {
                this.iENum_BRField = value;
                this.RaisePropertyChanged("IENum_BR");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=77)]
        public System.Nullable<AxdExtType_InclTax> InclTax {
            get {
                return this.inclTaxField;
            }
            set {
                this.inclTaxField = value;
                this.RaisePropertyChanged("InclTax");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InclTaxSpecified {
            get {
                return this.inclTaxFieldSpecified;
            }
            set {
                this.inclTaxFieldSpecified = value;
                this.RaisePropertyChanged("InclTaxSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=78)]
        public string INSSCEI_BR {
            get {
                return this.iNSSCEI_BRField;
            }
            set {
                this.iNSSCEI_BRField = value;
                this.RaisePropertyChanged("INSSCEI_BR");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=79)]
        public string IntBank_LV {
            get {
                return this.intBank_LVField;
            }
            set {
                this.intBank_LVField = value;
                this.RaisePropertyChanged("IntBank_LV");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=80)]
        public System.Nullable<AxdExtType_InterCompanyAllowIndirectCreation> InterCompanyAllowIndirectCreation {
            get {
                return this.interCompanyAllowIndirectCreationField;
            }
            set {
                this.interCompanyAllowIndirectCreationField = value;
                this.RaisePropertyChanged("InterCompanyAllowIndirectCreation");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InterCompanyAllowIndirectCreationSpecified {
            get {
                return this.interCompanyAllowIndirectCreationFieldSpecified;
            }
            set {
                this.interCompanyAllowIndirectCreationFieldSpecified = value;
                this.RaisePropertyChanged("InterCompanyAllowIndirectCreationSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=81)]
        public System.Nullable<AxdExtType_InterCompanyAutoCreateOrders> InterCompanyAutoCreateOrders {
            get {
                return this.interCompanyAutoCreateOrdersField;
            }
            set {
                this.interCompanyAutoCreateOrdersField = value;
                this.RaisePropertyChanged("InterCompanyAutoCreateOrders");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InterCompanyAutoCreateOrdersSpecified {
            get {
                return this.interCompanyAutoCreateOrdersFieldSpecified;
            }
            set {
                this.interCompanyAutoCreateOrdersFieldSpecified = value;
                this.RaisePropertyChanged("InterCompanyAutoCreateOrdersSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=82)]
        public System.Nullable<AxdExtType_InterCompanyDirectDelivery> InterCompanyDirectDelivery {
            get {
                return this.interCompanyDirectDeliveryField;
            }
            set {
                this.interCompanyDirectDeliveryField = value;
                this.RaisePropertyChanged("InterCompanyDirectDelivery");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InterCompanyDirectDeliverySpecified {
            get {
                return this.interCompanyDirectDeliveryFieldSpecified;
            }
            set {
                this.interCompanyDirectDeliveryFieldSpecified = value;
                this.RaisePropertyChanged("InterCompanyDirectDeliverySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=83)]
        public string InterestCode_BR {
            get {
                return this.interestCode_BRField;
            }
            set {
                this.interestCode_BRField = value;
                this.RaisePropertyChanged("InterestCode_BR");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=84)]
        public string InventLocation {
            get {
                return this.inventLocationField;
            }
            set {
                this.inventLocationField = value;
                this.RaisePropertyChanged("InventLocation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=85)]
        public string InventSiteId {
            get {
                return this.inventSiteIdField;
            }
            set {
                this.inventSiteIdField = value;
                this.RaisePropertyChanged("InventSiteId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=86)]
        public string InvoiceAccount {
            get {
                return this.invoiceAccountField;
            }
            set {
                this.invoiceAccountField = value;
                this.RaisePropertyChanged("InvoiceAccount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=87)]
        public System.Nullable<AxdExtType_CustInvoiceAddress> InvoiceAddress {
            get {
                return this.invoiceAddressField;
            }
            set {
                this.invoiceAddressField = value;
                this.RaisePropertyChanged("InvoiceAddress");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InvoiceAddressSpecified {
            get {
                return this.invoiceAddressFieldSpecified;
            }
            set {
                this.invoiceAddressFieldSpecified = value;
                this.RaisePropertyChanged("InvoiceAddressSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=88)]
        public System.Nullable<AxdEnum_SalesInvoicePostingType_RU> InvoicePostingType_RU {
            get {
                return this.invoicePostingType_RUField;
            }
            set {
                this.invoicePostingType_RUField = value;
                this.RaisePropertyChanged("InvoicePostingType_RU");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InvoicePostingType_RUSpecified {
            get {
                return this.invoicePostingType_RUFieldSpecified;
            }
            set {
                this.invoicePostingType_RUFieldSpecified = value;
                this.RaisePropertyChanged("InvoicePostingType_RUSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=89)]
        public System.Nullable<AxdExtType_IssueOwnEntryCertificate_W> IssueOwnEntryCertificate_W {
            get {
                return this.issueOwnEntryCertificate_WField;
            }
            set {
                this.issueOwnEntryCertificate_WField = value;
                this.RaisePropertyChanged("IssueOwnEntryCertificate_W");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IssueOwnEntryCertificate_WSpecified {
            get {
                return this.issueOwnEntryCertificate_WFieldSpecified;
            }
            set {
                this.issueOwnEntryCertificate_WFieldSpecified = value;
                this.RaisePropertyChanged("IssueOwnEntryCertificate_WSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=90)]
        public string IssuerCountry_HU {
            get {
                return this.issuerCountry_HUField;
            }
            set {
                this.issuerCountry_HUField = value;
                this.RaisePropertyChanged("IssuerCountry_HU");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=91)]
        public string LineDisc {
            get {
                return this.lineDiscField;
            }
            set {
                this.lineDiscField = value;
                this.RaisePropertyChanged("LineDisc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=92)]
        public string LineOfBusinessId {
            get {
                return this.lineOfBusinessIdField;
            }
            set {
                this.lineOfBusinessIdField = value;
                this.RaisePropertyChanged("LineOfBusinessId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=93)]
        public string LvPaymTransCodes {
            get {
                return this.lvPaymTransCodesField;
            }
            set {
                this.lvPaymTransCodesField = value;
                this.RaisePropertyChanged("LvPaymTransCodes");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=94)]
        public string MainContactPersonnelNumber {
            get {
                return this.mainContactPersonnelNumberField;
            }
            set {
                this.mainContactPersonnelNumberField = value;
                this.RaisePropertyChanged("MainContactPersonnelNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=95)]
        public string MainContactWorker {
            get {
                return this.mainContactWorkerField;
            }
            set {
                this.mainContactWorkerField = value;
                this.RaisePropertyChanged("MainContactWorker");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=96)]
        public System.Nullable<AxdExtType_MandatoryCreditLimit> MandatoryCreditLimit {
            get {
                return this.mandatoryCreditLimitField;
            }
            set {
                this.mandatoryCreditLimitField = value;
                this.RaisePropertyChanged("MandatoryCreditLimit");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MandatoryCreditLimitSpecified {
            get {
                return this.mandatoryCreditLimitFieldSpecified;
            }
            set {
                this.mandatoryCreditLimitFieldSpecified = value;
                this.RaisePropertyChanged("MandatoryCreditLimitSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=97)]
        public System.Nullable<AxdExtType_PlMandatoryVatDate> MandatoryVatDate_PL {
            get {
                return this.mandatoryVatDate_PLField;
            }
            set {
                this.mandatoryVatDate_PLField = value;
                this.RaisePropertyChanged("MandatoryVatDate_PL");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MandatoryVatDate_PLSpecified {
            get {
                return this.mandatoryVatDate_PLFieldSpecified;
            }
            set {
                this.mandatoryVatDate_PLFieldSpecified = value;
                this.RaisePropertyChanged("MandatoryVatDate_PLSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=98)]
        public string MarkupGroup {
            get {
                return this.markupGroupField;
            }
            set {
                this.markupGroupField = value;
                this.RaisePropertyChanged("MarkupGroup");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=99)]
        public string MCRMergedParent {
            get {
                return this.mCRMergedParentField;
            }
            set {
                this.mCRMergedParentField = value;
                this.RaisePropertyChanged("MCRMergedParent");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=100)]
        public string MCRMergedRoot {
            get {
                return this.mCRMergedRootField;
            }
            set {
                this.mCRMergedRootField = value;
                this.RaisePropertyChanged("MCRMergedRoot");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=101)]
        public string Memo {
            get {
                return this.memoField;
            }
            set {
                this.memoField = value;
                this.RaisePropertyChanged("Memo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=102)]
        public string MultiLineDisc {
            get {
                return this.multiLineDiscField;
            }
            set {
                this.multiLineDiscField = value;
                this.RaisePropertyChanged("MultiLineDisc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=103)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("Name");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=104)]
        public string NIT_BR {
            get {
                return this.nIT_BRField;
            }
            set {
                this.nIT_BRField = value;
                this.RaisePropertyChanged("NIT_BR");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=105)]
        public string numberSequenceGroup {
            get {
                return this.numberSequenceGroupField;
            }
            set {
                this.numberSequenceGroupField = value;
                this.RaisePropertyChanged("numberSequenceGroup");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=106)]
        public System.Nullable<AxdExtType_OneTimeCustomer> OneTimeCustomer {
            get {
                return this.oneTimeCustomerField;
            }
            set {
                this.oneTimeCustomerField = value;
                this.RaisePropertyChanged("OneTimeCustomer");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OneTimeCustomerSpecified {
            get {
                return this.oneTimeCustomerFieldSpecified;
            }
            set {
                this.oneTimeCustomerFieldSpecified = value;
                this.RaisePropertyChanged("OneTimeCustomerSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=107)]
        public string OrderEntryDeadlineGroupId {
            get {
                return this.orderEntryDeadlineGroupIdField;
            }
            set {
                this.orderEntryDeadlineGroupIdField = value;
                this.RaisePropertyChanged("OrderEntryDeadlineGroupId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=108)]
        public string OrgId {
            get {
                return this.orgIdField;
            }
            set {
                this.orgIdField = value;
                this.RaisePropertyChanged("OrgId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=109)]
        public string OurAccountNum {
            get {
                return this.ourAccountNumField;
            }
            set {
                this.ourAccountNumField = value;
                this.RaisePropertyChanged("OurAccountNum");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=110)]
        public System.Nullable<AxdExtType_PlPackageDepositExcempt> PackageDepositExcempt_PL {
            get {
                return this.packageDepositExcempt_PLField;
            }
            set {
                this.packageDepositExcempt_PLField = value;
                this.RaisePropertyChanged("PackageDepositExcempt_PL");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PackageDepositExcempt_PLSpecified {
            get {
                return this.packageDepositExcempt_PLFieldSpecified;
            }
            set {
                this.packageDepositExcempt_PLFieldSpecified = value;
                this.RaisePropertyChanged("PackageDepositExcempt_PLSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=111)]
        public string PackMaterialFeeLicenseNum {
            get {
                return this.packMaterialFeeLicenseNumField;
            }
            set {
                this.packMaterialFeeLicenseNumField = value;
                this.RaisePropertyChanged("PackMaterialFeeLicenseNum");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=112)]
        public string Party {
            get {
                return this.partyField;
            }
            set {
                this.partyField = value;
                this.RaisePropertyChanged("Party");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=113)]
        public string PartyCountry {
            get {
                return this.partyCountryField;
            }
            set {
                this.partyCountryField = value;
                this.RaisePropertyChanged("PartyCountry");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=114)]
        public string PartyState {
            get {
                return this.partyStateField;
            }
            set {
                this.partyStateField = value;
                this.RaisePropertyChanged("PartyState");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=115)]
        public string PassportNo_HU {
            get {
                return this.passportNo_HUField;
            }
            set {
                this.passportNo_HUField = value;
                this.RaisePropertyChanged("PassportNo_HU");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=116)]
        public string PaymDayId {
            get {
                return this.paymDayIdField;
            }
            set {
                this.paymDayIdField = value;
                this.RaisePropertyChanged("PaymDayId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=117)]
        public string PaymentReference_EE {
            get {
                return this.paymentReference_EEField;
            }
            set {
                this.paymentReference_EEField = value;
                this.RaisePropertyChanged("PaymentReference_EE");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=118)]
        public string PaymMode {
            get {
                return this.paymModeField;
            }
            set {
                this.paymModeField = value;
                this.RaisePropertyChanged("PaymMode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=119)]
        public string PaymSched {
            get {
                return this.paymSchedField;
            }
            set {
                this.paymSchedField = value;
                this.RaisePropertyChanged("PaymSched");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=120)]
        public string PaymSpec {
            get {
                return this.paymSpecField;
            }
            set {
                this.paymSpecField = value;
                this.RaisePropertyChanged("PaymSpec");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=121)]
        public string PaymTermId {
            get {
                return this.paymTermIdField;
            }
            set {
                this.paymTermIdField = value;
                this.RaisePropertyChanged("PaymTermId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=122)]
        public string PBACustGroupId {
            get {
                return this.pBACustGroupIdField;
            }
            set {
                this.pBACustGroupIdField = value;
                this.RaisePropertyChanged("PBACustGroupId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=123)]
        public string PdsCustRebateGroupId {
            get {
                return this.pdsCustRebateGroupIdField;
            }
            set {
                this.pdsCustRebateGroupIdField = value;
                this.RaisePropertyChanged("PdsCustRebateGroupId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=124)]
        public System.Nullable<AxdExtType_PdsFreightAccrued> PdsFreightAccrued {
            get {
                return this.pdsFreightAccruedField;
            }
            set {
                this.pdsFreightAccruedField = value;
                this.RaisePropertyChanged("PdsFreightAccrued");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PdsFreightAccruedSpecified {
            get {
                return this.pdsFreightAccruedFieldSpecified;
            }
            set {
                this.pdsFreightAccruedFieldSpecified = value;
                this.RaisePropertyChanged("PdsFreightAccruedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=125)]
        public string PdsRebateTMAGroup {
            get {
                return this.pdsRebateTMAGroupField;
            }
            set {
                this.pdsRebateTMAGroupField = value;
                this.RaisePropertyChanged("PdsRebateTMAGroup");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=126)]
        public System.Nullable<AxdEnum_EFDocPresenceType_BR> PresenceType_BR {
            get {
                return this.presenceType_BRField;
            }
            set {
                this.presenceType_BRField = value;
                this.RaisePropertyChanged("PresenceType_BR");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PresenceType_BRSpecified {
            get {
                return this.presenceType_BRFieldSpecified;
            }
            set {
                this.presenceType_BRFieldSpecified = value;
                this.RaisePropertyChanged("PresenceType_BRSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=127)]
        public string PriceGroup {
            get {
                return this.priceGroupField;
            }
            set {
                this.priceGroupField = value;
                this.RaisePropertyChanged("PriceGroup");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=128)]
        public System.Nullable<long> RecId {
            get {
                return this.recIdField;
            }
            set {
                this.recIdField = value;
                this.RaisePropertyChanged("RecId");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecIdSpecified {
            get {
                return this.recIdFieldSpecified;
            }
            set {
                this.recIdFieldSpecified = value;
                this.RaisePropertyChanged("RecIdSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=129)]
        public System.Nullable<int> RecVersion {
            get {
                return this.recVersionField;
            }
            set {
                this.recVersionField = value;
                this.RaisePropertyChanged("RecVersion");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecVersionSpecified {
            get {
                return this.recVersionFieldSpecified;
            }
            set {
                this.recVersionFieldSpecified = value;
                this.RaisePropertyChanged("RecVersionSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=130)]
        public string RegNum_W {
            get {
                return this.regNum_WField;
            }
            set {
                this.regNum_WField = value;
                this.RaisePropertyChanged("RegNum_W");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=131)]
        public string ResidenceForeignCountryRegionId_IT {
            get {
                return this.residenceForeignCountryRegionId_ITField;
            }
            set {
                this.residenceForeignCountryRegionId_ITField = value;
                this.RaisePropertyChanged("ResidenceForeignCountryRegionId_IT");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=132)]
        public string Rfc_MX {
            get {
                return this.rfc_MXField;
            }
            set {
                this.rfc_MXField = value;
                this.RaisePropertyChanged("Rfc_MX");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=133)]
        public string SalesCalendarId {
            get {
                return this.salesCalendarIdField;
            }
            set {
                this.salesCalendarIdField = value;
                this.RaisePropertyChanged("SalesCalendarId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=134)]
        public string SalesDistrictId {
            get {
                return this.salesDistrictIdField;
            }
            set {
                this.salesDistrictIdField = value;
                this.RaisePropertyChanged("SalesDistrictId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=135)]
        public string SalesGroup {
            get {
                return this.salesGroupField;
            }
            set {
                this.salesGroupField = value;
                this.RaisePropertyChanged("SalesGroup");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=136)]
        public string SalesPoolId {
            get {
                return this.salesPoolIdField;
            }
            set {
                this.salesPoolIdField = value;
                this.RaisePropertyChanged("SalesPoolId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=137)]
        public string ScribeCRMKey {
            get {
                return this.scribeCRMKeyField;
            }
            set {
                this.scribeCRMKeyField = value;
                this.RaisePropertyChanged("ScribeCRMKey");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=138)]
        public string SegmentId {
            get {
                return this.segmentIdField;
            }
            set {
                this.segmentIdField = value;
                this.RaisePropertyChanged("SegmentId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=139)]
        public System.Nullable<AxdExtType_TaxServiceCodeOnDlvAddress_BR> ServiceCodeOnDlvAddress_BR {
            get {
                return this.serviceCodeOnDlvAddress_BRField;
            }
            set {
                this.serviceCodeOnDlvAddress_BRField = value;
                this.RaisePropertyChanged("ServiceCodeOnDlvAddress_BR");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServiceCodeOnDlvAddress_BRSpecified {
            get {
                return this.serviceCodeOnDlvAddress_BRFieldSpecified;
            }
            set {
                this.serviceCodeOnDlvAddress_BRFieldSpecified = value;
                this.RaisePropertyChanged("ServiceCodeOnDlvAddress_BRSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=140)]
        public string ShipCarrierAccount {
            get {
                return this.shipCarrierAccountField;
            }
            set {
                this.shipCarrierAccountField = value;
                this.RaisePropertyChanged("ShipCarrierAccount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=141)]
        public string ShipCarrierAccountCode {
            get {
                return this.shipCarrierAccountCodeField;
            }
            set {
                this.shipCarrierAccountCodeField = value;
                this.RaisePropertyChanged("ShipCarrierAccountCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=142)]
        public System.Nullable<AxdExtType_ShipCarrierBlindShipment> ShipCarrierBlindShipment {
            get {
                return this.shipCarrierBlindShipmentField;
            }
            set {
                this.shipCarrierBlindShipmentField = value;
                this.RaisePropertyChanged("ShipCarrierBlindShipment");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShipCarrierBlindShipmentSpecified {
            get {
                return this.shipCarrierBlindShipmentFieldSpecified;
            }
            set {
                this.shipCarrierBlindShipmentFieldSpecified = value;
                this.RaisePropertyChanged("ShipCarrierBlindShipmentSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=143)]
        public System.Nullable<AxdExtType_ShipCarrierFuelSurcharge> ShipCarrierFuelSurcharge {
            get {
                return this.shipCarrierFuelSurchargeField;
            }
            set {
                this.shipCarrierFuelSurchargeField = value;
                this.RaisePropertyChanged("ShipCarrierFuelSurcharge");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShipCarrierFuelSurchargeSpecified {
            get {
                return this.shipCarrierFuelSurchargeFieldSpecified;
            }
            set {
                this.shipCarrierFuelSurchargeFieldSpecified = value;
                this.RaisePropertyChanged("ShipCarrierFuelSurchargeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=144)]
        public string ShipCarrierId {
            get {
                return this.shipCarrierIdField;
            }
            set {
                this.shipCarrierIdField = value;
                this.RaisePropertyChanged("ShipCarrierId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=145)]
        public string StateInscription_MX {
            get {
                return this.stateInscription_MXField;
            }
            set {
                this.stateInscription_MXField = value;
                this.RaisePropertyChanged("StateInscription_MX");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=146)]
        public string StatisticsGroup {
            get {
                return this.statisticsGroupField;
            }
            set {
                this.statisticsGroupField = value;
                this.RaisePropertyChanged("StatisticsGroup");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=147)]
        public string SubsegmentId {
            get {
                return this.subsegmentIdField;
            }
            set {
                this.subsegmentIdField = value;
                this.RaisePropertyChanged("SubsegmentId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=148)]
        public System.Nullable<AxdExtType_CustSuframa_BR> Suframa_BR {
            get {
                return this.suframa_BRField;
            }
            set {
                this.suframa_BRField = value;
                this.RaisePropertyChanged("Suframa_BR");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Suframa_BRSpecified {
            get {
                return this.suframa_BRFieldSpecified;
            }
            set {
                this.suframa_BRFieldSpecified = value;
                this.RaisePropertyChanged("Suframa_BRSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=149)]
        public string SuframaNumber_BR {
            get {
                return this.suframaNumber_BRField;
            }
            set {
                this.suframaNumber_BRField = value;
                this.RaisePropertyChanged("SuframaNumber_BR");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=150)]
        public System.Nullable<AxdEnum_NoYes> SuframaPISCOFINS_BR {
            get {
                return this.suframaPISCOFINS_BRField;
            }
            set {
                this.suframaPISCOFINS_BRField = value;
                this.RaisePropertyChanged("SuframaPISCOFINS_BR");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SuframaPISCOFINS_BRSpecified {
            get {
                return this.suframaPISCOFINS_BRFieldSpecified;
            }
            set {
                this.suframaPISCOFINS_BRFieldSpecified = value;
                this.RaisePropertyChanged("SuframaPISCOFINS_BRSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=151)]
        public string SuppItemGroupId {
            get {
                return this.suppItemGroupIdField;
            }
            set {
                this.suppItemGroupIdField = value;
                this.RaisePropertyChanged("SuppItemGroupId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=152)]
        public string SyncEntityId {
            get {
                return this.syncEntityIdField;
            }
            set {
                this.syncEntityIdField = value;
                this.RaisePropertyChanged("SyncEntityId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=153)]
        public System.Nullable<long> SyncVersion {
            get {
                return this.syncVersionField;
            }
            set {
                this.syncVersionField = value;
                this.RaisePropertyChanged("SyncVersion");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SyncVersionSpecified {
            get {
                return this.syncVersionFieldSpecified;
            }
            set {
                this.syncVersionFieldSpecified = value;
                this.RaisePropertyChanged("SyncVersionSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=154)]
        public string TaxBorderNumber_FI {
            get {
                return this.taxBorderNumber_FIField;
            }
            set {
                this.taxBorderNumber_FIField = value;
                this.RaisePropertyChanged("TaxBorderNumber_FI");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=155)]
        public string TaxGroup {
            get {
                return this.taxGroupField;
            }
            set {
                this.taxGroupField = value;
                this.RaisePropertyChanged("TaxGroup");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=156)]
        public string TaxGSTReliefGroupHeading_MY {
            get {
                return this.taxGSTReliefGroupHeading_MYField;
            }
            set {
                this.taxGSTReliefGroupHeading_MYField = value;
                this.RaisePropertyChanged("TaxGSTReliefGroupHeading_MY");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=157)]
        public string TaxLicenseNum {
            get {
                return this.taxLicenseNumField;
            }
            set {
                this.taxLicenseNumField = value;
                this.RaisePropertyChanged("TaxLicenseNum");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=158)]
        public string TaxPeriodPaymentCode_PL {
            get {
                return this.taxPeriodPaymentCode_PLField;
            }
            set {
                this.taxPeriodPaymentCode_PLField = value;
                this.RaisePropertyChanged("TaxPeriodPaymentCode_PL");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=159)]
        public System.Nullable<AxdExtType_NoYesId> TaxWithholdCalculate_IN {
            get {
                return this.taxWithholdCalculate_INField;
            }
            set {
                this.taxWithholdCalculate_INField = value;
                this.RaisePropertyChanged("TaxWithholdCalculate_IN");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxWithholdCalculate_INSpecified {
            get {
                return this.taxWithholdCalculate_INFieldSpecified;
            }
            set {
                this.taxWithholdCalculate_INFieldSpecified = value;
                this.RaisePropertyChanged("TaxWithholdCalculate_INSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=160)]
        public System.Nullable<AxdExtType_TaxWithholdCalculate_TH> TaxWithholdCalculate_TH {
            get {
                return this.taxWithholdCalculate_THField;
            }
            set {
                this.taxWithholdCalculate_THField = value;
                this.RaisePropertyChanged("TaxWithholdCalculate_TH");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxWithholdCalculate_THSpecified {
            get {
                return this.taxWithholdCalculate_THFieldSpecified;
            }
            set {
                this.taxWithholdCalculate_THFieldSpecified = value;
                this.RaisePropertyChanged("TaxWithholdCalculate_THSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=161)]
        public string TaxWithholdGroup_TH {
            get {
                return this.taxWithholdGroup_THField;
            }
            set {
                this.taxWithholdGroup_THField = value;
                this.RaisePropertyChanged("TaxWithholdGroup_TH");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=162)]
        public System.Nullable<AxdExtType_UnitedVATInvoice_LT> UnitedVATInvoice_LT {
            get {
                return this.unitedVATInvoice_LTField;
            }
            set {
                this.unitedVATInvoice_LTField = value;
                this.RaisePropertyChanged("UnitedVATInvoice_LT");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnitedVATInvoice_LTSpecified {
            get {
                return this.unitedVATInvoice_LTFieldSpecified;
            }
            set {
                this.unitedVATInvoice_LTFieldSpecified = value;
                this.RaisePropertyChanged("UnitedVATInvoice_LTSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=163)]
        public System.Nullable<AxdEnum_UseCashDisc> UseCashDisc {
            get {
                return this.useCashDiscField;
            }
            set {
                this.useCashDiscField = value;
                this.RaisePropertyChanged("UseCashDisc");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseCashDiscSpecified {
            get {
                return this.useCashDiscFieldSpecified;
            }
            set {
                this.useCashDiscFieldSpecified = value;
                this.RaisePropertyChanged("UseCashDiscSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=164)]
        public string VATNum {
            get {
                return this.vATNumField;
            }
            set {
                this.vATNumField = value;
                this.RaisePropertyChanged("VATNum");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=165)]
        public string VendAccount {
            get {
                return this.vendAccountField;
            }
            set {
                this.vendAccountField = value;
                this.RaisePropertyChanged("VendAccount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=166)]
        public System.Nullable<AxdEnum_ECPsalesOrdersViewType> WebSalesOrderDisplay {
            get {
                return this.webSalesOrderDisplayField;
            }
            set {
                this.webSalesOrderDisplayField = value;
                this.RaisePropertyChanged("WebSalesOrderDisplay");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WebSalesOrderDisplaySpecified {
            get {
                return this.webSalesOrderDisplayFieldSpecified;
            }
            set {
                this.webSalesOrderDisplayFieldSpecified = value;
                this.RaisePropertyChanged("WebSalesOrderDisplaySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DirParty", Order=167)]
        public AxdEntity_DirParty_DirPartyTable[] DirParty {
            get {
                return this.dirPartyField;
            }
            set {
                this.dirPartyField = value;
                this.RaisePropertyChanged("DirParty");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
                this.RaisePropertyChanged("class");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AxdEnum_AxdEntityAction action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
                this.RaisePropertyChanged("action");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actionSpecified {
            get {
                return this.actionFieldSpecified;
            }
            set {
                this.actionFieldSpecified = value;
                this.RaisePropertyChanged("actionSpecified");
            }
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
