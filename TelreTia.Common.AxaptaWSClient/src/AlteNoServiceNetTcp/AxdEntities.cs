namespace TelreTia.Common.AxaptaWSClient.AlteNoServiceNetTcp {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Customer")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AxdEntity_DirParty_LessorMunicipalityCodeTable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AxdEntity_DirParty_DirOrganizationBase))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AxdEntity_DirParty_DirOrganization))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AxdEntity_DirParty_OMInternalOrganization))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AxdEntity_DirParty_OMTeam))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AxdEntity_DirParty_OMOperatingUnit))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AxdEntity_DirParty_CompanyInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AxdEntity_DirParty_DirPerson))]
    public partial class AxdEntity_DirParty_DirPartyTable : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<long> instanceRelationTypeField;
        
        private bool instanceRelationTypeFieldSpecified;
        
        private string knownAsField;
        
        private string languageIdField;
        
        private string nameField;
        
        private string nameAliasField;
        
        private string partyNumberField;
        
        private string primaryAddressLocationField;
        
        private System.Nullable<long> primaryContactEmailField;
        
        private bool primaryContactEmailFieldSpecified;
        
        private System.Nullable<long> primaryContactFaxField;
        
        private bool primaryContactFaxFieldSpecified;
        
        private System.Nullable<long> primaryContactPhoneField;
        
        private bool primaryContactPhoneFieldSpecified;
        
        private System.Nullable<long> primaryContactTelexField;
        
        private bool primaryContactTelexFieldSpecified;
        
        private System.Nullable<long> primaryContactURLField;
        
        private bool primaryContactURLFieldSpecified;
        
        private System.Nullable<long> recIdField;
        
        private bool recIdFieldSpecified;
        
        private System.Nullable<int> recVersionField;
        
        private bool recVersionFieldSpecified;
        
        private AxdEntity_DirPartyPostalAddressView[] dirPartyPostalAddressViewField;
        
        private AxdEntity_DirPartyContactInfoView[] dirPartyContactInfoViewField;
        
        private string classField;
        
        private AxdEnum_AxdEntityAction actionField;
        
        private bool actionFieldSpecified;
        
        public AxdEntity_DirParty_DirPartyTable() {
            this.classField = "entity";
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<long> InstanceRelationType {
            get {
                return this.instanceRelationTypeField;
            }
            set {
                this.instanceRelationTypeField = value;
                this.RaisePropertyChanged("InstanceRelationType");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InstanceRelationTypeSpecified {
            get {
                return this.instanceRelationTypeFieldSpecified;
            }
            set {
                this.instanceRelationTypeFieldSpecified = value;
                this.RaisePropertyChanged("InstanceRelationTypeSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string KnownAs {
            get {
                return this.knownAsField;
            }
            set {
                this.knownAsField = value;
                this.RaisePropertyChanged("KnownAs");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string LanguageId {
            get {
                return this.languageIdField;
            }
            set {
                this.languageIdField = value;
                this.RaisePropertyChanged("LanguageId");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("Name");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string NameAlias {
            get {
                return this.nameAliasField;
            }
            set {
                this.nameAliasField = value;
                this.RaisePropertyChanged("NameAlias");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string PartyNumber {
            get {
                return this.partyNumberField;
            }
            set {
                this.partyNumberField = value;
                this.RaisePropertyChanged("PartyNumber");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string PrimaryAddressLocation {
            get {
                return this.primaryAddressLocationField;
            }
            set {
                this.primaryAddressLocationField = value;
                this.RaisePropertyChanged("PrimaryAddressLocation");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public System.Nullable<long> PrimaryContactEmail {
            get {
                return this.primaryContactEmailField;
            }
            set {
                this.primaryContactEmailField = value;
                this.RaisePropertyChanged("PrimaryContactEmail");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrimaryContactEmailSpecified {
            get {
                return this.primaryContactEmailFieldSpecified;
            }
            set {
                this.primaryContactEmailFieldSpecified = value;
                this.RaisePropertyChanged("PrimaryContactEmailSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public System.Nullable<long> PrimaryContactFax {
            get {
                return this.primaryContactFaxField;
            }
            set {
                this.primaryContactFaxField = value;
                this.RaisePropertyChanged("PrimaryContactFax");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrimaryContactFaxSpecified {
            get {
                return this.primaryContactFaxFieldSpecified;
            }
            set {
                this.primaryContactFaxFieldSpecified = value;
                this.RaisePropertyChanged("PrimaryContactFaxSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public System.Nullable<long> PrimaryContactPhone {
            get {
                return this.primaryContactPhoneField;
            }
            set {
                this.primaryContactPhoneField = value;
                this.RaisePropertyChanged("PrimaryContactPhone");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrimaryContactPhoneSpecified {
            get {
                return this.primaryContactPhoneFieldSpecified;
            }
            set {
                this.primaryContactPhoneFieldSpecified = value;
                this.RaisePropertyChanged("PrimaryContactPhoneSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public System.Nullable<long> PrimaryContactTelex {
            get {
                return this.primaryContactTelexField;
            }
            set {
                this.primaryContactTelexField = value;
                this.RaisePropertyChanged("PrimaryContactTelex");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrimaryContactTelexSpecified {
            get {
                return this.primaryContactTelexFieldSpecified;
            }
            set {
                this.primaryContactTelexFieldSpecified = value;
                this.RaisePropertyChanged("PrimaryContactTelexSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public System.Nullable<long> PrimaryContactURL {
            get {
                return this.primaryContactURLField;
            }
            set {
                this.primaryContactURLField = value;
                this.RaisePropertyChanged("PrimaryContactURL");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrimaryContactURLSpecified {
            get {
                return this.primaryContactURLFieldSpecified;
            }
            set {
                this.primaryContactURLFieldSpecified = value;
                this.RaisePropertyChanged("PrimaryContactURLSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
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

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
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

        [System.Xml.Serialization.XmlElementAttribute("DirPartyPostalAddressView", Order=14)]
        public AxdEntity_DirPartyPostalAddressView[] DirPartyPostalAddressView {
            get {
                return this.dirPartyPostalAddressViewField;
            }
            set {
                this.dirPartyPostalAddressViewField = value;
                this.RaisePropertyChanged("DirPartyPostalAddressView");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("DirPartyContactInfoView", Order=15)]
        public AxdEntity_DirPartyContactInfoView[] DirPartyContactInfoView {
            get {
                return this.dirPartyContactInfoViewField;
            }
            set {
                this.dirPartyContactInfoViewField = value;
                this.RaisePropertyChanged("DirPartyContactInfoView");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Customer")]
    public partial class AxdEntity_DirParty_LessorMunicipalityCodeTable : AxdEntity_DirParty_DirPartyTable {
        
        private System.Nullable<AxdEnum_LessorCompanyDutyZoneCode_N> companyDutyZoneCode_NField;
        
        private bool companyDutyZoneCode_NFieldSpecified;
        
        private System.DateTime fromDateField;
        
        private string municipalityCodeField;
        
        private string transferCodeField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<AxdEnum_LessorCompanyDutyZoneCode_N> CompanyDutyZoneCode_N {
            get {
                return this.companyDutyZoneCode_NField;
            }
            set {
                this.companyDutyZoneCode_NField = value;
                this.RaisePropertyChanged("CompanyDutyZoneCode_N");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CompanyDutyZoneCode_NSpecified {
            get {
                return this.companyDutyZoneCode_NFieldSpecified;
            }
            set {
                this.companyDutyZoneCode_NFieldSpecified = value;
                this.RaisePropertyChanged("CompanyDutyZoneCode_NSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime FromDate {
            get {
                return this.fromDateField;
            }
            set {
                this.fromDateField = value;
                this.RaisePropertyChanged("FromDate");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string MunicipalityCode {
            get {
                return this.municipalityCodeField;
            }
            set {
                this.municipalityCodeField = value;
                this.RaisePropertyChanged("MunicipalityCode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string TransferCode {
            get {
                return this.transferCodeField;
            }
            set {
                this.transferCodeField = value;
                this.RaisePropertyChanged("TransferCode");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Customer")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AxdEntity_DirParty_DirOrganization))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AxdEntity_DirParty_OMInternalOrganization))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AxdEntity_DirParty_OMTeam))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AxdEntity_DirParty_OMOperatingUnit))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AxdEntity_DirParty_CompanyInfo))]
    public partial class AxdEntity_DirParty_DirOrganizationBase : AxdEntity_DirParty_DirPartyTable {
        
        private string dunsNumberRecIdField;
        
        private string phoneticNameField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string DunsNumberRecId {
            get {
                return this.dunsNumberRecIdField;
            }
            set {
                this.dunsNumberRecIdField = value;
                this.RaisePropertyChanged("DunsNumberRecId");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string PhoneticName {
            get {
                return this.phoneticNameField;
            }
            set {
                this.phoneticNameField = value;
                this.RaisePropertyChanged("PhoneticName");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Customer")]
    public partial class AxdEntity_DirParty_DirOrganization : AxdEntity_DirParty_DirOrganizationBase {
        
        private System.Nullable<AxdEnum_ABC> aBCField;
        
        private bool aBCFieldSpecified;
        
        private System.Nullable<int> numberOfEmployeesField;
        
        private bool numberOfEmployeesFieldSpecified;
        
        private string orgNumberField;
        
        private AxdEntity_OrganizationName[] organizationNameField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<AxdEnum_ABC> ABC {
            get {
                return this.aBCField;
            }
            set {
                this.aBCField = value;
                this.RaisePropertyChanged("ABC");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ABCSpecified {
            get {
                return this.aBCFieldSpecified;
            }
            set {
                this.aBCFieldSpecified = value;
                this.RaisePropertyChanged("ABCSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<int> NumberOfEmployees {
            get {
                return this.numberOfEmployeesField;
            }
            set {
                this.numberOfEmployeesField = value;
                this.RaisePropertyChanged("NumberOfEmployees");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfEmployeesSpecified {
            get {
                return this.numberOfEmployeesFieldSpecified;
            }
            set {
                this.numberOfEmployeesFieldSpecified = value;
                this.RaisePropertyChanged("NumberOfEmployeesSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string OrgNumber {
            get {
                return this.orgNumberField;
            }
            set {
                this.orgNumberField = value;
                this.RaisePropertyChanged("OrgNumber");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("OrganizationName", Order=3)]
        public AxdEntity_OrganizationName[] OrganizationName {
            get {
                return this.organizationNameField;
            }
            set {
                this.organizationNameField = value;
                this.RaisePropertyChanged("OrganizationName");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Customer")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AxdEntity_DirParty_OMTeam))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AxdEntity_DirParty_OMOperatingUnit))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AxdEntity_DirParty_CompanyInfo))]
    public abstract partial class AxdEntity_DirParty_OMInternalOrganization : AxdEntity_DirParty_DirOrganizationBase {
        
        private System.Nullable<AxdEnum_OMInternalOrganizationType> organizationTypeField;
        
        private bool organizationTypeFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<AxdEnum_OMInternalOrganizationType> OrganizationType {
            get {
                return this.organizationTypeField;
            }
            set {
                this.organizationTypeField = value;
                this.RaisePropertyChanged("OrganizationType");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrganizationTypeSpecified {
            get {
                return this.organizationTypeFieldSpecified;
            }
            set {
                this.organizationTypeFieldSpecified = value;
                this.RaisePropertyChanged("OrganizationTypeSpecified");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Customer")]
    public partial class AxdEntity_DirParty_OMTeam : AxdEntity_DirParty_OMInternalOrganization {
        
        private string descriptionField;
        
        private System.Nullable<AxdEnum_NoYes> isActiveField;
        
        private bool isActiveFieldSpecified;
        
        private string teamAdministratorField;
        
        private string teamMembershipCriterionField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<AxdEnum_NoYes> IsActive {
            get {
                return this.isActiveField;
            }
            set {
                this.isActiveField = value;
                this.RaisePropertyChanged("IsActive");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsActiveSpecified {
            get {
                return this.isActiveFieldSpecified;
            }
            set {
                this.isActiveFieldSpecified = value;
                this.RaisePropertyChanged("IsActiveSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string TeamAdministrator {
            get {
                return this.teamAdministratorField;
            }
            set {
                this.teamAdministratorField = value;
                this.RaisePropertyChanged("TeamAdministrator");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string TeamMembershipCriterion {
            get {
                return this.teamMembershipCriterionField;
            }
            set {
                this.teamMembershipCriterionField = value;
                this.RaisePropertyChanged("TeamMembershipCriterion");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Customer")]
    public partial class AxdEntity_DirParty_OMOperatingUnit : AxdEntity_DirParty_OMInternalOrganization {
        
        private string hcmWorkerField;
        
        private string oMOperatingUnitNumberField;
        
        private AxdEnum_OMOperatingUnitType oMOperatingUnitTypeField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string HcmWorker {
            get {
                return this.hcmWorkerField;
            }
            set {
                this.hcmWorkerField = value;
                this.RaisePropertyChanged("HcmWorker");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string OMOperatingUnitNumber {
            get {
                return this.oMOperatingUnitNumberField;
            }
            set {
                this.oMOperatingUnitNumberField = value;
                this.RaisePropertyChanged("OMOperatingUnitNumber");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public AxdEnum_OMOperatingUnitType OMOperatingUnitType {
            get {
                return this.oMOperatingUnitTypeField;
            }
            set {
                this.oMOperatingUnitTypeField = value;
                this.RaisePropertyChanged("OMOperatingUnitType");
            }
        }
    }
}
