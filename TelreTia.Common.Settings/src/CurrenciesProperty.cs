/*
 * Exposes the currency display settings, price decimals and currency symbol, as globalized
 * property-grid entries backed by application settings. Each property loads its AppSetting on the
 * first get and adds it to the collection passed in through AppSettings, so that collection must
 * be assigned before any getter runs. Setters only change the Value of a setting that is already
 * loaded, so a property has to be read before it is written. IsDirty reports the state of the
 * shared collection, and saving it is left to whoever owns that collection.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors;
using TelreTia.Common.Localization;
using TelreTia.Common.Settings.Properties;
using System.Windows.Forms;

namespace TelreTia.Common.Settings
{
    [TypeConverter(typeof(CurrenciesPropertyConverter))]
    public class CurrenciesProperty : GlobalizedObject
    {
        #region Ctor

        public CurrenciesProperty(ResourceManager rm, CultureInfo culture)
        {
            Culture = culture;
            ResMan = rm;
        }

        #endregion

        #region Member variables
        #region DisplayPriceDecimals
        private AppSetting m_DisplayPriceDecimals = null;
        
        [Browsable(false)]
        public GenericCollection AppSettings
        {
            set { m_AppSettings = value; }
        }
        
        [Browsable(true),
        DefaultValue(2),
        RefreshProperties(RefreshProperties.All),
        GlobalizedProperty("ApplicationSettings_DisplayCurrencyDecimals_Name", Description = "ApplicationSettings_DisplayCurrencyDecimals_Description", Category = "ApplicationSettings_General_Category"),
        Category("ApplicationSettings")]
        public int DisplayPriceDecimals
        {
            get 
            {
                if (m_DisplayPriceDecimals == null)
                {
                    m_DisplayPriceDecimals = SetLibrary.GetAppSetting(AppSettingsItems.DisplayPriceDecimals);
                    m_AppSettings.Add(m_DisplayPriceDecimals);
                }
                // The stored value is text. Int32.Parse turns "2" into 2 and throws
                // FormatException when the text is not a whole number.
                return Int32.Parse(m_DisplayPriceDecimals.Value); 
            }
            set 
            {
                // Convert.ToString(3) gives "3", which is the text form the getter parses back.
                m_DisplayPriceDecimals.Value = Convert.ToString(value); 
            }
        }
        #endregion
        #region CurrencySymbol
        private AppSetting m_CurrencySymbol = null;
       

        [Browsable(true),
        DefaultValue(2),
        RefreshProperties(RefreshProperties.All),
        GlobalizedProperty("ApplicationSettings_CurrencySymbol_Name", Description = "ApplicationSettings_CurrencySymbol_Description", Category = "ApplicationSettings_General_Category"),
        Category("ApplicationSettings")]
        public string CurrencySymbol
        {
            get
            {
                if (m_CurrencySymbol == null)
                {
                    m_CurrencySymbol = SetLibrary.GetAppSetting(AppSettingsItems.DisplayCurrencySymbol);
                    m_AppSettings.Add(m_CurrencySymbol);
                }
                return m_CurrencySymbol.Value.ToString();
            }
            set
            {
                // value.ToString() throws on a null symbol, so the symbol is cleared by assigning
                // an empty string.
                m_CurrencySymbol.Value = value.ToString();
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
                // A collection that was never assigned counts as not dirty.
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
