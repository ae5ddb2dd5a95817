namespace Weighing_System.Properties {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Weighing_System.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap _030 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_030", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap _031 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_031", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add.
        /// </summary>
        internal static string Add {
            get { return ResourceManager.GetString("Add", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AddOrder {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AddOrder", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Acquire picture.
        /// </summary>
        internal static string AquirePicture {
            get { return ResourceManager.GetString("AquirePicture", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to stop the batch?.
        /// </summary>
        internal static string AreYouSureStopBatch {
            get { return ResourceManager.GetString("AreYouSureStopBatch", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete .
        /// </summary>
        internal static string AreYouSureYouWantToDelete {
            get { return ResourceManager.GetString("AreYouSureYouWantToDelete", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Batcher.
        /// </summary>
        internal static string Batcher {
            get { return ResourceManager.GetString("Batcher", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Camera.
        /// </summary>
        internal static string Camera {
            get { return ResourceManager.GetString("Camera", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cards.
        /// </summary>
        internal static string Cards {
            get { return ResourceManager.GetString("Cards", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Change storage.
        /// </summary>
        internal static string ChangeStorage {
            get { return ResourceManager.GetString("ChangeStorage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Check for updates.
        /// </summary>
        internal static string CheckForUpdates {
            get { return ResourceManager.GetString("CheckForUpdates", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Close all.
        /// </summary>
        internal static string CloseAll {
            get { return ResourceManager.GetString("CloseAll", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Company.
        /// </summary>
        internal static string Company {
            get { return ResourceManager.GetString("Company", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Completed.
        /// </summary>
        internal static string Completed {
            get { return ResourceManager.GetString("Completed", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Computer.
        /// </summary>
        internal static string Computer {
            get { return ResourceManager.GetString("Computer", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Current user.
        /// </summary>
        internal static string CurrentUser {
            get { return ResourceManager.GetString("CurrentUser", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Data1 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Data1", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Department.
        /// </summary>
        internal static string Department {
            get { return ResourceManager.GetString("Department", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disconnected.
        /// </summary>
        internal static string Disconnected {
            get { return ResourceManager.GetString("Disconnected", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to change the delivery?.
        /// </summary>
        internal static string DoYouWantToChangeDelivery {
            get { return ResourceManager.GetString("DoYouWantToChangeDelivery", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exit.
        /// </summary>
        internal static string Exit {
            get { return ResourceManager.GetString("Exit", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Finish.
        /// </summary>
        internal static string Finish {
            get { return ResourceManager.GetString("Finish", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        internal static string Help {
            get { return ResourceManager.GetString("Help", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        internal static string ICOHelp {
            get { return ResourceManager.GetString("ICOHelp", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The licence is on hold. Please contact your supplier..
        /// </summary>
        internal static string LicenseOnHold1 {
            get { return ResourceManager.GetString("LicenseOnHold1", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading.
        /// </summary>
        internal static string Loading {
            get { return ResourceManager.GetString("Loading", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manage connections.
        /// </summary>
        internal static string ManageConnections {
            get { return ResourceManager.GetString("ManageConnections", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to About.
        /// </summary>
        internal static string MenuAbout {
            get { return ResourceManager.GetString("MenuAbout", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Actions.
        /// </summary>
        internal static string MenuActions {
            get { return ResourceManager.GetString("MenuActions", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add new order.
        /// </summary>
        internal static string MenuAddNewOrder {
            get { return ResourceManager.GetString("MenuAddNewOrder", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Advanced.
        /// </summary>
        internal static string MenuAdvanced {
            get { return ResourceManager.GetString("MenuAdvanced", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Backup.
        /// </summary>
        internal static string MenuBackup {
            get { return ResourceManager.GetString("MenuBackup", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cards.
        /// </summary>
        internal static string MenuCards {
            get { return ResourceManager.GetString("MenuCards", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Client groups.
        /// </summary>
        internal static string MenuClientGroups {
            get { return ResourceManager.GetString("MenuClientGroups", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Clients.
        /// </summary>
        internal static string MenuClients {
            get { return ResourceManager.GetString("MenuClients", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Close all orders.
        /// </summary>
        internal static string MenuCloseAllOrders {
            get { return ResourceManager.GetString("MenuCloseAllOrders", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Companies.
        /// </summary>
        internal static string MenuCompanies {
            get { return ResourceManager.GetString("MenuCompanies", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Contents.
        /// </summary>
        internal static string MenuContents {
            get { return ResourceManager.GetString("MenuContents", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Credit limits.
        /// </summary>
        internal static string MenuCreditLimits {
            get { return ResourceManager.GetString("MenuCreditLimits", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Current department.
        /// </summary>
        internal static string MenuCurentDepartment {
            get { return ResourceManager.GetString("MenuCurentDepartment", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Current company.
        /// </summary>
        internal static string MenuCurrentCompany {
            get { return ResourceManager.GetString("MenuCurrentCompany", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exit.
        /// </summary>
        internal static string MenuExit {
            get { return ResourceManager.GetString("MenuExit", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Finish order.
        /// </summary>
        internal static string MenuFinishOrder {
            get { return ResourceManager.GetString("MenuFinishOrder", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to General.
        /// </summary>
        internal static string MenuGeneral {
            get { return ResourceManager.GetString("MenuGeneral", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        internal static string MenuHelp {
            get { return ResourceManager.GetString("MenuHelp", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log.
        /// </summary>
        internal static string MenuLog {
            get { return ResourceManager.GetString("MenuLog", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Modules.
        /// </summary>
        internal static string MenuModules {
            get { return ResourceManager.GetString("MenuModules", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Orders.
        /// </summary>
        internal static string MenuOrders {
            get { return ResourceManager.GetString("MenuOrders", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Parameters.
        /// </summary>
        internal static string MenuParameters {
            get { return ResourceManager.GetString("MenuParameters", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Post regions.
        /// </summary>
        internal static string MenuPostRegions {
            get { return ResourceManager.GetString("MenuPostRegions", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Price lists.
        /// </summary>
        internal static string MenuPriceLists {
            get { return ResourceManager.GetString("MenuPriceLists", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Print order.
        /// </summary>
        internal static string MenuPrintOrder {
            get { return ResourceManager.GetString("MenuPrintOrder", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Print order and send email.
        /// </summary>
        internal static string MenuPrintOrderAndSendEmail {
            get { return ResourceManager.GetString("MenuPrintOrderAndSendEmail", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Product groups.
        /// </summary>
        internal static string MenuProductGroups {
            get { return ResourceManager.GetString("MenuProductGroups", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Products.
        /// </summary>
        internal static string MenuProducts {
            get { return ResourceManager.GetString("MenuProducts", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Product types.
        /// </summary>
        internal static string MenuPRoductTypes {
            get { return ResourceManager.GetString("MenuPRoductTypes", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Profiles.
        /// </summary>
        internal static string MenuProfiles {
            get { return ResourceManager.GetString("MenuProfiles", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reports.
        /// </summary>
        internal static string MenuReports {
            get { return ResourceManager.GetString("MenuReports", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save all orders.
        /// </summary>
        internal static string MenuSaveAllOrders {
            get { return ResourceManager.GetString("MenuSaveAllOrders", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save order.
        /// </summary>
        internal static string MenuSaveOrder {
            get { return ResourceManager.GetString("MenuSaveOrder", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scales.
        /// </summary>
        internal static string MenuScales {
            get { return ResourceManager.GetString("MenuScales", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Security.
        /// </summary>
        internal static string MenuSecurity {
            get { return ResourceManager.GetString("MenuSecurity", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Settings.
        /// </summary>
        internal static string MenuSettings {
            get { return ResourceManager.GetString("MenuSettings", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Show orders.
        /// </summary>
        internal static string MenuShowOrders {
            get { return ResourceManager.GetString("MenuShowOrders", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to SQL query analyzer.
        /// </summary>
        internal static string MenuSQLQueryAnalyzer {
            get { return ResourceManager.GetString("MenuSQLQueryAnalyzer", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transport zones.
        /// </summary>
        internal static string MenuTransportZones {
            get { return ResourceManager.GetString("MenuTransportZones", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unfinish order.
        /// </summary>
        internal static string MenuUnFinishOrder {
            get { return ResourceManager.GetString("MenuUnFinishOrder", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Units.
        /// </summary>
        internal static string MenuUnits {
            get { return ResourceManager.GetString("MenuUnits", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Users.
        /// </summary>
        internal static string MenuUsers {
            get { return ResourceManager.GetString("MenuUsers", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Vehicle groups.
        /// </summary>
        internal static string MenuVehicleGroups {
            get { return ResourceManager.GetString("MenuVehicleGroups", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Vehicles.
        /// </summary>
        internal static string MenuVehicles {
            get { return ResourceManager.GetString("MenuVehicles", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to ZIP codes.
        /// </summary>
        internal static string MenuZIPCodes {
            get { return ResourceManager.GetString("MenuZIPCodes", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Moisture readers.
        /// </summary>
        internal static string MoistureReaders {
            get { return ResourceManager.GetString("MoistureReaders", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No database connection is available..
        /// </summary>
        internal static string msg_no_connection_available {
            get { return ResourceManager.GetString("msg_no_connection_available", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        internal static string Name {
            get { return ResourceManager.GetString("Name", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap new_wave {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("new_wave", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap new_welcome {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("new_welcome", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap new_welcome_bottom {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("new_welcome_bottom", resourceCulture); }
        }

        internal static global::System.Drawing.Icon note_view {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("note_view", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not ready.
        /// </summary>
        internal static string NotReady {
            get { return ResourceManager.GetString("NotReady", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The order has already been exported..
        /// </summary>
        internal static string OrderAlreadyExported {
            get { return ResourceManager.GetString("OrderAlreadyExported", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Orders.
        /// </summary>
        internal static string Orders {
            get { return ResourceManager.GetString("Orders", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Overloaded.
        /// </summary>
        internal static string Overloaded {
            get { return ResourceManager.GetString("Overloaded", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Parties.
        /// </summary>
        internal static string Parties {
            get { return ResourceManager.GetString("Parties", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Pause {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Pause", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pause batch.
        /// </summary>
        internal static string PauseBatch {
            get { return ResourceManager.GetString("PauseBatch", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Paused.
        /// </summary>
        internal static string Paused {
            get { return ResourceManager.GetString("Paused", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please check the reports URL settings..
        /// </summary>
        internal static string PleaseCheckReportsURLSettings {
            get { return ResourceManager.GetString("PleaseCheckReportsURLSettings", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Print.
        /// </summary>
        internal static string Print {
            get { return ResourceManager.GetString("Print", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Print invoice.
        /// </summary>
        internal static string PrintInvoiceTxt {
            get { return ResourceManager.GetString("PrintInvoiceTxt", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Print shipping notes.
        /// </summary>
        internal static string PrintShippingTxt {
            get { return ResourceManager.GetString("PrintShippingTxt", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Products.
        /// </summary>
        internal static string Products {
            get { return ResourceManager.GetString("Products", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Projects.
        /// </summary>
        internal static string Projects {
            get { return ResourceManager.GetString("Projects", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Project types.
        /// </summary>
        internal static string ProjectTypes2 {
            get { return ResourceManager.GetString("ProjectTypes2", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Question.
        /// </summary>
        internal static string Question {
            get { return ResourceManager.GetString("Question", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ready.
        /// </summary>
        internal static string Ready {
            get { return ResourceManager.GetString("Ready", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reports.
        /// </summary>
        internal static string Reports {
            get { return ResourceManager.GetString("Reports", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Reset {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Reset", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Resume batch.
        /// </summary>
        internal static string ResumeBatch {
            get { return ResourceManager.GetString("ResumeBatch", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        internal static string Save {
            get { return ResourceManager.GetString("Save", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save all.
        /// </summary>
        internal static string SaveAll {
            get { return ResourceManager.GetString("SaveAll", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scale.
        /// </summary>
        internal static string Scale {
            get { return ResourceManager.GetString("Scale", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scales.
        /// </summary>
        internal static string Scales {
            get { return ResourceManager.GetString("Scales", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Send receipt by e-mail.
        /// </summary>
        internal static string SendReceiptByEmail {
            get { return ResourceManager.GetString("SendReceiptByEmail", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Send receipt by SMS.
        /// </summary>
        internal static string SendReceiptBySMS {
            get { return ResourceManager.GetString("SendReceiptBySMS", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Settings.
        /// </summary>
        internal static string Settings {
            get { return ResourceManager.GetString("Settings", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Stable.
        /// </summary>
        internal static string Stable {
            get { return ResourceManager.GetString("Stable", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        internal static string Status {
            get { return ResourceManager.GetString("Status", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Stop batch.
        /// </summary>
        internal static string StopBatch {
            get { return ResourceManager.GetString("StopBatch", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Storages.
        /// </summary>
        internal static string Storages {
            get { return ResourceManager.GetString("Storages", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Support agreement.
        /// </summary>
        internal static string SUPPORT {
            get { return ResourceManager.GetString("SUPPORT", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap TelreTia_BackGround {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TelreTia_BackGround", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transport routes.
        /// </summary>
        internal static string TransportRoutes {
            get { return ResourceManager.GetString("TransportRoutes", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Treatment codes.
        /// </summary>
        internal static string TreatementCodes {
            get { return ResourceManager.GetString("TreatementCodes", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unfinish.
        /// </summary>
        internal static string Unfinish {
            get { return ResourceManager.GetString("Unfinish", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unloading.
        /// </summary>
        internal static string Unloading {
            get { return ResourceManager.GetString("Unloading", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unstable.
        /// </summary>
        internal static string Unstable {
            get { return ResourceManager.GetString("Unstable", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        internal static string Value {
            get { return ResourceManager.GetString("Value", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Vehicles.
        /// </summary>
        internal static string Vehicles {
            get { return ResourceManager.GetString("Vehicles", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap videocamera {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("videocamera", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap videocamera_pause {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("videocamera_pause", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap videocamera_run {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("videocamera_run", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to View.
        /// </summary>
        internal static string ViewMenu {
            get { return ResourceManager.GetString("ViewMenu", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        internal static string Warning {
            get { return ResourceManager.GetString("Warning", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The weighing has not been exported..
        /// </summary>
        internal static string WeighingNotExported {
            get { return ResourceManager.GetString("WeighingNotExported", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Weighing System.
        /// </summary>
        internal static string WeighingSystem {
            get { return ResourceManager.GetString("WeighingSystem", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Working.
        /// </summary>
        internal static string Working {
            get { return ResourceManager.GetString("Working", resourceCulture); }
        }
    }
}
