/*
 * Carries the JSON bodies of a remote service's login reply, project queries and warehouse
 * queries, mapped key by key with Newtonsoft.Json attributes, so a property's wire name comes from
 * its attribute and not from its C# name. Each request wraps a nested request object in an
 * envelope of access_token, app_id and business_id. Each reply pairs status_msg and status_code
 * with a data payload. The list queries for projects and warehouse items send paging fields and
 * get back total_records with a list. The project line query sends a sys_id instead of paging, and
 * the detail reply nests ProjectLine records inside one project.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

using TelreTia.Common.RemoteOrders;

namespace TelreTia.Common.RemoteOrders
{
    #region login

    public partial class KLoginResponse
    {
        /// <summary>
        /// Holds the reply text that goes with StatusCode; the same pair opens every response type
        /// in this file.
        /// </summary>
        [JsonProperty("status_msg")]
        public string StatusMsg { get; set; }

        /// <summary>
        /// A long, not a nullable one, so with Newtonsoft a missing key leaves it at 0, but an
        /// explicit JSON null fails deserialization.
        /// </summary>
        [JsonProperty("status_code")]
        public long StatusCode { get; set; }

        /// <summary>
        /// Uses the same wire key, access_token, that the request envelopes below send.
        /// </summary>
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("device_id")] 
        public string DeviceId { get; set; }
    }

    #endregion login

    #region project

    public partial class KProjectRequest
    {
        /// <summary>
        /// Must be set before serializing; a null string is written as JSON null under default
        /// serializer settings, not left out.
        /// </summary>
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("app_id")]
        public string AppId { get; set; }

        /// <summary>
        /// The C# name ends in "ID" while the wire key is business_id, so a rename keeps the JSON
        /// intact as long as the attribute stays.
        /// </summary>
        [JsonProperty("business_id")]
        public string BusinessID { get; set; }

        /// <summary>
        /// The query fields sit one level down under "request", not beside the token, so a
        /// flattened body would not match this shape.
        /// </summary>
        [JsonProperty("request")]
        public KProjectRequestDetails Request { get; set; }
    }
    public partial class KProjectRequestDetails
    {
        /// <summary>
        /// Sent as a free string with no checking here; the same field appears in every nested
        /// request object in this file.
        /// </summary>
        [JsonProperty("model")]
        public string Model { get; set; }

        [JsonProperty("search_text")]
        public string SearchText { get; set; }

        /// <summary>
        /// Page number and page size are plain longs with no range checks here, so zero or negative
        /// values are sent exactly as set.
        /// </summary>
        [JsonProperty("page_no")]
        public long PageNo { get; set; }

        [JsonProperty("page_size")]
        public long PageSize { get; set; }
    }

    public partial class KProjectLineRequest
    {
        /// <summary>
        /// Uses the same envelope as KProjectRequest but a different nested type, so the two can't
        /// share one request object.
        /// </summary>
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("app_id")]
        public string AppId { get; set; }

        [JsonProperty("business_id")]
        public string BusinessID { get; set; }

        [JsonProperty("request")]
        public KProjectLineDetailRequest Request { get; set; }
    }
    public partial class KProjectLineDetailRequest
    {
        [JsonProperty("model")]
        public string Model { get; set; }

        /// <summary>
        /// The property keeps the underscore of its wire key, unlike the PascalCase names around
        /// it; the attribute alone fixes the JSON name.
        /// </summary>
        [JsonProperty("sys_id")]
        public string Sys_id { get; set; }

        /// <summary>
        /// Sent next to sys_id, and this query type has no page_no or page_size.
        /// </summary>
        [JsonProperty("search_text")]
        public string SearchText { get; set; }
    }

    public partial class KProjectResponse
    {
        [JsonProperty("status_msg")]
        public string StatusMsg { get; set; }

        [JsonProperty("status_code")]
        public long StatusCode { get; set; }

        /// <summary>
        /// Read from the reply as sent, separate from Data, so it can differ from Data.Count, e.g.
        /// 45 total records with a 20-record list.
        /// </summary>
        [JsonProperty("total_records")]
        public long TotalRecords { get; set; }

        /// <summary>
        /// Stays null if the key is absent from the reply, so callers reading Data need a null
        /// check before iterating.
        /// </summary>
        [JsonProperty("data")]
        public List<KProject> Data { get; set; }
    }

    public partial class KProject
    {
        /// <summary>
        /// From here on the wire keys are PascalCase and mostly equal the property names, but the
        /// attributes still govern serialization.
        /// </summary>
        [JsonProperty("OrganizationSysId")]
        public long OrganizationSysId { get; set; }

        [JsonProperty("OrganizationName")]
        public string OrganizationName { get; set; }

        [JsonProperty("BusinessUnitSysId")]
        public long BusinessUnitSysId { get; set; }

        [JsonProperty("BusinessUnitName")]
        public string BusinessUnitName { get; set; }

        /// <summary>
        /// ScalePlanSysId and ProjectSysId are strings while the two ids above are longs, so a JSON
        /// number or a quoted value reaches each one differently.
        /// </summary>
        [JsonProperty("ScalePlanSysId")]
        public string ScalePlanSysId { get; set; }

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

        /// <summary>
        /// Wire key "PO" maps to the property Po, so renaming the property doesn't change the JSON
        /// key.
        /// </summary>
        [JsonProperty("PO")]
        public string Po { get; set; }

        [JsonProperty("InvoiceRef")]
        public string InvoiceRef { get; set; }

        [JsonProperty("LicenseNumber")]
        public string LicenseNumber { get; set; }

        [JsonProperty("TruckRfId")]
        public string TruckRfId { get; set; }
    }


    public partial class KProjectDetailResponse
    {
        [JsonProperty("status_msg")]
        public string StatusMsg { get; set; }

        [JsonProperty("status_code")]
        public long StatusCode { get; set; }

        /// <summary>
        /// A single object here, not a list as in KProjectResponse.
        /// </summary>
        [JsonProperty("data")]
        public KProjectDetail Data { get; set; }
    }

    public partial class KProjectDetail
    {
        /// <summary>
        /// Repeats every field of KProject under the same keys; a field added to one type isn't
        /// added to the other.
        /// </summary>
        [JsonProperty("OrganizationSysId")]
        public long OrganizationSysId { get; set; }

        [JsonProperty("OrganizationName")]
        public string OrganizationName { get; set; }

        [JsonProperty("BusinessUnitSysId")]
        public long BusinessUnitSysId { get; set; }

        [JsonProperty("BusinessUnitName")]
        public string BusinessUnitName { get; set; }

        [JsonProperty("ScalePlanSysId")]
        public string ScalePlanSysId { get; set; }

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
        /// The only field that KProjectDetail adds to the KProject set; it is left null when the
        /// reply carries no ProjectLine key.
        /// </summary>
        [JsonProperty("ProjectLine")]
        public List<KProjectLine> ProjectLine { get; set; }
    }

    public partial class KProjectLine
    {
        [JsonProperty("OrganizationSysId")]
        public long OrganizationSysId { get; set; }

        [JsonProperty("OrganizationName")]
        public string OrganizationName { get; set; }

        [JsonProperty("BusinessUnitSysId")]
        public long BusinessUnitSysId { get; set; }

        [JsonProperty("BusinessUnitName")]
        public string BusinessUnitName { get; set; }

        [JsonProperty("ScalePlanSysId")]
        public string ScalePlanSysId { get; set; }

        [JsonProperty("ProjectSysId")]
        public string ProjectSysId { get; set; }

        /// <summary>
        /// A long here, while ProjectSysId on the same record is a string.
        /// </summary>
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
        /// Non-nullable DateTimeOffset, so a missing key yields default(DateTimeOffset) and a JSON
        /// null fails; OffDate below behaves the same way.
        /// </summary>
        [JsonProperty("OnDate")]
        public DateTimeOffset OnDate { get; set; }

        [JsonProperty("OffDate")]
        public DateTimeOffset OffDate { get; set; }

        /// <summary>
        /// A non-nullable decimal here, while KWarehouse.Quantity accepts null.
        /// </summary>
        [JsonProperty("Quantity")]
        public decimal Quantity { get; set; }

        /// <summary>
        /// Kept as a string beside a separate text field, so no numeric parsing happens at this
        /// level.
        /// </summary>
        [JsonProperty("TransportWeight")]
        public string TransportWeight { get; set; }

        [JsonProperty("TransportWeightText")]
        public string TransportWeightText { get; set; }

        [JsonProperty("LicenseNumber")]
        public string LicenseNumber { get; set; }

        [JsonProperty("TruckRfId")]
        public string TruckRfId { get; set; }

        [JsonProperty("WarehouseLocation")]
        public string WarehouseLocation { get; set; }
    }

    #endregion project

    #region warehouse

    public partial class KWarehouseRequest
    {
        /// <summary>
        /// Same envelope layout as the project requests; only the nested request type differs.
        /// </summary>
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("app_id")]
        public string AppId { get; set; }

        [JsonProperty("business_id")]
        public string BusinessID { get; set; }

        [JsonProperty("request")]
        public KWarehouseRequestDetails Request { get; set; }
    }

    public partial class KWarehouseRequestDetails
    {
        /// <summary>
        /// Matches KProjectRequestDetails field for field, yet is a separate type.
        /// </summary>
        [JsonProperty("model")]
        public string Model { get; set; }

        [JsonProperty("search_text")]
        public string SearchText { get; set; }

        [JsonProperty("page_no")]
        public long PageNo { get; set; }

        [JsonProperty("page_size")]
        public long PageSize { get; set; }
    }


    public partial class KWarehouseResponse
    {
        [JsonProperty("status_msg")]
        public string StatusMsg { get; set; }

        [JsonProperty("status_code")]
        public long StatusCode { get; set; }

        /// <summary>
        /// Sent back alongside Data in the same way as KProjectResponse.TotalRecords.
        /// </summary>
        [JsonProperty("total_records")]
        public long TotalRecords { get; set; }

        [JsonProperty("data")]
        public List<KWarehouse> Data { get; set; }
    }

    public partial class KWarehouse
    {
        /// <summary>
        /// Most keys match KProjectLine, but the types differ in places, so records of the two
        /// types can't be swapped.
        /// </summary>
        [JsonProperty("OrganizationSysId")]
        public long OrganizationSysId { get; set; }

        [JsonProperty("OrganizationName")]
        public string OrganizationName { get; set; }

        /// <summary>
        /// A string here, while the other record types in this file declare BusinessUnitSysId as a
        /// long.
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
        /// A non-nullable long, so a record whose ToolParentSysId is JSON null fails
        /// deserialization, and a missing key reads as 0.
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

        [JsonProperty("TransportWeight")]
        public string TransportWeight { get; set; }

        [JsonProperty("TransportWeightText")]
        public string TransportWeightText { get; set; }

        [JsonProperty("Size")]
        public string Size { get; set; }

        /// <summary>
        /// Nullable, so both a missing key and a JSON null give null; code that sums quantities
        /// must handle that case.
        /// </summary>
        [JsonProperty("Quantity")]
        public decimal? Quantity { get; set; }
    }

    #endregion warehouse
}
