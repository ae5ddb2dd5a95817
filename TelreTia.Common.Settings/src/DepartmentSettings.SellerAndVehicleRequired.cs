/*
 * Exposes per-department settings as properties: flags of type BooleanExtendedNoInherited, plus
 * one integer for a seller's minimum age. Each getter loads its setting through
 * DBAccess.GetAppSetting the first time it is read, using a key equal to the property name and
 * m_Department. It caches the object in the property's own backing field and appends it to the
 * shared m_DepartmentSettings list, so later reads and writes touch only that cached object.
 * Stored values are integer text: getters parse it, and setters write the integer back as text. A
 * setter relies on its getter having run first, because only the getter creates the backing
 * object.
 */
using System;
using System.ComponentModel;
using TelreTia.Common.Localization;
using TelreTia.Common.BusinessObjects;
using System.Windows.Forms;


namespace TelreTia.Common.Settings
{
    public partial class DepartmentSettings : GlobalizedObject
    {
        #region Public Properties
        /// <summary>
        /// Browsable(false) keeps this property out of PropertyGrid-style browsers, so it is
        /// reached only through code. DefaultValue is metadata for designers and serializers; it
        /// never supplies what the getter returns, which always comes from the stored setting.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_SellerPhysicalAddressRequired_Name", Description = "DepartmentSettings_SellerPhysicalAddressRequired_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SellerPhysicalAddressRequired
        {
            // The first read fetches the setting object and caches it. Every later read reuses
            // that object and only parses its Value text again.
            get
            {
                // A null backing field is the only sign that this setting has not been loaded.
                // Once the field is set, nothing in this getter fetches the setting again.
                if (m_SellerPhysicalAddressRequired == null)
                {
                    // The key string equals the property name, so renaming the property without
                    // keeping this literal would read a different setting. The following lines
                    // dereference the result, so this call must return an object.
                    m_SellerPhysicalAddressRequired = DBAccess.GetAppSetting("SellerPhysicalAddressRequired", 0, null, m_Department, null);
                    // The Add sits inside the null branch, so each loaded setting enters
                    // m_DepartmentSettings once. Moving it outside would append the same object on
                    // every read.
                    m_DepartmentSettings.Add(m_SellerPhysicalAddressRequired);
                }

                // Example: a stored Value of "1" parses to 1 and casts to the
                // BooleanExtendedNoInherited member whose value is 1. The cast is unchecked, so
                // "9" yields (BooleanExtendedNoInherited)9 even if no member has that value.
                // Non-numeric text makes int.Parse throw FormatException.
                return (BooleanExtendedNoInherited)int.Parse(m_SellerPhysicalAddressRequired.Value);
            }
            // The setter has no lazy load of its own and writes through the backing field. The
            // getter must therefore have run at least once on this instance before a value is
            // assigned.
            set
            {
                // The enum is stored as its integer text, the same form the getter parses, so a
                // value that is set reads back unchanged. This changes only the cached object;
                // nothing in this property writes it to the database.
                m_SellerPhysicalAddressRequired.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_SellerEmployerRequired_Name", Description = "DepartmentSettings_SellerEmployerRequired_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SellerEmployerRequired
        {
            // Reading this flag loads only its own setting. Touching every property on a fresh
            // instance therefore costs one GetAppSetting call per property.
            get
            {
                if (m_SellerEmployerRequired == null)
                {
                    m_SellerEmployerRequired = DBAccess.GetAppSetting("SellerEmployerRequired", 0, null, m_Department, null);
                    // Because settings are appended on first read, m_DepartmentSettings fills in
                    // the order the properties are first read, not in the order they are declared.
                    m_DepartmentSettings.Add(m_SellerEmployerRequired);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_SellerEmployerRequired.Value);
            }
            set
            {
                // The list and the backing field hold the same object reference, so this
                // assignment is also visible through the entry in m_DepartmentSettings.
                m_SellerEmployerRequired.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_SellerEmployerPhoneNumberRequired_Name", Description = "DepartmentSettings_SellerEmployerPhoneNumberRequired_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SellerEmployerPhoneNumberRequired
        {
            get
            {
                if (m_SellerEmployerPhoneNumberRequired == null)
                {
                    // The literal "SellerEmployerPhoneNumberRequired" is the lookup key. The
                    // compiler does not check it against the property name, so a typo here would
                    // go unnoticed at build time.
                    m_SellerEmployerPhoneNumberRequired = DBAccess.GetAppSetting("SellerEmployerPhoneNumberRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SellerEmployerPhoneNumberRequired);
                }

                // Each read parses the cached text again, so a value assigned through the setter
                // shows up on the next read without another database call.
                return (BooleanExtendedNoInherited)int.Parse(m_SellerEmployerPhoneNumberRequired.Value);
            }
            set
            {
                m_SellerEmployerPhoneNumberRequired.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_SellerDOBRequired_Name", Description = "DepartmentSettings_SellerDOBRequired_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SellerDOBRequired
        {
            get
            {
                if (m_SellerDOBRequired == null)
                {
                    // Each DepartmentSettings instance caches its own object, so two instances
                    // fetch this setting separately and do not share later changes through these
                    // fields.
                    m_SellerDOBRequired = DBAccess.GetAppSetting("SellerDOBRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SellerDOBRequired);
                }

                // int.Parse and Convert.ToString in the setter both use the current culture's
                // number format, so the plain integers written here parse back to the same value.
                return (BooleanExtendedNoInherited)int.Parse(m_SellerDOBRequired.Value);
            }
            set
            {
                m_SellerDOBRequired.Value = Convert.ToString((int)value);
            }
        }
        /// <summary>
        /// Unlike the flags, this setting is a plain integer, and DefaultValue(0) is only designer
        /// metadata.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(0)]
        [GlobalizedProperty("DepartmentSettings_SellerMinimumAgeRequired_Name", Description = "DepartmentSettings_SellerMinimumAgeRequired_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public int SellerMinimumAgeRequired
        {
            get
            {
                if (m_SellerMinimumAgeRequired == null)
                {
                    m_SellerMinimumAgeRequired = DBAccess.GetAppSetting("SellerMinimumAgeRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SellerMinimumAgeRequired);
                }

                // There is no enum cast here: a stored "18" returns 18. Text outside the int range
                // makes int.Parse throw OverflowException, and non-numeric text throws
                // FormatException.
                return int.Parse(m_SellerMinimumAgeRequired.Value);
            }
            set
            {
                // Writes the number as text, so 21 becomes "21". No range check is made here, so a
                // negative age is stored as given and read back as the same negative number.
                m_SellerMinimumAgeRequired.Value = System.Convert.ToString(value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_SellerValidDriversLicenseRequired_Name", Description = "DepartmentSettings_SellerValidDriversLicenseRequired_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SellerValidDriversLicenseRequired
        {
            get
            {
                if (m_SellerValidDriversLicenseRequired == null)
                {
                    // Every property in this class passes the same arguments to GetAppSetting
                    // apart from the key. Only the key string decides which setting a property
                    // reaches.
                    m_SellerValidDriversLicenseRequired = DBAccess.GetAppSetting("SellerValidDriversLicenseRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SellerValidDriversLicenseRequired);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_SellerValidDriversLicenseRequired.Value);
            }
            set
            {
                // Casting to int first makes Convert.ToString produce the number rather than the
                // member name. That keeps the text in the form int.Parse in the getter accepts.
                m_SellerValidDriversLicenseRequired.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_SellerHairColorRequired_Name", Description = "DepartmentSettings_SellerHairColorRequired_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SellerHairColorRequired
        {
            get
            {
                if (m_SellerHairColorRequired == null)
                {
                    m_SellerHairColorRequired = DBAccess.GetAppSetting("SellerHairColorRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SellerHairColorRequired);
                }

                // If the setting object's Value is null, int.Parse throws ArgumentNullException
                // instead of returning a default flag.
                return (BooleanExtendedNoInherited)int.Parse(m_SellerHairColorRequired.Value);
            }
            set
            {
                // Any enum value is accepted, including one cast from an undefined integer. For
                // example, (BooleanExtendedNoInherited)9 is stored as "9" and read back as 9.
                m_SellerHairColorRequired.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_SellerEyeColorRequired_Name", Description = "DepartmentSettings_SellerEyeColorRequired_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SellerEyeColorRequired
        {
            get
            {
                if (m_SellerEyeColorRequired == null)
                {
                    m_SellerEyeColorRequired = DBAccess.GetAppSetting("SellerEyeColorRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SellerEyeColorRequired);
                }

                // The result reflects whatever is stored for m_Department at first load, or the
                // last value set on this instance since then.
                return (BooleanExtendedNoInherited)int.Parse(m_SellerEyeColorRequired.Value);
            }
            set
            {
                m_SellerEyeColorRequired.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_SellerWeightRequired_Name", Description = "DepartmentSettings_SellerWeightRequired_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SellerWeightRequired
        {
            get
            {
                if (m_SellerWeightRequired == null)
                {
                    m_SellerWeightRequired = DBAccess.GetAppSetting("SellerWeightRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SellerWeightRequired);
                }

                // The DefaultValue of No above does not replace a stored value that differs from
                // it; the getter returns the stored value.
                return (BooleanExtendedNoInherited)int.Parse(m_SellerWeightRequired.Value);
            }
            set
            {
                m_SellerWeightRequired.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_SellerHeightRequired_Name", Description = "DepartmentSettings_SellerHeightRequired_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SellerHeightRequired
        {
            get
            {
                if (m_SellerHeightRequired == null)
                {
                    m_SellerHeightRequired = DBAccess.GetAppSetting("SellerHeightRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SellerHeightRequired);
                }

                // Reading this property can throw on its first call if the load or the parse
                // fails. In that case the backing field may already be set while the parse keeps
                // failing on later reads.
                return (BooleanExtendedNoInherited)int.Parse(m_SellerHeightRequired.Value);
            }
            set
            {
                m_SellerHeightRequired.Value = Convert.ToString((int)value);
            }
        }
        /// <summary>
        /// For Custom1Required through Custom5Required, the name resource key has no _Name suffix,
        /// unlike the other properties. Any resource entry must match this exact string.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_Custom1Required", Description = "DepartmentSettings_Custom1Required_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited Custom1Required
        {
            get
            {
                if (m_Custom1Required == null)
                {
                    // Custom1Required to Custom5Required share one shape and differ only in key
                    // and backing field. Each must keep its own field, or two properties would
                    // read and write one setting object.
                    m_Custom1Required = DBAccess.GetAppSetting("Custom1Required", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_Custom1Required);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_Custom1Required.Value);
            }
            set
            {
                m_Custom1Required.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_Custom2Required", Description = "DepartmentSettings_Custom2Required_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited Custom2Required
        {
            get
            {
                if (m_Custom2Required == null)
                {
                    // The key "Custom2Required" must stay distinct from the other custom keys so
                    // each custom flag maps to its own stored setting.
                    m_Custom2Required = DBAccess.GetAppSetting("Custom2Required", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_Custom2Required);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_Custom2Required.Value);
            }
            set
            {
                m_Custom2Required.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_Custom3Required", Description = "DepartmentSettings_Custom3Required_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited Custom3Required
        {
            get
            {
                if (m_Custom3Required == null)
                {
                    m_Custom3Required = DBAccess.GetAppSetting("Custom3Required", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_Custom3Required);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_Custom3Required.Value);
            }
            set
            {
                m_Custom3Required.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_Custom4Required", Description = "DepartmentSettings_Custom4Required_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited Custom4Required
        {
            get
            {
                if (m_Custom4Required == null)
                {
                    // Like the other custom flags, this getter adds its object to
                    // m_DepartmentSettings only on the first read.
                    m_Custom4Required = DBAccess.GetAppSetting("Custom4Required", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_Custom4Required);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_Custom4Required.Value);
            }
            set
            {
                m_Custom4Required.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_Custom5Required", Description = "DepartmentSettings_Custom5Required_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited Custom5Required
        {
            get
            {
                if (m_Custom5Required == null)
                {
                    m_Custom5Required = DBAccess.GetAppSetting("Custom5Required", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_Custom5Required);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_Custom5Required.Value);
            }
            set
            {
                m_Custom5Required.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_GrossLargerThanTare", Description = "DepartmentSettings_GrossLargerThanTare_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited GrossLargerThanTare
        {
            // Despite its different name pattern, this flag is loaded, cached and parsed exactly
            // like the requirement flags above, under the key "GrossLargerThanTare".
            get
            {
                if (m_GrossLargerThanTare == null)
                {
                    m_GrossLargerThanTare = DBAccess.GetAppSetting("GrossLargerThanTare", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_GrossLargerThanTare);
                }

                // The getter only reports the stored flag; it performs no comparison of any values
                // itself.
                return (BooleanExtendedNoInherited)int.Parse(m_GrossLargerThanTare.Value);
            }
            set
            {
                m_GrossLargerThanTare.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_SellerGenderRequired_Name", Description = "DepartmentSettings_SellerGenderRequired_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SellerGenderRequired
        {
            get
            {
                if (m_SellerGenderRequired == null)
                {
                    // The seller flags are independent settings: loading or changing this one does
                    // not touch any other backing field.
                    m_SellerGenderRequired = DBAccess.GetAppSetting("SellerGenderRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SellerGenderRequired);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_SellerGenderRequired.Value);
            }
            set
            {
                m_SellerGenderRequired.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_AccountEmailRequired_Name", Description = "DepartmentSettings_AccountEmailRequired_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited AccountEmailRequired
        {
            get
            {
                if (m_AccountEmailRequired == null)
                {
                    // This setting uses the same m_Department scope as the seller flags; only the
                    // key differs.
                    m_AccountEmailRequired = DBAccess.GetAppSetting("AccountEmailRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_AccountEmailRequired);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_AccountEmailRequired.Value);
            }
            set
            {
                m_AccountEmailRequired.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_SellerMarksRequired_Name", Description = "DepartmentSettings_SellerMarksRequired_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SellerMarksRequired
        {
            get
            {
                if (m_SellerMarksRequired == null)
                {
                    m_SellerMarksRequired = DBAccess.GetAppSetting("SellerMarksRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SellerMarksRequired);
                }

                // An undefined stored number is passed through the cast, so callers comparing
                // against named members should expect values outside them.
                return (BooleanExtendedNoInherited)int.Parse(m_SellerMarksRequired.Value);
            }
            set
            {
                m_SellerMarksRequired.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_SellerEthnicityRequired_Name", Description = "DepartmentSettings_SellerEthnicityRequired_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SellerEthnicityRequired
        {
            get
            {
                if (m_SellerEthnicityRequired == null)
                {
                    m_SellerEthnicityRequired = DBAccess.GetAppSetting("SellerEthnicityRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SellerEthnicityRequired);
                }

                // The cached object stays in m_DepartmentSettings once added; this getter never
                // removes or replaces it.
                return (BooleanExtendedNoInherited)int.Parse(m_SellerEthnicityRequired.Value);
            }
            set
            {
                m_SellerEthnicityRequired.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_SellerDriversLicenseNumberRequired_Name", Description = "DepartmentSettings_SellerDriversLicenseNumberRequired_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SellerDriversLicenseNumberRequired
        {
            get
            {
                if (m_SellerDriversLicenseNumberRequired == null)
                {
                    m_SellerDriversLicenseNumberRequired = DBAccess.GetAppSetting("SellerDriversLicenseNumberRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SellerDriversLicenseNumberRequired);
                }

                // The key here spells the full property name "SellerDriversLicenseNumberRequired",
                // distinct from "SellerValidDriversLicenseRequired" above, so the two flags are
                // stored separately.
                return (BooleanExtendedNoInherited)int.Parse(m_SellerDriversLicenseNumberRequired.Value);
            }
            set
            {
                m_SellerDriversLicenseNumberRequired.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_SellerIDTypeRequired_Name", Description = "DepartmentSettings_SellerIDTypeRequired_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SellerIDTypeRequired
        {
            get
            {
                if (m_SellerIDTypeRequired == null)
                {
                    m_SellerIDTypeRequired = DBAccess.GetAppSetting("SellerIDTypeRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SellerIDTypeRequired);
                }

                // Assigning this property before it has been read on a fresh instance reaches a
                // null backing field, so read it once first.
                return (BooleanExtendedNoInherited)int.Parse(m_SellerIDTypeRequired.Value);
            }
            set
            {
                m_SellerIDTypeRequired.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_VehicleStateRequired_Name", Description = "DepartmentSettings_VehicleStateRequired_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited VehicleStateRequired
        {
            get
            {
                if (m_VehicleStateRequired == null)
                {
                    // The Vehicle flags below follow the same load-on-first-read pattern and
                    // department scope as the seller flags.
                    m_VehicleStateRequired = DBAccess.GetAppSetting("VehicleStateRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_VehicleStateRequired);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_VehicleStateRequired.Value);
            }
            set
            {
                m_VehicleStateRequired.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_VehicleYearRequired_Name", Description = "DepartmentSettings_VehicleYearRequired_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited VehicleYearRequired
        {
            get
            {
                if (m_VehicleYearRequired == null)
                {
                    m_VehicleYearRequired = DBAccess.GetAppSetting("VehicleYearRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_VehicleYearRequired);
                }

                // A stored "0" returns the BooleanExtendedNoInherited member whose value is 0,
                // whichever member that is.
                return (BooleanExtendedNoInherited)int.Parse(m_VehicleYearRequired.Value);
            }
            set
            {
                m_VehicleYearRequired.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_VehicleMakeRequired_Name", Description = "DepartmentSettings_VehicleMakeRequired_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited VehicleMakeRequired
        {
            get
            {
                if (m_VehicleMakeRequired == null)
                {
                    m_VehicleMakeRequired = DBAccess.GetAppSetting("VehicleMakeRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_VehicleMakeRequired);
                }

                // The cached object supplies both reads and writes after the first read, so
                // repeated reads of this flag make no further GetAppSetting calls.
                return (BooleanExtendedNoInherited)int.Parse(m_VehicleMakeRequired.Value);
            }
            set
            {
                m_VehicleMakeRequired.Value = Convert.ToString((int)value);
            }
        }
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("DepartmentSettings_VehicleModelRequired_Name", Description = "DepartmentSettings_VehicleModelRequired_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited VehicleModelRequired
        {
            get
            {
                if (m_VehicleModelRequired == null)
                {
                    m_VehicleModelRequired = DBAccess.GetAppSetting("VehicleModelRequired", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_VehicleModelRequired);
                }

                // This flag is parsed the same way as the other vehicle flags; its value is
                // independent of them.
                return (BooleanExtendedNoInherited)int.Parse(m_VehicleModelRequired.Value);
            }
            set
            {
                // As with every setter here, only the in-memory Value text changes, as the integer
                // form of the assigned enum.
                m_VehicleModelRequired.Value = Convert.ToString((int)value);
            }
        }
        #endregion
    }
}
