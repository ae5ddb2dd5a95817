/*
 * Resolves named application settings and applies the localization culture. GetAppSetting maps
 * each AppSettingsItems member to a DBAccess read: some at one fixed level with a default, some
 * cascading through machine, user, department, company and application via GetAppSettingRecursive,
 * and several alias members that call back into a canonical member. InitializeCultureInfo takes a
 * language number from the Language setting or, in two terminal applications, from the static
 * DMSettings or TTSettings tables, and maps it to a CultureInfo. Those two tables are static and
 * shared, each filled on first read by constructing a settings object. ValidURL and Is64BitOS are
 * standalone helpers.
 */
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;
using TelreTia.Common.Localization;
using TelreTia.Common.Payments;
using TelreTia.Common.Updater;
using System;
using System.Collections;
using System.Globalization;
using System.Net;

namespace TelreTia.Common.Settings
{
    public class SetLibrary
    {
        /// <summary>
        /// Returns the shared device-manager table. While it is empty, each read constructs a
        /// DeviceManagerSettings with two null arguments, keeps no reference to it and returns
        /// m_DMSettings as it is afterwards; if construction leaves the table empty, the next read
        /// constructs again.
        /// </summary>
        public static System.Collections.Hashtable DMSettings
        {
            get
            {
                if (m_DMSettings.Count == 0)
                {
                    DeviceManagerSettings DM = new DeviceManagerSettings(null,null);
                }
                return m_DMSettings;
            }
        }

        /// <summary>
        /// Uses the same lazy fill as DMSettings, this time through GaldariaSettings and
        /// m_TTSettings.
        /// </summary>
        public static System.Collections.Hashtable TTSettings
        {
            get
            {
                if (m_TTSettings.Count == 0)
                {
                    GaldariaSettings TT = new GaldariaSettings(null, null);
                }
                return m_TTSettings;
            }
        }

        /// <summary>
        /// Static and internal, so one table per process is shared by every caller and can be
        /// written by other classes in this assembly; the getters above only test Count and return
        /// the table.
        /// </summary>
        internal static System.Collections.Hashtable m_DMSettings = new System.Collections.Hashtable();
        internal static System.Collections.Hashtable m_TTSettings = new System.Collections.Hashtable();
        
        /// <summary>
        /// Exact, case-sensitive match: "Yes" and "No" map to their members, and anything else,
        /// such as "yes", "1", an empty string or null, maps to Inherited.
        /// </summary>
        public static BooleanExtended ValueAsBooleanExtended(string value)
        {
            switch (value)
            {
                case "Yes":
                    return BooleanExtended.Yes;
                case "No":
                    return BooleanExtended.No;
                default:
                    return BooleanExtended.Inherited;
            }
        }

        /// <summary>
        /// Two-way mapping with no inherited state: only the exact text "Yes" gives Yes; "No",
        /// "yes", "1", empty and null all give No.
        /// </summary>
        internal static BooleanExtendedNoInherited ValueAsBooleanExtendedNoInherited(string value)
        {
            switch (value)
            {
                case "Yes":
                    return BooleanExtendedNoInherited.Yes;
                default:
                    return BooleanExtendedNoInherited.No;
            }
        }

