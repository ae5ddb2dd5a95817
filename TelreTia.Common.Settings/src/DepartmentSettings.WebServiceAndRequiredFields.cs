/*
 * Exposes per-department settings as typed properties for a property grid, each backed by a
 * setting object fetched from the database on first read. Every getter follows the same path:
 * while its backing field is null it calls DBAccess.GetAppSetting with a key, a default and
 * m_Department, keeps the result, adds it to the shared m_DepartmentSettings collection, then
 * converts the setting's string Value to the property's type. Setters convert the new value back
 * to a string and write it into that same object, so they depend on the getter having loaded it
 * first. DisplayUnit also resolves the stored number to a cached Unit object.
 */
using System;
using System.Linq;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Localization;
using TelreTia.Common.Updater;

namespace TelreTia.Common.Settings
{
    public partial class DepartmentSettings : GlobalizedObject
    {
        #region "Properties"

        #region General
        /// <summary>
        /// Browsable(false) keeps this property out of the property grid, so only code reaches it;
        /// the Editor attribute attaches FolderProperty as its editor type.
        /// </summary>
        [GlobalizedProperty("ApplicationSettings_LawExportPath_Name", Description = "ApplicationSettings_LawExportPath_Description", Category = "ApplicationSettings_ExportDetails_Category")]
        [ReadOnly(false), Browsable(false), Editor(typeof(FolderProperty), typeof(UITypeEditor))]
        [Category("DepartmentSettings")]
        public string LawExportPath
        {
            get
            {
                // Lazy load: the null check means the database call runs once per instance, and
                // every later read returns the cached setting object.
                if (m_LawExportPath == null)
                {
                    // The lookup is scoped to m_Department, and an empty string is passed as the
                    // default for the LawExportPath key.
                    m_LawExportPath = DBAccess.GetAppSetting("LawExportPath", "", null, m_Department, null);
                    // This runs only inside the first-load branch, so m_DepartmentSettings gains
                    // one entry per property that has been read and never a duplicate for the same
                    // property.
                    m_DepartmentSettings.Add(m_LawExportPath);
                }
                // Value is a string, so ToString returns the stored text unchanged.
                return m_LawExportPath.Value.ToString();
            }
            set
            {
                // m_LawExportPath is used without a null check, so the getter must have run before
                // any assignment; until it has, the field is still null.
                m_LawExportPath.Value = Convert.ToString(value);
            }
        }

        [GlobalizedProperty("ApplicationSettings_ExportPathEx_Name", Description = "ApplicationSettings_ExportPathEx_Description", Category = "ApplicationSettings_ExportDetails_Category")]
        [ReadOnly(false), Browsable(true), Editor(typeof(FolderProperty), typeof(UITypeEditor))]
        [Category("DepartmentSettings")]
        public string ExportPathEx
        {
            get
            {
                if (m_ExportPathEx == null)
                {
                    // The stored key is InterfacePathEx rather than the property name, so a search
                    // of the settings table must use that key.
                    m_ExportPathEx = DBAccess.GetAppSetting("InterfacePathEx", "", null, m_Department, null);
                    m_DepartmentSettings.Add(m_ExportPathEx);
                }
                return m_ExportPathEx.Value.ToString();
            }
            set
            {
                // Same precondition as the other setters: the getter must already have loaded
                // m_ExportPathEx.
                m_ExportPathEx.Value = Convert.ToString(value);
            }
        }


        [GlobalizedProperty("ApplicationSettings_WSURL_Name", Description = "ApplicationSettings_WSURL_Description", Category = "ApplicationSettings_ExportDetails_Category")]
        [ReadOnly(false), Browsable(true)]
        [Category("DepartmentSettings")]
        public string WSURL
        {
            get
            {
                if (m_WSURL == null)
                {
                    // WSURL and the four properties after it read keys spelled exactly like their
                    // property names, each with an empty-string default.
                    m_WSURL = DBAccess.GetAppSetting("WSURL", "", null, m_Department, null);
                    m_DepartmentSettings.Add(m_WSURL);
                }
                return m_WSURL.Value.ToString();
            }
            set
            {
                // The string passes through unchanged; no format check is made on the URL text.
                m_WSURL.Value = Convert.ToString(value);
            }
        }

