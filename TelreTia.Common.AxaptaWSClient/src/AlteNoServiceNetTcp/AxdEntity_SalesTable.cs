#pragma warning disable 1591

namespace TelreTia.Common.AxaptaWSClient.AlteNoServiceNetTcp {
    
    
    /// <summary>
    /// The namespace given to XmlType is the one the serializer uses for this type's member
    /// elements, so elements in any other namespace are not matched to these properties when
    /// reading. Serializable permits runtime serialization of the field set. DebuggerStepThrough
    /// makes the debugger step over these accessors. DesignerCategory("code") stops design tools
    /// from treating the class as a visual component.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/SalesOrder")]
    public class AxdEntity_SalesTable : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Every backing field starts at its type's default (null, false or zero) except
        /// classField, which the constructor sets, so a new object serializes only what the caller
        /// assigns plus the always-written members.
        /// </summary>
        private string _DocumentHashField;
        
        private string bankAccount_LVField;
        
        private string bankCentralBankPurposeCodeField;
        
        private string bankCentralBankPurposeTextField;
        
        private global::System.Nullable<AxdEnum_BankDocumentType> bankDocumentTypeField;
        
        /// <summary>
        /// Specified flags like this one start false, so the paired nullable value stays out of the
        /// XML until a caller sets the flag to true, even when the value itself has been assigned.
        /// </summary>
        private bool bankDocumentTypeFieldSpecified;
        
        private string cashDiscField;
        
        private global::System.Nullable<System.DateTime> cashDiscBaseDateField;
        
        private bool cashDiscBaseDateFieldSpecified;
        
        private global::System.Nullable<decimal> cashDiscPercentField;
        
        private bool cashDiscPercentFieldSpecified;
        
        private string commissionGroupField;
        
        private global::System.Nullable<AxdExtType_CustConsTarget_JP> consTarget_JPField;
        
        private bool consTarget_JPFieldSpecified;
        
        private string contactPersonIdField;
        
        private string countyOrigDestField;
        
        private global::System.Nullable<int> covStatusField;
        
        private bool covStatusFieldSpecified;
        
        private global::System.Nullable<long> creditNoteReasonCodeField;
        
        private bool creditNoteReasonCodeFieldSpecified;
        
        private string curBankAccount_LVField;
        
        private string currencyCodeField;
        
        private string custAccountField;
        
        private string custBankAccount_LVField;
        
        private string custGroupField;
        
        private string custInvoiceIdField;
        
        private string customerRefField;
        
        private global::System.Nullable<AxdExtType_NoYesId> customsExportOrder_INField;
        
        private bool customsExportOrder_INFieldSpecified;
        
        private global::System.Nullable<AxdExtType_NoYesId> customsShippingBill_INField;
        
        private bool customsShippingBill_INFieldSpecified;
        
        private string dAXIntegrationIdField;
        
        private global::System.Nullable<System.DateTime> deadlineField;
        
        private bool deadlineFieldSpecified;
        
        private AxdType_DimensionAttributeValueSet defaultDimensionField;
        
        private global::System.Nullable<System.DateTime> deliveryDateField;
        
        private bool deliveryDateFieldSpecified;
        
        private global::System.Nullable<AxdEnum_SalesDeliveryDateControlType> deliveryDateControlTypeField;
        
        private bool deliveryDateControlTypeFieldSpecified;
        
        private string deliveryNameField;
        
        private AxdEntityKey_LogisticsPostalAddress deliveryPostalAddressField;
        
        private string directDebitMandateField;
        
        private global::System.Nullable<decimal> discPercentField;
        
        private bool discPercentFieldSpecified;
        
        private string dlvModeField;
        
        private string dlvReasonField;
        
        private string dlvTermField;
        
        private global::System.Nullable<AxdEnum_DocumentStatus> documentStatusField;
        
        private bool documentStatusFieldSpecified;
        
        private string eInvoiceAccountCodeField;
        
        private global::System.Nullable<AxdExtType_EInvoiceLineSpecific> eInvoiceLineSpecField;
        
        private bool eInvoiceLineSpecFieldSpecified;
        
        private string emailField;
        
        private string endDiscField;
        
        private string enterpriseNumberField;
        
        private global::System.Nullable<decimal> estimateField;
        
        private bool estimateFieldSpecified;
        
        private string exportReasonField;
        
        private global::System.Nullable<AxdEnum_PlFiscalDocType> fiscalDocType_PLField;
        
        private bool fiscalDocType_PLFieldSpecified;
        
        private global::System.Nullable<System.DateTime> fixedDueDateField;
        
        private bool fixedDueDateFieldSpecified;
        
        private global::System.Nullable<decimal> fixedExchRateField;
        
        private bool fixedExchRateFieldSpecified;
        
        private global::System.Nullable<AxdExtType_CustFreightSlipType> freightSlipTypeField;
        
        private bool freightSlipTypeFieldSpecified;
        
        private string freightZoneField;
        
        private global::System.Nullable<AxdExtType_PaymentStubInvoiceId> giroTypeField;
        
        private bool giroTypeFieldSpecified;
        
        private global::System.Nullable<AxdExtType_InclTax> inclTaxField;
        
        private bool inclTaxFieldSpecified;
        
        private global::System.Nullable<AxdExtType_InterCompanyAllowIndirectCreation> interCompanyAllowIndirectCreationField;
        
        private bool interCompanyAllowIndirectCreationFieldSpecified;
        
        private global::System.Nullable<AxdExtType_InterCompanyAutoCreateOrders> interCompanyAutoCreateOrdersField;
        
        private bool interCompanyAutoCreateOrdersFieldSpecified;
        
        private string interCompanyCompanyIdField;
        
        private global::System.Nullable<AxdExtType_InterCompanyDirectDelivery> interCompanyDirectDeliveryField;
        
        private bool interCompanyDirectDeliveryFieldSpecified;
        
        private global::System.Nullable<AxdExtType_InterCompanyDirectDelivery> interCompanyDirectDeliveryOrigField;
        
        private bool interCompanyDirectDeliveryOrigFieldSpecified;
        
        private global::System.Nullable<AxdExtType_InterCompanyCustomer> interCompanyOrderField;
        
        private bool interCompanyOrderFieldSpecified;
        
        private string interCompanyOriginalCustAccountField;
        
        private string interCompanyOriginalSalesIdField;
        
        private string interCompanyPurchIdField;
        
        private global::System.Nullable<decimal> intrastatAddValue_LVField;
        
        private bool intrastatAddValue_LVFieldSpecified;
        
        private global::System.Nullable<System.DateTime> intrastatFulfillmentDate_HUField;
        
        private bool intrastatFulfillmentDate_HUFieldSpecified;
        
        private string inventLocationIdField;
        
        private string inventSiteIdField;
        
        private string invoiceAccountField;
        
        private global::System.Nullable<AxdExtType_LtInvoiceAutoNumbering> invoiceRegister_LTField;
        
        private bool invoiceRegister_LTFieldSpecified;
        
        private string languageIdField;
        
        private string lineDiscField;
        
        private global::System.Nullable<AxdExtType_ListcodeId> listcodeField;
        
        private bool listcodeFieldSpecified;
        
        private string markupGroupField;
        
        private global::System.Nullable<long> matchingAgreementField;
        
        private bool matchingAgreementFieldSpecified;
        
        private global::System.Nullable<AxdExtType_MCROrderStopped> mCROrderStoppedField;
        
        private bool mCROrderStoppedFieldSpecified;
        
        private string multiLineDiscField;
        
        private global::System.Nullable<AxdEnum_NatureOfAssessee_IN> natureOfAssessee_INField;
        
        private bool natureOfAssessee_INFieldSpecified;
        
        private string numberSequenceGroupField;
        
        private global::System.Nullable<AxdExtType_OneTimeCustomer> oneTimeCustomerField;
        
        private bool oneTimeCustomerFieldSpecified;
        
        private global::System.Nullable<AxdExtType_LtPackingSlipAutoNumbering> packingSlipRegister_LTField;
        
        private bool packingSlipRegister_LTFieldSpecified;
        
        private string paymentField;
        
        private string paymentSchedField;
        
        private string paymModeField;
        
        private string paymSpecField;
        
        private global::System.Nullable<AxdExtType_PdsBatchAttribAutoRes> pdsBatchAttribAutoResField;
        
        private bool pdsBatchAttribAutoResFieldSpecified;
        
        private string pdsCustRebateGroupIdField;
        
        private string pdsRebateProgramTMAGroupField;
        
        private string portField;
        
        private string postingProfileField;
        
        private string priceGroupIdField;
        
        private string projIdField;
        
        private string purchIdField;
        
        private string purchOrderFormNumField;
        
        private string quotationIdField;
        
        private global::System.Nullable<System.DateTime> receiptDateConfirmedField;
        
        private bool receiptDateConfirmedFieldSpecified;
        
        /// <summary>
        /// Unlike the surrounding date fields, this is a plain DateTime with no Specified partner,
        /// so it starts as DateTime.MinValue and is never left out of the output.
        /// </summary>
        private System.DateTime receiptDateRequestedField;
        
        /// <summary>
        /// RecId and RecVersion are optional here like the other flagged values, and nothing in
        /// this class assigns them, so they reach the XML only when a caller sets both the value
        /// and its flag.
        /// </summary>
        private global::System.Nullable<long> recIdField;
        
        private bool recIdFieldSpecified;
        
        private global::System.Nullable<int> recVersionField;
        
        private bool recVersionFieldSpecified;
        
        private global::System.Nullable<AxdEnum_WHSReleaseStatus> releaseStatusField;
        
        private bool releaseStatusFieldSpecified;
        
        private global::System.Nullable<AxdEnum_ItemReservation> reservationField;
        
        private bool reservationFieldSpecified;
        
        private global::System.Nullable<System.DateTime> returnDeadlineField;
        
        private bool returnDeadlineFieldSpecified;
        
        private string returnItemNumField;
        
        private string returnReasonCodeIdField;
        
        private global::System.Nullable<AxdExtType_ReturnReplacementCreated> returnReplacementCreatedField;
        
        private bool returnReplacementCreatedFieldSpecified;
        
        private string returnReplacementIdField;
        
        private global::System.Nullable<AxdEnum_ReturnStatusHeader> returnStatusField;
        
        private bool returnStatusFieldSpecified;
        
        private string salesGroupField;
        
        private string salesIdField;
        
        private string salesNameField;
        
        private string salesOriginIdField;
        
        private string salesPoolIdField;
        
        private global::System.Nullable<AxdEnum_SalesStatus> salesStatusField;
        
        private bool salesStatusFieldSpecified;
        
        private global::System.Nullable<AxdEnum_SalesType> salesTypeField;
        
        private bool salesTypeFieldSpecified;
        
        private string salesUnitIdField;
        
        private string scribeCRMKeyField;
        
        private global::System.Nullable<AxdExtType_SalesSettlementType> settleVoucherField;
        
        private bool settleVoucherFieldSpecified;
        
        private string shipCarrierAccountField;
        
        private string shipCarrierAccountCodeField;
        
        private global::System.Nullable<AxdExtType_ShipCarrierBlindShipment> shipCarrierBlindShipmentField;
        
        private bool shipCarrierBlindShipmentFieldSpecified;
        
        private string shipCarrierDeliveryContactField;
        
        private global::System.Nullable<AxdEnum_ShipCarrierDlvType> shipCarrierDlvTypeField;
        
        private bool shipCarrierDlvTypeFieldSpecified;
        
        private global::System.Nullable<AxdExtType_ShipCarrierExpeditedShipment> shipCarrierExpeditedShipmentField;
        
        private bool shipCarrierExpeditedShipmentFieldSpecified;
        
