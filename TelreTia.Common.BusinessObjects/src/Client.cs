/*
 * Maps one row of the Clients table onto typed properties, each reading or writing a named column
 * through the base class indexer and its ValueAs conversions. Related records (company, client
 * group, post code, price list, credit limit, supervisor department) are cached as lazily loaded
 * objects whose ID is copied into a foreign-key column when they are set. Child lists (projects,
 * vehicles, contacts) are read once on first access, using SQL criteria built from this client's
 * ID. The balance properties and validity checks query the database directly through DBAccess and
 * Engine. Write saves any touched group, price list and credit limit, then the client row, all in
 * one transaction, and detaches cards when the client is deleted.
 */
using System;
using System.Text;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// Implements ITimeScheduler through the ValidFrom/ValidTo/ValidDays/time properties, so
    /// IsValidOnDate can hand this client to TimeScheduler like any other scheduled object.
    /// </summary>
    public class Client : PersistentObject, ITimeScheduler
    {
        #region Data Members

        /// <summary>
        /// Table name passed to the base constructor, to GetNextRefNo and to GetClients; every
        /// column constant below names a column of this table.
        /// </summary>
        private const string m_TableName = "Clients";
        private const string m_RefNo_ColumnName = "RefNo";
        private const string m_CompanyID_ColumnName = "CompanyID";
        private const string m_ClientGroupId_ColumnName = "ClientGroupID";
        private const string m_ClientGroupFlag_ColumnName = "ClientGroupFlag";
        private const string m_Name_ColumnName = "Name";
        private const string m_Remarks_ColumnName = "Remarks";
        private const string m_Address1_ColumnName = "Address1";
        private const string m_Address2_ColumnName = "Address2";
        private const string m_PostCodeID_ColumnName = "PostCodeID";
        private const string m_PostOffice_ColumnName = "PostOffice";
        private const string m_State_ColumnName = "State";
        private const string m_Status_ColumnName = "Status";
        private const string m_Payment_ColumnName = "Payment";
        private const string m_Tel1_ColumnName = "Tel1";
        private const string m_Tel2_ColumnName = "Tel2";
        private const string m_Fax1_ColumnName = "Fax1";
        private const string m_Fax2_ColumnName = "Fax2";
        private const string m_Email_ColumnName = "Email";
        private const string m_Web_ColumnName = "Web";
        private const string m_PriceListId_ColumnName = "PriceListID";
        /// <summary>
        /// The ProjectsOff property is stored in the LocationsOff column, so a search by property
        /// name will not find this column in SQL.
        /// </summary>
        private const string m_ProjectsOff_ColumnName = "LocationsOff";
        private const string m_ContactNo1_ColumnName = "ContactNo1";
        private const string m_Balance_ColumnName = "Balance";
        private const string m_LastBalanceEdit_ColumnName = "LastBalanceEdit";
        private const string m_OrgNo_ColumnName = "OrgNo";
        private const string m_CreditLimitId_ColumnName = "CreditLimitID";
        private const string m_AccountNo_ColumnName = "AccountNo";
        private const string m_TermsOfPayment_ColumnName = "TermsOfPayment";
        private const string m_EcRemarks_ColumnName = "EcRemarks";
        private const string m_ValidFromDate_ColumnName = "ValidFromDate";
        private const string m_ValidToDate_ColumnName = "ValidToDate";
        private const string m_ValidDays_ColumnName = "ValidDays";
        private const string m_ValidFromTime_ColumnName = "ValidFromTime";
        private const string m_ValidToTime_ColumnName = "ValidToTime";
        private const string m_DisabledForThisSeason_ColumnName = "DisabledForThisSeason";
        private const string m_LastBarcodePrinted_ColumnName = "LastBarcodePrinted";
        private const string m_Editable_ColumnName = "Editable";
        private const string m_PrintPrice_ColumnName = "PrintPrice";
        private const string m_TradeRegNo_ColumnName = "TradeRegNo";
        private const string m_Bank_ColumnName = "Bank";
        private const string m_IBAN_ColumnName = "IBAN";
        /// <summary>
        /// The County property is stored in the CountyNo column.
        /// </summary>
        private const string m_County_ColumnName = "CountyNo";
        private const string m_Exportable_ColumnName = "Exportable";
        private const string m_TaxExempt_ColumnName = "TaxExempt";
        private const string m_VATPercent_ColumnName = "VATPercent";
        private const string m_DriversLicenseNbr_ColumnName = "DriversLicenseNbr";
        private const string m_DriversLicense_ColumnName = "DriversLicense";
        private const string m_DateOfBirth_ColumnName = "DateOfBirth";
        private const string m_Employeer_ColumnName = "Employeer";
        private const string m_EmployeerPhone_ColumnName = "EmployeerPhone"; 
        private const string m_Height_ColumnName = "Height";
        private const string m_Weight_ColumnName = "Weight";
        private const string m_EyeColor_ColumnName = "EyeColor";
        private const string m_HairColor_ColumnName = "HairColor";
        private const string m_Marks_ColumnName = "Marks";
        private const string m_Sex_ColumnName = "Sex";
        private const string m_Race_ColumnName = "Race";
        private const string m_FirstName_ColumnName = "FirstName";
        private const string m_MiddleName_ColumnName = "MiddleName";
        private const string m_LastName_ColumnName = "LastName";
        private const string m_CommercialAccount_ColumnName = "CommercialAccount";
        private const string m_PrintTicket_ColumnName = "PrintTicket";
        private const string m_IDExpiration_ColumnName = "IDExpiration";
        private const string m_SupervisorEmail_ColumnName = "SupervisorEmail";
        private const string m_SupervisorDepartmentID_ColumnName = "SupervisorDepartmentID";
        private const string m_AutoAddScheduledProducts_ColumnName = "AutoAddScheduledProducts";
        private const string m_SupervisorEmailSentDate_ColumnName = "SupervisorEmailSentDate";
        private const string m_DLType_ColumnName = "DLType";
        private const string m_CTCNumber_ColumnName = "CTCNumber";
        private const string m_CTCImage_ColumnName = "CTC_Image";
        private const string m_PayMethod_ColumnName = "PayMethod";
        private const string m_DriversLicenseID_ColumnName = "DriversLicenseID";
        private const string m_TicketTemplate_ColumnName = "TicketTemplate";
        private const string m_ProfessionalLicenseImage_ColumnName = "ProfessionalLicenseImage";
        private const string m_EmailInvoice_ColumnName = "EmailInvoice";
        private const string m_AccountId_ColumnName = "AccountId";


        /// <summary>
        /// Cached related objects, null until their property is first read or set. Each getter
        /// replaces null with an empty new instance and reads it from the database only while that
        /// instance is still new and the stored ID is positive. A zero or missing ID therefore
        /// yields an empty, unsaved object, never null.
        /// </summary>
        private Company m_Company = null;
        private PostCode m_PostCode = null;
        private ClientGroup m_ClientGroup = null;
        private PriceList m_PriceList = null;
        private DriversLicense m_DriversLicense = null;
        private CreditLimit m_CreditLimit = null;

        /// <summary>
        /// Child lists are read once, on first access, and kept until replaced through their
        /// setter. They do not refresh when the underlying rows change later, so assign null to
        /// force a fresh read.
        /// </summary>
        private GenericCollection m_Projects = null;
        private GenericCollection m_Vehicles = null;
        private GenericCollection m_Contacts = null;

        private Department m_SupervisorDepartment = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Setting the default client type writes a column. IsDirty is reset afterwards so that a
        /// new client carrying only this default counts as unchanged.
        /// </summary>
        public Client() : base(m_TableName)
        {
            ClientType = ClientType.Customer;
            IsDirty = false;
        }

        #endregion

        #region Public Properties

        public long RefNo 
        { 
            get
            {
                // For a new client without a positive number, merely reading RefNo reserves the
                // next reference number and stores it in the column. The number is drawn for
                // BOLibrary.CurrentCompany, not for this client's own Company.
                if (IsNew && this[m_RefNo_ColumnName].ValueAsInt64() <= 0)
                {
                    // IsDirty is saved and restored around the assignment, so reading RefNo does
                    // not flag the object as edited.
                    bool wasDirty = IsDirty;
                    this[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, BOLibrary.CurrentCompany);
                    IsDirty = wasDirty;
                }
                return this[m_RefNo_ColumnName].ValueAsInt64();
            }
            set
            {
                this[m_RefNo_ColumnName].Value = value;
            }
        }
        public Company Company 
        { 
            get 
            {
                // The company is loaded only while the cached object is still new. Once loaded, it
                // is not re-read even if CompanyID is later changed directly through the indexer
                // rather than through this setter.
                if (m_Company == null) m_Company = new Company();
                if (m_Company.IsNew && this[m_CompanyID_ColumnName].ValueAsInt32() > 0)
                {
                    m_Company.Read(this[m_CompanyID_ColumnName].ValueAsInt32());
                }
                return m_Company;
            }
            set 
            { 
                // Setting null stores DBNull in CompanyID and caches a blank Company, so later
                // reads return an empty object instead of null. Setting a company copies the ID it
                // has at the time of the call.
                if (value == null)
                {
                    m_Company = new Company();
                    this[m_CompanyID_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_Company = value;
                    this[m_CompanyID_ColumnName].Value = m_Company.ID;
                }
            }
        }
        public ClientGroup ClientGroup 
        { 
            get
            {
                // Same lazy-load pattern as Company. Unlike Company, a group cached here is also
                // saved by Write.
                if (m_ClientGroup == null) m_ClientGroup = new ClientGroup();
                if (m_ClientGroup.IsNew && this[m_ClientGroupId_ColumnName].ValueAsInt32() > 0)
                {
                    m_ClientGroup.Read(this[m_ClientGroupId_ColumnName].ValueAsInt32());
                }
                return m_ClientGroup;
            }
            set
            {
                if (value == null)
                {
                    m_ClientGroup = new ClientGroup();
                    this[m_ClientGroupId_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_ClientGroup = value;
                    this[m_ClientGroupId_ColumnName].Value = m_ClientGroup.ID;
                }
            }
        }
        public bool ClientGroupFlag 
        {
            get { return this[m_ClientGroupFlag_ColumnName].ValueAsBoolean(); }
            set { this[m_ClientGroupFlag_ColumnName].Value = value; }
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
        public string EcRemarks
        {
            get { return this[m_EcRemarks_ColumnName].ValueAsString(); }
            set { this[m_EcRemarks_ColumnName].Value = value; }
        }
        public string Address1 
        {
            get { return this[m_Address1_ColumnName].ValueAsString(); }
            set { this[m_Address1_ColumnName].Value = value; }
        }
        public string Address2
        {
            get { return this[m_Address2_ColumnName].ValueAsString(); }
            set { this[m_Address2_ColumnName].Value = value; }
        }
        public PostCode PostCode 
        { 
            get
            {
                // Same lazy-load pattern as Company. Write does not save a post code, so changes
                // to it must be written separately.
                if (m_PostCode == null) m_PostCode = new PostCode();
                if (m_PostCode.IsNew && this[m_PostCodeID_ColumnName].ValueAsInt32() > 0)
                {
                    m_PostCode.Read(this[m_PostCodeID_ColumnName].ValueAsInt32());
                }
                return m_PostCode;
            }
            set
            {
                if (value == null)
                {
                    m_PostCode = new PostCode();
                    this[m_PostCodeID_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_PostCode = value;
                    this[m_PostCodeID_ColumnName].Value = m_PostCode.ID;
                }
            }
        }
        public string PostOffice 
        {
            get { return this[m_PostOffice_ColumnName].ValueAsString(); }
            set { this[m_PostOffice_ColumnName].Value = value; }
        }
        public string State 
        {
            get { return this[m_State_ColumnName].ValueAsString(); }
            set { this[m_State_ColumnName].Value = value; }
        }
        public int County 
        {
            get { return this[m_County_ColumnName].ValueAsInt32(); }
            set { this[m_County_ColumnName].Value = value; }
        }
        public ClientType ClientType 
        {
            // Stored in the Status column as the enum's integer value. The cast does not check the
            // value, so an unknown integer yields an undefined ClientType rather than an error.
            get { return (ClientType)this[m_Status_ColumnName].ValueAsInt32(); }
            set { this[m_Status_ColumnName].Value = value; }
        }
        public PayMethod PayMethod
        {
            // Stored as an integer and cast back without a range check, the same as ClientType.
            get { return (PayMethod) this[m_PayMethod_ColumnName].ValueAsInt32(); }
            set { this[m_PayMethod_ColumnName].Value = value; }
        }

        public bool Payment 
        {
            get { return this[m_Payment_ColumnName].ValueAsBoolean(); }
            set { this[m_Payment_ColumnName].Value = value; }
        }
        public bool PrintPrice
        {
            get { return this[m_PrintPrice_ColumnName].ValueAsBoolean(); }
            set { this[m_PrintPrice_ColumnName].Value = value; }
        }
        public string Tel1 
        {
            get { return this[m_Tel1_ColumnName].ValueAsString(); }
            set { this[m_Tel1_ColumnName].Value = value; }
        }
        public string Tel2 
        {
            get { return this[m_Tel2_ColumnName].ValueAsString(); }
            set { this[m_Tel2_ColumnName].Value = value; }
        }
        public string Fax1 
        {
            get { return this[m_Fax1_ColumnName].ValueAsString(); }
            set { this[m_Fax1_ColumnName].Value = value; }
        }
        public string Fax2 
        {
            get { return this[m_Fax2_ColumnName].ValueAsString(); }
            set { this[m_Fax2_ColumnName].Value = value; }
        }
        public string Email 
        {
            get { return this[m_Email_ColumnName].ValueAsString(); }
            set { this[m_Email_ColumnName].Value = value; }
        }
        public string Web 
        {
            get { return this[m_Web_ColumnName].ValueAsString(); }
            set { this[m_Web_ColumnName].Value = value; }
        }
        public PriceList PriceList
        {
            get
            {
                // Same lazy-load pattern as Company. A price list cached here is written by Write
                // before the client row.
                if (m_PriceList == null) m_PriceList = new PriceList();
                if (m_PriceList.IsNew && this[m_PriceListId_ColumnName].ValueAsInt32() > 0)
                {
                    m_PriceList.Read(this[m_PriceListId_ColumnName].ValueAsInt32());
                }
                return m_PriceList;
            }
            set
            { 
                if (value == null)
                {
                    m_PriceList = new PriceList();
                    this[m_PriceListId_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_PriceList = value;
                    this[m_PriceListId_ColumnName].Value = m_PriceList.ID;
                }
            }
        }
        public bool ProjectsOff 
        {
            get { return this[m_ProjectsOff_ColumnName].ValueAsBoolean(); }
            set { this[m_ProjectsOff_ColumnName].Value = value; }
        }
        public string ContactNo1 
        {
            get { return this[m_ContactNo1_ColumnName].ValueAsString(); }
            set { this[m_ContactNo1_ColumnName].Value = value; }            
        }
        public decimal Balance 
        {
            get { return this[m_Balance_ColumnName].ValueAsDecimal(); }
            set { this[m_Balance_ColumnName].Value = value; }
        }
        /// <summary>
        /// Cutoff used by BalanceOnDate and BalanceOnDateNotExported: only orders after this moment
        /// are summed.
        /// </summary>
        public DateTime LastBalanceEdit 
        {
            get { return this[m_LastBalanceEdit_ColumnName].ValueAsDate(); }
            set { this[m_LastBalanceEdit_ColumnName].Value = value; }
        }
        public CreditLimit CreditLimit 
        {
            get
            {
                // Same lazy-load pattern as Company. A credit limit cached here is written by
                // Write before the client row.
                if (m_CreditLimit == null) m_CreditLimit = new CreditLimit();
                if (m_CreditLimit.IsNew && this[m_CreditLimitId_ColumnName].ValueAsInt32() > 0)
                {
                    m_CreditLimit.Read(this[m_CreditLimitId_ColumnName].ValueAsInt32());
                }
                return m_CreditLimit;
            }
            set
            {
                if (value == null)
                {
                    m_CreditLimit = new CreditLimit();
                    this[m_CreditLimitId_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_CreditLimit = value;
                    this[m_CreditLimitId_ColumnName].Value = m_CreditLimit.ID;
                }
            }
        }
        public int AccountNo
        {
            get { return this[m_AccountNo_ColumnName].ValueAsInt32(); }
            set { this[m_AccountNo_ColumnName].Value = value; }
        }

        public string AccountId
        {
            get { return this[m_AccountId_ColumnName].ValueAsString(); }
            set { this[m_AccountId_ColumnName].Value = value; }
        }
        public int TermsOfPayment
        {
            get { return this[m_TermsOfPayment_ColumnName].ValueAsInt32(); }
            set { this[m_TermsOfPayment_ColumnName].Value = value; }
        }

        public GenericCollection Projects 
        { 
            get
            {
                // Built once per instance: the non-deleted projects whose ClientID is this
                // client's ID at the moment of first access. GetValidProjectsOnly and
                // BOLibrary.CurrentDepartment are read only at that moment, so changing them later
                // has no effect until the setter is given null.
                if (m_Projects == null)
                {
                    m_Projects = new GenericCollection("Projects");
                    m_Projects.Criteria = "RecordDeleted = 0 AND ClientID = " + this.ID.ToString();
                    if (GetValidProjectsOnly)
                    {
                        // Excludes any project of this client that has a non-deleted restriction
                        // row for the current department. For example, with client 7 and
                        // department 3, a project of client 7 listed in
                        // DepartmentProjectRestrictions for department 3 is left out.
                        m_Projects.Criteria += " AND ID NOT IN (SELECT ProjectID FROM DepartmentProjectRestrictions WHERE RecordDeleted = 0 AND ProjectID IN (SELECT ID FROM Projects WHERE ClientID = " + this.ID.ToString() + ") AND DepartmentId = " + BOLibrary.CurrentDepartment.ID.ToString() + ")";
                    }
                    m_Projects.ReadCollection();
                }
                return m_Projects;
            }
            set { m_Projects = value; }
        }
        public GenericCollection Vehicles
        {
            get
            {
                if (m_Vehicles == null)
                {
                    m_Vehicles = new GenericCollection("Vehicles");
                    // Vehicles are linked through OwnerID rather than ClientID.
                    m_Vehicles.Criteria = "RecordDeleted = 0 AND OwnerID = " + this.ID.ToString();
                    m_Vehicles.ReadCollection();
                }
                return m_Vehicles;
            }
            set
            {
                m_Vehicles = value;
            }
        }
        public decimal BalanceOnDate
        {
            // Sums order amounts from ViewNewOrderSum for this client with Status 2 and Payment 0
            // whose S2_DateTime lies after LastBalanceEdit. The sum is computed by the database on
            // every read and is neither cached nor added to Balance here.
            get
            {
                string format = "MM/dd/yyyy HH:mm";
                // The probe query is run only to see whether the database accepts a month-first
                // date literal. If it throws, the day-first 12-hour format is used for the cutoff
                // literal below instead. Any exception from the probe switches the format the same
                // way.
                try
                {
                    DBAccess.Exists("AppSettings", "RecordCreated < '" + new DateTime(2011, 01, 31).ToString(format) + "'");
                }
                catch 
                {
                    format = "dd/MM/yyyy hh:mm tt";
                }

                // VATAddon is added per row only when BOLibrary.BalanceIncludesVAT is set, and
                // isnull turns missing amounts into zero so that one null column does not null the
                // row. A LastBalanceEdit of DateTime.MinValue is replaced by 1 January 1900, so a
                // client never balanced sums every matching order after that day. The invariant
                // culture keeps the separators in the literal independent of the machine's
                // culture.
                return DBAccess.GetSum(
                    "ViewNewOrderSum",
                    "isnull(BaseSum, 0)" + (BOLibrary.BalanceIncludesVAT ? " + isnull(VATAddon, 0)" : string.Empty),
                    "Status = 2 AND Payment = 0 AND ClientId = " + this.ID.ToString() + 
                    " AND S2_DateTime > '" + (this.LastBalanceEdit == DateTime.MinValue ? new DateTime(1900, 1, 1) : this.LastBalanceEdit).ToString(format, System.Globalization.CultureInfo.InvariantCulture) + "'"
                    );
            }
        }
        public decimal BalanceOnDateNotExported
        {
            // Works like BalanceOnDate but counts only orders with no ExportedID. It also reads
            // this.Company, which may load the company from the database first.
            get
            {
                string format = "MM/dd/yyyy HH:mm";
                try
                {
                    DBAccess.Exists("AppSettings", "RecordCreated < '" + new DateTime(2011, 01, 31).ToString(format) + "'");
                }
                catch
                {
                    format = "dd/MM/yyyy hh:mm tt";
                }

                // Both candidate lower bounds are built as quoted literals in the format chosen by
                // the probe. The SQL CASE below picks between them.
                string lastBalanceEdit = "'" + (this.LastBalanceEdit == DateTime.MinValue ? new DateTime(1900, 1, 1) : this.LastBalanceEdit).ToString(format, System.Globalization.CultureInfo.InvariantCulture) + "'";
                string firstExportedDate = "'" + new DateTime(1900, 1, 1).ToString(format, System.Globalization.CultureInfo.InvariantCulture) + "'";

                // When no order of the client's company in Orders lacks an ExportedID, the cutoff
                // is LastBalanceEdit. Otherwise it is 1 January 1900, so every unexported order of
                // this client is counted regardless of LastBalanceEdit.
                return DBAccess.GetSum(
                    "ViewNewOrderSum",
                    "isnull(BaseSum, 0)" + (BOLibrary.BalanceIncludesVAT ? " + isnull(VATAddon, 0)" : string.Empty),
                    "Status = 2 AND ExportedID IS NULL AND Payment = 0 AND ClientId = " + this.ID.ToString() +
                    " AND S2_DateTime > CASE WHEN NOT EXISTS (SELECT * FROM Orders WHERE ExportedID IS NULL AND CompanyID = " + this.Company.ID.ToString() + ") THEN " + lastBalanceEdit + " ELSE " + firstExportedDate + " END"
                    );
            }
        }
        public bool DisabledForThisSeason
        {
            get { return this[m_DisabledForThisSeason_ColumnName].ValueAsBoolean(); }
            set { this[m_DisabledForThisSeason_ColumnName].Value = value; }
        }
        public int LastBarcodePrinted
        {
            get { return this[m_LastBarcodePrinted_ColumnName].ValueAsInt32(); }
            set { this[m_LastBarcodePrinted_ColumnName].Value = value; }
        }
        public bool Editable
        {
            get { return this[m_Editable_ColumnName].ValueAsBoolean(); }
            set { this[m_Editable_ColumnName].Value = value; }
        }
        public GenericCollection Contacts
        {
            get
            {
                // Non-deleted ClientContacts rows of this client, read once and cached like
                // Projects.
                if (m_Contacts == null)
                {
                    m_Contacts = new GenericCollection("ClientContacts");
                    m_Contacts.Criteria = "RecordDeleted = 0 AND ClientID = " + this.ID.ToString();
                    m_Contacts.ReadCollection();
                }
                return m_Contacts;
            }
            set
            {
                m_Contacts = value;
            }
        }
        public string TradeRegNo
        {
            get { return this[m_TradeRegNo_ColumnName].ValueAsString(); }
            set { this[m_TradeRegNo_ColumnName].Value = value; }
        }
        public string IBAN
        {
            get { return this[m_IBAN_ColumnName].ValueAsString(); }
            set { this[m_IBAN_ColumnName].Value = value; }
        }
        public string Bank
        {
            get { return this[m_Bank_ColumnName].ValueAsString(); }
            set { this[m_Bank_ColumnName].Value = value; }
        }
        public string OrgNo
        {
            get { return this[m_OrgNo_ColumnName].ValueAsString(); }
            set { this[m_OrgNo_ColumnName].Value = value; }
        }
        public bool Exportable
        {
            get { return this[m_Exportable_ColumnName].ValueAsBoolean(); }
            set { this[m_Exportable_ColumnName].Value = value; }
        }
       
        public bool TaxExempt
        {
            get { return this[m_TaxExempt_ColumnName].ValueAsBoolean(); }
            set { this[m_TaxExempt_ColumnName].Value = value; }
        }
        
        public decimal VATPercent
        {
            get { return this[m_VATPercent_ColumnName].ValueAsDecimal(); }
            set { this[m_VATPercent_ColumnName].Value = value; }
        }
        public string DriversLicenseNbr
        {
            get { return this[m_DriversLicenseNbr_ColumnName].ValueAsString(); }
            set { this[m_DriversLicenseNbr_ColumnName].Value = value; }
        }
        public string DriversLicense
        {
            get { return this[m_DriversLicense_ColumnName].ValueAsString(); }
            set { this[m_DriversLicense_ColumnName].Value = value; }
        }
        public DateTime DateOfBirth
        {
            get { return this[m_DateOfBirth_ColumnName].ValueAsDate(); }
            set { this[m_DateOfBirth_ColumnName].Value = value; }
        }
        public string Employeer
        {
            get { return this[m_Employeer_ColumnName].ValueAsString(); }
            set { this[m_Employeer_ColumnName].Value = value; }
        }
        public string EmployeerPhone
        {
            get { return this[m_EmployeerPhone_ColumnName].ValueAsString(); }
            set { this[m_EmployeerPhone_ColumnName].Value = value; }
        }
        public string Height
        {
            get { return this[m_Height_ColumnName].ValueAsString(); }
            set { this[m_Height_ColumnName].Value = value; }
        }
        public string Weight
        {
            get { return this[m_Weight_ColumnName].ValueAsString(); }
            set { this[m_Weight_ColumnName].Value = value; }
        }
        public string HairColor
        {
            get { return this[m_HairColor_ColumnName].ValueAsString(); }
            set { this[m_HairColor_ColumnName].Value = value; }
        }
        public string EyeColor
        {
            get { return this[m_EyeColor_ColumnName].ValueAsString(); }
            set { this[m_EyeColor_ColumnName].Value = value; }
        }
        public string Marks
        {
            get { return this[m_Marks_ColumnName].ValueAsString(); }
            set { this[m_Marks_ColumnName].Value = value; }
        }
        public string Sex
        {
            get { return this[m_Sex_ColumnName].ValueAsString(); }
            set { this[m_Sex_ColumnName].Value = value; }
        }
        public string Race
        {
            get { return this[m_Race_ColumnName].ValueAsString(); }
            set { this[m_Race_ColumnName].Value = value; }
        }
        public string FirstName
        {
            get { return this[m_FirstName_ColumnName].ValueAsString(); }
            set { this[m_FirstName_ColumnName].Value = value; }
        }
        public string MiddleName
        {
            get { return this[m_MiddleName_ColumnName].ValueAsString(); }
            set { this[m_MiddleName_ColumnName].Value = value; }
        }
        public string LastName
        {
            get { return this[m_LastName_ColumnName].ValueAsString(); }
            set { this[m_LastName_ColumnName].Value = value; }
        }
        public bool CommercialAccount
        {
            get { return this[m_CommercialAccount_ColumnName].ValueAsBoolean(); }
            set { this[m_CommercialAccount_ColumnName].Value = value; }
        }
        public bool PrintTicket
        {
            get { return this[m_PrintTicket_ColumnName].ValueAsBoolean(); }
            set { this[m_PrintTicket_ColumnName].Value = value; }
        }
        public DateTime IDExpiration
        {
            get { return this[m_IDExpiration_ColumnName].ValueAsDate(); }
            set { this[m_IDExpiration_ColumnName].Value = value; }
        }
        public string SupervisorEmail
        {
            get { return this[m_SupervisorEmail_ColumnName].ValueAsString(); }
            set { this[m_SupervisorEmail_ColumnName].Value = value; }
        }
        public Department SupervisorDepartment
        {
            get
            {
                if (m_SupervisorDepartment == null) m_SupervisorDepartment = new Department();
                if (m_SupervisorDepartment.IsNew && this[m_SupervisorDepartmentID_ColumnName].ValueAsInt32() > 0)
                {
                    m_SupervisorDepartment.Read(this[m_SupervisorDepartmentID_ColumnName].ValueAsInt32());
                }
                return m_SupervisorDepartment;
            }
            set
            {
                if (value == null)
                {
                    m_SupervisorDepartment = new Department();
                    this[m_SupervisorDepartmentID_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_SupervisorDepartment = value;
                    this[m_SupervisorDepartmentID_ColumnName].Value = m_SupervisorDepartment.ID;
                }
            }
        }
        public bool AutoAddScheduledProducts
        {
            get { return this[m_AutoAddScheduledProducts_ColumnName].ValueAsBoolean(); }
            set { this[m_AutoAddScheduledProducts_ColumnName].Value = value; }
        }
        public DateTime SupervisorEmailSentDate
        {
            get { return this[m_SupervisorEmailSentDate_ColumnName].ValueAsDate(); }
            set { this[m_SupervisorEmailSentDate_ColumnName].Value = value; }
        }
        public int DLType
        {
            get { return this[m_DLType_ColumnName].ValueAsInt32(); }
            set { this[m_DLType_ColumnName].Value = value; }
        }
        public string CTCNumber
        {
            get { return this[m_CTCNumber_ColumnName].ValueAsString(); }
            set { this[m_CTCNumber_ColumnName].Value = value; }
        }
        public string CTCImage
        {
            get { return this[m_CTCImage_ColumnName].ValueAsString(); }
            set { this[m_CTCImage_ColumnName].Value = value; }
        }

        /// <summary>
        /// Consulted only when Projects first builds its list, so it must be set before that first
        /// access.
        /// </summary>
        public bool GetValidProjectsOnly { get; set; }

        public int DriversLicenseID
        {
            get { return this[m_DriversLicenseID_ColumnName].ValueAsInt32(); }
            set { this[m_DriversLicenseID_ColumnName].Value = value; }
        }
        
        public string TicketTemplate
        {
            get { return this[m_TicketTemplate_ColumnName].ValueAsString(); }
            set { this[m_TicketTemplate_ColumnName].Value = value; }
        }
        
        public string ProfessionalLicenseImage
        {
            get { return this[m_ProfessionalLicenseImage_ColumnName].ValueAsString(); }
            set { this[m_ProfessionalLicenseImage_ColumnName].Value = value; }
        }
        public bool EmailInvoice
        {
            get { return this[m_EmailInvoice_ColumnName].ValueAsBoolean(); }
            set { this[m_EmailInvoice_ColumnName].Value = value; }
        }
        #endregion

        #region ITimeScheduler Members

        /// <summary>
        /// The scheduling columns are exposed through ITimeScheduler so that IsValidOnDate can pass
        /// this client to TimeScheduler.
        /// </summary>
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
        /// <summary>
        /// The from and to times are kept as strings, exactly as the column stores them, with no
        /// parsing in this class.
        /// </summary>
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

        #endregion

        #region Public Methods

        /// <summary>
        /// Delegates the whole date check to TimeScheduler, passing this client as the schedule.
        /// </summary>
        public bool IsValidOnDate(DateTime onDate)
        {
            return TimeScheduler.IsValidOnDate(this, onDate);
        }

        public bool IsValidOnCard(Card card)
        {
            // A client is valid on a card when the card has no filter row naming any client, or
            // when one of its filter rows names this client. For example, card 5 with rows for
            // clients 2 and 3 accepts client 3 but not client 4, while a card with no client rows
            // accepts every client. When the card has no client rows, the second query is skipped
            // by short-circuit.
            return !Engine.Exists("CardFilters", "CardID = " + card.ID.ToString() + " AND NOT ClientID IS NULL") ||
                Engine.Exists("CardFilters", "CardID = " + card.ID.ToString() + " AND ClientID = " + this.ID.ToString());
        }

        public bool IsValidOnDepartment(Department department)
        {
            // Works as a block list: the client is valid unless a non-deleted restriction row
            // links it to this department, so an absent row means the client is allowed.
            return !Engine.Exists("DepartmentClientRestrictions", "RecordDeleted = 0 AND ClientId = " + this.ID.ToString() + " AND DepartmentId = " + department.ID.ToString());
        }

        public GenericCollection ValidDepartments()
        {
            // Returns all non-deleted departments minus those with a non-deleted restriction for
            // this client, across every company. It returns the collection even when empty, unlike
            // GetClients.
            GenericCollection departments = new GenericCollection("Departments");
            departments.Criteria = "RecordDeleted = 0 AND ID NOT IN (SELECT DepartmentID FROM DepartmentClientRestrictions WHERE  ClientId = " + this.ID.ToString() +" AND RecordDeleted = 0)";
            departments.ReadCollection();
            return departments;
        }
        public GenericCollection ValidDepartments(Company company)
        {
            GenericCollection departments = new GenericCollection("Departments");
            // Same as the overload above, with an added CompanyID filter for the given company.
            departments.Criteria = "RecordDeleted = 0 AND ID NOT IN (SELECT DepartmentID FROM DepartmentClientRestrictions WHERE  ClientId = " + this.ID.ToString() + " AND RecordDeleted = 0) AND CompanyID = " + company.ID.ToString();
            departments.ReadCollection();
            return departments;
        }
        
        public override bool Write()
        {
            // Only related objects touched through their properties (non-null cache fields) are
            // saved, then the client row. Company, PostCode and SupervisorDepartment are never
            // saved here.
            bool result = true;

            try
            {
                // Results are combined with &=, so every Write still runs after one returns false,
                // and the method returns false if any did. A false result alone does not roll back
                // the transaction.
                Engine.BeginTransaction();

                // Going through the ClientGroup getter may first read the group from the database,
                // when the cached one is new and the stored ID is positive.
                if (m_ClientGroup != null) result &= ClientGroup.Write();
                if (m_PriceList != null) result &= PriceList.Write();
                if (m_CreditLimit != null) result &= CreditLimit.Write();

                result &= base.Write();

                // When the client is being deleted and already has a stored ID, cards pointing at
                // it get ClientID and ProjectID cleared in the same transaction, so they are not
                // left referring to the deleted client.
                if (ID > 0 && IsDeleted) 
                    Engine.ExtecuteSQLReturnResult(string.Format("UPDATE Cards SET ClientID = null, ProjectID = null WHERE ClientID = {0}", this.ID));
                Engine.CommitTransaction();
            }
            catch (Exception exc)
            {
                // Any exception rolls back everything done in this call, including the related
                // writes, and is rethrown to the caller.
                Engine.RollbackTransaction();
                throw exc;
            }

            return result;
        }

        public static GenericCollection GetClients(int? companyID, int? departmentID, string selectionCriteria, string orderColumns)
        {
            // Parts are joined with AND: non-deleted rows, the caller's criteria in parentheses
            // when given, the company when companyID has a value, and exclusion of clients
            // restricted in departmentID. For example, GetClients(1, 4, "Name LIKE 'A%'", "Name")
            // yields (RecordDeleted = 0) AND (Name LIKE 'A%') AND (CompanyID = 1) AND (Clients.ID
            // NOT IN (... Departmentid = 4)).
            StringBuilder criteria = new StringBuilder("(RecordDeleted = 0)");
            // selectionCriteria is inserted as written, so it must be valid SQL over the Clients
            // columns.
            criteria.Append(string.IsNullOrEmpty(selectionCriteria) ? "" : " AND (" + selectionCriteria + ")");
            if (companyID.HasValue)
            {
                criteria.Append(" AND (CompanyID = " + companyID.ToString() + ")");
            }
            if (departmentID.HasValue)
            {
                criteria.Append(" AND (Clients.ID NOT IN (SELECT ClientID FROM DepartmentClientRestrictions WHERE DepartmentClientRestrictions.RecordDeleted = 0 AND DepartmentClientRestrictions.Departmentid = " + departmentID.ToString() + "))");
            }
            GenericCollection clients = new GenericCollection(m_TableName);
            clients.Criteria = criteria.ToString();
            // When orderColumns is null or empty, the collection's default ordering is kept.
            if (!string.IsNullOrEmpty(orderColumns)) clients.OrderBy = orderColumns;
            clients.ReadCollection();
            // Returns null rather than an empty collection when nothing matches, so callers must
            // test for null before iterating.
            if (clients.Count == 0) clients = null;
            return clients;
        }

        public bool IsUnderAge()
        {
            DateTime today = DateTime.Today;
            // Starts from the difference in calendar years. For someone born in June and checked
            // in March fourteen years later, this gives 14.
            int age = today.Year - DateOfBirth.Year;
            bool result = false;

            // today.AddYears(-age) is today's date moved back into the birth year. If the birth
            // date is later than that, the birthday has not come yet this year, so the age drops
            // by one; in the June/March example 14 becomes 13.
            if (DateOfBirth > today.AddYears(-age)) age--;
            // Under age means strictly below BOLibrary.SellerMinimumAgeRequired; an age equal to
            // the minimum is not under age.
            if (age < BOLibrary.SellerMinimumAgeRequired) result = true; else result = false;

            return result;
        }

        #endregion

        #region Overrides

        public override string ToString()
        {
            // New clients show an empty string. Because the IsNew test comes first, displaying a
            // new client does not make the RefNo getter reserve a number. Stored clients show
            // "RefNo - Name", for example "1042 - Smith".
            return IsNew ? string.Empty : RefNo.ToString() + " - " + Name;
        }
        public override bool Equals(object obj)
        {
            // Equality is by ID only: two Client instances with the same ID are equal whatever
            // their column values. Null and objects of other types give false.
            bool result = false;

            if (obj != null)
                if (obj is Client)
                    result = (this.ID == (obj as Client).ID);

            return result;
        }

        #endregion
    }
}