        [GlobalizedProperty("ApplicationSettings_WSLogin_Name", Description = "ApplicationSettings_WSLogin_Description", Category = "ApplicationSettings_ExportDetails_Category")]
        [ReadOnly(false), Browsable(true)]
        [Category("DepartmentSettings")]
        public string WSLogin
        {
            get
            {
                if (m_WSLogin == null)
                {
                    // Same lazy-load pattern with key WSLogin and an empty default.
                    m_WSLogin = DBAccess.GetAppSetting("WSLogin", "", null, m_Department, null);
                    m_DepartmentSettings.Add(m_WSLogin);
                }
                return m_WSLogin.Value.ToString();
            }
            set
            {
                m_WSLogin.Value = Convert.ToString(value);
            }
        }

        [GlobalizedProperty("ApplicationSettings_WSUserType_Name", Description = "ApplicationSettings_WSUserType_Description", Category = "ApplicationSettings_ExportDetails_Category")]
        [ReadOnly(false), Browsable(true)]
        [Category("DepartmentSettings")]
        public string WSUserType
        {
            get
            {
                if (m_WSUserType == null)
                {
                    // Key WSUserType, empty default; the value is kept as free text, not mapped to
                    // any enumeration.
                    m_WSUserType = DBAccess.GetAppSetting("WSUserType", "", null, m_Department, null);
                    m_DepartmentSettings.Add(m_WSUserType);
                }
                return m_WSUserType.Value.ToString();
            }
            set
            {
                m_WSUserType.Value = Convert.ToString(value);
            }
        }

        [GlobalizedProperty("ApplicationSettings_WSPassword_Name", Description = "ApplicationSettings_WSPassword_Description", Category = "ApplicationSettings_ExportDetails_Category")]
        [ReadOnly(false), Browsable(true), PasswordPropertyText(true)]
        [Category("DepartmentSettings")]
        public string WSPassword
        {
            get
            {
                if (m_WSPassword == null)
                {
                    // Key WSPassword, empty default, loaded and registered like the other
                    // settings.
                    m_WSPassword = DBAccess.GetAppSetting("WSPassword", "", null, m_Department, null);
                    m_DepartmentSettings.Add(m_WSPassword);
                }
                return m_WSPassword.Value.ToString();
            }
            set
            {
                m_WSPassword.Value = Convert.ToString(value);
            }
        }

        [GlobalizedProperty("ApplicationSettings_WSCompany_Name", Description = "ApplicationSettings_WSCompany_Description", Category = "ApplicationSettings_ExportDetails_Category")]
        [ReadOnly(false), Browsable(true)]
        [Category("DepartmentSettings")]
        public string WSCompany
        {
            get
            {
                if (m_WSCompany == null)
                {
                    // Key WSCompany, empty default.
                    m_WSCompany = DBAccess.GetAppSetting("WSCompany", "", null, m_Department, null);
                    m_DepartmentSettings.Add(m_WSCompany);
                }
                return m_WSCompany.Value.ToString();
            }
            set
            {
                m_WSCompany.Value = Convert.ToString(value);
            }
        }

        [GlobalizedProperty("ApplicationSettings_WSNoSaveDirectly_Name", Description = "ApplicationSettings_WSNoSaveDirectly_Description", Category = "ApplicationSettings_ExportDetails_Category")]
        [ReadOnly(false), Browsable(true), DefaultValue(false)]
        [Category("DepartmentSettings")]
        public bool WSNoSaveDirectly
        {
            get
            {
                if (m_WSNoSaveDirectly == null)
                {
                    // Here the default passed is the bool false rather than a string, while the
                    // getter still treats Value as text.
                    m_WSNoSaveDirectly = DBAccess.GetAppSetting("WSNoSaveDirectly", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_WSNoSaveDirectly);
                }
                // Convert.ToBoolean on a string accepts True or False in any letter case and
                // throws FormatException for anything else, such as 1; a null string gives false.
                return Convert.ToBoolean(m_WSNoSaveDirectly.Value);
            }
            set
            {
                // Convert.ToString(bool) writes True or False, exactly the forms the getter parses
                // back, so values set here round-trip.
                m_WSNoSaveDirectly.Value = Convert.ToString(value);
            }
        }

