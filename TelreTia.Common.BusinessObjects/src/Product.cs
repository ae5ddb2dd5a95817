/*
 * Business object for a Products row: typed column properties, linked records that load lazily
 * from their ID columns, and a Write that saves touched linked records and the product in one
 * transaction. ProductBasePrice and ProductBasePriceList search project, client and department
 * price lists for a base price and store in m_SearchLevel where they found it. ProductPriceList
 * then uses that level to decide how far to search for discount rows, so the base-price lookup
 * should run first on the same instance. The class also adds the product to QuickBooks through
 * QBFC and works out weight-limit prices from a client's recent orders.
 */
extern alias QB;
using System;
using System.Data;
using System.Xml.Serialization;
using System.Text;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Cryptography;

using Interop.QBFC13;
using System.Runtime.InteropServices;
using System.Data.OleDb;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// ITimeScheduler is met through the Valid* columns, so TimeScheduler.IsValidOnDate can test a
    /// product like any other scheduled object.
    /// </summary>
    public class Product : PersistentObject, ITimeScheduler
    {
        /// <summary>
        /// Column names passed to the PersistentObject indexer; PoundsPerBushel reads and writes
        /// the LBSPerBushel column.
        /// </summary>
        private const string m_TableName = "Products";
        private const string m_RefNo_ColumnName = "RefNo";
        private const string m_Name_ColumnName = "Name";
        private const string m_Remarks_ColumnName = "Remarks";
        private const string m_Category_ColumnName = "Category";
        private const string m_CompanyID_ColumnName = "CompanyID";
        private const string m_UnitId_ColumnName = "UnitId";
        private const string m_Unit2Id_ColumnName = "Unit2Id";
        private const string m_ProductGroupId_ColumnName = "ProductGroupId";
        private const string m_ProductTypeId_ColumnName = "ProductTypeId";
        private const string m_UnitPrice_ColumnName = "UnitPrice";
        private const string m_CostPrice_ColumnName = "CostPrice";
        private const string m_MinTotalPrice_ColumnName = "MinTotalPrice";
        private const string m_m3Price_ColumnName = "M3Price";
        private const string m_VolumeFactor_ColumnName = "VolumeFactor";
        private const string m_VATPercent_ColumnName = "VATPercent";
        private const string m_Direction_ColumnName = "Direction";
        private const string m_TaxExcise_ColumnName = "TaxExcise";
        private const string m_CalcFormulaId_ColumnName = "CalcFormulaId";
        private const string m_PrintOption_ColumnName = "PrintOption";
        private const string m_LastBackup_ColumnName = "LastBackup";
        private const string m_AccountNo_ColumnName = "AccountNo";
        private const string m_UnitPriceNight_ColumnName = "UnitPriceNight";
        private const string m_ValidFromDate_ColumnName = "ValidFromDate";
        private const string m_ValidToDate_ColumnName = "ValidToDate";
        private const string m_ValidDays_ColumnName = "ValidDays";
        private const string m_ValidFromTime_ColumnName = "ValidFromTime";
        private const string m_ValidToTime_ColumnName = "ValidToTime";
        private const string m_UseCarRef_ColumnName = "UseCarRef";
        private const string m_AddProduct_ColumnName = "AddProduct";
        private const string m_IncludeProduct_ColumnName = "IncludeProduct";
        private const string m_AutoAddProduct_ColumnName = "AutoAddProduct";
        private const string m_TaxExempt_ColumnName = "TaxExempt";
        private const string m_Recipe_ColumnName = "Recipe";
        private const string m_HumidityPercent_ColumnName = "HumidityPercent";
        private const string m_ImpuritiesPercent_ColumnName = "ImpuritiesPercent";
        private const string m_Exportable_ColumnName = "Exportable";
        private const string m_UseWholesale_ColumnName = "UseWholesale";
        private const string m_PriceThreshold_ColumnName = "PriceThreshold";
        private const string m_AdjustPriceByAmount_ColumnName = "AdjustPriceByAmount";
        private const string m_QBCOGSAccount_ColumnName = "QBCOGSAccount";
        private const string m_QBIncomeAccount_ColumnName = "QBIncomeAccount";
        private const string m_QBAssetAccount_ColumnName = "QBAssetAccount";
        private const string m_ProductImagePath_ColumnName = "ProductImagePath";
        private const string m_ProductImage_ColumnName = "ProductImage";
        private const string m_InventoryAmount_ColumnName = "InventoryAmount";
        private const string m_AverageCost_ColumnName = "AverageCost";
        private const string m_AveragePrice_ColumnName = "AveragePrice";
        private const string m_EnableVIN_ColumnName = "EnableVIN";
        private const string m_AutoAddBySchedule_ColumnName = "AutoAddBySchedule";
        private const string m_PriceOnSecondUnit_ColumnName = "PriceOnSecondUnit";
        private const string m_InventoryProduct_ColumnName = "InventoryProduct";
        private const string m_PrintTicket_ColumnName = "PrintTicket";
        private const string m_PoundsPerBushel_ColumnName = "LBSPerBushel";        
        private const string m_BaseMoisture_ColumnName = "BaseMoisture";
        private const string m_ShrinkFactor_ColumnName = "ShrinkFactor";
        private const string m_WasteCode_ColumnName = "WasteCode";
        private const string m_Code_ColumnName = "Code";
        private const string m_CEMark_ColumnName = "CEMark";
        private const string m_BulkPrice_ColumnName = "BulkPrice";

        /// <summary>
        /// Linked records cached after their first use. A null field means the record was never
        /// touched, which Write uses to skip saving it.
        /// </summary>
        [NonSerialized()]
        private Company m_Company;
        [NonSerialized()]
        private Unit m_Unit;
        [NonSerialized()]
        private Unit m_Unit2;
        [NonSerialized()]
        private ProductGroup m_ProductGroup;
        [NonSerialized()]
        private ProductType m_ProductType;

        /// <summary>
        /// Set by ProductPriceList and read by the PriceList property; it stays null until
        /// ProductPriceList has run past its early returns.
        /// </summary>
        private PriceListDetail m_PriceListDetail = null;
        /// <summary>
        /// FixedPrice and UseCampaignPrices live only in memory and are not stored with the row.
        /// UseCampaignPrices sends every price lookup to the department's campaign and price lists.
        /// </summary>
        private bool m_FixedPrice = false;
        private bool m_UseCampaignPrices = false;
        /// <summary>
        /// Level at which the last base-price lookup on this instance found its price.
        /// ProductPriceList reads it to stop its discount search early.
        /// </summary>
        [NonSerialized()]
        private PriceListLevel m_SearchLevel;
        /// <summary>
        /// QBFC objects used only while WriteQB runs; m_SessionBegun tells its catch block whether
        /// a session has to be ended.
        /// </summary>
        [NonSerialized()]
        private QBSessionManager m_SessionManager;
        [NonSerialized()]
        private IMsgSetRequest m_RequestMsgSet;
        [NonSerialized()]
        private IMsgSetResponse m_ResponseMsgSet;
        [NonSerialized()]
        private bool m_SessionBegun;


        public Product()
            : base(m_TableName)
        {
            // Direction starts at 3, and IsDirty is then cleared so a product holding only this
            // default does not count as changed.
            this[m_Direction_ColumnName].Value = 3;
            this.IsDirty = false;
        }

        public long RefNo
        {
            get
            {
                // A new product with no positive RefNo takes the next number for the current
                // company on first read. The dirty flag is restored so that reading RefNo alone
                // does not mark the product changed. Once a positive number is stored, later reads
                // return it unchanged.
                if (this.IsNew && this[m_RefNo_ColumnName].ValueAsInt64() <= 0)
                {
                    bool wasDirty = this.IsDirty;
                    this[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, BOLibrary.CurrentCompany);
                    this.IsDirty = wasDirty;
                }
                return this[m_RefNo_ColumnName].ValueAsInt64();
            }
            set { this[m_RefNo_ColumnName].Value = value; }
        }

        public string Name
        {
            get { return this[m_Name_ColumnName].ValueAsString(); }
            set { this[m_Name_ColumnName].Value = value; }
        }

        public string Remarks
        {
            get { return this[m_Remarks_ColumnName].ValueAsString(); }
            set { this[m_Remarks_ColumnName].Value = value; }
        }

        public ProductCategory Category
        {
            get { return (ProductCategory)this[m_Category_ColumnName].ValueAsInt32(); }
            set { this[m_Category_ColumnName].Value = value; }
        }

        public Company Company
        {
            get
            {
                // The cached record is created empty and read only while it is still new and
                // CompanyID is positive. After that the same object is returned without reading
                // again. Setting null caches an empty record and stores DBNull in the column;
                // setting a record stores its ID.
                if (m_Company == null)
                    m_Company = new Company();
                if (m_Company.IsNew && this[m_CompanyID_ColumnName].ValueAsInt32() > 0)
                {
                    m_Company.Read(this[m_CompanyID_ColumnName].ValueAsInt32());
                }
                return m_Company;
            }
            set
            {
                if (value == null)
                {
                    m_Company = new Company();
                    this[m_CompanyID_ColumnName].Value = System.DBNull.Value;
                }
                else
                {
                    m_Company = value;
                    this[m_CompanyID_ColumnName].Value = m_Company.ID;
                }
            }
        }

        public Unit Unit
        {
            get
            {
                // Same lazy pattern as Company, driven by UnitId.
                if (m_Unit == null)
                    m_Unit = new Unit();
                if (m_Unit.IsNew && this[m_UnitId_ColumnName].ValueAsInt32() > 0)
                {
                    m_Unit.Read(this[m_UnitId_ColumnName].ValueAsInt32());
                }
                return m_Unit;
            }
            set
            {
                if (value == null)
                {
                    m_Unit = new Unit();
                    this[m_UnitId_ColumnName].Value = System.DBNull.Value;
                }
                else
                {
                    m_Unit = value;
                    this[m_UnitId_ColumnName].Value = m_Unit.ID;
                }
            }
        }

        public Unit Unit2
        {
            get
            {
                // Same lazy pattern as Company, driven by Unit2Id.
                if (m_Unit2 == null)
                    m_Unit2 = new Unit();
                if (m_Unit2.IsNew && this[m_Unit2Id_ColumnName].ValueAsInt32() > 0)
                {
                    m_Unit2.Read(this[m_Unit2Id_ColumnName].ValueAsInt32());
                }
                return m_Unit2;
            }
            set
            {
                if (value == null)
                {
                    m_Unit2 = new Unit();
                    this[m_Unit2Id_ColumnName].Value = System.DBNull.Value;
                }
                else
                {
                    m_Unit2 = value;
                    this[m_Unit2Id_ColumnName].Value = m_Unit2.ID;
                }
            }
        }

        public ProductGroup ProductGroup
        {
            get
            {
                // Same lazy pattern as Company, driven by ProductGroupId.
                if (m_ProductGroup == null)
                    m_ProductGroup = new ProductGroup();
                if (m_ProductGroup.IsNew && this[m_ProductGroupId_ColumnName].ValueAsInt32() > 0)
                {
                    m_ProductGroup.Read(this[m_ProductGroupId_ColumnName].ValueAsInt32());
                }
                return m_ProductGroup;
            }
            set
            {
                if (value == null)
                {
                    m_ProductGroup = new ProductGroup();
                    this[m_ProductGroupId_ColumnName].Value = System.DBNull.Value;
                }
                else
                {
                    m_ProductGroup = value;
                    this[m_ProductGroupId_ColumnName].Value = m_ProductGroup.ID;
                }
            }
        }

        public ProductType ProductType
        {
            get
            {
                // Same lazy pattern as Company, driven by ProductTypeId.
                if (m_ProductType == null)
                    m_ProductType = new ProductType();
                if (m_ProductType.IsNew && this[m_ProductTypeId_ColumnName].ValueAsInt32() > 0)
                {
                    m_ProductType.Read(this[m_ProductTypeId_ColumnName].ValueAsInt32());
                }
                return m_ProductType;
            }
            set
            {
                if (value == null)
                {
                    m_ProductType = new ProductType();
                    this[m_ProductTypeId_ColumnName].Value = System.DBNull.Value;
                }
                else
                {
                    m_ProductType = value;
                    this[m_ProductTypeId_ColumnName].Value = m_ProductType.ID;
                }
            }
        }

        public decimal UnitPrice
        {
            get { return this[m_UnitPrice_ColumnName].ValueAsDecimal(); }
            set { this[m_UnitPrice_ColumnName].Value = value; }
        }

        public decimal MinTotalPrice
        {
            get { return this[m_MinTotalPrice_ColumnName].ValueAsDecimal(); }
            set { this[m_MinTotalPrice_ColumnName].Value = value; }
        }

        public decimal M3Price
        {
            get { return this[m_m3Price_ColumnName].ValueAsDecimal(); }
            set { this[m_m3Price_ColumnName].Value = value; }
        }

        public decimal VolumeFactor
        {
            get { return this[m_VolumeFactor_ColumnName].ValueAsDecimal(); }
            set { this[m_VolumeFactor_ColumnName].Value = value; }
        }


        public decimal CostPrice
        {
            get { return this[m_CostPrice_ColumnName].ValueAsDecimal(); }
            set { this[m_CostPrice_ColumnName].Value = value; }
        }

        public decimal VATPercent
        {
            get { return this[m_VATPercent_ColumnName].ValueAsDecimal(); }
            set { this[m_VATPercent_ColumnName].Value = value; }
        }

        public int Direction
        {
            get { return this[m_Direction_ColumnName].ValueAsInt32(); }
            set { this[m_Direction_ColumnName].Value = value; }
        }

        public decimal TaxExcise
        {
            get { return this[m_TaxExcise_ColumnName].ValueAsDecimal(); }
            set { this[m_TaxExcise_ColumnName].Value = value; }
        }

        public int CalcFormulaId
        {
            get { return this[m_CalcFormulaId_ColumnName].ValueAsInt32(); }
            set { this[m_CalcFormulaId_ColumnName].Value = value; }
        }

        public int PrintOption
        {
            get { return this[m_PrintOption_ColumnName].ValueAsInt32(); }
            set { this[m_PrintOption_ColumnName].Value = value; }
        }

        public DateTime LastBackup
        {
            get { return this[m_LastBackup_ColumnName].ValueAsDate(); }
            set { this[m_LastBackup_ColumnName].Value = value; }
        }

        public string AccountNo
        {
            get { return this[m_AccountNo_ColumnName].ValueAsString(); }
            set { this[m_AccountNo_ColumnName].Value = value; }
        }

        public decimal UnitPriceNight
        {
            get { return this[m_UnitPriceNight_ColumnName].ValueAsDecimal(); }
            set { this[m_UnitPriceNight_ColumnName].Value = value; }
        }

        public PriceListDetail PriceList
        {
            get
            {
                // Throws until ProductPriceList has assigned the field. Afterwards it returns the
                // detail found, or an empty PriceListDetail when none matched.
                if (m_PriceListDetail == null)
                    throw new Exception("Unknown PriceList! Use PriceListedPrice method to find it!");
                return m_PriceListDetail;
            }
        }

        public bool UseCarRef
        {
            get { return this[m_UseCarRef_ColumnName].ValueAsBoolean(); }
            set { this[m_UseCarRef_ColumnName].Value = value; }
        }

        public bool AddProduct
        {
            get { return this[m_AddProduct_ColumnName].ValueAsBoolean(); }
            set { this[m_AddProduct_ColumnName].Value = value; }
        }

        public bool IncludeProduct
        {
            get { return this[m_IncludeProduct_ColumnName].ValueAsBoolean(); }
            set { this[m_IncludeProduct_ColumnName].Value = value; }
        }

        public bool AutoAddProduct
        {
            get { return this[m_AutoAddProduct_ColumnName].ValueAsBoolean(); }
            set { this[m_AutoAddProduct_ColumnName].Value = value; }
        }

        public bool TaxExempt
        {
            get { return this[m_TaxExempt_ColumnName].ValueAsBoolean(); }
            set { this[m_TaxExempt_ColumnName].Value = value; }
        }

        public decimal CostUnitPrice
        {
            get { return this["CostUnitPrice"].ValueAsDecimal(); }
            set { this["CostUnitPrice"].Value = value; }
        }

        public string Recipe
        {
            get { return this[m_Recipe_ColumnName].ValueAsString(); }
            set { this[m_Recipe_ColumnName].Value = value; }
        }

        public decimal HumidityPercent
        {
            get { return this[m_HumidityPercent_ColumnName].ValueAsDecimal(); }
            set { this[m_HumidityPercent_ColumnName].Value = value; }
        }

        public decimal ImpuritiesPercent
        {
            get { return this[m_ImpuritiesPercent_ColumnName].ValueAsDecimal(); }
            set { this[m_ImpuritiesPercent_ColumnName].Value = value; }
        }

        public bool Exportable
        {
            get { return this[m_Exportable_ColumnName].ValueAsBoolean(); }
            set { this[m_Exportable_ColumnName].Value = value; }
        }

        public decimal PriceThreshold
        {
            get { return this[m_PriceThreshold_ColumnName].ValueAsDecimal(); }
            set { this[m_PriceThreshold_ColumnName].Value = value; }
        }

        public bool FixedPrice { get => m_FixedPrice; set => m_FixedPrice = value; }

        public bool UseCampaignPrices { get => m_UseCampaignPrices; set => m_UseCampaignPrices = value; }

        public bool UseThreshold
        {
            // Backed by the UseWholesale column.
            get { return this[m_UseWholesale_ColumnName].ValueAsBoolean(); }
            set { this[m_UseWholesale_ColumnName].Value = value; }
        }

        public decimal AdjustPriceByAmount
        {
            get { return this[m_AdjustPriceByAmount_ColumnName].ValueAsDecimal(); }
            set { this[m_AdjustPriceByAmount_ColumnName].Value = value; }
        }

        public string QBCOGSAccount
        {
            get { return this[m_QBCOGSAccount_ColumnName].ValueAsString(); }
            set { this[m_QBCOGSAccount_ColumnName].Value = value; }
        }

        public string QBIncomeAccount
        {
            get { return this[m_QBIncomeAccount_ColumnName].ValueAsString(); }
            set { this[m_QBIncomeAccount_ColumnName].Value = value; }
        }

        public string QBAssetAccount
        {
            get { return this[m_QBAssetAccount_ColumnName].ValueAsString(); }
            set { this[m_QBAssetAccount_ColumnName].Value = value; }
        }

        public string ProductImagePath
        {
            get { return this[m_ProductImagePath_ColumnName].ValueAsString(); }
            set { this[m_ProductImagePath_ColumnName].Value = value; }
        }

        public Bitmap ProductImage
        {
            get
            {
                try
                {
                    // The column holds the image bytes as a string, one character per byte under
                    // code page 1252, and the getter turns it back into bytes before decoding the
                    // bitmap. An empty or undecodable column makes the Bitmap constructor throw,
                    // and the getter then returns null.
                    MemoryStream stream = new MemoryStream(System.Text.Encoding.GetEncoding(1252).GetBytes(this[m_ProductImage_ColumnName].ValueAsString()));
                    return new Bitmap(stream);
                }
                catch { }
                return null;
            }
            set
            {
                try
                {
                    // The image is encoded as PNG and the bytes are turned into a string with the
                    // same code page the getter uses. If saving throws, for example on a null
                    // value, the column keeps its old value.
                    MemoryStream stream = new MemoryStream();
                    value.Save(stream, ImageFormat.Png);
                    byte[] buffer = stream.GetBuffer();
                    this[m_ProductImage_ColumnName].Value = System.Text.Encoding.GetEncoding(1252).GetString(buffer, 0, buffer.Length);
                }
                catch { }
            }
        }

        public decimal InventoryAmount
        {
            get { return this[m_InventoryAmount_ColumnName].ValueAsDecimal(); }
            set { this[m_InventoryAmount_ColumnName].Value = value; }
        }

        public bool InventoryProduct
        {
            get { return this[m_InventoryProduct_ColumnName].ValueAsBoolean(); }
            set { this[m_InventoryProduct_ColumnName].Value = value; }
        }

        public decimal AverageCost
        {
            get { return this[m_AverageCost_ColumnName].ValueAsDecimal(); }
            set { this[m_AverageCost_ColumnName].Value = value; }
        }

        public decimal AveragePrice
        {
            get { return this[m_AveragePrice_ColumnName].ValueAsDecimal(); }
            set { this[m_AveragePrice_ColumnName].Value = value; }
        }

        public bool EnableVIN
        {
            get { return this[m_EnableVIN_ColumnName].ValueAsBoolean(); }
            set { this[m_EnableVIN_ColumnName].Value = value; }
        }

        public bool AutoAddBySchedule
        {
            get { return this[m_AutoAddBySchedule_ColumnName].ValueAsBoolean(); }
            set { this[m_AutoAddBySchedule_ColumnName].Value = value; }
        }

        public bool PriceOnSecondUnit
        {
            get { return this[m_PriceOnSecondUnit_ColumnName].ValueAsBoolean(); }
            set { this[m_PriceOnSecondUnit_ColumnName].Value = value; }
        }
        public bool PrintTicket
        {
            get { return this[m_PrintTicket_ColumnName].ValueAsBoolean(); }
            set { this[m_PrintTicket_ColumnName].Value = value; }
        }
        
        public decimal BulkPrice
        {
            get { return this[m_BulkPrice_ColumnName].ValueAsDecimal(); }
            set { this[m_BulkPrice_ColumnName].Value = value; }
        }
        public decimal PoundsPerBushel
        {
            get { return this[m_PoundsPerBushel_ColumnName].ValueAsDecimal(); }
            set { this[m_PoundsPerBushel_ColumnName].Value = value; }
        }

        public decimal BaseMoisture
        {
            get { return this[m_BaseMoisture_ColumnName].ValueAsDecimal(); }
            set { this[m_BaseMoisture_ColumnName].Value = value; }
        }

        public decimal ShrinkFactor
        {
            get { return this[m_ShrinkFactor_ColumnName].ValueAsDecimal(); }
            set { this[m_ShrinkFactor_ColumnName].Value = value; }
        }

        public string WasteCode
        {
            get { return this[m_WasteCode_ColumnName].ValueAsString(); }
            set { this[m_WasteCode_ColumnName].Value = value; }
        }

        public string WasteDescription
        {
            get
            {
                if (BOLibrary.WasteCodesList != null)
                {
                    // Takes the first row of the first table in BOLibrary.WasteCodesList whose
                    // Kode equals WasteCode and returns its third column as text. It returns an
                    // empty string when the list is not loaded or nothing matches.
                    DataRow[] filtredRows = BOLibrary.WasteCodesList.Tables[0].Select("Kode = '" + WasteCode + "'");
                    if (filtredRows.GetLength(0) > 0)
                        return filtredRows[0][2].ToString();
                    else
                        return String.Empty;
                }
                else
                    return String.Empty;
            }
        }

        public bool WasteHazardous
        {
            get
            {
                if (BOLibrary.WasteCodesList != null)
                {
                    // Uses the same lookup as WasteDescription and is true only when the fifth
                    // column, lower-cased, equals "ja". It is false when the list is missing or no
                    // row matches.
                    DataRow[] filtredRows = BOLibrary.WasteCodesList.Tables[0].Select("Kode = '" + WasteCode + "'");
                    if (filtredRows.GetLength(0) > 0)
                        return (filtredRows[0][4].ToString().ToLower() == "ja");
                    else
                        return false;
                }
                else
                    return false;
            }
        }

        public string Code
        {
            get { return this[m_Code_ColumnName].ValueAsString(); }
            set { this[m_Code_ColumnName].Value = value; }
        }

        public bool CEMark
        {
            get { return this[m_CEMark_ColumnName].ValueAsBoolean(); }
            set { this[m_CEMark_ColumnName].Value = value; }
        }

        #region Scale Time Restriction
        public DateTime ValidFromDate
        {
            get { return this[m_ValidFromDate_ColumnName].ValueAsDate(); }
            set { this[m_ValidFromDate_ColumnName].Value = value; }
        }

        public DateTime ValidToDate
        {
            get { return this[m_ValidToDate_ColumnName].ValueAsDate(); }
            set { this[m_ValidToDate_ColumnName].Value = value; }
        }

        public int ValidDays
        {
            get { return this[m_ValidDays_ColumnName].ValueAsInt32(); }
            set { this[m_ValidDays_ColumnName].Value = value; }
        }

        public string ValidFromTime
        {
            get { return this[m_ValidFromTime_ColumnName].ValueAsString(); }
            set { this[m_ValidFromTime_ColumnName].Value = value; }
        }

        public string ValidToTime
        {
            get { return this[m_ValidToTime_ColumnName].ValueAsString(); }
            set { this[m_ValidToTime_ColumnName].Value = value; }
        }

        public bool IsValidOnDate(DateTime onDate)
        {
            // Passes this product to TimeScheduler, which works from the ValidFromDate,
            // ValidToDate, ValidDays, ValidFromTime and ValidToTime values.
            return TimeScheduler.IsValidOnDate(this, onDate);
        }
        #endregion

        #region CardFilter Restriction
        public bool IsValidOnCard(Card card)
        {
            // A card restricts products only if it has at least one CardFilters row with a
            // product. A card with rows for products 5 and 7 allows product 5 but not product 9,
            // and a card with no product rows allows every product.
            return (!Engine.Exists("CardFilters", "CardID = " + card.ID + " AND NOT ProductID IS NULL") ||
                 Engine.Exists("CardFilters", "CardID = " + card.ID + " AND ProductID = " + this.ID));
        }

        public bool IsValidOnProject(Project project)
        {
            // The restriction test counts only project rows with no card, while the match test
            // accepts any row for this project and product, with or without a card.
            return (!Engine.Exists("CardFilters", "CardID IS NULL AND ProjectID = " + project.ID + " AND NOT ProductID IS NULL") ||
                 Engine.Exists("CardFilters", "ProjectID = " + project.ID + " AND ProductID = " + this.ID));
        }

        public decimal ProductBasePriceToDefaultMU(Client client, Project project, Department department, DateTime dateTime)
        {
            // Converts the base price to the default measuring unit by dividing by the unit's
            // BaseFactor. A price of 50 with BaseFactor 1000 gives 0.05, and a BaseFactor of 0
            // makes the decimal division throw.
            decimal unitPrice = ProductBasePrice(client, project, department, dateTime);
            return (unitPrice / this.Unit.BaseFactor);
        }
        #endregion
        #region Restrictions For Departments
        public bool IsValidOnDepartment(Department department)
        {
            // Restriction rows are exclusions: a live DepartmentProductRestrictions row for this
            // product and department blocks it, and no row means it is allowed.
            return !Engine.Exists("DepartmentProductRestrictions", "RecordDeleted = 0 AND ProductId = " + this.ID + " AND DepartmentId = " + department.ID);
        }

        public GenericCollection ValidDepartments()
        {
            GenericCollection gc = new GenericCollection("Departments");
            // Every live department except those with a live restriction for this product.
            gc.Criteria = "RecordDeleted = 0 AND ID NOT IN (SELECT DepartmentID FROM DepartmentProductRestrictions WHERE  ProductId = " + this.ID + " AND RecordDeleted = 0)";
            gc.ReadCollection();

            return gc;
        }

        public GenericCollection ValidDepartments(Company company)
        {
            GenericCollection gc = new GenericCollection("Departments");
            // Same as the other overload, limited further to the given company.
            gc.Criteria = "RecordDeleted = 0 AND ID NOT IN (SELECT DepartmentID FROM DepartmentProductRestrictions WHERE  ProductId = " + this.ID + " AND RecordDeleted = 0)" + " AND CompanyID = " + company.ID;
            gc.ReadCollection();

            return gc;
        }
        #endregion
        #region Transport add
        public void LoadTransport()
        {
            // Loads into this instance the first live product of the current company that has
            // CalcFormulaID 100 and AutoAddProduct set.
            this.Read(Engine.GetFirstIDByCriteria(m_TableName, "RecordDeleted = 0 AND CalcFormulaID = 100 AND AutoAddProduct = 1 AND CompanyID = " + BOLibrary.CurrentCompany.ID.ToString()));
        }
        #endregion

        #region Methods
        public override bool Write()
        {
            bool result = true;
            try
            {
                Engine.BeginTransaction();

                // Only linked records already cached are written, and they are saved before the
                // product itself. Company and Unit2 are not written here.
                if (m_Unit != null)
                    result &= this.Unit.Write();
                if (m_ProductGroup != null)
                    result &= this.ProductGroup.Write();
                if (m_ProductType != null)
                    result &= this.ProductType.Write();
                // Results are combined with AND, so one false gives false, but the transaction is
                // still committed.
                result &= base.Write();

                // Runs after base.Write, inside the same transaction, so cards that pointed at a
                // product being deleted lose the link together with the delete.
                if (this.ID > 0 && this.IsDeleted)
                    Engine.ExtecuteSQLReturnResult(String.Format("UPDATE Cards SET ProductID = null WHERE ProductID = {0}", this.ID));

                Engine.CommitTransaction();
            }
            catch (Exception exception)
            {
                // Any exception undoes the whole transaction, linked records included, and is
                // thrown on to the caller.
                Engine.RollbackTransaction();
                throw exception;
            }
            return result;
        }

        #region Methods for Quick Books
        /// <summary>
        /// Write quickbooks
        /// </summary>
        public void WriteQB()
        {
            // Create the session Manager object
            try
            {
                // Creates the QBFC session manager from its COM class ID, then opens a connection
                // under the application name passed here.
                m_SessionManager = (QBSessionManager)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("22E885D7-FB0B-49E3-B905-CCA6BD526B52")));

                // Connect to QuickBooks and begin a session
                m_SessionManager.OpenConnection("", "Telretia W8");

                // The file to open comes from the department's InterfacePath setting. A session is
                // begun only when that file exists, and m_SessionBegun records that for the catch
                // block.
                String interfacePath = DBAccess.GetAppSetting("InterfacePath", String.Empty, null, BOLibrary.CurrentDepartment, null).Value;
                if (File.Exists(interfacePath))
                {
                    m_SessionManager.BeginSession(interfacePath, (QB::Interop.QBFC13.ENOpenMode)ENOpenMode.omDontCare);

                    m_SessionBegun = true;
                }
                // The request set uses the highest qbXML version the connected host reports,
                // capped by getLatestMsgSetRequest.
                m_RequestMsgSet = getLatestMsgSetRequest(m_SessionManager);

                // With roeContinue the host keeps processing the remaining requests in the set
                // after one fails.
                m_RequestMsgSet.Attributes.OnError = ENRqOnError.roeContinue;

                string errorRecoveryID = "{E74068B5-0D6D-454d-B0FD-BDDF93CE67C3}";
                m_SessionManager.ErrorRecoveryID.SetValue(errorRecoveryID);
                m_SessionManager.EnableErrorRecovery = true;
                m_SessionManager.SaveAllMsgSetRequestInfo = true;

                // One ItemInventoryAdd request: the product name serves as both item name and
                // sales description, UnitPrice is sent as a double, and the three account
                // references are matched by full name.
                IItemInventoryAdd ItemInventoryAdd = m_RequestMsgSet.AppendItemInventoryAddRq();
                ItemInventoryAdd.Name.SetValue(this.Name);
                ItemInventoryAdd.SalesDesc.SetValue(this.Name);
                ItemInventoryAdd.SalesPrice.SetValue((double)this.UnitPrice);
                ItemInventoryAdd.IncomeAccountRef.FullName.SetValue(this.QBIncomeAccount);
                ItemInventoryAdd.AssetAccountRef.FullName.SetValue(this.QBAssetAccount);
                ItemInventoryAdd.COGSAccountRef.FullName.SetValue(this.QBCOGSAccount);

                m_SessionManager.ClearErrorRecovery();
                m_RequestMsgSet.Attributes.OnError = ENRqOnError.roeContinue;
                m_ResponseMsgSet = (IMsgSetResponse)m_SessionManager.DoRequests((QB::Interop.QBFC13.IMsgSetRequest)m_RequestMsgSet);
                //Clearing Error Recovery option not to save this request.
                m_SessionManager.ClearErrorRecovery();


                // The flag is cleared once the session is ended, so a failure while closing the
                // connection does not end the session a second time in the catch block.
                m_SessionManager.EndSession();
                m_SessionBegun = false;

                // Disconnect from QuickBooks
                m_SessionManager.CloseConnection();
            }
            catch (Exception exc)
            {
                // Ends the session and closes the connection only when a session was begun, then
                // wraps the original exception in a new one.
                if (m_SessionBegun)
                {
                    m_SessionManager.EndSession();
                    m_SessionManager.CloseConnection();
                }
                throw new Exception("An error has occured while trying to add a product to QB!", exc);
            }
        }

        /// <summary>
        /// Get lates Version of quickbooks
        /// </summary>
        /// <param name="sessionManager"></param>
        /// <returns>Message set</returns>
        private IMsgSetRequest getLatestMsgSetRequest(QBSessionManager sessionManager)
        {
            //Find and adapt to supported version of QuickBooks
            double supportedVersion = QBFCLatestVersion(sessionManager);
            // Maps the highest supported version onto the request version, with 6.0 as the top. A
            // host reporting 13.0 gets 6.0, 2.5 gets 2.0, 1.1 gets 1.1, and anything lower gets
            // 1.0.
            short qbXMLMajorVer = 0;
            short qbXMLMinorVer = 0;

            if (supportedVersion >= 6.0)
            {
                qbXMLMajorVer = 6;
                qbXMLMinorVer = 0;
            }
            else if (supportedVersion >= 5.0)
            {
                qbXMLMajorVer = 5;
                qbXMLMinorVer = 0;
            }
            else if (supportedVersion >= 4.0)
            {
                qbXMLMajorVer = 4;
                qbXMLMinorVer = 0;
            }
            else if (supportedVersion >= 3.0)
            {
                qbXMLMajorVer = 3;
                qbXMLMinorVer = 0;
            }
            else if (supportedVersion >= 2.0)
            {
                qbXMLMajorVer = 2;
                qbXMLMinorVer = 0;
            }
            else if (supportedVersion >= 1.1)
            {
                qbXMLMajorVer = 1;
                qbXMLMinorVer = 1;
            }
            else
            {
                qbXMLMajorVer = 1;
                qbXMLMinorVer = 0;
            }

            // Creates the request set for the US edition at the chosen qbXML version.
            IMsgSetRequest requestMsgSet = (IMsgSetRequest)sessionManager.CreateMsgSetRequest("US", qbXMLMajorVer, qbXMLMinorVer);

            return requestMsgSet;
        }

        /// <summary>
        /// qbfc latest version
        /// </summary>
        /// <param name="SessionManager"></param>
        /// <returns></returns>
        private double QBFCLatestVersion(QBSessionManager SessionManager)
        {
            double supportedVersion = 0.0;
            // Get the RequestMsgSet base don the 1.0 qbXML
            IMsgSetRequest requestMsgSet = (IMsgSetRequest)SessionManager.CreateMsgSetRequest("US", 1, 0);

            requestMsgSet.AppendHostQueryRq();

            // Do the request and get the response message set object
            IMsgSetResponse responseMsgSet = (IMsgSetResponse)SessionManager.DoRequests((QB::Interop.QBFC13.IMsgSetRequest)requestMsgSet);

            IResponse response = responseMsgSet.ResponseList.GetAt(0);
            IHostRet hostRet = response.Detail as IHostRet;
            IBSTRList supportedVersions = hostRet.SupportedQBXMLVersionList;
            double version = 0.0;
            string ver = null;
            for (int index = 0; index <= supportedVersions.Count - 1; index++)
            {
                ver = supportedVersions.GetAt(index);
                version = Convert.ToDouble(ver);
                if (version > supportedVersion)
                {
                    supportedVersion = version;
                }
            }
            return supportedVersion;
        }
        #endregion
        #endregion
        #region Static Methods
        public static GenericCollection GetProducts(int? companyID, int? departmentID, int? groupID, string selectionCriteria, string orderColumns)
        {
            // Live rows are always required, and each optional filter is appended only when it is
            // given. Company 2 with no group, criteria or department gives "(RecordDeleted = 0)
            // AND (CompanyID = 2)". selectionCriteria is inserted as raw SQL inside parentheses.
            StringBuilder criteriaBuilder = new StringBuilder("(RecordDeleted = 0)");

            if (companyID != null)
                criteriaBuilder.Append(" AND (CompanyID = " + companyID + ")");
            if (groupID != null)
                criteriaBuilder.Append(" AND (ProductGroupID = " + groupID + ")");
            criteriaBuilder.Append((String.IsNullOrEmpty(selectionCriteria) ? "" : " AND (" + selectionCriteria + ")"));
            // The department filter excludes products with a live restriction row for that
            // department.
            if (departmentID != null)
                criteriaBuilder.Append(" AND (Products.ID NOT IN (SELECT ProductID FROM DepartmentProductRestrictions WHERE DepartmentProductRestrictions.RecordDeleted = 0 AND DepartmentProductRestrictions.Departmentid = " + departmentID + "))");

            GenericCollection gc = new GenericCollection(m_TableName);
            gc.Criteria = criteriaBuilder.ToString();
            if (!String.IsNullOrEmpty(orderColumns))
                gc.OrderBy = orderColumns;

            gc.ReadCollection();

            // An empty result gives null rather than an empty collection, so callers must check
            // for null.
            if (gc.Count == 0)
                gc = null;

            return gc;
        }
        #endregion
        #region PriceList Methods
        /// <summary>
        /// Method to determine the base price for the product
        /// Base priceand price of product can be different because the base price is usuially used to calculate the other price from
        /// </summary>
        /// <returns>The base price for the product</returns>
        public decimal ProductBasePrice(Client client, Project project, Department department, DateTime date)
        {
            // A new product prices at 0. Otherwise the starting price is UnitPrice or, under the
            // department's night-price settings, UnitPriceNight. Price lists are then searched in
            // order: project entries in ClientsProjectsPriceLists (advanced lists only), the
            // project's own list, the client's entries in ClientsProjectsPriceLists (advanced
            // only), the client's list and the department's list. The first hit wins, and the
            // starting price is returned when nothing matches.
            if (this.IsNew)
                return decimal.Zero;

            decimal unitPrice = decimal.Zero;
            DateTime nightStart, nightEnd;
            bool productNightPrice = (DBAccess.GetDBSettings(department.ID, "NightPrice_On", "NO").ToUpper() == "YES");
            // The night-price window is checked against DateTime.Now, not against the date
            // argument.
            if (productNightPrice)
            {
                try
                {
                    nightStart = Convert.ToDateTime(DBAccess.GetDBSettings(department.ID, "NightPrice_Start", "00:00"));
                    nightEnd = Convert.ToDateTime(DBAccess.GetDBSettings(department.ID, "NightPrice_End", "00:00"));
                    // For a window that does not cross midnight, times before the start or after
                    // the end get the day price and times inside the window, ends included, get
                    // the night price. With 02:00–05:00, 03:00 gives UnitPriceNight and 06:00
                    // gives UnitPrice.
                    if (nightStart.TimeOfDay < nightEnd.TimeOfDay)
                    {
                        if ((DateTime.Now.TimeOfDay < nightStart.TimeOfDay) || (DateTime.Now.TimeOfDay > nightEnd.TimeOfDay))
                        {
                            unitPrice = UnitPrice;
                        }
                        else
                        {
                            unitPrice = UnitPriceNight;
                        }
                    }
                    else
                    {
                        // For a window crossing midnight, the day price applies when the current
                        // time is after the end and before the start. With 22:00–06:00, 12:00
                        // gives UnitPrice while 23:00 and 03:00 give UnitPriceNight. With both
                        // settings at their 00:00 default, no time is before 00:00, so the night
                        // price is always used.
                        if (((DateTime.Now.TimeOfDay < nightStart.TimeOfDay) && (DateTime.Now.TimeOfDay > Convert.ToDateTime("23:59").TimeOfDay)) || ((DateTime.Now.TimeOfDay < nightStart.TimeOfDay) && (DateTime.Now.TimeOfDay > nightEnd.TimeOfDay)))
                        {
                            unitPrice = UnitPrice;
                        }
                        else
                        {
                            unitPrice = UnitPriceNight;
                        }
                    }
                }
                catch
                {
                    // If a setting cannot be parsed as a time, the price falls back to UnitPrice
                    // when the product's unit has ID 1, otherwise to M3Price.
                    unitPrice = (this.Unit.ID == 1 ? this.UnitPrice : this.M3Price);
                }
            }
            else
            {
                unitPrice = this.UnitPrice;
            }
            //Check wether to use prices
            if (UseCampaignPrices)
            {
                // The campaign path returns before m_SearchLevel is set. It yields the campaign or
                // department base-price row, or the starting price when neither holds a valid row.
                PriceListDetail campaignDetail = ProductCampaignBasePrice(department, date);
                return campaignDetail.IsNew ? unitPrice : campaignDetail.Value;
            }
                
            //Search for where the price list is stored
            m_SearchLevel = PriceListLevel.PriceListOnProduct;

            // Advanced price lists are switched on per company by the UseAdvancedPriceLists app
            // setting.
            bool useAdvancedPL = DBAccess.GetAppSetting("UseAdvancedPriceLists", 0, department.Company, null, null).Value == "1";
            if (useAdvancedPL && project != null)
            {
                GenericCollection gc = new GenericCollection("PriceListDetails");
                // Each query takes only base-price rows (Type 1 or 3) from live, undeleted price
                // lists that match the department or no department, and this product or its group
                // or no group. Rows that name no department, group or product and have Value 0 are
                // dropped. The ORDER BY puts product rows before group rows before generic ones,
                // since SQL Server sorts NULLs last in descending order.
                gc.Criteria = "PriceListID NOT IN (SELECT ID FROM PriceLists WHERE RecordDeleted = 1) AND RecordDeleted = 0 AND Type IN (1, 3)";
                gc.Criteria += " AND (DepartmentID = " + department.ID + " OR PriceListDetails.DepartmentId IS null)";
                gc.Criteria += " AND (ProductID = " + this.ID + " OR (PriceListDetails.ProductId IS null";
                gc.Criteria += " AND (ProductGroupID IS null OR ProductGroupID IN";
                gc.Criteria += " (SELECT ProductGroupID FROM Products WHERE ID = " + this.ID + "))))";
                gc.Criteria += " AND PriceListID IN (SELECT PriceListID FROM ClientsProjectsPriceLists WHERE RecordDeleted = 0 AND ProjectID = " + project.ID + " AND DepartmentID = " + department.ID + ")";
                gc.Criteria += " AND (NOT DepartmentID IS NULL OR NOT ProductGroupID IS NULL OR NOT ProductID IS NULL OR Value <> 0)";
                gc.OrderBy = "ProductID DESC, ProductGroupID DESC, DepartmentID DESC";
                gc.ReadCollection();

                // An absolute new price leaves the level at product, so the discount search still
                // runs through every level. Any other base-price type records the project level,
                // and ProductPriceList then returns an empty discount at once.
                if (ProductBasePriceFound(gc, date, ref unitPrice))
                {
                    if (((PriceListDetail)gc["k" + gc.TableValue.Rows[0]["ID"]]).Type == DiscountType.NewPriceAbsolute)
                    {
                        m_SearchLevel = PriceListLevel.PriceListOnProduct;
                    }
                    else
                    {
                        m_SearchLevel = PriceListLevel.PriceListOnProject;
                    }
                    return unitPrice;
                }
            }
            // In the weighing application the project's list is searched only when a project is
            // passed.
            if (BOLibrary.CurrentApplication == TelreTiaApps.WeighingSystem)
            {
                if (project != null)
                {
                    GenericCollection gc = new GenericCollection("PriceListDetails");
                    gc.Criteria = "PriceListID NOT IN (SELECT ID FROM PriceLists WHERE RecordDeleted = 1) AND RecordDeleted = 0 AND Type IN (1, 3)";
                    gc.Criteria += " AND (DepartmentID = " + department.ID + " OR PriceListDetails.DepartmentId IS null)";
                    gc.Criteria += " AND (ProductID = " + this.ID + " OR (PriceListDetails.ProductId IS null";
                    gc.Criteria += " AND (ProductGroupID IS null OR ProductGroupID IN";
                    gc.Criteria += " (SELECT ProductGroupID FROM Products WHERE ID = " + this.ID + "))))";
                    gc.Criteria += " AND PriceListID = (SELECT PriceListID FROM Projects WHERE ID = " + project.ID;
                    // The client filter is added only when a client is given and the project ID is
                    // 0. Project 12 with client 4 searches project 12's list alone, while project
                    // 0 with client 4 adds ClientID = 4.
                    if ((client.ID == 0) || ((project.ID != 0) && (client.ID != 0)))
                        gc.Criteria += ")";
                    else
                        gc.Criteria += " AND ClientID = " + client.ID + ")";
                    gc.Criteria += " AND (NOT DepartmentID IS NULL OR NOT ProductGroupID IS NULL OR NOT ProductID IS NULL OR Value <> 0)";
                    gc.OrderBy = "ProductID DESC, ProductGroupID DESC, DepartmentID DESC";
                    gc.ReadCollection();

                    if (ProductBasePriceFound(gc, date, ref unitPrice))
                    {
                        if (((PriceListDetail)gc["k" + gc.TableValue.Rows[0]["ID"]]).Type == DiscountType.NewPriceAbsolute)
                            m_SearchLevel = PriceListLevel.PriceListOnProduct;
                        else
                            m_SearchLevel = PriceListLevel.PriceListOnProject;
                        return unitPrice;
                    }
                }
            }
            else
            {
                // Outside the weighing application the project is used without a null check and
                // the client filter is always added, so a project must be passed here.
                GenericCollection gc = new GenericCollection("PriceListDetails");
                gc.Criteria = "PriceListID NOT IN (SELECT ID FROM PriceLists WHERE RecordDeleted = 1) AND RecordDeleted = 0 AND Type IN (1, 3)";
                gc.Criteria += " AND (DepartmentID = " + department.ID + " OR PriceListDetails.DepartmentId IS null)";
                gc.Criteria += " AND (ProductID = " + this.ID + " OR (PriceListDetails.ProductId IS null";
                gc.Criteria += " AND (ProductGroupID IS null OR ProductGroupID IN";
                gc.Criteria += " (SELECT ProductGroupID FROM Products WHERE ID = " + this.ID + "))))";
                gc.Criteria += " AND PriceListID = (SELECT PriceListID FROM Projects WHERE ID = " + project.ID;
                gc.Criteria += " AND ClientID = " + client.ID + ")";
                gc.Criteria += " AND (NOT DepartmentID IS NULL OR NOT ProductGroupID IS NULL OR NOT ProductID IS NULL OR Value <> 0)";
                gc.OrderBy = "ProductID DESC, ProductGroupID DESC, DepartmentID DESC";
                gc.ReadCollection();

                if (ProductBasePriceFound(gc, date, ref unitPrice))
                {
                    if (((PriceListDetail)gc["k" + gc.TableValue.Rows[0]["ID"]]).Type == DiscountType.NewPriceAbsolute)
                        m_SearchLevel = PriceListLevel.PriceListOnProduct;
                    else
                        m_SearchLevel = PriceListLevel.PriceListOnProject;
                    return unitPrice;
                }
            }
            // The client's own entries in ClientsProjectsPriceLists; a non-absolute hit records
            // the client level.
            if (useAdvancedPL)
            {
                GenericCollection gc = new GenericCollection("PriceListDetails");
                gc.Criteria = "PriceListID NOT IN (SELECT ID FROM PriceLists WHERE RecordDeleted = 1) AND RecordDeleted = 0 AND Type IN (1, 3)";
                gc.Criteria += " AND (DepartmentID = " + department.ID + " OR PriceListDetails.DepartmentId IS null)";
                gc.Criteria += " AND (ProductID = " + this.ID + " OR (PriceListDetails.ProductId IS null";
                gc.Criteria += " AND (ProductGroupID IS null OR ProductGroupID IN";
                gc.Criteria += " (SELECT ProductGroupID FROM Products WHERE ID = " + this.ID + "))))";
                gc.Criteria += " AND PriceListID IN (SELECT PriceListID FROM ClientsProjectsPriceLists WHERE RecordDeleted = 0 AND ClientID = " + client.ID + " AND DepartmentID = " + department.ID + ")";
                gc.Criteria += " AND (NOT DepartmentID IS NULL OR NOT ProductGroupID IS NULL OR NOT ProductID IS NULL OR Value <> 0)";
                gc.OrderBy = "ProductID DESC, ProductGroupID DESC, DepartmentID DESC";
                gc.ReadCollection();

                if (ProductBasePriceFound(gc, date, ref unitPrice))
                {
                    if (((PriceListDetail)gc["k" + gc.TableValue.Rows[0]["ID"]]).Type == DiscountType.NewPriceAbsolute)
                    {
                        m_SearchLevel = PriceListLevel.PriceListOnProduct;
                    }
                    else
                    {
                        m_SearchLevel = PriceListLevel.PriceListOnClient;
                    }   
                    return unitPrice;
                }
            }

            {
                // The client's PriceListID is tried next, then the department's PriceListID.
                GenericCollection gc = new GenericCollection("PriceListDetails");
                gc.Criteria = "PriceListID NOT IN (SELECT ID FROM PriceLists WHERE RecordDeleted = 1) AND RecordDeleted = 0 AND Type IN (1, 3)";
                gc.Criteria += " AND (DepartmentID = " + department.ID + " OR PriceListDetails.DepartmentId IS null)";
                gc.Criteria += " AND (ProductID = " + this.ID + " OR (PriceListDetails.ProductId IS null";
                gc.Criteria += " AND (ProductGroupID IS null OR ProductGroupID IN";
                gc.Criteria += " (SELECT ProductGroupID FROM Products WHERE ID = " + this.ID + "))))";
                gc.Criteria += " AND PriceListID = (SELECT PriceListID FROM Clients WHERE ID = " + client.ID + ")";
                gc.Criteria += " AND (NOT DepartmentID IS NULL OR NOT ProductGroupID IS NULL OR NOT ProductID IS NULL OR Value <> 0)";
                gc.OrderBy = "ProductID DESC, ProductGroupID DESC, DepartmentID DESC";
                gc.ReadCollection();

                if (ProductBasePriceFound(gc, date, ref unitPrice))
                {
                    if (((PriceListDetail)gc["k" + gc.TableValue.Rows[0]["ID"]]).Type == DiscountType.NewPriceAbsolute)
                        m_SearchLevel = PriceListLevel.PriceListOnProduct;
                    else
                        m_SearchLevel = PriceListLevel.PriceListOnClient;
                    return unitPrice;
                }
                else
                {
                    gc = new GenericCollection("PriceListDetails");
                    gc.Criteria = "PriceListID NOT IN (SELECT ID FROM PriceLists WHERE RecordDeleted = 1) AND RecordDeleted = 0 AND Type IN (1, 3)";
                    gc.Criteria += " AND (ProductID = " + this.ID + " OR (PriceListDetails.ProductId IS null";
                    gc.Criteria += " AND (ProductGroupID IS null OR ProductGroupID IN";
                    gc.Criteria += " (SELECT ProductGroupID FROM Products WHERE ID = " + this.ID + "))))";
                    gc.Criteria += " AND (DepartmentID IS NULL OR DepartmentID = " + department.ID + ")";
                    gc.Criteria += " AND PriceListID = (SELECT PriceListID FROM Departments WHERE ID = " + department.ID + ")";
                    gc.Criteria += " AND (NOT DepartmentID IS NULL OR NOT ProductGroupID IS NULL OR NOT ProductID IS NULL OR Value <> 0)";
                    gc.OrderBy = "ProductID DESC, ProductGroupID DESC, DepartmentID DESC";
                    gc.ReadCollection();

                    if (ProductBasePriceFound(gc, date, ref unitPrice))
                    {
                        if (((PriceListDetail)gc["k" + gc.TableValue.Rows[0]["ID"]]).Type == DiscountType.NewPriceAbsolute)
                            m_SearchLevel = PriceListLevel.PriceListOnProduct;
                        else
                            m_SearchLevel = PriceListLevel.PriceListOnDepartment;
                        return unitPrice;
                    }
                    else
                        return unitPrice;
                }
            }
        }

        /// <summary>
        /// Runs the same cascade as ProductBasePrice but returns the matching PriceListDetail row
        /// instead of its value, and skips the night-price step. The project is not checked for
        /// null. The project query adds the client filter only outside the weighing application,
        /// the client's ClientsProjectsPriceLists entries are tried only after the project list
        /// fails, and the final department query has no DepartmentID filter. A new product, or a
        /// non-Product category outside the weighing application, gets an empty detail.
        /// </summary>
        public PriceListDetail ProductBasePriceList(Client client, Project Project, Department department, DateTime date)
        {
            if ((this.IsNew) || (this.Category != ProductCategory.Product && BOLibrary.CurrentApplication != TelreTiaApps.WeighingSystem))
                return new PriceListDetail();

            PriceListDetail priceList = new PriceListDetail();
            // Only receives the found value from ProductBasePriceFound; the method returns the
            // detail row itself.
            decimal unitPrice = 0;
            if (UseCampaignPrices)
                return ProductCampaignBasePrice(department, date);
                
            m_SearchLevel = PriceListLevel.PriceListOnProduct;

            bool useAdvancedPL = DBAccess.GetAppSetting("UseAdvancedPriceLists", 0, department.Company, null, null).Value == "1";
            if (useAdvancedPL)
            {
                GenericCollection gc = new GenericCollection("PriceListDetails");
                gc.Criteria = "PriceListID NOT IN (SELECT ID FROM PriceLists WHERE RecordDeleted = 1) AND RecordDeleted = 0 AND Type IN (1, 3)";
                gc.Criteria += " AND (DepartmentID = " + department.ID + " OR PriceListDetails.DepartmentId IS null)";
                gc.Criteria += " AND (ProductID = " + this.ID + " OR (PriceListDetails.ProductId IS null";
                gc.Criteria += " AND (ProductGroupID IS null OR ProductGroupID IN";
                gc.Criteria += " (SELECT ProductGroupID FROM Products WHERE ID = " + this.ID + "))))";
                gc.Criteria += " AND PriceListID IN (SELECT PriceListID FROM ClientsProjectsPriceLists WHERE RecordDeleted = 0 AND ProjectID = " + Project.ID + " AND DepartmentID = " + department.ID + ")";
                gc.Criteria += " AND (NOT DepartmentID IS NULL OR NOT ProductGroupID IS NULL OR NOT ProductID IS NULL OR Value <> 0)";
                gc.OrderBy = "ProductID DESC, ProductGroupID DESC, DepartmentID DESC";
                gc.ReadCollection();

                if (ProductBasePriceFound(gc, date, ref unitPrice))
                {
                    if (((PriceListDetail)gc["k" + gc.TableValue.Rows[0]["ID"]]).Type == DiscountType.NewPriceAbsolute)
                    {
                        m_SearchLevel = PriceListLevel.PriceListOnProduct;
                    }
                    else
                    {
                        m_SearchLevel = PriceListLevel.PriceListOnProject;
                    }
                    // The collection is keyed by "k" followed by the row ID, so this fetches the
                    // first row of the ordered result, the same row ProductBasePriceFound checked.
                    return gc["k" + gc.TableValue.Rows[0]["ID"]] as PriceListDetail;
                }
            }

            {
                GenericCollection gc = new GenericCollection("PriceListDetails");
                gc.Criteria = "PriceListID NOT IN (SELECT ID FROM PriceLists WHERE RecordDeleted = 1) AND RecordDeleted = 0 AND Type IN (1, 3)";
                gc.Criteria += " AND (DepartmentID = " + department.ID + " OR PriceListDetails.DepartmentId IS null)";
                gc.Criteria += " AND (ProductID = " + this.ID + " OR (PriceListDetails.ProductId IS null";
                gc.Criteria += " AND (ProductGroupID IS null OR ProductGroupID IN";
                gc.Criteria += " (SELECT ProductGroupID FROM Products WHERE ID = " + this.ID + "))))";
                gc.Criteria += " AND PriceListID = (SELECT PriceListID FROM Projects WHERE ID = " + Project.ID;
                if (BOLibrary.CurrentApplication == TelreTiaApps.WeighingSystem)
                    gc.Criteria += ")";
                else
                    gc.Criteria += " AND ClientID = " + client.ID + ")";
                gc.Criteria += " AND (NOT DepartmentID IS NULL OR NOT ProductGroupID IS NULL OR NOT ProductID IS NULL OR Value <> 0)";
                gc.OrderBy = "ProductID DESC, ProductGroupID DESC, DepartmentID DESC";
                gc.ReadCollection();

                if (ProductBasePriceFound(gc, date, ref unitPrice))
                {
                    if (((PriceListDetail)gc["k" + gc.TableValue.Rows[0]["ID"]]).Type == DiscountType.NewPriceAbsolute)
                    {
                        m_SearchLevel = PriceListLevel.PriceListOnProduct;
                    }
                    else
                    {
                        m_SearchLevel = PriceListLevel.PriceListOnProject;
                    }
                    return gc["k" + gc.TableValue.Rows[0]["ID"]] as PriceListDetail;
                }
                else
                {
                    if (useAdvancedPL)
                    {
                        gc = new GenericCollection("PriceListDetails");
                        gc.Criteria = "PriceListID NOT IN (SELECT ID FROM PriceLists WHERE RecordDeleted = 1) AND RecordDeleted = 0 AND Type IN (1, 3)";
                        gc.Criteria += " AND (DepartmentID = " + department.ID + " OR PriceListDetails.DepartmentId IS null)";
                        gc.Criteria += " AND (ProductID = " + this.ID + " OR (PriceListDetails.ProductId IS null";
                        gc.Criteria += " AND (ProductGroupID IS null OR ProductGroupID IN";
                        gc.Criteria += " (SELECT ProductGroupID FROM Products WHERE ID = " + this.ID + "))))";
                        gc.Criteria += " AND PriceListID IN (SELECT PriceListID FROM ClientsProjectsPriceLists WHERE RecordDeleted = 0 AND ClientID = " + client.ID + " AND DepartmentID = " + department.ID + ")";
                        gc.Criteria += " AND (NOT DepartmentID IS NULL OR NOT ProductGroupID IS NULL OR NOT ProductID IS NULL OR Value <> 0)";
                        gc.OrderBy = "ProductID DESC, ProductGroupID DESC, DepartmentID DESC";
                        gc.ReadCollection();

                        if (ProductBasePriceFound(gc, date, ref unitPrice))
                        {
                            if (((PriceListDetail)gc["k" + gc.TableValue.Rows[0]["ID"]]).Type == DiscountType.NewPriceAbsolute)
                            {
                                m_SearchLevel = PriceListLevel.PriceListOnProduct;
                            }
                            else
                            {
                                m_SearchLevel = PriceListLevel.PriceListOnClient;
                            }
                            return gc["k" + gc.TableValue.Rows[0]["ID"]] as PriceListDetail;
                        }
                    }
                    gc = new GenericCollection("PriceListDetails");
                    gc.Criteria = "PriceListID NOT IN (SELECT ID FROM PriceLists WHERE RecordDeleted = 1) AND RecordDeleted = 0 AND Type IN (1, 3)";
                    gc.Criteria += " AND (DepartmentID = " + department.ID + " OR PriceListDetails.DepartmentId IS null)";
                    gc.Criteria += " AND (ProductID = " + this.ID + " OR (PriceListDetails.ProductId IS null";
                    gc.Criteria += " AND (ProductGroupID IS null OR ProductGroupID IN";
                    gc.Criteria += " (SELECT ProductGroupID FROM Products WHERE ID = " + this.ID + "))))";
                    gc.Criteria += " AND PriceListID = (SELECT PriceListID FROM Clients WHERE ID = " + client.ID + ")";
                    gc.Criteria += " AND (NOT DepartmentID IS NULL OR NOT ProductGroupID IS NULL OR NOT ProductID IS NULL OR Value <> 0)";
                    gc.OrderBy = "ProductID DESC, ProductGroupID DESC, DepartmentID DESC";
                    gc.ReadCollection();

                    if (ProductBasePriceFound(gc, date, ref unitPrice))
                    {
                        if (((PriceListDetail)gc["k" + gc.TableValue.Rows[0]["ID"]]).Type == DiscountType.NewPriceAbsolute)
                        {
                            m_SearchLevel = PriceListLevel.PriceListOnProduct;
                        }
                        else
                        {
                            m_SearchLevel = PriceListLevel.PriceListOnClient;
                        }
                        return gc["k" + gc.TableValue.Rows[0]["ID"]] as PriceListDetail;
                    }
                    else
                    {
                        gc = new GenericCollection("PriceListDetails");
                        gc.Criteria = "PriceListID NOT IN (SELECT ID FROM PriceLists WHERE RecordDeleted = 1) AND RecordDeleted = 0 AND Type IN (1, 3)";
                        gc.Criteria += " AND (ProductID = " + this.ID + " OR (PriceListDetails.ProductId IS null";
                        gc.Criteria += " AND (ProductGroupID IS null OR ProductGroupID IN";
                        gc.Criteria += " (SELECT ProductGroupID FROM Products WHERE ID = " + this.ID + "))))";
                        gc.Criteria += " AND PriceListID = (SELECT PriceListID FROM Departments WHERE ID = " + department.ID + ")";
                        gc.Criteria += " AND (NOT DepartmentID IS NULL OR NOT ProductGroupID IS NULL OR NOT ProductID IS NULL OR Value <> 0)";
                        gc.OrderBy = "ProductID DESC, ProductGroupID DESC, DepartmentID DESC";
                        gc.ReadCollection();

                        if (ProductBasePriceFound(gc, date, ref unitPrice))
                        {
                            if (((PriceListDetail)gc["k" + gc.TableValue.Rows[0]["ID"]]).Type == DiscountType.NewPriceAbsolute)
                            {
                                m_SearchLevel = PriceListLevel.PriceListOnProduct;
                            }
                            else
                            {
                                m_SearchLevel = PriceListLevel.PriceListOnDepartment;
                            }
                            return gc["k" + gc.TableValue.Rows[0]["ID"]] as PriceListDetail;
                        }
                        else
                            return priceList;
                    }
                }
            }
        }

        /// <summary>
        /// Method to determine the price list for the product
        /// </summary>
        /// <returns>The price list for the product</returns>
        public PriceListDetail ProductPriceList(Client client, Project project, Department department, DateTime date)
        {
            // A new product gets an empty detail, and so does a non-Product category unless
            // transport price lists are in use. Campaign pricing returns the campaign discount row
            // and leaves m_PriceListDetail unchanged.
            if ((this.IsNew) || (this.Category != ProductCategory.Product && !BOLibrary.UseTransportPriceLists))
                return new PriceListDetail();
            if(UseCampaignPrices)
                return ProductCampaignDiscount(department, date);

            // Reset here so the PriceList property stops throwing and reports an empty detail when
            // no discount is found.
            m_PriceListDetail = new PriceListDetail();

            // The discount search never goes past the level where the base price was found. A
            // project-level base price stops here, a client-level one after the project steps, and
            // a department-level one after the client steps.
            if (m_SearchLevel == PriceListLevel.PriceListOnProject)
                return m_PriceListDetail;

            bool useAdvancedPL = DBAccess.GetAppSetting("UseAdvancedPriceLists", 0, department.Company, null, null).Value == "1";
            if (useAdvancedPL)
            {
                GenericCollection gc = new GenericCollection("PriceListDetails");
                // Discount queries take every row type except the base-price types 1 and 3, and
                // match the group by comparing against ProductGroup.ID, which loads the linked
                // group. Unlike the base-price queries, they do not skip rows of deleted price
                // lists.
                gc.Criteria = "RecordDeleted = 0 AND Type NOT IN (1, 3)";
                gc.Criteria += " AND (DepartmentID = " + department.ID + " OR PriceListDetails.DepartmentId IS null)";
                gc.Criteria += " AND (ProductID = " + this.ID + " OR (ProductId IS null AND (ProductGroupID IS NULL OR ProductGroupID = " + this.ProductGroup.ID + ")))";
                gc.Criteria += " AND PriceListID IN (SELECT PriceListID FROM ClientsProjectsPriceLists WHERE RecordDeleted = 0 AND ProjectID = " + project.ID + " AND DepartmentID = " + department.ID + ")";
                gc.OrderBy = "ProductID DESC, ProductGroupID DESC, DepartmentID DESC";
                gc.ReadCollection();

                if (ProductPriceListFound(gc, date, ref m_PriceListDetail))
                    return m_PriceListDetail;

                {
                    gc = new GenericCollection("PriceListDetails");
                    gc.Criteria = "RecordDeleted = 0 AND Type NOT IN (1, 3)";
                    gc.Criteria += " AND (DepartmentID = " + department.ID + " OR PriceListDetails.DepartmentId IS null)";
                    gc.Criteria += " AND (ProductID = " + this.ID + " OR (ProductId IS null AND (ProductGroupID IS NULL OR ProductGroupID = " + this.ProductGroup.ID + ")))";
                    gc.Criteria += " AND PriceListID = (SELECT PriceListID FROM Projects WHERE ID = " + project.ID;
                    gc.Criteria += " AND ClientID = " + client.ID + ")";
                    gc.OrderBy = "ProductID DESC, ProductGroupID DESC, DepartmentID DESC";
                    gc.ReadCollection();

                    if (ProductPriceListFound(gc, date, ref m_PriceListDetail))
                        return m_PriceListDetail;

                    if (m_SearchLevel == PriceListLevel.PriceListOnClient)
                        return m_PriceListDetail;
                }
            }

            {
                GenericCollection gc = new GenericCollection("PriceListDetails");
                // The project step is read only when a project is passed.
                if (project != null)
                {
                    gc.Criteria = "RecordDeleted = 0 AND Type NOT IN (1, 3)";
                    gc.Criteria += " AND (DepartmentID = " + department.ID + " OR PriceListDetails.DepartmentId IS null)";
                    gc.Criteria += " AND (ProductID = " + this.ID + " OR (ProductId IS null AND (ProductGroupID IS NULL OR ProductGroupID = " + this.ProductGroup.ID + ")))";
                    gc.Criteria += " AND PriceListID = (SELECT PriceListID FROM Projects WHERE ID = " + project.ID;
                    gc.Criteria += " AND ClientID = " + client.ID + ")";
                    gc.OrderBy = "ProductID DESC, ProductGroupID DESC, DepartmentID DESC";
                    gc.ReadCollection();
                }
                if (ProductPriceListFound(gc, date, ref m_PriceListDetail))
                    return m_PriceListDetail;
                else if (m_SearchLevel == PriceListLevel.PriceListOnClient)
                    return m_PriceListDetail;

                if (useAdvancedPL)
                {
                    gc = new GenericCollection("PriceListDetails");
                    gc.Criteria = "RecordDeleted = 0 AND Type NOT IN (1, 3)";
                    gc.Criteria += " AND (DepartmentID = " + department.ID + " OR PriceListDetails.DepartmentId IS null)";
                    gc.Criteria += " AND (ProductID = " + this.ID + " OR (ProductId IS null AND (ProductGroupID IS NULL OR ProductGroupID = " + this.ProductGroup.ID + ")))";
                    gc.Criteria += " AND PriceListID IN (SELECT PriceListID FROM ClientsProjectsPriceLists WHERE RecordDeleted = 0 AND ClientID = " + client.ID + " AND DepartmentID = " + department.ID + ")";
                    gc.OrderBy = "ProductID DESC, ProductGroupID DESC, DepartmentID DESC";
                    gc.ReadCollection();

                    if (ProductPriceListFound(gc, date, ref m_PriceListDetail))
                        return m_PriceListDetail;
                    gc = new GenericCollection("PriceListDetails");
                    gc.Criteria = "RecordDeleted = 0 AND Type NOT IN (1, 3)";
                    gc.Criteria += " AND (DepartmentID = " + department.ID + " OR PriceListDetails.DepartmentId IS null)";
                    gc.Criteria += " AND (ProductID = " + this.ID + " OR (ProductId IS null AND (ProductGroupID IS NULL OR ProductGroupID = " + this.ProductGroup.ID + ")))";
                    gc.Criteria += " AND PriceListID = (SELECT PriceListID FROM Clients WHERE ID = " + client.ID + ")";
                    gc.OrderBy = "ProductID DESC, ProductGroupID DESC, DepartmentID DESC";
                    gc.ReadCollection();

                    if (ProductPriceListFound(gc, date, ref m_PriceListDetail))
                        return m_PriceListDetail;

                    if (m_SearchLevel == PriceListLevel.PriceListOnDepartment)
                        return m_PriceListDetail;
                }

                {
                    gc = new GenericCollection("PriceListDetails");
                    gc.Criteria = "RecordDeleted = 0 AND Type NOT IN (1, 3)";
                    gc.Criteria += " AND (DepartmentID = " + department.ID + " OR PriceListDetails.DepartmentId IS null)";
                    gc.Criteria += " AND (ProductID = " + this.ID + " OR (ProductId IS null AND (ProductGroupID IS NULL OR ProductGroupID = " + this.ProductGroup.ID + ")))";
                    gc.Criteria += " AND PriceListID = (SELECT PriceListID FROM Clients WHERE ID = " + client.ID + ")";
                    gc.OrderBy = "ProductID DESC, ProductGroupID DESC, DepartmentID DESC";
                    gc.ReadCollection();
                    
                    if (ProductPriceListFound(gc, date, ref m_PriceListDetail))
                        return m_PriceListDetail;
                    else
                        if (m_SearchLevel == PriceListLevel.PriceListOnDepartment)
                            return m_PriceListDetail;
                    {
                        // The department's own price list is the last level, and the department
                        // filter is dropped here. The detail, empty or found, is returned either
                        // way.
                        gc = new GenericCollection("PriceListDetails");
                        gc.Criteria = "RecordDeleted = 0 AND Type NOT IN (1, 3)";
                        gc.Criteria += " AND (ProductID = " + this.ID + " OR (ProductId IS null AND (ProductGroupID IS NULL OR ProductGroupID = " + this.ProductGroup.ID + ")))";
                        gc.Criteria += " AND PriceListID = (SELECT PriceListID FROM Departments WHERE ID = " + department.ID + ")";
                        gc.OrderBy = "ProductID DESC, ProductGroupID DESC, DepartmentID DESC";
                        gc.ReadCollection();

                        if (ProductPriceListFound(gc, date, ref m_PriceListDetail))
                            return m_PriceListDetail;

                        else
                            return m_PriceListDetail;
                    }
                }
            }
        }

        /// <summary>
        /// Find the base price in the priceListDetails collection
        /// </summary>
        /// <param name="gc">The comnbined collection price list details</param>
        /// <param name="date">Date to check for valid pricelist</param>
        /// <param name="price">PriceListdetail is found wxit price then it will be stored here</param>
        /// <returns>True if pricelist is found else false</returns>
        private bool ProductBasePriceFound(GenericCollection gc, DateTime date, ref decimal price)
        {
            // Checks only the first row of the ordered collection, the most specific match. If
            // that row's price list is not valid on the date, the level counts as not found even
            // when later rows would be valid. price is written only on success, so the caller's
            // starting value survives a miss.
            if (gc.Count > 0)
            {
                PriceListDetail priceDetail = ((PriceListDetail)gc["k" + gc.TableValue.Rows[0]["ID"]]);

                if (priceDetail.PriceList.IsValid(date))
                {
                    price = priceDetail.Value;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Find the price list in the priceListDetails collection
        /// </summary>
        /// <param name="gc">The comnbined collection price list details</param>
        /// <param name="date">Date to check for valid pricelist</param>
        /// <param name="priceListDetail">PriceListdetail is found pl details will be stored here</param>
        /// <returns>True if pricelist is found else false</returns>
        private bool ProductPriceListFound(GenericCollection gc, DateTime date, ref PriceListDetail priceListDetail)
        {
            // Same first-row rule as ProductBasePriceFound; the detail is replaced only when the
            // row's price list is valid on the date.
            if (gc.Count > 0)
            {
                PriceListDetail priceDetail = ((PriceListDetail)gc["k" + gc.TableValue.Rows[0]["ID"]]);

                if (priceDetail.PriceList.IsValid(date))
                {
                    priceListDetail = priceDetail;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Calculate the resulting price for a product based on the supllied limits and client in the order
        /// Check supplied product limits then client group product limits
        /// </summary>
        /// <param name="order">An order that contains the client and limits</param>
        /// <param name="date">Date to check for valid pricelist</param>
        /// <returns>The limit price, or decimal.MaxValue when no limit price applies</returns>
        public decimal ProductLimitPrice(Order order, DateTime date)
        {
            // The order's own limit takes precedence over the client group's. A limit on another
            // product never restricts this one. A product limit sums only this product's lines,
            // and a limit without a product sums the whole net of every order. With Limit 10000,
            // 7500 already weighed gives the limit's Price, while 10000 or more gives
            // decimal.MaxValue.
            decimal limitValue = 0;
            decimal price = 0;
            ProductLimit tmpLimit = null;

            if (order.ProductLimit.ID != 0)
                tmpLimit = order.ProductLimit;
            else if (order.ClientGroup.ProductLimit.ID != 0)
                tmpLimit = order.ClientGroup.ProductLimit;
            else
                return decimal.MaxValue;

            if (tmpLimit.Product.ID != 0 && tmpLimit.Product.ID == this.ID)
            {
                limitValue = CalculateLimit(tmpLimit, order.Client, order.Department, tmpLimit.Product.ID);
            }
            else if (tmpLimit.Product.ID != 0 && tmpLimit.Product.ID != this.ID)
            {
                return decimal.MaxValue;//No limitation on this product!
            }
            else
            {
                limitValue = CalculateLimit(tmpLimit, order.Client, order.Department);
            }

            if (limitValue < tmpLimit.Limit)
                price = tmpLimit.Price;
            else
                return decimal.MaxValue;//Limit reached!

            return price;
        }

        /// <summary>
        /// Caluclates the remaning limit for the client depending on limit settings
        /// Note! Internale weight used where applicable!
        /// </summary>
        /// <param name="productLimit">The limit to use for the calculation</param>
        /// <param name="client">The client collerating the limit</param>
        /// <param name="department">the department to base the limitation on</param>
        /// <returns>Total weight for the client</returns>
        private decimal CalculateLimit(ProductLimit productLimit, Client client, Department department)
        {
            // The period runs from a start worked out by Reset up to ResetDate, start included and
            // ResetDate excluded. Day starts at today's midnight, Month on the 1st and Year on 1
            // January. Days starts NbrDays before ResetDate, and any other Reset value starts now.
            decimal calcLimit = 0;
            //Primary date
            DateTime fromDate = DateTime.Now;


            switch (productLimit.Reset)
            {
                case (int)BreakPointResets.Day:
                    fromDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                    break;
                case (int)BreakPointResets.Week:
                    {
                        DateTime dt = DateTime.Today;
                        // Steps back to Monday of this week. Sunday gives -((7 + (0 - 1)) % 7) =
                        // -6, Wednesday gives -((7 + 2) % 7) = -2, and Monday gives 0.
                        int diff = -((7 + (dt.DayOfWeek - DayOfWeek.Monday)) % 7);
                        fromDate = dt.AddDays(diff);
                    }
                    break;
                case (int)BreakPointResets.Month:
                    fromDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    break;
                case (int)BreakPointResets.Year:
                    fromDate = new DateTime(DateTime.Now.Year, 1, 1);
                    break;
                case (int)BreakPointResets.Days:
                    fromDate = productLimit.ResetDate.AddDays(productLimit.NbrDays * -1);
                    break;
            }

            GenericCollection gc = new GenericCollection("Orders");
            // Orders are matched by department and client RefNo. S2_Datetime is cut to its
            // yyyy-MM-dd text, which sorts in date order, so the times of fromDate and ResetDate
            // are ignored.
            gc.Criteria = "RecordDeleted = 0 AND DepartmentID = " + department.ID + " AND ClientRefNo = " + client.RefNo +
                " AND (LEFT(CONVERT(VARCHAR,S2_Datetime,120),10) >= '" + fromDate.ToString("yyyy-MM-dd") + "' AND LEFT(CONVERT(VARCHAR,S2_Datetime,120),10) < '" + productLimit.ResetDate.ToString("yyyy-MM-dd") + "')";
            gc.ReadCollection();

            string productListForCalc = string.Empty;
            if (productLimit.Product.ID != 0)
                productListForCalc = productLimit.Product.ID.ToString();

            foreach (Order order in gc)
            {
                // With a product limit only that product's lines count, each net converted by
                // WeightFromDefaultMU. Otherwise each order's TotalNet is added as it is. The sum
                // is rounded to 2 decimals.
                if (productListForCalc != string.Empty)
                {
                    foreach (OrderLine line in order.Lines)
                    {
                        if (line.Product.ID == productLimit.Product.ID)
                            calcLimit += BOLibrary.WeightFromDefaultMU(line.Net);
                    }
                }
                else
                {
                    calcLimit += order.Lines.TotalNet();
                }
            }
            return decimal.Round(calcLimit, 2);
        }

        /// <summary>
        /// Uses the same period and order query as the other overload, but always adds up the
        /// converted net of the lines whose product ID equals pID.
        /// </summary>
        private decimal CalculateLimit(ProductLimit productLimit, Client client, Department department, int pID)
        {
            decimal calcLimit = 0;
            //Primary date
            DateTime fromDate = DateTime.Now;


            switch (productLimit.Reset)
            {
                case (int)BreakPointResets.Day:
                    fromDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                    break;
                case (int)BreakPointResets.Week:
                    {
                        DateTime dt = DateTime.Today;
                        int diff = -((7 + (dt.DayOfWeek - DayOfWeek.Monday)) % 7);
                        fromDate = dt.AddDays(diff);
                    }
                    break;
                case (int)BreakPointResets.Month:
                    fromDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    break;
                case (int)BreakPointResets.Year:
                    fromDate = new DateTime(DateTime.Now.Year, 1, 1);
                    break;
                case (int)BreakPointResets.Days:
                    fromDate = productLimit.ResetDate.AddDays(productLimit.NbrDays * -1);
                    break;
            }

            GenericCollection gc = new GenericCollection("Orders");
            gc.Criteria = "RecordDeleted = 0 AND DepartmentID = " + department.ID + " AND ClientRefNo = " + client.RefNo +
                " AND (LEFT(CONVERT(VARCHAR,S2_Datetime,120),10) >= '" + fromDate.ToString("yyyy-MM-dd") + "' AND LEFT(CONVERT(VARCHAR,S2_Datetime,120),10) < '" + productLimit.ResetDate.ToString("yyyy-MM-dd") + "')";
            gc.ReadCollection();
            foreach (Order order in gc)
            {
                if (pID.ToString() != string.Empty)
                {
                    foreach (OrderLine line in order.Lines)
                    {
                        if (line.Product.ID == pID)
                            calcLimit += BOLibrary.WeightFromDefaultMU(line.Net);
                    }
                }
                else
                {
                    calcLimit += order.Lines.TotalNet();
                }
            }
            return decimal.Round(calcLimit, 2);
        }
        #endregion
        #region Campaign Method
        /// <summary>
        /// Reads the department's campaign list when campaignPrice is true, otherwise the
        /// department's own price list, with rows of any type for this product or for its group
        /// with no product. The first row, product rows first, is returned only if its price list
        /// passes IsValidOnDate; otherwise an empty detail is returned.
        /// </summary>
        public PriceListDetail ProductCampaignPriceList(Department department, DateTime date, bool campaignPrice)
        {
            GenericCollection gc = new GenericCollection("PriceListDetails");
            gc.Criteria = String.Format("PriceListID = {0} ", campaignPrice ? department.Campaign.ID : department.PriceList.ID) +
                String.Format("AND (ProductID = {0} OR (ProductID IS NULL AND ProductGroupID = {1}))", this.ID, this.ProductGroup.ID);
            gc.OrderBy = "ProductID DESC, ProductGroupID DESC";
            gc.ReadCollection();

            return (gc.Count > 0 && (gc[0] as PriceListDetail).PriceList.IsValidOnDate(date)) ?
                gc[0] as PriceListDetail : new PriceListDetail();
        }
        /// <summary>
        /// Looks for base-price rows (Type 1 or 3) in the department's campaign list first. If
        /// there is none, or the first row's list is not valid on the date, the same query runs
        /// against the department's own price list on the same collection. An empty detail means
        /// neither gave a valid row.
        /// </summary>
        public PriceListDetail ProductCampaignBasePrice(Department department, DateTime date)
        {
            GenericCollection gc = new GenericCollection("PriceListDetails");
            gc.Criteria = String.Format("PriceListID = {0}  ", department.Campaign.ID) +
                String.Format("AND (ProductID = {0} OR (ProductID IS NULL AND ProductGroupID = {1})) AND Type IN (1,3)", this.ID, this.ProductGroup.ID);

            gc.OrderBy = "ProductID DESC, ProductGroupID DESC";
            gc.ReadCollection();
            if (gc.Count == 0 || !(gc[0] as PriceListDetail).PriceList.IsValid(date))
            {
                gc.Criteria = String.Format("PriceListID = {0}  ", department.PriceList.ID) +
                    String.Format("AND (ProductID = {0} OR (ProductID IS NULL AND ProductGroupID = {1})) AND Type IN (1,3)", this.ID, this.ProductGroup.ID);

                gc.OrderBy = "ProductID DESC, ProductGroupID DESC";
                gc.ReadCollection();
            }

            return (gc.Count > 0 && (gc[0] as PriceListDetail).PriceList.IsValid(date)) ? gc[0] as PriceListDetail : new PriceListDetail();
        }
        public PriceListDetail ProductCampaignDiscount(Department department, DateTime date)
        {
            // Discount rows (Type 0 or 2) from the campaign list only. The first row is returned
            // without a date check, or an empty detail when there is none.
            GenericCollection gc = new GenericCollection("PriceListDetails");
            gc.Criteria = String.Format("PriceListID = {0}  ", department.Campaign.ID) +
                String.Format("AND (ProductID = {0} OR (ProductID IS NULL AND ProductGroupID = {1})) AND Type IN (0,2)", this.ID, this.ProductGroup.ID);

            gc.OrderBy = "ProductID DESC, ProductGroupID DESC";
            gc.ReadCollection();

            return (gc.Count > 0) ? gc[0] as PriceListDetail : new PriceListDetail();
        }
        #endregion
        #region Product Overridden methods
        public override string ToString()
        {
            // A new product shows an empty string, and because IsNew is tested first, displaying
            // it never allocates a RefNo. A saved one shows "RefNo - Name".
            return this.IsNew ? String.Empty : this.RefNo.ToString() + " - " + this.Name;
        }
        #endregion
    }
}
