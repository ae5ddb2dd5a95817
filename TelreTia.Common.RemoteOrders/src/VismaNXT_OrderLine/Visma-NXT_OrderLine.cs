/*
 * Result of an order line create: data.useCompany.orderLine_create holds affectedRows and one item
 * per created line carrying its lineNo, and the trace id comes back in extensions.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TelreTia.Common.RemoteOrders.VismaNXT_OrderLine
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
        public int lineNo { get; set; }
    }

    public class OrderLineCreate
    {
        public int affectedRows { get; set; }
        public List<Item> items { get; set; }
    }

    public class VismaNXT_OrderLine_Response
    {
        public Data data { get; set; }
        public Extensions extensions { get; set; }
    }

    public class UseCompany
    {
        public OrderLineCreate orderLine_create { get; set; }
    }

}