        [GlobalizedProperty("ApplicationSettings_WSCheckCreditLocaly_Name", Description = "ApplicationSettings_WSCheckCreditLocaly_Description", Category = "ApplicationSettings_ExportDetails_Category")]
        [ReadOnly(false), Browsable(true), DefaultValue(false)]
        [Category("DepartmentSettings")]
        public bool WSCheckCreditLocaly
        {
            get
            {
                if (m_WSCheckCreditLocaly == null)
                {
                    // Same bool pattern as WSNoSaveDirectly, under the key WSCheckCreditLocaly
                    // with default false.
                    m_WSCheckCreditLocaly = DBAccess.GetAppSetting("WSCheckCreditLocaly", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_WSCheckCreditLocaly);
                }
                // A stored value like Yes or 1 would throw FormatException here, because only True
                // or False is accepted.
                return Convert.ToBoolean(m_WSCheckCreditLocaly.Value);
            }
            set
            {
                m_WSCheckCreditLocaly.Value = Convert.ToString(value);
            }
        }

        [GlobalizedProperty("ApplicationSettings_WSDepartment_Name", Description = "ApplicationSettings_WSDepartment_Description", Category = "ApplicationSettings_ExportDetails_Category")]
        [ReadOnly(false), Browsable(true)]
        [Category("DepartmentSettings")]
        public string WSDepartment
        {
            get
            {
                if (m_WSDepartment == null)
                {
                    // Key WSDepartment with an empty default; this is a separate text setting and
                    // is independent of m_Department, which only scopes the lookup.
                    m_WSDepartment = DBAccess.GetAppSetting("WSDepartment", "", null, m_Department, null);
                    m_DepartmentSettings.Add(m_WSDepartment);
                }
                return m_WSDepartment.Value.ToString();
            }
            set
            {
                m_WSDepartment.Value = Convert.ToString(value);
            }
        }

        [GlobalizedProperty("ApplicationSettings_WSDateFormat_Name", Description = "ApplicationSettings_WSDateFormat_Description", Category = "ApplicationSettings_ExportDetails_Category")]
        [ReadOnly(false), Browsable(true), DefaultValue("MMddyy")]
        [Category("DepartmentSettings")]
        public string WSDateFormat
        {
            get
            {
                if (m_WSDateFormat == null)
                {
                    // MMddyy is both the database fallback and the grid's DefaultValue, so a
                    // department with no stored value shows the default as unmodified.
                    m_WSDateFormat = DBAccess.GetAppSetting("WSDateFormat", "MMddyy", null, m_Department, null);
                    m_DepartmentSettings.Add(m_WSDateFormat);
                }
                return m_WSDateFormat.Value.ToString();
            }
            set
            {
                // The format text is stored as entered; nothing here checks that it is a valid
                // date pattern.
                m_WSDateFormat.Value = Convert.ToString(value);
            }
        }

        /// <summary>
        /// Unlike its neighbours this property carries no ReadOnly attribute; its editor type is
        /// FileProperty instead of FolderProperty.
        /// </summary>
        [GlobalizedProperty("DepartmentSettings_WSAttachmentsTemplate_Name", Description = "DepartmentSettings_WSAttachmentsTemplate_Description", Category = "ApplicationSettings_ExportDetails_Category")]
        [Browsable(true), Editor(typeof(FileProperty), typeof(UITypeEditor))]
        [Category("DepartmentSettings")]
        public string WSAttachmentsTemplate
        {
            get
            {
                if (m_WSAttachmentsTemplate == null)
                {
                    // The stored key is PDF_CTemplate, not the property name.
                    m_WSAttachmentsTemplate = DBAccess.GetAppSetting("PDF_CTemplate", "", null, m_Department, null);
                    m_DepartmentSettings.Add(m_WSAttachmentsTemplate);
                }
                // Value is returned directly without ToString, so a null Value comes back as null
                // instead of throwing as the other string getters would.
                return m_WSAttachmentsTemplate.Value;
            }
            set
            {
                // value.ToString() throws NullReferenceException when null is assigned, whereas
                // the other string setters use Convert.ToString.
                m_WSAttachmentsTemplate.Value = value.ToString();
            }
        }

