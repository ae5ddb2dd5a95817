/*
 * Defines the request envelope for a warehouse listing: credentials plus a nested request holding
 * model, search text and paging.
 */
using Newtonsoft.Json;

namespace TelreTia.Common.RemoteOrders
{
    public class KWarehouseRequestV2
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("app_id")]
        public string AppId { get; set; }

        [JsonProperty("business_id")]
        public string BusinessID { get; set; }

        [JsonProperty("request")]
        public KWarehouseRequestDetailsV2 Request { get; set; }

    }

    public class KWarehouseRequestDetailsV2
    {

        [JsonProperty("model")]
        public string Model { get; set; }

        [JsonProperty("search_text")]
        public string SearchText { get; set; }

        /// <summary>
        /// Unset page_no and page_size are serialized as 0, not omitted.
        /// </summary>
        [JsonProperty("page_no")]
        public long PageNo { get; set; }

        [JsonProperty("page_size")]
        public long PageSize { get; set; }

    }
}
