/*
 * Exposes the application-wide settings as properties for a property grid. Most properties load
 * their stored value on first read through DBAccess.GetAppSetting and keep it as an AppSetting in
 * one shared collection. Values are held as text and parsed on every get into integer-backed
 * enums, integers, decimals, booleans or Unit objects, and setters write text back into the
 * already loaded AppSetting. Save writes any measurement-unit change and the dirty settings in one
 * database transaction with change-log entries, and hands the two in-memory update overrides to
 * the Updater. Reset drops every cached setting so the next read reloads it, and IsDirty reports
 * pending edits in the collection or the overrides.
 */
using System;
using System.Resources;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using TelreTia.Common.Localization;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Payments;
using TelreTia.Common.Editors;
using TelreTia.Common.Settings.Properties;
using TelreTia.Common.AppManagement;
using TelreTia.Common.Updater;

namespace TelreTia.Common.Settings
{
	/// <summary>
	/// This is Application Settings business object
	/// </summary>
	public class ApplicationSettings : GlobalizedObject
	{
		#region Members
		/// <summary>
		/// Each AppSetting field below stays null until its property is first read. The getter then
		/// loads it and adds it to m_AppSettings, and Reset sets it back to null.
		/// </summary>
		private AppSetting m_Language;
		private CurrenciesProperty m_CurrenciesProperty;
		private UnitsProperty m_UnitsProperty;
		private AppSetting m_ReportsURL;
		private AppSetting m_PrintStatus;
		private AppSetting m_LogType;
		private AppSetting m_DeviceManager;
		private AppSetting m_UseBarCodeReader;
		private AppSetting m_MediaPath;
		private AppSetting m_UseNetworkedScale;
		private AppSetting m_ReadOnlyRefNo;
		private AppSetting m_AddWhenNotExist;
		private AppSetting m_AddVehicleWhenNotExist;
		private AppSetting m_SkipWhenNotExist;
		private AppSetting m_LegalForTrade;
		private AppSetting m_AquireZeroFromScale;
		private AppSetting m_AllowDuplicateVehicleRegNo;
		private AppSetting m_CustomDateFormat;
		private AppSetting m_DisplayUnit;
		private AppSetting m_DisplayUnitPriceUnit;
		private AppSetting m_DisplayUnitDecimals;
		private AppSetting m_MakeSamples;
		private AppSetting m_MinOvenTime;
		private AppSetting m_MinWetNet;
		private AppSetting m_MaxTrayWeightDev;
		private AppSetting m_ShareDataBetweenCompanies;
		private AppSetting m_ShareClientsBetweenCompanies;
		private AppSetting m_ShareProductsBetweenCompanies;
		private AppSetting m_ShareVehiclesBetweenCompanies;
		private AppSetting m_ShareStoragesBetweenCompanies;
		private AppSetting m_Skip2ndTare;
		private AppSetting m_WeighingsWarnLevel;
		private AppSetting m_UseNTEP;
		private AppSetting m_ShowUpdateFeature;
		private AppSetting m_IgnoreOnHoldWeighings;
		private AppSetting m_AutoUpdateSoftware;
		private AppSetting m_AutoRefreshTicketList;
		private AppSetting m_TraceChanges;
		private AppSetting m_PublicScaleURL;
		private AppSetting m_PublicScalePoolInterval;
		private AppSetting m_CreateOrdersOnPublication;

		/// <summary>
		/// Every setting loaded through a getter is added here, and the collection is also handed
		/// to the units and currencies property objects. Save walks this collection and IsDirty
		/// asks it, so a setting that was never read is neither written nor counted as dirty.
		/// </summary>
		private GenericCollection m_AppSettings = new GenericCollection("AppSetting");

		/// <summary>
		/// Cached Unit for DisplayUnit. It is filled from the database only while it is still new,
		/// so it is read at most once between resets.
		/// </summary>
		private TelreTia.Common.BusinessObjects.Unit unit = new Unit();
		/// <summary>
		/// Separate cached Unit for DisplayUnitPriceUnit, so the two unit settings never share an
		/// object.
		/// </summary>
		private TelreTia.Common.BusinessObjects.Unit priceUnit = new Unit();

		/// <summary>
		/// Pending override for AutoUpdate. Null means no change. A non-null value is pushed to the
		/// Updater by Save and cleared by Save and Reset.
		/// </summary>
		private bool? m_AutoUpdateEnabled = null;
		/// <summary>
		/// Pending override for AutoUpdateURL, with the same null-means-unchanged rule as
		/// m_AutoUpdateEnabled.
		/// </summary>
		private string m_AutoUpdateURL = null;
		#endregion

		/// <summary>
		/// This Application Settings constructor
		/// </summary>
		public ApplicationSettings(ResourceManager rm, System.Globalization.CultureInfo culture)
		{
			// Culture and resource manager are stored on this object and passed to the units and
			// currencies property objects when those are built.
			Culture = culture;
			ResMan = rm;
		}

		#region Public Properties
		/// <summary>
		/// This property is main applicaton language with LanguageConverter
		/// </summary>
		[Browsable(true)]
		[DefaultValue(Languages.System)]
		[GlobalizedProperty("UserSettings_Language_Name",
		 Description="UserSettings_Language_Description",
		 Category= "ApplicationSettings_General_Category"
		 )]
		[Category("ApplicationSettings")]
		public Languages Language
		{
			get
			{
				if (m_Language == null)
				{
					// On first read the key "Language" and the default as an integer go to
					// GetAppSetting. The returned AppSetting is cached and added to m_AppSettings
					// so that Save and IsDirty see it. Most properties below follow this load-once
					// pattern, and after Reset the field is null again, so the next get reloads
					// it.
					m_Language = DBAccess.GetAppSetting("Language", (int)Languages.System, null, null, null);
					m_AppSettings.Add(m_Language);
				}
				// The stored text is parsed as an integer and cast to the enum. A cast does no
				// range check, so an unknown number comes back as an unnamed Languages value,
				// while non-numeric text makes int.Parse throw FormatException.
				return (Languages)int.Parse(m_Language.Value);
			}
			// The setter writes into the cached AppSetting and does not load it, so the getter
			// must have run first while m_Language is still null.
			set { m_Language.Value = Convert.ToString((int)value); }
		}

		/// <summary>
		/// This property UnitsProperty
		/// </summary>
		[Browsable(true)]
		[GlobalizedProperty("ApplicationSettings_Units_Name",
		 Description = "ApplicationSettings_Units_Description",
		 Category = "ApplicationSettings_General_Category")]
		[Category("ApplicationSettings")]
		public UnitsProperty UnitsProperty
		{
			get
			{
				if (m_UnitsProperty == null)
				{
					// Built on first use with this object's resource manager and culture and
					// handed the shared m_AppSettings collection. Reset sets the field to null, so
					// the next get rebuilds it against the new collection.
					m_UnitsProperty = new UnitsProperty(ResMan, Culture);
					m_UnitsProperty.AppSettings = m_AppSettings;
				}
				return m_UnitsProperty;
			}
			set
			{
				// Replacing the instance here does not hand it m_AppSettings; only the getter's
				// lazy creation does that.
				m_UnitsProperty = value;
			}
		}

