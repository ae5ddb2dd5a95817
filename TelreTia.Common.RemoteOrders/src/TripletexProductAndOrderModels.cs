/*
 * Plain data classes for products, units, orders and tokens, holding only auto-properties and no
 * behaviour. Most related records appear as small reference objects carrying just an id and a url,
 * while TAddress, TUnit and TTokenRoot each wrap one nested object under a property called value.
 * The lowercase property names are kept as they are, so any name-based mapping must match them
 * exactly.
 */
using System.Collections.Generic;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Reference shape repeated by several classes below: only a numeric id and a url, with no
    /// other details of the referenced record.
    /// </summary>
    public class TAccountManager
    {
        public long id { get; set; }
        public string url { get; set; }
    }

    public class TPostalAddress
    {
        public long id { get; set; }
        public string url { get; set; }
    }

    public class TPhysicalAddress
    {
        public long id { get; set; }
        public string url { get; set; }
    }
    public class TCurrency
    {
        public long id { get; set; }
        public string url { get; set; }
    }
    /// <summary>
    /// Wrapper whose single value property holds the address data; callers must read through value.
    /// </summary>
    public class TAddress
    {
        public TAddressValue value { get; set; }
    }



    public class TProductUnit
    {
        public long id { get; set; }
        public string url { get; set; }
    }
    public class TVatType
    {
        public long id { get; set; }
        public string url { get; set; }
    }
    /// <summary>
    /// Product record where related records such as unit, VAT type and currency are id-and-url
    /// references, not full objects.
    /// </summary>
    public class TProduct
    {
        public long id { get; set; }
        public int version { get; set; }
        public string url { get; set; }
        public string name { get; set; }
        public string number { get; set; }
        public string description { get; set; }
        public string ean { get; set; }
        public string elNumber { get; set; }
        public string nrfNumber { get; set; }
        /// <summary>
        /// Money and percentage figures are doubles, so they carry binary floating-point rounding.
        /// </summary>
        public double costExcludingVatCurrency { get; set; }
        public double expenses { get; set; }
        public double expensesInPercent { get; set; }
        public double costPrice { get; set; }
        public double profit { get; set; }
        public double profitInPercent { get; set; }
        public double priceExcludingVatCurrency { get; set; }
        public double priceIncludingVatCurrency { get; set; }
        public bool isInactive { get; set; }
        public TProductUnit productUnit { get; set; }
        public bool isStockItem { get; set; }
        public double stockOfGoods { get; set; }
        public TVatType vatType { get; set; }
        public TCurrency currency { get; set; }
        /// <summary>
        /// Typed as object, so these properties accept any value shape and give no compile-time
        /// checking of their contents.
        /// </summary>
        public object department { get; set; }
        public object account { get; set; }
        public object discountPrice { get; set; }
        public object supplier { get; set; }
        public object resaleProduct { get; set; }
    }

    public class TUnitValue
    {
        public long id { get; set; }
        public int version { get; set; }
        public string url { get; set; }
        public string name { get; set; }
        public string nameShort { get; set; }
        public string commonCode { get; set; }
    }

    /// <summary>
    /// Same wrapping pattern as TAddress: unit details sit one level down under value.
    /// </summary>
    public class TUnit
    {
        public TUnitValue value { get; set; }
    }

    public class TOrder
    {
        public long id { get; set; }
        public int version { get; set; }
        public string url { get; set; }
        /// <summary>
        /// The customer is held as a TCustomer object, unlike the bare id-and-url references used
        /// for currency.
        /// </summary>
        public TCustomer customer { get; set; }
        public object contact { get; set; }
        public object attn { get; set; }
        public string receiverEmail { get; set; }
        public string overdueNoticeEmail { get; set; }
        public string number { get; set; }
        public string reference { get; set; }
        /// <summary>
        /// Uses the Department type from the business-objects namespace rather than an id-and-url
        /// reference class from this file.
        /// </summary>
        public TelreTia.Common.BusinessObjects.Department department { get; set; }
        /// <summary>
        /// Dates are plain strings, so nothing here parses or checks their format.
        /// </summary>
        public string orderDate { get; set; }
        public object project { get; set; }
        public string invoiceComment { get; set; }
        public TCurrency currency { get; set; }
        /// <summary>
        /// Each numeric subscription or due-in amount pairs with a string property that names its
        /// unit.
        /// </summary>
        public int invoicesDueIn { get; set; }
        public string invoicesDueInType { get; set; }
        public bool isShowOpenPostsOnInvoices { get; set; }
        public bool isClosed { get; set; }
        public string deliveryDate { get; set; }
        public object deliveryAddress { get; set; }
        public string deliveryComment { get; set; }
        public bool isPrioritizeAmountsIncludingVat { get; set; }
        public string orderLineSorting { get; set; }
        public bool isSubscription { get; set; }
        public int subscriptionDuration { get; set; }
        public string subscriptionDurationType { get; set; }
        public int subscriptionPeriodsOnInvoice { get; set; }
        public string subscriptionPeriodsOnInvoiceType { get; set; }
        public string subscriptionInvoicingTimeInAdvanceOrArrears { get; set; }
        public int subscriptionInvoicingTime { get; set; }
        public string subscriptionInvoicingTimeType { get; set; }
        public bool isSubscriptionAutoInvoicing { get; set; }
        /// <summary>
        /// List of untyped items; a null list and an empty list remain separate states.
        /// </summary>
        public List<object> attachment { get; set; }

    }
    /// <summary>
    /// Has no access modifier, so it is internal and visible only within its own assembly.
    /// </summary>
    class TTokenRoot
    {
        public TToken value { get; set; }
    }
}
