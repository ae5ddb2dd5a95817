/*
 * Exposes per-user settings to a property grid. Each one is backed by an AppSetting record that
 * DBAccess.GetAppSetting fetches for m_User on the first get, passing a default, and that is then
 * cached in a field and added to m_UserSettings. Values are held as strings, so enum and int
 * properties convert on every get and set. Setters change only the cached record; Save writes the
 * changed records in that collection along with their change logs, and then re-initializes the
 * culture info. Reset drops all caches so the next gets fetch again.
 */
using System;
using System.Drawing.Design;

using TelreTia.Common.Localization;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Settings
{

	public class UserSettings : GlobalizedObject
	{
		#region Members

		/// <summary>
		/// Holds only the settings loaded so far; Save and IsDirty look at nothing else, so a
		/// setting that was never read is never written.
		/// </summary>
		private GenericCollection m_UserSettings = new GenericCollection("AppSetting");
		/// <summary>
		/// Each AppSetting stays null until its property is first read; the null is what triggers
		/// the database fetch.
		/// </summary>
		private AppSetting m_UserPrintStatus;
		private AppSetting m_PrinterName;
		private AppSetting m_Language;
		private AppSetting m_TicketTemplate;
		private AppSetting m_ReciptCopies;
		private AppSetting m_WeightTemplate;
		private AppSetting m_WeightTemplateCheck;
		private AppSetting m_LawExportUserName;
		private AppSetting m_LawExportPassword;
		private AppSetting m_DefaultDepartment;

		private AppSetting m_DoTicketSteps;
		private AppSetting m_SkipTicketSteps;
		private AppSetting m_SaveUI;
        private AppSetting m_SearchAnyhereInString;


		/// <summary>
		/// Holds the department loaded for DefaultDepartment; it starts new, which lets the first
		/// get read it from the stored ID.
		/// </summary>
		private Department m_Department = new Department();
		private User m_User = null;

		#endregion

		#region Constructors

		/// <summary>
		/// No setting is fetched here; each one is loaded lazily by its getter.
		/// </summary>
		public UserSettings(System.Resources.ResourceManager rm, System.Globalization.CultureInfo culture, User user)
		{
			Culture = culture;
			ResMan = rm;
			m_User = user;
		}

		#endregion

		#region Properties

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.ReadOnly(false)]
		[System.ComponentModel.DefaultValue(BooleanExtended.Inherited)]
		[GlobalizedProperty("ApplicationSettings_PrintStatus_Name",
			Description = "ApplicationSettings_PrintStatus_Description",
			Category = "ApplicationSettings_Printer_Category")]
		[System.ComponentModel.Category("UserSettings")]
		public BooleanExtended PrintStatus
		{
			get
			{
				if (null == m_UserPrintStatus)
				{
					// The second argument is the default used when the user has no stored value.
					// Here -1, Inherited, is cast to BooleanExtended in the getter.
					m_UserPrintStatus = DBAccess.GetAppSetting("PrintStatus", (int)BooleanExtended.Inherited, null, null, m_User);
					m_UserSettings.Add(m_UserPrintStatus);
				}

				// int.Parse turns the stored string back into the enum value that the setter wrote
				// as (int)value.
				return (BooleanExtended)int.Parse(m_UserPrintStatus.Value);
			}
			set
			{
				// The setter assumes the getter has already loaded m_UserPrintStatus; setting
				// before any get finds the field null. The same holds for every setter in this
				// class.
				m_UserPrintStatus.Value = Convert.ToString((int)value);
			}
		}


		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Editor(typeof(PrinterProperty), typeof(UITypeEditor))]
		[GlobalizedProperty("ApplicationSettings_Printer_Name",
			Description = "ApplicationSettings_Printer_Description",
			Category = "ApplicationSettings_Printer_Category")]
		[System.ComponentModel.Category("ApplicationSettings")]
		public string PrinterName
		{
			get
			{
				if (null == m_PrinterName)
				{
					m_PrinterName = DBAccess.GetAppSetting("PrinterName", string.Empty, null, null, m_User);
					m_UserSettings.Add(m_PrinterName);
				}

				// When the user has no stored value, the fetched record carries the empty-string
				// default.
				return m_PrinterName.Value;
			}
			set
			{
				m_PrinterName.Value = value.ToString();
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.ReadOnly(false)]
		[GlobalizedProperty("ApplicationSettings_LawExportUserName_Name",
			Description = "ApplicationSettings_LawExportUserName_Description",
			Category = "ApplicationSettings_LawExportUserName_Category")]
		[System.ComponentModel.Category("ApplicationSettings")]
		public string LawExportUserName
		{
			get
			{
				if (null == m_LawExportUserName)
				{
					m_LawExportUserName = DBAccess.GetAppSetting("LawExportUserName", string.Empty, null, null, m_User);
					m_UserSettings.Add(m_LawExportUserName);
				}

				return m_LawExportUserName.Value;
			}
			set
			{
				m_LawExportUserName.Value = value.ToString();
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.ReadOnly(false)]
		[GlobalizedProperty("ApplicationSettings_LawExportPassword_Name",
			Description = "ApplicationSettings_LawExportPassword_Description",
			Category = "ApplicationSettings_LawExportPassword_Category")]
		[System.ComponentModel.Category("ApplicationSettings")]
		public string LawExportPassword
		{
			get
			{
				if (null == m_LawExportPassword)
				{
					m_LawExportPassword = DBAccess.GetAppSetting("LawExportPassword", string.Empty, null, null, m_User);
					m_UserSettings.Add(m_LawExportPassword);
				}

				return m_LawExportPassword.Value;
			}
			set
			{
				m_LawExportPassword.Value = value.ToString();
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.ReadOnly(false)]
		[System.ComponentModel.DefaultValue(BooleanExtendedNoInherited.Yes)]
		[GlobalizedProperty("UserSettings_SaveUI_Name",
			Description = "UserSettings_WeightTemplate_Description",
			Category = "ApplicationSettings_UserInterface_Category")]
		[System.ComponentModel.Category("DepartmentSettings")]
		public BooleanExtendedNoInherited WeightTemplate
		{
			get
			{
				if (null == m_WeightTemplate)
				{
					m_WeightTemplate = DBAccess.GetAppSetting("WeightTemplate", (int)BooleanExtendedNoInherited.Yes, null, null, m_User);
					m_UserSettings.Add(m_WeightTemplate);
				}

				// The enum is stored as its int value in text form; for example, setting Yes
				// stores Convert.ToString((int)Yes), which this line parses back.
				return (BooleanExtendedNoInherited)int.Parse(m_WeightTemplate.Value);
			}
			set
			{
				m_WeightTemplate.Value = Convert.ToString((int)value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Editor(typeof(FileProperty), typeof(UITypeEditor))]
		[GlobalizedProperty("DepartmentSettings_WeightTemplateCheck_Name",
			Description = "DepartmentSettings_WeightTemplateCheck_Description",
			Category = "DepartmentSettings_Printer_Category")]
		[System.ComponentModel.Category("DepartmentSettings")]
		public string WeightTemplateCheck
		{
			get
			{
				if (null == m_WeightTemplateCheck)
				{
					m_WeightTemplateCheck = DBAccess.GetAppSetting("WeightTemplateCheck", string.Empty, null, null, m_User);
					m_UserSettings.Add(m_WeightTemplateCheck);
				}

				return m_WeightTemplateCheck.Value;
			}
			set
			{
				m_WeightTemplateCheck.Value = value.ToString();
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Editor(typeof(FileProperty), typeof(UITypeEditor))]
		[GlobalizedProperty("DepartmentSettings_TicketTemplate_Name",
			Description = "DepartmentSettings_TicketTemplate_Description",
			Category = "DepartmentSettings_Printer_Category")]
		[System.ComponentModel.Category("DepartmentSettings")]
		public string TicketTemplate
		{
			get
			{
				if (null == m_TicketTemplate)
				{
					m_TicketTemplate = DBAccess.GetAppSetting("TicketTemplate", string.Empty, null, null, m_User);
					m_UserSettings.Add(m_TicketTemplate);
				}

				return m_TicketTemplate.Value;
			}
			set
			{
				m_TicketTemplate.Value = value.ToString();
			}
		}


		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(Languages.System)]
		[GlobalizedProperty("UserSettings_Language_Name",
			Description = "UserSettings_Language_Description",
			Category = "ApplicationSettings_General_Category")]
		[System.ComponentModel.Category("ApplicationSettings")]
		public Languages Language
		{
			get
			{
				if (m_Language == null)
				{
					m_Language = DBAccess.GetAppSetting("Language", (int)Languages.System, null, null, m_User);
					m_UserSettings.Add(m_Language);
				}

				// Unlike GaldariaSettings, the language is stored here as an int string, not as
				// the enum name.
				return (Languages)int.Parse(m_Language.Value);
			}
			set
			{
				m_Language.Value = Convert.ToString((int)value);
			}
		}


		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.ReadOnly(false)]
		[System.ComponentModel.DefaultValue(1)]
		[GlobalizedProperty("ApplicationSettings_ReciptCopies",
			Description = "ApplicationSettings_ReciptCopies_Description",
			Category = "DepartmentSettings_Printer_Category")]
		[System.ComponentModel.Category("DepartmentSettings")]
		public int PublicTicketCopies
		{
			get
			{
				if (null == m_ReciptCopies)
				{
					// The inner call reads the department-level TicketCopies, with a default of 1.
					// Its value then becomes the default for the user-level setting, so a user
					// with no value of their own inherits the department's count. This call uses
					// m_User, like the other settings.
					m_ReciptCopies = DBAccess.GetAppSetting("TicketCopies", DBAccess.GetAppSetting("TicketCopies", 1, null, BOLibrary.CurrentDepartment, null).Value, null, null, m_User);
					m_UserSettings.Add(m_ReciptCopies);
				}

				// A value that does not parse as an int throws here, because this getter does not
				// catch exceptions.
				return int.Parse(m_ReciptCopies.Value);
			}
			set
			{
				m_ReciptCopies.Value = Convert.ToString(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.ReadOnly(false)]
		[System.ComponentModel.Editor(typeof(DepartmentProperty), typeof(UITypeEditor))]
		[GlobalizedProperty("UserSettings_DefaultDepartment_Name",
			Description = "UserSettings_DefaultDepartment_Description",
			Category = "ApplicationSettings_UserInterface_Category")]
		[System.ComponentModel.Category("DepartmentSettings")]
		public Department DefaultDepartment
		{
			get
			{
				// The record holds the department ID as a string, or an empty string when no
				// department is set.
				if (null == m_DefaultDepartment)
				{
					m_DefaultDepartment = DBAccess.GetAppSetting("DefaultDepartment", string.Empty, null, null, m_User);
					m_UserSettings.Add(m_DefaultDepartment);
				}

				try
				{
					// The department is read only while m_Department is still new, so it is loaded
					// once per cache. An empty or null ID skips the read and leaves the new
					// Department in place.
					if (m_Department.IsNew && m_DefaultDepartment.Value != string.Empty && m_DefaultDepartment.Value != null)
					{
						m_Department.Read(Convert.ToInt32(m_DefaultDepartment.Value));
						// The ID is written back from the department just read, and IsDirty is
						// cleared so this update does not count as a user change and is not saved.
						// Any failure in Convert or Read is swallowed, and the unloaded Department
						// is returned.
						m_DefaultDepartment.Value = Convert.ToString(m_Department.ID);
						m_DefaultDepartment.IsDirty = false;
					}
				}
				catch { }

				return m_Department;
			}
			set
			{
				// Setting null stores an empty ID and clears m_Department. On the next get, the
				// IsNew check on the null field throws inside the try, the exception is caught,
				// and null is returned.
				if (value != null)
				{
					m_DefaultDepartment.Value = value.ID.ToString();
					m_Department = value;
				}
				else
				{
					m_DefaultDepartment.Value = string.Empty;
					m_Department = null;
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.ReadOnly(false)]
		[GlobalizedProperty("ApplicationSettings_DoTicketSteps_Name",
			Description = "ApplicationSettings_DoTicketSteps_Description",
			Category = "ApplicationSettings_DoTicketSteps_Category")]
		[System.ComponentModel.Category("ApplicationSettings")]
		public string DoTicketSteps
		{
			get
			{
				if (null == m_DoTicketSteps)
				{
					m_DoTicketSteps = DBAccess.GetAppSetting("DoTicketSteps", string.Empty, null, null, m_User);
					m_UserSettings.Add(m_DoTicketSteps);
				}

				return m_DoTicketSteps.Value;
			}
			set
			{
				m_DoTicketSteps.Value = value.ToString();
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.ReadOnly(false)]
		[GlobalizedProperty("ApplicationSettings_SkipTicketSteps_Name",
			Description = "ApplicationSettings_SkipTicketSteps_Description",
			Category = "ApplicationSettings_SkipTicketSteps_Category")]
		[System.ComponentModel.Category("ApplicationSettings")]
		public string SkipTicketSteps
		{
			get
			{
				if (null == m_SkipTicketSteps)
				{
					m_SkipTicketSteps = DBAccess.GetAppSetting("SkipTicketSteps", string.Empty, null, null, m_User);
					m_UserSettings.Add(m_SkipTicketSteps);
				}

				return m_SkipTicketSteps.Value;
			}
			set
			{
				m_SkipTicketSteps.Value = value.ToString();
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.ReadOnly(false)]
		[System.ComponentModel.DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("UserSettings_SaveUI_Name",
			Description = "UserSettings_SaveUI_Description",
			Category = "ApplicationSettings_UserInterface_Category")]
		[System.ComponentModel.Category("DepartmentSettings")]
		public BooleanExtendedNoInherited SaveUI
		{
			get
			{
				if (null == m_SaveUI)
				{
					// When the user has no stored value, the record is created with No as its
					// default.
					m_SaveUI = DBAccess.GetAppSetting("SaveUI", (int)BooleanExtendedNoInherited.No, null, null, m_User);
					m_UserSettings.Add(m_SaveUI);
				}

				return (BooleanExtendedNoInherited)int.Parse(m_SaveUI.Value);
			}
			set
			{
				m_SaveUI.Value = Convert.ToString((int)value);
			}
		}

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("UserSettings_SearchAnyhereInString_Name",
            Description = "UserSettings_SearchAnyhereInString_Description",
            Category = "ApplicationSettings_UserInterface_Category")]
        [System.ComponentModel.Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SearchAnyhereInString
        {
            get
            {
                if (null == m_SearchAnyhereInString)
                {
                    m_SearchAnyhereInString = DBAccess.GetAppSetting("SearchAnyhereInString", (int)BooleanExtendedNoInherited.No, null, null, m_User);
                    m_UserSettings.Add(m_SearchAnyhereInString);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_SearchAnyhereInString.Value);
            }
            set
            {
                m_SearchAnyhereInString.Value = Convert.ToString((int)value);
            }
        }
		#endregion

		#region PersistentObject Methods

		public override void Save()
		{
			// Only settings loaded through a getter are in m_UserSettings.
			foreach (AppSetting appSetting in m_UserSettings)
			{
				// The change log is fetched before Write. Because && short-circuits, clean
				// settings are not written, and the log is written only when Write returns true
				// and a log exists.
				ChangeLog appSettingChanges = BOLibrary.GetObjectChanges(appSetting);
				if (appSetting.IsDirty && appSetting.Write() && appSettingChanges != null)
					appSettingChanges.Write();
			}

			// This runs after every setting is written, so it sees the saved values, including
			// Language.
			SetLibrary.InitializeCultureInfo();
		}

		public override void Reset()
		{
			// A new, empty collection with all fields set to null forces every setting to be
			// fetched from the database again on its next get. The cached m_Department is
			// replaced with a new one, so it is read again as well.
			m_UserSettings = new GenericCollection("AppSettings");
			m_Department = new Department();
			m_LawExportUserName = null;
			m_LawExportPassword = null;
			m_UserPrintStatus = null;
			m_PrinterName = null;
			m_Language = null;
			m_TicketTemplate = null;
			m_WeightTemplate = null;
			m_WeightTemplateCheck = null;
			m_ReciptCopies = null;
			m_SaveUI = null;
			m_DefaultDepartment = null;

			m_DoTicketSteps = null;
			m_SkipTicketSteps = null;
            m_SearchAnyhereInString = null;

			base.Reset();
		}

		#endregion

		#region Additional Properties

		[System.ComponentModel.Browsable(false)]
		public override bool IsDirty
		{
			get
			{
				// A null collection counts as not dirty; otherwise the collection's own IsDirty
				// decides.
				return (null != m_UserSettings && m_UserSettings.IsDirty);
			}
		}

		#endregion

	}

}
