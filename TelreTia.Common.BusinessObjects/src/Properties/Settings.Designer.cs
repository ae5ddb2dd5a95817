namespace TelreTia.Common.BusinessObjects.Properties {
    /// <summary>
    /// Strongly-typed class for application settings.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.2.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/TelreTia%20Web.Services/BusinessObject.asmx")]
        public string TelreTia_Common_BusinessObjects_WEBBO_BusinessObject {
            get {
                return ((string)(this["TelreTia_Common_BusinessObjects_WEBBO_BusinessObject"]));
            }
        }
    }
}
