using Interop.QBFC13;

namespace TelreTia.Common.BusinessObjects;

#region Enums

/// <summary>
/// Applications supported in TelreTia
/// </summary>
public enum TelreTiaApps
{
    /// <summary>
    /// Several of these enums have no explicit values, so reordering members changes the stored
    /// numbers of every member that follows.
    /// </summary>
    TelreTia,
    DeviceManager,
    Picker,
    TelreTiaLaboratory,
    TelreTiaGaldaria,
    WeighingSystem,
    TelreTiaEU,
    TelreTiaTouch,
    Tablet,
}

/// <summary>
/// States that a process can be in
/// </summary>
public enum ProcessStates
{
    NotProcessed,
    InProgress,
    Completed,
    Exported,
}

/// <summary>
/// Which method to use for calculating prices
/// </summary>
public enum PricingMethod
{
    Manual,
    ProductLimit,
    MinTotal,
    OrderMinimum,
    Standard,
}

/// <summary>
/// The method to calculate weight in scales
/// </summary>
public enum WeighingType
{
    /// <summary>
    /// These values are explicit and may be persisted, so they must stay unchanged.
    /// </summary>
    TelreTiaWeighingSystem = 0,
    DeviceManagerTerminal = 1,
    TelreTiaMobileWeighingSystem = 2,
    TelreTiaPicker = 3,
    TelreTiaPickerMobile = 4,
    DeviceManagerBatchController = 5,
    TelreTiaGaldaria = 6,
    TelreTiaTablet = 7,
    TelreTiaAPI = 8
}

/// <summary>
/// The method to use tara in scales
/// </summary>
public enum TaraMode
{
    UseFastTaraFromVehicles,
    AlwaysUseFastTara,
    NeverUseFastTara
}

/// <summary>
/// Types or Accounts
/// </summary>
public enum CalcFormulaID
{
    /// <summary>
    /// The hundreds digit groups the formula kind: 0 is product, 1xx is transport and 2xx is
    /// service tax. The last two digits pick the basis, using the same order in both groups.
    /// </summary>
    Product = 0,
    TransportByWeight = 100,
    TransportByCount = 101,
    TransportDollarAmount = 102,
    TransportByDistanceAndWeight = 103,
    TransportPercentageOfTotalAmount = 104,
    ServiceTaxByWeight = 200,
    ServiceTaxByCount = 201,
    ServiceTaxDollarAmount = 202,
    ServiceTaxByDistanceAndWeight = 203,
    ServiceTaxPercentageOfTotalAmount = 204
}

/// <summary>
/// Type of capture data
/// </summary>
public enum CaptureType
{
    ScaleImage,
    DriversLicenseImage,
    FaceImage,
    SignatureImage,
    FingerprintImage
}

/// <summary>
/// Type of ID
/// </summary>
public enum ClientIDType
{
    /// <summary>
    /// Numbering starts at 1, so a default of 0 matches no member.
    /// </summary>
    DriversLicense = 1,
    IDCard = 2,
    MilitaryID = 3,
    Other = 4
}

/// <summary>
/// Type of client to create
/// Customer and Supplier can be used together
/// Haulier will only be found by using "Other" type of client
/// </summary>
[System.Flags]
public enum ClientType
{
    /// <summary>Customer</summary>
    Customer = 1,
    /// <summary>Supplier</summary>
    Supplier = 2,
    /// <summary>Haulier</summary>
    Haulier = 4
}

/// <summary>
/// Custom field type in the Fields UI (SI_ClientsHaulers_Fields)
/// </summary>
public enum CustomFieldType
{
    Textbox = 0,
    Date = 1,
    DateTime = 2,
    Numeric = 3,
    Checkbox = 4,
    DropDown = 5,
    UniqueID = 6
}

/// <summary>
/// DiscountTypes
/// </summary>
public enum DiscountType
{
    Percent,
    NewPrice,
    Value,
    NewPriceAbsolute
}

/// <summary>
/// Order statuses
/// </summary>
public enum OrderStatuses
{
    /// <summary>
    /// These values are not contiguous. 3 through 9 are unused, and new statuses must not reuse an
    /// existing number.
    /// </summary>
    NewOrder = 1,
    Closed = 2,
    OnHold = 10,
    PreOrdered = 11,
}

/// <summary>
/// Paym types
/// </summary>
public enum PaymentTypes
{
    None = 0,
    Cash = 1,
    Check = 2,
    Credit = 3
}

/// <summary>
/// Export types
/// </summary>
public enum ExportTypes
{
    None = 0,
    FileInWebOut = 1,
    ElnovioSQLOut = 2,
    DrarenoTxtOut = 3,
    /// <summary>
    /// Members from here to AMCS are numbered implicitly from 4, which makes AMCS 41. BPO continues
    /// at 42 explicitly, so inserting a member in this run would collide with BPO.
    /// </summary>
    NavisionTxtInOut,
    FileInFileOutG,
    AxaptaInAxaptaOutV1,
    AxaptaInAxaptaOutV2,
    FileInFileOutCalleren,
    PKLWSInOut,
    SitosTxtInOut,
    VismaBusiness,
    PASql,
    FileInFileOutFENVOVEL,
    Alvilin,
    Dalrerel,
    Concorde,
    Bribefen,
    CallerenXML,
    AxaptaGeneric,
    AxaptaMinerals,
    AxaptaWaste,
    Focus,
    Benninghoven,
    Brise,
    SAPXML,
    Norvanor,
    Pridador,
    Saltworks,
    XLedger,
    InforM3,
    AxaptaAX,
    Webgate,
    UnitransXML,
    Keystone,
    Briretro,
    AgressoQE,
    PowerOffice,
    UBW,
    KeystoneV2,
    SkogData,
    AMCS,
    BPO = 42,
    Tripletex = 43,
    Simma = 44,
    VismaEA = 45,
    GCRDynamics365 = 46,
    Duett = 47,
    IFlow = 48,
    InforM3V2 = 49,
    Daniit = 50,
    mScales = 51,
    VismaNXT = 52,
    PowerOfficeV2 = 53,
    CalbeVik = 54,

