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
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    AdminConsole = 9,
    Tlw = 10,
    TruckSight = 11,
    CombinedInvoicesSystem = 12,
    TelreTia_EU_Mobile = 13,
    USAWeighingSystem = 14,
    WeighingSystem5 = 15,
    Admin = 16,
    LPS = 17,
    Laboratorios_Daldetra = 18,
    PandaPC = 19,
    PricingSystem = 20,
    Tanklager = 21,
    TelreTiaCommonWebService = 22,
    TelreTiaDeviceAgent = 23,
    TransitSystem = 24,
    Transport = 25,
    PickerApp = Picker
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
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    Closed = 4,
    PartProcessed = 5,
    IsClosedBalancingMode = 6,
    Weighed_at_scale = 7,
    In_edit = 8,
    IntegrateSAGE = 9,
    IsClosed = 10,
    Manual = 11,
    Read = 12,
    ReadFromExternalSystem = 13,
    Ready_to_syncronize = 14,
    AllConfirmed = 15,
    BeingExported = 16,
    CheckedOut = 17,
    Deleted = 18,
    Electronic_recieved = 19,
    Ended = 20,
    Erroneous = 21,
    InScale = 22,
    LoadedIntoTOT = 23,
    MovedToOrder = 24,
    None = 25,
    OnComplete = 26,
    OnTransport = 27,
    Ordered = 28,
    ProcessedAndExported = 29,
    ProcessedWithException = 30,
    Purged = 31,
    ReadFromView = 32,
    ReadWritedBack = 33,
    ReadyForProcessing = 34,
    ReadyToProcess = 35,
    Remote = 36,
    Running = 37,
    Set = 38,
    StackOut = 39,
    Started = 40,
    Successful = 41,
    WeighingComplete = 42,
    WeighingCompleteOk = 43,
    WeighingError = 44,
    WeightIn = 45,
    Processed = Completed,
    InProcess = InProgress,
    BeingProcessed = InProgress,
    IsNotProcessed = NotProcessed,
    NotStarted = NotProcessed,
    Processing = InProgress,
    CurrentlyBeingProcessed = InProgress,
    Done = Completed,
    IsProcessed = Completed,
    OrderExported = Exported,
    UnProcessed = NotProcessed,
    Unprocessed = NotProcessed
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
    Normal = Standard,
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
    TelreTiaAPI = 8,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    Manually = 9,
    Automatic = 10,
    FirstSession = 11,
    Single = 12,
    App = 13,
    ByTruckNet = 14,
    DefaultWeihing = 15,
    FastScaleWeighing = 16,
    InAndOutUnFinished = 17,
    Inbound = 18,
    IntakeEditOrder = 19,
    Net = 20,
    Normal = 21,
    WithoutScreens = 22,
    Batch = DeviceManagerBatchController,
    Galdaria = TelreTiaGaldaria,
    Main = TelreTiaWeighingSystem,
    Mobil = TelreTiaMobileWeighingSystem,
    Tablet = TelreTiaTablet,
    Terminal = DeviceManagerTerminal
}