        [GlobalizedProperty("ApplicationSettings_DisplayUnit_Name", Description = "ApplicationSettings_DisplayUnit_Description", Category = "ApplicationSettings_General_Category")]
        [ReadOnly(false), Browsable(true), Editor(typeof(UnitProperty), typeof(UITypeEditor))]
        [Category("ApplicationSettings")]
        public Unit DisplayUnit
        {
            get
            {
                if (m_DisplayUnit == null)
                {
                    // Key AppUnit with the bool false as the default passed in; the getter below
                    // expects the stored text to be a numeric Unit ID.
                    m_DisplayUnit = DBAccess.GetAppSetting("AppUnit", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_DisplayUnit);
                }
                try
                {
                    // unit is a cached Unit held by the class; only while it is still new does the
                    // getter read it from the store, so the ID is resolved once and later reads
                    // reuse the same object.
                    if (unit.IsNew)
                    {
                        // Convert.ToInt32 parses the stored text, e.g. "7" gives 7 and Read loads
                        // the unit with that ID; a non-numeric value throws and ends in the empty
                        // catch.
                        unit.Read(Convert.ToInt32(m_DisplayUnit.Value));
                        // Writes back the ID the loaded unit actually has, so the setting text
                        // matches the object that was read.
                        m_DisplayUnit.Value = unit.ID.ToString();
                        // Clearing IsDirty keeps this write-back from counting as a user change.
                        m_DisplayUnit.IsDirty = false;
                    }
                }
                catch (Exception)
                {
                }
                // When the try block fails the cached unit is returned as it stood, and the stored
                // setting is left unchanged.
                return unit;
            }
            set
            {
                // A null assignment is ignored, leaving both the setting and the cached unit
                // untouched.
                if (value != null)
                {
                    // The unit's ID is what gets stored, as a string, so the getter can read it
                    // back through Convert.ToInt32.
                    m_DisplayUnit.Value = value.ID.ToString();
                    // The setting's Department is set again to m_Department on every assignment.
                    m_DisplayUnit.Department = m_Department;
                    // Replacing the cached unit means the next get returns this object directly
                    // and skips the read when it is not new.
                    unit = value;
                }
            }
        }

        [GlobalizedProperty("ApplicationSettings_DisplayUnitDecimals_Name", Description = "ApplicationSettings_DisplayUnitDecimals_Description", Category = "ApplicationSettings_General_Category")]
        [DefaultValue(2), Browsable(true), RefreshProperties(RefreshProperties.All)]
        [Category("ApplicationSettings")]
        public int DisplayUnitDecimals
        {
            // RefreshProperties.All in the attributes makes the grid re-query every property after
            // this one changes.
            get
            {
                // value starts at 0 and is also what TryParse leaves behind when parsing fails.
                Int32 value = 0;
                if (m_DisplayUnitDecimals == null)
                {
                    // The database default is -1, while DefaultValue(2) only drives the grid's
                    // reset and bold display, not what is stored.
                    m_DisplayUnitDecimals = DBAccess.GetAppSetting("AppUnitDecimals", -1, null, m_Department, null);
                    m_DepartmentSettings.Add(m_DisplayUnitDecimals);
                }
                // The TryParse result is ignored: "3" gives 3, "-1" gives -1, and an empty or
                // non-numeric value gives 0 instead of throwing.
                Int32.TryParse(m_DisplayUnitDecimals.Value, out value);
                return value;
            }
            set
            {
                // Stores the decimal count as its decimal text, the same form the getter parses.
                m_DisplayUnitDecimals.Value = Convert.ToString(value);
            }
        }

