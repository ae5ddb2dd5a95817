/*
 * Exposes per-department export, weighing-calculation, device, printer, static-export and
 * accounting settings as properties that a PropertyGrid can show or hide through the
 * System.ComponentModel attributes on each one. Every getter loads its setting lazily on first
 * read. It calls DBAccess.GetAppSetting with the setting's key, a second argument of 0, 1 or
 * string.Empty that matches the property's type, and m_Department. It then caches the returned
 * object in its own field and adds it to the shared m_DepartmentSettings collection. The object's
 * Value holds text: enum properties parse it to an integer and cast it on read, and store the
 * integer as text on write, while string properties pass the text through. Setters write only to
 * the cached object, so each property must be read before it is assigned.
 */
using System;
using System.ComponentModel;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Localization;

namespace TelreTia.Common.Settings
{
    public partial class DepartmentSettings : GlobalizedObject
    {        
        #region Properties

        #region Application Settings
        #region ApplicationSettings_ExportDetails_Category
        /// <summary>
        /// Department-level yes/no flag shown in the grid under the export-details category.
        /// DefaultValue(No) makes the grid treat No as the default, so it shows other values in
        /// bold and resets to No. The GlobalizedPropertyAttribute passes string keys for the
        /// display name, the description and the category.
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No), GlobalizedPropertyAttribute("ApplicationSettings_ExportOnlySelected_Name", Description = "ApplicationSettings_ExportOnlySelected_Description", Category = "ApplicationSettings_ExportDetails_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited ExportOnlySelected
        {
            // Loads on the first access and parses on every access. The getter re-reads the cached
            // object's Value each time instead of keeping the enum, so a value written through the
            // setter shows on the next read.
            get
            {
                // A null field is the only sign that this setting has not been loaded yet. Nothing
                // in these properties sets it back to null, so on sequential access the database
                // call and the Add below run once per instance.
                if (m_ExportOnlySelected == null)
                {
                    // Called with the key "ExportOnlySelected", the integer 0, m_Department, and
                    // null in the other two positions. The getter works only with the Value of the
                    // returned object.
                    m_ExportOnlySelected = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("ExportOnlySelected", 0, null, m_Department, null);
                    // The Add sits inside the null check, so repeated reads do not put the same
                    // object into m_DepartmentSettings twice. The collection ends up holding each
                    // setting object that has been read at least once.
                    m_DepartmentSettings.Add(m_ExportOnlySelected);
                }
                // Value stores the enum as integer text, so "0" parses to 0 and the cast gives the
                // member with that number. int.Parse throws FormatException on non-numeric text
                // and ArgumentNullException on null. The cast accepts any integer, even one with
                // no named member.
                return (BooleanExtendedNoInherited)int.Parse(m_ExportOnlySelected.Value);
            }
            // The setter has no load step and writes straight into m_ExportOnlySelected. The
            // getter must therefore have run first on this instance; if the field is still null,
            // the assignment throws NullReferenceException.
            set
            {
                // Reverses the getter: the member numbered 1 is stored as "1", which the getter
                // parses back to the same member. The new text lives only in the cached object.
                m_ExportOnlySelected.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// Second export-details flag, stored under its own key and field and loaded with 0. It can
        /// be changed without affecting ExportOnlySelected, because each flag has a separate cached
        /// object.
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No), GlobalizedPropertyAttribute("ApplicationSettings_ExportOnlyExternal_Name", Description = "ApplicationSettings_ExportOnlyExternal_Description", Category = "ApplicationSettings_ExportDetails_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited ExportOnlyExternal
        {
            get
            {
                if (m_ExportOnlyExternal == null)
                {
                    m_ExportOnlyExternal = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("ExportOnlyExternal", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ExportOnlyExternal);
                }
                // Reads the same stored integer text as the other flags, so a stored "1" comes
                // back as the member numbered 1.
                return (BooleanExtendedNoInherited)int.Parse(m_ExportOnlyExternal.Value);
            }
            set
            {
                m_ExportOnlyExternal.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// The last export-details flag, and the only one whose DefaultValue is Yes rather than No.
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.Yes), GlobalizedPropertyAttribute("ApplicationSettings_ExportCashWeighings_Name", Description = "ApplicationSettings_ExportCashWeighings_Description", Category = "ApplicationSettings_ExportDetails_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited ExportCashWeighings
        {
            get
            {
                if (m_ExportCashWeighings == null)
                {
                    // Passes 1 instead of 0 as the second argument. This is the only yes/no flag
                    // here that does so, in line with its DefaultValue of Yes.
                    m_ExportCashWeighings = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("ExportCashWeighings", 1, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ExportCashWeighings);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_ExportCashWeighings.Value);
            }
            set
            {
                m_ExportCashWeighings.Value = Convert.ToString((int)value);
            }
        }
        #endregion
        #region ApplicationSettings_General_Category
        /// <summary>
        /// The first of the general-category flags, shown in the grid next to the net and price
        /// calculation options that follow.
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No), GlobalizedPropertyAttribute("ApplicationSettings_PublicWeighing_Name", Description = "ApplicationSettings_PublicWeighing_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited PublicWeighing
        {
            get
            {
                if (m_PublicWeighing == null)
                {
                    // Loaded with 0 under the key "PublicWeighing". Like every property here it is
                    // scoped to m_Department, so two DepartmentSettings instances built for
                    // different departments cache separate objects.
                    m_PublicWeighing = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("PublicWeighing", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_PublicWeighing);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_PublicWeighing.Value);
            }
            set
            {
                m_PublicWeighing.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// Each calculation option has its own key, so it can be set per department without
        /// touching the others. MC stays as it appears in the key and the resource strings.
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No), GlobalizedPropertyAttribute("ApplicationSettings_CalculateNetUsingMC_Name", Description = "ApplicationSettings_CalculateNetUsingMC_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited CalculateNetUsingMC
        {
            get
            {
                if (m_CalculateNetUsingMC == null)
                {
                    // The key "CalculateNetUsingMC" must match the stored setting name exactly.
                    // Renaming the property is safe, but changing this literal points the property
                    // at a different stored setting.
                    m_CalculateNetUsingMC = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("CalculateNetUsingMC", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_CalculateNetUsingMC);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_CalculateNetUsingMC.Value);
            }
            set
            {
                m_CalculateNetUsingMC.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// Calculation flag that reads and writes through the same integer-text round trip as the
        /// export flags.
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No), GlobalizedPropertyAttribute("ApplicationSettings_CalculateNetUsingImpurities_Name", Description = "ApplicationSettings_CalculateNetUsingImpurities_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited CalculateNetUsingImpurities
        {
            get
            {
                if (m_CalculateNetUsingImpurities == null)
                {
                    m_CalculateNetUsingImpurities = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("CalculateNetUsingImpurities", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_CalculateNetUsingImpurities);
                }
                // A stored value such as "2" would cast to the member numbered 2 without any check
                // that the member exists.
                return (BooleanExtendedNoInherited)int.Parse(m_CalculateNetUsingImpurities.Value);
            }
            set
            {
                m_CalculateNetUsingImpurities.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// Calculation flag loaded with 0. Its display name, description and category come from
        /// resource keys that follow the same ApplicationSettings_ pattern as its neighbours.
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No), GlobalizedPropertyAttribute("ApplicationSettings_CalculateNetWhenExceedStandard_Name", Description = "ApplicationSettings_CalculateNetWhenExceedStandard_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited CalculateNetWhenExceedStandard
        {
            get
            {
                if (m_CalculateNetWhenExceedStandard == null)
                {
                    m_CalculateNetWhenExceedStandard = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("CalculateNetWhenExceedStandard", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_CalculateNetWhenExceedStandard);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_CalculateNetWhenExceedStandard.Value);
            }
            set
            {
                m_CalculateNetWhenExceedStandard.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// The last general-category flag in this group, loaded with 0 under the key
        /// "CalculatePriceUsingMC".
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No), GlobalizedPropertyAttribute("ApplicationSettings_CalculatePriceUsingMC_Name", Description = "ApplicationSettings_CalculatePriceUsingMC_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited CalculatePriceUsingMC
        {
            get
            {
                if (m_CalculatePriceUsingMC == null)
                {
                    m_CalculatePriceUsingMC = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("CalculatePriceUsingMC", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_CalculatePriceUsingMC);
                }
                return (BooleanExtendedNoInherited)int.Parse(m_CalculatePriceUsingMC.Value);
            }
            set
            {
                m_CalculatePriceUsingMC.Value = Convert.ToString((int)value);
            }
        }
        #endregion ApplicationSettings_General_Category

        #region CompanySettings_DeviceManager_Category
        
         /// <summary>
         /// A string setting under the device-manager category. It is tagged
         /// Category("CompanySettings") rather than "DepartmentSettings", yet it is loaded per
         /// department through m_Department like the rest. It has no DefaultValue attribute, so the
         /// grid has no default to compare it with.
         /// </summary>
         [Browsable(true), ReadOnly(false), GlobalizedPropertyAttribute("DepartmentSettings_CorrectionScale_Name", Description = "DepartmentSettings_CorrectionScale_Description", Category = "CompanySettings_DeviceManager_Category")]
        [Category("CompanySettings")]
        public string CorrectionScale
        {
            get
            {
                if (m_CorrectionScale == null)
                {
                    // String settings pass string.Empty as the second argument, where the enum and
                    // flag properties pass a number.
                    m_CorrectionScale = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("CorrectionScale", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_CorrectionScale);
                }
                // ToString on a string returns that same string. It throws NullReferenceException
                // if the stored Value is null.
                return m_CorrectionScale.Value.ToString();
            }
            set
            {
                // Convert.ToString of a string returns its argument, so assigning null stores
                // null, and the next read then fails at the ToString above.
                m_CorrectionScale.Value = Convert.ToString(value);
            }
        }
        #endregion
        #region DepartmentSettings_Printer_Category
        /// <summary>
        /// This printer setting carries Browsable(true) but no ReadOnly attribute, unlike the other
        /// visible properties.
        /// </summary>
        [Browsable(true), GlobalizedPropertyAttribute("DepartmentSettings_TerminalPrinter_Name", Description = "DepartmentSettings_TerminalPrinter_Description", Category = "DepartmentSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public string TerminalPrinter
        {
            get
            {
                if (m_TerminalPrinter == null)
                {
                    m_TerminalPrinter = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("TerminalPrinter", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_TerminalPrinter);
                }
                // Returns Value directly without ToString, so a null Value comes back as null
                // instead of throwing.
                return m_TerminalPrinter.Value;
            }
            set
            {
                // value.ToString() throws NullReferenceException when null is assigned. The other
                // string setters use Convert.ToString and accept null.
                m_TerminalPrinter.Value = value.ToString();
            }
        }
        #endregion
        #region ApplicationSettings_StaticExportDetails_Category
        /// <summary>
        /// The Editor attribute tells the PropertyGrid to use FileProperty as the UITypeEditor for
        /// this value. The stored form is still plain text.
        /// </summary>
        [Browsable(true), ReadOnly(false), Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor)), GlobalizedPropertyAttribute("ApplicationSettings_StaticExportFile_Name", Description = "ApplicationSettings_StaticExportFileh_Description", Category = "ApplicationSettings_StaticExportDetails_Category")]
        [Category("DepartmentSettings")]
        public string StaticExportFile
        {
            get
            {
                if (m_StaticExportFile == null)
                {
                    m_StaticExportFile = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("StaticExportFile", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_StaticExportFile);
                }
                // Returns the cached text unchanged. No path check or normalisation happens here.
                return m_StaticExportFile.Value.ToString();
            }
            set
            {
                m_StaticExportFile.Value = Convert.ToString(value);
            }
        }

        /// <summary>
        /// Uses the same editor type as StaticExportFile but is stored under the separate key
        /// "StaticExportFormat".
        /// </summary>
        [Browsable(true), ReadOnly(false), Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor)), GlobalizedPropertyAttribute("ApplicationSettings_StaticExportFormat_Name", Description = "ApplicationSettings_StaticExportFormath_Description", Category = "ApplicationSettings_StaticExportDetails_Category")]
        [Category("DepartmentSettings")]
        public string StaticExportFormat
        {
            get
            {
                if (m_StaticExportFormat == null)
                {
                    m_StaticExportFormat = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("StaticExportFormat", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_StaticExportFormat);
                }
                return m_StaticExportFormat.Value.ToString();
            }
            set
            {
                // Stores the assigned text as-is. An empty string is kept as empty and is not
                // treated as unset.
                m_StaticExportFormat.Value = Convert.ToString(value);
            }
        }
        #endregion
        #region ApplicationSettings_AccountingServer_Category
        /// <summary>
        /// Browsable(false) keeps this property out of the PropertyGrid, so only code reads or
        /// assigns it. The Editor and localisation attributes stay attached all the same.
        /// </summary>
        [Browsable(false), ReadOnly(false), Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor)), GlobalizedPropertyAttribute("ApplicationSettings_AccountingServer_Name", Description = "ApplicationSettings_AccountingServer_Description", Category = "ApplicationSettings_AccountingServer_Category")]
        [Category("DepartmentSettings")]
        public string AccountingServer
        {
            get
            {
                if (m_AccountingServer == null)
                {
                    // Loaded under "AccountingServer" with string.Empty. Each accounting property
                    // has its own category key, so if any were made browsable they would appear in
                    // separate groups.
                    m_AccountingServer = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("AccountingServer", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_AccountingServer);
                }
                return m_AccountingServer.Value.ToString();
            }
            set
            {
                m_AccountingServer.Value = Convert.ToString(value);
            }
        }
        #endregion
        #region ApplicationSettings_AccountingDatabase_Category
        /// <summary>
        /// A hidden string setting with its own category. Its value is stored and returned as text,
        /// with no parsing step.
        /// </summary>
        [Browsable(false), ReadOnly(false), Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor)), GlobalizedPropertyAttribute("ApplicationSettings_AccountingDatabase_Name", Description = "ApplicationSettings_AccountingDatabase_Description", Category = "ApplicationSettings_AccountingDatabase_Category")]
        [Category("DepartmentSettings")]
        public string AccountingDatabase
        {
            get
            {
                if (m_AccountingDatabase == null)
                {
                    m_AccountingDatabase = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("AccountingDatabase", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_AccountingDatabase);
                }
                // An empty stored value comes back as an empty string. Only a null Value throws
                // here.
                return m_AccountingDatabase.Value.ToString();
            }
            set
            {
                m_AccountingDatabase.Value = Convert.ToString(value);
            }
        }
        #endregion
        #region ApplicationSettings_CashAccount_Category
        /// <summary>
        /// A hidden account setting. It follows the lazy load, cache and register steps with the
        /// key "CashAccount".
        /// </summary>
        [Browsable(false), ReadOnly(false), Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor)), GlobalizedPropertyAttribute("ApplicationSettings_CashAccount_Name", Description = "ApplicationSettings_CashAccount_Description", Category = "ApplicationSettings_CashAccount_Category")]
        [Category("DepartmentSettings")]
        public string CashAccount
        {
            get
            {
                if (m_CashAccount == null)
                {
                    m_CashAccount = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("CashAccount", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_CashAccount);
                }
                return m_CashAccount.Value.ToString();
            }
            set
            {
                m_CashAccount.Value = Convert.ToString(value);
            }
        }
        #endregion
        #region ApplicationSettings_CheckingAccount_Category
        /// <summary>
        /// A hidden account setting under its own category, independent of CashAccount because the
        /// two keys and fields differ.
        /// </summary>
        [Browsable(false), ReadOnly(false), Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor)), GlobalizedPropertyAttribute("ApplicationSettings_CheckingAccount_Name", Description = "ApplicationSettings_CheckingAccount_Description", Category = "ApplicationSettings_CheckingAccount_Category")]
        [Category("DepartmentSettings")]
        public string CheckingAccount
        {
            get
            {
                if (m_CheckingAccount == null)
                {
                    m_CheckingAccount = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("CheckingAccount", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_CheckingAccount);
                }
                return m_CheckingAccount.Value.ToString();
            }
            set
            {
                m_CheckingAccount.Value = Convert.ToString(value);
            }
        }
        #endregion
        #region ApplicationSettings_COGSAccount_Category
        /// <summary>
        /// A hidden account setting. Both the read and the write work on the text kept in
        /// m_COGSAccount.
        /// </summary>
        [Browsable(false), ReadOnly(false), Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor)), GlobalizedPropertyAttribute("ApplicationSettings_COGSAccount_Name", Description = "ApplicationSettings_COGSAccount_Description", Category = "ApplicationSettings_COGSAccount_Category")]
        [Category("DepartmentSettings")]
        public string COGSAccount
        {
            get
            {
                if (m_COGSAccount == null)
                {
                    m_COGSAccount = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("COGSAccount", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_COGSAccount);
                }
                return m_COGSAccount.Value.ToString();
            }
            set
            {
                m_COGSAccount.Value = Convert.ToString(value);
            }
        }
        #endregion
        #region ApplicationSettings_ARAccount_Category
        /// <summary>
        /// A hidden account setting loaded with string.Empty under the key "ARAccount".
        /// </summary>
        [Browsable(false), ReadOnly(false), Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor)), GlobalizedPropertyAttribute("ApplicationSettings_ARAccount_Name", Description = "ApplicationSettings_ARAccount_Description", Category = "ApplicationSettings_ARAccount_Category")]
        [Category("DepartmentSettings")]
        public string ARAccount
        {
            get
            {
                if (m_ARAccount == null)
                {
                    m_ARAccount = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("ARAccount", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ARAccount);
                }
                return m_ARAccount.Value.ToString();
            }
            set
            {
                m_ARAccount.Value = Convert.ToString(value);
            }
        }
        #endregion
        #region ApplicationSettings_APAccount_Category
        /// <summary>
        /// A hidden account setting. Its description resource key is passed to
        /// GlobalizedPropertyAttribute exactly as written.
        /// </summary>
        [Browsable(false), ReadOnly(false), Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor)), GlobalizedPropertyAttribute("ApplicationSettings_APAccount_Name", Description = "ApplicationSettings_APAccountt_Description", Category = "ApplicationSettings_APAccount_Category")]
        [Category("DepartmentSettings")]
        public string APAccount
        {
            get
            {
                if (m_APAccount == null)
                {
                    m_APAccount = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("APAccount", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_APAccount);
                }
                return m_APAccount.Value.ToString();
            }
            set
            {
                m_APAccount.Value = Convert.ToString(value);
            }
        }
        #endregion
        #region ApplicationSettings_GLAccount_Category
        /// <summary>
        /// A hidden account setting, read lazily like the others and registered once in
        /// m_DepartmentSettings.
        /// </summary>
        [Browsable(false), ReadOnly(false), Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor)), GlobalizedPropertyAttribute("ApplicationSettings_GLAccount_Name", Description = "ApplicationSettings_GLAccount_Description", Category = "ApplicationSettings_GLAccount_Category")]
        [Category("DepartmentSettings")]
        public string GLAccount
        {
            get
            {
                if (m_GLAccount == null)
                {
                    m_GLAccount = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("GLAccount", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_GLAccount);
                }
                return m_GLAccount.Value.ToString();
            }
            set
            {
                m_GLAccount.Value = Convert.ToString(value);
            }
        }
        #endregion
        #region ApplicationSettings_SalesTax_Category
        /// <summary>
        /// Shares the SalesTax category and description key with the next property, but is stored
        /// under its own key "SalesTaxID" and its own field.
        /// </summary>
        [Browsable(false), ReadOnly(false), Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor)), GlobalizedPropertyAttribute("ApplicationSettings_SalesTaxID", Description = "ApplicationSettings_SalesTax_Description", Category = "ApplicationSettings_SalesTax_Category")]
        [Category("DepartmentSettings")]
        public string SalesTaxID
        {
            get
            {
                if (m_SalesTaxID == null)
                {
                    m_SalesTaxID = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("SalesTaxID", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SalesTaxID);
                }
                return m_SalesTaxID.Value.ToString();
            }
            set
            {
                m_SalesTaxID.Value = Convert.ToString(value);
            }
        }
        #endregion
        #region ApplicationSettings_SalesTax_Category
        /// <summary>
        /// A hidden sales-tax string, separate from SalesTaxID because each uses its own key and
        /// cached object.
        /// </summary>
        [Browsable(false), ReadOnly(false), Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor)), GlobalizedPropertyAttribute("ApplicationSettings_SalesTax_Name", Description = "ApplicationSettings_SalesTax_Description", Category = "ApplicationSettings_SalesTax_Category")]
        [Category("DepartmentSettings")]
        public string SalesTax
        {
            get
            {
                if (m_SalesTax == null)
                {
                    m_SalesTax = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("SalesTax", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SalesTax);
                }
                return m_SalesTax.Value.ToString();
            }
            set
            {
                m_SalesTax.Value = Convert.ToString(value);
            }
        }
        #endregion
        #region ApplicationSettings_SalesTaxVendor_Category
        /// <summary>
        /// A hidden sales-tax string under its own category key, loaded with string.Empty.
        /// </summary>
        [Browsable(false), ReadOnly(false), Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor)), GlobalizedPropertyAttribute("ApplicationSettings_SalesTaxVendor_Name", Description = "ApplicationSettings_SalesTaxVendor_Description", Category = "ApplicationSettings_SalesTaxVendor_Category")]
        [Category("DepartmentSettings")]
        public string SalesTaxVendor
        {
            get
            {
                if (m_SalesTaxVendor == null)
                {
                    m_SalesTaxVendor = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("SalesTaxVendor", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SalesTaxVendor);
                }
                return m_SalesTaxVendor.Value.ToString();
            }
            set
            {
                m_SalesTaxVendor.Value = Convert.ToString(value);
            }
        }
        #endregion
        #region ApplicationSettings_SalesTaxAccount_Category
        /// <summary>
        /// The last of the hidden sales-tax strings. Its value passes through as text in both
        /// directions.
        /// </summary>
        [Browsable(false), ReadOnly(false), Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor)), GlobalizedPropertyAttribute("ApplicationSettings_SalesTaxAccount_Name", Description = "ApplicationSettings_SalesTaxAccount_Description", Category = "ApplicationSettings_SalesTaxAccount_Category")]
        [Category("DepartmentSettings")]
        public string SalesTaxAccount
        {
            get
            {
                if (m_SalesTaxAccount == null)
                {
                    m_SalesTaxAccount = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("SalesTaxAccount", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SalesTaxAccount);
                }
                return m_SalesTaxAccount.Value.ToString();
            }
            set
            {
                m_SalesTaxAccount.Value = Convert.ToString(value);
            }
        }
        #endregion
        #region ApplicationSettings_General_Category
        /// <summary>
        /// A hidden enum setting with DefaultValue OneInvoicePerDispatch. The property has the same
        /// name as its enum type, and in the getter's cast C# resolves OneInvoicePer to the type,
        /// not the property.
        /// </summary>
        [Browsable(false), ReadOnly(false), DefaultValue(OneInvoicePer.OneInvoicePerDispatch), GlobalizedPropertyAttribute("DepartmentSettings_OneInvoicePer_Name", Description = "DepartmentSettings_OneInvoicePer_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public OneInvoicePer OneInvoicePer
        {
            get
            {
                if (m_OneInvoicePer == null)
                {
                    // Passes 0 under the key "OneInvoicePer". The stored integer text is later
                    // cast straight to the enum.
                    m_OneInvoicePer = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("OneInvoicePer", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_OneInvoicePer);
                }
                // A stored "1" becomes the OneInvoicePer member numbered 1. Text that is not an
                // integer makes int.Parse throw before any cast happens.
                return (OneInvoicePer)int.Parse(m_OneInvoicePer.Value);
            }
            set
            {
                // Stores the enum's underlying integer as text, so the stored value depends on the
                // numbering of the enum's members.
                m_OneInvoicePer.Value = Convert.ToString((int)value);
            }
        }
        #endregion
        #region ApplicationSettings_General_Category
        /// <summary>
        /// A hidden enum setting with DefaultValue SKU. Like OneInvoicePer, it shares its name with
        /// its enum type.
        /// </summary>
        [Browsable(false), ReadOnly(false), DefaultValue(GroupInvoiceLinesBy.SKU), GlobalizedPropertyAttribute("DepartmentSettings_GroupInvoiceLinesBy_Name", Description = "DepartmentSettings_GroupInvoiceLinesBy_Description", Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public GroupInvoiceLinesBy GroupInvoiceLinesBy
        {
            get
            {
                if (m_GroupInvoiceLinesBy == null)
                {
                    // Loaded with 0. Changing the enum's member numbers would change what an
                    // existing stored value parses to.
                    m_GroupInvoiceLinesBy = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("GroupInvoiceLinesBy", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_GroupInvoiceLinesBy);
                }
                return (GroupInvoiceLinesBy)int.Parse(m_GroupInvoiceLinesBy.Value);
            }
            set
            {
                // Writes the integer form of the chosen member, for example "0" for the member
                // numbered 0.
                m_GroupInvoiceLinesBy.Value = Convert.ToString((int)value);
            }
        }
        #endregion
        #region ApplicationSettings_AccountingPeriod_Category
        /// <summary>
        /// A hidden string setting under its own category, carrying the same FileProperty editor
        /// attribute as the other hidden strings.
        /// </summary>
        [Browsable(false), ReadOnly(false), Editor(typeof(FileProperty), typeof(System.Drawing.Design.UITypeEditor)), GlobalizedPropertyAttribute("ApplicationSettings_AccountingPeriod_Name", Description = "ApplicationSettings_AccountingPeriod_Description", Category = "ApplicationSettings_AccountingPeriod_Category")]
        [Category("DepartmentSettings")]
        public string AccountingPeriod
        {
            get
            {
                if (m_AccountingPeriod == null)
                {
                    m_AccountingPeriod = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("AccountingPeriod", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_AccountingPeriod);
                }
                // Returns the period exactly as stored. No date or number parsing happens here.
                return m_AccountingPeriod.Value.ToString();
            }
            set
            {
                m_AccountingPeriod.Value = Convert.ToString(value);
            }
        }
        
        #endregion
        #region ApplicationSettings_General_Category
        /// <summary>
        /// A hidden yes/no flag placed in the general category rather than with the export-details
        /// flags, loaded with 0 under the key "ExportOnHold".
        /// </summary>
        [Browsable(false), ReadOnly(false), DefaultValue(BooleanExtendedNoInherited.No), GlobalizedPropertyAttribute("ApplicationSettings_ExportOnHold_Name", Description = "ApplicationSettings_ExportOnHold_Description", Category = "ApplicationSettings_General_Category")]
		[Category("DepartmentSettings")]
        public BooleanExtendedNoInherited ExportOnHold
        {
            get
            {
                if (m_ExportOnHold == null)
                {
                    m_ExportOnHold = TelreTia.Common.BusinessObjects.DBAccess.GetAppSetting("ExportOnHold", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ExportOnHold);
                }
                // Parses like every flag here, so a stored "0" returns the member numbered 0,
                // which the attributes treat as the default.
                return (BooleanExtendedNoInherited)int.Parse(m_ExportOnHold.Value);
            }
            set
            {
                // Like every setter in this file, it needs the getter to have loaded
                // m_ExportOnHold first.
                m_ExportOnHold.Value = Convert.ToString((int)value);
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
