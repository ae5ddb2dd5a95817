/*
 * Defines the reply to a warehouse listing: a status pair, total_records and a Data list of
 * KWarehouseV2 tool records, mapped by Newtonsoft.Json. Unlike the plan and project replies, it
 * has no request_status_msg key, and its items are flat with no nested line list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TelreTia.Common.RemoteOrders
{
    public class KWarehouseResponseV2
    {
        [JsonProperty("status_msg")]
        public string StatusMsg { get; set; }

        [JsonProperty("status_code")]
        public long StatusCode { get; set; }

        [JsonProperty("total_records")]
        public long TotalRecords { get; set; }

        [JsonProperty("data")]
        public List<KWarehouseV2> Data { get; set; }
    }

    public class KWarehouseV2
    {
        [JsonProperty("OrganizationSysId")]
        public long OrganizationSysId { get; set; }

        [JsonProperty("OrganizationName")]
        public string OrganizationName { get; set; }

        /// <summary>
        /// A string here, while the plan and project types read BusinessUnitSysId as long, so
        /// copying between them needs a conversion.
        /// </summary>
        [JsonProperty("BusinessUnitSysId")]
        public string BusinessUnitSysId { get; set; }

        [JsonProperty("BusinessUnitName")]
        public string BusinessUnitName { get; set; }

        [JsonProperty("ToolType")]
        public string ToolType { get; set; }

        [JsonProperty("ToolSysId")]
        public string ToolSysId { get; set; }

        /// <summary>
        /// Non-nullable long: a record without ToolParentSysId reads as 0, and a JSON null fails
        /// deserialization.
        /// </summary>
        [JsonProperty("ToolParentSysId")]
        public long ToolParentSysId { get; set; }

        [JsonProperty("ArticleSysId")]
        public string ArticleSysId { get; set; }

        [JsonProperty("ArticleNo")]
        public string ArticleNo { get; set; }

        [JsonProperty("ArticleDescription")]
        public string ArticleDescription { get; set; }

        [JsonProperty("ArticleGroup")]
        public string ArticleGroup { get; set; }

        [JsonProperty("ArticleSubGroup")]
        public string ArticleSubGroup { get; set; }

        [JsonProperty("ArticleSupplier")]
        public string ArticleSupplier { get; set; }

        [JsonProperty("SerialNo")]
        public string SerialNo { get; set; }

        [JsonProperty("AltSerialNo")]
        public string AltSerialNo { get; set; }

        [JsonProperty("ToolDescription")]
        public string ToolDescription { get; set; }

        [JsonProperty("WarehouseLocation")]
        public string WarehouseLocation { get; set; }

        [JsonProperty("WarehouseName")]
        public string WarehouseName { get; set; }

        [JsonProperty("WarehouseShelf")]
        public string WarehouseShelf { get; set; }

        [JsonProperty("Supplier")]
        public string Supplier { get; set; }

        [JsonProperty("SupplierOrderNo")]
        public string SupplierOrderNo { get; set; }

        [JsonProperty("ToolStatus")]
        public string ToolStatus { get; set; }

        /// <summary>
        /// Carried as a string, not a number; TransportWeightText is a separate key.
        /// </summary>
        [JsonProperty("TransportWeight")]
        public string TransportWeight { get; set; }

        [JsonProperty("TransportWeightText")]
        public string TransportWeightText { get; set; }

        [JsonProperty("Size")]
        public string Size { get; set; }

        /// <summary>
        /// Nullable, unlike Quantity on plan and project lines, so a missing quantity stays null
        /// instead of reading as 0.
        /// </summary>
        [JsonProperty("Quantity")]
        public decimal? Quantity { get; set; }

        /// <summary>
        /// Only the location name is carried; there is no ScaleLocationId as on the line types.
        /// </summary>
        [JsonProperty("ScaleLocation")]
        public string ScaleLocation { get; set; }
    }
}