        private global::System.Nullable<AxdExtType_ShipCarrierFuelSurcharge> shipCarrierFuelSurchargeField;
        
        private bool shipCarrierFuelSurchargeFieldSpecified;
        
        private string shipCarrierIdField;
        
        private string shipCarrierNameField;
        
        private AxdEntityKey_LogisticsPostalAddress shipCarrierPostalAddressField;
        
        private global::System.Nullable<AxdExtType_ShipCarrierResidentialDest> shipCarrierResidentialField;
        
        private bool shipCarrierResidentialFieldSpecified;
        
        private global::System.Nullable<System.DateTime> shippingDateConfirmedField;
        
        private bool shippingDateConfirmedFieldSpecified;
        
        private global::System.Nullable<System.DateTime> shippingDateRequestedField;
        
        private bool shippingDateRequestedFieldSpecified;
        
        private string smmCampaignIdField;
        
        private global::System.Nullable<decimal> smmSalesAmountTotalField;
        
        private bool smmSalesAmountTotalFieldSpecified;
        
        private string statProcIdField;
        
        private string taxGroupField;
        
        private string taxPeriodPaymentCode_PLField;
        
        private string tCSGroup_INField;
        
        private string tDSGroup_INField;
        
        private global::System.Nullable<decimal> totalBalanceField;
        
        private bool totalBalanceFieldSpecified;
        
        private global::System.Nullable<decimal> totalCashDiscountField;
        
        private bool totalCashDiscountFieldSpecified;
        
        private global::System.Nullable<decimal> totalInvoiceField;
        
        private bool totalInvoiceFieldSpecified;
        
        private global::System.Nullable<decimal> totalMiscChargesField;
        
        private bool totalMiscChargesFieldSpecified;
        
        private global::System.Nullable<decimal> totalSalesTaxField;
        
        private bool totalSalesTaxFieldSpecified;
        
        private string transactionCodeField;
        
        private string transportField;
        
        private global::System.Nullable<AxdExtType_UnitedVATInvoice_LT> unitedVATInvoice_LTField;
        
        private bool unitedVATInvoice_LTFieldSpecified;
        
        private string uRLField;
        
        private string vATNumField;
        
        private string workerSalesResponsibleField;
        
        private string workerSalesTakerField;
        
        private string workerSalesTakerPersonnelNumberField;
        
        /// <summary>
        /// The child collections start as null, and the serializer writes nothing for a null array;
        /// on reading it builds a new array only when matching elements appear, so a caller must
        /// handle null as well as empty.
        /// </summary>
        private AxdEntity_TableDlvAddr[] tableDlvAddrField;
        
        private AxdEntity_TableCarrierAddr[] tableCarrierAddrField;
        
        private AxdEntity_SalesLine[] salesLineField;
        
        private AxdEntity_DocuRefHeader[] docuRefHeaderField;
        
        private AxdEntity_MarkupTransHeader[] markupTransHeaderField;
        
        private AxdEntity_CreditCardAuthTrans[] creditCardAuthTransField;
        
        private AxdEntity_TaxServiceTariffHeader[] taxServiceTariffHeaderField;
        
        private AxdEntity_SalesTable_RU[] salesTable_RUField;
        
        private AxdEntity_SalesTable_BR[] salesTable_BRField;
        
        /// <summary>
        /// Text of the class XML attribute; it is set in the constructor instead of at the
        /// declaration, and a null value leaves the attribute off.
        /// </summary>
        private string classField;
        
        /// <summary>
        /// Value of the action XML attribute; it defaults to the enum's zero member, but it is
        /// written only when actionFieldSpecified is true.
        /// </summary>
        private AxdEnum_AxdEntityAction actionField;
        
        private bool actionFieldSpecified;
        
        /// <summary>
        /// Sets class to "entity", so every new instance carries that attribute value unless the
        /// XML or a caller supplies another. This includes instances the XmlSerializer creates
        /// through this parameterless constructor while reading.
        /// </summary>
        public AxdEntity_SalesTable() {
            this.classField = "entity";
        }
        
