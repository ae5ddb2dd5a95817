/*
 * Maps one row of the Departments table onto properties through the PersistentObject column
 * indexer, where each property reads or writes one named column with a typed conversion. Company,
 * PostCode, PriceList and Campaign are held in fields and loaded by their ID column on first read;
 * their setters keep the object and its ID column in step. The enum settings come from
 * DBAccess.GetAppSetting rows tied to this department and are cached behind paired flags that
 * ClearCache resets. The running-number and check-number methods raise counters in the database
 * with UPDATE … OUTPUT statements, then copy the returned value into the in-memory column.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Text;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;


namespace TelreTia.Common.BusinessObjects
{
	public class Department : PersistentObject
	{
		/// <summary>
		/// The table name goes to the base constructor and to DBAccess.GetNextRefNo. The other
		/// constants are column names passed to the this[...] indexer, so each string value must
		/// match a real column.
		/// </summary>
		private const string			m_TableName					= "Departments";
		private const string			m_RefNo_ColumnName			= "RefNo";
		private const string			m_Name_ColumnName			= "Name";
		private const string			m_CompanyID_ColumnName		= "CompanyID";
		private const string			m_Address1_ColumnName		= "Address1";
		private const string			m_Address2_ColumnName		= "Address2";
		private const string			m_PostCodeID_ColumnName		= "PostCodeID";
		private const string			m_PostOffice_ColumnName		= "PostOffice";
		private const string			m_State_ColumnName			= "State";
		private const string			m_Tel1_ColumnName			= "Tel1";
		private const string			m_Tel2_ColumnName			= "Tel2";
		private const string			m_Fax1_ColumnName			= "Fax1";
		private const string			m_Fax2_ColumnName			= "Fax2";
		private const string			m_Email_ColumnName			= "Email";
		private const string			m_Web_ColumnName			= "Web";
		/// <summary>
		/// The stored column names here are spelled with a single r, unlike the constant and
		/// property names; only the string value reaches the indexer.
		/// </summary>
		private const string			m_QuarryNo_ColumnName		= "QuaryNo";
		private const string			m_QuarryLocationNo_ColumnName= "QuaryLocationNo";
		private const string			m_OrgNo_ColumnName			= "OrgNo";
		private const string			m_AccountNo_ColumnName		= "AccountNo";
		private const string			m_PriceListID_ColumnName	= "PriceListID";
		private const string			m_CampaignID_ColumnName		= "CampaignID";
		private const string			m_Remarks_ColumnName		= "Remarks";
		private const string			m_LastRunningNo_ColumnName	= "LastRunningNo";
		private const string			m_Certificate_ColumnName	= "Certificate";
        private const string			m_SQLServerName_ColumnName	= "SQLServerName";
        private const string			m_CheckPrinterName_ColumnName    = "CheckPrinterName";
        private const string            m_CheckAccountingNumber_ColumnName="CheckAccountingNumber";
        private const string            m_CheckRoutingNumber_ColumnName    = "CheckRoutingNumber";
        private const string            m_CheckThreshold_ColumnName     = "CheckThreshold";
        private const string            m_CheckSignature_ColumnName     = "CheckSignature";
        private const string            m_UsePrintChecks_ColumnName     = "UsePrintChecks";
        private const string            m_PromptUser_ColumnName         = "PromptUser";
        private const string            m_PaymentOption_ColumnName      = "PaymentOption";
        private const string            m_UseCreditCardProcessing_ColumnName = "UseCreditCardProcessing";
        private const string            m_APILoginKey_ColumnName        = "APILoginKey";
        private const string            m_TransactionKey_ColumnName     = "TransactionKey";
        private const string            m_ANETUsername_ColumnName       = "ANETUsername";
        private const string            m_ANETPassword_ColumnName       = "ANETPassword";
        private const string            m_CardProcessingType_ColumnName = "CardProcessingType";
        private const string            m_EnableCheckNumber_ColumnName  = "EnableCheckNumber";
        /// <summary>
        /// CurrentCheckNumber is the only column name declared public, so code outside this class
        /// can name that column.
        /// </summary>
        public const string             m_CurrentCheckNumber_ColumnName = "CurrentCheckNumber";
        private const string            m_SupervisorEmail_ColumnName    = "SupervisorEmail";
        private const string            m_AutoAddScheduledProducts_ColumnName = "AutoAddScheduledProducts";
        private const string            m_PointNPayUsername_ColumnName  = "PointNPayUsername";
        private const string            m_PointNPayPassword_ColumnName  = "PointNPayPassword";
        private const string            m_PointNPayPartnerCode_ColumnName = "PointNPayPartnerCode";
		/// <summary>
		/// Related objects start as null and are created on the first read of their property. They
		/// are loaded from the ID column only while the held instance still reports IsNew.
		/// </summary>
		private Company					m_Company					= null;
		private PostCode				m_PostCode					= null;
		private PriceList				m_PriceList					= null;
		private PriceList				m_Campaign					= null;
		/// <summary>
		/// These hold the parsed AppSettings values. Each one counts only while its matching flag
		/// below is true.
		/// </summary>
		private BusinessTypes			m_BusinessType;
		private SpecialTypes			m_SpecialType;
		private ExportTypes				m_ExportType;
		private ExportTypes				m_LawExportType;
		private GroupEmailTypes			m_GroupEmailType;
		private OneInvoicePer			m_OneInvoicePer;
		private GroupInvoiceLinesBy		m_GroupInvoiceLinesBy;
		private PaymentTypes			m_PaymentType;
		private GetProductNamesFrom		m_GetProductNamesFrom;
		private GetInvoiceNumbersFrom	m_GetInvoiceNumberFrom;
		private GetClientNamesFrom		m_GetClientNamesFrom;
		
		/// <summary>
		/// Each flag becomes true after the first read of its property. ClearCache sets all of them
		/// back to false, so the next read queries AppSettings again.
		/// </summary>
		private bool					m_BusinessTypeCached		= false;
		private bool					m_SpecialTypeCached			= false;
		private bool					m_ExportTypeCached			= false;
		private bool					m_LawExportTypeCached		= false;
		private bool					m_GroupEmailTypeCached		= false;
		private bool					m_OneInvoicePerCached		= false;
		private bool					m_GroupInvoiceLinesByCached	= false;
		private bool					m_PaymentTypeCached			= false;
		private bool					m_GetProductNamesFromCached	= false;
		private bool					m_GetInvoiceNumberFromCached= false;
		private bool					m_GetClientNamesFromCached	= false;
		
		/// <summary>
		/// Binds the instance to the "Departments" table. All columns start empty until a row is
		/// read or values are set.
		/// </summary>
		public Department() : base(m_TableName)
		{
		}

		/// <summary>
		/// RefNo
		/// </summary>
		public int RefNo
		{
			get
			{
				// Reading RefNo on a new department assigns the next number for its Company and
				// then restores IsDirty. Just looking at the value therefore does not mark the
				// record as changed.
				if (IsNew)
				{
					bool wasDirty = IsDirty;
					// This runs on every read while the record is new, so each read asks
					// GetNextRefNo again. It also reads the Company property, which may load the
					// company from its ID column first.
					this[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, Company);
					IsDirty = wasDirty;
				}
				return this[m_RefNo_ColumnName].ValueAsInt32();
			}
			set
			{
				// Setting RefNo writes the column directly. On a new record, the next read still
				// replaces it with GetNextRefNo's value.
				this[m_RefNo_ColumnName].Value = value;
			}
		}

		/// <summary>
		/// Name
		/// </summary>
		public string Name
		{
			get
			{
				return this[m_Name_ColumnName].ValueAsString();
			}
			set
			{
				this[m_Name_ColumnName].Value = value;
			}
		}

		/// <summary>
		/// Remarks
		/// </summary>
		public string Remarks
		{
			get
			{
				return this[m_Remarks_ColumnName].ValueAsString();
			}
			set
			{
				this[m_Remarks_ColumnName].Value = value;
			}
		}

		/// <summary>
		/// Address1
		/// </summary>
		public string Address1
		{
			get
			{
				return this[m_Address1_ColumnName].ValueAsString();
			}
			set
			{
				this[m_Address1_ColumnName].Value = value;
			}
		}

		/// <summary>
		/// Address2
		/// </summary>
		public string Address2
		{
			get
			{
				return this[m_Address2_ColumnName].ValueAsString();
			}
			set
			{
				this[m_Address2_ColumnName].Value = value;
			}
		}

		/// <summary>
		/// PostCode
		/// </summary>
		public PostCode PostCode
		{
			get
			{
				// A blank PostCode is returned rather than null when no post code is set. Callers
				// therefore always get an object, and must check IsNew or ID to tell whether a
				// post code is set.
				if (m_PostCode == null)
					m_PostCode = new PostCode();
				// The load happens only while the held object is new and the stored ID is
				// positive. With an ID of 0, the blank object is returned without a query.
				if (m_PostCode.IsNew && this[m_PostCodeID_ColumnName].ValueAsInt32() > 0)
				{
					m_PostCode.Read(this[m_PostCodeID_ColumnName].ValueAsInt32());
				}
				return m_PostCode;
			}
			set
			{
				// Clearing stores DBNull in the ID column and replaces the field with a blank
				// object. A later read then returns that blank object, which has nothing to load.
				if (value == null)
				{
					m_PostCode = new PostCode();
					this[m_PostCodeID_ColumnName].Value = DBNull.Value;
				}
				else
				{
					m_PostCode = value;
					// The ID is copied at the moment of assignment. The related object should
					// already have its ID when it is assigned.
					this[m_PostCodeID_ColumnName].Value = m_PostCode.ID;
				}
			}
		}

		/// <summary>
		/// PostOffice
		/// </summary>
		public string PostOffice
		{
			get
			{
				return this[m_PostOffice_ColumnName].ValueAsString();
			}
			set
			{
				this[m_PostOffice_ColumnName].Value = value;
			}
		}

		/// <summary>
		/// State
		/// </summary>
		public string State
		{
			get
			{
				return this[m_State_ColumnName].ValueAsString();
			}
			set
			{
				this[m_State_ColumnName].Value = value;
			}
		}

		/// <summary>
		/// Tel1
		/// </summary>
		public string Tel1
		{
			get
			{
				return this[m_Tel1_ColumnName].ValueAsString();
			}
			set
			{
				this[m_Tel1_ColumnName].Value = value;
			}
		}

		/// <summary>
		/// Tel2
		/// </summary>
		public string Tel2
		{
			get
			{
				return this[m_Tel2_ColumnName].ValueAsString();
			}
			set
			{
				this[m_Tel2_ColumnName].Value = value;
			}
		}

		/// <summary>
		/// Fax1
		/// </summary>
		public string Fax1
		{
			get
			{
				return this[m_Fax1_ColumnName].ValueAsString();
			}
			set
			{
				this[m_Fax1_ColumnName].Value = value;
			}
		}

		/// <summary>
		/// Fax2
		/// </summary>
		public string Fax2
		{
			get
			{
				return this[m_Fax2_ColumnName].ValueAsString();
			}
			set
			{
				this[m_Fax2_ColumnName].Value = value;
			}
		}

		/// <summary>
		/// Email
		/// </summary>
		public string Email
		{
			get
			{
				return this[m_Email_ColumnName].ValueAsString();
			}
			set
			{
				this[m_Email_ColumnName].Value = value;
			}
		}

		/// <summary>
		/// Web
		/// </summary>
		public string Web
		{
			get
			{
				return this[m_Web_ColumnName].ValueAsString();
			}
			set
			{
				this[m_Web_ColumnName].Value = value;
			}
		}

		/// <summary>
		/// AccountNo
		/// </summary>
		public string AccountNo
		{
			get
			{
				return this[m_AccountNo_ColumnName].ValueAsString();
			}
			set
			{
				this[m_AccountNo_ColumnName].Value = value;
			}
		}

		/// <summary>
		/// OrgNo
		/// </summary>
		public string OrgNo
		{
			get
			{
				return this[m_OrgNo_ColumnName].ValueAsString();
			}
			set
			{
				this[m_OrgNo_ColumnName].Value = value;
			}
		}

        /// <summary>
        /// This is a plain integer column with no lookup. The getter returns whatever ValueAsInt32
        /// makes of the stored value.
        /// </summary>
        public int QuarryNo
        {
            get
            {
                return this[m_QuarryNo_ColumnName].ValueAsInt32();
            }
            set
            {
                this[m_QuarryNo_ColumnName].Value = value;
            }
        }

        public int QuarryLocationNo
        {
            get
            {
                return this[m_QuarryLocationNo_ColumnName].ValueAsInt32();
            }
            set
            {
                this[m_QuarryLocationNo_ColumnName].Value = value;
            }
        }

		/// <summary>
		/// Company
		/// </summary>
		public Company Company
		{
			get
			{
				// Works the same way as PostCode. A blank Company stands in until CompanyID holds
				// a positive ID, and RefNo's getter depends on this property.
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
					this[m_CompanyID_ColumnName].Value = DBNull.Value;
				}
				else
				{
					m_Company = value;
					// After this, the department's CompanyID refers to the assigned company.
					this[m_CompanyID_ColumnName].Value = m_Company.ID;
				}
			}
		}

		/// <summary>
		/// Price List
		/// </summary>
		public PriceList PriceList
		{
			get
			{
				// PriceList and Campaign both hold a PriceList, but each is backed by its own ID
				// column and cache field. Setting one does not affect the other.
				if (m_PriceList == null)
					m_PriceList = new PriceList();
				if (m_PriceList.IsNew && this[m_PriceListID_ColumnName].ValueAsInt32() > 0)
				{
					m_PriceList.Read(this[m_PriceListID_ColumnName].ValueAsInt32());
				}
				return m_PriceList;
			}
			set
			{
				if (value == null)
				{
					m_PriceList = new PriceList();
					this[m_PriceListID_ColumnName].Value = DBNull.Value;
				}
				else
				{
					m_PriceList = value;
					this[m_PriceListID_ColumnName].Value = m_PriceList.ID;
				}
			}
		}

		/// <summary>
		/// Campaign
		/// </summary>
		public PriceList Campaign
		{
			get
			{
				if (m_Campaign == null)
					m_Campaign = new PriceList();
				// Loads the campaign price list from CampaignID under the same rule: only while
				// the cached object is new and the ID is positive.
				if (m_Campaign.IsNew && this[m_CampaignID_ColumnName].ValueAsInt32() > 0)
				{
					m_Campaign.Read(this[m_CampaignID_ColumnName].ValueAsInt32());
				}
				return m_Campaign;
			}
			set
			{
				if (value == null)
				{
					m_Campaign = new PriceList();
					this[m_CampaignID_ColumnName].Value = DBNull.Value;
				}
				else
				{
					m_Campaign = value;
					this[m_CampaignID_ColumnName].Value = m_Campaign.ID;
				}
			}
		}

		/// <summary>
		/// Local Running No
		/// </summary>
		public int LastRunningNo
		{
			get
			{
				// This is the copy held in this object. SaveAndGetLastRunningNo updates the
				// database row first and then sets this value, so a freshly read object may lag
				// behind other clients.
				return this[m_LastRunningNo_ColumnName].ValueAsInt32();
			}
			set
			{
				this[m_LastRunningNo_ColumnName].Value = value;
			}
		}

		public int LastRunningNoOnSQLServer
		{
			get
			{
				// Reads the "DepRunningNo" setting, passing Engine.SQLServerName. That is the same
				// value, trimmed, that SaveAndGetLastRunningNoEx matches as MachineID, so both
				// work on one counter.
				return Convert.ToInt32(DBAccess.GetAppSetting("DepRunningNo", 0, null, this, null, Engine.SQLServerName).Value);
			}
			set
			{
				// The setter writes the setting at once through AppSetting.Write. The value is
				// stored as a string, independent of saving the department.
				AppSetting aps = DBAccess.GetAppSetting("DepRunningNo", 0, null, this, null, Engine.SQLServerName);
				aps.Value = value.ToString();
				aps.Write();
			}
		}

		/// <summary>
		/// Certificate
		/// </summary>
		public string Certificate
		{
			get
			{
				return this[m_Certificate_ColumnName].ValueAsString();
			}
			set
			{
				this[m_Certificate_ColumnName].Value = value;
			}
		}

		/// <summary>
		/// Business type
		/// </summary>
		public BusinessTypes BusinessType
		{
			get
			{
				if (!m_BusinessTypeCached)
				{
					// int.Parse throws if the stored value is not an integer. The cast to the enum
					// does not check that the number is a defined member. The result is kept until
					// ClearCache.
					m_BusinessType = (BusinessTypes)int.Parse(DBAccess.GetAppSetting("BusinessType", 0, null, this, null).Value);
					m_BusinessTypeCached = true;
				}
				return m_BusinessType;
			}
		}
      
		/// <summary>
		/// Export type
		/// </summary>
		public ExportTypes ExportType
		{
			get
			{
				if (!m_ExportTypeCached)
				{
					// Same cached pattern. ExportType and LawExportType share the ExportTypes enum
					// but read separate settings.
					m_ExportType = (ExportTypes)int.Parse(DBAccess.GetAppSetting("ExportType", 0, null, this, null).Value);
					m_ExportTypeCached = true;
				}
				return m_ExportType;
			}
		}
		
		/// <summary>
		/// Law Export type
		/// </summary>
		public ExportTypes LawExportType
		{
			get
			{
				if (!m_LawExportTypeCached)
				{
					m_LawExportType = (ExportTypes)int.Parse(DBAccess.GetAppSetting("LawExportType", 0, null, this, null).Value);
					m_LawExportTypeCached = true;
				}
				return m_LawExportType;
			}
		}
		
		/// <summary>
		/// Special type
		/// </summary>
		public SpecialTypes SpecialType
		{
			get
			{
				if (!m_SpecialTypeCached)
				{
					// Read once per instance. Changes made in the database after the first read
					// are seen only after ClearCache.
					m_SpecialType = (SpecialTypes)int.Parse(DBAccess.GetAppSetting("SpecialType", 0, null, this, null).Value);
					m_SpecialTypeCached = true;
				}
				return m_SpecialType;
			}
		}
      
		/// <summary>
		/// Group Email type
		/// </summary>
		public GroupEmailTypes GroupEmailType
		{
			get
			{
				if (!m_GroupEmailTypeCached)
				{
					// Parsed and cached the same way as BusinessType, keyed by "GroupEmailType".
					m_GroupEmailType = (GroupEmailTypes)int.Parse(DBAccess.GetAppSetting("GroupEmailType", 0, null, this, null).Value);
					m_GroupEmailTypeCached = true;
				}
				return m_GroupEmailType;
			}
		}
		
		/// <summary>
		/// One invoice per type
		/// </summary>
		public OneInvoicePer OneInvoicePer
		{
			get
			{
				if (!m_OneInvoicePerCached)
				{
					// Cached per instance. A setting that is missing or not numeric makes
					// int.Parse throw on first access.
					m_OneInvoicePer = (OneInvoicePer)int.Parse(DBAccess.GetAppSetting("OneInvoicePer", 0, null, this, null).Value);
					m_OneInvoicePerCached = true;
				}
				return m_OneInvoicePer;
			}
		}
		
		/// <summary>
		/// GroupInvoiceLinesBy
		/// </summary>
		public GroupInvoiceLinesBy GroupInvoiceLinesBy
		{
			get
			{
				if (!m_GroupInvoiceLinesByCached)
				{
					// Parsed from the "GroupInvoiceLinesBy" setting and cached until ClearCache.
					m_GroupInvoiceLinesBy = (GroupInvoiceLinesBy)int.Parse(DBAccess.GetAppSetting("GroupInvoiceLinesBy", 0, null, this, null).Value);
					m_GroupInvoiceLinesByCached = true;
				}
				return m_GroupInvoiceLinesBy;
			}
		}

		/// <summary>
		/// SQLServerName
		/// </summary>
		public string SQLServerName
		{
			get
			{
				return this[m_SQLServerName_ColumnName].ValueAsString();
			}
			set
			{
				this[m_SQLServerName_ColumnName].Value = value;
			}
		}
		/// <summary>
		/// Check Printer Name
		/// </summary>
		public string CheckPrinterName
		{
			get
			{
				return this[m_CheckPrinterName_ColumnName].ValueAsString();
			}
			set
			{
				this[m_CheckPrinterName_ColumnName].Value = value;
			}
		}
		/// <summary>
		/// CurrentCheckNumber
		/// </summary>
		public int CurrentCheckNumber
		{
			get
			{
				// Returns the value in this object, which may be older than the database value.
				// SaveAndGetNextCheckNumber and SaveNewCheckNumber change the row directly with
				// SQL.
				return this[m_CurrentCheckNumber_ColumnName].ValueAsInt32();
			}
			set
			{
				this[m_CurrentCheckNumber_ColumnName].Value = value;
			}
		}
		/// <summary>
		/// Check Accounting Number
		/// </summary>
		public string CheckAccountingNumber
		{
			get
			{
				return this[m_CheckAccountingNumber_ColumnName].ValueAsString();
			}
			set
			{
				this[m_CheckAccountingNumber_ColumnName].Value = value;
			}
		}
		/// <summary>
		/// CheckRoutingNumber
		/// </summary>
		public string CheckRoutingNumber
		{
			get
			{
				return this[m_CheckRoutingNumber_ColumnName].ValueAsString();
			}
			set
			{
				this[m_CheckRoutingNumber_ColumnName].Value = value;
			}
		}
		/// <summary>
		/// Check Threshold amount
		/// </summary>
		public int CheckThreshold
		{
			get
			{
				// Stored and returned as a whole integer; there is no fractional part.
				return this[m_CheckThreshold_ColumnName].ValueAsInt32();
			}
			set
			{
				this[m_CheckThreshold_ColumnName].Value = value;
			}
		}
		/// <summary>
		/// Authorized Signature for checks
		/// </summary>
		public Bitmap CheckSignature
		{
			get
			{
				try
				{ 
					// The column holds the image bytes as a code page 1252 string, one character
					// per byte. Encoding back with the same code page restores the bytes. Any
					// exception, such as no data or data that is not an image, yields null.
					MemoryStream m = new MemoryStream(Encoding.GetEncoding(1252).GetBytes(this[m_CheckSignature_ColumnName].ValueAsString()));
					return new Bitmap(m); ;
				}
				catch
				{
					return null;
				}
			}
			set
			{
				try
				{

					MemoryStream m = new MemoryStream();
					// Encodes the image as PNG before it is turned into a string. A null value
					// throws inside the try and is swallowed, so the column keeps its previous
					// content.
					value.Save(m, System.Drawing.Imaging.ImageFormat.Png);
					byte[] myBuffer = m.GetBuffer();
					// Decoding with code page 1252 maps each byte to one character. The getter's
					// GetBytes call reverses this with the same code page.
					this[m_CheckSignature_ColumnName].Value = Encoding.GetEncoding(1252).GetString(myBuffer, 0, myBuffer.Length);
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Use PrintCheck 
		/// </summary>
		public bool UsePrintChecks
		{
			get
			{
				// ValueAsBoolean turns the column value into a bool. The same conversion backs
				// every bool property in this class.
				return this[m_UsePrintChecks_ColumnName].ValueAsBoolean();
			}
			set
			{
				this[m_UsePrintChecks_ColumnName].Value = value;
			}
		}

		/// <summary>
		/// Prompt User before printing Check 
		/// </summary>
		public bool PromptUser
		{
			get
			{
				return this[m_PromptUser_ColumnName].ValueAsBoolean();
			}
			set
			{
				this[m_PromptUser_ColumnName].Value = value;
			}
		}


        /// <summary>
        /// Enable editing the CheckNumber
        /// </summary>
        public bool EnableCheckNumber
        {
            get
            {
                return this[m_EnableCheckNumber_ColumnName].ValueAsBoolean();
            }
            set
            {
                this[m_EnableCheckNumber_ColumnName].Value = value;
            }
        }

        public bool PaymentOption
        {
            get
            {
                return this[m_PaymentOption_ColumnName].ValueAsBoolean();
            }
            set
            {
                this[m_PaymentOption_ColumnName].Value = value;
            }
        }

        public bool UseCreditCardProcessing
        {
            get
            {
                return this[m_UseCreditCardProcessing_ColumnName].ValueAsBoolean();
            }
            set
            {
                this[m_UseCreditCardProcessing_ColumnName].Value = value;
            }
        }

        public string APILoginKey
        {
            get
            {
                return this[m_APILoginKey_ColumnName].ValueAsString();
            }
            set
            {
                this[m_APILoginKey_ColumnName].Value = value;
            }
        }

        public string TransactionKey
        {
            get
            {
                return this[m_TransactionKey_ColumnName].ValueAsString();
            }
            set
            {
                this[m_TransactionKey_ColumnName].Value = value;
            }
        }

        public string ANETUsername
        {
            get
            {
                return this[m_ANETUsername_ColumnName].ValueAsString();
            }
            set
            {
                this[m_ANETUsername_ColumnName].Value = value;
            }
        }

        public string ANETPassword
        {
            get
            {
                return this[m_ANETPassword_ColumnName].ValueAsString();
            }
            set
            {
                this[m_ANETPassword_ColumnName].Value = value;
            }
        }

        /// <summary>
        /// Card Processing Type
        /// </summary>
        public Int32 CardProcessingType
        {
            get
            {
                // This is a plain integer column. No enum cast is applied here, unlike the
                // AppSettings-backed properties.
                return this[m_CardProcessingType_ColumnName].ValueAsInt32();
            }
            set
            {
                this[m_CardProcessingType_ColumnName].Value = value;
            }
        }

        /// <summary>
        /// Supervisor Email
        /// </summary>
        public string SupervisorEmail
        {
            get
            {
                return this[m_SupervisorEmail_ColumnName].ValueAsString();
            }
            set
            {
                this[m_SupervisorEmail_ColumnName].Value = value;
            }
        }
        /// <summary>
        /// Auto Add Scheduled Products
        /// </summary>
        public bool AutoAddScheduledProducts
        {
            get
            {
                return this[m_AutoAddScheduledProducts_ColumnName].ValueAsBoolean();
            }
            set
            {
                this[m_AutoAddScheduledProducts_ColumnName].Value = value;
            }
        }

        public string PointNPayUsername
        {
            get
            {
                return this[m_PointNPayUsername_ColumnName].ValueAsString();
            }
            set
            {
                this[m_PointNPayUsername_ColumnName].Value = value;
            }
        }

        public string PointNPayPassword
        {
            get
            {
                return this[m_PointNPayPassword_ColumnName].ValueAsString();
            }
            set
            {
                this[m_PointNPayPassword_ColumnName].Value = value;
            }
        }

        public string PointNPayPartnerCode
        {
            get
            {
                return this[m_PointNPayPartnerCode_ColumnName].ValueAsString();
            }
            set
            {
                this[m_PointNPayPartnerCode_ColumnName].Value = value;
            }
        }

		/// <summary>
		/// The department being worked in (BOLibrary.CurrentDepartment).
		/// </summary>
		public static Department CurrentDepartment
		{
			// A static shortcut to BOLibrary.CurrentDepartment. Properties that consult the
			// current department use that object, which may differ from this instance.
			get { return BOLibrary.CurrentDepartment; }
		}

		/// <summary>
		/// Card payment settings of this department (AppSettings rows for the department).
		/// </summary>
		public string TelreTiaPayMerchantID
		{
			// Not cached, so every read queries AppSettings. The same is true of the card fee and
			// authorization properties below.
			get { return DBAccess.GetAppSetting("TelreTiaPayMerchantID", string.Empty, null, this, null).Value; }
		}

		public CardProcessingFeeType CardProcessingFeeType
		{
			// Parsed on every access. A non-numeric stored value throws each time rather than
			// once.
			get { return (CardProcessingFeeType)int.Parse(DBAccess.GetAppSetting("CardProcessingFeeType", 0, null, this, null).Value); }
		}

		/// <summary>
		/// Percentage fee on card payments.
		/// </summary>
		public decimal CardProcessingFee
		{
			// Uses the invariant culture, so a stored "2.5" reads as 2.5 whatever the machine's
			// locale. A comma-decimal string such as "2,5" is not read as 2.5.
			get { return Convert.ToDecimal(DBAccess.GetAppSetting("CardProcessingFee", 0, null, this, null).Value, System.Globalization.CultureInfo.InvariantCulture); }
		}

		public decimal CardProcessingFlatFee
		{
			get { return Convert.ToDecimal(DBAccess.GetAppSetting("CardProcessingFlatFee", 0, null, this, null).Value, System.Globalization.CultureInfo.InvariantCulture); }
		}

		public bool TelreTiaPayEnableAuthorizations
		{
			// Only the exact string "1" counts as true. Values such as "True" or "yes" give false.
			get { return DBAccess.GetAppSetting("TelreTiaPayEnableAuthorizations", 0, null, this, null).Value == "1"; }
		}

		public bool TelretiaPayDuplicationProtection
		{
			get { return DBAccess.GetAppSetting("TelretiaPayDuplicationProtection", 0, null, this, null).Value == "1"; }
		}

		/// <summary>
		/// Payment type
		/// </summary>
		public PaymentTypes PaymentType
		{
			get
			{
				if (!m_PaymentTypeCached)
				{
					// The default argument is chosen from the current department's BusinessType,
					// not this instance's. For a Recycling current department the call passes 1,
					// otherwise 0.
					if(BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Recycling)
						m_PaymentType = (PaymentTypes)int.Parse(DBAccess.GetAppSetting("PaymentType", 1, null, this, null).Value);
					else
						m_PaymentType = (PaymentTypes)int.Parse(DBAccess.GetAppSetting("PaymentType", 0, null, this, null).Value);
					m_PaymentTypeCached = true;
				}
				return m_PaymentType;
			}
		}

		/// <summary>
		/// GetProductNamesFrom
		/// </summary>
		public GetProductNamesFrom GetProductNamesFrom
		{
			get
			{
				if (!m_GetProductNamesFromCached)
				{
					m_GetProductNamesFrom = (GetProductNamesFrom)int.Parse(DBAccess.GetAppSetting("GetProductNamesFrom", 0, null, this, null).Value);
					m_GetProductNamesFromCached = true;
				}
				return m_GetProductNamesFrom;
			}
		}

		/// <summary>
		/// GetInvoiceNumberFrom
		/// </summary>
		public GetInvoiceNumbersFrom GetInvoiceNumberFrom
		{
			get
			{
				if (!m_GetInvoiceNumberFromCached)
				{
				    // The auto-assign flag is read for the current department and converted with
				    // Convert.ToBoolean. That accepts "True" or "False" in any case and throws on
				    // other strings such as "1". The chosen branch decides whether 1 or 0 is
				    // passed for "GetInvoiceNumberFrom".
				    if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, BOLibrary.CurrentDepartment, null).Value))
				    {
				        m_GetInvoiceNumberFrom = (GetInvoiceNumbersFrom)int.Parse(DBAccess.GetAppSetting("GetInvoiceNumberFrom", 1, null, this, null).Value);
				    }
				    else
                    {
				        m_GetInvoiceNumberFrom = (GetInvoiceNumbersFrom)int.Parse(DBAccess.GetAppSetting("GetInvoiceNumberFrom", 0, null, this, null).Value);
                    }

					m_GetInvoiceNumberFromCached = true;
				}
				return m_GetInvoiceNumberFrom;
			}
		}
		
		/// <summary>
		/// GetClientNamesFrom
		/// </summary>
		public GetClientNamesFrom GetClientNamesFrom
		{
			get
			{
				if (!m_GetClientNamesFromCached)
				{
					// Cached per instance like the other enum settings, and reset by ClearCache.
					m_GetClientNamesFrom = (GetClientNamesFrom)int.Parse(DBAccess.GetAppSetting("GetClientNamesFrom", 0, null, this, null).Value);
					m_GetClientNamesFromCached = true;
				}
				return m_GetClientNamesFrom;
			}
		}
		

		/// <summary>
		/// ToString is used in ComboBoxes for Display..
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// A new department shows as an empty entry in combo boxes. Saved departments show
			// their Name.
			if(IsNew)
				return string.Empty;
			else
				return Name;
		}

		public GenericCollection GetPermissions(int userID)
		{
			GenericCollection userPermission = null;
			if (this.Company != null)
			{
				using (GenericCollection unitsCollection = new GenericCollection("QuickProfilePermissions"))
				{
					// Limits the rows to this department's ID, rows not marked deleted, and the
					// given user.
					System.Text.StringBuilder criteria = new System.Text.StringBuilder("DepartmentID = " + base.ID.ToString()
						+ " AND RecordDeleted=0 AND UserID = " + userID.ToString());
					criteria.Append(" AND UserID = " + userID.ToString());
					unitsCollection.Criteria = criteria.ToString();
					unitsCollection.ReadCollection(true);
					if (unitsCollection.Count > 0)
					{
						userPermission = new GenericCollection("QuickProfilePermissions");
						// Each row is copied into a new ProfilePermission bound to this
						// department. The collection that was read is disposed when the using
						// block ends, so only the copies leave the method.
						foreach (ProfilePermission objUnit in unitsCollection)
							userPermission.Add(new ProfilePermission(objUnit.Module,objUnit.Profile,this,objUnit.User,objUnit.Permission));
					}
				}
			}
			// Returns null, not an empty collection, when no permission rows match. Callers must
			// check for null.
			return userPermission;
		}

		/// <summary>
		/// Local Running No
		/// </summary>
        public int SaveAndGetLastRunningNo()
        {
            // The counter is stored on the department's own row, which a new department does not
            // have in the database yet.
            if (this.IsNew)
                throw new Exception("Cannot get deprunningno for a new department!");


            // On a replication subscriber, if the next number is already used by an order,
            // LastRunningNo is raised to the highest DeprunningNo among this department's orders.
            // For example, LastRunningNo 41 with orders 42 through 45 is set to 45, so the
            // increment below yields 46.
            if (Engine.IsReplicationSubscriber)
            {
                Engine.ExtecuteSQLReturnResult("IF EXISTS (SELECT * FROM Orders WHERE DepartmentID = " + this.ID.ToString() + " AND DeprunningNo = (SELECT isnull(max(LastRunningNo), 0) + 1 FROM Departments WHERE ID = " + this.ID.ToString() + ")) UPDATE Departments SET LastRunningNo = (SELECT max(DeprunningNo) FROM Orders WHERE DepartmentID = " + this.ID.ToString() + ") WHERE ID = " + this.ID.ToString());
            }

            string RefNo = string.Empty;
            // The WeighingSystem path takes a single increment and does not check the number
            // against existing orders.
            if (BOLibrary.CurrentApplication == TelreTiaApps.WeighingSystem)
                RefNo = Engine.ExtecuteSQLReturnResult("Declare @outputTable table (LastRunningNo Int); UPDATE Departments SET LastRunningNo = LastRunningNo + 1 OUTPUT INSERTED.LastRunningNo INTO @outputTable WHERE ID = " + this.ID.ToString() + " SELECT LastRunningNo from @outputTable");
            else
            {
                bool InUse = true;
                // Each pass consumes a number in the Departments row, so values skipped because an
                // order already holds them stay used up.
                while (InUse)
                {
                    // The increment and the read are one UPDATE with OUTPUT, so each client gets
                    // its own value. The Exists check below only guards against numbers that
                    // already sit on an order.
                    RefNo = Engine.ExtecuteSQLReturnResult("Declare @outputTable table (LastRunningNo Int); UPDATE Departments SET LastRunningNo = LastRunningNo + 1 OUTPUT INSERTED.LastRunningNo INTO @outputTable WHERE ID = " + this.ID.ToString() + " SELECT LastRunningNo from @outputTable");
                    InUse = Engine.Exists("Orders", string.Format("DepartmentID = {0} AND DepRunningNo = {1}", this.ID, RefNo));
                }
            }
            //Save the LastRunningNo

            LastRunningNo = Convert.ToInt32(RefNo);
            return LastRunningNo;
        }

		public int SaveAndGetLastRunningNoEx()
		{
			// Here the counter lives in the "DepRunningNo" app setting on Engine.SQLServerName
			// rather than in the Departments row. Each pass adds one to it, takes the new value,
			// and stops at the first value that no order of this department uses. Example: setting
			// 41 with orders 42 and 43 already present writes 42, then 43, then 44, and returns
			// 44.
			int Runno = 0;
			bool InUse = true;
			while (InUse)
			{
				// The add and the read are one UPDATE with OUTPUT, so two clients never get the
				// same value. A department without the setting yet starts it at 0 first.
				Runno = Convert.ToInt32(Order.Scalar("IF NOT EXISTS (SELECT * FROM AppSettings WHERE Name = 'DepRunningNo' AND RecordDeleted = 0 AND CompanyID IS NULL AND DepartmentID = @p0 AND UserID IS NULL AND MachineID = @p1) "
					+ "INSERT AppSettings (Name, MachineID, Value, DepartmentID) VALUES ('DepRunningNo', @p1, '0', @p0); "
					+ "UPDATE AppSettings SET Value = CAST(CAST(Value AS int) + 1 AS nvarchar(50)) OUTPUT INSERTED.Value WHERE Name = 'DepRunningNo' AND RecordDeleted = 0 AND CompanyID IS NULL AND DepartmentID = @p0 AND UserID IS NULL AND MachineID = @p1",
					this.ID, Engine.SQLServerName.Trim()));
				// Runno is formatted into the criteria as a plain integer. Exists reports whether
				// any order of this department already carries it.
				InUse = Engine.Exists("Orders",string.Format("DepartmentID = {0} AND DepRunningNo = {1}", this.ID, Runno));
			}
			// Unlike SaveAndGetLastRunningNo, this never touches the LastRunningNo column or any
			// property of this object; only the AppSettings row changes.
			return Runno;
		}

		public int GetNextBatchNumber()
		{
			int RefNo;
			// Takes the highest RefNo over all non-deleted BatchPayment rows, with no department
			// filter. For example, a top value of 57 gives 58. Nothing is written, so the number
			// is not reserved by this call.
			string LastRefNo = Engine.ExtecuteSQLReturnResult("SELECT TOP(1) RefNo FROM BatchPayment where RecordDeleted = 0 order by RefNo desc");
			// An empty result means no batch rows exist, and numbering starts at 1.
			if(LastRefNo == string.Empty)
				RefNo = 1;
			else
				RefNo = 1 + Convert.ToInt32(LastRefNo);
			// The check comes after the query, so a new department still runs the SELECT before
			// the exception is thrown.
			if (IsNew)
				throw new Exception("Cannot get next Batch Number for a new department!");
			return RefNo;
		}

        public int SaveAndGetNextCheckNumber()
        {
            // The number is incremented in place by the UPDATE below, which also returns the new
            // value, so two callers at once never get the same number. Example: a stored 1000
            // becomes 1001.
            int RefNo = 1 + Convert.ToInt32(Engine.ExtecuteSQLReturnResult("SELECT CurrentCheckNumber FROM Departments WHERE ID = " + this.ID.ToString()));
            if (this.IsNew)
                throw new Exception("Cannot get Check Number for a new department!");

            // The UPDATE both raises the counter and returns the new value through the OUTPUT
            // table. The value returned comes from here.
            string n = Engine.ExtecuteSQLReturnResult("Declare @outputTable table(CurrentCheckNumber Int);  UPDATE Departments SET CurrentCheckNumber = CurrentCheckNumber + 1 OUTPUT INSERTED.CurrentCheckNumber INTO @outputTable WHERE ID = " + this.ID.ToString() + " SELECT CurrentCheckNumber from @outputTable");

            //No uniquness checking. When using an external printer, it's not the app that printing the check, 
            //so we can't rely on the app to update the CurrentCheckNumber. We need to check the CurrentCheckNumber before 
            // printing the check.
            CurrentCheckNumber = Convert.ToInt32(n);

            // Returns the in-memory value just set from the database result.
            return CurrentCheckNumber;
        }

        public int SaveNewCheckNumber(int checkNumber)
        {
            // Overwrites the counter with the given number and reads back what the database
            // stored. For example, passing 2500 makes the next SaveAndGetNextCheckNumber return
            // 2501. The in-memory CurrentCheckNumber is not changed here.
            string currentCheckNumber = Engine.ExtecuteSQLReturnResult("Declare @outputTable table(CurrentCheckNumber Int);  UPDATE Departments SET CurrentCheckNumber = " + checkNumber.ToString() + " OUTPUT INSERTED.CurrentCheckNumber INTO @outputTable WHERE ID = " + this.ID.ToString() + " SELECT CurrentCheckNumber from @outputTable");
            int newCheckNumber;
            try
            {
                // An empty result means the UPDATE matched no row. It is reported as a
                // FormatException, the same as non-numeric text.
                if(String.IsNullOrEmpty(currentCheckNumber))
                {
                    throw new FormatException();
                }
                // Convert.ToInt32 throws FormatException for non-numeric text and
                // OverflowException outside the int range. Both exceptions reach the caller.
                newCheckNumber = Convert.ToInt32(currentCheckNumber);
            }
            catch (FormatException)
            {
                throw;
            }
            catch (OverflowException)
            {
                throw;
            }

            return newCheckNumber;
        }

		public void ClearCache()
		{
			// Only the flags are reset. The old values stay in their fields but are ignored until
			// the next read replaces them.
			m_BusinessTypeCached			= false;
			m_SpecialTypeCached				= false;
			m_ExportTypeCached				= false;
			m_LawExportTypeCached			= false;
			m_GroupEmailTypeCached			= false;
			m_OneInvoicePerCached			= false;
			m_GroupInvoiceLinesByCached		= false;
			// Resetting this flag also lets PaymentType choose its default again from the current
			// department's BusinessType.
			m_PaymentTypeCached				= false;
			m_GetProductNamesFromCached		= false;
			m_GetInvoiceNumberFromCached	= false;
			m_GetClientNamesFromCached		= false;
		}

	}
} 
