namespace TelreTia.Common.AxaptaWSClient.AlteNoServiceNetTcp {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Customer")]
    public partial class AxdEntity_DirParty_CompanyInfo : AxdEntity_DirParty_OMInternalOrganization {

        private string accountant_LTField;

        private string accountingPersonnel_JPField;

        private string accountOfficeRefNumField;

        private string activityCodeField;

        private string addrFormatField;

        private string bankField;

        private string bankAcctUsedFor1099Field;

        private string bankCentralBankPurposeCodeField;

        private string bankCentralBankPurposeTextField;

        private string branchIdField;

        private string branchNumberField;

        private string businessActivity_SAField;

        private string businessActivityDesc_SAField;

        private System.Nullable<System.DateTime> businessCommencedDate_JPField;

        private bool businessCommencedDate_JPFieldSpecified;

        private System.Nullable<decimal> businessInitialCapital_JPField;

        private bool businessInitialCapital_JPFieldSpecified;

        private string businessItem_JPField;

        private string businessNumber_CAField;

        private string certifiedTaxAccountant_JPField;

        private string cNAE_BRField;

        private System.Nullable<AxdEnum_NoYes> combinedFedStateFilerField;

        private bool combinedFedStateFilerFieldSpecified;

        private string commercialRegisterField;

        private string commercialRegisterInsetNumberField;

        private string commercialRegisterSectionField;

        private string companyNAFCodeField;

        private string companyRegComFRField;

        private string companyRepresentative_JPField;

        private System.Nullable<AxdEnum_CompanyType_MX> companyType_MXField;

        private bool companyType_MXFieldSpecified;

        private System.Nullable<System.DateTime> conversionDateField;

        private bool conversionDateFieldSpecified;

        private string coRegNumField;

        private string cUC_ITField;

        private string curp_MXField;

        private string customsCustomerNumber_FIField;

        private string customsLicenseNumber_FIField;

        private string dataAreaField;

        private string dBAField;

        private string dVRidField;

        private System.Nullable<AxdEnum_NoYes> eeEnablePersonalDataReadLogField;

        private bool eeEnablePersonalDataReadLogFieldSpecified;

        private System.Nullable<AxdEnum_NoYes> eeEnableRoleChangeLogField;

        private bool eeEnableRoleChangeLogFieldSpecified;

        private string enterpriseCodeField;

        private string enterpriseNumberField;

        private System.Nullable<int> entityIdField;

        private bool entityIdFieldSpecified;

        private string fICreditorID_DKField;

        private string fileNumber_SAField;

        private string fiscalCode_ITField;

        private System.Nullable<AxdExtType_Tax1099ForeignEntityIndicator> foreignEntityIndicatorField;

        private bool foreignEntityIndicatorFieldSpecified;

        private string fSS_RUField;

        private string fSSAccount_RUField;

        private string giroField;

        private string giroContractField;

        private string giroContractAccountField;

        private string head_LTField;

        private string importVATNumField;

        private string importVATNumBranchIdField;

        private string intrastatCodeField;

        private System.Nullable<AxdEnum_NoYes> isConsolidationCompanyField;

        private bool isConsolidationCompanyFieldSpecified;

        private System.Nullable<AxdEnum_NoYes> isEliminationCompanyField;

        private bool isEliminationCompanyFieldSpecified;

        private string issuingSignatureField;

        private System.Nullable<int> keyField;

        private bool keyFieldSpecified;

        private System.Nullable<AxdExtType_Tax1099LastFilingIndicator> lastFilingIndicatorField;

        private bool lastFilingIndicatorFieldSpecified;

        private string legalFormFRField;

        private System.Nullable<AxdEnum_LegalNature_IT> legalNature_ITField;

        private bool legalNature_ITFieldSpecified;

        private string legalRepresentative_JPField;

        private string legalRepresentativeCurp_MXField;

        private string legalRepresentativeName_MXField;

        private string legalRepresentativeRfc_MXField;

        private string nameControlField;

        private string organizationLegalForm_RUField;

        private string orgIdField;

        private string packMaterialFeeLicenseNumField;

        private string paymInstruction1Field;

        private string paymInstruction2Field;

        private string paymInstruction3Field;

