//------------------------------------------------------------------------------
// Strongly-typed resource class of TelreTia.Devices.Terminal: the names this assembly uses.
// The RFID part's Resources holds the Terminal texts; its designer documents none of them, so the
// texts are those of its Resources.resx, for a few names the doc comments of the Editors,
// BatchController, Batcher, Camera and Scale parts,
// and for the names found in neither the words of the name.
//------------------------------------------------------------------------------

namespace TelreTia.Devices.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TelreTia.Devices.Properties.Resources", typeof(Resources).Assembly);
                    // Names are looked up by other spellings too: TerminalForm lists Directions.Weighin
                    // and Weighout with the WeighIn and WeighOut texts (a resource name is unique
                    // whatever its case).
                    temp.IgnoreCase = true;
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Abort weighing.
        /// </summary>
        internal static string AbortWeighing {
            get {
                return ResourceManager.GetString("AbortWeighing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add.
        /// </summary>
        internal static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Another terminal job is in progress.
        /// </summary>
        internal static string AnotherTerminalJobIsInProgress {
            get {
                return ResourceManager.GetString("AnotherTerminalJobIsInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ANPR btn test.
        /// </summary>
        internal static string ANPRBtnTest {
            get {
                return ResourceManager.GetString("ANPRBtnTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ANPR clear.
        /// </summary>
        internal static string ANPRClear {
            get {
                return ResourceManager.GetString("ANPRClear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ANPR not found.
        /// </summary>
        internal static string ANPRNotFound {
            get {
                return ResourceManager.GetString("ANPRNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ANPR parameters.
        /// </summary>
        internal static string ANPRParameters {
            get {
                return ResourceManager.GetString("ANPRParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ANPR plates found.
        /// </summary>
        internal static string ANPRPlatesFound {
            get {
                return ResourceManager.GetString("ANPRPlatesFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ANPR test.
        /// </summary>
        internal static string ANPRTest {
            get {
                return ResourceManager.GetString("ANPRTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete this item?.
        /// </summary>
        internal static string AreYouSureYouWantToDeleteThisItem {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto start.
        /// </summary>
        internal static string AutoStart {
            get {
                return ResourceManager.GetString("AutoStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto weighing.
        /// </summary>
        internal static string AutoWeighing {
            get {
                return ResourceManager.GetString("AutoWeighing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Available steps.
        /// </summary>
        internal static string AvailableSteps {
            get {
                return ResourceManager.GetString("AvailableSteps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Batch is running.
        /// </summary>
        internal static string BatchIsRunning {
            get {
                return ResourceManager.GetString("BatchIsRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Belongs project.
        /// </summary>
        internal static string BelongsProject {
            get {
                return ResourceManager.GetString("BelongsProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Both.
        /// </summary>
        internal static string Both {
            get {
                return ResourceManager.GetString("Both", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Busy.
        /// </summary>
        internal static string Busy {
            get {
                return ResourceManager.GetString("Busy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cant abort weighing now.
        /// </summary>
        internal static string CantAbortWeighingNow {
            get {
                return ResourceManager.GetString("CantAbortWeighingNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card has a weigh in.
        /// </summary>
        internal static string CardHasAWeighIn {
            get {
                return ResourceManager.GetString("CardHasAWeighIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card no used to weigh in.
        /// </summary>
        internal static string CardNoUsedToWeighIn {
            get {
                return ResourceManager.GetString("CardNoUsedToWeighIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card reader lock.
        /// </summary>
        internal static string CardReaderLock {
            get {
                return ResourceManager.GetString("CardReaderLock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card reader unlock.
        /// </summary>
        internal static string CardReaderUnlock {
            get {
                return ResourceManager.GetString("CardReaderUnlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card was not initialized.
        /// </summary>
        internal static string CardWasNotInitialized {
            get {
                return ResourceManager.GetString("CardWasNotInitialized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Char codes.
        /// </summary>
        internal static string CharCodes {
            get {
                return ResourceManager.GetString("CharCodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Class.
        /// </summary>
        internal static string Class {
            get {
                return ResourceManager.GetString("Class", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client.
        /// </summary>
        internal static string Client {
            get {
                return ResourceManager.GetString("Client", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client does not.
        /// </summary>
        internal static string ClientDoesNot {
            get {
                return ResourceManager.GetString("ClientDoesNot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client group.
        /// </summary>
        internal static string ClientGroup {
            get {
                return ResourceManager.GetString("ClientGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        internal static string Close1 {
            get {
                return ResourceManager.GetString("Close1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Commands.
        /// </summary>
        internal static string Commands {
            get {
                return ResourceManager.GetString("Commands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comm. Type.
        /// </summary>
        internal static string CommType {
            get {
                return ResourceManager.GetString("CommType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Communication Type.
        /// </summary>
        internal static string CommunicationType {
            get {
                return ResourceManager.GetString("CommunicationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Computer working.
        /// </summary>
        internal static string ComputerWorking {
            get {
                return ResourceManager.GetString("ComputerWorking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Computer working gardiane.
        /// </summary>
        internal static string ComputerWorkingGardiane {
            get {
                return ResourceManager.GetString("ComputerWorkingGardiane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm Delete.
        /// </summary>
        internal static string ConfirmDelete {
            get {
                return ResourceManager.GetString("ConfirmDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        internal static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to County.
        /// </summary>
        internal static string County {
            get {
                return ResourceManager.GetString("County", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current character.
        /// </summary>
        internal static string CurrentCharacter {
            get {
                return ResourceManager.GetString("CurrentCharacter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cursor positioning.
        /// </summary>
        internal static string CursorPositioning {
            get {
                return ResourceManager.GetString("CursorPositioning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Definition.
        /// </summary>
        internal static string Definition {
            get {
                return ResourceManager.GetString("Definition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        internal static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delivered.
        /// </summary>
        internal static string Delivered {
            get {
                return ResourceManager.GetString("Delivered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Department.
        /// </summary>
        internal static string Department {
            get {
                return ResourceManager.GetString("Department", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Department.
        /// </summary>
        internal static string Department1 {
            get {
                return ResourceManager.GetString("Department1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Details.
        /// </summary>
        internal static string Details {
            get {
                return ResourceManager.GetString("Details", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device Status.
        /// </summary>
        internal static string DeviceStatus {
            get {
                return ResourceManager.GetString("DeviceStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direction.
        /// </summary>
        internal static string Direction {
            get {
                return ResourceManager.GetString("Direction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disconnected.
        /// </summary>
        internal static string Disconnected {
            get {
                return ResourceManager.GetString("Disconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display area.
        /// </summary>
        internal static string DisplayArea {
            get {
                return ResourceManager.GetString("DisplayArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to stop device ?.
        /// </summary>
        internal static string DoYouWantToStopDevice {
            get {
                return ResourceManager.GetString("DoYouWantToStopDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drive out of scale.
        /// </summary>
        internal static string DriveOutOfScale {
            get {
                return ResourceManager.GetString("DriveOutOfScale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drive out of scale bank.
        /// </summary>
        internal static string DriveOutOfScaleBank1 {
            get {
                return ResourceManager.GetString("DriveOutOfScaleBank1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drive out of scale bank.
        /// </summary>
        internal static string DriveOutOfScaleBank2 {
            get {
                return ResourceManager.GetString("DriveOutOfScaleBank2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drive out of scale gardiane.
        /// </summary>
        internal static string DriveOutOfScaleGardiane {
            get {
                return ResourceManager.GetString("DriveOutOfScaleGardiane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drive out of scale no card.
        /// </summary>
        internal static string DriveOutOfScaleNoCard {
            get {
                return ResourceManager.GetString("DriveOutOfScaleNoCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drive to next terminal.
        /// </summary>
        internal static string DriveToNextTerminal {
            get {
                return ResourceManager.GetString("DriveToNextTerminal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fail to read.
        /// </summary>
        internal static string FailToRead {
            get {
                return ResourceManager.GetString("FailToRead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Name.
        /// </summary>
        internal static string FileName {
            get {
                return ResourceManager.GetString("FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First weighing.
        /// </summary>
        internal static string FirstWeighing {
            get {
                return ResourceManager.GetString("FirstWeighing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Free deliver quantity left.
        /// </summary>
        internal static string FreeDeliverQuantityLeft {
            get {
                return ResourceManager.GetString("FreeDeliverQuantityLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Free deliver transactions left.
        /// </summary>
        internal static string FreeDeliverTransactionsLeft {
            get {
                return ResourceManager.GetString("FreeDeliverTransactionsLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Free quantity.
        /// </summary>
        internal static string FreeQuantity {
            get {
                return ResourceManager.GetString("FreeQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Free transactions.
        /// </summary>
        internal static string FreeTransactions {
            get {
                return ResourceManager.GetString("FreeTransactions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General.
        /// </summary>
        internal static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Go to home.
        /// </summary>
        internal static string GoToHome {
            get {
                return ResourceManager.GetString("GoToHome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hardware Setup.
        /// </summary>
        internal static string HardwareSetup {
            get {
                return ResourceManager.GetString("HardwareSetup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Haulier.
        /// </summary>
        internal static string Haulier {
            get {
                return ResourceManager.GetString("Haulier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HEX reader.
        /// </summary>
        internal static string HEXReader {
            get {
                return ResourceManager.GetString("HEXReader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Idle.
        /// </summary>
        internal static string Idle {
            get {
                return ResourceManager.GetString("Idle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In.
        /// </summary>
        internal static string In {
            get {
                return ResourceManager.GetString("In", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inbound.
        /// </summary>
        internal static string Inbound {
            get {
                return ResourceManager.GetString("Inbound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inbound outbound.
        /// </summary>
        internal static string Inbound_Outbound {
            get {
                return ResourceManager.GetString("Inbound_Outbound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In out.
        /// </summary>
        internal static string InOut {
            get {
                return ResourceManager.GetString("InOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid card number.
        /// </summary>
        internal static string InvalidCardNumber {
            get {
                return ResourceManager.GetString("InvalidCardNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid input.
        /// </summary>
        internal static string InvalidInput {
            get {
                return ResourceManager.GetString("InvalidInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IP address:.
        /// </summary>
        internal static string IPAddress {
            get {
                return ResourceManager.GetString("IPAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is not registered.
        /// </summary>
        internal static string IsNotRegistered {
            get {
                return ResourceManager.GetString("IsNotRegistered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is not valid.
        /// </summary>
        internal static string IsNotValid {
            get {
                return ResourceManager.GetString("IsNotValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Items.
        /// </summary>
        internal static string Items {
            get {
                return ResourceManager.GetString("Items", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keyboard alphanumeric mode.
        /// </summary>
        internal static string KeyboardAlphanumericMode {
            get {
                return ResourceManager.GetString("KeyboardAlphanumericMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keyboard lock.
        /// </summary>
        internal static string KeyboardLock {
            get {
                return ResourceManager.GetString("KeyboardLock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keyboard numeric mode.
        /// </summary>
        internal static string KeyboardNumericMode {
            get {
                return ResourceManager.GetString("KeyboardNumericMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keyboard unlock.
        /// </summary>
        internal static string KeyboardUnlock {
            get {
                return ResourceManager.GetString("KeyboardUnlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last saved date.
        /// </summary>
        internal static string LastSavedDate {
            get {
                return ResourceManager.GetString("LastSavedDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading....
        /// </summary>
        internal static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max weight exceeded.
        /// </summary>
        internal static string MaxWeightExceeded {
            get {
                return ResourceManager.GetString("MaxWeightExceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min credit.
        /// </summary>
        internal static string MinCredit {
            get {
                return ResourceManager.GetString("MinCredit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min load.
        /// </summary>
        internal static string MinLoad {
            get {
                return ResourceManager.GetString("MinLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min price.
        /// </summary>
        internal static string MinPrice {
            get {
                return ResourceManager.GetString("MinPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modify.
        /// </summary>
        internal static string Modify {
            get {
                return ResourceManager.GetString("Modify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Net price.
        /// </summary>
        internal static string NetPrice {
            get {
                return ResourceManager.GetString("NetPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New terminal.
        /// </summary>
        internal static string NewTerminal {
            get {
                return ResourceManager.GetString("NewTerminal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order.
        /// </summary>
        internal static string Order {
            get {
                return ResourceManager.GetString("Order", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order already used.
        /// </summary>
        internal static string OrderAlreadyUsed {
            get {
                return ResourceManager.GetString("OrderAlreadyUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target Qty.
        /// </summary>
        internal static string Ordered {
            get {
                return ResourceManager.GetString("Ordered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order no.
        /// </summary>
        internal static string OrderNo {
            get {
                return ResourceManager.GetString("OrderNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Or not configured.
        /// </summary>
        internal static string OrNotConfigured {
            get {
                return ResourceManager.GetString("OrNotConfigured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Out.
        /// </summary>
        internal static string Out {
            get {
                return ResourceManager.GetString("Out", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outbound.
        /// </summary>
        internal static string Outbound {
            get {
                return ResourceManager.GetString("Outbound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Out of order.
        /// </summary>
        internal static string OutOfOrder {
            get {
                return ResourceManager.GetString("OutOfOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overloaded.
        /// </summary>
        internal static string Overloaded {
            get {
                return ResourceManager.GetString("Overloaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payer.
        /// </summary>
        internal static string Payer {
            get {
                return ResourceManager.GetString("Payer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment.
        /// </summary>
        internal static string Payment {
            get {
                return ResourceManager.GetString("Payment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Payment type.
        /// </summary>
        internal static string PaymentType {
            get {
                return ResourceManager.GetString("PaymentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check card removed.
        /// </summary>
        internal static string PleaseCheckCardRemoved {
            get {
                return ResourceManager.GetString("PleaseCheckCardRemoved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please try again.
        /// </summary>
        internal static string PleaseTryAgain {
            get {
                return ResourceManager.GetString("PleaseTryAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please use exit terminal.
        /// </summary>
        internal static string PleaseUseExitTerminal {
            get {
                return ResourceManager.GetString("PleaseUseExitTerminal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please use middle terminal.
        /// </summary>
        internal static string PleaseUseMiddleTerminal {
            get {
                return ResourceManager.GetString("PleaseUseMiddleTerminal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please wait.
        /// </summary>
        internal static string PleaseWait {
            get {
                return ResourceManager.GetString("PleaseWait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press continue.
        /// </summary>
        internal static string PressContinue {
            get {
                return ResourceManager.GetString("PressContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press continue to finish.
        /// </summary>
        internal static string PressContinueToFinish {
            get {
                return ResourceManager.GetString("PressContinueToFinish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press continue to pay.
        /// </summary>
        internal static string PressContinueToPay {
            get {
                return ResourceManager.GetString("PressContinueToPay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press continue to pay.
        /// </summary>
        internal static string PressContinueToPay2 {
            get {
                return ResourceManager.GetString("PressContinueToPay2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press enter.
        /// </summary>
        internal static string PressEnter {
            get {
                return ResourceManager.GetString("PressEnter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press enter when done.
        /// </summary>
        internal static string PressEnterWhenDone {
            get {
                return ResourceManager.GetString("PressEnterWhenDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Press OK.
        /// </summary>
        internal static string PressOK {
            get {
                return ResourceManager.GetString("PressOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print control.
        /// </summary>
        internal static string PrintControl {
            get {
                return ResourceManager.GetString("PrintControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print control copy.
        /// </summary>
        internal static string PrintControlCopy {
            get {
                return ResourceManager.GetString("PrintControlCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print error.
        /// </summary>
        internal static string PrintError {
            get {
                return ResourceManager.GetString("PrintError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print error busy.
        /// </summary>
        internal static string PrintErrorBusy {
            get {
                return ResourceManager.GetString("PrintErrorBusy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Printing.
        /// </summary>
        internal static string Printing {
            get {
                return ResourceManager.GetString("Printing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print interval.
        /// </summary>
        internal static string PrintInterval {
            get {
                return ResourceManager.GetString("PrintInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print preview.
        /// </summary>
        internal static string PrintPreview {
            get {
                return ResourceManager.GetString("PrintPreview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product.
        /// </summary>
        internal static string Product {
            get {
                return ResourceManager.GetString("Product", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Program steps.
        /// </summary>
        internal static string ProgramSteps {
            get {
                return ResourceManager.GetString("ProgramSteps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project.
        /// </summary>
        internal static string Project {
            get {
                return ResourceManager.GetString("Project", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project type.
        /// </summary>
        internal static string ProjectType {
            get {
                return ResourceManager.GetString("ProjectType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Query for cursor position.
        /// </summary>
        internal static string QueryForCursorPosition {
            get {
                return ResourceManager.GetString("QueryForCursorPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ready.
        /// </summary>
        internal static string Ready {
            get {
                return ResourceManager.GetString("Ready", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receipt area.
        /// </summary>
        internal static string ReceiptArea {
            get {
                return ResourceManager.GetString("ReceiptArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receipt clear.
        /// </summary>
        internal static string ReceiptClear {
            get {
                return ResourceManager.GetString("ReceiptClear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receipt copy.
        /// </summary>
        internal static string ReceiptCopy {
            get {
                return ResourceManager.GetString("ReceiptCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receipt print.
        /// </summary>
        internal static string ReceiptPrint {
            get {
                return ResourceManager.GetString("ReceiptPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receipt print test.
        /// </summary>
        internal static string ReceiptPrintTest {
            get {
                return ResourceManager.GetString("ReceiptPrintTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset.
        /// </summary>
        internal static string Reset1 {
            get {
                return ResourceManager.GetString("Reset1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset printer.
        /// </summary>
        internal static string ResetPrinter {
            get {
                return ResourceManager.GetString("ResetPrinter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        internal static string Save1 {
            get {
                return ResourceManager.GetString("Save1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scale.
        /// </summary>
        internal static string Scale {
            get {
                return ResourceManager.GetString("Scale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scale is missing.
        /// </summary>
        internal static string ScaleIsMissing {
            get {
                return ResourceManager.GetString("ScaleIsMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Second weighing.
        /// </summary>
        internal static string SecondWeighing {
            get {
                return ResourceManager.GetString("SecondWeighing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seller.
        /// </summary>
        internal static string Seller {
            get {
                return ResourceManager.GetString("Seller", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send now.
        /// </summary>
        internal static string SendNow {
            get {
                return ResourceManager.GetString("SendNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send transactions.
        /// </summary>
        internal static string SendTransactions {
            get {
                return ResourceManager.GetString("SendTransactions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shipment not exists or not valid.
        /// </summary>
        internal static string ShipmentNotExistsOrNotValid {
            get {
                return ResourceManager.GetString("ShipmentNotExistsOrNotValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show device.
        /// </summary>
        internal static string ShowDevice {
            get {
                return ResourceManager.GetString("ShowDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site closed.
        /// </summary>
        internal static string SiteClosed {
            get {
                return ResourceManager.GetString("SiteClosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Split weighing.
        /// </summary>
        internal static string SplitWeighing {
            get {
                return ResourceManager.GetString("SplitWeighing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stable timer.
        /// </summary>
        internal static string StableTimer {
            get {
                return ResourceManager.GetString("StableTimer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Start {
            get {
                object obj = ResourceManager.GetObject("Start", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        internal static string Start1 {
            get {
                return ResourceManager.GetString("Start1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adjustment weight.
        /// </summary>
        internal static string StepMessage_AdjustmentWeight21 {
            get {
                return ResourceManager.GetString("StepMessage_AdjustmentWeight21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adjustment weight.
        /// </summary>
        internal static string StepMessage_AdjustmentWeight22 {
            get {
                return ResourceManager.GetString("StepMessage_AdjustmentWeight22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Batch order.
        /// </summary>
        internal static string StepMessage_BatchOrder1 {
            get {
                return ResourceManager.GetString("StepMessage_BatchOrder1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Batch order.
        /// </summary>
        internal static string StepMessage_BatchOrder2 {
            get {
                return ResourceManager.GetString("StepMessage_BatchOrder2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Batch order.
        /// </summary>
        internal static string StepMessage_BatchOrder3 {
            get {
                return ResourceManager.GetString("StepMessage_BatchOrder3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card.
        /// </summary>
        internal static string StepMessage_Card1 {
            get {
                return ResourceManager.GetString("StepMessage_Card1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card.
        /// </summary>
        internal static string StepMessage_Card2 {
            get {
                return ResourceManager.GetString("StepMessage_Card2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card.
        /// </summary>
        internal static string StepMessage_Card3 {
            get {
                return ResourceManager.GetString("StepMessage_Card3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card.
        /// </summary>
        internal static string StepMessage_Card4 {
            get {
                return ResourceManager.GetString("StepMessage_Card4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card.
        /// </summary>
        internal static string StepMessage_Card5 {
            get {
                return ResourceManager.GetString("StepMessage_Card5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card.
        /// </summary>
        internal static string StepMessage_Card6 {
            get {
                return ResourceManager.GetString("StepMessage_Card6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card payment.
        /// </summary>
        internal static string StepMessage_CardPayment {
            get {
                return ResourceManager.GetString("StepMessage_CardPayment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose destination.
        /// </summary>
        internal static string StepMessage_ChooseDestination1 {
            get {
                return ResourceManager.GetString("StepMessage_ChooseDestination1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose destination.
        /// </summary>
        internal static string StepMessage_ChooseDestination3 {
            get {
                return ResourceManager.GetString("StepMessage_ChooseDestination3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose destination.
        /// </summary>
        internal static string StepMessage_ChooseDestination4 {
            get {
                return ResourceManager.GetString("StepMessage_ChooseDestination4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client.
        /// </summary>
        internal static string StepMessage_Client1 {
            get {
                return ResourceManager.GetString("StepMessage_Client1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client.
        /// </summary>
        internal static string StepMessage_Client2 {
            get {
                return ResourceManager.GetString("StepMessage_Client2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client group.
        /// </summary>
        internal static string StepMessage_ClientGroup1 {
            get {
                return ResourceManager.GetString("StepMessage_ClientGroup1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client group.
        /// </summary>
        internal static string StepMessage_ClientGroup2 {
            get {
                return ResourceManager.GetString("StepMessage_ClientGroup2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client prohibited.
        /// </summary>
        internal static string StepMessage_ClientProhibited1 {
            get {
                return ResourceManager.GetString("StepMessage_ClientProhibited1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client prohibited.
        /// </summary>
        internal static string StepMessage_ClientProhibited2 {
            get {
                return ResourceManager.GetString("StepMessage_ClientProhibited2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to County.
        /// </summary>
        internal static string StepMessage_County1 {
            get {
                return ResourceManager.GetString("StepMessage_County1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to County.
        /// </summary>
        internal static string StepMessage_County2 {
            get {
                return ResourceManager.GetString("StepMessage_County2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cubic.
        /// </summary>
        internal static string StepMessage_Cubic1 {
            get {
                return ResourceManager.GetString("StepMessage_Cubic1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cubic.
        /// </summary>
        internal static string StepMessage_Cubic2 {
            get {
                return ResourceManager.GetString("StepMessage_Cubic2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cubic.
        /// </summary>
        internal static string StepMessage_Cubic3 {
            get {
                return ResourceManager.GetString("StepMessage_Cubic3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delivery note.
        /// </summary>
        internal static string StepMessage_DeliveryNote1 {
            get {
                return ResourceManager.GetString("StepMessage_DeliveryNote1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delivery note.
        /// </summary>
        internal static string StepMessage_DeliveryNote2 {
            get {
                return ResourceManager.GetString("StepMessage_DeliveryNote2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Department.
        /// </summary>
        internal static string StepMessage_Department1 {
            get {
                return ResourceManager.GetString("StepMessage_Department1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Department.
        /// </summary>
        internal static string StepMessage_Department2 {
            get {
                return ResourceManager.GetString("StepMessage_Department2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Department replication.
        /// </summary>
        internal static string StepMessage_DepartmentReplication1 {
            get {
                return ResourceManager.GetString("StepMessage_DepartmentReplication1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Department replication.
        /// </summary>
        internal static string StepMessage_DepartmentReplication2 {
            get {
                return ResourceManager.GetString("StepMessage_DepartmentReplication2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Haulier.
        /// </summary>
        internal static string StepMessage_Haulier1 {
            get {
                return ResourceManager.GetString("StepMessage_Haulier1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Haulier.
        /// </summary>
        internal static string StepMessage_Haulier2 {
            get {
                return ResourceManager.GetString("StepMessage_Haulier2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inventory direction.
        /// </summary>
        internal static string StepMessage_InventoryDirection1 {
            get {
                return ResourceManager.GetString("StepMessage_InventoryDirection1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inventory direction.
        /// </summary>
        internal static string StepMessage_InventoryDirection2 {
            get {
                return ResourceManager.GetString("StepMessage_InventoryDirection2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inventory storage.
        /// </summary>
        internal static string StepMessage_InventoryStorage1 {
            get {
                return ResourceManager.GetString("StepMessage_InventoryStorage1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inventory storage.
        /// </summary>
        internal static string StepMessage_InventoryStorage2 {
            get {
                return ResourceManager.GetString("StepMessage_InventoryStorage2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notes.
        /// </summary>
        internal static string StepMessage_Notes11 {
            get {
                return ResourceManager.GetString("StepMessage_Notes11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notes.
        /// </summary>
        internal static string StepMessage_Notes12 {
            get {
                return ResourceManager.GetString("StepMessage_Notes12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notes.
        /// </summary>
        internal static string StepMessage_Notes21 {
            get {
                return ResourceManager.GetString("StepMessage_Notes21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notes.
        /// </summary>
        internal static string StepMessage_Notes22 {
            get {
                return ResourceManager.GetString("StepMessage_Notes22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ordered quantity.
        /// </summary>
        internal static string StepMessage_OrderedQuantity21 {
            get {
                return ResourceManager.GetString("StepMessage_OrderedQuantity21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ordered quantity.
        /// </summary>
        internal static string StepMessage_OrderedQuantity22 {
            get {
                return ResourceManager.GetString("StepMessage_OrderedQuantity22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ordered quantity.
        /// </summary>
        internal static string StepMessage_OrderedQuantity23 {
            get {
                return ResourceManager.GetString("StepMessage_OrderedQuantity23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order no.
        /// </summary>
        internal static string StepMessage_OrderNo1 {
            get {
                return ResourceManager.GetString("StepMessage_OrderNo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order no.
        /// </summary>
        internal static string StepMessage_OrderNo2 {
            get {
                return ResourceManager.GetString("StepMessage_OrderNo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product.
        /// </summary>
        internal static string StepMessage_Product1 {
            get {
                return ResourceManager.GetString("StepMessage_Product1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product.
        /// </summary>
        internal static string StepMessage_Product2 {
            get {
                return ResourceManager.GetString("StepMessage_Product2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product.
        /// </summary>
        internal static string StepMessage_Product3 {
            get {
                return ResourceManager.GetString("StepMessage_Product3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product prohibited.
        /// </summary>
        internal static string StepMessage_ProductProhibited1 {
            get {
                return ResourceManager.GetString("StepMessage_ProductProhibited1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product prohibited.
        /// </summary>
        internal static string StepMessage_ProductProhibited2 {
            get {
                return ResourceManager.GetString("StepMessage_ProductProhibited2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project.
        /// </summary>
        internal static string StepMessage_Project1 {
            get {
                return ResourceManager.GetString("StepMessage_Project1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project.
        /// </summary>
        internal static string StepMessage_Project2 {
            get {
                return ResourceManager.GetString("StepMessage_Project2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project type.
        /// </summary>
        internal static string StepMessage_ProjectType1 {
            get {
                return ResourceManager.GetString("StepMessage_ProjectType1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project type.
        /// </summary>
        internal static string StepMessage_ProjectType2 {
            get {
                return ResourceManager.GetString("StepMessage_ProjectType2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project type.
        /// </summary>
        internal static string StepMessage_ProjectType3 {
            get {
                return ResourceManager.GetString("StepMessage_ProjectType3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project type.
        /// </summary>
        internal static string StepMessage_ProjectType4 {
            get {
                return ResourceManager.GetString("StepMessage_ProjectType4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Public haulier.
        /// </summary>
        internal static string StepMessage_PublicHaulier1 {
            get {
                return ResourceManager.GetString("StepMessage_PublicHaulier1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Public haulier.
        /// </summary>
        internal static string StepMessage_PublicHaulier2 {
            get {
                return ResourceManager.GetString("StepMessage_PublicHaulier2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Public notes.
        /// </summary>
        internal static string StepMessage_PublicNotes1 {
            get {
                return ResourceManager.GetString("StepMessage_PublicNotes1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Public notes.
        /// </summary>
        internal static string StepMessage_PublicNotes2 {
            get {
                return ResourceManager.GetString("StepMessage_PublicNotes2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Public trailer.
        /// </summary>
        internal static string StepMessage_PublicTrailer1 {
            get {
                return ResourceManager.GetString("StepMessage_PublicTrailer1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Public trailer.
        /// </summary>
        internal static string StepMessage_PublicTrailer2 {
            get {
                return ResourceManager.GetString("StepMessage_PublicTrailer2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Public vehicle.
        /// </summary>
        internal static string StepMessage_PublicVehicle1 {
            get {
                return ResourceManager.GetString("StepMessage_PublicVehicle1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Public vehicle.
        /// </summary>
        internal static string StepMessage_PublicVehicle2 {
            get {
                return ResourceManager.GetString("StepMessage_PublicVehicle2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Public weighing.
        /// </summary>
        internal static string StepMessage_PublicWeighing1 {
            get {
                return ResourceManager.GetString("StepMessage_PublicWeighing1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Public weighing.
        /// </summary>
        internal static string StepMessage_PublicWeighing2 {
            get {
                return ResourceManager.GetString("StepMessage_PublicWeighing2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receipt destination.
        /// </summary>
        internal static string StepMessage_ReceiptDestination1 {
            get {
                return ResourceManager.GetString("StepMessage_ReceiptDestination1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receipt destination.
        /// </summary>
        internal static string StepMessage_ReceiptDestination2 {
            get {
                return ResourceManager.GetString("StepMessage_ReceiptDestination2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receipt destination.
        /// </summary>
        internal static string StepMessage_ReceiptDestination3 {
            get {
                return ResourceManager.GetString("StepMessage_ReceiptDestination3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send receipt.
        /// </summary>
        internal static string StepMessage_SendReceipt1 {
            get {
                return ResourceManager.GetString("StepMessage_SendReceipt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send receipt.
        /// </summary>
        internal static string StepMessage_SendReceipt2 {
            get {
                return ResourceManager.GetString("StepMessage_SendReceipt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send receipt.
        /// </summary>
        internal static string StepMessage_SendReceipt3 {
            get {
                return ResourceManager.GetString("StepMessage_SendReceipt3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send receipt.
        /// </summary>
        internal static string StepMessage_SendReceipt4 {
            get {
                return ResourceManager.GetString("StepMessage_SendReceipt4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shimpent.
        /// </summary>
        internal static string StepMessage_Shimpent {
            get {
                return ResourceManager.GetString("StepMessage_Shimpent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shimpent load.
        /// </summary>
        internal static string StepMessage_ShimpentLoad {
            get {
                return ResourceManager.GetString("StepMessage_ShimpentLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shimpent order.
        /// </summary>
        internal static string StepMessage_ShimpentOrder {
            get {
                return ResourceManager.GetString("StepMessage_ShimpentOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shimpent order location.
        /// </summary>
        internal static string StepMessage_ShimpentOrderLocation {
            get {
                return ResourceManager.GetString("StepMessage_ShimpentOrderLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Storage.
        /// </summary>
        internal static string StepMessage_Storage1 {
            get {
                return ResourceManager.GetString("StepMessage_Storage1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Storage.
        /// </summary>
        internal static string StepMessage_Storage2 {
            get {
                return ResourceManager.GetString("StepMessage_Storage2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supplier.
        /// </summary>
        internal static string StepMessage_Supplier1 {
            get {
                return ResourceManager.GetString("StepMessage_Supplier1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supplier.
        /// </summary>
        internal static string StepMessage_Supplier2 {
            get {
                return ResourceManager.GetString("StepMessage_Supplier2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supplier product code.
        /// </summary>
        internal static string StepMessage_SupplierProductCode1 {
            get {
                return ResourceManager.GetString("StepMessage_SupplierProductCode1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supplier product code.
        /// </summary>
        internal static string StepMessage_SupplierProductCode2 {
            get {
                return ResourceManager.GetString("StepMessage_SupplierProductCode2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supplier project.
        /// </summary>
        internal static string StepMessage_SupplierProject1 {
            get {
                return ResourceManager.GetString("StepMessage_SupplierProject1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supplier project.
        /// </summary>
        internal static string StepMessage_SupplierProject2 {
            get {
                return ResourceManager.GetString("StepMessage_SupplierProject2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supply weight.
        /// </summary>
        internal static string StepMessage_SupplyWeight {
            get {
                return ResourceManager.GetString("StepMessage_SupplyWeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tara.
        /// </summary>
        internal static string StepMessage_Tara1 {
            get {
                return ResourceManager.GetString("StepMessage_Tara1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tara.
        /// </summary>
        internal static string StepMessage_Tara2 {
            get {
                return ResourceManager.GetString("StepMessage_Tara2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle.
        /// </summary>
        internal static string StepMessage_Vehicle1 {
            get {
                return ResourceManager.GetString("StepMessage_Vehicle1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle.
        /// </summary>
        internal static string StepMessage_Vehicle2 {
            get {
                return ResourceManager.GetString("StepMessage_Vehicle2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wait for trailer.
        /// </summary>
        internal static string StepMessage_WaitForTrailer1 {
            get {
                return ResourceManager.GetString("StepMessage_WaitForTrailer1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wait for trailer.
        /// </summary>
        internal static string StepMessage_WaitForTrailer2 {
            get {
                return ResourceManager.GetString("StepMessage_WaitForTrailer2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weighing on step.
        /// </summary>
        internal static string StepMessage_WeighingOnStep {
            get {
                return ResourceManager.GetString("StepMessage_WeighingOnStep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weighing trailer.
        /// </summary>
        internal static string StepMessage_WeighingTrailer1 {
            get {
                return ResourceManager.GetString("StepMessage_WeighingTrailer1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weighing trailer.
        /// </summary>
        internal static string StepMessage_WeighingTrailer2 {
            get {
                return ResourceManager.GetString("StepMessage_WeighingTrailer2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weighing truck.
        /// </summary>
        internal static string StepMessage_WeighingTruck1 {
            get {
                return ResourceManager.GetString("StepMessage_WeighingTruck1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weighing truck.
        /// </summary>
        internal static string StepMessage_WeighingTruck2 {
            get {
                return ResourceManager.GetString("StepMessage_WeighingTruck2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zone km.
        /// </summary>
        internal static string StepMessage_ZoneKm1 {
            get {
                return ResourceManager.GetString("StepMessage_ZoneKm1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zone km.
        /// </summary>
        internal static string StepMessage_ZoneKm2 {
            get {
                return ResourceManager.GetString("StepMessage_ZoneKm2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Stop {
            get {
                object obj = ResourceManager.GetObject("Stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop.
        /// </summary>
        internal static string Stop1 {
            get {
                return ResourceManager.GetString("Stop1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Storage.
        /// </summary>
        internal static string Storage {
            get {
                return ResourceManager.GetString("Storage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supplier.
        /// </summary>
        internal static string Supplier {
            get {
                return ResourceManager.GetString("Supplier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template.
        /// </summary>
        internal static string Template {
            get {
                return ResourceManager.GetString("Template", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terminal.
        /// </summary>
        internal static string Terminal {
            get {
                return ResourceManager.GetString("Terminal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First weight.
        /// </summary>
        internal static string Terminal_FirstWeight {
            get {
                return ResourceManager.GetString("Terminal_FirstWeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Second weight.
        /// </summary>
        internal static string Terminal_SecondWeight {
            get {
                return ResourceManager.GetString("Terminal_SecondWeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terminal area.
        /// </summary>
        internal static string TerminalArea {
            get {
                return ResourceManager.GetString("TerminalArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terminal class.
        /// </summary>
        internal static string TerminalClass {
            get {
                return ResourceManager.GetString("TerminalClass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terminal class description.
        /// </summary>
        internal static string TerminalClassDescription {
            get {
                return ResourceManager.GetString("TerminalClassDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terminal class name.
        /// </summary>
        internal static string TerminalClassName {
            get {
                return ResourceManager.GetString("TerminalClassName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Batch started.
        /// </summary>
        internal static string TerminalMessage_BatchStarted1 {
            get {
                return ResourceManager.GetString("TerminalMessage_BatchStarted1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Batch started.
        /// </summary>
        internal static string TerminalMessage_BatchStarted2 {
            get {
                return ResourceManager.GetString("TerminalMessage_BatchStarted2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client group not exist.
        /// </summary>
        internal static string TerminalMessage_ClientGroupNotExist1 {
            get {
                return ResourceManager.GetString("TerminalMessage_ClientGroupNotExist1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client group not exist.
        /// </summary>
        internal static string TerminalMessage_ClientGroupNotExist2 {
            get {
                return ResourceManager.GetString("TerminalMessage_ClientGroupNotExist2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client not exist.
        /// </summary>
        internal static string TerminalMessage_ClientNotExist1 {
            get {
                return ResourceManager.GetString("TerminalMessage_ClientNotExist1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client not exist.
        /// </summary>
        internal static string TerminalMessage_ClientNotExist2 {
            get {
                return ResourceManager.GetString("TerminalMessage_ClientNotExist2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to County not exist.
        /// </summary>
        internal static string TerminalMessage_CountyNotExist1 {
            get {
                return ResourceManager.GetString("TerminalMessage_CountyNotExist1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to County not exist.
        /// </summary>
        internal static string TerminalMessage_CountyNotExist2 {
            get {
                return ResourceManager.GetString("TerminalMessage_CountyNotExist2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Customer credit.
        /// </summary>
        internal static string TerminalMessage_CustomerCredit1 {
            get {
                return ResourceManager.GetString("TerminalMessage_CustomerCredit1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Customer credit.
        /// </summary>
        internal static string TerminalMessage_CustomerCredit2 {
            get {
                return ResourceManager.GetString("TerminalMessage_CustomerCredit2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database disconnected.
        /// </summary>
        internal static string TerminalMessage_DatabaseDisconnected1 {
            get {
                return ResourceManager.GetString("TerminalMessage_DatabaseDisconnected1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database disconnected.
        /// </summary>
        internal static string TerminalMessage_DatabaseDisconnected2 {
            get {
                return ResourceManager.GetString("TerminalMessage_DatabaseDisconnected2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deparment not exist.
        /// </summary>
        internal static string TerminalMessage_DeparmentNotExist1 {
            get {
                return ResourceManager.GetString("TerminalMessage_DeparmentNotExist1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deparment not exist.
        /// </summary>
        internal static string TerminalMessage_DeparmentNotExist2 {
            get {
                return ResourceManager.GetString("TerminalMessage_DeparmentNotExist2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Haulier not exist.
        /// </summary>
        internal static string TerminalMessage_HaulierNotExist1 {
            get {
                return ResourceManager.GetString("TerminalMessage_HaulierNotExist1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Haulier not exist.
        /// </summary>
        internal static string TerminalMessage_HaulierNotExist2 {
            get {
                return ResourceManager.GetString("TerminalMessage_HaulierNotExist2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient funds.
        /// </summary>
        internal static string TerminalMessage_InsufficientFunds {
            get {
                return ResourceManager.GetString("TerminalMessage_InsufficientFunds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load not accepted.
        /// </summary>
        internal static string TerminalMessage_LoadNotAccepted1 {
            get {
                return ResourceManager.GetString("TerminalMessage_LoadNotAccepted1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load not accepted.
        /// </summary>
        internal static string TerminalMessage_LoadNotAccepted2 {
            get {
                return ResourceManager.GetString("TerminalMessage_LoadNotAccepted2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not allowed.
        /// </summary>
        internal static string TerminalMessage_NotAllowed1 {
            get {
                return ResourceManager.GetString("TerminalMessage_NotAllowed1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not allowed.
        /// </summary>
        internal static string TerminalMessage_NotAllowed2 {
            get {
                return ResourceManager.GetString("TerminalMessage_NotAllowed2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order client not exist.
        /// </summary>
        internal static string TerminalMessage_OrderClientNotExist1 {
            get {
                return ResourceManager.GetString("TerminalMessage_OrderClientNotExist1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order client not exist.
        /// </summary>
        internal static string TerminalMessage_OrderClientNotExist2 {
            get {
                return ResourceManager.GetString("TerminalMessage_OrderClientNotExist2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order delivery date.
        /// </summary>
        internal static string TerminalMessage_OrderDeliveryDate {
            get {
                return ResourceManager.GetString("TerminalMessage_OrderDeliveryDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Printing.
        /// </summary>
        internal static string TerminalMessage_Printing1 {
            get {
                return ResourceManager.GetString("TerminalMessage_Printing1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Printing.
        /// </summary>
        internal static string TerminalMessage_Printing2 {
            get {
                return ResourceManager.GetString("TerminalMessage_Printing2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product not exist.
        /// </summary>
        internal static string TerminalMessage_ProductNotExist1 {
            get {
                return ResourceManager.GetString("TerminalMessage_ProductNotExist1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product not exist.
        /// </summary>
        internal static string TerminalMessage_ProductNotExist2 {
            get {
                return ResourceManager.GetString("TerminalMessage_ProductNotExist2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project exceeded.
        /// </summary>
        internal static string TerminalMessage_ProjectExceeded {
            get {
                return ResourceManager.GetString("TerminalMessage_ProjectExceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project not exist.
        /// </summary>
        internal static string TerminalMessage_ProjectNotExist1 {
            get {
                return ResourceManager.GetString("TerminalMessage_ProjectNotExist1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project not exist.
        /// </summary>
        internal static string TerminalMessage_ProjectNotExist2 {
            get {
                return ResourceManager.GetString("TerminalMessage_ProjectNotExist2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project type not exist.
        /// </summary>
        internal static string TerminalMessage_ProjectTypeNotExist1 {
            get {
                return ResourceManager.GetString("TerminalMessage_ProjectTypeNotExist1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project type not exist.
        /// </summary>
        internal static string TerminalMessage_ProjectTypeNotExist2 {
            get {
                return ResourceManager.GetString("TerminalMessage_ProjectTypeNotExist2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Storage not exist.
        /// </summary>
        internal static string TerminalMessage_StorageNotExist1 {
            get {
                return ResourceManager.GetString("TerminalMessage_StorageNotExist1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Storage not exist.
        /// </summary>
        internal static string TerminalMessage_StorageNotExist2 {
            get {
                return ResourceManager.GetString("TerminalMessage_StorageNotExist2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Storage not exist.
        /// </summary>
        internal static string TerminalMessage_StorageNotExist3 {
            get {
                return ResourceManager.GetString("TerminalMessage_StorageNotExist3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supplier not exist.
        /// </summary>
        internal static string TerminalMessage_SupplierNotExist1 {
            get {
                return ResourceManager.GetString("TerminalMessage_SupplierNotExist1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supplier not exist.
        /// </summary>
        internal static string TerminalMessage_SupplierNotExist2 {
            get {
                return ResourceManager.GetString("TerminalMessage_SupplierNotExist2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tare expired.
        /// </summary>
        internal static string TerminalMessage_TareExpired1 {
            get {
                return ResourceManager.GetString("TerminalMessage_TareExpired1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tare expired.
        /// </summary>
        internal static string TerminalMessage_TareExpired2 {
            get {
                return ResourceManager.GetString("TerminalMessage_TareExpired2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight aquired.
        /// </summary>
        internal static string TerminalMessage_WeightAquired {
            get {
                return ResourceManager.GetString("TerminalMessage_WeightAquired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terminal program.
        /// </summary>
        internal static string TerminalProgram {
            get {
                return ResourceManager.GetString("TerminalProgram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terminal recipt.
        /// </summary>
        internal static string TerminalRecipt {
            get {
                return ResourceManager.GetString("TerminalRecipt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terminal recipts.
        /// </summary>
        internal static string TerminalRecipts {
            get {
                return ResourceManager.GetString("TerminalRecipts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terminal status.
        /// </summary>
        internal static string TerminalStatus {
            get {
                return ResourceManager.GetString("TerminalStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terminal was not initialized.
        /// </summary>
        internal static string TerminalWasNotInitialized {
            get {
                return ResourceManager.GetString("TerminalWasNotInitialized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test print.
        /// </summary>
        internal static string TestPrint {
            get {
                return ResourceManager.GetString("TestPrint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 st weighing.
        /// </summary>
        internal static string Ticket_1stWeighing {
            get {
                return ResourceManager.GetString("Ticket_1stWeighing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client.
        /// </summary>
        internal static string Ticket_Client {
            get {
                return ResourceManager.GetString("Ticket_Client", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact personal.
        /// </summary>
        internal static string Ticket_ContactPersonal {
            get {
                return ResourceManager.GetString("Ticket_ContactPersonal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date.
        /// </summary>
        internal static string Ticket_Date {
            get {
                return ResourceManager.GetString("Ticket_Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D. notes.
        /// </summary>
        internal static string Ticket_DNotes {
            get {
                return ResourceManager.GetString("Ticket_DNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Haulier.
        /// </summary>
        internal static string Ticket_Haulier {
            get {
                return ResourceManager.GetString("Ticket_Haulier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ID card.
        /// </summary>
        internal static string Ticket_IDCard {
            get {
                return ResourceManager.GetString("Ticket_IDCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locally.
        /// </summary>
        internal static string Ticket_Locally {
            get {
                return ResourceManager.GetString("Ticket_Locally", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Net.
        /// </summary>
        internal static string Ticket_Net1 {
            get {
                return ResourceManager.GetString("Ticket_Net1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notes.
        /// </summary>
        internal static string Ticket_Notes {
            get {
                return ResourceManager.GetString("Ticket_Notes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notes.
        /// </summary>
        internal static string Ticket_Notes2 {
            get {
                return ResourceManager.GetString("Ticket_Notes2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product.
        /// </summary>
        internal static string Ticket_Product {
            get {
                return ResourceManager.GetString("Ticket_Product", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project.
        /// </summary>
        internal static string Ticket_Project {
            get {
                return ResourceManager.GetString("Ticket_Project", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supplier.
        /// </summary>
        internal static string Ticket_Supplier {
            get {
                return ResourceManager.GetString("Ticket_Supplier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ticket no.
        /// </summary>
        internal static string Ticket_TicketNo {
            get {
                return ResourceManager.GetString("Ticket_TicketNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total.
        /// </summary>
        internal static string Ticket_Total {
            get {
                return ResourceManager.GetString("Ticket_Total", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total with VAT.
        /// </summary>
        internal static string Ticket_TotalWithVAT {
            get {
                return ResourceManager.GetString("Ticket_TotalWithVAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VAT.
        /// </summary>
        internal static string Ticket_VAT {
            get {
                return ResourceManager.GetString("Ticket_VAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle.
        /// </summary>
        internal static string Ticket_Vehicle {
            get {
                return ResourceManager.GetString("Ticket_Vehicle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weighing no.
        /// </summary>
        internal static string Ticket_WeighingNo {
            get {
                return ResourceManager.GetString("Ticket_WeighingNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weighing ticket.
        /// </summary>
        internal static string Ticket_WeighingTicket {
            get {
                return ResourceManager.GetString("Ticket_WeighingTicket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight brut.
        /// </summary>
        internal static string Ticket_WeightBrut {
            get {
                return ResourceManager.GetString("Ticket_WeightBrut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight nett.
        /// </summary>
        internal static string Ticket_WeightNett {
            get {
                return ResourceManager.GetString("Ticket_WeightNett", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight tara.
        /// </summary>
        internal static string Ticket_WeightTara {
            get {
                return ResourceManager.GetString("Ticket_WeightTara", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zone KM.
        /// </summary>
        internal static string Ticket_ZoneKM {
            get {
                return ResourceManager.GetString("Ticket_ZoneKM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time in.
        /// </summary>
        internal static string TimeIn {
            get {
                return ResourceManager.GetString("TimeIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time out.
        /// </summary>
        internal static string TimeOut {
            get {
                return ResourceManager.GetString("TimeOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total.
        /// </summary>
        internal static string Total {
            get {
                return ResourceManager.GetString("Total", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total to pay.
        /// </summary>
        internal static string TotalToPay {
            get {
                return ResourceManager.GetString("TotalToPay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transaction canceled by operator.
        /// </summary>
        internal static string TransactionCanceledByOperator {
            get {
                return ResourceManager.GetString("TransactionCanceledByOperator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transaction complete.
        /// </summary>
        internal static string TransactionComplete {
            get {
                return ResourceManager.GetString("TransactionComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transaction failed.
        /// </summary>
        internal static string TransactionFailed {
            get {
                return ResourceManager.GetString("TransactionFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Treatment.
        /// </summary>
        internal static string Treatment {
            get {
                return ResourceManager.GetString("Treatment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Try again another card.
        /// </summary>
        internal static string TryAgainAnotherCard {
            get {
                return ResourceManager.GetString("TryAgainAnotherCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undefined program type.
        /// </summary>
        internal static string UndefinedProgramType {
            get {
                return ResourceManager.GetString("UndefinedProgramType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undefined recipt template.
        /// </summary>
        internal static string UndefinedReciptTemplate {
            get {
                return ResourceManager.GetString("UndefinedReciptTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unit price.
        /// </summary>
        internal static string UnitPrice {
            get {
                return ResourceManager.GetString("UnitPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use default.
        /// </summary>
        internal static string UseDefault {
            get {
                return ResourceManager.GetString("UseDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle.
        /// </summary>
        internal static string Vehicle {
            get {
                return ResourceManager.GetString("Vehicle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle type.
        /// </summary>
        internal static string VehicleType {
            get {
                return ResourceManager.GetString("VehicleType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Volume.
        /// </summary>
        internal static string Volume {
            get {
                return ResourceManager.GetString("Volume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wait a moment.
        /// </summary>
        internal static string WaitAMoment {
            get {
                return ResourceManager.GetString("WaitAMoment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wait a moment gardiane.
        /// </summary>
        internal static string WaitAMomentGardiane {
            get {
                return ResourceManager.GetString("WaitAMomentGardiane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting for vehicle.
        /// </summary>
        internal static string WaitingForVehicle {
            get {
                return ResourceManager.GetString("WaitingForVehicle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waste.
        /// </summary>
        internal static string Waste {
            get {
                return ResourceManager.GetString("Waste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weigh in.
        /// </summary>
        internal static string WeighIn {
            get {
                return ResourceManager.GetString("WeighIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weighing complete.
        /// </summary>
        internal static string WeighingComplete {
            get {
                return ResourceManager.GetString("WeighingComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weighing complete gardiane.
        /// </summary>
        internal static string WeighingCompleteGardiane {
            get {
                return ResourceManager.GetString("WeighingCompleteGardiane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Results.
        /// </summary>
        internal static string WeighingsLog {
            get {
                return ResourceManager.GetString("WeighingsLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weigh out.
        /// </summary>
        internal static string WeighOut {
            get {
                return ResourceManager.GetString("WeighOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight area.
        /// </summary>
        internal static string WeightArea {
            get {
                return ResourceManager.GetString("WeightArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight display.
        /// </summary>
        internal static string WeightDisplay {
            get {
                return ResourceManager.GetString("WeightDisplay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Working.
        /// </summary>
        internal static string Working {
            get {
                return ResourceManager.GetString("Working", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong department.
        /// </summary>
        internal static string WrongDepartment {
            get {
                return ResourceManager.GetString("WrongDepartment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have delivered.
        /// </summary>
        internal static string YouHaveDelivered {
            get {
                return ResourceManager.GetString("YouHaveDelivered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your card.
        /// </summary>
        internal static string YourCard {
            get {
                return ResourceManager.GetString("YourCard", resourceCulture);
            }
        }
    }
}