		/// <summary>
		/// Assigning the property to itself runs the getter and then the setter. The getter creates
		/// the instance if the field is null; otherwise the stored reference stays as it was.
		/// </summary>
		void m_UnitsProperty_PropertyChanged(object sender, EventArgs e)
		{
			UnitsProperty = UnitsProperty;
		}

		/// <summary>
		/// This property CurrenciesProperty.
		/// </summary>
		[Browsable(true)]
		[GlobalizedProperty("ApplicationSettings_Currency_Name",
		 Description = "ApplicationSettings_Currency_Description",
		 Category = "ApplicationSettings_General_Category")]
		[Category("ApplicationSettings")]
		public CurrenciesProperty CurrenciesProperty
		{
			get
			{
				if (m_CurrenciesProperty == null)
				{
					// Created the same way as UnitsProperty: lazily, with this object's resources
					// and culture, and sharing m_AppSettings.
					m_CurrenciesProperty = new CurrenciesProperty(ResMan, Culture);
					m_CurrenciesProperty.AppSettings = m_AppSettings;
				}
				return m_CurrenciesProperty;
			}
			set
			{
				m_CurrenciesProperty = value;
			}
		}

		/// <summary>
		///  This property ReportsURL.
		/// </summary>
		[Browsable(true)]
		[GlobalizedProperty("CompanySettings_ReportsURL_Name",
		 Description = "CompanySettings_ReportsURL_Description",
		 Category = "CompanySettings_General_Category")]
		[Category("ApplicationSettings")]
		public string ReportsURL
		{
			get
			{
				if (m_ReportsURL == null)
				{
					// The default is an empty string, so an unset report address reads back as
					// empty rather than null.
					m_ReportsURL = DBAccess.GetAppSetting("ReportsURL", string.Empty, null, null, null);
					m_AppSettings.Add(m_ReportsURL);
				}
				return m_ReportsURL.Value;
			}
			set { m_ReportsURL.Value = value.ToString(); }
		}