        /// <summary>
        /// Reads the setting at startLevel and, while the value there equals the text of
        /// inheritedValue or is empty and startLevel is still greater than endLevel, moves on in
        /// the order Machine, User, Department, Company, Application. Example, Language (start
        /// User, end Application, marker 0): the user holds "0", so the department is read; it
        /// holds "", so the company is read; it holds "2", which is returned. The level finally
        /// read then goes through the default filling at the end.
        /// </summary>
        private static AppSetting GetAppSettingRecursive(AppSettingsItems appSettingItem, object defaultValue, object inheritedValue, SettingsGroups startLevel, SettingsGroups endLevel) 
        {
            AppSetting appSetting = null;
            // The machine level passes ManagerLibrary.ComputerNameInRealEnvironment as an extra
            // argument and leaves company, department and user null.
            if (startLevel == SettingsGroups.Machine)
            {
                appSetting = DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems),appSettingItem), null, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
                // Both tests use the non-short-circuit |, and the marker is compared as text: an
                // int -1 matches a stored "-1", and false matches "False".
                if ((appSetting.Value.ToString() == inheritedValue.ToString() | appSetting.Value==string.Empty) && startLevel > endLevel)
                    return GetAppSettingRecursive(appSettingItem, defaultValue, inheritedValue, SettingsGroups.User, endLevel);
            }
            else if (startLevel == SettingsGroups.User)
            {
                // User level passes EDLibrary.CurrentUser in the user position; a deferring value
                // moves on to Department.
                appSetting = DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSettingItem), null, null, null, EDLibrary.CurrentUser);
                if ((appSetting.Value.ToString() == inheritedValue.ToString()  | appSetting.Value == string.Empty) && startLevel > endLevel)
                    return GetAppSettingRecursive(appSettingItem, defaultValue, inheritedValue, SettingsGroups.Department, endLevel);
            }
            else if (startLevel == SettingsGroups.Department)
            {
                // Department level passes BOLibrary.CurrentDepartment; a deferring value moves on
                // to Company.
                appSetting = DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSettingItem), null, null, BOLibrary.CurrentDepartment, null);
                if ((appSetting.Value.ToString() == inheritedValue.ToString()  | appSetting.Value == string.Empty) && startLevel > endLevel)
                    return GetAppSettingRecursive(appSettingItem, defaultValue, inheritedValue,SettingsGroups.Company, endLevel);
            }
            else if (startLevel == SettingsGroups.Company)
            {
                // Company level passes BOLibrary.CurrentCompany; only from here can the cascade
                // reach the Application read, which hands defaultValue itself to DBAccess.
                appSetting = DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSettingItem), null, BOLibrary.CurrentCompany, null, null);
                if ((appSetting.Value.ToString() == inheritedValue.ToString()  | appSetting.Value == string.Empty) && startLevel > endLevel)
                    return GetAppSettingRecursive(appSettingItem, defaultValue, inheritedValue, SettingsGroups.Application, endLevel);
            }
            else
                appSetting = DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSettingItem), defaultValue,null, null, null, null);

            // Fills only an empty value, and only when the default's text is non-empty; a value
            // equal to the marker is kept. Example, UseAttachments (start and end Company, default
            // 1, marker -1): a company value "" becomes "1", while "-1" is returned as "-1". A
            // false default is written as "False".
            if (string.IsNullOrEmpty(appSetting.Value) && !string.IsNullOrEmpty(defaultValue.ToString()))
                appSetting.Value = defaultValue.ToString();
            return appSetting;

        }

        /// <summary>
        /// Resolves one AppSettingsItems member to its stored setting. Direct DBAccess calls with
        /// no company, department or user read one row with the given default, calls passing
        /// BOLibrary.CurrentDepartment read the department only, GetAppSettingRecursive calls
        /// cascade between the two levels named, and alias members return GetAppSetting of their
        /// canonical member.
        /// </summary>
        public static AppSetting GetAppSetting(AppSettingsItems appSetting)
        {
            switch (appSetting)
            {
                case AppSettingsItems.DefaultSortOrder:
                    {
                        // Read with default 2 and no company, department or user, so no cascade
                        // applies.
                        return DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSetting), 2, null, null, null);
                    }
                case AppSettingsItems.Reuse:
                case AppSettingsItems.Script:
                case AppSettingsItems.ExportClientStandard:
                    {
                        // These three members share an empty default.
                        return DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSetting), String.Empty, null, null, null);
                    }
                case AppSettingsItems.TaxRegistrationNoLabel:
                    {
                        return DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSetting), "kr", null, null, null);
                    }
                case AppSettingsItems.QBExportCash:
                case AppSettingsItems.QBExportAR:
                    // Department down to application, with -1 marking a level that defers and 0 as
                    // the default.
                    return GetAppSettingRecursive(appSetting, 0, -1, SettingsGroups.Department, SettingsGroups.Application);
                case AppSettingsItems.AllowMultiplePayments:
                    // Full cascade from the machine; a level holding "-1" or nothing passes the
                    // lookup on, and 1 is the default.
                    return GetAppSettingRecursive(appSetting, 1, -1, SettingsGroups.Machine, SettingsGroups.Application);
                case AppSettingsItems.Language:
                    // Starts at the user, not the machine; 0 is both the default and the deferring
                    // marker, so a user holding "0" falls through to the department.
                    return GetAppSettingRecursive(appSetting, 0, 0, SettingsGroups.User, SettingsGroups.Application);
                case AppSettingsItems.TimeZoneName:
                    return GetAppSettingRecursive(appSetting, string.Empty, string.Empty, SettingsGroups.Company, SettingsGroups.Application);
                case AppSettingsItems.ComputerName:
                case AppSettingsItems.MachineName:
                    // Stops at the department: with an empty marker and an empty default, a
                    // department holding nothing returns an empty value, and company and
                    // application are never read.
                    return GetAppSettingRecursive(appSetting, string.Empty, string.Empty, SettingsGroups.Machine, SettingsGroups.Department);
                case AppSettingsItems.TimeZoneOffset:
                    return GetAppSettingRecursive(appSetting, string.Empty, string.Empty, SettingsGroups.Machine, SettingsGroups.Department);
                case AppSettingsItems.DeviceManagerUseCamera1:
                    // The default false is stored as the text "False" when the
                    // machine-to-application chain ends empty.
                    return GetAppSettingRecursive(appSetting, false, -1, SettingsGroups.Machine, SettingsGroups.Application);
                case AppSettingsItems.DeviceManagerUseANPR1:
                    return GetAppSettingRecursive(appSetting, false, -1, SettingsGroups.Machine, SettingsGroups.Application);
                case AppSettingsItems.ANPRServerIP:
                case AppSettingsItems.ChecksSequence:
                    return GetAppSettingRecursive(appSetting, string.Empty, string.Empty, SettingsGroups.Machine, SettingsGroups.Department);
                case AppSettingsItems.LPRServerIP1:
                    return GetAppSettingRecursive(appSetting, string.Empty, string.Empty, SettingsGroups.Machine, SettingsGroups.Department);
                case AppSettingsItems.PrintCustomerBalance1:
                    // Department only, default 0, no cascade; PrepaidMethod1 below does the same
                    // with default 1.
                    return DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSetting), 0, null, BOLibrary.CurrentDepartment, null);
                case AppSettingsItems.PrepaidMethod1:
                    return DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSetting), 1, null, BOLibrary.CurrentDepartment, null);
                case AppSettingsItems.UserFullDepartment:
                    return GetAppSettingRecursive(appSetting, 1, -1, SettingsGroups.User, SettingsGroups.Application);
                case AppSettingsItems.UseAttachments:
                    // Start and end are both Company, so there is no descent; only the empty-value
                    // default of 1 applies.
                    return GetAppSettingRecursive(appSetting, 1, -1, SettingsGroups.Company, SettingsGroups.Company);
                case AppSettingsItems.EditPreference:
                    return DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSetting), 1, null, null, null);
                case AppSettingsItems.DepartmentSharedPrinter:
                case AppSettingsItems.DisableMandatoryFieldCheck:
                    // With false as the marker, a company value "False" defers to the application
                    // level.
                    return GetAppSettingRecursive(appSetting, false, false, SettingsGroups.Company, SettingsGroups.Application);
                case AppSettingsItems.BillingPriceOption:
                    // The marker false matches "False" but not "0", so a company value "0" is
                    // returned while "False" or empty defers.
                    return GetAppSettingRecursive(appSetting, 0, false, SettingsGroups.Company, SettingsGroups.Application);
                case AppSettingsItems.StorageFreeTime:
                    // Default given as text, "10" here and "2500" for MaxImageSize below.
                    return GetAppSettingRecursive(appSetting, "10", false, SettingsGroups.Company, SettingsGroups.Application);
                case AppSettingsItems.MaxImageSize:
                    return GetAppSettingRecursive(appSetting, "2500", false, SettingsGroups.Company, SettingsGroups.Application);
                case AppSettingsItems.QuickBooksOnline:
                    return GetAppSettingRecursive(appSetting, false, false, SettingsGroups.Company, SettingsGroups.Application);
                case AppSettingsItems.SalesTaxMethod:
                    return GetAppSettingRecursive(appSetting, 0, false, SettingsGroups.Company, SettingsGroups.Application);
                case AppSettingsItems.WSURL:
                    // Default and marker are the same text, so a company value equal to the
                    // default also falls through to the application read.
                    return GetAppSettingRecursive(appSetting, "http://localhost/Telretia Web.Services", "http://localhost/Telretia Web.Services", SettingsGroups.Company, SettingsGroups.Application);
                case AppSettingsItems.HWGroups:
                    // Runs only from user to department, with 1 as both marker and default.
                    return GetAppSettingRecursive(appSetting, 1, 1, SettingsGroups.User, SettingsGroups.Department);
                case AppSettingsItems.WSDateFormat:
                    // The marker is empty, so only a company holding nothing defers, and the
                    // format text fills an empty result.
                    return GetAppSettingRecursive(appSetting, "dd/MM/yyyy HH:mm", string.Empty, SettingsGroups.Company, SettingsGroups.Application);
                case AppSettingsItems.TransportPricingMode:
                    return GetAppSettingRecursive(appSetting, 0, false, SettingsGroups.Company, SettingsGroups.Application);
                case AppSettingsItems.SignatureOption:
                    return GetAppSettingRecursive(appSetting, "Farmer", false, SettingsGroups.Company, SettingsGroups.Application);
                case AppSettingsItems.SignatureOption2:
                    return GetAppSettingRecursive(appSetting, "Farmer Address", false, SettingsGroups.Company, SettingsGroups.Application);
                // Application-wide units and currency, under the names the start-up and the
                // devices read them by (AppDBUnit, AppCurrencyDecimals, AppCurrencySymbol).
                case AppSettingsItems.DatabaseUnit:
                    // Resolved by calling GetAppSetting again with AppDBUnit, which is read with
                    // default 1.
                    return GetAppSetting(AppSettingsItems.AppDBUnit);
                case AppSettingsItems.AppDBUnit:
                    return DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSetting), 1, null, null, null);
                case AppSettingsItems.DisplayPriceDecimals:
                    // Reads under the name AppCurrencyDecimals, not DisplayPriceDecimals, with
                    // default 2.
                    return DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), AppSettingsItems.AppCurrencyDecimals), 2, null, null, null);
                case AppSettingsItems.DisplayCurrencySymbol:
                    return DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), AppSettingsItems.AppCurrencySymbol), "kr", null, null, null);
                // Whether the receipt prints: PrintStatus, kept for the machine, user, department,
                // company and application.
                case AppSettingsItems.PrintReceipt:
                case AppSettingsItems.WeighingReceiptPrint:
                    return GetAppSetting(AppSettingsItems.PrintStatus);
                case AppSettingsItems.PrintStatus:
                    // Cascades from the machine with default 1 and -1 as the deferring marker.
                    return GetAppSettingRecursive(appSetting, 1, -1, SettingsGroups.Machine, SettingsGroups.Application);
                // Ticket template and printer, first and second, from the machine down to the
                // department.
                case AppSettingsItems.TicketTemplate:
                case AppSettingsItems.PrinterName:
                case AppSettingsItems.SecondTicketTemplate:
                case AppSettingsItems.SecondPrinterName:
                    // An empty value at the machine or user passes to the next level; an empty
                    // department result stays empty.
                    return GetAppSettingRecursive(appSetting, string.Empty, string.Empty, SettingsGroups.Machine, SettingsGroups.Department);
                // The print paths' other names for the receipt's template (the first argument of
                // OrderPrint.PrintOrder, or the value tested for "mrt") and for its printer.
                case AppSettingsItems.WeighingPrinter:
                case AppSettingsItems.REC_DefaultPrinter:
                case AppSettingsItems.ReceiptPrinterNameDM:
                case AppSettingsItems.SelectedTicketPrintoutFormat:
                case AppSettingsItems.TicketTemplatePath:
                case AppSettingsItems.TicketNormalTemplate:
                    // Each alias recurses once into TicketTemplate, which lands in the shared case
                    // above.
                    return GetAppSetting(AppSettingsItems.TicketTemplate);
                case AppSettingsItems.DM_Printer:
                case AppSettingsItems.ReceiptPrinterName:
                case AppSettingsItems.DefaultPrinter:
                case AppSettingsItems.TicketNormalPrinterName:
                    return GetAppSetting(AppSettingsItems.PrinterName);
                case AppSettingsItems.TicketPrinter2:
                case AppSettingsItems.SecondPrinterTicketTemplate:
                    return GetAppSetting(AppSettingsItems.SecondTicketTemplate);
                case AppSettingsItems.TicketPrinter2_ID:
                    return GetAppSetting(AppSettingsItems.SecondPrinterName);
                // The second receipt prints when SecondPrinterStatus holds "True".
                case AppSettingsItems.DualReceiptPrint:
                    return GetAppSetting(AppSettingsItems.SecondPrinterStatus);
                case AppSettingsItems.SecondPrinterStatus:
                    // Defaults to false, stored as "False" when every level from machine to
                    // application is empty or "-1".
                    return GetAppSettingRecursive(appSetting, false, -1, SettingsGroups.Machine, SettingsGroups.Application);
                // The device manager's receipt: the template the terminal receipt editor keeps as
                // "<computer> DMRecipt" for the department, printed on the department's terminal
                // printer.
                case AppSettingsItems.DMRecipt:
                    // The key is built from Environment.MachineName, not the
                    // ComputerNameInRealEnvironment value that the machine level of
                    // GetAppSettingRecursive uses, and is read for the current department with an
                    // empty default.
                    return DBAccess.GetAppSetting(Environment.MachineName + " DMRecipt", string.Empty, null, BOLibrary.CurrentDepartment, null);
                case AppSettingsItems.SendEmailTo:
                    // Reads the department's "TerminalPrinter" key with an empty default.
                    return DBAccess.GetAppSetting("TerminalPrinter", string.Empty, null, BOLibrary.CurrentDepartment, null);
                case AppSettingsItems.PrintAfterEndOrderCheckSitos:
                    // Department only, default 0.
                    return DBAccess.GetAppSetting(Enum.GetName(typeof(AppSettingsItems), appSetting), 0, null, BOLibrary.CurrentDepartment, null);
                default:
                    // Callers must pass one of the members listed above; any other member throws.
                    throw new Exception("Unknown application setting!");
            }
        }

        /// <summary>
        /// Shorthand for InitializeCultureInfo(true), which reads the Language setting.
        /// </summary>
        public static void InitializeCultureInfo()
        {
            InitializeCultureInfo(true);
        }

        /// <summary>
        /// Chooses a language number as text, then sets LocLibrary.CultureInfo from it. Outside
        /// TicketCutter and TerminalInsideTruck the number comes from GetAppSetting(Language), or
        /// stays "0" when readDefault is false; those two applications read the member name stored
        /// under "Language" in DMSettings or TTSettings instead and ignore readDefault. Any
        /// exception in the outer block, such as a non-numeric language value, falls back to the
        /// current culture.
        /// </summary>
        public static void InitializeCultureInfo(bool readDefault)
        {
            try
            {
                // The fallback used when readDefault is false or a table lookup below fails.
                string lang = "0";
                if (EDLibrary.CurrentApplication != TelreTiaApplications.TicketCutter && EDLibrary.CurrentApplication != TelreTiaApplications.TerminalInsideTruck)
                {
                    if (readDefault)
                        lang = GetAppSetting(AppSettingsItems.Language).Value;
                }
                else if (EDLibrary.CurrentApplication == TelreTiaApplications.TicketCutter)
                    try
                    {
                        // The table holds a Languages member name, which is parsed and turned into
                        // its integer text so both sources reach the same switch. A missing key
                        // makes the Hashtable indexer return null and ToString throw; the empty
                        // catch keeps "0".
                        lang = (Convert.ToInt32((Languages)Enum.Parse(typeof(Languages), DMSettings["Language"].ToString()))).ToString();
                    }
                    catch
                    { }
                else if (EDLibrary.CurrentApplication == TelreTiaApplications.TerminalInsideTruck)
                    try
                    {
                        // Same conversion from TTSettings; its failures also leave "0".
                        lang = (Convert.ToInt32((Languages)Enum.Parse(typeof(Languages), TTSettings["Language"].ToString())).ToString());
                    }
                    catch
                    { }
                // int.Parse throws on text that is not a number, and the outer catch turns that
                // into the current culture.
                switch (int.Parse(lang))
                {
                    case (int)Languages.English:
                        LocLibrary.CultureInfo = new System.Globalization.CultureInfo("en-US");
                        break;
                    case (int)Languages.Norsk:
                        LocLibrary.CultureInfo = new System.Globalization.CultureInfo("nb-NO");
                        break;
                    case (int)Languages.Dansk:
                        LocLibrary.CultureInfo = new System.Globalization.CultureInfo("da-DK");
                        break;
                    case (int)Languages.Romana:
                        LocLibrary.CultureInfo = new System.Globalization.CultureInfo("ro-RO");
                        break;
                    case (int)Languages.Svenska:
                        LocLibrary.CultureInfo = new System.Globalization.CultureInfo("sv-SE");
                        break;
                    case (int)Languages.Polsku:
                        LocLibrary.CultureInfo = new System.Globalization.CultureInfo("pl-PL");
                        break;
                    case (int)Languages.Deutsch:
                        LocLibrary.CultureInfo = new System.Globalization.CultureInfo("de-DE");
                        break;
                    case (int)Languages.Pycckий:
                        LocLibrary.CultureInfo = new System.Globalization.CultureInfo("ru-RU");
                        break;
                    case (int)Languages.Français:
                        LocLibrary.CultureInfo = new System.Globalization.CultureInfo("fr-FR");
                        break;
                    case (int)Languages.Español:
                        LocLibrary.CultureInfo = new System.Globalization.CultureInfo("es-ES");
                        break;
                    case (int)Languages.Finnish:
                        LocLibrary.CultureInfo = new System.Globalization.CultureInfo("fi-FI");
                        break;
                    default:
                        // Numbers with no case here, including any Languages member not listed,
                        // keep the current culture.
                        LocLibrary.CultureInfo = CultureInfo.CurrentCulture;
                        break;

                }
            }
            catch (Exception)
            {
                // Also covers an exception from the GetAppSetting read above.
                LocLibrary.CultureInfo = CultureInfo.CurrentCulture;
            }
        }

        /// <summary>
        /// Returns true only when a request to the URL can be created and answered without an
        /// exception; a malformed or unsupported URL, a refused connection, a timeout or an HTTP
        /// error status, which GetResponse raises as WebException, all give false. The call blocks
        /// until the server answers or fails.
        /// </summary>
        public static bool ValidURL(string url)
        {
            bool isValid = false;
            try
            {
                WebRequest webRequest;
                WebResponse response;
                webRequest = WebRequest.Create(url);
                response = webRequest.GetResponse();
                // Closes the response so its connection is released; the body is never read.
                response.Close();
                isValid = true;
            }
            catch (Exception)
            {
            }
            return isValid;
        }

        public static bool Is64BitOS
        {
            // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one, so the result follows
            // the bitness of the running process.
            get { return IntPtr.Size == 8;}
        }

    }
}
