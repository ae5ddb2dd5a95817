/*
 * Plain data classes with public get/set properties and no behaviour, holding article, unit and
 * article account coding records. Each record type is paired with a list wrapper that carries a
 * V_Meta next to a Data list of those records. Nothing here validates or converts values: a caller
 * or serializer fills the properties and reads them back. No member has serialization attributes,
 * so any mapping to external field names rests on the property names exactly as written.
 */
using System;
using Newtonsoft.Json.Serialization;
using System.Collections.Generic;
using Newtonsoft;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// One article record. The money, stock and freight figures are doubles, so a value such as 0.1
    /// is stored in binary floating point and sums of them may show rounding drift.
    /// </summary>
    public class V_Article
    {
        public string Id { get; set; }
        public bool IsActive { get; set; }
        public string Number { get; set; }
        public string Name { get; set; }
        public string NameEnglish { get; set; }
        public double NetPrice { get; set; }
        public double GrossPrice { get; set; }
        public string CodingId { get; set; }
        public string CodingName { get; set; }
        public string UnitId { get; set; }
        public string UnitName { get; set; }
        public string UnitAbbreviation { get; set; }
        public double StockBalance { get; set; }
        /// <summary>
        /// Typed as object, so whatever is assigned (null, a string, a parsed token) is kept as is,
        /// and callers must check the runtime type before use.
        /// </summary>
        public object StockBalanceManuallyChangedUtc { get; set; }
        public double StockBalanceReserved { get; set; }
        public double StockBalanceAvailable { get; set; }
        public DateTime CreatedUtc { get; set; }
        public DateTime ChangedUtc { get; set; }
        public object HouseWorkType { get; set; }
        public double PurchasePrice { get; set; }
        public object PurchasePriceManuallyChangedUtc { get; set; }
        public bool SendToWebshop { get; set; }
        public bool UsesMoss { get; set; }
        /// <summary>
        /// Null until assigned, so callers should not assume an empty list.
        /// </summary>
        public List<object> ArticleLabels { get; set; }
        public bool IsStock { get; set; }
        public string StockLocationReference { get; set; }
        public double FreightCosts { get; set; }
        public object FreightCostsManuallyChangedUtc { get; set; }
        public bool UpdateStockPrices { get; set; }
        public object Barcodes { get; set; }
        public double StockValue { get; set; }
        public int GreenTechnologyType { get; set; }
    }

    /// <summary>
    /// Wrapper for a set of articles. Meta and Data are independent properties, so Data may be null
    /// or empty whatever Meta holds.
    /// </summary>
    public class V_Articles
    {
        public V_Meta Meta { get; set; }
        public List<V_Article> Data { get; set; }
    }

    public class V_Unit
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Abbreviation { get; set; }
    }

    public class V_Units
    {
        public V_Meta Meta { get; set; }
        public List<V_Unit> Data { get; set; }
    }

    public class V_ArticleAccountCoding
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string NameEnglish { get; set; }
        public string Type { get; set; }
        public string VatRate { get; set; }
        public bool IsActive { get; set; }
        public double VatRatePercent { get; set; }
        public object DomesticSalesSubjectToReversedConstructionVatAccountNumber { get; set; }
        public int DomesticSalesSubjectToVatAccountNumber { get; set; }
        public int DomesticSalesVatExemptAccountNumber { get; set; }
        public object ForeignSalesSubjectToMossAccountNumber { get; set; }
        public object ForeignSalesSubjectToThirdPartySalesAccountNumber { get; set; }
        public int ForeignSalesSubjectToVatWithinEuAccountNumber { get; set; }
        public int ForeignSalesVatExemptOutsideEuAccountNumber { get; set; }
        public int ForeignSalesVatExemptWithinEuAccountNumber { get; set; }
        public object DomesticSalesVatCodeExemptAccountNumber { get; set; }
        public DateTime ChangedUtc { get; set; }
    }

    public class V_ArticleAccountCodings
    {
        public V_Meta Meta { get; set; }
        public List<V_ArticleAccountCoding> Data { get; set; }
    }
}
