namespace TelreTia.Devices.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TelreTia.Devices.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static string Text(string key) {
            return ResourceManager.GetString(key, resourceCulture);
        }

        private static global::System.Drawing.Bitmap Image(string key) {
            return (global::System.Drawing.Bitmap)ResourceManager.GetObject(key, resourceCulture);
        }

        internal static string Add { get { return Text("Add"); } }
        internal static string Aquire { get { return Text("Aquire"); } }
        internal static string AreYouSureYouWantToDeleteThisItem { get { return Text("AreYouSureYouWantToDeleteThisItem"); } }
        internal static string AutoStart { get { return Text("AutoStart"); } }
        internal static string AvailableForWeighings { get { return Text("AvailableForWeighings"); } }
        internal static string BarrierDown { get { return Text("BarrierDown"); } }
        internal static string BarrierImpulse { get { return Text("BarrierImpulse"); } }
        internal static string BarrierImpulseTimeS { get { return Text("BarrierImpulseTimeS"); } }
        internal static string BitsPerSeconds { get { return Text("BitsPerSeconds"); } }
        internal static string Busy { get { return Text("Busy"); } }
        internal static string Cancel { get { return Text("Cancel"); } }
        internal static string Class { get { return Text("Class"); } }
        internal static global::System.Drawing.Bitmap Close { get { return Image("Close"); } }
        internal static string Close1 { get { return Text("Close1"); } }
        internal static string CommPort { get { return Text("CommPort"); } }
        internal static string CommType { get { return Text("CommType"); } }
        internal static string CommunicationDetails { get { return Text("CommunicationDetails"); } }
        internal static string CommunicationType { get { return Text("CommunicationType"); } }
        internal static global::System.Drawing.Bitmap Configuration { get { return Image("Configuration"); } }
        internal static string ConfirmDelete { get { return Text("ConfirmDelete"); } }
        internal static string DataBits { get { return Text("DataBits"); } }
        internal static string DecimalsCount { get { return Text("DecimalsCount"); } }
        internal static string DecimalSeparator { get { return Text("DecimalSeparator"); } }
        internal static string Delete { get { return Text("Delete"); } }
        internal static string Description { get { return Text("Description"); } }
        internal static string Details { get { return Text("Details"); } }
        internal static string DeviceStatus { get { return Text("DeviceStatus"); } }
        internal static string DigitalIO { get { return Text("DigitalIO"); } }
        internal static string Disconnected { get { return Text("Disconnected"); } }
        internal static string Display { get { return Text("Display"); } }
        internal static string Divisions { get { return Text("Divisions"); } }
        internal static string DoYouWantToStopDevice { get { return Text("DoYouWantToStopDevice"); } }
        internal static string Dump { get { return Text("Dump"); } }
        internal static string FileName { get { return Text("FileName"); } }
        internal static string General { get { return Text("General"); } }
        internal static string GrossWeight { get { return Text("GrossWeight"); } }
        internal static string HandShake { get { return Text("HandShake"); } }
        internal static string HardwareSetup { get { return Text("HardwareSetup"); } }
        internal static global::System.Drawing.Bitmap ICOStable { get { return Image("ICOStable"); } }
        internal static string Idle { get { return Text("Idle"); } }
        internal static string Improper { get { return Text("Improper"); } }
        internal static string Items { get { return Text("Items"); } }
        internal static string Length { get { return Text("Length"); } }
        internal static string LightIn { get { return Text("LightIn"); } }
        internal static global::System.Drawing.Bitmap LightOff { get { return Image("LightOff"); } }
        internal static global::System.Drawing.Bitmap LightOn { get { return Image("LightOn"); } }
        internal static string LightOut { get { return Text("LightOut"); } }
        internal static string LightWaitTimeS { get { return Text("LightWaitTimeS"); } }
        internal static string LogWeights { get { return Text("LogWeights"); } }
        internal static string Make { get { return Text("Make"); } }
        internal static string MaximumLoad { get { return Text("MaximumLoad"); } }
        internal static string MeasurementUnit { get { return Text("MeasurementUnit"); } }
        internal static string Model { get { return Text("Model"); } }
        internal static string Modify { get { return Text("Modify"); } }
        internal static string MoistureReader { get { return Text("MoistureReader"); } }
        internal static string MoistureReaderStatus { get { return Text("MoistureReaderStatus"); } }
        internal static string MustEnterFileName { get { return Text("MustEnterFileName"); } }
        internal static string MustEnterScaleClassName { get { return Text("MustEnterScaleClassName"); } }
        internal static string Name { get { return Text("Name"); } }
        internal static string NetWeight { get { return Text("NetWeight"); } }
        internal static string NewMoistureReader { get { return Text("NewMoistureReader"); } }
        internal static string NewScale { get { return Text("NewScale"); } }
        internal static string Overload { get { return Text("Overload"); } }
        internal static string Parity { get { return Text("Parity"); } }
        internal static string PolarityMinus { get { return Text("PolarityMinus"); } }
        internal static string PolarityPlus { get { return Text("PolarityPlus"); } }
        internal static string QueryInterval { get { return Text("QueryInterval"); } }
        internal static global::System.Drawing.Bitmap Reset { get { return Image("Reset"); } }
        internal static string Reset1 { get { return Text("Reset1"); } }
        internal static global::System.Drawing.Bitmap Restricted { get { return Image("Restricted"); } }
        internal static string Samples { get { return Text("Samples"); } }
        internal static global::System.Drawing.Bitmap Save { get { return Image("Save"); } }
        internal static string Save1 { get { return Text("Save1"); } }
        internal static string Scale { get { return Text("Scale"); } }
        internal static string ScaleClass { get { return Text("ScaleClass"); } }
        internal static string ScaleClassDescription { get { return Text("ScaleClassDescription"); } }
        internal static string ScaleClassName { get { return Text("ScaleClassName"); } }
        internal static string ScaleDetails { get { return Text("ScaleDetails"); } }
        internal static string ScaleStatus { get { return Text("ScaleStatus"); } }
        internal static string SerialNumber { get { return Text("SerialNumber"); } }
        internal static string Setup { get { return Text("Setup"); } }
        internal static string ShowDevice { get { return Text("ShowDevice"); } }
        internal static string SoftwareVersion { get { return Text("SoftwareVersion"); } }
        internal static string StabilityCount { get { return Text("StabilityCount"); } }
        internal static string Stable { get { return Text("Stable"); } }
        internal static global::System.Drawing.Bitmap Start { get { return Image("Start"); } }
        internal static string Start1 { get { return Text("Start1"); } }
        internal static global::System.Drawing.Bitmap Stop { get { return Image("Stop"); } }
        internal static string Stop1 { get { return Text("Stop1"); } }
        internal static string StopBits { get { return Text("StopBits"); } }
        internal static string StreamSeparatorCharCode { get { return Text("StreamSeparatorCharCode"); } }
        internal static string String1 { get { return Text("String1"); } }
        internal static global::System.Drawing.Bitmap Tara { get { return Image("Tara"); } }
        internal static string TaraWeight { get { return Text("TaraWeight"); } }
        internal static string TimeoutInterval { get { return Text("TimeoutInterval"); } }
        internal static string Total { get { return Text("Total"); } }
        internal static string Underload { get { return Text("Underload"); } }
        internal static string Unstable { get { return Text("Unstable"); } }
        internal static string UseAlternateReadMethod { get { return Text("UseAlternateReadMethod"); } }
        internal static string Warning { get { return Text("Warning"); } }
        internal static global::System.Drawing.Bitmap Zero { get { return Image("Zero"); } }
        internal static string ZeroCenterStable { get { return Text("ZeroCenterStable"); } }
        internal static global::System.Drawing.Bitmap ZeroStable { get { return Image("ZeroStable"); } }
    }
}
