using System;
using System.Configuration;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Cryptography;
using TelreTia.Common.Editors;

namespace TelreTia.Common.UIControls
{
    /// <summary>
    /// State and helpers of the main program: the main dock panel, the current company and
    /// department, the schema file and the settings applied after login or a department change.
    /// </summary>
    public static class AppLibrary
    {
        private static DockManager m_MainDockManager;
        private static string m_DatabaseStructureFile;

        /// <summary>
        /// The dock panel of the main window.
        /// </summary>
        public static DockManager MainDockManager
        {
            get { return m_MainDockManager; }
            set { m_MainDockManager = value; }
        }

        /// <summary>
        /// Full path of DBStructure.xsd beside the program, or null when the file is missing.
        /// </summary>
        public static string DatabaseStructureFile
        {
            get { return m_DatabaseStructureFile; }
            set { m_DatabaseStructureFile = value; }
        }

        public static Company CurrentCompany
        {
            get { return BOLibrary.CurrentCompany; }
            set { BOLibrary.CurrentCompany = value; }
        }

        public static Department CurrentDepartment
        {
            get { return BOLibrary.CurrentDepartment; }
            set { BOLibrary.CurrentDepartment = value; }
        }

        /// <summary>
        /// Address of the web reports, empty when none is set for the company or application.
        /// </summary>
        public static string ReportsURL
        {
            get { return EDLibrary.GetAppSetting(AppSettingsItems.ReportsURL).Value ?? string.Empty; }
        }

        /// <summary>
        /// Picks the company and department the logged-in user works in: the one used last, else
        /// the user's default department, else the first one the user has rights in.
        /// </summary>
        public static void LoadSettings()
        {
            User user = EDLibrary.CurrentUser;
            Department department = new Department();
            if (user.CurrentDepartmentID.HasValue && user.CurrentDepartmentID.Value > 0)
                department.Read(user.CurrentDepartmentID.Value);
            if (department.IsNew && !user.DefaultDepartment.IsNew)
                department = user.DefaultDepartment;
            // Else the first department of the first company the user has rights in.
            GenericCollection companies = department.IsNew ? User.GetCompanies(user.ID) : null;
            GenericCollection departments = companies == null ? null : User.GetDepartments(user.ID, ((Company)companies[0]).ID);
            if (departments != null)
                department = (Department)departments[0];

            if (!department.IsNew)
            {
                CurrentDepartment = department;
                CurrentCompany = department.Company;
            }
        }