        private string paymInstruction4Field;

        private string paymRoutingDNBField;

        private string paymTraderNumberField;

        private string personInCharge_JPField;

        private string pFRegNum_RUField;

        private System.Nullable<AxdEnum_NoYes> planningCompanyField;

        private bool planningCompanyFieldSpecified;

        private System.Nullable<AxdExtType_PrintCorrInvoiceLabel_DE> printCorrInvoiceLabel_DEField;

        private bool printCorrInvoiceLabel_DEFieldSpecified;

        private System.Nullable<System.DateTime> printCorrInvoiceLabelEffDate_DEField;

        private bool printCorrInvoiceLabelEffDate_DEFieldSpecified;

        private System.Nullable<AxdEnum_NoYes> printEnterpriseregister_NOField;

        private bool printEnterpriseregister_NOFieldSpecified;

        private System.Nullable<AxdExtType_PrintINNKPPInAddress_RU> printINNKPPInAddress_RUField;

        private bool printINNKPPInAddress_RUFieldSpecified;

        private string rAlienCorpCountryField;

        private string rAlienCorpNameField;

        private string regNumField;

        private System.Nullable<AxdEnum_NoYes> resident_WField;

        private bool resident_WFieldSpecified;

        private string rfc_MXField;

        private string rFullNameField;

        private string shippingCalendarIdField;

        private string siaCodeField;

        private string softwareIdentificationCode_CAField;

        private string stateInscription_MXField;

        private string subordinateCodeField;

        private string tax1099RegNumField;

        private string taxAuthority_RUField;

        private string taxRepresentativeField;

        private string tCCField;

        private string templateFolder_WField;

        private string uPSNumField;

        private System.Nullable<AxdEnum_NoYes> validate1099OnEntryField;

        private bool validate1099OnEntryFieldSpecified;

        private string vATNumField;

