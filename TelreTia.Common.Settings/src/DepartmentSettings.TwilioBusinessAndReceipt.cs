/*
 * Exposes per-department settings as typed properties that a property grid can list and edit. Each
 * property is backed by a setting object that is loaded on first read. A getter checks its cached
 * field and, if it is null, calls DBAccess.GetAppSetting with a fixed key and a default argument,
 * caches the result and adds it to m_DepartmentSettings. For every setting except VAT the call
 * also passes m_Department. The getter then parses the object's string Value into the property's
 * type. Every setter writes a string form back into the same cached object, so each property has
 * to be read once before it is set.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using TelreTia.Common.Localization;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Settings
{
    public partial class DepartmentSettings : GlobalizedObject
    {
        #region Text message

        /// <summary>
        /// Browsable(false) keeps this out of the property grid, so it can only be changed by code
        /// that reads and then sets it. The GlobalizedProperty keys name the resource strings used
        /// for its caption, description and category.
        /// </summary>
        [Browsable(false)]
        [Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor))]
        [GlobalizedProperty("DepartmentSettings_TwilioAccountID_Name",
                            Description = "DepartmentSettings_TwilioAccountID_Description",
                            Category = "DepartmentSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public string TwilioAccountID
        {
            get
            {
                // The null check makes the DBAccess call happen once per instance. Later reads
                // reuse the cached object instead of querying again.
                if (this.m_TwilioAccountID == null)
                {
                    this.m_TwilioAccountID = DBAccess.GetAppSetting("TwilioAccountID", string.Empty, null, this.m_Department, null);
                    // Add runs only right after a fresh load, never on a cached read, so this read
                    // adds the object to m_DepartmentSettings once.
                    m_DepartmentSettings.Add(this.m_TwilioAccountID);
                }
                // The stored text is returned as is, with no parsing or format check.
                return this.m_TwilioAccountID.Value;
            }
            // The setter writes into the cached object without loading it first, so it relies on
            // the getter having filled m_TwilioAccountID. It also adds nothing to
            // m_DepartmentSettings.
            set { this.m_TwilioAccountID.Value = value.ToString(); }

        }

        /// <summary>
        /// Same lazy load, cache and register pattern as TwilioAccountID, under the key
        /// TwilioAuthToken, and also hidden from the grid.
        /// </summary>
        [Browsable(false)]
        [Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor))]
        [GlobalizedProperty("DepartmentSettings_TwilioAuthToken_Name",
                            Description = "DepartmentSettings_TwilioAuthToken_Description",
                            Category = "DepartmentSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public string TwilioAuthToken
        {
            get
            {
            // Only the first read reaches DBAccess; after that the cached object's Value is
            // returned.
            if (this.m_TwilioAuthToken == null)
                {
                    this.m_TwilioAuthToken = DBAccess.GetAppSetting("TwilioAuthToken", string.Empty, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_TwilioAuthToken);
                }
                return this.m_TwilioAuthToken.Value;
            }
            // As with the other setters, the getter must have run first so that m_TwilioAuthToken
            // is not null.
            set { this.m_TwilioAuthToken.Value = value.ToString(); }
        }

        /// <summary>
        /// The phone number is kept as plain text. Neither getter nor setter checks its format, so
        /// any string set here is written back unchanged.
        /// </summary>
        [Browsable(false)]
        [Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor))]
        [GlobalizedProperty("DepartmentSettings_TwilioPhoneNumber_Name",
                            Description = "DepartmentSettings_TwilioPhoneNumber_Description",
                            Category = "DepartmentSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public string TwilioPhoneNumber
        {
            get
            {
                if (this.m_TwilioPhoneNumber == null)
                {
                    // string.Empty is passed as the default argument, the same as for the other
                    // text settings in this file.
                    this.m_TwilioPhoneNumber = DBAccess.GetAppSetting("TwilioPhoneNumber", string.Empty, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_TwilioPhoneNumber);
                }
                return this.m_TwilioPhoneNumber.Value;
            }
            set { this.m_TwilioPhoneNumber.Value = value.ToString(); }
        }


        #endregion

        /// <summary>
        /// Unlike the three settings above it, this one is Browsable(true), so the grid shows it
        /// and offers the FileProperty editor for choosing its value.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor))]
        [GlobalizedProperty("DepartmentSettings_MediaTicketTemplate_Name",
                            Description = "DepartmentSettings_MediaTicketTemplate_Description",
                            Category = "DepartmentSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public string MediaTicketTemplate
        {
            get
            {
                if (this.m_MediaTicketTemplate == null)
                {
                    this.m_MediaTicketTemplate = DBAccess.GetAppSetting("MediaTicketTemplate", string.Empty, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_MediaTicketTemplate);
                }
                // The template text is returned unchanged; nothing here checks that it names an
                // existing file.
                return this.m_MediaTicketTemplate.Value;
            }
            set { this.m_MediaTicketTemplate.Value = value.ToString(); }

        }

        /// <summary>
        /// DefaultValue(Languages.System) only tells the property grid which value counts as the
        /// default for bold display and reset. The load passes 0 as the default argument, so both
        /// have to describe the same value for a fresh setting to show as unchanged.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(Languages.System)]
        [GlobalizedProperty("UserSettings_Language_Name",
                            Description = "UserSettings_Language_Description",
                            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public Languages Language
        {
            get
            {
                if (this.m_Language == null)
                {
                    this.m_Language = DBAccess.GetAppSetting("Language", 0, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_Language);
                }
                // The stored text is parsed as a whole number and cast to Languages. A C# enum
                // cast accepts any integer, so a code with no matching member still comes back as
                // a Languages value. Non-numeric text makes Int32.Parse throw FormatException.
                return (Languages)Int32.Parse(this.m_Language.Value);
            }
            // Storing (int)value keeps the numeric code, not the member name; a member with value
            // 2 is written as "2". The enum's numeric values must stay stable for saved settings
            // to keep their meaning.
            set { this.m_Language.Value = Convert.ToString((int)value); }
        }

        /// <summary>
        /// The load passes -1 as the default argument, so a setting created from that default
        /// parses back as the BooleanExtended value whose code is -1.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtended.Inherited)]
        [GlobalizedProperty("ApplicationSettings_ShowPrices_Name",
                            Description = "ApplicationSettings_ShowPrices_Description",
                            Category = "ApplicationSettings_UserInterface_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtended ShowPrices
        {
            get
            {
                if (this.m_ShowPrices == null)
                {
                    this.m_ShowPrices = DBAccess.GetAppSetting("ShowPrices", -1, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_ShowPrices);
                }
                // Same parse and cast as Language. Stored text such as "-1" becomes the enum
                // member with that code.
                return (BooleanExtended)Int32.Parse(this.m_ShowPrices.Value);
            }
            set { this.m_ShowPrices.Value = Convert.ToString((int)value); }
        }

        /// <summary>
        /// The load passes 1 as the default argument, while the grid's DefaultValue is
        /// BooleanExtendedNoInherited.Yes. The value moves between store and property as its
        /// integer code.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.Yes)]
        [GlobalizedProperty("ApplicationSettings_PrintPrices_Name",
                            Description = "ApplicationSettings_PrintPrices_Description",
                            Category = "DepartmentSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited PrintPrices
        {
            get
            {
                if (this.m_PrintPrices == null)
                {
                    this.m_PrintPrices = DBAccess.GetAppSetting("PrintPrices", 1, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_PrintPrices);
                }
                // Int32.Parse followed by a cast; text that is not a whole number throws here
                // instead of falling back to the default.
                return (BooleanExtendedNoInherited)Int32.Parse(this.m_PrintPrices.Value);
            }
            set { this.m_PrintPrices.Value = Convert.ToString((int)value); }
        }

        /// <summary>
        /// The property is named LogOption but the stored key is LogType, so anything that looks up
        /// this setting by key has to use LogType.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(LogType.WithImages)]
        [GlobalizedProperty("DepartmentSettings_LogOption_Name",
                            Description = "DepartmentSettings_LogOption_Description",
                            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public LogType LogOption
        {
            get
            {
                if (this.m_LogOption == null)
                {
                    // The default argument is 1, and the grid default is LogType.WithImages.
                    this.m_LogOption = DBAccess.GetAppSetting("LogType", 1, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_LogOption);
                }
                return (LogType)Int32.Parse(this.m_LogOption.Value);
            }
            set { this.m_LogOption.Value = Convert.ToString((int)value); }
        }

        /// <summary>
        /// Stored under the key BusinessType with default argument 0 and parsed to BusinessTypes by
        /// integer code.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(BusinessTypes.Select)]
        [GlobalizedProperty("DepartmentSettings_BusinessType_Name",
                            Description = "DepartmentSettings_BusinessType_Description",
                            Category = "DepartmentSettings_BusinessDetails_Category")]
        [Category("DepartmentSettings")]
        public BusinessTypes BusinessType
        {
            get
            {
                if (this.m_BusinessType == null)
                {
                    this.m_BusinessType = DBAccess.GetAppSetting("BusinessType", 0, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_BusinessType);
                }
                return (BusinessTypes)Int32.Parse(this.m_BusinessType.Value);
            }
            set { this.m_BusinessType.Value = Convert.ToString((int)value); }
        }

        /// <summary>
        /// ExportType and LawExportType are separate settings under their own keys. Both parse to
        /// ExportTypes and both pass default argument 0, but only ExportType is shown in the grid.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(ExportTypes.SITDoc)]
        [GlobalizedProperty("DepartmentSettings_ExportType_Name",
                            Description = "DepartmentSettings_ExportType_Description",
                            Category = "ApplicationSettings_ExportDetails_Category")]
        [Category("DepartmentSettings")]
        public ExportTypes ExportType
        {
            get
            {
                if (this.m_ExportType == null)
                {
                    this.m_ExportType = DBAccess.GetAppSetting("ExportType", 0, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_ExportType);
                }
                return (ExportTypes)Int32.Parse(this.m_ExportType.Value);
            }
            set { this.m_ExportType.Value = Convert.ToString((int)value); }
        }

        /// <summary>
        /// Browsable(false) hides this one from the grid even though it shares its category with
        /// ExportType.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(ExportTypes.SITDoc)]
        [GlobalizedProperty("DepartmentSettings_LawExportType_Name",
                            Description = "DepartmentSettings_LawExportType_Description",
                            Category = "ApplicationSettings_ExportDetails_Category")]
        [Category("DepartmentSettings")]
        public ExportTypes LawExportType
        {
            get
            {
                if (this.m_LawExportType == null)
                {
                    this.m_LawExportType = DBAccess.GetAppSetting("LawExportType", 0, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_LawExportType);
                }
                return (ExportTypes)Int32.Parse(this.m_LawExportType.Value);
            }
            set { this.m_LawExportType.Value = Convert.ToString((int)value); }
        }

        /// <summary>
        /// Stored under the key SpecialType with default argument 0 and read back as a SpecialTypes
        /// code.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(SpecialTypes.Nope)]
        [GlobalizedProperty("DepartmentSettings_SpecialType_Name",
                            Description = "DepartmentSettings_SpecialType_Description",
                            Category = "DepartmentSettings_BusinessDetails_Category")]
        [Category("DepartmentSettings")]
        public SpecialTypes SpecialType
        {
            get
            {
                if (this.m_SpecialType == null)
                {
                    this.m_SpecialType = DBAccess.GetAppSetting("SpecialType", 0, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_SpecialType);
                }
                return (SpecialTypes)Int32.Parse(this.m_SpecialType.Value);
            }
            set { this.m_SpecialType.Value = Convert.ToString((int)value); }
        }

        /// <summary>
        /// VAT reads the key MVAFactor and passes null where the other properties pass
        /// m_Department. The lookup therefore gets no department, and every instance sends the same
        /// arguments. The result is still cached per instance and added to m_DepartmentSettings
        /// like the rest.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(25)]
        [GlobalizedProperty("ApplicationSettings_VAT_Name",
                            Description = "ApplicationSettings_VAT_Description",
                            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public decimal VAT
        {
            get
            {
                if (this.m_VAT == null)
                {
                    // The default argument 25 matches the grid's DefaultValue(25).
                    this.m_VAT = DBAccess.GetAppSetting("MVAFactor", 25, null, null, null);
                    m_DepartmentSettings.Add(this.m_VAT);
                }
                // Parsing with InvariantCulture matches the setter's invariant formatting. 12.5 is
                // stored as "12.5" and read back as 12.5 on any machine, whereas text written with
                // a comma as decimal separator is not read as 12.5.
                return decimal.Parse(this.m_VAT.Value, CultureInfo.InvariantCulture);
            }
            // The value is written as invariant text: 25 becomes "25" and 12.5 becomes "12.5", the
            // form the getter expects.
            set { this.m_VAT.Value = Convert.ToString(value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Hidden from the grid and loaded for the department with default argument 0. It uses the
        /// same invariant round trip as VAT, so 7.5 is stored as "7.5".
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(0)]
        [GlobalizedProperty("ApplicationSettings_Minimum_Ticket_Charge_Name",
                            Description = "ApplicationSettings_Minimum_Ticket_Charge_Description",
                            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public decimal MinimumTicketCharge
        {
            get
            {
                if (this.m_MinimumTicketCharge == null)
                {
                    this.m_MinimumTicketCharge = DBAccess.GetAppSetting("MinimumTicketCharge", 0, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_MinimumTicketCharge);
                }
                return decimal.Parse(this.m_MinimumTicketCharge.Value, CultureInfo.InvariantCulture);
            }
            set { this.m_MinimumTicketCharge.Value = Convert.ToString(value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// The property type is bool, and the value is written with Convert.ToString(bool), giving
        /// "True" or "False".
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("ApplicationSettings_ExcludeFromMinimumTicketCharge_Name",
                            Description = "ApplicationSettings_ExcludeFromMinimumTicketCharge_Description",
                            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public bool ExcludeFromMinimumTicketCharge
        {
            get
            {
                if (this.m_ExcludeFromMinimumTicketCharge == null)
                {
                    this.m_ExcludeFromMinimumTicketCharge = DBAccess.GetAppSetting("ExcludeFromMinimumTicketCharge", false, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_ExcludeFromMinimumTicketCharge);
                }
                // bool.Parse accepts "True" or "False" in any letter case, which covers what the
                // setter writes. Any other stored text, such as "1", throws FormatException.
                return bool.Parse(this.m_ExcludeFromMinimumTicketCharge.Value);
            }
            set { this.m_ExcludeFromMinimumTicketCharge.Value = Convert.ToString(value); }
        }

        /// <summary>
        /// The property is SearchProjectFirst but the stored key is SearchPrjFirst.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(false)]
        [GlobalizedProperty("ApplicationSettings_SearchProjectFirst_Name",
                            Description = "ApplicationSettings_SearchProjectFirst_Description",
                            Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public bool SearchProjectFirst
        {
            get
            {
                if (this.m_SearchProjectFirst == null)
                {
                    this.m_SearchProjectFirst = DBAccess.GetAppSetting("SearchPrjFirst", false, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_SearchProjectFirst);
                }
                // Read back with bool.Parse, the same way as ExcludeFromMinimumTicketCharge.
                return bool.Parse(this.m_SearchProjectFirst.Value);
            }
            set { this.m_SearchProjectFirst.Value = Convert.ToString(value); }
        }


        /// <summary>
        /// Stored under the key MinTransportWeight with default argument 0. It is shown in the
        /// grid's transport category.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(0)]
        [GlobalizedProperty("ApplicationSettings_MinTransportWeight_Name",
                            Description = "ApplicationSettings_MinTransportWeight_Description",
                            Category = "ApplicationSettings_Transport_Category")]
        [Category("DepartmentSettings")]
        public decimal MinimumTransportWeight
        {
            get
            {
                if (this.m_MinTransportWeight == null)
                {
                    this.m_MinTransportWeight = DBAccess.GetAppSetting("MinTransportWeight", 0, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_MinTransportWeight);
                }
                // The setter uses the current culture, unlike VAT and MinimumTicketCharge, so 12.5
                // is stored as "12,5" by a comma machine and "12.5" by a dot machine. The parse
                // takes either separator as the decimal point, as BOLibrary does.
                return decimal.Parse(this.m_MinTransportWeight.Value.Replace(",", "."), CultureInfo.InvariantCulture);
            }
            // Convert.ToString(decimal) formats with the current culture and without group
            // separators. 1000.5 is written as "1000.5" or "1000,5", and only the decimal point
            // varies, which the getter's Replace handles.
            set { this.m_MinTransportWeight.Value = Convert.ToString(value); }
        }

        /// <summary>
        /// Stored under MaxWeightAllowed and read independently of MinimumTransportWeight. Nothing
        /// in this getter or setter compares the two values.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(0)]
        [GlobalizedProperty("ApplicationSettings_MaxWeightAllowed_Name",
                            Description = "ApplicationSettings_MaxWeightAllowed_Description",
                            Category = "ApplicationSettings_Transport_Category")]
        [Category("DepartmentSettings")]
        public decimal MaximumWeightAllowed
        {
            get
            {
                if (this.m_MaxWeightAllowed == null)
                {
                    this.m_MaxWeightAllowed = DBAccess.GetAppSetting("MaxWeightAllowed", 0, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_MaxWeightAllowed);
                }
                // This follows the same rule as MinimumTransportWeight: the stored text uses the
                // decimal separator of the machine that wrote it, and either is read back.
                return decimal.Parse(this.m_MaxWeightAllowed.Value.Replace(",", "."), CultureInfo.InvariantCulture);
            }
            // Same culture-dependent write as MinimumTransportWeight, so the getter's comma-to-dot
            // Replace is needed to read values written on any machine.
            set { this.m_MaxWeightAllowed.Value = Convert.ToString(value); }
        }

        /// <summary>
        /// The load passes 1 as the default argument, with BooleanExtendedNoInherited.Yes as the
        /// grid default. The value is parsed by integer code like the other enum settings.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.Yes)]
        [GlobalizedProperty("ApplicationSettings_MaxWeightWarning_Name",
                            Description = "ApplicationSettings_MaxWeightWarning_Description",
                            Category = "ApplicationSettings_Transport_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited MaxWeightWarning
        {
            get
            {
                if (this.m_MaxWeightWarning == null)
                {
                    this.m_MaxWeightWarning = DBAccess.GetAppSetting("MaxWeightWarning", 1, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_MaxWeightWarning);
                }
                return (BooleanExtendedNoInherited)Int32.Parse(this.m_MaxWeightWarning.Value);
            }
            set { this.m_MaxWeightWarning.Value = Convert.ToString((int)value); }
        }

        /// <summary>
        /// The load passes 0 as the default argument, with BooleanExtendedNoInherited.No as the
        /// grid default.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("ApplicationSettings_DeliveryDateWithTime_Name",
                            Description = "ApplicationSettings_DeliveryDateWithTime_Description",
                            Category = "ApplicationSettings_Transport_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited DeliveryDateWithTime
        {
            get
            {
                if (this.m_DeliveryDateWithTime == null)
                {
                    this.m_DeliveryDateWithTime = DBAccess.GetAppSetting("DeliveryDateWithTime", 0, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_DeliveryDateWithTime);
                }
                return (BooleanExtendedNoInherited)Int32.Parse(this.m_DeliveryDateWithTime.Value);
            }
            set { this.m_DeliveryDateWithTime.Value = Convert.ToString((int)value); }
        }

        /// <summary>
        /// Another transport setting, stored as an integer code under UseTransportPriceLists with
        /// default argument 0.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedProperty("ApplicationSettings_UseTransportPriceLists_Name",
                            Description = "ApplicationSettings_UseTransportPriceLists_Description",
                            Category = "ApplicationSettings_Transport_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited UseTransportPriceLists
        {
            get
            {
                if (this.m_UseTransportPriceLists == null)
                {
                    this.m_UseTransportPriceLists = DBAccess.GetAppSetting("UseTransportPriceLists", 0, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_UseTransportPriceLists);
                }
                return (BooleanExtendedNoInherited)Int32.Parse(this.m_UseTransportPriceLists.Value);
            }
            set { this.m_UseTransportPriceLists.Value = Convert.ToString((int)value); }
        }

        /// <summary>
        /// This and the next three settings are in the receipt category and hidden from the grid
        /// with Browsable(false), so code has to read and then set them.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(false)]
        [GlobalizedProperty("ApplicationSettings_ShowCompanyName_Name",
                            Description = "ApplicationSettings_ShowCompanyName_Description",
                            Category = "ApplicationSettings_Recipt_Category")]
        [Category("DepartmentSettings")]
        public bool ShowCompanyName
        {
            get
            {
                if (this.m_ShowCompanyName == null)
                {
                    this.m_ShowCompanyName = DBAccess.GetAppSetting("ShowCompanyName", false, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_ShowCompanyName);
                }
                // bool.Parse of the stored text; a value written by the setter is "True" or
                // "False".
                return bool.Parse(this.m_ShowCompanyName.Value);
            }
            set { this.m_ShowCompanyName.Value = Convert.ToString(value); }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(false)]
        [GlobalizedProperty("ApplicationSettings_ShowDeliveredField_Name",
                            Description = "ApplicationSettings_ShowDeliveredField_Description",
                            Category = "ApplicationSettings_Recipt_Category")]
        [Category("DepartmentSettings")]
        public bool ShowDeliveredField
        {
            get
            {
                if (this.m_ShowDeliveredField == null)
                {
                    // The load passes false as the default argument, like the other boolean
                    // receipt settings.
                    this.m_ShowDeliveredField = DBAccess.GetAppSetting("ShowDeliveredField", false, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_ShowDeliveredField);
                }
                return bool.Parse(this.m_ShowDeliveredField.Value);
            }
            set { this.m_ShowDeliveredField.Value = Convert.ToString(value); }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(false)]
        [GlobalizedProperty("ApplicationSettings_ShowSignatureField_Name",
                            Description = "ApplicationSettings_ShowSignatureField_Description",
                            Category = "ApplicationSettings_Recipt_Category")]
        [Category("DepartmentSettings")]
        public bool ShowSignatureField
        {
            get
            {
                // The same once-only load as the other properties, under the key
                // ShowSignatureField.
                if (this.m_ShowSignatureField == null)
                {
                    this.m_ShowSignatureField = DBAccess.GetAppSetting("ShowSignatureField", false, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_ShowSignatureField);
                }
                return bool.Parse(this.m_ShowSignatureField.Value);
            }
            set { this.m_ShowSignatureField.Value = Convert.ToString(value); }
        }

        /// <summary>
        /// The value is an int kept as digit text; 3 is written as "3" and parsed back as 3.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(0)]
        [GlobalizedProperty("ApplicationSettings_FeedLength_Name",
                            Description = "ApplicationSettings_FeedLength_Description",
                            Category = "ApplicationSettings_Recipt_Category")]
        [Category("DepartmentSettings")]
        public int FeedLength
        {
            get
            {
                if (this.m_FeedLength == null)
                {
                    this.m_FeedLength = DBAccess.GetAppSetting("FeedLength", 0, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_FeedLength);
                }
                // int.Parse accepts only whole-number text. Nothing limits the range, so a
                // negative number set here is stored and returned as given.
                return int.Parse(this.m_FeedLength.Value);
            }
            set { this.m_FeedLength.Value = Convert.ToString(value); }
        }

        /// <summary>
        /// Hidden from the grid, but uses the FileProperty editor like MediaTicketTemplate and is
        /// kept under its own key, TerminalTicketTemplate.
        /// </summary>
        [Browsable(false)]
        [Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor))]
        [GlobalizedProperty("DepartmentSettings_TerminalTicketTemplate_Name",
                            Description = "DepartmentSettings_TerminalTicketTemplate_Description",
                            Category = "ApplicationSettings_Recipt_Category")]
        [Category("DepartmentSettings")]
        public string TerminalTicketTemplate
        {
            get
            {
                if (this.m_TerminalTicketTemplate == null)
                {
                    this.m_TerminalTicketTemplate = DBAccess.GetAppSetting("TerminalTicketTemplate", string.Empty, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_TerminalTicketTemplate);
                }
                return this.m_TerminalTicketTemplate.Value;
            }
            set { this.m_TerminalTicketTemplate.Value = value.ToString(); }

        }

        /// <summary>
        /// The property is ExportPath but the stored key is InterfacePath. FolderProperty is the
        /// editor offered by the grid for picking the folder.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [Editor(typeof(FolderProperty), typeof(System.Drawing.Design.UITypeEditor))]
        [GlobalizedProperty("ApplicationSettings_ExportPath_Name",
                            Description = "ApplicationSettings_ExportPath_Description",
                            Category = "ApplicationSettings_ExportDetails_Category")]
        [Category("DepartmentSettings")]
        public string ExportPath
        {
            get
            {
                if (this.m_ExportPath == null)
                {
                    this.m_ExportPath = DBAccess.GetAppSetting("InterfacePath", string.Empty, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_ExportPath);
                }
                // The path is returned exactly as stored. Nothing here checks that the folder
                // exists or adjusts its separators.
                return this.m_ExportPath.Value.ToString();
            }
            set { this.m_ExportPath.Value = Convert.ToString(value); }
        }

        /// <summary>
        /// Stored under PDFTicketsPath and shown in the grid with the FolderProperty editor.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [Editor(typeof(FolderProperty), typeof(System.Drawing.Design.UITypeEditor))]
        [GlobalizedProperty("ApplicationSettings_PDFTicketsPath_Name",
                            Description = "ApplicationSettings_PDFTicketsPath_Description",
                            Category = "DepartmentSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public string PDFTicketsPath
        {
            get
            {
                if (this.m_PDFTicketsPath == null)
                {
                    this.m_PDFTicketsPath = DBAccess.GetAppSetting("PDFTicketsPath", string.Empty, null, this.m_Department, null);
                    m_DepartmentSettings.Add(this.m_PDFTicketsPath);
                }
                return this.m_PDFTicketsPath.Value.ToString();
            }
            // Like every setter in this file, this one needs m_PDFTicketsPath to have been loaded
            // by a prior read.
            set { this.m_PDFTicketsPath.Value = Convert.ToString(value); }
        }
    }
}
