using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Cryptography;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors.Base.Designers;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.UIControls;
using Type = System.Type;

using TelreTia.Common.AppManagement;

using TelreTia.Common.Updater;
using TelreTia.Common.AxaptaWSClient;
using TelreTia.Common.Scanners;

namespace TelreTia.Common.Editors
{
    /// <summary>
    ///     Summary description for EDLibrary.
    /// </summary>
    public partial class EDLibrary
    {
        /// <summary>
        ///     Current Application
        /// </summary>
        public static TelreTiaApplications CurrentApplication;

        /// <summary>
        ///     Current User
        /// </summary>
        public static User CurrentUser;
        
        /// <summary>
        ///     Current Remote Order (if RemoteOrdersProcessing = 2)
        /// </summary>
        public static RemoteOrder CurrentRemoteOrder;

        /// <summary>
        ///     Main Dock Manager
        /// </summary>
        public static DockManager MainDockManager;

        /// <summary>
        /// 	Edited Orders Collections
        /// </summary>
        public static MainOrderEditorCollection EditedOrdersCollections;

        /// <summary>
        /// 	Picker Edited Order Lines Collection
        /// </summary>
        public static PickerMainOrderLineEditorCollection PickerEditedOrderLinesCollection;

        /// <summary>
        ///     Scale Weights Manager
        /// </summary>
        public static ScaleWeightsManager ScaleWeightsManager;

        /// <summary>
        ///  Moisture Reader Manager
        /// </summary>
        public static MoistureReaderManager MoistureReaderManager;

        /// <summary>
        ///     Default Unit Decimals
        /// </summary>
        public static int DefaultUnitDecimals;

        /// <summary>
        /// 	Default Unit Lab Decimals
        /// </summary>
        public static int DefaultUnitLabDecimals;

        /// <summary>
        ///     Default Currency Decimals
        /// </summary>
        public static int DefaultCurrencyDecimals;

        /// <summary>
        ///     Default Currency Symbol
        /// </summary>
        public static string DefaultCurrencySymbol;

        /// <summary>
        ///     Focus for the New Order Department Combo Box
        /// </summary>
        public static bool CurrentUserNewOrderDepartmentFocus;

        /// <summary>
        ///     Focus for the New Order Button
        /// </summary>
        public static bool CurrentUserNewOrderOrderFocus;

        /// <summary>
        ///     Focus for the New Weighing Button
        /// </summary>
        public static bool CurrentUserNewOrderWeighingFocus;

        /// <summary>
        ///     Show Prices ?
        /// </summary>
        public static bool ShowPrices;

        /// <summary>
        ///     Print Prices ?
        /// </summary>
        public static bool PrintPrices;

        /// <summary>
        ///     Show Department Running No ?
        /// </summary>
        public static bool ShowDepRunningNo;

        /// <summary>
        ///     Splash Screen
        /// </summary>
        public static SplashScreen SplashScreen;

        /// <summary>
        ///     Panel to stamp all the information messages
        /// </summary>
        private static Content InfoContent = null;

        /// <summary>
        ///     Timer for events every x minutes
        /// </summary>
        public static System.Threading.Timer AutoReportTimer;

        public static System.Threading.Timer EmailScheduledTicketsAndInvoiceTimer;

        public static HazardousWasteWSLibrary HazardousWasteClient;
        public static List<ANPRCamera> ANPRCameras;

        public static bool UseSecondaryEmailForInvoicing;

        public static void LoadSQLServers()
        {
            if (SQLServers == null)
            {
                var sw = new Stopwatch();
                sw.Start();
                SQLServers = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();
                sw.Stop();
                Debug.WriteLine(string.Format(@"Enumerating SQL Servers done in: {0} s", sw.Elapsed.TotalSeconds));
            }
        }
        
