/*
 * Defines the JSON shapes, mapped through Newtonsoft.Json, for plan data: a login reply, two
 * request envelopes and two responses. Each request wraps access_token, app_id and business_id
 * around a nested "request" object. One request lists plans by model, paging, search text and
 * filter, and the other fetches plan lines by sys_ids with separate child filters. Both responses
 * hold a status pair and a Data list of KPlanV2 headers, and each header nests its lines in
 * PlanLine. So these types can only hold lines grouped under a plan. Every property has a
 * JsonProperty attribute, so renaming a C# property leaves the wire key unchanged, but editing the
 * attribute string changes it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Login reply whose access_token key matches the one the request envelopes below send,
    /// together with a device_id and a status pair.
    /// </summary>
    public class KLoginResponseV2
    {

        [JsonProperty("status_msg")]
        public string StatusMsg { get; set; }

        /// <summary>
        /// Non-nullable long: a reply without status_code leaves 0, which cannot be told from a
        /// real 0, and a JSON null fails deserialization under default settings.
        /// </summary>
        [JsonProperty("status_code")]
        public long StatusCode { get; set; }

        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("device_id")]
        public string DeviceId { get; set; }

    }

    
    
    /// <summary>
    /// Outer envelope for a plan listing; with default settings a null Request is written as
    /// "request": null rather than omitted.
    /// </summary>
    public class KPlanRequestV2
    {

        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("app_id")]
        public string AppId { get; set; }

        [JsonProperty("business_id")]
        public string BusinessID { get; set; }

        [JsonProperty("request")]
        public KPlanRequestDetailsV2 Request { get; set; }

    }

    public class KPlanRequestDetailsV2
    {

        [JsonProperty("model")]
        public string Model { get; set; }

        /// <summary>
        /// An unset page number is sent as "page_no": 0, because Newtonsoft writes default values
        /// unless configured otherwise; PageSize behaves the same.
        /// </summary>
        [JsonProperty("page_no")]
        public long PageNo { get; set; }

        [JsonProperty("page_size")]
        public long PageSize { get; set; }

        [JsonProperty("search_text")]
        public string SearchText { get; set; }

        /// <summary>
        /// Unset strings such as SearchText and FilterQuery go out as JSON null, not as empty
        /// strings or missing keys, under default null handling.
        /// </summary>
        [JsonProperty("filter_query")]
        public string FilterQuery { get; set; }
    }

    /// <summary>
    /// Same credentials as KPlanRequestV2, but the nested request targets plan lines instead of a
    /// page of plans.
    /// </summary>
    public class KPlanLineRequestV2
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("app_id")]
        public string AppId { get; set; }

        [JsonProperty("business_id")]
        public string BusinessID { get; set; }

        [JsonProperty("request")]
        public KPlanLineDetailRequestV2 Request { get; set; }

    }

    public class KPlanLineDetailRequestV2
    {

        [JsonProperty("model")]
        public string Model { get; set; }

        /// <summary>
        /// The wire key is plural while the property is a single string, so several ids must
        /// already be joined into that one string.
        /// </summary>
        [JsonProperty("sys_ids")]
        public string Sys_id { get; set; }

        /// <summary>
        /// The child_ keys are sent beside the plain filter_query, so the line-level filter and the
        /// plan-level filter travel as separate values.
        /// </summary>
        [JsonProperty("child_search_text")]
        public string ChildSearchText { get; set; }

        [JsonProperty("child_filter_query")]
        public string ChildFilterQuery { get; set; }

        [JsonProperty("filter_query")]
        public string FilterQuery { get; set; }
    }

    /// <summary>
    /// Reply to a plan listing: status_code and status_msg, a separate request_status_msg, the
    /// plans in Data and total_records.
    /// </summary>
    public class KPlanResponseV2
    {
        [JsonProperty("status_code")]
        public long StatusCode { get; set; }

        [JsonProperty("status_msg")]
        public string StatusMsg { get; set; }

        [JsonProperty("request_status_msg")]
        public string RequestStatusMsg { get; set; }

        [JsonProperty("data")]
        public List<KPlanV2> Data { get; set; }

        [JsonProperty("total_records")]
        public long TotalRecords { get; set; }
    }

    /// <summary>
    /// Same shape as KPlanResponseV2, including Data typed as List&lt;KPlanV2&gt;, so a line reply
    /// is read as plans whose PlanLine lists hold the lines, not as a flat KPlanLineV2 list.
    /// </summary>
    public class KPlanLineResponseV2
    {
        [JsonProperty("status_code")]
        public long StatusCode { get; set; }

        [JsonProperty("status_msg")]
        public string StatusMsg { get; set; }

        [JsonProperty("request_status_msg")]
        public string RequestStatusMsg { get; set; }

        [JsonProperty("data")]
        public List<KPlanV2> Data { get; set; }

        [JsonProperty("total_records")]
        public long TotalRecords { get; set; }
    }

    /// <summary>
    /// Plan header whose ids mix types: ScalePlanSysId, ProjectSysId and CustomerSysId are strings,
    /// while OrganizationSysId and BusinessUnitSysId are long.
    /// </summary>
    public class KPlanV2
    {

        [JsonProperty("ScalePlanSysId")]
        public string ScalePlanSysId { get; set; }

        /// <summary>
        /// Non-nullable: an absent key reads as 0, and a JSON null throws during deserialization.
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

        [JsonProperty("SenderName")]
        public string SenderName { get; set; }

        [JsonProperty("SenderAddress1")]
        public string SenderAddress1 { get; set; }

        [JsonProperty("SenderCity")]
        public string SenderCity { get; set; }

        [JsonProperty("RecipientName")]
        public string RecipientName { get; set; }

        [JsonProperty("RecipientAddress1")]
        public string RecipientAddress1 { get; set; }

        [JsonProperty("RecipientCity")]
        public string RecipientCity { get; set; }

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

        [JsonProperty("LicenseNumber")]
        public string LicenseNumber { get; set; }

        [JsonProperty("TruckRfId")]
        public string TruckRfId { get; set; }

        /// <summary>
        /// If the reply omits PlanLine, this stays null rather than becoming an empty list, so
        /// iterating it needs a null check.
        /// </summary>
        [JsonProperty("PlanLine")]
        public List<KPlanLineV2> PlanLine { get; set; }
    }

    /// <summary>
    /// One plan line; it repeats its parent's organization, business unit and project keys and adds
    /// a long ProjectLineSysId, tool and article fields, dates and scale location.
    /// </summary>
    public class KPlanLineV2
    {

        [JsonProperty("ScalePlanSysId")]
        public string ScalePlanSysId { get; set; }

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
        /// Nullable, so an absent or null OnDate or OffDate stays null instead of becoming
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty("OnDate")]
        public DateTime? OnDate { get; set; }

        [JsonProperty("OffDate")]
        public DateTime? OffDate { get; set; }

        /// <summary>
        /// Non-nullable decimal: a line sent without Quantity reads as 0.
        /// </summary>
        [JsonProperty("Quantity")]
        public decimal Quantity { get; set; }

        /// <summary>
        /// Carried as a string, not a number, so arithmetic on it needs a parse first;
        /// TransportWeightText is a separate key.
        /// </summary>
        [JsonProperty("TransportWeight")]
        public string TransportWeight { get; set; }

        [JsonProperty("TransportWeightText")]
        public string TransportWeightText { get; set; }

        [JsonProperty("WarehouseLocation")]
        public string WarehouseLocation { get; set; }

        /// <summary>
        /// Nullable int paired with the ScaleLocation string below; it stays null when the reply
        /// has no id.
        /// </summary>
        [JsonProperty("ScaleLocationId")]
        public int? ScaleLocationId { get; set; }

        [JsonProperty("ScaleLocation")]
        public string ScaleLocation { get; set; }
    }
}
