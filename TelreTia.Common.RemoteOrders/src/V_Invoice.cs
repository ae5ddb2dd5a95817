/*
 * Plain data classes for an invoice. V_Invoice holds header, address and total fields, and owns
 * three lists: V_InvoiceRow lines, V_VatSpecification entries each carrying a VatPercent, and
 * V_Person entries declared in V_Order.cs. The totals are stored fields, not computed from Rows or
 * VatSpecification, so whoever fills the object must keep them consistent. Dates and timestamps on
 * the invoice are strings, so their format is whatever was assigned and parsing is left to the
 * reader.
 */
using Newtonsoft.Json.Serialization;
using System.Collections.Generic;
using Newtonsoft;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace TelreTia.Common.RemoteOrders
{
    public class V_Invoice
    {
        public string Id { get; set; }
        public bool EuThirdParty { get; set; }
        public bool IsCreditInvoice { get; set; }
        public string CurrencyCode { get; set; }
        public int CurrencyRate { get; set; }
        public string CreatedByUserId { get; set; }
        /// <summary>
        /// TotalAmount and TotalVatAmount sit beside *InvoiceCurrency counterparts. Nothing here
        /// converts between them, so for a foreign-currency invoice both pairs must be filled
        /// separately.
        /// </summary>
        public double TotalAmount { get; set; }
        public double TotalVatAmount { get; set; }
        public double TotalRoundings { get; set; }
        public double TotalAmountInvoiceCurrency { get; set; }
        public double TotalVatAmountInvoiceCurrency { get; set; }
        public double SetOffAmountInvoiceCurrency { get; set; }
        public string CustomerId { get; set; }
        public List<V_InvoiceRow> Rows { get; set; }
        public List<V_VatSpecification> VatSpecification { get; set; }
        /// <summary>
        /// Stored as strings rather than DateTime, so an empty or malformed date is accepted here
        /// and only fails where a caller parses it.
        /// </summary>
        public string InvoiceDate { get; set; }
        public string DueDate { get; set; }
        public string DeliveryDate { get; set; }
        /// <summary>
        /// The Rot* fields are ints, so amounts and percents are whole numbers. A value left unset
        /// reads as 0, the same as an explicit zero.
        /// </summary>
        public int RotReducedInvoicingType { get; set; }
        public int RotReducedInvoicingAmount { get; set; }
        public int RotReducedInvoicingPercent { get; set; }
        public string RotReducedInvoicingPropertyName { get; set; }
        public string RotReducedInvoicingOrgNumber { get; set; }
        public List<V_Person> Persons { get; set; }
        public bool RotReducedInvoicingAutomaticDistribution { get; set; }
        public string ElectronicReference { get; set; }
        public string ElectronicAddress { get; set; }
        public string EdiServiceDelivererId { get; set; }
        public string OurReference { get; set; }
        public string YourReference { get; set; }
        public string BuyersOrderReference { get; set; }
        public string InvoiceCustomerName { get; set; }
        public string InvoiceAddress1 { get; set; }
        public string InvoiceAddress2 { get; set; }
        public string InvoicePostalCode { get; set; }
        public string InvoiceCity { get; set; }
        public string InvoiceCountryCode { get; set; }
        public string DeliveryCustomerName { get; set; }
        public string DeliveryAddress1 { get; set; }
        public string DeliveryAddress2 { get; set; }
        public string DeliveryPostalCode { get; set; }
        public string DeliveryCity { get; set; }
        public string DeliveryCountryCode { get; set; }
        public string DeliveryMethodName { get; set; }
        public string DeliveryTermName { get; set; }
        public string DeliveryMethodCode { get; set; }
        public string DeliveryTermCode { get; set; }
        public bool CustomerIsPrivatePerson { get; set; }
        public string TermsOfPaymentId { get; set; }
        public string CustomerEmail { get; set; }
        public int InvoiceNumber { get; set; }
        public string CustomerNumber { get; set; }
        public string PaymentReferenceNumber { get; set; }
        public int RotPropertyType { get; set; }
        public List<string> SalesDocumentAttachments { get; set; }
        public bool HasAutoInvoiceError { get; set; }
        public bool IsNotDelivered { get; set; }
        public bool ReverseChargeOnConstructionServices { get; set; }
        public int WorkHouseOtherCosts { get; set; }
        /// <summary>
        /// RemainingAmount is an int while the totals above are doubles, so assigning from a total
        /// needs an explicit cast that drops the fraction; for example, (int)99.75 gives 99.
        /// </summary>
        public int RemainingAmount { get; set; }
        public int RemainingAmountInvoiceCurrency { get; set; }
        public string ReferringInvoiceId { get; set; }
        public string CreatedFromOrderId { get; set; }
        public string CreatedFromDraftId { get; set; }
        public string VoucherNumber { get; set; }
        public string VoucherId { get; set; }
        public string CreatedUtc { get; set; }
        public string ModifiedUtc { get; set; }
        public bool ReversedConstructionVatInvoicing { get; set; }
        public bool IncludesVat { get; set; }
        public int SendType { get; set; }
        public bool PaymentReminderIssued { get; set; }
        public bool UsesGreenTechnology { get; set; }
    }

    /// <summary>
    /// One invoice line. AmountNoVat is stored, not derived from UnitPrice, Quantity and
    /// DiscountPercentage. For example, UnitPrice 100, Quantity 2 and DiscountPercentage 10 do not
    /// by themselves set AmountNoVat to 180.
    /// </summary>
    public class V_InvoiceRow
    {
        public string Id { get; set; }
        public string ArticleNumber { get; set; }
        public string ArticleId { get; set; }
        public double AmountNoVat { get; set; }
        public double PercentVat { get; set; }
        public int LineNumber { get; set; }
        /// <summary>
        /// Text rows still carry all the numeric fields, which stay 0 unless assigned.
        /// </summary>
        public bool IsTextRow { get; set; }
        public string Text { get; set; }
        public double UnitPrice { get; set; }
        public string UnitAbbreviation { get; set; }
        public string UnitAbbreviationEnglish { get; set; }
        public double DiscountPercentage { get; set; }
        public double Quantity { get; set; }
        public bool IsWorkCost { get; set; }
        public bool IsVatFree { get; set; }
        public string CostCenterItemId1 { get; set; }
        public string CostCenterItemId2 { get; set; }
        public string CostCenterItemId3 { get; set; }
        public string UnitId { get; set; }
        public string ProjectId { get; set; }
        public int WorkCostType { get; set; }
        public int WorkHours { get; set; }
        public int MaterialCosts { get; set; }
        public int GreenTechnologyType { get; set; }
    }

    /// <summary>
    /// One VAT summary entry. AmountInvoiceCurrency and VatAmountInvoiceCurrency are independent
    /// fields, so nothing checks that the VAT amount equals the amount times VatPercent / 100.
    /// </summary>
    public class V_VatSpecification
    {
        public double AmountInvoiceCurrency { get; set; }
        public double VatAmountInvoiceCurrency { get; set; }
        public double VatPercent { get; set; }
    }
}
