/*
 * Exposes per-department application settings as typed properties. Each property keeps a setting
 * object that DBAccess.GetAppSetting fetches for m_Department on first read, then caches in its
 * own field. The first fetch also adds that object to the shared m_DepartmentSettings collection,
 * so each setting read or written through these properties joins it once. Getters turn the stored
 * text Value into an enum, a bool or a string. Setters run the getter first, so the object exists,
 * then write the new value back as text. The attributes on each property decide how a property
 * grid shows it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using TelreTia.Common.Localization;


namespace TelreTia.Common.Settings
{
  public partial class DepartmentSettings : GlobalizedObject
  {



    #region Department ApplicationSettings

    #region  VehicleColorRequired

    /// <summary>
    /// Browsable(false) hides VehicleColorRequired from property grids, but code can still read and
    /// write it. DefaultValue only tells designers which value to treat as the default. It does not
    /// seed the stored setting.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(false)]
    [DefaultValue(BooleanExtendedNoInherited.No)]
    [GlobalizedProperty("DepartmentSettings_VehicleColorRequired_Name",
                        Description = "DepartmentSettings_VehicleColorRequired_Description",
                        Category = "ApplicationSettings_General_Category")]
    [Category("DepartmentSettings")]
    public BooleanExtendedNoInherited VehicleColorRequired
    {
      // Returns the stored setting as a BooleanExtendedNoInherited. The setting object is loaded
      // only the first time this getter or the setter runs.
      get
      {   // Lazy Loading Data
        // The null check runs the lookup once per instance. Later reads reuse the cached object,
        // including any value a setter has put into it, and do not go back to DBAccess.
        if (m_VehicleColorRequired == null)
        {
          // The lookup uses the setting name and m_Department. The second argument is 0 here, in
          // step with the No declared in DefaultValue, while the AutoDeletePdfTicketFiles and
          // CheckCreditOnTerminal properties, whose DefaultValue is Yes, pass 1.
          m_VehicleColorRequired = DBAccess.GetAppSetting("VehicleColorRequired", 0, null, m_Department, null);
          // This call sits inside the null check, so each setting object is added to
          // m_DepartmentSettings once, however many times the property is read.
          m_DepartmentSettings.Add(m_VehicleColorRequired);
        }
        // int.Parse throws FormatException for non-integer text and OverflowException for values
        // outside Int32. The enum cast does not check the number, so a stored "7" gives an enum
        // value of 7 even when no member has that number.
        return (BooleanExtendedNoInherited)int.Parse(m_VehicleColorRequired.Value);
      }
      // The setter writes into the setting object loaded by the getter, and runs the getter first
      // if the object has not been loaded yet.
      set
      {
        // The getter runs here only for its side effect of loading and registering the object, and
        // the boxed result in loaded is thrown away. If this read were removed, the next line
        // would dereference a null field on a first write.
        if (m_VehicleColorRequired == null) { object loaded = VehicleColorRequired; }
        // Stores the enum's underlying number as decimal text; for example, a member whose number
        // is 1 is stored as "1", and the getter's int.Parse maps it back to that member. The
        // change lands only in the cached object; nothing in this setter writes to the database.
        m_VehicleColorRequired.Value = Convert.ToString((int)value);
      }
    }
    #endregion

    #region VehicleGroupRequired

    /// <summary>
    /// VehicleGroupRequired follows the same load, register and parse steps as
    /// VehicleColorRequired, under its own setting name.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(false)]
    [DefaultValue(BooleanExtendedNoInherited.No)]
    [GlobalizedProperty("DepartmentSettings_VehicleGroupRequired_Name",
                        Description = "DepartmentSettings_VehicleGroupRequired_Description",
                        Category = "ApplicationSettings_General_Category")]
    [Category("DepartmentSettings")]
    public BooleanExtendedNoInherited VehicleGroupRequired
    {
      get
      { // Lazy Loading Data
        if (m_VehicleGroupRequired == null)
        {
          m_VehicleGroupRequired = DBAccess.GetAppSetting("VehicleGroupRequired", 0, null, m_Department, null);
          m_DepartmentSettings.Add(m_VehicleGroupRequired);
        }
        return (BooleanExtendedNoInherited)int.Parse(m_VehicleGroupRequired.Value);
      }
      set
      {
        // The getter's side effect ensures m_VehicleGroupRequired is non-null before the
        // assignment below.
        if (m_VehicleGroupRequired == null) { object loaded = VehicleGroupRequired; }
        m_VehicleGroupRequired.Value = Convert.ToString((int)value);
      }
    }
    #endregion

    #region ProductDescRequired

    /// <summary>
    /// ProductDescRequired is another hidden tri-state flag, looked up for m_Department with 0 as
    /// the second argument.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(false)]
    [DefaultValue(BooleanExtendedNoInherited.No)]
    [GlobalizedProperty("DepartmentSettings_ProductDescRequired_Name",
                        Description = "DepartmentSettings_ProductDescRequired_Description",
                        Category = "ApplicationSettings_General_Category")]
    [Category("DepartmentSettings")]
    public BooleanExtendedNoInherited ProductDescRequired
    {
      get
      { // Lazy Loading Data
        if (m_ProductDescRequired == null)
        {
          m_ProductDescRequired = DBAccess.GetAppSetting("ProductDescRequired", 0, null, m_Department, null);
          m_DepartmentSettings.Add(m_ProductDescRequired);
        }
        // A Value that is not integer text makes this getter throw on every read, because the
        // failing object stays cached in the field.
        return (BooleanExtendedNoInherited)int.Parse(m_ProductDescRequired.Value);
      }
      set
      {
        if (m_ProductDescRequired == null) { object loaded = ProductDescRequired; }
        m_ProductDescRequired.Value = Convert.ToString((int)value);
      }
    }

    #endregion
    
    #region HumidityPercentRequired

    /// <summary>
    /// HumidityPercentRequired is a hidden flag, loaded and cached under its own setting name like
    /// the properties above.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(false)]
    [DefaultValue(BooleanExtendedNoInherited.No)]
    [GlobalizedProperty("DepartmentSettings_HumidityPercentRequired_Name",
                        Description = "DepartmentSettings_HumidityPercentRequired_Description",
                        Category = "ApplicationSettings_General_Category")]
    [Category("DepartmentSettings")]
    public BooleanExtendedNoInherited HumidityPercentRequired
    {
      get
      { // Lazy Loading Data
        if (m_HumidityPercentRequired == null)
        {
          m_HumidityPercentRequired = DBAccess.GetAppSetting("HumidityPercentRequired", 0, null, m_Department, null);
          m_DepartmentSettings.Add(m_HumidityPercentRequired);
        }
        return (BooleanExtendedNoInherited)int.Parse(m_HumidityPercentRequired.Value);
      }
      set
      {
        // Writing before any read still triggers the lookup first, so the department's stored
        // value is fetched and then overwritten in memory.
        if (m_HumidityPercentRequired == null) { object loaded = HumidityPercentRequired; }
        m_HumidityPercentRequired.Value = Convert.ToString((int)value);
      }
    }

    #endregion

    #region ProductGroupRequired

    /// <summary>
    /// ProductGroupRequired is a hidden flag; its value comes from the department lookup with 0 as
    /// the second argument.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(false)]
    [DefaultValue(BooleanExtendedNoInherited.No)]
    [GlobalizedProperty("DepartmentSettings_ProductGroupRequired_Name",
                        Description = "DepartmentSettings_ProductGroupRequired_Description",
                        Category = "ApplicationSettings_General_Category")]
    [Category("DepartmentSettings")]
    public BooleanExtendedNoInherited ProductGroupRequired
    {
      get
      { // Lazy Loading Data
        if (m_ProductGroupRequired == null)
        {
          m_ProductGroupRequired = DBAccess.GetAppSetting("ProductGroupRequired", 0, null, m_Department, null);
          m_DepartmentSettings.Add(m_ProductGroupRequired);
        }
        return (BooleanExtendedNoInherited)int.Parse(m_ProductGroupRequired.Value);
      }
      set
      {
        if (m_ProductGroupRequired == null) { object loaded = ProductGroupRequired; }
        m_ProductGroupRequired.Value = Convert.ToString((int)value);
      }
    }

    #endregion

    #region ProductImageRequired

    /// <summary>
    /// ProductImageRequired is a hidden flag that shares the general category keys with the other
    /// required-field settings.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(false)]
    [DefaultValue(BooleanExtendedNoInherited.No)]
    [GlobalizedProperty("DepartmentSettings_ProductImageRequired_Name",
                        Description = "DepartmentSettings_ProductImageRequired_Description",
                        Category = "ApplicationSettings_General_Category")]
    [Category("DepartmentSettings")]
    public BooleanExtendedNoInherited ProductImageRequired
    {
      get
      { // Lazy Loading Data
        if (m_ProductImageRequired == null)
        {
          m_ProductImageRequired = DBAccess.GetAppSetting("ProductImageRequired", 0, null, m_Department, null);
          m_DepartmentSettings.Add(m_ProductImageRequired);
        }
        return (BooleanExtendedNoInherited)int.Parse(m_ProductImageRequired.Value);
      }
      set
      {
        if (m_ProductImageRequired == null) { object loaded = ProductImageRequired; }
        m_ProductImageRequired.Value = Convert.ToString((int)value);
      }
    }

    #endregion

    #region VehicleImageRequired

    /// <summary>
    /// VehicleImageRequired is a hidden flag that follows the same lazy lookup under its own
    /// setting name.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(false)]
    [DefaultValue(BooleanExtendedNoInherited.No)]
    [GlobalizedProperty("DepartmentSettings_VehicleImageRequired_Name",
                        Description = "DepartmentSettings_VehicleImageRequired_Description",
                        Category = "ApplicationSettings_General_Category")]
    [Category("DepartmentSettings")]
    public BooleanExtendedNoInherited VehicleImageRequired
    {
      get
      {
        // Lazy Loading Data
        if (m_VehicleImageRequired == null)
        {
          m_VehicleImageRequired = DBAccess.GetAppSetting("VehicleImageRequired", 0, null, m_Department, null);
          m_DepartmentSettings.Add(m_VehicleImageRequired);
        }
        return (BooleanExtendedNoInherited)int.Parse(m_VehicleImageRequired.Value);
      }
      set
      {
        // As in the other setters, reading the property here guarantees the cached object exists
        // before Value is assigned.
        if (m_VehicleImageRequired == null) { object loaded = VehicleImageRequired; }
        m_VehicleImageRequired.Value = Convert.ToString((int)value);
      }
    }

    #endregion

    #region NoScaleImageCapture

    /// <summary>
    /// NoScaleImageCapture uses ApplicationSettings_ resource keys, yet it is still fetched per
    /// department through m_Department.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(false)]
    [DefaultValue(BooleanExtendedNoInherited.No)]
    [GlobalizedProperty("ApplicationSettings_NoScaleImageCapture_Name",
                        Description = "ApplicationSettings_NoScaleImageCapture_Description",
                        Category = "ApplicationSettings_General_Category")]
    [Category("DepartmentSettings")]
    public BooleanExtendedNoInherited NoScaleImageCapture
    {
      get
      { // Lazy Loading Data
        if (m_NoScaleImageCapture == null)
        {
          m_NoScaleImageCapture = DBAccess.GetAppSetting("NoScaleImageCapture", 0, null, m_Department, null);
          m_DepartmentSettings.Add(m_NoScaleImageCapture);
        }
        return (BooleanExtendedNoInherited)int.Parse(m_NoScaleImageCapture.Value);
      }
      set
      {
        if (m_NoScaleImageCapture == null) { object loaded = NoScaleImageCapture; }
        m_NoScaleImageCapture.Value = Convert.ToString((int)value);
      }
    }

    #endregion
    
    #region UseDocumentLevelRounding

    /// <summary>
    /// Browsable(true) makes UseDocumentLevelRounding appear in a property grid, unlike the hidden
    /// flags above.
    /// </summary>
    [Browsable(true)]
    [ReadOnly(false)]
    [DefaultValue(BooleanExtendedNoInherited.No)]
    [GlobalizedProperty("ApplicationSettings_UseDocumentLevelRounding_Name",
                        Description = "ApplicationSettings_UseDocumentLevelRounding_Description",
                        Category = "ApplicationSettings_General_Category")]
    [Category("DepartmentSettings")]
    public BooleanExtendedNoInherited UseDocumentLevelRounding
    {
      get
      { // Lazy Loading Data
        if (m_UseDocumentLevelRounding == null)
        {
          m_UseDocumentLevelRounding = DBAccess.GetAppSetting("UseDocumentLevelRounding", 0, null, m_Department, null);
          m_DepartmentSettings.Add(m_UseDocumentLevelRounding);
        }
        return (BooleanExtendedNoInherited)int.Parse(m_UseDocumentLevelRounding.Value);
      }
      set
      {
        if (m_UseDocumentLevelRounding == null) { object loaded = UseDocumentLevelRounding; }
        m_UseDocumentLevelRounding.Value = Convert.ToString((int)value);
      }
    }

    #endregion
    
    #region RoundCashOnly

    /// <summary>
    /// RoundCashOnly is hidden from the grid and stored as a tri-state enum number, like
    /// UseDocumentLevelRounding.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(false)]
    [DefaultValue(BooleanExtendedNoInherited.No)]
    [GlobalizedProperty("ApplicationSettings_RoundCashOnly_Name",
                        Description = "ApplicationSettings_RoundCashOnly_Description",
                        Category = "ApplicationSettings_General_Category")]
    [Category("DepartmentSettings")]
    public BooleanExtendedNoInherited RoundCashOnly
    {
      get
      { // Lazy Loading Data
        if (m_RoundCashOnly == null)
        {
          m_RoundCashOnly = DBAccess.GetAppSetting("RoundCashOnly", 0, null, m_Department, null);
          m_DepartmentSettings.Add(m_RoundCashOnly);
        }
        return (BooleanExtendedNoInherited)int.Parse(m_RoundCashOnly.Value);
      }
      set
      {
        if (m_RoundCashOnly == null) { object loaded = RoundCashOnly; }
        m_RoundCashOnly.Value = Convert.ToString((int)value);
      }
    }

    #endregion
    
    #region UseSplitLoads

    /// <summary>
    /// UseSplitLoads is visible in a property grid and is loaded through the same per-department
    /// lookup.
    /// </summary>
    [Browsable(true)]
    [ReadOnly(false)]
    [DefaultValue(BooleanExtendedNoInherited.No)]
    [GlobalizedProperty("ApplicationSettings_UseSplitLoads_Name",
                        Description = "ApplicationSettings_UseSplitLoads_Description",
                        Category = "ApplicationSettings_General_Category")]
    [Category("DepartmentSettings")]
    public BooleanExtendedNoInherited UseSplitLoads
    {
      get
      { // Lazy Loading Data
        if (m_UseSplitLoads == null)
        {
          m_UseSplitLoads = DBAccess.GetAppSetting("UseSplitLoads", 0, null, m_Department, null);
          m_DepartmentSettings.Add(m_UseSplitLoads);
        }
        return (BooleanExtendedNoInherited)int.Parse(m_UseSplitLoads.Value);
      }
      set
      {
        if (m_UseSplitLoads == null) { object loaded = UseSplitLoads; }
        m_UseSplitLoads.Value = Convert.ToString((int)value);
      }
    }

    #endregion
    
    #region DefaultTicketDirection

    /// <summary>
    /// No Browsable attribute appears here, and BrowsableAttribute's default is visible, so
    /// DefaultTicketDirection shows in a property grid.
    /// </summary>
    [ReadOnly(false)]
    [DefaultValue(BooleanExtendedNoInherited.No)]
    [GlobalizedProperty("DepartmentSettings_DefaultTicketDirection_Name",
                        Description = "DepartmentSettings_DefaultTicketDirection_Description",
                        Category = "DepartmentSettings_BusinessDetails_Category")]
    [Category("DepartmentSettings")]
    public BooleanExtendedNoInherited DefaultTicketDirection
    {
      get
      { // Lazy Loading Data
        if (m_DefaultTicketDirection == null)
        {
          // The second argument depends on the business type of BOLibrary.CurrentDepartment, not
          // of m_Department: CashSalesOnly passes 1, and any other type passes 0. The branch runs
          // only on first load, so a later change of business type does not alter the cached
          // object.
          if (BOLibrary.CurrentDepartment.BusinessType != BusinessTypes.CashSalesOnly)
            m_DefaultTicketDirection = DBAccess.GetAppSetting("DefaultTicketDirection", 0, null, m_Department, null);
          else
            m_DefaultTicketDirection = DBAccess.GetAppSetting("DefaultTicketDirection", 1, null, m_Department, null);

          // Both branches of the business-type choice reach this registration, so the object is
          // added once whichever argument was used.
          m_DepartmentSettings.Add(m_DefaultTicketDirection);
        }
        return (BooleanExtendedNoInherited)int.Parse(m_DefaultTicketDirection.Value);
      }
      set
      {
        if (m_DefaultTicketDirection == null) { object loaded = DefaultTicketDirection; }
        m_DefaultTicketDirection.Value = Convert.ToString((int)value);
      }
    }

    #endregion
    
    #region SortOrderAlpha

    /// <summary>
    /// SortOrderAlpha has its own localized category key rather than the shared general category.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(false)]
    [DefaultValue(BooleanExtendedNoInherited.No)]
    [GlobalizedProperty("DepartmentSettings_SortOrderAlpha_Name",
                        Description = "DepartmentSettings_SortOrderAlpha_Description",
                        Category = "DepartmentSettings_SortOrderAlpha_Category")]
    [Category("DepartmentSettings")]
    public BooleanExtendedNoInherited SortOrderAlpha
    {
      get
      { // Lazy Loading Data
        if (m_SortOrderAlpha == null)
        {
          m_SortOrderAlpha = DBAccess.GetAppSetting("SortOrderAlpha", 0, null, m_Department, null);
          m_DepartmentSettings.Add(m_SortOrderAlpha);
        }
        return (BooleanExtendedNoInherited)int.Parse(m_SortOrderAlpha.Value);
      }
      set
      {
        if (m_SortOrderAlpha == null) { object loaded = SortOrderAlpha; }
        m_SortOrderAlpha.Value = Convert.ToString((int)value);
      }
    }

    #endregion

    #region SortOrderVehicleAlpha

    /// <summary>
    /// SortOrderVehicleAlpha is a hidden flag with its own category key, loaded like SortOrderAlpha
    /// under a separate setting name.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(false)]
    [DefaultValue(BooleanExtendedNoInherited.No)]
    [GlobalizedProperty("DepartmentSettings_SortOrderVehicleAlpha_Name",
                        Description = "DepartmentSettings_SortOrderVehicleAlpha_Description",
                        Category = "DepartmentSettings_SortOrderVehicleAlpha_Category")]
    [Category("DepartmentSettings")]
    public BooleanExtendedNoInherited SortOrderVehicleAlpha
    {
      get
      { // Lazy Loading Data
        if (m_SortOrderVehicleAlpha == null)
        {
          m_SortOrderVehicleAlpha = DBAccess.GetAppSetting("SortOrderVehicleAlpha", 0, null, m_Department, null);
          m_DepartmentSettings.Add(m_SortOrderVehicleAlpha);
        }
        return (BooleanExtendedNoInherited)int.Parse(m_SortOrderVehicleAlpha.Value);
      }
      set
      {
        if (m_SortOrderVehicleAlpha == null) { object loaded = SortOrderVehicleAlpha; }
        m_SortOrderVehicleAlpha.Value = Convert.ToString((int)value);
      }
    }

    #endregion

    #region SetTareFromPreviousGross

    /// <summary>
    /// SetTareFromPreviousGross is a hidden flag, fetched for m_Department with 0 as the second
    /// argument.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(false)]
    [DefaultValue(BooleanExtendedNoInherited.No)]
    [GlobalizedProperty("ApplicationSettings_SetTareFromPreviousGross_Name",
                        Description = "ApplicationSettings_SetTareFromPreviousGross_Description",
                        Category = "ApplicationSettings_General_Category")]
    [Category("DepartmentSettings")]
    public BooleanExtendedNoInherited SetTareFromPreviousGross
    {
      get
      { // Lazy Loading Data
        if (m_SetTareFromPreviousGross == null)
        {
          m_SetTareFromPreviousGross = DBAccess.GetAppSetting("SetTareFromPreviousGross", 0, null, m_Department, null);
          m_DepartmentSettings.Add(m_SetTareFromPreviousGross);
        }
        return (BooleanExtendedNoInherited)int.Parse(m_SetTareFromPreviousGross.Value);
      }
      set
      {
        if (m_SetTareFromPreviousGross == null) { object loaded = SetTareFromPreviousGross; }
        m_SetTareFromPreviousGross.Value = Convert.ToString((int)value);
      }
    }

    #endregion

    #region SiloExportFile

    /// <summary>
    /// SiloExportFile is a plain string. The Editor attribute makes a property grid edit it through
    /// the FileProperty UITypeEditor. No DefaultValue is declared, so the grid marks no value as
    /// the default.
    /// </summary>
    [Browsable(true)]
    [ReadOnly(false)]
    [Editor(typeof(FileProperty), typeof(UITypeEditor))]
    [GlobalizedProperty("ApplicationSettings_SiloExportFile_Name",
                        Description = "ApplicationSettings_SiloExportFile_Description",
                        Category = "ApplicationSettings_ExportDetails_Category")]
    [Category("DepartmentSettings")]
    public String SiloExportFile
    {
      get
      { // Lazy Loading Data
        if (m_SiloExportFile == null)
        {
          // The second argument is string.Empty here, not a number, since no parsing follows.
          m_SiloExportFile = DBAccess.GetAppSetting("SiloExportFile", string.Empty, null, m_Department, null);
          m_DepartmentSettings.Add(m_SiloExportFile);
        }
        // Calling ToString on a string returns that same string, so the stored text comes back
        // unchanged.
        return m_SiloExportFile.Value.ToString();
      }
      set
      {
        if (m_SiloExportFile == null) { object loaded = SiloExportFile; }
        // Convert.ToString with a string argument returns that argument as it is, null included.
        m_SiloExportFile.Value = Convert.ToString(value);
      }
    }

    #endregion

    #region SplitPay

    /// <summary>
    /// SplitPay is a hidden tri-state flag that follows the same load-once pattern.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(false)]
    [DefaultValue(BooleanExtendedNoInherited.No)]
    [GlobalizedProperty("ApplicationSettings_SplitPay_Name",
                        Description = "ApplicationSettings_SplitPay_Description",
                        Category = "ApplicationSettings_General_Category")]
    [Category("DepartmentSettings")]
    public BooleanExtendedNoInherited SplitPay
    {
      get
      { // Lazy Loading Data
        if (m_SplitPay == null)
        {
          m_SplitPay = DBAccess.GetAppSetting("SplitPay", 0, null, m_Department, null);
          m_DepartmentSettings.Add(m_SplitPay);
        }
        return (BooleanExtendedNoInherited)int.Parse(m_SplitPay.Value);
      }
      set
      {
        if (m_SplitPay == null) { object loaded = SplitPay; }
        m_SplitPay.Value = Convert.ToString((int)value);
      }
    }

    #endregion

    #region AutoDeletePdfTicketFiles

    /// <summary>
    /// AutoDeletePdfTicketFiles declares Yes as its DefaultValue.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(false)]
    [DefaultValue(BooleanExtendedNoInherited.Yes)]
    [GlobalizedProperty("ApplicationSettings_AutoDeletePdfTicketFiles_Name",
                        Description = "ApplicationSettings_AutoDeletePdfTicketFiles_Description",
                        Category = "ApplicationSettings_General_Category")]
    [Category("DepartmentSettings")]
    public BooleanExtendedNoInherited AutoDeletePdfTicketFiles
    {
      get
      { // Lazy Loading Data
        if (m_AutoDeletePdfTicketFiles == null)
        {
          // The lookup passes 1, in step with the Yes DefaultValue.
          m_AutoDeletePdfTicketFiles = DBAccess.GetAppSetting("AutoDeletePdfTicketFiles", 1, null, m_Department, null);
          m_DepartmentSettings.Add(m_AutoDeletePdfTicketFiles);
        }
        return (BooleanExtendedNoInherited)int.Parse(m_AutoDeletePdfTicketFiles.Value);
      }
      set
      {
        if (m_AutoDeletePdfTicketFiles == null) { object loaded = AutoDeletePdfTicketFiles; }
        m_AutoDeletePdfTicketFiles.Value = Convert.ToString((int)value);
      }
    }
    #endregion
    
    #region CheckCreditOnTerminal
    /// <summary>
    /// CheckCreditOnTerminal is visible in the grid, sits under a CompanySettings category key, and
    /// is still stored per department.
    /// </summary>
    [Browsable(true)]
    [ReadOnly(false)]
    [DefaultValue(BooleanExtendedNoInherited.Yes)]
    [GlobalizedProperty("ApplicationSettings_CheckCreditOnTerminal_Name",
                        Description = "ApplicationSettings_CheckCreditOnTerminal_Description",
                        Category = "CompanySettings_DeviceManager_Category")]
    [Category("DepartmentSettings")]
    public BooleanExtendedNoInherited CheckCreditOnTerminal
    {
      get
      { // Lazy Loading Data
        if (m_CheckCreditOnTerminal == null)
        {
          // The second argument is 1 here, matching the Yes DefaultValue above.
          m_CheckCreditOnTerminal = DBAccess.GetAppSetting("CheckCreditOnTerminal", 1, null, m_Department, null);
          m_DepartmentSettings.Add(m_CheckCreditOnTerminal);
        }
        return (BooleanExtendedNoInherited)int.Parse(m_CheckCreditOnTerminal.Value);
      }
      set
      {
        if (m_CheckCreditOnTerminal == null) { object loaded = CheckCreditOnTerminal; }
        m_CheckCreditOnTerminal.Value = Convert.ToString((int)value);
      }
    }

 #endregion

    #region ExcludeImages

    /// <summary>
    /// ExcludeImages is a plain Boolean rather than the tri-state enum, so its stored text is
    /// parsed differently.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(false)]
    [DefaultValue(BooleanExtendedNoInherited.No)]
    [GlobalizedProperty("ApplicationSettings_ExcludeImages_Name",
                         Description = "ApplicationSettings_ExcludeImages_Description",
                         Category = "ApplicationSettings_General_Category")]
    [Category("DepartmentSettings")]
    public Boolean ExcludeImages
    {
      get
      { // Lazy Loading Data
        if (m_ExcludeImages == null)
        {
          // The second argument is the bool false rather than a number.
          m_ExcludeImages = DBAccess.GetAppSetting("ExcludeImages", false, null, m_Department, null);
          m_DepartmentSettings.Add(m_ExcludeImages);
        }
        // Boolean.Parse accepts "True" or "False" in any letter case, with surrounding whitespace.
        // Text such as "1" or "0" throws FormatException, and a null Value throws
        // ArgumentNullException.
        return Boolean.Parse(m_ExcludeImages.Value);
      }
      set
      {
        if (m_ExcludeImages == null) { object loaded = ExcludeImages; }
        // Convert.ToString on a bool gives "True" or "False", which Boolean.Parse in the getter
        // reads back unchanged.
        m_ExcludeImages.Value = Convert.ToString(value);
      }
    }

    #endregion
    
    #region PaymentType

    /// <summary>
    /// PaymentType is a visible enum setting. Its DefaultValue is PaymentTypes.Cash.
    /// </summary>
    [Browsable(true)]
    [ReadOnly(false)]
    [DefaultValue(PaymentTypes.Cash)]
    [GlobalizedProperty("DepartmentSettings_PaymentType_Name",
                        Description = "DepartmentSettings_PaymentType_Description",
                        Category = "ApplicationSettings_General_Category")]
    [Category("DepartmentSettings")]
    public PaymentTypes PaymentType
    {
      get
      { // Lazy Loading Data
        if (m_PaymentType == null)
        {
          // As with DefaultTicketDirection, the second argument is 1 only when
          // BOLibrary.CurrentDepartment is CashSalesOnly and 0 otherwise. The choice is made once,
          // on first load.
          if (BOLibrary.CurrentDepartment.BusinessType != BusinessTypes.CashSalesOnly)
            m_PaymentType = DBAccess.GetAppSetting("PaymentType", 0, null, m_Department, null);
          else
            m_PaymentType = DBAccess.GetAppSetting("PaymentType", 1, null, m_Department, null);
          m_DepartmentSettings.Add(m_PaymentType);
        }
        // The parsed integer is cast to PaymentTypes without a range check, so an unlisted number
        // passes through as an unnamed enum value.
        return (PaymentTypes)int.Parse(m_PaymentType.Value);
      }
      set
      {
        if (m_PaymentType == null) { object loaded = PaymentType; }
        m_PaymentType.Value = Convert.ToString((int)value);
      }
    }

    #endregion

    #region GetProductNamesFrom

    /// <summary>
    /// The property and its enum type share the name GetProductNamesFrom. Inside the cast the name
    /// means the type, while in the setter's read it means this property.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(false)]
    [DefaultValue(GetProductNamesFrom.Link)]
    [GlobalizedProperty("DepartmentSettings_GetProductNamesFrom_Name",
                        Description = "DepartmentSettings_GetProductNamesFrom_Description",
                        Category = "ApplicationSettings_General_Category")]
    [Category("DepartmentSettings")]
    public GetProductNamesFrom GetProductNamesFrom
    {
      get
      {
        // Lazy Loading Data
        if (m_GetProductNamesFrom == null)
        {
          // The lookup passes 0, and the result is cast to GetProductNamesFrom in the return
          // below.
          m_GetProductNamesFrom = DBAccess.GetAppSetting("GetProductNamesFrom", 0, null, m_Department, null);
          m_DepartmentSettings.Add(m_GetProductNamesFrom);
        }
        return (GetProductNamesFrom)int.Parse(m_GetProductNamesFrom.Value);
      }
      set
      {
        if (m_GetProductNamesFrom == null) { object loaded = GetProductNamesFrom; }
        m_GetProductNamesFrom.Value = Convert.ToString((int)value);
      }
    }
    #endregion

    #region GetClientNamesFrom

    /// <summary>
    /// GetClientNamesFrom follows the same name sharing between property and enum type as
    /// GetProductNamesFrom.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(false)]
    [DefaultValue(GetClientNamesFrom.Link)]
    [GlobalizedProperty("DepartmentSettings_GetClientNamesFrom_Name",
                        Description = "DepartmentSettings_GetClientNamesFrom_Description",
                        Category = "ApplicationSettings_General_Category")]
    [Category("DepartmentSettings")]
    public GetClientNamesFrom GetClientNamesFrom
    {
      get
      { // Lazy Loading Data
        if (m_GetClientNamesFrom == null)
        {
          m_GetClientNamesFrom = DBAccess.GetAppSetting("GetClientNamesFrom", 0, null, m_Department, null);
          m_DepartmentSettings.Add(m_GetClientNamesFrom);
        }
        return (GetClientNamesFrom)int.Parse(m_GetClientNamesFrom.Value);
      }
      set
      {
        if (m_GetClientNamesFrom == null) { object loaded = GetClientNamesFrom; }
        m_GetClientNamesFrom.Value = Convert.ToString((int)value);
      }
    }
    #endregion
    
    #region GetInvoiceNumberFrom

    /// <summary>
    /// GetInvoiceNumberFrom returns the enum GetInvoiceNumbersFrom. Its resource name key ends in
    /// _Empty, unlike the _Name keys elsewhere.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(false)]
    [DefaultValue(GetInvoiceNumbersFrom.GateSystem)]
    [GlobalizedProperty("DepartmentSettings_GetInvoiceNumberFrom_Empty",
                        Description = "DepartmentSettings_GetInvoiceNumberFrom_Description",
                        Category = "ApplicationSettings_General_Category")]
    [Category("DepartmentSettings")]
    public GetInvoiceNumbersFrom GetInvoiceNumberFrom
    {
      get
      { // Lazy Loading Data
        if (m_GetInvoiceNumberFrom == null)
        {
          // AutoAssignInvoiceNumbers is fetched for BOLibrary.CurrentDepartment, its Value is
          // read, and the object is then dropped, neither cached nor added to
          // m_DepartmentSettings. Convert.ToBoolean accepts "True" or "False" and returns false
          // for null. If that setting reads true the lookup passes 1, otherwise 0. For example, a
          // stored "True" leads to passing 1.
          if (Convert.ToBoolean(DBAccess.GetAppSetting("AutoAssignInvoiceNumbers", false, null, BOLibrary.CurrentDepartment, null).Value))
            m_GetInvoiceNumberFrom = DBAccess.GetAppSetting("GetInvoiceNumberFrom", 1, null, m_Department, null);
          else
            m_GetInvoiceNumberFrom = DBAccess.GetAppSetting("GetInvoiceNumberFrom", 0, null, m_Department, null);
          m_DepartmentSettings.Add(m_GetInvoiceNumberFrom);
        }
        // The AutoAssignInvoiceNumbers check runs only inside the null check, so later reads
        // return the cached choice even if that setting changes.
        return (GetInvoiceNumbersFrom)int.Parse(m_GetInvoiceNumberFrom.Value);
      }
      set
      {
        if (m_GetInvoiceNumberFrom == null) { object loaded = GetInvoiceNumberFrom; }
        m_GetInvoiceNumberFrom.Value = Convert.ToString((int)value);
      }
    }
    #endregion

    #region DefaultTerms
    
    
    /// <summary>
    /// DefaultTerms is free text, stored and returned without any numeric parsing.
    /// </summary>
    [Browsable(false)]
    [ReadOnly(false)]
    [DefaultValue("Net 30")]
    [GlobalizedProperty("DepartmentSettings_DefaultTerms_Name",
                        Description = "DepartmentSettings_DefaultTerms_Description",
                        Category = "ApplicationSettings_General_Category")]
    [Category("DepartmentSettings")]
    public String DefaultTerms
    {
      get
      { // Lazy Loading Data
        if (m_DefaultTerms == null)
        {
          // The second argument is the string "0", passed as text to match the string property.
          m_DefaultTerms = DBAccess.GetAppSetting("DefaultTerms", "0", null, m_Department, null);
          m_DepartmentSettings.Add(m_DefaultTerms);
        }
        // The stored text is returned as it is, so an empty string or any other text is a valid
        // result here.
        return m_DefaultTerms.Value;
      }
      set
      {
        if (m_DefaultTerms == null) { object loaded = DefaultTerms; }
        // The getter above has already loaded and registered the object. A null value then makes
        // ToString throw NullReferenceException before Value is changed.
        m_DefaultTerms.Value = value.ToString();
      }
    }

    #endregion


    #endregion
  }
}
