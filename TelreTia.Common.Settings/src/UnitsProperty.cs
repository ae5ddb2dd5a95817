/*
 * Presents the unit settings in a property grid: display unit, unit-price unit, database unit and
 * display unit decimals. Each property loads its AppSetting on the first get and adds it to the
 * collection set through AppSettings, so that collection must be assigned first, and each property
 * must be read before it is written. The three Unit properties also cache a Unit object. On a get
 * while that object is still new, they read the unit whose ID is stored in the setting, and a set
 * replaces the cache and stores the new ID. IsDirty follows the shared collection.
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

namespace TelreTia.Common.Settings
{
    [TypeConverter(typeof(UnitsPropertyConverter))]
    public class UnitsProperty : GlobalizedObject
    {
        #region Ctor

        public UnitsProperty(ResourceManager rm, CultureInfo culture)
        {
            Culture = culture;
            ResMan = rm;
        }

        #endregion

        #region Member variables
        
        #region DisplayUnit
        private AppSetting m_DisplayUnit = null;
        /// <summary>
        /// Cached display unit. While it is still new (IsNew), the getter tries to read it from the
        /// stored ID.
        /// </summary>
        private Unit unit = new Unit();

        [Browsable(false)]
        public GenericCollection AppSettings
        {
            set { m_AppSettings = value; }
        }
        
        /// <summary>
        /// UnitProperty serves as the grid's editor for choosing a Unit.
        /// </summary>
        [Browsable(true),
        ReadOnly(false),
        Editor(typeof(UnitProperty), typeof(UITypeEditor)),
        GlobalizedProperty("ApplicationSettings_DisplayUnit_Name", Description = "ApplicationSettings_DisplayUnit_Description", Category = "ApplicationSettings_General_Category"),
        Category("ApplicationSettings")]
        public Unit DisplayUnit
        {
            get 
            {
                if (m_DisplayUnit == null)
                {
                    m_DisplayUnit = DBAccess.GetAppSetting("AppUnit", false, null);
                    m_AppSettings.Add(m_DisplayUnit);
                }
                try
                {
                    // Reads only while the cache is new, so a successful read happens once per
                    // instance. A failed read leaves the cache new, and the read is tried again on
                    // the next get.
                    if (unit.IsNew)
                    {
                        unit.Read(Convert.ToInt32(m_DisplayUnit.Value));
                        // Rewrites Value as the loaded unit's ID, so stored text "05" becomes "5".
                        // IsDirty is then cleared so this reload does not count as a change.
                        m_DisplayUnit.Value = unit.ID.ToString();
                        m_DisplayUnit.IsDirty = false;
                    }
                }
                catch  { }

                return unit; 
            }
            set 
            {
                // Null is ignored, which keeps both the cached unit and the stored ID.
                if (value != null)
                {
                    m_DisplayUnit.Value = value.ID.ToString();
                    // The given Unit replaces the cache. If it is not new, later gets return it
                    // without reading.
                    unit = value;
                }
            }
        }
        #endregion
        #region DisplayUnitPriceUnit
        private AppSetting m_DisplayUnitPriceUnit = null;
        private Unit unitPriceUnit = new Unit();

        /// <summary>
        /// Browsable(false) hides this property from the grid even though it has an editor and a
        /// globalized name.
        /// </summary>
        [Browsable(false),
        ReadOnly(false),
        Editor(typeof(UnitProperty), typeof(UITypeEditor)),
        GlobalizedProperty("ApplicationSettings_DisplayUnitPriceUnit_Name", Description = "ApplicationSettings_DisplayUnitPriceUnit_Description", Category = "ApplicationSettings_General_Category"),
        Category("ApplicationSettings")]
        public Unit DisplayUnitPriceUnit
        {
            get
            {
                if (m_DisplayUnitPriceUnit == null)
                {
                    m_DisplayUnitPriceUnit = DBAccess.GetAppSetting("AppUnitPriceUnit", false, null);
                    m_AppSettings.Add(m_DisplayUnitPriceUnit);
                }
                try
                {
                    // Same load-once logic as DisplayUnit, applied to the unit-price unit and its
                    // setting.
                    if (unitPriceUnit.IsNew)
                    {
                        unitPriceUnit.Read(Convert.ToInt32(m_DisplayUnitPriceUnit.Value));
                        m_DisplayUnitPriceUnit.Value = unitPriceUnit.ID.ToString();
                        m_DisplayUnitPriceUnit.IsDirty = false;
                    }
                }
                catch { }

                return unitPriceUnit;
            }
            set
            {
                if (value != null)
                {
                    m_DisplayUnitPriceUnit.Value = value.ID.ToString();
                    unitPriceUnit = value;
                }
            }
        }
        #endregion
        #region DatabaseUnit
        private AppSetting m_DatabaseUnit = null;
        private Unit dbUnit = new Unit();
        
        [Browsable(true),
        ReadOnly(false),
        Editor(typeof(UnitProperty), typeof(UITypeEditor)),
        GlobalizedProperty("ApplicationSettings_DatabaseUnit_Name", Description = "ApplicationSettings_DatabaseUnit_Description", Category = "ApplicationSettings_General_Category"),
        Category("ApplicationSettings")]
        public Unit DatabaseUnit
        {
            get 
            {
                if (m_DatabaseUnit == null)
                {
                    // Loaded through SetLibrary, like the currency settings, rather than by a
                    // DBAccess key.
                    m_DatabaseUnit = SetLibrary.GetAppSetting(AppSettingsItems.DatabaseUnit);
                    m_AppSettings.Add(m_DatabaseUnit);
                }
                try
                {
                    // Same load-once logic as DisplayUnit, applied to the database unit.
                    if (dbUnit.IsNew)
                    {
                        dbUnit.Read(Convert.ToInt32(m_DatabaseUnit.Value));
                        m_DatabaseUnit.Value = dbUnit.ID.ToString();
                        m_DatabaseUnit.IsDirty = false;
                    }
                }
                catch { }
                return dbUnit;
            }
            set 
            {
                if(value != null)
                {
                    m_DatabaseUnit.Value = value.ID.ToString();
                    dbUnit = value;
                }
            }
        }
        #endregion
        #region DisplayUnitDecimals
        private AppSetting m_DisplayUnitDecimals = null;   
        
        [Browsable(true),
        DefaultValue(2),
        RefreshProperties(RefreshProperties.All),
        GlobalizedProperty("ApplicationSettings_DisplayUnitDecimals_Name", Description = "ApplicationSettings_DisplayUnitDecimals_Description", Category = "ApplicationSettings_General_Category"),
        Category("ApplicationSettings")]
        public int DisplayUnitDecimals
        {
            get 
            {
                if (m_DisplayUnitDecimals == null)
                {
                    m_DisplayUnitDecimals = DBAccess.GetAppSetting("AppUnitDecimals", false, null);
                    m_AppSettings.Add(m_DisplayUnitDecimals);
                }
                // Int32.Parse throws when the stored text is not a whole number. Unlike in the
                // Unit getters, nothing catches the exception here.
                return Int32.Parse(m_DisplayUnitDecimals.Value); 
            }
            set 
            {
                // Convert.ToString(4) gives "4", which the getter parses back.
                m_DisplayUnitDecimals.Value = Convert.ToString(value); 
            }
        }
        #endregion
        private GenericCollection m_AppSettings = null;  
        #endregion


        #region Operations

        #region IsDirty
        [Browsable(false)]
        public override bool IsDirty
        {
            get
            {
                if (m_AppSettings != null && m_AppSettings.IsDirty == true)
                    return true;
                else
                    return false;
            }
        }
        #endregion

        #endregion


    }
}
