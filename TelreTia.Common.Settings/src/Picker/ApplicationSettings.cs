/*
 * Presents application settings to a property grid as typed, localized properties, each backed by
 * an AppSetting record read from the database. A getter loads its record on first read through
 * DBAccess.GetAppSetting, passing a default. It then adds the record to the shared m_AppSettings
 * collection and parses the stored string. The AppSetting-backed setters write text into that same
 * record, so each property must be read before it is set. Save writes the collected records in one
 * database transaction, after an optional change of database measurement unit. Reset drops the
 * collection and every cached record so the next reads reload them, while WebServicesURL comes
 * from the executable's configuration file and lives only in memory.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using TelreTia.Common.Localization;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using System.Configuration;
using TelreTia.Common.AppManagement;

namespace TelreTia.Common.Settings.Picker
{
    public class ApplicationSettings : GlobalizedObject
    {
        /// <summary>
        /// Each AppSetting field stays null until its property getter first runs. The getters test
        /// for null to decide whether to load, and Reset returns every field to null.
        /// </summary>
        private AppSetting m_Language = null;
        /// <summary>
        /// The units and currencies sub-objects are built on first read from this object's ResMan
        /// and Culture. Each is handed the same m_AppSettings instance that Save writes.
        /// </summary>
        private CurrenciesProperty m_CurrenciesProperty = null;
        private UnitsProperty m_UnitsProperty = null;
        private AppSetting m_ReportsURL = null;
        private AppSetting m_ReadOnlyRefNo = null;
        private AppSetting m_LoadOnShow = null;
        private AppSetting m_PrinterName = null;
        private AppSetting m_TicketTemplate = null;
        private AppSetting m_WeightTemplate = null;
        private AppSetting m_WeightTemplateCheck = null;
        private AppSetting m_UniqueBarcodesPerSeason = null;
        private AppSetting m_UniqueBarcodesPerDay = null;
        private AppSetting m_ScaleOverloadValue = null;
        private AppSetting m_Farmer = null;
        private AppSetting m_FarmerAddress = null;
        private AppSetting m_OldStyleReports = null;
        private AppSetting m_DeviceManager = null;
        private AppSetting m_UseWebServiceForData = null;

        private AppSetting m_PickerWeighingsRefreshRate = null;
        private AppSetting m_PickerBarcodeLength = null;
        private AppSetting m_PickerMaximumNumberOfLabels = null;
        private AppSetting m_PickerFastWeighingEnabled = null;
        private AppSetting m_PickerWeighingsSavingRate = null;

        /// <summary>
        /// Kept only in this field and never added to m_AppSettings, so neither Save nor IsDirty
        /// covers it.
        /// </summary>
        private string m_WebServicesURL = null;

        /// <summary>
        /// Collects every record a getter has loaded; Save writes it and IsDirty reads it. Reset
        /// swaps in a new instance, which detaches the records loaded before.
        /// </summary>
        private GenericCollection m_AppSettings = new GenericCollection("AppSetting");

        /// <summary>
        /// The resource manager and culture given here are passed on to the units and currencies
        /// sub-objects when their getters first build them.
        /// </summary>
        public ApplicationSettings(ResourceManager rm, CultureInfo culture)
        {
            this.Culture = culture;
            this.ResMan = rm;
        }

        /// <summary>
        /// Same as the other constructor, but it takes the resource manager of this assembly's
        /// Properties.Resources.
        /// </summary>
        public ApplicationSettings(CultureInfo culture)
        {
            this.Culture = culture;
            this.ResMan = Properties.Resources.ResourceManager;
        }

        [Browsable(true)]
        [DefaultValue(Languages.System)]
        [GlobalizedProperty("ApplicationSettings_Language_Name", Description = "ApplicationSettings_Language_Description", Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public Languages Language
        {
            get
            {
                // Stored as the integer text of a Languages value, with 0 used when no record
                // exists yet. Int32.Parse throws if the stored text is not an integer.
                if (m_Language == null)
                {
                    m_Language = DBAccess.GetAppSetting("Language", 0);
                    this.m_AppSettings.Add(m_Language);
                }
                return ((Languages)Int32.Parse(m_Language.Value));
            }
            set
            {
                // Writes the enum's number as text, so a member with value 2 is stored as "2".
                // m_Language must already have been loaded by the getter.
                m_Language.Value = Convert.ToString((int)value);
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [GlobalizedProperty("ApplicationSettings_Units_Name", Description = "ApplicationSettings_Units_Description", Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public UnitsProperty UnitsProperty
        {
            get
            {
                // Built once and given the current m_AppSettings. After Reset both are replaced,
                // so the rebuilt object gets the new collection.
                if (m_UnitsProperty == null)
                {
                    m_UnitsProperty = new UnitsProperty(this.ResMan, this.Culture);
                    m_UnitsProperty.AppSettings = m_AppSettings;
                }

                return m_UnitsProperty;
            }
            set { m_UnitsProperty = value; }
        }

        private void m_UnitsProperty_PropertyChanged(object sender, EventArgs e)
        {
            this.UnitsProperty = this.UnitsProperty;
        }

        [Browsable(true)]
        [GlobalizedProperty("ApplicationSettings_Currency_Name", Description = "ApplicationSettings_Currency_Description", Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public CurrenciesProperty CurrenciesProperty
        {
            get
            {
                if (m_CurrenciesProperty == null)
                {
                    // Built the same way as UnitsProperty and bound to the same collection
                    // instance.
                    m_CurrenciesProperty = new CurrenciesProperty(this.ResMan, this.Culture);
                    m_CurrenciesProperty.AppSettings = m_AppSettings;
                }

                return m_CurrenciesProperty;
            }
            set { m_CurrenciesProperty = value; }
        }

        [Browsable(true)]
        [GlobalizedProperty("ApplicationSettings_ReportsURL_Name", Description = "ApplicationSettings_ReportsURL_Description", Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public string ReportsURL
        {
            get
            {
                // The default URL is only used when the database has no ReportsURL record yet.
                if (m_ReportsURL == null)
                {
                    m_ReportsURL = DBAccess.GetAppSetting("ReportsURL", "http://localhost/TelreTia Picker Web.Reports");
                    this.m_AppSettings.Add(m_ReportsURL);
                }

                return m_ReportsURL.Value;
            }
            set
            {
                // Like the other AppSetting-backed setters, this writes into the record the getter
                // loaded and does no validation of its own.
                m_ReportsURL.Value = value.ToString();
            }
        }

        [Browsable(false)]
        [GlobalizedProperty("ApplicationSettings_OldStyleReports_Name", Description = "ApplicationSettings_OldStyleReports_Description", Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public bool OldStyleReports
        {
            get
            {
                if (m_OldStyleReports == null)
                {
                    // Hidden from the grid by Browsable(false), yet it is loaded, collected, saved
                    // and reset like the visible settings.
                    m_OldStyleReports = DBAccess.GetAppSetting("OldStyleReports", false);
                    this.m_AppSettings.Add(m_OldStyleReports);
                }

                // The setter stores bool.ToString(), which is "True" or "False", and bool.Parse
                // reads either back. Any other stored text makes this getter throw.
                return bool.Parse(m_OldStyleReports.Value);
            }
            set
            {
                m_OldStyleReports.Value = value.ToString();
            }
        }

        [Browsable(true)]
        [DefaultValue(true)]
        [GlobalizedProperty("ApplicationSettings_UniqueBarcodesPerSeason_Name", Description = "ApplicationSettings_UniqueBarcodesPerSeason_Description", Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public bool UniqueBarcodesPerSeason
        {
            get
            {
                if (m_UniqueBarcodesPerSeason == null)
                {
                    // Defaults to true when no record exists; UniqueBarcodesPerDay below follows
                    // the same pattern.
                    m_UniqueBarcodesPerSeason = DBAccess.GetAppSetting("UniqueBarcodesPerSeason", true);
                    this.m_AppSettings.Add(m_UniqueBarcodesPerSeason);
                }

                return bool.Parse(m_UniqueBarcodesPerSeason.Value);
            }
            set
            {
                m_UniqueBarcodesPerSeason.Value = value.ToString();
            }
        }

        [Browsable(true)]
        [DefaultValue(true)]
        [GlobalizedProperty("ApplicationSettings_UniqueBarcodesPerDay_Name", Description = "ApplicationSettings_UniqueBarcodesPerDay_Description", Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public bool UniqueBarcodesPerDay
        {
            get
            {
                if (m_UniqueBarcodesPerDay == null)
                {
                    m_UniqueBarcodesPerDay = DBAccess.GetAppSetting("UniqueBarcodesPerDay", true);
                    this.m_AppSettings.Add(m_UniqueBarcodesPerDay);
                }

                return bool.Parse(m_UniqueBarcodesPerDay.Value);
            }
            set
            {
                m_UniqueBarcodesPerDay.Value = value.ToString();
            }
        }

        [Browsable(true)]
        [DefaultValue(0)]
        [GlobalizedProperty("ApplicationSettings_ScaleOverloadValue_Name", Description = "ApplicationSettings_ScaleOverloadValue_Description", Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public decimal ScaleOverloadValue
        {
            get
            {
                if (m_ScaleOverloadValue == null)
                {
                    // A missing record defaults to 0. A negative stored value is replaced with "0"
                    // in the record before the record joins the collection, so a later Save writes
                    // the corrected value.
                    m_ScaleOverloadValue = DBAccess.GetAppSetting("ScaleOverloadValue", 0);

                    // The value is written in the current culture; either decimal separator is
                    // read back as the decimal point.
                    decimal result = Convert.ToDecimal(m_ScaleOverloadValue.Value.Replace(",", "."), CultureInfo.InvariantCulture);
                    if (result < 0) m_ScaleOverloadValue.Value = "0";

                    this.m_AppSettings.Add(m_ScaleOverloadValue);
                }

                // For example, a stored "12,5" becomes "12.5" and parses to 12.5 under the
                // invariant culture. A stored "-3" was already turned into "0" when it was loaded.
                return decimal.Parse(m_ScaleOverloadValue.Value.Replace(",", "."), CultureInfo.InvariantCulture);
            }
            set
            {
                // Negative input is clamped to 0 and stored as "0". A value such as 7.25 is stored
                // through the current culture, for instance "7,25", and the getter turns that back
                // into 7.25.
                if (value < 0)
                {
                    value = 0;
                    m_ScaleOverloadValue.Value = value.ToString();
                }

                m_ScaleOverloadValue.Value = value.ToString();
            }
        }

        [Browsable(true)]
        [GlobalizedProperty("ApplicationSettings_DeviceManager_Name", Description = "ApplicationSettings_DeviceManager_Description", Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public string DeviceManager
        {
            get
            {
                if (m_DeviceManager == null)
                {
                    // The key begins with the computer name, so each machine reads and saves its
                    // own device manager setting under a separate record.
                    m_DeviceManager = DBAccess.GetAppSetting(ManagerLibrary.ComputerNameInRealEnvironment + " DeviceManagerIPs", "127.0.0.1:8001");
                    this.m_AppSettings.Add(m_DeviceManager);
                }

                return m_DeviceManager.Value;
            }
            set
            {
                m_DeviceManager.Value = value.ToString();
            }
        }

        [Browsable(false)]
        [GlobalizedProperty("ApplicationSettings_UseWebServiceForData_Name", Description = "ApplicationSettings_UseWebServiceForData_Description", Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public bool UseWebServiceForData
        {
            get
            {
                if (m_UseWebServiceForData == null)
                {
                    m_UseWebServiceForData = DBAccess.GetAppSetting("UseWebServiceForData", false);
                    this.m_AppSettings.Add(m_UseWebServiceForData);
                }

                return bool.Parse(m_UseWebServiceForData.Value);
            }
            set
            {
                m_UseWebServiceForData.Value = value.ToString();
            }
        }

        #region Picker Application Settings

        [Browsable(true)]
        [DefaultValue(60)]
        [GlobalizedProperty("ApplicationSettings_WeighingsRefreshRate_Name", Description = "ApplicationSettings_WeighingsRefreshRate_Description", Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public double PickerWeighingsRefreshRate
        {
            get
            {
                if (m_PickerWeighingsRefreshRate == null)
                {
                    // On load, a stored value strictly between 0 and 10 is raised to "10", so "5"
                    // becomes "10". Zero, values of 10 or more, and negative stored values are
                    // left as they are. double.Parse here uses the current culture.
                    m_PickerWeighingsRefreshRate = DBAccess.GetAppSetting("PickerWeighingsRefreshRate", 60);

                    double result = double.Parse(m_PickerWeighingsRefreshRate.Value);
                    if (result > 0 && result < 10) m_PickerWeighingsRefreshRate.Value = "10";

                    this.m_AppSettings.Add(m_PickerWeighingsRefreshRate);
                }

                return double.Parse(m_PickerWeighingsRefreshRate.Value);
            }
            set
            {
                // Accepts 0 or anything from 10 up. For example, -3 and 5 are each replaced by 10
                // after a warning, while 0 and 45 are stored as given.
                if (value < 0 || (value > 0 && value < 10))
                {
                    value = 10;
                    System.Windows.Forms.MessageBox.Show(string.Format(Common.Settings.Properties.Resources.msg_PickerWeighingsRefreshIntervalMustBeGraterThan, 10), Common.Settings.Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                m_PickerWeighingsRefreshRate.Value = value.ToString();
            }
        }

        [Browsable(true)]
        [GlobalizedProperty("ApplicationSettings_PickerBarcodeLength_Name", Description = "ApplicationSettings_PickerBarcodeLength_Description", Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public int PickerBarcodeLength
        {
            get
            {
                if (m_PickerBarcodeLength == null)
                {
                    m_PickerBarcodeLength = DBAccess.GetAppSetting("PickerBarcodeLength", 10);
                    this.m_AppSettings.Add(m_PickerBarcodeLength);
                }

                return int.Parse(m_PickerBarcodeLength.Value);
            }
            set
            {
                // Only a length of 6 or 10 is stored. Any other length shows the warning and
                // leaves the stored value unchanged.
                if (((value != 6) && (value != 10)))
                    MessageBox.Show(string.Format(Common.Settings.Properties.Resources.msg_PickerBarcodeLengthMustBe, "6 / 10"), Common.Settings.Properties.Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                else
                    m_PickerBarcodeLength.Value = value.ToString();
            }
        }

        [Browsable(true)]
        [GlobalizedProperty("ApplicationSettings_MaximumPrintableNumberOfLabels_Name", Description = "ApplicationSettings_MaximumPrintableNumberOfLabels_Description", Category = "ApplicationSettings_Printing_Category")]
        [Category("ApplicationSettings")]
        public int PickerMaximumNumberOfLabels
        {
            get
            {
                if (m_PickerMaximumNumberOfLabels == null)
                {
                    // The default of 2500 equals the upper bound the setter accepts.
                    m_PickerMaximumNumberOfLabels = DBAccess.GetAppSetting("PickerMaximumNumberOfLabels", 2500);
                    this.m_AppSettings.Add(m_PickerMaximumNumberOfLabels);
                }

                return int.Parse(m_PickerMaximumNumberOfLabels.Value);
            }
            set
            {
                // Accepts 1 to 2500 inclusive. For example, 2500 is stored, while 0 or 2501 only
                // shows the warning and keeps the previous value.
                if ((value < 1 || value > 2500))
                    MessageBox.Show(string.Format(Common.Settings.Properties.Resources.msg_PickerMaximumNumberOfLabelsMustBe, "1", "2500"), Common.Settings.Properties.Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                else
                    m_PickerMaximumNumberOfLabels.Value = value.ToString();
            }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        [GlobalizedProperty("ApplicationSettings_FastWeighingEnabled_Name", Description = "ApplicationSettings_FastWeighingEnabled_Description", Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public bool PickerFastWeighingEnabled
        {
            get
            {
                if (m_PickerFastWeighingEnabled == null)
                {
                    m_PickerFastWeighingEnabled = DBAccess.GetAppSetting("PickerFastWeighingEnabled", false);
                    this.m_AppSettings.Add(m_PickerFastWeighingEnabled);
                }

                return bool.Parse(m_PickerFastWeighingEnabled.Value);
            }
            set
            {
                m_PickerFastWeighingEnabled.Value = value.ToString();
            }
        }

        [Browsable(true)]
        [DefaultValue(60)]
        [GlobalizedProperty("ApplicationSettings_PickerWeighingsSavingRate_Name", Description = "ApplicationSettings_PickerWeighingsSavingRate_Description", Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public double PickerWeighingsSavingRate
        {
            get
            {
                if (m_PickerWeighingsSavingRate == null)
                {
                    // Uses the same load-time rule as PickerWeighingsRefreshRate: a stored value
                    // strictly between 0 and 10 is raised to "10".
                    m_PickerWeighingsSavingRate = DBAccess.GetAppSetting("PickerWeighingsSavingRate", 60);

                    double result = double.Parse(m_PickerWeighingsSavingRate.Value);
                    if (result > 0 && result < 10) m_PickerWeighingsSavingRate.Value = "10";

                    this.m_AppSettings.Add(m_PickerWeighingsSavingRate);
                }

                return double.Parse(m_PickerWeighingsSavingRate.Value);
            }
            set
            {
                // Uses the same accepted range as the refresh rate, 0 or at least 10. Anything
                // else is replaced by 10 and a warning is shown.
                if (value < 0 || (value > 0 && value < 10))
                {
                    value = 10;
                    System.Windows.Forms.MessageBox.Show(string.Format(Common.Settings.Properties.Resources.msg_PickerWeighingsSavingIntervalMustBeGraterThan, 10), Common.Settings.Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                m_PickerWeighingsSavingRate.Value = value.ToString();
            }
        }

        #endregion

        [Browsable(true)]
        [GlobalizedProperty("ApplicationSettings_WebServicesURL_Name", Description = "ApplicationSettings_WebServicesURL_Description", Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public string WebServicesURL
        {
            get
            {
                // Reads the appSettings section of the executable's own configuration file. While
                // the cached value is null or empty, every get reads the file again. A missing key
                // leaves the cached value as it was.
                if (string.IsNullOrEmpty(m_WebServicesURL))
                {
                    System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    if (config != null)
                    {
                        KeyValueConfigurationElement webServices = config.AppSettings.Settings["WebServicesURL"];
                        if (webServices != null) m_WebServicesURL = webServices.Value;
                    }
                }

                return m_WebServicesURL;
            }
            set
            {
                bool isValid = true;
                if (!string.IsNullOrEmpty(value))
                {
                    // Removes one trailing "/" or "\" before validation. A value ending in "//"
                    // therefore keeps one slash.
                    if (value.Substring(value.Length - 1, 1) == "\\" || value.Substring(value.Length - 1, 1) == "/")
                        value = value.Substring(0, value.Length - 1);
                    isValid = SetLibrary.ValidURL(value);
                }
                else
                    isValid = false;

                // Empty or invalid input becomes string.Empty after a warning. Because the getter
                // treats empty as unset, the next read falls back to the configuration file's
                // value.
                if (!isValid)
                {
                    value = string.Empty;
                    MessageBox.Show(Common.Settings.Properties.Resources.msg_WebAddressIsNotValid, Common.Settings.Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Only the in-memory field changes; this setter writes neither the configuration
                // file nor the database.
                m_WebServicesURL = value;
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.Yes)]
        [GlobalizedProperty("ApplicationSettings_ReadOnlyRefNo_Name", Description = "ApplicationSettings_ReadOnlyRefNo_Description", Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public BooleanExtendedNoInherited ReadOnlyRefNo
        {
            get
            {
                if (m_ReadOnlyRefNo == null)
                {
                    // Stored as the enum's integer text with a default of 1, then parsed and cast
                    // back. An integer with no matching enum member is still cast without error.
                    // LoadOnShow and WeightTemplate follow the same pattern.
                    m_ReadOnlyRefNo = DBAccess.GetAppSetting("ReadOnlyRefNo", 1);
                    this.m_AppSettings.Add(m_ReadOnlyRefNo);
                }

                return ((BooleanExtendedNoInherited)Int32.Parse(m_ReadOnlyRefNo.Value));
            }
            set
            {
                m_ReadOnlyRefNo.Value = Convert.ToString((int)value);
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.Yes)]
        [GlobalizedProperty("ApplicationSettings_LoadOnShow_Name", Description = "ApplicationSettings_LoadOnShow_Description", Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public BooleanExtendedNoInherited LoadOnShow
        {
            get
            {
                if (m_LoadOnShow == null)
                {
                    m_LoadOnShow = DBAccess.GetAppSetting("LoadOnShow", 1);
                    this.m_AppSettings.Add(m_LoadOnShow);
                }

                return ((BooleanExtendedNoInherited)Int32.Parse(m_LoadOnShow.Value));
            }
            set
            {
                m_LoadOnShow.Value = Convert.ToString((int)value);
            }
        }

        [Browsable(true)]
        [Editor(typeof(PrinterProperty), typeof(UITypeEditor))]
        [GlobalizedProperty("ApplicationSettings_Printer_Name", Description = "ApplicationSettings_Printer_Description", Category = "ApplicationSettings_Printing_Category")]
        [Category("ApplicationSettings")]
        public string PrinterName
        {
            get
            {
                if (m_PrinterName == null)
                {
                    // An empty string is the default when no record exists; the value is chosen
                    // through the PrinterProperty editor named in the attribute.
                    m_PrinterName = DBAccess.GetAppSetting("PrinterName", string.Empty);
                    this.m_AppSettings.Add(m_PrinterName);
                }

                return m_PrinterName.Value;
            }
            set
            {
                m_PrinterName.Value = value.ToString();
            }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.Yes)]
        [GlobalizedProperty("ApplicationSettings_LoadOnShow_Name", Description = "ApplicationSettings_LoadOnShow_Description", Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public BooleanExtendedNoInherited WeightTemplate
        {
            get
            {
                if (m_WeightTemplate == null)
                {
                    m_WeightTemplate = DBAccess.GetAppSetting("WeightTemplate", 1);
                    this.m_AppSettings.Add(m_WeightTemplate);
                }

                return ((BooleanExtendedNoInherited)Int32.Parse(m_WeightTemplate.Value));
            }
            set
            {
                m_WeightTemplate.Value = Convert.ToString((int)value);
            }
        }

        [Browsable(false)]
        [Editor(typeof(FileProperty), typeof(UITypeEditor))]
        [GlobalizedProperty("ApplicationSettings_WeightTemplateCheck_Name", Description = "ApplicationSettings_WeightTemplateCheck_Description", Category = "ApplicationSettings_Printing_Category")]
        [Category("ApplicationSettings")]
        public string WeightTemplateCheck
        {
            get
            {
                if (m_WeightTemplateCheck == null)
                {
                    m_WeightTemplateCheck = DBAccess.GetAppSetting("WeightTemplateChecke", string.Empty);
                    this.m_AppSettings.Add(m_WeightTemplateCheck);
                }

                return m_WeightTemplateCheck.Value;
            }
            set
            {
                m_WeightTemplateCheck.Value = value.ToString();
            }
        }

        [Browsable(true)]
        [Editor(typeof(FileProperty), typeof(UITypeEditor))]
        [GlobalizedProperty("ApplicationSettings_TicketTemplate_Name", Description = "ApplicationSettings_TicketTemplate_Description", Category = "ApplicationSettings_Printing_Category")]
        [Category("ApplicationSettings")]
        public string TicketTemplate
        {
            get
            {
                if (m_TicketTemplate == null)
                {
                    // Like WeightTemplateCheck, the value is chosen through the FileProperty
                    // editor and defaults to an empty string.
                    m_TicketTemplate = DBAccess.GetAppSetting("TicketTemplate", string.Empty);
                    this.m_AppSettings.Add(m_TicketTemplate);
                }

                return m_TicketTemplate.Value;
            }
            set
            {
                m_TicketTemplate.Value = value.ToString();
            }
        }

        [Browsable(true)]
        [GlobalizedProperty("ApplicationSettings_Farmer_Name", Description = "ApplicationSettings_Farmer_Description", Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public string Farmer
        {
            get
            {
                if (m_Farmer == null)
                {
                    // Plain text setting with an empty default; FarmerAddress below is handled the
                    // same way.
                    m_Farmer = DBAccess.GetAppSetting("Farmer", string.Empty);
                    this.m_AppSettings.Add(m_Farmer);
                }

                return m_Farmer.Value.ToString();
            }
            set
            {
                m_Farmer.Value = value.ToString();
            }
        }

        [Browsable(true)]
        [GlobalizedProperty("ApplicationSettings_Farmer_Address", Description = "ApplicationSettings_FarmerAddress_Description", Category = "ApplicationSettings_General_Category")]
        [Category("ApplicationSettings")]
        public string FarmerAddress
        {
            get
            {
                if (m_FarmerAddress == null)
                {
                    m_FarmerAddress = DBAccess.GetAppSetting("FarmerAddress", string.Empty);
                    this.m_AppSettings.Add(m_FarmerAddress);
                }

                return m_FarmerAddress.Value.ToString();
            }
            set
            {
                m_FarmerAddress.Value = value.ToString();
            }
        }

        public override void Save()
        {
            try
            {
                // If the database unit picked in UnitsProperty differs from BOLibrary.DatabaseMU
                // and CanChangeDBUnit refuses, Save returns before any transaction opens, so
                // nothing is written. Reading UnitsProperty here also builds it if it was not
                // built yet.
                if (this.UnitsProperty.DatabaseUnit.ID != BOLibrary.DatabaseMU.ID && !this.CanChangeDBUnit()) return;

                // The unit change and the settings write share one transaction, so a failure in
                // either rolls both back. ChangeMeasurementUnit is called even when both units
                // have the same ID.
                DBAccess.BeginTransaction();
                DBAccess.ChangeMeasurementUnit(this.UnitsProperty.DatabaseUnit, BOLibrary.DatabaseMU);

                m_AppSettings.WriteCollection();

                DBAccess.CommitTransaction();
            }
            catch (Exception er)
            {
                // Any exception from the transaction steps is rolled back and then rethrown to the
                // caller.
                DBAccess.RollbackTransaction();
                throw er;
            }
            finally
            {
                // A finally block runs on success, on failure and on the early return alike, so
                // culture info is reinitialized in every case.
                SetLibrary.InitializeCultureInfo();
            }
        }

        public override void Reset()
        {
            // This is a fresh collection, so IsDirty no longer sees edits made before the reset.
            // Records join it again only as their getters run.
            m_AppSettings = new TelreTia.Common.BusinessObjects.GenericCollection("AppSettings");
            m_CurrenciesProperty = null;
            m_Language = null;
            m_OldStyleReports = null;
            m_ReportsURL = null;
            m_UniqueBarcodesPerSeason = null;
            m_UniqueBarcodesPerDay = null;
            m_UnitsProperty = null;
            m_ReadOnlyRefNo = null;
            m_WeightTemplateCheck = null;
            m_LoadOnShow = null;
            m_PrinterName = null;
            m_TicketTemplate = null;
            m_WeightTemplate = null;
            // m_ScaleOverloadValue, m_DeviceManager, m_UseWebServiceForData and the Picker fields
            // are also set to null, so they reload on their next read and are added to the new
            // collection.
            if (m_ScaleOverloadValue != null) m_ScaleOverloadValue.Value = "0";
            m_ScaleOverloadValue = null;
            m_DeviceManager = null;
            m_UseWebServiceForData = null;
            m_PickerWeighingsRefreshRate = null;
            m_PickerBarcodeLength = null;
            m_PickerMaximumNumberOfLabels = null;
            m_PickerFastWeighingEnabled = null;
            m_PickerWeighingsSavingRate = null;
            m_Farmer = null;
            m_FarmerAddress = null;

            base.Reset();
        }

        [Browsable(false)]
        public override bool IsDirty { get { return this.m_AppSettings != null ? this.m_AppSettings.IsDirty : false; } }

        private bool CanChangeDBUnit()
        {
            // Reading UnitsProperty builds the sub-object if it does not exist yet.
            Unit CurrentMeasurementUnit = this.UnitsProperty.DatabaseUnit;
            Unit lastUnit = BOLibrary.DatabaseMU;

            // When the IDs match, no prompt is shown and the change is allowed.
            if (CurrentMeasurementUnit.ID == lastUnit.ID)
                return true;

            // Answering No to the confirmation makes Save return without writing anything.
            if (MessageBox.Show(Common.Settings.Properties.Resources.AreYouSureWantToChangeDBUnit, Common.Settings.Properties.Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                return false;

            bool hasOpenedOrderWindows = false;

            // The running application decides which windows are closed: edited order lines in
            // Picker, edited orders in any other application.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.Picker)
            {
                EDLibrary.PickerEditedOrderLinesCollection.CloseAll();
                // The count is taken after CloseAll, so it catches windows that stayed open. If
                // any remain, the unit change is refused with a warning.
                hasOpenedOrderWindows = EDLibrary.PickerEditedOrderLinesCollection.Count > 0;
            }
            else
            {
                EDLibrary.EditedOrdersCollections.CloseAll();
                hasOpenedOrderWindows = EDLibrary.EditedOrdersCollections.Count > 0;
            }

            if (hasOpenedOrderWindows)
            {
                MessageBox.Show(Common.Settings.Properties.Resources.MustCloseAllOrderWindows, Common.Settings.Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }
    }
};
