/*
 * Plain data classes that Newtonsoft.Json fills from JSON and writes back to JSON: each property's
 * JsonProperty attribute fixes the key used on the wire, so C# names can differ freely from the
 * keys. There is no logic beyond assignment, and no cross-field rule is enforced. UBWClientIN
 * nests a list of UBWProjectIN. DateFormatConverter is a small IsoDateTimeConverter subclass that
 * carries a fixed date format.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;



namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Flat record of one weighing. Keys differ from property names in case and underscores, for
    /// example "OrdersID_External" maps to OrdersIdExternal. Renaming a C# property is harmless
    /// while its attribute string stays the same, but editing that string changes which JSON key is
    /// read and written.
    /// </summary>
    public class UBWWeighing
    {
        [JsonProperty("Veieseddelnr")]
        public int Veieseddelnr { get; set; }

        [JsonProperty("OrdersID_External")]
        public string OrdersIdExternal { get; set; }

        [JsonProperty("OrderNo")]
        public int OrderNo { get; set; }

        [JsonProperty("OrdreLinjeID")]
        public int OrdreLinjeID { get; set; }

        /// <summary>
        /// The three DateTime fields are non-nullable value types. A missing key leaves
        /// DateTime.MinValue, while an explicit JSON null makes Newtonsoft throw during
        /// deserialization.
        /// </summary>
        [JsonProperty("RecordCreated")]
        public System.DateTime RecordCreated { get; set; }

        [JsonProperty("LastEdit_Datetime")]
        public System.DateTime LastEditDatetime { get; set; }

        [JsonProperty("Veie_DateTime")]
        public System.DateTime VeieDateTime { get; set; }

        /// <summary>
        /// A flag that is only carried here; nothing in this class filters or hides records where
        /// it is true.
        /// </summary>
        [JsonProperty("RecordDeleted")]
        public bool RecordDeleted { get; set; }

        [JsonProperty("DFD")]
        public int Dfd { get; set; }

        [JsonProperty("CreditFromID")]
        public int CreditFromId { get; set; }

        [JsonProperty("DepRef")]
        public int DepRef { get; set; }

        [JsonProperty("DepOrgNo")]
        public string DepOrgNo { get; set; }

        [JsonProperty("DepName")]
        public string DepName { get; set; }

        [JsonProperty("DepAd1")]
        public string DepAd1 { get; set; }

        [JsonProperty("VehicleRef")]
        public int VehicleRef { get; set; }

        [JsonProperty("VehicleRegNo")]
        public string VehicleRegNo { get; set; }

        [JsonProperty("VehicleName")]
        public string VehicleName { get; set; }

        [JsonProperty("VehicleGroupsName")]
        public string VehicleGroupsName { get; set; }

        [JsonProperty("CardRefNo")]
        public int CardRefNo { get; set; }

        /// <summary>
        /// Reference fields mix int and long, such as ClientRef as long and ProjectRef as int. A
        /// JSON number outside the int range sent to an int field fails to deserialize, so keep
        /// these widths in step with the data source.
        /// </summary>
        [JsonProperty("ClientRef")]
        public long ClientRef { get; set; }

        [JsonProperty("ClientOrgNo")]
        public string ClientOrgNo { get; set; }

        [JsonProperty("ClientName")]
        public string ClientName { get; set; }

        [JsonProperty("CAd1")]
        public string CAd1 { get; set; }

        [JsonProperty("CAd2")]
        public string CAd2 { get; set; }

        [JsonProperty("CPno")]
        public string CPno { get; set; }

        [JsonProperty("CPArea")]
        public string CpArea { get; set; }

        [JsonProperty("ProjectRef")]
        public int ProjectRef { get; set; }

        [JsonProperty("ProjectName")]
        public string ProjectName { get; set; }

        [JsonProperty("ProjectAddress1")]
        public string ProjectAddress1 { get; set; }

        [JsonProperty("ProjectAddress2")]
        public string ProjectAddress2 { get; set; }

        [JsonProperty("ProjectPostNo")]
        public string ProjectPostNo { get; set; }

        [JsonProperty("ProjectPostOffice")]
        public string ProjectPostOffice { get; set; }

        [JsonProperty("SupplierRefNo")]
        public long SupplierRefNo { get; set; }

        [JsonProperty("SupplierName")]
        public string SupplierName { get; set; }

        [JsonProperty("SupplierProjectRefNo")]
        public int SupplierProjectRefNo { get; set; }

        [JsonProperty("Notes")]
        public string Notes { get; set; }

        [JsonProperty("Notes2")]
        public string Notes2 { get; set; }

        [JsonProperty("ProductRef")]
        public long ProductRef { get; set; }

        [JsonProperty("ProductName")]
        public string ProductName { get; set; }

        /// <summary>
        /// Weights and amounts are decimal, so Newtonsoft reads them without binary floating-point
        /// rounding. The class stores them exactly as received and never derives TRUENET from
        /// S1_Weight, S2_Weight or ADJ_Weight.
        /// </summary>
        [JsonProperty("S1_Weight")]
        public decimal S1Weight { get; set; }

        [JsonProperty("S2_Weight")]
        public decimal S2Weight { get; set; }

        [JsonProperty("ADJ_Weight")]
        public decimal AdjWeight { get; set; }

        [JsonProperty("m3stk")]
        public decimal M3Stk { get; set; }

        [JsonProperty("TRUENET")]
        public decimal Truenet { get; set; }

        /// <summary>
        /// VAT, price, sum and total are independent stored values. Nothing here checks that they
        /// agree, so any consumer that recalculates them may get numbers that differ from the
        /// received ones.
        /// </summary>
        [JsonProperty("VATPercent")]
        public decimal VatPercent { get; set; }

        [JsonProperty("ProdUnitPrice")]
        public decimal ProdUnitPrice { get; set; }

        [JsonProperty("Discount")]
        public decimal Discount { get; set; }

        /// <summary>
        /// Plain int with no enum or validation, so any integer from the JSON is accepted.
        /// </summary>
        [JsonProperty("DiscountType")]
        public int DiscountType { get; set; }

        [JsonProperty("TRUEPRICE")]
        public decimal Trueprice { get; set; }

        [JsonProperty("BASESUM")]
        public decimal Basesum { get; set; }

        [JsonProperty("VATAddon")]
        public decimal VatAddon { get; set; }

        [JsonProperty("TRUETOTAL")]
        public decimal Truetotal { get; set; }

        [JsonProperty("UnitsName")]
        public string UnitsName { get; set; }

        [JsonProperty("UnitsSymbol")]
        public string UnitsSymbol { get; set; }

        [JsonProperty("CashPayment")]
        public bool CashPayment { get; set; }
    }



    /// <summary>
    /// Lets a date format be set per property through an attribute, for example
    /// [JsonConverter(typeof(DateFormatConverter), "yyyy-MM-dd")]. The attribute passes the string
    /// to this constructor.
    /// </summary>
    public class DateFormatConverter : IsoDateTimeConverter
    {
        public DateFormatConverter(string format)
        {
            // IsoDateTimeConverter uses this format both when writing dates and when parsing date
            // strings on read. Input that does not match the format therefore fails to parse.
            DateTimeFormat = format;
        }
    }

    /// <summary>
    /// Client record with RefNo as long. Its CreditLimit is decimal here, but long in UBWClientIN,
    /// so copying values between these classes may need conversion.
    /// </summary>
    public class UBWClient
    {
        [JsonProperty("RefNo")]
        public long RefNo { get; set; }

        [JsonProperty("OrgNo")]
        public string OrgNo { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Address1")]
        public string Address1 { get; set; }

        [JsonProperty("Address2")]
        public string Address2 { get; set; }

        [JsonProperty("Postcode")]
        public string Postcode { get; set; }

        [JsonProperty("PostOffice")]
        public string PostOffice { get; set; }

        [JsonProperty("Payment")]
        public int Payment { get; set; }

        [JsonProperty("Tel")]
        public string Tel { get; set; }

        [JsonProperty("Email")]
        public string Email { get; set; }

        [JsonProperty("Web")]
        public string Web { get; set; }

        [JsonProperty("TermsOfPayment")]
        public string TermsOfPayment { get; set; }

        [JsonProperty("CreditLimit")]
        public decimal CreditLimit { get; set; }

        [JsonProperty("SupervisorDepartmentID")]
        public int SupervisorDepartmentID { get; set; }

        [JsonProperty("ClientGroupID")]
        public int ClientGroupID { get; set; }
    }
    /// <summary>
    /// Product record. UnitID, ProductGroupID and ProductTypeID are bare ints with no link to other
    /// classes in this file.
    /// </summary>
    public class UBWProduct
    {
        [JsonProperty("RefNo")]
        public long RefNo { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("UnitPrice")]
        public decimal UnitPrice { get; set; }

        [JsonProperty("MinTotalPrice")]
        public decimal MinTotalPrice { get; set; }

        [JsonProperty("UnitID")]
        public int UnitID { get; set; }

        [JsonProperty("ProductGroupID")]
        public int ProductGroupID { get; set; }

        [JsonProperty("ProductTypeID")]
        public int ProductTypeID { get; set; }
    }
    /// <summary>
    /// Client record shaped differently from UBWClient, with Apar-prefixed keys and a nested
    /// project list.
    /// </summary>
    public class UBWClientIN
    {

        [JsonProperty("AparId")]
        public long AparId { get; set; }


        [JsonProperty("AparName")]
        public string AparName { get; set; }

        [JsonProperty("AparGroupId")]
        public long AparGroupId { get; set; }

        [JsonProperty("CompanyRegNo")]
        public string CompanyRegNo { get; set; }

        /// <summary>
        /// Properties typed object accept any JSON token. Newtonsoft stores strings and numbers as
        /// boxed primitives, keeps null as null, and turns nested objects or arrays into JObject or
        /// JArray, so readers must check the runtime type before use.
        /// </summary>
        [JsonProperty("VatRegNo")]
        public object VatRegNo { get; set; }

        [JsonProperty("Contact")]
        public object Contact { get; set; }

        [JsonProperty("Address")]
        public object Address { get; set; }

        [JsonProperty("ZipCode")]
        public object ZipCode { get; set; }

        [JsonProperty("Place")]
        public string Place { get; set; }

        [JsonProperty("CountryCode")]
        public string CountryCode { get; set; }

        [JsonProperty("Telephone1")]
        public object Telephone1 { get; set; }

        [JsonProperty("Telephone2")]
        public object Telephone2 { get; set; }

        [JsonProperty("Email")]
        public object Email { get; set; }

        [JsonProperty("Status")]
        public string Status { get; set; }

        /// <summary>
        /// CreditLimit is long here, so a fractional JSON amount does not fit this field.
        /// </summary>
        [JsonProperty("CreditLimit")]
        public long CreditLimit { get; set; }

        [JsonProperty("CreditRestAmount")]
        public object CreditRestAmount { get; set; }

        /// <summary>
        /// DateTimeOffset keeps the UTC offset present in the JSON text, unlike a DateTime field. A
        /// missing key leaves the default value.
        /// </summary>
        [JsonProperty("ExpiredDate")]
        public DateTimeOffset ExpiredDate { get; set; }

        /// <summary>
        /// Stays null when the key is absent, so check for null before iterating.
        /// </summary>
        [JsonProperty("Projects")]
        public List<UBWProjectIN> Projects { get; set; }
    }

    /// <summary>
    /// Project entry nested in UBWClientIN.
    /// </summary>
    public class UBWProjectIN
    {

        /// <summary>
        /// These properties have no JsonProperty attribute. Newtonsoft matches the keys pref and
        /// pname by property name on read, ignoring case, and writes them with exactly these
        /// lowercase names.
        /// </summary>
        public int pref { get; set; }
        public string pname { get; set; }
    }
    /// <summary>
    /// Credit status for one client, keyed by AparId.
    /// </summary>
    public class UBWClientCredit
    {

        [JsonProperty("AparId")]
        public long AparId { get; set; }

        /// <summary>
        /// Nullable, so a JSON null or a missing key yields null rather than zero. Callers must
        /// tell "no amount" apart from 0.
        /// </summary>
        [JsonProperty("Amount")]
        public decimal? Amount { get; set; }

        [JsonProperty("Status")]
        public string Status { get; set; }

        /// <summary>
        /// The wire key is "Credit_limit" with an underscore and a lowercase l, unlike
        /// "CreditLimit" in the other classes. Sending the other spelling leaves this field at
        /// zero.
        /// </summary>
        [JsonProperty("Credit_limit")]
        public decimal CreditLimit { get; set; }
    }
}
