/*
 * Classes that Newtonsoft.Json fills from a response shaped data.useCompany.associate.items. Each
 * item holds one associate's name, customer and supplier numbers, address, phone and credit
 * details.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TelreTia.Common.RemoteOrders.VismaNXT_Associate
{
    public class Associate
    {
        public List<Item> items { get; set; }
    }

    public class Data
    {
        public UseCompany useCompany { get; set; }
    }

    public class Extensions
    {
        /// <summary>
        /// The JSON key contains hyphens, which a C# name cannot, so the attribute maps the key to
        /// this property.
        /// </summary>
        [JsonProperty("vbnxt-trace-id")]
        public string vbnxttraceid { get; set; }
    }

    public class Item
    {
        public string name { get; set; }
        public int customerNo { get; set; }
        public int supplierNo { get; set; }
        public string postCode { get; set; }
        public string addressLine1 { get; set; }
        public string addressLine2 { get; set; }
        public string phone { get; set; }
        public string companyNo { get; set; }
        /// <summary>
        /// The change date and change time stay as raw strings; nothing here parses them.
        /// </summary>
        public string changedDate { get; set; }
        public string changedTime { get; set; }
        public decimal creditLimit { get; set; }
        public int creditDenied { get; set; }
        /// <summary>
        /// A nested object carrying the outstanding amount; it stays null when the key is absent
        /// from the item.
        /// </summary>
        public JoinupCustomerCurrentBalance joinup_CustomerCurrentBalance { get; set; }
    }

    public class JoinupCustomerCurrentBalance
    {
        public decimal outstandingAmount { get; set; }
    }

    public class VismaNXT_Associate_Response
    {
        public Data data { get; set; }
        public Extensions extensions { get; set; }
    }

    public class UseCompany
    {
        public Associate associate { get; set; }
    }
}
