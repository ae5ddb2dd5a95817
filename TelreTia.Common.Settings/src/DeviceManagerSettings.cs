/*
 * Keeps Device Manager settings in the shared dictionary SetLibrary.m_DMSettings and shows them in
 * a property grid with localized names, while PrinterProperty is a grid editor that picks a
 * printer name. Construction calls LoadSettings, which copies name/value rows from
 * DeviceManager.config in the application base directory into that dictionary. Most getters read
 * the dictionary only while their field still holds its starting value, and every setter writes
 * the field and the dictionary together. Save writes the whole dictionary back to the same file
 * and then calls SetLibrary.InitializeCultureInfo. Reset clears the dictionary and reloads it from
 * the file.
 */
using System;
using System.Collections;
using TelreTia.Common.Localization;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System.Resources;
using System.Drawing.Printing;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using TelreTia.Common.AppManagement;
using System.Data;
using System.IO;
using TelreTia.Common.Updater;

namespace TelreTia.Common.Settings
{
    /// <summary>
    /// Grid editor whose EditValue replaces the edited value with the name of the printer chosen in
    /// a print dialog.
    /// </summary>
    public class PrinterProperty:  UITypeEditor
    {
        /// <summary>
        /// Modal makes the property grid offer a button that opens EditValue, rather than a
        /// drop-down.
        /// </summary>
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The service is only tested for presence; the print dialog is shown directly with
            // ShowDialog, not through the service.
            IWindowsFormsEditorService editorService = provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) as System.Windows.Forms.Design.IWindowsFormsEditorService;

            // With no editor service, the incoming value is returned unchanged.
            if (editorService != null)
            {
                System.Windows.Forms.PrintDialog pDialog = new System.Windows.Forms.PrintDialog();
                // Turning off page-range and selection choices leaves the dialog as a printer
                // chooser only.
                pDialog.AllowSomePages = false;
                pDialog.AllowSelection = false;

                // On a 64-bit OS the dialog is switched to its extended style through UseEXDialog.
                if (SetLibrary.Is64BitOS) pDialog.UseEXDialog = true;
                // Cancel keeps the old value, so only an OK choice changes the property.
                if (pDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) value = pDialog.PrinterSettings.PrinterName;
            }

