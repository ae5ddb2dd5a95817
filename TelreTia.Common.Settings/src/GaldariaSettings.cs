/*
 * Holds application-wide options in the shared SetLibrary.m_TTSettings dictionary, which is filled
 * from an XML config file in the application base directory when an instance is built and is
 * written back to that file by Save. Each setter writes both a local field and the dictionary
 * entry. The Language, LogType and LogSize getters keep re-reading the dictionary while their
 * field still holds its starting value, so a value loaded from the file replaces the default. The
 * DM properties read the dictionary directly, and the update properties pass straight through to
 * Updater's static properties.
 */
using System;
using System.Data;
using System.Drawing.Design;
using System.IO;

using TelreTia.Common.Localization;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Settings
{


	public class GaldariaSettings : GlobalizedObject
	{
		#region Members

		/// <summary>
		/// These starting values also mark a field as not yet read from the dictionary, and the
		/// getters below test for them; Reset puts them back.
		/// </summary>
		private Languages m_Language = Languages.System;
		private string m_DMAddress = string.Empty;
		private string m_DMFolder = string.Empty;
		private int m_LogSize = 30;
		private LogType m_LogType = LogType.Simple;

		#endregion

		#region Constructors

		/// <summary>
		/// LoadSettings only fills the shared dictionary, so the fields keep their defaults until a
		/// getter first reads an entry.
		/// </summary>
		public GaldariaSettings(System.Resources.ResourceManager rm, System.Globalization.CultureInfo culture)
		{
			Culture = culture;
			ResMan = rm;

			LoadSettings();
		}

		#endregion

		#region Properties

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(Languages.System)]
		[GlobalizedProperty("GaldariaSettings_Language_Name",
			Description = "GaldariaSettings_Language_Description",
			Category = "GaldariaSettings_General_Category")]
		[System.ComponentModel.Category("GaldariaSettings")]
		public Languages Language
		{
			get
			{
				// While the field is still System, each get tries the dictionary again. Enum.Parse
				// accepts both the name text loaded from the file and an enum value stored by the
				// setter, since both go through ToString. If the lookup or the parse throws, the
				// exception is swallowed and the current field value is returned. Once a value
				// other than System is held, the dictionary is no longer read.
				if (m_Language == Languages.System)
				{
					try
					{
						m_Language = (Languages)Enum.Parse(typeof(Languages), SetLibrary.m_TTSettings["Language"].ToString());
					}
					catch { }
				}

				return m_Language;
			}
			set
			{
				SetLibrary.m_TTSettings["Language"] = m_Language = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(BusinessObjects.LogType.Simple)]
		[GlobalizedProperty("GaldariaSettings_LogType_Name",
			Description = "GaldariaSettings_LogType_Description",
			Category = "GaldariaSettings_Log_Category")]
		[System.ComponentModel.Category("GaldariaSettings")]
		public LogType LogType
		{
			get
			{
				// Same pattern as Language: Simple is treated as not loaded, and a failed lookup
				// or parse leaves the field at Simple.
				if (m_LogType == LogType.Simple)
				{
					try
					{
						m_LogType = (LogType)Enum.Parse(typeof(LogType), SetLibrary.m_TTSettings["LogType"].ToString());
					}
					catch { }
				}

				return m_LogType;
			}
			set
			{
				SetLibrary.m_TTSettings["LogType"] = m_LogType = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(30)]
		[GlobalizedProperty("GaldariaSettings_LogSize_Name",
			Description = "GaldariaSettings_LogSize_Description",
			Category = "GaldariaSettings_Log_Category")]
		[System.ComponentModel.Category("GaldariaSettings")]
		public int LogSize
		{
			get
			{
				// A value of 30 counts as not loaded. A null entry becomes 0 through
				// Convert.ToInt32, and 0 keeps the 30. For example, a stored "50" sets the field
				// to 50, after which the dictionary is not read again; explicitly setting 30 makes
				// every get read it again.
				if (m_LogSize == 30)
				{
					int defaultSize = Convert.ToInt32(SetLibrary.m_TTSettings["LogSize"]);
					m_LogSize = (defaultSize == 0 ? m_LogSize : defaultSize);
				}

				return m_LogSize;
			}
			set
			{
				SetLibrary.m_TTSettings["LogSize"] = m_LogSize = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[GlobalizedProperty("GaldariaSettings_DMAddress_Name",
			Description = "GaldariaSettings_DMAddress_Description",
			Category = "GaldariaSettings_DM_Category")]
		[System.ComponentModel.Category("GaldariaSettings")]
		public string DMAddress
		{
			get
			{
				// This getter reads the dictionary entry on each call, not m_DMAddress.
				return (string)SetLibrary.m_TTSettings["DMAddress"];
			}
			set
			{
				SetLibrary.m_TTSettings["DMAddress"] = m_DMAddress = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Editor(typeof(FolderProperty), typeof(UITypeEditor))]
		[GlobalizedProperty("GaldariaSettings_DMFolder_Name",
			Description = "GaldariaSettings_DMFolder_Description",
			Category = "GaldariaSettings_DM_Category")]
		[System.ComponentModel.Category("GaldariaSettings")]
		public string DMFolder
		{
			get
			{
				return (string)SetLibrary.m_TTSettings["DMFolder"];
			}
			set
			{
				SetLibrary.m_TTSettings["DMFolder"] = m_DMFolder = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Editor(typeof(ExeFileProperty), typeof(UITypeEditor))]
		[GlobalizedProperty("GaldariaSettings_DMAutostart_Name",
			Description = "GaldariaSettings_DMAutostart_Description",
			Category = "GaldariaSettings_DM_Category")]
		[System.ComponentModel.Category("GaldariaSettings")]
		public string DMAutostart
		{
			get
			{
				return (string)SetLibrary.m_TTSettings["DMAutostart"];
			}
			set
			{
				SetLibrary.m_TTSettings["DMAutostart"] = m_DMFolder = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.ReadOnly(false)]
		[System.ComponentModel.DefaultValue(true)]
		[GlobalizedProperty("GaldariaSettings_AutoUpdate_Name",
			Description = "GaldariaSettings_AutoUpdate_Description",
			Category = "GaldariaSettings_General_Category")]
		[System.ComponentModel.Category("GaldariaSettings")]
		public bool AutoUpdate
		{
			get
			{
                // This value is not kept in m_TTSettings by this class, so SaveSettings does not
                // write it to the config file.
                return Common.Updater.Updater.AutoUpdateEnabled;
			}
			set
			{
                Common.Updater.Updater.AutoUpdateEnabled = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.ReadOnly(false)]
		[System.ComponentModel.DefaultValue(true)]
		[GlobalizedProperty("GaldariaSettings_AutoUpdateURL_Name",
			Description = "GaldariaSettings_AutoUpdateURL_Description",
			Category = "GaldariaSettings_General_Category")]
		[System.ComponentModel.Category("GaldariaSettings")]
		public string AutoUpdateURL
		{
			get
			{
				return Common.Updater.Updater.AutoUpdateURL;
			}
			set
			{
				Common.Updater.Updater.AutoUpdateURL = value;
			}
		}

		#endregion

		#region PersistentObject Methods

		public override void Save()
		{
			// Reset Culture
			try
			{
				SaveSettings();
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				// Because this sits in finally, the culture info is re-initialized even when
				// writing the file throws, and the exception still reaches the caller.
				SetLibrary.InitializeCultureInfo();
			}
		}

		public override void Reset()
		{
			// Only the markers are restored; the shared dictionary keeps its entries, so the next
			// get of Language, LogType or LogSize reads them back from it.
			m_Language = Languages.System;
			m_DMAddress = string.Empty;
			m_DMFolder = string.Empty;
			m_LogSize = 30;
			m_LogType = LogType.Simple;

			base.Reset();
		}

		#endregion

		#region Additional Properties

		[System.ComponentModel.Browsable(false)]
		public override bool IsDirty
		{
			get
			{
				// Reports no pending changes at all times, even after a setter has run.
				return false;
			}
		}

		#endregion

		#region Helper Methods

		private void LoadSettings()
		{
			DataSet DSSettings = new DataSet();

			// Test if file is existing
			FileInfo file = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "\\TelreTiaGaldaria.config");

			// When the file is missing, the dictionary is left as it was.
			if (!file.Exists)
				return;

			// ReadSchema uses the schema that SaveSettings embeds with WriteSchema, so the table
			// comes back under the name "Settings".
			DSSettings.ReadXml(file.FullName, XmlReadMode.ReadSchema);

			DataTable DtSettings = DSSettings.Tables["Settings"];

			// Names already present in the dictionary are skipped, so values put in memory before
			// loading win over the file; loaded values are added as strings.
			foreach (DataRow drSetting in DtSettings.Rows)
				if (!SetLibrary.m_TTSettings.Contains(drSetting["Name"].ToString()))
					SetLibrary.m_TTSettings.Add(drSetting["Name"].ToString(), drSetting["Value"].ToString());

		}

		private void SaveSettings()
		{
			// Builds a single "Settings" table with Name and Value columns and one row per
			// dictionary entry. Values are written with ToString, so enums are saved by name,
			// which is the form Enum.Parse reads back.
			DataSet DSSettings = new DataSet();
			DataTable DtSettings = new DataTable("Settings");

			DtSettings.Columns.Add(new DataColumn("Name"));
			DtSettings.Columns.Add(new DataColumn("Value"));

			foreach (System.Collections.DictionaryEntry tet in SetLibrary.m_TTSettings)
			{
				DataRow drSetting = DtSettings.NewRow();
				drSetting["Name"] = tet.Key.ToString();
				drSetting["Value"] = tet.Value.ToString();

				DtSettings.Rows.Add(drSetting);
			}


			DSSettings.Tables.Add(DtSettings);
			// This is the same path LoadSettings reads; the file is overwritten each time, with
			// the schema embedded.
			DSSettings.WriteXml(AppDomain.CurrentDomain.BaseDirectory + "\\TelreTiaGaldaria.config", XmlWriteMode.WriteSchema);
		}

		#endregion
	}

}
