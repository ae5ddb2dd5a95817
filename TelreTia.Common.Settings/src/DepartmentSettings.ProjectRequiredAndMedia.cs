/*
 * Exposes one department's stored settings as typed properties for a property-grid editor. These
 * cover project field requirements, name format, weighing locks, camera and ANPR use, the media
 * folder, ticket copy counts, line prompts and mail options. On its first read, each getter
 * fetches its setting object through DBAccess.GetAppSetting for m_Department, caches it in its own
 * field and appends it to the shared m_DepartmentSettings list. The stored text is parsed on every
 * read. Each setter only rewrites the cached object's Value, so a property must be read once
 * before it is written.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using TelreTia.Common.Localization;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Settings
{
    public partial class DepartmentSettings : GlobalizedObject
    {
        #region Public Properties

        //Project

        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_ProjectRequired_Name", Description = "DepartmentSettings_ProjectRequired_Description",
            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited ProjectRequired
        {
            // The first read loads and caches the setting object for the key ProjectRequired;
            // later reads reuse that cached object, so GetAppSetting runs only while the field is
            // still null.
            get
            {
                // The null check also keeps the list free of duplicates. Without it, every read
                // would fetch a new object and append it to m_DepartmentSettings again.
                if (m_ProjectRequired == null)
                {
                    // The second argument follows the property's DefaultValue attribute throughout
                    // this class: 0 goes with No, 1 with Yes, and true or false goes with the same
                    // bool. DefaultValue only affects how a property grid shows and resets the
                    // value, so changing one without the other splits the two.
                    m_ProjectRequired = DBAccess.GetAppSetting("ProjectRequired", 0, null, m_Department, null);
                    // In this file a setting enters the shared m_DepartmentSettings list only
                    // here, on the first read. Code that walks that list therefore sees only
                    // settings that were read at least once.
                    m_DepartmentSettings.Add(m_ProjectRequired);
                }
                // Value holds the enum's integer as text. For example, "0" parses to 0 and is cast
                // to the member numbered 0. The cast does not check the number against the enum's
                // members, and text that is not a number makes int.Parse throw FormatException.
                return (BooleanExtendedNoInherited)int.Parse(m_ProjectRequired.Value);
            }
            // The setter never loads anything. If the getter has not run yet, the field is still
            // null and the assignment throws NullReferenceException.
            set
            {
                // The enum is written back as its integer text, the same form the getter parses.
                m_ProjectRequired.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// Browsable(false) keeps this property out of a property grid, so only code can change it.
        /// GlobalizedProperty carries the strings for its shown name, description and category,
        /// alongside the plain Category attribute.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_ProjectJobNumberRequired_Name", Description = "DepartmentSettings_ProjectJobNumberRequired_Description",
            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited ProjectJobNumberRequired
        {
            get
            {
                if (m_ProjectJobNumberRequired == null)
                {
                    // The key string is what identifies the stored setting. It is written out
                    // separately from the property name, so renaming the property leaves the key
                    // unchanged.
                    m_ProjectJobNumberRequired = DBAccess.GetAppSetting("ProjectJobNumberRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ProjectJobNumberRequired);
                }
                // A missing record can still end in a valid enum here, because the fallback 0 goes
                // through the same int.Parse and cast as a stored value.
                return (BooleanExtendedNoInherited)int.Parse(m_ProjectJobNumberRequired.Value);
            }
            set
            {
                m_ProjectJobNumberRequired.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// As with the other hidden flags, DefaultValue(No) only tells a grid that No is the
        /// unchanged state. The value actually used when nothing is stored comes from the 0 passed
        /// to GetAppSetting.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_ProjectPONumberRequired_Name", Description = "DepartmentSettings_ProjectPONumberRequired_Description",
            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited ProjectPONumberRequired
        {
            get
            {
                if (m_ProjectPONumberRequired == null)
                {
                    m_ProjectPONumberRequired = DBAccess.GetAppSetting("ProjectPONumberRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ProjectPONumberRequired);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_ProjectPONumberRequired.Value);
            }
            set
            {
                // Writing here changes the cached object and therefore the entry in
                // m_DepartmentSettings. Nothing in this setter writes to the database.
                m_ProjectPONumberRequired.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// The address, zip, city and state flags that follow have the same shape. Each has its own
        /// cache field, so each one loads separately on its first read, independently of the
        /// others.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_ProjectAddressRequired_Name", Description = "DepartmentSettings_ProjectAddressRequired_Description",
            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited ProjectAddressRequired
        {
            get
            {
                if (m_ProjectAddressRequired == null)
                {
                    m_ProjectAddressRequired = DBAccess.GetAppSetting("ProjectAddressRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ProjectAddressRequired);
                }
                // Reading the address flag does not load or consult the zip, city or state flags.
                return (BooleanExtendedNoInherited)int.Parse(m_ProjectAddressRequired.Value);
            }
            set
            {
                m_ProjectAddressRequired.Value = Convert.ToString((int)value);
            }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_ProjectZipRequired_Name", Description = "DepartmentSettings_ProjectZipRequired_Description",
            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited ProjectZipRequired
        {
            get
            {
                if (m_ProjectZipRequired == null)
                {
                    m_ProjectZipRequired = DBAccess.GetAppSetting("ProjectZipRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ProjectZipRequired);
                }
                // The zip value is parsed fresh on every read, so a change made through the setter
                // is visible on the next get without reloading.
                return (BooleanExtendedNoInherited)int.Parse(m_ProjectZipRequired.Value);
            }
            set
            {
                m_ProjectZipRequired.Value = Convert.ToString((int)value);
            }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_ProjectCityRequired_Name", Description = "DepartmentSettings_ProjectCityRequired_Description",
            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited ProjectCityRequired
        {
            get
            {
                if (m_ProjectCityRequired == null)
                {
                    m_ProjectCityRequired = DBAccess.GetAppSetting("ProjectCityRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ProjectCityRequired);
                }
                // The parse happens on every read, even though the setting object itself is loaded
                // only once.
                return (BooleanExtendedNoInherited)int.Parse(m_ProjectCityRequired.Value);
            }
            set
            {
                m_ProjectCityRequired.Value = Convert.ToString((int)value);
            }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_ProjectStateRequired_Name", Description = "DepartmentSettings_ProjectStateRequired_Description",
            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited ProjectStateRequired
        {
            get
            {
                if (m_ProjectStateRequired == null)
                {
                    m_ProjectStateRequired = DBAccess.GetAppSetting("ProjectStateRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ProjectStateRequired);
                }
                // As with the other enum flags, a stored non-numeric value throws here on every
                // read, not only on the first one.
                return (BooleanExtendedNoInherited)int.Parse(m_ProjectStateRequired.Value);
            }
            set
            {
                m_ProjectStateRequired.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// This flag is hidden and uses the fallback 0, like the project flags above it, although
        /// it covers how names are entered.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_UseFirstMiddleLastName_Name", Description = "DepartmentSettings_UseFirstMiddleLastName_Description",
            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited UseFirstMiddleLastName
        {
            get
            {
                if (m_UseFirstMiddleLastName == null)
                {
                    m_UseFirstMiddleLastName = DBAccess.GetAppSetting("UseFirstMiddleLastName", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_UseFirstMiddleLastName);
                }
                // The result has the same enum type as the other flags, so callers compare it to
                // BooleanExtendedNoInherited members, not to true or false.
                return (BooleanExtendedNoInherited)int.Parse(m_UseFirstMiddleLastName.Value);
            }
            set
            {
                m_UseFirstMiddleLastName.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// This flag is also hidden from the grid and loaded for m_Department only. Other
        /// departments have their own values under the same key.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_AllowMultipleOpenTicketsForVehicle_Name", Description = "DepartmentSettings_AllowMultipleOpenTicketsForVehicle_Description",
            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited AllowMultipleOpenTicketsForVehicle
        {
            get
            {
                if (m_AllowMultipleOpenTicketsForVehicle == null)
                {
                    // The key here is the full property name. It must keep matching the name the
                    // setting is stored under.
                    m_AllowMultipleOpenTicketsForVehicle = DBAccess.GetAppSetting("AllowMultipleOpenTicketsForVehicle", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_AllowMultipleOpenTicketsForVehicle);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_AllowMultipleOpenTicketsForVehicle.Value);
            }
            set
            {
                m_AllowMultipleOpenTicketsForVehicle.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// A hidden flag with the same load, parse and store cycle as the project flags.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_PrintFDLEReport_Name", Description = "DepartmentSettings_PrintFDLEReport_Description",
            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited PrintFDLEReport
        {
            get
            {
                if (m_PrintFDLEReport == null)
                {
                    m_PrintFDLEReport = DBAccess.GetAppSetting("PrintFDLEReport", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_PrintFDLEReport);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_PrintFDLEReport.Value);
            }
            set
            {
                m_PrintFDLEReport.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// Unlike the hidden flags above, this one is Browsable, so a property grid shows it and
        /// can change it. Its fallback is 1 instead of 0.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.Yes)]
        [GlobalizedProperty("DepartmentSettings_LockCashPayWeighings_Name", Description = "DepartmentSettings_LockCashPayWeighings_Description",
            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited LockCashPayWeighings
        {
            get
            {
                if (m_LockCashPayWeighings == null)
                {
                    // The fallback 1 goes with DefaultValue(Yes). A department with no stored
                    // record therefore reads as the member numbered 1.
                    m_LockCashPayWeighings = DBAccess.GetAppSetting("LockCashPayWeighings", 1, null, m_Department, null);
                    m_DepartmentSettings.Add(m_LockCashPayWeighings);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_LockCashPayWeighings.Value);
            }
            set
            {
                m_LockCashPayWeighings.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// This lock setting is paired with LockCashPayWeighings. It is visible in the grid, has a
        /// fallback of 1, and loads independently of that setting.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.Yes)]
        [GlobalizedProperty("DepartmentSettings_LockExportedWeighings_Name", Description = "DepartmentSettings_LockExportedWeighings_Description",
            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited LockExportedWeighings
        {
            get
            {
                if (m_LockExportedWeighings == null)
                {
                    m_LockExportedWeighings = DBAccess.GetAppSetting("LockExportedWeighings", 1, null, m_Department, null);
                    m_DepartmentSettings.Add(m_LockExportedWeighings);
                }
                // Apart from the fallback, the stored text is read the same way as the other enum
                // flags: int.Parse, then a cast.
                return (BooleanExtendedNoInherited)int.Parse(m_LockExportedWeighings.Value);
            }
            set
            {
                m_LockExportedWeighings.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// A hidden flag with fallback 0. The two lock settings before it are visible with fallback
        /// 1, but this one follows the hidden pattern.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_DeductBalance_Name", Description = "DepartmentSettings_DeductBalance_Description",
            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited DeductBalance
        {
            get
            {
                if (m_DeductBalance == null)
                {
                    m_DeductBalance = DBAccess.GetAppSetting("DeductBalance", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_DeductBalance);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_DeductBalance.Value);
            }
            set
            {
                m_DeductBalance.Value = Convert.ToString((int)value);
            }
        }


        /// <summary>
        /// A hidden flag read through the same cycle. Its value only reports whether the option is
        /// set; no check based on it is made here.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_RequireAdminPasswordUP_Name", Description = "DepartmentSettings_RequireAdminPasswordUP_Description",
            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited RequireAdminPasswordUP
        {
            get
            {
                if (m_RequireAdminPasswordUP == null)
                {
                    m_RequireAdminPasswordUP = DBAccess.GetAppSetting("RequireAdminPasswordUP", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_RequireAdminPasswordUP);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_RequireAdminPasswordUP.Value);
            }
            set
            {
                m_RequireAdminPasswordUP.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// This is the first plain bool property. It has no ReadOnly attribute, and its grid
        /// category is CompanySettings even though the value is still loaded per department.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [GlobalizedProperty("DepartmentSettings_DeviceManagerUseCamera_Name", Description = "DepartmentSettings_DeviceManagerUseCamera_Description",
            Category = "CompanySettings_DeviceManager_Category")]
        [Category("CompanySettings")]
        public bool DeviceManagerUseCamera
        {
            get
            {
                if (m_DeviceManagerUseCamera == null)
                {
                    // A bool is passed as the fallback here, so the stored value is expected in
                    // bool text form, not as an integer.
                    m_DeviceManagerUseCamera = DBAccess.GetAppSetting("DeviceManagerUseCamera", true, null, m_Department, null);
                    m_DepartmentSettings.Add(m_DeviceManagerUseCamera);
                }
                // bool.Parse accepts "True" or "False" in any letter case, with surrounding white
                // space. For example, "false" gives false, while "0" or "1" throws
                // FormatException.
                return bool.Parse(m_DeviceManagerUseCamera.Value);
            }
            set
            {
                // bool.ToString writes "True" or "False", which the getter parses back without
                // loss.
                m_DeviceManagerUseCamera.Value = value.ToString();
            }
        }

        /// <summary>
        /// This camera-related bool is independent of DeviceManagerUseCamera, and its fallback is
        /// false instead of true.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [GlobalizedProperty("DepartmentSettings_DeviceManagerUseANPR_Name", Description = "DepartmentSettings_DeviceManagerUseANPR_Description",
            Category = "CompanySettings_DeviceManager_Category")]
        [Category("CompanySettings")]
        public bool DeviceManagerUseANPR
        {
            get
            {
                if (m_DeviceManagerUseANPR == null)
                {
                    m_DeviceManagerUseANPR = DBAccess.GetAppSetting("DeviceManagerUseANPR", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_DeviceManagerUseANPR);
                }
                // Stored text is parsed on every read, as with the camera flag, so a bad stored
                // value throws on each get.
                return bool.Parse(m_DeviceManagerUseANPR.Value);
            }
            set
            {
                m_DeviceManagerUseANPR.Value = value.ToString();
            }
        }

        /// <summary>
        /// The Editor attribute makes a property grid open FolderProperty to edit this value. There
        /// is no DefaultValue attribute, so the grid has no default to compare against or reset to.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(FolderProperty), typeof(UITypeEditor))]
        [GlobalizedProperty("CompanySettings_MediaPath_Name", Description = "CompanySettings_MediaPath_Description",
            Category = "CompanySettings_DeviceManager_Category")]
        [Category("DepartmentSettings")]
        public string MediaPath
        {
            get
            {
                if (m_MediaPath == null)
                {
                    // The fallback is an empty string, so a department with no stored path reads
                    // as "" instead of null.
                    m_MediaPath = DBAccess.GetAppSetting("MediaPath", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_MediaPath);
                }
                // The path is returned exactly as stored, with no parsing, trimming or existence
                // check.
                return m_MediaPath.Value;
            }
            set
            {
                // Calling ToString on a string returns the same text. A null assignment throws
                // NullReferenceException because ToString is called on the incoming value.
                m_MediaPath.Value = value.ToString();
            }
        }

        /// <summary>
        /// This is an enum flag shown in the grid under CompanySettings, with a fallback of 1 that
        /// matches DefaultValue(Yes).
        /// </summary>
        [Browsable(true)]
        [DefaultValue(BooleanExtendedNoInherited.Yes)]
        [GlobalizedProperty("DepartmentSettings_UseRemarksFromCards_Name", Description = "DepartmentSettings_UseRemarksFromCards_Description",
            Category = "CompanySettings_DeviceManager_Category")]
        [Category("CompanySettings")]
        public BooleanExtendedNoInherited UseRemarksFromCards
        {
            get
            {
                if (m_UseRemarksFromCards == null)
                {
                    m_UseRemarksFromCards = DBAccess.GetAppSetting("UseRemarksFromCards", 1, null, m_Department, null);
                    m_DepartmentSettings.Add(m_UseRemarksFromCards);
                }
                // The value is parsed to the same enum type as the project flags, so callers
                // compare it to BooleanExtendedNoInherited members.
                return (BooleanExtendedNoInherited)int.Parse(m_UseRemarksFromCards.Value);
            }
            set
            {
                m_UseRemarksFromCards.Value = Convert.ToString((int)value);
            }
        }

        //Printer
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(1)]
        [GlobalizedProperty("ApplicationSettings_ReciptCopies", Description = "ApplicationSettings_ReciptCopies_Description",
            Category = "DepartmentSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public int PublicTicketCopies
        {
            // The stored key is "TicketCopies" and the cache field is m_ReciptCopies, so the
            // property name matches neither. Search by the key when tracing where this value is
            // stored.
            get
            {
                if (m_ReciptCopies == null)
                {
                    m_ReciptCopies = DBAccess.GetAppSetting("TicketCopies", 1, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ReciptCopies);
                }
                // int.Parse returns the number as stored, with no range check. For example, "0"
                // gives 0 and "-1" gives -1.
                return int.Parse(m_ReciptCopies.Value);
            }
            set
            {
                // An int is stored as its decimal text; for example, 2 is stored as "2", which the
                // getter parses back to 2.
                m_ReciptCopies.Value = Convert.ToString(value);
            }
        }

        /// <summary>
        /// This copy count is hidden from the grid, but it uses the same fallback of 1 and the same
        /// int parsing as PublicTicketCopies.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(1)]
        [GlobalizedProperty("ApplicationSettings_UnfinishedTicketCopies", Description = "ApplicationSettings_UnfinishedTicketCopies_Description",
            Category = "DepartmentSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public int UnfinishedTicketCopies
        {
            get
            {
                if (m_UnfinishedTicketCopies == null)
                {
                    m_UnfinishedTicketCopies = DBAccess.GetAppSetting("UnfinishedTicketCopies", 1, null, m_Department, null);
                    m_DepartmentSettings.Add(m_UnfinishedTicketCopies);
                }
                // It shares no field with PublicTicketCopies, so changing one count leaves the
                // other unchanged.
                return int.Parse(m_UnfinishedTicketCopies.Value);
            }
            set
            {
                m_UnfinishedTicketCopies.Value = Convert.ToString(value);
            }
        }

        /// <summary>
        /// The line prompts use plain bools with a fallback of false, stored as "True" or "False"
        /// text.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(false)]
        [GlobalizedProperty("DepartmentSettings_AskForAddMoreLines_Name", Description = "DepartmentSettings_AskForAddMoreLines_Description",
            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public bool AskForAddMoreLines
        {
            get
            {
                if (m_AskForAddMoreLines == null)
                {
                    m_AskForAddMoreLines = DBAccess.GetAppSetting("AskForAddMoreLines", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_AskForAddMoreLines);
                }
                return bool.Parse(m_AskForAddMoreLines.Value);
            }
            set
            {
                // Convert.ToString on a bool gives the same "True" or "False" as bool.ToString,
                // which the getter's bool.Parse reads back.
                m_AskForAddMoreLines.Value = Convert.ToString(value);
            }
        }

        /// <summary>
        /// This prompt setting is independent of AskForAddMoreLines and has its own cache field and
        /// key.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(false)]
        [GlobalizedProperty("DepartmentSettings_AskForOnHold_Name", Description = "DepartmentSettings_AskForOnHold_Description",
            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public bool AskForOnHold
        {
            get
            {
                if (m_AskForOnHold == null)
                {
                    m_AskForOnHold = DBAccess.GetAppSetting("AskForOnHold", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_AskForOnHold);
                }
                // As with the other bool settings, stored text other than true or false in some
                // letter case makes this read throw.
                return bool.Parse(m_AskForOnHold.Value);
            }
            set
            {
                m_AskForOnHold.Value = Convert.ToString(value);
            }
        }

        /// <summary>
        /// Although this sits among the bool prompt settings, it is an enum flag stored as integer
        /// text with a fallback of 0.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_ShowLinesNotes_Name", Description = "DepartmentSettings_ShowLinesNotes_Description",
            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited ShowLinesNotes
        {
            get
            {
                if (m_ShowLinesNotes == null)
                {
                    m_ShowLinesNotes = DBAccess.GetAppSetting("ShowLinesNotes", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ShowLinesNotes);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_ShowLinesNotes.Value);
            }
            set
            {
                // The enum is stored as its integer, matching the int.Parse in the getter.
                m_ShowLinesNotes.Value = Convert.ToString((int)value);
            }
        }

        //Mail
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(false)]
        [GlobalizedProperty("ApplicationSettings_SendMail_Name", Description = "ApplicationSettings_SendMail_Description",
            Category = "ApplicationSettings_Mail_Category")]
        [Category("DepartmentSettings")]
        public bool SendMail
        {
            // The mail settings follow the bool pattern. Each loads on its first read and is added
            // to m_DepartmentSettings at that point.
            get
            {
                if (m_SendMail == null)
                {
                    m_SendMail = DBAccess.GetAppSetting("SendMail", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendMail);
                }
                return bool.Parse(m_SendMail.Value);
            }
            set
            {
                m_SendMail.Value = Convert.ToString(value);
            }
        }

        /// <summary>
        /// Nothing here ties this flag to SendMail. Both are stored and read separately, so either
        /// can be true while the other is false.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(false)]
        [GlobalizedProperty("ApplicationSettings_SendMediaByMail_Name", Description = "ApplicationSettings_SendMediaByMail_Description",
            Category = "ApplicationSettings_Mail_Category")]
        [Category("DepartmentSettings")]
        public bool SendMediaByMail
        {
            get
            {
                if (m_SendMediaByMail == null)
                {
                    m_SendMediaByMail = DBAccess.GetAppSetting("SendMediaByMail", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendMediaByMail);
                }
                return bool.Parse(m_SendMediaByMail.Value);
            }
            set
            {
                m_SendMediaByMail.Value = Convert.ToString(value);
            }
        }

        /// <summary>
        /// This mail flag is hidden from the grid, so only code can change it. It still joins
        /// m_DepartmentSettings once it has been read.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(false)]
        [GlobalizedProperty("ApplicationSettings_UseSecondaryEmailForInvoicing_Name", Description = "ApplicationSettings_UseSecondaryEmailForInvoicing_Description",
            Category = "ApplicationSettings_Mail_Category")]
        [Category("DepartmentSettings")]
        public bool UseSecondaryEmailForInvoicing
        {
            get
            {
                if (m_UseSecondaryEmailForInvoicing == null)
                {
                    m_UseSecondaryEmailForInvoicing = DBAccess.GetAppSetting("UseSecondaryEmailForInvoicing", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_UseSecondaryEmailForInvoicing);
                }
                return bool.Parse(m_UseSecondaryEmailForInvoicing.Value);
            }
            set
            {
                m_UseSecondaryEmailForInvoicing.Value = Convert.ToString(value);
            }
        }

        /// <summary>
        /// This is the only mail setting here whose fallback is true. A department with no stored
        /// record reads it as true.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(true)]
        [GlobalizedProperty("ApplicationSettings_SendMailOnlyToContacts_Name", Description = "ApplicationSettings_SendMailOnlyToContacts_Description",
            Category = "ApplicationSettings_Mail_Category")]
        [Category("DepartmentSettings")]
        public bool SendMailOnlyToContacts
        {
            get
            {
                if (m_SendMailOnlyToContacts == null)
                {
                    m_SendMailOnlyToContacts = DBAccess.GetAppSetting("SendMailOnlyToContacts", true, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendMailOnlyToContacts);
                }
                // The stored text is parsed on each read, so a change made through the setter
                // shows on the next get.
                return bool.Parse(m_SendMailOnlyToContacts.Value);
            }
            set
            {
                // The setter works only after a read has loaded m_SendMailOnlyToContacts. Before
                // that, the field is null and this assignment throws.
                m_SendMailOnlyToContacts.Value = Convert.ToString(value);
            }
        }

        #endregion Public Properties
    }
}
