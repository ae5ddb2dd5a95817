/*
 * Exposes one department's printer, ticket-template and on/off options as typed properties, each
 * backed by a setting record fetched through DBAccess.GetAppSetting with a fixed key, a default
 * value and m_Department. On the first read a getter fetches the record, caches it in its m_ field
 * and adds it to the shared m_DepartmentSettings collection. Later reads only convert the cached
 * string Value to the property's type. Setters only overwrite that cached Value with text, so a
 * property must be read at least once before it is written, or its backing field is still null.
 * The standard attributes decide which properties a property grid shows and which editor type it
 * uses to edit them.
 */
using System;
using System.ComponentModel;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Localization;
using System.Drawing.Design;

namespace TelreTia.Common.Settings
{
    public partial class DepartmentSettings: GlobalizedObject
    { 
       
        /// <summary>
        /// Browsable(false) hides this from the property grid, but it is still loaded and saved
        /// like the others. It is stored as integer text under the key UseProjectMU, with 0 as the
        /// default passed to GetAppSetting.
        /// </summary>
        [Browsable(false)]
        [Editor(typeof(PrinterProperty), typeof(UITypeEditor))]
        [GlobalizedPropertyAttribute("DepartmentSettings_Project_MeasuringUnit",
            Description = "DepartmentSettings_Project_MeasuringUnit_Description",
            Category = "DepartmentSettings_Project_MeasuringUnit_Category")]
        [Category("DepartmentSettings")]      
        public BooleanExtendedNoInherited UseProjectMeasurementUnit
        {
            get
            {
                // The null check means the fetch and the Add into m_DepartmentSettings run only on
                // the first read through this getter. Every later read reuses the cached record,
                // so this getter never adds the same record to the collection twice.
                if (m_UseProjectMeasurementUnit == null)
                {
                    m_UseProjectMeasurementUnit = DBAccess.GetAppSetting("UseProjectMU", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_UseProjectMeasurementUnit);
                }

                // The text is parsed on every read, not once, so a Value changed by the setter
                // shows on the next read. Any integer casts to the enum, even one with no named
                // member, such as 7. Non-numeric text makes int.Parse throw a FormatException.
                return (BooleanExtendedNoInherited) int.Parse(m_UseProjectMeasurementUnit.Value);
            }

            set
            {
                // The cast to int before Convert.ToString stores the number rather than the enum's
                // name. A stored name such as "No" would make int.Parse in the getter throw.
                // Because the field is not checked for null here, the getter must have run first.
                m_UseProjectMeasurementUnit.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// A plain integer stored under the key ProjectMU. The default handed to GetAppSetting is
        /// the department's own unit, so if that record's Value is "3", then 3 is what is passed as
        /// the fallback for this setting.
        /// </summary>
        [Browsable(false)]
        [Editor(typeof(PrinterProperty), typeof(UITypeEditor))]
        [GlobalizedPropertyAttribute("DepartmentSettings_ProjectMeasuringUnit",
            Description = "DepartmentSettings_ProjectMeasuringUnit_Description",
            Category = "DepartmentSettings_ProjectMeasuringUnit_Category")]
        [Category("DepartmentSettings")]      
        public int ProjectMeasurementUnit
        {
            get
            {
                if (m_ProjectMeasurementUnit == null)
                {
                    // m_DepartmentMeasurementUnit is read through its field, not through a
                    // property getter. It must therefore already hold a loaded record when this
                    // line first runs, or the .Value access dereferences null.
                    m_ProjectMeasurementUnit = DBAccess.GetAppSetting("ProjectMU", m_DepartmentMeasurementUnit.Value, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ProjectMeasurementUnit);
                }

                // No range check is made, so any integer text stored here, negatives included, is
                // returned as is.
                return int.Parse(m_ProjectMeasurementUnit.Value);

            }

            set
            {
                // Stores the number as decimal text, for example 12 becomes "12", which is the
                // form int.Parse in the getter reads back.
                m_ProjectMeasurementUnit.Value = value.ToString();
            }
        }
      
        /// <summary>
        /// Shown in the grid and edited through the PrinterProperty editor. The default passed to
        /// GetAppSetting is an empty string.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(PrinterProperty), typeof(UITypeEditor))]
        [GlobalizedPropertyAttribute("DepartmentSettings_Printer_Name",
           Description = "DepartmentSettings_Printer_Description",
            Category = "DepartmentSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public string PrinterName
        {
            get
            {
                if (m_PrinterName == null)
                {
                    m_PrinterName = DBAccess.GetAppSetting("PrinterName", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_PrinterName);
                }

                // Returned exactly as stored, with no trimming and no check that it names
                // anything.
                return m_PrinterName.Value;
            }
            set
            {
                // Calling ToString on a string returns that same string. Assigning null therefore
                // throws a NullReferenceException here instead of storing an empty name.
                m_PrinterName.Value = value.ToString();
            }
        }

        /// <summary>
        /// Uses the same storage scheme as PrinterName but its own key, MediaPrinterName, so the
        /// two records are read and written independently. It shares the
        /// DepartmentSettings_Printer_Category key with PrinterName.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(PrinterProperty), typeof(UITypeEditor))]
        [GlobalizedPropertyAttribute("DepartmentSettings_MediaPrinter_Name",
           Description = "DepartmentSettings_MediaPrinter_Description",
            Category = "DepartmentSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public string MediaPrinterName
        {
            get
            {
                if (m_MediaPrinterName == null)
                {
                    m_MediaPrinterName = DBAccess.GetAppSetting("MediaPrinterName", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_MediaPrinterName);
                }

                return m_MediaPrinterName.Value;
            }
            set
            {
                m_MediaPrinterName.Value = value.ToString();
            }
        }


        /// <summary>
        /// Unlike the flags further down, this uses BooleanExtended rather than
        /// BooleanExtendedNoInherited, and its stored default is -1 rather than 0.
        /// DefaultValue(BooleanExtended.Inherited) only informs the property grid; the database
        /// default comes from the -1 passed in the getter.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtended.Inherited)]
        [GlobalizedPropertyAttribute("ApplicationSettings_PrintStatus_Name",
            Description = "ApplicationSettings_PrintStatus_Description",
            Category = "ApplicationSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtended PrintStatus
        {
            get
            {
                if (m_PrintStatus == null)
                {
                    // If the record comes back with its Value still at the passed default, the
                    // getter returns (BooleanExtended)-1.
                    m_PrintStatus = DBAccess.GetAppSetting("PrintStatus", -1, null, m_Department, null);
                    m_DepartmentSettings.Add(m_PrintStatus);
                }

                return (BooleanExtended)int.Parse(m_PrintStatus.Value);
            }
            set
            {
                m_PrintStatus.Value = Convert.ToString((int)value);
            }
        }
        /// <summary>
        /// Hidden from the grid, stored under SecondPrinterName with an empty-string default.
        /// SecondPrinterName, SecondPrinterStatus, SecondTicketTemplate and
        /// SecondPrinterTicketCopies are each a separate record, so reading one does not load the
        /// others into m_DepartmentSettings.
        /// </summary>
        [Browsable(false)]
        [Editor(typeof(PrinterProperty), typeof(UITypeEditor))]
        [GlobalizedPropertyAttribute("DepartmentSettings_SecondPrinter_Name",
          Description = "DepartmentSettings_SecondPrinterName_Description",
           Category = "DepartmentSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public string SecondPrinterName
        {
            get
            {
                if (m_SecondPrinterName == null)
                {
                    m_SecondPrinterName = DBAccess.GetAppSetting("SecondPrinterName", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SecondPrinterName);
                }

                return m_SecondPrinterName.Value;
            }
            set
            {
                m_SecondPrinterName.Value = value.ToString();
            }
        }
        /// <summary>
        /// A plain bool stored as text, with false handed to GetAppSetting as the default. The
        /// getter relies on the Value being text bool.Parse accepts: "True" or "False" in any
        /// letter case, with surrounding whitespace allowed. A stored "1" or "0" throws a
        /// FormatException.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(false)]
        [GlobalizedPropertyAttribute("ApplicationSettings_IDCardPrinterStatus_Name",
        Description = "ApplicationSettings_IDCardPrinterStatus_Description",
        Category = "ApplicationSettings_Mail_Category")]
        [Category("DepartmentSettings")]
        public bool IDCardPrinterStatus
        {
            get
            {
                if (m_IDCardPrinterStatus == null)
                {
                    m_IDCardPrinterStatus = DBAccess.GetAppSetting("IDCardPrinterStatus", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_IDCardPrinterStatus);
                }

                return bool.Parse(m_IDCardPrinterStatus.Value);
            }
            set
            {
                // bool.ToString yields "True" or "False", which bool.Parse in the getter reads
                // back.
                m_IDCardPrinterStatus.Value = value.ToString();
            }
        }
        /// <summary>
        /// Uses the same bool-as-text scheme as IDCardPrinterStatus, under its own key
        /// SecondPrinterStatus.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(false)]
        [GlobalizedPropertyAttribute("ApplicationSettings_SecondPrinterStatus_Name",
        Description = "ApplicationSettings_SecondPrinterStatus_Description",
        Category = "ApplicationSettings_Mail_Category")]
        [Category("DepartmentSettings")]
        public bool SecondPrinterStatus
        {
            get
            {
                if (m_SecondPrinterStatus == null)
                {
                    m_SecondPrinterStatus = DBAccess.GetAppSetting("SecondPrinterStatus", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SecondPrinterStatus);
                }

                return bool.Parse(m_SecondPrinterStatus.Value);
            }
            set
            {
                // Convert.ToString(bool) yields the same "True"/"False" text as value.ToString()
                // does in IDCardPrinterStatus, so both setters store one format.
                m_SecondPrinterStatus.Value = Convert.ToString(value);
            }
        }
        /// <summary>
        /// Shown in the grid and edited with the FileProperty editor. The text is empty by default
        /// and is stored as given, with no check on what it names.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(FileProperty), typeof(UITypeEditor))]
        [GlobalizedPropertyAttribute("DepartmentSettings_SecondTicketTemplate_Name",
         Description = "DepartmentSettings_SecondTicketTemplate_Description",
          Category = "DepartmentSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public string SecondTicketTemplate
        {
            get
            {
                if (m_SecondTicketTemplate == null)
                {
                    m_SecondTicketTemplate = DBAccess.GetAppSetting("SecondTicketTemplate", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SecondTicketTemplate);
                }

                return m_SecondTicketTemplate.Value;
            }
            set
            {
                m_SecondTicketTemplate.Value = value.ToString();
            }
        }
        /// <summary>
        /// The stored default is 1, which matches DefaultValue(1), so a department that reads back
        /// the default gets 1. No range check is made: saving 0 or -2 returns 0 or -2 on the next
        /// read.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(1)]
        [GlobalizedPropertyAttribute("ApplicationSettings_SecondPrinterTicketCopies",
            Description = "ApplicationSettings_SecondPrinterTicketCopies_Description",
            Category = "DepartmentSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public int SecondPrinterTicketCopies
        {
            get
            {
                if (m_SecondPrinterTicketCopies == null)
                {
                    m_SecondPrinterTicketCopies = DBAccess.GetAppSetting("SecondPrinterTicketCopies", 1, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SecondPrinterTicketCopies);
                }

                return int.Parse(m_SecondPrinterTicketCopies.Value);
            }
            set
            {
                // Convert.ToString(int) produces the same text as value.ToString(); for example, 3
                // becomes "3".
                m_SecondPrinterTicketCopies.Value = Convert.ToString(value);
            }
        }
        /// <summary>
        /// This is the only BooleanExtendedNoInherited property here that Browsable(true) shows in
        /// the grid. Its stored default is 0, under the key MediaPrintStatus.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_MediaPrintStatus_Name",
            Description = "ApplicationSettings_MediaPrintStatus_Description",
            Category = "ApplicationSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited MediaPrintStatus
        {
            get
            {
                if (m_MediaPrintStatus == null)
                {
                    m_MediaPrintStatus = DBAccess.GetAppSetting("MediaPrintStatus", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_MediaPrintStatus);
                }

                // Like the other enum getters, a stored number with no named member still casts
                // without error.
                return (BooleanExtendedNoInherited)int.Parse(m_MediaPrintStatus.Value);
            }
            set
            {
                m_MediaPrintStatus.Value = Convert.ToString((int)value);
            }
        }

        /// <summary>
        /// From here through VehicleOwnerAsHauler, every flag follows one shape. Each is hidden,
        /// typed BooleanExtendedNoInherited, and stored under a key equal to its property name,
        /// with 0 passed as the default. Each DefaultValue attribute names No, and it affects only
        /// the grid, not what is stored.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_PrintCashDrawer_Name",
        Description = "ApplicationSettings_PrintCashDrawer_Description",
        Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited PrintCashDrawer
        {
            get
            {
                if (m_PrintCashDrawer == null)
                {
                    m_PrintCashDrawer = DBAccess.GetAppSetting("PrintCashDrawer", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_PrintCashDrawer);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_PrintCashDrawer.Value);
            }
            set
            {
                m_PrintCashDrawer.Value = Convert.ToString((int)value);
            }
        }
        
        /// <summary>
        /// After the first read, each call costs only an int.Parse and a cast, with no further
        /// DBAccess call, because the record stays cached in m_EnablePOSWindow.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_EnablePOSWindow_Name",
        Description = "ApplicationSettings_EnablePOSWindow_Description",
        Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited EnablePOSWindow
        {
            get
            {
                if (m_EnablePOSWindow == null)
                {
                    m_EnablePOSWindow = DBAccess.GetAppSetting("EnablePOSWindow", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_EnablePOSWindow);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_EnablePOSWindow.Value);
            }
            set
            {
                m_EnablePOSWindow.Value = Convert.ToString((int)value);
            }
        }
        /// <summary>
        /// If no value has been saved and the record comes back holding "0", the first read calls
        /// GetAppSetting("AllowMultiplePayments", 0, ...). It then parses "0" and returns
        /// (BooleanExtendedNoInherited)0. Later reads skip the fetch.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_AllowMultiplePayments_Name",
        Description = "ApplicationSettings_AllowMultiplePayments_Description",
        Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited AllowMultiplePayments
        {
            get
            {
                if (m_AllowMultiplePayments == null)
                {
                    m_AllowMultiplePayments = DBAccess.GetAppSetting("AllowMultiplePayments", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_AllowMultiplePayments);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_AllowMultiplePayments.Value);
            }
            set
            {
                m_AllowMultiplePayments.Value = Convert.ToString((int)value);
            }
        }
        /// <summary>
        /// Stored separately from SendExportHour, so changing one never touches the other's record.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("ApplicationSettings_SendExport_Name",
        Description = "ApplicationSettings_SendExport_Description",
        Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SendExport
        {
            get
            {
                if (m_SendExport == null)
                {
                    m_SendExport = DBAccess.GetAppSetting("SendExport", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendExport);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_SendExport.Value);
            }
            set
            {
                m_SendExport.Value = Convert.ToString((int)value);
            }
        }
        /// <summary>
        /// The backing field is spelled m_limitSearchToRefNo, with a lower-case l, like
        /// m_combineVehicleContainerTares; the key still matches the property name. From this
        /// property on, each grid category key is specific to its property, whereas PrintCashDrawer
        /// through SendExport share ApplicationSettings_General_Category.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("DepartmentSettings_LimitSearchToRefNo_Name",
        Description = "DepartmentSettings_LimitSearchToRefNo_Description",
        Category = "DepartmentSettings_LimitSearchToRefNo_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited LimitSearchToRefNo
        {
            get
            {
                if (m_limitSearchToRefNo == null)
                {
                    m_limitSearchToRefNo = DBAccess.GetAppSetting("LimitSearchToRefNo", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_limitSearchToRefNo);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_limitSearchToRefNo.Value);
            }
            set
            {
                m_limitSearchToRefNo.Value = Convert.ToString((int)value);
            }
        }
        /// <summary>
        /// Uses the same 0-default integer flag as its neighbours, cached in
        /// m_combineVehicleContainerTares once the getter has run.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("DepartmentSettings_CombineVehicleContainerTares_Name",
        Description = "DepartmentSettings_CombineVehicleContainerTares_Description",
        Category = "DepartmentSettings_CombineVehicleContainerTares_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited CombineVehicleContainerTares
        {
            get
            {
                if (m_combineVehicleContainerTares == null)
                {
                    m_combineVehicleContainerTares = DBAccess.GetAppSetting("CombineVehicleContainerTares", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_combineVehicleContainerTares);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_combineVehicleContainerTares.Value);
            }
            set
            {
                m_combineVehicleContainerTares.Value = Convert.ToString((int)value);
            }
        }
        /// <summary>
        /// Stored under AllowZeroEntryForCountProducts. The setter writes the integer of whatever
        /// enum value it gets, defined or not.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("DepartmentSettings_AllowZeroEntryForCountProducts_Name",
        Description = "DepartmentSettings_AllowZeroEntryForCountProducts_Description",
        Category = "DepartmentSettings_AllowZeroEntryForCountProducts_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited AllowZeroEntryForCountProducts
        {
            get
            {
                if (m_AllowZeroEntryForCountProducts == null)
                {
                    m_AllowZeroEntryForCountProducts = DBAccess.GetAppSetting("AllowZeroEntryForCountProducts", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_AllowZeroEntryForCountProducts);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_AllowZeroEntryForCountProducts.Value);
            }
            set
            {
                m_AllowZeroEntryForCountProducts.Value = Convert.ToString((int)value);
            }
        }
        /// <summary>
        /// Stored under ProductMinTotalExcludesTax. Reading it before any save returns the enum
        /// value for 0.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("DepartmentSettings_ProductMinTotalExcludesTax_Name",
        Description = "DepartmentSettings_ProductMinTotalExcludesTax_Description",
        Category = "DepartmentSettings_ProductMinTotalExcludesTax_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited ProductMinTotalExcludesTax
        {
            get
            {
                if (m_ProductMinTotalExcludesTax == null)
                {
                    m_ProductMinTotalExcludesTax = DBAccess.GetAppSetting("ProductMinTotalExcludesTax", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ProductMinTotalExcludesTax);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_ProductMinTotalExcludesTax.Value);
            }
            set
            {
                m_ProductMinTotalExcludesTax.Value = Convert.ToString((int)value);
            }
        }
        /// <summary>
        /// Stored under DisableDiscountField. The record joins m_DepartmentSettings only after this
        /// getter has run at least once.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("DepartmentSettings_DisableDiscountField_Name",
        Description = "DepartmentSettings_DisableDiscountField_Description",
        Category = "DepartmentSettings_DisableDiscountField_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited DisableDiscountField
        {
            get
            {
                if (m_DisableDiscountField == null)
                {
                    m_DisableDiscountField = DBAccess.GetAppSetting("DisableDiscountField", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_DisableDiscountField);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_DisableDiscountField.Value);
            }
            set
            {
                m_DisableDiscountField.Value = Convert.ToString((int)value);
            }
        }
        /// <summary>
        /// Stored under SaveDataOnImage, with the same parse-on-every-read behaviour as the other
        /// flags.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("DepartmentSettings_SaveDataOnImage_Name",
        Description = "DepartmentSettings_SaveDataOnImage_Description",
        Category = "DepartmentSettings_SaveDataOnImage_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited SaveDataOnImage
        {
            get
            {
                if (m_SaveDataOnImage == null)
                {
                    m_SaveDataOnImage = DBAccess.GetAppSetting("SaveDataOnImage", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SaveDataOnImage);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_SaveDataOnImage.Value);
            }
            set
            {
                m_SaveDataOnImage.Value = Convert.ToString((int)value);
            }
        }
        /// <summary>
        /// Stored under EmailWithoutPrint. Writing before the first read would dereference a null
        /// m_EmailWithoutPrint.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("DepartmentSettings_EmailWithoutPrint_Name",
        Description = "DepartmentSettings_EmailWithoutPrint_Description",
        Category = "DepartmentSettings_EmailWithoutPrint_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited EmailWithoutPrint
        {
            get
            {
                if (m_EmailWithoutPrint == null)
                {
                    m_EmailWithoutPrint = DBAccess.GetAppSetting("EmailWithoutPrint", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_EmailWithoutPrint);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_EmailWithoutPrint.Value);
            }
            set
            {
                m_EmailWithoutPrint.Value = Convert.ToString((int)value);
            }
        }
        /// <summary>
        /// This is the last BooleanExtendedNoInherited flag in this part. It is stored under
        /// VehicleOwnerAsHauler with a default of 0.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(BooleanExtendedNoInherited.No)]
        [GlobalizedPropertyAttribute("DepartmentSettings_VehicleOwnerAsHauler_Name",
        Description = "DepartmentSettings_VehicleOwnerAsHauler_Description",
        Category = "DepartmentSettings_VehicleOwnerAsHauler_Category")]
        [Category("DepartmentSettings")]
        public BooleanExtendedNoInherited VehicleOwnerAsHauler
        {
            get
            {
                if (m_VehicleOwnerAsHauler == null)
                {
                    m_VehicleOwnerAsHauler = DBAccess.GetAppSetting("VehicleOwnerAsHauler", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_VehicleOwnerAsHauler);
                }

                return (BooleanExtendedNoInherited)int.Parse(m_VehicleOwnerAsHauler.Value);
            }
            set
            {
                m_VehicleOwnerAsHauler.Value = Convert.ToString((int)value);
            }
        }
        /// <summary>
        /// Kept as text with a default of "00:00" and returned without parsing. Any stored text, a
        /// valid time or not, comes back unchanged, and callers that need a time must parse it
        /// themselves.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        [DefaultValue(0)]
        [GlobalizedPropertyAttribute("DepartmentSettings_SendExportHour_Name",
        Description = "DepartmentSettings_SendExportHour_Description",
        Category = "ApplicationSettings_General_Category")]
        [Category("DepartmentSettings")]
        public string SendExportHour
        {
            get
            {
                if (m_SendExportHour == null)
                {
                    m_SendExportHour = DBAccess.GetAppSetting("SendExportHour", "00:00", null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendExportHour);
                }

                // ToString on a string returns the same string, so a null Value makes this line
                // throw a NullReferenceException.
                return m_SendExportHour.Value.ToString();
            }
            set
            {
                // Convert.ToString of a string returns it unchanged, null included, unlike the
                // other string setters, which call value.ToString().
                m_SendExportHour.Value = Convert.ToString(value);
            }
        }
        
        /// <summary>
        /// Hidden from the grid but edited with FileProperty when shown. It has an empty-string
        /// default under the key WeightTemplateCheck.
        /// </summary>
        [Browsable(false)]
        [Editor(typeof(FileProperty), typeof(UITypeEditor))]
        [GlobalizedPropertyAttribute("DepartmentSettings_WeightTemplateCheck_Name",
        Description = "DepartmentSettings_WeightTemplateCheck_Description",
        Category = "DepartmentSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public string WeightTemplateCheck
        {
            get
            {
                if (m_WeightTemplateCheck == null)
                {
                    m_WeightTemplateCheck = DBAccess.GetAppSetting("WeightTemplateCheck", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_WeightTemplateCheck);
                }

                return m_WeightTemplateCheck.Value;
            }
            set
            {
                m_WeightTemplateCheck.Value = value.ToString();
            }
        }
        
        /// <summary>
        /// Shown in the grid with the FileProperty editor, under the key TicketTemplate. This is a
        /// separate record from SecondTicketTemplate, so each template is stored independently.
        /// </summary>
        [Browsable(true)]
        [Editor(typeof(FileProperty), typeof(UITypeEditor))]
        [GlobalizedPropertyAttribute("DepartmentSettings_TicketTemplate_Name",
        Description = "DepartmentSettings_TicketTemplate_Description",
        Category = "DepartmentSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public string TicketTemplate
        {
            get
            {
                if (m_TicketTemplate == null)
                {
                    m_TicketTemplate = DBAccess.GetAppSetting("TicketTemplate", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_TicketTemplate);
                }

                return m_TicketTemplate.Value;
            }
            set
            {
                m_TicketTemplate.Value = value.ToString();
            }
        }
        /// <summary>
        /// The key passed to GetAppSetting is SMSTemplate, not the property name. Renaming the
        /// property leaves the stored key unchanged, and other code must look up SMSTemplate to
        /// reach the same record.
        /// </summary>
        [Browsable(false)]
        [Editor(typeof(FileProperty), typeof(UITypeEditor))]
        [GlobalizedPropertyAttribute("DepartmentSettings_SMSTicketTemplate_Name",
         Description = "DepartmentSettings_SMSTicketTemplate_Description",
          Category = "DepartmentSettings_Printer_Category")]
        [Category("DepartmentSettings")]
        public string SMSTicketTemplate
        {
            get
            {
                if (m_SMSTicketTemplate == null)
                {
                    m_SMSTicketTemplate = DBAccess.GetAppSetting("SMSTemplate", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SMSTicketTemplate);
                }

                return m_SMSTicketTemplate.Value;
            }
            set
            {
                m_SMSTicketTemplate.Value = value.ToString();
            }
        }
    }
}