    /// <summary>
    /// This second group is numbered in steps of 100 and listed out of numeric order. A new member
    /// needs an unused multiple of 100, such as 3300.
    /// </summary>
    OhioDPS = 2300,
    JSO = 1700,
    DrataTra = 1600,
    LeadsOnlineFTP = 1500,
    AlabamaStateExport = 1300,
    NFPN = 1200,
    LeadsOnline = 1100,
    BWI = 1000,
    FINDER = 900,
    TexasDPS = 800,
    NewMexico = 2500,
    Carillon = 1400,
    AccountEdge = 700,
    QuickBooksOnline = 600,
    Spectrum = 500,
    VAI = 400,
    DynamicsGP = 300,
    QuickBooks = 200,
    SageSoftware = 100,
    ComputerEase = 1800,
    Foundations = 1900,
    Salesforce = 2000,
    Xero = 2100,
    SageERPAccpac500 = 2200,
    Transwide = 2400,
    Sage100ERP = 2600,
    QuickBooksOnlineZedAxis = 2700,
    Vista = 2800,
    Caselle = 2900,
    Sage100VI = 3000,
    KeystoneAccounting = 3100,
    QuickBooksAPI = 3200
}

/// <summary>
/// Paym methods
/// </summary>
public enum PayMethod
{
    /// <summary>
    /// Numbering starts at 1 with None, unlike PaymentTypes, where None is 0. The two enums cannot
    /// be cast into each other.
    /// </summary>
    None = 1,
    Cash,
    Check,
    Card
}

/// <summary>
/// Get inv no from
/// </summary>
public enum GetInvoiceNumbersFrom
{
    Empty,
    Export,
    Telretia_Invoice
}

/// <summary>
/// get client
/// </summary>
public enum GetClientNamesFrom
{
    Name,
    ClientName_ProjectName,
    Address1,
    Fax2,
    RefNo
}

/// <summary>
/// Get product
/// </summary>
public enum GetProductNamesFrom
{
    Name,
    AccountNo,
    ProductGroup_ProductName,
    ProductType_ProductName,
    Remarks,
    RefNo
}

/// <summary>
/// Storage type
/// </summary>
public enum StorageTypes
{
    /// <summary>
    /// StorageOnScale = 2 is explicit. Any new type must take 3 or higher.
    /// </summary>
    Storage = 0,
    Location = 1,
    StorageOnScale = 2
}

/// <summary>
/// Unit category
/// </summary>
public enum UnitCategory
{
    Weight,
    M3Stk,
    Volume
}

/// <summary>
/// Special Types for extra customized functionality
/// </summary>
public enum SpecialTypes
{
    None,
    Asphalt,
    Tortetra,
    Railway,
    DorvoVio,
    Synevel
}

/// <summary>
/// How to group invoice lines and vats before export
/// </summary>
public enum GroupInvoiceLinesBy
{
    None,
    Ticket,
    Project,
    Product,
    ProjectProduct
}

/// <summary>
/// Export permissions
/// </summary>
public enum Permissions
{
    None,
    ReadOnly,
    Full,
    NoDelete
}

/// <summary>
/// Which level of a pricelist is valid to use on an order
/// </summary>
public enum PriceListLevel
{
    PriceListOnProduct,
    PriceListOnDepartment,
    PriceListOnClient,
    PriceListOnProject
}

/// <summary>
/// How to group invoices together on export
/// </summary>
public enum OneInvoicePer
{
    None,
    Customer,
    Project,
    Product,
    Ticket,
    ProjectProduct
}

/// <summary>
/// The categories of products
/// </summary>
public enum ProductCategory
{
    Product,
    Transport,
    Service
}

/// <summary>
/// Invoice Burn Out Limit
/// </summary>
public enum InvoiceTypes
{
    Ticket,
    Client,
    Project,
    ProjectPO
}

/// <summary>
/// When debugging is allowed; throw, notice by a messagebox or log only
/// </summary>
public enum LogType
{
    /// <summary>
    /// The levels increase, so a numeric comparison such as LogType &gt;= LogErrorsAndWarnings
    /// includes every level above it.
    /// </summary>
    NoLog = 0,
    LogOnlyErrors,
    LogErrorsAndWarnings,
    LogAll
}

/// <summary>
/// Movement Types from stock change
/// </summary>
public enum MovementType
{
    Initialize,
    Inventory,
    Adjustment,
    Transfer,
    Process,
    Weighing
}

/// <summary>
/// Directions for the mobile workload. Inbound | Outbound | Both
/// </summary>
public enum Directions
{
    // Inbound
    In = 1,
    // Outbound
    Out,
    // InOut
    InOut
}

/// <summary>
/// Business supported in TelreTia
/// </summary>
public enum BusinessTypes
{
    Generic = 0,
    Waste,
    Entrepreneur,
    Recycling,
    Agricultural,
    Mill,
    HazardousWaste
}

/// <summary>
/// Groups the outbound email on same subject
/// </summary>
public enum GroupEmailTypes
{
    None = 0,
    Vehicle,
    Customer,
    Seller,
    Project,
    Product
}

/// <summary>
/// States that a TelreTia.EU License
/// </summary>
public enum TelretiaEULicenseType
{
    /// <summary>
    /// The license levels ascend from Trial = 0, so they can be ordered by value.
    /// </summary>
    Trial = 0,
    Basic,
    Advanced
}

#endregion
