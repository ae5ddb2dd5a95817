namespace TelreTia.Common.AxaptaWSClient.AlteNoServiceNetTcp {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/dynamics/2008/01/documents/Customer")]
    public class AxdEntity_DirPartyPostalAddressView : System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<long> _RecId_LogisticsPostalAddressField;
        
        private bool _RecId_LogisticsPostalAddressFieldSpecified;
        
        private System.Nullable<int> _recVersion_LogisticsPostalAddressField;
        
        private bool _recVersion_LogisticsPostalAddressFieldSpecified;
        
        private string addressField;
        
        private string apartment_RUField;
        
        private string building_RUField;
        
        private string buildingComplimentField;
        
        private string cityField;
        
        private System.Nullable<long> cityRecIdField;
        
        private bool cityRecIdFieldSpecified;
        
        private string countryCurrencyCodeField;
        
        private string countryRegionIdField;
        
        private string countyField;
        
        private System.Nullable<long> districtField;
        
        private bool districtFieldSpecified;
        
        private string districtNameField;
        
        private System.Nullable<long> flatId_RUField;
        
        private bool flatId_RUFieldSpecified;
        
        private System.Nullable<long> houseId_RUField;
        
        private bool houseId_RUFieldSpecified;
        
        private System.Nullable<AxdExtType_DirPartyIsLocationOwner> isLocationOwnerField;
        
        private bool isLocationOwnerFieldSpecified;
        
        private string iSOcodeField;
        
        private System.Nullable<AxdExtType_LogisticsIsPrimaryAddress> isPrimaryField;
        
        private bool isPrimaryFieldSpecified;
        
        private System.Nullable<AxdExtType_LogisticsIsPrimaryTaxRegistrationAddress> isPrimaryTaxRegistrationField;
        
        private bool isPrimaryTaxRegistrationFieldSpecified;
        
        private System.Nullable<AxdExtType_LogisticsIsPrivate> isPrivateField;
        
        private bool isPrivateFieldSpecified;
        
        private System.Nullable<decimal> latitudeField;
        
        private bool latitudeFieldSpecified;
        
        private System.Nullable<long> locationField;
        
        private bool locationFieldSpecified;
        
        private string locationIdField;
        
        private string locationNameField;
        
        private System.Nullable<decimal> longitudeField;
        
        private bool longitudeFieldSpecified;
        
        private string partyField;
        
        private System.Nullable<long> partyLocationField;
        
        private bool partyLocationFieldSpecified;
        
        private System.Nullable<long> postalAddressField;
        
        private bool postalAddressFieldSpecified;
        
        private string postBoxField;
        
        private System.Nullable<long> privateForPartyField;
        
        private bool privateForPartyFieldSpecified;
        
        private System.Nullable<long> recIdField;
        
        private bool recIdFieldSpecified;
        
        private System.Nullable<int> recVersionField;
        
        private bool recVersionFieldSpecified;
        
        private string rolesField;
        
        private string scribeCRMKeyField;
        
        private string stateField;
        
        private string streetField;
        
        private System.Nullable<long> streetId_RUField;
        
        private bool streetId_RUFieldSpecified;
        
        private string streetNumberField;
        
        private System.Nullable<AxdEnum_Timezone> timeZoneField;
        
        private bool timeZoneFieldSpecified;
        
        private AxdExtType_EffectiveDateTime validFromField;
        
        private AxdExtType_ExpirationDateTime validToField;
        
        private string zipCodeField;
        
        private string classField;
        
        private AxdEnum_AxdEntityAction actionField;
        
        private bool actionFieldSpecified;
        
        private AxdEnum_ValidTimeStateUpdate updateModeField;
        
        private bool updateModeFieldSpecified;

        public AxdEntity_DirPartyPostalAddressView() {
            this.classField = "entity";
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 0)]
        public System.Nullable<long> _RecId_LogisticsPostalAddress {
            get {
                return this._RecId_LogisticsPostalAddressField;
            }
            set {
                this._RecId_LogisticsPostalAddressField = value;
                this.RaisePropertyChanged("_RecId_LogisticsPostalAddress");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool _RecId_LogisticsPostalAddressSpecified {
            get {
                return this._RecId_LogisticsPostalAddressFieldSpecified;
            }
            set {
                this._RecId_LogisticsPostalAddressFieldSpecified = value;
                this.RaisePropertyChanged("_RecId_LogisticsPostalAddressSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 1)]
        public System.Nullable<int> _recVersion_LogisticsPostalAddress {
            get {
                return this._recVersion_LogisticsPostalAddressField;
            }
            set {
                this._recVersion_LogisticsPostalAddressField = value;
                this.RaisePropertyChanged("_recVersion_LogisticsPostalAddress");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool _recVersion_LogisticsPostalAddressSpecified {
            get {
                return this._recVersion_LogisticsPostalAddressFieldSpecified;
            }
            set {
                this._recVersion_LogisticsPostalAddressFieldSpecified = value;
                this.RaisePropertyChanged("_recVersion_LogisticsPostalAddressSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 2)]
        public string Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
                this.RaisePropertyChanged("Address");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 3)]
        public string Apartment_RU {
            get {
                return this.apartment_RUField;
            }
            set {
                this.apartment_RUField = value;
                this.RaisePropertyChanged("Apartment_RU");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 4)]
        public string Building_RU {
            get {
                return this.building_RUField;
            }
            set {
                this.building_RUField = value;
                this.RaisePropertyChanged("Building_RU");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 5)]
        public string BuildingCompliment {
            get {
                return this.buildingComplimentField;
            }
            set {
                this.buildingComplimentField = value;
                this.RaisePropertyChanged("BuildingCompliment");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 6)]
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
                this.RaisePropertyChanged("City");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 7)]
        public System.Nullable<long> CityRecId {
            get {
                return this.cityRecIdField;
            }
            set {
                this.cityRecIdField = value;
                this.RaisePropertyChanged("CityRecId");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CityRecIdSpecified {
            get {
                return this.cityRecIdFieldSpecified;
            }
            set {
                this.cityRecIdFieldSpecified = value;
                this.RaisePropertyChanged("CityRecIdSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 8)]
        public string CountryCurrencyCode {
            get {
                return this.countryCurrencyCodeField;
            }
            set {
                this.countryCurrencyCodeField = value;
                this.RaisePropertyChanged("CountryCurrencyCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 9)]
        public string CountryRegionId {
            get {
                return this.countryRegionIdField;
            }
            set {
                this.countryRegionIdField = value;
                this.RaisePropertyChanged("CountryRegionId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 10)]
        public string County {
            get {
                return this.countyField;
            }
            set {
                this.countyField = value;
                this.RaisePropertyChanged("County");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 11)]
        public System.Nullable<long> District {
            get {
                return this.districtField;
            }
            set {
                this.districtField = value;
                this.RaisePropertyChanged("District");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DistrictSpecified {
            get {
                return this.districtFieldSpecified;
            }
            set {
                this.districtFieldSpecified = value;
                this.RaisePropertyChanged("DistrictSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 12)]
        public string DistrictName {
            get {
                return this.districtNameField;
            }
            set {
                this.districtNameField = value;
                this.RaisePropertyChanged("DistrictName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 13)]
        public System.Nullable<long> FlatId_RU {
            get {
                return this.flatId_RUField;
            }
            set {
                this.flatId_RUField = value;
                this.RaisePropertyChanged("FlatId_RU");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FlatId_RUSpecified {
            get {
                return this.flatId_RUFieldSpecified;
            }
            set {
                this.flatId_RUFieldSpecified = value;
                this.RaisePropertyChanged("FlatId_RUSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 14)]
        public System.Nullable<long> HouseId_RU {
            get {
                return this.houseId_RUField;
            }
            set {
                this.houseId_RUField = value;
                this.RaisePropertyChanged("HouseId_RU");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HouseId_RUSpecified {
            get {
                return this.houseId_RUFieldSpecified;
            }
            set {
                this.houseId_RUFieldSpecified = value;
                this.RaisePropertyChanged("HouseId_RUSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 15)]
        public System.Nullable<AxdExtType_DirPartyIsLocationOwner> IsLocationOwner {
            get {
                return this.isLocationOwnerField;
            }
            set {
                this.isLocationOwnerField = value;
                this.RaisePropertyChanged("IsLocationOwner");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsLocationOwnerSpecified {
            get {
                return this.isLocationOwnerFieldSpecified;
            }
            set {
                this.isLocationOwnerFieldSpecified = value;
                this.RaisePropertyChanged("IsLocationOwnerSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 16)]
        public string ISOcode {
            get {
                return this.iSOcodeField;
            }
            set {
                this.iSOcodeField = value;
                this.RaisePropertyChanged("ISOcode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 17)]
        public System.Nullable<AxdExtType_LogisticsIsPrimaryAddress> IsPrimary {
            get {
                return this.isPrimaryField;
            }
            set {
                this.isPrimaryField = value;
                this.RaisePropertyChanged("IsPrimary");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsPrimarySpecified {
            get {
                return this.isPrimaryFieldSpecified;
            }
            set {
                this.isPrimaryFieldSpecified = value;
                this.RaisePropertyChanged("IsPrimarySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 18)]
        public System.Nullable<AxdExtType_LogisticsIsPrimaryTaxRegistrationAddress> IsPrimaryTaxRegistration {
            get {
                return this.isPrimaryTaxRegistrationField;
            }
            set {
                this.isPrimaryTaxRegistrationField = value;
                this.RaisePropertyChanged("IsPrimaryTaxRegistration");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsPrimaryTaxRegistrationSpecified {
            get {
                return this.isPrimaryTaxRegistrationFieldSpecified;
            }
            set {
                this.isPrimaryTaxRegistrationFieldSpecified = value;
                this.RaisePropertyChanged("IsPrimaryTaxRegistrationSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 19)]
        public System.Nullable<AxdExtType_LogisticsIsPrivate> IsPrivate {
            get {
                return this.isPrivateField;
            }
            set {
                this.isPrivateField = value;
                this.RaisePropertyChanged("IsPrivate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsPrivateSpecified {
            get {
                return this.isPrivateFieldSpecified;
            }
            set {
                this.isPrivateFieldSpecified = value;
                this.RaisePropertyChanged("IsPrivateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 20)]
        public System.Nullable<decimal> Latitude {
            get {
                return this.latitudeField;
            }
            set {
                this.latitudeField = value;
                this.RaisePropertyChanged("Latitude");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LatitudeSpecified {
            get {
                return this.latitudeFieldSpecified;
            }
            set {
                this.latitudeFieldSpecified = value;
                this.RaisePropertyChanged("LatitudeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 21)]
        public System.Nullable<long> Location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
                this.RaisePropertyChanged("Location");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocationSpecified {
            get {
                return this.locationFieldSpecified;
            }
            set {
                this.locationFieldSpecified = value;
                this.RaisePropertyChanged("LocationSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 22)]
        public string LocationId {
            get {
                return this.locationIdField;
            }
            set {
                this.locationIdField = value;
                this.RaisePropertyChanged("LocationId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 23)]
        public string LocationName {
            get {
                return this.locationNameField;
            }
            set {
                this.locationNameField = value;
                this.RaisePropertyChanged("LocationName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 24)]
        public System.Nullable<decimal> Longitude {
            get {
                return this.longitudeField;
            }
            set {
                this.longitudeField = value;
                this.RaisePropertyChanged("Longitude");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LongitudeSpecified {
            get {
                return this.longitudeFieldSpecified;
            }
            set {
                this.longitudeFieldSpecified = value;
                this.RaisePropertyChanged("LongitudeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 25)]
        public string Party {
            get {
                return this.partyField;
            }
            set {
                this.partyField = value;
                this.RaisePropertyChanged("Party");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 26)]
        public System.Nullable<long> PartyLocation {
            get {
                return this.partyLocationField;
            }
            set {
                this.partyLocationField = value;
                this.RaisePropertyChanged("PartyLocation");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PartyLocationSpecified {
            get {
                return this.partyLocationFieldSpecified;
            }
            set {
                this.partyLocationFieldSpecified = value;
                this.RaisePropertyChanged("PartyLocationSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 27)]
        public System.Nullable<long> PostalAddress {
            get {
                return this.postalAddressField;
            }
            set {
                this.postalAddressField = value;
                this.RaisePropertyChanged("PostalAddress");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PostalAddressSpecified {
            get {
                return this.postalAddressFieldSpecified;
            }
            set {
                this.postalAddressFieldSpecified = value;
                this.RaisePropertyChanged("PostalAddressSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 28)]
        public string PostBox {
            get {
                return this.postBoxField;
            }
            set {
                this.postBoxField = value;
                this.RaisePropertyChanged("PostBox");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 29)]
        public System.Nullable<long> PrivateForParty {
            get {
                return this.privateForPartyField;
            }
            set {
                this.privateForPartyField = value;
                this.RaisePropertyChanged("PrivateForParty");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrivateForPartySpecified {
            get {
                return this.privateForPartyFieldSpecified;
            }
            set {
                this.privateForPartyFieldSpecified = value;
                this.RaisePropertyChanged("PrivateForPartySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 30)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 31)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 32)]
        public string Roles {
            get {
                return this.rolesField;
            }
            set {
                this.rolesField = value;
                this.RaisePropertyChanged("Roles");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 33)]
        public string ScribeCRMKey {
            get {
                return this.scribeCRMKeyField;
            }
            set {
                this.scribeCRMKeyField = value;
                this.RaisePropertyChanged("ScribeCRMKey");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 34)]
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
                this.RaisePropertyChanged("State");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 35)]
        public string Street {
            get {
                return this.streetField;
            }
            set {
                this.streetField = value;
                this.RaisePropertyChanged("Street");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 36)]
        public System.Nullable<long> StreetId_RU {
            get {
                return this.streetId_RUField;
            }
            set {
                this.streetId_RUField = value;
                this.RaisePropertyChanged("StreetId_RU");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StreetId_RUSpecified {
            get {
                return this.streetId_RUFieldSpecified;
            }
            set {
                this.streetId_RUFieldSpecified = value;
                this.RaisePropertyChanged("StreetId_RUSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 37)]
        public string StreetNumber {
            get {
                return this.streetNumberField;
            }
            set {
                this.streetNumberField = value;
                this.RaisePropertyChanged("StreetNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 38)]
        public System.Nullable<AxdEnum_Timezone> TimeZone {
            get {
                return this.timeZoneField;
            }
            set {
                this.timeZoneField = value;
                this.RaisePropertyChanged("TimeZone");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeZoneSpecified {
            get {
                return this.timeZoneFieldSpecified;
            }
            set {
                this.timeZoneFieldSpecified = value;
                this.RaisePropertyChanged("TimeZoneSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 39)]
        public AxdExtType_EffectiveDateTime ValidFrom {
            get {
                return this.validFromField;
            }
            set {
                this.validFromField = value;
                this.RaisePropertyChanged("ValidFrom");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 40)]
        public AxdExtType_ExpirationDateTime ValidTo {
            get {
                return this.validToField;
            }
            set {
                this.validToField = value;
                this.RaisePropertyChanged("ValidTo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 41)]
        public string ZipCode {
            get {
                return this.zipCodeField;
            }
            set {
                this.zipCodeField = value;
                this.RaisePropertyChanged("ZipCode");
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AxdEnum_ValidTimeStateUpdate updateMode {
            get {
                return this.updateModeField;
            }
            set {
                this.updateModeField = value;
                this.RaisePropertyChanged("updateMode");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool updateModeSpecified {
            get {
                return this.updateModeFieldSpecified;
            }
            set {
                this.updateModeFieldSpecified = value;
                this.RaisePropertyChanged("updateModeSpecified");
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
