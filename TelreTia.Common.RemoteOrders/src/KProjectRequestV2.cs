/*
 * Defines the Newtonsoft.Json contract for listing projects and fetching project lines.
 * KProjectRequestV2 and KProjectLineRequestV2 both wrap access_token, app_id and business_id
 * around a nested request. The first pages through projects by model, page_no, page_size and
 * search_text, and the second names projects through a single sys_ids string. Both responses
 * return KProjectV2 items in Data, and each item holds its lines in ProjectLine. Unlike the plan
 * types, the project listing has no filter_query. KProjectV2 and KProjectLineV2 also lack
 * ScalePlanSysId and the sender, recipient, licence and truck fields.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using static TelreTia.Common.RemoteOrders.KProjectRequestV2;

namespace TelreTia.Common.RemoteOrders
{
    //V2
    public class KProjectRequestV2
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("app_id")]
        public string AppId { get; set; }

        [JsonProperty("business_id")]
        public string BusinessID { get; set; }

        [JsonProperty("request")]
        public KProjectRequestDetailsV2 Request { get; set; }

    }

    /// <summary>
    /// With no filter_query key, narrowing rests on search_text and paging alone; unset page_no or
    /// page_size are sent as 0.
    /// </summary>
    public class KProjectRequestDetailsV2
    {

        [JsonProperty("model")]
        public string Model { get; set; }

        [JsonProperty("page_no")]
        public long PageNo { get; set; }

        [JsonProperty("page_size")]
        public long PageSize { get; set; }

        [JsonProperty("search_text")]
        public string SearchText { get; set; }

    }

    public class KProjectLineRequestV2
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("app_id")]
        public string AppId { get; set; }

        [JsonProperty("business_id")]
        public string BusinessID { get; set; }

        [JsonProperty("request")]
        public KProjectLineDetailRequestV2 Request { get; set; }

    }

    /// <summary>
    /// Sends only model and sys_ids; there are no child search or filter keys as in the plan line
    /// request.
    /// </summary>
    public class KProjectLineDetailRequestV2
    {

        [JsonProperty("model")]
        public string Model { get; set; }

        /// <summary>
        /// The wire key is plural while the property is one string, so several ids must already be
        /// joined into it.
        /// </summary>
        [JsonProperty("sys_ids")]
        public string Sys_id { get; set; }

    }

    /// <summary>
    /// Reply to a project listing: a status pair, request_status_msg, the projects in Data and
    /// total_records.
    /// </summary>
    public class KProjectResponseV2
    {

        [JsonProperty("status_code")]
        public long StatusCode { get; set; }

        [JsonProperty("status_msg")]
        public string StatusMsg { get; set; }

        [JsonProperty("request_status_msg")]
        public string RequestStatusMsg { get; set; }

        [JsonProperty("data")]
        public List<KProjectV2> Data { get; set; }

        [JsonProperty("total_records")]
        public long TotalRecords { get; set; }

    }

    /// <summary>
    /// Identical shape to KProjectResponseV2, so lines come back nested in each KProjectV2's
    /// ProjectLine, never as top-level KProjectLineV2 items.
    /// </summary>
    public class KProjectLineResponseV2
    {

        [JsonProperty("status_code")]
        public long StatusCode { get; set; }

        [JsonProperty("status_msg")]
        public string StatusMsg { get; set; }

        [JsonProperty("request_status_msg")]
        public string RequestStatusMsg { get; set; }

        [JsonProperty("data")]
        public List<KProjectV2> Data { get; set; }

        [JsonProperty("total_records")]
        public long TotalRecords { get; set; }

    }

    /// <summary>
    /// Project header; its ids mix long (organization, business unit) and string (project,
    /// customer) types, so matching against other types must use the same type per field.
    /// </summary>
    public class KProjectV2
    {

        /// <summary>
        /// Non-nullable: an absent key reads as 0, and a JSON null fails deserialization.
        /// </summary>
        [JsonProperty("OrganizationSysId")]
        public long OrganizationSysId { get; set; }

        [JsonProperty("OrganizationName")]
        public string OrganizationName { get; set; }

        [JsonProperty("BusinessUnitSysId")]
        public long BusinessUnitSysId { get; set; }

        [JsonProperty("BusinessUnitName")]
        public string BusinessUnitName { get; set; }

        [JsonProperty("ProjectSysId")]
        public string ProjectSysId { get; set; }

        [JsonProperty("ProjectCode")]
        public string ProjectCode { get; set; }

        [JsonProperty("CustomerRef")]
        public string CustomerRef { get; set; }

        [JsonProperty("Project")]
        public string Project { get; set; }

        [JsonProperty("InternalPersonnel")]
        public string InternalPersonnel { get; set; }

        [JsonProperty("CustomerSysId")]
        public string CustomerSysId { get; set; }

        [JsonProperty("Customer")]
        public string Customer { get; set; }

        [JsonProperty("Contact")]
        public string Contact { get; set; }

        [JsonProperty("Rig")]
        public string Rig { get; set; }

        [JsonProperty("Destination")]
        public string Destination { get; set; }

        [JsonProperty("WellNo")]
        public string WellNo { get; set; }

        [JsonProperty("PO")]
        public string Po { get; set; }

        [JsonProperty("InvoiceRef")]
        public string InvoiceRef { get; set; }

        /// <summary>
        /// Stays null, not empty, when the reply omits ProjectLine.
        /// </summary>
        [JsonProperty("ProjectLine")]
        public List<KProjectLineV2> ProjectLine { get; set; }

    }
    /// <summary>
    /// Same fields as KPlanLineV2 except ScalePlanSysId; a missing ProjectLineSysId reads as 0
    /// because the long is non-nullable.
    /// </summary>
    public class KProjectLineV2
    {
        [JsonProperty("OrganizationSysId")]
        public long OrganizationSysId { get; set; }

        [JsonProperty("OrganizationName")]
        public string OrganizationName { get; set; }

        [JsonProperty("BusinessUnitSysId")]
        public long BusinessUnitSysId { get; set; }

        [JsonProperty("BusinessUnitName")]
        public string BusinessUnitName { get; set; }


        [JsonProperty("ProjectSysId")]
        public string ProjectSysId { get; set; }

        [JsonProperty("ProjectLineSysId")]
        public long ProjectLineSysId { get; set; }

        [JsonProperty("ProjectLineCode")]
        public string ProjectLineCode { get; set; }

        [JsonProperty("ToolSysId")]
        public string ToolSysId { get; set; }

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

        [JsonProperty("SerialNo")]
        public string SerialNo { get; set; }

        [JsonProperty("AltSerialNo")]
        public string AltSerialNo { get; set; }

        [JsonProperty("ToolDescription")]
        public string ToolDescription { get; set; }

        /// <summary>
        /// Nullable, so absent or null dates stay null rather than DateTime.MinValue.
        /// </summary>
        [JsonProperty("OnDate")]
        public DateTime? OnDate { get; set; }

        [JsonProperty("OffDate")]
        public DateTime? OffDate { get; set; }

        /// <summary>
        /// Non-nullable decimal: a line without Quantity reads as 0.
        /// </summary>
        [JsonProperty("Quantity")]
        public decimal Quantity { get; set; }

        /// <summary>
        /// A string on the wire, so any arithmetic needs a parse.
        /// </summary>
        [JsonProperty("TransportWeight")]
        public string TransportWeight { get; set; }

        [JsonProperty("TransportWeightText")]
        public string TransportWeightText { get; set; }

        [JsonProperty("WarehouseLocation")]
        public string WarehouseLocation { get; set; }

        /// <summary>
        /// Nullable id beside the ScaleLocation name; it stays null when no id is sent.
        /// </summary>
        [JsonProperty("ScaleLocationId")]
        public int? ScaleLocationId { get; set; }

        [JsonProperty("ScaleLocation")]
        public string ScaleLocation { get; set; }
    }
}