/// <summary>
/// The method to use tara in scales
/// </summary>
public enum TaraMode
{
    UseFastTaraFromVehicles,
    AlwaysUseFastTara,
    NeverUseFastTara,
    Default = UseFastTaraFromVehicles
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
    Haulier = 4,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    Normal = 8,
    Company = 16,
    Anonym = 32,
    Buy = 64,
    Cash = 128,
    ClientCompany = 256,
    Contractor = 512,
    ContractorEmployee = 1024,
    DebitClient = 2048,
    Merkevaretransport = 4096,
    Private = 8192,
    Standard = 16384,
    WhiteWork = 32768,
    Vehicle = 65536,
    Client = Customer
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
    NewPriceAbsolute,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    Fixed = 4,
    None = 5,
    PercentageFromOriginalPrice = 6,
    Ratio = 7,
    Manuel = 8,
    NoDiscount = 9,
    Percentage = Percent,
    Amount = Value,
    UnitPrice = NewPrice,
    DiscountPercent = Percent,
    Percentatge = Percent,
    Procent = Percent,
    AbsoluteValue = NewPriceAbsolute,
    BasePriceReplacement = NewPrice,
    DiscountValue = Value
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
    // Names used by callers: a name that nothing sets stands as an alias of the status written for that state
    // (the finish writes Closed, Unfinish NewOrder); only statuses that something sets get a number of their own.
    Confirmed = 12,
    LastWeight = Closed,
    Inbound = 14,
    Void = 15,
    CompletedWeighing = Closed,
    Historic = Closed,
    Weighed = 18,
    InProgress = 19,
    Invoiced = 20,
    UnderEdition = NewOrder,
    Active = NewOrder,
    Arrived = PreOrdered,
    OnSite_Proceed = 24,
    Reweighing1 = 25,
    Reweighing2 = NewOrder,
    Shedule = PreOrdered,
    WeightOut = 28,
    Basic_Proceed = NewOrder,
    BatchControl = NewOrder,
    Batching = InProgress,
    CalculationLineError = 32,
    CameraWeighing = NewOrder,
    CarillonError = 34,
    CheckIn = NewOrder,
    CollectedImportNotProcessed = NewOrder,
    CompletelyDone = Closed,
    Dispatched = 38,
    Draft = 39,
    DriverOnsite_Proceed = NewOrder,
    FirstWeighing = NewOrder,
    FirstWeight = NewOrder,
    FullyCompleted = Closed,
    Import = OnHold,
    ManualUpdate = NewOrder,
    ManualUpdateClosed = Closed,
    Modified = NewOrder,
    OTO_t14_Audit = 48,
    Partial = NewOrder,
    Pending = NewOrder,
    Posted = 51,
    Standby = OnHold,
    Started = 53,
    Tare = PreOrdered,
    Unfinished = NewOrder,
    Finished = Closed,
    Completed = Closed,
    Open = NewOrder,
    New = NewOrder,
    Complete = Closed,
    OpenOrder = NewOrder,
    Close = Closed,
    PreOrder = PreOrdered
}

/// <summary>
/// Paym types. Payments.Type holds these numbers (Cash 1, Card 2, Check 3, CardNotConnected 4,
/// Vipps 5), so keep the existing values when adding a type. Invoice payment flags read type 6 as
/// a card authorization that is not captured yet.
/// </summary>
public enum PaymentTypes
{
    None = 0,
    Cash = 1,
    Card = 2,
    Check = 3,
    CardNotConnected = 4,
    Vipps = 5,
    CardAuthorization_NotCaptured = 6,
    Credit = 7,
    Client_Balance = 8,
    ACH = 9,
    AtTheGate = 10,
    Debit = 11,
    CreditCardEMV = 12,
    Default = None,
    Cheque = Check,
    CreditCard = Card,
    Credit_Cart = Card,
    Proccessed_Credit_Card = CardAuthorization_NotCaptured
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
    QuickBooksAPI = 3200,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    SITDoc = 3201,
    BaxInterface = 3202,
    CRDCOnline = 3203,
    DailyUploadTexas = 3204,
    DleDaily = 3205,
    ElnovioImport = ElnovioSQLOut,
    EnterpriesManager = 3207,
    Exigo = 3208,
    FileIn = FileInFileOutG,
    LawDleDaily = 3210,
    LawTexasDMS = 3211,
    SaPPload = 3212,
    ShedManager = 3213,
    TexasDMS = 3214,
    TexasDMS123 = 3215,
    AxaptaV1 = AxaptaInAxaptaOutV1,
    AxaptaV2 = AxaptaInAxaptaOutV2,
    CallerenExport = FileInFileOutCalleren,
    DailyUploadFINDER = FINDER,
    DailyUploadJSO = JSO,
    DrataTraFTP = DrataTra,
    FENVOVEL = FileInFileOutFENVOVEL,
    FinderDaily = FINDER,
    JsoDaily = JSO,
    LawBWI = BWI,
    LawJsoDaily = JSO,
    LawSpectrum = Spectrum,
    OtherCarillon = Carillon,
    LawTexasDPS = TexasDPS,
    LeadsOlineFTP = LeadsOnlineFTP,
    NMDaily = NewMexico,
    NorthFloridaPawnNetwork = NFPN,
    OhioDPSDailyUpload = OhioDPS,
    PA = PASql,
    PKLWS = PKLWSInOut,
    SAP = SAPXML,
    SaltWorks = Saltworks,
    Sitos = SitosTxtInOut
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
    Card,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    Flags = 5,
    UsePayment = 6,
    NoPayment = None
}

