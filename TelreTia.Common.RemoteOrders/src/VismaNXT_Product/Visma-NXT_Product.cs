/*
 * Product listing response, read as data.useCompany.product.items, with each item giving a
 * product's number, description, unit, price and change stamp.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TelreTia.Common.RemoteOrders.VismaNXT_Product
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
        public string productNo { get; set; }
        public string description { get; set; }
        public int orgUnit1 { get; set; }
        public string defaultSalesUnits { get; set; }
        public JoindownPriceAndDiscountMatrixViaProduct joindown_PriceAndDiscountMatrix_via_Product { get; set; }
        public decimal salesPrice1InCurrency { get; set; }
        public string changedDate { get; set; }
        public string changedTime { get; set; }
    }

    public class JoindownPriceAndDiscountMatrixViaProduct
    {
        /// <summary>
        /// Reuses Item for the nested price and discount matrix entries, so an entry may itself
        /// hold another matrix. Fields missing from an entry keep their defaults, for example 0 for
        /// salesPrice1InCurrency.
        /// </summary>
        public List<Item> items { get; set; }
    }

    public class Product
    {
        public List<Item> items { get; set; }
    }

    public class VismaNXT_Product_Response
    {
        public Data data { get; set; }
        public Extensions extensions { get; set; }
    }

    public class UseCompany
    {
        public Product product { get; set; }
    }
}