        /// <summary>
        /// Applies the settings of the current department: the database unit (AppDBUnit), the
        /// display unit (AppUnit), this computer's cash drawer and the ticket requirements.
        /// </summary>
        public static void SetApplicationSettings()
        {
            Unit databaseUnit = new Unit();
            databaseUnit.Read(Convert.ToInt32(DBAccess.GetDBSettings(0, "AppDBUnit", "1")));
            BOLibrary.DatabaseMU = databaseUnit;

            Unit currentUnit = new Unit();
            currentUnit.Read(Convert.ToInt32(DBAccess.GetAppSetting("AppUnit", databaseUnit.ID, null, CurrentDepartment, null).Value));
            BOLibrary.CurrentMU = currentUnit;
            // Weights are shown and typed with the department's DisplayUnitDecimals (AppUnitDecimals; -1 when
            // unset, then the 2 the setting declares as its default)
            int unitDecimals = Convert.ToInt32(DBAccess.GetAppSetting("AppUnitDecimals", -1, null, CurrentDepartment, null).Value);
            EDLibrary.DefaultUnitDecimals = unitDecimals < 0 ? 2 : unitDecimals;
            // Prices are shown and typed with the settings' DisplayPriceDecimals (AppCurrencyDecimals, 2 when unset)
            EDLibrary.DefaultCurrencyDecimals = Convert.ToInt32(EDLibrary.GetAppSetting(AppSettingsItems.AppCurrencyDecimals).Value);

            // The unit prices are shown per (AppUnitPriceUnit, as the settings' DisplayUnitPriceUnit), else per database unit.
            BOLibrary.DiplayUnitPriceUnit = new Unit();
            BOLibrary.DiplayUnitPriceUnit.Read(Convert.ToInt32(DBAccess.GetAppSetting("AppUnitPriceUnit", databaseUnit.ID, null, null, null).Value));

            // The cash drawer of this computer (machine setting CashDrawer, 0 for none); callers
            // test CashDrawer.ID != 0.
            BOLibrary.CashDrawer = new CashDrawer();
            int cashDrawerID = Convert.ToInt32(DBAccess.GetAppSetting("CashDrawer", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value);
            if (cashDrawerID > 0)
                BOLibrary.CashDrawer.Read(cashDrawerID);

            // What follows a finished ticket: receipt e-mail and SMS, the daily e-mail to the
            // department at its hour (from the last day sent), the FDLE report, split loads
            // (department settings), and this computer's invoice and shipping-note printing.
            EDLibrary.SendReceiptByEmail = Convert.ToBoolean(DBAccess.GetAppSetting("SendMail", false, null, CurrentDepartment, null).Value);
            EDLibrary.SendMediaByEmail = Convert.ToBoolean(DBAccess.GetAppSetting("SendMediaByMail", false, null, CurrentDepartment, null).Value);
            EDLibrary.SendReceiptBySMS = Convert.ToBoolean(DBAccess.GetAppSetting("SendSMS", false, null, CurrentDepartment, null).Value);
            EDLibrary.SendDailyEmail = DepartmentFlag("SendTicketsAtTheEndOfDay", 0);
            EDLibrary.SendEmailToDepartament = Convert.ToBoolean(DBAccess.GetAppSetting("SendDailyMailToDepartment", false, null, CurrentDepartment, null).Value);
            EDLibrary.HourToSendEmail = DBAccess.GetAppSetting("HourToSendEmail", "00:00", null, CurrentDepartment, null).Value;
            DateTime lastDateSent;
            EDLibrary.LastDateSent = DateTime.TryParse(DBAccess.GetAppSetting("LastDateSent", string.Empty, null, CurrentDepartment, null).Value, out lastDateSent) ? lastDateSent : new DateTime(2000, 1, 1, 12, 8, 26);
            EDLibrary.PrintFDLEReport = DepartmentFlag("PrintFDLEReport", 0);
            EDLibrary.UseSplitLoads = DepartmentFlag("UseSplitLoads", 0);
            EDLibrary.InvoicePrinterActivated = Convert.ToInt32(DBAccess.GetAppSetting("InvoicePrintStatus", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value) != 0;
            EDLibrary.ShippingNotesPrinterActivated = Convert.ToInt32(DBAccess.GetAppSetting("ShippingNotesPrintStatus", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value) != 0;
            // The lists' date columns, with the setting's own default.
            EDLibrary.CustomDateFormat = DBAccess.GetAppSetting("CustomDateFormat", "dd-MM-yyyy HH:mm", null, null, null).Value;

            // What a ticket needs before it can be finished: the department's *Required
            // settings, with the defaults the department settings use.
            BOLibrary.CustomerRequired = DepartmentFlag("CustomerRequired", 1);
            BOLibrary.FacialImageRequired = DepartmentFlag("FacialImageRequired", 0);
            BOLibrary.FingerprintRequired = DepartmentFlag("FingerprintRequired", 0);
            BOLibrary.NotesRequired = DepartmentFlag("NotesRequired", 0);
            BOLibrary.ProductDescRequired = DepartmentFlag("ProductDescRequired", 0);
            BOLibrary.ProductGroupRequired = DepartmentFlag("ProductGroupRequired", 0);
            BOLibrary.ProductImageRequired = DepartmentFlag("ProductImageRequired", 0);
            BOLibrary.ProductRequired = DepartmentFlag("ProductRequired", 1);
            BOLibrary.SellerAddressRequired = DepartmentFlag("SellerAddressRequired", 0);
            BOLibrary.SellerDOBRequired = DepartmentFlag("SellerDOBRequired", 0);
            BOLibrary.SellerDriversLicenseNumberRequired = DepartmentFlag("SellerDriversLicenseNumberRequired", 0);
            BOLibrary.SellerEmployerPhoneNumberRequired = DepartmentFlag("SellerEmployerPhoneNumberRequired", 0);
            BOLibrary.SellerEmployerRequired = DepartmentFlag("SellerEmployerRequired", 0);
            BOLibrary.SellerEthnicityRequired = DepartmentFlag("SellerEthnicityRequired", 0);
            BOLibrary.SellerEyeColorRequired = DepartmentFlag("SellerEyeColorRequired", 0);
            BOLibrary.SellerGenderRequired = DepartmentFlag("SellerGenderRequired", 0);
            BOLibrary.SellerHairColorRequired = DepartmentFlag("SellerHairColorRequired", 0);
            BOLibrary.SellerHeightRequired = DepartmentFlag("SellerHeightRequired", 0);
            BOLibrary.SellerMarksRequired = DepartmentFlag("SellerMarksRequired", 0);
            BOLibrary.SellerPhoneNumberRequired = DepartmentFlag("SellerPhoneNumberRequired", 0);
            BOLibrary.SellerRequired = DepartmentFlag("SellerRequired", 0);
            BOLibrary.SellerValidDriversLicenseRequired = DepartmentFlag("SellerValidDriversLicenseRequired", 0);
            BOLibrary.SellerWeightRequired = DepartmentFlag("SellerWeightRequired", 0);
            BOLibrary.SignatureRequired = DepartmentFlag("SignatureRequired", 0);
            BOLibrary.VehicleColorRequired = DepartmentFlag("VehicleColorRequired", 0);
            BOLibrary.VehicleGroupRequired = DepartmentFlag("VehicleGroupRequired", 0);
            BOLibrary.VehicleMakeRequired = DepartmentFlag("VehicleMakeRequired", 0);
            BOLibrary.VehicleModelRequired = DepartmentFlag("VehicleModelRequired", 0);
            BOLibrary.VehicleRequired = DepartmentFlag("VehicleRequired", 1);
            BOLibrary.VehicleStateRequired = DepartmentFlag("VehicleStateRequired", 0);
            BOLibrary.VehicleYearRequired = DepartmentFlag("VehicleYearRequired", 0);

            // The department's transaction export format and file (the order list's Export), the
            // shared media folder (reports), and the ERP integration its ExportType names, chosen
            // as the terminal chooses it (none for the types the terminal does not list).
            EDLibrary.StaticExportFormat = DBAccess.GetAppSetting("StaticExportFormat", string.Empty, null, CurrentDepartment, null).Value;
            EDLibrary.StaticExportFile = DBAccess.GetAppSetting("StaticExportFile", string.Empty, null, CurrentDepartment, null).Value;
            BOLibrary.MediaPath = BOLibrary.GetMediaPath(ManagerLibrary.ComputerNameInRealEnvironment);
            Order order = new Order { Department = CurrentDepartment };
            TelreTia.Common.RemoteOrders.RemoteOrder remoteOrder = null;
            TelreTia.Devices.TerminalProgram.SetProgramType(CurrentDepartment.ExportType, ref order, ref remoteOrder);
            EDLibrary.CurrentRemoteOrder = remoteOrder;
        }

        /// <summary>
        /// A Yes/No setting of the current department (stored as 0 or 1).
        /// </summary>
        internal static bool DepartmentFlag(string settingName, int defaultValue)
        {
            return Convert.ToInt32(DBAccess.GetAppSetting(settingName, defaultValue, null, CurrentDepartment, null).Value) != 0;
        }

        /// <summary>
        /// Lets every open window apply the current user's permissions.
        /// </summary>
        public static void SetApplicationSecurity()
        {
            if (m_MainDockManager == null)
                return;
            foreach (IDockContent content in m_MainDockManager.Contents)
            {
                if (content is IUICustomize)
                    ((IUICustomize)content).UpdateSecurity();
            }
        }

        /// <summary>
        /// Opens the list of the given editor as a docked window, under the parent the main window gives the
        /// list when it restores its layout (MainForm.GetContentFromPersistString): the current company, or the
        /// current department for the orders, the order list under each of its menu names and as the start's weighing queue. The lists' filters
        /// build their conditions only under a parent.
        /// </summary>
        public static void ShowSelector(TelreTia.Common.Editors.Editors selector)
        {
            // The barcode scanner has no list: it opens the scanner window, as the settings' Scan does.
            if (selector == TelreTia.Common.Editors.Editors.BarcodeScanner)
            {
                TelreTia.Common.Scanners.ScannerForm scannerForm = new TelreTia.Common.Scanners.ScannerForm();
                scannerForm.BoundsEx = new System.Drawing.Rectangle(new System.Drawing.Point(500, 100), new System.Drawing.Size(465, 282));
                scannerForm.Show(m_MainDockManager);
                return;
            }
            if (selector == TelreTia.Common.Editors.Editors.SearchOrders || selector == TelreTia.Common.Editors.Editors.Orders || selector == TelreTia.Common.Editors.Editors.Order
                || selector == TelreTia.Common.Editors.Editors.WeighingQueue)
                selector = TelreTia.Common.Editors.Editors.OrdersView;
            TelreTia.Common.DBEngine.PersistentObject parent = null;
            switch (selector)
            {
                case TelreTia.Common.Editors.Editors.Departments:
                case TelreTia.Common.Editors.Editors.PriceLists:
                case TelreTia.Common.Editors.Editors.VehicleGroups:
                case TelreTia.Common.Editors.Editors.Vehicles:
                case TelreTia.Common.Editors.Editors.CardsView:
                case TelreTia.Common.Editors.Editors.Products:
                case TelreTia.Common.Editors.Editors.ProductGroups:
                case TelreTia.Common.Editors.Editors.ProductTypes:
                case TelreTia.Common.Editors.Editors.ClientGroups:
                case TelreTia.Common.Editors.Editors.Clients:
                case TelreTia.Common.Editors.Editors.CreditLimits:
                case TelreTia.Common.Editors.Editors.TransportZones:
                    parent = CurrentCompany;
                    break;
                case TelreTia.Common.Editors.Editors.OrdersView:
                    parent = CurrentDepartment;
                    break;
            }
            Selector.ShowSelector(selector, m_MainDockManager, parent, false, true, true);
        }

        /// <summary>
        /// Reloads the open external orders list, if any.
        /// </summary>
        public static void RefreshExternalOrderList()
        {
            if (m_MainDockManager == null)
                return;
            foreach (IDockContent content in m_MainDockManager.Contents)
            {
                ObjectSelectorForm selectorForm = content as ObjectSelectorForm;
                if (selectorForm != null && selectorForm.SelectorControl.ObjectType == TelreTia.Common.Editors.Editors.ExternalOrders)
                    selectorForm.SelectorControl.RefreshFindObjects();
            }
        }

        /// <summary>
        /// Connects the device-manager socket clients of this computer and routes what they
        /// receive to the handler (kept in EventBandler so that it can be removed again). The
        /// clients the device libraries opened for their scales, terminals and readers keep their
        /// own handlers.
        /// </summary>
        public static void InitializeSockets(SocketMessageEventHandler handler)
        {
            System.Collections.ArrayList deviceClients = new System.Collections.ArrayList(ManagerLibrary.SocketClients.Values);
            ManagerLibrary.InitializeSocketClients("DeviceManagerIPs");
            foreach (SocketClient client in ManagerLibrary.SocketClients.Values)
            {
                if (deviceClients.Contains(client))
                    continue;
                if (client.EventBandler != null)
                    client.DataReceived -= client.EventBandler;
                client.DataReceived += client.EventBandler = handler;
            }
        }

        /// <summary>
        /// The connections the connectivity service returned, their connection strings decrypted.
        /// </summary>
        public static ConnectionStringSettingsCollection ConvertToConnectionStringSettingsCollection(SerializableConnectionString[] connections)
        {
            ConnectionStringSettingsCollection result = new ConnectionStringSettingsCollection();
            Encryptor encryptor = new Encryptor();
            foreach (SerializableConnectionString connection in connections)
                result.Add(new ConnectionStringSettings(connection.Name, encryptor.Decrypt(connection.ConnectionString), connection.ProviderName));
            return result;
        }
    }
}