        private string vATNumBranchIdField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Accountant_LT {
            get {
                return this.accountant_LTField;
            }
            set {
                this.accountant_LTField = value;
                this.RaisePropertyChanged("Accountant_LT");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string AccountingPersonnel_JP {
            get {
                return this.accountingPersonnel_JPField;
            }
            set {
                this.accountingPersonnel_JPField = value;
                this.RaisePropertyChanged("AccountingPersonnel_JP");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string AccountOfficeRefNum {
            get {
                return this.accountOfficeRefNumField;
            }
            set {
                this.accountOfficeRefNumField = value;
                this.RaisePropertyChanged("AccountOfficeRefNum");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string ActivityCode {
            get {
                return this.activityCodeField;
            }
            set {
                this.activityCodeField = value;
                this.RaisePropertyChanged("ActivityCode");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string AddrFormat {
            get {
                return this.addrFormatField;
            }
            set {
                this.addrFormatField = value;
                this.RaisePropertyChanged("AddrFormat");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string Bank {
            get {
                return this.bankField;
            }
            set {
                this.bankField = value;
                this.RaisePropertyChanged("Bank");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string BankAcctUsedFor1099 {
            get {
                return this.bankAcctUsedFor1099Field;
            }
            set {
                this.bankAcctUsedFor1099Field = value;
                this.RaisePropertyChanged("BankAcctUsedFor1099");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string BankCentralBankPurposeCode {
            get {
                return this.bankCentralBankPurposeCodeField;
            }
            set {
                this.bankCentralBankPurposeCodeField = value;
                this.RaisePropertyChanged("BankCentralBankPurposeCode");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string BankCentralBankPurposeText {
            get {
                return this.bankCentralBankPurposeTextField;
            }
            set {
                this.bankCentralBankPurposeTextField = value;
                this.RaisePropertyChanged("BankCentralBankPurposeText");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string BranchId {
            get {
                return this.branchIdField;
            }
            set {
                this.branchIdField = value;
                this.RaisePropertyChanged("BranchId");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string branchNumber {
            get {
                return this.branchNumberField;
            }
            set {
                this.branchNumberField = value;
                this.RaisePropertyChanged("branchNumber");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string BusinessActivity_SA {
            get {
                return this.businessActivity_SAField;
            }
            set {
                this.businessActivity_SAField = value;
                this.RaisePropertyChanged("BusinessActivity_SA");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public string BusinessActivityDesc_SA {
            get {
                return this.businessActivityDesc_SAField;
            }
            set {
                this.businessActivityDesc_SAField = value;
                this.RaisePropertyChanged("BusinessActivityDesc_SA");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=13)]
        public System.Nullable<System.DateTime> BusinessCommencedDate_JP {
            get {
                return this.businessCommencedDate_JPField;
            }
            set {
                this.businessCommencedDate_JPField = value;
                this.RaisePropertyChanged("BusinessCommencedDate_JP");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BusinessCommencedDate_JPSpecified {
            get {
                return this.businessCommencedDate_JPFieldSpecified;
            }
            set {
                this.businessCommencedDate_JPFieldSpecified = value;
                this.RaisePropertyChanged("BusinessCommencedDate_JPSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public System.Nullable<decimal> BusinessInitialCapital_JP {
            get {
                return this.businessInitialCapital_JPField;
            }
            set {
                this.businessInitialCapital_JPField = value;
                this.RaisePropertyChanged("BusinessInitialCapital_JP");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BusinessInitialCapital_JPSpecified {
            get {
                return this.businessInitialCapital_JPFieldSpecified;
            }
            set {
                this.businessInitialCapital_JPFieldSpecified = value;
                this.RaisePropertyChanged("BusinessInitialCapital_JPSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public string BusinessItem_JP {
            get {
                return this.businessItem_JPField;
            }
            set {
                this.businessItem_JPField = value;
                this.RaisePropertyChanged("BusinessItem_JP");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string BusinessNumber_CA {
            get {
                return this.businessNumber_CAField;
            }
            set {
                this.businessNumber_CAField = value;
                this.RaisePropertyChanged("BusinessNumber_CA");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public string CertifiedTaxAccountant_JP {
            get {
                return this.certifiedTaxAccountant_JPField;
            }
            set {
                this.certifiedTaxAccountant_JPField = value;
                this.RaisePropertyChanged("CertifiedTaxAccountant_JP");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
        public string CNAE_BR {
            get {
                return this.cNAE_BRField;
            }
            set {
                this.cNAE_BRField = value;
                this.RaisePropertyChanged("CNAE_BR");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
        public System.Nullable<AxdEnum_NoYes> CombinedFedStateFiler {
            get {
                return this.combinedFedStateFilerField;
            }
            set {
                this.combinedFedStateFilerField = value;
                this.RaisePropertyChanged("CombinedFedStateFiler");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CombinedFedStateFilerSpecified {
            get {
                return this.combinedFedStateFilerFieldSpecified;
            }
            set {
                this.combinedFedStateFilerFieldSpecified = value;
                this.RaisePropertyChanged("CombinedFedStateFilerSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=20)]
        public string CommercialRegister {
            get {
                return this.commercialRegisterField;
            }
            set {
                this.commercialRegisterField = value;
                this.RaisePropertyChanged("CommercialRegister");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=21)]
        public string CommercialRegisterInsetNumber {
            get {
                return this.commercialRegisterInsetNumberField;
            }
            set {
                this.commercialRegisterInsetNumberField = value;
                this.RaisePropertyChanged("CommercialRegisterInsetNumber");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=22)]
        public string CommercialRegisterSection {
            get {
                return this.commercialRegisterSectionField;
            }
            set {
                this.commercialRegisterSectionField = value;
                this.RaisePropertyChanged("CommercialRegisterSection");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=23)]
        public string CompanyNAFCode {
            get {
                return this.companyNAFCodeField;
            }
            set {
                this.companyNAFCodeField = value;
                this.RaisePropertyChanged("CompanyNAFCode");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=24)]
        public string CompanyRegComFR {
            get {
                return this.companyRegComFRField;
            }
            set {
                this.companyRegComFRField = value;
                this.RaisePropertyChanged("CompanyRegComFR");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=25)]
        public string CompanyRepresentative_JP {
            get {
                return this.companyRepresentative_JPField;
            }
            set {
                this.companyRepresentative_JPField = value;
                this.RaisePropertyChanged("CompanyRepresentative_JP");
            }
        }

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=27)]
        public System.Nullable<System.DateTime> ConversionDate {
            get {
                return this.conversionDateField;
            }
            set {
                this.conversionDateField = value;
                this.RaisePropertyChanged("ConversionDate");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConversionDateSpecified {
            get {
                return this.conversionDateFieldSpecified;
            }
            set {
                this.conversionDateFieldSpecified = value;
                this.RaisePropertyChanged("ConversionDateSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=28)]
        public string CoRegNum {
            get {
                return this.coRegNumField;
            }
            set {
                this.coRegNumField = value;
                this.RaisePropertyChanged("CoRegNum");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=29)]
        public string CUC_IT {
            get {
                return this.cUC_ITField;
            }
            set {
                this.cUC_ITField = value;
                this.RaisePropertyChanged("CUC_IT");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=30)]
        public string Curp_MX {
            get {
                return this.curp_MXField;
            }
            set {
                this.curp_MXField = value;
                this.RaisePropertyChanged("Curp_MX");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=31)]
        public string CustomsCustomerNumber_FI {
            get {
                return this.customsCustomerNumber_FIField;
            }
            set {
                this.customsCustomerNumber_FIField = value;
                this.RaisePropertyChanged("CustomsCustomerNumber_FI");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=32)]
        public string CustomsLicenseNumber_FI {
            get {
                return this.customsLicenseNumber_FIField;
            }
            set {
                this.customsLicenseNumber_FIField = value;
                this.RaisePropertyChanged("CustomsLicenseNumber_FI");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public string DataArea {
            get {
                return this.dataAreaField;
            }
            set {
                this.dataAreaField = value;
                this.RaisePropertyChanged("DataArea");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=34)]
        public string DBA {
            get {
                return this.dBAField;
            }
            set {
                this.dBAField = value;
                this.RaisePropertyChanged("DBA");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=35)]
        public string DVRid {
            get {
                return this.dVRidField;
            }
            set {
                this.dVRidField = value;
                this.RaisePropertyChanged("DVRid");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=36)]
        public System.Nullable<AxdEnum_NoYes> EeEnablePersonalDataReadLog {
            get {
                return this.eeEnablePersonalDataReadLogField;
            }
            set {
                this.eeEnablePersonalDataReadLogField = value;
                this.RaisePropertyChanged("EeEnablePersonalDataReadLog");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EeEnablePersonalDataReadLogSpecified {
            get {
                return this.eeEnablePersonalDataReadLogFieldSpecified;
            }
            set {
                this.eeEnablePersonalDataReadLogFieldSpecified = value;
                this.RaisePropertyChanged("EeEnablePersonalDataReadLogSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=37)]
        public System.Nullable<AxdEnum_NoYes> EeEnableRoleChangeLog {
            get {
                return this.eeEnableRoleChangeLogField;
            }
            set {
                this.eeEnableRoleChangeLogField = value;
                this.RaisePropertyChanged("EeEnableRoleChangeLog");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EeEnableRoleChangeLogSpecified {
            get {
                return this.eeEnableRoleChangeLogFieldSpecified;
            }
            set {
                this.eeEnableRoleChangeLogFieldSpecified = value;
                this.RaisePropertyChanged("EeEnableRoleChangeLogSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=38)]
        public string EnterpriseCode {
            get {
                return this.enterpriseCodeField;
            }
            set {
                this.enterpriseCodeField = value;
                this.RaisePropertyChanged("EnterpriseCode");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=39)]
        public string EnterpriseNumber {
            get {
                return this.enterpriseNumberField;
            }
            set {
                this.enterpriseNumberField = value;
                this.RaisePropertyChanged("EnterpriseNumber");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=40)]
        public System.Nullable<int> EntityId {
            get {
                return this.entityIdField;
            }
            set {
                this.entityIdField = value;
                this.RaisePropertyChanged("EntityId");
            }
        }

        /// <remarks/>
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

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=41)]
        public string FICreditorID_DK {
            get {
                return this.fICreditorID_DKField;
            }
            set {
                this.fICreditorID_DKField = value;
                this.RaisePropertyChanged("FICreditorID_DK");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=42)]
        public string FileNumber_SA {
            get {
                return this.fileNumber_SAField;
            }
            set {
                this.fileNumber_SAField = value;
                this.RaisePropertyChanged("FileNumber_SA");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=43)]
        public string FiscalCode_IT {
            get {
                return this.fiscalCode_ITField;
            }
            set {
                this.fiscalCode_ITField = value;
                this.RaisePropertyChanged("FiscalCode_IT");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=44)]
        public System.Nullable<AxdExtType_Tax1099ForeignEntityIndicator> ForeignEntityIndicator {
            get {
                return this.foreignEntityIndicatorField;
            }
            set {
                this.foreignEntityIndicatorField = value;
                this.RaisePropertyChanged("ForeignEntityIndicator");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ForeignEntityIndicatorSpecified {
            get {
                return this.foreignEntityIndicatorFieldSpecified;
            }
            set {
                this.foreignEntityIndicatorFieldSpecified = value;
                this.RaisePropertyChanged("ForeignEntityIndicatorSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=45)]
        public string FSS_RU {
            get {
                return this.fSS_RUField;
            }
            set {
                this.fSS_RUField = value;
                this.RaisePropertyChanged("FSS_RU");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=46)]
        public string FSSAccount_RU {
            get {
                return this.fSSAccount_RUField;
            }
            set {
                this.fSSAccount_RUField = value;
                this.RaisePropertyChanged("FSSAccount_RU");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=47)]
        public string Giro {
            get {
                return this.giroField;
            }
            set {
                this.giroField = value;
                this.RaisePropertyChanged("Giro");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=48)]
        public string GiroContract {
            get {
                return this.giroContractField;
            }
            set {
                this.giroContractField = value;
                this.RaisePropertyChanged("GiroContract");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=49)]
        public string GiroContractAccount {
            get {
                return this.giroContractAccountField;
            }
            set {
                this.giroContractAccountField = value;
                this.RaisePropertyChanged("GiroContractAccount");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=50)]
        public string Head_LT {
            get {
                return this.head_LTField;
            }
            set {
                this.head_LTField = value;
                this.RaisePropertyChanged("Head_LT");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=51)]
        public string ImportVATNum {
            get {
                return this.importVATNumField;
            }
            set {
                this.importVATNumField = value;
                this.RaisePropertyChanged("ImportVATNum");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=52)]
        public string ImportVATNumBranchId {
            get {
                return this.importVATNumBranchIdField;
            }
            set {
                this.importVATNumBranchIdField = value;
                this.RaisePropertyChanged("ImportVATNumBranchId");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=53)]
        public string IntrastatCode {
            get {
                return this.intrastatCodeField;
            }
            set {
                this.intrastatCodeField = value;
                this.RaisePropertyChanged("IntrastatCode");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=54)]
        public System.Nullable<AxdEnum_NoYes> IsConsolidationCompany {
            get {
                return this.isConsolidationCompanyField;
            }
            set {
                this.isConsolidationCompanyField = value;
                this.RaisePropertyChanged("IsConsolidationCompany");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsConsolidationCompanySpecified {
            get {
                return this.isConsolidationCompanyFieldSpecified;
            }
            set {
                this.isConsolidationCompanyFieldSpecified = value;
                this.RaisePropertyChanged("IsConsolidationCompanySpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=55)]
        public System.Nullable<AxdEnum_NoYes> IsEliminationCompany {
            get {
                return this.isEliminationCompanyField;
            }
            set {
                this.isEliminationCompanyField = value;
                this.RaisePropertyChanged("IsEliminationCompany");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsEliminationCompanySpecified {
            get {
                return this.isEliminationCompanyFieldSpecified;
            }
            set {
                this.isEliminationCompanyFieldSpecified = value;
                this.RaisePropertyChanged("IsEliminationCompanySpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=56)]
        public string IssuingSignature {
            get {
                return this.issuingSignatureField;
            }
            set {
                this.issuingSignatureField = value;
                this.RaisePropertyChanged("IssuingSignature");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=57)]
        public System.Nullable<int> Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
                this.RaisePropertyChanged("Key");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KeySpecified {
            get {
                return this.keyFieldSpecified;
            }
            set {
                this.keyFieldSpecified = value;
                this.RaisePropertyChanged("KeySpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=58)]
        public System.Nullable<AxdExtType_Tax1099LastFilingIndicator> LastFilingIndicator {
            get {
                return this.lastFilingIndicatorField;
            }
            set {
                this.lastFilingIndicatorField = value;
                this.RaisePropertyChanged("LastFilingIndicator");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastFilingIndicatorSpecified {
            get {
                return this.lastFilingIndicatorFieldSpecified;
            }
            set {
                this.lastFilingIndicatorFieldSpecified = value;
                this.RaisePropertyChanged("LastFilingIndicatorSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=59)]
        public string LegalFormFR {
            get {
                return this.legalFormFRField;
            }
            set {
                this.legalFormFRField = value;
                this.RaisePropertyChanged("LegalFormFR");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=60)]
        public System.Nullable<AxdEnum_LegalNature_IT> LegalNature_IT {
            get {
                return this.legalNature_ITField;
            }
            set {
                this.legalNature_ITField = value;
                this.RaisePropertyChanged("LegalNature_IT");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LegalNature_ITSpecified {
            get {
                return this.legalNature_ITFieldSpecified;
            }
            set {
                this.legalNature_ITFieldSpecified = value;
                this.RaisePropertyChanged("LegalNature_ITSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=61)]
        public string LegalRepresentative_JP {
            get {
                return this.legalRepresentative_JPField;
            }
            set {
                this.legalRepresentative_JPField = value;
                this.RaisePropertyChanged("LegalRepresentative_JP");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=62)]
        public string LegalRepresentativeCurp_MX {
            get {
                return this.legalRepresentativeCurp_MXField;
            }
            set {
                this.legalRepresentativeCurp_MXField = value;
                this.RaisePropertyChanged("LegalRepresentativeCurp_MX");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=63)]
        public string LegalRepresentativeName_MX {
            get {
                return this.legalRepresentativeName_MXField;
            }
            set {
                this.legalRepresentativeName_MXField = value;
                this.RaisePropertyChanged("LegalRepresentativeName_MX");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=64)]
        public string LegalRepresentativeRfc_MX {
            get {
                return this.legalRepresentativeRfc_MXField;
            }
            set {
                this.legalRepresentativeRfc_MXField = value;
                this.RaisePropertyChanged("LegalRepresentativeRfc_MX");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=65)]
        public string NameControl {
            get {
                return this.nameControlField;
            }
            set {
                this.nameControlField = value;
                this.RaisePropertyChanged("NameControl");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=66)]
        public string OrganizationLegalForm_RU {
            get {
                return this.organizationLegalForm_RUField;
            }
            set {
                this.organizationLegalForm_RUField = value;
                this.RaisePropertyChanged("OrganizationLegalForm_RU");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=67)]
        public string OrgId {
            get {
                return this.orgIdField;
            }
            set {
                this.orgIdField = value;
                this.RaisePropertyChanged("OrgId");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=68)]
        public string PackMaterialFeeLicenseNum {
            get {
                return this.packMaterialFeeLicenseNumField;
            }
            set {
                this.packMaterialFeeLicenseNumField = value;
                this.RaisePropertyChanged("PackMaterialFeeLicenseNum");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=69)]
        public string PaymInstruction1 {
            get {
                return this.paymInstruction1Field;
            }
            set {
                this.paymInstruction1Field = value;
                this.RaisePropertyChanged("PaymInstruction1");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=70)]
        public string PaymInstruction2 {
            get {
                return this.paymInstruction2Field;
            }
            set {
                this.paymInstruction2Field = value;
                this.RaisePropertyChanged("PaymInstruction2");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=71)]
        public string PaymInstruction3 {
            get {
                return this.paymInstruction3Field;
            }
            set {
                this.paymInstruction3Field = value;
                this.RaisePropertyChanged("PaymInstruction3");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=72)]
        public string PaymInstruction4 {
            get {
                return this.paymInstruction4Field;
            }
            set {
                this.paymInstruction4Field = value;
                this.RaisePropertyChanged("PaymInstruction4");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=73)]
        public string PaymRoutingDNB {
            get {
                return this.paymRoutingDNBField;
            }
            set {
                this.paymRoutingDNBField = value;
                this.RaisePropertyChanged("PaymRoutingDNB");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=74)]
        public string PaymTraderNumber {
            get {
                return this.paymTraderNumberField;
            }
            set {
                this.paymTraderNumberField = value;
                this.RaisePropertyChanged("PaymTraderNumber");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=75)]
        public string PersonInCharge_JP {
            get {
                return this.personInCharge_JPField;
            }
            set {
                this.personInCharge_JPField = value;
                this.RaisePropertyChanged("PersonInCharge_JP");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=76)]
        public string PFRegNum_RU {
            get {
                return this.pFRegNum_RUField;
            }
            set {
                this.pFRegNum_RUField = value;
                this.RaisePropertyChanged("PFRegNum_RU");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=77)]
        public System.Nullable<AxdEnum_NoYes> PlanningCompany {
            get {
                return this.planningCompanyField;
            }
            set {
                this.planningCompanyField = value;
                this.RaisePropertyChanged("PlanningCompany");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PlanningCompanySpecified {
            get {
                return this.planningCompanyFieldSpecified;
            }
            set {
                this.planningCompanyFieldSpecified = value;
                this.RaisePropertyChanged("PlanningCompanySpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=78)]
        public System.Nullable<AxdExtType_PrintCorrInvoiceLabel_DE> PrintCorrInvoiceLabel_DE {
            get {
                return this.printCorrInvoiceLabel_DEField;
            }
            set {
                this.printCorrInvoiceLabel_DEField = value;
                this.RaisePropertyChanged("PrintCorrInvoiceLabel_DE");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrintCorrInvoiceLabel_DESpecified {
            get {
                return this.printCorrInvoiceLabel_DEFieldSpecified;
            }
            set {
                this.printCorrInvoiceLabel_DEFieldSpecified = value;
                this.RaisePropertyChanged("PrintCorrInvoiceLabel_DESpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=79)]
        public System.Nullable<System.DateTime> PrintCorrInvoiceLabelEffDate_DE {
            get {
                return this.printCorrInvoiceLabelEffDate_DEField;
            }
            set {
                this.printCorrInvoiceLabelEffDate_DEField = value;
                this.RaisePropertyChanged("PrintCorrInvoiceLabelEffDate_DE");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrintCorrInvoiceLabelEffDate_DESpecified {
            get {
                return this.printCorrInvoiceLabelEffDate_DEFieldSpecified;
            }
            set {
                this.printCorrInvoiceLabelEffDate_DEFieldSpecified = value;
                this.RaisePropertyChanged("PrintCorrInvoiceLabelEffDate_DESpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=80)]
        public System.Nullable<AxdEnum_NoYes> PrintEnterpriseregister_NO {
            get {
                return this.printEnterpriseregister_NOField;
            }
            set {
                this.printEnterpriseregister_NOField = value;
                this.RaisePropertyChanged("PrintEnterpriseregister_NO");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrintEnterpriseregister_NOSpecified {
            get {
                return this.printEnterpriseregister_NOFieldSpecified;
            }
            set {
                this.printEnterpriseregister_NOFieldSpecified = value;
                this.RaisePropertyChanged("PrintEnterpriseregister_NOSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=81)]
        public System.Nullable<AxdExtType_PrintINNKPPInAddress_RU> PrintINNKPPInAddress_RU {
            get {
                return this.printINNKPPInAddress_RUField;
            }
            set {
                this.printINNKPPInAddress_RUField = value;
                this.RaisePropertyChanged("PrintINNKPPInAddress_RU");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrintINNKPPInAddress_RUSpecified {
            get {
                return this.printINNKPPInAddress_RUFieldSpecified;
            }
            set {
                this.printINNKPPInAddress_RUFieldSpecified = value;
                this.RaisePropertyChanged("PrintINNKPPInAddress_RUSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=82)]
        public string RAlienCorpCountry {
            get {
                return this.rAlienCorpCountryField;
            }
            set {
                this.rAlienCorpCountryField = value;
                this.RaisePropertyChanged("RAlienCorpCountry");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=83)]
        public string RAlienCorpName {
            get {
                return this.rAlienCorpNameField;
            }
            set {
                this.rAlienCorpNameField = value;
                this.RaisePropertyChanged("RAlienCorpName");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=84)]
        public string RegNum {
            get {
                return this.regNumField;
            }
            set {
                this.regNumField = value;
                this.RaisePropertyChanged("RegNum");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=85)]
        public System.Nullable<AxdEnum_NoYes> Resident_W {
            get {
                return this.resident_WField;
            }
            set {
                this.resident_WField = value;
                this.RaisePropertyChanged("Resident_W");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Resident_WSpecified {
            get {
                return this.resident_WFieldSpecified;
            }
            set {
                this.resident_WFieldSpecified = value;
                this.RaisePropertyChanged("Resident_WSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=86)]
        public string Rfc_MX {
            get {
                return this.rfc_MXField;
            }
            set {
                this.rfc_MXField = value;
                this.RaisePropertyChanged("Rfc_MX");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=87)]
        public string RFullName {
            get {
                return this.rFullNameField;
            }
            set {
                this.rFullNameField = value;
                this.RaisePropertyChanged("RFullName");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=88)]
        public string ShippingCalendarId {
            get {
                return this.shippingCalendarIdField;
            }
            set {
                this.shippingCalendarIdField = value;
                this.RaisePropertyChanged("ShippingCalendarId");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=89)]
        public string SiaCode {
            get {
                return this.siaCodeField;
            }
            set {
                this.siaCodeField = value;
                this.RaisePropertyChanged("SiaCode");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=90)]
        public string SoftwareIdentificationCode_CA {
            get {
                return this.softwareIdentificationCode_CAField;
            }
            set {
                this.softwareIdentificationCode_CAField = value;
                this.RaisePropertyChanged("SoftwareIdentificationCode_CA");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=91)]
        public string StateInscription_MX {
            get {
                return this.stateInscription_MXField;
            }
            set {
                this.stateInscription_MXField = value;
                this.RaisePropertyChanged("StateInscription_MX");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=92)]
        public string SubordinateCode {
            get {
                return this.subordinateCodeField;
            }
            set {
                this.subordinateCodeField = value;
                this.RaisePropertyChanged("SubordinateCode");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=93)]
        public string Tax1099RegNum {
            get {
                return this.tax1099RegNumField;
            }
            set {
                this.tax1099RegNumField = value;
                this.RaisePropertyChanged("Tax1099RegNum");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=94)]
        public string TaxAuthority_RU {
            get {
                return this.taxAuthority_RUField;
            }
            set {
                this.taxAuthority_RUField = value;
                this.RaisePropertyChanged("TaxAuthority_RU");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=95)]
        public string TaxRepresentative {
            get {
                return this.taxRepresentativeField;
            }
            set {
                this.taxRepresentativeField = value;
                this.RaisePropertyChanged("TaxRepresentative");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=96)]
        public string TCC {
            get {
                return this.tCCField;
            }
            set {
                this.tCCField = value;
                this.RaisePropertyChanged("TCC");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=97)]
        public string TemplateFolder_W {
            get {
                return this.templateFolder_WField;
            }
            set {
                this.templateFolder_WField = value;
                this.RaisePropertyChanged("TemplateFolder_W");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=98)]
        public string UPSNum {
            get {
                return this.uPSNumField;
            }
            set {
                this.uPSNumField = value;
                this.RaisePropertyChanged("UPSNum");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=99)]
        public System.Nullable<AxdEnum_NoYes> validate1099OnEntry {
            get {
                return this.validate1099OnEntryField;
            }
            set {
                this.validate1099OnEntryField = value;
                this.RaisePropertyChanged("validate1099OnEntry");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool validate1099OnEntrySpecified {
            get {
                return this.validate1099OnEntryFieldSpecified;
            }
            set {
                this.validate1099OnEntryFieldSpecified = value;
                this.RaisePropertyChanged("validate1099OnEntrySpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=100)]
        public string VATNum {
            get {
                return this.vATNumField;
            }
            set {
                this.vATNumField = value;
                this.RaisePropertyChanged("VATNum");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=101)]
        public string VATNumBranchId {
            get {
                return this.vATNumBranchIdField;
            }
            set {
                this.vATNumBranchIdField = value;
                this.RaisePropertyChanged("VATNumBranchId");
            }
        }
    }
}
