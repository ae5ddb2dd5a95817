/*
 * Plain data classes for customer records, plus two list wrappers: one for customers and one for
 * terms of payment, each pairing a V_Meta with a Data list. V_Customer refers to terms of payment
 * both by TermsOfPaymentId and by a nested V_TermsOfPayment object. Nothing keeps the two in step,
 * so either may be set without the other.
 */
using System;
using Newtonsoft.Json.Serialization;
using System.Collections.Generic;
using Newtonsoft;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace TelreTia.Common.RemoteOrders
{
    public class V_Customer
    {
        public string Id { get; set; }
        public string CustomerNumber { get; set; }
        public string CorporateIdentityNumber { get; set; }
        public string ContactPersonEmail { get; set; }
        public string ContactPersonMobile { get; set; }
        public string ContactPersonName { get; set; }
        public string ContactPersonPhone { get; set; }
        public string CurrencyCode { get; set; }
        public object GLN { get; set; }
        public string EmailAddress { get; set; }
        public string InvoiceAddress1 { get; set; }
        public string InvoiceAddress2 { get; set; }
        public string InvoiceCity { get; set; }
        public string InvoiceCountryCode { get; set; }
        public string InvoicePostalCode { get; set; }
        /// <summary>
        /// The delivery fields are typed as object rather than string. Their runtime type depends
        /// entirely on what was assigned, so each use needs a type check or conversion.
        /// </summary>
        public object DeliveryCustomerName { get; set; }
        public object DeliveryAddress1 { get; set; }
        public object DeliveryAddress2 { get; set; }
        public object DeliveryCity { get; set; }
        public object DeliveryCountryCode { get; set; }
        public object DeliveryPostalCode { get; set; }
        public object DeliveryMethodId { get; set; }
        public object DeliveryTermId { get; set; }
        public string PayToAccountId { get; set; }
        public string Name { get; set; }
        public string Note { get; set; }
        public bool ReverseChargeOnConstructionServices { get; set; }
        public object WebshopCustomerNumber { get; set; }
        public string MobilePhone { get; set; }
        public string Telephone { get; set; }
        public string TermsOfPaymentId { get; set; }
        public V_TermsOfPayment TermsOfPayment { get; set; }
        public string VatNumber { get; set; }
        public string WwwAddress { get; set; }
        /// <summary>
        /// Held as object, not DateTime, so no date parsing happens when it is set; readers must
        /// convert it themselves.
        /// </summary>
        public object LastInvoiceDate { get; set; }
        public bool IsPrivatePerson { get; set; }
        public bool IsNorthernIreland { get; set; }
        /// <summary>
        /// A double percentage; nothing here limits it to the range 0 to 100.
        /// </summary>
        public double DiscountPercentage { get; set; }
        public DateTime ChangedUtc { get; set; }
        public bool IsActive { get; set; }
        public bool ForceBookkeepVat { get; set; }
        public string EdiGlnNumber { get; set; }
        public string SalesDocumentLanguage { get; set; }
        public string ElectronicAddress { get; set; }
        public string ElectronicReference { get; set; }
        public object EdiServiceDelivererId { get; set; }
        public object AutoInvoiceActivationEmailSentDate { get; set; }
        public object AutoInvoiceRegistrationRequestSentDate { get; set; }
        /// <summary>
        /// Email exists in two places: EmailAddress holds a single string and EmailAddresses a list
        /// of object. Neither is derived from the other.
        /// </summary>
        public List<object> EmailAddresses { get; set; }
        public object CustomerLabels { get; set; }
        public bool IsFutureInvoiceDateAllowed { get; set; }
    }

    public class V_Customers
    {
        public V_Meta Meta { get; set; }
        public List<V_Customer> Data { get; set; }
    }

    public class V_TermsOfPayments
    {
        public V_Meta Meta { get; set; }
        public List<V_TermsOfPayment> Data { get; set; }
    }

}
