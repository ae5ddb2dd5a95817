/*
 * Exposes one department's stored settings as typed properties for a property grid. Each getter
 * loads its named setting for m_Department on first read, passing a default to
 * DBAccess.GetAppSetting. It keeps the returned entry in its own field, adds that entry to the
 * shared m_DepartmentSettings collection, and then parses the entry's string Value into a bool,
 * int, string or BooleanExtendedNoInherited. Setters make no DBAccess call: they only convert the
 * new value to a string and write it into the entry the getter cached. A property's getter must
 * therefore run before its setter. The attributes decide which properties the grid shows, under
 * which category and against which default.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Localization;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors;

namespace TelreTia.Common.Settings
{
    public partial class DepartmentSettings : GlobalizedObject
    {
        /// <summary>
        /// The department is captured once, when the object is built. Every lazy load below reads
        /// against that department, even if Department.CurrentDepartment changes later. To edit
        /// another department, create a new DepartmentSettings after switching. The constructor
        /// that takes a department replaces it with the one passed, null included.
        /// </summary>
        Department m_Department = Department.CurrentDepartment;

        #region Constructor

        /// <summary>
        /// Nothing is read from the database here; the only state set at construction is the
        /// m_Department initializer, so the first database read for a setting happens on the first
        /// get of its property.
        /// </summary>
        public DepartmentSettings()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// The property grid shows this property (Browsable true) and lets it be edited (ReadOnly
        /// false); the GlobalizedPropertyAttribute arguments are keys, given as strings, for its
        /// name, description and grid category.
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedPropertyAttribute("ApplicationSettings_PrintTicketOnVoid_Name", Description = "ApplicationSettings_PrintTicketOnVoid_Description", Category = "ApplicationSettings_Printer_Category"),
        Category("DepartmentSettings")]
        public bool PrintTicketOnVoid
        {
            get
            {
                // The null test makes the load happen at most once per instance, so later reads
                // return the cached entry's Value and do not see changes made to the database
                // after the first read.
                if (m_PrintTicketOnVoid == null)
                {
                    // The key, a default of false, and the captured department are passed; the two
                    // null arguments are passed in the same positions by every getter in this
                    // file.
                    m_PrintTicketOnVoid = DBAccess.GetAppSetting("PrintTicketOnVoid", false, null, m_Department, null);
                    // Because the null test guards it, this Add runs once per instance for this
                    // setting, so this getter never puts the same entry into m_DepartmentSettings
                    // twice.
                    m_DepartmentSettings.Add(m_PrintTicketOnVoid);
                }
                // bool.Parse accepts "True" or "False" in any letter case and with surrounding
                // whitespace; any other stored text throws FormatException, and a null Value
                // throws ArgumentNullException.
                return bool.Parse(m_PrintTicketOnVoid.Value);
            }
            set
            {
                // Convert.ToString on a bool yields "True" or "False", which bool.Parse in the
                // getter reads back unchanged.
                m_PrintTicketOnVoid.Value = Convert.ToString(value);
            }
        }

        /// <summary>
        /// Browsable(false) hides this property from the grid; code can still read and assign it.
        /// </summary>
        [Browsable(false), ReadOnly(false), DefaultValue(8),
        GlobalizedPropertyAttribute("ApplicationSettings_DepartmentDisplayUnitPrice_Name", Description = "ApplicationSettings_DepartmentDisplayUnitPrice_Description", Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public int DepartmentDisplayUnitPrice
        {
            get
            {
                if (m_DepartmentDisplayUnitPrice == null)
                {
                    // With UseProductUnitPriceUnit set, the default is passed as the string "99"
                    // rather than an int; int.Parse below turns a stored "99" into 99.
                    if (BOLibrary.UseProductUnitPriceUnit)
                    {
                        m_DepartmentDisplayUnitPrice = DBAccess.GetAppSetting("DeptDisplayUnitPrice", "99", null, m_Department, null);
                    }
                    else
                    {
                        // Either branch makes the default the display unit's ID: an ID of 8 passes
                        // 8, and any other ID, say 3, is passed as it is.
                        if (BOLibrary.DiplayUnitPriceUnit.ID == 8)
                            m_DepartmentDisplayUnitPrice = DBAccess.GetAppSetting("DeptDisplayUnitPrice", 8, null, m_Department, null);
                        else
                            m_DepartmentDisplayUnitPrice = DBAccess.GetAppSetting("DeptDisplayUnitPrice", BOLibrary.DiplayUnitPriceUnit.ID, null, m_Department, null);
                    }
                    // The entry is registered in m_DepartmentSettings whichever of the three
                    // defaults was used.
                    m_DepartmentSettings.Add(m_DepartmentDisplayUnitPrice);
                }
                // The stored text must be a decimal integer in Int32 range; otherwise int.Parse
                // throws FormatException or OverflowException on every read, because the parse is
                // repeated on each get.
                return int.Parse(m_DepartmentDisplayUnitPrice.Value);
            }
            set
            {
                // The int is stored as its decimal text, so 12 becomes "12" and parses back to 12.
                m_DepartmentDisplayUnitPrice.Value = Convert.ToString(value);
            }
        }

        [Browsable(false), ReadOnly(false), DefaultValue(8),
        GlobalizedPropertyAttribute("ApplicationSettings_DepartmentMeasurementUnit_Name", Description = "ApplicationSettings_DepartmentMeasurementUnit_Description", Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public int DepartmentMeasurementUnit
        {
            get
            {                
                if (m_DepartmentMeasurementUnit == null)
                {
                    // The default is the ID of BOLibrary.CurrentMU, evaluated only on the first
                    // read; the setting's stored value, not the current unit, decides later reads.
                    if (BOLibrary.CurrentMU.ID == 8)
                        m_DepartmentMeasurementUnit = DBAccess.GetAppSetting("DeptDisplayMeasurementUnit", 8, null, m_Department, null);
                    else
                        m_DepartmentMeasurementUnit = DBAccess.GetAppSetting("DeptDisplayMeasurementUnit", BOLibrary.CurrentMU.ID, null, m_Department, null);
                    m_DepartmentSettings.Add(m_DepartmentMeasurementUnit);
                }
                // As with the other int settings, the Value is parsed again on every get, so a
                // non-numeric stored value fails each time it is read.
                return int.Parse(m_DepartmentMeasurementUnit.Value);
            }
            set
            {
                m_DepartmentMeasurementUnit.Value = Convert.ToString(value);
            }
        }

        [Browsable(false), ReadOnly(false), DefaultValue(8),
        GlobalizedPropertyAttribute("ApplicationSettings_DepartmentDisplayUnitDecimals_Name", Description = "ApplicationSettings_DepartmentDisplayUnitDecimals_Description", Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public int DepartmentDisplayUnitDecimals
        {
            get
            {
                if (m_DepartmentDisplayUnitDecimals == null)
                {
                    // The default is EDLibrary.DefaultUnitDecimals in both branches; a library
                    // value of 0 passes 0, a value of 3 passes 3.
                    if (EDLibrary.DefaultUnitDecimals == 0)
                        m_DepartmentDisplayUnitDecimals = DBAccess.GetAppSetting("DeptDisplayUnitDecimals", 0, null, m_Department, null);
                    else
                        m_DepartmentDisplayUnitDecimals = DBAccess.GetAppSetting("DeptDisplayUnitDecimals", EDLibrary.DefaultUnitDecimals, null, m_Department, null);
                    // Registering here happens even when the stored value came back from the
                    // default rather than from a saved setting.
                    m_DepartmentSettings.Add(m_DepartmentDisplayUnitDecimals);
                }
                return int.Parse(m_DepartmentDisplayUnitDecimals.Value);
            }
            set
            {
                m_DepartmentDisplayUnitDecimals.Value = Convert.ToString(value);
            }
        }

        /// <summary>
        /// This enum setting is stored as the integer text of the enum value, and 0 is the database
        /// default passed below.
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedPropertyAttribute("ApplicationSettings_UseContainers_Name", Description = "ApplicationSettings_UseContainers_Description", Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited UseContainers
        {
            get
            {
                if (m_UseContainers == null)
                {
                    m_UseContainers = DBAccess.GetAppSetting("UseContainers", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_UseContainers);
                }
                // Casting an int to an enum does not check that a member exists, so a stored "5"
                // yields (BooleanExtendedNoInherited)5 with no exception.
                return (BooleanExtendedNoInherited)int.Parse(m_UseContainers.Value);
            }
            set
            {
                // The enum is written as its underlying integer, not its name, so the getter's
                // int.Parse can read it back.
                m_UseContainers.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// Hidden from the grid, yet loaded, cached and registered exactly like the visible
        /// settings when code reads it.
        /// </summary>
        [Browsable(false), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedPropertyAttribute("DepartmentSettings_ValidCTCRequired_Name", Description = "DepartmentSettings_ValidCTCRequired_Description", Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited ValidCTCRequired
        {
            get
            {
                if (m_ValidCTCRequired == null)
                {
                    // The database default for this key is the integer 0.
                    m_ValidCTCRequired = DBAccess.GetAppSetting("ValidCTCRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ValidCTCRequired);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_ValidCTCRequired.Value);
            }
            set
            {
                m_ValidCTCRequired.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// Shown in the grid, with DefaultValue set to Yes.
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.Yes),
        GlobalizedPropertyAttribute("DepartmentSettings_UseWeightFromPreviousLine_Name", Description = "DepartmentSettings_UseWeightFromPreviousLine_Description", Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited UseWeightFromPreviousLine
        {
            get
            {
                if (m_UseWeightFromPreviousLine == null)
                {
                    // The database default here is the integer 1 rather than the 0 used by most
                    // enum settings in this file.
                    m_UseWeightFromPreviousLine = DBAccess.GetAppSetting("UseWeightFromPreviousLine", 1, null, m_Department, null);
                    m_DepartmentSettings.Add(m_UseWeightFromPreviousLine);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_UseWeightFromPreviousLine.Value);
            }
            set
            {
                m_UseWeightFromPreviousLine.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// Unlike the enum settings, this one is a plain bool, stored and parsed as "True" or
        /// "False".
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(false),
        GlobalizedPropertyAttribute("ApplicationSettings_SendMailScheduled_Name", Description = "ApplicationSettings_SendMailScheduled_Description", Category = "ApplicationSettings_Mail_Category"),
        Category("DepartmentSettings")]
        public bool SendMailScheduled
        {
            get
            {
                if (m_SendMailScheduled == null)
                {
                    // The default is false, passed as a bool.
                    m_SendMailScheduled = DBAccess.GetAppSetting("SendMailScheduled", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendMailScheduled);
                }
                return bool.Parse(m_SendMailScheduled.Value);
            }
            set
            {
                m_SendMailScheduled.Value = Convert.ToString(value);
            }
        }

        /// <summary>
        /// The grid groups this property under the general settings category key.
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedPropertyAttribute("DepartmentSettings_LockAllWeighings_Name", Description = "DepartmentSettings_LockAllWeighings_Description", Category = "ApplicationSettings_General_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited LockAllWeighings
        {
            get
            {
                if (m_LockAllWeighings == null)
                {
                    // The database default for this key is the integer 0.
                    m_LockAllWeighings = DBAccess.GetAppSetting("LockAllWeighings", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_LockAllWeighings);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_LockAllWeighings.Value);
            }
            set
            {
                m_LockAllWeighings.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// This flag is grouped with the Min and Max settings that follow under the transport
        /// category key.
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedPropertyAttribute("ApplicationSettings_UseWeighingDeliveryDateLimits_Name", Description = "ApplicationSettings_UseWeighingDeliveryDateLimits_Description", Category = "ApplicationSettings_Transport_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited UseWeighingDeliveryDateLimits
        {
            get
            {
                if (m_UseWeighingDeliveryDateLimits == null)
                {
                    // The database default for this key is the integer 0.
                    m_UseWeighingDeliveryDateLimits = DBAccess.GetAppSetting("UseWeighingDeliveryDateLimits", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_UseWeighingDeliveryDateLimits);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_UseWeighingDeliveryDateLimits.Value);
            }
            set
            {
                m_UseWeighingDeliveryDateLimits.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// The Min and Max settings are separate keys, each defaulting to 14; nothing in this file
        /// compares one with the other or with the flag above.
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(14),
        GlobalizedPropertyAttribute("ApplicationSettings_UseWeighingDeliveryDateLimitsMin_Name", Description = "ApplicationSettings_UseWeighingDeliveryDateLimitsMin_Description", Category = "ApplicationSettings_Transport_Category"),
        Category("DepartmentSettings")]
        public int UseWeighingDeliveryDateLimitsMin
        {
            get
            {
                if (m_UseWeighingDeliveryDateLimitsMin == null)
                {
                    // The database default for this key is 14.
                    m_UseWeighingDeliveryDateLimitsMin = DBAccess.GetAppSetting("UseWeighingDeliveryDateLimitsMin", 14, null, m_Department, null);
                    m_DepartmentSettings.Add(m_UseWeighingDeliveryDateLimitsMin);
                }
                return int.Parse(m_UseWeighingDeliveryDateLimitsMin.Value);
            }
            set
            {
                m_UseWeighingDeliveryDateLimitsMin.Value = Convert.ToString(value);
            }
        }

        /// <summary>
        /// The grid shows 14 as this property's default value.
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(14),
        GlobalizedPropertyAttribute("ApplicationSettings_UseWeighingDeliveryDateLimitsMax_Name", Description = "ApplicationSettings_UseWeighingDeliveryDateLimitsMax_Description", Category = "ApplicationSettings_Transport_Category"),
        Category("DepartmentSettings")]
        public int UseWeighingDeliveryDateLimitsMax
        {
            get
            {
                if (m_UseWeighingDeliveryDateLimitsMax == null)
                {
                    // The database default for this key is 14, the same default Min uses.
                    m_UseWeighingDeliveryDateLimitsMax = DBAccess.GetAppSetting("UseWeighingDeliveryDateLimitsMax", 14, null, m_Department, null);
                    m_DepartmentSettings.Add(m_UseWeighingDeliveryDateLimitsMax);
                }
                return int.Parse(m_UseWeighingDeliveryDateLimitsMax.Value);
            }
            set
            {
                m_UseWeighingDeliveryDateLimitsMax.Value = Convert.ToString(value);
            }
        }

        /// <summary>
        /// This string setting has no DefaultValue or ReadOnly attribute, so the grid offers no
        /// reset to a default for it.
        /// </summary>
        [Browsable(true),
        GlobalizedPropertyAttribute("CompanySettings_DeviceManager_Name", Description = "CompanySettings_DeviceManager_Description", Category = "CompanySettings_DeviceManager_Category"),
        Category("DepartmentSettings")]
        public string DeviceManager
        {
            get
            {
                if (m_DeviceManager == null)
                {
                    // Note that the key read here, "DeviceManagerIPs", differs from the property
                    // name; the default is a host-and-port string.
                    m_DeviceManager = DBAccess.GetAppSetting("DeviceManagerIPs", "127.0.0.1:8001", null, m_Department, null);
                    m_DepartmentSettings.Add(m_DeviceManager);
                }
                // The stored string is returned as is, without any parsing or splitting.
                return m_DeviceManager.Value;
            }
            set
            {
                // Calling ToString on a null string throws NullReferenceException, so the value
                // assigned must not be null.
                m_DeviceManager.Value = value.ToString();
            }
        }

        /// <summary>
        /// The SMS category settings start here; each is loaded for m_Department independently of
        /// the others.
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(false),
        GlobalizedPropertyAttribute("ApplicationSettings_SendSMS_Name", Description = "ApplicationSettings_SendSMS_Description", Category = "ApplicationSettings_SMS_Category"),
        Category("DepartmentSettings")]
        public bool SendSMS
        {
            get
            {
                if (m_SendSMS == null)
                {
                    // The default is false, passed as a bool.
                    m_SendSMS = DBAccess.GetAppSetting("SendSMS", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendSMS);
                }
                // Parsed with bool.Parse like the other bool settings, so stored text other than
                // true or false in some letter case throws.
                return bool.Parse(m_SendSMS.Value);
            }
            set
            {
                m_SendSMS.Value = Convert.ToString(value);
            }
        }

        [Browsable(true), ReadOnly(false), DefaultValue(true),
        GlobalizedPropertyAttribute("ApplicationSettings_SendSMSToProjects_Name", Description = "ApplicationSettings_SendSMSToProjects_Description", Category = "ApplicationSettings_SMS_Category"),
        Category("DepartmentSettings")]
        public bool SendSMSToProjects
        {
            get
            {
                if (m_SendSMSToProjects == null)
                {
                    // Unlike SendSMS, this bool defaults to true.
                    m_SendSMSToProjects = DBAccess.GetAppSetting("SendSMSToProjects", true, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendSMSToProjects);
                }
                // bool.Parse runs again on every read of this property.
                return bool.Parse(m_SendSMSToProjects.Value);
            }
            set
            {
                m_SendSMSToProjects.Value = Convert.ToString(value);
            }
        }

        [Browsable(true), ReadOnly(false), DefaultValue(true),
        GlobalizedPropertyAttribute("ApplicationSettings_SendSMSToVehicles_Name", Description = "ApplicationSettings_SendSMSToVehicles_Description", Category = "ApplicationSettings_SMS_Category"),
        Category("DepartmentSettings")]
        public bool SendSMSToVehicles
        {
            get
            {
                if (m_SendSMSToVehicles == null)
                {
                    // Unlike SendSMS, this bool defaults to true.
                    m_SendSMSToVehicles = DBAccess.GetAppSetting("SendSMSToVehicles", true, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendSMSToVehicles);
                }
                // bool.Parse runs again on every read of this property.
                return bool.Parse(m_SendSMSToVehicles.Value);
            }
            set
            {
                m_SendSMSToVehicles.Value = Convert.ToString(value);
            }
        }

        [Browsable(true), ReadOnly(false), 
        GlobalizedPropertyAttribute("ApplicationSettings_SMSModemPort_Name", Description = "ApplicationSettings_SMSModemPort_Description", Category = "ApplicationSettings_SMS_Category"),
        Category("DepartmentSettings")]
        public string SMSModemPort
        {
            get
            {
                if (m_SMSModemPort == null)
                {
                    // The database default for this key is string.Empty.
                    m_SMSModemPort = DBAccess.GetAppSetting("SMSModemPort", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SMSModemPort);
                }
                // ToString on a string returns that same string, so this getter returns the stored
                // text unchanged.
                return m_SMSModemPort.Value.ToString();
            }
            set
            {
                // Convert.ToString on a string returns its argument, so a null assigned here is
                // stored as null.
                m_SMSModemPort.Value = Convert.ToString(value);
            }
        }

        /// <summary>
        /// PasswordPropertyText(true) makes the grid show this value masked; the value read and
        /// stored is the plain string.
        /// </summary>
        [Browsable(true), ReadOnly(false),
        GlobalizedPropertyAttribute("ApplicationSettings_SMSModemPIN_Name", Description = "ApplicationSettings_SMSModemPIN_Description", Category = "ApplicationSettings_SMS_Category"),
        PasswordPropertyText(true),
        Category("DepartmentSettings")]
        public string SMSModemPIN
        {
            get
            {
                if (m_SMSModemPIN == null)
                {
                    // The database default for this key is string.Empty.
                    m_SMSModemPIN = DBAccess.GetAppSetting("SMSModemPIN", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SMSModemPIN);
                }
                // Returns the unmasked stored text; the masking applies only to how the grid
                // displays it.
                return m_SMSModemPIN.Value.ToString();
            }
            set
            {
                // Convert.ToString on a string returns its argument, so a null assigned here is
                // stored as null.
                m_SMSModemPIN.Value = Convert.ToString(value);
            }
        }

        /// <summary>
        /// The Editor attribute makes the grid edit this string through the FileProperty type,
        /// registered as a UITypeEditor.
        /// </summary>
        [Browsable(true),
        Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor)),
        GlobalizedPropertyAttribute("ApplicationSettings_SMSTemplate_Name", Description = "ApplicationSettings_SMSTemplate_Description", Category = "ApplicationSettings_SMS_Category"),
        Category("DepartmentSettings")]
        public string SMSTemplate
        {
            get
            {
                if (m_SMSTemplate == null)
                {
                    // The database default for this key is string.Empty.
                    m_SMSTemplate = DBAccess.GetAppSetting("SMSTemplate", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SMSTemplate);
                }
                // The stored text is returned without conversion.
                return m_SMSTemplate.Value;
            }
            set
            {
                // Calling ToString on a null string throws NullReferenceException, so the value
                // assigned must not be null.
                m_SMSTemplate.Value = value.ToString();
            }
        }

        /// <summary>
        /// This property and several after it use Category("ApplicationSettings"), yet their
        /// getters still read against m_Department and add to m_DepartmentSettings like the rest.
        /// </summary>
        [Browsable(true), DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedPropertyAttribute("ApplicationSettings_ClearNotesOnChanges_Name", Description = "ApplicationSettings_ClearNotesOnChanges_Description", Category = "ApplicationSettings_UserInterface_Category"),
        Category("ApplicationSettings")]
        public BooleanExtendedNoInherited ClearNotesOnChanges
        {
            get
            {
                if (m_ClearNotesOnChanges == null)
                {
                    // The database default for this key is the integer 0.
                    m_ClearNotesOnChanges = DBAccess.GetAppSetting("ClearNotesOnChanges", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ClearNotesOnChanges);
                }
                // An undefined stored integer still casts without error, as with the other enum
                // settings.
                return (BooleanExtendedNoInherited)int.Parse(m_ClearNotesOnChanges.Value);
            }
            set
            {
                m_ClearNotesOnChanges.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// This flag is grouped under the user interface category key together with the properties
        /// that follow.
        /// </summary>
        [Browsable(true), DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedPropertyAttribute("ApplicationSettings_UseCurrentDepartmentOnReports_Name", Description = "ApplicationSettings_UseCurrentDepartmentOnReports_Description", Category = "ApplicationSettings_UserInterface_Category"),
        Category("ApplicationSettings")]
        public BooleanExtendedNoInherited UseCurrentDepartmentOnReports
        {
            get
            {
                if (m_UseCurrentDepartmentOnReports == null)
                {
                    // The setting is read for the captured m_Department, not for whichever
                    // department is current when reports run.
                    m_UseCurrentDepartmentOnReports = DBAccess.GetAppSetting("UseCurrentDepartmentOnReports", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_UseCurrentDepartmentOnReports);
                }
                // The int.Parse and enum cast are repeated on every read of this property.
                return (BooleanExtendedNoInherited)int.Parse(m_UseCurrentDepartmentOnReports.Value);
            }
            set
            {
                m_UseCurrentDepartmentOnReports.Value = Convert.ToString((int)value);
            }
        }

        [Browsable(true), DefaultValue(BooleanExtendedNoInherited.Yes),
        GlobalizedPropertyAttribute("ApplicationSettings_ShowOrdersFilter_Name", Description = "ApplicationSettings_ShowOrdersFilter_Description", Category = "ApplicationSettings_UserInterface_Category"),
        Category("ApplicationSettings")]
        public BooleanExtendedNoInherited ShowOrdersFilter
        {
            get
            {
                if (m_ShowOrdersFilter == null)
                {
                    // The database default here is the integer 1 rather than 0.
                    m_ShowOrdersFilter = DBAccess.GetAppSetting("ShowOrdersFilter", 1, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ShowOrdersFilter);
                }
                // The int.Parse and enum cast are repeated on every read of this property.
                return (BooleanExtendedNoInherited)int.Parse(m_ShowOrdersFilter.Value);
            }
            set
            {
                m_ShowOrdersFilter.Value = Convert.ToString((int)value);
            }
        }

        [Browsable(true), DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedPropertyAttribute("ApplicationSettings_NewOrderWeighingFocus_Name", Description = "ApplicationSettings_NewOrderWeighingFocus_Description", Category = "ApplicationSettings_UserInterface_Category"),
        Category("ApplicationSettings")]
        public BooleanExtendedNoInherited NewOrderWeighingFocus
        {
            get
            {
                if (m_NewOrderWeighingFocus == null)
                {
                    // The database default for this key is the integer 0.
                    m_NewOrderWeighingFocus = DBAccess.GetAppSetting("NewOrderWeighingFocus", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_NewOrderWeighingFocus);
                }
                // The int.Parse and enum cast are repeated on every read of this property.
                return (BooleanExtendedNoInherited)int.Parse(m_NewOrderWeighingFocus.Value);
            }
            set
            {
                m_NewOrderWeighingFocus.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// Back under Category("DepartmentSettings"), and with ReadOnly(false) set explicitly,
        /// unlike the neighbouring user interface properties.
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.Yes),
        GlobalizedPropertyAttribute("UserSettings_PopupClientRemarks_Name", Description = "UserSettings_PopupClientRemarks_Description", Category = "ApplicationSettings_UserInterface_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited PopupClientRemarks
        {
            get
            {
                if (m_PopupClientRemarks == null)
                {
                    // The database default here is the integer 1 rather than 0.
                    m_PopupClientRemarks = DBAccess.GetAppSetting("PopupClientRemarks", 1, null, m_Department, null);
                    m_DepartmentSettings.Add(m_PopupClientRemarks);
                }
                // The int.Parse and enum cast are repeated on every read of this property.
                return (BooleanExtendedNoInherited)int.Parse(m_PopupClientRemarks.Value);
            }
            set
            {
                m_PopupClientRemarks.Value = Convert.ToString((int)value);
            }
        }

        [Browsable(true), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedPropertyAttribute("UserSettings_UseProjectRemarks_Name", Description = "UserSettings_UseProjectRemarks_Description", Category = "ApplicationSettings_UserInterface_Category"),
        Category("DepartmentSettings")]
        public BooleanExtendedNoInherited UseProjectRemarks
        {
            get
            {
                if (m_UseProjectRemarks == null)
                {
                    // The database default for this key is the integer 0.
                    m_UseProjectRemarks = DBAccess.GetAppSetting("UseProjectRemarks", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_UseProjectRemarks);
                }
                // The int.Parse and enum cast are repeated on every read of this property.
                return (BooleanExtendedNoInherited)int.Parse(m_UseProjectRemarks.Value);
            }
            set
            {
                m_UseProjectRemarks.Value = Convert.ToString((int)value);
            }
        }

        [Browsable(true), DefaultValue(BooleanExtendedNoInherited.No),
        GlobalizedPropertyAttribute("ApplicationSettings_NewOrderDepartmentFocus_Name", Description = "ApplicationSettings_NewOrderDepartmentFocus_Description", Category = "ApplicationSettings_UserInterface_Category"),
        Category("ApplicationSettings")]
        public BooleanExtendedNoInherited NewOrderDepartmentFocus
        {
            get
            {
                if (m_NewOrderDepartmentFocus == null)
                {
                    // The database default for this key is the integer 0.
                    m_NewOrderDepartmentFocus = DBAccess.GetAppSetting("NewOrderDepartmentFocus", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_NewOrderDepartmentFocus);
                }
                // The int.Parse and enum cast are repeated on every read of this property.
                return (BooleanExtendedNoInherited)int.Parse(m_NewOrderDepartmentFocus.Value);
            }
            set
            {
                // Like every setter here, this writes into the entry cached by the getter, so it
                // relies on NewOrderDepartmentFocus having been read first on this instance.
                m_NewOrderDepartmentFocus.Value = Convert.ToString((int)value);
            }
        }
        #endregion
    }
}