        /// <summary>
        ///     Loads the combo item with all the objects from a specified hashtable
        /// </summary>
        /// <param name="lst">
        ///     Combo/List box to load
        /// </param>
        /// <param name="de">
        ///     Dictionary Entry containing the data to load
        /// </param>
        /// <returns>
        ///     No Items for binding (Empty String / Language string)
        /// </returns>
        public static string LoadList(ListControl lst, DictionaryEntry[] de)
        {
            var noItemsForBinding = "";
            if (de.Length > 0)
            {
                lst.SuspendLayout();
                if (lst.GetType() == typeof(ComboBox)) ((ComboBox) lst).BeginUpdate();
                lst.DataSource = null;
                lst.DataSource = de;
                lst.DisplayMember = "Value";
                lst.ValueMember = "Key";
                if (lst.GetType() == typeof(ComboBox)) ((ComboBox) lst).EndUpdate();
                if (lst.GetType() == typeof(ComboBox)) ((ComboBox) lst).SelectedIndex = -1;
                else lst.SelectedIndex = 0;
                lst.ResumeLayout();
            }
            else
            {
                noItemsForBinding = "msg_no_items";
            }
            return noItemsForBinding;
        }

        /// <summary>
        ///     Check if a value is numeric
        /// </summary>
        /// <param name="s">
        ///     value to check
        /// </param>
        /// <returns>
        ///     True/False
        /// </returns>
        public static bool IsNumeric(string s)
        {
            try
            {
                if (s.EndsWith("-")) return false;
                decimal.Parse(s.Replace(' ', '*'));
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///     Check if three values are numeric
        /// </summary>
        /// <param name="s1">
        ///     Value 1
        /// </param>
        /// <param name="s2">
        ///     Value 2
        /// </param>
        /// <param name="s3">
        ///     Value 3
        /// </param>
        /// <returns>
        ///     True/False
        /// </returns>
        public static bool IsNumeric(string s1, string s2, string s3)
        {
            try
            {
                if (s1.EndsWith("-") || s2.EndsWith("-") || s3.EndsWith("-")) return false;
                decimal.Parse(s1.Replace(' ', '*'));
                decimal.Parse(s2.Replace(' ', '*'));
                decimal.Parse(s3.Replace(' ', '*'));
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///     Check if a value is integer
        /// </summary>
        /// <param name="s">
        ///     value to check
        /// </param>
        /// <returns>
        ///     True/False
        /// </returns>
        public static bool IsInteger(string s)
        {
            try
            {
                if (s.EndsWith("-")) return false;
                int.Parse(s.Replace(' ', '*'));
            }
            catch
            {
                return false;
            }
            return true;
        }

        public static bool IsLong(string s)
        {
            try
            {
                if (s.EndsWith("-")) return false;
                long.Parse(s.Replace(' ', '*'));
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///     Check if a value is numeric from invariant culture info
        /// </summary>
        /// <param name="s">
        ///     value to check
        /// </param>
        /// <returns>
        ///     True/False
        /// </returns>
        public static bool IsNumericFromInvariant(string s)
        {
            try
            {
                if (s.EndsWith("-")) return false;
                decimal.Parse(s.Replace(' ', '*'), CultureInfo.InvariantCulture);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///     Check if a value is a valid interval
        /// </summary>
        /// <param name="s">
        ///     value to check
        /// </param>
        /// <returns>
        ///     True/False
        /// </returns>
        public static bool IsNumericInterval(string s)
        {
            if (!s.Contains("-"))
            {
                return false;
            }
            else
            {
                // Get the start/end value
                string[] inter = s.Split("-".ToCharArray());
                if (inter.GetUpperBound(0) > 1) return false;

                // Verify each value
                foreach (var t in inter)
                {
                    if (!IsNumeric(t))
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 	Check if a object is Default for the application
        /// </summary>
        /// <param name="selectedObject">Selected Object</param>
        public static bool IsApplicationDefault(object selectedObject)
        {
            if (Debugger.IsAttached) return false;

            var isApplicationDefault = false;
            if (selectedObject is Unit)
            {
                isApplicationDefault = ((Unit)selectedObject).Remarks == "ApplicationDefault";
            }
            else if (selectedObject is Product)
            {
                isApplicationDefault = ((Product)selectedObject).ProductGroup.Remarks == "ApplicationDefault";
            }

            if (isApplicationDefault)
                MessageBox.Show(Properties.Resources.CannotEditOrDeleteApplicationDefaults, Properties.Resources.Warning,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return isApplicationDefault;
        }

        /// <summary>
        ///     Converts a Gray Scale bitmap to a color one
        /// </summary>
        /// <param name="bmp">
        ///     Gray Scale Bitmap
        /// </param>
        /// <param name="itemColor">
        ///     The Color to be applied
        /// </param>
        /// <returns>
        ///     The Bitmap with the Color
        /// </returns>
        public static Bitmap ItemIcon(Bitmap bmp, Color itemColor)
        {
            var img = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(img))
            {
                // Create a new Color Matrix ( Converter )
                float[][] colorMatrixElements = { 
											new float[] {1, 0, 0, 0, 0},	// red scaling factor of 1
											new float[] {0, 1, 0, 0, 0},    // green scaling factor of 1
											new float[] {0, 0, 1, 0, 0},    // blue scaling factor of 1
											new float[] {0, 0, 0, 0.98f, 0},  // alpha scaling factor of 0.98
											new float[] {0, 0, 0, 0, 1}};
                var converter = new ColorMatrix(colorMatrixElements);

                // Create the Image Attributes
                var attrib = new ImageAttributes();
                attrib.SetColorMatrix(converter, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                // Create the Brush
                Brush brush = new SolidBrush(itemColor);

                // Fill the rect
                g.FillRectangle(brush, new Rectangle(0, 0, 16, 16));

                // Draw the image ( converting it )
                g.DrawImage(bmp, new Rectangle(0, 0, 16, 16), 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, attrib);

                // Free resources
                g.Dispose();
            }
            return img;
        }

        /// <summary>
        ///     Add criteria to a collection according to an object type
        /// </summary>
        /// <param name="collection">
        ///     Collection to add the criteria
        /// </param>
        /// <param name="parentObject">
        ///     Parent Object
        /// </param>
        /// <param name="objectType">
        ///     Object Type
        /// </param>
        public static void AddCriteriaParentToCollection(GenericCollection collection, PersistentObject parentObject, Editors objectType)
        {
            // Verify asked object properties
            if (parentObject == null) return;

            switch (objectType)
            {
                case Editors.Departments:
                    collection.Criteria = collection.Criteria +
                        (collection.Criteria.Trim().Length > 0 ? " AND " : string.Empty) +
                        " CompanyID = " + parentObject.ID;
                    break;

                case Editors.PriceLists:
                case Editors.CreditLimits:
                    if (!ShareDataBetweenCompanies & !ShareClientsBetweenCompanies)
                        collection.Criteria = collection.Criteria +
                            (collection.Criteria.Trim().Length > 0 ? " AND " : string.Empty) +
                            " CompanyID = " + parentObject.ID;
                    break;

                case Editors.TransportZones:
                    collection.Criteria = collection.Criteria +
                        (collection.Criteria.Trim().Length > 0 ? " AND " : string.Empty) +
                        " CompanyID = " + parentObject.ID +
                        (DBAccess.GetAppSetting("RestrictedTransportZones", 0, BOLibrary.CurrentCompany, null, null).Value == "1" ? " AND DepartmentID = " + BOLibrary.CurrentDepartment.ID : string.Empty);
                    break;

                case Editors.Clients:
                case Editors.ClientGroups:
                    if (!ShareDataBetweenCompanies & !ShareClientsBetweenCompanies)
                        collection.Criteria = collection.Criteria +
                            (collection.Criteria.Trim().Length > 0 ? " AND " : string.Empty) +
                            " CompanyID = " + parentObject.ID;
                    break;

                case Editors.VehicleGroups:
                case Editors.Vehicles:
                    if (!ShareDataBetweenCompanies & !ShareVehiclesBetweenCompanies)
                        collection.Criteria = collection.Criteria +
                            (collection.Criteria.Trim().Length > 0 ? " AND " : string.Empty) +
                            " CompanyID = " + parentObject.ID;
                    break;

                case Editors.CardsView:
                    collection.Criteria = collection.Criteria +
                        (collection.Criteria.Trim().Length > 0 ? " AND " : string.Empty) +
                        " CompanyID = " + parentObject.ID;
                    break;

                case Editors.Products:
                case Editors.ProductTypes:
                case Editors.ProductGroups:
                    if (!ShareDataBetweenCompanies & !ShareProductsBetweenCompanies)
                        collection.Criteria = collection.Criteria +
                            (collection.Criteria.Trim().Length > 0 ? " AND " : string.Empty) +
                            " CompanyID = " + parentObject.ID;
                    break;

                case Editors.PriceListDetailsView:
                    collection.Criteria = collection.Criteria +
                        (collection.Criteria.Trim().Length > 0 ? " AND " : string.Empty) +
                        " PriceListID = " + parentObject.ID;
                    break;

                case Editors.ClientContactsCreditCards:
                    collection.Criteria = collection.Criteria +
                        (collection.Criteria.Trim().Length > 0 ? " AND " : string.Empty) +
                        " ClientContactID = " + parentObject.ID;
                    break;

                case Editors.ClientContacts:
                case Editors.Projects:
                    if (!(parentObject is Client))
                    {
                        if ((BOLibrary.CurrentApplication != TelreTiaApps.PickerApp))
                            collection.Criteria = collection.Criteria +
                                (collection.Criteria.Trim().Length > 0 ? " AND " : string.Empty) +
                                " (ClientID IS NULL OR NOT ProjectID IS NULL)";
                    }
                    else
                    {
                        if (objectType == Editors.Projects && CurrentApplication == TelreTiaApplications.WeighingSystem && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.BuySell)
                        {
                            collection.Criteria = collection.Criteria +
                                (collection.Criteria.Trim().Length > 0 ? " AND " : string.Empty) +
                                " ProjectSupplierID = " + parentObject.ID;

                        } else
                        {
                            collection.Criteria = collection.Criteria +
                                (collection.Criteria.Trim().Length > 0 ? " AND " : string.Empty) +
                                " ClientID = " + parentObject.ID;
                        }
                    }
                    break;

                case Editors.PostCodes:
                    collection.Criteria = collection.Criteria +
                        (collection.Criteria.Trim().Length > 0 ? " AND " : string.Empty) +
                        " RegionID = " + parentObject.ID;
                    break;

                case Editors.VehicleWeights:
					collection.Criteria = collection.Criteria +
						(collection.Criteria.Trim().Length > 0 ? " AND " : string.Empty) +
						" VehicleID = " + parentObject.ID;
					break;

				case Editors.OrdersView:
				case Editors.OrdersLabWetView:
				case Editors.OrdersLabDryView:
                    collection.Criteria = collection.Criteria +
                        (collection.Criteria.Trim().Length > 0 ? " AND " : string.Empty) +
                        (parentObject.GetType() == typeof (Company) ? " CompanyID = " : " DepartmentID = ") + parentObject.ID;
					break;

                case Editors.ProductSuppliersView:
                    if (parentObject is Product)
                        collection.Criteria = collection.Criteria +
                            (collection.Criteria.Trim().Length > 0 ? " AND " : string.Empty) +
                            " ProductID = " + parentObject.ID;
                    break;

                case Editors.PickerPriceListView:
                    collection.Criteria = collection.Criteria +
                        (collection.Criteria.Trim().Length > 0 ? " AND " : string.Empty) +
                        " ProductID = " + parentObject.ID;
                    break;

                case Editors.TransportRouteDetailsView:
                    collection.Criteria = collection.Criteria +
                        (collection.Criteria.Trim().Length > 0 ? " AND " : string.Empty) +
                        " TransportRouteID = " + parentObject.ID;
                    break;

                case Editors.StoragesView:
                    if (!ShareStoragesBetweenCompanies)
                        collection.Criteria = collection.Criteria +
                            (collection.Criteria.Trim().Length > 0 ? " AND " : string.Empty) +
                            " (CompanyID IS NULL OR CompanyID = " + parentObject.ID + ")";
                    if (UseInventory)
                        collection.Criteria += (collection.Criteria.Trim().Length > 0 ? " AND " : string.Empty) + "StorageType = 0";
                    break;

                case Editors.PostRegions: break;
                case Editors.Profiles: break;
                case Editors.Users: break;
                case Editors.Modules: break;
                case Editors.Parameters: break;
                case Editors.Reports: break;
                case Editors.PickerCaseView: break;
                case Editors.PickerOrderLinesView: break;
                case Editors.PickerGrouppedOrdersView: break;
                case Editors.Payments: break;
                case Editors.PaymentsView: break;
                case Editors.Designer: break;
                case Editors.ExternalOrders: break;
                case Editors.TransportRoutes: break;
            }
        }

        /// <summary>
        ///     Get the current user permission for a specific module
        /// </summary>
        /// <param name="editor">
        ///     Module
        /// </param>
        /// <returns>
        ///     Permission (None, Read or RW)
        /// </returns>
        public static Permissions GetPermission(Editors editor)
        {
            if (CurrentApplication == TelreTiaApplications.Picker | CurrentApplication == TelreTiaApplications.DeviceManager) return Permissions.Full;

            var collection = CurrentUser.GetPermissions(BOLibrary.CurrentDepartment.ID);

            foreach (ProfilePermission permission in collection)
                if (permission["ModuleID"].ValueAsInt32() == (int)editor)
                    return permission.Permission;
            return Permissions.Full;
        }

        /// <summary>
        ///     Get the current user permission for a specific module
        /// </summary>
        /// <param name="editor">
        ///     Module
        /// </param>
        /// <param name="department">
        ///     Department
        /// </param>
        /// <returns>
        ///     Permission (None, Read or RW)
        /// </returns>
        public static Permissions GetPermission(Editors editor, Department department)
        {
            if (CurrentApplication == TelreTiaApplications.Picker | CurrentApplication == TelreTiaApplications.DeviceManager) return Permissions.Full;

            var collection = CurrentUser.GetPermissions(department.ID);

            if (collection.Count == 0) return Permissions.None;

            foreach (ProfilePermission permission in collection)
                if (permission["ModuleID"].ValueAsInt32() == (int)editor)
                    return permission.Permission;
            return Permissions.Full;
        }

        /// <summary>
        ///     Load a combo box from an enum
        /// </summary>
        /// <param name="toCombo">
        ///     Combo box to load
        /// </param>
        /// <param name="fromEnum">
        ///     Enum Type
        /// </param>
        public static void LoadComboFromEnum(ref ACComboBox toCombo, Type fromEnum)
        {
            var list = new ArrayList();
            foreach (var value in Enum.GetNames(fromEnum))
                list.Add(new ACComboBoxItem((int) Enum.Parse(fromEnum, value), value));

            toCombo.DataSource = list;
        }

        /// <summary>
        ///     Load a combo box from an enum
        /// </summary>
        /// <param name="toCombo">
        ///     Combo box to load
        /// </param>
        /// <param name="fromEnum">
        ///     Enum Type
        /// </param>
        public static void LoadComboFromEnumLocalized(ref ACComboBox toCombo, Type fromEnum)
        {
            var list = new ArrayList();
            foreach (var value in Enum.GetNames(fromEnum))
                list.Add(new ACComboBoxItem((int) Enum.Parse(fromEnum, value), Properties.Resources.ResourceManager.GetString(value), value));

            toCombo.DataSource = list;
        }

        #region Orders Layout

        /// <summary>
        ///     Load the order layouts
        /// </summary>
        public static void LoadOrdersLayouts()
        {
            var collection = new GenericCollection("AppSettings");
            collection.Criteria = "RecordDeleted = 0 AND Name = 'OrderLayout' AND NOT ValueEx IS NULL";
            collection.ReadCollection();

            OrderLayouts.Clear();
            foreach (AppSetting setting in collection)
            {
                var layout = new OrderLayout();
                var sr = new StringReader(setting.ValueEx);
                layout.ReadXml(sr);
                OrderLayouts.Add(setting.Type + (setting.Department.IsNew ? string.Empty : "," + setting.Department.ID), layout);
            }
        }

        #endregion

        public static bool DuplicatedRefNo(Editors editor, PersistentObject obj, string refNo)
        {
            return DuplicatedRefNo(editor, obj, refNo, true);
        }

        /// <summary>
        /// Checks whether the ref no is already used by another record; an empty ref no is used by
        /// none (the editor's required-field check refuses it)
        /// </summary>
        /// <param name="editor"></param>
        /// <param name="obj"></param>
        /// <param name="refNo"></param>
        /// <param name="checkForCurrentCompany"></param>
        /// <returns></returns>
        public static bool DuplicatedRefNo(Editors editor, PersistentObject obj, string refNo, bool checkForCurrentCompany)
        {
            if (refNo.Trim().Length == 0)
                return false;
            var getList = new GenericCollection(editor.ToString());
            getList.Criteria = "RecordDeleted = 0 AND ID <> " + obj.ID
                + " AND RefNo = " + refNo;

            if (editor != Editors.CardsView)
            {
                if (editor == Editors.Clients || editor == Editors.ClientGroups)
                    getList.Criteria += !ShareDataBetweenCompanies & !ShareClientsBetweenCompanies & checkForCurrentCompany
                    ? " AND CompanyID = " + BOLibrary.CurrentCompany.ID : string.Empty;

                else if (editor == Editors.Vehicles || editor == Editors.VehicleGroups)
                    getList.Criteria += !ShareDataBetweenCompanies & !ShareVehiclesBetweenCompanies & checkForCurrentCompany
                    ? " AND CompanyID = " + BOLibrary.CurrentCompany.ID : string.Empty;

                else if (editor == Editors.Products || editor == Editors.ProductGroups || editor == Editors.ProductTypes)
                    getList.Criteria += !ShareDataBetweenCompanies & !ShareProductsBetweenCompanies & checkForCurrentCompany
                    ? " AND CompanyID = " + BOLibrary.CurrentCompany.ID : string.Empty;

                else if (editor == Editors.StoragesInv || editor == Editors.StoragesView)
                    getList.Criteria += UseInventory | (!ShareStoragesBetweenCompanies & checkForCurrentCompany) 
                    ? " AND CompanyID = " + BOLibrary.CurrentCompany.ID : string.Empty;

                else
                    getList.Criteria += !ShareDataBetweenCompanies & !ShareClientsBetweenCompanies & checkForCurrentCompany
                    ? " AND CompanyID = " + BOLibrary.CurrentCompany.ID : string.Empty;
            }
            else
            {
                getList.Criteria = getList.Criteria + " AND CompanyID = " + BOLibrary.CurrentCompany.ID;
                
                getList.Criteria += obj["DepartmentID"].ValueAsInt32() == 0
                        ? " AND DepartmentID IS NULL"
                        : " AND DepartmentID = " + obj["DepartmentID"].ValueAsInt32();
            }

            getList.ReadCollection(false);
            return getList.Count > 0;
        }

        /// <summary>
        ///     Update the Updater (TelreTia.Common.Updater)
        /// </summary>
        public static void UpdateUpdater(string downloadLocation)
        {
            try
            {
                var path = Application.StartupPath + "\\Update";
                var d = new DirectoryInfo(path);
                if (!d.Exists) d.Create();

                var uri = new Uri(downloadLocation + "/TelreTia.Common.Updater.exe");
                var wc = new WebClient();
                wc.DownloadFile(uri, path + "\\TelreTia.Common.Updater.exe");

                // Replace local updater
                var n1 = AssemblyName.GetAssemblyName(path + "\\TelreTia.Common.Updater.exe");
                var n2 = AssemblyName.GetAssemblyName(AppDomain.CurrentDomain.BaseDirectory + "\\TelreTia.Common.Updater.exe");
                if (n1.Version > n2.Version)
                {
                    File.Copy(path + "\\TelreTia.Common.Updater.exe", AppDomain.CurrentDomain.BaseDirectory + "\\TelreTia.Common.Updater.exe", true);
                    Thread.Sleep(1000);
                }
                
                // Delete update directory
                d.Delete(true);
            }
            catch (Exception) { return; }
        }

        /// <summary>
        ///     Check if there's a new version available
        /// </summary>
        /// <param name="exeVersion">
        ///     Current Version
        /// </param>
        /// <returns>
        ///     New update available ( Major.Minor )
        /// </returns>
        public static string UpdateAvailable(string remotePath, string exeVersion)
        {
            var wc = new WebClient();

            // Create the update directory
            var path = Application.StartupPath + "\\Update";
            var d = new DirectoryInfo(path);
            if (!d.Exists) d.Create();

            // Download new version deatails
            try { wc.DownloadFile(new Uri(remotePath + "/version.txt"), d.FullName + "\\version.txt"); }
            catch (WebException) { return string.Empty; }

            // Open the file
            var sr = new StreamReader(d.FullName + "\\version.txt");
            var fileContents = sr.ReadToEnd();
            var rows = fileContents.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            sr.Close();

            // Create System.Version objects of the new version and the current
            var cV = new Version(exeVersion);
            var nV = new Version(rows[0]);

            // Verify if there is a new version
            return nV > cV ? nV.Major + "." + nV.Minor : string.Empty;
        }

        /// <summary>
        ///     Display the information popup
        /// </summary>
        /// <param name="info">
        ///     Information to display
        /// </param>
        public static void DisplayInfoPopup(string info)
        {
            if (InfoContent == null || InfoContent.IsDisposed) InfoContent = new Content();
            if (info != null && !string.IsNullOrEmpty(info.Replace("\r\n", string.Empty)))
            {
                InfoContent.Controls.Clear();
                InfoContent.BoundsEx = new Rectangle(MainDockManager.PointToScreen(
                    new Point(MainDockManager.Location.X + 50, MainDockManager.Location.Y + 50)), new Size(250, 300));

                var tb = new TextBox {Multiline = true, Text = info.TrimStart("\r\n".ToCharArray())};
                tb.Font = new Font("MS Sans Serif", 10F, FontStyle.Bold);
                tb.ForeColor = Color.Red;
                tb.TabStop = false;
                InfoContent.Controls.Add(tb);
                tb.Dock = DockStyle.Fill;

                InfoContent.TabText = InfoContent.Text = Properties.Resources.Information;
                InfoContent.Show(MainDockManager, DockState.Float);
                MainDockManager.FindForm().Focus();
            }
            else
            {
                if (InfoContent != null) { InfoContent.Dispose(); InfoContent = null; }
            }
        }


        public static string GetAlternateTextFromExternalResources(string searchFor, string defaultValue)
        {
            try
            {
                if (!string.IsNullOrEmpty(UIControlsText))
                {
                    var allRecordLines = UIControlsText.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var record in allRecordLines)
                    {
                        if (record.StartsWith(searchFor) && record.Substring(searchFor.Length, 1) == "|")
                        {
                            var allRecords = record.Split('|');
                            foreach (var r in allRecords)
                            {
                                if (r.StartsWith(Thread.CurrentThread.CurrentUICulture.Name + ":")) return r.Replace(Thread.CurrentThread.CurrentUICulture.Name + ":", string.Empty);
                            }
                        }
                    }
                }
                return defaultValue;
            }
            catch (Exception)
            { return defaultValue; }
        }

    }
}
