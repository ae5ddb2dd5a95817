/*
 * Result of an order create call: data.useCompany.order_create gives affectedRows and the created
 * items. Each item carries its order number and an order date held as an int rather than a date
 * type.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TelreTia.Common.RemoteOrders.VismaNXT_Order
{
    public class Data
    {
        public UseCompany useCompany { get; set; }
    }

    public class Extensions
    {
        [JsonProperty("vbnxt-trace-id")]
        public string vbnxttraceid { get; set; }
    }

    public class Item
    {
        public int orderNo { get; set; }
        public int orderDate { get; set; }
    }

    public class OrderCreate
    {
        public int affectedRows { get; set; }
        public List<Item> items { get; set; }
    }

    public class VismaNXT_Order_Response
    {
        public Data data { get; set; }
        public Extensions extensions { get; set; }
    }

    public class UseCompany
    {
        public OrderCreate order_create { get; set; }
    }

}
