/*
 * Plain data classes for customer orders. V_Order owns a list of V_OrderRow lines and a list of
 * V_Person entries, and V_Orders pairs a V_Meta with a Data list of orders. V_Person is declared
 * here but is also used by V_Invoice, so changing it affects both. Order totals and delivered
 * totals are stored side by side and are not computed from the rows.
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
    /// DeliveredQuantity and Quantity are independent doubles; nothing stops DeliveredQuantity
    /// exceeding Quantity or going negative.
    /// </summary>
    public class V_OrderRow
    {
        public int LineNumber { get; set; }
        public double DeliveredQuantity { get; set; }
        public string ArticleId { get; set; }
        public string ArticleNumber { get; set; }
        public bool IsTextRow { get; set; }
        public string Text { get; set; }
        public double UnitPrice { get; set; }
        public double DiscountPercentage { get; set; }
        public double Quantity { get; set; }
        public int WorkCostType { get; set; }
        public bool IsWorkCost { get; set; }
        public bool EligibleForReverseChargeOnVat { get; set; }
        public string CostCenterItemId1 { get; set; }
        public string CostCenterItemId2 { get; set; }
        public string CostCenterItemId3 { get; set; }
        public string Id { get; set; }
        public string ProjectId { get; set; }
        public int GreenTechnologyType { get; set; }
    }

    /// <summary>
    /// Amount is an int, so fractional amounts cannot be held. Ssn is free text with no format
    /// check here.
    /// </summary>
    public class V_Person
    {
        public string Ssn { get; set; }
        public int Amount { get; set; }
    }

    public class V_Order
    {
        public string Id { get; set; }
        public double Amount { get; set; }
        public string CustomerId { get; set; }
        public string CurrencyCode { get; set; }
        /// <summary>
        /// CreatedUtc, OrderDate, DeliveryDate and ShippedDateTime are strings, while ModifiedUtc
        /// is a DateTime. Only ModifiedUtc is held as a typed value; readers must parse the others.
        /// </summary>
        public string CreatedUtc { get; set; }
        public double VatAmount { get; set; }
        public int RoundingsAmount { get; set; }
        public double DeliveredAmount { get; set; }
        public double DeliveredVatAmount { get; set; }
        public int DeliveredRoundingsAmount { get; set; }
        public string DeliveryCustomerName { get; set; }
        public string DeliveryAddress1 { get; set; }
        public string DeliveryAddress2 { get; set; }
        public string DeliveryPostalCode { get; set; }
        public string DeliveryCity { get; set; }
        public string DeliveryCountryCode { get; set; }
        public string YourReference { get; set; }
        public string OurReference { get; set; }
        public string InvoiceAddress1 { get; set; }
        public string InvoiceAddress2 { get; set; }
        public string InvoiceCity { get; set; }
        public string InvoiceCountryCode { get; set; }
        public string InvoiceCustomerName { get; set; }
        public string InvoicePostalCode { get; set; }
        public string DeliveryMethodName { get; set; }
        public string DeliveryMethodCode { get; set; }
        public string DeliveryTermName { get; set; }
        public string DeliveryTermCode { get; set; }
        public bool EuThirdParty { get; set; }
        public bool CustomerIsPrivatePerson { get; set; }
        public string OrderDate { get; set; }
        /// <summary>
        /// Status is a bare int with no enum, so the meaning of each value is not defined in this
        /// class.
        /// </summary>
        public int Status { get; set; }
        public int Number { get; set; }
        public DateTime ModifiedUtc { get; set; }
        public string DeliveryDate { get; set; }
        /// <summary>
        /// The HouseWork* fields sit alongside RotReducedInvoicingType and RotPropertyType. Nothing
        /// links them, so each must be set on its own.
        /// </summary>
        public int HouseWorkAmount { get; set; }
        public bool HouseWorkAutomaticDistribution { get; set; }
        public string HouseWorkCorporateIdentityNumber { get; set; }
        public string HouseWorkPropertyName { get; set; }
        /// <summary>
        /// Rows and Persons are null until assigned, so code looping over them must check for null
        /// first.
        /// </summary>
        public List<V_OrderRow> Rows { get; set; }
        public string ShippedDateTime { get; set; }
        public int RotReducedInvoicingType { get; set; }
        public int RotPropertyType { get; set; }
        public List<V_Person> Persons { get; set; }
        public bool ReverseChargeOnConstructionServices { get; set; }
        public bool UsesGreenTechnology { get; set; }
    }

    public class V_Orders
    {
        public V_Meta Meta { get; set; }
        public List<V_Order> Data { get; set; }
    }
}
