/*
 * Newtonsoft.Json mapping classes for a material transaction document. MaterialTransaction is the
 * root. Its company, carrier and partner all deserialize into Carrier, and it nests Location,
 * Material, Storage and an array of Weighing, each Weighing holding an Instrument and an
 * AdditionalFields. Nullable numbers and dates stay null when the JSON omits them or sends null,
 * while the non-nullable bool members read as false when omitted. Members typed object keep
 * whatever JSON arrives as untyped tokens.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;

namespace mScales
{
    /// <summary>
    /// Root object. Every JSON name is pinned by JsonProperty, so renaming a C# property does not
    /// change the wire format.
    /// </summary>
    public class MaterialTransaction
    {
        [JsonProperty("recordId")]
        public long? RecordId { get; set; }

        /// <summary>
        /// Weights are whole numbers in the unit named by Unit, with no conversion done here.
        /// </summary>
        [JsonProperty("netWeight")]
        public long? NetWeight { get; set; }

        [JsonProperty("grossWeightSum1")]
        public long? GrossWeightSum1 { get; set; }

        [JsonProperty("grossWeightSum2")]
        public long? GrossWeightSum2 { get; set; }

        [JsonProperty("unit")]
        public string Unit { get; set; }

        [JsonProperty("timestamp")]
        public DateTime? Timestamp { get; set; }

        [JsonProperty("timestampWeighing1")]
        public DateTime? TimestampWeighing1 { get; set; }

        [JsonProperty("timestampWeighing2")]
        public DateTime? TimestampWeighing2 { get; set; }

        /// <summary>
        /// Complete is a non-nullable bool, so a JSON null here fails deserialization, unlike the
        /// nullable members around it.
        /// </summary>
        [JsonProperty("complete")]
        public bool Complete { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("materialTransactionId")]
        public long? MaterialTransactionId { get; set; }

        [JsonProperty("vehicleRegisterNumber")]
        public string VehicleRegisterNumber { get; set; }

        [JsonProperty("transactionType")]
        public string TransactionType { get; set; }

        /// <summary>
        /// Members typed object receive a JObject, JArray or primitive value, depending on what the
        /// JSON holds, and need casting before use.
        /// </summary>
        [JsonProperty("extraInformation")]
        public object ExtraInformation { get; set; }

        [JsonProperty("parentMaterialTransactionRecordId")]
        public object ParentMaterialTransactionRecordId { get; set; }

        [JsonProperty("productionOrder")]
        public object ProductionOrder { get; set; }

        /// <summary>
        /// Company, Carrier and Partner share the Carrier shape of recordId, businessId and name.
        /// </summary>
        [JsonProperty("company")]
        public Carrier Company { get; set; }

        [JsonProperty("carrier")]
        public Carrier Carrier { get; set; }

        [JsonProperty("partner")]
        public Carrier Partner { get; set; }

        [JsonProperty("location")]
        public Location Location { get; set; }

        [JsonProperty("sourceLocation")]
        public object SourceLocation { get; set; }

        [JsonProperty("targetLocation")]
        public object TargetLocation { get; set; }

        [JsonProperty("material")]
        public Material Material { get; set; }

        [JsonProperty("sourceMaterial")]
        public object SourceMaterial { get; set; }

        [JsonProperty("storage")]
        public Storage Storage { get; set; }

        [JsonProperty("sourceStorage")]
        public object SourceStorage { get; set; }

        [JsonProperty("createdAt")]
        public DateTime? CreatedAt { get; set; }

        [JsonProperty("updatedAt")]
        public DateTime? UpdatedAt { get; set; }

        /// <summary>
        /// The elements of these arrays stay untyped tokens, just like the single object members.
        /// </summary>
        [JsonProperty("childMaterialTransactions")]
        public object[] ChildMaterialTransactions { get; set; }

        [JsonProperty("attributes")]
        public object[] Attributes { get; set; }

        [JsonProperty("attributeValues")]
        public object[] AttributeValues { get; set; }

        /// <summary>
        /// Each element maps to Weighing. A missing or null array leaves the property null rather
        /// than empty.
        /// </summary>
        [JsonProperty("weighings")]
        public Weighing[] Weighings { get; set; }

        [JsonProperty("vehicleType")]
        public string VehicleType { get; set; }

        /// <summary>
        /// WasteTransferNote is non-nullable like Complete, so it reads false when omitted and
        /// fails on an explicit null.
        /// </summary>
        [JsonProperty("wasteTransferNote")]
        public bool WasteTransferNote { get; set; }

        [JsonProperty("estimatedAmount")]
        public object EstimatedAmount { get; set; }

        [JsonProperty("estimatedAmountTimestamp")]
        public object EstimatedAmountTimestamp { get; set; }
    }

    /// <summary>
    /// A reference to a party, holding a record ID, a business ID string and a name.
    /// </summary>
    public class Carrier
    {
        [JsonProperty("recordId")]
        public long? RecordId { get; set; }

        [JsonProperty("businessId")]
        public string BusinessId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// LocationCode is numeric, unlike the string identifiers on Carrier and Instrument.
    /// </summary>
    public class Location
    {
        [JsonProperty("recordId")]
        public long? RecordId { get; set; }

        [JsonProperty("locationCode")]
        public long? LocationCode { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    public class Material
    {
        [JsonProperty("recordId")]
        public long? RecordId { get; set; }

        [JsonProperty("materialId")]
        public long? MaterialId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    public class Storage
    {
        [JsonProperty("recordId")]
        public long? RecordId { get; set; }

        [JsonProperty("storageId")]
        public long? StorageId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// One weighing inside a transaction, with its own timestamp, unit and gross weight.
    /// </summary>
    public class Weighing
    {
        [JsonProperty("phase")]
        public string Phase { get; set; }

        [JsonProperty("vehicleType")]
        public string VehicleType { get; set; }

        [JsonProperty("recordId")]
        public long? RecordId { get; set; }

        /// <summary>
        /// WeighingId is typed object, so it keeps a number or a string exactly as received.
        /// </summary>
        [JsonProperty("weighingId")]
        public object WeighingId { get; set; }

        [JsonProperty("timestamp")]
        public DateTime? Timestamp { get; set; }

        [JsonProperty("unit")]
        public string Unit { get; set; }

        [JsonProperty("grossWeight")]
        public long? GrossWeight { get; set; }

        /// <summary>
        /// Offline is non-nullable, so an explicit JSON null fails deserialization.
        /// </summary>
        [JsonProperty("offline")]
        public bool Offline { get; set; }

        [JsonProperty("instrument")]
        public Instrument Instrument { get; set; }

        [JsonProperty("additionalFields")]
        public AdditionalFields AdditionalFields { get; set; }
    }

    /// <summary>
    /// Has no members, so any properties inside additionalFields are dropped on read, and it
    /// serializes back as an empty object.
    /// </summary>
    public class AdditionalFields
    {
    }

    /// <summary>
    /// AssetId is a string while RecordId is a nullable long.
    /// </summary>
    public class Instrument
    {
        [JsonProperty("assetId")]
        public string AssetId { get; set; }

        [JsonProperty("recordId")]
        public long? RecordId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }
    
}
