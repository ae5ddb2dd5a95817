/*
 * Plain data classes describing one company's settings. V_Company holds scalar fields and nests
 * V_TaxDeclarationDate, V_CompanyText, V_AutoInvoice, V_ApprovalSettings and
 * V_CompanyRotRutSettings as child objects. The classes carry no logic, and no constructor or
 * initializer sets defaults. As a result, every nested object reference starts as null and every
 * number or flag starts at zero or false until assigned. No list wrapper with V_Meta is declared
 * here, so a company is handled as a single record.
 */
using System;
using Newtonsoft.Json.Serialization;
using System.Collections.Generic;
using Newtonsoft;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Month and Day are separate ints with no range checks. A value such as Month 2, Day 30 is
    /// stored as given and only fails if a caller builds a DateTime from it.
    /// </summary>
    public class V_TaxDeclarationDate
    {
        public int Month { get; set; }
        public int Day { get; set; }
    }

    public class V_CompanyText
    {
        public string CustomerInvoiceTextDomestic { get; set; }
        public string CustomerInvoiceTextForeign { get; set; }
        public string OrderTextDomestic { get; set; }
        public string OrderTextForeign { get; set; }
        public string OverDueTextDomestic { get; set; }
        public string OverDueTextForeign { get; set; }
    }

    public class V_AutoInvoice
    {
        public int AutoInvoiceActivationStatus { get; set; }
        public int AutoInvoiceB2CStatus { get; set; }
        public int AutoInvoiceInboundStatus { get; set; }
    }

    public class V_ApprovalSettings
    {
        public bool UsesSupplierInvoiceApproval { get; set; }
        public bool UsesVatReportApproval { get; set; }
    }

    /// <summary>
    /// All limits and percentages here are ints, so a fractional percent such as 12.5 cannot be
    /// held.
    /// </summary>
    public class V_CompanyRotRutSettings
    {
        public int RutMaxAmountForPersBelow65Year { get; set; }
        public int RutMaxAmountForPersOver65Year { get; set; }
        public int RutReducedInvoicingPercent { get; set; }
        public int RotReducedInvoicingMaxAmount { get; set; }
        public int RotReducedInvoicingPercent { get; set; }
    }

    public class V_Company
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string MobilePhone { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string CountryCode { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string Website { get; set; }
        public string CurrencyCode { get; set; }
        public string TermsOfPaymentId { get; set; }
        public string CorporateIdentityNumber { get; set; }
        public string VatCode { get; set; }
        public string BankGiro { get; set; }
        public string PlusGiro { get; set; }
        public string BankAccount { get; set; }
        public string Iban { get; set; }
        /// <summary>
        /// Non-nullable DateTime: if never assigned it stays DateTime.MinValue, which a reader
        /// cannot tell apart from a minimum set on purpose.
        /// </summary>
        public DateTime AccountingLockedTo { get; set; }
        public int AccountingLockInterval { get; set; }
        public V_TaxDeclarationDate TaxDeclarationDate { get; set; }
        public string Gln { get; set; }
        public int ProductVariant { get; set; }
        public int TypeOfBusiness { get; set; }
        public int VatPeriod { get; set; }
        /// <summary>
        /// Null until assigned, so a caller testing for a module must guard against a null list as
        /// well as an empty one.
        /// </summary>
        public List<string> ActivatedModules { get; set; }
        public V_CompanyText CompanyText { get; set; }
        /// <summary>
        /// The Next*Number counters are plain ints; nothing here increments them or keeps them
        /// unique.
        /// </summary>
        public int NextCustomerNumber { get; set; }
        public int NextSupplierNumber { get; set; }
        public int NextCustomerInvoiceNumber { get; set; }
        public int NextQuoteNumber { get; set; }
        public bool ShowPricesExclVatPC { get; set; }
        public bool IsPayslipActivated { get; set; }
        public bool UsesMoss { get; set; }
        public bool UsesPaymentReferenceNumber { get; set; }
        public int DomesticCurrencyRounding { get; set; }
        public V_AutoInvoice AutoInvoice { get; set; }
        public V_ApprovalSettings ApprovalSettings { get; set; }
        public bool UsesReverseConstructionVat { get; set; }
        public bool UsesRotReducedInvoicing { get; set; }
        public V_CompanyRotRutSettings CompanyRotRutSettings { get; set; }
        public int CompanyStatus { get; set; }
        public string CompanyIdentifier { get; set; }
        public string BankgiroNumberPrint { get; set; }
        public bool KeepOriginalDraftDate { get; set; }
        public bool UseAutomaticVatCalculation { get; set; }
        public bool ShowCostCenterReminder { get; set; }
        public bool ShowProjectReminder { get; set; }
    }
}
