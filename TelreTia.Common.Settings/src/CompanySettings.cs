/*
 * Exposes one company's application settings as typed properties for a localized property grid.
 * Each property is backed by an AppSetting record that is read from the database only when the
 * property is first read. Every getter calls DBAccess.GetAppSetting with a key, a default and the
 * company, caches the returned record in its own field, and adds it to one shared collection.
 * Setters change only the cached record's Value. Save walks that collection and writes the dirty
 * records, Reset empties every cache so later reads go back to the database, and IsDirty reports
 * the collection's state.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Localization;
using System;
using System.Resources;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace TelreTia.Common.Settings
{
    /// <summary>
    /// The base class supplies Culture, ResMan and the Save, Reset and IsDirty members overridden
    /// here. One instance serves the single company passed to the constructor.
    /// </summary>
    public class CompanySettings : GlobalizedObject
    {
        #region Private variables declarations
        /// <summary>
        /// Company that every GetAppSetting call is scoped to. It is set once in the constructor
        /// and never replaced.
        /// </summary>
        private Company                         m_Company;
        /// <summary>
        /// Holds every AppSetting loaded so far, in the order their getters first ran. Save and
        /// IsDirty look only at records in here, so a setting whose getter never ran is never
        /// written.
        /// </summary>
        private GenericCollection               m_CompanySettings = new GenericCollection(typeof(AppSetting).Name);
        #region Machine AppSettings
        /// <summary>
        /// Cache for one setting: null means it has not yet been loaded, and Reset sets it back to
        /// null. Every AppSetting field below follows the same rule, and each one only enters
        /// m_CompanySettings when its getter loads it.
        /// </summary>
        private AppSetting                      m_ReportsURL = null;
        private AppSetting                      m_PrintStatus = null;
        private AppSetting                      m_Language = null;
        private AppSetting                      m_ShowPrices = null;
        private AppSetting                      m_ShowDepRunningNo = null;
        private AppSetting                      m_CanChangeDepartment = null;
        private AppSetting                      m_ReplicationRefNo = null;
        private AppSetting                      m_ReplicationWeighingNo = null;
        private AppSetting                      m_CreatePreordersOnPublication = null;
        private AppSetting                      m_AutoChangeDepartment = null;
        private AppSetting                      m_UseNotes2ForDeleted = null;
        private AppSetting                      m_BalanceIncludesVAT = null;
        private AppSetting                      m_WarnUnitPriceChanges = null;
        private AppSetting                      m_RestrictedPriceLists = null;
        private AppSetting                      m_RestrictedProjects = null;
        private AppSetting                      m_RestrictedTransportZones = null;
        private AppSetting                      m_LoadDataOnShow = null;
        private AppSetting                      m_CompaniesDetailsLink = null;
        private AppSetting                      m_DefaultCountry = null;
        private AppSetting                      m_UseInventory = null;
        private AppSetting                      m_AllowNegativeNetWeights = null;
        private AppSetting                      m_UseEnvironmentalDocs = null;
        private AppSetting                      m_AttachmentsPath = null;
        private AppSetting                      m_AllowDeleteNotClosed = null;
        /// <summary>
        /// Unlike its neighbours this is not an AppSetting but a nested object, built on demand,
        /// that shares m_CompanySettings.
        /// </summary>
        private RefNoRangesProperty             m_RefNoRangesProperty = null;
        private AppSetting                      m_AdvancedExternalOrders = null;
        private AppSetting                      m_AllowNegativeBalanceInventory = null;
        private AppSetting                      m_UseAdvancedPriceLists = null;
        #endregion Machine AppSettings
        #endregion

        #region Constructors and Destructors
        /// <summary>
        /// Only stores its arguments; no database access happens until a property getter runs.
        /// </summary>
        public CompanySettings(ResourceManager rm, CultureInfo culture, Company company)
        {
            // Culture and ResMan belong to the base class; RefNoRangesProperty is later built from
            // both.
            Culture = culture;
            ResMan  = rm;
            
            // Kept for every later GetAppSetting call, so all settings read through this instance
            // belong to this one company.
            m_Company = company;
        }
        #endregion Constructors and Destructors

        #region Public properities
        #region Machine specific global AppSettings
        #region CompanySettings_General
        /// <summary>
        /// Shown in the grid with FolderProperty as its UITypeEditor, so the value is edited
        /// through a folder picker. The resource keys give the caption, description and category
        /// text.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyAttribute("CompanySettings_AttachmentsPath_Name"
            , Description = "CompanySettings_AttachmentsPath_Description"
            , Category = "CompanySettings_General_Category")]
        [System.ComponentModel.Editor(typeof(FolderProperty), typeof(UITypeEditor))]
        [System.ComponentModel.Category("DepartmentSettings")]
        public string AttachmentsPath
        {
            get
            {
                if (m_AttachmentsPath == null)
                {
                    // Stored under the key MediaPath rather than a key matching the property name,
                    // with string.Empty passed as the default argument.
                    m_AttachmentsPath = DBAccess.GetAppSetting("MediaPath", string.Empty, m_Company, null, null);
                    // Registering the record here is what lets Save write it and IsDirty report
                    // it; a record loaded but not added would never be saved.
                    m_CompanySettings.Add(m_AttachmentsPath);
                }
                // Returns the record's text unchanged; no parsing is needed for string settings.
                return m_AttachmentsPath.Value;
            }
            set
            {
                // Writes into the record the getter cached, so the getter must have run since
                // construction or the last Reset. The value must not be null, since ToString is
                // called on it. Nothing reaches the database until Save.
                m_AttachmentsPath.Value = value.ToString();
            }
        }


        /// <summary>
        /// Follows the same lazy pattern as AttachmentsPath, under the key ReportsURL and without a
        /// custom editor.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyAttribute("CompanySettings_ReportsURL_Name"
            , Description = "CompanySettings_ReportsURL_Description"
            , Category = "CompanySettings_General_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public string ReportsURL
        {
            get
            {
                if (m_ReportsURL == null)
                {
                    // The empty string is passed as the default, as for the other string settings
                    // in this class.
                    m_ReportsURL = DBAccess.GetAppSetting("ReportsURL", string.Empty, m_Company, null, null);
                    m_CompanySettings.Add(m_ReportsURL);
                }
                return m_ReportsURL.Value;
            }
            set
            {
                // Same precondition as the other setters: the getter must have loaded m_ReportsURL
                // first.
                m_ReportsURL.Value = value.ToString();
            }
        }
        #endregion CompanySettings_General

        #region ApplicationSettings_Printer
        /// <summary>
        /// DefaultValue tells the property grid which value counts as unchanged. It matches the
        /// default passed to GetAppSetting below. This is the only flag here typed BooleanExtended,
        /// which has an Inherited member; the others use BooleanExtendedNoInherited.
        /// </summary>
        [Browsable(true)]
		[ReadOnly(false)]
        [DefaultValue(BooleanExtended.Inherited)]
        [GlobalizedPropertyAttribute("ApplicationSettings_PrintStatus_Name"
            , Description = "ApplicationSettings_PrintStatus_Description"
            , Category = "ApplicationSettings_Printer_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtended PrintStatus
        {
            get
            {
                if (m_PrintStatus == null)
                {
                    // The enum member's integer is passed as the default; the record's Value comes
                    // back as text.
                    m_PrintStatus = DBAccess.GetAppSetting("PrintStatus", (int)BooleanExtended.Inherited, m_Company, null, null);
                    m_CompanySettings.Add(m_PrintStatus);
                }
                // Parsed on every read, not once at load. Stored text that is not an integer makes
                // int.Parse throw FormatException. The enum cast accepts any integer, even one
                // that matches no member.
                return (BooleanExtended)int.Parse(m_PrintStatus.Value);
            }
            set
            {
                // Stores the member's integer as text. For example, a member whose value is 1
                // becomes "1", which the getter parses back to the same member.
                m_PrintStatus.Value       = Convert.ToString((int)value);
            }
        }
        #endregion ApplicationSettings_Printer

        #region CompanySettings_General
        /// <summary>
        /// Typed by the Languages enum with System as the default. Its Category attribute is
        /// DepartmentSettings, like AttachmentsPath and UseAdvancedPriceLists, while most other
        /// properties use CompanySettings.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyAttribute("UserSettings_Language_Name"
            , Description = "UserSettings_Language_Description"
            , Category = "ApplicationSettings_General_Category")]
        [System.ComponentModel.DefaultValue(Languages.System)]
        [System.ComponentModel.Category("DepartmentSettings")]
        public Languages Language
        {
            get
            {
                if (m_Language == null)
                {
                    // Read under the key Language with the integer of Languages.System as the
                    // default.
                    m_Language = DBAccess.GetAppSetting("Language", (int)Languages.System, m_Company, null, null);
                    m_CompanySettings.Add(m_Language);
                }
                // Same parse-then-cast path as the flag settings, so non-numeric stored text
                // throws here too.
                return (Languages)int.Parse(m_Language.Value);
            }
            set
            {
                // Changes only the in-memory record; Save writes it and then calls
                // SetLibrary.InitializeCultureInfo.
                m_Language.Value       = Convert.ToString((int)value);
            }
        }
        #endregion CompanySettings_General

        #region ApplicationSettings_UserInterface
		/// <summary>
		/// Two-state flag with Yes as both the grid default and the GetAppSetting default. The same
		/// get, parse and set pattern as PrintStatus applies.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.Yes)]
        [GlobalizedPropertyAttribute("ApplicationSettings_ShowPrices_Name"
            , Description = "ApplicationSettings_ShowPrices_Description"
            , Category = "ApplicationSettings_UserInterface_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtendedNoInherited ShowPrices
        {
            get
            {
                if (m_ShowPrices == null)
                {
                    // Key ShowPrices; the integer of Yes is the fallback passed in.
                    m_ShowPrices = DBAccess.GetAppSetting("ShowPrices", (int)BooleanExtendedNoInherited.Yes, m_Company, null, null);
                    m_CompanySettings.Add(m_ShowPrices);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_ShowPrices.Value);
            }
            set
            {
                // Requires the getter to have loaded m_ShowPrices first, as every setter here
                // does.
                m_ShowPrices.Value       = Convert.ToString((int)value);
            }
        }


		/// <summary>
		/// Flag read under the key AllowDeleteNotClosed, with No as both the grid default and the
		/// GetAppSetting default.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_AllowDeleteNotClosed_Name"
            , Description = "ApplicationSettings_AllowDeleteNotClosed_Description"
            , Category = "ApplicationSettings_General_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtendedNoInherited AllowDeleteNotClosed
        {
            get
            {
                if (m_AllowDeleteNotClosed == null)
                {
                    m_AllowDeleteNotClosed = DBAccess.GetAppSetting("AllowDeleteNotClosed", (int)BooleanExtendedNoInherited.No, m_Company, null, null);
                    m_CompanySettings.Add(m_AllowDeleteNotClosed);
                }
                // Parsed and cast on each read like the other flags.
                return (BooleanExtendedNoInherited)int.Parse(m_AllowDeleteNotClosed.Value);
            }
            set
            {
                m_AllowDeleteNotClosed.Value       = Convert.ToString((int)value);
            }
        }

		/// <summary>
		/// Flag under the key ShowDepRunningNo, defaulting to Yes.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.Yes)]
        [GlobalizedPropertyAttribute("ApplicationSettings_ShowDepRunningNo_Name"
            , Description = "ApplicationSettings_ShowDepRunningNo_Description"
            , Category = "ApplicationSettings_UserInterface_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtendedNoInherited ShowDepRunningNo
        {
            get
            {
                if (m_ShowDepRunningNo == null)
                {
                    m_ShowDepRunningNo = DBAccess.GetAppSetting("ShowDepRunningNo", (int)BooleanExtendedNoInherited.Yes, m_Company, null, null);
                    m_CompanySettings.Add(m_ShowDepRunningNo);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_ShowDepRunningNo.Value);
            }
            set
            {
                m_ShowDepRunningNo.Value       = Convert.ToString((int)value);
            }
        }

		/// <summary>
		/// Flag under the key CanChangeDepartment, defaulting to No.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_CanChangeDepartment_Name"
            , Description = "ApplicationSettings_CanChangeDepartment_Description"
            , Category = "ApplicationSettings_UserInterface_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtendedNoInherited CanChangeDepartment
        {
            get
            {
                if (m_CanChangeDepartment == null)
                {
                    // As with every getter, the record joins the shared collection only on this
                    // first load.
                    m_CanChangeDepartment = DBAccess.GetAppSetting("CanChangeDepartment", (int)BooleanExtendedNoInherited.No, m_Company, null, null);
                    m_CompanySettings.Add(m_CanChangeDepartment);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_CanChangeDepartment.Value);
            }
            set
            {
                m_CanChangeDepartment.Value       = Convert.ToString((int)value);
            }
        }
        #endregion ApplicationSettings_UserInterface

        #region ApplicationSettings_General
		/// <summary>
		/// Flag defaulting to Yes whose database key, ReplicationIDAsRefNo, differs from the
		/// property name. Code that searches by the property name will not find this key.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.Yes)]
        [GlobalizedPropertyAttribute("ApplicationSettings_ReplicationRefNo_Name"
            , Description = "ApplicationSettings_ReplicationRefNo_Description"
            , Category = "ApplicationSettings_General_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtendedNoInherited ReplicationRefNo
        {
            get
            {
                if (m_ReplicationRefNo == null)
                {
                    // The key string here, not the property name, is what identifies the stored
                    // record.
                    m_ReplicationRefNo = DBAccess.GetAppSetting("ReplicationIDAsRefNo", (int)BooleanExtendedNoInherited.Yes, m_Company, null, null);
                    m_CompanySettings.Add(m_ReplicationRefNo);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_ReplicationRefNo.Value);
            }
            set
            {
                m_ReplicationRefNo.Value       = Convert.ToString((int)value);
            }
        }

		/// <summary>
		/// Flag under the key ReplicationWeighingNo, defaulting to No.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_ReplicationWeighingNo_Name"
            , Description = "ApplicationSettings_ReplicationWeighingNo_Description"
            , Category = "ApplicationSettings_General_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtendedNoInherited ReplicationWeighingNo
        {
            get
            {
                if (m_ReplicationWeighingNo == null)
                {
                    m_ReplicationWeighingNo = DBAccess.GetAppSetting("ReplicationWeighingNo", (int)BooleanExtendedNoInherited.No, m_Company, null, null);
                    m_CompanySettings.Add(m_ReplicationWeighingNo);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_ReplicationWeighingNo.Value);
            }
            set
            {
                m_ReplicationWeighingNo.Value       = Convert.ToString((int)value);
            }
        }

		/// <summary>
		/// Browsable(false) hides this flag from the property grid. Code can still read and set it,
		/// and once read it is saved with the rest.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_CreatePreordersOnPublication_Name"
            , Description = "ApplicationSettings_CreatePreordersOnPublication_Description"
            , Category = "ApplicationSettings_General_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtendedNoInherited CreatePreordersOnPublication
        {
            // Loads the record under the key CreatePreordersOnPublication with No as the default,
            // the same way the visible flags do.
            get
            {
                if (m_CreatePreordersOnPublication == null)
                {
                    m_CreatePreordersOnPublication = DBAccess.GetAppSetting("CreatePreordersOnPublication", (int)BooleanExtendedNoInherited.No, m_Company, null, null);
                    m_CompanySettings.Add(m_CreatePreordersOnPublication);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_CreatePreordersOnPublication.Value);
            }
            set
            {
                m_CreatePreordersOnPublication.Value       = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// Flag under the key AutoChangeDepartment, defaulting to Yes.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(BooleanExtendedNoInherited.Yes)]
        [GlobalizedPropertyAttribute("ApplicationSettings_AutoChangeDepartment_Name"
            , Description = "ApplicationSettings_AutoChangeDepartment_Description"
            , Category = "ApplicationSettings_UserInterface_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtendedNoInherited AutoChangeDepartment
        {
            get
            {
                if (m_AutoChangeDepartment == null)
                {
                    m_AutoChangeDepartment = DBAccess.GetAppSetting("AutoChangeDepartment", (int)BooleanExtendedNoInherited.Yes, m_Company, null, null);
                    m_CompanySettings.Add(m_AutoChangeDepartment);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_AutoChangeDepartment.Value);
            }
            set
            {
                m_AutoChangeDepartment.Value       = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// Flag under the key UseNotes2ForDeleted, defaulting to No.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_UseNotes2ForDeleted_Name"
            , Description = "ApplicationSettings_UseNotes2ForDeleted_Description"
            , Category = "ApplicationSettings_UserInterface_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtendedNoInherited UseNotes2ForDeleted
        {
            get
            {
                if (m_UseNotes2ForDeleted == null)
                {
                    m_UseNotes2ForDeleted = DBAccess.GetAppSetting("UseNotes2ForDeleted", (int)BooleanExtendedNoInherited.No, m_Company, null, null);
                    m_CompanySettings.Add(m_UseNotes2ForDeleted);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_UseNotes2ForDeleted.Value);
            }
            set
            {
                m_UseNotes2ForDeleted.Value       = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// Flag under the key UseInventory, defaulting to No.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_UseInventory_Name"
            , Description = "ApplicationSettings_UseInventory_Description"
            , Category = "ApplicationSettings_General_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtendedNoInherited UseInventory
        {
            get
            {
                if (m_UseInventory == null)
                {
                    m_UseInventory = DBAccess.GetAppSetting("UseInventory", (int)BooleanExtendedNoInherited.No, m_Company, null, null);
                    m_CompanySettings.Add(m_UseInventory);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_UseInventory.Value);
            }
            set
            {
                m_UseInventory.Value       = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// Flag under the key BalanceIncludesVAT, defaulting to No.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_BalanceIncludesVAT_Name"
            , Description = "ApplicationSettings_BalanceIncludesVAT_Description"
            , Category = "ApplicationSettings_General_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtendedNoInherited BalanceIncludesVAT
        {
            get
            {
                if (m_BalanceIncludesVAT == null)
                {
                    m_BalanceIncludesVAT = DBAccess.GetAppSetting("BalanceIncludesVAT", (int)BooleanExtendedNoInherited.No, m_Company, null, null);
                    m_CompanySettings.Add(m_BalanceIncludesVAT);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_BalanceIncludesVAT.Value);
            }
            set
            {
                m_BalanceIncludesVAT.Value       = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// Flag under the key WarnUnitPriceChanges, defaulting to No.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_WarnUnitPriceChanges_Name"
            , Description = "ApplicationSettings_WarnUnitPriceChanges_Description"
            , Category = "ApplicationSettings_General_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtendedNoInherited WarnUnitPriceChanges
        {
            get
            {
                if (m_WarnUnitPriceChanges == null)
                {
                    m_WarnUnitPriceChanges = DBAccess.GetAppSetting("WarnUnitPriceChanges", (int)BooleanExtendedNoInherited.No, m_Company, null, null);
                    m_CompanySettings.Add(m_WarnUnitPriceChanges);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_WarnUnitPriceChanges.Value);
            }
            set
            {
                m_WarnUnitPriceChanges.Value       = Convert.ToString((int)value);
            }
        }

		/// <summary>
		/// Flag under the key RestrictedPriceLists, defaulting to No.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_RestrictedPriceLists_Name"
            , Description = "ApplicationSettings_RestrictedPriceLists_Description"
            , Category = "ApplicationSettings_UserInterface_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtendedNoInherited RestrictedPriceLists
        {
            get
            {
                if (m_RestrictedPriceLists == null)
                {
                    m_RestrictedPriceLists = DBAccess.GetAppSetting("RestrictedPriceLists", (int)BooleanExtendedNoInherited.No, m_Company, null, null);
                    m_CompanySettings.Add(m_RestrictedPriceLists);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_RestrictedPriceLists.Value);
            }
            set
            {
                m_RestrictedPriceLists.Value       = Convert.ToString((int)value);
            }
        }

		/// <summary>
		/// Flag under the key RestrictedProjects, defaulting to No.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_RestrictedProjects_Name"
            , Description = "ApplicationSettings_RestrictedProjects_Description"
            , Category = "ApplicationSettings_UserInterface_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtendedNoInherited RestrictedProjects
        {
            get
            {
                if (m_RestrictedProjects == null)
                {
                    m_RestrictedProjects = DBAccess.GetAppSetting("RestrictedProjects", (int)BooleanExtendedNoInherited.No, m_Company, null, null);
                    m_CompanySettings.Add(m_RestrictedProjects);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_RestrictedProjects.Value);
            }
            set
            {
                m_RestrictedProjects.Value       = Convert.ToString((int)value);
            }
        }

		/// <summary>
		/// Flag under the key RestrictedTransportZones, defaulting to No.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_RestrictedTransportZones_Name"
            , Description = "ApplicationSettings_RestrictedTransportZones_Description"
            , Category = "ApplicationSettings_UserInterface_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtendedNoInherited RestrictedTransportZones
        {
            get
            {
                if (m_RestrictedTransportZones == null)
                {
                    m_RestrictedTransportZones = DBAccess.GetAppSetting("RestrictedTransportZones", (int)BooleanExtendedNoInherited.No, m_Company, null, null);
                    m_CompanySettings.Add(m_RestrictedTransportZones);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_RestrictedTransportZones.Value);
            }
            set
            {
                m_RestrictedTransportZones.Value       = Convert.ToString((int)value);
            }
        }

		/// <summary>
		/// Flag under the key LoadDataOnShow, defaulting to Yes.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.Yes)]
        [GlobalizedPropertyAttribute("ApplicationSettings_LoadDataOnShow_Name"
            , Description = "ApplicationSettings_LoadDataOnShow_Description"
            , Category = "ApplicationSettings_UserInterface_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtendedNoInherited LoadDataOnShow
        {
            get
            {
                if (m_LoadDataOnShow == null)
                {
                    m_LoadDataOnShow = DBAccess.GetAppSetting("LoadDataOnShow", (int)BooleanExtendedNoInherited.Yes, m_Company, null, null);
                    m_CompanySettings.Add(m_LoadDataOnShow);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_LoadDataOnShow.Value);
            }
            set
            {
                // As elsewhere, the enum's integer text is stored, and the getter must have run
                // first.
                m_LoadDataOnShow.Value = Convert.ToString((int)value);
            }
        }
        #endregion ApplicationSettings_General

        #region ApplicationSettings_CompaniesAndCustomers
        /// <summary>
        /// String setting under the key CompaniesDetailsLink, with the empty string as the default.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyAttribute("CompanySettings_CompaniesDetailsLink_Name"
            , Description = "CompanySettings_CompaniesDetailsLink_Description"
            , Category = "CompanySettings_General_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public string CompaniesDetailsLink
        {
            get
            {
                if (m_CompaniesDetailsLink == null)
                {
                    m_CompaniesDetailsLink = DBAccess.GetAppSetting("CompaniesDetailsLink", string.Empty, m_Company, null, null);
                    m_CompanySettings.Add(m_CompaniesDetailsLink);
                }
                return m_CompaniesDetailsLink.Value;
            }
            set
            {
                // The value must not be null, because ToString is called on it, and
                // m_CompaniesDetailsLink must already be loaded.
                m_CompaniesDetailsLink.Value = value.ToString();
            }
        }

        /// <summary>
        /// String setting under the key DefaultCountry, with the empty string as the default.
        /// </summary>
        [Browsable(true)]
        [GlobalizedPropertyAttribute("CompanySettings_DefaultCountry_Name"
            , Description = "CompanySettings_DefaultCountry_Description"
            , Category = "CompanySettings_General_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public string DefaultCountry
        {
            get
            {
                if (m_DefaultCountry == null)
                {
                    m_DefaultCountry = DBAccess.GetAppSetting("DefaultCountry", string.Empty, m_Company, null, null);
                    m_CompanySettings.Add(m_DefaultCountry);
                }
                return m_DefaultCountry.Value;
            }
            set
            {
                // Same rules as the other string setters: a non-null value, and a record already
                // cached by the getter.
                m_DefaultCountry.Value = value.ToString();
            }
        }
        #endregion ApplicationSettings_CompaniesAndCustomers
        #endregion Machine specific global AppSettings

        #region ApplicationSettings_Measures
        /// <summary>
        /// Flag under the key AllowNegativeNetWeights, defaulting to No.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_AllowNegativeNetWeights_Name"
            , Description = "ApplicationSettings_AllowNegativeNetWeights_Description"
            , Category = "CompanySettings_General_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtendedNoInherited AllowNegativeNetWeights
        {
            get
            {
                if (m_AllowNegativeNetWeights == null)
                {
                    m_AllowNegativeNetWeights = DBAccess.GetAppSetting("AllowNegativeNetWeights", (int)BooleanExtendedNoInherited.No, m_Company, null, null);
                    m_CompanySettings.Add(m_AllowNegativeNetWeights);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_AllowNegativeNetWeights.Value);
            }
            set
            {
                m_AllowNegativeNetWeights.Value       = Convert.ToString((int)value);
            }
        }
        #endregion ApplicationSettings_Measures

        #region ApplicationSettings_EnvironmentalDesk
        /// <summary>
        /// Flag under the key UseEnvironmentalDocs, defaulting to No.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_UseEnvironmentalDocs_Name"
            , Description = "ApplicationSettings_UseEnvironmentalDocs_Description"
            , Category = "CompanySettings_General_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtendedNoInherited UseEnvironmentalDocs
        {
            get
            {
                if (m_UseEnvironmentalDocs == null)
                {
                    m_UseEnvironmentalDocs = DBAccess.GetAppSetting("UseEnvironmentalDocs", (int)BooleanExtendedNoInherited.No, m_Company, null, null);
                    m_CompanySettings.Add(m_UseEnvironmentalDocs);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_UseEnvironmentalDocs.Value);
            }
            set
            {
                m_UseEnvironmentalDocs.Value       = Convert.ToString((int)value);
            }
        }
        #endregion ApplicationSettings_EnvironmentalDesk

        #region ApplicationSettings_General
        /// <summary>
        /// Returns a nested object rather than a single value, so the grid can expand it. It does
        /// not touch the database itself when first created.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_UseRefNoRanges_Name"
            , Description = "ApplicationSettings_UseRefNoRanges_Description"
            , Category = "ApplicationSettings_General_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public RefNoRangesProperty RefNoRangesProperty
        {
            get
            {
                if (m_RefNoRangesProperty == null)
                {
                    // Built from this object's resource manager and culture so its own captions
                    // are localized the same way.
                    m_RefNoRangesProperty = new RefNoRangesProperty(this.ResMan, this.Culture);
                    // Given the shared collection, so the settings it loads are saved and
                    // dirty-checked with these. After Reset, a fresh instance is built against the
                    // new collection.
                    m_RefNoRangesProperty.CompanySettings = m_CompanySettings;
                }
                return m_RefNoRangesProperty;
            }
            set
            {
                // An assigned instance replaces the cached one as is. It is not wired to
                // m_CompanySettings here, so its settings take part in Save only if it already
                // shares this collection.
                m_RefNoRangesProperty = value;
            }
        }
        #endregion ApplicationSettings_General

        #region ApplicationSettings_EnvironmentalDesk
        /// <summary>
        /// Flag under the key AdvancedExternalOrders, defaulting to No.
        /// </summary>
        [Browsable(true)]
		[ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_AdvancedExternalOrders_Name"
            , Description = "ApplicationSettings_AdvancedExternalOrders_Description"
            , Category = "ApplicationSettings_General_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtendedNoInherited AdvancedExternalOrders
        {
            get
            {
                if (m_AdvancedExternalOrders == null)
                {
                    m_AdvancedExternalOrders = DBAccess.GetAppSetting("AdvancedExternalOrders", (int)BooleanExtendedNoInherited.No, m_Company, null, null);
                    m_CompanySettings.Add(m_AdvancedExternalOrders);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_AdvancedExternalOrders.Value);
            }
            set
            {
                m_AdvancedExternalOrders.Value = Convert.ToString((int)value);
            }
        }
        #endregion ApplicationSettings_EnvironmentalDesk

        #region ApplicationSettings_Inventory
        /// <summary>
        /// Flag under the key AllowNegativeBalanceInventory, defaulting to No.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_AllowNegativeBalanceInventory_Name"
            , Description = "ApplicationSettings_AllowNegativeBalanceInventory_Description"
            , Category = "ApplicationSettings_General_Category")]
        [System.ComponentModel.Category("CompanySettings")]
        public BooleanExtendedNoInherited AllowNegativeBalanceInventory
        {
            get
            {
                if (m_AllowNegativeBalanceInventory == null)
                {
                    m_AllowNegativeBalanceInventory = DBAccess.GetAppSetting("AllowNegativeBalanceInventory", (int)BooleanExtendedNoInherited.No, m_Company, null, null);
                    m_CompanySettings.Add(m_AllowNegativeBalanceInventory);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_AllowNegativeBalanceInventory.Value);
            }
            set
            {
                m_AllowNegativeBalanceInventory.Value = Convert.ToString((int)value);
            }
        }
        #endregion ApplicationSettings_Inventory

        #region ApplicationSettings_Sales
        /// <summary>
        /// Flag under the key UseAdvancedPriceLists, defaulting to No, tagged with the
        /// DepartmentSettings category.
        /// </summary>
        [Browsable(true)]
		[ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_UseAdvancedPriceLists_Name"
            , Description = "ApplicationSettings_UseAdvancedPriceLists_Description"
            , Category = "ApplicationSettings_General_Category")]
        [System.ComponentModel.Category("DepartmentSettings")]
        public BooleanExtendedNoInherited UseAdvancedPriceLists
        {
            get
            {
                if (m_UseAdvancedPriceLists == null)
                {
                    m_UseAdvancedPriceLists = DBAccess.GetAppSetting("UseAdvancedPriceLists", (int)BooleanExtendedNoInherited.No, m_Company, null, null);
                    m_CompanySettings.Add(m_UseAdvancedPriceLists);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_UseAdvancedPriceLists.Value);
            }
            set
            {
                m_UseAdvancedPriceLists.Value = Convert.ToString((int)value);
            }
        }
        #endregion ApplicationSettings_Sales
        #endregion Public properties

        #region Public methods
        /// <summary>
        /// Save the current settings
        /// </summary>
        public override void Save()
        {
            // Covers only records that a getter has loaded since construction or the last Reset,
            // including any that RefNoRangesProperty added.
            foreach (AppSetting application_setting in m_CompanySettings)
            {
                // Fetched before the write, and fetched for every record, whether or not it turns
                // out to be dirty.
                PersistentObject change_log = BOLibrary.GetObjectChanges(application_setting);

                // A record is written only when dirty. Its change log is written only when that
                // write returns true and a log exists. A failed write skips the log, and the loop
                // carries on with the next record.
                if (application_setting.IsDirty && application_setting.Write())
                    if (change_log != null) change_log.Write();
            }

            // Called once after the loop, even when no record was dirty.
            SetLibrary.InitializeCultureInfo();
        }

        /// <summary>
        /// Reset the current settings to blank.
        /// </summary>
        public override void Reset()
        {
            // Replacing the collection discards any unsaved changes held in the old records, since
            // Save only walks the current collection.
            m_CompanySettings = new GenericCollection("AppSettings");

            #region Machine AppSettings
            // Each cache returns to null so the next getter reads again from the database and
            // registers the record in the new collection. A field left out here would keep a
            // record outside the new collection, and later edits to it would not be saved.
            m_ReportsURL                    = null;
            m_PrintStatus                   = null;
            m_Language                      = null;
            m_ShowPrices                    = null;
            m_ShowDepRunningNo              = null;
            m_CanChangeDepartment           = null;
            m_ReplicationRefNo              = null;
            m_ReplicationWeighingNo         = null;
            m_CreatePreordersOnPublication  = null;
            m_AutoChangeDepartment          = null;
            m_UseNotes2ForDeleted           = null;
            m_BalanceIncludesVAT            = null;
            m_WarnUnitPriceChanges          = null;
            m_RestrictedPriceLists          = null;
            m_RestrictedProjects            = null;
            m_RestrictedTransportZones      = null;
            m_LoadDataOnShow                = null;
            m_CompaniesDetailsLink          = null;
            m_DefaultCountry                = null;
            m_UseInventory                  = null;
            m_AllowNegativeNetWeights       = null;
            m_UseEnvironmentalDocs          = null;
            m_AttachmentsPath               = null;
            m_AllowDeleteNotClosed          = null;
            // Dropping the nested object makes its getter build a new one attached to the new
            // collection.
            m_RefNoRangesProperty           = null;
            m_AdvancedExternalOrders        = null;
            m_AllowNegativeBalanceInventory = null;
            m_UseAdvancedPriceLists         = null;
            #endregion Machine AppSettings

            // Runs after this class's own state is cleared.
            base.Reset();
        }

        /// <summary>
        /// Check if the settings object is "dirty" and should be saved.
        /// </summary>
        [Browsable(false)]
        public override bool IsDirty
        {
            get
            {
                // False when the collection is null. Otherwise the collection decides, so it can
                // only be true for records some getter has loaded.
                return ((m_CompanySettings != null) && m_CompanySettings.IsDirty);
            }
        }
        #endregion Public methods
    }
}