            // The cast requires the value to be a string or null; any other type throws
            // InvalidCastException.
            return (string)value;

        }
    }

    /// <summary>
    /// Settings object whose fields mirror entries in SetLibrary.m_DMSettings, which the load and
    /// save methods below fill and persist.
    /// </summary>
    public class DeviceManagerSettings:GlobalizedObject
    {
        /// <summary>
        /// Several getters treat a field's starting value as "not yet read", so a stored value
        /// equal to that default causes another read of the store.
        /// </summary>
        private Languages m_Language = Languages.System;
        private int m_TCPPort = 8000;
        private int m_TerminalLogSize = 30;
        private LogType m_LogType = LogType.File;
        private string m_UIDevices = string.Empty;
        private string m_UISize = "1024,768";

        private bool m_StartHidden = false;
        private bool m_ShowUpdateFeature = false;
        private string m_PublicScaleURL = string.Empty;
        private int m_PublicScalePoolInterval = 5000;
        private string m_DepartmentIDs = string.Empty;
        /// <summary>
        /// Set only after a config file was found and read.
        /// </summary>
        private bool m_Loaded = false;
        private string m_SupervisorEmail = string.Empty;

      

        #region Constructor
        /// <summary>
        /// Culture and ResMan are assigned before LoadSettings, which fills the shared dictionary
        /// only if the config file exists.
        /// </summary>
        public DeviceManagerSettings(ResourceManager rm, System.Globalization.CultureInfo culture)
        {
            this.Culture = culture;
            this.ResMan = rm;
            LoadSettings();
        }
        #endregion

        #region Properties - General
        [Browsable(true)]
        [DefaultValue(Languages.System)]
        [GlobalizedProperty("DeviceManagerSettings_Language_Name", Description = "DeviceManagerSettings_Language_Description", Category = "DeviceManagerSettings_General_Category")]
        [Category("DeviceManagerSettings")]
        public Languages Language
        {
            get
            {
                // The store is consulted only while the field is System. A missing key makes
                // ToString throw, and an unknown name makes Enum.Parse throw. Both are swallowed,
                // so System is returned.
                if (m_Language == Languages.System)
                {
                    try
                    {
                        m_Language = (Languages)Enum.Parse(typeof(Languages), SetLibrary.m_DMSettings["Language"].ToString());
                    }
                    catch
                    {
                    }
                }
                return m_Language;
            }

            set
            {
                // The enum itself goes into the dictionary. SaveSettings later writes it with
                // ToString, so the file holds the name that Enum.Parse reads back.
                SetLibrary.m_DMSettings["Language"] = (m_Language = value);
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(true)]
        [GlobalizedProperty("DeviceManagerSettings_SupervisorEmail_Name", Description = "DeviceManagerSettings_SupervisorEmail_Description", Category = "DeviceManagerSettings_General_Category")]
        [Category("DeviceManagerSettings")]
        public string SupervisorEmail
        {
            get
            {
                // An empty field means not yet read. The cast needs a string, and values loaded by
                // LoadSettings are always strings.
                if (m_SupervisorEmail == string.Empty)
                {
                    m_SupervisorEmail = (string)SetLibrary.m_DMSettings["SupervisorEmail"];
                }
                return m_SupervisorEmail;
            }

            set
            {
                SetLibrary.m_DMSettings["SupervisorEmail"] = (m_SupervisorEmail = value);
            }
        }
        #endregion


        #region Properties - Log
        [Browsable(true)]
        [DefaultValue(LogType.File)]
        [GlobalizedProperty("DeviceManagerSettings_LogType_Name", Description = "DeviceManagerSettings_LogType_Description", Category = "DeviceManagerSettings_Log_Category")]
        [Category("DeviceManagerSettings")]
        public LogType LogType
        {
            get
            {
                // Same pattern as Language, with File as the unread marker. A failed parse leaves
                // File in place.
                if (m_LogType == LogType.File)
                {
                    try
                    {
                        m_LogType = (LogType)Enum.Parse(typeof(LogType), SetLibrary.m_DMSettings["LogType"].ToString());
                    }
                    catch
                    {
                    }
                }
                return m_LogType;
            }

            set
            {
                SetLibrary.m_DMSettings["LogType"] = (m_LogType = value);
            }
        }


        [Browsable(true)]
        [DefaultValue(30)]
        [GlobalizedProperty("DeviceManagerSettings_TerminalLogSize_Name", Description = "DeviceManagerSettings_TerminalLogSize_Description", Category = "DeviceManagerSettings_Log_Category")]
        [Category("DeviceManagerSettings")]
        public int TerminalLogSize
        {
            get
            {
                // Convert.ToInt32 turns a missing (null) entry into 0, and 0 falls back to 30. A
                // stored "50" gives 50, and a missing key gives 30. A non-numeric string throws
                // FormatException, which this getter does not catch.
                if (m_TerminalLogSize == 30)
                {
                    int logsize = Convert.ToInt32(SetLibrary.m_DMSettings["TerminalLogSize"]);
                    m_TerminalLogSize = logsize == 0 ? m_TerminalLogSize : logsize;
                }
                return m_TerminalLogSize;
            }
            set
            {
                SetLibrary.m_DMSettings["TerminalLogSize"] = (m_TerminalLogSize = value);
            }
        }

        #endregion


        #region Properties - TCP Connectino
        [Browsable(true)]
        [DefaultValue(8000)]
        [GlobalizedProperty("DeviceManagerSettings_TCPPort_Name", Description = "DeviceManagerSettings_TCPPort_Description", Category = "DeviceManagerSettings_TCP_Category")]
        [Category("DeviceManagerSettings")]
        public int TCPPort
        {
            get
            {
                // Stored "9000" gives 9000. A missing key converts to 0 and keeps 8000. A
                // non-numeric value throws here.
                if (m_TCPPort == 8000)
                {
                    int port = Convert.ToInt32(SetLibrary.m_DMSettings["TCPPort"]);
                    m_TCPPort = port == 0 ? m_TCPPort : port;
                }
                return m_TCPPort;
            }
            set
            {
                SetLibrary.m_DMSettings["TCPPort"] = (m_TCPPort = value);
            }
        }
        #endregion

        #region Properties - Update settings
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(false)]
        [GlobalizedProperty("DeviceManagerSettings_AutoUpdate_Name", Description = "DeviceManagerSettings_AutoUpdate_Description", Category = "DeviceManagerSettings_Update_Category")]
        [Category("DeviceManagerSettings")]
        public bool AutoUpdate
        {
            get
            {
                // AutoUpdate and AutoUpdateURL pass straight through to Updater's static state and
                // are not kept in m_DMSettings, so Save and Reset here do not touch them.
                return Updater.Updater.AutoUpdateEnabled;
            }

            set
            {
                Updater.Updater.AutoUpdateEnabled = value;
            }
        }

        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(true)]
        [GlobalizedProperty("DeviceManagerSettings_AutoUpdateURL_Name", Description = "DeviceManagerSettings_AutoUpdateURL_Description", Category = "DeviceManagerSettings_Update_Category")]
        [Category("DeviceManagerSettings")]
        public string AutoUpdateURL
        {
            get
            {
                return Updater.Updater.AutoUpdateURL;
            }

            set
            {
                Updater.Updater.AutoUpdateURL = value;
            }
        }

        #endregion

        #region Properties - UI
        [Browsable(false)]
        [GlobalizedProperty("DeviceManagerSettings_UIDevices_Name", Description = "DeviceManagerSettings_UIDevices_Description", Category = "DeviceManagerSettings_TCP_Category")]
        [Category("DeviceManagerSettings")]
        public string UIDevices
        {
            get
            {
                // Hidden from the grid. Read from the store once while the field is empty.
                if (m_UIDevices == string.Empty)
                {
                    m_UIDevices = (string)SetLibrary.m_DMSettings["UIDevices"];
                }
                return m_UIDevices;
            }
            set
            {
                SetLibrary.m_DMSettings["UIDevices"] = (m_UIDevices = value);
            }
        }

        [Browsable(false)]
        [GlobalizedProperty("DeviceManagerSettings_UISize_Name", Description = "DeviceManagerSettings_UISize_Description", Category = "DeviceManagerSettings_TCP_Category")]
        [Category("DeviceManagerSettings")]
        public string UISize
        {
            get
            {
                // The store is read while the field still holds the default "1024,768". A missing
                // key keeps the default.
                if (m_UISize == "1024,768" && SetLibrary.m_DMSettings["UISize"] != null)
                {
                    m_UISize = (string)SetLibrary.m_DMSettings["UISize"];
                }
                return m_UISize;
            }
            set
            {
                SetLibrary.m_DMSettings["UISize"] = (m_UISize = value);
            }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        [GlobalizedProperty("DeviceManagerSettings_StartHidden_Name", Description = "DeviceManagerSettings_StartHidden_Description", Category = "DeviceManagerSettings_General_Category")]
        [Category("DeviceManagerSettings")]
        public bool StartHidden
        {
            get
            {
                // Read from the store on every call rather than cached. Convert.ToBoolean turns a
                // missing key into false. An unparseable string throws, the exception is
                // swallowed, and the last field value is kept.
                try
                {
                    m_StartHidden = Convert.ToBoolean(SetLibrary.m_DMSettings["StartHidden"]);
                }
                catch { }

                return m_StartHidden;
            }

            set
            {
                SetLibrary.m_DMSettings["StartHidden"] = (m_StartHidden = value);
            }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        [GlobalizedProperty("DeviceManagerSettings_ShowUpdateFeature_Name", Description = "DeviceManagerSettings_ShowUpdateFeature_Description", Category = "DeviceManagerSettings_Update_Category")]
        [Category("DeviceManagerSettings")]
        public bool ShowUpdateFeature
        {
            get
            {
                // Same per-call read as StartHidden: a missing key gives false, and a bad value
                // keeps the previous field value.
                try
                {
                    m_ShowUpdateFeature = Convert.ToBoolean(SetLibrary.m_DMSettings["ShowUpdateFeature"]);
                }
                catch { }

                return m_ShowUpdateFeature;
            }

            set
            {
                SetLibrary.m_DMSettings["ShowUpdateFeature"] = (m_ShowUpdateFeature = value);
            }
        }



        [Browsable(true)]
        [GlobalizedProperty("DeviceManagerSettings_PublicScaleURL_Name", Description = "DeviceManagerSettings_PublicScaleURL_Description", Category = "DeviceManagerSettings_PublicScale_Category")]
        [Category("DeviceManagerSettings")]
        public string PublicScaleURL
        {
            get
            {
                if (m_PublicScaleURL == string.Empty)
                {
                    m_PublicScaleURL = (string)SetLibrary.m_DMSettings["PublicScaleURL"];
                }
                return m_PublicScaleURL;
            }
            set
            {
                SetLibrary.m_DMSettings["PublicScaleURL"] = (m_PublicScaleURL = value);
            }
        }

        [Browsable(true)]
        [DefaultValue(5000)]
        [GlobalizedProperty("DeviceManagerSettings_PublicScalePoolInterval_Name", Description = "DeviceManagerSettings_PublicScalePoolInterval_Description", Category = "DeviceManagerSettings_PublicScale_Category")]
        [Category("DeviceManagerSettings")]
        public int PublicScalePoolInterval
        {
            get
            {
                // Re-read on every call. A missing key keeps the current field value, which is
                // 5000 at first. A non-numeric entry throws FormatException.
                m_PublicScalePoolInterval = SetLibrary.m_DMSettings["PublicScalePoolInterval"] == null ? m_PublicScalePoolInterval : Convert.ToInt32(SetLibrary.m_DMSettings["PublicScalePoolInterval"]);
                return m_PublicScalePoolInterval;
            }
            set
            {
                SetLibrary.m_DMSettings["PublicScalePoolInterval"] = (m_PublicScalePoolInterval = value);
            }
        }

        [Browsable(false)]
        [GlobalizedProperty("DeviceManagerSettings_UISize_Name", Description = "DeviceManagerSettings_UISize_Description", Category = "DeviceManagerSettings_TCP_Category")]
        [Category("DeviceManagerSettings")]
        public string DepartmentIDs
        {
            get
            {
                // Same read-once-while-empty pattern as UIDevices.
                if (m_DepartmentIDs == string.Empty)
                {
                    m_DepartmentIDs = (string)SetLibrary.m_DMSettings["DepartmentIDs"];
                }
                return m_DepartmentIDs;
            }
            set
            {
                SetLibrary.m_DMSettings["DepartmentIDs"] = (m_DepartmentIDs = value);
            }
        }

        #endregion

        #region Methods - IGlobalizedObject

        public override void Save()
        {
            try
            {
                SaveSettings();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs in finally, so culture info is reinitialized whether or not writing the
                // file succeeded.
                SetLibrary.InitializeCultureInfo();
            }
        }

        public override void Reset()
        {
            // Fields go back to their unread markers so the next getter reads the reloaded store.
            // StartHidden, ShowUpdateFeature and PublicScalePoolInterval are not reset here.
            m_Language = Languages.System;
            m_TCPPort = 8000;
            m_TerminalLogSize = 30;
            m_LogType =  LogType.File;
            m_UISize = "1024,768";
            m_SupervisorEmail = string.Empty;
            m_DepartmentIDs = string.Empty;
            m_PublicScaleURL = string.Empty;
            m_UIDevices = string.Empty;

            base.Reset();

            // The clear must come before LoadSettings, because loading only adds names that are
            // absent. Without it, in-memory values would survive the reload. If the file is
            // missing, the store stays empty.
            SetLibrary.m_DMSettings.Clear();
            LoadSettings();
        }

        [Browsable(false)]
        public override bool IsDirty
        {
            get
            {            
                // Always reports clean, whatever has been set.
                return false;
            }
        }

        #endregion

        #region Methods
        private void LoadSettings()
        {
            DataSet dsSettings = new DataSet();
            // The path is the application base directory plus "\DeviceManager.config". When the
            // file is missing, the method returns with the store untouched and m_Loaded left
            // false.
            FileInfo oFI = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "\\DeviceManager.config");
            if (!oFI.Exists) return;
            // ReadSchema uses the schema embedded by SaveSettings to rebuild the Name and Value
            // columns.
            dsSettings.ReadXml(oFI.FullName, XmlReadMode.ReadSchema);

            // Relies on a table named "Settings". If it is absent, oDT is null and the loop throws
            // NullReferenceException.
            DataTable oDT = dsSettings.Tables["Settings"];

            foreach (DataRow row in oDT.Rows)
            {
                // Names already in the store win. Duplicate names later in the file are ignored,
                // and values set in memory before loading are kept. Every value is added as a
                // string.
                if (!SetLibrary.m_DMSettings.Contains(row["Name"].ToString()))
                    SetLibrary.m_DMSettings.Add(row["Name"].ToString(), row["Value"].ToString());
            }

            m_Loaded = true;
        }

        private void SaveSettings()
        {
            // The file is rebuilt from the dictionary alone, so any rows in the old file without a
            // dictionary entry are dropped.
            DataSet dsSettings = new DataSet();
            DataTable oDT = new DataTable("Settings");

            oDT.Columns.Add(new DataColumn("Name"));
            oDT.Columns.Add(new DataColumn("Value"));

            foreach (DictionaryEntry setting in SetLibrary.m_DMSettings)
            {
                DataRow row = oDT.NewRow();

                row["Name"] = setting.Key.ToString();
                // ToString stores enums as their names and ints as digits, the forms the getters
                // parse back. A null value throws NullReferenceException.
                row["Value"] = setting.Value.ToString();

                oDT.Rows.Add(row);
            }

            dsSettings.Tables.Add(oDT);

            // WriteSchema embeds the column layout that LoadSettings reads with ReadSchema. The
            // existing file is overwritten.
            dsSettings.WriteXml(AppDomain.CurrentDomain.BaseDirectory + "\\DeviceManager.config", XmlWriteMode.WriteSchema);
        }


        #endregion    
    }
}