        /// <summary>
        /// The required-field settings from here on share one encoding: the enum's integer value
        /// stored as text.
        /// </summary>
        [GlobalizedProperty("DepartmentSettings_ProductRequired_Name", Description = "DepartmentSettings_ProductRequired_Description", Category = "ApplicationSettings_General_Category")]
        [ReadOnly(false), Browsable(true), DefaultValue(BooleanExtendedNoInherited.Yes)]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited ProductRequired
        {
            get
            {
                if (m_ProductRequired == null)
                {
                    // Key ProductRequired, with the integer 1 passed as default.
                    m_ProductRequired = DBAccess.GetAppSetting("ProductRequired", 1, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ProductRequired);
                }
                // int.Parse throws FormatException on empty or non-numeric text, and the cast
                // accepts any integer, even one with no named member of
                // BooleanExtendedNoInherited.
                return (BooleanExtendedNoInherited)int.Parse(m_ProductRequired.Value);
            }
            set
            {
                // Casting to int stores the enum's underlying number, the form the getter parses
                // back.
                m_ProductRequired.Value = Convert.ToString((int)value);
            }
        }

        [GlobalizedProperty("DepartmentSettings_CustomerRequired_Name", Description = "DepartmentSettings_CustomerRequired_Description", Category = "ApplicationSettings_General_Category")]
        [ReadOnly(false), Browsable(true), DefaultValue(BooleanExtendedNoInherited.Yes)]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited CustomerRequired
        {
            get
            {
                if (m_CustomerRequired == null)
                {
                    // Same integer encoding as ProductRequired, also with default 1.
                    m_CustomerRequired = DBAccess.GetAppSetting("CustomerRequired", 1, null, m_Department, null);
                    m_DepartmentSettings.Add(m_CustomerRequired);
                }
                // A stored value outside the enum's members is returned as an unnamed enum value
                // instead of failing.
                return (BooleanExtendedNoInherited)int.Parse(m_CustomerRequired.Value);
            }
            set
            {
                m_CustomerRequired.Value = Convert.ToString((int)value);
            }
        }

