/*
 * Presents the current company's reference-number range settings in a property grid: a
 * UseRefNoRanges switch plus one "start-stop" text each for Clients, Projects, Vehicles and
 * Products. Each property loads its AppSetting for BOLibrary.CurrentCompany on the first get and
 * registers it in the collection set through CompanySettings. That collection must therefore be
 * assigned before any get, and each property must be read before it is set. Range setters check
 * the text with SetRangeValue, which also writes or deletes the separate <table>RefNoStart and
 * <table>RefNoStop settings, and then write their own setting at once. IsDirty follows the shared
 * collection.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Globalization;
using System.Resources;
using TelreTia.Common.Localization;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors;
using System.Windows.Forms;
using TelreTia.Common.Settings.Properties;

namespace TelreTia.Common.Settings
{
    [TypeConverter(typeof(RefNoRangesPropertyConverter))]
    public class RefNoRangesProperty : GlobalizedObject
    {
        #region Ctor

        public RefNoRangesProperty(ResourceManager rm, CultureInfo culture)
        {
            Culture = culture;
            ResMan = rm;
        }

        #endregion

        #region Member variables

        #region UseRefNoRanges
        private AppSetting m_UseRefNoRanges = null;
        
        [Browsable(false)]
        public GenericCollection CompanySettings
        {
            set { m_CompanySettings = value; }
        }

        [Browsable(true),
        ReadOnly(false),
        DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedProperty("ApplicationSettings_UseRefNoRanges_Name", Description = "ApplicationSettings_UseRefNoRanges_Description", Category = "ApplicationSettings_General_Category"),
        Category("CompanySettings")]
        public BooleanExtendedNoInherited UseRefNoRanges
        {
            get 
            {
                if (m_UseRefNoRanges == null)
                {
                    // Settings are fetched for BOLibrary.CurrentCompany and cached after the first
                    // get. Values stay those of the company that was current at first read.
                    m_UseRefNoRanges = DBAccess.GetAppSetting("UseRefNoRanges", 0, BOLibrary.CurrentCompany);
                    m_CompanySettings.Add(m_UseRefNoRanges);
                }
                
                // Enum.Parse accepts the member name, which is what the setter writes via
                // ToString, or its numeric text. Any other text throws.
                return (BooleanExtendedNoInherited)Enum.Parse(typeof(BooleanExtendedNoInherited), m_UseRefNoRanges.Value);
            }
            set 
            {
                // Only changes Value. Unlike the range setters, nothing is written here.
                m_UseRefNoRanges.Value = value.ToString();
            }
        }
        #endregion
        #region ClientsRefNoRanges
        private AppSetting m_ClientsRefNoRanges = null;

        [Browsable(true),
        ReadOnly(false),
        GlobalizedProperty("ApplicationSettings_UseRefNoRanges_Parties", Description = "", Category = "ApplicationSettings_General_Category"),
        Category("CompanySettings")]
        public string ClientsRefNoRanges
        {
            get
            {
                if (m_ClientsRefNoRanges == null)
                {
                    m_ClientsRefNoRanges = DBAccess.GetAppSetting("ClientsRefNoRanges", String.Empty, BOLibrary.CurrentCompany);
                    m_CompanySettings.Add(m_ClientsRefNoRanges);
                }

                return m_ClientsRefNoRanges.Value;
            }
            set
            {
                // An invalid range leaves an empty string in this setting after the warning, and
                // any ClientsRefNoStart/Stop settings already stored stay as they were. An empty
                // value is accepted and deletes them.
                if(SetRangeValue("Clients", value))
                    m_ClientsRefNoRanges.Value = value;
                else
                    m_ClientsRefNoRanges.Value = String.Empty;

                // Written immediately instead of waiting for the shared collection.
                m_ClientsRefNoRanges.Write();
            }
        }
        #endregion
        #region ProjectsRefNoRanges
        private AppSetting m_ProjectsRefNoRanges = null;

        [Browsable(true),
        ReadOnly(false),
        GlobalizedProperty("ApplicationSettings_UseRefNoRanges_Projects", Description = "", Category = "ApplicationSettings_General_Category"),
        Category("CompanySettings")]
        public string ProjectsRefNoRanges
        {
            get
            {
                if (m_ProjectsRefNoRanges == null)
                {
                    m_ProjectsRefNoRanges = DBAccess.GetAppSetting("ProjectsRefNoRanges", String.Empty, BOLibrary.CurrentCompany);
                    m_CompanySettings.Add(m_ProjectsRefNoRanges);
                }

                return m_ProjectsRefNoRanges.Value;
            }
            set
            {
                // Same check-then-write sequence as ClientsRefNoRanges, using the table prefix
                // "Projects".
                if (SetRangeValue("Projects", value))
                    m_ProjectsRefNoRanges.Value = value;
                else
                    m_ProjectsRefNoRanges.Value = String.Empty;

                m_ProjectsRefNoRanges.Write();
            }
        }
        #endregion
        #region VehiclesRefNoRanges
        private AppSetting m_VehiclesRefNoRanges = null;

        [Browsable(true),
        ReadOnly(false),
        GlobalizedProperty("ApplicationSettings_UseRefNoRanges_Vehicles", Description = "", Category = "ApplicationSettings_General_Category"),
        Category("CompanySettings")]
        public string VehiclesRefNoRanges
        {
            get
            {
                if (m_VehiclesRefNoRanges == null)
                {
                    m_VehiclesRefNoRanges = DBAccess.GetAppSetting("VehiclesRefNoRanges", String.Empty, BOLibrary.CurrentCompany);
                    m_CompanySettings.Add(m_VehiclesRefNoRanges);
                }

                return m_VehiclesRefNoRanges.Value;
            }
            set
            {
                // Same check-then-write sequence as ClientsRefNoRanges, using the table prefix
                // "Vehicles".
                if (SetRangeValue("Vehicles", value))
                    m_VehiclesRefNoRanges.Value = value;
                else
                    m_VehiclesRefNoRanges.Value = String.Empty;

                m_VehiclesRefNoRanges.Write();
            }
        }
        #endregion
        #region ProductsRefNoRanges
        private AppSetting m_ProductsRefNoRanges = null;

        [Browsable(true),
        ReadOnly(false),
        GlobalizedProperty("ApplicationSettings_UseRefNoRanges_Products", Description = "", Category = "ApplicationSettings_General_Category"),
        Category("CompanySettings")]
        public string ProductsRefNoRanges
        {
            get
            {
                if (m_ProductsRefNoRanges == null)
                {
                    m_ProductsRefNoRanges = DBAccess.GetAppSetting("ProductsRefNoRanges", String.Empty, BOLibrary.CurrentCompany);
                    m_CompanySettings.Add(m_ProductsRefNoRanges);
                }

                return m_ProductsRefNoRanges.Value;
            }
            set
            {
                // Same check-then-write sequence as ClientsRefNoRanges, using the table prefix
                // "Products".
                if (SetRangeValue("Products", value))
                    m_ProductsRefNoRanges.Value = value;
                else
                    m_ProductsRefNoRanges.Value = String.Empty;
  
                m_ProductsRefNoRanges.Write();
            }
        }
        #endregion

        private GenericCollection m_CompanySettings = null;
        #endregion


        #region Operations

        #region IsDirty
        [Browsable(false)]
        public override bool IsDirty
        {
            get
            {
                if (m_CompanySettings != null && m_CompanySettings.IsDirty == true)
                    return true;
                else
                    return false;
            }
        }
        #endregion

        /// <summary>
        /// Checks range text for one entity and mirrors it into the &lt;table&gt;RefNoStart and
        /// &lt;table&gt;RefNoStop settings. For example, table "Clients" uses ClientsRefNoStart.
        /// Returns false after showing a warning box when the text is not two whole numbers in
        /// rising order.
        /// </summary>
        private bool SetRangeValue(string table, string range)
        {
            if (String.IsNullOrEmpty(range))
            {
                // Empty text clears the range. Settings that already exist (IsNew false) are
                // deleted, while ones just created by GetAppSetting are never written.
                AppSetting appSettingRangeStart = DBAccess.GetAppSetting(table + "RefNoStart", String.Empty, BOLibrary.CurrentCompany);
                if(appSettingRangeStart.IsNew == false)
                    appSettingRangeStart.Delete(true);

                AppSetting appSettingRangeStop = DBAccess.GetAppSetting(table + "RefNoStop", String.Empty, BOLibrary.CurrentCompany);
                if (appSettingRangeStop.IsNew == false)
                    appSettingRangeStop.Delete(true);

                return true;
            }
            else
            {
                // For example, "100-199" splits into "100" and "199". A negative bound such as
                // "-5-10" splits into three parts and is rejected.
                string[] aRange = range.Split('-');
                long iRangeStart = 0, iRangeStop = 0;

                // The non-short-circuit | makes both TryParse calls run. Int64.TryParse also
                // allows surrounding spaces, so " 100 - 199 " passes.
                if (aRange.Length != 2 || !Int64.TryParse(aRange[0], out iRangeStart) | !Int64.TryParse(aRange[1], out iRangeStop))
                {
                    MessageBox.Show(Resources.InvalidRange, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // Start must be strictly below stop, so "5-5" and "200-100" are both rejected.
                if (iRangeStart >= iRangeStop)
                {
                    MessageBox.Show(Resources.InvalidRange, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // Bounds are stored as their parsed numbers, so "007-010" is saved as "7" and
                // "10".
                AppSetting appSettingRangeStart = DBAccess.GetAppSetting(table + "RefNoStart", String.Empty, BOLibrary.CurrentCompany);
                appSettingRangeStart.Value = iRangeStart.ToString();
                appSettingRangeStart.Write();

                AppSetting appSettingRangeStop = DBAccess.GetAppSetting(table + "RefNoStop", String.Empty, BOLibrary.CurrentCompany);
                appSettingRangeStop.Value = iRangeStop.ToString();
                appSettingRangeStop.Write();

                return true;
            }
        }

        #endregion


    }
}
