/*
 * Shape of a count response: data.useCompany.product.totalCount is its only value, and extensions
 * returns the trace id under a hyphenated key mapped by JsonProperty.
 */
using Newtonsoft.Json;

namespace TelreTia.Common.RemoteOrders.VismaNXT_ProductCount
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

    public class Product
    {
        public int totalCount { get; set; }
    }

    public class Result
    {
        public Data data { get; set; }
        public Extensions extensions { get; set; }
    }

    public class UseCompany
    {
        public Product product { get; set; }
    }

}
