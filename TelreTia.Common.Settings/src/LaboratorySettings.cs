/*
 * Exposes a fixed set of laboratory settings as properties for a property-grid editor, with
 * display names, descriptions and categories given as resource keys through GlobalizedProperty
 * attributes. Each stored setting loads its AppSetting record from DBAccess on first read, using a
 * key and a default value, and adds that record to the shared m_AppSettings collection. Values are
 * kept as strings on the record and converted on every get and set. Save writes the dirty records
 * in that collection along with their change logs, and Reset discards every cached record so the
 * next reads load them again.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using TelreTia.Common.Localization;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using System.ComponentModel;
using System.Globalization;
using TelreTia.Common.AppManagement;
using TelreTia.Common.Updater;

namespace TelreTia.Common.Settings
{
    public class LaboratorySettings : GlobalizedObject
    {
        /// <summary>
        /// Holds only the records whose getters have run since construction or the last Reset, so
        /// Save and IsDirty never see a setting that was not read in that span.
        /// </summary>
        private GenericCollection m_AppSettings = new GenericCollection("AppSetting");

        /// <summary>
        /// Only stores the culture and resource manager on the base object; no setting is loaded
        /// here, since each one is fetched lazily by its getter.
        /// </summary>
        public LaboratorySettings(ResourceManager rm, CultureInfo culture)
        {
            Culture = culture;
            ResMan = rm;
        }

        #region Local properties

        #region Language

        /// <summary>
        /// Null until the getter first runs. The setter writes into this record, so a value can
        /// only be assigned after the getter has loaded it.
        /// </summary>
        private AppSetting m_Language;

        [Browsable(true)]
        [DefaultValue(Languages.System)]
        [GlobalizedProperty("UserSettings_Language_Name",
          Description = "UserSettings_Language_Description",
          Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public Languages Language
        {
            get
            {
                // Loads the record once and registers it for Save; later reads reuse the cached
                // record and its possibly edited value.
                if (m_Language == null)
                {
                    // The int default 0 is used when no record exists under this key. Company,
                    // department and user are passed as null here and in every getter below.
                    m_Language = DBAccess.GetAppSetting("Language", 0, company: null, department: null, user: null);
                    m_AppSettings.Add(m_Language);
                }
                // The text is parsed with int.Parse, which throws on non-numeric text. The enum
                // cast accepts any integer, so a stored "7" yields (Languages)7 even if no member
                // has that value.
                return (Languages)int.Parse(m_Language.Value);
            }
            set
            {
                // Writes the enum's integer form, the same form the getter parses, so a value set
                // here reads back unchanged.
                m_Language.Value = Convert.ToString((int)value);
            }
        }

        #endregion

        #region LabDeviceManager

        private AppSetting m_DeviceManager;

        [Browsable(true)]
        [GlobalizedProperty("CompanySettings_DeviceManager_Name",
            Description = "CompanySettings_DeviceManager_Description",
            Category = "CompanySettings_DeviceManager_Category")]
        [Category("CompanySettings")]
        public String DeviceManager
        {
            get
            {
                if (m_DeviceManager == null)
                {
                    m_DeviceManager = DBAccess.GetAppSetting(ManagerLibrary.ComputerNameInRealEnvironment + " LabDeviceManagerIPs", "127.0.0.1:8001", company: null, department: null, user: null);
                    m_AppSettings.Add(m_DeviceManager);
                }
                // The raw string is returned without any parsing or validation of its content.
                return m_DeviceManager.Value; 
            }
            set
            {
                m_DeviceManager.Value = value.ToString();
            }
        }

        #endregion

        #region PrinterName

        private AppSetting m_PrinterName;

        [Browsable(true)]
        [GlobalizedProperty("ApplicationSettings_LabPrinter_Name",
          Description = "ApplicationSettings_LabPrinter_Description",
          Category = "ApplicationSettings_Printer_Category")]
        [Category("ApplicationSettings")]
        public String PrinterName
        {
            get
            {
                if (m_PrinterName == null)
                {
                    // Without a stored record the printer name is the empty string.
                    m_PrinterName = DBAccess.GetAppSetting("LabPrinterName", String.Empty, company: null, department: null, user: null);
                    m_AppSettings.Add(m_PrinterName);
                }
                return m_PrinterName.Value; 
            }
            set
            {
                m_PrinterName.Value = value.ToString();
            }
        }
        #endregion

        #region TicketTemplate

        private AppSetting m_TicketTemplate;

        [Browsable(true)]
        [Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor))]
        [GlobalizedProperty("ApplicationSettings_LabLabel_Name",
          Description = "ApplicationSettings_LabLabel_Description",
          Category = "ApplicationSettings_Printer_Category")]
        [Category("ApplicationSettings")]
        public String TicketTemplate
        {
            get
            {
                if (m_TicketTemplate == null)
                {
                    // The template is kept as a plain string under the key LabLabelTemplate, with
                    // the empty string when nothing is stored.
                    m_TicketTemplate = DBAccess.GetAppSetting("LabLabelTemplate", String.Empty, company: null, department: null, user: null);
                    m_AppSettings.Add(m_TicketTemplate);
                }
                return m_TicketTemplate.Value; 
            }
            set
            {
                m_TicketTemplate.Value = value.ToString();
            }
        }
        #endregion

        #region PrintStatus

        private AppSetting m_PrintStatus;

        [Browsable(true)]
        [DefaultValue(BooleanExtendedNoInherited.Yes)]
        [GlobalizedProperty("ApplicationSettings_PrintStatus_Name",
          Description = "ApplicationSettings_PrintStatus_Description",
          Category = "ApplicationSettings_Printer_Category")]
        [Category("ApplicationSettings")]
        public BooleanExtendedNoInherited PrintStatus
        {
            get
            {
                if (m_PrintStatus == null)
                {
                    // The default 1 is stored as text and cast to the enum by the getter, in the
                    // same way as Language.
                    m_PrintStatus = DBAccess.GetAppSetting("LabPrintStatus", 1, company: null, department: null, user: null);
                    m_AppSettings.Add(m_PrintStatus);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_PrintStatus.Value);
            }
            set
            {
                m_PrintStatus.Value = Convert.ToString((int)value);
            }
        }
        #endregion

        #region PrintCopies

        private AppSetting m_PrintCopies;

        [Browsable(true)]
        [DefaultValue(1)]
        [GlobalizedProperty("ApplicationSettings_PrintCopies_Name",
          Description = "ApplicationSettings_PrintCopies_Description",
          Category = "ApplicationSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public int PrintCopies
        {
            get
            {
                if (m_PrintCopies == null)
                {
                    m_PrintCopies = DBAccess.GetAppSetting("LabPrintCopies", 1, company: null, department: null, user: null);
                    m_AppSettings.Add(m_PrintCopies);
                }
                // Convert.ToInt32 parses with the current culture and throws FormatException for
                // non-numeric text, so a stored "2" gives 2 copies.
                return Convert.ToInt32(m_PrintCopies.Value); 
            }
            set
            {
                m_PrintCopies.Value = value.ToString();
            }
        }
        #endregion

        #region DisplayUnit

        private AppSetting m_DisplayUnit;
        /// <summary>
        /// Cached Unit object. While IsNew, the getter loads it from the ID stored in
        /// m_DisplayUnit; after that the cached object is returned as it is.
        /// </summary>
        private Unit unit = new Unit();

        [Browsable(true)]
        [ReadOnly(false)]
        [Editor(typeof(UnitProperty), typeof(System.Drawing.Design.UITypeEditor))]
        [GlobalizedProperty("ApplicationSettings_DisplayUnit_Name",
          Description = "ApplicationSettings_DisplayUnit_Description",
          Category = "ApplicationSettings_Units_Name")]
        [Category("ApplicationSettings")]
        public Unit DisplayUnit
        {
            get
            {
                if (m_DisplayUnit == null)
                {
                    m_DisplayUnit = DBAccess.GetAppSetting("LabAppUnit", 1, company: null, department: null, user: null);
                    m_AppSettings.Add(m_DisplayUnit);
                }
                // If the conversion or Read throws, the exception is discarded and the unit is
                // returned in whatever state it has.
                try
                {
                    // The load happens only on the first read after construction or Reset. For
                    // example, with the stored text "1", Read(1) runs, the value is rewritten from
                    // unit.ID, and IsDirty is cleared so that this read is not counted as an edit
                    // for Save.
                    if (unit.IsNew)
                    {
                        unit.Read(Convert.ToInt32(m_DisplayUnit.Value));
                        m_DisplayUnit.Value = unit.ID.ToString();
                        m_DisplayUnit.IsDirty = false;
                    }
                }
                catch { }
                return unit;
            }
            set
            {
                // A null assignment is ignored, which keeps both the cached unit and its stored
                // ID.
                if (value != null)
                {
                    m_DisplayUnit.Value = value.ID.ToString();
                    // Replacing the cached object lets the getter return the assigned unit; Read
                    // is not called for it unless it is new.
                    unit = value;
                }
            }
        }

        #endregion

        #region DisplayUnitDecimals

        private AppSetting m_DisplayUnitDecimals;

        [Browsable(true)]
        [DefaultValue(2)]
        [RefreshProperties(RefreshProperties.All)]
        [GlobalizedProperty("ApplicationSettings_DisplayUnitDecimals_Name",
          Description = "ApplicationSettings_DisplayUnitDecimals_Description",
          Category = "ApplicationSettings_Units_Name")]
        [Category("ApplicationSettings")]
        public int DisplayUnitDecimals
        {
            get
            {
                if (m_DisplayUnitDecimals == null)
                {
                    m_DisplayUnitDecimals = DBAccess.GetAppSetting("LabAppUnitDecimals", 2, company: null, department: null, user: null);
                    m_AppSettings.Add(m_DisplayUnitDecimals);
                }
                // int.Parse with the current culture; the default 2 applies only when no record
                // exists.
                return int.Parse(m_DisplayUnitDecimals.Value); 
            }
            set { m_DisplayUnitDecimals.Value = Convert.ToString(value); }
        }
        #endregion

        #region MinOvenTime

        private AppSetting m_MinOvenTime;

        [Browsable(true)]
        [DefaultValue(1320)]
        [RefreshProperties(RefreshProperties.All)]
        [GlobalizedProperty("ApplicationSettings_OvenTime_Name",
          Description = "ApplicationSettings_OvenTime_Description",
          Category = "ApplicationSettings_Other_Name")]
        [Category("ApplicationSettings")]
        public int MinOvenTime
        {
            get
            {
                if (m_MinOvenTime == null)
                {
                    // The default 1320 passed to the store matches the DefaultValue attribute
                    // above.
                    m_MinOvenTime = DBAccess.GetAppSetting("LabMinOvenTime", 1320, company: null, department: null, user: null);
                    m_AppSettings.Add(m_MinOvenTime);
                }
                return int.Parse(m_MinOvenTime.Value); 
            }
            set { m_MinOvenTime.Value = Convert.ToString(value); }
        }
        #endregion
        
        #region MinWetNet

        private AppSetting m_MinWetNet;

        [Browsable(true)]
        [DefaultValue(250)]
        [RefreshProperties(RefreshProperties.All)]
        [GlobalizedProperty("ApplicationSettings_MinWetNet_Name",
          Description = "ApplicationSettings_MinWetNet_Description",
          Category = "ApplicationSettings_Other_Name")]
        [Category("ApplicationSettings")]
        public decimal MinWetNet
        {
            get
            {
                if (m_MinWetNet == null)
                {
                    m_MinWetNet = DBAccess.GetAppSetting("LabMinWetNet", 250, company: null, department: null, user: null);
                    m_AppSettings.Add(m_MinWetNet);
                }
                // Convert.ToString uses the current culture, so 0.2 saved under a comma-decimal
                // culture becomes "0,2"; the parse reads either separator as the decimal point.
                return decimal.Parse(m_MinWetNet.Value.Replace(",", "."), CultureInfo.InvariantCulture); 
            }
            set { m_MinWetNet.Value = Convert.ToString(value); }
        }
        #endregion

        #region MaxTrayWeightDev

        private AppSetting m_MaxTrayWeightDev;

        [Browsable(true)]
        [DefaultValue(0.2)]
        [RefreshProperties(RefreshProperties.All)]
        [GlobalizedProperty("ApplicationSettings_MaxTrayWeightDev_Name",
          Description = "ApplicationSettings_MaxTrayWeightDev_Description",
          Category = "ApplicationSettings_Other_Name")]
        [Category("ApplicationSettings")]
        public decimal MaxTrayWeightDev
        {
            get
            {
                if (m_MaxTrayWeightDev == null)
                {
                    // The default is the double 0.2, stored as text and parsed back to decimal by
                    // the getter.
                    m_MaxTrayWeightDev = DBAccess.GetAppSetting("LabMaxTrayWeightDev", 0.2, company: null, department: null, user: null);
                    m_AppSettings.Add(m_MaxTrayWeightDev);
                }
                // The same comma-to-point normalization as MinWetNet: a stored "0,2" becomes
                // "0.2", which parses to 0.2m.
                return decimal.Parse(m_MaxTrayWeightDev.Value.Replace(",", "."), CultureInfo.InvariantCulture); 
            }
            set { m_MaxTrayWeightDev.Value = Convert.ToString(value); }
        }
        #endregion

        #region ShowPrices

        private AppSetting m_ShowPrices;

        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.Yes)]
        [GlobalizedProperty("ApplicationSettings_ShowPrices_Name",
          Description = "ApplicationSettings_ShowPrices_Description",
          Category = "ApplicationSettings_UserInterface_Category")]
        [Category("CompanySettings")]
        public BooleanExtendedNoInherited ShowPrices
        {
            get
            {
                if (m_ShowPrices == null)
                {
                    // Like the other enum settings, the value is stored as an integer string, and
                    // 1 is used when no record exists.
                    m_ShowPrices = DBAccess.GetAppSetting("LabShowPrices", 1, company: null, department: null, user: null);
                    m_AppSettings.Add(m_ShowPrices);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_ShowPrices.Value);
            }
            set
            {
                m_ShowPrices.Value = Convert.ToString((int)value);
            }
        }
        #endregion
        
        #region RefreshInterval

        private AppSetting m_RefreshInterval;

        [Browsable(true)]
        [DefaultValue(3)]
        [RefreshProperties(RefreshProperties.All)]
        [GlobalizedProperty("ApplicationSettings_RefreshInterval_Name",
          Description = "ApplicationSettings_RefreshInterval_Description",
          Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public int RefreshInterval
        {
            get
            {
                if (m_RefreshInterval == null)
                {
                    // The default 3 is stored as text, and the getter parses it back to an int on
                    // every read.
                    m_RefreshInterval = DBAccess.GetAppSetting("LabRefreshInterval", 3, company: null, department: null, user: null);
                    m_AppSettings.Add(m_RefreshInterval);
                }
                return int.Parse(m_RefreshInterval.Value); 
            }
            set { m_RefreshInterval.Value = Convert.ToString(value); }
        }
        #endregion

        #region CloseOrderWhenDone

        private AppSetting m_CloseOrderWhenDone;

        [Browsable(true)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("ApplicationSettings_CloseOrderWhenDone_Name",
          Description = "ApplicationSettings_CloseOrderWhenDone_Description",
          Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public BooleanExtendedNoInherited CloseOrderWhenDone
        {
            get
            {
                if (m_CloseOrderWhenDone == null)
                {
                    // Unlike PrintStatus and ShowPrices, the stored default here is 0.
                    m_CloseOrderWhenDone = DBAccess.GetAppSetting("LabCloseOrderWhenDone", 0, company: null, department: null, user: null);
                    m_AppSettings.Add(m_CloseOrderWhenDone);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_CloseOrderWhenDone.Value);
            }
            set
            {
                m_CloseOrderWhenDone.Value = Convert.ToString((int)value);
            }
        }
        #endregion

        #endregion

        #region Auto Update

        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(true)]
        [GlobalizedProperty("ApplicationSettings_AutoUpdate_Name",
          Description = "ApplicationSettings_AutoUpdate_Description",
          Category = "ApplicationSettings_General_Category")]
        [Category("CompanySettings")]
        public bool AutoUpdate
        {
            // The value is read from and written to static state on Updater, not to an AppSetting,
            // so Save, Reset and IsDirty do not include it.
            get { return Updater.Updater.AutoUpdateEnabled; }
            set { Updater.Updater.AutoUpdateEnabled = value; }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(true)]
        [GlobalizedProperty("ApplicationSettings_AutoUpdateURL_Name",
          Description = "ApplicationSettings_AutoUpdateURL_Description",
          Category = "ApplicationSettings_General_Category")]
        [Category("CompanySettings")]
        public string AutoUpdateURL
        {
            // Also forwards to Updater; the URL is not kept in m_AppSettings, and assigning it
            // takes effect on Updater at once.
            get { return Updater.Updater.AutoUpdateURL; }
            set { Updater.Updater.AutoUpdateURL = value; }
        }

        #endregion

        #region Saving & resetting data

        public override void Save()
        {
            // Only records loaded since the last Reset are visited. The change set is taken for
            // each one, but it is written only when the record is dirty and its own Write returns
            // true, so a failed write leaves no change log entry.
            foreach (AppSetting appSetting in m_AppSettings)
            {
                ChangeLog change = BOLibrary.GetObjectChanges(appSetting);
                if (appSetting.IsDirty)
                    if (appSetting.Write())
                        if (change != null) change.Write();
            }
            // Runs after every Save, even when no record was written.
            SetLibrary.InitializeCultureInfo();
        }

        public override void Reset()
        {
            // Drops every loaded record without writing it, so unsaved edits are lost and IsDirty
            // reports false until a setter changes a freshly loaded record.
            m_AppSettings = new GenericCollection("AppSettings");

            // Clearing each cached field makes its getter load the record again from the store and
            // register it in the new collection.
            m_Language = null;

            m_DeviceManager = null;

            m_PrinterName = null;

            m_PrintStatus = null;

            m_PrintCopies = null;

            // The cached Unit instance is cleared as well, so it is read again from the store.
            m_DisplayUnit = null;
            unit = new Unit();
            m_DisplayUnitDecimals = null;

            m_MinOvenTime = null;

            m_MinWetNet = null;

            m_MaxTrayWeightDev = null;

            m_ShowPrices = null;

            m_TicketTemplate = null;

            m_RefreshInterval = null;

            m_CloseOrderWhenDone = null;


            // The base reset runs only after all local caches have been cleared.
            base.Reset();
        }
        #endregion

        #region IsDirty

        [Browsable(false)]
        public override Boolean IsDirty
        {
            get
            {
                // Dirtiness comes from the collection alone, so settings that were never read and
                // the Updater-backed properties never make this true.
                if (m_AppSettings != null && m_AppSettings.IsDirty)
                    return true;
                return false;
            }
        }

        #endregion
    }
}