        /// <summary>
        /// This is the first element in the sequence (Order 0). As with every string member marked
        /// IsNullable, null is written as an empty element with xsi:nil="true" rather than left
        /// out, so assigning null cannot make the element disappear.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string _DocumentHash {
            get {
                return this._DocumentHashField;
            }
            set {
                this._DocumentHashField = value;
                this.RaisePropertyChanged("_DocumentHash");
            }
        }
        
        /// <summary>
        /// Order 1. Once any member carries an Order, the XmlSerializer requires one on every
        /// element member and writes them in ascending Order, so a new element property needs its
        /// own unused Order number.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string BankAccount_LV {
            get {
                return this.bankAccount_LVField;
            }
            set {
                this.bankAccount_LVField = value;
                this.RaisePropertyChanged("BankAccount_LV");
            }
        }
        
        /// <summary>
        /// Order 2. The setter stores any string, including null or empty, with no check. An empty
        /// string produces an empty element, while null produces a nil element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string BankCentralBankPurposeCode {
            get {
                return this.bankCentralBankPurposeCodeField;
            }
            set {
                this.bankCentralBankPurposeCodeField = value;
                this.RaisePropertyChanged("BankCentralBankPurposeCode");
            }
        }
        
        /// <summary>
        /// Order 3. As with every setter here, the change notification fires on each assignment,
        /// even when the new text equals the old, because no value comparison happens before
        /// RaisePropertyChanged.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string BankCentralBankPurposeText {
            get {
                return this.bankCentralBankPurposeTextField;
            }
            set {
                this.bankCentralBankPurposeTextField = value;
                this.RaisePropertyChanged("BankCentralBankPurposeText");
            }
        }
        
        /// <summary>
        /// Order 4, an enum that the serializer writes by member name, or by the XmlEnum name on
        /// that member. Reading a name the enum does not define throws InvalidOperationException.
        /// Assigning here leaves BankDocumentTypeSpecified untouched, so callers set that flag
        /// separately.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public global::System.Nullable<AxdEnum_BankDocumentType> BankDocumentType {
            get {
                return this.bankDocumentTypeField;
            }
            set {
                this.bankDocumentTypeField = value;
                this.RaisePropertyChanged("BankDocumentType");
            }
        }
        
        /// <summary>
        /// XmlIgnore keeps the flag out of the XML; the serializer finds it through the
        /// XxxSpecified naming pattern. It writes BankDocumentType only when the flag is true and
        /// sets the flag to true when it reads that element. With a value set and the flag false,
        /// no element appears; with the flag true and the value null, a nil element appears.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BankDocumentTypeSpecified {
            get {
                return this.bankDocumentTypeFieldSpecified;
            }
            set {
                this.bankDocumentTypeFieldSpecified = value;
                this.RaisePropertyChanged("BankDocumentTypeSpecified");
            }
        }
        
        /// <summary>
        /// Order 5. This string code is passed through unchanged. Whether it appears depends only
        /// on the value itself, with null giving a nil element, since no Specified flag exists for
        /// strings.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string CashDisc {
            get {
                return this.cashDiscField;
            }
            set {
                this.cashDiscField = value;
                this.RaisePropertyChanged("CashDisc");
            }
        }
        
        /// <summary>
        /// Order 6 with DataType date. Only the calendar date is written, in xsd:date form, and any
        /// time of day is dropped, so a value carrying 14:30 comes back at midnight after a round
        /// trip.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=6)]
        public global::System.Nullable<System.DateTime> CashDiscBaseDate {
            get {
                return this.cashDiscBaseDateField;
            }
            set {
                this.cashDiscBaseDateField = value;
                this.RaisePropertyChanged("CashDiscBaseDate");
            }
        }
        
        /// <summary>
        /// Gates CashDiscBaseDate. When the flag is true and the value is null, a nil element is
        /// emitted, which a reader can tell apart from the element being absent because the flag
        /// was false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CashDiscBaseDateSpecified {
            get {
                return this.cashDiscBaseDateFieldSpecified;
            }
            set {
                this.cashDiscBaseDateFieldSpecified = value;
                this.RaisePropertyChanged("CashDiscBaseDateSpecified");
            }
        }
        
        /// <summary>
        /// Order 7, written as xsd:decimal in invariant format. Setting CashDiscPercent to 2.5m
        /// with the flag still false writes nothing; after CashDiscPercentSpecified is set to true,
        /// an element holding 2.5 is written.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public global::System.Nullable<decimal> CashDiscPercent {
            get {
                return this.cashDiscPercentField;
            }
            set {
                this.cashDiscPercentField = value;
                this.RaisePropertyChanged("CashDiscPercent");
            }
        }
        
        /// <summary>
        /// The value setter and this flag setter each raise their own notification. Assigning both
        /// therefore produces two PropertyChanged events, in the order the caller makes the
        /// assignments.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CashDiscPercentSpecified {
            get {
                return this.cashDiscPercentFieldSpecified;
            }
            set {
                this.cashDiscPercentFieldSpecified = value;
                this.RaisePropertyChanged("CashDiscPercentSpecified");
            }
        }
        
        /// <summary>
        /// Order 8. The element name is the property name, because the attribute gives no explicit
        /// name, so renaming the property renames the XML element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string CommissionGroup {
            get {
                return this.commissionGroupField;
            }
            set {
                this.commissionGroupField = value;
                this.RaisePropertyChanged("CommissionGroup");
            }
        }
        
        /// <summary>
        /// Order 9. The type is wrapped in Nullable, so it is a value type. It has three wire
        /// states: absent when ConsTarget_JPSpecified is false, nil when the flag is true and the
        /// value null, or the value itself.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public global::System.Nullable<AxdExtType_CustConsTarget_JP> ConsTarget_JP {
            get {
                return this.consTarget_JPField;
            }
            set {
                this.consTarget_JPField = value;
                this.RaisePropertyChanged("ConsTarget_JP");
            }
        }
        
        /// <summary>
        /// Serialization checks this flag for ConsTarget_JP. Reading sets it to true whenever that
        /// element is present, including a nil one.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConsTarget_JPSpecified {
            get {
                return this.consTarget_JPFieldSpecified;
            }
            set {
                this.consTarget_JPFieldSpecified = value;
                this.RaisePropertyChanged("ConsTarget_JPSpecified");
            }
        }
        
        /// <summary>
        /// Order 10. The string is stored by reference and passed through unchanged, with null
        /// giving a nil element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string ContactPersonId {
            get {
                return this.contactPersonIdField;
            }
            set {
                this.contactPersonIdField = value;
                this.RaisePropertyChanged("ContactPersonId");
            }
        }
        
        /// <summary>
        /// Order 11. Because the raised name literal must match the property name exactly, a rename
        /// needs the string in the setter changed too, or listeners filtering by name will miss the
        /// change.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string CountyOrigDest {
            get {
                return this.countyOrigDestField;
            }
            set {
                this.countyOrigDestField = value;
                this.RaisePropertyChanged("CountyOrigDest");
            }
        }
        
        /// <summary>
        /// Order 12, an int written as xsd:int. Zero is a real value here: with CovStatusSpecified
        /// true and the value 0, an element holding 0 is written, not omitted.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public global::System.Nullable<int> CovStatus {
            get {
                return this.covStatusField;
            }
            set {
                this.covStatusField = value;
                this.RaisePropertyChanged("CovStatus");
            }
        }
        
        /// <summary>
        /// Gates CovStatus. Clearing the flag drops the element while keeping the stored number, so
        /// setting it back to true writes the old number again.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CovStatusSpecified {
            get {
                return this.covStatusFieldSpecified;
            }
            set {
                this.covStatusFieldSpecified = value;
                this.RaisePropertyChanged("CovStatusSpecified");
            }
        }
        
        /// <summary>
        /// Order 13, a long written as xsd:long. A value that does not fit a long in the incoming
        /// XML makes reading fail instead of truncating.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public global::System.Nullable<long> CreditNoteReasonCode {
            get {
                return this.creditNoteReasonCodeField;
            }
            set {
                this.creditNoteReasonCodeField = value;
                this.RaisePropertyChanged("CreditNoteReasonCode");
            }
        }
        
        /// <summary>
        /// Gates CreditNoteReasonCode. Reading sets the flag to true when that element is present,
        /// so a read-then-write round trip keeps the element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreditNoteReasonCodeSpecified {
            get {
                return this.creditNoteReasonCodeFieldSpecified;
            }
            set {
                this.creditNoteReasonCodeFieldSpecified = value;
                this.RaisePropertyChanged("CreditNoteReasonCodeSpecified");
            }
        }
        
        /// <summary>
        /// Order 14. This is a free-form string with nil for null, like the other plain text
        /// members.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public string CurBankAccount_LV {
            get {
                return this.curBankAccount_LVField;
            }
            set {
                this.curBankAccount_LVField = value;
                this.RaisePropertyChanged("CurBankAccount_LV");
            }
        }
        
        /// <summary>
        /// Order 15. The code text is written as given; this class does not check it against any
        /// list.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public string CurrencyCode {
            get {
                return this.currencyCodeField;
            }
            set {
                this.currencyCodeField = value;
                this.RaisePropertyChanged("CurrencyCode");
            }
        }
        
        /// <summary>
        /// Order 16. This is an identifier string carried unchanged. An empty string still produces
        /// an element, so a caller wanting a nil element must pass null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string CustAccount {
            get {
                return this.custAccountField;
            }
            set {
                this.custAccountField = value;
                this.RaisePropertyChanged("CustAccount");
            }
        }
        
        /// <summary>
        /// Order 17. It is independent of CurBankAccount_LV and BankAccount_LV; each has its own
        /// element and notification.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public string CustBankAccount_LV {
            get {
                return this.custBankAccount_LVField;
            }
            set {
                this.custBankAccount_LVField = value;
                this.RaisePropertyChanged("CustBankAccount_LV");
            }
        }
        
        /// <summary>
        /// Order 18, a plain string element, nil when null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
        public string CustGroup {
            get {
                return this.custGroupField;
            }
            set {
                this.custGroupField = value;
                this.RaisePropertyChanged("CustGroup");
            }
        }
        
        /// <summary>
        /// Order 19. The setter stores the string only and makes no link to any other member of
        /// this record.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
        public string CustInvoiceId {
            get {
                return this.custInvoiceIdField;
            }
            set {
                this.custInvoiceIdField = value;
                this.RaisePropertyChanged("CustInvoiceId");
            }
        }
        
        /// <summary>
        /// Order 20. This is free text written verbatim, with XML escaping of special characters
        /// handled by the serializer.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=20)]
        public string CustomerRef {
            get {
                return this.customerRefField;
            }
            set {
                this.customerRefField = value;
                this.RaisePropertyChanged("CustomerRef");
            }
        }
        
        /// <summary>
        /// Order 21, a nullable value type gated by CustomsExportOrder_INSpecified. It shares its
        /// type with CustomsShippingBill_IN, but the two keep separate values and flags.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=21)]
        public global::System.Nullable<AxdExtType_NoYesId> CustomsExportOrder_IN {
            get {
                return this.customsExportOrder_INField;
            }
            set {
                this.customsExportOrder_INField = value;
                this.RaisePropertyChanged("CustomsExportOrder_IN");
            }
        }
        
        /// <summary>
        /// Gates CustomsExportOrder_IN. The value is written only while this is true.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustomsExportOrder_INSpecified {
            get {
                return this.customsExportOrder_INFieldSpecified;
            }
            set {
                this.customsExportOrder_INFieldSpecified = value;
                this.RaisePropertyChanged("CustomsExportOrder_INSpecified");
            }
        }
        
        /// <summary>
        /// Order 22. Same value type as CustomsExportOrder_IN, serialized the same way under its
        /// own element name.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=22)]
        public global::System.Nullable<AxdExtType_NoYesId> CustomsShippingBill_IN {
            get {
                return this.customsShippingBill_INField;
            }
            set {
                this.customsShippingBill_INField = value;
                this.RaisePropertyChanged("CustomsShippingBill_IN");
            }
        }
        
        /// <summary>
        /// Gates CustomsShippingBill_IN. Like every flag here, it starts false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustomsShippingBill_INSpecified {
            get {
                return this.customsShippingBill_INFieldSpecified;
            }
            set {
                this.customsShippingBill_INFieldSpecified = value;
                this.RaisePropertyChanged("CustomsShippingBill_INSpecified");
            }
        }
        
        /// <summary>
        /// Order 23. The property and element name begin with capital DAX while the field uses dAX;
        /// only the property name reaches the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=23)]
        public string DAXIntegrationId {
            get {
                return this.dAXIntegrationIdField;
            }
            set {
                this.dAXIntegrationIdField = value;
                this.RaisePropertyChanged("DAXIntegrationId");
            }
        }
        
        /// <summary>
        /// Order 24 with DataType date, so the time of day is not written and reading returns the
        /// date at midnight.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=24)]
        public global::System.Nullable<System.DateTime> Deadline {
            get {
                return this.deadlineField;
            }
            set {
                this.deadlineField = value;
                this.RaisePropertyChanged("Deadline");
            }
        }
        
        /// <summary>
        /// Gates Deadline. Setting Deadline alone is not enough for it to appear in the output.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeadlineSpecified {
            get {
                return this.deadlineFieldSpecified;
            }
            set {
                this.deadlineFieldSpecified = value;
                this.RaisePropertyChanged("DeadlineSpecified");
            }
        }
        
        /// <summary>
        /// Order 25, a nested object written as a child element holding its own members, or as nil
        /// when null. The reference is stored as given, so changes to that object's own properties
        /// do not raise PropertyChanged on this record.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=25)]
        public AxdType_DimensionAttributeValueSet DefaultDimension {
            get {
                return this.defaultDimensionField;
            }
            set {
                this.defaultDimensionField = value;
                this.RaisePropertyChanged("DefaultDimension");
            }
        }
        
        /// <summary>
        /// Order 26 with DataType date, so only the date part travels.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=26)]
        public global::System.Nullable<System.DateTime> DeliveryDate {
            get {
                return this.deliveryDateField;
            }
            set {
                this.deliveryDateField = value;
                this.RaisePropertyChanged("DeliveryDate");
            }
        }
        
        /// <summary>
        /// Gates DeliveryDate. With the flag true and no date assigned, a nil element is written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeliveryDateSpecified {
            get {
                return this.deliveryDateFieldSpecified;
            }
            set {
                this.deliveryDateFieldSpecified = value;
                this.RaisePropertyChanged("DeliveryDateSpecified");
            }
        }
        
        /// <summary>
        /// Order 27, an enum written by member name, gated by DeliveryDateControlTypeSpecified. An
        /// unknown name in incoming XML makes reading throw.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=27)]
        public global::System.Nullable<AxdEnum_SalesDeliveryDateControlType> DeliveryDateControlType {
            get {
                return this.deliveryDateControlTypeField;
            }
            set {
                this.deliveryDateControlTypeField = value;
                this.RaisePropertyChanged("DeliveryDateControlType");
            }
        }
        
        /// <summary>
        /// Gates DeliveryDateControlType. It starts false, so the enum is left out by default.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeliveryDateControlTypeSpecified {
            get {
                return this.deliveryDateControlTypeFieldSpecified;
            }
            set {
                this.deliveryDateControlTypeFieldSpecified = value;
                this.RaisePropertyChanged("DeliveryDateControlTypeSpecified");
            }
        }
        
        /// <summary>
        /// Order 28. This is a plain text element, with nil for null and an empty element for an
        /// empty string.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=28)]
        public string DeliveryName {
            get {
                return this.deliveryNameField;
            }
            set {
                this.deliveryNameField = value;
                this.RaisePropertyChanged("DeliveryName");
            }
        }
        
        /// <summary>
        /// Order 29, a nested address-key object written as a child element. The same type is used
        /// again for ShipCarrierPostalAddress, yet the two references are independent unless a
        /// caller assigns one instance to both.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=29)]
        public AxdEntityKey_LogisticsPostalAddress DeliveryPostalAddress {
            get {
                return this.deliveryPostalAddressField;
            }
            set {
                this.deliveryPostalAddressField = value;
                this.RaisePropertyChanged("DeliveryPostalAddress");
            }
        }
        
        /// <summary>
        /// Order 30. This is a string reference stored and written without checks.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=30)]
        public string DirectDebitMandate {
            get {
                return this.directDebitMandateField;
            }
            set {
                this.directDebitMandateField = value;
                this.RaisePropertyChanged("DirectDebitMandate");
            }
        }
        
        /// <summary>
        /// Order 31, a decimal gated by DiscPercentSpecified. Decimal keeps exact base-10 digits,
        /// so 12.50 assigned as 12.50m is written with its trailing zero.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=31)]
        public global::System.Nullable<decimal> DiscPercent {
            get {
                return this.discPercentField;
            }
            set {
                this.discPercentField = value;
                this.RaisePropertyChanged("DiscPercent");
            }
        }
        
        /// <summary>
        /// Gates DiscPercent. Without it, the percentage is kept in memory but absent from the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiscPercentSpecified {
            get {
                return this.discPercentFieldSpecified;
            }
            set {
                this.discPercentFieldSpecified = value;
                this.RaisePropertyChanged("DiscPercentSpecified");
            }
        }
        
        /// <summary>
        /// Order 32, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=32)]
        public string DlvMode {
            get {
                return this.dlvModeField;
            }
            set {
                this.dlvModeField = value;
                this.RaisePropertyChanged("DlvMode");
            }
        }
        
        /// <summary>
        /// Order 33. It is written as text with nil for null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=33)]
        public string DlvReason {
            get {
                return this.dlvReasonField;
            }
            set {
                this.dlvReasonField = value;
                this.RaisePropertyChanged("DlvReason");
            }
        }
        
        /// <summary>
        /// Order 34. The code string is passed through without lookup.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=34)]
        public string DlvTerm {
            get {
                return this.dlvTermField;
            }
            set {
                this.dlvTermField = value;
                this.RaisePropertyChanged("DlvTerm");
            }
        }
        
        /// <summary>
        /// Order 35, an enum gated by DocumentStatusSpecified and written by member name.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=35)]
        public global::System.Nullable<AxdEnum_DocumentStatus> DocumentStatus {
            get {
                return this.documentStatusField;
            }
            set {
                this.documentStatusField = value;
                this.RaisePropertyChanged("DocumentStatus");
            }
        }
        
        /// <summary>
        /// Gates DocumentStatus. Reading an element for it turns the flag on.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DocumentStatusSpecified {
            get {
                return this.documentStatusFieldSpecified;
            }
            set {
                this.documentStatusFieldSpecified = value;
                this.RaisePropertyChanged("DocumentStatusSpecified");
            }
        }
        
        /// <summary>
        /// Order 36, a plain string element, nil when null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=36)]
        public string EInvoiceAccountCode {
            get {
                return this.eInvoiceAccountCodeField;
            }
            set {
                this.eInvoiceAccountCodeField = value;
                this.RaisePropertyChanged("EInvoiceAccountCode");
            }
        }
        
        /// <summary>
        /// Order 37, a nullable value type gated by EInvoiceLineSpecSpecified. The flag name simply
        /// appends Specified to the property name, as the serializer requires.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=37)]
        public global::System.Nullable<AxdExtType_EInvoiceLineSpecific> EInvoiceLineSpec {
            get {
                return this.eInvoiceLineSpecField;
            }
            set {
                this.eInvoiceLineSpecField = value;
                this.RaisePropertyChanged("EInvoiceLineSpec");
            }
        }
        
        /// <summary>
        /// Gates EInvoiceLineSpec. A flag whose name no longer matched the property would be
        /// ignored, and the value would then always be written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EInvoiceLineSpecSpecified {
            get {
                return this.eInvoiceLineSpecFieldSpecified;
            }
            set {
                this.eInvoiceLineSpecFieldSpecified = value;
                this.RaisePropertyChanged("EInvoiceLineSpecSpecified");
            }
        }
        
        /// <summary>
        /// Order 38. The text is stored with no format check.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=38)]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
                this.RaisePropertyChanged("Email");
            }
        }
        
        /// <summary>
        /// Order 39, a string code element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=39)]
        public string EndDisc {
            get {
                return this.endDiscField;
            }
            set {
                this.endDiscField = value;
                this.RaisePropertyChanged("EndDisc");
            }
        }
        
        /// <summary>
        /// Order 40. It is written verbatim, with nil for null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=40)]
        public string EnterpriseNumber {
            get {
                return this.enterpriseNumberField;
            }
            set {
                this.enterpriseNumberField = value;
                this.RaisePropertyChanged("EnterpriseNumber");
            }
        }
        
        /// <summary>
        /// Order 41, a decimal gated by EstimateSpecified. A negative value is accepted and written
        /// as is, since the setter has no range check.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=41)]
        public global::System.Nullable<decimal> Estimate {
            get {
                return this.estimateField;
            }
            set {
                this.estimateField = value;
                this.RaisePropertyChanged("Estimate");
            }
        }
        
        /// <summary>
        /// Gates Estimate. It starts false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EstimateSpecified {
            get {
                return this.estimateFieldSpecified;
            }
            set {
                this.estimateFieldSpecified = value;
                this.RaisePropertyChanged("EstimateSpecified");
            }
        }
        
        /// <summary>
        /// Order 42, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=42)]
        public string ExportReason {
            get {
                return this.exportReasonField;
            }
            set {
                this.exportReasonField = value;
                this.RaisePropertyChanged("ExportReason");
            }
        }
        
        /// <summary>
        /// Order 43, an enum gated by FiscalDocType_PLSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=43)]
        public global::System.Nullable<AxdEnum_PlFiscalDocType> FiscalDocType_PL {
            get {
                return this.fiscalDocType_PLField;
            }
            set {
                this.fiscalDocType_PLField = value;
                this.RaisePropertyChanged("FiscalDocType_PL");
            }
        }
        
        /// <summary>
        /// Gates FiscalDocType_PL. Reading sets it when the element appears.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FiscalDocType_PLSpecified {
            get {
                return this.fiscalDocType_PLFieldSpecified;
            }
            set {
                this.fiscalDocType_PLFieldSpecified = value;
                this.RaisePropertyChanged("FiscalDocType_PLSpecified");
            }
        }
        
        /// <summary>
        /// Order 44 with DataType date, so the time of day is discarded on writing.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=44)]
        public global::System.Nullable<System.DateTime> FixedDueDate {
            get {
                return this.fixedDueDateField;
            }
            set {
                this.fixedDueDateField = value;
                this.RaisePropertyChanged("FixedDueDate");
            }
        }
        
        /// <summary>
        /// Gates FixedDueDate. The element is written only when this is true.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FixedDueDateSpecified {
            get {
                return this.fixedDueDateFieldSpecified;
            }
            set {
                this.fixedDueDateFieldSpecified = value;
                this.RaisePropertyChanged("FixedDueDateSpecified");
            }
        }
        
        /// <summary>
        /// Order 45, a decimal gated by FixedExchRateSpecified and written in invariant format with
        /// a dot as the separator whatever the current culture.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=45)]
        public global::System.Nullable<decimal> FixedExchRate {
            get {
                return this.fixedExchRateField;
            }
            set {
                this.fixedExchRateField = value;
                this.RaisePropertyChanged("FixedExchRate");
            }
        }
        
        /// <summary>
        /// Gates FixedExchRate. With the flag true and the rate null, a nil element is written
        /// instead of a number.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FixedExchRateSpecified {
            get {
                return this.fixedExchRateFieldSpecified;
            }
            set {
                this.fixedExchRateFieldSpecified = value;
                this.RaisePropertyChanged("FixedExchRateSpecified");
            }
        }
        
        /// <summary>
        /// Order 46, a nullable value type gated by FreightSlipTypeSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=46)]
        public global::System.Nullable<AxdExtType_CustFreightSlipType> FreightSlipType {
            get {
                return this.freightSlipTypeField;
            }
            set {
                this.freightSlipTypeField = value;
                this.RaisePropertyChanged("FreightSlipType");
            }
        }
        
        /// <summary>
        /// Gates FreightSlipType.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FreightSlipTypeSpecified {
            get {
                return this.freightSlipTypeFieldSpecified;
            }
            set {
                this.freightSlipTypeFieldSpecified = value;
                this.RaisePropertyChanged("FreightSlipTypeSpecified");
            }
        }
        
        /// <summary>
        /// Order 47, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=47)]
        public string FreightZone {
            get {
                return this.freightZoneField;
            }
            set {
                this.freightZoneField = value;
                this.RaisePropertyChanged("FreightZone");
            }
        }
        
        /// <summary>
        /// Order 48. Its type is AxdExtType_PaymentStubInvoiceId even though the property is
        /// GiroType; only the property name shapes the XML element, and the type decides how the
        /// value is written.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=48)]
        public global::System.Nullable<AxdExtType_PaymentStubInvoiceId> GiroType {
            get {
                return this.giroTypeField;
            }
            set {
                this.giroTypeField = value;
                this.RaisePropertyChanged("GiroType");
            }
        }
        
        /// <summary>
        /// Gates GiroType. It starts false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GiroTypeSpecified {
            get {
                return this.giroTypeFieldSpecified;
            }
            set {
                this.giroTypeFieldSpecified = value;
                this.RaisePropertyChanged("GiroTypeSpecified");
            }
        }
        
        /// <summary>
        /// Order 49, a nullable value type gated by InclTaxSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=49)]
        public global::System.Nullable<AxdExtType_InclTax> InclTax {
            get {
                return this.inclTaxField;
            }
            set {
                this.inclTaxField = value;
                this.RaisePropertyChanged("InclTax");
            }
        }
        
        /// <summary>
        /// Gates InclTax. Clearing it removes the element from output without clearing the value.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InclTaxSpecified {
            get {
                return this.inclTaxFieldSpecified;
            }
            set {
                this.inclTaxFieldSpecified = value;
                this.RaisePropertyChanged("InclTaxSpecified");
            }
        }
        
        /// <summary>
        /// Order 50, a nullable value type gated by InterCompanyAllowIndirectCreationSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=50)]
        public global::System.Nullable<AxdExtType_InterCompanyAllowIndirectCreation> InterCompanyAllowIndirectCreation {
            get {
                return this.interCompanyAllowIndirectCreationField;
            }
            set {
                this.interCompanyAllowIndirectCreationField = value;
                this.RaisePropertyChanged("InterCompanyAllowIndirectCreation");
            }
        }
        
        /// <summary>
        /// Gates InterCompanyAllowIndirectCreation.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InterCompanyAllowIndirectCreationSpecified {
            get {
                return this.interCompanyAllowIndirectCreationFieldSpecified;
            }
            set {
                this.interCompanyAllowIndirectCreationFieldSpecified = value;
                this.RaisePropertyChanged("InterCompanyAllowIndirectCreationSpecified");
            }
        }
        
        /// <summary>
        /// Order 51, a nullable value type gated by InterCompanyAutoCreateOrdersSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=51)]
        public global::System.Nullable<AxdExtType_InterCompanyAutoCreateOrders> InterCompanyAutoCreateOrders {
            get {
                return this.interCompanyAutoCreateOrdersField;
            }
            set {
                this.interCompanyAutoCreateOrdersField = value;
                this.RaisePropertyChanged("InterCompanyAutoCreateOrders");
            }
        }
        
        /// <summary>
        /// Gates InterCompanyAutoCreateOrders.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InterCompanyAutoCreateOrdersSpecified {
            get {
                return this.interCompanyAutoCreateOrdersFieldSpecified;
            }
            set {
                this.interCompanyAutoCreateOrdersFieldSpecified = value;
                this.RaisePropertyChanged("InterCompanyAutoCreateOrdersSpecified");
            }
        }
        
        /// <summary>
        /// Order 52, a string element carried unchanged, nil when null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=52)]
        public string InterCompanyCompanyId {
            get {
                return this.interCompanyCompanyIdField;
            }
            set {
                this.interCompanyCompanyIdField = value;
                this.RaisePropertyChanged("InterCompanyCompanyId");
            }
        }
        
        /// <summary>
        /// Order 53, a nullable value type gated by InterCompanyDirectDeliverySpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=53)]
        public global::System.Nullable<AxdExtType_InterCompanyDirectDelivery> InterCompanyDirectDelivery {
            get {
                return this.interCompanyDirectDeliveryField;
            }
            set {
                this.interCompanyDirectDeliveryField = value;
                this.RaisePropertyChanged("InterCompanyDirectDelivery");
            }
        }
        
        /// <summary>
        /// Gates InterCompanyDirectDelivery. It is unrelated to the flag of
        /// InterCompanyDirectDeliveryOrig.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InterCompanyDirectDeliverySpecified {
            get {
                return this.interCompanyDirectDeliveryFieldSpecified;
            }
            set {
                this.interCompanyDirectDeliveryFieldSpecified = value;
                this.RaisePropertyChanged("InterCompanyDirectDeliverySpecified");
            }
        }
        
        /// <summary>
        /// Order 54, the same type as InterCompanyDirectDelivery but a separate value. Setting one
        /// never updates the other, so a caller wanting both must set both values and both flags.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=54)]
        public global::System.Nullable<AxdExtType_InterCompanyDirectDelivery> InterCompanyDirectDeliveryOrig {
            get {
                return this.interCompanyDirectDeliveryOrigField;
            }
            set {
                this.interCompanyDirectDeliveryOrigField = value;
                this.RaisePropertyChanged("InterCompanyDirectDeliveryOrig");
            }
        }
        
        /// <summary>
        /// Gates InterCompanyDirectDeliveryOrig.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InterCompanyDirectDeliveryOrigSpecified {
            get {
                return this.interCompanyDirectDeliveryOrigFieldSpecified;
            }
            set {
                this.interCompanyDirectDeliveryOrigFieldSpecified = value;
                this.RaisePropertyChanged("InterCompanyDirectDeliveryOrigSpecified");
            }
        }
        
        /// <summary>
        /// Order 55. The type is AxdExtType_InterCompanyCustomer, a nullable value type gated by
        /// InterCompanyOrderSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=55)]
        public global::System.Nullable<AxdExtType_InterCompanyCustomer> InterCompanyOrder {
            get {
                return this.interCompanyOrderField;
            }
            set {
                this.interCompanyOrderField = value;
                this.RaisePropertyChanged("InterCompanyOrder");
            }
        }
        
        /// <summary>
        /// Gates InterCompanyOrder.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InterCompanyOrderSpecified {
            get {
                return this.interCompanyOrderFieldSpecified;
            }
            set {
                this.interCompanyOrderFieldSpecified = value;
                this.RaisePropertyChanged("InterCompanyOrderSpecified");
            }
        }
        
        /// <summary>
        /// Order 56, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=56)]
        public string InterCompanyOriginalCustAccount {
            get {
                return this.interCompanyOriginalCustAccountField;
            }
            set {
                this.interCompanyOriginalCustAccountField = value;
                this.RaisePropertyChanged("InterCompanyOriginalCustAccount");
            }
        }
        
        /// <summary>
        /// Order 57. The text is written as given.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=57)]
        public string InterCompanyOriginalSalesId {
            get {
                return this.interCompanyOriginalSalesIdField;
            }
            set {
                this.interCompanyOriginalSalesIdField = value;
                this.RaisePropertyChanged("InterCompanyOriginalSalesId");
            }
        }
        
        /// <summary>
        /// Order 58. It is independent of PurchId at Order 87; each has its own element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=58)]
        public string InterCompanyPurchId {
            get {
                return this.interCompanyPurchIdField;
            }
            set {
                this.interCompanyPurchIdField = value;
                this.RaisePropertyChanged("InterCompanyPurchId");
            }
        }
        
        /// <summary>
        /// Order 59, a decimal gated by IntrastatAddValue_LVSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=59)]
        public global::System.Nullable<decimal> IntrastatAddValue_LV {
            get {
                return this.intrastatAddValue_LVField;
            }
            set {
                this.intrastatAddValue_LVField = value;
                this.RaisePropertyChanged("IntrastatAddValue_LV");
            }
        }
        
        /// <summary>
        /// Gates IntrastatAddValue_LV.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IntrastatAddValue_LVSpecified {
            get {
                return this.intrastatAddValue_LVFieldSpecified;
            }
            set {
                this.intrastatAddValue_LVFieldSpecified = value;
                this.RaisePropertyChanged("IntrastatAddValue_LVSpecified");
            }
        }
        
        /// <summary>
        /// Order 60 with DataType date, so it is written as a date only.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=60)]
        public global::System.Nullable<System.DateTime> IntrastatFulfillmentDate_HU {
            get {
                return this.intrastatFulfillmentDate_HUField;
            }
            set {
                this.intrastatFulfillmentDate_HUField = value;
                this.RaisePropertyChanged("IntrastatFulfillmentDate_HU");
            }
        }
        
        /// <summary>
        /// Gates IntrastatFulfillmentDate_HU.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IntrastatFulfillmentDate_HUSpecified {
            get {
                return this.intrastatFulfillmentDate_HUFieldSpecified;
            }
            set {
                this.intrastatFulfillmentDate_HUFieldSpecified = value;
                this.RaisePropertyChanged("IntrastatFulfillmentDate_HUSpecified");
            }
        }
        
        /// <summary>
        /// Order 61, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=61)]
        public string InventLocationId {
            get {
                return this.inventLocationIdField;
            }
            set {
                this.inventLocationIdField = value;
                this.RaisePropertyChanged("InventLocationId");
            }
        }
        
        /// <summary>
        /// Order 62. The string is passed through, with nil for null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=62)]
        public string InventSiteId {
            get {
                return this.inventSiteIdField;
            }
            set {
                this.inventSiteIdField = value;
                this.RaisePropertyChanged("InventSiteId");
            }
        }
        
        /// <summary>
        /// Order 63. It is separate from CustAccount; nothing here copies one into the other.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=63)]
        public string InvoiceAccount {
            get {
                return this.invoiceAccountField;
            }
            set {
                this.invoiceAccountField = value;
                this.RaisePropertyChanged("InvoiceAccount");
            }
        }
        
        /// <summary>
        /// Order 64, a nullable value type gated by InvoiceRegister_LTSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=64)]
        public global::System.Nullable<AxdExtType_LtInvoiceAutoNumbering> InvoiceRegister_LT {
            get {
                return this.invoiceRegister_LTField;
            }
            set {
                this.invoiceRegister_LTField = value;
                this.RaisePropertyChanged("InvoiceRegister_LT");
            }
        }
        
        /// <summary>
        /// Gates InvoiceRegister_LT.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InvoiceRegister_LTSpecified {
            get {
                return this.invoiceRegister_LTFieldSpecified;
            }
            set {
                this.invoiceRegister_LTFieldSpecified = value;
                this.RaisePropertyChanged("InvoiceRegister_LTSpecified");
            }
        }
        
        /// <summary>
        /// Order 65. The text is written unchanged.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=65)]
        public string LanguageId {
            get {
                return this.languageIdField;
            }
            set {
                this.languageIdField = value;
                this.RaisePropertyChanged("LanguageId");
            }
        }
        
        /// <summary>
        /// Order 66, a string code element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=66)]
        public string LineDisc {
            get {
                return this.lineDiscField;
            }
            set {
                this.lineDiscField = value;
                this.RaisePropertyChanged("LineDisc");
            }
        }
        
        /// <summary>
        /// Order 67, a nullable value type gated by ListcodeSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=67)]
        public global::System.Nullable<AxdExtType_ListcodeId> Listcode {
            get {
                return this.listcodeField;
            }
            set {
                this.listcodeField = value;
                this.RaisePropertyChanged("Listcode");
            }
        }
        
        /// <summary>
        /// Gates Listcode. It starts false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ListcodeSpecified {
            get {
                return this.listcodeFieldSpecified;
            }
            set {
                this.listcodeFieldSpecified = value;
                this.RaisePropertyChanged("ListcodeSpecified");
            }
        }
        
        /// <summary>
        /// Order 68, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=68)]
        public string MarkupGroup {
            get {
                return this.markupGroupField;
            }
            set {
                this.markupGroupField = value;
                this.RaisePropertyChanged("MarkupGroup");
            }
        }
        
        /// <summary>
        /// Order 69, a long gated by MatchingAgreementSpecified and written as xsd:long.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=69)]
        public global::System.Nullable<long> MatchingAgreement {
            get {
                return this.matchingAgreementField;
            }
            set {
                this.matchingAgreementField = value;
                this.RaisePropertyChanged("MatchingAgreement");
            }
        }
        
        /// <summary>
        /// Gates MatchingAgreement. With the flag true, a value of 0 is still written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MatchingAgreementSpecified {
            get {
                return this.matchingAgreementFieldSpecified;
            }
            set {
                this.matchingAgreementFieldSpecified = value;
                this.RaisePropertyChanged("MatchingAgreementSpecified");
            }
        }
        
        /// <summary>
        /// Order 70. The property name keeps the capital MCR prefix, so the element is named
        /// MCROrderStopped. It is gated by MCROrderStoppedSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=70)]
        public global::System.Nullable<AxdExtType_MCROrderStopped> MCROrderStopped {
            get {
                return this.mCROrderStoppedField;
            }
            set {
                this.mCROrderStoppedField = value;
                this.RaisePropertyChanged("MCROrderStopped");
            }
        }
        
        /// <summary>
        /// Gates MCROrderStopped.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MCROrderStoppedSpecified {
            get {
                return this.mCROrderStoppedFieldSpecified;
            }
            set {
                this.mCROrderStoppedFieldSpecified = value;
                this.RaisePropertyChanged("MCROrderStoppedSpecified");
            }
        }
        
        /// <summary>
        /// Order 71, a string code element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=71)]
        public string MultiLineDisc {
            get {
                return this.multiLineDiscField;
            }
            set {
                this.multiLineDiscField = value;
                this.RaisePropertyChanged("MultiLineDisc");
            }
        }
        
        /// <summary>
        /// Order 72, an enum gated by NatureOfAssessee_INSpecified and written by member name.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=72)]
        public global::System.Nullable<AxdEnum_NatureOfAssessee_IN> NatureOfAssessee_IN {
            get {
                return this.natureOfAssessee_INField;
            }
            set {
                this.natureOfAssessee_INField = value;
                this.RaisePropertyChanged("NatureOfAssessee_IN");
            }
        }
        
        /// <summary>
        /// Gates NatureOfAssessee_IN.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NatureOfAssessee_INSpecified {
            get {
                return this.natureOfAssessee_INFieldSpecified;
            }
            set {
                this.natureOfAssessee_INFieldSpecified = value;
                this.RaisePropertyChanged("NatureOfAssessee_INSpecified");
            }
        }
        
        /// <summary>
        /// Order 73, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=73)]
        public string NumberSequenceGroup {
            get {
                return this.numberSequenceGroupField;
            }
            set {
                this.numberSequenceGroupField = value;
                this.RaisePropertyChanged("NumberSequenceGroup");
            }
        }
        
        /// <summary>
        /// Order 74, a nullable value type gated by OneTimeCustomerSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=74)]
        public global::System.Nullable<AxdExtType_OneTimeCustomer> OneTimeCustomer {
            get {
                return this.oneTimeCustomerField;
            }
            set {
                this.oneTimeCustomerField = value;
                this.RaisePropertyChanged("OneTimeCustomer");
            }
        }
        
        /// <summary>
        /// Gates OneTimeCustomer.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OneTimeCustomerSpecified {
            get {
                return this.oneTimeCustomerFieldSpecified;
            }
            set {
                this.oneTimeCustomerFieldSpecified = value;
                this.RaisePropertyChanged("OneTimeCustomerSpecified");
            }
        }
        
        /// <summary>
        /// Order 75, a nullable value type gated by PackingSlipRegister_LTSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=75)]
        public global::System.Nullable<AxdExtType_LtPackingSlipAutoNumbering> PackingSlipRegister_LT {
            get {
                return this.packingSlipRegister_LTField;
            }
            set {
                this.packingSlipRegister_LTField = value;
                this.RaisePropertyChanged("PackingSlipRegister_LT");
            }
        }
        
        /// <summary>
        /// Gates PackingSlipRegister_LT.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PackingSlipRegister_LTSpecified {
            get {
                return this.packingSlipRegister_LTFieldSpecified;
            }
            set {
                this.packingSlipRegister_LTFieldSpecified = value;
                this.RaisePropertyChanged("PackingSlipRegister_LTSpecified");
            }
        }
        
        /// <summary>
        /// Order 76, a string element, nil when null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=76)]
        public string Payment {
            get {
                return this.paymentField;
            }
            set {
                this.paymentField = value;
                this.RaisePropertyChanged("Payment");
            }
        }
        
        /// <summary>
        /// Order 77. The text is carried as given.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=77)]
        public string PaymentSched {
            get {
                return this.paymentSchedField;
            }
            set {
                this.paymentSchedField = value;
                this.RaisePropertyChanged("PaymentSched");
            }
        }
        
        /// <summary>
        /// Order 78, a string code element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=78)]
        public string PaymMode {
            get {
                return this.paymModeField;
            }
            set {
                this.paymModeField = value;
                this.RaisePropertyChanged("PaymMode");
            }
        }
        
        /// <summary>
        /// Order 79, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=79)]
        public string PaymSpec {
            get {
                return this.paymSpecField;
            }
            set {
                this.paymSpecField = value;
                this.RaisePropertyChanged("PaymSpec");
            }
        }
        
        /// <summary>
        /// Order 80, a nullable value type gated by PdsBatchAttribAutoResSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=80)]
        public global::System.Nullable<AxdExtType_PdsBatchAttribAutoRes> PdsBatchAttribAutoRes {
            get {
                return this.pdsBatchAttribAutoResField;
            }
            set {
                this.pdsBatchAttribAutoResField = value;
                this.RaisePropertyChanged("PdsBatchAttribAutoRes");
            }
        }
        
        /// <summary>
        /// Gates PdsBatchAttribAutoRes.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PdsBatchAttribAutoResSpecified {
            get {
                return this.pdsBatchAttribAutoResFieldSpecified;
            }
            set {
                this.pdsBatchAttribAutoResFieldSpecified = value;
                this.RaisePropertyChanged("PdsBatchAttribAutoResSpecified");
            }
        }
        
        /// <summary>
        /// Order 81, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=81)]
        public string PdsCustRebateGroupId {
            get {
                return this.pdsCustRebateGroupIdField;
            }
            set {
                this.pdsCustRebateGroupIdField = value;
                this.RaisePropertyChanged("PdsCustRebateGroupId");
            }
        }
        
        /// <summary>
        /// Order 82. The text is written unchanged.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=82)]
        public string PdsRebateProgramTMAGroup {
            get {
                return this.pdsRebateProgramTMAGroupField;
            }
            set {
                this.pdsRebateProgramTMAGroupField = value;
                this.RaisePropertyChanged("PdsRebateProgramTMAGroup");
            }
        }
        
        /// <summary>
        /// Order 83, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=83)]
        public string Port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
                this.RaisePropertyChanged("Port");
            }
        }
        
        /// <summary>
        /// Order 84, a string code element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=84)]
        public string PostingProfile {
            get {
                return this.postingProfileField;
            }
            set {
                this.postingProfileField = value;
                this.RaisePropertyChanged("PostingProfile");
            }
        }
        
        /// <summary>
        /// Order 85. It is written as given, nil when null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=85)]
        public string PriceGroupId {
            get {
                return this.priceGroupIdField;
            }
            set {
                this.priceGroupIdField = value;
                this.RaisePropertyChanged("PriceGroupId");
            }
        }
        
        /// <summary>
        /// Order 86, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=86)]
        public string ProjId {
            get {
                return this.projIdField;
            }
            set {
                this.projIdField = value;
                this.RaisePropertyChanged("ProjId");
            }
        }
        
        /// <summary>
        /// Order 87. It is stored apart from InterCompanyPurchId and PurchOrderFormNum.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=87)]
        public string PurchId {
            get {
                return this.purchIdField;
            }
            set {
                this.purchIdField = value;
                this.RaisePropertyChanged("PurchId");
            }
        }
        
        /// <summary>
        /// Order 88. This is the one string element here without IsNullable, so a null value leaves
        /// the element out entirely instead of writing a nil element; assigning an empty string is
        /// the way to force an empty element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=88)]
        public string PurchOrderFormNum {
            get {
                return this.purchOrderFormNumField;
            }
            set {
                this.purchOrderFormNumField = value;
                this.RaisePropertyChanged("PurchOrderFormNum");
            }
        }
        
        /// <summary>
        /// Order 89, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=89)]
        public string QuotationId {
            get {
                return this.quotationIdField;
            }
            set {
                this.quotationIdField = value;
                this.RaisePropertyChanged("QuotationId");
            }
        }
        
        /// <summary>
        /// Order 90 with DataType date, gated by ReceiptDateConfirmedSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=90)]
        public global::System.Nullable<System.DateTime> ReceiptDateConfirmed {
            get {
                return this.receiptDateConfirmedField;
            }
            set {
                this.receiptDateConfirmedField = value;
                this.RaisePropertyChanged("ReceiptDateConfirmed");
            }
        }
        
        /// <summary>
        /// Gates ReceiptDateConfirmed.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReceiptDateConfirmedSpecified {
            get {
                return this.receiptDateConfirmedFieldSpecified;
            }
            set {
                this.receiptDateConfirmedFieldSpecified = value;
                this.RaisePropertyChanged("ReceiptDateConfirmedSpecified");
            }
        }
        
        /// <summary>
        /// Order 91, with no Nullable wrapper and no Specified flag, so the serializer writes it in
        /// every output. If never assigned, it goes out as DateTime.MinValue's date, 0001-01-01;
        /// callers sending this record should set it.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=91)]
        public System.DateTime ReceiptDateRequested {
            get {
                return this.receiptDateRequestedField;
            }
            set {
                this.receiptDateRequestedField = value;
                this.RaisePropertyChanged("ReceiptDateRequested");
            }
        }
        
        /// <summary>
        /// Order 92, a long gated by RecIdSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=92)]
        public global::System.Nullable<long> RecId {
            get {
                return this.recIdField;
            }
            set {
                this.recIdField = value;
                this.RaisePropertyChanged("RecId");
            }
        }
        
        /// <summary>
        /// Gates RecId. Reading sets it when the element is present, so a record read and written
        /// back keeps its RecId.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecIdSpecified {
            get {
                return this.recIdFieldSpecified;
            }
            set {
                this.recIdFieldSpecified = value;
                this.RaisePropertyChanged("RecIdSpecified");
            }
        }
        
        /// <summary>
        /// Order 93, an int gated by RecVersionSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=93)]
        public global::System.Nullable<int> RecVersion {
            get {
                return this.recVersionField;
            }
            set {
                this.recVersionField = value;
                this.RaisePropertyChanged("RecVersion");
            }
        }
        
        /// <summary>
        /// Gates RecVersion. Like RecIdSpecified, it is turned on by reading the element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RecVersionSpecified {
            get {
                return this.recVersionFieldSpecified;
            }
            set {
                this.recVersionFieldSpecified = value;
                this.RaisePropertyChanged("RecVersionSpecified");
            }
        }
        
        /// <summary>
        /// Order 94, an enum gated by ReleaseStatusSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=94)]
        public global::System.Nullable<AxdEnum_WHSReleaseStatus> ReleaseStatus {
            get {
                return this.releaseStatusField;
            }
            set {
                this.releaseStatusField = value;
                this.RaisePropertyChanged("ReleaseStatus");
            }
        }
        
        /// <summary>
        /// Gates ReleaseStatus.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReleaseStatusSpecified {
            get {
                return this.releaseStatusFieldSpecified;
            }
            set {
                this.releaseStatusFieldSpecified = value;
                this.RaisePropertyChanged("ReleaseStatusSpecified");
            }
        }
        
        /// <summary>
        /// Order 95, an enum gated by ReservationSpecified and written by member name.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=95)]
        public global::System.Nullable<AxdEnum_ItemReservation> Reservation {
            get {
                return this.reservationField;
            }
            set {
                this.reservationField = value;
                this.RaisePropertyChanged("Reservation");
            }
        }
        
        /// <summary>
        /// Gates Reservation.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReservationSpecified {
            get {
                return this.reservationFieldSpecified;
            }
            set {
                this.reservationFieldSpecified = value;
                this.RaisePropertyChanged("ReservationSpecified");
            }
        }
        
        /// <summary>
        /// Order 96 with DataType date, gated by ReturnDeadlineSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=96)]
        public global::System.Nullable<System.DateTime> ReturnDeadline {
            get {
                return this.returnDeadlineField;
            }
            set {
                this.returnDeadlineField = value;
                this.RaisePropertyChanged("ReturnDeadline");
            }
        }
        
        /// <summary>
        /// Gates ReturnDeadline. It is distinct from Deadline's flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReturnDeadlineSpecified {
            get {
                return this.returnDeadlineFieldSpecified;
            }
            set {
                this.returnDeadlineFieldSpecified = value;
                this.RaisePropertyChanged("ReturnDeadlineSpecified");
            }
        }
        
        /// <summary>
        /// Order 97, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=97)]
        public string ReturnItemNum {
            get {
                return this.returnItemNumField;
            }
            set {
                this.returnItemNumField = value;
                this.RaisePropertyChanged("ReturnItemNum");
            }
        }
        
        /// <summary>
        /// Order 98, a string code element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=98)]
        public string ReturnReasonCodeId {
            get {
                return this.returnReasonCodeIdField;
            }
            set {
                this.returnReasonCodeIdField = value;
                this.RaisePropertyChanged("ReturnReasonCodeId");
            }
        }
        
        /// <summary>
        /// Order 99, a nullable value type gated by ReturnReplacementCreatedSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=99)]
        public global::System.Nullable<AxdExtType_ReturnReplacementCreated> ReturnReplacementCreated {
            get {
                return this.returnReplacementCreatedField;
            }
            set {
                this.returnReplacementCreatedField = value;
                this.RaisePropertyChanged("ReturnReplacementCreated");
            }
        }
        
        /// <summary>
        /// Gates ReturnReplacementCreated.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReturnReplacementCreatedSpecified {
            get {
                return this.returnReplacementCreatedFieldSpecified;
            }
            set {
                this.returnReplacementCreatedFieldSpecified = value;
                this.RaisePropertyChanged("ReturnReplacementCreatedSpecified");
            }
        }
        
        /// <summary>
        /// Order 100, a plain string element, nil when null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=100)]
        public string ReturnReplacementId {
            get {
                return this.returnReplacementIdField;
            }
            set {
                this.returnReplacementIdField = value;
                this.RaisePropertyChanged("ReturnReplacementId");
            }
        }
        
        /// <summary>
        /// Order 101, an enum gated by ReturnStatusSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=101)]
        public global::System.Nullable<AxdEnum_ReturnStatusHeader> ReturnStatus {
            get {
                return this.returnStatusField;
            }
            set {
                this.returnStatusField = value;
                this.RaisePropertyChanged("ReturnStatus");
            }
        }
        
        /// <summary>
        /// Gates ReturnStatus.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReturnStatusSpecified {
            get {
                return this.returnStatusFieldSpecified;
            }
            set {
                this.returnStatusFieldSpecified = value;
                this.RaisePropertyChanged("ReturnStatusSpecified");
            }
        }
        
        /// <summary>
        /// Order 102, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=102)]
        public string SalesGroup {
            get {
                return this.salesGroupField;
            }
            set {
                this.salesGroupField = value;
                this.RaisePropertyChanged("SalesGroup");
            }
        }
        
        /// <summary>
        /// Order 103. The identifier string is carried unchanged; this class neither generates nor
        /// checks it.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=103)]
        public string SalesId {
            get {
                return this.salesIdField;
            }
            set {
                this.salesIdField = value;
                this.RaisePropertyChanged("SalesId");
            }
        }
        
        /// <summary>
        /// Order 104. The text is written as given.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=104)]
        public string SalesName {
            get {
                return this.salesNameField;
            }
            set {
                this.salesNameField = value;
                this.RaisePropertyChanged("SalesName");
            }
        }
        
        /// <summary>
        /// Order 105, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=105)]
        public string SalesOriginId {
            get {
                return this.salesOriginIdField;
            }
            set {
                this.salesOriginIdField = value;
                this.RaisePropertyChanged("SalesOriginId");
            }
        }
        
        /// <summary>
        /// Order 106, a string code element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=106)]
        public string SalesPoolId {
            get {
                return this.salesPoolIdField;
            }
            set {
                this.salesPoolIdField = value;
                this.RaisePropertyChanged("SalesPoolId");
            }
        }
        
        /// <summary>
        /// Order 107, an enum gated by SalesStatusSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=107)]
        public global::System.Nullable<AxdEnum_SalesStatus> SalesStatus {
            get {
                return this.salesStatusField;
            }
            set {
                this.salesStatusField = value;
                this.RaisePropertyChanged("SalesStatus");
            }
        }
        
        /// <summary>
        /// Gates SalesStatus.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SalesStatusSpecified {
            get {
                return this.salesStatusFieldSpecified;
            }
            set {
                this.salesStatusFieldSpecified = value;
                this.RaisePropertyChanged("SalesStatusSpecified");
            }
        }
        
        /// <summary>
        /// Order 108, an enum gated by SalesTypeSpecified and written by member name.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=108)]
        public global::System.Nullable<AxdEnum_SalesType> SalesType {
            get {
                return this.salesTypeField;
            }
            set {
                this.salesTypeField = value;
                this.RaisePropertyChanged("SalesType");
            }
        }
        
        /// <summary>
        /// Gates SalesType.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SalesTypeSpecified {
            get {
                return this.salesTypeFieldSpecified;
            }
            set {
                this.salesTypeFieldSpecified = value;
                this.RaisePropertyChanged("SalesTypeSpecified");
            }
        }
        
        /// <summary>
        /// Order 109, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=109)]
        public string SalesUnitId {
            get {
                return this.salesUnitIdField;
            }
            set {
                this.salesUnitIdField = value;
                this.RaisePropertyChanged("SalesUnitId");
            }
        }
        
        /// <summary>
        /// Order 110. The text is passed through, nil when null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=110)]
        public string ScribeCRMKey {
            get {
                return this.scribeCRMKeyField;
            }
            set {
                this.scribeCRMKeyField = value;
                this.RaisePropertyChanged("ScribeCRMKey");
            }
        }
        
        /// <summary>
        /// Order 111. The element is named SettleVoucher while its type is
        /// AxdExtType_SalesSettlementType. It is gated by SettleVoucherSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=111)]
        public global::System.Nullable<AxdExtType_SalesSettlementType> SettleVoucher {
            get {
                return this.settleVoucherField;
            }
            set {
                this.settleVoucherField = value;
                this.RaisePropertyChanged("SettleVoucher");
            }
        }
        
        /// <summary>
        /// Gates SettleVoucher.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SettleVoucherSpecified {
            get {
                return this.settleVoucherFieldSpecified;
            }
            set {
                this.settleVoucherFieldSpecified = value;
                this.RaisePropertyChanged("SettleVoucherSpecified");
            }
        }
        
        /// <summary>
        /// Order 112. It is separate from ShipCarrierAccountCode at Order 113.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=112)]
        public string ShipCarrierAccount {
            get {
                return this.shipCarrierAccountField;
            }
            set {
                this.shipCarrierAccountField = value;
                this.RaisePropertyChanged("ShipCarrierAccount");
            }
        }
        
        /// <summary>
        /// Order 113, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=113)]
        public string ShipCarrierAccountCode {
            get {
                return this.shipCarrierAccountCodeField;
            }
            set {
                this.shipCarrierAccountCodeField = value;
                this.RaisePropertyChanged("ShipCarrierAccountCode");
            }
        }
        
        /// <summary>
        /// Order 114, a nullable value type gated by ShipCarrierBlindShipmentSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=114)]
        public global::System.Nullable<AxdExtType_ShipCarrierBlindShipment> ShipCarrierBlindShipment {
            get {
                return this.shipCarrierBlindShipmentField;
            }
            set {
                this.shipCarrierBlindShipmentField = value;
                this.RaisePropertyChanged("ShipCarrierBlindShipment");
            }
        }
        
        /// <summary>
        /// Gates ShipCarrierBlindShipment.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShipCarrierBlindShipmentSpecified {
            get {
                return this.shipCarrierBlindShipmentFieldSpecified;
            }
            set {
                this.shipCarrierBlindShipmentFieldSpecified = value;
                this.RaisePropertyChanged("ShipCarrierBlindShipmentSpecified");
            }
        }
        
        /// <summary>
        /// Order 115, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=115)]
        public string ShipCarrierDeliveryContact {
            get {
                return this.shipCarrierDeliveryContactField;
            }
            set {
                this.shipCarrierDeliveryContactField = value;
                this.RaisePropertyChanged("ShipCarrierDeliveryContact");
            }
        }
        
        /// <summary>
        /// Order 116, an enum gated by ShipCarrierDlvTypeSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=116)]
        public global::System.Nullable<AxdEnum_ShipCarrierDlvType> ShipCarrierDlvType {
            get {
                return this.shipCarrierDlvTypeField;
            }
            set {
                this.shipCarrierDlvTypeField = value;
                this.RaisePropertyChanged("ShipCarrierDlvType");
            }
        }
        
        /// <summary>
        /// Gates ShipCarrierDlvType.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShipCarrierDlvTypeSpecified {
            get {
                return this.shipCarrierDlvTypeFieldSpecified;
            }
            set {
                this.shipCarrierDlvTypeFieldSpecified = value;
                this.RaisePropertyChanged("ShipCarrierDlvTypeSpecified");
            }
        }
        
        /// <summary>
        /// Order 117, a nullable value type gated by ShipCarrierExpeditedShipmentSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=117)]
        public global::System.Nullable<AxdExtType_ShipCarrierExpeditedShipment> ShipCarrierExpeditedShipment {
            get {
                return this.shipCarrierExpeditedShipmentField;
            }
            set {
                this.shipCarrierExpeditedShipmentField = value;
                this.RaisePropertyChanged("ShipCarrierExpeditedShipment");
            }
        }
        
        /// <summary>
        /// Gates ShipCarrierExpeditedShipment.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShipCarrierExpeditedShipmentSpecified {
            get {
                return this.shipCarrierExpeditedShipmentFieldSpecified;
            }
            set {
                this.shipCarrierExpeditedShipmentFieldSpecified = value;
                this.RaisePropertyChanged("ShipCarrierExpeditedShipmentSpecified");
            }
        }
        
        /// <summary>
        /// Order 118, a nullable value type gated by ShipCarrierFuelSurchargeSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=118)]
        public global::System.Nullable<AxdExtType_ShipCarrierFuelSurcharge> ShipCarrierFuelSurcharge {
            get {
                return this.shipCarrierFuelSurchargeField;
            }
            set {
                this.shipCarrierFuelSurchargeField = value;
                this.RaisePropertyChanged("ShipCarrierFuelSurcharge");
            }
        }
        
        /// <summary>
        /// Gates ShipCarrierFuelSurcharge.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShipCarrierFuelSurchargeSpecified {
            get {
                return this.shipCarrierFuelSurchargeFieldSpecified;
            }
            set {
                this.shipCarrierFuelSurchargeFieldSpecified = value;
                this.RaisePropertyChanged("ShipCarrierFuelSurchargeSpecified");
            }
        }
        
        /// <summary>
        /// Order 119, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=119)]
        public string ShipCarrierId {
            get {
                return this.shipCarrierIdField;
            }
            set {
                this.shipCarrierIdField = value;
                this.RaisePropertyChanged("ShipCarrierId");
            }
        }
        
        /// <summary>
        /// Order 120. The text is written as given.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=120)]
        public string ShipCarrierName {
            get {
                return this.shipCarrierNameField;
            }
            set {
                this.shipCarrierNameField = value;
                this.RaisePropertyChanged("ShipCarrierName");
            }
        }
        
        /// <summary>
        /// Order 121, a nested object of the same type as DeliveryPostalAddress, written as its own
        /// child element or as nil when null. Mutating the referenced object raises no notification
        /// here.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=121)]
        public AxdEntityKey_LogisticsPostalAddress ShipCarrierPostalAddress {
            get {
                return this.shipCarrierPostalAddressField;
            }
            set {
                this.shipCarrierPostalAddressField = value;
                this.RaisePropertyChanged("ShipCarrierPostalAddress");
            }
        }
        
        /// <summary>
        /// Order 122, a nullable value type gated by ShipCarrierResidentialSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=122)]
        public global::System.Nullable<AxdExtType_ShipCarrierResidentialDest> ShipCarrierResidential {
            get {
                return this.shipCarrierResidentialField;
            }
            set {
                this.shipCarrierResidentialField = value;
                this.RaisePropertyChanged("ShipCarrierResidential");
            }
        }
        
        /// <summary>
        /// Gates ShipCarrierResidential.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShipCarrierResidentialSpecified {
            get {
                return this.shipCarrierResidentialFieldSpecified;
            }
            set {
                this.shipCarrierResidentialFieldSpecified = value;
                this.RaisePropertyChanged("ShipCarrierResidentialSpecified");
            }
        }
        
        /// <summary>
        /// Order 123 with DataType date, gated by ShippingDateConfirmedSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=123)]
        public global::System.Nullable<System.DateTime> ShippingDateConfirmed {
            get {
                return this.shippingDateConfirmedField;
            }
            set {
                this.shippingDateConfirmedField = value;
                this.RaisePropertyChanged("ShippingDateConfirmed");
            }
        }
        
        /// <summary>
        /// Gates ShippingDateConfirmed.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingDateConfirmedSpecified {
            get {
                return this.shippingDateConfirmedFieldSpecified;
            }
            set {
                this.shippingDateConfirmedFieldSpecified = value;
                this.RaisePropertyChanged("ShippingDateConfirmedSpecified");
            }
        }
        
        /// <summary>
        /// Order 124 with DataType date, gated by ShippingDateRequestedSpecified. Unlike
        /// ReceiptDateRequested, it can be left out.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=124)]
        public global::System.Nullable<System.DateTime> ShippingDateRequested {
            get {
                return this.shippingDateRequestedField;
            }
            set {
                this.shippingDateRequestedField = value;
                this.RaisePropertyChanged("ShippingDateRequested");
            }
        }
        
        /// <summary>
        /// Gates ShippingDateRequested.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingDateRequestedSpecified {
            get {
                return this.shippingDateRequestedFieldSpecified;
            }
            set {
                this.shippingDateRequestedFieldSpecified = value;
                this.RaisePropertyChanged("ShippingDateRequestedSpecified");
            }
        }
        
        /// <summary>
        /// Order 125. The property name starts in lower case, so the XML element is also lower-case
        /// smmCampaignId; element matching is case-sensitive.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=125)]
        public string smmCampaignId {
            get {
                return this.smmCampaignIdField;
            }
            set {
                this.smmCampaignIdField = value;
                this.RaisePropertyChanged("smmCampaignId");
            }
        }
        
        /// <summary>
        /// Order 126, a decimal named in lower case like smmCampaignId, gated by
        /// smmSalesAmountTotalSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=126)]
        public global::System.Nullable<decimal> smmSalesAmountTotal {
            get {
                return this.smmSalesAmountTotalField;
            }
            set {
                this.smmSalesAmountTotalField = value;
                this.RaisePropertyChanged("smmSalesAmountTotal");
            }
        }
        
        /// <summary>
        /// The serializer pairs this flag with smmSalesAmountTotal because its name is that exact
        /// property name plus Specified, with the same lower-case start.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool smmSalesAmountTotalSpecified {
            get {
                return this.smmSalesAmountTotalFieldSpecified;
            }
            set {
                this.smmSalesAmountTotalFieldSpecified = value;
                this.RaisePropertyChanged("smmSalesAmountTotalSpecified");
            }
        }
        
        /// <summary>
        /// Order 127, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=127)]
        public string StatProcId {
            get {
                return this.statProcIdField;
            }
            set {
                this.statProcIdField = value;
                this.RaisePropertyChanged("StatProcId");
            }
        }
        
        /// <summary>
        /// Order 128, a string code element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=128)]
        public string TaxGroup {
            get {
                return this.taxGroupField;
            }
            set {
                this.taxGroupField = value;
                this.RaisePropertyChanged("TaxGroup");
            }
        }
        
        /// <summary>
        /// Order 129. The text is written as given.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=129)]
        public string TaxPeriodPaymentCode_PL {
            get {
                return this.taxPeriodPaymentCode_PLField;
            }
            set {
                this.taxPeriodPaymentCode_PLField = value;
                this.RaisePropertyChanged("TaxPeriodPaymentCode_PL");
            }
        }
        
        /// <summary>
        /// Order 130, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=130)]
        public string TCSGroup_IN {
            get {
                return this.tCSGroup_INField;
            }
            set {
                this.tCSGroup_INField = value;
                this.RaisePropertyChanged("TCSGroup_IN");
            }
        }
        
        /// <summary>
        /// Order 131. It is separate from TCSGroup_IN.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=131)]
        public string TDSGroup_IN {
            get {
                return this.tDSGroup_INField;
            }
            set {
                this.tDSGroup_INField = value;
                this.RaisePropertyChanged("TDSGroup_IN");
            }
        }
        
        /// <summary>
        /// Order 132, a decimal gated by TotalBalanceSpecified. This class stores it as assigned
        /// and does not compute it from SalesLine.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=132)]
        public global::System.Nullable<decimal> TotalBalance {
            get {
                return this.totalBalanceField;
            }
            set {
                this.totalBalanceField = value;
                this.RaisePropertyChanged("TotalBalance");
            }
        }
        
        /// <summary>
        /// Gates TotalBalance.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalBalanceSpecified {
            get {
                return this.totalBalanceFieldSpecified;
            }
            set {
                this.totalBalanceFieldSpecified = value;
                this.RaisePropertyChanged("TotalBalanceSpecified");
            }
        }
        
        /// <summary>
        /// Order 133, a decimal gated by TotalCashDiscountSpecified, stored as assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=133)]
        public global::System.Nullable<decimal> TotalCashDiscount {
            get {
                return this.totalCashDiscountField;
            }
            set {
                this.totalCashDiscountField = value;
                this.RaisePropertyChanged("TotalCashDiscount");
            }
        }
        
        /// <summary>
        /// Gates TotalCashDiscount.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalCashDiscountSpecified {
            get {
                return this.totalCashDiscountFieldSpecified;
            }
            set {
                this.totalCashDiscountFieldSpecified = value;
                this.RaisePropertyChanged("TotalCashDiscountSpecified");
            }
        }
        
        /// <summary>
        /// Order 134, a decimal gated by TotalInvoiceSpecified. No total here is checked against
        /// the others, so inconsistent values are written as given.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=134)]
        public global::System.Nullable<decimal> TotalInvoice {
            get {
                return this.totalInvoiceField;
            }
            set {
                this.totalInvoiceField = value;
                this.RaisePropertyChanged("TotalInvoice");
            }
        }
        
        /// <summary>
        /// Gates TotalInvoice.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalInvoiceSpecified {
            get {
                return this.totalInvoiceFieldSpecified;
            }
            set {
                this.totalInvoiceFieldSpecified = value;
                this.RaisePropertyChanged("TotalInvoiceSpecified");
            }
        }
        
        /// <summary>
        /// Order 135, a decimal gated by TotalMiscChargesSpecified. It is not derived from
        /// MarkupTransHeader.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=135)]
        public global::System.Nullable<decimal> TotalMiscCharges {
            get {
                return this.totalMiscChargesField;
            }
            set {
                this.totalMiscChargesField = value;
                this.RaisePropertyChanged("TotalMiscCharges");
            }
        }
        
        /// <summary>
        /// Gates TotalMiscCharges.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalMiscChargesSpecified {
            get {
                return this.totalMiscChargesFieldSpecified;
            }
            set {
                this.totalMiscChargesFieldSpecified = value;
                this.RaisePropertyChanged("TotalMiscChargesSpecified");
            }
        }
        
        /// <summary>
        /// Order 136, a decimal gated by TotalSalesTaxSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=136)]
        public global::System.Nullable<decimal> TotalSalesTax {
            get {
                return this.totalSalesTaxField;
            }
            set {
                this.totalSalesTaxField = value;
                this.RaisePropertyChanged("TotalSalesTax");
            }
        }
        
        /// <summary>
        /// Gates TotalSalesTax.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalSalesTaxSpecified {
            get {
                return this.totalSalesTaxFieldSpecified;
            }
            set {
                this.totalSalesTaxFieldSpecified = value;
                this.RaisePropertyChanged("TotalSalesTaxSpecified");
            }
        }
        
        /// <summary>
        /// Order 137, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=137)]
        public string TransactionCode {
            get {
                return this.transactionCodeField;
            }
            set {
                this.transactionCodeField = value;
                this.RaisePropertyChanged("TransactionCode");
            }
        }
        
        /// <summary>
        /// Order 138. The text is written as given.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=138)]
        public string Transport {
            get {
                return this.transportField;
            }
            set {
                this.transportField = value;
                this.RaisePropertyChanged("Transport");
            }
        }
        
        /// <summary>
        /// Order 139, a nullable value type gated by UnitedVATInvoice_LTSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=139)]
        public global::System.Nullable<AxdExtType_UnitedVATInvoice_LT> UnitedVATInvoice_LT {
            get {
                return this.unitedVATInvoice_LTField;
            }
            set {
                this.unitedVATInvoice_LTField = value;
                this.RaisePropertyChanged("UnitedVATInvoice_LT");
            }
        }
        
        /// <summary>
        /// Gates UnitedVATInvoice_LT.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnitedVATInvoice_LTSpecified {
            get {
                return this.unitedVATInvoice_LTFieldSpecified;
            }
            set {
                this.unitedVATInvoice_LTFieldSpecified = value;
                this.RaisePropertyChanged("UnitedVATInvoice_LTSpecified");
            }
        }
        
        /// <summary>
        /// Order 140. The string is stored and written without format checks.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=140)]
        public string URL {
            get {
                return this.uRLField;
            }
            set {
                this.uRLField = value;
                this.RaisePropertyChanged("URL");
            }
        }
        
        /// <summary>
        /// Order 141, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=141)]
        public string VATNum {
            get {
                return this.vATNumField;
            }
            set {
                this.vATNumField = value;
                this.RaisePropertyChanged("VATNum");
            }
        }
        
        /// <summary>
        /// Order 142. It is independent of WorkerSalesTaker.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=142)]
        public string WorkerSalesResponsible {
            get {
                return this.workerSalesResponsibleField;
            }
            set {
                this.workerSalesResponsibleField = value;
                this.RaisePropertyChanged("WorkerSalesResponsible");
            }
        }
        
        /// <summary>
        /// Order 143, a plain string element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=143)]
        public string WorkerSalesTaker {
            get {
                return this.workerSalesTakerField;
            }
            set {
                this.workerSalesTakerField = value;
                this.RaisePropertyChanged("WorkerSalesTaker");
            }
        }
        
        /// <summary>
        /// Order 144, the last scalar element before the child arrays. It is written as given, nil
        /// when null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=144)]
        public string WorkerSalesTakerPersonnelNumber {
            get {
                return this.workerSalesTakerPersonnelNumberField;
            }
            set {
                this.workerSalesTakerPersonnelNumberField = value;
                this.RaisePropertyChanged("WorkerSalesTakerPersonnelNumber");
            }
        }
        
        /// <summary>
        /// Order 145. Because XmlElement is used on an array, each item becomes a repeated
        /// TableDlvAddr element directly inside this record, with no wrapping list element. A null
        /// array writes nothing, and an empty array also writes nothing.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("TableDlvAddr", Order=145)]
        public AxdEntity_TableDlvAddr[] TableDlvAddr {
            get {
                return this.tableDlvAddrField;
            }
            set {
                this.tableDlvAddrField = value;
                this.RaisePropertyChanged("TableDlvAddr");
            }
        }
        
        /// <summary>
        /// Order 146. Items are written as repeated TableCarrierAddr elements, in array order.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("TableCarrierAddr", Order=146)]
        public AxdEntity_TableCarrierAddr[] TableCarrierAddr {
            get {
                return this.tableCarrierAddrField;
            }
            set {
                this.tableCarrierAddrField = value;
                this.RaisePropertyChanged("TableCarrierAddr");
            }
        }
        
        /// <summary>
        /// Order 147. Each array item becomes one SalesLine child element, written in index order.
        /// Replacing an item inside the array raises no notification; only assigning a new array
        /// does.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("SalesLine", Order=147)]
        public AxdEntity_SalesLine[] SalesLine {
            get {
                return this.salesLineField;
            }
            set {
                this.salesLineField = value;
                this.RaisePropertyChanged("SalesLine");
            }
        }
        
        /// <summary>
        /// Order 148. The items are repeated DocuRefHeader elements; a null array gives none.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("DocuRefHeader", Order=148)]
        public AxdEntity_DocuRefHeader[] DocuRefHeader {
            get {
                return this.docuRefHeaderField;
            }
            set {
                this.docuRefHeaderField = value;
                this.RaisePropertyChanged("DocuRefHeader");
            }
        }
        
        /// <summary>
        /// Order 149. The items are repeated MarkupTransHeader elements, in array order.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("MarkupTransHeader", Order=149)]
        public AxdEntity_MarkupTransHeader[] MarkupTransHeader {
            get {
                return this.markupTransHeaderField;
            }
            set {
                this.markupTransHeaderField = value;
                this.RaisePropertyChanged("MarkupTransHeader");
            }
        }
        
        /// <summary>
        /// Order 150. The items are repeated CreditCardAuthTrans elements; null or empty writes
        /// none.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("CreditCardAuthTrans", Order=150)]
        public AxdEntity_CreditCardAuthTrans[] CreditCardAuthTrans {
            get {
                return this.creditCardAuthTransField;
            }
            set {
                this.creditCardAuthTransField = value;
                this.RaisePropertyChanged("CreditCardAuthTrans");
            }
        }
        
        /// <summary>
        /// Order 151. The items are repeated TaxServiceTariffHeader elements.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("TaxServiceTariffHeader", Order=151)]
        public AxdEntity_TaxServiceTariffHeader[] TaxServiceTariffHeader {
            get {
                return this.taxServiceTariffHeaderField;
            }
            set {
                this.taxServiceTariffHeaderField = value;
                this.RaisePropertyChanged("TaxServiceTariffHeader");
            }
        }
        
        /// <summary>
        /// Order 152. The items are repeated SalesTable_RU elements.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("SalesTable_RU", Order=152)]
        public AxdEntity_SalesTable_RU[] SalesTable_RU {
            get {
                return this.salesTable_RUField;
            }
            set {
                this.salesTable_RUField = value;
                this.RaisePropertyChanged("SalesTable_RU");
            }
        }
        
        /// <summary>
        /// Order 153, the last element. The items are repeated SalesTable_BR elements, after which
        /// the closing tag of this record follows.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("SalesTable_BR", Order=153)]
        public AxdEntity_SalesTable_BR[] SalesTable_BR {
            get {
                return this.salesTable_BRField;
            }
            set {
                this.salesTable_BRField = value;
                this.RaisePropertyChanged("SalesTable_BR");
            }
        }
        
        /// <summary>
        /// The @ prefix lets the C# keyword serve as a name, and the XML attribute and the
        /// notification string are both plain class. It starts as "entity" from the constructor,
        /// and setting it to null drops the attribute from output.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string @class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
                this.RaisePropertyChanged("class");
            }
        }
        
        /// <summary>
        /// Written as an XML attribute holding the enum member name, but only while actionSpecified
        /// is true. An unassigned action is the enum's zero member, and it stays hidden because the
        /// flag starts false.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public AxdEnum_AxdEntityAction action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
                this.RaisePropertyChanged("action");
            }
        }
        
        /// <summary>
        /// The XxxSpecified pattern applies to attributes as well as elements: the action attribute
        /// is written only when this is true, and reading sets it when the attribute is present.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actionSpecified {
            get {
                return this.actionFieldSpecified;
            }
            set {
                this.actionFieldSpecified = value;
                this.RaisePropertyChanged("actionSpecified");
            }
        }
        
        /// <summary>
        /// Raised after each setter has stored its new value, so a handler that reads the property
        /// sees the updated value.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Shared by every setter. It builds a new PropertyChangedEventArgs with the name passed
        /// in, does not check that the name matches a real property, and returns without doing
        /// anything when no handler is attached.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copies the delegate to a local first, so the null check and the call use the same
            // handler list even if another thread unsubscribes the last handler between them.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // Handlers run synchronously on the setter's thread in subscription order. An
                // exception from one of them propagates out of the property setter after the field
                // has already been updated.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