        [GlobalizedProperty("DepartmentSettings_HaulerRequired_Name", Description = "DepartmentSettings_HaulerRequired_Description", Category = "ApplicationSettings_General_Category")]
        [ReadOnly(false), Browsable(true), DefaultValue(BooleanExtendedNoInherited.No)]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited HaulerRequired
        {
            get
            {
                if (m_HaulerRequired == null)
                {
                    // Key HaulerRequired with default 0, matching the other properties whose grid
                    // DefaultValue is No.
                    m_HaulerRequired = DBAccess.GetAppSetting("HaulerRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_HaulerRequired);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_HaulerRequired.Value);
            }
            set
            {
                // Same integer-as-text write as the other required-field setters.
                m_HaulerRequired.Value = Convert.ToString((int)value);
            }
        }

        [GlobalizedProperty("DepartmentSettings_SellerRequired_Name", Description = "DepartmentSettings_SellerRequired_Description", Category = "ApplicationSettings_General_Category")]
        [ReadOnly(false), Browsable(true), DefaultValue(BooleanExtendedNoInherited.No)]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SellerRequired
        {
            get
            {
                if (m_SellerRequired == null)
                {
                    // Key SellerRequired, default 0.
                    m_SellerRequired = DBAccess.GetAppSetting("SellerRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SellerRequired);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_SellerRequired.Value);
            }
            set
            {
                m_SellerRequired.Value = Convert.ToString((int)value);
            }
        }

        [GlobalizedProperty("DepartmentSettings_CustomerOrSellerRequired_Name", Description = "DepartmentSettings_CustomerOrSellerRequired_Description", Category = "ApplicationSettings_General_Category")]
        [ReadOnly(false), Browsable(true), DefaultValue(BooleanExtendedNoInherited.No)]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited CustomerOrSellerRequired
        {
            get
            {
                if (m_CustomerOrSellerRequired == null)
                {
                    // Key CustomerOrSellerRequired, default 0; this getter only reports the
                    // setting and does not check it against CustomerRequired or SellerRequired.
                    m_CustomerOrSellerRequired = DBAccess.GetAppSetting("CustomerOrSellerRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_CustomerOrSellerRequired);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_CustomerOrSellerRequired.Value);
            }
            set
            {
                m_CustomerOrSellerRequired.Value = Convert.ToString((int)value);
            }
        }

        [GlobalizedProperty("DepartmentSettings_CustomerVATRegRequired_Name", Description = "DepartmentSettings_CustomerVATRegRequired_Description", Category = "ApplicationSettings_General_Category")]
        [ReadOnly(false), Browsable(true), DefaultValue(BooleanExtendedNoInherited.No)]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited CustomerVATRegRequired
        {
            get
            {
                if (m_CustomerVATRegRequired == null)
                {
                    // Key CustomerVATRegRequired, default 0.
                    m_CustomerVATRegRequired = DBAccess.GetAppSetting("CustomerVATRegRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_CustomerVATRegRequired);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_CustomerVATRegRequired.Value);
            }
            set
            {
                m_CustomerVATRegRequired.Value = Convert.ToString((int)value);
            }
        }

        [GlobalizedProperty("DepartmentSettings_CardPaymentTerminalType_Name", Description = "DepartmentSettings_CardPaymentTerminalType_Description", Category = "DepartmentSettings_General_Category")]
        [ReadOnly(false), Browsable(false)]
        [Category("DepartmentSettings")]
        public string CardPaymentTerminalType
        {
            get
            {
                if (m_CardPaymentTerminalType == null)
                {
                    // The card terminal settings are plain strings with an empty default and no
                    // conversion.
                    m_CardPaymentTerminalType = DBAccess.GetAppSetting("CardPaymentTerminalType", "", null, m_Department, null);
                    m_DepartmentSettings.Add(m_CardPaymentTerminalType);
                }
                return m_CardPaymentTerminalType.Value.ToString();
            }
            set
            {
                m_CardPaymentTerminalType.Value = Convert.ToString(value);
            }
        }

        [GlobalizedProperty("DepartmentSettings_CardPaymentTerminalIP_Name", Description = "DepartmentSettings_CardPaymentTerminalIP_Description", Category = "DepartmentSettings_General_Category")]
        [ReadOnly(false), Browsable(false)]
        [Category("DepartmentSettings")]
        public string CardPaymentTerminalIP
        {
            get
            {
                if (m_CardPaymentTerminalIP == null)
                {
                    // Key CardPaymentTerminalIP, empty default; the text is returned as stored,
                    // with no address parsing.
                    m_CardPaymentTerminalIP = DBAccess.GetAppSetting("CardPaymentTerminalIP", "", null, m_Department, null);
                    m_DepartmentSettings.Add(m_CardPaymentTerminalIP);
                }
                return m_CardPaymentTerminalIP.Value.ToString();
            }
            set
            {
                m_CardPaymentTerminalIP.Value = Convert.ToString(value);
            }
        }

        [GlobalizedProperty("DepartmentSettings_VehicleRequired_Name", Description = "DepartmentSettings_VehicleRequired_Description", Category = "ApplicationSettings_General_Category")]
        [ReadOnly(false), Browsable(true), DefaultValue(BooleanExtendedNoInherited.Yes)]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited VehicleRequired
        {
            get
            {
                if (m_VehicleRequired == null)
                {
                    // Key VehicleRequired with default 1, like ProductRequired and
                    // CustomerRequired.
                    m_VehicleRequired = DBAccess.GetAppSetting("VehicleRequired", 1, null, m_Department, null);
                    m_DepartmentSettings.Add(m_VehicleRequired);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_VehicleRequired.Value);
            }
            set
            {
                m_VehicleRequired.Value = Convert.ToString((int)value);
            }
        }

        [GlobalizedProperty("DepartmentSettings_VehicleRequiredOnCards_Name", Description = "DepartmentSettings_VehicleRequiredOnCards_Description", Category = "ApplicationSettings_General_Category")]
        [ReadOnly(false), Browsable(true), DefaultValue(BooleanExtendedNoInherited.No)]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited VehicleRequiredOnCards
        {
            get
            {
                if (m_VehicleRequiredOnCards == null)
                {
                    // Key VehicleRequiredOnCards, default 0; it is stored separately from
                    // VehicleRequired and read independently of it.
                    m_VehicleRequiredOnCards = DBAccess.GetAppSetting("VehicleRequiredOnCards", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_VehicleRequiredOnCards);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_VehicleRequiredOnCards.Value);
            }
            set
            {
                m_VehicleRequiredOnCards.Value = Convert.ToString((int)value);
            }
        }

        [GlobalizedProperty("DepartmentSettings_NotesRequired_Name", Description = "DepartmentSettings_NotesRequired_Description", Category = "ApplicationSettings_General_Category")]
        [ReadOnly(false), Browsable(false), DefaultValue(BooleanExtendedNoInherited.No)]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited NotesRequired
        {
            get
            {
                if (m_NotesRequired == null)
                {
                    // Key NotesRequired, default 0, parsed with int.Parse like the other
                    // required-field settings.
                    m_NotesRequired = DBAccess.GetAppSetting("NotesRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_NotesRequired);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_NotesRequired.Value);
            }
            set
            {
                m_NotesRequired.Value = Convert.ToString((int)value);
            }
        }

        [GlobalizedProperty("DepartmentSettings_SignatureRequired_Name", Description = "DepartmentSettings_SignatureRequired_Description", Category = "ApplicationSettings_General_Category")]
        [ReadOnly(false), Browsable(false), DefaultValue(BooleanExtendedNoInherited.No)]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SignatureRequired
        {
            get
            {
                if (m_SignatureRequired == null)
                {
                    // Key SignatureRequired, default 0.
                    m_SignatureRequired = DBAccess.GetAppSetting("SignatureRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SignatureRequired);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_SignatureRequired.Value);
            }
            set
            {
                m_SignatureRequired.Value = Convert.ToString((int)value);
            }
        }

        [GlobalizedProperty("DepartmentSettings_FingerprintRequired_Name", Description = "DepartmentSettings_FingerprintRequired_Description", Category = "ApplicationSettings_General_Category")]
        [ReadOnly(false), Browsable(false), DefaultValue(BooleanExtendedNoInherited.No)]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited FingerprintRequired
        {
            get
            {
                if (m_FingerprintRequired == null)
                {
                    // Key FingerprintRequired, default 0.
                    m_FingerprintRequired = DBAccess.GetAppSetting("FingerprintRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_FingerprintRequired);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_FingerprintRequired.Value);
            }
            set
            {
                m_FingerprintRequired.Value = Convert.ToString((int)value);
            }
        }

        [GlobalizedProperty("DepartmentSettings_FacialImageRequired_Name", Description = "DepartmentSettings_FacialImageRequired_Description", Category = "ApplicationSettings_General_Category")]
        [ReadOnly(false), Browsable(false), DefaultValue(BooleanExtendedNoInherited.No)]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited FacialImageRequired
        {
            get
            {
                if (m_FacialImageRequired == null)
                {
                    // Key FacialImageRequired, default 0; like every setting here it is added to
                    // m_DepartmentSettings only when first read.
                    m_FacialImageRequired = DBAccess.GetAppSetting("FacialImageRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_FacialImageRequired);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_FacialImageRequired.Value);
            }
            set
            {
                // The setter writes into the setting loaded by the getter, so the getter must
                // already have run here too.
                m_FacialImageRequired.Value = Convert.ToString((int)value);
            }
        }
        #endregion

        #endregion
    }
}
