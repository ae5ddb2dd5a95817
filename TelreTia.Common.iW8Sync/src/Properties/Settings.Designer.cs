namespace TelreTia.Common.iW8Sync.Properties {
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
        
        /// <summary>
        /// The iW8 server connection string. iW8Sync.InitializeConnectionStrings fills in the
        /// [iW8_IP], [DATABASE], [UserName] and [Password] placeholders.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=[iW8_IP];Initial Catalog=[DATABASE];Persist Security Info=True;User ID=[UserName];Password=[Password]")]
        public string iW8_ConnectionString {
            get {
                return ((string)(this["iW8_ConnectionString"]));
            }
        }
    }
}