/// <summary>
/// Get inv no from
/// </summary>
public enum GetInvoiceNumbersFrom
{
    Empty,
    Export,
    Telretia_Invoice,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    InvoicesTable = 3,
    InvoiceIDs = 4,
    StartingInvoiceNumber = 5,
    Database = 6,
    GateSystem = 7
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
    RefNo,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    Link = 5,
    GetClientNamesFromAddress1 = Address1,
    GetClientNamesFromFax2 = Fax2,
    GetClientNamesFromNameAndProject = ClientName_ProjectName,
    GetClientNamesFromRefNo = RefNo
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
    RefNo,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    ProductTypes = 6,
    AccountFieldInItems = 7,
    Link = 8,
    ProductAccountField = 9,
    ProductGroup = 10,
    ProductGroups = 11,
    QBClass = 12,
    QBHierarchy = 13,
    QuickBooksExportCode = 14,
    Account = AccountNo,
    GetProductNamesFromAccountNo = AccountNo,
    GetProductNamesFromGroup = ProductGroup_ProductName,
    GetProductNamesFromRefNo = RefNo,
    GetProductNamesFromRemarks = Remarks,
    GetProductNamesFromType = ProductType_ProductName,
    ProductGroupAndProductItem = ProductGroup_ProductName,
    ProductTypeAndProductItem = ProductType_ProductName,
    RemarksInProducts = Remarks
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
    StorageOnScale = 2,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    Silo = 3,
    Bucket = 4,
    Item = 5,
    Money = 6,
    Custom = 7,
    Primary = 8,
    Scale = StorageOnScale
}

/// <summary>
/// Unit category
/// </summary>
public enum UnitCategory
{
    Weight,
    M3Stk,
    Volume,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    NotSelected = Weight,
    NonMetric = 4,
    Area = 5,
    Length = 6,
    MEASURE = 7,
    Mass = Weight,
    NetWeight = Weight,
    Count = M3Stk,
    Weighting = Weight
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
    Synevel,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    ScrapMetal = 6,
    Agriculture = 7,
    WasteManagement = 8,
    SupplierDepartment = 9,
    AsphaltSC = 10,
    SunFlower = 11,
    Drinking_water = 12,
    PublicWeighingStationPhaseII = 13,
    Remote = 14,
    TelreTia = 15,
    AnonymousWaste = 16,
    AppSettings = 17,
    BatchStation = 18,
    CleanWaterDepartment = 19,
    ClientDepartment = 20,
    Concrete = 21,
    FoodPickup = 22,
    Intake = 23,
    Laboratory = 24,
    Nope = 25,
    Truck = 26,
    WoodChipsDepartment = 27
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
    ProjectProduct,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    SKU = 5,
    GroupByProduct = Product,
    GroupByProjectProduct = ProjectProduct,
    ProjectProd = ProjectProduct,
    GroupByTicket = Ticket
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
    ProjectProduct,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    OneInvoicePerCustomerProject = 6,
    OneInvoicePerDispatch = 7,
    OneInvoicePerCustomer = Customer,
    OneInvoicePerTicket = Ticket,
    OneInvoicePerProduct = Product,
    OneInvoicePerProject = Project,
    OneInvoicePerProjectProduct = ProjectProduct
}

/// <summary>
/// The categories of products
/// </summary>
public enum ProductCategory
{
    None = 0,
    Product = 0,
    Transport,
    Service,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    Merchandise = 3,
    Goods = Product,
    MaterialProduct = Product,
    Fixed = Product,
    Weight = Product,
    Item = 8,
    OrdinaryArticle = 9,
    Tax = 10,
    TaxFee = 11,
    Combi = 12,
    Cubic = 13,
    IsMaterial = 14,
    Physical = Product,
    ProductWeighing = 16,
    Real = 17,
    Reject = 18,
    Tarra = Product,
    UsefulProduct = 20,
    Auction = 21,
    Bulk = 22,
    Derivative = 23,
    Goods1 = 24,
    Indefinido = 25,
    Order = Product,
    ServiceTax = 27,
    Sorting = 28,
    Unknown = 29,
    AggregateSalable = 30,
    M3 = 31,
    ToneKgs = 32,
    OtherRemHaul = 33,
    Normal = Product,
    TransportFee = Transport,
    Freight = Transport,
    PRODUCT = Product,
    Products = Product,
    TransportingService = Transport,
    Default = Product,
    ServiceProduct = Service,
    Standard = Product,
    TransportProduct = Transport
}