		/// <summary>
		/// This propery PrintStatus.
		/// </summary>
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
					// Defaults to Yes. Like every enum setting here, it is stored as the enum's
					// integer in text form.
					m_PrintStatus = DBAccess.GetAppSetting("PrintStatus", (int)BooleanExtendedNoInherited.Yes, null, null, null);
					m_AppSettings.Add(m_PrintStatus);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_PrintStatus.Value);
			}
			set
			{
				m_PrintStatus.Value = Convert.ToString((int)value);
			}
		}

		/// <summary>
		/// This property DeviceManager
		/// </summary>
		[Browsable(false)]
		[GlobalizedProperty("CompanySettings_DeviceManager_Name",
		   Description = "CompanySettings_DeviceManager_Description",
		   Category = "CompanySettings_DeviceManager_Category")]
		[Category("MachineSettings")]
		public string DeviceManager
		{
			get
			{
				if (m_DeviceManager == null)
				{
					// The key is this computer's name followed by " DeviceManagerIPs", so each
					// machine name gets its own key. Only the ScaleToTruckBulk application gets an
					// empty default; every other application defaults to the local address on port
					// 8001.
					if (EDLibrary.CurrentApplication == TelreTiaApplications.ScaleToTruckBulk)
						m_DeviceManager = DBAccess.GetAppSetting(ManagerLibrary.ComputerNameInRealEnvironment + " DeviceManagerIPs", "", null, null, null);
					else
						m_DeviceManager = DBAccess.GetAppSetting(ManagerLibrary.ComputerNameInRealEnvironment + " DeviceManagerIPs", "127.0.0.1:8001", null, null, null);
					m_AppSettings.Add(m_DeviceManager);
				}
				return m_DeviceManager.Value;
			}
			// The setter writes into the per-machine setting loaded by the getter, so it changes
			// only this computer's key.
			set { m_DeviceManager.Value = value.ToString(); }
		}

		/// <summary>
		/// This property MediaPath
		/// </summary>
		[Browsable(false)]
		[Editor(typeof(FolderProperty), typeof(UITypeEditor))]
		[GlobalizedProperty("CompanySettings_MediaPath_Name",
		   Description = "CompanySettings_MediaPath_Description",
		   Category = "CompanySettings_DeviceManager_Category")]
		[Category("MachineSettings")]
		public string MediaPath
		{
			get
			{
				if (m_MediaPath == null)
				{
					// The Media folder under the startup path is created before loading, even when
					// a different path is already stored, because that folder is also the default
					// passed below.
					if (!Directory.Exists(Application.StartupPath + @"\Media"))
						Directory.CreateDirectory(Application.StartupPath + @"\Media");
					// Keyed per computer name like DeviceManager. For example, a computer name of
					// SCALE1 gives the key "SCALE1 MediaPath".
					m_MediaPath = DBAccess.GetAppSetting(ManagerLibrary.ComputerNameInRealEnvironment + " MediaPath", Application.StartupPath + @"\Media", null, null, null);
					m_AppSettings.Add(m_MediaPath);
				}
				return m_MediaPath.Value;
			}
			// As with DeviceManager, the value lands under this computer's key only.
			set { m_MediaPath.Value = value.ToString(); }
		}

		/// <summary>
		///  This propery UseNetworkedScale.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_UseNetworkedScale_Name",
		 Description = "ApplicationSettings_UseNetworkedScale_Description",
		 Category = "ApplicationSettings_General_Category")]
		[Category("CompanySettings")]
		public BooleanExtendedNoInherited UseNetworkedScale
		{
			get
			{
				if (m_UseNetworkedScale == null)
				{
					// Hidden from the grid by Browsable(false), but once read it is still part of
					// m_AppSettings and is saved with the rest.
					m_UseNetworkedScale = DBAccess.GetAppSetting("UseNetworkedScale", (int)BooleanExtendedNoInherited.No, null, null, null);
					m_AppSettings.Add(m_UseNetworkedScale);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_UseNetworkedScale.Value);
			}
			set
			{ m_UseNetworkedScale.Value = Convert.ToString((int)value); }
		}

		/// <summary>
		/// This property Checks for new releases
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(false)]
		[GlobalizedProperty("ApplicationSettings_AutoUpdate_Name",
		 Description = "ApplicationSettings_AutoUpdate_Description",
		 Category = "ApplicationSettings_Update_Category")]
		[Category("CompanySettings")]
		public bool AutoUpdate
		{
			// Not backed by m_AppSettings. A set value is held in m_AutoUpdateEnabled as a pending
			// override, and until then reads fall through to the Updater's current value. Save
			// copies the override to the Updater, and both Save and Reset clear it.
			get { return m_AutoUpdateEnabled.HasValue ? m_AutoUpdateEnabled.Value : Updater.Updater.AutoUpdateEnabled; }
			set { m_AutoUpdateEnabled = value; }
		}

		/// <summary>
		/// This property Gets or Sets update URL
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(true)]
		[GlobalizedProperty("ApplicationSettings_AutoUpdateURL_Name",
		 Description = "ApplicationSettings_AutoUpdateURL_Description",
		 Category = "ApplicationSettings_Update_Category")]
		[Category("CompanySettings")]
		public string AutoUpdateURL
		{
			// Same override scheme as AutoUpdate. A null field means no pending change, so
			// assigning null cannot be told apart from never setting the property.
			get { return m_AutoUpdateURL != null ? m_AutoUpdateURL : Updater.Updater.AutoUpdateURL; }
			set { m_AutoUpdateURL = value; }
		}

		/// <summary>
		/// This propery ShowUpdateFeature.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(false)]
		[GlobalizedProperty("ApplicationSettings_ShowUpdateFeature_Name",
		 Description = "ApplicationSettings_ShowUpdateFeature_Description",
		 Category = "ApplicationSettings_Update_Category")]
		[Category("CompanySettings")]
		public bool ShowUpdateFeature
		{
			get
			{
				// Only the load is inside the try block; an exception from GetAppSetting or Add is
				// swallowed, and the parse below runs against whatever is cached.
				try
				{
					if (m_ShowUpdateFeature == null)
					{
						// The default is a bool rather than an enum integer, so this setting is
						// stored as boolean text.
						m_ShowUpdateFeature = DBAccess.GetAppSetting("ShowUpdateFeature", false, null, null, null);
						m_AppSettings.Add(m_ShowUpdateFeature);
					}
				}
				catch { }
				// bool.Parse accepts "True" or "False" regardless of case, which is the text
				// Convert.ToString writes in the setter.
				return bool.Parse(m_ShowUpdateFeature.Value);
			}
			set
			{ m_ShowUpdateFeature.Value = Convert.ToString(value); }
		}

		/// <summary>
		///  This propery ReadOnlyRefNo.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_ReadOnlyRefNo_Name",
		 Description = "ApplicationSettings_ReadOnlyRefNo_Description",
		 Category = "ApplicationSettings_General_Category")]
		[Category("CompanySettings")]
		public BooleanExtendedNoInherited ReadOnlyRefNo
		{
			get
			{
				if (m_ReadOnlyRefNo == null)
				{
					// Round-trips like the other BooleanExtendedNoInherited settings: the setter
					// writes Convert.ToString((int)value) and the getter parses that integer back
					// and casts it.
					m_ReadOnlyRefNo = DBAccess.GetAppSetting("ReadOnlyRefNo", (int)BooleanExtendedNoInherited.No, null, null, null);
					m_AppSettings.Add(m_ReadOnlyRefNo);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_ReadOnlyRefNo.Value);
			}
			set
			{ m_ReadOnlyRefNo.Value = Convert.ToString((int)value); }
		}

		/// <summary>
		///  This propery AddWhenNotExist.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_AddWhenNotExist_Name",
		 Description = "ApplicationSettings_AddWhenNotExist_Description",
		 Category = "ApplicationSettings_General_Category")]
		[Category("CompanySettings")]
		public BooleanExtendedNoInherited AddWhenNotExist
		{
			get
			{
				if (m_AddWhenNotExist == null)
				{
					// Defaults to No. Stored under the same key name as the property.
					m_AddWhenNotExist = DBAccess.GetAppSetting("AddWhenNotExist", (int)BooleanExtendedNoInherited.No, null, null, null);
					m_AppSettings.Add(m_AddWhenNotExist);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_AddWhenNotExist.Value);
			}
			set
			{ m_AddWhenNotExist.Value = Convert.ToString((int)value); }
		}

		/// <summary>
		/// This propery AddVehicleWhenNotExist.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_AddVehicleWhenNotExist_Name",
		 Description = "ApplicationSettings_AddVehicleWhenNotExist_Description",
		 Category = "ApplicationSettings_General_Category")]
		[Category("CompanySettings")]
		public BooleanExtendedNoInherited AddVehicleWhenNotExist
		{
			get
			{
				if (m_AddVehicleWhenNotExist == null)
				{
					m_AddVehicleWhenNotExist = DBAccess.GetAppSetting("AddVehicleWhenNotExist", (int)BooleanExtendedNoInherited.No, null, null, null);
					m_AppSettings.Add(m_AddVehicleWhenNotExist);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_AddVehicleWhenNotExist.Value);
			}
			set
			{ m_AddVehicleWhenNotExist.Value = Convert.ToString((int)value); }
		}

		/// <summary>
		///  This propery SkipWhenNotExist.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_SkipWhenNotExist_Name",
		 Description = "ApplicationSettings_SkipWhenNotExist_Description",
		 Category = "ApplicationSettings_General_Category")]
		[Category("CompanySettings")]
		public BooleanExtendedNoInherited SkipWhenNotExist
		{
			get
			{
				if (m_SkipWhenNotExist == null)
				{
					m_SkipWhenNotExist = DBAccess.GetAppSetting("SkipWhenNotExist", (int)BooleanExtendedNoInherited.No, null, null, null);
					m_AppSettings.Add(m_SkipWhenNotExist);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_SkipWhenNotExist.Value);
			}
			set
			{ m_SkipWhenNotExist.Value = Convert.ToString((int)value); }
		}

		/// <summary>
		/// This propery LogType.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(LogType.Statistic)]
		[GlobalizedProperty("DeviceManagerSettings_LogType_Name",
		 Description = "DeviceManagerSettings_LogType_Description",
		 Category = "ApplicationSettings_General_Category")]
		[Category("CompanySettings")]
		public LogType LogType
		{
			get
			{
				if (m_LogType == null)
				{
					// Defaults to Statistic and round-trips as the enum's integer, like the other
					// enum settings.
					m_LogType = DBAccess.GetAppSetting("LogType", (int)LogType.Statistic, null, null, null);
					m_AppSettings.Add(m_LogType);
				}
				return (LogType)int.Parse(m_LogType.Value);
			}
			set
			{ m_LogType.Value = Convert.ToString((int)value); }
		}

		/// <summary>
		/// This propery LegalForTrade.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_LegalForTrade_Name",
		 Description = "ApplicationSettings_LegalForTrade_Description",
		 Category = "ApplicationSettings_General_Category")]
		[Category("CompanySettings")]
		public BooleanExtendedNoInherited LegalForTrade
		{
			get
			{
				if (m_LegalForTrade == null)
				{
					// Defaults to No. The enum round-trips through int.Parse, so hand-edited
					// non-numeric text in the store would throw here.
					m_LegalForTrade = DBAccess.GetAppSetting("LegalForTrade", (int)BooleanExtendedNoInherited.No, null, null, null);
					m_AppSettings.Add(m_LegalForTrade);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_LegalForTrade.Value);
			}
			set
			{ m_LegalForTrade.Value = Convert.ToString((int)value); }
		}

		/// <summary>
		///  This propery AquireZeroFromScale.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_AquireZeroFromScale_Name",
		 Description = "ApplicationSettings_AquireZeroFromScale_Description",
		 Category = "ApplicationSettings_General_Category")]
		[Category("CompanySettings")]
		public BooleanExtendedNoInherited AquireZeroFromScale
		{
			get
			{
				if (m_AquireZeroFromScale == null)
				{
					m_AquireZeroFromScale = DBAccess.GetAppSetting("AquireZeroFromScale", (int)BooleanExtendedNoInherited.No, null, null, null);
					m_AppSettings.Add(m_AquireZeroFromScale);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_AquireZeroFromScale.Value);
			}
			set
			{ m_AquireZeroFromScale.Value = Convert.ToString((int)value); }
		}

		/// <summary>
		/// This propery AllowDuplicateVehicleRegNo.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_AllowDuplicateVehicleRegNo_Name",
		 Description = "ApplicationSettings_AllowDuplicateVehicleRegNo_Description",
		 Category = "ApplicationSettings_General_Category")]
		[Category("CompanySettings")]
		public BooleanExtendedNoInherited AllowDuplicateVehicleRegNo
		{
			get
			{
				if (m_AllowDuplicateVehicleRegNo == null)
				{
					// Browsable(false) only hides the property from the grid. Once read, it is
					// still in m_AppSettings and is saved with the others.
					m_AllowDuplicateVehicleRegNo = DBAccess.GetAppSetting("AllowDuplicateVehicleRegNo", (int)BooleanExtendedNoInherited.No, null, null, null);
					m_AppSettings.Add(m_AllowDuplicateVehicleRegNo);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_AllowDuplicateVehicleRegNo.Value);
			}
			set
			{ m_AllowDuplicateVehicleRegNo.Value = Convert.ToString((int)value); }
		}

		/// <summary>
		/// This property CustomDateFormat
		/// </summary>
		[Browsable(true)]
		[DefaultValue("dd-MM-yyyy HH:mm")]
		[GlobalizedProperty("ApplicationSettings_CustomDateFormat_Name",
		 Description = "ApplicationSettings_CustomDateFormat_Description",
		 Category = "ApplicationSettings_General_Category")]
		[Category("ApplicationSettings")]
		public string CustomDateFormat
		{
			get
			{
				if (m_CustomDateFormat == null)
				{
					// Loads with an empty-string default, so an unset format reads back as an
					// empty string.
					m_CustomDateFormat = DBAccess.GetAppSetting("CustomDateFormat", string.Empty, null, null, null);
					m_AppSettings.Add(m_CustomDateFormat);
				}
				return m_CustomDateFormat.Value;
			}
			set
			{
				// Unsupported formats are dropped without error and the stored value stays
				// unchanged. For example, " dd.MM.yyyy " matches after trimming and is stored with
				// its spaces, while "yyyy-MM-dd" is ignored.
				if (!SupportedDateFormats(value))
					return;

				m_CustomDateFormat.Value = value;
			}
		}

		/// <summary>
		/// This propery DisplayUnit.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[Editor(typeof(UnitProperty), typeof(UITypeEditor))]
		[GlobalizedProperty("ApplicationSettings_DisplayUnit_Name",
		 Description = "ApplicationSettings_DisplayUnit_Description",
		 Category = "ApplicationSettings_Laboratory_Name")]
		[Category("ApplicationSettings")]
		public Unit DisplayUnit
		{
			get
			{
				if (m_DisplayUnit == null)
				{
					// Stored under the key "LabAppUnit" as a unit ID with default 3. The getter
					// turns that ID into a Unit object.
					m_DisplayUnit = DBAccess.GetAppSetting("LabAppUnit", 3, null, null, null);
					m_AppSettings.Add(m_DisplayUnit);
				}
				try
				{
					// The unit is read once and cached until Reset. DisplayUnitPriceUnit keeps
					// its own cached unit.
					if (unit.IsNew)
					{
						// Loads the Unit by the stored ID, writes the loaded unit's ID back, and
						// clears IsDirty, so this write-back is not counted as an edit and is not
						// saved.
						unit.Read(Convert.ToInt32(m_DisplayUnit.Value));
						m_DisplayUnit.Value = unit.ID.ToString();
						m_DisplayUnit.IsDirty = false;
					}
				}
				catch { }
				// Any exception during the read is swallowed, so the returned unit may still be
				// the unread new Unit.
				return unit;
			}
			set
			{
				// A null value is ignored. Otherwise the ID goes into the stored setting and the
				// object itself replaces the cache. The next get returns it directly, because the
				// read only happens while the cached unit IsNew.
				if (value != null)
				{
					m_DisplayUnit.Value = value.ID.ToString();
					unit = value;
				}
			}
		}

		/// <summary>
		/// This propery AppUnitPriceUnit.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(false)]
		[Editor(typeof(UnitProperty), typeof(UITypeEditor))]
		[GlobalizedProperty("ApplicationSettings_DisplayUnitPriceUnit_Name",
		 Description = "ApplicationSettings_DisplayUnitPriceUnit_Description",
		 Category = "ApplicationSettings_Laboratory_Name")]
		[Category("ApplicationSettings")]
		public Unit DisplayUnitPriceUnit
		{
			get
			{
				if (m_DisplayUnitPriceUnit == null)
				{
					// Uses its own key "AppUnitPriceUnit" with default ID 3 and its own cached
					// Unit, so changing DisplayUnit leaves the price unit as it is.
					m_DisplayUnitPriceUnit = DBAccess.GetAppSetting("AppUnitPriceUnit", 3, null, null, null);
					m_AppSettings.Add(m_DisplayUnitPriceUnit);
				}
				try
				{
					// The price unit is read once from its own stored value and cached until Reset.
					if (priceUnit.IsNew)
					{
						// Same read-once, write-back and clear-dirty sequence as DisplayUnit,
						// applied to the price unit's own stored value.
						priceUnit.Read(Convert.ToInt32(m_DisplayUnitPriceUnit.Value));
						m_DisplayUnitPriceUnit.Value = priceUnit.ID.ToString();
						m_DisplayUnitPriceUnit.IsDirty = false;
					}
				}
				catch { }
				return priceUnit;
			}
			set
			{
				if (value != null)
				{
					// Null is ignored; otherwise the ID is stored and the given object becomes the
					// cached price unit.
					m_DisplayUnitPriceUnit.Value = value.ID.ToString();
					priceUnit = value;
				}
			}
		}

		/// <summary>
		/// This property LabAppUnitDecimals
		/// </summary>
		[Browsable(true)]
		[DefaultValue(2)]
		[RefreshProperties(RefreshProperties.All)]
		[GlobalizedProperty("ApplicationSettings_DisplayUnitDecimals_Name",
		 Description = "ApplicationSettings_DisplayUnitDecimals_Description",
		 Category = "ApplicationSettings_Laboratory_Name")]
		[Category("ApplicationSettings")]
		public int DisplayUnitDecimals
		{
			get
			{
				if (m_DisplayUnitDecimals == null)
				{
					// The property name and the stored key differ: the value is kept under
					// "LabAppUnitDecimals" with default 2, and int.Parse throws on non-numeric
					// stored text.
					m_DisplayUnitDecimals = DBAccess.GetAppSetting("LabAppUnitDecimals", 2, null, null, null);
					m_AppSettings.Add(m_DisplayUnitDecimals);
				}
				return int.Parse(m_DisplayUnitDecimals.Value);
			}
			set { m_DisplayUnitDecimals.Value = Convert.ToString(value); }
		}

		/// <summary>
		///  This property MakeSamples.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_MakeSamples_Name",
		 Description = "ApplicationSettings_MakeSamples_Description",
		 Category = "ApplicationSettings_Laboratory_Name")]
		[Category("CompanySettings")]
		public BooleanExtendedNoInherited MakeSamples
		{
			get
			{
				if (m_MakeSamples == null)
				{
					m_MakeSamples = DBAccess.GetAppSetting("MakeSamples", (int)BooleanExtendedNoInherited.No, null, null, null);
					m_AppSettings.Add(m_MakeSamples);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_MakeSamples.Value);
			}
			set
			{ m_MakeSamples.Value = Convert.ToString((int)value); }
		}

		/// <summary>
		/// This property LabMinOvenTime
		/// </summary>
		[Browsable(true)]
		[DefaultValue(1320)]
		[RefreshProperties(RefreshProperties.All)]
		[GlobalizedProperty("ApplicationSettings_OvenTime_Name",
		 Description = "ApplicationSettings_OvenTime_Description",
		 Category = "ApplicationSettings_Laboratory_Name")]
		[Category("ApplicationSettings")]
		public int MinOvenTime
		{
			get
			{
				if (m_MinOvenTime == null)
				{
					// The property name and the stored key differ here as well: MinOvenTime is
					// kept under "LabMinOvenTime" with default 1320.
					m_MinOvenTime = DBAccess.GetAppSetting("LabMinOvenTime", 1320, null, null, null);
					m_AppSettings.Add(m_MinOvenTime);
				}
				return int.Parse(m_MinOvenTime.Value);
			}
			set { m_MinOvenTime.Value = Convert.ToString(value); }
		}

		/// <summary>
		/// This property MinWetNet
		/// </summary>
		[Browsable(true)]
		[DefaultValue(250)]
		[RefreshProperties(RefreshProperties.All)]
		[GlobalizedProperty("ApplicationSettings_MinWetNet_Name",
		 Description = "ApplicationSettings_MinWetNet_Description",
		 Category = "ApplicationSettings_Laboratory_Name")]
		[Category("ApplicationSettings")]
		public decimal MinWetNet
		{
			get
			{
				if (m_MinWetNet == null)
				{
					// Loaded with an integer default of 250 under "LabMinWetNet" but read back as
					// a decimal, so a stored "250" parses to 250m.
					m_MinWetNet = DBAccess.GetAppSetting("LabMinWetNet", 250, null, null, null);
					m_AppSettings.Add(m_MinWetNet);
				}
				// The setter writes the current culture's separator, so either separator is read
				// back as the decimal point.
				return decimal.Parse(m_MinWetNet.Value.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
			}
			set { m_MinWetNet.Value = Convert.ToString(value); }
		}

		/// <summary>
		/// This property MaxTrayWeightDev
		/// </summary>
		[Browsable(true)]
		[DefaultValue(0.2)]
		[RefreshProperties(RefreshProperties.All)]
		[GlobalizedProperty("ApplicationSettings_MaxTrayWeightDev_Name",
		 Description = "ApplicationSettings_MaxTrayWeightDev_Description",
		 Category = "ApplicationSettings_Laboratory_Name")]
		[Category("ApplicationSettings")]
		public decimal MaxTrayWeightDev
		{
			get
			{
				if (m_MaxTrayWeightDev == null)
				{
					// The default 0.2 is passed as a double under "LabMaxTrayWeightDev". Whatever
					// text is stored is read back through the comma-to-point replacement below.
					m_MaxTrayWeightDev = DBAccess.GetAppSetting("LabMaxTrayWeightDev", 0.2, null, null, null);
					m_AppSettings.Add(m_MaxTrayWeightDev);
				}
				// For example, "0,2" becomes "0.2" and parses to 0.2m under the invariant culture,
				// while text already written with a point passes through the replacement
				// unchanged.
				return decimal.Parse(m_MaxTrayWeightDev.Value.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
			}
			// Convert.ToString writes the decimal in the current culture; the getter reads either
			// separator back.
			set { m_MaxTrayWeightDev.Value = Convert.ToString(value); }
		}

		/// <summary>
		///  This propery Skip2ndTare.
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_Skip2ndTare_Name",
		 Description = "ApplicationSettings_Skip2ndTare_Description",
		 Category = "ApplicationSettings_Laboratory_Name")]
		[Category("CompanySettings")]
		public BooleanExtendedNoInherited Skip2ndTare
		{
			get
			{
				if (m_Skip2ndTare == null)
				{
					m_Skip2ndTare = DBAccess.GetAppSetting("Skip2ndTare", (int)BooleanExtendedNoInherited.No, null, null, null);
					m_AppSettings.Add(m_Skip2ndTare);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_Skip2ndTare.Value);
			}
			set
			{ m_Skip2ndTare.Value = Convert.ToString((int)value); }
		}

		/// <summary>
		/// This property ShareDataBetweenCompanies
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_ShareDataBetweenCompanies_Name",
			Description = "ApplicationSettings_ShareDataBetweenCompanies_Description",
			Category = "Database")]
		[Category("CompanySettings")]
		public BooleanExtendedNoInherited ShareDataBetweenCompanies
		{
			get
			{
				if (m_ShareDataBetweenCompanies == null)
				{
					// Summary flag for sharing. Its setter cascades to the client, product and
					// vehicle settings, and their setters recompute it. Storages are outside this
					// group.
					m_ShareDataBetweenCompanies = DBAccess.GetAppSetting("ShareDataBetweenCompanies", (int)BooleanExtendedNoInherited.No, null, null, null);
					m_AppSettings.Add(m_ShareDataBetweenCompanies);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_ShareDataBetweenCompanies.Value);
			}
			// One assignment chain writes the same text to the data, client, product and vehicle
			// settings; for example, setting No writes the integer of No to all four. The other
			// three settings must already be loaded, because the chain writes into their cached
			// objects without loading them.
			set
			{ m_ShareDataBetweenCompanies.Value = m_ShareClientsBetweenCompanies.Value = m_ShareProductsBetweenCompanies.Value = m_ShareVehiclesBetweenCompanies.Value = Convert.ToString((int)value); }
		}

		/// <summary>
		/// This property SharedClientsBetweenCompanies
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_ShareClientsBetweenCompanies_Name",
			Description = "ApplicationSettings_ShareClientsBetweenCompanies_Description",
			Category = "Database")]
		[Category("CompanySettings")]
		public BooleanExtendedNoInherited ShareClientsBetweenCompanies
		{
			get
			{
				if (m_ShareClientsBetweenCompanies == null)
				{
					m_ShareClientsBetweenCompanies = DBAccess.GetAppSetting("ShareClientsBetweenCompanies", (int)BooleanExtendedNoInherited.No, null, null, null);
					m_AppSettings.Add(m_ShareClientsBetweenCompanies);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_ShareClientsBetweenCompanies.Value);
			}
			set
			{
				m_ShareClientsBetweenCompanies.Value = Convert.ToString((int)value);
				// The summary becomes "1" only when the client, product and vehicle settings all
				// hold "1", otherwise "0". For example, clients "1", products "1" and vehicles "0"
				// give "0". The data, product and vehicle settings must already be loaded for this
				// line.
				m_ShareDataBetweenCompanies.Value = m_ShareClientsBetweenCompanies.Value == "1" && m_ShareProductsBetweenCompanies.Value == "1" && m_ShareVehiclesBetweenCompanies.Value == "1" ? "1" : "0";
			}
		}

		/// <summary>
		/// This property ShareProductsBetweenCompanies
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_ShareProductsBetweenCompanies_Name",
			Description = "ApplicationSettings_ShareProductsBetweenCompanies_Description",
			Category = "Database")]
		[Category("CompanySettings")]
		public BooleanExtendedNoInherited ShareProductsBetweenCompanies
		{
			get
			{
				if (m_ShareProductsBetweenCompanies == null)
				{
					m_ShareProductsBetweenCompanies = DBAccess.GetAppSetting("ShareProductsBetweenCompanies", (int)BooleanExtendedNoInherited.No, null, null, null);
					m_AppSettings.Add(m_ShareProductsBetweenCompanies);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_ShareProductsBetweenCompanies.Value);
			}
			set
			{
				m_ShareProductsBetweenCompanies.Value = Convert.ToString((int)value);
				// Same recomputation of the summary flag as in ShareClientsBetweenCompanies, run
				// after this value is written.
				m_ShareDataBetweenCompanies.Value = m_ShareClientsBetweenCompanies.Value == "1" && m_ShareProductsBetweenCompanies.Value == "1" && m_ShareVehiclesBetweenCompanies.Value == "1" ? "1" : "0";
			}
		}

		/// <summary>
		/// This property ShareVehiclesBetweenCompanies
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_ShareVehiclesBetweenCompanies_Name",
			Description = "ApplicationSettings_ShareVehiclesBetweenCompanies_Description",
			Category = "Database")]
		[Category("CompanySettings")]
		public BooleanExtendedNoInherited ShareVehiclesBetweenCompanies
		{
			get
			{
				if (m_ShareVehiclesBetweenCompanies == null)
				{
					m_ShareVehiclesBetweenCompanies = DBAccess.GetAppSetting("ShareVehiclesBetweenCompanies", (int)BooleanExtendedNoInherited.No, null, null, null);
					m_AppSettings.Add(m_ShareVehiclesBetweenCompanies);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_ShareVehiclesBetweenCompanies.Value);
			}
			set
			{
				m_ShareVehiclesBetweenCompanies.Value = Convert.ToString((int)value);
				// Same recomputation again, so whichever of the three is set last leaves the
				// summary consistent with all three.
				m_ShareDataBetweenCompanies.Value = m_ShareClientsBetweenCompanies.Value == "1" && m_ShareProductsBetweenCompanies.Value == "1" && m_ShareVehiclesBetweenCompanies.Value == "1" ? "1" : "0";
			}
		}

		/// <summary>
		/// This property ShareStoragesBetweenCompanies
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.Yes)]
		[GlobalizedProperty("ApplicationSettings_ShareStoragesBetweenCompanies_Name",
			Description = "ApplicationSettings_ShareStoragesBetweenCompanies_Description",
			Category = "Database")]
		[Category("CompanySettings")]
		public BooleanExtendedNoInherited ShareStoragesBetweenCompanies
		{
			get
			{
				if (m_ShareStoragesBetweenCompanies == null)
				{
					// Defaults to Yes and is outside the summary flag, so
					// ShareDataBetweenCompanies neither writes nor reads it.
					m_ShareStoragesBetweenCompanies = DBAccess.GetAppSetting("ShareStoragesBetweenCompanies", (int)BooleanExtendedNoInherited.Yes, null, null, null);
					m_AppSettings.Add(m_ShareStoragesBetweenCompanies);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_ShareStoragesBetweenCompanies.Value);
			}
			set
			{ m_ShareStoragesBetweenCompanies.Value = Convert.ToString((int)value); }
		}

		/// <summary>
		/// This property IgnoreOnHoldWeighings
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.Yes)]
		[GlobalizedProperty("ApplicationSettings_IgnoreOnHoldWeighings_Name",
		 Description = "ApplicationSettings_IgnoreOnHoldWeighings_Description",
		 Category = "ApplicationSettings_General_Category")]
		[Category("DepartmentSettings")]
		 public BooleanExtendedNoInherited IgnoreOnHoldWeighings
		 {
			 get
			 {
				 if (m_IgnoreOnHoldWeighings == null)
				 {
					 // Its grid category is DepartmentSettings, but it is loaded and saved through
					 // the same collection as every other setting here.
					 m_IgnoreOnHoldWeighings = DBAccess.GetAppSetting("IgnoreOnHoldWeighings", (int)BooleanExtendedNoInherited.Yes, null, null, null);
					 m_AppSettings.Add(m_IgnoreOnHoldWeighings);
				 }
				 return (BooleanExtendedNoInherited)int.Parse(m_IgnoreOnHoldWeighings.Value);
			 }
			 set
			 {
				 m_IgnoreOnHoldWeighings.Value = Convert.ToString((int)value);
			 }
		 }

		/// <summary>
		/// This property WeighingsWarnLevel
		/// </summary>
		[Browsable(false)]
		[DefaultValue(10)]
		public int WeighingsWarnLevel
		{
			get
			{
				if (m_WeighingsWarnLevel == null)
				{
					// Hidden from the grid and without localized attributes. Key
					// "WeighingsWarnLevel", default 10.
					m_WeighingsWarnLevel = DBAccess.GetAppSetting("WeighingsWarnLevel", 10, null, null, null);
					m_AppSettings.Add(m_WeighingsWarnLevel);
				}
				return int.Parse(m_WeighingsWarnLevel.Value);
			}
			set { m_WeighingsWarnLevel.Value = Convert.ToString(value); }
		}

		/// <summary>
		/// This propery UseNTEP.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		public BooleanExtendedNoInherited UseNTEP
		{
			get
			{
				if (m_UseNTEP == null)
				{
					// Hidden from the grid; defaults to No and round-trips as the enum's integer.
					m_UseNTEP = DBAccess.GetAppSetting("UseNTEP", (int)BooleanExtendedNoInherited.No, null, null, null);
					m_AppSettings.Add(m_UseNTEP);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_UseNTEP.Value);
			}
			set
			{ m_UseNTEP.Value = Convert.ToString((int)value); }
		}

		/// <summary>
		/// This propery AutoUpdateSoftware.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.Yes)]
		[GlobalizedProperty("ApplicationSettings_AutoUpdateSoftware_Name",
		 Description = "ApplicationSettings_AutoUpdateSoftware_Description",
		 Category = "ApplicationSettings_General_Category")]
		[Category("CompanySettings")]
		public BooleanExtendedNoInherited AutoUpdateSoftware
		{
			get
			{
				if (m_AutoUpdateSoftware == null)
				{
					// This stored setting is separate from the AutoUpdate override, which goes to
					// the Updater rather than into m_AppSettings.
					m_AutoUpdateSoftware = DBAccess.GetAppSetting("AutoUpdateSoftware", (int)BooleanExtendedNoInherited.Yes, null, null, null);
					m_AppSettings.Add(m_AutoUpdateSoftware);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_AutoUpdateSoftware.Value);
			}
			set
			{ m_AutoUpdateSoftware.Value = Convert.ToString((int)value); }
		}

		/// <summary>
		/// This propery AutoRefreshTicketList.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.No)]
		[GlobalizedProperty("ApplicationSettings_AutoRefreshTicketList_Name",
		 Description = "ApplicationSettings_AutoRefreshTicketList_Description",
		 Category = "ApplicationSettings_General_Category")]
		[Category("CompanySettings")]
		public BooleanExtendedNoInherited AutoRefreshTicketList
		{
			get
			{
				if (m_AutoRefreshTicketList == null)
				{
					// Defaults to No; hidden from the grid but saved like the others once read.
					m_AutoRefreshTicketList = DBAccess.GetAppSetting("AutoRefreshTicketList", (int)BooleanExtendedNoInherited.No, null, null, null);
					m_AppSettings.Add(m_AutoRefreshTicketList);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_AutoRefreshTicketList.Value);
			}
			set
			{ m_AutoRefreshTicketList.Value = Convert.ToString((int)value); }
		}

		/// <summary>
		/// This propery TraceChanges.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.Yes)]
		[GlobalizedProperty("ApplicationSettings_TraceChanges_Name",
		 Description = "ApplicationSettings_TraceChanges_Description",
		 Category = "ApplicationSettings_General_Category")]
		[Category("CompanySettings")]
		public BooleanExtendedNoInherited TraceChanges
		{
			get
			{
				if (m_TraceChanges == null)
				{
					// Defaults to Yes. Like the rest, it is only written by Save if it was read
					// and then changed.
					m_TraceChanges = DBAccess.GetAppSetting("TraceChanges", (int)BooleanExtendedNoInherited.Yes, null, null, null);
					m_AppSettings.Add(m_TraceChanges);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_TraceChanges.Value);
			}
			set
			{ m_TraceChanges.Value = Convert.ToString((int)value); }
		}

		/// <summary>
		/// This property PublicScaleURL
		/// </summary>
		[Browsable(false)]
		[GlobalizedProperty("DeviceManagerSettings_PublicScaleURL_Name",
		 Description = "DeviceManagerSettings_PublicScaleURL_Description",
		 Category = "DeviceManagerSettings_PublicScale_Category")]
		[Category("DeviceManagerSettings")]
		public string PublicScaleURL
		{
			get
			{
				if (m_PublicScaleURL == null)
				{
					// Unlike ReportsURL, the setter does not call ToString on the value and
					// assigns it as given.
					m_PublicScaleURL = DBAccess.GetAppSetting("PublicScaleURL", string.Empty, null, null, null);
					m_AppSettings.Add(m_PublicScaleURL);
				}
				return m_PublicScaleURL.Value;
			}
			set { m_PublicScaleURL.Value = value; }
		}

		/// <summary>
		/// This property PublicScalePoolInterval
		/// </summary>
		[Browsable(false)]
		[DefaultValue(5000)]
		[GlobalizedProperty("DeviceManagerSettings_PublicScalePoolInterval_Name",
		 Description = "DeviceManagerSettings_PublicScalePoolInterval_Description",
		 Category = "DeviceManagerSettings_PublicScale_Category")]
		[Category("DeviceManagerSettings")]
		public int PublicScalePoolInterval
		{
			get
			{
				if (m_PublicScalePoolInterval == null)
				{
					m_PublicScalePoolInterval = DBAccess.GetAppSetting("PublicScalePoolInterval", 5000, null, null, null);
					m_AppSettings.Add(m_PublicScalePoolInterval);
				}
				// Convert.ToInt32 is used here instead of int.Parse, so a null stored value reads
				// as 0 rather than throwing, while non-numeric text still throws FormatException.
				return Convert.ToInt32(m_PublicScalePoolInterval.Value);
			}
			set { m_PublicScalePoolInterval.Value = Convert.ToString(value); }
		}

		/// <summary>
		/// This property CreateOrdersOnPublication
		/// </summary>
		[Browsable(true)]
		[ReadOnly(false)]
		[DefaultValue(BooleanExtendedNoInherited.Yes)]
		[GlobalizedProperty("ApplicationSettings_CreateOrdersOnPublication_Name",
		 Description = "ApplicationSettings_CreateOrdersOnPublication_Description",
		 Category = "ApplicationSettings_General_Category")]
		[Category("CompanySettings")]
		public BooleanExtendedNoInherited CreateOrdersOnPublication
		{
			get
			{
				if (m_CreateOrdersOnPublication == null)
				{
					// Defaults to Yes and round-trips as the enum's integer.
					m_CreateOrdersOnPublication = DBAccess.GetAppSetting("CreateOrdersOnPublication", (int)BooleanExtendedNoInherited.Yes, null, null, null);
					m_AppSettings.Add(m_CreateOrdersOnPublication);
				}
				return (BooleanExtendedNoInherited)int.Parse(m_CreateOrdersOnPublication.Value);
			}
			set
			{ m_CreateOrdersOnPublication.Value = Convert.ToString((int)value); }
		}
		#endregion

		/// <summary>
		/// Save
		/// </summary>
		public override void Save()
		{
			// The measurement-unit change and all setting writes share one database transaction,
			// so a failure in any of them rolls back all of them.
			try
			{
				// Reading UnitsProperty here creates it if needed. When the chosen database unit
				// differs from the current one and CanChangeDBUnit declines, Save returns before
				// any transaction starts. The edits stay pending, but the finally block still
				// clears the update overrides and reinitializes culture info.
				if ((UnitsProperty.DatabaseUnit.ID != BOLibrary.DatabaseMU.ID) && !CanChangeDBUnit())
					return;

				// changing measurement unit
				DBAccess.BeginTransaction();
				// Runs on every save that gets this far, whether or not the two units differ, and
				// always before the settings are written.
				DBAccess.ChangeMeasurementUnit(UnitsProperty.DatabaseUnit, BOLibrary.DatabaseMU);

				// changing appsettings
				foreach (AppSetting setting in m_AppSettings)
				{
					// The change record is taken before Write. It is written only when the setting
					// was dirty and Write returned true, and a null record is skipped.
					ChangeLog change = BOLibrary.GetObjectChanges(setting);
					if (setting.IsDirty && setting.Write())
						if (change != null)
							change.Write();
				}

				// Only overrides that were actually set are copied to the Updater, and this
				// happens before the commit.
				if (m_AutoUpdateEnabled != null) Updater.Updater.AutoUpdateEnabled = m_AutoUpdateEnabled.Value;
				if (m_AutoUpdateURL != null) Updater.Updater.AutoUpdateURL = m_AutoUpdateURL;

				DBAccess.CommitTransaction();
			}
			catch (Exception exc)
			{
				// Any failure rolls back the transaction and rethrows the exception to the caller.
				DBAccess.RollbackTransaction();
				throw exc;
			}
			finally
			{
				// Cleared on every exit, including the early return and a failure, so an override
				// set before a failed or declined save is discarded rather than kept pending.
				m_AutoUpdateEnabled = null;
				m_AutoUpdateURL = null;

				// Runs on every path out of Save, including the early return and the failure path.
				SetLibrary.InitializeCultureInfo();
			}
		}

		/// <summary>
		/// Reset
		/// </summary>
		public override void Reset()
		{
			// Every cached setting is dropped, so the next get reloads it from the database and
			// any unsaved edits are lost. The cached units are cleared as well.
			m_AppSettings = new GenericCollection("AppSettings");
			// The cached units are replaced by fresh objects so the getters' IsNew check makes
			// them read again.
			unit = new Unit();
			priceUnit = new Unit();
			// The child property objects are dropped too, so they are rebuilt against the new
			// collection instead of working with the discarded one.
			m_CurrenciesProperty = null;
			m_UnitsProperty = null;
			m_Language = null;
			m_ReportsURL = null;
			m_CustomDateFormat = null;
			m_PrintStatus = null;
			m_LogType = null;
			m_DeviceManager = null;
			m_UseBarCodeReader = null;
			m_MediaPath = null;
			m_UseNetworkedScale = null;
			m_ReadOnlyRefNo = null;
			m_AddWhenNotExist = null;
			m_AddVehicleWhenNotExist = null;
			m_SkipWhenNotExist = null;
			m_LegalForTrade = null;
			m_AquireZeroFromScale = null;
			m_AllowDuplicateVehicleRegNo = null;
			m_DisplayUnitDecimals = null;
			m_DisplayUnit = null;
			m_DisplayUnitPriceUnit = null;
			m_MakeSamples = null;
			m_MinOvenTime = null;
			m_MinWetNet = null;
			m_MaxTrayWeightDev = null;
			m_MakeSamples = null;
			m_Skip2ndTare = null;
			m_ShareDataBetweenCompanies = null;
			m_ShareClientsBetweenCompanies = null;
			m_ShareProductsBetweenCompanies = null;
			m_ShareVehiclesBetweenCompanies = null;
			m_ShareStoragesBetweenCompanies = null;
			m_WeighingsWarnLevel = null;
			m_UseNTEP = null;
			m_ShowUpdateFeature = null;
			m_IgnoreOnHoldWeighings = null;
			m_AutoUpdateEnabled = null;
			m_AutoUpdateURL = null;
			m_AutoUpdateSoftware = null;
			m_AutoRefreshTicketList = null;
			m_TraceChanges = null;
			m_PublicScaleURL = null;
			m_PublicScalePoolInterval = null;
			m_CreateOrdersOnPublication = null;

			// The base Reset runs last, after every field of this class has been cleared.
			base.Reset();
		}

        /// <summary>
        ///  This propery IsDirty.
        /// </summary>
        [Browsable(false)]
		public override bool IsDirty
		{
            get
            { 
                // The | operator binds tighter than &&, so this reads as: the collection exists
                // and (it is dirty, or either update override is pending). For example, with a
                // clean collection and only AutoUpdateURL set, the result is true.
                return m_AppSettings != null && m_AppSettings.IsDirty | m_AutoUpdateEnabled != null | m_AutoUpdateURL != null; 
            }
		}

		/// <summary>
		/// This method can Change DB units
		/// </summary>
		/// <returns></returns>
		private bool CanChangeDBUnit()
		{
			// if DB unit was changed it will change all data in DB
			// check if this order DB unit changed
			if (Engine.IsReplicationSubscriber || Engine.IsReplicationPublication)
			{
				// The replication check runs before the unit comparison below, so with replication
				// in use this returns false even when the units match.
				MessageBox.Show("Database unit cannot be changed when replication is used!", Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			// Equal IDs need no conversion, so no confirmation is asked for.
			if (UnitsProperty.DatabaseUnit.ID == BOLibrary.DatabaseMU.ID)
				return true;

			// check if they want this
			if (MessageBox.Show(Resources.AreYouSureWantToChangeDBUnit,
							Resources.Warning, MessageBoxButtons.YesNo,
							MessageBoxIcon.Warning) == DialogResult.No)
				return false;

			// close all orders
			EDLibrary.EditedOrdersCollections.CloseAll();

			// Order windows still open after CloseAll cancel the change, with a message.
			if (EDLibrary.EditedOrdersCollections.Count > 0)
			{
				MessageBox.Show(Resources.MustCloseAllOrderWindows, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

		/// <summary>
		/// DBAccess supported date formats
		/// </summary>
		/// <param name="dateFormat"></param>
		/// <returns></returns>
		private bool SupportedDateFormats(string dateFormat)
		{
            
			// at this moment DBAcces (datagrid) supports only dates with dd-MM-yyyy format
			string[] s = new string[] { 
							"dd-MM-yyyy",
							"dd-MM-yyyy HH:mm",
							"dd-MM-yyyy hh:mm tt",
							"dd.MM.yyyy",
							"dd.MM.yyyy HH:mm",
							"dd.MM.yyyy hh:mm tt",
							"dd/MM/yyyy",
							"dd/MM/yyyy HH:mm",
							"dd/MM/yyyy hh:mm tt"};

			// The candidate is trimmed and then compared exactly, case included, with the nine
			// formats. All of them are day-month-year with a dash, dot or slash separator, each as
			// date only, 24-hour time, or 12-hour time with the AM/PM designator. Trim requires a
			// non-null string.
			for (int i = 0; i < s.Length; i++)
				if (s[i] == dateFormat.Trim())
					return true;
			return false;
		}
	}
}
