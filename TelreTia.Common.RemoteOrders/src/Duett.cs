/*
 * Plain data classes whose property names serve directly as JSON keys for an external order
 * service. Duett_Customer nests Duett_Address and Duett_ContactInfo, and Duett_Order carries lists
 * of Duett_OrderLine and Duett_Attachment. No class has mapping attributes, so a serializer binds
 * each property by its own name, and renaming one changes the key it reads or writes. Properties
 * typed object accept any JSON value (string, number, object or null) without failing to bind.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using RestSharp;
using Newtonsoft.Json;

namespace TelreTia.Common.RemoteOrders
{
    public class Duett_Address
    {
        public string address1 { get; set; }
        public string address2 { get; set; }
        /// <summary>
        /// Typed object, unlike address1 and address2, so any JSON value fits here.
        /// </summary>
        public object address3 { get; set; }
        public bool isForeign { get; set; }
        public string zipCodeKey { get; set; }
        public string zipCodeName { get; set; }
        public string country { get; set; }
    }

    public class Duett_ContactInfo
    {
        public string name { get; set; }
        public string phone1 { get; set; }
        public string phone2 { get; set; }
        public string phone3 { get; set; }
        public string mobile { get; set; }
        public string email { get; set; }
        public string homepage { get; set; }
    }

    public class Duett_Customer
    {
        /// <summary>
        /// Numeric key, the same int type as Duett_Order.customerId.
        /// </summary>
        public int id { get; set; }
        public object externalId { get; set; }
        public string customerNumber { get; set; }
        public string vatNumber { get; set; }
        public string bankAccountNumber { get; set; }
        public object invoiceEmail { get; set; }
        public object hourAttestationMobile { get; set; }
        public bool show { get; set; }
        public Duett_Address address { get; set; }
        public Duett_ContactInfo contactInfo { get; set; }
        public object contactPerson { get; set; }
        public object hourRegistrations { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Carried as received; no code here compares or increments it.
        /// </summary>
        public int rowversion { get; set; }
    }

    public class Duett_Article
    {
        public int id { get; set; }
        public string articleNumber { get; set; }
        public string name { get; set; }
        public string articleType { get; set; }
        /// <summary>
        /// Double, while the order-line amounts are decimal, so moving a price from an article to a
        /// line needs an explicit conversion.
        /// </summary>
        public double salesPrice { get; set; }
        public string invoiceStatus { get; set; }
        public object metadata { get; set; }
        public string unit { get; set; }
        public bool showInApi { get; set; }
        public object ean { get; set; }
        public object description { get; set; }
        /// <summary>
        /// Elements are untyped objects; nothing here gives them a shape.
        /// </summary>
        public List<object> groupAffiliation { get; set; }
        public object hourRegistrations { get; set; }
        public bool show { get; set; }
        public int rowversion { get; set; }
    }

    public class Duett_Attachment
    {
        public int id { get; set; }
        public DateTime date { get; set; }
        public string description { get; set; }
        public string filename { get; set; }
        public string type { get; set; }
        public string value { get; set; }
    }

    public class Duett_OrderLine
    {
        /// <summary>
        /// Every amount on a line is decimal, so sums and roundings avoid binary floating-point
        /// error.
        /// </summary>
        public decimal countAgreed { get; set; }
        /// <summary>
        /// A string, although Duett_Article.id is an int, so the id must be converted to text when
        /// a line is built from an article.
        /// </summary>
        public string articleId { get; set; }
        public string name { get; set; }
        public decimal calcAmount { get; set; }
        public decimal netAmount { get; set; }
        public decimal grossAmount { get; set; }
        public decimal salesPrice { get; set; }
        public string lineType { get; set; }
        public decimal vatAmount { get; set; }
        public string taxSaleId { get; set; }
        public decimal discountAmount { get; set; }
        public decimal discountValue { get; set; }
        public string discountType { get; set; }
    }

    public class Duett_Order
    {
        public int customerId { get; set; }
        public string ourReference { get; set; }
        public string yourReference { get; set; }
        public string invoiceNote { get; set; }
        public DateTime orderDate { get; set; }
        public DateTime deliveryDate { get; set; }
        /// <summary>
        /// Held as text, not as a number or date.
        /// </summary>
        public string invoiceYear { get; set; }
        public string orderType { get; set; }
        public string orderCategory { get; set; }
        public string payType { get; set; }
        public string status { get; set; }
        /// <summary>
        /// Lines and attachments go with the order in a single body.
        /// </summary>
        public List<Duett_OrderLine> orderLines { get; set; }
        public List<Duett_Attachment> attachments { get; set; }
    }


}