/// <summary>
/// Invoice Burn Out Limit
/// </summary>
public enum InvoiceTypes
{
    Ticket,
    Client,
    Project,
    ProjectPO,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    Cash = 4,
    Monthly = 5,
    Payment = 6,
    Transport = 7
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
    LogAll,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    Complete = 4,
    Simple = 5,
    Conversations = 6,
    ErrorsAndExports = 7,
    Minimal = 8,
    Fatal = 9,
    File = 10,
    FileAndEventLog = 11,
    Database = 12,
    Important = 13,
    Extreme = 14,
    Statistic = 15,
    ExchangeLog = 16,
    Highlevel = 17,
    Local = 18,
    SuccessAudit = 19,
    WithImages = 20,
    All = LogAll,
    FullLog = LogAll,
    ErrorOnly = LogOnlyErrors,
    ErrorsOnly = LogOnlyErrors,
    None = NoLog,
    Errors = LogOnlyErrors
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
    Weighing,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    None = 6,
    AdvancedInventory = 7,
    Opening = Initialize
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
    InOut,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    FirstWeighing = 4,
    SecondWeighing = 5,
    Unknown = 6,
    UseDefault = 7,
    Inbound_Outbound = InOut,
    Inbound = In,
    Outbound = Out,
    Both = InOut,
    Weighin = In,
    Weighout = Out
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
    HazardousWaste,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    ScrapCenter = 7,
    Purchase = 8,
    Bakery = 9,
    Wholesaler = 10,
    Recyclable = 11,
    Metal = 12,
    RecyclingCenter = 13,
    Scrap = 14,
    SrapDealer = 15,
    Weighbridge = 16,
    ArtisanScales = 17,
    CashSalesOnly = 18,
    Garage = 19,
    HardwareStore = 20,
    LandFill = 21,
    LivingAnimals = 22,
    Mobile_Waste_Entry = 23,
    MoistureReader = 24,
    Municipal = 25,
    OutgoingWeighing = 26,
    ReadyMix = 27,
    Sales = 28,
    Sorting = 29,
    Transportation = 30,
    TreatmentCenter = 31,
    AgriCentral = 32,
    BuySell = 33,
    Cleaning = 34,
    Commercial = 35,
    ConcreteHandler = 36,
    Crane = 37,
    Delivery = 38,
    Disposal = 39,
    Distribution = 40,
    EOP = 41,
    EstimaDirektAutovrek = 42,
    FeedMill = 43,
    Forwarder = 44,
    Grab = 45,
    HardwoodIn = 46,
    Haulers = 47,
    Industry = 48,
    Junkyard = 49,
    Laboratory = 50,
    Life_Tick = 51,
    Logistics = 52,
    OD03 = 53,
    ProductSales = 54,
    PublicWeighingStation = 55,
    Public_Waste = 56,
    QualityControl = 57,
    Quarry = 58,
    RMC_Plant = 59,
    Recipient = 60,
    RecyleIT = 61,
    RemaliDirekt = 62,
    SandAndGravel = 63,
    Wet = 64,
    Verifier = 65,
    Simple = 66,
    Silo = 67,
    Scrapyard = 68,
    SC02 = 69,
    Retailer = 70,
    Sales_Payment = 71,
    RECYCLING = Recycling,
    WasteManagement = Waste,
    Agriculture = Agricultural,
    Hazardous = HazardousWaste,
    Select = Generic,
    Transport = Transportation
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
    Product,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    Multiplemessages = 6,
    ByOrder = 7,
    Delivery = 8,
    Filled = 9,
    Invoice = 10,
    Order = 11,
    RFID = 12,
    SingleGroupEmail = 13,
    Workorder = 14,
    ClientName = Customer,
    ProjectClientName = Project,
    ByCustomer = Customer,
    ByProduct = Product,
    ByProject = Project,
    BySeller = Seller,
    ByVehicle = Vehicle,
    ProductName = Product,
    SupplierName = Seller,
    VehicleRegNo = Vehicle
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
    Advanced,
    // Names used by callers: a name for an existing member stands as an alias, others get the next free value.
    None = 3,
    Unlimited = 4
}

#endregion
